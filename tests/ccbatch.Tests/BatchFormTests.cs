/*
 * Drives the batch runner's cc_batch.Form against a temporary Arbeitsordner. Most tests run
 * in-process by reflection; two start the assembly as a separate mono process. The host program is
 * a shell script that appends CALL, each argument and the lines of any -s command file to ms.log,
 * prints its argument count, and exits with 2 when an argument contains "fehler". A typical test
 * sets the input fields with Felder, queues rows with AddFile and runs the queue with
 * Button2_Click. The checks then read ms.log, the report file and ListBox_Report. Because AddFile
 * copies the current fields into the row, calling Felder between AddFile calls gives each row its
 * own settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms unter Mono verträgt keine Fenster auf mehreren Threads zugleich
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ccbatch.Tests
{
    /// <summary>Ordner (auch %TEMP%) mit Zeichnungen und einem MicroStation, das jeden Aufruf in ms.log schreibt.</summary>
    public sealed class Arbeitsordner : IDisposable
    {
        public readonly string Pfad = Path.Combine(Path.GetTempPath(), "ccbatch_test_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// MS is the script's path, Log is the file the script appends to, and Report is the CSV
        /// path the tests pass as report file.
        /// </summary>
        public readonly string MS, Log, Report;

        public Arbeitsordner()
        {
            Directory.CreateDirectory(Pfad);
            // %TEMP% nimmt cc_ktrans_def für seine Konfigurationen
            Environment.SetEnvironmentVariable("TEMP", Pfad);
            // For each argument the script logs "ARG value"; for an -s argument it also logs every
            // line of the named file prefixed with KEYIN, with ${a#-s} stripping the prefix. The
            // log path is the script's own path plus .log, and the script exits with 2 if the
            // joined arguments contain "fehler".
            MS = Datei("ms.sh", "#!/bin/sh\n{ echo CALL; for a in \"$@\"; do echo \"ARG $a\"; case \"$a\" in -s*) sed 's/^/KEYIN /' \"${a#-s}\";; esac; done; } >> \"$0.log\"\n" +
                "echo \"ms: $# Argumente\"\ncase \"$*\" in *fehler*) exit 2;; esac\n");
            // The script needs the execute bit to be started as a program.
            Process.Start("chmod", "+x \"" + MS + "\"").WaitForExit();
            Log = MS + ".log";
            Report = Path.Combine(Pfad, "report.csv");
        }

        public string Datei(string name, string inhalt = "")
        {
            // Missing parent folders are created, so names such as dgn/sub/c.dgn work; the content
            // defaults to empty.
            string datei = Path.Combine(Pfad, name);
            Directory.CreateDirectory(Path.GetDirectoryName(datei));
            File.WriteAllText(datei, inhalt);
            return datei;
        }

        /// <summary>Die Aufrufe des MicroStation, je Aufruf seine Zeilen (ARG ..., KEYIN ...).</summary>
        public string[][] Aufrufe() => !File.Exists(Log) ? new string[0][] :
            File.ReadAllText(Log).Split(new[] { "CALL\n" }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.TrimEnd('\n').Split('\n')).ToArray();

        public void Dispose() { try { Directory.Delete(Pfad, true); } catch { } }
    }

    public class BatchFormTests
    {
        static object Call(cc_batch.Form f, string name, params object[] args)
        {
            // Unwraps the TargetInvocationException so that a test sees the form's own exception
            // type.
            try { return typeof(cc_batch.Form).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(f, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Controls are read through non-public instance properties, not fields.
        /// </summary>
        static T Ctl<T>(cc_batch.Form f, string name) => (T)typeof(cc_batch.Form).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        /// <summary>Setzt die Felder einer Zeile, wie sie der Benutzer oder die INI füllt.</summary>
        static void Felder(cc_batch.Form f, string ms, string optionen, string keyin, string parameter, string report)
        {
            Ctl<ComboBox>(f, "ComboBox_MicroStation").Text = ms;
            Ctl<TextBox>(f, "TextBox_MSParameter").Text = optionen;
            Ctl<TextBox>(f, "TextBox_MDL_Keyin").Text = keyin;
            // TextBox_MDL_Opt holds the parameters that follow the keyin or tool name, e.g. -x=1
            // in "mdl load cc_rahmen -x=1".
            Ctl<TextBox>(f, "TextBox_MDL_Opt").Text = parameter;
            Ctl<TextBox>(f, "TextBox_Report").Text = report;
        }

        [Fact]
        public void Start_RunsEveryDrawingOfTheListWithItsToolAndReportsEachStep()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string a = t.Datei("dgn/a.dgn"), c = t.Datei("dgn/sub/c.dgn");
                Felder(f, t.MS, "-WUtest.ucf", "cc_rahmen", "-x=1", t.Report);
                // One row covers every *.dgn below dgn, recursing into sub, so a.dgn and sub/c.dgn
                // run in that order.
                Call(f, "AddFile", Path.Combine(t.Pfad, "dgn"), "*.dgn", true, "cc_rahmen");

                // The test expects the queue to have run completely when the click handler
                // returns.
                Call(f, "Button2_Click", f, EventArgs.Empty);

                var aufrufe = t.Aufrufe();
                Assert.Equal(2, aufrufe.Length);
                // For a tool row, the form writes a command file cc_batch-tmp1.txt to the temp
                // folder holding "mdl load", the tool with its parameters, and exit. It passes
                // that file with -s after the options and the drawing.
                Assert.Equal(new[] { "ARG -WUtest.ucf", "ARG " + a, "ARG -s" + Path.Combine(Path.GetTempPath(), "cc_batch-tmp1.txt"), "KEYIN mdl load cc_rahmen -x=1", "KEYIN exit" }, aufrufe[0]);
                Assert.Equal("ARG " + c, aufrufe[1][1]);
                var report = File.ReadAllLines(t.Report);
                // Each drawing gives a Start line, a line with the program's output and an End
                // line with the exit code, so two drawings give six lines.
                Assert.Equal(6, report.Length);
                // Each report line starts with a 19-character date and time and a ';'. The Start
                // line quotes the drawing path and the -s file.
                Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d;Start: " + t.MS + " -WUtest.ucf \"" + a + "\" -s\"", report[0]);
                // Program output is indented by two spaces; the 3 arguments are the option, the
                // drawing and -s.
                Assert.EndsWith(";  ms: 3 Argumente", report[1]);
                Assert.EndsWith(";Ende: a.dgn Rückgabewert 0", report[2]);
                // The list box shows the same lines without the 20-character prefix of timestamp
                // and ';'.
                Assert.Equal(report.Select(z => z.Substring(20)), Ctl<ListBox>(f, "ListBox_Report").Items.Cast<string>());
            }
        }

        [Fact]
        public void Start_RunsTheHostProgramOverEachDrawingUntilItsKeyinsAreDone()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string a = t.Datei("a.dgn"), b = t.Datei("sub/b.dgn");
                // The program is ustation.exe in the folder of the cc_batch assembly. The report
                // is expected to hold one keyin line for each part of "*place line;update all",
                // without the leading * and split at ';', before each drawing's End line.
                Felder(f, Path.Combine(Path.GetDirectoryName(typeof(cc_batch.Form).Assembly.Location), "ustation.exe"), "-WUa.ucf", "*place line;update all", "", t.Report);
                Call(f, "AddFile", t.Pfad, "*.dgn", true, "KEYIN");

                Call(f, "Button2_Click", f, EventArgs.Empty);

                // Keeps only keyin and End lines, after removing the timestamp prefix.
                var report = File.ReadAllLines(t.Report).Select(z => z.Substring(20)).Where(z => z.StartsWith("  keyin:") || z.StartsWith("Ende:")).ToArray();
                Assert.Equal(new[] { "  keyin: place line", "  keyin: update all", "Ende: a.dgn Rückgabewert 0", "  keyin: place line", "  keyin: update all", "Ende: b.dgn Rückgabewert 0" }, report);
            }
        }

        [Fact]
        public void Start_ExpandsFilterWithoutCaseAndRecursesOnlyWhenAsked_OnlyCheckedRowsWhenAnyIsChecked()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string a = t.Datei("d/a.dgn"), b = t.Datei("d/B.DGN"), x = t.Datei("d/x"), c = t.Datei("d/sub/c.dgn");
                Felder(f, t.MS, "", "", "", "");
                string d = Path.GetDirectoryName(a);
                var zeilen = Ctl<ListView>(f, "ListView1").Items;
                // A non-recursive upper-case filter matches both a.dgn and B.DGN, since matching
                // ignores case.
                Call(f, "AddFile", d, "*.DGN", false, "Befehlsdatei");
                // A recursive *.* row is expected to run a, B, sub/c and then x, the file without
                // an extension.
                Call(f, "AddFile", d, "*.*", true, "Befehlsdatei");
                // A missing folder gives a "nicht gefunden!" line in the list box and no run.
                Call(f, "AddFile", Path.Combine(t.Pfad, "fehlt"), "*.*", true, "Befehlsdatei");
                // Non-recursive c.dgn finds nothing, because that file lies only in sub.
                Call(f, "AddFile", d, "c.dgn", false, "Befehlsdatei");

                Call(f, "Button2_Click", f, EventArgs.Empty);
                // Substring(4) strips "ARG ". The drawing is the last logged line because these
                // rows pass no command file.
                Assert.Equal(new[] { a, b, a, b, c, x }, t.Aufrufe().Select(z => z.Last().Substring(4)));
                Assert.Contains(Path.Combine(t.Pfad, "fehlt") + " nicht gefunden!", Ctl<ListBox>(f, "ListBox_Report").Items.Cast<string>());

                // Deleting the log empties Aufrufe for the second run.
                File.Delete(t.Log);
                // Once any row is checked, only checked rows run, so just the first row's a and B
                // run again.
                zeilen[0].Checked = true;
                Call(f, "Button2_Click", f, EventArgs.Empty);
                Assert.Equal(new[] { a, b }, t.Aufrufe().Select(z => z.Last().Substring(4)));
            }
        }

        [Fact]
        public void Start_BuildsTheStepsOfEachToolKind()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string a = t.Datei("a.dgn"), befehle = t.Datei("befehle.txt", "fit view\nexit\n"), vorlage = t.Datei("vorlage.cfg", "GK=3\n");
                string ziel = Path.Combine(t.Pfad, "ziel");
                // The Befehlsdatei row passes its command file through the options as -s, so its
                // keyins are the file's lines.
                Felder(f, t.MS, "-s" + befehle, "", "", "");
                Call(f, "AddFile", t.Pfad, "a.dgn", false, "Befehlsdatei");
                // Without a leading *, each keyin gets its own run: "fit view; update all" gives
                // two runs, "fit view|exit" and "update all|exit", with the space after ';'
                // dropped.
                Felder(f, t.MS, "", "fit view; update all", "", "");
                Call(f, "AddFile", t.Pfad, "a.dgn", false, "KEYIN");
                // With a leading *, all keyins share one run: "fit view|update all|exit".
                Felder(f, t.MS, "", "*fit view; update all", "", "");
                Call(f, "AddFile", t.Pfad, "a.dgn", false, "KEYIN");
                Felder(f, t.MS, "", "abc.ma", "-p 1", "");
                Call(f, "AddFile", t.Pfad, "a.dgn", false, "MDL");
                // The parameters hold -BATCH="template", then # and a target folder.
                Felder(f, t.MS, "", "cc_ktrans", "-BATCH=\"" + vorlage + "\"#" + ziel, "");
                Call(f, "AddFile", t.Pfad, "a.dgn", false, "cc_ktrans");

                Call(f, "Button2_Click", f, EventArgs.Empty);

                var keyins = t.Aufrufe().Select(z => string.Join("|", z.Where(l => l.StartsWith("KEYIN")).Select(l => l.Substring(6)))).ToArray();
                // The cfg is written to TEMP, numbered 5 here, as the fifth queued row.
                string cfg = Path.Combine(t.Pfad, "cc_ktrans-tmp5.cfg");
                Assert.Equal(new[] { "fit view|exit", "fit view|exit", "update all|exit", "fit view|update all|exit", "mdl load abc.ma -p 1|exit",
                    "mdl load cc_ktrans -BATCH=\"" + cfg + "\"|exit" }, keyins);
                // The cfg copies the template's lines, then adds DGN_IN with the drawing, DGN_OUT
                // with the target folder plus the drawing's name, and EXEC. The keyin gets the cfg
                // path in place of the template's.
                Assert.Equal(new[] { "GK=3", "DGN_IN=" + a, "DGN_OUT=" + Path.Combine(ziel, "a.dgn") + "\"", "EXEC" }, File.ReadAllLines(cfg));
            }
        }

        [Fact]
        public void Start_ReportsAMissingProgramAFailedStepAndAnUnwritableReport()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                t.Datei("fehler.dgn");
                string fehlt = Path.Combine(t.Pfad, "ustation.exe");
                // Row 1 names a program that does not exist and reports to t.Report.
                Felder(f, fehlt, "", "", "", t.Report);
                Call(f, "AddFile", t.Pfad, "*.dgn", false, "MDL");
                // Row 2 reports into a folder that does not exist; its drawing fehler.dgn makes
                // the script exit with 2.
                Felder(f, t.MS, "", "", "", Path.Combine(t.Pfad, "kein", "report.csv"));
                Call(f, "AddFile", t.Pfad, "*.dgn", false, "MDL");
                // Row 3 is cc_ktrans with -BATCH but no # and no target folder.
                Felder(f, t.MS, "", "", "-BATCH=ohne_ziel.cfg", "");
                Call(f, "AddFile", t.Pfad, "*.dgn", false, "cc_ktrans");

                Call(f, "Button2_Click", f, EventArgs.Empty);

                // Only row 2 starts the program: row 1 has none, and row 3 stops before starting
                // it.
                Assert.Single(t.Aufrufe());
                // The report holds only row 1's line, because row 2's report cannot be written and
                // row 3 has none.
                Assert.EndsWith(";" + fehlt + " nicht gefunden!", File.ReadAllLines(t.Report).Single());
                var liste = Ctl<ListBox>(f, "ListBox_Report").Items.Cast<string>().ToList();
                Assert.Contains("Ende: fehler.dgn Rückgabewert 2", liste);
                // The unwritable report is named by its path, followed by ': ' and the error text.
                Assert.Contains(liste, z => z.StartsWith("Protokolldatei " + Path.Combine(t.Pfad, "kein", "report.csv") + ": "));
                // Row 3's failure is the last list entry and names the drawing.
                Assert.StartsWith(Path.Combine(t.Pfad, "fehler.dgn") + ": Fehler: ", liste.Last());
            }
        }

        [Fact]
        public void Report_ClearDeletesTheFileAndTheList_CheckNamesAMissingProgram()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                File.WriteAllText(t.Report, "alt\r\n");
                Felder(f, Path.Combine(t.Pfad, "ustation.exe"), "", "", "", t.Report);
                // Checking a missing program writes its path with "nicht gefunden!" to the list.
                Call(f, "Button_MSCheck_Click", f, EventArgs.Empty);
                Assert.Equal(Path.Combine(t.Pfad, "ustation.exe") + " nicht gefunden!", Ctl<ListBox>(f, "ListBox_Report").Items[0]);

                // Clear deletes the report file as well as emptying the list.
                Call(f, "Button_ReportClear_Click", f, EventArgs.Empty);
                Assert.False(File.Exists(t.Report));
                Assert.Empty(Ctl<ListBox>(f, "ListBox_Report").Items);

                Ctl<ComboBox>(f, "ComboBox_MicroStation").Text = t.MS;
                Call(f, "Button_MSCheck_Click", f, EventArgs.Empty);
                // With an existing program, the check leaves a single empty entry.
                Assert.Equal(new object[] { "" }, Ctl<ListBox>(f, "ListBox_Report").Items.Cast<object>());
            }
        }

        [Fact]
        public void Queue_DoubleClickCopiesTheRowBack_ClearRemovesTheCheckedRowsOrAll()
        {
            using (var f = new cc_batch.Form())
            {
                var zeilen = Ctl<ListView>(f, "ListView1").Items;
                Felder(f, "/ms/ustation.exe", "-WUa.ucf", "cc_rahmen", "-x", "/tmp/r.csv");
                Call(f, "AddFile", "/d", "a.dgn", false, "cc_rahmen");
                // Fields are emptied before the next two rows, so those rows carry empty settings.
                Felder(f, "", "", "", "", "");
                Call(f, "AddFile", "/d", "*.dgn", true, "KEYIN");
                Call(f, "AddFile", "/e", "*.dgn", true, "KEYIN");
                // Sub-item order: tool, folder, filter, recursion flag (0 here for false),
                // program, options, keyin, parameters, report.
                Assert.Equal(new[] { "cc_rahmen", "/d", "a.dgn", "0", "/ms/ustation.exe", "-WUa.ucf", "cc_rahmen", "-x", "/tmp/r.csv" }, zeilen[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                // The list's handle is created before selecting, through reflection because
                // CreateHandle is protected.
                typeof(Control).GetMethod("CreateHandle", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ctl<ListView>(f, "ListView1"), null);
                zeilen[0].Selected = true;
                // Double-click copies the selected row's settings back into the input fields.
                Call(f, "ListView1_DoubleClick", f, EventArgs.Empty);
                Assert.Equal(new[] { "cc_rahmen", "/ms/ustation.exe", "-WUa.ucf", "cc_rahmen", "-x", "/tmp/r.csv" },
                    new[] { "ComboBox_MDL", "ComboBox_MicroStation" }.Select(n => Ctl<ComboBox>(f, n).Text).Concat(new[] { "TextBox_MSParameter", "TextBox_MDL_Keyin", "TextBox_MDL_Opt", "TextBox_Report" }.Select(n => Ctl<TextBox>(f, n).Text)));

                // With rows checked, Clear removes just those; the next Clear, with none checked,
                // removes all.
                zeilen[0].Checked = zeilen[1].Checked = true;
                Call(f, "Button_Clear_Click", f, EventArgs.Empty);
                Assert.Equal("/e", zeilen.Cast<ListViewItem>().Single().SubItems[1].Text);
                Call(f, "Button_Clear_Click", f, EventArgs.Empty);
                Assert.Empty(zeilen);
            }
        }

        [Fact]
        public void Settings_ToolChoiceSetsTheKeyin_AConnectProgramRelabelsTheWorkspaceButtons()
        {
            using (var f = new cc_batch.Form())
            {
                var tool = Ctl<ComboBox>(f, "ComboBox_MDL");
                tool.Items.AddRange(new object[] { "Befehlsdatei", "cc_rahmen" });
                // Choosing a tool writes its name into the keyin box.
                tool.SelectedIndex = 1;
                Assert.Equal("cc_rahmen", Ctl<TextBox>(f, "TextBox_MDL_Keyin").Text);

                var ms = Ctl<ComboBox>(f, "ComboBox_MicroStation");
                ms.Items.AddRange(new object[] { @"C:\Program Files\Bentley\MicroStation\microstation.exe", @"C:\Program Files (x86)\Bentley\V8i\ustation.exe" });
                // The first program path checks CheckBox1 and relabels the two buttons to "Work-
                // space" and "Workset"; the second path restores UCF and PCF.
                ms.SelectedIndex = 0;
                Assert.True(Ctl<CheckBox>(f, "CheckBox1").Checked);
                Assert.Equal(new[] { "Work- space", "Workset" }, new[] { Ctl<Button>(f, "Button_UCF").Text, Ctl<Button>(f, "Button_PCF").Text });
                ms.SelectedIndex = 1;
                Assert.Equal(new[] { "UCF", "PCF" }, new[] { Ctl<Button>(f, "Button_UCF").Text, Ctl<Button>(f, "Button_PCF").Text });
            }
        }

        /// <summary>Eine INI mit zwei Varianten; V2 gilt für DWG-Dateien.</summary>
        static string Ini(Arbeitsordner t, string v1 = "") => t.Datei("cc_batch.ini",
            "[cc_batch\\Varianten]\r\nV1=Zeichnungen\r\nV2=DWG\r\n[MicroStation]\r\nalt=/alt/ustation.exe\r\n" +
            "[cc_batch\\V1]\r\nMicroStation=" + t.MS + "\r\nOptions=-WUa.ucf\r\nTool=KEYIN\r\nKeyin=*fit view;update all\r\nReportdatei=" + t.Report + "\r\n" + v1 +
            "[cc_batch\\V2]\r\nMicroStation=" + t.MS + "\r\nTool=MDL\r\nKeyin=dwg.ma\r\nExtensions=dxf,dwg\r\n");

        [Fact]
        public void Start_LoadsTheIniAndTheSwitches_BatstartRunsTheList()
        {
            using (var t = new Arbeitsordner())
            {
                string a = t.Datei("d/a.dgn"), c = t.Datei("d/sub/c.dgn");
                // INPUT_DIR, INPUT_FILTER and INPUT_REC give V1 a default queue row: *.dgn below
                // d, recursive.
                string ini = Ini(t, "INPUT_DIR=" + Path.GetDirectoryName(a) + "\r\nINPUT_FILTER=*.dgn\r\nINPUT_REC=1\r\n");
                // die Schalter werden an "/" getrennt: Pfade darin mit "\\" (MONO_IOMAP)
                var psi = new ProcessStartInfo("mono", "\"" + typeof(cc_batch.Form).Assembly.Location + "\" \"/INI=" + ini.Replace('/', '\\') +
                    "\" \"/DATEI=" + a.Replace('/', '\\') + "\" /MSPARA=-WUb.ucf /BATSTART") { UseShellExecute = false };
                // MONO_IOMAP=all lets Mono map the backslash paths back to real files.
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var p = Process.Start(psi))
                {
                    // Polls up to 600 × 100 ms until the report holds three End lines. Splitting
                    // at "Rückgabewert" gives one part more than there are occurrences, hence < 4.
                    for (int i = 0; i < 600 && (!File.Exists(t.Report) || File.ReadAllText(t.Report).Split(new[] { "Rückgabewert" }, 0).Length < 4); i++)
                        System.Threading.Thread.Sleep(100);
                    // The process is killed rather than awaited, because it keeps running after
                    // the batch.
                    p.Kill();
                }
                var aufrufe = t.Aufrufe();
                // Three runs: the INI's row gives a and c, then /DATEI adds a. z[1] is the drawing
                // because z[0] is the option.
                Assert.Equal(new[] { a, c, a }, aufrufe.Select(z => z[1].Substring(4)));
                // /MSPARA replaces the variant's -WUa.ucf, and the keyin "*fit view;update all"
                // runs in one call that ends with exit.
                Assert.Equal(new[] { "ARG -WUb.ucf", "KEYIN fit view", "KEYIN update all", "KEYIN exit" }, aufrufe[2].Where(z => !z.StartsWith("ARG /") && !z.StartsWith("ARG -s")));
            }
        }

        [Fact]
        public void Start_AnUnknownSwitchIsSkipped_AndDateiTakesAFolder()
        {
            using (var t = new Arbeitsordner())
            {
                string a = t.Datei("d/a.dgn"), e = t.Datei("e/e.dgn");
                t.Datei("d/sub/c.dgn");
                string ini = Ini(t, "INPUT_DIR=" + Path.GetDirectoryName(a) + "\r\nINPUT_FILTER=*.dgn\r\nINPUT_REC=1\r\n");
                var psi = new ProcessStartInfo("mono", "\"" + typeof(cc_batch.Form).Assembly.Location + "\" \"/INI=" + ini.Replace('/', '\\') +
                    "\" \"/DATEI=" + Path.GetDirectoryName(e).Replace('/', '\\') + "\" /UNBEKANNT /BATSTART") { UseShellExecute = false };
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var p = Process.Start(psi))
                {
                    for (int i = 0; i < 300 && !p.HasExited && (!File.Exists(t.Report) || File.ReadAllText(t.Report).Split(new[] { "Rückgabewert" }, 0).Length < 4); i++)
                        System.Threading.Thread.Sleep(100);
                    // The program must still be running, which shows that the unknown switch did
                    // not end it.
                    Assert.False(p.HasExited);
                    p.Kill();
                }
                Assert.Equal(new[] { "Ende: a.dgn Rückgabewert 0", "Ende: c.dgn Rückgabewert 0", "Ende: e.dgn Rückgabewert 0" },
                    File.ReadAllLines(t.Report).Select(z => z.Substring(20)).Where(z => z.StartsWith("Ende:")));
            }
        }

        [Fact]
        public void Queue_DroppingFiles_KeepsOneRowForTheVariantsInputFolder()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string a = t.Datei("a.dgn"), b = t.Datei("b.DWG");
                string ini = Ini(t, "INPUT_DIR=" + t.Pfad + "\r\nINPUT_FILTER=*.dgn\r\nINPUT_REC=0\r\n");
                // INI_Name is a static field of ProgSettings, set before the drop so that the drop
                // handler uses this INI.
                typeof(cc_batch.Form).Assembly.GetType("cc_batch.ProgSettings").GetField("INI_Name").SetValue(null, ini);
                // Loading the variants with INPUT_DIR set gives the queue its default *.dgn row.
                Call(f, "INI_Varianten", ini);
                Call(f, "ListView1_DragDrop", f, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { a, b }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                var zeilen = Ctl<ListView>(f, "ListView1").Items.Cast<ListViewItem>().Select(z => z.SubItems[2].Text);
                // The default row stays first, and each dropped file adds its own row with its
                // name as filter, even though a.dgn also matches *.dgn.
                Assert.Equal(new[] { "*.dgn", "a.dgn", "b.DWG" }, zeilen);
            }
        }

        [Fact]
        public void Queue_DroppedFilesTakeTheVariantOfTheirExtension()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string ini = Ini(t), a = t.Datei("a.dgn"), b = t.Datei("b.DWG");
                typeof(cc_batch.Form).Assembly.GetType("cc_batch.ProgSettings").GetField("INI_Name").SetValue(null, ini);
                Call(f, "INI_Varianten", ini);
                var daten = new DataObject(DataFormats.FileDrop, new[] { a, b });
                Call(f, "ListView1_DragDrop", f, new DragEventArgs(daten, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                var zeilen = Ctl<ListView>(f, "ListView1").Items.Cast<ListViewItem>().Select(z => string.Join("|", z.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                // a.dgn takes V1, and b.DWG takes V2 because its extension is listed in V2's
                // Extensions, ignoring case. Each row carries its variant's settings, and V2 has
                // no options, parameters or report.
                Assert.Equal(new[] { "KEYIN|" + t.Pfad + "|a.dgn|0|" + t.MS + "|-WUa.ucf|*fit view;update all||" + t.Report,
                    "MDL|" + t.Pfad + "|b.DWG|0|" + t.MS + "||dwg.ma||" }, zeilen);
                // After the drop, the input fields show V1's keyin.
                Assert.Equal("*fit view;update all", Ctl<TextBox>(f, "TextBox_MDL_Keyin").Text);
            }
        }

        [Fact]
        public void Configuration_SavesTheFieldsUnderTheVariant_AndReadsThemBack()
        {
            using (var t = new Arbeitsordner())
            using (var f = new cc_batch.Form())
            {
                string ini = Ini(t);
                // INI_Varianten returns true for a file with variants, and the combobox lists each
                // variant as key and name.
                Assert.True((bool)Call(f, "INI_Varianten", ini));
                Assert.Equal(new[] { "V1 - Zeichnungen", "V2 - DWG" }, Ctl<ComboBox>(f, "ComboBox_Variante").Items.Cast<object>().Select(i => i.ToString()));
                // The program list holds the entry from the INI's program section and t.MS once,
                // although both variants name it.
                Assert.Equal(new[] { "/alt/ustation.exe", t.MS }, Ctl<ComboBox>(f, "ComboBox_MicroStation").Items.Cast<string>());
                Felder(f, "/neu/ustation.exe", "-WUn.ucf", "neu.ma", "-n", "/tmp/n.csv");
                Ctl<ComboBox>(f, "ComboBox_MDL").Text = "MDL";
                // INI_Save writes the current fields to V2's section.
                Call(f, "INI_Save", ini, "V2");

                // Loading V1 checks that saving V2 left V1 unchanged.
                Call(f, "INI_Load", ini, "V1");
                Assert.Equal("KEYIN", Ctl<ComboBox>(f, "ComboBox_MDL").Text);
                Call(f, "INI_Load", ini, "V2");
                Assert.Equal(new[] { "MDL", "/neu/ustation.exe", "-WUn.ucf", "neu.ma", "-n", "/tmp/n.csv" },
                    new[] { "ComboBox_MDL", "ComboBox_MicroStation" }.Select(n => Ctl<ComboBox>(f, n).Text).Concat(new[] { "TextBox_MSParameter", "TextBox_MDL_Keyin", "TextBox_MDL_Opt", "TextBox_Report" }.Select(n => Ctl<TextBox>(f, n).Text)));
                // Keys the form does not edit, such as Extensions, survive the save.
                Assert.Contains("Extensions=dxf,dwg", File.ReadAllText(ini));
            }
        }
    }
}
