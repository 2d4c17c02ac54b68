/*
 * Exercises the library's WinForms controls and helpers through their public members and, through
 * the UI helper, their private fields and protected handlers. Covered are the message status bar,
 * the RTF editor control, the menu tree views, the tool box and tool tips, the numeric and regex
 * text boxes, buttons, tabs, tool strip hosts, string encryption and cut planes. Controls that
 * need a handle or layout are first placed in a shown form by Host; the others are tested unshown.
 * Protected handlers are called directly, in the order the runtime would send them, so keyboard
 * and mouse input is simulated without real events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using calmeno.Controls;
using calmeno.Dialogs;
using calmeno.NorvidexControls;
using calmeno.Utilities;
using Xunit;
using Level = calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel;

namespace calmeno.Tests
{
    /// <summary>
    /// Being in the WinForms collection, these tests do not run in parallel with the collection's
    /// other tests, which share Application.OpenForms and the message loop.
    /// </summary>
    [Collection("WinForms")]
    public class ControlsTests
    {
        /// <summary>
        /// Builds a 500 x 300 form at the screen's top left with the control filling it, shows it
        /// and pumps pending messages once, so handles and layout exist before the test reads the
        /// control. The caller disposes the form, and that also disposes the control inside it.
        /// </summary>
        static Form Host(Control control)
        {
            Form form = new Form() { Size = new Size(500, 300), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void StatusBar_ShowsMessagesSinglyAllOrGrouped_RaisesLinkData_OpensEditor_AndDeletes()
        {
            // A warning and an info in group Import and an error in group Datei are added, the
            // info last. The context menu items are then clicked by index, so the menu's order is
            // part of what this test checks.
            var bar = new NorvidexStatusBar();
            bar.AddMessage(Level.Warning, "Punkt doppelt", "P12", 1, "Import", null);
            bar.AddMessage(Level.Error, "Datei fehlt", "/daten/punkte.csv", 2, "Datei", "/daten/punkte.csv");
            bar.AddMessage(Level.Info, "Fertig", "", 1, "Import", null);
            bar.UpdateStatusBar();
            using (Form form = Host(bar))
            {
                RichTextBox box = UI.Get<RichTextBox>(bar, "richTextBox_Messages");
                // The single view shows the newest message, not the most severe one.
                Assert.Equal("Fertig", box.Text);

                ToolStripItemCollection menu = box.ContextMenuStrip.Items;
                menu[4].PerformClick();  // Alle Nachrichten anzeigen
                // The full view lists messages newest first, each followed by its data on its own
                // line; Fertig has empty data and gets no second line. The error text is drawn
                // red.
                Assert.Equal(new[] { "Fertig", "Datei fehlt", "/daten/punkte.csv", "Punkt doppelt", "P12" }, box.Lines);
                Assert.Equal(Color.Red.ToArgb(), DialogsTests.SelectionColorAt(box, box.Text.IndexOf("Datei fehlt")).ToArgb());

                NorvidexStatusBar.cc_Message clicked = default(NorvidexStatusBar.cc_Message);
                bar.MessageLinkClicked_DataObject += (s, e) => clicked = e.Message;
                // A click three characters into the error's data line raises
                // MessageLinkClicked_DataObject, whose Message and Data are those of the error.
                DialogsTests.Click(box, box.Text.IndexOf("/daten/punkte.csv") + 3);
                Assert.Equal("Datei fehlt", clicked.Message);
                Assert.Equal("/daten/punkte.csv", clicked.Data);

                menu[5].PerformClick();  // gruppiert: die Gruppe der schwersten Nachricht
                // The grouped view chooses the group of the most severe message, Datei with the
                // error, and shows only that group's lines; empty lines are ignored by the
                // comparison.
                Assert.Equal(new[] { "Datei fehlt", "/daten/punkte.csv" }, box.Lines.Where(l => l.Length > 0));
                Assert.Equal("Datei", UI.Get<ComboBox>(bar, "comboBox_MessageGroups").Text);

                menu[0].PerformClick();  // Im Editor anzeigen
                // The editor opens as its own form. It is disposed here because the using block
                // disposes only the host form.
                RtfTextEditor editor = Application.OpenForms.OfType<RtfTextEditor>().Single();
                Control rtf = UI.Get<Control>(editor, "rtfTextControl");
                RichTextBox editorBox = UI.Get<RichTextBox>(rtf, "richTextBox1");
                Assert.Equal("TextEditor", editor.Text);
                Assert.Contains("Datei fehlt", editorBox.Text);
                // A colour table in the editor's RTF shows that the message colours were carried
                // over.
                Assert.Contains("\\colortbl", editorBox.Rtf);
                editor.Dispose();

                menu[7].PerformClick();  // Alle Nachrichten löschen
                // Deleting clears both the stored messages and the text box.
                Assert.Empty(bar.GetMessages());
                Assert.Equal("", box.Text);
            }
        }

        [Fact]
        public void StatusBar_GroupedView_OneOwnGroup_AndUngroupedMessagesBesideGroups()
        {
            var single = new NorvidexStatusBar();
            // With a single group, the grouped view selects it and shows its message.
            single.AddMessage(Level.Info, "Import fertig", "", 3, "Import", null);
            single.ShowGroups = true;
            Assert.Equal("Import", UI.Get<ComboBox>(single, "comboBox_MessageGroups").Text);
            Assert.Equal("Import fertig", UI.Get<RichTextBox>(single, "richTextBox_Messages").Text.Trim());

            // the newest message is an ungrouped warning, the most severe an ungrouped error
            var bar = new NorvidexStatusBar();
            // Both named groups hold only infos, while the error and the newest warning use the
            // overload without a group. The grouped view then selects the default group and shows
            // the ungrouped messages newest first, leaving out the infos of Import and Datei.
            bar.AddMessage(Level.Info, "Fertig", "", 1, "Import", null);
            bar.AddMessage(Level.Info, "Gelesen", "", 2, "Datei", null);
            bar.AddMessage(Level.Error, "Abbruch", "", null);
            bar.AddMessage(Level.Warning, "Punkt doppelt", "", null);
            bar.ShowGroups = true;
            Assert.Equal(bar.cc_Group_DefaultName, UI.Get<ComboBox>(bar, "comboBox_MessageGroups").Text);
            Assert.Equal(new[] { "Punkt doppelt", "Abbruch" }, UI.Get<RichTextBox>(bar, "richTextBox_Messages").Lines.Where(l => l.Length > 0));
        }

        [Fact]
        public void RTFTextControl_FormatsAlignsWrapsAndZooms()
        {
            var control = new RTFTextControl();
            using (Host(control))
            {
                // A minimal RTF document, of which the first five characters, Hallo, are selected
                // below.
                control.SetRTF(@"{\rtf1\ansi Hallo Welt\par}");
                RichTextBox box = UI.Get<RichTextBox>(control, "richTextBox1");
                Action<string> click = name => UI.Get<ToolStripButton>(control, "toolStripButton_" + name).PerformClick();
                box.Select(0, 5);
                // Each style button adds its style to the selection. Pressing Bold a second time
                // removes only bold.
                foreach (string name in new[] { "FontBold", "FontItalic", "FontUnderlined", "FontStrikeout" }) click(name);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, box.SelectionFont.Style);
                click("FontBold");
                Assert.False(box.SelectionFont.Bold);

                // The alignment buttons act as one choice: checking Right unchecks Center.
                click("AlignCenter");
                Assert.Equal(HorizontalAlignment.Center, box.SelectionAlignment);
                Assert.True(UI.Get<ToolStripButton>(control, "toolStripButton_AlignCenter").Checked);
                click("AlignRight");
                Assert.Equal(HorizontalAlignment.Right, box.SelectionAlignment);
                Assert.False(UI.Get<ToolStripButton>(control, "toolStripButton_AlignCenter").Checked);

                // der Knopf beginnt nicht gedrückt, der Umbruch an: der Umbruch folgt dem Knopf
                ToolStripButton wrap = UI.Get<ToolStripButton>(control, "toolStripButton_Wordwrap");
                // Tracing two clicks: the button goes from unchecked to checked to unchecked and
                // wrapping ends off. If wrapping were toggled on its own, it would go from on to
                // off to on, so the final state separates the two behaviours.
                click("Wordwrap");
                click("Wordwrap");
                Assert.False(wrap.Checked);
                Assert.False(box.WordWrap);

                // One step in shows 120 and two steps out give 0.8, consistent with zoom steps of
                // 0.2 from 1.0.
                click("ZoomIn");
                Assert.Equal("120", UI.Get<ToolStripTextBox>(control, "toolStripTextBox_Zoom").Text);
                click("ZoomOut");
                click("ZoomOut");
                Assert.Equal(0.8f, box.ZoomFactor, 3);
            }
        }

        /// <summary>
        /// Flattens a tree to one line. Each node becomes its text, or "-" for a separator, then
        /// its tag in brackets when that is not empty, then its children in parentheses; siblings
        /// are joined by commas. A null tag compares as not empty and yields "[]".
        /// </summary>
        static string Dump(TreeNodeCollection nodes, string separator)
        {
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => (n.Text == separator ? "-" : n.Text)
                + ((string)n.Tag != "" ? "[" + n.Tag + "]" : "") + (n.Nodes.Count > 0 ? "(" + Dump(n.Nodes, separator) + ")" : "")));
        }

        [Fact]
        public void TreeViews_LoadMenFilesWithWindowsLineEnds()
        {
            using (var t = new TempFolder())
            {
                // As the expected string shows, a line starting with // is skipped and an @ line
                // is kept as a command. Each leading # adds one nesting level, text#command splits
                // a caption from its key-in, #- is a separator and blank lines are skipped. Every
                // line ends in CRLF.
                string men = t.File("a.men", "// Kommentar\r\n@mdl load cc_menu\r\nZeichnen\r\n#Linie#place line\r\n#-\r\n#Text\r\n##Text ändern#modify text\r\n\r\nAnsicht#fit view\r\n");
                string more = t.File("b.men", "Zeichnen\r\n#Kreis#place circle\r\n");
                const string expected = "Zeichnen(Linie[place line],-,Text(Text ändern[modify text]),Kreis[place circle]),Ansicht[fit view]";

                var tree = new NorvidexTreeView();
                tree.cc_LoadMen(men);
                // The second file's Zeichnen merges into the existing root, so Kreis becomes its
                // fourth child rather than the start of a new root. Kreis alone takes the colour
                // passed with that file.
                tree.cc_LoadMen(more, Color.Blue);
                Assert.Equal(expected, Dump(tree.Nodes, tree.SeparatorLine));
                Assert.Equal(new[] { "mdl load cc_menu" }, tree.cc_GetMenCommands());
                Assert.Equal(Color.Blue, tree.Nodes[0].Nodes[3].ForeColor);

                // The tree of the cc_interface namespace must build the same structure; its
                // separator text is compared literally.
                var old = new cc_interface.NorvidexTreeView();
                old.cc_LoadMen(men);
                old.cc_LoadMen(more);
                Assert.Equal(expected, Dump(old.Nodes, "\0_\0"));
                Assert.Equal(new[] { "mdl load cc_menu" }, old.cc_GetMenCommands());
            }
        }

        [Fact]
        public void TreeView_ZoomsWithCtrlWheel_AndSeparatorsStayUnselectable()
        {
            var tree = new NorvidexTreeView();
            using (Host(tree))
            {
                TreeNode root = tree.Nodes.Add("Zeichnen");
                TreeNode line = root.Nodes.Add("Linie");
                TreeNode separator = root.Nodes.Add(tree.SeparatorLine);
                root.Expand();
                float size = tree.Font.Size;
                // Without Ctrl held, the wheel leaves the zoom at 1. After a Ctrl key-down, one
                // notch of 120 raises the zoom by 0.1 and scales the font by the same factor.
                UI.Call(tree, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(1f, tree.ZoomFactor);
                UI.Call(tree, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.ControlKey));
                UI.Call(tree, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(1.1f, tree.ZoomFactor, 3);
                Assert.Equal(size * 1.1f, tree.Font.Size, 1);

                tree.SelectedNode = line;
                // Selecting a separator is refused and the previous selection stays.
                tree.SelectedNode = separator;
                Assert.Same(line, tree.SelectedNode);
                TreeNode doubleClicked = null;
                tree.NodeMouseDoubleClick += (s, e) => doubleClicked = e.Node;
                // A double-click on a separator raises no NodeMouseDoubleClick, while one on a
                // normal node does.
                UI.Call(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(separator, MouseButtons.Left, 2, 0, 0));
                Assert.Null(doubleClicked);
                UI.Call(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(line, MouseButtons.Left, 2, 0, 0));
                Assert.Same(line, doubleClicked);
            }
        }

        [Fact]
        public void TreeViews_StepOverTwoSeparatorsInARow_AndKeepACaptionThatHoldsItsCode()
        {
            var tree = new NorvidexTreeView();
            var old = new cc_interface.NorvidexTreeView();
            // The same steps run against both trees, each in its own host form.
            foreach (TreeView view in new TreeView[] { tree, old })
                using (Host(view))
                {
                    TreeNode root = view.Nodes.Add("Zeichnen");
                    TreeNode line = root.Nodes.Add("Linie");
                    TreeNode separator = root.Nodes.Add(tree.SeparatorLine);   // beide Bäume: "\0_\0"
                    root.Nodes.Add(tree.SeparatorLine);
                    TreeNode text = root.Nodes.Add("Text");
                    root.Nodes.Add("Kreis");
                    root.Expand();
                    view.SelectedNode = line;
                    // Pfeil nach unten: die Taste, dann die Auswahl des nächsten Knotens (des Trenners)
                    UI.Call(view, "OnKeyDown", new KeyEventArgs(Keys.Down));
                    // Starting at Linie, the key-down followed by a keyboard before-select of the
                    // first separator moves the selection past both separators to Text.
                    UI.Call(view, "OnBeforeSelect", new TreeViewCancelEventArgs(separator, false, TreeViewAction.ByKeyboard));
                    Assert.Same(text, view.SelectedNode);
                }

            using (var t = new TempFolder())
            {
                // The caption Block einfügen contains its own command Block. The test checks that
                // the caption stays whole and only the part after the last # becomes the tag.
                string men = t.File("c.men", "Zeichnen\r\n#Block einfügen#Block\r\n");
                tree = new NorvidexTreeView();
                tree.cc_LoadMen(men);
                Assert.Equal("Zeichnen(Block einfügen[Block])", Dump(tree.Nodes, tree.SeparatorLine));
                old = new cc_interface.NorvidexTreeView();
                old.cc_LoadMen(men);
                Assert.Equal("Zeichnen(Block einfügen[Block])", Dump(old.Nodes, "\0_\0"));
            }
        }

        [Fact]
        public void ToolBox_RaisesTheClickedItem_AndToolTipsShowTheirText()
        {
            var toolBox = new NorvidexToolBox();
            using (Host(toolBox))
            {
                NorvidexToolBoxItem clicked = null;
                // Items are laid out in flowLayoutPanel1 in the order added. Clicking either the
                // picture or the text part of an item raises ToolBoxItemClicked with that item.
                toolBox.ToolBoxItemClicked += (s, e) => clicked = e.EventData;
                toolBox.ToolBoxItemsAdd(new Bitmap(16, 16), "Linie");
                toolBox.ToolBoxItemsAdd(new Bitmap(16, 16), "Kreis");
                NorvidexToolBoxItem[] items = UI.Get<Control>(toolBox, "flowLayoutPanel1").Controls.Cast<NorvidexToolBoxItem>().ToArray();
                Assert.Equal(new[] { "Linie", "Kreis" }, items.Select(i => i.ToolBoxText));
                UI.Call(UI.Get<Control>(items[1], "pictureBox1"), "OnClick", EventArgs.Empty);
                Assert.Same(items[1], clicked);
                UI.Call(UI.Get<Control>(items[0], "richTextBox1"), "OnClick", EventArgs.Empty);
                Assert.Same(items[0], clicked);

                UI.Call(UI.Get<Control>(items[1], "pictureBox1"), "OnMouseHover", EventArgs.Empty);
                // Hovering opens an EnhancedToolTip form whose first text field holds the item's
                // text. Last is used because earlier tips may still be open.
                EnhancedToolTip tip = Application.OpenForms.OfType<EnhancedToolTip>().Last();
                Assert.Equal("Kreis", tip.TextFields[0].text);

                var help = new EnhancedToolTip();
                help.SetToolTip(toolBox, "Werkzeuge");
                // Entering the control shows a visible tip with the set text. Afterwards every tip
                // form is disposed, so later tests in the collection find none in
                // Application.OpenForms.
                UI.Call(toolBox, "OnMouseEnter", EventArgs.Empty);
                Assert.Contains(Application.OpenForms.OfType<EnhancedToolTip>(), f => f.Visible && f.ToolTipText == "Werkzeuge");
                help.ClearToolTips();
                foreach (Form f in Application.OpenForms.OfType<EnhancedToolTip>().ToArray()) f.Dispose();
            }
        }

        [Fact]
        public void ToolTip_ShowsWithAShadowAndSquareCorners_AndWithoutImages()
        {
            // ohne Parent und Mausabstand: kein Ereignis und kein Timer bleibt nach dem Test
            using (var tip = new EnhancedToolTip() { ToolTipDropShadow = true, ToolTipRoundedRectangle = false, Images = null, ToolTipCloseMouseDistance = Point.Empty })
            {
                // A tip shown with no owner control is still visible; the using block disposes it.
                tip.Show("Hallo", null, new Point(10, 10), 1000);
                Assert.True(tip.Visible);
            }
        }

        /// <summary>
        /// Formats with the current culture, so the expected texts match whatever culture the tests
        /// run under.
        /// </summary>
        static string Number(decimal value, string format) { return value.ToString(format, CultureInfo.CurrentCulture); }

        [Fact]
        public void NumericInputs_ParseAndLimitWhatIsTyped()
        {
            var upDown = new EnhNumericUpDown() { DecimalPlaces = 2, LeadingSign = "x ", TrailingSign = " mm", Maximum = 100 };
            upDown.Value = 12.5m;
            // The value is shown between the leading and trailing signs with two decimals.
            Assert.Equal("x " + Number(12.5m, "F2") + " mm", upDown.Text);
            upDown.Text = "x " + Number(7.25m, "F2") + " mm";
            UI.Call(upDown, "ValidateEditText");
            Assert.Equal(7.25m, upDown.Value);
            // Text that does not parse leaves the last valid value, 7.25.
            upDown.Text = "x sieben mm";
            UI.Call(upDown, "ValidateEditText");
            Assert.Equal(7.25m, upDown.Value);
            // 500 is above Maximum and is clamped to 100.
            upDown.Text = "x 500 mm";
            UI.Call(upDown, "ValidateEditText");
            Assert.Equal(100m, upDown.Value);

            var number = new NumericTextBox() { Maximum = 100, DecimalPlaces = 1, CadMode = true };
            // In CadMode without thousands separators, "1,5" is read as 1.5.
            number.Text = "1,5";
            Assert.Equal(1.5m, number.Value);
            number.Text = "500";
            Assert.Equal(100m, number.Value);
            // Non-numeric text is replaced by the clamped value, written with one decimal and a
            // point.
            number.Text = "abc";
            Assert.Equal("100.0", number.Text);
            // The Down key lowers the value by one, from 100 to 99. A letter key press is marked
            // handled, so it is not typed.
            UI.Call(number, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(99m, number.Value);
            var letter = new KeyPressEventArgs('q');
            UI.Call(number, "OnKeyPress", letter);
            Assert.True(letter.Handled);

            var integer = new NumericTextBoxInteger() { MaximumValue = 50 };
            integer.Text = "12";
            // "12a" is refused and the text keeps "12"; 99 is then clamped to MaximumValue 50.
            integer.Text = "12a";
            Assert.Equal("12", integer.Text);
            integer.Text = "99";
            Assert.Equal(50, integer.Value);

            // An invalid pattern turns the background red, and a valid one restores the window
            // colour.
            var regex = new RegexTextBox() { Text = "[a-" };
            Assert.Equal(Color.Red, regex.BackColor);
            regex.Text = "[a-z]+";
            Assert.Equal(SystemColors.Window, regex.BackColor);
        }

        [Fact]
        public void NumericTextBox_InCadModeWithThousandsSeparators_TakesAnEditedValue()
        {
            // With thousands separators on, the comma is read as a group separator: 1234.5 is
            // shown as "1,234.50" and "1,234.75" reads back as 1234.75.
            var number = new NumericTextBox() { Maximum = 100000, DecimalPlaces = 2, CadMode = true, ThousandsSeparator = true, Value = 1234.5m };
            Assert.Equal("1,234.50", number.Text);
            number.Text = "1,234.75";
            Assert.Equal(1234.75m, number.Value);
        }

        [Fact]
        public void GraphixButton_TogglesOncePerClick_FromTheKeyboardAndFromTheMouse()
        {
            var button = new GraphixButton() { UseCheckState = true };
            using (Host(button))
            {
                // One toggle per click: PerformClick sends only OnClick and checks the button. The
                // OnClick plus OnMouseClick pair of a mouse click then toggles it just once, back
                // to unchecked.
                button.PerformClick();   // wie Leertaste oder Enter: nur OnClick
                Assert.True(button.CheckState);
                // ein Mausklick, wie ihn die Laufzeit liefert: OnClick, dann OnMouseClick
                UI.Call(button, "OnClick", EventArgs.Empty);
                UI.Call(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.False(button.CheckState);
            }
        }

        [Fact]
        public void ButtonsTabsAndToolStripHosts_DoWhatTheirCodeSays()
        {
            var button = new GraphixButton() { UseCheckState = true };
            // Outside a form, each OnMouseClick on its own toggles the check state.
            UI.Call(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.True(button.CheckState);
            UI.Call(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.False(button.CheckState);

            var tabs = new EnhTabControl();
            foreach (string name in new[] { "a", "b", "c" }) tabs.TabPages.Add(name, name.ToUpper());
            using (Host(tabs))
            {
                // Choosing the disabled page B is refused and A stays selected. A hidden page
                // comes back at its former position between A and C.
                tabs.TabPages["b"].Enabled = false;
                tabs.SelectedIndex = 1;
                Assert.Equal("a", tabs.SelectedTab.Name);
                tabs.HideTabPageByName("b");
                Assert.Equal(new[] { "a", "c" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                tabs.ShowTabPageByName("b");
                Assert.Equal(new[] { "a", "b", "c" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            }

            // Text is the label, and setting Value raises ValueChanged. The host's width is the
            // label width, 80, plus the text box width.
            var field = new ToolStripLabelTextBox() { Text = "Name:", Width_Label = 80 };
            string changed = null;
            field.ValueChanged += (s, e) => changed = ((ToolStripLabelTextBox)s).Value;
            field.Value = "Punkt 1";
            Assert.Equal("Name:", field.LabelTextBoxControl.Label);
            Assert.Equal("Punkt 1", changed);
            Assert.Equal(80 + field.Width_TextBox, field.Width);

            var combo = new NorvidexToolStripComboBox();
            var strip = new ToolStrip();
            strip.Items.Add(combo);
            combo.ComboBox.Items.Add("1:500");
            // The hosted control and ComboBox are the same object.
            Assert.Same(combo.Control, combo.ComboBox);
        }

        [Fact]
        public void Cryptography_DecryptsWithTheSameKeyOnly()
        {
            // Encryption changes the text and decrypting with the same key restores it. With
            // another key the test accepts either a CryptographicException, which leaves other
            // null, or a different string.
            string secret = Cryptography.Encrypt("Benutzer=Müller;Passwort=1234", "schluss1");
            Assert.NotEqual("Benutzer=Müller;Passwort=1234", secret);
            Assert.Equal("Benutzer=Müller;Passwort=1234", Cryptography.Decrypt(secret, "schluss1"));
            string other = null;
            try { other = Cryptography.Decrypt(secret, "anderer1"); } catch (System.Security.Cryptography.CryptographicException) { }
            Assert.NotEqual("Benutzer=Müller;Passwort=1234", other);
        }

        [Fact]
        public void CutPlane_ReadsItsOwnTextAndRejectsLowerCaseMarkers()
        {
            // Each number is followed by its marker, X, Y, Zl or Zh: p1 = (1, 2), p2 = (3, 4) and
            // a z range from 5 to 6.
            var plane = new calmeno.Data.TCutPlane("1X2Y3X4Y5Zl6Zh");
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6 }, new[] { plane.p1.X, plane.p1.Y, plane.p2.X, plane.p2.Y, plane.z_Range.X, plane.z_Range.Y });

            var edited = new calmeno.Data.TCutPlane();
            // With lower-case markers, the constructor shows a message starting with Falsche
            // Schnittebenendefinition, which CloseWhile returns among its texts. p2.Y stays 0.
            List<string> shown = Dialogs.CloseWhile(() => edited = new calmeno.Data.TCutPlane("1x2y3x4y5zl6zh"));
            Assert.Contains(shown, s => s.StartsWith("Falsche Schnittebenendefinition"));
            Assert.Equal(0, edited.p2.Y);
        }
    }
}
