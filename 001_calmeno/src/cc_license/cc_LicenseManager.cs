/*
 * Checks whether a license file grants a given module number to this computer or Windows domain,
 * and reports the result in a log and in a dialog. Candidate license paths come from an argument,
 * from cc_VariableManager and from the cfg files next to this assembly, which Init and LoadCFG
 * read through the Win32 INI functions while resolving their $(NAME) references. Directory entries
 * get cc.lic appended. Each candidate is passed to LIC_OK, which decodes the file line by line
 * with cc_EnDeCoder and returns the module number plus one on a match. The CheckLicense overloads
 * stop at the first accepted file and return true; otherwise they can show a cc_MessageBox whose
 * links go to mmb_LinkClicked, which reads the program name and host that the last CheckLicense
 * call stored in static fields.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

namespace cc_license
{
	[ProgId("cc_license.cc_LicenseManager")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("AFD0F631-E890-42D9-8908-9BCBB7CBE061")]
	public class cc_LicenseManager  : ILicenseInterface{

		/// <summary>
		/// Default license file name. It is appended to any candidate path that names a directory,
		/// where Path.GetFileName returns an empty string, and LIC_OK falls back to it, relative to
		/// the current directory, when given an empty path.
		/// </summary>
		const string CCLIC = "cc.lic";
		/// <summary>
		/// Key handed to cc_EnDeCoder.DecodeString for every line of a license file; a line only
		/// decodes to usable fields when it was encoded with the same key.
		/// </summary>
		const string PASSWORT = "<LICENSE_PASSWORD>";
		
		/// <summary>
		/// Result of parsing one decoded license line in LIC_OK. Callers get the data of the last
		/// line LIC_OK examined, so after a failed check these fields describe whatever was read
		/// last, and the failure dialog shows them.
		/// </summary>
		public struct Tcc_LicData
		{
			public int moduleNumber;
			public string pc_Name;
			public string companyName;
			public bool demo;
			public string demoEndDate;
			/// <summary>
			/// Path of the license file the data came from; LIC_OK appends a not-found note to it
			/// when the file is missing.
			/// </summary>
			public string usedLICpath;
			/// <summary>
			/// Everything after the eight date characters of a decoded line. LIC_OK starts it with
			/// a fixed value that stays in place when parsing never gets this far.
			/// </summary>
			public string zusatz;

			/// <summary>
			/// Builds a multi-line text with one labelled field per line, separated by \n.
			/// </summary>
			public override string ToString()
			{
				string rs = "ModulNummer: " +moduleNumber.ToString() + 
					"\nComputerName: " + pc_Name+
					"\nFirmenName: " + companyName+
					"\nDemo: " + demo+
					"\nAblaufdatum: " + demoEndDate+
					"\nLizenz Pfad: "+ usedLICpath+
					"\nZusatz: "+ zusatz;
				return rs;
			}
		}

		/// <summary>
		/// Host environment of the calling program. In the two-ID CheckLicense overloads it decides
		/// which module number must match; it also picks the host name in the failure dialog and
		/// the license line in the support mail.
		/// </summary>
		public enum ECADprogram
		{
			None = 0,
			AutoCAD,
			MicroStation,
			Windows,
			CoordTransfer
		};

		/// <summary>
		/// Shared with mmb_LinkClicked: every CheckLicense overload stores the program name here
		/// before checking, because the link handler only gets sender and event arguments but needs
		/// the name for the mail subject and body.
		/// </summary>
		private static string _programName;

		/// <summary>
		/// Host environment of the latest CheckLicense call, read later by mmb_LinkClicked and by
		/// the dialog text of the overload with ShowMissingLicenseMessage.
		/// </summary>
		private static ECADprogram _CADProgram;

		/// <summary>
		/// Linear search using string ==, which compares ordinally and case-sensitively, so C:\Lic
		/// and c:\lic count as different entries.
		/// </summary>
		private static bool isInList(List<string> list, string totest){
			var inlist = false;
			for (int i = 0; i < list.Count; i++){
				if (list[i] == totest){
					inlist = true;
					break;
				}
			}
			return inlist;
		}

		//falls jemand so doo[elt argumentiert meint...
		private static List<string> RemoveDoubledEntries(List<string> list)
		{
			// Keeps the first occurrence of each string in the original order, e.g. a, b, a gives
			// a, b. Each element is checked against the list built so far, so the cost grows with
			// the square of the count.
			List<string> returnlist = new List<string>();
			for (int i = 0; i < list.Count; i++)
			{
				if (!isInList(returnlist, list[i]))
				{
					returnlist.Add(list[i]);
				}
			}
			return returnlist;
		}






		/// <summary>
		/// Binds the Unicode export of the Win32 INI reader. A null section returns all section
		/// names and a null key returns all key names of a section, each ended by a null character
		/// with one more null after the last; GetKeys and GetSections depend on this format.
		/// Results longer than nSize are truncated.
		/// </summary>
		[DllImport("KERNEL32.DLL", CallingConvention=CallingConvention.StdCall, SetLastError=true, CharSet=CharSet.Unicode, ExactSpelling=true, EntryPoint="GetPrivateProfileStringW")]
		private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPWStr)] string lpAppName, [MarshalAs(UnmanagedType.LPWStr)] string lpKeyName, [MarshalAs(UnmanagedType.LPWStr)] string lpDefault, [MarshalAs(UnmanagedType.LPWStr)] string lpReturnString, int nSize, [MarshalAs(UnmanagedType.LPWStr)] string lpFilename);

		/// <summary>
		/// Public parameterless constructor, which COM needs to create the class through its
		/// ProgId; the static code also uses it to get an instance for Init.
		/// </summary>
		public cc_LicenseManager()
		{
		}


        /// <summary>
        /// Checks one module number against the ';'-separated paths in cc_userlicense or, when that
        /// is empty, against CC_USERLICENSE taken from cc_VariableManager and then from the cfg
        /// files. The first file for which LIC_OK returns moduleNumber + 1 ends the search with
        /// true, and the prepared dialog is never shown. Otherwise that dialog, holding one line
        /// per probed path and the last data read, is shown modally and false is returned. licData
        /// holds the result of the last LIC_OK call, or empty defaults if none ran.
        /// </summary>
        public static bool CheckLicense(int moduleNumber, string cc_userlicense, string programName, string programPath, string programVersion, ECADprogram CADProgram, out Tcc_LicData licData) {
            var foo = "";
            _programName = programName;
            _CADProgram = CADProgram;
            // Empty defaults so the dialog text at the end has values to show even when no
            // candidate file exists and LIC_OK never runs.
            licData = new Tcc_LicData();
            licData.companyName = "";
            licData.pc_Name = "";
            licData.moduleNumber = 0;
            licData.demo = false;
            licData.demoEndDate = "";
            licData.usedLICpath = "";
            cc_LogManager.AddLogText(logtitle: true, logtext: "Beginne Lizenzprüfung");
            // The failure dialog is filled while the paths are checked, so each probed path and
            // its outcome become a line in it; it is only shown on the failure returns.
            var mb = new cc_MessageBox.cc_MessageBox();
            mb.LinkClicked += new cc_MessageBox.cc_MessageBox.MyLinkClickedEventHandler(mmb_LinkClicked);
            mb.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            mb.Location = new System.Drawing.Point(0, 0);
            var programInfo = programName + " V " + programVersion + " - cc_tools® norvidex®";
            mb.SetCaption(programInfo + " - Lizenz nicht korrekt");
            mb.AddText("Ihre Lizenz ist nicht korrekt, bzw. es wurde keine Lizenz gefunden." + Environment.NewLine);
            mb.AddText(Environment.NewLine);
            mb.AddText("Bitte wenden Sie sich an den Support falls Sie noch keine Lizenz erhalten haben." + Environment.NewLine);
            mb.AddText("Support: \t Tel: +49-30-5550100-0" + Environment.NewLine);
            mb.AddText("\teMail: ");
            mb.InsertLink("support@norvidex.example");
            mb.AddText(Environment.NewLine + Environment.NewLine);
            mb.AddText("____________________________________" + Environment.NewLine);
            // The order of the lookups makes the cfg files win: a CC_USERLICENSE found by the loop
            // below overwrites the value taken from cc_VariableManager.
            if (String.IsNullOrEmpty(cc_userlicense))
            {
                if (cc_VariableManager.HasVariable("CC_USERLICENSE"))
                {
                    cc_userlicense = cc_VariableManager.GetVariable("CC_USERLICENSE").parsed;
                    cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine + "cc_userlicense=\t" + cc_userlicense + Environment.NewLine + "\t aus VariableManager gelesen.");
                    mb.AddText(Environment.NewLine + "cc_userlicense=\t");
                    mb.InsertLink(cc_userlicense);
                    mb.AddText(Environment.NewLine + "\t aus VariableManager gelesen.");
                }
                var ms = new cc_LicenseManager();
                var allconfigvariables = new List<TVariable>();
                // Init reads cc.cfg and the other cfg files beside this assembly; the loop
                // registers every variable found in cc_VariableManager, whether or not it is
                // CC_USERLICENSE.
                allconfigvariables = ms.Init();
                foreach (TVariable tvar in allconfigvariables)
                {
                    // Names are compared after ToUpper, so a lower-case cc_userlicense key also
                    // counts; if several files define it, the last one read wins.
                    if (tvar.name.ToUpper() == "CC_USERLICENSE")
                    {
                        cc_userlicense = tvar.parsed;
                        cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine + "cc_userlicense=\t" + cc_userlicense + Environment.NewLine + "\t aus cc.cfg gelesen.");
                        mb.AddText(Environment.NewLine + "cc_userlicense=\t");
                        mb.InsertLink(cc_userlicense);
                        mb.AddText(Environment.NewLine + "\t aus cc.cfg gelesen.");
                    }
                    cc_VariableManager.AddVariable(new cc_VariableManager.TVariable { name = tvar.name, parsed = tvar.parsed, unparsed = tvar.unparsed }, false);
                }
            }
            // Nothing to check: the dialog says that no license path is set and the method returns
            // false.
            if (String.IsNullOrEmpty(cc_userlicense))
            {
                foo = "cc_userlicense nicht gesetzt! Lizenzprüfung abgebrochen.";
                cc_LogManager.AddLogText(logtitle: false, logtext: foo);
                mb.AddText(foo);
                mb.ShowDialog();
                return false;
            }
            else
            {
                cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine + Environment.NewLine + "Verwende" + Environment.NewLine + "cc_userlicense=\t" + cc_userlicense);
                mb.AddText(Environment.NewLine + Environment.NewLine + "Verwende" + Environment.NewLine + "cc_userlicense=\t");
                mb.InsertLink(cc_userlicense);
            }
            cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine);
            mb.AddText(Environment.NewLine);
            // Several locations may be given at once, e.g. D:\lic\;\\server\share\cc.lic yields
            // two candidates, the first of which becomes D:\lic\cc.lic below.
            var possibleLicenses = cc_userlicense.Split(';');
            for (int loop = 0; loop < possibleLicenses.Length; loop++)
            {
                try
                {
                    // An entry ending in a directory separator has an empty file name, so cc.lic
                    // is appended. Path methods throw on invalid path characters, and such an
                    // entry is skipped with no note in the log or dialog.
                    if (System.IO.Path.GetFileName(possibleLicenses[loop]) == "")
                        possibleLicenses[loop] = System.IO.Path.Combine(possibleLicenses[loop], CCLIC);
                }
                catch (System.Exception){
                    continue;
                }
                cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine + "prüfe " + possibleLicenses[loop]);
                mb.AddText(Environment.NewLine + "prüfe ");
                mb.InsertLink(possibleLicenses[loop]);
                try
                {
                    // A missing file is noted in log and dialog and skipped; an exception from
                    // this check skips the entry without a note.
                    if (!File.Exists(possibleLicenses[loop]))
                    {
                        foo = "\t-- > Datei nicht gefunden!";
                        cc_LogManager.AddLogText(logtitle: false, logtext: foo);
                        mb.AddText(foo);
                        continue;
                    }
                }
                catch (System.Exception)
                {
                    continue;
                }
                int licnr = 0;


                // An exception from LIC_OK, e.g. from an end date that does not parse, goes to the
                // log and dialog; licnr stays 0 and the loop goes on with the next path.
                try
                {
                    licnr = LIC_OK(moduleNumber, possibleLicenses[loop], out licData);
                }
                catch (Exception e)
                {
                    cc_LogManager.AddLogText(false, "Lic_OK Fehler"+e.Message);
                    mb.AddText("Lic_OK Fehler: "+e.Message);
                }

                DateTime ldt;
                // Expiry warnings depend only on licData, not on licnr. LIC_OK rejects an expired
                // line but still returns its data, so an expired license for this module reaches
                // this point and the user learns why it failed. TryParse reads the dd.MM.yyyy text
                // with the current culture.
                if (licData.moduleNumber == moduleNumber && DateTime.TryParse(licData.demoEndDate, out ldt))
                {
                    // TimeSpan.Days truncates toward zero, and the parsed date is midnight at the
                    // start of the end day. Example: 36 hours after that midnight, (Now -
                    // ldt).Days is 1 and the first message appears; 12 hours after it both
                    // differences give 0 days, so the third branch reports expiry in 0 days.
                    if ((DateTime.Now-ldt).Days == 1)
                    {
                        MessageBox.Show("Lizenz ist seit einem Tag abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() + 
                                        "\n" + licData.usedLICpath +
                                        "\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if ((ldt-DateTime.Now).Days < 0)
                    {
                        MessageBox.Show("Lizenz ist seit " + (DateTime.Now-ldt).Days.ToString() + " Tagen abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() +
                                        "\n" + licData.usedLICpath +
                                        "\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if ((ldt-DateTime.Now).Days < 31)
                    {
                        MessageBox.Show("Ihre Lizenz läuft in " + (ldt - DateTime.Now).Days.ToString() + " Tagen aus.\n\nLizenz gültig bis " + ldt.ToString() +
                                        "\nInfos bei: www.norvidex.example", "Lizenz läuft demnächst aus.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // LIC_OK returns programID + 1 on a match and 0 otherwise, so a match is
                // recognised even for module number 0.
                if (licnr == (moduleNumber + 1))
                {
                    //ok
                    mb.AddText("\t\tLizenz gefunden");
                    cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine + "lic-Datei: " + licData.usedLICpath + Environment.NewLine + "Firma: " + licData.companyName + Environment.NewLine + "Computer: " + licData.pc_Name + Environment.NewLine + "ModulNr: " + licData.moduleNumber.ToString() + Environment.NewLine + "Ablaufdatum: " + licData.demoEndDate);
                    if (licData.demo)
                    {
                        cc_LogManager.AddLogText(logtitle: false, logtext: "\tDies ist eine Demo Version.");
                    }
                    cc_LogManager.AddLogText(logtitle: false, logtext: "Lizenz korrekt und akzeptiert.");
                    cc_LogManager.AddLogText(logtitle: false, logtext: "");
                    cc_LogManager.AddLogText(logtitle: false, logtext: "______________________________");
                    cc_LogManager.AddLogText(logtitle: false, logtext: "");
                    return true;
                }
                cc_LogManager.AddLogText(logtitle: false, logtext: "\t--> keine Lizenz!");
                mb.AddText("\t--> keine Lizenz!");
            }
            cc_LogManager.AddLogText(logtitle: false, logtext: Environment.NewLine);
            mb.AddText(Environment.NewLine);
            // Host name for the dialog line; MicroStation is what remains when none of the tests
            // below match.
            var aok = "MicroStation";
            if (CADProgram == ECADprogram.AutoCAD)
                aok = "AutoCAD";
            if (CADProgram == ECADprogram.None || CADProgram == ECADprogram.Windows)
                aok = "Windows";
            if (CADProgram == ECADprogram.CoordTransfer)
                aok = "cc_tool Plugin";
            var lastused = "ModulNr erwartet für "+aok+"["+moduleNumber.ToString();
            lastused = lastused+"]: Als letztes aus lic gelesen ["+licData.moduleNumber.ToString()+"]";
            mb.AddText(Environment.NewLine+"Programm Pfad: ");
            mb.InsertLink(programPath);
            mb.AddText(Environment.NewLine + "Firma: " + licData.companyName);
            mb.AddText(Environment.NewLine + "Computer ["+Environment.MachineName+"] Domäne["+
              Environment.UserDomainName+"]: Als letztes aus lic gelesen ["+licData.pc_Name+"]"
              +Environment.NewLine+lastused+Environment.NewLine+"Demo: "+licData.demo
              +Environment.NewLine+"Lizenz Ablaufdatum: "+licData.demoEndDate+Environment.NewLine
              +"\nFür nähere Informationen siehe LOG-Datei: ");
            mb.InsertLink(cc_LogManager.LogFileName);
            mb.ShowDialog();
            return false;
        }


        /// <summary>
        /// Instance wrapper around the static single-module CheckLicense. COM clients can only call
        /// instance members, and with ClassInterfaceType.None they see only members of the
        /// implemented interface.
        /// </summary>
        public bool CheckLicenseCom(int moduleNumber, string cc_userlicense, string programName, string programPath, string programVersion, ECADprogram CADProgram, out Tcc_LicData licData){

            return CheckLicense(moduleNumber, cc_userlicense, programName, programPath, programVersion, CADProgram, out licData);
        }

		/// <summary>
		/// Checks whether a LicensePath with the same name and path is already in the list.
		/// </summary>
		/// <param name="list"></param>
		/// <param name="totest"></param>
		/// <returns></returns>
		private static bool IsInList(List<LicensePath> list, LicensePath totest)
		{
			// Two entries are equal only when both Name and Path match exactly, so one file
			// reached through two differently named variables stays in the list twice and is
			// checked twice.
			var inlist = false;
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].Name == totest.Name && list[i].Path == totest.Path)
				{
					inlist = true;
					break;
				}
			}
			return inlist;
		}

		//falls jemand so doo[elt argumentiert meint...
        private static List<LicensePath> RemoveDoubledEntries(List<LicensePath> list)
        {
        	// Keeps the first entry of each Name/Path pair in the original order, so the search
        	// order survives: CC_USERLICENSE first, the program folder last.
        	List<LicensePath> returnlist = new List<LicensePath>();
        	for (int i = 0; i < list.Count; i++)
        	{
        		if (!IsInList(returnlist, list[i]))
        		{
        			returnlist.Add(list[i]);
        		}
        	}
        	return returnlist;
        }

        /// <summary>
        /// Variant for callers that do not need the license data; the out value is discarded.
        /// </summary>
        private static bool CheckLicense(int ProgramLicenseIDMS, int ProgramLicenseIDAC, string programName, string programPath, string programVersion, string CADProgram, bool ShowMissingLicenseMessage)
        {
            Tcc_LicData ldat;
            return CheckLicense(ProgramLicenseIDMS, ProgramLicenseIDAC, programName, programPath, programVersion, CADProgram, ShowMissingLicenseMessage, out ldat);
        }
        private static bool CheckLicense(int ProgramLicenseIDMS, int ProgramLicenseIDAC, string programName, string programPath, string programVersion, string CADProgram, bool ShowMissingLicenseMessage, out Tcc_LicData licData)
        {
            var cadprog = ECADprogram.None;
            // Maps the host name case-insensitively and accepts MS and AC as short forms; any
            // other text, including an empty string, becomes None, which accepts a match for
            // either module ID.
            switch (CADProgram.ToUpper())
            {
                case "WINDOWS":
                    cadprog = ECADprogram.Windows;
                    break;
                case "MICROSTATION":
                    cadprog = ECADprogram.MicroStation;
                    break;
                case "AUTOCAD":
                    cadprog = ECADprogram.AutoCAD;
                    break;
                case "COORDTRANSFER":
                    cadprog = ECADprogram.CoordTransfer;
                    break;
                case "MS":
                    cadprog = ECADprogram.MicroStation;
                    break;
                case "AC":
                    cadprog = ECADprogram.AutoCAD;
                    break;

                default:
                    cadprog = ECADprogram.None;
                    break;
            }
            return CheckLicense(ProgramLicenseIDMS, ProgramLicenseIDAC, programName, programPath, programVersion, cadprog, ShowMissingLicenseMessage, out licData);
        }
            
		/// <summary>
		/// Checks two module IDs, one for MicroStation and one for AutoCAD, against each candidate
		/// license file in order and returns true at the first file that matches the ID CADProgram
		/// requires. The candidates are CC_USERLICENSE, every non-empty variable value in
		/// cc_VariableManager and cc.lic in programPath. When nothing matches, the dialog is shown
		/// only if ShowMissingLicenseMessage is true; the result is false either way, and the log
		/// holds the details.
		/// </summary>
		public static bool CheckLicense(int ProgramLicenseIDMS, int ProgramLicenseIDAC, string programName, string programPath, string programVersion, ECADprogram CADProgram, bool ShowMissingLicenseMessage, out Tcc_LicData licData)
		{
			_programName = programName;
			_CADProgram = CADProgram;

			//cac variablen parsen um Pfade aus CC_USERLICENSE variablen zu verwenden

            var Laden = new cc_LicenseManager();
            var allconfigvariables = new List<TVariable>();
            // Loads the cfg variables into cc_VariableManager first, so the CC_USERLICENSE lookup
            // and the variable loop below see values from the cfg files.
            allconfigvariables = Laden.Init();
            foreach (TVariable tvar in allconfigvariables){
                cc_VariableManager.AddVariable(new cc_VariableManager.TVariable { name = tvar.name, parsed = tvar.parsed, unparsed = tvar.unparsed }, false);
            }

            //ein paar variablen, die wird erst mal brauchen
			var rfindMS = 0;
			var rfindAC = 0;
			licData = new Tcc_LicData();
			licData.companyName = "";
			licData.pc_Name = "";
			licData.moduleNumber = 0;
			licData.demo = false;
			licData.demoEndDate = "";
			licData.usedLICpath = "";
            var allLicInfos = new List<LicensePath>();

			//hole CC_USERLICENSE aus variablen
			string cc_userlicense = cc_VariableManager.GetVariable("CC_USERLICENSE").parsed;

			//aktuelle Variablen aus cc.cfg holen
            if (!string.IsNullOrEmpty(cc_userlicense)){
				// CC_USERLICENSE is added first so its file is tried before any other candidate.
				allLicInfos.Add(new LicensePath() { Name = "CC_USERLICENSE", Path = cc_userlicense});
            }
            // Every variable with a non-empty value counts as a possible license path, including
            // CC_DLL_PATH from Init; values that are no usable path fail the existence check
            // below.
            foreach (var lvar in cc_VariableManager.Variables){
                if (!string.IsNullOrEmpty(lvar.parsed)){
                allLicInfos.Add(new LicensePath() { Name = lvar.name, Path = lvar.parsed});
                }
            }
            var licFileNameInInstallFolder = "";
            try{
                // If Path.Combine throws on programPath, the entry is still added with an empty
                // path, which the loop below turns into a bare cc.lic relative to the current
                // directory.
                licFileNameInInstallFolder = System.IO.Path.Combine(programPath, CCLIC);
            }
            catch (Exception){
            }
			allLicInfos.Add(new LicensePath() { Name = "Programpath", Path = licFileNameInInstallFolder});
            //falsch aufgerufen, wenn doppelt Slash angefügt wird
						for (int i = 0; i < allLicInfos.Count; i++)
						{
							try
							{
								// Entries naming a directory get cc.lic appended; an exception
								// from an invalid path leaves the entry unchanged.
								if (Path.GetFileName(allLicInfos[i].Path) == "")
									allLicInfos[i] = new LicensePath() { Name = allLicInfos[i].Name, Path = Path.Combine(allLicInfos[i].Path, CCLIC) };
							}
							catch (System.Exception){
							}
						}
			
            // Prepared in advance as in the single-module check; a line for each probed path is
            // appended during the loop.
            var mmb = new cc_MessageBox.cc_MessageBox();
            mmb.Location = new System.Drawing.Point(0, 0);
            var programInfo = programName + " V " + programVersion + " - cc_tools® norvidex®";
            mmb.SetCaption(programInfo + " - Lizenz nicht korrekt");
            mmb.AddText("Ihre Lizenz ist nicht korrekt, bzw. es wurde keine Lizenz gefunden." + Environment.NewLine);
            mmb.AddText(Environment.NewLine);
            mmb.AddText("Bitte wenden Sie sich an den Support falls Sie noch keine Lizenz erhalten haben." + Environment.NewLine);
            mmb.AddText("Support: \t Tel: +49-30-5550100-0" + Environment.NewLine);
            mmb.AddText("\teMail: ");
            mmb.InsertLink("info@norvidex.example");
            mmb.AddText(Environment.NewLine + Environment.NewLine);
            mmb.AddText("____________________________________" + Environment.NewLine + Environment.NewLine);
            mmb.AddText("Das Programm versuchte in verschiedenen Ordnern eine gültige Lizenz zu finden.");
			if (allLicInfos != null)
			{
				//doppelte Einträge entfernen
				allLicInfos = RemoveDoubledEntries(allLicInfos);

				// Logs the full candidate list after deduplication, before any file is opened.
				cc_LogManager.AddLogText(true, "Suche nach folgenden LIC-Dateien:");
				foreach (var licpath in allLicInfos)
				{
					cc_LogManager.AddLogText(logtitle: false, logtext: licpath.Name + "=" + licpath.Path);
				}
				cc_LogManager.AddLogText(logtitle: false, logtext: "");

				//jeden Lizenspfad nach Lic-Datei durchsuchen
				foreach (var licpath in allLicInfos)
				{
                    mmb.AddText(Environment.NewLine + "\t" + licpath.Name + "=" + licpath.Path);
                    try{
                        // Missing files are noted in the dialog only; an exception from the check
                        // skips the entry without a note.
                        if (!System.IO.File.Exists(licpath.Path)){
                            mmb.AddText("\t--> Datei nicht gefunden!");
                            continue;
                        }
				    }
				    catch (System.Exception){
                        continue;
                    }
					// Both IDs are checked against the same file. licData is overwritten by the
					// second call, so the log and the expiry warnings below use the data of the
					// AutoCAD-ID scan: its accepted line or, without one, the last line it
					// examined.
					rfindMS = LIC_OK(ProgramLicenseIDMS, licpath.Path, out licData);
					rfindAC = LIC_OK(ProgramLicenseIDAC, licpath.Path, out licData);
                    cc_LogManager.AddLogText(logtitle: true, logtext: "Überprüfe Lizenz:\r\nlic-Datei: "+licData.usedLICpath+"\r\nFirma: " + licData.companyName+"\r\nComputer: "+licData.pc_Name+"\r\nModulNr: "+ licData.moduleNumber.ToString());
                    if (licData.demo){
                        cc_LogManager.AddLogText(logtitle: false, logtext: "Dies ist eine Demo Version.");
                    }
                    DateTime ldt;
                    if (DateTime.TryParse(licData.demoEndDate, out ldt)){
                        // Warnings appear only for lines carrying one of the two IDs; the day
                        // counts truncate as in the single-module check.
                        if (licData.moduleNumber == ProgramLicenseIDMS || licData.moduleNumber == ProgramLicenseIDAC){
                            if ((DateTime.Now-ldt).Days == 1){
                                MessageBox.Show("Lizenz ist seit einem Tag abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() + 
                                                "\n" + licData.usedLICpath +
												"\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((ldt - DateTime.Now).Days < 0){
                                MessageBox.Show("Lizenz ist seit " + (DateTime.Now-ldt).Days.ToString() + " Tagen abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() +
                                                "\n" + licData.usedLICpath +
                                                "\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((ldt - DateTime.Now).Days < 31){
                                MessageBox.Show("Ihre Lizenz läuft in "+(ldt-DateTime.Now).Days.ToString()+" Tagen aus.\n\nLizenz gültig bis " + ldt.ToString() +
                                                "\nInfos bei: www.norvidex.example", "Lizenz läuft demnächst aus.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    // MicroStation needs the MS ID and AutoCAD the AC ID; None, Windows and
                    // CoordTransfer accept either. Example: MS ID 10, AC ID 20, host AutoCAD and a
                    // file licensing module 10 for this computer give rfindMS 11 and rfindAC 0, so
                    // the file is rejected and the log says the license is for MicroStation only.
                    if ((rfindMS == (ProgramLicenseIDMS +1) && CADProgram == ECADprogram.MicroStation) 
                        || (rfindAC == (ProgramLicenseIDAC + 1) && CADProgram == ECADprogram.AutoCAD) 
						|| ((rfindAC == (ProgramLicenseIDAC + 1) || rfindMS == (ProgramLicenseIDMS + 1)) && (CADProgram == ECADprogram.None || CADProgram == ECADprogram.Windows || CADProgram == ECADprogram.CoordTransfer)) ) {
						mmb.AddText("\t\tLizenz gefunden");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "Lizenz korrekt und akzeptiert.");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "______________________________");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "");
						return true;
					}
					mmb.AddText("\t--> keine Lizenz!");
                    // Explains the rejection in the log: a hit for the other host's ID is reported
                    // as a license for that host only.
                    if (rfindMS == (ProgramLicenseIDMS + 1)){
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nur für MicroStation.");
                    }
                    else if (rfindAC == (ProgramLicenseIDAC + 1)){
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nur für AutoCAD.");
                    }
                    else{
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nicht korrekt");
                    }
                    cc_LogManager.AddLogText(logtitle: false, logtext: "");
				}
			}
			else
            {
                cc_LogManager.AddLogText(logtitle: true, logtext: "Keine Pfade zu LIC-Dateien gefunden oder definiert.");
			}

            // With the flag false the caller gets false without any dialog, and the search results
            // are only in the log.
            if (ShowMissingLicenseMessage)
			{
				mmb.AddText(Environment.NewLine);
				var aok = "MicroStation";
				if (CADProgram == ECADprogram.AutoCAD)
					aok = "AutoCAD";
				if (CADProgram == ECADprogram.None || CADProgram == ECADprogram.Windows)
					aok = "Windows";
				if (CADProgram == ECADprogram.CoordTransfer)
					aok = "cc_tool Plugin";
				var lastused = "ModulNr erwartet für "+aok+"[";
				// Expected ID shown in the dialog: the ID for the host, or both IDs for the hosts
				// that accept either. _CADProgram was set from CADProgram at the start of this
				// call.
				switch (_CADProgram)
				{
					case ECADprogram.AutoCAD:
						lastused +=ProgramLicenseIDAC.ToString(); 
						break;
					case ECADprogram.MicroStation:
						lastused +=ProgramLicenseIDMS.ToString(); 
						break;
					case ECADprogram.None:
					case ECADprogram.Windows:
					case ECADprogram.CoordTransfer:
						lastused +=ProgramLicenseIDAC.ToString()+" oder "+ProgramLicenseIDMS.ToString(); 
						break;
						
				}
				lastused = lastused + "]: Als letztes aus lic gelesen [" + licData.moduleNumber.ToString()+"]";
				mmb.AddText(Environment.NewLine + "Pfad: " + programPath + Environment.NewLine + "Firma: " + licData.companyName + Environment.NewLine +
				            "Computer [" + Environment.MachineName + "] Domäne[" + Environment.UserDomainName + "]: Als letztes aus lic gelesen [" + licData.pc_Name + "]" +
				            Environment.NewLine + lastused + Environment.NewLine + "Demo: " + licData.demo + Environment.NewLine + "Lizenz Ablaufdatum: " +
				            licData.demoEndDate + Environment.NewLine + "Lic-Check Ergebnis MS: " + rfindMS + Environment.NewLine + "Lic-Check Ergebnis AC: " + rfindAC + Environment.NewLine +"\nFür nähere Informationen siehe LOG-Datei: ");
                mmb.InsertLink(cc_LogManager.LogFileName);
				mmb.LinkClicked += new cc_MessageBox.cc_MessageBox.MyLinkClickedEventHandler(mmb_LinkClicked);
				mmb.ShowDialog();
			}

			return false;
		}

        /// <summary>
        /// Two-ID check that adds a program description to the dialog caption and always shows the
        /// dialog on failure. Unlike the overload above it works on plain path strings,
        /// deduplicated by value, and passes every candidate to LIC_OK without an existence check;
        /// LIC_OK returns 0 for a missing file.
        /// </summary>
        public static bool CheckLicense(int ProgramLicenseIDMS, int ProgramLicenseIDAC, string programName, string programPath, string programVersion, string programDescription, ECADprogram CADProgram, out Tcc_LicData licData)
        {
            _programName = programName;
            _CADProgram = CADProgram;

            //cac variablen parsen um Pfade aus CC_USERLICENSE variablen zu verwenden

            var Laden = new cc_LicenseManager();
            var allconfigvariables = new List<TVariable>();
            allconfigvariables = Laden.Init();
            foreach (TVariable tvar in allconfigvariables)
            {
                cc_VariableManager.AddVariable(new cc_VariableManager.TVariable { name = tvar.name, parsed = tvar.parsed, unparsed = tvar.unparsed }, false);
            }
            //ein paar variablen, die wird erst mal brauchen
            var rfindMS = 0;
            var rfindAC = 0;
            licData = new Tcc_LicData();
            licData.companyName = "";
            licData.pc_Name = "";
            licData.moduleNumber = 0;
            licData.demo = false;
            licData.demoEndDate = "";
            licData.usedLICpath = "";
            // Plain strings, so a path reached through several variables is kept once after
            // RemoveDoubledEntries.
            var allLicInfos = new List<String>();

            //hole CC_USERLICENSE aus variablen
            string cc_userlicense = cc_VariableManager.GetVariable("CC_USERLICENSE").parsed;

            //aktuelle Variablen aus cc.cfg holen
            if (cc_userlicense != "")
            {
                allLicInfos.Add(cc_userlicense);
            }
            foreach (cc_VariableManager.TVariable lvar in cc_VariableManager.Variables)
            {
                if (lvar.parsed != "" && lvar.parsed != null)
                {
                    allLicInfos.Add(lvar.parsed);
                }
            }
            // Exceptions from Path.Combine and Path.GetFileName are not caught in this overload
            // and leave the method.
            allLicInfos.Add(System.IO.Path.Combine(programPath, CCLIC));
            //falsch aufgerufen, wenn doppelt Slash angefügt wird
            for (int i = 0; i < allLicInfos.Count; i++)
            {
                // A directory entry gets cc.lic appended, as in the other overloads.
                if (Path.GetFileName(allLicInfos[i]) == "")
                    allLicInfos[i] = Path.Combine(allLicInfos[i], CCLIC);
            }

            if (allLicInfos != null)
            {
                //Mögliche Doppelung rauswerfen
                allLicInfos = RemoveDoubledEntries(allLicInfos);
                // Logs the deduplicated candidate list before checking.
                cc_LogManager.AddLogText(true, "Suche nach folgenden LIC-Dateien:");
                foreach (var licpath in allLicInfos)
                {
                    cc_LogManager.AddLogText(logtitle: false, logtext: licpath);
                }
                cc_LogManager.AddLogText(logtitle: false, logtext: "");
                foreach (var licpath in allLicInfos)
                {
                    // licData keeps the result of the AutoCAD-ID scan. A missing file is not
                    // skipped beforehand; LIC_OK then returns 0 and adds a not-found note to
                    // usedLICpath, which the log line shows.
                    rfindMS = LIC_OK(ProgramLicenseIDMS, licpath, out licData);
                    rfindAC = LIC_OK(ProgramLicenseIDAC, licpath, out licData);

                    cc_LogManager.AddLogText(logtitle: true, logtext: "Überprüfe Lizenz:\r\nlic-Datei: " + licData.usedLICpath + "\r\nFirma: " + licData.companyName + "\r\nComputer: " + licData.pc_Name + "\r\nModulNr: "+ licData.moduleNumber.ToString());
                    if (licData.demo)
                    {
                        cc_LogManager.AddLogText(logtitle: false, logtext: "Dies ist eine Demo Version.");
                    }
                    DateTime ldt;
                    if (DateTime.TryParse(licData.demoEndDate, out ldt))
                    {
                        if (licData.moduleNumber == ProgramLicenseIDMS || licData.moduleNumber == ProgramLicenseIDAC)
                        {
                            if ((DateTime.Now-ldt).Days == 1)
                            {
                                MessageBox.Show("Lizenz ist seit einem Tag abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() +
                                                "\n" + licData.usedLICpath +
                                                "\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((ldt-DateTime.Now).Days < 0)
                            {
                                MessageBox.Show("Lizenz ist seit " + (DateTime.Now-ldt).Days.ToString() + " Tagen abgelaufen.\n\nLizenz war gültig bis " + ldt.ToString() +
                                                "\n" + licData.usedLICpath +
                                                "\nInfos bei: www.norvidex.example", "Lizenz abgelaufen!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else if ((ldt - DateTime.Now).Days < 31)
                            {
                                MessageBox.Show("Ihre Lizenz läuft in " + (ldt - DateTime.Now).Days.ToString() + " Tagen aus.\n\nLizenz gültig bis " + ldt.ToString() +
                                                "\nInfos bei: www.norvidex.example", "Lizenz läuft demnächst aus.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    if ((rfindMS == (ProgramLicenseIDMS + 1) && CADProgram == ECADprogram.MicroStation)
                        || (rfindAC == (ProgramLicenseIDAC + 1) && CADProgram == ECADprogram.AutoCAD)
                        || ((rfindAC == (ProgramLicenseIDAC + 1) || rfindMS == (ProgramLicenseIDMS + 1)) && (CADProgram == ECADprogram.None || CADProgram == ECADprogram.Windows || CADProgram == ECADprogram.CoordTransfer)))
                    {
                        cc_LogManager.AddLogText(logtitle: false, logtext: "Lizenz korrekt und akzeptiert.");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "______________________________");
                        cc_LogManager.AddLogText(logtitle: false, logtext: "");
                        return true;
                    }
                    if (rfindMS == (ProgramLicenseIDMS + 1))
                    {
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nur für MicroStation.");
                    }
                    else if (rfindAC == (ProgramLicenseIDAC + 1))
                    {
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nur für AutoCAD.");
                    }
                    else
                    {
                        cc_LogManager.AddLogText(logtitle: true, logtext: "Lizenz nicht korrekt");
                    }
                    cc_LogManager.AddLogText(logtitle: false, logtext: "");
                }
            }
            else
            {
                cc_LogManager.AddLogText(logtitle: true, logtext: "Keine Pfade zu LIC-Dateien gefunden oder definiert.");
            }

            // Built only after every candidate failed; it reports the last file examined and both
            // raw LIC_OK results, 0 or ID + 1.
            var mb = new cc_MessageBox.cc_MessageBox();
            mb.Location = new System.Drawing.Point(0, 0);
            var programInfo = programName + " V " + programVersion + " - " + programDescription + " - cc_tools® norvidex®";
            mb.SetCaption(programInfo + " - Lizenz nicht korrekt");
            mb.AddText("Ihre Lizenz ist nicht korrekt, bzw. es wurde keine Lizenz gefunden.\n");
            mb.AddText("\n");
            mb.AddText("Bitte wenden Sie sich an den Support falls Sie noch keine Lizenz erhalten haben.\n");
            mb.AddText("Support: \t Tel: +49-30-5550100-0\n");
            mb.AddText("\teMail: ");
            mb.InsertLink("info@norvidex.example");
            mb.AddText("\r\n\r\n");
            mb.AddText("____________________________________\r\n\r\n");

            mb.AddText("Das Programm versuchte in verschiedenen Ordnern eine gültige Lizenz zu finden.\n");
            mb.AddText("Ergebnis der letzten Analyse:\n");
            var aok = "MicroStation";
            if (CADProgram == ECADprogram.AutoCAD)
                aok = "AutoCAD";
            mb.AddText("\nPfad: " + programPath + "\nLic-Datei: "+licData.usedLICpath+"\nFirma: " + licData.companyName+"\nComputer ["+Environment.MachineName+"] Domäne["+
                       Environment.UserDomainName+"]: Als letztes aus lic gelesen ["+licData.pc_Name+"]\nModulNr erwartet für "+aok+"["+ProgramLicenseIDAC.ToString()+"]: Als letztes aus lic gelesen ["+licData.moduleNumber.ToString()+"]\nDemo: "
                       + licData.demo + "\nLizenz Ablaufdatum: " + licData.demoEndDate + "\nLic-Check Ergebnis MS: " + rfindMS + "\nLic-Check Ergebnis AC: " + rfindAC + "\n\nFür nähere Informationen siehe LOG-Datei: ");
            mb.InsertLink(cc_LogManager.LogFileName);
            mb.LinkClicked += new cc_MessageBox.cc_MessageBox.MyLinkClickedEventHandler(mmb_LinkClicked);
            mb.ShowDialog();
            return false;
        }

        /// <summary>
        /// Handles the links in the failure dialogs. Text containing @ opens a mail to that
        /// address; an existing file opens in notepad.exe and an existing folder in explorer.exe;
        /// anything else gets an error box. Failures to start a process are swallowed.
        /// </summary>
        private static void mmb_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			// The mail body lists what a license needs: program and host from the static fields
			// set by the last CheckLicense call, plus the computer and domain names, which LIC_OK
			// matches against, and the user name.
			if (e.LinkText.Contains("@")){
			    try{
                    var mailbodytext = "";
                    mailbodytext += "\r\n\r\n\r\n\r\n";
                    mailbodytext += "Nachfolgend sind die nötigen Informationen zur Erstellung einer Lizenz eingefügt."; 
                    mailbodytext += "\r\n\r\n";
                    // CoordTransfer has no case of its own and gets the plain line through
                    // default, like None.
                    switch (_CADProgram){
                        case ECADprogram.AutoCAD:
                            mailbodytext += "[x] Lizenz für "+_programName+" für AutoCAD\r\n";
                            break;
                        case ECADprogram.MicroStation:
                            mailbodytext += "[x] Lizenz für "+_programName+" für MicroStation\r\n";
                            break;
                        case ECADprogram.Windows:
                            mailbodytext += "[x] Lizenz für "+_programName+" für Windows\r\n";
                            break;
                        case ECADprogram.None:
                            mailbodytext += "[x] Lizenz für "+_programName+"\r\n";
                            break;
                        default:
                            mailbodytext += "[x] Lizenz für "+_programName+"\r\n";
                            break;
                    }
				    mailbodytext += "Computername: "+Environment.MachineName+"\r\n";
				    mailbodytext += "Benutzername: "+Environment.UserName+"\r\n";
				    mailbodytext += "Nutzerdomäne: " + Environment.UserDomainName + "\r\n";
				    // Line breaks and tabs are percent-encoded for the mailto URL; other
				    // characters, spaces included, go into the URL as they are.
				    System.Diagnostics.Process.Start("mailto:"+e.LinkText+"?subject=Support für "+_programName+" (fehlende Lizenz)&body="
				                                      +mailbodytext.Replace("\n","%0d%0A").Replace("\t","%09"));
				}catch{
				                                      
				}
			}
			else if (System.IO.File.Exists(e.LinkText))
			{
				// Used for the log file and license file links; the path is quoted so that spaces
				// in it keep it one argument.
				var p = new System.Diagnostics.Process();
				p.StartInfo.FileName = "notepad.exe";
				p.StartInfo.Arguments = "\"" + e.LinkText + "\"";
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.RedirectStandardOutput = false;
				try
				{
					p.Start();
				}
				catch
				{
				}
					
			}
			else if (System.IO.Directory.Exists(e.LinkText))
			{
				// Folders, e.g. a license directory from CC_USERLICENSE, open in explorer.exe,
				// again with the path quoted.
				var p = new System.Diagnostics.Process();
				p.StartInfo.FileName = "explorer.exe";
				p.StartInfo.Arguments = "\"" + e.LinkText + "\"";
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.RedirectStandardOutput = false;
				try
				{
					p.Start();
				}
				catch
				{
				}
				
			}
			else
			{
				// Reached for links that are neither a mail address nor an existing file or
				// folder, e.g. a license path that does not exist.
				MessageBox.Show("Ordner/Datei "+Environment.NewLine+e.LinkText+Environment.NewLine+" konnte nicht geöffnet werden.","Ordner/Datei nicht gefunden", MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
		}		

		/// <summary>
		/// Utility for Reading INI Files!
		/// Using readfile = GetPrivateProfileString to read INI-Files.
		/// </summary>
		private static string GetIniFileString(string inifilename, string category, string key, string defaultValue)
		{
			// Reads one value into a buffer of 1024 spaces. The value is ended by a null
			// character, so everything from the first null on is cut off; a missing key yields
			// defaultValue.
			var sb = new string(' ',1024);
			GetPrivateProfileString(category, key, defaultValue, sb, 1024, inifilename);
			return sb.Split('\0')[0];
		}
		private static List<string> GetKeys(string inifilename, string category)
		{
			// Key names come back as a null-separated list ended by an extra null, followed by the
			// unused space padding. Example: A\0B\0\0 plus spaces splits into A, B, an empty entry
			// and the padding; removing the last two entries leaves A and B.
			var returnString = new string(' ',32768);
			GetPrivateProfileString(category, null, null, returnString, 32768, inifilename);
			var list = new List<string>(returnString.Split('\0'));
			list.RemoveRange(list.Count - 2, 2);
			return list;
		}
		private static List<string> GetSections(string inifilename)
		{
			// Same list format as GetKeys, with section names instead of key names and a
			// 65536-character buffer.
			var returnString = new string(' ',65536);
			GetPrivateProfileString(null, null, null, returnString, 65536, inifilename);
			var list = new List<string>(returnString.Split('\0'));
			list.RemoveRange(list.Count - 2, 2);
			return list;
		}

        /// <summary>
        /// Folder of this assembly's module, ending in a backslash; set by Init.
        /// </summary>
        private string var_defaultpath;        

        /// <summary>
        /// Empty until Init has run on the same instance.
        /// </summary>
        public string variable_cc_dll_defaultpath
        {
            get { return var_defaultpath; }
        }
        /// <summary>
        /// One cfg variable: unparsed is the raw INI value, parsed the same text with its $(NAME)
        /// references replaced by LoadCFG.
        /// </summary>
        private struct TVariable
		{
			public string name;
			public string unparsed;
			public string parsed;
		}

        //hier wurden Variablen erstellt
        private List<TVariable> Init(){
            // Collects the variables of cc.cfg and then those of the other cfg files in the
            // assembly folder, in that order, and sets var_defaultpath. LoadCFG resolves each file
            // on its own, so a $(NAME) reference can only use earlier keys of the same file or
            // environment variables, never a variable from another file.
            var returnVar = new List<TVariable>();
            try
            {
                // FullyQualifiedName of the module is the file path of the assembly;
                // GetDirectoryName strips the file name.
                var_defaultpath = System.IO.Path.GetDirectoryName(typeof(cc_LicenseManager).Module.FullyQualifiedName);
            }
            catch
            {
                MessageBox.Show(typeof(cc_LicenseManager).Module.FullyQualifiedName);
            }
			// LoadCFG joins folder and file name by plain concatenation, so the trailing backslash
			// is needed.
			if (var_defaultpath.Length>0 && !var_defaultpath.EndsWith(@"\"))
				var_defaultpath+=@"\";

			returnVar = new List<TVariable>();
			returnVar.AddRange(LoadCFG(var_defaultpath, "cc.cfg"));
			if(System.IO.Directory.Exists(var_defaultpath))
			{
				//setze Variable für den Pfad der DLL
				TVariable tv;
				tv.name = "CC_DLL_PATH";
				tv.parsed = var_defaultpath;
				tv.unparsed = var_defaultpath;
				returnVar.Add(tv);
				// CC_DLL_PATH is added after cc.cfg has been resolved and is not passed to
				// LoadCFG, so it is available to users of the returned list but not to
				// $(CC_DLL_PATH) lookups among cfg variables.
				string[] files = Directory.GetFiles(var_defaultpath, "*.cfg", SearchOption.TopDirectoryOnly);
				for (int i = 0; i < files.Length; i++)
				{
					// GetFiles matches *.cfg regardless of case, while this name test and
					// IsCfgFile compare case-sensitively; a file named other.CFG is listed by
					// GetFiles but rejected by IsCfgFile.
					if (Path.GetFileName(files[i]) != "cc.cfg" && IsCfgFile(files[i]))
					{
						returnVar.AddRange(LoadCFG(var_defaultpath, Path.GetFileName(files[i])));
					}
				}
			}
			return returnVar;
		}

        /// <summary>
        /// Accepts names ending in lower-case .cfg and excludes cc_watch.cfg in any letter case.
        /// </summary>
        private static bool IsCfgFile(string f)
        {
            return f!=null && f.EndsWith(".cfg", StringComparison.Ordinal) && !f.ToUpper().EndsWith(@"CC_WATCH.CFG");
        }
        /// <summary>
        /// Returns the names used in $(NAME) references. Example: a$(X)b$(Y) splits at $ into a,
        /// (X)b and (Y); each part after the first is cut at the first ) and stripped of (, giving
        /// X and Y. Text without $ gives an empty array, since Split always returns at least one
        /// element.
        /// </summary>
        private static string[] GetVariablesInString(string text)
        {
            string[] realVarNames;
            if (text.Split('$').Length != 0)
                realVarNames = new string[text.Split('$').Length - 1];
            else realVarNames = new string[0];
            for (int i = 0; i < realVarNames.Length; i++)
            {
                realVarNames[i] = text.Split('$')[i+1].Split(')')[0].Replace("(", "");
            }
            return realVarNames;
        }
        /// <summary>
        /// Looks up the upper-cased name in the environment and maps an unset or empty variable to
        /// an empty string.
        /// </summary>
        private static string GetEnvironmentVariableValue(string variablename)
        {
            string userinfovar = "";
            if (Environment.GetEnvironmentVariable(variablename.ToUpper()) != "" && Environment.GetEnvironmentVariable(variablename.ToUpper()) != null)
            {
                userinfovar = Environment.GetEnvironmentVariable(variablename.ToUpper());
            }
            return userinfovar;
        }

        /// <summary>
        /// Reads every key of every section of one INI file as a variable and resolves $(NAME)
        /// references as it goes. A reference takes the parsed value of an earlier key of this file
        /// with exactly that name, or a non-empty environment variable, which takes precedence; an
        /// unknown name becomes an empty string. Keys with the same name in different sections are
        /// all returned.
        /// </summary>
        private static List<TVariable> LoadCFG(string path, string filename)
        {
			var retVar = new List<TVariable>();
            var pathfilename = path + filename;
			foreach (string sec in GetSections(pathfilename))
			{
                List<string> foundVars = GetKeys(pathfilename, sec);
				//jede Variable in cc.cfg durcharbeiten...
                foreach (string val in foundVars)
                {
                    //erstelle TVar
					var nvar = new TVariable();
					// Key names become variable names unchanged; sections only group them.
					nvar.name = val;
                    nvar.parsed = "";
                    nvar.unparsed = "";
                    nvar.unparsed = GetIniFileString(pathfilename, sec, val, nvar.unparsed);
					nvar.parsed = nvar.unparsed;
                    //prüfe ob Variablen in diesem Konfigurationswert vorhanden sind
                    for (int rg1 = 0; rg1 < GetVariablesInString(nvar.unparsed).Length;rg1++)
                    {
                        // Value used for this reference; it stays empty if neither lookup finds
                        // anything.
                        var reast = "";
                        //suche nach Variable mit GEleichem Namen und nutze "Wert" dieser Variable
                        foreach (var tvariable in retVar)
                        {
                            // There is no break, so when the name occurs more than once the last
                            // earlier entry wins. Example: an earlier key BASE parsed as C:\cc\
                            // turns $(BASE)lic into C:\cc\lic.
                            if (tvariable.name == GetVariablesInString(nvar.unparsed)[rg1])
                            {
                                reast = tvariable.parsed;
                            }
                        }
                        //prüfe Systemvariablen
                        string envvariable = GetEnvironmentVariableValue(GetVariablesInString(nvar.unparsed)[rg1]);
                        // An environment variable overrides a cfg variable of the same name.
                        if (envvariable != "")
                        {
                            reast = envvariable;
                        }
                        // Every occurrence of the reference is replaced; substituted values are
                        // already parsed, so references inside them have been resolved.
                        nvar.parsed = nvar.parsed.Replace("$("+GetVariablesInString(nvar.unparsed)[rg1]+")", reast);
                    }
					retVar.Add(nvar);
                }

			}
            return retVar;
        }


        /// <summary>
        /// Scans a license file for a line that grants programID to this computer or domain and has
        /// not expired. Each line is decoded with PASSWORT and cut into fields by position, and
        /// reading stops at the first accepted line. Returns programID + 1 on success and 0
        /// otherwise, and hands back in licData the fields of the last line examined, or defaults
        /// when the file is missing.
        /// </summary>
        private static int LIC_OK(int programID, string lic_file, out Tcc_LicData licData)
        {
            var TLICdata = new Tcc_LicData();
            TLICdata.moduleNumber = 0;
            TLICdata.demoEndDate = "";
            TLICdata.demo = false;
            TLICdata.companyName = "";
            TLICdata.pc_Name = "";
            TLICdata.usedLICpath = lic_file;
            TLICdata.zusatz = "0815";
            // An empty path means cc.lic in the current directory; usedLICpath keeps the empty
            // text.
            if (lic_file=="")
                lic_file = CCLIC;
            string retVarString;
            var retVar = false;
			if (System.IO.File.Exists(lic_file))
			{
				var file = new StreamReader(lic_file, System.Text.Encoding.Default);	//See: value	-- Type: System.Text.Encoding	-- The character encoding to use, such as UTF8Encoding, ASCIIEncoding, UnicodeEncoding, or UTF32Encoding.

				// The loop ends at end of file or as soon as a line is accepted, so earlier lines
				// take priority.
				while (!file.EndOfStream && !retVar)
				{
                    // Reset for each line so that a line too short to parse cannot match on the
                    // module number of the line before.
                    TLICdata.moduleNumber = 0;
                    retVar = false;
                    retVarString = cc_EnDeCoder.DecodeString(file.ReadLine(),PASSWORT);
                    // Decoded layout: module number at index 5 to 8, a length character at 9, the
                    // company name, another length character, the computer name, a demo flag,
                    // eight date digits ddMMyyyy and the rest. Lines of 20 characters or fewer are
                    // not parsed.
                    if (retVarString.Length > 20)
					{
                        try
                        {
                            int Loop = 5;
                            // Four characters from index 5 form the module number; if they are not
                            // an integer, TryParse leaves 0.
                            int.TryParse(retVarString.Substring(Loop, 4), out TLICdata.moduleNumber);
							
                            Loop = 10;
                            // Field lengths are stored as the character code of the preceding
                            // character, not as digits. Example: length codes 5 and 4 put the
                            // company at 10 to 14, the computer length at 15, the computer name at
                            // 16 to 19, the demo flag at 20, the date at 21 to 28 and the rest
                            // from 29.
                            int L_ulength = retVarString[Loop-1];
                            TLICdata.companyName = retVarString.Substring(Loop, L_ulength);
                            Loop += 1 + TLICdata.companyName.Length;

                            L_ulength = retVarString[Loop - 1];
                            TLICdata.pc_Name = retVarString.Substring(Loop, L_ulength);
                            Loop += TLICdata.pc_Name.Length;

                            TLICdata.demo = false;
                            // The demo flag is optional: a line ending right after the computer
                            // name counts as a full license.
                            if (retVarString.Length > Loop)
                                TLICdata.demo = (retVarString[Loop] == '1');
							
                            Loop++;
                            TLICdata.demoEndDate = "";
                            // The date is only taken when at least eight characters follow the
                            // flag; otherwise demoEndDate stays empty, which means no expiry. When
                            // the line ends before these positions, Remove or Substring throws and
                            // the catch keeps what was parsed so far.
                            var tdd = retVarString.Remove(0, Loop);
                            if (tdd.Length > 8)
							    tdd = tdd.Remove(8);
							
                            if (tdd.Length == 8)
                            {
                                // ddMMyyyy becomes dd.MM.yyyy, the format the expiry check below
                                // parses.
                                TLICdata.demoEndDate = retVarString.Substring(Loop, 2) + "." +
                                    retVarString.Substring(Loop + 2, 2) + "." +
                                    retVarString.Substring(Loop + 4, 4);
                            }
                            // If the line ends inside the date, this Remove throws and zusatz
                            // keeps its previous value.
                            TLICdata.zusatz = retVarString.Remove(0, Loop+8);
                        }
                        catch
                        {
							
                        }
					}

                    // Only the exact module number is granted. The computer name is compared
                    // case-insensitively; a computer field starting with $ names a Windows domain
                    // instead, e.g. $CORP accepts every computer whose user domain is CORP.
                    if (TLICdata.moduleNumber == programID){
                        if (Environment.MachineName.ToUpper() == TLICdata.pc_Name.ToUpper()){
                            retVar = true;
                        }
                        else if (TLICdata.pc_Name[0] == '$' && Environment.UserDomainName.ToUpper() == (TLICdata.pc_Name.Remove(0,1).ToUpper())){
                            retVar = true;
                        }
			    	}
			    	if (retVar){
			    		// An empty date means no expiry. Otherwise ParseExact yields midnight at
			    		// the start of the end day, so the line is rejected from that moment on; a
			    		// date that does not parse throws to the caller.
			    		if (TLICdata.demoEndDate.Length<3){
                            retVar = true;
                        }
			    		else if (DateTime.ParseExact(TLICdata.demoEndDate, "dd.MM.yyyy", CultureInfo.InvariantCulture)  < DateTime.Now){
                            retVar = false;
                        }
			    		else{
                            retVar = true;
                        }
			    	}
				}
				file.Close();
			}
            else{
                TLICdata.usedLICpath += "  <- Datei nicht gefunden!";
			}
            // Returned whether or not the line was accepted, so callers can show what was read
            // last.
            licData = TLICdata;
			if (retVar){
                return (programID + 1);
            }
            else{
                return 0;
            }
		}

        /* EnDeCoder
            * A simple Coder for Strings (Licensefile)
        */
        public static class cc_EnDeCoder
		{		
			/// <summary>
			/// Output alphabet of the coder. rro writes each value as a character of this vector,
			/// with a prefix that tells which multiple of the vector length it falls in, and zw
			/// finds a character's index again.
			/// </summary>
			private const string vector = "012356789AB;DEFGHIJKLMNOPQRSTUVWXYZbcdefghijklmonpqrstuvwxyz()&$";
			private const char mv = 'a';//Mastervalue
			private const char pv = '4';//Servant Value + (Vector-Length)
			private const char nv = 'C';//Value + (Vector-Length) * 3
			/// <summary>
			/// Encodes the String
			/// </summary>
			/// <param name="str2Encode">The String wich gets encoded</param>
			/// <param name="password">The Passwort, same pass needed to decode!</param>
			/// <returns>the encoded string</returns>
			public static string EncodeString(string str2Encode, string password)
			{
				int[] A_iPassword = new int[password.Length];                                   //Password noted in ascii!
				for (int i = 0;i<A_iPassword.Length;i++)
				{
					A_iPassword[i] = Convert.ToInt32(password[i]);
				}
				string buffer = "";
				for(int j=0;j<str2Encode.Length;j++)
				{
					// Adds the code of the password character at position j, cycling through the
					// password, minus 1; with a four-character password, position 9 uses
					// password[1]. addToIndex wraps sums above 255.
					int AscPos = virtPos(j, password, password.Length)-1;
					int adSc = addToIndex(str2Encode[j],AscPos);

					buffer = buffer+Convert.ToChar(adSc);
				}
				// A trailing null character is encoded as well; DecodeString drops the last
				// decoded value.
				buffer = buffer+"\0";
				// rro turns every value, the null included, into vector characters.
				return rro(buffer, buffer.Length);
			}
			/// <summary>
			/// Decodes the encoded String
			/// </summary>
			/// <param name="str2decode">String wich gets decoded</param>
			/// <param name="password">The Passwort, same pass needed to encode!</param>
			/// <returns>The decoded String</returns>
			public static string DecodeString(string str2decode, string password)
			{
			   // An empty line, e.g. a blank line in a license file, decodes to an empty string,
			   // which LIC_OK skips as too short.
			   if(str2decode == "")
			      return "";
			   string verketetdecoded;
			   int[] decoded = new int[str2decode.Length];
			   // rri undoes rro, giving one value per original character plus the trailing null.
			   verketetdecoded = rri(str2decode);

			   // The decoded array has one slot per input character, more than needed when
			   // prefixes were used; only the filled slots are read.
			   for(int i=0;i<verketetdecoded.Length-1;i++) //Abzüglich letztem Wert (NullBit)
			   {
			      decoded[i] = Convert.ToInt32(verketetdecoded[i]);
			   }
			   string antw="";
			   
			   for(int j=0;j<verketetdecoded.Length-1;j++)
			   {
			      // Same position-dependent password value as in EncodeString, and getOfIndex
			      // reverses the addition. Decoding with another password yields different
			      // characters, not an error.
			      int AscPos = virtPos(j, password, password.Length)-1; 
			      int Oc = (getOfIndex(decoded[j],AscPos));
			      antw = antw+Convert.ToChar(Oc);
			   }
			      
			   return antw;
			}
			/// <summary>
			/// Equmalent a mod 254+65 , but may be slower...
			/// </summary>
			/// <param name = "i"> index -causing overflow</param>
			/// <param name = "j"> the sumend value - fixed</param>
			/// <returns>the calculated value</returns>
			private static int addToIndex(int i, int j)
			{
			  // Wraps by 255, and getOfIndex uses the same 255, so the two cancel out. Example:
			  // 200 + 100 = 300 gives 45; decoding 45 - 100 = -55 gives 200 again.
			  if(i+j>255)return (i+j) - 255;
			  else return i+j;
			}
			/// <summary>
			/// Equmalent a mod 254+65 , but may work faster...
			/// </summary>
			/// <param name = "i"> index -causing overflow</param>
			/// <param name = "j"> the to oversubtracting value - fixed</param>
			/// <returns>the calculated value</returns>
			private static int getOfIndex(int i, int j)
			{
				// Inverse of addToIndex: a negative difference gets 255 added back.
				if(i-j < 0)return (i-j) + 255;
			  	else return i-j;
			}
			/// <summary>
			/// Returns the char code at the given position, wrapping around the length
			/// </summary>
			/// <param name = "i"> current position</param>
			/// <param name = "a"> message</param>
			/// <param name = "d1"> message.length</param>
			/// <returns>current Char to encode</returns>
			private static int virtPos(int i, string a, int d1)
			{
			  // Subtracts the length until i falls inside the string, which equals i % d1, so
			  // position 9 in a string of length 4 reads a[1]. d1 must be positive, or the
			  // recursion does not end.
			  if(i<d1)return Convert.ToInt32(a[i]);
			  else     return virtPos(i-d1, a, d1);
			}
			/// <summary>
			/// Reads the encoded string, before Decoding. Translates the compressed chars.
			/// </summary>
			/// <param name = "in1"> encoded String</param>
			/// <returns>translated encoded string</returns>
			private static string rri(string in1)
			{
			   string end  = "";
			   // x is the vector length; the prefix before a character tells which block of x
			   // values it belongs to.
			   int x =vector.Length;
			   
			   for(int i=0;i<in1.Length;i++)
			   {
				  int w=0;
						char c=in1[i];
						switch(c)
						{
					// Prefix 4 selects the second block (+x), C the fourth (+3x) and a the first;
					// any other character stands alone in the third block (+2x). A prefix at the
					// very end of the input yields value 0.
					case '4':if(i+1<in1.Length){w=zw(in1[++i])+x;}break;
					case 'C':if(i+1<in1.Length){w=zw(in1[++i])+3*x;}break;
					case 'a':if(i+1<in1.Length){w=zw(in1[++i]);}break;
					default: w=zw(in1[i])    +2*x;break;
				  }
				  end=end+(char)w;
			   }
			   return end;
			}
			/// <summary>
			/// Compresses the String -> Translates the unprintabel Chars into printable chars and compresses the length
			/// </summary>
			/// <param name = "in1"> Decoded String</param>
			/// <param name = "laenge"> length of the in1</param>
			/// <returns>compressed binary String</returns>
			private static string rro(string in1, int laenge)
			{
			   string end;
			   // b is the vector length. Each value is increased by 1 and written as a plus
			   // vector[w] for 1 to b, 4 plus vector[w-b] for b+1 to 2b, vector[w-2b] alone for
			   // 2b+1 to 3b, and C plus vector[w-3b] above that. Example: w = 2b + 3 becomes the
			   // single character vector[3].
			   int b = vector.Length;
			   end = "";
			   int w;//COde
			   for(int i=0;i<laenge;i++)
			   {
				   if(in1[i]<0){w=256+in1[i];}else{w=Convert.ToInt32(in1[i]);}
				   ++w;           //Damit keine NULL-Werte in den Rückgabewert kommen
				   if(w<=b){end = end+"a";end = end + vector[w];}
				   if(w>b && w<=2*b){end = end+"4";end = end+vector[w-b];}
				   if(w>2*b && w<=3*b)end=end+vector[w-2*b];
				   if(w>3*b){end = end+"C";end = end+vector[w-(3*b)];}
			   }                                   
			   return end;
			}
			/// <summary>
			/// Looks up the char in the vector
			/// </summary>
			/// <param name="ii">char to look up</param>
			/// <returns>position in the vector minus one</returns>
			private static int zw(int ii)
			{
				// Returns the character's index in the vector minus one, which undoes the +1 added
				// in rro; a character not in the vector gives 0.
				int antw = 1;
				int i;
				if(ii<0)
				{
					i=256+ii;
				}
				else i=ii;
				for(int j=0;j < vector.Length; j++)
				{
					if(vector[j]==i)
					{
						antw = j;
						break;
					}					
				}
				return antw-1;
			}
		}
        /// <summary>
        /// Candidate license location together with the name of the variable it came from, so the
        /// log and the dialog can show where each path was configured.
        /// </summary>
        private struct LicensePath
        {
            public String Name;
            public String Path;
        }
    }
}
