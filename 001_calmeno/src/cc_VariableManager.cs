/*
 * Keeps a process-wide list of named variables, loaded from INI files through the Win32 profile
 * API, and expands "$(name)" references in text against that list and the OS environment. LoadCFG
 * walks every section and key of a file and resolves each value's references against variables
 * loaded before it, so an earlier key can be used by a later one but not the reverse. ExpandString
 * and GetExpandedVariable resolve text at use time, and a non-empty environment variable of the
 * same name overrides a stored value. Lookups compare names case-insensitively, but loading
 * matches them case-sensitively. A separate pair of methods expands "{&#n}" character-code tokens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using calmeno;

public class cc_VariableManager {

    [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPWStr)] string lpAppName, [MarshalAs(UnmanagedType.LPWStr)] string lpKeyName, [MarshalAs(UnmanagedType.LPWStr)] string lpDefault, [MarshalAs(UnmanagedType.LPWStr)] string lpReturnString, int nSize, [MarshalAs(UnmanagedType.LPWStr)] string lpFilename);

    /// <summary>
    /// Reads one key's value into a 1024-character buffer. The native call writes the value and a
    /// terminating '\0' into that string's memory, so the text before the first '\0' is the value
    /// and the rest is leftover padding. Longer values come back truncated to the buffer.
    /// </summary>
    private static string GetIniFileString(string inifilename, string category, string key, string defaultValue)
    {
        string sbuilder = new string(' ', 1024);
        GetPrivateProfileString(category, key, defaultValue, sbuilder, 1024, inifilename);
        return sbuilder.Split('\0')[0];
    }
    private static List<string> GetKeys(string inifilename, string category)
    {
        string sbuilder = new string(' ', 32768);
        GetPrivateProfileString(category, null, null, sbuilder, 32768, inifilename);
        List<string> keys = new List<string>(sbuilder.Split('\0'));
        // With a null key, the API fills the buffer with every key name of the section, each
        // null-terminated, followed by one extra null. Splitting on '\0' therefore gives the
        // names, then an empty entry, then the unused space padding, and RemoveRange drops those
        // last two. For example, "a\0b\0\0" plus padding splits to [a, b, "", padding] and leaves
        // [a, b].
        keys.RemoveRange(keys.Count - 2, 2);
        return keys;
    }

    /// <summary>
    /// Uses the same scheme as GetKeys, but a null section makes the API list every section name of
    /// the file.
    /// </summary>
    private static List<string> GetSections(string inifilename)
    {
        string sbuilder = new string(' ', 65536);
        GetPrivateProfileString(null, null, null, sbuilder, 65536, inifilename);
        List<string> sections = new List<string>(sbuilder.Split('\0'));
        sections.RemoveRange(sections.Count - 2, 2);
        return sections;
    }

    /// <summary>
    /// unparsed holds the raw value as read, and parsed holds that value after its $(...)
    /// references were substituted at load time.
    /// </summary>
    public struct TVariable {
        public string name;
        public string unparsed;
        public string parsed;
    }

    /// <summary>
    /// Shared by all callers. It can hold several entries with the same name, because LoadCFG
    /// appends without checking.
    /// </summary>
    public static List<TVariable> Variables = new List<TVariable>();

    /// <summary>
    /// Replaces each $(name) with the parsed value of the last list entry whose name matches
    /// case-insensitively. A non-empty environment variable of that name wins over the stored
    /// value. Names found neither way are replaced by an empty string, so "$(NOPE)/x" becomes "/x".
    /// </summary>
    public static string ExpandString(string text)
    {
        string erg = text;
        string[] variables = cc_VariableManager.GetVariablesInString(erg);
        for (int i = 0; i < variables.Length; i++)
        {
            string value = "";
            foreach (TVariable var in Variables)
            {
                if (var.name.ToUpper() == variables[i].ToUpper())
                {
                    value = var.parsed;
                }
            }
            string osenvironmentvariablevalue = cc_VariableManager.GetEnvironmentVariableValue(variables[i]);
            if (osenvironmentvariablevalue != "")
            {
                value = osenvironmentvariablevalue;
            }
            erg = erg.Replace("$(" + variables[i] + ")", value);
        }
        return erg;
    }

    /// <summary>
    /// Does the same lookup as the one-argument overload. When replaceUnknownVariables is false, a
    /// reference that resolves to an empty value stays in the text as literal "$(name)" instead of
    /// being removed.
    /// </summary>
    public static string ExpandString(string text, bool replaceUnknownVariables)
    {
        string erg = text;
        string[] variables = cc_VariableManager.GetVariablesInString(erg);
        for (int i = 0; i < variables.Length; i++)
        {
            string value = "";
            foreach (TVariable var in Variables)
            {
                if (var.name.ToUpper() == variables[i].ToUpper())
                {
                    value = var.parsed;
                }
            }
            string osenvironmentvariablevalue = cc_VariableManager.GetEnvironmentVariableValue(variables[i]);
            if (osenvironmentvariablevalue != "")
            {
                value = osenvironmentvariablevalue;
            }
            if (replaceUnknownVariables == true)
            {
                erg = erg.Replace("$(" + variables[i] + ")", value);
            }
            else
            {
                if (value != "")
                {
                    erg = erg.Replace("$(" + variables[i] + ")", value);
                }
            }
        }
        return erg;
    }

    /// <summary>
    /// Collects the text between each '$' and the next ')', with any '(' characters removed. For
    /// example, "a$(X)b$(Y)" splits on '$' into ["a", "(X)b", "(Y)"], which gives ["X", "Y"]. A '$'
    /// without a parenthesised name still produces an entry, such as "5" from "cost $5".
    /// </summary>
    public static string[] GetVariablesInString(string text)
    {
        string[] erg;
        if (text.Split('$').Length != 0)
        {
            erg = new string[text.Split('$').Length - 1];
        }
        else
        {
            erg = new string[0];
        }
        for (int i = 0; i < erg.Length; i++)
        {
            erg[i] = text.Split('$')[i + 1].Split(')')[0].Replace("(", "");
        }

        return erg;
    }

    /// <summary>
    /// Names compare case-insensitively. With overwriteIfPresent, each matching entry is replaced
    /// at its current position in the list. Without it, an existing name leaves the list unchanged.
    /// A new entry is appended only when the name is not present yet.
    /// </summary>
    public static void AddVariable(TVariable newvariable, bool overwriteIfPresent)
    {
        bool exists = false;
        for (int i = 0; i < Variables.Count; i++)
        {
            if (Variables[i].name.ToUpper() == newvariable.name.ToUpper())
            {
                exists = true;
                if (overwriteIfPresent == true)
                {
                    Variables.RemoveAt(i);
                    Variables.Insert(i, newvariable);
                }
            }
        }
        if (exists == false)
        {
            Variables.Add(newvariable);
        }
    }

    /// <summary>
    /// GetVariable returns a struct with null fields when nothing matches, so the fallback order
    /// (parsed, then unparsed, then "") gives an empty result for unknown names. The chosen value
    /// is expanded again, which resolves any references still in it against the current list and
    /// environment.
    /// </summary>
    public static string GetExpandedVariable(string variablename)
    {
        var var = cc_VariableManager.GetVariable(variablename);
        string value = var.parsed;
        if (value == null || value == "")
        {
            value = var.unparsed;
        }
        if (value == null)
        {
            value = "";
        }
        return ExpandString(value);
    }

    /// <summary>
    /// Scans the whole list without stopping, so among duplicate names the last match wins. No
    /// match gives default(TVariable), with all fields null.
    /// </summary>
    public static cc_VariableManager.TVariable GetVariable(string variablename)
    {
        TVariable var = new TVariable();
        foreach (TVariable v in Variables)
        {
            if (v.name.ToUpper() == variablename.ToUpper())
            {
                var = v;
            }
        }
        return (var);
    }

    public static bool HasVariable(string variablename)
    {
        foreach (var v in Variables)
        {
            if (v.name.ToUpper() == variablename.ToUpper())
            {
                return (true);
            }
        }
        return (false);
    }

    /// <summary>
    /// Looks the name up in upper case. A missing and an empty environment variable both come back
    /// as "", which the expand methods treat as no override.
    /// </summary>
    public static string GetEnvironmentVariableValue(string variablename)
    {
        string ret = "";
        if (System.Environment.GetEnvironmentVariable(variablename.ToUpper()) != "" && System.Environment.GetEnvironmentVariable(variablename.ToUpper()) != null)
        {
            ret = System.Environment.GetEnvironmentVariable(variablename.ToUpper());
        }
        return (ret);
    }

    /// <summary>
    /// Replaces each "{&amp;#n}" token with the character whose code is the decimal number n, so
    /// "{&amp;#65}" becomes "A". A token that does not parse as an int leaves zahl at 0, so it is
    /// replaced by the '\0' character.
    /// </summary>
    public static string ExpandTokensInString(string text)
    {
        string erg = text;
        string[] tokens = cc_VariableManager.GetSpecialTokensInString(erg);
        for (int i = 0; i < tokens.Length; i++)
        {
            int zahl=0;
            int.TryParse(tokens[i], out zahl);
            string value = ((char)zahl).ToString() ;
            erg = erg.Replace("{&#" + tokens[i] + "}", value);
        }
            return erg;
    }

    /// <summary>
    /// Uses the same splitting approach as GetVariablesInString, with "{&amp;#" as the marker and
    /// each piece cut at its next '}'.
    /// </summary>
    public static string[] GetSpecialTokensInString(string text)
    {
        string[] erg;
        if (text.Split(new string[] { "{&#" }, StringSplitOptions.None).Length != 0)
        {
            erg = new string[text.Split(new string[] { "{&#" }, StringSplitOptions.None).Length - 1];
        }
        else
        {
            erg = new string[0];
        }
        for (int i = 0; i < erg.Length; i++)
        {
            erg[i] = text.Split(new string[] { "{&#" }, StringSplitOptions.None)[i + 1].Split('}')[0];
        }

        return erg;
    }
    

    /// <summary>
    /// Appends one variable for each key of every section. The section name is not kept, so equal
    /// key names in different sections become separate entries, and GetVariable later returns the
    /// last of them. References are matched against Variables by exact, case-sensitive name, so a
    /// value can only use variables loaded before it. A non-empty environment variable again takes
    /// precedence.
    /// </summary>
    public static void LoadCFG(string filename)
    {
        if (File.Exists(filename))
        {
            List<string> sections = cc_VariableManager.GetSections(filename);
            foreach (string section in sections)
            {
                foreach(string key in cc_VariableManager.GetKeys(filename, section))
                {
                    TVariable v = new TVariable();
                    v.name = key;
                    v.parsed = "";
                    v.unparsed = "";
                    v.unparsed = cc_VariableManager.GetIniFileString(filename, section, key, v.unparsed);
                    v.parsed = v.unparsed;
                    for (int i = 0; i < cc_VariableManager.GetVariablesInString(v.unparsed).Length; i++)
                    {
                        string value = "";
                        foreach (TVariable var in Variables)
                        {
                            if (var.name == cc_VariableManager.GetVariablesInString(v.unparsed)[i])
                            {
                                value = var.parsed;
                            }
                        }
                        string osenvironmentvariablevalue = cc_VariableManager.GetEnvironmentVariableValue(cc_VariableManager.GetVariablesInString(v.unparsed)[i]);
                        if (osenvironmentvariablevalue != "")
                        {
                            value = osenvironmentvariablevalue;
                        }

                        v.parsed = v.parsed.Replace("$(" + cc_VariableManager.GetVariablesInString(v.unparsed)[i] + ")", value);

                    }
                    Variables.Add(v);
                }
            }
        }
        else
        {
            // A missing file is reported to the user in an error box, and no variables are added.
            MessageBox.Show("Konfigurationsdatei [" + filename + "] nicht gefunden.", "Datei nicht gefunden!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Joins path and filename with a backslash when the path does not already end in one. A null
    /// or empty path leaves the filename to be used as given.
    /// </summary>
    private static void LoadCFG(string path, string filename)
    {
        if (path != null && path != "")
        {
            if (!path.EndsWith("\\") )
            {
                path = path + "\\";
            }
        }
        string filepath = path + filename;
        LoadCFG(filepath);

    }

}
