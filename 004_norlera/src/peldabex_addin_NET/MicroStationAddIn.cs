using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using Bentley.Windowing;
using Bentley.Interop.MicroStationDGN;
using System.Windows.Forms;
using System.Reflection;
using norlera_MS;
using calmeno;

namespace peldabex_addin_NET
{
    /// <summary>
	/// Class exposes a method to register for MicroStation DGN file events.	
	/// </summary>
    internal sealed class BentleyEvents
    {
        /// <summary>
        /// The delegate is kept in a static field so that the same instance can be removed again in
        /// ClearEventHandlers.
        /// </summary>
        private static Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler s_managedEventHandler;

        /// <summary>
        /// The string is built but not used further.
        /// </summary>
        static private void HandleMdlDesignFileEvent(string filename, int state)
        {
            // This routine may be called in the physical OR logical thread context:
            // the physical thread triggers this ONLY when all MicroStation command queues are purged
            // and this ISN'T necessarily the main UI thread.
            string s = string.Format("HandleMdlDesignFileEvent: file = '{0}' state = {1}", filename, state);
        }

        static private void MyAddin_NewDesignFileEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.NewDesignFileEventArgs eventArgs)
        {
            string s = string.Format("MyAddin_NewDesignFileEvent: sender = {0}, file = '{1}' state = {2}", sender.ToString(), eventArgs.Name, eventArgs.WhenCode.ToString());
        }

        static private void VerifyMdlDescriptor()
        {
            // If we can get a system MdlDescriptor...
            AddInMain.MyAddin.GetMdlDescriptor();
            Imports.mdlSystem_getCurrMdlDesc();
        }

        /// <summary>
        ///  Register for the new design file event.
        /// </summary>		
        internal static void SetEventHandlers()
        {
            // Register for "new design file events"...
            s_managedEventHandler = new Bentley.MstnPlatformNET.AddIn.NewDesignFileEventHandler(MyAddin_NewDesignFileEvent);
            AddInMain.MyAddin.NewDesignFileEvent += s_managedEventHandler;
        }

        /// <summary>
        ///  Un-register for the new design file event.
        /// </summary>		
        internal static void ClearEventHandlers()
        {
            // A second call, from both UnloadedEvent and OnUnloading, returns here, so the handler
            // is removed only once.
            if (s_managedEventHandler == null)
                return;

            // Un-register for "new design file events"...
            AddInMain.MyAddin.NewDesignFileEvent -= s_managedEventHandler;
            s_managedEventHandler = null;
        }
    }

    /////////////////////////////////////////////////////////////////////////
    // kind of interops class collection
    /////////////////////////////////////////////////////////////////////////
    internal sealed class Imports
    {
        internal const int SYSTEM_NEW_DESIGN_FILE = 1;

        // define the real callback function prototype
        internal delegate void HandleDesignFileEvent(string filename, int state);

        // Import the underlying mdl system function needed to set the handler for the event.
        [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

        // This import is just used to verify we're loaded as a .MDL so the platform can call us.
        [DllImport("USTATION.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern IntPtr mdlSystem_getCurrMdlDesc();

        /// <summary>
        /// The ANSI string is passed with the stdcall convention, which is different from the
        /// USTATION.DLL imports above.
        /// </summary>
        [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);
        [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern int mdlCell_deleteInLibrary(string cellName);

    }


    /// <summary>
    /// Class used as a basis for attaching an external .NET assembly containing MicroStation Add-In Manager Tools to a managed 
    /// Add-In or MicroStation Application (.MA*)
    /// </summary>
    [Bentley.MstnPlatformNET.AddInAttribute(MdlTaskID = "zenridex")]
    internal sealed class AddInMain : Bentley.MstnPlatformNET.AddIn
    {
        /// <summary>
        /// <para>Instance of this AddIn. This instance is assigned in the AddInMain constructor so it will be available anywhere in your code that is able to access this class.</para>
        /// </summary>
        private static AddInMain s_addin;
        private static Bentley.MstnPlatformNET.Session s_comSess;
        private static Bentley.Interop.MicroStationDGN.Application s_comApp;


        /// <summary>
        /// AddinMain constructor saves a reference to itself.
        /// </summary>
        /// <param name="mdlDesc">The MDLDescr for the mdlAddin that is being loaded. Even though this is a dotnet 
        /// Addin, the unmanaged Addin method mdlDLM_startup passes this object but only 
        /// "for completeness". It is not used (or usable) by managed code at all.
        /// </param>
        private AddInMain(IntPtr mdlDesc)
            : base(mdlDesc)
        {
            s_addin = this;
        }

        /// <summary>
        /// This method is called after MicroStation has loaded the managed Addin.
        /// It registers the event handlers and starts the tool with the command line arguments from index 2 on.
        /// </summary>
        /// <param name="commandLine">The command line the Addin was loaded with.</param>
        /// <returns>0 if successful</returns>
        protected override int Run(String[] commandLine)
        {
            // The session and COM application are cached before any handler or Start_zenridex
            // runs, so the static getters are already filled when other code calls them.
            s_comSess = Bentley.MstnPlatformNET.Session.Instance;
            s_comApp = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp;

            ReloadEvent += new ReloadEventHandler(AddInMain_ReloadEvent);
            UnloadedEvent += new UnloadedEventHandler(AddInMain_UnloadedEvent);
            BentleyEvents.SetEventHandlers();


            List<string> arguments = new List<string>();
            // Only arguments from index 2 on are passed, and empty ones are dropped; for example,
            // {"a","b","x","","y"} gives ["x","y"].
            if (commandLine.Length > 2)
            {
                for (int i = 2; i < commandLine.Length; i++)
                {
                    if (commandLine[i] != "")
                    {
                        arguments.Add(commandLine[i]);
                    }
                }
            }
            Start_zenridex(arguments);

            return 0;
        }


        /// <summary>
        /// A reload goes through the same argument filtering as Run and starts the tool again.
        /// </summary>
        private void AddInMain_ReloadEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.ReloadEventArgs eventArgs)
        {
            List<string> arguments = new List<string>();
            if (eventArgs.CommandLine.Length > 2)
            {
                for (int i = 2; i < eventArgs.CommandLine.Length; i++)
                {
                    if (eventArgs.CommandLine[i] != "")
                    {
                        arguments.Add(eventArgs.CommandLine[i]);
                    }
                }
            }
            Start_zenridex(arguments);
        }

        private void AddInMain_UnloadedEvent(Bentley.MstnPlatformNET.AddIn sender, Bentley.MstnPlatformNET.AddIn.UnloadedEventArgs eventArgs)
        {
            BentleyEvents.ClearEventHandlers();
        }

        /// <summary>
        /// The global Addin instance.
        /// </summary>
        internal static Bentley.MstnPlatformNET.AddIn MyAddin
        {
            get { return s_addin; }
        }

        /// <summary>
        /// The global Session instance.
        /// </summary>
        internal static Bentley.MstnPlatformNET.Session ComSession
        {
            get { return s_comSess; }
        }

        /// <summary>
        /// The global Application instance.
        /// </summary>
        internal static Bentley.Interop.MicroStationDGN.Application ComApp
        {
            get { return s_comApp; }
        }

        ///<summary>
        ///Called when the AddIn is being unloaded; closes the open form and clears the event handlers.
        ///</summary>
        protected override void OnUnloading(UnloadingEventArgs eventArgs)
        {
            // The form is closed before the handlers are removed and before base unloading runs.
            if (norlera_MS.MS_AddIn.IsOpen)
            {
                norlera_MS.MS_AddIn.CloseForm();
            }

            BentleyEvents.ClearEventHandlers();

            base.OnUnloading(eventArgs);
        }

        private void Start_zenridex(List<string> parameter)
        {
            List<string> addfoEntries = new List<string>();
            string programmPath;
            // Only variables defined in the configuration are registered; undefined ones are
            // skipped without a message.
            string[] licenceKeys= { "CC_USERLICENSE", "CC", "CC_DEF", "MS_TMP"};

            for (int i = 0; i < licenceKeys.Length; i++)
            {
                if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(licenceKeys[i]))
                {
                    cc_VariableManager.TVariable VariMan = new cc_VariableManager.TVariable();
                    VariMan.name = licenceKeys[i];
                    VariMan.parsed = Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(licenceKeys[i]);
                    VariMan.unparsed = "";
                    cc_VariableManager.AddVariable(VariMan, true);
                }

            }

            addfoEntries.Add("ActiveFileName: " + Bentley.MstnPlatformNET.Session.Instance.GetActiveFileName());
            addfoEntries.Add("WorkflowName: " + Bentley.MstnPlatformNET.Session.Instance.GetActiveWorkflowName());
            // This entry is labelled "Version", but its value is the master file name.
            addfoEntries.Add("Version: " + Bentley.MstnPlatformNET.Session.Instance.GetMasterFileName());

            foreach (string pam in parameter)
            {
                addfoEntries.Add("*STARTPARAMETER*" + pam);
            }

            // The CAD program is fixed to AC_NET_VL, which is the only case where Initialize
            // returns true.
            ProgSettings.CADProgram = cc_license.cc_LicenseManager.ECADprogram.AC_NET_VL;

            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            programmPath = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            // Without cc.dll next to the assembly, the start stops here, after the message box,
            // and the license is never checked.
            if (!System.IO.File.Exists(programmPath + "\\cc.dll"))
            {
                MessageBox.Show("Lizenzmanager cc.dll nicht gefunden: " + programmPath + "\\cc.dll", "Fehlende Lizenz dll", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (Prepare_cc_tool.Initialize(addfoEntries)) StartMSAdapter();
        }


        public void StartMSAdapter()
        {
            MS_AddIn.ShowForm(this);
        }
    }

    public class Prepare_cc_tool
    {
        public static bool Initialize(List<string> infos)
        {
            bool rtval = false;

            ProgSettings.StartParameter.Clear();
            
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            ProgSettings.ProgramPath = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            
            System.Reflection.Assembly version = System.Reflection.Assembly.GetExecutingAssembly();
            ProgSettings.VersionNr = version.GetName().Version.Major.ToString("D2") + "." +
                                         version.GetName().Version.Minor.ToString("D2") + "." +
                                         version.GetName().Version.Build.ToString("D2") + "." +
                                         version.GetName().Version.Revision.ToString("D2");

            string LogPath = ProgSettings.ProgramPath + "\\norlera.log";
            // The check looks at name but builds the path from parsed, with no separator added, so
            // parsed must end with a path separator.
            if (cc_VariableManager.GetVariable("MS_TMP").name != null && cc_VariableManager.GetVariable("MS_TMP").name != "")
            {
                LogPath = cc_VariableManager.GetVariable("MS_TMP").parsed + "norlera.log";
            }
            else
            {
                LogPath = System.IO.Path.GetTempPath() + "norlera.log";
            }
            cc_LogManager.InitLogFile(LogPath);

            cc_LogManager.AddLogText(true, "\r\n" + "Programm Name: " + ProgSettings.ProgramName + "\r\n" + "Programm Pfad: " + ProgSettings.ProgramPath + "\r\n" + "Programm Version: " + ProgSettings.VersionNr);

            ProgSettings.FormHeadline = ProgSettings.ProgramName + " V " + ProgSettings.VersionNr + " - " + ProgSettings.ProgramDescription + " ({DIALOGNAME})";

            ProgSettings.SetHostInfosAndStartParameter(infos);

            cc_license.cc_LicenseManager.Tcc_LicData licdata = new cc_license.cc_LicenseManager.Tcc_LicData();

            // A non-short-circuit | with rtval, which is always false here, so the result equals
            // CheckLicense alone.
            if (cc_license.cc_LicenseManager.CheckLicense(9501, "", ProgSettings.ProgramName, ProgSettings.ProgramPath, ProgSettings.VersionNr, ProgSettings.CADProgram, out licdata) | rtval)
            {
                ProgSettings.LICCompanyName = licdata.companyName;
                ProgSettings.LICDemoEndDate = licdata.demoEndDate;
                ProgSettings.LICIsDemo = licdata.demo;
                ProgSettings.LICfile = licdata.usedLICpath;
                ProgSettings.LICPCName = licdata.pc_Name;

                // The ini paths are set only after a successful license check.
                SetINIPath();

                System.Windows.Forms.Application.EnableVisualStyles();

                // AC_07_VL cannot occur while the value is fixed to AC_NET_VL in Start_zenridex.
                if (ProgSettings.CADProgram == cc_license.cc_LicenseManager.ECADprogram.AC_07_VL)
                {
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                }

                string Demo = "";
                if (ProgSettings.LICIsDemo)
                {
                    Demo = "Demoversion - ";
                }
                ProgSettings.FormHeadline = Demo + ProgSettings.ProgramName + " V " + ProgSettings.VersionNr + " - " + ProgSettings.ProgramDescription + " ({DIALOGNAME}) - cc_tools® norvidex® - Lizenz: " + ProgSettings.LICCompanyName;

                switch (ProgSettings.CADProgram)
                {
                    case cc_license.cc_LicenseManager.ECADprogram.AC_07_VL:
                        break;

                    case cc_license.cc_LicenseManager.ECADprogram.AC_08_VL:
                        break;
                    // Only AC_NET_VL returns true; the other programs pass the license check but
                    // still return false.
                    case cc_license.cc_LicenseManager.ECADprogram.AC_NET_VL:
                        return true;
                }
            }
            return false;
        }

        private static void SetINIPath()
        {
            //try setting programm preferences
            ProgSettings.IniUserFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cc_rahmen_ACAD_user.ini");
            ProgSettings.IniUserFileFound = System.IO.File.Exists(ProgSettings.IniUserFileName);

            //try setting programm setup file
            ProgSettings.IniProgramFileName = "";
            string iniProgrammfile = ProgSettings.ProgramName + ".ini";
            // ProgramName + ".ini" has no directory part unless ProgramName contains a path, so
            // the else branch is only taken for a name that includes a path.
            if (System.IO.Path.GetDirectoryName(iniProgrammfile) == "")
            {
                // The search order with CC_DEF is <CC_DEF>\<name>.ini, then
                // <CC_DEF>\<ProgramName>\<name>.ini; without CC_DEF, only the program folder is
                // searched.
                if (cc_tools.IsStringSet(cc_VariableManager.GetVariable("CC_DEF").name))
                {
                    cc_LogManager.AddLogText(false, "CC_DEF Variable gefunden: " + cc_VariableManager.GetVariable("CC_DEF").name + " = " + cc_VariableManager.GetVariable("CC_DEF").parsed);
                    cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei (" + ProgSettings.ProgramName + ".ini): " + System.IO.Path.Combine(cc_VariableManager.GetVariable("CC_DEF").parsed, iniProgrammfile));
                    if (System.IO.File.Exists(System.IO.Path.Combine(cc_VariableManager.GetVariable("CC_DEF").parsed, iniProgrammfile)))
                    {
                        cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                        ProgSettings.IniProgramFileName = System.IO.Path.Combine(cc_VariableManager.GetVariable("CC_DEF").parsed, iniProgrammfile);
                        ProgSettings.IniProgramFileFound = true;
                    }
                    else
                    {
                        string Pfad = System.IO.Path.Combine(cc_VariableManager.GetVariable("CC_DEF").parsed, ProgSettings.ProgramName);
                        cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei: " + System.IO.Path.Combine(Pfad, iniProgrammfile));
                        if (System.IO.Directory.Exists(Pfad) && System.IO.File.Exists(System.IO.Path.Combine(Pfad, iniProgrammfile)))
                        {
                            cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                            ProgSettings.IniProgramFileName = System.IO.Path.Combine(Pfad, iniProgrammfile);
                            ProgSettings.IniProgramFileFound = true;
                        }
                        else
                        {
                            cc_LogManager.AddLogText(false, "Keine Konfigurationsdatei gefunden!");
                        }
                    }
                }
                else
                {
                    cc_LogManager.AddLogText(false, "CC_DEF nicht gesetzt!");
                    cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei (" + ProgSettings.ProgramName + ".ini): " + System.IO.Path.Combine(ProgSettings.ProgramPath, iniProgrammfile));
                    if (System.IO.File.Exists(System.IO.Path.Combine(ProgSettings.ProgramPath, iniProgrammfile)))
                    {
                        cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                        ProgSettings.IniProgramFileName = System.IO.Path.Combine(ProgSettings.ProgramPath, iniProgrammfile);
                        ProgSettings.IniProgramFileFound = true;
                    }
                }
            }
            else
            {
                cc_LogManager.AddLogText(false, "Suche Konfigurationsdatei (" + ProgSettings.ProgramName + ".ini): " + iniProgrammfile);
                if (System.IO.File.Exists(iniProgrammfile))
                {
                    cc_LogManager.AddLogText(false, "Konfigurationsdatei gefunden.");
                    ProgSettings.IniProgramFileName = iniProgrammfile;
                    ProgSettings.IniProgramFileFound = true;
                }
            }
        }
    }
}
