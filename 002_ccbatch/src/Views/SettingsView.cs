using System.Drawing;
using System.Windows.Forms;
using cc_batch.Settings;

namespace cc_batch.Views
{
    /// <summary>
    /// Einstellungen (Startparameter -SET): die Werte aus [cc_batch] der INI-Datei.
    /// "OK" schreibt sie in die Datei, "Abbrechen" liest die Datei wieder ein.
    /// </summary>
    internal class SettingsView : Form
    {
        public SettingsView()
        {
            Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Einstellungen");
            ClientSize = new Size(400, 300);
            StartPosition = FormStartPosition.CenterScreen;
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = SettingsManager.Program.Data };
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(buttonOK);
            panel.Controls.Add(buttonCancel);
            Controls.Add(grid);
            Controls.Add(panel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            FormClosed += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    SettingsManager.Save();
                else
                    SettingsManager.Load(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);
            };
        }
    }
}
