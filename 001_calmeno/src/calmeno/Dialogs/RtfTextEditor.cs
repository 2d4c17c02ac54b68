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

        public void SetRTF(string rtf) { rtfTextControl.SetRTF(rtf); }
    }
}
