/*
 * Drives the coordinate import: the user loads a variant ini, picks a variant, collects coordinate
 * files in a list and starts an import that FormImportPoints runs as a modal dialog. The
 * constructor reads ProgramData and the Cinimanager in ini to set up the controls, fills lists of
 * running and installed CAD programs from the process table and the registry Uninstall keys, and
 * adapts the layout to the host mode in ProgramData.CADProgram. Loading another variant ini
 * through the File menu rebuilds the variant combo box and empties the file list, because each
 * file row carries the variant name it was added under. During an import every drawFeedback event
 * feeds the CReportCollector and redraws the whole report box; in CoordTransfer mode the
 * transferred points are then read back into TransferPointsList. SaveSettings copies the control
 * values into the user settings and writes them only when a variant ini is loaded.
 */
using calmeno;
using calmeno.Dialogs;
using calmeno.NorvidexControls;
using norlera.IniManager;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using LicenseManager = calmeno.LicenseManager;

namespace norlera
{
    /// <summary>
    /// All state lives in instance fields; ini and reportCollector are shared by every handler,
    /// while ProgramData supplies process-wide values such as the ini file name, its found flag,
    /// the host mode and the start parameters, which several handlers both read and write.
    /// </summary>
    public class Kor2CadUserControl : UserControl
    {
        /// <summary>
        /// Gives access to the variant ini through ini.program and to the user settings through
        /// ini.user.usersettings. It is created once in the constructor; the load handlers switch
        /// its variant file with IniSetVariantsFile instead of creating a new manager.
        /// </summary>
        private IniManager.Cinimanager ini;
        /// <summary>
        /// Win32 status codes and a buffer size for the registry calls below. The enumeration loop
        /// compares results against 0 and NoMoreEntries, and BufferMaxLength sets the capacity of
        /// the subkey name buffer in characters.
        /// </summary>
        public const int Success = 0;
        public const int FileNotFound = 2;
        public const int AccessDenied = 5;
        public const int InvalidParameter = 87;
        public const int MoreData = 234;
        public const int NoMoreEntries = 259;
        public const int MarkedForDeletion = 1018;
        public const int BufferMaxLength = 2048;

        /// <summary>
        /// Result of the last import in CoordTransfer mode, taken from
        /// FormImportPoints.TransferedPointsList after the dialog closes. It stays null until such
        /// an import has run, and each later run replaces it rather than adding to it.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<double[], string[]>[] TransferPointsList;

        /// <summary>
        /// Holds the reports of one import run. Both start handlers create a fresh instance before
        /// attaching the feedback handler, so counts never carry over between runs; it is null
        /// until the first run.
        /// </summary>
        private CReportCollector reportCollector;

        /// <summary>
        /// Filled by the constructor's screen search and printed as the last line of the info box;
        /// it stays empty when the panel's position lies on no screen.
        /// </summary>
        private string aboutBox_Monitorinfo = "";
        private IContainer components;

        private GroupBox groupBox_ImportFiles;
        private DateTimePicker dateTimePicker1;
        private Label label_Date;
        private Label label_AdditionText;
        private TextBox textBox_AdditionalText;
        private Label label_Variants;
        private ComboBox comboBox_Variants;
        private NorvidexMenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private Button button_Start;
        private GroupBox groupBox_RunningPrograms;
        private GroupBox groupBox_InstalledPrograms;
        private ListView listView_InstalledPrograms;
        private ColumnHeader lV_IP_column_Name;
        private ColumnHeader lV_IP_column_Path;
        private ListView listView_RunningPrograms;
        private ColumnHeader lV_RP_column_Name;
        private ColumnHeader lV_RP_column_Path;
        private ListView listView_ImportedFiles;
        private ColumnHeader lV_IF_columnName;
        private ColumnHeader lV_IF_columnVariant;
        private ColumnHeader lV_IF_columnPath;
        private Button button_MonitoredStart;
        private Label label_StartedFrom;
        private ToolTip toolTipLong;
        private ToolStripMenuItem variantendateiLadenToolStripMenuItem;
        private ToolStripMenuItem neueVariantendateiErstellenToolStripMenuItem;
        private ToolStripMenuItem programmBeendenToolStripMenuItem;
        private Label label_LoadedVariantIni;
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel3;
        private Button button_LoadFile;
        private Button button_RemoveFile;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel4;
        private Panel panel5;
        private RichTextBox richTextBox_ErrorReports;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem openInTextEditorToolStripMenuItem;
        private ToolStripMenuItem saveAsRTFFileToolStripMenuItem;
        private ToolStripMenuItem variantendateiSpeichernUnterToolStripMenuItem;
        private ComboBox comboBox_Scale;
        private Label label_Scale;
        private CheckBox checkBox_ZoomAroundLastImport;
        private Label label_ScaleCalculated;
        private TableLayoutPanel tableLayoutPanel5;
        private Panel panel6_LoadedVariantText;
        private TableLayoutPanel tableLayoutPanel6_VariantComboBox;

        /// <summary>
        /// Native declarations used only by the third pass of GetInstalledCADApplications, which
        /// needs the KEY_WOW64_64KEY view flag in the access mask; the managed Registry calls in
        /// the other passes pass no view flag.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int RegOpenKeyExW(
          UIntPtr hKey,
          string subKey,
          uint options,
          int sam,
          out UIntPtr phkResult);

        /// <summary>
        /// Returns 0 and fills nameBuffer with the subkey name at index, or NoMoreEntries once
        /// index passes the last subkey; bufferLength counts characters.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegEnumKeyW(UIntPtr keyBase, int index, StringBuilder nameBuffer, int bufferLength);

        /// <summary>
        /// CharSet.None with ExactSpelling false makes the runtime bind to the ANSI entry point, so
        /// lpData receives single-byte text. lpcbData goes in as the buffer size in bytes and comes
        /// back holding the size actually written.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.None, ExactSpelling = false)]
        public static extern int RegQueryValueEx(
          UIntPtr hKey,
          string lpValueName,
          int lpReserved,
          ref uint lpType,
          StringBuilder lpData,
          ref uint lpcbData);

        /// <summary>
        /// Predefined root key handles and access rights with the values the Win32 registry API
        /// defines. Only HKEY_LOCAL_MACHINE, KEY_READ and KEY_WOW64_64KEY are used in this class,
        /// the last two combined for a read in the 64-bit view.
        /// </summary>
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(2147483649U);
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(2147483650U);
        public static int KEY_QUERY_VALUE = 1;
        public static int KEY_READ = 131097;
        public static int KEY_SET_VALUE = 2;
        public static int KEY_CREATE_SUB_KEY = 4;
        public static int KEY_ENUMERATE_SUB_KEYS = 8;
        public static int KEY_WOW64_64KEY = 256;
        public static int KEY_WOW64_32KEY = 512;
        public static int RRF_RT_REG_SZ = 2;

        /// <summary>
        ///  Liefert die obere linke Ecke des Arbeitsbereiches in Bildschirmkoordinaten.
        /// </summary>
        public Point Location
        {
            get
            {
                // Hides Control.Location: code in this class gets the screen position of
                // tableLayoutPanel1, which is docked below the menu strip, and places its dialogs
                // at that point moved 20 pixels down.
                return this.PointToScreen(tableLayoutPanel1.Location);
            }
        }

        /// <summary>
        /// Order matters here: the designer controls must exist before anything else, ini must be
        /// built before scales, variants and settings are read from it, and the host-mode switch
        /// runs after the ini-file check, so the CoordTransfer and None cases set the start
        /// buttons' Enabled state regardless of that check.
        /// </summary>
        public Kor2CadUserControl()
        {
            InitializeComponent();

            // Loading the logo is allowed to fail; any exception leaves the picture box empty.
            try
            {
                pictureBox1.Image = cc_constants.cc_norvidex_logo_small;
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            }
            catch
            {
            }

            // The caption comes from the FormHeadline template with its {DIALOGNAME} placeholder
            // filled in.
            this.Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Hauptdialog");

            // Without a variant ini every control that needs one is disabled and the tooltip
            // points to the File menu; both file-load handlers later enable the same six controls
            // again.
            if (ProgramData.IniProgramFileFound == false)
            {
                label_LoadedVariantIni.Text = "Varianten ini nicht gefunden! : " + ProgramData.IniProgramFileName;
                this.toolTipLong.SetToolTip(label_LoadedVariantIni, "Bitte wählen Sie über das Menü \"Datei->Variantendatei laden\" die korrekte ini aus.");
                button_MonitoredStart.Enabled = false;
                button_Start.Enabled = false;
                comboBox_Variants.Enabled = false;
                groupBox_ImportFiles.Enabled = false;
                textBox_AdditionalText.Enabled = false;
                dateTimePicker1.Enabled = false;
            }
            else
            {
                label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgramData.IniProgramFileName;
                this.toolTipLong.SetToolTip(label_LoadedVariantIni, "");
                button_MonitoredStart.Enabled = true;
                button_Start.Enabled = true;
                comboBox_Variants.Enabled = true;
                groupBox_ImportFiles.Enabled = true;
                textBox_AdditionalText.Enabled = true;
                dateTimePicker1.Enabled = true;
            }

            // Created after the found check; from here on scales, variants and user settings are
            // all read through this manager.
            this.ini = new IniManager.Cinimanager(ProgramData.ProgramName, "", ProgramData.IniProgramFileName);

            // The report box is read-only and styled once here. Every import run and every
            // feedback redraw clears it and writes the header line again, and the double-click
            // handler and the context menu open or save its RTF content.
            richTextBox_ErrorReports.ReadOnly = true;
            richTextBox_ErrorReports.BackColor = tableLayoutPanel4.BackColor;
            richTextBox_ErrorReports.SelectionColor = Color.Black;
            richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            richTextBox_ErrorReports.SelectedText = "Importbericht:\n";
            richTextBox_ErrorReports.DoubleClick += new EventHandler(this.richTextBox_ErrorReports_DoubleClick);
            richTextBox_ErrorReports.ContextMenuStrip = this.contextMenuStrip1;

            // Monitor herausfinden auf dem das Hauptfenster geöffnet wird.
            for (int m = 0; m < System.Windows.Forms.Screen.AllScreens.Length; m++)
            {
                // A screen counts when the panel's screen position lies inside its bounds with a
                // 10-pixel margin at the right and bottom and 18 pixels of slack above the top;
                // the first such screen wins. Example: bounds 0 to 1920 by 0 to 1080 and a
                // position of (1915, 300) fail, because 1915 is not below 1910.
                if (Location.X < System.Windows.Forms.Screen.AllScreens[m].Bounds.Right - 10 && Location.Y < System.Windows.Forms.Screen.AllScreens[m].Bounds.Bottom - 10 &&
                    Location.X >= System.Windows.Forms.Screen.AllScreens[m].Bounds.Left && Location.Y > System.Windows.Forms.Screen.AllScreens[m].Bounds.Top - 18)
                {
                    // m + 1 turns the zero-based index into the number shown to the user, so the
                    // second of three screens reads [2 von 3].
                    this.aboutBox_Monitorinfo = ProgramData.ProgramName + " wurde auf Monitor [" + (m + 1).ToString() + " von " + System.Windows.Forms.Screen.AllScreens.Length.ToString() + "] gestartet.\r\n";
                    break;
                }
            }

            // The direction differs between these lines: the date goes from the picker, which
            // still holds its default current value, into the settings, while the additional text
            // and the zoom flag go from the settings into the controls.
            this.ini.user.usersettings.datetime = this.dateTimePicker1.Value;
            this.textBox_AdditionalText.Text = this.ini.user.usersettings.additionalText;
            this.checkBox_ZoomAroundLastImport.Checked = this.ini.user.usersettings.ZoomOnLastImport;

            // Scale choices come from the variant ini; when it defines none, 1000 is the only
            // item.
            if (ini.program.Scales != null)
            {
                this.comboBox_Scale.Items.AddRange(ini.program.Scales);
            }
            else
            {
                this.comboBox_Scale.Items.Add(1000); // emergency case
            }
            // Assigning a text that differs from the empty box raises TextChanged, so
            // comboBox_Scale_TextChanged computes ini.program.ScaleCurrent and the label right
            // here. An empty stored choice raises nothing and leaves the label at its designer
            // text "=".
            this.comboBox_Scale.Text = this.ini.user.usersettings.UserChoiceScale;

            // Names are added in ini order, so a combo index is also an index into
            // ini.program.inivariants; button_LoadFile_Click and FormProperties rely on that
            // match.
            this.comboBox_Variants.Items.Clear();
            for (int v = 0; v < ini.program.inivariants.Count; v++)
            {
                this.comboBox_Variants.Items.Add(ini.program.inivariants[v].VariantName);
            }
            // Needs at least one variant in the list; with an empty list this assignment throws.
            this.comboBox_Variants.SelectedIndex = 0;

            // Prüfe ob Startparameter übergeben wurden.
            if (ProgramData.StartParameter.Count > 0)
            {
                // Im Moment ist der einzige bedeutsame Parameter der Variantenname.
                foreach (string param in ProgramData.StartParameter)
                {
                    // Every parameter is compared in upper case against every entry, so when
                    // several parameters name variants the last match wins. Example: parameters
                    // "a" and "B" with variants A and B select B.
                    for (int i = 0; i < comboBox_Variants.Items.Count; i++)
                    {
                        if (param.ToUpper() == comboBox_Variants.Items[i].ToString().ToUpper())
                        {
                            // Setze die übergebene Variante.
                            this.comboBox_Variants.SelectedIndex = i;
                        }
                    }
                }
            }

            // ListView_RunningPrograms mit bereits gestarteten CAD Programmen befüllen.
            Process[] processes = System.Diagnostics.Process.GetProcesses();

            foreach (Process proc in processes)
            {
                // Mono reads the name from the running process: one that has ended meanwhile has none.
                string procName = "";
                try { procName = proc.ProcessName; } catch (InvalidOperationException) { }
                // Only processes with one of the two CAD process names are listed, each with its
                // window title and main module path. Reading MainModule can throw for a process
                // this one may not inspect, and the empty catch then skips that entry.
                if (procName == "ustation")
                {
                    // We must make sure that the subProcess is not null.
                    try
                    {
                        ListViewItem item_temp = new ListViewItem(proc.MainWindowTitle.ToString());
                        item_temp.SubItems.Add(proc.MainModule.FileName.ToString());
                        this.listView_RunningPrograms.Items.Add(item_temp);
                    }
                    catch
                    {
                    }
                }

                // Same listing for the second process name; a process has one name, so at most one
                // of the two checks adds it.
                if (procName == "acad")
                {
                    // We must make sure that the subProcess is not null.
                    try
                    {
                        ListViewItem item_temp = new ListViewItem(proc.MainWindowTitle.ToString());
                        item_temp.SubItems.Add(proc.MainModule.FileName.ToString());
                        this.listView_RunningPrograms.Items.Add(item_temp);
                    }
                    catch
                    {
                    }
                }
            }

            // ListView_InstalledPrograms mit vorhandenen CAD Programmen befüllen.
            List<Kor2CadUserControl.TCADAPPLICATION> _knownCadApplications = GetInstalledCADApplications("AutoCAD");
            // Duplicates are dropped only inside one GetInstalledCADApplications call, so an entry
            // whose display name contains two of the four search words appears once per matching
            // word. An unexpected RegEnumKeyW result makes a call throw, and nothing in the
            // constructor catches it.
            _knownCadApplications.AddRange((IEnumerable<Kor2CadUserControl.TCADAPPLICATION>)this.GetInstalledCADApplications("MicroStation"));
            _knownCadApplications.AddRange((IEnumerable<Kor2CadUserControl.TCADAPPLICATION>)this.GetInstalledCADApplications("Autodesk"));
            _knownCadApplications.AddRange((IEnumerable<Kor2CadUserControl.TCADAPPLICATION>)this.GetInstalledCADApplications("Bentley"));
            foreach (Kor2CadUserControl.TCADAPPLICATION knownCadApplication in _knownCadApplications)
            {
                // Each entry becomes a row with its display name and install location in the two
                // columns of the installed list.
                ListViewItem item = new ListViewItem(knownCadApplication.displayName);
                item.SubItems.Add(knownCadApplication.installedLocation);
                this.listView_InstalledPrograms.Items.Add(item);
            }

            // The host mode decides what the start buttons do: CoordTransfer relabels both for a
            // point transfer, standalone mode leaves only the monitored start usable, and the two
            // CAD host cases change just the label. Any other value leaves the label at its
            // designer text.
            switch (ProgramData.CADProgram)
            {
                case LicenseManager.ECADprogram.CoordTransfer:
                    label_StartedFrom.Text = "Gestartet für Koordinatentransfer";
                    button_MonitoredStart.Enabled = true;
                    button_Start.Enabled = true;
                    button_Start.Text = "Transfer";
                    button_MonitoredStart.Text = "Überwachter Transfer";
                    toolTipLong.SetToolTip(button_Start, "Verarbeite Koordinatendateien und übertrage die Punkte an das Programm, das norlera startete.");
                    toolTipLong.SetToolTip(button_MonitoredStart, "Verarbeite Koordinatendateien und überwache den Transfer der Punkte.");
                    break;

                case LicenseManager.ECADprogram.None:
                    label_StartedFrom.Text = "Gestartet als eigenständige Anwendung";
                    button_MonitoredStart.Enabled = true;
                    button_Start.Enabled = false;
                    break;

                case LicenseManager.ECADprogram.AutoCAD:
                    label_StartedFrom.Text = "Gestartet aus AutoCAD";
                    break;

                case LicenseManager.ECADprogram.MicroStation:
                    label_StartedFrom.Text = "Gestartet aus MicroStation";
                    break;
            }

            // When hosted, the lists of running and installed programs are hidden and the table
            // drops its last two rows, so the control starts 320 pixels lower than the stored
            // StartHeight; SaveSettings adds those 320 back. The minimum heights 320 and 640 are
            // the same offsets the start handlers subtract when sizing the import window.
            if (ProgramData.CADProgram != LicenseManager.ECADprogram.None)
            {
                this.groupBox_InstalledPrograms.Hide();
                this.groupBox_RunningPrograms.Hide();

                this.tableLayoutPanel1.RowCount = 3;

                this.Size = new System.Drawing.Size(this.ini.user.usersettings.StartWidth, this.ini.user.usersettings.StartHeight - 320);
                this.MinimumSize = new System.Drawing.Size(600, 320);
            }
            else
            {
                this.Size = new System.Drawing.Size(this.ini.user.usersettings.StartWidth, this.ini.user.usersettings.StartHeight);
                this.MinimumSize = new System.Drawing.Size(600, 640);
            }

            // Lade programdata Infos in das Datei- Dropdownmenu.
            this.Set_CC_DEF_USER_MenuEntries();
        }

        /// <summary>
        /// Rebuilds the File menu. It holds the three fixed entries, then every *.ini below
        /// CC_DEF_USER in all subfolders that contains a "[norlera\Variants]" line, set between
        /// separators, and "Programm Beenden" always last. Only the constructor calls this, so the
        /// list reflects the files present when the control was created.
        /// </summary>
        private void Set_CC_DEF_USER_MenuEntries()
        {
            // Lade programdata Infos in das Datei- Dropdownmenu.
            string cc_def_user = calmeno.Utilities.VariableManager.GetVariable("CC_DEF_USER").parsed;
            // Clearing and re-adding keeps the three fixed entries first; the exit entry drops out
            // here and is appended again at the end.
            this.fileToolStripMenuItem.DropDownItems.Clear();
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]{
                this.variantendateiLadenToolStripMenuItem,
                this.variantendateiSpeichernUnterToolStripMenuItem,
                this.neueVariantendateiErstellenToolStripMenuItem});

            // Without the CC_DEF_USER folder the menu holds only the fixed entries and the exit
            // entry.
            if (System.IO.Directory.Exists(cc_def_user))
            {
                string[] cc_RSCFile_Files = new string[0];

                // Any exception from the recursive search is shown to the user and leaves the
                // array empty, so no file entries and no separators are added.
                try
                {
                    cc_RSCFile_Files = System.IO.Directory.GetFiles(cc_def_user, "*.ini", System.IO.SearchOption.AllDirectories);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Fehler beim Laden der Anwender-Konfigurationsdatei.\nFehlernachricht: " + exc.Message);
                }

                if (cc_RSCFile_Files != null && cc_RSCFile_Files.Length > 0)
                {
                    // The extra bottom margin and the first separator are added as soon as any ini
                    // is found, even if none of the files turns out to hold variants.
                    neueVariantendateiErstellenToolStripMenuItem.Margin = new Padding(0, 0, 0, 10);
                    this.fileToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    foreach (string file in cc_RSCFile_Files)
                    {
                        // Each file is read line by line until a line contains the section name in
                        // any letter case; the first hit ends the read.
                        StreamReader sr = File.OpenText(file);

                        bool variants = false;
                        string str_temp = null;
                        while ((str_temp = sr.ReadLine()) != null)
                        {
                            if (str_temp.ToUpper().Contains("[norlera\\Variants]".ToUpper()))
                            {
                                variants = true;
                                break;
                            }
                        }
                        sr.Close();

                        if (variants)
                        {
                            ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
                            toolStripMenuItem2.Name = "ccdefuserFilesToolStripMenuItem";
                            toolStripMenuItem2.Size = new System.Drawing.Size(222, 22);
                            toolStripMenuItem2.Text = file.Replace(cc_def_user, "");
                            toolStripMenuItem2.Click += new System.EventHandler(this.ccdefuserFilesToolStripMenuItem_Click);
                            this.fileToolStripMenuItem.DropDownItems.Add(toolStripMenuItem2);
                        }
                    }
                    this.fileToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                }
            }
            this.fileToolStripMenuItem.DropDownItems.Add(this.programmBeendenToolStripMenuItem);
        }

        /// <summary>
        /// Turns the menu text back into a full path and, if the file still exists, loads it as the
        /// variant file. Unlike the load dialog it does not call IsVariantsIni; the only check for
        /// variants is the section scan made when the menu was built.
        /// </summary>
        private void ccdefuserFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selected_Item = (ToolStripMenuItem)sender;
            string str_temp = calmeno.Utilities.VariableManager.GetVariable("CC_DEF_USER").parsed + selected_Item.Text;
            if (System.IO.File.Exists(str_temp))
            {
                // The existing manager is pointed at the chosen file; the variant list read
                // further down comes from it.
                this.ini.IniSetVariantsFile(str_temp);

                // Writes the current date and additional text into the user settings right after
                // the switch.
                this.ini.user.usersettings.datetime = this.dateTimePicker1.Value;
                this.ini.user.usersettings.additionalText = this.textBox_AdditionalText.Text;

                // Updates the process-wide name and flag that propertiesToolStripMenuItem_Click,
                // infoToolStripMenuItem_Click and SaveSettings test.
                ProgramData.IniProgramFileName = str_temp;
                ProgramData.IniProgramFileFound = true;
                this.label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgramData.IniProgramFileName;
                this.toolTipLong.SetToolTip(this.label_LoadedVariantIni, "");
                this.button_MonitoredStart.Enabled = true;
                this.button_Start.Enabled = true;
                this.comboBox_Variants.Enabled = true;
                this.groupBox_ImportFiles.Enabled = true;
                this.textBox_AdditionalText.Enabled = true;
                this.dateTimePicker1.Enabled = true;

                // Rebuilt as in the constructor and reset to the first variant; the list must not
                // be empty for the index assignment.
                this.comboBox_Variants.Items.Clear();
                for (int v = 0; v < ini.program.inivariants.Count; v++)
                {
                    this.comboBox_Variants.Items.Add(ini.program.inivariants[v].VariantName);
                }
                this.comboBox_Variants.SelectedIndex = 0;

                // Lösche alle bereits importierten Koordinatendateien,
                // die Variante der geladenen Dateien stimmt evtl. nicht mehr.
                this.listView_ImportedFiles.Items.Clear();
            }
        }

        /// <summary>
        /// Opens FormProperties for the selected variant, reloads the variants with LoadVariants
        /// after the dialog closes, restores the selection by index and marks every file row whose
        /// variant name is no longer in the list.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Two separate checks rather than if and else; the message box leaves
            // IniProgramFileFound unchanged, so only one of the two blocks runs.
            if (!ProgramData.IniProgramFileFound)
            {
                // Meldung bei fehlendem Variantenfile.
                NorvidexMessageBox msgbox = new NorvidexMessageBox();

                Point temp_loc = this.Location;
                temp_loc.Y += 20;
                temp_loc.X = temp_loc.X;

                msgbox.SetLocation(temp_loc);
                msgbox.SetIcon(SystemIcons.Information.Handle);
                msgbox.SetText("Es wurde keine Variantendatei geladen.\nBitte laden Sie zuerst über das Menü \"Datei->Variantendatei laden\" eine Variantendatei.");
                msgbox.SetCaption("Keine Variantendatei geladen.");
                msgbox.ShowDialog();
            }

            if (ProgramData.IniProgramFileFound)
            {
                Point temp_loc = this.Location;
                temp_loc.Y += 20;
                // The dialog receives the combo index, which equals the variant's index in
                // ini.program.inivariants; it gets this control's width and is placed 20 pixels
                // below Location.
                FormProperties frm_prop = new FormProperties(this.comboBox_Variants.SelectedIndex);
                frm_prop.Size = new System.Drawing.Size(this.Width, frm_prop.Height);
                frm_prop.StartPosition = FormStartPosition.Manual;
                frm_prop.Location = temp_loc;
                frm_prop.ShowDialog();

                // Lade die Varianten erneut.
                ini.program.LoadVariants();

                // The old index is restored only if it still exists. Example: index 3 and a
                // reloaded list of three variants, indices 0 to 2, leave the selection on 0; with
                // five variants index 3 comes back.
                int index = comboBox_Variants.SelectedIndex;
                comboBox_Variants.Items.Clear();
                for (int u = 0; u < ini.program.inivariants.Count; u++)
                {
                    this.comboBox_Variants.Items.Add(ini.program.inivariants[u].VariantName);
                }
                this.comboBox_Variants.SelectedIndex = 0;
                if (comboBox_Variants.Items.Count > index)
                {
                    this.comboBox_Variants.SelectedIndex = index;
                }

                // A row's text is the variant name stored when the file was added. found ends up
                // true only when no combo entry has that name; such rows are coloured red with an
                // explanatory tooltip, matching rows are reset to white. With
                // UseItemStyleForSubItems off, the colour applies to the variant cell alone.
                for (int u = 0; u < listView_ImportedFiles.Items.Count; u++)
                {
                    bool found = true;

                    for (int i = 0; i < comboBox_Variants.Items.Count; i++)
                    {
                        if (listView_ImportedFiles.Items[u].Text == comboBox_Variants.Items[i].ToString())
                        {
                            found = false;
                        }
                    }

                    if (found == true)
                    {
                        listView_ImportedFiles.Items[u].UseItemStyleForSubItems = false;
                        listView_ImportedFiles.Items[u].BackColor = Color.Red;
                        listView_ImportedFiles.Items[u].ToolTipText = "Die von dieser Datei verwendete Variante konnte nicht mehr gefunden werden!\nKoordinatenimport bei dieser Datei nicht möglich.";
                    }
                    else
                    {
                        listView_ImportedFiles.Items[u].UseItemStyleForSubItems = false;
                        listView_ImportedFiles.Items[u].BackColor = Color.White;
                        listView_ImportedFiles.Items[u].ToolTipText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Adds the chosen files under the selected variant; its Filefilter and Path come from
        /// ini.program.inivariants at the combo index, which must be valid.
        /// </summary>
        private void button_LoadFile_Click(object sender, EventArgs e)
        {
            // https://msdn.microsoft.com/en-us/library/system.windows.forms.openfiledialog.aspx
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = true;

            string filefilter = ini.program.inivariants[comboBox_Variants.SelectedIndex].Filefilter;
            // A bare extension gets a wildcard prefix: "csv" becomes "*.csv", while "*.txt" or
            // ".dat" stay as written because they already contain a star or a dot.
            if (!filefilter.Contains(".") && !filefilter.Contains("*"))
            {
                filefilter = "*." + filefilter;
            }

            openFileDialog1.Title = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Öffne " + filefilter + " Koordinatendatei/n");
            // Example with "*.csv": the filter reads "*.csv Dateien|*.csv|Alle Dateien|*.*", two
            // choices with the variant's own filter first.
            openFileDialog1.Filter = filefilter + " Dateien|" + filefilter + "|Alle Dateien|*.*";
            openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

            // The working directory is only a fallback: the variant's Path, expanded by both
            // variable helpers, replaces it, and any exception during expansion keeps the
            // fallback.
            try
            {
                string initialDirectory = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(
                    calmeno.Utilities.VariableManager.ExpandString(ini.program.inivariants[comboBox_Variants.SelectedIndex].Path));
                openFileDialog1.InitialDirectory = initialDirectory;
            }
            catch
            {
            }

            // Multiselect lets one dialog add several files; cancelling adds nothing.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (String file in openFileDialog1.FileNames)
                {
                    // Add koordinatenfiles.
                    ListViewItem item = new ListViewItem(ini.program.inivariants[comboBox_Variants.SelectedIndex].VariantName);
                    // Column order is variant name, file name, directory;
                    // listView_ImportedFiles_openfile reads SubItems[1] and SubItems[2], and
                    // propertiesToolStripMenuItem_Click compares the row text. Nothing stops the
                    // same file from being added twice.
                    item.SubItems.Add(Path.GetFileName(file));
                    item.SubItems.Add(Path.GetDirectoryName(file));
                    this.listView_ImportedFiles.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Removes every selected row from the import list.
        /// </summary>
        private void button_RemoveFile_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listView_ImportedFiles.SelectedItems)
            {
                this.listView_ImportedFiles.Items.Remove(item);
            }
        }

        /// <summary>
        /// Starts a run in which FormImportPoints receives false as its third argument;
        /// button_Start_Click does the same with true. Both reset the report box and the collector
        /// first, so the feedback handler only sees reports of the current run.
        /// </summary>
        private void button_MonitoredStart_Click(object sender, EventArgs e)
        {
            // Lösche die ReportTextBox.
            this.richTextBox_ErrorReports.Clear();
            this.richTextBox_ErrorReports.SelectionColor = Color.Black;
            this.richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            this.richTextBox_ErrorReports.SelectedText = "Importbericht:\n";

            // Starte Reportkollektor neu.
            this.reportCollector = new CReportCollector();

            if (this.listView_ImportedFiles.Items.Count > 0)
            {
                // Reloads the variants from the ini before the dialog is given ini.
                this.ini.program.LoadVariants();

                Point temp_loc = this.Location;
                temp_loc.Y += 20;

                FormImportPoints importedPointsWindow = new FormImportPoints(this.listView_ImportedFiles.Items, this.ini, false);
                if (ProgramData.CADProgram != LicenseManager.ECADprogram.None)
                {
                    // The dialog grows by however much this control exceeds its minimum height.
                    // Example: standalone at a height of 800 adds 160 pixels; hosted at 500 adds
                    // 180.
                    importedPointsWindow.Size = new System.Drawing.Size(this.Width, importedPointsWindow.Height + this.Size.Height - 320);
                }
                else
                {
                    importedPointsWindow.Size = new System.Drawing.Size(this.Width, importedPointsWindow.Height + this.Size.Height - 640);
                }
                importedPointsWindow.StartPosition = FormStartPosition.Manual;
                importedPointsWindow.Location = temp_loc;

                // The handler is attached before ShowDialog, which blocks until the dialog closes;
                // every feedback event during the run triggers a full redraw of the report box.
                importedPointsWindow.drawFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(this.importedPointsWindow_drawFeedback);
                importedPointsWindow.ShowDialog();

                // Transferiere die Punktdaten an das aufgabenlösende Programm.
                if (ProgramData.CADProgram == LicenseManager.ECADprogram.CoordTransfer)
                {
                    // Read after the dialog has closed, whatever the dialog result was, so it
                    // holds whatever the dialog left in TransferedPointsList.
                    this.TransferPointsList = importedPointsWindow.TransferedPointsList;
                }
            }
            else
            {
                calmeno.Dialogs.NorvidexMessageBox msgbox = new calmeno.Dialogs.NorvidexMessageBox();
                msgbox.SetIcon(SystemIcons.Information.Handle);
                msgbox.SetText("Sie haben keine Koordinatendateien geladen.");
                msgbox.SetCaption("Keine Dateien geladen.");
                // Puts the message box's bottom-right corner on the bottom-right corner of
                // button_MonitoredStart: X is the button's screen X minus the box width plus the
                // button width, and Y follows the same pattern with heights.
                msgbox.SetLocation(this.panel5.PointToScreen(this.button_MonitoredStart.Location).X - msgbox.Size.Width + this.button_MonitoredStart.Width,
                    this.panel5.PointToScreen(this.button_MonitoredStart.Location).Y - msgbox.Size.Height + this.button_MonitoredStart.Height);
                msgbox.ShowDialog();
            }
        }

        /// <summary>
        /// Adds the report from the event, then rebuilds the whole box from the collector: summary
        /// lines for critical errors, errors and warnings, every info report, then one section each
        /// for critical errors, errors, warnings and notifications, each after a rule line. Every
        /// piece of text takes the colour and font set just before it, because SelectedText inserts
        /// at the caret using the current selection style.
        /// </summary>
        private void importedPointsWindow_drawFeedback(object sender, cc_toolsFeedbackEventArgs e)
        {
            // The collector keeps this report for the rest of the run, so each redraw shows all
            // reports received so far.
            this.reportCollector.AddReport(e.Message.errorinfo);

            this.richTextBox_ErrorReports.Clear();
            this.richTextBox_ErrorReports.SelectionColor = Color.Black;
            this.richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            this.richTextBox_ErrorReports.SelectedText = "Importbericht:\n";

            CErrorCodes.EccExceptions eccException;
            // Kritische Fehler.
            eccException = CErrorCodes.EccExceptions.critical_error;
            // Summary in singular or plural, with GetNrOfReports as the number; 3 gives "Beim
            // Import traten 3 kritische Fehler auf." Categories without reports get no summary
            // line.
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_critical_error;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);

                if (this.reportCollector.GetNrOfReports(eccException) == 1)
                {
                    this.richTextBox_ErrorReports.SelectedText = "Beim Import trat 1 kritischer Fehler auf.\r\n";
                }
                else
                {
                    this.richTextBox_ErrorReports.SelectedText =
                        "Beim Import traten " + this.reportCollector.GetNrOfReports(eccException).ToString() + " kritische Fehler auf.\r\n";
                }
            }

            // Fehler.
            eccException = CErrorCodes.EccExceptions.error;
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_error;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);

                if (this.reportCollector.GetNrOfReports(eccException) == 1)
                {
                    this.richTextBox_ErrorReports.SelectedText = "Beim Import trat 1 Fehler auf.\r\n";
                }
                else
                {
                    this.richTextBox_ErrorReports.SelectedText =
                        "Beim Import traten " + this.reportCollector.GetNrOfReports(eccException).ToString() + " Fehler auf.\r\n";
                }
            }

            // Warnung.
            eccException = CErrorCodes.EccExceptions.warning;
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_warning;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);

                if (this.reportCollector.GetNrOfReports(eccException) == 1)
                {
                    this.richTextBox_ErrorReports.SelectedText = "Beim Import wurde 1 Warnung gemeldet.\r\n";
                }
                else
                {
                    this.richTextBox_ErrorReports.SelectedText =
                        "Beim Import wurden " + this.reportCollector.GetNrOfReports(eccException).ToString() + " Warnungen gemeldet.\r\n";
                }
            }

            // Einfache Informationen.
            eccException = CErrorCodes.EccExceptions.info;
            // Info reports get no summary and no rule line; each description is written in full,
            // with its error_data on an extra line in a smaller font only when that is not empty.
            for (int i = 0; i < this.reportCollector.GetNrOfReports(eccException); i++)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                this.richTextBox_ErrorReports.SelectedText =
                    this.reportCollector.GetReport(i, eccException).error_description + "\r\n";

                if (this.reportCollector.GetReport(i, eccException).error_data != "")
                {
                    this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                    this.richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    this.richTextBox_ErrorReports.SelectedText =
                        this.reportCollector.GetReport(i, eccException).error_data + "\r\n";
                }
            }

            // Kritische Fehlermeldungen.
            eccException = CErrorCodes.EccExceptions.critical_error;
            // The rule line is written only when the category has reports, and it keeps whatever
            // colour and font the previous text left.
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }
            for (int i = 0; i < this.reportCollector.GetNrOfReports(eccException); i++)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_critical_error;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                string reportString = " Kritische";

                // Each line starts with the entry's own GetReportCount, and the adjective ending
                // follows German grammar: 1 gives "1 Kritischer Fehler: ...", 2 gives "2 Kritische
                // Fehler: ...".
                if (this.reportCollector.GetReportCount(i, eccException) == 1)
                {
                    reportString = reportString + "r";
                }

                this.richTextBox_ErrorReports.SelectedText = this.reportCollector.GetReportCount(i, eccException).ToString() + reportString + " Fehler: " + this.reportCollector.GetReport(i, eccException).error_description + "\r\n";

                if (this.reportCollector.GetReport(i, eccException).error_data != "")
                {
                    this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                    this.richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    this.richTextBox_ErrorReports.SelectedText =
                        this.reportCollector.GetReport(i, eccException).error_data + "\r\n";
                }
            }

            // Fehlermeldungen.
            eccException = CErrorCodes.EccExceptions.error;
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }
            for (int i = 0; i < this.reportCollector.GetNrOfReports(eccException); i++)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_error;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);

                // "Fehler" is the same in singular and plural, so this section adds no ending.
                this.richTextBox_ErrorReports.SelectedText = this.reportCollector.GetReportCount(i, eccException).ToString() + " Fehler: " + this.reportCollector.GetReport(i, eccException).error_description + "\r\n";

                if (this.reportCollector.GetReport(i, eccException).error_data != "")
                {
                    this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                    this.richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    this.richTextBox_ErrorReports.SelectedText =
                        this.reportCollector.GetReport(i, eccException).error_data + "\r\n";
                }
            }

            // Warnmeldungen.
            eccException = CErrorCodes.EccExceptions.warning;
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }
            for (int i = 0; i < this.reportCollector.GetNrOfReports(eccException); i++)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_warning;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                string reportString = " Warnung";

                // "Warnung" gets the plural ending only above 1, so 2 gives "2 Warnungen: ...".
                if (this.reportCollector.GetReportCount(i, eccException) > 1)
                {
                    reportString = reportString + "en";
                }

                this.richTextBox_ErrorReports.SelectedText = this.reportCollector.GetReportCount(i, eccException).ToString() + reportString + ": " + this.reportCollector.GetReport(i, eccException).error_description + "\r\n";

                if (this.reportCollector.GetReport(i, eccException).error_data != "")
                {
                    this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                    this.richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    this.richTextBox_ErrorReports.SelectedText =
                        this.reportCollector.GetReport(i, eccException).error_data + "\r\n";
                }
            }

            // Info.
            eccException = CErrorCodes.EccExceptions.notify;
            if (this.reportCollector.GetNrOfReports(eccException) > 0)
            {
                this.richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }
            for (int i = 0; i < this.reportCollector.GetNrOfReports(eccException); i++)
            {
                this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_notify;
                this.richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                string reportString = " Bericht";

                // "Bericht" gets the plural ending only above 1, so 3 gives "3 Berichte: ...".
                if (this.reportCollector.GetReportCount(i, eccException) > 1)
                {
                    reportString = reportString + "e";
                }

                this.richTextBox_ErrorReports.SelectedText = this.reportCollector.GetReportCount(i, eccException).ToString() + reportString + ": " + this.reportCollector.GetReport(i, eccException).error_description + "\r\n";

                if (this.reportCollector.GetReport(i, eccException).error_data != "")
                {
                    this.richTextBox_ErrorReports.SelectionColor = ProgramData.color_info;
                    this.richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    this.richTextBox_ErrorReports.SelectedText =
                        this.reportCollector.GetReport(i, eccException).error_data + "\r\n";
                }
            }
        }

        /// <summary>
        /// Same flow as button_MonitoredStart_Click, differing only in the true passed as the third
        /// FormImportPoints argument; the report reset, window sizing and point hand-back work as
        /// described there.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {
            // Lösche die ReportTextBox.
            this.richTextBox_ErrorReports.Clear();
            this.richTextBox_ErrorReports.SelectionColor = Color.Black;
            this.richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            this.richTextBox_ErrorReports.SelectedText = "Importbericht:\n";

            // Starte Reportkollektor neu.
            this.reportCollector = new CReportCollector();

            if (this.listView_ImportedFiles.Items.Count > 0)
            {
                // Lade die Varianten erneut.
                ini.program.LoadVariants();

                Point temp_loc = this.Location;
                temp_loc.Y += 20;
                FormImportPoints importedPointsWindow = new FormImportPoints(this.listView_ImportedFiles.Items, this.ini, true);
                if (ProgramData.CADProgram != LicenseManager.ECADprogram.None)
                {
                    importedPointsWindow.Size = new System.Drawing.Size(this.Width, importedPointsWindow.Height + this.Size.Height - 320);
                }
                else
                {
                    importedPointsWindow.Size = new System.Drawing.Size(this.Width, importedPointsWindow.Height + this.Size.Height - 640);
                }
                importedPointsWindow.StartPosition = FormStartPosition.Manual;
                importedPointsWindow.Location = temp_loc;

                importedPointsWindow.drawFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(this.importedPointsWindow_drawFeedback);
                importedPointsWindow.ShowDialog();

                // Transferiere die Punktdaten an das aufgabenlösende Programm.
                if (ProgramData.CADProgram == LicenseManager.ECADprogram.CoordTransfer)
                {
                    // Wertrückgabe der Punkte.
                    this.TransferPointsList = importedPointsWindow.TransferedPointsList;
                }
            }
            else
            {
                calmeno.Dialogs.NorvidexMessageBox msgbox = new calmeno.Dialogs.NorvidexMessageBox();
                msgbox.SetIcon(SystemIcons.Information.Handle);
                msgbox.SetText("Sie haben keine Koordinatendateien geladen.");
                msgbox.SetCaption("Keine Dateien geladen.");
                // The empty-list message is anchored to button_MonitoredStart here as well, using
                // the same corner arithmetic.
                msgbox.SetLocation(this.panel5.PointToScreen(this.button_MonitoredStart.Location).X - msgbox.Size.Width + this.button_MonitoredStart.Width,
                    this.panel5.PointToScreen(this.button_MonitoredStart.Location).Y - msgbox.Size.Height + this.button_MonitoredStart.Height);
                msgbox.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the about box in order: program header, file paths as links, variable manager
        /// info, host info and the monitor line from the constructor. It is shown modeless with
        /// Show, so each click opens another box.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NorvidexAboutBox aboutbox = new NorvidexAboutBox(ProgramData.ProgramName);
            aboutbox.StartPosition = FormStartPosition.Manual;
            aboutbox.Location = this.Location;
            aboutbox.Size = new System.Drawing.Size(this.Width - 10, 320);

            // License details and the version come straight from ProgramData.
            aboutbox.AddNorvidexHeader(ProgramData.VersionNr,
                ProgramData.LICCompanyName,
                ProgramData.LICPCName,
                ProgramData.LICDemoEndDate,
                ProgramData.LICIsDemo,
                ProgramData.LICfile);

            aboutbox.AddText("Dateien und Pfade:");
            aboutbox.AddEmptyLine();
            aboutbox.AddText("DLL Pfad:\t");
            aboutbox.InsertLink(ProgramData.ProgramPath);
            aboutbox.AddEmptyLine();

            // Log File.
            aboutbox.AddText("Programm log:\t");
            aboutbox.InsertLink(calmeno.Utilities.LogManager.LogFileName);
            aboutbox.AddEmptyLine();

            // Programm.ini.
            aboutbox.AddText("Programm ini:\t");
            // The variant ini is linked only when ProgramData marks it found, the user ini only
            // when its path is not empty; otherwise a red note takes its place.
            if (ProgramData.IniProgramFileFound)
            {
                aboutbox.InsertLink(this.ini.IniGetVariantsFile());
            }
            else
            {
                aboutbox.AddText("Keine Datei definiert/geladen!", System.Drawing.Color.Red);
            }
            aboutbox.AddEmptyLine();

            // User.ini File.
            aboutbox.AddText("Benutzer ini:\t");
            if (!string.IsNullOrEmpty(this.ini.IniGetUserSettingsFile()))
            {
                aboutbox.InsertLink(this.ini.IniGetUserSettingsFile());
            }
            else
            {
                aboutbox.AddText("Keine Datei definiert/geladen!", System.Drawing.Color.Red);
            }
            aboutbox.AddEmptyLine();

            aboutbox.AddUnderLine();
            aboutbox.AddVariableManagerInfo();

            aboutbox.AddEmptyLine();
            aboutbox.AddUnderLine();
            aboutbox.AddAdditionalInfo(ProgramData.CADProgram, ProgramData.HostInfos);
            aboutbox.AddEmptyLine(1);
            aboutbox.AddText(this.aboutBox_Monitorinfo);
            aboutbox.Show();
        }

        /// <summary>
        /// Lets the user pick a variant ini, checks it with IsVariantsIni and, if accepted, makes
        /// it the active variant file.
        /// </summary>
        private void variantendateiLadenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Multiselect = false;

            openFileDialog1.Title = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");
            openFileDialog1.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            openFileDialog1.InitialDirectory = ProgramData.ProgramPath + @"\";

            // Start folder choice: the program path by default; if a variant file is set, its
            // folder when the file exists, or else the CC_DEF folder, replaced by its ProgramName
            // subfolder when that exists.
            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                    if (calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != null &&
                        calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != "")
                {
                    openFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed;

                    // The subfolder path is plain concatenation, so it forms a valid path only
                    // when the parsed CC_DEF value ends with a backslash; "X\" and program name
                    // "P" give "X\P\".
                    if (System.IO.Directory.Exists(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\"))
                    {
                        openFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\";
                    }
                }
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Files that IsVariantsIni rejects leave the current file, the variant list and
                // the file list unchanged and only show an error.
                if (IniManager.CProgramini.IsVariantsIni(ProgramData.ProgramName, openFileDialog1.FileName))
                {
                    // Same sequence as ccdefuserFilesToolStripMenuItem_Click: switch the file,
                    // carry over date and text, update ProgramData, enable the controls and
                    // rebuild the variant list, which must not be empty.
                    this.ini.IniSetVariantsFile(openFileDialog1.FileName);

                    this.ini.user.usersettings.datetime = this.dateTimePicker1.Value;
                    this.ini.user.usersettings.additionalText = this.textBox_AdditionalText.Text;

                    ProgramData.IniProgramFileName = openFileDialog1.FileName;
                    ProgramData.IniProgramFileFound = true;
                    this.label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgramData.IniProgramFileName;
                    this.toolTipLong.SetToolTip(this.label_LoadedVariantIni, "");
                    this.button_MonitoredStart.Enabled = true;
                    this.button_Start.Enabled = true;
                    this.comboBox_Variants.Enabled = true;
                    this.groupBox_ImportFiles.Enabled = true;
                    this.textBox_AdditionalText.Enabled = true;
                    this.dateTimePicker1.Enabled = true;

                    this.comboBox_Variants.Items.Clear();

                    for (int v = 0; v < ini.program.inivariants.Count; v++)
                    {
                        this.comboBox_Variants.Items.Add(ini.program.inivariants[v].VariantName);
                    }

                    this.comboBox_Variants.SelectedIndex = 0;

                    // Lösche alle bereits importierten Koordinatendateien,
                    // die Variante der geladenen Dateien stimmt evtl. nicht mehr.
                    this.listView_ImportedFiles.Items.Clear();
                }
                else
                {
                    MessageBox.Show("Die von Ihnen angegebene Datei enthält keine Varianten.", "Fehler beim Öffnen der Varianten-Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Runs on every path, including cancel and rejection, so afterwards the label always
            // shows the loaded-file text with ProgramData.IniProgramFileName.
            this.label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgramData.IniProgramFileName;
        }

        /// <summary>
        /// Writes the loaded variant ini to the chosen path through CreateCopy; the start folder is
        /// picked by the same rules as in the load dialog.
        /// </summary>
        private void variantendateiSpeichernUnterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");
            saveFileDialog1.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            saveFileDialog1.InitialDirectory = ProgramData.ProgramPath + @"\";

            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    saveFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                    if (calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != null &&
                        calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != "")
                {
                    saveFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed;

                    if (System.IO.Directory.Exists(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\"))
                    {
                        saveFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\";
                    }
                }
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ini.program.CreateCopy(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Same body as variantendateiSpeichernUnterToolStripMenuItem_Click: the new file is also
        /// created as a CreateCopy of the loaded variant ini.
        /// </summary>
        private void neueVariantendateiErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");
            saveFileDialog1.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            saveFileDialog1.InitialDirectory = ProgramData.ProgramPath + @"\";

            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    saveFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                    if (calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != null &&
                        calmeno.Utilities.VariableManager.GetVariable("CC_DEF").name != "")
                {
                    saveFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed;

                    if (System.IO.Directory.Exists(calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\"))
                    {
                        saveFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.GetVariable("CC_DEF").parsed + ProgramData.ProgramName + @"\";
                    }
                }
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ini.program.CreateCopy(saveFileDialog1.FileName);
            }
        }

        private void programmBeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing is handed to Kor2CadAddIn.CloseForm.
            Kor2CadAddIn.CloseForm();
        }

        private void textBox_AdditionalText_TextChanged(object sender, EventArgs e)
        {
            // Keeps the user setting in step with every keystroke; SaveSettings copies the same
            // value again before writing.
            this.ini.user.usersettings.additionalText = textBox_AdditionalText.Text;
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the stored date in step with the picker; SaveSettings copies it again before
            // writing.
            this.ini.user.usersettings.datetime = dateTimePicker1.Value;
        }

        private void openInTextEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the control the menu was opened on; in this class only the report
            // box gets this menu, assigned in the constructor.
            RichTextBox selected_Control = this.contextMenuStrip1.SourceControl as RichTextBox;

            Point temp_loc = this.Location;
            temp_loc.Y += 20;

            RtfTextEditor rtfTextEditor = new RtfTextEditor();
            // The editor receives the box's RTF text and is shown modally at this control's width,
            // 20 pixels below Location.
            rtfTextEditor.SetRTF(selected_Control.Rtf);
            rtfTextEditor.Size = new System.Drawing.Size(this.Width, rtfTextEditor.Height);
            rtfTextEditor.StartPosition = FormStartPosition.Manual;
            rtfTextEditor.Location = temp_loc;
            rtfTextEditor.ShowDialog();
        }

        private void richTextBox_ErrorReports_DoubleClick(object sender, EventArgs e)
        {
            // The constructor subscribes only the report box, so the sender is that box.
            RichTextBox richTextBox = (RichTextBox)sender;

            Point temp_loc = this.Location;
            temp_loc.Y += 20;

            RtfTextEditor rtfTextEditor = new RtfTextEditor();
            rtfTextEditor.SetRTF(richTextBox.Rtf);
            rtfTextEditor.Size = new System.Drawing.Size(this.Width, rtfTextEditor.Height);
            rtfTextEditor.StartPosition = FormStartPosition.Manual;
            rtfTextEditor.Location = temp_loc;
            rtfTextEditor.ShowDialog();
        }

        /// <summary>
        /// Saves the report box as RTF; IO and argument errors are shown in a message box, any
        /// other exception propagates to the caller.
        /// </summary>
        private void saveAsRTFFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
            {
                saveFileDialog1.Filter = "Rich text format|*.rtf";
                saveFileDialog1.FilterIndex = 0;
                saveFileDialog1.OverwritePrompt = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.richTextBox_ErrorReports.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.RichText);
                    }
                    catch (IOException exc)
                    {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n" + exc.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (ArgumentException exc)
                    {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n" + exc.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void listView_ImportedFiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as '\r' and opens the selected file, as a double-click does.
            if (e.KeyChar == '\r')
            {
                this.listView_ImportedFiles_openfile();
            }
        }

        private void listView_ImportedFiles_MouseDoubleClick(object sender, MouseEventArgs e)      
        {
            this.listView_ImportedFiles_openfile();
        }

        /// <summary>
        /// Only the first selected row is opened, with its directory in SubItems[2] combined with
        /// the file name in SubItems[1]. A file that no longer exists is skipped without a message,
        /// and a failing start of notepad.exe is ignored.
        /// </summary>
        private void listView_ImportedFiles_openfile()
        {
            if (this.listView_ImportedFiles.SelectedIndices.Count > 0)
            {
                int index = this.listView_ImportedFiles.SelectedIndices[0];

                string pathToFile = Path.Combine(this.listView_ImportedFiles.Items[index].SubItems[2].Text, this.listView_ImportedFiles.Items[index].SubItems[1].Text);
                if (File.Exists(pathToFile))
                {
                    Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.FileName = "notepad.exe";
                    proc.StartInfo.Arguments = pathToFile;
                    // With UseShellExecute off, notepad.exe is started directly and gets the path
                    // as its argument string.
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.RedirectStandardOutput = false;

                    try
                    {
                        proc.Start();
                    }
                    catch
                    {
                        // (FileNotFound, Win32Exception) ignored.
                    }
                }
            }
        }

        /// <summary>
        /// Divides the chosen scale by the ini default and stores the ratio as
        /// ini.program.ScaleCurrent. Example: default "1000" and text "500" give 0.5, shown as "=
        /// 0.5" in the current culture's number format.
        /// </summary>
        private void comboBox_Scale_TextChanged(object sender, EventArgs e)
        {
            int defaultScale = 1;
            int.TryParse(this.ini.program.ScalesDefault, out defaultScale);
            int currentScale = 1;
            int.TryParse(this.comboBox_Scale.Text, out currentScale);

            this.ini.program.ScaleCurrent = (double)currentScale / defaultScale;
            this.label_ScaleCalculated.Text = @"= " + this.ini.program.ScaleCurrent.ToString();
        }

        private void checkBox_ZoomAroundLastImport_CheckedChanged(object sender, EventArgs e)
        {
            // The flag goes to the user settings at once; SaveSettings copies it again before
            // writing.
            this.ini.user.usersettings.ZoomOnLastImport = this.checkBox_ZoomAroundLastImport.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the context menu, both created with it in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tableLayoutPanel1 stacks five rows, a 60-pixel header with loaded-ini
        /// label, variant combo, start label and logo; the file list filling the remaining height;
        /// a 114-pixel row with date, scale, zoom, additional text, report box and start buttons;
        /// and 138 and 128 pixels for the running and installed program lists. The constructor cuts
        /// RowCount to 3 when hosted, and Resize is wired to Form_Resize.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Kor2CadUserControl));
            this.groupBox_ImportFiles = new GroupBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.listView_ImportedFiles = new ListView();
            this.lV_IF_columnVariant = new ColumnHeader();
            this.lV_IF_columnName = new ColumnHeader();
            this.lV_IF_columnPath = new ColumnHeader();
            this.panel3 = new Panel();
            this.button_LoadFile = new Button();
            this.button_RemoveFile = new Button();
            this.dateTimePicker1 = new DateTimePicker();
            this.label_Date = new Label();
            this.label_AdditionText = new Label();
            this.textBox_AdditionalText = new TextBox();
            this.label_Variants = new Label();
            this.comboBox_Variants = new ComboBox();
            this.menuStrip1 = new NorvidexMenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.variantendateiLadenToolStripMenuItem = new ToolStripMenuItem();
            this.variantendateiSpeichernUnterToolStripMenuItem = new ToolStripMenuItem();
            this.neueVariantendateiErstellenToolStripMenuItem = new ToolStripMenuItem();
            this.programmBeendenToolStripMenuItem = new ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new ToolStripMenuItem();
            this.infoToolStripMenuItem = new ToolStripMenuItem();
            this.button_Start = new Button();
            this.groupBox_RunningPrograms = new GroupBox();
            this.listView_RunningPrograms = new ListView();
            this.lV_RP_column_Name = new ColumnHeader();
            this.lV_RP_column_Path = new ColumnHeader();
            this.groupBox_InstalledPrograms = new GroupBox();
            this.listView_InstalledPrograms = new ListView();
            this.lV_IP_column_Name = new ColumnHeader();
            this.lV_IP_column_Path = new ColumnHeader();
            this.button_MonitoredStart = new Button();
            this.label_StartedFrom = new Label();
            this.toolTipLong = new ToolTip(this.components);
            this.label_LoadedVariantIni = new Label();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel6_VariantComboBox = new TableLayoutPanel();
            this.panel6_LoadedVariantText = new Panel();
            this.panel2 = new Panel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.panel4 = new Panel();
            this.label_ScaleCalculated = new Label();
            this.checkBox_ZoomAroundLastImport = new CheckBox();
            this.comboBox_Scale = new ComboBox();
            this.label_Scale = new Label();
            this.panel5 = new Panel();
            this.richTextBox_ErrorReports = new RichTextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.openInTextEditorToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsRTFFileToolStripMenuItem = new ToolStripMenuItem();
            this.groupBox_ImportFiles.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox_RunningPrograms.SuspendLayout();
            this.groupBox_InstalledPrograms.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6_VariantComboBox.SuspendLayout();
            this.panel6_LoadedVariantText.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_ImportFiles
            // 
            this.groupBox_ImportFiles.Controls.Add(this.tableLayoutPanel3);
            this.groupBox_ImportFiles.Dock = DockStyle.Fill;
            this.groupBox_ImportFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.groupBox_ImportFiles.Location = new System.Drawing.Point(3, 63);
            this.groupBox_ImportFiles.Name = "groupBox_ImportFiles";
            this.groupBox_ImportFiles.Size = new System.Drawing.Size(634, 143);
            this.groupBox_ImportFiles.TabIndex = 2;
            this.groupBox_ImportFiles.TabStop = false;
            this.groupBox_ImportFiles.Text = "Import Dateiauswahl:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 105F));
            this.tableLayoutPanel3.Controls.Add(this.listView_ImportedFiles, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(628, 124);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // listView_ImportedFiles
            // 
            this.listView_ImportedFiles.Columns.AddRange(new[] {
            this.lV_IF_columnVariant,
            this.lV_IF_columnName,
            this.lV_IF_columnPath});
            this.listView_ImportedFiles.Dock = DockStyle.Fill;
            this.listView_ImportedFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_ImportedFiles.FullRowSelect = true;
            this.listView_ImportedFiles.HideSelection = false;
            this.listView_ImportedFiles.Location = new System.Drawing.Point(3, 3);
            this.listView_ImportedFiles.Name = "listView_ImportedFiles";
            this.listView_ImportedFiles.ShowItemToolTips = true;
            this.listView_ImportedFiles.Size = new System.Drawing.Size(517, 118);
            this.listView_ImportedFiles.TabIndex = 3;
            this.listView_ImportedFiles.UseCompatibleStateImageBehavior = false;
            this.listView_ImportedFiles.View = View.Details;
            this.listView_ImportedFiles.KeyPress += new KeyPressEventHandler(this.listView_ImportedFiles_KeyPress);
            this.listView_ImportedFiles.MouseDoubleClick += new MouseEventHandler(this.listView_ImportedFiles_MouseDoubleClick);
            // 
            // lV_IF_columnVariant
            // 
            this.lV_IF_columnVariant.Text = "Variante";
            this.lV_IF_columnVariant.Width = 68;
            // 
            // lV_IF_columnName
            // 
            this.lV_IF_columnName.Text = "Dateiname";
            this.lV_IF_columnName.Width = 92;
            // 
            // lV_IF_columnPath
            // 
            this.lV_IF_columnPath.Text = "Pfad";
            this.lV_IF_columnPath.Width = 280;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button_LoadFile);
            this.panel3.Controls.Add(this.button_RemoveFile);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(526, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(99, 118);
            this.panel3.TabIndex = 4;
            // 
            // button_LoadFile
            // 
            this.button_LoadFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_LoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.button_LoadFile.Location = new System.Drawing.Point(3, 5);
            this.button_LoadFile.Name = "button_LoadFile";
            this.button_LoadFile.Size = new System.Drawing.Size(95, 23);
            this.button_LoadFile.TabIndex = 0;
            this.button_LoadFile.Text = "Datei Laden";
            this.toolTipLong.SetToolTip(this.button_LoadFile, "Lade Koordinatendatei(en) entsprechend der gewählten Variante");
            this.button_LoadFile.UseVisualStyleBackColor = true;
            this.button_LoadFile.Click += new EventHandler(this.button_LoadFile_Click);
            // 
            // button_RemoveFile
            // 
            this.button_RemoveFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_RemoveFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.button_RemoveFile.Location = new System.Drawing.Point(3, 35);
            this.button_RemoveFile.Name = "button_RemoveFile";
            this.button_RemoveFile.Size = new System.Drawing.Size(94, 23);
            this.button_RemoveFile.TabIndex = 2;
            this.button_RemoveFile.Text = "Datei Entfernen";
            this.toolTipLong.SetToolTip(this.button_RemoveFile, "Entferne markierte Koordinatendatei(en) aus der Liste");
            this.button_RemoveFile.UseVisualStyleBackColor = true;
            this.button_RemoveFile.Click += new EventHandler(this.button_RemoveFile_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(55, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 3;
            this.toolTipLong.SetToolTip(this.dateTimePicker1, resources.GetString("dateTimePicker1.ToolTip"));
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label_Date
            // 
            this.label_Date.AutoSize = true;
            this.label_Date.Location = new System.Drawing.Point(2, 6);
            this.label_Date.Name = "label_Date";
            this.label_Date.Size = new System.Drawing.Size(41, 13);
            this.label_Date.TabIndex = 4;
            this.label_Date.Text = "Datum:";
            // 
            // label_AdditionText
            // 
            this.label_AdditionText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AdditionText.AutoSize = true;
            this.label_AdditionText.Location = new System.Drawing.Point(289, 6);
            this.label_AdditionText.Name = "label_AdditionText";
            this.label_AdditionText.Size = new System.Drawing.Size(91, 13);
            this.label_AdditionText.TabIndex = 5;
            this.label_AdditionText.Text = "Zusätzlicher Text:";
            // 
            // textBox_AdditionalText
            // 
            this.textBox_AdditionalText.Dock = DockStyle.Fill;
            this.textBox_AdditionalText.Location = new System.Drawing.Point(380, 6);
            this.textBox_AdditionalText.Margin = new Padding(0, 6, 3, 3);
            this.textBox_AdditionalText.Name = "textBox_AdditionalText";
            this.textBox_AdditionalText.Size = new System.Drawing.Size(251, 20);
            this.textBox_AdditionalText.TabIndex = 6;
            this.toolTipLong.SetToolTip(this.textBox_AdditionalText, "Zusätzlicher Text der abhängig von der Variante in ein Text-Element eingefügt wird, sollte dieses die Variable _T enthalten.");
            this.textBox_AdditionalText.TextChanged += new EventHandler(this.textBox_AdditionalText_TextChanged);
            // 
            // label_Variants
            // 
            this.label_Variants.Anchor = AnchorStyles.Left;
            this.label_Variants.AutoSize = true;
            this.label_Variants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.label_Variants.Location = new System.Drawing.Point(3, 7);
            this.label_Variants.Name = "label_Variants";
            this.label_Variants.Size = new System.Drawing.Size(58, 13);
            this.label_Variants.TabIndex = 7;
            this.label_Variants.Text = "Variante:";
            // 
            // comboBox_Variants
            // 
            this.comboBox_Variants.Dock = DockStyle.Fill;
            this.comboBox_Variants.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Variants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.comboBox_Variants.FormattingEnabled = true;
            this.comboBox_Variants.Location = new System.Drawing.Point(103, 3);
            this.comboBox_Variants.Name = "comboBox_Variants";
            this.comboBox_Variants.Size = new System.Drawing.Size(318, 21);
            this.comboBox_Variants.TabIndex = 8;
            this.toolTipLong.SetToolTip(this.comboBox_Variants, "Variante mit der die anschließend geladenen Koordinatendateien verarbeitet werden.");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.propertiesToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip_cor2cad";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.variantendateiLadenToolStripMenuItem,
            this.variantendateiSpeichernUnterToolStripMenuItem,
            this.neueVariantendateiErstellenToolStripMenuItem,
            this.programmBeendenToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.fileToolStripMenuItem.Text = "Datei";
            // 
            // variantendateiLadenToolStripMenuItem
            // 
            this.variantendateiLadenToolStripMenuItem.Name = "variantendateiLadenToolStripMenuItem";
            this.variantendateiLadenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.variantendateiLadenToolStripMenuItem.Text = "Variantendatei laden";
            this.variantendateiLadenToolStripMenuItem.Click += new EventHandler(this.variantendateiLadenToolStripMenuItem_Click);
            // 
            // variantendateiSpeichernUnterToolStripMenuItem
            // 
            this.variantendateiSpeichernUnterToolStripMenuItem.Name = "variantendateiSpeichernUnterToolStripMenuItem";
            this.variantendateiSpeichernUnterToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.variantendateiSpeichernUnterToolStripMenuItem.Text = "Variantendatei speichern unter";
            this.variantendateiSpeichernUnterToolStripMenuItem.Click += new EventHandler(this.variantendateiSpeichernUnterToolStripMenuItem_Click);
            // 
            // neueVariantendateiErstellenToolStripMenuItem
            // 
            this.neueVariantendateiErstellenToolStripMenuItem.Name = "neueVariantendateiErstellenToolStripMenuItem";
            this.neueVariantendateiErstellenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.neueVariantendateiErstellenToolStripMenuItem.Text = "Neue Variantendatei erstellen";
            this.neueVariantendateiErstellenToolStripMenuItem.Click += new EventHandler(this.neueVariantendateiErstellenToolStripMenuItem_Click);
            // 
            // programmBeendenToolStripMenuItem
            // 
            this.programmBeendenToolStripMenuItem.Margin = new Padding(0, 10, 0, 0);
            this.programmBeendenToolStripMenuItem.Name = "programmBeendenToolStripMenuItem";
            this.programmBeendenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.programmBeendenToolStripMenuItem.Text = "Programm Beenden";
            this.programmBeendenToolStripMenuItem.Click += new EventHandler(this.programmBeendenToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.propertiesToolStripMenuItem.Text = "Eigenschaften";
            this.propertiesToolStripMenuItem.Click += new EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // button_Start
            // 
            this.button_Start.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_Start.Location = new System.Drawing.Point(158, 1);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(90, 36);
            this.button_Start.TabIndex = 10;
            this.button_Start.Text = "Start";
            this.toolTipLong.SetToolTip(this.button_Start, "Verarbeite Koordinatendateien und füge Punkte in die aktuell offene CAD Zeichnung ein.");
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new EventHandler(this.button_Start_Click);
            // 
            // groupBox_RunningPrograms
            // 
            this.groupBox_RunningPrograms.Controls.Add(this.listView_RunningPrograms);
            this.groupBox_RunningPrograms.Dock = DockStyle.Fill;
            this.groupBox_RunningPrograms.Location = new System.Drawing.Point(3, 326);
            this.groupBox_RunningPrograms.Name = "groupBox_RunningPrograms";
            this.groupBox_RunningPrograms.Size = new System.Drawing.Size(634, 132);
            this.groupBox_RunningPrograms.TabIndex = 11;
            this.groupBox_RunningPrograms.TabStop = false;
            this.groupBox_RunningPrograms.Text = "Laufende CAD Programme";
            // 
            // listView_RunningPrograms
            // 
            this.listView_RunningPrograms.Columns.AddRange(new[] {
            this.lV_RP_column_Name,
            this.lV_RP_column_Path});
            this.listView_RunningPrograms.Dock = DockStyle.Fill;
            this.listView_RunningPrograms.FullRowSelect = true;
            this.listView_RunningPrograms.HideSelection = false;
            this.listView_RunningPrograms.Location = new System.Drawing.Point(3, 16);
            this.listView_RunningPrograms.Name = "listView_RunningPrograms";
            this.listView_RunningPrograms.Size = new System.Drawing.Size(628, 113);
            this.listView_RunningPrograms.TabIndex = 0;
            this.toolTipLong.SetToolTip(this.listView_RunningPrograms, "Liste der gerade laufenden MicroStation und AutoCAD Programme.");
            this.listView_RunningPrograms.UseCompatibleStateImageBehavior = false;
            this.listView_RunningPrograms.View = View.Details;
            // 
            // lV_RP_column_Name
            // 
            this.lV_RP_column_Name.Text = "Name";
            this.lV_RP_column_Name.Width = 178;
            // 
            // lV_RP_column_Path
            // 
            this.lV_RP_column_Path.Text = "Pfad";
            this.lV_RP_column_Path.Width = 367;
            // 
            // groupBox_InstalledPrograms
            // 
            this.groupBox_InstalledPrograms.Controls.Add(this.listView_InstalledPrograms);
            this.groupBox_InstalledPrograms.Dock = DockStyle.Fill;
            this.groupBox_InstalledPrograms.Location = new System.Drawing.Point(3, 464);
            this.groupBox_InstalledPrograms.Name = "groupBox_InstalledPrograms";
            this.groupBox_InstalledPrograms.Size = new System.Drawing.Size(634, 122);
            this.groupBox_InstalledPrograms.TabIndex = 12;
            this.groupBox_InstalledPrograms.TabStop = false;
            this.groupBox_InstalledPrograms.Text = "Installierte CAD Programme";
            // 
            // listView_InstalledPrograms
            // 
            this.listView_InstalledPrograms.Columns.AddRange(new[] {
            this.lV_IP_column_Name,
            this.lV_IP_column_Path});
            this.listView_InstalledPrograms.Dock = DockStyle.Fill;
            this.listView_InstalledPrograms.FullRowSelect = true;
            this.listView_InstalledPrograms.HideSelection = false;
            this.listView_InstalledPrograms.Location = new System.Drawing.Point(3, 16);
            this.listView_InstalledPrograms.MultiSelect = false;
            this.listView_InstalledPrograms.Name = "listView_InstalledPrograms";
            this.listView_InstalledPrograms.Size = new System.Drawing.Size(628, 103);
            this.listView_InstalledPrograms.TabIndex = 0;
            this.toolTipLong.SetToolTip(this.listView_InstalledPrograms, "Liste der auf diesem PC installierten MicroStation und AutoCAD Programme.");
            this.listView_InstalledPrograms.UseCompatibleStateImageBehavior = false;
            this.listView_InstalledPrograms.View = View.Details;
            // 
            // lV_IP_column_Name
            // 
            this.lV_IP_column_Name.Text = "Name";
            this.lV_IP_column_Name.Width = 178;
            // 
            // lV_IP_column_Path
            // 
            this.lV_IP_column_Path.Text = "Pfad";
            this.lV_IP_column_Path.Width = 367;
            // 
            // button_MonitoredStart
            // 
            this.button_MonitoredStart.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_MonitoredStart.Location = new System.Drawing.Point(63, 1);
            this.button_MonitoredStart.Name = "button_MonitoredStart";
            this.button_MonitoredStart.Size = new System.Drawing.Size(90, 36);
            this.button_MonitoredStart.TabIndex = 13;
            this.button_MonitoredStart.Text = "Überwachter Start";
            this.toolTipLong.SetToolTip(this.button_MonitoredStart, "Verarbeite Koordinatendateien und überwache das Einfügen der Punkte in die aktuell offene CAD Zeichnung.");
            this.button_MonitoredStart.UseVisualStyleBackColor = true;
            this.button_MonitoredStart.Click += new EventHandler(this.button_MonitoredStart_Click);
            // 
            // label_StartedFrom
            // 
            this.label_StartedFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_StartedFrom.Location = new System.Drawing.Point(2, 2);
            this.label_StartedFrom.Name = "label_StartedFrom";
            this.label_StartedFrom.Size = new System.Drawing.Size(200, 15);
            this.label_StartedFrom.TabIndex = 14;
            this.label_StartedFrom.Text = "Gestartet von";
            this.label_StartedFrom.TextAlign = ContentAlignment.TopRight;
            // 
            // toolTipLong
            // 
            this.toolTipLong.AutoPopDelay = 30000;
            this.toolTipLong.InitialDelay = 100;
            this.toolTipLong.ReshowDelay = 10;
            // 
            // label_LoadedVariantIni
            // 
            this.label_LoadedVariantIni.Location = new System.Drawing.Point(3, 5);
            this.label_LoadedVariantIni.Name = "label_LoadedVariantIni";
            this.label_LoadedVariantIni.Size = new System.Drawing.Size(2000, 15);
            this.label_LoadedVariantIni.TabIndex = 15;
            this.label_LoadedVariantIni.Text = "Geladene Varianten ini:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.Location = new System.Drawing.Point(103, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 30);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_InstalledPrograms, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_ImportFiles, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_RunningPrograms, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 114F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 138F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 128F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(640, 589);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(634, 54);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6_VariantComboBox, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel6_LoadedVariantText, 0, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(424, 54);
            this.tableLayoutPanel5.TabIndex = 16;
            // 
            // tableLayoutPanel6_VariantComboBox
            // 
            this.tableLayoutPanel6_VariantComboBox.ColumnCount = 2;
            this.tableLayoutPanel6_VariantComboBox.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel6_VariantComboBox.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6_VariantComboBox.Controls.Add(this.label_Variants, 0, 0);
            this.tableLayoutPanel6_VariantComboBox.Controls.Add(this.comboBox_Variants, 1, 0);
            this.tableLayoutPanel6_VariantComboBox.Dock = DockStyle.Fill;
            this.tableLayoutPanel6_VariantComboBox.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel6_VariantComboBox.Margin = new Padding(0);
            this.tableLayoutPanel6_VariantComboBox.Name = "tableLayoutPanel6_VariantComboBox";
            this.tableLayoutPanel6_VariantComboBox.RowCount = 1;
            this.tableLayoutPanel6_VariantComboBox.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6_VariantComboBox.Size = new System.Drawing.Size(424, 27);
            this.tableLayoutPanel6_VariantComboBox.TabIndex = 17;
            // 
            // panel6_LoadedVariantText
            // 
            this.panel6_LoadedVariantText.Controls.Add(this.label_LoadedVariantIni);
            this.panel6_LoadedVariantText.Dock = DockStyle.Fill;
            this.panel6_LoadedVariantText.Location = new System.Drawing.Point(0, 0);
            this.panel6_LoadedVariantText.Margin = new Padding(0);
            this.panel6_LoadedVariantText.Name = "panel6_LoadedVariantText";
            this.panel6_LoadedVariantText.Size = new System.Drawing.Size(424, 27);
            this.panel6_LoadedVariantText.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_StartedFrom);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(427, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(204, 48);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel4.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.textBox_AdditionalText, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.richTextBox_ErrorReports, 0, 1);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 212);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 59F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(634, 108);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label_ScaleCalculated);
            this.panel4.Controls.Add(this.checkBox_ZoomAroundLastImport);
            this.panel4.Controls.Add(this.comboBox_Scale);
            this.panel4.Controls.Add(this.label_Scale);
            this.panel4.Controls.Add(this.label_Date);
            this.panel4.Controls.Add(this.dateTimePicker1);
            this.panel4.Controls.Add(this.label_AdditionText);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 3);
            this.panel4.Margin = new Padding(0, 3, 0, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(380, 53);
            this.panel4.TabIndex = 0;
            // 
            // label_ScaleCalculated
            // 
            this.label_ScaleCalculated.AutoSize = true;
            this.label_ScaleCalculated.Location = new System.Drawing.Point(120, 35);
            this.label_ScaleCalculated.Name = "label_ScaleCalculated";
            this.label_ScaleCalculated.Size = new System.Drawing.Size(13, 13);
            this.label_ScaleCalculated.TabIndex = 9;
            this.label_ScaleCalculated.Text = "=";
            // 
            // checkBox_ZoomAroundLastImport
            // 
            this.checkBox_ZoomAroundLastImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox_ZoomAroundLastImport.AutoSize = true;
            this.checkBox_ZoomAroundLastImport.Location = new System.Drawing.Point(240, 30);
            this.checkBox_ZoomAroundLastImport.Name = "checkBox_ZoomAroundLastImport";
            this.checkBox_ZoomAroundLastImport.Size = new System.Drawing.Size(137, 17);
            this.checkBox_ZoomAroundLastImport.TabIndex = 8;
            this.checkBox_ZoomAroundLastImport.Text = "Zoom auf letzten Import";
            this.checkBox_ZoomAroundLastImport.UseVisualStyleBackColor = true;
            this.checkBox_ZoomAroundLastImport.CheckedChanged += new EventHandler(this.checkBox_ZoomAroundLastImport_CheckedChanged);
            // 
            // comboBox_Scale
            // 
            this.comboBox_Scale.FormattingEnabled = true;
            this.comboBox_Scale.Location = new System.Drawing.Point(55, 30);
            this.comboBox_Scale.Name = "comboBox_Scale";
            this.comboBox_Scale.Size = new System.Drawing.Size(60, 21);
            this.comboBox_Scale.TabIndex = 7;
            this.comboBox_Scale.TextChanged += new EventHandler(this.comboBox_Scale_TextChanged);
            // 
            // label_Scale
            // 
            this.label_Scale.AutoSize = true;
            this.label_Scale.Location = new System.Drawing.Point(2, 35);
            this.label_Scale.Name = "label_Scale";
            this.label_Scale.Size = new System.Drawing.Size(51, 13);
            this.label_Scale.TabIndex = 6;
            this.label_Scale.Text = "Maßstab:";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.button_MonitoredStart);
            this.panel5.Controls.Add(this.button_Start);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(383, 62);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(248, 43);
            this.panel5.TabIndex = 7;
            // 
            // richTextBox_ErrorReports
            // 
            this.richTextBox_ErrorReports.Dock = DockStyle.Fill;
            this.richTextBox_ErrorReports.Location = new System.Drawing.Point(3, 62);
            this.richTextBox_ErrorReports.Name = "richTextBox_ErrorReports";
            this.richTextBox_ErrorReports.Size = new System.Drawing.Size(374, 43);
            this.richTextBox_ErrorReports.TabIndex = 8;
            this.richTextBox_ErrorReports.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.openInTextEditorToolStripMenuItem,
            this.saveAsRTFFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(193, 48);
            // 
            // openInTextEditorToolStripMenuItem
            // 
            this.openInTextEditorToolStripMenuItem.Name = "openInTextEditorToolStripMenuItem";
            this.openInTextEditorToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.openInTextEditorToolStripMenuItem.Text = "Im TextEditor öffnen";
            this.openInTextEditorToolStripMenuItem.Click += new EventHandler(this.openInTextEditorToolStripMenuItem_Click);
            // 
            // saveAsRTFFileToolStripMenuItem
            // 
            this.saveAsRTFFileToolStripMenuItem.Name = "saveAsRTFFileToolStripMenuItem";
            this.saveAsRTFFileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.saveAsRTFFileToolStripMenuItem.Text = "Als .rtf Datei speichern";
            this.saveAsRTFFileToolStripMenuItem.Click += new EventHandler(this.saveAsRTFFileToolStripMenuItem_Click);
            // 
            // Kor2CadUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.MinimumSize = new System.Drawing.Size(640, 320);
            this.Name = "Kor2CadUserControl";
            this.Size = new System.Drawing.Size(640, 613);
            this.Resize += new EventHandler(this.Form_Resize);
            this.groupBox_ImportFiles.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_RunningPrograms.ResumeLayout(false);
            this.groupBox_InstalledPrograms.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6_VariantComboBox.ResumeLayout(false);
            this.tableLayoutPanel6_VariantComboBox.PerformLayout();
            this.panel6_LoadedVariantText.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Lets the path column take the rest of each list's width. Example: an import list 517
        /// pixels wide gets a path column of 337; a program list 628 wide gets 428, the other 200
        /// going to the 178-pixel name column and margin.
        /// </summary>
        public void Form_Resize(object sender, EventArgs e)
        {
            if (this.listView_ImportedFiles.Columns.Count > 1)
            {
                this.listView_ImportedFiles.Columns[2].Width =
                this.listView_ImportedFiles.Width - 180;
            }

            if (this.listView_InstalledPrograms.Columns.Count > 0)
            {
                this.listView_InstalledPrograms.Columns[1].Width = this.listView_InstalledPrograms.Width - 200;
            }

            if (this.listView_RunningPrograms.Columns.Count > 0)
            {
                this.listView_RunningPrograms.Columns[1].Width = this.listView_RunningPrograms.Width - 200;
            }
        }

        /// <summary>
        /// Looks for p_name in the DisplayName of each uninstall entry, first for the current user,
        /// then for the machine, then in the machine's Wow6432Node branch; the first hit returns
        /// true with that entry's InstallLocation. The test is a case-sensitive substring match,
        /// and without a hit the location is the empty string from the last search.
        /// </summary>
        public static bool IsApplictionInstalled(string p_name, out string s_installLocation)
        {
            s_installLocation = "";
            string keyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            string s_displayName;
            if (Kor2CadUserControl.ExistsInSubKey(Registry.CurrentUser, keyName, "DisplayName", p_name, out s_installLocation, out s_displayName))
            {
                return true;
            }

            keyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            if (Kor2CadUserControl.ExistsInSubKey(Registry.LocalMachine, keyName, "DisplayName", p_name, out s_installLocation, out s_displayName))
            {
                return true;
            }

            keyName = "SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            if (Kor2CadUserControl.ExistsInSubKey(Registry.LocalMachine, keyName, "DisplayName", p_name, out s_installLocation, out s_displayName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests the named value of each subkey below p_subKeyName and stops at the first that
        /// contains p_name, returning that subkey's DisplayName and InstallLocation rather than the
        /// tested value. Both outputs are empty strings when nothing matches or the key is missing,
        /// but can be null on a hit whose values are absent or not strings.
        /// </summary>
        private static bool ExistsInSubKey(
              RegistryKey p_root,
              string p_subKeyName,
              string p_attributeName,
              string p_name,
              out string s_installLocation,
              out string s_displayName)
        {
            using (RegistryKey regkey = p_root.OpenSubKey(p_subKeyName))
            {
                s_installLocation = "";
                s_displayName = "";
                if (regkey != null)
                {
                    foreach (string subkeyName in regkey.GetSubKeyNames())
                    {
                        using (RegistryKey key = regkey.OpenSubKey(subkeyName))
                        {
                            // Non-string values such as numbers turn into null here and count as
                            // no match.
                            string str1 = key.GetValue(p_attributeName) as string;
                            if (str1 != null && str1.Contains(p_name))
                            {
                                s_displayName = key.GetValue("DisplayName") as string;
                                s_installLocation = key.GetValue("InstallLocation") as string;
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A value type: the single local in GetInstalledCADApplications is filled anew for each
        /// hit, and Add stores its current field values, so later hits leave earlier list entries
        /// unchanged.
        /// </summary>
        private struct TCADAPPLICATION
        {
            public string displayName;
            public string installedLocation;
        }

        /// <summary>
        /// Collects uninstall entries whose DisplayName contains p_name from three places: the
        /// current user's key, the machine key as this process sees it, and the machine key opened
        /// through the native API in the 64-bit view. An entry equal in both name and location to
        /// one already collected is skipped, so a program seen through two views is listed once.
        /// </summary>
        private List<TCADAPPLICATION> GetInstalledCADApplications(string p_name)
        {
            List<TCADAPPLICATION> cadapplicationArrayList = new System.Collections.Generic.List<TCADAPPLICATION>();
            TCADAPPLICATION tcadapplication;
            string keyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(keyName))
            {
                if (regkey != null)
                {
                    // First pass through the managed Registry API; a missing key skips the pass.
                    foreach (string str1 in regkey.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = regkey.OpenSubKey(str1))
                        {
                            string str2 = subkey.GetValue("DisplayName") as string;
                            if (str2 != null && str2.Contains(p_name))
                            {
                                tcadapplication.displayName = subkey.GetValue("DisplayName") as string;
                                tcadapplication.installedLocation = subkey.GetValue("InstallLocation") as string;
                                // Duplicate test on both fields: the same name under another
                                // install location counts as a separate program.
                                bool flag = false;
                                foreach (TCADAPPLICATION cadapplication in cadapplicationArrayList)
                                {
                                    if (tcadapplication.displayName == cadapplication.displayName && tcadapplication.installedLocation == cadapplication.installedLocation)
                                        flag = true;
                                }
                                if (!flag)
                                    cadapplicationArrayList.Add(tcadapplication);
                            }
                        }
                    }
                }
            }

            keyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            // Without a view flag the managed call opens the machine key in this process's own
            // registry view, which for a 32-bit process is the redirected 32-bit branch.
            using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey(keyName))
            {
                if (regkey != null)
                {
                    foreach (string str1 in regkey.GetSubKeyNames())
                    {
                        using (RegistryKey subkey = regkey.OpenSubKey(str1))
                        {
                            string str2 = subkey.GetValue("DisplayName") as string;
                            if (str2 != null && str2.Contains(p_name))
                            {
                                tcadapplication.displayName = subkey.GetValue("DisplayName") as string;
                                tcadapplication.installedLocation = subkey.GetValue("InstallLocation") as string;
                                bool flag = false;
                                foreach (TCADAPPLICATION cadapplication in cadapplicationArrayList)
                                {
                                    if (tcadapplication.displayName == cadapplication.displayName && tcadapplication.installedLocation == cadapplication.installedLocation)
                                        flag = true;
                                }
                                if (!flag)
                                    cadapplicationArrayList.Add(tcadapplication);
                            }
                        }
                    }
                }
            }

            keyName = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
            UIntPtr phkResult;
            // Third pass through the native functions, because the 64-bit view flag must go into
            // the access mask; if the key cannot be opened the pass is skipped and the list so far
            // is returned.
            if (Kor2CadUserControl.RegOpenKeyExW(Kor2CadUserControl.HKEY_LOCAL_MACHINE, keyName, 0U, Kor2CadUserControl.KEY_READ | Kor2CadUserControl.KEY_WOW64_64KEY, out phkResult) == 0)
            {
                StringBuilder nameBuffer = new StringBuilder(Kor2CadUserControl.BufferMaxLength);
                int index = 0;
                while (true)
                {
                    // Enumeration by index: 0 means nameBuffer holds the next subkey name,
                    // NoMoreEntries ends the loop, and any other result throws an
                    // ApplicationException that reaches the caller.
                    int num = Kor2CadUserControl.RegEnumKeyW(phkResult, index, nameBuffer, nameBuffer.Capacity);
                    if (num == 0)
                    {
                        // Appends a backslash and the subkey name to form the full path of the
                        // entry below the Uninstall key.
                        string str1 = keyName.Insert(keyName.Length, @"\" + nameBuffer.ToString());
                        UIntPtr hKey;
                        if (Kor2CadUserControl.RegOpenKeyExW(Kor2CadUserControl.HKEY_LOCAL_MACHINE, str1, 0U, Kor2CadUserControl.KEY_READ | Kor2CadUserControl.KEY_WOW64_64KEY, out hKey) == 0)
                        {
                            uint lpType = 0;
                            uint lpcbData = 1024;
                            StringBuilder lpData = new StringBuilder(1024);
                            StringBuilder stringBuilder = new StringBuilder(1024);
                            Kor2CadUserControl.RegQueryValueEx(hKey, "DisplayName", 0, ref lpType, lpData, ref lpcbData);
                            // The first query overwrote lpcbData with the size it read, so the
                            // byte count is set back to 1024 before InstallLocation is read into
                            // its own buffer.
                            lpcbData = 1024;
                            Kor2CadUserControl.RegQueryValueEx(hKey, "InstallLocation", 0, ref lpType, stringBuilder, ref lpcbData);
                            string str2 = lpData.ToString();
                            if (str2 != null && str2.Contains(p_name))
                            {
                                tcadapplication.displayName = lpData.ToString();
                                tcadapplication.installedLocation = stringBuilder.ToString();
                                bool flag = false;
                                foreach (TCADAPPLICATION cadapplication in cadapplicationArrayList)
                                {
                                    if (tcadapplication.displayName == cadapplication.displayName && tcadapplication.installedLocation == cadapplication.installedLocation)
                                        flag = true;
                                }
                                if (!flag)
                                    cadapplicationArrayList.Add(tcadapplication);
                            }
                        }
                        nameBuffer.Length = 0;
                    }
                    else
                    {
                        if (num == Kor2CadUserControl.NoMoreEntries)
                            break;
                        throw new ApplicationException("This RegEnumKeyW result is unknown");
                    }
                    ++index;
                }
            }

            return cadapplicationArrayList;
        }

        /// <summary>
        /// Copies date, text, scale choice and zoom flag into the user settings, then writes them
        /// through SaveUserSettings only when a variant ini is loaded.
        /// </summary>
        public void SaveSettings()
        {
            this.ini.user.usersettings.additionalText = this.textBox_AdditionalText.Text;
            this.ini.user.usersettings.datetime = this.dateTimePicker1.Value;
            this.ini.user.usersettings.UserChoiceScale = this.comboBox_Scale.Text;
            this.ini.user.usersettings.ZoomOnLastImport = this.checkBox_ZoomAroundLastImport.Checked;

            if (ProgramData.CADProgram != LicenseManager.ECADprogram.None)
            {
                // Adds back the 320 pixels the constructor took off in hosted mode: a control
                // opened with StartHeight 900 starts at 580 and, unchanged, saves 900 again. In
                // standalone mode StartHeight is not updated here.
                this.ini.user.usersettings.StartHeight = this.Size.Height + 320;
            }

            if (ProgramData.IniProgramFileFound)
            {
                this.ini.user.SaveUserSettings();
            }
        }
    }
}
