/*
 * Transfers survey points listed in a ListView into the active MicroStation model. The variant
 * chosen from the ini settings decides which elements are drawn for every point. drawCAD walks the
 * rows and builds a CIpoint for each one. For every configured element it fills a shared
 * CElementMS, resolves its line style and level, and dispatches through chooseMSelement to one
 * draw method per element type. Code elements look up rows of the csv table and re-enter
 * chooseMSelement with each matching definition, while line points collect in MSlines until a line
 * is finished. The fields app, settings, graphicGroupNumber and ngel are set inside drawCAD and
 * read by every draw method, so drawCAD must run first. Tag sets are attached after elements are
 * added, and problems are reported through the drawMSFeedback event and ResultManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Bentley.Interop.MicroStationDGN;
using norlera;
using norlera.ConversionResults;
using static norlera.Core;
using norlera.IniManager;
using calmeno;
using peldabex.Extensions.COM;
using MstnPlatformNET = Bentley.MstnPlatformNET;
using System.Globalization;

namespace DrawMachine
{
    /// <summary>
    /// Holds the per-import state shared by drawCAD and the draw helpers, so one instance serves
    /// one import run at a time.
    /// </summary>
    class CMicroStation
    {        
        /// <summary>
        /// Settings source; every helper reads its variant through ini.program.inivariants[variant]
        /// using the variant index passed down from drawCAD.
        /// </summary>
        private Cinimanager ini;
        /// <summary>
        /// Key-code table used by drawMSCode. Column 0 holds the code pattern, column 1 the element
        /// type, and columns 2 onward the parameter overrides. When it is null, code elements draw
        /// nothing.
        /// </summary>
        private DataTable csvdata;
        /// <summary>
        /// Set once per point in drawCAD when GroupElements is on, so all elements of one point,
        /// including dropped cell parts, share one graphic group.
        /// </summary>
        private int graphicGroupNumber;
        /// <summary>
        /// Current named group. It is assigned only when GroupElements and NamedGroup are both set;
        /// otherwise it keeps any earlier value. Draw methods use it only while NamedGroup is set
        /// and it is not null.
        /// </summary>
        NamedGroupElement ngel;
        ElementEnumerator elemEnu;
        /// <summary>
        /// Assigned at the start of drawCAD from AddInMain.ComApp; every draw, level, style and
        /// font helper dereferences it.
        /// </summary>
        private Bentley.Interop.MicroStationDGN.Application app;
        /// <summary>
        /// Active settings captured in drawCAD; the draw methods pass its Angle to app.Degrees.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// Receives the warnings and errors raised during the import, each wrapped in
        /// cc_toolsFeedbackEventArgs.
        /// </summary>
        public event EventHandler<cc_toolsFeedbackEventArgs> drawMSFeedback;
        protected void OndrawMSFeedback(CErrorCodes data)
        {
            // Copies the delegate to a local first, so a subscriber that detaches between the null
            // check and the call cannot cause a null invocation.
            EventHandler<cc_toolsFeedbackEventArgs> handler = drawMSFeedback;
            if (handler != null)
            {
                handler(this, new cc_toolsFeedbackEventArgs(data));
            }
        }


        /// <summary>
        /// Only stores the inputs; nothing touches MicroStation until drawCAD runs.
        /// </summary>
        public CMicroStation(Cinimanager ini, DataTable csv)
        {
            this.ini = ini;
            csvdata = csv;
        }

        
        /// <summary>
        /// An open polyline being collected across rows: its points in order, plus the point-number
        /// text that started it.
        /// </summary>
        public struct TLINE
        {
            /// <summary>
            /// List&lt;T&gt; is a reference type, so copying a TLINE shares this list; appending
            /// through a copy also changes the entry stored in MSlines.
            /// </summary>
            public List<Point3d> linepoints;
            public string lineID;
        }

        /// <summary>
        /// Lines still waiting for further points. The list is created lazily in drawMSLine and
        /// lives as long as the instance, so a line never finished is never placed.
        /// </summary>
        List<TLINE> MSlines = null;
        /// <summary>
        /// Raw (not delta) coordinates of the previous row's point; drawMSLine's single-line mode
        /// uses them as the far end.
        /// </summary>
        Point3d lastPoint4SingleLines;
        /// <summary>
        /// Becomes true after the first row is finished, so the first row can never draw a single
        /// line.
        /// </summary>
        bool lastPoint4SingleLinesWasSet = false;

        /// <summary>
        /// Case handling of the name is whatever GetNamedGroup does; drawCAD uses this to reuse a
        /// group instead of adding a duplicate.
        /// </summary>
        private bool NamedGroupExists(string name)
        {
            if (app.ActiveModelReference.GetNamedGroup(name) != null) return true;
            return false;
        }


        /// <summary>
        /// Main entry. Each row of listOfPoints becomes one CIpoint, and each element definition of
        /// the variant is drawn for it. Afterwards it runs the end command, optionally zooms to the
        /// placed points and closes the wait dialog.
        /// </summary>
        public void drawCAD(ListView listOfPoints, int variant)
        {
            app = AddInMain.ComApp;
            settings = app.ActiveSettings;

            // A 2D target only produces a warning; placement still goes ahead.
            if (!app.ActiveModelReference.Is3D)
            {
                OndrawMSFeedback(new CErrorCodes("Import in 2D Model.", "Aktuelles Model ist kein 3D Format. Alle Z-Koordinaten wurden auf 0 gesetzt.", CErrorCodes.EccExceptions.warning));
            }

            // The cancel button is polled only during progress updates inside the row loop.
            WaitService.ShowCancelButton = true;
            WaitService.Show("Die Elemente der Punkte werden in die aktuelle Zeichnung übertragen.\nDieser Vorgang kann einige Sekunden bis zu Minuten dauern.");
            
            // Sends MicroStation's MARK key-in (the undo mark) before anything is placed, so the
            // import can be undone back to this point.
            MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand("mark", true);

            // Configuration variables in the start command are expanded before the empty check, so
            // a command that expands to nothing is not sent.
            string StartCommand = MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveWorkspace.ExpandConfigurationVariable((ini.program.inivariants[variant].MSStartCommand));
            if (StartCommand != "")
            {
                MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("norlera: Start KeyIn", ("KeyIn Text:" + StartCommand), MsdMessageCenterPriority.msdMessageCenterPriorityInfo, false); 
                // Truncates the key-in to its first 1023 characters, so for example a
                // 1500-character command keeps only the first 1023.
                if (StartCommand.Length > 1023) StartCommand = StartCommand.Substring(0, 1023);
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand(MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveWorkspace.ExpandConfigurationVariable((StartCommand)), true);
            }

            // The total row count sets the progress maximum; the loop below reports the current
            // count against it.
            long totalvalues = listOfPoints.Items.Count;
            WaitService.SetProgress((int)totalvalues, 0, "");
            int counter = 0;

            DoubleBounds DataBounds = new DoubleBounds();
           
            // One CElementMS is reused for all elements and rows. Its wasSame_lc and wasSame_lv
            // flags let repeated line styles and levels skip a new lookup.
            CElementMS CEMS = null;
            CIpoint CIP = null;
            // Decides at the end whether the level table is rewritten; it is cast from the
            // variant's stored integer.
            Cinimanager.dmthing elementOpType = (Cinimanager.dmthing)ini.program.inivariants[variant].ElementOperationType;

            ListViewItem item;
            for (int i = 0; i < listOfPoints.Items.Count; i++)
            {
                item = listOfPoints.Items[i];
                CIP = new CIpoint();                
                // CEMS is null for the first row and afterwards holds the definition last drawn
                // for the previous row.
                CIP.setIPoint(item, listOfPoints.Columns, CEMS);//inserted first, because Mirror deal is included in this method
                CIP.applyFormat(ini.program.inivariants[variant].XYZOffset, ini.program.inivariants[variant].XYZFactor, ini.program.inivariants[variant].XYZFormat);
                // The row must have at least two subitems, since the last two are combined here.
                int liofsi_col_last = item.SubItems.Count - 1;                
                // Builds "last column \ second-to-last column", so subitems "FLG" and "FL" in that
                // order give "FL\FLG" in value slot 15.
                CIP.ChangeIPointValue(item.SubItems[liofsi_col_last ].Text + "\\" + item.SubItems[liofsi_col_last-1].Text, 15);//PKT_CODE="FL\FLG"; - This is used in the code csv,cannot be guaranteed with the listview. so add it. one requires it as in a multi selection any order could be present and this is why PKT_CODE is properly defined as it should be)

                // progress update on UI
                if (counter % ((int)totalvalues / 100 + 1) == 0)
                {
                    WaitService.SetProgress(-1, counter, null);
						// Breaking leaves the row loop only; the level rewrite, end command and
						// zoom below still run.
						if (WaitService.IsCanceled) break;
                }
                counter++;

                // group elements no: define graphic group for all following elements and update group number
                if (ini.program.inivariants[variant].GroupElements)
                {
                    // A new graphic group number is taken for every point, so each point's
                    // elements form their own group.
                    graphicGroupNumber = MstnPlatformNET.InteropServices.Utilities.ComApp.UpdateGraphicGroupNumber();
                    // Because counter was already incremented, the default label for the first row
                    // is "1".
                    string ngelabel = counter.ToString();
                    // The label defaults to the running counter. With named groups it comes from
                    // the token template, and an empty result falls back to "norlera".
                    if (ini.program.inivariants[variant].NamedGroup)
                    {
                        // The label is built from the variant's NamedGroupName template with this
                        // point's values, so points that give the same label share one group.
                        ngelabel = CIP.ReplaceTokens(ini.program.inivariants[variant].NamedGroupName,ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText , ini.user.usersettings.datetime ,false, ini.program.inivariants[variant].DateTimeFormat);
                        if (ngelabel == "") ngelabel = "norlera";
                        // An existing group is reused and a warning is posted, so repeated imports
                        // add members instead of failing on a duplicate name.
                        if (NamedGroupExists(ngelabel))
                        {
                            MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("norlera: Benannte Gruppe Existiert bereits", ("Gruppenname: " + ngelabel), MsdMessageCenterPriority.msdMessageCenterPriorityWarning, false);
                            ngel = app.ActiveModelReference.GetNamedGroup( ngelabel );
                        }
                        else
                        {
                            ngel = app.ActiveModelReference.AddNewNamedGroup(ngelabel, "von norlera erstellte Gruppe");
                        }
                    }
                }
                
                // extract element type and parameters from list
                if (ini.program.inivariants[variant].Elements != null)
                {                                        
                    // Elements and ElementType are read in parallel by index, so ElementType must
                    // be at least as long as Elements.
                    for (int index = 0; index < ini.program.inivariants[variant].Elements.Length; index++)
                    {                        
                        if (CEMS == null) CEMS = new CElementMS();
                        // setElement parses the parameter text for this point. The scale value
                        // ScaleCurrent and the user's extra text and date are passed in with it.
                        CEMS.setElement(ini.program.inivariants[variant].Elements[index], ini.program.inivariants[variant].ElementType[index], CIP, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, ini.program.inivariants[variant].DateTimeFormat, ini.program.ScaleCurrent);
                        
                        // cache layer defs
                        if (CEMS.p6_lc != "" && (!(CEMS.wasSame_lc))) CEMS.p6_lc_ms = getMSLineStyle(CEMS.p6_lc);
                        // setMSLayer may create the level, so it runs only for a new level name
                        // rather than once per element.
                        if (CEMS.p4_lv != "" && (!(CEMS.wasSame_lv))) CEMS.p4_lv_ms = setMSLayer(CEMS.p4_lv);

                        // override with point spec
                        CIP.applyDelta(CEMS);

                        // --------------- Conversion:
                        // draw
                        chooseMSelement(ini.program.inivariants[variant].ElementType[index], CIP, variant, CEMS);

                        // Bounds track the delta position of every drawn element. TopY keeps the
                        // smallest Y and BottomY the largest; for points (1,5) and (4,2) that
                        // gives Left 1, Right 4, Top 2, Bottom 5.
                        if (DataBounds.Unassigned)
                        {
                            DataBounds.LeftX = CIP.GetIPointDeltaX();
                            DataBounds.TopY = CIP.GetIPointDeltaY();
                            DataBounds.RightX = CIP.GetIPointDeltaX();
                            DataBounds.BottomY = CIP.GetIPointDeltaY();
                        }
                        else
                        {
                            if (CIP.GetIPointDeltaX() < DataBounds.LeftX) DataBounds.LeftX = CIP.GetIPointDeltaX();
                            if (CIP.GetIPointDeltaY() < DataBounds.TopY) DataBounds.TopY = CIP.GetIPointDeltaY();
                            if (CIP.GetIPointDeltaX() > DataBounds.RightX) DataBounds.RightX = CIP.GetIPointDeltaX();
                            if (CIP.GetIPointDeltaY() > DataBounds.BottomY) DataBounds.BottomY = CIP.GetIPointDeltaY();
                        }
                    }
                }
                else
                {
                    // With no elements defined, this error and result entry are produced once for
                    // every row.
                    OndrawMSFeedback(new CErrorCodes(ini.program.inivariants[variant].VariantName, "Keine zu platzierenden Elemente in dieser Variante definiert.", CErrorCodes.EccExceptions.error));
                    ResultManager.AddResult(new ResultData() { ErrorValue = "Keine zu platzierenden Elemente in dieser Variante definiert.", ElementInfo = ini.program.inivariants[variant].VariantName, ElementTypeInfo = "norlera MicroStation Elementauswahl", ErrorEnumMessage = ConversionErrorEnum.msg02_Hint, PointInfo = null });
                }

                // finalize named group rewrite if it exists
                if (ini.program.inivariants[variant].NamedGroup && (ngel != null))
                {
                    // The named group is rewritten once per point, after all of that point's
                    // members have been added.
                    ngel.Rewrite();
                }

                // store point as Start Point for Single Lines
                lastPoint4SingleLines = new Point3d();
                lastPoint4SingleLines.X = CIP.GetIPointX();
				lastPoint4SingleLines.Y = CIP.GetIPointY();
				lastPoint4SingleLines.Z = CIP.GetIPointZ();
                lastPoint4SingleLinesWasSet = true;
                
            }

            // The level table is saved only in standard-element mode, where setMSLayer may have
            // added levels; a failure is reported as critical and the import goes on.
            if (elementOpType == Cinimanager.dmthing.dt_standardelements)
            {
                // finalize level table modifications:
                try
                {
                    app.ActiveDesignFile.Levels.Rewrite();
                }
                catch (Exception ex)
                {
                    OndrawMSFeedback(new CErrorCodes("Message:" + ex.Message +
                                                    "\nInnerException:" + ex.InnerException + 
                                                    "\n_____\nSource:" + ex.Source +
                                                        "\n_____\nStacktrace:" + ex.StackTrace  ,
						"Ebenen konnten nicht gespeichert werden. Unbekannter Fehler."	, CErrorCodes.EccExceptions.critical_error));
				}
			}

			// end command:
			string EndCommand = MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveWorkspace.ExpandConfigurationVariable((ini.program.inivariants[variant].MSEndCommand));
            // The end command is expanded, logged, truncated to 1023 characters and sent just like
            // the start command.
            if (EndCommand != "")
            {
                MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("norlera: Ende KeyIn", ("KeyIn Text:" + EndCommand), MsdMessageCenterPriority.msdMessageCenterPriorityInfo, false);
                if (EndCommand.Length > 1023) EndCommand = EndCommand.Substring(0, 1023);
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand(EndCommand, true);
            }


            // zoom on last imported:
            if (ini.user.usersettings.ZoomOnLastImport)
            {
                // The Views collection is 1-based, hence the loop from 1 to Count.
                for (int i = 1; i <= MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.Views.Count; i++)
                {
                    if (MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.Views[i].IsOpen)
                    {
                        break;
                    }
                }

                // A zero-width or zero-height area is widened by one unit; a single point at
                // (10,20) gives the window 10,20 to 11,21.
                if (DataBounds.LeftX == DataBounds.RightX) DataBounds.RightX = DataBounds.RightX + 1;
                if (DataBounds.TopY == DataBounds.BottomY) DataBounds.BottomY = DataBounds.BottomY + 1;                
                // A culture that writes a decimal comma would clash with the comma between x and
                // y, so every comma becomes a dot, for example "10,5" becomes "10.5".
                string msg = "Window area extended\n xy=" + DataBounds.LeftX.ToString().Replace(',', '.') + "," + DataBounds.BottomY.ToString().Replace(',', '.') + "\n xy=" + DataBounds.RightX.ToString().Replace(',', '.') + "," + DataBounds.TopY.ToString().Replace(',', '.') + "\n";
                MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("Zoom auf Importbereich", msg, MsdMessageCenterPriority.msdMessageCenterPriorityInfo, false);
                // WINDOW AREA EXTENDED waits for two data points, supplied by the next two xy=
                // key-ins as opposite corners.
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand("window area extended", true);
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand("xy=" + DataBounds.LeftX.ToString().Replace(',', '.') + "," + DataBounds.BottomY.ToString().Replace(',', '.'), true);
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand("xy=" + DataBounds.RightX.ToString().Replace(',', '.') + "," + DataBounds.TopY.ToString().Replace(',', '.'), true);
               		}
						// Cancel state is checked again so the user gets a warning that the
						// placement stopped early.
						if (WaitService.IsCanceled)
							OndrawMSFeedback(new CErrorCodes("", "Einfügen der Elemente in die Zeichnung durch Benutzer vorzeitig abgebrochen!", CErrorCodes.EccExceptions.warning));
						WaitService.Close(); 
		}
		
        /// <summary>
        /// Dispatches one element definition by type name, compared in upper case. In the
        /// key-code-list mode only CODE is handled here; in standard mode every known type is
        /// drawn.
        /// </summary>
        private void chooseMSelement(string elementType, CIpoint ipoint, int variant , CElementMS element)
        {
        		// override as code element
        		if ((Cinimanager.dmthing)ini.program.inivariants[variant].ElementOperationType == Cinimanager.dmthing.dt_onlykeycodelist && elementType.ToUpper() == "CODE"){
        			drawMSCode(ipoint, variant, element );
        		}
        		
        		// process variant settings
        		if ((Cinimanager.dmthing)ini.program.inivariants[variant].ElementOperationType == Cinimanager.dmthing.dt_standardelements ){
                    // just use element type set by user for the placement
                    switch (elementType.ToUpper())
                    {
                        
                        // NONE is a valid type that places nothing and raises no error.
                        case "NONE": break;
                        case "POINT": drawMSPoint(ipoint, variant, element); break;
                        case "TEXTM": drawMSTextNode(ipoint, variant, element); break;
                        case "TEXT": drawMSText(ipoint, variant, element); break;
                        case "SYMBOL": drawMSCell(ipoint, variant, element); break;
                        // CODE goes through drawMSCode, which calls back into this method with the
                        // type from the csv row.
                        case "CODE": drawMSCode(ipoint, variant, element); break;
                        case "LINE": drawMSLine(ipoint, variant, element); break;
                        case "KEYIN": drawMSKeyIn(ipoint, variant, element); break;
                        case "CIRCLE": drawMSCircle(ipoint, variant, element); break;
                        default:
                            // Unknown type names are reported both as feedback and as a result
                            // entry, and nothing is drawn.
                            OndrawMSFeedback(new CErrorCodes("Element: " + elementType + " in Variante:" + ini.program.inivariants[variant].VariantName + "\r\nBenutzen Sie den Eigenschaftendialog und kein Texteditor um die ini zu ändern, dann kann so etwas nicht passieren.", "Unbekanntes Element zur Platzierung.", CErrorCodes.EccExceptions.error));
                            ResultManager.AddResult(new ResultData() { ErrorValue = elementType, ElementInfo = element.ToString(), ElementTypeInfo = "norlera MicroStation Elementauswahl", ErrorEnumMessage = ConversionErrorEnum.err03_UnknownElement, PointInfo = null });
                            break;
                    }
        		}
        }
        
		/// <summary>
		/// Sends p0_text as a key-in; the point's coordinates are not used. Empty text sends
		/// nothing and longer text is cut to 1023 characters.
		/// </summary>
		private void drawMSKeyIn(CIpoint ipoint, int variant, CElementMS element)
        {
            string KeyIn = element.p0_text;
            if (KeyIn != "")
            {
                if (KeyIn.Length > 1023) KeyIn = KeyIn.Substring(0, 1023);
                MstnPlatformNET.InteropServices.Utilities.ComApp.CadInputQueue.SendCommand((KeyIn), true);
            }
        }
        
        /// <summary>
        /// Collects points into polylines across rows and places a line string once a line is
        /// finished. It can also draw a two-point line from the previous row's point.
        /// </summary>
        private void drawMSLine(CIpoint ipoint, int variant, CElementMS element)
        {                      
        		// By default all three joining rules are on. A first option of TYP=n turns all
        		// three off and then re-enables just one; an unknown value leaves all three off.
        		bool joinPrevID = true;
        		bool joinOptNr = true;
        		bool joinFwdNr = true;
        		bool onlyDrawPoints = false;

			// read parameter
        		if ( (element.p10_opt != null) && (element.p10_opt.Length > 0) && (element.p10_opt[0].ToUpper().StartsWith("TYP=") ) )
        		{
        			joinPrevID = false;
        			joinOptNr = false;
        			joinFwdNr = false;
        			                
        			// Only the first option is examined. TYP=1 keeps only the +/- suffix rule, and
        			// TYP=3 or TYP=SWR selects the single-line mode with every joining rule off.
        			switch(element.p10_opt[0].ToUpper().Replace("TYP=",""))
        			{
        			case "0": joinPrevID = true; break;
        			case "1": joinOptNr  = true; break;
        			case "2": joinFwdNr  = true; break;
        			case "3":
        			case "SWR": onlyDrawPoints = true; break;
        			}
        		}
        		
			if (MSlines == null) MSlines = new List<TLINE>();
			
			// SWR 
			if (onlyDrawPoints)
			{
				// Single-line mode joins the previous row's raw point, shifted by p1_dr, p2_dh and
				// p3_dz, to this point's delta position.
				Point3d startpoint = new Point3d();
				startpoint.X = ipoint.GetIPointDeltaX();
				startpoint.Y = ipoint.GetIPointDeltaY();
				startpoint.Z = ipoint.GetIPointDeltaZ();
                Point3d endpoint = new Point3d();
                endpoint.X = lastPoint4SingleLines.X + element.p1_dr;
                endpoint.Y = lastPoint4SingleLines.Y + element.p2_dh;
                endpoint.Z = lastPoint4SingleLines.Z + element.p3_dz;
                // Draws only when the point number ends with p0_text, ignoring case, and a
                // previous row exists. With p0_text "A", point "12A" draws and point "12" does
                // not.
                if (((ipoint.getIPointValue(2)).ToUpper().EndsWith(element.p0_text.ToUpper())) && (lastPoint4SingleLinesWasSet))
				{
					Point3d[] line = new Point3d[2];		
					line[0] = endpoint;
					line[1] = startpoint;			
					LineElement newline = app.CreateLineElement1(null, line);
					newline.IsSnappable = true;
					
					app.Degrees(settings.Angle);
					var scaleV = settings.Scale;
					
					if (!element.p5_co_UseDefault) newline.Color = element.p5_co;
					if (!element.p6_lc_UseDefault) newline.LineStyle = element.p6_lc_ms;
					if (!element.p7_wt_UseDefault) newline.LineWeight = element.p7_wt;
					if (!element.p4_lv_UseDefault) newline.Level = element.p4_lv_ms;
					
					// The angle p9_aa is in degrees and is converted to radians, so 90 becomes
					// π/2; the rotation is about this row's point.
					newline.RotateAboutZ(ref startpoint, (element.p9_aa * Math.PI / 180.0));
					
					string logmsg = ""; 
					logmsg = logmsg + "Element Einstellungen: " + element + "\n";
					logmsg = logmsg + "Position: " + Point2Str(newline.Origin) + "\n";
					logmsg = logmsg + "Rotation um " + (element.p9_aa).ToString() + "° um den Endpunkt: " + Point2Str(startpoint) + "\n";
					logmsg += "\n";
					// The graphic group is set before AddElement so it is stored with the element;
					// named group membership is added after the element is in the model.
					if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; newline.GraphicGroup = graphicGroupNumber; }
					app.ActiveModelReference.AddElement(newline);
					if (ini.program.inivariants[variant].NamedGroup & newline.IsGraphical & ( ngel != null ) ) { logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; ngel.AddMember(newline);  }
					// Tags are attached once the element has been added to the model.
					logmsg += AddTags2Element(ipoint, element, newline, variant, startpoint);
					logmsg += "\n";
					logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
				}
			}
			
			// get numbers
			int point_nr = 0;
        		// A failed parse leaves point_nr at 0. NumberStyles.Any accepts a trailing sign,
        		// so "105-" first parses as -105 and is parsed again below.
        		int.TryParse(ipoint.getIPointValue(2), NumberStyles.Any, CultureInfo.InvariantCulture, out point_nr);
			bool lineFinished = false;
			
			// modify pt nr for mind reading
			string pt_nr_str = ipoint.getIPointValue(2);
			if (pt_nr_str != "")
			{					
				// A trailing '+' marks the last point of a line under the suffix rule. Replace
				// drops every '+', so "105+" becomes "105" and the line is finished here.
				if((pt_nr_str[pt_nr_str.Length-1] == '+') & (joinOptNr))
				{
					pt_nr_str = pt_nr_str.Replace("+", "");
					lineFinished = true;
				}
                // The empty check is repeated because stripping '+' can leave nothing, for example
                // for "+". A trailing '-' is stripped and the number parsed again, so "105-" gives
                // 105.
                if (pt_nr_str != "" && (pt_nr_str[pt_nr_str.Length - 1] == '-') & (joinOptNr))
                {
                    pt_nr_str = pt_nr_str.Replace("-", "");
                    int.TryParse(pt_nr_str, NumberStyles.Any, CultureInfo.InvariantCulture, out point_nr);
                }
            }
			
			
			// check if the pt id is a new line same line or finishing line
			if ((   (element.p0_text == pt_nr_str ) ||
				    ((element.p0_text == (point_nr-1).ToString()) && (joinPrevID)	    ) ||
				    ((element.p0_text == (point_nr-2).ToString()) && (joinPrevID)     )
			    )
			    )
			{
				// search line:
				TLINE line = new TLINE();
				line.linepoints = new List<Point3d>();
				line.lineID = "";
				int indexfound = -1;
				
				// Takes the first open line whose ID equals this point's text, or whose numeric ID
				// is one less (extend) or two less (extend and finish). The ID is never updated,
				// so line "10" extended by 11 is then finished by 12.
				for (int i = 0; i < MSlines.Count; i++)
				{
					if ( MSlines[i].lineID == pt_nr_str )
					{
						line.linepoints = MSlines[i].linepoints;
						line.lineID = MSlines[i].lineID;
						indexfound = i;
						break;
					}
                    int tmp=0;
                    int.TryParse(MSlines[i].lineID, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp);
					if ((tmp+1 == point_nr) && joinPrevID)
					{
						line.linepoints = MSlines[i].linepoints;
						line.lineID = MSlines[i].lineID;
						indexfound = i;
						break;
					}
					if ((tmp+2 == point_nr) && (joinPrevID))
					{
						line.linepoints = MSlines[i].linepoints;
						line.lineID = MSlines[i].lineID;
						indexfound = i;
						lineFinished = true;
						break;
					}
				}

				// No open line matched, so this point starts a new one and the method returns; a
				// single point is never drawn alone.
				if (indexfound == -1)
				{
					line.lineID = pt_nr_str;
					Point3d newpt = new Point3d();
					newpt.X = ipoint.GetIPointDeltaX();
					newpt.Y = ipoint.GetIPointDeltaY();
					newpt.Z = ipoint.GetIPointDeltaZ();
					line.linepoints.Add(newpt);
					MSlines.Add(line);
					return;
				}
				else
				{				
					// remove the point if its the same as the predecessor
		        		if  ( 
		        			 ( (MSlines[indexfound].linepoints[MSlines[indexfound].linepoints.Count - 1].X == ipoint.GetIPointDeltaX()) &&
		        			   (MSlines[indexfound].linepoints[MSlines[indexfound].linepoints.Count - 1].Y == ipoint.GetIPointDeltaY()) &&
		        			   (MSlines[indexfound].linepoints[MSlines[indexfound].linepoints.Count - 1].Z == ipoint.GetIPointDeltaZ())
		        			
			        		 ) & joinFwdNr)
					    {
						    lineFinished = true;
					    }
					    else
					    {
						    Point3d newpt = new Point3d();
						    newpt.X = ipoint.GetIPointDeltaX();
						    newpt.Y = ipoint.GetIPointDeltaY();
						    newpt.Z = ipoint.GetIPointDeltaZ();
						    // Appending here also changes the list held by MSlines[indexfound],
						    // since both share one List instance.
						    line.linepoints.Add(newpt);
						}
					// The entry is taken out and, if the line is not finished, put back at the
					// same index, so the search order of open lines stays the same.
					MSlines.RemoveAt(indexfound);
					
					
					if (lineFinished)
					{
						Point3d[] points = new Point3d[(line.linepoints.Count-1)];		
						points = line.linepoints.ToArray();
						
						// A finished line needs at least two points; with one point it is dropped,
						// since it was already removed from MSlines.
						if (points.Length > 1)
						{
							// The whole point array becomes one line string with the same
							// symbology, rotation and grouping as the single-line mode.
							LineElement newline = app.CreateLineElement1(null, points);
							newline.IsSnappable = true;
							
							app.Degrees(settings.Angle);
							var scaleV = settings.Scale;
							
							if (!element.p5_co_UseDefault) newline.Color = element.p5_co;
							if (!element.p6_lc_UseDefault) newline.LineStyle = element.p6_lc_ms;
							if (!element.p7_wt_UseDefault) newline.LineWeight = element.p7_wt;
							if (!element.p4_lv_UseDefault) newline.Level = element.p4_lv_ms;
							
							Point3d startpoint = new Point3d();
							startpoint.X = ipoint.GetIPointDeltaX();
							startpoint.Y = ipoint.GetIPointDeltaY();
							startpoint.Z = ipoint.GetIPointDeltaZ();				
							// The finished line is rotated about the point that closed it.
							newline.RotateAboutZ(ref startpoint, (element.p9_aa * Math.PI / 180.0));
							
							string logmsg = ""; 
							logmsg = logmsg + "Element Einstellungen: " + element + "\n";
							logmsg = logmsg + "Position: " + Point2Str(newline.Origin) + "\n";
							logmsg = logmsg + "Rotation um " + (element.p9_aa).ToString() + "° um den Endpunkt: " + Point2Str(startpoint) + "\n";
							logmsg += "\n";
							if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; newline.GraphicGroup = graphicGroupNumber; }
							app.ActiveModelReference.AddElement(newline);
							if (ini.program.inivariants[variant].NamedGroup && newline.IsGraphical && ( ngel != null ) ) { logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; ngel.AddMember(newline);  }
							logmsg += AddTags2Element(ipoint, element, newline, variant, startpoint);
							logmsg += "\n";
							logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
						}
					}
					else
					{
						MSlines.Insert(indexfound, line);
					}
				}
			}
        }
        
        // Draw Key Codes
        private void drawMSCode(CIpoint ipoint, int variant, CElementMS element)
        {
            if (csvdata != null)
            {
                // This list persists across all matched rows, so a later match starts from the
                // overrides of an earlier one.
                List<string> mextractedItems = new List<string>((element._parameterlist).Split(new Char[] { ';' }));
                // Captured before the loop because setElement below replaces p0_text.
                string srchstring = element.p0_text;

                bool codefound = false;

                for (int i = 0; i < csvdata.Rows.Count; i++)
                {
                    // Rows whose code is "*" are skipped here; they serve only as the fallback
                    // below.
                    if (csvdata.Rows[i].ItemArray[0].ToString() != "*")
                    {
                        // Every row that matches the wildcard pattern is drawn, not just the first
                        // one.
                        if (cc_tools.WildcardDoubleCheck(srchstring, csvdata.Rows[i].ItemArray[0].ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
                            codefound = true;
                            // csv column ip overrides parameter ip-2, and empty cells keep the
                            // current value. With parameters "a;b;c" and cells "", "x", "", "y" in
                            // columns 2 to 5, the result is "a;x;c;y".
                            for (int ip = 2; ip < csvdata.Rows[i].ItemArray.Length; ip++)
                            {
                                if (csvdata.Rows[i].ItemArray[ip].ToString() != "")
                                {
                                    if ((ip - 2) < mextractedItems.Count)
                                    {
                                        mextractedItems[ip - 2] = csvdata.Rows[i].ItemArray[ip].ToString();
                                    }
                                    else
                                    {
                                        mextractedItems.Add(csvdata.Rows[i].ItemArray[ip].ToString());
                                    }
                                }
                            }
                            string newparams = mextractedItems[0];
                            for (int q = 1; q < mextractedItems.Count; q++)
                            {
                                newparams = newparams + ";" + mextractedItems[q];
                            }
                            // The shared element is rebuilt in place with the csv type, so the
                            // caller's CEMS holds this definition afterwards.
                            element.setElement(newparams, csvdata.Rows[i].ItemArray[1].ToString(), ipoint, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, ini.program.inivariants[variant].DateTimeFormat, ini.program.ScaleCurrent);
                            
                            // cache layer defs
                            if (element.p6_lc != "" && (!(element.wasSame_lc))) element.p6_lc_ms = getMSLineStyle(element.p6_lc);
                            if (element.p4_lv != "" && (!(element.wasSame_lv))) element.p4_lv_ms = setMSLayer(element.p4_lv);

                            // override settings with point specifications
                            ipoint.applyDelta(element);

                            // --------------- Conversion:
                            // draw
                            chooseMSelement(csvdata.Rows[i].ItemArray[1].ToString(), ipoint, variant, element);
                        }
                    }
                }

                // An unmatched code is reported and then drawn through the "*" rows, if any exist.
                if (!codefound)
                {
                    OndrawMSFeedback(new CErrorCodes("Codeelement: " + srchstring + " in Variante:" + ini.program.inivariants[variant].VariantName, "Code [" + srchstring + "] nicht gefunden.", CErrorCodes.EccExceptions.error));
                    ResultManager.AddResult(new ResultData() { ErrorValue = srchstring, ElementInfo = element.ToString(), ElementTypeInfo = "Code", ErrorEnumMessage = ConversionErrorEnum.err01_CodeNotFound, PointInfo = null });
                }

                // fallback to the [*] code
                if (!codefound)
                {
                    srchstring = "*";
                    for (int i = 0; i < csvdata.Rows.Count; i++)
                    {
                        // The fallback compares "*" exactly, ignoring case, and draws every such
                        // row using the same override rules.
                        if (srchstring.ToUpper() == csvdata.Rows[i].ItemArray[0].ToString().ToUpper())
                        {
                            codefound = true;
                            for (int ip = 2; ip < csvdata.Rows[i].ItemArray.Length; ip++)
                            {
                                if (csvdata.Rows[i].ItemArray[ip].ToString() != "")
                                {
                                    if ((ip - 2) < mextractedItems.Count)
                                    {
                                        mextractedItems[ip - 2] = csvdata.Rows[i].ItemArray[ip].ToString();
                                    }
                                    else
                                    {
                                        mextractedItems.Add(csvdata.Rows[i].ItemArray[ip].ToString());
                                    }
                                }
                            }
                            string newparams = mextractedItems[0];
                            for (int q = 1; q < mextractedItems.Count; q++)
                            {
                                newparams = newparams + ";" + mextractedItems[q];
                            }
                            element.setElement(newparams, csvdata.Rows[i].ItemArray[1].ToString(), ipoint, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, ini.program.inivariants[variant].DateTimeFormat, ini.program.ScaleCurrent);
                            
                            // cache layer defs
                            if (element.p6_lc != "" && (!(element.wasSame_lc))) element.p6_lc_ms = getMSLineStyle(element.p6_lc);
                            if (element.p4_lv != "" && (!(element.wasSame_lv))) element.p4_lv_ms = setMSLayer(element.p4_lv);

                            // override settings with point specifications
                            ipoint.applyDelta(element);

                            // --------------- Conversion:
                            // draw
                            chooseMSelement(csvdata.Rows[i].ItemArray[1].ToString(), ipoint, variant, element); //Das wird nun das [*] Element
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Places a multi-line text node. It changes the active text style first, so the new node
        /// takes that style, and then sets the style back afterwards.
        /// </summary>
        private void drawMSTextNode(CIpoint ipoint, int variant, CElementMS element)
        {
            TextStyle orgTextStyle = app.ActiveSettings.TextStyle;

            // When p8_set is true, p8_astx is used as both width and height.
            if (element.p8_set)
            {
                app.ActiveSettings.TextStyle.Width = element.p8_astx;
                app.ActiveSettings.TextStyle.Height = element.p8_astx;
            }

            // text options: justification, font, height and width
            if (element.p10_opt != null && element.p10_opt.Length > 0)
            {
                // Option prefixes are matched ignoring case, but values are passed as typed, so
                // "TXJ=cc" falls back to left-bottom. Later options override earlier ones and
                // p8_astx.
                for (int opt = 0; opt < element.p10_opt.Length; opt++)
                {
                    if (element.p10_opt[opt].ToUpper().StartsWith("TXJ=")) app.ActiveSettings.TextStyle.Justification = GetMSTextJustification(element.p10_opt[opt].Substring(4));
                    if (element.p10_opt[opt].ToUpper().StartsWith("FT=")) app.ActiveSettings.TextStyle.Font = GetMSFont(element.p10_opt[opt].Substring(3));
                    // THTW=height|width with either decimal separator; "THTW=2,5|1.5" sets height
                    // 2.5 and width 1.5. An unparsable part sets 0.
                    if (element.p10_opt[opt].ToUpper().StartsWith("THTW=") && element.p10_opt[opt].Substring(5).Contains('|'))
                    {
                        double size = 0;
                        string th = element.p10_opt[opt].Substring(5).Split('|')[0];
                        string tw = element.p10_opt[opt].Substring(5).Split('|')[1];
                        double.TryParse(th.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out size);
                        app.ActiveSettings.TextStyle.Height = size;
                        double.TryParse(tw.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out size);
                        app.ActiveSettings.TextStyle.Width = size;
                    }
                }
            }

            app.Degrees(settings.Angle);
            var scale = settings.Scale;

            // defines start point of the text
            Point3d startpoint;
            startpoint.X = ipoint.GetIPointDeltaX();
            startpoint.Y = ipoint.GetIPointDeltaY();
            startpoint.Z = ipoint.GetIPointDeltaZ();

            // defines direction of first axis in 3D.
            Matrix3d matrix;
            // The text is created with an identity matrix; the rotation is applied afterwards
            // about the start point.
            matrix = app.Matrix3dIdentity();
            string ascii = element.p0_text_formatted;
            
            // draws text
            TextNodeElement newTextNode = app.CreateTextNodeElement1(null, ref startpoint, ref matrix);
            newTextNode.IsSnappable = true;

            // multilinestring
            for (int i = 0; i < ascii.Split(new string[] { "_#" }, StringSplitOptions.None).Length; i++)
            {
                newTextNode.AddTextLine(ascii.Split(new string[] { "_#" }, StringSplitOptions.None)[i]);
            }

            if (!element.p5_co_UseDefault) newTextNode.Color = element.p5_co;
            if (!element.p6_lc_UseDefault) newTextNode.LineStyle = element.p6_lc_ms;
            if (!element.p7_wt_UseDefault) newTextNode.LineWeight = element.p7_wt;
            if (!element.p4_lv_UseDefault) newTextNode.Level = element.p4_lv_ms;

            // rotate around z global axis
            newTextNode.RotateAboutZ(ref startpoint, element.p9_aa * Math.PI / 180.0);

            // draw
            string logmsg = ""; 
            logmsg = logmsg + "Element Einstellungen: " + element + "\n";
            logmsg = logmsg + "Text: " + element.p0_text + "\n";
            logmsg = logmsg + "Position: " + Point2Str(newTextNode.Origin) + "\n";
            logmsg += "\n";
            if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; newTextNode.GraphicGroup = graphicGroupNumber; }
            app.ActiveModelReference.AddElement(newTextNode);
            if (ini.program.inivariants[variant].NamedGroup && newTextNode.IsGraphical && ( ngel != null ) ) { logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; ngel.AddMember(newTextNode); }
            
            // restore settings
            app.ActiveSettings.TextStyle = orgTextStyle;
			
            logmsg += AddTags2Element(ipoint, element, newTextNode, variant, startpoint);
            logmsg += "\n";
            logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
        }

        /// <summary>
        /// Same flow as drawMSTextNode but creates a single text element from the formatted text.
        /// </summary>
        private void drawMSText(CIpoint ipoint, int variant, CElementMS element)
        {
            TextStyle orgTextStyle = app.ActiveSettings.TextStyle;

            if (element.p8_set)
            {
                app.ActiveSettings.TextStyle.Width = element.p8_astx;
                app.ActiveSettings.TextStyle.Height = element.p8_astx;
            }

            // text options: justification, font, height and width
            if (element.p10_opt != null && element.p10_opt.Length > 0)
            {
                for (int opt = 0; opt < element.p10_opt.Length; opt++)
                {
                    if (element.p10_opt[opt].ToUpper().StartsWith("TXJ=")) app.ActiveSettings.TextStyle.Justification = GetMSTextJustification(element.p10_opt[opt].Substring(4));
                    if (element.p10_opt[opt].ToUpper().StartsWith("FT=")) app.ActiveSettings.TextStyle.Font = GetMSFont(element.p10_opt[opt].Substring(3));
                    if (element.p10_opt[opt].ToUpper().StartsWith("THTW=") && element.p10_opt[opt].Substring(5).Contains('|'))
                    {
                        double size = 0;
                        string th = element.p10_opt[opt].Substring(5).Split('|')[0];
                        string tw = element.p10_opt[opt].Substring(5).Split('|')[1];
                        double.TryParse(th.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out size);
                        app.ActiveSettings.TextStyle.Height = size;
                        double.TryParse(tw.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out size);
                        app.ActiveSettings.TextStyle.Width = size;
                    }
                }
            }

            app.Degrees(settings.Angle);
            var scale = settings.Scale;

            // defines start point of the text
            Point3d startpoint;
            startpoint.X = ipoint.GetIPointDeltaX();
            startpoint.Y = ipoint.GetIPointDeltaY();
            startpoint.Z = ipoint.GetIPointDeltaZ();
            
            // defines direction of first axis in 3D.
            Matrix3d matrix;
            matrix = app.Matrix3dIdentity();
            string ascii = element.p0_text_formatted;
			// Empty text is replaced by one space before the text element is created.
			if (ascii == "") ascii = " "; // mir nicht bekannt warum, aber nur bei Texten händle ich nen Würfel, wenns keinen Text gibt
            // draws text
            TextElement newtext = app.CreateTextElement1(null, ascii, ref startpoint, ref matrix);
			
            newtext.IsSnappable = true;

            if (!element.p5_co_UseDefault) newtext.Color = element.p5_co;
            if (!element.p6_lc_UseDefault) newtext.LineStyle = element.p6_lc_ms;
            if (!element.p7_wt_UseDefault) newtext.LineWeight = element.p7_wt;
            if (!element.p4_lv_UseDefault) newtext.Level = element.p4_lv_ms;

            // rotate around z global axis
            newtext.RotateAboutZ(ref startpoint, element.p9_aa * Math.PI / 180.0);

            // draw
            string logmsg = ""; 
            logmsg = logmsg + "Element Einstellungen: " + element + "\n";
            logmsg = logmsg + "Text: " + element.p0_text + "\n";
            logmsg = logmsg + "Position: " + Point2Str(newtext.Origin) + "\n";
            logmsg += "\n";
            if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; newtext.GraphicGroup = graphicGroupNumber; }
            app.ActiveModelReference.AddElement(newtext);

            if (ini.program.inivariants[variant].NamedGroup && newtext.IsGraphical && ( ngel != null ) ) 
            { 
            	logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; 
            		// A failure to add the text to the named group is reported as an error, and
            		// the text stays in the model.
            		try{
                ngel.AddMember(newtext);
            } catch (Exception Ex)
            { 
            	OndrawMSFeedback(new CErrorCodes("Fehlermeldung:"+ Ex.Message+"\n"+Ex.StackTrace,"Unbekannter Fehler beim Veruch, das Textelementes zur benannten Gruppe["+ngel.Name+"] hinzuzufügen.", CErrorCodes.EccExceptions.error)); 
            	}
            }            
			// restore settings
			app.ActiveSettings.TextStyle = orgTextStyle;
			
            logmsg += AddTags2Element(ipoint, element, newtext, variant, startpoint);
            logmsg += "\n";
            logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
        }       
        
        /// <summary>
        /// Places an unfilled circle at the point. p8_astx is the diameter, so 2 gives radius 1 on
        /// both axes.
        /// </summary>
        private void drawMSCircle(CIpoint ipoint, int variant, CElementMS element)
        {            	
            app.Degrees(settings.Angle);
            var scale = settings.Scale;
           
            Point3d startpoint;
            startpoint.X = ipoint.GetIPointDeltaX();
            startpoint.Y = ipoint.GetIPointDeltaY();
            startpoint.Z = ipoint.GetIPointDeltaZ();
             
            Matrix3d matrix;
            matrix = app.Matrix3dIdentity();
            EllipseElement circle = app.CreateEllipseElement2(null, ref startpoint, element.p8_astx/2, element.p8_astx/2, ref matrix , MsdFillMode.msdFillModeNotFilled);
			circle.IsSnappable = true;

            if (!element.p5_co_UseDefault) circle.Color = element.p5_co;
            if (!element.p6_lc_UseDefault) circle.LineStyle = element.p6_lc_ms;
            if (!element.p7_wt_UseDefault) circle.LineWeight = element.p7_wt;
            if (!element.p4_lv_UseDefault) circle.Level = element.p4_lv_ms;
            string logmsg = ""; 
            logmsg = logmsg + "Element Einstellungen: " + element + "\n";
            logmsg = logmsg + "Position: " + Point2Str(circle.CenterPoint) + "\n";
            logmsg += "\n";
            if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; circle.GraphicGroup = graphicGroupNumber; }
            app.ActiveModelReference.AddElement(circle);
            if (ini.program.inivariants[variant].NamedGroup && circle.IsGraphical && ( ngel != null ) ) { logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; ngel.AddMember(circle);  }
            logmsg += AddTags2Element(ipoint, element, circle, variant, startpoint);
            logmsg += "\n";
            logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
        }

        /// <summary>
        /// A point is placed as a zero-length line from the point to itself.
        /// </summary>
        private void drawMSPoint(CIpoint ipoint, int variant, CElementMS element)
        {           
            app.Degrees(settings.Angle);
            var scale = settings.Scale;

            Point3d startpoint;
            startpoint.X = ipoint.GetIPointDeltaX();
            startpoint.Y = ipoint.GetIPointDeltaY();
            startpoint.Z = ipoint.GetIPointDeltaZ();
            
            LineElement newline = app.CreateLineElement2(null, ref startpoint, ref startpoint);
            newline.IsSnappable = true;

            if (!element.p5_co_UseDefault) newline.Color = element.p5_co;
            if (!element.p6_lc_UseDefault) newline.LineStyle = element.p6_lc_ms;
            if (!element.p7_wt_UseDefault) newline.LineWeight = element.p7_wt;
            if (!element.p4_lv_UseDefault) newline.Level = element.p4_lv_ms;

            string logmsg = ""; 
            logmsg = logmsg + "Element Einstellungen: " + element + "\n";
            logmsg = logmsg + "Position: " + Point2Str(newline.Origin) + "\n";
            logmsg += "\n";
            if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; newline.GraphicGroup = graphicGroupNumber; }
            app.ActiveModelReference.AddElement(newline);
            if (ini.program.inivariants[variant].NamedGroup && newline.IsGraphical && ( ngel != null ) ) { logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; ngel.AddMember(newline); }
            logmsg += AddTags2Element(ipoint, element, newline, variant, startpoint);
            logmsg += "\n";
            logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
        }
        
        /// <summary>
        /// Places a cell or shared cell by the name in p0_text. It is scaled uniformly by p8_astx
        /// and rotated about the point, and may be dropped into its parts.
        /// </summary>
        private void drawMSCell(CIpoint ipoint, int variant, CElementMS element)
        {
            app.Degrees(settings.Angle);
            var scale = settings.Scale;
            
            Point3d startpoint;
            Point3d scalexy;
            startpoint.X = ipoint.GetIPointDeltaX();
            startpoint.Y = ipoint.GetIPointDeltaY();
            startpoint.Z = ipoint.GetIPointDeltaZ();            

            scalexy.X = element.p8_astx;
            scalexy.Y = scalexy.X;
            scalexy.Z = scalexy.X;

            // A non-positive size falls back to 1, so 0 gives full size and 2.5 scales by 2.5 on
            // all axes.
            if (scalexy.X <= 0) scalexy.X = 1;
            if (scalexy.Y <= 0) scalexy.Y = 1;
            if (scalexy.Z <= 0) scalexy.Z = 1;
            
            bool pseudozelle = false;
            if (element.p10_opt != null && element.p10_opt.Length - 1 >= 0)
            {
                for (int i = 0; i < element.p10_opt.Length; i++)
                {
                    // PSEUDOZELLE, in any case, selects a shared cell.
                    if (element.p10_opt[i].ToUpper() == "PSEUDOZELLE") pseudozelle = true;
                }
            }           
            
            // create element
            Element ele = null;
            // Any exception while creating the cell is swallowed and leaves ele null, so it is
            // reported below as an unknown cell name.
            try
            {
                if (!pseudozelle) 
				{
					ele = app.CreateCellElement3(element.p0_text, ref startpoint, true); 
				}
          		else 
          		{
          			ele = app.CreateSharedCellElement3(element.p0_text, ref startpoint, true);
				}
                ele.IsSnappable = true;
            }
            catch { }
            

            if (ele != null)
            {
                // scale:
                ScaleElement(ele, scalexy, startpoint);

                // rotate around z global axis
                ele.RotateAboutZ(ref startpoint, element.p9_aa * Math.PI / 180.0);

                if (!element.p5_co_UseDefault) ele.Color = element.p5_co;
                if (!element.p6_lc_UseDefault) ele.LineStyle = element.p6_lc_ms;
                if (!element.p7_wt_UseDefault) ele.LineWeight = element.p7_wt;
                if (!element.p4_lv_UseDefault) ele.Level = element.p4_lv_ms;
                
                string logmsg = ""; 
                logmsg = logmsg + "Element Einstellungen: " + element + "\n";
                if (!pseudozelle)
                {
                    logmsg = logmsg + "Position: " + Point2Str(ele.AsCellElement().Origin) + "\n";
                    logmsg = logmsg + "Skalierung: " + Point2Str(ele.AsCellElement().Scale) + "\n";
                } else {
                    logmsg = logmsg + "Position: " + Point2Str(ele.AsSharedCellElement().Origin) + "\n";
                    logmsg = logmsg + "Skalierung: " + Point2Str(ele.AsSharedCellElement().Scale) + "\n";
                }
                logmsg += "\n";
                if (ini.program.inivariants[variant].GroupElements) { logmsg = logmsg + "Element zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt."; logmsg += "\n"; ele.GraphicGroup = graphicGroupNumber; }
                app.ActiveModelReference.AddElement(ele);
                if (ini.program.inivariants[variant].NamedGroup && ele.IsGraphical && ( ngel != null ) ) 
                { 
                	logmsg = logmsg + "Element zur benannten Gruppe " + ngel.Name + " hinzugefügt."; logmsg += "\n"; 
                	ngel.AddMember(ele); 
                }
                logmsg += AddTags2Element(ipoint, element, ele, variant, startpoint);
                // Only normal cells may be dropped; it happens after the cell has been added,
                // grouped and tagged.
                if (!pseudozelle)
                {
                    logmsg += BreakCellElement(ipoint, element, ele.AsCellElement(), variant);
                }
                logmsg += "\n";
                logmsg = logmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
            }
            else
            {              	
                // error handling
                string errmsg = ""; 
                errmsg = errmsg + "Element Einstellungen: " + element + "\n";
                errmsg = errmsg + "Cellname: " + element.p0_text + "\n";
                errmsg += "\n";
                errmsg = errmsg + "Punktinformationen:\n" + ipoint.getIPointAsString();
            
            	// An unknown cell is reported in the message center, as feedback and as a result
            	// entry.
            	MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("norlera: Cell " + element.p0_text + " not found", errmsg, MsdMessageCenterPriority.msdMessageCenterPriorityError , false);
            	OndrawMSFeedback(new CErrorCodes("Element: " + element.elementType + "=" + element._parameterlist + " in Variante:" + ini.program.inivariants[variant].VariantName, "Zellname [" + element.p0_text + "] nicht bekannt.", CErrorCodes.EccExceptions.error));
                ResultManager.AddResult(new ResultData() { ErrorValue = element.p0_text, ElementInfo = element.ToString(), ElementTypeInfo = "Cell", ErrorEnumMessage = ConversionErrorEnum.err10_MS_CellNameUnknown, PointInfo = null });                
            }
        }
        
        /// <summary>
        ///     Given any element, builds and returns a string in which is listed all the components of all complex elements in the original.
        /// </summary>
        /// <param name="element">Any object based upon the MicroStation element class.</param>
        /// <param name="bThroughNested">Boolean, set if you want to list the nested elements also.</param>
        /// <returns>A string of all organized in messages.</returns>
        private string ListComponents(Bentley.Interop.MicroStationDGN.CellElement eleCell, bool bThroughNested)
        {
            string ListCompStr="";
            int index = 0;
            string msg="";
            // The enumeration must be reset so MoveToNextElement starts at the first component.
            eleCell.ResetElementEnumeration();
            
            while(eleCell.MoveToNextElement(bThroughNested, ref index))
            {
                Bentley.Interop.MicroStationDGN.Element eleTmp = eleCell.CopyCurrentElement();
                for(int j=0; j<(4*index); j++)
                {
                    msg+=" ";                    
                }
                ListCompStr+=msg+"Processing element "+eleTmp.ID+"\n";                   
            }                        
            return ListCompStr;
        }
        
        /// <summary>
        ///     Drops the cell into its components if the element options contain DROP or EXPLODE,
        ///     adds the components to the model and the groups and removes the cell.
        /// </summary>
        /// <param name="cell">The type of cell your import generated.</param>
        private string BreakCellElement(CIpoint ipoint, CElementMS element, Bentley.Interop.MicroStationDGN.CellElement cell, int variant)
        {
            string msg = "";
            
            bool drop = false;
            if (element.p10_opt != null)
            {
                for (int i = 0; i<element.p10_opt.Length;i++)
                {
					// Matches whole options, ignoring case; the first match ends the scan.
					if (element.p10_opt[i].ToUpper() == "DROP" || element.p10_opt[i].ToUpper() ==  "EXPLODE") { drop = true; break; }
                }
            }
            
            if ( drop )
            {
                if(cell.IsDroppableElement())
                {
                    msg += "Zelle wird aufgelöst.";
                    // The dropped parts are added one by one with the same graphic group and named
                    // group as the cell.
                    Bentley.Interop.MicroStationDGN.Element[] ArrayToUnfold = cell.Drop().BuildArrayFromContents();                        
                    int num_gtmp = 0;
                    int num_ngm = 0;
                    for(int x=0; x<ArrayToUnfold.Length; x++)
                    {
                        if (ini.program.inivariants[variant].GroupElements) { num_gtmp++; ArrayToUnfold[x].GraphicGroup = graphicGroupNumber; }
                        app.ActiveModelReference.AddElement(ArrayToUnfold[x]);
                        if (ini.program.inivariants[variant].NamedGroup && ArrayToUnfold[x].IsGraphical && ( ngel != null ) ) { num_ngm++; ngel.AddMember(ArrayToUnfold[x]); }
                    }
                    if (num_gtmp>0) { msg = msg + num_gtmp.ToString() + " ZellSubElemente zur Grafik Gruppe " + graphicGroupNumber.ToString() + " hinzugefügt.\n";  }
                    if (num_ngm>0) { msg = msg + num_ngm.ToString() + " ZellSubElemente zur benannten Gruppe " + ngel.Name + " hinzugefügt.\n";  }
                    // The original cell is removed only after its parts have been added.
                    app.ActiveModelReference.RemoveElement(cell);
                }
                else
                {
                    msg += "Zelle konnte nicht aufgelöst werden!";
                }
            }
            return msg;
        }
        
        /// <summary>
        ///     Attaches the tag set named by the element option TAG=... to the element
        ///     and fills its tags from the tag set definition of the variant.
        /// </summary>
				private string AddTags2Element(CIpoint ipoint, CElementMS element, Element elem, int variant, Point3d origin)
				{
					string msg = "";

					//determine wether the element given had an add-on tag sets via element
					string tagset = "";
					if (element.p10_opt != null)
					{
						for (int index = 0; index < element.p10_opt.Length; index++)
						{
							// Quotes are stripped only for the key comparison. The value is the
							// text between the first and second '=', so "TAG=A=B" gives "A", with
							// point tokens replaced afterwards.
							if (element.p10_opt[index].Replace("\"", "").ToUpper().Split('=')[0] == "TAG")
							{
								if (element.p10_opt[index].Contains('='))
								{
									tagset = element.p10_opt[index].Split('=')[1];
                                    tagset = ipoint.ReplaceTokens(tagset, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, false, ini.program.inivariants[variant].DateTimeFormat);
                                    break;
								}
								// Only the first TAG option is used, even one without a value.
								break;
							}
						}
					}

					// no tagset given: nothing to do
					string tagsetname = "";
					norlera.IniManager.TTAGSETS tag2write = null;
					if (string.IsNullOrEmpty(tagset))
					{
						return tagsetname;
					}

					//set tagset with element parameter
					for (int index = 0; index < ini.program.inivariants[variant].TagSets.Length; index++)
					{
						if (ini.program.inivariants[variant].TagSets[index].TagSetName.ToUpper() == tagset.ToUpper())
						{
							tag2write = ini.program.inivariants[variant].TagSets[index];
							break;
						}
					}
					if (tag2write == null)
					{
						msg = msg + "Sachdatensatz nicht definiert in tag.ini:" + tagset;
						OndrawMSFeedback(new CErrorCodes("Element: " + element.elementType + "=" + element._parameterlist + " in Variante:" + ini.program.inivariants[variant].VariantName, "Sachdatensatz nicht definiert in tag.ini:" + tagset, CErrorCodes.EccExceptions.error));
						return msg;
					}

					TagElement[] sets = null;

					msg = msg + "Setze Tags von TagSet: " + tagset + "\n";

					// Read before SetTagSet; the repositioning block below runs only when the
					// element did not have the set before.
					bool hasset = TagExtensions.HasTagSet(elem, tagset);

					sets = TagExtensions.SetTagSet(elem, tagset);

					if (sets == null)
					{
						msg = msg + " Sachdatensatz nicht verfügbar in DGN:" + tagset;
						OndrawMSFeedback(new CErrorCodes("Element: " + element.elementType + "=" + element._parameterlist + " in Variante:" + ini.program.inivariants[variant].VariantName, "Sachdatensatz nicht verfügbar in DGN:" + tagset, CErrorCodes.EccExceptions.error));
						return msg;
					}

					int nb_tags_written = 0;
					foreach (TagElement tag in sets)
					{
						bool taggit = false;
						// Reading TagSetName probes whether the tag is accessible. An exception
						// marks it critical and skips that tag.
						try
						{
							string tagname = tag.TagSetName;
							taggit = true;
						}
						catch
						{
							OndrawMSFeedback(new CErrorCodes("Element: " + element.elementType + "=" + element._parameterlist + " in Variante:" + ini.program.inivariants[variant].VariantName, "Zugriff auf Sachdatum von Sachdatensatz [" + tagset + "] verweigert!", CErrorCodes.EccExceptions.critical_error));                            
						}

						if (taggit)
						{
							CTagSettings taginfo = new CTagSettings();

							for (int index = 0; index < tag2write.KeyValue.Length; index++)
							{
                                taginfo = GetTagSettings(tag2write.KeyValue[index].Value, ipoint, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, false, ini.program.inivariants[variant].DateTimeFormat);
								// GetTagSettings runs for every key, but only the key equal to the
								// tag's definition name, ignoring case, is applied.
								if (tag.TagDefinitionName.ToUpper() == tag2write.KeyValue[index].Key.ToUpper())
								{
									bool hidden = tag.IsHidden;

									// Double tags get a number parsed with either decimal
									// separator, and 0 if parsing fails.
									if (GetTagType(tag.TagSetName, tag.TagDefinitionName) == "msdTagTypeDouble")
									{
										double res = 0;
										double.TryParse(taginfo.Value.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out res);
										tag.Value = res;
										msg = msg + "  Tag[" + tag.TagDefinitionName + "] gesetzt mit Wert [" + res + "] von Parameter [" + tag2write.KeyValue[index].Value + "]\n";
									}
									else
									{
                                        // Other tags get text with backslashes turned into
                                        // slashes, so "FL\FLG" is stored as "FL/FLG".
                                        String val = taginfo.Value.Replace( '\\', '/');
										tag.Value = val;
										msg = msg + "  Tag[" + tag.TagDefinitionName + "] gesetzt mit Wert [" + val + "] von Parameter [" + tag2write.KeyValue[index].Value + "]\n";
									}

									if (!hasset)
									{
                                        // Text offset handling:
                                        tag.Height = tag.Height * ini.program.ScaleCurrent;
                                        tag.Width = tag.Width * ini.program.ScaleCurrent;
                                        Point3d artOffset = new Point3d();
										artOffset.X = 0;
										artOffset.Y = -tag.Height * 1.1 * nb_tags_written;
										artOffset.Z = 0;
                                        double argAngle = 0;
                                        // modify angle, it if was defined in parameters
                                        if(taginfo.AA!=null) argAngle = (double)taginfo.AA;
                                        // offset position, if it was defined in parameters
                                        if (taginfo.DX != null) artOffset.X += (double)taginfo.DX;
                                        if (taginfo.DY != null) artOffset.Y += (double)taginfo.DY;
                                        if (taginfo.DZ != null) artOffset.Z += (double)taginfo.DZ;
                                        if (!tag.IsHidden) nb_tags_written++;
                                        
                    					Point3d scale = new Point3d(); 
                                        scale.X=1.0;
                                        scale.Y=1.0;
                                        scale.Z=1.0;
                    					// With a unit scale this only rotates the tag about its
                    					// own position and then moves it by the offset.
                    					ScaleRotateMove( tag, argAngle, tag.GetPosition(), artOffset, scale);									
									}

									if (taginfo.Font != null) tag.Font = taginfo.Font;
									// Explicit TH and TW are set after the scaling above, so they
									// are not multiplied by ScaleCurrent.
									if (taginfo.TH != null) tag.Height = (double)taginfo.TH;
									if (taginfo.TW != null) tag.Width = (double)taginfo.TW;
									if (taginfo.TXJ != null) tag.Justification = (MsdTextJustification)taginfo.TXJ;

									// MSelement paras
									if (taginfo.LV != null) tag.Level = taginfo.LV;
									if (taginfo.CO != null) tag.Color = (int)taginfo.CO;
									if (taginfo.WT != null) tag.LineWeight = (int)taginfo.WT;
									if (taginfo.LC != null) tag.LineStyle = taginfo.LC;

									// restore the previous visibility
									tag.IsHidden = hidden;

									// visibility from the tag settings overrides it
									if (taginfo.IsHidden != null) tag.IsHidden = !(bool)taginfo.IsHidden;

									// finalize tag
									tag.Rewrite();
								}//end if taginput
							}//end for all values                                    
						}//end if taggit
					}//end for all tags

				

					return msg;
				}
        	
        /// <summary>
        /// Gets processed text and text style definitions of tag set element of the iniVariants vss.
        /// </summary>
        private CTagSettings GetTagSettings(string tagvalue, CIpoint ipoint, string iniParameter, string additionalText, DateTime dateTime, bool formatrhz, string DateTimeFormat)
        {
            CTagSettings newmember = new CTagSettings();

            // split all stuff
            string[] taginfo = tagvalue.Split('|');

            // Split always yields at least one element, so Value is always set here.
            if (taginfo.Length > 0) newmember.Value = taginfo[0];
            if (newmember.Value.Length == 1)
            {
                // A one-character value is prefixed with "_" before token replacement, so "X" is
                // resolved as "_X".
                newmember.Value = ipoint.ReplaceTagTokens("_" + newmember.Value, iniParameter, additionalText, dateTime, formatrhz, DateTimeFormat);                
            }
            else
            {
                string[] pars = cc_tools.GetParameters(newmember.Value, ',');
                // With at least four comma parts of the form
                // REPLACE,source,"search","replacement", the resolved source gets the replacement.
                // REPLACE,A,"-","_" turns each "-" in the value of "_A" into "_". Anything else
                // leaves Value as written.
                if (pars.Length >= 4)
                {
                    if (pars[1].Length == 1) pars[1] = "_" + pars[1];
                        pars[1] = ipoint.ReplaceTagTokens(pars[1], iniParameter, additionalText, dateTime, formatrhz, DateTimeFormat);

                        string searhptrn = ipoint.ReplaceTagTokens(pars[2].Trim('"'), iniParameter, additionalText, dateTime, formatrhz, DateTimeFormat);
                        string replacestr = ipoint.ReplaceTagTokens(pars[3].Trim('"'), iniParameter, additionalText, dateTime, formatrhz, DateTimeFormat);
                        if (pars[0].ToUpper() == "REPLACE")
                        {
                            newmember.Value = pars[1].Replace(searhptrn, replacestr);
                        }
                }
            }

            newmember.IsHidden = null;
            if (taginfo.Length > 1 && taginfo[1] != "")
            {
                newmember.IsHidden = GetBool(taginfo[1]);
            }

            newmember.Font = null;
            if (taginfo.Length > 2 && taginfo[2] != "")
            {
                newmember.Font = GetMSFont(taginfo[2]);
            }

            newmember.TH = null;
            if (taginfo.Length > 3 && taginfo[3] != "")
            {
                newmember.TH = GetDouble(taginfo[3]);
            }

            newmember.TW = null;
            if (taginfo.Length > 4 && taginfo[4] != "")
            {
                newmember.TW = GetDouble(taginfo[4]);
            }

            newmember.TXJ = null;
            if (taginfo.Length > 5 && taginfo[5] != "")
            {
                newmember.TXJ = GetMSTextJustification(taginfo[5]);
            }

            newmember.DX = null;
            if (taginfo.Length > 6 && taginfo[6] != "")
            {
                newmember.DX = GetDouble(taginfo[6]);
            }

            newmember.DY = null;
            if (taginfo.Length > 7 && taginfo[7] != "")
            {
                newmember.DY = GetDouble(taginfo[7]);
            }

            newmember.DZ = null;
            if (taginfo.Length > 8 && taginfo[8] != "")
            {
                newmember.DZ = GetDouble(taginfo[8]);
            }

            // handling for degrees and rad
            newmember.AA = null;
            if (taginfo.Length > 9 && taginfo[9] != "")
            {
                // The angle is passed through cc_tools.Deg2Rad; ScaleRotateMove uses AA as its
                // rotation angle.
                newmember.AA = cc_tools.Deg2Rad(GetDouble(taginfo[9]));
            }            
            
            newmember.LV = null;
            if (taginfo.Length > 10 && taginfo[10] != "")
            {
                // Calls setMSLayer, which creates the level if it does not exist.
                newmember.LV = setMSLayer(taginfo[10]);
            }

            newmember.CO = null;
            if (taginfo.Length > 11 && taginfo[11] != "")
            {
                newmember.CO = GetMSColor(taginfo[11]);                
            }

            newmember.WT = null;
            if (taginfo.Length > 12 && taginfo[12] != "")
            {
                newmember.WT = getMSLineWeight(taginfo[12]);
            }

            newmember.LC = null;
            if (taginfo.Length > 13 && taginfo[13] != "")
            {
                newmember.LC = getMSLineStyle(taginfo[13]);
            }            

            return newmember;
        }

        /// <summary>
        /// Tag settings from GetTagSettings; a null member means the setting was not given and the
        /// tag's own value is kept.
        /// </summary>
        private struct CTagSettings
        {
            public string Value;
            public bool? IsHidden;            
            public Font Font;
            public double? TH;
            public double? TW;
            public MsdTextJustification? TXJ;
            public double? DX;
            public double? DY;
            public double? DZ;
            public double? AA;            
            public Level LV;
            public int? CO;
            public int? WT;
            public LineStyle LC;                    
        }

        private bool GetBool(string s)
        {
            // "1", TRUE and WAHR, ignoring case, mean true; anything else, including "0" or text,
            // means false.
            if(s=="1" || s.ToUpper()=="TRUE" || s.ToUpper()=="WAHR") return true;
            return false;
        }

        private double GetDouble(string s)
        {
            double res = 0;
            // The comma becomes a dot before an invariant parse, so "2,5" gives 2.5, while
            // "1.234,5" becomes "1.234.5" and fails to 0.
            double.TryParse(s.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out res);                    
            return res;
        }

        /// <summary>
        /// Returns the tag type name. If the set or definition is missing it returns a message
        /// text, which never equals "msdTagTypeDouble".
        /// </summary>
        private string GetTagType(string TagSetName, string TagDefinitionName)
        {

            // Sets and definitions are matched ignoring case. The enum name is returned, for
            // example "msdTagTypeDouble".
            foreach (TagSet s in app.ActiveDesignFile.TagSets)
            {
                if (s.Name.ToUpper() == TagSetName.ToUpper())
                {
                    foreach (TagDefinition d in s.TagDefinitions)
                    {
                        if (d.Name.ToUpper() == TagDefinitionName.ToUpper())
                        {
                            return d.TagType.ToString();
                        }
                    }
                }
            }
            return "TagSetName(" + TagSetName + ") TagDefinitionName(" + TagDefinitionName + ") not found";
        }        

        private void ScaleElement(Element ele, Point3d scale, Point3d pntFixed)
        {
            // The fixed point keeps its position while the element is scaled around it.
            Matrix3d matrix = MstnPlatformNET.InteropServices.Utilities.ComApp.Matrix3dFromScaleFactors(scale.X, scale.Y, scale.Z);

            Transform3d trans = MstnPlatformNET.InteropServices.Utilities.ComApp.Transform3dFromMatrix3dAndFixedPoint3d(ref matrix, ref pntFixed);

            ele.Transform(ref trans);            
        }

        private LineStyle getMSLineStyle(string stylename)
        {
            // An empty name or DEFAULT means style "0", which also serves as the fallback.
            if ((stylename == "") || (stylename.ToUpper() == "DEFAULT")) stylename = "0";

            LineStyle defaultStyle = app.ActiveDesignFile.LineStyles.Find("0", null);

            bool found = false;
            // There is no break, so when names differ only in case the last matching style wins.
            foreach (LineStyle ls in app.ActiveDesignFile.LineStyles)
            {
                if (ls.Name.ToUpper() == stylename.ToUpper())
                {
                    defaultStyle = ls; found = true;
                }
            }

            // use bylevel settings
            if ((stylename.ToUpper() == "BYLAYER") || (stylename.ToUpper() == "BYLEVEL") || (stylename == "-1"))
            {
                defaultStyle = app.ByLevelLineStyle();
                found = true;
            }
            //use bycell settings
            if (stylename.ToUpper() == "BYCELL")
            {
                defaultStyle = app.ByCellLineStyle();
                found = true;
            }

            // A missing style produces a warning and falls back to style "0", so "DASH" with no
            // such style yields style 0.
            if (!found) 
            {
            	MstnPlatformNET.InteropServices.Utilities.ComApp.MessageCenter.AddMessage("norlera: Linestyle nicht definiert", "LineStyle [" + stylename + "] wurde nicht gefunden. LineStyle 0 wird stattdessen genutzt.", MsdMessageCenterPriority.msdMessageCenterPriorityWarning, false);                
            	OndrawMSFeedback(new CErrorCodes("LineStyle [" + stylename + "] wurde nicht gefunden. LineStyle 0 wird stattdessen genutzt.", "Linestyle nicht definiert", CErrorCodes.EccExceptions.warning));
            }

            return defaultStyle;
        }

        private Font GetMSFont(string FontNameOrID)
        {
            MsdFontType dgnfonttype = MsdFontType.msdFontTypeDontCare;
            // "name,type" picks a font type: 0, 1 and 2 select the types below, and any other or
            // missing type accepts any type.
            if (FontNameOrID.Contains(','))
            {
                switch (FontNameOrID.Split(',')[1])
                {
                    case "0": dgnfonttype = MsdFontType.msdFontTypeMicroStation;
                        break;
                    case "1": dgnfonttype = MsdFontType.msdFontTypeSHX;
                        break;
                    case "2": dgnfonttype = MsdFontType.msdFontTypeTrueType;
                        break;
                }
            }
            FontNameOrID = FontNameOrID.Split(',')[0];
            foreach (Font font in app.ActiveDesignFile.Fonts)
            {
                // A font matches by name, ignoring case, with the requested type, or by numeric
                // ID. "Arial,2" finds a TrueType font named Arial, and "3" finds font ID 3.
                if (font.Name.ToUpper() == FontNameOrID.ToUpper())
                {
                    if ((font.Type == dgnfonttype) || (dgnfonttype == MsdFontType.msdFontTypeDontCare))
                    {
                        return font;
                    }
                }
                int fontid = 0;
                if (int.TryParse(FontNameOrID, out fontid))
                {
                    if (font.ID == fontid)
                    {
                        return font;
                    }
                }
            }
            // If no font matches, a warning is raised and the active font is used.
            OndrawMSFeedback(new CErrorCodes("Font [" + FontNameOrID + "] nicht gefunden. ActiveSettings.Font wird verwendet.", "Font nicht gefunden,", CErrorCodes.EccExceptions.warning));
            return app.ActiveSettings.Font;
        }

        private MsdTextJustification GetMSTextJustification(string TXJ)
        {
            // Codes are compared case-sensitively; anything else, "cc" included, gives
            // left-bottom.
            switch (TXJ)
            {
                case "CB": return MsdTextJustification.msdTextJustificationCenterBottom;
                case "CC": return MsdTextJustification.msdTextJustificationCenterCenter;
                case "CT": return MsdTextJustification.msdTextJustificationCenterTop;

                case "LB": return MsdTextJustification.msdTextJustificationLeftBottom;
                case "LC": return MsdTextJustification.msdTextJustificationLeftCenter;
                case "LT": return MsdTextJustification.msdTextJustificationLeftTop;

                case "RB": return MsdTextJustification.msdTextJustificationRightBottom;
                case "RC": return MsdTextJustification.msdTextJustificationRightCenter;
                case "RT": return MsdTextJustification.msdTextJustificationRightTop;

                default: return MsdTextJustification.msdTextJustificationLeftBottom;
            }
        }

        public static int getMSLineWeight(string input)
        {
            int wt = 0;
            // A decimal comma is accepted, so "3,0" gives 3. Unparsable text gives 0, BYLAYER and
            // BYLEVEL give -1, and BYCELL gives -2.
            int.TryParse(input.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out wt);
            if ((input.ToUpper() == "BYLAYER") || (input.ToUpper() == "BYLEVEL")) wt = -1;
            if (input.ToUpper() == "BYCELL") wt = -2;
            return wt;
        }

        public static int GetMSColor(string input)
        {
            try
            {
                input = input.Trim();
                // Text in brackets such as "[255,0,0]" passes its inner part to
                // InternalColorFromString.
                if (input.StartsWith("[") && input.EndsWith("]"))
                {
                    // contains RGB Colors:
                    string rgbsubstring = input.Substring(1, (input.Length-2)); // remove brackets
                    return AddInMain.ComApp.ActiveModelReference.InternalColorFromString(rgbsubstring);
                }
                // A value with '|' returns 0.
                if (input.Contains("|"))
                {
                    string colors = input.Split(new string[] { "|" }, StringSplitOptions.None)[0];
                    string fillcolor = input.Split(new string[] { "|" }, StringSplitOptions.None)[1];
                    return 0;
                }
                else
                {
                    // BYLAYER and BYLEVEL become -1 and BYCELL -2; other text must be an integer.
                    // A parse failure is recorded as a result entry and gives 0.
                    if ((input.ToUpper() == "BYLAYER") || (input.ToUpper() == "BYLEVEL")) input = "-1";
                    if (input.ToUpper() == "BYCELL") input = "-2";
                    return int.Parse(input);
                }
            }
            catch
            {
                ResultManager.AddResult(new ResultData() { ErrorValue = input, ElementInfo = "???", ElementTypeInfo = "MicroStation Color", ErrorEnumMessage = ConversionErrorEnum.err07_UnknownColorDefinition, PointInfo = null});
            }
            return 0;
        }

        private Level setMSLayer(string layername)
        {
            bool wasformated = false;
            string orgname = layername;

            // The listed characters are removed from the level name, so "Ab-1.2" is looked up and
            // created as "Ab12".
            if (layername.Contains('-') ||
                layername.Contains('<') ||
                layername.Contains('>') ||
                layername.Contains('\\') ||
                layername.Contains('/') ||
                layername.Contains('.') ||
                layername.Contains('"') ||
                layername.Contains('?') ||
                layername.Contains('*') ||
                layername.Contains('|') ||
                layername.Contains(',') ||
                layername.Contains('=') ||
                layername.Contains('\'')
                )
            {
                string ln = layername.
                    Replace("-", "").
                    Replace("<", "").
                    Replace(">", "").
                    Replace("\\", "").
                    Replace("/", "").
                    Replace(".", "").
                    Replace("\"", "").
                    Replace("?", "").
                    Replace("*", "").
                    Replace("|", "").
                    Replace(",", "").
                    Replace("=", "").
                    Replace("'", "");
                wasformated = true;
                layername = ln;
            }            
            
            Level newlayer = app.ActiveDesignFile.Levels.Find(layername, null);
            if (newlayer == null)
            {
                // The warning about removed characters appears only when a new level has to be
                // created.
                if (wasformated)
                {
                    OndrawMSFeedback(new CErrorCodes("", "Ebenenname [" + orgname + "] enthält nicht zulässige Zeichen.\nDie unzulässigen Zeichen wurden entfernt und der Ebenenname geändert in [" + layername + "].", CErrorCodes.EccExceptions.warning));
                }

                // A new level is created with color, line style and weight overrides off, and is
                // reported both as a warning and as a result.
                newlayer = app.ActiveDesignFile.AddNewLevel(layername);
                newlayer.UsingOverrideColor = false;
                newlayer.UsingOverrideLineStyle = false;
                newlayer.UsingOverrideLineWeight = false;

                OndrawMSFeedback(new CErrorCodes("", "Ebene [" + layername + "] nicht vorhanden. Eine neue Ebene wurde angelegt.", CErrorCodes.EccExceptions.warning));
                ResultManager.AddResult(new ResultData() { ErrorValue = layername, ElementInfo = "???", ElementTypeInfo = "Level", ErrorEnumMessage = ConversionErrorEnum.err06_LayerNotFound, PointInfo = null });
            }
            // Falls back to the active level if creation still yields nothing.
            if (newlayer == null) newlayer = app.ActiveSettings.Level;
            return newlayer;
        }

        private bool PointInRange(Point3d p, Range3d r)
        {
            bool allowZ0range = false;
            // If either Z bound is 0, Z is ignored; a range with Z from 0 to 5 accepts a point at
            // Z 100.
            if (((r.High.Z == 0)) || ((r.Low.Z == 0))) allowZ0range = true;

            bool zrng = (((p.Z >= Math.Min(r.Low.Z, r.High.Z)) && (p.Z <= Math.Max(r.Low.Z, r.High.Z))));
            if (allowZ0range) zrng = true;
            bool irng = false;
            // Min and Max make the test work whichever corner Low and High actually hold.
            if ((((p.X >= Math.Min(r.Low.X, r.High.X)) && (p.X <= Math.Max(r.Low.X, r.High.X))) && ((p.Y >= Math.Min(r.Low.Y, r.High.Y)) && (p.Y <= Math.Max(r.Low.Y, r.High.Y))) && zrng)) irng = true;

            return irng;
        }

        private string Point2Str(Point3d p)
        {
            // Numbers use the current culture, so they may contain decimal commas; the result is
            // meant for log text only.
            return "3DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ] Z[ " + p.Z.ToString() + " ]";
        }

        private string Point2Str(Point2d p)
        {
            return "2DPoint X[ " + p.X.ToString() + " ] Y[ " + p.Y.ToString() + " ]";
        }

        private void ScaleRotateMove(Element ele, double angle, Point3d pointFixed, Point3d pointDistance, Point3d pointScaleFactors)
        {            
            // Axis index 2 is the Z axis; the rotation matrix is combined with the scale matrix.
            Matrix3d _matrixRotate = MstnPlatformNET.InteropServices.Utilities.ComApp.Matrix3dFromAxisAndRotationAngle(2, angle);
            Matrix3d _matrixScale = MstnPlatformNET.InteropServices.Utilities.ComApp.Matrix3dFromScaleFactors(pointScaleFactors.X, pointScaleFactors.Y, pointScaleFactors.Z);
            Matrix3d _matrix = MstnPlatformNET.InteropServices.Utilities.ComApp.Matrix3dFromMatrix3dTimesMatrix3d(ref _matrixRotate, ref _matrixScale);
            Transform3d _transformFix = MstnPlatformNET.InteropServices.Utilities.ComApp.Transform3dFromMatrix3dAndFixedPoint3d(ref _matrix, ref pointFixed);
            Transform3d _transformMove = MstnPlatformNET.InteropServices.Utilities.ComApp.Transform3dFromXYZ(pointDistance.X, pointDistance.Y, pointDistance.Z);
            // The move is multiplied after the fixed-point transform, so the element is rotated
            // and scaled about pointFixed first and then moved by pointDistance.
            _transformFix = MstnPlatformNET.InteropServices.Utilities.ComApp.Transform3dFromTransform3dTimesTransform3d(ref _transformMove, ref _transformFix);
            ele.Transform(ref _transformFix);
        }
    }
}
