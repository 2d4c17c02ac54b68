/*
 * Gives a MicroStation add-in panel its per-point editing and placement: 26 text boxes A–Z mirror
 * a point element's tags, a grid lists point elements, and buttons turn the selected rows into
 * placed coordinates, selections or connection groups. Tag values flow from the element into its
 * `data` record (`punktTagValuesInData`), then into the text boxes (`punktDataInTextboxes`); the
 * reverse path reads the boxes back into `data` or writes them straight onto the tags. The grid's
 * columns 4–6 hold X, Y and Z, and each row's `Tag` holds its `jalradex.ipunktElement`. The
 * grid-reading helpers rely on both. `punktKoordinatenSenden` drives MicroStation through key-ins
 * and compares the last graphical element before and after each key-in to find what was just
 * drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using cc_interface;
using zenridex.Settings;


namespace zenridex
{
    public partial class AddInUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shows one point in the panel, reading the tags fresh from the element first, so the
        /// boxes reflect what is stored on the element rather than whatever `iEle.data` held before
        /// the call.
        /// </summary>
        private void punktDataInTextboxes(jalradex.ipunktElement iEle)
        {
            // Must run before the assignments below, because they read `iEle.data`, which this
            // call has just overwritten from the tags.
            punktTagValuesInData(ref iEle);

            this.textBox_A.Text = iEle.data.A;
            this.textBox_B.Text = iEle.data.B;
            this.textBox_C.Text = iEle.data.C;
            this.textBox_D.Text = iEle.data.D;
            this.textBox_E.Text = iEle.data.E;
            this.textBox_F.Text = iEle.data.F;
            this.textBox_G.Text = iEle.data.G;

            // Numeric fields are formatted with the active settings profile's format strings; the
            // other fields are copied as text unchanged.
            this.textBox_H.Text = iEle.data.H.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
            this.textBox_I.Text = iEle.data.I;
            this.textBox_J.Text = iEle.data.J;
            this.textBox_K.Text = iEle.data.K;
            this.textBox_L.Text = iEle.data.L;
            this.textBox_M.Text = iEle.data.M;
            this.textBox_N.Text = iEle.data.N;
            this.textBox_O.Text = iEle.data.O;
            this.textBox_P.Text = iEle.data.P;
            this.textBox_Q.Text = iEle.data.Q;

            this.textBox_R.Text = iEle.data.R.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
            this.textBox_S.Text = iEle.data.S;
            this.textBox_T.Text = iEle.data.T;
            this.textBox_U.Text = iEle.data.U;
            this.textBox_V.Text = iEle.data.V;

            this.textBox_W.Text = iEle.data.W.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Wformat);
            // X uses the R format and Y the H format here, while W and Z have their own profile
            // formats.
            this.textBox_X.Text = iEle.data.X.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Rformat);
            this.textBox_Y.Text = iEle.data.Y.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Hformat);
            this.textBox_Z.Text = iEle.data.Z.cc_ToString(SettingsManager.Program.Data.CurrentSettingsProfile.Zformat);

        }

        /// <summary>
        /// Reads each tag A to Z from the point element into `iEle.data`, one tag lookup per
        /// letter. H, R, W, X, Y and Z are converted from their string form to double and the rest
        /// stay strings, which matches the field types that `punktDataFromTextBoxes` and
        /// `punktDataInTextboxes` use.
        /// </summary>
        public void punktTagValuesInData(ref jalradex.ipunktElement iEle)
        {
            iEle.data.A = jalradex.pointGetTagElement(ref iEle, "A").cc_ToString();
            iEle.data.B = jalradex.pointGetTagElement(ref iEle, "B").cc_ToString();
            iEle.data.C = jalradex.pointGetTagElement(ref iEle, "C").cc_ToString();
            iEle.data.D = jalradex.pointGetTagElement(ref iEle, "D").cc_ToString();
            iEle.data.E = jalradex.pointGetTagElement(ref iEle, "E").cc_ToString();
            iEle.data.F = jalradex.pointGetTagElement(ref iEle, "F").cc_ToString();
            iEle.data.G = jalradex.pointGetTagElement(ref iEle, "G").cc_ToString();
            // The tag value is first turned into a string and then parsed, so the number stored
            // comes from the tag's text form.
            iEle.data.H = jalradex.pointGetTagElement(ref iEle, "H").cc_ToString().cc_ToDouble();
            iEle.data.I = jalradex.pointGetTagElement(ref iEle, "I").cc_ToString();
            iEle.data.J = jalradex.pointGetTagElement(ref iEle, "J").cc_ToString();
            iEle.data.K = jalradex.pointGetTagElement(ref iEle, "K").cc_ToString();
            iEle.data.L = jalradex.pointGetTagElement(ref iEle, "L").cc_ToString();
            iEle.data.M = jalradex.pointGetTagElement(ref iEle, "M").cc_ToString();
            iEle.data.N = jalradex.pointGetTagElement(ref iEle, "N").cc_ToString();
            iEle.data.O = jalradex.pointGetTagElement(ref iEle, "O").cc_ToString();
            iEle.data.P = jalradex.pointGetTagElement(ref iEle, "P").cc_ToString();
            iEle.data.Q = jalradex.pointGetTagElement(ref iEle, "Q").cc_ToString();
            iEle.data.R = jalradex.pointGetTagElement(ref iEle, "R").cc_ToString().cc_ToDouble();
            iEle.data.S = jalradex.pointGetTagElement(ref iEle, "S").cc_ToString();
            iEle.data.T = jalradex.pointGetTagElement(ref iEle, "T").cc_ToString();
            iEle.data.U = jalradex.pointGetTagElement(ref iEle, "U").cc_ToString();
            iEle.data.V = jalradex.pointGetTagElement(ref iEle, "V").cc_ToString();
            iEle.data.W = jalradex.pointGetTagElement(ref iEle, "W").cc_ToString().cc_ToDouble();
            iEle.data.X = jalradex.pointGetTagElement(ref iEle, "X").cc_ToString().cc_ToDouble();
            iEle.data.Y = jalradex.pointGetTagElement(ref iEle, "Y").cc_ToString().cc_ToDouble();
            iEle.data.Z = jalradex.pointGetTagElement(ref iEle, "Z").cc_ToString().cc_ToDouble();
        }
        /// <summary>
        /// Mirror of `punktTagValuesInData`: copies the 26 text boxes into `iEle.data`, parsing the
        /// same six fields (H, R, W, X, Y, Z) to double, and leaves the element's tags untouched.
        /// </summary>
        private void punktDataFromTextBoxes(ref jalradex.ipunktElement iEle)
        {
            iEle.data.A = this.textBox_A.Text;
            iEle.data.B = this.textBox_B.Text;
            iEle.data.C = this.textBox_C.Text;
            iEle.data.D = this.textBox_D.Text;
            iEle.data.E = this.textBox_E.Text;
            iEle.data.F = this.textBox_F.Text;
            iEle.data.G = this.textBox_G.Text;
            // Whatever the user typed is parsed here, so the stored double depends on how
            // `cc_ToDouble` reads the box's text.
            iEle.data.H = this.textBox_H.Text.cc_ToDouble();
            iEle.data.I = this.textBox_I.Text;
            iEle.data.J = this.textBox_J.Text;
            iEle.data.K = this.textBox_K.Text;
            iEle.data.L = this.textBox_L.Text;
            iEle.data.M = this.textBox_M.Text;
            iEle.data.N = this.textBox_N.Text;
            iEle.data.O = this.textBox_O.Text;
            iEle.data.P = this.textBox_P.Text;
            iEle.data.Q = this.textBox_Q.Text;
            iEle.data.R = this.textBox_R.Text.cc_ToDouble();
            iEle.data.S = this.textBox_S.Text;
            iEle.data.T = this.textBox_T.Text;
            iEle.data.U = this.textBox_U.Text;
            iEle.data.V = this.textBox_V.Text;
            iEle.data.W = this.textBox_W.Text.cc_ToDouble();
            iEle.data.X = this.textBox_X.Text.cc_ToDouble();
            iEle.data.Y = this.textBox_Y.Text.cc_ToDouble();
            iEle.data.Z = this.textBox_Z.Text.cc_ToDouble();
        }

        /// <summary>
        /// Writes every text box straight onto the matching tag of the element and reports success
        /// as a bool. An exception on any letter stops the loop and returns false, and the tags
        /// written before that letter keep their new values.
        /// </summary>
        private bool punktTagValuesFromTextboxes(ref jalradex.ipunktElement iEle)
        {
            try
            {
                // Walks the character codes from 'A' to 'Z' inclusive, giving 26 passes with tags
                // "A", "B", … "Z".
                for (int i = (byte)'A'; i <= (byte)'Z'; i++)
                {
                    char c = (char)i;
                    string tag = c.ToString();
                    // `pointDataGet` maps the one-letter tag name to its text box, so every letter
                    // in this loop finds a box.
                    string textbox = pointDataGet(tag);
                    jalradex.pointSetTagElement(ref iEle, tag, textbox);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void punkteSuchenToolStripMenuItem1_Click(object sender, EventArgs e)
        { punkteSuchen(); }

        /// <summary>
        /// Switching the model in the combo box stores that model in the settings profile and
        /// starts a new point scan.
        /// </summary>
        private void comboBox_Models_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only reacts while the combo box has focus, so filling or changing it from code does
            // not clear the grid or start a scan.
            if (!this.comboBox_Models.Focused) { return; }
            string aktModell = this.comboBox_Models.SelectedItem.ToString();

            // The grid is emptied before the scan is triggered, so rows from the previously chosen
            // model are gone.
            this.dataGridView_Points.Rows.Clear();

            // Points are now limited to the chosen model; `punktKoordinatenSenden` compares
            // `Points_Model` with the active model's name.
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model = true;
            SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model = aktModell;

            // The null-conditional call does nothing when no handler is attached to
            // `ActionStartScan`.
            ActionStartScan?.Invoke();
        }

        private void listBox_Models_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.listBox_Models.Focused) { return; }

        }

        /// <summary>
        /// Clears the grid, all 26 point fields and the current point's label and text box
        /// together.
        /// </summary>
        private void listeLeerenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.dataGridView_Points.Rows.Clear();
            pointDataClear();
            this.label_Point.Text = "";
            this.textBox_Point.Text = "";
        }

        /// <summary>
        /// Same path as `button_xy_Click`, except that a cell is placed, which requires an active
        /// cell name.
        /// </summary>
        private void button_ac_Click(object sender, EventArgs e)
        {
            //XY + kein Abschlußpunkt + mit Zelle + keine Messung
            bool isClosingPoint = false;
            bool placeCell = true;
            bool messen = false;
            punktKoordinatenSenden(isClosingPoint, placeCell, messen);
        }

        /// <summary>
        /// Chooses the message type from `isError`: Error when true, otherwise Information. The
        /// text and details go to the message center unchanged.
        /// </summary>
        private void Meldung(string meldung, string details, bool isError)
        {
            if (isError)
            {
                peldabex.MessageCenter_ShowMessage(MessageType.Error, meldung, details);
            }
            else
            {
                peldabex.MessageCenter_ShowMessage(MessageType.Information, meldung, details);
            }
        }

        /// <summary>
        /// Builds one coordinate per selected row from grid columns 4, 5 and 6 (X, Y, Z), in the
        /// order of the selected-row collection.
        /// </summary>
        private DPoint3d[] dataGridGetPoints(DataGridViewSelectedRowCollection selectedRows)
        {
            List<DPoint3d> pList = new List<DPoint3d>();

            foreach (DataGridViewRow row in selectedRows)
            {

                DPoint3d p = new DPoint3d();
                // `Value.ToString()` throws if one of these cells is empty (null value).
                p.X = row.Cells[4].Value.ToString().cc_ToDouble();
                p.Y = row.Cells[5].Value.ToString().cc_ToDouble();
                p.Z = row.Cells[6].Value.ToString().cc_ToDouble();

                pList.Add(p);
            }

            return pList.ToArray();
        }

        /// <summary>
        /// Ermittelt aus einer DataGridViewSelectedRowCollection die zugehörigen Elemente
        /// </summary>
        private global::Bentley.Interop.MicroStationDGN.Element[] dataGridGetElements(DataGridViewSelectedRowCollection selectedRows)
        {
            var elementList = new List<global::Bentley.Interop.MicroStationDGN.Element>();

            foreach (DataGridViewRow row in selectedRows)
            {
                // Every row's `Tag` must hold a `jalradex.ipunktElement`; any other object makes
                // this cast throw.
                jalradex.ipunktElement iEle = (jalradex.ipunktElement)row.Tag;
                elementList.Add(iEle.element);
            }

            return elementList.ToArray();
        }

        /// <summary>
        /// Ermittelt aus einer DataGridViewSelectedRowCollection die zugehörigen iPunktElements
        /// </summary>
        private jalradex.ipunktElement[] dataGridGetiPunktEles(DataGridViewSelectedRowCollection selectedRows)
        {
            // Returns the point elements stored in the rows' `Tag`s, in selected-row order, which
            // is the order `punktKoordinatenSenden` places them in.
            List<jalradex.ipunktElement> iPElementList = new List<jalradex.ipunktElement>();

            foreach (DataGridViewRow row in selectedRows)
            {
                DPoint3d p = new DPoint3d();
                p.X = row.Cells[4].Value.ToString().cc_ToDouble();
                p.Y = row.Cells[5].Value.ToString().cc_ToDouble();
                p.Z = row.Cells[6].Value.ToString().cc_ToDouble();
                // The same cast as in `dataGridGetElements` applies: a row whose `Tag` is not a
                // point element stops the whole call with an exception.
                jalradex.ipunktElement iEle = (jalradex.ipunktElement)row.Tag;
                iPElementList.Add(iEle);
            }

            return iPElementList.ToArray();
        }
        /// <summary>
        /// Places plain XY coordinates for the selected points, without a cell, without a closing
        /// point and without measuring.
        /// </summary>
        private void button_xy_Click(object sender, EventArgs e)
        {
            //XY + kein Abschlußpunkt + ohne Zelle + keine Messung
            bool isClosingPoint = false;
            bool placeCell = false;
            bool messen = false;
            punktKoordinatenSenden(isClosingPoint, placeCell, messen);
        }

        /// <summary>
        /// Feeds the selected points to MicroStation as key-ins (`XY=x,y,z`) under the tool chosen
        /// by the flags. It optionally closes back to the first point, groups the point elements
        /// with whatever each key-in drew, and reports a measured length. Every key-in changes the
        /// active command state, so the order below is significant.
        /// </summary>
        private void punktKoordinatenSenden(bool schliessen, bool placeCell, bool messen)
        {
            double messLength = 0.0;
            int anzPts = 0;

            //Punktwerkezeug aktivieren
            peldabex.SendKeyin("mark");
            // The cell check runs after the mark key-in has already been sent, and with no active
            // cell the method returns before any point is placed.
            if (placeCell)
            {
                if (peldabex.ActiveCellname == "")
                {
                    peldabex.MessageCenter_ShowMessage(MessageType.Error, "keine aktive Zelle!", "");
                    return;
                }
                peldabex.SendKeyin("place cell icon");
            }
            // Measuring switches to the distance tool, so each following `XY=` key-in adds a
            // measured segment instead of placing a cell.
            if (messen)
            {
                peldabex.SendKeyin("measure distance points");
            }


            bool placementPermited = true;
            ////Prüfen, ob im selben oder Hauptpunktemodell gezeichnet wird
            if (SettingsManager.Program.Data.CurrentSettingsProfile.Points_In_Model && peldabex.ActiveModelReference().Name == SettingsManager.Program.Data.CurrentSettingsProfile.Points_Model)
            {
                placementPermited = true;
            }

            //Diverse Variablendeklarationen vorab
            Point3d startPoint = new Point3d();
            // Snapshot of the newest graphical element before anything is drawn; each later
            // comparison of IDs with this reference shows whether a key-in created a new element.
            Element lastLineElement = peldabex.ActiveModelReference().GetLastValidGraphicalElement();
            Element newLineElement = null;

            // Points are taken from the grid's current selection, in selection-collection order.
            jalradex.ipunktElement[] iElements = dataGridGetiPunktEles(this.dataGridView_Points.SelectedRows);

            NamedGroupElement ele_NamedGroup = null;
            List<global::Bentley.Interop.MicroStationDGN.Element> createdLineStringElements = new List<Element>();
            int new_GraphicGroupNumber = 0;
            int lastGraphicGroupNumber = 0;
            bool isFirstPoint = true;

            // Each pass sends one point and then checks whether that key-in produced a new
            // element, which is then tied to the point by graphic group and, optionally, named
            // group.
            foreach (jalradex.ipunktElement onePointElement in iElements)
            {
                Point3d onePoint = onePointElement.p;
                // The first point is remembered so the closing step can send it again; with no
                // selected rows it keeps its default value.
                if (isFirstPoint)
                {
                    startPoint = onePoint;
                    isFirstPoint = false;
                }

                // Every point element is collected so the closing step can put them all in one
                // connection named group.
                createdLineStringElements.Add(onePointElement.element);
                // The point's own graphic group decides below whether a new group number is
                // allocated (0) or the existing one is reused.
                lastGraphicGroupNumber = onePointElement.element.GraphicGroup;
                ele_NamedGroup = null;

                // With named groups enabled, the group is looked up by the point's N field in the
                // active model.
                if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                {
                    ele_NamedGroup = GetNamedGroup(onePointElement.data.N, peldabex.ActiveModelReference());
                    if (ele_NamedGroup == null)
                    {
                        // Only a group created here receives the point element as a member; when a
                        // group with that name already exists, the point is not added to it again.
                        ele_NamedGroup = CreateNamedGroup(onePointElement.data.N, "jalradex", peldabex.ActiveModelReference());
                        if (ele_NamedGroup != null)
                        {
                            ele_NamedGroup.AddMember(onePointElement.element);
                            ele_NamedGroup.Rewrite();
                        }
                    }
                }


                //Punkt setzen

                peldabex.SendKeyin("XY=" + onePoint.X.cc_ToString() + "," + onePoint.Y.cc_ToString() + "," + onePoint.Z.cc_ToString());

                //messen
                if (messen)
                {
                    // `MeasureResult1` is read from the COM application's command state after the
                    // key-in, and each reading is added to the running total shown to the user.
                    CommandState cmdState = zenridex.ComApp.CommandState;
                    messLength = messLength + cmdState.MeasureResult1;
                    MessageShow("Messung: " + messLength.cc_ToString("0.0000"), "");
                }


                //Punkteanzahl ermitteln zur Einschätzung für Abschluß-Punkt
                anzPts = anzPts + 1;


                //Verbindung hinzufügen einschließlich Attribute
                if (placementPermited)
                {

                    global::Bentley.Interop.MicroStationDGN.Application app = zenridex.ComApp;
                    // Example: a point in graphic group 0 gets a freshly allocated group number,
                    // while a point already in group 17 keeps 17 and the new element joins it.
                    if (lastGraphicGroupNumber == 0) { new_GraphicGroupNumber = app.UpdateGraphicGroupNumber(); }
                    else { new_GraphicGroupNumber = lastGraphicGroupNumber; }

                    // Reads the newest graphical element again after the `XY=` key-in to see
                    // whether the key-in drew something.
                    newLineElement = peldabex.ActiveModelReference().GetLastValidGraphicalElement();

                    // Different IDs mean the key-in created an element, so both the point and the
                    // new element get the same graphic group and are rewritten to store it.
                    if (lastLineElement.ID != newLineElement.ID)
                    {
                        // The point element is rewritten only when a new element appeared;
                        // otherwise its graphic group stays as it was.
                        onePointElement.element.GraphicGroup = new_GraphicGroupNumber;
                        lastGraphicGroupNumber = new_GraphicGroupNumber;
                        onePointElement.element.Rewrite();
                        newLineElement.GraphicGroup = new_GraphicGroupNumber;
                        newLineElement.Rewrite();
                        if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                        {
                            if (ele_NamedGroup != null)
                            {
                                ele_NamedGroup.AddMember(newLineElement);
                                ele_NamedGroup.Rewrite();
                            }
                        }
                    }
                    // Moves the reference forward so the next point's comparison only detects
                    // elements drawn by that point's key-in.
                    lastLineElement = newLineElement;
                } //if (placementPermited)
            }  //foreach


            // Closing sends the first point again and counts it, so for 4 selected points the
            // reported count is 5.
            if (schliessen)
            {
                // With no selected rows, `startPoint` still holds its default value, and that
                // default is what gets sent here.
                peldabex.SendKeyin("XY=" + startPoint.X.cc_ToString() + "," + startPoint.Y.cc_ToString() + "," + startPoint.Z.cc_ToString());

                anzPts = anzPts + 1;
            }

            // The reset key-in ends the running tool, which completes any element still being
            // built from the sent points.
            peldabex.SendKeyin("reset");


            //Verbindung hinzufügen einschließlich Attribute
            if (placementPermited)
            {
                // After the reset, the newest element is compared with the last one seen in the
                // loop to catch an element completed only by the reset.
                newLineElement = peldabex.ActiveModelReference().GetLastValidGraphicalElement();

                if (lastLineElement.ID != newLineElement.ID)
                {
                    if (SettingsManager.Program.Data.CurrentSettingsProfile.inNamedGroups)
                    {
                        // The connection group's name is the element's type name followed by its
                        // ID, for example a type name plus ID 1234.
                        NamedGroupElement ele_NamedGroup_Neu = CreateNamedGroup(peldabex.TypeNum2Name(newLineElement) + newLineElement.ID.ToString(), "VERBINDUNG", peldabex.ActiveModelReference());
                        if (ele_NamedGroup_Neu != null)
                        {
                            ele_NamedGroup_Neu.AddMember(newLineElement);
                            // All point elements of this run join the connection group alongside
                            // the new element, whether or not their key-ins created anything.
                            foreach (Element e in createdLineStringElements)
                            {
                                ele_NamedGroup_Neu.AddMember(e);
                            }
                            ele_NamedGroup_Neu.Rewrite();
                        }
                    }
                }
            }


            if (messen)
            {
                // The final report takes the command state's last measurement rather than the
                // running sum built in the loop, and shows it with the point count.
                messLength = zenridex.ComApp.CommandState.MeasureResult1;
                peldabex.MessageCenter_ShowMessage(MessageType.Information, "gemessene Länge: " + messLength.cc_ToString(), anzPts.ToString() + " Punkte");
            }
        }


        /// <summary>
        /// Selects in MicroStation the elements behind the selected grid rows.
        /// </summary>
        private void button_choose_Click(object sender, EventArgs e)
        {
            Element[] einzeln = dataGridGetElements(this.dataGridView_Points.SelectedRows);
            ModelReference aktModel = peldabex.ActiveModelReference();
            // Clearing the selection first means only the grid's rows end up selected, not
            // anything selected earlier.
            aktModel.UnselectAllElements();
            foreach (Element ele in einzeln)
            {
                // Elements whose model is not the active model are skipped, so only points in the
                // active model get selected.
                if (aktModel == ele.ModelReference)
                {
                    aktModel.SelectElement(ele, false);
                }
            }
        }

        private void button_PointAction2_Click(object sender, EventArgs e)
        {
            pointDataClear();
        }

        public void pointDataSet(string fieldName, string value)
        {

            if (fieldName.ToUpper() == "A")
            {
                this.textBox_A.Text = value;
            }
        }
        /// <summary>
        /// Writes a number into the text box named by `fieldName`, case-insensitively, using the
        /// profile format for R, H, Z and W and "0.0000" for every other letter.
        /// </summary>
        public void pointDataSet(string fieldName, double value)
        {
            // With the default format, 2.5 becomes "2.5000" and X or Y therefore show four
            // decimals here, unlike in `punktDataInTextboxes`.
            string format = "0.0000";
            if (fieldName.ToUpper() == "R") { format = SettingsManager.Program.Data.CurrentSettingsProfile.Rformat; }
            if (fieldName.ToUpper() == "H") { format = SettingsManager.Program.Data.CurrentSettingsProfile.Hformat; }
            if (fieldName.ToUpper() == "Z") { format = SettingsManager.Program.Data.CurrentSettingsProfile.Zformat; }
            if (fieldName.ToUpper() == "W") { format = SettingsManager.Program.Data.CurrentSettingsProfile.Wformat; }


            // Formatting happens once before the letter is matched; a name outside A–Z formats the
            // value and writes nothing.
            string txtValue = value.cc_ToString(format);

            if (fieldName.ToUpper() == "A")
            {
                this.textBox_A.Text = txtValue;
            }

            if (fieldName.ToUpper() == "B")
            {
                this.textBox_B.Text = txtValue;
            }

            if (fieldName.ToUpper() == "C")
            {
                this.textBox_C.Text = txtValue;
            }

            if (fieldName.ToUpper() == "D")
            {
                this.textBox_D.Text = txtValue;
            }

            if (fieldName.ToUpper() == "E")
            {
                this.textBox_E.Text = txtValue;
            }

            if (fieldName.ToUpper() == "F")
            {
                this.textBox_F.Text = txtValue;
            }
            if (fieldName.ToUpper() == "G")
            {
                this.textBox_G.Text = txtValue;
            }

            if (fieldName.ToUpper() == "H")
            {
                this.textBox_H.Text = txtValue;
            }

            if (fieldName.ToUpper() == "I")
            {
                this.textBox_I.Text = txtValue;
            }

            if (fieldName.ToUpper() == "J")
            {
                this.textBox_J.Text = txtValue;
            }

            if (fieldName.ToUpper() == "K")
            {
                this.textBox_K.Text = txtValue;
            }
            if (fieldName.ToUpper() == "L")
            {
                this.textBox_L.Text = txtValue;
            }

            if (fieldName.ToUpper() == "M")
            {
                this.textBox_M.Text = txtValue;
            }

            if (fieldName.ToUpper() == "N")
            {
                this.textBox_N.Text = txtValue;
            }

            if (fieldName.ToUpper() == "O")
            {
                this.textBox_O.Text = txtValue;
            }

            if (fieldName.ToUpper() == "P")
            {
                this.textBox_P.Text = txtValue;
            }
            if (fieldName.ToUpper() == "Q")
            {
                this.textBox_Q.Text = txtValue;
            }

            if (fieldName.ToUpper() == "R")
            {
                this.textBox_R.Text = txtValue;
            }

            if (fieldName.ToUpper() == "S")
            {
                this.textBox_S.Text = txtValue;
            }
            if (fieldName.ToUpper() == "T")
            {
                this.textBox_T.Text = txtValue;
            }

            if (fieldName.ToUpper() == "U")
            {
                this.textBox_U.Text = txtValue;
            }

            if (fieldName.ToUpper() == "V")
            {
                this.textBox_V.Text = txtValue;
            }
            if (fieldName.ToUpper() == "W")
            {
                this.textBox_W.Text = txtValue;
            }

            if (fieldName.ToUpper() == "X")
            {
                this.textBox_X.Text = txtValue;
            }

            if (fieldName.ToUpper() == "Y")
            {
                this.textBox_Y.Text = txtValue;
            }

            if (fieldName.ToUpper() == "Z")
            {
                this.textBox_Z.Text = txtValue;
            }

        }

        /// <summary>
        /// Returns the text of the box named by `fieldName`; the match ignores case, so "a" and "A"
        /// both give `textBox_A`.
        /// </summary>
        public string pointDataGet(string fieldName)
        {
            if (fieldName.ToUpper() == "A")
            {
                return this.textBox_A.Text;
            }

            if (fieldName.ToUpper() == "B")
            {
                return this.textBox_B.Text;
            }

            if (fieldName.ToUpper() == "C")
            {
                return this.textBox_C.Text;
            }

            if (fieldName.ToUpper() == "D")
            {
                return this.textBox_D.Text;
            }

            if (fieldName.ToUpper() == "E")
            {
                return this.textBox_E.Text;
            }

            if (fieldName.ToUpper() == "F")
            {
                return this.textBox_F.Text;
            }
            if (fieldName.ToUpper() == "G")
            {
                return this.textBox_G.Text;
            }

            if (fieldName.ToUpper() == "H")
            {
                return this.textBox_H.Text;
            }

            if (fieldName.ToUpper() == "I")
            {
                return this.textBox_I.Text;
            }

            if (fieldName.ToUpper() == "J")
            {
                return this.textBox_J.Text;
            }

            if (fieldName.ToUpper() == "K")
            {
                return this.textBox_K.Text;
            }
            if (fieldName.ToUpper() == "L")
            {
                return this.textBox_L.Text;
            }

            if (fieldName.ToUpper() == "M")
            {
                return this.textBox_M.Text;
            }

            if (fieldName.ToUpper() == "N")
            {
                return this.textBox_N.Text;
            }

            if (fieldName.ToUpper() == "O")
            {
                return this.textBox_O.Text;
            }

            if (fieldName.ToUpper() == "P")
            {
                return this.textBox_P.Text;
            }
            if (fieldName.ToUpper() == "Q")
            {
                return this.textBox_Q.Text;
            }

            if (fieldName.ToUpper() == "R")
            {
                return this.textBox_R.Text;
            }

            if (fieldName.ToUpper() == "S")
            {
                return this.textBox_S.Text;
            }
            if (fieldName.ToUpper() == "T")
            {
                return this.textBox_T.Text;
            }

            if (fieldName.ToUpper() == "U")
            {
                return this.textBox_U.Text;
            }

            if (fieldName.ToUpper() == "V")
            {
                return this.textBox_V.Text;
            }
            if (fieldName.ToUpper() == "W")
            {
                return this.textBox_W.Text;
            }

            if (fieldName.ToUpper() == "X")
            {
                return this.textBox_X.Text;
            }

            if (fieldName.ToUpper() == "Y")
            {
                return this.textBox_Y.Text;
            }

            if (fieldName.ToUpper() == "Z")
            {
                return this.textBox_Z.Text;
            }
            // Any name other than a single letter A–Z, for example "AB" or "", yields null;
            // `punktTagValuesFromTextboxes` only asks for A–Z, so it always gets a box's text.
            return null;
        }


        /// <summary>
        /// Empties all 26 point fields; the grid and the element's tags are left as they are.
        /// </summary>
        private void pointDataClear()
        {
            this.textBox_A.Text = "";
            this.textBox_B.Text = "";
            this.textBox_C.Text = "";
            this.textBox_D.Text = "";
            this.textBox_E.Text = "";
            this.textBox_F.Text = "";
            this.textBox_G.Text = "";
            this.textBox_H.Text = "";
            this.textBox_I.Text = "";
            this.textBox_J.Text = "";
            this.textBox_K.Text = "";
            this.textBox_L.Text = "";
            this.textBox_M.Text = "";
            this.textBox_N.Text = "";
            this.textBox_O.Text = "";
            this.textBox_P.Text = "";
            this.textBox_Q.Text = "";
            this.textBox_R.Text = "";
            this.textBox_S.Text = "";
            this.textBox_T.Text = "";
            this.textBox_U.Text = "";
            this.textBox_V.Text = "";
            this.textBox_W.Text = "";
            this.textBox_X.Text = "";
            this.textBox_Y.Text = "";
            this.textBox_Z.Text = "";
        }
    }
}
