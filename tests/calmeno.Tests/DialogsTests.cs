/*
 * Drives the program's WinForms dialogs and services the way a user would. Private controls and
 * handlers are reached by reflection through UI. A link click is sent as a mouse click at a
 * character's position, and a modal dialog is filled from a timer while ShowDialog blocks.
 * UI.Opened puts a shell script named explorer.exe first on the PATH, so each target the about
 * boxes hand to the system opener is appended to a log that the tests compare. The tests change
 * process-wide state (PATH, the cursor position, the open forms), which is why they sit in one
 * xunit collection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using calmeno.Data;
using calmeno.Dialogs;
using calmeno.Enums;
using calmeno.Interfaces;
using calmeno.Services;
using Xunit;

namespace calmeno.Tests
{
    /// <summary>
    /// Zugriff auf die privaten Felder und Handler der Formulare, wie sie ein Klick erreicht.
    /// </summary>
    static class UI
    {
        /// <summary>
        /// Covers private and public, instance and static members, so one lookup reaches designer
        /// fields, event handlers and the static fields of WaitDialog.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Passing type lets a static field be read with o null, where o.GetType() would throw. A
        /// wrong field name gives a null FieldInfo and so a NullReferenceException.
        /// </summary>
        public static T Get<T>(object o, string field, Type type = null) { return (T)(type ?? o.GetType()).GetField(field, All).GetValue(o); }

        /// <summary>
        /// The method is looked up on the runtime type. An overloaded name makes GetMethod throw
        /// AmbiguousMatchException, and an exception thrown by the method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        public static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, All).Invoke(o, args); }

        /// <summary>
        /// Legt explorer.exe auf den PATH, das seine Argumente in eine Datei schreibt, und gibt
        /// zurück, was die Aktion ihm übergeben hat (wartet auf so viele Aufrufe).
        /// </summary>
        public static string[] Opened(TempFolder t, int count, Action action)
        {
            string log = t.File("explorer.log");
            // The log is deleted first so that lines from an earlier call do not count toward this
            // one's count.
            File.Delete(log);
            // The script appends its first argument to the log, one line per call of the opener.
            File.WriteAllText(t.File("explorer.exe"), "#!/bin/sh\necho \"$1\" >> \"" + log + "\"\n");
            // WaitForExit makes the script executable before the action can start it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + t.File("explorer.exe") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // With the temp folder first on the PATH, a lookup of explorer.exe finds the script
            // ahead of any other. The finally restores the old PATH even when the action throws.
            Environment.SetEnvironmentVariable("PATH", t.Path + ":" + path);
            try { action(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            string[] lines = new string[0];
            // The opener runs in processes of its own, so the log fills later. It is polled every
            // 100 ms, at most 50 times (about 5 seconds), until count lines are there. On time-out
            // the lines read so far are returned (none if there is no log), and the caller's
            // assertions then fail.
            for (int i = 0; i < 50 && lines.Length < count; i++, Thread.Sleep(100))
                if (File.Exists(log)) lines = File.ReadAllText(log).TrimEnd('\n').Split('\n');
            return lines;
        }

        /// <summary>
        /// Führt die modale Aktion aus und bedient das dabei geöffnete Formular vom Timer aus.
        /// </summary>
        public static void WhileModal<TForm>(Action<TForm> fill, Action modal) where TForm : Form
        {
            // A WinForms timer ticks on the UI thread through the message loop that ShowDialog
            // runs, so fill reaches the form while modal() is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            Exception error = null;
            timer.Tick += (s, e) =>
            {
                // Only a visible form counts, so a form of the type that exists but is not shown
                // yet is skipped until a later tick.
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // The timer is stopped before fill so that the form is filled only once.
                timer.Stop();
                // An exception here would otherwise be raised inside the message loop. It is kept
                // instead, the form is closed so that modal() returns, and the exception is thrown
                // after that.
                try { fill(form); } catch (Exception ex) { error = ex; form.Close(); }
            };
            timer.Start();
            modal();
            timer.Dispose();
            // throw error rethrows the saved exception, and its stack trace then starts at this
            // line.
            if (error != null) throw error;
        }
    }

    /// <summary>
    /// Tests in one xunit collection are not run in parallel with each other. Because of that,
    /// PATH, the cursor and Application.OpenForms are not changed by two of these tests at once.
    /// </summary>
    [Collection("WinForms")]
    public class DialogsTests
    {
        [Fact]
        public void AboutBoxes_ShowHeaderAndInfo_AndHandLinksToTheSystemOpener()
        {
            using (var t = new TempFolder())
            using (var about = new NorvidexAboutBox("Testprogramm"))
            using (var old = new cc_AboutBox("Altprogramm"))
            {
                string file = t.File("lizenz.lic", "x");
                about.AddNorvidexHeader("1.2.3", "Firma", "PC1", "31.12.2030", true, file);
                about.AddVariableManagerInfo();
                about.AddAdditionalInfo(LicenseManager.ECADprogram.MicroStation, "V8i");
                about.AddText("Ordner: ");
                about.InsertLink(t.Path);
                // The form is shown so that the box has a handle, which character positions and
                // selection colours need.
                about.Show();
                RichTextBox box = UI.Get<RichTextBox>(about, "textBox_Description");
                Assert.Contains("Produkt Name: \tTestprogramm", box.Text);
                Assert.Contains("Demo gültig bis: 31.12.2030", box.Text);
                Assert.Contains("Hostanwendung: MicroStation", box.Text);
                Assert.Contains("Computername: " + Environment.MachineName, box.Text);
                // The colour of the host name's first character is read. Comparing ToArgb values
                // avoids the name check of Color equality, under which Color.Blue differs from a
                // colour read back.
                Assert.Equal(Color.Blue.ToArgb(), SelectionColorAt(box, box.Text.IndexOf("MicroStation")).ToArgb());

                // Four openings are awaited: the mail link, the license file, the folder link and
                // the picture's double-click. The link to a missing path must add none. The
                // results are ordered by length because the file path is the folder path plus a
                // name, and the web address is expected to be the shortest of them.
                string[] opened = UI.Opened(t, 4, () =>
                {
                    Click(box, box.Text.IndexOf("support@vendor.example"));
                    Click(box, box.Text.IndexOf(file));
                    // LastIndexOf picks the folder link added by InsertLink. IndexOf would first
                    // find the temp path inside the license file path shown in the header.
                    Click(box, box.Text.LastIndexOf(t.Path));
                    // The double-click handler is called directly with a null sender and null
                    // event args.
                    UI.Call(about, "pictureBox1_MouseDoubleClick", null, null);
                    // ein Link auf einen fehlenden Pfad öffnet nichts
                    UI.Call(about, "textBox_Description_LinkClicked", box, new LinkClickedEventArgs(t.File("fehlt")));
                });
                // die Programme laufen nebeneinander: die Reihenfolge ist offen
                Assert.Equal(new[] { "http://www.vendor.example", t.Path, file }, opened.Where(o => !o.StartsWith("mailto:")).OrderBy(o => o.Length));
                // The mail body carries the box text URL-encoded, so the tab after the product
                // label appears as %09.
                Assert.Contains(opened, o => o.StartsWith("mailto:support@vendor.example?subject=Support für ") && o.Contains("Produkt Name: %09Testprogramm"));

                // With an empty date and false, no demo line is expected.
                old.AddNorvidexHeader("1.0", "Firma", "PC1", "", false, file);
                old.AddAdditionalInfo(cc_license.cc_LicenseManager.ECADprogram.AutoCAD, "");
                old.Show();
                RichTextBox oldBox = UI.Get<RichTextBox>(old, "textBox_Description");
                Assert.Contains("Hostanwendung: AutoCAD", oldBox.Text);
                Assert.DoesNotContain("Demo gültig bis", oldBox.Text);
                // Two openings are awaited here: the older box's mail link and its license file.
                opened = UI.Opened(t, 2, () =>
                {
                    Click(oldBox, oldBox.Text.IndexOf("support@norvidex.example"));
                    Click(oldBox, oldBox.Text.IndexOf(file));
                });
                Assert.Contains(file, opened);
                // The mail subject is expected to name the program that was passed to this box's
                // constructor.
                Assert.Contains(opened, o => o.StartsWith("mailto:support@norvidex.example?subject=Support für Altprogramm"));
            }
        }

        [Fact]
        public void AboutBox_MailSubjectNamesTheProgramItWasOpenedFor()
        {
            using (var t = new TempFolder())
            using (var about = new NorvidexAboutBox("Zweitprogramm"))
            {
                about.AddNorvidexHeader("1.0", "Firma", "PC1", "", false, t.File("lizenz.lic", "x"));
                about.Show();
                RichTextBox box = UI.Get<RichTextBox>(about, "textBox_Description");
                string[] opened = UI.Opened(t, 1, () => Click(box, box.Text.IndexOf("support@vendor.example")));
                // Splitting at '=' and '&' leaves the text between subject= and &body at index 1,
                // which is the subject alone. Single fails if the click opened more than one
                // target.
                Assert.Equal("Support für Zweitprogramm", opened.Single().Split('=', '&')[1]);   // mailto:...?subject=...&body=...
            }
        }

        /// <summary>
        /// Ein Mausklick auf das Zeichen, wie ihn das Steuerelement erhält.
        /// </summary>
        internal static void Click(RichTextBox box, int charIndex)
        {
            // The caret and the cursor are both put on the character, and OnMouseClick is raised
            // with its client coordinates, as a real click would give them.
            box.Select(charIndex, 0);
            Point p = box.GetPositionFromCharIndex(charIndex);
            // The 2-pixel offset moves from the character's top-left corner into the glyph, so the
            // point does not fall on the border with the previous character.
            p.Offset(2, 2);
            Cursor.Position = box.PointToScreen(p);
            // OnMouseClick is protected, so it can only be reached by reflection.
            UI.Call(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        internal static Color SelectionColorAt(RichTextBox box, int charIndex)
        {
            // One character is selected so that SelectionColor reports that character's colour.
            box.Select(charIndex, 1);
            return box.SelectionColor;
        }

        static object Input(object defaultResponse, Action<NorvidexInputBox> fill, string button = "buttonOk")
        {
            // The sentinel differs from null, the value the cancel case expects.
            object result = "nicht geschlossen";
            // fill sets the input and then clicks the named button, which closes the dialog and
            // makes ShowDialog return its value into result.
            UI.WhileModal<NorvidexInputBox>(box => { fill(box); UI.Get<Button>(box, button).PerformClick(); },
                () => result = NorvidexInputBox.ShowDialog("Wert:", "Eingabe", defaultResponse, new Point(10, 10)));
            return result;
        }

        static void Type(NorvidexInputBox box, string field, string text) { UI.Get<Control>(box, field).Text = text; }

        [Fact]
        public void InputBox_ReturnsTheTypedValue_AndRefusesAWrongEntry()
        {
            Assert.Equal("neu", Input("alt", b => Type(b, "_textBoxInput", "neu")));
            // The default's type picks the control and the result's type: int 3 gives int 12,
            // double 2.5 gives 1.25, and decimal 1m gives 7.5m.
            Assert.Equal(12, Input(3, b => Type(b, "_numericUpDownInput", "12")));
            Assert.Equal(1.25, Input(2.5, b => Type(b, "_numericUpDownInput", "1.25")));
            Assert.Equal(7.5m, Input(1m, b => Type(b, "_numericUpDownInput", "7.5")));
            object point = Input(new TPoint3D(1, 2, 3), b =>
            {
                Control p = UI.Get<Control>(b, "_point3dControlInput");
                // Y is left unchanged, so the point is expected to keep the default's 2.
                UI.Get<NumericUpDown>(p, "numericUpDownX").Text = "4.5";
                UI.Get<NumericUpDown>(p, "numericUpDownZ").Text = "-6";
            });
            Assert.Equal(new TPoint3D(4.5, 2, -6).ToString(), point.ToString());
            // keine Zahl: die Vorgabe bleibt
            Assert.Equal(3, Input(3, b => Type(b, "_numericUpDownInput", "drei")));
            // Cancel is expected to give null, not the default value.
            Assert.Null(Input(3, b => Type(b, "_numericUpDownInput", "12"), "buttonCancel"));
        }

        [Fact]
        public void InputBox_ClampsAnIntegerBeyondItsRange()
        {
            // 3000000000 is above int.MaxValue (2147483647). The result is expected to be clamped
            // to int.MaxValue rather than to throw or to fall back to the default 3.
            Assert.Equal(int.MaxValue, Input(3, b => Type(b, "_numericUpDownInput", "3000000000")));
        }

        [Fact]
        public void PasswordDialog_AcceptsTheRightPasswordOnly()
        {
            using (var dialog = new NorvidexPasswordDialog() { Password2Check = "geheim", ShowNewPassword = true })
            {
                dialog.Show();
                // A wrong password is expected to give Cancel and no Password.
                UI.Get<TextBox>(dialog, "textBox_Password").Text = "falsch";
                UI.Get<Button>(dialog, "button_OK").PerformClick();
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Null(dialog.Password);

                UI.Get<TextBox>(dialog, "textBox_Password").Text = "geheim";
                // The old password is right, but the new password and its confirmation differ, so
                // Password stays null.
                UI.Get<TextBox>(dialog, "textBox_NewPassword").Text = "neu1";
                UI.Get<TextBox>(dialog, "textBox_ConfirmNewPassword").Text = "neu2";
                UI.Get<Button>(dialog, "button_OK").PerformClick();
                Assert.Null(dialog.Password);

                // With a matching confirmation, the dialog gives OK together with the old and the
                // new password.
                UI.Get<TextBox>(dialog, "textBox_ConfirmNewPassword").Text = "neu1";
                UI.Get<Button>(dialog, "button_OK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("geheim", dialog.Password);
                Assert.Equal("neu1", dialog.NewPassword);
                // Tool tips shown during the checks are disposed here so that none stays among the
                // open forms for the following tests.
                foreach (Form tip in Application.OpenForms.OfType<calmeno.Controls.EnhancedToolTip>().ToArray()) tip.Dispose();
            }
        }

        [Fact]
        public void WaitService_ShowsTextAndProgress_ReportsCancel_AndCloses()
        {
            IWaitService wait = new WaitService() { ShowCancelButton = true };
            wait.Show("Punkte werden importiert");
            Assert.True(wait.IsShown);
            wait.SetProgress(10, 4, "Punkt 4 von 10");
            wait.SetProgress2(3, 5, null);
            // The dialog's controls are static fields of WaitDialog, read with a null object. The
            // two calls order their numbers differently: SetProgress(10, 4, …) is expected to set
            // the first bar to 4, and SetProgress2(3, 5, null) to set the second bar to 3.
            ProgressBar[] bars = UI.Get<ProgressBar[]>(null, "progressBars", typeof(WaitDialog));
            Assert.Equal(new[] { 4, 3 }, new[] { bars[0].Value, bars[1].Value });
            Assert.Equal("Punkt 4 von 10", UI.Get<Label[]>(null, "progressLabels", typeof(WaitDialog))[0].Text);
            Assert.Equal("Punkte werden importiert", UI.Get<Label>(null, "label_Message", typeof(WaitDialog)).Text);
            Assert.False(wait.IsCanceled);
            // The click is expected to set IsCanceled, not to close the wait.
            UI.Get<Button>(null, "button_Cancel", typeof(WaitDialog)).PerformClick();
            Assert.True(wait.IsCanceled);
            wait.Close();
            Assert.False(wait.IsShown);
        }

        [Fact]
        public void MessageService_ListsMessages_KeepsTheMostSevere_AndTellsTheListener()
        {
            IMessageService service = new MessageService();
            IMessage received = null;
            service.NewMessageReceived = m => received = m;
            service.SendMessage(MessageTypeEnum.Warning, "Warnung", "erste");
            service.SendMessage(MessageTypeEnum.Info, "Info", "zweite");
            // received holds the latest message, which is the info.
            Assert.Equal("Info", received.Title);
            Assert.Equal(new[] { "Warnung", "Info" }, service.MessageList.Select(m => m.Title));
            // The warning is expected to stay the priority message although the info came later:
            // severity decides, not order.
            Assert.Equal("Warnung", service.PriorityMessage.Title);
            // The message is expected to record the file and the method from which SendMessage was
            // called.
            Assert.EndsWith("DialogsTests.cs", received.SourceFile);
            Assert.Equal(nameof(MessageService_ListsMessages_KeepsTheMostSevere_AndTellsTheListener), received.SourceMethod);
            service.ClearMessages();
            Assert.Empty(service.MessageList);
        }
    }
}
