using System;
using System.Drawing;
using System.Windows.Forms;
using cc_batch.Settings;

namespace cc_batch.AddIns
{
    /// <summary>
    /// Inhalt des Add-In-Fensters: die Varianten (Profile) aus [cc_batch\Keyins] der INI-Datei.
    /// "Ausführen" (oder Doppelklick) gibt das Key-in der gewählten Variante über ActionSettingsKeyin
    /// an MicroStation, "Schließen" schließt das Fenster über ActionCloseAddin.
    /// Das Key-in der Variante kann im Textfeld geändert werden, SaveSettings schreibt es zurück.
    /// </summary>
    public class AddInUserControl : UserControl
    {
        public event Action<TPROGRAMSETTINGS, string> ActionSettingsKeyin;
        public event Action ActionCloseAddin;

        TPROGRAMSETTINGS _programSettings;
        readonly ListBox listBox_Varianten = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        readonly TextBox textBox_Keyin = new TextBox { Dock = DockStyle.Bottom };
        readonly Button button_Ausfuehren = new Button { Text = "Ausführen", Dock = DockStyle.Left };
        readonly Button button_Schliessen = new Button { Text = "Schließen", Dock = DockStyle.Right };

        public AddInUserControl()
        {
            var panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(button_Ausfuehren);
            panel.Controls.Add(button_Schliessen);
            Controls.Add(listBox_Varianten);
            Controls.Add(new Label { Text = "Key-in:", Dock = DockStyle.Bottom, Height = 16 });
            Controls.Add(textBox_Keyin);
            Controls.Add(panel);
            MinimumSize = new Size(220, 160);
            Size = MinimumSize;

            listBox_Varianten.SelectedIndexChanged += listBox_Varianten_SelectedIndexChanged;
            listBox_Varianten.DoubleClick += (s, e) => button_Ausfuehren.PerformClick();
            textBox_Keyin.TextChanged += textBox_Keyin_TextChanged;
            button_Ausfuehren.Click += button_Ausfuehren_Click;
            button_Schliessen.Click += (s, e) => ActionCloseAddin?.Invoke();
        }

        /// <summary>
        /// Füllt die Liste mit den Varianten der Einstellungen und wählt die aktuelle Variante.
        /// </summary>
        public void InitializeControls()
        {
            var data = SettingsManager.Program.Data;
            listBox_Varianten.Items.Clear();
            foreach (var profile in data.SettingsProfileList)
                listBox_Varianten.Items.Add(profile);
            listBox_Varianten.SelectedItem = data.CurrentSettingsProfile;
            textBox_Keyin.Enabled = button_Ausfuehren.Enabled = listBox_Varianten.Items.Count > 0;
        }

        /// <summary>
        /// Schreibt die Einstellungen in die Datei, aus der sie gelesen wurden.
        /// </summary>
        public void SaveSettings()
        {
            SettingsManager.Save();
        }

        void listBox_Varianten_SelectedIndexChanged(object sender, EventArgs e)
        {
            var profile = listBox_Varianten.SelectedItem as ProgramSettings.ProgramSettingsProfile;
            if (profile == null) return;
            SettingsManager.Program.Data.CurrentSettingsProfile = profile;
            textBox_Keyin.Text = profile.ProfileKeyin;
        }

        void textBox_Keyin_TextChanged(object sender, EventArgs e)
        {
            var profile = SettingsManager.Program.Data.CurrentSettingsProfile;
            if (profile != null) profile.ProfileKeyin = textBox_Keyin.Text;
        }

        void button_Ausfuehren_Click(object sender, EventArgs e)
        {
            var profile = SettingsManager.Program.Data.CurrentSettingsProfile;
            if (profile != null && profile.ProfileKeyin != "")
                ActionSettingsKeyin?.Invoke(_programSettings, profile.ProfileKeyin);
        }
    }
}
