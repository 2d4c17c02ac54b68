/*
 * Places a cell as a point element in MicroStation, either one at a time by data point or in bulk
 * from the selection or fence, and fills its tag set from the main dialog. StartPlacementCommand
 * builds a TS_PlaceCell, whose constructor makes a template cell at the origin and then starts the
 * primitive command with dynamics. While the command runs, MicroStation calls Dynamics to draw the
 * template at the cursor and DataPoint to place a copy of it. Each placed cell is tagged through
 * pointSetTagsAll, sent back with punktTagValuesInData and added to the main dialog's grid.
 * Cleanup releases the template and returns to the default command, and the IgnoreCleanup flag
 * skips the repeated call that follows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Bentley.Interop.MicroStationDGN;

using peldabex;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Utilities;
using jalradex.Settings;

namespace cc_TS_AddIn_PlaceCell
{
    /// <summary>
    /// A tool for interactively placing a point cell
    /// </summary>
    internal class TS_PlaceCell : Bentley.MstnPlatformNET.WinForms.Adapter, IPrimitiveCommandEvents
    {
        /// <summary>
        /// Template cell, built at the origin with unit scale and identity rotation. Dynamics moves
        /// it to the cursor and back, and DataPoint places clones of it. It is null when creation
        /// failed or after Cleanup, and both callbacks then return at once.
        /// </summary>
        private CellElement m_TransientElement;

        /// <summary>
        /// When true, DataPoint keeps the command running for another point. When false, it ends
        /// the command through Cleanup after the first point.
        /// </summary>
        private bool _reset;

        /// <summary>
        /// Static, so one tool settings control is shared by all instances, and each new command
        /// replaces it.
        /// </summary>
        private static AddIn_PlaceCell_UserControl _toolSettingsUc;

        /// <summary>
        /// Main dialog that supplies the tag values (pointDataGet) and receives the placed points
        /// in its grid.
        /// </summary>
        private jalradex.AddInUserControl _MainDialog;

        /// <summary>
        /// Starts this instance.
        /// </summary>
        internal static void StartPlacementCommand (bool reset, string cellname, jalradex.AddInUserControl MainDialog)
        {
            // The command name is set before the instance is built, because the constructor starts
            // the primitive on this CommandState.
            jalradex.zenridex.ComApp.CommandState.CommandName = "cc place_ipunkt";
            // Nothing keeps the instance in a variable; StartPrimitive and AttachToToolSettings in
            // the constructor hand it to MicroStation.
            new TS_PlaceCell (reset, cellname, MainDialog);
        }

        /// <summary>
        /// Point kind written to tag A. It stays empty until _toolSettingsUc_ValueChanged copies it
        /// from the tool settings, and while it is empty pointSetTagsAll takes A from the main
        /// dialog.
        /// </summary>
        private string punktArt = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="TS_PlaceCell" /> class.
        /// </summary>
        internal TS_PlaceCell(bool reset, string cellnameAsParameter, jalradex.AddInUserControl MainDialog)
        {
            _reset = reset;
            _MainDialog = MainDialog;
            // Sizes the tool settings window to the control. The width starts at 100 and is then
            // widened to the measured caption width plus 190 pixels if that is wider.
            AutoScaleDimensions = new SizeF (5F, 13F);
            AutoScaleMode = AutoScaleMode.Font;

            _toolSettingsUc = new AddIn_PlaceCell_UserControl ();
            Controls.Add (_toolSettingsUc);
            ClientSize = _toolSettingsUc.Size;
            _toolSettingsUc.Dock = DockStyle.Fill;
            MinimumSize = new Size (_toolSettingsUc.Width, _toolSettingsUc.Height);
            Text = "jalradex: neuen Punkt platzieren";
            Size = new Size (100, 0);
            int width = TextRenderer.MeasureText (Text, SystemFonts.CaptionFont).Width+190;
            if (width > Width) Width = width;

            // The cell name must be set before the template is created below, since
            // CreateCellElement2 reads it back from the control.
            _toolSettingsUc.CellName = cellnameAsParameter;

            #region Fehler
            // Any exception from creating the template is swallowed here, so a bad cell name shows
            // up only as a null template in the check below.
            try {
                Point3d zero, scale;
                Matrix3d rotationMatrix;

                scale = new Point3d () { X = 1.0, Y = 1.0, Z = 1.0 };
                zero = new Point3d ();
                rotationMatrix = jalradex.zenridex.ComApp.Matrix3dIdentity () ;

                m_TransientElement = jalradex.zenridex.ComApp.CreateCellElement2(_toolSettingsUc.CellName, ref zero, ref scale, true, ref rotationMatrix);
            } catch { }

            // With no template the constructor returns before the events are hooked and before
            // StartPrimitive. No command is started, and the window is never attached to the tool
            // settings.
            if (m_TransientElement == null) {
                peldabex.Utilities.MessageHelper.ShowMessage ("Zellname falsch", "ZellName=[" + _toolSettingsUc.CellName + "]", false, peldabex.Enums.StatusEnum.Critical);
                return;
            }
            #endregion Fehler

            // ValueChanged rebuilds the template when the settings change, and the button places
            // points in bulk from the current selection.
            _toolSettingsUc.ValueChanged += new EventHandler<EventArgs> (_toolSettingsUc_ValueChanged);
            _toolSettingsUc.button_fromSelection.Click += new EventHandler (Button_fromSelection_Click);

            // IgnoreCleanup must be false before the primitive starts, so that the first Cleanup
            // call does the real teardown.
            IgnoreCleanup = false;
            CommandState commandState = jalradex.zenridex.ComApp.CommandState;
            commandState.StartPrimitive (this, false);
            commandState.EnableAccuSnap ();
            // StartDynamics makes MicroStation call Dynamics on each cursor move, so the template
            // follows the cursor.
            commandState.StartDynamics ();
            ShowPrompt (0);
            // Attaching last shows the settings window only once the command is running.
            AttachToToolSettings (jalradex.zenridex.MyAddin);
        }

        private void Button_fromSelection_Click (object sender, EventArgs e)
        {
            // modRef and actMR both hold the active model. modRef is used to read the selection
            // and the design file's tag sets, and actMR to add newly created cells.
            ModelReference modRef = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveModelReference;
            ModelReference actMR = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveModelReference;

            ElementEnumerator elementEnumerator = null;
            // The selection takes precedence. The fence is read only when nothing is selected, and
            // with neither a message box appears and nothing is placed.
            if (Active.ModelReference.GetSelectedElements ().BuildArrayFromContents ().Length == 0) {
                if (Active.IsFenceDefined) {
                    elementEnumerator = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.Fence.GetContents (false, false);
                } else {
                    System.Windows.Forms.MessageBox.Show ("Es sind keine Elemente gewählt\nund kein Zaun definiert!");
                    return;
                }
            } else {
                elementEnumerator = modRef.GetSelectedElements ();
            }

            int pointNumberBegin = _toolSettingsUc.textBox_Point.Text.cc_ToInt ();
            List <jalradex.ipunktElement> iPunktList = new List <jalradex.ipunktElement> ();
            // One iEle variable is reused for every point; pointDatasInit is called on it at the
            // start of each point.
            jalradex.ipunktElement iEle = new jalradex.ipunktElement ();
            int pointCount = 0;

            while (elementEnumerator.MoveNext ()) {
                // Tag elements are skipped, so only graphic elements yield points.
                if (elementEnumerator.Current.Type != Bentley.Interop.MicroStationDGN.MsdElementType.msdElementTypeTag) {
                    List<Bentley.Interop.MicroStationDGN.Point3d> pointList = elementEnumerator.Current.GetAllPoints ();
                    // For a line with "only origin" checked, only its start point is kept. Any
                    // other element, or a line without that option, gives one point for each
                    // vertex returned by GetAllPoints.
                    if (_toolSettingsUc.checkBox_onlyOrigin.Checked && elementEnumerator.Current.Type == MsdElementType.msdElementTypeLine) {
                        pointList.Clear ();
                        Point3d point = elementEnumerator.Current.AsLineElement ().StartPoint;
                        pointList.Add (point);
                    }

                    // Each point makes one grid row. With "use cells" checked, all rows of one
                    // element point to that same element, and its tags are written once for each
                    // point.
                    for (int pointsIndex = 0; pointsIndex < pointList.Count; pointsIndex++) {
                        Point3d point = pointList [pointsIndex];
                        string symbolName = _toolSettingsUc.CellName;
                        // When no cell name is set, the symbol falls back to "jalradex".
                        if (symbolName == "") symbolName = "jalradex";

                        // The default point number joins prefix, number text and suffix, e.g. "P"
                        // + "17" + "a" gives "P17a".
                        string pointNumber = _toolSettingsUc.comboBox_PointPrefix.Text + _toolSettingsUc.textBox_Point.Text + _toolSettingsUc.comboBox_PointSuffix.Text;
                        #region points from Text
                        // With "text as number" checked, a text element gives its own text as the
                        // number. Any other element falls back to prefix, number and suffix, as
                        // when the option is off.
                        if (_toolSettingsUc.checkBox_TextUseForNumber.Checked) {
                            if (elementEnumerator.Current.Type == MsdElementType.msdElementTypeText) {
                                pointNumber = elementEnumerator.Current.AsTextElement ().Text;
                            } else {
                                pointNumber = _toolSettingsUc.comboBox_PointPrefix.Text + _toolSettingsUc.textBox_Point.Text + _toolSettingsUc.comboBox_PointSuffix.Text;
                                // The GetPointNumberAndInc setter is called with "" whenever the
                                // number comes from the fields rather than from a text element.
                                _toolSettingsUc.GetPointNumberAndInc = "";
                            }
                        } else {
                            pointNumber = _toolSettingsUc.comboBox_PointPrefix.Text + _toolSettingsUc.textBox_Point.Text + _toolSettingsUc.comboBox_PointSuffix.Text;
                            _toolSettingsUc.GetPointNumberAndInc = "";
                        }
                        #endregion

                        // The point number is stored in iEle here, before any tag override below.
                        // The override changes only the local pointNumber, which later goes into
                        // the N tag.
                        jalradex.IPunktUtilities.pointDatasInit (ref iEle);
                        iEle.data.N = pointNumber;

                        string tagSetName = jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name;
                        #region Sachdatensatz muss folgende Tagsets enthalten: mindestens N!, evtl. R, H, Z
                        // Rounding goes through formatieren with the R, H and Z formats and parses
                        // the resulting string back to a double. It changes both the point stored
                        // in iEle and a newly created cell's position.
                        if (_toolSettingsUc.checkBox_Round.Checked) {
                            point.X = jalradex.Extensions.formatieren (point.X, "R").cc_ToDouble ();
                            point.Y = jalradex.Extensions.formatieren (point.Y, "H").cc_ToDouble ();
                            point.Z = jalradex.Extensions.formatieren (point.Z, "Z").cc_ToDouble ();
                        }
                        iEle.p = point;
                        iEle.data.R = point.X;
                        iEle.data.H = point.Y;
                        // In a 2D model the point has no useful Z, so the height comes from the
                        // main dialog's Z field.
                        if (Active.ModelReference.Is3D) {
                            iEle.data.Z = point.Z;
                        } else {
                            iEle.data.Z = _MainDialog.pointDataGet ("Z").cc_ToDouble ();
                        }
                        #endregion

                        #region if A or C, B, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z available
                        // The tag set and field text box must hold exactly "SET,FIELD" (two comma
                        // parts). It is matched case-insensitively against the element's tags, and
                        // when several tags match, the last one read supplies the point number.
                        TagElement[] eleTags = elementEnumerator.Current.GetTags ();
                        // Wenn Tags der Element Punkt-Tags enthalten, diese benutzen;
                        string tagSetnameToReadFrom = "";
                        string tagToReadFrom = "";
                        if (eleTags.Length != 0) {
                            if (_toolSettingsUc.textBox_TagSetField.Text.Split(',').Length == 2) {
                                string[] nameTagArray = _toolSettingsUc.textBox_TagSetField.Text.Split(',');
                                tagSetnameToReadFrom = nameTagArray[0].ToUpper();
                                tagToReadFrom= nameTagArray[1].ToUpper();
                                foreach (TagElement tag in eleTags) {
                                    if (tag.TagSetName.ToUpper() == tagSetnameToReadFrom && tag.TagDefinitionName.ToUpper() == tagToReadFrom) {
                                        pointNumber = tag.Value.ToString();
                                    }
                                }
                            }

                        }
                        #endregion

                        #region points from Cells
                        string feedback = "";
                        Element element = null; 
                        // With "use cells" checked, the selected element itself becomes the point
                        // element. A cell keeps its name as the symbol, and any other element gets
                        // its type info in angle brackets, e.g. "<Line>".
                        if (_toolSettingsUc.checkBox_CellsUse.Checked) {
                            element = elementEnumerator.Current;
                            if (elementEnumerator.Current.Type == MsdElementType.msdElementTypeCellHeader) {
                                symbolName = element.AsCellElement ().Name;
                                feedback = "Zelle: " + symbolName + " aus Auswahl";
                            } else {
                                symbolName = "<" + element.GetTypeInfo ("") + ">";
                                feedback = "Element: " + symbolName + " aus Auswahl";
                            }
                        }

                        #region if Element "element" di not exist, create
                        // If no selected element is used, a new cell is created at the point with
                        // the symbol name and added to the active model.
                        if (element == null) {
                            try {
                                element = jalradex.zenridex.ComApp.CreateCellElement3 (symbolName, ref point, true);
                                if (element != null) {
                                    actMR.AddElement (element);
                                    feedback = "Element: " + symbolName + " erstellt";
                                } else {
                                    feedback = "Fehler bei Erstellung von: " + symbolName + "!";
                                    _toolSettingsUc.label_MSG.Text = feedback;
                                    // A failed creation ends the whole handler, so the remaining
                                    // points and elements are not processed and the count message
                                    // at the end is not shown.
                                    return;
                                }
                            } catch (Exception ex2) {
                                feedback = ex2.Message;
                                _toolSettingsUc.label_MSG.Text = feedback;
                                return;
                            }
                        }
                        #endregion

                        iEle.element = element;
                        // This is checked before any tags are attached. It later decides whether
                        // the default attributes are applied, which happens only when the tag set
                        // was newly attached.
                        bool hasTagSet = element.HasTagSet (tagSetName);
                        #endregion

                        iEle.symbol = symbolName;

                        // The count includes points whose tag set could not be attached, since it
                        // is increased before tagging.
                        pointCount++;
                        _toolSettingsUc.label_MSG.Text = feedback;

                        // The tag set name from the settings profile is looked up
                        // case-insensitively among the design file's tag sets. If none matches,
                        // the point is added to the grid without tags.
                        TagSet tagSet = null;
                        foreach (TagSet ts in modRef.DesignFile.TagSets) {
                            if (tagSetName.ToUpper () == ts.Name.ToUpper ()) {
                                tagSet = ts;
                                break;
                            }
                        }
                        #region If Sachdaten address "tagSet" found, transfer P, X, Y, R, H, Z, D
                        if (tagSet != null) {
                            iEle.tagSetName = tagSetName;
                            TagElement[] tagSetTags = null;
                            // An element that already carries the set keeps its tags and values.
                            // Otherwise SetTagSet attaches the set and returns the new tags.
                            if (hasTagSet) {
                                tagSetTags = element.GetTags (tagSetName);
                            } else {
                                tagSetTags = element.SetTagSet (tagSetName);
                            }

                            if (tagSetTags != null) {
                                // The angle W comes from the main dialog in degrees and is written
                                // unchanged to the W tag below.
                                double angle = _MainDialog.pointDataGet ("W").cc_ToDouble ();
                                iEle.w = angle;
                                #region Transfer P, X, Y, R, H, Z, D
                                // pointSetTagsAll writes every letter tag first. The loop that
                                // follows then overwrites each tag whose main dialog value is not
                                // null.
                                pointSetTagsAll (ref iEle, pointNumber, punktArt);
                                foreach (TagElement tag in tagSetTags) {
                                    string mainDialogValue = _MainDialog.pointDataGet (tag.TagDefinitionName);
                                    if (mainDialogValue != null) {
                                        // Tags named R, H, Z, W or N take the element origin, the
                                        // stored Z, the dialog angle and the point number (which
                                        // may come from the tag override). All other tags are
                                        // converted from the dialog string according to their tag
                                        // type.
                                        if ("RHZWN".Contains (tag.TagDefinitionName.ToUpper ())) {
                                            if (tag.TagDefinitionName.ToUpper () == "R") {
                                                tag.Value = element.GetOrigin ().Value.X;
                                            }
                                            if (tag.TagDefinitionName.ToUpper () == "H") {
                                                tag.Value = element.GetOrigin ().Value.Y;
                                            }
                                            if (tag.TagDefinitionName.ToUpper () == "Z") {
                                                tag.Value = iEle.data.Z;
                                            }
                                            if (tag.TagDefinitionName.ToUpper () == "W") {
                                                tag.Value = angle;
                                            }
                                            if (tag.TagDefinitionName.ToUpper () == "N") {
                                                tag.Value = pointNumber;
                                            }
                                        } else {
                                            // Character tags and tag type 6 get the string as it
                                            // is, doubles and integers are parsed with cc_ToDouble
                                            // and cc_ToInt, and any other tag type is left
                                            // unchanged.
                                            switch (tag.GetTagType ().Value) {
                                                case MsdTagType.msdTagTypeCharacter: case (MsdTagType)6:
                                                    tag.Value = mainDialogValue;
                                                    break;
                                                case MsdTagType.msdTagTypeDouble:
                                                    tag.Value = mainDialogValue.cc_ToDouble ();
                                                    break;
                                                case MsdTagType.msdTagTypeShortInteger: case MsdTagType.msdTagTypeLongInteger:
                                                    tag.Value = mainDialogValue.cc_ToInt ();
                                                    break;
                                            }
                                        }
                                    }
                                }
                                #endregion

                                #region Winkel runden
                                if (angle != 0) {
                                    if (_toolSettingsUc.checkBox_Round.Checked) {
                                        angle = jalradex.Extensions.formatieren (angle, "W").cc_ToDouble ();
                                    }
                                }
                                #endregion

                                // Copies the tag values just written back into iEle's data before
                                // the row goes to the grid.
                                _MainDialog.punktTagValuesInData (ref iEle);

                                #region Beschriftung, Liniendefinition oder Teilkreis setzen
                                // Elements that already had the tag set keep their labels, line
                                // definition and pitch circle settings. Only a newly attached set
                                // gets the variant's defaults.
                                if (!hasTagSet) {
                                    string[] variantToUse = _toolSettingsUc.TagSetVariant.Values;

                                    jalradex.IPunktUtilities.punktSetDefaultAttributesAll (iEle , variantToUse );
                                }
                                #endregion
                            } else {
                                _toolSettingsUc.label_MSG.Text = "Sachdaten konnten nicht angehangen werden!";
                                peldabex.Utilities.MessageHelper.ShowMessage ("Sachdaten \"" + tagSetName + "\" konnten nicht angehangen werden!", "", false, peldabex.Enums.StatusEnum.Critical);
                            }
                        }
                        #endregion
                        else {
                            // An empty tagSetName in iEle marks a point placed without tags.
                            iEle.tagSetName = "";
                        }
                        #region Punktelement zur Datagridview hinzufügen
                        pointNumberBegin = _toolSettingsUc.textBox_Point.Text.cc_ToInt ();
                        // Each point is added to the main dialog's grid as soon as it is done, so
                        // rows added before an early return stay in the grid.
                        _MainDialog.dataGridView_PointAdd (iEle);
                        #endregion
                    }
                }
            }
            _toolSettingsUc.label_MSG.Text = pointCount.ToString () + " Punkte aus Auswahl erstellt!";
        }


        /// <summary>
        /// Rebuilds the template whenever the tool settings change, so Dynamics and DataPoint use
        /// the current cell.
        /// </summary>
        private void _toolSettingsUc_ValueChanged (object sender, EventArgs e)
        {
            #region Fehler
            try {
                Point3d scale = new Point3d () { X = 1.0, Y = 1.0, Z = 1.0 };

                Point3d zero = new Point3d ();
                Matrix3d rotationMatrix = jalradex.zenridex.ComApp.Matrix3dIdentity ();

                string cellName = _toolSettingsUc.CellName;
                // The point kind is taken before the template is created, so it is updated even
                // when the cell name is wrong.
                punktArt = _toolSettingsUc.PunktArt;
                // Rebuild the template whenever the cell name changes, again with unit scale, since
                // GetTransform applies the active scale. If creation fails, the old template is kept and only the message
                // changes.
                m_TransientElement = jalradex.zenridex.ComApp.CreateCellElement2(cellName, ref zero, ref scale, true, ref rotationMatrix);
                _toolSettingsUc.label_MSG.Text = "Zelle: " + cellName;
            } catch {
                // The catch covers only exceptions. If creation returns null instead, the template
                // becomes null and DataPoint and Dynamics stop placing until a valid name is set.
                _toolSettingsUc.label_MSG.Text = "Zelle: " + _toolSettingsUc.CellName + " nicht gefunden!";
            };
            #endregion
        }


        /// <summary>
        /// Skips one Cleanup call. It is set just before StartDefaultCommand, so the next Cleanup
        /// call after that only clears the flag.
        /// </summary>
        private bool IgnoreCleanup;

        /// <summary>
        /// State -1 and state 0 each show their prompt. Any other value shows nothing.
        /// </summary>
        private static void ShowPrompt (int state)
        {
            if (state == -1) {
                jalradex.zenridex.ComApp.ShowPrompt ("kein initialer Zellname wurde dem Kommando übergeben");
                return;
            }
            else if (state == 0) {
                jalradex.zenridex.ComApp.ShowPrompt ("neuen iPunkt platzieren");
                return;
            }
        }

        /// <summary>
        /// Called by MicroStation to start this instance of the command.
        /// </summary>
        public void Start ()
        {
        }

        /// <summary>
        /// Called by MicroStation to reset this instance.
        /// </summary>
        public void Reset ()
        {
            // Reset ends the command through Cleanup, with the same teardown as after a single
            // placement.
            Cleanup ();
        }

        /// <summary>
        /// Called by MicroStation to process a keyin.
        /// </summary>
        public void Keyin (string Keyin)
        {
        }

        /// <summary>
        /// Called by MicroStation to process a data point.
        /// </summary>
        public void DataPoint (ref Point3d Point, Bentley.Interop.MicroStationDGN.View View)
        {
            if (m_TransientElement == null)
                return;
            // The template is cloned, so it stays at the origin for the next Dynamics call and the
            // next point.
            CellElement element = (CellElement)m_TransientElement.Clone ();

            // p is the placement position and is rounded if the option is set. data.R and data.H
            // below take the unrounded Point, so the grid values and the cell position can differ
            // after rounding.
            Point3d p = Point;

            if (_toolSettingsUc.checkBox_Round.Checked) {
                p.X = jalradex.Extensions.formatieren (Point.X, "R").cc_ToDouble ();
                p.Y = jalradex.Extensions.formatieren (Point.Y, "H").cc_ToDouble ();
                p.Z = jalradex.Extensions.formatieren (Point.Z, "Z").cc_ToDouble ();
            }

            Transform3d transform;
            // Moves the clone to p with the active scale and angle. See GetTransform for a worked
            // case.
            GetTransform (out transform, ref p);
            element.Transform (ref transform);
            jalradex.zenridex.ComApp.ActiveModelReference.AddElement (element);

            // ipunktElement
            double angle = _MainDialog.pointDataGet ("W").cc_ToDouble ();

            // The dialog angle is in degrees and is converted to radians, e.g. 90 becomes about
            // 1.5708, so it can be compared with the active angle.
            angle = angle.cc_Deg2Rad();

            // When the dialog angle equals the active angle, GetTransform has already applied that
            // rotation. Only a different angle passes the cell to elementRotate around its origin.
            if (angle != Active.Settings.Angle) {
                jalradex.IPunktUtilities.elementRotate(element, angle, element.AsCellElement().Origin, false);
            }

            jalradex.ipunktElement iEle = new jalradex.ipunktElement();
            iEle.p = p;
            iEle.element = element;
            iEle.symbol = element.AsCellElement().Name;
            jalradex.IPunktUtilities.pointDatasInit(ref iEle);
            iEle.data.R = Point.X;
            iEle.data.H = Point.Y;
            if (Active.ModelReference.Is3D) {
                iEle.data.Z = Point.Z;
            } else {
                iEle.data.Z = _MainDialog.pointDataGet("Z").cc_ToDouble();
            }
            // The point number is read from the GetPointNumberAndInc getter, and the setter is
            // called with "" after the point is placed.
            string pointNumber = _toolSettingsUc.GetPointNumberAndInc;
            iEle.data.N = pointNumber;

            _toolSettingsUc.label_MSG.Text = "Zelle: " + element.AsCellElement().Name + " erstellt";

            #region Sachdaten setzen und in Liste zur MainForm schicken

            if (_MainDialog != null) {
                string tagSetName = jalradex.Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name;
                // An empty profile name falls back to "jalradex".
                if (tagSetName == "") tagSetName = "jalradex";
                bool tagSetExist = false, hasTagSet = false;
                // An element without tags gets the profile's tag set through pointAttachTagSet. An
                // element that already has tags is used only if it holds that set, and then it
                // keeps its attributes.
                if (!element.HasAnyTags) {
                    if (jalradex.IPunktUtilities.pointAttachTagSet(ref iEle, tagSetName)) {
                        tagSetExist = true;
                    } else {
                        peldabex.Utilities.MessageHelper.ShowMessage("Sachdatensatz konnte nicht angehangen werden (" + tagSetName + ")", "", false, peldabex.Enums.StatusEnum.Critical);
                    }
                } else {
                    tagSetExist = element.HasTagSet(tagSetName);
                    hasTagSet = tagSetExist;
                }
                if (tagSetExist) {
                    // pointSetTagsAll writes N from the GetPointNumberAndInc value, and the next
                    // line overwrites N with prefix, number text and suffix as they are now.
                    pointSetTagsAll(ref iEle, pointNumber, punktArt);

                    jalradex.IPunktUtilities.pointSetTagElement(ref iEle, "N", _toolSettingsUc.comboBox_PointPrefix.Text + _toolSettingsUc.textBox_Point.Text + _toolSettingsUc.comboBox_PointSuffix.Text);
                    #region Liniendefinition, Beschriftung, Teilkreis setzen
                    jalradex.Settings.ProgramSettings.ProgramSettingsProfile.TagSetVariant punktVariant = _toolSettingsUc.TagSetVariant;
                    // As in the bulk placement, the variant's default labels and attributes are
                    // set only on a newly attached tag set.
                    if (!hasTagSet) {
                        string[] variantToUse = punktVariant.Values;

                        jalradex.IPunktUtilities.punktSetDefaultAttributesAll (iEle, variantToUse);
                    }
                    #endregion
                } else {
                    peldabex.Utilities.MessageHelper.ShowMessage("Sachdatensatz konnte nicht angehangen werden (" + tagSetName + ")", "", false, peldabex.Enums.StatusEnum.Critical);
                }
                // This runs even when no tag set could be attached, so iEle takes whatever tag
                // values the element has.
                _MainDialog.punktTagValuesInData (ref iEle);
            }
            #endregion
            _toolSettingsUc.GetPointNumberAndInc = "";
            pointNumber = _toolSettingsUc.textBox_Point.Text;
            // The grid row is added after the tags are written, so it shows the final values.
            _MainDialog.dataGridView_PointAdd(iEle);
            // With reset set, the command stays active and shows the placement prompt again.
            // Otherwise Cleanup ends the command after this one point.
            if (_reset) {
                ShowPrompt (0);
            } else {
                Cleanup ();
            }
        }


        /// <summary>
        /// Writes every letter tag from A to Z into iEle's element. Most values come from the main
        /// dialog, while R, H, W and in 3D also Z come from the element itself. N comes from the
        /// parameter, and A comes from punktArt unless it is empty.
        /// </summary>
        private void pointSetTagsAll (ref jalradex.ipunktElement iEle, string pointNumber, string punktArt)
        {
            // The origin is read once, after placement or rotation, so R, H and Z describe where
            // the cell actually is.
            Point3d origin = iEle.element.GetOrigin ().Value;
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "N", pointNumber);

            if (punktArt != "") {
                jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "A", punktArt);
            } else {
                jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "A", _MainDialog.pointDataGet ("A"));
            }
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "B", _MainDialog.pointDataGet ("B"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "C", _MainDialog.pointDataGet ("C"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "D", _MainDialog.pointDataGet ("D"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "E", _MainDialog.pointDataGet ("E"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "F", _MainDialog.pointDataGet ("F"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "G", _MainDialog.pointDataGet ("G"));

            // H takes the origin's Y, formatted with the profile's H format.
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "H", origin.Y.cc_ToString (SettingsManager.Program.Data.CurrentSettingsProfile.Hformat));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "I", _MainDialog.pointDataGet ("I"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "J", _MainDialog.pointDataGet ("J"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "K", _MainDialog.pointDataGet ("K"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "L", _MainDialog.pointDataGet ("L"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "M", _MainDialog.pointDataGet ("M"));

            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "O", _MainDialog.pointDataGet ("O"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "P", _MainDialog.pointDataGet ("P"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "Q", _MainDialog.pointDataGet ("Q"));

            // R takes the origin's X, formatted with the profile's R format.
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "R", origin.X.cc_ToString (SettingsManager.Program.Data.CurrentSettingsProfile.Rformat));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "S", _MainDialog.pointDataGet ("S"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "T", _MainDialog.pointDataGet ("T"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "U", _MainDialog.pointDataGet ("U"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "V", _MainDialog.pointDataGet ("V"));

            // W is read from the element's rotation about Z, in degrees, and written back to the
            // main dialog. The dialog then shows the angle the cell really has, including the
            // active angle.
            double w = iEle.element.GetRotationAboutZ ().cc_Rad2Deg ();
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "W", w.cc_ToString (SettingsManager.Program.Data.CurrentSettingsProfile.Wformat));
            _MainDialog.pointDataSet ("W", w.cc_ToString (SettingsManager.Program.Data.CurrentSettingsProfile.Wformat));

            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "X", _MainDialog.pointDataGet ("X"));
            jalradex.IPunktUtilities.pointSetTagElement (ref iEle, "Y", _MainDialog.pointDataGet ("Y"));
            // In 3D, Z is the origin's Z. In 2D, Z is copied from the main dialog's Z field.
            if (Active.ModelReference.Is3D) {
                jalradex.IPunktUtilities.pointSetTagElement(ref iEle, "Z", origin.Z.cc_ToString (SettingsManager.Program.Data.CurrentSettingsProfile.Zformat));
            } else {
                jalradex.IPunktUtilities.pointSetTagElement(ref iEle , "Z" , _MainDialog.pointDataGet ("Z"));
            }
        }


        // Gets the tranform to apply.
        private void GetTransform (out Transform3d transform, ref Point3d origin)
        {
            Bentley.Interop.MicroStationDGN.Application app = jalradex.zenridex.ComApp;
            double angle = Active.Settings.Angle;
            Point3d scale = Active.Settings.Scale;

            // The scale matrix is built first and then multiplied by the rotation about axis 2
            // (Z), so the cell is scaled and then turned by the active angle.
            Matrix3d result = app.Matrix3dFromScaleFactors (scale.X, scale.Y, scale.Z);
            Matrix3d matrix2 = app.Matrix3dFromAxisAndRotationAngle (2, angle);
            result = app.Matrix3dFromMatrix3dTimesMatrix3d (ref matrix2, ref result);
            // The origin becomes the translation. For example, with scale 2, angle 0 and origin
            // (100, 50, 0), a cell point (1, 0, 0) maps to (102, 50, 0).
            transform = app.Transform3dFromMatrix3dPoint3d (ref result, ref origin);
        }


        /// <summary>
        /// Called by MicroStation for dynamic update.
        /// </summary>
        public void Dynamics (ref Point3d Point, Bentley.Interop.MicroStationDGN.View View, MsdDrawingMode DrawMode)
        {
            Bentley.Interop.MicroStationDGN.Application app = jalradex.zenridex.ComApp;
            if (m_TransientElement == null)
                return;
            Transform3d transform;
            GetTransform (out transform, ref Point);
            // The template is moved to the cursor only while it is drawn.
            m_TransientElement.Transform (ref transform);
            m_TransientElement.Redraw (DrawMode);
            // The inverse moves the template back to the origin. Without it, each cursor move
            // would add to the previous transform and the preview would drift and grow.
            transform = app.Transform3dInverse (ref transform);
            m_TransientElement.Transform (ref transform);
        }

        /// <summary>
        /// Called to clean up intermediate graphics.
        /// </summary>
        public void Cleanup ()
        {
            // One Cleanup call after a completed teardown only clears the flag, so the work below
            // is not repeated.
            if (IgnoreCleanup) {
                IgnoreCleanup = false;
                return;
            }

            // Once the template is null, later Dynamics or DataPoint calls return without drawing
            // or placing anything.
            if (m_TransientElement != null) {
                // Release the COM wrapper at once rather than waiting for the finalizer. The field
                // is set to null so that Dynamics and DataPoint return early afterwards.
                // only a COM object can be released (the host stand-in's elements are managed objects)
                if (Marshal.IsComObject (m_TransientElement))
                    Marshal.ReleaseComObject (m_TransientElement);
                m_TransientElement = null;
            }

            DetachFromMicroStation ();

            // The flag is set before the default command starts, so the Cleanup call that follows
            // returns early.
            IgnoreCleanup = true;
            jalradex.zenridex.ComApp.CommandState.StartDefaultCommand ();

            // Tells the main dialog to show the points once the command has ended.
            _MainDialog.punktAnzeigen ();
        }


    }
}
