/*
 * Shows one toolbox entry as a picture over an optional text row, with an optional one-pixel
 * border, and raises Clicked when either the picture or the text is clicked. Icon size, text
 * visibility and border all feed UpdateItem, which works out the control's size and the text row
 * height again whenever one of them changes. Hovering builds a fresh tooltip from the settings of
 * ToolBox_ToolTip and fills it with the image, the bold item text and the description stacked from
 * top to bottom. The tooltip appears at the item's top-right corner on screen.
 */
using calmeno.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.NorvidexControls
{
    public partial class NorvidexToolBoxItem : UserControl
    {
        /// <summary>
        /// Optional second text shown in regular font under the title in the hover tooltip; null or
        /// empty leaves it out.
        /// </summary>
        public string ToolBoxDescription;
        /// <summary>
        /// Used only as a style source: ShowToolTip copies its settings into a new tooltip on each
        /// hover.
        /// </summary>
        public EnhancedToolTip ToolBox_ToolTip;

        private bool _ShowText = true;
        /// <summary>
        /// Starting icon size; the toolbox overwrites it through ToolBoxIconSize when it builds
        /// items from an image and text.
        /// </summary>
        private Size _IconSize = new Size(100, 100);
        private bool _ToolBoxShowBorder = true;
        private Color _ToolBoxBorderColor = Color.Black;

        public event EventHandler<EventArgs> Clicked;
        /// <summary>
        /// Sends null instead of EventArgs.Empty; handlers should use the sender, which is this
        /// item.
        /// </summary>
        protected void OnClicked()
        {
            EventHandler<EventArgs> handler = Clicked;
            handler?.Invoke(this, null);
        }

        /// <summary>
        /// UpdateItem runs after InitializeComponent because it writes to
        /// tableLayoutPanel1.RowStyles[1], which only exists once the designer code has run.
        /// </summary>
        public NorvidexToolBoxItem()
        {
            InitializeComponent();
            UpdateItem();
            richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox1.BackColor = SystemColors.Control;
            ToolBox_ToolTip = new EnhancedToolTip();
            ToolBox_ToolTip.ToolTipFadeInSpeed = 0.1;
            ToolBox_ToolTip.ToolTipFadeOutSpeed = 0.1;
            ToolBox_ToolTip.ToolTipTimeSpan = 0;
            ToolBox_ToolTip.AutoSize = true;

            // The clicks of the two child controls stand in for a click on the item; clicking the
            // bare item area outside them raises nothing.
            pictureBox1.Click += Raise_Click_Event;
            richTextBox1.Click += Raise_Click_Event;
            tableLayoutPanel1.Paint += TableLayoutPanel1_Paint;
            pictureBox1.MouseHover += ShowToolTip;
            richTextBox1.MouseHover += ShowToolTip;

        }

        /// <summary>
        /// A new tooltip is made on every hover, so changes to ToolBox_ToolTip take effect on the
        /// next hover without rebuilding the item.
        /// </summary>
        private void ShowToolTip(object sender, EventArgs e)
        {
            EnhancedToolTip tooltip = new EnhancedToolTip();
            tooltip.AutoSize = ToolBox_ToolTip.AutoSize;
            tooltip.BackColor = ToolBox_ToolTip.BackColor;
            tooltip.ForeColor = ToolBox_ToolTip.ForeColor;
            tooltip.ToolTipDropShadow = ToolBox_ToolTip.ToolTipDropShadow;
            tooltip.ToolTipDropShadowColored = ToolBox_ToolTip.ToolTipDropShadowColored;
            tooltip.ToolTipDropShadowDistance = ToolBox_ToolTip.ToolTipDropShadowDistance;
            tooltip.ToolTipDropShadowScale = ToolBox_ToolTip.ToolTipDropShadowScale;
            tooltip.ToolTipFadeInSpeed = ToolBox_ToolTip.ToolTipFadeInSpeed;
            tooltip.ToolTipFadeOutSpeed = ToolBox_ToolTip.ToolTipFadeOutSpeed;
            tooltip.ToolTipOpacity = ToolBox_ToolTip.ToolTipOpacity;
            tooltip.ToolTipPosition = ToolBox_ToolTip.ToolTipPosition;
            tooltip.ToolTipRoundedRectangle = ToolBox_ToolTip.ToolTipRoundedRectangle;
            tooltip.ToolTipRoundedRectangleRadius = ToolBox_ToolTip.ToolTipRoundedRectangleRadius;
            tooltip.ToolTipSize = ToolBox_ToolTip.ToolTipSize;
            tooltip.ToolTipText = ToolBox_ToolTip.ToolTipText;
            tooltip.ToolTipTextMargin = ToolBox_ToolTip.ToolTipTextMargin;
            tooltip.ToolTipTimeSpan = ToolBox_ToolTip.ToolTipTimeSpan;
            tooltip.ToolTipTimeSpanAutoAdjust = ToolBox_ToolTip.ToolTipTimeSpanAutoAdjust;
            tooltip.ToolTipShowImages = ToolBox_ToolTip.ToolTipShowImages;
            tooltip.Font = ToolBox_ToolTip.Font;

            tooltip.ToolTipText = ToolBoxText;
            // Converts the item's origin to screen coordinates and moves it right by the width, so
            // the tooltip opens beside the item's top-right corner.
            Point pos = this.PointToScreen(Point.Empty);
            pos.X += this.Width;
            tooltip.ToolTipPosition = pos;
            // Vertical cursor for stacking content with a 10-pixel margin: with a 40-pixel image
            // the title starts at 10 + 40 + 10 = 60.
            int height = 10;

            if (ToolBoxImage == null)
            {
                ToolBox_ToolTip.ToolTipShowImages = false;
            }

            if (ToolBox_ToolTip.ToolTipShowImages)
            {
                Data.EnhImage enhanchedImage = new Data.EnhImage();
                enhanchedImage.Image = ToolBoxImage;
                enhanchedImage.Location = new Point(10, 10);
                tooltip.Images.Add(enhanchedImage);
                int h = ToolBoxImage == null ? 0 : ToolBoxImage.Height;
                height += h + 10;
            }

            EnhancedToolTip.TextField TextField = new EnhancedToolTip.TextField();
            TextField.text = ToolBoxText;
            TextField.color = tooltip.ForeColor;
            // The title uses a bold copy of the tooltip font; its measured height plus 10 moves
            // the cursor down for the description.
            TextField.font = new Font(tooltip.Font, FontStyle.Bold);
            TextField.position = new Point(10, height);
            tooltip.TextFields.Add(TextField);
            height += TextField.TextSize.Height + 10;

            if (!string.IsNullOrEmpty(ToolBoxDescription))
            {
                EnhancedToolTip.TextField TextField2 = new EnhancedToolTip.TextField();
                TextField2.color = tooltip.ForeColor;
                TextField2.text = ToolBoxDescription;
                TextField2.position = new Point(10, height);
                TextField2.font = tooltip.Font;
                tooltip.TextFields.Add(TextField2);
            }
            tooltip.Show("", this, tooltip.ToolTipPosition, tooltip.ToolTipTimeSpan);
        }

        /// <summary>
        /// Draws onto the panel using the item's own Width and Height; the panel fills the item, so
        /// the rectangle traces the outer edge.
        /// </summary>
        private void TableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            if (ToolBoxShowBorder)
            {
                e.Graphics.DrawRectangle(new Pen(ToolBoxBorderColor), 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private void Raise_Click_Event(object sender, EventArgs e)
        {
            OnClicked();
        }

        /// <summary>
        /// Border mode adds 2 pixels to each side length for the 1-pixel picture margin; text mode
        /// adds a 30-pixel row: a 50x50 icon with both gives 52 wide by 82 high.
        /// </summary>
        private void UpdateItem()
        {
            Size size = _IconSize;
            if (ToolBoxShowBorder)
            {
                size = new Size(_IconSize.Width + 2, _IconSize.Height + 2);
            }
            pictureBox1.Margin = _ToolBoxShowBorder ? new Padding(1) : new Padding(0);
            this.Size = size;
            this.Height = _ShowText ? size.Height + 30 : size.Height;
            // Row 1 holds the text box; setting it to 0 hides the text while the picture row takes
            // the rest by percent.
            tableLayoutPanel1.RowStyles[1].Height = _ShowText ? 30 : 0;
        }

        public bool ToolBoxShowText
        {
            get { return _ShowText; }
            set
            {
                _ShowText = value;
                UpdateItem();
            }
        }

        public Size ToolBoxIconSize
        {
            get { return _IconSize; }
            set
            {
                _IconSize = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// Text and image live straight in the child controls and change no sizes, so they need no
        /// UpdateItem.
        /// </summary>
        public string ToolBoxText
        {
            set { richTextBox1.Text = value; }
            get { return richTextBox1.Text; }
        }

        public Image ToolBoxImage
        {
            set { pictureBox1.Image = value; }
            get { return pictureBox1.Image; }
        }

        public bool ToolBoxShowBorder
        {
            get { return _ToolBoxShowBorder; }
            set
            {
                _ToolBoxShowBorder = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// The new color is only read in TableLayoutPanel1_Paint.
        /// </summary>
        public Color ToolBoxBorderColor
        {
            get { return _ToolBoxBorderColor; }
            set
            {
                _ToolBoxBorderColor = value;
                tableLayoutPanel1.Update();
            }
        }
    }
}
