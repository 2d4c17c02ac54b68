/*
 * Collects the chosen data fields, the action and the new value from the form's controls, gathers
 * the matching point rows from the grid, optionally asks for confirmation and passes everything to
 * a four-argument Punkte_Aendern overload. The result is a semicolon-separated string: the number
 * of points first, then whatever that overload returned. PunkteSachdatenAendern shows this string
 * as a message, with lines in place of semicolons.
 */
using peldabex.Utilities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalradex
{
    public partial class AddInUserControl : UserControl
    {
        private string PunkteSachdatenAendern(bool askToStart)
        {
            string c = Punkte_Aendern(askToStart);
            string[] t = c.Split(';');
            // More than two parts, meaning the count plus at least two entries, is reported as an
            // error; "3;x" gives two parts and an Ok status. Early returns contain no semicolon,
            // so t[0] is then the whole text.
            if (t.Length > 2)
            {
                peldabex.Utilities.MessageHelper.ShowMessage("Punkte ändern: " + t[0] + " Punkte - Fehler siehe Details:", c.Replace(';', '\n'), false, peldabex.Enums.StatusEnum.Error);
            }
            else
            {
                peldabex.Utilities.MessageHelper.ShowMessage("Punkte ändern: " + t[0] + " Punkte", c.Replace(';', '\n'), false, peldabex.Enums.StatusEnum.Ok);
            }
            return c;
        }

        private string Punkte_Aendern(bool askToStart)
        {
            string s;
            string a;
            string p;
            int w;
            s = "";
            for (int i = 0; i < listView_AktionFields.Items.Count; i++)
            {
                if (listView_AktionFields.Items[i].Selected)
                {
                    // Selected field names are tab-joined; the trailing tab is trimmed below.
                    s = s + listView_AktionFields.Items[i].Text + "\t";
                }
            }
            s = s.TrimEnd('\t');
            if (s == "")
            {
                return "keine Sachdatenfelder gewählt";
            }
            a = "";
            for (int i = 0; i < listView_ActionWhat.Items.Count; i++)
            {
                if (listView_ActionWhat.Items[i].Selected)
                {
                    // Only the first selected action is used.
                    a = listView_ActionWhat.Items[i].Text;
                    break;
                }
            }
            if (a == "")
            {
                return "keine Aktion gewählt";
            }
            // Tab-separated parameter: text box text, check state as "TRUE" or "FALSE", combo
            // text.
            p = textBox_New.Text + "\t" + checkBox_New.Checked.ToString().ToUpper() + "\t" + comboBox_New.Text;
            // If no radio button is checked, w stays -1, so the overload adds no rows and returns
            // "0". A later checked button overrides an earlier one.
            w = -1;
            if (radioButton_all.Checked) { w = 0; }
            if (radioButton_mark.Checked) { w = 1; }
            if (radioButton_check.Checked) { w = 2; }
            return Punkte_Aendern(s, a, p, w, askToStart);
        }

        private string Punkte_Aendern(string fields, string action, string parameter, int whatInList, bool askToStart)
        {
            List<ipunktElement> AIPs = new List<ipunktElement>();

            // 0  alle
            // 1  selektierte
            // 2  markierte

            for (int i = 0; i < dataGridView_Points.RowCount; i++)
            {
                ipunktElement ip = (ipunktElement)dataGridView_Points.Rows[i].Tag;
                bool add = false;
                switch (whatInList)
                {
                    case 0:
                        add = true;
                        break;
                    case 1:
                        // A row counts only when it is both visible and selected.
                        if (dataGridView_Points.Rows[i].Visible)
                            add = dataGridView_Points.Rows[i].Selected;
                        break;

                    case 2:
                        // Only the selection state of the first cell counts here.
                        add = dataGridView_Points.Rows[i].Cells[0].Selected;
                        break;

                    default:
                        break;
                }
                if (add)
                {
                    AIPs.Add(ip);
                }
            }
            // This "0" has no count prefix.
            if (AIPs.Count == 0) return "0";

            if (askToStart)
            {
                string a = "";
                if (AIPs.Count == 1)
                {
                    a = "Soll der eine gewählte Punkt bearbeitet werden?";
                }
                else
                {
                    a = "Sollen die " + AIPs.Count.ToString() + " Punkte bearbeitet werden?";
                }

                // Declining returns an empty string, which the caller shows as an empty count.
                if (MessageBox.Show(a, ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return "";
            }

            // AIPs is passed by ref, so the counts used below are read from the list as that call
            // leaves it.
            string ret = Punkte_Aendern(fields, action, parameter, ref AIPs);

            // zur Fehlermeldung
            string[] tmp = ret.Split(';');

            if (ret.Contains("Abbruch"))
            {
                MessageBox.Show("Abbruch bei: " + tmp[0] + "\nvon\n" + AIPs.Count.ToString() + "\nPunkten", ProgramData.ProgramName, MessageBoxButtons.OK);
            }
            return (AIPs.Count.ToString() + ";" + ret);
        }
    }
}
