/*
 * A clickable toolbox tile that shows an image above an optional caption inside a two-row
 * TableLayoutPanel, with an optional one-pixel border and a hover tooltip. Setting the icon size,
 * the caption flag or the border flag reruns UpdateItem, which resizes the whole control and the
 * caption row. Clicks on the picture or the caption are funneled into the single Clicked event.
 * ToolBox_ToolTip acts as a template: each hover builds a new EnhancedToolTip from its settings
 * plus the caption, image and ToolBoxDescription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace cc_interface
{
    public class NorvidexToolBoxItem : UserControl
    {
        /// <summary>
        /// Backing state read by UpdateItem and the border painter; the defaults give a 100x100
        /// icon with a caption and a black border.
        /// </summary>
        bool _ShowText = true;
        Size _IconSize = new Size(100, 100);
        bool _ToolBoxShowBorder = true;
        Color _ToolBoxBorderColor = Color.Black;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private cc_controls.DisabledRichTextBox richTextBox1;
        private PictureBox pictureBox1;

        public bool ToolBoxShowText
        {
            get
            {
                return _ShowText;
            }
            set
            {
                this._ShowText = value;
                UpdateItem();
            }
        }

        public Size ToolBoxIconSize
        {
            get
            {
                return _IconSize;
            }

            set
            {
                this._IconSize = value;
                UpdateItem();
            }
        }

        /// <summary>
        /// Derives the control size from the icon size: with a border the icon area grows 2 pixels
        /// each way to hold the 1-pixel picture margin inside the border, and a shown caption adds
        /// a 30-pixel row. Example: a 100x100 icon with border and caption gives a 102x132 control;
        /// with neither it stays 100x100.
        /// </summary>
        private void UpdateItem()
        {
            Size IconSizeTemp = this._IconSize;
            if (ToolBoxShowBorder)
            {
                //Make it 1px larger in all directions to push outside the border further
                IconSizeTemp = new Size(this._IconSize.Width + 2, this._IconSize.Height + 2);
            }
            pictureBox1.Margin = this._ToolBoxShowBorder ? new Padding(1) : new Padding(0);
            this.Size = IconSizeTemp;
            this.Height = this._ShowText ? IconSizeTemp.Height + 30 : IconSizeTemp.Height;
            // Row 1 holds the caption; at 0 the text box gets no room and row 0, sized by percent,
            // takes all the height.
            tableLayoutPanel1.RowStyles[1].Height = this._ShowText ? 30 : 0;
        }

        /// <summary>
        /// Optional second paragraph of the tooltip; when null or empty the tooltip shows only the
        /// caption.
        /// </summary>
        public string ToolBoxDescription;

        public string ToolBoxText
        {
            get
            {
                return richTextBox1.Text;
            }

            set
            {
                this.richTextBox1.Text = value;
            }
        }

        public Image ToolBoxImage
        {
            get
            {
                return pictureBox1.Image;
            }

            set
            {
                pictureBox1.Image = value;
            }
        }

        public bool ToolBoxShowBorder
        {
            get
            {
                return _ToolBoxShowBorder;
            }

            set
            {
                _ToolBoxShowBorder = value;
                UpdateItem();
            }
        }

        public Color ToolBoxBorderColor
        {
            get
            {
                return _ToolBoxBorderColor;
            }

            set
            {
                this._ToolBoxBorderColor = value;
                // Update only paints regions already invalidated; the border handler reads the new
                // color the next time the panel repaints.
                this.tableLayoutPanel1.Update();
            }
        }

        public event EventHandler<EventArgs> Clicked;
        /// <summary>
        /// Handlers receive null, not EventArgs.Empty, as their event arguments.
        /// </summary>
        protected void OnClicked()
        {
            EventHandler<EventArgs> handler = Clicked;
            if (handler != null)
            {
                handler(this, null);
            }
        }

        /// <summary>
        /// Template whose settings ShowToolTip copies on every hover; this class never shows it
        /// directly.
        /// </summary>
        public cc_controls.EnhancedToolTip ToolBox_ToolTip;

        public NorvidexToolBoxItem()
        {
            // InitializeComponent must run first because UpdateItem touches the row styles and the
            // picture box margin created there.
            InitializeComponent();
            UpdateItem();

            this.richTextBox1.SelectionAlignment = HorizontalAlignment.Center;
            this.richTextBox1.BackColor = SystemColors.Control;


            // These fade speeds and the zero time span become the defaults every hover tooltip
            // inherits.
            ToolBox_ToolTip = new cc_controls.EnhancedToolTip();
            ToolBox_ToolTip.ToolTipFadeInSpeed = 0.1;
            ToolBox_ToolTip.ToolTipFadeOutSpeed = 0.1;
            ToolBox_ToolTip.ToolTipTimeSpan = 0;
            ToolBox_ToolTip.AutoSize = true;
            this.pictureBox1.Click += Raise_Click_Event;
            this.richTextBox1.Click += Raise_Click_Event;

            this.tableLayoutPanel1.Paint += TableLayoutPanel1_Paint;
            this.pictureBox1.MouseHover += ShowToolTip;
            this.richTextBox1.MouseHover += ShowToolTip;
        }


        /// <summary>
        /// Builds a fresh tooltip on each hover by copying every template setting, then replaces
        /// its text with the caption and pins it to the control's top-right corner in screen
        /// coordinates.
        /// </summary>
        private void ShowToolTip(object sender, EventArgs e)
        {
            cc_controls.EnhancedToolTip TB = new cc_controls.EnhancedToolTip();
            TB.AutoSize = this.ToolBox_ToolTip.AutoSize;
            TB.BackColor = this.ToolBox_ToolTip.BackColor;
            TB.ForeColor = this.ToolBox_ToolTip.ForeColor;
            TB.ToolTipDropShadow = this.ToolBox_ToolTip.ToolTipDropShadow;
            TB.ToolTipDropShadowColored = this.ToolBox_ToolTip.ToolTipDropShadowColored;
            TB.ToolTipDropShadowDistance = this.ToolBox_ToolTip.ToolTipDropShadowDistance;
            TB.ToolTipDropShadowScale = this.ToolBox_ToolTip.ToolTipDropShadowScale;
            TB.ToolTipFadeInSpeed = this.ToolBox_ToolTip.ToolTipFadeInSpeed;
            TB.ToolTipFadeOutSpeed = this.ToolBox_ToolTip.ToolTipFadeOutSpeed;
            TB.ToolTipOpacity = this.ToolBox_ToolTip.ToolTipOpacity;
            TB.ToolTipPosition = this.ToolBox_ToolTip.ToolTipPosition;
            TB.ToolTipRoundedRectangle = this.ToolBox_ToolTip.ToolTipRoundedRectangle;
            TB.ToolTipRoundedRectangleRadius = this.ToolBox_ToolTip.ToolTipRoundedRectangleRadius;
            TB.ToolTipSize = this.ToolBox_ToolTip.ToolTipSize;
            TB.ToolTipText = this.ToolBox_ToolTip.ToolTipText;
            TB.ToolTipTextMargin = this.ToolBox_ToolTip.ToolTipTextMargin;
            TB.ToolTipTimeSpan = this.ToolBox_ToolTip.ToolTipTimeSpan;
            TB.ToolTipTimeSpanAutoAdjust = this.ToolBox_ToolTip.ToolTipTimeSpanAutoAdjust;
            TB.ToolTipShowImages = this.ToolBox_ToolTip.ToolTipShowImages;

            TB.ToolTipText = this.ToolBoxText;

            TB.Font = this.ToolBox_ToolTip.Font;

            Point P = this.PointToScreen(Point.Empty);
            P.X += Width;
            TB.ToolTipPosition = P;
            // Fields stack down a column at x = 10 with 10-pixel gaps: an image 48 pixels high
            // puts the caption at y = 68, and a caption 15 pixels tall then puts the description
            // at y = 93.
            int FieldLocationY = 10;
            if (ToolBox_ToolTip.ToolTipShowImages) {
                cc_controls.EnhImage image = new cc_controls.EnhImage();
                image.image = ToolBoxImage;
                image.location = new Point(10, 10);
                TB.Images.Add(image);
                FieldLocationY += ToolBoxImage.Height + 10;
            }
            cc_controls.EnhancedToolTip.TextField Name = new cc_controls.EnhancedToolTip.TextField();
            Name.text = ToolBoxText;
            Name.color = TB.ForeColor;
            Name.font = new Font(TB.Font, FontStyle.Bold);
            Name.position = new Point(10, FieldLocationY);
            TB.TextFields.Add(Name);

            FieldLocationY += Name.TextSize.Height + 10;

            if(!string.IsNullOrEmpty(ToolBoxDescription)) {
                cc_controls.EnhancedToolTip.TextField Description = new cc_controls.EnhancedToolTip.TextField();
                Description.color = TB.ForeColor;
                Description.text = ToolBoxDescription;
                Description.position = new Point(10, FieldLocationY);
                Description.font = TB.Font;

                TB.TextFields.Add(Description);
            }
            TB.Show("", this, TB.ToolTipPosition, TB.ToolTipTimeSpan);
        }

        private void TableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            if (ToolBoxShowBorder)
            {
                // Uses the control's own Width and Height, which match the panel because it is
                // docked to fill; subtracting one keeps the right and bottom edges inside the
                // painted area.
                e.Graphics.DrawRectangle(new Pen(ToolBoxBorderColor), 0, 0, Width - 1, Height - 1);
            }
        }

        private void Raise_Click_Event(object sender, EventArgs e)
        {
            OnClicked();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 100-percent picture row and a 30-pixel caption row; the 150x150 sizes set here
        /// are replaced by UpdateItem, which the constructor calls next.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.richTextBox1 = new cc_controls.DisabledRichTextBox();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.richTextBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new Size(150, 150);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Dock = DockStyle.Fill;
            this.richTextBox1.Location = new Point(1, 121);
            this.richTextBox1.Margin = new Padding(1);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(148, 28);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(144, 114);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // NorvidexToolBoxItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NorvidexToolBoxItem";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
