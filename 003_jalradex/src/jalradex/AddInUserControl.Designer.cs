namespace jalradex
{
    public partial class AddInUserControl : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel_Top = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel_PointList = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridView_Points = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.A = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.R = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.H = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Z = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.W = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hinweis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Zusatz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Modell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Zeichnung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel_TopParameter = new System.Windows.Forms.TableLayoutPanel();
            this.label_Point = new System.Windows.Forms.Label();
            this.textBox_Point = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_Select = new System.Windows.Forms.CheckBox();
            this.checkBox_Zoom = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_Info = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowAll = new System.Windows.Forms.CheckBox();
            this.checkBox_PointsModelsVisible = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton_N = new System.Windows.Forms.RadioButton();
            this.radioButton_A = new System.Windows.Forms.RadioButton();
            this.button_filtern = new System.Windows.Forms.Button();
            this.buttonKorrektur = new System.Windows.Forms.Button();
            this.checkBox_ColFit = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_PointDataVisible = new System.Windows.Forms.CheckBox();
            this.button_ac = new System.Windows.Forms.Button();
            this.button_measure = new System.Windows.Forms.Button();
            this.button_xy = new System.Windows.Forms.Button();
            this.button_area = new System.Windows.Forms.Button();
            this.button_choose = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.button_rhz_dat = new System.Windows.Forms.Button();
            this.button_dat_rhz = new System.Windows.Forms.Button();
            this.button_up = new System.Windows.Forms.Button();
            this.button_down = new System.Windows.Forms.Button();
            this.menuStrip_PointList = new System.Windows.Forms.MenuStrip();
            this.listeLeerenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteSuchenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteIdentifizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuerPunktToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pktErsetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteSammelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteExportierenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanelinModels = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox_Models = new System.Windows.Forms.ListBox();
            this.comboBox_Models = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.button_in_Model = new System.Windows.Forms.Button();
            this.radioButtonCopy = new System.Windows.Forms.RadioButton();
            this.radioButtonMove = new System.Windows.Forms.RadioButton();
            this.checkBoxCopyMoveWithGG = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonModelsScan = new System.Windows.Forms.Button();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel_PointData = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox_PoinData = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_PointInfos = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox_PointInfos = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_Y = new System.Windows.Forms.TextBox();
            this.label_Y = new System.Windows.Forms.Label();
            this.textBox_K = new System.Windows.Forms.TextBox();
            this.label_K = new System.Windows.Forms.Label();
            this.textBox_J = new System.Windows.Forms.TextBox();
            this.label_J = new System.Windows.Forms.Label();
            this.textBox_I = new System.Windows.Forms.TextBox();
            this.label_I = new System.Windows.Forms.Label();
            this.textBox_G = new System.Windows.Forms.TextBox();
            this.label_G = new System.Windows.Forms.Label();
            this.textBox_U = new System.Windows.Forms.TextBox();
            this.label_U = new System.Windows.Forms.Label();
            this.textBox_F = new System.Windows.Forms.TextBox();
            this.label_F = new System.Windows.Forms.Label();
            this.textBox_T = new System.Windows.Forms.TextBox();
            this.label_T = new System.Windows.Forms.Label();
            this.textBox_E = new System.Windows.Forms.TextBox();
            this.label_E = new System.Windows.Forms.Label();
            this.textBox_S = new System.Windows.Forms.TextBox();
            this.label_S = new System.Windows.Forms.Label();
            this.textBox_D = new System.Windows.Forms.TextBox();
            this.label_D = new System.Windows.Forms.Label();
            this.textBox_Q = new System.Windows.Forms.TextBox();
            this.label_Q = new System.Windows.Forms.Label();
            this.textBox_C = new System.Windows.Forms.TextBox();
            this.label_C = new System.Windows.Forms.Label();
            this.textBox_O = new System.Windows.Forms.TextBox();
            this.label_O = new System.Windows.Forms.Label();
            this.textBox_B = new System.Windows.Forms.TextBox();
            this.label_B = new System.Windows.Forms.Label();
            this.textBox_M = new System.Windows.Forms.TextBox();
            this.label_M = new System.Windows.Forms.Label();
            this.label_Z = new System.Windows.Forms.Label();
            this.textBox_L = new System.Windows.Forms.TextBox();
            this.label_L = new System.Windows.Forms.Label();
            this.label_H = new System.Windows.Forms.Label();
            this.textBox_P = new System.Windows.Forms.TextBox();
            this.label_P = new System.Windows.Forms.Label();
            this.label_R = new System.Windows.Forms.Label();
            this.label_N = new System.Windows.Forms.Label();
            this.textBox_N = new System.Windows.Forms.TextBox();
            this.label_A = new System.Windows.Forms.Label();
            this.textBox_A = new System.Windows.Forms.TextBox();
            this.textBox_R = new System.Windows.Forms.TextBox();
            this.textBox_H = new System.Windows.Forms.TextBox();
            this.textBox_Z = new System.Windows.Forms.TextBox();
            this.textBox_V = new System.Windows.Forms.TextBox();
            this.label_V = new System.Windows.Forms.Label();
            this.label_W = new System.Windows.Forms.Label();
            this.textBox_W = new System.Windows.Forms.TextBox();
            this.label_X = new System.Windows.Forms.Label();
            this.textBox_X = new System.Windows.Forms.TextBox();
            this.button_PointAction = new System.Windows.Forms.Button();
            this.button_PointAction2 = new System.Windows.Forms.Button();
            this.label_PointId = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox_toPoint = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_toPoint = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.button_toPoint3 = new System.Windows.Forms.Button();
            this.button_toPoint2 = new System.Windows.Forms.Button();
            this.button_toPoint1 = new System.Windows.Forms.Button();
            this.groupBox_Links = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_Links = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Links3 = new System.Windows.Forms.Button();
            this.button_Links2 = new System.Windows.Forms.Button();
            this.button_Links1 = new System.Windows.Forms.Button();
            this.menuStrip_PointData = new System.Windows.Forms.MenuStrip();
            this.anzeigeDerWerteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editierenDerWerteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuenPunktMitDiesenWertenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punktSucheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punktdatenÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symbolGruppeÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datenbankToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel_Pointdata_change = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.listView_TagSets = new System.Windows.Forms.ListView();
            this.listView_AktionFields = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Desc = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Change_ok = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.button_Va = new System.Windows.Forms.Button();
            this.comboBox_tag_CHANGE_VARI = new System.Windows.Forms.ComboBox();
            this.radioButton_mark = new System.Windows.Forms.RadioButton();
            this.radioButton_all = new System.Windows.Forms.RadioButton();
            this.label_new_tipp = new System.Windows.Forms.Label();
            this.radioButton_check = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_ActionWhat = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.label_new = new System.Windows.Forms.Label();
            this.textBox_New = new System.Windows.Forms.TextBox();
            this.checkBox_New = new System.Windows.Forms.CheckBox();
            this.comboBox_New = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.button_MACRO = new System.Windows.Forms.Button();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridView_Aktionen = new System.Windows.Forms.DataGridView();
            this.Aktion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Parameter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.button_aktionUp = new System.Windows.Forms.Button();
            this.button_aktionDown = new System.Windows.Forms.Button();
            this.tableLayoutPanel_PiontCatch = new System.Windows.Forms.TableLayoutPanel();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_delAll = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Punkt = new System.Windows.Forms.ColumnHeader();
            this.XYZ = new System.Windows.Forms.ColumnHeader();
            this.checkBox_insertTop = new System.Windows.Forms.CheckBox();
            this.button_delSelected = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonPointsCollectClose = new System.Windows.Forms.Button();
            this.norvidexStatusBar = new calmeno.NorvidexControls.NorvidexStatusBar();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.norvidexMenuStrip1 = new calmeno.NorvidexControls.NorvidexMenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungsdateiLesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.programmBeendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funktionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteSuchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punktIdentifizierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuerPunktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punktErsetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteSammelninListeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteExportierenToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.punkteEinlesenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.datenbankToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.varianteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel_Top.SuspendLayout();
            this.tableLayoutPanel_PointList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Points)).BeginInit();
            this.tableLayoutPanel_TopParameter.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.menuStrip_PointList.SuspendLayout();
            this.tableLayoutPanelinModels.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel_PointData.SuspendLayout();
            this.groupBox_PoinData.SuspendLayout();
            this.tableLayoutPanel_PointInfos.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox_toPoint.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox_Links.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.menuStrip_PointData.SuspendLayout();
            this.tableLayoutPanel_Pointdata_change.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Aktionen)).BeginInit();
            this.tableLayoutPanel16.SuspendLayout();
            this.tableLayoutPanel_PiontCatch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.norvidexMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel_Main, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.norvidexStatusBar, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1417, 1275);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.ColumnCount = 2;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.splitContainer1, 1, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel_PiontCatch, 0, 0);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 2;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(1411, 1209);
            this.tableLayoutPanel_Main.TabIndex = 25;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(203, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel_Top);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel_PointData);
            this.splitContainer1.Size = new System.Drawing.Size(1205, 1183);
            this.splitContainer1.SplitterDistance = 600;
            this.splitContainer1.SplitterWidth = 10;
            this.splitContainer1.TabIndex = 27;
            // 
            // tableLayoutPanel_Top
            // 
            this.tableLayoutPanel_Top.ColumnCount = 2;
            this.tableLayoutPanel_Top.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Top.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel_Top.Controls.Add(this.tableLayoutPanel_PointList, 0, 0);
            this.tableLayoutPanel_Top.Controls.Add(this.tableLayoutPanelinModels, 1, 0);
            this.tableLayoutPanel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Top.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Top.Name = "tableLayoutPanel_Top";
            this.tableLayoutPanel_Top.RowCount = 1;
            this.tableLayoutPanel_Top.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Top.Size = new System.Drawing.Size(1205, 600);
            this.tableLayoutPanel_Top.TabIndex = 25;
            // 
            // tableLayoutPanel_PointList
            // 
            this.tableLayoutPanel_PointList.ColumnCount = 1;
            this.tableLayoutPanel_PointList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PointList.Controls.Add(this.dataGridView_Points, 0, 2);
            this.tableLayoutPanel_PointList.Controls.Add(this.tableLayoutPanel_TopParameter, 0, 0);
            this.tableLayoutPanel_PointList.Controls.Add(this.tableLayoutPanel4, 0, 3);
            this.tableLayoutPanel_PointList.Controls.Add(this.menuStrip_PointList, 0, 1);
            this.tableLayoutPanel_PointList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_PointList.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_PointList.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_PointList.Name = "tableLayoutPanel_PointList";
            this.tableLayoutPanel_PointList.RowCount = 4;
            this.tableLayoutPanel_PointList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel_PointList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PointList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PointList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PointList.Size = new System.Drawing.Size(905, 600);
            this.tableLayoutPanel_PointList.TabIndex = 25;
            // 
            // dataGridView_Points
            // 
            this.dataGridView_Points.AllowUserToAddRows = false;
            this.dataGridView_Points.AllowUserToDeleteRows = false;
            this.dataGridView_Points.AllowUserToOrderColumns = true;
            this.dataGridView_Points.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_Points.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_Points.ColumnHeadersHeight = 22;
            this.dataGridView_Points.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Points.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.N,
            this.A,
            this.Symbol,
            this.R,
            this.H,
            this.Z,
            this.W,
            this.Hinweis,
            this.Zusatz,
            this.Modell,
            this.Zeichnung,
            this.DB});
            this.dataGridView_Points.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Points.Location = new System.Drawing.Point(3, 78);
            this.dataGridView_Points.Name = "dataGridView_Points";
            this.dataGridView_Points.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Points.Size = new System.Drawing.Size(899, 489);
            this.dataGridView_Points.TabIndex = 1;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // N
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.N.DefaultCellStyle = dataGridViewCellStyle2;
            this.N.HeaderText = "N";
            this.N.Name = "N";
            // 
            // A
            // 
            this.A.HeaderText = "Punktart";
            this.A.Name = "A";
            // 
            // Symbol
            // 
            this.Symbol.HeaderText = "Symbol";
            this.Symbol.Name = "Symbol";
            // 
            // R
            // 
            this.R.HeaderText = "R";
            this.R.Name = "R";
            // 
            // H
            // 
            this.H.HeaderText = "H";
            this.H.Name = "H";
            // 
            // Z
            // 
            this.Z.HeaderText = "Z";
            this.Z.Name = "Z";
            // 
            // W
            // 
            this.W.HeaderText = "W";
            this.W.Name = "W";
            // 
            // Hinweis
            // 
            this.Hinweis.HeaderText = "Hinweise und Meldungen";
            this.Hinweis.Name = "Hinweis";
            // 
            // Zusatz
            // 
            this.Zusatz.HeaderText = "weiteres";
            this.Zusatz.Name = "Zusatz";
            // 
            // Modell
            // 
            this.Modell.HeaderText = "Modell";
            this.Modell.Name = "Modell";
            // 
            // Zeichnung
            // 
            this.Zeichnung.HeaderText = "Zeichnung";
            this.Zeichnung.Name = "Zeichnung";
            // 
            // DB
            // 
            this.DB.HeaderText = "Datenbank";
            this.DB.Name = "DB";
            // 
            // tableLayoutPanel_TopParameter
            // 
            this.tableLayoutPanel_TopParameter.ColumnCount = 9;
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_TopParameter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel_TopParameter.Controls.Add(this.label_Point, 0, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.textBox_Point, 1, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.tableLayoutPanel3, 3, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.checkBox_PointsModelsVisible, 8, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.button_filtern, 5, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.tableLayoutPanel17, 7, 0);
            this.tableLayoutPanel_TopParameter.Controls.Add(this.checkBox_ColFit, 4, 0);
            this.tableLayoutPanel_TopParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_TopParameter.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_TopParameter.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_TopParameter.Name = "tableLayoutPanel_TopParameter";
            this.tableLayoutPanel_TopParameter.RowCount = 1;
            this.tableLayoutPanel_TopParameter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_TopParameter.Size = new System.Drawing.Size(905, 45);
            this.tableLayoutPanel_TopParameter.TabIndex = 2;
            // 
            // label_Point
            // 
            this.label_Point.AutoSize = true;
            this.label_Point.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Point.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Point.ForeColor = System.Drawing.Color.Green;
            this.label_Point.Location = new System.Drawing.Point(3, 0);
            this.label_Point.Name = "label_Point";
            this.label_Point.Size = new System.Drawing.Size(124, 45);
            this.label_Point.TabIndex = 0;
            this.label_Point.Text = "N";
            this.label_Point.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.label_Point, "N");
            this.label_Point.DoubleClick += new System.EventHandler(this.label_Point_DoubleClick);
            // 
            // textBox_Point
            // 
            this.textBox_Point.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Point.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Point.Location = new System.Drawing.Point(133, 3);
            this.textBox_Point.Name = "textBox_Point";
            this.textBox_Point.Size = new System.Drawing.Size(134, 29);
            this.textBox_Point.TabIndex = 1;
            this.textBox_Point.TextChanged += new System.EventHandler(this.textBox_Point_TextChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.checkBox_Select, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBox_Zoom, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(270, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(80, 45);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // checkBox_Select
            // 
            this.checkBox_Select.AutoSize = true;
            this.checkBox_Select.Location = new System.Drawing.Point(3, 3);
            this.checkBox_Select.Name = "checkBox_Select";
            this.checkBox_Select.Size = new System.Drawing.Size(66, 16);
            this.checkBox_Select.TabIndex = 0;
            this.checkBox_Select.Text = "Auswahl";
            this.checkBox_Select.UseVisualStyleBackColor = true;
            // 
            // checkBox_Zoom
            // 
            this.checkBox_Zoom.AutoSize = true;
            this.checkBox_Zoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_Zoom.Location = new System.Drawing.Point(3, 25);
            this.checkBox_Zoom.Name = "checkBox_Zoom";
            this.checkBox_Zoom.Size = new System.Drawing.Size(74, 17);
            this.checkBox_Zoom.TabIndex = 1;
            this.checkBox_Zoom.Text = "Autozoom";
            this.checkBox_Zoom.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.checkBox_Info, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBox_ShowAll, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(350, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(80, 45);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // checkBox_Info
            // 
            this.checkBox_Info.AutoSize = true;
            this.checkBox_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_Info.ForeColor = System.Drawing.Color.Red;
            this.checkBox_Info.Location = new System.Drawing.Point(3, 3);
            this.checkBox_Info.Name = "checkBox_Info";
            this.checkBox_Info.Size = new System.Drawing.Size(74, 16);
            this.checkBox_Info.TabIndex = 0;
            this.checkBox_Info.Text = "Punktinfo";
            this.checkBox_Info.UseVisualStyleBackColor = true;
            this.checkBox_Info.Visible = false;
            // 
            // checkBox_ShowAll
            // 
            this.checkBox_ShowAll.AutoSize = true;
            this.checkBox_ShowAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_ShowAll.ForeColor = System.Drawing.Color.Red;
            this.checkBox_ShowAll.Location = new System.Drawing.Point(3, 25);
            this.checkBox_ShowAll.Name = "checkBox_ShowAll";
            this.checkBox_ShowAll.Size = new System.Drawing.Size(74, 17);
            this.checkBox_ShowAll.TabIndex = 1;
            this.checkBox_ShowAll.Text = "anzeigen";
            this.checkBox_ShowAll.UseVisualStyleBackColor = true;
            this.checkBox_ShowAll.Visible = false;
            // 
            // checkBox_PointsModelsVisible
            // 
            this.checkBox_PointsModelsVisible.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_PointsModelsVisible.AutoSize = true;
            this.checkBox_PointsModelsVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_PointsModelsVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_PointsModelsVisible.Location = new System.Drawing.Point(808, 3);
            this.checkBox_PointsModelsVisible.Name = "checkBox_PointsModelsVisible";
            this.checkBox_PointsModelsVisible.Size = new System.Drawing.Size(94, 39);
            this.checkBox_PointsModelsVisible.TabIndex = 4;
            this.checkBox_PointsModelsVisible.Text = "Punkte in \r\nModellen...";
            this.checkBox_PointsModelsVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_PointsModelsVisible.UseVisualStyleBackColor = true;
            this.checkBox_PointsModelsVisible.CheckedChanged += new System.EventHandler(this.checkBox_PointsModelsVisible_CheckedChanged);
            // 
            // button_filtern
            // 
            this.button_filtern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_filtern.Name = "button_filtern";
            this.button_filtern.TabIndex = 6;
            this.button_filtern.Text = "F";
            this.toolTip1.SetToolTip(this.button_filtern, "Liste nach dem Suchtext filtern");
            this.button_filtern.UseVisualStyleBackColor = true;
            this.button_filtern.Click += new System.EventHandler(this.button_filtern_Click);
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.ColumnCount = 1;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.Controls.Add(this.radioButton_N, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.radioButton_A, 0, 1);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel17.TabIndex = 7;
            // 
            // radioButton_N
            // 
            this.radioButton_N.AutoSize = true;
            this.radioButton_N.Checked = true;
            this.radioButton_N.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_N.Name = "radioButton_N";
            this.radioButton_N.TabIndex = 0;
            this.radioButton_N.TabStop = true;
            this.radioButton_N.Text = "Punktnummer (N)";
            this.radioButton_N.UseVisualStyleBackColor = true;
            this.radioButton_N.CheckedChanged += new System.EventHandler(this.radioButton_N_CheckedChanged);
            // 
            // radioButton_A
            // 
            this.radioButton_A.AutoSize = true;
            this.radioButton_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_A.Name = "radioButton_A";
            this.radioButton_A.TabIndex = 1;
            this.radioButton_A.Text = "Punktart (A)";
            this.radioButton_A.UseVisualStyleBackColor = true;
            this.radioButton_A.CheckedChanged += new System.EventHandler(this.radioButton_A_CheckedChanged);
            // 
            // checkBox_ColFit
            // 
            this.checkBox_ColFit.AutoSize = true;
            this.checkBox_ColFit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_ColFit.Location = new System.Drawing.Point(433, 3);
            this.checkBox_ColFit.Name = "checkBox_ColFit";
            this.checkBox_ColFit.Size = new System.Drawing.Size(114, 39);
            this.checkBox_ColFit.TabIndex = 5;
            this.checkBox_ColFit.Text = "Spalten einpassen";
            this.checkBox_ColFit.UseVisualStyleBackColor = true;
            this.checkBox_ColFit.CheckedChanged += new System.EventHandler(this.checkBox_ColFit_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 13;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.Controls.Add(this.checkBox_PointDataVisible, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_ac, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_measure, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_xy, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_area, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_choose, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_delete, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_rhz_dat, 8, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_dat_rhz, 9, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_up, 10, 0);
            this.tableLayoutPanel4.Controls.Add(this.button_down, 11, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonKorrektur, 12, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 570);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(905, 30);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // checkBox_PointDataVisible
            // 
            this.checkBox_PointDataVisible.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_PointDataVisible.AutoSize = true;
            this.checkBox_PointDataVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_PointDataVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox_PointDataVisible.Location = new System.Drawing.Point(0, 0);
            this.checkBox_PointDataVisible.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox_PointDataVisible.Name = "checkBox_PointDataVisible";
            this.checkBox_PointDataVisible.Size = new System.Drawing.Size(150, 30);
            this.checkBox_PointDataVisible.TabIndex = 0;
            this.checkBox_PointDataVisible.Text = "Punktdaten anzeigen";
            this.checkBox_PointDataVisible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_PointDataVisible.UseVisualStyleBackColor = true;
            this.checkBox_PointDataVisible.CheckedChanged += new System.EventHandler(this.checkBox_PointDataVisible_CheckedChanged);
            // 
            // button_ac
            // 
            this.button_ac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_ac.Location = new System.Drawing.Point(190, 0);
            this.button_ac.Margin = new System.Windows.Forms.Padding(0);
            this.button_ac.Name = "button_ac";
            this.button_ac.Size = new System.Drawing.Size(60, 30);
            this.button_ac.TabIndex = 1;
            this.button_ac.Text = "AC=";
            this.button_ac.UseVisualStyleBackColor = true;
            this.button_ac.Click += new System.EventHandler(this.button_ac_Click);
            // 
            // button_measure
            // 
            this.button_measure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_measure.Location = new System.Drawing.Point(250, 0);
            this.button_measure.Margin = new System.Windows.Forms.Padding(0);
            this.button_measure.Name = "button_measure";
            this.button_measure.Size = new System.Drawing.Size(60, 30);
            this.button_measure.TabIndex = 2;
            this.button_measure.Text = "Messen";
            this.button_measure.UseVisualStyleBackColor = true;
            this.button_measure.Click += new System.EventHandler(this.button_measure_Click);
            // 
            // button_xy
            // 
            this.button_xy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_xy.Location = new System.Drawing.Point(310, 0);
            this.button_xy.Margin = new System.Windows.Forms.Padding(0);
            this.button_xy.Name = "button_xy";
            this.button_xy.Size = new System.Drawing.Size(60, 30);
            this.button_xy.TabIndex = 3;
            this.button_xy.Text = "XY=";
            this.button_xy.UseVisualStyleBackColor = true;
            this.button_xy.Click += new System.EventHandler(this.button_xy_Click);
            // 
            // button_area
            // 
            this.button_area.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_area.Location = new System.Drawing.Point(370, 0);
            this.button_area.Margin = new System.Windows.Forms.Padding(0);
            this.button_area.Name = "button_area";
            this.button_area.Size = new System.Drawing.Size(60, 30);
            this.button_area.TabIndex = 4;
            this.button_area.Text = "Fläche";
            this.button_area.UseVisualStyleBackColor = true;
            this.button_area.Click += new System.EventHandler(this.button_area_Click);
            // 
            // button_choose
            // 
            this.button_choose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_choose.Location = new System.Drawing.Point(430, 0);
            this.button_choose.Margin = new System.Windows.Forms.Padding(0);
            this.button_choose.Name = "button_choose";
            this.button_choose.Size = new System.Drawing.Size(60, 30);
            this.button_choose.TabIndex = 5;
            this.button_choose.Text = "Auswahl";
            this.button_choose.UseVisualStyleBackColor = true;
            this.button_choose.Click += new System.EventHandler(this.button_choose_Click);
            // 
            // button_delete
            // 
            this.button_delete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_delete.ForeColor = System.Drawing.Color.Red;
            this.button_delete.Location = new System.Drawing.Point(490, 0);
            this.button_delete.Margin = new System.Windows.Forms.Padding(0);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(60, 30);
            this.button_delete.TabIndex = 6;
            this.button_delete.Text = "löschen";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_rhz_dat
            // 
            this.button_rhz_dat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_rhz_dat.Location = new System.Drawing.Point(550, 0);
            this.button_rhz_dat.Margin = new System.Windows.Forms.Padding(0);
            this.button_rhz_dat.Name = "button_rhz_dat";
            this.button_rhz_dat.Size = new System.Drawing.Size(100, 30);
            this.button_rhz_dat.TabIndex = 7;
            this.button_rhz_dat.Text = "RHZ->Dat";
            this.toolTip1.SetToolTip(this.button_rhz_dat, "liest die Koordinaten aus der Zelle und schreibt sie in die Sachdaten Definition");
            this.button_rhz_dat.UseVisualStyleBackColor = true;
            this.button_rhz_dat.Click += new System.EventHandler(this.button_rhz_dat_Click);
            // 
            // button_dat_rhz
            // 
            this.button_dat_rhz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_dat_rhz.Location = new System.Drawing.Point(650, 0);
            this.button_dat_rhz.Margin = new System.Windows.Forms.Padding(0);
            this.button_dat_rhz.Name = "button_dat_rhz";
            this.button_dat_rhz.Size = new System.Drawing.Size(100, 30);
            this.button_dat_rhz.TabIndex = 8;
            this.button_dat_rhz.Text = "Dat->RHZ";
            this.toolTip1.SetToolTip(this.button_dat_rhz, "Liest die Koordinaten aus dem Sachdatensatz und schiebt die Zelle an diese Positi" +
        "on");
            this.button_dat_rhz.UseVisualStyleBackColor = true;
            this.button_dat_rhz.Click += new System.EventHandler(this.button_dat_rhz_Click);
            // 
            // button_up
            // 
            this.button_up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_up.Location = new System.Drawing.Point(750, 0);
            this.button_up.Margin = new System.Windows.Forms.Padding(0);
            this.button_up.Name = "button_up";
            this.button_up.Size = new System.Drawing.Size(40, 30);
            this.button_up.TabIndex = 9;
            this.button_up.Text = "^^^";
            this.toolTip1.SetToolTip(this.button_up, "ausgewählten Punkt nach oben schieben");
            this.button_up.UseVisualStyleBackColor = true;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // button_down
            // 
            this.button_down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_down.Location = new System.Drawing.Point(790, 0);
            this.button_down.Margin = new System.Windows.Forms.Padding(0);
            this.button_down.Name = "button_down";
            this.button_down.Size = new System.Drawing.Size(40, 30);
            this.button_down.TabIndex = 10;
            this.button_down.Text = "vvv";
            this.toolTip1.SetToolTip(this.button_down, "ausgewählten Punkt nach unten schieben");
            this.button_down.UseVisualStyleBackColor = true;
            this.button_down.Click += new System.EventHandler(this.button_down_Click);
            // 
            // buttonKorrektur
            // 
            this.buttonKorrektur.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonKorrektur.Margin = new System.Windows.Forms.Padding(0);
            this.buttonKorrektur.Name = "buttonKorrektur";
            this.buttonKorrektur.TabIndex = 12;
            this.buttonKorrektur.Text = "Korrektur";
            this.toolTip1.SetToolTip(this.buttonKorrektur, "fehlende Sachdatenfelder A..Z der gewählten Punkte ergänzen");
            this.buttonKorrektur.UseVisualStyleBackColor = true;
            this.buttonKorrektur.Click += new System.EventHandler(this.buttonKorrektur_Click);
            // 
            // menuStrip_PointList
            // 
            this.menuStrip_PointList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip_PointList.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip_PointList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listeLeerenToolStripMenuItem,
            this.punkteSuchenToolStripMenuItem1,
            this.punkteIdentifizierenToolStripMenuItem,
            this.neuerPunktToolStripMenuItem1,
            this.pktErsetzenToolStripMenuItem,
            this.punkteSammelnToolStripMenuItem,
            this.punkteExportierenToolStripMenuItem1});
            this.menuStrip_PointList.Location = new System.Drawing.Point(0, 45);
            this.menuStrip_PointList.Name = "menuStrip_PointList";
            this.menuStrip_PointList.Size = new System.Drawing.Size(905, 30);
            this.menuStrip_PointList.TabIndex = 4;
            this.menuStrip_PointList.Text = "menuStrip1";
            // 
            // listeLeerenToolStripMenuItem
            // 
            this.listeLeerenToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
            this.listeLeerenToolStripMenuItem.Name = "listeLeerenToolStripMenuItem";
            this.listeLeerenToolStripMenuItem.Size = new System.Drawing.Size(98, 26);
            this.listeLeerenToolStripMenuItem.Text = "Liste leeren";
            this.listeLeerenToolStripMenuItem.Click += new System.EventHandler(this.listeLeerenToolStripMenuItem_Click);
            // 
            // punkteSuchenToolStripMenuItem1
            // 
            this.punkteSuchenToolStripMenuItem1.Name = "punkteSuchenToolStripMenuItem1";
            this.punkteSuchenToolStripMenuItem1.Size = new System.Drawing.Size(121, 26);
            this.punkteSuchenToolStripMenuItem1.Text = "Punkte suchen";
            this.punkteSuchenToolStripMenuItem1.Click += new System.EventHandler(this.punkteSuchenToolStripMenuItem1_Click);
            // 
            // punkteIdentifizierenToolStripMenuItem
            // 
            this.punkteIdentifizierenToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.punkteIdentifizierenToolStripMenuItem.Name = "punkteIdentifizierenToolStripMenuItem";
            this.punkteIdentifizierenToolStripMenuItem.Size = new System.Drawing.Size(111, 26);
            this.punkteIdentifizierenToolStripMenuItem.Text = "Identifizieren";
            this.punkteIdentifizierenToolStripMenuItem.Click += new System.EventHandler(this.punkteIdentifizierenToolStripMenuItem_Click);
            // 
            // neuerPunktToolStripMenuItem1
            // 
            this.neuerPunktToolStripMenuItem1.BackColor = System.Drawing.Color.GreenYellow;
            this.neuerPunktToolStripMenuItem1.Name = "neuerPunktToolStripMenuItem1";
            this.neuerPunktToolStripMenuItem1.Size = new System.Drawing.Size(105, 26);
            this.neuerPunktToolStripMenuItem1.Text = "neuer Punkt";
            this.neuerPunktToolStripMenuItem1.Click += new System.EventHandler(this.neuerPunktToolStripMenuItem1_Click);
            // 
            // pktErsetzenToolStripMenuItem
            // 
            this.pktErsetzenToolStripMenuItem.Enabled = false;
            this.pktErsetzenToolStripMenuItem.Name = "pktErsetzenToolStripMenuItem";
            this.pktErsetzenToolStripMenuItem.Size = new System.Drawing.Size(108, 26);
            this.pktErsetzenToolStripMenuItem.Text = "Pkt. ersetzen";
            this.pktErsetzenToolStripMenuItem.Click += new System.EventHandler(this.pktErsetzenToolStripMenuItem_Click);
            // 
            // punkteSammelnToolStripMenuItem
            // 
            this.punkteSammelnToolStripMenuItem.Name = "punkteSammelnToolStripMenuItem";
            this.punkteSammelnToolStripMenuItem.Size = new System.Drawing.Size(134, 26);
            this.punkteSammelnToolStripMenuItem.Text = "Punkte sammeln";
            this.punkteSammelnToolStripMenuItem.Click += new System.EventHandler(this.punkteSammelnToolStripMenuItem_Click);
            // 
            // punkteExportierenToolStripMenuItem1
            // 
            this.punkteExportierenToolStripMenuItem1.Name = "punkteExportierenToolStripMenuItem1";
            this.punkteExportierenToolStripMenuItem1.Size = new System.Drawing.Size(101, 26);
            this.punkteExportierenToolStripMenuItem1.Text = "Exportieren";
            this.punkteExportierenToolStripMenuItem1.Click += new System.EventHandler(this.punkteExportierenToolStripMenuItem1_Click);
            // 
            // tableLayoutPanelinModels
            // 
            this.tableLayoutPanelinModels.ColumnCount = 1;
            this.tableLayoutPanelinModels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelinModels.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelinModels.Controls.Add(this.label2, 0, 3);
            this.tableLayoutPanelinModels.Controls.Add(this.listBox_Models, 0, 4);
            this.tableLayoutPanelinModels.Controls.Add(this.comboBox_Models, 0, 2);
            this.tableLayoutPanelinModels.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanelinModels.Controls.Add(this.tableLayoutPanel11, 0, 6);
            this.tableLayoutPanelinModels.Controls.Add(this.button2, 0, 5);
            this.tableLayoutPanelinModels.Controls.Add(this.buttonModelsScan, 0, 7);
            this.tableLayoutPanelinModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelinModels.Location = new System.Drawing.Point(905, 0);
            this.tableLayoutPanelinModels.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelinModels.Name = "tableLayoutPanelinModels";
            this.tableLayoutPanelinModels.RowCount = 8;
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelinModels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelinModels.Size = new System.Drawing.Size(300, 600);
            this.tableLayoutPanelinModels.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "durchsuchtes Modell:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(294, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "vorhandene Modelle:";
            // 
            // listBox_Models
            // 
            this.listBox_Models.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_Models.FormattingEnabled = true;
            this.listBox_Models.Location = new System.Drawing.Point(3, 128);
            this.listBox_Models.Name = "listBox_Models";
            this.listBox_Models.Size = new System.Drawing.Size(294, 409);
            this.listBox_Models.TabIndex = 2;
            this.toolTip1.SetToolTip(this.listBox_Models, "Doppelklick wechselt in das Modell");
            this.listBox_Models.SelectedIndexChanged += new System.EventHandler(this.listBox_Models_SelectedIndexChanged);
            this.listBox_Models.DoubleClick += new System.EventHandler(this.listBox_Models_DoubleClick);
            // 
            // comboBox_Models
            // 
            this.comboBox_Models.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_Models.FormattingEnabled = true;
            this.comboBox_Models.Location = new System.Drawing.Point(3, 78);
            this.comboBox_Models.Name = "comboBox_Models";
            this.comboBox_Models.Size = new System.Drawing.Size(294, 21);
            this.comboBox_Models.TabIndex = 3;
            this.comboBox_Models.SelectedIndexChanged += new System.EventHandler(this.comboBox_Models_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(294, 45);
            this.label3.TabIndex = 4;
            this.label3.Text = "Die Punkte können in verschiedenen Modellen der Zeichnung stehen:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 4;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel11.Controls.Add(this.button_in_Model, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.radioButtonCopy, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.radioButtonMove, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.checkBoxCopyMoveWithGG, 3, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 570);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 30);
            this.tableLayoutPanel11.TabIndex = 5;
            // 
            // button_in_Model
            // 
            this.button_in_Model.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_in_Model.Location = new System.Drawing.Point(3, 3);
            this.button_in_Model.Name = "button_in_Model";
            this.button_in_Model.Size = new System.Drawing.Size(174, 24);
            this.button_in_Model.TabIndex = 0;
            this.button_in_Model.Text = "Punkte in anderes Modell...";
            this.button_in_Model.UseVisualStyleBackColor = true;
            this.button_in_Model.Click += new System.EventHandler(this.button_in_Model_Click);
            // 
            // radioButtonCopy
            // 
            this.radioButtonCopy.AutoSize = true;
            this.radioButtonCopy.Checked = true;
            this.radioButtonCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonCopy.Name = "radioButtonCopy";
            this.radioButtonCopy.TabIndex = 1;
            this.radioButtonCopy.TabStop = true;
            this.radioButtonCopy.Text = "kopieren";
            this.radioButtonCopy.UseVisualStyleBackColor = true;
            // 
            // radioButtonMove
            // 
            this.radioButtonMove.AutoSize = true;
            this.radioButtonMove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.TabIndex = 2;
            this.radioButtonMove.Text = "verschieben";
            this.radioButtonMove.UseVisualStyleBackColor = true;
            // 
            // checkBoxCopyMoveWithGG
            // 
            this.checkBoxCopyMoveWithGG.AutoSize = true;
            this.checkBoxCopyMoveWithGG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxCopyMoveWithGG.Name = "checkBoxCopyMoveWithGG";
            this.checkBoxCopyMoveWithGG.TabIndex = 3;
            this.checkBoxCopyMoveWithGG.Text = "mit GG";
            this.checkBoxCopyMoveWithGG.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Name = "button2";
            this.button2.TabIndex = 6;
            this.button2.Text = "Modelle referenzieren (sichtbar machen)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // buttonModelsScan
            // 
            this.buttonModelsScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonModelsScan.Name = "buttonModelsScan";
            this.buttonModelsScan.TabIndex = 7;
            this.buttonModelsScan.Text = "Modelle neu lesen";
            this.buttonModelsScan.UseVisualStyleBackColor = true;
            this.buttonModelsScan.Click += new System.EventHandler(this.buttonModelsScan_Click);
            // 
            // tableLayoutPanel_PointData
            // 
            this.tableLayoutPanel_PointData.ColumnCount = 1;
            this.tableLayoutPanel_PointData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PointData.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel_PointData.Controls.Add(this.groupBox_PoinData, 0, 1);
            this.tableLayoutPanel_PointData.Controls.Add(this.menuStrip_PointData, 0, 0);
            this.tableLayoutPanel_PointData.Controls.Add(this.tableLayoutPanel_Pointdata_change, 0, 2);
            this.tableLayoutPanel_PointData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_PointData.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_PointData.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_PointData.Name = "tableLayoutPanel_PointData";
            this.tableLayoutPanel_PointData.RowCount = 5;
            this.tableLayoutPanel_PointData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PointData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel_PointData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.tableLayoutPanel_PointData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_PointData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel_PointData.Size = new System.Drawing.Size(1205, 573);
            this.tableLayoutPanel_PointData.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 580);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Datenbank";
            // 
            // groupBox_PoinData
            // 
            this.groupBox_PoinData.Controls.Add(this.tableLayoutPanel_PointInfos);
            this.groupBox_PoinData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_PoinData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox_PoinData.Location = new System.Drawing.Point(3, 33);
            this.groupBox_PoinData.Name = "groupBox_PoinData";
            this.groupBox_PoinData.Size = new System.Drawing.Size(1199, 194);
            this.groupBox_PoinData.TabIndex = 0;
            this.groupBox_PoinData.TabStop = false;
            this.groupBox_PoinData.Text = "Punktdaten [%]";
            // 
            // tableLayoutPanel_PointInfos
            // 
            this.tableLayoutPanel_PointInfos.AutoScroll = true;
            this.tableLayoutPanel_PointInfos.ColumnCount = 3;
            this.tableLayoutPanel_PointInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PointInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PointInfos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel_PointInfos.Controls.Add(this.checkBox_PointInfos, 1, 0);
            this.tableLayoutPanel_PointInfos.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel_PointInfos.Controls.Add(this.splitContainer2, 2, 0);
            this.tableLayoutPanel_PointInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_PointInfos.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel_PointInfos.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_PointInfos.Name = "tableLayoutPanel_PointInfos";
            this.tableLayoutPanel_PointInfos.RowCount = 1;
            this.tableLayoutPanel_PointInfos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PointInfos.Size = new System.Drawing.Size(1193, 174);
            this.tableLayoutPanel_PointInfos.TabIndex = 0;
            // 
            // checkBox_PointInfos
            // 
            this.checkBox_PointInfos.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_PointInfos.AutoSize = true;
            this.checkBox_PointInfos.Location = new System.Drawing.Point(866, 3);
            this.checkBox_PointInfos.Name = "checkBox_PointInfos";
            this.checkBox_PointInfos.Size = new System.Drawing.Size(24, 55);
            this.checkBox_PointInfos.TabIndex = 0;
            this.checkBox_PointInfos.Text = ">\r\n>\r\n>";
            this.checkBox_PointInfos.UseVisualStyleBackColor = true;
            this.checkBox_PointInfos.CheckedChanged += new System.EventHandler(this.checkBox_PointInfos_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMinSize = new System.Drawing.Size(300, 380);
            this.panel1.Controls.Add(this.tableLayoutPanel7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(863, 174);
            this.panel1.TabIndex = 27;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoScroll = true;
            this.tableLayoutPanel7.ColumnCount = 4;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.textBox_Y, 3, 13);
            this.tableLayoutPanel7.Controls.Add(this.label_Y, 2, 13);
            this.tableLayoutPanel7.Controls.Add(this.textBox_K, 1, 13);
            this.tableLayoutPanel7.Controls.Add(this.label_K, 0, 13);
            this.tableLayoutPanel7.Controls.Add(this.textBox_J, 1, 12);
            this.tableLayoutPanel7.Controls.Add(this.label_J, 0, 12);
            this.tableLayoutPanel7.Controls.Add(this.textBox_I, 1, 11);
            this.tableLayoutPanel7.Controls.Add(this.label_I, 0, 11);
            this.tableLayoutPanel7.Controls.Add(this.textBox_G, 1, 10);
            this.tableLayoutPanel7.Controls.Add(this.label_G, 0, 10);
            this.tableLayoutPanel7.Controls.Add(this.textBox_U, 3, 9);
            this.tableLayoutPanel7.Controls.Add(this.label_U, 2, 9);
            this.tableLayoutPanel7.Controls.Add(this.textBox_F, 1, 9);
            this.tableLayoutPanel7.Controls.Add(this.label_F, 0, 9);
            this.tableLayoutPanel7.Controls.Add(this.textBox_T, 3, 8);
            this.tableLayoutPanel7.Controls.Add(this.label_T, 2, 8);
            this.tableLayoutPanel7.Controls.Add(this.textBox_E, 1, 8);
            this.tableLayoutPanel7.Controls.Add(this.label_E, 0, 8);
            this.tableLayoutPanel7.Controls.Add(this.textBox_S, 3, 7);
            this.tableLayoutPanel7.Controls.Add(this.label_S, 2, 7);
            this.tableLayoutPanel7.Controls.Add(this.textBox_D, 1, 7);
            this.tableLayoutPanel7.Controls.Add(this.label_D, 0, 7);
            this.tableLayoutPanel7.Controls.Add(this.textBox_Q, 3, 6);
            this.tableLayoutPanel7.Controls.Add(this.label_Q, 2, 6);
            this.tableLayoutPanel7.Controls.Add(this.textBox_C, 1, 6);
            this.tableLayoutPanel7.Controls.Add(this.label_C, 0, 6);
            this.tableLayoutPanel7.Controls.Add(this.textBox_O, 3, 5);
            this.tableLayoutPanel7.Controls.Add(this.label_O, 2, 5);
            this.tableLayoutPanel7.Controls.Add(this.textBox_B, 1, 5);
            this.tableLayoutPanel7.Controls.Add(this.label_B, 0, 5);
            this.tableLayoutPanel7.Controls.Add(this.textBox_M, 3, 4);
            this.tableLayoutPanel7.Controls.Add(this.label_M, 2, 4);
            this.tableLayoutPanel7.Controls.Add(this.label_Z, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.textBox_L, 3, 3);
            this.tableLayoutPanel7.Controls.Add(this.label_L, 2, 3);
            this.tableLayoutPanel7.Controls.Add(this.label_H, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.textBox_P, 3, 2);
            this.tableLayoutPanel7.Controls.Add(this.label_P, 2, 2);
            this.tableLayoutPanel7.Controls.Add(this.label_R, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.label_N, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.textBox_N, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.label_A, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.textBox_A, 3, 1);
            this.tableLayoutPanel7.Controls.Add(this.textBox_R, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.textBox_H, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.textBox_Z, 1, 4);
            this.tableLayoutPanel7.Controls.Add(this.textBox_V, 3, 10);
            this.tableLayoutPanel7.Controls.Add(this.label_V, 2, 10);
            this.tableLayoutPanel7.Controls.Add(this.label_W, 2, 11);
            this.tableLayoutPanel7.Controls.Add(this.textBox_W, 3, 11);
            this.tableLayoutPanel7.Controls.Add(this.label_X, 2, 12);
            this.tableLayoutPanel7.Controls.Add(this.textBox_X, 3, 12);
            this.tableLayoutPanel7.Controls.Add(this.button_PointAction, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.button_PointAction2, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label_PointId, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 15;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(846, 380);
            this.tableLayoutPanel7.TabIndex = 2;
            // 
            // textBox_Y
            // 
            this.textBox_Y.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Y.Location = new System.Drawing.Point(546, 333);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.Size = new System.Drawing.Size(297, 21);
            this.textBox_Y.TabIndex = 51;
            this.textBox_Y.DoubleClick += new System.EventHandler(this.textBox_Y_DoubleClick);
            // 
            // label_Y
            // 
            this.label_Y.AutoSize = true;
            this.label_Y.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_Y.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Y.Location = new System.Drawing.Point(479, 330);
            this.label_Y.Name = "label_Y";
            this.label_Y.Size = new System.Drawing.Size(61, 25);
            this.label_Y.TabIndex = 50;
            this.label_Y.Text = "Hochwert\r\nVerzerrung:";
            // 
            // textBox_K
            // 
            this.textBox_K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_K.Location = new System.Drawing.Point(123, 333);
            this.textBox_K.Name = "textBox_K";
            this.textBox_K.Size = new System.Drawing.Size(297, 21);
            this.textBox_K.TabIndex = 49;
            this.textBox_K.DoubleClick += new System.EventHandler(this.textBox_K_DoubleClick);
            // 
            // label_K
            // 
            this.label_K.AutoSize = true;
            this.label_K.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_K.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_K.Location = new System.Drawing.Point(47, 330);
            this.label_K.Name = "label_K";
            this.label_K.Size = new System.Drawing.Size(70, 25);
            this.label_K.TabIndex = 48;
            this.label_K.Text = "ext.BZSN Shlüssel:";
            // 
            // textBox_J
            // 
            this.textBox_J.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_J.Location = new System.Drawing.Point(123, 308);
            this.textBox_J.Name = "textBox_J";
            this.textBox_J.Size = new System.Drawing.Size(297, 21);
            this.textBox_J.TabIndex = 45;
            this.textBox_J.DoubleClick += new System.EventHandler(this.textBox_J_DoubleClick);
            // 
            // label_J
            // 
            this.label_J.AutoSize = true;
            this.label_J.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_J.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_J.Location = new System.Drawing.Point(23, 305);
            this.label_J.Name = "label_J";
            this.label_J.Size = new System.Drawing.Size(94, 25);
            this.label_J.TabIndex = 44;
            this.label_J.Text = "Anz.der Digi- talisierungen";
            // 
            // textBox_I
            // 
            this.textBox_I.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_I.Location = new System.Drawing.Point(123, 283);
            this.textBox_I.Name = "textBox_I";
            this.textBox_I.Size = new System.Drawing.Size(297, 21);
            this.textBox_I.TabIndex = 41;
            this.textBox_I.DoubleClick += new System.EventHandler(this.textBox_I_DoubleClick);
            // 
            // label_I
            // 
            this.label_I.AutoSize = true;
            this.label_I.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_I.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_I.Location = new System.Drawing.Point(36, 280);
            this.label_I.Name = "label_I";
            this.label_I.Size = new System.Drawing.Size(81, 25);
            this.label_I.TabIndex = 40;
            this.label_I.Text = "lfd.Nr.der Koordinate:";
            // 
            // textBox_G
            // 
            this.textBox_G.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_G.Location = new System.Drawing.Point(123, 258);
            this.textBox_G.Name = "textBox_G";
            this.textBox_G.Size = new System.Drawing.Size(297, 21);
            this.textBox_G.TabIndex = 37;
            this.textBox_G.DoubleClick += new System.EventHandler(this.textBox_G_DoubleClick);
            // 
            // label_G
            // 
            this.label_G.AutoSize = true;
            this.label_G.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_G.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_G.Location = new System.Drawing.Point(35, 255);
            this.label_G.Name = "label_G";
            this.label_G.Size = new System.Drawing.Size(82, 25);
            this.label_G.TabIndex = 36;
            this.label_G.Text = "Größe in m:";
            // 
            // textBox_U
            // 
            this.textBox_U.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_U.Location = new System.Drawing.Point(546, 233);
            this.textBox_U.Name = "textBox_U";
            this.textBox_U.Size = new System.Drawing.Size(297, 21);
            this.textBox_U.TabIndex = 35;
            this.textBox_U.DoubleClick += new System.EventHandler(this.textBox_U_DoubleClick);
            // 
            // label_U
            // 
            this.label_U.AutoSize = true;
            this.label_U.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_U.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_U.Location = new System.Drawing.Point(496, 230);
            this.label_U.Name = "label_U";
            this.label_U.Size = new System.Drawing.Size(44, 25);
            this.label_U.TabIndex = 34;
            this.label_U.Text = "Frei3:";
            // 
            // textBox_F
            // 
            this.textBox_F.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_F.Location = new System.Drawing.Point(123, 233);
            this.textBox_F.Name = "textBox_F";
            this.textBox_F.Size = new System.Drawing.Size(297, 21);
            this.textBox_F.TabIndex = 33;
            this.textBox_F.DoubleClick += new System.EventHandler(this.textBox_F_DoubleClick);
            // 
            // label_F
            // 
            this.label_F.AutoSize = true;
            this.label_F.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_F.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_F.Location = new System.Drawing.Point(48, 230);
            this.label_F.Name = "label_F";
            this.label_F.Size = new System.Drawing.Size(69, 25);
            this.label_F.TabIndex = 32;
            this.label_F.Text = "Flag Digi:";
            // 
            // textBox_T
            // 
            this.textBox_T.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_T.Location = new System.Drawing.Point(546, 208);
            this.textBox_T.Name = "textBox_T";
            this.textBox_T.Size = new System.Drawing.Size(297, 21);
            this.textBox_T.TabIndex = 31;
            this.textBox_T.DoubleClick += new System.EventHandler(this.textBox_T_DoubleClick);
            // 
            // label_T
            // 
            this.label_T.AutoSize = true;
            this.label_T.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_T.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_T.Location = new System.Drawing.Point(496, 205);
            this.label_T.Name = "label_T";
            this.label_T.Size = new System.Drawing.Size(44, 25);
            this.label_T.TabIndex = 30;
            this.label_T.Text = "Frei2:";
            // 
            // textBox_E
            // 
            this.textBox_E.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_E.Location = new System.Drawing.Point(123, 208);
            this.textBox_E.Name = "textBox_E";
            this.textBox_E.Size = new System.Drawing.Size(297, 21);
            this.textBox_E.TabIndex = 29;
            this.textBox_E.DoubleClick += new System.EventHandler(this.textBox_E_DoubleClick);
            // 
            // label_E
            // 
            this.label_E.AutoSize = true;
            this.label_E.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_E.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_E.Location = new System.Drawing.Point(65, 205);
            this.label_E.Name = "label_E";
            this.label_E.Size = new System.Drawing.Size(52, 25);
            this.label_E.TabIndex = 28;
            this.label_E.Text = "Ebene:";
            // 
            // textBox_S
            // 
            this.textBox_S.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_S.Location = new System.Drawing.Point(546, 183);
            this.textBox_S.Name = "textBox_S";
            this.textBox_S.Size = new System.Drawing.Size(297, 21);
            this.textBox_S.TabIndex = 27;
            this.textBox_S.DoubleClick += new System.EventHandler(this.textBox_S_DoubleClick);
            // 
            // label_S
            // 
            this.label_S.AutoSize = true;
            this.label_S.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_S.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_S.Location = new System.Drawing.Point(496, 180);
            this.label_S.Name = "label_S";
            this.label_S.Size = new System.Drawing.Size(44, 25);
            this.label_S.TabIndex = 26;
            this.label_S.Text = "Frei1:";
            // 
            // textBox_D
            // 
            this.textBox_D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_D.Location = new System.Drawing.Point(123, 183);
            this.textBox_D.Name = "textBox_D";
            this.textBox_D.Size = new System.Drawing.Size(297, 21);
            this.textBox_D.TabIndex = 25;
            this.textBox_D.DoubleClick += new System.EventHandler(this.textBox_D_DoubleClick);
            // 
            // label_D
            // 
            this.label_D.AutoSize = true;
            this.label_D.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_D.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_D.Location = new System.Drawing.Point(64, 180);
            this.label_D.Name = "label_D";
            this.label_D.Size = new System.Drawing.Size(53, 25);
            this.label_D.TabIndex = 24;
            this.label_D.Text = "Datum:";
            // 
            // textBox_Q
            // 
            this.textBox_Q.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Q.Location = new System.Drawing.Point(546, 158);
            this.textBox_Q.Name = "textBox_Q";
            this.textBox_Q.Size = new System.Drawing.Size(297, 21);
            this.textBox_Q.TabIndex = 23;
            this.textBox_Q.DoubleClick += new System.EventHandler(this.textBox_Q_DoubleClick);
            // 
            // label_Q
            // 
            this.label_Q.AutoSize = true;
            this.label_Q.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_Q.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Q.Location = new System.Drawing.Point(462, 155);
            this.label_Q.Name = "label_Q";
            this.label_Q.Size = new System.Drawing.Size(78, 25);
            this.label_Q.TabIndex = 22;
            this.label_Q.Text = "Bearbeiter:";
            // 
            // textBox_C
            // 
            this.textBox_C.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_C.Location = new System.Drawing.Point(123, 158);
            this.textBox_C.Name = "textBox_C";
            this.textBox_C.Size = new System.Drawing.Size(297, 21);
            this.textBox_C.TabIndex = 21;
            this.textBox_C.DoubleClick += new System.EventHandler(this.textBox_C_DoubleClick);
            // 
            // label_C
            // 
            this.label_C.AutoSize = true;
            this.label_C.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_C.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_C.Location = new System.Drawing.Point(6, 155);
            this.label_C.Name = "label_C";
            this.label_C.Size = new System.Drawing.Size(111, 25);
            this.label_C.TabIndex = 20;
            this.label_C.Text = "Katalogkurzname:";
            // 
            // textBox_O
            // 
            this.textBox_O.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_O.Location = new System.Drawing.Point(546, 133);
            this.textBox_O.Name = "textBox_O";
            this.textBox_O.Size = new System.Drawing.Size(297, 21);
            this.textBox_O.TabIndex = 19;
            this.textBox_O.DoubleClick += new System.EventHandler(this.textBox_O_DoubleClick);
            // 
            // label_O
            // 
            this.label_O.AutoSize = true;
            this.label_O.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_O.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_O.Location = new System.Drawing.Point(489, 130);
            this.label_O.Name = "label_O";
            this.label_O.Size = new System.Drawing.Size(51, 25);
            this.label_O.TabIndex = 18;
            this.label_O.Text = "Linien:";
            // 
            // textBox_B
            // 
            this.textBox_B.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_B.Location = new System.Drawing.Point(123, 133);
            this.textBox_B.Name = "textBox_B";
            this.textBox_B.Size = new System.Drawing.Size(297, 21);
            this.textBox_B.TabIndex = 17;
            this.textBox_B.DoubleClick += new System.EventHandler(this.textBox_B_DoubleClick);
            // 
            // label_B
            // 
            this.label_B.AutoSize = true;
            this.label_B.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_B.Location = new System.Drawing.Point(21, 130);
            this.label_B.Name = "label_B";
            this.label_B.Size = new System.Drawing.Size(96, 25);
            this.label_B.TabIndex = 16;
            this.label_B.Text = "Bedingungen:";
            // 
            // textBox_M
            // 
            this.textBox_M.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_M.Location = new System.Drawing.Point(546, 108);
            this.textBox_M.Name = "textBox_M";
            this.textBox_M.Size = new System.Drawing.Size(297, 21);
            this.textBox_M.TabIndex = 15;
            this.textBox_M.DoubleClick += new System.EventHandler(this.textBox_M_DoubleClick);
            // 
            // label_M
            // 
            this.label_M.AutoSize = true;
            this.label_M.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_M.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_M.Location = new System.Drawing.Point(450, 105);
            this.label_M.Name = "label_M";
            this.label_M.Size = new System.Drawing.Size(90, 25);
            this.label_M.TabIndex = 14;
            this.label_M.Text = "Höhenklasse";
            // 
            // label_Z
            // 
            this.label_Z.AutoSize = true;
            this.label_Z.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_Z.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Z.Location = new System.Drawing.Point(72, 105);
            this.label_Z.Name = "label_Z";
            this.label_Z.Size = new System.Drawing.Size(45, 25);
            this.label_Z.TabIndex = 13;
            this.label_Z.Text = "Höhe:";
            // 
            // textBox_L
            // 
            this.textBox_L.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_L.Location = new System.Drawing.Point(546, 83);
            this.textBox_L.Name = "textBox_L";
            this.textBox_L.Size = new System.Drawing.Size(297, 21);
            this.textBox_L.TabIndex = 12;
            this.textBox_L.DoubleClick += new System.EventHandler(this.textBox_L_DoubleClick);
            // 
            // label_L
            // 
            this.label_L.AutoSize = true;
            this.label_L.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_L.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_L.Location = new System.Drawing.Point(456, 80);
            this.label_L.Name = "label_L";
            this.label_L.Size = new System.Drawing.Size(84, 25);
            this.label_L.TabIndex = 11;
            this.label_L.Text = "Lageklasse:";
            // 
            // label_H
            // 
            this.label_H.AutoSize = true;
            this.label_H.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_H.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_H.Location = new System.Drawing.Point(46, 80);
            this.label_H.Name = "label_H";
            this.label_H.Size = new System.Drawing.Size(71, 25);
            this.label_H.TabIndex = 10;
            this.label_H.Text = "Hochwert:";
            // 
            // textBox_P
            // 
            this.textBox_P.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_P.Location = new System.Drawing.Point(546, 58);
            this.textBox_P.Name = "textBox_P";
            this.textBox_P.Size = new System.Drawing.Size(297, 21);
            this.textBox_P.TabIndex = 9;
            this.textBox_P.DoubleClick += new System.EventHandler(this.textBox_P_DoubleClick);
            // 
            // label_P
            // 
            this.label_P.AutoSize = true;
            this.label_P.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_P.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_P.Location = new System.Drawing.Point(467, 55);
            this.label_P.Name = "label_P";
            this.label_P.Size = new System.Drawing.Size(73, 25);
            this.label_P.TabIndex = 8;
            this.label_P.Text = "Dateipfad:";
            // 
            // label_R
            // 
            this.label_R.AutoSize = true;
            this.label_R.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_R.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_R.Location = new System.Drawing.Point(35, 55);
            this.label_R.Name = "label_R";
            this.label_R.Size = new System.Drawing.Size(82, 25);
            this.label_R.TabIndex = 7;
            this.label_R.Text = "Rechtswert:";
            // 
            // label_N
            // 
            this.label_N.AutoSize = true;
            this.label_N.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_N.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_N.Location = new System.Drawing.Point(17, 30);
            this.label_N.Name = "label_N";
            this.label_N.Size = new System.Drawing.Size(100, 25);
            this.label_N.TabIndex = 0;
            this.label_N.Text = "Punktnummer:";
            // 
            // textBox_N
            // 
            this.textBox_N.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_N.Location = new System.Drawing.Point(123, 33);
            this.textBox_N.Name = "textBox_N";
            this.textBox_N.Size = new System.Drawing.Size(297, 21);
            this.textBox_N.TabIndex = 1;
            this.textBox_N.DoubleClick += new System.EventHandler(this.textBox_N_DoubleClick);
            // 
            // label_A
            // 
            this.label_A.AutoSize = true;
            this.label_A.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_A.Location = new System.Drawing.Point(465, 30);
            this.label_A.Name = "label_A";
            this.label_A.Size = new System.Drawing.Size(75, 25);
            this.label_A.TabIndex = 2;
            this.label_A.Text = "PArt-Code:";
            // 
            // textBox_A
            // 
            this.textBox_A.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_A.Location = new System.Drawing.Point(546, 33);
            this.textBox_A.Name = "textBox_A";
            this.textBox_A.Size = new System.Drawing.Size(297, 21);
            this.textBox_A.TabIndex = 3;
            this.textBox_A.DoubleClick += new System.EventHandler(this.textBox_A_DoubleClick);
            // 
            // textBox_R
            // 
            this.textBox_R.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBox_R.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_R.Location = new System.Drawing.Point(123, 58);
            this.textBox_R.Name = "textBox_R";
            this.textBox_R.Size = new System.Drawing.Size(297, 21);
            this.textBox_R.TabIndex = 4;
            this.textBox_R.DoubleClick += new System.EventHandler(this.textBox_R_DoubleClick);
            // 
            // textBox_H
            // 
            this.textBox_H.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBox_H.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_H.Location = new System.Drawing.Point(123, 83);
            this.textBox_H.Name = "textBox_H";
            this.textBox_H.Size = new System.Drawing.Size(297, 21);
            this.textBox_H.TabIndex = 5;
            this.textBox_H.DoubleClick += new System.EventHandler(this.textBox_H_DoubleClick);
            // 
            // textBox_Z
            // 
            this.textBox_Z.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBox_Z.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Z.Location = new System.Drawing.Point(123, 108);
            this.textBox_Z.Name = "textBox_Z";
            this.textBox_Z.Size = new System.Drawing.Size(297, 21);
            this.textBox_Z.TabIndex = 6;
            this.textBox_Z.DoubleClick += new System.EventHandler(this.textBox_Z_DoubleClick);
            // 
            // textBox_V
            // 
            this.textBox_V.BackColor = System.Drawing.SystemColors.Window;
            this.textBox_V.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_V.Location = new System.Drawing.Point(546, 258);
            this.textBox_V.Name = "textBox_V";
            this.textBox_V.Size = new System.Drawing.Size(297, 21);
            this.textBox_V.TabIndex = 39;
            this.textBox_V.DoubleClick += new System.EventHandler(this.textBox_V_DoubleClick);
            // 
            // label_V
            // 
            this.label_V.AutoSize = true;
            this.label_V.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_V.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_V.Location = new System.Drawing.Point(496, 255);
            this.label_V.Name = "label_V";
            this.label_V.Size = new System.Drawing.Size(44, 25);
            this.label_V.TabIndex = 38;
            this.label_V.Text = "Frei4:";
            // 
            // label_W
            // 
            this.label_W.AutoSize = true;
            this.label_W.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_W.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_W.Location = new System.Drawing.Point(486, 280);
            this.label_W.Name = "label_W";
            this.label_W.Size = new System.Drawing.Size(54, 25);
            this.label_W.TabIndex = 42;
            this.label_W.Text = "Winkel:";
            // 
            // textBox_W
            // 
            this.textBox_W.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.textBox_W.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_W.Location = new System.Drawing.Point(546, 283);
            this.textBox_W.Name = "textBox_W";
            this.textBox_W.Size = new System.Drawing.Size(297, 21);
            this.textBox_W.TabIndex = 43;
            this.textBox_W.DoubleClick += new System.EventHandler(this.textBox_W_DoubleClick);
            // 
            // label_X
            // 
            this.label_X.AutoSize = true;
            this.label_X.Dock = System.Windows.Forms.DockStyle.Right;
            this.label_X.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_X.Location = new System.Drawing.Point(479, 305);
            this.label_X.Name = "label_X";
            this.label_X.Size = new System.Drawing.Size(61, 25);
            this.label_X.TabIndex = 46;
            this.label_X.Text = "Rechtswert\r\nVerzerrung\r\n:";
            // 
            // textBox_X
            // 
            this.textBox_X.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_X.Location = new System.Drawing.Point(546, 308);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Size = new System.Drawing.Size(297, 21);
            this.textBox_X.TabIndex = 47;
            this.textBox_X.DoubleClick += new System.EventHandler(this.textBox_X_DoubleClick);
            // 
            // button_PointAction
            // 
            this.button_PointAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_PointAction.Location = new System.Drawing.Point(546, 3);
            this.button_PointAction.Name = "button_PointAction";
            this.button_PointAction.Size = new System.Drawing.Size(297, 24);
            this.button_PointAction.TabIndex = 52;
            this.button_PointAction.Text = "Speichern";
            this.button_PointAction.UseVisualStyleBackColor = true;
            this.button_PointAction.Click += new System.EventHandler(this.button_PointAction_Click);
            // 
            // button_PointAction2
            // 
            this.button_PointAction2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_PointAction2.Location = new System.Drawing.Point(123, 3);
            this.button_PointAction2.Name = "button_PointAction2";
            this.button_PointAction2.Size = new System.Drawing.Size(297, 24);
            this.button_PointAction2.TabIndex = 53;
            this.button_PointAction2.Text = "Daten leeren";
            this.button_PointAction2.UseVisualStyleBackColor = true;
            this.button_PointAction2.Visible = false;
            this.button_PointAction2.Click += new System.EventHandler(this.button_PointAction2_Click);
            // 
            // label_PointId
            // 
            this.label_PointId.AutoSize = true;
            this.label_PointId.Location = new System.Drawing.Point(3, 0);
            this.label_PointId.Name = "label_PointId";
            this.label_PointId.Size = new System.Drawing.Size(0, 15);
            this.label_PointId.TabIndex = 54;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(896, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox_toPoint);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox_Links);
            this.splitContainer2.Size = new System.Drawing.Size(294, 168);
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer2.TabIndex = 28;
            // 
            // groupBox_toPoint
            // 
            this.groupBox_toPoint.Controls.Add(this.tableLayoutPanel6);
            this.groupBox_toPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_toPoint.Location = new System.Drawing.Point(0, 0);
            this.groupBox_toPoint.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_toPoint.Name = "groupBox_toPoint";
            this.groupBox_toPoint.Size = new System.Drawing.Size(200, 168);
            this.groupBox_toPoint.TabIndex = 0;
            this.groupBox_toPoint.TabStop = false;
            this.groupBox_toPoint.Text = "zu Punkt [%]";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.Controls.Add(this.listView_toPoint, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(194, 148);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // listView_toPoint
            // 
            this.listView_toPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView_toPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_toPoint.FullRowSelect = true;
            this.listView_toPoint.GridLines = true;
            this.listView_toPoint.HideSelection = false;
            this.listView_toPoint.Location = new System.Drawing.Point(3, 3);
            this.listView_toPoint.Name = "listView_toPoint";
            this.listView_toPoint.ShowItemToolTips = true;
            this.listView_toPoint.Size = new System.Drawing.Size(188, 112);
            this.listView_toPoint.TabIndex = 0;
            this.listView_toPoint.UseCompatibleStateImageBehavior = false;
            this.listView_toPoint.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Typ";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Was";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Sachdatenfeld";
            this.columnHeader4.Width = 103;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.Controls.Add(this.button_toPoint3, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.button_toPoint2, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.button_toPoint1, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 118);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(194, 30);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // button_toPoint3
            // 
            this.button_toPoint3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_toPoint3.Enabled = false;
            this.button_toPoint3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_toPoint3.ForeColor = System.Drawing.Color.Red;
            this.button_toPoint3.Location = new System.Drawing.Point(128, 0);
            this.button_toPoint3.Margin = new System.Windows.Forms.Padding(0);
            this.button_toPoint3.Name = "button_toPoint3";
            this.button_toPoint3.Size = new System.Drawing.Size(66, 30);
            this.button_toPoint3.TabIndex = 2;
            this.button_toPoint3.Text = "Zuweisung entf.";
            this.button_toPoint3.UseVisualStyleBackColor = true;
            this.button_toPoint3.Click += new System.EventHandler(this.button_toPoint3_Click);
            // 
            // button_toPoint2
            // 
            this.button_toPoint2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_toPoint2.Enabled = false;
            this.button_toPoint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_toPoint2.ForeColor = System.Drawing.Color.Green;
            this.button_toPoint2.Location = new System.Drawing.Point(64, 0);
            this.button_toPoint2.Margin = new System.Windows.Forms.Padding(0);
            this.button_toPoint2.Name = "button_toPoint2";
            this.button_toPoint2.Size = new System.Drawing.Size(64, 30);
            this.button_toPoint2.TabIndex = 1;
            this.button_toPoint2.Text = "Auswahl dazu";
            this.button_toPoint2.UseVisualStyleBackColor = true;
            this.button_toPoint2.Click += new System.EventHandler(this.button_toPoint2_Click);
            // 
            // button_toPoint1
            // 
            this.button_toPoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_toPoint1.Enabled = false;
            this.button_toPoint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_toPoint1.Location = new System.Drawing.Point(0, 0);
            this.button_toPoint1.Margin = new System.Windows.Forms.Padding(0);
            this.button_toPoint1.Name = "button_toPoint1";
            this.button_toPoint1.Size = new System.Drawing.Size(64, 30);
            this.button_toPoint1.TabIndex = 0;
            this.button_toPoint1.Text = "Zeigen zu...";
            this.button_toPoint1.UseVisualStyleBackColor = true;
            this.button_toPoint1.Click += new System.EventHandler(this.button_toPoint1_Click);
            // 
            // groupBox_Links
            // 
            this.groupBox_Links.Controls.Add(this.tableLayoutPanel9);
            this.groupBox_Links.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Links.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Links.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_Links.Name = "groupBox_Links";
            this.groupBox_Links.Size = new System.Drawing.Size(90, 168);
            this.groupBox_Links.TabIndex = 1;
            this.groupBox_Links.TabStop = false;
            this.groupBox_Links.Text = "Links zu ID [%]";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Controls.Add(this.listView_Links, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(84, 148);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // listView_Links
            // 
            this.listView_Links.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.listView_Links.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Links.FullRowSelect = true;
            this.listView_Links.GridLines = true;
            this.listView_Links.HideSelection = false;
            this.listView_Links.Location = new System.Drawing.Point(3, 3);
            this.listView_Links.Name = "listView_Links";
            this.listView_Links.ShowItemToolTips = true;
            this.listView_Links.Size = new System.Drawing.Size(78, 112);
            this.listView_Links.TabIndex = 1;
            this.listView_Links.UseCompatibleStateImageBehavior = false;
            this.listView_Links.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Typ";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Entität";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "MSLINK";
            this.columnHeader7.Width = 80;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "weiteres";
            this.columnHeader8.Width = 120;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 3;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel10.Controls.Add(this.button_Links3, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.button_Links2, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.button_Links1, 0, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 118);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(84, 30);
            this.tableLayoutPanel10.TabIndex = 2;
            // 
            // button_Links3
            // 
            this.button_Links3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Links3.Enabled = false;
            this.button_Links3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Links3.ForeColor = System.Drawing.Color.Red;
            this.button_Links3.Location = new System.Drawing.Point(56, 0);
            this.button_Links3.Margin = new System.Windows.Forms.Padding(0);
            this.button_Links3.Name = "button_Links3";
            this.button_Links3.Size = new System.Drawing.Size(28, 30);
            this.button_Links3.TabIndex = 2;
            this.button_Links3.Text = "Link löschen";
            this.button_Links3.UseVisualStyleBackColor = true;
            this.button_Links3.Click += new System.EventHandler(this.button_Links3_Click);
            // 
            // button_Links2
            // 
            this.button_Links2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Links2.Enabled = false;
            this.button_Links2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Links2.ForeColor = System.Drawing.Color.Green;
            this.button_Links2.Location = new System.Drawing.Point(28, 0);
            this.button_Links2.Margin = new System.Windows.Forms.Padding(0);
            this.button_Links2.Name = "button_Links2";
            this.button_Links2.Size = new System.Drawing.Size(28, 30);
            this.button_Links2.TabIndex = 1;
            this.button_Links2.Text = "neuer Link";
            this.button_Links2.UseVisualStyleBackColor = true;
            this.button_Links2.Click += new System.EventHandler(this.button_Links2_Click);
            // 
            // button_Links1
            // 
            this.button_Links1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Links1.Enabled = false;
            this.button_Links1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Links1.Location = new System.Drawing.Point(0, 0);
            this.button_Links1.Margin = new System.Windows.Forms.Padding(0);
            this.button_Links1.Name = "button_Links1";
            this.button_Links1.Size = new System.Drawing.Size(28, 30);
            this.button_Links1.TabIndex = 0;
            this.button_Links1.Text = "Zeigen";
            this.button_Links1.UseVisualStyleBackColor = true;
            this.button_Links1.Click += new System.EventHandler(this.button_Links1_Click);
            // 
            // menuStrip_PointData
            // 
            this.menuStrip_PointData.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip_PointData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip_PointData.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip_PointData.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuStrip_PointData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anzeigeDerWerteToolStripMenuItem,
            this.editierenDerWerteToolStripMenuItem,
            this.neuenPunktMitDiesenWertenToolStripMenuItem,
            this.punktSucheToolStripMenuItem,
            this.punktdatenÄndernToolStripMenuItem,
            this.symbolGruppeÄndernToolStripMenuItem,
            this.datenbankToolStripMenuItem1});
            this.menuStrip_PointData.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip_PointData.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_PointData.Name = "menuStrip_PointData";
            this.menuStrip_PointData.ShowItemToolTips = true;
            this.menuStrip_PointData.Size = new System.Drawing.Size(1205, 30);
            this.menuStrip_PointData.TabIndex = 1;
            this.menuStrip_PointData.Text = "menuStrip1";
            // 
            // anzeigeDerWerteToolStripMenuItem
            // 
            this.anzeigeDerWerteToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.anzeigeDerWerteToolStripMenuItem.Name = "anzeigeDerWerteToolStripMenuItem";
            this.anzeigeDerWerteToolStripMenuItem.Size = new System.Drawing.Size(62, 26);
            this.anzeigeDerWerteToolStripMenuItem.Text = "Werte";
            this.anzeigeDerWerteToolStripMenuItem.Click += new System.EventHandler(this.anzeigeDerWerteToolStripMenuItem_Click);
            // 
            // editierenDerWerteToolStripMenuItem
            // 
            this.editierenDerWerteToolStripMenuItem.BackColor = System.Drawing.Color.MistyRose;
            this.editierenDerWerteToolStripMenuItem.Name = "editierenDerWerteToolStripMenuItem";
            this.editierenDerWerteToolStripMenuItem.Size = new System.Drawing.Size(127, 26);
            this.editierenDerWerteToolStripMenuItem.Text = "Werte editieren";
            this.editierenDerWerteToolStripMenuItem.Click += new System.EventHandler(this.editierenDerWerteToolStripMenuItem_Click);
            // 
            // neuenPunktMitDiesenWertenToolStripMenuItem
            // 
            this.neuenPunktMitDiesenWertenToolStripMenuItem.BackColor = System.Drawing.Color.GreenYellow;
            this.neuenPunktMitDiesenWertenToolStripMenuItem.Name = "neuenPunktMitDiesenWertenToolStripMenuItem";
            this.neuenPunktMitDiesenWertenToolStripMenuItem.Size = new System.Drawing.Size(127, 26);
            this.neuenPunktMitDiesenWertenToolStripMenuItem.Text = "neu mit Werten";
            this.neuenPunktMitDiesenWertenToolStripMenuItem.Click += new System.EventHandler(this.neuenPunktMitDiesenWertenToolStripMenuItem_Click);
            // 
            // punktSucheToolStripMenuItem
            // 
            this.punktSucheToolStripMenuItem.Name = "punktSucheToolStripMenuItem";
            this.punktSucheToolStripMenuItem.Size = new System.Drawing.Size(106, 26);
            this.punktSucheToolStripMenuItem.Text = "Punkt Suche";
            this.punktSucheToolStripMenuItem.Click += new System.EventHandler(this.punktSucheToolStripMenuItem_Click);
            // 
            // punktdatenÄndernToolStripMenuItem
            // 
            this.punktdatenÄndernToolStripMenuItem.Name = "punktdatenÄndernToolStripMenuItem";
            this.punktdatenÄndernToolStripMenuItem.Size = new System.Drawing.Size(153, 26);
            this.punktdatenÄndernToolStripMenuItem.Text = "Punktdaten ändern";
            this.punktdatenÄndernToolStripMenuItem.Click += new System.EventHandler(this.punktdatenÄndernToolStripMenuItem_Click);
            // 
            // symbolGruppeÄndernToolStripMenuItem
            // 
            this.symbolGruppeÄndernToolStripMenuItem.Enabled = false;
            this.symbolGruppeÄndernToolStripMenuItem.Name = "symbolGruppeÄndernToolStripMenuItem";
            this.symbolGruppeÄndernToolStripMenuItem.Size = new System.Drawing.Size(190, 26);
            this.symbolGruppeÄndernToolStripMenuItem.Text = "Symbol - Gruppe ändern";
            this.symbolGruppeÄndernToolStripMenuItem.Click += new System.EventHandler(this.symbolGruppeÄndernToolStripMenuItem_Click);
            // 
            // datenbankToolStripMenuItem1
            // 
            this.datenbankToolStripMenuItem1.BackColor = System.Drawing.SystemColors.Control;
            this.datenbankToolStripMenuItem1.Enabled = false;
            this.datenbankToolStripMenuItem1.Name = "datenbankToolStripMenuItem1";
            this.datenbankToolStripMenuItem1.Size = new System.Drawing.Size(96, 26);
            this.datenbankToolStripMenuItem1.Text = "Datenbank";
            this.datenbankToolStripMenuItem1.Click += new System.EventHandler(this.datenbankToolStripMenuItem1_Click);
            // 
            // tableLayoutPanel_Pointdata_change
            // 
            this.tableLayoutPanel_Pointdata_change.ColumnCount = 5;
            this.tableLayoutPanel_Pointdata_change.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Pointdata_change.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Pointdata_change.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Pointdata_change.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel_Pointdata_change.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.label9, 4, 0);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.listView_TagSets, 4, 1);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.listView_AktionFields, 0, 1);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.tableLayoutPanel12, 2, 1);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.tableLayoutPanel13, 1, 1);
            this.tableLayoutPanel_Pointdata_change.Controls.Add(this.tableLayoutPanel14, 3, 1);
            this.tableLayoutPanel_Pointdata_change.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Pointdata_change.Location = new System.Drawing.Point(3, 233);
            this.tableLayoutPanel_Pointdata_change.Name = "tableLayoutPanel_Pointdata_change";
            this.tableLayoutPanel_Pointdata_change.RowCount = 3;
            this.tableLayoutPanel_Pointdata_change.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Pointdata_change.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Pointdata_change.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Pointdata_change.Size = new System.Drawing.Size(1199, 344);
            this.tableLayoutPanel_Pointdata_change.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label7.Location = new System.Drawing.Point(3, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(243, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "welche Felder sollen geändert werden:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label8.Location = new System.Drawing.Point(252, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(243, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "was bzw. welche Aktion soll erfolgen:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label9.Location = new System.Drawing.Point(950, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(246, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Liste der gefundenen Sachdatensätze:";
            // 
            // listView_TagSets
            // 
            this.listView_TagSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10,
            this.columnHeader11});
            this.listView_TagSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_TagSets.HideSelection = false;
            this.listView_TagSets.Location = new System.Drawing.Point(950, 23);
            this.listView_TagSets.Name = "listView_TagSets";
            this.listView_TagSets.Size = new System.Drawing.Size(246, 298);
            this.listView_TagSets.TabIndex = 3;
            this.listView_TagSets.UseCompatibleStateImageBehavior = false;
            this.listView_TagSets.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Satz";
            this.columnHeader10.Width = 100;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Felder";
            this.columnHeader11.Width = 140;
            // 
            // listView_AktionFields
            // 
            this.listView_AktionFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Desc});
            this.listView_AktionFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_AktionFields.FullRowSelect = true;
            this.listView_AktionFields.GridLines = true;
            this.listView_AktionFields.HideSelection = false;
            this.listView_AktionFields.Location = new System.Drawing.Point(3, 23);
            this.listView_AktionFields.Name = "listView_AktionFields";
            this.listView_AktionFields.Size = new System.Drawing.Size(243, 298);
            this.listView_AktionFields.TabIndex = 5;
            this.listView_AktionFields.UseCompatibleStateImageBehavior = false;
            this.listView_AktionFields.View = System.Windows.Forms.View.Details;
            // 
            // Field
            // 
            this.Field.Text = "Feld";
            this.Field.Width = 50;
            // 
            // Desc
            // 
            this.Desc.Text = "Beschreibung";
            this.Desc.Width = 160;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.button_Change_ok, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.label10, 0, 4);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel8, 0, 5);
            this.tableLayoutPanel12.Controls.Add(this.radioButton_mark, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.radioButton_all, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.label_new_tipp, 0, 7);
            this.tableLayoutPanel12.Controls.Add(this.radioButton_check, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(501, 23);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 9;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(243, 298);
            this.tableLayoutPanel12.TabIndex = 6;
            // 
            // button_Change_ok
            // 
            this.button_Change_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Change_ok.Location = new System.Drawing.Point(3, 93);
            this.button_Change_ok.Name = "button_Change_ok";
            this.button_Change_ok.Size = new System.Drawing.Size(237, 34);
            this.button_Change_ok.TabIndex = 3;
            this.button_Change_ok.Text = "Punkte ändern";
            this.button_Change_ok.UseVisualStyleBackColor = true;
            this.button_Change_ok.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label10.Location = new System.Drawing.Point(3, 137);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(237, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Varianten zum Ändern:";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel8.Controls.Add(this.button_Va, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.comboBox_tag_CHANGE_VARI, 0, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(0, 150);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(243, 30);
            this.tableLayoutPanel8.TabIndex = 5;
            // 
            // button_Va
            // 
            this.button_Va.Location = new System.Drawing.Point(183, 0);
            this.button_Va.Margin = new System.Windows.Forms.Padding(0);
            this.button_Va.Name = "button_Va";
            this.button_Va.Size = new System.Drawing.Size(60, 23);
            this.button_Va.TabIndex = 0;
            this.button_Va.Text = "Speichern";
            this.button_Va.UseVisualStyleBackColor = true;
            this.button_Va.Click += new System.EventHandler(this.button_Va_Click);
            // 
            // comboBox_tag_CHANGE_VARI
            // 
            this.comboBox_tag_CHANGE_VARI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_tag_CHANGE_VARI.FormattingEnabled = true;
            this.comboBox_tag_CHANGE_VARI.Location = new System.Drawing.Point(0, 0);
            this.comboBox_tag_CHANGE_VARI.Margin = new System.Windows.Forms.Padding(0);
            this.comboBox_tag_CHANGE_VARI.Name = "comboBox_tag_CHANGE_VARI";
            this.comboBox_tag_CHANGE_VARI.Size = new System.Drawing.Size(183, 21);
            this.comboBox_tag_CHANGE_VARI.TabIndex = 1;
            this.comboBox_tag_CHANGE_VARI.SelectedIndexChanged += new System.EventHandler(this.comboBox_tag_CHANGE_VARI_SelectedIndexChanged);
            // 
            // radioButton_mark
            // 
            this.radioButton_mark.AutoSize = true;
            this.radioButton_mark.Checked = true;
            this.radioButton_mark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_mark.Location = new System.Drawing.Point(3, 33);
            this.radioButton_mark.Name = "radioButton_mark";
            this.radioButton_mark.Size = new System.Drawing.Size(237, 24);
            this.radioButton_mark.TabIndex = 6;
            this.radioButton_mark.TabStop = true;
            this.radioButton_mark.Text = "die markierten (blau hinterlegt)";
            this.radioButton_mark.UseVisualStyleBackColor = true;
            // 
            // radioButton_all
            // 
            this.radioButton_all.AutoSize = true;
            this.radioButton_all.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButton_all.Location = new System.Drawing.Point(3, 63);
            this.radioButton_all.Name = "radioButton_all";
            this.radioButton_all.Size = new System.Drawing.Size(237, 24);
            this.radioButton_all.TabIndex = 8;
            this.radioButton_all.Text = "alle der Liste";
            this.radioButton_all.UseVisualStyleBackColor = true;
            // 
            // label_new_tipp
            // 
            this.label_new_tipp.AutoSize = true;
            this.label_new_tipp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_new_tipp.Location = new System.Drawing.Point(3, 220);
            this.label_new_tipp.Name = "label_new_tipp";
            this.label_new_tipp.Size = new System.Drawing.Size(237, 30);
            this.label_new_tipp.TabIndex = 10;
            this.label_new_tipp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton_check
            // 
            this.radioButton_check.AutoSize = true;
            this.radioButton_check.Location = new System.Drawing.Point(3, 3);
            this.radioButton_check.Name = "radioButton_check";
            this.radioButton_check.Size = new System.Drawing.Size(153, 17);
            this.radioButton_check.TabIndex = 7;
            this.radioButton_check.Text = "die selektierten (mit Haken)";
            this.radioButton_check.UseVisualStyleBackColor = true;
            this.radioButton_check.Visible = false;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.listView_ActionWhat, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.label_new, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.textBox_New, 0, 2);
            this.tableLayoutPanel13.Controls.Add(this.checkBox_New, 0, 3);
            this.tableLayoutPanel13.Controls.Add(this.comboBox_New, 0, 4);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(249, 20);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 5;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(249, 304);
            this.tableLayoutPanel13.TabIndex = 7;
            // 
            // listView_ActionWhat
            // 
            this.listView_ActionWhat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9});
            this.listView_ActionWhat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_ActionWhat.FullRowSelect = true;
            this.listView_ActionWhat.GridLines = true;
            this.listView_ActionWhat.HideSelection = false;
            this.listView_ActionWhat.Location = new System.Drawing.Point(3, 3);
            this.listView_ActionWhat.MultiSelect = false;
            this.listView_ActionWhat.Name = "listView_ActionWhat";
            this.listView_ActionWhat.Size = new System.Drawing.Size(243, 198);
            this.listView_ActionWhat.TabIndex = 4;
            this.listView_ActionWhat.UseCompatibleStateImageBehavior = false;
            this.listView_ActionWhat.View = System.Windows.Forms.View.Details;
            this.listView_ActionWhat.SelectedIndexChanged += new System.EventHandler(this.listView_ActionWhat_SelectedIndexChanged);
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Aktion";
            this.columnHeader9.Width = 300;
            // 
            // label_new
            // 
            this.label_new.AutoSize = true;
            this.label_new.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label_new.Location = new System.Drawing.Point(3, 211);
            this.label_new.Name = "label_new";
            this.label_new.Size = new System.Drawing.Size(243, 13);
            this.label_new.TabIndex = 5;
            // 
            // textBox_New
            // 
            this.textBox_New.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_New.Location = new System.Drawing.Point(3, 227);
            this.textBox_New.Name = "textBox_New";
            this.textBox_New.Size = new System.Drawing.Size(243, 20);
            this.textBox_New.TabIndex = 6;
            // 
            // checkBox_New
            // 
            this.checkBox_New.AutoSize = true;
            this.checkBox_New.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_New.Location = new System.Drawing.Point(3, 257);
            this.checkBox_New.Name = "checkBox_New";
            this.checkBox_New.Size = new System.Drawing.Size(243, 14);
            this.checkBox_New.TabIndex = 7;
            this.checkBox_New.UseVisualStyleBackColor = true;
            // 
            // comboBox_New
            // 
            this.comboBox_New.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBox_New.FormattingEnabled = true;
            this.comboBox_New.Location = new System.Drawing.Point(3, 277);
            this.comboBox_New.Name = "comboBox_New";
            this.comboBox_New.Size = new System.Drawing.Size(243, 21);
            this.comboBox_New.TabIndex = 8;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.button_MACRO, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.tableLayoutPanel15, 0, 1);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Location = new System.Drawing.Point(747, 20);
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 2;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Size = new System.Drawing.Size(200, 304);
            this.tableLayoutPanel14.TabIndex = 8;
            // 
            // button_MACRO
            // 
            this.button_MACRO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_MACRO.Location = new System.Drawing.Point(3, 3);
            this.button_MACRO.Name = "button_MACRO";
            this.button_MACRO.Size = new System.Drawing.Size(194, 34);
            this.button_MACRO.TabIndex = 9;
            this.button_MACRO.Text = "mehrere Varianten ausführen";
            this.button_MACRO.UseVisualStyleBackColor = true;
            this.button_MACRO.Click += new System.EventHandler(this.button_MACRO_Click);
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 2;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel15.Controls.Add(this.dataGridView_Aktionen, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.tableLayoutPanel16, 1, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Location = new System.Drawing.Point(3, 43);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel15.Size = new System.Drawing.Size(194, 258);
            this.tableLayoutPanel15.TabIndex = 10;
            // 
            // dataGridView_Aktionen
            // 
            this.dataGridView_Aktionen.AllowUserToAddRows = false;
            this.dataGridView_Aktionen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Aktionen.ColumnHeadersVisible = false;
            this.dataGridView_Aktionen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Aktion,
            this.Parameter});
            this.dataGridView_Aktionen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_Aktionen.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_Aktionen.Name = "dataGridView_Aktionen";
            this.dataGridView_Aktionen.Size = new System.Drawing.Size(128, 252);
            this.dataGridView_Aktionen.TabIndex = 0;
            // 
            // Aktion
            // 
            this.Aktion.HeaderText = "Aktion";
            this.Aktion.Name = "Aktion";
            // 
            // Parameter
            // 
            this.Parameter.HeaderText = "Parameter";
            this.Parameter.Name = "Parameter";
            this.Parameter.Visible = false;
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.button_aktionUp, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.button_aktionDown, 0, 2);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel16.Location = new System.Drawing.Point(134, 0);
            this.tableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 4;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Size = new System.Drawing.Size(60, 100);
            this.tableLayoutPanel16.TabIndex = 1;
            // 
            // button_aktionUp
            // 
            this.button_aktionUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_aktionUp.Location = new System.Drawing.Point(0, 0);
            this.button_aktionUp.Margin = new System.Windows.Forms.Padding(0);
            this.button_aktionUp.Name = "button_aktionUp";
            this.button_aktionUp.Size = new System.Drawing.Size(60, 30);
            this.button_aktionUp.TabIndex = 0;
            this.button_aktionUp.Text = "^^^";
            this.button_aktionUp.UseVisualStyleBackColor = true;
            this.button_aktionUp.Click += new System.EventHandler(this.button_aktionUp_Click);
            // 
            // button_aktionDown
            // 
            this.button_aktionDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_aktionDown.Location = new System.Drawing.Point(0, 45);
            this.button_aktionDown.Margin = new System.Windows.Forms.Padding(0);
            this.button_aktionDown.Name = "button_aktionDown";
            this.button_aktionDown.Size = new System.Drawing.Size(60, 30);
            this.button_aktionDown.TabIndex = 1;
            this.button_aktionDown.Text = "vvv";
            this.button_aktionDown.UseVisualStyleBackColor = true;
            this.button_aktionDown.Click += new System.EventHandler(this.button_aktionDown_Click);
            // 
            // tableLayoutPanel_PiontCatch
            // 
            this.tableLayoutPanel_PiontCatch.ColumnCount = 1;
            this.tableLayoutPanel_PiontCatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.button_Start, 0, 5);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.button_delAll, 0, 4);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.checkBox_insertTop, 0, 2);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.button_delSelected, 0, 3);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel_PiontCatch.Controls.Add(this.buttonPointsCollectClose, 0, 6);
            this.tableLayoutPanel_PiontCatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_PiontCatch.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_PiontCatch.Name = "tableLayoutPanel_PiontCatch";
            this.tableLayoutPanel_PiontCatch.RowCount = 7;
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel_PiontCatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_PiontCatch.Size = new System.Drawing.Size(194, 1183);
            this.tableLayoutPanel_PiontCatch.TabIndex = 28;
            // 
            // button_Start
            // 
            this.button_Start.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Start.Location = new System.Drawing.Point(3, 1116);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(188, 34);
            this.button_Start.TabIndex = 9;
            this.button_Start.Text = "XY=";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_delAll
            // 
            this.button_delAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_delAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_delAll.ForeColor = System.Drawing.Color.Red;
            this.button_delAll.Location = new System.Drawing.Point(3, 1086);
            this.button_delAll.Name = "button_delAll";
            this.button_delAll.Size = new System.Drawing.Size(188, 24);
            this.button_delAll.TabIndex = 8;
            this.button_delAll.Text = "alle löschen";
            this.button_delAll.UseVisualStyleBackColor = true;
            this.button_delAll.Click += new System.EventHandler(this.button_delAll_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 43);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(188, 977);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ausgewählte Punkte:";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Punkt,
            this.XYZ});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(3, 16);
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(182, 958);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // Punkt
            // 
            this.Punkt.Text = "Punkt";
            this.Punkt.Width = 70;
            // 
            // XYZ
            // 
            this.XYZ.Text = "Koordinate";
            this.XYZ.Width = 105;
            // 
            // checkBox_insertTop
            // 
            this.checkBox_insertTop.AutoSize = true;
            this.checkBox_insertTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox_insertTop.Location = new System.Drawing.Point(3, 1026);
            this.checkBox_insertTop.Name = "checkBox_insertTop";
            this.checkBox_insertTop.Size = new System.Drawing.Size(188, 24);
            this.checkBox_insertTop.TabIndex = 2;
            this.checkBox_insertTop.Text = "einfügen oberhalb";
            this.checkBox_insertTop.UseVisualStyleBackColor = true;
            // 
            // button_delSelected
            // 
            this.button_delSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_delSelected.ForeColor = System.Drawing.Color.Red;
            this.button_delSelected.Location = new System.Drawing.Point(3, 1056);
            this.button_delSelected.Name = "button_delSelected";
            this.button_delSelected.Size = new System.Drawing.Size(188, 24);
            this.button_delSelected.TabIndex = 7;
            this.button_delSelected.Text = "markierte löschen";
            this.button_delSelected.UseVisualStyleBackColor = true;
            this.button_delSelected.Click += new System.EventHandler(this.button_delSelected_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(188, 40);
            this.label5.TabIndex = 10;
            this.label5.Text = "Punkte sammeln...";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPointsCollectClose
            // 
            this.buttonPointsCollectClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPointsCollectClose.Location = new System.Drawing.Point(3, 1156);
            this.buttonPointsCollectClose.Name = "buttonPointsCollectClose";
            this.buttonPointsCollectClose.Size = new System.Drawing.Size(188, 24);
            this.buttonPointsCollectClose.TabIndex = 11;
            this.buttonPointsCollectClose.Text = "fertig...schließen";
            this.buttonPointsCollectClose.UseVisualStyleBackColor = true;
            this.buttonPointsCollectClose.Click += new System.EventHandler(this.buttonPointsCollectClose_Click);
            // 
            // norvidexStatusBar
            // 
            this.norvidexStatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.norvidexStatusBar.HandleLinksAutomatically = false;
            this.norvidexStatusBar.HideDefaultComponents = false;
            this.norvidexStatusBar.Location = new System.Drawing.Point(4, 1220);
            this.norvidexStatusBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.norvidexStatusBar.MessageIconSize = 25;
            this.norvidexStatusBar.Name = "norvidexStatusBar";
            this.norvidexStatusBar.ShowAllMessageSortOrder = calmeno.NorvidexControls.NorvidexStatusBar.SortOrder.Descending;
            this.norvidexStatusBar.ShowExceptions = false;
            this.norvidexStatusBar.ShowGroups = true;
            this.norvidexStatusBar.ShowMessageIcon = true;
            this.norvidexStatusBar.ShowMessageStyle = calmeno.NorvidexControls.NorvidexStatusBar.MessageStyle.ShowGrouped;
            this.norvidexStatusBar.ShowMessageStyleInContextMenu = true;
            this.norvidexStatusBar.ShowProgressBar = true;
            this.norvidexStatusBar.Size = new System.Drawing.Size(1409, 50);
            this.norvidexStatusBar.TabIndex = 101;
            // 
            // panel_Main
            // 
            this.panel_Main.AutoScroll = true;
            this.panel_Main.Controls.Add(this.tableLayoutPanel1);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 25);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(1417, 1275);
            this.panel_Main.TabIndex = 4;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // norvidexMenuStrip1
            // 
            this.norvidexMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.norvidexMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.infoToolStripMenuItem,
            this.funktionenToolStripMenuItem,
            this.datenbankToolStripMenuItem,
            this.toolStripMenuItem3,
            this.varianteToolStripMenuItem,
            this.toolStripComboBox1});
            this.norvidexMenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.norvidexMenuStrip1.Name = "norvidexMenuStrip1";
            this.norvidexMenuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.norvidexMenuStrip1.Size = new System.Drawing.Size(1417, 25);
            this.norvidexMenuStrip1.TabIndex = 3;
            this.norvidexMenuStrip1.Text = "norvidexMenuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.einstellungenToolStripMenuItem,
            this.einstellungsdateiLesenToolStripMenuItem,
            this.toolStripMenuItem2,
            this.programmBeendenToolStripMenuItem});
            this.dateiToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 23);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(190, 6);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // einstellungsdateiLesenToolStripMenuItem
            // 
            this.einstellungsdateiLesenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.einstellungsdateiLesenToolStripMenuItem.Name = "einstellungsdateiLesenToolStripMenuItem";
            this.einstellungsdateiLesenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.einstellungsdateiLesenToolStripMenuItem.Text = "Einstellungsdatei lesen";
            this.einstellungsdateiLesenToolStripMenuItem.Click += new System.EventHandler(this.einstellungsdateiLesenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(190, 6);
            // 
            // programmBeendenToolStripMenuItem
            // 
            this.programmBeendenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.programmBeendenToolStripMenuItem.Name = "programmBeendenToolStripMenuItem";
            this.programmBeendenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.programmBeendenToolStripMenuItem.Text = "Programm beenden";
            this.programmBeendenToolStripMenuItem.Click += new System.EventHandler(this.programmBeendenToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.infoToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(40, 23);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // funktionenToolStripMenuItem
            // 
            this.funktionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.punkteSuchenToolStripMenuItem,
            this.punktIdentifizierenToolStripMenuItem,
            this.neuerPunktToolStripMenuItem,
            this.punktErsetzenToolStripMenuItem,
            this.punkteSammelninListeToolStripMenuItem,
            this.punkteExportierenToolStripMenuItem2,
            this.punkteEinlesenToolStripMenuItem1});
            this.funktionenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.funktionenToolStripMenuItem.Name = "funktionenToolStripMenuItem";
            this.funktionenToolStripMenuItem.Size = new System.Drawing.Size(127, 23);
            this.funktionenToolStripMenuItem.Text = "Punkte - Funktionen";
            // 
            // punkteSuchenToolStripMenuItem
            // 
            this.punkteSuchenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.punkteSuchenToolStripMenuItem.Name = "punkteSuchenToolStripMenuItem";
            this.punkteSuchenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.punkteSuchenToolStripMenuItem.Text = "Punkte suchen";
            this.punkteSuchenToolStripMenuItem.Click += new System.EventHandler(this.punkteSuchenToolStripMenuItem_Click);
            // 
            // punktIdentifizierenToolStripMenuItem
            // 
            this.punktIdentifizierenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.punktIdentifizierenToolStripMenuItem.Name = "punktIdentifizierenToolStripMenuItem";
            this.punktIdentifizierenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.punktIdentifizierenToolStripMenuItem.Text = "Punkt identifizieren";
            this.punktIdentifizierenToolStripMenuItem.Click += new System.EventHandler(this.punktIdentifizierenToolStripMenuItem_Click);
            // 
            // neuerPunktToolStripMenuItem
            // 
            this.neuerPunktToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.neuerPunktToolStripMenuItem.Name = "neuerPunktToolStripMenuItem";
            this.neuerPunktToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.neuerPunktToolStripMenuItem.Text = "neuer Punkt";
            this.neuerPunktToolStripMenuItem.Click += new System.EventHandler(this.neuerPunktToolStripMenuItem_Click);
            // 
            // punktErsetzenToolStripMenuItem
            // 
            this.punktErsetzenToolStripMenuItem.Enabled = false;
            this.punktErsetzenToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.punktErsetzenToolStripMenuItem.Name = "punktErsetzenToolStripMenuItem";
            this.punktErsetzenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.punktErsetzenToolStripMenuItem.Text = "Punkt ersetzen";
            this.punktErsetzenToolStripMenuItem.Click += new System.EventHandler(this.punktErsetzenToolStripMenuItem_Click);
            // 
            // punkteSammelninListeToolStripMenuItem
            // 
            this.punkteSammelninListeToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.punkteSammelninListeToolStripMenuItem.Name = "punkteSammelninListeToolStripMenuItem";
            this.punkteSammelninListeToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.punkteSammelninListeToolStripMenuItem.Text = "Punkte sammeln (in Liste)";
            this.punkteSammelninListeToolStripMenuItem.Click += new System.EventHandler(this.punkteSammelninListeToolStripMenuItem_Click);
            // 
            // punkteExportierenToolStripMenuItem2
            // 
            this.punkteExportierenToolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            this.punkteExportierenToolStripMenuItem2.Name = "punkteExportierenToolStripMenuItem2";
            this.punkteExportierenToolStripMenuItem2.Size = new System.Drawing.Size(211, 22);
            this.punkteExportierenToolStripMenuItem2.Text = "Punkte exportieren";
            this.punkteExportierenToolStripMenuItem2.Click += new System.EventHandler(this.punkteExportierenToolStripMenuItem2_Click);
            // 
            // punkteEinlesenToolStripMenuItem1
            // 
            this.punkteEinlesenToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            this.punkteEinlesenToolStripMenuItem1.Name = "punkteEinlesenToolStripMenuItem1";
            this.punkteEinlesenToolStripMenuItem1.Size = new System.Drawing.Size(211, 22);
            this.punkteEinlesenToolStripMenuItem1.Text = "Punkte einlesen";
            this.punkteEinlesenToolStripMenuItem1.Click += new System.EventHandler(this.punkteEinlesenToolStripMenuItem1_Click);
            // 
            // datenbankToolStripMenuItem
            // 
            this.datenbankToolStripMenuItem.Enabled = false;
            this.datenbankToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.datenbankToolStripMenuItem.Name = "datenbankToolStripMenuItem";
            this.datenbankToolStripMenuItem.Size = new System.Drawing.Size(76, 23);
            this.datenbankToolStripMenuItem.Text = "Datenbank";
            this.datenbankToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Enabled = false;
            this.toolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(22, 23);
            this.toolStripMenuItem3.Text = "|";
            // 
            // varianteToolStripMenuItem
            // 
            this.varianteToolStripMenuItem.Enabled = false;
            this.varianteToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.varianteToolStripMenuItem.Name = "varianteToolStripMenuItem";
            this.varianteToolStripMenuItem.Size = new System.Drawing.Size(64, 23);
            this.varianteToolStripMenuItem.Text = "Variante:";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(121, 23);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.toolStripComboBox1.Click += new System.EventHandler(this.toolStripComboBox1_Click);
            // 
            // AddInUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.norvidexMenuStrip1);
            this.MinimumSize = new System.Drawing.Size(300, 400);
            this.Name = "AddInUserControl";
            this.Size = new System.Drawing.Size(1417, 1300);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel_Top.ResumeLayout(false);
            this.tableLayoutPanel_PointList.ResumeLayout(false);
            this.tableLayoutPanel_PointList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Points)).EndInit();
            this.tableLayoutPanel_TopParameter.ResumeLayout(false);
            this.tableLayoutPanel_TopParameter.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.menuStrip_PointList.ResumeLayout(false);
            this.menuStrip_PointList.PerformLayout();
            this.tableLayoutPanelinModels.ResumeLayout(false);
            this.tableLayoutPanelinModels.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel_PointData.ResumeLayout(false);
            this.tableLayoutPanel_PointData.PerformLayout();
            this.groupBox_PoinData.ResumeLayout(false);
            this.tableLayoutPanel_PointInfos.ResumeLayout(false);
            this.tableLayoutPanel_PointInfos.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox_toPoint.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.groupBox_Links.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.menuStrip_PointData.ResumeLayout(false);
            this.menuStrip_PointData.PerformLayout();
            this.tableLayoutPanel_Pointdata_change.ResumeLayout(false);
            this.tableLayoutPanel_Pointdata_change.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Aktionen)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel_PiontCatch.ResumeLayout(false);
            this.tableLayoutPanel_PiontCatch.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel_Main.ResumeLayout(false);
            this.norvidexMenuStrip1.ResumeLayout(false);
            this.norvidexMenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
