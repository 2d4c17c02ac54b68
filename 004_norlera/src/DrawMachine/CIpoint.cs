/*
 * Turns one ListView row into a point of 32 text slots and builds derived values and text from
 * them. Cells are matched to slots by their column header _A to _Z. Slots 26 to 28 then get R, H
 * and Z shifted by offsets through applyDelta, and slots 29 to 31 get R, H and Z scaled, offset
 * and formatted through applyFormat. Until those calls run, both groups hold plain copies of the
 * raw R, H and Z text, so applyFormat has to follow setIPoint before formatted tokens differ from
 * raw ones. ReplaceTokens and ReplaceTagTokens put the slots into template text, and the static
 * getTransferPoint reads a row without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;           // für die toString Methode
using calmeno.Utilities;
using norlera.ConversionResults;

namespace DrawMachine
{
    /// <summary>
    /// One instance wraps one point, and its whole state is the ipoint array. A setIPoint call with
    /// a row therefore replaces everything, including earlier delta, format and ChangeIPointValue
    /// results.
    /// </summary>
    class CIpoint
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, until a setIPoint call.
        /// ReplaceTokens and ReplaceTagTokens skip point tokens in that case, while getIPointValue,
        /// the listing methods, applyDelta and ChangeIPointValue index it directly.
        /// </summary>
        private string[] ipoint;
        //_A-Z
        //: variablen für die apply-methoden 
        //_AA -> ipoint[26] = ipoint[17]+dr
        //_AB -> ipoint[27] = ipoint[7]+dh
        //_AC -> ipoint[28] = ipoint[25]+dz
        //_AD -> ipoint[29] = formatierter wert x 
        //_AE -> ipoint[30] = formatierter wert y
        //_AF -> ipoint[31] = formatierter wert z


        public CIpoint()
        {
        }

        /// <summary>
        /// Fills the slots from a row: each column whose header is _A to _Z writes its cell text
        /// into the slot at that letter's position, so columns may come in any order and other
        /// headers are ignored. A non-empty element string of the form name;dr;dh;dz is then
        /// applied as offsets.
        /// </summary>
        public CIpoint(ListViewItem point, ListView.ColumnHeaderCollection pointheader, string element)
        {
            // Every slot starts as an empty string, so letters without a column read as "" rather
            // than null; ReplaceTokens relies on this for its _S, _T and _D fallbacks.
            ipoint = new string[32];
            //alle werte initialisieren
            for (int i = 0; i < ipoint.Length; i++)
            {
                ipoint[i] = "";
            }
            for (int i = 0; i < pointheader.Count; i++)
            {
                // A row with fewer cells than headers cannot fill the remaining columns, so the
                // else branch records an err11_WrongSeparator result and stops; any slot whose
                // column comes after the missing cell keeps "".
                if (i < point.SubItems.Count)
                {
                    if (point.SubItems[i] != null)
                    {
                        // If two headers carry the same letter, the later column wins, because
                        // each match overwrites the slot.
                        if (pointheader[i].Text.Equals("_A"))
                            ipoint[0] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_B"))
                            ipoint[1] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_C"))
                            ipoint[2] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_D"))
                            ipoint[3] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_E"))
                            ipoint[4] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_F"))
                            ipoint[5] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_G"))
                            ipoint[6] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_H"))
                            ipoint[7] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_I"))
                            ipoint[8] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_J"))
                            ipoint[9] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_K"))
                            ipoint[10] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_L"))
                            ipoint[11] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_M"))
                            ipoint[12] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_N"))
                            ipoint[13] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_O"))
                            ipoint[14] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_P"))
                            ipoint[15] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Q"))
                            ipoint[16] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_R"))
                            ipoint[17] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_S"))
                            ipoint[18] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_T"))
                            ipoint[19] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_U"))
                            ipoint[20] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_V"))
                            ipoint[21] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_W"))
                            ipoint[22] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_X"))
                            ipoint[23] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Y"))
                            ipoint[24] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Z"))
                            ipoint[25] = point.SubItems[i].Text;
                    }
                }
                else
                {
                    // The record carries the whole row as PointInfo, and its ErrorValue holds no
                    // cell text because the cell is absent.
                    norlera.ConversionResults.ResultData results = new ResultData()
                    {
                        ErrorValue = "???",
                        ElementInfo = element,
                                ElementTypeInfo = "norlera internal setipoint",
                        ErrorEnumMessage = ConversionErrorEnum.err11_WrongSeparator,
                        PointInfo = point,
                    };
                    norlera.ConversionResults.ResultManager.AddResult(results);
                    // Ending the scan at the first missing cell means at most one such record is
                    // added per row.
                    break;
                }
            }
            //Deltawerte für rhz coordinaten auf null setzen
            ipoint[26] = ipoint[17];
            ipoint[27] = ipoint[7];
            ipoint[28] = ipoint[25];
            //Formatierungswerte
            ipoint[29] = ipoint[17];
            ipoint[30] = ipoint[7];
            ipoint[31] = ipoint[25];
            // Equals is called on element, so element must not be null here. applyDelta overwrites
            // slots 26 to 28 only, and slots 29 to 31 stay raw copies until applyFormat.
            if (!element.Equals(""))
                applyDelta(element);
        }


        /// <summary>
        /// Same filling as the string constructor, for reusing an existing instance; it allocates a
        /// fresh array, so values set earlier through ChangeIPointValue, applyDelta or applyFormat
        /// are gone afterwards.
        /// </summary>
        public void setIPoint(ListViewItem point, ListView.ColumnHeaderCollection pointheader, string element)
        {
            ipoint = new string[32];
            //alle werte initialisieren
            for (int i = 0; i < ipoint.Length; i++)
            {
                ipoint[i] = "";
            }
            for (int i = 0; i < pointheader.Count; i++)
            {
                if (i < point.SubItems.Count)
                {
                    if (point.SubItems[i] != null)
                    {
                        if (pointheader[i].Text.Equals("_A"))
                            ipoint[0] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_B"))
                            ipoint[1] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_C"))
                            ipoint[2] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_D"))
                            ipoint[3] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_E"))
                            ipoint[4] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_F"))
                            ipoint[5] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_G"))
                            ipoint[6] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_H"))
                            ipoint[7] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_I"))
                            ipoint[8] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_J"))
                            ipoint[9] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_K"))
                            ipoint[10] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_L"))
                            ipoint[11] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_M"))
                            ipoint[12] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_N"))
                            ipoint[13] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_O"))
                            ipoint[14] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_P"))
                            ipoint[15] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Q"))
                            ipoint[16] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_R"))
                            ipoint[17] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_S"))
                            ipoint[18] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_T"))
                            ipoint[19] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_U"))
                            ipoint[20] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_V"))
                            ipoint[21] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_W"))
                            ipoint[22] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_X"))
                            ipoint[23] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Y"))
                            ipoint[24] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Z"))
                            ipoint[25] = point.SubItems[i].Text;
                    }
                }
                else
                {
                    norlera.ConversionResults.ResultData results = new ResultData()
                    {
                        ErrorValue = "???",
                        ElementInfo = element,
                        ElementTypeInfo = "norlera internal setipoint",
                        ErrorEnumMessage = ConversionErrorEnum.err11_WrongSeparator,
                        PointInfo = point,
                    };
                    norlera.ConversionResults.ResultManager.AddResult(results);
                    break;
                }
            }
            //Deltawerte für rhz coordinaten auf null setzen
            ipoint[26] = ipoint[17];
            ipoint[27] = ipoint[7];
            ipoint[28] = ipoint[25];
            //Formatierungswerte
            ipoint[29] = ipoint[17];
            ipoint[30] = ipoint[7];
            ipoint[31] = ipoint[25];
            if (!element.Equals(""))
            applyDelta(element);
        }
        /// <summary>
        /// Takes the offsets as numbers from the element's p1_dr, p2_dh and p3_dz through
        /// applyDelta(CElement), instead of parsing them from a string.
        /// </summary>
        public void setIPoint(ListViewItem point, ListView.ColumnHeaderCollection pointheader, DrawMachine.CElement element)
        {
            ipoint = new string[32];
            //alle werte initialisieren
            for (int i = 0; i < ipoint.Length; i++)
            {
                ipoint[i] = "";
            }
            for (int i = 0; i < pointheader.Count; i++)
            {
                if (i < point.SubItems.Count)
                {
                    if (point.SubItems[i] != null)
                    {
                        if (pointheader[i].Text.Equals("_A"))
                            ipoint[0] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_B"))
                            ipoint[1] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_C"))
                            ipoint[2] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_D"))
                            ipoint[3] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_E"))
                            ipoint[4] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_F"))
                            ipoint[5] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_G"))
                            ipoint[6] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_H"))
                            ipoint[7] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_I"))
                            ipoint[8] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_J"))
                            ipoint[9] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_K"))
                            ipoint[10] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_L"))
                            ipoint[11] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_M"))
                            ipoint[12] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_N"))
                            ipoint[13] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_O"))
                            ipoint[14] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_P"))
                            ipoint[15] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Q"))
                            ipoint[16] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_R"))
                            ipoint[17] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_S"))
                            ipoint[18] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_T"))
                            ipoint[19] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_U"))
                            ipoint[20] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_V"))
                            ipoint[21] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_W"))
                            ipoint[22] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_X"))
                            ipoint[23] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Y"))
                            ipoint[24] = point.SubItems[i].Text;
                        if (pointheader[i].Text.Equals("_Z"))
                            ipoint[25] = point.SubItems[i].Text;
                    }
                }
                else
                {
                    norlera.ConversionResults.ResultData results = new ResultData()
                    {
                        ErrorValue = "???",
                        ElementInfo = element.ToString(),
                        ElementTypeInfo = "norlera internal setipoint",
                        ErrorEnumMessage = ConversionErrorEnum.err11_WrongSeparator,
                        PointInfo = point,
                    };
                    norlera.ConversionResults.ResultManager.AddResult(results);
                    break;
                }
            }
            //Deltawerte für rhz coordinaten auf null setzen
            ipoint[26] = ipoint[17];
            ipoint[27] = ipoint[7];
            ipoint[28] = ipoint[25];
            //Formatierungswerte
            ipoint[29] = ipoint[17];
            ipoint[30] = ipoint[7];
            ipoint[31] = ipoint[25];
            // Unlike the string overload, the test is for null rather than for an empty value;
            // with null the delta slots stay equal to the raw R, H and Z text.
            if (element != null)
                applyDelta(element);
        }


        /// <summary>
        /// Returns the numbers {r, h, z} from the _R, _H and _Z cells and the texts {variant, p2}.
        /// A cell that is missing or does not parse leaves its coordinate at 0, because TryParse
        /// writes 0 on failure and the return value is not checked. Example: an _R cell "12,5"
        /// becomes "12.5" and then 12.5.
        /// </summary>
        public static KeyValuePair<double[], string[]> getTransferPoint(ListViewItem point, ListView.ColumnHeaderCollection pointheader,string variant)
        {
            double r = 0;
            double h = 0;
            double z = 0;
            string p1 = variant;
            string p2 = "";

            for (int i = 0; i < pointheader.Count; i++)
            {
                if (i < point.SubItems.Count)
                {
                    if (point.SubItems[i] != null)
                    {
                        // Commas are turned into dots before parsing, so both decimal styles read
                        // the same under the invariant culture.
                        if (pointheader[i].Text.Equals("_H"))
                            double.TryParse(point.SubItems[i].Text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out h);
                        if (pointheader[i].Text.Equals("_R"))
                            double.TryParse(point.SubItems[i].Text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out r);
                        if (pointheader[i].Text.Equals("_Z"))
                            double.TryParse(point.SubItems[i].Text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out z);
                    }
                }
                else
                {
                    // ElementInfo is empty because this path has no element; the ElementTypeInfo
                    // text tells these records apart from the ones the instance methods write.
                    norlera.ConversionResults.ResultData results = new ResultData()
                    {
                        ErrorValue = "???",
                        ElementInfo = "",
                        ElementTypeInfo = "norlera internal setipoint for transfer",
                        ErrorEnumMessage = ConversionErrorEnum.err11_WrongSeparator,
                        PointInfo = point,
                    };
                    norlera.ConversionResults.ResultManager.AddResult(results);
                    break;
                }
            }
            // With five or more headers, p2 is the last cell, a backslash, then the next-to-last
            // cell, in that reversed order. This reads those cells by header count, so a row
            // with fewer cells leaves p2 empty.
            if (pointheader.Count >= 5 && point.SubItems.Count >= pointheader.Count)
            {
                p2 = point.SubItems[pointheader.Count - 1].Text + "\\" + point.SubItems[pointheader.Count - 2].Text;
            }

            // The arrays are positional: index 0, 1, 2 of the numbers are r, h, z, and index 0, 1
            // of the texts are variant and p2.
            return new KeyValuePair<double[], string[]>(new double[] { r, h, z }, new string[] { p1, p2 });
        }




        /// <summary>
        /// Indexes above 28 are clamped to 28, so this getter returns the raw letters and the delta
        /// values but not the formatted slots; for example index 30 returns the z delta from slot
        /// 28. Negative indexes are not clamped and make the array access throw.
        /// </summary>
        public string getIPointValue(int index)
        {
            if (index > 28)
                index = 28;
            return ipoint[index];
        }

        /// <summary>
        /// Lists the slots one per line with an index and a letter label, then the three delta
        /// values. The formatted block is added only when the formatted r text differs from the raw
        /// _R text; for example after applyFormat with offset 0, factor 1 and format "{0}" on _R
        /// "5", both read "5" and the block is left out.
        /// </summary>
        public string getIPointAsString()
        {
            string v = "";
            // Length - 3 stops the loop at slot 28, so the formatted slots appear only in the
            // conditional block below.
            for (int i = 0; i < ipoint.Length - 3; i++)
            {
                v += "[" + i + "]: _" + ((char)(65 + i)) + "= " + ipoint[i] + "\n";
            }
            v += "r-coord with delta: " + ipoint[26] + "\n";
            v += "h-coord with delta: " + ipoint[27] + "\n";
            v += "z-coord with delta: " + ipoint[28] + "\n";
            if (!ipoint[29].Equals(ipoint[17]))
            {
                v += "formatted r: " + ipoint[29] + "\n";
                v += "formatted h: " + ipoint[30] + "\n";
                v += "formatted z: " + ipoint[31] + "\n";
            }

            return v;
        }

        /// <summary>
        /// Same listing as the parameterless version, with _R, _H and _Z printed first as a short
        /// summary.
        /// </summary>
        public string getIPointAsString(bool rhzOnly)
        {
            string v = "";
            v += "_R: " + ipoint[17] + "\n";
            v += "_H: " + ipoint[7] + "\n";
            v += "_Z: " + ipoint[25] + "\n";
            for (int i = 0; i < ipoint.Length - 3; i++)
            {
                v += "[" + i + "]: _" + ((char)(65 + i)) + "= " + ipoint[i] + "\n";
            }
            v += "r-coord with delta: " + ipoint[26] + "\n";
            v += "h-coord with delta: " + ipoint[27] + "\n";
            v += "z-coord with delta: " + ipoint[28] + "\n";
            if (!ipoint[29].Equals(ipoint[17]))
            {
                v += "formatted r: " + ipoint[29] + "\n";
                v += "formatted h: " + ipoint[30] + "\n";
                v += "formatted z: " + ipoint[31] + "\n";
            }

            return v;
        }

        /// <summary>
        /// Stores the given array itself rather than a copy, so later changes by the caller show up
        /// here. Other members read indexes up to 31, so the array needs at least 32 entries.
        /// </summary>
        public void setIPoint(string[] point)
        {
            ipoint = point;
        }
        //Die Methoden Apply... ändern die Werte, Set... ersetzt die Liste
        public void applyDelta(string element)
        {
            // Parts 1, 2 and 3 of the split are the r, h and z offsets, and part 0 is not read.
            // Fewer than four parts makes the list index throw. Example: "E1;1.5;-2;0" with _R
            // "10,5" gives 10.5 + 1.5, written as "12", into slot 26.
            List<string> pl = new List<string>(element.Split(';'));//Punkteingabe: xx ; yy
            double d = 0;
            double p = 0;
            // A failed parse leaves d or p at 0 and the sum is still written, so a bad value acts
            // as 0; the flags only decide what goes into the error record below.
            bool conv1 = double.TryParse(ipoint[17].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            bool conv2 = double.TryParse(pl[1].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out p);
            // The sum is written with the invariant culture, so it uses '.' as the decimal
            // separator, which the delta getters parse back without trouble.
            ipoint[26] = (d + p).ToString(CultureInfo.InvariantCulture);
            d = 0;
            p = 0;
            bool conv3 = double.TryParse(ipoint[7].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            bool conv4 = double.TryParse(pl[2].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out p);
            ipoint[27] = (d + p).ToString(CultureInfo.InvariantCulture);
            d = 0;
            p = 0;
            bool conv5 = double.TryParse(ipoint[25].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            bool conv6 = double.TryParse(pl[3].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out p);
            ipoint[28] = (d + p).ToString(CultureInfo.InvariantCulture);

            // All failures of one call go into a single result, one line per bad value, recorded
            // as err02_NumericConversionFailed with no point attached.
            if (!conv1 || !conv2 || !conv3 || !conv4 || !conv5 || !conv6)
            {
                ResultData results = new ResultData();
                results.ErrorValue = "";
                if (!conv1)
                    results.ErrorValue += "ipoint[17] _R:" + ipoint[17] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv3)
                    results.ErrorValue += "ipoint[7] _H:" + ipoint[7] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv5)
                    results.ErrorValue += "ipoint[25] _Z:" + ipoint[25] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv2)
                    results.ErrorValue += "offset X:" + pl[1] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv4)
                    results.ErrorValue += "offset Y:" + pl[2] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv6)
                    results.ErrorValue += "offset Z:" + pl[3] + " fehlerhaft. Wert 0 wird benutzt.\n";
                results.ElementInfo = element;
                results.ElementTypeInfo = "applyDelta";
                results.ErrorEnumMessage = ConversionErrorEnum.err02_NumericConversionFailed;
                results.PointInfo = null;
                ResultManager.AddResult(results);
            }
        }

        /// <summary>
        /// Works like the string version, but the offsets are already numbers on the element, so
        /// only the three stored coordinates can fail to parse.
        /// </summary>
        public void applyDelta(DrawMachine.CElement element)
        {
            double d = 0;
            double p = element.p1_dr;
            bool conv1 = double.TryParse(ipoint[17].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            ipoint[26] = (d + p).ToString(CultureInfo.InvariantCulture);
            d = 0;
            p = element.p2_dh;
            bool conv3 = double.TryParse(ipoint[7].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            ipoint[27] = (d + p).ToString(CultureInfo.InvariantCulture);
            d = 0;
            p = element.p3_dz;
            bool conv5 = double.TryParse(ipoint[25].Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d);
            ipoint[28] = (d + p).ToString(CultureInfo.InvariantCulture);

            if (!conv1 || !conv3 || !conv5)
            {
                ResultData results = new ResultData();
                results.ErrorValue = "";
                if (!conv1)
                    results.ErrorValue += "ipoint[17] _R:" + ipoint[17] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv3)
                    results.ErrorValue += "ipoint[7] _H:" + ipoint[7] + " fehlerhaft. Wert 0 wird benutzt.\n";
                if (!conv5)
                    results.ErrorValue += "ipoint[25] _Z:" + ipoint[25] + " fehlerhaft. Wert 0 wird benutzt.\n";
                results.ElementInfo = element.ToString();
                results.ElementTypeInfo = "applyDelta";
                results.ErrorEnumMessage = ConversionErrorEnum.err02_NumericConversionFailed;
                results.PointInfo = null;
                ResultManager.AddResult(results);
            }
        }

        public void applyFormat(string XYZOffset, string XYZFactor, string XYZFormat)
        {
            ipoint[29] = GetFormattedX(XYZOffset, XYZFactor, XYZFormat);
            ipoint[30] = GetFormattedY(XYZOffset, XYZFactor, XYZFormat);
            ipoint[31] = GetFormattedZ(XYZOffset, XYZFactor, XYZFormat);
        }

        /// <summary>
        /// Returns _R as a number; an empty or unparsable text, or any other exception, gives 0
        /// instead of throwing. Parse uses its default number style here, so a text such as "1e3"
        /// reads as 1000.
        /// </summary>
        public double GetIPointX()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[17].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Same as GetIPointX, for _H in slot 7.
        /// </summary>
        public double GetIPointY()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[7].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Same as GetIPointX, for _Z in slot 25.
        /// </summary>
        public double GetIPointZ()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[25].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Reads slot 26, which holds the r value after applyDelta, or the raw copy if no offset
        /// was applied; bad text gives 0.
        /// </summary>
        public double GetIPointDeltaX()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[26].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Reads the h delta from slot 27, with the same fallback to 0.
        /// </summary>
        public double GetIPointDeltaY()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[27].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Reads the z delta from slot 28, with the same fallback to 0.
        /// </summary>
        public double GetIPointDeltaZ()
        {
            double result = 0;
            try
            {
                result = double.Parse(ipoint[28].Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Overwrites one slot and recomputes nothing: changing slot 17 leaves slots 26 and 29 as
        /// they were, so applyDelta and applyFormat must be called again if those values are
        /// needed. An index outside the array throws.
        /// </summary>
        public void ChangeIPointValue(string value, int index)
        {
            ipoint[index] = value;
        }

        /// <summary>
        /// The offset and factor strings list x, y and z separated by ','. Because of that, a
        /// decimal comma cannot appear in them. The parts are read with the invariant culture. A
        /// missing or bad part gives offset 0 and factor 1. For example, offset "100,200,0", factor
        /// "2,2,1" and _R = 5 give 100 + 2*5 = 110.
        /// </summary>
        public double getXwithOffsetFactor(string XYZOffset, string XYZFactor)
        {
            double res = 0.0;
            // With both strings empty the result is simply GetIPointX(), since the parses fail and
            // the defaults stay.
            double fact = 1.0;
            try
            {
                res = double.Parse(XYZOffset.Split(',')[0], CultureInfo.InvariantCulture);
            }
            catch { }
            try
            {
                fact = double.Parse(XYZFactor.Split(',')[0], CultureInfo.InvariantCulture);
            }
            catch { }
            return res + fact * GetIPointX();
        }

        /// <summary>
        /// Uses the second comma-separated part; a string with only one part throws inside the try
        /// and keeps offset 0 or factor 1. Example: offset "100,200,0", factor "2,2,1" and _H 3
        /// give 200 + 2*3 = 206.
        /// </summary>
        public double getYwithOffsetFactor(string XYZOffset, string XYZFactor)
        {
            double res = 0.0;
            double fact = 1.0;
            try
            {
                res = double.Parse(XYZOffset.Split(',')[1], CultureInfo.InvariantCulture);
            }
            catch { }
            try
            {
                fact = double.Parse(XYZFactor.Split(',')[1], CultureInfo.InvariantCulture);
            }
            catch { }
            return res + fact * GetIPointY();
        }

        /// <summary>
        /// Uses the third part; with offset "100,200,0", factor "2,2,1" and _Z 4 the result is 0 +
        /// 1*4 = 4.
        /// </summary>
        public double getZwithOffsetFactor(string XYZOffset, string XYZFactor)
        {
            double res = 0.0;
            double fact = 1.0;
            try
            {
                res = double.Parse(XYZOffset.Split(',')[2], CultureInfo.InvariantCulture);
            }
            catch { }
            try
            {
                fact = double.Parse(XYZFactor.Split(',')[2], CultureInfo.InvariantCulture);
            }
            catch { }
            return res + fact * GetIPointZ();
        }

        /// <summary>
        /// Formats the scaled x with the first format from GetFormat under the invariant culture.
        /// Example: format "{0:0.00},{0:0.0},{0:0}" and x 110 give "110.00". With the default
        /// "{0:#.###}", a value of 0 formats as an empty string, because # digits print nothing for
        /// zero.
        /// </summary>
        public string GetFormattedX(string XYZOffset, string XYZFactor, string XYZFormat)
        {
            string[] formats = GetFormat(XYZFormat);
            return string.Format(CultureInfo.InvariantCulture, formats[0], getXwithOffsetFactor(XYZOffset, XYZFactor));
        }

        /// <summary>
        /// Uses the second format; with the example formats and y 206 the result is "206.0".
        /// </summary>
        public string GetFormattedY(string XYZOffset, string XYZFactor, string XYZFormat)
        {
            string[] formats = GetFormat(XYZFormat);
            return string.Format(CultureInfo.InvariantCulture, formats[1], getYwithOffsetFactor(XYZOffset, XYZFactor));
        }

        /// <summary>
        /// Uses the third format; z 4 with "{0:0}" gives "4".
        /// </summary>
        public string GetFormattedZ(string XYZOffset, string XYZFactor, string XYZFormat)
        {
            string[] formats = GetFormat(XYZFormat);
            return string.Format(CultureInfo.InvariantCulture, formats[2], getZwithOffsetFactor(XYZOffset, XYZFactor));
        }



        /// <summary>
        /// Text wrapped in double quotes is taken literally with its quotes removed. Any other text
        /// is first expanded by VariableManager.ExpandTokensInString, and then _A to _Z are
        /// replaced by the slot values in letter order. This is plain substring replacement, so a
        /// later letter also matches text put in by an earlier one, and "_AB" reads as _A followed
        /// by B.
        /// </summary>
        public string ReplaceTokens(string text2replace, string iniparameter, string iniadditionalText, DateTime inidatetime, bool formatrhz, string datetimeformat)
        {
            string s = text2replace;
            if (s.StartsWith("\"") && s.EndsWith("\""))//wenn es in "" steht, wird es wörtlich übernommen, außer "" werden entfernt
            {
                // Every quote is removed, not just the outer pair, so a text such as "x"y" becomes
                // xy.
                s = s.Replace("\"", "");
            }
            else
            {
                s = VariableManager.ExpandTokensInString(s);
                // Without slots, as after the parameterless constructor, only the VariableManager
                // expansion is applied.
                if (ipoint != null)
                {
                    for (int i = 0; i < 26; i++)
                    {
                        string zeichen = "_" + ((char)(65 + i));
                        // The ini fallbacks apply only when the letter's slot is empty; a filled
                        // _S, _T or _D slot wins through the general replace below.
                        if (ipoint[i].Equals(""))
                        {
                            switch (zeichen)
                            {
                                case "_S":
                                    s = s.Replace(zeichen, iniparameter);
                                    break;
                                case "_T":
                                    s = s.Replace(zeichen, iniadditionalText);
                                    break;
                                case "_D":
                                    string dt = "";
                                    // If datetimeformat is not a valid date format, ToString
                                    // throws FormatException and the default date text is used
                                    // instead.
                                    try
                                    {
                                        dt = inidatetime.ToString(datetimeformat);
                                    }
                                    catch
                                    {
                                        dt = inidatetime.ToString();
                                    }
                                    s = s.Replace(zeichen, dt);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // With formatrhz, the formatted slots replace _R, _H and _Z before the raw
                        // replace runs, so the raw text does not appear. Without an applyFormat
                        // call, these slots still hold the raw copies.
                        if (formatrhz)
                        {
                            switch (zeichen)
                            {
                                case "_R":
                                    s = s.Replace(zeichen, ipoint[29]);
                                    break;
                                case "_H":
                                    s = s.Replace(zeichen, ipoint[30]);
                                    break;
                                case "_Z":
                                    s = s.Replace(zeichen, ipoint[31]);
                                    break;
                                default:
                                    break;
                            }
                        }
                        if (zeichen.Equals("_P"))
                        {
                            s = s.Replace(zeichen, ipoint[i]);
                        }
                        // Any occurrence still left is replaced by the raw slot text, so an empty
                        // slot removes the token.
                        s = s.Replace(zeichen, ipoint[i]);
                    }
                }
            }
                return s;
        }

        /// <summary>
        /// Works like ReplaceTokens without the quoted-literal case, but it stops after the first
        /// letter, in A to Z order, whose token occurs in the expanded text. Example: in "_H/_R",
        /// _H is replaced and _R stays as it is, because the loop breaks at H.
        /// </summary>
        public String ReplaceTagTokens(string text2replace, string iniparameter, string iniadditionalText, DateTime inidatetime, bool formatrhz, string datetimeformat)
        {
            String s = text2replace;
            
            s= VariableManager.ExpandTokensInString(s);
            
            if (ipoint != null)
            {
                bool foundpart = false;
                for (int i = 0; i < 26; i++)
                {
                    string zeichen = "_" + ((char)(65 + i));
                    // The check runs before this letter's replacements, so foundpart is set only
                    // when this letter's own token was present.
                    if (s.Contains(zeichen))
                        foundpart = true;
                    if (ipoint[i].Equals(""))
                    {
                        switch (zeichen)
                        {
                            case "_S":
                                s = s.Replace(zeichen, iniparameter);
                                break;
                            case "_T":
                                s = s.Replace(zeichen, iniadditionalText);
                                break;
                            case "_D":
                                string dt = "";
                                try
                                {
                                    dt = inidatetime.ToString(datetimeformat);
                                }
                                catch
                                {
                                    dt = inidatetime.ToString();
                                }
                                s = s.Replace(zeichen, dt);
                                break;
                            default:
                                break;
                        }
                    }
                    if (formatrhz)
                    {
                        switch (zeichen)
                        {
                            case "_R":
                                s = s.Replace(zeichen, ipoint[29]);
                                break;
                            case "_H":
                                s = s.Replace(zeichen, ipoint[30]);
                                break;
                            case "_Z":
                                s = s.Replace(zeichen, ipoint[31]);
                                break;
                            default:
                                break;
                        }
                    }
                    s = s.Replace(zeichen, ipoint[i]);
                    // Earlier letters found nothing to replace, so breaking here affects only the
                    // letters after this one.
                    if (foundpart)
                        break;//abbrechen wenn ein gültiges token gefunden wurde
                }
            }
            return s;
        }

        /// <summary>
        /// Returns slot 26 as stored text without parsing; GetIPointDeltaX gives the numeric form.
        /// </summary>
        public string GetDeltaX()
        {
            return ipoint[26];
        }
        /// <summary>
        /// Trennt den übergebenen Format in 3 Teile auf. Trennzeichen ist ',' nach einer '}'.
        /// Wenn kein Trennzeichen gefunden wird, der gesamte Format auf alle 3 Achsen geschribt.
        /// Rückgabe ist ein Array mit 3 Formaten: index0->X; index1->Y; index2->Z
        /// Standardformat ist auf X, Y und Z : #.### . Maximal sind 3 Formate vorgesehen.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string[] GetFormat(string input)
        {
            string[] res = new string[3];
            // These defaults are kept for every axis when the input is empty, and y or z keep
            // theirs when the input has fewer parts. A format with no braces has no placeholder,
            // so string.Format returns it unchanged and the coordinate does not appear.
            string x="{0:#.###}",y="{0:#.###}",z="{0:#.###}";
            if (!input.Equals(""))
            {
                // x is cleared at once because the first part begins with the first character.
                x = "";
                bool endformat = false;
                byte format = 0; // 0->x, 1->y, 2->z
                //Für jede Achse wird der Format gesucht, der zwischen '{' '}' steht. Trennung ist ','
                for (int i = 0; i < input.Length; i++)
                {
                    // Characters are copied only while the current part is still open. After its
                    // '}' they are dropped until a ',' starts the next part, so "{0:0.0} mm,{0}"
                    // gives x "{0:0.0}".
                    if (!endformat)
                    {
                        switch (format)
                        {
                            case 0:
                                x += input[i];
                                break;
                            case 1:
                                y += input[i];
                                break;
                            case 2:
                                z += input[i];
                                break;
                        }
                    }
                    // A ',' before the '}' stays in the part, so "{0:#,##0},{0},{0}" keeps
                    // "{0:#,##0}" for x.
                    if (input[i] == '}')
                        endformat = true;
                    if (endformat && input[i] == ',')
                    {
                        // A fourth part moves format to 3, which no case handles, so its
                        // characters are ignored.
                        format++;
                        endformat = false;
                        if (format == 1)
                            y = "";
                        if (format == 2)
                            z = "";
                    }
                }
                // Example: "{0:0.0},{0:0.00}" ends with format 1, so z keeps the default
                // "{0:#.###}".
                if (format == 0)//input wrong formated -> take only 1 format
                {
                    y = x;
                    z = x;
                }
            }

            res[0] = x;
            res[1] = y;
            res[2] = z;
            return res;
        }
    }
}
