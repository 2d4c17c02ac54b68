/*
 * Starts the application in one of two modes, chosen by the first command-line argument: a clock
 * window, or an about box filled with system details. Main first records a padded version string
 * and the arguments in ProgSettings, so both modes can read them. The about path then queries WMI,
 * the environment, the network adapters through GetActiveEthernetAdapters, and the attached
 * screens, appending each result as text before running the box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Drawing;
using Microsoft.Win32;

namespace valsaro
{
    static class Program
    {
        /// <summary>
        /// Delivers an array List with all active ethernet adapters found
        /// </summary>
        /// <returns>Array containing all ActiveEthernetAdapters found</returns>
        public static ActiveEthernetAdapter[] GetActiveEthernetAdapters()
        {
            // Graber of IP- and MAC-Addresses
            List<ActiveEthernetAdapter> lst = new List<ActiveEthernetAdapter>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet &&
                    adapter.OperationalStatus == OperationalStatus.Up )
                {
                    lst.Add(new ActiveEthernetAdapter(adapter));
                }
            }
            return lst.ToArray();
        }

        [STAThread]
        static void Main(string[] args)
        {
            // Both calls have to run before the first window is created, which is why they come
            // ahead of the clock branch as well.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Assembly asm = Assembly.GetExecutingAssembly();

            ProgSettings.VersionNr = asm.GetName().Version.Major.ToString("D2") + "." +
                asm.GetName().Version.Minor.ToString("D2") + "." +
                asm.GetName().Version.Build.ToString("D2") + "." +
                asm.GetName().Version.Revision.ToString("D2");
            ProgSettings.StartParameter = new List<string>(args);

            // Only the first argument is checked, and case is ignored, so uhr also opens the
            // clock; any further arguments are still stored.
            if ((args.Length >= 1)&&(args[0].ToUpper()=="UHR"))
            {
                Form_Clock frm_Clock = new Form_Clock();
                frm_Clock.StartPosition = FormStartPosition.CenterScreen;
                Application.Run(frm_Clock);
                // Returns so that the about box is never built after the clock window closes.
                return;
            }

            //GUI-Version
            cc_AboutBox abo = new cc_AboutBox(ProgSettings.ProgramName);
            abo.SetImage("valsaro.Images.norvidex.png");
            abo.StartPosition = FormStartPosition.CenterScreen;
            abo.Size = new Size(320, 480);
            abo.EMail_Subject = "Informationen von valsaro";
            abo.Text = "valsaro";

            abo.AddText("Produkt Name: \t" + ProgSettings.ProgramName + "\r\n"
                + "Version: \t\t" + ProgSettings.VersionNr + "\r\n"
                + "Copyright: \tnorvidex\r\n");
            abo.AddText("Support: \t Tel: +49-30-0000000-00");
            abo.AddEmptyLine(1);
            abo.AddText("\teMail: ");
            abo.InsertLink("support@vendor.example");
            abo.AddEmptyLine(1);
            abo.AddUnderLine();
           // The argument section appears only when arguments were given, and each line is
           // prefixed with its zero-based index, for example 0: followed by the first argument.
           if(ProgSettings.StartParameter.Count>0){
                abo.AddEmptyLine();
                abo.AddText("Dem Programm übergebene Startparameter:");
                for (int i = 0; i < ProgSettings.StartParameter.Count; i++)
                {
                    abo.AddEmptyLine(1);
                    abo.AddText(i.ToString() + ":" + ProgSettings.StartParameter[i]);
                }
            }

            //Betriebssystem
            ManagementObjectSearcher vers = new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
            // Any WMI failure is swallowed, so the operating-system line is simply missing and the
            // rest of the box still builds.
            try
            {
                // Each returned operating-system object adds one line made of its caption and
                // version.
                foreach (ManagementObject tmp in vers.Get())
                    abo.AddText("Betriebssystem: " + tmp.GetPropertyValue("Caption") + " " + tmp.GetPropertyValue("Version") + "\r\n");
            }
            catch{
            }
            abo.AddText("Prozessoren: " + Environment.ProcessorCount + "\r\n");

            abo.AddText("Computername: " + Environment.MachineName + "\r\n");
            // A missing CLIENTNAME variable returns null, which concatenates as an empty name
            // instead of failing.
            abo.AddText("Clientname: " + Environment.GetEnvironmentVariable("CLIENTNAME") + "\r\n");
            abo.AddText("Benutzername: " + Environment.UserName + "\r\n");

            // Only the label is drawn in bold black; the domain name follows in the default style.
            abo.AddText("Nutzerdomäne: ", System.Drawing.Color.Black, new Font(abo.Font, FontStyle.Bold));
            abo.AddText(Environment.UserDomainName + "\r\n");
            abo.AddText("DNS Domäne: " + IPGlobalProperties.GetIPGlobalProperties().DomainName + "\r\n");
            ///ETHERNET///

            foreach (ActiveEthernetAdapter adapter in GetActiveEthernetAdapters())
            {   
                // Each adapter prints its description and MAC; the IP line is skipped when the
                // adapter has no IPv4 address, and IP_Address enumerates the interface addresses
                // again on every read.
                abo.AddText("Name: " + adapter.Interface.Description + "\r\n");
                abo.AddText("\tMAC Adresse: " + adapter.MacAddress.ToString() + "\r\n");

               if(adapter.IP_Address!=null)     
                    abo.AddText("\tIP Adresse: " + adapter.IP_Address.ToString() + "\r\n");
            }
            // A second enumeration of the interfaces decides whether the red notice about missing
            // adapters is shown.
            if (GetActiveEthernetAdapters().Length == 0)
                abo.AddText("\tKeine aktiven Ethernet Adapter gefunden!\r\n", System.Drawing.Color.Red, new Font(abo.Font, FontStyle.Bold));
            
            ///MONITOR///

            abo.AddEmptyLine(1);
            // Screen.AllScreens is read again at each use; numbering is 1-based, so the second of
            // two screens shows [2/2].
            abo.AddText("Gefundene Monitore: " + Screen.AllScreens.Length.ToString() + "\r\n");
            for (int z = 0; z < Screen.AllScreens.Length; z++)
            {
                // Primary and secondary screens print the same fields (device name, colour depth,
                // full bounds and the working area without the taskbar) and differ only in the
                // heading.
                if (Screen.AllScreens[z].Primary == true)
                {
                    Size aufloesung = new Size(Screen.AllScreens[z].Bounds.Width, Screen.AllScreens[z].Bounds.Height);
                    Size arbeitsbereich = new Size(Screen.AllScreens[z].WorkingArea.Width, Screen.AllScreens[z].WorkingArea.Height);
                    abo.AddText("Primär Monitor [" + (z + 1) + "/" + Screen.AllScreens.Length.ToString() + "]" + "\r\n" +
                        "\tBezeichnung: " + Screen.AllScreens[z].DeviceName.ToString() + "\r\n" +
                        "\tFarbtiefe: " + Screen.AllScreens[z].BitsPerPixel + " Bit" + "\r\n" +
                        "\tAuflösung: " + aufloesung.Width + "x" + aufloesung.Height + " Pixel" + "\r\n" +
                        "\tArbeitsbereich: " + arbeitsbereich.Width + "x" + arbeitsbereich.Height + " Pixel" + "\r\n");
                }
                else
                {
                    Size aufloesung = new Size(Screen.AllScreens[z].Bounds.Width, Screen.AllScreens[z].Bounds.Height);
                    Size arbeitsbereich = new Size(Screen.AllScreens[z].WorkingArea.Width, Screen.AllScreens[z].WorkingArea.Height);
                    abo.AddText("Sekundär Monitor [" + (z + 1) + "/" + Screen.AllScreens.Length.ToString() + "]" + "\r\n" +
                       "\tBezeichnung: " + Screen.AllScreens[z].DeviceName.ToString() + "\r\n" +
                       "\tFarbtiefe: " + Screen.AllScreens[z].BitsPerPixel + " Bit" + "\r\n" +
                       "\tAuflösung: " + aufloesung.Width + "x" + aufloesung.Height + " Pixel" + "\r\n" +
                       "\tArbeitsbereich: " + arbeitsbereich.Width + "x" + arbeitsbereich.Height + " Pixel" + "\r\n");
                }
            }
            // Runs the about box as the main form, so the process ends when it closes.
            Application.Run(abo);
        }
    }
}
