/*
 * A settings dialog that edits the import variants held by a CProgramini. The chosen variant's
 * fields appear in text boxes, check boxes and three list views, and each control handler writes
 * its value straight back into the working copy iniedited at lastSelectedIndex. A second copy,
 * inioriginal, is loaded from the same ini file. It is used when closing to detect unsaved edits,
 * and when saving to remove the variants collected in inideletedvariants before iniedited writes
 * its data. SetFields is the common refresh path: it fills the controls and rebuilds the element,
 * column-oriented and GSI lists, each ending in a black "Neu" row. List cells are edited in a
 * small floating form; Enter writes the list view back into the variant through an update method
 * and calls SetFields again.
 */
namespace norlera
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using calmeno;
    using calmeno.Dialogs;
    using calmeno.Utilities;
    using norlera.IniManager;

    public class FormProperties : Form
    {
        /// <summary>
        /// Callers pass nBar 0, the Win32 SB_HORZ value, to read how far a list view is scrolled
        /// sideways, so that a click position can be mapped to the right column.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool redraw);

        [DllImport("user32.dll")]
        private static extern bool GetScrollRange(IntPtr hWnd, int nBar, out int lpMinPos, out int lpMaxPos);

        [DllImport("user32.dll")]
        static extern bool PostMessageA(IntPtr hWnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// Working copy of all variants. The control handlers change it at lastSelectedIndex, and
        /// it reaches the ini file only through SaveIniVariantData in button_SaveVariant_Click.
        /// </summary>
        private CProgramini iniedited;
        /// <summary>
        /// A separate load of the same ini file that the handlers do not edit. FormClosing compares
        /// iniedited against it, saving reloads it, and deleted variants are removed from the file
        /// through its RemoveIniVariant.
        /// </summary>
        private CProgramini inioriginal;
        /// <summary>
        /// Never loaded from the file; only its inivariants list is used, to collect variants
        /// deleted since the last save until button_SaveVariant_Click removes them from the file
        /// and empties the list.
        /// </summary>
        private CProgramini inideletedvariants;
        /// <summary>
        /// Index into iniedited.inivariants of the variant on screen. Every change handler reads
        /// and writes the variant at this index, so it must hold the new index before SetFields
        /// fills the controls.
        /// </summary>
        private int lastSelectedIndex;
        /// <summary>
        /// Set when the user types in the variant combo box; it tells ProcessChange to rename the
        /// current variant when the selection is committed or the box loses focus.
        /// </summary>
        private bool comboBox_Variants_ChangeBool;
        /// <summary>
        /// True once a rename has been processed, so the TextChanged events raised while the combo
        /// box is refilled do not flag another rename; it is cleared when the index changes or the
        /// box is left.
        /// </summary>
        private bool comboBox_Variants_ProcessedBool;
        /// <summary>
        /// Cell of the column-oriented list that the floating editor cop_formtextedit works on; set
        /// by the click handler and read by the Enter and Delete key handlers.
        /// </summary>
        private int cop_listView_selectedRow;
        private int cop_listView_selectedColumn;
        private Form cop_formtextedit;
        private TextBox cop_textBox_Edit;
        private ComboBox cop_comboBox_Edit;
        private Label cop_label_Edit;
        /// <summary>
        /// True when the editor was opened on the "Neu" row, so that Enter fills both position
        /// columns of the new entry with "1".
        /// </summary>
        private bool cop_newElementWasChosen;
        /// <summary>
        /// The same editor state as the cop_ fields, used for the GSI list view.
        /// </summary>
        private int gsi_listView_selectedRow;
        private int gsi_listView_selectedColumn;
        private Form gsi_formtextedit;
        private TextBox gsi_textBox_Edit;
        private ComboBox gsi_comboBox_Edit;
        private Label gsi_label_Edit;
        private bool gsi_newElementWasChosen;
        /// <summary>
        /// The same editor state, used for the element list view listView_Parameter.
        /// </summary>
        private int listView_selectedRow;
        private int listView_selectedColumn;
        /// <summary>
        /// Number of fixed columns in listView_Parameter: the type column plus ten field columns.
        /// Columns beyond these hold optional fields, which are treated differently when saving and
        /// deleting.
        /// </summary>
        private const int listView_fixedcolumnscount = 11;
        private Form formtextedit;
        private TextBox textBox_Edit;
        private ComboBox comboBox_Edit;
        private Label label_Edit;
        private bool newElementWasChosen;
        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBox_Variants;
        private Label label_Variants;
        private Button button_back;
        private Button button_DeleteVariant;
        private CheckBox checkBox_Logfile;
        private CheckBox checkBox_Report;
        private CheckBox checkBox_CommandFile;
        private GroupBox groupBox_InputParameter;
        private TabControl tabControl_ParameterSeparation;
        private TabPage tabPage_Separator;
        private TextBox textBox_Parameter;
        private System.Windows.Forms.Label label1;
        private TextBox textBox_XYZOffset;
        private System.Windows.Forms.Label label_XYZOffset;
        private Button button_Path;
        private TextBox textBox_XYZFormat;
        private TextBox textBox_XYZFactor;
        private TextBox textBox_Path;
        private System.Windows.Forms.Label label_XYZFormat;
        private System.Windows.Forms.Label label_XYZFactor;
        private System.Windows.Forms.Label label_Path;
        private TextBox textBox_Headlines;
        private TextBox textBox_Separator;
        private System.Windows.Forms.Label label_Separator;
        private TextBox textBox_ParameterArray;
        private System.Windows.Forms.Label label_Array;
        private System.Windows.Forms.Label label_Headlines;
        private TextBox textBox_FilenameFilter;
        private System.Windows.Forms.Label label_FilenameFilter;
        private Button button_NewVariant;
        private Button button_SaveVariant;
        private ListView listView_Parameter;
        private ColumnHeader lV_P_columnHeader1;
        private ColumnHeader lV_P_columnHeader2;
        private ColumnHeader lV_P_columnHeader3;
        private ColumnHeader lV_P_columnHeader4;
        private ColumnHeader lV_P_columnHeader5;
        private ColumnHeader lV_P_columnHeader6;
        private ColumnHeader lV_P_columnHeader7;
        private ColumnHeader lV_P_columnHeader8;
        private ColumnHeader lV_P_columnHeader9;
        private ColumnHeader lV_P_columnHeader10;
        private ColumnHeader lV_P_columnHeader11;
        private ToolTip toolTipLong;
        private System.Windows.Forms.Label label_CSVfilename;
        private Button button_CSVfilename;
        private TextBox textBox_CSVfilename;
        private TabPage tabPage_Columns;
        private TabPage tabPage_GSI;
        private CheckBox checkBox_GroupElements;
        private GroupBox groupBox_OutputParameter;
        private TextBox textBox_MicroStationCommandsEnd;
        private TextBox textBox_MicroStationCommandsStart;
        private Label label_MicroStationCommandsEnd;
        private Label label_MicroStationCommandsStart;
        private Label label_TAGfilename;
        private Button button_TAGfilename;
        private TextBox textBox_TAGfilename;
        private CheckBox checkBox_NamedGroup;
        private TextBox textBox_NamedGroup;
        private Label label_NamedGroup;
        private Button button_LOGfilename;
        private TextBox textBox_LOGfilename;
        private Label label_LOGfilename;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private TableLayoutPanel tableLayoutPanel5;
        private Panel panel8;
        private Panel panel9;
        private Panel panel10;
        private TableLayoutPanel tableLayoutPanel7;
        private Panel panel11;
        private TableLayoutPanel tableLayoutPanel10;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem editFileToolStripMenuItem;
        private System.Windows.Forms.Label label_columnOrientedParameters;
        private PictureBox pictureBox_columnOrientedParameters;
        private ListView listView_columnOrientedValues;
        private ColumnHeader LV_columnOrientedValues_columnHeader1;
        private ColumnHeader LV_columnOrientedValues_columnHeader2;
        private ColumnHeader LV_columnOrientedValues_columnHeader3;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel11;
        /// <summary>
        /// One character cell of the ruler built by setColumnOrientedParametersPicture. c is the
        /// character to draw; type is "empty", "Ins", a parameter name, or "Del&lt;value&gt;" for a
        /// deletion marker.
        /// </summary>
        private struct TCOP
        {
            public char c;
            public string type;
        }

        private TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label_ShortenedCoords;
        private TextBox textBox_ShortenedCoords;
        private ListView listView_GSIvalues;
        private ColumnHeader LV_GSIvalues_columnHeader1;
        private ColumnHeader LV_GSIvalues_columnHeader2;
        private ColumnHeader LV_GSIvalues_columnHeader3;
        private System.Windows.Forms.Label label_SeparatorWarning;
        private Panel panel12;
        private TextBox textBox_DateTimeFormat;
        private System.Windows.Forms.Label label_DateTimeFormat;
        private CheckBox checkBox_AutomaticSkipBadPoints;

        /// <summary>
        /// Fills the controls from variant index and rebuilds the three list views. With firstinit
        /// the variant combo box is refilled first, which button_NewVariant_Click and
        /// button_DeleteVariant_Click need after they change the number of variants.
        /// </summary>
        private void SetFields(int index, bool firstinit)
        {
            // this routine updates all form fields with the actual values
            if (index < 0)
            {
                // A negative index is read as the first variant; the clamp applies only to this
                // call and leaves lastSelectedIndex as it is.
                index = 0;
            }

            int i;
            if (firstinit)
            {
                // check the Variantname
                comboBox_Variants.Items.Clear();

                // The combo box items are in the same order as iniedited.inivariants, so a combo
                // index is also a variant index.
                for (i = 0; i < iniedited.inivariants.Count; i++)
                {
                    comboBox_Variants.Items.Add(iniedited.inivariants[i].VariantName);
                }
            }

            if (index <= iniedited.inivariants.Count)
            {
                comboBox_Variants.SelectedIndex = index;
            }

            // Each assignment below raises the control's TextChanged or CheckedChanged handler
            // when the value differs, and that handler writes the value back into iniedited at
            // lastSelectedIndex. This is why callers set lastSelectedIndex to index first.
            textBox_FilenameFilter.Text = iniedited.inivariants[index].Filefilter;

            checkBox_Logfile.Checked = iniedited.inivariants[index].LogFile;
            checkBox_Report.Checked = iniedited.inivariants[index].ReportFile;
            checkBox_CommandFile.Checked = iniedited.inivariants[index].CommandFile;

            checkBox_GroupElements.Checked = iniedited.inivariants[index].GroupElements;
            checkBox_NamedGroup.Checked = iniedited.inivariants[index].NamedGroup;
            textBox_NamedGroup.Text = iniedited.inivariants[index].NamedGroupName;
            // The group name field is usable only while the named-group box is checked;
            // checkBox_NamedGroup_CheckedChanged applies the same rule.
            textBox_NamedGroup.Enabled = checkBox_NamedGroup.Checked;
            label_NamedGroup.Enabled = checkBox_NamedGroup.Checked;

            textBox_Headlines.Text = iniedited.inivariants[index].Headlines.ToString();

            checkBox_AutomaticSkipBadPoints.Checked = iniedited.inivariants[index].AutomaticSkipBadPoints;

            textBox_Parameter.Text = iniedited.inivariants[index].Parameter;
            textBox_ParameterArray.Text = iniedited.inivariants[index].ParameterArray;
            textBox_Separator.Text = iniedited.inivariants[index].Separator;

            textBox_Path.Text = iniedited.inivariants[index].Path;
            textBox_XYZFactor.Text = iniedited.inivariants[index].XYZFactor;
            textBox_XYZFormat.Text = iniedited.inivariants[index].XYZFormat;
            textBox_XYZOffset.Text = iniedited.inivariants[index].XYZOffset;
            textBox_DateTimeFormat.Text = iniedited.inivariants[index].DateTimeFormat;
            textBox_ShortenedCoords.Text = iniedited.inivariants[index].ShortenCoords;

            textBox_CSVfilename.Text = iniedited.inivariants[index].CSVFilename;
            textBox_TAGfilename.Text = iniedited.inivariants[index].TAGFilename;
            textBox_LOGfilename.Text = iniedited.inivariants[index].LOGFilename;

            textBox_MicroStationCommandsStart.Text = iniedited.inivariants[index].MSStartCommand;
            textBox_MicroStationCommandsEnd.Text = iniedited.inivariants[index].MSEndCommand;

            // A stored technique selects its tab page only when it is strictly between 0 and the
            // number of pages. A value of 0, a negative value or a value that is too large falls
            // back to the first page.
            if (iniedited.inivariants[index].CoordReadTechnique > 0 && iniedited.inivariants[index].CoordReadTechnique < tabControl_ParameterSeparation.Controls.Count)
            {
                tabControl_ParameterSeparation.SelectedIndex = iniedited.inivariants[index].CoordReadTechnique;
            }
            else
            {
                tabControl_ParameterSeparation.SelectedIndex = 0;
            }
            // The row holding the tab control is sized here because the tab Selected handler acts
            // only while the tab control has focus.
            setTabcontrolParameterSeparation(tabControl_ParameterSeparation.SelectedIndex);

            // Each list view is cleared and refilled from iniedited rather than patched in place.
            setElementsListView(index);
            setCOPElementsListView(index);
            setGSIElementsListView(index);
        }

        /// <summary>
        /// Sets the height of row 1 of tableLayoutPanel2, which holds
        /// tabControl_ParameterSeparation, to suit the page: 75 pixels for the separator page and
        /// 150 for the other two, scaled by the screen DPI relative to 96.
        /// </summary>
        private void setTabcontrolParameterSeparation(int tabpage)
        {
            int dpiX = 0;
            using (Graphics graphics = this.CreateGraphics())
            {
                dpiX = (int)graphics.DpiX;
            }

            // For example, 144 DPI gives a scale of 1.5, so page 0 gets 112 pixels and pages 1 and
            // 2 get 225. The zero check keeps a reported DPI of 0 from collapsing the row.
            double scale = dpiX / 96.0;
            if (scale == 0.0)
            {
                scale = 1;
            }

            // Page indexes outside 0 to 2 leave the row height unchanged.
            if (tabpage == 0)
            {
                tableLayoutPanel2.RowStyles[1].Height = (int)(75.0 * scale); // px
            }

            if (tabpage == 1)
            {
                tableLayoutPanel2.RowStyles[1].Height = (int)(150.0 * scale); // px
            }

            if (tabpage == 2)
            {
                tableLayoutPanel2.RowStyles[1].Height = (int)(150.0 * scale); // px
            }
        }

        /// <summary>
        /// Shows the variant's Elements in listView_Parameter. There is one row per element, with
        /// the type as item text and the ';'-split fields as subitems. Extra header columns are
        /// added for the longest element, and a black "Neu" row comes at the end.
        /// </summary>
        private void setElementsListView(int index)
        {
            int tempselectedElement = 0;
            // The first selected row is remembered before Clear, so the list can scroll back near
            // it afterwards.
            if (listView_Parameter.SelectedIndices.Count > 0)
            {
                tempselectedElement = listView_Parameter.SelectedIndices[0];
            }

            // ListView.Clear removes the columns as well as the items, so the eleven designer
            // headers are added again on every call.
            listView_Parameter.Clear();
            listView_Parameter.Columns.AddRange(new ColumnHeader[] { lV_P_columnHeader1, lV_P_columnHeader2, lV_P_columnHeader3, lV_P_columnHeader4, lV_P_columnHeader5, lV_P_columnHeader6, lV_P_columnHeader7, lV_P_columnHeader8, lV_P_columnHeader9, lV_P_columnHeader10, lV_P_columnHeader11 });
            listView_Parameter.BackColor = Color.LightGray;

            // With Elements null, only the header columns and the "Neu" row are shown.
            if (iniedited.inivariants[index].Elements != null)
            {
                // maxColumn ends as the largest field count of any non-empty element string.
                int maxColumn = 0;
                for (int i = 0; i < iniedited.inivariants[index].Elements.Length; i++)
                {
                    if (iniedited.inivariants.Count > index && iniedited.inivariants[index].Elements[i] != string.Empty && iniedited.inivariants[index].Elements[i] != null && iniedited.inivariants[index].Elements[i].Split(';').Length > maxColumn)
                    {
                        maxColumn = iniedited.inivariants[index].Elements[i].Split(';').Length;
                    }
                }

                // Adds maxColumn + 1 - 10 headers named P0, P1 and so on. An element with 12
                // fields gives 13 - 10 = 3 extra headers. A maxColumn of 9 or less adds none,
                // because the loop bound is then not positive.
                for (int i = 0; i < (maxColumn + 1) - (listView_fixedcolumnscount - 1); i++)
                {
                    ColumnHeader header = new System.Windows.Forms.ColumnHeader();
                    header.Width = Convert.ToInt32(40 / 10 * listView_Parameter.Font.SizeInPoints);
                    header.TextAlign = HorizontalAlignment.Right;
                    header.Text = "P" + i.ToString();
                    listView_Parameter.Columns.Add(header);
                }

                for (int i = 0; i < iniedited.inivariants[index].Elements.Length; i++)
                {
                    // ElementType is indexed with the same i as Elements, so it needs at least as
                    // many entries.
                    ListViewItem itm = new ListViewItem(iniedited.inivariants[index].ElementType[i]);
                    // UseItemStyleForSubItems is turned off so that each subitem keeps the colors
                    // set for it below.
                    itm.UseItemStyleForSubItems = false;

                    List<string> params1 = new List<string>();
                    if (iniedited.inivariants.Count > index && iniedited.inivariants[index].Elements[i] != string.Empty && iniedited.inivariants[index].Elements[i] != null)
                    {
                        params1 = new List<string>(iniedited.inivariants[index].Elements[i].Split(';'));
                    }

                    for (int k = 0; k < params1.Count; k++)
                    {
                        // Elements are stored as one ';'-joined string, so a literal semicolon
                        // inside a field is kept as "{&#59}" and turned back into ';' only for
                        // display.
                        itm.SubItems.Add(params1[k].Replace("{&#59}", ";"));
                    }

                    // Real cells are white against the light gray list background, so the cells an
                    // element lacks show as gray.
                    for (int k = 0; k < itm.SubItems.Count; k++)
                    {
                        itm.SubItems[k].BackColor = Color.White;
                    }

                    listView_Parameter.Items.Add(itm);
                }
            }

            // The "Neu" row always comes last and has eleven empty subitems, white on black. The
            // click handler treats the last row as the place to add an element, and
            // updateIniElements skips it by its text.
            ListViewItem itmempty = new ListViewItem("Neu");
            itmempty.UseItemStyleForSubItems = false;
            for (int k = 0; k < listView_fixedcolumnscount; k++)
            {
                itmempty.SubItems.Add(string.Empty);
            }

            for (int k = 0; k < itmempty.SubItems.Count; k++)
            {
                itmempty.SubItems[k].BackColor = Color.Black;
                itmempty.SubItems[k].ForeColor = Color.White;
            }

            listView_Parameter.Items.Add(itmempty);

            // Each column takes the wider of its header-fit and content-fit widths, so neither the
            // header text nor any cell is cut off.
            foreach (ColumnHeader colHead in listView_Parameter.Columns)
            {
                listView_Parameter.BeginUpdate();
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                int columnmaxwidth = colHead.Width;
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int columnwidth = colHead.Width;
                if (columnmaxwidth > columnwidth)
                {
                    colHead.Width = columnmaxwidth;
                }

                listView_Parameter.EndUpdate();
            }

            // Scrolls to the row after the one that was selected before the rebuild, if that row
            // exists; the selection itself is not restored.
            if (listView_Parameter.Items.Count > (tempselectedElement + 1))
            {
                listView_Parameter.EnsureVisible(tempselectedElement + 1);
            }
        }

        /// <summary>
        /// Shows the variant's copElements in listView_columnOrientedValues as parameter, start
        /// index and value columns. It adds the "Neu" row and then redraws the ruler picture from
        /// the same data.
        /// </summary>
        private void setCOPElementsListView(int index)
        {
            int tempselectedElement = 0;
            if (listView_columnOrientedValues.SelectedIndices.Count > 0)
            {
                tempselectedElement = listView_columnOrientedValues.SelectedIndices[0];
            }

            listView_columnOrientedValues.Clear();
            listView_columnOrientedValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { LV_columnOrientedValues_columnHeader1, LV_columnOrientedValues_columnHeader2, LV_columnOrientedValues_columnHeader3 });
            // Starting widths split the list width, less 25 pixels, in the ratio 4:1:1. At a width
            // of 554 that gives 352, 88 and 88 pixels; the auto-resize loop below then replaces
            // them.
            LV_columnOrientedValues_columnHeader1.Width = (((listView_columnOrientedValues.Width - 25) * 4) / 6);
            LV_columnOrientedValues_columnHeader2.Width = ((listView_columnOrientedValues.Width - 25) / 6);
            LV_columnOrientedValues_columnHeader3.Width = ((listView_columnOrientedValues.Width - 25) / 6);
            listView_columnOrientedValues.BackColor = Color.LightGray;

            // With no copElements, the list holds only the "Neu" row.
            if (iniedited.inivariants[index].copElements != null)
            {
                for (int i = 0; i < iniedited.inivariants[index].copElements.Length; i++)
                {
                    ListViewItem itm = new System.Windows.Forms.ListViewItem(iniedited.inivariants[index].copElements[i].parameter);
                    itm.UseItemStyleForSubItems = false;
                    itm.SubItems.Add(iniedited.inivariants[index].copElements[i].startindex.ToString());
                    // The value is stored with a literal ';' written as "{&#59}"; the escape is
                    // undone here only for display.
                    itm.SubItems.Add(iniedited.inivariants[index].copElements[i].value.Replace("{&#59}", ";"));

                    for (int k = 0; k < itm.SubItems.Count; k++)
                    {
                        itm.SubItems[k].BackColor = Color.White;
                    }

                    listView_columnOrientedValues.Items.Add(itm);
                }
            }

            // This "Neu" row has two empty subitems, one for each column after the parameter
            // column.
            ListViewItem itmempty = new ListViewItem("Neu");
            itmempty.UseItemStyleForSubItems = false;
            for (int k = 0; k < 2; k++)
            {
                itmempty.SubItems.Add(string.Empty);
            }

            for (int k = 0; k < itmempty.SubItems.Count; k++)
            {
                itmempty.SubItems[k].BackColor = Color.Black;
                itmempty.SubItems[k].ForeColor = Color.White;
            }

            listView_columnOrientedValues.Items.Add(itmempty);

            foreach (ColumnHeader colHead in listView_columnOrientedValues.Columns)
            {
                listView_columnOrientedValues.BeginUpdate();
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                int columnmaxwidth = colHead.Width;
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int columnwidth = colHead.Width;
                if (columnmaxwidth > columnwidth)
                {
                    colHead.Width = columnmaxwidth;
                }

                listView_columnOrientedValues.EndUpdate();
            }

            // zeige das Element, das vor der Aktualisierung ausgewählt war
            if (listView_columnOrientedValues.Items.Count > (tempselectedElement + 1))
            {
                listView_columnOrientedValues.EnsureVisible(tempselectedElement + 1);
            }

            // The ruler is drawn from the same copElements, so it is redrawn whenever this list is
            // rebuilt.
            setColumnOrientedParametersPicture();
        }

        /// <summary>
        /// Shows the variant's gsiElements in listView_GSIvalues as parameter, GSI_ID and
        /// GSI_handling columns, followed by the "Neu" row. It uses the same column split, resize
        /// loop and scroll step as the column-oriented list.
        /// </summary>
        private void setGSIElementsListView(int index)
        {
            int tempselectedElement = 0;
            if (listView_GSIvalues.SelectedIndices.Count > 0)
            {
                tempselectedElement = listView_GSIvalues.SelectedIndices[0];
            }

            listView_GSIvalues.Clear();
            listView_GSIvalues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { LV_GSIvalues_columnHeader1, LV_GSIvalues_columnHeader2, LV_GSIvalues_columnHeader3 });
            LV_GSIvalues_columnHeader1.Width = (((listView_GSIvalues.Width - 25) * 4) / 6);
            LV_GSIvalues_columnHeader2.Width = ((listView_GSIvalues.Width - 25) / 6);
            LV_GSIvalues_columnHeader3.Width = ((listView_GSIvalues.Width - 25) / 6);
            listView_GSIvalues.BackColor = Color.LightGray;

            if (iniedited.inivariants[index].gsiElements != null)
            {
                for (int i = 0; i < iniedited.inivariants[index].gsiElements.Length; i++)
                {
                    ListViewItem itm = new System.Windows.Forms.ListViewItem(iniedited.inivariants[index].gsiElements[i].parameter);
                    itm.UseItemStyleForSubItems = false;
                    itm.SubItems.Add(iniedited.inivariants[index].gsiElements[i].GSI_ID.ToString());
                    // GSI_handling is shown by its enum name, which is the text
                    // updateIniGSIElements later passes to Enum.Parse.
                    itm.SubItems.Add(iniedited.inivariants[index].gsiElements[i].GSI_handling.ToString());

                    for (int k = 0; k < itm.SubItems.Count; k++)
                    {
                        itm.SubItems[k].BackColor = Color.White;
                    }

                    listView_GSIvalues.Items.Add(itm);
                }
            }

            ListViewItem itmempty = new ListViewItem("Neu");
            itmempty.UseItemStyleForSubItems = false;
            for (int k = 0; k < 2; k++)
            {
                itmempty.SubItems.Add(string.Empty);
            }

            for (int k = 0; k < itmempty.SubItems.Count; k++)
            {
                itmempty.SubItems[k].BackColor = Color.Black;
                itmempty.SubItems[k].ForeColor = Color.White;
            }

            listView_GSIvalues.Items.Add(itmempty);

            foreach (ColumnHeader colHead in listView_GSIvalues.Columns)
            {
                listView_GSIvalues.BeginUpdate();
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                int columnmaxwidth = colHead.Width;
                colHead.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                int columnwidth = colHead.Width;
                if (columnmaxwidth > columnwidth)
                {
                    colHead.Width = columnmaxwidth;
                }

                listView_GSIvalues.EndUpdate();
            }

            // zeige das Element, das vor der Aktualisierung ausgewählt war
            if (listView_GSIvalues.Items.Count > (tempselectedElement + 1))
            {
                listView_GSIvalues.EnsureVisible(tempselectedElement + 1);
            }
        }

        /// <summary>
        /// Builds the controls, loads the variants from ProgramData.IniProgramFileName and shows
        /// variantIndex. The tab Selected and combo box handlers are attached only after the first
        /// SetFields, so the initial fill does not run them.
        /// </summary>
        public FormProperties(int variantIndex)
        {
            InitializeComponent();

            // The long tooltips are set in code. The shorter tooltip that the designer gives
            // textBox_DateTimeFormat is replaced here.
            toolTipLong.SetToolTip(textBox_ParameterArray, "Reihenfolge der Parameter pro Punkt in der Koordinatendatei.\n\nZur Verfügung stehende Parameter des Punktes:\nA -Art \t\t\t\tB -Bedingungen \t\tC -Katalogkurzname\nD -Datum der Berechnung \t\tE -Ebene \t\tF -DAR Flag\nG -Größe \t\t\tH -Hochwert \t\tI -Laufende Nummer\nJ -Anzahl der Digitalisierungen \tK -Schlüssel für BZSN \tL -Lageklasse\nM -Höhenklasse \t\t\tN -Punktnummer \tO -Linien\nP -Datei(Pfad) \t\t\tQ -Bearbeiter \t\tR -Rechtswert\nS -Parameter Textfeld \t\tT -zusätzlicher Text \tU -frei\nV -frei \t\t\t\tW -Drehwinkel \t\tX -Rechtswert-Verzerrung\nY -Hochwert-Verzerrung \t\tZ -Höhe");
            toolTipLong.SetToolTip(textBox_XYZFormat, "Textformatierung der im Text Element gezeigten Punktkoordinaten\nBeispiele:\n Format\t\tEingabe\t\tAusgabe\nNur zwei Nachkommastellen:\n{0:0.00}\t\t123.4567\t\t123.46\n{0:0.00}\t\t1.2\t\t1.20\nMax. zwei Nachkommastellen:\n{0:0.##}\t\t123.4567\t\t123.46\n{0:0.##}\t\t123.0\t\t123\nMin. zwei Vorkommastellen:\n{0:00.0}\t\t123.4567\t\t123.5\n{0:00.0}\t\t3.4567\t\t03.5\n");
            toolTipLong.SetToolTip(textBox_DateTimeFormat, "legt die Formatierung des Paramters _D fest, der Datum und Uhrzeit enthält\nfolgende Variablen stehen zur Verfügung:\ny (Jahr), M (Monat), d (Tag), h (Stunde 12), H (Stunde 24), m (Minute), s (Sekunde)\nBsp: 6.12.2012 18:30\ndd.MM.yy -> 06.12.12\nd.MM.yyyy -> 6.12.2012\nddd.MMM.yyyy -> Do.Dez.2012\ndddd.MMM.yyyy -> Donnerstag.Dez.2012\ndd.MMMM.yyyy hh:mm -> 06.Dezember.2012 06:30\n");
            toolTipLong.SetToolTip(textBox_ShortenedCoords, "verkürzt die gelesenen Vorkommastellen der Koordinaten auf eine bestimmte Länge\nz.B: 5,4,0 \ngelesene Koordinate: x=123456,789 y=123456,789 z=123456,789\nx wird gekürzt zu 23456,789\ny zu 3456,789\nz bleibt unverändert\n0 oder keine Eingabe bedeutet es wird nichts gekürzt\n");
            toolTipLong.SetToolTip(label_SeparatorWarning, "Sie haben mehr als 1 Zeichen als Trennzeichen angegeben! Für gewöhnlich ist dies jedoch nur ein einzelnes Zeichen.");

            // The title comes from ProgramData.FormHeadline with its {DIALOGNAME} placeholder
            // replaced, overriding the designer title.
            this.Text = this.Text = ProgramData.FormHeadline.Replace("{DIALOGNAME}", "Eigenschaften");
            this.FormClosing += new FormClosingEventHandler(Form_Properties_FormClosing);
            // A click on any of the three list views opens the floating cell editor for the
            // clicked cell.
            this.listView_Parameter.MouseClick += new MouseEventHandler(listView_Parameter_EditSelectedCell);
            this.listView_columnOrientedValues.MouseClick += new MouseEventHandler(listView_columnOrientedValues_EditSelectedCell);
            this.listView_GSIvalues.MouseClick += new MouseEventHandler(listView_GSIvalues_EditSelectedCell);

            // lade die Varianten aus der ini Datei
            this.inioriginal = new CProgramini(ProgramData.IniProgramFileName);
            // inioriginal and iniedited are two separate loads of the same file. Edits go only to
            // iniedited, which leaves inioriginal as the reference for the unsaved-changes check.
            this.inioriginal.LoadVariants();
            this.iniedited = new CProgramini(ProgramData.IniProgramFileName);
            this.iniedited.LoadVariants();
            // This instance is not loaded from the file; it starts with an empty list to collect
            // deleted variants.
            this.inideletedvariants = new CProgramini(ProgramData.IniProgramFileName);
            this.inideletedvariants.inivariants = new List<TVARIANTS>();

            // daten in Formular schreiben

            // zeige die übergebene Variante
            this.lastSelectedIndex = variantIndex;
            SetFields(this.lastSelectedIndex, true);
            this.tabControl_ParameterSeparation.Selected += new TabControlEventHandler(this.tabControl_ParameterSeparation_Selected);
            // The three file name boxes share one context menu, whose handler reads the text of
            // whichever box opened it.
            this.textBox_CSVfilename.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox_TAGfilename.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox_LOGfilename.ContextMenuStrip = this.contextMenuStrip1;
            // The ruler is drawn once more on Load, because its bitmap takes the picture box's
            // size at the time it is drawn.
            this.Load += this.Form_Properties_Load;

            // ComboBox Variante:
            this.comboBox_Variants.SelectedIndexChanged += comboBox_Variants_SelectedIndexChanged;
            this.comboBox_Variants.SelectionChangeCommitted += comboBox_Variants_SelectionChangeCommitted;
            this.comboBox_Variants.Leave += comboBox_Variants_Leave;
            this.comboBox_Variants.TextChanged += comboBox_Variants_TextChanged;
        }

        /// <summary>
        /// Draws the ruler during loading, once the layout has given the picture box its size.
        /// </summary>
        private void Form_Properties_Load(object sender, EventArgs e)
        {
            this.setColumnOrientedParametersPicture();
        }

        // ComboBox Variante:
        private void comboBox_Variants_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index changes made while the combo box has no focus are ignored, which skips those
            // made in code by other handlers.
            if (!this.comboBox_Variants.Focused)
            {
                return;
            }

            // The first variant cannot be deleted, so the delete button is disabled while it is
            // chosen.
            this.lastSelectedIndex = this.comboBox_Variants.SelectedIndex;
            if (this.comboBox_Variants.SelectedIndex == 0)
            {
                this.button_DeleteVariant.Enabled = false;
            }
            else
            {
                this.button_DeleteVariant.Enabled = true;
            }

            // Choosing another entry clears a pending rename and the processed flag, so the typed
            // text is not applied to the newly chosen variant.
            if (this.comboBox_Variants_ChangeBool)
            {
                this.comboBox_Variants_ChangeBool = false;
                this.comboBox_Variants_ProcessedBool = false;
            }

            // lastSelectedIndex already holds the new index, so the control updates made by
            // SetFields write into the newly chosen variant.
            this.SetFields(this.lastSelectedIndex, false);
            this.comboBox_Variants.Focus();
        }

        /// <summary>
        /// Typing while the box has focus marks a pending rename, unless a rename has just been
        /// processed.
        /// </summary>
        private void comboBox_Variants_TextChanged(object sender, EventArgs e)
        {
            if (!this.comboBox_Variants.Focused)
            {
                return;
            }

            if (!this.comboBox_Variants_ProcessedBool)
            {
                this.comboBox_Variants_ChangeBool = true;
            }
        }

        /// <summary>
        /// A committed selection applies a pending rename through ProcessChange; without typed text
        /// nothing is renamed here.
        /// </summary>
        private void comboBox_Variants_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!this.comboBox_Variants.Focused)
            {
                return;
            }

            if (this.comboBox_Variants_ChangeBool)
            {
                this.ProcessChange();
            }
        }

        /// <summary>
        /// Leaving the box applies a pending rename and clears both flags, which ends the rename
        /// cycle. This handler has no focus check.
        /// </summary>
        private void comboBox_Variants_Leave(object sender, EventArgs e)
        {
            if (this.comboBox_Variants_ChangeBool)
            {
                this.ProcessChange();
                this.comboBox_Variants_ChangeBool = false;
                this.comboBox_Variants_ProcessedBool = false;
            }
        }

        /// <summary>
        /// Renames the variant at lastSelectedIndex to the combo box text, refills the item list so
        /// the new name appears, and refreshes the controls.
        /// </summary>
        private void ProcessChange()
        {
            // The processed flag is set first, so the TextChanged events raised by the refill
            // below do not mark another rename.
            this.comboBox_Variants_ProcessedBool = true;
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.VariantName = this.comboBox_Variants.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
            this.comboBox_Variants.Items.Clear();

            for (int i = 0; i < this.iniedited.inivariants.Count; i++)
            {
                this.comboBox_Variants.Items.Add(this.iniedited.inivariants[i].VariantName);
            }

            // Anzeige aktualisieren
            this.SetFields(this.lastSelectedIndex, false);
            this.comboBox_Variants.Focus();
        }

        // Buttons
        private void Form_Properties_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Before closing, the open element editor is closed and iniedited is compared with
            // inioriginal, variant by variant. A different count, an unequal variant or a failing
            // comparison leads to a Yes/No prompt, and Yes runs the save.
            if (this.formtextedit != null)
            {
                this.formtextedit.Close();
            }

            // check if the edited values have been Saved
            bool samevariantdata = true;
            if (this.iniedited.inivariants.Count != this.inioriginal.inivariants.Count)
            {
                samevariantdata = false;
            }

            for (int i = 0; i < this.inioriginal.inivariants.Count; i++)
            {
                if (samevariantdata)
                {
                    try
                    {
                        // Comparison continues only while all earlier variants matched; an
                        // exception from the comparison counts as a difference.
                        samevariantdata = this.inioriginal.inivariants[i] == this.iniedited.inivariants[i];
                    }
                    catch
                    {
                        samevariantdata = false;
                    }
                }
            }

            if (!samevariantdata)
            {
                DialogResult dialogResult = MessageBox.Show("Sie haben Änderungen vorgenommen ohne zu speichern. Möchten Sie jetzt speichern?", "Änderungen speichern?", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    this.button_SaveVariant_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// The ruler bitmap has the picture box's size, so it is drawn again whenever the form is
        /// resized.
        /// </summary>
        public void Form_Resize(object sender, EventArgs e)
        {
            this.setColumnOrientedParametersPicture();
        }

        private void button_back_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies pending deletions to the ini file through inioriginal.RemoveIniVariant, stopping
        /// at the first nonzero result. iniedited is written only if every removal returned 0.
        /// Results 1 and 2 show a warning about a missing or write-protected ini file instead.
        /// </summary>
        private void button_SaveVariant_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int result = 0;
            if (this.inideletedvariants.inivariants != null)
            {
                for (int i = 0; i < this.inideletedvariants.inivariants.Count; i++)
                {
                    // After a nonzero result the remaining removals are skipped, and the deletion
                    // list is still cleared below, so those variants are not tried again on the
                    // next save.
                    if (result == 0)
                    {
                        result = this.inioriginal.RemoveIniVariant(this.inideletedvariants.inivariants[i]);
                    }
                }

                this.inideletedvariants.inivariants.Clear();
                this.inideletedvariants.inivariants = new List<TVARIANTS>();
            }

            switch (result)
            {
                case 0:
                    this.iniedited.SaveIniVariantData();
                    // Reloading inioriginal from the file means the closing check compares against
                    // the file as it stands after saving.
                    this.inioriginal.LoadVariants();
                    break;
                case 1:
                    MessageBox.Show("Die ini Datei wurde nicht gefunden.", "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 2:
                    MessageBox.Show("Die ini Datei ist schreibgeschützt.", "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }

            this.Cursor = Cursors.Default;
        }

        // Checkboxen

        private void checkBox_Logfile_CheckedChanged(object sender, EventArgs e)
        {
            // The handlers in this group follow one pattern: take the variant at
            // lastSelectedIndex, set the one field tied to the control, and hand the variant back
            // through ChangeIniEntry at the same index.
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.LogFile = this.checkBox_Logfile.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void checkBox_Report_CheckedChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.ReportFile = this.checkBox_Report.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);

            // The log file name box and its browse button are usable only while a report is
            // enabled.
            this.textBox_LOGfilename.Enabled = this.checkBox_Report.Checked;
            this.button_LOGfilename.Enabled = this.checkBox_Report.Checked;
        }

        private void checkBox_CommandFile_CheckedChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.CommandFile = this.checkBox_CommandFile.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void checkBox_GroupElements_CheckedChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.GroupElements = this.checkBox_GroupElements.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void checkBox_NamedGroup_CheckedChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.NamedGroup = this.checkBox_NamedGroup.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
            this.textBox_NamedGroup.Enabled = this.checkBox_NamedGroup.Checked;
            this.label_NamedGroup.Enabled = this.checkBox_NamedGroup.Checked;
        }

        private void textBox_NamedGroup_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.NamedGroupName = this.textBox_NamedGroup.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        // Textboxen

        private void textBox_Parameter_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.Parameter = this.textBox_Parameter.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_FilenameFilter_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.Filefilter = this.textBox_FilenameFilter.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_Headlines_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            try
            {
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text. In that case
                // the variant keeps its previous Headlines value and a one-second hint appears
                // above the box; for example, "12" is stored and "3a" is rejected.
                hvariable.Headlines = Convert.ToInt32(this.textBox_Headlines.Text);
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
            }
            catch
            {
                ToolTip balloon = new ToolTip();
                balloon.Show("Bitte nur Zahlen eingeben", this.textBox_Headlines, 0, -20, 1000);
            }
        }

        private void checkBox_AutomaticSkipBadPoints_CheckedChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.AutomaticSkipBadPoints = this.checkBox_AutomaticSkipBadPoints.Checked;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_Path_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.Path = this.textBox_Path.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void button_Path_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The folder dialog starts at the stored path. On OK, the new path is stored first and
            // then put into the text box, whose TextChanged handler stores the same value again.
            dlg.SelectedPath = this.iniedited.inivariants[this.lastSelectedIndex].Path;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
                hvariable.Path = dlg.SelectedPath;
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
                this.textBox_Path.Text = this.iniedited.inivariants[this.lastSelectedIndex].Path;
            }
        }

        private void textBox_XYZFactor_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.XYZFactor = this.textBox_XYZFactor.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_XYZFormat_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.XYZFormat = this.textBox_XYZFormat.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_DateTimeFormat_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.DateTimeFormat = this.textBox_DateTimeFormat.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_ShortenedCoords_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.ShortenCoords = this.textBox_ShortenedCoords.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_XYZOffset_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.XYZOffset = this.textBox_XYZOffset.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_CSVfilename_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.CSVFilename = this.textBox_CSVfilename.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void button_CSVfilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "CSV Datei auswählen";
            openFileDialog.Filter = "CSV Dateien|*.csv|Alle Dateien|*.*";
            // With a stored file name, the dialog opens in that file's parent directory; an empty
            // name leaves the dialog's own default directory.
            if (this.iniedited.inivariants[this.lastSelectedIndex].CSVFilename != string.Empty)
            {
                openFileDialog.InitialDirectory = System.IO.Directory.GetParent(this.iniedited.inivariants[this.lastSelectedIndex].CSVFilename).FullName;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
                hvariable.CSVFilename = openFileDialog.FileName;
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
                this.textBox_CSVfilename.Text = this.iniedited.inivariants[this.lastSelectedIndex].CSVFilename;
            }
        }

        private void textBox_TAGfilename_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.TAGFilename = this.textBox_TAGfilename.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void button_TAGfilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Title = "TAG Datei auswählen";
            openFileDialog.Filter = "TAG Dateien|*.ini|Alle Dateien|*.*";
            if (this.iniedited.inivariants[this.lastSelectedIndex].TAGFilename != string.Empty)
            {
                openFileDialog.InitialDirectory = System.IO.Directory.GetParent(this.iniedited.inivariants[this.lastSelectedIndex].TAGFilename).FullName;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
                hvariable.TAGFilename = openFileDialog.FileName;
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
                this.textBox_TAGfilename.Text = this.iniedited.inivariants[this.lastSelectedIndex].TAGFilename;
            }
        }

        private void textBox_LOGfilename_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.LOGFilename = this.textBox_LOGfilename.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void button_LOGfilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            // CheckFileExists is off, so a log file that does not exist yet can be chosen.
            openFileDialog.CheckFileExists = false;
            openFileDialog.Title = "LOG Datei auswählen";
            openFileDialog.Filter = "LOG Dateien|*.log|Alle Dateien|*.*";
            if (this.iniedited.inivariants[this.lastSelectedIndex].LOGFilename != string.Empty)
            {
                openFileDialog.InitialDirectory = System.IO.Directory.GetParent(this.iniedited.inivariants[this.lastSelectedIndex].LOGFilename).FullName;
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
                hvariable.LOGFilename = openFileDialog.FileName;
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
                this.textBox_LOGfilename.Text = this.iniedited.inivariants[this.lastSelectedIndex].LOGFilename;
            }
        }

        private void textBox_ParameterArray_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.ParameterArray = this.textBox_ParameterArray.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_Separator_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.Separator = this.textBox_Separator.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
            this.setSeparatorWarning();
        }

        private void setSeparatorWarning()
        {
            // More than one character in the separator box shows the red "!" label, whose tooltip
            // notes that a separator is usually a single character. For example, "," hides the
            // label and ";;" shows it.
            if (this.textBox_Separator.Text.Length > 1)
            {
                this.label_SeparatorWarning.Visible = true;
                this.label_SeparatorWarning.ForeColor = Color.FromArgb(255, 255, 0, 0);
            }
            else
            {
                this.label_SeparatorWarning.Visible = false;
            }
        }

        // Button Neue Variante
        private void button_NewVariant_Click(object sender, EventArgs e)
        {
            // Appends a copy of the current variant under a new section name VARn, with " Kopie"
            // added to its name, and shows it. firstinit is set so that the combo box gains the
            // new entry.
            int idx = this.lastSelectedIndex;
            TVARIANTS hvariable = this.iniedited.inivariants[idx];

            // change the section name
            int sectioncount = this.GetFirstUnusedSectionNameIndex();
            // The number comes from GetFirstUnusedSectionNameIndex; with sections VAR1 and VAR2,
            // the copy gets VAR3.
            hvariable.SectionName = "VAR" + sectioncount.ToString();
            hvariable.VariantName = this.iniedited.inivariants[idx].VariantName + " Kopie";

            // The copy is added to iniedited directly and reaches the file only when saved.
            this.iniedited.inivariants.Add(hvariable);
            this.comboBox_Variants.Items.Clear();
            this.lastSelectedIndex = this.iniedited.inivariants.Count - 1;
            this.SetFields(this.lastSelectedIndex, true);
        }

        /// <summary>
        /// Counts up from 1 past every VARn section name in use. Each pass over all variants raises
        /// the number whenever a section equals it, and passes repeat until one finds no match, up
        /// to one pass per variant. With VAR1, VAR3 and VAR2, the first pass reaches 3, the second
        /// reaches 4, and the third finds nothing, so 4 is returned.
        /// </summary>
        private int GetFirstUnusedSectionNameIndex()
        {
            int mynumber = 1;
            bool error = false;
            // increase the number until no section name VARn uses it
            for (int i = 0; !error && i < this.iniedited.inivariants.Count(); i++)
            {
                error = true;
                for (int k = 0; k < this.iniedited.inivariants.Count(); k++)
                {
                    // try to get VAR index from section name to compare with mynumber
                    int strvarindex = -1;
                    // The name is upper-cased and "VAR" removed before parsing. A name that does
                    // not parse leaves 0, which never matches because the search starts at 1.
                    int.TryParse(this.iniedited.inivariants[k].SectionName.ToUpper().Replace("VAR", string.Empty), out strvarindex);

                    if (strvarindex == mynumber)
                    {
                        mynumber++;
                        error = false;
                    }
                }
            }

            return mynumber;
        }

        // Button Delete Variante
        private void button_DeleteVariant_Click(object sender, EventArgs e)
        {
            // The first variant is protected from deletion, matching the disabled delete button.
            if (this.lastSelectedIndex == 0)
            {
                return;
            }

            // The variant is kept for removal from the file at save time and taken out of
            // iniedited now; the dialog then moves to the previous variant.
            this.inideletedvariants.inivariants.Add(this.iniedited.inivariants[this.lastSelectedIndex]);

            this.iniedited.RemoveIniEntry(this.lastSelectedIndex);

            if (this.lastSelectedIndex > 0)
            {
                this.lastSelectedIndex--;
            }

            this.button_DeleteVariant.Enabled = this.lastSelectedIndex != 0;
            this.SetFields(this.lastSelectedIndex, true);
        }

        // Registerkarten
        private void tabControl_ParameterSeparation_Selected(object sender, TabControlEventArgs e)
        {
            // Acts only on tab changes made by the user. A page index above 2 is reverted to the
            // stored technique and a message box is shown near the mouse pointer.
            if (this.tabControl_ParameterSeparation.Focused)
            {
                if (e.TabPageIndex > 2)
                {
                    this.tabControl_ParameterSeparation.SelectedIndex = this.iniedited.inivariants[this.lastSelectedIndex].CoordReadTechnique;
                    NorvidexMessageBox msgBox = new NorvidexMessageBox();
                    Point pos = System.Windows.Forms.Control.MousePosition;
                    // The message box is placed 35 pixels to the left of the pointer and 10 pixels
                    // above it.
                    pos.X += -35;
                    pos.Y += -10;
                    msgBox.SetLocation(pos);
                    msgBox.SetText("Diese Funktion steht in dieser \nVersion nicht zur Verfügung.");
                    msgBox.SetCaption("Zugriff verweigert");
                    msgBox.ShowDialog();
                }

                // The row height follows the clicked page, while the technique stored is the page
                // actually selected after any revert.
                this.setTabcontrolParameterSeparation(e.TabPageIndex);
                TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
                hvariable.CoordReadTechnique = this.tabControl_ParameterSeparation.SelectedIndex;
                this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
            }
        }

        private void textBox_MicroStationCommandsStart_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.MSStartCommand = this.textBox_MicroStationCommandsStart.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        private void textBox_MicroStationCommandsEnd_TextChanged(object sender, EventArgs e)
        {
            TVARIANTS hvariable = this.iniedited.inivariants[this.lastSelectedIndex];
            hvariable.MSEndCommand = this.textBox_MicroStationCommandsEnd.Text;
            this.iniedited.ChangeIniEntry(this.lastSelectedIndex, hvariable);
        }

        // Context Menu

        private void editFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Expands the variables in the text of the box the menu was opened from. An existing
            // file is opened with Process.Start, an existing folder is shown in explorer.exe, and
            // otherwise a warning names the expanded path. Start failures are ignored.
            string generatedFilename = calmeno.Utilities.VariableManager.ExpandString(this.contextMenuStrip1.SourceControl.Text);
            if (File.Exists(generatedFilename))
            {
                try
                {
                    Process.Start(generatedFilename);
                }
                catch
                {
                    // ignored
                }
            }
            else if (Directory.Exists(generatedFilename))
            {
                Process process = new Process();
                process.StartInfo.FileName = "explorer.exe";
                // Quotes inside the path are removed and the whole path is wrapped in one pair of
                // quotes, so a path with spaces reaches explorer.exe as a single argument.
                process.StartInfo.Arguments = "\"" + generatedFilename.Replace("\"", string.Empty) + "\"";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = false;

                try
                {
                    process.Start();
                }
                catch
                {
                    // ignored
                }
            }
            else
            {
                MessageBox.Show("Die angegebene Datei (Pfad) konnte nicht gefunden werden:\n" + generatedFilename, "Datei/Pfad nicht gefunden", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Draws a one-line ruler of the column-oriented parameters into a new bitmap the size of
        /// the picture box. Three passes over copElements fill the parallel lists chars and chars2.
        /// The lists are then turned into four strings drawn over each other in one monospaced
        /// font, and red lines mark where the cell type changes.
        /// </summary>
        private void setColumnOrientedParametersPicture()
        {
            Bitmap picture = new Bitmap(this.pictureBox_columnOrientedParameters.Width, this.pictureBox_columnOrientedParameters.Height);

            // clear the picture with the form's background color
            var pictureg = Graphics.FromImage(picture);
            // The bitmap is filled pixel by pixel with the form's background color, so the ruler
            // blends into the dialog.
            for (int x = 0; x < picture.Width; x++)
            {
                for (int y = 0; y < picture.Height; y++)
                {
                    picture.SetPixel(x, y, this.BackColor);
                }
            }

            // generate the text and highlight "selected elements"
            Font font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            // chars is the main layer and chars2 the overlap layer. Every pass adds to, inserts
            // into or sets both lists together, so index i is the same column in each.
            List<TCOP> chars = new List<TCOP>();
            List<TCOP> chars2 = new List<TCOP>();
            TCOP empty;
            empty.c = ' ';
            empty.type = "empty";

            if (this.iniedited != null && this.iniedited.inivariants[this.lastSelectedIndex].copElements != null)
            {
                for (int i = 0; i < this.iniedited.inivariants[this.lastSelectedIndex].copElements.Length; i++)
                {
                    // check Ins/Del at first and fill list. the other parameter are then filled in it
                    int startindex = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].startindex;
                    int endindex = 0;
                    int.TryParse(this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].value, out endindex);
                    // Start and end are 1-based in the data and become 0-based here, clamped at 0;
                    // endindex then becomes the range length minus one. For a start of 3 and a
                    // value of 7, that gives startindex 2 and endindex 4, covering columns 2 to 6.
                    startindex -= 1;
                    endindex -= 1;

                    if (startindex < 0)
                    {
                        startindex = 0;
                    }

                    if (endindex < 0)
                    {
                        endindex = 0;
                    }

                    endindex -= startindex;

                    // Insert
                    if (this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter == "Ins" && startindex >= 0)
                    {
                        // For "Ins", the value is the text to insert. Each character goes in at
                        // startindex + j after both lists are padded with empty cells up to that
                        // position, so "ab" at position 3 takes columns 2 and 3.
                        string insertstring = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].value.Replace("{&#59}", ";");
                        for (int j = 0; j < insertstring.Length; j++)
                        {
                            while (startindex + j >= chars.Count)
                            {
                                chars.Add(empty);
                                chars2.Add(empty);
                            }

                            TCOP newchar;
                            newchar.c = insertstring[j];
                            newchar.type = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter;
                            chars.Insert(startindex + j, newchar);
                            chars2.Insert(startindex + j, newchar);
                        }
                    }
                }
            }

            if (this.iniedited != null && this.iniedited.inivariants[this.lastSelectedIndex].copElements != null)
            {
                for (int i = 0; i < this.iniedited.inivariants[this.lastSelectedIndex].copElements.Length; i++)
                {
                    int startindex = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].startindex;
                    int endindex = 0;
                    int.TryParse(this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].value, out endindex);
                    startindex -= 1;
                    endindex -= 1;

                    if (startindex < 0)
                    {
                        startindex = 0;
                    }

                    if (endindex < 0)
                    {
                        endindex = 0;
                    }

                    endindex -= startindex;

                    // Second pass: every parameter other than "Ins" and "Del" fills its range with
                    // its first letter. A cell that is still empty takes the letter in chars; a
                    // cell already in use keeps its content, and the letter goes into chars2 to
                    // mark the overlap.
                    if (this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter != "Ins" && this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter != "Del")
                    {
                        if (endindex >= 0)
                        {
                            for (int j = 0; j <= endindex; j++)
                            {
                                // for blue bar
                                TCOP newchar2;
                                // The parameter name must not be empty here, because its first
                                // character is read.
                                newchar2.c = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter[0];
                                newchar2.type = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter;

                                while (startindex + j >= chars.Count)
                                {
                                    chars.Add(empty);
                                    chars2.Add(empty);
                                }

                                // insert into second list if beginning overlapps!
                                if (chars[startindex + j].type == "empty")
                                {
                                    chars[startindex + j] = newchar2;
                                    chars2[startindex + j] = empty;
                                }
                                else
                                {
                                    chars2[startindex + j] = newchar2;
                                }
                            }
                        }
                    }
                }
            }

            if (this.iniedited != null && this.iniedited.inivariants[this.lastSelectedIndex].copElements != null)
            {
                for (int i = 0; i < this.iniedited.inivariants[this.lastSelectedIndex].copElements.Length; i++)
                {
                    int startindex = this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].startindex;
                    int endindex = 0;
                    int.TryParse(this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].value, out endindex);
                    startindex -= 1;
                    endindex -= 1;

                    if (startindex < 0)
                    {
                        startindex = 0;
                    }

                    if (endindex < 0)
                    {
                        endindex = 0;
                    }

                    endindex -= startindex;

                    // Delete
                    if (this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].parameter == "Del" && startindex >= 0)
                    {
                        // Third pass: each "Del" inserts one marker cell at startindex, with the
                        // value kept in the type as "Del<value>". The lists are padded only until
                        // they reach startindex. chars2 gets an empty cell at the same place so
                        // both lists stay aligned.
                        while (startindex > chars.Count)
                        {
                            chars.Add(empty);
                            chars2.Add(empty);
                        }

                        // for red
                        TCOP newchar3;
                        newchar3 = empty;
                        newchar3.c = ' ';
                        newchar3.type = "Del<" + this.iniedited.inivariants[this.lastSelectedIndex].copElements[i].value + ">";
                        chars.Insert(startindex, newchar3);

                        // for blue
                        chars2.Insert(startindex, empty);
                    }
                }
            }

            // create the different lines to draw
            // charsText is the word with the char at the start(left) and then the chars following until the end
            string charsText = string.Empty;

            // charsColor is the string for the inserted chars
            string charsColor = string.Empty;

            // charsText3 is the string for the SubText over the DeleteString
            string charsText3 = string.Empty;

            // charsColor2 is the string for the blue highlight selection
            string charsColor2 = string.Empty;

            // fill the strings. the text string(charsText) and the insert string(charsColor) are drawn at the same place
            for (int i = 0; i < chars.Count; i++)
            {
                // A marker cell becomes four characters in each string: spaces in the text, insert
                // and blue layers, and "<" plus the value padded to three places in the red layer,
                // for values of up to three characters. Every other cell becomes one character.
                if (!chars[i].type.Contains("Del<"))
                {
                    // The blue layer shows "°" where chars2 holds an overlapping parameter, except
                    // over inserted text.
                    if (chars2[i].type == "empty" || chars[i].type == "Ins")
                    {
                        charsColor2 += " ";
                    }
                    else
                    {
                        charsColor2 += "°";
                    }
                }
                else
                {
                    charsColor2 += string.Empty.PadLeft(4);
                }

                if (chars[i].type == "empty")
                {
                    charsText += " ";
                    charsColor += " ";
                    charsText3 += " ";
                }
                else
                {
                    if (!chars[i].type.Contains("Del<") && !chars[i].type.Contains("Ins"))
                    {
                        charsText += chars[i].c.ToString();
                        charsColor += " ";
                        charsText3 += " ";
                    }
                    else if (chars[i].type.Contains("Del<"))
                    {
                        charsText += string.Empty.PadLeft(4);
                        charsColor += string.Empty.PadLeft(4);
                        charsText3 += "<" + chars[i].type.Replace("Del<", string.Empty).PadLeft(3);
                    }
                    else if (chars[i].type.Contains("Ins"))
                    {
                        charsText += " ";
                        charsColor += chars[i].c.ToString();
                        charsText3 += " ";
                    }
                }
            }

            // create a "motif" out of the list to find out where we need to draw the separator lines
            List<int> chartypeindex = new List<int>();
            // chartypeindex collects the string offsets where the cell type changes, starting with
            // 0. A marker is four characters wide but only one list cell, so offsets move three
            // further for each marker passed. For types R, R, Del<5>, Z this gives offsets 2 and 3
            // + 3 = 6, where "Z" sits after "RR" and four spaces.
            int delcounter = 1;
            chartypeindex.Add(0);

            if (chars.Count > 1)
            {
                for (int i = 1; i < chars.Count; i++)
                {
                    if (chars[i - 1].type != chars[i].type)
                    {
                        if (chars[i - 1].type.Contains("Del<"))
                        {
                            int adder = i + (delcounter * 3);
                            chartypeindex.Add(adder);
                            delcounter++;
                        }
                        else
                        {
                            chartypeindex.Add(i + ((delcounter - 1) * 3));
                        }
                    }
                }
            }

            // draw the lines
            double charposition = 0 + 3;

            // A red line at x = 3 always marks the start of the ruler.
            for (int j = 0; j < pictureBox_columnOrientedParameters.Height; j++)
            {
                picture.SetPixel((int)charposition, j, Color.Red);
            }

            if (chartypeindex.Count > 1)
            {
                for (int i = 1; i < chartypeindex.Count; i++)
                {
                    // Each type boundary is drawn at the measured width of the text before it,
                    // less half the font size; lines outside the bitmap are skipped.
                    charposition = TextRenderer.MeasureText(charsText.Substring(0, chartypeindex[i]), font).Width - font.Size / 2;

                    if (charposition > 0 && charposition < picture.Width)
                    {
                        for (int j = 0; j < picture.Height; j++)
                        {
                            picture.SetPixel((int)charposition, j, Color.Red);
                        }
                    }
                }
            }

            // The end of the text gets a five-pixel red band that fades to the right, with alpha
            // values 255, 205, 155, 105 and 55.
            charposition = TextRenderer.MeasureText(charsText, font).Width - (font.Size / 2);
            for (int j = 0; j < 5; j++)
            {
                if (charposition + j > 0 && charposition + j < picture.Width)
                {
                    for (int i = 0; i < picture.Height; i++)
                    {
                        picture.SetPixel((int)charposition + j, i, Color.FromArgb(255 - (j * 50), 255, 0, 0));
                    }
                }
            }

            // The four layers are drawn over each other. Black parameter letters and green
            // inserted text share one origin, the red deletion labels sit 3 pixels lower, and the
            // blue overlap marks sit 1 pixel right and 3 pixels up.
            TextRenderer.DrawText(pictureg, charsText, font, new Point(0, 3), Color.Black);
            TextRenderer.DrawText(pictureg, charsColor, font, new Point(0, 3), Color.Green);
            TextRenderer.DrawText(pictureg, charsText3, font, new Point(0, 6), Color.Red);
            TextRenderer.DrawText(pictureg, charsColor2, font, new Point(1, -3), Color.Blue);

            // send to picture box
            pictureBox_columnOrientedParameters.Image = picture;
        }

        /// <summary>
        /// Opens a small form without a control box over the clicked cell of the column-oriented
        /// list. The column comes from the click position and the row from the selection. Column 0
        /// edits the parameter in a drop-down, and other columns edit text.
        /// </summary>
        private void listView_columnOrientedValues_EditSelectedCell(object sender, MouseEventArgs e)
        {
            // get mouse position
            Point p = this.listView_columnOrientedValues.PointToClient(Control.MousePosition);

            // find out mouse column and row
            Point pointR = new Point(0, 0);
            this.cop_listView_selectedColumn = 0;
            int rectsR = 0;
            int rectsL = 0;

            // place the textbox on top of cell content
            int hscroll = GetScrollPos(this.listView_columnOrientedValues.Handle, 0);
            // Columns are found by adding header widths from the left and shifting by the
            // horizontal scroll position. With widths 100 and 60 scrolled by 20, a click at x = 90
            // falls in column 1, whose left edge is then at 80.
            for (int i = 0; i < this.listView_columnOrientedValues.Columns.Count; i++)
            {
                rectsL = rectsR;
                rectsR = rectsR + this.listView_columnOrientedValues.Columns[i].Width;

                if (p.X > rectsL - hscroll && p.X < rectsR - hscroll)
                {
                    this.cop_listView_selectedColumn = i;
                    // The row is taken from the list's selection, not from the vertical position
                    // of the click.
                    this.cop_listView_selectedRow = this.listView_columnOrientedValues.SelectedIndices[0];
                    pointR.X = rectsL - hscroll;
                    pointR.Y = this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].Position.Y;
                    break;
                }
            }

            // set cells to leftmost if "new" line
            if (this.cop_listView_selectedRow == this.listView_columnOrientedValues.Items.Count - 1)
            {
                // On the "Neu" row only column 0 can be edited, so a click on another column moves
                // the editor to the left edge.
                if (this.cop_listView_selectedColumn != 0)
                {
                    this.cop_listView_selectedColumn = 0;
                    pointR.X = 0;
                }
            }

            // Take content out
            string titleString = string.Empty;
            // A cell the row does not have yet gives an empty starting text.
            if (this.cop_listView_selectedColumn < this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems.Count)
            {
                titleString = this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[this.cop_listView_selectedColumn].Text;
            }

            // show a textbox over the cell
            this.cop_textBox_Edit = new System.Windows.Forms.TextBox();
            this.cop_textBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.cop_textBox_Edit.Name = "cop_textBox_Separator";
            this.cop_textBox_Edit.Size = new System.Drawing.Size(this.listView_columnOrientedValues.Columns[this.cop_listView_selectedColumn].Width, 10);
            this.cop_textBox_Edit.TabIndex = 0;
            this.cop_textBox_Edit.Text = titleString;
            this.cop_textBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cop_formtextedit_EnterPressed);
            this.cop_textBox_Edit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cop_textBox_Edit_DeletePressed);

            // in first row show combobox
            this.cop_comboBox_Edit = new System.Windows.Forms.ComboBox();
            this.cop_comboBox_Edit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cop_comboBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.cop_comboBox_Edit.Name = "cop_Typen";
            this.cop_comboBox_Edit.Size = new System.Drawing.Size(this.listView_columnOrientedValues.Columns[this.cop_listView_selectedColumn].Width + 16, 10);
            // The drop-down is one column wide plus 16 pixels, but never narrower than 70 pixels.
            if (this.cop_comboBox_Edit.Width < 70)
            {
                this.cop_comboBox_Edit.Width = 70;
            }

            this.cop_comboBox_Edit.TabIndex = 0;
            this.cop_comboBox_Edit.FormattingEnabled = true;
            this.cop_comboBox_Edit.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "Ins",
            "Del"});

            // check which pname allready exist (so we can only take once from each type, except ins/del)
            if (this.listView_columnOrientedValues.Items != null)
            {
                for (int i = 0; i < this.listView_columnOrientedValues.Items.Count; i++)
                {
                    // Names used by other rows are removed, so each letter appears once per list.
                    // "Ins" and "Del" stay available for any number of rows, and the row's own
                    // name stays so that it can be kept.
                    if (this.listView_columnOrientedValues.Items[i].SubItems[0].Text != "Ins" && this.listView_columnOrientedValues.Items[i].SubItems[0].Text != "Del" && this.listView_columnOrientedValues.Items[i].SubItems[0].Text != "Neu" && this.listView_columnOrientedValues.Items[i].SubItems[0].Text != titleString)
                    {
                        this.cop_comboBox_Edit.Items.Remove(this.listView_columnOrientedValues.Items[i].SubItems[0].Text);
                    }
                }
            }

            this.cop_comboBox_Edit.SelectedIndex = 0;
            this.cop_comboBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cop_formtextedit_EnterPressed);

            this.cop_label_Edit = new System.Windows.Forms.Label();
            this.cop_label_Edit.AutoSize = true;
            this.cop_label_Edit.Location = new System.Drawing.Point(this.listView_columnOrientedValues.Columns[this.cop_listView_selectedColumn].Width + 16, 3);
            this.cop_label_Edit.Name = "cop_label_Edit";
            this.cop_label_Edit.Size = new System.Drawing.Size(50, 13);
            this.cop_label_Edit.TabIndex = 1;
            // For column 0 the drop-down selects the row's current name. An existing row also gets
            // "Entfernen", which deletes the row on Enter, while the "Neu" row sets
            // cop_newElementWasChosen instead.
            if (this.cop_listView_selectedColumn == 0)
            {
                this.cop_textBox_Edit.Enabled = false;
                this.cop_textBox_Edit.Visible = false;
                this.cop_comboBox_Edit.Enabled = true;
                this.cop_comboBox_Edit.Visible = true;
                this.cop_comboBox_Edit.SelectedIndex = 0;
                this.cop_label_Edit.Location = new System.Drawing.Point(this.cop_comboBox_Edit.Width, 3);

                // select the present element
                for (int i = 0; i < this.cop_comboBox_Edit.Items.Count; i++)
                {
                    if (titleString == this.cop_comboBox_Edit.Items[i].ToString())
                    {
                        this.cop_comboBox_Edit.SelectedIndex = i;
                    }
                }

                if (titleString != "Neu")
                {
                    this.cop_comboBox_Edit.Items.AddRange(new object[] {
                                                            "Entfernen"});
                    this.cop_newElementWasChosen = false;
                }
                else
                {
                    this.cop_newElementWasChosen = true;
                }
            }
            else
            {
                this.cop_textBox_Edit.Enabled = true;
                this.cop_textBox_Edit.Visible = true;
                this.cop_comboBox_Edit.Enabled = false;
                this.cop_comboBox_Edit.Visible = false;
            }

            // generate a new form containing all controls an event to close the form, if losefocus
            if (this.cop_formtextedit != null)
            {
                // An editor still open from an earlier click is closed before a new one is built,
                // so only one is open at a time.
                this.cop_formtextedit.Close();
            }

            this.cop_formtextedit = new System.Windows.Forms.Form();
            this.cop_formtextedit.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.cop_formtextedit.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cop_formtextedit.ClientSize = new System.Drawing.Size(0, 0);
            this.cop_formtextedit.Width = this.cop_label_Edit.Right;
            this.cop_formtextedit.ControlBox = false;
            this.cop_formtextedit.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.cop_formtextedit.Name = "cop_TextEdit";
            this.cop_formtextedit.ShowInTaskbar = false;
            this.cop_formtextedit.Controls.Add(this.cop_textBox_Edit);
            this.cop_formtextedit.Controls.Add(this.cop_comboBox_Edit);
            this.cop_formtextedit.Controls.Add(this.cop_label_Edit);
            this.cop_formtextedit.ResumeLayout(false);
            this.cop_formtextedit.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.cop_textBox_Edit.LostFocus += new System.EventHandler(this.cop_formtextedit_LostFocus);
            this.cop_comboBox_Edit.LostFocus += new System.EventHandler(this.cop_formtextedit_LostFocus);

            // Bezeichnung
            switch (this.cop_listView_selectedColumn)
            {
                case 0:
                    this.cop_label_Edit.Text = "Variable";
                    break;
                case 1:
                    this.cop_label_Edit.Text = "Position";
                    break;
                case 2:
                    this.cop_label_Edit.Text = "Wert";
                    break;
                default:
                    this.cop_label_Edit.Text = "Wert";
                    this.cop_formtextedit.ClientSize = new System.Drawing.Size(125 + this.listView_columnOrientedValues.Columns[this.cop_listView_selectedColumn].Width, 0);
                    break;
            }

            // The editor's width is the column width plus the measured label text plus 25 pixels.
            this.cop_formtextedit.ClientSize = new System.Drawing.Size(this.listView_columnOrientedValues.Columns[this.cop_listView_selectedColumn].Width + (int)(TextSizeInPixel(this.cop_label_Edit.Text, this.cop_label_Edit.Font).Width) + 25, 0);

            // open under mouse on top of clicked row/column
            Point pointM = this.PointToScreen(this.listView_columnOrientedValues.Location);
            // The editor is placed at the list view's location passed through this form's
            // PointToScreen, plus fixed offsets of 20 and 139 pixels, plus the cell's left edge
            // and row position.
            pointM.X = pointM.X + 20;
            pointM.Y = pointM.Y + 139;
            this.cop_formtextedit.Location = new Point(pointM.X + pointR.X, pointM.Y + pointR.Y);
            this.cop_formtextedit.Show();
        }

        private void cop_formtextedit_LostFocus(object sender, EventArgs e)
        {
            // Closing disposes the editor, which takes the focus from it once more.
            if (!this.cop_formtextedit.Disposing) this.cop_formtextedit.Close();
        }

        /// <summary>
        /// Delete empties the edited cell and saves the list at once, then rebuilds the views and
        /// closes the editor.
        /// </summary>
        private void cop_textBox_Edit_DeletePressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems.Count > this.cop_listView_selectedColumn)
                {
                    this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[this.cop_listView_selectedColumn].Text = string.Empty;
                }

                this.updateIniCOPElements();
                this.SetFields(this.lastSelectedIndex, false);
                this.cop_formtextedit.Close();
            }
        }

        private void cop_formtextedit_EnterPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // On column 0, Enter either removes the row when "Entfernen" was chosen or writes
                // the chosen name. A new row also gets "1" as start and value, so the new entry
                // begins with both positions at 1.
                if (this.cop_listView_selectedColumn == 0)
                {
                    if (this.cop_comboBox_Edit.Text == "Entfernen")
                    {
                        this.listView_columnOrientedValues.Items.RemoveAt(this.cop_listView_selectedRow);
                    }
                    else
                    {
                        this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[this.cop_listView_selectedColumn].Text = this.cop_comboBox_Edit.Text;

                        if (this.cop_newElementWasChosen)
                        {
                            this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[1].Text = "1";
                            this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[2].Text = "1";
                            this.cop_newElementWasChosen = false;
                        }
                    }
                }

                if (this.cop_listView_selectedColumn != 0)
                {
                    if (this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems.Count > this.cop_listView_selectedColumn)
                    {
                        // Text columns store a typed ';' as "{&#59}", the escape that
                        // setCOPElementsListView undoes for display; a missing subitem is appended
                        // instead of set.
                        this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems[this.cop_listView_selectedColumn].Text = this.cop_textBox_Edit.Text.Replace(";", "{&#59}");
                    }
                    else
                    {
                        this.listView_columnOrientedValues.Items[this.cop_listView_selectedRow].SubItems.Add(this.cop_textBox_Edit.Text.Replace(";", "{&#59}"));
                    }
                }

                // set new
                this.updateIniCOPElements();
                this.SetFields(this.lastSelectedIndex, false);
                this.cop_formtextedit.Close();
            }

            if (e.KeyChar == (char)Keys.Escape)
            {
                this.cop_formtextedit.Close();
            }
        }

        /// <summary>
        /// Rebuilds copElements of the current variant from the list rows, skipping "Neu". The
        /// start index is made non-negative. For every parameter except "Ins" the value is parsed
        /// as a number as well, so "x" becomes "0" and "-4" becomes "4"; "Ins" keeps its text. A
        /// repeated name other than "Ins" or "Del" keeps only its first row.
        /// </summary>
        private void updateIniCOPElements()
        {
            List<TColumnOrientedParameter> copelementsnew = new List<TColumnOrientedParameter>();

            int realcounter = 0;
            for (int i = 0; i < this.listView_columnOrientedValues.Items.Count; i++)
            {
                if (this.listView_columnOrientedValues.Items[i].Text != "Neu")
                {
                    TColumnOrientedParameter zelement = default(TColumnOrientedParameter);
                    zelement.parameter = this.listView_columnOrientedValues.Items[i].SubItems[0].Text;
                    int tempint = 0;
                    int.TryParse(this.listView_columnOrientedValues.Items[i].SubItems[1].Text, out tempint);
                    zelement.startindex = Math.Abs(tempint);

                    if (zelement.parameter != "Ins")
                    {
                        int tempvalue = 0;
                        int.TryParse(this.listView_columnOrientedValues.Items[i].SubItems[2].Text, out tempvalue);
                        zelement.value = Math.Abs(tempvalue).ToString();
                    }
                    else
                    {
                        zelement.value = this.listView_columnOrientedValues.Items[i].SubItems[2].Text.Replace(";", "{&#59}");
                    }

                    // check, if Element/P.Name is already present in array -> dont send to load routine (because a list of objects can have just 1 same parameter per element!
                    bool isalreadypresent = false;
                    foreach (TColumnOrientedParameter ele in copelementsnew)
                    {
                        if (ele.parameter != "Ins" && ele.parameter != "Del" && ele.parameter == this.listView_columnOrientedValues.Items[i].SubItems[0].Text)
                        {
                            isalreadypresent = true;
                        }
                    }

                    if (!isalreadypresent)
                    {
                        copelementsnew.Add(zelement);
                    }

                    realcounter++;
                }
            }

            // The rebuilt list is handed to iniedited for the current variant; SetFields is then
            // left to the caller.
            this.iniedited.SetCOPElements(this.lastSelectedIndex, copelementsnew);
        }

        // GSI
        private void listView_GSIvalues_EditSelectedCell(object sender, MouseEventArgs e)
        {
            // get mouse position
            Point p = this.listView_GSIvalues.PointToClient(Control.MousePosition);

            // find out mouse column and row
            Point pointR = new Point(0, 0);
            // Works like listView_columnOrientedValues_EditSelectedCell, with two differences:
            // column 1 takes the GSI ID as text, and column 2 picks a GSI_handling name from a
            // drop-down. Each letter A to Z can be used only once, and there is no "Ins" or "Del".
            this.gsi_listView_selectedColumn = 0;
            int rectsR = 0;
            int rectsL = 0;

            // place the textbox on top of cell content
            int hscroll = GetScrollPos(this.listView_GSIvalues.Handle, 0);
            for (int i = 0; i < this.listView_GSIvalues.Columns.Count; i++)
            {
                rectsL = rectsR;
                rectsR = rectsR + this.listView_GSIvalues.Columns[i].Width;

                if (p.X > rectsL - hscroll && p.X < rectsR - hscroll)
                {
                    this.gsi_listView_selectedColumn = i;
                    this.gsi_listView_selectedRow = this.listView_GSIvalues.SelectedIndices[0];
                    pointR.X = rectsL - hscroll;
                    pointR.Y = this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].Position.Y;
                    break;
                }
            }

            // set cells to leftmost if "new" line
            if (this.gsi_listView_selectedRow == this.listView_GSIvalues.Items.Count - 1)
            {
                if (this.gsi_listView_selectedColumn != 0)
                {
                    this.gsi_listView_selectedColumn = 0;
                    pointR.X = 0;
                }
            }

            // Take content out
            string titleString = string.Empty;
            if (this.gsi_listView_selectedColumn < this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Count)
            {
                titleString = this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[this.gsi_listView_selectedColumn].Text;
            }

            // show a textbox over the cell
            this.gsi_textBox_Edit = new System.Windows.Forms.TextBox();
            this.gsi_textBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.gsi_textBox_Edit.Name = "gsi_textBox_Separator";
            this.gsi_textBox_Edit.Size = new System.Drawing.Size(this.listView_GSIvalues.Columns[this.gsi_listView_selectedColumn].Width, 10);
            this.gsi_textBox_Edit.TabIndex = 0;
            this.gsi_textBox_Edit.Text = titleString;
            this.gsi_textBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gsi_formtextedit_EnterPressed);
            this.gsi_textBox_Edit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gsi_textBox_Edit_DeletePressed);

            // in first row show combobox
            this.gsi_comboBox_Edit = new System.Windows.Forms.ComboBox();
            this.gsi_comboBox_Edit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gsi_comboBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.gsi_comboBox_Edit.Name = "gsi_Typen";
            this.gsi_comboBox_Edit.Size = new System.Drawing.Size(this.listView_GSIvalues.Columns[this.gsi_listView_selectedColumn].Width + 16, 10);
            if (this.gsi_comboBox_Edit.Width < 70)
            {
                this.gsi_comboBox_Edit.Width = 70;
            }

            this.gsi_comboBox_Edit.TabIndex = 0;
            this.gsi_comboBox_Edit.FormattingEnabled = true;
            this.gsi_comboBox_Edit.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});

            // check which pname allready exist (so we can only take once from each type)
            if (this.listView_GSIvalues.Items != null)
            {
                for (int i = 0; i < this.listView_GSIvalues.Items.Count; i++)
                {
                    if (this.listView_GSIvalues.Items[i].SubItems[0].Text != "Neu" && this.listView_GSIvalues.Items[i].SubItems[0].Text != titleString)
                    {
                        this.gsi_comboBox_Edit.Items.Remove(this.listView_GSIvalues.Items[i].SubItems[0].Text);
                    }
                }
            }

            this.gsi_comboBox_Edit.SelectedIndex = 0;
            this.gsi_comboBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gsi_formtextedit_EnterPressed);

            this.gsi_label_Edit = new System.Windows.Forms.Label();
            this.gsi_label_Edit.AutoSize = true;
            this.gsi_label_Edit.Location = new System.Drawing.Point(this.listView_GSIvalues.Columns[this.gsi_listView_selectedColumn].Width + 16, 3);
            this.gsi_label_Edit.Name = "gsi_label_Edit";
            this.gsi_label_Edit.Size = new System.Drawing.Size(50, 13);
            this.gsi_label_Edit.TabIndex = 1;
            switch (this.gsi_listView_selectedColumn)
            {
                case 0:
                    this.gsi_textBox_Edit.Enabled = false;
                    this.gsi_textBox_Edit.Visible = false;
                    this.gsi_comboBox_Edit.Enabled = true;
                    this.gsi_comboBox_Edit.Visible = true;
                    this.gsi_comboBox_Edit.SelectedIndex = 0;
                    this.gsi_label_Edit.Location = new System.Drawing.Point(this.gsi_comboBox_Edit.Width, 3);

                    // select the present element
                    for (int i = 0; i < this.gsi_comboBox_Edit.Items.Count; i++)
                    {
                        if (titleString == this.gsi_comboBox_Edit.Items[i].ToString())
                        {
                            this.gsi_comboBox_Edit.SelectedIndex = i;
                        }
                    }

                    if (titleString != "Neu")
                    {
                        this.gsi_comboBox_Edit.Items.AddRange(new object[] {
                                                            "Entfernen"});
                        this.gsi_newElementWasChosen = false;
                    }
                    else
                    {
                        this.gsi_newElementWasChosen = true;
                    }
                    break;
                case 1:
                    this.gsi_textBox_Edit.Enabled = true;
                    this.gsi_textBox_Edit.Visible = true;
                    this.gsi_comboBox_Edit.Enabled = false;
                    this.gsi_comboBox_Edit.Visible = false;
                    break;
                case 2:
                    this.gsi_textBox_Edit.Enabled = false;
                    this.gsi_textBox_Edit.Visible = false;
                    this.gsi_comboBox_Edit.Enabled = true;
                    this.gsi_comboBox_Edit.Visible = true;
                    // For column 2 the letter list is replaced by the GSI_handling names, so the
                    // used-name filtering above has no effect there.
                    this.gsi_comboBox_Edit.Items.Clear();
                    this.gsi_comboBox_Edit.Items.AddRange(new object[] {
                                                            GSI_handling.NextPoint.ToString(),
                                                            GSI_handling.AsNumber.ToString(),
                                                            GSI_handling.OnlyPrefix.ToString(),
                                                            GSI_handling.OnlyGeneralData.ToString(),
                                                            GSI_handling.Payload.ToString(),
                                                            GSI_handling.PayloadAsText.ToString(),
                                                            GSI_handling.AsDate.ToString(),
                                                            GSI_handling.FullGSIword.ToString()});
                    this.gsi_comboBox_Edit.SelectedIndex = 0;
                    this.gsi_label_Edit.Location = new System.Drawing.Point(this.gsi_comboBox_Edit.Width, 3);

                    // select the present element
                    for (int i = 0; i < this.gsi_comboBox_Edit.Items.Count; i++)
                    {
                        if (titleString == this.gsi_comboBox_Edit.Items[i].ToString())
                        {
                            this.gsi_comboBox_Edit.SelectedIndex = i;
                        }
                    }

                    break;
            }

            // generate a new form containing all controls an event to close the form, if losefocus
            if (this.gsi_formtextedit != null)
            {
                this.gsi_formtextedit.Close();
            }

            this.gsi_formtextedit = new System.Windows.Forms.Form();
            this.gsi_formtextedit.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.gsi_formtextedit.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.gsi_formtextedit.ClientSize = new System.Drawing.Size(0, 0);
            this.gsi_formtextedit.Width = this.gsi_label_Edit.Right;
            this.gsi_formtextedit.ControlBox = false;
            this.gsi_formtextedit.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.gsi_formtextedit.Name = "gsi_TextEdit";
            this.gsi_formtextedit.ShowInTaskbar = false;
            this.gsi_formtextedit.Controls.Add(this.gsi_textBox_Edit);
            this.gsi_formtextedit.Controls.Add(this.gsi_comboBox_Edit);
            this.gsi_formtextedit.Controls.Add(this.gsi_label_Edit);
            this.gsi_formtextedit.ResumeLayout(false);
            this.gsi_formtextedit.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.gsi_textBox_Edit.LostFocus += new System.EventHandler(this.gsi_formtextedit_LostFocus);
            this.gsi_comboBox_Edit.LostFocus += new System.EventHandler(this.gsi_formtextedit_LostFocus);

            // Bezeichnung
            switch (this.gsi_listView_selectedColumn)
            {
                case 0:
                    this.gsi_label_Edit.Text = "Variable";
                    break;
                case 1:
                    this.gsi_label_Edit.Text = "GSI ID";
                    break;
                case 2:
                    this.gsi_label_Edit.Text = "GSI Bearbeitungsmodus";
                    break;
                default:
                    this.gsi_label_Edit.Text = "Wert";
                    this.gsi_formtextedit.ClientSize = new System.Drawing.Size(125 + this.listView_GSIvalues.Columns[this.gsi_listView_selectedColumn].Width, 0);
                    break;
            }

            this.gsi_formtextedit.ClientSize = new System.Drawing.Size(this.listView_GSIvalues.Columns[this.gsi_listView_selectedColumn].Width + (int)(TextSizeInPixel(this.gsi_label_Edit.Text, this.gsi_label_Edit.Font).Width) + 25, 0);

            // open under mouse on top of clicked row/column
            Point pointM = this.PointToScreen(this.listView_GSIvalues.Location);
            // Same placement as the other editors, with offsets of 16 and 135 pixels for this
            // list.
            pointM.X = pointM.X + 16;
            pointM.Y = pointM.Y + 135;
            this.gsi_formtextedit.Location = new Point(pointM.X + pointR.X, pointM.Y + pointR.Y);
            this.gsi_formtextedit.Show();
        }

        private void gsi_formtextedit_LostFocus(object sender, EventArgs e)
        {
            // Closing disposes the editor, which takes the focus from it once more.
            if (!this.gsi_formtextedit.Disposing) this.gsi_formtextedit.Close();
        }

        private void gsi_textBox_Edit_DeletePressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Count > this.gsi_listView_selectedColumn)
                {
                    this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[this.gsi_listView_selectedColumn].Text = string.Empty;
                }

                this.updateIniGSIElements();
                this.SetFields(this.lastSelectedIndex, false);
                this.gsi_formtextedit.Close();
            }
        }

        private void gsi_formtextedit_EnterPressed(object sender, KeyPressEventArgs e)
        {
            // Enter writes column 0 as in the column-oriented editor, column 1 as text with ';'
            // escaped, and column 2 as the chosen GSI_handling name. It then saves the list and
            // rebuilds the view.
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (this.gsi_listView_selectedColumn == 0)
                {
                    if (this.gsi_comboBox_Edit.Text == "Entfernen")
                    {
                        this.listView_GSIvalues.Items.RemoveAt(this.gsi_listView_selectedRow);
                    }
                    else
                    {
                        this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[this.gsi_listView_selectedColumn].Text = this.gsi_comboBox_Edit.Text;

                        if (this.gsi_newElementWasChosen)
                        {
                            // A new row gets "1" in both columns; Enum.Parse in
                            // updateIniGSIElements reads that "1" as the GSI_handling value whose
                            // number is 1.
                            this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[1].Text = "1";
                            this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[2].Text = "1";
                            this.gsi_newElementWasChosen = false;
                        }
                    }
                }

                if (this.gsi_listView_selectedColumn == 1)
                {
                    if (this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Count > this.gsi_listView_selectedColumn)
                    {
                        this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[this.gsi_listView_selectedColumn].Text = this.gsi_textBox_Edit.Text.Replace(";", "{&#59}");
                    }
                    else
                    {
                        this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Add(this.gsi_textBox_Edit.Text.Replace(";", "{&#59}"));
                    }
                }

                if (this.gsi_listView_selectedColumn == 2)
                {
                    if (this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Count > this.gsi_listView_selectedColumn)
                    {
                        this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems[this.gsi_listView_selectedColumn].Text = this.gsi_comboBox_Edit.Text;
                    }
                    else
                    {
                        this.listView_GSIvalues.Items[this.gsi_listView_selectedRow].SubItems.Add(this.gsi_comboBox_Edit.Text);
                    }
                }

                // set new
                this.updateIniGSIElements();
                this.SetFields(this.lastSelectedIndex, false);
                this.gsi_formtextedit.Close();
            }

            if (e.KeyChar == (char)Keys.Escape)
            {
                this.gsi_formtextedit.Close();
            }
        }

        /// <summary>
        /// Rebuilds gsiElements of the current variant from all rows except "Neu"; a repeated
        /// parameter name keeps only its first row.
        /// </summary>
        private void updateIniGSIElements()
        {
            List<TGSIParameter> gsielementsnew = new List<TGSIParameter>();

            int realcounter = 0;
            for (int i = 0; i < this.listView_GSIvalues.Items.Count; i++)
            {
                if (this.listView_GSIvalues.Items[i].Text != "Neu")
                {
                    TGSIParameter zelement = default(TGSIParameter);
                    zelement.parameter = this.listView_GSIvalues.Items[i].SubItems[0].Text;
                    int tempint = 0;
                    int.TryParse(this.listView_GSIvalues.Items[i].SubItems[1].Text, out tempint);
                    // The ID is parsed, made non-negative and cast to byte; text that is not a
                    // number becomes 0.
                    zelement.GSI_ID = (byte)Math.Abs(tempint);
                    // Enum.Parse accepts a member name or a number and throws on anything else, so
                    // column 2 has to hold text from the drop-down or the "1" default.
                    zelement.GSI_handling = (GSI_handling)Enum.Parse(typeof(GSI_handling), this.listView_GSIvalues.Items[i].SubItems[2].Text);

                    // check, if Element/Parameter Name is already present in array -> dont send to load routine (because a list of objects can have just 1 same parameter per element!
                    bool isalreadypresent = false;
                    foreach (TGSIParameter ele in gsielementsnew)
                    {
                        if (ele.parameter == this.listView_GSIvalues.Items[i].SubItems[0].Text)
                        {
                            isalreadypresent = true;
                        }
                    }

                    if (!isalreadypresent)
                    {
                        gsielementsnew.Add(zelement);
                    }

                    realcounter++;
                }
            }

            this.iniedited.SetGSIElements(this.lastSelectedIndex, gsielementsnew);
        }

        /// <summary>
        /// Opens the cell editor for the element list. Column 0 picks an element type from a fixed
        /// list, and the other columns take text. The label names the field according to
        /// ProgramData.CADProgram and, for some columns, the row's type.
        /// </summary>
        private void listView_Parameter_EditSelectedCell(object sender, EventArgs e)
        {
            // get mouse position
            Point p = this.listView_Parameter.PointToClient(Control.MousePosition);

            // find out mouse column and row
            Point pointR = new Point(0, 0);
            this.listView_selectedColumn = 0;
            int rectsR = 0;
            int rectsL = 0;

            // place the textbox on top of cell content
            int hscroll = GetScrollPos(this.listView_Parameter.Handle, 0);
            for (int i = 0; i < this.listView_Parameter.Columns.Count; i++)
            {
                rectsL = rectsR;
                rectsR = rectsR + this.listView_Parameter.Columns[i].Width;

                if (p.X > rectsL - hscroll && p.X < rectsR - hscroll)
                {
                    this.listView_selectedColumn = i;
                    this.listView_selectedRow = this.listView_Parameter.SelectedIndices[0];
                    pointR.X = rectsL - hscroll;
                    pointR.Y = this.listView_Parameter.Items[this.listView_selectedRow].Position.Y;
                    break;
                }
            }

            // set cells to leftmost if "new" line
            if (this.listView_selectedRow == this.listView_Parameter.Items.Count - 1)
            {
                if (this.listView_selectedColumn != 0)
                {
                    this.listView_selectedColumn = 0;
                    pointR.X = 0;
                }
            }

            // Take content out

            string titleString = string.Empty;

            if (this.listView_selectedColumn < this.listView_Parameter.Items[this.listView_selectedRow].SubItems.Count)
            {
                titleString = this.listView_Parameter.Items[this.listView_selectedRow].SubItems[this.listView_selectedColumn].Text;
            }

            // show a textbox over the cell
            this.textBox_Edit = new System.Windows.Forms.TextBox();
            this.textBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.textBox_Edit.Name = "textBox_Separator";
            this.textBox_Edit.Size = new System.Drawing.Size(this.listView_Parameter.Columns[this.listView_selectedColumn].Width, 10);
            this.textBox_Edit.TabIndex = 0;
            this.textBox_Edit.Text = titleString;
            this.textBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formtextedit_EnterPressed);
            this.textBox_Edit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_Edit_DeletePressed);

            // in first row show combobox
            this.comboBox_Edit = new System.Windows.Forms.ComboBox();
            this.comboBox_Edit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Edit.Location = new System.Drawing.Point(0, 0);
            this.comboBox_Edit.Name = "Typen";
            this.comboBox_Edit.Size = new System.Drawing.Size(this.listView_Parameter.Columns[this.listView_selectedColumn].Width + 16, 10);
            if (this.comboBox_Edit.Width < 70)
            {
                this.comboBox_Edit.Width = 70;
            }

            this.comboBox_Edit.TabIndex = 0;
            this.comboBox_Edit.FormattingEnabled = true;
            // The element types offered for column 0. Unlike the other two lists, a type may be
            // used by any number of rows.
            this.comboBox_Edit.Items.AddRange(new object[] {
            "Point",
            "Text",
            "TextM",
            "Symbol",
            "Code",
            "Line",
            "Circle",
            "KeyIn"});

            this.comboBox_Edit.SelectedIndex = 0;
            this.comboBox_Edit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formtextedit_EnterPressed);
            this.label_Edit = new System.Windows.Forms.Label();
            this.label_Edit.AutoSize = true;
            this.label_Edit.Location = new System.Drawing.Point(this.listView_Parameter.Columns[this.listView_selectedColumn].Width + 16, 3);
            this.label_Edit.Name = "label_Edit";
            this.label_Edit.Size = new System.Drawing.Size(50, 13);
            this.label_Edit.TabIndex = 1;
            // Column 0 shows the drop-down set to the row's current type. An existing row also
            // gets "Entfernen", and the "Neu" row sets newElementWasChosen so that Enter fills in
            // the defaults.
            if (this.listView_selectedColumn == 0)
            {
                this.textBox_Edit.Enabled = false;
                this.textBox_Edit.Visible = false;
                this.comboBox_Edit.Enabled = true;
                this.comboBox_Edit.Visible = true;
                this.comboBox_Edit.SelectedIndex = 0;
                this.label_Edit.Location = new System.Drawing.Point(this.comboBox_Edit.Width, 3);

                // select the present element
                for (int i = 0; i < this.comboBox_Edit.Items.Count; i++)
                {
                    if (titleString == this.comboBox_Edit.Items[i].ToString())
                    {
                        this.comboBox_Edit.SelectedIndex = i;
                    }
                }

                if (titleString != "Neu")
                {
                    this.comboBox_Edit.Items.AddRange(new object[] {
                                                            "Entfernen"});
                    this.newElementWasChosen = false;
                }
                else
                {
                    this.newElementWasChosen = true;
                }
            }
            else
            {
                this.textBox_Edit.Enabled = true;
                this.textBox_Edit.Visible = true;
                this.comboBox_Edit.Enabled = false;
                this.comboBox_Edit.Visible = false;
            }

            // generate a new form containing all controls an event to close the form, if losefocus
            if (this.formtextedit != null)
            {
                this.formtextedit.Close();
            }

            this.formtextedit = new System.Windows.Forms.Form();
            this.formtextedit.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.formtextedit.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.formtextedit.ClientSize = new System.Drawing.Size(0, 0);
            this.formtextedit.Width = this.label_Edit.Right;
            this.formtextedit.ControlBox = false;
            this.formtextedit.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.formtextedit.Name = "TextEdit";
            this.formtextedit.ShowInTaskbar = false;
            this.formtextedit.Controls.Add(this.textBox_Edit);
            this.formtextedit.Controls.Add(this.comboBox_Edit);
            this.formtextedit.Controls.Add(this.label_Edit);
            this.formtextedit.ResumeLayout(false);
            this.formtextedit.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.textBox_Edit.LostFocus += new System.EventHandler(this.formtextedit_LostFocus);
            this.comboBox_Edit.LostFocus += new System.EventHandler(this.formtextedit_LostFocus);

            // Bezeichnung (von der angezeigten Spalte abhängig)
            if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.ZW2000)
            {
                // The three branches differ only in the wording for columns 2, 3 and 5 and in
                // which of columns 7 to 9 depend on the row's type. Every column past 10 is an
                // optional parameter.
                switch (this.listView_selectedColumn)
                {
                    case 0:
                        this.label_Edit.Text = "Typ";
                        break;
                    case 1:
                        this.label_Edit.Text = "Text";
                        break;
                    case 2:
                        this.label_Edit.Text = "Rechtswert";
                        break;
                    case 3:
                        this.label_Edit.Text = "Hochwert";
                        break;
                    case 4:
                        this.label_Edit.Text = "Z-Wert";
                        break;
                    case 5:
                        this.label_Edit.Text = "Ebene";
                        break;
                    case 6:
                        this.label_Edit.Text = "Farbe";
                        break;
                    case 7:
                        this.label_Edit.Text = "Strichart";
                        break;
                    case 8:
                        this.label_Edit.Text = "Strichstärke";
                        break;
                    case 9:
                        this.label_Edit.Text = "Symbol-Skalierung, Textskalierung";
                        break;
                    case 10:
                        this.label_Edit.Text = "Rotation";
                        break;
                    default:
                        this.label_Edit.Text = "Optionaler Parameter";
                        break;
                }
            }
            else if (ProgramData.CADProgram == calmeno.LicenseManager.ECADprogram.MicroStation)
            {
                switch (this.listView_selectedColumn)
                {
                    case 0:
                        this.label_Edit.Text = "Typ";
                        break;
                    case 1:
                        this.label_Edit.Text = "Text";
                        break;
                    case 2:
                        this.label_Edit.Text = "X-Wert";
                        break;
                    case 3:
                        this.label_Edit.Text = "Y-Wert";
                        break;
                    case 4:
                        this.label_Edit.Text = "Z-Wert";
                        break;
                    case 5:
                        this.label_Edit.Text = "Layer";
                        break;
                    case 6:
                        this.label_Edit.Text = "Farbe";
                        break;
                    case 7:
                        // In this branch, a "Point" row labels columns 7 and 8 differently from
                        // other element types.
                        if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems[0].Text == "Point")
                        {
                            this.label_Edit.Text = "Pdmode";
                        }
                        else
                        {
                            this.label_Edit.Text = "Strichart";
                        }

                        break;
                    case 8:
                        if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems[0].Text == "Point")
                        {
                            this.label_Edit.Text = "Pdsize";
                        }
                        else
                        {
                            this.label_Edit.Text = "Strichstärke";
                        }

                        break;
                    case 9:
                        this.label_Edit.Text = "Symbol-Skalierung, Textskalierung";
                        break;
                    case 10:
                        this.label_Edit.Text = "Rotation";
                        break;
                    default:
                        this.label_Edit.Text = "Optionaler Parameter";
                        break;
                }
            }
            else
            {
                switch (this.listView_selectedColumn)
                {
                    case 0:
                        this.label_Edit.Text = "Typ";
                        break;
                    case 1:
                        this.label_Edit.Text = "Text";
                        break;
                    case 2:
                        this.label_Edit.Text = "X-Wert";
                        break;
                    case 3:
                        this.label_Edit.Text = "Y-Wert";
                        break;
                    case 4:
                        this.label_Edit.Text = "Z-Wert";
                        break;
                    case 5:
                        this.label_Edit.Text = "Layer";
                        break;
                    case 6:
                        this.label_Edit.Text = "Farbe";
                        break;
                    case 7:
                        this.label_Edit.Text = "Strichart";
                        break;
                    case 8:
                        this.label_Edit.Text = "Strichstärke";
                        break;
                    case 9:
                        // In the last branch the scale column is labeled by row type, with
                        // separate labels for "Symbol" and "TextM" rows.
                        if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems[0].Text == "Symbol")
                        {
                            this.label_Edit.Text = "Symbol-Skalierung";
                        }
                        else if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems[0].Text == "TextM")
                        {
                            this.label_Edit.Text = "Text-Skalierung";
                        }
                        else
                        {
                            this.label_Edit.Text = "Skalierung";
                        }

                        break;
                    case 10:
                        this.label_Edit.Text = "Rotation";
                        break;
                    default:
                        this.label_Edit.Text = "Optionaler Parameter";
                        this.formtextedit.ClientSize = new System.Drawing.Size(125 + this.listView_Parameter.Columns[this.listView_selectedColumn].Width, 0);
                        break;
                }
            }

            // Final width: the column width plus the measured label width plus 25 pixels, so a
            // long label widens the editor.
            this.formtextedit.ClientSize = new System.Drawing.Size(this.listView_Parameter.Columns[this.listView_selectedColumn].Width + (int)(TextSizeInPixel(this.label_Edit.Text, this.label_Edit.Font).Width) + 25, 0);

            // open under mouse on top of clicked row/column
            Point pointM = this.PointToScreen(this.listView_Parameter.Location);
            // Same placement as the other editors, with offsets of 8 and 72 pixels for this list.
            pointM.X = pointM.X + 8;
            pointM.Y = pointM.Y + 72;
            this.formtextedit.Location = new Point(pointM.X + pointR.X, pointM.Y + pointR.Y);
            this.formtextedit.Show();
        }

        /// <summary>
        /// Measures the text with a Graphics object created on this form, so the size is in this
        /// form's pixels.
        /// </summary>
        private SizeF TextSizeInPixel(string text, Font font)
        {
            return this.CreateGraphics().MeasureString(text, font);
        }

        private void formtextedit_LostFocus(object sender, EventArgs e)
        {
            // Closing disposes the editor, which takes the focus from it once more.
            if (!this.formtextedit.Disposing) this.formtextedit.Close();
        }

        /// <summary>
        /// Delete removes an optional cell (index above 10) entirely but only empties a fixed one.
        /// Fixed fields keep their positions, while later optional fields move one place left.
        /// </summary>
        private void textBox_Edit_DeletePressed(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems.Count > this.listView_selectedColumn)
                {
                    if (this.listView_selectedColumn > 10)
                    {
                        this.listView_Parameter.Items[this.listView_selectedRow].SubItems.RemoveAt(this.listView_selectedColumn);
                    }
                    else
                    {
                        this.listView_Parameter.Items[this.listView_selectedRow].SubItems[this.listView_selectedColumn].Text = string.Empty;
                    }
                }

                this.updateIniElements();
                this.SetFields(this.lastSelectedIndex, false);
                this.formtextedit.Close();
            }
        }

        /// <summary>
        /// Enter commits the edit. On column 0 it removes the row on "Entfernen" or sets the type,
        /// and a type chosen on the "Neu" row fills the ten fixed fields with defaults. Other
        /// columns store the text. The list is then written back by updateIniElements and rebuilt
        /// by SetFields.
        /// </summary>
        private void formtextedit_EnterPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (this.listView_selectedColumn == 0)
                {
                    if (this.comboBox_Edit.Text == "Entfernen")
                    {
                        this.listView_Parameter.Items.RemoveAt(this.listView_selectedRow);
                    }
                    else
                    {
                        this.listView_Parameter.Items[this.listView_selectedRow].SubItems[this.listView_selectedColumn].Text = this.comboBox_Edit.Text;

                        // Vorbelegung, falls ein neues Element gewählt wurde
                        if (this.newElementWasChosen)
                        {
                            // Defaults for a new element: empty text, 0 for most numeric fields,
                            // "norlera" in column 5 and 1 in column 9.
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[1].Text = string.Empty;
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[2].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[3].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[4].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[5].Text = "norlera";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[6].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[7].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[8].Text = "0";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[9].Text = "1";
                            this.listView_Parameter.Items[this.listView_selectedRow].SubItems[10].Text = "0";
                            this.newElementWasChosen = false;
                        }
                    }
                }

                if (this.listView_selectedColumn != 0)
                {
                    if (this.listView_Parameter.Items[this.listView_selectedRow].SubItems.Count > this.listView_selectedColumn)
                    {
                        // ';' is stored as "{&#59}" so that it cannot be read as a field separator
                        // when the element string is joined.
                        this.listView_Parameter.Items[this.listView_selectedRow].SubItems[this.listView_selectedColumn].Text = this.textBox_Edit.Text.Replace(";", "{&#59}");
                    }
                    else
                    {
                        // A cell the row does not have yet is appended as its next subitem.
                        this.listView_Parameter.Items[this.listView_selectedRow].SubItems.Add(this.textBox_Edit.Text.Replace(";", "{&#59}"));
                    }
                }

                this.updateIniElements();
                this.formtextedit.Close();
                this.SetFields(this.lastSelectedIndex, false);
            }

            if (e.KeyChar == (char)Keys.Escape)
            {
                this.formtextedit.Close();
            }
        }

        /// <summary>
        /// Turns the list rows back into the variant's ElementType and Elements arrays, one
        /// ';'-joined string per row. ResetElements is called with the number of rows other than
        /// "Neu". Rows are then read by position from 0, which relies on the "Neu" row being the
        /// last one.
        /// </summary>
        private void updateIniElements()
        {
            int newIniElementsCount = 0;
            for (int i = 0; i < this.listView_Parameter.Items.Count; i++)
            {
                if (this.listView_Parameter.Items[i].Text != "Neu")
                {
                    newIniElementsCount++;
                }
            }

            this.iniedited.ResetElements(this.lastSelectedIndex, newIniElementsCount);

            for (int i = 0; i < newIniElementsCount; i++)
            {
                this.iniedited.inivariants[this.lastSelectedIndex].ElementType[i] = this.listView_Parameter.Items[i].Text;
                string tmpString = this.listView_Parameter.Items[i].SubItems[1].Text.Replace(";", "{&#59}");
                // Fields 1 to 10 are always joined, even when empty, so each element keeps ten
                // fixed positions; later fields are joined only when not empty. Cells "A", nine
                // "0", "" and "x" give "A;0;0;0;0;0;0;0;0;0;x".
                for (int j = 2; j < this.listView_Parameter.Items[i].SubItems.Count; j++)
                {
                    if (j > listView_fixedcolumnscount - 1)
                    {
                        if (this.listView_Parameter.Items[i].SubItems[j].Text != string.Empty)
                        {
                            tmpString = tmpString + ";" + this.listView_Parameter.Items[i].SubItems[j].Text.Replace(";", "{&#59}");
                        }
                    }
                    else
                    {
                        tmpString = tmpString + ";" + this.listView_Parameter.Items[i].SubItems[j].Text.Replace(";", "{&#59}");
                    }
                }

                this.iniedited.inivariants[this.lastSelectedIndex].Elements[i] = tmpString;
            }
        }

        // DIE FOLGENDEN METHODEN SIND NOTWENDIG, UM QUELLTEXT ZU BEARBEITEN:
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns toolTipLong and contextMenuStrip1.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the designer controls and wires most of the change handlers. From
        /// here on, a later change to a control's Text or Checked reaches iniedited. Row 1 of
        /// tableLayoutPanel2, which holds the tab control, starts at 140 pixels until
        /// setTabcontrolParameterSeparation sets its height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProperties));
            this.comboBox_Variants = new System.Windows.Forms.ComboBox();
            this.label_Variants = new System.Windows.Forms.Label();
            this.button_back = new System.Windows.Forms.Button();
            this.button_DeleteVariant = new System.Windows.Forms.Button();
            this.checkBox_Logfile = new System.Windows.Forms.CheckBox();
            this.checkBox_Report = new System.Windows.Forms.CheckBox();
            this.checkBox_CommandFile = new System.Windows.Forms.CheckBox();
            this.groupBox_InputParameter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_Parameter = new System.Windows.Forms.ListView();
            this.lV_P_columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.lV_P_columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_Parameter = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBox_GroupElements = new System.Windows.Forms.CheckBox();
            this.checkBox_NamedGroup = new System.Windows.Forms.CheckBox();
            this.textBox_NamedGroup = new System.Windows.Forms.TextBox();
            this.label_NamedGroup = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBox_AutomaticSkipBadPoints = new System.Windows.Forms.CheckBox();
            this.textBox_FilenameFilter = new System.Windows.Forms.TextBox();
            this.label_Headlines = new System.Windows.Forms.Label();
            this.textBox_Headlines = new System.Windows.Forms.TextBox();
            this.label_FilenameFilter = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label_Path = new System.Windows.Forms.Label();
            this.textBox_Path = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.button_Path = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label_XYZOffset = new System.Windows.Forms.Label();
            this.label_XYZFormat = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_XYZFormat = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label_XYZFactor = new System.Windows.Forms.Label();
            this.textBox_XYZFactor = new System.Windows.Forms.TextBox();
            this.textBox_XYZOffset = new System.Windows.Forms.TextBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.textBox_DateTimeFormat = new System.Windows.Forms.TextBox();
            this.label_DateTimeFormat = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label_ShortenedCoords = new System.Windows.Forms.Label();
            this.textBox_ShortenedCoords = new System.Windows.Forms.TextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label_CSVfilename = new System.Windows.Forms.Label();
            this.label_TAGfilename = new System.Windows.Forms.Label();
            this.label_LOGfilename = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.button_CSVfilename = new System.Windows.Forms.Button();
            this.button_LOGfilename = new System.Windows.Forms.Button();
            this.button_TAGfilename = new System.Windows.Forms.Button();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_CSVfilename = new System.Windows.Forms.TextBox();
            this.textBox_LOGfilename = new System.Windows.Forms.TextBox();
            this.textBox_TAGfilename = new System.Windows.Forms.TextBox();
            this.tabControl_ParameterSeparation = new System.Windows.Forms.TabControl();
            this.tabPage_Separator = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label_SeparatorWarning = new System.Windows.Forms.Label();
            this.label_Array = new System.Windows.Forms.Label();
            this.textBox_ParameterArray = new System.Windows.Forms.TextBox();
            this.textBox_Separator = new System.Windows.Forms.TextBox();
            this.label_Separator = new System.Windows.Forms.Label();
            this.tabPage_Columns = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.listView_columnOrientedValues = new System.Windows.Forms.ListView();
            this.LV_columnOrientedValues_columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.LV_columnOrientedValues_columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.LV_columnOrientedValues_columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_columnOrientedParameters = new System.Windows.Forms.PictureBox();
            this.label_columnOrientedParameters = new System.Windows.Forms.Label();
            this.tabPage_GSI = new System.Windows.Forms.TabPage();
            this.listView_GSIvalues = new System.Windows.Forms.ListView();
            this.LV_GSIvalues_columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.LV_GSIvalues_columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.LV_GSIvalues_columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.button_NewVariant = new System.Windows.Forms.Button();
            this.button_SaveVariant = new System.Windows.Forms.Button();
            this.toolTipLong = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox_OutputParameter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label_MicroStationCommandsStart = new System.Windows.Forms.Label();
            this.textBox_MicroStationCommandsEnd = new System.Windows.Forms.TextBox();
            this.label_MicroStationCommandsEnd = new System.Windows.Forms.Label();
            this.textBox_MicroStationCommandsStart = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_InputParameter.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel12.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tabControl_ParameterSeparation.SuspendLayout();
            this.tabPage_Separator.SuspendLayout();
            this.panel11.SuspendLayout();
            this.tabPage_Columns.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_columnOrientedParameters)).BeginInit();
            this.tabPage_GSI.SuspendLayout();
            this.groupBox_OutputParameter.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Variants
            // 
            this.comboBox_Variants.FormattingEnabled = true;
            this.comboBox_Variants.Location = new System.Drawing.Point(71, 2);
            this.comboBox_Variants.Name = "comboBox_Variants";
            this.comboBox_Variants.Size = new System.Drawing.Size(310, 21);
            this.comboBox_Variants.TabIndex = 0;
            this.toolTipLong.SetToolTip(this.comboBox_Variants, "Liste der zur Verfügung stehenden Varianten und aktuell zur Bearbeitung markierte" +
        " Variante");
            // 
            // label_Variants
            // 
            this.label_Variants.AutoSize = true;
            this.label_Variants.Location = new System.Drawing.Point(3, 5);
            this.label_Variants.Name = "label_Variants";
            this.label_Variants.Size = new System.Drawing.Size(49, 13);
            this.label_Variants.TabIndex = 1;
            this.label_Variants.Text = "Variante:";
            // 
            // button_back
            // 
            this.button_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_back.Location = new System.Drawing.Point(504, 2);
            this.button_back.Name = "button_back";
            this.button_back.Size = new System.Drawing.Size(85, 23);
            this.button_back.TabIndex = 2;
            this.button_back.Text = "Zurück";
            this.toolTipLong.SetToolTip(this.button_back, "Eigenschaftenbearbeitung beenden und dieses Fenster schließen");
            this.button_back.UseVisualStyleBackColor = true;
            this.button_back.Click += new System.EventHandler(this.button_back_Click);
            // 
            // button_DeleteVariant
            // 
            this.button_DeleteVariant.Location = new System.Drawing.Point(176, 26);
            this.button_DeleteVariant.Name = "button_DeleteVariant";
            this.button_DeleteVariant.Size = new System.Drawing.Size(100, 23);
            this.button_DeleteVariant.TabIndex = 3;
            this.button_DeleteVariant.Text = "Variante löschen";
            this.toolTipLong.SetToolTip(this.button_DeleteVariant, "Aktuell markierte Variante löschen");
            this.button_DeleteVariant.UseVisualStyleBackColor = true;
            this.button_DeleteVariant.Click += new System.EventHandler(this.button_DeleteVariant_Click);
            // 
            // checkBox_Logfile
            // 
            this.checkBox_Logfile.AutoSize = true;
            this.checkBox_Logfile.Location = new System.Drawing.Point(387, 26);
            this.checkBox_Logfile.Name = "checkBox_Logfile";
            this.checkBox_Logfile.Size = new System.Drawing.Size(67, 17);
            this.checkBox_Logfile.TabIndex = 4;
            this.checkBox_Logfile.Text = "Logdatei";
            this.checkBox_Logfile.UseVisualStyleBackColor = true;
            this.checkBox_Logfile.Visible = false;
            this.checkBox_Logfile.CheckedChanged += new System.EventHandler(this.checkBox_Logfile_CheckedChanged);
            // 
            // checkBox_Report
            // 
            this.checkBox_Report.AutoSize = true;
            this.checkBox_Report.Location = new System.Drawing.Point(387, 4);
            this.checkBox_Report.Name = "checkBox_Report";
            this.checkBox_Report.Size = new System.Drawing.Size(58, 17);
            this.checkBox_Report.TabIndex = 5;
            this.checkBox_Report.Text = "Report";
            this.toolTipLong.SetToolTip(this.checkBox_Report, "Fehlerprotokolldatei anlegen");
            this.checkBox_Report.UseVisualStyleBackColor = true;
            this.checkBox_Report.CheckedChanged += new System.EventHandler(this.checkBox_Report_CheckedChanged);
            // 
            // checkBox_CommandFile
            // 
            this.checkBox_CommandFile.AutoSize = true;
            this.checkBox_CommandFile.Location = new System.Drawing.Point(460, 26);
            this.checkBox_CommandFile.Name = "checkBox_CommandFile";
            this.checkBox_CommandFile.Size = new System.Drawing.Size(98, 17);
            this.checkBox_CommandFile.TabIndex = 6;
            this.checkBox_CommandFile.Text = "@-Befehlsdatei";
            this.checkBox_CommandFile.UseVisualStyleBackColor = true;
            this.checkBox_CommandFile.Visible = false;
            this.checkBox_CommandFile.CheckedChanged += new System.EventHandler(this.checkBox_CommandFile_CheckedChanged);
            // 
            // groupBox_InputParameter
            // 
            this.groupBox_InputParameter.Controls.Add(this.tableLayoutPanel2);
            this.groupBox_InputParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_InputParameter.Location = new System.Drawing.Point(3, 54);
            this.groupBox_InputParameter.Name = "groupBox_InputParameter";
            this.groupBox_InputParameter.Size = new System.Drawing.Size(586, 470);
            this.groupBox_InputParameter.TabIndex = 7;
            this.groupBox_InputParameter.TabStop = false;
            this.groupBox_InputParameter.Text = "Eingabeparameter (aus der Eingabe-Koordinaten-Datei)";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.listView_Parameter, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.tabControl_ParameterSeparation, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(580, 451);
            this.tableLayoutPanel2.TabIndex = 33;
            // 
            // listView_Parameter
            // 
            this.listView_Parameter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lV_P_columnHeader1,
            this.lV_P_columnHeader2,
            this.lV_P_columnHeader3,
            this.lV_P_columnHeader4,
            this.lV_P_columnHeader5,
            this.lV_P_columnHeader6,
            this.lV_P_columnHeader7,
            this.lV_P_columnHeader8,
            this.lV_P_columnHeader9,
            this.lV_P_columnHeader10,
            this.lV_P_columnHeader11});
            this.listView_Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_Parameter.FullRowSelect = true;
            this.listView_Parameter.HideSelection = false;
            this.listView_Parameter.Location = new System.Drawing.Point(3, 187);
            this.listView_Parameter.MultiSelect = false;
            this.listView_Parameter.Name = "listView_Parameter";
            this.listView_Parameter.Size = new System.Drawing.Size(574, 106);
            this.listView_Parameter.TabIndex = 4;
            this.toolTipLong.SetToolTip(this.listView_Parameter, "Liste der auszuführenden Elemente pro Punkt");
            this.listView_Parameter.UseCompatibleStateImageBehavior = false;
            this.listView_Parameter.View = System.Windows.Forms.View.Details;
            // 
            // lV_P_columnHeader1
            // 
            this.lV_P_columnHeader1.Text = "Typ";
            this.lV_P_columnHeader1.Width = 40;
            // 
            // lV_P_columnHeader2
            // 
            this.lV_P_columnHeader2.Text = "Text";
            this.lV_P_columnHeader2.Width = 40;
            // 
            // lV_P_columnHeader3
            // 
            this.lV_P_columnHeader3.Text = "DR";
            this.lV_P_columnHeader3.Width = 40;
            // 
            // lV_P_columnHeader4
            // 
            this.lV_P_columnHeader4.Text = "DH";
            this.lV_P_columnHeader4.Width = 40;
            // 
            // lV_P_columnHeader5
            // 
            this.lV_P_columnHeader5.Text = "DZ";
            this.lV_P_columnHeader5.Width = 40;
            // 
            // lV_P_columnHeader6
            // 
            this.lV_P_columnHeader6.Text = "LV";
            this.lV_P_columnHeader6.Width = 40;
            // 
            // lV_P_columnHeader7
            // 
            this.lV_P_columnHeader7.Text = "CO";
            this.lV_P_columnHeader7.Width = 40;
            // 
            // lV_P_columnHeader8
            // 
            this.lV_P_columnHeader8.Text = "LC";
            this.lV_P_columnHeader8.Width = 40;
            // 
            // lV_P_columnHeader9
            // 
            this.lV_P_columnHeader9.Text = "WT";
            this.lV_P_columnHeader9.Width = 40;
            // 
            // lV_P_columnHeader10
            // 
            this.lV_P_columnHeader10.Text = "AS/TX";
            this.lV_P_columnHeader10.Width = 40;
            // 
            // lV_P_columnHeader11
            // 
            this.lV_P_columnHeader11.Text = "AA";
            this.lV_P_columnHeader11.Width = 40;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.tableLayoutPanel3.Controls.Add(this.textBox_Parameter, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(580, 44);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // textBox_Parameter
            // 
            this.textBox_Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Parameter.Location = new System.Drawing.Point(73, 3);
            this.textBox_Parameter.Name = "textBox_Parameter";
            this.textBox_Parameter.Size = new System.Drawing.Size(234, 20);
            this.textBox_Parameter.TabIndex = 1;
            this.toolTipLong.SetToolTip(this.textBox_Parameter, "_S um diesen Wert/Text in ein Element einzufügen");
            this.textBox_Parameter.TextChanged += new System.EventHandler(this.textBox_Parameter_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBox_GroupElements);
            this.panel2.Controls.Add(this.checkBox_NamedGroup);
            this.panel2.Controls.Add(this.textBox_NamedGroup);
            this.panel2.Controls.Add(this.label_NamedGroup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(310, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(270, 44);
            this.panel2.TabIndex = 2;
            // 
            // checkBox_GroupElements
            // 
            this.checkBox_GroupElements.AutoSize = true;
            this.checkBox_GroupElements.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_GroupElements.Location = new System.Drawing.Point(3, 3);
            this.checkBox_GroupElements.Name = "checkBox_GroupElements";
            this.checkBox_GroupElements.Size = new System.Drawing.Size(119, 17);
            this.checkBox_GroupElements.TabIndex = 5;
            this.checkBox_GroupElements.Text = "Gruppiere Elemente";
            this.checkBox_GroupElements.UseVisualStyleBackColor = false;
            this.checkBox_GroupElements.CheckedChanged += new System.EventHandler(this.checkBox_GroupElements_CheckedChanged);
            // 
            // checkBox_NamedGroup
            // 
            this.checkBox_NamedGroup.AutoSize = true;
            this.checkBox_NamedGroup.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NamedGroup.Location = new System.Drawing.Point(128, 3);
            this.checkBox_NamedGroup.Name = "checkBox_NamedGroup";
            this.checkBox_NamedGroup.Size = new System.Drawing.Size(135, 17);
            this.checkBox_NamedGroup.TabIndex = 28;
            this.checkBox_NamedGroup.Text = "Benannte Gruppe (MS)";
            this.toolTipLong.SetToolTip(this.checkBox_NamedGroup, "Benannte Gruppen stehen nur in MicroStation zur Verfügung. Die Aktivierung/Benutzu" +
        "ng hat keine Wirkung in AutoCAD.");
            this.checkBox_NamedGroup.UseVisualStyleBackColor = false;
            this.checkBox_NamedGroup.CheckedChanged += new System.EventHandler(this.checkBox_NamedGroup_CheckedChanged);
            // 
            // textBox_NamedGroup
            // 
            this.textBox_NamedGroup.Location = new System.Drawing.Point(146, 22);
            this.textBox_NamedGroup.Name = "textBox_NamedGroup";
            this.textBox_NamedGroup.Size = new System.Drawing.Size(100, 20);
            this.textBox_NamedGroup.TabIndex = 27;
            this.toolTipLong.SetToolTip(this.textBox_NamedGroup, "Gruppenname der benannten Gruppe. Parameter können benutzt werden. Funktioniert n" +
        "ur in MicroStation.");
            this.textBox_NamedGroup.TextChanged += new System.EventHandler(this.textBox_NamedGroup_TextChanged);
            // 
            // label_NamedGroup
            // 
            this.label_NamedGroup.AutoSize = true;
            this.label_NamedGroup.Location = new System.Drawing.Point(66, 26);
            this.label_NamedGroup.Name = "label_NamedGroup";
            this.label_NamedGroup.Size = new System.Drawing.Size(77, 13);
            this.label_NamedGroup.TabIndex = 29;
            this.label_NamedGroup.Text = "Gruppenname:";
            this.toolTipLong.SetToolTip(this.label_NamedGroup, "Gruppenname der benannten Gruppe. Parameter können benutzt werden. Funktioniert n" +
        "ur in MicroStation.");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(70, 44);
            this.panel3.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Parameter:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.checkBox_AutomaticSkipBadPoints);
            this.panel4.Controls.Add(this.textBox_FilenameFilter);
            this.panel4.Controls.Add(this.label_Headlines);
            this.panel4.Controls.Add(this.textBox_Headlines);
            this.panel4.Controls.Add(this.label_FilenameFilter);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 296);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(580, 22);
            this.panel4.TabIndex = 3;
            // 
            // checkBox_AutomaticSkipBadPoints
            // 
            this.checkBox_AutomaticSkipBadPoints.AutoSize = true;
            this.checkBox_AutomaticSkipBadPoints.Location = new System.Drawing.Point(418, 2);
            this.checkBox_AutomaticSkipBadPoints.Name = "checkBox_AutomaticSkipBadPoints";
            this.checkBox_AutomaticSkipBadPoints.Size = new System.Drawing.Size(161, 17);
            this.checkBox_AutomaticSkipBadPoints.TabIndex = 12;
            this.checkBox_AutomaticSkipBadPoints.Text = "Punkte mit R/H=0 ignorieren";
            this.checkBox_AutomaticSkipBadPoints.UseVisualStyleBackColor = true;
            this.checkBox_AutomaticSkipBadPoints.CheckedChanged += new System.EventHandler(this.checkBox_AutomaticSkipBadPoints_CheckedChanged);
            // 
            // textBox_FilenameFilter
            // 
            this.textBox_FilenameFilter.Location = new System.Drawing.Point(208, 0);
            this.textBox_FilenameFilter.Name = "textBox_FilenameFilter";
            this.textBox_FilenameFilter.Size = new System.Drawing.Size(70, 20);
            this.textBox_FilenameFilter.TabIndex = 9;
            this.textBox_FilenameFilter.Text = ".ABCDEFGH";
            this.toolTipLong.SetToolTip(this.textBox_FilenameFilter, "Dateierweiterungs-Filter der beim Laden der Koordinatendateien verwendet wird.");
            this.textBox_FilenameFilter.TextChanged += new System.EventHandler(this.textBox_FilenameFilter_TextChanged);
            // 
            // label_Headlines
            // 
            this.label_Headlines.AutoSize = true;
            this.label_Headlines.Location = new System.Drawing.Point(288, 3);
            this.label_Headlines.Name = "label_Headlines";
            this.label_Headlines.Size = new System.Drawing.Size(59, 13);
            this.label_Headlines.TabIndex = 10;
            this.label_Headlines.Text = "Kopfzeilen:";
            // 
            // textBox_Headlines
            // 
            this.textBox_Headlines.Location = new System.Drawing.Point(353, 0);
            this.textBox_Headlines.Name = "textBox_Headlines";
            this.textBox_Headlines.Size = new System.Drawing.Size(50, 20);
            this.textBox_Headlines.TabIndex = 11;
            this.textBox_Headlines.Text = "0";
            this.toolTipLong.SetToolTip(this.textBox_Headlines, "Anzahl der Kopfzeilen die beim Auslesen der Koordinatendatei ignoriert werden");
            this.textBox_Headlines.TextChanged += new System.EventHandler(this.textBox_Headlines_TextChanged);
            // 
            // label_FilenameFilter
            // 
            this.label_FilenameFilter.AutoSize = true;
            this.label_FilenameFilter.Location = new System.Drawing.Point(3, 3);
            this.label_FilenameFilter.Name = "label_FilenameFilter";
            this.label_FilenameFilter.Size = new System.Drawing.Size(203, 13);
            this.label_FilenameFilter.TabIndex = 8;
            this.label_FilenameFilter.Text = "Dateierweiterung der Koordinatendateien:";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel4.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.textBox_Path, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel6, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel7, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.panel9, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.panel10, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel7, 1, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 318);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(580, 133);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label_Path);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(80, 23);
            this.panel5.TabIndex = 0;
            // 
            // label_Path
            // 
            this.label_Path.AutoSize = true;
            this.label_Path.Location = new System.Drawing.Point(3, 3);
            this.label_Path.Name = "label_Path";
            this.label_Path.Size = new System.Drawing.Size(32, 13);
            this.label_Path.TabIndex = 12;
            this.label_Path.Text = "Pfad:";
            // 
            // textBox_Path
            // 
            this.textBox_Path.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Path.Location = new System.Drawing.Point(83, 3);
            this.textBox_Path.Name = "textBox_Path";
            this.textBox_Path.Size = new System.Drawing.Size(456, 20);
            this.textBox_Path.TabIndex = 15;
            this.toolTipLong.SetToolTip(this.textBox_Path, "Standardpfad der beim \"Koordinatendateien Öffnen Dialog\" im Hauptdialog genutzt w" +
        "ird.\nLassen Sie das Feld leer um zuerst im jeweiligen Order der norlera DLL/A" +
        "nwendung zu suchen.");
            this.textBox_Path.TextChanged += new System.EventHandler(this.textBox_Path_TextChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.button_Path);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(542, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(38, 23);
            this.panel6.TabIndex = 16;
            // 
            // button_Path
            // 
            this.button_Path.Location = new System.Drawing.Point(4, 2);
            this.button_Path.Name = "button_Path";
            this.button_Path.Size = new System.Drawing.Size(25, 20);
            this.button_Path.TabIndex = 18;
            this.button_Path.Text = "...";
            this.toolTipLong.SetToolTip(this.button_Path, "Standardpfad festlegen in dem zuerst nach Koordinatendateien gesucht wird");
            this.button_Path.UseVisualStyleBackColor = true;
            this.button_Path.Click += new System.EventHandler(this.button_Path_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label_XYZOffset);
            this.panel7.Controls.Add(this.label_XYZFormat);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 23);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(80, 45);
            this.panel7.TabIndex = 17;
            // 
            // label_XYZOffset
            // 
            this.label_XYZOffset.AutoSize = true;
            this.label_XYZOffset.Location = new System.Drawing.Point(3, 7);
            this.label_XYZOffset.Name = "label_XYZOffset";
            this.label_XYZOffset.Size = new System.Drawing.Size(65, 13);
            this.label_XYZOffset.TabIndex = 19;
            this.label_XYZOffset.Text = "Offset X,Y,Z";
            // 
            // label_XYZFormat
            // 
            this.label_XYZFormat.AutoSize = true;
            this.label_XYZFormat.Location = new System.Drawing.Point(3, 27);
            this.label_XYZFormat.Name = "label_XYZFormat";
            this.label_XYZFormat.Size = new System.Drawing.Size(69, 13);
            this.label_XYZFormat.TabIndex = 14;
            this.label_XYZFormat.Text = "Format X,Y,Z";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.textBox_XYZFormat, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel8, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBox_XYZOffset, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel12, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 2, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(80, 23);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(462, 45);
            this.tableLayoutPanel5.TabIndex = 18;
            // 
            // textBox_XYZFormat
            // 
            this.textBox_XYZFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_XYZFormat.Location = new System.Drawing.Point(3, 23);
            this.textBox_XYZFormat.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.textBox_XYZFormat.Name = "textBox_XYZFormat";
            this.textBox_XYZFormat.Size = new System.Drawing.Size(135, 20);
            this.textBox_XYZFormat.TabIndex = 17;
            this.textBox_XYZFormat.TextChanged += new System.EventHandler(this.textBox_XYZFormat_TextChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label_XYZFactor);
            this.panel8.Controls.Add(this.textBox_XYZFactor);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(141, 0);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(180, 23);
            this.panel8.TabIndex = 1;
            // 
            // label_XYZFactor
            // 
            this.label_XYZFactor.AutoSize = true;
            this.label_XYZFactor.Location = new System.Drawing.Point(3, 5);
            this.label_XYZFactor.Name = "label_XYZFactor";
            this.label_XYZFactor.Size = new System.Drawing.Size(67, 13);
            this.label_XYZFactor.TabIndex = 13;
            this.label_XYZFactor.Text = "Faktor X,Y,Z";
            // 
            // textBox_XYZFactor
            // 
            this.textBox_XYZFactor.Location = new System.Drawing.Point(78, 3);
            this.textBox_XYZFactor.Name = "textBox_XYZFactor";
            this.textBox_XYZFactor.Size = new System.Drawing.Size(100, 20);
            this.textBox_XYZFactor.TabIndex = 16;
            this.toolTipLong.SetToolTip(this.textBox_XYZFactor, "Faktor mit dem die im Text Element gezeigten Punktkoordinaten geändert werden");
            this.textBox_XYZFactor.TextChanged += new System.EventHandler(this.textBox_XYZFactor_TextChanged);
            // 
            // textBox_XYZOffset
            // 
            this.textBox_XYZOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_XYZOffset.Location = new System.Drawing.Point(3, 3);
            this.textBox_XYZOffset.Name = "textBox_XYZOffset";
            this.textBox_XYZOffset.Size = new System.Drawing.Size(135, 20);
            this.textBox_XYZOffset.TabIndex = 20;
            this.toolTipLong.SetToolTip(this.textBox_XYZOffset, "Offset (Versatz) der den im Text Element gezeigten Punktkoordinaten hinzugefügt/ab" +
        "gezogen wird.");
            this.textBox_XYZOffset.TextChanged += new System.EventHandler(this.textBox_XYZOffset_TextChanged);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.textBox_DateTimeFormat);
            this.panel12.Controls.Add(this.label_DateTimeFormat);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(141, 23);
            this.panel12.Margin = new System.Windows.Forms.Padding(0);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(180, 22);
            this.panel12.TabIndex = 21;
            // 
            // textBox_DateTimeFormat
            // 
            this.textBox_DateTimeFormat.Location = new System.Drawing.Point(78, 0);
            this.textBox_DateTimeFormat.Name = "textBox_DateTimeFormat";
            this.textBox_DateTimeFormat.Size = new System.Drawing.Size(100, 20);
            this.textBox_DateTimeFormat.TabIndex = 1;
            this.toolTipLong.SetToolTip(this.textBox_DateTimeFormat, "legt die Formatierung des Paramters _D fest, der Datum und Uhrzeit enthält");
            this.textBox_DateTimeFormat.TextChanged += new System.EventHandler(this.textBox_DateTimeFormat_TextChanged);
            // 
            // label_DateTimeFormat
            // 
            this.label_DateTimeFormat.AutoSize = true;
            this.label_DateTimeFormat.Location = new System.Drawing.Point(4, 4);
            this.label_DateTimeFormat.Name = "label_DateTimeFormat";
            this.label_DateTimeFormat.Size = new System.Drawing.Size(70, 13);
            this.label_DateTimeFormat.TabIndex = 0;
            this.label_DateTimeFormat.Text = "Datumformat:";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.label_ShortenedCoords, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.textBox_ShortenedCoords, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(321, 0);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(141, 23);
            this.tableLayoutPanel6.TabIndex = 22;
            // 
            // label_ShortenedCoords
            // 
            this.label_ShortenedCoords.AutoSize = true;
            this.label_ShortenedCoords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_ShortenedCoords.Location = new System.Drawing.Point(3, 5);
            this.label_ShortenedCoords.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label_ShortenedCoords.Name = "label_ShortenedCoords";
            this.label_ShortenedCoords.Size = new System.Drawing.Size(74, 18);
            this.label_ShortenedCoords.TabIndex = 0;
            this.label_ShortenedCoords.Text = "verk. Koord.:";
            // 
            // textBox_ShortenedCoords
            // 
            this.textBox_ShortenedCoords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_ShortenedCoords.Location = new System.Drawing.Point(83, 3);
            this.textBox_ShortenedCoords.Name = "textBox_ShortenedCoords";
            this.textBox_ShortenedCoords.Size = new System.Drawing.Size(55, 20);
            this.textBox_ShortenedCoords.TabIndex = 1;
            this.textBox_ShortenedCoords.TextChanged += new System.EventHandler(this.textBox_ShortenedCoords_TextChanged);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.label_CSVfilename);
            this.panel9.Controls.Add(this.label_TAGfilename);
            this.panel9.Controls.Add(this.label_LOGfilename);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 68);
            this.panel9.Margin = new System.Windows.Forms.Padding(0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(80, 99);
            this.panel9.TabIndex = 19;
            // 
            // label_CSVfilename
            // 
            this.label_CSVfilename.AutoSize = true;
            this.label_CSVfilename.Location = new System.Drawing.Point(3, 6);
            this.label_CSVfilename.Name = "label_CSVfilename";
            this.label_CSVfilename.Size = new System.Drawing.Size(59, 13);
            this.label_CSVfilename.TabIndex = 21;
            this.label_CSVfilename.Text = "CSV Datei:";
            // 
            // label_TAGfilename
            // 
            this.label_TAGfilename.AutoSize = true;
            this.label_TAGfilename.Location = new System.Drawing.Point(3, 26);
            this.label_TAGfilename.Name = "label_TAGfilename";
            this.label_TAGfilename.Size = new System.Drawing.Size(60, 13);
            this.label_TAGfilename.TabIndex = 24;
            this.label_TAGfilename.Text = "TAG Datei:";
            // 
            // label_LOGfilename
            // 
            this.label_LOGfilename.AutoSize = true;
            this.label_LOGfilename.Location = new System.Drawing.Point(3, 46);
            this.label_LOGfilename.Name = "label_LOGfilename";
            this.label_LOGfilename.Size = new System.Drawing.Size(60, 13);
            this.label_LOGfilename.TabIndex = 30;
            this.label_LOGfilename.Text = "LOG Datei:";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.button_CSVfilename);
            this.panel10.Controls.Add(this.button_LOGfilename);
            this.panel10.Controls.Add(this.button_TAGfilename);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(542, 68);
            this.panel10.Margin = new System.Windows.Forms.Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(38, 99);
            this.panel10.TabIndex = 20;
            // 
            // button_CSVfilename
            // 
            this.button_CSVfilename.Location = new System.Drawing.Point(4, 2);
            this.button_CSVfilename.Name = "button_CSVfilename";
            this.button_CSVfilename.Size = new System.Drawing.Size(25, 20);
            this.button_CSVfilename.TabIndex = 23;
            this.button_CSVfilename.Text = "...";
            this.toolTipLong.SetToolTip(this.button_CSVfilename, "\"Comma Separated Value\" Datei festlegen, die zum Erstellen zusätzlicher \n Elemente" +
        " mit Hilfe des Code Elementes erstellt werden");
            this.button_CSVfilename.UseVisualStyleBackColor = true;
            this.button_CSVfilename.Click += new System.EventHandler(this.button_CSVfilename_Click);
            // 
            // button_LOGfilename
            // 
            this.button_LOGfilename.Location = new System.Drawing.Point(4, 42);
            this.button_LOGfilename.Name = "button_LOGfilename";
            this.button_LOGfilename.Size = new System.Drawing.Size(25, 20);
            this.button_LOGfilename.TabIndex = 32;
            this.button_LOGfilename.Text = "...";
            this.toolTipLong.SetToolTip(this.button_LOGfilename, "Pfad auswählen, in den das Fehlerprotokoll des Koordinatenimports geschrieben wer" +
        "den soll.");
            this.button_LOGfilename.UseVisualStyleBackColor = true;
            this.button_LOGfilename.Click += new System.EventHandler(this.button_LOGfilename_Click);
            // 
            // button_TAGfilename
            // 
            this.button_TAGfilename.Location = new System.Drawing.Point(4, 22);
            this.button_TAGfilename.Name = "button_TAGfilename";
            this.button_TAGfilename.Size = new System.Drawing.Size(25, 20);
            this.button_TAGfilename.TabIndex = 26;
            this.button_TAGfilename.Text = "...";
            this.toolTipLong.SetToolTip(this.button_TAGfilename, "Datei auswählen, die die Definition der Sachdaten enthält.");
            this.button_TAGfilename.UseVisualStyleBackColor = true;
            this.button_TAGfilename.Click += new System.EventHandler(this.button_TAGfilename_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.textBox_CSVfilename, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.textBox_LOGfilename, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.textBox_TAGfilename, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(80, 68);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(462, 99);
            this.tableLayoutPanel7.TabIndex = 21;
            // 
            // textBox_CSVfilename
            // 
            this.textBox_CSVfilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_CSVfilename.Location = new System.Drawing.Point(3, 3);
            this.textBox_CSVfilename.Name = "textBox_CSVfilename";
            this.textBox_CSVfilename.Size = new System.Drawing.Size(456, 20);
            this.textBox_CSVfilename.TabIndex = 22;
            this.toolTipLong.SetToolTip(this.textBox_CSVfilename, "Wird nur der Dateiname angegeben (ohne Pfad), wird die CSV im lokalen Ordner der " +
        "norlera.dll gesucht/genutzt.");
            this.textBox_CSVfilename.TextChanged += new System.EventHandler(this.textBox_CSVfilename_TextChanged);
            // 
            // textBox_LOGfilename
            // 
            this.textBox_LOGfilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_LOGfilename.Location = new System.Drawing.Point(3, 43);
            this.textBox_LOGfilename.Name = "textBox_LOGfilename";
            this.textBox_LOGfilename.Size = new System.Drawing.Size(456, 20);
            this.textBox_LOGfilename.TabIndex = 31;
            this.toolTipLong.SetToolTip(this.textBox_LOGfilename, "Pfad auswählen, in den das Fehlerprotokoll des Koordinatenimports geschrieben wer" +
        "den soll.\nWird nichts angegeben, wird die LOG Datei im Temp Ordner angelegt.");
            this.textBox_LOGfilename.TextChanged += new System.EventHandler(this.textBox_LOGfilename_TextChanged);
            // 
            // textBox_TAGfilename
            // 
            this.textBox_TAGfilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_TAGfilename.Location = new System.Drawing.Point(3, 23);
            this.textBox_TAGfilename.Name = "textBox_TAGfilename";
            this.textBox_TAGfilename.Size = new System.Drawing.Size(456, 20);
            this.textBox_TAGfilename.TabIndex = 25;
            this.toolTipLong.SetToolTip(this.textBox_TAGfilename, "Datei auswählen, die die Definition der Sachdaten enthält.\nWird nur der Dateiname" +
        " angegeben (ohne Pfad), wird die TAG Datei im lokalen Ordner der norlera.dll g" +
        "esucht/genutzt.");
            this.textBox_TAGfilename.TextChanged += new System.EventHandler(this.textBox_TAGfilename_TextChanged);
            // 
            // tabControl_ParameterSeparation
            // 
            this.tabControl_ParameterSeparation.Controls.Add(this.tabPage_Separator);
            this.tabControl_ParameterSeparation.Controls.Add(this.tabPage_Columns);
            this.tabControl_ParameterSeparation.Controls.Add(this.tabPage_GSI);
            this.tabControl_ParameterSeparation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_ParameterSeparation.Location = new System.Drawing.Point(3, 44);
            this.tabControl_ParameterSeparation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabControl_ParameterSeparation.Multiline = true;
            this.tabControl_ParameterSeparation.Name = "tabControl_ParameterSeparation";
            this.tabControl_ParameterSeparation.SelectedIndex = 0;
            this.tabControl_ParameterSeparation.Size = new System.Drawing.Size(574, 137);
            this.tabControl_ParameterSeparation.TabIndex = 2;
            // 
            // tabPage_Separator
            // 
            this.tabPage_Separator.Controls.Add(this.panel11);
            this.tabPage_Separator.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Separator.Name = "tabPage_Separator";
            this.tabPage_Separator.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Separator.Size = new System.Drawing.Size(566, 111);
            this.tabPage_Separator.TabIndex = 0;
            this.tabPage_Separator.Text = "Werte sind durch Trennzeichen getrennt";
            this.tabPage_Separator.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label_SeparatorWarning);
            this.panel11.Controls.Add(this.label_Array);
            this.panel11.Controls.Add(this.textBox_ParameterArray);
            this.panel11.Controls.Add(this.textBox_Separator);
            this.panel11.Controls.Add(this.label_Separator);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(3, 3);
            this.panel11.Margin = new System.Windows.Forms.Padding(0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(560, 105);
            this.panel11.TabIndex = 0;
            // 
            // label_SeparatorWarning
            // 
            this.label_SeparatorWarning.AutoSize = true;
            this.label_SeparatorWarning.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_SeparatorWarning.Location = new System.Drawing.Point(224, 19);
            this.label_SeparatorWarning.Name = "label_SeparatorWarning";
            this.label_SeparatorWarning.Size = new System.Drawing.Size(15, 22);
            this.label_SeparatorWarning.TabIndex = 4;
            this.label_SeparatorWarning.Text = "!";
            this.label_SeparatorWarning.Visible = false;
            // 
            // label_Array
            // 
            this.label_Array.AutoSize = true;
            this.label_Array.Location = new System.Drawing.Point(3, 3);
            this.label_Array.Name = "label_Array";
            this.label_Array.Size = new System.Drawing.Size(78, 13);
            this.label_Array.TabIndex = 0;
            this.label_Array.Text = "Parameterfolge";
            // 
            // textBox_ParameterArray
            // 
            this.textBox_ParameterArray.Location = new System.Drawing.Point(4, 20);
            this.textBox_ParameterArray.Name = "textBox_ParameterArray";
            this.textBox_ParameterArray.Size = new System.Drawing.Size(154, 20);
            this.textBox_ParameterArray.TabIndex = 1;
            this.textBox_ParameterArray.TextChanged += new System.EventHandler(this.textBox_ParameterArray_TextChanged);
            // 
            // textBox_Separator
            // 
            this.textBox_Separator.Location = new System.Drawing.Point(169, 20);
            this.textBox_Separator.Name = "textBox_Separator";
            this.textBox_Separator.Size = new System.Drawing.Size(53, 20);
            this.textBox_Separator.TabIndex = 3;
            this.textBox_Separator.Text = ",";
            this.toolTipLong.SetToolTip(this.textBox_Separator, "Zeichen mit dem die einzelnen Parameter in der Koordinatendatei getrennt sind");
            this.textBox_Separator.TextChanged += new System.EventHandler(this.textBox_Separator_TextChanged);
            // 
            // label_Separator
            // 
            this.label_Separator.AutoSize = true;
            this.label_Separator.Location = new System.Drawing.Point(166, 3);
            this.label_Separator.Name = "label_Separator";
            this.label_Separator.Size = new System.Drawing.Size(75, 13);
            this.label_Separator.TabIndex = 2;
            this.label_Separator.Text = "Trennzeichen:";
            // 
            // tabPage_Columns
            // 
            this.tabPage_Columns.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tabPage_Columns.Controls.Add(this.tableLayoutPanel8);
            this.tabPage_Columns.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Columns.Name = "tabPage_Columns";
            this.tabPage_Columns.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Columns.Size = new System.Drawing.Size(566, 111);
            this.tabPage_Columns.TabIndex = 1;
            this.tabPage_Columns.Text = "Spaltenorientierte Werte";
            this.tabPage_Columns.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.listView_columnOrientedValues, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel11, 0, 0);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(560, 105);
            this.tableLayoutPanel8.TabIndex = 4;
            // 
            // listView_columnOrientedValues
            // 
            this.listView_columnOrientedValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.LV_columnOrientedValues_columnHeader1,
            this.LV_columnOrientedValues_columnHeader2,
            this.LV_columnOrientedValues_columnHeader3});
            this.listView_columnOrientedValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_columnOrientedValues.FullRowSelect = true;
            this.listView_columnOrientedValues.HideSelection = false;
            this.listView_columnOrientedValues.Location = new System.Drawing.Point(3, 20);
            this.listView_columnOrientedValues.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.listView_columnOrientedValues.MultiSelect = false;
            this.listView_columnOrientedValues.Name = "listView_columnOrientedValues";
            this.listView_columnOrientedValues.Size = new System.Drawing.Size(554, 85);
            this.listView_columnOrientedValues.TabIndex = 3;
            this.listView_columnOrientedValues.UseCompatibleStateImageBehavior = false;
            this.listView_columnOrientedValues.View = System.Windows.Forms.View.Details;
            // 
            // LV_columnOrientedValues_columnHeader1
            // 
            this.LV_columnOrientedValues_columnHeader1.Text = "Parameter";
            // 
            // LV_columnOrientedValues_columnHeader2
            // 
            this.LV_columnOrientedValues_columnHeader2.Text = "Position von";
            // 
            // LV_columnOrientedValues_columnHeader3
            // 
            this.LV_columnOrientedValues_columnHeader3.Text = "Position bis";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.pictureBox_columnOrientedParameters, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.label_columnOrientedParameters, 0, 0);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(554, 20);
            this.tableLayoutPanel11.TabIndex = 4;
            // 
            // pictureBox_columnOrientedParameters
            // 
            this.pictureBox_columnOrientedParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_columnOrientedParameters.Location = new System.Drawing.Point(93, 0);
            this.pictureBox_columnOrientedParameters.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pictureBox_columnOrientedParameters.Name = "pictureBox_columnOrientedParameters";
            this.pictureBox_columnOrientedParameters.Size = new System.Drawing.Size(458, 20);
            this.pictureBox_columnOrientedParameters.TabIndex = 1;
            this.pictureBox_columnOrientedParameters.TabStop = false;
            // 
            // label_columnOrientedParameters
            // 
            this.label_columnOrientedParameters.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_columnOrientedParameters.AutoSize = true;
            this.label_columnOrientedParameters.Location = new System.Drawing.Point(3, 3);
            this.label_columnOrientedParameters.Name = "label_columnOrientedParameters";
            this.label_columnOrientedParameters.Size = new System.Drawing.Size(81, 13);
            this.label_columnOrientedParameters.TabIndex = 2;
            this.label_columnOrientedParameters.Text = "Parameterfolge:";
            // 
            // tabPage_GSI
            // 
            this.tabPage_GSI.Controls.Add(this.listView_GSIvalues);
            this.tabPage_GSI.Location = new System.Drawing.Point(4, 22);
            this.tabPage_GSI.Name = "tabPage_GSI";
            this.tabPage_GSI.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_GSI.Size = new System.Drawing.Size(566, 111);
            this.tabPage_GSI.TabIndex = 2;
            this.tabPage_GSI.Text = "GSI";
            this.tabPage_GSI.UseVisualStyleBackColor = true;
            // 
            // listView_GSIvalues
            // 
            this.listView_GSIvalues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.LV_GSIvalues_columnHeader1,
            this.LV_GSIvalues_columnHeader2,
            this.LV_GSIvalues_columnHeader3});
            this.listView_GSIvalues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView_GSIvalues.FullRowSelect = true;
            this.listView_GSIvalues.HideSelection = false;
            this.listView_GSIvalues.Location = new System.Drawing.Point(3, 3);
            this.listView_GSIvalues.MultiSelect = false;
            this.listView_GSIvalues.Name = "listView_GSIvalues";
            this.listView_GSIvalues.Size = new System.Drawing.Size(560, 105);
            this.listView_GSIvalues.TabIndex = 0;
            this.listView_GSIvalues.UseCompatibleStateImageBehavior = false;
            this.listView_GSIvalues.View = System.Windows.Forms.View.Details;
            // 
            // LV_GSIvalues_columnHeader1
            // 
            this.LV_GSIvalues_columnHeader1.Text = "Parameter";
            // 
            // LV_GSIvalues_columnHeader2
            // 
            this.LV_GSIvalues_columnHeader2.Text = "GSI Wert";
            // 
            // LV_GSIvalues_columnHeader3
            // 
            this.LV_GSIvalues_columnHeader3.Text = "GSI Bearbeitungsmodus";
            // 
            // button_NewVariant
            // 
            this.button_NewVariant.Location = new System.Drawing.Point(71, 26);
            this.button_NewVariant.Name = "button_NewVariant";
            this.button_NewVariant.Size = new System.Drawing.Size(100, 23);
            this.button_NewVariant.TabIndex = 10;
            this.button_NewVariant.Text = "Neue Variante";
            this.toolTipLong.SetToolTip(this.button_NewVariant, "Neue Variante erstellen. Die aktuelle Variante wird als Grundlage genutzt.");
            this.button_NewVariant.UseVisualStyleBackColor = true;
            this.button_NewVariant.Click += new System.EventHandler(this.button_NewVariant_Click);
            // 
            // button_SaveVariant
            // 
            this.button_SaveVariant.Location = new System.Drawing.Point(281, 26);
            this.button_SaveVariant.Name = "button_SaveVariant";
            this.button_SaveVariant.Size = new System.Drawing.Size(100, 23);
            this.button_SaveVariant.TabIndex = 11;
            this.button_SaveVariant.Text = "Speichern";
            this.button_SaveVariant.UseVisualStyleBackColor = true;
            this.button_SaveVariant.Click += new System.EventHandler(this.button_SaveVariant_Click);
            // 
            // toolTipLong
            // 
            this.toolTipLong.AutoPopDelay = 30000;
            this.toolTipLong.InitialDelay = 100;
            this.toolTipLong.ReshowDelay = 10;
            // 
            // groupBox_OutputParameter
            // 
            this.groupBox_OutputParameter.Controls.Add(this.tableLayoutPanel10);
            this.groupBox_OutputParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_OutputParameter.Location = new System.Drawing.Point(3, 530);
            this.groupBox_OutputParameter.Name = "groupBox_OutputParameter";
            this.groupBox_OutputParameter.Size = new System.Drawing.Size(586, 74);
            this.groupBox_OutputParameter.TabIndex = 12;
            this.groupBox_OutputParameter.TabStop = false;
            this.groupBox_OutputParameter.Text = "Befehlseingabe (in CAD Zeichnung)";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.label_MicroStationCommandsStart, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.textBox_MicroStationCommandsEnd, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.label_MicroStationCommandsEnd, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.textBox_MicroStationCommandsStart, 1, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(580, 55);
            this.tableLayoutPanel10.TabIndex = 8;
            // 
            // label_MicroStationCommandsStart
            // 
            this.label_MicroStationCommandsStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_MicroStationCommandsStart.AutoSize = true;
            this.label_MicroStationCommandsStart.Location = new System.Drawing.Point(3, 7);
            this.label_MicroStationCommandsStart.Name = "label_MicroStationCommandsStart";
            this.label_MicroStationCommandsStart.Size = new System.Drawing.Size(100, 13);
            this.label_MicroStationCommandsStart.TabIndex = 4;
            this.label_MicroStationCommandsStart.Text = "Befehle am Anfang:";
            // 
            // textBox_MicroStationCommandsEnd
            // 
            this.textBox_MicroStationCommandsEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MicroStationCommandsEnd.Location = new System.Drawing.Point(110, 31);
            this.textBox_MicroStationCommandsEnd.Margin = new System.Windows.Forms.Padding(0);
            this.textBox_MicroStationCommandsEnd.Name = "textBox_MicroStationCommandsEnd";
            this.textBox_MicroStationCommandsEnd.Size = new System.Drawing.Size(470, 20);
            this.textBox_MicroStationCommandsEnd.TabIndex = 7;
            this.textBox_MicroStationCommandsEnd.TextChanged += new System.EventHandler(this.textBox_MicroStationCommandsEnd_TextChanged);
            // 
            // label_MicroStationCommandsEnd
            // 
            this.label_MicroStationCommandsEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_MicroStationCommandsEnd.AutoSize = true;
            this.label_MicroStationCommandsEnd.Location = new System.Drawing.Point(3, 34);
            this.label_MicroStationCommandsEnd.Name = "label_MicroStationCommandsEnd";
            this.label_MicroStationCommandsEnd.Size = new System.Drawing.Size(91, 13);
            this.label_MicroStationCommandsEnd.TabIndex = 5;
            this.label_MicroStationCommandsEnd.Text = "Befehle am Ende:";
            // 
            // textBox_MicroStationCommandsStart
            // 
            this.textBox_MicroStationCommandsStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MicroStationCommandsStart.Location = new System.Drawing.Point(110, 3);
            this.textBox_MicroStationCommandsStart.Margin = new System.Windows.Forms.Padding(0);
            this.textBox_MicroStationCommandsStart.Name = "textBox_MicroStationCommandsStart";
            this.textBox_MicroStationCommandsStart.Size = new System.Drawing.Size(470, 20);
            this.textBox_MicroStationCommandsStart.TabIndex = 6;
            this.textBox_MicroStationCommandsStart.TextChanged += new System.EventHandler(this.textBox_MicroStationCommandsStart_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_OutputParameter, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox_InputParameter, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 607);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Variants);
            this.panel1.Controls.Add(this.button_back);
            this.panel1.Controls.Add(this.comboBox_Variants);
            this.panel1.Controls.Add(this.button_SaveVariant);
            this.panel1.Controls.Add(this.button_DeleteVariant);
            this.panel1.Controls.Add(this.button_NewVariant);
            this.panel1.Controls.Add(this.checkBox_Logfile);
            this.panel1.Controls.Add(this.checkBox_Report);
            this.panel1.Controls.Add(this.checkBox_CommandFile);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 51);
            this.panel1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 26);
            // 
            // editFileToolStripMenuItem
            // 
            this.editFileToolStripMenuItem.Name = "editFileToolStripMenuItem";
            this.editFileToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.editFileToolStripMenuItem.Text = "Datei bearbeiten";
            this.editFileToolStripMenuItem.Click += new System.EventHandler(this.editFileToolStripMenuItem_Click);
            // 
            // FormProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 607);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 601);
            this.Name = "FormProperties";
            this.Text = "norlera Eigenschaften";
            this.Resize += new System.EventHandler(this.Form_Resize);
            this.groupBox_InputParameter.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tabControl_ParameterSeparation.ResumeLayout(false);
            this.tabPage_Separator.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.tabPage_Columns.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_columnOrientedParameters)).EndInit();
            this.tabPage_GSI.ResumeLayout(false);
            this.groupBox_OutputParameter.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
