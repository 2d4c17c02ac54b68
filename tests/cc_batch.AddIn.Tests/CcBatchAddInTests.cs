/*
 * Loads the cc_batch add-in into Host through key-ins and checks its panel, its settings and
 * profile dialogs, the Ausführen and Schließen buttons, and the PlaceText, LocatePlaceText, About
 * and example commands. Before each test the constructor rewrites the add-in's ini and a small
 * design file with a line, an arc and a text. It also points CC_DEF and MS_TMP at the shared
 * folder and opens that file. Dispose ends the active command, unloads the add-in, closes all
 * forms and clears host variables. Each test therefore starts from mdl load. Helpers find forms
 * and controls by type name and text, and WhileModal answers or closes modal windows while a
 * key-in blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bentley.MstnPlatformNET.InteropServices;
using cc_batch.Settings;
using Ustation;
using Xunit;

namespace cc_batch.AddIn.Tests
{
    /// <summary>Drives the add-in cc_batch in the host stand-in, as `mdl load cc_batch` and its key-ins do.</summary>
    public class CcBatchAddInTests : IDisposable
    {
        // one folder for the process: the add-in keeps the settings file it found at its first start
        static readonly string root = Path.Combine(Path.GetTempPath(), "cc_batch_addin_" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// The ini sits under CC_DEF in a cc_batch folder, which is where the About test expects
        /// the add-in to report it.
        /// </summary>
        static readonly string ini = Path.Combine(root, "def", "cc_batch", "cc_batch.ini");

        public CcBatchAddInTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            // LogFile is empty, and [cc_batch\Keyins] holds two profiles whose names are the keys
            // and whose key-ins are the values.
            File.WriteAllText(ini, "[cc_batch]\nLogFile=\n\n[cc_batch\\Keyins]\nReferenzen=reference attach plan.dgn\nPlot=print preview;print execute\n");
            // Element type 17 is what Texts filters on. The line runs from (0,0) straight up to
            // (0,10). The arc has centre (50,0), radius 10, start 0 and a sweep of π. The text
            // "Nix" sits at (100,100).
            File.WriteAllText(Path.Combine(root, "plan.dgn"),
                "active model=Default text.height=1\nmodel name=Default 3d=1\n" +
                "element id=1 type=Line pts=\"0,0,0 0,10,0\"\n" +
                "element id=2 type=Arc pts=\"50,0,0\" r1=10 r2=10 start=0 sweep=3.141592653589793\n" +
                "element id=3 type=Text pts=\"100,100,0\" text=Nix\n");
            // Both paths end with a separator because the values are used as folder prefixes.
            Host.Variables["CC_DEF"] = Path.Combine(root, "def") + Path.DirectorySeparatorChar;
            Host.Variables["MS_TMP"] = root + Path.DirectorySeparatorChar;
            Host.Open(Path.Combine(root, "plan.dgn"));
            // Opening the file may record key-ins, so the list is cleared to hold only what the
            // test causes.
            Host.Keyins.Clear();
        }

        public void Dispose()
        {
            // Ends a PlaceText or LocatePlaceText command a test left running, so the next test
            // starts without an active command.
            Utilities.ComApp.CommandState.StartDefaultCommand();
            // Unloads only when the add-in is still registered, since a test may already have
            // unloaded it.
            if (Host.AddIns.ContainsKey("cc_batch")) Host.Keyin("mdl unload cc_batch");
            // ToList takes a snapshot because closing changes Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Host.Variables.Clear();
        }

        /// <summary>Runs the action and closes each modal window it opens (from a timer in the window's loop),
        /// after handing it to answer (if given); returns the texts the windows showed.</summary>
        static List<string> WhileModal(Action action, Action<Form> answer = null)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Message boxes record their msgbox_text, and other windows their type
                        // name, such as SettingsView or ProfilesView.
                        shown.Add(text != null ? (string)text.GetValue(f) : f.GetType().Name);
                        // Only non-message windows go to answer. The answer must close the window
                        // itself, for example with OK, or it is handed over again on the next tick
                        // 50 ms later.
                        if (answer != null && text == null) answer(f);
                        else f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each child followed by all its descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        static Form Window(string typeName)
        {
            // LastOrDefault picks the newest matching form and gives null when none is open, which
            // is what the Assert.Null checks on Panel rely on.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == typeName);
        }

        static Form Panel() { return Window("AddinAdapter"); }
        /// <summary>
        /// Single requires the panel to hold exactly one ListBox; Keyin likewise requires exactly
        /// one TextBox.
        /// </summary>
        static ListBox Profiles() { return All(Panel()).OfType<ListBox>().Single(); }
        static TextBox Keyin() { return All(Panel()).OfType<TextBox>().Single(); }
        static Button Button(Control c, string text) { return All(c).OfType<Button>().Single(b => b.Text == text); }

        static List<ElementData> Texts(string text)
        {
            return Host.Dgn.ActiveModel.Elements.Where(e => e.Type == 17 && e.Text == text).ToList();
        }

        /// <summary>The sine of the angle between the text's x axis and the direction (0: parallel).</summary>
        static double AcrossDirection(ElementData text, double dx, double dy)
        {
            // rot is read as a row-major 3×3 matrix, so rot[0] and rot[3] are the cosine and sine
            // of the text's x axis. The cross product over the lengths gives the sine. Example: x
            // axis (0,1) and direction (0,10) give |0·10 − 1·0| / (1·10) = 0.
            double[] rot = text.Props.V("rot");
            double len = Math.Sqrt(rot[0] * rot[0] + rot[3] * rot[3]) * Math.Sqrt(dx * dx + dy * dy);
            return Math.Abs(rot[0] * dy - rot[3] * dx) / len;
        }

        [Fact]
        public void Load_OpensThePanelWithTheProfilesOfTheIni_AndVarChoosesOne()
        {
            // "plot" in lower case still selects the "Plot" profile, so the variant match ignores
            // case.
            Host.Keyin("mdl load cc_batch -VAR=plot");

            Assert.Equal("cc_batch", Panel().Text);
            Assert.Equal(new[] { "Referenzen", "Plot" }, Profiles().Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Plot", Profiles().SelectedItem.ToString());
            Assert.Equal("print preview;print execute", Keyin().Text);
        }

        [Fact]
        public void Load_WithAnUnknownVariant_ReportsIt_AndOpensThePanelWithTheFirst()
        {
            var shown = WhileModal(() => Host.Keyin("mdl load cc_batch -VAR=Nirgends"));

            Assert.Equal(new[] { "Variante: Nirgends\nnicht gefunden!" }, shown);
            // After the unknown variant is reported, the panel falls back to the first profile.
            Assert.Equal("Referenzen", Profiles().SelectedItem.ToString());
        }

        [Fact]
        public void LoadSet_OpensTheSettings_OkWritesThemIntoTheIni_AndNoPanelOpens()
        {
            var shown = WhileModal(() => Host.Keyin("mdl load cc_batch -SET"), view =>
            {
                var grid = All(view).OfType<PropertyGrid>().Single();
                ((ProgramSettings)grid.SelectedObject).StartKeyin = "fit view";
                ((ProgramSettings)grid.SelectedObject).LogFileShow = true;
                Button(view, "OK").PerformClick();
            });

            Assert.Equal(new[] { "SettingsView" }, shown);
            Assert.Null(Panel());
            string text = File.ReadAllText(ini);
            // StartKeyin is stored under Start_Keyin, true is stored as 1, and the Keyins section
            // survives the rewrite.
            Assert.Contains("Start_Keyin=fit view", text);
            Assert.Contains("LogFileShow=1", text);
            Assert.Contains("Plot=print preview;print execute", text);
        }

        [Fact]
        public void LoadVar_ChoosesTheProfileInItsView()
        {
            var shown = WhileModal(() => Host.Keyin("mdl load cc_batch -VAR"), view =>
            {
                // Index 1 is the Plot profile.
                All(view).OfType<ListBox>().Single().SelectedIndex = 1;
                Button(view, "OK").PerformClick();
            });

            Assert.Equal(new[] { "ProfilesView" }, shown);
            Assert.Equal("Plot", Profiles().SelectedItem.ToString());
        }

        [Fact]
        public void Run_SendsTheKeyinOfTheChosenProfile_ThenOpensTheReferences()
        {
            Host.Keyin("mdl load cc_batch");
            Profiles().SelectedIndex = 1;
            // Cleared after loading so that only the key-ins sent by the button remain.
            Host.Keyins.Clear();

            Button(Panel(), "Ausführen").PerformClick();

            // The profile's value goes out as one key-in string, followed by the key-in that opens
            // the reference dialog.
            Assert.Equal(new[] { "print preview;print execute", "Dialog Reference" }, Host.Keyins);
        }

        [Fact]
        public void Close_SavesTheEditedKeyin_AndTheNextStartReadsItBack()
        {
            Host.Keyin("mdl load cc_batch -VAR=Plot");
            Keyin().Text = "print neu";

            Button(Panel(), "Schließen").PerformClick();

            Assert.Null(Panel());
            // Removing "\r" makes the check independent of the line endings the add-in writes.
            // Referenzen keeps its value and Plot holds the edited text.
            Assert.Contains("[cc_batch\\Keyins]\nReferenzen=reference attach plan.dgn\nPlot=print neu", File.ReadAllText(ini).Replace("\r", ""));
            Host.Keyin("mdl unload cc_batch");
            // After the unload, the new load must read the saved key-in back from the ini.
            Host.Keyin("mdl load cc_batch -VAR=Plot");
            Assert.Equal("print neu", Keyin().Text);
        }

        [Fact]
        public void PlaceText_EachDataPointPlacesTheTextWithTheActiveAngleAndScale_ResetEnds()
        {
            Host.Keyin("mdl load cc_batch");
            var settings = Utilities.ComApp.ActiveSettings;
            // The active angle π/2 and scale 2 must show up in each placed text's rotation and
            // height.
            settings.Angle = Math.PI / 2;
            settings.Scale = new Bentley.Interop.MicroStationDGN.Point3d { X = 2, Y = 2, Z = 2 };

            Host.Keyin("cc_batch PlaceText Hallo");
            Host.Keyin("xy=10,5");
            Host.Keyin("xy=20,5");
            // Reset ends the command, so the data point after it places nothing.
            Host.Keyin("reset");
            Host.Keyin("xy=30,5");

            var texts = Texts("Hallo");
            Assert.Equal(new[] { "10,5", "20,5" }, texts.Select(t => t.Points[0][0] + "," + t.Points[0][1]));
            foreach (ElementData t in texts)
            {
                // Rounding to 9 digits removes residues such as cos(π/2) ≈ 6.1e-17, and adding 0.0
                // turns −0 into 0, so the result equals the rotation by π/2: [0,−1,0, 1,0,0,
                // 0,0,1].
                Assert.Equal(new double[] { 0, -1, 0, 1, 0, 0, 0, 0, 1 }, t.Props.V("rot").Select(c => Math.Round(c, 9) + 0.0));
                Assert.Equal(2, t.Props.D("height"), 9);
            }
            Assert.Null(Host.ActiveCommand);
            // No TS_PlaceText window may remain after reset.
            Assert.Null(Window("TS_PlaceText"));
        }

        [Fact]
        public void LocatePlaceText_RefusesAText_PicksTheLine_AndPlacesTheTextAlongIt()
        {
            Host.Keyin("mdl load cc_batch");
            Host.Keyin("cc_batch LocatePlaceText Achse");

            // The first point hits the text at (100,100), which is refused, so the next point
            // places no text.
            Host.Keyin("xy=100,100");
            Host.Keyin("xy=20,20");
            Assert.Empty(Texts("Achse"));

            // (0,5) lies on the line from (0,0) to (0,10) and picks it; the next point places the
            // text at (20,20).
            Host.Keyin("xy=0,5");
            Host.Keyin("xy=20,20");
            var text = Texts("Achse").Single();
            Assert.Equal(new[] { 20.0, 20, 0 }, text.Points[0]);
            Assert.Equal(0, AcrossDirection(text, 0, 10), 9);

            Host.Keyin("reset");
            Assert.Null(Host.ActiveCommand);
        }

        [Fact]
        public void LocatePlaceText_AlongALineRunningUp_TurnsTheTextBy90Degrees()
        {
            Host.Keyin("mdl load cc_batch");
            Host.Keyin("cc_batch LocatePlaceText Achse");
            Host.Keyin("xy=0,5");
            Host.Keyin("xy=20,20");

            double[] rot = Texts("Achse").Single().Props.V("rot");
            // atan2(sine, cosine) of the x axis gives π/2 for a line running up the y axis.
            Assert.Equal(Math.PI / 2, Math.Atan2(rot[3], rot[0]), 9);
        }

        [Fact]
        public void LocatePlaceText_OnAnArc_FollowsItsTangentAtThePickedPoint_AndTakesTheEditedText()
        {
            Host.Keyin("mdl load cc_batch");
            Host.Keyin("cc_batch LocatePlaceText Bogen");
            // c = 10·cos 45° ≈ 7.071, so (57.071, 7.071) lies on the arc 45° from its centre
            // (50,0). The tangent there is perpendicular to the radius (1,1), which is the
            // direction (−1,1) checked below.
            double c = Math.Cos(Math.PI / 4) * 10;
            Host.Keyin(FormattableString.Invariant($"xy={50 + c},{c}"));
            // Editing the locate window's text box replaces the key-in text "Bogen" with "Kreis"
            // before the placing point.
            All(Window("TS_LocateElement_PlaceText")).OfType<TextBox>().Single().Text = "Kreis";
            Host.Keyin("xy=70,30");

            Assert.Empty(Texts("Bogen"));
            Assert.Equal(0, AcrossDirection(Texts("Kreis").Single(), -1, 1), 2); // the host strokes the arc
        }

        [Fact]
        public void LocatePlaceText_WithoutText_IsRefused()
        {
            Host.Keyin("mdl load cc_batch");

            // Without a text argument the command shows its message and must leave no command
            // active.
            var shown = WhileModal(() => Host.Keyin("cc_batch LocatePlaceText"));

            Assert.Equal(new[] { "Sie müssen dem Kommando einen Text als Parameter mit übergeben" }, shown);
            Assert.Null(Host.ActiveCommand);
        }

        [Fact]
        public void About_ShowsTheFilesOfTheAddIn()
        {
            Host.Keyin("mdl load cc_batch");
            Host.Keyin("cc_batch About");

            // Exactly one about box must be open, and its rich text boxes list the add-in's files.
            var about = Application.OpenForms.OfType<calmeno.Dialogs.NorvidexAboutBox>().Single();
            string text = string.Join("\n", All(about).OfType<RichTextBox>().Select(r => r.Text));
            Assert.Contains("cc_batch.dll", text);
            // The expected path ends in a literal backslash before cc_batch.ini, whatever the
            // platform's separator is.
            Assert.Contains(Path.Combine(root, "def", "cc_batch") + "\\cc_batch.ini", text);
        }

        [Fact]
        public void ExampleFunctions_ShowTheirMessages()
        {
            Host.Keyin("mdl load cc_batch");

            // Both example commands run inside one WhileModal, so their messages are recorded in
            // call order.
            var shown = WhileModal(() => { Host.Keyin("cc_batch BspFunctionA"); Host.Keyin("cc_batch BspFunctionB"); });

            Assert.Equal(new[] { "Bsp cc_batch Funktion A", "Bsp cc_batch Funktion B" }, shown);
        }
    }
}
