/*
 * Runs a batch job over drawing files from a window that is set up from an INI file holding named
 * variants. Each variant stores an executable path, start parameters, a tool entry, a keyin or
 * program name, extra parameters and a log file path. INI_Load copies a variant into the settings
 * controls. Adding files or folders through the dialogs, drag and drop or the command line then
 * calls AddFile, which turns those control values into a nine-column ListView row, so a variant
 * must be loaded before files are added. Start (Button2_Click) expands each row into files through
 * Dateien and into keyin steps through Schritte, then runs MS_Start once per step and waits for
 * each run to finish. ProgSettings.INI_Name and ProgSettings.INI_Variante hold the active file and
 * variant across handlers, and ProgSettings.Aktiv keeps the tool combo handler quiet while a
 * variant is being loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calmeno;
using calmeno.NorvidexControls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using static cc_license.cc_LicenseManager;

namespace cc_batch
{
    [DesignerGenerated()]
    public partial class Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// One entry of the variant combo box. key is the variant name; INI_Load uses it as the
        /// section suffix in "cc_batch\&lt;key&gt;". value is the text stored for that key in the
        /// variants section.
        /// </summary>
        private class MyComboBoxItem
        {
            public string key;
            public string value;

            public MyComboBoxItem()
            {
            }

            public override string ToString()
            {
                // Sets the text shown in the combo, for example key "DWG" and value "Export" give
                // "DWG - Export"; Button_Save_Click splits this text on " - " to get the key back.
                return key + " - " + value;
            }
        }
        public string INI_Inhalt;

        /// <summary>
        /// Config path chosen in Form_Load from the /INI switch or the default name; the menu
        /// handlers later change ProgSettings.INI_Name, not this field.
        /// </summary>
        public string INI;

        public Form()
        {
            // Both events fire only after the constructor returns, so InitializeComponent has
            // already built every control they use. Control events are wired by the designer
            // property setters when InitializeComponent assigns each control.
            Activated += Form_Activated;
            Load += Form_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Lets the user browse for the executable. CheckBox1 (CONNECT) selects one of two dialog
        /// presets, each with its own default file name, filter and start folder, and the chosen
        /// path is added to ComboBox_MicroStation and selected.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            string Ustation;
            if (CheckBox1.Checked)
            {
                OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                ref var withBlock = ref OpenFileDialog1;
                withBlock.Title = "MicroStation.EXE";
                withBlock.DefaultExt = "EXE";
                withBlock.FileName = "MicroStation.exe";
                withBlock.Filter = "EXE-Datei|*.exe|MicroStation.exe|MicroStation.exe";
                // With an empty combo text, the dialog opens in a subfolder of the 64-bit program
                // files folder taken from the environment. Otherwise it opens in the folder of the
                // current path, for example "D:\x\y.exe" gives "D:\x".
                if (Operators.CompareString(ComboBox_MicroStation.Text, "", false) == 0)
                {
                    withBlock.InitialDirectory = Interaction.Environ("programfiles") + @"\Bentley";
                }
                else
                {
                    withBlock.InitialDirectory = Path.GetDirectoryName(ComboBox_MicroStation.Text);
                }
                if (withBlock.ShowDialog() == DialogResult.OK)
                {
                    Ustation = withBlock.FileName;
                    ComboBox_MicroStation.Items.Add(Ustation);
                    // Selecting the new last item raises SelectedIndexChanged, and that handler
                    // sets CheckBox1 again from the path, so a file outside "\Program Files\"
                    // clears the checkbox. Choosing the same file twice adds it twice.
                    ComboBox_MicroStation.SelectedIndex = ComboBox_MicroStation.Items.Count - 1;
                }

                OpenFileDialog1 = null;
            }
            else
            {
                OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                ref var withBlock1 = ref OpenFileDialog1;
                withBlock1.Title = "USTATION.EXE";
                withBlock1.DefaultExt = "EXE";
                withBlock1.FileName = "ustation.exe";
                withBlock1.Filter = "EXE-Datei|*.exe|ustation.exe|ustation.exe|microstation.exe|microstation.exe";
                if (Operators.CompareString(ComboBox_MicroStation.Text, "", false) == 0)
                {
                    // Same rule as the other branch, but the start folder is under the 32-bit
                    // program files folder given by the "programfiles(x86)" variable.
                    withBlock1.InitialDirectory = Interaction.Environ("programfiles(x86)") + @"\Bentley";
                }
                else
                {
                    withBlock1.InitialDirectory = Path.GetDirectoryName(ComboBox_MicroStation.Text);
                }
                if (withBlock1.ShowDialog() == DialogResult.OK)
                {
                    Ustation = withBlock1.FileName;
                    ComboBox_MicroStation.Items.Add(Ustation);
                    ComboBox_MicroStation.SelectedIndex = ComboBox_MicroStation.Items.Count - 1;
                }

                OpenFileDialog1 = null;
            }

        }

        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the about dialog once ShowDialog returns.
            using (var dialog = new cc_AboutBox("cc_batch - Stapelverarbeitung für MicroStation - cc_tools®"))
            {

                dialog.AddNorvidexHeader("01.11", "intern", "PC", "01.01.2016", false, "cc.lic");
                dialog.AddVariableManagerInfo();
                dialog.AddAdditionalInfo(ECADprogram.Windows, "Win");
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Copies the active INI file to a path the user chooses and then makes the copy the active
        /// configuration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void KonfigurationSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Quelle, Ziel;
            SaveFileDialog SaveFileDialog1 = this.SaveFileDialog1;
            ref var withBlock = ref SaveFileDialog1;
            withBlock.Title = "Konfiguration speichern unter...";
            withBlock.DefaultExt = "INI";
            withBlock.FileName = "cc_batch.ini";
            withBlock.Filter = "Konfigdatei|*.ini";
            withBlock.InitialDirectory = Application.StartupPath;
            if (withBlock.ShowDialog() == DialogResult.OK)
            {
                Quelle = ProgSettings.INI_Name;
                Ziel = withBlock.FileName;
                try
                {
                    // If the copy throws, a message is shown and the method returns, so
                    // ProgSettings.INI_Name still names the old file and the variant list stays as
                    // it was.
                    FileSystem.FileCopy(Quelle, Ziel);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Interaction.MsgBox("Fehler beim erstellen der INI-Datei:" + Constants.vbCr + Ziel, MsgBoxStyle.Critical, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®");
                    ProjectData.ClearProjectError();
                    return;
                }

                // INI_Varianten works on the path it is given, so it can run before INI_Name is
                // switched. It refills the variant list from the copy and loads the copy's first
                // variant into the controls.
                INI_Varianten(Ziel);
                ProgSettings.INI_Name = Ziel;
            }

            SaveFileDialog1 = null;
        }

        /// <summary>
        /// Opens another INI file as the active configuration. INI_Name is set before
        /// INI_Varianten, which fills the variant list and loads the first variant; later saves and
        /// additions read INI_Name.
        /// </summary>
        private void KonfigurationLesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Ziel;
            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
            ref var withBlock = ref OpenFileDialog1;
            withBlock.Title = "Konfiguration lesen...";
            withBlock.DefaultExt = "INI";
            withBlock.FileName = "cc_batch.ini";
            withBlock.Filter = "Konfigdatei|*.ini";
            withBlock.InitialDirectory = Application.StartupPath;
            if (withBlock.ShowDialog() == DialogResult.OK)
            {
                Ziel = withBlock.FileName;
                ProgSettings.INI_Name = Ziel;
                INI_Varianten(Ziel);
            }

            OpenFileDialog1 = null;
        }

        private void Form_Activated(object sender, EventArgs e)
        {
            // The title is rebuilt from ProgSettings.PRG_Version each time the window is
            // activated.
            Text = "cc_batch - Stapelverarbeitung für MicroStation - cc_tools® - " + "Version: " + 
                ProgSettings.PRG_Version;
        }

        /// <summary>
        /// Reads the command-line switches, picks the INI file, loads its first variant and then
        /// applies the switches that override settings. It then queues a DATEI path and, with
        /// BATSTART, starts the batch, in that order.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            string MDL, Cmd, Startparameter, MStation, Parameter, Protokoll, Datei, CC_Dat;
            string[] Split0, Split1;
            int Split1_i;
            cc_VariableManager.TVariable Variable = default;
            bool Batch_Start = false;
            Cmd = Interaction.Command();
            CC_Dat = "";
            MStation = "";
            Startparameter = "";
            MDL = "";
            Parameter = "";
            Protokoll = "";
            Datei = "";
            // Row 2 of the main layout holds the two settings panels (290 px in the designer); a
            // height of 0 hides them until CheckBox_Settings is checked.
            TableLayoutPanel1.RowStyles[2].Height = 0;
            if (Operators.CompareString(Cmd, "", false) != 0)
            {
                UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "cc_batch - Startparameter: " + Constants.vbCr + Cmd, Strings.Replace(Cmd, "/", Constants.vbCr, 1, -1, CompareMethod.Binary), null);
                Split0 = Strings.Split(Cmd, "/", -1, CompareMethod.Binary);
                if (Information.UBound(Split0, 1) > 0)
                {
                    int loopTo = Information.UBound(Split0, 1);
                    for (Split1_i = 1; Split1_i <= loopTo; Split1_i++)
                    {
                        // Split1[0] is the switch name, compared in upper case, and Split1[1] is
                        // its value. The INI, CC, CC_DEF, MS, LOG and DATEI values are trimmed and
                        // have every double quote removed. The MSPARA, MDLPARA and MDL values are
                        // kept exactly as written, including the space before the next slash.
                        Split1 = Strings.Split(Split0[Split1_i], "=", -1, CompareMethod.Binary);
                        var switchExpr = Strings.UCase(Split1[0]);
                        switch (switchExpr)
                        {
                            case "INI":
                            {
                                CC_Dat = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                break;
                            }

                            case "CC":
                            {
                                // The single Variable struct is reused for each switch: its name
                                // and unparsed text are overwritten and then handed to
                                // cc_VariableManager.AddVariable.
                                Variable.name = "CC";
                                Variable.unparsed = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                cc_VariableManager.AddVariable(Variable, true);
                                break;
                            }

                            case "CC_DEF":
                            {
                                Variable.name = "CC_DEF";
                                Variable.unparsed = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                cc_VariableManager.AddVariable(Variable, true);
                                break;
                            }

                            case "MICROSTATION":
                            case "MS":
                            {
                                MStation = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                break;
                            }

                            case "MSPARAMETER":
                            case "MSPARA":
                            {
                                Startparameter = Split1[1];
                                break;
                            }

                            case "MDLPARAMETER":
                            case "MDLPARA":
                            {
                                Parameter = Split1[1];
                                break;
                            }

                            case "MDL":
                            case "MDL-PROGRAMM":
                            case "KEYIN":
                            {
                                MDL = Split1[1];
                                break;
                            }

                            case "PROTOKOLLDATEI":
                            case "LOG":
                            {
                                Protokoll = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                break;
                            }

                            case "DATEI":
                            case "INPUT":
                            {
                                Datei = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                break;
                            }

                            case "BATSTART":
                            {
                                // BATSTART only sets a flag; the run starts at the very end of
                                // Form_Load, after the INI, the overrides and any DATEI row are in
                                // place.
                                Batch_Start = true;
                                break;
                            }

                            case "?":
                            case "HELP":
                            case "HLP":
                            case "HILFE":
                            {
                                // Help only shows a message box, and parsing goes on with the next
                                // switch.
                                Interaction.MsgBox("Start mit Parametern:" + Constants.vbCr + "/INI=inidatei" + Constants.vbCr + "/MS=MicroStation" + Constants.vbCr + "/Para=Parameter" + Constants.vbCr + "/MDL=MDL oder Keyin" + Constants.vbCr + "/LOG=LOG-Datei" + Constants.vbCr + "/DATEI=Datei oder Verzeichnis" + Constants.vbCr + "/BATSTART   sofortiger Start", MsgBoxStyle.Information, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®");
                                break;
                            }

                            default:
                            {
                                // An unknown switch with an "=" value is still stored as the
                                // CC_DEF variable. Every unknown switch is reported as an error.
                                if (Information.UBound(Split1, 1) > 0)
                                {
                                    Variable.name = "CC_DEF";
                                    Variable.unparsed = Strings.Replace(Strings.Trim(Split1[1]), "\"", "", 1, -1, CompareMethod.Binary);
                                    cc_VariableManager.AddVariable(Variable, true);
                                }
                                UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "cc_batch - unbekannter Startparameter: " + Constants.vbCr + Split1[0], Strings.Replace(Cmd, "/", Constants.vbCr, 1, -1, CompareMethod.Binary), null);
                                break;
                            }
                        }
                    }
                }
            }

            // Brings the status bar up to date with the messages the parsing added.
            UC_NorvidexStatusBar1.UpdateStatusBar();
            ComboBox_MicroStation.Items.Clear();
            // The fixed tool list. ComboBox_MDL_SelectedIndexChanged acts on these names in upper
            // case, and Schritte handles BEFEHLSDATEI, KEYIN and CC_KTRANS separately from all the
            // others.
            ComboBox box = ComboBox_MDL;
            box.Items.Clear();
            box.Items.Add("Befehlsdatei");
            box.Items.Add("cc_rahmenct");
            box.Items.Add("cc_rahmen");
            box.Items.Add("cc_textrep");
            box.Items.Add("cc_lvstatus");
            box.Items.Add("cc_ktrans");
            box.Items.Add("MDL");
            box.Items.Add("KEYIN");
            // Default log path in TEMP. When the INI exists, INI_Load replaces it with the
            // variant's Reportdatei value, and a /LOG switch replaces that in turn further down.
            TextBox_Report.Text = Interaction.Environ("TEMP") + @"\cc_batch.log";
            if (Operators.CompareString(CC_Dat, "", false) != 0)
            {
                // A value with a backslash is used as given. A bare name is looked up next to the
                // executable, for example "/INI=proj.ini" gives "<exe folder>\proj.ini". Without
                // the switch the file is "cc_batch.ini" in that folder.
                if (Strings.InStr(CC_Dat, @"\", CompareMethod.Binary) > 0)
                {
                    INI = CC_Dat;
                }
                else
                {
                    INI = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), CC_Dat);
                }
            }
            else
            {
                INI = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "cc_batch.ini");
            }

            // INI_Name is set before INI_Varianten because the add, save and variant handlers read
            // it later.
            ProgSettings.INI_Name = INI;
            INI_Varianten(INI);
            // The overrides come after INI_Varianten, which would otherwise overwrite them with
            // the first variant's values. Only switches that were given with a non-empty value
            // replace a field.
            if (Operators.CompareString(MStation, "", false) != 0)
            {
                ComboBox_MicroStation.Text = MStation;
            }

            if (Operators.CompareString(Startparameter, "", false) != 0)
            {
                TextBox_MSParameter.Text = Startparameter;
            }

            if (Operators.CompareString(Parameter, "", false) != 0)
            {
                TextBox_MDL_Opt.Text = Parameter;
            }

            if (Operators.CompareString(MDL, "", false) != 0)
            {
                TextBox_MDL_Keyin.Text = MDL;
            }

            if (Operators.CompareString(Protokoll, "", false) != 0)
            {
                TextBox_Report.Text = Protokoll;
            }

            if (Operators.CompareString(Datei, "", false) != 0)
            {
                // A DATEI argument is queued as a single non-recursive entry: directory plus file
                // name used as filter. A folder path is queued as the folder with filter "*.*".
                if (Directory.Exists(Datei))
                {
                    AddFile(Datei, "*.*", false, ComboBox_MDL.Text);
                }
                else
                {
                    AddFile(Path.GetDirectoryName(Datei), Path.GetFileName(Datei), false, ComboBox_MDL.Text);
                }
            }

            // Starts the batch on the current list, which includes the DATEI row when one was
            // given; Button2_Click does not read its EventArgs, so null is passed.
            if (Batch_Start)
            {
                Button2_Click(this, null);
            }
        }

        /// <summary>
        /// Adds the files picked in a multi-select dialog, one row per file. Each row copies the
        /// settings of the variant that matches the file's extension, or of the current variant
        /// when no variant matches.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            string CC_Dat, Datei, Datei_dir, Datei_ver;
            CC_Dat = ProgSettings.INI_Name;
            string var_ini;
            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
            ref var withBlock = ref OpenFileDialog1;
            withBlock.Title = "Zeichnung hinzufügen...";
            withBlock.DefaultExt = "DGN";
            withBlock.FileName = "*.DGN";
            withBlock.Filter = "MicroStation DGN|*.dgn|MicroStation DGNLIB|*.dgnlib|MicroStation CEL|*.cel|Autocad DWG|*.dwg|Autocad DXF|*.dxf|Alle Dateien|*.*";
            withBlock.InitialDirectory = Application.StartupPath;
            withBlock.Multiselect = true;
            if (withBlock.ShowDialog() == DialogResult.OK)
            {
                foreach (string Datei_loopVariable in OpenFileDialog1.FileNames)
                {
                    Datei = Datei_loopVariable;
                    // Reloading the current variant before each file resets the controls, so a
                    // variant matched for the previous file does not carry over. Unsaved edits in
                    // the settings fields are replaced by the INI values as well, which is why
                    // Label2 asks for the settings to be saved first.
                    INI_Load(CC_Dat, ProgSettings.INI_Variante);
                    // A variant whose Extensions list holds this file's extension is loaded on
                    // top; AddFile then copies whatever the controls hold at that moment.
                    var_ini = INI_Variante_from_Filename(CC_Dat, Datei);
                    if (Operators.CompareString(var_ini, "", false) != 0)
                    {
                        INI_Load(CC_Dat, var_ini);
                    }

                    Datei_dir = Path.GetDirectoryName(Datei);
                    Datei_ver = Path.GetFileName(Datei);
                    // Each file is queued on its own: the path column gets its folder, the filter
                    // column gets its exact name, and "rekursiv" is off.
                    AddFile(Datei_dir, Datei_ver, false, ComboBox_MDL.Text);
                }

                // After the loop the current variant is loaded again, so the controls show it
                // instead of the last matched one.
                INI_Load(CC_Dat, ProgSettings.INI_Variante);
            }

            OpenFileDialog1 = null;
        }

        private void ListBox_DGNs_DoubleClick(object sender, EventArgs e)
        {
        }

        private void ListBox_DGNs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the selected row back into the settings controls. Column 0 goes to the tool combo
        /// and columns 4 to 8 go to executable, start parameters, keyin, parameters and log path;
        /// path, filter and "rekursiv" are not copied. With several rows selected the last one
        /// wins.
        /// </summary>
        private void ListView1_DoubleClick(object sender, EventArgs e)
        {
            var enumerator = ListView1.SelectedItems.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Object I = enumerator.Current;
                // Row members are read by name through Visual Basic late binding: "text" is the
                // item text, and "subitems" with an index gives one column.
                ComboBox_MDL.Text = Conversions.ToString(NewLateBinding.LateGet(I, null, "text", new object[] {}, null, null, null));
                ComboBox_MicroStation.Text = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(I, null, "subitems", new object[] { 4 }, null, null, null), null, "text", new object[] { }, null, null, null));
                TextBox_MSParameter.Text = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(I, null, "subitems", new object[] { 5 }, null, null, null), null, "text", new object[] { }, null, null, null));
                TextBox_MDL_Keyin.Text = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(I, null, "subitems", new object[] { 6 }, null, null, null), null, "text", new object[] { }, null, null, null));
                TextBox_MDL_Opt.Text = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(I, null, "subitems", new object[] { 7 }, null, null, null), null, "text", new object[] { }, null, null, null));
                TextBox_Report.Text = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateGet(I, null, "subitems", new object[] { 8 }, null, null, null), null, "text", new object[] { }, null, null, null));
            }
        }

        /// <summary>
        /// Queues dropped files and folders. Each path gets the same variant reset and extension
        /// lookup as in Button3_Click; a folder also asks for a filter and for recursion.
        /// </summary>
        private void ListView1_DragDrop(object sender, DragEventArgs e)
        {
            string[] File_Name;
            string ini_dat;
            ini_dat = ProgSettings.INI_Name;
            string var_ini = ProgSettings.INI_Variante;
            string var_file;
            string Filter;
            bool Rek;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                File_Name = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string Datei_loopVariable in File_Name)
                {
                    var Datei = Datei_loopVariable;
                    // Resets the controls to the current variant before each dropped path, as in
                    // Button3_Click.
                    INI_Load(ini_dat, var_ini);
                    // Tests the Directory flag only, so extra attributes (for example ReadOnly or
                    // Archive) do not matter.
                    if ((File.GetAttributes(Datei) & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        var_file = INI_Variante_from_Filename(ini_dat, Datei);
                        if (Operators.CompareString(var_file, "", false) != 0)
                        {
                            INI_Load(ini_dat, var_file);
                        }

                        AddFile(Path.GetDirectoryName(Datei), Path.GetFileName(Datei), false, ComboBox_MDL.Text);
                    }
                    else
                    {
                        // Each dropped folder gets its own filter and recursion prompt. An empty
                        // answer, or a cancelled InputBox, which also returns "", becomes "*.*",
                        // which Dateien treats as every file.
                        Filter = Interaction.InputBox("Dateifilter für das Verzeichnis", "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®", "*.DGN");
                        if (Operators.CompareString(Filter, "", false) == 0)
                            Filter = "*.*";
                        Rek = Interaction.MsgBox("Verzeichnis:" + Constants.vbCr + Datei + Constants.vbCr + "Rekursiv bearbeiten?", MsgBoxStyle.Question | MsgBoxStyle.YesNo, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®") == MsgBoxResult.Yes;
                        // The lookup uses the folder name's extension, so a folder name without a
                        // dot matches no variant and the current variant's settings are used.
                        var_file = INI_Variante_from_Filename(ini_dat, Datei);
                        if (Operators.CompareString(var_file, "", false) != 0)
                        {
                            INI_Load(ini_dat, var_file);
                        }

                        AddFile(Datei, Filter, Rek, ComboBox_MDL.Text);
                    }
                }

                // Loads the current variant again after all dropped paths, so the controls no
                // longer show a matched one.
                INI_Load(ini_dat, var_ini);
            }

            e.Effect = DragDropEffects.None;
        }

        private void ListView1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; anything else shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void TableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Fills the keyin and parameter fields for the chosen tool, often through file dialogs and
        /// input boxes.
        /// </summary>
        private void ComboBox_MDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            string File, Text;
            // INI_Load sets ProgSettings.Aktiv while it writes ComboBox_MDL.Text, so this guard
            // keeps a variant load from opening dialogs or rewriting the fields it has just
            // loaded.
            if (!ProgSettings.Aktiv)
            {
                // The item text is compared in upper case with the names Form_Load put into the
                // list.
                var switchExpr = Strings.UCase(ComboBox_MDL.Items[ComboBox_MDL.SelectedIndex].ToString());
                switch (switchExpr)
                {
                    case "BEFEHLSDATEI":
                        {
                            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                            ref var withBlock = ref OpenFileDialog1;
                            withBlock.Title = "MicroStation Befehlsdatei öffnen...";
                            withBlock.DefaultExt = "TXT";
                            withBlock.FileName = "*.txt";
                            withBlock.Filter = "Befehlsdatei|*.TXT|Befehlsdatei|*.@";
                            if (withBlock.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock.FileName;
                                // A path with a space is quoted, then " -s" and the path are
                                // appended to the start parameters, for example `-wpX.pcf -s"C:\my
                                // cmds\a.txt"`.
                                if (Strings.InStr(File, " ", CompareMethod.Binary) > 0)
                                {
                                    File = "\"" + File + "\"";
                                }

                                TextBox_MSParameter.Text = TextBox_MSParameter.Text + " -s" + File;
                            }

                            OpenFileDialog1 = null;
                            // Keyin and parameters are cleared. For BEFEHLSDATEI, Schritte then
                            // returns one empty step, so MS_Start adds no -s of its own and only
                            // the command file in the start parameters runs.
                            TextBox_MDL_Keyin.Text = "";
                            TextBox_MDL_Opt.Text = "";
                            break;
                        }

                    case "CC_RAHMENCT":
                        {
                            TextBox_MDL_Keyin.Text = "cc_rahmenct";
                            // The variable File is reused here for the replacement text. Search
                            // "ALT" and replacement "NEU" give the parameter text `"ALT"="NEU"`;
                            // if either is empty, the parameters are left unchanged.
                            Text = Interaction.InputBox("Schriftfeldtext suchen:", "cc_batch", "");
                            File = "";
                            if (Operators.CompareString(Text, "", false) != 0)
                            {
                                File = Interaction.InputBox("cc_rahmen Schriftfeldtext ersetzen mit:", "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®", "");
                            }

                            if (Operators.CompareString(Text, "", false) != 0 & Operators.CompareString(File, "", false) != 0)
                            {
                                TextBox_MDL_Opt.Text = "\"" + Text + "\"=\"" + File + "\"";
                            }

                            break;
                        }

                    case "CC_RAHMEN":
                        {
                            TextBox_MDL_Keyin.Text = "cc_rahmen";
                            break;
                        }

                    case "CC_LVSTATUS":
                        {
                            // Builds the parameters from three prompts. For example
                            // `-import="C:\l\a.LVS"`, then ` -cfg="C:\l\a.CFG" `, then `-model=1,2
                            // ` and finally `-dialog=0 ` are joined into a single parameter line.
                            TextBox_MDL_Keyin.Text = "cc_lvstatus";
                            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                            ref var withBlock1 = ref OpenFileDialog1;
                            withBlock1.Title = "cc_lvstatus LVS-Datei (Ebenenschaltung)...";
                            withBlock1.DefaultExt = "LVS";
                            withBlock1.FileName = "*.LVS";
                            withBlock1.Filter = "cc_lvstatus LVS-Datei|*.LVS";
                            if (withBlock1.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock1.FileName;
                                TextBox_MDL_Opt.Text = "-import=\"" + File + "\"";
                            }

                            OpenFileDialog1 = null;
                            OpenFileDialog OpenFileDialog2 = this.OpenFileDialog1;
                            ref var withBlock2 = ref OpenFileDialog2;
                            withBlock2.Title = "cc_lvstatus CFG-Datei (Konfiguration)...";
                            withBlock2.DefaultExt = "CFG";
                            withBlock2.FileName = "*.CFG";
                            withBlock2.Filter = "cc_lvstatus CFG-Datei|*.CFG";
                            if (withBlock2.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock2.FileName;
                                // A space separates the -import and -cfg parts. The
                                // -model and -dialog parts each end in a space.
                                TextBox_MDL_Opt.Text = TextBox_MDL_Opt.Text + " -cfg=\"" + File + "\" ";
                            }

                            OpenFileDialog2 = null;
                            // The model prompt defaults to "0". An empty or cancelled answer
                            // leaves the -model part out, and -dialog=0 is always added.
                            File = Interaction.InputBox("Modelle:" + Constants.vbCr + "0=aktuelles" + Constants.vbCr + "1=erstes usw." + Constants.vbCr + "oder kommagetrennt 1,2,3...", "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®", "0");
                            if (Operators.CompareString(File, "", false) != 0)
                            {
                                TextBox_MDL_Opt.Text = TextBox_MDL_Opt.Text + "-model=" + File + " ";
                            }

                            TextBox_MDL_Opt.Text = TextBox_MDL_Opt.Text + "-dialog=0 ";
                            break;
                        }

                    case "CC_KTRANS":
                        {
                            // Produces `-BATCH="C:\t\k.CFG"#D:\out`, the shape cc_ktrans_def takes
                            // apart on "#" and "=". If the folder dialog is cancelled, no "#" part
                            // is added.
                            TextBox_MDL_Keyin.Text = "cc_ktrans";
                            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                            ref var withBlock3 = ref OpenFileDialog1;
                            withBlock3.Title = "cc_ktrans CFG-Vorlage...";
                            withBlock3.DefaultExt = "CFG";
                            withBlock3.FileName = "*.CFG";
                            withBlock3.Filter = "cc_ktrans CFG-Datei|*.CFG";
                            if (withBlock3.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock3.FileName;
                                TextBox_MDL_Opt.Text = "-BATCH=\"" + File + "\"";
                            }

                            OpenFileDialog1 = null;
                            FolderBrowserDialog FolderBrowserDialog1 = this.FolderBrowserDialog1;
                            ref var withBlock4 = ref FolderBrowserDialog1;
                            withBlock4.Description = "Zielverzeichnis wählen...";
                            if (withBlock4.ShowDialog() == DialogResult.OK)
                            {
                                TextBox_MDL_Opt.Text = TextBox_MDL_Opt.Text + "#" + withBlock4.SelectedPath;
                            }

                            FolderBrowserDialog1 = null;
                            break;
                        }

                    case "MDL":
                        {
                            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                            ref var withBlock5 = ref OpenFileDialog1;
                            withBlock5.Title = "MicroStation MDL-Programm öffnen...";
                            withBlock5.DefaultExt = "MA";
                            withBlock5.FileName = "*.ma";
                            withBlock5.Filter = "MDL-Programm|*.MA;*.MDL";
                            // Only the file name is kept and the folder is dropped; Schritte turns
                            // it into "mdl load <name> <parameters>".
                            if (withBlock5.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock5.FileName;
                                File = Path.GetFileName(File);
                                TextBox_MDL_Keyin.Text = File;
                            }

                            OpenFileDialog1 = null;
                            break;
                        }

                    case "KEYIN":
                        {
                            // The placeholder stays when the input box is cancelled or left empty.
                            // A leading "*" in the keyin text later makes Schritte run all
                            // ";"-separated keyins in one step.
                            TextBox_MDL_Keyin.Text = "KEYIN???";
                            Text = Interaction.InputBox("Tastatureingabe oder VBA RUN ...:", "cc_batch", "");
                            if (Operators.CompareString(Text, "", false) != 0)
                            {
                                TextBox_MDL_Keyin.Text = Text;
                            }

                            TextBox_MDL_Opt.Text = "";
                            break;
                        }

                    case "EXE":
                        {
                            OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                            ref var withBlock6 = ref OpenFileDialog1;
                            withBlock6.Title = "ausführbares-Programm öffnen...";
                            withBlock6.DefaultExt = "EXE";
                            withBlock6.FileName = "*.exe";
                            withBlock6.Filter = "EXE-Programm|*.EXE";
                            if (withBlock6.ShowDialog() == DialogResult.OK)
                            {
                                File = withBlock6.FileName;
                                File = Path.GetFileName(File);
                                TextBox_MSParameter.Text = File;
                                TextBox_MDL_Keyin.Text = File;
                            }

                            OpenFileDialog1 = null;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets the user or workspace configuration switch in the start parameters. The button text
        /// set by CheckBox1_CheckedChanged picks the mode: "UCF" writes -WU, any other text writes
        /// -WK.
        /// </summary>
        private void Button_UCF_Click(object sender, EventArgs e)
        {
            string File;
            string[] sa;
            if (Operators.CompareString(Button_UCF.Text, "UCF", false) == 0)
            {
                var withBlock = OpenFileDialog1;
                withBlock.Title = "Benutzerkonfiguration UCF";
                withBlock.DefaultExt = "UCF";
                withBlock.FileName = "";
                withBlock.Filter = "UCF-Datei|*.ucf";
                withBlock.InitialDirectory = Interaction.Environ("programdata") + @"\Bentley";
                if (withBlock.ShowDialog() == DialogResult.OK)
                {
                    File = withBlock.FileName;
                    // The last segment after a backslash is the file name, and a name with a space
                    // is quoted, for example "C:\cfg\my user.ucf" gives `"my user.ucf"`.
                    sa = Strings.Split(File, @"\", -1, CompareMethod.Binary);
                    File = sa[Information.UBound(sa, 1)];
                    if (Strings.InStr(File, " ", CompareMethod.Binary) > 0)
                    {
                        File = "\"" + File + "\"";
                    }

                    // The presence check is done in upper case, and the loop replaces each
                    // space-separated token that contains "-WU". For example "-WUold.ucf -WPp.pcf"
                    // with new.ucf gives "-WUnew.ucf -WPp.pcf". Without such a token " -WUnew.ucf"
                    // is appended, and MS_Start trims the leading space from the final argument
                    // line.
                    if (Strings.InStr(Strings.UCase(TextBox_MSParameter.Text), "-WU", CompareMethod.Binary) > 0)
                    {
                        sa = Strings.Split(TextBox_MSParameter.Text, " ", -1, CompareMethod.Binary);
                        int loopTo = Information.UBound(sa, 1);
                        for (int i = 0; i <= loopTo; i++)
                        {
                            if (Strings.InStr(sa[i], "-WU", CompareMethod.Binary) > 0)
                            {
                                sa[i] = "-WU" + File;
                            }
                        }

                        TextBox_MSParameter.Text = Strings.Join(sa, " ");
                    }
                    else
                    {
                        TextBox_MSParameter.Text = TextBox_MSParameter.Text + " -WU" + File;
                    }
                }

                withBlock = null;
            }
            else
            {
                // Connect mode: the same replace-or-append step is done for the -WK token using a
                // workspace .cfg file.
                var withBlock1 = OpenFileDialog1;
                withBlock1.Title = "Workspace CFG";
                withBlock1.DefaultExt = "CFG";
                withBlock1.FileName = "";
                withBlock1.Filter = "CFG-Datei|*.cfg";
                withBlock1.InitialDirectory = Interaction.Environ("programdata") + @"\Bentley";
                if (withBlock1.ShowDialog() == DialogResult.OK)
                {
                    File = withBlock1.FileName;
                    sa = Strings.Split(File, @"\", -1, CompareMethod.Binary);
                    File = sa[Information.UBound(sa, 1)];
                    if (Strings.InStr(File, " ", CompareMethod.Binary) > 0)
                    {
                        File = "\"" + File + "\"";
                    }

                    if (Strings.InStr(Strings.UCase(TextBox_MSParameter.Text), "-WK", CompareMethod.Binary) > 0)
                    {
                        sa = Strings.Split(TextBox_MSParameter.Text, " ", -1, CompareMethod.Binary);
                        int loopTo1 = Information.UBound(sa, 1);
                        for (int i = 0; i <= loopTo1; i++)
                        {
                            if (Strings.InStr(sa[i], "-WK", CompareMethod.Binary) > 0)
                            {
                                sa[i] = "-WK" + File;
                            }
                        }

                        TextBox_MSParameter.Text = Strings.Join(sa, " ");
                    }
                    else
                    {
                        TextBox_MSParameter.Text = TextBox_MSParameter.Text + " -WK" + File;
                    }
                }

                withBlock1 = null;
            }
        }

        /// <summary>
        /// Sets the project or workset switch the same way Button_UCF_Click sets its own. A button
        /// text of "PCF" writes -WP and any other text writes -WW; only the file name is used.
        /// </summary>
        private void Button_PCF_Click(object sender, EventArgs e)
        {
            string File;
            string[] sa;
            if (Operators.CompareString(Button_PCF.Text, "PCF", false) == 0)
            {
                OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                ref var withBlock = ref OpenFileDialog1;
                withBlock.Title = "Projektkonfiguration PCF";
                withBlock.DefaultExt = "UCF";
                withBlock.FileName = "";
                withBlock.Filter = "PCF-Datei|*.pcf";
                withBlock.InitialDirectory = Interaction.Environ("programdata") + @"\Bentley";
                if (withBlock.ShowDialog() == DialogResult.OK)
                {
                    File = withBlock.FileName;
                    sa = Strings.Split(File, @"\", -1, CompareMethod.Binary);
                    File = sa[Information.UBound(sa, 1)];
                    if (Strings.InStr(File, " ", CompareMethod.Binary) > 0)
                    {
                        File = "\"" + File + "\"";
                    }

                    // For example "-WUu.ucf -WPold.pcf" with new.pcf becomes "-WUu.ucf
                    // -WPnew.pcf"; without a -WP token " -WPnew.pcf" is appended.
                    if (Strings.InStr(Strings.UCase(TextBox_MSParameter.Text), "-WP", CompareMethod.Binary) > 0)
                    {
                        sa = Strings.Split(TextBox_MSParameter.Text, " ", -1, CompareMethod.Binary);
                        int loopTo = Information.UBound(sa, 1);
                        for (int i = 0; i <= loopTo; i++)
                        {
                            if (Strings.InStr(sa[i], "-WP", CompareMethod.Binary) > 0)
                            {
                                sa[i] = "-WP" + File;
                            }
                        }

                        TextBox_MSParameter.Text = Strings.Join(sa, " ");
                    }
                    else
                    {
                        TextBox_MSParameter.Text = TextBox_MSParameter.Text + " -WP" + File;
                    }
                }

                OpenFileDialog1 = null;
            }
            else
            {
                OpenFileDialog OpenFileDialog1 = this.OpenFileDialog1;
                ref var withBlock1 = ref OpenFileDialog1;
                withBlock1.Title = "Workset CFG";
                withBlock1.DefaultExt = "CFG";
                withBlock1.FileName = "";
                withBlock1.Filter = "CFG-Datei|*.cfg";
                withBlock1.InitialDirectory = Interaction.Environ("programdata") + @"\Bentley";
                if (withBlock1.ShowDialog() == DialogResult.OK)
                {
                    File = withBlock1.FileName;
                    sa = Strings.Split(File, @"\", -1, CompareMethod.Binary);
                    File = sa[Information.UBound(sa, 1)];
                    if (Strings.InStr(File, " ", CompareMethod.Binary) > 0)
                    {
                        File = "\"" + File + "\"";
                    }

                    // Connect mode: the same replace-or-append step is done for the -WW token
                    // using a workset .cfg file.
                    if (Strings.InStr(Strings.UCase(TextBox_MSParameter.Text), "-WW", CompareMethod.Binary) > 0)
                    {
                        sa = Strings.Split(TextBox_MSParameter.Text, " ", -1, CompareMethod.Binary);
                        int loopTo1 = Information.UBound(sa, 1);
                        for (int i = 0; i <= loopTo1; i++)
                        {
                            if (Strings.InStr(sa[i], "-WW", CompareMethod.Binary) > 0)
                            {
                                sa[i] = "-WW" + File;
                            }
                        }

                        TextBox_MSParameter.Text = Strings.Join(sa, " ");
                    }
                    else
                    {
                        TextBox_MSParameter.Text = TextBox_MSParameter.Text + " -WW" + File;
                    }
                }

                OpenFileDialog1 = null;
            }
        }

        /// <summary>
        /// Chooses the log file path. AddFile copies it when a row is created, so it only applies
        /// to rows added afterwards.
        /// </summary>
        private void Button_Report_Click(object sender, EventArgs e)
        {
            string Datei;
            var withBlock = SaveFileDialog1;
            withBlock.Title = "Protokolldatei";
            withBlock.DefaultExt = "CSV";
            withBlock.FileName = "";
            withBlock.Filter = "CSV-Datei|*.csv|LOG-Datei|*.log|TXT-Datei|*.txt";
            string var_temp = Interaction.Environ("temp");
            withBlock.InitialDirectory = var_temp;
            if (withBlock.ShowDialog() == DialogResult.OK)
            {
                Datei = withBlock.FileName;
                TextBox_Report.Text = Datei;
            }

            withBlock = null;
        }

        /// <summary>
        /// Removes rows from the list. If no row is checked, or every row is, the whole list is
        /// cleared; otherwise only the checked rows are removed.
        /// </summary>
        private void Button_Clear_Click(object sender, EventArgs e)
        {
            long ALL_Items, ALL_Checked;
            ALL_Items = ListView1.Items.Count;
            ALL_Checked = 0L;
            var enumerator = ListView1.Items.GetEnumerator();
            ListViewItem X;
            while (enumerator.MoveNext())
            {
                X = (ListViewItem)enumerator.Current;
                if (X.Checked)
                {
                    ALL_Checked = ALL_Checked + 1L;
                }
            }

            // For example with 5 rows: 0 checked or 5 checked empties the list, and 2 checked
            // removes those 2 and keeps 3.
            if (ALL_Items == ALL_Checked | ALL_Checked == 0L)
            {
                ListView1.Items.Clear();
            }
            else
            {
                // Rows are enumerated from a copy, so removing one does not skip the next.
                var enumerator1 = new System.Collections.ArrayList(ListView1.Items).GetEnumerator();
                while (enumerator1.MoveNext())
                {
                    X = (ListViewItem)enumerator1.Current;
                    if (X.Checked)
                    {
                        X.Remove();
                    }
                }
            }
        }

        /// <summary>
        /// Queues one folder row. It uses the current controls as they are, with no variant lookup,
        /// and asks for a filter and for recursion.
        /// </summary>
        private void Button_DIR_Click(object sender, EventArgs e)
        {
            string Datei, Filter, Tool;
            bool Rek;
            FolderBrowserDialog FolderBrowserDialog1 = this.FolderBrowserDialog1;
            ref var withBlock = ref FolderBrowserDialog1;
            withBlock.Description = "Verzeichnis";
            if (withBlock.ShowDialog() == DialogResult.OK)
            {
                Datei = withBlock.SelectedPath;
                if (Operators.CompareString(Datei, "", false) != 0)
                {
                    // The tool entry is read before the prompts and passed to AddFile as column 0.
                    Tool = ComboBox_MDL.Text;
                    Filter = Interaction.InputBox("Dateifilter für das Verzeichnis", "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®", "*.DGN");
                    if (Operators.CompareString(Filter, "", false) == 0)
                        Filter = "*.*";
                    if (Interaction.MsgBox("Verzeichnis:" + Constants.vbCr + Datei + Constants.vbCr + "Rekursiv bearbeiten?", MsgBoxStyle.Question | MsgBoxStyle.YesNo, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®") == MsgBoxResult.Yes)
                    {
                        Rek = true;
                    }
                    else
                    {
                        Rek = false;
                    }

                    AddFile(Datei, Filter, Rek, Tool);
                }
            }

            FolderBrowserDialog1 = null;
        }

        /// <summary>
        /// Opens the log file in Notepad after expanding variables in its path. Dir returns "" when
        /// no file matches the path, which stops with an error message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void Button_ReportShow_Click(object sender, EventArgs e)
        {
            string Datei;
            Datei = cc_VariableManager.ExpandString(TextBox_Report.Text);
            if (Operators.CompareString(Datei, "", false) != 0)
            {
                if (Operators.CompareString(FileSystem.Dir(Datei, FileAttribute.Normal), "", false) == 0)
                {
                    Interaction.MsgBox("Datei:" + Constants.vbLf + Datei + Constants.vbLf + "existiert nicht!", MsgBoxStyle.Critical);
                    return;
                }

                Interaction.Shell("notepad \"" + Datei + "\"", AppWinStyle.NormalFocus);
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the about box through the Info menu handler.
        /// </summary>
        private void Form_AboutBox()
        {
            InfoToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Finds the variant whose Extensions list contains the file's extension. Each key of
        /// [cc_batch\Varianten] names a variant, and its "Extensions" value in
        /// [cc_batch\&lt;key&gt;] is a comma-separated list without dots. The method returns ""
        /// when the INI is missing, there are no variants or nothing matches.
        /// </summary>
        private string INI_Variante_from_Filename(string INI, string Filename)
        {
            string INI_Variante_from_Filename;
            string Base = "cc_batch\\Varianten";
            string Section2;
            string Dat_Extension;
            string[] Ext;
            INI_Variante_from_Filename = "";
            if (File.Exists(INI))
            {
                var section = cc_IniManager.GetSection(Base, INI);
                if (section.Length > 0)
                {
                    foreach (var IZ in section)
                    {
                        // Upper-case extension with its dot, for example ".DGN"; a name without an
                        // extension gives "", which no entry can match because each entry gets a
                        // dot added.
                        Dat_Extension = Path.GetExtension(Filename).ToUpper();
                        // Base is reused here and now holds the section of the variant being
                        // checked.
                        Base = "cc_batch\\" + IZ.Key;
                        Section2 = cc_IniManager.GetPrivateProfileString(Base, "Extensions", "", INI);
                        Ext = Strings.Split(Section2, ",", -1, CompareMethod.Binary);
                        int loopTo = Information.UBound(Ext, 1);
                        for (int i = 0; i <= loopTo; i++)
                        {
                            // Entries are compared as written, without trimming:
                            // Extensions=dwg,dxf matches "a.DXF" because ".dxf" in upper case
                            // equals ".DXF". The first match is returned, so when two variants
                            // list the same extension, their order in the variants section
                            // decides.
                            if (Operators.CompareString(("." + Ext[i]).ToUpper(), Dat_Extension, false) == 0)
                            {
                                INI_Variante_from_Filename = IZ.Key;
                                return INI_Variante_from_Filename;
                            }
                        }
                    }
                }
            }
            return INI_Variante_from_Filename;
        }

        /// <summary>
        /// Refills the variant combo from [cc_batch\Varianten] and loads the first variant into the
        /// controls. Returns false after an error message when the file does not exist.
        /// </summary>
        private bool INI_Varianten(string INI)
        {
            bool functionReturnValue;
            string Base = "cc_batch\\Varianten";
            KeyValuePair<string, string>[] _Dat;
            string X = "";
            if (File.Exists(INI))
            {
                ComboBox_Variante.Items.Clear();
                _Dat = cc_IniManager.GetSection(Base, INI);
                if (_Dat.Length > 0)
                {
                    foreach (var IZ in _Dat)
                    {
                        // Each item holds the key for INI_Load and the value for the display text.
                        var I = new MyComboBoxItem();
                        I.key = IZ.Key;
                        I.value = IZ.Value;
                        ComboBox_Variante.Items.Add(I);
                        // Collects "key = value" lines, separated by "\r", for the details of the
                        // status message.
                        X = X + I.key + " = " + I.value + "\r";
                    }

                    // Setting SelectedIndex raises ComboBox_Variante_SelectedIndexChanged, but
                    // that handler only acts when the combo has focus, so the explicit INI_Load
                    // below is the only load.
                    ComboBox_Variante.SelectedIndex = 0;
                    INI_Load(INI, _Dat[0].Key);
                    ProgSettings.INI_Variante = _Dat[0].Key;
                    ComboBox_Variante.Enabled = true;
                    UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "INI-Datei: " + Constants.vbCr + INI + Constants.vbCr + Conversions.ToString(_Dat.Length) + " Varianten gelesen!", X, null);
                }
                else
                {
                    // With no variants, the base section [cc_batch] is loaded, INI_Variante is ""
                    // and the combo is disabled.
                    INI_Load(INI, "");
                    ProgSettings.INI_Variante = "";
                    ComboBox_Variante.Text = "keine Variante(n) definiert!";
                    ComboBox_Variante.Enabled = false;
                    UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "INI-Datei: " + Constants.vbCr + INI + Constants.vbCr + "keine Variante(n) definiert!", " ", null);
                }

                functionReturnValue = true;
            }
            else
            {
                ComboBox_Variante.Text = "keine Variante(n) definiert!";
                ComboBox_Variante.Enabled = false;
                System.Windows.Forms.MessageBox.Show("INI-Datei nicht gefunden!\r" + INI, "cc_batch");
                UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "INI-Datei nicht gefunden!\r" + INI, "", null);
                functionReturnValue = false;
            }

            UC_NorvidexStatusBar1.UpdateStatusBar();
            return functionReturnValue;
        }
        /// <summary>
        /// Copies one variant's settings into the controls and may queue its INPUT_DIR row.
        /// Variante "DWG" reads [cc_batch\DWG], and "" reads [cc_batch]. Returns true only when the
        /// file exists.
        /// </summary>
        private bool INI_Load(string INI, string Variante)
        {
            bool INI_Load;
            string Base, File_Name;
            if (Operators.CompareString(Variante, "", false) == 0)
            {
                Base = "cc_batch";
            }
            else
            {
                Base = "cc_batch\\" + Variante;
            }

            ComboBox_MicroStation.Items.Clear();
            // The executable list is first filled with the values of the [MicroStation] section;
            // this happens before the existence check.
            KeyValuePair<string, string>[] _Dat = cc_IniManager.GetSection_Kernel32("MicroStation", INI);
            int loopTo = Information.UBound(_Dat, 1);
            for (int i = 0; i <= loopTo; i++)
            {
                ComboBox_MicroStation.Items.Add(_Dat[i].Value);
            }

            if (File.Exists(INI))
            {
                File_Name = cc_IniManager.GetPrivateProfileString(Base, "MicroStation", "", INI);
                // The variant's own MicroStation value may hold several paths separated by ";".
                // "C:\a.exe;D:\b.exe" adds two items and selects the last one, and the text is
                // then set to the raw value just as it was read.
                var arr = Strings.Split(File_Name, ";", -1, CompareMethod.Binary);
                foreach (var s in arr)
                {
                    var I = s;
                    ComboBox_MicroStation.Items.Add(I);
                }

                if (ComboBox_MicroStation.Items.Count > 0)
                {
                    ComboBox_MicroStation.SelectedIndex = ComboBox_MicroStation.Items.Count - 1;
                }

                ComboBox_MicroStation.Text = cc_IniManager.GetPrivateProfileString(Base, "Microstation", "", INI);
                TextBox_MSParameter.Text = cc_IniManager.GetPrivateProfileString(Base, "Options", "", INI);
                TextBox_MDL_Keyin.Text = cc_IniManager.GetPrivateProfileString(Base, "Keyin", "", INI);
                TextBox_MDL_Opt.Text = cc_IniManager.GetPrivateProfileString(Base, "Parameter", "", INI);
                TextBox_Report.Text = cc_IniManager.GetPrivateProfileString(Base, "Reportdatei", "", INI);
                // Aktiv is true only while the tool text is set, so
                // ComboBox_MDL_SelectedIndexChanged skips its dialogs during the load.
                ProgSettings.Aktiv = true;
                ComboBox_MDL.Text = cc_IniManager.GetPrivateProfileString(Base, "Tool", "", INI);
                ProgSettings.Aktiv = false;
                // VARISTYLE=1 makes layout row 1 270 px high; any other value gives 30 px.
                if (Operators.CompareString(cc_IniManager.GetPrivateProfileString(Base, "VARISTYLE", "", INI), "1", false) == 0)
                {
                    TableLayoutPanel1.RowStyles[1].Height = 270;
                }
                else
                {
                    TableLayoutPanel1.RowStyles[1].Height = 30;
                }

                // When the variant defines INPUT_DIR, a load appends a queue row for that
                // folder. Each row uses INPUT_FILTER and INPUT_REC as they are written in the INI.
                // A row equal in every column to one already in the list is not added again.
                File_Name = cc_IniManager.GetPrivateProfileString(Base, "INPUT_DIR", "", INI);
                // Button2_Click treats only an INPUT_REC of exactly "1" as recursive.
                if (Operators.CompareString(File_Name, "", false) != 0)
                {
                    // Column 0 takes the tool text loaded just above, and the later columns take
                    // the control values in the same order AddFile uses.
                    ListViewItem Item = new ListViewItem(ComboBox_MDL.Text);
                    Item.SubItems.Add(File_Name);
                    File_Name = cc_IniManager.GetPrivateProfileString(Base, "INPUT_FILTER", "", INI);
                    Item.SubItems.Add(File_Name);
                    File_Name = cc_IniManager.GetPrivateProfileString(Base, "INPUT_REC", "", INI);
                    Item.SubItems.Add(File_Name);
                    Item.SubItems.Add(ComboBox_MicroStation.Text);
                    Item.SubItems.Add(TextBox_MSParameter.Text);
                    Item.SubItems.Add(TextBox_MDL_Keyin.Text);
                    Item.SubItems.Add(TextBox_MDL_Opt.Text);
                    Item.SubItems.Add(cc_VariableManager.ExpandString(TextBox_Report.Text));
                    if (!Zeile_vorhanden(Item))
                        ListView1.Items.Add(Item);
                }

                INI_Load = true;
                // "C:\Program Files\X\a.exe" checks CONNECT. "C:\Program Files (x86)\X\a.exe" does
                // not, because a space follows "Files" there instead of a backslash.
                CheckBox1.Checked = Strings.InStr(ComboBox_MicroStation.Text, @"\Program Files\", CompareMethod.Binary) > 0;
                UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "INI-Datei gelesen:", INI + Constants.vbCr + " Variante:" + Variante, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("INI-Datei nicht gefunden!\r" + INI,"cc_batch");
                UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Error, "INI-Datei nicht gefunden!\r" + INI, "", null);
                INI_Load = false;
            }

            UC_NorvidexStatusBar1.UpdateStatusBar();
            return INI_Load;
        }

        /// <summary>
        /// Writes the six control values into the variant's section; Variante "" writes the base
        /// [cc_batch]. INPUT_*, VARISTYLE and Extensions are not written. Returns whether the file
        /// exists after writing.
        /// </summary>
        private bool INI_Save(string INI, string Variante)
        {
            bool INI_Save;
            string Base;
            if (Operators.CompareString(Variante, "", false) == 0)
            {
                Base = "cc_batch";
            }
            else
            {
                Base = "cc_batch\\" + Variante;
            }

            cc_IniManager.WritePrivateProfileString(Base, "MicroStation", ComboBox_MicroStation.Text, INI);
            cc_IniManager.WritePrivateProfileString(Base, "Options", TextBox_MSParameter.Text, INI);
            cc_IniManager.WritePrivateProfileString(Base, "Keyin", TextBox_MDL_Keyin.Text, INI);
            cc_IniManager.WritePrivateProfileString(Base, "Parameter", TextBox_MDL_Opt.Text, INI);
            cc_IniManager.WritePrivateProfileString(Base, "Reportdatei", TextBox_Report.Text, INI);
            cc_IniManager.WritePrivateProfileString(Base, "Tool", ComboBox_MDL.Text, INI);
            INI_Save = File.Exists(INI);
            UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "INI-Datei gespeichert:", INI, null);
            UC_NorvidexStatusBar1.UpdateStatusBar();
            return INI_Save;
        }

        private void ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // After confirmation, the control values are saved to the active INI_Name under
            // INI_Variante.
            if (Interaction.MsgBox("Sollen die aktuellen Einstellungen gespeichert werden?" + Constants.vbCr + Constants.vbCr + "INI:" + Constants.vbCr + ProgSettings.INI_Name + Constants.vbCr + Constants.vbCr + "Variante:" + Constants.vbCr + ProgSettings.INI_Variante, MsgBoxStyle.Question | MsgBoxStyle.YesNo, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®") == MsgBoxResult.Yes)
            {
                INI_Save(ProgSettings.INI_Name, ProgSettings.INI_Variante);
            }
        }

        /// <summary>
        /// Writes a temporary configuration file for one drawing and returns its path, or null on
        /// failure. DEF has the form `&lt;key&gt;="&lt;template&gt;"#&lt;output folder&gt;`; the
        /// template lines are copied and DGN_IN, DGN_OUT and EXEC lines are appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public string cc_ktrans_def(string DEF, string DGN, long ANZ, bool Rek, string Quellpfad)
        {
            string cc_ktrans_def = default;
            string[] Zeile, Zeile1;
            string Satzart, DGN1, CFG_PATH, Output, Out_Path;
            int FNr, FNR1;
            if (Operators.CompareString(DEF, "", false) != 0)
            {
                // The part of the drawing's folder below Quellpfad is kept, so the source layout
                // is repeated under the output folder. For example DGN "P:\src\a\x.dgn" with
                // Quellpfad "P:\src" gives "\a", and the output folder becomes "D:\out\a".
                Output = Strings.Replace(Path.GetDirectoryName(DGN), Quellpfad, "", 1, -1, CompareMethod.Binary);
                Zeile = Strings.Split(DEF, "#", -1, CompareMethod.Binary);
                Out_Path = Zeile[1];
                if (Operators.CompareString(Output, "", false) != 0)
                {
                    try
                    {
                        // FileSystem.MkDir throws when the folder already exists; that error and
                        // any other one are caught and dropped.
                        FileSystem.MkDir(Out_Path + Output);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }

                    Out_Path = Out_Path + Output;
                }

                DGN1 = Path.GetFileName(DGN);
                Zeile1 = Strings.Split(Zeile[0], "=", -1, CompareMethod.Binary);
                CFG_PATH = Interaction.Environ("TEMP");
                // ANZ 3 gives "%TEMP%\cc_ktrans-tmp3.cfg". Any existing file is deleted first
                // because it is opened in Append mode, which would otherwise keep its old lines.
                CFG_PATH = Path.Combine(CFG_PATH, "cc_ktrans-tmp" + Conversions.ToString(ANZ) + ".cfg");
                if (File.Exists(CFG_PATH))
                {
                    try
                    {
                        FileSystem.Kill(CFG_PATH);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        Interaction.MsgBox("Fehler beim Löschen der TEMP-Dateien: \r" + CFG_PATH + "\r" + Information.Err().Description, MsgBoxStyle.Critical,
                            "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®");
                        ProjectData.ClearProjectError();
                    }
                }                

                try
                {
                    FNr = FileSystem.FreeFile();
                    // For `-BATCH="C:\t\k.CFG"#D:\out`, Zeile1[1] is `"C:\t\k.CFG"`, and with the
                    // quotes removed it is the template that gets opened.
                    FileSystem.FileOpen(FNr, Strings.Replace(Zeile1[1], "\"", "", 1, -1, CompareMethod.Binary), OpenMode.Input, OpenAccess.Read);
                    FNR1 = FileSystem.FreeFile();
                    FileSystem.FileOpen(FNR1, CFG_PATH, OpenMode.Append, OpenAccess.Write);
                    while (!FileSystem.EOF(FNr))
                    {
                        Satzart = FileSystem.LineInput(FNr);
                        FileSystem.PrintLine(FNR1, Satzart);
                    }

                    FileSystem.FileClose(FNr);
                    // Three lines follow the copied template: the full input path, the output path
                    // built from the output folder and the drawing's file name, and EXEC.
                    FileSystem.PrintLine(FNR1, "DGN_IN=" + DGN + "");
                    DGN1 = Path.Combine(Out_Path, DGN1);
                    FileSystem.PrintLine(FNR1, "DGN_OUT=" + DGN1 + '"');
                    FileSystem.PrintLine(FNR1, "EXEC");
                    FileSystem.FileClose(FNR1);
                    // The path is returned only after every write succeeded; on an exception the
                    // result stays null, and Schritte turns that into an IOException.
                    cc_ktrans_def = CFG_PATH;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            return cc_ktrans_def;
        }

        private void ListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the check result line by line into the report list. When the file exists,
        /// MS_Check returns "" and Split gives one empty entry, so a blank line is added.
        /// </summary>
        private void Button_MSCheck_Click(object sender, EventArgs e)
        {
            string[] R;
            R = Strings.Split(MS_Check(ComboBox_MicroStation.Text), Constants.vbCr, -1, CompareMethod.Binary);
            foreach (string R1 in R)
                ListBox_Report.Items.Add(R1);
        }

        /// <summary>
        /// Returns "&lt;path&gt; nicht gefunden!\r" when Dir finds no file at the path, otherwise
        /// "". Button2_Click trims the trailing "\r" before logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private string MS_Check(string Ustation)
        {
            string MS_Check;
            if (Operators.CompareString(FileSystem.Dir(Ustation, FileAttribute.Normal), "", false) == 0)
            {
                MS_Check = Ustation + " nicht gefunden!\r";
            }
            else
            {
                MS_Check = "";
            }

            return MS_Check;
        }

        private void ComboBox_MicroStation_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the settings row at 290 px when checked and hides it at 0 px when unchecked.
        /// </summary>
        private void CheckBox_Settings_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_Settings.Checked)
            {
                TableLayoutPanel1.RowStyles[2].Height = 290;
                TableLayoutPanel6.Enabled = true;
            }
            else
            {
                TableLayoutPanel1.RowStyles[2].Height = 0;
                TableLayoutPanel6.Enabled = true;
            }
        }

        private void ComboBox_Variante_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focus is used to tell a user's choice apart from the SelectedIndex that
            // INI_Varianten sets in code, which already loads the variant itself.
            if (ComboBox_Variante.Focused)
            {
                var I = new MyComboBoxItem();
                I = (MyComboBoxItem)ComboBox_Variante.Items[ComboBox_Variante.SelectedIndex];
                INI_Load(ProgSettings.INI_Name, I.key);
                ProgSettings.INI_Variante = I.key;
            }
        }

        private void ÎNIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the active INI file in Notepad; the path is quoted for names with spaces.
            Interaction.Shell("notepad \"" + ProgSettings.INI_Name + "\"", AppWinStyle.NormalFocus);
        }

        private void UC_NorvidexStatusBar1_Load(object sender, EventArgs e)
        {
        }

        private void Button_Saveas_Click(object sender, EventArgs e)
        {
            Interaction.MsgBox("Das Speichern einer Jobliste ist noch nicht implementiert!", MsgBoxStyle.Information, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®");
        }
        /// <summary>
        /// Builds one row from the current controls. Columns are: 0 tool, 1 path, 2 filter, 3
        /// recursion as "1" or "0", 4 executable, 5 start parameters, 6 keyin, 7 parameters, 8 log
        /// path. Button2_Click and ListView1_DoubleClick read these positions. The log path is
        /// expanded now, not at run time.
        /// </summary>
        private object AddFile(string Pfad, string Filter, bool Rek, string MDL)
        {
            object AddFile = null;
            var Item = new ListViewItem(MDL);
            
            Item.SubItems.Add(Pfad);
            Item.SubItems.Add(Filter);
            if (Rek)
            {
                Item.SubItems.Add("1");
            }
            else
            {
                Item.SubItems.Add("0");
            }

            Item.SubItems.Add(ComboBox_MicroStation.Text);
            Item.SubItems.Add(TextBox_MSParameter.Text);
            Item.SubItems.Add(TextBox_MDL_Keyin.Text);
            Item.SubItems.Add(TextBox_MDL_Opt.Text);
            Item.SubItems.Add(cc_VariableManager.ExpandString(TextBox_Report.Text));
            // Rows are added without the duplicate check that INI_Load applies to its INPUT_DIR
            // rows.
            ListView1.Items.Add(Item);
            return AddFile;
        }

        /// <summary>
        /// Returns true when some row has the same number of columns as Neu and the same text in
        /// each one. A row that differs only in the filter column, say "*.DGN" against "*.*", does
        /// not count.
        /// </summary>
        private bool Zeile_vorhanden(ListViewItem Neu)
        {
            foreach (ListViewItem L in ListView1.Items)
            {
                int i = 0;
                while (i < L.SubItems.Count && i < Neu.SubItems.Count && L.SubItems[i].Text == Neu.SubItems[i].Text)
                    i++;
                if (i == L.SubItems.Count && i == Neu.SubItems.Count)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The button labels double as a mode switch, because Button_UCF_Click and Button_PCF_Click
        /// choose their -W switch by comparing the text against "UCF" and "PCF".
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                Button_UCF.Text = "Work- space";
                ToolTip1.SetToolTip(Button_UCF, "Workspace CFG-Datei suchen (im Ordner Configuration\\Workspaces)");
                Button_PCF.Text = "Workset";
                ToolTip1.SetToolTip(Button_PCF, "Workset CFG-Datei suchen (im Ordner ..\\Workspaces\\WORKSPACE\\Worksets)");
            }
            else
            {
                Button_UCF.Text = "UCF";
                ToolTip1.SetToolTip(Button_UCF, "UCF-Datei suchen");
                Button_PCF.Text = "PCF";
                ToolTip1.SetToolTip(Button_PCF, "PCF-Datei suchen");
            }
        }

        private void ComboBox_MicroStation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The CONNECT checkbox follows the chosen path: it is checked only for paths that
            // contain "\Program Files\".
            CheckBox1.Checked = Strings.InStr(ComboBox_MicroStation.Text, @"\Program Files\", CompareMethod.Binary) > 0;
        }

        private void Button_Save_Click(object sender, EventArgs e)
        {
            // Takes the text before the first " - " of the selected item, which is the variant key
            // because MyComboBoxItem.ToString joins key and value with " - ". With no variant
            // selected, ProgSettings.INI_Variante is shown instead. The save below still uses
            // ProgSettings.INI_Variante, not this value.
            var V = ComboBox_Variante.SelectedIndex >= 0 ? ComboBox_Variante.Items[ComboBox_Variante.SelectedIndex].ToString().Split(new string[] {" - " }, StringSplitOptions.None)[0] : ProgSettings.INI_Variante;
            Interaction.MsgBox(V, MsgBoxStyle.OkOnly);
            // Saves the current control values into the section of ProgSettings.INI_Variante in
            // the active INI file.
            if (Interaction.MsgBox("Sollen die aktuellen Einstellungen gespeichert werden?" + Constants.vbCr + Constants.vbCr + "INI:" + Constants.vbCr + ProgSettings.INI_Name + Constants.vbCr + Constants.vbCr + "Variante:" + Constants.vbCr + ProgSettings.INI_Variante, MsgBoxStyle.Question | MsgBoxStyle.YesNo, "cc_batch - Stapelverarbeitung für MicroStation - cc_tools®") == MsgBoxResult.Yes)
            {
                INI_Save(ProgSettings.INI_Name, ProgSettings.INI_Variante);
            }
            
        }

        /// <summary>
        /// Start: arbeitet die Liste ab, die angehakten Zeilen oder, wenn keine angehakt ist, alle.
        /// Jede Zeile wird über Pfad, Filter und "rekursiv" zu Zeichnungsdateien aufgelöst; für jede
        /// Zeichnung wird das MicroStation der Zeile mit ihren Startparametern, der Zeichnung und
        /// ihrem Werkzeug gestartet und sein Ende abgewartet. Jeder Schritt und sein Ergebnis gehen
        /// in ListBox_Report und in die Protokolldatei der Zeile.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            var Zeilen = new List<ListViewItem>();
            foreach (ListViewItem X in ListView1.Items)
                if (X.Checked) Zeilen.Add(X);
            if (Zeilen.Count == 0)
                foreach (ListViewItem X in ListView1.Items) Zeilen.Add(X);
            // ANZ counts drawings across all rows. It gives each drawing its own temporary file
            // names in MS_Start and cc_ktrans_def and is the total in the final message.
            long ANZ = 0;
            foreach (var Z in Zeilen)
            {
                // Column positions are the ones AddFile and INI_Load write: 1 path, 4 executable,
                // 8 log path, and "1" in column 3 for recursion.
                string Pfad = Z.SubItems[1].Text, Ustation = Z.SubItems[4].Text, Report = Z.SubItems[8].Text;
                bool Rek = Z.SubItems[3].Text == "1";
                // A row whose executable is missing is logged once and skipped with all of its
                // files.
                string Fehler = MS_Check(Ustation);
                if (Fehler != "")
                {
                    Protokoll(Report, Fehler.TrimEnd('\r'));
                    continue;
                }
                // Dateien returns the matching files sorted; a missing folder is logged and gives
                // an empty list.
                foreach (var DGN in Dateien(Pfad, Z.SubItems[2].Text, Rek, Report))
                {
                    ANZ = ANZ + 1;
                    try
                    {
                        // Each step is a separate run of the executable on the same drawing, so
                        // the keyins "a;b" open the drawing twice. An exception from Schritte or
                        // MS_Start is logged for this drawing only, and the batch goes on.
                        foreach (var Keyins in Schritte(Z.Text, Z.SubItems[6].Text, Z.SubItems[7].Text, DGN, ANZ, Rek, Pfad))
                            MS_Start(Ustation, Z.SubItems[5].Text, DGN, Keyins, ANZ, Report);
                    }
                    catch (Exception ex)
                    {
                        Protokoll(Report, DGN + ": Fehler: " + ex.Message);
                    }
                }
            }

            // The status details show TextBox_Report.Text, not the log paths of the individual
            // rows.
            UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "cc_batch: " + ANZ + " Zeichnung(en) bearbeitet", TextBox_Report.Text, null);
            UC_NorvidexStatusBar1.UpdateStatusBar();
        }

        /// <summary>
        /// Die Zeichnungsdateien einer Zeile: die Dateien in Pfad (mit "rekursiv" auch in den
        /// Unterordnern), deren Name auf Filter passt, mit * und ? und ohne Beachtung der
        /// Groß-/Kleinschreibung wie unter Windows; "*.*" nimmt alle. Ein fehlender Pfad kommt ins Protokoll.
        /// </summary>
        private List<string> Dateien(string Pfad, string Filter, bool Rek, string Report)
        {
            var Liste = new List<string>();
            if (!Directory.Exists(Pfad))
            {
                Protokoll(Report, Pfad + " nicht gefunden!");
                return Liste;
            }
            // "*.*" becomes "*" so that file names without a dot match too.
            if (Filter == "*.*") Filter = "*";
            // "*.DGN" is escaped to "\*\.DGN" and becomes the anchored pattern "^.*\.DGN$", with *
            // matching any run of characters and ? exactly one.
            var Muster = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(Filter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Matching with the regex instead of the GetFiles pattern keeps "*.DGN" from also
            // matching longer extensions such as ".dgnlib", which Windows pattern rules allow for
            // three-letter extensions.
            foreach (var Datei in Directory.GetFiles(Pfad, "*", Rek ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                if (Muster.IsMatch(Path.GetFileName(Datei))) Liste.Add(Datei);
            // Sorting gives a fixed processing order that does not depend on the order the file
            // system returns.
            Liste.Sort(StringComparer.OrdinalIgnoreCase);
            return Liste;
        }

        /// <summary>
        /// Die Schritte für eine Zeichnung, je Schritt die Tastatureingaben, die MicroStation nach dem
        /// Öffnen abarbeitet. Befehlsdatei: keine (die Datei steht als -s in den Startparametern).
        /// KEYIN: die durch ; getrennten Eingaben nacheinander je in einem Schritt, mit führendem *
        /// alle in einem. cc_ktrans: "mdl load" mit der Konfiguration, die cc_ktrans_def für die
        /// Zeichnung schreibt. Sonst: "mdl load" des MDL-Programms mit seinen Parametern.
        /// </summary>
        private List<List<string>> Schritte(string Tool, string Keyin, string Parameter, string DGN, long ANZ, bool Rek, string Quellpfad)
        {
            var S = new List<List<string>>();
            // The tool name from column 0 is compared in upper case.
            switch (Strings.UCase(Tool))
            {
                case "BEFEHLSDATEI":
                    // One empty step: the drawing is opened once without a keyin file, and only a
                    // -s already in the start parameters runs.
                    S.Add(new List<string>());
                    break;
                case "KEYIN":
                    var Einer = new List<string>();
                    // "a;b" gives two steps, [a] and [b]. "*a;b" strips the star and gives one
                    // step, [a, b]. Empty pieces such as "a;;b" are skipped, so an empty keyin
                    // gives no step and MS_Start is not called for the drawing.
                    foreach (var K in Keyin.TrimStart('*').Split(';'))
                    {
                        if (K.Trim() == "") continue;
                        if (Keyin.StartsWith("*")) Einer.Add(K.Trim());
                        else S.Add(new List<string> { K.Trim() });
                    }
                    if (Keyin.StartsWith("*")) S.Add(Einer);
                    break;
                case "CC_KTRANS":
                    // A temporary configuration is written for this drawing, numbered by ANZ.
                    string CFG = cc_ktrans_def(Parameter, DGN, ANZ, Rek, Quellpfad);
                    if (CFG == null) throw new IOException("cc_ktrans-Konfiguration nicht erstellt: " + Parameter);
                    // Keyin "cc_ktrans" with `-BATCH="C:\t\k.CFG"#D:\out` gives `mdl load
                    // cc_ktrans -BATCH="<TEMP>\cc_ktrans-tmp3.cfg"` for drawing 3; the text before
                    // the first "=" is kept as the key.
                    S.Add(new List<string> { "mdl load " + Keyin + " " + Strings.Split(Parameter, "=")[0] + "=\"" + CFG + "\"" });
                    break;
                default:
                    // Keyin "cc_rahmen" with empty parameters becomes "mdl load cc_rahmen" after
                    // the trim, while an empty keyin gives one empty step.
                    S.Add(Keyin == "" ? new List<string>() : new List<string> { Strings.Trim("mdl load " + Keyin + " " + Parameter) });
                    break;
            }
            return S;
        }

        /// <summary>
        /// Ein Schritt: startet Ustation mit den Startparametern, der Zeichnung und, wenn es
        /// Tastatureingaben gibt, einer Befehlsdatei (-s) mit ihnen und "exit"; wartet auf das Ende
        /// und schreibt Aufruf, Ausgaben und Rückgabewert ins Protokoll.
        /// </summary>
        private void MS_Start(string Ustation, string Optionen, string DGN, List<string> Keyins, long ANZ, string Report)
        {
            // Options "-WUu.ucf" and drawing "C:\a b.dgn" give `-WUu.ucf "C:\a b.dgn"`, and the
            // trim removes the leading space when the options are empty.
            string Argumente = Strings.Trim(Optionen + " \"" + DGN + "\"");
            if (Keyins.Count > 0)
            {
                // The keyin file is numbered by drawing, so the steps of one drawing reuse it;
                // each run finishes before the next one writes it.
                string Befehle = Path.Combine(Path.GetTempPath(), "cc_batch-tmp" + ANZ + ".txt");
                // "exit" is added to the caller's list as the last line, so the program closes
                // once the keyins have run.
                Keyins.Add("exit");
                File.WriteAllLines(Befehle, Keyins.ToArray());
                Argumente = Argumente + " -s\"" + Befehle + "\"";
            }
            Protokoll(Report, "Start: " + Ustation + " " + Argumente);
            var Ausgabe = new List<string>();
            var P = new System.Diagnostics.Process();
            // The path is made absolute. Shell execution is off, which redirection needs.
            P.StartInfo = new System.Diagnostics.ProcessStartInfo(Path.GetFullPath(Ustation), Argumente) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            // One handler collects both standard output and standard error. The lock is there
            // because the lines arrive on other threads, and empty lines are dropped.
            System.Diagnostics.DataReceivedEventHandler Zeile = (s, a) => { if (!string.IsNullOrEmpty(a.Data)) lock (Ausgabe) Ausgabe.Add(a.Data); };
            P.OutputDataReceived += Zeile;
            P.ErrorDataReceived += Zeile;
            P.Start();
            P.BeginOutputReadLine();
            P.BeginErrorReadLine();
            // Closing standard input right away gives the child an end of input instead of a pipe
            // that stays open.
            P.StandardInput.Close();
            while (!P.WaitForExit(100)) Application.DoEvents();
            // WaitForExit without a timeout also waits until the asynchronous readers reach the
            // end of both streams, so Ausgabe is complete before it is logged.
            P.WaitForExit();
            foreach (var A in Ausgabe) Protokoll(Report, "  " + A);
            // Logs the exit code together with the drawing's file name.
            Protokoll(Report, "Ende: " + Path.GetFileName(DGN) + " Rückgabewert " + P.ExitCode);
        }

        /// <summary>
        /// Eine Zeile ins Protokoll: in ListBox_Report und, mit Datum und Uhrzeit, an die
        /// Protokolldatei Datei (wenn angegeben).
        /// </summary>
        private void Protokoll(string Datei, string Text)
        {
            ListBox_Report.Items.Add(Text);
            // Scrolls so that the newest line is visible.
            ListBox_Report.TopIndex = ListBox_Report.Items.Count - 1;
            // An empty log path writes to the list only.
            if (Datei == "") return;
            try
            {
                // Each file line is "dd.MM.yyyy HH:mm:ss;" followed by the text and CRLF, so the
                // file can be read with ";" as the field separator.
                File.AppendAllText(Datei, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ";" + Text + "\r\n");
            }
            catch (Exception ex)
            {
                // A failed write is shown in the list only, and the batch goes on.
                ListBox_Report.Items.Add("Protokolldatei " + Datei + ": " + ex.Message);
            }
        }

        /// <summary>
        /// "Löschen" beim Report: löscht die Protokolldatei und leert ListBox_Report.
        /// </summary>
        private void Button_ReportClear_Click(object sender, EventArgs e)
        {
            // The path is expanded as in Button_ReportShow_Click; a missing file is simply not
            // deleted, and the list is cleared in either case.
            string Datei = cc_VariableManager.ExpandString(TextBox_Report.Text);
            if (File.Exists(Datei)) File.Delete(Datei);
            ListBox_Report.Items.Clear();
            UC_NorvidexStatusBar1.AddMessage(NorvidexStatusBar.MessageErrorLevel.Info, "Protokolldatei gelöscht:", Datei, null);
            UC_NorvidexStatusBar1.UpdateStatusBar();
        }
    }
}
