/*
 * Main panel of a coordinate import tool. The user loads a variants ini file into the shared
 * Cinimanager `ini`, picks a variant, and adds coordinate files. Each file is tagged with the
 * variant that was selected when it was added. A start button hands the file list to
 * Form_ImportedPoints, whose drawFeedback events feed a CReportCollector; the collected reports
 * are redrawn as a coloured report in richTextBox_ErrorReports. ProgSettings.CADProgram sets the
 * layout: when embedded, the running and installed program lists are hidden and the height shrinks
 * by 320 px, and SaveSettings adds those 320 px back. Control changes are copied into
 * ini.user.usersettings as they happen, and SaveSettings writes them to disk.
 */
using System;
using System.Runtime.InteropServices;
using Bentley.MstnPlatformNET;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using IniManager;
using System.Reflection;
using System.IO;
using norlera_NET.Import;
using cc_tools_NET;
using cc_controls;
using cc_license;
using cc_MessageBox;
using cc_license_manager;
using cc_process_local;
using cc_tools;
using cc_logging;

namespace norlera_NET
{
    public partial class UC_kor2cad : UserControl
    {
        #region Externals

        //http://www.codeproject.com/Articles/14416/A-registry-recursion-class
        #region Win32 declarations
        public static UIntPtr HKEY_CURRENT_USER = (UIntPtr)unchecked(0x80000001);
        /// <summary>
        /// Predefined Win32 root handle for HKEY_LOCAL_MACHINE, passed to RegOpenKeyExW when the
        /// native 64-bit registry view is read.
        /// </summary>
        public static UIntPtr HKEY_LOCAL_MACHINE = (UIntPtr)unchecked(0x80000002);

        /// <summary>
        /// Win32 registry access masks; they are OR-combined into the sam argument of
        /// RegOpenKeyExW.
        /// </summary>
        public static int KEY_QUERY_VALUE = 0x0001;
        /// <summary>
        /// KEY_READ is the standard read access right and is the base access used for each native
        /// open in GetInstalledCADApplications.
        /// </summary>
        public static int KEY_READ = 0x20019;
        public static int KEY_SET_VALUE = 0x0002;
        public static int KEY_CREATE_SUB_KEY = 0x0004;
        public static int KEY_ENUMERATE_SUB_KEYS = 0x0008;
        /// <summary>
        /// Adding KEY_WOW64_64KEY to the access mask makes RegOpenKeyExW read the 64-bit registry
        /// view, whatever the bitness of this process.
        /// </summary>
        public static int KEY_WOW64_64KEY = 0x0100;
        public static int KEY_WOW64_32KEY = 0x0200;

        public static int RRF_RT_REG_SZ = 0x00000002;

        /// <summary>
        /// Opens a registry key under an existing handle; it returns 0 on success and writes the
        /// new handle to phkResult.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int RegOpenKeyExW(
            UIntPtr hKey,
            string subKey,
            uint options,
            int sam,
            out UIntPtr phkResult);

        /// <summary>
        /// Writes the name of the subkey at position index into nameBuffer; callers step index from
        /// 0 until the result is NoMoreEntries.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern Int32 RegEnumKeyW(UIntPtr keyBase,
                Int32 index, StringBuilder nameBuffer, Int32 bufferLength);

        /// <summary>
        /// Reads one named value of an open key into lpData; lpcbData gives the buffer size on
        /// input and is overwritten with the size actually written.
        /// </summary>
        [DllImport("advapi32.dll")]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

        #endregion
        #endregion

        /// <summary>
        /// Win32 error codes, compared against the return values of the registry calls above.
        /// </summary>
        public const int Success = 0;
        public const int FileNotFound = 2;
        public const int AccessDenied = 5;
        public const int InvalidParameter = 87;
        public const int MoreData = 234;
        /// <summary>
        /// RegEnumKeyW returns this code once index has passed the last subkey, which is how the
        /// enumeration loop knows to stop.
        /// </summary>
        public const int NoMoreEntries = 259;
        public const int MarkedForDeletion = 1018;

        /// <summary>
        /// Capacity of the buffer that receives subkey names during native enumeration.
        /// </summary>
        public const int BufferMaxLength = 2048;

        /// <summary>
        /// Point pairs returned by the import dialog after a run in ECP_KOORCAD mode; it stays null
        /// until such a run completes.
        /// </summary>
        public KeyValuePair<double[], string[]>[] TransferPointsList;

        /// <summary>
        /// One installed program as read from an Uninstall registry entry; being a struct, each
        /// List.Add stores a copy.
        /// </summary>
        struct TCADAPPLICATION
        {
            public string displayName;
            public string installedLocation;
        }



        /// <summary>
        /// Gives the screen position of the inner layout panel; inside this class it hides the
        /// inherited Control.Location, so each this.Location below yields screen coordinates for
        /// placing dialogs.
        /// </summary>
        public Point Location {
                get
                {
                    return this.PointToScreen(tableLayoutPanel1.Location);
                }
            }


        /// <summary>
        /// Hiermit wird ermittelt, ob eine Applikation in der registry im Ordner HKCU (current user) oder HKLM (all uers) angelegt ist.
        /// </summary>
        /// <param name="p_name">Name der gesuchten applikation z.B. MicroStation</param>
        /// <param name="s_installLocation">String, der die Installation location enthält, sofern vorhanden.</param>
        /// <returns></returns>
        public static bool IsApplictionInstalled(string p_name, out string s_installLocation)
        {
            // Each ExistsInSubKey call resets the out value to "", so a false result always leaves
            // the install location empty.
            s_installLocation = "";
            string panwendungName = "";
            string subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // Three Uninstall roots are searched in order (per user, machine, machine 32-bit
            // node); the first match wins and its InstallLocation is returned.
            if (ExistsInSubKey(Registry.CurrentUser, subkey, "DisplayName", p_name, out s_installLocation,out panwendungName))
                return true;

            subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            if (ExistsInSubKey(Registry.LocalMachine, subkey, "DisplayName", p_name, out s_installLocation,out panwendungName))
                return true;

            subkey = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            if (ExistsInSubKey(Registry.LocalMachine, subkey, "DisplayName", p_name, out s_installLocation,out panwendungName))
                return true;

            // Reached only if no DisplayName under the three roots contains p_name; the match is a
            // case-sensitive substring test.
            return false;
        }

        /// <summary>
        /// Searches every direct subkey of p_root\p_subKeyName for a string value p_attributeName
        /// that contains p_name. It returns at the first hit with that subkey's DisplayName and
        /// InstallLocation, either of which is null if the value is missing or not a string.
        /// </summary>
        static bool ExistsInSubKey(RegistryKey p_root, string p_subKeyName, string p_attributeName, string p_name, out string s_installLocation,out string s_displayName)
        {
            s_installLocation = "";
            s_displayName = "";
            RegistryKey s_key;
            string s_attBuff;

            // OpenSubKey opens read-only and returns null when the path is absent; the null check
            // makes a missing root count as no match.
            using(RegistryKey s_subkey = p_root.OpenSubKey(p_subKeyName)){
            if (s_subkey != null)
            {
                foreach (String skName in s_subkey.GetSubKeyNames())
                {
                    using (s_key = s_subkey.OpenSubKey(skName))
                    {
                        // The "as string" cast gives null for values that are missing or not
                        // strings, so such entries are skipped by the null test below.
                        s_attBuff = s_key.GetValue(p_attributeName) as string;
                        {
                            if (s_attBuff != null)
                                if (s_attBuff.Contains(p_name))
                                {
                                    s_displayName = s_key.GetValue("DisplayName") as string;
                                    s_installLocation = s_key.GetValue("InstallLocation") as string;
                                    return true;
                                }
                        }
                    }
                }
            }
            }
            // Reached when the root is missing or no subkey matches; both outs are still "".
            return false;
        }


        /// <summary>
        /// Collects every Uninstall entry whose DisplayName contains p_name from three sources: the
        /// current user, the local machine as seen by this process, and the local machine's native
        /// 64-bit view. An entry is added only if no entry with the same display name and location
        /// is already in the list, so a program seen in two views is listed once. Removing
        /// duplicates applies only within one call.
        /// </summary>
        List<TCADAPPLICATION> GetInstalledCADApplications(string p_name)
        {
            List<TCADAPPLICATION> installedPrograms = new List<TCADAPPLICATION>();
            TCADAPPLICATION cadapp;
            RegistryKey s_key;
            string s_attBuff;
            string subkey = "";

            //Programs of the current user
            subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // Per-user programs, read through the managed registry API.
            using(RegistryKey s_subkey = Registry.CurrentUser.OpenSubKey(subkey))
            {
            if (s_subkey != null)
            {
                // Each subkey of Uninstall is one installed product; its DisplayName is the text
                // matched against p_name.
                foreach (String skName in s_subkey.GetSubKeyNames())
                {
                    using (s_key = s_subkey.OpenSubKey(skName))
                    {
                        s_attBuff = s_key.GetValue("DisplayName") as string;
                        {
                            if (s_attBuff != null && s_attBuff.Contains(p_name))
                            {
                                // cadapp is reused across iterations; both fields are assigned
                                // before use, which the compiler requires for a local struct.
                                cadapp.displayName = s_key.GetValue("DisplayName") as string;
                                cadapp.installedLocation = s_key.GetValue("InstallLocation") as string;
                                bool bAlreadyInList = false;
                                // Linear duplicate scan over the entries gathered so far; the list
                                // is short, so the quadratic cost does not matter.
                                foreach(var item in installedPrograms)
                                {
                                    if((cadapp.displayName == item.displayName) && (cadapp.installedLocation == item.installedLocation))
                                        bAlreadyInList = true;
                                }
                                if(!bAlreadyInList)
                                    installedPrograms.Add(cadapp);
                            }
                        }
                    }
                }
            }}
            //Programs of all users
            subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // Machine-wide programs through the managed API; this sees whichever registry view
            // matches the process bitness.
            using(RegistryKey s_subkey = Registry.LocalMachine.OpenSubKey(subkey)){
            if (s_subkey != null)
            {
                foreach (String skName in s_subkey.GetSubKeyNames())
                {
                    using (s_key = s_subkey.OpenSubKey(skName))
                    {
                        s_attBuff = s_key.GetValue("DisplayName") as string;
                        {
                            if (s_attBuff != null && s_attBuff.Contains(p_name))
                            {
                                cadapp.displayName = s_key.GetValue("DisplayName") as string;
                                cadapp.installedLocation = s_key.GetValue("InstallLocation") as string;
                                bool bAlreadyInList = false;
                                foreach (var item in installedPrograms)
                                {
                                    if ((cadapp.displayName == item.displayName) && (cadapp.installedLocation == item.installedLocation))
                                        bAlreadyInList = true;
                                }
                                if (!bAlreadyInList)
                                    installedPrograms.Add(cadapp);
                            }
                        }
                    }
                }
            }}


            //Programs of all users in the 64 bit registry view
            subkey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // Third pass, through P/Invoke: RegOpenKeyExW with KEY_WOW64_64KEY reaches the 64-bit
            // Uninstall key, which the managed Registry.LocalMachine view above does not show to a
            // 32-bit process.
            if(RegOpenKeyExW(HKEY_LOCAL_MACHINE, subkey, 0, KEY_READ | KEY_WOW64_64KEY, out UIntPtr hKeyUninstall) == 0)
            {
                // The buffer is reused for every subkey name; its capacity is passed to
                // RegEnumKeyW as the buffer length.
                StringBuilder subKeyName = new StringBuilder(BufferMaxLength);
                int i = 0;
                while (true)
                {
                    // Returns 0 and fills subKeyName while i is in range; returns NoMoreEntries
                    // once i passes the last subkey.
                    int ret = RegEnumKeyW(hKeyUninstall, i, subKeyName, subKeyName.Capacity);
                    if (ret == 0)
                    {
                        // Inserting at subkey.Length appends, giving the full path to this
                        // product's subkey, for example Uninstall\SomeProduct.
                        var localmachinekey = subkey.Insert(subkey.Length, "\\" + subKeyName.ToString());
                        if (RegOpenKeyExW(HKEY_LOCAL_MACHINE, localmachinekey, 0, KEY_READ | KEY_WOW64_64KEY, out UIntPtr hkSub) == 0)
                        {
                            uint dwType = 0;
                            // 1024 matches the capacity of the StringBuilders below and tells
                            // RegQueryValueEx how much room the buffer has.
                            uint dwSize = 1024;
                            StringBuilder sbtext = new StringBuilder(1024);
                            StringBuilder sbLocation = new StringBuilder(1024);
                            RegQueryValueEx(hkSub, @"DisplayName", 0, ref dwType, sbtext, ref dwSize);
                            // RegQueryValueEx overwrote dwSize with the DisplayName size, so the
                            // size is reset before the second query reuses it.
                            dwSize = 1024;
                            RegQueryValueEx(hkSub, @"InstallLocation", 0, ref dwType, sbLocation, ref dwSize);
                            s_attBuff = sbtext.ToString();
                            // A subkey without DisplayName leaves sbtext empty, and an empty
                            // string contains no non-empty p_name, so such entries are skipped.
                            if (s_attBuff != null && s_attBuff.Contains(p_name))
                            {
                                cadapp.displayName = sbtext.ToString();
                                cadapp.installedLocation = sbLocation.ToString();
                                bool bAlreadyInList = false;
                                foreach (var item in installedPrograms)
                                {
                                    if ((cadapp.displayName == item.displayName) && (cadapp.installedLocation == item.installedLocation))
                                        bAlreadyInList = true;
                                }
                                if (!bAlreadyInList)
                                    installedPrograms.Add(cadapp);
                            }
                        }


                        // Clearing the builder means the next RegEnumKeyW result is not mixed with
                        // leftover characters of a longer previous name.
                        subKeyName.Length = 0;
                    }
                    else if (ret == NoMoreEntries)
                    {
                        // Normal end of enumeration: all subkeys from index 0 up have been
                        // visited.
                        break;
                    }
                    else
                    {
                        // Any other enumeration result, for example MoreData when a name exceeds
                        // the buffer, aborts the whole lookup with an exception.
                        throw new System.ApplicationException("This RegEnumKeyW result is unknown");
                    }
                    i += 1;
                }
            }

            // May be empty; if the native open fails, only the entries from the two managed passes
            // are returned.
            return installedPrograms;
        }



        /// <summary>
        /// Copies the current control values into ini.user.usersettings and persists them, but only
        /// while a variants ini is loaded.
        /// </summary>
        public void SaveSettings()
        {
            ini.user.usersettings.additionalText = textBox_AdditionalText.Text;
            ini.user.usersettings.datetime = dateTimePicker1.Value;

            ini.user.usersettings.UserChoiceScale = comboBox_Scale.Text;
            ini.user.usersettings.ZoomOnLastImport = checkBox_ZoomAroundLastImport.Checked;
            // When embedded, the control is 320 px shorter than the stored height, so 320 is added
            // back here; a 400 px control stores 720, and the next embedded start sizes itself to
            // 720 - 320 = 400.
            if(ProgSettings.CADProgram != cc_LicenseManager.ECADprogram.ECP_NONE)
                ini.user.usersettings.StartHeight = Size.Height + 320;//add height of hidden parts
            // Without a loaded variants ini the values stay in memory and are not written.
            if (ProgSettings.IniProgramFileFound)
                ini.user.SaveUserSettings();

        }

        /// <summary>
        /// Adjust the form size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Form_Resize(object sender, EventArgs e)
        {
            // Stretches the path columns to the list width minus the fixed columns; at a width of
            // 517 the imported-files path column becomes 337 px.
            if (listView_ImportedFiles.Columns.Count > 1)
            {
                listView_ImportedFiles.Columns[2].Width = listView_ImportedFiles.Width - 180;
            }
            if (listView_InstalledPrograms.Columns.Count > 0)
                listView_InstalledPrograms.Columns[1].Width = listView_InstalledPrograms.Width - 200;
            if (listView_RunningPrograms.Columns.Count > 0)
                listView_RunningPrograms.Columns[1].Width = listView_RunningPrograms.Width - 200;
        }

        /// <summary>
        /// Text naming the screen the panel started on; filled once in the constructor and appended
        /// to the info box, and it stays "" if no screen matched.
        /// </summary>
        string aboutBox_Monitorinfo = "";

        /// <summary>
        /// Shared settings manager: variants (ini.program) and user settings (ini.user) are read
        /// and written through it by nearly every handler.
        /// </summary>
        Cinimanager ini;
        /// <summary>
        /// Builds the UI in a fixed order. Designer controls come first, then the enabled state
        /// from whether a variants ini was found, then the settings manager. The variant, scale and
        /// user-setting controls are filled from the manager, followed by the running and installed
        /// CAD lists, the mode-specific labels and sizes, and finally the File menu.
        /// </summary>
        public UC_kor2cad()
        {
            InitializeComponent();
            try{
            // The logo is an embedded resource; any failure to load it is swallowed, and the
            // picture box then stays empty.
            Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("WFA_kor2cad.images.norvidex small.png");
            pictureBox1.Image = Image.FromStream(s);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            }catch{}
            Text = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Hauptdialog");
            // Without a variants ini, every control that needs variants is disabled until a file
            // is chosen through the File menu.
            if (!ProgSettings.IniProgramFileFound)
            {
                label_LoadedVariantIni.Text = "Varianten ini nicht gefunden! : "+ProgSettings.IniProgramFileName;
                toolTipLong.SetToolTip(label_LoadedVariantIni, "Bitte wählen Sie über das Menü \"Datei->Variantendatei laden\" die korrekte ini aus.");
                button_MonitoredStart.Enabled = false;
                button_Start.Enabled = false;
                comboBox_Variants.Enabled = false;
                groupBox_ImportFiles.Enabled = false;
                textBox_AdditionalText.Enabled = false;
                dateTimePicker1.Enabled = false;
            }
            else
            {
                label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgSettings.IniProgramFileName;
                toolTipLong.SetToolTip(label_LoadedVariantIni, "");
                button_MonitoredStart.Enabled = true;
                button_Start.Enabled = true;
                comboBox_Variants.Enabled = true;
                groupBox_ImportFiles.Enabled = true;
                textBox_AdditionalText.Enabled = true;
                dateTimePicker1.Enabled = true;
            }

            // Created after the enabled-state block but before any read of ini; it loads variants
            // and user settings from ProgSettings.IniProgramFileName.
            ini = new Cinimanager(ProgSettings.ProgramName, "", ProgSettings.IniProgramFileName);

            // The report box is read-only and gets the panel background; setting SelectionColor
            // and SelectionFont and then assigning SelectedText inserts formatted text at the
            // caret, which is how each report line is appended.
            richTextBox_ErrorReports.ReadOnly = true;
            richTextBox_ErrorReports.BackColor = tableLayoutPanel4.BackColor;
            richTextBox_ErrorReports.SelectionColor = Color.Black;
            richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            richTextBox_ErrorReports.SelectedText = "Importbericht:\n";
            richTextBox_ErrorReports.DoubleClick += richTextBox_ErrorReports_DoubleClick;
            richTextBox_ErrorReports.ContextMenuStrip = contextMenuStrip1;
            
            //********* Start of Monitor finding ********
            //Performance is not a big issue here because the monitors will not change during the runtime of application.
            //Don't forget to call Location if you want to know where the panel is located at the moment
            // Get screens' informations.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                // Picks the first screen whose bounds contain the panel's screen position, with
                // small tolerances at the right, bottom and top edges.
                if (this.Location.X < Screen.AllScreens[i].Bounds.Right - 10 && this.Location.Y < Screen.AllScreens[i].Bounds.Bottom - 10 && this.Location.X >= Screen.AllScreens[i].Bounds.Left && this.Location.Y > Screen.AllScreens[i].Bounds.Top - 18)
                {
                    // The screen number is 1-based; a panel on the first of two screens gives "...
                    // Monitor [1 von 2] gestartet.".
                    aboutBox_Monitorinfo=ProgSettings.ProgramName + " wurde auf Monitor [" + (i+1).ToString() + " von " + Screen.AllScreens.Length.ToString() + "] gestartet.\r\n";
                    break;
                }
            }
            //********* End of Monitor finding ********

            ini.user.usersettings.datetime = dateTimePicker1.Value;
            // The date setting was just taken from the picker rather than restored, so the saved
            // date is not reloaded; the additional text and zoom flag are restored from the user
            // settings.
            textBox_AdditionalText.Text = ini.user.usersettings.additionalText;

            checkBox_ZoomAroundLastImport.Checked = ini.user.usersettings.ZoomOnLastImport;
            // Scale choices come from the variants ini; without any, 1000 is offered as the single
            // entry.
            if (ini.program.Scales != null)
            {
                comboBox_Scale.Items.AddRange(ini.program.Scales);
            }
            else
            {//Taking default value if none was provided
                comboBox_Scale.Items.Add(1000);
            }

            // The stored user choice is set as free text and fires comboBox_Scale_TextChanged,
            // which computes ini.program.ScaleCurrent right away.
            comboBox_Scale.Text = ini.user.usersettings.UserChoiceScale;

            //Init combobox_variation
            comboBox_Variants.Items.Clear();
            // The combo items are in the same order as ini.program.inivariants, so SelectedIndex
            // is used directly as an index into that list elsewhere.
            for (int i = 0; i < ini.program.inivariants.Count; i++)
            {
                comboBox_Variants.Items.Add(ini.program.inivariants[i].VariantName);
            }
            comboBox_Variants.SelectedIndex = 0;
            // Start parameters can preselect a variant by name; each parameter is checked against
            // every item, so a later matching parameter overrides an earlier one.
            if (ProgSettings.StartParameter.Count > 0)
            {
                foreach (string sParam in ProgSettings.StartParameter)
                {
                    for (int i = 0; i < comboBox_Variants.Items.Count; i++)
                    {
                        // Case-insensitive comparison: a parameter "standard" selects an item
                        // "Standard".
                        if (sParam.ToUpper() == comboBox_Variants.Items[i].ToString().ToUpper())
                            comboBox_Variants.SelectedIndex = i;
                    }
                }
            }
           

            //Load running CAD-applications into listbox
            Process[] localAll = Process.GetProcesses();
            // Lists running MicroStation (ustation) and AutoCAD (acad) processes by exact process
            // name.
            foreach (Process proc in localAll)
            {
                if (proc.ProcessName == "ustation")
                {
                    // Reading MainModule of another process can throw, for example on access or
                    // bitness mismatch; the empty catch drops just that process from the list.
                    try
                    {
                        ListViewItem lvil = new ListViewItem(proc.MainWindowTitle.ToString());
                        lvil.SubItems.Add(proc.MainModule.FileName.ToString());
                        listView_RunningPrograms.Items.Add(lvil);
                    }
                    catch
                    {
                    }
                }
                if (proc.ProcessName == "acad")
                {
                    try
                    {
                        ListViewItem lvil = new ListViewItem(proc.MainWindowTitle.ToString());
                        lvil.SubItems.Add(proc.MainModule.FileName.ToString());
                        listView_RunningPrograms.Items.Add(lvil);
                    }
                    catch
                    {
                    }
                }
            }

            // Four separate lookups; a product whose name contains two of these words, such as
            // both "AutoCAD" and "Autodesk", is returned by each matching call and so listed more
            // than once.
            List<TCADAPPLICATION> installedprogs = GetInstalledCADApplications("AutoCAD");
            installedprogs.AddRange(GetInstalledCADApplications("MicroStation"));
            installedprogs.AddRange(GetInstalledCADApplications("Autodesk"));
            installedprogs.AddRange(GetInstalledCADApplications("Bentley"));


            //Load installed CAD-applications into listview
            foreach (TCADAPPLICATION cadapp in installedprogs)
            {
                ListViewItem lvil = new ListViewItem(cadapp.displayName);
                lvil.SubItems.Add(cadapp.installedLocation);
                listView_InstalledPrograms.Items.Add(lvil);
            }

            // Mode-specific labels and buttons: in transfer mode both buttons keep running the
            // import but are relabelled as transfer.
            switch (ProgSettings.CADProgram)
            {
                case cc_LicenseManager.ECADprogram.ECP_KOORCAD:
                    label_StartedFrom.Text = "Gestartet für Koordinatentransfer";
                    button_MonitoredStart.Enabled = true;
                    button_Start.Enabled = true;
                    button_Start.Text = "Transfer";
                    button_MonitoredStart.Text = "Überwachter Transfer";
                    toolTipLong.SetToolTip(button_Start, "Verarbeite Koordinatendateien und übertrage die Punkte an das Programm, das norlera startete.");
                    toolTipLong.SetToolTip(button_MonitoredStart, "Verarbeite Koordinatendateien und überwache den Transfer der Punkte.");
                    break;
                // As a standalone application only the monitored start is enabled.
                case cc_LicenseManager.ECADprogram.ECP_NONE:
                    label_StartedFrom.Text = "Gestartet als eigenständige Anwendung";
                    button_MonitoredStart.Enabled = true;
                    button_Start.Enabled = false;
                    break;
                case cc_LicenseManager.ECADprogram.ECP_AUTOCAD:
                    label_StartedFrom.Text = "Gestartet aus AutoCAD";
                    break;
                case cc_LicenseManager.ECADprogram.ECP_MICROSTATION:
                    label_StartedFrom.Text = "Gestartet aus MicroStation";
                    break;
                default:
                    break;

            }
            // When embedded in a host program, the running and installed program lists are hidden.
            // The table is cut to its first three rows, and the stored start height is reduced by
            // the 320 px those rows used; SaveSettings adds the same 320 back.
            if (ProgSettings.CADProgram != cc_LicenseManager.ECADprogram.ECP_NONE)
            {
                groupBox_InstalledPrograms.Hide();
                groupBox_RunningPrograms.Hide();
                this.tableLayoutPanel1.RowCount = 3;
                this.Size = new Size(ini.user.usersettings.StartWidth,ini.user.usersettings.StartHeight - 320);
                this.MinimumSize = new System.Drawing.Size(600, 320);
            }
            else
            {                
                // Standalone uses the stored height as is and needs a larger minimum height for
                // the two program lists.
                this.Size = new Size(ini.user.usersettings.StartWidth,ini.user.usersettings.StartHeight);
                this.MinimumSize = new System.Drawing.Size(600, 640);
            }
            // Built last so the File menu reflects the CC_DEF_USER folder as it is when the panel
            // opens.
            Set_CC_DEF_USER_MenuEntries();

        }
        /// <summary>
        /// Rebuilds the File menu: the three fixed variants-file items, then one item per ini below
        /// the CC_DEF_USER folder that holds a variants section, framed by separators, and the exit
        /// item always last.
        /// </summary>
        private void Set_CC_DEF_USER_MenuEntries()
        {
            // parsed holds the folder path with variables resolved; item texts below are paths
            // relative to it.
            string defUserPath = cc_VariableManager.GetVariable("CC_DEF_USER").parsed;
            // Clearing first lets this method be called again without duplicate entries.
            fileToolStripMenuItem.DropDownItems.Clear();

            fileToolStripMenuItem.DropDownItems.AddRange
            (
                new System.Windows.Forms.ToolStripItem[] {
                variantendateiLadenToolStripMenuItem,
                variantendateiSpeichernUnterToolStripMenuItem,
                neueVariantendateiErstellenToolStripMenuItem,}
            );
            if (Directory.Exists(defUserPath))
            {
                string[] inifiles = new string[] { };
                try
                {
                    // Recursive search; on an error such as a denied subfolder the list stays
                    // empty and a message is shown.
                    inifiles = Directory.GetFiles(defUserPath, "*.ini", SearchOption.AllDirectories);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Fehler beim Laden der Anwender-Konfigurationsdatei.\nFehlernachricht: " + e.Message);
                }
                if (inifiles != null && inifiles.Length > 0)
                {
                    //Add additional separator
                    neueVariantendateiErstellenToolStripMenuItem.Margin = new Padding(0, 0, 0, 10);
                    // Separator between the fixed items and the discovered files; the bottom
                    // margin set just before adds space above it.
                    this.fileToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    foreach (string inifile in inifiles)
                    {
                        bool bIsCadcomini = false;
                        // Each candidate is read line by line until the section header is seen, so
                        // a matching file is usually not read to the end.
                        using (StreamReader ur = File.OpenText(inifile))
                        {
                            string s;
                            while ((s = ur.ReadLine()) != null)
                            {
                                // A file is listed only if some line contains
                                // "[norlera\Variants]", ignoring case.
                                if (s.ToUpper().Contains("[norlera\\Variants]".ToUpper()))
                                {
                                    bIsCadcomini = true;
                                    break;
                                }
                            }
                        }
                        if (bIsCadcomini)
                        {
                            ToolStripMenuItem toolStripMenuItem_AppSpecificIni = new ToolStripMenuItem();
                            toolStripMenuItem_AppSpecificIni.Name = "ccdefuserFilesToolStripMenuItem";
                            toolStripMenuItem_AppSpecificIni.Size = new System.Drawing.Size(222, 22);
                            // The menu text is the path with the CC_DEF_USER prefix removed: if
                            // CC_DEF_USER is X\ and the file is X\sub\a.ini, the item reads
                            // sub\a.ini; the click handler prepends the prefix again.
                            toolStripMenuItem_AppSpecificIni.Text = inifile.Replace(defUserPath, ""); ;
                            toolStripMenuItem_AppSpecificIni.Click += new EventHandler(ccdefuserFilesToolStripMenuItem_Click);
                            fileToolStripMenuItem.DropDownItems.Add(toolStripMenuItem_AppSpecificIni);
                        }
                    }
                    this.fileToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                }
            }
            // Added last so the exit item always ends the menu, whether or not any ini files were
            // found.
            fileToolStripMenuItem.DropDownItems.Add(programmBeendenToolStripMenuItem);

        }
        /// <summary>
        /// Loads the clicked ini from CC_DEF_USER as the variants file, enables the controls,
        /// refills the variant list and clears the imported files.
        /// </summary>
        private void ccdefuserFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            string defUserPath = cc_VariableManager.GetVariable("CC_DEF_USER").parsed;

            // The full path is rebuilt as CC_DEF_USER prefix plus the menu text; if the file has
            // gone since the menu was built, nothing happens.
            if (System.IO.File.Exists(defUserPath + tsmi.Text))
            {
                ini.IniSetVariantsFile(defUserPath + tsmi.Text);

                // The current date and additional text are written into the user settings again
                // after switching the variants file, so they match what the controls show.
                ini.user.usersettings.datetime = dateTimePicker1.Value;
                ini.user.usersettings.additionalText = textBox_AdditionalText.Text;
                ProgSettings.IniProgramFileName = defUserPath + tsmi.Text;
                ProgSettings.IniProgramFileFound = true;

                label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgSettings.IniProgramFileName;
                toolTipLong.SetToolTip(label_LoadedVariantIni, "");
                button_MonitoredStart.Enabled = true;
                button_Start.Enabled = true;
                comboBox_Variants.Enabled = true;
                groupBox_ImportFiles.Enabled = true;
                textBox_AdditionalText.Enabled = true;
                dateTimePicker1.Enabled = true;

                // The variant list is refilled from the new file and the first variant selected,
                // which keeps combo indices aligned with ini.program.inivariants.
                comboBox_Variants.Items.Clear();
                for (int i = 0; i < ini.program.inivariants.Count; i++)
                {
                    comboBox_Variants.Items.Add(ini.program.inivariants[i].VariantName);
                }
                comboBox_Variants.SelectedIndex = 0;
                // Files already added name variants of the previous ini, so the list is emptied.
                listView_ImportedFiles.Items.Clear();

            }

        }
        /// <summary>
        /// Opens the variant editor for the selected variant. Afterwards it reloads the variants,
        /// restores the selection where possible, and colours imported files whose variant no
        /// longer exists.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a variants ini only a hint is shown; the second test below is then also
            // false, so the editor never opens.
            if(!ProgSettings.IniProgramFileFound)
            {
                cc_MessageBox.cc_MessageBox messagebox = new cc_MessageBox.cc_MessageBox();
                Point tmpPt = this.Location;
                tmpPt.Y+=20;
                tmpPt.X = tmpPt.X;
                messagebox.SetLocation(tmpPt);
                messagebox.SetIcon(System.Drawing.SystemIcons.Information.Handle);
                messagebox.SetText("Es wurde keine Variantendatei geladen.\nBitte laden Sie zuerst über das Menü \"Datei->Variantendatei laden\" eine Variantendatei.");
                messagebox.SetCaption("Keine Variantendatei geladen.");
                messagebox.ShowDialog();
            }
            if (ProgSettings.IniProgramFileFound)
            {
                Point tmpPt = this.Location;
                tmpPt.Y += 20;
                // The editor gets the current variant index so it opens on the same variant.
                Form_Properties properties = new Form_Properties(comboBox_Variants.SelectedIndex);//Select current variant
                properties.Size = new System.Drawing.Size(this.Width,properties.Height);
                properties.StartPosition = FormStartPosition.Manual;
                properties.Location = tmpPt;
                properties.ShowDialog();
                // Reloaded because the modal editor may have added, renamed or removed variants in
                // the ini.
                ini.program.LoadVariants();//Reload possibly changed informations
                int iSelectedIndex = comboBox_Variants.SelectedIndex;
                comboBox_Variants.Items.Clear();
                for (int i = 0; i < ini.program.inivariants.Count; i++)
                {
                    comboBox_Variants.Items.Add(ini.program.inivariants[i].VariantName);
                }
                // Index 0 is the fallback; with three previous variants and index 2 selected,
                // removing one variant leaves two items, so the old index is out of range and 0
                // stays selected.
                comboBox_Variants.SelectedIndex = 0;
                //Try to restore previous selection.
                if (comboBox_Variants.Items.Count > iSelectedIndex)
                {
                    comboBox_Variants.SelectedIndex = iSelectedIndex;
                }

                //Check if the variants were deleted/changed and invalidatete the added files.
                for (int i = 0; i < listView_ImportedFiles.Items.Count; i++)
                {
                    bool bRemoveFlag = true;
                    for (int j = 0; j < comboBox_Variants.Items.Count; j++)
                    {
                        // Matching is by exact text of the first column, the variant name stored
                        // when the file was added; a renamed variant therefore marks its files red
                        // as well.
                        if (listView_ImportedFiles.Items[i].Text == comboBox_Variants.Items[j].ToString())
                            bRemoveFlag = false;
                    }
                    if (bRemoveFlag)
                    {
                        // Turning off item style for sub-items makes the row colour and tooltip
                        // apply per item; a row found again is set back to white.
                        listView_ImportedFiles.Items[i].UseItemStyleForSubItems = false;
                        listView_ImportedFiles.Items[i].BackColor = Color.Red;
                        listView_ImportedFiles.Items[i].ToolTipText = "Die von dieser Datei verwendete Variante konnte nicht mehr gefunden werden!\nKoordinatenimport bei dieser Datei nicht möglich.";
                    }
                    else
                    {
                        listView_ImportedFiles.Items[i].UseItemStyleForSubItems = false;
                        listView_ImportedFiles.Items[i].BackColor = Color.White;
                        listView_ImportedFiles.Items[i].ToolTipText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Opens a multi-select file dialog filtered by the selected variant and adds one row per
        /// chosen file, tagged with that variant.
        /// </summary>
        private void button_LoadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Multiselect = true;
            // The variant's file filter may be a bare extension, a mask or a pattern.
            string s_filter = ini.program.inivariants[comboBox_Variants.SelectedIndex].Filefilter;
            // A bare extension gets a mask prefix: "txt" becomes "*.txt", while "*.koo" or "a.b"
            // stay unchanged.
            if (!s_filter.Contains(".") && !s_filter.Contains("*"))
                s_filter = "*." + s_filter;

            openFileDialog1.Title = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Öffne " + s_filter + " Koordinatendatei/n");

            // With "*.txt" the filter string reads "*.txt Dateien|*.txt|Alle Dateien|*.*",
            // offering the variant's files first and all files second.
            openFileDialog1.Filter = s_filter + " Dateien|" + s_filter + "|Alle Dateien|*.*";
            //First fallback directorie
            openFileDialog1.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            try
            {
                // The variant path may contain variables that ExpandString resolves; if this
                // throws, the current directory set just before remains the start folder.
                string s_path = cc_VariableManager.ExpandString(ini.program.inivariants[comboBox_Variants.SelectedIndex].Path);
                //Check if we could open the selected Path
                openFileDialog1.InitialDirectory = s_path;
            }
            catch { }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string s_file in openFileDialog1.FileNames)
                {
                    // Column order is variant name, file name, directory;
                    // listView_ImportedFiles_openfile and the variant check in the properties
                    // handler rely on it.
                    ListViewItem lvi = new ListViewItem(ini.program.inivariants[comboBox_Variants.SelectedIndex].VariantName);
                    lvi.SubItems.Add(System.IO.Path.GetFileName(s_file));
                    lvi.SubItems.Add(System.IO.Path.GetDirectoryName(s_file));
                    listView_ImportedFiles.Items.Add(lvi);
                }
            }

        }

        /// <summary>
        /// Removes every selected row of the imported files list.
        /// </summary>
        private void button_RemoveFile_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem liv in listView_ImportedFiles.SelectedItems)
            {
                listView_ImportedFiles.Items.Remove(liv);
            }
        }

        /// <summary>
        /// Runs the import with monitoring: the report box is reset, a fresh collector is created,
        /// and Form_ImportedPoints is shown modally with the file list, ini and false.
        /// </summary>
        private void button_MonitoredStart_Click(object sender, EventArgs e)
        {
            richTextBox_ErrorReports.Clear();
            richTextBox_ErrorReports.SelectionColor = Color.Black;
            richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            richTextBox_ErrorReports.SelectedText = "Importbericht:\n";
            // A new collector per run, so report counts never carry over from a previous import.
            reportCollector = new CReportCollector();
            if (listView_ImportedFiles.Items.Count > 0)
            {
                // Reloads the variants so edits to the ini since the last load take effect in this
                // run.
                ini.program.LoadVariants();//Reload possibly changed informations
                Point tmpPt = this.Location;
                tmpPt.Y += 20;
                // The third argument is false here and true in button_Start_Click; that flag is
                // the only difference between the two start paths.
                Form_ImportedPoints fip = new Form_ImportedPoints(listView_ImportedFiles.Items,ini, false);
                // The dialog grows by the control height minus 320 (embedded) or 640 (standalone);
                // a standalone control 700 px high adds 60 px to the dialog's own height.
                if (ProgSettings.CADProgram != cc_LicenseManager.ECADprogram.ECP_NONE)
                    fip.Size = new Size(this.Width, fip.Height + Size.Height-320);//Include the not shown form sections
                else
                    fip.Size = new Size(this.Width, fip.Height + Size.Height-640);//Include the not shown form sections
                fip.StartPosition = FormStartPosition.Manual;
                fip.Location = tmpPt;
                // Each feedback event from the dialog is collected and triggers a full redraw of
                // the report box.
                fip.drawFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(importedPointsWindow_drawFeedback);
                fip.ShowDialog();

                // Only in transfer mode is the dialog's point list kept, in the public
                // TransferPointsList field.
                if (ProgSettings.CADProgram == cc_LicenseManager.ECADprogram.ECP_KOORCAD)
                {//If the program was started from cc_koorCAD we have to open another dialog
                    TransferPointsList = fip.TransferedPointsList;
                }

            }
            else
            {//If none file was imported
              cc_MessageBox.cc_MessageBox messagebox = new cc_MessageBox.cc_MessageBox();
                messagebox.SetIcon(System.Drawing.SystemIcons.Information.Handle);
                messagebox.SetText("Sie haben keine Koordinatendateien geladen.");
                messagebox.SetCaption("Keine Dateien geladen.");
                // Places the message box so its bottom-right corner lines up with the monitored
                // start button's bottom-right corner on screen.
                messagebox.SetLocation(panel5.PointToScreen(button_MonitoredStart.Location).X - messagebox.Size.Width + button_MonitoredStart.Width, panel5.PointToScreen(button_MonitoredStart.Location).Y - messagebox.Size.Height + button_MonitoredStart.Height);
                messagebox.ShowDialog();
            }
        }


        #region Kritische = <DarkRed>; Errors = <Red>; Warnings = <Blue>; Infos = <Cyan
        /// <summary>
        /// Created fresh at the start of each run; importedPointsWindow_drawFeedback adds to it and
        /// reads it.
        /// </summary>
        CReportCollector reportCollector;

        /// <summary>
        /// Adds one report and rebuilds the whole report text. First come a summary line for each
        /// non-empty severity among critical errors, errors and warnings. Then every info entry is
        /// listed, followed by detailed sections for critical errors, errors, warnings and
        /// notifications, each behind a divider line.
        /// </summary>
        private void importedPointsWindow_drawFeedback(object sender, cc_toolsFeedbackEventArgs e)
        {
            // The report is added before the redraw, so the text always includes the event that
            // triggered it.
            reportCollector.AddReport(e.Message.errorinfo);

            // Clearing and rewriting everything on each event keeps the counts current instead of
            // appending duplicates.
            richTextBox_ErrorReports.Clear();
            richTextBox_ErrorReports.SelectionColor = Color.Black;
            richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            richTextBox_ErrorReports.SelectedText = "Importbericht:\n";

            #region critical_errors
            CErrorCodes.EccExceptions value = CErrorCodes.EccExceptions.critical_error;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_critical_error;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                // Singular and plural sentences: a count of 1 gives "trat 1 kritischer Fehler
                // auf", a count of 3 gives "traten 3 kritische Fehler auf".
                if (reportCollector.GetNrOfReports(value) == 1)
                    richTextBox_ErrorReports.SelectedText = "Beim Import trat 1 kritischer Fehler auf.\r\n";
                else
                    richTextBox_ErrorReports.SelectedText = "Beim Import traten " + reportCollector.GetNrOfReports(value).ToString() + " kritische Fehler auf.\r\n";
            }
            #endregion
            #region errors
            value = CErrorCodes.EccExceptions.error;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_error;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                if (reportCollector.GetNrOfReports(value) == 1)
                    richTextBox_ErrorReports.SelectedText = "Beim Import trat 1 Fehler auf.\r\n";
                else
                    richTextBox_ErrorReports.SelectedText = "Beim Import traten " + reportCollector.GetNrOfReports(value).ToString() + " Fehler auf.\r\n";
            }
            #endregion
            #region warnings
            value = CErrorCodes.EccExceptions.warning;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_warning;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                if (reportCollector.GetNrOfReports(value) == 1)
                    richTextBox_ErrorReports.SelectedText = "Beim Import wurde 1 Warnung gemeldet.\r\n";
                else
                    richTextBox_ErrorReports.SelectedText = "Beim Import wurden " + reportCollector.GetNrOfReports(value).ToString() + " Warnungen gemeldet.\r\n";
            }
            #endregion


            #region infos
            value = CErrorCodes.EccExceptions.info;
            // Info entries get no count prefix; each is written as its description plus, when
            // present, its data line in a smaller font.
            for (int i = 0; i < reportCollector.GetNrOfReports(value); i++)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_description + "\r\n";
                if (reportCollector.GetReport(i, value).error_data != "")
                {
                    richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                    richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_data + "\r\n";
                }
            }
            #endregion

            #region criticalerrors
            // The detail sections use GetReportCount(i, value), the count recorded for entry i;
            // the divider line is written in whatever colour and font were set last.
            value = CErrorCodes.EccExceptions.critical_error;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }
            for (int i = 0; i < reportCollector.GetNrOfReports(value); i++)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_critical_error;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                string s1 = " Kritische";
                // Adjective ending by count: 1 gives "1 Kritischer Fehler: ...", 4 gives "4
                // Kritische Fehler: ...".
                if (reportCollector.GetReportCount(i, value) == 1)
                {
                    s1 = s1 + "r";
                }
                richTextBox_ErrorReports.SelectedText = reportCollector.GetReportCount(i, value).ToString() +  s1+ " Fehler: " +reportCollector.GetReport(i, value).error_description + "\r\n";
                if (reportCollector.GetReport(i, value).error_data != "")
                {
                    richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                    richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_data + "\r\n";
                }
            }
            #endregion

            #region errors

            value = CErrorCodes.EccExceptions.error;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }

            // "Fehler" is the same in singular and plural, so error lines need no ending: "2
            // Fehler: ...".
            for (int i = 0; i < reportCollector.GetNrOfReports(value); i++)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_error;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                richTextBox_ErrorReports.SelectedText = reportCollector.GetReportCount(i, value).ToString() + " Fehler: " + reportCollector.GetReport(i, value).error_description + "\r\n";
                if (reportCollector.GetReport(i, value).error_data != "")
                {
                    richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                    richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_data + "\r\n";
                }
            }

            #endregion

            #region warnings

            value = CErrorCodes.EccExceptions.warning;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }

            for (int i = 0; i < reportCollector.GetNrOfReports(value); i++)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_warning;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                string s1 = " Warnung";
                // Plural for counts above 1: "1 Warnung: ..." and "3 Warnungen: ...".
                if (reportCollector.GetReportCount(i, value) > 1)
                {
                    s1 = s1 + "en";
                }
                richTextBox_ErrorReports.SelectedText = reportCollector.GetReportCount(i, value).ToString() + s1+": " + reportCollector.GetReport(i, value).error_description + "\r\n";
                if (reportCollector.GetReport(i, value).error_data != "")
                {
                    richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                    richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_data + "\r\n";
                }
            }

            #endregion

            #region notifys
            value = CErrorCodes.EccExceptions.notify;
            if (reportCollector.GetNrOfReports(value) > 0)
            {
                richTextBox_ErrorReports.SelectedText = "______________________\r\n";
            }

            for (int i = 0; i < reportCollector.GetNrOfReports(value); i++)
            {
                richTextBox_ErrorReports.SelectionColor = ProgSettings.color_notify;
                richTextBox_ErrorReports.SelectionFont = new Font("Arial bold", 10, FontStyle.Bold, GraphicsUnit.Pixel);
                // Same rule for notifications: "1 Bericht: ..." and "2 Berichte: ...".
                string s1 = " Bericht";
                if (reportCollector.GetReportCount(i, value) > 1)
                {
                    s1 = s1 + "e";
                }
                richTextBox_ErrorReports.SelectedText = reportCollector.GetReportCount(i, value).ToString() +s1+ ": "+ reportCollector.GetReport(i, value).error_description + "\r\n";
                if (reportCollector.GetReport(i, value).error_data != "")
                {
                    richTextBox_ErrorReports.SelectionColor = ProgSettings.color_info;
                    richTextBox_ErrorReports.SelectionFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Pixel);
                    richTextBox_ErrorReports.SelectedText = reportCollector.GetReport(i, value).error_data + "\r\n";
                }
            }
            #endregion

        }
    #endregion Kritische = <DarkRed>; Errors = <Red>; Warnings = <Blue>; Infos = <Cyan


        /// <summary>
        /// Runs the import the same way as the monitored start but passes true to
        /// Form_ImportedPoints; in standalone mode this button is disabled.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {
            richTextBox_ErrorReports.Clear();
            richTextBox_ErrorReports.SelectionColor = Color.Black;
            richTextBox_ErrorReports.SelectionFont = new Font("Courier New", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            richTextBox_ErrorReports.SelectedText = "Importbericht:\n";
            reportCollector = new CReportCollector();
            if (listView_ImportedFiles.Items.Count > 0)
            {
                ini.program.LoadVariants();//Reload possibly changed informations
                Point tmpPt = this.Location;
                tmpPt.Y += 20;
                // True selects the unmonitored run in Form_ImportedPoints; sizing, feedback and
                // the transfer list are handled as in the monitored handler.
                Form_ImportedPoints fip = new Form_ImportedPoints(listView_ImportedFiles.Items,ini, true);
                if (ProgSettings.CADProgram != cc_LicenseManager.ECADprogram.ECP_NONE)
                    fip.Size = new Size(this.Width, fip.Height + Size.Height - 320);//Include the not shown form sections
                else
                    fip.Size = new Size(this.Width, fip.Height + Size.Height - 640);//Include the not shown form sections
                fip.StartPosition = FormStartPosition.Manual;
                fip.Location = tmpPt;
                fip.drawFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(importedPointsWindow_drawFeedback);
                fip.ShowDialog();

                if (ProgSettings.CADProgram == cc_LicenseManager.ECADprogram.ECP_KOORCAD)
                {//If the program was started from cc_koorCAD we have to open another dialog
                    TransferPointsList = fip.TransferedPointsList;
                }

            }
            else
            {//If none file was imported
                cc_MessageBox.cc_MessageBox messagebox = new cc_MessageBox.cc_MessageBox();
                messagebox.SetIcon(System.Drawing.SystemIcons.Information.Handle);
                messagebox.SetText("Sie haben keine Koordinatendateien geladen.");
                messagebox.SetCaption("Keine Dateien geladen.");
                // Placed relative to the monitored start button, as in the monitored handler.
                messagebox.SetLocation(panel5.PointToScreen(button_MonitoredStart.Location).X - messagebox.Size.Width + button_MonitoredStart.Width, panel5.PointToScreen(button_MonitoredStart.Location).Y - messagebox.Size.Height + button_MonitoredStart.Height);
                messagebox.ShowDialog();
            }

        }

        /// <summary>
        /// Fills and shows a non-modal about box: licence header, paths to the program, log,
        /// variants ini and user ini, variable manager data, host info and the screen found at
        /// startup.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cc_AboutBox norvidex_Info = new cc_AboutBox(ProgSettings.ProgramName);
            norvidex_Info.StartPosition = FormStartPosition.Manual;
            norvidex_Info.Location = this.Location;
            norvidex_Info.Size = new Size(this.Width - 10, 320);


            // Licence and version data all come from the static ProgSettings.
            norvidex_Info.AddNorvidexHeader(ProgSettings.VersionNr, ProgSettings.LICCompanyName, ProgSettings.LICPCName, ProgSettings.LICDemoEndDate, ProgSettings.LICIsDemo, ProgSettings.LICfile);
            norvidex_Info.AddText("Dateien und Pfade:");
            norvidex_Info.AddEmptyLine();
            norvidex_Info.AddText("DLL Pfad:\t");
            norvidex_Info.InsertLink(ProgSettings.ProgramPath);
            norvidex_Info.AddEmptyLine();
            norvidex_Info.AddText("Programm log:\t");
            norvidex_Info.InsertLink(cc_LogManager.LogFileName);
            norvidex_Info.AddEmptyLine();
            norvidex_Info.AddText("Programm ini:\t");
            // Without a loaded variants ini a red note replaces the link.
            if (ProgSettings.IniProgramFileFound)
            {
                norvidex_Info.InsertLink(ini.IniGetVariantsFile());
            }
            else
            {
                norvidex_Info.AddText("Keine Datei definiert/geladen!", System.Drawing.Color.Red);
            }

            norvidex_Info.AddEmptyLine();
            norvidex_Info.AddText("Benutzer ini:\t");
            // The user ini link is shown only when the manager reports a non-empty path.
            if (!string.IsNullOrEmpty(ini.IniGetUserSettingsFile()))
            {
                norvidex_Info.InsertLink(ini.IniGetUserSettingsFile());
            }
            else
            {
                norvidex_Info.AddText("Keine Datei definiert/geladen!", System.Drawing.Color.Red);
            }

            norvidex_Info.AddEmptyLine();

            norvidex_Info.AddUnderLine();
            norvidex_Info.AddVariableManagerInfo();
            norvidex_Info.AddEmptyLine();
            norvidex_Info.AddUnderLine();
            norvidex_Info.AddAdditionalInfo(ProgSettings.CADProgram, ProgSettings.HostInfos);
            norvidex_Info.AddEmptyLine(1);
            norvidex_Info.AddText(aboutBox_Monitorinfo);//Which screen did the application started on?
            // Show rather than ShowDialog, so the about box stays open alongside this panel.
            norvidex_Info.Show();
        }

        /// <summary>
        /// Lets the user pick a variants ini and switches to it only if CProgramini.IsVariantsIni
        /// accepts it for this program.
        /// </summary>
        private void variantendateiLadenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog tyDialog = new OpenFileDialog();

            tyDialog.Multiselect = false;

            tyDialog.Title = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");

            tyDialog.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            //First fallback directorie
            tyDialog.InitialDirectory = ProgSettings.ProgramPath + "\\";

            // Chooses the start folder: the program folder by default. If a variants file is known
            // and exists, its folder is used. If it is known but missing, the CC_DEF folder is
            // used, preferring its subfolder named after the program.
            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    tyDialog.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                {
                    // CC_DEF is used only when the variable has a name; its parsed value is
                    // treated as a folder path ending in a separator.
                    if (cc_VariableManager.GetVariable("CC_DEF").name != null && cc_VariableManager.GetVariable("CC_DEF").name != "")
                    {
                        tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed;
                        if (System.IO.Directory.Exists(cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\"))
                            tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\";
                    }
                }
            }

            if (tyDialog.ShowDialog() == DialogResult.OK)
            {
                // Files without variants for this program are rejected with an error box, and the
                // loaded ini stays unchanged.
                if (CProgramini.IsVariantsIni(ProgSettings.ProgramName, tyDialog.FileName))
                {
                    ini.IniSetVariantsFile(tyDialog.FileName);

                    // The current date and additional text are written into the user settings
                    // again after the switch, so they match the controls.
                    ini.user.usersettings.datetime = dateTimePicker1.Value;
                    ini.user.usersettings.additionalText = textBox_AdditionalText.Text;

                    ProgSettings.IniProgramFileName = tyDialog.FileName;
                    ProgSettings.IniProgramFileFound = true;

                    label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgSettings.IniProgramFileName;
                    toolTipLong.SetToolTip(label_LoadedVariantIni, "");
                    button_MonitoredStart.Enabled = true;
                    button_Start.Enabled = true;
                    comboBox_Variants.Enabled = true;
                    groupBox_ImportFiles.Enabled = true;
                    textBox_AdditionalText.Enabled = true;
                    dateTimePicker1.Enabled = true;

                    comboBox_Variants.Items.Clear();
                    for (int i = 0; i < ini.program.inivariants.Count; i++)
                    {
                        comboBox_Variants.Items.Add(ini.program.inivariants[i].VariantName);
                    }
                    comboBox_Variants.SelectedIndex = 0;
                    // The imported files referred to variants of the previous ini and are dropped.
                    listView_ImportedFiles.Items.Clear();

                }
                else
                {
                    MessageBox.Show("Die von Ihnen angegebene Datei enthält keine Varianten.",
	"Fehler beim Öffnen der Varianten-Datei",
	MessageBoxButtons.OK,
	MessageBoxIcon.Error);
                }
            }
            // Runs after every outcome, including cancel, and shows the name from ProgSettings.
            label_LoadedVariantIni.Text = "Geladene Varianten ini: " + ProgSettings.IniProgramFileName;

        }

        /// <summary>
        /// Writes a copy of the loaded variants to a file chosen by the user; the loaded ini and
        /// ProgSettings are not switched to the copy.
        /// </summary>
        private void variantendateiSpeichernUnterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog tyDialog = new SaveFileDialog();

            tyDialog.Title = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");

            tyDialog.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            //First fallback directorie
            tyDialog.InitialDirectory = ProgSettings.ProgramPath + "\\";

            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    tyDialog.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                {
                    if (cc_VariableManager.GetVariable("CC_DEF").name != null && cc_VariableManager.GetVariable("CC_DEF").name != "")
                    {
                        tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed;
                        if (System.IO.Directory.Exists(cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\"))
                            tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\";
                    }
                }
            }

            if (tyDialog.ShowDialog() == DialogResult.OK)
            {
                // CreateCopy writes the variants held by ini.program to the chosen path.
                ini.program.CreateCopy(tyDialog.FileName);
            }
        }

        /// <summary>
        /// Uses the same start-folder rules and the same CreateCopy call as "save as", so the new
        /// file starts as a copy of the loaded variants.
        /// </summary>
        private void neueVariantendateiErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog tyDialog = new SaveFileDialog();

            tyDialog.Title = ProgSettings.FormHeadline.Replace("{DIALOGNAME}", "Öffne .ini Variantendatei/n");

            tyDialog.Filter = "ini Dateien|*.ini|Alle Dateien|*.*";
            //First fallback directorie
            tyDialog.InitialDirectory = ProgSettings.ProgramPath + "\\";

            if (ini.IniGetVariantsFile() != "")
            {
                if (System.IO.File.Exists(ini.IniGetVariantsFile()))
                {
                    tyDialog.InitialDirectory = System.IO.Path.GetDirectoryName(ini.IniGetVariantsFile());
                }
                else
                {
                    if (cc_VariableManager.GetVariable("CC_DEF").name != null && cc_VariableManager.GetVariable("CC_DEF").name != "")
                    {
                        tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed;
                        if (System.IO.Directory.Exists(cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\"))
                            tyDialog.InitialDirectory = cc_VariableManager.GetVariable("CC_DEF").parsed + ProgSettings.ProgramName + "\\";
                    }
                }
            }

            if (tyDialog.ShowDialog() == DialogResult.OK)
            {
                ini.program.CreateCopy(tyDialog.FileName);
            }
        }

        private void programmBeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the user setting in step with every keystroke, so SaveSettings and any reader of
        /// ini.user.usersettings sees the current text.
        /// </summary>
        private void textBox_AdditionalText_TextChanged(object sender, EventArgs e)
        {
            ini.user.usersettings.additionalText = textBox_AdditionalText.Text;
        }

        /// <summary>
        /// Keeps the stored date in step with the picker.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            ini.user.usersettings.datetime = dateTimePicker1.Value;
        }

        /// <summary>
        /// Shows the report of the right-clicked rich text box in a larger modal viewer of the same
        /// width, just below this panel's top.
        /// </summary>
        private void openInTextEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the control that opened the context menu; the menu is attached only
            // to richTextBox_ErrorReports in the constructor.
            RichTextBox richTextbox = contextMenuStrip1.SourceControl as RichTextBox;

            Point tmpPt = this.Location;
            tmpPt.Y += 20;

            // The viewer receives the RTF markup, so colours and fonts of the report are
            // preserved.
            FormRTFTextBox rtfTB = new FormRTFTextBox();
            rtfTB.SetRTF(richTextbox.Rtf);
            rtfTB.Size = new Size(this.Width, rtfTB.Height);
            rtfTB.StartPosition = FormStartPosition.Manual;
            rtfTB.Location = tmpPt;
            rtfTB.ShowDialog();
        }

        /// <summary>
        /// Double-click opens the same viewer as the context menu entry, using the clicked box as
        /// the source.
        /// </summary>
        private void richTextBox_ErrorReports_DoubleClick(object sender, EventArgs e)
        {
            RichTextBox richTextbox = (RichTextBox)sender;
            Point tmpPt = this.Location;
            tmpPt.Y += 20;
            FormRTFTextBox rtfTB = new FormRTFTextBox();
            rtfTB.SetRTF(richTextbox.Rtf);
            rtfTB.Size = new Size(this.Width, rtfTB.Height);
            rtfTB.StartPosition = FormStartPosition.Manual;
            rtfTB.Location = tmpPt;
            rtfTB.ShowDialog();
        }

        /// <summary>
        /// Saves the report with its formatting as an .rtf file; the dialog asks before
        /// overwriting.
        /// </summary>
        private void saveAsRTFFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Rich text format|*.rtf";
                dialog.FilterIndex = 0;
                dialog.OverwritePrompt = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // IO and argument errors are shown to the user; other exception types are
                        // not caught here.
                        this.richTextBox_ErrorReports.SaveFile(dialog.FileName, RichTextBoxStreamType.RichText);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n"+ex.Message,"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                    catch (ArgumentException ex)
                    {
                        MessageBox.Show("Fehler beim Speichern der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Enter on the imported files list opens the selected file, the same as a double-click.
        /// </summary>
        private void listView_ImportedFiles_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys.Enter has the value 13, which is the carriage-return character raised by
            // KeyPress for Enter.
            if (e.KeyChar == (char)Keys.Enter)
            {
                listView_ImportedFiles_openfile();
            }
        }
        private void listView_ImportedFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listView_ImportedFiles_openfile();
        }
        /// <summary>
        /// Opens the first selected coordinate file in Notepad, if it still exists on disk.
        /// </summary>
        private void listView_ImportedFiles_openfile()
        {
            //To open file with default editor
            if (listView_ImportedFiles.SelectedIndices.Count > 0)
            {
                int index = this.listView_ImportedFiles.SelectedIndices[0];

                // Rebuilds the path from the directory column and file name column set in
                // button_LoadFile_Click.
                string filepath = listView_ImportedFiles.Items[index].SubItems[2].Text + "\\" + listView_ImportedFiles.Items[index].SubItems[1].Text;
                if (File.Exists(filepath))
                {
                    Process fileopener = new Process();

                    // UseShellExecute is false, so notepad.exe is started directly; the quotes
                    // around the path keep spaces in it from splitting the argument.
                    fileopener.StartInfo.FileName = "notepad.exe";
                    fileopener.StartInfo.Arguments = "\"" + filepath + "\"";
                    fileopener.StartInfo.UseShellExecute = false;
                    fileopener.StartInfo.RedirectStandardOutput = false;
                    // A failed start is ignored without any message.
                    try
                    {
                        fileopener.Start();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Computes the current scale factor as the entered scale divided by the ini's default
        /// scale and shows it next to the combo box.
        /// </summary>
        private void comboBox_Scale_TextChanged(object sender, EventArgs e)
        {
            int defValue = 1;
            // A missing, non-numeric or zero default is replaced by 1, so the division below never
            // divides by zero.
            if (!Int32.TryParse(ini.program.ScalesDefault, out defValue) || defValue == 0)
                defValue = 1;
            int currentValue = 1;
            // TryParse sets currentValue to 0 when the text is not an integer, so text such as
            // "abc" or "1:500" gives a factor of 0.
            Int32.TryParse(comboBox_Scale.Text, out currentValue);

            // With default "500" and entered "1000" the factor is 2 and the label reads "= 2";
            // with no usable default the factor equals the entered value.
            ini.program.ScaleCurrent = ((double)currentValue / (double)defValue);
            label_ScaleCalculated.Text="= "+ini.program.ScaleCurrent.ToString();
        }

        /// <summary>
        /// Keeps the zoom flag in the user settings in step with the checkbox.
        /// </summary>
        private void checkBox_ZoomAroundLastImport_CheckedChanged(object sender, EventArgs e)
        {
            ini.user.usersettings.ZoomOnLastImport = checkBox_ZoomAroundLastImport.Checked;
        }
    }
}
