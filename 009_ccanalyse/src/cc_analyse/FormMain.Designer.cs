using System.Drawing;
using System.Windows.Forms;

namespace cc_analyse {
    partial class FormMain {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.norvidexStatusBar = new calmeno.NorvidexControls.NorvidexStatusBar();
            this.norvidexMenuStrip1 = new calmeno.NorvidexControls.NorvidexMenuStrip();
            this.searchccComponentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox_SearchPattern = new System.Windows.Forms.ToolStripTextBox();
            this.clearResultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.norvidexTreeView = new cc_interface.NorvidexTreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column_Filename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_VersionNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.norvidexMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // norvidexStatusBar
            // 
            this.norvidexStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.norvidexStatusBar.HandleLinksAutomatically = false;
            this.norvidexStatusBar.HideDefaultComponents = false;
            this.norvidexStatusBar.Location = new System.Drawing.Point(0, 481);
            this.norvidexStatusBar.MessageIconSize = 25;
            this.norvidexStatusBar.Name = "norvidexStatusBar";
            this.norvidexStatusBar.ShowAllMessageSortOrder = calmeno.NorvidexControls.NorvidexStatusBar.SortOrder.Ascending;
            this.norvidexStatusBar.ShowExceptions = false;
            this.norvidexStatusBar.ShowGroups = false;
            this.norvidexStatusBar.ShowMessageIcon = true;
            this.norvidexStatusBar.ShowMessageStyle = calmeno.NorvidexControls.NorvidexStatusBar.MessageStyle.ShowAll;
            this.norvidexStatusBar.ShowMessageStyleInContextMenu = true;
            this.norvidexStatusBar.ShowProgressBar = false;
            this.norvidexStatusBar.Size = new System.Drawing.Size(984, 80);
            this.norvidexStatusBar.TabIndex = 0;
            // 
            // norvidexMenuStrip1
            // 
            this.norvidexMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchccComponentsToolStripMenuItem,
            this.searchFolderToolStripMenuItem,
            this.toolStripTextBox_SearchPattern,
            this.clearResultToolStripMenuItem,
            this.checkUpdateToolStripMenuItem});
            this.norvidexMenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.norvidexMenuStrip1.Name = "norvidexMenuStrip1";
            this.norvidexMenuStrip1.Size = new System.Drawing.Size(984, 27);
            this.norvidexMenuStrip1.TabIndex = 1;
            this.norvidexMenuStrip1.Text = "norvidexMenuStrip1";
            // 
            // searchccComponentsToolStripMenuItem
            // 
            this.searchccComponentsToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.searchccComponentsToolStripMenuItem.Name = "searchccComponentsToolStripMenuItem";
            this.searchccComponentsToolStripMenuItem.Size = new System.Drawing.Size(140, 23);
            this.searchccComponentsToolStripMenuItem.Text = "Suche in Konfiguration";
            this.searchccComponentsToolStripMenuItem.Click += new System.EventHandler(this.searchccComponentsToolStripMenuItem_Click);
            // 
            // searchFolderToolStripMenuItem
            // 
            this.searchFolderToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.searchFolderToolStripMenuItem.Name = "searchFolderToolStripMenuItem";
            this.searchFolderToolStripMenuItem.Size = new System.Drawing.Size(104, 23);
            this.searchFolderToolStripMenuItem.Text = "Suche in Ordner";
            this.searchFolderToolStripMenuItem.Click += new System.EventHandler(this.searchFolderToolStripMenuItem_Click);
            // 
            // toolStripTextBox_SearchPattern
            // 
            this.toolStripTextBox_SearchPattern.Name = "toolStripTextBox_SearchPattern";
            this.toolStripTextBox_SearchPattern.Size = new System.Drawing.Size(200, 23);
            // 
            // clearResultToolStripMenuItem
            // 
            this.clearResultToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.clearResultToolStripMenuItem.Name = "clearResultToolStripMenuItem";
            this.clearResultToolStripMenuItem.Size = new System.Drawing.Size(110, 23);
            this.clearResultToolStripMenuItem.Text = "Ergebnisse leeren";
            this.clearResultToolStripMenuItem.Click += new System.EventHandler(this.clearResultsToolStripMenuItem_Click);
            // 
            // checkUpdateToolStripMenuItem
            // 
            this.checkUpdateToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.checkUpdateToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            this.checkUpdateToolStripMenuItem.Size = new System.Drawing.Size(88, 23);
            this.checkUpdateToolStripMenuItem.Text = "Prüfe Update";
            this.checkUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkUpdateToolStripMenuItem_Click);
            // 
            // norvidexTreeView
            // 
            this.norvidexTreeView.cc_DrawSpecialNorvidexMode = true;
            this.norvidexTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.norvidexTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.norvidexTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.norvidexTreeView.FullRowSelect = true;
            this.norvidexTreeView.HideSelection = false;
            this.norvidexTreeView.Location = new System.Drawing.Point(0, 0);
            this.norvidexTreeView.Name = "norvidexTreeView";
            this.norvidexTreeView.ShowLines = false;
            this.norvidexTreeView.Size = new System.Drawing.Size(294, 454);
            this.norvidexTreeView.TabIndex = 0;
            this.norvidexTreeView.ZoomFactor = 1F;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.norvidexTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(984, 454);
            this.splitContainer1.SplitterDistance = 294;
            this.splitContainer1.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Filename,
            this.Column_VersionNr,
            this.Column_Path,
            this.Column_Description});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(686, 454);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column_Filename
            // 
            this.Column_Filename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Filename.FillWeight = 1F;
            this.Column_Filename.HeaderText = "Dateiname";
            this.Column_Filename.MinimumWidth = 100;
            this.Column_Filename.Name = "Column_Filename";
            this.Column_Filename.ReadOnly = true;
            // 
            // Column_VersionNr
            // 
            this.Column_VersionNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_VersionNr.FillWeight = 1F;
            this.Column_VersionNr.HeaderText = "VersionNr";
            this.Column_VersionNr.MinimumWidth = 80;
            this.Column_VersionNr.Name = "Column_VersionNr";
            this.Column_VersionNr.ReadOnly = true;
            this.Column_VersionNr.Width = 80;
            // 
            // Column_Path
            // 
            this.Column_Path.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Path.FillWeight = 3F;
            this.Column_Path.HeaderText = "Pfad";
            this.Column_Path.MinimumWidth = 200;
            this.Column_Path.Name = "Column_Path";
            this.Column_Path.ReadOnly = true;
            // 
            // Column_Description
            // 
            this.Column_Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Description.FillWeight = 2F;
            this.Column_Description.HeaderText = "Beschreibung";
            this.Column_Description.MinimumWidth = 200;
            this.Column_Description.Name = "Column_Description";
            this.Column_Description.ReadOnly = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.norvidexStatusBar);
            this.Controls.Add(this.norvidexMenuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.norvidexMenuStrip1;
            this.Name = "FormMain";
            this.Text = "cc_tools®";
            this.norvidexMenuStrip1.ResumeLayout(false);
            this.norvidexMenuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private calmeno.NorvidexControls.NorvidexStatusBar norvidexStatusBar;
        private calmeno.NorvidexControls.NorvidexMenuStrip norvidexMenuStrip1;
        private cc_interface.NorvidexTreeView norvidexTreeView;
        private ToolStripMenuItem searchccComponentsToolStripMenuItem;
        private ToolStripMenuItem searchFolderToolStripMenuItem;
        private ToolStripTextBox toolStripTextBox_SearchPattern;
        private ToolStripMenuItem clearResultToolStripMenuItem;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private ToolStripMenuItem checkUpdateToolStripMenuItem;
        private DataGridViewTextBoxColumn Column_Filename;
        private DataGridViewTextBoxColumn Column_VersionNr;
        private DataGridViewTextBoxColumn Column_Path;
        private DataGridViewTextBoxColumn Column_Description;

        struct SearchResult {
            public TreeNode[] Nodes;
            public CUpdateTools.UpdateFileInfo[] Files;
            public SearchResult(TreeNode[] nodes, CUpdateTools.UpdateFileInfo[] files) {
                Nodes = nodes;
                Files = files;
            }
        }
    }
}
