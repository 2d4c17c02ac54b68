namespace cc_menu.AddIns
{
    partial class MenuUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.norvidexStatusBar = new calmeno.NorvidexControls.NorvidexStatusBar();
            this.norvidexTreeView1 = new calmeno.NorvidexControls.NorvidexTreeView();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.norvidexMenuStrip1 = new calmeno.NorvidexControls.NorvidexMenuStrip();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.definierteNenüsLesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.norvidexMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.norvidexStatusBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.norvidexTreeView1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 376);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // norvidexStatusBar
            // 
            this.norvidexStatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.norvidexStatusBar.HandleLinksAutomatically = false;
            this.norvidexStatusBar.HideDefaultComponents = false;
            this.norvidexStatusBar.Location = new System.Drawing.Point(3, 319);
            this.norvidexStatusBar.MessageIconSize = 25;
            this.norvidexStatusBar.Name = "norvidexStatusBar";
            this.norvidexStatusBar.ShowAllMessageSortOrder = calmeno.NorvidexControls.NorvidexStatusBar.SortOrder.Descending;
            this.norvidexStatusBar.ShowExceptions = false;
            this.norvidexStatusBar.ShowGroups = false;
            this.norvidexStatusBar.ShowMessageIcon = true;
            this.norvidexStatusBar.ShowMessageStyle = calmeno.NorvidexControls.NorvidexStatusBar.MessageStyle.ShowAll;
            this.norvidexStatusBar.ShowMessageStyleInContextMenu = true;
            this.norvidexStatusBar.ShowProgressBar = false;
            this.norvidexStatusBar.Size = new System.Drawing.Size(294, 54);
            this.norvidexStatusBar.TabIndex = 101;
            // 
            // norvidexTreeView1
            // 
            this.norvidexTreeView1.cc_DrawSpecialNorvidexMode = true;
            this.norvidexTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.norvidexTreeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.norvidexTreeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.norvidexTreeView1.FullRowSelect = true;
            this.norvidexTreeView1.HideSelection = false;
            this.norvidexTreeView1.Location = new System.Drawing.Point(3, 3);
            this.norvidexTreeView1.Name = "norvidexTreeView1";
            this.norvidexTreeView1.ShowLines = false;
            this.norvidexTreeView1.Size = new System.Drawing.Size(294, 310);
            this.norvidexTreeView1.TabIndex = 26;
            this.norvidexTreeView1.ZoomFactor = 1F;
            // 
            // panel_Main
            // 
            this.panel_Main.AutoScroll = true;
            this.panel_Main.Controls.Add(this.tableLayoutPanel1);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 24);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(300, 376);
            this.panel_Main.TabIndex = 4;
            // 
            // norvidexMenuStrip1
            // 
            this.norvidexMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.toolStripMenuItem1});
            this.norvidexMenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.norvidexMenuStrip1.Name = "norvidexMenuStrip1";
            this.norvidexMenuStrip1.Size = new System.Drawing.Size(300, 24);
            this.norvidexMenuStrip1.TabIndex = 3;
            this.norvidexMenuStrip1.Text = "norvidexMenuStrip1";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.definierteNenüsLesenToolStripMenuItem,
            this.einstellungenToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(46, 20);
            this.toolStripMenuItem1.Text = "Datei";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(202, 22);
            this.toolStripMenuItem2.Text = "Menüdatei laden";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // definierteNenüsLesenToolStripMenuItem
            // 
            this.definierteNenüsLesenToolStripMenuItem.Enabled = false;
            this.definierteNenüsLesenToolStripMenuItem.Name = "definierteNenüsLesenToolStripMenuItem";
            this.definierteNenüsLesenToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.definierteNenüsLesenToolStripMenuItem.Text = "definierte Menüs lesen...";
            this.definierteNenüsLesenToolStripMenuItem.Click += new System.EventHandler(this.definierteMenüsLesenToolStripMenuItem_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Enabled = false;
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // MenuUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.norvidexMenuStrip1);
            this.MinimumSize = new System.Drawing.Size(300, 400);
            this.Name = "MenuUserControl";
            this.Size = new System.Drawing.Size(300, 400);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_Main.ResumeLayout(false);
            this.norvidexMenuStrip1.ResumeLayout(false);
            this.norvidexMenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private calmeno.NorvidexControls.NorvidexMenuStrip norvidexMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.Panel panel_Main;
        internal calmeno.NorvidexControls.NorvidexStatusBar norvidexStatusBar;
        internal calmeno.NorvidexControls.NorvidexTreeView norvidexTreeView1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem definierteNenüsLesenToolStripMenuItem;
    }
}
