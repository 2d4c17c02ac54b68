/*
 * Drives the norlera import add-in end to end. Each test writes a variant ini, a code table, a tag
 * file, coordinate files and a cell library into a new temporary tree. It then loads the add-in
 * through host key-ins and works the panel through private fields and methods reached by
 * reflection. Modal windows are answered by a WinForms timer ticking in their message loop.
 * Results are read back from the host's design file and key-in list. Reading rules are also
 * checked directly through the import window, without drawing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using norlera.IniManager;
using Ustation;
using Xunit;

// WinForms unter Mono verträgt keine Fenster auf mehreren Threads zugleich
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace norlera.Tests
{
    /// <summary>
    /// Drives the add-in norlera in the host stand-in. Its licence check refuses (cc_license.dll is absent), so each job
    /// starts with `mdl load norlera` and then runs what StartAddin does after a granted licence.
    /// </summary>
    public class NorleraTests : IDisposable
    {
        /// <summary>
        /// Three variants, one per read technique: TRENN splits lines on a separator, SPALTEN cuts
        /// columns by its TABS rows, and GSI picks words by id. The constructor replaces DATA with
        /// the data folder. $(CC_DEF) is left for the add-in to expand.
        /// </summary>
        const string Ini = @"[norlera]
DEFAULTSCALE=1000
[norlera\SCALES]
0=500
1=1000
2=2000
[norlera\Variants]
TRENN=Trennzeichen
SPALTEN=Spalten
GSI=Leica GSI
[norlera\TRENN]
Path=DATA
Filefilter=txt
ReportFile=1
GroupElements=1
NamedGroup=1
NamedGroupName=Import
Headlines=1
ParameterArray=C,R,H,Z,K
Separator="";""
AutomaticSkipBadPoints=1
Code_CSV=$(CC_DEF)norlera/codes.csv
Tag_INI=$(CC_DEF)norlera/tags.ini
Log_Path=$(CC_DEF)log/
MSStartCommand=norlera start
MSEndCommand=norlera ende
[norlera\TRENN\ELEMENTS]
0=POINT;;;;;Punkte;3
1=TEXT;P_C;1;1;0;Texte;2;;;;;TAG=Punkt
2=CODE;_K;;;;;;;;;
3=LINE;_C;;;;Linien
[norlera\SPALTEN]
Path=DATA
Filefilter=dat
Headlines=1
CoordReadTechnique=1
AutomaticSkipBadPoints=1
[norlera\SPALTEN\TABS]
0=DEL;1;1
1=C;1;3
2=R;5;12
3=H;14;21
4=Z;23;26
[norlera\SPALTEN\ELEMENTS]
0=TEXTM;_C_#_Z;;;;Spalten
[norlera\GSI]
Path=DATA
Filefilter=gsi
CoordReadTechnique=2
AutomaticSkipBadPoints=1
[norlera\GSI\GSI]
0=C;11;PayloadAsText
1=R;81;AsNumber
2=H;82;AsNumber
3=Z;83;AsNumber
[norlera\GSI\ELEMENTS]
0=CIRCLE;;;;;GSI;4;;;2
1=KEYIN;punkt _C
";

        readonly string root = Path.Combine(Path.GetTempPath(), "norlera_" + Guid.NewGuid().ToString("N"));
        readonly string def, user, data;
        /// <summary>
        /// The add-in assembly, reached through a type it exports, so its internal types can be
        /// looked up by name.
        /// </summary>
        static readonly Assembly Addin = typeof(Kor2CadUserControl).Assembly;

        public NorleraTests()
        {
            def = Dir("def");
            user = Dir("user");
            data = Dir("data");
            Dir("def/log");
            Dir("def/norlera");
            // Each Path= then points at this test's own data folder.
            File.WriteAllText(def + "norlera/norlera.ini", Ini.Replace("DATA", data));
            // Code table with a header row. SCH* matches by pattern, the scale column uses a
            // decimal comma (1,5), and the * row turns a code that isn't listed into a key-in with
            // _K replaced by the code, e.g. XYZ becomes "unbekannt XYZ".
            File.WriteAllText(def + "norlera/codes.csv", "Code;Typ;Text;dR;dH;dZ;Ebene;Farbe;Stil;Gewicht;Skala\nBAUM;SYMBOL;Baum;;;;Baeume;2\nSCH*;CIRCLE;;;;;Schacht;1;;;1,5\n*;KEYIN;unbekannt _K\n");
            // The Punkt tag set fills Nummer from the point number C and Hoehe from the height Z.
            File.WriteAllText(def + "norlera/tags.ini", "[Punkt]\nNummer=C\nHoehe=Z\n");
            // Row 2 has a decimal comma (110,5), row 3 a code that isn't in the table, and row 4
            // zero R and H values, which AutomaticSkipBadPoints drops with a warning.
            File.WriteAllText(data + "punkte.txt", "Nr;Rechts;Hoch;Hoehe;Code\n1;100.0;200.0;10.0;BAUM\n2;110,5;200.0;11.0;SCH1\n3;120.0;210.0;12.0;XYZ\n4;0;0;0;BAUM\n");
            File.WriteAllText(data + "spalten.dat", "PNR  RECHTS   HOCH     HOEHE\nA11  300.000  400.000  5.0\nA12  310.000  410.000  6.0\n");
            File.WriteAllText(data + "mess.gsi", "110001+0000A101 81..00+00500000 82..00+00600000 83..00+00001500\n110002+0000A102 81..00+00510000 82..00+00610000 83..00+00001600\n");
            Host.Variables["CC_DEF"] = def;
            Host.Variables["CC_DEF_USER"] = user;
            // The add-in's own norlera.log is expected here, in the root folder, by the licence
            // and info tests.
            Host.Variables["MS_TMP"] = root + "/";
            // Cell Baum has an ellipse at the origin and a line from 0,-1,0 to 0,1,0; placed at a
            // point, its children are shifted by that point.
            File.WriteAllText(root + "/zellen.cel", "model name=Baum\nelement id=1 type=Ellipse pts=\"0,0,0\" r1=1 r2=1\nelement id=2 type=Line pts=\"0,-1,0 0,1,0\"\n");
            // A new, empty design file per test, with the cell library and the Punkt tag set whose
            // two definitions match tags.ini.
            Host.Dgn = DgnData.New(null);
            Host.Dgn.Active["celllib"] = root + "/zellen.cel";
            Host.Dgn.Add(new Entry { Kind = "tagset", Name = "Punkt" });
            Host.Dgn.Add(new Entry { Kind = "tagdef", Name = "Nummer", Props = { { "set", "Punkt" }, { "type", "1" } } });
            Host.Dgn.Add(new Entry { Kind = "tagdef", Name = "Hoehe", Props = { { "set", "Punkt" }, { "type", "5" } } });
            Host.Keyins.Clear();
        }

        string Dir(string name)
        {
            // Paths are built with "/" throughout, so these tests assume a Unix-style file system.
            string d = Path.Combine(root, name) + "/";
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// PATH as it was before Editor changed it; it stays null unless Editor ran, and Dispose
        /// restores it.
        /// </summary>
        string path;

        /// <summary>Puts a notepad.exe on PATH that writes the file it is given into the returned file.</summary>
        string Editor()
        {
            string bin = Dir("bin"), opened = root + "/opened.txt";
            // A shell script that writes all its arguments, with no trailing newline, into the
            // returned file. The tests can then compare the exact path the add-in asked the editor
            // to open.
            File.WriteAllText(bin + "notepad.exe", "#!/bin/sh\nprintf %s \"$*\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + bin + "notepad.exe").WaitForExit();
            path = Environment.GetEnvironmentVariable("PATH");
            // Put first on PATH so this script is found before any other program of the same name.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            return opened;
        }

        static string Wait(string file)
        {
            // Polls up to 50 times at 100 ms, about five seconds, because the editor runs as a
            // separate process. If the file still doesn't exist, ReadAllText throws.
            for (int i = 0; i < 50 && !File.Exists(file); i++) System.Threading.Thread.Sleep(100);
            return File.ReadAllText(file);
        }

        public void Dispose()
        {
            // Restored first, so later tests don't start the editor script.
            if (path != null) Environment.SetEnvironmentVariable("PATH", path);
            if (Host.AddIns.ContainsKey("norlera")) Host.Keyin("mdl unload norlera");
            // Closes every form still open; the list is copied first because closing a form
            // changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Host.Variables.Clear();
            try { Directory.Delete(root, true); } catch { }
        }

        // ---- helpers ----

        static T F<T>(object o, string name)
        {
            // Reads a field by name, whatever its access; the cast fails if the field holds a
            // different type.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // Unwraps TargetInvocationException, so a test sees the exception the method itself
            // threw.
            try { return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Runs act; each modal window that opens meanwhile goes to the next answer, which must close it.</summary>
        static void Modal(Action act, params Action<Form>[] answers) { Modal(act, f => true, answers); }

        /// <summary>The same; a window is answered once ready says it is (e.g. done with reading, which pumps messages).</summary>
        static void Modal(Action act, Func<Form, bool> ready, params Action<Form>[] answers)
        {
            // Forms already open before act are treated as answered, so only windows that act
            // opens count.
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The newest modal, visible window that hasn't been answered yet.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !seen.Contains(x));
                // Nothing happens on this tick when no window waits, the answers are used up, or
                // ready refuses. A refused window is tried again on the next tick, not skipped.
                if (f == null || next >= answers.Length || !ready(f)) return;
                // Marked before answering, so a window that takes longer to close isn't answered
                // twice.
                seen.Add(f);
                answers[next++](f);
            };
            timer.Start();
            // act blocks while a modal window runs, and the timer ticks inside that window's loop.
            // Disposing afterwards stops it from answering windows of later steps.
            try { act(); } finally { timer.Dispose(); }
        }

        /// <summary>Answers a file dialog the way a user does: types the file name and presses the button.</summary>
        static void Type(Form dialog, string file, string button)
        {
            // The exact-type check skips ComboBox subclasses, and the empty text picks the
            // file-name box. First throws if the dialog has none.
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = file;
            All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        static Kor2CadUserControl Panel()
        {
            // The panel user control inside the newest form of type name Kor2CadAddIn, or null
            // when none is open.
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "Kor2CadAddIn")
                              .SelectMany(f => f.Controls.OfType<Kor2CadUserControl>()).LastOrDefault();
        }

        /// <summary>`mdl load norlera ARGS` (the licence refusal closed), then what StartAddin runs after a granted
        /// licence: the paths that LicenseCheck sets and Kor2CadAddIn.ShowForm.</summary>
        static Kor2CadUserControl Start(string args = "")
        {
            // Without a licence the load shows a refusal window. Closing it lets the key-in
            // return.
            Modal(() => Host.Keyin("mdl load norlera " + args), f => f.Close());
            Type pd = Addin.GetType("norlera.ProgramData");
            string name = (string)pd.GetField("ProgramName").GetValue(null);
            // The program ini is found through cc_tools.GetINIPath from the program name and path;
            // the user ini goes to the temp folder.
            string ini = cc_tools.GetINIPath(name, (string)pd.GetProperty("ProgramPath").GetValue(null));
            pd.GetField("IniUserFileName").SetValue(null, Path.Combine(Path.GetTempPath(), name + "_user.ini"));
            pd.GetField("IniProgramFileName").SetValue(null, ini);
            pd.GetField("IniProgramFileFound").SetValue(null, File.Exists(ini));
            // MyAddIn is a non-public static property, so reflection reads it before it is passed
            // to ShowForm.
            object addIn = Addin.GetType("norlera.AddInMain").GetProperty("MyAddIn", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The target is null because ShowForm is static.
            Addin.GetType("norlera.Kor2CadAddIn").GetMethod("ShowForm").Invoke(null, new[] { addIn });
            return Panel();
        }

        /// <summary>Chooses the variant and adds the file with "Datei Laden".</summary>
        static void Load(Kor2CadUserControl p, string variant, string file)
        {
            // Setting Text picks the variant with that display name. The file added next is listed
            // with it.
            F<ComboBox>(p, "comboBox_Variants").Text = variant;
            // The open dialog gets only the file name, so it must already be showing the variant's
            // data folder.
            Modal(() => F<Button>(p, "button_LoadFile").PerformClick(), d => Type(d, file, "Open"));
        }

        static Kor2CadUserControl StartWithAFileOfEachFormat()
        {
            // One file per read technique, in the variant order Trennzeichen, Spalten, GSI. The
            // monitored test's tab indices depend on this order.
            var p = Start();
            Load(p, "Trennzeichen", "punkte.txt");
            Load(p, "Spalten", "spalten.dat");
            Load(p, "Leica GSI", "mess.gsi");
            return p;
        }

        static string[][] Rows(ListView list)
        {
            // Each row as the texts of all its subitems; the first subitem is the item's own text.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        static string Report(Kor2CadUserControl p)
        {
            return F<RichTextBox>(p, "richTextBox_ErrorReports").Text;
        }

        // ---- jobs ----

        [Fact]
        public void Load_WithoutLicence_ShowsTheRefusal_AndOpensNoPanel()
        {
            string message = null;
            // msgbox_text is a private field of the message window.
            Modal(() => Host.Keyin("mdl load norlera"), f => { message = F<string>(f, "msgbox_text"); f.Close(); });

            Assert.Contains("cc_license", message);
            Assert.Null(Panel());
            // The log lies in MS_TMP, which the constructor set to the root folder.
            Assert.Contains("Keine Lizenz vorhanden!", File.ReadAllText(root + "/norlera.log"));
        }

        [Fact]
        public void Start_ListsVariantsAndScales_AndAStartParameterSelectsTheVariant()
        {
            // The start argument "spalten", in another case than the section name SPALTEN, selects
            // the variant shown as Spalten.
            var p = Start("spalten");

            var variants = F<ComboBox>(p, "comboBox_Variants");
            // Default comes first, then the Variants section in file order.
            Assert.Equal(new[] { "Default", "Trennzeichen", "Spalten", "Leica GSI" }, variants.Items.Cast<string>());
            Assert.Equal("Spalten", variants.Text);
            // The scale list comes from the SCALES section.
            Assert.Equal(new[] { "500", "1000", "2000" }, F<ComboBox>(p, "comboBox_Scale").Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Gestartet aus MicroStation", F<Label>(p, "label_StartedFrom").Text);
            Assert.Equal("Geladene Varianten ini: " + def + "norlera/norlera.ini", F<Label>(p, "label_LoadedVariantIni").Text);
        }

        [Fact]
        public void Files_AreAddedWithTheirVariant_OpenedInTheEditor_AndRemoved()
        {
            string opened = Editor();
            var p = Start();
            Load(p, "Trennzeichen", "punkte.txt");
            Load(p, "Leica GSI", "mess.gsi");
            var files = F<ListView>(p, "listView_ImportedFiles");
            // Each row holds the variant, the file name and the folder without its trailing slash.
            Assert.Equal(new[] { new[] { "Trennzeichen", "punkte.txt", data.TrimEnd('/') }, new[] { "Leica GSI", "mess.gsi", data.TrimEnd('/') } }, Rows(files));

            files.Items[1].Selected = true;
            // Calls the private open handler for the selected row; the editor script records the
            // full path it was given.
            Call(p, "listView_ImportedFiles_openfile");
            Assert.Equal(data + "mess.gsi", Wait(opened));

            // Remove takes the selected row, mess.gsi, and leaves punkte.txt.
            F<Button>(p, "button_RemoveFile").PerformClick();
            Assert.Equal(new[] { "punkte.txt" }, files.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        }

        [Fact]
        public void ReportPanel_OpensInTheEditor_AndIsSavedAsRtf()
        {
            var p = Start();
            Load(p, "Trennzeichen", "punkte.txt");
            // Start reads and draws the file and fills the report panel that the double click then
            // shows.
            F<Button>(p, "button_Start").PerformClick();

            string shown = null;
            var report = F<RichTextBox>(p, "richTextBox_ErrorReports");
            // OnDoubleClick is protected on Control, so reflection raises it. The window that
            // opens holds the report in its first rich text box.
            Modal(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, new object[] { EventArgs.Empty }),
                  f => { shown = All(f).OfType<RichTextBox>().First().Text; f.Close(); });
            // 3 points, because punkte.txt has four data rows and the fourth is skipped as bad.
            Assert.Contains("3 mit Variante [Trennzeichen] gelesene Punkte aus Datei", shown);

            string rtf = root + "/bericht.rtf";
            Modal(() => F<ToolStripMenuItem>(p, "saveAsRTFFileToolStripMenuItem").PerformClick(), d => Type(d, rtf, "Save"));
            // The saved file begins with the RTF header and holds the report's total line.
            Assert.StartsWith(@"{\rtf", File.ReadAllText(rtf));
            Assert.Contains("gelesene Punkte insgesamt", File.ReadAllText(rtf));
        }

        [Fact]
        public void VariantFiles_LoadAnother_SaveACopy_AndListThoseInCcDefUser()
        {
            // Only eigene.ini has a norlera Variants section. fremd.ini belongs to another program
            // and must stay out of the menu.
            File.WriteAllText(user + "eigene.ini", "[norlera\\Variants]\nEIGEN=Eigene\n");
            File.WriteAllText(user + "fremd.ini", "[andere\\Variants]\nX=Y\n");
            var p = Start();
            var menu = F<ToolStripMenuItem>(p, "fileToolStripMenuItem");
            var variants = F<ComboBox>(p, "comboBox_Variants");
            // The menu lists only CC_DEF_USER files with norlera variants.
            Assert.Equal(new[] { "eigene.ini" }, menu.DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Name == "ccdefuserFilesToolStripMenuItem").Select(i => i.Text));
            Load(p, "Trennzeichen", "punkte.txt");

            string copy = root + "/kopie.ini";
            // Saving as writes a copy whose text equals the loaded variant file.
            Modal(() => F<ToolStripMenuItem>(p, "variantendateiSpeichernUnterToolStripMenuItem").PerformClick(), d => Type(d, copy, "Save"));
            Assert.Equal(File.ReadAllText(def + "norlera/norlera.ini"), File.ReadAllText(copy));

            string message = null;
            // Two windows in turn: the open dialog, then the message that fremd.ini has no
            // variants.
            Modal(() => F<ToolStripMenuItem>(p, "variantendateiLadenToolStripMenuItem").PerformClick(),
                  d => Type(d, user + "fremd.ini", "Open"), m => { message = F<string>(m, "msgbox_text"); m.Close(); });
            Assert.Equal("Die von Ihnen angegebene Datei enthält keine Varianten.", message);
            // Still four variants, so a rejected file leaves the current list.
            Assert.Equal(4, variants.Items.Count);

            // Choosing eigene.ini replaces the variants with its own and empties the imported file
            // list.
            menu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "eigene.ini").PerformClick();
            Assert.Equal(new[] { "Default", "Eigene" }, variants.Items.Cast<string>());
            Assert.Empty(F<ListView>(p, "listView_ImportedFiles").Items);
            Assert.Equal("Geladene Varianten ini: " + user + "eigene.ini", F<Label>(p, "label_LoadedVariantIni").Text);
        }

        [Fact]
        public void Info_ShowsTheLicenceDataAndTheFilesInUse()
        {
            var p = Start();
            F<ToolStripMenuItem>(p, "infoToolStripMenuItem").PerformClick();

            var about = Application.OpenForms.OfType<calmeno.Dialogs.NorvidexAboutBox>().Single();
            string text = string.Join("\n", All(about).OfType<RichTextBox>().Select(r => r.Text));
            // Closed before the assertions so a failure can't leave the about box open.
            about.Close();
            Assert.Contains(def + "norlera/norlera.ini", text);
            Assert.Contains(Path.GetDirectoryName(Addin.Location), text);
            Assert.Contains(root + "/norlera.log", text);
        }

        [Fact]
        public void ClosingThePanel_SavesTheUserSettings_AndTheNextStartReadsThem()
        {
            var p = Start();
            F<TextBox>(p, "textBox_AdditionalText").Text = "Baustelle Nord";
            F<ComboBox>(p, "comboBox_Scale").Text = "500";
            F<CheckBox>(p, "checkBox_ZoomAroundLastImport").Checked = true;
            // The unload closes the panel and writes the user settings.
            Host.Keyin("mdl unload norlera");
            Assert.Null(Panel());
            Assert.Contains("AdditionalText=Baustelle Nord", File.ReadAllText(def + "norlera/norlera_user.ini"));

            p = Start();
            Assert.Equal("Baustelle Nord", F<TextBox>(p, "textBox_AdditionalText").Text);
            Assert.Equal("500", F<ComboBox>(p, "comboBox_Scale").Text);
            // Scale 500 is shown as factor 500/1000 = 0.5. The drawing tests show that scale 1000
            // leaves offsets unchanged.
            Assert.Equal("= 0.5", F<Label>(p, "label_ScaleCalculated").Text);
            Assert.True(F<CheckBox>(p, "checkBox_ZoomAroundLastImport").Checked);
        }

        [Fact]
        public void ProgrammBeenden_ClosesThePanel_AndSavesTheUserSettings()
        {
            var p = Start();
            F<TextBox>(p, "textBox_AdditionalText").Text = "Feierabend";
            // The menu item closes the panel without an unload key-in, and the settings are still
            // saved.
            F<ToolStripMenuItem>(p, "programmBeendenToolStripMenuItem").PerformClick();
            Assert.Null(Panel());
            Assert.Contains("AdditionalText=Feierabend", File.ReadAllText(def + "norlera/norlera_user.ini"));
        }

        /// <summary>Edits a cell of a list editor in the variant dialog as a user does: points at it, clicks, types the
        /// value into the editor that opens (a text box, or a list in the first column) and presses Enter.</summary>
        static void EditCell(Form props, string list, int row, int col, string value)
        {
            var view = F<ListView>(props, list);
            // Cleared first so only the target row is selected when the click arrives.
            view.SelectedIndices.Clear();
            view.Items[row].Selected = true;
            // Horizontal centre of column col: the widths of the columns before it plus half its
            // own. E.g. widths 60, 80 and 100 with col 2 give 140 + 50 = 190.
            int x = view.Columns.Cast<ColumnHeader>().Take(col).Sum(c => c.Width) + view.Columns[col].Width / 2;
            // The raised click carries position 0,0, so the cursor is put over the cell, two
            // pixels below the row's top, to mark which cell is meant.
            Cursor.Position = view.PointToScreen(new System.Drawing.Point(x, view.Items[row].Bounds.Y + 2));
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                           .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            // The editor is the first visible text box or combo box in the newest open form, the
            // variant dialog.
            Control editor = All(Application.OpenForms.Cast<Form>().Last()).First(c => c.Visible && (c is TextBox || c is ComboBox));
            // A combo box editor only takes one of its items, so the value must be selected, not
            // typed.
            if (editor is ComboBox) ((ComboBox)editor).SelectedItem = value; else editor.Text = value;
            // A carriage return key press commits the edit.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyPressEventArgs('\r') });
        }

        static void Choose(Form props, int variant)
        {
            var combo = F<ComboBox>(props, "comboBox_Variants");
            // Focused before the index changes, as when a user picks from the list.
            combo.Focus();
            combo.SelectedIndex = variant;
        }

        [Fact]
        public void Properties_EditTheListsOfEachTechnique_CopyDeleteAndSave_AndThePanelReloadsThem()
        {
            var p = Start();
            string ini = def + "norlera/norlera.ini";
            Modal(() => F<ToolStripMenuItem>(p, "propertiesToolStripMenuItem").PerformClick(), f =>
            {
                // Index 2 is Spalten, because Default takes index 0.
                Choose(f, 2);
                // Row 0, column 5 of the element list: the layer of the Spalten text rule changes
                // from Spalten to Text.
                EditCell(f, "listView_Parameter", 0, 5, "Text");
                // Row 1, column 2 of the column list: the end of C changes from 3 to 2.
                EditCell(f, "listView_columnOrientedValues", 1, 2, "2");
                // Copies the selected Spalten variant, including the column edit just made.
                F<Button>(f, "button_NewVariant").PerformClick();
                Choose(f, 3);
                // Index 3 is the GSI variant; the id of its first word changes from 11 to 12.
                EditCell(f, "listView_GSIvalues", 0, 1, "12");
                Choose(f, 1);
                // Deletes Trennzeichen, so the indices of the later variants shift down by one.
                F<Button>(f, "button_DeleteVariant").PerformClick();
                F<Button>(f, "button_SaveVariant").PerformClick();
                F<Button>(f, "button_back").PerformClick();
            });

            // The copy is added last as "Spalten Kopie".
            Assert.Equal(new[] { "Default", "Spalten", "Leica GSI", "Spalten Kopie" }, F<ComboBox>(p, "comboBox_Variants").Items.Cast<string>());
            var saved = new CProgramini(ini);
            saved.LoadVariants();
            Assert.DoesNotContain("[norlera\\TRENN]", File.ReadAllText(ini));
            // After the delete, index 1 is Spalten, 2 is the GSI variant and 3 the copy.
            var spalten = saved.inivariants[1];
            Assert.Equal("TEXTM;_C_#_Z;;;;Text", spalten.ElementType[0] + ";" + spalten.Elements[0]);
            Assert.Equal(new[] { "DEL;1;1", "C;1;2", "R;5;12" }, spalten.copElements.Take(3).Select(c => c.parameter + ";" + c.startindex + ";" + c.value));
            // The copy gets the section name VAR1 and keeps the same column values.
            Assert.Equal("VAR1", saved.inivariants[3].SectionName);
            Assert.Equal(spalten.copElements.Select(c => c.value), saved.inivariants[3].copElements.Select(c => c.value));
            Assert.Equal(12, saved.inivariants[2].gsiElements[0].GSI_ID);
        }

        static string Pt(double[] p)
        {
            // Invariant culture, so a value prints with a decimal point, e.g. 110.5.
            return string.Join(",", p.Select(c => c.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Every element of the active model, read after drawing.
        /// </summary>
        static List<ElementData> Drawn() { return Host.Dgn.ActiveModel.All().ToList(); }

        [Fact]
        public void Start_ReadsEachFormat_AndDrawsThePointsAsTheVariantsRulesSay()
        {
            var p = StartWithAFileOfEachFormat();
            Host.Keyins.Clear();
            F<Button>(p, "button_Start").PerformClick();

            var all = Drawn();
            Func<int, string, ElementData[]> of = (type, level) => all.Where(e => e.Type == type && e.Level == level).ToArray();
            // delimited: a point, a text with tags and the code's element each, and one line through the three points
            Assert.Equal(new[] { "100,200,10", "110.5,200,11", "120,210,12" }, of(3, "Punkte").Select(e => Pt(e.Points[0])));
            // Colour 3 comes from the POINT rule's last field.
            Assert.All(of(3, "Punkte"), e => Assert.Equal(3, e.Color));
            var texts = of(17, "Texte");
            // Pattern P_C is the letter P followed by the point number.
            Assert.Equal(new[] { "P1", "P2", "P3" }, texts.Select(e => e.Text));
            // The TEXT rule's offsets 1;1 at scale 1000 move 100,200 to 101,201.
            Assert.Equal("101,201,10", Pt(texts[0].Points[0]));
            // Tags belong to the text through the host property. The ".0" is removed so a value
            // such as 10.0 compares as 10.
            Assert.Equal(new[] { "Nummer=1", "Hoehe=10" }, all.Where(e => e.Type == 37 && e.Props["host"] == texts[0].Id.ToString())
                                                              .Select(e => e.Props["name"] + "=" + e.Props["value"].Replace(".0", "")));
            var cell = of(2, "Baeume").Single();
            Assert.Equal("Baum", cell.Props["name"]);
            // Cell Baum is placed at 100,200,10. Its ellipse starts at the cell origin, and its
            // line starts at 0,-1,0, giving 100,199,10.
            Assert.Equal(new[] { "100,200,10", "100,199,10" }, cell.Children.Select(c => Pt(c.Points[0])));
            var circle = of(15, "Schacht").Single();
            Assert.Equal("110.5,200,11", Pt(circle.Points[0]));
            // The expected radius 0.75 comes with the SCH* row, whose scale column holds 1,5.
            Assert.Equal("0.75", circle.Props["r1"]);
            // One line runs through the three drawn points in point order.
            Assert.Equal(new[] { "100,200,10", "110.5,200,11", "120,210,12" }, of(4, "Linien").Single().Points.Select(Pt));
            // grouped by point, all in the named group
            Assert.Equal(new[] { "1", "1", "1" }, new[] { of(3, "Punkte")[0], texts[0], cell }.Select(e => e.Props["gg"]));
            // The NamedGroupName option of the TRENN variant names the group Import.
            var group = Host.Dgn.Entries("namedgroup").Single(g => g.Name == "Import");
            Assert.Equal(9, group.Props["members"].Split(',').Length);
            // columns: a text node with number and height; GSI: a circle and a key-in a point
            Assert.Equal(new[] { "11|5", "12|6" }, of(7, "Spalten").Select(e => string.Join("|", e.Children.Select(c => c.Text))));
            // GSI payloads are read with a scale: e.g. 00500000 becomes 500 and 00001500 becomes
            // 1.5.
            Assert.Equal(new[] { "500,600,1.5", "510,610,1.6" }, of(15, "GSI").Select(e => Pt(e.Points[0])));
            // The TRENN variant's start and end commands bracket only the key-in that file's codes
            // produce. The GSI rule's KEYIN adds one key-in per point.
            Assert.Equal(new[] { "mark", "norlera start", "unbekannt XYZ", "norlera ende", "mark", "mark", "punkt A101", "punkt A102" }, Host.Keyins);
            // the report in the panel and in the log
            string report = Report(p);
            // 7 = 3 delimited + 2 column + 2 GSI points.
            Assert.Contains("7 gelesene Punkte insgesamt.", report);
            Assert.Contains("1 Warnung: Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!", report);
            Assert.Contains("Gelesene Werte[4;0;0;0;BAUM]", report);
            Assert.Contains("1 Fehler: Code [XYZ] nicht gefunden.", report);
            // The log goes to def/log, the folder given by Log_Path.
            Assert.Contains("Fehlerbeschreibung: Code nicht in der csv gefunden.\nFehlerverursachender Wert:XYZ", File.ReadAllText(def + "log/norlera_Import.log"));
        }

        [Fact]
        public void Import_WritesADoubleTagAsTheNumber()
        {
            // A height of 50.50 is expected in the tag as the number 50.5, not as the raw text.
            File.WriteAllText(data + "hoehe.txt", "Nr;Rechts;Hoch;Hoehe;Code\n7;100.0;200.0;50.50;BAUM\n");
            var p = Start();
            Load(p, "Trennzeichen", "hoehe.txt");
            F<Button>(p, "button_Start").PerformClick();
            Assert.Equal(new[] { "Nummer=7", "Hoehe=50.5" }, Drawn().Where(e => e.Type == 37).Select(e => e.Props["name"] + "=" + e.Props["value"]));
        }

        [Fact]
        public void MonitoredStart_ListsThePoints_DrawsThoseLeftAfterRemoving_AndShowsTheImportReport()
        {
            string opened = Editor();
            var p = StartWithAFileOfEachFormat();
            string[][] trenn = null, spalten = null, gsi = null;
            // The monitored window pumps messages while it reads, so it is answered only once the
            // panel report shows the total line.
            Func<Form, bool> read = w => Report(p).Contains("gelesene Punkte insgesamt");
            Modal(() => F<Button>(p, "button_MonitoredStart").PerformClick(), read, w =>
            {
                // One list per variant tab, in the order the files were loaded.
                var lists = F<List<ListView>>(w, "listViews");
                trenn = Rows(lists[0]);
                spalten = Rows(lists[1]);
                gsi = Rows(lists[2]);
                // The second tab holds spalten.dat. Removing its first row, A11, leaves only A12
                // to draw.
                F<TabControl>(w, "tabControl_Variants").SelectedIndex = 1;
                lists[1].Items[0].Selected = true;
                F<Button>(w, "button_RemovePoint").PerformClick();
                F<Button>(w, "button_DrawInCAD").PerformClick();
            });

            string dir = data.TrimEnd('/');
            Assert.Equal(3, trenn.Length);
            // The cells after the first are the values as read, then the file name and its folder.
            Assert.Equal(new[] { "20", "1", "100.0", "200.0", "10.0", "BAUM", "punkte.txt", dir }, trenn[0]);
            Assert.Equal(new[] { "30", "11", "300.000", "400.000", "5.0", "spalten.dat", dir }, spalten[0]);
            // GSI values appear as converted numbers, e.g. 510, not as the raw payload.
            Assert.Equal(new[] { "41", "A102", "510", "610", "1.6", "mess.gsi", dir }, gsi[1]);
            // Only A12's text node is drawn from the column file.
            Assert.Equal(new[] { "12" }, Drawn().Where(e => e.Type == 7).Select(e => e.Children[0].Text));

            Modal(() => F<Button>(p, "button_MonitoredStart").PerformClick(), read, w =>
            {
                F<Button>(w, "button_ShowImportReport").PerformClick();
                // Waits for the editor script before closing, so the path it was given is
                // recorded.
                Wait(opened);
                F<Button>(w, "button_CloseWindow").PerformClick();
            });
            // Separators are normalised because the path handed to the editor may mix separators
            // and double them.
            Assert.Equal(def + "log/norlera_Import.log", File.ReadAllText(opened).Replace("\\", "/").Replace("//", "/"));
            // Closing this second window draws nothing: there is still only the one text node from
            // the first run.
            Assert.Single(Drawn().Where(e => e.Type == 7));
        }

        // ---- rules ----

        /// <summary>Reads the file with the variant VAR (display name "Regel") of the given sections as the import window
        /// does, without drawing (a null content: no file); gives the rows' parameter cells and adds the reports.</summary>
        string[][] Read(string sections, string file, string content, List<string> reports)
        {
            string ini = root + "/regeln.ini";
            // A new ini holding one variant, section VAR with display name Regel, plus the
            // caller's sections.
            File.WriteAllText(ini, "[norlera\\Variants]\nVAR=Regel\n" + sections);
            if (content != null) File.WriteAllText(data + file, content);
            var files = new ListView();
            // The same row the panel's file list holds: variant, file name and folder without its
            // trailing slash.
            files.Items.Add(new ListViewItem(new[] { "Regel", file, data.TrimEnd('/') }));
            using (var w = new FormImportPoints(files.Items, new Cinimanager("norlera", "", ini), false))
            {
                // Each report is kept as "description|data"; the assertions match against this
                // form.
                w.drawFeedback += (s, e) => reports.Add(e.Message.error_description + "|" + e.Message.error_data);
                // Reading runs through the message loop, so DoEvents is pumped until the total
                // report arrives.
                w.Show();
                while (!reports.Any(r => r.Contains("gelesene Punkte insgesamt"))) Application.DoEvents();
                // Drops the first cell and the last two, the file and folder. An 8-cell row keeps
                // cells 2 to 6.
                return F<List<ListView>>(w, "listViews").SelectMany(l => Rows(l)).Select(r => r.Skip(1).Take(r.Length - 3).ToArray()).ToArray();
            }
        }

        [Fact]
        public void DelimitedFiles_Blanks_Quotes_Shortening_ShortAndLongLines_AndBadPointsReported()
        {
            var reports = new List<string>();
            // With a blank separator, runs of blanks and a tab count as one. The quoted "Tor""A"""
            // reads as Tor"A". ShortenCoords 4,3 cuts R to 4 integer digits and H to 3, e.g.
            // 5412345.678 gives 2345.678 and 5612345.5 gives 345.5.
            var rows = Read("[norlera\\VAR]\nParameterArray=C,R,H,K\nSeparator=\" \"\nHeadlines=1\nShortenCoords=4,3,0\nAutomaticSkipBadPoints=1\n", "a.txt",
                            "Nr R H K\n1 \t 5412345.678    5612345.5  \"Tor\"\"A\"\"\"\n\n2 100 200\n3 100 200 X mehr\n4 0 200 Y\n", reports);

            // The empty line is skipped. The short row leaves K empty, the extra field "mehr" is
            // dropped, and the row with R = 0 is left out.
            Assert.Equal(new[] { new[] { "1", "2345.678", "345.5", "Tor\"A\"" }, new[] { "2", "100", "200", "" }, new[] { "3", "100", "200", "X" } }, rows);
            // The report joins folder and file with a backslash.
            Assert.Contains("Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!|Gelesene Werte[4 0 200 Y] \nDurch Variante [Regel] in Koordinatendatei [" + data.TrimEnd('/') + "\\a.txt]", reports);
            Assert.Contains("|Mit Variante [Regel] gelesene Werte wurden gekürzt", reports);
            // Total of 3 points, with 1 more reported as ignored.
            Assert.Contains("3 mit Variante [Regel] gelesene Punkte aus Datei: " + data.TrimEnd('/') + "\\a.txt|Weitere 1 Punkte mit fehlerhaftem R oder H Wert wurden ignoriert.", reports);
        }

        [Fact]
        public void ColumnFiles_InsertAndDeleteBeforeCutting_AndAFieldPastTheLineEndIsABadPoint()
        {
            var reports = new List<string>();
            // INS;1;P puts P in front and DEL;2;2 removes two characters from position 2, so "AB7
            // 100.50 200.25" becomes "P7  100.50 200.25". Then C takes 1 to 3, R 5 to 10 and H 12
            // to 17.
            var rows = Read("[norlera\\VAR]\nCoordReadTechnique=1\nAutomaticSkipBadPoints=1\n[norlera\\VAR\\TABS]\n0=INS;1;P\n1=DEL;2;2\n2=C;1;3\n3=R;5;10\n4=H;12;17\n",
                            "a.dat", "AB7  100.50 200.25\nAB8  101.00\n", reports);

            Assert.Equal(new[] { new[] { "P7", "100.50", "200.25" } }, rows);
            // "AB8  101.00" becomes "P8  101.00", only 10 characters long, so H at 12 lies past
            // the end and the point is bad.
            Assert.Contains(reports, r => r.StartsWith("Koordinate mit Fehlerhaftem R oder H Wert gefunden und ignoriert!|Gelesene Werte[P8  101.00 ]"));
        }

        [Fact]
        public void GsiFiles_SixteenDigitWords_SignsUnitsAndDates_AndWordsKeptUntilReplaced()
        {
            var reports = new List<string>();
            // Sixteen-digit words after a leading "*". 81..02 with a minus sign and 12345678 is
            // expected as -123.45678, and 82..00 with 200000 as 200. Word 19 as a date, 19990325,
            // gives 25.03.1999. OnlyPrefix on word 11 gives 110001.
            var rows = Read("[norlera\\VAR]\nCoordReadTechnique=2\n[norlera\\VAR\\GSI]\n0=C;11;PayloadAsText\n1=R;81;AsNumber\n2=H;82;AsNumber\n3=D;19;AsDate\n4=P;11;OnlyPrefix\n",
                            "a.gsi", "*110001+000000000000A101 81..02-0000000012345678 82..00+0000000000200000 19..00+0000000019990325 \n"
                                   + "*110002+000000000000A102 81..00+0000000000300000 82..00+0000000000400000 \n", reports);

            // The second line has no word 19, yet its row shows the date from the first line.
            Assert.Equal(new[] { new[] { "A101", "-123.45678", "200", "25.03.1999", "110001" }, new[] { "A102", "300", "400", "25.03.1999", "110002" } }, rows);
        }

        [Fact]
        public void GsiFiles_ALineEndingInTwoBlanks_IsReadLikeTheOthers()
        {
            var reports = new List<string>();
            // The first line ends in two blanks before the newline, and the second line has no
            // trailing blank.
            var rows = Read("[norlera\\VAR]\nCoordReadTechnique=2\n[norlera\\VAR\\GSI]\n0=C;11;PayloadAsText\n1=R;81;AsNumber\n2=H;82;AsNumber\n", "b.gsi",
                            "110001+0000A101 81..00+00500000 82..00+00600000  \n110002+0000A102 81..00+00510000 82..00+00610000\n", reports);

            Assert.Equal(new[] { new[] { "A101", "500", "600" }, new[] { "A102", "510", "610" } }, rows);
        }

        /// <summary>Imports the lines (C;R;H;Z;K) silently through the panel at the scale, with the variant "Regel" of the
        /// given elements; gives the report.</summary>
        string Draw(string elements, string scale, params string[] lines)
        {
            // Replaces the whole variant ini with one variant R, shown as Regel, whose ELEMENTS
            // are the given rules.
            File.WriteAllText(def + "norlera/norlera.ini", ("[norlera]\nDEFAULTSCALE=1000\n[norlera\\Variants]\nR=Regel\n[norlera\\R]\nPath=DATA\n"
                + "ParameterArray=C,R,H,Z,K\nSeparator=\";\"\nCode_CSV=$(CC_DEF)norlera/codes.csv\nTag_INI=$(CC_DEF)norlera/tags.ini\n[norlera\\R\\ELEMENTS]\n" + elements).Replace("DATA", data));
            File.WriteAllLines(data + "regel.txt", lines);
            var p = Start();
            // The scale is set before the file is loaded and Start is pressed.
            F<ComboBox>(p, "comboBox_Scale").Text = scale;
            Load(p, "Regel", "regel.txt");
            F<Button>(p, "button_Start").PerformClick();
            return Report(p);
        }

        [Fact]
        public void Lines_JoinFollowingNumbers_EndTwoOnOrAtARepeatedPoint_AndOpenOnesAreNotDrawn()
        {
            // Point numbers 10–12 and 40–41 form lines, 41 being repeated at the end. 20–21 and
            // the lone 30 are expected to produce nothing.
            Draw("0=LINE;_C", "1000", "10;0;0;0;", "11;1;0;0;", "12;2;1;0;", "20;5;0;0;", "21;6;0;0;", "30;9;0;0;", "40;5;5;0;", "41;6;5;0;", "41;6;5;0;");

            Assert.Equal(new[] { "0,0,0 1,0,0 2,1,0", "5,5,0 6,5,0" }, Drawn().Select(e => string.Join(" ", e.Points.Select(Pt))));
        }

        [Fact]
        public void Lines_APointNumberOfOnlyAPlus_DoesNotStopTheDrawing()
        {
            Draw("0=LINE;_C", "1000", "+;5;5;0;", "10;1;0;0;", "11;2;0;0;", "12;3;1;0;");

            Assert.Equal(new[] { "1,0,0 2,0,0 3,1,0" }, Drawn().Select(e => string.Join(" ", e.Points.Select(Pt))));
        }

        [Fact]
        public void Codes_AVariantWithoutCodeCsv_DoesNotUseTheTableOfTheVariantBefore()
        {
            // Variant A names the code table and variant B doesn't. B's BAUM would map to a cell
            // only through A's table.
            File.WriteAllText(def + "norlera/norlera.ini", ("[norlera]\nDEFAULTSCALE=1000\n[norlera\\Variants]\nA=MitCsv\nB=OhneCsv\n"
                + "[norlera\\A]\nPath=DATA\nParameterArray=C,R,H,Z,K\nSeparator=\";\"\nCode_CSV=$(CC_DEF)norlera/codes.csv\n[norlera\\A\\ELEMENTS]\n0=CODE;_K;;;;;;;;;\n"
                + "[norlera\\B]\nPath=DATA\nParameterArray=C,R,H,Z,K\nSeparator=\";\"\n[norlera\\B\\ELEMENTS]\n0=CODE;_K;;;;;;;;;\n").Replace("DATA", data));
            File.WriteAllText(data + "a.txt", "1;10;20;0;SCH1\n");
            File.WriteAllText(data + "b.txt", "2;30;40;0;BAUM\n");
            var p = Start();
            Load(p, "MitCsv", "a.txt");
            Load(p, "OhneCsv", "b.txt");
            F<Button>(p, "button_Start").PerformClick();

            Assert.Equal("10,20,0", Pt(Drawn().Single(e => e.Level == "Schacht").Points[0]));
            // No cell is drawn, so B didn't reuse A's table.
            Assert.DoesNotContain(Drawn(), e => e.Type == 2);
        }

        [Fact]
        public void Codes_MatchByPatternIgnoringCase_ElseTheStarRow_CellsAreDroppedOnRequest_AndUnknownOnesReported()
        {
            // EICHE has DROP at the end of its row, and TANNE names a cell the library doesn't
            // have.
            File.AppendAllText(def + "norlera/codes.csv", "EICHE;SYMBOL;Baum;;;;;;;;;;DROP\nTANNE;SYMBOL;Tanne\n");
            Host.Keyins.Clear();
            string report = Draw("0=CODE;_K;;;;;;;;;", "1000", "1;10;20;0;sch9", "2;30;40;0;EICHE", "3;50;60;0;TANNE", "4;70;80;0;XYZ");

            var all = Drawn();
            // Lower-case sch9 matches SCH*, so matching ignores case.
            Assert.Equal("10,20,0", Pt(all.Single(e => e.Level == "Schacht").Points[0]));
            Assert.DoesNotContain(all, e => e.Type == 2);
            // EICHE still gives these two elements at x = 30 but no cell.
            Assert.Equal(new[] { "15:30,40,0", "3:30,39,0" }, all.Where(e => e.Points[0][0] == 30).Select(e => e.Type + ":" + Pt(e.Points[0])));
            // XYZ falls through to the * row's key-in.
            Assert.Contains("unbekannt XYZ", Host.Keyins);
            Assert.Contains("Zellname [Tanne] nicht bekannt.", report);
            Assert.Contains("Code [XYZ] nicht gefunden.", report);
        }

        [Fact]
        public void TheScale_ScalesOffsetsAndSizes_AndTextOptionsSetJustificationAndSize()
        {
            // The TEXT rule has offsets 2;2, justification CC and height|width 2,5|1.5 with a
            // decimal comma. The CIRCLE rule has size 4. Scale 500 halves the offsets.
            Draw("0=TEXT;t;2;2;;;;;;;;TXJ=CC;THTW=2,5|1.5\n1=CIRCLE;;;;;;;;;4", "500", "1;10;20;0;");

            var text = Drawn().Single(e => e.Type == 17);
            // 10 + 2 × 0.5 = 11 and 20 + 2 × 0.5 = 21.
            Assert.Equal("11,21,0", Pt(text.Points[0]));
            Assert.Equal(new[] { "7", "2.5", "1.5" }, new[] { "just", "height", "width" }.Select(k => text.Props[k]));
            // Size 4 at scale 500 is expected as radius 1.
            Assert.Equal("1", Drawn().Single(e => e.Type == 15).Props["r1"]);
        }

        [Fact]
        public void Errors_AreReported_MissingFileAndCsv_UnknownElement_AndTagSetsNotDefined()
        {
            // Fremd exists in tags.ini but not in the design file, and the code table is deleted.
            File.AppendAllText(def + "norlera/tags.ini", "[Fremd]\nA=C\n");
            File.Delete(def + "norlera/codes.csv");
            // KREIS isn't a known element, Unbekannt isn't a tag set in tags.ini, and Fremd isn't
            // defined in the DGN.
            string report = Draw("0=KREIS;x\n1=TEXT;a;;;;;;;;;;TAG=Unbekannt\n2=TEXT;b;;;;;;;;;;TAG=Fremd", "1000", "1;10;20;0;");

            Assert.Contains("CSV Datei nicht gefunden", report);
            Assert.Contains("Unbekanntes Element zur Platzierung.", report);
            Assert.Contains("Sachdatensatz nicht definiert in tag.ini:Unbekannt", report);
            Assert.Contains("Sachdatensatz nicht verfügbar in DGN:Fremd", report);

            var reports = new List<string>();
            // Null content writes no file, so the variant reads a file that doesn't exist.
            Read("[norlera\\VAR]\nParameterArray=C\n", "fehlt.txt", null, reports);
            Assert.Contains("Koordinatendatei nicht gefunden: " + data.TrimEnd('/') + "\\fehlt.txt|Durch Variante [Regel] zu lesendende Koordinatendatei [" + data.TrimEnd('/') + "\\fehlt.txt] nicht gefunden.", reports);
        }
    }
}
