using System.Drawing;
using System.Linq;
using cc_menu.General;
using cc_menu.Framework;
using calmeno.Dialogs;
using System.Windows.Forms;
using static calmeno.LicenseManager;
using calmeno;

namespace cc_menu.Views
{
    /// <summary>
    /// Dialog Über. Hier werden beispielsweise Programmversion, Lizenzdaten, DLL-Pfad und Variablen angegeben 
    /// </summary>
    internal class AboutView
    {
        /// <summary>
        /// Öffnet einen Dialog Über mit Standardgröße 
        /// </summary>
        public static void Show()
        {
            Show(null, null);
        }
        /// <summary>
        /// Öffnet einen Dialog Über bei einer bestimmten Position 
        /// </summary>
        /// <param name="DialogLocation">Position des Dialogs</param>
        public static void Show(Point DialogLocation)
        {
            Show(DialogLocation, null);
        }
        /// <summary>
        /// Öffnet einen Dialog Über bei einer bestimmten Größe und Position 
        /// </summary>
        /// <param name="DialogLocation">Position des Dialogs. Bei null wird der Dialog in der Bildschirmmitte erscheinen</param>
        /// <param name="DialogSize">Größe des Dialogs. Bei null wird 640x600 angenommen</param>
        public static void Show(Point? DialogLocation, Size? DialogSize)
        {
            // Suchen, ob der Form schon einmal geöffnet ist. Wenn ja, das bereits geöffnete Form aktivieren
            NorvidexAboutBox formToShow;
            // Only one about box is kept open. If one exists it is brought forward, and the new
            // location and size are ignored.
            if ((formToShow = (NorvidexAboutBox)cc_tools.IsFormAlreadyOpen(typeof(NorvidexAboutBox))) != null)
            {
                formToShow.Select();
            }
            else
            {
                formToShow = new NorvidexAboutBox(ProgramData.ProgramName);

                // Dialogposition
                formToShow.StartPosition = FormStartPosition.CenterScreen;
                // A given location switches the start position to Manual; without the switch,
                // Windows Forms would ignore Location and centre the form.
                if (DialogLocation != null)
                {
                    formToShow.StartPosition = FormStartPosition.Manual;
                    formToShow.Location = DialogLocation.Value;
                }

                // Dialoggröße einstellen
                if (DialogSize != null)
                    formToShow.Size = DialogSize.Value;
                else
                    formToShow.Size = new Size(640, 600);

                //Informationen in das Form schreiben
                formToShow.AddNorvidexHeader(ProgramData.VersionNr, ProgramData.licCompanyName, ProgramData.licPCName, ProgramData.licDemoEndDate, ProgramData.licIsDemo, ProgramData.licFile);

                // The order of these calls is the order the sections appear in the dialog, so
                // moving a call moves its section.
                formToShow.AddText("Dateien und Pfade:");
                formToShow.AddEmptyLine();

                formToShow.AddText("DLL Pfad:\t");   // DLL-Pfad des DLL - Files
                // The path is added as a link, not plain text, so it can be clicked in the dialog.
                formToShow.InsertLink(ProgramData.ProgramPath);
                formToShow.AddEmptyLine();
                formToShow.AddUnderLine();

                formToShow.AddVariableManagerInfo();


                formToShow.AddEmptyLine();
                formToShow.AddUnderLine();

                formToShow.AddAdditionalInfo(ProgramData.CADProgram, ProgramData.HostInfos);
                formToShow.AddEmptyLine();
                //Form einblenden
                formToShow.Show();
            }
        }
    }
}
