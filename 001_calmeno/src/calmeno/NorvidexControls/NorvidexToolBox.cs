/*
 * Lays out a scrollable row of toolbox items and re-raises each item's click as one toolbox-level
 * event carrying the clicked item. The private list is the master copy: every add goes into it,
 * then the flow panel is emptied and refilled from it, with each item's Clicked handler detached
 * and attached again so it is subscribed once. Items built from an image and text get the Default*
 * settings, and the toolbox's shared tooltip is given to them as a style. ToolBoxItemsClear
 * empties both the list and the panel.
 */
using calmeno.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace calmeno.NorvidexControls
{
    public partial class NorvidexToolBox : UserControl
    {
        /// <summary>
        /// Master list in display order; the flow panel's controls are always rebuilt from it,
        /// never edited on their own.
        /// </summary>
        private List<NorvidexToolBoxItem> ToolBoxItems;

        /// <summary>
        /// Defaults read only by the image-and-text overload of ToolBoxItemsAdd; changing them
        /// later does not touch items already added.
        /// </summary>
        public Size DefaultToolBoxIconSize = new Size(50, 50);
        public bool DefaultToolBoxShowText = true;
        public bool DefaultToolBoxShowBorder = true;
        public Color DefaultToolBoxBorderColor = Color.Black;
        /// <summary>
        /// One tooltip instance handed by reference to items, so a change to its properties shows
        /// up in every item that holds it.
        /// </summary>
        public EnhancedToolTip DefaultToolBox_ToolTip = new EnhancedToolTip()
        {
            BackColor = SystemColors.Info,
            ForeColor = SystemColors.InfoText,
            ToolTipOpacity = 100,
            ToolTipShowImages = false,
            ToolTipFadeInSpeed = 0.1,
            ToolTipFadeOutSpeed = 0.1,
            ToolTipTimeSpan = 0,
            AutoSize = true
        };

        public event EventHandler<ToolBoxItemEventArgs> ToolBoxItemClicked;
        /// <summary>
        /// Copies the delegate to a local first so a handler removed in between cannot leave a null
        /// to invoke; the sender is the toolbox and the item rides in the event args.
        /// </summary>
        protected void OnToolBoxItemClicked(NorvidexToolBoxItem data)
        {
            EventHandler<ToolBoxItemEventArgs> handler = ToolBoxItemClicked;
            handler?.Invoke(this, new ToolBoxItemEventArgs(data));
        }

        public class ToolBoxItemEventArgs : EventArgs
        {
            public NorvidexToolBoxItem EventData { get; private set; }
            public ToolBoxItemEventArgs(NorvidexToolBoxItem data)
            {
                EventData = data;
            }
        }

        public NorvidexToolBox()
        {
            InitializeComponent();
            ToolBoxItems = new List<NorvidexToolBoxItem>();
        }

        /// <summary>
        /// Detaches the click handler from every panel control before clearing, so removed items no
        /// longer raise ToolBoxItemClicked.
        /// </summary>
        public void ToolBoxItemsClear()
        {
            ToolBoxItems.Clear();
            foreach (NorvidexToolBoxItem Item in flowLayoutPanel1.Controls)
            {
                Item.Clicked -= ToolBoxItem_Clicked;
            }
            flowLayoutPanel1.Controls.Clear();
        }

        public void ToolBoxItemsAdd(Image image, string text)
        {
            ToolBoxItemsAdd(image, text, DefaultToolBoxIconSize, DefaultToolBoxShowText, DefaultToolBoxShowBorder, DefaultToolBoxBorderColor);
        }

        public void ToolBoxItemsAdd(Image image, string text, Size size, bool showText, bool showBorder, Color borderColor)
        {
            NorvidexToolBoxItem Item = new NorvidexToolBoxItem();
            Item.ToolBoxImage = image;
            Item.ToolBoxText = text;
            Item.ToolBoxIconSize = size;
            Item.ToolBoxShowText = showText;
            Item.ToolBoxShowBorder = showBorder;
            Item.ToolBoxBorderColor = borderColor;
            Item.ToolBox_ToolTip = DefaultToolBox_ToolTip;
            ToolBoxItems.Add(Item);
            UpdateToolBoxItems();
        }

        /// <summary>
        /// When the flag is false the item keeps whatever tooltip it already has, by default the
        /// one its own constructor made.
        /// </summary>
        public void ToolBoxItemsAdd(NorvidexToolBoxItem toolBoxItem, bool UseDefaultToolTipProperties = true)
        {
            if (UseDefaultToolTipProperties)
            {
                toolBoxItem.ToolBox_ToolTip = DefaultToolBox_ToolTip;
            }
            ToolBoxItems.Add(toolBoxItem);
            UpdateToolBoxItems();
        }

        /// <summary>
        /// Unlike the single-item overload, these items keep their own tooltips; the whole array
        /// goes in, in order, behind the existing items.
        /// </summary>
        public void ToolBoxItemsAdd(NorvidexToolBoxItem[] toolBoxItem)
        {
            ToolBoxItems.AddRange(toolBoxItem);
            UpdateToolBoxItems();
        }

        /// <summary>
        /// Detaching before clearing and attaching after adding keeps each item's handler single:
        /// adding a third item detaches two, re-adds all three and attaches three, not five.
        /// </summary>
        private void UpdateToolBoxItems()
        {
            foreach (NorvidexToolBoxItem NorvidexItem in flowLayoutPanel1.Controls)
            {
                NorvidexItem.Clicked -= ToolBoxItem_Clicked;
            }

            flowLayoutPanel1.Controls.Clear();
            flowLayoutPanel1.Controls.AddRange(ToolBoxItems.ToArray());
            foreach (NorvidexToolBoxItem NorvidexItem in flowLayoutPanel1.Controls)
            {
                NorvidexItem.Clicked += ToolBoxItem_Clicked;
            }
        }

        /// <summary>
        /// Only ever subscribed to NorvidexToolBoxItem.Clicked, whose sender is the item itself, so
        /// the cast holds.
        /// </summary>
        private void ToolBoxItem_Clicked(object sender, EventArgs e)
        {
            OnToolBoxItemClicked((NorvidexToolBoxItem)sender);
        }

        /// <summary>
        /// Gives callers the panel's own scroll settings; the panel scrolls by itself because of
        /// AutoScroll.
        /// </summary>
        public HScrollProperties ToolBoxScrollBarHorizontal
        {
            get
            {
                return flowLayoutPanel1.HorizontalScroll;
            }
        }

        public VScrollProperties ToolBoxScrollBarVertical
        {
            get
            {
                return flowLayoutPanel1.VerticalScroll;
            }
        }
    }
}
