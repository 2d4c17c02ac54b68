/*
 * Builds an information dialog around a read-only rich text box, appending each piece of text at
 * the current caret so text appears in call order. After construction, callers add the header with
 * product, version and licence data, the known variables, and host, operating system, user and
 * monitor details through the public Add methods. A clicked link containing an at sign opens a
 * mail draft whose body carries the whole description. Other links are expanded through
 * VariableManager and opened with explorer.exe when they name an existing file or folder. A double
 * click on the picture opens a fixed web address the same way.
 */
using calmeno.Controls;
using calmeno.Utilities;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

namespace calmeno.Dialogs
{
    /// <summary>
    /// Infodialog für unsere Tools
    /// </summary>
    public partial class NorvidexAboutBox : Form
    {
        /// <summary>
        /// Static, so every dialog shares it. The newest constructor call decides the name that the
        /// header method writes in every dialog.
        /// </summary>
        private static string _programName = "cc_tool";

        /// <summary>
        /// This initializer runs before the constructor body assigns _programName, so the
        /// constructor sets the subject again once the current program name is known.
        /// </summary>
        public string EMail_Subject = "Support für "+ _programName;

        public NorvidexAboutBox (string programName)
        {
            // Must run first because it creates pictureBox1 and textBox_Description, which the
            // following lines use.
            InitializeComponent ();
            _programName = programName;
            EMail_Subject = "Support für " + _programName;
            this.Text = string.Format ("Über {0}", _programName);

            pictureBox1.Image = cc_constants.cc_norvidex_logo;
            // Removes the designer's placeholder text so the Add methods start from an empty box.
            this.textBox_Description.Text = "";

            this.textBox_Description.LinkClicked += this.textBox_Description_LinkClicked;
            this.pictureBox1.MouseDoubleClick += this.pictureBox1_MouseDoubleClick;
        }

        /// <summary>
        /// Nach dem initialisieren
        /// </summary>
        /// <param name="VersionNr"></param>
        /// <param name="License_for_CompanyName"></param>
        /// <param name="License_for_PCName"></param>
        /// <param name="License_ExpireDate"></param>
        /// <param name="License_is_Demo"></param>
        /// <param name="License_FileName"></param>
        public void AddNorvidexHeader (string VersionNr, string License_for_CompanyName,
            string License_for_PCName, string License_ExpireDate, bool License_is_Demo, string License_FileName)
        {
            AddText ("Produkt Name: \t" + _programName + "\r\n" +
                "Version: \t\t" + VersionNr + "\r\n" +
                "Copyright: \tnorvidex\r\n" +
                "Firmenname: \tnorvidex\r\n"
                );
            // For a demo licence the line reads "Demolizenz: Ja" followed by a new line with the
            // expiry date. Otherwise it reads "Nein", and the expiry date is left out even if one
            // is passed.
            string demo = "\r\nDemo gültig bis: " + License_ExpireDate;
            string jn = "Ja";
            if (!License_is_Demo)
            {
                jn = "Nein";
                demo = "";
            }
            // AddEmptyLine(1) only ends the support line. The parameterless overload after the
            // mail link also leaves a blank line.
            AddText ("Support: \t Tel: +49-30-555000-0"); AddEmptyLine (1);
            AddText ("\teMail: ");
            InsertLink ("support@vendor.example"); AddEmptyLine ();
            AddText ("Lizensiert für Firma: " + License_for_CompanyName + "\r\n" + 
                "Computer: " + License_for_PCName + "\r\n" + 
                "Demolizenz: " + jn + demo + "\r\n" +
                "Lizenzdatei:\t");
            // The licence file name goes in through InsertLink. The click handler below expands
            // such text and opens it if the file exists.
            InsertLink (License_FileName);
            AddEmptyLine ();
            // Ends the header with a rule line followed by a blank line.
            AddUnderLine ();
        }
        public void AddVariableManagerInfo()
        {
            // With no variables nothing is written, not even the heading.
            if (VariableManager.Variables.Count > 0)
            {
                AddEmptyLine(1);
                AddText("Dem Programm Bekannte Variablen (Name - Variable_unaufgelöst - Variable_aufgelöst):");
                for (int i = 0; i < VariableManager.Variables.Count; i++)
                {
                    AddEmptyLine(1);
                    // Entries are numbered from 0. Each shows the name, then the unexpanded value
                    // and the expanded value on tab-indented lines.
                    AddText(i.ToString()+":"+ VariableManager.Variables[i].name + "\r\n\t" + VariableManager.Variables[i].unparsed + "\r\n\t" + VariableManager.Variables[i].parsed);
                }
            }
        }
        public void AddAdditionalInfo (LicenseManager.ECADprogram CADProgram, string CADProgram_Infos)
        {
            AddText ("Zusatzinformationen:");
            AddEmptyLine ();
            // Each listed host writes its name in its own colour, plus the extra info when that is
            // not empty. Any other value writes no host line, but the heading above and the system
            // details below still appear.
            switch (CADProgram)
            {
                case LicenseManager.ECADprogram.AutoCAD:
                    AddText ("Hostanwendung: ");
                    AddText ("AutoCAD", Color.Red);
                    if (CADProgram_Infos != "")
                    {
                        AddText ("\r\n" + CADProgram_Infos);
                    }
                    AddEmptyLine ();

                    break;
                case LicenseManager.ECADprogram.MicroStation:
                    AddText ("Hostanwendung: ");
                    AddText ("MicroStation", Color.Blue);
                    if (CADProgram_Infos != "")
                    {
                        AddText ("\r\n" + CADProgram_Infos);
                    }
                    AddEmptyLine ();

                    break;
                case LicenseManager.ECADprogram.Windows:
                    AddText ("Hostanwendung: ");
                    AddText ("Windows", Color.Black);
                    if (CADProgram_Infos != "")
                    {
                        AddText ("\r\n" + CADProgram_Infos);
                    }
                    AddEmptyLine ();

                    break;
                case LicenseManager.ECADprogram.CoordTransfer:
                    AddText ("Hostanwendung: ");
                    AddText ("Koordinatentransfer", Color.Green);
                    if (CADProgram_Infos != "")
                    {
                        AddText ("\r\n" + CADProgram_Infos);
                    }
                    AddEmptyLine ();
                    break;
            }

            // Betriebssystem ausgeben
            ManagementObjectSearcher searcher = new ManagementObjectSearcher ("Select * from Win32_OperatingSystem");
            // WMI failures are swallowed so the remaining details are still written. Each returned
            // operating system object adds one line with its caption and version.
            try
            {
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    AddText ("Betriebssystem: " + (queryObj.GetPropertyValue ("Caption")) + " " + (queryObj.GetPropertyValue ("Version")) + "\r\n");
                }
            }
            catch
            {
            }

            AddText ("Prozessoren: " + Environment.ProcessorCount.ToString () + "\r\n");
            AddText ("Computername: " + Environment.MachineName + "\r\n");
            AddText ("Benutzername: " + Environment.UserName + "\r\n");
            AddText ("Nutzerdomäne: " + Environment.UserDomainName + "\r\n");
            AddEmptyLine (1);
            AddText ("Gefundene Monitore: " + Screen.AllScreens.Length.ToString () + "\r\n");
            // Monitors are numbered from 1 out of the total count. Primary and secondary entries
            // differ only in their label.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                if (Screen.AllScreens[i].Primary)
                {
                    var ss = new Size(Screen.AllScreens[i].Bounds.Width, Screen.AllScreens[i].Bounds.Height);
                    // Bounds is the whole screen, while WorkingArea leaves out docked bars. A
                    // 1920x1080 screen with a 40-pixel taskbar therefore reports a 1920x1040
                    // working area.
                    var ss1 = new Size(Screen.AllScreens[i].WorkingArea.Width, Screen.AllScreens[i].WorkingArea.Height);
                    AddText ("Primär Monitor [" + (i + 1).ToString () + "/" + Screen.AllScreens.Length.ToString () + "]" +
                    "\r\n\tBezeichnung: " + Screen.AllScreens[i].DeviceName.ToString () +
                    "\r\n\tFarbtiefe: " + Screen.AllScreens[i].BitsPerPixel.ToString () + " Bit" +
                    "\r\n\tAuflösung: " + ss.Width.ToString () + "x" + ss.Height.ToString () + " Pixel" +
                    "\r\n\tArbeitsbereich: " + ss1.Width.ToString () + "x" + ss1.Height.ToString () + " Pixel\r\n");
                }
                else
                {
                    var ss = new Size(Screen.AllScreens[i].Bounds.Width, Screen.AllScreens[i].Bounds.Height);
                    var ss1 = new Size(Screen.AllScreens[i].WorkingArea.Width, Screen.AllScreens[i].WorkingArea.Height);
                    AddText ("Sekundär Monitor [" + (i + 1).ToString () + "/" + Screen.AllScreens.Length.ToString () + "]" +
                    "\r\n\tBezeichnung: " + Screen.AllScreens[i].DeviceName.ToString () +
                    "\r\n\tFarbtiefe: " + Screen.AllScreens[i].BitsPerPixel.ToString () + " Bit" +
                    "\r\n\tAuflösung: " + ss.Width.ToString () + "x" + ss.Height.ToString () + " Pixel" +
                    "\r\n\tArbeitsbereich: " + ss1.Width.ToString () + "x" + ss1.Height.ToString () + " Pixel\r\n");
                }

            }
        }

        /// <summary>
        /// Exceptions from the assignment are swallowed, leaving the previous image shown.
        /// </summary>
        public void SetImage (Image image)
        {
            try
            {
                this.pictureBox1.Image = image;
            }
            catch
            {

            }
        }

        private void pictureBox1_MouseDoubleClick (object sender, MouseEventArgs e)
        {
            string related_link = "http://www.vendor.example";
            try
            {
                // explorer.exe opens URLs, mail links and files with the system's program; Mono's
                // shell execute of the link itself finds no program.
                System.Diagnostics.Process.Start ("explorer.exe", "\"" + related_link + "\"");
            }
            catch (System.ComponentModel.Win32Exception w)
            {
                // Only a Win32Exception carrying this error code is shown to the user. Other
                // Win32Exceptions are ignored, while any other exception shows its message.
                if (w.ErrorCode == (-2147467259))
                    MessageBox.Show (w.Message);
            }
            catch (System.Exception r)
            {
                MessageBox.Show (r.Message);
            }
        }

        private void textBox_Description_LinkClicked (object sender, LinkClickedEventArgs e)
        {
            // The event arguments carry only the link text, so the click position comes from the
            // current mouse position. Moving SelectionStart also moves the insertion point, so Add
            // calls made after a click insert there instead of at the end.
            int pos = ((RichTextBox)sender).GetCharIndexFromPosition (textBox_Description.PointToClient (Control.MousePosition));

            // Select the link so the user can see which link they clicked
            textBox_Description.SelectionStart = pos;
            // Any link text containing an at sign is treated as a mail address.
            if (e.LinkText.Contains ("@"))
            {
                try
                {
                    // The body is percent-encoded by hand. It starts with four encoded line breaks
                    // and an intro sentence. Then comes the description, with each newline turned
                    // into %0d%0A and each tab into %09, so "a\tb\n" becomes "a%09b%0d%0A". The
                    // subject is appended unencoded.
                    System.Diagnostics.Process.Start ("explorer.exe", "\"mailto:" + e.LinkText + "?subject=" + EMail_Subject + "&body=%0d%0A%0d%0A%0d%0A%0d%0ANachfolgend sind die Informationen aus dem Infodialog eingefügt.%0d%0A%0d%0A" + this.textBox_Description.Text.Replace ("\n", "%0d%0A").Replace ("\t", "%09") + "\"");
                }
                catch
                {
                }
            }
            else
            {
                // Link text may contain variables, which ExpandString resolves before the path
                // checks. A path that is neither an existing file nor an existing folder is
                // ignored.
                string txt = VariableManager.ExpandString(e.LinkText);
                if (File.Exists (txt))
                {
                    try
                    {
                        System.Diagnostics.Process.Start ("explorer.exe", "\"" + txt + "\"");
                    }
                    catch
                    {
                    }
                }
                else if (Directory.Exists (txt))
                {
                    // Folders are opened by starting explorer.exe directly with the quoted path
                    // and without shell execute. Start errors are ignored, as in the file branch.
                    Process process = new Process ();
                    process.StartInfo.FileName = "explorer.exe";
                    process.StartInfo.Arguments = "\"" + txt + "\"";
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    try
                    {
                        process.Start ();
                    }
                    catch
                    {
                    }
                }
            }

        }

        #region Assemblyattributzugriff

        public string AssemblyTitle
        {
            get
            {
                return Path.GetFileNameWithoutExtension (Assembly.GetExecutingAssembly ().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                // Returns the four-part assembly version, for example 1.2.3.4.
                return Assembly.GetExecutingAssembly ().GetName ().Version.ToString ();
            }
        }

        #endregion

        #region EnhProperties/Methoden

        /// <summary>
        /// Inserts two line breaks at the caret: the first ends the current line and the second
        /// leaves a blank line.
        /// </summary>
        public void AddEmptyLine ()
        {
            textBox_Description.SelectedText = "\r\n\r\n";
        }

        /// <summary>
        /// Inserts one line break per count. A count of zero or less inserts nothing.
        /// </summary>
        public void AddEmptyLine (int newlines)
        {
            for (int i = 0; i < newlines; i++)
            {
                textBox_Description.SelectedText = "\r\n";
            }
        }

        public void AddUnderLine ()
        {
            textBox_Description.SelectedText = "____________________________________\r\n\r\n";
        }

        /// <summary>
        /// Saves and restores SelectionColor so text added afterwards keeps the colour it had
        /// before.
        /// </summary>
        public void AddUnderLine (Color color)
        {
            Color tmpColor = textBox_Description.SelectionColor;
            textBox_Description.SelectionColor = color;
            textBox_Description.SelectedText = "____________________________________\r\n\r\n";
            textBox_Description.SelectionColor = tmpColor;
        }

        public void AddText (string text)
        {
            textBox_Description.SelectedText = text;
        }

        public void AddText (string text, Color color)
        {
            Color tmpColor = this.textBox_Description.SelectionColor;
            this.textBox_Description.SelectionColor = color;
            this.textBox_Description.SelectedText = text;
            this.textBox_Description.SelectionColor = tmpColor;
        }

        /// <summary>
        /// Also restores the previous font, so the given font and colour apply only to this text.
        /// </summary>
        public void AddText (string text, Color color, Font font)
        {
            Color tmpColor = this.textBox_Description.SelectionColor;
            Font TmpFont = this.textBox_Description.SelectionFont;
            this.textBox_Description.SelectionColor = color;
            this.textBox_Description.SelectionFont = font;
            this.textBox_Description.SelectedText = text;
            this.textBox_Description.SelectionColor = tmpColor;
            this.textBox_Description.SelectionFont = TmpFont;
        }

        /// <summary>
        /// These overloads pass straight to EnhRichTextBox, which decides how the link is stored.
        /// </summary>
        public void InsertLink (string text)
        {
            textBox_Description.InsertLink (text);
        }

        public void InsertLink (string text, int position)
        {
            this.textBox_Description.InsertLink (text, position);
        }

        public void InsertLink (string text, string hyperlink)
        {
            this.textBox_Description.InsertLink (text, hyperlink);
        }

        public void InsertLink (string text, string hyperlink, int position)
        {
            this.textBox_Description.InsertLink (text, hyperlink, position);
        }

        #endregion


        private void button_close_Click (object sender, EventArgs e)
        {
            this.Close ();
        }
    }
}
