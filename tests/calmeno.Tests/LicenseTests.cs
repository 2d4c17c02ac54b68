/*
 * Provides Dialogs.CloseWhile, which other test classes also use to close modal windows, and runs
 * both licence checks against a cc.cfg written beside the tested assembly. WithCcCfg swaps that
 * file in for one action and afterwards restores or deletes it. Inside it CloseWhile runs the
 * check so that its message boxes close and their texts can be asserted. Both tests expect a
 * refusal and check what was loaded, shown or logged along the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using calmeno.Utilities;
using Xunit;

namespace calmeno.Tests
{
    /// <summary>
    /// Runs an action on this thread and closes every modal window it opens (MessageBox,
    /// cc_MessageBox) from a timer that ticks in the window's own message loop; returns what they showed.
    /// </summary>
    static class Dialogs
    {
        /// <summary>
        /// The WinForms Timer ticks on this thread's message loop, and a modal window runs its own
        /// loop, so the tick fires while action is still blocked inside ShowDialog. Each entry is
        /// the title, then "|", then either the private msgbox_text field or the texts of all
        /// controls.
        /// </summary>
        public static List<string> CloseWhile(Action action)
        {
            var shown = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot because Close changes Application.OpenForms during
                    // the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(f.Text + "|" + (text != null ? text.GetValue(f) : string.Join("|", f.Controls.Cast<Control>().Select(Text))));
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Recursive: a control's own text followed by its descendants' texts, all joined with "|".
        /// </summary>
        static string Text(Control c) => c.Text + string.Join("|", c.Controls.Cast<Control>().Select(Text));
    }

    /// <summary>
    /// Both licence checks read the cfg files beside cc.dll (through kernel32) and then refuse:
    /// cc_license.dll stays absent and no licence file here can be decoded.
    /// </summary>
    public class LicenseTests
    {
        /// <summary>Writes cc.cfg beside cc.dll for the action, and puts back what was there.</summary>
        static void WithCcCfg(string content, Action action)
        {
            // The cfg goes into the folder of the module that holds LicenseManager, because the
            // check reads its cfg files from there.
            string cfg = Path.Combine(Path.GetDirectoryName(typeof(LicenseManager).Module.FullyQualifiedName), "cc.cfg");
            // A null value means there was no file, so finally deletes it instead of leaving a new
            // one behind.
            string before = File.Exists(cfg) ? File.ReadAllText(cfg) : null;
            File.WriteAllText(cfg, content);
            try { action(); }
            finally
            {
                if (before == null) File.Delete(cfg);
                else File.WriteAllText(cfg, before);
            }
        }

        [Fact]
        public void LicenseManager_ReadsCcCfgThenRefusesWithoutLicenceDll()
        {
            using (var t = new TempFolder())
            {
                bool ok = true;
                var data = new LicenseManager.Tcc_LicData();
                List<string> shown = null;
                // CC_USERLICENSE refers to CC_NT_LICROOT, and the assertion on VariableManager
                // afterwards shows that the check loaded and expanded the cfg.
                WithCcCfg("[Lizenz]\r\nCC_NT_LICROOT=" + t.Path + "\r\nCC_USERLICENSE=$(CC_NT_LICROOT)/lic/\r\n", () =>
                    shown = Dialogs.CloseWhile(() => ok = LicenseManager.CheckLicense(4711, "", "Test", t.Path, "1.0", LicenseManager.ECADprogram.MicroStation, out data)));

                Assert.False(ok);
                // On refusal the out data carries module number 0.
                Assert.Equal(0, data.moduleNumber);
                Assert.Equal(t.Path + "/lic/", VariableManager.GetVariable("CC_USERLICENSE").parsed);
                Assert.Contains(shown, s => s.Contains("cc_license"));
            }
        }

        [Fact]
        public void cc_LicenseManager_RefusesWithoutAndWithAnUndecodableLicence()
        {
            using (var t = new TempFolder())
            {
                string log = t.File("lic.log");
                // The log is set up first so that the check's log lines can be read back below.
                cc_LogManager.InitLogFile(log, true);
                var results = new List<bool>();
                var data = new cc_license.cc_LicenseManager.Tcc_LicData();
                List<string> shown = null;
                WithCcCfg("[Lizenz]\r\nCC_USERLICENSE=" + t.Path + "/fehlt.lic\r\n", () =>
                    shown = Dialogs.CloseWhile(() =>
                    {
                        // The first call runs while CC_USERLICENSE names a missing file. The
                        // second call runs after a cc.lic is written into the folder passed with a
                        // trailing slash, and that file cannot be decoded.
                        results.Add(cc_license.cc_LicenseManager.CheckLicense(4711, "", "Test", t.Path, "1.0", cc_license.cc_LicenseManager.ECADprogram.MicroStation, out data));
                        File.WriteAllText(t.File("cc.lic"), "keine Lizenz\r\n0815 4711 Firma\r\n");
                        results.Add(cc_license.cc_LicenseManager.CheckLicense(4711, t.Path + "/", "Test", t.Path, "1.0", cc_license.cc_LicenseManager.ECADprogram.MicroStation, out data));
                    }));

                Assert.Equal(new[] { false, false }, results);
                // Each of the two refusals shows one "Lizenz nicht korrekt" dialog.
                Assert.Equal(2, shown.Count(s => s.Contains("Lizenz nicht korrekt")));
                string text = File.ReadAllText(log);
                Assert.Contains("fehlt.lic", text);
                Assert.Contains("Datei nicht gefunden", text);
                Assert.Contains("keine Lizenz!", text);
            }
        }
    }
}
