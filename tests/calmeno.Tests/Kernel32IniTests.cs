/*
 * Checks that the kernel32-backed INI members of IniManager and cc_IniManager agree with their own
 * parser on the same files. Reads are compared key by key. Writes made through the kernel32 path
 * are read back through the own parser. Further cases cover long values, quoted values and
 * sections without keys. The LoadCFG tests load a cfg file into the process-wide variable lists
 * and take the added entries out again, so later tests see the lists as before. All files live in
 * a TempFolder that is removed when disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using calmeno.Utilities;
using Xunit;

// cc.dll holds process-wide state (variables, log file, licence statics) that these tests set and read.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace calmeno.Tests
{
    /// <summary>
    /// 001's kernel32 INI paths (GetPrivateProfileString/WritePrivateProfileString, under Mono the
    /// stand-in in stubs/native) against 001's own parser on the same file.
    /// </summary>
    public class Kernel32IniTests
    {
        /// <summary>
        /// The sample has a comment line, a value with a leading space, an empty value, a blank
        /// line and a second header [allgemein] that differs from [Allgemein] only in case. Both
        /// readers must settle these the same way, and the GetKey assertion below pins the first
        /// section's value, "Müller", with its leading space dropped.
        /// </summary>
        const string Ini = "; Kommentar\r\n[Allgemein]\r\nName= Müller\r\nPfad=C:\\daten\\cc\r\nLeer=\r\n\r\n[Zweite]\r\nA=1\r\n[allgemein]\r\nName=später\r\n";

        [Fact]
        public void Kernel32Paths_ReadWhatTheOwnParserReads()
        {
            using (var t = new TempFolder())
            {
                string ini = t.File("a.ini", Ini);
                // "ZWEITE" in upper case checks that section lookup ignores case on both paths.
                foreach (string section in new[] { "Allgemein", "ZWEITE" })
                {
                    Assert.Equal(IniManager.GetKeysInSection(section, ini), IniManager.GetKeysInSection_Kernel32(section, ini));
                    Assert.Equal(IniManager.GetSection(section, ini), IniManager.GetSection_Kernel32(section, ini));
                    Assert.Equal(cc_IniManager.GetSection(section, ini), cc_IniManager.GetSection_Kernel32(section, ini));
                    // "name" differs in case from the stored key, "Leer" has an empty value, "A"
                    // exists only in [Zweite] and "fehlt" exists nowhere, so the default "vorgabe"
                    // must come back from both paths.
                    foreach (string key in new[] { "name", "Pfad", "Leer", "A", "fehlt" })
                    {
                        Assert.Equal(IniManager.GetIniKeyValue(section, key, "vorgabe", ini), IniManager.GetPrivateProfileString(section, key, "vorgabe", ini));
                        Assert.Equal(cc_IniManager.GetIniKeyValue(section, key, "vorgabe", ini), cc_IniManager.GetPrivateProfileString(section, key, "vorgabe", ini));
                    }
                }
                Assert.Equal("Müller", new IniManager(ini) { UseKernel32_PrivateProfileString = true }.GetKey("Allgemein", "Name", ""));
                // t.File without content only builds the path, so this reads a file that does not
                // exist and must return the default.
                Assert.Equal("vorgabe", IniManager.GetPrivateProfileString("Fehlt", "Name", "vorgabe", t.File("fehlt.ini")));
            }
        }

        [Fact]
        public void Kernel32Paths_WriteWhatTheOwnParserReads()
        {
            using (var t = new TempFolder())
            {
                string ini = t.File("neu.ini");
                var kernel32 = new IniManager(ini) { UseKernel32_PrivateProfileString = true };
                kernel32.SetKey("Allgemein", "Name", "Müller");   // legt Datei, Abschnitt und Schlüssel an
                // The int overload stores 42 as text, and the typed read below with default 0
                // turns it back into 42.
                kernel32.SetKey("Allgemein", "Zahl", 42);
                kernel32.SetKey("Allgemein", "name", "Meier");   // ersetzt, ohne Rücksicht auf Groß/klein
                // Both the static writer and an instance of cc_IniManager write into the same
                // file, so the two classes' kernel32 writers must keep one format.
                cc_IniManager.WritePrivateProfileString("Zweite", "A", "1", ini);
                new cc_IniManager(ini) { UseKernel32_PrivateProfileString = true }.SetKey("Zweite", "B", "2");
                Assert.Equal(new[] { "Allgemein", "Zweite" }, IniManager.GetAllSections(ini, true, ";"));
                // The case-insensitive replacement kept the original spelling "Name" and changed
                // only the value to "Meier".
                Assert.Equal(new[] { "Name", "Zahl" }, IniManager.GetKeysInSection("Allgemein", ini));
                Assert.Equal("Meier", IniManager.GetIniKeyValue("Allgemein", "Name", "", ini));
                Assert.Equal(42, IniManager.GetIniKeyValue("Allgemein", "Zahl", 0, ini));
                Assert.Equal("2", cc_IniManager.GetIniKeyValue("Zweite", "B", "", ini));

                kernel32.RemoveKey("Allgemein", "Zahl");
                kernel32.RemoveSection("Zweite");
                Assert.Equal(new[] { "Allgemein" }, IniManager.GetAllSections(ini, true, ";"));
                Assert.Equal(new[] { "Name" }, kernel32.GetKeys("Allgemein"));
                // After the removals the file must be exactly these two CRLF lines, with no blank
                // line or header left over from [Zweite] or Zahl.
                Assert.Equal("[Allgemein]\r\nName=Meier\r\n", File.ReadAllText(ini, Encoding.GetEncoding(1252)));

                kernel32.SetKey("Allgemein", "Name", "Müller");
                // Reading with code page 1252 must give U+00FC, which means the kernel32 write
                // stored ü in the encoding the own parser expects.
                Assert.Equal("Name=M\xFCller", File.ReadAllLines(ini, Encoding.GetEncoding(1252))[1]); // Codepage 1252, wie der eigene Parser liest
            }
        }

        [Fact]
        public void Kernel32Paths_CutAtTheBufferAndListEmptySectionsEmpty()
        {
            using (var t = new TempFolder())
            {
                // The 1500-character value is longer than the kernel32 read returns. Only its
                // first 1023 characters come back, so longer values are cut on this path.
                string lang = new string('x', 1500);
                string ini = t.File("b.ini", "[S]\r\nLang=" + lang + "\r\nZitat=\"a b\"\r\n[Leer]\r\n");
                Assert.Equal(lang.Substring(0, 1023), IniManager.GetPrivateProfileString("S", "Lang", "", ini));
                Assert.Equal("a b", cc_IniManager.GetPrivateProfileString("S", "Zitat", "", ini)); // Windows nimmt die Anführungszeichen weg
                // [Leer] is the last header and has no keys. Assert.Empty needs a non-null
                // collection, so both calls must return an empty one, not null.
                Assert.Empty(IniManager.GetKeysInSection_Kernel32("Leer", ini));
                Assert.Empty(cc_IniManager.GetSection_Kernel32("Leer", ini));
            }
        }
    }

    /// <summary>LoadCFG reads a cfg file through kernel32 and expands $(NAME) references.</summary>
    public class LoadCfgTests
    {
        /// <summary>
        /// CC_NT_BIN has spaces around '=' and refers to CC_NT_ROOT defined above it. CC_NT_LIC
        /// chains through CC_NT_BIN and also holds an unknown reference. CC_NT_HOME refers only to
        /// an environment variable.
        /// </summary>
        const string Cfg = "[Pfade]\r\nCC_NT_ROOT=/daten/cc\r\nCC_NT_BIN = $(CC_NT_ROOT)/bin\r\n[Lizenz]\r\nCC_NT_LIC=$(CC_NT_BIN)/lic;$(CC_NT_UNBEKANNT)x\r\nCC_NT_HOME=$(CC_NT_HOMEDIR)\r\n";

        [Fact]
        public void LoadCFG_ReadsVariablesAndExpandsReferences()
        {
            using (var t = new TempFolder())
            {
                string cfg = t.File("cc.cfg", Cfg);
                // Variables are static lists shared across the process, so the counts mark where
                // LoadCFG starts appending.
                int count = VariableManager.Variables.Count, ccCount = cc_VariableManager.Variables.Count;
                // The environment variable exists only while the cfg loads and is cleared in
                // finally, so it cannot leak into other tests.
                Environment.SetEnvironmentVariable("CC_NT_HOMEDIR", "/home/cc");
                try
                {
                    VariableManager.LoadCFG(cfg);
                    cc_VariableManager.LoadCFG(cfg);
                }
                finally { Environment.SetEnvironmentVariable("CC_NT_HOMEDIR", null); }
                // The appended entries are copied and removed before any assertion, so a failing
                // assert still leaves the lists as they were.
                var loaded = VariableManager.Variables.Skip(count).ToList();
                VariableManager.Variables.RemoveRange(count, loaded.Count);
                var ccLoaded = cc_VariableManager.Variables.Skip(ccCount).ToList();
                cc_VariableManager.Variables.RemoveRange(ccCount, ccLoaded.Count);

                Assert.Equal(new[] { "CC_NT_ROOT", "CC_NT_BIN", "CC_NT_LIC", "CC_NT_HOME" }, loaded.Select(v => v.name));
                // Trace: ROOT is /daten/cc; BIN is /daten/cc + /bin; LIC is /daten/cc/bin + /lic;
                // + the unknown reference expanded to empty + x; HOME comes from the environment.
                Assert.Equal(new[] { "/daten/cc", "/daten/cc/bin", "/daten/cc/bin/lic;x", "/home/cc" }, loaded.Select(v => v.parsed));
                Assert.Equal("$(CC_NT_ROOT)/bin", loaded[1].unparsed);
                Assert.Equal(loaded.Select(v => v.parsed), ccLoaded.Select(v => v.parsed));
            }
        }

        [Fact]
        public void LoadCFG_MissingFileIsReportedAndAddsNothing()
        {
            using (var t = new TempFolder())
            {
                int count = VariableManager.Variables.Count;
                // The missing file must show a dialog naming the file with "nicht gefunden", and
                // it must append no variables.
                var shown = Dialogs.CloseWhile(() => VariableManager.LoadCFG(t.File("fehlt.cfg")));
                Assert.Equal(count, VariableManager.Variables.Count);
                Assert.Contains(shown, s => s.Contains("fehlt.cfg") && s.Contains("nicht gefunden"));
            }
        }
    }
}
