/*
 * Manages an INI file of setting variants on top of IniManager. LoadIniSettings builds
 * iniVarianten with a general entry first, whose name and label are empty, followed by one entry
 * per key in the 'Varianten' section. That general entry becomes ini_AktiveVariante.
 * GetVarianteByName looks variants up in that array. The user settings file path lives on the
 * active variant, where LoadUserSettings picks it up and SaveUserSettings writes through a second
 * cc_ini opened on it.
 */
using peldabex.Extensions;
using jalradex.Settings;
using peldabex.Utilities;
using System.Collections.Generic;
using System.IO;
using System;
using System.Linq;
using calmeno.Utilities;

namespace jalradex
{
    public class cc_ini : IniManager
    {
        public string GetUserIniFile { 
            get
            { 
                return ini_AktiveVariante.UserSettingsFile;
            }
            set
            { 
                ini_AktiveVariante.UserSettingsFile = value;
            }
        }
        public class TSETTINGS
        {
            public string VariantenName;
            public string VariantenBezeichnung;
            public bool keine_Einstellungen;
            /// <summary>
            /// Default path built from configuration variables; it is expanded only when
            /// LoadUserSettings or SaveUserSettings reads it.
            /// </summary>
            public string UserSettingsFile = "$(_USTN_HOMEPREFS)jalradex-$(username).ini";
            public string[] old_settings;
            public TSETTINGS GetClone()
            {
                return new TSETTINGS();
            }
        }

        private string _userini;
        private string _progname;
        public TSETTINGS ini_AktiveVariante;
        public TSETTINGS[] iniVarianten;

        public string[] GetAllExportVariants(string progVariantenName)
        {
            return GetKeysInSection("Varianten", IniFilename).ToArray();
        }

        public cc_ini():base(null)
        {

        }
        public cc_ini(string programName, string filename, string userinifilename):base(filename) 
        {
            _progname = programName;
            _userini = userinifilename;
        }

        /// <summary>
        /// LoadIniSettings runs before UseKernel32_PrivateProfileString is set and before _progname
        /// is stored, so its reads use the base class's profile-access setting as it stands at that
        /// point.
        /// </summary>
        public cc_ini(string programName, string filename, bool userini) : base(filename)
        {
            LoadIniSettings(userini);
            UseKernel32_PrivateProfileString = true;
            _progname = programName;
        }

        /// <summary>
        /// Compares names case-insensitively and returns the first match; an empty name matches the
        /// general variant. An unknown name falls back to the active variant rather than null,
        /// which is returned only for a null name.
        /// </summary>
        public TSETTINGS GetVarianteByName(string Name)
        {
            if (Name == null) return null;
            for (int i = 0; i < iniVarianten.Length; i++)
            {
                if (iniVarianten[i].VariantenName.ToUpper() == Name.ToUpper()) return iniVarianten[i];
            }
            return ini_AktiveVariante;
        }

        private TSETTINGS LoadSettings(string SectionName)
        {
            TSETTINGS result = new TSETTINGS();
            // Strips a "jalradex\" prefix so section names map to plain variant names.
            result.VariantenName = SectionName.Replace("jalradex\\", "");
            return result;
        }


        /// <summary>
        /// Does nothing when no variant is active or the expanded file is missing, leaving _userini
        /// as it was; otherwise it remembers the expanded path for SaveUserSettings.
        /// </summary>
        internal void LoadUserSettings()
        {
            if (ini_AktiveVariante == null) return;
            string userFile = ConfigurationHelper.ExpandConfigurationVariable(ini_AktiveVariante.UserSettingsFile);
            if (!File.Exists(userFile)) return;
            _userini = userFile;

        }
        internal void LoadIniSettings(bool IsUserIni)
        {
            if (IsUserIni)
            {
                LoadUserSettings();
                return;
            }

            bool is_new_ini_structure = GetKeysInSection("varianten", IniFilename).Length != 0;
            bool old_ini_structure = GetKeysInSection("jalradex.mvba", IniFilename).Length != 0;

            foreach (string key in GetKeysInSection("jalradex", IniFilename))
            {
                
            }

            ini_AktiveVariante = LoadSettings("Allgemein");
            ini_AktiveVariante.VariantenName = "";
            ini_AktiveVariante.VariantenBezeichnung = "";
            List<TSETTINGS> lst_varianten = new List<TSETTINGS>();
            lst_varianten.Add(ini_AktiveVariante);
            // Each key becomes one variant: LoadSettings strips any 'jalradex\' prefix for the
            // name, and the label comes from GetKey on the same section and key.
            foreach (string v in GetKeysInSection("Varianten", IniFilename))
            {
                TSETTINGS ta = new TSETTINGS();
                ta = LoadSettings(v);
                ta.VariantenBezeichnung = GetKey("Varianten", v, v);
                lst_varianten.Add(ta);
            }
            iniVarianten = lst_varianten.ToArray();
        }
        internal void SaveUserSettings()
        {

            if (!string.IsNullOrEmpty(_userini) && ini_AktiveVariante != null)
            {

                // The second instance writes to _userini and is given the expanded
                // UserSettingsFile as its own user path. That path is copied back afterwards, so
                // after a save _userini holds it.
                cc_ini ini = new cc_ini(_progname, _userini, ConfigurationHelper.ExpandConfigurationVariable(ini_AktiveVariante.UserSettingsFile));
                ini.SaveIniVariante(ini_AktiveVariante);
                _userini = ini._userini;
            } 
        }
        internal void SaveTagset()
        {
            string tagdefs = IniFilename;
        }
        internal void SaveIni()
        {
            SaveIniVariante( ini_AktiveVariante);
        }
        
        internal void SaveIniVariante(TSETTINGS Variante)
        {
            string section = "";
            // Stamps the save with local time in day.month.year 24-hour format, plus the expanded
            // user and computer names.
            SetKey(section, "LAST_CHANGE", DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + " Benutzer: " + ConfigurationHelper.ExpandConfigurationVariable("$(USERNAME)") + " Computer: " + ConfigurationHelper.ExpandConfigurationVariable("$(COMPUTERNAME)"));
        }

        private string bool_to_10(bool cell_noColor)
        {
            if (cell_noColor) return "1";
            return "0";
        }
    }
    
}
