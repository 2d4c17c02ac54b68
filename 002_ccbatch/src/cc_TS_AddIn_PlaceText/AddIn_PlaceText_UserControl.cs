using System.Drawing;
using System.Windows.Forms;

namespace cc_TS_AddIn_PlaceText
{
    /// <summary>
    /// Bedienfeld von TS_PlaceText in den Tool-Settings: der zu platzierende Text.
    /// TS_PlaceText liest TextBoxText bei jeder Dynamik neu, eine Änderung wirkt also sofort.
    /// </summary>
    internal class AddIn_PlaceText_UserControl : UserControl
    {
        readonly TextBox textBox_Text = new TextBox { Dock = DockStyle.Fill };

        public AddIn_PlaceText_UserControl()
        {
            Controls.Add(textBox_Text);
            Controls.Add(new Label { Text = "Text:", Dock = DockStyle.Left, Width = 40, TextAlign = ContentAlignment.MiddleLeft });
            Size = new Size(250, 24);
        }

        public string TextBoxText
        {
            get { return textBox_Text.Text; }
            set { textBox_Text.Text = value; }
        }
    }
}
