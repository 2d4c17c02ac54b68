/*
 * Starts the add-in inside MicroStation on load and again on reload. It keeps the command-line
 * entries past the second and registers a fixed set of defined configuration variables with
 * cc_VariableManager. It then builds host information lines and passes them to startthis.start.
 * The menu form opens through cc_menu_MS.MS_AddIn only if cc.dll sits beside this assembly and
 * start returns true. Static fields expose the add-in instance and the session to other code.
 * Unloading closes the form if it is open and clears the BentleyEvents handlers set in Run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using System.Windows.Forms;
using static MessageType;
using cc_license;
using System.Reflection;

public enum MessageType : int
{
    KEYIN = 0,
    Error = 1,
    Warning = 2,     //int!
    Info = -1,    //int!
}
//Adapter
public struct TPROGRAMSETTINGS
{
    /// <summary>
    /// Carried by cCustomDataEventArgs through ComplexFeedback; the only instance built in the
    /// shown code is the default one (0, 0.0, null).
    /// </summary>
    public int VariableA;
    public double WertB;
    public string TextC;
}

namespace cc_menu_NET
{
    [Bentley.MstnPlatformNET.AddIn(MdlTaskID = "cc_menu")]
    internal sealed class AddInMain : Bentley.MstnPlatformNET.AddIn
    {
        /// <summary>
        /// Set by the constructor, so MyAddin is valid as soon as the host has created the add-in,
        /// before Run.
        /// </summary>
        static AddInMain s_addin;
        static Session s_comApp;
        AddInMain(System.IntPtr mdlDesc) : base(mdlDesc) { s_addin = this; }

        protected override int Run(System.String[] commandLine)
        {
            s_comApp = Session.Instance;

            // A reload brings a new command line, which goes through the same argument filtering
            // and Start_zenridex as Run.
            ReloadEvent += this.AddInMain_ReloadEvent;
            UnloadedEvent += this.AddInMain_UnloadedEvent;

            BentleyEvents.SetEventHandlers();


            List<string> infos = new List<string>();
            // Only entries from index 2 on become start parameters, and empty ones are dropped:
            // {"a", "b", "", "p1"} yields {"p1"}.
            if (commandLine.Length > 2)
            {
                for (int i = 2; i < commandLine.Length; i++)
                {
                    if (commandLine[i] != "") infos.Add(commandLine[i]);
                }
            }
            Start_zenridex(infos);
            return 0;
        }

        private void AddInMain_ReloadEvent(object sender, ReloadEventArgs eventArgs)
        {
            
            List<string> infos = new List<string>();
            if (eventArgs.CommandLine.Length > 2)
            {
                for (int i = 2; i < eventArgs.CommandLine.Length; i++)
                {
                    if (eventArgs.CommandLine[i] != "") infos.Add(eventArgs.CommandLine[i]);
                }
            }

            Start_zenridex(infos);
        }

        private void AddInMain_UnloadedEvent(object sender, UnloadedEventArgs eventArgs)
        {
            // Both unload paths clear the handlers set in Run.
            BentleyEvents.ClearEventHandlers();
        }


        internal static AddIn MyAddin { get { return s_addin; } }

        internal static Session ComApp { get { return s_comApp; } }

        protected override void OnUnloading(UnloadingEventArgs eventArgs)
        {
            // The form is closed before the handlers are cleared and before the base unload runs.
            if (cc_menu_MS.MS_AddIn.IsOpen) cc_menu_MS.MS_AddIn.CloseForm();
           
            BentleyEvents.ClearEventHandlers();
            // Perform your cleanup here
            base.OnUnloading(eventArgs);
        }


        private void Start_zenridex(List<string> parameter)
        {
            List<string> hostInfos = new List<string>();

            string[] variableNames = { "CC_USERLICENSE", "CC", "CC_DEF" ,"CC_DEF_USER","_USTN_HOMEPREFS","CC_BARMENU","MS_TMP"};

            // Only defined variables are registered, so an undefined MS_TMP leaves startthis to
            // fall back to the system temp folder for its log.
            for (int i = 0; i < variableNames.Length; i++)
            {
                if (ConfigurationManager.IsVariableDefined(variableNames[i]))
                {
                    cc_VariableManager.AddVariable(new cc_VariableManager.TVariable
                    {
                        name = variableNames[i],
                        parsed = ConfigurationManager.GetVariable(variableNames[i]),
                        unparsed = ""
                    }, true);
                }
            }


            hostInfos.Add("ActiveFileName: " + Session.Instance.GetActiveFileName());
            hostInfos.Add("WorkflowName: " + Session.Instance.GetActiveWorkflowName());
            hostInfos.Add("Version: " + Session.Instance.GetMasterFileName());

            foreach (string s in parameter)
            {
                // The prefix keeps start parameters apart from the host lines in the single list
                // handed to startthis.start.
                hostInfos.Add("*STARTPARAMETER*" + s);
            }

            ProgSettings.CADProgram = cc_license.cc_LicenseManager.ECADprogram.MS;


            // CodeBase is a file URI whose path is percent-escaped; unescaping turns "%20" back
            // into a space before the folder is taken.
            System.UriBuilder uri = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string cc_path = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

            // If cc.dll is missing, the method returns here, so startthis.start never runs and no
            // form opens.
            if (!File.Exists(cc_path + "\\cc.dll"))
            {
                //keine Lizenzprüfung gemacht

                System.Windows.Forms.MessageBox.Show("Lizenzmanager cc.dll nicht gefunden: " + cc_path + "\\cc.dll",
                                                      "Fehlende Lizenz dll",
                                                      System.Windows.Forms.MessageBoxButtons.OK,
                                                      System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }


            // start returns true whenever it finishes, so the form opens after the program state
            // has been set up.
            if (startthis.start(hostInfos)) StartMSAdapter();
        }
        


        //MS ADAPTER IMPLEMENTATION

        public void StartMSAdapter()
        {
            cc_menu_MS.MS_AddIn.ShowForm(this);
        }
    }
}
