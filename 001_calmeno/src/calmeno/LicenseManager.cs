/*
 * Checks a module license through a native library and, when the caller passes no license setting,
 * first gathers configuration variables to find one. Init reads the folder of this assembly, loads
 * cc.cfg and then every other top-level *.cfg file there (skipping CC_WATCH.CFG), and LoadCFG
 * expands $(NAME) references in each value from earlier entries of the same file or from
 * environment variables. CheckLicense publishes these variables to VariableManager, stores the
 * program name and CAD program in static fields, and passes everything to the native check.
 * mmb_LinkClicked later reads those static fields to build a support mail, or opens a linked file
 * or folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.IO;

using calmeno.Utilities;


namespace calmeno
{
    /// <summary>
    /// Carries COM identity attributes with no generated class interface; the license check itself
    /// is static, and CheckLicense creates an instance just to run Init.
    /// </summary>
    [Guid("AFD0F631-E890-42D9-8908-9BCBB7CBE061")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("cc_license.cc_LicenseManager")]
    public class LicenseManager
    {

        /// <summary>
        /// One configuration entry: the key name, its raw text and its text after $(NAME)
        /// substitution.
        /// </summary>
        private struct TVariable
        {
            public string name;
            /// <summary>
            /// Raw value as read from the INI file, still holding $(NAME) references.
            /// </summary>
            public string unparsed;
            /// <summary>
            /// Value after each $(NAME) reference has been replaced; a reference that resolves to
            /// nothing becomes an empty string.
            /// </summary>
            public string parsed;
        }
        #region Declares

        /// <summary>
        /// Both coder imports return a BSTR that the marshaller turns into a managed string; text
        /// and password are passed as wide strings.
        /// </summary>
        [DllImport("cc_license.dll", EntryPoint = "CPPEncodeString", 
            CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.TBStr)]
        internal static extern string CPPEncodeString(
            string str2Encode,
            string password);

        [DllImport("cc_license.dll", EntryPoint = "CPPDecodeString",
            CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.TBStr)]
        internal static extern string CPPDecodeString(
            string str2Decode,
            string password);

        /// <summary>
        /// Native license check that fills licData by reference; CheckLicense does not pass
        /// showDlg, so it keeps its default of true.
        /// </summary>
        [DllImport("cc_license.dll", EntryPoint = "CheckLicence_CPP",
            CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool CheckLicence_CPP(
            int moduleNumber,
            string cc_userlicense,
            string programName,
            string programPath,
            string programVersion,
            ECADprogram CADProgram,
            ref Tcc_LicData licData,
            bool showDlg = true);

        /// <summary>
        /// Layout must match the native structure field by field: sequential order with Unicode
        /// strings stored inline as fixed-size character arrays, so reordering fields or changing a
        /// SizeConst breaks the exchange with CheckLicence_CPP.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct Tcc_LicData
        {
            public int moduleNumber;

            /// <summary>
            /// Stored inline in 255 characters, so the native side sees a fixed-size field rather
            /// than a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (ushort)255)]
            public string pc_Name;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (ushort)255)]
            public string companyName;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (ushort)255)]
            public string demoEndDate;

            /// <summary>
            /// Marshalled as a single byte, not as the default four-byte Win32 BOOL.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool demo;

            /// <summary>
            /// The license path gets a larger inline buffer of 5000 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5000)]
            public string usedLICpath;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (ushort)255)]
            public string zusatz;
            /// <summary>
            /// German-labelled summary with one field per line; pc_Name appears as ComputerName.
            /// </summary>
            public override string ToString()
            {
                return "ModulNummer: " + this.moduleNumber.ToString() +
                    "\nComputerName: " + this.pc_Name +
                    "\nFirmenName: " + this.companyName +
                    "\nDemo: " + this.demo.ToString() +
                    "\nAblaufdatum: " + this.demoEndDate +
                    "\nLizenz Pfad: " + this.usedLICpath +
                    "\nZusatz: " + this.zusatz;
            }
        }

        #region en/deCoder

        /// <summary>
        /// Thin wrappers that pass text and password unchanged to the native encode and decode
        /// entry points.
        /// </summary>
        public static class cc_EnDeCoder
        {
            public static string EncodeString(string str2Encode, string password)
            {
                return CPPEncodeString(str2Encode, password);
            }
            public static string DecodeString(string str2decode, string password)
            {
                return CPPDecodeString(str2decode, password);
            }
        }

        #endregion
        #endregion

        #region Enums

        /// <summary>
        /// Passed to the native check as its integer value, so the numbers must stay as they are;
        /// mmb_LinkClicked names only AutoCAD, MicroStation and Windows in its mail text.
        /// </summary>
        public enum ECADprogram
        {
            None = 0,
            AutoCAD = 1,
            MicroStation = 2,
            Windows = 3,
            CoordTransfer = 4,
            ZW2000 = 5,
            cp_TLC_BricsCAD = 6
        }
        #endregion
        #region Variable definition

        /// <summary>
        /// Static and overwritten by each CheckLicense call, so the support mail built in
        /// mmb_LinkClicked describes the most recent check.
        /// </summary>
        static string _programName;
        static ECADprogram _CADProgram;

        /// <summary>
        /// Directory of this assembly with a trailing backslash, set by Init and exposed through
        /// variable_cc_dll_defaultpath.
        /// </summary>
        private string var_defaultpath;

        private const string CCLIC = "cc.lic";
        #endregion

        #region methods
        /// <summary>
        /// Resolves the license setting, then returns the native result; licData comes back filled
        /// by the native call, or with its initial values if the call throws.
        /// </summary>
        public static bool CheckLicense(int moduleNumber, string cc_userlicense,
                                             string programName, string programPath,
                                             string programVersion, ECADprogram CADProgram, out Tcc_LicData licData)
        {
            _programName = programName;
            _CADProgram = CADProgram;
            // The string fields are set to empty strings before the struct is passed by reference;
            // zusatz keeps its default.
            licData = new Tcc_LicData();
            licData.companyName = "";
            licData.pc_Name = "";
            licData.moduleNumber = 0;
            licData.demo = false;
            licData.demoEndDate = "";
            licData.usedLICpath = "";

            LogManager.AddLogText(true, "Beginne Lizenzprüfung");

            // Only a null or empty argument triggers the lookup; an explicit value skips
            // VariableManager and the cfg files, and then nothing is pushed to VariableManager.
            if (string.IsNullOrEmpty(cc_userlicense))
            {
                if (VariableManager.HasVariable("CC_USERLICENSE"))
                {
                    cc_userlicense = VariableManager.GetVariable("CC_USERLICENSE").parsed;
                    LogManager.AddLogText(false, Environment.NewLine + "cc_userlicense=\t" + cc_userlicense + Environment.NewLine + "\t aus VariableManager gelesen.");
                }

                // Runs after the VariableManager lookup, so a CC_USERLICENSE entry from any cfg
                // file overrides it; among cfg entries the last one wins, and the extra cfg files
                // come after cc.cfg.
                List<TVariable> cfgVariables = new LicenseManager().Init();

                foreach (TVariable cfgVariable in cfgVariables)
                {
                    // The name is compared case-insensitively by upper-casing it.
                    if (cfgVariable.name.ToUpper() == "CC_USERLICENSE")
                    {
                        cc_userlicense = cfgVariable.parsed;
                        LogManager.AddLogText(false, Environment.NewLine + "cc_userlicense=\t" + cc_userlicense + Environment.NewLine + "\t aus cc.cfg gelesen.");
                    }

                    // Every cfg entry, not just the license one, is handed to VariableManager.
                    VariableManager.AddVariable(new VariableManager.TVariable()
                    {
                        name = cfgVariable.name,
                        parsed = cfgVariable.parsed,
                        unparsed = cfgVariable.unparsed,
                    }, false);
                }
            }

            LogManager.AddLogText(false, Environment.NewLine + Environment.NewLine
                                            + "Verwende" + Environment.NewLine
                                                + "cc_userlicense=\t" + cc_userlicense);

            LogManager.AddLogText(false, Environment.NewLine);
            try
            {
                // Exceptions from the call, such as a missing native library or entry point, are
                // shown in a message box and reported as a failed check.
                return CheckLicence_CPP(moduleNumber, cc_userlicense,
                                                         programName, programPath,
                                                         programVersion, CADProgram, ref licData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Handles a clicked link by its text: text containing '@' is treated as a mail address,
        /// otherwise an existing file opens in Notepad and an existing folder in Explorer, and
        /// anything else shows an error box. The '@' test comes first, so a path containing '@' is
        /// treated as a mail address.
        /// </summary>
        static void mmb_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e.LinkText.Contains("@"))//then it's an Email
            {
                try
                {
                    string mailText = "";
                    mailText += "\r\n\r\n\r\n\r\n";
                    mailText += "Nachfolgend sind die nötigen Informationen zur Erstellung einer Lizenz eingefügt.";
                    mailText += "\r\n\r\n";
                    // Uses the program and CAD program from the last CheckLicense call; any enum
                    // value other than the three named ones gets no CAD suffix.
                    switch (_CADProgram)
                    {
                        case ECADprogram.AutoCAD:
                            mailText += "[x] Lizenz für " + _programName + " für AutoCAD" + "\r\n";
                            break;
                        case ECADprogram.MicroStation:
                            mailText += "[x] Lizenz für " + _programName + " für MicroStation" + "\r\n";
                            break;
                        case ECADprogram.Windows:
                            mailText += "[x] Lizenz für " + _programName + " für Windows" + "\r\n";
                            break;
                        case ECADprogram.None:
                            mailText += "[x] Lizenz für " + _programName + "" + "\r\n";
                            break;
                        default:
                            mailText += "[x] Lizenz für " + _programName + "" + "\r\n";
                            break;
                    }

                    // The machine, user and domain names from the environment are appended to the
                    // body.
                    mailText += "Computername: " + Environment.MachineName + "\r\n";
                    mailText += "Benutzername: " + Environment.UserName + "\r\n";
                    mailText += "Nutzerdomäne: " + Environment.UserDomainName + "\r\n";
                    // Opens the default mail handler through a mailto URI; line feeds and tabs in
                    // the body are percent-encoded, and any failure to start it is ignored.
                    Process.Start("mailto:" + e.LinkText +
                                  "?subject=Support für " + _programName + " (fehlende Lizenz)" +
                                  "&body=" + mailText.Replace("\n", "%0d%0A").Replace("\t", "%09"));

                }
                catch { ;}
            }
            else if (File.Exists(e.LinkText))
            {
                // UseShellExecute is false, so notepad.exe is started directly with the path as
                // its argument; start failures are swallowed, as for Explorer below.
                Process process = new Process();
                process.StartInfo.FileName = "notepad.exe";
                process.StartInfo.Arguments = e.LinkText;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = false;
                try
                {
                    process.Start();
                }
                catch { ;}
            }
            else if (Directory.Exists(e.LinkText))
            {
                Process process = new Process();
                process.StartInfo.FileName = "explorer.exe";
                process.StartInfo.Arguments = e.LinkText;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = false;
                try
                {
                    process.Start();
                }
                catch { ;}
            }
            else
            {
                // Reached when the text is neither a mail address, an existing file nor an
                // existing folder.
                MessageBox.Show("Ordner/Datei " + Environment.NewLine + e.LinkText + Environment.NewLine +
                                " konnte nicht geöffnet werden.",
                                "Ordner/Datei nicht gefunden",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }

        }

        #region Win32api configFile

        /// <summary>
        /// Win32 INI reader; a null key lists the key names of a section and a null section lists
        /// all section names, each ending in a null character with an extra null after the last.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", SetLastError = true,
            CharSet = CharSet.Unicode, ExactSpelling = true,
            CallingConvention = CallingConvention.StdCall)]
        static extern int GetPrivateProfileString(
           string lpAppName, string lpKeyName,
           string lpDefault, string lpReturnString,
           int nSize, string lpFilename);

        /// <summary>
        /// Reads one value into a 1024-character buffer of spaces and keeps the text before the
        /// first null character, e.g. "abc\0" followed by spaces gives "abc"; a missing key yields
        /// defaultValue.
        /// </summary>
        static string GetIniFileString(string inifilename, string category, string key, string defaultValue)
        {
            string sTemp = new string(' ', 1024);
            GetPrivateProfileString(category, key, defaultValue, sTemp, 1024, inifilename);
            return sTemp.Split('\0')[0];
        }

        /// <summary>
        /// The call writes the key names into s; splitting on '\0' leaves an empty entry and the
        /// space-filled rest at the end, which RemoveRange drops. Example: "A\0B\0\0" plus spaces
        /// splits into A, B, "" and the spaces, leaving A and B.
        /// </summary>
        static List<string> GetKeys(string inifilename, string category)
        {
            string s = new string(' ', 32768);
            GetPrivateProfileString(category, null, null, s, 32768, inifilename);
            List<string> keys = new List<string>(s.Split('\0'));
            keys.RemoveRange(keys.Count - 2, 2);
            return keys;
        }

        /// <summary>
        /// Same scheme as GetKeys, for section names, with a 65536-character buffer.
        /// </summary>
        static List<string> GetSections(string inifilename)
        {
            string s = new string(' ', 65536);
            GetPrivateProfileString(null, null, null, s, 65536, inifilename);
            char[] splitter = new char[] { '\0' };
            List<string> keys = new List<string>(s.Split(splitter));
            keys.RemoveRange(keys.Count - 2, 2);
            return keys;
        }
        #endregion

        #region properties

        /// <summary>
        /// Null until Init has run on this instance.
        /// </summary>
        public string variable_cc_dll_defaultpath
        {
            get { return var_defaultpath; }

        }
        #endregion

        #region read settings from config file

        /// <summary>
        /// Collects the variables from cc.cfg, then a CC_DLL_PATH entry, then those of every other
        /// qualifying *.cfg file in the assembly folder, in that order; the order decides which
        /// duplicate CheckLicense picks.
        /// </summary>
        List<TVariable> Init()
        {

            List<TVariable> cfgVariables = new List<TVariable>();
            try
            {
                // The module's FullyQualifiedName is the file path of this assembly, so this
                // yields its folder.
                var_defaultpath =
                Path.GetDirectoryName(typeof(LicenseManager)
                                      .Module.FullyQualifiedName); // directory of this module
            }
            catch
            {
                MessageBox.Show(typeof(LicenseManager)
                                    .Module.FullyQualifiedName);
            }

            // A trailing backslash is added because LoadCFG builds file paths by plain
            // concatenation.
            if (var_defaultpath.Length > 0 && !var_defaultpath.EndsWith("\\"))
            {
                var_defaultpath = var_defaultpath + "\\";
            }

            cfgVariables = new List<TVariable>();
            // cc.cfg is loaded first, ahead of every other file.
            var cfgVariablesCC = LoadCFG(var_defaultpath, "cc.cfg");

            cfgVariables.AddRange(cfgVariablesCC);

            if (Directory.Exists(var_defaultpath))
            {
                TVariable tempVariable;
                tempVariable = new TVariable();
                // CC_DLL_PATH exposes the assembly folder itself, with its trailing backslash, as
                // a variable.
                tempVariable.name = "CC_DLL_PATH";
                tempVariable.parsed = var_defaultpath;
                tempVariable.unparsed = var_defaultpath;
                cfgVariables.Add(tempVariable);

                // Only files directly in the folder are searched.
                string[] cfgFiles = Directory.GetFiles(var_defaultpath, "*.cfg", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < cfgFiles.Length; i++)
                {
                    // cc.cfg is skipped here because it was loaded above.
                    if (Path.GetFileName(cfgFiles[i]) != "cc.cfg")
                    {
                        if (IsCfgFile(cfgFiles[i]))
                        {
                            var cfgVariablesCCExt = LoadCFG(var_defaultpath, Path.GetFileName(cfgFiles[i]));

                            cfgVariables.AddRange(cfgVariablesCCExt);
                        }
                    }
                }
            }

            return cfgVariables;
        }

        /// <summary>
        /// Accepts a name ending in lower-case ".cfg" by ordinal comparison and rejects any name
        /// ending in CC_WATCH.CFG regardless of case.
        /// </summary>
        static bool IsCfgFile(string f)
        {
            return f!= null &&
                   f.EndsWith(".cfg", StringComparison.Ordinal)  
                   && f.ToUpper().EndsWith("CC_WATCH.CFG") == false;
        }


        /// <summary>
        /// Extracts the names of $(NAME) references: splitting on '$' gives one part more than
        /// there are dollars, and each later part is cut at the first ')' with '(' removed.
        /// Example: "$(A)\x$(B)" gives "", "(A)\x", "(B)", so A and B; text with no '$' gives none.
        /// </summary>
        static string[] GetVariablesInString(string text)
        {
            string[] vars;
            if (text.Split('$').Length != 0)
            {
                vars = new string[text.Split('$').Length - 1];
            }
            else
            {
                vars = new string[0];
            }

            for (int i = 0; i < vars.Length; i++)
            {
                vars[i] = text.Split('$')[i + 1].Split(')')[0].Replace("(", "");
            }
            return vars;
        }

        /// <summary>
        /// Looks up the upper-cased name in the process environment and returns an empty string
        /// when it is unset or empty.
        /// </summary>
        static string GetEnvironmentVariableValue(string variablename)
        {
            string envVariable = "";
            if (Environment.GetEnvironmentVariable(variablename.ToUpper()) != "" && Environment.GetEnvironmentVariable(variablename.ToUpper()) != null)
            {
                envVariable = Environment.GetEnvironmentVariable(variablename.ToUpper());
            }
            return envVariable;
        }


        /// <summary>
        /// Reads every key of every section of path+filename into a list; references in a value are
        /// resolved only against entries already read from the same file and against environment
        /// variables.
        /// </summary>
        static List<TVariable> LoadCFG(string path, string filename)
        {
            List<TVariable> cfgVariables = new List<TVariable>();
            string filepath = path + filename;

            foreach (string category in GetSections(filepath))
            {
                foreach (string key in GetKeys(filepath, category))
                {
                    TVariable var;

                    var = new TVariable();
                    var.name = key;
                    var.parsed = "";
                    var.unparsed = "";

                    // parsed starts as a copy of the raw value and has each reference replaced in
                    // turn.
                    var.unparsed = GetIniFileString(filepath, category, key, var.unparsed); var.parsed = var.unparsed;

                    for (int i = 0; i < GetVariablesInString(var.unparsed).Length; i++)
                    {
                        string tempValue = "";
                        // Scans all earlier entries, so with duplicate names the last one read
                        // wins; matching is case-sensitive.
                        foreach (TVariable tmpToReplace in cfgVariables)
                        {
                            if (tmpToReplace.name == GetVariablesInString(var.unparsed)[i])
                            {
                                tempValue = tmpToReplace.parsed;
                            }
                        }

                        // A non-empty environment variable takes precedence over a cfg entry of
                        // the same name. Example: with ROOT=C:\a read earlier and DATA=$(ROOT)\b,
                        // DATA becomes C:\a\b, unless environment ROOT is D:\x, which gives
                        // D:\x\b.
                        string envVariable = GetEnvironmentVariableValue(GetVariablesInString(var.unparsed)[i]);
                        if (envVariable != "")
                        {
                            tempValue = envVariable;
                        }
                        // Replacing the whole "$(NAME)" text also removes references that found
                        // nothing, leaving an empty string in their place.
                        var.parsed = var.parsed.Replace("$(" + GetVariablesInString(var.unparsed)[i] + ")", tempValue);
                    }

                    // Added only after resolution, so later keys can refer to this one but it
                    // cannot refer to later keys.
                    cfgVariables.Add(var);
                }
            
            }

            return cfgVariables;
        }
        #endregion
        #endregion
    }
}
