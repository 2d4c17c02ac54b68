/*
 * Keeps program-wide settings in static members that other code reads and partly overwrites:
 * identity and version, ini and licence state, start parameters, and one display color per report
 * level. The log folder is worked out on every read. An explicitly set path wins, then MS_TMP when
 * that variable has a name, and otherwise the system temp folder.
 */
using calmeno;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

namespace norlera
  {
  static class ProgramData
    {
    public static string ProgramName = "norlera";
    public static string ProgramDescription = "Programm zum Koordinatenimport";
    public static string LogFileName { get; } = ProgramName + ".log";
    private static string _customSetLogFilePath = null;
    public static string LogFilePath
      {
      get
        {
        if(!string.IsNullOrEmpty(_customSetLogFilePath))
          {
          return _customSetLogFilePath;
          }
        string path = System.IO.Path.GetTempPath();
        // The variable counts as present when its returned name is non-empty, and its parsed value
        // then replaces the temp path. GetVariable is called once for the check and once more for
        // the value.
        if (!string.IsNullOrEmpty(calmeno.Utilities.VariableManager.GetVariable ("MS_TMP").name))
          {
          path = calmeno.Utilities.VariableManager.GetVariable ("MS_TMP").parsed;
          }
        return path;
        }
      set
        {
        // Setting null or an empty string brings back the computed default on the next read.
        _customSetLogFilePath = value;
        }
      }
    /// <summary>
    /// Example: with MS_TMP parsed as C:\tmp\ this gives C:\tmp\norlera.log.
    /// </summary>
    public static string LogFileFullName { get { return Path.Combine (LogFilePath, LogFileName); } }
    /// <summary>
    /// These two values are read once, when the type is first used, and do not change afterwards.
    /// </summary>
    public static string ProgramPath { get; } = Path.GetDirectoryName (calmeno.Utilities.AssemblyInfo.Location);
    public static string VersionNr { get; } = calmeno.Utilities.AssemblyInfo.AssemblyVersion;


    public static string IniProgramFileName = "";
    public static bool IniProgramFileFound = false;
    public static string IniUserFileName = "";
    public static bool IniUserFileFound = false;

#pragma warning disable CA2211 // Nicht konstante Felder sind nicht sichtbar
    /// <summary>
    /// This is a shared mutable list that any caller can fill or clear.
    /// </summary>
    public static List<string> StartParameter = new List<string> ();
#pragma warning restore CA2211 // Nicht konstante Felder sind nicht sichtbar
    /// <summary>
    /// The literal token {DIALOGNAME} is kept as text and is not filled in here.
    /// </summary>
    public static string FormHeadline { get; } = ProgramName + " -  ({DIALOGNAME})";
    public static LicenseManager.ECADprogram CADProgram = LicenseManager.ECADprogram.MicroStation;
    public static string LICCompanyName = "for Norvidex";
    public static string LICPCName = "HAL 9000";
    public static string LICDemoEndDate = "12.01.1997";
    public static bool LICIsDemo = false;
    public static string LICfile = "";
    public static string HostInfos = "";

    public const int MODULE_NUMBER = 9501;

    /// <summary>
    /// Critical errors and errors share the same red, so color alone cannot tell them apart.
    /// </summary>
    public static System.Drawing.Color color_critical_error { get { return System.Drawing.Color.Red; } }
    public static System.Drawing.Color color_error { get { return System.Drawing.Color.Red; } }
    /// <summary>
    /// The alpha value 255 makes the color fully opaque. The same applies to the other FromArgb
    /// colors.
    /// </summary>
    public static System.Drawing.Color color_warning { get { return System.Drawing.Color.FromArgb (255, 180, 120, 20); } }
    public static System.Drawing.Color color_notify { get { return System.Drawing.Color.Blue; } }
    public static System.Drawing.Color color_info { get { return System.Drawing.Color.FromArgb(255, 0, 180, 0); } }
    public static System.Drawing.Color color_data { get { return System.Drawing.Color.Black; } }
    public static System.Drawing.Color color_background_scales { get { return System.Drawing.Color.FromArgb (255, 100, 255, 100); } }

    /// <summary>
    /// The ini separator is the semicolon character.
    /// </summary>
    public const char iniseparatorsymbol = ';';
    }
  }
