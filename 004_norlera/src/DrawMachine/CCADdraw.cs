/*
 * Turns the rows of a ListView of measured points into elements, following the per-variant
 * settings in a Cinimanager, and reports progress and problems through the drawFeedback event and
 * the ResultManager. DrawPoints opens the report, loads the variant's optional semicolon-separated
 * CSV code table into a field, and then either hands the whole list to CMicroStation or, for
 * ECADprogram.None, walks each point and element type itself. On that path drawCode looks codes up
 * in the table and routes matches through chooseElement, while drawLine stitches successive points
 * into polylines kept for the life of the instance. GetTransferPoints only converts rows into
 * coordinate and text pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;

using norlera;
using norlera.IniManager;
using calmeno.Utilities;

using norlera.ConversionResults;

namespace DrawMachine
{

    /// <summary>
    /// Instance state is shared across calls. csvdata is replaced on every DrawPoints call and read
    /// by drawCode. MSlines is never cleared, so polylines left open by one DrawPoints call can
    /// still be continued by points from the next.
    /// </summary>
    internal class CCADdraw
    {
        /// <summary>
        /// A polyline under construction. Copying the struct copies only the reference to
        /// linepoints, so a copy and the entry in MSlines append to the same list.
        /// </summary>
        public struct TLINE
        {
            public List<Tpoint3D> linepoints;
            /// <summary>
            /// Set from the point's cleaned value at index 2 when the line is created and never
            /// changed afterwards, so later points are matched against this first ID.
            /// </summary>
            public string lineID;
        }

        /// <summary>
        /// A plain coordinate triple; drawLine compares these fields with exact double equality to
        /// detect a repeated point.
        /// </summary>
        public struct Tpoint3D
        {
            public double X;
            public double Y;
            public double Z;
        }

        /// <summary>
        /// Carries the info, notify and error messages produced here, and also those forwarded from
        /// CMicroStation.
        /// </summary>
        public event EventHandler<cc_toolsFeedbackEventArgs> drawFeedback;

        private Cinimanager ini;
        private String programName;
        /// <summary>
        /// Null when no CSV is configured, when the file is missing or when it could not be read;
        /// drawCode then does nothing.
        /// </summary>
        private DataTable csvdata;

        /// <summary>
        /// Created lazily by drawLine. It holds only lines that are still open, because a closed
        /// line is removed and not reinserted.
        /// </summary>
        private List<TLINE> MSlines;

        protected void OndrawFeedback(CErrorCodes data)
        {
            // If event is not null then call delegate
            EventHandler<cc_toolsFeedbackEventArgs> handler = drawFeedback;
            // Reading the event into a local first means a subscriber removed on another thread
            // between the check and the call cannot leave a null delegate to invoke.
            if (handler != null)
            {
                handler(this, new cc_toolsFeedbackEventArgs(data));
            }
        }


        /// <summary>
        /// Only stores references; nothing is read from the settings until DrawPoints or
        /// GetTransferPoints runs.
        /// </summary>
        public CCADdraw(String programName, Cinimanager ini)
        {
            this.ini = ini;
            this.programName = programName;
        }

        /// <summary>
        /// variant indexes ini.program.inivariants and must be in range there. The report is
        /// initialised first, so any results added while loading the CSV or drawing go to this
        /// variant's log.
        /// </summary>
        public void DrawPoints(ECADprogram type, ListView listOfPoints, int variant)
        {
            // channel feedback to main interface of MicroStation Addin

            ResultManager.InitErrorMessages(ini.program.inivariants[variant].ReportFile, ini.program.inivariants[variant].LOGFilename);

            // Names the log file only when the variant has ReportFile enabled; otherwise the next
            // line replaces the text.
            string TXT1 = "Reportdatei [" + ResultManager.GetLogFilename()+"] wird angelegt";
            if (!ini.program.inivariants[variant].ReportFile) TXT1 = "Reportdatei wird nicht angelegt.";
            OndrawFeedback(new CErrorCodes(TXT1, "Punkte von Variante [" + ini.program.inivariants[variant].VariantName + "] werden in Zeichnung übertragen...", CErrorCodes.EccExceptions.info));
            // test if CSV exists....
            csvdata = null;
            // Existence is checked on the expanded path, while the not-found branch tests the raw
            // setting. An empty CSVFilename therefore skips the table silently and leaves drawCode
            // inactive.
            if (System.IO.File.Exists(VariableManager.ExpandString(ini.program.inivariants[variant].CSVFilename)))
            {
                csvdata = CsvManager.GetDataTable(VariableManager.ExpandString(@ini.program.inivariants[variant].CSVFilename), ';', System.Text.Encoding.Default, false);
                // A null table from CsvManager means the file was present but could not be parsed.
                // It is reported as critical, yet drawing continues without codes.
                if (csvdata == null) 
                {
                    OndrawFeedback(new CErrorCodes(@ini.program.inivariants[variant].CSVFilename, "CSV Datei fehlerhaft", CErrorCodes.EccExceptions.critical_error));
                    ResultManager.AddResult(new ResultData()
                    {
                        ErrorValue = "",
                        ElementInfo = ini.program.inivariants[variant].CSVFilename,
                        ElementTypeInfo = "CSV Datei fehlerhaft",
                        ErrorEnumMessage = ConversionErrorEnum.err15_CSVerror,
                        PointInfo = null
                    });
                }
            }
            else if (ini.program.inivariants[variant].CSVFilename != "")
            {
                csvdata = null;
                OndrawFeedback(new CErrorCodes(@VariableManager.ExpandString(ini.program.inivariants[variant].CSVFilename), "CSV Datei nicht gefunden", CErrorCodes.EccExceptions.critical_error));
                ResultManager.AddResult(new ResultData()
                {
                    ErrorValue = @VariableManager.ExpandString(ini.program.inivariants[variant].CSVFilename),
                    ElementInfo = ini.program.inivariants[variant].CSVFilename,
                    ElementTypeInfo = "CSV Datei Laden",
                    ErrorEnumMessage = ConversionErrorEnum.err14_CSVnotfound,
                    PointInfo = null
                });
            }

            // The CSV table is loaded before this switch, so the MicroStation path and the local
            // console path both see the same csvdata.
            switch (type)
            {
                // Only reports that AutoCAD is not supported by this build and draws nothing.
                case ECADprogram.AutoCAD:
                    OndrawFeedback(new CErrorCodes("Bitte nutzen Sie die DLL, die für AutoCAD entwickelt wurde.", "Diese Version von norlera ist nur für MicroStation!", CErrorCodes.EccExceptions.critical_error));

                    break;
                case ECADprogram.MicroStation:
                    // Timing covers only CMicroStation.drawCAD, whose feedback reaches this
                    // class's subscribers through ACAD_MS_drawTunnelFeedback. The handler is
                    // attached to a fresh CMicroStation on each call, so handlers do not pile up.
                    DateTime dtSt1 = DateTime.Now;
                    CMicroStation MS = new CMicroStation(ini, csvdata);
                    MS.drawMSFeedback += new EventHandler<cc_toolsFeedbackEventArgs>(ACAD_MS_drawTunnelFeedback);
                    MS.drawCAD(listOfPoints, variant);

                    TimeSpan tsSt1 = DateTime.Now - dtSt1;
                    OndrawFeedback(new CErrorCodes("", "Dauer zum Einfügen der Elemente in die Zeichnung: "+tsSt1.TotalSeconds.ToString()+"s", CErrorCodes.EccExceptions.info));
                    break;
                // Console-only path: each point is combined with each configured element in order,
                // so n points and m elements give n times m dispatches.
                case ECADprogram.None:
                    Console.WriteLine("#Points:" + listOfPoints.Items.Count);
                    foreach (ListViewItem i in listOfPoints.Items)
                    {
                        // Elements and ElementType are parallel arrays read at the same index e,
                        // so ElementType needs at least as many entries as Elements. When Elements
                        // is null, the message and result are recorded once per point rather than
                        // once per variant.
                        if (this.ini.program.inivariants[variant].Elements != null)
                        {
                            for (int e = 0; e < this.ini.program.inivariants[variant].Elements.Length; e++)
                            {
                                CElement element = new CElement();
                                element.setElement(this.ini.program.inivariants[variant].Elements[e], this.ini.program.inivariants[variant].ElementType[e]);
                                OndrawFeedback(new CErrorCodes(element.ToString(), "element " + element.p0_text, CErrorCodes.EccExceptions.notify));


                                
                                // Types are compared upper-cased, so 'Line' and 'LINE' select the
                                // same branch. POINT, SYMBOL and KEYIN are accepted but produce
                                // nothing here.
                                string ini_type = this.ini.program.inivariants[variant].ElementType[e].ToUpper();
                                
                                switch (ini_type)
                                {
                                    case "POINT":
                                        break;
                                    case "TEXTM":
                                        this.drawText(i, listOfPoints.Columns, variant, this.ini.program.inivariants[variant].Elements[e]);
                                        break;
                                    case "TEXT":
                                        this.drawText(i, listOfPoints.Columns, variant, this.ini.program.inivariants[variant].Elements[e]);
                                        break;
                                    case "SYMBOL":
                                        break;
                                    // Only this dispatch reaches drawCode. chooseElement's CODE
                                    // branch just prints, so a code resolved from the CSV cannot
                                    // start another CSV lookup.
                                    case "CODE":
                                        this.drawCode(i, listOfPoints.Columns, variant, this.ini.program.inivariants[variant].Elements[e]);
                                        break;
                                    case "LINE":
                                        this.drawLine(i, listOfPoints.Columns, variant, this.ini.program.inivariants[variant].Elements[e]);
                                        break;

                                    case "KEYIN":
                                        break;

                                    // Unlike chooseElement, an unknown type here is only reported
                                    // through feedback and is not added to the ResultManager.
                                    default:
                                        OndrawFeedback(new CErrorCodes("Element: " + this.ini.program.inivariants[variant].ElementType[e] +" in Variante:"+ ini.program.inivariants[variant].VariantName, "Unbekanntes Element zur Platzierung.", CErrorCodes.EccExceptions.error));
                                        break;
                                }
                            }
                        }
                        else
                        {
                            OndrawFeedback(new CErrorCodes(ini.program.inivariants[variant].VariantName, "Keine zu platzierenden Elemente in dieser Variante definiert.", CErrorCodes.EccExceptions.error));
                            ResultManager.AddResult(new ResultData()
                            {
                                ErrorValue = "Keine zu platzierenden Elemente in dieser Variante definiert.",
                                ElementInfo = ini.program.inivariants[variant].VariantName,
                                ElementTypeInfo = "norlera Debugmode Elementauswahl",
                                ErrorEnumMessage = ConversionErrorEnum.msg02_Hint,
                                PointInfo = null
                            });
                        }
                    }




                    break;
            }
        }

        /// <summary>
        /// Returns one pair per ListView row, in row order, built by CIpoint.getTransferPoint with
        /// the variant name. An empty list gives an empty result. The CSV table is not loaded and
        /// nothing is drawn.
        /// </summary>
        public List<KeyValuePair<double[], string[]>> GetTransferPoints(ListView listOfPoints, int variant)
        {
            List<KeyValuePair<double[], string[]>> data = new List<KeyValuePair<double[], string[]>>();

            ResultManager.InitErrorMessages(ini.program.inivariants[variant].ReportFile, ini.program.inivariants[variant].LOGFilename);

            string TXT1 = "Reportdatei [" + ResultManager.GetLogFilename() + "] wird angelegt";
            if (!ini.program.inivariants[variant].ReportFile) TXT1 = "Reportdatei wird nicht angelegt.";
            OndrawFeedback(new CErrorCodes(TXT1, "Punkte von Variante [" + ini.program.inivariants[variant].VariantName + "] werden für den Transfer erfasst...", CErrorCodes.EccExceptions.info));

            foreach (ListViewItem i in listOfPoints.Items)
            {
                data.Add(CIpoint.getTransferPoint(i, listOfPoints.Columns, ini.program.inivariants[variant].VariantName));
            }

            return data;
        }

        /// <summary>
        /// Relays a message from CMicroStation unchanged, so callers need to subscribe only to
        /// drawFeedback.
        /// </summary>
        private void ACAD_MS_drawTunnelFeedback(object sender, cc_toolsFeedbackEventArgs e)
        {
            OndrawFeedback(e.Message);
        }

        /// <summary>
        /// Dispatches an element whose type came from column 1 of a matched CSV row. element is the
        /// rebuilt ';'-joined string from drawCode, not the raw ini entry.
        /// </summary>
        private void chooseElement(string elementType, ListViewItem point, ListView.ColumnHeaderCollection columnHeaderCollection, int variant, string element)
        {
            String ini_type = elementType.ToUpper();
            switch (ini_type)
            {
                case "POINT":
                    Console.WriteLine("draw Point");
                    break;
                case "TEXTM":
                    this.drawText(point, columnHeaderCollection, variant, element);
                    break;
                case "TEXT":
                    this.drawText(point, columnHeaderCollection, variant, element);
                    break;
                case "SYMBOL":
                    Console.WriteLine("draw Block");
                    break;
                case "CODE":
                    Console.WriteLine("draw Code");
                    break;
                case "LINE":
                    this.drawLine(point, columnHeaderCollection, variant, element);
                    break;

                case "KEYIN":
                    break;

                // Unknown types are both reported and recorded with the point attached, so the
                // report shows which row triggered them.
                default:
                    OndrawFeedback(new CErrorCodes("Element: " + elementType + " in Variante:" + ini.program.inivariants[variant].VariantName, "Unbekanntes Element zur Platzierung.", CErrorCodes.EccExceptions.error));
                    ResultManager.AddResult(new ResultData()
                    {
                        ErrorValue = elementType,
                        ElementInfo = element,
                        ElementTypeInfo = "norlera Debug Elementauswahl",
                        ErrorEnumMessage = ConversionErrorEnum.err03_UnknownElement,
                        PointInfo = point
                    });
                    break;
            }
        }

        /// <summary>
        /// Adds the current point to an open polyline in MSlines or starts a new one. A point takes
        /// part when its code (the first ';' part of element after token replacement) equals its
        /// cleaned value at index 2, or that value minus 1 or minus 2. Example: value 6 with code 6
        /// starts line '6'; a later point with value 7 and code 6 is appended; one with value 8 and
        /// code 6 or 7 is appended and closes the line.
        /// </summary>
        private void drawLine(ListViewItem point, ListView.ColumnHeaderCollection header, int variant, string element)
        {
            // All three switches are fixed to true here. They gate, in turn, matching on value
            // minus 1 or 2, stripping a trailing sign, and closing on a repeated point.
            bool passId_or_passId_plus1 = true;
            bool do_check_for_repeated_points = true;
            bool autoclose_line_loop = true;

            // Created only once, so the list survives across points and across DrawPoints calls.
            if (MSlines == null) MSlines = new List<TLINE>();

            CIpoint iP = new CIpoint();
            iP.setIPoint(point, header, element);

            List<string> iElements = new List<string>(element.Split(new char[] { ';' }));

            // Only the first ';' part of element is used as the line's code; this method ignores
            // the remaining parts.
            string iCode = iP.ReplaceTokens(iElements[0], ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, true, ini.program.inivariants[variant].DateTimeFormat);

            String iJuValue = iP.getIPointValue(2);

            int juPosition = 0;
            // Parsing happens before any '+' or '-' is stripped. A value like "12+" may fail to
            // parse and leave juPosition at 0. juPosition is recomputed only after a '-' is stripped.
            Int32.TryParse(iJuValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out juPosition);
            bool closeLine = false;

            // An empty value skips sign handling and leaves juPosition at 0 from the failed parse.
            if (iJuValue != "")
            {
                // A trailing '+' marks the end of a line. Replace removes every '+' in the value,
                // not just the last one.
                if (iJuValue[iJuValue.Length - 1] == '+' && do_check_for_repeated_points)
                {
                    iJuValue = iJuValue.Replace("+", "");
                    closeLine = true;
                }
                // This reads the last character again after a '+' may have been removed. A value
                // ending in "-+" therefore loses both signs. A trailing '-' is stripped and
                // juPosition is read again from what is left.
                if (iJuValue != "" && iJuValue[iJuValue.Length - 1] == '-' && do_check_for_repeated_points)
                {
                    iJuValue = iJuValue.Replace("-", "");
                    Int32.TryParse(iJuValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out juPosition);
                }
            }

            // Points whose code fails this test are ignored entirely and never enter MSlines.
            // Example: value '12-' becomes 12, so codes 12, 11 or 10 qualify.
            if (iCode == iJuValue || (iCode == (juPosition - 1).ToString() & passId_or_passId_plus1) || (iCode == (juPosition - 2).ToString() & passId_or_passId_plus1))
            {
                TLINE singleLine;
                singleLine.linepoints = new List<Tpoint3D>();
                singleLine.lineID = "";

                // -1 means no open line matched, so a new one must be created.
                int line = -1;

                //lineIDs: codes are not clever named eg. tunnel started at station 270,000 km so critera was last passed Id. 
                //now critera can also be equal... U59;///000014;222;U59
                for (int i = 0; i < MSlines.Count; i++)
                {
                    // Lines are checked in list order and the first hit wins. For each line, an
                    // exact ID match is tried before ID+1 (continue) and ID+2 (continue and
                    // close). A lineID that does not parse counts as 0, so juPosition 1 or 2
                    // matches it.
                    if (MSlines[i].lineID == iJuValue)
                    {
                        singleLine.linepoints = MSlines[i].linepoints;
                        singleLine.lineID = MSlines[i].lineID;
                        line = i;
                        System.Console.WriteLine("MSlines[" + line + "].lineID:" + MSlines[i].lineID + "==" + iElements[0]);
                        break;
                    }
                    else
                    {
                        int val = 0;
                        Int32.TryParse(MSlines[i].lineID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
                        if (val + 1 == juPosition & passId_or_passId_plus1 == true)
                        {
                            singleLine.linepoints = MSlines[i].linepoints;
                            singleLine.lineID = MSlines[i].lineID;
                            line = i;
                            System.Console.WriteLine("MSlines[" + line + "].lineID+1:" + (val + 1) + "==" + juPosition);
                            break;
                        }
                        if (val + 2 == juPosition & passId_or_passId_plus1 == true)
                        {
                            singleLine.linepoints = MSlines[i].linepoints;
                            singleLine.lineID = MSlines[i].lineID;
                            line = i;
                            //Close it
                            closeLine = true;
                            System.Console.WriteLine("MSlines[" + line + "].lineID+2:" + (val + 2) + "==" + juPosition);
                            break;
                        }
                    }
                }

                // A new line starts with this single point even if closeLine was set. So a stored
                // line never has an empty point list, and the last-point lookup below is always
                // valid.
                if (line == -1)
                {
                    singleLine.lineID = iJuValue;
                    Tpoint3D newPoint;
                    newPoint.X = iP.GetIPointDeltaX();
                    newPoint.Y = iP.GetIPointDeltaY();
                    newPoint.Z = iP.GetIPointDeltaZ();
                    singleLine.linepoints.Add(newPoint);
                    MSlines.Add(singleLine);
                    Console.WriteLine("New line created with ID:" + singleLine.lineID + "    #lines:" + MSlines.Count);
                }
                else
                {
                    // add point only if it does not repeat the last point of the line
                    if ((MSlines[line].linepoints[MSlines[line].linepoints.Count - 1].X == iP.GetIPointDeltaX() &&
                            MSlines[line].linepoints[MSlines[line].linepoints.Count - 1].Y == iP.GetIPointDeltaY() &&
                            MSlines[line].linepoints[MSlines[line].linepoints.Count - 1].Z == iP.GetIPointDeltaZ()) & autoclose_line_loop)
                    {
                        // An exactly repeated coordinate ends the line instead of adding a
                        // duplicate vertex.
                        closeLine = true;
                        Console.WriteLine("doubled point found...");
                    }
                    else
                    {
                        Tpoint3D newPoint;
                        newPoint.X = iP.GetIPointDeltaX();
                        newPoint.Y = iP.GetIPointDeltaY();
                        newPoint.Z = iP.GetIPointDeltaZ();
                        // singleLine.linepoints is the same list object as the stored entry, so
                        // this append already updates MSlines[line].
                        singleLine.linepoints.Add(newPoint);
                    }
                    // The entry is always removed. It goes back at its old index only while the
                    // line stays open, which keeps the indices of the other lines unchanged.
                    MSlines.RemoveAt(line);
                    if (closeLine)
                    {
                        // Only the lines still open are printed; the closed line's points leave
                        // with its removed entry.
                        Console.WriteLine("LineEnd Found:" + line);
                        for (int i = 0; i < MSlines.Count; i++)
                        {
                            for (int ii = 0; ii < MSlines[i].linepoints.Count; ii++)
                            {
                                Console.WriteLine("Line:" + i + " ID:" + MSlines[i].lineID + " X:" + MSlines[i].linepoints[ii].X + " Y:" + MSlines[i].linepoints[ii].Y + " Z:" + MSlines[i].linepoints[ii].Z);
                            }
                        }
                    }
                    else
                    {
                        MSlines.Insert(line, singleLine);
                        Console.WriteLine("Line added...");
                    }
                }
            }
        }


        /// <summary>
        /// Writes the point's formatted coordinates and the token-replaced element text to the
        /// console; nothing is placed in a drawing. applyFormat receives the variant's offset,
        /// factor and format before the getters read the same settings.
        /// </summary>
        public void drawText(ListViewItem point, ListView.ColumnHeaderCollection header, int variant, string element)
        {
            CIpoint iP = new CIpoint();
            iP.setIPoint(point, header, element);

            iP.applyFormat(ini.program.inivariants[variant].XYZOffset, ini.program.inivariants[variant].XYZFactor, ini.program.inivariants[variant].XYZFormat);
            Console.WriteLine("FormatX: " + iP.GetFormat(ini.program.inivariants[variant].XYZFormat)[0] + " FormatY: " + iP.GetFormat(ini.program.inivariants[variant].XYZFormat)[1] + " FormatZ: " + iP.GetFormat(ini.program.inivariants[variant].XYZFormat)[2]);
            Console.WriteLine("            X=" + iP.GetFormattedX(ini.program.inivariants[variant].XYZOffset, ini.program.inivariants[variant].XYZFactor, ini.program.inivariants[variant].XYZFormat) + ", Y=" + iP.GetFormattedY(ini.program.inivariants[variant].XYZOffset, ini.program.inivariants[variant].XYZFactor, ini.program.inivariants[variant].XYZFormat) + ", Z=" + iP.GetFormattedZ(ini.program.inivariants[variant].XYZOffset, ini.program.inivariants[variant].XYZFactor, ini.program.inivariants[variant].XYZFormat));

            Console.WriteLine(iP.ReplaceTokens(element, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, true, ini.program.inivariants[variant].DateTimeFormat));
        }

        /// <summary>
        /// Looks up the point's code in csvdata and dispatches one element per matching row. Does
        /// nothing when no CSV table is loaded.
        /// </summary>
        public void drawCode(ListViewItem point, ListView.ColumnHeaderCollection header, int variant, string inielement)
        {
            if (csvdata != null)
            {
                CIpoint iP = new CIpoint();
                iP.setIPoint(point, header, "");

                List<string> iElements = new List<string>(inielement.Split(new char[] { ';' }));

                string iCode = iElements[0];

                // The first ';' part of the ini entry is expanded with the point's tokens. Unlike
                // drawLine and drawText, the fifth argument is false here.
                iCode = iP.ReplaceTokens(iCode, ini.program.inivariants[variant].Parameter, ini.user.usersettings.additionalText, ini.user.usersettings.datetime, false, ini.program.inivariants[variant].DateTimeFormat);

                bool codeFound = false;


                // An empty code skips the lookup and is reported below as a notice rather than an
                // error.
                if (iCode != "")
                {
                    for (int i = 0; i < csvdata.Rows.Count; i++)
                    {
                        // Rows whose first column is exactly '*' are skipped. Every other row is
                        // compared with WildcardDoubleCheck ignoring case, and each match fires,
                        // so one code can produce several elements. Rows need at least two
                        // columns, because column 1 supplies the element type.
                        if (csvdata.Rows[i].ItemArray[0].ToString() != "*" && cc_tools.WildcardDoubleCheck(iCode, csvdata.Rows[i].ItemArray[0].ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                        {
                            codeFound = true;
                            //additional text in csv file
                            for (int ii = 2; ii < csvdata.Rows[i].ItemArray.Length; ii++)
                            {
                                if (csvdata.Rows[i].ItemArray[ii].ToString() != "")
                                {
                                    if (ii - 2 < iElements.Count)
                                    {
                                        iElements[ii - 2] = csvdata.Rows[i].ItemArray[ii].ToString();
                                    }
                                    else
                                    {
                                        iElements.Add(csvdata.Rows[i].ItemArray[ii].ToString());
                                    }
                                }
                            }
                            // Rejoined with ';' so that chooseElement and its targets can split it
                            // again the same way.
                            string element = iElements[0];
                            for (int ii = 1; ii < iElements.Count; ii++)
                            {
                                element = element + @";" + iElements[ii];
                            }


                            chooseElement(csvdata.Rows[i].ItemArray[1].ToString(), point, header, variant, element);
                        }
                    }
                }

                // codeFound stays false both when no row matched and when the code was empty; the
                // branch below tells the two cases apart.
                if (!codeFound)
                {
                    if(iCode != "")
                    {
                        OndrawFeedback(new CErrorCodes("Element[Code]: " + inielement + " in Variante:" + ini.program.inivariants[variant].VariantName, "Code [" + iCode + "] nicht gefunden.", CErrorCodes.EccExceptions.error));

                        ResultManager.AddResult(new ResultData()
                        {
                            ErrorValue = iCode,
                            ElementInfo = inielement,
                            ElementTypeInfo = "Code",
                            ErrorEnumMessage = ConversionErrorEnum.err01_CodeNotFound,
                            PointInfo = point
                        });
                    }
                    else
                    {
                        OndrawFeedback(new CErrorCodes("Element[Code]: " + inielement + " in Variante:" + ini.program.inivariants[variant].VariantName, "Es wurde versucht ein Code ohne Bezeichnung (leerem String) zu lesen.", CErrorCodes.EccExceptions.notify));
                    }
                }
            }
        }
    }
}
