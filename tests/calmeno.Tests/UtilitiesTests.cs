using System;
using System.IO;
using System.Text;
using calmeno.Utilities;
using Xunit;

namespace calmeno.Tests
{
    public sealed class TempFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cc_test_" + Guid.NewGuid().ToString("N"));
        public TempFolder() { Directory.CreateDirectory(Path); }
        public string File(string name, string content = null)
        {
            string file = System.IO.Path.Combine(Path, name);
            if (content != null) System.IO.File.WriteAllText(file, content, Encoding.GetEncoding(1252));
            return file;
        }
        public void Dispose() { try { Directory.Delete(Path, true); } catch { } }
    }

    public class IniTests
    {
        [Fact]
        public void IniManager_ReadsWritesAndListsWithItsOwnParser()
        {
            using (var t = new TempFolder())
            {
                string ini = t.File("a.ini", "; Kommentar\r\n[Allgemein]\r\nName=Müller ; Rest\r\nZahl=42\r\n\r\n[Leer]\r\n");
                Assert.Equal("Müller", IniManager.GetIniKeyValue("Allgemein", "Name", "x", ini));
                Assert.Equal(42, IniManager.GetIniKeyValue("Allgemein", "Zahl", 0, ini));
                Assert.Equal("fehlt", IniManager.GetIniKeyValue("Allgemein", "Nichts", "fehlt", ini));
                Assert.Equal(0, IniManager.GetIniKeyValue("Allgemein", "Name", 7, ini));

                IniManager.SetIniKeyValue("Allgemein", "Zahl", "43", ini);
                IniManager.SetIniKeyValue("Neu", "Schlüssel", "Wert", ini);
                Assert.Equal(43, IniManager.GetIniKeyValue("Allgemein", "Zahl", 0, ini));
                Assert.Equal("Wert", IniManager.GetIniKeyValue("Neu", "Schlüssel", "", ini));
                Assert.Equal(new[] { "Allgemein", "Leer", "Neu" }, IniManager.GetAllSections(ini, true, ";"));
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
    }

    public class VariableTests
    {
        [Fact]
        public void ExpandString_ReplacesKnownVariablesAndEnvironmentWins()
        {
            VariableManager.AddVariable(new VariableManager.TVariable { name = "CC_TEST_DIR", unparsed = "/daten/", parsed = "/daten/" }, true);
            Assert.Equal("/daten/cc/a.men", VariableManager.ExpandString("$(CC_TEST_DIR)cc/a.men"));
            Assert.Equal("/daten/", VariableManager.GetExpandedVariable("cc_test_dir"));
            // unbekannte Variablen werden leer, oder bleiben stehen
            Assert.Equal("x", VariableManager.ExpandString("$(CC_TEST_UNBEKANNT)x"));
            Assert.Equal("$(CC_TEST_UNBEKANNT)x", VariableManager.ExpandString("$(CC_TEST_UNBEKANNT)x", false));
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
                string csv = t.File("codes.csv", "Code;Zelle;Ebene\r\n\"100\";BAUM;Vegetation\r\n200;LAMPE\r\n");
                var table = CsvManager.GetDataTable(csv, ';');
                Assert.Equal("codes", table.TableName);
                Assert.Equal(new object[] { "Code", "Zelle", "Ebene" }, table.Rows[0].ItemArray);
                Assert.Equal("100", table.Rows[1]["Code"]);
                Assert.Equal("", table.Rows[2]["Ebene"].ToString());
                Assert.Null(CsvManager.GetDataTable(t.File("fehlt.csv"), ';'));
            }
        }

        [Fact]
        public void LogManager_WritesOnlyAfterInit()
        {
            using (var t = new TempFolder())
            {
                string log = t.File("prog.log");
                LogManager.AddLogText(false, "vorher");
                cc_LogManager.InitLogFile(log, true);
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
