/*
 * Lets the point panel of this add-in control search, edit, export and delete survey points. Each
 * row of dataGridView_Points carries an ipunktElement in its Tag, and the boxes textBox_A to
 * textBox_Z mirror its data fields. Searching only hides and shows grid rows. Saving takes the
 * edited point from label_PointId.Tag, writes the box values into its data, tags, named group and
 * grid row, and can move or rotate the element. Export builds text lines from the grid rows using
 * a settings text, and deletion removes the selected points from both the model and the grid.
 */
using System;
using System.Collections.Generic;
using calmeno;
using calmeno.Dialogs;
using Bentley.Interop;
using Bentley.Interop.MicroStationDGN;
using Bentley.Windowing;
using System.Linq;
using System.Windows.Forms;
using static jalradex.Settings.SettingsManager;
using peldabex;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Utilities;
using peldabex.Utilities.COM;

#pragma warning disable
namespace jalradex
{
    /// <summary>
    /// Class for AddInControl "jalradex"
    /// </summary>
    public partial class AddInUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Empties all 26 field boxes A to Z. searchNumberOrCode calls it when a filter leaves no
        /// matching row, so the boxes do not keep showing a point that is no longer listed.
        /// </summary>
        private void pointDataClear()
        {
            textBox_A.Text = "";
            textBox_B.Text = "";
            textBox_C.Text = "";
            textBox_D.Text = "";
            textBox_E.Text = "";
            textBox_F.Text = "";
            textBox_G.Text = "";
            textBox_H.Text = "";
            textBox_I.Text = "";
            textBox_J.Text = "";
            textBox_K.Text = "";
            textBox_L.Text = "";
            textBox_M.Text = "";
            textBox_N.Text = "";
            textBox_O.Text = "";
            textBox_P.Text = "";
            textBox_Q.Text = "";
            textBox_R.Text = "";
            textBox_S.Text = "";
            textBox_T.Text = "";
            textBox_U.Text = "";
            textBox_V.Text = "";
            textBox_W.Text = "";
            textBox_X.Text = "";
            textBox_Y.Text = "";
            textBox_Z.Text = "";
        }

        /// <summary>
        /// Runs the search or the save, depending on the current caption of the shared action
        /// button.
        /// </summary>
        private void button_PointAction_Click(object sender, EventArgs e)
        {
            // The caption is compared in upper case, so "Suchen" and "SUCHEN" act alike. Any other
            // caption falls through the switch and does nothing.
            switch (button_PointAction.Text.ToUpper())
            {
                case "SUCHEN":
                    // Filters the whole grid against the boxes A to Z, one column per letter. Rows
                    // are only hidden or shown, never removed.
                    for (int i = 0; i < dataGridView_Points.Rows.Count; i++)
                    {
                        var UebereinStimmung = true;
                        // Every row is made visible first, so a row hidden by an earlier search
                        // comes back when it now matches.
                        dataGridView_Points.Rows[i].Visible = true;
                        // A non-empty box needs the cell of the same-lettered column to contain
                        // its text, compared in upper case. Empty boxes are skipped, so with all
                        // boxes empty every row stays visible. Example: box A "ab" keeps a row
                        // whose A cell is "XABY".
                        if (textBox_A.Text != "" && !dataGridView_Points.Rows[i].Cells["A"].Value.ToString().ToUpper().Contains(textBox_A.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_B.Text != "" && !dataGridView_Points.Rows[i].Cells["B"].Value.ToString().ToUpper().Contains(textBox_B.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_C.Text != "" && !dataGridView_Points.Rows[i].Cells["C"].Value.ToString().ToUpper().Contains(textBox_C.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_D.Text != "" && !dataGridView_Points.Rows[i].Cells["D"].Value.ToString().ToUpper().Contains(textBox_D.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_E.Text != "" && !dataGridView_Points.Rows[i].Cells["E"].Value.ToString().ToUpper().Contains(textBox_E.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_F.Text != "" && !dataGridView_Points.Rows[i].Cells["F"].Value.ToString().ToUpper().Contains(textBox_F.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_G.Text != "" && !dataGridView_Points.Rows[i].Cells["G"].Value.ToString().ToUpper().Contains(textBox_G.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_H.Text != "" && !dataGridView_Points.Rows[i].Cells["H"].Value.ToString().ToUpper().Contains(textBox_H.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_I.Text != "" && !dataGridView_Points.Rows[i].Cells["I"].Value.ToString().ToUpper().Contains(textBox_I.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_J.Text != "" && !dataGridView_Points.Rows[i].Cells["J"].Value.ToString().ToUpper().Contains(textBox_J.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_K.Text != "" && !dataGridView_Points.Rows[i].Cells["K"].Value.ToString().ToUpper().Contains(textBox_K.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_L.Text != "" && !dataGridView_Points.Rows[i].Cells["L"].Value.ToString().ToUpper().Contains(textBox_L.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_M.Text != "" && !dataGridView_Points.Rows[i].Cells["M"].Value.ToString().ToUpper().Contains(textBox_M.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_N.Text != "" && !dataGridView_Points.Rows[i].Cells["N"].Value.ToString().ToUpper().Contains(textBox_N.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_O.Text != "" && !dataGridView_Points.Rows[i].Cells["O"].Value.ToString().ToUpper().Contains(textBox_O.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_P.Text != "" && !dataGridView_Points.Rows[i].Cells["P"].Value.ToString().ToUpper().Contains(textBox_P.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_Q.Text != "" && !dataGridView_Points.Rows[i].Cells["Q"].Value.ToString().ToUpper().Contains(textBox_Q.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_R.Text != "" && !dataGridView_Points.Rows[i].Cells["R"].Value.ToString().ToUpper().Contains(textBox_R.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_S.Text != "" && !dataGridView_Points.Rows[i].Cells["S"].Value.ToString().ToUpper().Contains(textBox_S.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_T.Text != "" && !dataGridView_Points.Rows[i].Cells["T"].Value.ToString().ToUpper().Contains(textBox_T.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_U.Text != "" && !dataGridView_Points.Rows[i].Cells["U"].Value.ToString().ToUpper().Contains(textBox_U.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_V.Text != "" && !dataGridView_Points.Rows[i].Cells["V"].Value.ToString().ToUpper().Contains(textBox_V.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_W.Text != "" && !dataGridView_Points.Rows[i].Cells["W"].Value.ToString().ToUpper().Contains(textBox_W.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_X.Text != "" && !dataGridView_Points.Rows[i].Cells["X"].Value.ToString().ToUpper().Contains(textBox_X.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_Y.Text != "" && !dataGridView_Points.Rows[i].Cells["Y"].Value.ToString().ToUpper().Contains(textBox_Y.Text.ToUpper())) UebereinStimmung = false;
                        if (textBox_Z.Text != "" && !dataGridView_Points.Rows[i].Cells["Z"].Value.ToString().ToUpper().Contains(textBox_Z.Text.ToUpper())) UebereinStimmung = false;
                        // All filled boxes must match together; one miss is enough to hide the
                        // row.
                        if (!UebereinStimmung)
                        {
                            dataGridView_Points.Rows[i].Visible = false;
                        }
                    }
                    break;

                // Saves the edited point: an optional rename first, then the field values, then an
                // optional rotation and move of the element. The current point must be set in
                // label_PointId.Tag and rowActive, because both are dereferenced without a check.
                case "SPEICHERN":
                    // rename_old holds the stored point number, rename_new the box text. rename_old is used to refill
                    // the box when the rename is declined or fails.
                    string rename_old = ((ipunktElement) label_PointId.Tag).data.N;
                    string rename_new = textBox_N.Text;
                    var ipe = (ipunktElement) label_PointId.Tag;
                    // An empty number is rejected before anything in the model or the grid has
                    // been changed.
                    if (rename_new == "")
                    {
                        MessageShow("FEHLER: Punktnummer darf nicht leer sein!", "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Error);
                        return;
                    }
                    // The rename steps run only when the number in box N differs from the stored
                    // N.
                    if (rename_new != ipe.data.N)
                    {
                        #region NamedGroup Handling
                        // Named groups are handled only when the current settings profile has
                        // inNamedGroups set.
                        if (jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                        {
                            var mr = ipe.element.ModelReference;
                            // An existing group with the new name is never renamed over. The user
                            // chooses either to go on with the point staying in its old group or
                            // to end the whole save here.
                            if (mr.GetNamedGroup(rename_new) != null)
                            {
                                MessageShow($"FEHLER: die benannte Gruppe \"{rename_new}\" existiert bereits!", "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Error);
                                if (MessageBox.Show($"Soll der Punkt in der alten Gruppe \"{ipe.data.N}\" bleiben?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                            }
                            else
                            {
                                // Otherwise the group named after the old number, if one exists,
                                // takes the new name and is written back with Rewrite.
                                var ng = mr.GetNamedGroup(ipe.data.N);
                                if (ng != null)
                                {
                                    ng.Name = rename_new; // NamedGroup umbenennen
                                    ng.Rewrite();
                                    MessageShow($"benannte Gruppe \"{ipe.data.N}\" umbenannt in \"{rename_new}\"", "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Info);
                                }
                            }
                        }
                        #endregion
                        #region überprüfen ob der Punkt schon existiert
                        // If a point with the new number already exists, declining the duplicate
                        // puts the old number back into box N and ends the save.
                        if (IPunktUtilities.pointExists(rename_new))
                        {
                            if (MessageBox.Show($"Der Punkt \"{rename_new}\" existiert bereits\nSoll ein doppelter Punkt entstehen?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                textBox_N.Text = rename_old;
                                return;
                            }
                        }
                        #endregion
                        #region umbenennen
                        // pointRename takes ipe by ref, so the rest of the save works on whatever
                        // instance it leaves there. On failure the old number is shown again, but
                        // the save still goes on with the other fields.
                        if (!IPunktUtilities.pointRename(ref ipe, rename_new)) 
                        {
                            MessageShow("FEHLER: Punkt Sachdatenfeld N, konnte nicht gesetzt werden!", rename_new, calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Error);
                            textBox_N.Text = rename_old;
                        }
                        #endregion
                    }
                    #region Null setzen
                    bool rotate = false;
                    // Angle text of the active row (column 7) before the boxes are applied. It is
                    // compared with the new angle below to decide on rotation.
                    var RActiveOld = rowActive.Cells[7].Value.ToString();
                    double scaleFactor = 0.0;
                    // The old position is stored as "R;H;Z" and split again further down. R maps
                    // to X, H to Y and Z to Z.
                    var AngOld = Extensions.formatieren(ipe.data.R, "R") + ";" + Extensions.formatieren(ipe.data.H, "H") + ";" + Extensions.formatieren(ipe.data.Z, "Z");
                    #endregion
                    #region Werte aus den Textboxen in die Sachdaten schreiben
                    // Copies the box values into ipe.data. The grid columns written next (1=N,
                    // 2=A, 4=R, 5=H, 6=Z, 7=W) must keep this order, because searchNumberOrCode
                    // reads N from column 1 and A from column 2.
                    punktDataFromTextBoxes(ref ipe);
                    rowActive.Cells[1].Value = ipe.data.N;
                    rowActive.Cells[2].Value = ipe.data.A;
                    rowActive.Cells[4].Value = ipe.data.R.cc_ToString();
                    rowActive.Cells[5].Value = ipe.data.H.cc_ToString();
                    rowActive.Cells[6].Value = ipe.data.Z.cc_ToString();
                    // An empty Z box blanks the Z cell, whatever ipe.data.Z formats to.
                    if (textBox_Z.Text == "") rowActive.Cells[6].Value = "";
                    // The W cell is rewritten only when its text differs from the new W.
                    if (rowActive.Cells[7].Value.ToString() != ipe.data.W.ToString())
                    {
                        rowActive.Cells[7].Value = ipe.data.W.ToString();
                        rotate = true;
                    }
                    // A failure to write the tag elements does not stop the save. It prefixes
                    // column 8 of the row with an error marker.
                    if (!punktTagValuesFromTextboxes(ref ipe))
                    {
                        MessageShow("Fehler beim Schreiben der Sachdatenelemente", "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Error);
                        rowActive.Cells[8].Value = "_FEHLER bein Sachdaten Schreiben " + rowActive.Cells[8].Value;
                    }
                    // The rotation decision is made only from here on: rotate is reset and set
                    // again only when the old and new angles differ as numbers and the user
                    // answers Yes.
                    rotate = false;
                    if (RActiveOld.cc_ToDouble() != rowActive.Cells[7].Value.ToString().cc_ToDouble())
                        if (MessageBox.Show("Winkel geändert!\nvon: " + RActiveOld + "\nnach: " + rowActive.Cells[7].Value.ToString() + "\n\n Soll die Zelle gedreht werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        { scaleFactor = (RActiveOld.cc_ToDouble() - rowActive.Cells[7].Value.ToString().cc_ToDouble()) / 57.29577951308232; rotate = true; } else rotate = false;
                    #endregion
                    #region Symbol verschieben
                    // doMove becomes true only when the coordinates changed and the user agrees
                    // below.
                    bool doMove = false;
                    Point3d AngOldP = new Point3d();
                    // Rebuilds the old position from the "R;H;Z" text saved before the boxes were
                    // applied, so it reflects the values before the edit.
                    var u1 = AngOld.Split(';');
                    AngOldP.X = u1[0].cc_ToDouble();
                    AngOldP.Y = u1[1].cc_ToDouble();
                    if (u1.Length > 2) AngOldP.Z = u1[2].cc_ToDouble(); else AngOldP.Z = 0;

                    // The new position is read from the same three boxes in the same order, so
                    // both points compare R with R, H with H and Z with Z.
                    var AngNew = textBox_R.Text + ";" + textBox_H.Text + ";" + textBox_Z.Text;
                    Point3d AngNewP = new Point3d();
                    var u2 = AngNew.Split(';');
                    AngNewP.X = u2[0].cc_ToDouble();
                    AngNewP.Y = u2[1].cc_ToDouble();
                    if (u2.Length > 2) AngNewP.Z = u2[2].cc_ToDouble(); else AngNewP.Z = 0;
                    // Unit factors; the element is transformed without any change of size.
                    Point3d scal = new Point3d();
                    scal.X = 1;
                    scal.Y = 1;
                    scal.Z = 1;
                    // In a 3D model a change in any of R, H or Z leads to the move prompt. In a 2D
                    // model only R or H count, so a change of Z alone moves nothing. Example: 2D,
                    // old 100;200;5 and new 100;200;7 gives no prompt.
                    if (AngOldP.X != AngNewP.X | AngOldP.Y != AngNewP.Y | AngOldP.Z != AngNewP.Z)
                        if (Active.ModelReference.Is3D)
                        { if (MessageBox.Show("Koordinaten geändert!\nvon: " + AngOld + "\nnach: " + AngNew + "\n\n Soll die Zelle verschoben werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes) doMove = true; }
                        else { if (AngOldP.X != AngNewP.X | AngOldP.Y != AngNewP.Y) if (MessageBox.Show("Koordinaten geändert!\nvon: " + AngOld + "\nnach: " + AngNew + "\n\n Soll die Zelle verschoben werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes) doMove = true; }
                    #endregion
                    #region Element holen 
                    // When the element is no longer valid, the case ends here with no move,
                    // rotation or zoom. The R cell of the active row shows a marker instead.
                    if (!ipe.element.IsValid) {
                        if(rowActive != null)
                            rowActive.Cells[4].Value = "_nicht mehr vorhanden?"; break;
                    }
                    #endregion
                    #region Element verschieben
                    // Runs when a move or a rotation was accepted; scaleFactor is still 0 when
                    // only a move was chosen.
                    if (doMove || rotate)
                    {
                        // AngNewP is turned into the offset new minus old. Example: old 100;200;0
                        // and new 103;198;0 gives (3, -2, 0). The element and its tags are moved
                        // by this same offset.
                        AngNewP.X = AngNewP.X - AngOldP.X;
                        AngNewP.Y = AngNewP.Y - AngOldP.Y;
                        AngNewP.Z = AngNewP.Z - AngOldP.Z;
                        #region Symbol verschieben
                        scal.X = 1;
                        scal.Y = 1;
                        scal.Z = 1;

                        // Passes the element, the radian angle, the point ipe.p, the offset and
                        // the unit factors in this order.
                        IPunktUtilities.elementScaleRotateAndMove(ipe.element, scaleFactor, ipe.p, AngNewP, scal,false);
                        // Runs after the transform and takes ipe by ref, so whatever it reads from
                        // the element sees the moved geometry.
                        IPunktUtilities.pointSetTagValuesRHZWfromElement(ref ipe);
                        bool hidden = false;
                        // Each tag is shifted by the same offset as the element. Its hidden state
                        // is read before SetPosition and set again before Rewrite, so the tag
                        // keeps its visibility.
                        foreach (TagElement tag in ipe.element.GetTags())
                        {
                            hidden = tag.IsHidden;
                            tag.SetPosition(tag.GetPosition().Add(AngNewP));
                            tag.IsHidden = hidden;
                            tag.Rewrite();
                        }
                        #endregion
                    }
                    #endregion
                    #region Button_Zoom
                    double sc = 1;
                    // Zooms to the saved element at factor 1 only when the zoom option is checked;
                    // this also runs when nothing was moved.
                    if (checkBox_Zoom.Checked) ipe.element.Zoom(sc, false);
                    #endregion
                    break;
            }
        }

        private void textBox_Point_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Filters the grid on one column, chosen by the tooltip of label_Point, and makes a
        /// matching row the active point. An info box is shown while the rows are checked.
        /// </summary>
        private void searchNumberOrCode()
        {
            string SearchString = textBox_Point.Text;
            //check ToolType
            dataGridView_Points.Visible = false;
            // Tooltip "A" searches column 2 (A). "N" or any other tooltip text searches column 1
            // (N).
            string allow = toolTip1.GetToolTip(label_Point);
            int col = 1;
            if (allow == "N") col = 1;
            if (allow == "A") col = 2;
            // The box is kept in the field mb and is shown without blocking, at the control's
            // location and on top of other windows.
            mb = new NorvidexMessageBox(300, 200);
            mb.StartPosition = FormStartPosition.Manual;
            mb.Location = Location;
            mb.SetText($"Punkte filtern...\n\nsuche im Feld:  \"{allow}\"\n\nden Wert={SearchString}");
            mb.SetCaption("jalradex");
            mb.ProgressBarVisible(false);
            mb.button_OK_Visible(true);
            mb.button_OK_text("Abbruch");
            mb.TopMost = true;
            // Update paints the box at once, because the loop below keeps the UI thread busy until
            // it ends.
            mb.Show();
            mb.Update();
            int count = 0;
            int textIndex = -1;
            string extraInfo;
            // An empty search string shows every row. Otherwise a row stays visible only if its
            // cell contains the string, compared in upper case.
            for (int i = 0; i < dataGridView_Points.Rows.Count; i++)
            {
                if (SearchString == "")
                {
                    //alle Zeilen anzeigen Filter Abgewählt
                    dataGridView_Points.Rows[i].Visible = true;
                    count = count + 1;
                }
                else
                {
                    //Zeile nur Anzeigen, falls ein filter passt
                    if (!dataGridView_Points.Rows[i].Cells[col].Value.ToString().ToUpper().Contains(SearchString.ToUpper()))
                        dataGridView_Points.Rows[i].Visible = false;
                    else
                    {
                        dataGridView_Points.Rows[i].Visible = true;
                        count = count + 1;
                        // Ends as the index of the last matching row. It is used only when exactly
                        // one row matched.
                        textIndex = i;
                    }
                }
            }
            // No match clears the boxes, one match activates that row, and more matches activate
            // row 0 of the grid.
            switch (count)
            {
                case 0: pointDataClear(); break;
                case 1: dataGridView_Points_SetRowActive(textIndex); break;
                default: dataGridView_Points_SetRowActive(0); break;
            }
            dataGridView_Points.Visible = true;
            extraInfo = "";
            // The " (alle Punkte)" note appears whenever every row is visible, which is always the
            // case for an empty search string.
            if (count == dataGridView_Points.RowCount) extraInfo = " (alle Punkte)";
            MessageShow(count + " Punkte in der Liste, gesucht: " + allow + " = \"" + SearchString + "\"" + extraInfo, "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Info);
            // The info box is closed and mb is reset to null once the filter and the status
            // message are done.
            mb.Close();
            mb = null;
        }

        private void neuerPunktToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            punktNeu();
        }

        /// <summary>
        /// Switches the grid between fitting every column to its cell contents and keeping the
        /// current column widths.
        /// </summary>
        private void checkBox_ColFit_CheckedChanged(object sender, EventArgs e)
        {
            dataGridView_Points.Invalidate();
            dataGridView_Points.Refresh();
            if (checkBox_ColFit.Checked)
                dataGridView_Points.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            else
                dataGridView_Points.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var settingsForm = new Views.SettingsView();
            settingsForm.ShowDialog();
        }
        private void toolStripComboBox1_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Switches the current settings profile to the entry at the chosen index, then reloads the
        /// controls from the DGN.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change made by the user, while the combo box has focus, switches the profile.
            // Changes set in code while it is not focused are ignored.
            if (!toolStripComboBox1.Focused) return;
            int set = toolStripComboBox1.SelectedIndex;
            // The profile changes only for an index below the list count.
            // InitializeControlsFromDGN runs in either case.
            if (set < jalradex.Settings.SettingsManager.Program.Data.SettingsProfileList.Count)
            {
                jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile = jalradex.Settings.SettingsManager.Program.Data.SettingsProfileList[set];
            }
            InitializeControlsFromDGN();
        }
        /// <summary>
        /// Asks for the delete options in a dialog and deletes only after OK, then reports the
        /// count together with the chosen options.
        /// </summary>
        private void button_delete_Click(object sender, EventArgs e)
        {
            using (Views.PointsDelete pd = new Views.PointsDelete())
            {
                int i = 0;
                if (pd.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's dbDelete and ggDelete map to the withDB and withGG parameters,
                    // in that order.
                    i = PointsDelete(pd.onlyInList, pd.dbDelete, pd.ggDelete);
                    MessageShow($"{i} Punkte gelöscht", $"nur in Liste: {pd.onlyInList}\nmit GraphicGruppe: {pd.ggDelete}\nmit Datenbank: {pd.dbDelete}", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Info);
                    
                }
            }
        }

        public ipunktElement[] PointsExport(bool onlySelected)
        {
            List<ipunktElement> ret = new List<ipunktElement>();
            return ret.ToArray();
        }
        /// <summary>
        /// Builds one text line per exported grid row, plus an optional header line first. The
        /// columns and format come from expValues, and the fixed positions from exportSpalten.
        /// </summary>
        public string[] PointsExportWith(string[] expVaris, int exportVariantenIndex, string[] expValues, KeyValuePair<string, string>[] exportSpalten, bool onlySelected)
        {
            _ = expVaris[exportVariantenIndex];
            bool e_xYZ_L = false;
            bool e_WRH = false;
            bool e_Colum = false;
            bool ausgabe3D = false;
            bool ausgabe2D = false;
            bool kopfZeile = false;
            bool doubleComma = false;
            bool textenQuote = false;
            string exportLineHeader = "";
            string exportLineFormel = "";
            string seperator = " ";
            string exportLine = "";
            List<string> expLines = new List<string>();
            string expVari = "";
            bool IGNORE = true;
            int maxColumn = 0;
            int cnr = -1;
            System.Windows.Forms.DataGridViewRow[] rows;
            #region Settings auselesen

            cnr = -1;
            IGNORE = true;
            // Each line is "key=value". The first line of a block names the variant in its key and
            // holds the format settings in its value. The lines after it name the header
            // ("variant#") or the columns (variant plus two characters).
            foreach (string line in expValues)
                {
                string[] u = line.Split('=');
                if (u.Length == 0) continue;
                #region Lade Einstellungen 
                // Only the first line of a block is read as settings. IGNORE then goes false, so
                // the lines that follow are read as header and column entries.
                if (IGNORE)
                    {
                    expVari = u[0];
                    // Comma list by position: 0 output mode, 1 header kind (0 none, 1 field names,
                    // 2 labels), 3 separator (0 space, 1 ";", 2 ","), 4 decimal comma, 5 quotes, 7
                    // fixed columns. Positions 2 and 6 are not read.
                    string[] u2 = u[1].Split(',');
                    for (int i = 0; i < u2.Length; i++)
                        {
                        switch (i)
                            {
                            case 0:
                                switch (u2[i].cc_ToInt())
                                    {
                                    case 0: ausgabe3D = true;break;
                                    case 1: ausgabe2D = true;break;
                                    case 2: ausgabe3D = true; ausgabe2D = true;break;
                                    }
                                break;
                            case 1: 
                                switch (u2[i].cc_ToInt())
                                    {
                                    case 0: kopfZeile = false;break;
                                    case 1: kopfZeile = true; e_xYZ_L = true; e_WRH = false; break;
                                    case 2: kopfZeile = true; e_WRH = true; e_xYZ_L = false;break;
                                    }
                                break;
                            // Any code other than 0, 1 or 2 keeps the default separator, a space.
                            case 3: if (u2[i].cc_ToInt() == 0) seperator = " "; if (u2[i].cc_ToInt() == 1) seperator = ";"; if (u2[i].cc_ToInt() == 2) seperator = ",";break;
                            case 4: doubleComma = u2[i] == "1";break;
                            case 5: textenQuote = u2[i] == "1"; break;
                            case 7:
                                e_Colum = u2[i] == "1"; break;
                            }
                        }
                        IGNORE = false;
                        }
                    // The header text is kept as it is and is used only in fixed-column mode.
                    if (u[0] == expVari + "#") exportLineHeader = u[1];
                    if (u[0] == expVari + "$") u[1].Replace(",", ";");
                    // Column entries have keys two characters longer than the variant name.
                    // Example: variant "V1", key "V103" gives cnr 3. The header key "V1#" is only
                    // one longer, so it never matches here.
                    if (u[0].Length == expVari.Length + 2)
                        {
                        cnr = u[0].Replace(expVari, "").cc_ToInt();
                        // Only entries whose value ends in "+" become export columns. They are
                        // appended to exportLineFormel in the order they appear.
                        if (u[1].EndsWith("+"))
                            {
                            // Example: value "[N][Nr+]" splits at "][" into "[N" and "Nr+]". This
                            // gives the field name "N" and the label "Nr", with "]", "+" and "-"
                            // stripped.
                            string[] u2 = u[1].Replace("][", "\t").Split('\t');
                            string feldname = u2[0].Replace("[", "");
                            string ap = u2[1].Replace("]", "").Replace("+", "").Replace("-", "");
                            if (e_xYZ_L) exportLine += feldname + ";";
                            if (e_WRH) exportLine += ap + ";";
                            exportLineFormel += feldname + ";";

                            }
                        // Entry 25 ends the block. IGNORE goes true again, so the next line is
                        // read as the settings line of a new block.
                        if (cnr == 25) IGNORE = true;
                        }
                    #endregion

                    }
            // Drops the trailing ";" so that splitting gives no empty last field.
            exportLineFormel = exportLineFormel.TrimEnd(';');
            exportLine = exportLine.TrimEnd(';');

            #endregion
            #region Konfiguration fü Spaltenexport feststellen 
            // 20.06.2021 erkennt Max Spaltenwert
            if (e_Colum)
            {
                // Each exportSpalten value is "start,end". The largest end sets the fixed width of
                // every line. Example: "5,12" and "1,4" give 12.
                foreach (KeyValuePair<string, string> keyvalue in exportSpalten)
                    {
                    string[] u2 = keyvalue.Value.Split(  ',');
                    if (u2[1].cc_ToInt() > maxColumn) maxColumn = u2[1].cc_ToInt();
                    }
                if (exportLineHeader != "")
                    {
                    // "?" makes a digit ruler of the line width. Example: width 12 gives
                    // "123456789012". Any other text is expanded as a configuration variable and
                    // added unchanged.
                    if (exportLineHeader == "?")
                        {
                        exportLineHeader = "";
                        for(int i = 1; i < (maxColumn + 1); i++) exportLineHeader += "" + (i % 10);
                        }
                    else exportLineHeader = ConfigurationHelper.ExpandConfigurationVariable(exportLineHeader);

                    expLines.Add(exportLineHeader);
                    }
                }
            else if (kopfZeile)
                {
                // In delimited mode the header comes from field names or labels, depending on the
                // header kind, with ";" replaced by the chosen separator.
                expLines.Add(exportLine.Replace(";", seperator));
                }

            #endregion
            #region Exportieren
            // Every grid row is a candidate, hidden or not. onlySelected then narrows the export
            // to the selected rows.
            rows = dataGridView_Points.Rows.Cast<DataGridViewRow>().ToArray();
            int j = 0;
            for (int i = 0; i < rows.Length; i++)
                {
                var text = "";
                // In fixed-column mode each line starts as maxColumn spaces, and the values are
                // written into it at their positions.
                if (e_Colum) text = new string(' ', maxColumn);
                var tag = (ipunktElement)rows[i].Tag;
                bool selected = true;
                if (onlySelected)
                {
                    if (!rows[i].Selected) selected = false;
                }
                if (selected)
                    {
                    j++;
                    // The fields come out in the order of the column entries in expValues, not in
                    // letter order.
                    var h = exportLineFormel.TrimEnd(';').Split(';');
                    for(int k = 0; k < h.Length; k++)
                    {
                        string wert = "";
                        string feld = h[k].ToUpper();
                        switch (feld)
                        {
                            case "A": wert = tag.data.A; break;
                            case "B": wert = tag.data.B; break;
                            case "C": wert = tag.data.C; break;
                            case "D": wert = tag.data.D; break;
                            case "E": wert = tag.data.E; break;
                            case "F": wert = tag.data.F; break;
                            case "G": wert = tag.data.G; break;
                            // Numeric fields are formatted with the formats of the current
                            // profile. X reuses Rformat and Y reuses Hformat.
                            case "H": wert = tag.data.H.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Hformat); break;
                            case "I": wert = tag.data.I; break;
                            case "J": wert = tag.data.J; break;
                            case "K": wert = tag.data.K; break;
                            case "L": wert = tag.data.L; break;
                            case "M": wert = tag.data.M; break;
                            case "N": wert = tag.data.N; break;
                            case "O": wert = tag.data.O; break;
                            case "P": wert = tag.data.P; break;
                            case "Q": wert = tag.data.Q; break;
                            case "R": wert = tag.data.R.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Rformat); break;
                            case "S": wert = tag.data.S; break;
                            case "T": wert = tag.data.T; break;
                            case "U": wert = tag.data.U; break;
                            case "V": wert = tag.data.V; break;
                            case "W": wert = tag.data.W.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Wformat); break;
                            case "X": wert = tag.data.X.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Rformat); break;
                            case "Y": wert = tag.data.Y.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Hformat); break;
                            case "Z": if (tag.data.Z == null) { wert = ""; } else { wert = tag.data.Z.cc_ToString(jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Zformat); }; break;
                            // Letters outside A to Z clear feld, so that entry adds nothing to the
                            // line.
                            default: feld = ""; break;
                        }

                        // The decimal comma replaces "." only in the numeric fields R, H, Z, W, X
                        // and Y.
                        if (feld == "R" || feld == "H" || feld == "Z" || feld == "W" || feld == "X" || feld == "Y")
                            if (doubleComma) wert = wert.Replace('.', ',');
                        // Quotes wrap every value, numeric ones included, after any comma
                        // replacement.
                        if (textenQuote) wert = "\"" + wert + "\"";

                        if(feld != "")
                        {
                            if (e_Colum)
                            {
                                wertInZeile(wert, ref text, exportSpalten, h[k]);
                            }
                            else
                                text += wert + seperator;
                        }
                    }
                    // Trailing separators are stripped, and empty last values go with them.
                    // Example: "12;A;;" becomes "12;A". In fixed-column mode with a space
                    // separator, trailing blanks are cut too.
                    switch (seperator)
                    {
                        case " ": text = text.TrimEnd(' '); break;
                        case ";": text = text.TrimEnd(';'); break;
                        case ",": text = text.TrimEnd(','); break;
                    }
                    expLines.Add(text);
                    }
                }
            #endregion
            return expLines.ToArray();
            }
        /// <summary>
        /// Writes wert into the fixed-width line zeile at the position listed in exportSpalten for
        /// field v, found by case-insensitive key match.
        /// </summary>
        private void wertInZeile(string wert, ref string zeile, KeyValuePair<string, string>[] exportSpalten, string v)
        { 
            int i = 0, j = 0;
            foreach (KeyValuePair<string, string> keyvalue in exportSpalten)
                {
                if (keyvalue.Key.ToUpper() == v.ToUpper())
                    {
                    var u2 = keyvalue.Value.Split(',');
                    i = u2[0].cc_ToInt();
                    j = u2[1].cc_ToInt();
                    break;
                    }
                }
            // A field missing from exportSpalten leaves i and j at 0, so nothing is written and
            // the line stays as it is.
            if (i * j > 0)
                {
                // The width is end minus start. Example: "5,12" gives 7 characters, so "ABC" is
                // padded to "ABC    " and a longer value is cut to 7.
                if (wert.Length > j - i) wert = wert.Substring(0, j - i);
                if (wert.Length < j - i) wert = wert + new string(' ', j - i - wert.Length);
                int len = wert.Length;
                // Removing len characters before inserting at start-1 keeps the line length.
                // Example: 12 blanks with "ABC    " at 5 puts it at indexes 4 to 10.
                if (i - 1 + len <= zeile.Length) zeile = zeile.Remove(i - 1, len);
                    else zeile = zeile.Remove(i - 1, zeile.Length - (i - 1));
                zeile = zeile.Insert(i - 1, wert);
                }
            }
        /// <summary>
        /// Removes the selected points from the model, or from the list only, then takes their rows
        /// out of the grid. Returns how many removals were made in the model.
        /// </summary>
        public int PointsDelete(bool onlyInList, bool withDB, bool withGG)
        {
            int i = 0;
            bool ggsuccess = false;
            for (int r = 0; r < dataGridView_Points.Rows.Count; r++)
                {
                // With onlyInList nothing is removed from the model and the count stays 0. The
                // selected rows still leave the grid further down.
                if(!onlyInList)
                if (dataGridView_Points.Rows[r].Selected)
                    {
                    var tag = (ipunktElement)dataGridView_Points.Rows[r].Tag;
                    ggsuccess = false;
                    var etd = IPunktUtilities.ipunktGetElement(tag);

                    // When the element belongs to a graphic group, every graphical element of that
                    // group is removed, so the whole group goes instead of the single element.
                    if (withGG)
                        {
                        var gid = etd.GraphicGroup;
                        if (gid > 0)
                            {
                            var scanCrit = new ElementScanCriteria();
                            scanCrit.ExcludeNonGraphical();
                            scanCrit.IncludeOnlyGraphicGroup(gid);
                            ElementEnumerator graps = null;
                            graps = etd.ModelReference.Scan(scanCrit);
                            while (graps.MoveNext()) etd.ModelReference.RemoveElement(graps.Current);
                            ggsuccess = true;
                            // A removed group counts as one, however many elements it held.
                            i++;
                            }
                        }
                    // Without a group removal, only the point's element is removed from the model
                    // of the element returned by ipunktGetElement.
                    if (!ggsuccess)
                        {
                        var grp = etd.ModelReference;
                        grp.RemoveElement(tag.element);
                        i++;
                        }
                    }
                }
            // The grid rows go only after the model loop, which reads the row Tags and needs the
            // rows still present.
            foreach (System.Windows.Forms.DataGridViewRow row in dataGridView_Points.SelectedRows)
                {
                dataGridView_Points.Rows.RemoveAt(row.Index);
            }
            // The key-in "selview all" is sent after the model changes are made.
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("selview all", true);
            return i;
        }

        /// <summary>
        /// Passes true to PunkteSachdatenAendern.
        /// </summary>
        private void buttonPointsCollectClose_Click(object sender, EventArgs e)
        {
            PunkteSachdatenAendern(true);
        }
    }
}
#pragma warning restore
