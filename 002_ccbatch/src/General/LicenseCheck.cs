/*
 * Checks that the license manager dll sits beside this assembly and then asks
 * calmeno.LicenseManager for a license. On success CheckLicense copies the returned license data
 * into ProgramData, resolves the settings file path and sets up WinForms rendering. If the dll is
 * missing or the check fails it returns false without touching ProgramData.
 */
using System.IO;
using calmeno;
using cc_batch.Framework;

namespace cc_batch.General
{
	internal static class LicenseCheck
	{
		static bool CheckDllExist()
		{
			// AssemblyInfo.Location is the executing assembly's path, or empty when it has none;
			// the dll is looked for in that folder.
			var dllfile = Path.Combine(Path.GetDirectoryName(AssemblyInfo.Location), "cc.dll");
			if (!File.Exists(dllfile))
			{
				// The message shows the full path that was searched.
				System.Windows.Forms.MessageBox.Show($"Lizenzmanager cc.dll nicht gefunden: {dllfile}", "Fehlende Lizenz dll",
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		internal static bool CheckLicense()
		{
			//---------------------------------------------------------------------------------------------
			bool B = false; // Ergebnis

			if (!CheckDllExist())
				return false;

			//---------------------------------------------------------------------------------------------
			// Lizenzen prüfen
			calmeno.LicenseManager.Tcc_LicData dummy = new calmeno.LicenseManager.Tcc_LicData();
			// dummy receives the license data; its fields are read only when the check succeeds.
			bool BL = calmeno.LicenseManager.CheckLicense(9999, "", ProgramData.ProgramName, ProgramData.ProgramPath, ProgramData.VersionNr, ProgramData.CADProgram, out dummy);
			// B starts false, so the result is just BL.
			B = B || BL;
			//---------------------------------------------------------------------------------------------
			//---------------------------------------------------------------------------------------------
			if (B == true)
			{
				ProgramData.LICCompanyName = dummy.companyName;
				ProgramData.LICDemoEndDate = dummy.demoEndDate;
				ProgramData.LICIsDemo = dummy.demo;
				ProgramData.LICfile = dummy.usedLICpath;
				ProgramData.LICPCName = dummy.pc_Name;
				ProgramData.SettingsFileName = cc_tools.GetINIPath(ProgramData.ProgramName, ProgramData.ProgramPath);

				// SetCompatibleTextRenderingDefault must run before the process creates its first
				// window, or WinForms throws, so it happens here during the license check and only
				// for BricsCAD.
				System.Windows.Forms.Application.EnableVisualStyles();
				if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.cp_TLC_BricsCAD)
					System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
				return true;
			}

			return false;
		}

	}
}
