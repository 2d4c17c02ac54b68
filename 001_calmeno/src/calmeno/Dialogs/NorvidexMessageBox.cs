/*
 * Lays out a fixed-size, non-resizable message window whose controls dock into place: the OK
 * button along the bottom edge, the progress bar above it when visible, the icon on the left once
 * set, and the link-capable text filling the rest. The caller's text and links go into the wrapped
 * text box. Link clicks there are re-raised as this form's LinkClicked event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calmeno.Controls;

namespace calmeno.Dialogs
{
    /// <summary>
    /// Meldungsfenster mit Symbol, Text mit Links, optionalem Fortschrittsbalken und OK-Knopf.
    /// Modal mit ShowDialog, oder ohne Modus mit Show als Fortschrittsanzeige: der OK-Knopf
    /// (z.B. als "Abbruch" beschriftet) schließt es, der Aufrufer prüft dann Visible.
    /// </summary>
    public class NorvidexMessageBox : Form
    {
        public delegate void MyLinkClickedEventHandler(object sender, LinkClickedEventArgs e);

        /// <summary>
        /// Klick auf einen Link im Text.
        /// </summary>
        public event MyLinkClickedEventHandler LinkClicked;

        private readonly PictureBox pictureBox_Icon = new PictureBox() { Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
        private readonly EnhRichTextBox textBox_Message = new EnhRichTextBox() { Dock = DockStyle.Fill, ReadOnly = true, BorderStyle = BorderStyle.None, BackColor = SystemColors.Control };
        private readonly ProgressBar progressBar = new ProgressBar() { Dock = DockStyle.Bottom, Visible = false };
        private readonly Button button_OK = new Button() { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public NorvidexMessageBox() : this(400, 220) { }

        public NorvidexMessageBox(int width, int height)
        {
            Size = new Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Icon = cc_constants.cc_icon;
            // WinForms docks the last-added control first, so the button takes the bottom edge
            // before the progress bar, and the text box added first fills whatever space remains.
            Controls.Add(textBox_Message);
            Controls.Add(pictureBox_Icon);
            Controls.Add(progressBar);
            Controls.Add(button_OK);
            AcceptButton = button_OK;
            // Close is called explicitly because a button's DialogResult only ends a form shown
            // with ShowDialog, not one shown with Show.
            button_OK.Click += (s, e) => Close();
            // Re-raising hands subscribers this form as sender instead of the inner text box.
            textBox_Message.LinkClicked += (s, e) => LinkClicked?.Invoke(this, e);
        }

        public void SetCaption(string caption) { Text = caption; }

        /// <summary>
        /// Ersetzt den Text der Meldung.
        /// </summary>
        public void SetText(string text) { textBox_Message.Text = text.Replace("\n", Environment.NewLine); }

        /// <summary>
        /// Hängt Text an die Meldung an.
        /// </summary>
        public void AddText(string text)
        {
            // Collapsing the selection to the end makes the following SelectedText append instead
            // of replacing, and the text keeps any insert color or font set at that position.
            textBox_Message.Select(textBox_Message.TextLength, 0);
            textBox_Message.SelectedText = text;
        }

        /// <summary>
        /// Hängt einen Link an die Meldung an.
        /// </summary>
        public void InsertLink(string text) { textBox_Message.InsertLink(text, textBox_Message.TextLength); }

        public void SetIcon(IntPtr iconHandle) { SetIcon(Icon.FromHandle(iconHandle)); }

        public void SetIcon(Icon icon)
        {
            pictureBox_Icon.Image = icon.ToBitmap();
            pictureBox_Icon.Visible = true;
        }

        public void SetLocation(Point location)
        {
            // Without Manual, the CenterScreen set in the constructor would override Location when
            // the form is shown.
            StartPosition = FormStartPosition.Manual;
            Location = location;
        }

        public void SetLocation(int x, int y) { SetLocation(new Point(x, y)); }

        public void ProgressBarVisible(bool visible) { progressBar.Visible = visible; }

        public void ProgressBarSize(int maximum) { progressBar.Maximum = maximum; }

        /// <summary>
        /// ProgressBar.Value throws outside Minimum..Maximum, so the value is clamped: with range
        /// 0..100, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public void ProgressBarValue(int value) { progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value)); }

        public void button_OK_Visible(bool visible) { button_OK.Visible = visible; }

        public void button_OK_text(string text) { button_OK.Text = text; }
    }
}
