using System;
using System.Collections.Generic;

internal static class ProgSettings
{
    // - Logdatei (Datei in der ALLE Fehler gespeichert werden, ausgenommen die "nicht gefundenen MDLs"
    public const string LogFileName = ("norlera.log");

    // - mit Produkte von MicroStation ?
    public const int progIDMS = 9501;
    
    /// <summary>
    /// Marked lines become start parameters with the marker removed, e.g. "*STARTPARAMETER*-x" adds
    /// "-x". Lines that are empty after removal are skipped. All other lines are logged and
    /// collected in HostInfos.
    /// </summary>
    static internal void SetHostInfosAndStartParameter(List<string> infos)
    {
        cc_LogManager.AddLogText(false, "");

        // HostInfos is reset on each call, but StartParameter is only appended to and keeps
        // earlier entries.
        HostInfos = "";


        if ((infos != null) && (infos.Count > 0))
        {
            cc_LogManager.AddLogText(false,"Zusatzinformationen zum Hostprogramm:");
            foreach (string i in infos)
            {
                if (!i.Contains("*STARTPARAMETER*"))
                {
                    cc_LogManager.AddLogText(false, i);
                    HostInfos = HostInfos + i + "\r\n";
                }
                else
                {
                    if (i.Replace("*STARTPARAMETER*", "") != "") StartParameter.Add(i.Replace("*STARTPARAMETER*", ""));
                }
            }
        }

        cc_LogManager.AddLogText(false, "");
    }

    // - aktuell hostendes CAD-System
    public static cc_license.cc_LicenseManager.ECADprogram CADProgram;

    // - zu startendes Programm
    public static string ProgramName = "norlera";

    public static string ProgramDescription = "Programm zum Koordinatenimport";

    // - Name der ini-Datei
    public static string IniProgramFileName = "";

    // - Ini-File gefunden?
    public static bool IniProgramFileFound = false;

    // - Name der ini-User Datei
    public static string IniUserFileName = "";

    // - Ini-User-File gefunden?
    public static bool IniUserFileFound = false;

    //- wo wird das Programm im MSDIR gespeichert (Install-Pfad zuzüglich Unterverzeichnis)
    public static string ProgramPath = "";

    // - Versionsnummer für **.net-Programme
    public static string VersionNr = "Version 1.0";

    /// <summary>
    /// Separator for values inside ini entries.
    /// </summary>
    public const char iniseparatorsymbol = ';';

    // - Variable mit Startparametern für das .Net-Programm
    public static List<string> StartParameter = new List<string>();

    // - Lizenzinformationen
    public static string LICCompanyName = "for Norvidex";
    public static string LICPCName = "HAL 9000";
    public static string LICDemoEndDate = "12.01.1997";
    public static bool LICIsDemo = false;
    public static string LICfile = "";

    // Formularkopfzeilen
    // - hier wird die Formularüberschrift eingegeben
    public static string FormHeadline = "";

    // - hier werden die Hostinformationen gespeichert (ProductName, ProductVersion, etc)
    public static string HostInfos = "";

    // Farben für die Log-Einträge
    public static System.Drawing.Color color_critical_error = System.Drawing.Color.Red;
    /// <summary>
    /// error and critical_error share the same red, so the colour alone does not tell them apart.
    /// </summary>
    public static System.Drawing.Color color_error = System.Drawing.Color.Red;
    /// <summary>
    /// Warning colour is an orange-brown, RGB 180/120/20.
    /// </summary>
    public static System.Drawing.Color color_warning = System.Drawing.Color.FromArgb(255, 180, 120, 20);
    public static System.Drawing.Color color_notify = System.Drawing.Color.Blue;
    public static System.Drawing.Color color_info = System.Drawing.Color.FromArgb(255, 0, 180, 0);
    public static System.Drawing.Color color_data = System.Drawing.Color.Black;    

    //  Farben für Skalierung
    public static System.Drawing.Color color_background_scales = System.Drawing.Color.FromArgb(255, 100, 255, 100);
}
