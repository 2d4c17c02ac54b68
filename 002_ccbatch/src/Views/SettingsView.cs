/*
 * Dialog for editing five log and start key-in values of the loaded program settings in a property
 * grid. The grid works on a fresh ProgramSettings that holds copies of those values. Changes reach
 * the real data only in the closing handler, which on OK copies them back and saves.
 */
using System.Drawing;
using System.Windows.Forms;
using cc_batch.Settings;

namespace cc_batch.Views
{
    /// <summary>
    /// Einstellungen (Startparameter -SET): die Werte aus [cc_batch] der INI-Datei.
    /// Bearbeitet wird eine Kopie: "OK" übernimmt sie und schreibt die Einstellungen in die Datei,
    /// "Abbrechen" verwirft sie.
    /// </summary>
    internal class SettingsView : Form
    {
        public SettingsView()
        {
            Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Einstellungen");
            ClientSize = new Size(400, 300);
            StartPosition = FormStartPosition.CenterScreen;
            var data = SettingsManager.Program.Data;
            // Only these five values are copied. Every other member of the new object keeps the
            // value its constructor gives it and is never written back.
            var edit = new ProgramSettings { LogFile = data.LogFile, LogFileDelete = data.LogFileDelete, LogFileShow = data.LogFileShow, StartKeyin = data.StartKeyin, StartKeyinInfo = data.StartKeyinInfo };
            var grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = edit };
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(buttonOK);
            panel.Controls.Add(buttonCancel);
            Controls.Add(grid);
            Controls.Add(panel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            // This runs after the dialog has closed, however it was closed. Only OK copies the
            // edited values back into the same five fields and then calls Save.
            FormClosed += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                data.LogFile = edit.LogFile;
                data.LogFileDelete = edit.LogFileDelete;
                data.LogFileShow = edit.LogFileShow;
                data.StartKeyin = edit.StartKeyin;
                data.StartKeyinInfo = edit.StartKeyinInfo;
                SettingsManager.Save();
            };
        }
    }
}
