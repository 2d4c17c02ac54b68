/*
 * Checks the license through the calmeno license manager. On success it copies the license data
 * into ProgramData, records where the user and program ini files are and whether they exist, and
 * sets up WinForms rendering before returning true. When the check fails it returns false and
 * changes nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using calmeno;
using static calmeno.LicenseManager;


namespace norlera.General
{
    static class LicenseCheck
    {
        internal static Boolean CheckLicense()
        {
            Boolean flag = false;
            Tcc_LicData tcc_LicData = new Tcc_LicData();
            // flag is always false, so the non-short-circuit OR leaves the license call's result
            // as it is.
            if (calmeno.LicenseManager.CheckLicense(9501, "", ProgramData.ProgramName, ProgramData.ProgramPath, ProgramData.VersionNr, ProgramData.CADProgram, out tcc_LicData) | flag)
            {
                ProgramData.LICCompanyName = tcc_LicData.companyName;
                ProgramData.LICDemoEndDate = tcc_LicData.demoEndDate;
                ProgramData.LICIsDemo = tcc_LicData.demo;
                ProgramData.LICfile = tcc_LicData.usedLICpath;
                ProgramData.LICPCName = tcc_LicData.pc_Name;

                // The user ini is expected in the temp directory as ProgramName + "_user.ini"; the
                // Found flags record whether each file exists without creating it.
                ProgramData.IniUserFileName = Path.Combine(Path.GetTempPath(), ProgramData.ProgramName + "_user.ini");
                ProgramData.IniUserFileFound = File.Exists(ProgramData.IniUserFileName);
                ProgramData.IniProgramFileName = cc_tools.GetINIPath(ProgramData.ProgramName, ProgramData.ProgramPath);
                ProgramData.IniProgramFileFound = File.Exists(ProgramData.IniProgramFileName);

                Application.EnableVisualStyles();

                // The text rendering default is set only when running under AutoCAD.
                if (ProgramData.CADProgram == ECADprogram.AutoCAD) Application.SetCompatibleTextRenderingDefault(false);
                return true;
            }
            return false;
        }
    }
}
