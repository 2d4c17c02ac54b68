/*
 * Runs the license check and, on success, copies the license details into ProgramData, sets the
 * settings file path and enables visual styles; it returns whether the license was accepted.
 */
namespace cc_menu.General
{
    internal static class LicenseCheck
    {

        //---------------------------------------------------------------------------------**//
        // Lizenzprüfung
        //---------------------------------------------------------------------------------**//
        internal static bool CheckLicense()
        {
            bool result = false;

            //Lizenzprüfung für 2D und 3D aufrufen
            var licData = new calmeno.LicenseManager.Tcc_LicData();
            // The non-short-circuit | always calls CheckLicense. result stays false, so the branch
            // is taken exactly when CheckLicense returns true.
            if (calmeno.LicenseManager.CheckLicense(9999, "",
                                    ProgramData.ProgramName, ProgramData.ProgramPath, ProgramData.VersionNr, ProgramData.CADProgram, out licData) | result == true)
            {
                ProgramData.licCompanyName = licData.companyName;
                ProgramData.licDemoEndDate = licData.demoEndDate;
                ProgramData.licIsDemo = licData.demo;
                ProgramData.licFile = licData.usedLICpath;
                ProgramData.licPCName = licData.pc_Name;

                ProgramData.SettingsFileName = cc_tools.GetINIPath(ProgramData.ProgramName, ProgramData.ProgramPath);


                //visuelle Stile für Steuerelemente aktivieren
                System.Windows.Forms.Application.EnableVisualStyles();


                // Compatible text rendering is set only when the CAD program is AutoCAD.
                // SetCompatibleTextRenderingDefault must run before the first window is created.
                if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.AutoCAD)
                {
                    //kompatiblen Textrenderings für GDI
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                }

                return true;
            }
            else
            {
                return false;
            }


        } //end of function

    }
}
