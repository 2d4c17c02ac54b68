/*
 * Provides the docked menu panel: a tree of key-in commands loaded from .men files, a status bar,
 * and a small menu strip. Clicking a tree node or loading menu files raises StringFeedback with
 * key-in text for a host to handle. The other events carry messages, program settings, or no data.
 * The tree font size is read from the user INI file when the control is built and written back by
 * SaveSettings. The Info item opens a single about box listing license, path, variable and
 * start-parameter details kept in ProgSettings.
 */
using Bentley.MstnPlatformNET;
using System;
using System.Windows.Forms;
using System.Linq;
using Bentley.DgnPlatformNET;
using System.Drawing;
using cc_interface;
using cc_license;

using static MessageType;

namespace cc_menu_NET
{
    /// <summary>
    /// Carries one key-in string from the tree or a loaded menu file.
    /// </summary>
    public class cStringEventArgs : EventArgs
    {
        public string EventData { get; private set; }

        public cStringEventArgs(string text)
        {
            this.EventData = text;
        }
    }


    public class cCustomDataEventArgs : EventArgs
    {
        public TPROGRAMSETTINGS EventData { get; private set; }

        public cCustomDataEventArgs(TPROGRAMSETTINGS data)
        {
            this.EventData = data;
        }
    }

    public class cInfoEventArgs : EventArgs
    {
        public TMESSAGE EventData { get; private set; }

        public cInfoEventArgs(TMESSAGE message)
        {
            this.EventData = message;
        }
    }

    public partial class AddIn_UserControl : UserControl
    {
        public event EventHandler<cInfoEventArgs> MessageFeedback;
        protected void OnMessageFeedback(TMESSAGE message)
        {
            // Every message is first shown in the status bar at Info level, then passed to
            // subscribers.
            norvidexStatusBar.AddMessage(UC_NorvidexStatusBar.MessageErrorLevel.Info, message.Message, message.Description, message.Data);
            MessageFeedback?.Invoke(this, new cInfoEventArgs(message));
        }

        public event EventHandler<cCustomDataEventArgs> ComplexFeedback;
        protected void OnComplexDataFeedback(TPROGRAMSETTINGS data)
        {
            ComplexFeedback?.Invoke(this, new cCustomDataEventArgs(data));
        }

        public event EventHandler<cStringEventArgs> StringFeedback;
        protected void OnStringFeedback(string text)
        {
            StringFeedback?.Invoke(this, new cStringEventArgs(text));
        }

        public event EventHandler<EventArgs> SimpleFeedback;
        protected void OnSimpleFeedback()
        {
            // Passes null rather than EventArgs.Empty, so handlers must not read the argument.
            SimpleFeedback?.Invoke(this, null);
        }


        public AddIn_UserControl()
        {
            InitializeComponent();

            infoToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 2, 10, 2);
            infoToolStripMenuItem.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);

            // 8 is passed as the default value; the INI path is expanded through
            // cc_VariableManager before the lookup.
            float fontsize = (float)cc_IniManager.GetIniKeyValue("CC_MENU", "Size", 8d, cc_VariableManager.ExpandString(ProgSettings.UserINIname));
            // Only the size changes; the family and style set in the designer are kept.
            norvidexTreeView1.Font = new System.Drawing.Font(norvidexTreeView1.Font.FontFamily, fontsize, this.norvidexTreeView1.Font.Style);

            // Single and double click share one handler; only the single click sends the key-in.
            norvidexTreeView1.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.norvidexTreeView1_NodeMouseClick);
            norvidexTreeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.norvidexTreeView1_NodeMouseClick);

        }

        private void norvidexTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Nodes without a Tag send nothing; the Tag's string form is the key-in text.
            if (e.Node.Tag != null && e.Clicks == 1)
            {
                OnStringFeedback(e.Node.Tag.ToString());
            }
        }

        public string[] get_keyins()
        {
            // Returns the commands of every file currently loaded into the tree.
            return norvidexTreeView1.cc_GetMenCommands();
        }

        private void buttonA_Click(object sender, EventArgs e)
        {
            OnSimpleFeedback();
        }

        private void buttonB_Click(object sender, EventArgs e)
        {
            OnComplexDataFeedback(new TPROGRAMSETTINGS());
        }

        public void ClearMessage()
        {
            norvidexStatusBar.ClearMessage();
        }

        public void SetMessage(string message)
        {
            norvidexStatusBar.AddMessage(UC_NorvidexStatusBar.MessageErrorLevel.Info, message, "", null);
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cc_AboutBox dia = null;
            // Reuses an about box that is already open, so only one exists at a time.
            if ((dia = (cc_AboutBox)cc_tools.IsFormAlreadyOpen(typeof(cc_AboutBox))) != null)
            {
                dia.Select();
                return;
            }
            dia = new cc_AboutBox(ProgSettings.ProgramName);
            dia.AddNorvidexHeader(ProgSettings.VersionNr, ProgSettings.LICCompanyName, ProgSettings.LICPCName, ProgSettings.LICDemoEndDate, ProgSettings.LICIsDemo, ProgSettings.LICfile);
            dia.AddEmptyLine();
            dia.AddUnderLine();
            dia.AddText("Dateien und Pfade:");
            dia.AddEmptyLine();
            dia.AddText("Programm Pfad:\t");
            dia.InsertLink(ProgSettings.ProgramPath);
            dia.AddEmptyLine();
            dia.AddUnderLine();
            dia.AddVariableManagerInfo();


            if (ProgSettings.StartParameter.Count > 0)
            {
                dia.AddEmptyLine();
                dia.AddText("Dem Programm übergebene Startparameter:");
                // Parameters are numbered from 0, e.g. a single parameter p1 appears as "0:p1".
                for (int i = 0; i < ProgSettings.StartParameter.Count; i++)
                {
                    dia.AddEmptyLine(1);
                    dia.AddText(i.ToString() + ":" + ProgSettings.StartParameter[i]);
                }
            }
           

            dia.AddEmptyLine();
            dia.AddUnderLine();

            dia.AddAdditionalInfo(ProgSettings.CADProgram, ProgSettings.HostInfos);

            dia.Show();
        }

        public void SaveSettings()
        {
            // Written with one decimal in the current culture, e.g. size 9 becomes "9.0".
            string fontsize = norvidexTreeView1.Font.Size.ToString("0.0");
            // This path is expanded by peldabex.Workspace_ExpandConfigurationVariable, while the
            // constructor reads it through cc_VariableManager.ExpandString; both must resolve to
            // the same file for the size to round-trip.
            cc_IniManager.SetIniKeyValue("CC_MENU", "Size", fontsize, peldabex.Workspace_ExpandConfigurationVariable(ProgSettings.UserINIname));
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // CC_DEF resolves only if Start_zenridex found it defined and registered it.
            openFileDialog1.InitialDirectory = cc_VariableManager.ExpandString("$(CC_DEF)cc");
            openFileDialog1.Multiselect = true;
            openFileDialog1.Filter = "MEN-Dateien|*.men|" +
                "Alle Dateien|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                string[] fileNames = openFileDialog1.FileNames;

                // The tree is cleared first, so it holds only the files picked in this dialog.
                norvidexTreeView1.cc_ClearMenCommands();
                foreach (string A in fileNames)
                {
                    norvidexTreeView1.cc_LoadMen(A, Color.DarkGreen);
                }
                // After all files are loaded, each command in the tree is sent as its own
                // StringFeedback event.
                foreach (string A in get_keyins())
                {
                    OnStringFeedback(A);
                }

            }
        }

        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reachable only once the item is enabled, since the designer creates it disabled; the
            // dialog is modal.
            Form_set fs = new Form_set();
            fs.StartPosition = FormStartPosition.Manual;
            fs.ShowDialog();
        }

        private void definierteMenüsLesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
