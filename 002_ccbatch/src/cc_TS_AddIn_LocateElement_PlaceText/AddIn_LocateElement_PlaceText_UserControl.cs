using System;
using System.Drawing;
using System.Windows.Forms;

namespace cc_TS_AddIn_LocateElement_PlaceText
{
    /// <summary>
    /// Bedienfeld von TS_LocateElement_PlaceText in den Tool-Settings: der zu platzierende Text.
    /// Jede Änderung meldet ComplexFeedback mit dem neuen Text als EventData.
    /// Die Datei wird von cc_batch und jalradex übersetzt (beide haben cCustomDataEventArgs in
    /// diesem Namespace neben ihrem TS_LocateElement_PlaceText).
    /// </summary>
    internal class AddIn_LocateElement_PlaceText_UserControl : UserControl
    {
        public event EventHandler<cCustomDataEventArgs> ComplexFeedback;

        readonly TextBox textBox_Text = new TextBox { Dock = DockStyle.Fill };

        public AddIn_LocateElement_PlaceText_UserControl()
        {
            Controls.Add(textBox_Text);
            Controls.Add(new Label { Text = "Text:", Dock = DockStyle.Left, Width = 40, TextAlign = ContentAlignment.MiddleLeft });
            Size = new Size(250, 24);
            textBox_Text.TextChanged += (s, e) => ComplexFeedback?.Invoke(this, new cCustomDataEventArgs(textBox_Text.Text));
        }

        public string TextBoxText
        {
            get { return textBox_Text.Text; }
            set { textBox_Text.Text = value; }
        }
    }
}
