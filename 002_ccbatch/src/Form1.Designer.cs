namespace cc_batch
{
    public partial class Form : System.Windows.Forms.Form
    {
        // Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Wird vom Windows Form-Designer benötigt.
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStripMenuItem _InfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _KonfigurationSpeichernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _KonfigurationLesenToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel2;
        private System.Windows.Forms.Button _Button_Start;
        private System.Windows.Forms.Button _Button_DGN_add;
        private System.Windows.Forms.ComboBox _ComboBox_MDL;
        private System.Windows.Forms.Button _Button_UCF;
        private System.Windows.Forms.Button _Button_PCF;
        private System.Windows.Forms.Button _Button_Report;
        private System.Windows.Forms.Button _Button_Clear;
        private System.Windows.Forms.Button _Button_DIR;
        private System.Windows.Forms.Button _Button_ReportShow;
        private System.Windows.Forms.Button _Button_ReportClear;
        private calmeno.NorvidexControls.NorvidexStatusBar _UC_NorvidexStatusBar1;
        private System.Windows.Forms.ToolStripMenuItem _ToolStripMenuItem2;
        private System.Windows.Forms.ListView _ListView1;
        private System.Windows.Forms.Button _Button_MSCheck;
        private System.Windows.Forms.ComboBox _ComboBox_MicroStation;
        private System.Windows.Forms.Button _Button1;
        private System.Windows.Forms.ComboBox _ComboBox_Variante;
        private System.Windows.Forms.CheckBox _CheckBox_Settings;
        private System.Windows.Forms.ToolStripMenuItem _ÎNIToolStripMenuItem;
        private System.Windows.Forms.Button _Button_Saveas;
        private System.Windows.Forms.CheckBox _CheckBox1;
        private System.Windows.Forms.Button _Button_Save;

        // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStrip1 = new calmeno.NorvidexControls.NorvidexMenuStrip();
            this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.KonfigurationLesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.KonfigurationSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ÎNIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.Variante = new System.Windows.Forms.ColumnHeader();
            this.Pfad = new System.Windows.Forms.ColumnHeader();
            this.Datei = new System.Windows.Forms.ColumnHeader();
            this.Unterverz = new System.Windows.Forms.ColumnHeader();
            this.MicroStation = new System.Windows.Forms.ColumnHeader();
            this.StartParameter = new System.Windows.Forms.ColumnHeader();
            this.MDL = new System.Windows.Forms.ColumnHeader();
            this.Parameter = new System.Windows.Forms.ColumnHeader();
            this.Protokolldatei = new System.Windows.Forms.ColumnHeader();
            this.Label_DGNs = new System.Windows.Forms.Label();
            this.TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Button_DGN_add = new System.Windows.Forms.Button();
            this.Button_Start = new System.Windows.Forms.Button();
            this.Button_Clear = new System.Windows.Forms.Button();
            this.Button_Saveas = new System.Windows.Forms.Button();
            this.Label_Liste = new System.Windows.Forms.Label();
            this.Button_DIR = new System.Windows.Forms.Button();
            this.ListBox_Report = new System.Windows.Forms.ListBox();
            this.TableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.Button_ReportShow = new System.Windows.Forms.Button();
            this.Button_ReportClear = new System.Windows.Forms.Button();
            this.Button_MSCheck = new System.Windows.Forms.Button();
            this.TableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.Button1 = new System.Windows.Forms.Button();
            this.TableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.Button_UCF = new System.Windows.Forms.Button();
            this.Button_PCF = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.ComboBox_MDL = new System.Windows.Forms.ComboBox();
            this.Button_Report = new System.Windows.Forms.Button();
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.TableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.ComboBox_MicroStation = new System.Windows.Forms.ComboBox();
            this.TextBox_MDL_Opt = new System.Windows.Forms.TextBox();
            this.Label_MDL_Opt = new System.Windows.Forms.Label();
            this.TextBox_Report = new System.Windows.Forms.TextBox();
            this.Label_Report = new System.Windows.Forms.Label();
            this.TextBox_MDL_Keyin = new System.Windows.Forms.TextBox();
            this.Label_MDL_Keyin = new System.Windows.Forms.Label();
            this.Label_MicroStation = new System.Windows.Forms.Label();
            this.TextBox_MSParameter = new System.Windows.Forms.TextBox();
            this.Label_MSParameter = new System.Windows.Forms.Label();
            this.Label_Variante = new System.Windows.Forms.Label();
            this.ComboBox_Variante = new System.Windows.Forms.ComboBox();
            this.CheckBox_Settings = new System.Windows.Forms.CheckBox();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.DirectorySearcher1 = new System.DirectoryServices.DirectorySearcher();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.UC_NorvidexStatusBar1 = new calmeno.NorvidexControls.NorvidexStatusBar();
            this.DirectorySearcher2 = new System.DirectoryServices.DirectorySearcher();
            this.Button_Save = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.MenuStrip1.SuspendLayout();
            this.TableLayoutPanel1.SuspendLayout();
            this.TableLayoutPanel2.SuspendLayout();
            this.TableLayoutPanel4.SuspendLayout();
            this.TableLayoutPanel5.SuspendLayout();
            this.TableLayoutPanel3.SuspendLayout();
            this.TableLayoutPanel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem1,
            this.InfoToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(719, 24);
            this.MenuStrip1.TabIndex = 1;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.KonfigurationLesenToolStripMenuItem,
            this.ToolStripMenuItem2,
            this.KonfigurationSpeichernToolStripMenuItem,
            this.ToolStripSeparator1,
            this.ÎNIToolStripMenuItem});
            this.ToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            this.ToolStripMenuItem1.Size = new System.Drawing.Size(46, 20);
            this.ToolStripMenuItem1.Text = "Datei";
            // 
            // KonfigurationLesenToolStripMenuItem
            // 
            this.KonfigurationLesenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.KonfigurationLesenToolStripMenuItem.Name = "KonfigurationLesenToolStripMenuItem";
            this.KonfigurationLesenToolStripMenuItem.Size = new System.Drawing.Size(325, 22);
            this.KonfigurationLesenToolStripMenuItem.Text = "Konfiguration lesen (INI-Datei)";
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            this.ToolStripMenuItem2.Size = new System.Drawing.Size(325, 22);
            this.ToolStripMenuItem2.Text = "Konfiguration speichern - aktuelle Variante";
            // 
            // KonfigurationSpeichernToolStripMenuItem
            // 
            this.KonfigurationSpeichernToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.KonfigurationSpeichernToolStripMenuItem.Name = "KonfigurationSpeichernToolStripMenuItem";
            this.KonfigurationSpeichernToolStripMenuItem.Size = new System.Drawing.Size(325, 22);
            this.KonfigurationSpeichernToolStripMenuItem.Text = "Konfiguration speichern unter anderer INI-Datei";
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(322, 6);
            // 
            // ÎNIToolStripMenuItem
            // 
            this.ÎNIToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.ÎNIToolStripMenuItem.Name = "ÎNIToolStripMenuItem";
            this.ÎNIToolStripMenuItem.Size = new System.Drawing.Size(325, 22);
            this.ÎNIToolStripMenuItem.Text = "ÎNI-Datei in Editor";
            // 
            // InfoToolStripMenuItem
            // 
            this.InfoToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.InfoToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.InfoToolStripMenuItem.Name = "InfoToolStripMenuItem";
            this.InfoToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.InfoToolStripMenuItem.Text = "Info";
            // 
            // OpenFileDialog1
            // 
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            // 
            // TableLayoutPanel1
            // 
            this.TableLayoutPanel1.ColumnCount = 2;
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120f));
            this.TableLayoutPanel1.Controls.Add(this.ListView1, 0, 6);
            this.TableLayoutPanel1.Controls.Add(this.Label_DGNs, 0, 5);
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel2, 1, 6);
            this.TableLayoutPanel1.Controls.Add(this.ListBox_Report, 0, 4);
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel4, 1, 4);
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel5, 1, 2);
            this.TableLayoutPanel1.Controls.Add(this.TableLayoutPanel6, 0, 2);
            this.TableLayoutPanel1.Controls.Add(this.Label_Variante, 0, 0);
            this.TableLayoutPanel1.Controls.Add(this.ComboBox_Variante, 0, 1);
            this.TableLayoutPanel1.Controls.Add(this.CheckBox_Settings, 1, 1);
            this.TableLayoutPanel1.Controls.Add(this.Label3, 0, 3);
            this.TableLayoutPanel1.Controls.Add(this.Label4, 1, 3);
            this.TableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.TableLayoutPanel1.Name = "TableLayoutPanel1";
            this.TableLayoutPanel1.RowCount = 7;
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 290f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel1.Size = new System.Drawing.Size(719, 716);
            this.TableLayoutPanel1.TabIndex = 2;
            // 
            // ListView1
            // 
            this.ListView1.AllowDrop = true;
            this.ListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView1.CheckBoxes = true;
            this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Variante,
            this.Pfad,
            this.Datei,
            this.Unterverz,
            this.MicroStation,
            this.StartParameter,
            this.MDL,
            this.Parameter,
            this.Protokolldatei});
            this.ListView1.FullRowSelect = true;
            this.ListView1.GridLines = true;
            this.ListView1.HideSelection = false;
            this.ListView1.LabelEdit = true;
            this.ListView1.Location = new System.Drawing.Point(3, 488);
            this.ListView1.Name = "ListView1";
            this.ListView1.ShowItemToolTips = true;
            this.ListView1.Size = new System.Drawing.Size(593, 225);
            this.ListView1.TabIndex = 21;
            this.ListView1.UseCompatibleStateImageBehavior = false;
            this.ListView1.View = System.Windows.Forms.View.Details;
            // 
            // Variante
            // 
            this.Variante.Text = "cc_tool";
            // 
            // Pfad
            // 
            this.Pfad.Text = "Pfad";
            this.Pfad.Width = 300;
            // 
            // Datei
            // 
            this.Datei.Text = "Datei";
            this.Datei.Width = 120;
            // 
            // Unterverz
            // 
            this.Unterverz.Text = "rekursiv";
            // 
            // MicroStation
            // 
            this.MicroStation.Text = "MicroStation";
            // 
            // StartParameter
            // 
            this.StartParameter.Text = "StartParameter";
            // 
            // MDL
            // 
            this.MDL.Text = "MDL";
            // 
            // Parameter
            // 
            this.Parameter.Text = "Parameter";
            // 
            // Protokolldatei
            // 
            this.Protokolldatei.Text = "Protokolldatei";
            // 
            // Label_DGNs
            // 
            this.Label_DGNs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_DGNs.AutoSize = true;
            this.Label_DGNs.Location = new System.Drawing.Point(3, 472);
            this.Label_DGNs.Name = "Label_DGNs";
            this.Label_DGNs.Size = new System.Drawing.Size(98, 13);
            this.Label_DGNs.TabIndex = 9;
            this.Label_DGNs.Text = "Zeichnungsdateien";
            // 
            // TableLayoutPanel2
            // 
            this.TableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanel2.ColumnCount = 1;
            this.TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel2.Controls.Add(this.Button_DGN_add, 0, 1);
            this.TableLayoutPanel2.Controls.Add(this.Button_Start, 0, 4);
            this.TableLayoutPanel2.Controls.Add(this.Button_Clear, 0, 3);
            this.TableLayoutPanel2.Controls.Add(this.Button_Saveas, 0, 5);
            this.TableLayoutPanel2.Controls.Add(this.Label_Liste, 0, 0);
            this.TableLayoutPanel2.Controls.Add(this.Button_DIR, 0, 2);
            this.TableLayoutPanel2.Location = new System.Drawing.Point(602, 488);
            this.TableLayoutPanel2.Name = "TableLayoutPanel2";
            this.TableLayoutPanel2.RowCount = 6;
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel2.Size = new System.Drawing.Size(114, 225);
            this.TableLayoutPanel2.TabIndex = 11;
            // 
            // Button_DGN_add
            // 
            this.Button_DGN_add.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_DGN_add.Location = new System.Drawing.Point(3, 23);
            this.Button_DGN_add.Name = "Button_DGN_add";
            this.Button_DGN_add.Size = new System.Drawing.Size(108, 24);
            this.Button_DGN_add.TabIndex = 1;
            this.Button_DGN_add.Text = "Hinzufügen";
            this.ToolTip1.SetToolTip(this.Button_DGN_add, "Hinzufügen einer oder mehrerer Zeichnungen");
            this.Button_DGN_add.UseVisualStyleBackColor = true;
            // 
            // Button_Start
            // 
            this.Button_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Start.ForeColor = System.Drawing.Color.Blue;
            this.Button_Start.Location = new System.Drawing.Point(3, 113);
            this.Button_Start.Name = "Button_Start";
            this.Button_Start.Size = new System.Drawing.Size(108, 79);
            this.Button_Start.TabIndex = 0;
            this.Button_Start.Text = "Start";
            this.ToolTip1.SetToolTip(this.Button_Start, "Start von MicroStation mit der Liste der Zeichnungsdateien ");
            this.Button_Start.UseVisualStyleBackColor = true;
            // 
            // Button_Clear
            // 
            this.Button_Clear.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Clear.ForeColor = System.Drawing.Color.Red;
            this.Button_Clear.Location = new System.Drawing.Point(3, 83);
            this.Button_Clear.Name = "Button_Clear";
            this.Button_Clear.Size = new System.Drawing.Size(108, 24);
            this.Button_Clear.TabIndex = 2;
            this.Button_Clear.Text = "Löschen";
            this.ToolTip1.SetToolTip(this.Button_Clear, "Liste löschen");
            this.Button_Clear.UseVisualStyleBackColor = true;
            // 
            // Button_Saveas
            // 
            this.Button_Saveas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Button_Saveas.Location = new System.Drawing.Point(3, 198);
            this.Button_Saveas.Name = "Button_Saveas";
            this.Button_Saveas.Size = new System.Drawing.Size(108, 24);
            this.Button_Saveas.TabIndex = 22;
            this.Button_Saveas.Text = "Speichern...";
            this.ToolTip1.SetToolTip(this.Button_Saveas, "cc_batch Jobliste speichern");
            this.Button_Saveas.UseVisualStyleBackColor = true;
            // 
            // Label_Liste
            // 
            this.Label_Liste.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Liste.AutoSize = true;
            this.Label_Liste.Location = new System.Drawing.Point(3, 0);
            this.Label_Liste.Name = "Label_Liste";
            this.Label_Liste.Size = new System.Drawing.Size(108, 13);
            this.Label_Liste.TabIndex = 3;
            this.Label_Liste.Text = "Dateiliste";
            // 
            // Button_DIR
            // 
            this.Button_DIR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_DIR.Location = new System.Drawing.Point(3, 53);
            this.Button_DIR.Name = "Button_DIR";
            this.Button_DIR.Size = new System.Drawing.Size(108, 24);
            this.Button_DIR.TabIndex = 4;
            this.Button_DIR.Text = "Ordner";
            this.ToolTip1.SetToolTip(this.Button_DIR, "einen Ordner hinzufügen");
            this.Button_DIR.UseVisualStyleBackColor = true;
            // 
            // ListBox_Report
            // 
            this.ListBox_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListBox_Report.FormattingEnabled = true;
            this.ListBox_Report.Location = new System.Drawing.Point(3, 363);
            this.ListBox_Report.Name = "ListBox_Report";
            this.ListBox_Report.Size = new System.Drawing.Size(593, 95);
            this.ListBox_Report.TabIndex = 17;
            this.ToolTip1.SetToolTip(this.ListBox_Report, "Protokoll von cc_batch");
            // 
            // TableLayoutPanel4
            // 
            this.TableLayoutPanel4.ColumnCount = 1;
            this.TableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel4.Controls.Add(this.Button_ReportShow, 0, 0);
            this.TableLayoutPanel4.Controls.Add(this.Button_ReportClear, 0, 1);
            this.TableLayoutPanel4.Controls.Add(this.Button_MSCheck, 0, 2);
            this.TableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel4.Location = new System.Drawing.Point(602, 363);
            this.TableLayoutPanel4.Name = "TableLayoutPanel4";
            this.TableLayoutPanel4.RowCount = 4;
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel4.Size = new System.Drawing.Size(114, 104);
            this.TableLayoutPanel4.TabIndex = 20;
            // 
            // Button_ReportShow
            // 
            this.Button_ReportShow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ReportShow.Location = new System.Drawing.Point(3, 3);
            this.Button_ReportShow.Name = "Button_ReportShow";
            this.Button_ReportShow.Size = new System.Drawing.Size(108, 23);
            this.Button_ReportShow.TabIndex = 19;
            this.Button_ReportShow.Text = "Anzeigen";
            this.ToolTip1.SetToolTip(this.Button_ReportShow, "Protokolldatei anzeigen");
            this.Button_ReportShow.UseVisualStyleBackColor = true;
            // 
            // Button_ReportClear
            // 
            this.Button_ReportClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_ReportClear.ForeColor = System.Drawing.Color.Red;
            this.Button_ReportClear.Location = new System.Drawing.Point(3, 33);
            this.Button_ReportClear.Name = "Button_ReportClear";
            this.Button_ReportClear.Size = new System.Drawing.Size(108, 23);
            this.Button_ReportClear.TabIndex = 20;
            this.Button_ReportClear.Text = "Löschen";
            this.ToolTip1.SetToolTip(this.Button_ReportClear, "Protokolldatei löschen");
            this.Button_ReportClear.UseVisualStyleBackColor = true;
            // 
            // Button_MSCheck
            // 
            this.Button_MSCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_MSCheck.ForeColor = System.Drawing.Color.Green;
            this.Button_MSCheck.Location = new System.Drawing.Point(3, 63);
            this.Button_MSCheck.Name = "Button_MSCheck";
            this.Button_MSCheck.Size = new System.Drawing.Size(108, 24);
            this.Button_MSCheck.TabIndex = 21;
            this.Button_MSCheck.Text = "Prüfen";
            this.ToolTip1.SetToolTip(this.Button_MSCheck, "Einstellungen prüfen");
            this.Button_MSCheck.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel5
            // 
            this.TableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanel5.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.TableLayoutPanel5.ColumnCount = 1;
            this.TableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel5.Controls.Add(this.Button1, 0, 1);
            this.TableLayoutPanel5.Controls.Add(this.TableLayoutPanel3, 0, 3);
            this.TableLayoutPanel5.Controls.Add(this.Label1, 0, 4);
            this.TableLayoutPanel5.Controls.Add(this.ComboBox_MDL, 0, 5);
            this.TableLayoutPanel5.Controls.Add(this.Button_Report, 0, 9);
            this.TableLayoutPanel5.Controls.Add(this.CheckBox1, 0, 2);
            this.TableLayoutPanel5.Controls.Add(this.Button_Save, 0, 10);
            this.TableLayoutPanel5.Controls.Add(this.Label5, 0, 0);
            this.TableLayoutPanel5.Location = new System.Drawing.Point(599, 53);
            this.TableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.TableLayoutPanel5.Name = "TableLayoutPanel5";
            this.TableLayoutPanel5.RowCount = 11;
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel5.Size = new System.Drawing.Size(117, 284);
            this.TableLayoutPanel5.TabIndex = 22;
            // 
            // Button1
            // 
            this.Button1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button1.Location = new System.Drawing.Point(3, 18);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(111, 24);
            this.Button1.TabIndex = 1;
            this.Button1.Text = "MicroStation ...";
            this.ToolTip1.SetToolTip(this.Button1, "MicroStation (ustation.exe) suchen");
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel3
            // 
            this.TableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanel3.ColumnCount = 2;
            this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.TableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
            this.TableLayoutPanel3.Controls.Add(this.Button_UCF, 0, 0);
            this.TableLayoutPanel3.Controls.Add(this.Button_PCF, 1, 0);
            this.TableLayoutPanel3.Location = new System.Drawing.Point(3, 68);
            this.TableLayoutPanel3.Name = "TableLayoutPanel3";
            this.TableLayoutPanel3.RowCount = 1;
            this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34f));
            this.TableLayoutPanel3.Size = new System.Drawing.Size(111, 34);
            this.TableLayoutPanel3.TabIndex = 14;
            // 
            // Button_UCF
            // 
            this.Button_UCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Button_UCF.Location = new System.Drawing.Point(0, 0);
            this.Button_UCF.Margin = new System.Windows.Forms.Padding(0);
            this.Button_UCF.Name = "Button_UCF";
            this.Button_UCF.Size = new System.Drawing.Size(55, 34);
            this.Button_UCF.TabIndex = 14;
            this.Button_UCF.Text = "UCF";
            this.ToolTip1.SetToolTip(this.Button_UCF, "UCF-Datei suchen");
            this.Button_UCF.UseVisualStyleBackColor = true;
            // 
            // Button_PCF
            // 
            this.Button_PCF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Button_PCF.Location = new System.Drawing.Point(55, 0);
            this.Button_PCF.Margin = new System.Windows.Forms.Padding(0);
            this.Button_PCF.Name = "Button_PCF";
            this.Button_PCF.Size = new System.Drawing.Size(56, 34);
            this.Button_PCF.TabIndex = 15;
            this.Button_PCF.Text = "PCF";
            this.ToolTip1.SetToolTip(this.Button_PCF, "PCF-Datei suchen");
            this.Button_PCF.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            this.Label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.ForeColor = System.Drawing.Color.Blue;
            this.Label1.Location = new System.Drawing.Point(3, 107);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(76, 13);
            this.Label1.TabIndex = 13;
            this.Label1.Text = "cc_tools®...";
            // 
            // ComboBox_MDL
            // 
            this.ComboBox_MDL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBox_MDL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox_MDL.ForeColor = System.Drawing.Color.Blue;
            this.ComboBox_MDL.FormattingEnabled = true;
            this.ComboBox_MDL.Location = new System.Drawing.Point(3, 123);
            this.ComboBox_MDL.Name = "ComboBox_MDL";
            this.ComboBox_MDL.Size = new System.Drawing.Size(111, 21);
            this.ComboBox_MDL.TabIndex = 12;
            this.ToolTip1.SetToolTip(this.ComboBox_MDL, "Liste der möglichen cc_tools Programme");
            // 
            // Button_Report
            // 
            this.Button_Report.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Report.Location = new System.Drawing.Point(3, 213);
            this.Button_Report.Name = "Button_Report";
            this.Button_Report.Size = new System.Drawing.Size(111, 24);
            this.Button_Report.TabIndex = 18;
            this.Button_Report.Text = "Protokoll...";
            this.ToolTip1.SetToolTip(this.Button_Report, "Protokolldatei wählen");
            this.Button_Report.UseVisualStyleBackColor = true;
            // 
            // CheckBox1
            // 
            this.CheckBox1.AutoSize = true;
            this.CheckBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBox1.Location = new System.Drawing.Point(0, 45);
            this.CheckBox1.Margin = new System.Windows.Forms.Padding(0);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new System.Drawing.Size(117, 20);
            this.CheckBox1.TabIndex = 19;
            this.CheckBox1.Text = "CONNECT";
            this.ToolTip1.SetToolTip(this.CheckBox1, "MicroStation Connect Edition");
            this.CheckBox1.UseVisualStyleBackColor = true;
            // 
            // TableLayoutPanel6
            // 
            this.TableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TableLayoutPanel6.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.TableLayoutPanel6.ColumnCount = 1;
            this.TableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel6.Controls.Add(this.ComboBox_MicroStation, 0, 1);
            this.TableLayoutPanel6.Controls.Add(this.TextBox_MDL_Opt, 0, 7);
            this.TableLayoutPanel6.Controls.Add(this.Label_MDL_Opt, 0, 6);
            this.TableLayoutPanel6.Controls.Add(this.TextBox_Report, 0, 9);
            this.TableLayoutPanel6.Controls.Add(this.Label_Report, 0, 8);
            this.TableLayoutPanel6.Controls.Add(this.TextBox_MDL_Keyin, 0, 5);
            this.TableLayoutPanel6.Controls.Add(this.Label_MDL_Keyin, 0, 4);
            this.TableLayoutPanel6.Controls.Add(this.Label_MicroStation, 0, 0);
            this.TableLayoutPanel6.Controls.Add(this.TextBox_MSParameter, 0, 3);
            this.TableLayoutPanel6.Controls.Add(this.Label_MSParameter, 0, 2);
            this.TableLayoutPanel6.Controls.Add(this.Label2, 0, 10);
            this.TableLayoutPanel6.Location = new System.Drawing.Point(3, 53);
            this.TableLayoutPanel6.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.TableLayoutPanel6.Name = "TableLayoutPanel6";
            this.TableLayoutPanel6.RowCount = 11;
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            this.TableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            this.TableLayoutPanel6.Size = new System.Drawing.Size(596, 284);
            this.TableLayoutPanel6.TabIndex = 23;
            // 
            // ComboBox_MicroStation
            // 
            this.ComboBox_MicroStation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ComboBox_MicroStation.FormattingEnabled = true;
            this.ComboBox_MicroStation.Location = new System.Drawing.Point(3, 18);
            this.ComboBox_MicroStation.Name = "ComboBox_MicroStation";
            this.ComboBox_MicroStation.Size = new System.Drawing.Size(590, 21);
            this.ComboBox_MicroStation.TabIndex = 3;
            this.ToolTip1.SetToolTip(this.ComboBox_MicroStation, "vollständiger Pfad der MicroStation EXE-Datei \r\n(i.allg. USTATION.EXE)");
            // 
            // TextBox_MDL_Opt
            // 
            this.TextBox_MDL_Opt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_MDL_Opt.Location = new System.Drawing.Point(3, 168);
            this.TextBox_MDL_Opt.Name = "TextBox_MDL_Opt";
            this.TextBox_MDL_Opt.Size = new System.Drawing.Size(590, 20);
            this.TextBox_MDL_Opt.TabIndex = 8;
            this.ToolTip1.SetToolTip(this.TextBox_MDL_Opt, "zusätzliche Startparameter für MDL-Programme");
            // 
            // Label_MDL_Opt
            // 
            this.Label_MDL_Opt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_MDL_Opt.AutoSize = true;
            this.Label_MDL_Opt.Location = new System.Drawing.Point(3, 152);
            this.Label_MDL_Opt.Name = "Label_MDL_Opt";
            this.Label_MDL_Opt.Size = new System.Drawing.Size(221, 13);
            this.Label_MDL_Opt.TabIndex = 7;
            this.Label_MDL_Opt.Text = "zusätzliche Parameter für das MDL-Programm";
            // 
            // TextBox_Report
            // 
            this.TextBox_Report.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_Report.Location = new System.Drawing.Point(3, 213);
            this.TextBox_Report.Name = "TextBox_Report";
            this.TextBox_Report.Size = new System.Drawing.Size(590, 20);
            this.TextBox_Report.TabIndex = 16;
            this.ToolTip1.SetToolTip(this.TextBox_Report, "Dateiname der Protokolldatei");
            // 
            // Label_Report
            // 
            this.Label_Report.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_Report.AutoSize = true;
            this.Label_Report.Location = new System.Drawing.Point(3, 197);
            this.Label_Report.Name = "Label_Report";
            this.Label_Report.Size = new System.Drawing.Size(590, 13);
            this.Label_Report.TabIndex = 15;
            this.Label_Report.Text = "Protokolldatei";
            // 
            // TextBox_MDL_Keyin
            // 
            this.TextBox_MDL_Keyin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_MDL_Keyin.Location = new System.Drawing.Point(3, 123);
            this.TextBox_MDL_Keyin.Name = "TextBox_MDL_Keyin";
            this.TextBox_MDL_Keyin.Size = new System.Drawing.Size(590, 20);
            this.TextBox_MDL_Keyin.TabIndex = 6;
            this.ToolTip1.SetToolTip(this.TextBox_MDL_Keyin, "Name des MDL Programms oder Tastatureingabe(n) getrennt durch ;\r\nWenn die Tastatu" +
        "reingabe mit * beginnt wird sie in \"einem\" Schritt abgearbeitet.\r\nAndernfalls na" +
        "cheinander.");
            // 
            // Label_MDL_Keyin
            // 
            this.Label_MDL_Keyin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_MDL_Keyin.AutoSize = true;
            this.Label_MDL_Keyin.Location = new System.Drawing.Point(3, 107);
            this.Label_MDL_Keyin.Name = "Label_MDL_Keyin";
            this.Label_MDL_Keyin.Size = new System.Drawing.Size(184, 13);
            this.Label_MDL_Keyin.TabIndex = 5;
            this.Label_MDL_Keyin.Text = "MDL-Programm oder Tastatureingabe";
            // 
            // Label_MicroStation
            // 
            this.Label_MicroStation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_MicroStation.AutoSize = true;
            this.Label_MicroStation.Location = new System.Drawing.Point(3, 2);
            this.Label_MicroStation.Name = "Label_MicroStation";
            this.Label_MicroStation.Size = new System.Drawing.Size(104, 13);
            this.Label_MicroStation.TabIndex = 2;
            this.Label_MicroStation.Text = "MicroStation Version";
            this.Label_MicroStation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBox_MSParameter
            // 
            this.TextBox_MSParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_MSParameter.Location = new System.Drawing.Point(3, 68);
            this.TextBox_MSParameter.Name = "TextBox_MSParameter";
            this.TextBox_MSParameter.Size = new System.Drawing.Size(590, 20);
            this.TextBox_MSParameter.TabIndex = 4;
            this.ToolTip1.SetToolTip(this.TextBox_MSParameter, "Statparameter für MicroStation\r\nz.B.:  \r\n-wuUCF\r\n-wpPCF\r\n");
            // 
            // Label_MSParameter
            // 
            this.Label_MSParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_MSParameter.AutoSize = true;
            this.Label_MSParameter.Location = new System.Drawing.Point(3, 52);
            this.Label_MSParameter.Name = "Label_MSParameter";
            this.Label_MSParameter.Size = new System.Drawing.Size(156, 13);
            this.Label_MSParameter.TabIndex = 3;
            this.Label_MSParameter.Text = "Startparameter für MicroStation:";
            // 
            // Label_Variante
            // 
            this.Label_Variante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Label_Variante.AutoSize = true;
            this.Label_Variante.Location = new System.Drawing.Point(3, 7);
            this.Label_Variante.Name = "Label_Variante";
            this.Label_Variante.Size = new System.Drawing.Size(49, 13);
            this.Label_Variante.TabIndex = 24;
            this.Label_Variante.Text = "Variante:";
            // 
            // ComboBox_Variante
            // 
            this.ComboBox_Variante.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox_Variante.ForeColor = System.Drawing.Color.Blue;
            this.ComboBox_Variante.FormattingEnabled = true;
            this.ComboBox_Variante.Location = new System.Drawing.Point(3, 23);
            this.ComboBox_Variante.Name = "ComboBox_Variante";
            this.ComboBox_Variante.Size = new System.Drawing.Size(593, 24);
            this.ComboBox_Variante.TabIndex = 25;
            // 
            // CheckBox_Settings
            // 
            this.CheckBox_Settings.Appearance = System.Windows.Forms.Appearance.Button;
            this.CheckBox_Settings.AutoSize = true;
            this.CheckBox_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CheckBox_Settings.FlatAppearance.CheckedBackColor = System.Drawing.Color.Gray;
            this.CheckBox_Settings.Location = new System.Drawing.Point(602, 23);
            this.CheckBox_Settings.Name = "CheckBox_Settings";
            this.CheckBox_Settings.Size = new System.Drawing.Size(114, 24);
            this.CheckBox_Settings.TabIndex = 26;
            this.CheckBox_Settings.Text = "Einstellungen vvv";
            this.ToolTip1.SetToolTip(this.CheckBox_Settings, "Einstellungen der Variante zeigen");
            this.CheckBox_Settings.UseVisualStyleBackColor = true;
            // 
            // DirectorySearcher1
            // 
            this.DirectorySearcher1.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.DirectorySearcher1.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.DirectorySearcher1.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // UC_NorvidexStatusBar1
            // 
            this.UC_NorvidexStatusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UC_NorvidexStatusBar1.HandleLinksAutomatically = false;
            this.UC_NorvidexStatusBar1.HideDefaultComponents = false;
            this.UC_NorvidexStatusBar1.Location = new System.Drawing.Point(0, 740);
            this.UC_NorvidexStatusBar1.MessageIconSize = 25;
            this.UC_NorvidexStatusBar1.Name = "UC_NorvidexStatusBar1";
            this.UC_NorvidexStatusBar1.ShowAllMessageSortOrder = calmeno.NorvidexControls.NorvidexStatusBar.SortOrder.Ascending;
            this.UC_NorvidexStatusBar1.ShowExceptions = false;
            this.UC_NorvidexStatusBar1.ShowGroups = false;
            this.UC_NorvidexStatusBar1.ShowMessageIcon = true;
            this.UC_NorvidexStatusBar1.ShowMessageStyle = calmeno.NorvidexControls.NorvidexStatusBar.MessageStyle.ShowSingle;
            this.UC_NorvidexStatusBar1.ShowMessageStyleInContextMenu = false;
            this.UC_NorvidexStatusBar1.ShowProgressBar = true;
            this.UC_NorvidexStatusBar1.Size = new System.Drawing.Size(719, 50);
            this.UC_NorvidexStatusBar1.TabIndex = 3;
            // 
            // DirectorySearcher2
            // 
            this.DirectorySearcher2.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.DirectorySearcher2.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.DirectorySearcher2.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // Button_Save
            // 
            this.Button_Save.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Button_Save.Location = new System.Drawing.Point(3, 243);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(111, 38);
            this.Button_Save.TabIndex = 20;
            this.Button_Save.Text = "Einstellungen speichern";
            this.ToolTip1.SetToolTip(this.Button_Save, "Die Einstellungen der aktuellen Variante werden in die INI gespeichert");
            this.Button_Save.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.ForeColor = System.Drawing.Color.Blue;
            this.Label2.Location = new System.Drawing.Point(3, 240);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(590, 44);
            this.Label2.TabIndex = 17;
            this.Label2.Text = "Die Einstellungen müssen gespeichert werden bevor Dateien zur Bearbeitung hinzugef" +
    "ügt werden";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Label3.Location = new System.Drawing.Point(3, 347);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(593, 13);
            this.Label3.TabIndex = 27;
            this.Label3.Text = "Report - Protokolldatei:";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Label4.Location = new System.Drawing.Point(602, 347);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(114, 13);
            this.Label4.TabIndex = 28;
            this.Label4.Text = "Report";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Label5.Location = new System.Drawing.Point(3, 2);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(111, 13);
            this.Label5.TabIndex = 21;
            this.Label5.Text = "Einstellungen";
            // 
            // Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 790);
            this.Controls.Add(this.TableLayoutPanel1);
            this.Controls.Add(this.UC_NorvidexStatusBar1);
            this.Controls.Add(this.MenuStrip1);
            this.MainMenuStrip = this.MenuStrip1;
            this.MinimumSize = new System.Drawing.Size(500, 600);
            this.Name = "Form";
            this.Text = "cc_batch - MicroStation";
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.TableLayoutPanel2.ResumeLayout(false);
            this.TableLayoutPanel2.PerformLayout();
            this.TableLayoutPanel4.ResumeLayout(false);
            this.TableLayoutPanel5.ResumeLayout(false);
            this.TableLayoutPanel5.PerformLayout();
            this.TableLayoutPanel3.ResumeLayout(false);
            this.TableLayoutPanel6.ResumeLayout(false);
            this.TableLayoutPanel6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal virtual calmeno.NorvidexControls.NorvidexMenuStrip MenuStrip1 { get; set; }
        internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem1 { get; set; }
        internal virtual System.Windows.Forms.OpenFileDialog OpenFileDialog1 { get; set; }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel1 { get; set; }
        internal virtual System.Windows.Forms.Label Label_MicroStation { get; set; }
        internal virtual System.Windows.Forms.ToolStripMenuItem InfoToolStripMenuItem
        {
            get
            {
                return _InfoToolStripMenuItem;
            }

            set
            {
                System.EventHandler obj = this.InfoToolStripMenuItem_Click;
                if (this._InfoToolStripMenuItem != null)
                {
                    this._InfoToolStripMenuItem.Click -= obj;
                }
                this._InfoToolStripMenuItem = value;
                if (this._InfoToolStripMenuItem != null)
                {
                    this._InfoToolStripMenuItem.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label_MSParameter { get; set; }
        internal virtual System.Windows.Forms.TextBox TextBox_MSParameter { get; set; }
        internal virtual System.Windows.Forms.Label Label_MDL_Keyin { get; set; }
        internal virtual System.Windows.Forms.TextBox TextBox_MDL_Keyin { get; set; }
        internal virtual System.Windows.Forms.Label Label_MDL_Opt { get; set; }
        internal virtual System.Windows.Forms.TextBox TextBox_MDL_Opt { get; set; }
        internal virtual System.Windows.Forms.Label Label_DGNs { get; set; }
        internal virtual System.Windows.Forms.ToolStripMenuItem KonfigurationSpeichernToolStripMenuItem
        {
            get
            {
                return _KonfigurationSpeichernToolStripMenuItem;
            }

            set
            {
                System.EventHandler obj = this.KonfigurationSpeichernToolStripMenuItem_Click;
                if (this._KonfigurationSpeichernToolStripMenuItem != null)
                {
                    this._KonfigurationSpeichernToolStripMenuItem.Click -= obj;
                }
                this._KonfigurationSpeichernToolStripMenuItem = value;
                if (this._KonfigurationSpeichernToolStripMenuItem != null)
                {
                    this._KonfigurationSpeichernToolStripMenuItem.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.ToolStripMenuItem KonfigurationLesenToolStripMenuItem
        {
            get
            {
                return _KonfigurationLesenToolStripMenuItem;
            }

            set
            {
                System.EventHandler obj = this.KonfigurationLesenToolStripMenuItem_Click;
                if (this._KonfigurationLesenToolStripMenuItem != null)
                {
                    this._KonfigurationLesenToolStripMenuItem.Click -= obj;
                }
                this._KonfigurationLesenToolStripMenuItem = value;
                if (this._KonfigurationLesenToolStripMenuItem != null)
                {
                    this._KonfigurationLesenToolStripMenuItem.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.SaveFileDialog SaveFileDialog1 { get; set; }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel2
        {
            get
            {
                return _TableLayoutPanel2;
            }

            set
            {
                System.Windows.Forms.PaintEventHandler obj = this.TableLayoutPanel2_Paint;
                if (this._TableLayoutPanel2 != null)
                {
                    this._TableLayoutPanel2.Paint -= obj;
                }
                this._TableLayoutPanel2 = value;
                if (this._TableLayoutPanel2 != null)
                {
                    this._TableLayoutPanel2.Paint += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button_Start
        {
            get
            {
                return _Button_Start;
            }

            set
            {
                System.EventHandler obj = this.Button2_Click;
                if (this._Button_Start != null)
                {
                    this._Button_Start.Click -= obj;
                }
                this._Button_Start = value;
                if (this._Button_Start != null)
                {
                    this._Button_Start.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button_DGN_add
        {
            get
            {
                return _Button_DGN_add;
            }

            set
            {
                System.EventHandler obj = this.Button3_Click;
                if (this._Button_DGN_add != null)
                {
                    this._Button_DGN_add.Click -= obj;
                }
                this._Button_DGN_add = value;
                if (this._Button_DGN_add != null)
                {
                    this._Button_DGN_add.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.ComboBox ComboBox_MDL
        {
            get
            {
                return _ComboBox_MDL;
            }

            set
            {
                System.EventHandler obj = this.ComboBox_MDL_SelectedIndexChanged;
                if (this._ComboBox_MDL != null)
                {
                    this._ComboBox_MDL.SelectedIndexChanged -= obj;
                }
                this._ComboBox_MDL = value;
                if (this._ComboBox_MDL != null)
                {
                    this._ComboBox_MDL.SelectedIndexChanged += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label1 { get; set; }
        internal virtual System.Windows.Forms.Button Button_UCF
        {
            get
            {
                return _Button_UCF;
            }

            set
            {
                System.EventHandler obj = this.Button_UCF_Click;
                if (this._Button_UCF != null)
                {
                    this._Button_UCF.Click -= obj;
                }
                this._Button_UCF = value;
                if (this._Button_UCF != null)
                {
                    this._Button_UCF.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel3 { get; set; }
        internal virtual System.Windows.Forms.Button Button_PCF
        {
            get
            {
                return _Button_PCF;
            }

            set
            {
                System.EventHandler obj = this.Button_PCF_Click;
                if (this._Button_PCF != null)
                {
                    this._Button_PCF.Click -= obj;
                }
                this._Button_PCF = value;
                if (this._Button_PCF != null)
                {
                    this._Button_PCF.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label_Report { get; set; }
        internal virtual System.Windows.Forms.TextBox TextBox_Report { get; set; }
        internal virtual System.Windows.Forms.ListBox ListBox_Report { get; set; }
        internal virtual System.Windows.Forms.Button Button_Report
        {
            get
            {
                return _Button_Report;
            }

            set
            {
                System.EventHandler obj = this.Button_Report_Click;
                if (this._Button_Report != null)
                {
                    this._Button_Report.Click -= obj;
                }
                this._Button_Report = value;
                if (this._Button_Report != null)
                {
                    this._Button_Report.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button_Clear
        {
            get
            {
                return _Button_Clear;
            }

            set
            {
                System.EventHandler obj = this.Button_Clear_Click;
                if (this._Button_Clear != null)
                {
                    this._Button_Clear.Click -= obj;
                }
                this._Button_Clear = value;
                if (this._Button_Clear != null)
                {
                    this._Button_Clear.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label_Liste { get; set; }
        internal virtual System.Windows.Forms.Button Button_DIR
        {
            get
            {
                return _Button_DIR;
            }

            set
            {
                System.EventHandler obj = this.Button_DIR_Click;
                if (this._Button_DIR != null)
                {
                    this._Button_DIR.Click -= obj;
                }
                this._Button_DIR = value;
                if (this._Button_DIR != null)
                {
                    this._Button_DIR.Click += obj;
                }
            }
        }
        internal virtual System.DirectoryServices.DirectorySearcher DirectorySearcher1 { get; set; }
        internal virtual System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1 { get; set; }
        internal virtual System.Windows.Forms.ToolTip ToolTip1 { get; set; }
        internal virtual System.Windows.Forms.Button Button_ReportShow
        {
            get
            {
                return _Button_ReportShow;
            }

            set
            {
                System.EventHandler obj = this.Button_ReportShow_Click;
                if (this._Button_ReportShow != null)
                {
                    this._Button_ReportShow.Click -= obj;
                }
                this._Button_ReportShow = value;
                if (this._Button_ReportShow != null)
                {
                    this._Button_ReportShow.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel4 { get; set; }
        internal virtual System.Windows.Forms.Button Button_ReportClear
        {
            get
            {
                return _Button_ReportClear;
            }

            set
            {
                System.EventHandler obj = this.Button_ReportClear_Click;
                if (this._Button_ReportClear != null)
                {
                    this._Button_ReportClear.Click -= obj;
                }
                this._Button_ReportClear = value;
                if (this._Button_ReportClear != null)
                {
                    this._Button_ReportClear.Click += obj;
                }
            }
        }
        internal virtual calmeno.NorvidexControls.NorvidexStatusBar UC_NorvidexStatusBar1
        {
            get
            {
                return _UC_NorvidexStatusBar1;
            }

            set
            {
                System.EventHandler obj = this.UC_NorvidexStatusBar1_Load;
                if (this._UC_NorvidexStatusBar1 != null)
                {
                    this._UC_NorvidexStatusBar1.Load -= obj;
                }
                this._UC_NorvidexStatusBar1 = value;
                if (this._UC_NorvidexStatusBar1 != null)
                {
                    this._UC_NorvidexStatusBar1.Load += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem2
        {
            get
            {
                return _ToolStripMenuItem2;
            }

            set
            {
                System.EventHandler obj = this.ToolStripMenuItem2_Click;
                if (this._ToolStripMenuItem2 != null)
                {
                    this._ToolStripMenuItem2.Click -= obj;
                }
                this._ToolStripMenuItem2 = value;
                if (this._ToolStripMenuItem2 != null)
                {
                    this._ToolStripMenuItem2.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.ListView ListView1
        {
            get
            {
                return _ListView1;
            }

            set
            {
                System.EventHandler obj = this.ListView1_DoubleClick;
                System.Windows.Forms.DragEventHandler obj1 = this.ListView1_DragDrop;
                System.Windows.Forms.DragEventHandler obj2 = this.ListView1_DragEnter;
                System.EventHandler obj3 = this.ListView1_SelectedIndexChanged;
                if (this._ListView1 != null)
                {
                    this._ListView1.DoubleClick -= obj;
                    this._ListView1.DragDrop -= obj1;
                    this._ListView1.DragEnter -= obj2;
                    this._ListView1.SelectedIndexChanged -= obj3;
                }
                this._ListView1 = value;
                if (this._ListView1 != null)
                {
                    this._ListView1.DoubleClick += obj;
                    this._ListView1.DragDrop += obj1;
                    this._ListView1.DragEnter += obj2;
                    this._ListView1.SelectedIndexChanged += obj3;
                }
            }
        }
        internal virtual System.Windows.Forms.ColumnHeader Variante { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader Pfad { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader Datei { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader Unterverz { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader MicroStation { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader StartParameter { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader MDL { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader Parameter { get; set; }
        internal virtual System.Windows.Forms.ColumnHeader Protokolldatei { get; set; }
        internal virtual System.Windows.Forms.Button Button_MSCheck
        {
            get
            {
                return _Button_MSCheck;
            }

            set
            {
                System.EventHandler obj = this.Button_MSCheck_Click;
                if (this._Button_MSCheck != null)
                {
                    this._Button_MSCheck.Click -= obj;
                }
                this._Button_MSCheck = value;
                if (this._Button_MSCheck != null)
                {
                    this._Button_MSCheck.Click += obj;
                }
            }
        }
        internal virtual System.DirectoryServices.DirectorySearcher DirectorySearcher2 { get; set; }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel5 { get; set; }
        internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel6 { get; set; }
        internal virtual System.Windows.Forms.ComboBox ComboBox_MicroStation
        {
            get
            {
                return _ComboBox_MicroStation;
            }

            set
            {
                System.EventHandler obj = this.ComboBox_MicroStation_SelectedIndexChanged_1;
                if (this._ComboBox_MicroStation != null)
                {
                    this._ComboBox_MicroStation.SelectedIndexChanged -= obj;
                }
                this._ComboBox_MicroStation = value;
                if (this._ComboBox_MicroStation != null)
                {
                    this._ComboBox_MicroStation.SelectedIndexChanged += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button1
        {
            get
            {
                return _Button1;
            }

            set
            {
                System.EventHandler obj = this.Button1_Click;
                if (this._Button1 != null)
                {
                    this._Button1.Click -= obj;
                }
                this._Button1 = value;
                if (this._Button1 != null)
                {
                    this._Button1.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label_Variante { get; set; }
        internal virtual System.Windows.Forms.ComboBox ComboBox_Variante
        {
            get
            {
                return _ComboBox_Variante;
            }

            set
            {
                System.EventHandler obj = this.ComboBox_Variante_SelectedIndexChanged;
                if (this._ComboBox_Variante != null)
                {
                    this._ComboBox_Variante.SelectedIndexChanged -= obj;
                }
                this._ComboBox_Variante = value;
                if (this._ComboBox_Variante != null)
                {
                    this._ComboBox_Variante.SelectedIndexChanged += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.CheckBox CheckBox_Settings
        {
            get
            {
                return _CheckBox_Settings;
            }

            set
            {
                System.EventHandler obj = this.CheckBox_Settings_CheckedChanged;
                if (this._CheckBox_Settings != null)
                {
                    this._CheckBox_Settings.CheckedChanged -= obj;
                }
                this._CheckBox_Settings = value;
                if (this._CheckBox_Settings != null)
                {
                    this._CheckBox_Settings.CheckedChanged += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 { get; set; }
        internal virtual System.Windows.Forms.ToolStripMenuItem ÎNIToolStripMenuItem
        {
            get
            {
                return _ÎNIToolStripMenuItem;
            }

            set
            {
                System.EventHandler obj = this.ÎNIToolStripMenuItem_Click;
                if (this._ÎNIToolStripMenuItem != null)
                {
                    this._ÎNIToolStripMenuItem.Click -= obj;
                }
                this._ÎNIToolStripMenuItem = value;
                if (this._ÎNIToolStripMenuItem != null)
                {
                    this._ÎNIToolStripMenuItem.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button_Saveas
        {
            get
            {
                return _Button_Saveas;
            }

            set
            {
                System.EventHandler obj = this.Button_Saveas_Click;
                if (this._Button_Saveas != null)
                {
                    this._Button_Saveas.Click -= obj;
                }
                this._Button_Saveas = value;
                if (this._Button_Saveas != null)
                {
                    this._Button_Saveas.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.CheckBox CheckBox1
        {
            get
            {
                return _CheckBox1;
            }

            set
            {
                System.EventHandler obj = this.CheckBox1_CheckedChanged;
                if (this._CheckBox1 != null)
                {
                    this._CheckBox1.CheckedChanged -= obj;
                }
                this._CheckBox1 = value;
                if (this._CheckBox1 != null)
                {
                    this._CheckBox1.CheckedChanged += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Button Button_Save
        {
            get
            {
                return _Button_Save;
            }

            set
            {
                System.EventHandler obj = this.Button_Save_Click;
                if (this._Button_Save != null)
                {
                    this._Button_Save.Click -= obj;
                }
                this._Button_Save = value;
                if (this._Button_Save != null)
                {
                    this._Button_Save.Click += obj;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label5 { get; set; }
        internal virtual System.Windows.Forms.Label Label2 { get; set; }
        internal virtual System.Windows.Forms.Label Label3 { get; set; }
        internal virtual System.Windows.Forms.Label Label4 { get; set; }
    }
}
