/*
 * Event handlers for the add-in's user control, working in the active MicroStation model through
 * the Bentley COM interop. Choosing an entry in the action list shows, hides and relabels a shared
 * set of input controls, so one panel serves every tag-data action. Point workflows run through
 * dataGridView_Points: placing a new point (activating a cell by key-in, then starting a placement
 * command), searching, editing, and identifying points from the selection set or interactively.
 * Identification uses column 8 of the grid as a sort key, writing a zero-padded count plus the
 * constSelektiert marker into it and then sorting by it. Other handlers send a collected point
 * list to MicroStation as XY= key-ins, and copy values between element geometry and tag values in
 * both directions for the selected grid rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BE = Bentley.Interop.MicroStationDGN;

using ES = jalradex.Settings;
using EV = jalradex.Views;



using jalradex.Settings;

using peldabex;
using static peldabex.Active;

using peldabex.Utilities;
using peldabex.Extensions;
using peldabex.Utilities.COM;
using peldabex.Extensions.COM;

using cc_TS_AddIn_Locate_IPoint;
using cc_TS_AddIn_PlaceCell;
using System.CodeDom.Compiler;
using calmeno.NorvidexControls;

namespace jalradex
{
    public partial class AddInUserControl : UserControl
    {
        /// <summary>
        /// Looks up a named group by name in the given model. Any exception from the interop call
        /// becomes null, so callers must treat null as "not found or not readable" rather than
        /// expect an exception.
        /// </summary>
        private BE.NamedGroupElement GetNamedGroup(string groupName, BE.ModelReference modelReference)
        { 
            try
            {
                return modelReference.GetNamedGroup(groupName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Convenience overload that creates the named group with an empty description.
        /// </summary>
        private BE.NamedGroupElement CreateNamedGroup(string groupName, BE.ModelReference mr)
        {
            return CreateNamedGroup(groupName, "", mr);
        }
        /// <summary>
        /// Adds a new named group to the model. Any exception becomes null, so a failed creation
        /// and a rejected name both reach the caller only as a null result.
        /// </summary>
        private BE.NamedGroupElement CreateNamedGroup(string groupName, string description, BE.ModelReference mr)
        {
            try
            {
                return mr.AddNewNamedGroup(groupName, description);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region weitere Hilfsformeln und Abfragen
        /// <summary>
        /// returns the point number (String) PNumber increased by 1  (as a real String, not an Integer
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        private String Punkt_INC(String v)
        {
            // Parses the point number as a double, adds one and formats it back. For example, "12"
            // becomes "13". The result is always a numeric string, so any non-numeric part of the
            // input is not carried over.
            double zahl = v.cc_ToDouble();
            zahl += 1.0;
            return zahl.ToString();
        }

        /// <summary>
        /// rechnen
        /// </summary>
        /// <remarks>noch nicht implementiert!</remarks>
        /// <param name="formel"></param>
        /// <param name="Fehler"></param>
        /// <returns>0</returns>
        double rechnen(String formel, ref string Fehler)
        {
            Fehler = "rechnen ist noch nicht implementiert";
            return 0;
        }

        #endregion

        #region Events der GUI-Komponenten

        #region actionswhat.listview
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every optional input control is hidden first, and each case below turns back on only
        /// what its action needs. An empty selection leaves `what` as "", which matches no case, so
        /// all optional controls stay hidden.
        /// </summary>
        private void listView_ActionWhat_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox_New.Visible = false;
            label_new.Visible = false;
            checkBox_New.Visible = false;
            label_new_tipp.Visible = false;
            comboBox_New.Visible = false;

            // Only the first selected index is used, so with several items selected, the topmost
            // selected entry decides which inputs appear.
            System.Windows.Forms.ListView.SelectedIndexCollection s = listView_ActionWhat.SelectedIndices;
            string what = "";
            if (s.Count > 0)
            {
                what = listView_ActionWhat.Items[s[0]].Text;
            }
            ToolTip toolTip = new System.Windows.Forms.ToolTip();

            // The case labels must match the item texts of listView_ActionWhat exactly, including
            // spelling and case. Any other text falls through to default and shows no inputs.
            switch (what)
            {
                case "sichtbar":
                    label_new_tipp.Text = "die Sachdatenfelder werden sichtbar";
                    break;
                case "usichtbar":
                    label_new_tipp.Text = "die Sachdatenfelder werden unsichtbar";
                    break;
                case "auf aktuelle Ebene":
                    label_new_tipp.Text = "die Sachdatenfelder werden in die aktuelle Ebene verschoben";
                    break;
                case "auf aktuelle Farbe":
                    label_new_tipp.Text = "die Sachdatenfelder erhalten die aktuelle Farbe";
                    break;
                case "auf aktuelle Texteigenschaften":
                    label_new_tipp.Text = "die Sachdatenfelder erhalten die aktuellen Texteigenschaften: Font, Texthöhe, Textbreite, Ausrichtung";
                    break;
                // The copy-to-text action needs a prefix text and a choice between the active
                // attributes and the attributes of the tag element, so it shows the text box, its
                // label and the check box.
                case "zu Text kopieren":
                    label_new_tipp.Text = "die Sachdatenfelder werden zu Texten kopiert, diese können die Attribute behalten oder in den aktiven erstellt werden";
                    checkBox_New.Text = "in aktiven Attributen";
                    toolTip.SetToolTip(checkBox_New, "oder in den Attributen des Sachdatenelementes");
                    checkBox_New.Visible = true;
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Text vor dem Sachdatenwert:";
                    textBox_New.Text = "";
                    toolTip.SetToolTip(label_new, "der neue Text kommt in die gleiche Graphikgruppe\ngibt es eine benannte Gruppe für den Punkt, so wird der Text auch Mitglied der benannten Gruppe,\nKoordinaten werden gerundet");

                    break;
                // The new value may contain the variables $(_R) $(_H) $(_Z) $(_W) for the rounded
                // current coordinates. The check box switches between formula evaluation and plain
                // assignment.
                case "Wert ändern":
                    label_new_tipp.Text = "der Wert des Sachdatenfeldes kann geändert (überschrieben) werden, mögliche Variablen: $(_R) $(_H) $(_Z) $(_W) für die aktuellen Koordinaten (gerundet)";
                    checkBox_New.Text = "Formel Berechnung";
                    toolTip.SetToolTip(checkBox_New, "oder nur Wert zuweisen");

                    checkBox_New.Visible = true;
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Neuer Wert:";
                    textBox_New.Text = "";
                    toolTip.SetToolTip(label_new, "");

                    break;

                // Both rotate actions pre-fill the text box with the active angle. That angle is
                // stored in radians, converted to degrees and formatted with the "W" format.
                case "drehen UM Winkel":
                    label_new_tipp.Text = "die Sachdatenfelder werden um den angegebenen Winkel gedreht (Winkel in Grad - positiv ist gegen den Uhrzeiger)";
                    checkBox_New.Text = "Drehpunkt Bezugselement";
                    toolTip.SetToolTip(checkBox_New, "es wird um die \"Zelle\" gedreht");
                    checkBox_New.Visible = true;
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "drehen um:";
                    textBox_New.Text = MathUtilities.cc_Rad2Deg(Active.Settings.Angle).formatieren("W");
                    toolTip.SetToolTip(label_new, "");

                    break;
                case "drehen AUF Winkel":
                    label_new_tipp.Text = "die Sachdatenfelder werden auf den angegebenen Winkel gedreht (Winkel in Grad - positiv ist gegen den Uhrzeiger)";
                    checkBox_New.Text = "Drehpunkt Bezugselement";
                    toolTip.SetToolTip(checkBox_New, "es wird um die \"Zelle\" gedreht");
                    checkBox_New.Visible = true;
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "drehen auf:";
                    textBox_New.Text = MathUtilities.cc_Rad2Deg(Active.Settings.Angle).formatieren("W");
                    toolTip.SetToolTip(label_new, "");

                    break;
                // Moving straight onto the point needs no extra input, so only the texts are
                // cleared and every optional control stays hidden.
                case "verschieben zum Punkt":
                    label_new_tipp.Text = "die Sachdatenfelder werden direkt zum Punkt verschoben (kein Offset)";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Text = "";
                    textBox_New.Text = "";
                    toolTip.SetToolTip(label_new, "");

                    break;
                // The text box default "0.0,0.0,0.0" is a comma-separated x,y,z offset. The check
                // box asks for stacking, which applies only to fields that have content.
                case "verschieben mit Abstand zum Punkt":
                    label_new_tipp.Text = "die Sachdatenfelder werden zum Punkt verschoben - jedoch mit einem Offset, übereinander gestapelt werden nur Sachdaten mit einem Inhalt";
                    checkBox_New.Text = "untereinander stapeln";
                    toolTip.SetToolTip(checkBox_New, "");
                    checkBox_New.Visible = true;
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "verschieben zu Position vom Punkt:";
                    textBox_New.Text = "0.0,0.0,0.0";
                    toolTip.SetToolTip(label_new, "");

                    break;
                // The check box text is set here, but the check box is not made visible, so only
                // the offset text box and its label appear.
                case "verschieben um Abstand":
                    label_new_tipp.Text = "die Sachdatenfelder werden um einen Wert verschoben";
                    checkBox_New.Text = "untereinander stapeln";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "verschieben um:";
                    textBox_New.Text = "0.0,0.0,0.0";
                    toolTip.SetToolTip(label_new, "");

                    break;
                // The default "1.0,1.0,1.0" is an x,y,z scale triple, which leaves the size
                // unchanged until edited.
                case "skalieren um Faktor":
                    label_new_tipp.Text = "die Sachdatenfelder werden um einen Faktor skaliert";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "skalieren um:";
                    textBox_New.Text = "1.0,1.0,1.0";
                    toolTip.SetToolTip(label_new, "");

                    break;
                // The source-field choices are rebuilt each time from the item texts of
                // listView_AktionFields. An empty field list gives an empty combo box.
                case "Wert aus anderem Feld übernehmen":
                    label_new_tipp.Text = "die Sachdatenfelder erhalten den Wert eines anderen Feldes";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Wert übernehmen, aus dem Feld:";
                    comboBox_New.Items.Clear();
                    // liste mit den Sachdatennamen
                    {
                        for (int i = 0; i < listView_AktionFields.Items.Count; i++)
                        {
                            System.Windows.Forms.ListViewItem l = listView_AktionFields.Items[i];
                            comboBox_New.Items.Add(l.Text);
                        }
                        comboBox_New.Visible = true;
                        textBox_New.Text = "";
                        toolTip.SetToolTip(label_new, "");
                    }
                    break;
                // Search-and-replace takes the old text from the text box and the replacement from
                // the combo box. The combo box list is emptied, so the replacement is typed in.
                case "Wert suchen ersetzen":
                    label_new_tipp.Text = "die Sachdatenfelder werden um einen Wert verschoben";
                    checkBox_New.Text = "untereinander stapeln";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "alter Text:";
                    textBox_New.Text = "";
                    comboBox_New.Items.Clear();
                    comboBox_New.Text = "ersetzen mit...";
                    comboBox_New.Visible = true;
                    toolTip.SetToolTip(label_new, "");
                    break;
                case "Sachdatenelement auswählen":
                    label_new_tipp.Text = "das Sachdatenelement wird gewählt (um es mit MicroStation Befehlen zu bearbeiten)";
                    break;
                case "Linie zu Sachdatenelement zeichnen":
                    label_new_tipp.Text = "es wird eine Linie vom Punkt zum Sachdatenelement gezeichnet (in den aktuellen Eigenschaften)";
                    break;
                case "Wert multiplizieren":
                    label_new_tipp.Text = "der Wert wird mit dem eingegebene Faktor multipliziert";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Faktor zur Multiplikation:";
                    textBox_New.Text = "1";
                    toolTip.SetToolTip(label_new, "");
                    break;
                case "Wert addieren":
                    label_new_tipp.Text = "der Wert wird mit dem eingegebenen Wert addiert";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Wert zur Addition";
                    textBox_New.Text = "1";
                    toolTip.SetToolTip(label_new, "");
                    break;
                // The combo box is filled with the names of the tag-set variants from the current
                // settings profile, in their stored order.
                case "auf vordefinierte Attribute setzen":
                    label_new_tipp.Text = "Attribute setzen aus den Voreinstellungen der INI";
                    checkBox_New.Text = "";
                    toolTip.SetToolTip(checkBox_New, "");
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Attribute aus Voreinstellung:";
                    textBox_New.Text = "";
                    toolTip.SetToolTip(label_new, "");
                    comboBox_New.Items.Clear();
                    for (int i = 0; i < SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants.Count; i++)
                    {
                        comboBox_New.Items.Add(SettingsManager.Program.Data.CurrentSettingsProfile.tagSetVariants[i].Name);
                    }
                    comboBox_New.Visible = true;
                    toolTip.SetToolTip(comboBox_New, "Varianten aus INI-Datei");

                    break;
                // The text box takes the name of the other tag set, and the combo box takes the
                // field to copy from.
                case "Sachdatenwert aus anderem Satz übernehmen":
                    label_new_tipp.Text = "das Sachdatenfeld bekommt einen Wert aus einem anderen Satz";
                    checkBox_New.Text = "Sachdatenfeld:";
                    toolTip.SetToolTip(checkBox_New, "");
                    textBox_New.Visible = true;
                    toolTip.SetToolTip(textBox_New, "");
                    label_new.Visible = true;
                    label_new.Text = "Sachdatensatz:";
                    textBox_New.Text = "";
                    comboBox_New.Items.Clear();
                    comboBox_New.Text = "ersetzen mit Feld...";
                    comboBox_New.Visible = true;
                    toolTip.SetToolTip(label_new, "");
                    break;
                default: break;
            }

        }
        #endregion

        #region datagrid und points
        /// <summary>
        /// Menu entry that starts placing a new point.
        /// </summary>
        private void neuerPunktToolStripMenuItem_Click(object sender, EventArgs e)
        {
            punktNeu();
        }
        private void pktErsetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            punktErsetzen();
        }

        /// <summary>
        /// Returns the point panel to plain display mode. Row 0 of tableLayoutPanel7, which holds
        /// the edit buttons, is collapsed to zero height, and the colours that punktNeu and
        /// punktEditieren set are reset.
        /// </summary>
        public void punktAnzeigen()
        {
            textBox_R.Enabled = true;
            textBox_H.Enabled = true;
            textBox_Z.BackColor = SystemColors.Control;
            textBox_Z.Enabled = true;
            textBox_W.Enabled = true;

            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 0;

            groupBox_PoinData.BackColor = SystemColors.Control;
            tableLayoutPanel_PointData_Show(1);

        }

        /// <summary>
        /// Prepares placement of a new point. The green panel and locked R/H/W/N boxes mark the
        /// mode, and the cell is activated by key-in before the placement command starts.
        /// </summary>
        void punktNeu()
        {
            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 0;

            groupBox_PoinData.BackColor = Color.GreenYellow;
            tableLayoutPanel_PointData_Show(1);
            textBox_R.Enabled = false;
            textBox_H.Enabled = false;
            // In a 2D model no Z comes from the placement, so the Z box stays editable and turns
            // red. punktAnzeigen later resets this colour.
            if (Active.ModelReference.Is3D)
            {
                textBox_Z.Enabled = false;
            }
            else
            {
                textBox_Z.Enabled = true;
                textBox_Z.BackColor = Color.Red;
            }
            textBox_W.Enabled = false;
            textBox_N.Enabled = false;
            textBox_N.Text = "";
            string cel = SettingsManager.Program.Data.CurrentSettingsProfile.CEL;
            string cellib = SettingsManager.Program.Data.CurrentSettingsProfile.CELLIB;
            // An empty CEL setting skips cell activation completely. Otherwise "ac=" activates the
            // cell, and only if that fails is the library attached with "rc=" and activation tried
            // once more.
            if (cel != "")
            {
                if (peldabex.Utilities.COM.BentleyHelper.SendKeyin("ac=" + cel) != BE.MsdCommandResult.msdCommandResultSuccess) 
                {
                    if (peldabex.Utilities.COM.BentleyHelper.SendKeyin("rc=" + cellib) != BE.MsdCommandResult.msdCommandResultSuccess)
                    {
                        // If both attaching the library and activating the cell fail, the method
                        // returns before the placement command, so no point placement starts.
                        System.Windows.Forms.MessageBox.Show("FEHLER:\ndie Zelle: \"" + cel + "\" wurde nicht gefunden!\nDie Bibliothek ebenso: \"" + cellib + "\"",
                                                            ProgramData.ProgramName);
                        return;
                    }
                    else
                    {
                        if (peldabex.Utilities.COM.BentleyHelper.SendKeyin("ac=" + cel) != BE.MsdCommandResult.msdCommandResultSuccess)
                        {
                            System.Windows.Forms.MessageBox.Show("FEHLER:\ndie Zelle: \"" + cel + "\" wurde nicht gefunden!\nBibliothek: \"" + cellib + "\"",
                                                                ProgramData.ProgramName);
                            return;
                        }
                    }
                }
            }
            // An optional extra key-in from the profile runs after the cell is active and before
            // placement starts. Its result is not checked.
            if (SettingsManager.Program.Data.CurrentSettingsProfile.PKT_NEW_KEYIN != "")
            {
                peldabex.Utilities.COM.BentleyHelper.SendKeyin(SettingsManager.Program.Data.CurrentSettingsProfile.PKT_NEW_KEYIN);
            }



            // Starts the interactive cell placement and passes this control along with it.
            TS_PlaceCell.StartPlacementCommand(true, "", this);
        }


        void punktErsetzen()
        {
            System.Windows.Forms.MessageBox.Show("Funktion ist noch nicht implementiert!",
                                                ProgramData.ProgramName);

        }

        /// <summary>
        /// Clears the point details and the quick-search filter, then raises ActionStartScan to
        /// fill the grid. The ?. operator skips the call when no handler is attached.
        /// </summary>
        void punkteSuchen()
        {
            pointDataClear();
            label_Point.Text = "";
            textBox_Point.Text = "";

            ActionStartScan?.Invoke();


            // After the scan, the first row is scrolled into view and made current, but only if
            // the grid has rows. Indexing row 0 of an empty grid would throw.
            if (dataGridView_Points.Rows.Count > 0)
            {
                dataGridView_Points.FirstDisplayedScrollingRowIndex = 0;
                dataGridView_Points.CurrentCell = dataGridView_Points[0, 0];
            }

            punktAnzeigen();


        }

        /// <summary>
        /// Switches to edit mode. Row 0 of tableLayoutPanel7 gets 30 pixels so the action button
        /// shows as "Speichern", and the second button is hidden. Every coordinate box and the N
        /// box become editable.
        /// </summary>
        void punktEditieren()
        {
            tableLayoutPanel7.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanel7.RowStyles[0].Height = 30;
            button_PointAction2.Visible = false;
            button_PointAction.Text = "Speichern";
            groupBox_PoinData.BackColor = Color.MistyRose;


            textBox_R.Enabled = true;
            textBox_H.Enabled = true;
            textBox_Z.Enabled = true;
            textBox_W.Enabled = true;
            textBox_N.Enabled = true;
            tableLayoutPanel_PointData_Show(1);
        }


        /// <summary>
        /// Before interactive identification, every row is deselected and the constSelektiert
        /// marker is removed from its column 8 text.
        /// </summary>
        private void punkteIdentifizieren()
        {
            // Zellen sollten alle erst mal deselektiert sein
            for (int i = 0; i < dataGridView_Points.RowCount; i++)
            {

                dataGridView_Points.Rows[i].Selected = false;


                String zahlenvorn = "";
                // A null cell value is treated as an empty string, so Replace never runs on null.
                if (dataGridView_Points[8, i].Value != null)
                {
                    zahlenvorn = dataGridView_Points[8, i].Value.ToString();
                }
                dataGridView_Points[8, i].Value = zahlenvorn.Replace(constSelektiert, "");

            }
            // The grid is sorted by column 8 in descending order before the locate command starts.
            dataGridView_Points.Sort(dataGridView_Points.Columns[8], ListSortDirection.Descending);

            // Starts the interactive locate command with its prompt text and passes this control
            // along with it.
            TS_Locate_IPoint.StartLocateCommand(true, "jalradex - iPunkt wählen", this);

        }
        /// <summary>
        /// Marks the grid row whose ID column equals the element's ID64 as identified. count is the
        /// running number of the hit and becomes a sortable prefix in column 8.
        /// </summary>
        public void Punkt_gefundenenPunktsetzen(Bentley.Interop.MicroStationDGN.Element element, int count)
        {
            // identifizierte Zelle hervorheben

            for (int i = 0; i < dataGridView_Points.RowCount; i++)
            {
                // The comparison is between the string forms of the ID cell and ID64. Rows with an
                // empty ID are skipped.
                if (dataGridView_Points.Rows[i].Cells["ID"].Value != null)
                {
                    if (dataGridView_Points.Rows[i].Cells["ID"].Value.ToString() == element.ID64.ToString())
                    {
                        try
                        {
                            String ausgeblendet = "";
                            // Zeile muss wieder sichtbar gemacht werden, falls sie vorher deselektiert wurde
                            if (dataGridView_Points.Rows[i].Visible == false)
                            {
                                dataGridView_Points.Rows[i].Visible = true;
                                ausgeblendet = " und eingeblendet";
                            }

                            // A row that is already selected is left alone, so identifying the
                            // same element twice writes no second prefix.
                            if (!dataGridView_Points.Rows[i].Selected)
                            {
                                dataGridView_Points.Rows[i].Selected = true;

                                // initial der selektierte Punkt wird an den Anfang gestellt, alle anderen selektierten Punkte werden hinten ran gehängt und 
                                // sind damit in der Liste ans Ende gesetzt.
                                if (count == 1)
                                {
                                    dataGridView_Points.CurrentCell = dataGridView_Points[0, i];
                                }

                                String zahlenvorn = "";
                                if (dataGridView_Points[8, i].Value != null)
                                {
                                    zahlenvorn = dataGridView_Points[8, i].Value.ToString();
                                }

                                // The count is padded to five digits so that text sorting matches
                                // number order. For example, 2 becomes "00002" and 10 becomes
                                // "00010", and "00002" sorts before "00010", whereas "2" would
                                // sort after "10".
                                dataGridView_Points[8, i].Value = count.ToString("00000").ToString() + " " + constSelektiert + ausgeblendet + zahlenvorn;
                            }
                        }
                        catch (Exception)
                        {
                            // Errors while setting visibility, selection or the current cell end
                            // the method here, so later rows are not checked and the final sort
                            // does not run.
                            MessageShow("Punkt identifizieren: der identifizierte Punkt konnte in der Liste nicht gefunden werden",
                                                "er ist eventl.ausgeblendet (durch Filter)!",
                                                 NorvidexStatusBar.MessageErrorLevel.Error);
                            return;
                        }

                    }
                }
            }

            // The ascending sort by column 8 orders the identified rows by their zero-padded
            // count.
            dataGridView_Points.Sort(dataGridView_Points.Columns[8], ListSortDirection.Ascending);

            // falls kein Filterstring gesetzt ist
            if (textBox_Point.Text == "" && dataGridView_Points.RowCount > 0)
            {
                dataGridView_Points.FirstDisplayedScrollingRowIndex = dataGridView_Points.RowCount - 1;
            }
        }
        #endregion

        #region listen handling
        private void punkteSammelnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            punkteSammeln();
        }

        /// <summary>
        /// Toggles the collecting column of tableLayoutPanel_Main between 200 pixels and 0. Any
        /// width other than exactly 200 counts as hidden and is set to 200.
        /// </summary>
        private void punkteSammeln()
        {

            tableLayoutPanel_Main.ColumnStyles[0].SizeType = SizeType.Absolute;
            if (tableLayoutPanel_Main.ColumnStyles[0].Width == 200)
            {
                tableLayoutPanel_Main.ColumnStyles[0].Width = 0;
            }
            else
            {
                tableLayoutPanel_Main.ColumnStyles[0].Width = 200;
            }


        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // Each item's Tag must hold an ipunktElement, since the cast has no check. Each stored
            // point is sent as an "XY=" key-in, with coordinates formatted by the profile's R, H
            // and Z formats and joined by commas.
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // gespeicherter Punkt aus der Liste
                ipunktElement ipele = (ipunktElement)listView1.Items[i].Tag;
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("XY=" + ipele.p.cc_ToString(
                    SettingsManager.Program.Data.CurrentSettingsProfile.Rformat,
                    SettingsManager.Program.Data.CurrentSettingsProfile.Hformat,
                    SettingsManager.Program.Data.CurrentSettingsProfile.Zformat, ","));
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            PunkteSachdatenAendern(true);
        }

        /// <summary>
        /// Removes the selected entries from the collected point list.
        /// </summary>
        private void button_delSelected_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                listView1.Items.Remove(item);
            }
        }

        private void button_delAll_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// The three flags choose the mode of punktKoordinatenSenden. Here only measure is set,
        /// while the area handler below sets only area, and CSV stays false in both.
        /// </summary>
        private void button_measure_Click(object sender, EventArgs e)
        {
            bool area = false;
            bool CSV = false;
            bool measure = true;
            punktKoordinatenSenden(area, CSV, measure);

        }

        private void button_area_Click(object sender, EventArgs e)
        {
            bool area = true;
            bool CSV = false;
            bool measure = false;
            punktKoordinatenSenden(area, CSV, measure);

        }

        /// <summary>
        /// For each selected grid row, the element's position and rotation are written into its R,
        /// H, Z and W values through the shared helper. The count in the message is the number of
        /// elements handled.
        /// </summary>
        private void button_rhz_dat_Click(object sender, EventArgs e)
        {
            ipunktElement[] ipeles = dataGridGetiPunktEles(dataGridView_Points.SelectedRows);
            for (int i = 0; i < ipeles.Length; i++)
            {
                ipunktElement item = ipeles[i];
                IPunktUtilities.pointSetTagValuesRHZWfromElement(ref item);
            }
            MessageShow("RHZ->Dat: " + ipeles.Count().ToString() + " Punkte behandelt");
        }

        /// <summary>
        /// Moves and rotates each selected element so that it matches its stored R, H, Z and W
        /// values. Its tags move by the same offset.
        /// </summary>
        private void button_dat_rhz_Click(object sender, EventArgs e)
        {
            ipunktElement[] ipeles = dataGridGetiPunktEles(dataGridView_Points.SelectedRows);
            for (int I = 0; I < ipeles.Length; I++)
            {
                ipunktElement item = ipeles[I];
                var origin = item.element.GetOrigin().Value;
                // W is stored in degrees. Dividing by 180/π gives radians, so W = 90 becomes about
                // 1.5708. The applied rotation is the difference from the current Z rotation.
                var newRotation = item.data.W / (180.0 / Math.PI);
                var currentRotation = item.element.GetRotationAboutZ();
                var rot = newRotation - currentRotation;

                BE.Point3d pointNew;

                // pointNew is an offset, not a position. For example, an origin at (100, 200) with
                // R = 105 and H = 198 gives (5, -2). A missing Z gives -origin.Z, which moves the
                // element to height 0.
                pointNew.X = item.data.R - origin.X;
                pointNew.Y = item.data.H - origin.Y;
                pointNew.Z = (item.data.Z == null) ? pointNew.Z = -origin.Z : (double)(item.data.Z - origin.Z);

                // A scale of 1 on every axis keeps the size, so only the rotation and the offset
                // change the element.
                var scale = new BE.Point3d()
                {
                    X = 1.0,
                    Y = 1.0,
                    Z = 1.0
                };
                IPunktUtilities.elementScaleRotateAndMove(item.element, rot, origin, pointNew, scale, false);

                bool hidden = false;
                // TagElements gleich mit verschieben
                foreach (BE.TagElement tag in item.element.GetTags())
                {
                    hidden = tag.IsHidden;
                    tag.SetPosition(tag.GetPosition().Add(pointNew));
                    tag.IsHidden = hidden;
                    tag.Rewrite();
                }

            }
            MessageShow("Dat->RHZ: " + ipeles.Count().ToString() + " Punkte behandelt");
          
        }

        #endregion

        /// <summary>
        /// The export dialog opens modally and only when the grid has rows. Otherwise a message is
        /// shown.
        /// </summary>
        private void punkteExportieren()
        {
            if (dataGridView_Points.RowCount > 0)
            {
                EV.ExportView expV = new EV.ExportView(this);
                expV.ShowDialog();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "keine Punkte in der Liste", ProgramData.ProgramName);
            }

        }
        #endregion

        #region MENU Button - Event

        #region Menü-Event Handling
        private void punkteExportierenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// If elements are selected, they are used instead of interactive picking. An element is a
        /// hit if it carries the profile's tag set, or if it is itself a tag element of that tag
        /// set.
        /// </summary>
        private void punkteIdentifizierenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (Active.ModelReference.AnyElementsSelected)
            {
                BE.ElementEnumerator elements = Active.ModelReference.GetSelectedElements();
                int zaehler = 0;

                while (elements.MoveNext())
                {
                    bool hit = false;
                    if (elements.Current.HasAnyTags)
                    {
                        if (elements.Current.HasTagSet(SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name))
                        {
                            hit = true;
                        }

                    }
                    if (elements.Current.Type == BE.MsdElementType.msdElementTypeTag)
                    {
                        // The tag set name is compared in upper case, so the match ignores case.
                        if (elements.Current.AsTagElement().TagSetName.ToUpper() == SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper())
                        {
                            hit = true;
                        }
                    }
                    if (hit)
                    {
                        // The counter grows for every hit, even when a tag element has no base
                        // element, so the numbers passed on can skip values.
                        zaehler = zaehler + 1;
                        if (elements.Current.Type == BE.MsdElementType.msdElementTypeTag)
                        {
                            // A selected tag is resolved to the element it belongs to, because the
                            // grid's ID column holds the IDs of base elements.
                            var base_ = elements.Current.AsTagElement().BaseElement;
                            if (base_ != null)
                            {
                                Punkt_gefundenenPunktsetzen(base_, zaehler);
                            }
                        }
                        else
                        {
                            Punkt_gefundenenPunktsetzen(elements.Current, zaehler);
                        }
                    }
                }
                // The count in the message is the number of selected rows after all hits, not the
                // counter value.
                MessageShow("" + dataGridView_Points.SelectedRows.Count.ToString() + " Punkte identifiziert, diese stehen am Ende der Liste");

            }
            else
            {
                // noch interaktiv identifizieren
                punkteIdentifizieren();
            }
        }



        /// <summary>
        /// Moves the current row of the point grid up through the shared helper. The down button
        /// below does the opposite.
        /// </summary>
        private void button_up_Click(object sender, EventArgs e)
        {
            dataGridViewLineUp(dataGridView_Points);
        }

        private void button_down_Click(object sender, EventArgs e)
        {
            dataGridViewLineDown(dataGridView_Points);
        }

        private void punkteExportierenToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            punkteExportieren();
        }

        private void punkteSuchenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punkteSuchen();
        }

        private void punktIdentifizierenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punkteIdentifizieren();
        }

        private void punktErsetzenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punktErsetzen();
        }

        private void punkteSammelninListeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            punkteSammeln();
        }

        private void punkteExportierenToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            punkteExportieren();
        }

        private void punkteEinlesenToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            punkteEinlesen();
        }


        #endregion

        private void punkteEinlesen()
        {
            System.Windows.Forms.MessageBox.Show("Funktion ist noch nicht implementiert!",
                                                ProgramData.ProgramName);

        }

        /// <summary>
        /// The tooltip text of label_Point serves as the quick-search state. "N" switches to "A",
        /// and anything else, including no tooltip yet, switches to "N".
        /// </summary>
        private void label_Point_DoubleClick(object sender, EventArgs e)
        {
            if (toolTip1.GetToolTip(label_Point) == "N")
            {
                set_QuickSearch("A");
            }
            else
            {

                set_QuickSearch("N");
            }
        }

        /// <summary>
        /// Stores the mode in the tooltip, shows it in the label, and checks the matching radio
        /// button, so all three stay in step.
        /// </summary>
        private void set_QuickSearch(string v)
        {
            toolTip1.SetToolTip(label_Point, v);
            label_Point.Text = v + " wird gezeigt";
            if (v == "A")
            {
                radioButton_A.Checked = true;
            }
            else
            {
                radioButton_N.Checked = true;
            }
        }

        #endregion

        private void button_toPoint1_Click(object sender, EventArgs e)
        {

        }

        private void button_toPoint2_Click(object sender, EventArgs e)
        {

        }

        private void button_toPoint3_Click(object sender, EventArgs e)
        {

        }

        private void button_Links1_Click(object sender, EventArgs e)
        {

        }

        private void button_Links2_Click(object sender, EventArgs e)
        {

        }

        private void button_Links3_Click(object sender, EventArgs e)
        {

        }
    }

}
