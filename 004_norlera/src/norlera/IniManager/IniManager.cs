/*
 * Loads, edits and saves named settings variants kept in an INI file through the base IniManager
 * class. The section ProgramName\Variants maps each variant's section name to its display name,
 * and each variant has a section ProgramName\<name> of scalar keys plus ELEMENTS, TABS, GSI and
 * SCALES subsections whose values are semicolon-joined fields. LoadVariants builds the inivariants
 * list with the DEFAULT entry at index 0, the index-based methods replace entries in that list,
 * and SaveIniVariantData writes the list back. RemoveIniVariant and RemoveRedundantData act on the
 * file directly. LoadVariants must run first, because the other instance methods read inivariants.
 */
using System;
using System.Collections.Generic;

using calmeno.Utilities;

namespace norlera.IniManager
{

    /// <summary>
    /// One entry of a variant's TABS subsection, parsed by LoadVariants from
    /// "parameter;startindex;value" and written back in that order by SaveIniVariantData.
    /// </summary>
    public struct TColumnOrientedParameter
    {
        public string parameter;
        public int startindex;
        public string value;

        /// <summary>
        /// Every instance returns the same hash, so hashed collections put all instances in one
        /// bucket and tell them apart with Equals; equal values therefore always share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return -1;
        }

        public override bool Equals(object obj)
        {
            // Null or any other type is unequal; otherwise equality is the field-by-field
            // comparison of the == operator below.
            return obj is TColumnOrientedParameter && this == (TColumnOrientedParameter)obj;
        }

        /// <summary>
        /// Equal only when all three fields match; strings are compared ordinally by value, and two
        /// null strings count as equal.
        /// </summary>
        public static bool operator ==(TColumnOrientedParameter paraa, TColumnOrientedParameter parab)
        {
            if (paraa.parameter != parab.parameter)
                return false;
            if (paraa.startindex != parab.startindex)
                return false;
            if (paraa.value != parab.value)
                return false;
            return true;
        }

        /// <summary>
        /// Mirrors == field by field and returns true at the first difference, so it always gives
        /// the opposite result; a new field must be added to both operators.
        /// </summary>
        public static bool operator !=(TColumnOrientedParameter paraa, TColumnOrientedParameter parab)
        {
            if (paraa.parameter != parab.parameter)
                return true;
            if (paraa.startindex != parab.startindex)
                return true;
            if (paraa.value != parab.value)
                return true;
            return false;
        }
    }

    /// <summary>
    /// One entry of a variant's GSI subsection, parsed from "parameter;GSI_ID;GSI_handling", where
    /// the last part is the name of a GSI_handling member.
    /// </summary>
    public struct TGSIParameter
    {
        public string parameter;
        public byte GSI_ID;
        public GSI_handling GSI_handling;

        /// <summary>
        /// Constant hash, as in TColumnOrientedParameter: hashed lookups fall back to Equals for
        /// every instance.
        /// </summary>
        public override int GetHashCode()
        {
            return -1;
        }

        public override bool Equals(object obj)
        {
            return obj is TGSIParameter && this == (TGSIParameter)obj;
        }

        /// <summary>
        /// Equal only when the name, the ID byte and the handling member all match.
        /// </summary>
        public static bool operator ==(TGSIParameter paraa, TGSIParameter parab)
        {
            if (paraa.parameter != parab.parameter)
                return false;
            if (paraa.GSI_ID != parab.GSI_ID)
                return false;
            if (paraa.GSI_handling != parab.GSI_handling)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the negation of == by checking the same three fields.
        /// </summary>
        public static bool operator !=(TGSIParameter paraa, TGSIParameter parab)
        {
            if (paraa.parameter != parab.parameter)
                return true;
            if (paraa.GSI_ID != parab.GSI_ID)
                return true;
            if (paraa.GSI_handling != parab.GSI_handling)
                return true;
            return false;
        }
    }

    /// <summary>
    /// The constructor only hands the file name to the base class, so inivariants and Scales stay
    /// null until LoadVariants runs.
    /// </summary>
    public class CProgramini : calmeno.Utilities.IniManager
    {
        /// <summary>
        /// Subsection under ProgramName whose keys are variant section names and whose values are
        /// display names; other methods write the same name as the literal "\\Variants".
        /// </summary>
        private const string variantsSectionName = "Variants";

        /// <summary>
        /// Path of the user INI file as resolved by LoadVariants; no other method here reads it.
        /// </summary>
        public string userinifile;
        /// <summary>
        /// After LoadVariants, index 0 holds the DEFAULT variant and the other variants follow in
        /// the key order of the Variants section.
        /// </summary>
        public List<TVARIANTS> inivariants;
        /// <summary>
        /// Global scale list, read from ProgramName\SCALES or filled with twelve built-in values
        /// when the file has none.
        /// </summary>
        public string[] Scales;
        /// <summary>
        /// Read from DEFAULTSCALE with "1000" as the fallback given to GetKey, and written back
        /// unchanged by SaveIniVariantData.
        /// </summary>
        public string ScalesDefault;
        public double ScaleCurrent = 1.0;

        public CProgramini(string inifile) : base(inifile)
        {
        }

        /// <summary>
        /// Static, so it checks the given file rather than IniFilename; it returns true as soon as
        /// programName\Variants has at least one key.
        /// </summary>
        public static bool IsVariantsIni(string programName,string filename)
        {
            if (GetKeysInSection(programName + "\\" + variantsSectionName, filename).Length != 0) return true;
            else return false;
        }

        public int RemoveIniVariant(TVARIANTS variant)
        {
            // Returns 1 when the file is missing, 2 when it is read-only and 0 after the removals;
            // inivariants is left unchanged.
            if (!System.IO.File.Exists(IniFilename)) return 1;
            if ((System.IO.File.GetAttributes(this.IniFilename) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) return 2;

            // Removes the variant's line from the Variants list and its main section, and removes
            // a subsection only when the matching array is non-null; after LoadVariants all four
            // arrays are non-null, so a loaded variant loses all four subsections.
            RemoveKey(ProgramData.ProgramName + "\\Variants", variant.SectionName, IniFilename);
            RemoveSection(ProgramData.ProgramName + "\\" + variant.SectionName, IniFilename);
            if (variant.Elements != null) RemoveSection(ProgramData.ProgramName + "\\" + variant.SectionName + "\\ELEMENTS", IniFilename);
            if (variant.copElements != null) RemoveSection(ProgramData.ProgramName + "\\" + variant.SectionName + "\\TABS", IniFilename);
            if (variant.gsiElements != null) RemoveSection(ProgramData.ProgramName + "\\" + variant.SectionName + "\\GSI", IniFilename);
            if (variant.Scales != null) RemoveSection(ProgramData.ProgramName + "\\" + variant.SectionName + "\\SCALES", IniFilename);

            return 0;
        }

        /// <summary>
        /// Runs in passes: it resolves the user INI path, builds one entry per variant, reads the
        /// scalar keys, parses the four subsections and finally loads the global scales. Each call
        /// replaces inivariants with a new list.
        /// </summary>
        public void LoadVariants()
        {
            userinifile = GetIniKeyValue(ProgramData.ProgramName, "CC_USERINI", "", IniFilename);
            userinifile = VariableManager.ExpandString(userinifile);
            // The path is completed only when IniFilename is set and the expanded CC_USERINI does
            // not name an existing file; an empty value also enters here, since File.Exists("") is
            // false.
            if ((IniFilename != null) && IniFilename != "" && !System.IO.File.Exists(userinifile)) {
                if (userinifile == "")
                    userinifile = System.IO.Path.GetDirectoryName(IniFilename) + "\\" + ProgramData.ProgramName + "_user.ini";
                else if (System.IO.Path.GetFileName(userinifile) == "")
                    userinifile += ProgramData.ProgramName + "_user.ini";
                else if (System.IO.Path.GetDirectoryName(userinifile) == "")
                    userinifile = System.IO.Path.GetDirectoryName(IniFilename) + "\\" + userinifile;
            }

            // Entries from an earlier call are dropped here.
            inivariants = new List<TVARIANTS>();

            // standardwerte
            TVARIANTS tmp = new TVARIANTS();
            // Every field set on this entry and on tmp2 below, except SectionName and VariantName,
            // is reassigned by the two passes that follow.
            tmp.SectionName = "DEFAULT";
            tmp.VariantName = "Default";
            tmp.Filefilter = "*.*";
            tmp.Scales = null;
            tmp.LogFile = true;
            tmp.ReportFile = true;
            tmp.CommandFile = true;
            tmp.GroupElements = true;
            tmp.NamedGroup = false;
            tmp.NamedGroupName = "";
            tmp.Headlines = 0;
            tmp.Parameter = "";
            tmp.ParameterArray = "";
            tmp.Separator = ",";
            tmp.CoordReadTechnique = 0;
            tmp.ElementOperationType = 0;
            tmp.SelectElementsAreaX = 0;
            tmp.SelectElementsAreaY = 0;
            tmp.AutomaticSkipBadPoints = true;
            tmp.DateTimeFormat = "dd.MM.yyyy";
            tmp.ShortenCoords = "";
            tmp.Elements = null;
            tmp.ElementType = null;
            tmp.copElements = null;
            tmp.gsiElements = null;
            tmp.Path = "";
            tmp.XYZFactor = "";
            tmp.XYZFormat = "";
            tmp.XYZOffset = "";
            tmp.CSVFilename = "";
            tmp.TAGFilename = "";
            tmp.LOGFilename = "";
            tmp.MSStartCommand = "";
            tmp.MSEndCommand = "";
            inivariants.Add(tmp);

            // Each key of the Variants section becomes one entry: the key is its section name and
            // the value, "unknown" when unreadable, its display name.
            string[] variants = GetKeysInSection(ProgramData.ProgramName + "\\" + variantsSectionName, IniFilename);
            foreach (string invar in variants)
            {
                string invarname = GetIniKeyValue(ProgramData.ProgramName + "\\" + variantsSectionName, invar, "unknown", IniFilename);
                TVARIANTS tmp2 = new TVARIANTS();
                tmp2.SectionName = invar;
                tmp2.VariantName = invarname;
                tmp2.Filefilter = "";
                tmp2.Scales = null;
                tmp2.LogFile = false;
                tmp2.ReportFile = false;
                tmp2.CommandFile = false;
                tmp2.GroupElements = false;
                tmp2.NamedGroup = false;
                tmp2.NamedGroupName = "";
                tmp2.Headlines = 0;
                tmp2.Parameter = "";
                tmp2.ParameterArray = "";
                tmp2.Separator = ",";
                tmp2.CoordReadTechnique = 0;
                tmp2.ElementOperationType = 0;
                tmp2.SelectElementsAreaX = 0;
                tmp2.SelectElementsAreaY = 0;
                tmp2.AutomaticSkipBadPoints = true;
                tmp2.DateTimeFormat = "dd.MM.yyyy";
                tmp2.ShortenCoords = "";
                tmp2.Elements = null;
                tmp2.ElementType = null;
                tmp2.copElements = null;
                tmp2.gsiElements = null;
                tmp2.Path = "";
                tmp2.XYZFactor = "";
                tmp2.XYZFormat = "";
                tmp2.XYZOffset = "";
                tmp2.CSVFilename = "";
                tmp2.TAGFilename = "";
                tmp2.LOGFilename = "";
                tmp2.MSStartCommand = "";
                tmp2.MSEndCommand = "";

                // The comparison ignores case through ToUpper. A key "default=Standard" replaces
                // the built-in entry at index 0 with SectionName "default" and VariantName
                // "Standard", so the default stays first.
                if (tmp2.SectionName.ToUpper() != "DEFAULT")
                    inivariants.Add(tmp2);
                else
                {
                    // These two copied values are also overwritten by the passes below.
                    tmp2.Filefilter = inivariants[0].Filefilter;
                    tmp2.Scales = inivariants[0].Scales;
                    inivariants.RemoveAt(0);
                    inivariants.Insert(0, tmp2);
                }
            }

            // Scalar pass: every key is read from ProgramName\SectionName, and the third GetKey
            // argument is the fallback for that field.
            for (int si = 0; si < inivariants.Count; si++)
            {
                string sectionname = ProgramData.ProgramName + "\\" + inivariants[si].SectionName;
                // The entry is read into a local, changed, and put back by RemoveAt and Insert at
                // the same index, which keeps the order; if TVARIANTS is a value type, changes to
                // the local alone would not reach the list.
                TVARIANTS tmp3 = inivariants[si];
                tmp3.Filefilter = GetKey(sectionname, "Filefilter", "");
                tmp3.LogFile = GetKey(sectionname, "LogFile", false);
                tmp3.ReportFile = GetKey(sectionname, "ReportFile", false);
                tmp3.CommandFile = GetKey(sectionname, "CommandFile", false);
                tmp3.GroupElements = GetKey(sectionname, "GroupElements", false);
                tmp3.NamedGroup = GetKey(sectionname, "NamedGroup", false);
                tmp3.NamedGroupName = GetKey(sectionname, "NamedGroupName", "");
                tmp3.Headlines = GetKey(sectionname, "Headlines", 0);
                tmp3.Parameter = GetKey(sectionname, "Parameter", "");
                tmp3.ParameterArray = GetKey(sectionname, "ParameterArray", "");
                tmp3.Separator = GetKey(sectionname, "Separator", "");
                // SaveIniVariantData writes the separator in quotes, and this strips them again;
                // Trim removes every leading and trailing quote, so "\";\"" becomes ";".
                if (tmp3.Separator.StartsWith("\"") && tmp3.Separator.EndsWith("\"")) tmp3.Separator = tmp3.Separator.Trim(new char[] { '"' });
                tmp3.CoordReadTechnique = GetKey(sectionname, "CoordReadTechnique", 0);
                tmp3.ElementOperationType = GetKey(sectionname, "ElementOperationType", 0);
                tmp3.SelectElementsAreaX = GetKey(sectionname, "SelectElementsAreaX", 0);
                tmp3.SelectElementsAreaY = GetKey(sectionname, "SelectElementsAreaY", 0);
                tmp3.AutomaticSkipBadPoints = GetKey(sectionname, "AutomaticSkipBadPoints", false);
                tmp3.DateTimeFormat = GetKey(sectionname, "DateTimeFormat", "");
                tmp3.ShortenCoords = GetKey(sectionname, "ShortenCoords", "");
                tmp3.Path = GetKey(sectionname, "Path", "");
                tmp3.XYZFactor = GetKey(sectionname, "XYZFactor", "");
                tmp3.XYZFormat = GetKey(sectionname, "XYZFormat", "");
                tmp3.XYZOffset = GetKey(sectionname, "XYZOffset", "");
                tmp3.CSVFilename = GetKey(sectionname, "Code_CSV", "");
                tmp3.TAGFilename = GetKey(sectionname, "Tag_INI", "");
                tmp3.LOGFilename = GetKey(sectionname, "Log_Path", "");
                tmp3.MSStartCommand = GetKey(sectionname, "MSStartCommand", "");
                tmp3.MSEndCommand = GetKey(sectionname, "MSEndCommand", "");
                // Only the expanded path is passed to LoadTagSets; TAGFilename keeps the
                // unexpanded text, so a save writes it back as entered.
                tmp3.TagSets = LoadTagSets(VariableManager.ExpandString(tmp3.TAGFilename));

                inivariants.RemoveAt(si);
                inivariants.Insert(si, tmp3);
            }

            // get elements
            for (int si = 0; si < inivariants.Count; si++)
            {
                string sectionname = ProgramData.ProgramName + "\\" + inivariants[si].SectionName;

                // Each subsection read yields an array that is empty when the subsection has no
                // keys, so after this pass Scales, Elements, ElementType, copElements and
                // gsiElements are never null; the variable variants is reused for the key names.
                variants = GetKeys(sectionname + "\\SCALES");
                TVARIANTS newvariant = inivariants[si];
                newvariant.Scales = new string[variants.Length];
                for (int j = 0; j < variants.Length; j++)
                {
                    // Array order follows the key order and the key names are dropped; a save
                    // renumbers them as 0..n-1.
                    string invarname = GetKey(sectionname + "\\SCALES", variants[j], "unknown");
                    newvariant.Scales[j] = invarname;
                }

                variants = GetKeys(sectionname + "\\ELEMENTS");
                newvariant.Elements = new string[variants.Length];
                newvariant.ElementType = new string[variants.Length];
                for (int j = 0; j < variants.Length; j++)
                {
                    string invarname = GetKey(sectionname + "\\ELEMENTS", variants[j], "unknown");

                    // The first part is the type and the rest is the element: "LINE;a;b" gives
                    // type "LINE" and element "a;b". A value without ';' leaves both array slots
                    // null.
                    List<string> subStrings = new List<string>(invarname.Split(new char[] { ';' }));
                    if (subStrings.Count > 1)
                    {
                        newvariant.ElementType[j] = subStrings[0];
                        newvariant.Elements[j] = subStrings[1];
                    }
                    // Joins the third and later parts back onto the element with ';', undoing the
                    // split.
                    for (int k = 2; k < subStrings.Count; k++)
                        newvariant.Elements[j] += ";" + subStrings[k];
                }

                variants = GetKeys(sectionname + "\\TABS");
                newvariant.copElements = new TColumnOrientedParameter[variants.Length];
                for (int j = 0; j < variants.Length; j++)
                {
                    string invarname = GetKey(sectionname + "\\TABS", variants[j], "unknown");
                    // Surrounding quotes are removed before splitting: "\"X;3;abc\"" gives
                    // parameter "X", startindex 3 and value "abc"; parts after the third are
                    // ignored.
                    invarname = invarname.Trim(new char[] { '"' });

                    List<string> subStrings = new List<string>(invarname.Split(new char[] { ';' }));

                    // New array slots start at default values, so missing parts leave the value
                    // null and the start index 0; a non-numeric index also gives 0, because
                    // TryParse writes 0 when it fails.
                    if (subStrings.Count > 0)
                        newvariant.copElements[j].parameter = subStrings[0];
                    if (subStrings.Count > 1)
                        int.TryParse(subStrings[1], out newvariant.copElements[j].startindex);
                    if (subStrings.Count > 2)
                        newvariant.copElements[j].value = subStrings[2];
                }

                variants = GetKeys(sectionname + "\\GSI");
                newvariant.gsiElements = new TGSIParameter[variants.Length];
                for (int j = 0; j < variants.Length; j++)
                {
                    string invarname = GetKey(sectionname + "\\GSI", variants[j], "unknown");
                    invarname = invarname.Trim(new char[] { '"' });

                    List<string> subStrings = new List<string>(invarname.Split(new char[] { ';' }));

                    if (subStrings.Count > 0)
                        newvariant.gsiElements[j].parameter = subStrings[0];
                    // A non-numeric ID or one outside 0..255, such as "300", leaves GSI_ID at 0.
                    if (subStrings.Count > 1)
                        byte.TryParse(subStrings[1], out newvariant.gsiElements[j].GSI_ID);
                    if (subStrings.Count > 2)
                    {
                        // The fallback is set before parsing so that a failed Enum.Parse keeps
                        // FullGSIword; Enum.Parse is case-sensitive and also accepts numeric
                        // strings. With fewer than three parts the handling stays at the enum's
                        // zero value.
                        newvariant.gsiElements[j].GSI_handling = GSI_handling.FullGSIword;
                        try
                        {
                            newvariant.gsiElements[j].GSI_handling = (GSI_handling)Enum.Parse(typeof(GSI_handling), subStrings[2]);
                        }
                        catch { Console.WriteLine("Konnte GSI Element-Verhalten nicht bestimmen:" + subStrings[2]); }
                    }
                }

                // Stores the parsed subsections back in the same slot, as in the scalar pass.
                inivariants.RemoveAt(si);
                inivariants.Insert(si, newvariant);
            }

            // get scales
            ScalesDefault = GetKey(ProgramData.ProgramName, "DEFAULTSCALE", "1000");
            // Global scales are read in key order with "0" as the fallback for each value.
            variants = GetKeys(ProgramData.ProgramName + "\\SCALES");
            if (variants.Length > 0)
                Scales = new string[variants.Length];
            for (int si = 0; si < variants.Length; si++)
            {
                Scales[si] = GetKey(ProgramData.ProgramName + "\\SCALES", variants[si], "0");
            }
            // The built-in list is used only while Scales is still null; on a repeated call with
            // an empty SCALES section, the array from the earlier call is kept.
            if (Scales == null)
            {
                Scales = new string[12];
                Scales[0] = "250";
                Scales[1] = "500";
                Scales[2] = "1000";
                Scales[3] = "2000";
                Scales[4] = "2500";
                Scales[5] = "3000";
                Scales[6] = "3500";
                Scales[7] = "4000";
                Scales[8] = "4500";
                Scales[9] = "5000";
                Scales[10] = "7500";
                Scales[11] = "10000";
            }
        }

        /// <summary>
        /// Returns 2 for a read-only file, otherwise the result of WriteInTemp_End. Every write
        /// lies between WriteInTemp_Start and WriteInTemp_End. File.GetAttributes throws
        /// FileNotFoundException when the file is missing.
        /// </summary>
        public Int32 SaveIniVariantData()
        {
            if ((System.IO.File.GetAttributes(this.IniFilename) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) return 2;

            this.WriteInTemp_Start();

            // actualize scales
            SetKey(ProgramData.ProgramName, "DEFAULTSCALE", ScalesDefault);
            // Global scales are rewritten only when the array has entries; ClearSection runs
            // first, and the keys are written as 0..n-1.
            if (Scales != null)
                if (Scales.Length > 0)
                {
                    ClearSection(ProgramData.ProgramName + "\\SCALES");
                    for (int j = 0; j < Scales.Length; j++)
                    {
                        SetKey(ProgramData.ProgramName + "\\SCALES", j.ToString(), Scales[j]);
                    }
                }

            // Only entries still in the list are written; an entry removed with RemoveIniEntry
            // stays in the file until RemoveIniVariant or RemoveRedundantData deletes it.
            foreach (TVARIANTS invar in inivariants)
            {
                SetKey(ProgramData.ProgramName + "\\Variants", invar.SectionName, invar.VariantName);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Filefilter", invar.Filefilter);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "LogFile", invar.LogFile);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "ReportFile", invar.ReportFile);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "CommandFile", invar.CommandFile);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "GroupElements", invar.GroupElements);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "NamedGroup", invar.NamedGroup);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "NamedGroupName", invar.NamedGroupName);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Headlines", invar.Headlines.ToString());
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Parameter", invar.Parameter);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "ParameterArray", invar.ParameterArray);
                // Quoted here and unquoted again by LoadVariants.
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Separator", "\"" + invar.Separator + "\"");
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "CoordReadTechnique", invar.CoordReadTechnique);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "ElementOperationType", invar.ElementOperationType);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "SelectElementsAreaX", invar.SelectElementsAreaX);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "SelectElementsAreaY", invar.SelectElementsAreaY);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "AutomaticSkipBadPoints", invar.AutomaticSkipBadPoints);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "DateTimeFormat", invar.DateTimeFormat);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "ShortenCoords", invar.ShortenCoords);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Path", invar.Path);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "XYZFactor", invar.XYZFactor);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "XYZFormat", invar.XYZFormat);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "XYZOffset", invar.XYZOffset);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Code_CSV", invar.CSVFilename);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Tag_INI", invar.TAGFilename);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "Log_Path", invar.LOGFilename);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "MSStartCommand", invar.MSStartCommand);
                SetKey(ProgramData.ProgramName + "\\" + invar.SectionName, "MSEndCommand", invar.MSEndCommand);

                // Null arrays leave their subsection alone, while empty arrays clear it and write
                // no keys. ElementType is indexed for each Elements slot, so it must be at least
                // as long, and each value is written as "type;element", the format LoadVariants
                // parses.
                if (invar.Elements != null)
                {
                    ClearSection(ProgramData.ProgramName + "\\" + invar.SectionName + "\\ELEMENTS");
                    for (int k = 0; k < invar.Elements.Length; k++)
                        SetKey(ProgramData.ProgramName + "\\" + invar.SectionName + "\\ELEMENTS", k.ToString(), invar.ElementType[k] + ";" + invar.Elements[k]);
                }
                if (invar.copElements != null)
                {
                    ClearSection(ProgramData.ProgramName + "\\" + invar.SectionName + "\\TABS");
                    for (int k = 0; k < invar.copElements.Length; k++)
                    {
                        // Written as "parameter;startindex;value" under key k, the format
                        // LoadVariants splits.
                        string keyval = invar.copElements[k].parameter + ";" + invar.copElements[k].startindex.ToString() + ";" + invar.copElements[k].value;
                        SetKey(ProgramData.ProgramName + "\\" + invar.SectionName + "\\TABS", k.ToString(), keyval);
                    }
                }
                if (invar.gsiElements != null)
                {
                    ClearSection(ProgramData.ProgramName + "\\" + invar.SectionName + "\\GSI");
                    for (int k = 0; k < invar.gsiElements.Length; k++)
                    {
                        // ToString gives the member name of GSI_handling, which Enum.Parse reads
                        // back on load.
                        string keyval = invar.gsiElements[k].parameter + ";" + invar.gsiElements[k].GSI_ID.ToString() + ";" + invar.gsiElements[k].GSI_handling.ToString();
                        SetKey(ProgramData.ProgramName + "\\" + invar.SectionName + "\\GSI", k.ToString(), keyval);
                    }
                }
                if (invar.Scales != null)
                {
                    ClearSection(ProgramData.ProgramName + "\\" + invar.SectionName + "\\SCALES");
                    for (int k = 0; k < invar.Scales.Length; k++)
                        SetKey(ProgramData.ProgramName + "\\" + invar.SectionName + "\\SCALES", k.ToString(), invar.Scales[k]);
                }
            }

            // The status of the whole save is the return value of WriteInTemp_End.
            return this.WriteInTemp_End();
        }

        /// <summary>
        /// File.Copy without overwrite throws when the target exists; any exception shows an error
        /// box, and the method returns 0 in every case.
        /// </summary>
        public Int32 CreateCopy(string filename)
        {
            try
            {
                System.IO.File.Copy(this.IniFilename, filename);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Datei konnte nicht erstellt werden.", "Speichern fehlgeschlagen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return 0;
        }

        /// <summary>
        /// Builds one TTAGSETS per section that GetAllSections returns for the given file, with the
        /// section's keys and values in key order and "unknown" as the fallback value; the true and
        /// ";" arguments are passed through unchanged.
        /// </summary>
        private TTAGSETS[] LoadTagSets(string filename)
        {
            string[] sections = GetAllSections(filename, true, ";");
            TTAGSETS[] tagsets = new TTAGSETS[sections.Length];
            for (int i = 0; i < sections.Length; i++)
            {
                tagsets[i] = new TTAGSETS();
                tagsets[i].TagSetName = sections[i];
                string[] subStrings = GetKeysInSection(sections[i], filename);
                tagsets[i].KeyValue = new KeyValuePair<string, string>[subStrings.Length];
                for (int j = 0; j < subStrings.Length; j++)
                {
                    tagsets[i].KeyValue[j] = new KeyValuePair<string, string>(subStrings[j], GetIniKeyValue(sections[i], subStrings[j], "unknown", filename));
                }
            }
            return tagsets;
        }

        /// <summary>
        /// With count &gt; 0 it gives the entry new parallel arrays of length count with every slot
        /// null, for the caller to fill; with count &lt;= 0 it sets both to null, so a save leaves
        /// ELEMENTS untouched. index must be a valid list position.
        /// </summary>
        public void ResetElements(int index, int count)
        {
            if (count > 0)
            {
                TVARIANTS variant = inivariants[index];
                variant.Elements = new string[count];
                variant.ElementType = new string[count];
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
            else
            {
                TVARIANTS variant = inivariants[index];
                variant.Elements = null;
                variant.ElementType = null;
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
        }

        /// <summary>
        /// Same scheme for the TABS entries: a new default-filled array of length count, or null
        /// when count &lt;= 0.
        /// </summary>
        public void ResetCOPElements(int index, int count)
        {
            if (count > 0)
            {
                TVARIANTS variant = inivariants[index];
                variant.copElements = new TColumnOrientedParameter[count];
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
            else
            {
                TVARIANTS variant = inivariants[index];
                variant.copElements = null;
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
        }

        /// <summary>
        /// Stores an array copy of the list; the entries are structs, so later changes to the
        /// caller's list do not reach the variant. Null or empty input sets copElements to null.
        /// </summary>
        public void SetCOPElements(int index, List<TColumnOrientedParameter> newcopelemlist)
        {
            if ((newcopelemlist != null) && (newcopelemlist.Count > 0))
            {
                TVARIANTS variant = inivariants[index];
                variant.copElements = new TColumnOrientedParameter[newcopelemlist.Count];
                variant.copElements = newcopelemlist.ToArray();
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
            else
            {
                TVARIANTS variant = inivariants[index];
                variant.copElements = null;
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
        }

        /// <summary>
        /// Same scheme for the GSI entries: a new array of length count, or null when count &lt;=
        /// 0.
        /// </summary>
        public void ResetGSIElements(int index, int count)
        {
            if (count > 0)
            {
                TVARIANTS variant = inivariants[index];
                variant.gsiElements = new TGSIParameter[count];
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
            else
            {
                TVARIANTS variant = inivariants[index];
                variant.gsiElements = null;
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
        }

        /// <summary>
        /// Stores an array copy of the list, or null for null or empty input, like SetCOPElements.
        /// </summary>
        public void SetGSIElements(int index, List<TGSIParameter> newgsielemlist)
        {
            if ((newgsielemlist != null) && (newgsielemlist.Count > 0))
            {
                TVARIANTS variant = inivariants[index];
                variant.gsiElements = new TGSIParameter[newgsielemlist.Count];
                variant.gsiElements = newgsielemlist.ToArray();
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
            else
            {
                TVARIANTS variant = inivariants[index];
                variant.gsiElements = null;
                inivariants.RemoveAt(index);
                inivariants.Insert(index, variant);
            }
        }

        /// <summary>
        /// Replaces the entry in place and keeps its position; an index outside the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ChangeIniEntry(int index, TVARIANTS changedentry)
        {
            inivariants.RemoveAt(index);
            inivariants.Insert(index, changedentry);
        }

        /// <summary>
        /// Changes only the list; index 0 removes the DEFAULT entry, and nothing here prevents
        /// that.
        /// </summary>
        public void RemoveIniEntry(int index)
        {
            inivariants.RemoveAt(index);
        }

        /// <summary>
        /// Returns 1 when the file is missing, 2 when it is read-only and 0 otherwise. For each
        /// listed variant it passes null to SetKey for its Variants line and its scalar keys,
        /// outside any WriteInTemp bracket.
        /// </summary>
        public Int32 RemoveRedundantData(List<TVARIANTS> redundantstuff)
        {
            if (!System.IO.File.Exists(IniFilename)) return 1;
            if ((System.IO.File.GetAttributes(this.IniFilename) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) return 2;

            foreach (TVARIANTS varia in redundantstuff)
            {
                SetKey(ProgramData.ProgramName + "\\Variants", varia.SectionName, null);
                // This key list differs from the one SaveIniVariantData writes: it adds
                // ACStartCommand and ACEndCommand and lacks CoordReadTechnique,
                // ElementOperationType, SelectElementsAreaX/Y, Tag_INI and Log_Path.
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Filefilter", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "LogFile", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "ReportFile", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "CommandFile", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "GroupElements", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "NamedGroup", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "NamedGroupName", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Headlines", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Parameter", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "ParameterArray", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Separator", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "AutomaticSkipBadPoints", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "DateTimeFormat", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "ShortenCoords", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Path", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "XYZFactor", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "XYZFormat", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "XYZOffset", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "Code_CSV", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "ACStartCommand", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "ACEndCommand", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "MSStartCommand", null);
                SetKey(ProgramData.ProgramName + "\\" + varia.SectionName, "MSEndCommand", null);

                // Only the ELEMENTS and SCALES subsections are removed, and only when the matching
                // array is non-null; TABS and GSI are not touched here.
                if (varia.Elements != null)
                    RemoveSection(ProgramData.ProgramName + "\\" + varia.SectionName + "\\ELEMENTS");
                if (varia.Scales != null)
                    RemoveSection(ProgramData.ProgramName + "\\" + varia.SectionName + "\\SCALES");
            }

            return 0;
        }
    }
}
