/*
 * Keeps the program's settings profiles and the per-user interface state in two static
 * SettingsBase instances held by SettingsManager. Each instance can round-trip its Data as XML
 * through a Serialization, or as INI keys through IniManager. LoadIni builds a fresh object, with
 * one ProgramSettingsProfile per key of the [Varianten] section. It fills each profile from its
 * own section, the symbol CSV, export variants and tag-set sections, then makes the first profile
 * current. SaveIni writes the same keys back. The program INI must be loaded before the user INI,
 * because it can redirect the user INI path through ProgramData.UserSettingsFileName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using jalradex.Framework;
using peldabex.Extensions;
using peldabex.Utilities;
using calmeno.Utilities;
using jalradex.General;
#pragma warning disable 1591
namespace jalradex.Settings
{
    /// <summary>
    /// Root of the program settings: every profile plus the one currently selected. XmlSerializer
    /// writes its public fields and read-write properties.
    /// </summary>
    public class ProgramSettings
    {
        public string ProgramTitle { get; set; } = "jalradex";

        /// <summary>
        /// XmlSerializer writes this public array and replaces it on load. LoadIni leaves the
        /// initializer values in place.
        /// </summary>
        public string[] ColumnNames = new[] { "ID", "N", "A", "Symbol", "R", "H", "Z", "W", "Hinweis", "Zusatz", "Modell", "Zeichnung" };

        /// <summary>
        /// LoadIni fills this with one entry per key of the [Varianten] section, in the order
        /// IniManager returns those keys.
        /// </summary>
        public List<ProgramSettingsProfile> SettingsProfileList = new List<ProgramSettingsProfile>();

        /// <summary>
        /// This member is excluded from XML, so after an XML Load it stays null until
        /// SettingsSetDefaultProfile or a caller sets it.
        /// </summary>
        [XmlIgnore]
        public ProgramSettingsProfile CurrentSettingsProfile;

        /// <summary>
        /// Matches profiles by ProfileName, not by reference, so the first profile with that name
        /// wins. Returns -1 when no name matches. Being read-only, it is not serialized.
        /// </summary>
        public int GetIndexOfCurrentProfile
        {
            get
            {
                for (int i = 0; i < SettingsProfileList.Count(); i++)
                {
                    if (SettingsProfileList[i].ProfileName == CurrentSettingsProfile.ProfileName) return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// One named settings variant. In the INI, its keys live in a section named after
        /// ProfileName, with sub-sections such as ProfileName\TAGSET and ProfileName\Export_Vari.
        /// </summary>
        public class ProgramSettingsProfile
        {
            /// <summary>
            /// Written as an XML attribute. The same name also serves as the INI section name and
            /// as the match key in GetIndexOfCurrentProfile.
            /// </summary>
            [XmlAttribute]
            public string ProfileName { get; set; } = "";
            public string ProfileDescription { get; set; } = "";

            /// <summary>
            /// P_Format keeps the raw comma list from POINT_FORMAT_RHZ. LoadIni splits it into the
            /// R, H, Z and W formats, and only P_Format is written back.
            /// </summary>
            public string P_Format { get; set; } = "";
            public string Rformat { get; set; } = "";
            public string Hformat { get; set; } = "";
            public string Zformat { get; set; } = "";
            public string Wformat { get; set; } = "";
            public string N_Format { get; set; } = "";
            public string Info_Fields { get; set; } = "";
            public string Zoom { get; set; } = "";
            public string Tag_Zusatz { get; set; } = "";
            public string Points_Model { get; set; } = "";
            public string Points_Level { get; set; } = "";
            /// <summary>
            /// XML deserialization keeps these initializer values for absent elements. LoadIni
            /// always overwrites them from the INI.
            /// </summary>
            public string Tagset_Name { get; set; } = "jalradex";
            public string Z_NOT_DEF { get; set; } = "";
            public string PKT_NEW_KEYIN { get; set; } = "";
            public string PArt_CSV { get; set; } = "";
            public string LOG { get; set; } = "";
            public string CELLIB { get; set; } = "";
            public string CEL { get; set; } = "jalradex";

            /// <summary>
            /// Pairs of third CSV field to first CSV field taken from the PArt_CSV file. Every
            /// LoadIni rebuilds them.
            /// </summary>
            public KeyValuePair<string, string>[] PArt_CSV_Values { get; set; }
            public bool Points_In_Model { get; set; }
            public bool Points_In_Level { get; set; }
            public bool inNamedGroups { get; set; }

            /// <summary>
            /// Lists the variant names from Export_Vari sections. The matching lines go to
            /// exportVarianteValues with a Var=name= prefix, and LoadIni resets
            /// exportVariantenIndex to 0.
            /// </summary>
            public string[] exportVarianten { get; set; }
            public int exportVariantenIndex { get; set; }
            public string[] exportVarianteValues { get; set; }

            public KeyValuePair<string, string>[] Export_Spalten { get; set; }
            public string[] PointPrefix { get; set; }
            public string[] PointSuffix { get; set; }
            public bool PointSeparated { get; set; }
            /// <summary>
            /// New and XML-loaded profiles get true here. LoadIni replaces both with isTrueFalse of
            /// the INI text, using an empty default for a missing key.
            /// </summary>
            public bool scanOnStartDisable { get; set; } = true;
            public bool askForTagCreate { get; set; } = true;

            public ValueParsedTag ProfileString3 { get; set; } = new ValueParsedTag("Test");
            public string[] listColums { get; set; }
            public bool zEmptyIn2D { get; set; }

            public override string ToString()
            {
                return ProfileName;
            }

            /// <summary>
            /// LoadIni adds one entry per matching TAGSET section of a new profile, so entries do
            /// not pile up. SaveIni writes each entry back as its own section.
            /// </summary>
            public List<TagSetVariant> tagSetVariants = new List<TagSetVariant>();
            /// <summary>
            /// Name is empty for the plain ProfileName\TAGSET section and otherwise holds the text
            /// after it. SaveIni splits each entry of Values at '='.
            /// </summary>
            public class TagSetVariant
            {
                public string Name;
                public string[] Values;

                public TagSetVariant(string name, string[] values)
                {
                    Name = name;
                    Values = values;
                }
            }
        }
    }

    /// <summary>
    /// Wraps one settings object T together with its persistence. Save and Load move the whole
    /// object through Serializer, which must be set first. SaveIni and LoadIni map members to INI
    /// keys and act only when Data is a ProgramSettings or a UserSettings.
    /// </summary>
    public class SettingsBase<T>
    {
        private static AddInUserControl _addInUC;

        public T Data { get; set; }

        public Serialization Serializer { get; set; }

        /// <summary>
        /// Configuration variables in the path are expanded first, and an empty result writes
        /// nothing. FileMode.Create replaces any existing file, and the text is written in code
        /// page 1252.
        /// </summary>
        public void Save(string fullfilePath)
        {
            var filePath = ConfigurationHelper.ExpandConfigurationVariable(fullfilePath);
            if (string.IsNullOrEmpty(filePath)) return;
            var outStr = Serializer.Serialize(Data);
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(1252)))
                {
                    sw.Write(outStr);
                }
            }
        }

        /// <summary>
        /// A missing file leaves Data unchanged. So does empty file text, for which Deserialize
        /// returns null. Reading uses code page 1252, matching Save.
        /// </summary>
        public void Load(string fullfilePath)
        {
            var filePath = ConfigurationHelper.ExpandConfigurationVariable(fullfilePath);
            if (!File.Exists(filePath)) return;
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    var inXml = sr.ReadToEnd();
                    var res = Serializer.Deserialize<T>(inXml);
                    if (res == null) return;
                    Data = res;
                }
            }
        }

        /// <summary>
        /// Each SetIniKeyValue call sets one key. Nothing here deletes keys, so entries removed
        /// from Data are not removed by this method.
        /// </summary>
        public void SaveIni(string fullfilePath)
        {
            var filePath = ConfigurationHelper.ExpandConfigurationVariable(fullfilePath);

            if (Data is ProgramSettings)
            {
                var _Data = Data as ProgramSettings;
                // Each profile name becomes a key of [Varianten], with its description as the
                // value. LoadIni enumerates exactly this list to rebuild the profiles.
                IniManager.SetIniKeyValue("Allgemein", "ProgramTitle", _Data.ProgramTitle, filePath);
                for (int i = 0; i < _Data.SettingsProfileList.Count; i++)
                {
                    IniManager.SetIniKeyValue("Varianten", _Data.SettingsProfileList[i].ProfileName,
                    _Data.SettingsProfileList[i].ProfileDescription, filePath);
                }
                foreach (var variantSetting in _Data.SettingsProfileList)
                {
                    // Booleans are stored as their ToString text, True or False. The CEL key
                    // receives CELLIB, which is the member LoadIni reads it into.
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "POINT_FORMAT_RHZ", variantSetting.P_Format, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "POINT_FORMAT_N", variantSetting.N_Format, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "INFO_FIELDS", variantSetting.Info_Fields, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "ZOOM", variantSetting.Zoom, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "TAG_ZUSATZ", variantSetting.Tag_Zusatz, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "POINTS_MODEL", variantSetting.Points_Model, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "POINTS_LEVEL", variantSetting.Points_Level, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "TAGSET_NAME", variantSetting.Tagset_Name, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "Z_NOT_DEF", variantSetting.Z_NOT_DEF, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "PKT_NEW_KEYIN", variantSetting.PKT_NEW_KEYIN, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "PART_CSV", variantSetting.PArt_CSV, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "LOG", variantSetting.LOG, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "CEL", variantSetting.CELLIB, filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "scanOnStartDisable", variantSetting.scanOnStartDisable.ToString(), filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "Points_In_Model", variantSetting.Points_In_Model.ToString(), filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "Points_In_Level", variantSetting.Points_In_Level.ToString(), filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "askForTagCreate", variantSetting.askForTagCreate.ToString(), filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "inNamedGroups", variantSetting.inNamedGroups.ToString(), filePath);
                    IniManager.SetIniKeyValue(variantSetting.ProfileName, "zEmptyIn2D", variantSetting.zEmptyIn2D.ToString(), filePath);
                    // Picks the section for profile P1: an empty name gives P1\TAGSET, and name A
                    // gives P1\TAGSET\A. A name that already contains P1\TAGSET is used as given.
                    for (int i = 0; i < variantSetting.tagSetVariants.Count; i++)
                    {
                        var name = variantSetting.tagSetVariants[i].Name;
                        var section = variantSetting.ProfileName + "\\TAGSET";
                        if (name == "")
                            section = variantSetting.ProfileName + "\\TAGSET";
                        else
                        {
                            if (!name.Contains(variantSetting.ProfileName + "\\TAGSET"))
                            { section = variantSetting.ProfileName + "\\TAGSET\\" + name; }
                            else
                            {
                                section = name;
                            }
                        }

                        var values = variantSetting.tagSetVariants[i].Values;
                        for (int x = 0; x < values.Length; x++)
                        {
                            // Only entries containing '=' are written. The key is the text before
                            // the first '=' and the value runs to the second, so A=B=C is stored
                            // as A=B.
                            var line = values[x].Split('=');
                            if (line.Length > 1)
                            {
                                IniManager.SetIniKeyValue(section, line[0], line[1], filePath);
                            }
                        }
                    }
                }
            }
            // A failed as-cast gives null here, so only UserSettings data reaches this block, and
            // only when the path is non-empty.
            var userData = Data as UserSettings;
            if (userData != null && filePath != null && filePath != "")
            {
                IniManager.SetIniKeyValue("JALRADEX", "PointDataVisible", userData.PointDataVisible.ToString(), filePath);
                IniManager.SetIniKeyValue("JALRADEX", "PointInfosVisible", userData.PointInfosVisible.ToString(), filePath);
                IniManager.SetIniKeyValue("JALRADEX", "PointModelsVisible", userData.PointModelsVisible.ToString(), filePath);
                IniManager.SetIniKeyValue("JALRADEX", "DataGridColumsWidth", userData.DataGridColumsWidth, filePath);

                // Each tag-change pair becomes a key in this fixed section, the same one LoadIni
                // reads back into tagChangeVariants.
                var section = "JALRADEX\\Default\\TAG_CHANGE_VARI";
                foreach (var keyValue in userData.tagChangeVariants)
                {
                    IniManager.SetIniKeyValue(section, keyValue.Key, keyValue.Value, filePath);
                }

                IniManager.SetIniKeyValue("JALRADEX", "SplitMainDistance", userData.SplitMainDistance.ToString(), filePath);
                IniManager.SetIniKeyValue("JALRADEX", "SplitPointInfosDistance", userData.SplitPointInfosDistance.ToString(), filePath);
            }
        }

        /// <summary>
        /// Builds a fresh object from the INI and swaps it into Data. Anything not read here,
        /// CurrentSettingsProfile included, starts from initializer values. The method ends by
        /// choosing the default profile.
        /// </summary>
        public void LoadIni(string fullfilePath)
        {
            if (string.IsNullOrEmpty(fullfilePath)) return;
            var filePath = ConfigurationHelper.ExpandConfigurationVariable(fullfilePath);

            if (Data is ProgramSettings)
            {
                var _loadData = new ProgramSettings();
                var progTitle = IniManager.GetIniKeyValue("Allgemein", "ProgramTitle", "", filePath);
                if (progTitle != "") _loadData.ProgramTitle = progTitle;

                // A UserIni key redirects the user INI path through ProgramData.
                // SettingsManager.LoadIni checks that value after this call.
                var iniUserFileName = IniManager.GetIniKeyValue("Allgemein", "UserIni", "", filePath);
                if (iniUserFileName != "") ProgramData.UserSettingsFileName = iniUserFileName;

                // Each key of [Varianten] starts one profile, with the key as its name and the
                // value as its description.
                var kvArray = IniManager.GetSection("Varianten", filePath);
                foreach (var kv in kvArray)
                {
                    ProgramSettings.ProgramSettingsProfile variantSetting = new ProgramSettings.ProgramSettingsProfile();
                    variantSetting.ProfileName = kv.Key;
                    variantSetting.ProfileDescription = kv.Value;
                    variantSetting.P_Format = IniManager.GetIniKeyValue(variantSetting.ProfileName, "POINT_FORMAT_RHZ", "", filePath);
                    // Example: 0.000,0.00 gives Rformat 0.000 and Hformat 0.00, and with fewer
                    // than three parts Zformat falls back to 0.000. An empty key splits into one
                    // empty string, so rhz[0] always exists.
                    var rhz = variantSetting.P_Format.Split(',');
                    variantSetting.Rformat = rhz[0];
                    variantSetting.Hformat = rhz[0];
                    if (rhz.Length > 1) variantSetting.Hformat = rhz[1];
                    variantSetting.Zformat = rhz[0];
                    if (rhz.Length > 2) variantSetting.Zformat = rhz[2];
                    variantSetting.Wformat = rhz[0];
                    if (rhz.Length > 2) variantSetting.Wformat = rhz[2];
                    variantSetting.N_Format = IniManager.GetIniKeyValue(variantSetting.ProfileName, "POINT_FORMAT_N", "", filePath);
                    variantSetting.Info_Fields = IniManager.GetIniKeyValue(variantSetting.ProfileName, "INFO_FIELDS", "", filePath);
                    variantSetting.Zoom = IniManager.GetIniKeyValue(variantSetting.ProfileName, "ZOOM", "", filePath);
                    variantSetting.Tag_Zusatz = IniManager.GetIniKeyValue(variantSetting.ProfileName, "TAG_ZUSATZ", "", filePath);
                    variantSetting.Points_Model = IniManager.GetIniKeyValue(variantSetting.ProfileName, "POINTS_MODEL", "", filePath);
                    variantSetting.Points_Level = IniManager.GetIniKeyValue(variantSetting.ProfileName, "POINTS_LEVEL", "", filePath);
                    variantSetting.Z_NOT_DEF = IniManager.GetIniKeyValue(variantSetting.ProfileName, "Z_NOT_DEF", "", filePath);
                    variantSetting.PKT_NEW_KEYIN = IniManager.GetIniKeyValue(variantSetting.ProfileName, "PKT_NEW_KEYIN", "", filePath);
                    variantSetting.PArt_CSV = IniManager.GetIniKeyValue(variantSetting.ProfileName, "PART_CSV", "", filePath);
                    var symbolStrings = new List<KeyValuePair<string, string>>();
                    var symbolFile = ConfigurationHelper.ExpandConfigurationVariable(variantSetting.PArt_CSV);
                    // A missing or unset symbol file leaves PArt_CSV_Values as an empty array, not
                    // null.
                    if (!string.IsNullOrEmpty(symbolFile) && File.Exists(symbolFile))
                    {
                        using (FileStream fs = new FileStream(symbolFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                            {
                                var inCSV = sr.ReadToEnd();
                                var lines = inCSV.Split('\n');
                                foreach (var line in lines)
                                {
                                    // Lines are split at \n with any trailing \r removed, then at
                                    // ';'. Rows with at least three fields and SYMBOL, in any
                                    // case, as the second field are kept. For example,
                                    // 12;Symbol;PKT gives key PKT and value 12.
                                    var keyValue = line.TrimEnd('\r').Split(';');
                                    if (keyValue.Length > 2)
                                    {
                                        if (keyValue[1].ToUpper() == "SYMBOL")
                                        {
                                            KeyValuePair<string, string> pair = new KeyValuePair<string, string>(keyValue[2], keyValue[0]);
                                            symbolStrings.Add(pair);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    variantSetting.PArt_CSV_Values = symbolStrings.ToArray();
                    variantSetting.LOG = IniManager.GetIniKeyValue(variantSetting.ProfileName, "LOG", "", filePath);
                    // Missing keys default to "jalradex". The CEL key is read into CELLIB; the CEL
                    // property keeps its initializer value.
                    variantSetting.Tagset_Name = IniManager.GetIniKeyValue(variantSetting.ProfileName, "TAGSET_NAME", "jalradex", filePath);
                    variantSetting.CELLIB = IniManager.GetIniKeyValue(variantSetting.ProfileName, "CEL", "jalradex", filePath);
                    // Each flag is read with an empty default when its key is missing, so INI
                    // values always replace the initializer defaults.
                    variantSetting.scanOnStartDisable = IniManager.GetIniKeyValue(variantSetting.ProfileName, "scanOnStartDisable", "", filePath).isTrueFalse();
                    variantSetting.Points_In_Model = IniManager.GetIniKeyValue(variantSetting.ProfileName, "Points_In_Model", "", filePath).isTrueFalse();
                    variantSetting.Points_In_Level = IniManager.GetIniKeyValue(variantSetting.ProfileName, "Points_In_Level", "", filePath).isTrueFalse();
                    variantSetting.askForTagCreate = IniManager.GetIniKeyValue(variantSetting.ProfileName, "askForTagCreate", "", filePath).isTrueFalse();
                    variantSetting.inNamedGroups = IniManager.GetIniKeyValue(variantSetting.ProfileName, "inNamedGroups", "", filePath).isTrueFalse();
                    variantSetting.zEmptyIn2D = IniManager.GetIniKeyValue(variantSetting.ProfileName, "zEmptyIn2D", "", filePath).isTrueFalse();
                    // Every section name is scanned for each profile. Matches are found by
                    // upper-case containment.
                    var sections = IniManager.GetAllSections(filePath, true, ",");
                    var exportVariant = new List<string>();
                    var exportValues = new List<string>();
                    foreach (var section in sections)
                    {
                        // For profile P1, section P1\Export_Vari\Lang gives the upper-cased name
                        // LANG, and its lines are stored as Var=LANG=line. The bare P1\Export_Vari
                        // section gives an empty name and Var==line.
                        if (section.ToUpper().Contains(variantSetting.ProfileName.ToUpper() + "\\EXPORT_VARI"))
                        {
                            var name = section.ToUpper().Replace(variantSetting.ProfileName.ToUpper() + "\\EXPORT_VARI", "");
                            if (name.StartsWith(@"\")) name = name.TrimStart('\\');
                            exportVariant.Add(name);
                            var name2 = "";
                            if (name != "") name2 = "\\" + name;
                            var variLines = IniManager.GetLinesInSection(variantSetting.ProfileName + "\\Export_Vari" + name2, filePath);
                            foreach (var line in variLines)
                            {
                                exportValues.Add("Var=" + name + "=" + line);
                            }
                        }
                    }
                    variantSetting.exportVarianten = exportVariant.ToArray();
                    variantSetting.exportVarianteValues = exportValues.ToArray();
                    variantSetting.exportVariantenIndex = 0;
                    // Stores the key/value pairs of the profile's Export_Spalten section as
                    // returned by IniManager.
                    variantSetting.Export_Spalten = IniManager.GetSection(variantSetting.ProfileName + "\\Export_Spalten", filePath);

                    // The exact section P1\TAGSET becomes the unnamed variant, and P1\TAGSET\A
                    // becomes variant A. The Substring skips TAGSET and the backslash after it,
                    // keeping the section's own casing.
                    foreach (var section in IniManager.GetAllSections(filePath, true, ";"))
                    {
                        var tag = variantSetting.ProfileName.ToUpper() + "\\TAGSET";
                        if (section.ToUpper().Contains(tag))
                        {
                            var lines = IniManager.GetLinesInSection(section, filePath);
                            Extensions.ArrayAppendComma(ref lines, 18);
                            if (section.ToUpper() == variantSetting.ProfileName.ToUpper() + "\\TAGSET")
                            {
                                variantSetting.tagSetVariants.Add(new ProgramSettings.ProgramSettingsProfile.TagSetVariant("", lines));
                            }
                            else
                            {
                                var name = section.Substring(tag.Length + 1);
                                variantSetting.tagSetVariants.Add(new ProgramSettings.ProgramSettingsProfile.TagSetVariant(name, lines));
                            }
                        }
                    }
                    // Prefix, suffix and separation are not read from the INI. Each load resets
                    // them to a single empty entry and false.
                    variantSetting.PointPrefix = new string[] { "" };
                    variantSetting.PointSuffix = new string[] { "" };
                    variantSetting.PointSeparated = false;
                    _loadData.SettingsProfileList.Add(variantSetting);
                }
                // Convert.ChangeType hands back this same object because its runtime type already
                // is T. That is what lets the generic Data take it.
                Data = (T)Convert.ChangeType(_loadData, typeof(T));
            }

            if (Data is UserSettings)
            {
                var _loadData = new UserSettings();

                var userDataColums = IniManager.GetIniKeyValue("JALRADEX", "DataGridColumsWidth", "", filePath); // user only
                _loadData.DataGridColumsWidth = userDataColums; // user only

                // Widths come as a comma list such as 50,90,200. An empty key still splits into
                // one element, and the default list is always replaced.
                var userDataColumListString = userDataColums.Split(',');
                var userDataColumList = new List<int>();
                foreach (var st in userDataColumListString) userDataColumList.Add(st.cc_ToInt());
                _loadData.DataGridColumsWidthList = userDataColumList; // user only

                var userPointDataVisible = IniManager.GetIniKeyValue("JALRADEX", "PointDataVisible", "", filePath); // user only
                _loadData.PointDataVisible = userPointDataVisible.isTrueFalse(); // user only

                var userPointInfosVisible = IniManager.GetIniKeyValue("JALRADEX", "PointInfosVisible", "", filePath); // user only
                _loadData.PointInfosVisible = userPointInfosVisible.isTrueFalse(); // user only

                var userPointModelsVisible = IniManager.GetIniKeyValue("JALRADEX", "PointModelsVisible", "", filePath); // user only
                _loadData.PointModelsVisible = userPointModelsVisible.isTrueFalse(); // user only
                {
                    var sectionName = "JALRADEX\\Default\\TAG_CHANGE_VARI";
                    _loadData.tagChangeVariants = IniManager.GetSection(sectionName, filePath).ToList();

                    // The defaults passed here, 300 and 200, are the same values as the property
                    // initializers.
                    _loadData.SplitMainDistance = IniManager.GetIniKeyValue("JALRADEX", "SplitMainDistance", "300", filePath).cc_ToInt();
                    _loadData.SplitPointInfosDistance = IniManager.GetIniKeyValue("JALRADEX", "SplitPointInfosDistance", "200", filePath).cc_ToInt();
                    Data = (T)Convert.ChangeType(_loadData, typeof(T));
                }
            }
            // The method is static and always acts on SettingsManager.Program, so it also runs
            // after a user load. With profiles present it makes the first one current. Otherwise
            // CurrentSettingsProfile is left as it was.
            SettingsSetDefaultProfile();
        }

        public static void SettingsSetDefaultProfile()
        {
            if (SettingsManager.Program.Data.SettingsProfileList.Count > 0)
            {
                SettingsManager.Program.Data.CurrentSettingsProfile = SettingsManager.Program.Data.SettingsProfileList[0];
            }
        }
    }

    /// <summary>
    /// Process-wide access point holding one program and one user settings instance, both using XML
    /// by default. It remembers the last paths so the parameterless Save and SaveIni can write
    /// back.
    /// </summary>
    public static class SettingsManager
    {
        private static string _fullFilePathProgram = "";
        private static string _fullFilePathUser = "";
        public static SettingsBase<ProgramSettings> Program = new SettingsBase<ProgramSettings>()
        { Data = new ProgramSettings(), Serializer = new SerializationXml() };

        public static SettingsBase<UserSettings> User = new SettingsBase<UserSettings>()
        { Data = new UserSettings(), Serializer = new SerializationXml() };

        /// <summary>
        /// Stores the raw paths for Save() before loading both XML files. Missing files keep the
        /// initial empty objects.
        /// </summary>
        public static void Load(string fullFilePathProgram, string fullFilePathUser)
        {
            _fullFilePathProgram = fullFilePathProgram;
            _fullFilePathUser = fullFilePathUser;
            Program.Load(fullFilePathProgram);
            User.Load(fullFilePathUser);
        }

        public static void Save(string fullFilePathProgram, string fullFilePathUser)
        {
            Program.Save(fullFilePathProgram);
            User.Save(fullFilePathUser);
        }

        public static void Save()
        {
            Program.Save(_fullFilePathProgram);
            User.Save(_fullFilePathUser);
        }

        /// <summary>
        /// The program INI is loaded first because it may set ProgramData.UserSettingsFileName, and
        /// whenever that value differs from the user path it wins. An empty user path argument
        /// keeps the stored path. If the final user path is empty, no user INI is read.
        /// </summary>
        public static void LoadIni(string fullFilePathProgram, string fullFilePathUser)
        {
            _fullFilePathProgram = ConfigurationHelper.ExpandConfigurationVariable(fullFilePathProgram);
            if (fullFilePathUser != "")
            {
                _fullFilePathUser = ConfigurationHelper.ExpandConfigurationVariable(fullFilePathUser);
            }
            Program.LoadIni(_fullFilePathProgram);
            if (ProgramData.UserSettingsFileName != _fullFilePathUser)
            {
                _fullFilePathUser = ProgramData.UserSettingsFileName;
            }

            if (_fullFilePathUser != "")
            {
                User.LoadIni(_fullFilePathUser);
            }
        }

        public static void SaveIni(string fullFilePathProgram, string fullFilePathUser)
        {
            Program.SaveIni(fullFilePathProgram);
            User.SaveIni(fullFilePathUser);
        }

        /// <summary>
        /// Writes only the user settings, to the path stored by the last Load or LoadIni.
        /// </summary>
        public static void SaveUserIni()
        {
            User.SaveIni(_fullFilePathUser);
        }

        public static void SaveIni()
        {
            Program.SaveIni(_fullFilePathProgram);
            User.SaveIni(_fullFilePathUser);
        }
    }


    /// <summary>
    /// Per-user interface state: visibility flags, splitter distances, grid column widths and
    /// tag-change variants. LoadIni reads it from the JALRADEX sections of the user INI.
    /// </summary>
    public class UserSettings
    {
        public double TempMaxPointNumber { get; set; } = 0;

        public bool PointDataVisible { get; set; }
        public bool PointModelsVisible { get; set; } = false;
        public bool PointInfosVisible { get; set; } = false;

        public string UserSetting2 { get; set; } = "";

        public int SplitMainDistance { get; set; } = 300;
        public int SplitPointInfosDistance { get; set; } = 200;

        public List<KeyValuePair<string, string>> tagChangeVariants { get; set; } = new List<KeyValuePair<string, string>>();

        public string DataGridColumsWidth { get; set; } = "";

        /// <summary>
        /// Eleven default widths. LoadIni replaces the whole list from DataGridColumsWidth, and
        /// SaveIni writes only that text, not this list.
        /// </summary>
        public List<int> DataGridColumsWidthList { get; set; } = new List<int>() { 50, 90, 90, 90, 70, 70, 70, 70, 200, 200, 600 };
    }
}
