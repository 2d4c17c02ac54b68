using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using zenridex;
using cc_interface;
using cc_win;
using static peldabex;

/// <summary>
/// Ini access for the point add-in, holding the settings of the active variant and the list of all
/// variants read from the "Varianten" section.
/// </summary>
public class cc_ini:cc_IniManager
{
    private String _userini;
    private String _progname;
    /// <summary>
    /// die My Settings vom Benutzer und der aktiven Variante
    /// </summary>
    public TSETTINGS ini_AktiveVariante;
    /// <summary>
    /// die Varianten aus der Datei "Varianten" 
    /// + die Variante "Allgemein"
    /// </summary>
    public TSETTINGS[] iniVarianten;
    /// <summary>
    /// The argument is ignored; the keys of the "Varianten" section of IniFilename are returned
    /// whatever name is passed.
    /// </summary>
    public string[] GetAllExportVariants(string progVariantenName)
    {
        return GetKeysInSection("Varianten", IniFilename);
    }

    public cc_ini():base()
    {
    }


    public cc_ini(string programName, string filename, string userinifilename) : base(filename)
    {
        _progname = programName;
        _userini = userinifilename;
    }

    /// <summary>
    /// Variants are loaded before _progname is set and before kernel32 profile string access is
    /// switched on, so LoadIniSettings runs with the base class defaults for both.
    /// </summary>
    public cc_ini(string programName, string filename, bool userini):base(filename)
    {
        LoadIniSettings(userini);
        this.UseKernel32_PrivateProfileString = true;
        _progname = programName;
    }

    /// <summary>
    /// gibt die Variante zum angegebenen Namen zurück oder die Allgemeine Variante
    /// </summary>
    /// <param name="Name"></param>
    /// <returns>ein TSETTINGS</returns>
    public TSETTINGS GetVarianteByName(String Name)
    {
        // A null name returns null rather than the active variant; any other unmatched name falls
        // back to ini_AktiveVariante.
        if (Name == null)
            return null;
        for (var i = 0; i < this.iniVarianten.Length; i++)
        {
            // Names are compared case-insensitively via ToUpper; the first match wins, so with
            // duplicate names only the earlier entry is reachable. Throws if iniVarianten was
            // never loaded.
            if (iniVarianten[i].VariantenName.ToUpper() == Name.ToUpper())
            {
                return iniVarianten[i];
            }
        }

        return ini_AktiveVariante;

    }
 
    public string GetUserIniFile
    {
        // Throws if ini_AktiveVariante is null, which is the case after the user-ini path of
        // LoadIniSettings.
        get { return ini_AktiveVariante.UserSettingsFile; }
        set { ini_AktiveVariante.UserSettingsFile = value; }
    }

    /// <summary>
    /// Only the name is taken from the section; a leading "jalradex\" prefix is removed, so
    /// "jalradex\A" becomes "A".
    /// </summary>
    private TSETTINGS LoadSettings(string SectionName)
    {
        return new TSETTINGS()
        {
            VariantenName = SectionName.Replace("jalradex\\","")
        };
    }

    internal void LoadUserSettings()
    {
        // Leaves _userini unchanged when there is no active variant or the expanded file does not
        // exist.
        if (ini_AktiveVariante == null) return;
        string userpath = peldabex.Workspace_ExpandConfigurationVariable(ini_AktiveVariante.UserSettingsFile);
        if (!System.IO.File.Exists(userpath)) return;
        _userini = userpath;
    }

    internal void LoadIniSettings(bool IsUserIni)
    {
        // The user-ini path returns early, so iniVarianten and ini_AktiveVariante are not set by
        // this call.
        if (IsUserIni)
        {
            LoadUserSettings();
            return;
        }

        Boolean new_ini = GetKeysInSection("varianten", IniFilename).Length != 0;

        Boolean old_ini = GetKeysInSection("jalradex.mvba", IniFilename).Length !=0;

        foreach(var a in GetKeysInSection("jalradex", IniFilename))
        {
        }

        // Variante "Allgemein"
        ini_AktiveVariante = LoadSettings("Allgemein");
        // The general variant has an empty name, which SaveIniVariante maps to the empty section.
        ini_AktiveVariante.VariantenName = "";
        ini_AktiveVariante.VariantenBezeichnung = "";
        var varlist = new List<TSETTINGS> { };
        // The general variant is always at index 0, ahead of the named variants in ini key order.
        varlist.Add(ini_AktiveVariante);

        // weitere Variante
        foreach (string s in GetKeysInSection("Varianten", IniFilename))
        {
            var set = new TSETTINGS();
            set = LoadSettings(s);
            // The key itself is the default, so a key without a value uses its own name as the
            // label.
            set.VariantenBezeichnung = GetKey("Varianten",s,s);
            varlist.Add(set);
        }

        // Varianten sammeln
        iniVarianten = varlist.ToArray();
    }

    internal void SaveUserSettings()
    {
        if (!string.IsNullOrEmpty(_userini) && ini_AktiveVariante != null)
        {
            cc_ini newini = new cc_ini(_progname, _userini, peldabex.Workspace_ExpandConfigurationVariable(ini_AktiveVariante.UserSettingsFile));
            newini.SaveIniVariante(ini_AktiveVariante);
            _userini = newini._userini;
        }
    }

    internal void SaveIni()
    {
        SaveIniVariante(ini_AktiveVariante);
    }

    internal void SaveIniVariante(TSETTINGS Variante)
    {
        // A named variant is written to "Varianten\<name>", the general one to the empty section.
        string section = Variante.VariantenName == "" ? "" : "Varianten\\" + Variante.VariantenName;
        // "hh" is the 12-hour clock without AM/PM, so 01:00 and 13:00 are written alike.
        SetKey(section, "LAST_CHANGE", DateTime.Now.ToString("dd.MM.yyyy hh:mm:ss") + " Benutzer: " + peldabex.Workspace_ExpandConfigurationVariable("$(USERNAME)") + " Computer: " + peldabex.Workspace_ExpandConfigurationVariable("$(COMPUTERNAME)"));
    }


    private string bool_to_10(bool cell_noColor)
    {
        return cell_noColor ? "1" : "0";
    }

    public class TSETTINGS
    {
        public string VariantenName;
        public string VariantenBezeichnung;
        public bool keine_Einstellungen = false;

        /// <summary>
        /// die alten Einstellungen für die Lasche Punkt-Sign
        /// </summary>
        public string[] old_settings;

        public TSETTINGS GetClone()
        {
            TSETTINGS w = new TSETTINGS();
            return w;
        }

        /// <summary>
        /// Configuration variables are left unexpanded here; LoadUserSettings expands them, for
        /// example the user name into "jalradex-&lt;user&gt;.ini" in the home preferences folder.
        /// </summary>
        public string UserSettingsFile = "$(_USTN_HOMEPREFS)jalradex-$(username).ini";
    }

}
