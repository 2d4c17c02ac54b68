namespace norlera_NET
{
    partial class UC_kor2cad
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_kor2cad));
            this.groupBox_ImportFiles = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_ImportedFiles = new System.Windows.Forms.ListView();
            this.lV_IF_columnVariant = new System.Windows.Forms.ColumnHeader();
            this.lV_IF_columnName = new System.Windows.Forms.ColumnHeader();
            this.lV_IF_columnPath = new System.Windows.Forms.ColumnHeader();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button_LoadFile = new System.Windows.Forms.Button();
            this.button_RemoveFile = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label_Date = new System.Windows.Forms.Label();
            this.label_AdditionText = new System.Windows.Forms.Label();
            this.textBox_AdditionalText = new System.Windows.Forms.TextBox();
            this.label_Variants = new System.Windows.Forms.Label();
            this.comboBox_Variants = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new cc_interface.NorvidexMenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variantendateiLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variantendateiSpeichernUnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neueVariantendateiErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programmBeendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Start = new System.Windows.Forms.Button();
            this.groupBox_RunningPrograms = new System.Windows.Forms.GroupBox();
            this.listView_RunningPrograms = new System.Windows.Forms.ListView();
            this.lV_RP_column_Name = new System.Windows.Forms.ColumnHeader();
            this.lV_RP_column_Path = new System.Windows.Forms.ColumnHeader();
            this.groupBox_InstalledPrograms = new System.Windows.Forms.GroupBox();
            this.listView_InstalledPrograms = new System.Windows.Forms.ListView();
            this.lV_IP_column_Name = new System.Windows.Forms.ColumnHeader();
            this.lV_IP_column_Path = new System.Windows.Forms.ColumnHeader();
            this.button_MonitoredStart = new System.Windows.Forms.Button();
            this.label_StartedFrom = new System.Windows.Forms.Label();
            this.toolTipLong = new System.Windows.Forms.ToolTip(this.components);
            this.label_LoadedVariantIni = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6_VariantComboBox = new System.Windows.Forms.TableLayoutPanel();
            this.panel6_LoadedVariantText = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label_ScaleCalculated = new System.Windows.Forms.Label();
            this.checkBox_ZoomAroundLastImport = new System.Windows.Forms.CheckBox();
            this.comboBox_Scale = new System.Windows.Forms.ComboBox();
            this.label_Scale = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.richTextBox_ErrorReports = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openInTextEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsRTFFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_ImportFiles.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox_RunningPrograms.SuspendLayout();
            this.groupBox_InstalledPrograms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6_VariantComboBox.SuspendLayout();
            this.panel6_LoadedVariantText.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_ImportFiles
            // 
            this.groupBox_ImportFiles.Controls.Add(this.tableLayoutPanel3);
            this.groupBox_ImportFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_ImportFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_ImportFiles.Location = new System.Drawing.Point(3, 63);
            this.groupBox_ImportFiles.Name = "groupBox_ImportFiles";
            this.groupBox_ImportFiles.Size = new System.Drawing.Size(634, 143);
            this.groupBox_ImportFiles.TabIndex = 2;
            this.groupBox_ImportFiles.TabStop = false;
            this.groupBox_ImportFiles.Text = "Import Dateiauswahl:";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel3.Controls.Add(this.listView_ImportedFiles, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(628, 124);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // listView_ImportedFiles
            // 
            this.listView_ImportedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lV_IF_columnVariant,
            this.lV_IF_columnName,
            this.lV_IF_columnPath});
            this.listView_ImportedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_ImportedFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_ImportedFiles.FullRowSelect = true;
            this.listView_ImportedFiles.HideSelection = false;
            this.listView_ImportedFiles.Location = new System.Drawing.Point(3, 3);
            this.listView_ImportedFiles.Name = "listView_ImportedFiles";
            this.listView_ImportedFiles.ShowItemToolTips = true;
            this.listView_ImportedFiles.Size = new System.Drawing.Size(517, 118);
            this.listView_ImportedFiles.TabIndex = 3;
            this.listView_ImportedFiles.UseCompatibleStateImageBehavior = false;
            this.listView_ImportedFiles.View = System.Windows.Forms.View.Details;
            this.listView_ImportedFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_ImportedFiles_KeyPress);
            this.listView_ImportedFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_ImportedFiles_MouseDoubleClick);
            // 
            // lV_IF_columnVariant
            // 
            this.lV_IF_columnVariant.Text = "Variante";
            this.lV_IF_columnVariant.Width = 68;
            // 
            // lV_IF_columnName
            // 
            this.lV_IF_columnName.Text = "Dateiname";
            this.lV_IF_columnName.Width = 92;
            // 
            // lV_IF_columnPath
            // 
            this.lV_IF_columnPath.Text = "Pfad";
            this.lV_IF_columnPath.Width = 280;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.button_LoadFile);
            this.panel3.Controls.Add(this.button_RemoveFile);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(526, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(99, 118);
            this.panel3.TabIndex = 4;
            // 
            // button_LoadFile
            // 
            this.button_LoadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_LoadFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_LoadFile.Location = new System.Drawing.Point(3, 5);
            this.button_LoadFile.Name = "button_LoadFile";
            this.button_LoadFile.Size = new System.Drawing.Size(95, 23);
            this.button_LoadFile.TabIndex = 0;
            this.button_LoadFile.Text = "Datei Laden";
            this.toolTipLong.SetToolTip(this.button_LoadFile, "Lade Koordinatendatei(en) entsprechend der gewählten Variante");
            this.button_LoadFile.UseVisualStyleBackColor = true;
            this.button_LoadFile.Click += new System.EventHandler(this.button_LoadFile_Click);
            // 
            // button_RemoveFile
            // 
            this.button_RemoveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_RemoveFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_RemoveFile.Location = new System.Drawing.Point(3, 35);
            this.button_RemoveFile.Name = "button_RemoveFile";
            this.button_RemoveFile.Size = new System.Drawing.Size(94, 23);
            this.button_RemoveFile.TabIndex = 2;
            this.button_RemoveFile.Text = "Datei Entfernen";
            this.toolTipLong.SetToolTip(this.button_RemoveFile, "Entferne markierte Koordinatendatei(en) aus der Liste");
            this.button_RemoveFile.UseVisualStyleBackColor = true;
            this.button_RemoveFile.Click += new System.EventHandler(this.button_RemoveFile_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(55, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.TabIndex = 3;
            this.toolTipLong.SetToolTip(this.dateTimePicker1, resources.GetString("dateTimePicker1.ToolTip"));
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label_Date
            // 
            this.label_Date.AutoSize = true;
            this.label_Date.Location = new System.Drawing.Point(2, 6);
            this.label_Date.Name = "label_Date";
            this.label_Date.Size = new System.Drawing.Size(41, 13);
            this.label_Date.TabIndex = 4;
            this.label_Date.Text = "Datum:";
            // 
            // label_AdditionText
            // 
            this.label_AdditionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_AdditionText.AutoSize = true;
            this.label_AdditionText.Location = new System.Drawing.Point(289, 6);
            this.label_AdditionText.Name = "label_AdditionText";
            this.label_AdditionText.Size = new System.Drawing.Size(91, 13);
            this.label_AdditionText.TabIndex = 5;
            this.label_AdditionText.Text = "Zusätzlicher Text:";
            // 
            // textBox_AdditionalText
            // 
            this.textBox_AdditionalText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_AdditionalText.Location = new System.Drawing.Point(380, 6);
            this.textBox_AdditionalText.Margin = new System.Windows.Forms.Padding(0, 6, 3, 3);
            this.textBox_AdditionalText.Name = "textBox_AdditionalText";
            this.textBox_AdditionalText.Size = new System.Drawing.Size(251, 20);
            this.textBox_AdditionalText.TabIndex = 6;
            this.toolTipLong.SetToolTip(this.textBox_AdditionalText, "Zusätzlicher Text der abhängig von der Variante in ein Text-Element eingefügt wir" +
                    "d, sollte dieses die Variable _T enthalten.");
            this.textBox_AdditionalText.TextChanged += new System.EventHandler(this.textBox_AdditionalText_TextChanged);
            // 
            // label_Variants
            // 
            this.label_Variants.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_Variants.AutoSize = true;
            this.label_Variants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Variants.Location = new System.Drawing.Point(3, 7);
            this.label_Variants.Name = "label_Variants";
            this.label_Variants.Size = new System.Drawing.Size(58, 13);
            this.label_Variants.TabIndex = 7;
            this.label_Variants.Text = "Variante:";
            // 
            // comboBox_Variants
            // 
            this.comboBox_Variants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_Variants.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Variants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox_Variants.FormattingEnabled = true;
            this.comboBox_Variants.Location = new System.Drawing.Point(103, 3);
            this.comboBox_Variants.Name = "comboBox_Variants";
            this.comboBox_Variants.Size = new System.Drawing.Size(318, 21);
            this.comboBox_Variants.TabIndex = 8;
            this.toolTipLong.SetToolTip(this.comboBox_Variants, "Variante mit der die anschließend geladenen Koordinatendateien verarbeitet werden" +
                    ".");
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.propertiesToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip_cor2cad";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.variantendateiLadenToolStripMenuItem,
            this.variantendateiSpeichernUnterToolStripMenuItem,
            this.neueVariantendateiErstellenToolStripMenuItem,
            this.programmBeendenToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.fileToolStripMenuItem.Text = "Datei";
            // 
            // variantendateiLadenToolStripMenuItem
            // 
            this.variantendateiLadenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.variantendateiLadenToolStripMenuItem.Name = "variantendateiLadenToolStripMenuItem";
            this.variantendateiLadenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.variantendateiLadenToolStripMenuItem.Text = "Variantendatei laden";
            this.variantendateiLadenToolStripMenuItem.Click += new System.EventHandler(this.variantendateiLadenToolStripMenuItem_Click);
            // 
            // variantendateiSpeichernUnterToolStripMenuItem
            // 
            this.variantendateiSpeichernUnterToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.variantendateiSpeichernUnterToolStripMenuItem.Name = "variantendateiSpeichernUnterToolStripMenuItem";
            this.variantendateiSpeichernUnterToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.variantendateiSpeichernUnterToolStripMenuItem.Text = "Variantendatei speichern unter";
            this.variantendateiSpeichernUnterToolStripMenuItem.Click += new System.EventHandler(this.variantendateiSpeichernUnterToolStripMenuItem_Click);
            // 
            // neueVariantendateiErstellenToolStripMenuItem
            // 
            this.neueVariantendateiErstellenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.neueVariantendateiErstellenToolStripMenuItem.Name = "neueVariantendateiErstellenToolStripMenuItem";
            this.neueVariantendateiErstellenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.neueVariantendateiErstellenToolStripMenuItem.Text = "Neue Variantendatei erstellen";
            this.neueVariantendateiErstellenToolStripMenuItem.Click += new System.EventHandler(this.neueVariantendateiErstellenToolStripMenuItem_Click);
            // 
            // programmBeendenToolStripMenuItem
            // 
            this.programmBeendenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.programmBeendenToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.programmBeendenToolStripMenuItem.Name = "programmBeendenToolStripMenuItem";
            this.programmBeendenToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.programmBeendenToolStripMenuItem.Text = "Programm Beenden";
            this.programmBeendenToolStripMenuItem.Click += new System.EventHandler(this.programmBeendenToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(93, 20);
            this.propertiesToolStripMenuItem.Text = "Eigenschaften";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.infoToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // button_Start
            // 
            this.button_Start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Start.Location = new System.Drawing.Point(158, 1);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(90, 36);
            this.button_Start.TabIndex = 10;
            this.button_Start.Text = "Start";
            this.toolTipLong.SetToolTip(this.button_Start, "Verarbeite Koordinatendateien und füge Punkte in die aktuell offene CAD Zeichnung" +
                    " ein.");
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // groupBox_RunningPrograms
            // 
            this.groupBox_RunningPrograms.Controls.Add(this.listView_RunningPrograms);
            this.groupBox_RunningPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_RunningPrograms.Location = new System.Drawing.Point(3, 326);
            this.groupBox_RunningPrograms.Name = "groupBox_RunningPrograms";
            this.groupBox_RunningPrograms.Size = new System.Drawing.Size(634, 132);
            this.groupBox_RunningPrograms.TabIndex = 11;
            this.groupBox_RunningPrograms.TabStop = false;
            this.groupBox_RunningPrograms.Text = "Laufende CAD Programme";
            // 
            // listView_RunningPrograms
            // 
            this.listView_RunningPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lV_RP_column_Name,
            this.lV_RP_column_Path});
            this.listView_RunningPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_RunningPrograms.FullRowSelect = true;
            this.listView_RunningPrograms.HideSelection = false;
            this.listView_RunningPrograms.Location = new System.Drawing.Point(3, 16);
            this.listView_RunningPrograms.Name = "listView_RunningPrograms";
            this.listView_RunningPrograms.Size = new System.Drawing.Size(628, 113);
            this.listView_RunningPrograms.TabIndex = 0;
            this.toolTipLong.SetToolTip(this.listView_RunningPrograms, "Liste der gerade laufenden MicroStation und AutoCAD Programme.");
            this.listView_RunningPrograms.UseCompatibleStateImageBehavior = false;
            this.listView_RunningPrograms.View = System.Windows.Forms.View.Details;
            // 
            // lV_RP_column_Name
            // 
            this.lV_RP_column_Name.Text = "Name";
            this.lV_RP_column_Name.Width = 178;
            // 
            // lV_RP_column_Path
            // 
            this.lV_RP_column_Path.Text = "Pfad";
            this.lV_RP_column_Path.Width = 367;
            // 
            // groupBox_InstalledPrograms
            // 
            this.groupBox_InstalledPrograms.Controls.Add(this.listView_InstalledPrograms);
            this.groupBox_InstalledPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_InstalledPrograms.Location = new System.Drawing.Point(3, 464);
            this.groupBox_InstalledPrograms.Name = "groupBox_InstalledPrograms";
            this.groupBox_InstalledPrograms.Size = new System.Drawing.Size(634, 122);
            this.groupBox_InstalledPrograms.TabIndex = 12;
            this.groupBox_InstalledPrograms.TabStop = false;
            this.groupBox_InstalledPrograms.Text = "Installierte CAD Programme";
            // 
            // listView_InstalledPrograms
            // 
            this.listView_InstalledPrograms.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lV_IP_column_Name,
            this.lV_IP_column_Path});
            this.listView_InstalledPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_InstalledPrograms.FullRowSelect = true;
            this.listView_InstalledPrograms.HideSelection = false;
            this.listView_InstalledPrograms.Location = new System.Drawing.Point(3, 16);
            this.listView_InstalledPrograms.MultiSelect = false;
            this.listView_InstalledPrograms.Name = "listView_InstalledPrograms";
            this.listView_InstalledPrograms.Size = new System.Drawing.Size(628, 103);
            this.listView_InstalledPrograms.TabIndex = 0;
            this.toolTipLong.SetToolTip(this.listView_InstalledPrograms, "Liste der auf diesem PC installierten MicroStation und AutoCAD Programme.");
            this.listView_InstalledPrograms.UseCompatibleStateImageBehavior = false;
            this.listView_InstalledPrograms.View = System.Windows.Forms.View.Details;
            // 
            // lV_IP_column_Name
            // 
            this.lV_IP_column_Name.Text = "Name";
            this.lV_IP_column_Name.Width = 178;
            // 
            // lV_IP_column_Path
            // 
            this.lV_IP_column_Path.Text = "Pfad";
            this.lV_IP_column_Path.Width = 367;
            // 
            // button_MonitoredStart
            // 
            this.button_MonitoredStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_MonitoredStart.Location = new System.Drawing.Point(63, 1);
            this.button_MonitoredStart.Name = "button_MonitoredStart";
            this.button_MonitoredStart.Size = new System.Drawing.Size(90, 36);
            this.button_MonitoredStart.TabIndex = 13;
            this.button_MonitoredStart.Text = "Überwachter Start";
            this.toolTipLong.SetToolTip(this.button_MonitoredStart, "Verarbeite Koordinatendateien und überwache das Einfügen der Punkte in die aktuel" +
                    "l offene CAD Zeichnung.");
            this.button_MonitoredStart.UseVisualStyleBackColor = true;
            this.button_MonitoredStart.Click += new System.EventHandler(this.button_MonitoredStart_Click);
            // 
            // label_StartedFrom
            // 
            this.label_StartedFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_StartedFrom.Location = new System.Drawing.Point(2, 2);
            this.label_StartedFrom.Name = "label_StartedFrom";
            this.label_StartedFrom.Size = new System.Drawing.Size(200, 15);
            this.label_StartedFrom.TabIndex = 14;
            this.label_StartedFrom.Text = "Gestartet von";
            this.label_StartedFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // toolTipLong
            // 
            this.toolTipLong.AutoPopDelay = 30000;
            this.toolTipLong.InitialDelay = 100;
            this.toolTipLong.ReshowDelay = 10;
            // 
            // label_LoadedVariantIni
            // 
            this.label_LoadedVariantIni.Location = new System.Drawing.Point(3, 5);
            this.label_LoadedVariantIni.Name = "label_LoadedVariantIni";
            this.label_LoadedVariantIni.Size = new System.Drawing.Size(2000, 15);
            this.label_LoadedVariantIni.TabIndex = 15;
            this.label_LoadedVariantIni.Text = "Geladene Varianten ini:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(103, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 30);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_InstalledPrograms, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_ImportFiles, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_RunningPrograms, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(640, 589);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(634, 54);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6_VariantComboBox, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel6_LoadedVariantText, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(424, 54);
            this.tableLayoutPanel5.TabIndex = 16;
            // 
            // tableLayoutPanel6_VariantComboBox
            // 
            this.tableLayoutPanel6_VariantComboBox.ColumnCount = 2;
            this.tableLayoutPanel6_VariantComboBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel6_VariantComboBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6_VariantComboBox.Controls.Add(this.label_Variants, 0, 0);
            this.tableLayoutPanel6_VariantComboBox.Controls.Add(this.comboBox_Variants, 1, 0);
            this.tableLayoutPanel6_VariantComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6_VariantComboBox.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel6_VariantComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6_VariantComboBox.Name = "tableLayoutPanel6_VariantComboBox";
            this.tableLayoutPanel6_VariantComboBox.RowCount = 1;
            this.tableLayoutPanel6_VariantComboBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6_VariantComboBox.Size = new System.Drawing.Size(424, 27);
            this.tableLayoutPanel6_VariantComboBox.TabIndex = 17;
            // 
            // panel6_LoadedVariantText
            // 
            this.panel6_LoadedVariantText.Controls.Add(this.label_LoadedVariantIni);
            this.panel6_LoadedVariantText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6_LoadedVariantText.Location = new System.Drawing.Point(0, 0);
            this.panel6_LoadedVariantText.Margin = new System.Windows.Forms.Padding(0);
            this.panel6_LoadedVariantText.Name = "panel6_LoadedVariantText";
            this.panel6_LoadedVariantText.Size = new System.Drawing.Size(424, 27);
            this.panel6_LoadedVariantText.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_StartedFrom);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(427, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(204, 48);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel4.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.textBox_AdditionalText, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.richTextBox_ErrorReports, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 212);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(634, 108);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label_ScaleCalculated);
            this.panel4.Controls.Add(this.checkBox_ZoomAroundLastImport);
            this.panel4.Controls.Add(this.comboBox_Scale);
            this.panel4.Controls.Add(this.label_Scale);
            this.panel4.Controls.Add(this.label_Date);
            this.panel4.Controls.Add(this.dateTimePicker1);
            this.panel4.Controls.Add(this.label_AdditionText);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 3);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(380, 53);
            this.panel4.TabIndex = 0;
            // 
            // label_ScaleCalculated
            // 
            this.label_ScaleCalculated.AutoSize = true;
            this.label_ScaleCalculated.Location = new System.Drawing.Point(120, 35);
            this.label_ScaleCalculated.Name = "label_ScaleCalculated";
            this.label_ScaleCalculated.Size = new System.Drawing.Size(13, 13);
            this.label_ScaleCalculated.TabIndex = 9;
            this.label_ScaleCalculated.Text = "=";
            // 
            // checkBox_ZoomAroundLastImport
            // 
            this.checkBox_ZoomAroundLastImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.checkBox_ZoomAroundLastImport.AutoSize = true;
            this.checkBox_ZoomAroundLastImport.Location = new System.Drawing.Point(240, 30);
            this.checkBox_ZoomAroundLastImport.Name = "checkBox_ZoomAroundLastImport";
            this.checkBox_ZoomAroundLastImport.Size = new System.Drawing.Size(137, 17);
            this.checkBox_ZoomAroundLastImport.TabIndex = 8;
            this.checkBox_ZoomAroundLastImport.Text = "Zoom auf letzten Import";
            this.checkBox_ZoomAroundLastImport.UseVisualStyleBackColor = true;
            this.checkBox_ZoomAroundLastImport.CheckedChanged += new System.EventHandler(this.checkBox_ZoomAroundLastImport_CheckedChanged);
            // 
            // comboBox_Scale
            // 
            this.comboBox_Scale.FormattingEnabled = true;
            this.comboBox_Scale.Location = new System.Drawing.Point(55, 30);
            this.comboBox_Scale.Name = "comboBox_Scale";
            this.comboBox_Scale.Size = new System.Drawing.Size(60, 21);
            this.comboBox_Scale.TabIndex = 7;
            this.comboBox_Scale.TextChanged += new System.EventHandler(this.comboBox_Scale_TextChanged);
            // 
            // label_Scale
            // 
            this.label_Scale.AutoSize = true;
            this.label_Scale.Location = new System.Drawing.Point(2, 35);
            this.label_Scale.Name = "label_Scale";
            this.label_Scale.Size = new System.Drawing.Size(51, 13);
            this.label_Scale.TabIndex = 6;
            this.label_Scale.Text = "Maßstab:";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.button_MonitoredStart);
            this.panel5.Controls.Add(this.button_Start);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(383, 62);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(248, 43);
            this.panel5.TabIndex = 7;
            // 
            // richTextBox_ErrorReports
            // 
            this.richTextBox_ErrorReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox_ErrorReports.Location = new System.Drawing.Point(3, 62);
            this.richTextBox_ErrorReports.Name = "richTextBox_ErrorReports";
            this.richTextBox_ErrorReports.Size = new System.Drawing.Size(374, 43);
            this.richTextBox_ErrorReports.TabIndex = 8;
            this.richTextBox_ErrorReports.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openInTextEditorToolStripMenuItem,
            this.saveAsRTFFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(193, 48);
            // 
            // openInTextEditorToolStripMenuItem
            // 
            this.openInTextEditorToolStripMenuItem.Name = "openInTextEditorToolStripMenuItem";
            this.openInTextEditorToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.openInTextEditorToolStripMenuItem.Text = "Im TextEditor öffnen";
            this.openInTextEditorToolStripMenuItem.Click += new System.EventHandler(this.openInTextEditorToolStripMenuItem_Click);
            // 
            // saveAsRTFFileToolStripMenuItem
            // 
            this.saveAsRTFFileToolStripMenuItem.Name = "saveAsRTFFileToolStripMenuItem";
            this.saveAsRTFFileToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.saveAsRTFFileToolStripMenuItem.Text = "Als .rtf Datei speichern";
            this.saveAsRTFFileToolStripMenuItem.Click += new System.EventHandler(this.saveAsRTFFileToolStripMenuItem_Click);
            // 
            // UC_kor2cad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.MinimumSize = new System.Drawing.Size(640, 320);
            this.Name = "UC_kor2cad";
            this.Size = new System.Drawing.Size(640, 613);
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.groupBox_ImportFiles.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_RunningPrograms.ResumeLayout(false);
            this.groupBox_InstalledPrograms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6_VariantComboBox.ResumeLayout(false);
            this.tableLayoutPanel6_VariantComboBox.PerformLayout();
            this.panel6_LoadedVariantText.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_ImportFiles;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.Label label_AdditionText;
        private System.Windows.Forms.TextBox textBox_AdditionalText;
        private System.Windows.Forms.Label label_Variants;
        private System.Windows.Forms.ComboBox comboBox_Variants;
        private cc_interface.NorvidexMenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.GroupBox groupBox_RunningPrograms;
        private System.Windows.Forms.GroupBox groupBox_InstalledPrograms;
        private System.Windows.Forms.ListView listView_InstalledPrograms;
        private System.Windows.Forms.ColumnHeader lV_IP_column_Name;
        private System.Windows.Forms.ColumnHeader lV_IP_column_Path;
        private System.Windows.Forms.ListView listView_RunningPrograms;
        private System.Windows.Forms.ColumnHeader lV_RP_column_Name;
        private System.Windows.Forms.ColumnHeader lV_RP_column_Path;
        private System.Windows.Forms.ListView listView_ImportedFiles;
        private System.Windows.Forms.ColumnHeader lV_IF_columnName;
        private System.Windows.Forms.ColumnHeader lV_IF_columnVariant;
        private System.Windows.Forms.ColumnHeader lV_IF_columnPath;
        private System.Windows.Forms.Button button_MonitoredStart;
        private System.Windows.Forms.Label label_StartedFrom;
        private System.Windows.Forms.ToolTip toolTipLong;
        private System.Windows.Forms.ToolStripMenuItem variantendateiLadenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neueVariantendateiErstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programmBeendenToolStripMenuItem;
        private System.Windows.Forms.Label label_LoadedVariantIni;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button button_LoadFile;
        private System.Windows.Forms.Button button_RemoveFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RichTextBox richTextBox_ErrorReports;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openInTextEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsRTFFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem variantendateiSpeichernUnterToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBox_Scale;
        private System.Windows.Forms.Label label_Scale;
        private System.Windows.Forms.CheckBox checkBox_ZoomAroundLastImport;
        private System.Windows.Forms.Label label_ScaleCalculated;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel6_LoadedVariantText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6_VariantComboBox;
    }
}
