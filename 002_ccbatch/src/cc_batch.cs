/*
 * MicroStation add-in entry point that keeps the add-in instance, session and COM application in
 * static fields for the rest of the program. Run and every reload take the command-line words
 * after the first two and pass them to StartAddin. StartAddin presets configuration variables,
 * initialises program data and the log, locates and loads the settings, and applies the -SET, -VAR
 * and -VAR= switches. It then shows the main form. Unloading closes that form if it is open and
 * removes the platform event handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bentley.MstnPlatformNET;
using Anwendungsupdate = Bentley.Interop.MicroStationDGN.Application;
using cc_batch.AddIns;
using cc_batch.Views;

namespace cc_batch
{
    [AddIn(MdlTaskID = "cc_batch")]
    internal sealed class cc_batch : AddIn
    {
        static cc_batch _addin;
        static Session _comSession;
        static Anwendungsupdate _comApp;
        // Initialize AddIn
        cc_batch(IntPtr mdlDesc) : base(mdlDesc)
        {
            // Kept static because StartAddin and MyAddin are static and hand this instance on, for
            // example to AddinAdapter.ShowForm.
            _addin = this;
        }

        // Called when the AddIn is started by MicroStation.
        protected override int Run(String[] commandLine)
        {
            _comSession = Session.Instance;
            _comApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;

            // The reload handler restarts the add-in with the new command line, and the unloaded
            // handler removes the platform event handlers.
            ReloadEvent += new ReloadEventHandler(AddInMain_ReloadEvent);
            UnloadedEvent += new UnloadedEventHandler(AddInMain_UnloadedEvent);

            BentleyEvents.SetEventHandlers();

            List<string> startParameter = new List<string>();

            if (commandLine.Length > 2)
            {
                // Entries from index 2 on are kept and empty ones are dropped; {a, b, "-VAR=Plan",
                // ""} yields just "-VAR=Plan", and two or fewer entries yield an empty list.
                for (int pCount = 2; pCount < commandLine.Length; pCount++)
                {
                    if (!string.IsNullOrEmpty(commandLine[pCount]))
                        startParameter.Add(commandLine[pCount]);
                }
            }

            StartAddin(startParameter);

            return 0;
        }

        private void AddInMain_ReloadEvent(AddIn sender, AddIn.ReloadEventArgs eventArgs)
        {
            List<string> startParameter = new List<string>();
            if (eventArgs.CommandLine.Length > 2)
            {
                for (int pCount = 2; pCount < eventArgs.CommandLine.Length; pCount++)
                {
                    if (!string.IsNullOrEmpty(eventArgs.CommandLine[pCount]))
                        startParameter.Add(eventArgs.CommandLine[pCount]);
                }
            }

            StartAddin(startParameter);
        }

        private void AddInMain_UnloadedEvent(AddIn sender, AddIn.UnloadedEventArgs eventArgs)
        {
            BentleyEvents.ClearEventHandlers();
        }

        internal static AddIn MyAddin
        {
            get
            {
                return _addin;
            }
        }

        internal static Session ComSession
        {
            get
            {
                return _comSession;
            }
        }

        internal static Anwendungsupdate ComApp
        {
            get
            {
                return _comApp;
            }
        }

        //BeginEnd programm
        protected override void OnUnloading(AddIn.UnloadingEventArgs eventArgs)
        {

            // The form is closed only when the adapter reports it open, before the handlers are
            // cleared and base unloading runs.
            if (global::cc_batch.AddIns.AddinAdapter.IsOpen)
            {
                global::cc_batch.AddIns.AddinAdapter.CloseForm();
            }

            BentleyEvents.ClearEventHandlers();

            base.OnUnloading(eventArgs);
        }

        /// <summary>
        /// Start des Hauptprogramms
        /// </summary>
        /// <param name="startParameters"></param>
        public static void StartAddin(List<string> startParameters)
        {
            var rm = global::cc_batch.Properties.Resources.ResourceManager;
            // Must precede ProgramData.Init, which reads MS_TMP from the variable manager to put
            // the log in that directory or else in the system temp path.
            InitVariableManager();

            ProgramData.Init();
            calmeno.Utilities.LogManager.InitLogFile(ProgramData.LogFilePath);

            calmeno.Utilities.LogManager.AddLogText(true, "\r\nProgramm Name: " + ProgramData.ProgramName + "\r\nProgramm Pfad: " + ProgramData.ProgramPath +"\r\nProgramm Version: " + ProgramData.VersionNr);

            //default inCC
            if (string.IsNullOrEmpty(ProgramData.SettingsFileName))
            {
                // Runs only while no settings file is known; Init does not reset SettingsFileName,
                // so a name found at an earlier start survives a reload. If CC_DEF expands to
                // X:\def\ and X:\def\cc_batch\ exists, the file becomes
                // X:\def\cc_batch\cc_batch.ini.
                string cfgDir = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(@"$(CC_DEF)cc_batch\");

                if (!System.IO.Directory.Exists(cfgDir))
                {
                    cfgDir = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(@"$(CC_DEF)");
                    if (!System.IO.Directory.Exists(cfgDir))
                    {
                        cfgDir = string.Empty;
                    }
                }

                if (!string.IsNullOrEmpty(cfgDir))
                {
                    ProgramData.SettingsFileName = cfgDir + @"cc_batch.ini";
                }
            }

            Settings.SettingsManager.Load(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);

            // The first profile is the default, and a later -VAR= switch can replace it; with no
            // profiles, CurrentSettingsProfile keeps its previous value.
            if (Settings.SettingsManager.Program.Data.SettingsProfileList.Count > 0)
            {
                Settings.SettingsManager.Program.Data.CurrentSettingsProfile = Settings.SettingsManager.Program.Data.SettingsProfileList[0];//default
            }

            if (startParameters != null && startParameters.Count > 0)
            {
                foreach (string parameter in startParameters)
                {
                    // Switches are compared ignoring case through ToUpper; -SET opens settings
                    // modally and returns, so later parameters and the main form are skipped.
                    if (parameter.ToUpper() == "-SET")
                    {
                        SettingsView viewSettings = new SettingsView();
                        viewSettings.ShowDialog();
                        return;
                    }
                    else if (parameter.ToUpper() == "-VAR")
                    {
                        // A plain -VAR opens the profile chooser only when profiles exist, then
                        // goes on to the next parameter.
                        if (Settings.SettingsManager.Program.Data.SettingsProfileList.Count > 0)
                        {
                            ProfilesView viewProfiles = new ProfilesView();
                            viewProfiles.ShowDialog();
                        }
                        continue;
                    }
                    else if (parameter.ToUpper().StartsWith("-VAR="))
                    {
                        // "-var=Plan" splits into ["-var", "Plan"] and is matched against profile
                        // names ignoring case. The loop does not stop at a hit, so with duplicate
                        // names the last one wins. A miss only shows a message, and parameters
                        // matching no switch are ignored.
                        var ep = parameter.Split('=');
                        if (ep.Length > 1)
                        {
                            bool foundProfile = false;
                            for (int i = 0; i < Settings.SettingsManager.Program.Data.SettingsProfileList.Count; i++)
                            {
                                if (Settings.SettingsManager.Program.Data.SettingsProfileList[i].ProfileName.ToUpper() == ep[1].ToUpper())
                                {
                                    foundProfile = true;
                                    Settings.SettingsManager.Program.Data.CurrentSettingsProfile = Settings.SettingsManager.Program.Data.SettingsProfileList[i];
                                }
                            }

                            if (!foundProfile)
                            {
                                MessageBox.Show("Variante: " + ep[1] + "\nnicht gefunden!", ProgramData.ProgramName, MessageBoxButtons.OK);
                            }
                        }
                        continue;
                    }
                }
            }

            // Reached unless -SET returned early.
            AddinAdapter.ShowForm(_addin);
        }

        private static void InitVariableManager()
        {
            // Only variables defined in the MicroStation configuration are copied, with the
            // configuration manager's value as parsed and an empty unparsed value.
            string[] variablesToPreset = { "CC_USERLICENSE", "CC", "CC_DEF", "MS_TMP" };
            for (int i = 0; i < variablesToPreset.Length; i++)
            {
                if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(variablesToPreset[i]))
                    calmeno.Utilities.VariableManager.AddVariable(new calmeno.Utilities.VariableManager.TVariable { name = variablesToPreset[i], parsed = Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(variablesToPreset[i]), unparsed = "" }, true);
            }
        }
    }
}
