/*
 * Runs the point list panel of a MicroStation add-in. The panel filters the points grid, saves an
 * edited point back to its element, exports rows as text lines, deletes points and starts batch
 * changes of data fields. Each grid row keeps its point object in the row Tag, and
 * label_PointId.Tag holds the point being edited. rowActive is the grid row that the save path
 * updates. The save path works in a set order: it checks the point number, handles named groups
 * and duplicates, renames, copies the text boxes into the point, writes the tags, and only then
 * moves or rotates the element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;

namespace zenridex
{
   public partial class AddInUserControl : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// The button text chooses the mode. "SUCHEN" filters the grid and returns. "SPEICHERN" falls
      /// through to the save path below. Any other text does nothing.
      /// </summary>
      private void button_PointAction_Click(object sender, EventArgs e)
      {
         string actionText = this.button_PointAction.Text.ToUpper();
         if (!(actionText == "SUCHEN"))
         {
            if (!(actionText == "SPEICHERN")) return;
         }
         else
         {
            int i;
            for (i = 0; i < this.dataGridView_Points.Rows.Count; i++)
            {
               bool add = true;
               // Each row is shown again first, so an earlier search cannot leave it hidden. A row
               // stays visible only if every non-empty box A to Z occurs in its cell as a
               // case-insensitive substring. For example, box A "ab" matches the cell "xABy", and
               // an empty box sets no condition.
               this.dataGridView_Points.Rows[i].Visible = true;
               if (this.textBox_A.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["A"].Value.ToString().ToUpper().Contains(this.textBox_A.Text.ToUpper())) add = false;
               if (this.textBox_B.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["B"].Value.ToString().ToUpper().Contains(this.textBox_B.Text.ToUpper())) add = false;
               if (this.textBox_C.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["C"].Value.ToString().ToUpper().Contains(this.textBox_C.Text.ToUpper())) add = false;
               if (this.textBox_D.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["D"].Value.ToString().ToUpper().Contains(this.textBox_D.Text.ToUpper())) add = false;
               if (this.textBox_E.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["E"].Value.ToString().ToUpper().Contains(this.textBox_E.Text.ToUpper())) add = false;
               if (this.textBox_F.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["F"].Value.ToString().ToUpper().Contains(this.textBox_F.Text.ToUpper())) add = false;
               if (this.textBox_G.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["G"].Value.ToString().ToUpper().Contains(this.textBox_G.Text.ToUpper())) add = false;
               if (this.textBox_H.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["H"].Value.ToString().ToUpper().Contains(this.textBox_H.Text.ToUpper())) add = false;
               if (this.textBox_I.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["I"].Value.ToString().ToUpper().Contains(this.textBox_I.Text.ToUpper())) add = false;
               if (this.textBox_J.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["J"].Value.ToString().ToUpper().Contains(this.textBox_J.Text.ToUpper())) add = false;
               if (this.textBox_K.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["K"].Value.ToString().ToUpper().Contains(this.textBox_K.Text.ToUpper())) add = false;
               if (this.textBox_L.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["L"].Value.ToString().ToUpper().Contains(this.textBox_L.Text.ToUpper())) add = false;
               if (this.textBox_M.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["M"].Value.ToString().ToUpper().Contains(this.textBox_M.Text.ToUpper())) add = false;
               if (this.textBox_N.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["N"].Value.ToString().ToUpper().Contains(this.textBox_N.Text.ToUpper())) add = false;
               if (this.textBox_O.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["O"].Value.ToString().ToUpper().Contains(this.textBox_O.Text.ToUpper())) add = false;
               if (this.textBox_P.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["P"].Value.ToString().ToUpper().Contains(this.textBox_P.Text.ToUpper())) add = false;
               if (this.textBox_Q.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["Q"].Value.ToString().ToUpper().Contains(this.textBox_Q.Text.ToUpper())) add = false;
               if (this.textBox_R.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["R"].Value.ToString().ToUpper().Contains(this.textBox_R.Text.ToUpper())) add = false;
               if (this.textBox_S.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["S"].Value.ToString().ToUpper().Contains(this.textBox_S.Text.ToUpper())) add = false;
               if (this.textBox_T.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["T"].Value.ToString().ToUpper().Contains(this.textBox_T.Text.ToUpper())) add = false;
               if (this.textBox_U.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["U"].Value.ToString().ToUpper().Contains(this.textBox_U.Text.ToUpper())) add = false;
               if (this.textBox_V.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["V"].Value.ToString().ToUpper().Contains(this.textBox_V.Text.ToUpper())) add = false;
               if (this.textBox_W.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["W"].Value.ToString().ToUpper().Contains(this.textBox_W.Text.ToUpper())) add = false;
               if (this.textBox_X.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["X"].Value.ToString().ToUpper().Contains(this.textBox_X.Text.ToUpper())) add = false;
               if (this.textBox_Y.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["Y"].Value.ToString().ToUpper().Contains(this.textBox_Y.Text.ToUpper())) add = false;
               if (this.textBox_Z.Text != "")
                  if (!this.dataGridView_Points.Rows[i].Cells["Z"].Value.ToString().ToUpper().Contains(this.textBox_Z.Text.ToUpper())) add = false;
               if (!add) this.dataGridView_Points.Rows[i].Visible = false;
            }
            return;
         }
         // nolD holds the stored point number, nolN the typed text; textBox_N is restored to nolD.
         string nolD = ((jalradex.ipunktElement)label_PointId.Tag).data.N;
         string nolN = this.textBox_N.Text;
         jalradex.ipunktElement pt = (jalradex.ipunktElement)label_PointId.Tag;
         // An empty point number stops the save before anything is written.
         if (nolN == "")
         {
            MessageShow("FEHLER: Punktnummer darf nicht leer sein!", "", cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Error);
            return;
         }
         // The steps for named groups, duplicates and renaming run only when the typed number
         // differs from the stored one.
         if (nolN != pt.data.N)
         {
            // With the profile's inNamedGroups option set, the point number also names a group in
            // the element's model.
            if (zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
            {
               var mr = pt.element.ModelReference;
               if (mr.GetNamedGroup(nolN) != null)
               {
                  MessageShow("FEHLER: die benannte Gruppe \"" + nolN + "\" existiert bereits!", "", cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Error);
                  // Answering No ends the save. Answering Yes goes on with the rename but leaves
                  // both groups as they are.
                  if (MessageBox.Show("Soll der Punkt in der alten Gruppe \"" + pt.data.N + "\" bleiben?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                  {
                     return;
                  }
               }
               else
               {
                  // No group has the new name yet, so the group with the old name, if there is
                  // one, is renamed and rewritten.
                  var ng = mr.GetNamedGroup(pt.data.N);
                  if (ng != null)
                  {
                     ng.Name = nolN;
                     ng.Rewrite();
                     MessageShow("benannte Gruppe \"" + pt.data.N + "\" umbenannt in \"" + nolN + "\"", "", cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Info);
                  }
               }
            }
            if (jalradex.pointExists(nolN))
            {
               // Declining the duplicate restores the old number in the text box and ends the
               // save.
               if (MessageBox.Show("Der Punkt \"" + nolN + "\" existiert bereits" + "\n" + "Soll ein doppelter Punkt entstehen?", ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes)
               {
                  this.textBox_N.Text = nolD;
                  return;
               }
            }

            if (!jalradex.pointRename(ref pt, nolN))
            {
               MessageShow("FEHLER: Punkt Sachdatenfeld N, konnte nicht gesetzt werden!", nolN, cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Error);
               // The old number is restored before punktDataFromTextBoxes runs, so the old number
               // is what gets written back into pt.data.N. The save then goes on with the other
               // fields.
               this.textBox_N.Text = nolD;
            }
         }
         bool winkelChanged = false;
         // The old angle text is taken before the grid's angle column is overwritten. The rotation
         // check below compares against it.
         string wTxt = rowActive.Cells[7].Value.ToString();
         double deltaPhi = 0.0;
         // Snapshot of the old R, H, Z as one semicolon-joined string, taken before
         // punktDataFromTextBoxes overwrites pt.data. It is split again below to rebuild the old
         // position p1.
         string oldKxywz = pt.data.R.formatieren("R") + ";" + pt.data.H.formatieren("H") + ";" + pt.data.Z.formatieren("Z");

         // After this call pt.data holds the text box values, and the grid columns for N, A, R, H
         // and Z are refreshed from it.
         this.punktDataFromTextBoxes(ref pt);
         rowActive.Cells[1].Value = pt.data.N;
         rowActive.Cells[2].Value = pt.data.A;
         rowActive.Cells[4].Value = pt.data.R.ToString();
         rowActive.Cells[5].Value = pt.data.H.ToString();
         rowActive.Cells[6].Value = pt.data.Z.ToString();
         if (rowActive.Cells[7].Value.ToString() != pt.data.W.ToString())
         {
            rowActive.Cells[7].Value = pt.data.W.ToString();
            winkelChanged = true;
         }

         // A failed tag write does not stop the save. The row's column 8 is prefixed with an error
         // marker, and the move and rotation still follow.
         if (!punktTagValuesFromTextboxes(ref pt))
         {
            MessageShow("Fehler beim Schreiben der Sachdatenelemente", "", cc_interface.UC_NorvidexStatusBar.MessageErrorLevel.Error);
            rowActive.Cells[8].Value = "_FEHLER bein Sachdaten Schreiben " + rowActive.Cells[8].Value;
         }
         // From here the rotation is decided only by comparing wTxt with the new angle value and
         // by the user's answer.
         winkelChanged = false;

         if (cc_allgemein.cc_ToDouble(wTxt) != cc_allgemein.cc_ToDouble(rowActive.Cells[7].Value.ToString()))
         {
            if (MessageBox.Show("Winkel geändert!" + "\n" + "von: " + wTxt + "\n" + "nach: " + rowActive.Cells[7].Value.ToString() + "\n\n" + " Soll die Zelle gedreht werden?",
                  ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               // The difference is old angle minus new angle, and dividing by 180/π turns degrees
               // into radians. For example, an old angle of 100 and a new angle of 90 give 10 /
               // 57.2958 ≈ 0.1745.
               deltaPhi = (cc_allgemein.cc_ToDouble(wTxt) - cc_allgemein.cc_ToDouble(rowActive.Cells[7].Value.ToString())) / 57.29577951308232;
               winkelChanged = true;
            }
            else
            {
               winkelChanged = false;
            }
         }

         bool koordinatChanged = false;
         // The old position is rebuilt from the formatted snapshot, so it carries the precision of
         // formatieren and not the raw stored doubles. R maps to X, H to Y, Z to Z.
         Point3d p1 = new Point3d();
         // The split relies on the formatted R, H and Z values containing no semicolon. With fewer
         // than three parts Z falls back to 0.
         string[] pxyz = oldKxywz.Split(';');
         p1.X = cc_allgemein.cc_ToDouble(pxyz[0]);
         p1.Y = cc_allgemein.cc_ToDouble(pxyz[1]);
         if (pxyz.Length > 2)
            p1.Z = cc_allgemein.cc_ToDouble(pxyz[2]);
         else
            p1.Z = 0.0;

         // The new position is parsed from the raw text box strings, in the same R, H, Z order as
         // the snapshot.
         string x2yz = this.textBox_R.Text + ";" + this.textBox_H.Text + ";" + this.textBox_Z.Text;
         Point3d p2 = new Point3d();
         string[] p2xyz = x2yz.Split(';');
         p2.X = cc_allgemein.cc_ToDouble(p2xyz[0]);
         p2.Y = cc_allgemein.cc_ToDouble(p2xyz[1]);
         if (p2xyz.Length > 2)
            p2.Z = cc_allgemein.cc_ToDouble(p2xyz[2]);
         else
            p2.Z = 0.0;

         // The unit scale makes the transform below move and rotate without scaling.
         Point3d dif = new Point3d();
         dif.X = 1.0;
         dif.Y = 1.0;
         dif.Z = 1.0;

         // The coordinates are compared as exact doubles. In a 3D model a change on any axis asks
         // the user. In a 2D model only X or Y changes ask, so a change of Z alone moves nothing.
         if ((p1.X != p2.X) || (p1.Y != p2.Y) || (p1.Z != p2.Z))
         {
            if (peldabex.Model_is3d())
            {
               if (MessageBox.Show("Koordinaten geändert!" + "\n" + "von: " + oldKxywz + "\n" + "nach: " + x2yz + "\n\n" + " Soll die Zelle verschoben werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
               {
                  koordinatChanged = true;
               }
            }
            else if ((p1.X != p2.X) || (p1.Y != p2.Y))
            {
               if (MessageBox.Show("Koordinaten geändert!" + "\n" + "von: " + oldKxywz + "\n" + "nach: " + x2yz + "\n\n" + " Soll die Zelle verschoben werden?", ProgramData.ProgramName, MessageBoxButtons.YesNo) == DialogResult.Yes)
               {
                  koordinatChanged = true;
               }
            }
         }
         // If the element is no longer valid, nothing is moved or zoomed, and the R column of the
         // row is marked instead.
         if (!pt.element.IsValid)
         {
            if (rowActive != null)
            {
               rowActive.Cells[4].Value = "_nicht mehr vorhanden?";
            }
         }
         else
         {
            if (koordinatChanged || winkelChanged)
            {
               // p2 becomes the offset from the old to the new position. For example, old (100,
               // 200, 0) and new (105, 200, 0) give (5, 0, 0).
               p2.X = p2.X - p1.X;
               p2.Y = p2.Y - p1.Y;
               p2.Z = p2.Z - p1.Z;

               dif.X = 1.0;
               dif.Y = 1.0;
               dif.Z = 1.0;
               // The call receives the radian angle, pt.p, the offset and the unit scale, then
               // passes false as the last argument.
               jalradex.elementScaleRotateAndMove(pt.element, deltaPhi, pt.p, p2, dif, false);
               // The R, H, Z and W tag values are read back from the transformed element so that
               // they match its new placement.
               jalradex.pointSetTagValuesRHZWfromElement(ref pt);
               var tags = pt.element.GetTags();
               bool ih = false;
               // Each tag is shifted by the same offset as the element. Its hidden flag is read
               // before SetPosition and set again afterwards, so the tag keeps its visibility.
               foreach (TagElement tag in tags)
               {
                  ih = tag.IsHidden;
                  tag.SetPosition(tag.GetPosition().Add(p2));
                  tag.IsHidden = ih;
                  tag.Rewrite();
               }
            }
            if (this.checkBox_Zoom.Checked)
            {
               peldabex.Element_Zoom(pt.element, 1.0, false);
            }
         }
      }

      /// <summary>
      /// Quick filter: shows only the rows whose number or A column contains the typed text, then
      /// picks a row to make active.
      /// </summary>
      private void textBox_Point_TextChanged(object sender, EventArgs e)
      {
         // The tooltip of label_Point selects the column. "A" uses column 2, and "N" or any other
         // text uses column 1.
         int col = 1;
         string help = this.toolTip1.GetToolTip(this.label_Point);
         if (help == "N") col = 1;
         if (help == "A") col = 2;

         int anzahl = 0, selRow = -1;
         for (int i = 0; i < this.dataGridView_Points.Rows.Count; i++)
         {
            // An empty filter shows every row and counts it.
            if (this.textBox_Point.Text == "")
            {
               this.dataGridView_Points.Rows[i].Visible = true;
               anzahl++;
            }
            else if (!this.dataGridView_Points.Rows[i].Cells[col].Value.ToString().ToUpper().Contains(this.textBox_Point.Text.ToUpper()))
            {
               this.dataGridView_Points.Rows[i].Visible = false;
            }
            else
            {
               this.dataGridView_Points.Rows[i].Visible = true;
               anzahl++;
               // selRow ends on the last matching row. It is only used when exactly one row
               // matches.
               selRow = i;
            }
         }
         // No match clears the point fields. One match activates that row. More than one activates
         // row 0, whether or not row 0 matched.
         switch (anzahl)
         {
            case 0:
               pointDataClear();
               break;
            case 1:
               dataGridView_Points_SetRowActive(selRow);
               break;
            default:
               dataGridView_Points_SetRowActive(0);
               break;
         }
      }

      private void neuerPunktToolStripMenuItem1_Click(object sender, EventArgs e)
      {
         punktNeu();
      }

      private void checkBox_ColFit_CheckedChanged(object sender, EventArgs e)
      {
         // AllCells sizes each column to fit its content, and None leaves the widths as they are.
         if(this.checkBox_ColFit.Checked)
            this.dataGridView_Points.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
         else
            this.dataGridView_Points.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      }

      private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
      {
         new Views.SettingsView().ShowDialog();
      }

      private void toolStripComboBox1_Click(object sender, EventArgs e)
      {
      }

      private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Index changes made while the box has no focus, such as setting SelectedIndex from code,
         // are ignored.
         if (!toolStripComboBox1.Focused) return;
         int ii = this.toolStripComboBox1.SelectedIndex;
         // An index past the end of the profile list keeps the current profile. The controls are
         // reinitialised from the DGN in both cases.
         if (ii < zenridex.Settings.SettingsManager.Program.Data.SettingsProfileList.Count)
         {
            zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile = zenridex.Settings.SettingsManager.Program.Data.SettingsProfileList[ii];
         }
         InitializeControlsFromDGN();
      }

      private void button_delete_Click(object sender, EventArgs e)
      {
         using (Views.PointsDelete PD = new Views.PointsDelete())
         {
            // The dialog's choices are passed on only when it closes with OK.
            if (PD.ShowDialog() == DialogResult.OK)
            {
               this.PointsDelete(PD.onlyInList, PD.dbDelete, PD.ggDelete);
            }
         }
      }

      public jalradex.ipunktElement[] PointsExport(bool onlySelected)
      {
         List<jalradex.ipunktElement> pt = new List<jalradex.ipunktElement>();
         return pt.ToArray();
      }

      /// <summary>
      /// Builds export text lines from the grid rows. expValues is a list of "key=value" entries,
      /// and the first entry's key is the block prefix that later keys are matched against. Entries
      /// ending in "+" choose the exported fields in order. Lines are either joined with a
      /// separator or placed into fixed columns from exportSpalten, whose values take the form
      /// "start,end". An optional header line comes first.
      /// </summary>
      public string[] PointsExportWith(string[] expVaris, int exportVariantenIndex, string[] expValues, System.Collections.Generic.KeyValuePair<string, string>[] exportSpalten, bool onlySelected)
      {
         string variName = expVaris[exportVariantenIndex];
         bool withCode = false;
         bool withCodeFill = false;
         bool withIndex = false;
         bool withIndexZwS = false;          
         bool withIndexIW = false;           
         bool withIndexID = false;           
         bool withChouldFirst = false;
         string surroundIndex = "";
         string markSourroundIndex = "";
         string formatPointIndex = " ";      //Punkt-Format mit Leerzeichen, Tap oder Semikolon
         string fValueFirst = "";
         string fValueFirstMerk = "";
         List<string> pointPloborExport = new List<string>();
         string wert = "";
         bool erste = true;
         int fixendesFormat = 0;
         int flaeche1 = -1;
         flaeche1 = -1;
         erste = true;
         // Each entry is split at '='. The header branch and the field branch below both read
         // paar[1], so those entries need a value part.
         for (int ii = 0; ii < expValues.Length; ii++)
         {
            var paar = expValues[ii].Split('=');
            if (paar.Length == 0) continue;
            // The first entry, or the entry right after field number 25, sets wert and reads the
            // comma-separated option list by position. Positions 2 and 6 are not read.
            if (erste)
            {
               wert = paar[0];
               var fParameters = paar[1].Split(',');
               for (int j = 0; j < fParameters.Length; j++)
               {
                  switch (j)
                  {
                     case 0:      //with Code in the first column
                        int tmp = Extensions.cc_ToInt(fParameters[j]);
                        // Code mode 0 sets only withCode, 1 only withCodeFill, and 2 both. Any
                        // other value leaves both false.
                        switch (tmp)
                        {
                           case 0:
                              withCode = true;
                              break;
                           case 1:
                              withCodeFill = true;
                              break;
                           case 2:
                              withCode = true;
                              withCodeFill = true;
                              break;
                        }
                        break;
                     case 1:      //with Index in the first column
                        tmp = Extensions.cc_ToInt(fParameters[j]);
                        // Index mode 1 builds the header from the first bracket text of each field
                        // entry, and mode 2 from the second. Mode 0, or any other value, writes no
                        // delimited header.
                        switch (tmp)
                        {
                           case 0:
                              withIndex = false;
                              break;
                           case 1:
                              withIndex = true;
                              withIndexZwS = true;
                              withIndexIW = false;
                              break;
                           case 2:
                              withIndex = true;
                              withIndexIW = true;
                              withIndexZwS = false;
                              break;
                        }
                        break;
                     case 3:      //Format Punktnummer
                        // Values other than 0, 1 or 2 keep the default separator, a space.
                        if (Extensions.cc_ToInt(fParameters[j]) == 0) formatPointIndex = " ";
                        if (Extensions.cc_ToInt(fParameters[j]) == 1) formatPointIndex = ";";
                        if (Extensions.cc_ToInt(fParameters[j]) == 2) formatPointIndex = ",";
                        break;
                     case 4:      //with Chould for Index
                        withChouldFirst = fParameters[j] == "1" ? true : false;
                        break;
                     case 5:      //with formatet Index
                        bool withFormatIndex = fParameters[j] == "1" ? true : false;
                        break;
                     case 7:      //with NCode Points
                        // withIndexID switches from delimited lines to fixed-width lines built by
                        // wertInZeile.
                        withIndexID = fParameters[j] == "1" ? true : false;
                        break;
                  }
               }
               erste = false;
            }
            //test Index gefunden
            if (paar[0] == wert + "#")
            {
               surroundIndex = paar[1];
            }
            //test Existenzbedingung gefunden
            if (paar[0] == wert + "$")
            {
               var t0 = paar[1].Replace(",", ";");

            }
            //test auf Export-Type mit Feldwerte
            if (paar[0].Length == wert.Length + 2)
            {
               flaeche1 = Extensions.cc_ToInt(paar[0].Replace(wert, ""));
               // Only values ending in "+" are exported. The value "[R][Rechts+]" splits at "]["
               // into t0 = "R" and t1 = "Rechts", after the brackets, '+' and '-' are removed.
               if (paar[1].EndsWith("+"))
               {
                  var meh = paar[1].Replace("][", "\t").Split('\t');

                  var t0 = meh[0].Replace("[", "");
                  var t1 = meh[1].Replace("]", "").Replace("+", "").Replace("-", "");
                  if (withIndexZwS)
                  {
                     fValueFirst += t0 + ";";
                  }

                  if (withIndexIW)
                  {
                     fValueFirst += t1 + ";";
                  }

                  // fValueFirstMerk collects the first bracket texts in entry order. It later
                  // decides which point fields each line holds and in what order.
                  fValueFirstMerk += t0 + ";";
                  markSourroundIndex += t0 + ";";
               }
               // Field number 25 closes the block, so the next entry is read as a new header with
               // its own prefix and options.
               if (flaeche1 == 25) erste = true;
            }
         }
         fValueFirst = fValueFirst.TrimEnd(';');
         fValueFirstMerk = fValueFirstMerk.TrimEnd(';');
         if (withIndexID)
         {
            foreach (var skl in exportSpalten)
            {
               var parms = skl.Value.Split(',');
               // The line width is the largest end column in exportSpalten. Each value needs a
               // comma, because the part after it is read.
               if (Extensions.cc_ToInt(parms[1]) > fixendesFormat)
               {
                  fixendesFormat = Extensions.cc_ToInt(parms[1]);
               }
            }
            if (surroundIndex != "")
            {
               // "?" produces a column ruler of repeating digits. A width of 12 gives
               // "123456789012".
               if (surroundIndex == "?")
               {
                  surroundIndex = "";
                  for (int k = 1; k < fixendesFormat + 1; k++)
                  {
                     surroundIndex += (k % 10).ToString();
                  }
               }
               else
               {
                  // Any other header text is expanded as a MicroStation configuration variable
                  // before it is added.
                  surroundIndex = peldabex.Workspace_ExpandConfigurationVariable(surroundIndex);
               }
               pointPloborExport.Add(surroundIndex);
            }
         }
         else if (withIndex)
         {
            // The delimited header is the collected field labels joined with the chosen separator.
            pointPloborExport.Add(fValueFirst.Replace(";", formatPointIndex));
         }
         var rc = this.dataGridView_Points.Rows;
         int countExported = 0;
         // Row visibility left by the search filters is not checked. With onlySelected set, only
         // selection decides which rows are exported.
         for (int y = 0; y < rc.Count; y++)
         {

            string zeile = "";
            if (withIndexID)
            {
               // Fixed-width lines start as spaces of the full width, and values are written into
               // them at their columns.
               zeile = new string(' ', fixendesFormat);
            }
            var punktRow = (jalradex.ipunktElement)rc[y].Tag;
            var include = true;
            if (onlySelected && !(rc[y].Selected)) include = false;
            if (include)
            {
               countExported++;
               // Each field letter picks a point value. The letters are matched without regard to
               // case.
               var xxx = fValueFirstMerk.Split(';');
               for (int z = 0; z < xxx.Length; z++)
               {
                  string wert2 = "";
                  string feld = xxx[z].ToUpper();
                  switch (feld)
                  {
                     case "A":
                        wert2 = punktRow.data.A;
                        break;
                     case "B":
                        wert2 = punktRow.data.B;
                        break;
                     case "C":
                        wert2 = punktRow.data.C;
                        break;
                     case "D":
                        wert2 = punktRow.data.D;
                        break;
                     case "E":
                        wert2 = punktRow.data.E;
                        break;
                     case "F":
                        wert2 = punktRow.data.F;
                        break;
                     case "G":
                        wert2 = punktRow.data.G;
                        break;
                     case "H":
                        // H and Y use the H format of the active profile, R and X the R format, W
                        // the W format and Z the Z format. The other letters are taken as stored
                        // text.
                        wert2 = punktRow.data.H.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
                        break;
                     case "I":
                        wert2 = punktRow.data.I;
                        break;
                     case "J":
                        wert2 = punktRow.data.J;
                        break;
                     case "K":
                        wert2 = punktRow.data.K;
                        break;
                     case "L":
                        wert2 = punktRow.data.L;
                        break;
                     case "M":
                        wert2 = punktRow.data.M;
                        break;
                     case "N":
                        wert2 = punktRow.data.N;
                        break;
                     case "O":
                        wert2 = punktRow.data.O;
                        break;
                     case "P":
                        wert2 = punktRow.data.P;
                        break;
                     case "Q":
                        wert2 = punktRow.data.Q;
                        break;
                     case "R":
                        wert2 = punktRow.data.R.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
                        break;
                     case "S":
                        wert2 = punktRow.data.S;
                        break;
                     case "T":
                        wert2 = punktRow.data.T;
                        break;
                     case "U":
                        wert2 = punktRow.data.U;
                        break;
                     case "V":
                        wert2 = punktRow.data.V;
                        break;
                     case "W":
                        wert2 = punktRow.data.W.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Wformat);
                        break;
                     case "X":
                        wert2 = punktRow.data.X.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
                        break;
                     case "Y":
                        wert2 = punktRow.data.Y.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
                        break;
                     case "Z":
                        wert2 = punktRow.data.Z.cc_ToString(zenridex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Zformat);
                        break;
                     default:
                        // Unknown field labels are skipped and add nothing to the line, not even a
                        // separator.
                        feld = "";
                        break;
                  }
                  if (feld != "")
                  {
                     if (withIndexID)
                     {
                        wertInZeile(wert2, ref zeile, exportSpalten, xxx[z]);

                     }
                     else
                     {
                        // In delimited mode every value is followed by the separator, including
                        // the last one. The trim below removes it.
                        zeile += wert2 + formatPointIndex;
                     }
                  }
               }
               // TrimEnd removes every trailing separator, so empty trailing fields vanish as
               // well. For example, "1;;" becomes "1". In fixed-width mode the separator stays a
               // space unless option 3 changed it, so trailing blank columns are cut too.
               switch (formatPointIndex)
               {
                  case " ":
                     zeile = zeile.TrimEnd(' ');
                     break;
                  case ";":
                     zeile = zeile.TrimEnd(';');
                     break;
                  case ",":
                     zeile = zeile.TrimEnd(',');
                     break;
               }
               pointPloborExport.Add(zeile);
            }
         }
         return pointPloborExport.ToArray();
      }

      /// <summary>
      /// Writes one value into its fixed columns. The matching exportSpalten value gives a 1-based
      /// start and an end, and the field is end minus start characters wide.
      /// </summary>
      private void wertInZeile(string wert, ref string zeile, System.Collections.Generic.KeyValuePair<string, string>[] exportSpalten, string v)
      {
         int ende = 0;
         int start = 0;
         foreach (var es in exportSpalten)
         {
            if (es.Key.ToUpper() == v.ToUpper())
            {
               var exportSpaltenStartEnde = es.Value.Split(',');
               start = Extensions.cc_ToInt(exportSpaltenStartEnde[0]);
               ende = Extensions.cc_ToInt(exportSpaltenStartEnde[1]);
               break;
            }
         }
         // If no key matches, start and end both stay 0, the product is 0 and the line is left
         // unchanged.
         if ((start * ende) > 0)
         {
            // The value is cut or padded to exactly the field width. For start 5 and end 10 the
            // width is 5, so "AB" becomes "AB   " and replaces the characters at index 4 to 8.
            if (wert.Length > (ende - start))
               wert = wert.Substring(0, ende - start);
            if (wert.Length < (ende - start))
               wert += new string(' ', (ende - start) - wert.Length);

            int wertLength = wert.Length;
            // If the field reaches past the end of the line, everything from the start column
            // onward is removed before the insert.
            if ((start - 1) + wertLength <= zeile.Length)
               zeile = zeile.Remove(start - 1, wertLength);
            else
               zeile = zeile.Remove(start - 1, zeile.Length - (start - 1));
            zeile = zeile.Insert(start - 1, wert);

         }
      }

      /// <summary>
      /// Deletes the elements of the selected rows unless onlyInList is set, then removes all
      /// selected rows from the grid. The returned count is the number of deletions, so with
      /// onlyInList it is 0.
      /// </summary>
      public int PointsDelete(bool onlyInList, bool withDB, bool withGG)
      {
         int no = 0;
         bool mainReady = false;

         for (int i = 0; i < dataGridView_Points.Rows.Count; i++)
         {
            if (!onlyInList && dataGridView_Points.Rows[i].Selected)
            {
               mainReady = false;
               //delete Point
               var pt = (jalradex.ipunktElement)dataGridView_Points.Rows[i].Tag;
               Bentley.Interop.MicroStationDGN.Element tmpElm = jalradex.ipunktGetElement(pt);
               ModelReference ModelRef = tmpElm.ModelReference;
               // With withGG set and a graphic group above 0, every graphical element of that
               // group in the model is removed. The whole group counts as one deletion.
               if (withGG)
               {
                  int graphicGroup = tmpElm.GraphicGroup;
                  if (graphicGroup > 0)
                  {
                     ElementScanCriteria sc = new ElementScanCriteria();
                     sc.ExcludeNonGraphical();
                     sc.IncludeOnlyGraphicGroup(graphicGroup);

                     ElementEnumerator elems = null;
                     elems = ModelRef.Scan(sc);
                     // loop through the elements to remove them
                     while (elems.MoveNext()) ModelRef.RemoveElement(elems.Current);

                     mainReady = true;
                     no++;
                  }
               }
               // Without a group removal, only the point's own element is removed.
               if (!mainReady)
               {
                  ModelRef.RemoveElement(pt.element);
                  no++;
               }
            }
         }
         // Grid rows are removed only after the loop, so the row indices used above stay valid
         // while the elements are deleted.
         foreach (DataGridViewRow r in dataGridView_Points.SelectedRows)
            dataGridView_Points.Rows.RemoveAt(r.Index);

         // After the deletions the add-in sends the MicroStation key-in "selview all".
         peldabex.SendKeyin("selview all");

         return no;
      }

      private void button1_Click(object sender, EventArgs e)
      {
         this.PunkteSachdatenAendern(true);
      }

      /// <summary>
      /// Runs the batch change and reports the result in the message center. The result string has
      /// the form "count;details".
      /// </summary>
      private string PunkteSachdatenAendern(bool askToStart)
      {
         var rt = Punkte_Aendern(askToStart);
         var pl = rt.Split(';');
         // More than two parts means the details hold extra ';' entries and are shown as an error.
         // For example, "3;" is shown as information and "3;a;b" as an error. An early text result
         // without ';' appears in the count position.
         if (pl.Length > 2)
         {
            peldabex.MessageCenter_ShowMessage(Bentley.MstnPlatformNET.MessageType.Error, "Punkte ändern: " + pl[0] + " Punkte - Fehler siehe Details:", rt.Replace(';', '\n'), Bentley.MstnPlatformNET.MessageAlert.Balloon);
         }
         else
         {
            peldabex.MessageCenter_ShowMessage(Bentley.MstnPlatformNET.MessageType.Info, "Punkte ändern: " + pl[0] + " Punkte", rt.Replace(';', '\n'), Bentley.MstnPlatformNET.MessageAlert.Balloon);
         }

         return rt;
      }

      /// <summary>
      /// Gathers the batch change inputs from the controls. Returns a German message text when no
      /// field or no action is selected.
      /// </summary>
      private string Punkte_Aendern(bool askToStart)
      {
         string fields = "";
         for (int i = 0; i < this.listView_AktionFields.Items.Count; i++)
         {
            if (this.listView_AktionFields.Items[i].Selected)
               fields += this.listView_AktionFields.Items[i].Text + "\t";
         }
         fields = fields.TrimEnd('\t');
         if (fields == "") return "keine Sachdatenfelder gewählt";
         string action = "";
         for (int i = 0; i < this.listView_ActionWhat.Items.Count; i++)
         {
            if (this.listView_ActionWhat.Items[i].Selected)
            {
               action = this.listView_ActionWhat.Items[i].Text;
               break;
            }
         }
         if (action == "") return "keine Aktion gewählt";
         // The parameters are joined with tabs: the new text, the checkbox as "TRUE" or "FALSE",
         // and the combo text.
         string paras = this.textBox_New.Text + "\t" + this.checkBox_New.Checked.ToString().ToUpper() + "\t" + this.comboBox_New.Text;
         int whatInList = -1;
         // The radio buttons map to 0 for all rows, 1 for selected rows and 2 for rows whose first
         // cell is selected. With none checked the value stays -1, nothing is picked and the
         // result is "0".
         if (this.radioButton_all.Checked) whatInList = 0;
         if (this.radioButton_mark.Checked) whatInList = 1;
         if (this.radioButton_check.Checked) whatInList = 2;

         return this.Punkte_Aendern(fields, action, paras, whatInList, askToStart);
      }
      /// <summary>
      /// Collects the target points and asks for confirmation if requested. It then runs the change
      /// overload that takes the list by ref. Returns "0" when nothing is picked and an empty
      /// string when the user declines.
      /// </summary>
      private string Punkte_Aendern(string fields, string action, string parameter, int whatInList, bool askToStart)
      {
         List<jalradex.ipunktElement> pt = new List<jalradex.ipunktElement>();

         for (int i = 0; i < this.dataGridView_Points.RowCount; i++)
         {
            jalradex.ipunktElement punkt = (jalradex.ipunktElement)dataGridView_Points.Rows[i].Tag;
            bool add = false;
            switch (whatInList)
            {
               case 0:
                  add = true;
                  break;
               case 1:
                  add = dataGridView_Points.Rows[i].Selected;
                  break;
               case 2:
                  add = dataGridView_Points.Rows[i].Cells[0].Selected;
                  break;
            }
            if (add)
            {
               pt.Add(punkt);
            }
         }
         if (pt.Count == 0)
            return "0";
         if (askToStart)
         {
            string txt = "";
            if (pt.Count == 1)
            {
               txt = "Soll der eine gewählte Punkt bearbeitet werden?";
            }
            else
            {
               txt = "Sollen die " + pt.Count.ToString() + " Punkte bearbeitet werden?";
            }
            if (MessageBox.Show(txt, ProgramData.ProgramName, MessageBoxButtons.YesNo) != DialogResult.Yes) return "";

         }
         // The count is read after the call, so it reflects the list as that call leaves it.
         string r = this.Punkte_Aendern(fields, action, parameter, ref pt);

         return pt.Count.ToString() + ";" + r;
      }
   }
}
