/*
 * Provides the TempFolder helper used by all test files and covers the own-parser paths of the
 * INI, variable, CSV and log utilities. Tests that need files write them through TempFolder in
 * code page 1252, call the static or instance API, and read the result through the same class or
 * its cc_ counterpart. A change in one class's file format therefore shows up in the other's
 * reads. VariableTests changes the process-wide variable list and restores the environment in
 * finally.
 */
using System;
using System.IO;
using System.Text;
using calmeno.Utilities;
using Xunit;

namespace calmeno.Tests
{
    /// <summary>
    /// Each instance gets its own folder under the system temp path, named from a GUID in "N" form
    /// (32 hex digits without hyphens), and creates it at once.
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cc_test_" + Guid.NewGuid().ToString("N"));
        public TempFolder() { Directory.CreateDirectory(Path); }
        /// <summary>
        /// Returns the full path and writes only when content is given, so File(name) alone names a
        /// file that may not exist. Content overwrites an existing file.
        /// </summary>
        public string File(string name, string content = null)
        {
            string file = System.IO.Path.Combine(Path, name);
            // Writing in code page 1252 stores each umlaut in the samples as one byte.
            if (content != null) System.IO.File.WriteAllText(file, content, Encoding.GetEncoding(1252));
            return file;
        }
        /// <summary>
        /// Errors are swallowed so that a locked or already removed folder cannot replace a test's
        /// own failure.
        /// </summary>
        public void Dispose() { try { Directory.Delete(Path, true); } catch { } }
    }

    public class IniTests
    {
        [Fact]
        public void IniManager_ReadsWritesAndListsWithItsOwnParser()
        {
            using (var t = new TempFolder())
            {
                // The Name line carries a trailing "; Rest" comment after its value.
                string ini = t.File("a.ini", "; Kommentar\r\n[Allgemein]\r\nName=Müller ; Rest\r\nZahl=42\r\n\r\n[Leer]\r\n");
                Assert.Equal("Müller", IniManager.GetIniKeyValue("Allgemein", "Name", "x", ini));
                Assert.Equal(42, IniManager.GetIniKeyValue("Allgemein", "Zahl", 0, ini));
                Assert.Equal("fehlt", IniManager.GetIniKeyValue("Allgemein", "Nichts", "fehlt", ini));
                // A non-numeric value read as int gives 0, not the default 7; the default applies
                // only when the key is missing.
                Assert.Equal(0, IniManager.GetIniKeyValue("Allgemein", "Name", 7, ini));

                IniManager.SetIniKeyValue("Allgemein", "Zahl", "43", ini);
                IniManager.SetIniKeyValue("Neu", "Schlüssel", "Wert", ini);
                Assert.Equal(43, IniManager.GetIniKeyValue("Allgemein", "Zahl", 0, ini));
                Assert.Equal("Wert", IniManager.GetIniKeyValue("Neu", "Schlüssel", "", ini));
                // Sections are listed in file order, and the section created by the write above
                // comes last.
                Assert.Equal(new[] { "Allgemein", "Leer", "Neu" }, IniManager.GetAllSections(ini, true, ";"));
                // Rewriting the file keeps the existing umlaut in code page 1252.
                Assert.Contains("Müller", File.ReadAllText(ini, Encoding.GetEncoding(1252)));

                IniManager.RemoveKey("Allgemein", "Zahl", ini);
                Assert.Equal(new[] { "Name" }, IniManager.GetKeysInSection("Allgemein", ini));
            }
        }

        [Fact]
        public void cc_IniManager_ReadsWhatIniManagerWrites()
        {
            using (var t = new TempFolder())
            {
                string ini = t.File("b.ini", "[S]\r\nA=1\r\n");
                IniManager.SetIniKeyValue("S", "B", "zwei", ini);
                Assert.Equal("zwei", cc_IniManager.GetIniKeyValue("S", "B", "", ini));
                Assert.Equal("1", cc_IniManager.GetIniKeyValue("S", "A", "", ini));
            }
        }

        [Fact]
        public void IniWriters_FindAnIndentedHeader_AndPutAKeyWithoutSectionAboveTheFirstHeader()
        {
            using (var t = new TempFolder())
            {
                // The same assertions run once for each writer.
                foreach (Action<string, string, string, string> set in new Action<string, string, string, string>[] { IniManager.SetIniKeyValue, cc_IniManager.SetIniKeyValue })
                {
                    // The header is indented by two spaces and must still be found. The new key
                    // goes after the section's last key, and the indentation stays.
                    string ini = t.File("a.ini", "  [Allgemein]\r\nName=a\r\n");
                    set("Allgemein", "Zahl", "1", ini);
                    Assert.Equal(new[] { "  [Allgemein]", "Name=a", "Zahl=1" }, File.ReadAllLines(ini));
                    ini = t.File("b.ini", "[S]\r\nA=1\r\n");
                    set("", "Version", "3", ini);
                    Assert.Equal(new[] { "Version=3", "[S]", "A=1" }, File.ReadAllLines(ini));
                }
            }
        }

        [Fact]
        public void IniManagers_RunASecondTempSessionOnTheSameObject()
        {
            using (var t = new TempFolder())
            {
                // die Temp-Datei heißt wie die Ini-Datei: ein eigener Name für diesen Lauf
                string ini = t.File(Path.GetFileName(t.Path) + ".ini", "[S]\r\nA=1\r\n");
                // Between WriteInTemp_Start and WriteInTemp_End, SetKey writes to the temp file.
                // End returns 0 and only then brings the value into the ini, as the reads in
                // between show.
                var m = new IniManager(ini);
                m.WriteInTemp_Start(); m.SetKey("S", "A", "2"); Assert.Equal(0, m.WriteInTemp_End());
                // A second session on the same object must start afresh after the first has ended.
                m.WriteInTemp_Start(); m.SetKey("S", "A", "3");
                Assert.Equal("2", IniManager.GetIniKeyValue("S", "A", "", ini));
                Assert.Equal(0, m.WriteInTemp_End());
                Assert.Equal("3", IniManager.GetIniKeyValue("S", "A", "", ini));

                var c = new cc_IniManager(ini);
                c.WriteInTemp_Start(); c.SetKey("S", "A", "4"); Assert.Equal(0, c.WriteInTemp_End());
                c.WriteInTemp_Start(); c.SetKey("S", "A", "5");
                Assert.Equal("4", cc_IniManager.GetIniKeyValue("S", "A", "", ini));
                Assert.Equal(0, c.WriteInTemp_End());
                Assert.Equal("5", cc_IniManager.GetIniKeyValue("S", "A", "", ini));
                // The temp file is named after the ini in the system temp path, outside the
                // TempFolder, so it is deleted here by hand.
                File.Delete(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(ini) + ".tmp"));
            }
        }
    }

    public class VariableTests
    {
        [Fact]
        public void ExpandString_ReplacesKnownVariablesAndEnvironmentWins()
        {
            // The variable is registered in upper case, and the lookup with "cc_test_dir" below
            // shows that names match regardless of case.
            VariableManager.AddVariable(new VariableManager.TVariable { name = "CC_TEST_DIR", unparsed = "/daten/", parsed = "/daten/" }, true);
            Assert.Equal("/daten/cc/a.men", VariableManager.ExpandString("$(CC_TEST_DIR)cc/a.men"));
            Assert.Equal("/daten/", VariableManager.GetExpandedVariable("cc_test_dir"));
            // unbekannte Variablen werden leer, oder bleiben stehen
            Assert.Equal("x", VariableManager.ExpandString("$(CC_TEST_UNBEKANNT)x"));
            // With false, an unknown reference is kept as written instead of being expanded to
            // empty.
            Assert.Equal("$(CC_TEST_UNBEKANNT)x", VariableManager.ExpandString("$(CC_TEST_UNBEKANNT)x", false));
            // An environment variable with the same name takes precedence over the registered
            // value "/daten/".
            Environment.SetEnvironmentVariable("CC_TEST_DIR", "/umgebung/");
            try { Assert.Equal("/umgebung/a", VariableManager.ExpandString("$(CC_TEST_DIR)a")); }
            finally { Environment.SetEnvironmentVariable("CC_TEST_DIR", null); }
        }
    }

    public class CsvAndLogTests
    {
        [Fact]
        public void CsvManager_FirstLineIsHeaderAndQuotesGo()
        {
            using (var t = new TempFolder())
            {
                // Row 1 has a quoted code, and row 2 has only two of the three fields.
                string csv = t.File("codes.csv", "Code;Zelle;Ebene\r\n\"100\";BAUM;Vegetation\r\n200;LAMPE\r\n");
                var table = CsvManager.GetDataTable(csv, ';');
                // The table name is the file name without its extension.
                Assert.Equal("codes", table.TableName);
                // The header line stays as row 0 and also names the columns, so data rows start at
                // index 1.
                Assert.Equal(new object[] { "Code", "Zelle", "Ebene" }, table.Rows[0].ItemArray);
                Assert.Equal("100", table.Rows[1]["Code"]);
                // ToString gives "" whether the missing field is stored as an empty string or as
                // DBNull.
                Assert.Equal("", table.Rows[2]["Ebene"].ToString());
                // A missing file gives null rather than an exception.
                Assert.Null(CsvManager.GetDataTable(t.File("fehlt.csv"), ';'));
            }
        }

        [Fact]
        public void CsvManagers_GiveATableForARepeatedColumnName()
        {
            using (var t = new TempFolder())
            {
                // The header repeats "Code". Both managers must still build a table and keep both
                // values of the data row.
                string csv = t.File("doppelt.csv", "Code;Code\r\n1;2\r\n");
                foreach (System.Data.DataTable table in new[] { CsvManager.GetDataTable(csv, ';'), cc_csvManager.GetDataTable(csv, ';') })
                {
                    Assert.NotNull(table);
                    Assert.Equal(new object[] { "1", "2" }, table.Rows[1].ItemArray);
                }
            }
        }

        [Fact]
        public void LogManager_WritesOnlyAfterInit()
        {
            using (var t = new TempFolder())
            {
                string log = t.File("prog.log");
                // Text added before InitLogFile must not appear in the file created afterwards.
                LogManager.AddLogText(false, "vorher");
                cc_LogManager.InitLogFile(log, true);
                // Assert.Contains on the lines needs an exact match, so an entry without a title
                // is written as the bare text. With logtitle true something precedes " Zeile 2" on
                // its line.
                cc_LogManager.AddLogText(logtitle: false, logtext: "Zeile 1");
                cc_LogManager.AddLogText(logtitle: true, logtext: "Zeile 2");
                string[] lines = File.ReadAllLines(log);
                Assert.DoesNotContain("vorher", lines);
                Assert.Contains("Zeile 1", lines);
                Assert.EndsWith(" Zeile 2", lines[Array.FindIndex(lines, l => l.Contains("Zeile 2"))]);
            }
        }
    }
}
