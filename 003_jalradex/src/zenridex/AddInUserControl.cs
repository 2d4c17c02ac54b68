/*
 * Builds and drives the docked main dialog of the add-in: a point grid, model lists, tag-set field
 * lists, action lists and a status bar. The constructor wires up handlers. InitializeControls must
 * run after that: it fills the profile selector, stores the grid column names into the current
 * profile, attaches the configured cell library, and ensures the profile's tag set exists or
 * checks its fields. It then calls InitializeControlsFromDGN and restores the saved user layout.
 * Shared state lives in SettingsManager.Program.Data.CurrentSettingsProfile and
 * SettingsManager.User.Data, and host code plugs behaviour in through the public Action fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


using Bentley.DgnPlatformNET;
using zenridex.Settings;
using System.IO;

namespace zenridex
{
    public partial class AddInUserControl : UserControl
    {
        /// <summary>
        /// Called by buttonB_Click with the settings type's default value and the text "Dialog
        /// Reference"; the null-conditional call makes an unassigned delegate a no-op.
        /// </summary>
        public Action<TPROGRAMSETTINGS, string> ActionSettingsKeyin;
        /// <summary>
        /// Invoked from InitializeControlsFromDGN unless the current profile sets
        /// scanOnStartDisable; if nothing is assigned, the start-up scan is silently skipped.
        /// </summary>
        public Action ActionStartScan;
        public Action<string> ActionMitParameter;

        public Action ActionStartNewDGN;

        public DataGridViewRow rowActive;

        /// <summary>
        /// Labels filled in this order into listView_ActionWhat by InitializeControlsFromDGN, so
        /// reordering or inserting entries changes the order and indices of that list; there are
        /// twenty entries.
        /// </summary>
        public string[] ChangeActions = {
                                            "sichtbar",
                                            "unsichtbar",
                                            "auf aktuelle Ebene",
                                            "auf aktuelle Farbe",
                                            "auf aktuelle Texteigenschaften",
                                            "zu Text kopieren",
                                            "Wert ändern",
                                            "drehen UM Winkel",
                                            "drehen AUF Winkel",
                                            "verschieben zum Punkt",
                                            "verschieben mit Abstand zum Punkt",
                                            "verschieben um Abstand",
                                            "skalieren um Faktor",
                                            "Wert aus anderem Feld übernehmen",
                                            "Wert suchen ersetzen",
                                            "Sachdatenelement auswählen",
                                            "Linie zu Sachdatenelement zeichnen",
                                            "Wert multiplizieren",
                                            "Wert addieren",
                                            "auf vordefinierte Attribute setzen"};

        public string constSelektiert = "_identifiziert...";

        public AddInUserControl()
        {

            // Must come first, because the controls touched below and all designer fields are
            // created inside InitializeComponent.
            InitializeComponent();
            // setzt den Namen des Dockingfenster-Dialoges
            this.Name = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Hauptdialog");

            // Margin and padding are set in code after InitializeComponent, so they override
            // whatever the designer assigned to the info menu item.
            infoToolStripMenuItem.Margin = new Padding(0, 2, 10, 2);
            infoToolStripMenuItem.Padding = new Padding(20, 0, 0, 0);

            // Handlers are attached here rather than earlier because the grid and split containers
            // only exist once InitializeComponent has run.
            dataGridView_Points.SelectionChanged += DataGridView_Points_SelectionChanged;
            splitContainer1.Paint += splitContainer1_Paint;
            splitContainer2.Paint += splitContainer2_Paint;
        }

        /// <summary>
        /// Draws a 3-pixel blue frame along e.ClipRectangle, the region being repainted, so the
        /// frame's position follows whichever part of the container was invalidated.
        /// </summary>
        private void splitContainer1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 3), e.ClipRectangle);
        }

        /// <summary>
        /// Same framing as for splitContainer1, applied to the second split container.
        /// </summary>
        private void splitContainer2_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Blue), 3), e.ClipRectangle);
        }

        /// <summary>
        /// Startup sequence for the dialog; it reads the current profile and user settings, so
        /// those must already be loaded, and it calls InitializeControlsFromDGN partway through.
        /// </summary>
        internal void InitializeControls()
        {
            // Switching column 0 to an absolute width of 0 collapses that column of the main
            // table, hiding whatever it contains.
            tableLayoutPanel_Main.ColumnStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel_Main.ColumnStyles[0].Width = 0;

            //Einstellungsprofilauswahl
            toolStripComboBox1.Items.Clear();
            // Stays -1 when the current profile's name is not in the list, in which case the combo
            // box keeps no selection.
            int iPos = -1;
            // Names are compared exactly (case-sensitive); if several profiles share the current
            // name, the last matching index is selected.
            for (int i = 0; i < global::zenridex.Settings.SettingsManager.Program.Data.SettingsProfileList.Count(); i++)
            {
                toolStripComboBox1.Items.Add((global::zenridex.Settings.SettingsManager.Program.Data.SettingsProfileList[i]).ProfileName);
                if ((global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile).ProfileName == (global::zenridex.Settings.SettingsManager.Program.Data.SettingsProfileList[i]).ProfileName)
                {
                    iPos = i;
                }
            }
            if (iPos != -1) toolStripComboBox1.SelectedIndex = iPos;
            // In die Spaltennamen die Spaltennamen hinterlegen
                List<string> SpalteNamen = new List<string>();
                // Collects each grid column's Name in Columns index order and overwrites the
                // profile's listColums on every initialization, so renaming a grid column changes
                // what is stored there.
                foreach (DataGridViewColumn SP in dataGridView_Points.Columns)
                {
                    SpalteNamen.Add(SP.Name);
                }
                global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.listColums = SpalteNamen.ToArray();

            // Remembers the currently active cell library so the configured one is attached only
            // if it differs.
            string sCELLIB_OLD = peldabex.ActiveCellLibraryName;
            // The configured CELLIB is expanded for configuration variables first. If the result
            // is non-empty and contains no dot, ".CEL" is appended: "PUNKTE" becomes "PUNKTE.CEL",
            // while "lib.v8.cel" stays as is. A dot anywhere, even in a folder name, prevents the
            // suffix.
            string sCELLIB_NEW = peldabex.Workspace_ExpandConfigurationVariable(global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.CELLIB);
            if(sCELLIB_NEW != "" && !sCELLIB_NEW.Contains('.')) sCELLIB_NEW += ".CEL";
            // Only file names are compared, so the same library file in a different folder counts
            // as already attached.
            string sCELLIB_OLDFIX = Path.GetFileName(sCELLIB_OLD);
            string sCELLIB_NEWFIX = Path.GetFileName(sCELLIB_NEW);

            bool bCELLIBokay = false;
            // Attaching is attempted only when a library is configured and its file name differs
            // case-insensitively from the active one.
            if (sCELLIB_NEW != "" && sCELLIB_OLDFIX.ToUpper() != sCELLIB_NEWFIX.ToUpper()) bCELLIBokay = true;
            if (bCELLIBokay)
            {
                
                // Sends "RC=" plus the library path as a key-in, then re-reads the active cell
                // library. If its file name still differs, a balloon error reports that the
                // library could not be attached.
                peldabex.SendKeyin("RC=" + sCELLIB_NEW);
                sCELLIB_OLDFIX = Path.GetFileName(peldabex.ActiveCellLibraryName);
                if (Path.GetFileName(peldabex.ActiveCellLibraryName).ToUpper() != sCELLIB_NEWFIX.ToUpper())
                {
                    peldabex.MessageCenter_ShowMessage(Bentley.MstnPlatformNET.MessageType.Error, "Zellibliothek " + sCELLIB_NEW + " konnte nicht angehangen werden!", "", Bentley.MstnPlatformNET.MessageAlert.Balloon);
                }
            }

            // Bei Bedarf wird Sachdatenelement angelegt
            string[] TagSetList = peldabex.DesignFile_TagSetNames();
            // The tag set is found by a case-insensitive name comparison against every tag set in
            // the design file.
            bool Tagsetvorhanden = false;
            foreach (string tagsetName in TagSetList)
            {
                if (tagsetName.ToUpper() == global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper()) Tagsetvorhanden = true;
            }
            if (!Tagsetvorhanden)
            {
                // Creation defaults to yes; when askForTagCreate is set, any answer other than Yes
                // in the prompt cancels it.
                bool canTagSetCreate = true;
                if (global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.askForTagCreate)
                {
                    if (MessageBox.Show("Soll der Sachdatensatz\n\"" + global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name + "\"\n in der aktuellen Zeichnung angelegt werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes) canTagSetCreate = false;
                }
                if (canTagSetCreate)
                {
                    // Sachdaten anlegen
                    if (!zenridex.tagSetCreate(global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile, ""))
                    {
                        // Shown when tagSetCreate returns false for the current profile (called
                        // with an empty second argument); initialization continues afterwards.
                        MessageBox.Show("Der Sachdatensatz\n\"" + global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name + "\"\n konnte nicht angelegt werden?", ProgramData.ProgramName, MessageBoxButtons.OK);
                    }
                }
            }
            else
            {
                // Prüfung der auszufüllenden Felder
                string[] TFelder = peldabex.Tagset_FieldNames(global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name);
                // Wrapping each field name in commas before the lookup makes only whole
                // single-letter names A to Z match, case-sensitively; "AB" or "a" do not count.
                string Bezeichner = ",A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z,";
                // Counts how many of the 26 letter fields exist. A set with fields A through Y
                // gives 25 and triggers the balloon error, while extra non-letter fields leave the
                // count unchanged.
                int iBezeichner = 0;
                foreach(string TF in TFelder)
                {
                    if (Bezeichner.Contains(("," + TF + ","))) iBezeichner++;
                }
                if (iBezeichner != 26) peldabex.MessageCenter_ShowMessage( Bentley.MstnPlatformNET.MessageType.Error,"jalradex - von den 26 Sachdatenfeldern sind " + iBezeichner.ToString() + " vorhanden!","Satz: " + global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name, Bentley.MstnPlatformNET.MessageAlert.Balloon);
            }


            // Runs after the tag set may have been created, so the freshly created set shows up in
            // the tag-set and field lists filled there.
            InitializeControlsFromDGN();


            // Users cannot add, delete or type into the point grid; cells change only from code.
            dataGridView_Points.AllowUserToAddRows = false;
            dataGridView_Points.AllowUserToDeleteRows = false;
            dataGridView_Points.EditMode = DataGridViewEditMode.EditProgrammatically;

            // Rows 2 to 4 of the point-data table start collapsed;
            // tableLayoutPanel_PointData_Show(1) is called further down.
            tableLayoutPanel_PointData.RowStyles[2].Height = 0;
            tableLayoutPanel_PointData.RowStyles[3].Height = 0;
            tableLayoutPanel_PointData.RowStyles[4].Height = 0;

            // Label_PointId beim Start auf kleine höhe
            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 0;

            // Color von groupBox_PoinData wird von designer verstellt 
            groupBox_PoinData.BackColor = SystemColors.Control;


            //setzen der Punktdaten
            tableLayoutPanel_PointData_Show(1);
							
            
            // The three visibility switches come from the per-user settings, so each user keeps
            // their own panel layout.
            PointInfosVisible(global::zenridex.Settings.SettingsManager.User.Data.PointInfosVisible);
            
            PointsModelsVisible(global::zenridex.Settings.SettingsManager.User.Data.PointModelsVisible);

            PointDataVisible(global::zenridex.Settings.SettingsManager.User.Data.PointDataVisible);

            // Saved column widths by grid column index, applied in the loop below.
            int[] DGColums = global::zenridex.Settings.SettingsManager.User.Data.DataGridColumsWidthList.ToArray();

            // Einstellen der Aufteilung
            if ((global::zenridex.Settings.SettingsManager.User.Data.SplitMainDistance > splitContainer1.Panel1MinSize) && (global::zenridex.Settings.SettingsManager.User.Data.SplitMainDistance < splitContainer1.Width - splitContainer1.Panel2MinSize)) splitContainer1.SplitterDistance = global::zenridex.Settings.SettingsManager.User.Data.SplitMainDistance;
            if ((global::zenridex.Settings.SettingsManager.User.Data.SplitPointInfosDistance > splitContainer2.Panel1MinSize) && (global::zenridex.Settings.SettingsManager.User.Data.SplitPointInfosDistance < splitContainer2.Width - splitContainer2.Panel2MinSize)) splitContainer2.SplitterDistance = global::zenridex.Settings.SettingsManager.User.Data.SplitPointInfosDistance;


            // Widths are matched by index. Missing entries or values of 0 or less keep the
            // designer width, and extra saved entries are ignored: saved [60, 0, 120] sets column
            // 0 to 60, leaves column 1, sets column 2 to 120, and leaves the rest.
            for (int i = 0; i < dataGridView_Points.ColumnCount; i++)
            {
                if (DGColums.Length > i)
                {
                    int w = DGColums[i];
                    if (w > 0) dataGridView_Points.Columns[i].Width = w;
                }
            }
            
            // Each tagChangeVariants entry becomes a combo item holding key and value, plus a row
            // in dataGridView_Aktionen with only its first cell set to the key.
            comboBox_tag_CHANGE_VARI.Items.Clear();
            foreach (KeyValuePair<string, string> varis in global::zenridex.Settings.SettingsManager.User.Data.tagChangeVariants)
            {
                ComboboxItem item = new ComboboxItem(varis.Key, varis.Value);
                comboBox_tag_CHANGE_VARI.Items.Add(item);
                dataGridView_Aktionen.Rows.Add(new object[] {varis.Key});
            }
        }




        /// <summary>
        /// Refreshes every list that depends on the open design file: models, tag-set fields,
        /// actions and tag-set names. It also may start the scan and updates the field prompt
        /// labels.
        /// </summary>
        internal void InitializeControlsFromDGN()
        {
            // Einlesen der Modelle
            string sPointModel = "";
            // A point model name is used only when Points_In_Model is set, and the checkbox shows
            // whether such a name exists.
            if (global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model) sPointModel = global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model;
            checkBox_PointsModelsVisible.Checked = sPointModel != "";

            DgnModel[] Models = peldabex.Designfile_Models();
            comboBox_Models.Items.Clear();
            listBox_Models.Items.Clear();
            int iPosActive = -1;
            int iPosPoints = -1;
            // The combo box and list box receive the same names in the same order, so an index
            // means the same model in both. The active model is matched case-sensitively and the
            // point model case-insensitively.
            for (int i = 0; i < Models.Length; i++)
            {
                comboBox_Models.Items.Add(Models[i].ModelName);
                listBox_Models.Items.Add(Models[i].ModelName);
                if (Models[i].ModelName == peldabex.ActiveModel.ModelName) iPosActive = i;
                if (Models[i].ModelName.ToUpper() == sPointModel.ToUpper()) iPosPoints = i;
            }
            // The active model is preselected in the combo box only when no point model is
            // configured; the list box always shows the active model.
            if (iPosActive > -1)
            {
                if (sPointModel == "") comboBox_Models.SelectedIndex = iPosActive;
                listBox_Models.SelectedIndex = iPosActive;
            }
            // A found point model overrides the combo selection. If a configured model is missing,
            // the user is told and the in-memory profile switches point models off and clears the
            // name.
            if (iPosPoints > -1)
            {
                comboBox_Models.SelectedIndex = iPosPoints;
            }
            else if (sPointModel != "")
            {
                MessageBox.Show("Das is den Einstellungen definierte Modell:\n" + sPointModel + "\nkonnte nicht gefunden werden!", ProgramData.ProgramName, MessageBoxButtons.OK);
                global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model = false;
                global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = "";
            }

            // Punkte beim Start einlesen
            if (global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile != null && !global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.scanOnStartDisable)
            {
                ActionStartScan?.Invoke();
            }

            // Felder des Sachdatensatzes
            listView_AktionFields.Items.Clear();
            // The tag sets come from the file that "$(_DGNFILE)" expands to, and the profile's set
            // is matched case-insensitively.
            string sTagsetName = global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name;
            foreach (Bentley.Interop.MicroStationDGN.TagSet tagSet in peldabex.DesignFile_TagsetsBIM(peldabex.Workspace_ExpandConfigurationVariable("$(_DGNFILE)")))
            {
                if (tagSet.Name.ToUpper() == sTagsetName.ToUpper())
                {
                    foreach (Bentley.Interop.MicroStationDGN.TagDefinition tagDef in tagSet.TagDefinitions)
                    {
                        listView_AktionFields.Items.Add(tagDef.Name);
                        // The prompt goes into a subitem of the item just added, found at index
                        // Count - 1.
                        listView_AktionFields.Items[listView_AktionFields.Items.Count - 1].SubItems.Add(tagDef.Prompt);
                    }
                }
            }

            // The action list is rebuilt from ChangeActions each time, so the displayed order is
            // exactly the array order.
            listView_ActionWhat.Items.Clear();
            foreach (string action in ChangeActions)
            {
                listView_ActionWhat.Items.Add(action);
            }

            // Lists every tag set in the design file, not only the profile's set.
            listView_TagSets.Items.Clear();
            foreach (string tagsetName in peldabex.DesignFile_TagSetNames())
            {
                listView_TagSets.Items.Add(tagsetName);
            }

            // Passes the profile's tag set name so its field prompts can be shown in the dialog's
            // labels.
            tagSetPromptsInLabels(global::zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name);
        }

        /// <summary>
        /// Writes the message to the built-in status bar and refreshes it, then sends it to the
        /// platform message center without an alert. Error and Fatal map to Error, Warning maps to
        /// Warning, and every other level, including the default Info, is sent as Info.
        /// </summary>
        public void MessageShow(string Meldung="",string Details="", cc_interface.UC_NorvidexStatusBar.MessageErrorLevel Fehler = cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Info)
        {
            norvidexStatusBar.AddMessage(Fehler, Meldung);
            norvidexStatusBar.UpdateStatusBar();


            Bentley.MstnPlatformNET.MessageType Art = Bentley.MstnPlatformNET.MessageType.Info;
            switch (Fehler)
            {
                case cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Error:
                    Art = Bentley.MstnPlatformNET.MessageType.Error;
                    break;
                case cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Fatal:
                    Art = Bentley.MstnPlatformNET.MessageType.Error;
                    break;
                case cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Warning:
                    Art = Bentley.MstnPlatformNET.MessageType.Warning;
                    break;
                default:
                    break;
            }
            peldabex.MessageCenter_ShowMessage(Art, Meldung, Details, Bentley.MstnPlatformNET.MessageAlert.None);
        }


        /// <summary>
        /// Forwards the settings request to the host delegate, passing the settings type's default
        /// value and a fixed key-in text.
        /// </summary>
        private void buttonB_Click(object sender, EventArgs e)
        {
            // Start der EINSTELLUNGEN 

            TPROGRAMSETTINGS pSettings = default(TPROGRAMSETTINGS);
            ActionSettingsKeyin?.Invoke(pSettings, "Dialog Reference");
        }

        /// <summary>
        /// Only the status bar is cleared; messages already sent to the message center remain.
        /// </summary>
        public void MessageClear()
        {
            norvidexStatusBar.ClearMessage();
        }

        /// <summary>
        /// Unlike MessageShow, this only adds an Info entry: it neither calls UpdateStatusBar nor
        /// sends anything to the message center.
        /// </summary>
        public void MessageSimple(string message)
        {
            norvidexStatusBar.AddMessage(cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Info, message);
        }



        /// <summary>
        /// Keeps a single about box: if one is already open it is brought forward and nothing new
        /// is built. Otherwise the content is appended line by line and the form is shown
        /// modelessly.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Info-Form anzeigen
            cc_AboutBox f;
            if ((f = (cc_AboutBox)cc_tools.IsFormAlreadyOpen(typeof(cc_AboutBox))) != null)  // Wenn das Formular schon aufgerufen ist... 
            {
                f.Select();
                return;
            }

            f = new cc_AboutBox(ProgramData.ProgramName);
            f.AddNorvidexHeader(ProgramData.VersionNr, ProgramData.LICCompanyName, ProgramData.LICPCName, ProgramData.LICDemoEndDate, ProgramData.LICIsDemo, ProgramData.LICfile);
            f.AddEmptyLine();
            f.AddUnderLine();
            f.AddText("Dateien und Pfade:");
            f.AddEmptyLine();
            f.AddText("Programm Pfad:\t"); f.InsertLink(ProgramData.ProgramPath);

            f.AddEmptyLine();
            f.AddText("Konfigurationsdatei:\t"); f.InsertLink(ProgramData.SettingsFileName);

            f.AddEmptyLine();
            f.AddText("Benutzerkonfiguration:\t"); f.InsertLink(ProgramData.UserSettingsFileName);

            f.AddEmptyLine();
            f.AddUnderLine();
            f.AddVariableManagerInfo();


            // Start parameters are listed only when there are any, each prefixed with its index,
            // for example "0:" followed by the first parameter.
            if (ProgramData.StartParameter.Count > 0)
            {
                f.AddEmptyLine();
                f.AddText("Dem Programm übergebene Startparameter:");
                for (int i = 0; i < ProgramData.StartParameter.Count; i++)
                {
                    f.AddEmptyLine(1);
                    f.AddText(i.ToString() + ":" + ProgramData.StartParameter[i]);
                }
            }

            f.AddEmptyLine();
            f.AddUnderLine();

            f.AddAdditionalInfo(ProgramData.CADProgram, ProgramData.HostInfos);
            f.Show();
        }


        /// <summary>
        /// Persists only the user ini through SettingsManager.SaveUserIni; program and profile
        /// settings are not written here.
        /// </summary>
        public void SaveSettings()
        {
            SettingsManager.SaveUserIni();
        }

        /// <summary>
        /// Opens the settings view modally, so the main dialog waits until it closes.
        /// </summary>
        private void toolStripMenuItemSettings_Click(object sender, EventArgs e)
        {
            new Views.SettingsView().ShowDialog();
        }

        private void programmBeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Controls created by InitializeComponent. The public ones (point grid, several
        /// checkboxes, model lists, split containers, listView1, checkBox_insertTop) can be read
        /// and changed directly by host code.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private cc_interface.NorvidexMenuStrip norvidexMenuStrip1;
        private ToolStripMenuItem infoToolStripMenuItem;
        private Button button_FunktionB;
        private Panel panel_Main;
        private TableLayoutPanel tableLayoutPanel_Main;
        private cc_interface.UC_NorvidexStatusBar norvidexStatusBar;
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
        /// Its columns' Name values are stored into the profile's listColums, and saved user widths
        /// are applied to it by column index.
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
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem datenbankToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanelinModels;
        private Button button_ac;
        private Button button_measure;
        private Button button_xy;
        private Button button_area;
        private Label label1;
        private Label label2;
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
        private CheckBox checkBox_Move;
        private CheckBox checkBox_models_ref;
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
        private ListView listView_TagSets;
        private ListView listView_ActionWhat;
        private ListView listView_AktionFields;
        private ColumnHeader Field;
        private ColumnHeader Desc;
        private TableLayoutPanel tableLayoutPanel12;
        private Button button_Change_ok;
        private Label label10;
        private TableLayoutPanel tableLayoutPanel8;
        private Button button_Va;
        private RadioButton radioButton_mark;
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
        /// <summary>
        /// The point grid's column fields; the on-screen column order, which widths and stored
        /// names follow, comes from the Columns collection, not from the order of these
        /// declarations.
        /// </summary>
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
        public SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel_PiontCatch;
        private Button button_Start;
        private Button button_delAll;
        private GroupBox groupBox1;
        public ListView listView1;
        public CheckBox checkBox_insertTop;
        private Button button_delSelected;
        private Label label5;
        private Button button1;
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
        /// Holds one row per tagChangeVariants entry, with the Aktion cell set to the entry's key
        /// and Parameter left empty.
        /// </summary>
        private DataGridView dataGridView_Aktionen;
        private DataGridViewTextBoxColumn Aktion;
        private DataGridViewTextBoxColumn Parameter;
        private TableLayoutPanel tableLayoutPanel16;
        private Button button_aktionUp;
        private Button button_aktionDown;
        private ColumnHeader columnHeader9;
    }
}
