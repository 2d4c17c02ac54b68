/*
 * Fills the shared program state in ProgSettings before the menu form opens. It clears the start
 * parameters, records the assembly folder and a four-part version, opens a log file, stores the
 * host lines and locates the program INI file. It is called from AddInMain.Start_zenridex and
 * returns true once it reaches the end.
 */
using Bentley.MstnPlatformNET;
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Bentley.DgnPlatformNET;

using calmeno;

namespace cc_menu_NET
{
    public class startthis
    {
        public static bool start(List<string> infos)
        {
            // Clearing first keeps parameters from piling up when a reload calls start again.
            ProgSettings.StartParameter.Clear();

            System.UriBuilder uri = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            ProgSettings.ProgramPath = System.IO.Path.GetDirectoryName(System.Uri.UnescapeDataString(uri.Path));

            //Aktuelle Version ermitteln
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // get version
            ProgSettings.VersionNr = assembly.GetName().Version.Major.ToString("D2") + "." +
                assembly.GetName().Version.Minor.ToString("D2") + "." +
                assembly.GetName().Version.Build.ToString("D2") + "." +
                assembly.GetName().Version.Revision.ToString("D2");


            //LOGDATEI
            string logDatei = ProgSettings.ProgramPath + "\\cc_menu.log";
            // MS_TMP has a name only if Start_zenridex registered it. Its parsed value gets the
            // file name appended directly, so it must end with a path separator.
            if (cc_VariableManager.GetVariable("MS_TMP").name != null && cc_VariableManager.GetVariable("MS_TMP").name != "")
            {
                logDatei = cc_VariableManager.GetVariable("MS_TMP").parsed + "cc_menu.log";
            }
            else
            {
                logDatei = System.IO.Path.GetTempPath() + "cc_menu.log";
            }

            cc_LogManager.InitLogFile(logDatei);
            cc_LogManager.AddLogText(true,
                                     "\r\nProgramm Name: " + ProgSettings.ProgramName + "\r\n" +
                                     "Programm Pfad: " + ProgSettings.ProgramPath + "\r\n" +
                                     "Programm Version: " + ProgSettings.VersionNr);


            //HostInfos nach Lizenzhinweisen durchsuchen
            ProgSettings.FormHeadline = ProgSettings.ProgramName + " - ({DIALOGNAME})";
            // Receives the host lines together with the *STARTPARAMETER* entries built in
            // Start_zenridex.
            ProgSettings.SetHostInfosAndStartParameter(infos);

            ProgSettings.IniProgramFileName = cc_tools.GetINIPath(ProgSettings.ProgramName, ProgSettings.ProgramPath);

            Application.EnableVisualStyles();

            return true;
        }
    }
}
