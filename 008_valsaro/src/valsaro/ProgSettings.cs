using System.Collections.Generic;

namespace valsaro
{
    /// <summary>
    /// Programmeinstellungen: Name, Version (setzt Main aus der Assembly) und Startparameter
    /// </summary>
    static class ProgSettings
    {
        public static string ProgramName = "valsaro";
        public static string VersionNr = "";
        public static List<string> StartParameter = new List<string>();
    }
}
