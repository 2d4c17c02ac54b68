/*
 * Provides the menu panel: a tree of entries read from .men files, a status bar and a small file
 * menu. Clicking a tree node or loading menu files raises StringFeedback with key-in text.
 * OnMessageFeedback posts to the status bar before raising MessageFeedback, and the hosting window
 * subscribes to both events to run or show what it receives. The tree font size is read from the
 * user INI file on construction and written back by SaveSettings.
 */
using calmeno.NorvidexControls;
using cc_menu.Data;
using cc_menu.Views;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Message = cc_menu.Data.Message;

namespace cc_menu.AddIns
{
    public partial class MenuUserControl : UserControl
    {

        public event EventHandler<cInfoEventArgs> MessageFeedback;
        protected void OnMessageFeedback(Message message)
        {
            norvidexStatusBar.AddMessage(calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.None, message.Title, message.Description, message.Data);

            // Copying the delegate first means a subscriber removed on another thread cannot turn
            // it null between the check and the call.
            EventHandler<cInfoEventArgs> handler = MessageFeedback; //// No race condition.
            if (handler != null)
            {
                handler(this, new cInfoEventArgs(message));
            }
        }

        public event EventHandler<cStringEventArgs> StringFeedback;
        protected void OnStringFeedback(string text)
        {
            EventHandler<cStringEventArgs> handler = StringFeedback; //// No race condition.
            if (handler != null)
            {
                handler(this, new cStringEventArgs(text));
            }
        }

        public string[] GetMenuKeyIns
        {
            get
            {
                // Returns the commands collected from the menu files currently loaded into the
                // tree.
                return norvidexTreeView1.cc_GetMenCommands();
            }
        }

        public MenuUserControl()
        {
            InitializeComponent();

            //Position und Größe des Menüs
            infoToolStripMenuItem.Margin = new Padding(0, 2, 10, 2);
            infoToolStripMenuItem.Padding = new Padding(20, 0, 0, 0);

            //Schriftgröße lesen...
            double fontSize = calmeno.Utilities.IniManager.GetIniKeyValue("CC_MENU", "Size", 8d, calmeno.Utilities.VariableManager.ExpandString(General.ProgramData.UserINIname));
            // The size comes from key Size in section CC_MENU of the user INI file, with 8 when
            // the key is absent. The designer font's family and style are kept.
            norvidexTreeView1.Font = new Font(norvidexTreeView1.Font.FontFamily, (float)fontSize, norvidexTreeView1.Font.Style);

            //fire norvidexCAD Eventhandler 
            norvidexTreeView1.NodeMouseClick += norvidexTreeView1_NodeMouseClick;
            // Double-clicks reach the same handler, which acts only on events whose Clicks count
            // is 1.
            norvidexTreeView1.NodeMouseDoubleClick += norvidexTreeView1_NodeMouseClick; //wird z.Z. nur das OnStringFeedback ausgelöst

        }


        private void norvidexTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only single clicks on nodes with a Tag send anything; the Tag's text is the key-in.
            if (e.Node.Tag != null && e.Clicks == 1) { OnStringFeedback(e.Node.Tag.ToString()); }
        }

        #region Messages
        /// <summary>
        /// Remove all messages from the statusbar
        /// </summary>
        public void ClearMessage()
        {
            norvidexStatusBar.ClearMessage();
        }

        /// <summary>
        /// Display a message in the statusbar, replacing all prior messages
        /// </summary>
        /// <param name="message"></param>
        public void SetMessage(string message)
        {
            norvidexStatusBar.AddMessage(calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.None, message, "", null);
        }
        #endregion


        //Anzeige der Infobox
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutView.Show();
        }

        public void SaveSettings()
        {
            //Fontsize des TreeView in ini
            string size = norvidexTreeView1.Font.Size.ToString("0.0");
            // The size is written with one decimal using the current culture's separator, so 8.25
            // becomes 8.3. The constructor reads it back from the same key.
            calmeno.Utilities.IniManager.SetIniKeyValue("CC_MENU", "Size", size, peldabex.Utilities.ConfigurationHelper.ExpandConfigurationVariable(General.ProgramData.UserINIname));
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Starts in the CC_DEF cc subfolder, built with the same direct concatenation as in
            // LoadMenFiles.
            openFileDialog1.InitialDirectory = calmeno.Utilities.VariableManager.ExpandString("$(CC_DEF)cc");

            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "MEN-Dateien|*.men|Alle Dateien|*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string[] files = openFileDialog1.FileNames;
                
                // Collected commands are cleared before loading, and each chosen file is drawn in
                // dark green.
                norvidexTreeView1.cc_ClearMenCommands();
                foreach (string file in files)
                {
                    norvidexTreeView1.cc_LoadMen(file, System.Drawing.Color.DarkGreen);
                }
                foreach (string keyin in GetMenuKeyIns)
                {
                    // Each key-in is sent through StringFeedback, so the host runs it the same way
                    // it runs a clicked node.
                    OnStringFeedback(keyin);
                }

            }
        }

        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormSettings DlgForm = new FormSettings();
            DlgForm.StartPosition = FormStartPosition.Manual;
            DlgForm.ShowDialog();
        }

        private void definierteMenüsLesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }

    // used for sending a key-in string from MenuUserControl
    public class cStringEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor. It may be empty, which the host ignores.
        /// </summary>
        public string EventData { get; private set; }
        public cStringEventArgs(string text)
        {
            EventData = text;
        }

    }

    // used by MenuUserControl
    public class cInfoEventArgs : EventArgs
    {
        public Message EventData { get; private set; }
        public cInfoEventArgs(Message message)
        {
            EventData = message;
        }
    }
}
