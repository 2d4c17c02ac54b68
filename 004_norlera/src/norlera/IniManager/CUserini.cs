/*
 * Reads and writes the window geometry and a few user choices in the PROGRAM_SETTINGS section,
 * nested under ProgramName, of an ini file handled by the calmeno IniManager base class.
 * LoadSettings fills the public usersettings struct, callers change its fields directly, and
 * SaveUserSettings writes them all back and reports whether the file ended up writable.
 */
using System;
using System.Windows.Forms;
using System.IO;
using calmeno.Utilities;

namespace norlera.IniManager
{
    public class CUserini : calmeno.Utilities.IniManager
    {
        private const string programSettingsSectionName = "PROGRAM_SETTINGS";
        /// <summary>
        /// A struct field, so code that copies it out changes the copy; changes must be made on
        /// this field to be saved.
        /// </summary>
        public TUSERSETTINGS usersettings;

        public CUserini(string inifile) : base(inifile) { }

        public void LoadSettings()
        {
            // Defaults are set before reading, so if a GetKey throws, the keys already read keep
            // their values and the rest keep these defaults. The exception is swallowed. A key
            // that is merely missing gets the GetKey default instead, which differs for two of
            // them: "unknown" rather than "" for AdditionalText and DateTime.Now rather than
            // DateTime.MinValue.
            usersettings = new TUSERSETTINGS();
            usersettings.StartPositionX = 0;
            usersettings.StartPositionY = 0;
            usersettings.StartWidth = 600;
            usersettings.StartHeight = 640;
            usersettings.datetime = new DateTime();
            usersettings.additionalText = "";
            usersettings.UserChoiceScale = "1000";
            usersettings.ZoomOnLastImport = false;

            try
            {
                usersettings.StartPositionX = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "X_StartPosition", 0);
                usersettings.StartPositionY = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "Y_StartPosition", 0);
                usersettings.StartWidth = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "StartWidth", 600);
                usersettings.StartHeight = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "StartHeight", 640);
                usersettings.datetime = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "DateTime", DateTime.Now);
                usersettings.additionalText = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "AdditionalText", "unknown");
                usersettings.UserChoiceScale = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "UserChoiceScale", "1000");
                usersettings.ZoomOnLastImport = this.GetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "ZoomOnLastImport", false);
            }
            catch { }
        }

        /// <summary>
        /// Returns 0 when all keys were written and the file is writable, 1 when a write threw
        /// (after a message box) or the file is missing afterwards, and 2 when the file exists but
        /// is read-only.
        /// </summary>
        public int SaveUserSettings()
        {
            try
            {
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "X_StartPosition", usersettings.StartPositionX);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "Y_StartPosition", usersettings.StartPositionY);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "StartWidth", usersettings.StartWidth);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "StartHeight", usersettings.StartHeight);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "DateTime", usersettings.datetime);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "AdditionalText", usersettings.additionalText);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "UserChoiceScale", usersettings.UserChoiceScale);
                this.SetKey(ProgramData.ProgramName + @"\" + programSettingsSectionName, "ZoomOnLastImport", usersettings.ZoomOnLastImport);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n\nIn norlera.ini bitte den Schlüssel CC_USERINI auf einen gültigen Pfad ändern.", "Fehler beim Schreiben der " + IniFilename, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            // The file is checked only after writing, so a read-only file that accepted no writes
            // without throwing still returns 2.
            if (File.Exists(IniFilename))
            {
                if ((File.GetAttributes(IniFilename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) return 2;
                else return 0;
            }
            else return 1;
        }

    }
}
