/*
 * Edits the current settings profile in a PropertyGrid. When the form closes, it either writes the
 * edits to the INI files or discards them by reading the files again.
 */
using System.Drawing;
using System.Windows.Forms;
using jalradex.Settings;

namespace jalradex.Views
{
    /// <summary>
    /// Einstellungen (Startparameter -SET, Menü "Einstellungen"): die Werte der aktuellen Variante.
    /// "OK" schreibt die INI-Dateien, "Abbrechen" liest sie wieder ein.
    /// </summary>
    internal class SettingsView : Form
    {
        public SettingsView()
        {
            Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Einstellungen");
            ClientSize = new Size(420, 480);
            StartPosition = FormStartPosition.CenterScreen;
            // The grid writes straight into the live CurrentSettingsProfile object, so edits take
            // effect as they are made, before OK is pressed.
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = SettingsManager.Program.Data.CurrentSettingsProfile };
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
                // Any close other than OK, including the close box, reloads both INI files. This
                // throws away the edits made in the grid, so the in-memory profile matches the
                // files again.
                if (DialogResult == DialogResult.OK)
                    SettingsManager.SaveIni();
                else
                    SettingsManager.LoadIni(ProgramData.SettingsFileName, ProgramData.UserSettingsFileName);
            };
        }
    }
}
