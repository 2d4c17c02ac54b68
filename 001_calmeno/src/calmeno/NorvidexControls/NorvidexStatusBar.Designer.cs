namespace calmeno.NorvidexControls
{
	partial class NorvidexStatusBar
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
            this.tableLayoutPanel_Base = new System.Windows.Forms.TableLayoutPanel();
            this.grippie1 = new calmeno.Controls.Grippie();
            this.tableLayoutPanel_StatusBarElements = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBox_Messages = new calmeno.Controls.EnhRichTextBox();
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.progressBar = new calmeno.NorvidexControls.NorvidexProgressBar();
            this.comboBox_MessageGroups = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel_AdditionalElements = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Base.SuspendLayout();
            this.tableLayoutPanel_StatusBarElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_Base
            // 
            this.tableLayoutPanel_Base.ColumnCount = 3;
            this.tableLayoutPanel_Base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 99F));
            this.tableLayoutPanel_Base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 1F));
            this.tableLayoutPanel_Base.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Base.Controls.Add(this.grippie1, 2, 1);
            this.tableLayoutPanel_Base.Controls.Add(this.tableLayoutPanel_StatusBarElements, 0, 1);
            this.tableLayoutPanel_Base.Controls.Add(this.tableLayoutPanel_AdditionalElements, 1, 1);
            this.tableLayoutPanel_Base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Base.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Base.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Base.Name = "tableLayoutPanel_Base";
            this.tableLayoutPanel_Base.RowCount = 2;
            this.tableLayoutPanel_Base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel_Base.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Base.Size = new System.Drawing.Size(457, 50);
            this.tableLayoutPanel_Base.TabIndex = 1;
            // 
            // grippie1
            // 
            this.grippie1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grippie1.Location = new System.Drawing.Point(426, 2);
            this.grippie1.Name = "grippie1";
            this.grippie1.Size = new System.Drawing.Size(31, 48);
            this.grippie1.TabIndex = 1;
            this.grippie1.Text = "grippie1";
            // 
            // tableLayoutPanel_StatusBarElements
            // 
            this.tableLayoutPanel_StatusBarElements.ColumnCount = 4;
            this.tableLayoutPanel_StatusBarElements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel_StatusBarElements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel_StatusBarElements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_StatusBarElements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel_StatusBarElements.Controls.Add(this.richTextBox_Messages, 2, 0);
            this.tableLayoutPanel_StatusBarElements.Controls.Add(this.pictureBox_Icon, 0, 0);
            this.tableLayoutPanel_StatusBarElements.Controls.Add(this.progressBar, 3, 0);
            this.tableLayoutPanel_StatusBarElements.Controls.Add(this.comboBox_MessageGroups, 1, 0);
            this.tableLayoutPanel_StatusBarElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_StatusBarElements.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel_StatusBarElements.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_StatusBarElements.Name = "tableLayoutPanel_StatusBarElements";
            this.tableLayoutPanel_StatusBarElements.RowCount = 1;
            this.tableLayoutPanel_StatusBarElements.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_StatusBarElements.Size = new System.Drawing.Size(422, 48);
            this.tableLayoutPanel_StatusBarElements.TabIndex = 0;
            // 
            // richTextBox_Messages
            // 
            this.richTextBox_Messages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_Messages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_Messages.Location = new System.Drawing.Point(153, 3);
            this.richTextBox_Messages.Name = "richTextBox_Messages";
            this.richTextBox_Messages.ReadOnly = true;
            this.richTextBox_Messages.Size = new System.Drawing.Size(166, 42);
            this.richTextBox_Messages.TabIndex = 1;
            this.richTextBox_Messages.Text = "";
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_Icon.Location = new System.Drawing.Point(3, 3);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(44, 42);
            this.pictureBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_Icon.TabIndex = 0;
            this.pictureBox_Icon.TabStop = false;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(325, 3);
            this.progressBar.Name = "progressBar";
            this.progressBar.ProgressBarColorBorder = System.Drawing.SystemColors.Control;
            this.progressBar.ProgressBarColorCenter = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(35)))), ((int)(((byte)(47)))));
            this.progressBar.ProgressBarTextColor = System.Drawing.Color.Black;
            this.progressBar.ShowValueAsText = true;
            this.progressBar.Size = new System.Drawing.Size(94, 42);
            this.progressBar.TabIndex = 2;
            this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_MessageGroups
            // 
            this.comboBox_MessageGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_MessageGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_MessageGroups.FormattingEnabled = true;
            this.comboBox_MessageGroups.Location = new System.Drawing.Point(53, 3);
            this.comboBox_MessageGroups.Name = "comboBox_MessageGroups";
            this.comboBox_MessageGroups.Size = new System.Drawing.Size(94, 21);
            this.comboBox_MessageGroups.TabIndex = 3;
            // 
            // tableLayoutPanel_AdditionalElements
            // 
            this.tableLayoutPanel_AdditionalElements.ColumnCount = 1;
            this.tableLayoutPanel_AdditionalElements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_AdditionalElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_AdditionalElements.Location = new System.Drawing.Point(422, 2);
            this.tableLayoutPanel_AdditionalElements.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_AdditionalElements.Name = "tableLayoutPanel_AdditionalElements";
            this.tableLayoutPanel_AdditionalElements.RowCount = 1;
            this.tableLayoutPanel_AdditionalElements.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_AdditionalElements.Size = new System.Drawing.Size(4, 48);
            this.tableLayoutPanel_AdditionalElements.TabIndex = 2;
            // 
            // NorvidexStatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Base);
            this.Name = "NorvidexStatusBar";
            this.Size = new System.Drawing.Size(457, 50);
            this.tableLayoutPanel_Base.ResumeLayout(false);
            this.tableLayoutPanel_Base.PerformLayout();
            this.tableLayoutPanel_StatusBarElements.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Base;
        private calmeno.Controls.Grippie grippie1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_StatusBarElements;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        public NorvidexProgressBar progressBar;
        private System.Windows.Forms.ComboBox comboBox_MessageGroups;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_AdditionalElements;
        private calmeno.Controls.EnhRichTextBox richTextBox_Messages;
	}
}
