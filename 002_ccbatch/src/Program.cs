using System.Collections.Generic;

namespace cc_batch
{
    /// <summary>
    /// Process-wide state filled by Init and read by the add-in start, the log setup and the about
    /// dialog.
    /// </summary>
    internal static class ProgramData
    {
        /// <summary>
        /// Fixed program identifier; being const, it is compiled into every caller.
        /// </summary>
        public const int ProgrammID = 9999;

        public static string ProgramName = "";
        public static string ProgramDescription = "";
        public static string LogFilePath = "";

        /// <summary>
        /// nur der Name ohne Pfad des log-Files
        /// </summary>
        public static string LogFileName = "";

        public static string ProgramPath = "";
        public static string VersionNr = "";
        public static string SettingsFileName = "";
        public static string UserSettingsFileName = "";

        /// <summary>
        /// Liste aller Startparameter
        /// </summary>
        public static List<string> StartParameter = new List<string>();

        public static string LICCompanyName = "for Norvidex";
        public static string LICPCName = "HAL 9000";
        public static string LICDemoEndDate = "12.01.1997";
        public static bool LICIsDemo = false;
        public static string LICfile = "";

        /// <summary>
        /// Hauptueberschrift der Programm mit evtentuellem Anhang des Programmtitels
        /// im Titel koennen folgende variablen/Tags vorkommen:
        /// [TITLE]
        /// [DIALOGNAME]
        /// </summary>
        public static string FormHeadline = "";

        public static calmeno.LicenseManager.ECADprogram CADProgram = calmeno.LicenseManager.ECADprogram.MicroStation;
        public static string HostInfos = "";

        /// <summary>
        /// Grundsetzliche Initialisierung der Standard-ProgramData
        /// </summary>
        public static void Init()
        {
            //am Anfang aner die Startparamter loeschen sie werden neu gesetzt!!
            StartParameter.Clear();

            // Standard Initialisierungen
            ProgramPath = Framework.AssemblyInfo.Location;
            // Product name drives the log file name, the dialog headline and message box titles.
            ProgramName = Framework.AssemblyInfo.Product;
            ProgramDescription = Framework.AssemblyInfo.Description;
            VersionNr = Framework.AssemblyInfo.AssemblyVersion;

            LogFileName = ProgramName + ".log";
            LogFilePath = System.IO.Path.Combine(ProgramPath, LogFileName);

            // The name check tests whether MS_TMP was registered by InitVariableManager; the
            // parsed value is concatenated directly, so it must already end with a path separator.
            if (!string.IsNullOrEmpty(calmeno.Utilities.VariableManager.GetVariable("MS_TMP").name))
            {
                LogFilePath = calmeno.Utilities.VariableManager.GetVariable("MS_TMP").parsed + LogFileName;
            }
            else
            {
                // GetTempPath always ends with a separator, so plain concatenation forms a valid
                // path.
                LogFilePath = System.IO.Path.GetTempPath() + LogFileName;
            }

            // The placeholder is written with braces, not the square-bracket tags the field's
            // summary lists.
            FormHeadline = ProgramName + " -  ({DIALOGNAME})";
        }
    }
}
