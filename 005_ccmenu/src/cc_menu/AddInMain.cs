/*
 * Starts the cc_menu add-in inside MicroStation and connects it to the rest of the program. The
 * constructor stores the single instance. Run then caches the session and COM application objects,
 * hooks the reload and unload events, registers the design-file handler and calls StartAddin.
 * StartAddin copies configuration variables, initialises program data and the log, and records
 * host details. It then either opens the menu window or, when extra command-line arguments are
 * present, only stores them. Unloading closes the menu window and removes the design-file handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;
using Application = Bentley.Interop.MicroStationDGN.Application;

using cc_menu.AddIns;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.Windowing;
using Bentley.ResourceManagement;

namespace cc_menu
{
    /// <summary>
    /// AddIn that defines a task ID and forms the interaction bridge between
    /// the ManagedMdlApplication and the class library.
    /// </summary>
    [AddInAttribute(MdlTaskID = "cc_menu")]

    internal sealed class AddInMain : AddIn
    {
        // ----------------------------------------
        // Class Level Variables
        // ----------------------------------------
        private static AddInMain _addIn;
        private static Session _comSession;
        private static Application _comApp;

        //---------------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------------

        private AddInMain(System.IntPtr mdlDesc)
            : base(mdlDesc)
        {
            // Stored here so that MyAddIn is already set when Run calls
            // BentleyEvents.SetEventHandlers, which subscribes through this instance.
            _addIn = this;
        }

        //---------------------------------------------------------------------------
        // Initialization - called when MDL is loaded or by mdlAddIn_loadMe
        // Note that this is not the static main/entry point of the dll.
        //---------------------------------------------------------------------------

        protected override int Run(string[] commandLine)
        {
            //Enable Event Handling
            _comSession = Session.Instance;
            // _comSession and _comApp stay null until Run has executed, so ComSession and ComApp
            // must not be read before that.
            _comApp = Utilities.ComApp;
            ReloadEvent += new AddIn.ReloadEventHandler(AddInMain_ReloadEvent);
            UnloadedEvent += new AddIn.UnloadedEventHandler(AddInMain_UnloadedEvent);  // Unbind event handlers  
            BentleyEvents.SetEventHandlers();

            StartAddin(commandLine);
            return 0;
        }

        private void AddInMain_ReloadEvent(AddIn sender, AddIn.ReloadEventArgs eventArgs)
        {
            // A reload repeats the whole start sequence. ShowForm returns early if the menu window
            // is already open, so no second window is created.
            StartAddin(eventArgs.CommandLine);
        }

        private void AddInMain_UnloadedEvent(AddIn sender, AddIn.UnloadedEventArgs eventArgs)
        {
            BentleyEvents.ClearEventHandlers();
        }

        internal static AddIn MyAddIn
        {
            get { return _addIn; }
        }

        internal static Session ComSession
        {
            get { return _comSession; }
        }

        internal static Application ComApp
        {
            get { return _comApp; }
        }


        protected override void OnUnloading(UnloadingEventArgs eventArgs)
        {
            // The window is closed first so that its font setting is saved. ClearEventHandlers may
            // already have run from UnloadedEvent, and in that case its null check makes this call
            // do nothing.
            if (MenuAddIn.IsOpen) { MenuAddIn.CloseForm(); }
            BentleyEvents.ClearEventHandlers();
            base.OnUnloading(eventArgs);
        }


        private void StartAddin(string[] commandLine)
        {
            List<string> startParameter = new List<string>();
            // Arguments before index 2 are skipped and empty ones are dropped. For example, [a, b,
            // "", x] gives one start parameter, x.
            if (commandLine.Length> 2)
            {
                for (int i = 2; i < commandLine.Length; i++)
                {
                    if (!String.IsNullOrEmpty(commandLine[i]))
                    {
                        startParameter.Add(commandLine[i]);
                    }
                }
            }

            //Umgebungsvariablen aus MDLApp holen
            InitVariableManager();

            //Globale Programmdaten im ProgramData-Objekt laden
            General.ProgramData.Init();

            //LogManager Parameter setzen
            calmeno.Utilities.LogManager.InitLogFile(General.ProgramData.LogFilePath);

            //neue Zeile ins Logfile schreiben
            calmeno.Utilities.LogManager.AddLogText(true, "\r\nProgramm Name: " + General.ProgramData.ProgramName + "\r\nProgramm Pfad: " + General.ProgramData.ProgramPath + "\r\nProgramm Version: " + General.ProgramData.VersionNr);

            //Hostinfos für das Reporting-Tool im ProgramData-Objekt laden
            List<string> hostInfo = new List<string>();
            // Host details come from the COM session, which Run caches before it calls StartAddin.
            hostInfo.Add("ActiveFileName: " + AddInMain.ComSession.GetActiveFileName());
            hostInfo.Add("WorkflowName: " + AddInMain.ComSession.GetActiveWorkflowName());
            hostInfo.Add("Version: " + AddInMain.ComSession.GetMasterFileName());
            General.ProgramData.HostInfos = string.Join(Environment.NewLine, hostInfo);


            // put the start parameter into the ProgramData 
            General.ProgramData.StartParameter.AddRange(startParameter);

            // The menu window opens only when no start parameter survived the filtering, so with
            // the example above nothing is shown.
            if (startParameter.Count == 0) { MenuAddIn.ShowForm(_addIn); }
        }

        private static void InitVariableManager()
        {
            // Only variables that MicroStation defines are copied. Each one gets its expanded
            // value as parsed and an empty unparsed text.
            string[] addinVars = { "CC_USERLICENSE", "CC", "CC_DEF", "CC_DEF_USER" , "_USTN_HOMEPREFS", "CC_BARMENU", "MS_TMP" };
            for (int i = 0; i < addinVars.Length; i++)
            {
                if (ConfigurationManager.IsVariableDefined(addinVars[i]))
                {
                    calmeno.Utilities.VariableManager.TVariable vTemp = new calmeno.Utilities.VariableManager.TVariable();
                    vTemp.name = addinVars[i];
                    vTemp.parsed = ConfigurationManager.GetVariable(addinVars[i]);
                    vTemp.unparsed = "";
                    calmeno.Utilities.VariableManager.AddVariable(vTemp, true);
                }
            }
        }
    }
}
