/*
 * Moves the attribute values of a point element between its tag set, an in-memory data record and
 * a column of form text boxes lettered A to Z, and sends selected grid points to MicroStation as
 * key-ins. Tag prompts give the boxes their labels. punktTagValuesInData fills iEle.data from the
 * tags and punktDataInTextboxes shows that data, while punktDataFromTextBoxes and
 * punktTagValuesFromTextboxes carry edits back to the record or to the tags. Grid rows hold X, Y
 * and Z in cells 4 to 6 and the point element in their Tag, and the dataGridGet helpers read only
 * visible selected rows. punktKoordinatenSenden replays those points as XY= key-ins and puts the
 * new elements into graphic and named groups.
 */
using Bentley.GeometryNET;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using Bentley.Interop.MicroStationDGN;
using jalradex.Settings;
using static jalradex.Settings.SettingsManager;
using peldabex.Utilities;
using peldabex.Utilities.COM;
using peldabex.Extensions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace jalradex
{
    public partial class AddInUserControl
    {

        //      Procedure   tagSetPromptsInLabels - set the labels according to tag-prompts / defaults
        private void tagSetPromptsInLabels(TagSet tagSet) {

            // Each tag definition is matched by its upper-cased name, so "a" and "A" reach the
            // same label. Names other than the single letters A to Z are ignored, and when two
            // definitions share a letter the later one wins.
            foreach(TagDefinition TagDef in tagSet.TagDefinitions) {

                switch (TagDef.Name.ToUpper()) {
                    case "A":
                        // A non-empty prompt from the tag set becomes the label with a colon
                        // appended, and an empty prompt falls back to the built-in German caption;
                        // the same pattern repeats for every letter below.
                        if (TagDef.Prompt != "") {
                            label_A.Text = TagDef.Prompt + ":";
                        } else {
                            label_A.Text = "PArt-Code:";
                        };
                        // The tag's default value is kept in the text box's Tag property rather
                        // than its Text, so it is stored beside the box without changing what the
                        // box displays.
                        textBox_A.Tag = TagDef.DefaultValue;
                        break;
                    case "B":
                        if(TagDef.Prompt != "" ) {
                            label_B.Text = TagDef.Prompt + ":";
                        } else {
                            label_B.Text = "Bedingungen:";
                        };
                        textBox_B.Tag = TagDef.DefaultValue;
                        break;
                    case "C":
                        if (TagDef.Prompt != "") {
                            label_C.Text = TagDef.Prompt + ":";
                        } else {
                            label_C.Text = "Katalogkurzname:";
                        };
                        textBox_C.Tag = TagDef.DefaultValue;
                        break;
                    case "D":
                        if (TagDef.Prompt != "") {
                            label_D.Text = TagDef.Prompt + ":";
                        } else {
                            label_D.Text = "Datum:";
                        };
                        textBox_D.Tag = TagDef.DefaultValue;
                        break;
                    case "E":
                        if (TagDef.Prompt != "") {
                            label_E.Text = TagDef.Prompt + ":";
                        } else {
                            label_E.Text = "Ebene:";
                        }
                        textBox_E.Tag = TagDef.DefaultValue;
                        break;
                    case "F":
                        if (TagDef.Prompt != "") {
                            label_F.Text = TagDef.Prompt + ":";
                        } else {
                            label_F.Text = "Flag-Digi:";
                        }
                        textBox_F.Tag = TagDef.DefaultValue;
                        break;
                    case "G":
                        if (TagDef.Prompt != "") {
                            label_G.Text = TagDef.Prompt + ":";
                        } else {
                            label_G.Text = "Größe in m:";
                        }
                        textBox_G.Tag = TagDef.DefaultValue;
                        break;
                    case "H":
                        if (TagDef.Prompt != "") {
                            label_H.Text = TagDef.Prompt + ":";
                        } else {
                            label_H.Text = "Hochwert:";
                        }
                        textBox_H.Tag = TagDef.DefaultValue;
                        break;
                    case "I":
                        if (TagDef.Prompt != "") {
                            label_I.Text = TagDef.Prompt + ":";
                        } else {
                            label_I.Text = "lfd.Nr.:" + Environment.NewLine + "der Koordinate";
                        }
                        textBox_I.Tag = TagDef.DefaultValue;
                        break;
                    case "J":
                        if (TagDef.Prompt != "") {
                            label_J.Text = TagDef.Prompt + ":";
                        } else {
                            label_J.Text = "Anz.der Digi- talisierungen:";
                        }
                        textBox_J.Tag = TagDef.DefaultValue;
                        break;
                    case "K":
                        if (TagDef.Prompt != "") {
                            label_K.Text = TagDef.Prompt + ":";
                        } else {
                            label_K.Text = "ext.BZSN Shlüssel::";
                        }
                        textBox_K.Tag = TagDef.DefaultValue;
                        break;
                    case "L":
                        if (TagDef.Prompt != "") {
                            label_L.Text = TagDef.Prompt + ":";
                        } else {
                            label_L.Text = "Lageklasse:";
                        }
                        textBox_L.Tag = TagDef.DefaultValue;
                        break;
                    case "M":
                        if (TagDef.Prompt != "") {
                            label_M.Text = TagDef.Prompt + ":";
                        } else {
                            label_M.Text = "Höhenklasse:";
                        }
                        textBox_M.Tag = TagDef.DefaultValue;
                        break;
                    case "N":
                        if (TagDef.Prompt != "") {
                            label_N.Text = TagDef.Prompt + ":";
                        } else {
                            label_N.Text = "Punktnummer:";
                        }
                        textBox_N.Tag = TagDef.DefaultValue;
                        break;
                    case "O":
                        if (TagDef.Prompt != "") {
                            label_O.Text = TagDef.Prompt + ":";
                        } else {
                            label_O.Text = "Linien:";
                        }
                        textBox_O.Tag = TagDef.DefaultValue;
                        break;
                    case "P":
                        if (TagDef.Prompt != "") {
                            label_P.Text = TagDef.Prompt + ":";
                        } else {
                            label_P.Text = "Dateipfad:";
                        }
                        textBox_P.Tag = TagDef.DefaultValue;
                        break;
                    case "Q":
                        if (TagDef.Prompt != "") {
                            label_Q.Text = TagDef.Prompt + ":";
                        } else {
                            label_Q.Text = "Bearbeiter:";
                        }
                        textBox_Q.Tag = TagDef.DefaultValue;
                        break;
                    case "R":
                        if (TagDef.Prompt != "") {
                            label_R.Text = TagDef.Prompt + ":";
                        } else {
                            label_R.Text = "Rechtswert:";
                        }
                        textBox_R.Tag = TagDef.DefaultValue;
                        break;
                    case "S":
                        if (TagDef.Prompt != "") {
                            label_S.Text = TagDef.Prompt + ":";
                        } else {
                            label_S.Text = "Frei1:";
                        }
                        textBox_S.Tag = TagDef.DefaultValue;
                        break;
                    case "T":
                        if (TagDef.Prompt != "") {
                            label_T.Text = TagDef.Prompt + ":";
                        } else {
                            label_T.Text = "Frei2:";
                        }
                        textBox_T.Tag = TagDef.DefaultValue;
                        break;
                    case "U":
                        if (TagDef.Prompt != "") {
                            label_U.Text = TagDef.Prompt + ":";
                        } else {
                            label_U.Text = "Frei3:";
                        }
                        textBox_U.Tag = TagDef.DefaultValue;
                        break;
                    case "V":
                        if (TagDef.Prompt != "") {
                            label_V.Text = TagDef.Prompt + ":";
                        } else {
                            label_V.Text = "Frei4:";
                        }
                        textBox_V.Tag = TagDef.DefaultValue;
                        break;
                    case "W":
                        if (TagDef.Prompt != "") {
                            label_W.Text = TagDef.Prompt + ":";
                        } else {
                            label_W.Text = "Winkel:";
                        }
                        textBox_W.Tag = TagDef.DefaultValue;
                        break;
                    case "X":
                        if (TagDef.Prompt != "") {
                            label_X.Text = TagDef.Prompt + ":";
                        } else {
                            label_X.Text = "Rechtswert" + Environment.NewLine + "Verzerrung:";
                        }
                        textBox_X.Tag = TagDef.DefaultValue;
                        break;
                    case "Y":
                        if (TagDef.Prompt != "") {
                            label_Y.Text = TagDef.Prompt + ":";
                        } else {
                            label_Y.Text = "Hochwert" + Environment.NewLine + "Verzerrung:";
                        }
                        textBox_Y.Tag = TagDef.DefaultValue;
                        break;
                    case "Z":
                        if (TagDef.Prompt != "") {
                            label_Z.Text = TagDef.Prompt + ":";
                        } else {
                            label_Z.Text = "Höhe:";
                        }
                        textBox_Z.Tag = TagDef.DefaultValue;
                        break;
                }
            }
        }

        //      procedure punktDataInTextboxes - fill the textboxes from ipunktElement data
        private void punktDataInTextboxes(ipunktElement iEle) {

            // The record is refreshed from the element's tags first, so the boxes show what is
            // stored on the element rather than whatever iEle.data held before.
            punktTagValuesInData(ref iEle);

            // Text fields are copied as they stand, while the numeric fields below are formatted
            // with patterns from the current settings profile.
            textBox_A.Text = iEle.data.A;
            textBox_B.Text = iEle.data.B;
            textBox_C.Text = iEle.data.C;
            textBox_D.Text = iEle.data.D;
            textBox_E.Text = iEle.data.E;
            textBox_F.Text = iEle.data.F;
            textBox_G.Text = iEle.data.G;
            // H and Y share Hformat and R and X share Rformat, while W uses Wformat and Z uses
            // Zformat, so changing Hformat or Rformat in the profile changes two boxes at once.
            textBox_H.Text = iEle.data.H.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
            textBox_I.Text = iEle.data.I;
            textBox_J.Text = iEle.data.J;
            textBox_K.Text = iEle.data.K;
            textBox_L.Text = iEle.data.L;
            textBox_M.Text = iEle.data.M;
            textBox_N.Text = iEle.data.N;
            textBox_O.Text = iEle.data.O;
            textBox_P.Text = iEle.data.P;
            textBox_Q.Text = iEle.data.Q;
            textBox_R.Text = iEle.data.R.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
            textBox_S.Text = iEle.data.S;
            textBox_T.Text = iEle.data.T;
            textBox_U.Text = iEle.data.U;
            textBox_V.Text = iEle.data.V;
            textBox_W.Text = iEle.data.W.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Wformat);
            textBox_X.Text = iEle.data.X.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
            textBox_Y.Text = iEle.data.Y.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
            textBox_Z.Text = iEle.data.Z.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Zformat);
        }

        //      procedure punktTagValuesInData - fill data from element tags
        public void punktTagValuesInData(ref ipunktElement iEle) {
            // Each letter A to Z is read with its own pointGetTagElement call and turned into text
            // with cc_ToString. Because iEle is passed by ref, the assignments to iEle.data reach
            // the caller's variable even if ipunktElement is a value type.
            iEle.data.A = IPunktUtilities.pointGetTagElement(ref iEle, "A").cc_ToString();
            iEle.data.B = IPunktUtilities.pointGetTagElement(ref iEle, "B").cc_ToString();
            iEle.data.C = IPunktUtilities.pointGetTagElement(ref iEle, "C").cc_ToString();
            iEle.data.D = IPunktUtilities.pointGetTagElement(ref iEle, "D").cc_ToString();
            iEle.data.E = IPunktUtilities.pointGetTagElement(ref iEle, "E").cc_ToString();
            iEle.data.F = IPunktUtilities.pointGetTagElement(ref iEle, "F").cc_ToString();
            iEle.data.G = IPunktUtilities.pointGetTagElement(ref iEle, "G").cc_ToString();
            // H, R, W, X and Y are numeric in the record, so their tag text is converted with
            // cc_ToDouble, and the other letters stay strings.
            iEle.data.H = IPunktUtilities.pointGetTagElement(ref iEle, "H").cc_ToString().cc_ToDouble();
            iEle.data.I = IPunktUtilities.pointGetTagElement(ref iEle, "I").cc_ToString();
            iEle.data.J = IPunktUtilities.pointGetTagElement(ref iEle, "J").cc_ToString();
            iEle.data.K = IPunktUtilities.pointGetTagElement(ref iEle, "K").cc_ToString();
            iEle.data.L = IPunktUtilities.pointGetTagElement(ref iEle, "L").cc_ToString();
            iEle.data.M = IPunktUtilities.pointGetTagElement(ref iEle, "M").cc_ToString();
            iEle.data.N = IPunktUtilities.pointGetTagElement(ref iEle, "N").cc_ToString();
            iEle.data.O = IPunktUtilities.pointGetTagElement(ref iEle, "O").cc_ToString();
            iEle.data.P = IPunktUtilities.pointGetTagElement(ref iEle, "P").cc_ToString();
            iEle.data.Q = IPunktUtilities.pointGetTagElement(ref iEle, "Q").cc_ToString();
            iEle.data.R = IPunktUtilities.pointGetTagElement(ref iEle, "R").cc_ToString().cc_ToDouble();
            iEle.data.S = IPunktUtilities.pointGetTagElement(ref iEle, "S").cc_ToString();
            iEle.data.T = IPunktUtilities.pointGetTagElement(ref iEle, "T").cc_ToString();
            iEle.data.U = IPunktUtilities.pointGetTagElement(ref iEle, "U").cc_ToString();
            iEle.data.V = IPunktUtilities.pointGetTagElement(ref iEle, "V").cc_ToString();
            iEle.data.W = IPunktUtilities.pointGetTagElement(ref iEle, "W").cc_ToString().cc_ToDouble();
            iEle.data.X = IPunktUtilities.pointGetTagElement(ref iEle, "X").cc_ToString().cc_ToDouble();
            iEle.data.Y = IPunktUtilities.pointGetTagElement(ref iEle, "Y").cc_ToString().cc_ToDouble();
            // Z is the only nullable number: an empty tag gives null, which keeps a point without
            // a height apart from one at height 0. Only non-empty text is converted, and the tag
            // is read a second time for that conversion.
            if (IPunktUtilities.pointGetTagElement(ref iEle, "Z").cc_ToString() == "") {
                iEle.data.Z = null;
            } else {
                iEle.data.Z = IPunktUtilities.pointGetTagElement(ref iEle, "Z").cc_ToString().cc_ToDouble();
            }
        }
        // procedure punktData From Textboxes - fill data from textBox fields
        private void punktDataFromTextBoxes(ref ipunktElement iEle) {
            // Mirrors punktTagValuesInData with the text boxes as the source, converting H, R, W,
            // X and Y with cc_ToDouble, so the record takes the typed values without touching the
            // element's tags.
            iEle.data.A = textBox_A.Text;
            iEle.data.B = textBox_B.Text;
            iEle.data.C = textBox_C.Text;
            iEle.data.D = textBox_D.Text;
            iEle.data.E = textBox_E.Text;
            iEle.data.F = textBox_F.Text;
            iEle.data.G = textBox_G.Text;
            iEle.data.H = textBox_H.Text.cc_ToDouble();
            iEle.data.I = textBox_I.Text;
            iEle.data.J = textBox_J.Text;
            iEle.data.K = textBox_K.Text;
            iEle.data.L = textBox_L.Text;
            iEle.data.M = textBox_M.Text;
            iEle.data.N = textBox_N.Text;
            iEle.data.O = textBox_O.Text;
            iEle.data.P = textBox_P.Text;
            iEle.data.Q = textBox_Q.Text;
            iEle.data.R = textBox_R.Text.cc_ToDouble();
            iEle.data.S = textBox_S.Text;
            iEle.data.T = textBox_T.Text;
            iEle.data.U = textBox_U.Text;
            iEle.data.V = textBox_V.Text;
            iEle.data.W = textBox_W.Text.cc_ToDouble();
            iEle.data.X = textBox_X.Text.cc_ToDouble();
            iEle.data.Y = textBox_Y.Text.cc_ToDouble();
            // An empty Z box yields null in the same way as an empty Z tag, so the height can be
            // cleared from the form.
            if (textBox_Z.Text == "") {
                iEle.data.Z = null;
            } else {
                iEle.data.Z = textBox_Z.Text.cc_ToDouble();
            }
        }

        //      procedure punktTagValuesFromTextboxes - fill element tagset from the textboxes
        private bool punktTagValuesFromTextboxes(ref ipunktElement iEle) {

            // Returns true once all 26 tags have been written, or false after showing the
            // exception message as a critical error. Tags written before the failing one keep
            // their new values, since nothing is rolled back.
            string cValue;
            try { 
                // Codes 65 to 90 are the characters A to Z, so each pass writes one tag. For
                // example, iTag 72 gives "H", and the text of box H is written as it is displayed,
                // with no conversion to a number.
                for(int iTag = 65; iTag < 91; iTag++) {
                    char cTag = (char)iTag;
                    string cTagDesc = cTag.ToString();
                    cValue = pointDataGet(cTagDesc);
                    IPunktUtilities.pointSetTagElement(ref iEle, cTagDesc, cValue);
                }
            } catch (Exception ex) {       
                MessageShow(ex.Message, "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.CriticalError);
                return false;
            }
            return true;
        }

        //     procedure punkteSuchenToolStripMenuItem1_Click
        private void punkteSuchenToolStripMenuItem1_Click(object sender, EventArgs e) {

            // Delegates the menu command to punkteSuchen.
            punkteSuchen();
        }

        //      event comboBox_Models.SelectedIndexChanged
        private void comboBox_Models_SelectedIndexChanged(object sender, EventArgs e) {

            // The handler acts only while the combo box has focus, so a selection changed by code
            // while the focus is elsewhere returns here and neither clears the grid nor restarts a
            // scan.
            if (!comboBox_Models.Focused) {
                return;
            }
            // The chosen model name is stored in the settings profile with Points_In_Model set and
            // the grid and point fields are emptied before ActionStartScan is raised, so a
            // subscriber starts from an empty list with the new model already in the profile. With
            // no subscriber, the null-conditional call does nothing.
            string sModel = comboBox_Models.SelectedItem.ToString();
            dataGridView_Points.Rows.Clear();
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model = true;
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = sModel;
            pointDataClear();
            label_Point.Text = "";
            textBox_Point.Text = "";

            ActionStartScan?.Invoke();
        }

        // event listBox_Models.SelectedIndexChanged
        private void listBox_Models_SelectedIndexChanged(object sender, EventArgs e) {

            if (!listBox_Models.Focused) {
                return;
            }
        }

        //      allmodelsAttach
        private void allModelsAttach() {
            // The active model's name is saved here so it can be reactivated at the end, because
            // the loop below activates each model in turn.
            string cModel1 = peldabex.Active.ModelReference.Name;

            // For every model of the active design file, each other model of the same file is
            // attached to it coincidentally, unless the check below blanks that model's name.
            string[] cModelNames = BentleyHelper.GetModelNamesFromActiveDgn();
            foreach (var cModel2 in cModelNames) {
                modelActivate(cModel2);
                // The names are joined with a tab before, between and after them, so a name can be
                // blanked by replacing tab+name+tab with two tabs. With names A and AB the string
                // is "\tA\tAB\t", and blanking A gives "\t\t\tAB\t", which leaves AB whole instead
                // of matching inside it.
                string cAttached = "\t" + String.Join("\t", cModelNames) + "\t";
                foreach (Attachment ref1 in peldabex.Active.ModelReference.Attachments) {
                    // Only attachments whose file and model are present are compared. Of those,
                    // only attachments that point back into the active design file and carry the
                    // name of the currently active model blank an entry.
                    if (!ref1.IsMissingFile && !ref1.IsMissingModel) {
                        if(ref1.DesignFile.FullName == peldabex.Active.DesignFile.FullName) {
                            if(ref1.Name == cModel2) {
                                cAttached = cAttached.Replace("\t" + cModel2 + "\t", "\t\t");
                            }
                        }
                    }
                }
                // Splitting on tabs yields empty strings at blanked and edge positions. These, and
                // the active model's own name, are skipped, and every remaining name is attached
                // to the active model.
                foreach(string cModel3 in cAttached.Split('\t')) {
                    if(cModel3 != "" && cModel3 != cModel2) {
                        // AddCoincident attaches each remaining model of this file at the same
                        // coordinates, with a fixed description that marks it as added by
                        // jalradex.
                        peldabex.Active.ModelReference.Attachments.AddCoincident(peldabex.Active.DesignFile.FullName, cModel3, "", "durch jalradex referenziert", false);
                    }
                }

            }
            // Activating the saved model again returns the user to the model that was active
            // before the call.
            modelActivate(cModel1);
        }

        //      event click listeLeeren
        private void listeLeerenToolStripMenuItem_Click(object sender, EventArgs e) {
            // Empties the point list and the point fields in the form only, leaving elements in
            // the model untouched.
            dataGridView_Points.Rows.Clear();
            pointDataClear();
            label_Point.Text = "";
            textBox_Point.Text = "";
        }

        //      event Click button_ac
        private void button_ac_Click(object sender, EventArgs e) {

            // Sends the selected points with the active cell placed at each one, without closing
            // back to the first point and without measuring.
            bool schliessen = false;
            bool placeCell = true;
            bool messen = false;

            punktKoordinatenSenden(schliessen, placeCell, messen);
        }

        //      Prozedur Meldung - Meldung oder Fehler anzeigen
        private void Meldung(string meldung, string details, bool isError) {
            // Maps the error flag onto the Error or Info status of MessageHelper.ShowMessage,
            // passing false as its third argument in both cases.
            if (isError) {
                MessageHelper.ShowMessage(meldung, details, false, peldabex.Enums.StatusEnum.Error);
            } else {
                MessageHelper.ShowMessage(meldung, details, false, peldabex.Enums.StatusEnum.Info);
            }
        }

        //      function dataGridGetPoints
        private DPoint3d[] dataGridGetPoints(System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows) {
            // Builds one DPoint3d per visible selected row, in the order of the selection
            // collection, from the text in cells 4, 5 and 6 as X, Y and Z. Rows hidden by a filter
            // are skipped, so an empty or fully hidden selection gives an empty array.
            List<DPoint3d> iPolyPts = new List<DPoint3d>();
            foreach (DataGridViewRow r in selectedRows) {
                if (r.Visible) {
                    DPoint3d pt1 = new DPoint3d();
                    pt1.X = r.Cells[4].Value.ToString().cc_ToDouble();
                    pt1.Y = r.Cells[5].Value.ToString().cc_ToDouble();
                    pt1.Z = r.Cells[6].Value.ToString().cc_ToDouble();
                    iPolyPts.Add(pt1);
                }
            }
            return iPolyPts.ToArray();
        }

        //      function dataGridGetElements
        private Element[] dataGridGetElements(DataGridViewSelectedRowCollection selectedRows) {
            // Each row's Tag holds the ipunktElement of that point, and its element is collected
            // for visible rows only; a Tag of any other type makes the cast throw.
            List<Element> lstElements = new List<Element>();
            foreach (DataGridViewRow r in selectedRows) {
                if (r.Visible) {
                    ipunktElement iEle = (ipunktElement)r.Tag;
                    lstElements.Add(iEle.element);
                }
            }
            return lstElements.ToArray();
        }

        //      function dataGridGetiPunktEles
        private ipunktElement[] dataGridGetiPunktEles(DataGridViewSelectedRowCollection selectedRows) {

            // Returns the ipunktElement objects of the visible selected rows in selection order;
            // punktKoordinatenSenden takes their coordinates from iEle.p rather than from the grid
            // cells.
            List<ipunktElement> lstEles = new List<ipunktElement>();
            foreach (DataGridViewRow r in selectedRows) {
                if (r.Visible) {
                    DPoint3d pt1 = new DPoint3d();
                    pt1.X = r.Cells[4].Value.ToString().cc_ToDouble();
                    pt1.Y = r.Cells[5].Value.ToString().cc_ToDouble();
                    pt1.Z = r.Cells[6].Value.ToString().cc_ToDouble();
                    ipunktElement iEle = (ipunktElement)r.Tag;
                    lstEles.Add(iEle);
                }
            }
            return lstEles.ToArray();
        }

        //      event Click button_xy
        private void button_xy_Click(object sender, EventArgs e) {

            // Sends the selected points as plain data points, with no cell placement, no closing
            // and no measuring, so they are entered into whatever command is active in
            // MicroStation.
            bool schliessen = false;
            bool placeCell = false;
            bool messen = false;

            punktKoordinatenSenden(schliessen, placeCell, messen);
        }

        // Procedure punktKoordinatenSenden - 
        private void punktKoordinatenSenden(bool schliessen, bool placeCell, bool messen) { 
            // messung sums MeasureResult1 after each point while measuring, and iCoords counts the
            // XY key-ins sent, including the closing one.
            double messung = 0;
            int iCoords = 0;

            // The mark key-in is sent first, before any command is started or any point is
            // entered.
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("mark", true);

            if (placeCell) {
                // Placing a cell needs an active cell. With an empty cell name, the method shows
                // an error and returns before any point is sent or any group is changed.
                if (peldabex.Active.Settings.CellName == "") {
                    peldabex.Utilities.MessageHelper.ShowMessage("keine aktive Zelle!", "", false, peldabex.Enums.StatusEnum.Error);
                    return;
                }
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("place cell icon", true);
            }
            if (messen) {
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("measure distance points", true);
            }

            // dgnLib gates the graphic-group handling inside the loop.
            bool dgnLib = true;
            if(SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model && peldabex.Active.ModelReference.Name == SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model) {
                dgnLib = true;
            }
            Point3d firstVertex = new Point3d();
            // The last valid graphical element before any point is sent serves as the reference.
            // After each key-in, the newest element is compared with it by ID, and a different ID
            // means the key-in created an element.
            Element lastElement = peldabex.Active.ModelReference.GetLastValidGraphicalElement();
            Element thisElement = null;

            ipunktElement[] lstEles = dataGridGetiPunktEles(dataGridView_Points.SelectedRows);

            NamedGroupElement neuGroup = null;
            List<Element> neuGroupEles = new List<Element>();
            int activeGrGroup = 0;
            int thisGrGroup = 0;
            // The first point's coordinates are kept in firstVertex for the closing key-in, and
            // every point element is collected in neuGroupEles for the connection group built
            // after reset.
            bool bFirstVertexNotSet = true;
            foreach (ipunktElement iEle in lstEles) {
                Point3d iPt = iEle.p;
                if (bFirstVertexNotSet) { // das erste element
                    firstVertex = iPt;
                    bFirstVertexNotSet = false;
                };
                //hier den line-String machen:
                neuGroupEles.Add(iEle.element);
                // thisGrGroup is read from the point element on each pass, so the group decision
                // below depends on the current point alone.
                thisGrGroup = iEle.element.GraphicGroup;
                neuGroup = null;
                // benannte Gruppe:
                if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups) {
                    
                    // With named groups enabled, the group is looked up by the point's N value.
                    // Only a group created here gets the point element added at once; an existing
                    // group is used as found, and a failed creation leaves neuGroup null, so later
                    // additions are skipped.
                    neuGroup = GetNamedGroup(iEle.data.N, peldabex.Active.ModelReference);
                    if (neuGroup == null) {
                        
                        neuGroup = CreateNamedGroup(iEle.data.N, "jalradex", peldabex.Active.ModelReference);
                        if (neuGroup != null) {
                            neuGroup.AddMember(iEle.element);
                            neuGroup.Rewrite();
                        }
                    }
                }
                // Coordinates go out as a single key-in of the form XY=x,y,z, with each value
                // formatted by cc_ToString.
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("XY=" + iPt.X.cc_ToString() + "," + iPt.Y.cc_ToString() + "," + iPt.Z.cc_ToString(), true);

                if (messen) {
                    // MeasureResult1 is read from the command state after each point and added to
                    // messung, and the running total is shown with four decimals.
                    CommandState comSta = zenridex.ComApp.CommandState;
                    messung = messung + comSta.MeasureResult1;
                    MessageShow("Messung: " + messung.cc_ToString("0.0000"), "", calmeno.NorvidexControls.NorvidexStatusBar.MessageErrorLevel.Info);
                }
                iCoords++;
                if (dgnLib) {
                    Bentley.Interop.MicroStationDGN.Application app = zenridex.ComApp;
                    // A point element in graphic group 0 gets a new number from
                    // UpdateGraphicGroupNumber; otherwise its own number is reused. For example, a
                    // point in group 7 puts the new element into group 7, while a point in group 0
                    // and its new element both move to the fresh number.
                    if (thisGrGroup == 0) {
                        activeGrGroup = app.UpdateGraphicGroupNumber();
                    } else {
                        activeGrGroup = thisGrGroup;
                    }

                    thisElement = peldabex.Active.ModelReference.GetLastValidGraphicalElement();
                    // Only when the key-in created a new element are the point element and the new
                    // element given the same graphic group and rewritten, and the new element
                    // added to the point's named group. Without a new element, nothing changes for
                    // this point.
                    if (lastElement.ID != thisElement.ID) {
                        iEle.element.GraphicGroup = activeGrGroup;
                        thisGrGroup = activeGrGroup;
                        iEle.element.Rewrite();
                        thisElement.GraphicGroup = activeGrGroup;
                        thisElement.Rewrite();
                        if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups && neuGroup != null) {
                            neuGroup.AddMember(thisElement);
                            neuGroup.Rewrite();
                        }
                    }
                    // The newest element becomes the reference for the next point, so each point
                    // is compared only with the state after the previous one.
                    lastElement = thisElement;
                }
            }
            // Closing sends the first point again, so three points A, B, C become A, B, C, A, and
            // the extra key-in is counted in iCoords.
            if (schliessen) {
                peldabex.Utilities.COM.BentleyHelper.SendKeyin("XY=" + firstVertex.X.cc_ToString() + "," + firstVertex.Y.cc_ToString() + "," + firstVertex.Z.cc_ToString(), true);
                iCoords++;
            }
            // Reset ends the running command. If an element was created since the last point's
            // check, it gets a named group named from its type and ID, with the description
            // VERBINDUNG, holding that element and every point element that was sent.
            peldabex.Utilities.COM.BentleyHelper.SendKeyin("reset", true);
            thisElement = peldabex.Active.ModelReference.GetLastValidGraphicalElement();
            if (lastElement.ID != thisElement.ID) {
                if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups) {
                    NamedGroupElement neuNgEle = CreateNamedGroup(thisElement.Type.ToString() + thisElement.ID.ToString(), "VERBINDUNG", peldabex.Active.ModelReference);
                    if (neuNgEle != null) {
                        neuNgEle.AddMember(thisElement);
                        foreach (Element ele in neuGroupEles) {
                            neuNgEle.AddMember(ele);
                        }
                        neuNgEle.Rewrite();
                    }
                }
            }
            // The final message shows MeasureResult1 as read after reset, not the running sum,
            // with the number of points sent as its details.
            if (messen) {
                Bentley.Interop.MicroStationDGN.CommandState comSta = zenridex.ComApp.CommandState;
                double messung1 = comSta.MeasureResult1;
                peldabex.Utilities.MessageHelper.ShowMessage("gemessene Länge: " + messung1.cc_ToString(), iCoords.ToString() + " Punkte", false, peldabex.Enums.StatusEnum.Info);
            }
        }

        //      event Click button_choose
        private void button_choose_Click(object sender, EventArgs e) {

            // Delegates to punktElementeWaehlen.
            punktElementeWaehlen();
        }

        // Prozedur punktElementeWaehlen
        private void punktElementeWaehlen() {

            // Replaces the current selection with the elements of the visible selected rows.
            // Elements whose ModelReference is not the active model, such as points found in
            // another model, are left unselected.
            Element[] lstEles = dataGridGetElements(dataGridView_Points.SelectedRows);
            ModelReference activeModel = peldabex.Active.ModelReference;
            activeModel.UnselectAllElements();
            foreach (Element modEle in lstEles) {
                if (activeModel == modEle.ModelReference) {
                    activeModel.SelectElement(modEle, false);
                }
            }
        }

        //      event Click button_Point2
        private void button_PointAction2_Click(object sender, EventArgs e) {

            // Clears the point fields through pointDataClear.
            pointDataClear();
        }

        //      pointDataSet - Feldwert in die Textbox schreiben
        public void pointDataSet(string fieldName, string value) {
            // The string overload writes only field A, with the name compared case-insensitively;
            // any other field name leaves the form unchanged.
            if (fieldName.ToUpper() == "A") {
                textBox_A.Text = value;
            }
        }
        public void pointDataSet(string fieldName, double value) {
            // R, H, Z and W take their format patterns from the current settings profile, and
            // every other field, including X and Y, uses the fixed pattern 0.0000.
            string sFormat = "0.0000";
            switch (fieldName.ToUpper()) {
                case "R":
                    sFormat = SettingsManager.Program.Data.CurrentSettingsProfile.Rformat;
                    break;
                case "H":
                    sFormat = SettingsManager.Program.Data.CurrentSettingsProfile.Hformat;
                    break;
                case "Z":
                    sFormat = SettingsManager.Program.Data.CurrentSettingsProfile.Zformat;
                    break;
                case "W":
                    sFormat = SettingsManager.Program.Data.CurrentSettingsProfile.Wformat;
                    break;
            }

            // The value is formatted once with the chosen pattern before the second switch picks
            // the target box.
            string newValue = value.cc_ToString(sFormat);
            // The formatted text is written to the box of the same letter, and a name outside A to
            // Z is formatted and then ignored.
            switch (fieldName.ToUpper()) {
                case "A":
                    textBox_A.Text = newValue;
                    break;
                case "B":
                    textBox_B.Text = newValue;
                    break;
                case "C":
                    textBox_C.Text = newValue;
                    break;
                case "D":
                    textBox_D.Text = newValue;
                    break;
                case "E":
                    textBox_E.Text = newValue;
                    break;
                case "F":
                    textBox_F.Text = newValue;
                    break;
                case "G":
                    textBox_G.Text = newValue;
                    break;
                case "H":
                    textBox_H.Text = newValue;
                    break;
                case "I":
                    textBox_I.Text = newValue;
                    break;
                case "J":
                    textBox_J.Text = newValue;
                    break;
                case "K":
                    textBox_K.Text = newValue;
                    break;
                case "L":
                    textBox_L.Text = newValue;
                    break;
                case "M":
                    textBox_M.Text = newValue;
                    break;
                case "N":
                    textBox_N.Text = newValue;
                    break;
                case "O":
                    textBox_O.Text = newValue;
                    break;
                case "P":
                    textBox_P.Text = newValue;
                    break;
                case "Q":
                    textBox_Q.Text = newValue;
                    break;
                case "R":
                    textBox_R.Text = newValue;
                    break;
                case "S":
                    textBox_S.Text = newValue;
                    break;
                case "T":
                    textBox_T.Text = newValue;
                    break;
                case "U":
                    textBox_U.Text = newValue;
                    break;
                case "V":
                    textBox_V.Text = newValue;
                    break;
                case "W":
                    textBox_W.Text = newValue;
                    break;
                case "X":
                    textBox_X.Text = newValue;
                    break;
                case "Y":
                    textBox_Y.Text = newValue;
                    break;
                case "Z":
                    textBox_Z.Text = newValue;
                    break;
            }
        }
        public string pointDataGet(string fieldName) {
            // Returns the text of the box named by the letter, matched case-insensitively, or null
            // for any other name; punktTagValuesFromTextboxes only asks for the letters A to Z.
            switch (fieldName.ToUpper()) {
                case "A":
                    return textBox_A.Text;
                case "B":
                    return textBox_B.Text;
                case "C":
                    return textBox_C.Text;
                case "D":
                    return textBox_D.Text;
                case "E":
                    return textBox_E.Text;
                case "F":
                    return textBox_F.Text;
                case "G":
                    return textBox_G.Text;
                case "H":
                    return textBox_H.Text;
                case "I":
                    return textBox_I.Text;
                case "J":
                    return textBox_J.Text;
                case "K":
                    return textBox_K.Text;
                case "L":
                    return textBox_L.Text;
                case "M":
                    return textBox_M.Text;
                case "N":
                    return textBox_N.Text;
                case "O":
                    return textBox_O.Text;
                case "P":
                    return textBox_P.Text;
                case "Q":
                    return textBox_Q.Text;
                case "R":
                    return textBox_R.Text;
                case "S":
                    return textBox_S.Text;
                case "T":
                    return textBox_T.Text;
                case "U":
                    return textBox_U.Text;
                case "V":
                    return textBox_V.Text;
                case "W":
                    return textBox_W.Text;
                case "X":
                    return textBox_X.Text;
                case "Y":
                    return textBox_Y.Text;
                case "Z":
                    return textBox_Z.Text;
            }
            return null;
        }
    }
}
