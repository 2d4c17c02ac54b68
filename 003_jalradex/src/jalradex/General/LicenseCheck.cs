/*
 * Decides whether the program may start. CheckLicense first confirms that cc.dll sits beside the
 * running assembly, then asks LicenseManager for a license. On success it copies the returned
 * license data into ProgramData, sets the settings INI path, enables WinForms visual styles and
 * builds the window headline. CheckDllExist also sets ProgramData.CADProgram to MicroStation,
 * which CheckLicense passes on and tests afterwards. Both checks report failure by returning
 * false, and in that case no license fields are written.
 */
using calmeno;
using static cc_tools;
using static calmeno.LicenseManager;

namespace jalradex.General
{
    internal static class LicenseCheck
    {
        /// <summary>
        /// Finds the folder of the executing assembly from its CodeBase URI. UnescapeDataString
        /// turns escapes such as %20 back into spaces, so File.Exists gets a usable path.
        /// </summary>
        private static bool CheckDllExist()
        {
            ProgramData.CADProgram = ECADprogram.MicroStation;
            System.UriBuilder uri = new System.UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            var path = System.Uri.UnescapeDataString(uri.Path);
            string dirPath = System.IO.Path.GetDirectoryName(path);
            var licenceDLLPath = dirPath + @"\cc.dll";
            if (System.IO.File.Exists(licenceDLLPath) == false)
            {
                System.Windows.Forms.MessageBox.Show("Lizenzmanager cc.dll nicht gefunden: " + licenceDLLPath ,
                    "Fehlende Lizenz dll",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        internal static bool CheckLicense()
        {
            bool isLicence = false;

            // If the DLL is missing, the method returns at once and LicenseManager is never
            // called.
            if (!CheckDllExist()) return false;

            Tcc_LicData lic_Data = new Tcc_LicData();

            // The call returns true only when a license is found. Only in that case is lic_Data
            // read and copied.
            if (LicenseManager.CheckLicense(8922, "", ProgramData.ProgramName, ProgramData.ProgramPath, ProgramData.VersionNr, ProgramData.CADProgram, out lic_Data) | isLicence)
            {
                ProgramData.LICCompanyName = lic_Data.companyName;                                          //Gibt den im PList (Lizenzdatei) hinterlegten Lizenzinhaber an
                ProgramData.LICDemoEndDate = lic_Data.demoEndDate;                                          //Gibt das Lizenzablaufdatum im Format TT.MM.yyyy an
                ProgramData.LICIsDemo = lic_Data.demo;                                                      //Demolizenz aktiv
                ProgramData.LICfile = lic_Data.usedLICpath;                                                 //Gibt den Pfad zur verwendeten Lizenzdatei an
                ProgramData.LICPCName = lic_Data.pc_Name;                                                   //Lizenzierter Rechnername
                ProgramData.SettingsFileName = GetINIPath(ProgramData.ProgramName, ProgramData.ProgramPath); //INI Pfad
                // Both WinForms calls must run before the first window is created, because
                // SetCompatibleTextRenderingDefault throws InvalidOperationException after that.
                System.Windows.Forms.Application.EnableVisualStyles();
                if (ProgramData.CADProgram == ECADprogram.MicroStation) System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                // For a demo license the headline begins with "Demoversion - ", then the name, V
                // and the version, the description, and the literal token {DIALOGNAME}. It ends
                // with Lizenz: and the license holder.
                string Demo = "";
                if (ProgramData.LICIsDemo) Demo = "Demoversion - ";
                ProgramData.FormHeadline = Demo + ProgramData.ProgramName + " V " + ProgramData.VersionNr +
                                           " - " + ProgramData.ProgramDescription + " ({DIALOGNAME}) - cc_tools® norvidex® - Lizenz: " +
                                           ProgramData.LICCompanyName;
                return true;
            }

            return false;
        }
    }
}
