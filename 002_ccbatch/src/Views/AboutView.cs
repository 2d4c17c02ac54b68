/*
 * Builds and shows the about dialog with version, license fields, file paths, variable information
 * and host details taken from ProgramData and the log manager. The two shorter Show overloads both
 * call the last one and pass null for any location or size they lack. If such a dialog is already
 * open, it is only brought to the front.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace cc_batch.Views
{
    internal class AboutView
    {
        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(Point DialogLocation)
        {
            Show(DialogLocation, null);
        }

        public static void Show(Nullable<Point> DialogLocation, Nullable<Size> DialogSize)
        {
            calmeno.Dialogs.NorvidexAboutBox aboutBox = null;
            // IsFormAlreadyOpen hands back an open instance or null, so a repeated key-in focuses
            // the existing box instead of creating another.
            if ((aboutBox = (calmeno.Dialogs.NorvidexAboutBox)cc_tools.IsFormAlreadyOpen(typeof(calmeno.Dialogs.NorvidexAboutBox))) != null)
            {
                aboutBox.Select();
                return;
            }

            aboutBox = new calmeno.Dialogs.NorvidexAboutBox(ProgramData.ProgramName);

            aboutBox.StartPosition = FormStartPosition.CenterScreen;

            if (DialogLocation != null)
            {
                // WinForms honours Location only with a Manual start position, so the centred
                // default has to be switched off when a location is given.
                aboutBox.StartPosition = FormStartPosition.Manual;
                aboutBox.Location = DialogLocation.Value;
            }

            if (DialogSize != null)
            {
                aboutBox.Size = DialogSize.Value;
            }
            else
            {
                // Without a given size the dialog opens at 640 by 600 pixels.
                aboutBox.Size = new Size(640, 600);
            }

            aboutBox.AddNorvidexHeader(ProgramData.VersionNr, ProgramData.LICCompanyName, ProgramData.LICPCName, ProgramData.LICDemoEndDate, ProgramData.LICIsDemo, ProgramData.LICfile);

            //hier den Inhalt von About
            aboutBox.AddText("Dateien und Pfade:");
            aboutBox.AddEmptyLine();

            aboutBox.AddText("DLL Pfad:" + "\t");
            aboutBox.InsertLink(ProgramData.ProgramPath);
            aboutBox.AddEmptyLine();

            aboutBox.AddText("Programm log:" + "\t");
            // The log link comes from the log manager rather than from ProgramData.LogFilePath.
            aboutBox.InsertLink(calmeno.Utilities.LogManager.LogFileName);
            aboutBox.AddEmptyLine();

            aboutBox.AddText("Programm Konfiguration:" + "\t");
            // An empty settings file name, as left when StartAddin found no configuration
            // directory, is shown as red warning text instead of a link.
            if (!string.IsNullOrEmpty(ProgramData.SettingsFileName))
            {
                aboutBox.InsertLink(ProgramData.SettingsFileName);
            }
            else
            {
                aboutBox.AddText("Keine Datei definiert/geladen!", Color.Red);
            }
            aboutBox.AddEmptyLine();

            aboutBox.AddText("Benutzer Konfiguration:" + "\t");
            if (!string.IsNullOrEmpty(ProgramData.UserSettingsFileName))
            {
                aboutBox.InsertLink(ProgramData.UserSettingsFileName);
            }
            else
            {
                aboutBox.AddText("Keine Datei definiert/geladen!", Color.Red);
            }
            aboutBox.AddEmptyLine();



            //------------------------
            //Variable manager if programm needs any variables
            aboutBox.AddUnderLine();
            aboutBox.AddVariableManagerInfo();
            //-------------------------


            //------------------------
            aboutBox.AddEmptyLine();
            aboutBox.AddUnderLine();
            aboutBox.AddAdditionalInfo(ProgramData.CADProgram, ProgramData.HostInfos);
            aboutBox.AddEmptyLine();


            // Show is non-modal, so the key-in returns while the box stays open.
            aboutBox.Show();
        }

    }
}
