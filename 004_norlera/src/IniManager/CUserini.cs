/*
 * Reads and writes the user's window start position and size, a timestamp, an extra text, a scale
 * string and a zoom flag. It does this in an ini file through the GetKey and SetKey calls of the
 * cc_IniManager base, all under one section named after the program. LoadSettings replaces
 * usersettings with defaults and then overlays each key from the file. SaveUserSettings writes the
 * current usersettings back and returns a status code. Calling SaveUserSettings before
 * LoadSettings writes the struct's default zeros, false and null strings.
 */
using System;
using System.IO;
using calmeno;
using System.Windows.Forms;

namespace IniManager
{
    /// <summary>
    /// Userini Klasse stellt alle Methoden für den Zugriff und die Verarbeitung von
    /// INI-Dateien innerhalb der norvidex-Applikationen zur Verfügung
    /// </summary>
    public class CUserini : calmeno.cc_IniManager
    {
        /// <summary>
        /// Joined with ProgSettings.ProgramName and a backslash into the one section path used by
        /// every read and write below.
        /// </summary>
        private const string programSettingsSectionName = "PROGRAM_SETTINGS";

        /// <summary>
        /// A public struct field: code can set its members in place through this field before
        /// saving, while reading it into a local gives a separate copy.
        /// </summary>
        public TUSERSETTINGS usersettings; //hier die User-Programmeinstellungen merken.

        /// <summary>
        /// Konstruktor, setzt den Iniwert und startet das laden der ini
        /// </summary>
        public CUserini(string inifile)
            : base(inifile)
        {
        }

        /// <summary>
        /// Laden der Benutzereinstellungen
        /// </summary>
        public void LoadSettings()
        {
            //Standard Programm-Settings
            this.usersettings = new TUSERSETTINGS();
            // Defaults come first, so the struct is complete even if the first GetKey throws. Most
            // match the fallbacks passed to GetKey below, but DateTime and AdditionalText do not.
            this.usersettings.StartPositionX = 0;
            this.usersettings.StartPositionY = 0;
            this.usersettings.StartWidth = 600;
            this.usersettings.StartHeight = 640;
            // new DateTime() is DateTime.MinValue; it can only survive if reading fails, because
            // the DateTime read below passes DateTime.Now as its fallback.
            this.usersettings.datetime = new DateTime();
            this.usersettings.additionalText = "";
            this.usersettings.UserChoiceScale = "1000";
            this.usersettings.ZoomOnLastImport = false;

            // Keys are read in order; if one read throws, the keys before it keep their file
            // values, while it and all later ones keep the defaults set above.
            try
            {
                usersettings.StartPositionX = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "X_StartPosition", 0);
                usersettings.StartPositionY = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "Y_StartPosition", 0);
                usersettings.StartWidth = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "StartWidth", 600);
                usersettings.StartHeight = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "StartHeight", 640);
                usersettings.datetime = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "DateTime", DateTime.Now);
                // The fallback "unknown" differs from the empty-string default set above.
                usersettings.additionalText = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "AdditionalText", "unknown");
                usersettings.UserChoiceScale = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "UserChoiceScale", "1000");
                usersettings.ZoomOnLastImport = this.GetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "ZoomOnLastImport", false);
            }
            catch
            {
                //nothing to do because the default values have been defined at the start of the routine.
            }

        }

        /// <summary>
        /// ändert die aktuellen Einstellungen in der ini
        /// </summary>
        /// <returns></returns> 0 = ok, 1 Ini nicht schreibbar, 2 ini schreibgeschützt
        public int SaveUserSettings()
        {
            //Programeinstellungen
            try
            {
                // Written in the same order as read; the first SetKey that throws stops the rest,
                // so some keys may already hold new values when the error is shown.
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "X_StartPosition", usersettings.StartPositionX);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "Y_StartPosition", usersettings.StartPositionY);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "StartWidth", usersettings.StartWidth);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "StartHeight", usersettings.StartHeight);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "DateTime", usersettings.datetime);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "AdditionalText", usersettings.additionalText);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "UserChoiceScale", usersettings.UserChoiceScale);
                this.SetKey(ProgSettings.ProgramName + "\\" + programSettingsSectionName, "ZoomOnLastImport", usersettings.ZoomOnLastImport);
            }
            catch (Exception ex)
            {
                // Shows a modal error naming the ini file, then returns 1, the same code a missing
                // file yields.
                MessageBox.Show(ex.Message + "\n\nIn norlera.ini bitte den Schlüssel CC_USERINI auf einen gültigen Pfad ändern.", "Fehler beim Schreiben der " + this.IniFilename, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }


            // Status is judged from the file after all writes succeeded: a missing file gives 1, a
            // read-only file gives 2, otherwise 0.
            if (File.Exists(this.IniFilename))
            {
                // Masks out the ReadOnly bit; for example, ReadOnly | Archive masked with ReadOnly
                // equals ReadOnly, so the method returns 2.
                if ((File.GetAttributes(this.IniFilename) & FileAttributes.ReadOnly) ==
                FileAttributes.ReadOnly)
                {
                    return 2; // ReadOnly
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 1;
            }
        }

    }
}
