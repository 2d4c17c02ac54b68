/*
 * Provides a Windows Forms dialog that exports point data of the active design file to a text file
 * and loads and saves named export variants. The constructor lists the variants, proposes an
 * output path and loads variant 0 through varianteInFields, which parses the profile's stored
 * variant strings into the controls. activeSettingsFromDialogToStrings turns the controls back
 * into key/value pairs. ExportvarianteSpeichern writes those pairs into an INI section, and
 * ExportFile passes them as strings to the main dialog's PointsExportWith and writes the returned
 * lines. The add-in control is kept in a static field, and the chosen variant index is kept on the
 * global profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using static jalradex.Settings.SettingsManager;
using static jalradex.Settings.ProgramSettings;
using peldabex;
using peldabex.Extensions;
using peldabex.Utilities;
using peldabex.Enums;

namespace jalradex.Views
{
    /// <summary>
    /// Form that both edits export variants and runs the export. The upper row of
    /// tableLayoutPanel_Main holds the file, variant and action controls, and the lower row holds
    /// the settings area, which can be collapsed.
    /// </summary>
    public class ExportView : System.Windows.Forms.Form
    {
        // grundlegende Definitionen
        private static AddInUserControl _MainDialog;     // der Pointer zum MainDialog

        // Controls im Dialog
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row 0 is fixed at 250 pixels and row 1 holds the settings; showSettings switches row 1
        /// between 100 percent and absolute 0 to show or hide them.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox textBox_Exportdatei;
        private System.Windows.Forms.Button button_Exportdatei;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button button_SaveVariant;
        private System.Windows.Forms.ComboBox comboBox_Variante;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RadioButton radioButton_all;
        private System.Windows.Forms.RadioButton radioButton_sel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.CheckBox checkBox_exp_open;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button button_Eport;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label_variante;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_msg;

        /// <summary>
        /// Column 0 holds the point data choices and column 1 the title and fixed-column
        /// definitions; spaltenOnOff sets column 1 to 250 or 0 pixels wide.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Settings;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        /// <summary>
        /// Its selected index (0 space, 1 semicolon, 2 comma, as filled in varianteInFields) is
        /// what gets stored as position 3 of the variant string, not the character itself.
        /// </summary>
        private System.Windows.Forms.ListBox listBox_trz;
        private System.Windows.Forms.RadioButton radioButton_trz;
        private System.Windows.Forms.RadioButton radioButton_Spalten;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.Button button_liste_down;
        private System.Windows.Forms.Button button_liste_up;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private System.Windows.Forms.Button button_daten_down;
        private System.Windows.Forms.Button button_daten_up;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.RadioButton radioButton_List_and_Tags;
        private System.Windows.Forms.RadioButton radioButton_only_Tags;
        private System.Windows.Forms.RadioButton radioButton_only_List;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private System.Windows.Forms.RadioButton radioButton_Headline_Texts;
        private System.Windows.Forms.RadioButton radioButton_Headline_Char;
        private System.Windows.Forms.RadioButton radioButton_Headline_off;

        private System.Windows.Forms.CheckBox checkBox_p_zu_K;
        private System.Windows.Forms.CheckBox checkBox_in_Hochkomma;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_exp_Title;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Filled from the profile's Export_Spalten pairs as name, from-column, to-column; it is
        /// only displayed and is not read back when saving or exporting.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_expColums;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Single-column grid of point list columns; the selected rows, in their current order,
        /// form the '$' entry of a variant.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_Liste;
        private System.Windows.Forms.DataGridViewTextBoxColumn Spalte;
        /// <summary>
        /// Two columns, field name and prompt; every row with a name becomes a numbered entry of
        /// the variant, with its selection recorded as '+' or '-'.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView_Daten;
        private System.Windows.Forms.DataGridViewTextBoxColumn Feld;
        private System.Windows.Forms.DataGridViewTextBoxColumn Beschreibung;
        /// <summary>
        /// Hidden in the designer and never checked by the loader, which maps stored value 2 to
        /// radioButton_sel; the saver still writes 2 when it is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_mark;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Button-style check box that shows or hides the settings area through showSettings.
        /// </summary>
        private CheckBox checkBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        /// <summary>
        /// Holds the long variant name, which becomes the key prefix of every entry written by
        /// activeSettingsFromDialogToStrings.
        /// </summary>
        private TextBox textBox_varName;
        private Label label_varname;
        private System.Windows.Forms.DataGridViewTextBoxColumn Var;
        private System.Windows.Forms.DataGridViewTextBoxColumn von;
        private System.Windows.Forms.DataGridViewTextBoxColumn bis;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Label label7;
        private Label label8;
        private Button button_SaveVariantUser;


        /// <summary>
        /// Builds the controls, keeps the add-in control for ExportFile, and shows variant 0 with
        /// the settings area closed.
        /// </summary>
        public ExportView(AddInUserControl addInUserControl)                                          //  \\\\\\\\\\ INITIALIZE
        {
            //
            // Initialisierungen
            //
            InitializeComponent();
            _MainDialog = addInUserControl;

            // The column-definition column starts collapsed; varianteInFields may widen it again
            // through spaltenOnOff if the variant uses fixed columns.
            tableLayoutPanel_Settings.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
            tableLayoutPanel_Settings.ColumnStyles[1].Width = 0;

            // Felder Dialog füllen

            ExportViewFillinFields(Program.Data.CurrentSettingsProfile);
            // Index 0 is loaded while the combo box has no selection yet, so the first stored
            // variant is what the dialog shows initially.
            varianteInFields(Program.Data.CurrentSettingsProfile, 0);

            // Set after varianteInFields, so it overrides the 750 or 500 width that spaltenOnOff
            // may have applied while loading.
            this.Width = 600;
            // Collapses row 1 and sets the form height to row 0's height of 250 pixels.
            showSettings(false);

            return;
        }
        /// <summary>
        /// Lists the stored variant names in the combo box and proposes an output file next to the
        /// active design file with the same base name and a .txt extension; for example plan.dgn
        /// gives plan.txt in the same folder.
        /// </summary>
        private void ExportViewFillinFields(ProgramSettingsProfile currentSettingsProfile)          //  \\\\\\\\\\ Fill FIELDS Dialog
        {
            comboBox_Variante.Items.Clear();

            foreach (string item in currentSettingsProfile.exportVarianten)
            {
                comboBox_Variante.Items.Add(item);
            }

            string dName = System.IO.Path.GetDirectoryName(Active.DesignFile.FullName);
            string dataName = System.IO.Path.GetFileNameWithoutExtension(Active.DesignFile.FullName);

            string outFile = dName + @"\" + dataName + ".txt";        // Voschlag
            textBox_Exportdatei.Text = outFile;

            return;
        }

#pragma warning disable S107, S3776

        /// <summary>
        /// Loads one export variant into the controls. It resets the separator list, fills the
        /// field grid from the tag set and the column grid from Export_Spalten, then scans
        /// exportVarianteValues for entries whose second '='-separated part equals the variant name
        /// at the given index. The first such entry supplies the long name and the nine
        /// comma-separated settings. Entries whose key is that name plus '#', '$' or a two-digit
        /// number supply the title, the selected list columns and the field rows.
        /// </summary>
        private void varianteInFields(ProgramSettingsProfile currentSettingsProfile, int exportVariantenIndex)                   //  \\\\\\\\\\ VariantenData in FORM
        {
            // The index is written to the global current profile rather than the parameter;
            // button_Eport_Click reads it back from there for ExportFile.
            Program.Data.CurrentSettingsProfile.exportVariantenIndex = exportVariantenIndex;

            int selIndex = 0;
            listBox_trz.Items.Clear();
            // The order of these three items defines the stored separator index: 0 space, 1
            // semicolon, 2 comma.
            listBox_trz.Items.Add("   Leerzeichen");
            listBox_trz.Items.Add(" ; Semikolon");
            listBox_trz.Items.Add(" , Komma");

            // die Sachdaten des Punkt-Taggs
            dataGridView_Daten.Rows.Clear();

            // Fields of the configured tag set are the default content; if the variant stores its
            // own numbered field rows, this content is cleared again further down.
            Bentley.Interop.MicroStationDGN.TagSet tagset = IPunktUtilities.getTagSetfromCurrentSettings();
            if (tagset != null)
            {
                foreach (Bentley.Interop.MicroStationDGN.TagDefinition tagDef in tagset.TagDefinitions)
                {
                    dataGridView_Daten.Rows.Add(tagDef.Name);
                    dataGridView_Daten.Rows[dataGridView_Daten.Rows.Count - 1].Cells[1].Value = tagDef.Prompt;

                    DataGridViewRow dgvr = new DataGridViewRow();
                    dgvr.SetValues(tagDef.Name, tagDef.Prompt);
                    dataGridView_Daten.Rows.Add(dgvr);
                }
                dataGridView_Daten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }

            // die Spaltenangaben
            dataGridView_expColums.Rows.Clear();

            // Each value is expected as 'from,to'. For example, key A with value 1,8 gives the row
            // A, 1, 8, while a value without a comma is skipped.
            foreach (KeyValuePair<string, string> entry in currentSettingsProfile.Export_Spalten)
            {
                string[] por = entry.Value.Split(',');

                if (por.Length > 1)
                {
                    object[] rowVal = new object[] { entry.Key, por[0], por[1] };
                    dataGridView_expColums.Rows.Add(rowVal);
                }
            }


            // die vorbesetzten Variablen
            string exportVariantenPrefix = "";
            // With no variants the name stays empty, so only entries whose second part is empty
            // match below.
            if (currentSettingsProfile.exportVarianten.Length > 0)
            {
                exportVariantenPrefix = currentSettingsProfile.exportVarianten[exportVariantenIndex];
            }

            string export_Var_End = "";
            // True until the first matching entry has been read as the main settings entry.
            bool todo_once = true;
            selIndex = 0;

            // Ensures the tag-set rows are dropped only once, before the first stored field row,
            // so that later field rows accumulate.
            bool datenCleared = false;


            foreach (string item in currentSettingsProfile.exportVarianteValues)
            {
                // The split is on every '='. rk[1] is the variant name, rk[2] the key and rk[3]
                // the value, which ends at the next '='.
                var rk = item.Split('=');

                // Entries without any '=' are ignored.
                if (rk.Length <= 1)
                {
                    continue;
                }

                if (rk[1] != exportVariantenPrefix)
                {
                    continue;
                }

                // The first entry of the variant, whatever its key, is read as the main settings
                // entry; its key becomes the name that the '#', '$' and numbered keys below are
                // compared against.
                if (todo_once)
                {
                    export_Var_End = rk[2];

                    // Positions match the string built by activeSettingsFromDialogToStrings. For
                    // example, '0,2,0,1,1,0,0,0,csv,' selects list only, text headlines, all
                    // points, semicolon, decimal comma, no quotes, no auto-open, separator mode
                    // and extension csv. The trailing empty element has no case and is ignored.
                    string[] por = rk[3].Split(',');

                    for (int i = 0; i < por.Length; i++)
                    {
                        int j;


                        switch (i)
                        {
                            case 0:
                                // For positions 0 to 2, values outside 0 to 2 leave the current
                                // radio button unchanged.
                                j = por[i].cc_ToInt();
                                switch (j)
                                {
                                    case 0:
                                        radioButton_only_List.Checked = true;
                                        break;

                                    case 1:
                                        radioButton_only_Tags.Checked = true;
                                        break;

                                    case 2:
                                        radioButton_List_and_Tags.Checked = true;
                                        break;
                                }
                                break;

                            case 1:
                                j = por[i].cc_ToInt();
                                switch (j)
                                {
                                    case 0:
                                        radioButton_Headline_off.Checked = true;
                                        break;

                                    case 1:
                                        radioButton_Headline_Char.Checked = true;
                                        break;

                                    case 2:
                                        radioButton_Headline_Texts.Checked = true;
                                        break;
                                }
                                break;

                            case 2:
                                j = por[i].cc_ToInt();
                                switch (j)
                                {
                                    case 0:
                                        radioButton_all.Checked = true;
                                        break;
                                    case 1:
                                        radioButton_sel.Checked = true;
                                        break;
                                    // Value 2, written when the hidden radioButton_mark is
                                    // checked, also selects radioButton_sel.
                                    case 2:
                                        radioButton_sel.Checked = true;
                                        break;
                                }
                                break;

                            case 3:
                                // The stored index is assigned directly to the three-item list.
                                listBox_trz.SelectedIndex = por[i].cc_ToInt();
                                break;

                            case 4:
                                checkBox_p_zu_K.Checked = por[i] == "1";
                                break;

                            case 5:
                                checkBox_in_Hochkomma.Checked = por[i] == "1";
                                break;

                            case 6:
                                checkBox_exp_open.Checked = por[i] == "1";
                                break;

                            case 7:
                                // Setting Checked raises radioButton_Spalten_CheckedChanged only
                                // when the value changes; the explicit spaltenOnOff call below
                                // also covers the case where it stays the same.
                                radioButton_Spalten.Checked = por[i] == "1";

                                // Unchecking one radio button does not check another, so separator
                                // mode is selected explicitly.
                                if (!radioButton_Spalten.Checked)
                                {
                                    radioButton_trz.Checked = true;
                                }

                                spaltenOnOff(radioButton_Spalten.Checked);

                                break;
                            case 8:
                                // Only the extension of the current path is replaced. For example,
                                // plan.txt with stored 'csv' or '.csv' becomes plan.csv in the
                                // same folder, and an empty stored extension keeps the path.
                                if (textBox_Exportdatei.Text != "")
                                {
                                    string newExportFile = textBox_Exportdatei.Text;
                                    string _extension = por[i];
                                    _extension = _extension.Replace(".", "");

                                    if (_extension != "")
                                    {
                                        string _directoryName_ = System.IO.Path.GetDirectoryName(newExportFile);
                                        string _filename_ = System.IO.Path.GetFileNameWithoutExtension(newExportFile);
                                        newExportFile = _directoryName_ + @"\" + _filename_ + "." + _extension;
                                        textBox_Exportdatei.Text = newExportFile;
                                    }
                                }

                                break;

                        }

                    }
                    todo_once = false;
                }


                // These keys are the long name plus one suffix character: '#' for the title line
                // and '$' for the list columns.
                if (rk[2] == export_Var_End + "#")
                {
                    string titleString = rk[3];
                    textBox_exp_Title.Text = titleString;
                }



                if (rk[2] == export_Var_End + "$")
                {
                    // Compared in upper case, so column names match regardless of case.
                    string[] por = rk[3].ToUpper().Split(',');

                    // The list grid is rebuilt from the profile's listColums only when the variant
                    // has a '$' entry; otherwise it keeps the rows it already had.
                    dataGridView_Liste.Rows.Clear();

                    foreach (string item2 in currentSettingsProfile.listColums)
                    {
                        int rownr = dataGridView_Liste.Rows.Add(item2.ToString());

                        if (por.Contains(item2.ToUpper()))
                        {
                            dataGridView_Liste.Rows[rownr].Selected = true;
                        }
                    }

                    int k = dataGridView_Liste.SelectedRows.Count;
                }



                // Two extra characters identify a field row key from Name00 to Name99, as written
                // with i.ToString("00"); the one-character '#' and '$' keys never match here.
                if (rk[2].Length == export_Var_End.Length + 2)
                {
                    if (!datenCleared)
                    {
                        dataGridView_Daten.Rows.Clear();
                        datenCleared = true;
                    }

                    // The long name is removed and the remaining digits go to cc_ToInt; for
                    // example, key Name07 with long name Name leaves 07.
                    selIndex = rk[2].Replace(export_Var_End, "").cc_ToInt();

                    // A trailing '+' marks a row that was selected when it was saved, and a '-'
                    // marks one that was not.
                    bool selRw = rk[3].EndsWith("+");

                    // The value has the form [field][prompt]+, and the joining brackets become a
                    // tab so it splits into '[field' and 'prompt]+'. For example,
                    // [PNR][Punktnummer]- gives PNR and Punktnummer, unselected. Every ']', '+'
                    // and '-' in the second part is removed, not only the trailing flag.
                    string[] por = (rk[3].Replace("][", "\t")).Split('\t');

                    string String1 = por[0].Replace("[", "");
                    string String2 = por[1].Replace("]", "").Replace("+", "").Replace("-", "");

                    DataGridViewRow dgvr = new DataGridViewRow();

                    // CreateCells gives the new row one cell per grid column before the values are
                    // set.
                    dgvr.CreateCells(dataGridView_Daten);

                    dgvr.Cells[0].Value = String1;
                    dgvr.Cells[1].Value = String2;

                    dataGridView_Daten.Rows.Add(dgvr);
                    // Selection is applied after Add, once the row belongs to the grid.
                    dgvr.Selected = selRw;

                    if (selIndex == 25)
                    {
                        todo_once = true;
                    }
                }

            }

            // Shows the long name from the main entry, or an empty text when no entry matched.
            textBox_varName.Text = export_Var_End;

            return;
        }
#pragma warning restore S107, S3776


        /// <summary>
        /// Keeps the column layout in step with the radio button whenever the user switches mode.
        /// </summary>
        private void radioButton_Spalten_CheckedChanged(object sender, EventArgs e)           //  \\\\\\\\\\ Spalten
        {
            spaltenOnOff(radioButton_Spalten.Checked);
        }
        /// <summary>
        /// Fixed-column mode widens column 1 to 250 pixels, disables the separator list and makes
        /// the form 750 wide; separator mode collapses the column, enables the list and makes the
        /// form 500 wide.
        /// </summary>
        private void spaltenOnOff(bool on)                                                    //  \\\\\\\\\\ Spalten
        {
            tableLayoutPanel_Settings.ColumnStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;

            if (on)
            {
                tableLayoutPanel_Settings.ColumnStyles[1].Width = 250;
                listBox_trz.Enabled = false;
                this.Width = 750;
            }
            else
            {
                tableLayoutPanel_Settings.ColumnStyles[1].Width = 0;
                listBox_trz.Enabled = true;
                this.Width = 500;
            }
        }


        /// <summary>
        /// Reloads the controls for the chosen variant; the index is also stored on the profile for
        /// the export.
        /// </summary>
        private void comboBox_Variante_SelectedIndexChanged(object sender, EventArgs e)  //  \\\\\\\\\\ NEW VARIANTE
        {
            varianteInFields(Program.Data.CurrentSettingsProfile, comboBox_Variante.SelectedIndex);

            return;
        }

        /// <summary>
        /// Moves the row of the first selected cell one place up by removing and reinserting it,
        /// then reselects the same column in the moved row; row 0 stays where it is. Row order is
        /// the order in which list columns are saved.
        /// </summary>
        private void button_liste_up_Click(object sender, EventArgs e)
        {
            if (dataGridView_Liste.SelectedCells.Count > 0)
            {
                int oldRow = dataGridView_Liste.SelectedCells[0].OwningRow.Index;
                if (oldRow > 0)
                {
                    int colNo = dataGridView_Liste.SelectedCells[0].OwningColumn.Index;


                    var rows = dataGridView_Liste.Rows;
                    var row = rows[oldRow];
                    rows.Remove(row);
                    rows.Insert(oldRow - 1, row);

                    dataGridView_Liste.ClearSelection();
                    dataGridView_Liste.Rows[oldRow - 1].Cells[colNo].Selected = true;
                }
            }
        }

        /// <summary>
        /// Same move one place down; the last row cannot move.
        /// </summary>
        private void button_liste_down_Click(object sender, EventArgs e)
        {
            if (dataGridView_Liste.SelectedCells.Count > 0)
            {
                int oldRow = dataGridView_Liste.SelectedCells[0].OwningRow.Index;
                if (oldRow < dataGridView_Liste.Rows.Count - 1)
                {
                    int colNo = dataGridView_Liste.SelectedCells[0].OwningColumn.Index;

                    var rows = dataGridView_Liste.Rows;
                    var row = rows[oldRow];
                    rows.Remove(row);
                    rows.Insert(oldRow + 1, row);

                    dataGridView_Liste.ClearSelection();
                    dataGridView_Liste.Rows[oldRow + 1].Cells[colNo].Selected = true;
                }
            }
        }

        /// <summary>
        /// Same move for the field grid, where the row position becomes the two-digit number in the
        /// saved key.
        /// </summary>
        private void button_daten_up_Click(object sender, EventArgs e)
        {
            if (dataGridView_Daten.SelectedCells.Count > 0)
            {
                int oldRow = dataGridView_Daten.SelectedCells[0].OwningRow.Index;
                if (oldRow > 0)
                {
                    int colNo = dataGridView_Daten.SelectedCells[0].OwningColumn.Index;


                    var rows = dataGridView_Daten.Rows;
                    var row = rows[oldRow];
                    rows.Remove(row);
                    rows.Insert(oldRow - 1, row);

                    dataGridView_Daten.ClearSelection();
                    dataGridView_Daten.Rows[oldRow - 1].Cells[colNo].Selected = true;
                }
            }
        }

        /// <summary>
        /// Moves the field row down one place unless it is already the last row.
        /// </summary>
        private void button_daten_down_Click(object sender, EventArgs e)
        {
            if (dataGridView_Daten.SelectedCells.Count > 0)
            {
                int oldRow = dataGridView_Daten.SelectedCells[0].OwningRow.Index;
                if (oldRow < dataGridView_Daten.Rows.Count - 1)
                {
                    int colNo = dataGridView_Daten.SelectedCells[0].OwningColumn.Index;

                    var rows = dataGridView_Daten.Rows;
                    var row = rows[oldRow];
                    rows.Remove(row);
                    rows.Insert(oldRow + 1, row);

                    dataGridView_Daten.ClearSelection();
                    dataGridView_Daten.Rows[oldRow + 1].Cells[colNo].Selected = true;
                }
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            punktdatenWelche();
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            punktdatenWelche();
        }
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            punktdatenWelche();
        }
        /// <summary>
        /// Shows the list grid, the field grid or both, following the point data radio buttons; the
        /// three checks run independently of each other.
        /// </summary>
        private void punktdatenWelche()
        {
            if (radioButton_only_List.Checked)
            {
                dataGridView_Liste.Visible = true;
                dataGridView_Daten.Visible = false;
            }

            if (radioButton_only_Tags.Checked)
            {
                dataGridView_Liste.Visible = false;
                dataGridView_Daten.Visible = true;
            }

            if (radioButton_List_and_Tags.Checked)
            {
                dataGridView_Liste.Visible = true;
                dataGridView_Daten.Visible = true;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            showSettings(checkBox1.Checked);
        }

        /// <summary>
        /// Open: row 1 takes the remaining space and the form is 750 high. Closed: row 1 is 0
        /// pixels and the form height becomes row 0's height, which is 250 from the designer.
        /// </summary>
        private void showSettings(bool on)
        {
            if (on)
            {
                tableLayoutPanel_Main.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent; ;
                tableLayoutPanel_Main.RowStyles[1].Height = 100;
                this.Height = 750;
            }
            else
            {
                tableLayoutPanel_Main.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute; ;
                tableLayoutPanel_Main.RowStyles[1].Height = 0;
                this.Height = (int)tableLayoutPanel_Main.RowStyles[0].Height;
            }
        }

        /// <summary>
        /// Saves into the main settings file.
        /// </summary>
        private void button_SaveVariant_Click(object sender, EventArgs e)
        {
            ExportvarianteSpeichern(false);
        }
        /// <summary>
        /// Saves into the user settings file.
        /// </summary>
        private void button_SaveVariantUser_Click(object sender, EventArgs e)
        {
            ExportvarianteSpeichern(true);
        }
        /// <summary>
        /// Writes the current dialog state as one INI section. The short name is the combo box
        /// selection, or its typed text when nothing is selected, so a new name creates a new
        /// variant. An existing name must be confirmed first. The section is cleared before
        /// writing, so old keys that are not written again are removed.
        /// </summary>
        private void ExportvarianteSpeichern(bool userIniOrMainIni)                           //  \\\\\\\\\\ Export soeicheren
        {
            //
            // Profiländerung incl. des Exportvariantennamens in der jalradex.ini abspeichern
            //
            // die ganze Familie der [Export_Vari"x"] finden und Überschreiben
            //
            // mögliche Benutzer-INI !
            //

            string programmName = Program.Data.CurrentSettingsProfile.ProfileName;
            string[] exportVari = Program.Data.CurrentSettingsProfile.exportVarianten;
            string exportVarName;

            // SelectedIndex is -1 when the user typed a name that is not in the list.
            if (comboBox_Variante.SelectedIndex < 0)
            {
                exportVarName = comboBox_Variante.Text;
            }
            else
            {
                exportVarName = comboBox_Variante.SelectedItem.ToString();
            }

            string exportVarNameLong = textBox_varName.Text;

            string extension = Path.GetExtension(textBox_Exportdatei.Text).Replace(".", "");

            bool overwrite = false;

            // The comparison ignores case, so Plan and PLAN count as the same variant.
            foreach (string item in exportVari)
            {
                if (item.ToUpper() == exportVarName.ToUpper())
                {
                    overwrite = true;
                    break;
                }
            }

            if (overwrite)
            {
                if (MessageBox.Show("Soll die vorhandene Variante \n\nKurzbezeichnung: \"" + exportVarName + "\"\nName: \"" + exportVarNameLong + "\"\n\nüberschrieben werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

            }


            // The section path is the profile name, then Export_Vari, then the short name, for
            // example Profil\Export_Vari\Plan; with an empty short name the section is
            // Profil\Export_Vari itself.
            string exportVario_Name = programmName + @"\Export_Vari";

            if (exportVarName != "")
            {
                exportVario_Name += @"\" + exportVarName;
            }

            string settingsFileName = ConfigurationHelper.ExpandConfigurationVariable(ProgramData.SettingsFileName);
            string userSettingsFileName = ConfigurationHelper.ExpandConfigurationVariable(ProgramData.UserSettingsFileName);

            // These are the same pairs that ExportFile uses, with the long name as key prefix and
            // the extension of the current output file.
            List<KeyValuePair<string, string>> stringIni = activeSettingsFromDialogToStrings(exportVarNameLong, extension);

            // true selects the user settings file and false the main settings file; both branches
            // clear the section and then set each key in list order.
            if (userIniOrMainIni)
            {
                cc_ini cc_ini = new cc_ini(ProgramData.ProgramName, userSettingsFileName, userini: true);
                cc_ini.ClearSection(exportVario_Name);

                foreach (var entry in stringIni)
                {
                    cc_ini.SetKey(exportVario_Name, entry.Key, entry.Value);
                }
            }
            else
            {
                cc_ini cc_ini = new cc_ini(ProgramData.ProgramName, settingsFileName, userini: true);

                cc_ini.ClearSection(exportVario_Name);

                foreach (var entry in stringIni)
                {
                    cc_ini.SetKey(exportVario_Name, entry.Key, entry.Value);
                }
            }

        }

        /// <summary>
        /// Serialises the dialog into key/value pairs. The long name maps to the nine
        /// comma-separated settings, the long name plus '#' to the title, and the long name plus
        /// '$' to the selected list columns. The long name plus a two-digit row number maps to each
        /// named field row. varianteInFields reads the same layout back.
        /// </summary>
        private List<KeyValuePair<string, string>> activeSettingsFromDialogToStrings(string varNameLong, string ext)
        {
            List<KeyValuePair<string, string>> stringIni = new List<KeyValuePair<string, string>>();

            KeyValuePair<string, string> entry = new KeyValuePair<string, string>();

            // 0,
            string listCount = "";
            // Each group appends a value only if one of its buttons is checked; with none checked,
            // all later positions shift by one.
            if (radioButton_only_List.Checked) { listCount += "0,"; }
            if (radioButton_only_Tags.Checked) { listCount += "1,"; }
            if (radioButton_List_and_Tags.Checked) { listCount += "2,"; }

            // 1,
            if (radioButton_Headline_off.Checked) { listCount += "0,"; }
            if (radioButton_Headline_Char.Checked) { listCount += "1,"; }
            if (radioButton_Headline_Texts.Checked) { listCount += "2,"; }

            // 2,
            if (radioButton_all.Checked) { listCount += "0,"; }
            if (radioButton_sel.Checked) { listCount += "1,"; }
            if (radioButton_mark.Checked) { listCount += "2,"; }

            // Stores the list index, or -1 when nothing is selected.
            listCount = listCount + listBox_trz.SelectedIndex.ToString() + ",";

            if (checkBox_p_zu_K.Checked) { listCount += "1,"; } else { listCount += "0,"; }
            if (checkBox_in_Hochkomma.Checked) { listCount += "1,"; } else { listCount += "0,"; }
            if (checkBox_exp_open.Checked) { listCount += "1,"; } else { listCount += "0,"; }

            if (radioButton_Spalten.Checked) { listCount += "1,"; } else { listCount += "0,"; }

            // 8,
            listCount = listCount + ext + ",";

            // Example: list only, text headlines, all points, semicolon, decimal comma on, the
            // rest off and extension csv give 0,2,0,1,1,0,0,0,csv, with a trailing comma.
            entry = new KeyValuePair<string, string>(varNameLong, listCount);
            stringIni.Add(entry);

            //  ind die Zeile 2
            entry = new KeyValuePair<string, string>(varNameLong + "#", textBox_exp_Title.Text);
            stringIni.Add(entry);

            // die Auswahl der Liste
            string exportListFelder = "";

            // Selected rows are taken in display order; for example, rows PNR, X, Y with PNR and Y
            // selected give PNR,Y once the trailing comma is trimmed.
            for (int i = 0; i < dataGridView_Liste.Rows.Count; i++)
            {
                if (dataGridView_Liste.Rows[i].Selected)
                {
                    if (dataGridView_Liste.Rows[i].Cells[0].Value != null)
                    {
                        exportListFelder += dataGridView_Liste.Rows[i].Cells[0].Value.ToString() + ",";
                    }
                    else
                    {
                        exportListFelder = exportListFelder ?? "";
                    }
                }
            }

            exportListFelder = exportListFelder.TrimEnd(',');

            entry = new KeyValuePair<string, string>(varNameLong + "$", exportListFelder);
            stringIni.Add(entry);

            // Keys use the grid row index, so rows without a field name leave gaps in the
            // numbering. For example, row 3 with long name Plan gives key Plan03 and value
            // [PNR][Punktnummer]+.
            for (int i = 0; i < dataGridView_Daten.RowCount; i++)
            {
                if (dataGridView_Daten.Rows[i].Cells[0].Value != null)
                {
                    string item1 = "";
                    if (dataGridView_Daten.Rows[i].Cells[0].Value != null) { item1 = dataGridView_Daten.Rows[i].Cells[0].Value.ToString(); };
                    string item2 = "";
                    if (dataGridView_Daten.Rows[i].Cells[1].Value != null) { item2 = dataGridView_Daten.Rows[i].Cells[1].Value.ToString(); };

                    string item = "[" + item1 + "][" + item2 + "]";

                    if (dataGridView_Daten.Rows[i].Selected)
                    {
                        item += "+";
                    }
                    else
                    {
                        item += "-";
                    }

                    entry = new KeyValuePair<string, string>(varNameLong + i.ToString("00"), item);
                    stringIni.Add(entry);
                }
            }

            return stringIni;


        }
        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the export with the dialog's current settings. An error message keeps the dialog
        /// open; otherwise the file is optionally opened with its associated program and the dialog
        /// closes.
        /// </summary>
        private void button_Eport_Click(object sender, EventArgs e)
        {
            //
            // Export mit den Einstellungen im Profil erstellen
            // die "Export_Varia_x"
            //

            bool onlySelected = (radioButton_sel.Checked);

            string exportMessage = ExportFile(onlySelected, textBox_Exportdatei.Text, Program.Data.CurrentSettingsProfile, Program.Data.CurrentSettingsProfile.exportVariantenIndex);

            // ExportFile signals failure only through this prefix.
            if (exportMessage.StartsWith("FEHLER: "))
            {
                MessageHelper.ShowMessage(exportMessage, " ", false, StatusEnum.Error);
                return;
            }

            if (checkBox_exp_open.Checked)
            {
                if (System.IO.File.Exists(textBox_Exportdatei.Text))
                {
                    try
                    {
                        // Process.Start on a file path opens it with the program registered for
                        // its extension.
                        Process.Start(textBox_Exportdatei.Text);
                    }
                    catch (Exception)
                    {
                        MessageHelper.ShowMessage("Datei: \"" + textBox_Exportdatei.Text + "\" konnte nicht geöffnet werden!", " ", false, StatusEnum.Error);
                    }
                }
            }

            this.Close();

            // Ende
        }

#pragma warning disable S136, S1643, S1066, S2583, S112, S3437

        /// <summary>
        /// Builds the variant entries from the current controls rather than the saved profile, so
        /// unsaved changes take effect. The pairs become key=value strings and go to
        /// PointsExportWith together with the variant names, the index and Export_Spalten. Each
        /// returned line is then written to outFile. Any exception becomes a message starting with
        /// FEHLER:, and success returns the line count, for example "12 Elemente exportiert".
        /// </summary>
        private string ExportFile(bool onlySelected, string outFile, ProgramSettingsProfile currentSettingsProfile, int exportVariantenIndex)
        {
            string retMessage = "";

            try
            {
                string[] exportVarianten = currentSettingsProfile.exportVarianten;
                string[] exportVarianteValues = currentSettingsProfile.exportVarianteValues;

                string exportVarNameLong = textBox_varName.Text;

                string extension = Path.GetExtension(outFile).Replace(".", "");



                List<KeyValuePair<string, string>> stringIni = activeSettingsFromDialogToStrings(exportVarNameLong, extension);


                List<string> strList = new List<string>();

                foreach (var item in stringIni)
                {
                    strList.Add(item.Key + "=" + item.Value);
                }


                // Only the local array is replaced; the profile's exportVarianteValues stays
                // unchanged.
                exportVarianteValues = strList.ToArray();


                KeyValuePair<string, string>[] export_Spalten = currentSettingsProfile.Export_Spalten;

                string[] exportArray = _MainDialog.PointsExportWith(exportVarianten, exportVariantenIndex, exportVarianteValues, export_Spalten, onlySelected);

                // StreamWriter creates outFile or overwrites it.
                using (StreamWriter wr = new StreamWriter(outFile))
                {
                    for (int i = 0; i < exportArray.Count(); i++)
                    {
                        string item = exportArray[i];

                        wr.WriteLine(item);
                        wr.Flush();
                    }

                    wr.Close();

                    retMessage = "" + exportArray.Count().ToString() + " Elemente exportiert";
                }
            }
            catch (Exception e)
            {
                return "FEHLER: " + e.Message;
            }


            return retMessage;
        }

#pragma warning restore
        /// <summary>
        /// Opens a save dialog in the current file's folder with a filter built from its extension;
        /// for example, .txt gives .TXT-Datei|*.txt, and no extension gives the CSV filter. The
        /// text box changes only when the user confirms.
        /// </summary>
        private void button_Exportdatei_Click(object sender, EventArgs e)
        {
            // die Namen der Exportdatei bestimmen
            string outFile = textBox_Exportdatei.Text;
            string ext = Path.GetExtension(outFile);
            string dir = Path.GetDirectoryName(outFile);

            // This local dialog hides the saveFileDialog1 field.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Title = Program.Data.ProgramTitle + " - Exportdatei wählen...";

            if (ext != "")
            {
                saveFileDialog1.Filter = ext.ToUpper() + "-Datei|*" + ext;
            }
            else
            {
                saveFileDialog1.Filter = "CSV-Datei|*.csv";
            }

            saveFileDialog1.InitialDirectory = dir;


            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBox_Exportdatei.Text = saveFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Releases the designer's component container, which holds toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Row 0 of tableLayoutPanel_Main is 250 pixels, the value showSettings
        /// uses as the closed height, and column 1 of tableLayoutPanel_Settings holds the title box
        /// and the column definitions that spaltenOnOff toggles. Event handlers are wired here,
        /// including the three point-data radio buttons to radioButton1_CheckedChanged through
        /// radioButton3_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel_Main = new TableLayoutPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel5 = new TableLayoutPanel();
            textBox_Exportdatei = new TextBox();
            button_Exportdatei = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            comboBox_Variante = new ComboBox();
            textBox_varName = new TextBox();
            button_SaveVariant = new Button();
            button_SaveVariantUser = new Button();
            tableLayoutPanel3 = new TableLayoutPanel();
            groupBox1 = new GroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            radioButton_mark = new RadioButton();
            radioButton_all = new RadioButton();
            radioButton_sel = new RadioButton();
            tableLayoutPanel6 = new TableLayoutPanel();
            checkBox_exp_open = new CheckBox();
            tableLayoutPanel7 = new TableLayoutPanel();
            button_Eport = new Button();
            checkBox1 = new CheckBox();
            button_cancel = new Button();
            label1 = new Label();
            label_msg = new Label();
            tableLayoutPanel19 = new TableLayoutPanel();
            label_variante = new Label();
            label_varname = new Label();
            label7 = new Label();
            label8 = new Label();
            tableLayoutPanel_Settings = new TableLayoutPanel();
            groupBox2 = new GroupBox();
            tableLayoutPanel8 = new TableLayoutPanel();
            tableLayoutPanel9 = new TableLayoutPanel();
            listBox_trz = new ListBox();
            radioButton_trz = new RadioButton();
            radioButton_Spalten = new RadioButton();
            tableLayoutPanel10 = new TableLayoutPanel();
            tableLayoutPanel13 = new TableLayoutPanel();
            groupBox3 = new GroupBox();
            tableLayoutPanel16 = new TableLayoutPanel();
            radioButton_List_and_Tags = new RadioButton();
            radioButton_only_Tags = new RadioButton();
            radioButton_only_List = new RadioButton();
            groupBox4 = new GroupBox();
            tableLayoutPanel17 = new TableLayoutPanel();
            radioButton_Headline_Texts = new RadioButton();
            radioButton_Headline_Char = new RadioButton();
            radioButton_Headline_off = new RadioButton();
            checkBox_p_zu_K = new CheckBox();
            checkBox_in_Hochkomma = new CheckBox();
            tableLayoutPanel12 = new TableLayoutPanel();
            tableLayoutPanel14 = new TableLayoutPanel();
            button_liste_down = new Button();
            button_liste_up = new Button();
            tableLayoutPanel15 = new TableLayoutPanel();
            button_daten_down = new Button();
            button_daten_up = new Button();
            tableLayoutPanel11 = new TableLayoutPanel();
            label2 = new Label();
            label3 = new Label();
            dataGridView_Liste = new DataGridView();
            Spalte = new DataGridViewTextBoxColumn();
            dataGridView_Daten = new DataGridView();
            Feld = new DataGridViewTextBoxColumn();
            Beschreibung = new DataGridViewTextBoxColumn();
            tableLayoutPanel18 = new TableLayoutPanel();
            label4 = new Label();
            textBox_exp_Title = new TextBox();
            label5 = new Label();
            dataGridView_expColums = new DataGridView();
            Var = new DataGridViewTextBoxColumn();
            von = new DataGridViewTextBoxColumn();
            bis = new DataGridViewTextBoxColumn();
            label6 = new Label();
            toolTip1 = new ToolTip(components);
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            tableLayoutPanel_Main.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel19.SuspendLayout();
            tableLayoutPanel_Settings.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            tableLayoutPanel10.SuspendLayout();
            tableLayoutPanel13.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel16.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel17.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            tableLayoutPanel14.SuspendLayout();
            tableLayoutPanel15.SuspendLayout();
            tableLayoutPanel11.SuspendLayout();
            ((ISupportInitialize)dataGridView_Liste).BeginInit();
            ((ISupportInitialize)dataGridView_Daten).BeginInit();
            tableLayoutPanel18.SuspendLayout();
            ((ISupportInitialize)dataGridView_expColums).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel_Main
            // 
            tableLayoutPanel_Main.ColumnCount = 1;
            tableLayoutPanel_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_Main.Controls.Add(tableLayoutPanel1, 0, 0);
            tableLayoutPanel_Main.Controls.Add(tableLayoutPanel_Settings, 0, 1);
            tableLayoutPanel_Main.Dock = DockStyle.Fill;
            tableLayoutPanel_Main.Location = new Point(0, 0);
            tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            tableLayoutPanel_Main.RowCount = 3;
            tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 250F));
            tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel_Main.Size = new Size(779, 655);
            tableLayoutPanel_Main.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel5, 0, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 4);
            tableLayoutPanel1.Controls.Add(label1, 0, 2);
            tableLayoutPanel1.Controls.Add(label_msg, 0, 5);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel19, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(773, 244);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel5.Controls.Add(textBox_Exportdatei, 0, 0);
            tableLayoutPanel5.Controls.Add(button_Exportdatei, 1, 0);
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new Point(0, 70);
            tableLayoutPanel5.Margin = new Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 1;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new Size(773, 30);
            tableLayoutPanel5.TabIndex = 3;
            // 
            // textBox_Exportdatei
            // 
            textBox_Exportdatei.Dock = DockStyle.Fill;
            textBox_Exportdatei.Location = new Point(3, 3);
            textBox_Exportdatei.Name = "textBox_Exportdatei";
            textBox_Exportdatei.Size = new Size(717, 20);
            textBox_Exportdatei.TabIndex = 0;
            // 
            // button_Exportdatei
            // 
            button_Exportdatei.Dock = DockStyle.Fill;
            button_Exportdatei.Location = new Point(726, 3);
            button_Exportdatei.Name = "button_Exportdatei";
            button_Exportdatei.Size = new Size(44, 24);
            button_Exportdatei.TabIndex = 1;
            button_Exportdatei.Text = "...";
            button_Exportdatei.UseVisualStyleBackColor = true;
            button_Exportdatei.Click += button_Exportdatei_Click;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 151F));
            tableLayoutPanel2.Controls.Add(comboBox_Variante, 0, 0);
            tableLayoutPanel2.Controls.Add(textBox_varName, 1, 0);
            tableLayoutPanel2.Controls.Add(button_SaveVariant, 2, 0);
            tableLayoutPanel2.Controls.Add(button_SaveVariantUser, 3, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 20);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(773, 30);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // comboBox_Variante
            // 
            comboBox_Variante.Dock = DockStyle.Fill;
            comboBox_Variante.FormattingEnabled = true;
            comboBox_Variante.Location = new Point(3, 3);
            comboBox_Variante.Name = "comboBox_Variante";
            comboBox_Variante.Size = new Size(230, 21);
            comboBox_Variante.TabIndex = 1;
            comboBox_Variante.SelectedIndexChanged += comboBox_Variante_SelectedIndexChanged;
            // 
            // textBox_varName
            // 
            textBox_varName.Dock = DockStyle.Fill;
            textBox_varName.Location = new Point(239, 3);
            textBox_varName.Name = "textBox_varName";
            textBox_varName.Size = new Size(230, 20);
            textBox_varName.TabIndex = 2;
            // 
            // button_SaveVariant
            // 
            button_SaveVariant.Location = new Point(475, 3);
            button_SaveVariant.Name = "button_SaveVariant";
            button_SaveVariant.Size = new Size(94, 24);
            button_SaveVariant.TabIndex = 0;
            button_SaveVariant.Text = "Speichern";
            button_SaveVariant.UseVisualStyleBackColor = true;
            button_SaveVariant.Click += button_SaveVariant_Click;
            // 
            // button_SaveVariantUser
            // 
            button_SaveVariantUser.Location = new Point(625, 3);
            button_SaveVariantUser.Name = "button_SaveVariantUser";
            button_SaveVariantUser.Size = new Size(94, 24);
            button_SaveVariantUser.TabIndex = 0;
            button_SaveVariantUser.Text = "Speichern";
            button_SaveVariantUser.UseVisualStyleBackColor = true;
            button_SaveVariantUser.Click += button_SaveVariantUser_Click;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel3.Controls.Add(tableLayoutPanel6, 1, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 103);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(767, 94);
            tableLayoutPanel3.TabIndex = 4;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanel4);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(144, 88);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Punkte zum Export:";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(radioButton_mark, 0, 2);
            tableLayoutPanel4.Controls.Add(radioButton_all, 0, 0);
            tableLayoutPanel4.Controls.Add(radioButton_sel, 0, 1);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new Point(3, 16);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 3;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel4.Size = new Size(138, 69);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // radioButton_mark
            // 
            radioButton_mark.AutoSize = true;
            radioButton_mark.Dock = DockStyle.Fill;
            radioButton_mark.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_mark.ForeColor = Color.Red;
            radioButton_mark.Location = new Point(3, 49);
            radioButton_mark.Name = "radioButton_mark";
            radioButton_mark.Size = new Size(132, 17);
            radioButton_mark.TabIndex = 2;
            radioButton_mark.TabStop = true;
            radioButton_mark.Text = "die markierten";
            radioButton_mark.UseVisualStyleBackColor = true;
            radioButton_mark.Visible = false;
            // 
            // radioButton_all
            // 
            radioButton_all.AutoSize = true;
            radioButton_all.Dock = DockStyle.Fill;
            radioButton_all.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_all.Location = new Point(3, 3);
            radioButton_all.Name = "radioButton_all";
            radioButton_all.Size = new Size(132, 17);
            radioButton_all.TabIndex = 0;
            radioButton_all.TabStop = true;
            radioButton_all.Text = "alle Punkte";
            toolTip1.SetToolTip(radioButton_all, "alle Punkte der Liste");
            radioButton_all.UseVisualStyleBackColor = true;
            // 
            // radioButton_sel
            // 
            radioButton_sel.AutoSize = true;
            radioButton_sel.Dock = DockStyle.Fill;
            radioButton_sel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_sel.Location = new Point(3, 26);
            radioButton_sel.Name = "radioButton_sel";
            radioButton_sel.Size = new Size(132, 17);
            radioButton_sel.TabIndex = 1;
            radioButton_sel.TabStop = true;
            radioButton_sel.Text = "die gewählten";
            toolTip1.SetToolTip(radioButton_sel, "nur die gewählten der Liste");
            radioButton_sel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.Controls.Add(checkBox_exp_open, 0, 0);
            tableLayoutPanel6.Controls.Add(tableLayoutPanel7, 0, 1);
            tableLayoutPanel6.Dock = DockStyle.Fill;
            tableLayoutPanel6.Location = new Point(150, 0);
            tableLayoutPanel6.Margin = new Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 2;
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.Size = new Size(617, 94);
            tableLayoutPanel6.TabIndex = 1;
            // 
            // checkBox_exp_open
            // 
            checkBox_exp_open.AutoSize = true;
            checkBox_exp_open.Dock = DockStyle.Fill;
            checkBox_exp_open.Location = new Point(3, 3);
            checkBox_exp_open.Name = "checkBox_exp_open";
            checkBox_exp_open.Size = new Size(611, 34);
            checkBox_exp_open.TabIndex = 0;
            checkBox_exp_open.Text = "Exportdatei nach Export öffnen";
            toolTip1.SetToolTip(checkBox_exp_open, "nach dem Export wird die erzeugte Datei geöffnet");
            checkBox_exp_open.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.ColumnCount = 5;
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(button_Eport, 1, 0);
            tableLayoutPanel7.Controls.Add(checkBox1, 3, 0);
            tableLayoutPanel7.Controls.Add(button_cancel, 0, 0);
            tableLayoutPanel7.Dock = DockStyle.Fill;
            tableLayoutPanel7.Location = new Point(3, 43);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 1;
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.Size = new Size(611, 48);
            tableLayoutPanel7.TabIndex = 1;
            // 
            // button_Eport
            // 
            button_Eport.Dock = DockStyle.Fill;
            button_Eport.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button_Eport.Location = new Point(153, 3);
            button_Eport.Name = "button_Eport";
            button_Eport.Size = new Size(144, 42);
            button_Eport.TabIndex = 0;
            button_Eport.Text = "Export";
            button_Eport.UseVisualStyleBackColor = true;
            button_Eport.Click += button_Eport_Click;
            // 
            // checkBox1
            // 
            checkBox1.Appearance = Appearance.Button;
            checkBox1.AutoSize = true;
            checkBox1.Dock = DockStyle.Fill;
            checkBox1.Location = new Point(333, 3);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(94, 42);
            checkBox1.TabIndex = 2;
            checkBox1.Text = "Einstellungen\r\nvvv";
            checkBox1.TextAlign = ContentAlignment.MiddleCenter;
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // button_cancel
            // 
            button_cancel.Dock = DockStyle.Fill;
            button_cancel.Location = new Point(3, 3);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(144, 42);
            button_cancel.TabIndex = 1;
            button_cancel.Text = "Abbruch";
            button_cancel.UseVisualStyleBackColor = true;
            button_cancel.Click += button_cancel_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Bottom;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(3, 57);
            label1.Name = "label1";
            label1.Size = new Size(767, 13);
            label1.TabIndex = 6;
            label1.Text = "Exportdatei:";
            // 
            // label_msg
            // 
            label_msg.AutoSize = true;
            label_msg.Dock = DockStyle.Fill;
            label_msg.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_msg.Location = new Point(3, 200);
            label_msg.Name = "label_msg";
            label_msg.Size = new Size(767, 44);
            label_msg.TabIndex = 7;
            label_msg.Text = "...";
            label_msg.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel19
            // 
            tableLayoutPanel19.ColumnCount = 4;
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 151F));
            tableLayoutPanel19.Controls.Add(label_variante, 0, 0);
            tableLayoutPanel19.Controls.Add(label_varname, 1, 0);
            tableLayoutPanel19.Controls.Add(label7, 2, 0);
            tableLayoutPanel19.Controls.Add(label8, 3, 0);
            tableLayoutPanel19.Dock = DockStyle.Fill;
            tableLayoutPanel19.Location = new Point(0, 0);
            tableLayoutPanel19.Margin = new Padding(0);
            tableLayoutPanel19.Name = "tableLayoutPanel19";
            tableLayoutPanel19.RowCount = 1;
            tableLayoutPanel19.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel19.Size = new Size(773, 20);
            tableLayoutPanel19.TabIndex = 8;
            // 
            // label_variante
            // 
            label_variante.AutoSize = true;
            label_variante.Dock = DockStyle.Bottom;
            label_variante.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_variante.Location = new Point(3, 7);
            label_variante.Name = "label_variante";
            label_variante.Size = new Size(230, 13);
            label_variante.TabIndex = 5;
            label_variante.Text = "Exportvariante:";
            // 
            // label_varname
            // 
            label_varname.AutoSize = true;
            label_varname.Dock = DockStyle.Bottom;
            label_varname.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label_varname.Location = new Point(239, 7);
            label_varname.Name = "label_varname";
            label_varname.Size = new Size(230, 13);
            label_varname.TabIndex = 6;
            label_varname.Text = "Name:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = DockStyle.Bottom;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label7.Location = new Point(475, 7);
            label7.Name = "label7";
            label7.Size = new Size(144, 13);
            label7.TabIndex = 6;
            label7.Text = "in jalradex.ini:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Bottom;
            label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.Location = new Point(625, 7);
            label8.Name = "label8";
            label8.Size = new Size(145, 13);
            label8.TabIndex = 6;
            label8.Text = "in Benutzer.ini:";
            // 
            // tableLayoutPanel_Settings
            // 
            tableLayoutPanel_Settings.ColumnCount = 2;
            tableLayoutPanel_Settings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Settings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Settings.Controls.Add(groupBox2, 0, 0);
            tableLayoutPanel_Settings.Controls.Add(tableLayoutPanel18, 1, 0);
            tableLayoutPanel_Settings.Dock = DockStyle.Fill;
            tableLayoutPanel_Settings.Location = new Point(0, 250);
            tableLayoutPanel_Settings.Margin = new Padding(0);
            tableLayoutPanel_Settings.Name = "tableLayoutPanel_Settings";
            tableLayoutPanel_Settings.RowCount = 1;
            tableLayoutPanel_Settings.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel_Settings.Size = new Size(779, 385);
            tableLayoutPanel_Settings.TabIndex = 2;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(tableLayoutPanel8);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(3, 3);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(383, 379);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Wahl der zu exportierenden Punktdaten und Einstellungen:";
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.ColumnCount = 1;
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.Controls.Add(tableLayoutPanel9, 0, 0);
            tableLayoutPanel8.Controls.Add(tableLayoutPanel10, 0, 1);
            tableLayoutPanel8.Dock = DockStyle.Fill;
            tableLayoutPanel8.Location = new Point(3, 16);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 2;
            tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.Size = new Size(377, 360);
            tableLayoutPanel8.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            tableLayoutPanel9.ColumnCount = 3;
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel9.Controls.Add(listBox_trz, 1, 0);
            tableLayoutPanel9.Controls.Add(radioButton_trz, 0, 0);
            tableLayoutPanel9.Controls.Add(radioButton_Spalten, 2, 0);
            tableLayoutPanel9.Dock = DockStyle.Fill;
            tableLayoutPanel9.Location = new Point(3, 3);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            tableLayoutPanel9.RowCount = 1;
            tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel9.Size = new Size(371, 64);
            tableLayoutPanel9.TabIndex = 0;
            // 
            // listBox_trz
            // 
            listBox_trz.Dock = DockStyle.Fill;
            listBox_trz.FormattingEnabled = true;
            listBox_trz.Location = new Point(126, 3);
            listBox_trz.Name = "listBox_trz";
            listBox_trz.Size = new Size(117, 58);
            listBox_trz.TabIndex = 1;
            toolTip1.SetToolTip(listBox_trz, "das Trennzeichen");
            // 
            // radioButton_trz
            // 
            radioButton_trz.AutoSize = true;
            radioButton_trz.Checked = true;
            radioButton_trz.Dock = DockStyle.Right;
            radioButton_trz.Location = new Point(18, 3);
            radioButton_trz.Name = "radioButton_trz";
            radioButton_trz.Size = new Size(102, 58);
            radioButton_trz.TabIndex = 3;
            radioButton_trz.TabStop = true;
            radioButton_trz.Text = "Trennzeichen";
            toolTip1.SetToolTip(radioButton_trz, "Erzeugung einer Datei\r\nin der die Werte mit nebenstehendem Trennzeichen\r\ngetrennt sind");
            radioButton_trz.UseVisualStyleBackColor = true;
            // 
            // radioButton_Spalten
            // 
            radioButton_Spalten.AutoSize = true;
            radioButton_Spalten.Dock = DockStyle.Right;
            radioButton_Spalten.Location = new Point(249, 3);
            radioButton_Spalten.Name = "radioButton_Spalten";
            radioButton_Spalten.Size = new Size(119, 58);
            radioButton_Spalten.TabIndex = 4;
            radioButton_Spalten.Text = "oder in Spalten >";
            toolTip1.SetToolTip(radioButton_Spalten, "Erzeugung einer spaltenorientierten Datei");
            radioButton_Spalten.UseVisualStyleBackColor = true;
            radioButton_Spalten.CheckedChanged += radioButton_Spalten_CheckedChanged;
            // 
            // tableLayoutPanel10
            // 
            tableLayoutPanel10.ColumnCount = 3;
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel10.Controls.Add(tableLayoutPanel13, 2, 0);
            tableLayoutPanel10.Controls.Add(tableLayoutPanel12, 1, 0);
            tableLayoutPanel10.Controls.Add(tableLayoutPanel11, 0, 0);
            tableLayoutPanel10.Dock = DockStyle.Fill;
            tableLayoutPanel10.Location = new Point(3, 73);
            tableLayoutPanel10.Name = "tableLayoutPanel10";
            tableLayoutPanel10.RowCount = 1;
            tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel10.Size = new Size(371, 284);
            tableLayoutPanel10.TabIndex = 1;
            // 
            // tableLayoutPanel13
            // 
            tableLayoutPanel13.ColumnCount = 1;
            tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel13.Controls.Add(groupBox3, 0, 1);
            tableLayoutPanel13.Controls.Add(groupBox4, 0, 3);
            tableLayoutPanel13.Dock = DockStyle.Fill;
            tableLayoutPanel13.Location = new Point(206, 3);
            tableLayoutPanel13.Name = "tableLayoutPanel13";
            tableLayoutPanel13.RowCount = 4;
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 41.66667F));
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel13.RowStyles.Add(new RowStyle(SizeType.Percent, 58.33333F));
            tableLayoutPanel13.Size = new Size(162, 278);
            tableLayoutPanel13.TabIndex = 2;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tableLayoutPanel16);
            groupBox3.Location = new Point(3, 23);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(156, 93);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Punktdaten:";
            // 
            // tableLayoutPanel16
            // 
            tableLayoutPanel16.ColumnCount = 1;
            tableLayoutPanel16.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel16.Controls.Add(radioButton_List_and_Tags, 0, 2);
            tableLayoutPanel16.Controls.Add(radioButton_only_Tags, 0, 1);
            tableLayoutPanel16.Controls.Add(radioButton_only_List, 0, 0);
            tableLayoutPanel16.Dock = DockStyle.Fill;
            tableLayoutPanel16.Location = new Point(3, 16);
            tableLayoutPanel16.Name = "tableLayoutPanel16";
            tableLayoutPanel16.RowCount = 3;
            tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel16.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel16.Size = new Size(150, 74);
            tableLayoutPanel16.TabIndex = 0;
            // 
            // radioButton_List_and_Tags
            // 
            radioButton_List_and_Tags.AutoSize = true;
            radioButton_List_and_Tags.Dock = DockStyle.Fill;
            radioButton_List_and_Tags.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_List_and_Tags.Location = new Point(3, 51);
            radioButton_List_and_Tags.Name = "radioButton_List_and_Tags";
            radioButton_List_and_Tags.Size = new Size(144, 20);
            radioButton_List_and_Tags.TabIndex = 2;
            radioButton_List_and_Tags.Text = "Liste und Sachdaten";
            toolTip1.SetToolTip(radioButton_List_and_Tags, "es werden \r\ndie links gewählten Spalten aus der Punktliste \r\nund\r\ndie gewählten Felder der Sachdaten\r\nexportiert");
            radioButton_List_and_Tags.UseVisualStyleBackColor = true;
            radioButton_List_and_Tags.CheckedChanged += radioButton3_CheckedChanged;
            // 
            // radioButton_only_Tags
            // 
            radioButton_only_Tags.AutoSize = true;
            radioButton_only_Tags.Dock = DockStyle.Fill;
            radioButton_only_Tags.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_only_Tags.Location = new Point(3, 27);
            radioButton_only_Tags.Name = "radioButton_only_Tags";
            radioButton_only_Tags.Size = new Size(144, 18);
            radioButton_only_Tags.TabIndex = 1;
            radioButton_only_Tags.Text = "Sachdaten";
            toolTip1.SetToolTip(radioButton_only_Tags, "es werden nur die links gewählten\r\nSachdatenfelder derElemente exportiert");
            radioButton_only_Tags.UseVisualStyleBackColor = true;
            radioButton_only_Tags.CheckedChanged += radioButton2_CheckedChanged;
            // 
            // radioButton_only_List
            // 
            radioButton_only_List.AutoSize = true;
            radioButton_only_List.Checked = true;
            radioButton_only_List.Dock = DockStyle.Fill;
            radioButton_only_List.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_only_List.Location = new Point(3, 3);
            radioButton_only_List.Name = "radioButton_only_List";
            radioButton_only_List.Size = new Size(144, 18);
            radioButton_only_List.TabIndex = 0;
            radioButton_only_List.TabStop = true;
            radioButton_only_List.Text = "nur Liste";
            toolTip1.SetToolTip(radioButton_only_List, "es werden nur die links gewählten\r\nSpalten aus der Punktliste exportiert");
            radioButton_only_List.UseVisualStyleBackColor = true;
            radioButton_only_List.CheckedChanged += radioButton1_CheckedChanged;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(tableLayoutPanel17);
            groupBox4.Dock = DockStyle.Fill;
            groupBox4.Location = new Point(3, 142);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(156, 133);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "Kopfzeilen:";
            // 
            // tableLayoutPanel17
            // 
            tableLayoutPanel17.ColumnCount = 1;
            tableLayoutPanel17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel17.Controls.Add(radioButton_Headline_Texts, 0, 2);
            tableLayoutPanel17.Controls.Add(radioButton_Headline_Char, 0, 1);
            tableLayoutPanel17.Controls.Add(radioButton_Headline_off, 0, 0);
            tableLayoutPanel17.Controls.Add(checkBox_p_zu_K, 0, 3);
            tableLayoutPanel17.Controls.Add(checkBox_in_Hochkomma, 0, 4);
            tableLayoutPanel17.Dock = DockStyle.Fill;
            tableLayoutPanel17.Location = new Point(3, 16);
            tableLayoutPanel17.Name = "tableLayoutPanel17";
            tableLayoutPanel17.RowCount = 5;
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel17.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tableLayoutPanel17.Size = new Size(150, 114);
            tableLayoutPanel17.TabIndex = 1;
            // 
            // radioButton_Headline_Texts
            // 
            radioButton_Headline_Texts.AutoSize = true;
            radioButton_Headline_Texts.Checked = true;
            radioButton_Headline_Texts.Dock = DockStyle.Fill;
            radioButton_Headline_Texts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_Headline_Texts.Location = new Point(3, 47);
            radioButton_Headline_Texts.Name = "radioButton_Headline_Texts";
            radioButton_Headline_Texts.Size = new Size(144, 16);
            radioButton_Headline_Texts.TabIndex = 2;
            radioButton_Headline_Texts.TabStop = true;
            radioButton_Headline_Texts.Text = "Bezeichnungen als Kopf";
            toolTip1.SetToolTip(radioButton_Headline_Texts, "die Beschreibungen der Felder kommen in die Kopfzeile");
            radioButton_Headline_Texts.UseVisualStyleBackColor = true;
            // 
            // radioButton_Headline_Char
            // 
            radioButton_Headline_Char.AutoSize = true;
            radioButton_Headline_Char.Dock = DockStyle.Fill;
            radioButton_Headline_Char.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_Headline_Char.Location = new Point(3, 25);
            radioButton_Headline_Char.Name = "radioButton_Headline_Char";
            radioButton_Headline_Char.Size = new Size(144, 16);
            radioButton_Headline_Char.TabIndex = 1;
            radioButton_Headline_Char.Text = "Zeichen als Kopf (A,B,..)";
            toolTip1.SetToolTip(radioButton_Headline_Char, "die Kurzzeichen kommen in die Kopfzeile");
            radioButton_Headline_Char.UseVisualStyleBackColor = true;
            // 
            // radioButton_Headline_off
            // 
            radioButton_Headline_off.AutoSize = true;
            radioButton_Headline_off.Dock = DockStyle.Fill;
            radioButton_Headline_off.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            radioButton_Headline_off.Location = new Point(3, 3);
            radioButton_Headline_off.Name = "radioButton_Headline_off";
            radioButton_Headline_off.Size = new Size(144, 16);
            radioButton_Headline_off.TabIndex = 0;
            radioButton_Headline_off.Text = "keine Kopfzeile";
            toolTip1.SetToolTip(radioButton_Headline_off, "es wird keine Kopfzeile exportiert");
            radioButton_Headline_off.UseVisualStyleBackColor = true;
            // 
            // checkBox_p_zu_K
            // 
            checkBox_p_zu_K.AutoSize = true;
            checkBox_p_zu_K.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            checkBox_p_zu_K.Location = new Point(3, 69);
            checkBox_p_zu_K.Name = "checkBox_p_zu_K";
            checkBox_p_zu_K.Size = new Size(142, 16);
            checkBox_p_zu_K.TabIndex = 3;
            checkBox_p_zu_K.Text = "Dezimalpunkt zu Komma";
            toolTip1.SetToolTip(checkBox_p_zu_K, "der Dezimalpunkt bei den Koordinaten wird zum Komma\r\ndamit Excel besser klarkommt");
            checkBox_p_zu_K.UseVisualStyleBackColor = true;
            // 
            // checkBox_in_Hochkomma
            // 
            checkBox_in_Hochkomma.AutoSize = true;
            checkBox_in_Hochkomma.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            checkBox_in_Hochkomma.Location = new Point(3, 91);
            checkBox_in_Hochkomma.Name = "checkBox_in_Hochkomma";
            checkBox_in_Hochkomma.Size = new Size(141, 17);
            checkBox_in_Hochkomma.TabIndex = 4;
            checkBox_in_Hochkomma.Text = "Werte in \"\" einschließen";
            toolTip1.SetToolTip(checkBox_in_Hochkomma, "die Werte (außer (RHZW) werden in \"\" Zeichen eingeschlossen\r\ndamit Excel sie als Texte erkennt\r\n(und nicht aus 1.4 der 1.April wid ;)");
            checkBox_in_Hochkomma.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel12
            // 
            tableLayoutPanel12.ColumnCount = 1;
            tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel12.Controls.Add(tableLayoutPanel14, 0, 1);
            tableLayoutPanel12.Controls.Add(tableLayoutPanel15, 0, 3);
            tableLayoutPanel12.Dock = DockStyle.Fill;
            tableLayoutPanel12.Location = new Point(171, 3);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 5;
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel12.Size = new Size(29, 278);
            tableLayoutPanel12.TabIndex = 1;
            // 
            // tableLayoutPanel14
            // 
            tableLayoutPanel14.ColumnCount = 1;
            tableLayoutPanel14.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel14.Controls.Add(button_liste_down, 0, 1);
            tableLayoutPanel14.Controls.Add(button_liste_up, 0, 0);
            tableLayoutPanel14.Dock = DockStyle.Fill;
            tableLayoutPanel14.Location = new Point(0, 20);
            tableLayoutPanel14.Margin = new Padding(0);
            tableLayoutPanel14.Name = "tableLayoutPanel14";
            tableLayoutPanel14.RowCount = 2;
            tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel14.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel14.Size = new Size(29, 109);
            tableLayoutPanel14.TabIndex = 0;
            // 
            // button_liste_down
            // 
            button_liste_down.Dock = DockStyle.Fill;
            button_liste_down.Location = new Point(0, 54);
            button_liste_down.Margin = new Padding(0);
            button_liste_down.Name = "button_liste_down";
            button_liste_down.Size = new Size(29, 55);
            button_liste_down.TabIndex = 1;
            button_liste_down.Text = "v";
            toolTip1.SetToolTip(button_liste_down, "gewählte Spalte nach unten");
            button_liste_down.UseVisualStyleBackColor = true;
            button_liste_down.Click += button_liste_down_Click;
            // 
            // button_liste_up
            // 
            button_liste_up.Dock = DockStyle.Fill;
            button_liste_up.Location = new Point(0, 0);
            button_liste_up.Margin = new Padding(0);
            button_liste_up.Name = "button_liste_up";
            button_liste_up.Size = new Size(29, 54);
            button_liste_up.TabIndex = 0;
            button_liste_up.Text = "^";
            toolTip1.SetToolTip(button_liste_up, "gewählte Spalte nach oben");
            button_liste_up.UseVisualStyleBackColor = true;
            button_liste_up.Click += button_liste_up_Click;
            // 
            // tableLayoutPanel15
            // 
            tableLayoutPanel15.ColumnCount = 1;
            tableLayoutPanel15.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel15.Controls.Add(button_daten_down, 0, 1);
            tableLayoutPanel15.Controls.Add(button_daten_up, 0, 0);
            tableLayoutPanel15.Dock = DockStyle.Fill;
            tableLayoutPanel15.Location = new Point(0, 149);
            tableLayoutPanel15.Margin = new Padding(0);
            tableLayoutPanel15.Name = "tableLayoutPanel15";
            tableLayoutPanel15.RowCount = 2;
            tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel15.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel15.Size = new Size(29, 109);
            tableLayoutPanel15.TabIndex = 1;
            // 
            // button_daten_down
            // 
            button_daten_down.Dock = DockStyle.Fill;
            button_daten_down.Location = new Point(0, 54);
            button_daten_down.Margin = new Padding(0);
            button_daten_down.Name = "button_daten_down";
            button_daten_down.Size = new Size(29, 55);
            button_daten_down.TabIndex = 2;
            button_daten_down.Text = "v";
            toolTip1.SetToolTip(button_daten_down, "gewähltes Feld nach unten");
            button_daten_down.UseVisualStyleBackColor = true;
            button_daten_down.Click += button_daten_down_Click;
            // 
            // button_daten_up
            // 
            button_daten_up.Dock = DockStyle.Fill;
            button_daten_up.Location = new Point(0, 0);
            button_daten_up.Margin = new Padding(0);
            button_daten_up.Name = "button_daten_up";
            button_daten_up.Size = new Size(29, 54);
            button_daten_up.TabIndex = 1;
            button_daten_up.Text = "^";
            toolTip1.SetToolTip(button_daten_up, "gewähltes Feld nach oben");
            button_daten_up.UseVisualStyleBackColor = true;
            button_daten_up.Click += button_daten_up_Click;
            // 
            // tableLayoutPanel11
            // 
            tableLayoutPanel11.ColumnCount = 1;
            tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel11.Controls.Add(label2, 0, 0);
            tableLayoutPanel11.Controls.Add(label3, 0, 2);
            tableLayoutPanel11.Controls.Add(dataGridView_Liste, 0, 1);
            tableLayoutPanel11.Controls.Add(dataGridView_Daten, 0, 3);
            tableLayoutPanel11.Dock = DockStyle.Fill;
            tableLayoutPanel11.Location = new Point(3, 3);
            tableLayoutPanel11.Name = "tableLayoutPanel11";
            tableLayoutPanel11.RowCount = 4;
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 41.66667F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 58.33333F));
            tableLayoutPanel11.Size = new Size(162, 278);
            tableLayoutPanel11.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Bottom;
            label2.Location = new Point(3, 7);
            label2.Name = "label2";
            label2.Size = new Size(156, 13);
            label2.TabIndex = 0;
            label2.Text = "Werte aus der Liste:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Bottom;
            label3.Location = new Point(3, 126);
            label3.Name = "label3";
            label3.Size = new Size(156, 13);
            label3.TabIndex = 1;
            label3.Text = "Sachdaten der Punkte:";
            // 
            // dataGridView_Liste
            // 
            dataGridView_Liste.AllowUserToAddRows = false;
            dataGridView_Liste.AllowUserToDeleteRows = false;
            dataGridView_Liste.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_Liste.Columns.AddRange(new DataGridViewColumn[] { Spalte });
            dataGridView_Liste.Dock = DockStyle.Fill;
            dataGridView_Liste.Location = new Point(3, 23);
            dataGridView_Liste.Name = "dataGridView_Liste";
            dataGridView_Liste.RowHeadersVisible = false;
            dataGridView_Liste.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Liste.Size = new Size(156, 93);
            dataGridView_Liste.TabIndex = 4;
            toolTip1.SetToolTip(dataGridView_Liste, "die Werte der Punktliste");
            // 
            // Spalte
            // 
            Spalte.HeaderText = "Spalte";
            Spalte.Name = "Spalte";
            // 
            // dataGridView_Daten
            // 
            dataGridView_Daten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_Daten.Columns.AddRange(new DataGridViewColumn[] { Feld, Beschreibung });
            dataGridView_Daten.Dock = DockStyle.Fill;
            dataGridView_Daten.Location = new Point(3, 142);
            dataGridView_Daten.Name = "dataGridView_Daten";
            dataGridView_Daten.RowHeadersVisible = false;
            dataGridView_Daten.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Daten.Size = new Size(156, 133);
            dataGridView_Daten.TabIndex = 5;
            dataGridView_Daten.Tag = "die Werte der Sachdaten";
            // 
            // Feld
            // 
            Feld.HeaderText = "Feld";
            Feld.Name = "Feld";
            // 
            // Beschreibung
            // 
            Beschreibung.HeaderText = "Beschreibung";
            Beschreibung.Name = "Beschreibung";
            // 
            // tableLayoutPanel18
            // 
            tableLayoutPanel18.ColumnCount = 1;
            tableLayoutPanel18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel18.Controls.Add(label4, 0, 0);
            tableLayoutPanel18.Controls.Add(textBox_exp_Title, 0, 1);
            tableLayoutPanel18.Controls.Add(label5, 0, 2);
            tableLayoutPanel18.Controls.Add(dataGridView_expColums, 0, 3);
            tableLayoutPanel18.Controls.Add(label6, 0, 4);
            tableLayoutPanel18.Dock = DockStyle.Fill;
            tableLayoutPanel18.Location = new Point(392, 3);
            tableLayoutPanel18.Name = "tableLayoutPanel18";
            tableLayoutPanel18.RowCount = 5;
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel18.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel18.Size = new Size(384, 379);
            tableLayoutPanel18.TabIndex = 2;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Dock = DockStyle.Bottom;
            label4.Location = new Point(3, 7);
            label4.Name = "label4";
            label4.Size = new Size(378, 13);
            label4.TabIndex = 0;
            label4.Text = "Titelzeile:";
            // 
            // textBox_exp_Title
            // 
            textBox_exp_Title.Dock = DockStyle.Fill;
            textBox_exp_Title.Location = new Point(0, 20);
            textBox_exp_Title.Margin = new Padding(0);
            textBox_exp_Title.Name = "textBox_exp_Title";
            textBox_exp_Title.Size = new Size(384, 20);
            textBox_exp_Title.TabIndex = 1;
            toolTip1.SetToolTip(textBox_exp_Title, "erste Zeile in der Exportdatei\r\nein ? Zeien ergibt Spaltennummern 1234...\r\nKonfigurationsvariablen können benutzt werden.\r\nz.B.:\r\n$(_DGNFILE) für den Namen der DGN-Datei\r\n");
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = DockStyle.Bottom;
            label5.Location = new Point(3, 57);
            label5.Name = "label5";
            label5.Size = new Size(378, 13);
            label5.TabIndex = 2;
            label5.Text = "Felder und Spalten von bis:";
            // 
            // dataGridView_expColums
            // 
            dataGridView_expColums.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_expColums.Columns.AddRange(new DataGridViewColumn[] { Var, von, bis });
            dataGridView_expColums.Dock = DockStyle.Fill;
            dataGridView_expColums.Location = new Point(3, 73);
            dataGridView_expColums.Name = "dataGridView_expColums";
            dataGridView_expColums.RowHeadersVisible = false;
            dataGridView_expColums.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_expColums.Size = new Size(378, 253);
            dataGridView_expColums.TabIndex = 3;
            // 
            // Var
            // 
            Var.HeaderText = "Variable";
            Var.Name = "Var";
            // 
            // von
            // 
            von.HeaderText = "von Spalte";
            von.Name = "von";
            // 
            // bis
            // 
            bis.HeaderText = "bis Spalte";
            bis.Name = "bis";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(3, 329);
            label6.Name = "label6";
            label6.Size = new Size(296, 50);
            label6.TabIndex = 4;
            label6.Text = "Die Definition der Spalten erfolgt in der INI-Datei im Abschnitt:\r\n\r\n[Variante\\Export_Spalten]\r\n\r\nA=1,8\r\nN=10,17\r\nusw.";
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // ExportView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(779, 655);
            Controls.Add(tableLayoutPanel_Main);
            Name = "ExportView";
            Text = "ExportView";
            tableLayoutPanel_Main.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            tableLayoutPanel19.ResumeLayout(false);
            tableLayoutPanel19.PerformLayout();
            tableLayoutPanel_Settings.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            tableLayoutPanel10.ResumeLayout(false);
            tableLayoutPanel13.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            tableLayoutPanel16.ResumeLayout(false);
            tableLayoutPanel16.PerformLayout();
            groupBox4.ResumeLayout(false);
            tableLayoutPanel17.ResumeLayout(false);
            tableLayoutPanel17.PerformLayout();
            tableLayoutPanel12.ResumeLayout(false);
            tableLayoutPanel14.ResumeLayout(false);
            tableLayoutPanel15.ResumeLayout(false);
            tableLayoutPanel11.ResumeLayout(false);
            tableLayoutPanel11.PerformLayout();
            ((ISupportInitialize)dataGridView_Liste).EndInit();
            ((ISupportInitialize)dataGridView_Daten).EndInit();
            tableLayoutPanel18.ResumeLayout(false);
            tableLayoutPanel18.PerformLayout();
            ((ISupportInitialize)dataGridView_expColums).EndInit();
            ResumeLayout(false);
        }
    }
}
