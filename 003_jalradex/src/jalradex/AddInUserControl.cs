/*
 * Builds and fills the main dialog of a MicroStation add-in from the active settings profile and
 * the open design file. InitializeControls runs first. It lists the settings profiles, stores the
 * grid's column names in the profile, attaches the profile's cell library if it is not already
 * active, and checks that the profile's tag set exists with fields A to Z, offering to create it
 * if missing. It then calls InitializeControlsFromDGN, which fills the model lists, may start a
 * scan through the ActionStartScan callback, and lists tag definitions, change actions and tag
 * sets. Afterwards it restores panel visibility, splitter positions, column widths and change
 * variants from the user settings. MessageShow sends a message to both the status bar and the
 * MicroStation message center.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bentley.MstnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.DgnPlatformNET.Elements;
using m = peldabex;
using calmeno.Utilities;
using peldabex.Extensions.COM;
using peldabex.Extensions.NET;
using Bentley.DgnPlatformNET;
namespace jalradex
{
    using calmeno.NorvidexControls;
    using calmeno.Dialogs;



    public partial class AddInUserControl : UserControl
    {
        NorvidexMessageBox mb;
        // ips/ius: die Programm- und Benutzereinstellungen (SettingsManager.Program/User)
        static jalradex.Settings.SettingsBase<jalradex.Settings.ProgramSettings> ips => jalradex.Settings.SettingsManager.Program;
        static jalradex.Settings.SettingsBase<jalradex.Settings.UserSettings> ius => jalradex.Settings.SettingsManager.User;
        /// <summary>
        /// Callbacks that outside code assigns to this control. InitializeControlsFromDGN invokes
        /// ActionStartScan with ?.Invoke, so a scan request is silently skipped while that delegate
        /// is unassigned.
        /// </summary>
        public Action<TPROGRAMSETTINGS, String> ActionSettingsKeyin;
        public Action ActionStartScan;
        public Action<String> ActionMitParameter;
        public Action ActionStartNewDGN;
        public DataGridViewRow rowActive;
        /// <summary>
        /// InitializeControlsFromDGN adds these texts to listView_ActionWhat in array order after
        /// clearing it. A list item's index therefore equals the number noted beside each entry,
        /// and inserting or reordering entries shifts every later index.
        /// </summary>
        public String[] ChangeActions = new String[]{
            "sichtbar", // 0
            "unsichtbar", // 1
            "auf aktuelle Ebene", // 2
            "auf aktuelle Farbe", // 3
            "auf aktuelle Texteigenschaften", // 4
            "zu Text kopieren", // 5
            "Wert ändern", // 6
            "drehen UM Winkel", // 7
            "drehen AUF Winkel", // 8
            "verschieben zum Punkt", // 9
            "verschieben mit Abstand zum Punkt", // 10
            "verschieben um Abstand", // 11
            "skalieren um Faktor", // 12
            "Wert aus anderem Feld übernehmen", // 13
            "Wert suchen ersetzen", // 14
            "Sachdatenelement auswählen", // 15
            "Linie zu Sachdatenelement zeichnen", // 16
            "Wert multiplizieren", // 17
            "Wert addieren", // 18
            "auf vordefinierte Attribute setzen", // 19
            "Sachdatenwert aus anderem Satz übernehmen", // 20
        };
        public String constSelektiert = "_identifiziert...";
        public AddInUserControl()
        {
            InitializeComponent();
            // The control name comes from the shared headline template, with its {DIALOGNAME}
            // placeholder replaced by "Hauptdialog".
            this.Name = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Hauptdialog");
            infoToolStripMenuItem.Margin = new Padding(0, 2, 10, 2);
            infoToolStripMenuItem.Padding = new Padding(20, 0, 0, 0);

            // These handlers are attached by hand after InitializeComponent, because the grid and
            // split containers only exist once that call has created them.
            dataGridView_Points.SelectionChanged += new System.EventHandler(this.DataGridView_Points_SelectionChanged);
            splitContainer1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Paint);
            splitContainer2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer2_Paint);
            dataGridView_Points.SortCompare += this.dataGridView_Points_SortCompare;
        }

        #region Zeichnen des Splittrennstriches
        /// <summary>
        /// Draws a 3-pixel blue frame around e.ClipRectangle. That is the area being repainted, so
        /// during a partial repaint the frame traces that area rather than the whole container.
        /// </summary>
        private void splitContainer1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 3f), e.ClipRectangle);
        }
        private void splitContainer2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 3f), e.ClipRectangle);
        }

        #endregion


        /// <summary>
        /// Must run after the settings are loaded and a design file is active. It reads the current
        /// profile, the active DGN's tag sets and the cell library, and it ends by calling
        /// InitializeControlsFromDGN and applying the user's stored layout.
        /// </summary>
        internal void InitializeControls()
        {
            // Collapses the first column of the main layout to zero width with an absolute size,
            // so it takes no space whatever its content.
            tableLayoutPanel_Main.ColumnStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
            tableLayoutPanel_Main.ColumnStyles[0].Width = 0f;

            toolStripComboBox1.Items.Clear();
            // Stays -1 when no profile name matches the current profile. The combo box, which was
            // just cleared, then keeps no selection.
            int selectedSettingsProfile = -1;
            for (int n = 0; n < ips.Data.SettingsProfileList.Count(); n++)
            {
                toolStripComboBox1.Items.Add(ips.Data.SettingsProfileList[n].ProfileName);
                // The match is an exact, case-sensitive comparison of profile names.
                if (ips.Data.CurrentSettingsProfile.ProfileName == ips.Data.SettingsProfileList[n].ProfileName)
                {
                    selectedSettingsProfile = n;
                }
            }
            if (selectedSettingsProfile != -1)
            {
                toolStripComboBox1.SelectedIndex = selectedSettingsProfile;
            }

            // speichere alle Spaltennamen
            List<String> names = new List<string>();
            foreach (DataGridViewColumn j in dataGridView_Points.Columns)
            {
                names.Add(j.Name);
            }
            if (ips.Data.CurrentSettingsProfile == null) { return; }
            // Stores the grid's column names in the profile, in the order of the grid's Columns
            // collection.
            ips.Data.CurrentSettingsProfile.listColums = names.ToArray();

            String cellLib = Bentley.MstnPlatformNET.Settings.CellLibraryName;
            // The profile's CELLIB value may contain configuration variables, which are expanded
            // before use.
            String currCellLib = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(ips.Data.CurrentSettingsProfile.CELLIB);
            // The dot test runs on the whole expanded path. "C:\lib\Symbole" becomes
            // "C:\lib\Symbole.CEL", while a path with any dot is left as it is.
            if(currCellLib != "" && !currCellLib.Contains('.')) { currCellLib = currCellLib + ".CEL"; }
            String currCell_01 = System.IO.Path.GetFileName(cellLib);
            String currCell_02 = System.IO.Path.GetFileName(currCellLib);
            bool needNewCellLib = false;
            // Compares only the file names, case-insensitively. With the active library
            // "symbole.cel" and the profile path "D:\x\Symbole.CEL", nothing is attached. An empty
            // CELLIB never triggers an attach.
            if(currCellLib != "" && currCell_01.ToUpper() != currCell_02.ToUpper()) { needNewCellLib = true; }
            if(needNewCellLib)
            {
                // Attaches the library by sending the keyin "RC=<path>". The active library name
                // is then read back, and the result is judged only by whether its file name now
                // matches.
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("RC=" + currCellLib, true);
                String new_cell = Bentley.MstnPlatformNET.Settings.CellLibraryName;
                currCell_01 = System.IO.Path.GetFileName(new_cell);
                if (System.IO.Path.GetFileName(new_cell).ToUpper() != currCell_02.ToUpper())
                {
                    peldabex.Utilities.MessageHelper.ShowMessage("Zellibliothek " + currCellLib + " konnte nicht angehangen werden!", "", false, peldabex.Enums.StatusEnum.Warning);
                }
            }

            String[] tagsets = peldabex.Active.DesignFile.TagSets.GetTagSetNames().ToArray();
            Boolean findTagSet = false;
            // Tag set names are compared case-insensitively, so "Punkte" matches an existing
            // "PUNKTE".
            foreach (String name in tagsets) { if (name.ToUpper() == ips.Data.CurrentSettingsProfile.Tagset_Name.ToUpper()) { findTagSet = true; } }
            if (!findTagSet)
            {
                Boolean isOk = true; 
                // If askForTagCreate is set, the user is asked first and any answer other than Yes
                // skips creation. If it is not set, creation proceeds without asking.
                if(ips.Data.CurrentSettingsProfile.askForTagCreate)
                {
                    if (System.Windows.Forms.MessageBox.Show("Soll der Sachdatensatz\n\"" + ips.Data.CurrentSettingsProfile.Tagset_Name + "\"\n in der aktuellen Zeichnung angelegt werden?", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes) { isOk = false; }
                }
                if (isOk)
                {
                    // When the creation call returns false, the user gets a message box and
                    // initialization carries on without the tag set.
                    if(!zenridex.tagSetCreate(ips.Data.CurrentSettingsProfile, "")) { System.Windows.Forms.MessageBox.Show("Der Sachdatensatz\n\"" + ips.Data.CurrentSettingsProfile.Tagset_Name + "\"\n konnte nicht angelegt werden?", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK); }
                }
            }
            else
            {
                String[] tagNames = peldabex.Active.DgnFile.GetTagDefinitions(ips.Data.CurrentSettingsProfile.Tagset_Name).Select(x => x.Name).ToArray();
                // The leading and trailing commas make ",X," match only whole one-letter names. A
                // tag "AB" looks for ",AB," and does not count, and a lowercase "a" does not count
                // either, because Contains is case-sensitive.
                String Felder = ",A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
                int count = 0;
                foreach (String name in tagNames)
                {
                    if (Felder.Contains("," + name + ",")) { count++; }
                }
                // Example: a set with tags A to Y plus "ZZ" gives a count of 25, so a warning
                // reports 25 of the 26 fields. The set is still used.
                if (count != 26)
                {
                    peldabex.Utilities.MessageHelper.ShowMessage("jalradex - von den 26 Sachdatenfeldern sind " + count.ToString() + " vorhanden!", "Satz: " + ips.Data.CurrentSettingsProfile.Tagset_Name, false, peldabex.Enums.StatusEnum.Warning);
                }
            }

            // Runs after the tag set check, so a set created just above already appears in the tag
            // set lists.
            InitializeControlsFromDGN();

            // The user cannot add, delete or type into grid rows. Cells change only when code
            // starts editing.
            dataGridView_Points.AllowUserToAddRows = false;
            dataGridView_Points.AllowUserToDeleteRows = false;
            dataGridView_Points.EditMode = DataGridViewEditMode.EditProgrammatically;


            // lösche die Elemente aus der Groubbox_PointData
            tableLayoutPanel_PointData.RowStyles[2].Height = 0;
            tableLayoutPanel_PointData.RowStyles[3].Height = 0;
            tableLayoutPanel_PointData.RowStyles[4].Height = 0;

            // Punktdaten ändern ausblenden
            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 0;
            groupBox_PoinData.BackColor = System.Drawing.SystemColors.Control;

            tableLayoutPanel_PointData_Show(1);



            // Applies the visibility flags stored in the user settings to the point info, model
            // and point data panels.
            PointInfosVisible(ius.Data.PointInfosVisible);
            PointsModelsVisible(ius.Data.PointModelsVisible);
            PointDataVisible(ius.Data.PointDataVisible);


            int[] widthCountList = ius.Data.DataGridColumsWidthList.ToArray();


            // A stored distance is used only if it lies strictly between Panel1MinSize and Width
            // minus Panel2MinSize. With width 800 and both minimums 25, a stored 300 is applied
            // but 900 is ignored and the designer's distance stays.
            if (ius.Data.SplitMainDistance > splitContainer1.Panel1MinSize && ius.Data.SplitMainDistance < splitContainer1.Width - splitContainer1.Panel2MinSize)
            {
                splitContainer1.SplitterDistance = ius.Data.SplitMainDistance;
            }
            if (ius.Data.SplitPointInfosDistance > splitContainer2.Panel1MinSize && ius.Data.SplitPointInfosDistance < splitContainer2.Width - splitContainer2.Panel2MinSize)
            {
                splitContainer2.SplitterDistance = ius.Data.SplitPointInfosDistance;
            }

            // Widths are applied by column index. Columns beyond the end of the stored list, and
            // entries that are zero or negative, keep their current width.
            for (int j = 0; j < dataGridView_Points.ColumnCount; j++)
            {
                if (widthCountList.Length > j)
                {
                    int newWidth = widthCountList[j];
                    if (newWidth > 0)
                    {
                        dataGridView_Points.Columns[j].Width = newWidth;
                    }
                }
            }
            // Each change variant goes into the combo box as a key/value ComboboxItem, and its key
            // is appended as a new row in the actions grid.
            comboBox_tag_CHANGE_VARI.Items.Clear();
            foreach (var z in ius.Data.tagChangeVariants)
            {
                ComboboxItem item = new ComboboxItem(z.Key, z.Value);
                comboBox_tag_CHANGE_VARI.Items.Add(item);
                dataGridView_Aktionen.Rows.Add(z.Key);
            }
        }

        /// <summary>
        /// Dialog aus den Daten der Zeichnungsdatei aufbauen
        /// </summary>
        internal void InitializeControlsFromDGN()
        {
            // The model name stays empty unless the profile keeps points in a separate model, and
            // the checkbox is ticked exactly when a name is set.
            String modell = "";
            if (ips.Data.CurrentSettingsProfile.Points_In_Model) { modell = ips.Data.CurrentSettingsProfile.Points_Model; }
            checkBox_PointsModelsVisible.Checked = (modell != "");

            modelsInListbox(ref modell);

            // A scan is requested on start unless the profile disables it.
            if (ips.Data.CurrentSettingsProfile != null && !ips.Data.CurrentSettingsProfile.scanOnStartDisable)
            {
                string RefModel = ips.Data.CurrentSettingsProfile.Points_Model;
                ActionStartScan?.Invoke();
            }

            // Lists the name and prompt of every tag definition in each tag set whose name matches
            // the profile's set, ignoring case.
            this.listView_AktionFields.Items.Clear();
            String setname = ips.Data.CurrentSettingsProfile.Tagset_Name;
            foreach (TagSet tagSet in peldabex.Active.DesignFile.TagSets)
            {
                if (tagSet.Name.ToUpper() == setname.ToUpper())
                {
                    foreach (TagDefinition tag in tagSet.TagDefinitions)
                    {
                        listView_AktionFields.Items.Add(tag.Name);
                        listView_AktionFields.Items[listView_AktionFields.Items.Count - 1].SubItems.Add(tag.Prompt);
                    }
                }
            }

            // Reloads the fixed change actions, keeping their array order.
            this.listView_ActionWhat.Items.Clear();
            foreach (String item in ChangeActions)
            {
                listView_ActionWhat.Items.Add(item);
            }

            tagSetsFromDGN();
            tagSetPromptsInLabels(ips.Data.CurrentSettingsProfile.Tagset_Name);
        }

        /// <summary>
        /// fülle tagSet-Liste und eigenschaftenlist
        /// </summary>
        private void tagSetsFromDGN()
        {
            // Each tag set becomes one item whose subitem holds its tag names joined with ';' and
            // ending in ';', for example "A;B;C;".
            listView_TagSets.Items.Clear();
            foreach (TagSet tagSet in peldabex.Active.DesignFile.TagSets)
            {
                listView_TagSets.Items.Add(tagSet.Name);
                String fields = "";
                foreach (TagDefinition tag in tagSet.TagDefinitions)
                {
                    fields += tag.Name + ";";
                }
                listView_TagSets.Items[listView_TagSets.Items.Count - 1].SubItems.Add(fields);
            }
        }

        /// <summary>
        /// hole alle Modelle aus der DGN in die Listbox
        /// </summary>
        /// <param name="modell">verwende Modellname</param>
        private void modelsInListbox(ref String modell)
        {
            // Fills the combo box and the list box with the same model names in the same order, so
            // an index means the same model in both.
            DgnModel[] model_list = peldabex.Active.DgnFile.GetModels(peldabex.Enums.IncludeDgnModelTypeEnum.GroupAll);
            this.comboBox_Models.Items.Clear();
            this.listBox_Models.Items.Clear();
            int selectedItem = -1;
            int modellItem = -1;
            for (int j = 0; j < model_list.Length; j++)
            {
                this.comboBox_Models.Items.Add(model_list[j].ModelName);
                this.listBox_Models.Items.Add(model_list[j].ModelName);
                // The active model is found with a case-sensitive match, and the requested model
                // with a case-insensitive one.
                if (model_list[j].ModelName == peldabex.Active.ModelReference.Name) { selectedItem = j; }
                if (model_list[j].ModelName.ToUpper() == modell.ToUpper()) { modellItem = j; }
            }
            // setzte  aktuelle Modell aus DGN als default in die Liste
            if (selectedItem > -1)
            {
                // The active model is selected first in both controls as the default.
                this.comboBox_Models.SelectedIndex = selectedItem;
                this.listBox_Models.SelectedIndex = selectedItem;
            }
            // evtl soll ein anderes ausgewählt werden
            if (modellItem > -1)
            {
                this.comboBox_Models.SelectedIndex = modellItem;
                return;
            }
            // Example: a profile naming "Punkte" in a file without that model shows a message,
            // then sets Points_In_Model to false and Points_Model to empty in the current profile,
            // leaving the active model selected.
            if (modell != "")
            {
                System.Windows.Forms.MessageBox.Show("Das Modell:\n" + modell + "\nkonnte nicht gefunden werden!", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK);
                ips.Data.CurrentSettingsProfile.Points_In_Model = false;
                ips.Data.CurrentSettingsProfile.Points_Model = "";
            }
        }

        #region Message anzeigen
        /// <summary>
        /// Adds the message to the status bar, refreshes it, and then shows the same text in the
        /// MicroStation message center.
        /// </summary>
        public void MessageShow(String Meldung = "", String Details = "", NorvidexStatusBar.MessageErrorLevel Fehler = NorvidexStatusBar.MessageErrorLevel.Info)
        {
            norvidexStatusBar.AddMessage(Fehler, Meldung, "", null);
            norvidexStatusBar.UpdateStatusBar();
            // Maps the status level to a message center type. Warning and Error both become Error,
            // Question becomes Warning, and every other level stays Info.
            MessageType FehlerTyp = MessageType.Info;
            switch (Fehler)
            {
                case NorvidexStatusBar.MessageErrorLevel.Warning: FehlerTyp = MessageType.Error; break;
                case NorvidexStatusBar.MessageErrorLevel.Error: FehlerTyp = MessageType.Error; break;
                case NorvidexStatusBar.MessageErrorLevel.Question: FehlerTyp = MessageType.Warning; break;
            }
            Bentley.MstnPlatformNET.MessageCenter.Instance.ShowMessage(FehlerTyp, Meldung, Details, MessageAlert.None);
        }
        #endregion

        #region Steuerelemente
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private NorvidexMenuStrip norvidexMenuStrip1;
        private ToolStripMenuItem infoToolStripMenuItem;
        private Panel panel_Main;
        private TableLayoutPanel tableLayoutPanel_Main;
        /// <summary>
        /// Status bar that MessageShow writes to.
        /// </summary>
        private NorvidexStatusBar norvidexStatusBar;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem einstellungsdateiLesenToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem programmBeendenToolStripMenuItem;
        private ToolStripMenuItem funktionenToolStripMenuItem;
        private ToolStripMenuItem punkteSuchenToolStripMenuItem;
        private ToolStripMenuItem punktIdentifizierenToolStripMenuItem;
        private ToolStripMenuItem neuerPunktToolStripMenuItem;
        private ToolStripMenuItem punktErsetzenToolStripMenuItem;
        private ToolStripMenuItem punkteSammelninListeToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel_Top;
        private TableLayoutPanel tableLayoutPanel_PointList;
        /// <summary>
        /// Public grid of found points. Its column names are saved into the profile, and its column
        /// widths are restored from the user settings.
        /// </summary>
        public DataGridView dataGridView_Points;
        private TableLayoutPanel tableLayoutPanel_TopParameter;
        private Label label_Point;
        private TextBox textBox_Point;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox checkBox_Select;
        private TableLayoutPanel tableLayoutPanel_PointData;
        private CheckBox checkBox_Zoom;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox checkBox_Info;
        private CheckBox checkBox_ShowAll;
        public CheckBox checkBox_PointsModelsVisible;
        private TableLayoutPanel tableLayoutPanel4;
        public CheckBox checkBox_PointDataVisible;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        /// <summary>
        /// Holds the profile names in the order of SettingsProfileList, so a selected index maps to
        /// the same profile in that list.
        /// </summary>
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem datenbankToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanelinModels;
        private Button button_ac;
        private Button button_measure;
        private Button button_xy;
        private Button button_area;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Both model controls are public and are filled by modelsInListbox. The list box always
        /// shows the active model as selected, while the combo box may show the model named in the
        /// profile.
        /// </summary>
        public ListBox listBox_Models;
        public ComboBox comboBox_Models;
        private Label label3;
        private GroupBox groupBox_PoinData;
        private TableLayoutPanel tableLayoutPanel_PointInfos;
        private GroupBox groupBox_toPoint;
        private TableLayoutPanel tableLayoutPanel6;
        private GroupBox groupBox_Links;
        private MenuStrip menuStrip_PointData;
        private ToolStripMenuItem anzeigeDerWerteToolStripMenuItem;
        private ToolStripMenuItem editierenDerWerteToolStripMenuItem;
        private ToolStripMenuItem neuenPunktMitDiesenWertenToolStripMenuItem;
        private ToolStripMenuItem punktSucheToolStripMenuItem;
        private ToolStripMenuItem punktdatenÄndernToolStripMenuItem;
        private ToolStripMenuItem symbolGruppeÄndernToolStripMenuItem;
        private ToolStripMenuItem datenbankToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip1;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label_N;
        private TextBox textBox_N;
        private Label label_A;
        private TextBox textBox_A;
        private Button button_choose;
        private Button button_delete;
        private Button button_rhz_dat;
        private Button button_dat_rhz;
        private TextBox textBox_Y;
        private Label label_Y;
        private TextBox textBox_K;
        private Label label_K;
        private TextBox textBox_J;
        private Label label_J;
        private TextBox textBox_I;
        private Label label_I;
        private TextBox textBox_G;
        private Label label_G;
        private TextBox textBox_U;
        private Label label_U;
        private TextBox textBox_F;
        private Label label_F;
        private TextBox textBox_T;
        private Label label_T;
        private TextBox textBox_E;
        private Label label_E;
        private TextBox textBox_S;
        private Label label_S;
        private TextBox textBox_D;
        private Label label_D;
        private TextBox textBox_Q;
        private Label label_Q;
        private TextBox textBox_C;
        private Label label_C;
        private TextBox textBox_O;
        private Label label_O;
        private TextBox textBox_B;
        private Label label_B;
        private TextBox textBox_M;
        private Label label_M;
        private Label label_Z;
        private TextBox textBox_L;
        private Label label_L;
        private Label label_H;
        private TextBox textBox_P;
        private Label label_P;
        private Label label_R;
        private TextBox textBox_R;
        private TextBox textBox_H;
        private TextBox textBox_Z;
        private TextBox textBox_V;
        private Label label_V;
        private Label label_W;
        private TextBox textBox_W;
        private Label label_X;
        private TextBox textBox_X;
        private TableLayoutPanel tableLayoutPanel9;
        public CheckBox checkBox_PointInfos;
        private ListView listView_toPoint;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ListView listView_Links;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private TableLayoutPanel tableLayoutPanel5;
        private MenuStrip menuStrip_PointList;
        private ToolStripMenuItem listeLeerenToolStripMenuItem;
        private ToolStripMenuItem punkteSuchenToolStripMenuItem1;
        private ToolStripMenuItem punkteIdentifizierenToolStripMenuItem;
        private ToolStripMenuItem neuerPunktToolStripMenuItem1;
        private ToolStripMenuItem pktErsetzenToolStripMenuItem;
        private ToolStripMenuItem punkteSammelnToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel10;
        private Button button_Links3;
        private Button button_Links2;
        private Button button_Links1;
        private Button button_toPoint3;
        private Button button_toPoint2;
        private Button button_toPoint1;
        private TableLayoutPanel tableLayoutPanel11;
        private Button button_in_Model;
        private ToolTip toolTip1;
        private Button button_PointAction;
        private Button button_PointAction2;
        private Panel panel1;
        private CheckBox checkBox_ColFit;
        private Label label6;
        private TableLayoutPanel tableLayoutPanel_Pointdata_change;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// Filled by tagSetsFromDGN with one item per tag set and its field names.
        /// </summary>
        private ListView listView_TagSets;
        /// <summary>
        /// Holds the ChangeActions texts at matching indices.
        /// </summary>
        private ListView listView_ActionWhat;
        /// <summary>
        /// Holds the name and prompt of each tag definition in the profile's tag set.
        /// </summary>
        private ListView listView_AktionFields;
        private ColumnHeader Field;
        private ColumnHeader Desc;
        private TableLayoutPanel tableLayoutPanel12;
        private Button button_Change_ok;
        private Label label10;
        private TableLayoutPanel tableLayoutPanel8;
        private Button button_Va;
        private RadioButton radioButton_mark;
        /// <summary>
        /// Items are ComboboxItem objects built from the key and value of each user change variant,
        /// not plain strings.
        /// </summary>
        private ComboBox comboBox_tag_CHANGE_VARI;
        private RadioButton radioButton_check;
        private RadioButton radioButton_all;
        private Button button_MACRO;
        private Label label_new_tipp;
        private TableLayoutPanel tableLayoutPanel13;
        private Label label_new;
        private TextBox textBox_New;
        private CheckBox checkBox_New;
        private ComboBox comboBox_New;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn N;
        private DataGridViewTextBoxColumn A;
        private DataGridViewTextBoxColumn Symbol;
        private DataGridViewTextBoxColumn R;
        private DataGridViewTextBoxColumn H;
        private DataGridViewTextBoxColumn Z;
        private DataGridViewTextBoxColumn W;
        private DataGridViewTextBoxColumn Hinweis;
        private DataGridViewTextBoxColumn Zusatz;
        private DataGridViewTextBoxColumn Modell;
        private DataGridViewTextBoxColumn Zeichnung;
        private DataGridViewTextBoxColumn DB;
        private Label label_PointId;
        /// <summary>
        /// Both split containers get a blue frame when painted, and their splitter distances are
        /// restored from the user settings only when in range.
        /// </summary>
        public SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel_PiontCatch;
        private Button button_Start;
        private Button button_delAll;
        private GroupBox groupBox1;
        public ListView listView1;
        public CheckBox checkBox_insertTop;
        private Button button_delSelected;
        private Label label5;
        private Button buttonPointsCollectClose;
        private ColumnHeader Punkt;
        private ColumnHeader XYZ;
        private Button button_up;
        private Button button_down;
        private ToolStripMenuItem punkteExportierenToolStripMenuItem1;
        private ToolStripMenuItem punkteExportierenToolStripMenuItem2;
        private ToolStripMenuItem punkteEinlesenToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem varianteToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        public SplitContainer splitContainer2;
        private TableLayoutPanel tableLayoutPanel14;
        private TableLayoutPanel tableLayoutPanel15;
        /// <summary>
        /// InitializeControls appends one row per change variant key to this grid.
        /// </summary>
        private DataGridView dataGridView_Aktionen;
        private DataGridViewTextBoxColumn Aktion;
        private DataGridViewTextBoxColumn Parameter;
        private TableLayoutPanel tableLayoutPanel16;
        private Button button_aktionUp;
        private Button button_aktionDown;
        private ColumnHeader columnHeader9;
        private TableLayoutPanel tableLayoutPanel17;
        private RadioButton radioButton_N;
        private RadioButton radioButton_A;
        private Button buttonModelsScan;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private Button buttonKorrektur;
        private Button button_filtern;
        private RadioButton radioButtonCopy;
        private RadioButton radioButtonMove;
        private CheckBox checkBoxCopyMoveWithGG;
        private Button button2;
        #endregion
    }
}
