using System.Windows.Forms;

namespace cc_menu.Views
{
    /// <summary>
    /// Dialog Einstellungen (Datei › Einstellungen; der Menüpunkt ist zur Zeit deaktiviert und das Menü hat noch
    /// keine Einstellungen außer der Schriftgröße, die beim Schließen gespeichert wird).
    /// </summary>
    internal class FormSettings : Form
    {
        public FormSettings()
        {
            Text = General.ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Einstellungen");
        }
    }
}
