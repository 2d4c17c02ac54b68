/*
 * Keeps program-wide settings in static fields that other code reads and writes: INI file names
 * and found flags, licence fields, host information, start parameters and one display colour per
 * message kind. SetHostInfosAndStartParameter splits the strings the host passes in. Plain strings
 * go to the log and to HostInfos. Marked strings go to StartParameter. TMESSAGE carries a message
 * type, text, description and optional payload, which MS_AddIn reads in its message feedback
 * handler.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

static class ProgSettings
{

    public const string LogFileName = "cc_menu.log";
    public static string ProgramName = "cc_menu";
    public static string ProgramDescription = "cc_tools Menü";
    public static string IniProgramFileName = "";
    public static bool IniProgramFileFound = false;
    public static string IniUserFileName = "";
    public static bool IniUserFileFound = false;
    public static string ProgramPath = "";
    public static string VersionNr = "10.01.00.02";
    /// <summary>
    /// SetHostInfosAndStartParameter never clears this list, so each call appends to what earlier
    /// calls added, while HostInfos is reset.
    /// </summary>
    public static List<string> StartParameter = new List<string>();
    public static string LICCompanyName = "norvidex";
    public static string LICPCName = "cad3";
    public static string LICDemoEndDate = "12.01.2018";
    public static bool LICIsDemo = false;
    public static string LICfile = "";
    public static string FormHeadline = "";
    public static string HostInfos = "";
    /// <summary>
    /// The $(...) placeholders are kept as written and are not expanded in this class.
    /// </summary>
    public static string UserINIname = "$(_USTN_HOMEPREFS)cc_menu-$(Username).ini";
    public static cc_license.cc_LicenseManager.ECADprogram CADProgram;
    public const int progIDMS = 9999;
    public const int progIDAC = 9999;

    /// <summary>
    /// Konservierung der Startparameter
    /// </summary>
    internal static void SetHostInfosAndStartParameter(List<string> infos)
    {
       cc_LogManager.AddLogText(false, "");
        // Hostprogramm-Info's setzen
        HostInfos = "";

        //Startparameter setzen

        if ((infos != null) && (infos.Count > 0))
        {
           cc_LogManager.AddLogText(false, "Zusatzinformationen zum Hostprogramm:");
           // A string is a start parameter if it contains the marker anywhere. Every occurrence of
           // the marker is removed and the rest is kept only when non-empty. For example,
           // "*STARTPARAMETER*-x" adds "-x", while a bare "*STARTPARAMETER*" adds nothing and is
           // not logged. Each other string is logged and appended to HostInfos with CRLF. A null
           // or empty list leaves HostInfos empty.
           foreach (string s in infos)
            {
                // Es handelt sich um einen Startparameter?
                if (!s.Contains("*STARTPARAMETER*"))
                {
                    cc_LogManager.AddLogText(false, s);
                    HostInfos += s + "\r\n";
                }
                else if (s.Replace("*STARTPARAMETER*", "") != "")
                    StartParameter.Add(s.Replace("*STARTPARAMETER*", ""));
            }
        }

       cc_LogManager.AddLogText(false, "");

    }

    /// <summary>
    /// Critical error and error share the same red. Warning and info use explicit opaque ARGB
    /// values.
    /// </summary>
    public static Color color_critical_error = Color.Red;
    public static Color color_error = Color.Red;
    public static Color color_warning = Color.FromArgb(255,180,120,20);
    public static Color color_notify = Color.Blue;
    public static Color color_info = Color.FromArgb(255,0,180,0);
    public static Color color_data = Color.Black;
    public static Color color_background_scales = Color.FromArgb(255, 100, 255, 100);
}

public struct TMESSAGE
{
    public MessageType Type;
    public string Message;
    public string Description;
    public Object Data;

    public TMESSAGE(MessageType type, string Message, string Description, Object Data)
    {
        this.Type = type;
        this.Message = Message;
        this.Description = Description;
        this.Data = Data;
    }

    /// <summary>
    /// Leaves Data null.
    /// </summary>
    public TMESSAGE(MessageType type, string Message, string Description)
    {
        this.Type = type;
        this.Message = Message;
        this.Description = Description;
        this.Data = null;
    }

    /// <summary>
    /// Defaults Description to "" and Data to null.
    /// </summary>
    public TMESSAGE(MessageType type, string Message)
    {
        this.Type = type;
        this.Message = Message;
        this.Description = "";
        this.Data = null;
    }
}
