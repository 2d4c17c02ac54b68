using System;
using System.Windows.Forms;

namespace cc_batch
{
    /// <summary>
    /// Start des Stapelverarbeitungs-Fensters (cc_batch_form.exe): die Schalter liest Form_Load.
    /// </summary>
    static class FormProgram
    {
        [STAThread]
        static void Main() => Application.Run(new Form());
    }

    /// <summary>
    /// Einstellungen des Fensters zur Laufzeit: aktive INI-Datei und Variante, Aktiv unterdrückt
    /// die Dialoge der Werkzeugauswahl, während INI_Load die Felder füllt.
    /// </summary>
    static class ProgSettings
    {
        public static string INI_Name = "";
        public static string INI_Variante = "";
        public static bool Aktiv;
        // die Version, die auch der Info-Dialog nennt
        public static string PRG_Version = "01.11";
    }
}
