// Beispielprogramm für cc.dll: Menübaum aus einer .men-Datei, Statusleiste, Info- und Eingabedialog.
// Start: mono bin/calmeno_example.exe [Menüdatei]
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calmeno.Data;
using calmeno.Dialogs;
using calmeno.NorvidexControls;
using Level = calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel;

namespace calmeno.Example
{
    /// <summary>
    /// Entry point: resolves the menu file path and runs the example form until it is closed.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms expects the UI thread to run in a single-threaded apartment for dialogs
        /// and clipboard access.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first argument wins; without one, example.men next to the executable is used.
            // GetFullPath turns a relative argument into an absolute path against the current
            // directory, so a bare name like "a.men" still yields a non-empty folder from
            // Path.GetDirectoryName later on.
            string menFile = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.men"));
            Application.Run(new ExampleForm(menFile));
        }
    }

    /// <summary>
    /// Window that loads the menu tree from the file, lists its start commands and double-clicked
    /// key-ins in the status bar, and opens the about and input dialogs from the menu and the
    /// buttons.
    /// </summary>
    class ExampleForm : Form
    {
        readonly string menFile;
        readonly NorvidexTreeView tree = new NorvidexTreeView() { Dock = DockStyle.Fill };
        readonly NorvidexStatusBar statusBar = new NorvidexStatusBar() { Dock = DockStyle.Bottom, Height = 70 };

        public ExampleForm(string menFile)
        {
            this.menFile = menFile;
            Text = "cc.dll Beispiel";
            Size = new Size(520, 460);
            Icon = cc_constants.cc_icon;

            NorvidexMenuStrip menu = new NorvidexMenuStrip();
            ToolStripMenuItem datei = new ToolStripMenuItem("Datei");
            datei.DropDownItems.Add("Zahl eingeben...", null, (s, e) => Input("Abstand in m:", 2.5));
            datei.DropDownItems.Add("Punkt eingeben...", null, (s, e) => Input("Einfügepunkt:", new TPoint3D(0, 0, 0)));
            datei.DropDownItems.Add("Beenden", null, (s, e) => Close());
            ToolStripMenuItem hilfe = new ToolStripMenuItem("Hilfe");
            hilfe.DropDownItems.Add("Info...", null, (s, e) => ShowAbout());
            menu.Items.AddRange(new ToolStripItem[] { datei, hilfe });

            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Top, AutoSize = true };
            Button info = new Button() { Text = "Info", AutoSize = true };
            info.Click += (s, e) => ShowAbout();
            Button input = new Button() { Text = "Eingabe", AutoSize = true };
            input.Click += (s, e) => Input("Anzahl der Kopien:", 3);
            buttons.Controls.AddRange(new Control[] { info, input });

            // Docking is laid out from the last control in the collection to the first. The menu
            // therefore takes the top edge and the status bar the bottom, the button row goes
            // under the menu, and the tree, added first, fills what is left.
            Controls.AddRange(new Control[] { tree, buttons, statusBar, menu });
            MainMenuStrip = menu;

            statusBar.ShowMessageIcon = true;
            statusBar.ShowMessageStyleInContextMenu = true;
            statusBar.HandleLinksAutomatically = true;
            statusBar.ShowMessageStyle = NorvidexStatusBar.MessageStyle.ShowAll;
            statusBar.MessageLinkClicked_DataObject += (s, e) => Console.WriteLine("Link: " + e.Message.Data);

            // Doppelklick auf einen Menüeintrag meldet dessen Key-in (Tag) in der Statusleiste
            tree.NodeMouseDoubleClick += (s, e) => AddMessage(Level.Info, "Key-in: " + e.Node.Tag, e.Node.FullPath, null);
            // The tree must be filled before ExpandAll and before the start commands are read from
            // it.
            tree.cc_LoadMen(menFile);
            tree.ExpandAll();
            // Each start command of the menu file becomes its own status bar message at question
            // level.
            foreach (string command in tree.cc_GetMenCommands())
                AddMessage(Level.Question, "Startbefehl: " + command, "", null);
            AddMessage(Level.Info, "Menü geladen", Path.GetDirectoryName(menFile), Path.GetDirectoryName(menFile));
        }

        /// <summary>
        /// Every message of this form goes through here, so the status bar is refreshed after each
        /// single message.
        /// </summary>
        void AddMessage(Level level, string message, string description, object data)
        {
            statusBar.AddMessage(level, message, description, data);
            statusBar.UpdateStatusBar();
        }

        void ShowAbout()
        {
            using (NorvidexAboutBox about = new NorvidexAboutBox("cc.dll Beispiel"))
            {
                // The version shown is that of the assembly containing NorvidexAboutBox, the
                // library, not this example program.
                about.AddNorvidexHeader(typeof(NorvidexAboutBox).Assembly.GetName().Version.ToString(), "", "", "", false, "");
                // The tab characters line up the file link and the folder link in one column.
                about.AddText("Menüdatei:\t");
                about.InsertLink(menFile);
                about.AddText("\r\nOrdner:\t\t");
                about.InsertLink(Path.GetDirectoryName(menFile));
                about.AddEmptyLine();
                about.AddVariableManagerInfo();
                about.AddAdditionalInfo(LicenseManager.ECADprogram.Windows, "");
                about.ShowDialog(this);
            }
        }

        void Input(string prompt, object defaultResponse)
        {
            // The default value keeps its own type (double, TPoint3D or int in the calls above)
            // when it is passed to the dialog.
            object result = NorvidexInputBox.ShowDialog(prompt, "Eingabe", defaultResponse, null);
            // A null result counts as a cancel. Otherwise the message holds the prompt and the
            // result, and the description names the result's runtime type, for example "Anzahl der
            // Kopien: 3" with "Int32" when an int comes back.
            if (result == null) AddMessage(Level.Warning, "Eingabe abgebrochen", "", null);
            else AddMessage(Level.Info, prompt + " " + result, result.GetType().Name, null);
        }
    }
}
