/*
 * Hosts the menu control in a dockable MicroStation window and connects it to key-in execution.
 * ShowForm creates at most one window at a time, keeps it in s_current and docks it on the left.
 * Construction builds a shared MenuUserControl, loads .men files from CC_DEF, CC_DEF\cc and
 * CC_DEF_USER, runs the key-ins those files define and reports the outcome in the control's status
 * bar. Key-in strings and messages raised by the control go to the MicroStation session or the
 * message center. Closing by either path saves the tree font size and clears s_current, so a later
 * ShowForm builds a new window.
 */
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.WinForms;
using Bentley.Windowing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace cc_menu.AddIns
{
    internal class MenuAddIn : Adapter
    {
        // ----------------------------------------
        // Class Level Variables
        // ----------------------------------------
        private static MenuAddIn s_current;
        private WindowContent m_windowContent;
        private AddIn m_addIn;


        private MenuAddIn(AddIn addIn)
        {
            m_addIn = addIn;
            InitializeComponent();
            this.SizeChanged += MS_AddIn_SizeChanged;
            this.Closed += MS_AddIn_Closed;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public static bool IsOpen
        {
            get { return (s_current != null); }
        }

        public static void ShowForm(AddIn addIn)
        {
            // A second call while the window exists does nothing, so repeated starts keep a single
            // window.
            if (s_current != null) { return; }

            s_current = new MenuAddIn(addIn);
            s_current.AttachAsTopLevelForm(addIn, true);
            // _menuUc exists at this point because the constructor just ran InitializeComponent,
            // which created it.
            s_current.MinimumSize = _menuUc.MinimumSize;
            s_current.AutoOpen = false;
            s_current.AutoOpenKeyin = "mdl load cc_menu";
            s_current.NETDockable = true;

            var windowManager = WindowManager.GetForMicroStation();
            // The window name, built from FormHeadline with {DIALOGNAME} replaced, is used as both
            // the identifier and the title of the docked panel.
            s_current.m_windowContent = windowManager.DockPanel(s_current, s_current.Name, s_current.Name, DockLocation.Left);
            s_current.m_windowContent.CanRollUpFloating = true;
            s_current.m_windowContent.Undockable = true;
            s_current.m_windowContent.CanDockHorizontally = false;
            s_current.m_windowContent.CanDockVertically = true;

            s_current.MinimumSize = _menuUc.MinimumSize;

        }

        static public void CloseForm()
        {
            _menuUc.SaveSettings();
            // SaveSettings runs before the open check, so it uses the control left from the last
            // construction even when no window is open.
            if (s_current == null) { return; }
            s_current.m_windowContent.Close();
            s_current = null;
        }

        //---------------------------------------------------------------------------------**//
        //! Event sink for the FormClosed event.
        //---------------------------------------------------------------------------------**//
        private void MS_AddIn_Closed(object sender, EventArgs e)
        {
            _menuUc.SaveSettings();
            // Disposing and clearing s_current here makes IsOpen return false and lets ShowForm
            // build a fresh window after the user closes this one.
            if (s_current != null) { s_current.Dispose(true); }
            s_current = null;
        }

        //---------------------------------------------------------------------------------**//
        //! Event sink for the SizeChanged event.
        //---------------------------------------------------------------------------------**//
        private void MS_AddIn_SizeChanged(object sender, EventArgs e)
        {
        }

        private MenuAddIn()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Static, so each new MenuAddIn replaces it; LoadMenFiles, CloseForm and ShowForm always
        /// work on the most recently created control.
        /// </summary>
        static MenuUserControl _menuUc;

        private void InitializeComponent()
        {
            Name = General.ProgramData.FormHeadline.Replace("{DIALOGNAME}", "cc_tools® Menü");

            _menuUc = new MenuUserControl();

            Size size = _menuUc.Size;
            size.Height += 30;
            ClientSize = size;
            Controls.Add(_menuUc);
            _menuUc.Dock = System.Windows.Forms.DockStyle.Fill;
            _menuUc.MessageFeedback += MenuUcMessageFeedback;
            _menuUc.StringFeedback += MenuUcStringFeedback;


            string message = LoadMenFiles();
            if (message.Contains("FEHLER:"))
            {
                _menuUc.norvidexStatusBar.AddMessage(calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Error, "Menüs gelesen:", message, null);
            }
            else
            {
                _menuUc.norvidexStatusBar.AddMessage(calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.None, "Menüs gelesen:", message, null);
            }

            _menuUc.norvidexStatusBar.UpdateStatusBar();

        }


        /// <summary>
        /// Needs _menuUc to exist. Each folder is read in its own try block, so a failure in one
        /// folder does not skip the others. The result lists every loaded file path on its own line
        /// and prefixes problems with FEHLER:, which InitializeComponent uses to pick the error
        /// level.
        /// </summary>
        public static string LoadMenFiles()
        {
            string message = "";
            string path = "";
            try
            {
                //CC_DEF
                path = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)");
                if (System.IO.Directory.Exists(path))
                {
                    foreach (string file in System.IO.Directory.GetFiles(path, "*.men"))
                    {
                        _menuUc.norvidexTreeView1.cc_LoadMen(file);
                        message += file + Environment.NewLine;
                    }
                }
                else
                {
                    message += "FEHLER: " + path + " (CC_DEF) existiert nicht!" + Environment.NewLine;
                }

            }
            catch (Exception ex)
            {
                message += "FEHLER: " + ex.Message + Environment.NewLine;
            }
            try
            {
                //CC_DEF\cc
                path = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF)cc");
                if (System.IO.Directory.Exists(path))
                {
                    foreach (string file in System.IO.Directory.GetFiles(path, "*.men"))
                    {
                        _menuUc.norvidexTreeView1.cc_LoadMen(file);
                        message += file + Environment.NewLine;
                    }
                }
                else
                {
                    // Unlike the other folders, this message has no FEHLER: prefix, so a missing
                    // cc subfolder on its own is reported at level None.
                    message += path + " (CC_DEF\\cc) existiert nicht!" + Environment.NewLine;
                }

            }
            catch (Exception ex)
            {
                message += "FEHLER: " + ex.Message + Environment.NewLine;
            }
            try
            {
                //CC_DEF_USER
                path = peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable("$(CC_DEF_USER)");
                if (System.IO.Directory.Exists(path))
                {
                    foreach (string file in System.IO.Directory.GetFiles(path, "*.men"))
                    {
                        // User menus are drawn in blue; menus from the other folders use the
                        // default color.
                        _menuUc.norvidexTreeView1.cc_LoadMen(file, System.Drawing.Color.Blue);
                        message += file + Environment.NewLine;
                    }
                }
                else
                {
                    message += "FEHLER: " + path + " (CC_DEF_USER) existiert nicht!" + Environment.NewLine;
                }

            }
            catch (Exception ex)
            {
                // One exception stops only the rest of its folder; later folders and the key-ins
                // below still run.
                message += "FEHLER: " + ex.Message + Environment.NewLine;
            }


            //KeyIns der Menüs ausführen
            foreach (string keyin in _menuUc.GetMenuKeyIns)
            {
                // Key-ins run only after all folders are loaded, each in its own try block. A
                // failing command adds one error line and the remaining commands still run.
                try
                {
                    AddInMain.ComSession.Keyin(keyin);
                }
                catch (Exception ex)
                {
                    message += "FEHLER: " + ex.Message + Environment.NewLine;
                }
            }

            return message;
        }



        private void MenuUcStringFeedback(object sender, cStringEventArgs e)
        {
            if (e.EventData != "")
            {
                MessageCenter.Instance.ShowMessage(MessageType.Info, "cc_menu: Keyin...", e.EventData, MessageAlert.None);
                AddInMain.ComSession.Keyin(e.EventData);
            }
        }

        private void MenuUcMessageFeedback(object sender, cInfoEventArgs e)
        {
            Data.Message message = e.EventData;
            // For KEYIN messages the title holds the command text; every other message type goes
            // to the message center as info.
            if (message.MessageType == cc_menu.Enums.MessageTypeEnum.KEYIN)
            {
                AddInMain.ComSession.Keyin(message.Title);
            }
            else
            {
                MessageCenter.Instance.ShowMessage(MessageType.Info, message.Title, message.Description, MessageAlert.None);
            }
        }
    }
}
