/*
 * Add-in entry class that starts the program on load and again on reload. Run and the reload
 * handler both skip the first two command-line entries and any empty ones, then pass the rest to
 * StartAddin. StartAddin registers configuration variables, initialises ProgramData and the log,
 * checks the licence and loads the INI settings before handling switches. -SET, -TAG or a missing
 * -INI file end the start; otherwise the main form is shown. Static fields expose the add-in
 * instance and the COM session and application, and the event handlers are removed on unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Windowing;

using Bentley.Interop.MicroStationDGN;
using System.Windows;
using zenridex.Views;
using Application = Bentley.Interop.MicroStationDGN.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Resources = zenridex.Properties.Resources;

namespace zenridex {
    [Bentley.MstnPlatformNET.AddIn(MdlTaskID = "jalradex")]
    internal sealed class zenridex : AddIn {
        /// <summary>
        /// Set in the constructor, so MyAddin returns this instance.
        /// </summary>
        private static zenridex _addin;
        private static Session _comSession;
        private static Application _comApp;

        private zenridex(System.IntPtr mdlDesc) : base(mdlDesc) {
            _addin = this;
        }

        /// <summary>
        ///     Startup method called when the AddIn is loaded by MicroStation
        ///     This supercedes all other methods
        /// </summary>
        /// <param name="commandLine">The command line arguments passed in from MicroStation</param>
        /// <returns></returns>
        protected override int Run(string[] commandLine) {
            // Initialize the .NET Managed Session (to allow calling of newly implemented .NET managed API
            _comSession = Session.Instance;
            // Both handles are stored before StartAddin runs, so ComSession and ComApp are already
            // available during start-up.
            _comApp = Utilities.ComApp;

            this.ReloadEvent += new Bentley.MstnPlatformNET.AddIn.ReloadEventHandler(this.AddInMain_ReloadEvent);
            this.UnloadedEvent += new Bentley.MstnPlatformNET.AddIn.UnloadedEventHandler(this.AddInMain_UnloadedEvent);
            // These handlers are removed again both in the unloaded event and in OnUnloading.
            BentleyEvents.SetEventHandlers();

            List<string> _startParameter = new List<string>();
            // Entries 0 and 1 are skipped, and every non-empty entry from index 2 on becomes a
            // start parameter; e.g. [a, b, -VAR=X, "", -SET] gives [-VAR=X, -SET].
            if (commandLine.Length > 2) {
                for (int i = 2; i < commandLine.Length; i++) {
                    if (String.IsNullOrEmpty(commandLine[i])) continue;
                    _startParameter.Add(commandLine[i]);
                }
            }
            StartAddin(_startParameter);
            return 0;
        }

        private void AddInMain_ReloadEvent(AddIn sender, AddIn.ReloadEventArgs eventArgs) {
            List<string> _startParameter = new List<string>();
            // A reload repeats the same parameter extraction as Run and starts the program again
            // with the new command line.
            if (eventArgs.CommandLine.Length > 2) {
                for (int i = 2; i < eventArgs.CommandLine.Length; i++) {
                    if (String.IsNullOrEmpty(eventArgs.CommandLine[i])) continue;
                    _startParameter.Add(eventArgs.CommandLine[i]);
                }
            }
            StartAddin(_startParameter);
        }

        private void AddInMain_UnloadedEvent(AddIn sender, AddIn.UnloadedEventArgs eventArgs) {
            BentleyEvents.ClearEventHandlers();
        }

        internal static AddIn MyAddin {
            get { return _addin; }
        }

        internal static Session ComSession {
            get { return _comSession; }
        }

        internal static Application ComApp {
            get { return _comApp; }
        }

        protected override void OnUnloading(AddIn.UnloadingEventArgs eventArgs) {
            // The form is closed if it is open, event handlers are removed, and the base class
            // then finishes unloading.
            if (AddinAdapter.IsOpen) AddinAdapter.CloseForm();
            BentleyEvents.ClearEventHandlers();
            base.OnUnloading(eventArgs);
        }

        #region Main

        internal void StartAddin(List<string> startParameters) {
            System.Resources.ResourceManager a = Resources.ResourceManager;

            // Variables must be registered before ProgramData.Init, which reads MS_TMP for the log
            // path. The log must then be open before the first AddLogText.
            InitVariableManager();
         
            ProgramData.Init();
            cc_LogManager.InitLogFile(ProgramData.LogFilePath);

            cc_LogManager.AddLogText(true, "" + "\r\n" +
                                            "Programm Name: " + ProgramData.ProgramName + "\r\n" +
                                            "Programm Pfad: " + ProgramData.ProgramPath + "\r\n" +
                                            "Programm Version: " + ProgramData.VersionNr);

            // Without a licence only this log line is written; no settings are loaded and no form
            // opens.
            if (!General.LicenseCheck.CheckLicense()) {
                cc_LogManager.AddLogText(true, "Keine Lizenz vorhanden!");
                return;
            }

            //Ini-Datei laden
            Settings.SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);

            // Switches are handled in the given order and matched by upper-cased prefix. A later
            // -INI replaces settings loaded before it, and -SET or -TAG end the start without the
            // main form.
            if (startParameters != null && startParameters.Count > 0) {
                foreach (string str in startParameters) {
                    if (str.ToUpper() == "-SET") {
                        SettingsView fp = new SettingsView();
                        fp.ShowDialog();
                        return;
                    } else if (str.ToUpper().StartsWith("-INI=")) {
                        // values[1] holds only the text between the first and second '='.
                        String[] values = str.Split('=');
                        if (values.Length > 1) {
                            if (values[1] != "") {
                                string _inifile = values[1];
                                // A name without any dot gets ".ini" appended, so -INI=survey
                                // becomes survey.ini.
                                if (_inifile.Contains(".") == false) {
                                    _inifile = _inifile + ".ini";
                                }
                                // GetDirectoryName gives "" for a bare file name, which selects
                                // the two-folder search below.
                                string iniCheckFile = System.IO.Path.GetDirectoryName(_inifile);
                                bool iniCheckOk = false;
                                // A bare file name is searched first in $(CC_DEF)jalradex\ and then
                                // in $(CC_DEF); a name that carries a directory is checked as given.
                                if (iniCheckFile == "") {
                                    iniCheckOk = System.IO.File.Exists(peldabex.Workspace_ExpandConfigurationVariable("$(CC_DEF)jalradex\\" + _inifile));
                                    if (!iniCheckOk) {
                                        iniCheckOk = System.IO.File.Exists(peldabex.Workspace_ExpandConfigurationVariable("$(CC_DEF)" + _inifile));
                                        if (iniCheckOk) _inifile = peldabex.Workspace_ExpandConfigurationVariable("$(CC_DEF)" + _inifile);
                                    } else {
                                        _inifile = peldabex.Workspace_ExpandConfigurationVariable("$(CC_DEF)jalradex\\" + _inifile);
                                    }
                                } else {
                                    // Here the existence check uses the expanded path, but
                                    // _inifile keeps the text as given when it is stored.
                                    iniCheckOk = System.IO.File.Exists(peldabex.Workspace_ExpandConfigurationVariable(_inifile));
                                }

                                // A file that is found becomes the settings file and is loaded
                                // over the earlier settings; a missing one shows a message and
                                // ends the start.
                                if (iniCheckOk) {
                                    ProgramData.SettingsFileName = _inifile;
                                    //Einstellungen laden
                                    Settings.SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);
                                } else {
                                    MessageBox.Show("INI-Datei: \n" + _inifile + "\nnicht gefunden!", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                    } else if (str.ToUpper().StartsWith("-INIEDIT")) { // Initialisierungsdatei bearbeiten
                        // Opens the settings file with the program the shell links to it. Any
                        // failure is reported as file not found, and the next switch is still
                        // handled.
                        string iniFile = peldabex.Workspace_ExpandConfigurationVariable(ProgramData.SettingsFileName);
                        try {
                            System.Diagnostics.Process.Start(iniFile);
                        } catch {
                            MessageBox.Show("INI-Datei: \n" + iniFile + "\nnicht gefunden!\n\n", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    } else if (str.ToUpper().StartsWith("-VAR") && str.ToUpper().StartsWith("-VAR=") == false) { //Konfiguration auswählen
                        // With no profiles, a bare -VAR does nothing.
                        if (Settings.SettingsManager.Program.Data.SettingsProfileList.Count > 0) {
                            ProfilesView fp = new ProfilesView();
                            fp.ShowDialog();
                        }
                    } else if (str.ToUpper().StartsWith("-VAR=")) {  //Konfiguration auswählen
                        String[] values = str.Split('=');
                        if (values.Length > 1) {
                            bool Var_OK = false;
                            // The first profile whose name matches case-insensitively becomes
                            // current. With no match the current profile stays unchanged and a
                            // message is shown.
                            for (int i = 0; i < Settings.SettingsManager.Program.Data.SettingsProfileList.Count; i++) {
                                if (Settings.SettingsManager.Program.Data.SettingsProfileList[i].ProfileName.ToUpper() == values[1].ToUpper()) {
                                    Var_OK = true;
                                    Settings.SettingsManager.Program.Data.CurrentSettingsProfile = Settings.SettingsManager.Program.Data.SettingsProfileList[i];
                                    break;
                                }
                            }
                            if (!Var_OK) {
                                MessageBox.Show("Variante: " + values[1] + "\nnicht gefunden!", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK);
                            }
                        }
                    } else if (str.ToUpper().StartsWith("-TAG")) { // Creation Tagset with active Path
                        var tags = Settings.SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants;
                        bool tagsetOk = false;
                        // A bare -TAG uses the first variant of the current profile; -TAG=name
                        // passes the name upper-cased by the split.
                        if (!str.ToUpper().StartsWith("-TAG=")) {
                            tagsetOk = tagSetCreate(Settings.SettingsManager.Program.Data.CurrentSettingsProfile);
                             
                        } else {
                            string[] values = str.ToUpper().Split('=');
                            tagsetOk = tagSetCreate(Settings.SettingsManager.Program.Data.CurrentSettingsProfile, values[1]);
                        }
                        if(!tagsetOk) {
                            MessageBox.Show("Sachdatensatz konnte nicht angelegt werden!", ProgramData.ProgramName, System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        return;
                    }
                }
            }
           // This line is reached only when no switch ended the start.
           AddinAdapter.ShowForm(this);
        }

        private void InitVariableManager() {
            // Only variables defined in the host configuration are registered; each keeps the
            // expanded value as parsed and an empty unparsed text.
            string[] variablesToAdd = { "CC_USERLICENSE", "CC", "CC_DEF", "MS_TMP" };
            for (int i = 0; i < variablesToAdd.Length; i++) {
                if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(variablesToAdd[i])) {
                    cc_VariableManager.TVariable tmp = new cc_VariableManager.TVariable();
                    tmp.name = variablesToAdd[i];
                    tmp.parsed = Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(variablesToAdd[i]);
                    tmp.unparsed = "";
                    cc_VariableManager.AddVariable(tmp, true);
                }
            }
        }

        #endregion

        #region Func

     
        /// <summary>
        /// Creates or opens the tag set named by the current profile's Tagset_Name and fills its
        /// default attribute values from a tag-set variant. It returns false only when no tag set
        /// is obtained; a variant that cannot be found still returns true after an error message.
        /// </summary>
        public static bool tagSetCreate(Settings.ProgramSettings.ProgramSettingsProfile currentSettingsProfile, string variante="") {
            bool isNewTagSet = false;
            var tagSetCreate = peldabex.TagsetCreate(Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name, ref isNewTagSet);
            if (tagSetCreate == null) {
                	          peldabex.MessageCenter_ShowMessage(MessageType.Error, "jalradex - Fehler beim Erstellen des Sachdatensatzes",
                  Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name,
                  MessageAlert.Balloon);
                return false;
            }

            // One empty entry keeps the final message valid when no variant is applied.
            String[] tagVals = new string[] { "" };
            if (Settings.SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.ToArray().Length > 0) {
                Settings.ProgramSettings.ProgramSettingsProfile.TagSetVariant[] variant = Settings.SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.ToArray();
                // An empty variante picks the first variant. Otherwise the Name must equal
                // ProfileName + "\TAGSET\" + variante in upper case; e.g. profile P1 and variante
                // A match "P1\TAGSET\A".
                int nr = -1;
                if(variante!="") {
                    for (int i = 0; i < variant.Length; i++) {
                        if (variant[i].Name.ToUpper() == (Settings.SettingsManager.Program.Data.CurrentSettingsProfile.ProfileName + @"\TAGSET\" + variante).ToUpper()) {
                            nr = i;
                            break;
                        }
                    }
                } else {
                    nr = 0;
                }
                
                if (nr > -1) {
                    tagVals = variant[nr].Values;
                    // The variant's values become the defaults of the tag set passed by ref.
                    jalradex.tagSetSetDefaultAttributesAll(ref tagSetCreate, tagVals);
                }
                else {
                    peldabex.MessageCenter_ShowMessage(
                  MessageType.Error,
                  "jalradex - Sachdatensatz erstellt, aber ohne Einstellungen! " +
                 "Variante: " + variante + " nicht gefunden!",
                  Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name,
                  MessageAlert.Balloon);
                }
            }

            // Every path that obtained a tag set shows this info message, listing the applied
            // values one per line.
            peldabex.MessageCenter_ShowMessage(
                 MessageType.Info,
                 "jalradex - Sachdatensatz erstellt: " + Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name,
                 String.Join("\n", tagVals),
                 MessageAlert.Balloon);
            return true;

        }
        #endregion
    }
}
