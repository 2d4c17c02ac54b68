/*
 * Static, process-wide data of the add-in: name and description, file paths, version text, start
 * parameters, licence fields and the colours for log messages. Init must run before the paths,
 * version or headline are read. It clears the start parameters, takes ProgramPath and VersionNr
 * from the executing assembly, and builds the log path and dialog headline. zenridex.StartAddin
 * calls it after registering configuration variables and before opening the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace zenridex {
    static class ProgramData {
        public static string ProgramName = "jalradex";
        public static string ProgramDescription = "Verwaltung von Vermessungspunkten";
        public static string LogFilePath = "";
        public static string LogFileName = "";
        public static string SettingsFileName = "";
        /// <summary>
        /// The $(...) configuration variables stay unexpanded in this text.
        /// </summary>
        public static string UserSettingsFileName = @"$(_USTN_HOMEPREFS)jalradex-$(username).ini";
        //Dateiordner für Ini-Datei
        public static string ProgramPath = "";
        public static string VersionNr = "";

        public static List<string> StartParameter = new List<string>();

        // REGISTRATION
        public static string LICCompanyName = "for Norvidex";
        public static string LICPCName = "HAL 9000";
        public static string LICDemoEndDate = "12.01.1997";
        public static bool LICIsDemo = false;
        public static string LICfile = "";

        //Allgemein
        public static string FormHeadline = "";
        public static string HostInfos = "";

        public const int progIDMS = 8922;
        public const int progIDAC = 9999;
        public static cc_license.cc_LicenseManager.ECADprogram CADProgram;

        //LogFile
        public static Color color_critical_error = Color.Red;
        public static Color color_error = Color.Red;
        public static Color color_warning = Color.FromArgb(255, 180, 120, 20);
        public static Color color_notify = Color.Blue;
        public static Color color_info = Color.FromArgb(255, 0, 180, 000);
        public static Color color_data = Color.Black;
        public static Color color_background_scales = Color.FromArgb(255, 100, 255, 100);

        public static void Init() {
            StartParameter.Clear();
            //Program path
            var uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a file URI, so its path is unescaped (e.g. %20 back to a space) before
            // taking the directory; GetDirectoryName yields null for a root path, hence the
            // fallback to "".
            ProgramPath = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            if (ProgramPath == null) ProgramPath = "";
            //Program version
            System.Reflection.Assembly assy = System.Reflection.Assembly.GetExecutingAssembly();
            VersionNr = assy.GetName().Version.Major.ToString("D2") + "." + assy.GetName().Version.Minor.ToString("D2") + "." + assy.GetName().Version.Build.ToString("D2") + "." + assy.GetName().Version.Revision.ToString("D2");

            //Log file path
            LogFileName = ProgramName + ".log";
            LogFilePath = System.IO.Path.Combine(ProgramPath, LogFileName);

            //Get logfile path from variables
            if (!String.IsNullOrEmpty(cc_VariableManager.GetVariable("MS_TMP").name)) {
                LogFilePath = cc_VariableManager.GetVariable("MS_TMP").parsed + LogFileName;
            } else {
                LogFilePath = System.IO.Path.GetTempPath() + LogFileName;
            }

            // "{DIALOGNAME}" stays in the text as a placeholder.
            FormHeadline = ProgramName + " V " + VersionNr + " - " + ProgramDescription + " ({DIALOGNAME})";
        }
    }
}
