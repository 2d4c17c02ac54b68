namespace calmeno.Controls
{
    partial class RTFTextControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RTFTextControl));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_FontBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_FontItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_FontUnderlined = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_AlignLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_TextColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Wordwrap = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBox_Zoom = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.toolStripButton_FontStrikeout = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Save,
            this.toolStripButton_Open,
            this.toolStripSeparator1,
            this.toolStripButton_FontBold,
            this.toolStripButton_FontItalic,
            this.toolStripButton_FontUnderlined,
            this.toolStripButton_FontStrikeout,
            this.toolStripSeparator2,
            this.toolStripButton_AlignLeft,
            this.toolStripButton_AlignCenter,
            this.toolStripButton_AlignRight,
            this.toolStripSeparator3,
            this.toolStripButton_TextColor,
            this.toolStripButton_Wordwrap,
            this.toolStripSeparator4,
            this.toolStripButton_ZoomIn,
            this.toolStripButton_ZoomOut,
            this.toolStripTextBox_Zoom,
            this.toolStripSeparator5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(640, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Save.Image")));
            this.toolStripButton_Save.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Save.Text = "Speichern";
            this.toolStripButton_Save.ToolTipText = "Speichern";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Open.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Open.Image")));
            this.toolStripButton_Open.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Open.Text = "Datei öffnen";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_FontBold
            // 
            this.toolStripButton_FontBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FontBold.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FontBold.Image")));
            this.toolStripButton_FontBold.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_FontBold.Name = "toolStripButton_FontBold";
            this.toolStripButton_FontBold.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FontBold.Text = "Fett";
            this.toolStripButton_FontBold.Click += new System.EventHandler(this.toolStripButton_FontSettings_Click);
            // 
            // toolStripButton_FontItalic
            // 
            this.toolStripButton_FontItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FontItalic.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FontItalic.Image")));
            this.toolStripButton_FontItalic.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_FontItalic.Name = "toolStripButton_FontItalic";
            this.toolStripButton_FontItalic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FontItalic.Text = "Kursiv";
            this.toolStripButton_FontItalic.Click += new System.EventHandler(this.toolStripButton_FontSettings_Click);
            // 
            // toolStripButton_FontUnderlined
            // 
            this.toolStripButton_FontUnderlined.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FontUnderlined.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FontUnderlined.Image")));
            this.toolStripButton_FontUnderlined.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_FontUnderlined.Name = "toolStripButton_FontUnderlined";
            this.toolStripButton_FontUnderlined.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FontUnderlined.Text = "Unterstreichen";
            this.toolStripButton_FontUnderlined.Click += new System.EventHandler(this.toolStripButton_FontSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_AlignLeft
            // 
            this.toolStripButton_AlignLeft.CheckOnClick = true;
            this.toolStripButton_AlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignLeft.Image")));
            this.toolStripButton_AlignLeft.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_AlignLeft.Name = "toolStripButton_AlignLeft";
            this.toolStripButton_AlignLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_AlignLeft.Text = "Text linksbündig";
            this.toolStripButton_AlignLeft.Click += new System.EventHandler(this.toolStripButton_Alignments_Click);
            // 
            // toolStripButton_AlignCenter
            // 
            this.toolStripButton_AlignCenter.CheckOnClick = true;
            this.toolStripButton_AlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignCenter.Image")));
            this.toolStripButton_AlignCenter.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_AlignCenter.Name = "toolStripButton_AlignCenter";
            this.toolStripButton_AlignCenter.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_AlignCenter.Text = "Text zentriert";
            this.toolStripButton_AlignCenter.Click += new System.EventHandler(this.toolStripButton_Alignments_Click);
            // 
            // toolStripButton_AlignRight
            // 
            this.toolStripButton_AlignRight.CheckOnClick = true;
            this.toolStripButton_AlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignRight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignRight.Image")));
            this.toolStripButton_AlignRight.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_AlignRight.Name = "toolStripButton_AlignRight";
            this.toolStripButton_AlignRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_AlignRight.Text = "Text rechtsbündig";
            this.toolStripButton_AlignRight.Click += new System.EventHandler(this.toolStripButton_Alignments_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_TextColor
            // 
            this.toolStripButton_TextColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TextColor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TextColor.Image")));
            this.toolStripButton_TextColor.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_TextColor.Name = "toolStripButton_TextColor";
            this.toolStripButton_TextColor.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_TextColor.Text = "Textfarbe";
            this.toolStripButton_TextColor.Click += new System.EventHandler(this.toolStripButton_TextColor_Click);
            // 
            // toolStripButton_Wordwrap
            // 
            this.toolStripButton_Wordwrap.CheckOnClick = true;
            this.toolStripButton_Wordwrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Wordwrap.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Wordwrap.Image")));
            this.toolStripButton_Wordwrap.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_Wordwrap.Name = "toolStripButton_Wordwrap";
            this.toolStripButton_Wordwrap.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Wordwrap.Text = "Zeilenumbruch";
            this.toolStripButton_Wordwrap.Click += new System.EventHandler(this.toolStripButton_Wordwrap_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_ZoomIn
            // 
            this.toolStripButton_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ZoomIn.Image")));
            this.toolStripButton_ZoomIn.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_ZoomIn.Name = "toolStripButton_ZoomIn";
            this.toolStripButton_ZoomIn.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ZoomIn.Text = "toolStripButton1";
            this.toolStripButton_ZoomIn.ToolTipText = "Ansicht Vergrößern";
            this.toolStripButton_ZoomIn.Click += new System.EventHandler(this.toolStripButton_ZoomIn_Click);
            // 
            // toolStripButton_ZoomOut
            // 
            this.toolStripButton_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ZoomOut.Image")));
            this.toolStripButton_ZoomOut.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_ZoomOut.Name = "toolStripButton_ZoomOut";
            this.toolStripButton_ZoomOut.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ZoomOut.Text = "toolStripButton2";
            this.toolStripButton_ZoomOut.ToolTipText = "Ansicht Verkleinern";
            this.toolStripButton_ZoomOut.Click += new System.EventHandler(this.toolStripButton_ZoomOut_Click);
            // 
            // toolStripTextBox_Zoom
            // 
            this.toolStripTextBox_Zoom.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripTextBox_Zoom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolStripTextBox_Zoom.Name = "toolStripTextBox_Zoom";
            this.toolStripTextBox_Zoom.ReadOnly = true;
            this.toolStripTextBox_Zoom.Size = new System.Drawing.Size(30, 25);
            this.toolStripTextBox_Zoom.Text = "100";
            this.toolStripTextBox_Zoom.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 25);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(640, 295);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // toolStripButton_FontStrikeout
            // 
            this.toolStripButton_FontStrikeout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FontStrikeout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FontStrikeout.Image")));
            this.toolStripButton_FontStrikeout.ImageTransparentColor = System.Drawing.Color.Black;
            this.toolStripButton_FontStrikeout.Name = "toolStripButton_FontStrikeout";
            this.toolStripButton_FontStrikeout.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_FontStrikeout.Text = "Durchgestrichen";
            this.toolStripButton_FontStrikeout.Click += new System.EventHandler(this.toolStripButton_FontSettings_Click);
            // 
            // RTFTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "RTFTextControl";
            this.Size = new System.Drawing.Size(640, 320);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Save;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_ZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButton_ZoomOut;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox_Zoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignLeft;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignCenter;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton_TextColor;
        private System.Windows.Forms.ToolStripButton toolStripButton_Wordwrap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton_Open;
        private System.Windows.Forms.ToolStripButton toolStripButton_FontBold;
        private System.Windows.Forms.ToolStripButton toolStripButton_FontItalic;
        private System.Windows.Forms.ToolStripButton toolStripButton_FontUnderlined;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton_FontStrikeout;
    }
}
