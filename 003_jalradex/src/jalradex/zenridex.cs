/*
 * Hosts a MicroStation add-in: the platform constructs the class, then calls Run, which wires
 * reload/unload handlers and passes command-line switches to StartAddin. StartAddin registers
 * configuration variables, initializes program data and the log, checks the license, loads the INI
 * settings and then works through the switches in order; some switches end the start early,
 * otherwise the main form opens. tagSetCreate builds a tag set from the current settings profile
 * and fills it with the values of one of its variants. RowComparer orders grid rows for sorting,
 * and KeyinCommands maps key-ins onto the add-in, including a key-in that restarts StartAddin with
 * new switches.
 */
using System;
using System.Collections.Generic;

using Bentley.Interop.MicroStationDGN;    // for application object
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.DgnPlatformNET;

using System.Windows.Forms;
using System.IO;
using jalradex.Settings;
using peldabex.Utilities;
using jalradex.General;
using jalradex.Views;
using calmeno;
using static jalradex.Settings.ProgramSettings;
using System.Diagnostics;
using peldabex.Extensions.COM;
using System.Collections;
using peldabex.Enums;
using Bentley.MstnPlatformNET.WinForms;
using Microsoft.Win32;
using cc_TS_AddIn_LocateElement_PlaceText;

namespace jalradex
{
    [AddInAttribute(MdlTaskID = "jalradex")]
    internal sealed class zenridex : AddIn
    {
        // Properties, Members und Methoden des Add-Ins
        private static zenridex _addin = null;
        /// <summary>
        /// Set in Run, so it is null until the platform has run the add-in; the same holds for
        /// _comApp.
        /// </summary>
        private static Session _comSession;              // COM: Session object
        private static Bentley.Interop.MicroStationDGN.Application _comApp;      // COM: Application object

        /// <summary>
        /// Stores the instance in the static _addin so that MyAddin, and through it the StartIpunkt
        /// key-in, can reach the running add-in.
        /// </summary>
        private zenridex(IntPtr mdlDesc) : base(mdlDesc)
        {
            _addin = this;
        }

        protected override int Run(String[] commandLine)
        {
            _comSession = Session.Instance;
            _comApp = Utilities.ComApp;

            this.ReloadEvent += new AddIn.ReloadEventHandler(this.AddInMain_ReloadEvent);
            this.UnloadedEvent += new AddIn.UnloadedEventHandler(this.AddInMain_UnloadedEvent);

            // Handlers registered here are cleared again in both AddInMain_UnloadedEvent and
            // OnUnloading.
            BentleyEvents.SetEventHandlers();

            //commandLine Parameters
            List<string> commandParams = new List<string>();
            // The first two command-line entries are skipped and empty entries are dropped, so
            // only real switches reach StartAddin; with two or fewer entries the list stays empty
            // and the main form simply opens.
            if (commandLine.Length > 2)
            {
                for (int i = 2; i < commandLine.Length; i++)
                {
                    if (!String.IsNullOrEmpty(commandLine[i]))
                    {
                        commandParams.Add(commandLine[i]);
                    }
                }
            }

            StartAddin(commandParams);

            return 0;
        }

        /// <summary>
        /// A reload takes the same path as Run: entries from index 2 on, empty ones dropped, then
        /// StartAddin. Event handlers are not registered again here.
        /// </summary>
        private void AddInMain_ReloadEvent(Bentley.MstnPlatformNET.AddIn sender, AddIn.ReloadEventArgs eventArgs)
        {
            //commandLine Parameters
            List<string> commandParams = new List<string>();
            if (eventArgs.CommandLine.Length > 2)
            {
                for (int i = 2; i < eventArgs.CommandLine.Length; i++)
                {
                    if (!String.IsNullOrEmpty(eventArgs.CommandLine[i]))
                    {
                        commandParams.Add(eventArgs.CommandLine[i]);
                    }
                }
            }
            StartAddin(commandParams);
        }

        private void AddInMain_UnloadedEvent(Bentley.MstnPlatformNET.AddIn sender, AddIn.UnloadedEventArgs eventArgs)
        {
            BentleyEvents.ClearEventHandlers();
        }

        internal static AddIn MyAddin
        {
            get { return _addin; }
        }

        internal static Session ComSession
        {
            get { return _comSession; }
        }

        internal static Bentley.Interop.MicroStationDGN.Application ComApp
        {
            get { return _comApp; }
        }

        /// <summary>
        /// Any open main form is closed before the event handlers are cleared and the base unload
        /// runs.
        /// </summary>
        protected override void OnUnloading(AddIn.UnloadingEventArgs eventArgs)
        {
            if (AddinAdapter.IsOpen)
            {
                AddinAdapter.CloseForm();
            }

            BentleyEvents.ClearEventHandlers();

            base.OnUnloading(eventArgs);
        }

        /// <summary>
        /// Each switch is compared in upper case, so "-set" and "-SET" behave alike. Switches are
        /// handled from left to right, which makes order matter: "-VAR=name -TAG" first selects the
        /// profile and then builds the tag set from it. "-SET" and "-TAG" return at once, and so
        /// does a "-INI=" whose file cannot be found; in those cases later switches are ignored and
        /// the main form does not open.
        /// </summary>
        internal void StartAddin(List<string> startParameters)
        {
            //  Resource Manager für die Spracheinstellung
            var rm = jalradex.Properties.Resources.ResourceManager;

            //Variable mit ConfigurationVariable initialisieren
            InitVariableManager();

            // ProgramData.Init must run before the log is started, because the log file path comes
            // from ProgramData.
            ProgramData.Init();

            calmeno.Utilities.LogManager.InitLogFile(ProgramData.LogFilePath);
            calmeno.Utilities.LogManager.AddLogText(true, "\r\n" + "Programm Name: " + ProgramData.ProgramName +
                                                     "\r\n" + "Programm Pfad: " + ProgramData.ProgramPath +
                                                     "\r\n" + "Programm Version: " + ProgramData.VersionNr);

            //Lizenz-Überprüfung
            if (!LicenseCheck.CheckLicense())
            {
                calmeno.Utilities.LogManager.AddLogText(true, "Keine Lizenz vorhanden!");
                // Without a license the method stops after writing to the log, so no settings are
                // loaded and no window opens.
                return;
            }

            //Einstellung-Variablen standardmäßig laden
            SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);

            // LoadIni has already run with the default file names, so every switch below starts
            // from the default settings.
            if (startParameters != null)
            {
                if (startParameters.Count > 0)
                {
                    foreach (string val in startParameters)
                    {
                        //Settings - Fenster öffnen
                        if (val.ToUpper() == "-SET")
                        {
                            SettingsView settingsView = new SettingsView();
                            settingsView.ShowDialog();
                            return;
                        }

                        //eigene INI Datei laden
                        if (val.ToUpper().StartsWith("-INI="))
                        {
                            // Split on '=' means "-INI=projA" yields "projA"; an empty value such
                            // as "-INI=" is ignored without any message.
                            string[] varSplit = val.Split('=');
                            if (varSplit.Length > 1 && varSplit[1] != "")
                            {
                                string iniFilePath = varSplit[1];
                                // A name with no dot at all gets ".ini" appended, for example
                                // "projA" becomes "projA.ini". A name that already contains a dot
                                // is left as it is.
                                if (!iniFilePath.Contains(".")) iniFilePath += ".ini";

                                string path = Path.GetDirectoryName(iniFilePath);
                                bool exists = false;
                                // A bare file name is looked for first under $(CC_DEF)jalradex\
                                // and then directly under $(CC_DEF); the full path of the found
                                // file is stored.
                                if (path == "")
                                {
                                    //Datei im Arbeits-Verzeichnis prüfen
                                    exists = File.Exists(ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)jalradex\\" + iniFilePath));
                                    if (!exists)
                                    {
                                        //Datei im cc-Verzeichnis prüfen
                                        exists = File.Exists(ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)" + iniFilePath));
                                        if (exists) iniFilePath = ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)" + iniFilePath);
                                    }
                                    else
                                    {
                                        iniFilePath = ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)jalradex\\" + iniFilePath);
                                    }
                                }
                                else
                                {
                                    // A value that contains a directory is checked after
                                    // configuration variables in it are expanded.
                                    exists = File.Exists(ConfigurationHelper.ExpandConfigurationVariable(iniFilePath));
                                }
                                if (exists)
                                {
                                    ProgramData.SettingsFileName = iniFilePath;
                                    // Settings are loaded a second time with the chosen file,
                                    // replacing the defaults loaded above.
                                    SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);

                                }
                                else
                                {
                                    MessageBox.Show("INI-Datei: " + "\n" + iniFilePath + "\n" + "nicht gefunden!",
                                                   ProgramData.ProgramName, MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }

                        //INI-Editor aufrufen
                        if (val.ToUpper().StartsWith("-INIEDIT"))
                        {
                            // The "-INIEDIT" prefix does not match the "-INI=" branch above,
                            // because it has no '=' after "-INI". The file goes through
                            // Process.Start, so the program registered for its type opens it, and
                            // any failure is shown as a "not found" message.
                            string iniFile = ConfigurationHelper.ExpandConfigurationVariable(ProgramData.SettingsFileName);
                            try
                            {
                                Process.Start(iniFile);
                            }
                            catch
                            {
                                MessageBox.Show("INI-Datei: " + "\n" + iniFile + "\n" + "nicht gefunden!" + "\n\n",
                                               ProgramData.ProgramName, MessageBoxButtons.OK);
                            }
                        }

                        // ProfilesView öffnen
                        if (val.ToUpper().StartsWith("-VAR") && !val.ToUpper().StartsWith("-VAR=") && SettingsManager.Program.Data.SettingsProfileList.Count > 0)
                        {
                            // Only a bare "-VAR" opens the profile chooser, and only when at least
                            // one profile exists; with an empty list the switch does nothing.
                            ProfilesView profilesView = new ProfilesView();
                            profilesView.ShowDialog();
                        }

                        if (val.ToUpper().StartsWith("-VAR="))
                        {
                            string[] varArray = val.Split('=');
                            if (varArray.Length > 1)
                            {
                                bool profileFound = false;
                                for (int i = 0; i < SettingsManager.Program.Data.SettingsProfileList.Count; i++)
                                {
                                    // Profile names are matched without regard to case. The first
                                    // match becomes the current profile, and without a match the
                                    // current profile stays as it was.
                                    if (SettingsManager.Program.Data.SettingsProfileList[i].ProfileName.ToUpper() == varArray[1].ToUpper())
                                    {
                                        profileFound = true;
                                        SettingsManager.Program.Data.CurrentSettingsProfile = SettingsManager.Program.Data.SettingsProfileList[i];
                                        break;
                                    }
                                }
                                if (!profileFound)
                                {
                                    MessageBox.Show("Variante: " + varArray[1] + "\nnicht gefunden!", ProgramData.ProgramName, MessageBoxButtons.OK);
                                }
                            }
                        }

                        //Neuen Sachdatensatz anlegen
                        if (val.ToUpper().StartsWith("-TAG"))
                        {
                            // A bare "-TAG" uses the profile's first variant. "-TAG=a" is
                            // upper-cased before the split, so the variant name passed on is "A".
                            List<ProgramSettings.ProgramSettingsProfile.TagSetVariant> tagArray = SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants;
                            var done = false;
                            if (!val.ToUpper().StartsWith("-TAG="))
                            {
                                done = tagSetCreate(SettingsManager.Program.Data.CurrentSettingsProfile);
                            }
                            else
                            {
                                string[] tagVarArray = val.ToUpper().Split('=');
                                done = tagSetCreate(SettingsManager.Program.Data.CurrentSettingsProfile, tagVarArray[1]);
                            }
                            if (!done)
                            {
                                MessageBox.Show("Sachdatensatz konnte nicht angelegt werden!", ProgramData.ProgramName, MessageBoxButtons.OK);
                            }
                            return;
                        }
                    }
                }
            }

            //Main - Fenster öffnen
            AddinAdapter.ShowForm(this);

        }


        /// <summary>
        /// Registers only the listed configuration variables that are defined. Each is stored with
        /// its parsed value and an empty unparsed text, and undefined ones are skipped without
        /// notice.
        /// </summary>
        private void InitVariableManager()
        {
            string[] variablesNames = new string[] { "CC_USERLICENSE", "CC", "CC_DEF", "MS_TMP" };
            for (int i = 0; i < variablesNames.Length; i++)
            {
                if (ConfigurationManager.IsVariableDefined(variablesNames[i]))
                {
                    calmeno.Utilities.VariableManager.AddVariable(new calmeno.Utilities.VariableManager.TVariable()
                    {
                        name = variablesNames[i],
                        parsed = ConfigurationManager.GetVariable(variablesNames[i]),
                        unparsed = ""
                    }, true);
                }
            }

        }


        /// <summary>
        /// den angelegten TagSet mit DefaultWerten füllen
        /// </summary>
        public static bool tagSetCreate(ProgramSettings.ProgramSettingsProfile currentSettingsProfile, string variante = "")
        {
            // The tag set name and the variants are read from SettingsManager's current profile.
            Bentley.Interop.MicroStationDGN.TagSet tagSet = TagExtensions.cc_CreateTagSet(SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name, null);

            //wenn Sachdatensatz nicht angelegt werden konnte
            if (tagSet == null)
            {
                MessageHelper.ShowMessage("jalradex - Fehler beim Erstellen des Sachdatensatzes",
                                          SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name, false, StatusEnum.Error);
                return false;
            }

            // Default detail text; when the profile has no variants, the tag set is created
            // without default values and the final message shows an empty detail.
            string[] tagSetValues = new string[1] { "" }; ;

            if (SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.ToArray().Length > 0)
            {
                ProgramSettingsProfile.TagSetVariant[] tagset = SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.ToArray();

                int selectedVariante = -1;
                if (variante != "")
                {
                    for (int i = 0; i < tagset.Length; i++)
                    {
                        // A variant's Name holds the profile name, "\TAGSET\" and the variant
                        // name. With profile "Nord" and variant "A", the match is a name equal,
                        // ignoring case, to "Nord\TAGSET\A".
                        if (tagset[i].Name.ToUpper() == (SettingsManager.Program.Data.CurrentSettingsProfile.ProfileName + "\\TAGSET\\" + variante).ToUpper())
                        {
                            selectedVariante = i;
                            break;
                        }
                    }
                }
                else
                {
                    selectedVariante = 0;
                }
                if (selectedVariante > -1)
                {
                    tagSetValues = tagset[selectedVariante].Values;
                    IPunktUtilities.tagSetSetDefaultAttributesAll(ref tagSet, tagSetValues);
                }
                else
                {
                    // The tag set already exists at this point, so the method still reports
                    // success after this error message.
                    MessageHelper.ShowMessage("jalradex - Sachdatensatz erstellt, aber ohne Einstellungen! Variante: " + variante + " nicht gefunden!",
                                               SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name, false, StatusEnum.Error);

                }
            }


            // The method returns false only when the tag set cannot be created; every other path
            // ends here with true.
            MessageHelper.ShowMessage("jalradex - Sachdatensatz erstellt: " + SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name,
                                      String.Join("\n", tagSetValues), false, StatusEnum.Ok);
            return true;
        }

    }

    /// <summary>
    /// Orders DataGridView rows by the text of cell 1 and, when those are equal, by cell 0, then
    /// multiplies the result by the direction modifier.
    /// </summary>
    class RowComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Static, so one value is shared by every RowComparer. SortOrder.None leaves whatever
        /// value was set last.
        /// </summary>
        private static int sortOrderModifier = 1;

        public RowComparer(System.Windows.Forms.SortOrder sortOrder)
        {
            if (sortOrder == SortOrder.Descending)
            {
                sortOrderModifier = -1;
            }
            else if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                sortOrderModifier = 1;
            }
        }

        public int Compare(object x, object y)
        {
            DataGridViewRow rowX = (DataGridViewRow)x;
            DataGridViewRow rowY = (DataGridViewRow)y;

            // For example, rows ("b","x") and ("a","x") tie on "x"; cell 0 then compares "b" with
            // "a" and gives a positive value, which becomes negative in descending order.
            int compareResult = string.Compare(rowX.Cells[1].Value.ToString(), rowY.Cells[1].Value.ToString());
            if (compareResult == 0)
            {
                compareResult = string.Compare(rowX.Cells[0].Value.ToString(), rowY.Cells[0].Value.ToString());
            }
            return compareResult * sortOrderModifier;
        }
    }



    internal class KeyinCommands
    {
        /// <summary>
        /// The attribute connects the key-in "jalradex BspFunctionA" to this method, and the text
        /// after the key-in arrives in unparsed.
        /// </summary>
        [KeyinCommand("jalradex", "BspFunctionA")]
        public static void BspFunctionA(string unparsed)
        {
            System.Windows.Forms.MessageBox.Show("Bsp zenridex Funktion A");
        }

        [KeyinCommand("jalradex", "BspFunctionB")]
        public static void BspFunctionB(string unparsed)
        {
            System.Windows.Forms.MessageBox.Show("Bsp zenridex Funktion B");
        }

        [KeyinCommand("jalradex", "locate_place")]
        public static void locate_place(string unparsed)
        {
            // Forwards the key-in text unchanged, together with the flag true, to the placement
            // command.
            cc_TS_AddIn_LocateElement_PlaceText.TS_LocateElement_PlaceText.StartPlacementCommand(true,  unparsed);
        }

        [KeyinCommand("jalradex", "place_text")]
        public static void place_text(string unparsed)
        {
            cc_TS_AddIn_PlaceText.TS_PlaceText.StartPlacementCommand(true,  unparsed);
        }


        [KeyinCommand("jalradex", "Scan")]
        public static void Scan(string unparsed)
        {
            // Passes the key-in text to AddinAdapter.StartScan.
            AddinAdapter.StartScan(unparsed);

        }

        [KeyinCommand("jalradex", "StartIpunkt")]
        public static void StartIpunkt(string unparsed)
        {
            // Splitting on single spaces can give empty entries when spaces repeat; StartAddin
            // tests them against each switch, and none of them match.
            string[] unparsedArray = unparsed.Split(' ');

            List<string> jalradexParameter = new List<string>();
            jalradexParameter.AddRange(unparsedArray);
            ((zenridex)zenridex.MyAddin).StartAddin(jalradexParameter);
        }




    }
}
