/*
 * Shows application messages in a status bar strip. The AddMessage overloads only store a message
 * (newest first) and record its group; nothing is drawn until UpdateStatusBar runs.
 * UpdateStatusBar rebuilds the group drop-down, sizes and shows or hides the icon, group box and
 * progress bar, marks the active view in the context menu, and redraws the rich text box in
 * single, all or grouped style from the stored list. Most display property setters call
 * UpdateStatusBar and Refresh themselves. A click on a link recovers its cc_Message, raises
 * MessageLinkClicked_DataObject and can open the link's string with explorer.exe.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using calmeno.Utilities;
using calmeno.Interfaces;
using calmeno.Controls;

namespace calmeno.NorvidexControls
{
    public partial class NorvidexStatusBar : UserControl
    {
        #region norvidex Statusbar
        /// <summary>
        /// Name of the group given to messages added without one (group number -1). UpdateStatusBar
        /// compares against (-1, this name) to decide whether only the default group exists. If the
        /// name is changed after messages were added, their stored groups no longer equal the
        /// default and are treated as a named group.
        /// </summary>
        public string cc_Group_DefaultName = "Allgemein";

        /// <summary>
        /// Event fired when a message is clicked, should be a datalink.
        /// </summary>
        public event EventHandler<NorvidexStatusBarDataEventArgs> MessageLinkClicked_DataObject;

        /// <summary>
        /// Raises the MessageLinkClicked_DataObject event.
        /// </summary>
        protected void OnNorvidexStatusBarDataObject(cc_Message message)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null test and
            // the call cannot leave a null delegate to invoke.
            EventHandler<NorvidexStatusBarDataEventArgs> handler = this.MessageLinkClicked_DataObject;
            if (handler != null)
                handler(this, new NorvidexStatusBarDataEventArgs(message));
        }


        /// <summary>
        /// Every back-color assignment on the rich text box, and on its selections, is guarded by
        /// this flag. While it is false, the box keeps its own back color and message selections
        /// are not highlighted.
        /// </summary>
        bool EnableSetBackColor = false; //richTextBox.SelectedBackColor can be set to /sometimes/ uppercase ABCDiv-Letters

        /// <summary>
        /// Messages are inserted at index 0, so index 0 is always the newest message.
        /// ShowSingleMessage relies on this, and so does the tie-breaking in ShowGroupMessages.
        /// </summary>
        List<cc_Message> Messages;
        /// <summary>
        /// Distinct groups in the order they were first used. Duplicates are detected with the
        /// struct's value equality, so both groupNr and groupName must match.
        /// </summary>
        List<cc_Group> Groups;

        public enum SortOrder { Unsorted, Ascending, Descending }
        /// <summary>
        /// Read only by ShowAllMessages. In the other display styles it has no effect.
        /// </summary>
        SortOrder _AllMessageSortOrder;
        [System.ComponentModel.Description("Legt fest ob und wie Nachrichten im \"Alle Nachrichten anzeigen\" modus sortiert werden.")]
        public SortOrder ShowAllMessageSortOrder
        {
            get { return _AllMessageSortOrder; }
            // Like the other display setters, this one stores the value and then calls
            // UpdateStatusBar so the change is redrawn immediately, rather than waiting for the
            // next explicit update.
            set
            {
                _AllMessageSortOrder = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// When true, UpdateStatusBar sets the base panel's first percent column to 30 instead of
        /// 99 and hides the inner panel holding the icon, group box, text and progress bar.
        /// </summary>
        bool _HideDefaultComponents = false;
        /// <summary>
        /// Legt fest, ob der piciturebox, der grippie, die richtextbox und der progressbar angezeigt werden.
        /// </summary>
        [System.ComponentModel.Description("Zeigt an oder verbirgt die standard Komponenten.\nWenn true, füllt das tableLayoutPanel_AdditionalElements den gesamten StatusBar aus. In diesem können andere controls hinzugefügt werden.")]
        public bool HideDefaultComponents
        {
            get { return _HideDefaultComponents; }
            set
            {
                _HideDefaultComponents = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// Controls both the progress bar's visibility and its 100-pixel column in the inner panel.
        /// A width of 0 when hidden lets the text column take the space.
        /// </summary>
        bool _ShowProgressBar;
        /// <summary>
        /// Legt fest, ob der progress bar (oberhalb des Statusbars) angezeigt wird
        /// </summary>
        [System.ComponentModel.Description("Zeigt an oder verbirgt den Progressbar")]
        public bool ShowProgressBar
        {
            get { return _ShowProgressBar; }
            set
            {
                _ShowProgressBar = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// Serves as the picture box's maximum size and as the absolute width in pixels of the icon
        /// column. Both values are applied only inside UpdateStatusBar.
        /// </summary>
        int _MessageIconSize = 25;
        /// <summary>
        /// Legt die Größe des Nachrichten Icons fest
        /// </summary>
        public int MessageIconSize
        {
            get { return _MessageIconSize; }
            set
            {
                _MessageIconSize = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }
        /// <summary>
        /// When false, the icon column is collapsed to width 0. The picture box image is still set
        /// for every rendered message.
        /// </summary>
        bool _ShowMessageIcon;
        /// <summary>
        /// Legt fest, ob Nachrichten mit einem Icon angezeigt werden
        /// </summary>
        [System.ComponentModel.Description("Zeigt an oder verbirgt das Nachrichten Icon")]
        public bool ShowMessageIcon
        {
            get { return _ShowMessageIcon; }
            set
            {
                _ShowMessageIcon = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// Shows or hides the group combo box.
        /// </summary>
        bool _ShowGroups = false;
        /// <summary>
        /// Legt fest, ob und welche Gruppierungen angezeigt werden
        /// </summary>
        [System.ComponentModel.Description("Zeigt an oder verbirgt die Gruppen ComboBox. ShowMessageStyle==MessageStyle.ShowGrouped wird automatische gesetzt, falls die ShowGroups auf true gesetzt wird.")]
        public bool ShowGroups
        {
            get { return _ShowGroups; }
            set
            {
                _ShowGroups = value;
                // Switching groups on also forces the grouped style, so this same UpdateStatusBar
                // call already renders grouped messages. Switching groups off leaves the style
                // unchanged.
                if (_ShowGroups == true) _ShowMessageStyle = MessageStyle.ShowGrouped;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// UpdateStatusBar picks ShowSingleMessage, ShowAllMessages or ShowGroupMessages from this
        /// value.
        /// </summary>
        public enum MessageStyle { ShowSingle, ShowAll, ShowGrouped };
        MessageStyle _ShowMessageStyle = MessageStyle.ShowSingle;
        /// <summary>
        /// Legt fest ob Nachrichten einzeln, gruppiert, oder alle angezeigt werden.
        /// Standardmäßig ist Einzeln eingestellt.
        /// </summary>
        [System.ComponentModel.Description("Gibt an wie Nachrichten angezeigt werden sollen: nur die letzte, alle, gruppiert.\nWird Gruppiert festgelegt, sollte auch ShowGroups=true gesetzt werden.")]
        public MessageStyle ShowMessageStyle
        {
            get { return _ShowMessageStyle; }
            set
            {
                _ShowMessageStyle = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        /// <summary>
        /// Legt fest, ob im contextmenu der RichTextBox die Felder zum Umschalten der Nachrichten-Ansicht gezeigt werden.
        /// </summary>
        bool _ShowMessageStyleInContextMenu = false;
        /// <summary>
        /// Legt fest ob im contextmenu der RichTextBox die Felder zum Umschalten der Nachrichten-Ansicht gezeigt werden.
        /// </summary>
        [Description("Legt fest ob im contextmenu der RichTextBox die Felder zum Umschalten der Nachrichten-Ansicht gezeigt werden.")]
        public bool ShowMessageStyleInContextMenu
        {
            get { return _ShowMessageStyleInContextMenu; }
            set
            {
                _ShowMessageStyleInContextMenu = value;
                UpdateStatusBar();
                this.Refresh();
            }
        }

        #region message structure
        /// <summary>
        /// The numeric values 0 to 5 serve as severity order, as the groupNr of the automatic
        /// severity groups, and as combo indices in ShowGroupMessages. ShowAllMessages loops over 0
        /// up to the member count, so the values must stay contiguous from 0.
        /// </summary>
        public enum MessageErrorLevel
        {
            None = 0,
            Info,
            Question,
            Warning,
            Error,
            CriticalError,
        }
        /// <summary>
        /// Value type, so every list read returns a copy. Only the cc_Message overload of
        /// AddMessage and the link-click path can set MessageAsLink. The other overloads leave it
        /// false, so a non-null Data makes the Description, not the Message, the clickable link.
        /// </summary>
        public struct cc_Message
        {
            public MessageErrorLevel icon;
            public string Message;
            public bool MessageAsLink;
            public string Description;
            public cc_Group group;
            public object Data;
        }
        #endregion

        #region groups structure
        /// <summary>
        /// Default struct equality compares both fields, so (1, "A") and (1, "B") are separate
        /// entries in Groups and in the combo. The grouped view still filters messages by groupNr
        /// alone.
        /// </summary>
        public struct cc_Group
        {
            public int groupNr;
            public string groupName;
            public cc_Group(int groupNr, string groupName)
            {
                this.groupNr = groupNr;
                this.groupName = groupName;
            }
            /// <summary>
            /// The combo box shows items through ToString, so this name is the drop-down text.
            /// </summary>
            public override string ToString()
            {
                return groupName;
            }
        }
        #endregion

        #region MessageLinkClicked_DataObject Event Class
        /// <summary>
        /// Carries the clicked message to MessageLinkClicked_DataObject subscribers. The message is
        /// either the stored cc_Message or one built around foreign link data.
        /// </summary>
        public class NorvidexStatusBarDataEventArgs : EventArgs
        {
            /// <summary>
            /// The message that was clicked on.
            /// </summary>
            public cc_Message Message
            {
                get;
                private set;
            }

            public NorvidexStatusBarDataEventArgs(cc_Message message)
            {
                Message = message;
            }
        }
        #endregion

        /// <summary>
        /// Read only in richTextBox_Messages_LinkClicked, after the event has been raised.
        /// Subscribers run first in either case.
        /// </summary>
        bool _HandleLinksAutomatically = false;
        /// <summary>
        /// Legt fest ob Klick auf ein Link im Nachrichtenfenster ebenfalls von der Statusbar behandelt werden soll.
        /// </summary>
        [Description("Legt fest ob ein Klick auf ein Link im Nachrichtenfenster ebenfalls von der Statusbar behandelt werden soll.\nWird im cc_Message.Data Objekt ein string mit einer Pfad/Datei Angabe übergeben, öffnet sich automatisch ein Datei-Browser/ein zur Datei zugeordneter Editor, bei URLs öffnet sich der standard Internet-Browser.")]
        public bool HandleLinksAutomatically
        {
            get { return _HandleLinksAutomatically; }
            set { _HandleLinksAutomatically = value; }
        }

        /// <summary>
        /// Governs only the catch block around opening a link. Errors while saving as RTF always
        /// show a message box.
        /// </summary>
        bool _ShowExceptions = false;
        /// <summary>
        /// Legt fest ob interne Fehler (z.B. fehlerhafter Link) zur Laufzeit
        /// durch eine MessageBox angezeigt werden sollen, oder nicht
        /// (z.B. für Stapelprozesse).
        /// </summary>
        [Description("Legt fest ob interne Fehler (z.B. fehlerhafter Link) zur Laufzeit durch eine MessageBox angezeigt werden sollen, oder nicht (z.B. für Stapelprozesse).")]
        public bool ShowExceptions
        {
            get { return _ShowExceptions; }
            set { _ShowExceptions = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates every child control touched
        /// below. The lists are created before any handler can fire.
        /// </summary>
        public NorvidexStatusBar()
        {
            InitializeComponent();
            Messages = new List<cc_Message>();
            Groups = new List<cc_Group>();

            // These back colors are copied once here and again in each UpdateStatusBar call, so a
            // later BackColor change shows up at the next update.
            grippie1.BackColor = this.BackColor;
            tableLayoutPanel_Base.BackColor = this.BackColor;
            if (EnableSetBackColor == true) richTextBox_Messages.BackColor = this.BackColor;
            pictureBox_Icon.BackColor = this.BackColor;
            progressBar.Font = new Font(this.Font, FontStyle.Bold);

            // Link clicks resolve link data into a cc_Message, and a double click opens the same
            // editor window as the first context menu item.
            richTextBox_Messages.LinkClicked += new LinkClickedEventHandler(richTextBox_Messages_LinkClicked);
            richTextBox_Messages.DoubleClick += new EventHandler(cms_ShowInEditor);
            // The base panel's first row is 2 pixels high, and this paint handler draws the
            // gradient line in it.
            tableLayoutPanel_Base.Paint += new PaintEventHandler(tableLayoutPanel1_Paint);
            comboBox_MessageGroups.SelectedIndexChanged += new EventHandler(comboBox_MessageGroups_SelectedIndexChanged);

            // Overrides the designer's 30-pixel grip column with 20 pixels.
            tableLayoutPanel_Base.ColumnStyles[2].Width = 20;
            progressBar.MaximumSize = new Size(200, 50);

            #region contextmenü
            // The item order is relied on by UpdateStatusBar: index 2 is the first separator, and
            // 3, 4 and 5 are the last, all and grouped view items. Only those four are shown or
            // hidden. The editor, save, second separator and delete items stay visible.
            ContextMenuStrip cms = new ContextMenuStrip();
            ToolStripMenuItem item = new ToolStripMenuItem("Im Editor anzeigen");
            item.Click += new EventHandler(cms_ShowInEditor);
            cms.Items.Add(item);
            item = new ToolStripMenuItem("Als .rtf Datei speichern");
            item.Click += new EventHandler(cms_SaveAsRTF);
            cms.Items.Add(item);
            ToolStripSeparator separator1 = new ToolStripSeparator();
            separator1.Alignment = ToolStripItemAlignment.Left;
            cms.Items.Add(separator1);
            item = new ToolStripMenuItem("Letzte Nachricht anzeigen");
            item.Click += new EventHandler(cms_ShowLastMessage);
            cms.Items.Add(item);
            item = new ToolStripMenuItem("Alle Nachrichten anzeigen");
            item.Click += new EventHandler(cms_ShowAllMessages);
            cms.Items.Add(item);
            item = new ToolStripMenuItem("Nachrichten gruppiert anzeigen");
            item.Click += new EventHandler(cms_ShowGroupedMessages);
            cms.Items.Add(item);
            ToolStripSeparator separator2 = new ToolStripSeparator();
            separator2.Alignment = ToolStripItemAlignment.Left;
            cms.Items.Add(separator2);
            item = new ToolStripMenuItem("Alle Nachrichten löschen");
            item.Click += new EventHandler(cms_DeleteMessages);
            cms.Items.Add(item);
            richTextBox_Messages.ContextMenuStrip = cms;
            #endregion
        }


        #region public Functions
        /// <summary>
        /// Treats the process as a designer host when its executable path contains devenv.exe in
        /// any letter case. Being static, the answer is the same for every instance in the process.
        /// </summary>
        public static bool IsInDesignMode()
        {
            if (Application.ExecutablePath.IndexOf("devenv.exe", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// löscht alle Nachrichten.
        /// </summary>
        public void ResetMessages()
        {
            // Clears both the stored data and the visible text but does not redraw. The next
            // UpdateStatusBar, with no groups left, fills the combo with the severity list.
            richTextBox_Messages.Clear();
            comboBox_MessageGroups.Items.Clear();
            Groups.Clear();
            Messages.Clear();

        }

        /// <summary>
        /// löscht die angezeigten Nachrichten (aber nicht die vorhandenen).
        /// </summary>
        public void ClearMessage()
        {
            // Only the visible text is cleared. Messages and Groups stay, so the next
            // UpdateStatusBar draws them again.
            richTextBox_Messages.Clear();
        }


        /// <summary>
        /// fügt der Nachrichtenliste eine neue Nachricht am Anfang hinzu
        /// </summary>
        public void AddMessage(MessageErrorLevel icon, string message, string description, object data)
        {
            // The message goes into the default group (-1, cc_Group_DefaultName). It is stored but
            // not displayed until UpdateStatusBar runs.
            cc_Message m = new cc_Message();
            m.icon = icon;
            m.Message = message;
            m.Description = description;
            m.group = new cc_Group(-1, cc_Group_DefaultName);
            m.Data = data;
            if (Groups.Contains(m.group) == false) Groups.Add(m.group);
            Messages.Insert(0, m);
        }
        /// <summary>
        /// fügt der Nachrichtenliste eine neue Nachricht am Anfang hinzu
        /// </summary>
        public void AddMessage(MessageErrorLevel icon, string message, string description, cc_Group group, object data)
        {
            // The given group is registered in Groups on first use. Its number decides its place
            // in the combo box.
            cc_Message m = new cc_Message();
            m.icon = icon;
            m.group = group;
            m.Message = message;
            m.Description = description;
            m.Data = data;
            if (Groups.Contains(m.group) == false) Groups.Add(m.group);
            Messages.Insert(0, m);
        }
        /// <summary>
        /// fügt der Nachrichtenliste eine neue Nachricht am Anfang hinzu
        /// </summary>
        public void AddMessage(MessageErrorLevel icon, string message, string description, int groupNr, string groupName, object data)
        {
            // The group is built from its number and name. Equal number and name reuse the same
            // Groups entry.
            cc_Message m = new cc_Message();
            m.icon = icon;
            m.group = new cc_Group(groupNr, groupName);
            m.Message = message;
            m.Description = description;
            m.Data = data;
            if (Groups.Contains(m.group) == false) Groups.Add(m.group);
            Messages.Insert(0, m);
        }
        /// <summary>
        /// fügt der Nachrichtenliste eine neue Nachricht am Anfang hinzu
        /// </summary>
        public void AddMessage(cc_Message Message)
        {
            // The only overload that keeps the caller's MessageAsLink. A message with
            // MessageAsLink true and non-null Data is drawn as a link on its Message text.
            if (Groups.Contains(Message.group) == false) Groups.Add(Message.group);
            Messages.Insert(0, Message);
        }

        /// <summary>
        /// fügt der Nachrichtenliste eine neue Nachricht am Anfang hinzu
        /// </summary>
        public void AddMessage(IMessage message)
        {
            // Types not covered by the switch stay at None, the same as Debug.
            NorvidexStatusBar.MessageErrorLevel ML = MessageErrorLevel.None;
            switch (message.Type)
            {
                case Enums.MessageTypeEnum.Debug:
                    ML = MessageErrorLevel.None;
                    break;
                case Enums.MessageTypeEnum.Info:
                    ML = MessageErrorLevel.Info;
                    break;
                case Enums.MessageTypeEnum.Warning:
                    ML = MessageErrorLevel.Warning;
                    break;
                case Enums.MessageTypeEnum.Error:
                    ML = MessageErrorLevel.Error;
                    break;
                case Enums.MessageTypeEnum.Critical:
                    ML = MessageErrorLevel.CriticalError;
                    break;
                case Enums.MessageTypeEnum.Question:
                    ML = MessageErrorLevel.Question;
                    break;
            }
            // The exception becomes Data. With a non-null exception and a non-empty description,
            // the description line is drawn as a link that carries the message.
            this.AddMessage(ML, message.Title, message.Description, message.Exception);
        }


        /// <summary>
        /// fügt der anzuzeigenden Nachricht einen Text hinzu
        /// </summary>
        public void AddText(string text, bool addNewLine)
        {
            // Text goes in at the caret and replaces any selection, taking the current selection
            // formatting. It is not stored in Messages, so the next UpdateStatusBar, which clears
            // the box, removes it.
            richTextBox_Messages.SelectedText = text + ((addNewLine) ? "\r\n" : "");
        }
        /// <summary>
        /// fügt der anzuzeigenden Nachricht einen Text hinzu
        /// </summary>
        public void AddText(string text, Color color, FontStyle fontstyle, bool addNewLine)
        {
            richTextBox_Messages.SelectionColor = color;
            // A 12-pixel Courier New font is applied to the insertion point before the text is
            // written, so only the new text takes it.
            richTextBox_Messages.SelectionFont = new System.Drawing.Font("Courier New", 12, fontstyle, GraphicsUnit.Pixel);
            richTextBox_Messages.SelectedText = text + ((addNewLine) ? "\r\n" : "");
        }
        /// <summary>
        /// fügt der anzuzeigenden Nachricht einen Text hinzu
        /// </summary>
        public void AddText(string text, Color color, Color backColor, FontStyle fontstyle, bool addNewLine)
        {
            richTextBox_Messages.SelectionColor = color;
            // The back color is applied only while EnableSetBackColor is true and is reset to
            // Color.Empty after the text, so following text is not highlighted.
            if (EnableSetBackColor == true) richTextBox_Messages.SelectionBackColor = backColor;
            richTextBox_Messages.SelectionFont = new System.Drawing.Font("Courier New", 12, fontstyle, GraphicsUnit.Pixel);
            richTextBox_Messages.SelectedText = text + ((addNewLine) ? "\r\n" : "");
            if (EnableSetBackColor == true) richTextBox_Messages.SetSelectionBackColor(Color.Empty);
        }
        /// <summary>
        /// fügt der anzuzeigenden Nachricht einen Link hinzu
        /// </summary>
        public void AddLink(string text)
        {
            // Inserted like AddText at the caret, so it also disappears at the next redraw.
            this.richTextBox_Messages.InsertLink(text);
        }
        /// <summary>
        /// fügt der anzuzeigenden Nachricht einen Link hinzu
        /// </summary>
        public void AddLink(string text, object data)
        {
            // The data is what GetLinkData returns for the click handler. Anything other than a
            // cc_Message is wrapped into a new cc_Message before the event is raised.
            this.richTextBox_Messages.InsertLink(text, data);
        }

        /// <summary>
        /// Gibt das Array der vorhandenen Nachrichten zurück
        /// </summary>
        public cc_Message[] GetMessages()
        {
            // Returns a snapshot in newest-first order. Changing the array does not touch the
            // stored list.
            return Messages.ToArray();
        }


        #endregion

        #region private functions

        /// <summary>
        /// Opens an editor window on the current RTF with the text box's width. The window's Y
        /// position is moved up by the height difference so its bottom lines up with the box: with
        /// an editor 300 high and a box 42 high, Y moves up by 258.
        /// </summary>
        void cms_ShowInEditor(object sender, EventArgs e)
        {
            Point newSenderLocation = this.PointToScreen(richTextBox_Messages.Location);
            calmeno.Dialogs.RtfTextEditor f = new calmeno.Dialogs.RtfTextEditor();
            f.SetTitle("TextEditor");
            f.SetRTF(richTextBox_Messages.Rtf);
            f.Width = richTextBox_Messages.Width;
            f.StartPosition = FormStartPosition.Manual;
            newSenderLocation.Y -= f.Height - richTextBox_Messages.Height;
            f.Location = newSenderLocation;
            f.Show();
        }

        /// <summary>
        /// Only IOException and ArgumentException are caught and reported here. Other exceptions
        /// from SaveFile pass to the caller.
        /// </summary>
        void cms_SaveAsRTF(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
            {
                saveFileDialog1.Filter = "Rich text format|*.rtf";
                saveFileDialog1.FilterIndex = 0;
                saveFileDialog1.OverwritePrompt = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        this.richTextBox_Messages.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.RichText);
                    }
                    catch (IOException ex) { MessageBox.Show("Fehler beim Speichern der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
                    catch (ArgumentException ex) { MessageBox.Show("Fehler beim Speichern der Datei: \n" + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
                }
            }
        }

        /// <summary>
        /// The context menu handlers write the backing fields rather than the properties, so no
        /// extra Refresh happens. They keep _ShowGroups in step with the chosen style.
        /// </summary>
        void cms_ShowLastMessage(object sender, EventArgs e)
        {
            this._ShowMessageStyle = MessageStyle.ShowSingle;
            _ShowGroups = false;
            UpdateStatusBar();
        }

        void cms_ShowAllMessages(object sender, EventArgs e)
        {
            this._ShowMessageStyle = MessageStyle.ShowAll;
            _ShowGroups = false;
            UpdateStatusBar();
        }

        void cms_ShowGroupedMessages(object sender, EventArgs e)
        {
            this._ShowMessageStyle = MessageStyle.ShowGrouped;
            _ShowGroups = true;
            UpdateStatusBar();
        }

        /// <summary>
        /// Resets everything and redraws at once, so the box empties and the combo shows the
        /// severity list.
        /// </summary>
        void cms_DeleteMessages(object sender, EventArgs e)
        {
            ResetMessages();
            UpdateStatusBar();
        }

        /// <summary>
        /// The caret is moved to the character under the mouse so GetLinkData reads that link's
        /// data.
        /// </summary>
        void richTextBox_Messages_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Point position = richTextBox_Messages.PointToClient(System.Windows.Forms.Control.MousePosition);
            int charIndex = (sender as RichTextBox).GetCharIndexFromPosition(position);
            this.richTextBox_Messages.SelectionStart = charIndex;
            string linktext = e.LinkText;
            object linkdata = this.richTextBox_Messages.GetLinkData(charIndex);
            // Unboxes the stored cc_Message when the link was made by AddMessage2RichTextBox.
            // Other data gives null here.
            cc_Message? message = linkdata as cc_Message?;
            // Foreign non-null data is wrapped into a new message with the default struct group.
            // Null data leaves message empty, so no event is raised.
            if ((linkdata != null) && (message == null))
            {
                message = new cc_Message()
                {
                    Data = linkdata,
                    icon = MessageErrorLevel.None,
                    group = default(cc_Group),
                    Message = linktext,
                    Description = "",
                    MessageAsLink = true,
                };
            }
            if (message.HasValue)
            {
                // The event is raised before any automatic handling, even when that handling is
                // off.
                this.OnNorvidexStatusBarDataObject(message.Value);
                if (_HandleLinksAutomatically)
                {
                    // Only string data is opened. It is passed through
                    // VariableManager.ExpandString before the directory test.
                    string link = message.Value.Data as string;
                    if (link != null)
                    {
                        link = VariableManager.ExpandString(link);
                        try
                        {
                            if (Directory.Exists(link) == true)
                            {
                                // Existing directories are opened by starting explorer.exe
                                // directly with the quoted path, without shell execute.
                                Process explorer = new Process()
                                {
                                    StartInfo =
                                    {
                                        FileName = @"explorer.exe",
                                        Arguments = "\"" + link + "\"",
                                        UseShellExecute = false,
                                        RedirectStandardOutput = false
                                    }
                                };
                                explorer.Start();
                            }
                            else
                            {
                                // explorer.exe as above: Mono's shell execute of the link finds no program
                                System.Diagnostics.Process.Start("explorer.exe", "\"" + link + "\"");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while opening the link is swallowed unless
                            // ShowExceptions is set, which suits unattended runs.
                            if (_ShowExceptions) MessageBox.Show("Fehler beim verarbeiten des Links.\nFehler:" + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sized from the whole control, not the sender panel, so the gradient spans the full width
        /// of the status bar.
        /// </summary>
        void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = new Rectangle(Point.Empty, this.Size);
            Graphics g = e.Graphics;

            //mache nur was, falls statusbar höhe>0
            if (r.Width > 0 && r.Height > 0)
            {
                // A horizontal gradient from cc_constants.norvidexRed on the left to the control's
                // back color on the right.
                LinearGradientBrush gradBrush =
                    new LinearGradientBrush(r,
                                            cc_constants.norvidexRed,
                                            this.BackColor,
                                            LinearGradientMode.Horizontal);


                // Create a pen from the gradient brush.
                Pen grayPen = new Pen(gradBrush);

                // Draw a line using the gray pen.
                g.DrawLine(grayPen, new Point(r.X, 0), new Point(r.X + r.Width, 0));
                // Two lines at y 0 and y 1 fill the base panel's 2-pixel top row.
                g.DrawLine(grayPen, new Point(r.X, 1), new Point(r.X + r.Width, 1));
                // The pen and brush are created on every paint and disposed here, before the
                // handler returns.
                grayPen.Dispose();
                gradBrush.Dispose();
            }
            // In a designer host every paint fills the box with sample text and blackens the icon
            // background, so the layout can be seen at design time.
            if (IsInDesignMode() == true)
            {
                richTextBox_Messages.Text = "Example text Example text Example text Example text Example text Example text Example text Example text Example text Example text Example text ";
                pictureBox_Icon.BackColor = Color.Black;
            }
        }

        /// <summary>
        /// Only a change made while the combo has focus is acted on. The programmatic SelectedItem
        /// changes in UpdateStatusBar and ShowGroupMessages therefore do not redraw again.
        /// </summary>
        void comboBox_MessageGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_MessageGroups.Focused == true)
            {
                // The false arguments keep the user's chosen group instead of jumping to the
                // newest or most severe message.
                if (this._ShowMessageStyle == MessageStyle.ShowGrouped) ShowGroupMessages(false, false);
            }
        }

        /// <summary>
        /// Stops on a disposed or disposing control, since property setters and menu handlers may
        /// call this late.
        /// </summary>
        public void UpdateStatusBar()
        {
            if (this.IsDisposed == true || this.Disposing == true || richTextBox_Messages.IsDisposed == true)
                return;

            #region ci contextmenü
            if (_ShowMessageStyleInContextMenu == true)
            {
                // A 20×20 bitmap with a red radial dot is built on each call and set as the image
                // of the item for the active style, marking it as selected.
                Bitmap bm = new Bitmap(20, 20);
                Graphics gr = Graphics.FromImage(bm);
                Rectangle r = new Rectangle(new Point(0, 0), new Size(bm.Width - 1, bm.Height - 1));
                GraphicsPath p = new GraphicsPath();
                p.StartFigure();
                p.AddEllipse(r);
                p.CloseFigure();
                PathGradientBrush pgb = new PathGradientBrush(p);
                // Integer division of the 19-pixel rectangle puts the center at (9, 9).
                pgb.CenterPoint = new PointF((float)(r.Width / 2), (float)(r.Height / 2));
                pgb.CenterColor = cc_constants.norvidexRed;
                // A fully transparent edge color lets the dot fade out toward its rim.
                pgb.SurroundColors = new Color[] { Color.FromArgb(0, 0, 0, 0) };


                gr.FillPath(pgb, p);


                // These indices match the item order built in the constructor. Images are cleared
                // first so only one item carries the dot.
                this.richTextBox_Messages.ContextMenuStrip.Items[2].Visible = true;
                this.richTextBox_Messages.ContextMenuStrip.Items[3].Visible = true;
                this.richTextBox_Messages.ContextMenuStrip.Items[4].Visible = true;
                this.richTextBox_Messages.ContextMenuStrip.Items[5].Visible = true;
                this.richTextBox_Messages.ContextMenuStrip.Items[3].Image = null;
                this.richTextBox_Messages.ContextMenuStrip.Items[4].Image = null;
                this.richTextBox_Messages.ContextMenuStrip.Items[5].Image = null;
                switch (_ShowMessageStyle)
                {
                    case MessageStyle.ShowSingle: this.richTextBox_Messages.ContextMenuStrip.Items[3].Image = bm; break;
                    case MessageStyle.ShowAll: this.richTextBox_Messages.ContextMenuStrip.Items[4].Image = bm; break;
                    case MessageStyle.ShowGrouped: this.richTextBox_Messages.ContextMenuStrip.Items[5].Image = bm; break;
                }

            }
            else
            {
                this.richTextBox_Messages.ContextMenuStrip.Items[2].Visible = false;
                this.richTextBox_Messages.ContextMenuStrip.Items[3].Visible = false;
                this.richTextBox_Messages.ContextMenuStrip.Items[4].Visible = false;
                this.richTextBox_Messages.ContextMenuStrip.Items[5].Visible = false;
            }
            #endregion

            // The icon never grows beyond MessageIconSize in either direction.
            pictureBox_Icon.MaximumSize = new Size(_MessageIconSize, _MessageIconSize);
            if (HideDefaultComponents == true)
            {
                tableLayoutPanel_Base.ColumnStyles[0].Width = 30;
                tableLayoutPanel_StatusBarElements.Visible = false;
            }
            else
            {
                tableLayoutPanel_Base.ColumnStyles[0].Width = 99;
                tableLayoutPanel_StatusBarElements.Visible = true;
            }
            #region dropdown gruppen: neue Gruppenreihenfolge merken, neue Gruppen hinzufügen, nicht mehr enthaltende Gruppen entfernen.

            // Holds the entries for the combo box in display order. Groups itself keeps insertion
            // order, and ShowAllMessages uses that order.
            List<cc_Group> tempGroups = new List<cc_Group>();

            #region neue Gruppenreihenfolge ermitteln und gruppen loeschen/hinzufuegen

            // Two or more groups, or one group other than the default, are insertion-sorted by
            // groupNr. The scan inserts before the first strictly larger number, so groups with
            // equal numbers keep the order in which they were added.
            if (Groups.Count > 1 || Groups.Count == 1 && !Groups[0].Equals(new cc_Group(-1, cc_Group_DefaultName))) //...entweder mehrere Gruppen -> nach Gruppennummer sortieren
            {
                //alten Index merken und neu reinsortieren
                foreach (cc_Group g in Groups)
                {
                    if (tempGroups.Count == 0)
                        tempGroups.Add(g);
                    else
                    {
                        // Worked example: groups added as 3, 1, 3 (another name), 2 give [3], then
                        // [1,3], then [1,3,3], then [1,2,3,3]. The default group (-1) comes first
                        // if present.
                        bool inserted = false;
                        for (int i = 0; i < tempGroups.Count; i++)
                        {
                            if (tempGroups[i].groupNr > g.groupNr)
                            {
                                tempGroups.Insert(i, g);
                                inserted = true;
                                break;
                            }
                        }
                        if (inserted == false) tempGroups.Add(g);
                    }
                }
            }
            else if (Groups.Count == 1 && Groups[0].groupNr == -1 && Groups[0].groupName == cc_Group_DefaultName || Groups.Count == 0)
            {
                //...oder 1 Gruppe mir groupNr=-1 und groupName=cc_Group_DefaultName -> Gruppen: Info, Warning, Error,...
                foreach (MessageErrorLevel me in Enum.GetValues(typeof(MessageErrorLevel)))
                {
                    // One entry per severity, numbered by its enum value and named after it, so
                    // index i holds severity i.
                    tempGroups.Add(new cc_Group((int)me, me.ToString()));
                }
            }

            // The previous selection is compared by value. It is kept if an equal entry still
            // exists. Otherwise the first entry is chosen, which is None in the severity list.
            cc_Group? oldSelectionItem = comboBox_MessageGroups.SelectedItem as cc_Group?; //merke aktuell ausgewählten Eintrag
            comboBox_MessageGroups.Items.Clear();
            foreach (cc_Group gr in tempGroups)                                            //gruppen hinzufügen
            {
                comboBox_MessageGroups.Items.Add(gr);
            }
            if (oldSelectionItem != null && comboBox_MessageGroups.Items.Count > 0 && comboBox_MessageGroups.Items.Contains(oldSelectionItem.Value))
                comboBox_MessageGroups.SelectedItem = oldSelectionItem;
            else
            {
                if (comboBox_MessageGroups.Items.Count > 0) comboBox_MessageGroups.SelectedIndex = 0;
            }
            #endregion

            #endregion

            #region standard norvidex look+feel
            // Reapplies the control's back color so a changed BackColor reaches the children.
            grippie1.BackColor = this.BackColor;
            tableLayoutPanel_Base.BackColor = this.BackColor;
            if (EnableSetBackColor == true) richTextBox_Messages.BackColor = this.BackColor;
            pictureBox_Icon.BackColor = this.BackColor;
            #endregion

            //standard komponenten ein- ausblenden
            #region komponenten ein- ausblenden
            #region icon
            if (_ShowMessageIcon == false)
            {
                pictureBox_Icon.Visible = false;
                // Column 0 is absolute, so width 0 collapses it. When shown, its width in pixels
                // equals MessageIconSize.
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[0].Width = 0;
            }
            else
            {
                pictureBox_Icon.Visible = true;
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[0].Width = _MessageIconSize;
            }
            #endregion
            #region gruppen
            if (_ShowGroups == false)
            {
                comboBox_MessageGroups.Visible = false;
                // The group column is 100 pixels when shown and 0 when hidden.
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[1].Width = 0;
            }
            else
            {
                comboBox_MessageGroups.Visible = true;
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[1].Width = 100;
            }
            #endregion
            #region progress bar
            if (_ShowProgressBar == false)
            {
                progressBar.Visible = false;
                // The progress bar column is collapsed to 0 or set to 100 pixels, whatever
                // MaximumSize allows.
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[3].Width = 0;

            }
            else
            {
                progressBar.Visible = true;
                this.tableLayoutPanel_StatusBarElements.ColumnStyles[3].Width = 100;
            }
            #endregion
            #endregion
            #region nachrichten anzeigen
            // Exactly one style runs. The grouped view is called with (true, true), so each update
            // reselects the combo by the most severe message and overrides the user's choice.
            if (_ShowMessageStyle == MessageStyle.ShowSingle) this.ShowSingleMessage();
            if (_ShowMessageStyle == MessageStyle.ShowAll) this.ShowAllMessages();
            if (_ShowMessageStyle == MessageStyle.ShowGrouped) this.ShowGroupMessages(true, true);

            // Puts the caret at the start so the top of the text is visible.
            this.richTextBox_Messages.Select(0, 0);
            #endregion
        }







        /// <summary>
        /// The box is cleared and rebuilt. The group is first taken from the combo and then, if the
        /// flags ask, chosen from the newest or the most severe message.
        /// </summary>
        private void ShowGroupMessages(bool showLastMessage, bool showErrorsFirst)
        {
            richTextBox_Messages.Clear();
            cc_Group? group = comboBox_MessageGroups.SelectedItem as cc_Group?;
            if (showLastMessage == true && Messages.Count > 0)
            {
                // With showLastMessage set, the newest message's group is selected. An ungrouped
                // message selects by its severity index where its default group is not listed.
                group = Messages[0].group;//first group selects last error/warning/...
                if (group.Value.groupNr != -1 || comboBox_MessageGroups.Items.Contains(group.Value))
                    comboBox_MessageGroups.SelectedItem = group.Value;
                else
                {
                    // Ungrouped messages (groupNr -1) whose default group is not listed are matched
                    // to the combo entry at the index equal to their severity value: the combo then
                    // holds the severity list built in UpdateStatusBar, with None at index 0
                    // through CriticalError at index 5.
                    comboBox_MessageGroups.SelectedIndex = (int)Messages[0].icon;
                    // Reads back the chosen severity entry as the group to filter by.
                    group = comboBox_MessageGroups.SelectedItem as cc_Group?;
                }
            }
            if (showErrorsFirst == true)
            {
                // Finds the first message with the highest severity. Since the list is newest
                // first, ties go to the newest message. If all messages are None, index 0 stays,
                // and with no messages combo index 0 is selected.
                int lastErrorNr = 0;
                int lastErrorMessage = 0;
                for (int i = 0; i < Messages.Count; i++)
                {
                    if ((int)Messages[i].icon > lastErrorNr)
                    {
                        lastErrorNr = (int)Messages[i].icon;
                        lastErrorMessage = i;
                    }
                }
                // The most severe message picks the entry, overriding any group chosen above: its
                // group, or for ungrouped messages without a listed default group the severity
                // entry (Info(1) and Error(4) select index 4 of the severity list).
                if (Messages.Count > 0 && (Messages[lastErrorMessage].group.groupNr != -1 || comboBox_MessageGroups.Items.Contains(Messages[lastErrorMessage].group)))
                    comboBox_MessageGroups.SelectedItem = Messages[lastErrorMessage].group;
                else
                    comboBox_MessageGroups.SelectedIndex = lastErrorNr;
                // The filter group is reread after the selection change.
                group = comboBox_MessageGroups.SelectedItem as cc_Group?;
            }
            if (group != null)
            {
                int MessagesCount = 0;
                for (int i = 0; i < Messages.Count; i++)
                {
                    // Matches by groupNr only. Ungrouped messages also match an entry whose number
                    // equals their severity, so choosing "Warning" (3) shows every ungrouped
                    // warning, and a named group numbered 3 would show them as well.
                    if (Messages[i].group.groupNr == group.Value.groupNr ||
                        ((Messages[i].group.groupNr == -1) && ((int)Messages[i].icon == group.Value.groupNr)))
                    {
                        MessagesCount++;
                        // Each matching message gets its description and a line break, in
                        // newest-first order.
                        AddMessage2RichTextBox(Messages[i], true, true);
                    }
                }
                if (MessagesCount == 0)
                {
                    // Each rendered message sets the picture box, so the icon shown is that of the
                    // last message drawn (the oldest match). With no match it is cleared.
                    pictureBox_Icon.Image = null;
                }
            }
        }

        /// <summary>
        /// The box is cleared before anything is drawn. Sorted runs put a line break after every
        /// message. The unsorted run leaves the last one without a break.
        /// </summary>
        private void ShowAllMessages()
        {
            richTextBox_Messages.Clear();
            if (Messages != null && Messages.Count > 0)
            {
                // With several groups, ascending walks Groups in insertion order and descending in
                // reverse insertion order. It does not sort by group number. Messages are matched
                // to a group by groupNr.
                if (Groups.Count > 1)
                {
                    if (ShowAllMessageSortOrder == SortOrder.Ascending)
                    {
                        for (int groupindex = 0; groupindex < Groups.Count; groupindex++)
                        {
                            for (int messageindex = 0; messageindex < Messages.Count; messageindex++)
                            {
                                if (Messages[messageindex].group.groupNr == Groups[groupindex].groupNr)
                                {
                                    AddMessage2RichTextBox(Messages[messageindex], true, true);

                                }
                            }
                        }
                    }
                    if (ShowAllMessageSortOrder == SortOrder.Descending)
                    {
                        for (int groupindex = Groups.Count - 1; groupindex >= 0; groupindex--)
                        {
                            for (int messageindex = 0; messageindex < Messages.Count; messageindex++)
                            {
                                if (Messages[messageindex].group.groupNr == Groups[groupindex].groupNr)
                                {
                                    AddMessage2RichTextBox(Messages[messageindex], true, true);
                                }
                            }
                        }
                    }
                }
                // With a single group, messages are ordered by severity: ascending runs from None
                // (0) to CriticalError (5), and descending runs the other way.
                if (Groups.Count == 1)
                {
                    if (ShowAllMessageSortOrder == SortOrder.Ascending)
                    {
                        for (int icontypeindex = 0; icontypeindex < Enum.GetNames(typeof(MessageErrorLevel)).Length; icontypeindex++)
                        {
                            for (int messageindex = 0; messageindex < Messages.Count; messageindex++)
                            {
                                if ((int)Messages[messageindex].icon == icontypeindex)
                                {
                                    AddMessage2RichTextBox(Messages[messageindex], true, true);

                                }
                            }
                        }
                    }
                    if (ShowAllMessageSortOrder == SortOrder.Descending)
                    {
                        for (int icontypeindex = Enum.GetNames(typeof(MessageErrorLevel)).Length - 1; icontypeindex >= 0; icontypeindex--)
                        {
                            for (int messageindex = 0; messageindex < Messages.Count; messageindex++)
                            {
                                if ((int)Messages[messageindex].icon == icontypeindex)
                                {
                                    AddMessage2RichTextBox(Messages[messageindex], true, true);
                                }
                            }
                        }
                    }
                }
                // Unsorted lists every message newest first, whatever the group count.
                if ((ShowAllMessageSortOrder == SortOrder.Unsorted) || (Groups == null || Groups.Count == 0))
                {
                    for (int messageindex = 0; messageindex < Messages.Count; messageindex++)
                    {
                        AddMessage2RichTextBox(Messages[messageindex], (messageindex < Messages.Count - 1), true);
                    }
                }
            }
        }

        /// <summary>
        /// Shows only the newest message and its description, with no trailing line break.
        /// </summary>
        private void ShowSingleMessage()
        {
            richTextBox_Messages.Clear();
            if (Messages != null && Messages.Count > 0)
            {
                AddMessage2RichTextBox(Messages[0], false, true);
            }
        }

        /// <summary>
        /// Formatting is set on the empty selection at the caret before text is written, so each
        /// message keeps its own color and font. The picture box is updated each time.
        /// </summary>
        private void AddMessage2RichTextBox(cc_Message m, bool AddNewLine, bool ShowDescription)
        {
            if (EnableSetBackColor == true) richTextBox_Messages.SetSelectionBackColor(Color.Empty);
            switch (m.icon)
            {
                case MessageErrorLevel.None:
                    {
                        pictureBox_Icon.Image = null;
                        richTextBox_Messages.SelectionColor = Color.Black;
                        richTextBox_Messages.SelectionFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
                case MessageErrorLevel.Question:
                    {
                        pictureBox_Icon.Image = SystemIcons.Question.ToBitmap();
                        richTextBox_Messages.SelectionColor = Color.Black;
                        richTextBox_Messages.SelectionFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
                case MessageErrorLevel.Info:
                    {
                        pictureBox_Icon.Image = SystemIcons.Information.ToBitmap();
                        richTextBox_Messages.SelectionColor = Color.Blue;
                        richTextBox_Messages.SelectionFont = new Font("Arial", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
                case MessageErrorLevel.Warning:
                    {
                        pictureBox_Icon.Image = SystemIcons.Warning.ToBitmap();
                        // Warning text is drawn in an opaque dark yellow.
                        richTextBox_Messages.SelectionColor = Color.FromArgb(255, 200, 200, 0);
                        richTextBox_Messages.SelectionFont = new Font("Arial bold", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
                case MessageErrorLevel.Error:
                    {
                        pictureBox_Icon.Image = SystemIcons.Error.ToBitmap();
                        richTextBox_Messages.SelectionColor = Color.Red;
                        richTextBox_Messages.SelectionFont = new Font("Arial bold", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
                case MessageErrorLevel.CriticalError:
                    {
                        pictureBox_Icon.Image = SystemIcons.Error.ToBitmap();
                        richTextBox_Messages.SelectionColor = Color.Red;
                        if (EnableSetBackColor == true) richTextBox_Messages.SelectionBackColor = Color.Yellow;
                        richTextBox_Messages.SelectionFont = new Font("Arial bold", 12, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                        break;
                    }
            }
            if (EnableSetBackColor == true) richTextBox_Messages.SetSelectionBackColor(Color.Empty);

            if (m.Data != null && m.MessageAsLink == true)
            {
                // The link carries the message itself, which the click handler unboxes as a
                // cc_Message.
                richTextBox_Messages.InsertLink(m.Message, m);
            }
            else
            {
                // Plain text is written only when non-empty. The description may still follow.
                if (m.Message != null && m.Message.Length > 0)
                {
                    richTextBox_Messages.SelectedText = m.Message;
                }
            }
            if (ShowDescription == true)
                AddDescriptionText2RichTextBox(m);
            if (AddNewLine == true)
            {
                richTextBox_Messages.SelectedText = "\r\n";
            }
        }

        /// <summary>
        /// Puts a line break before the description, then draws it in 9-pixel black bold.
        /// </summary>
        private void AddDescriptionText2RichTextBox(cc_Message m)
        {
            if (m.Description != null && m.Description.Length > 0)
            {
                richTextBox_Messages.SelectedText = "\r\n";
                richTextBox_Messages.SelectionColor = Color.Black;
                richTextBox_Messages.SelectionFont = new Font("Arial", 9, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
                // When Data is set but the message itself is not a link, the description becomes
                // the link carrying the message. For example, an AddMessage(IMessage) call with an
                // exception and a description gets a clickable description line.
                if (m.Data != null && m.MessageAsLink == false)
                {
                    richTextBox_Messages.InsertLink(m.Description, m);
                }
                else
                {
                    richTextBox_Messages.SelectedText = m.Description;
                }
            }
        }


        #endregion
        #endregion
    }
}
