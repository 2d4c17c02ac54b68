using System.Drawing;
using System.Windows.Forms;
using calmeno.Controls;

namespace calmeno.Dialogs
{
    /// <summary>
    /// Fenster mit dem RTFTextControl, um RTF-Text anzuzeigen, zu bearbeiten und zu speichern.
    /// </summary>
    public class RtfTextEditor : Form
    {
        private readonly RTFTextControl rtfTextControl = new RTFTextControl() { Dock = DockStyle.Fill };

        public RtfTextEditor()
        {
            Controls.Add(rtfTextControl);
            Size = new Size(600, 400);
            Icon = cc_constants.cc_icon;
        }

        public void SetTitle(string title) { Text = title; }

        /// <summary>
        /// Vor dem Anzeigen wird der Text erst beim Laden gesetzt: Mono gibt beim Anlegen des
        /// Fensters allem Text die Schrift und Farbe des Steuerelements.
        /// </summary>
        public void SetRTF(string rtf)
        {
            if (IsHandleCreated) rtfTextControl.SetRTF(rtf);
            else Load += (s, e) => rtfTextControl.SetRTF(rtf);
        }
    }
}
