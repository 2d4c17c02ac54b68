/*
 * Lets the user pick one settings profile. The list holds SettingsProfileList and starts on the
 * current profile. When the form closes with OK, the selected item becomes CurrentSettingsProfile.
 */
using System.Drawing;
using System.Windows.Forms;
using jalradex.Settings;

namespace jalradex.Views
{
    /// <summary>
    /// Auswahl der Variante (Startparameter -VAR): "OK" oder Doppelklick macht die gewählte
    /// Variante zur aktuellen, "Abbrechen" lässt die aktuelle.
    /// </summary>
    internal class ProfilesView : Form
    {
        readonly ListBox listBox_Varianten = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ProfilesView()
        {
            Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Variante wählen");
            ClientSize = new Size(280, 240);
            StartPosition = FormStartPosition.CenterScreen;
            var buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Left };
            var buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(buttonOK);
            panel.Controls.Add(buttonCancel);
            Controls.Add(listBox_Varianten);
            Controls.Add(panel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            foreach (var profile in SettingsManager.Program.Data.SettingsProfileList)
                listBox_Varianten.Items.Add(profile);
            listBox_Varianten.SelectedItem = SettingsManager.Program.Data.CurrentSettingsProfile;
            // A double-click acts like OK: PerformClick sets DialogResult.OK, which closes the
            // modal form.
            listBox_Varianten.DoubleClick += (s, e) => buttonOK.PerformClick();
            FormClosed += (s, e) =>
            {
                // Cancel, Escape or the window's close box leave a result other than OK, so the
                // current profile stays. With OK but nothing selected it also stays. The cast
                // relies on the list holding only entries of SettingsProfileList.
                if (DialogResult == DialogResult.OK && listBox_Varianten.SelectedItem != null)
                    SettingsManager.Program.Data.CurrentSettingsProfile = (ProgramSettings.ProgramSettingsProfile)listBox_Varianten.SelectedItem;
            };
        }
    }
}
