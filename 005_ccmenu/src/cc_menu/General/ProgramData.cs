/*
 * Holds process-wide settings in static members that Init fills from the executing assembly's
 * location and attributes. From those values Init also derives the log file name, the log file
 * path and the dialog headline template. Until Init runs, the values it sets keep their empty
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calmeno.Utilities;

namespace cc_menu.General
{
    static class ProgramData
    {
        public static string ProgramName { get; set; } = "";
        public static string ProgramDescription { get; set; } = "";
        public static string LogFilePath { get; set; } = "";
        public static string LogFileName { get; set; } = "";
        public static string ProgramPath { get; set; } = "";
        public static string VersionNr { get; set; } = "";
        public const int MODULE_NUMBER = 9999;

        /// <summary>
        /// Keeps $(...) placeholders as plain text; nothing in this class expands them.
        /// </summary>
        public static string UserINIname = @"$(_USTN_HOMEPREFS)cc_menu-$(Username).ini";

        //General info
        public static string SettingsFileName { get; set; } = "";
        public static string UserSettingsFileName { get; set; } = "";
        public static List<string> StartParameter = new List<string>();

        public static string licCompanyName = "norvidex";
        public static string licPCName = "";
        public static string licDemoEndDate = "";
        public static bool licIsDemo = false;
        public static string licFile = "";

        public static string FormHeadline = "";

        public static calmeno.LicenseManager.ECADprogram CADProgram = calmeno.LicenseManager.ECADprogram.MicroStation;
        public static string HostInfos = "";

        public static void Init()
        {
            ProgramPath = cc_menu.Framework.AssemblyInfo.Location;
            ProgramName = cc_menu.Framework.AssemblyInfo.Product;
            ProgramDescription = cc_menu.Framework.AssemblyInfo.Description;
            VersionNr = cc_menu.Framework.AssemblyInfo.AssemblyVersion;

            LogFileName = ProgramName + ".log";
            // Both branches of the following check overwrite this value.
            LogFilePath = Path.Combine(ProgramPath, LogFileName);

            // When MS_TMP resolves to an entry with a name, its parsed value is joined to the file
            // name by plain concatenation, so it needs a trailing separator. For example,
            // "C:\tmp\" and product "X" give "C:\tmp\X.log".
            if (!String.IsNullOrEmpty(VariableManager.GetVariable("MS_TMP").name))
                LogFilePath = VariableManager.GetVariable("MS_TMP").parsed + LogFileName;
            else
                LogFilePath = Path.GetTempPath() + LogFileName;

            // {DIALOGNAME} stays in the string as literal text; product "X" gives "X -
            // ({DIALOGNAME})".
            FormHeadline = ProgramName + " -  ({DIALOGNAME})";
        }
        

    }
}
