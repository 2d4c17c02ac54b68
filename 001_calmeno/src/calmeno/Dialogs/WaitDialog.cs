/*
 * All state sits in static fields, so the whole process shares exactly one wait dialog. Show
 * creates the form on first use or after Close, resets the message, bars, labels and cancel flag,
 * and then displays it. The SetProgress methods each update one of the three bars and do nothing
 * while no form exists. The cancel button only sets IsCanceled, so the caller must poll that flag
 * between steps. Close discards the form, and the next Show builds a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Dialogs
{
    /// <summary>
    /// Ein gemeinsamer Wartedialog (über WaitService benutzt): Meldung, drei Fortschrittsbalken
    /// mit Text und optional ein Abbrechen-Knopf. Er läuft im Thread des Aufrufers; jede
    /// Fortschrittsmeldung verarbeitet die anstehenden Fensternachrichten, damit Anzeige und
    /// Abbrechen auch während langer Arbeit reagieren.
    /// </summary>
    public static class WaitDialog
    {
        private static Form form;
        private static Label label_Message;
        private static readonly ProgressBar[] progressBars = new ProgressBar[3];
        private static readonly Label[] progressLabels = new Label[3];
        private static Button button_Cancel;
        private static bool showCancelButton;
        /// <summary>
        /// AlwaysOnTop and ShowCancelButton survive Close, so they apply to every later Show until
        /// they are changed; topmost is on by default.
        /// </summary>
        private static bool alwaysOnTop = true;

        public static bool IsShown { get { return form != null && !form.IsDisposed && form.Visible; } }

        public static bool IsCanceled { get; private set; }

        public static bool AlwaysOnTop
        {
            get { return alwaysOnTop; }
            set { alwaysOnTop = value; if (form != null) form.TopMost = value; }
        }

        public static bool ShowCancelButton
        {
            get { return showCancelButton; }
            set { showCancelButton = value; if (button_Cancel != null) button_Cancel.Visible = value; }
        }

        public static void Show(Form owner, string message) { Show(message, owner, null); }

        /// <summary>
        /// FindForm returns null for a control that is not on a form, and the dialog then centers
        /// on the screen.
        /// </summary>
        public static void Show(Control parent, string message) { Show(message, parent.FindForm(), null); }

        public static void Show(string message) { Show(message, null, null); }

        public static void Show(Point location, string message) { Show(message, null, location); }

        private static void Show(string message, Form owner, Point? location)
        {
            if (form == null || form.IsDisposed) CreateForm();
            // Each Show starts a fresh run, so a cancel from the previous run does not carry over.
            IsCanceled = false;
            label_Message.Text = message ?? "";
            foreach (ProgressBar bar in progressBars) { bar.Value = 0; bar.Visible = false; }
            foreach (Label label in progressLabels) { label.Text = ""; label.Visible = false; }
            button_Cancel.Visible = showCancelButton;
            // A cancel click disables the button, so it is enabled again here for the new run.
            button_Cancel.Enabled = true;
            form.TopMost = alwaysOnTop;
            if (location.HasValue)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = location.Value;
            }
            else
            {
                // StartPosition only matters when the form is first shown. A Show while it is
                // already visible changes the texts but leaves the form where it is.
                form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            }
            // Showing the form only when it is hidden lets Show be called again during a run just
            // to change the message.
            if (!form.Visible) form.Show(owner);
            form.Refresh();
            // Refresh paints at once, and DoEvents handles pending window messages such as a click
            // on Abbrechen. Without them the dialog stays blank and unresponsive while the
            // caller's thread keeps working.
            Application.DoEvents();
        }

        public static void Close()
        {
            if (form != null && !form.IsDisposed) form.Close();
            form = null;
        }

        public static void SetProgress(int maxValue, int value, string text) { SetProgress(0, maxValue, value, text); }

        public static void SetProgress2(int maxValue, int value, string text) { SetProgress(1, maxValue, value, text); }

        public static void SetProgress3(int maxValue, int value, string text) { SetProgress(2, maxValue, value, text); }

        /// <summary>
        /// Ein negativer Höchstwert lässt den bisherigen stehen, ein Text null den bisherigen Text.
        /// </summary>
        private static void SetProgress(int index, int maxValue, int value, string text)
        {
            if (form == null || form.IsDisposed) return;
            ProgressBar bar = progressBars[index];
            if (maxValue >= 0) bar.Maximum = maxValue;
            // The value is clamped to the bar's range: with a maximum of 10, a value of 15 shows
            // 10 and a value of -3 shows the minimum, which is 0 by default.
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
            bar.Visible = true;
            if (text != null) progressLabels[index].Text = text;
            // The label is shown only when its text is not empty, so a bar without text sits
            // directly under the element above it.
            progressLabels[index].Visible = progressLabels[index].Text.Length > 0;
            form.Refresh();
            Application.DoEvents();
        }

        private static void CreateForm()
        {
            form = new Form()
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                ShowInTaskbar = false,
                Text = "Bitte warten...",
                Icon = cc_constants.cc_icon,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(8),
            };
            FlowLayoutPanel panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            panel.Controls.Add(new PictureBox() { Image = Images.Loading, SizeMode = PictureBoxSizeMode.AutoSize });
            // A height of 0 in MaximumSize leaves the height free, so long messages wrap at 400
            // pixels and grow downwards.
            label_Message = new Label() { AutoSize = true, MaximumSize = new Size(400, 0) };
            panel.Controls.Add(label_Message);
            for (int i = 0; i < progressBars.Length; i++)
            {
                progressLabels[i] = new Label() { AutoSize = true };
                progressBars[i] = new ProgressBar() { Width = 400 };
                panel.Controls.Add(progressLabels[i]);
                panel.Controls.Add(progressBars[i]);
            }
            button_Cancel = new Button() { Text = "Abbrechen", AutoSize = true };
            // Disabling the button blocks a second click and shows that the request was
            // registered.
            button_Cancel.Click += (s, e) => { IsCanceled = true; button_Cancel.Enabled = false; };
            panel.Controls.Add(button_Cancel);
            form.Controls.Add(panel);
        }
    }
}
