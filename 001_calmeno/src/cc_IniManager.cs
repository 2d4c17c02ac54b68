using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Provides an object oriented Interface for ini-Files.
/// <para>
/// (Inline) Comments allowed. You can use own DefaultValues, inisection names or inikeys or some Indexes instead of the Enums, that are especially there for the coder.
/// simply useful for simple resources, that does not often need to get edited, because of more performance use direct edit for the Tread.
/// </para>
/// </summary>
public class cc_IniManager
{

    #region "Old-Functions KERNEL32"

    [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "GetPrivateProfileStringW", SetLastError = true)]
    public static extern int GetPrivateProfileString(string Section, string Key, string @Default, string ReturnValue, int ValueBufferSize, string Filename);

    [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "WritePrivateProfileStringW", SetLastError = true)]
    public static extern int WritePrivateProfileString(string Section, string Key, string Value, string Filename);

    ///' <summary>
    ///' Old Function to get a value of an ini-Key
    ///' </summary>
    ///' <param name="Section">ini-Section</param>
    ///' <param name="Key">ini-Key</param>
    ///' <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    ///' <param name="Filename">path</param>
    ///' <returns>the ini-value or the defaultvalue if not existing</returns>
    public static string GetPrivateProfileString(string Section, string Key, string DefaultValue, string Filename)
    {
        // The buffer is pre-filled with spaces and holds 1024 chars. The API writes its result
        // into it and ends it with a null char, so a longer value comes back truncated.
        string result = new string(' ', 1024);
        GetPrivateProfileString(Section, Key, DefaultValue, result, 1024, Filename);
        // Everything from the first null char on is buffer padding or leftover text, so only the
        // part before it is the value.
        return result.Split('\0')[0];
    }

    #endregion

    #region "Normal Getter (string):"

    /// <summary>
    /// Function to get the value of an Ini-Key
    /// <para>(sorting is optional and ignore comments behind key and trim is definable in SOURCE)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    /// <param name="Filename">path</param>
    /// <returns>the ini-value or the defaultvalue if not existing</returns>
    /// <remarks></remarks>
    public static string GetIniKeyValue(string Section, string Key, string DefaultValue, string Filename)
    {
        return GetIniKeyValue(Section, Key, DefaultValue, Filename, false, true, ";", true);
    }

    #endregion

    #region "Overloads Getter (Int32, Double, Bool, Date)"

    /// <summary>
    /// Function to get a integer value of a ini-Key
    /// <para>(sorting is optional and ignore comments behind key and trim is definable in SOURCE)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    /// <param name="Filename">path</param>
    /// <returns>the ini-value or the defaultvalue if not existing</returns>
    /// <remarks></remarks>
    public static int GetIniKeyValue(string Section, string Key, int DefaultValue, string Filename)
    {
        int returnvalue = DefaultValue;
        // "DEFAULT" marks that the key was not found. A key whose stored text really is DEFAULT is
        // therefore also treated as missing.
        string ret = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
        if (ret != "DEFAULT")
        {
            // If parsing fails, TryParse sets returnvalue to 0, so a present but non-numeric value
            // yields 0, not DefaultValue.
            int.TryParse(ret, out returnvalue);
        }
        return returnvalue;
    }

    /// <summary>
    /// Function to get a double value of ini-Key
    /// <para>(sorting is optional and ignore comments behind key and trim is definable in SOURCE)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    /// <param name="Filename">path</param>
    /// <returns>the ini-value or the defaultvalue if not existing</returns>
    /// <remarks></remarks>
    public static double GetIniKeyValue(string Section, string Key, double DefaultValue, string Filename)
    {
        double returnvalue = DefaultValue;
        string ret = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
        if (ret != "DEFAULT")
        {
            //' Lokalen Dezimaltrenner (Komma/Punkt) ersetzen/berücksichtigen
            ret = ret.Replace(',', '.');
            // A comma is turned into a point before parsing with the invariant culture, so "1,5"
            // and "1.5" both read as 1.5. Thousands separators written as commas then become
            // decimal points. A failed parse yields 0, not the default.
            double.TryParse(ret, NumberStyles.Any, CultureInfo.InvariantCulture, out returnvalue);
        }
        return returnvalue;
    }

    /// <summary>
    /// Function to get a boolean value of a ini-Key
    /// <para>(sorting is optional and ignore comments behind key and trim is definable in SOURCE)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    /// <param name="Filename">path</param>
    /// <returns>the ini-value or the defaultvalue if not existing</returns>
    /// <remarks></remarks>
    public static bool GetIniKeyValue(string Section, string Key, bool DefaultValue, string Filename)
    {
        bool returnvalue = DefaultValue;
        string ret = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
        if (ret != "DEFAULT")
        {
            // A failed TryParse sets returnvalue to false. The 1/0 checks that follow repair that
            // for numeric flags, but text such as "yes" still gives false.
            bool.TryParse(ret, out returnvalue);
        }
        if (ret == "1")
            returnvalue = true;
        if (ret == "0")
            returnvalue = false;
        return returnvalue;
    }

    /// <summary>
    /// Function to get a Date value of a ini-Key
    /// <para>(sorting is optional and ignore comments behind key and trim is definable in SOURCE)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="DefaultValue">value, if ini-Key doesnt exists</param>
    /// <param name="Filename">path</param>
    /// <returns>the ini-value or the defaultvalue if not existing</returns>
    /// <remarks></remarks>
    public static DateTime GetIniKeyValue(string Section, string Key, DateTime DefaultValue, string Filename)
    {
        DateTime returnvalue = DefaultValue;
        string ret = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
        if (ret != "DEFAULT")
        {
            // If the date text cannot be parsed, the given default is returned, unlike the int and
            // double overloads. Parsing uses the current culture.
            if (DateTime.TryParse(ret, out returnvalue))
            {
                return returnvalue;
            }
        }
        return DefaultValue;
    }

    #endregion

    #region "Verwaltung IniKey-Value"

    #region "File-Functions"

    /// <summary>
    /// Core function of this class. Get RAW Data of a filetext.
    /// </summary>
    /// <param name="section">if empty string "" the sectionless data is used, if section-iteration desired use GetKeysInSection and GetIniKeyValue</param>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <param name="filename"></param>
    /// <param name="allowDuplicateSections">Don't ignore further occurance of sections with the same name, key-value pairs ini any of the existing equal section will be evaluated</param>
    /// <param name="ignoreCommentsBehindKeyValue"></param>
    /// <param name="commentSymbol"></param>
    /// <param name="doTrim"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static string GetIniKeyValue(string section, string key, string defaultValue, string filename, bool allowDuplicateSections, bool ignoreCommentsBehindKeyValue, string commentSymbol, bool doTrim)
    {
        // The non-short-circuit & still tests both operands. If the file is missing or section or
        // key is null, the default is returned without any reading.
        if (File.Exists(filename) && (key != null & section != null))
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                // INI files are read and written as Windows-1252 throughout this class, so any
                // other encoding shows up as garbled characters.
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    string filetext = sr.ReadToEnd();
                    return GetIniKeyFromFileStream(section, key, defaultValue, filetext, allowDuplicateSections, ignoreCommentsBehindKeyValue, commentSymbol, doTrim);
                }
            }
        }
        else
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Core function of this class. Get RAW Data of a filetext.
    /// </summary>
    /// <param name="section">if empty string "" the sectionless data is used, if section-iteration desired use GetKeysInSection and GetIniKeyValue</param>
    /// <param name="key"></param>
    /// <param name="defaultValue"></param>
    /// <param name="filetext"></param>
    /// <param name="allowDuplicateSections">Don't ignore further occurance of sections with the same name, key-value pairs ini any of the existing equal section will be evaluated</param>
    /// <param name="ignoreCommentsBehindKeyValue"></param>
    /// <param name="commentSymbol"></param>
    /// <param name="doTrim"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static string GetIniKeyFromFileStream(string section, string key, string defaultValue, string filetext, bool allowDuplicateSections, bool ignoreCommentsBehindKeyValue, string commentSymbol, bool doTrim)
    {
        bool sectionActive = false;
        // The text is split only on Environment.NewLine (CRLF on Windows). A file that uses bare
        // LF line endings looks like a single line.
        foreach (var line in filetext.Split(new[] { Environment.NewLine }, StringSplitOptions.None))
        {
            string linetext = line;
            if (doTrim)
            {
                linetext = linetext.Trim();
            }
            if (!linetext.StartsWith(commentSymbol))
            {
                // An empty section name makes every non-comment line count, so the first matching
                // key anywhere in the file wins, even inside sections.
                if (section == string.Empty)
                {
                    sectionActive = true;
                }
                else
                {
                    //' Sektionen erkennen
                    int sectionStart = linetext.IndexOf('[') + 1;
                    // A line is a header only if it holds "[" before "]" and no "=" in front of
                    // the "[". This keeps values such as a=[x] from being taken as headers.
                    int sectionEnd = linetext.IndexOf(']');
                    if (sectionStart >= 0 && sectionEnd >= 0 && sectionStart < sectionEnd && !linetext.Substring(0, sectionStart).Contains("="))
                    {
                        //' Section wurde entdeckt
                        if (linetext.Substring(sectionStart, sectionEnd - sectionStart).ToUpper() == section.ToUpper())
                        {
                            //' welche gewünscht ist
                            sectionActive = true;
                        }
                        else
                        {
                            //' aber nicht die gewünschte
                            if (sectionActive && !allowDuplicateSections)
                            {
                                //' wurde die gewünschte Section schon einmal bearbeitet und doppeltes berücksichtigen nicht erlaubt, dann abbrechen
                                break;
                            }
                            //' wenn nicht sichergestellt ist, dass die Section nur einmal auftaucht, dann weiter suchen
                            sectionActive = false;
                        }

                        // A header line never holds a key itself, so the search moves straight to
                        // the next line.
                        continue;
                    }
                }
                if (sectionActive && !linetext.StartsWith(commentSymbol))
                {
                    int pos = linetext.IndexOf('=') + 1;
                    // Keys are compared case-insensitively and without trimming, so "Key =x" does
                    // not match "Key". The value is everything after the first "=", including any
                    // further "=" signs.
                    if (pos > 0 && linetext.Split('=')[0].ToUpper() == key.ToUpper())
                    {
                        string value = linetext.Substring(pos).Trim();
                        if (ignoreCommentsBehindKeyValue)
                        {
                            //' Kommentar ignorieren
                            int commentStart = value.IndexOf(commentSymbol);
                            // Only a comment symbol after position 0 is cut off. A value that
                            // starts with the symbol is kept in full.
                            if (commentStart > 0)
                            {
                                value = value.Substring(0, commentStart);
                            }
                        }
                        if (doTrim)
                        {
                            value = value.Trim();
                        }
                        return value;
                    }
                }
            }
        }

        return defaultValue;
    }

    #endregion

    /// <summary>
    /// Determines where key should be Added or Edited
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="Filename"></param>
    /// <param name="lineNr"></param>
    /// <param name="sectionExistsAlready"></param>
    /// <param name="keyExistsAlready"></param>
    /// <param name="ignoreCommentsBehindKeyValue"></param>
    /// <param name="commentSymbol"></param>
    /// <param name="sortAlphabetic"></param>
    /// <remarks></remarks>
    private static void getKeyLocation(string Section, string Key, string Filename, bool ignoreCommentsBehindKeyValue, string commentSymbol, bool sortAlphabetic, out int lineNr, out bool sectionExistsAlready, out bool keyExistsAlready)
    {
        // Works out three things: lineNr, the zero-based line index where the key lives or where a
        // new key or section header should be inserted; whether the section exists; and whether
        // the key exists. An empty section name counts as already existing.
        keyExistsAlready = false;
        sectionExistsAlready = false;
        lineNr = 0;
        int newLineNr = -1;
        if (Section == string.Empty)
            sectionExistsAlready = true;
        if (File.Exists(Filename) && (Key != null & Section != null))
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    string line = "";
                    int linenumber = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string s = line;
                        s = s.Trim();

                        // Kommentare komplett ignorieren => nicht nachrechnen
                        if (s.StartsWith(commentSymbol))
                        {
                            // Comment lines are still counted, so the indexes returned match raw
                            // line positions in the file.
                            linenumber += 1;
                            continue;
                        }
                        else
                        {
                            int ssta = s.IndexOf('[') + 1;
                            int send = s.IndexOf(']') - 1;
                            // This header test is stricter than the reader's: "[" has to be the
                            // first character after trimming.
                            if (ssta == 1 & send > 0)
                            {
                                // Substring(ssta, send) takes send characters starting at index 1
                                // of the trimmed line. For "[Main]", send is 4, which gives
                                // "Main".
                                if (s.Substring(ssta, send).ToUpper() == Section.ToUpper())
                                {
                                    // By default a new key goes on the line directly below the
                                    // matching header.
                                    lineNr = linenumber + 1;
                                    newLineNr = lineNr;
                                    sectionExistsAlready = true;
                                }
                                else
                                {
                                    if (sectionExistsAlready)
                                    {
                                        // The next header ends the wanted section, so insertion
                                        // stays at the last computed position inside it.
                                        lineNr = newLineNr < 0 ? linenumber : newLineNr;
                                        break;
                                    }
                                    else
                                    {
                                        sectionExistsAlready = false;
                                    }
                                }
                            }

                            if (sectionExistsAlready)
                            {
                                string curKey = "";
                                //' Kommentare komplett ignorieren => nicht nachrechnen
                                if (s.Contains("=") && !s.StartsWith(commentSymbol))
                                {
                                    curKey = s.Split('=')[0];
                                    if (curKey.ToUpper() == Key.ToUpper())
                                    {
                                        lineNr = linenumber;
                                        keyExistsAlready = true;
                                        return;
                                    }
                                    else
                                    {
                                        // excel-like-sorting - Einfügen fortlaufend, wenn nach denen eingefügt werden soll; falls der Keyname nach diesem einzufügenen Schlüssen alphabetisch weiter vorne ist.
                                        if (sortAlphabetic)
                                        {
                                            // Ordinal-culture CompareTo, which is case-sensitive,
                                            // decides the slot. A key that sorts after the new one
                                            // claims its own index so that the insertion lands
                                            // before it. A later smaller key can still move the
                                            // slot further down.
                                            if (curKey.CompareTo(Key) <= 0)
                                            {
                                                newLineNr = linenumber + 1;
                                            }
                                            else
                                            {
                                                newLineNr = linenumber;
                                            }
                                        }
                                        else
                                        {
                                            newLineNr = linenumber + 1;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // While the section has not been found, lineNr follows the end of
                                // the file, so a new section is appended after the last line.
                                lineNr = linenumber + 1;
                            }
                            linenumber += 1;
                        }
                    }
                }
            }
        }
        // A slot that was computed inside the section wins over the end-of-file position. This
        // only triggers for positive indexes.
        if (newLineNr > 0)
        {
            lineNr = newLineNr;
        }
    }



    #region "Setter"

    /// <summary>
    /// Set the value of the ini-Key
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="Value">value to save</param>
    /// <param name="Filename">path</param>
    /// <param name="commentSymbol"></param>
    /// <param name="addNewKeyAlphabeticallyOrdered"></param>
    /// <remarks></remarks>
    public static void SetIniKeyValue(string Section, string Key, string Value, string Filename, string commentSymbol, string comment, bool addNewKeyAlphabeticallyOrdered)
    {
        SetIniKeyValue(Section, Key, Value, Filename, false, commentSymbol, comment, addNewKeyAlphabeticallyOrdered);
    }

    /// <summary>
    /// Set the value of the ini-Key
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="Value">value to save</param>
    /// <param name="Filename">path</param>
    /// <param name="ignoreCommentsBehindKeyValue"></param>
    /// <param name="commentSymbol"></param>
    /// <param name="addNewKeyAlphabeticallyOrdered"></param>
    /// <remarks></remarks>
    public static void SetIniKeyValue(string Section, string Key, string Value, string Filename, bool ignoreCommentsBehindKeyValue, string commentSymbol, string comment, bool addNewKeyAlphabeticallyOrdered)
    {
        // A null Key deletes the whole section. A null Value deletes only the key. A null Section
        // does nothing.
        bool needsResave = false;
        if (Section == null)
            return;

        //' delete section
        if (Key == null)
        {
            // Each key is deleted by a separate recursive call, each of which rewrites the file.
            // The header line is dropped only afterwards, in the read below.
            foreach (var k in GetKeysInSection(Section, Filename))
                SetIniKeyValue(Section, k, null, Filename, ignoreCommentsBehindKeyValue, commentSymbol, comment, addNewKeyAlphabeticallyOrdered);
            needsResave = true;
        }
        List<string> lines = new List<string>();
        if (File.Exists(Filename))
        {

            // The whole file is loaded into memory first and written back in full at the end, so
            // every change costs a complete rewrite.
            using (FileStream fs = new FileStream(Filename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    string line = "";

                    while ((line = sr.ReadLine()) != null)
                    {
                        // beim Löschen der Section wird deren Kopfzeile ausgelassen
                        if (!(line.StartsWith("[" + Section + "]") & needsResave))
                        {
                            lines.Add(line);
                        }
                    }
                }
            }
        }

        if (!needsResave)
        {
            // '  -- KEY + SECTION MODE--

            // ' Löschen wenn value nichts enthält, wenn Section oder Key nicht gefunden wird, kann er auch nicht gelöscht werden.

            int lneNr = 0;
            bool skExists = false;
            bool keyExists = false;
            // The location is computed from the file on disk, which still matches lines, because
            // lines is an unchanged copy when a single key is being set.
            getKeyLocation(Section, Key, Filename, true, commentSymbol, addNewKeyAlphabeticallyOrdered, out lneNr, out skExists, out keyExists);
            //' Section
            if (Value != null)
            {
                if (!skExists)
                {
                    // The header is inserted first, so the key line goes directly below it at the
                    // next index.
                    lines.Insert(lneNr, "[" + Section + "]");
                    lneNr += 1;
                }
                //' Key
                string keep = "";
                if (keyExists && ignoreCommentsBehindKeyValue)
                {
                    // alte Zeile untersuchen
                    string all = (lines[lneNr].Split(new[] { commentSymbol }, StringSplitOptions.None)[0]).Trim();
                    keep = lines[lneNr].Replace(all, "");
                }

                string setcomment = keep;
                // Kommentar einfügen
                if (!string.IsNullOrEmpty(comment))
                {
                    //' Kommentar mit zwei Tabulatoren einrücken
                    if (string.IsNullOrEmpty(keep))
                    {
                        setcomment = "\t\t" + commentSymbol + comment;
                    }
                    else
                    {
                        // The new comment text replaces the old one but keeps the whitespace in
                        // front of it.
                        setcomment = keep.Replace(keep.Trim(), commentSymbol + comment);
                    }
                }
                string setstring = Key + "=" + Value + setcomment;

                if (!keyExists)
                {
                    lines.Insert(lneNr, setstring);
                }
                else
                {
                    // Guards against an index past the end, where the key would be appended
                    // instead.
                    if (lneNr < lines.Count)
                    {
                        lines[lneNr] = setstring;
                    }
                    else
                    {
                        lines.Add(setstring);
                    }
                }

            }
            else
            {
                if (keyExists)
                {
                    // A key that does not exist is ignored, and the file is still rewritten
                    // unchanged.
                    lines.RemoveAt(lneNr);
                }
            }
        }

        // '  -- WRITE THROUGH MODE--
        using (FileStream fs = new FileStream(Filename, FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
        {
            using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding(1252)))
            {
                for (int I = 0; I <= lines.Count - 1; I++)
                {
                    sw.WriteLine(lines[I]);
                }
            }
        }
    }


    /// <summary>
    /// Set the value of the ini-Key
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="Value">value to save</param>
    /// <param name="Filename">path</param>
    /// <remarks></remarks>
    public static void SetIniKeyValue(string Section, string Key, string Value, string Filename)
    {
        SetIniKeyValue(Section, Key, Value, Filename, ";", "", false);
    }

    /// <summary>
    /// Set the value of the ini-Key
    /// <para>convert your DateTime-Object to a string with any format to get better readable results</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Key">ini-Key</param>
    /// <param name="Value">value to save</param>
    /// <param name="Filename">path</param>
    /// <remarks></remarks>
    public static void SetIniKeyValue(string Section, string Key, DateTime Value, string Filename)
    {
        // Written in the current culture's format, which GetIniKeyValue for DateTime also parses
        // with the current culture. A change of culture between the write and the read can break
        // parsing.
        SetIniKeyValue(Section, Key, Value.ToString(), Filename, ";", "", false);
    }

    #endregion

    #region "Getter (for debugging)"

    /// <summary>
    /// Get All Keys in a section
    /// <para>(All Comment behind keys will be truncated)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Filename">path</param>
    /// <returns>List of Keys in section</returns>
    /// <remarks></remarks>
    public static string[] GetKeysInSection(string Section, string Filename)
    {
        return GetKeysInSection(Section, Filename, false, ";", true);
    }

    /// <summary>
    /// Get All Keys in a section
    /// <para>(All Comment behind keys will be truncated)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Filename">path</param>
    /// <param name="AllowDuplicateSections">true will ignore further occurance of a section with the same name.</param>
    /// <returns>List of Keys in section</returns>
    /// <remarks></remarks>
    public static string[] GetKeysInSection(string Section, string Filename, bool AllowDuplicateSections, string CommentSymbol, bool DoTrim)
    {
        // The flags passed in are ignored: duplicate sections are always off, trimming is always
        // on, and only proper key lines are returned.
        return GetKeysInSection(Section, Filename, false, CommentSymbol, true, true);
    }

    /// <summary>
    /// Get All Lines in a section
    /// <para>(No Truncation, therefore even working if no key is at line beginning. Warning: empty lines are filtered)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Filename">path</param>
    /// <returns>List of Keys in section</returns>
    /// <remarks></remarks>
    public static string[] GetLinesInSection(string Section, string Filename)
    {
        return GetKeysInSection(Section, Filename, false, ";", true, false);
    }

    /// <summary>
    /// Get All Keys Or all Line content in a section
    /// <para>(Comments behind keys will be truncated if ReadCorrectKeysOnly is true) -Inconsistent entries wont be handled, sections wont get caught-up and the while parsing ini breaks)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Filename">path</param>
    /// <param name="AllowDuplicateSections">true will ignore further occurance of a section with the same name.</param>
    /// <param name="ReadCorrectKeysOnly">false will read all lines from the section, true will only read lines that match the key-pattern)</param>
    /// <returns>List of Keys or content of all lines in section</returns>
    public static string[] GetKeysInSection(string Section, string Filename, bool AllowDuplicateSections, string CommentSymbol, bool DoTrim, bool ReadCorrectKeysOnly)
    {
        List<string> keys = new List<string>();

        if (File.Exists(Filename) && Section != null)
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {

                    string line = "";

                    bool cursection = false;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string line2 = line;
                        if (DoTrim)
                            line2 = line2.Trim();
                        if (!line2.StartsWith(CommentSymbol))
                        {
                            if (Section == string.Empty)
                            {
                                cursection = true;
                            }
                            else
                            {
                                //' Sektionen erkennen
                                int sectionStart = line2.IndexOf('[') + 1;
                                int sectionEnd = line2.IndexOf(']');
                                if (sectionStart >= 0 & sectionEnd >= 0 & sectionStart < sectionEnd & !line2.Substring(0, sectionStart).Contains("="))
                                {
                                    //' Section wurde entdeckt
                                    if (line.Substring(sectionStart, sectionEnd - sectionStart).ToUpper() == Section.ToUpper())
                                    {
                                        //' welche gewünscht ist
                                        cursection = true;
                                    }
                                    else
                                    {
                                        //' aber nicht die gewünschte
                                        if (cursection && !AllowDuplicateSections)
                                        {
                                            //' wurde die gewünschte Section schon einmal bearbeitet und doppeltes berücksichtigen nicht erlaubt, dann abbrechen
                                            break;
                                        }
                                        //' wenn nicht sichergestellt ist, dass die Section nur einmal auftaucht, dann weiter suchen
                                        cursection = false;
                                    }

                                    continue;
                                }
                            }
                            if (cursection)
                            {
                                if (ReadCorrectKeysOnly)
                                {
                                    // Only lines that contain "=" count as keys. The key is the
                                    // text before the first "=".
                                    if (line2.IndexOf('=') + 1 > 0)
                                    {
                                        keys.Add(line2.Split('=')[0]);
                                    }
                                }
                                else
                                {
                                    string newline = line2;
                                    if (DoTrim)
                                        newline = newline.Trim();
                                    if (newline != "")
                                        keys.Add(newline);
                                }
                            }
                        }
                    }
                }
            }
        }

        return keys.ToArray();
    }

    /// <summary>
    /// Get All Keys in a section
    /// <para>(No Filestream or Duplicate-Section handling)</para>
    /// </summary>
    /// <param name="Section">ini-Section</param>
    /// <param name="Filename">path</param>
    /// <returns>List of Keys in section</returns>
    /// <remarks></remarks>
    public static string[] GetKeysInSection_Kernel32(string Section, string Filename)
    {
        string result = new string(' ', 32768);
        // A null key makes the API return all key names in the section, each ended by a null char,
        // with an extra null char after the last one.
        GetPrivateProfileString(Section, null, null, result, 32768, Filename);
        var l = new List<string>();
        l.AddRange(result.Split('\0'));
        // The last two parts of the split are removed: the empty piece between the double null and
        // the space padding of the buffer. This assumes the buffer is never completely filled.
        l.RemoveRange(l.Count - 2, 2);
        return l.ToArray();
    }

    /// <summary>
    /// Get All entrys in a section(Old Version)
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Filename"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static KeyValuePair<string, string>[] GetSection_Kernel32(string Section, string Filename)
    {
        List<KeyValuePair<string, string>> kvpairs = new List<KeyValuePair<string, string>>();
        foreach (var n in GetKeysInSection_Kernel32(Section, Filename))
            kvpairs.Add(new KeyValuePair<string, string>(n, GetPrivateProfileString(Section, n, "", Filename)));
        return kvpairs.ToArray();
    }

    /// <summary>
    /// Get All entrys in a section
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Filename"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public static KeyValuePair<string, string>[] GetSection(string Section, string Filename)
    {
        List<KeyValuePair<string, string>> kvpairs = new List<KeyValuePair<string, string>>();
        foreach (var n in GetKeysInSection(Section, Filename))
            kvpairs.Add(new KeyValuePair<string, string>(n, GetIniKeyValue(Section, n, "", Filename)));
        return kvpairs.ToArray();
    }

    /// <summary>
    /// Get All Sections in a file
    /// <para>(removes Commentsymbol, but not the rest of the comment)</para>
    /// </summary>
    /// <param name="Filename">path</param>
    /// <param name="DoTrim"></param>
    /// <param name="CommentSymbol"></param>
    /// <returns>List int of Keys in section</returns>
    /// <remarks></remarks>
    public static string[] GetAllSections(string Filename, bool DoTrim, string CommentSymbol)
    {
        List<string> l = new List<string>();

        if (File.Exists(Filename))
        {
            using (FileStream fs = new FileStream(Filename, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252)))
                {
                    string line = "";

                    while ((line = sr.ReadLine()) != null)
                    {
                        string line2 = line;
                        if (DoTrim)
                            line2 = line2.Trim();
                        if (!line2.StartsWith(CommentSymbol))
                        {
                            //' Sektionen erkennen
                            int sectionStart = line2.IndexOf('[') + 1;
                            int sectionEnd = line2.IndexOf(']');
                            if (sectionStart >= 0 & sectionEnd >= 0 & sectionStart < sectionEnd & !line2.Substring(0, sectionStart).Contains("="))
                            {
                                // The name is cut from the untrimmed line with indexes from the
                                // trimmed line, as in GetKeysInSection.
                                string foundsection = line.Substring(sectionStart, sectionEnd - sectionStart);
                                l.Add(foundsection);
                            }
                        }
                    }
                }
            }
        }
        return l.ToArray();
    }

    #endregion
    #endregion

    #region Optionen zum temporären Editieren einer IniDatei

    /// <summary>
    /// Legt fest ob die alten Kernel32 Funktionen GetPrivateProfileString und WritePrivateProfileString genutzt werden sollen.
    /// Wenn nicht werden die eigenen (besseren) Methoden GetIniKeyValue und SetIniKeyValue verwendet.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt fest ob die alten Kernel32 Funktionen GetPrivateProfileString und WritePrivateProfileString genutzt werden sollen. Wenn nicht werden die eigenen (besseren) Methoden GetIniKeyValue und SetIniKeyValue verwendet.")]
    public bool UseKernel32_PrivateProfileString { get; set; }

    /// <summary>
    /// Legt fest ob neue Schlüssel Alphabetisch sortiert eingefügt werden.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt fest ob neue Schlüssel Alphabetisch sortiert eingefügt werden.")]
    public bool AddNewKeysAlphabeticallyOrdered { get; set; }

    /// <summary>
    /// Legt fest ob doppelte Sections in der ini gesucht und berücksichtigt werden.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt fest ob doppelte Sections in der ini gesucht und berücksichtigt werden.")]
    public bool AllowDuplicateSections { get; set; }

    /// <summary>
    /// Legt fest ob Kommentare hinter Schlüssel=Wert Paaren ignoriert werden.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt fest ob Kommentare hinter Schlüssel=Wert Paaren ignoriert werden.")]
    public bool IgnoreCommentsBehindKeyValue { get; set; }

    /// <summary>
    /// Legt das Symbol fest, das Kommentare anführt.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt das Symbol fest, das Kommentare anführt.")]
    public string CommentSymbol { get; set; } = ";";

    /// <summary>
    /// Legt fest ob anführende oder nachfolgende Leerzeichen berücksichtigt werden sollen.
    /// </summary>
    /// <remarks></remarks>
    [Description("Legt fest ob anführende oder nachfolgende Leerzeichen berücksichtigt werden sollen.")]
    public bool DoTrim { get; set; } = true;

    /// <summary>
    /// This is the file that all instance calls work on. It is redirected to a temp copy between
    /// WriteInTemp_Start and WriteInTemp_End.
    /// </summary>
    private string _iniFileName = "";

    /// <summary>
    /// Erstellt den IniManager für die angegebene Datei.
    /// </summary>
    /// <param name="ini_Filename">Pfad der Ini-Datei, auf die alle Getter und Setter zugreifen</param>
    /// <remarks></remarks>
    public cc_IniManager(string ini_Filename)
    {
        _iniFileName = ini_Filename;
    }

    #region Zugriff auf die IniDatei

    #region Getter

    /// <summary>
    /// Holt die Variablennamen zu einer Section.
    /// </summary>
    /// <param name="Section"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public string[] GetKeys(string Section)
    {
        if (UseKernel32_PrivateProfileString)
        {
            return GetKeysInSection_Kernel32(Section, _iniFileName);
        }
        else
        {
            return GetKeysInSection(Section, _iniFileName);
        }
    }

    /// <summary>
    /// Test ob der Key in der Section existiet.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool KeyExists(string Section, string key)
    {
        // The comparison is case-sensitive, although lookups by key ignore case.
        return Array.Exists(GetKeys(Section), s => s.Equals(key));
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public string GetKey(string Section, string Key, string DefaultValue)
    {
        if (UseKernel32_PrivateProfileString)
        {
            // A null DefaultValue throws here because of ToString.
            return GetPrivateProfileString(Section, Key, DefaultValue.ToString(), _iniFileName);
        }
        else
        {
            return GetIniKeyValue(Section, Key, DefaultValue.ToString(), _iniFileName, AllowDuplicateSections, IgnoreCommentsBehindKeyValue, CommentSymbol, DoTrim);
        }
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public int GetKey(string Section, string Key, int DefaultValue)
    {
        int returnvalue = DefaultValue;
        string ret = GetKey(Section, Key, "DEFAULT");
        if (ret != "DEFAULT")
        {
            // A present value that fails to parse gives 0, not the default.
            int.TryParse(ret, out returnvalue);
        }
        return returnvalue;
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public double GetKey(string Section, string Key, double DefaultValue)
    {
        double returnvalue = DefaultValue;
        string ret = GetKey(Section, Key, "DEFAULT");
        if (ret != "DEFAULT")
        {
            // lokalen Dezimaltrenner (Komma/Punkt) ersetzen/berücksichtigen
            ret = ret.Replace(',', '.');
            double.TryParse(ret, NumberStyles.Any, CultureInfo.InvariantCulture, out returnvalue);
        }
        return returnvalue;
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public bool GetKey(string Section, string Key, bool DefaultValue)
    {
        bool returnvalue = DefaultValue;
        string ret = GetKey(Section, Key, "DEFAULT");
        if (ret != "DEFAULT")
        {
            bool.TryParse(ret, out returnvalue);
        }
        if (ret == "1")
            returnvalue = true;
        if (ret == "0")
            returnvalue = false;
        return returnvalue;
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public Size GetKey(string Section, string Key, Size DefaultValue)
    {
        string ret = GetKey(Section, Key, "DEFAULT");
        int x = 0;
        int y = 0;
        // "w,h" gives both sides, and a single number n gives an n by n square. The missing marker
        // "DEFAULT" fails to parse and falls through to the default.
        if (ret.Contains(","))
        {
            if (int.TryParse(ret.Split(',')[0], out x) && int.TryParse(ret.Split(',')[1], out y))
            {
                return new Size(x, y);
            }
        }
        else
        {
            if (int.TryParse(ret, out x))
            {
                return new Size(x, x);
            }
        }

        return DefaultValue;
    }

    /// <summary>
    /// Holt die Variablenwerte zu Section/Argument.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public DateTime GetKey(string Section, string Key, DateTime DefaultValue)
    {
        DateTime returnvalue = DefaultValue;
        string ret = GetKey(Section, Key, "DEFAULT");
        if (ret != "DEFAULT")
        {
            // A present but unparsable date gives DateTime.MinValue, not the default.
            DateTime.TryParse(ret, out returnvalue);
        }
        return returnvalue;
    }

    #region Getter Ohne Default

    /// <summary>
    /// Gibt die Zeichenfolge für ein Argument in einer Section zurück.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public string GetKeyString(string Section, string Key)
    {
        return GetKey(Section, Key, "");
    }

    /// <summary>
    /// Gibt die Ganzzahl für ein Argument in einer Section zurück.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public int GetKeyInt(string Section, string Key)
    {
        return GetKey(Section, Key, 0);
    }

    /// <summary>
    /// Gibt die Fließkommazahl für ein Argument in einer Section zurück.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public double GetKeyDouble(string Section, string Key)
    {
        return GetKey(Section, Key, 0d);
    }

    /// <summary>
    /// Gibt die Wahrheit für ein Argument in einer Section zurück.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <returns></returns>
    /// <remarks></remarks>
    public bool GetKeyBool(string Section, string Key)
    {
        return GetKey(Section, Key, false);
    }

    #endregion

    #endregion

    #region Setter

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, string value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value, _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value, _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, int value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, double value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            // The Kernel32 path formats with the current culture while the other path uses the
            // invariant culture, so the file contents depend on which path is active.
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(CultureInfo.InvariantCulture), _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, bool value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, Size value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.Width.ToString() + "," + value.Height.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.Width.ToString() + "," + value.Height.ToString(), _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }

    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, DateTime value)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", AddNewKeysAlphabeticallyOrdered);
        }
    }


    #region mit comment

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="comment"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, string value, string comment)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value, _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value, _iniFileName, CommentSymbol, comment, AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <param name="comment"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, int value, string comment)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, comment, AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <param name="comment"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, double value, string comment)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(CultureInfo.InvariantCulture), _iniFileName, CommentSymbol, comment, AddNewKeysAlphabeticallyOrdered);
        }
    }

    /// <summary>
    /// Setzt für ein bestimmtes Argument in einer Section den entsprechenden Wert.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="value"></param>
    /// <param name="comment"></param>
    /// <remarks></remarks>
    public void SetKey(string Section, string Key, bool value, string comment)
    {
        if (UseKernel32_PrivateProfileString)
        {
            WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, comment, AddNewKeysAlphabeticallyOrdered);
        }
    }
    #endregion mit comment

    #endregion

    #region Löschen

    #region Methoden zum bearbeiten des aktuellen IniManager-Objektes

    /// <summary>
    /// Entfernt den Schlüssel.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    public void RemoveKey(string Section, string Key)
    {
        if (UseKernel32_PrivateProfileString)
        {
            // Writing a null value makes the API remove the key.
            WritePrivateProfileString(Section, Key, null, _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, Key, null, _iniFileName);
        }
    }

    /// <summary>
    /// Entfernt alles in der Section.
    /// </summary>
    /// <param name="Section"></param>
    public void ClearSection(string Section)
    {
        // Each key is removed with its own rewrite of the file. The section header stays.
        var keys = GetKeys(Section);
        foreach (var k in keys)
        {
            RemoveKey(Section, k);
        }
    }

    /// <summary>
    /// Entfernt die ganze Sektion mit allen Einträgen.
    /// </summary>
    /// <param name="Section"></param>
    public void RemoveSection(string Section)
    {
        if (UseKernel32_PrivateProfileString)
        {
            // A null key and null value make the API remove the whole section.
            WritePrivateProfileString(Section, null, null, _iniFileName);
        }
        else
        {
            SetIniKeyValue(Section, null, null, _iniFileName);
        }
    }

    #endregion

    #region Methoden zum Bearbeiten auf Datei-Basis

    /// <summary>
    /// Entfernt den Schlüssel.
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    public static void RemoveKey(string Section, string Key, string inifile)
    {
        SetIniKeyValue(Section, Key, null, inifile);
    }

    /// <summary>
    /// Entfernt alles in der Section.
    /// </summary>
    /// <param name="Section"></param>
    public static void ClearSection(string Section, string inifile)
    {
        var keys = GetKeysInSection(Section, inifile);
        foreach (var k in keys)
        {
            RemoveKey(Section, k, inifile);
        }
    }

    /// <summary>
    /// Entfernt die ganze Sektion mit allen Einträgen.
    /// </summary>
    /// <param name="Section"></param>
    public static void RemoveSection(string Section, string inifile)
    {
        SetIniKeyValue(Section, null, null, inifile);
    }

    #endregion

    #endregion

    #region Temp-Datei

    /// <summary>
    /// diese Daten werden bevorzugt verwendet.
    /// </summary>
    private string _original_IniFile_ForTemp_Write;
    private bool _writeInTemp;

    /// <summary>
    /// All Save-Ops will be re-directed to a temp-file until WriteInTemp is called.
    /// </summary>
    /// <remarks></remarks>
    public void WriteInTemp_Start()
    {
        // Calling this a second time does nothing, so the original path is never overwritten by
        // the temp path.
        if (_writeInTemp)
            return;
        // The temp name is built from the file name alone, so two ini files with the same name
        // share one temp file.
        string tempFileName = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(IniFilename) + ".tmp");

        // The original has to exist, or File.Copy throws. In that case _writeInTemp is still
        // false and the path still points at the original file.
        File.Copy(IniFilename, tempFileName, true);
        _original_IniFile_ForTemp_Write = IniFilename;
        _writeInTemp = true;
        _iniFileName = tempFileName;
    }

    /// <summary>
    /// Write temp to original Datei after WriteInTemp_Start.
    /// </summary>
    /// <returns>0 on success, 1 on error.</returns>
    /// <remarks></remarks>
    public int WriteInTemp_End()
    {
        // _writeInTemp is reset here, so a later WriteInTemp_Start starts a new temp session.
        if (!_writeInTemp)
            return 0;
        try
        {
            File.Copy(_iniFileName, _original_IniFile_ForTemp_Write, true);
            _iniFileName = _original_IniFile_ForTemp_Write;
            _writeInTemp = false;
        }
        catch
        {
            // The path is restored even when the copy back fails, so further writes go to the
            // original, not the temp.
            _iniFileName = _original_IniFile_ForTemp_Write;
            _writeInTemp = false;
            return 1;
        }

        return 0;
    }

    #endregion Temp-Songkey-Cache

    #region HelfIni-Funktion zur Erstellung des temporären IniManagers

    /// <summary>
    /// Pfad der aktuell verwendeten Ini-Datei.
    /// </summary>
    /// <returns></returns>
    /// <remarks></remarks>
    public string IniFilename
    {
        get
        {
            return _iniFileName;
        }
    }

    #endregion

    #endregion

    #endregion
}
