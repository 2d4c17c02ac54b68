/*
 * Shows an about dialog with a read-only rich text box that callers fill piece by piece. The
 * constructor clears the box and sets the title and picture. Callers then append sections such as
 * the license header, known variables, and host and machine details. Every Add and InsertLink
 * helper writes through SelectedText or the box's own link insertion, so text lands at the caret,
 * which moves past each insertion; the order of calls is therefore the order on screen. Clicking a
 * link opens a mail draft carrying the whole description, or opens an existing file or folder
 * after variable expansion.
 */
using System.Reflection;
using System.IO;
using System.Management; // brauchts noch System.Management.dll aus .net-Framework
using System.Runtime.CompilerServices;

using System;
using System.Drawing;
using System.Windows.Forms;
using calmeno.Controls;

public class cc_AboutBox : Form
{
    /// <summary>
    /// Static, so every instance shares it; each constructor overwrites it, and titles and headers
    /// use the name from the most recently constructed box.
    /// </summary>
    static string _ProgramName="cc_tool";

    #region ___constructor___
    public cc_AboutBox (string ProgramName)
    {
        InitializeComponent();

        _ProgramName = ProgramName;
        // The field initializer of EMail_Subject ran before this body using the previous static
        // name, so the subject is rebuilt here once the new name is set.
        EMail_Subject = String.Format("Support für {0}", _ProgramName);

        this.Text = String.Format("Über {0}", _ProgramName);

        // SetImage swallows load failures, so a missing resource just leaves the picture empty.
        SetImage("cc_license.Images.norvidex.png");
        // Clearing the designer placeholder leaves the caret at position 0, so the first Add call
        // starts the text.
        textBox_Description.Text = "";

        textBox_Description.LinkClicked += textBox_Description_LinkClicked;
        pictureBox1.MouseDoubleClick +=pictureBox1_MouseDoubleClick ;

    }
    #endregion

    /// <summary>
    /// Loads the embedded icon from the executing assembly; any failure, including a missing
    /// resource or a failed cast to Image, yields null instead of an exception.
    /// </summary>
    public Image Get_cc_icon ()
    {
        try
        {
            return (Image)cc_tools.GetImageFromAssembly("cc_license.Images.CC_Icon.ico",System.Reflection.Assembly.GetExecutingAssembly());
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// Same lookup as Get_cc_icon for the logo resource, with the same null result on failure.
    /// </summary>
    public Image Get_norvidex_logo()
    {
        try
        {
            return (Image)cc_tools.GetImageFromAssembly("cc_license.Images.norvidex.png",System.Reflection.Assembly.GetExecutingAssembly());
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Computed from the static name when the instance is created, before the constructor body
    /// runs; it is public, so a caller may replace the subject after construction.
    /// </summary>
    public string EMail_Subject = String.Format("Support für {0}", _ProgramName);

    /// <summary>
    /// adds company info  and license  to the about box
    /// </summary>
    public void AddNorvidexHeader(string VersionNr,
                                string License_for_CompanyName,
                                string License_for_PCName,
                                string License_ExpireDate,
                                bool License_is_Demo,
                                string License_FileName)
    {
        AddText(
            "Produkt Name: \t" + _ProgramName +
            "\r\nVersion: \t\t" + VersionNr +
            "\r\nCopyright: \tnorvidex\r\n" +
            "Firmenname: \tnorvidex\r\n"
            );

        string sDemoInfo=
            "\r\nDemo gültig bis: " +
            License_ExpireDate;

        string sIsDemoInfo = "Ja";
        // With License_is_Demo false the block reads "Demolizenz: Nein" and the expiry line is
        // dropped; with true it reads "Ja" followed by a new line giving License_ExpireDate.
        if (!License_is_Demo)
        {
            sIsDemoInfo = "Nein";
            sDemoInfo = "";
        }
        AddText(
            "Support: \t" +
            " Tel: +49-30-5550100-0");
        // One line break, then a tab-indented label, so the address link lands right after the
        // label on the same line.
        AddEmptyLine(1);
        AddText(
            "\teMail: ");

        // Inserted as a link so a click reaches textBox_Description_LinkClicked, whose "@" test
        // routes it to the mail branch.
        InsertLink("support@norvidex.example");
        AddEmptyLine();

        AddText(
            "Lizensiert für Firma: " + License_for_CompanyName +
            "\r\nComputer: " + License_for_PCName +
            "\r\nDemolizenz: " + sIsDemoInfo +
            sDemoInfo +
            "\r\nLizenzdatei:\t"
            );
        // The license file name also becomes a link; having no "@", it takes the file branch of
        // the click handler, which opens it only if it exists after variable expansion.
        InsertLink(License_FileName);

        AddEmptyLine();
        AddUnderLine();
    }

    public void AddVariableManagerInfo ()
    {
        // Adds nothing when no variables are known. Entries are numbered from 0: the first prints
        // "0:" plus its name, then its unparsed and parsed forms, each on its own tab-indented
        // line.
        if (cc_VariableManager.Variables.Count > 0)
        {
            AddEmptyLine(1);
            AddText("Dem Programm Bekannte Variablen (Name - Variable_unaufgelöst - Variable_aufgelöst):" );
            for (int i = 0; i<cc_VariableManager.Variables.Count;i++)
            {
                AddEmptyLine(1);
                AddText(i.ToString() + ":" + cc_VariableManager.Variables[i].name + "\r\n\t" + cc_VariableManager.Variables[i].unparsed + "\r\n\t" + cc_VariableManager.Variables[i].parsed);
            }
        }
    }
    public void AddAdditionalInfo(cc_license.cc_LicenseManager.ECADprogram CADProgram,String CADProgram_Infos)
    {
        AddText("Zusatzinformationen:");
        AddEmptyLine();
        // Each listed host value prints its label in its own color and, if CADProgram_Infos is not
        // empty, that text on the next line; a value without a case adds only the heading.
        switch (CADProgram)
        {
            case cc_license.cc_LicenseManager.ECADprogram.AutoCAD:
                AddText("Hostanwendung: ");
                AddText("AutoCAD",Color.Red);
                if (CADProgram_Infos != "")
                {
                    AddText("\r\n" + CADProgram_Infos);
                }
                AddEmptyLine();
                break;

            case cc_license.cc_LicenseManager.ECADprogram.MicroStation:
                AddText("Hostanwendung: ");
                AddText("MicroStation",Color.Blue);
                if (CADProgram_Infos != "")
                {
                    AddText("\r\n" + CADProgram_Infos);
                }
                AddEmptyLine();
                break;

            case cc_license.cc_LicenseManager.ECADprogram.Windows:
                AddText("Hostanwendung: ");
                AddText("Windows",Color.Black);
                if (CADProgram_Infos != "")
                {
                    AddText("\r\n" + CADProgram_Infos);
                }
                AddEmptyLine();
                break;

            case cc_license.cc_LicenseManager.ECADprogram.CoordTransfer:
                AddText("Hostanwendung: ");
                AddText("Koordinatentransfer", Color.Green);
                if (CADProgram_Infos != "")
                {
                    AddText("\r\n" + CADProgram_Infos);
                }
                AddEmptyLine();
                break;

        }

        // The query runs when Get() is called inside the try, so a failing query only leaves out
        // the operating-system line; each returned object writes one line.
        ManagementObjectSearcher myOperativeSystemObject =
            new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
        try
        {
            foreach (ManagementObject mObject in myOperativeSystemObject.Get())
            {
                AddText("Betriebssystem: " + mObject.GetPropertyValue("Caption") + " " + mObject.GetPropertyValue("Version") + "\r\n");
            }
        }
        catch
        {
        }


        AddText("Prozessoren: " + Environment.ProcessorCount.ToString() + "\r\n");
        AddText("Computername: " + Environment.MachineName+ "\r\n");
        AddText("Benutzername: " + Environment.UserName+ "\r\n");
        AddText("Nutzerdomäne: " + Environment.UserDomainName+ "\r\n");

        AddEmptyLine(1);
        // Screens are numbered from 1 against the total, so the second of two prints as [2/2].
        // Primary and secondary screens get the same details and differ only in the label. Bounds
        // gives the full resolution, and WorkingArea gives the area left after docked bars such as
        // the taskbar.
        AddText("Gefundene Monitore: " + Screen.AllScreens.Length.ToString()+ "\r\n");
        for (int i = 0; i < Screen.AllScreens.Length; i++)
        {
            if(Screen.AllScreens[i].Primary)
            {
                System.Drawing.Size resolutionPrimary = new Size(Screen.AllScreens[i].Bounds.Width, Screen.AllScreens[i].Bounds.Height);
                System.Drawing.Size resolutionPrimaryWorking = new Size(Screen.AllScreens[i].WorkingArea.Width, Screen.AllScreens[i].WorkingArea.Height);
                AddText("Primär Monitor [" + (i + 1).ToString() + "/" + Screen.AllScreens.Length.ToString() +"]\r\n" +
                    "\tBezeichnung: " + Screen.AllScreens[i].DeviceName.ToString() + "\r\n" +
                    "\tFarbtiefe: " + Screen.AllScreens[i].BitsPerPixel.ToString() + " Bit\r\n" +
                    "\tAuflösung: " + resolutionPrimary.Width.ToString() + "x" + resolutionPrimary.Height.ToString() + " Pixel\r\n" +
                    "\tArbeitsbereich: " + resolutionPrimaryWorking.Width.ToString() + "x" + resolutionPrimaryWorking.Height.ToString() + " Pixel\r\n" 
                    );
            }
            else
            {
                System.Drawing.Size resolutionPrimary = new Size(Screen.AllScreens[i].Bounds.Width, Screen.AllScreens[i].Bounds.Height);
                System.Drawing.Size resolutionPrimaryWorking = new Size(Screen.AllScreens[i].WorkingArea.Width, Screen.AllScreens[i].WorkingArea.Height);
                AddText("Sekundär Monitor [" + (i + 1).ToString() + "/" + Screen.AllScreens.Length + "]\r\n" +
                        "\tBezeichnung: " + Screen.AllScreens[i].DeviceName + "\r\n" +
                        "\tFarbtiefe: " + Screen.AllScreens[i].BitsPerPixel + " Bit\r\n" +
                        "\tAuflösung: " + resolutionPrimary.Width + "x" + resolutionPrimary.Height + " Pixel\r\n" +
                        "\tArbeitsbereich: " + resolutionPrimaryWorking.Width + "x" + resolutionPrimaryWorking.Height + " Pixel\r\n"
                        );
            }
        }

    }



    /// <summary>
    /// Replaces the picture with an embedded resource of the executing assembly; on any failure the
    /// current image stays unchanged.
    /// </summary>
    public void SetImage(String resourceStreamLocation)
    {
        try
        {
            pictureBox1.Image = (Image)cc_tools.GetImageFromAssembly(resourceStreamLocation, System.Reflection.Assembly.GetExecutingAssembly());
        }
        catch {
        }
    }

    private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        String url = "http://www.norvidex.example";
        try
        {
            // explorer.exe opens URLs, mail links and files with the system's program; Mono's
            // shell execute of the link itself finds no program.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + url + "\"");

        }
        catch (System.ComponentModel.Win32Exception noBrowser)
        {
            // A Win32Exception is reported to the user only for this error code and ignored
            // otherwise, while any other exception type is always shown.
            if (noBrowser.ErrorCode == -2147467259)
                MessageBox.Show(noBrowser.Message);
        }
        catch (System.Exception other)
        {
            MessageBox.Show(other.Message);
        }    
    }

    private void textBox_Description_LinkClicked(object sender, LinkClickedEventArgs e)
    {
        // Moves the caret to the clicked character, so any Add call made after a click inserts at
        // that spot rather than at the end.
        int index = (sender as RichTextBox).GetCharIndexFromPosition(textBox_Description.PointToClient(Control.MousePosition));
        textBox_Description.SelectionStart = index;
        // A link containing "@" is treated as a mail address. The draft gets EMail_Subject and a
        // body of fixed lines followed by the whole description, with line feeds and tabs
        // percent-encoded so they survive inside the mailto URL.
        if(e.LinkText.Contains("@"))
        {
            try
            {
                System.Diagnostics.Process.Start("explorer.exe", "\"mailto:" + e.LinkText + "?subject=" + EMail_Subject + "&body=%0d%0A%0d%0A%0d%0A%0d%0ANachfolgend sind die Informationen aus dem Infodialog eingefügt.%0d%0A%0d%0A" + textBox_Description.Text.Replace("\n", "%0d%0A").Replace("\t","%09") + "\"");

            }
            catch
            {

            }
        }
        else
        {
            // Other links are first expanded by cc_VariableManager. An existing file is opened
            // through explorer.exe, an existing folder is shown by starting explorer directly
            // without shell execute, and anything else is ignored; start failures in either branch
            // are swallowed.
            String Link = cc_VariableManager.ExpandString(e.LinkText);
            if (System.IO.File.Exists(Link))
            {
                try
                {
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + Link + "\"");
                }
                catch { }
            }
            else
            {
                if (System.IO.Directory.Exists(Link))
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = "explorer.exe";
                    process.StartInfo.Arguments = "\"" + Link + "\"";
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    try
                    {
                        process.Start();
                    }
                    catch { }
                }
            }
        }
    }

    /// <summary>
    /// Inserts two line breaks, which ends the current line and leaves one blank line.
    /// </summary>
    public void AddEmptyLine ()
    {
        textBox_Description.SelectedText = "\r\n\r\n";
    }
    /// <summary>
    /// Inserts the given count of single line breaks; zero or a negative count inserts nothing.
    /// </summary>
    public void AddEmptyLine(int newlines)
    {
        for (int i = 0; i < newlines; i++)
            textBox_Description.SelectedText = "\r\n";
    }
    public void AddUnderLine ()
    {
        textBox_Description.SelectedText = "____________________________________\r\n\r\n";
    }
    /// <summary>
    /// Saves and restores SelectionColor around the insertion, so only the rule is colored and
    /// later text keeps the previous color.
    /// </summary>
    public void AddUnderLine (Color color)
    {
        Color tempcol = textBox_Description.SelectionColor;
        textBox_Description.SelectionColor = color;

        textBox_Description.SelectedText = "____________________________________\r\n\r\n";

        textBox_Description.SelectionColor = tempcol;
    }

    public void AddText (String text)
    {
        textBox_Description.SelectedText = text;
    }
    /// <summary>
    /// Same save-and-restore of SelectionColor as the colored underline, applied to arbitrary text.
    /// </summary>
    public void AddText (String text, Color color)
    {
        Color tempcol = textBox_Description.SelectionColor;
        textBox_Description.SelectionColor = color;

        textBox_Description.SelectedText = text;

        textBox_Description.SelectionColor = tempcol;
    }
    /// <summary>
    /// Also swaps SelectionFont and restores both afterwards, so the change covers only this text.
    /// </summary>
    public void AddText(String text, Color color, Font font)
    {
        Color tempcol = textBox_Description.SelectionColor;
        Font tempfont = textBox_Description.SelectionFont;
        textBox_Description.SelectionColor = color;
        textBox_Description.SelectionFont = font;

        textBox_Description.SelectedText = text;

        textBox_Description.SelectionColor = tempcol;
        textBox_Description.SelectionFont = tempfont;
    }
    /// <summary>
    /// All four InsertLink overloads forward to EnhRichTextBox.InsertLink; the position overloads
    /// pass a character index along, and the hyperlink overloads pass display text and target
    /// separately.
    /// </summary>
    public void InsertLink (String text)
    {
        textBox_Description.InsertLink(text);
    }
    public void InsertLink(String text, Int32 position)
    {
        textBox_Description.InsertLink(text, position);
    }
    public void InsertLink (String text, String hyperlink)
    {
        textBox_Description.InsertLink(text,hyperlink);
    }
    public void InsertLink (String text, String hyperlink, Int32 position)
    {
        textBox_Description.InsertLink(text, hyperlink,position);
    }

    #region Assemblyattributzugriff

    public string AssemblyTitle
    {
        get
        {
            // Takes the file name without extension from the assembly's CodeBase URI; a CodeBase
            // ending in /tool.dll gives "tool".
            return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }
    }


    public string AssemblyVersion
    {
        get
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
    #endregion

    /// <summary>
    /// Disposes the designer container only on an explicit Dispose and not from the finalizer, then
    /// lets Form release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    private void button_close_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    #region ___designer___

    private System.ComponentModel.IContainer components = null;
    private PictureBox pictureBox1;
    private EnhRichTextBox textBox_Description;
    private Button button_close;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;

    /// <summary>
    /// An outer one-column table has an 80-pixel top row and a filling row. The top row holds an
    /// inner table with the close button in a 140-pixel column and the logo in the rest; the
    /// filling row holds the description box. The window cannot shrink below 440 by 300.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cc_AboutBox));
        this.pictureBox1 = new PictureBox();
        this.textBox_Description = new EnhRichTextBox();
        this.button_close = new Button();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.tableLayoutPanel2 = new TableLayoutPanel();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.SuspendLayout();
        //
        // pictureBox1
        //
        this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.pictureBox1.Location = new Point(164, 0);
        this.pictureBox1.Margin = new Padding(0);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(250, 80);
        this.pictureBox1.TabIndex = 0;
        this.pictureBox1.TabStop = false;
        //
        // textBox_Description
        //
        this.textBox_Description.BackColor = SystemColors.Control;
        this.textBox_Description.Cursor = Cursors.Arrow;
        this.textBox_Description.Dock = DockStyle.Fill;
        this.textBox_Description.Location = new Point(3, 83);
        this.textBox_Description.Name = "textBox_Description";
        this.textBox_Description.ReadOnly = true;
        this.textBox_Description.Size = new Size(408, 168);
        this.textBox_Description.TabIndex = 1;
        this.textBox_Description.TabStop = false;
        this.textBox_Description.Text = "Description";
        this.textBox_Description.WordWrap = false;
        //
        // button_close
        //
        this.button_close.Location = new Point(3, 3);
        this.button_close.Name = "button_close";
        this.button_close.Size = new Size(134, 23);
        this.button_close.TabIndex = 2;
        this.button_close.Text = "Schließen";
        this.button_close.UseVisualStyleBackColor = true;
        this.button_close.Click += new EventHandler(this.button_close_Click);
        //
        // tableLayoutPanel1
        //
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.textBox_Description, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(9, 9);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new Size(414, 254);
        this.tableLayoutPanel1.TabIndex = 3;
        //
        // tableLayoutPanel2
        //
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.button_close, 0, 0);
        this.tableLayoutPanel2.Dock = DockStyle.Fill;
        this.tableLayoutPanel2.Location = new Point(0, 0);
        this.tableLayoutPanel2.Margin = new Padding(0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 1;
        this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tableLayoutPanel2.Size = new Size(414, 80);
        this.tableLayoutPanel2.TabIndex = 2;
        //
        // cc_AboutBox
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(432, 272);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(440, 300);
        this.Name = "Form_AboutBox";
        this.Padding = new Padding(9);
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "AboutBox1";
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
}
