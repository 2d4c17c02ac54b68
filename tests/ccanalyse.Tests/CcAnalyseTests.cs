/*
 * Exercises the cc_analyse window FormMain and its CUpdateTools helper against a temporary folder
 * tree built by Components. The tests cover reading version numbers for each file kind, matching
 * name patterns, scanning folders given as arguments or through a config file, colouring
 * same-named files, opening a folder in the explorer, parsing and comparing a downloaded update
 * list, and clearing results. Private members of FormMain are reached by reflection through Get
 * and Call, so renaming a field or handler there breaks these tests by name. Start must run before
 * any Get or Call, because form stays null until then.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using calmeno.NorvidexControls;
using cc_analyse;
using Xunit;

// cc.dll's variable store is static, and all tests drive WinForms on their own thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ccanalyse.Tests
{
    /// <summary>A folder of cc components, one of each file kind, in sub folders a, a/lib, b, b/tools.</summary>
    public sealed class Components : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder name from a new GUID, so runs do not share files;
        /// Dispose removes the whole folder again.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "cc_analyse_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Last-write time given to files that carry no version; the tests expect VersionNr as that
        /// day in day.month.year form and LastWriteTime with the time added.
        /// </summary>
        public static readonly DateTime MdbDate = new DateTime(2020, 2, 1, 12, 0, 0);

        /// <summary>
        /// Creating a/lib and b/tools also creates a and b. Three files named cc_assert.dll are
        /// placed so that one name occurs with two versions: two copies of the xUnit assertion
        /// assembly and one copy of the assembly holding cc_tools, which the tests expect to read
        /// as 00.00.00.00.
        /// </summary>
        public Components()
        {
            Directory.CreateDirectory(P("a/lib"));
            Directory.CreateDirectory(P("b/tools"));
            string assert = typeof(Assert).Assembly.Location;   // Dateiversion 2.9.3, "xUnit.net Assertion Library"
            File.Copy(assert, P("a/lib/cc_assert.dll"));
            File.Copy(assert, P("b/cc_assert.dll"));
            File.Copy(typeof(cc_tools).Assembly.Location, P("b/tools/cc_assert.dll"));   // cc.dll: 0.0.0.0
            // Neither notcc.dll nor b/other.txt is expected in any scan result, because the
            // default pattern does not match them.
            File.Copy(assert, P("a/lib/notcc.dll"));
            File.WriteAllBytes(P("a/CC_MAKRO.MVBA"), Encoding.UTF7.GetBytes("Kopf$§Text mit 1.2.3.4, länger als 20$§01.02.03.04$§9.9.9.9"));
            File.WriteAllBytes(P("a/cc_app.ma"), new byte[] { 1, 2, 0xfa, 0xce, 5, 6, 7, 8, 0, 0 }.Concat(Encoding.UTF8.GetBytes("Meine App")).Concat(new byte[60]).ToArray());
            // The content holds no version, so the last-write time set on the next line becomes
            // the version.
            File.WriteAllText(P("b/tools/cc_daten.mdb"), "keine Version");
            File.SetLastWriteTime(P("b/tools/cc_daten.mdb"), MdbDate);
            File.WriteAllText(P("b/other.txt"), "");
        }

        /// <summary>
        /// Turns a slash-separated relative path into an absolute one under Root using the platform
        /// separator, so paths in the tests read the same on every OS.
        /// </summary>
        public string P(string relative) { return Path.Combine(Root, relative.Replace('/', Path.DirectorySeparatorChar)); }
        /// <summary>
        /// Errors while deleting are swallowed so that a failed cleanup does not fail the test.
        /// </summary>
        public void Dispose() { try { Directory.Delete(Root, true); } catch { } }
    }

    /// <summary>
    /// xUnit creates one instance per test, so each test gets a fresh Components folder and at most
    /// one form.
    /// </summary>
    public class CcAnalyseTests : IDisposable
    {
        readonly Components c = new Components();
        /// <summary>
        /// Set by Start; it stays null in tests that only call CUpdateTools, which is why Dispose
        /// uses ?.
        /// </summary>
        FormMain form;

        public void Dispose() { form?.Dispose(); c.Dispose(); }

        /// <summary>Starts the window as Main does; Shown scans the folders given.</summary>
        FormMain Start(params string[] args)
        {
            form = new FormMain(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Reads a private instance field of the current form by name; a misspelt name gives a null
        /// FieldInfo and therefore a NullReferenceException.
        /// </summary>
        T Get<T>(string field) { return (T)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form); }
        /// <summary>
        /// Invokes a private instance method; any exception it throws arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        object Call(string method, params object[] args) { return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args); }
        /// <summary>
        /// A snapshot of the grid rows at the moment of reading; rows added later are not in it.
        /// </summary>
        DataGridViewRow[] Rows { get { return Get<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().ToArray(); } }
        NorvidexStatusBar.cc_Message[] Messages { get { return Get<NorvidexStatusBar>("norvidexStatusBar").GetMessages(); } }
        /// <summary>
        /// Cuts Root off and turns backslashes into slashes, e.g. Root + "\a\lib" becomes "/a/lib";
        /// the path must start with Root.
        /// </summary>
        string Rel(string path) { return path.Substring(c.Root.Length).Replace('\\', '/'); }
        static string RowText(DataGridViewRow r) { return r.Cells[0].Value + "|" + r.Cells[1].Value; }

        /// <summary>
        /// Collects the UpdateFileInfo tags of a node's whole subtree: children first, the node's
        /// own tag last. Untagged nodes such as folder nodes add nothing.
        /// </summary>
        static CUpdateTools.UpdateFileInfo[] Files(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().SelectMany(Files).Concat(node.Tag == null ? new CUpdateTools.UpdateFileInfo[0] : new[] { (CUpdateTools.UpdateFileInfo)node.Tag }).ToArray();
        }

        [Fact]
        public void VersionReading_EachFileKind()
        {
            var dll = CUpdateTools.GetFileInfos(c.P("a/lib/cc_assert.dll"));
            // The file version 2.9.3 is padded to four two-digit parts, and ParentFolder is the
            // directory's own name, not its path.
            Assert.Equal(new[] { "02.09.03.00", "xUnit.net Assertion Library", "lib" }, new[] { dll.VersionNr, dll.Description, dll.ParentFolder });
            Assert.Equal("00.00.00.00", CUpdateTools.GetVersionNr(c.P("b/tools/cc_assert.dll")));
            // MVBA: das erste Stück zwischen "$§" mit höchstens 20 Zeichen, das wie a.b.c.d aussieht
            Assert.Equal("01.02.03.04", CUpdateTools.GetVersionNr(c.P("a/CC_MAKRO.MVBA")));
            var ma = CUpdateTools.GetFileInfos(c.P("a/cc_app.ma"));
            Assert.Equal(new[] { "05.06.07.08", "Meine App" }, new[] { ma.VersionNr, ma.Description });
            // ohne Versionsangabe gilt das Datum der Datei
            var mdb = CUpdateTools.GetFileInfos(c.P("b/tools/cc_daten.mdb"));
            Assert.Equal(new[] { "01.02.2020", "01.02.2020 12:00:00" }, new[] { mdb.VersionNr, mdb.LastWriteTime });
            // A file that ends shortly after the four version bytes still yields them: 1 2 3 4
            // gives 01.02.03.04.
            File.WriteAllBytes(c.P("b/kurz.ma"), new byte[] { 0xfa, 0xce, 1, 2, 3, 4, 0, 0, 65 });
            File.SetLastWriteTime(c.P("b/kurz.ma"), Components.MdbDate);
            Assert.Equal("01.02.03.04", CUpdateTools.GetFileInfos(c.P("b/kurz.ma")).VersionNr);
            // With only one byte after the marker, the reader falls back to the file date. The
            // date is set again on the next line because rewriting the file changed it.
            File.WriteAllBytes(c.P("b/kurz.ma"), new byte[] { 0xfa, 0xce, 1 });
            File.SetLastWriteTime(c.P("b/kurz.ma"), Components.MdbDate);
            Assert.Equal("01.02.2020", CUpdateTools.GetFileInfos(c.P("b/kurz.ma")).VersionNr);
        }

        [Fact]
        public void PatternMatch_CommaSeparatedWildcards_IgnoreCase()
        {
            // A started form is needed because MatchesPattern is an instance method and the
            // default pattern is read from the toolbar box.
            Start();
            string standard = Get<ToolStripTextBox>("toolStripTextBox_SearchPattern").Text;
            Func<string, string, bool> match = (name, pattern) => (bool)Call("MatchesPattern", name, pattern);
            Assert.True(match("CC_MAKRO.MVBA", standard));
            Assert.True(match("cc_app.ma", standard));
            // The default pattern matches names regardless of case, but cc_app.mab fails, so an
            // extension in the pattern must match in full.
            Assert.False(match("notcc.dll", standard));
            Assert.False(match("cc_app.mab", standard));
            // nur an ',' getrennt: das Leerzeichen gehört zum nächsten Muster
            Assert.False(match("cc_app.ma", "cc*.dll, cc*.ma"));
        }

        [Fact]
        public void StartArguments_AreScannedIntoTreeAndTable()
        {
            string missing = c.P("gibtsnicht");
            // The root is passed twice to check duplicate handling, and a missing folder is passed
            // to check error reporting.
            Start(c.Root, c.Root, missing);

            TreeNode[] roots = Get<TreeView>("norvidexTreeView").Nodes.Cast<TreeNode>().ToArray();
            // Each argument becomes its own root node, duplicates included; the missing folder
            // gets none.
            Assert.Equal(new[] { c.Root, c.Root }, roots.Select(n => n.Text));
            // Ordnerknoten nach ihrem letzten Namensteil geordnet
            Assert.Equal(new[] { "/a", "/b", "/a/lib", "/b/tools" }, roots[0].Nodes.Cast<TreeNode>().Select(n => Rel(n.Text)));
            // The third child is a/lib. Its only file is cc_assert.dll, since notcc.dll fails the
            // pattern.
            Assert.Equal(new[] { "/a/lib/cc_assert.dll" }, Files(roots[0].Nodes[2]).Select(f => Rel(f.File)));

            // die Tabelle nennt jede Datei nur einmal, auch wenn der Ordner zweimal durchsucht wird
            Assert.Equal(new[] { "cc_app.ma|05.06.07.08", "cc_assert.dll|02.09.03.00", "cc_assert.dll|02.09.03.00", "cc_assert.dll|00.00.00.00", "cc_daten.mdb|01.02.2020", "CC_MAKRO.MVBA|01.02.03.04" },
                Rows.OrderBy(r => r.Cells[0].Value.ToString(), StringComparer.OrdinalIgnoreCase).ThenByDescending(r => r.Cells[1].Value.ToString()).Select(RowText));
            // The missing folder is reported as an error with its path as description, while the
            // other arguments are still scanned.
            Assert.Contains(Messages, m => m.icon == NorvidexStatusBar.MessageErrorLevel.Error && m.Message == "Ordner nicht gefunden!" && m.Description == missing);
        }

        [Fact]
        public void SearchInConfig_ScansTheFoldersOfItsVariables()
        {
            string cfg = c.P("cc.cfg");
            // CC_LIB names a folder, CC_DATEI builds a file path from $(CC_LIB) plus relative
            // steps, and CC_FEHLT names a folder that does not exist.
            File.WriteAllText(cfg, "[Pfade]\r\nCC_LIB=" + c.P("a") + "/lib\r\nCC_DATEI=$(CC_LIB)/../../b/tools/cc_daten.mdb\r\nCC_FEHLT=" + c.P("gibtsnicht") + "\r\n");
            Start();
            Call("SearchFromConfig", cfg);

            TreeNode root = Get<TreeView>("norvidexTreeView").Nodes.Cast<TreeNode>().Single();
            // The root node carries the config file's name, not its path, and has one child per
            // variable in file order.
            Assert.Equal("cc.cfg", root.Text);
            Assert.Equal(new[] { "CC_LIB", "CC_DATEI", "CC_FEHLT" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // The tooltip shows the value with $(CC_LIB) replaced, but the .. segments are left as
            // written.
            Assert.Equal(c.P("a") + "/lib/../../b/tools/cc_daten.mdb", root.Nodes[1].ToolTipText);
            Assert.Equal(new[] { "cc_assert.dll" }, Files(root.Nodes[0]).Select(f => f.FileName));
            // eine Variable, die auf eine Datei zeigt, lässt deren Ordner durchsuchen
            Assert.Equal(new[] { "cc_assert.dll", "cc_daten.mdb" }, Files(root.Nodes[1]).Select(f => f.FileName).OrderBy(n => n));
            // A missing folder gives an empty node and no error node.
            Assert.Empty(root.Nodes[2].Nodes);
            // Three rows: cc_assert.dll from a/lib, and cc_assert.dll and cc_daten.mdb from
            // b/tools.
            Assert.Equal(3, Rows.Length);

            // A missing config file is reported in the status bar rather than thrown.
            Call("SearchFromConfig", c.P("fehlt.cfg"));
            Assert.Contains(Messages, m => m.icon == NorvidexStatusBar.MessageErrorLevel.Error && m.Message == "Datei nicht gefunden!");
        }

        [Fact]
        public void SearchSame_ColoursTheSameFileBySameOrOtherVersion()
        {
            Start(c.Root);
            // Flattens the tree to the file nodes below the folder nodes of the single root.
            var nodes = Get<TreeView>("norvidexTreeView").Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToArray();
            Func<string, TreeNode> node = rel => nodes.Single(n => Rel(((CUpdateTools.UpdateFileInfo)n.Tag).File) == rel);
            // Sets the right-clicked node directly, because the handler reads that field instead
            // of its sender.
            typeof(FormMain).GetField("_rightClickNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, node("/a/lib/cc_assert.dll"));
            Call("TreeView_CM_SearchSame", null, EventArgs.Empty);

            Assert.Equal(Color.Green, node("/a/lib/cc_assert.dll").BackColor);
            Assert.Equal(Color.Green, node("/b/cc_assert.dll").BackColor);
            Assert.Equal(Color.Red, node("/b/tools/cc_assert.dll").BackColor);
            // Nodes with another name keep the default BackColor, whose alpha is 0.
            Assert.Equal(0, node("/a/cc_app.ma").BackColor.A);
            // The count includes the clicked node itself: three occurrences, one of them with a
            // different version.
            Assert.Equal("3 Vorkommen gefunden|1 mit anderer Version", Messages.Select(m => m.Message + "|" + m.Description).First());

            // eine Datei ohne zweites Vorkommen: die Farben werden gelöscht, keine Meldung
            typeof(FormMain).GetField("_rightClickNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, node("/a/cc_app.ma"));
            Call("TreeView_CM_SearchSame", null, EventArgs.Empty);
            Assert.All(nodes, n => Assert.Equal(0, n.BackColor.A));
            // The first message is still the one from the previous search, which shows that no new
            // message was added.
            Assert.Equal("3 Vorkommen gefunden", Messages.First().Message);
        }

        [Fact]
        public void OpenInExplorer_HandsTheRowsFolderToExplorer()
        {
            // PATH gets a folder whose explorer.exe is a shell script that writes its arguments to
            // explorer.txt; the original PATH is restored in finally.
            string bin = c.P("path"), output = c.P("explorer.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\nprintf '%s' \"$*\" > '" + output + "'\n");
            // The script needs the execute bit to be started through PATH.
            Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                Start(c.P("a/lib"));
                var grid = Get<DataGridView>("dataGridView1");
                // Selects the first row, which is the only file in a/lib.
                grid.CurrentCell = grid[0, 0];
                Call("DataGrid_CM_OpenInExplorer", null, EventArgs.Empty);
                // The explorer is started without waiting for it, so the test polls up to 100 × 50
                // ms and then waits another 100 ms so that printf has finished writing.
                for (int i = 0; i < 100 && !File.Exists(output); i++) Thread.Sleep(50);
                Thread.Sleep(100);
                // The argument is the folder of the row's file, not the file itself.
                Assert.Equal(c.P("a/lib"), File.ReadAllText(output));
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        /// <summary>
        /// Lines before any [program] header belong to no program, and each entry is
        /// name;folder;version;description;time. Blank lines are skipped, and both CRLF and LF line
        /// ends occur.
        /// </summary>
        const string List = "cc_ohne.dll;bin;1.0;;\r\n[Programm A]\r\ncc_assert.dll;lib;02.09.03.00;xUnit.net Assertion Library;01.01.2020 10:00:00\r\n"
            + "CC_MAKRO.MVBA;a;01.02.03.09;;01.01.2020 10:00:00\r\ncc_daten.mdb;tools;03.04.2019;;01.02.2020 08:00:00\r\n\r\n"
            + "[Programm B]\ncc_assert.dll;tools;02.09.04.00;anders;01.01.2020 10:00:00\n";

        [Fact]
        public void UpdateList_ParsesProgramsAndLines()
        {
            var infos = CUpdateTools.GetFileInfosFromList(List);
            Assert.Equal(new[] { "|cc_ohne.dll|bin|1.0", "Programm A|cc_assert.dll|lib|02.09.03.00", "Programm A|CC_MAKRO.MVBA|a|01.02.03.09", "Programm A|cc_daten.mdb|tools|03.04.2019", "Programm B|cc_assert.dll|tools|02.09.04.00" },
                infos.Select(i => i.Program + "|" + i.FileName + "|" + i.ParentFolder + "|" + i.VersionNr));
            // The fifth entry takes its description and time from its last two fields.
            Assert.Equal(new[] { "anders", "01.01.2020 10:00:00" }, new[] { infos[4].Description, infos[4].LastWriteTime });
        }

        static int FreePort()
        {
            // Binding to port 0 lets the OS choose an unused loopback port, which is then
            // released. Another process could take it before the test uses it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void CheckUpdate_ComparesEachRowWithTheDownloadedList()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            // The listener answers exactly one request with List and is disposed once the click
            // handler returns, so the test expects the comparison to be finished by then.
            using (var http = new HttpListener())
            {
                http.Prefixes.Add(url);
                http.Start();
                new Thread(() =>
                {
                    var ctx = http.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes(List);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }) { IsBackground = true }.Start();
                // UpdateListUrl is static and stays set for later tests, so each update test
                // assigns its own.
                FormMain.UpdateListUrl = url + "cc_tools_FileVersionDocument.csv";
                Start(c.Root);
                Call("checkUpdateToolStripMenuItem_Click", null, EventArgs.Empty);
            }

            Func<string, DataGridViewCell> cell = rel => Rows.Single(r => Rel(((CUpdateTools.UpdateFileInfo)r.Cells[0].Tag).File) == rel).Cells[1];
            Assert.Equal(Color.Orange, cell("/a/cc_app.ma").Style.BackColor);
            Assert.Equal(Color.Red, cell("/a/CC_MAKRO.MVBA").Style.BackColor);
            Assert.Equal(Color.Red, cell("/b/tools/cc_assert.dll").Style.BackColor);
            // eine Datumsversion vom selben Tag wie die Liste gilt als aktuell
            Assert.True(cell("/b/tools/cc_daten.mdb").Style.BackColor.IsEmpty);
            // a/lib/cc_assert.dll matches Programm A exactly, but Programm B lists a newer version
            // in another folder with another description; the tooltip names each finding.
            string tip = cell("/a/lib/cc_assert.dll").ToolTipText;
            Assert.Equal(Color.Red, cell("/a/lib/cc_assert.dll").Style.BackColor);
            Assert.StartsWith("Identische Version in Programm [Programm A]", tip);
            Assert.Contains("Version 02.09.04.00 von Programm [Programm B]", tip);
            Assert.Contains("[lib] konnte nicht genau dem Programm [Programm B] im Ordner [tools]", tip);
            Assert.Contains("Die Beschreibung der DLL hat sich geändert.", tip);
            // Five of the six rows need an update: every row except cc_daten.mdb, the unlisted
            // cc_app.ma included.
            Assert.Equal("Versionsvergleich abgeschlossen|5 Dateien benötigen ein Update", Messages.Select(m => m.Message + "|" + m.Description).First());
        }

        [Fact]
        public void CheckUpdate_WithoutServer_ReportsTheError()
        {
            // Nothing listens on the chosen port, so the download fails.
            FormMain.UpdateListUrl = "http://127.0.0.1:" + FreePort() + "/cc_tools_FileVersionDocument.csv";
            Start(c.Root);
            Call("checkUpdateToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("Fehler", Messages.First().Message);
            Assert.StartsWith("Aktuelle Dateiversionen konnten nicht bezogen werden.", Messages.First().Description);
            // After a failed download no cell is coloured.
            Assert.All(Rows, r => Assert.True(r.Cells[1].Style.BackColor.IsEmpty));
        }

        [Fact]
        public void ClearResults_EmptiesTreeTableAndMessages()
        {
            Start(c.Root);
            Assert.NotEmpty(Rows);
            // Clearing is checked on a form that has already scanned a folder, so tree, table and
            // messages all start non-empty.
            Call("clearResultsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Empty(Get<TreeView>("norvidexTreeView").Nodes);
            Assert.Empty(Rows);
            Assert.Empty(Messages);
        }
    }
}
