/*
 * Scans folders for files that match comma-separated wildcard patterns and shows each hit twice:
 * grouped by directory in the tree and as a deduplicated row in the grid. A folder comes from the
 * command line or a folder dialog; with a config file, the parsed value of each of its variables
 * is scanned. Get_cc_Components does the scan and returns a SearchResult; its nodes go into the
 * tree and its file infos go through AddToDataGrid. Each file node and each grid row's first cell
 * keep the UpdateFileInfo in Tag, which the right-click "same file" search and the update check
 * read back. Status messages collect in the status bar and appear once UpdateStatusBar is called.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using calmeno.NorvidexControls;
using cc_interface;
using Ookii.Dialogs;

namespace cc_analyse {
    public partial class FormMain : Form {
        /// <summary>
        /// Command-line arguments; Form_Main_Shown treats each one as a folder to scan.
        /// </summary>
        private String[] _startparameter;
        /// <summary>
        /// Target width in pixels for a file name in the tree; GetSpaces4Distance pads names up to
        /// this width so the version numbers after them line up.
        /// </summary>
        private readonly int _versionNrPosition = 150;
        /// <summary>
        /// Address of the version list for "Prüfe Update": setting "UpdateListUrl" in cc_analyse.exe.config,
        /// else the vendor's address.
        /// </summary>
        internal static String UpdateListUrl = ConfigurationManager.AppSettings["UpdateListUrl"] ?? "https://www.vendor.example/Downloads/cc_update/cc_tools_FileVersionDocument.csv";

        /// <summary>
        /// Wires the event handlers and the default search pattern. The first search runs from the
        /// Shown event rather than here, so the window is already on screen while command-line
        /// folders are scanned.
        /// </summary>
        public FormMain(String[] args) {
            InitializeComponent();

            // These weights replace the ones set in InitializeComponent, so the file name column
            // gets slightly more of the shared fill width than in the designer.
            Column_Filename.FillWeight = 1.2f;
            Column_VersionNr.FillWeight = 1.0f;
            Column_Path.FillWeight = 3.0f;

            _startparameter = args;
            norvidexTreeView.ShowNodeToolTips = true;
            norvidexTreeView.MouseUp += NorvidexTreeView_MouseUp;

            // Built-in cell tooltips are turned off so only the ToolTip managed in
            // DataGridView1_CellMouseEnter appears.
            dataGridView1.ShowCellToolTips = false;
            dataGridView1.CellMouseEnter += DataGridView1_CellMouseEnter;
            dataGridView1.MouseUp += DataGridView1_MouseUp;

            // Default pattern, comma-separated as MatchesPattern expects; the user can edit it in
            // the menu bar before each search.
            toolStripTextBox_SearchPattern.Text = "cc*.dll,cc*.mvba,cc*.ma,cc*.mdb,cc*.exe";

            Shown += Form_Main_Shown;
        }

        private ToolTip _dgvToolTip = new ToolTip();
        /// <summary>
        /// Disposes the previous tooltip and creates a new one on every cell entry, which removes
        /// the old text; a new tip is set only for real cells that have ToolTipText, which only the
        /// update check fills in.
        /// </summary>
        private void DataGridView1_CellMouseEnter(Object sender, DataGridViewCellEventArgs e) {
            _dgvToolTip.Dispose();
            _dgvToolTip = new ToolTip();
            if(e.ColumnIndex < 0 || e.RowIndex < 0) {
                return;
            }
            if(String.IsNullOrEmpty(dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText)) {
                return;
            }

            // Zero delays make the tip appear at once, and AutoPopDelay keeps long update texts on
            // screen for 32 seconds.
            _dgvToolTip.AutomaticDelay = 0;
            _dgvToolTip.ReshowDelay = 0;
            _dgvToolTip.AutoPopDelay = 32000;

            _dgvToolTip.SetToolTip(dataGridView1, dataGridView1[e.ColumnIndex, e.RowIndex].ToolTipText);
        }

        /// <summary>
        /// On a right click inside a valid cell, that cell becomes the current cell, because
        /// DataGrid_CM_OpenInExplorer later reads its row from CurrentCell rather than from the
        /// click position.
        /// </summary>
        private void DataGridView1_MouseUp(Object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                Int32 rowIndex = dataGridView1.HitTest(e.X, e.Y).RowIndex;
                Int32 cellIndex = dataGridView1.HitTest(e.X, e.Y).ColumnIndex;
                // HitTest returns -1 for headers or empty space, so clicks outside the cells show
                // no menu.
                if(rowIndex < 0 || cellIndex < 0 || rowIndex >= dataGridView1.RowCount || cellIndex >= dataGridView1.ColumnCount) {
                    return;
                }

                dataGridView1.CurrentCell = dataGridView1.Rows[rowIndex].Cells[cellIndex];
                ContextMenuStrip cms = new ContextMenuStrip() {
                    Items = { "im Explorer öffnen" }
                };
                cms.Items[0].Click += DataGrid_CM_OpenInExplorer;

                cms.Show(dataGridView1, e.Location);
            }
        }

        /// <summary>
        /// Column 2 holds the directory of the file, so Explorer opens the folder that contains it.
        /// The path is quoted so spaces survive, and any failure to start Explorer is ignored
        /// silently.
        /// </summary>
        private void DataGrid_CM_OpenInExplorer(Object sender, EventArgs e) {
            try {
                Process.Start("explorer.exe", "\"" + dataGridView1[2, dataGridView1.CurrentCell.RowIndex].Value + "\"");
            } catch {
            }
        }

        /// <summary>
        /// The node under the last right click. Both tree menu handlers run later and read this
        /// field, not the selection.
        /// </summary>
        private TreeNode _rightClickNode = new TreeNode();
        /// <summary>
        /// Shows a menu only for nodes with tooltip text: file nodes, the config root and its
        /// variable nodes. Directory group nodes and folder roots have none. "gleiche suchen" stays
        /// at index 0 but is hidden for nodes without Tag, because SearchSame needs the
        /// UpdateFileInfo that only file nodes carry.
        /// </summary>
        private void NorvidexTreeView_MouseUp(Object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                _rightClickNode = norvidexTreeView.GetNodeAt(e.Location);
                norvidexTreeView.SelectedNode = _rightClickNode;

                ContextMenuStrip cms = new ContextMenuStrip();
                if(_rightClickNode == null || _rightClickNode.ToolTipText == "") {
                    return;
                }

                cms.Items.Add("gleiche suchen");
                if(_rightClickNode.Tag == null) {
                    cms.Items[0].Visible = false;
                }
                cms.Items.Add("im Explorer öffnen");
                cms.Items[0].Click += TreeView_CM_SearchSame;
                cms.Items[1].Click += TreeView_CM_OpenInExplorer;

                cms.Show(norvidexTreeView, e.Location);
            }
        }

        /// <summary>
        /// The clicked node is part of the tree, so SearchSame counts it too; a width above 1 means
        /// at least one other file of the same name exists. Otherwise the colors are reset again to
        /// remove the green mark left on the clicked node itself.
        /// </summary>
        private void TreeView_CM_SearchSame(Object sender, EventArgs e) {
            ResetNodesBackColor(norvidexTreeView.Nodes);
            Size dimensions = SearchSame(norvidexTreeView.Nodes, _rightClickNode);
            if(dimensions.Width > 1) {
                norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, dimensions.Width + " Vorkommen gefunden", dimensions.Height + " mit anderer Version", null);
                norvidexStatusBar.UpdateStatusBar();
            }
            else {
                ResetNodesBackColor(norvidexTreeView.Nodes);
            }
        }

        /// <summary>
        /// Resets children before their parent, down the whole tree. An ARGB value with zero alpha
        /// is the transparent color, so the default tree background shows through.
        /// </summary>
        private void ResetNodesBackColor(TreeNodeCollection nodes) {
            foreach(TreeNode node in nodes) {
                ResetNodesBackColor(node.Nodes);
                node.BackColor = Color.FromArgb(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Searches the whole subtree depth-first, adding up child counts and then checking each
        /// node. Nodes with the same FileName turn green if their VersionNr equals the clicked
        /// one's, or red if it differs, and are expanded into view. Example: the clicked file at
        /// 1.0 plus copies at 1.0 and 2.0 gives Width 3 and Height 1.
        /// </summary>
        private Size SearchSame(TreeNodeCollection nodes, TreeNode node) {
            //result: Breite->Anzahl gefundener Elemente, Höhe-> davon mit einer Version die abweicht
            Size result = new Size();

            // This cast works because the menu item that leads here is hidden for nodes without
            // Tag.
            CUpdateTools.UpdateFileInfo cr1 = (CUpdateTools.UpdateFileInfo)node.Tag;

            foreach(TreeNode nd2 in nodes) {
                Size colResult = SearchSame(nd2.Nodes, node);
                result.Width += colResult.Width;
                result.Height += colResult.Height;

                // Directory and root nodes have no Tag; they are skipped, but only after their
                // children were searched above.
                if(nd2.Tag == null) {
                    continue;
                }

                CUpdateTools.UpdateFileInfo cr2 = (CUpdateTools.UpdateFileInfo)nd2.Tag;

                if(cr2.FileName == cr1.FileName) {
                    result.Width++;
                    if(cr2.VersionNr != cr1.VersionNr) {
                        result.Height++;
                        nd2.BackColor = Color.Red;
                    }
                    else {
                        nd2.BackColor = Color.Green;
                    }

                    MakeNodeVisible(nd2);
                }

            }
            return result;
        }

        /// <summary>
        /// Expands each ancestor in turn, from the direct parent upward, and stops at the first
        /// level that counts as visible or at a root node.
        /// </summary>
        private void MakeNodeVisible(TreeNode tn) {
            if(!tn.IsVisible && tn.Parent != null) {
                tn.Parent.Expand();
                MakeNodeVisible(tn.Parent);
            }
        }

        /// <summary>
        /// A file node's tooltip is its full path, so Explorer opens the containing directory. For
        /// the config root or a variable node, it opens the directory that contains the path shown
        /// in their tooltip.
        /// </summary>
        private void TreeView_CM_OpenInExplorer(Object sender, EventArgs e) {
            if(_rightClickNode == null) {
                return;
            }
            if(_rightClickNode.ToolTipText == "") {
                return;
            }
            Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(_rightClickNode.ToolTipText) + "\"");
        }

        /// <summary>
        /// Clears only the tree and the messages; grid rows from earlier searches stay. Each
        /// argument is scanned as a folder, and a missing folder adds an error message but does not
        /// stop the others.
        /// </summary>
        private void Form_Main_Shown(Object sender, EventArgs e) {
            norvidexTreeView.Nodes.Clear();
            norvidexStatusBar.ResetMessages();

            if(_startparameter.Length > 0) {
                foreach(String folder in _startparameter) {
                    SearchFromFolder(folder);
                }
            }
            norvidexStatusBar.UpdateStatusBar();
        }

        /// <summary>
        /// Builds one row per file from the grid's RowTemplate and keeps the UpdateFileInfo in the
        /// first cell's Tag for the update check. A row is skipped when a row with the same file
        /// name and directory already exists, compared case-insensitively; "C:\X\CCA.DLL" matches
        /// an existing "c:\x\ccA.dll". After each batch the grid is sorted by file name.
        /// </summary>
        private void AddToDataGrid(CUpdateTools.UpdateFileInfo[] files) {
            if(files == null) {
                return;
            }

            foreach(CUpdateTools.UpdateFileInfo file in files) {
                DataGridViewRow dataGridViewRow = (DataGridViewRow)dataGridView1.RowTemplate.Clone();
                String[] row = new String[] { file.FileName, file.VersionNr, Path.GetDirectoryName(file.File), file.Description };
                dataGridViewRow.CreateCells(dataGridView1, row);
                dataGridViewRow.Cells[0].Tag = file;

                // True here means a duplicate was found, so the row is not added.
                bool insert = false;
                foreach(DataGridViewRow r in dataGridView1.Rows) {
                    if(r.Cells[0].Value.ToString().ToUpper() == row[0].ToUpper() && r.Cells[2].Value.ToString().ToUpper() == row[2].ToUpper()) {
                        insert = true;
                        break;
                    }
                }
                if(!insert) {
                    dataGridView1.Rows.Add(dataGridViewRow);
                }
            }
            dataGridView1.Sort(dataGridView1.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Adds one root node per folder, named with the full path and without tooltip text, so it
        /// gets no context menu. The matches found below it are grouped under it by directory.
        /// </summary>
        private void SearchFromFolder(String folder) {
            if(!Directory.Exists(folder)) {
                norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "Ordner nicht gefunden!", folder, null);
                norvidexStatusBar.UpdateStatusBar();
                return;
            }

            //Wurzelknoten
            TreeNode tn = new TreeNode();
            tn.Text = folder;

            SearchResult cc_Components = Get_cc_Components(tn.Text, toolStripTextBox_SearchPattern.Text);
            if(cc_Components.Files != null) {
                AddToDataGrid(cc_Components.Files);
            }
            if(cc_Components.Nodes != null) {
                tn.Nodes.AddRange(cc_Components.Nodes);
            }
            norvidexTreeView.Nodes.Add(tn);
            norvidexStatusBar.UpdateStatusBar();
        }

        /// <summary>
        /// Clears the shared variable list, loads the config into it, then adds one child node per
        /// variable with its parsed value as tooltip. Each parsed value is scanned the same way as
        /// a folder. A missing file adds only an error message and no node; the menu handler shows
        /// it afterwards.
        /// </summary>
        private void SearchFromConfig(String configfile) {
            //Wurzelknoten
            TreeNode tn = new TreeNode();

            //Wurzelname und -tooltip text setzen
            if(File.Exists(configfile)) {
                tn.Text = Path.GetFileName(configfile);
                tn.ToolTipText = configfile;
                norvidexTreeView.Nodes.Add(tn);

                cc_VariableManager.Variables.Clear();
                cc_VariableManager.LoadCFG(configfile);
                norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "cc.cfg gefunden. Lade Variablen.", configfile, null);
            }
            else {
                norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "Datei nicht gefunden!", configfile, null);
                return;
            }

            //für jede Variable
            foreach(cc_VariableManager.TVariable variable in cc_VariableManager.Variables) {
                //Unterknoten pro Variable erstellen (Text -> VariablenName, ToolTipText -> VariablenWert)
                TreeNode tnSub = new TreeNode();
                tnSub.Text = variable.name;
                tnSub.ToolTipText = variable.parsed;

                // Get_cc_Components reduces a value that names an existing file to its directory.
                // A value that is neither a file nor a folder yields an empty SearchResult, so the
                // variable node stays without children.
                SearchResult cc_Components = Get_cc_Components(variable.parsed, toolStripTextBox_SearchPattern.Text);
                if(cc_Components.Files != null) {
                    AddToDataGrid(cc_Components.Files);
                }
                if(cc_Components.Nodes != null) {
                    tnSub.Nodes.AddRange(cc_Components.Nodes);
                }

                tn.Nodes.Add(tnSub);
            }

        }

        /// <summary>
        /// Recursively lists every file below the path and reads each one's info, then keeps only
        /// the names that match the pattern. Matches are grouped under one node per directory. A
        /// new group node starts whenever a match's directory differs from the previous match's.
        /// Groups are inserted in order of their last folder name. Example: with groups "bin" and
        /// "lib", a new "data" goes between them. Equal names go after existing ones.
        /// </summary>
        private SearchResult Get_cc_Components(String path, String searchPattern) {
            List<TreeNode> result = new List<TreeNode>();
            List<CUpdateTools.UpdateFileInfo> files = new List<CUpdateTools.UpdateFileInfo>();

            if(File.Exists(path)) {
                path = Path.GetDirectoryName(path);
            }

            // This message is added before the existence check, so a missing path still appears in
            // the status bar.
            norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "Suche in Ordner", path, null);

            if(!Directory.Exists(path)) {
                return new SearchResult();
            }

            // Its empty Text means the first match always starts a new group.
            TreeNode tnSub = new TreeNode();
            String[] files2Scan = Directory.GetFiles(path, "*.*", System.IO.SearchOption.AllDirectories);

            //für jede norvidex Datei
            foreach(String file in files2Scan) {
                CUpdateTools.UpdateFileInfo fileinfo = CUpdateTools.GetFileInfos(file);

                String parentDirectory = Path.GetDirectoryName(file);

                if(MatchesPattern(fileinfo.FileName, searchPattern)) {
                    if(tnSub.Text != parentDirectory) {
                        tnSub = new TreeNode();
                        tnSub.Text = parentDirectory;

                        bool inserted = false;
                        for(Int32 i = 0; i < result.Count; i++) {
                            String cframe = Path.GetFileName(result[i].Text);
                            if(String.Compare(Path.GetFileName(tnSub.Text), cframe) < 0) {
                                result.Insert(i, tnSub);
                                inserted = true;
                                break;
                            }
                        }
                        if(!inserted) {
                            result.Add(tnSub);
                        }
                    }
                    TreeNode td = new TreeNode();
                    // The version follows the padded name inside the node text, while Tag keeps
                    // the full info for SearchSame.
                    td.Text = GetSpaces4Distance(fileinfo.FileName, _versionNrPosition) + fileinfo.VersionNr;
                    td.ToolTipText = fileinfo.File;

                    files.Add(fileinfo);

                    td.Tag = fileinfo;

                    tnSub.Nodes.Add(td);
                }
            }

            return new SearchResult(result.ToArray(), files.ToArray());
        }

        /// <summary>
        /// Splits the pattern at commas and stops at the first part that matches, ignoring case.
        /// Each part is used exactly as written, so a space after a comma stays in that part.
        /// </summary>
        private Boolean MatchesPattern(String text, String pattern) {
            String[] patterns = pattern.Split(',');
            foreach(String pt in patterns) {
                if(cc_tools.WildcardDoubleCheck(text, pt, RegexOptions.IgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Appends spaces until the measured width reaches the given pixel length. A name already
        /// that wide comes back unchanged. The MeasureTrailingSpaces flag is needed in the loop
        /// because GenericTypographic measuring would otherwise give the appended spaces no width.
        /// </summary>
        private String GetSpaces4Distance(String text, Int32 length) {
            Graphics tnGraphics = norvidexTreeView.CreateGraphics();
            StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic) {
                FormatFlags = StringFormatFlags.MeasureTrailingSpaces
            };

            Single measure = tnGraphics.MeasureString(text, norvidexTreeView.Font).Width;

            while(measure < length) {
                text += " ";
                measure = tnGraphics.MeasureString(text, norvidexTreeView.Font, 0, stringFormat).Width;
            }

            return text;
        }

        /// <summary>
        /// Only an OK result starts the search; old messages are cleared first, while earlier tree
        /// and grid content stays and the new config root is added to it.
        /// </summary>
        private void searchccComponentsToolStripMenuItem_Click(Object sender, EventArgs e) {
            OpenFileDialog openFileDialog = new OpenFileDialog() {
                InitialDirectory = cc_tools.Get_DLL_Location(),
                Multiselect = false,
                Filter = "cfg Dateien (*.cfg)|*.cfg|ini Dateien (*.ini)|*.ini|Alle Dateien (*.*)|*.*"
            };

            if(openFileDialog.ShowDialog() == DialogResult.OK) {
                norvidexStatusBar.ResetMessages();

                SearchFromConfig(openFileDialog.FileName);

                norvidexStatusBar.UpdateStatusBar();
            }
        }

        /// <summary>
        /// Unlike the config search, this does not reset status messages, so they pile up across
        /// folder searches until "Ergebnisse leeren".
        /// </summary>
        private void searchFolderToolStripMenuItem_Click(Object sender, EventArgs e) {
            using(VistaFolderBrowserDialog folderBrowserDialog = new VistaFolderBrowserDialog()) {
                folderBrowserDialog.Description = "Ordner wählen";
                folderBrowserDialog.UseDescriptionForTitle = true;
                folderBrowserDialog.ShowNewFolderButton = false;
                folderBrowserDialog.SelectedPath = cc_tools.Get_DLL_Location();
                if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
                    SearchFromFolder(folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void clearResultsToolStripMenuItem_Click(Object sender, EventArgs e) {
            norvidexTreeView.Nodes.Clear();
            dataGridView1.Rows.Clear();
            norvidexStatusBar.ResetMessages();
        }

        /// <summary>
        /// Downloads the version list as one string and parses it, then compares each grid row with
        /// the list entries of the same file name, ignoring case. Rows with no entry turn orange;
        /// rows with a different version turn red and get a tooltip that explains each difference.
        /// The two cases never occur together, so a row adds at most one to the count.
        /// </summary>
        private void checkUpdateToolStripMenuItem_Click(Object sender, EventArgs e) {
            norvidexStatusBar.ResetMessages();
            norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "beginne Versionsvergleich", "", null);

            //lade aktuelle CSV von Webseite
            String webClient = String.Empty;
            try {
                using(WebClient client = new WebClient()) {
                    webClient = client.DownloadString(UpdateListUrl);
                }
            } catch(Exception ex) {
                norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "Fehler", "Aktuelle Dateiversionen konnten nicht bezogen werden." + Environment.NewLine + "Fehlernachricht:" + ex.Message, null);
                norvidexStatusBar.UpdateStatusBar();
                return;
            }

            List<CUpdateTools.UpdateFileInfo> infos = CUpdateTools.GetFileInfosFromList(webClient);

            int countUpdateFiles = 0;
            foreach(DataGridViewRow row in dataGridView1.Rows) {
                CUpdateTools.UpdateFileInfo localfileinfo = (CUpdateTools.UpdateFileInfo)row.Cells[0].Tag;
                // If the local version parses as a date in Dateformat, the comparison below uses
                // last-write days instead of version strings.
                bool isLocalFileDLL = DateTime.TryParseExact(localfileinfo.VersionNr, CUpdateTools.Dateformat, null, System.Globalization.DateTimeStyles.None, out DateTime localdate);
                bool isWebSiteFileDLL = false;
                bool webVersionIsNew = false;
                String toolTip = String.Empty;

                foreach(CUpdateTools.UpdateFileInfo fileinfo in infos) {
                    if(localfileinfo.FileName.ToUpper() == fileinfo.FileName.ToUpper()) {
                        isWebSiteFileDLL = true;
                        if(localfileinfo.VersionNr == fileinfo.VersionNr) {
                            // This note becomes visible only if another entry for the same name
                            // later marks the row red, since only then is the tooltip assigned.
                            toolTip += Environment.NewLine + Environment.NewLine + "Identische Version in Programm [" + fileinfo.Program + "] bei www.vendor.example gefunden";
                        }

                        //if version number is a date, make a date comparison to prevent a update request in case of only different lastwrite files
                        if(isLocalFileDLL) {
                            // On a failed parse TryParseExact leaves DateTime.MinValue, so two
                            // unparsable timestamps count as the same day and skip the version
                            // check.
                            DateTime.TryParseExact(fileinfo.LastWriteTime, CUpdateTools.Datetimeformat, null, System.Globalization.DateTimeStyles.None, out DateTime webdate);

                            DateTime.TryParseExact(localfileinfo.LastWriteTime, CUpdateTools.Datetimeformat, null, System.Globalization.DateTimeStyles.None, out DateTime localtimestamp);
                            if(localtimestamp.ToShortDateString() == webdate.ToShortDateString()) {
                                continue;
                            }
                        }

                        //if version numbers differ -> update
                        if(localfileinfo.VersionNr != fileinfo.VersionNr) {
                            webVersionIsNew = true;
                            toolTip += Environment.NewLine + Environment.NewLine + "Version " + fileinfo.VersionNr + " von Programm [" + fileinfo.Program + "] bei www.vendor.example erhältlich";
                            if(localfileinfo.ParentFolder.ToUpper() != fileinfo.ParentFolder.ToUpper()) {
                                toolTip += Environment.NewLine + "\tDie lokale DLL im Ordner [" + localfileinfo.ParentFolder + "] konnte nicht genau dem Programm [" + fileinfo.Program + "] im Ordner [" + fileinfo.ParentFolder + "] zugeordnet werden";
                            }
                            if(localfileinfo.Description != fileinfo.Description) {
                                toolTip += Environment.NewLine + "\tDie Beschreibung der DLL hat sich geändert.";
                            }
                        }
                    }
                }

                if(!isWebSiteFileDLL) {
                    row.Cells[1].Style.BackColor = Color.Orange;
                    row.Cells[1].ToolTipText = "Programm unbekannt und nicht bei www.vendor.example erhältlich!";
                    countUpdateFiles++;
                }

                // Removes the leading blank lines that the text added above starts with, and any
                // trailing ones.
                toolTip = toolTip.Trim(Environment.NewLine.ToCharArray());
                if(webVersionIsNew) {
                    row.Cells[1].Style.BackColor = Color.Red;
                    row.Cells[1].ToolTipText = toolTip;
                    countUpdateFiles++;
                }
            }

            norvidexStatusBar.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "Versionsvergleich abgeschlossen", countUpdateFiles + " Dateien benötigen ein Update", null);
            norvidexStatusBar.UpdateStatusBar();
        }
    }
}
