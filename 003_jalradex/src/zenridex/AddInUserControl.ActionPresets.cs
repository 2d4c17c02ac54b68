/*
 * Handles the action presets of this control. Choosing a preset in comboBox_tag_CHANGE_VARI splits
 * its Zusatz string at commas and applies the parts to the action list, the scope radio buttons,
 * the checkbox, the text box, the combo box and the field list. button_MACRO_Click runs each
 * preset named in the selected first-column cells of dataGridView_Aktionen, in grid order. For
 * each one it sets SelectedIndex, which raises the change handler when the index actually changes,
 * and then calls PunkteSachdatenAendern(false). The up and down buttons move one grid row to
 * change that order.
 */
using System;
using System.Windows.Forms;

namespace zenridex
{
    public partial class AddInUserControl : System.Windows.Forms.UserControl
    {
#region Control Evennts
        private void comboBox_tag_CHANGE_VARI_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboboxItem cbi = (ComboboxItem)comboBox_tag_CHANGE_VARI.Items[comboBox_tag_CHANGE_VARI.SelectedIndex];
            string s = cbi.Text;
            string zusatz = cbi.Zusatz;

            // The part's position decides its meaning: 0 is an action name, 1 is the scope, 2 is
            // the checkbox, 3 is OPTION1, 4 is OPTION2, and later parts are [field]=bool. For
            // example, Move,MARK,True,OPTION1="abc",OPTION2=5,[Punktnummer]=True selects Move,
            // checks radioButton_mark and checkBox_New, sets the text box to abc and the combo box
            // to 5, and selects the Punktnummer field.
            string[] zusa = zusatz.Split(',');

            for (int a = 0; a < zusa.Length; a++)
            {
                string val = zusa[a];
                if (a == 0)
                {
                    for (int i = 0; i < listView_ActionWhat.Items.Count; i++)
                    {
                        // Matching ignores case. Matching items are selected; all other items are
                        // deselected.
                        listView_ActionWhat.Items[i].Selected = (listView_ActionWhat.Items[i].Text.ToUpper() == val.ToUpper());
                    }
                }


                //'---------------------------------------------- Mark
                if (a == 1)
                {
                   
                    // Values other than MARK or ALL leave both radio buttons as they were.
                    switch (val.ToUpper())
                    {
                        case "MARK":
                            radioButton_mark.Checked = true;
                            break;
                        case "ALL":
                            radioButton_all.Checked = true;
                            break;
                    }
                }
                //'---------------------------------------------- CheckBox
                if (a == 2)
                {
                    // Any value other than TRUE, ignoring case, clears the checkbox.
                    checkBox_New.Checked = (val.ToUpper() == "TRUE");
                }




                //'---------------------------------------------- TextBox
                if (a == 3)
                {
                    string[] zusaOption = val.Split('=');

                    // Only the first '=' splits the text, so OPTION1="a=b" gives the text box a=b.
                    // Every leading and trailing quote is trimmed off. The check on
                    // zusaOption.Length is true exactly when pos is not negative.
                    int pos = val.IndexOf("=");
                    string zusaOptiontext = pos >= 0 ? val.Substring(0, pos) : val;/*text*/
                    string zusaOptionOption = pos >= 0 ? val.Substring(pos + 1) : "";/*option*/
                    if (zusaOption.Length > 1)
                    {
                        if (zusaOptiontext.ToUpper() == "OPTION1")
                        {
                            textBox_New.Text = zusaOptionOption.TrimStart('"').TrimEnd('"');
                        }
                        else
                        {
                            // A key other than OPTION1, or a part with no '=', empties the text
                            // box.
                            textBox_New.Text = "";
                        }
                    }
                    else
                    {
                        textBox_New.Text = "";
                    }
                }


                //'---------------------------------------------- ComboBox
                if (a == 4)
                {
                    // This part splits at every '=', so OPTION2=x=y puts only x into the combo
                    // box. A missing or different key empties it.
                    string[] zusaOption = val.Split('=');

                    if (zusaOption.Length > 1)
                    {
                        if (zusaOption[0].ToUpper() == "OPTION2")
                        {
                            comboBox_New.Text = zusaOption[1];
                        }
                        else
                        {
                            comboBox_New.Text = "";
                        }
                    }
                    else
                    {
                        comboBox_New.Text = "";
                    }
                }

                //'---------------------------------------------- Änderungen[x]='True'
                if (a > 4)
                {
                    // Each part from the sixth on sets one field. [Punktnummer]=True selects the
                    // matching item, ignoring case, and any other value deselects it. Items that
                    // are not named keep their current selection.
                    string[] zusaOption = val.Split('=');

                    if (zusaOption.Length > 1)
                    {
                        // den ersten (zusaOption(0)) zwischen []  herausfiltern Bsp.: [Punktnummer]
                        if (zusaOption[0].StartsWith("[") && zusaOption[0].EndsWith("]"))
                        {
                            // The name inside the brackets is trimmed, and an empty name such as [
                            // ] is skipped.
                            string Inalte = zusaOption[0].TrimStart('[').TrimEnd(']').Trim();
                            if (Inalte != "")
                            {
                                for (int i = 0; i < listView_AktionFields.Items.Count; i++)
                                {
                                    if (listView_AktionFields.Items[i].Text.ToUpper() == Inalte.ToUpper())
                                    {
                                        listView_AktionFields.Items[i].Selected = (zusaOption[1].ToUpper() == "TRUE");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void button_MACRO_Click(object sender, System.EventArgs e)
        {
            string errormeldung = "";

            // The key-in is sent once, before any preset runs.
            peldabex.SendKeyin("mark");

            string gebraucht = "";
            for (int k = 0; k < dataGridView_Aktionen.Rows.Count; k++)
            {
                // Only selected cells in the first column count. Rows are walked from the top
                // down, so their order in the grid is the order in which the presets run.
                if (dataGridView_Aktionen.Rows[k].Cells[0].Selected)
                {
                    string wert = dataGridView_Aktionen.Rows[k].Cells[0].Value.ToString();
                    for (int l = 0; l < this.comboBox_tag_CHANGE_VARI.Items.Count; l++)
                    {
                        string beschreibung = (string)this.comboBox_tag_CHANGE_VARI.Items[l].ToString();
                        // The cell text must equal the item's ToString exactly, including case.
                        if (wert == beschreibung)
                        {
                            gebraucht = gebraucht + wert + "\n";
                            // Selecting the item loads that preset's settings into the controls
                            // through the change handler, and this must happen before the call
                            // below reads them.
                            this.comboBox_tag_CHANGE_VARI.SelectedIndex = l;
                            errormeldung = errormeldung + PunkteSachdatenAendern(false) + "\n";
                        }
                    }
                }
            }
            // The message lists the names of the presets that ran, one per line.
            MessageBox.Show("Ausgeführt wurden:\n" + gebraucht + "\nResultate in Nachrichtenzentrale" + "\nRückgängig machen mit \"undo mark\"", ProgramData.ProgramName, MessageBoxButtons.OK);
        }

        private void button_aktionUp_Click(object sender, System.EventArgs e)
        {
            // dataGridViewLineDown moves the row toward index 0, so on screen the row goes up.
            dataGridViewLineDown(this.dataGridView_Aktionen);
        }

        //' #### Zeile in der DataGridView verschieben ###
        private void dataGridViewLineDown(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.SelectedCells.Count > 0)
                {
                    //' erste ausgewähle Zeile 
                    int OldPos = dataGridView.SelectedCells[0].OwningRow.Index;


               
                    // This moves the row of SelectedCells[0] only, even when several cells are
                    // selected. A row already at index 0 stays where it is.
                    if (OldPos > 0)
                    {
                        //' Spalte der ausgewählten Zelle
                        int SelKolumn = dataGridView.SelectedCells[0].OwningColumn.Index;

                        DataGridViewRowCollection rows = dataGridView.Rows;
                        DataGridViewRow row = rows[OldPos];
                        // The row is removed and then inserted one place earlier. For example, a
                        // row at 3 ends up at 2.
                        rows.Remove(row);
                        rows.Insert(OldPos -1, row);


                        // The selection is set again on the moved row, in the same column, so that
                        // repeated clicks keep moving the same row.
                        dataGridView.ClearSelection();
                        dataGridView.Rows[OldPos -1].Cells[SelKolumn].Selected = true;
                    }
                }
                }
            catch { }
        }


        private void button_aktionDown_Click(object sender, System.EventArgs e)
        {
            // dataGridViewLineUp moves the row toward the end of the grid, so on screen the row
            // goes down.
            dataGridViewLineUp(this.dataGridView_Aktionen);
        }


            //' #### Zeile in der DataGridView verschieben ###
            private void dataGridViewLineUp(DataGridView dataGridView)
        {
            try
            {
                if (dataGridView.SelectedCells.Count > 0)
                {
                    //' erste ausgewähle Zeile 
                    int OldPos = dataGridView.SelectedCells[0].OwningRow.Index;
                   

                    // The last row cannot move. With 5 rows, the row at index 4 stays and the row
                    // at index 2 moves to 3.
                    if (OldPos < dataGridView.Rows.Count -1)
                    {
                        //' Spalte der ausgewählten Zelle
                        int SelKolumn = dataGridView.SelectedCells[0].OwningColumn.Index;

                        DataGridViewRowCollection rows = dataGridView.Rows;
                        DataGridViewRow row = rows[OldPos];
                        rows.Remove(row);
                        rows.Insert(OldPos + 1, row);

                        dataGridView.ClearSelection();
                        dataGridView.Rows[OldPos + 1].Cells[SelKolumn].Selected = true;
                    }
                }
            }
            catch { }

        }      


        #endregion Control Evennts




        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, and only if the designer created
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
