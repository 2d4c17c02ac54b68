/*
 * Loads the cc_menu add-in with host key-ins against menu files written into a new temporary
 * folder tree, then inspects its panel by walking the open forms and their controls. The
 * constructor writes three .men files under the folders that CC_DEF and CC_DEF_USER point to and
 * empties the recorded key-ins, so each key-in assertion sees only that test's key-ins. Host state
 * is static and shared between tests, so Dispose unloads the add-in and clears the variables.
 * Protected tree handlers are raised through reflection, and modal dialogs are answered from a
 * WinForms timer that ticks inside the dialog's message loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using calmeno.NorvidexControls;
using Ustation;
using Xunit;

namespace ccmenu.Tests
{
    /// <summary>Drives the add-in cc_menu in the host stand-in, as `mdl load cc_menu` does.</summary>
    public class CcMenuTests : IDisposable
    {
        /// <summary>
        /// A folder unique to each test instance, so tests don't share menu files; Dispose deletes
        /// it with everything in it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "ccmenu_" + Guid.NewGuid().ToString("N"));
        readonly string def, user, prefs;

        public CcMenuTests()
        {
            def = Dir("def");
            user = Dir("user");
            prefs = Dir("prefs");
            Directory.CreateDirectory(Path.Combine(def, "cc"));
            // The tests read this syntax as follows: the first line is the folder title,
            // "#Label#key-in" is an entry, "#-" a separator, "#Text#" without a key-in opens a
            // subfolder whose child is written "##Setzen#...", and an "@" line is a start key-in
            // sent on load.
            File.WriteAllText(Path.Combine(def, "basis.men"), "Zeichnen\n#Linie#place line\n#-\n#Text#\n##Setzen#place text\n@basis start\n");
            // Same title as basis.md's folder, so the load test expects Block inside the existing
            // Zeichnen folder, not a second one. The "// Kommentar" tail is cut off and leaves the
            // tag "place block " with its trailing blank.
            File.WriteAllText(Path.Combine(def, "cc", "cc.men"), "Zeichnen\n#Block#place block // Kommentar\n");
            // Lives in the user folder, so its folder is expected in blue and its start key-in
            // after the one from basis.men.
            File.WriteAllText(Path.Combine(user, "eigen.men"), "Eigene\n#Messen#measure distance\n@eigene start\n");
            Host.Variables["CC_DEF"] = def;
            Host.Variables["CC_DEF_USER"] = user;
            Host.Variables["_USTN_HOMEPREFS"] = prefs;
            // Keyins is static and collects across tests; clearing it makes each expected list
            // start with this test's own key-ins.
            Host.Keyins.Clear();
        }

        string Dir(string name)
        {
            string d = Path.Combine(root, name) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(d);
            return d;
        }

        public void Dispose()
        {
            // Only unloads when still loaded, because the unload test has already removed the
            // add-in.
            if (Host.AddIns.ContainsKey("cc_menu")) Host.Keyin("mdl unload cc_menu");
            Host.Variables.Clear();
            // A failed delete is ignored, so cleanup can't fail a test whose assertions passed.
            try { Directory.Delete(root, true); } catch { }
        }

        static Form Panel()
        {
            // Matches by type name and takes the last such form, so after a reload the newest
            // panel is found. It returns null when no panel is open, which the no-panel tests
            // assert.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MenuAddIn");
        }

        static IEnumerable<Control> All(Control c)
        {
            // Flattens the whole control tree in pre-order: each control comes before its
            // descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>
        /// Single throws unless exactly one tree exists, and a null Panel() makes All throw, so
        /// these helpers work only while a panel is open.
        /// </summary>
        static NorvidexTreeView Tree() { return All(Panel()).OfType<NorvidexTreeView>().Single(); }

        static NorvidexStatusBar StatusBar() { return All(Panel()).OfType<NorvidexStatusBar>().Single(); }

        static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Depth-first with parent before children. This fixes the click test's order:
            // Zeichnen, Linie, separator, Text, Setzen, Block, Eigene, Messen.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        static ToolStripMenuItem MenuItem(string text)
        {
            var strip = All(Panel()).OfType<MenuStrip>().Single();
            // Searches the top-level items and only one level of their drop-downs. The cast
            // requires every top-level item to be a menu item, and Single requires the text to be
            // unique.
            return strip.Items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(((ToolStripMenuItem)i).DropDownItems.Cast<ToolStripItem>()))
                        .OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        [Fact]
        public void Load_ShowsTreeOfTheMenFiles_SendsStartKeyins_AndListsTheFiles()
        {
            Host.Keyin("mdl load cc_menu");

            var tree = Tree();
            Assert.Equal(new[] { "Zeichnen", "Eigene" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            var zeichnen = tree.Nodes[0];
            // Block from cc/cc.men follows the three basis.men entries. The separator node shows
            // the tree's SeparatorLine text.
            Assert.Equal(new[] { "Linie", tree.SeparatorLine, "Text", "Block" }, zeichnen.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Nodes[2] is the Text folder; its only child, Setzen, holds the key-in as its Tag.
            Assert.Equal("place text", zeichnen.Nodes[2].Nodes[0].Tag);
            Assert.Equal("place block ", zeichnen.Nodes[3].Tag);
            // Folders from CC_DEF_USER are blue, while folders from CC_DEF keep Color.Empty.
            Assert.Equal(Color.Blue, tree.Nodes[1].ForeColor);
            Assert.Equal(Color.Empty, zeichnen.ForeColor);

            // The load key-in itself is recorded first. The start key-ins follow in folder order,
            // CC_DEF before CC_DEF_USER.
            Assert.Equal(new[] { "mdl load cc_menu", "basis start", "eigene start" }, Host.Keyins);

            // All files read are reported in one status message with no error icon, and its
            // description lists every path.
            var message = StatusBar().GetMessages().Single();
            Assert.Equal("Menüs gelesen:", message.Message);
            Assert.Equal(NorvidexStatusBar.MessageErrorLevel.None, message.icon);
            Assert.Contains(Path.Combine(def, "basis.men"), message.Description);
            Assert.Contains(Path.Combine(def, "cc", "cc.men"), message.Description);
            Assert.Contains(Path.Combine(user, "eigen.men"), message.Description);
        }

        [Fact]
        public void Load_ReportsMissingFoldersAsErrors_AndStillLoadsTheOthers()
        {
            // Two kinds of missing folder: CC_DEF\cc deleted from disk, and CC_DEF_USER not set at
            // all.
            Directory.Delete(Path.Combine(def, "cc"), true);
            Host.Variables.Remove("CC_DEF_USER");
            Host.Keyin("mdl load cc_menu");

            Assert.Equal(new[] { "Zeichnen" }, Tree().Nodes.Cast<TreeNode>().Select(n => n.Text));
            var message = StatusBar().GetMessages().Single();
            // One missing folder is enough to give the single message the error icon.
            Assert.Equal(NorvidexStatusBar.MessageErrorLevel.Error, message.icon);
            Assert.Contains(Path.Combine(def, "cc") + " (CC_DEF\\cc) existiert nicht!", message.Description);
            // With the variable unset the path is empty, which leaves two blanks after "FEHLER:".
            Assert.Contains("FEHLER:  (CC_DEF_USER) existiert nicht!", message.Description);
        }

        [Fact]
        public void Load_AMenuFileThatCannotBeRead_IsReported_AndTheLaterFoldersStillLoad()
        {
            // A symbolic link to a target that doesn't exist: the .men file is found but can't be
            // read. The test relies on the ln tool being available.
            System.Diagnostics.Process.Start("ln", "-s " + Path.Combine(root, "fehlt") + " " + Path.Combine(def, "kaputt.men")).WaitForExit();
            Host.Keyin("mdl load cc_menu");

            var tree = Tree();
            Assert.Equal(new[] { "Zeichnen", "Eigene" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains("Block", tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Contains("eigene start", Host.Keyins);
            // The read failure appears in the same single status message, while the later folders
            // still fill the tree.
            Assert.Contains("FEHLER: ", StatusBar().GetMessages().Single().Description);
        }

        [Fact]
        public void Load_WithStartParameters_OpensNoPanel()
        {
            // With a start parameter such as -X, the add-in is registered but opens no panel.
            Host.Keyin("mdl load cc_menu -X");

            Assert.True(Host.AddIns.ContainsKey("cc_menu"));
            Assert.Null(Panel());
        }

        [Fact]
        public void ClickOnEntry_SendsItsKeyin_AndSeparatorsOrFoldersSendNothing()
        {
            Host.Keyin("mdl load cc_menu");
            var tree = Tree();
            // OnNodeMouseClick is protected, so reflection raises it as a real click on the tree
            // would.
            MethodInfo click = typeof(NorvidexTreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Host.Keyins.Clear();

            // Clicks every node, including folders and the separator, so the expected list also
            // shows which nodes send nothing.
            foreach (TreeNode node in Nodes(tree.Nodes).ToList())
                click.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });

            // Only the four entries send. "place block" is sent without the trailing blank its Tag
            // has.
            Assert.Equal(new[] { "place line", "place text", "place block", "measure distance" }, Host.Keyins);
        }

        [Fact]
        public void DoubleClickOnEntry_SendsItsKeyinOnce()
        {
            Host.Keyin("mdl load cc_menu");
            var tree = Tree();
            TreeNode linie = tree.Nodes[0].Nodes[0];
            Host.Keyins.Clear();

            // a double click: the tree reports the first click, then the double click
            Action<string, int> raise = (name, clicks) => typeof(NorvidexTreeView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(linie, MouseButtons.Left, clicks, 0, 0) });
            // The second call passes a click count of 2. The single expected key-in shows that the
            // double click adds nothing to what the first click sent.
            raise("OnNodeMouseClick", 1);
            raise("OnNodeMouseDoubleClick", 2);

            Assert.Equal(new[] { "place line" }, Host.Keyins);
        }

        [Fact]
        public void MenuFileLoad_AddsTheChosenFilesInDarkGreen_AndSendsTheirStartKeyins()
        {
            string extra = Path.Combine(root, "extra.men");
            File.WriteAllText(extra, "Extra\n#Eins#extra eins\n@extra start\n");
            Host.Keyin("mdl load cc_menu");
            Host.Keyins.Clear();

            // answers the file dialog the way a user does: types the file name and presses Open
            var timer = new Timer { Interval = 200 };
            // The timer must be running before the menu click, because PerformClick blocks inside
            // the dialog's modal loop, and the WinForms timer ticks on that loop.
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                // Stopped first so a later tick can't answer the same dialog again.
                timer.Stop();
                try
                {
                    // The exact-type check skips ComboBox subclasses, and the empty text picks the
                    // file-name box. If either lookup finds nothing, First throws, and the catch
                    // cancels the dialog so PerformClick returns instead of waiting.
                    All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = extra;
                    All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                catch (InvalidOperationException) { dialog.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            MenuItem("Menüdatei laden").PerformClick();
            timer.Dispose();

            var node = Tree().Nodes.Cast<TreeNode>().Single(n => n.Text == "Extra");
            // Files loaded through the menu are dark green, unlike the blue of the user folder and
            // the default of CC_DEF.
            Assert.Equal(Color.DarkGreen, node.ForeColor);
            Assert.Equal("extra eins", node.Nodes[0].Tag);
            // Only the chosen file's start key-in is sent; the start key-ins of files loaded
            // earlier aren't repeated.
            Assert.Equal(new[] { "extra start" }, Host.Keyins);
        }

        [Fact]
        public void Info_ShowsTheAboutBox()
        {
            Host.Keyin("mdl load cc_menu");
            MenuItem("Info").PerformClick();

            var about = Application.OpenForms.OfType<calmeno.Dialogs.NorvidexAboutBox>().Single();
            // The close sits in finally so a failed assertion doesn't leave the about box open for
            // later tests, which look up forms by type.
            try
            {
                string text = string.Join("\n", All(about).OfType<RichTextBox>().Select(r => r.Text));
                Assert.Contains("cc_menu.dll", text);
                Assert.Contains(def, text);
            }
            finally { about.Close(); }
        }

        [Fact]
        public void Unload_SavesTheFontSize_AndTheNextLoadReadsIt()
        {
            Host.Keyin("mdl load cc_menu");
            // Zooming changes the tree font. Its size is read after the zoom and is the value the
            // ini must hold.
            Tree().ZoomFactor = 1.5f;
            float size = Tree().Font.Size;
            Host.Keyin("mdl unload cc_menu");

            Assert.Null(Panel());
            // The ini name has a varying part after "cc_menu-", hence the wildcard; Single
            // requires exactly one such file.
            string ini = Directory.GetFiles(prefs, "cc_menu-*.ini").Single();
            // ToString("0.0") gives one decimal, e.g. 12 becomes "12.0".
            Assert.Contains("Size=" + size.ToString("0.0"), File.ReadAllText(ini));

            Host.Keyin("mdl load cc_menu");
            // Compared to one decimal place, the precision written to the ini.
            Assert.Equal(size, Tree().Font.Size, 1);
        }
    }
}
