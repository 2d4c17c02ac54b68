/*
 * Reads tagged point elements from the active MicroStation model, or from the fence contents when
 * a fence is defined, into the static punkte array, and writes names, coordinates, angles and tag
 * display attributes back to the design. PointsScan is the entry point: it fills punkte, extends
 * the profile's point prefix and suffix lists through pointAnalyze, and stores the highest point
 * number it saw in the user settings. pointExists reads the array that PointsScan left behind. The
 * tag helpers reach an element's tags through tagElementeAktuell, which queries them again on
 * every access. Default-attribute strings of the form name=comma-separated parameters are parsed
 * by getIpunktDefaultAttributes and applied to tag elements, or applied to tag definitions by
 * tagSetSetDefaultAttributesAll. The geometry helpers build MicroStation transforms and apply them
 * to an element and, optionally, to its tags while keeping each tag's hidden flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Interop.MicroStationDGN;
using Bentley.GeometryNET;
using zenridex.Settings;
using System.Text.RegularExpressions;
using peldabex_Macros;
using System.Resources;

namespace zenridex
{
    /// <summary>
    /// Stateless apart from the two static arrays; every member is static and works on COM elements
    /// or on the shared SettingsManager profile.
    /// </summary>
    public class jalradex
    {
        public static Bentley.Interop.MicroStationDGN.Element[] elemente;
        /// <summary>
        /// Replaced as a whole by each PointsScan call, including after an aborted scan. It stays
        /// null until the first scan, so pointExists needs PointsScan to have run first.
        /// </summary>
        public static ipunktElement[] punkte;

        /// <summary>
        /// One scanned element together with the tag values read from it. data is a struct, so it
        /// is copied on assignment; the methods that change it take the ipunktElement by ref.
        /// </summary>
        public class ipunktElement
        {
            public Element element;
            /// <summary>
            /// Starts with the markers set by pointDatasInit, so a tag that is missing or fails to
            /// convert leaves "&lt;null&gt;" or 0 in its field.
            /// </summary>
            public ipunktData data;
            /// <summary>
            /// Set by PointsScan to the value peldabex.Element_Cellname returns, or to the
            /// Element_Type text when that value is empty.
            /// </summary>
            public string symbol;
            public DPoint3d pXY;
            public Point3d p;
            /// <summary>
            /// Holds the raw Element_RotZ value, with no degree conversion.
            /// pointSetTagValuesRHZWfromElement does convert when it writes data.W.
            /// </summary>
            public double w;
            public bool isFromAttachment;
            /// <summary>
            /// Upper-cased name of the last tag set that matched the profile during the scan, in
            /// tag sort order.
            /// </summary>
            public string tagSetName;
            public string actionResult;

            /// <summary>
            /// Calls GetTags again on each access and returns a fresh array. The whole Tagset_Name
            /// setting is passed as a single name here, whereas PointsScan splits it on commas. A
            /// record without an element yields an empty array, so loops over it do nothing.
            /// </summary>
            public Bentley.Interop.MicroStationDGN.TagElement[] tagElementeAktuell
            {
                get
                {
                    if (element == null) return new TagElement[0];
                    return element.GetTags(SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name);
                }
            }
        }

        public struct ipunktData
        {
            public string A;
            public string B;
            public string C;
            public string D;
            public string E;
            public string F;
            public string G;
            public double H;
            public string I;
            public string J;
            public string K;
            public string L;
            public string M;
            public string N;
            public string O;
            public string P;
            public string Q;
            public double R;
            public string S;
            public string T;
            public string U;
            public string V;
            public double W;
            public double X;
            public double Y;
            public double Z;
        }
        
        #region "Positions.inp-Format"

        /// <summary>
        /// Fetches the element again by its ID from the model reference it came from. The result is
        /// null when that reference is neither the active model nor an attachment.
        /// </summary>
        public static Element ipunktGetElement(ipunktElement iEle)
        {
            ModelReference activeOrReferenceModelReference = iEle.element.ModelReference;

            if (!activeOrReferenceModelReference.IsActive && !activeOrReferenceModelReference.IsAttachment) return null;
            long elementId = iEle.element.ID;
            // GetElementByID takes the ID by ref, so a local copy is passed instead of the
            // element's own property.
            return activeOrReferenceModelReference.GetElementByID(ref elementId);
        }

        /// <summary>
        /// Returns the number of points read. Only elements that carry at least one tag from an
        /// allowed tag set become points. The model argument is used only when no fence is defined.
        /// </summary>
        public static int PointsScan(ModelReference model)
        {
            // Stays -1 when no N tag is scanned. Otherwise it holds the largest integer
            // pointAnalyze returned.
            int maxPointNumber = -1;

            List<ipunktElement> pkt = new List<ipunktElement>();

            Bentley.Interop.MicroStationDGN.ElementEnumerator e = null;

            if (peldabex.Fence_Defined)
            {
                // FenceVoid false and FenceOverlap true make the fence contents include elements
                // that lie inside the fence or cross its boundary.
                Bentley.Interop.MicroStationDGN.Settings settings = peldabex.ActiveSettings();
                settings.FenceVoid = false;
                settings.FenceOverlap = true;
                e = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.Fence.GetContents(false, false);
            }
            else
            {
                // Alle Punkte des aktiven Modells scannen:
                // Primäre Methode Element.Scan
                var scanCriteria = new Bentley.Interop.MicroStationDGN.ElementScanCriteriaClass();
                // Without this criterion the scan would also return non-graphical elements, which
                // carry no origin or rotation for the Element_* helpers.
                scanCriteria.ExcludeNonGraphical();
                e = model.Scan(scanCriteria);
            }

            try
            {
                while (e.MoveNext())
                {
                    // Untagged elements are skipped before any record is built.
                    if (!e.Current.HasAnyTags) continue;

                    {
                        // tagset von Element ermitteln
                        bool tagSetRelevant = false;
                        ipunktElement iPunkt = new ipunktElement();

                        // Sets the marker defaults before any tag is read, so a point that lacks
                        // some tags still has a known value in every field.
                        pointDatasInit(ref iPunkt);

                        TagElement[] te = e.Current.GetTags();
                        // The tags are sorted by definition name. When two allowed tag sets both
                        // carry, say, an N tag, the value read last overwrites the first.
                        // Array.Sort is not stable, so the order of tags with the same definition
                        // name is not fixed.
                        SortTagElesByDefinitionName(ref te);

                        iPunkt.element = e.Current;
                        foreach (TagElement t in te)
                        {
                            bool TagSetToCheck = false;
                            string name = t.TagSetName.ToUpper();

                            // The setting is split on commas only and the entries are not trimmed,
                            // so "A, B" yields the pattern " B" with a leading space. It is
                            // rebuilt for every tag.
                            string[] allowedTagsets = SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name.ToUpper().Split(',');
                            foreach (var allowedTagset in allowedTagsets)
                            {
                                // The tag set name counts as allowed as soon as it matches any one
                                // pattern.
                                if (cc_tools.WildcardDoubleCheck(allowedTagset, name, RegexOptions.IgnoreCase))
                                {
                                    TagSetToCheck = true;
                                    break;
                                }
                            }

                            if (TagSetToCheck)
                            {
                                iPunkt.tagSetName = name;
                                tagSetRelevant = true;

                                string val = "";

                                // Every value is turned into text first. The numeric fields are
                                // then converted with cc_ToDouble.
                                val = t.Value.ToString();

                                // A conversion that throws is swallowed for that tag alone, so the
                                // field keeps its pointDatasInit default and the scan goes on.
                                try
                                {
                                    string definitionName = t.TagDefinitionName.ToUpper();
                                    switch (definitionName)
                                    {
                                        case "A": iPunkt.data.A = val; break;
                                        case "B": iPunkt.data.B = val; break;
                                        case "C": iPunkt.data.C = val; break;
                                        case "D": iPunkt.data.D = val; break;
                                        case "E": iPunkt.data.E = val; break;
                                        case "F": iPunkt.data.F = val; break;
                                        case "G": iPunkt.data.G = val; break;
                                        case "H": iPunkt.data.H = val.cc_ToDouble(); break;
                                        case "I": iPunkt.data.I = val; break;
                                        case "J": iPunkt.data.J = val; break;
                                        case "K": iPunkt.data.K = val; break;
                                        case "L": iPunkt.data.L = val; break;
                                        case "M": iPunkt.data.M = val; break;
                                        case "N":
                                            iPunkt.data.N = val;
                                            // Besides keeping the name, pointAnalyze records the
                                            // name's prefix and suffix in the profile. Its numeric
                                            // part raises the running maximum; for example "P17"
                                            // and "P9" leave maxPointNumber at 17.
                                            int analyzeResult = pointAnalyze(val);
                                            if (analyzeResult > maxPointNumber) maxPointNumber = analyzeResult;
                                            break;
                                        case "O": iPunkt.data.O = val; break;
                                        case "P": iPunkt.data.P = val; break;
                                        case "Q": iPunkt.data.Q = val; break;
                                        case "R": iPunkt.data.R = val.cc_ToDouble(); break;
                                        case "S": iPunkt.data.S = val; break;
                                        case "T": iPunkt.data.T = val; break;
                                        case "U": iPunkt.data.U = val; break;
                                        case "V": iPunkt.data.V = val; break;
                                        case "W": iPunkt.data.W = val.cc_ToDouble(); break;
                                        case "X": iPunkt.data.X = val.cc_ToDouble(); break;
                                        case "Y": iPunkt.data.Y = val.cc_ToDouble(); break;
                                        case "Z": iPunkt.data.Z = val.cc_ToDouble(); break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // tagSetRelevant is true only if at least one tag belonged to an allowed
                        // set. Elements whose tags all come from other sets are dropped here.
                        if (tagSetRelevant)
                        {
                            iPunkt.isFromAttachment = e.Current.IsFromAttachment;
                            iPunkt.symbol = peldabex.Element_Cellname(e.Current);
                            if (iPunkt.symbol == "") iPunkt.symbol = peldabex.Element_Type(e.Current);
                            iPunkt.p = peldabex.Element_Origin(e.Current);
                            iPunkt.w = peldabex.Element_RotZ(e.Current);
                            iPunkt.actionResult = "";

                            pkt.Add(iPunkt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception while enumerating ends the scan. The points gathered so far are
                // still published below, and the message reports how many were read.
                peldabex.MessageCenter_ShowMessage(Bentley.MstnPlatformNET.MessageType.Error, "jalradex: Punktsuche abgebrochen, " + pkt.Count.ToString() + " Punkte gelesen!", ex.Message, Bentley.MstnPlatformNET.MessageAlert.Dialog);
            }

            punkte = pkt.ToArray();

            // Saved even after an aborted scan, so it reflects only the points read before the
            // failure.
            SettingsManager.User.Data.TempMaxPointNumber = maxPointNumber;

            return pkt.Count;
        }

        private static void SortTagElesByDefinitionName(ref TagElement[] tageles)
        {
            Array.Sort(tageles, (tag1, tag2) =>
            {
                // string.CompareTo compares by the current culture, not ordinally.
                return tag1.TagDefinitionName.CompareTo(tag2.TagDefinitionName);
            });
        }
        #endregion

        #region "Points"
        /// <summary>
        /// Fills every string field with the "&lt;null&gt;" marker and every double with 0. Later
        /// lookups such as pointExists compare against these markers as if they were real values.
        /// </summary>
        public static void pointDatasInit(ref ipunktElement point)
        {
            point.data.A = "<null>";
            point.data.B = "<null>";
            point.data.C = "<null>";
            point.data.D = "<null>";
            point.data.E = "<null>";
            point.data.F = "<null>";
            point.data.G = "<null>";
            point.data.H = 0;
            point.data.I = "<null>";
            point.data.J = "<null>";
            point.data.K = "<null>";
            point.data.L = "<null>";
            point.data.M = "<null>";
            point.data.N = "<null>";
            point.data.O = "<null>";
            point.data.P = "<null>";
            point.data.Q = "<null>";
            point.data.R = 0;
            point.data.S = "<null>";
            point.data.T = "<null>";
            point.data.U = "<null>";
            point.data.V = "<null>";
            point.data.W = 0;
            point.data.X = 0;
            point.data.Y = 0;
            point.data.Z = 0;
        }

        /// <summary>
        /// Splits the name with pointSplit and appends its prefix and suffix to the profile lists
        /// if they are not already there; an empty prefix or suffix is added as well. It returns
        /// the digit part converted by cc_ToInt. For example, "P12a" adds "P" and "a" if they are
        /// missing and returns 12.
        /// </summary>
        public static int pointAnalyze(string val)
        {
            string prefix;
            string suffix;
            string digits;
            pointSplit(val, out prefix, out digits, out suffix);

            bool blnExists = false;

            for (int i = 0; i < SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix.Length; i++)
            {
                if (prefix == SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix[i]) { blnExists = true; break; }
            }
            if (!blnExists)
            {
                List<string> pPfx = SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix.ToList();
                pPfx.Add(prefix);
                // The arrays are replaced rather than changed in place, so the profile's lists
                // grow with every new prefix or suffix that a scan finds.
                SettingsManager.Program.Data.CurrentSettingsProfile.PointPrefix = pPfx.ToArray();
            }

            blnExists = false;

            for (int i = 0; i < SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix.Length; i++)
            {
                if (suffix == SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix[i]) { blnExists = true; break; }
            }
            if (!blnExists)
            {
                List<string> pSfx = SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix.ToList();
                pSfx.Add(suffix);
                SettingsManager.Program.Data.CurrentSettingsProfile.PointSuffix = pSfx.ToArray();
            }

            return digits.cc_ToInt();

        }

        /// <summary>
        /// Returns the digit part plus one and leaves the settings alone; for example, "P12a" gives
        /// 13.
        /// </summary>
        public static int pointGetNextNumber(string val)
        {
            string prefix;
            string suffix;
            string digits;
            pointSplit(val, out prefix, out digits, out suffix);
            return digits.cc_ToInt() + 1;
        }

        /// <summary>
        /// Compares without regard to case against data.N of every scanned point. Points without an
        /// N tag hold "&lt;null&gt;", so that name matches them.
        /// </summary>
        public static bool pointExists(string PointName)
        {
            foreach (var punkt in punkte)
            {
                if (punkt.data.N.ToUpper() == PointName.ToUpper()) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false when the element has no current N tag. In that case neither the record nor
        /// the design changes.
        /// </summary>
        public static bool pointRename(ref ipunktElement iEle, string NewPointName)
        {
            TagElement tagNumber = pointGetTagElement(ref iEle, "N");
            if (tagNumber == null) return false;
            iEle.data.N = NewPointName;
            tagNumber.Value = NewPointName;
            // Rewrite stores the new value in the design file. Setting Value alone only changes
            // the COM object.
            tagNumber.Rewrite();
            return true;
        }

        /// <summary>
        /// Copies the element's origin and Z rotation into the R, H, Z and W tags and into data.
        /// Origin X goes to R, Y to H and Z to Z. The angle goes to W in degrees; for example,
        /// Math.PI/2 becomes 90.
        /// </summary>
        public static void pointSetTagValuesRHZWfromElement(ref ipunktElement ie)
        {
            Point3d pa = peldabex.Element_Origin(ie.element);
            double winkel = 0;
            winkel = peldabex.Element_RotZ(ie.element);

            winkel = winkel * (180.0 / Math.PI);

            TagElement[] tea = ie.tagElementeAktuell;

            for (int k = 0; k < tea.Length; k++)
            {
                if (tea[k].TagDefinitionName.ToUpper() == "R")
                {
                    tea[k].Value = pa.X;
                }

                if (tea[k].TagDefinitionName.ToUpper() == "H")
                {
                    tea[k].Value = pa.Y;
                }

                if (tea[k].TagDefinitionName.ToUpper() == "Z")
                {
                    tea[k].Value = pa.Z;
                }

                if (tea[k].TagDefinitionName.ToUpper() == "W")
                {
                    tea[k].Value = winkel;
                }

                // Every current tag is rewritten, including tags whose name matches none of the
                // four.
                tea[k].Rewrite();
            }

            ie.data.R = pa.X;
            ie.data.H = pa.Y;
            ie.data.Z = pa.Z;
            ie.data.W = winkel;
        }

        /// <summary>
        /// Returns the first current tag whose definition name matches without regard to case, or
        /// null if none does.
        /// </summary>
        public static TagElement pointGetTagElement(ref ipunktElement iEle, string TagDefinitionName)
        {
            foreach (var TagElement in iEle.tagElementeAktuell)
            {
                if (TagElement.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper()) return TagElement;
            }
            return null;
        }

        /// <summary>
        /// Returns the tag element itself, by the same case-insensitive first match as
        /// pointGetTagElement, not its value.
        /// </summary>
        public static TagElement pointGetTagElementValue(ref ipunktElement iEle, string TagDefinitionName)
        {
            foreach (var TagElement in iEle.tagElementeAktuell)
            {
                if (TagElement.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper()) return TagElement;
            }
            return null;
        }

        public static bool pointSetTagElement(ref ipunktElement iEle, string TagDefinitionName, TagElement te)
        {
            // The tag's value is passed on as text, so for numeric tag types it takes the
            // string-parsing path of the other overload.
            return pointSetTagElement(ref iEle, TagDefinitionName, (object)te.Value.ToString());
        }

        /// <summary>
        /// Only the first tag with a matching definition name is written. The result is false when
        /// no tag matches, when the tag type is unknown or when the type is Blob. The result is
        /// true after a rewrite, including for tag types the switch leaves unchanged.
        /// </summary>
        public static bool pointSetTagElement(ref ipunktElement iEle, string TagDefinitionName, object val)
        {
            foreach (var te in iEle.tagElementeAktuell)
            {
                // The type is looked up for every tag in the loop, before the name is checked.
                var tagType = peldabex.GetTagType(te.ModelReference.DesignFile, te.TagSetName, te.TagDefinitionName);

                if (te.TagDefinitionName.ToUpper() == TagDefinitionName.ToUpper())
                {
                    if (tagType != null)
                    {
                        switch (tagType)
                        {
                            case MsdTagType.MsdTagTypeString:
                            case MsdTagType.MsdTagTypeBoolean:
                                te.Value = val; break;
                            case MsdTagType.MsdTagTypeDouble:
                                if (val is double)
                                {
                                    te.Value = val;
                                    break;
                                }
                                else
                                {
                                    double value;
                                    // Commas become dots before the invariant-culture parse, so
                                    // "12,5" gives 12.5. Text that does not parse stores 0. A
                                    // value that is neither a double nor a string makes the cast
                                    // throw.
                                    if (double.TryParse(((string)val).Replace(",","."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
                                    {
                                        te.Value = value;
                                    }
                                    else
                                    {
                                        te.Value = 0d;
                                    }
                                    break;
                                }
                            case MsdTagType.MsdTagTypeLong:
                            case MsdTagType.MsdTagTypeShort:
                                if (val is int)
                                {
                                    te.Value = val;
                                }
                                else
                                {
                                    int value;
                                    // Unlike the double branch, commas are not replaced. Text that
                                    // does not parse stores 0, and a value that is neither an int
                                    // nor a string makes the cast throw.
                                    if (int.TryParse((string)val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
                                    {
                                        te.Value = value;
                                    }
                                    else
                                    {
                                        te.Value = 0;
                                    }
                                }
                                break;
                            case MsdTagType.MsdTagTypeBlob:
                                // Blob tags are left untouched and not rewritten.
                                return false;
                            default: break;
                        }
                    }
                    else
                    {
                        return false;
                    }
                    te.Rewrite();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Goes through ipunktGetElement, so it fails for elements that are not in the active model
        /// or an attachment. It also returns false when SetTagSet returns null.
        /// </summary>
        public static bool pointAttachTagSet(ref ipunktElement iEle, string TagSetName)
        {
            var element = ipunktGetElement(iEle);

            if (element == null) return false;
            if (element.SetTagSet(TagSetName) == null) return false;
            return true;
        }

        /// <summary>
        /// Leading non-digits form the prefix and the first run of digits forms digits. Once a
        /// non-digit follows a digit, everything after it goes into the suffix, and later digits
        /// are appended to both digits and suffix. For example, "P12a" gives "P", "12", "a", while
        /// "P1a2" gives "P", "12", "a2". An empty name gives three empty strings.
        /// </summary>
        private static void pointSplit(string inputPointName, out string prefix, out string digits, out string suffix)
        {
            bool prefix_found = true;
            bool suffix_found = false;
            bool digit_found = false;

            prefix = "";
            digits = "";
            suffix = "";

            for (int i = 0; i < inputPointName.Length; i++)
            {
                string char_ = inputPointName.Substring(i, 1);
                if ("0123456789".Contains(char_))
                {
                    digit_found = true;
                    prefix_found = false;
                }
                else
                {
                    digit_found = false;
                    if (!prefix_found) suffix_found = true;
                }

                if (digit_found) digits = digits + char_;
                if (prefix_found) prefix = prefix + char_;
                if (suffix_found) suffix = suffix + char_;
            }
        }
        #endregion

        /// <summary>
        /// Each entry is "name=parameters". Parameter 0 sets the prompt, 1 the inverted hidden
        /// flag, 2 the tag type (string when missing or unknown), 3 the inverted constant flag and
        /// 6 the default value. A definition is added when none with that name exists. For example,
        /// "NR=Nummer" creates or updates a string definition NR with prompt "Nummer" and an empty
        /// default.
        /// </summary>
        public static void tagSetSetDefaultAttributesAll(ref TagSet tagset, string[] ParameterForTagFields)
        {
            foreach (var field in ParameterForTagFields)
            {
                string[] s = field.Split('=');
                // Only the text before the first '=' is the name, and only the text up to a second
                // '=' counts as parameters.
                var fldName = s[0];
                string parameter = "";
                if (s.Length > 1) parameter = s[1];


                TagDefinition tagdef = null;
                foreach (TagDefinition td in tagset.TagDefinitions)
                {
                    // Matches without regard to case. With several matches, the last one in the
                    // collection is used.
                    if (td.Name.ToUpper() == fldName.ToUpper()) tagdef = td;
                }

                string[] tagDefParam = parameter.Split(',');
                Nullable<MsdTagType> tagType = null;
                if (tagDefParam.Length > 2) tagType = tagDefParam[2].cc_ToMsdTagType();
                if (tagType == null) tagType = MsdTagType.MsdTagTypeString;

                var value = (dynamic)"";
                if (tagDefParam.Length > 6) value = tagDefParam[6];
                if (tagType == MsdTagType.MsdTagTypeDouble)
                {
                    double val;
                    // For double tags the default is parsed with commas read as dots. If parsing
                    // fails, the value stays a string.
                    if (double.TryParse(((string)value).Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val))
                    { value = val; }
                }

                if (tagdef == null)
                {
                    // A new definition gets the type parsed from parameter 2. An existing
                    // definition keeps its type even if parameter 2 differs.
                    tagdef = tagset.TagDefinitions.Add(fldName, (MsdTagType)tagType);
                }

                try
                {
                    if (tagdef != null)
                    {
                        if (tagDefParam.Length > 0) tagdef.Prompt = tagDefParam[0]; else tagdef.Prompt = "";
                        // An empty or missing second parameter makes the tag visible. A parsed
                        // true makes IsHidden false.
                        if (tagDefParam.Length > 1 && tagDefParam[1] != "") tagdef.IsHidden = !tagDefParam[1].isTrueFalse(); else tagdef.IsHidden = false;
                        if (tagDefParam.Length > 3 && tagDefParam[3] != "") tagdef.IsConstant = !tagDefParam[3].isTrueFalse(); else tagdef.IsConstant = false;
                        tagdef.DefaultValue = value;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Parsed from parameters 0 to 6 of a default-attribute entry by
        /// getIpunktDefaultAttributes.
        /// </summary>
        public struct tagFieldAttributes
        {
            public string field;
            public string prompt;
            public Nullable<bool> visible;
            public Nullable<MsdTagType> type;
            public string varianble;
            public bool confirm;
            public bool standard;
            public string standardvalue;
        }

        /// <summary>
        /// Applies the display defaults of one definition name to every current tag with that name:
        /// level, color, line style, weight, justification, font, size, rotation, offset from the
        /// element origin and visibility. An empty name does nothing.
        /// </summary>
        public static void punktSetDefaultAttributesOneField(ipunktElement ipunktElement, String[] ParameterForTagFields, string TagDefinitionName)
        {
            if (TagDefinitionName == "") return;

            TagElement[] tes = ipunktElement.tagElementeAktuell;

            for (int teNumber = 0; teNumber < tes.Length; teNumber++)
            {
                if (TagDefinitionName.ToUpper() != tes[teNumber].TagDefinitionName.ToUpper()) continue;
            
                // If no entry matches, IDTP keeps its struct defaults: null strings, zero offsets
                // and angle, and a null visible flag.
                ipunktDefaultAttributes IDTP = getIpunktDefaultAttributes(tes[teNumber].TagDefinitionName, ParameterForTagFields);

                Application app = zenridex.ComApp;
                // The hidden state is read first because the rotation and move below may change
                // it. It is put back before the visible setting is applied.
                var istHidden = tes[teNumber].IsHidden;
                if (IDTP.lv != "")
                {
                    Level level = app.ActiveDesignFile.Levels.Find(IDTP.lv);
                    // Assigns the level found when the tag is not on it yet.
                    if (level != null && (tes[teNumber].Level == null || tes[teNumber].Level.Name != level.Name)) tes[teNumber].Level = level;
                }

                if (IDTP.co != "")
                {
                    tes[teNumber].Color = IDTP.co.cc_ToInt();
                    // The color change is rewritten at once. The other changes are saved by the
                    // rewrite at the end of the loop.
                    tes[teNumber].Rewrite();
                }

                if (IDTP.lc != "")
                {
                    LineStyle linestyle = app.ActiveDesignFile.LineStyles.Find(IDTP.lc);
                    if (linestyle != null) tes[teNumber].LineStyle = linestyle;
                }

                if (IDTP.wt != "") tes[teNumber].LineWeight = IDTP.wt.cc_ToInt();

                if (IDTP.txj != null) tes[teNumber].Justification = (MsdTextJustification)IDTP.txj;

                if (IDTP.ft != "")
                {
                    // The font name is looked up as TrueType first, then as WorkingUnit, then as
                    // RSC. The first font found is used.
                    var font = app.ActiveDesignFile.Fonts.Find(MsdFontType.MsdFontTypeTrueType, IDTP.ft);
                    if (font == null) font = app.ActiveDesignFile.Fonts.Find(MsdFontType.MsdFontTypeWorkingUnit, IDTP.ft);
                    if (font == null) font = app.ActiveDesignFile.Fonts.Find(MsdFontType.MsdFontTypeRSC, IDTP.ft);
                    if (font != null) tes[teNumber].Font = font;
                }

                double th = 0;
                if (IDTP.th != "")
                {
                    th = IDTP.th.cc_ToDouble();
                    // Height and width are set only for positive values, so 0 or text that
                    // cc_ToDouble cannot convert keeps the current size.
                    if (th > 0) tes[teNumber].Height = th;
                }

                if (IDTP.tw != "")
                {
                    th = IDTP.tw.cc_ToDouble();
                    if (th > 0) tes[teNumber].Width = th;
                }

                // The aa value is an absolute angle in degrees, not a change. A missing parameter
                // 14 rotates the tag to 0.
                tagElementRotateTo(tes[teNumber], IDTP.aa);

                Point3d pntDelta = new Point3d { X = IDTP.dx, Y = IDTP.dy, Z = IDTP.dz };
                // The position comes from the element origin plus the configured offset. For
                // example, origin (100,200,0) with dx 1 and dy 0.5 gives (101,200.5,0), so any
                // earlier manual placement is replaced.
                Point3d NewPos = peldabex.Element_Origin(ipunktElement.element).Add(pntDelta);
                tes[teNumber].SetPosition(NewPos);

                tes[teNumber].IsHidden = istHidden;

                // A null visible flag keeps the restored state. An entry with fewer than two
                // parameters parses visible as false, which hides the tag.
                if (IDTP.fieldAttr.visible != null) tes[teNumber].IsHidden = IDTP.fieldAttr.visible == false;
                tes[teNumber].Rewrite();
            }
        }

        /// <summary>
        /// Calls the single-field method once for each current tag. A definition name shared by two
        /// tags is therefore handled twice, because every call processes all tags of that name.
        /// </summary>
        public static void punktSetDefaultAttributesAll(ipunktElement ipunktElement, String[] ParameterForTagFields)
        {
            TagElement[] tes = ipunktElement.tagElementeAktuell;

            for (int teNumber = 0; teNumber < tes.Length; teNumber++)
            {
                punktSetDefaultAttributesOneField(ipunktElement, ParameterForTagFields, tes[teNumber].TagDefinitionName);
            }
        }

        /// <summary>
        /// Compares the whole Tagset_Name setting, without splitting on commas, to each tag set
        /// name without regard to case. Returns the first match, or null if none.
        /// </summary>
        public static TagSet getTagSetfromCurrentSettings()
        {
            string tagSetname = SettingsManager.Program.Data.CurrentSettingsProfile.Tagset_Name;

            foreach (TagSet ts in peldabex.ActiveDesignFile.TagSets)
            {
                if (ts.Name.ToUpper() == tagSetname.ToUpper()) return ts;
            }
            return null;
        }

        /// <summary>
        /// Parameters 7 to 18 of an entry, applied to tag elements by
        /// punktSetDefaultAttributesOneField.
        /// </summary>
        public struct ipunktDefaultAttributes
        {
            public tagFieldAttributes fieldAttr;
            public String ft;
            public String th;
            public String tw;
            public Nullable<MsdTextJustification> txj;
            public Double dx;
            public Double dy;
            public Double dz;
            public Double aa;
            public String lv;
            public String co;
            public String wt;
            public String lc;
        }

        /// <summary>
        /// Entries must contain exactly one '='. Others are skipped. When several entries match the
        /// name, the last one wins. Missing trailing parameters get defaults: confirm and standard
        /// true, visible false, numbers 0 and strings empty.
        /// </summary>
        public static ipunktDefaultAttributes getIpunktDefaultAttributes(string tagDefinitionName, string[] tagsets)
        {
            ipunktDefaultAttributes punktDefaults;

            punktDefaults = new ipunktDefaultAttributes();

            foreach (string d in tagsets)
            {
                var zwString = d.Split('=');
                if (zwString.Length != 2) continue;
                if (zwString[0].ToUpper() != tagDefinitionName.ToUpper()) continue;

                punktDefaults.fieldAttr.field = zwString[0];
                var parameter = zwString[1];
                var parameters = parameter.Split(',');
                if (parameters.Length > 0) punktDefaults.fieldAttr.prompt = parameters[0]; else punktDefaults.fieldAttr.prompt = "";
                if (parameters.Length > 1) punktDefaults.fieldAttr.visible = parameters[1].isTrueFalse(); else punktDefaults.fieldAttr.visible = false;
                if (parameters.Length > 2) punktDefaults.fieldAttr.type = parameters[2].cc_ToMsdTagType(); else punktDefaults.fieldAttr.type = null;
                if (parameters.Length > 3) punktDefaults.fieldAttr.varianble = parameters[3]; else punktDefaults.fieldAttr.varianble = "";
                if (parameters.Length > 4) punktDefaults.fieldAttr.confirm = parameters[4].isTrueFalse(); else punktDefaults.fieldAttr.confirm = true;
                if (parameters.Length > 5) punktDefaults.fieldAttr.standard = parameters[5].isTrueFalse(); else punktDefaults.fieldAttr.standard = true;
                if (parameters.Length > 6) punktDefaults.fieldAttr.standardvalue = parameters[6]; else punktDefaults.fieldAttr.standardvalue = "";
                if (parameters.Length > 7) punktDefaults.ft = parameters[7]; else punktDefaults.ft = "";
                if (parameters.Length > 8) punktDefaults.th = parameters[8]; else punktDefaults.th = "";
                if (parameters.Length > 9) punktDefaults.tw = parameters[9]; else punktDefaults.tw = "";
                // A missing parameter 10 still goes through cc_ToMsdTextJustification with an
                // empty string, so txj holds whatever that returns for "".
                if (parameters.Length > 10) punktDefaults.txj = parameters[10].cc_ToMsdTextJustification(); else punktDefaults.txj = "".cc_ToMsdTextJustification();
                if (parameters.Length > 11) punktDefaults.dx = parameters[11].cc_ToDouble(); else punktDefaults.dx = 0;
                if (parameters.Length > 12) punktDefaults.dy = parameters[12].cc_ToDouble(); else punktDefaults.dy = 0;
                if (parameters.Length > 13) punktDefaults.dz = parameters[13].cc_ToDouble(); else punktDefaults.dz = 0;
                if (parameters.Length > 14) punktDefaults.aa = parameters[14].cc_ToDouble(); else punktDefaults.aa = 0;
                if (parameters.Length > 15) punktDefaults.lv = parameters[15]; else punktDefaults.lv = "";
                if (parameters.Length > 16) punktDefaults.co = parameters[16]; else punktDefaults.co = "";
                if (parameters.Length > 17) punktDefaults.wt = parameters[17]; else punktDefaults.wt = "";
                if (parameters.Length > 18) punktDefaults.lc = parameters[18]; else punktDefaults.lc = "";
            }

            return punktDefaults;
        }

        /// <summary>
        /// Rotates about the Z axis and scales around pntFixed, then translates by pntDistance.
        /// Transform3dFromTransform3dTimesTransform3d puts the translation on the left, so it is
        /// applied after the rotation and scale. The angle is in radians, as tagElementRotateTo
        /// supplies it.
        /// </summary>
        public static void elementScaleRotateAndMove(
            Element ele, double dblAngle, Point3d pntFixed,
            Point3d pntDistance, Point3d pntScaleFactors,
            bool withTags = false)
        {
            Application app = zenridex.ComApp;

            Matrix3d rotationMatrix3d;
            Matrix3d scaleMatrix3d;
            Matrix3d returnMatrix3d;

            Transform3d transformation1Transform3d;
            Transform3d transformation2Transform3d;
            Transform3d returnTransform3d;

            rotationMatrix3d = app.Matrix3dFromAxisAndRotationAngle(2, dblAngle);
            //direction cosines of inclination

            scaleMatrix3d = app.Matrix3dFromScaleFactors(pntScaleFactors.X, pntScaleFactors.Y, pntScaleFactors.Z);
            //simple matrix

            returnMatrix3d = app.Matrix3dFromMatrix3dTimesMatrix3d(ref rotationMatrix3d, ref scaleMatrix3d);
            //combination of rotation matrix and scaling

            returnTransform3d = app.Transform3dFromMatrix3dAndFixedPoint3d(ref returnMatrix3d, ref pntFixed);
            //Rotation- and Scale-reference point = insertion point

            transformation1Transform3d = app.Transform3dFromXYZ(pntDistance.X, pntDistance.Y, pntDistance.Z);
            // The combined transform is later passed by ref. The struct copy keeps
            // returnTransform3d itself away from those calls.
            transformation2Transform3d = returnTransform3d;

            returnTransform3d = app.Transform3dFromTransform3dTimesTransform3d(ref transformation1Transform3d, ref transformation2Transform3d);

            ele.Transform(ref returnTransform3d);
            ele.Rewrite();

            if (withTags)
            {
                bool tgHidden = false;

                foreach (TagElement tg in ele.GetTags())
                {
                    // IsHidden is saved before the transform and set again afterwards, so moving a
                    // tag with its parent does not change its visibility.
                    tgHidden = tg.IsHidden;

                    // A fresh copy of the combined transform is taken for each tag, so every tag
                    // gets the same transform as the element.
                    transformation2Transform3d = returnTransform3d;
                    tg.Transform(ref transformation2Transform3d);
                    tg.IsHidden = tgHidden;
                    tg.Rewrite();
                }
            }
        }

        /// <summary>
        /// Scales the element around pntFixed by the three factors and, if asked, its tags with the
        /// same transform while keeping their hidden flags. Factors of 1 leave it unchanged.
        /// </summary>
        public static void elementScale(
            Element ele, Point3d pntFixed,
            Point3d pntScaleFactors,
            bool withTags = false)
        {
            Application app = zenridex.ComApp;

            Matrix3d scaleMatrix3d;
            Transform3d transformation2Transform3d;

            scaleMatrix3d = app.Matrix3dFromScaleFactors(pntScaleFactors.X, pntScaleFactors.Y, pntScaleFactors.Z);
            //simple matrix

            transformation2Transform3d = app.Transform3dFromMatrix3dAndFixedPoint3d(ref scaleMatrix3d, ref pntFixed);
            //Rotation- and Scale-reference point = insertion point

            ele.Transform(ref transformation2Transform3d);
            ele.Rewrite();

            if (withTags)
            {
                bool tgHidden = false;

                foreach (TagElement tg in ele.GetTags())
                {
                    tgHidden = tg.IsHidden;

                    tg.Transform(ref transformation2Transform3d);
                    tg.IsHidden = tgHidden;
                    tg.Rewrite();
                }
            }
        }

        /// <summary>
        /// Rotates the element about the Z axis through pntFixed by dblAngle radians. With
        /// withTags, the same transform goes to each tag and the hidden flag is restored.
        /// </summary>
        public static void elementRotate(Element ele, double dblAngle, Point3d pntFixed, bool withTags = false)
        {
            Application app = zenridex.ComApp;

            Matrix3d rotationMatrix3d;
            Transform3d transformation2Transform3d;

            rotationMatrix3d = app.Matrix3dFromAxisAndRotationAngle(2, dblAngle);
            //direction cosines of inclination

            transformation2Transform3d = app.Transform3dFromMatrix3dAndFixedPoint3d(ref rotationMatrix3d, ref pntFixed);
            //Rotation- and Scale-reference point = insertion point

            ele.Transform(ref transformation2Transform3d);
            ele.Rewrite();

            if (withTags)
            {
                bool tgHidden = false;

                foreach (TagElement tg in ele.GetTags())
                {
                    tgHidden = tg.IsHidden;

                    tg.Transform(ref transformation2Transform3d);
                    tg.IsHidden = tgHidden;
                    tg.Rewrite();
                }
            }
        }

        /// <summary>
        /// Translates the element by pntDistance. With withTags, its tags move by the same vector
        /// and keep their hidden state.
        /// </summary>
        public static void elementMove(Element ele, Point3d pntDistance, bool withTags = false)
        {
            Application app = zenridex.ComApp;

            Transform3d transformation2Transform3d;

            transformation2Transform3d = app.Transform3dFromXYZ(pntDistance.X, pntDistance.Y, pntDistance.Z);

            ele.Transform(ref transformation2Transform3d);
            ele.Rewrite();

            if (withTags)
            {
                bool tgHidden = false;

                foreach (TagElement tg in ele.GetTags())
                {
                    tgHidden = tg.IsHidden;

                    tg.Transform(ref transformation2Transform3d);
                    tg.IsHidden = tgHidden;
                    tg.Rewrite();
                }
            }
        }

        /// <summary>
        /// Sets the tag's absolute rotation to winkel degrees. It first rotates back by the current
        /// angle, then by the new one, both around the tag's origin. For example, a tag at 30°
        /// asked for 90° is turned by -30° and then by +90° (π/2 radians).
        /// </summary>
        public static void tagElementRotateTo(TagElement te, double winkel)
        {
            double phi = winkel / (180.0 / Math.PI);
            Point3d origin = peldabex.Element_Origin(te);

            // 1.Nullsetzen der Winkel
            double rotz = -peldabex.Element_RotZ(te);

            // The comparison is exact, so a current angle that differs only by rounding still
            // causes both rotations.
            if (-rotz != phi)
            {
                if (rotz != 0)
                {
                    elementRotate(te, rotz, origin, false);
                }

                // 2.Setzen des neuen Zeichenwinkel:
                elementRotate(te, phi, origin);
                te.Rewrite();
            }
        }

        public static Point3d TagGetPosition(TagElement tagElement)
        {
            // The tag's placed position is its origin plus its offset.
            return tagElement.Origin.Add(tagElement.Offset);
        }

        public static void tagElementMoveToParent(TagElement tagElement)
        {
            Point3d pointScale = new Point3d { X = 1, Y = 1, Z = 1 };
            // The tag is moved by the negated offset; for example, offset (2,3,0) gives a move of
            // (-2,-3,0). Scale 1 and angle 0 turn elementScaleRotateAndMove into a pure
            // translation.
            Point3d pointDistance = new Point3d { X = -tagElement.Offset.X, Y = -tagElement.Offset.Y, Z = -tagElement.Offset.Z };
            elementScaleRotateAndMove(tagElement, 0, peldabex.Element_Origin(tagElement), pointDistance, pointScale);
            tagElement.Rewrite();
        }

        public static void tagElementMoveToOffset(TagElement tagElement, Point3d pointDistance)
        {
            Point3d pointScale = new Point3d { X = 1, Y = 1, Z = 1 };
            // The move is the target offset minus the current one. For example, target (5,0,0)
            // with current offset (2,3,0) moves the tag by (3,-3,0).
            Point3d pointNewDistance = new Point3d { X = pointDistance.X - tagElement.Offset.X, Y = pointDistance.Y - tagElement.Offset.Y, Z = pointDistance.Z - tagElement.Offset.Z };
            elementScaleRotateAndMove(tagElement, 0, peldabex.Element_Origin(tagElement), pointNewDistance, pointScale);
            tagElement.Rewrite();
        }

        public static void tagElementMoveToAbsolut(TagElement tagElement, Point3d pointAbsolut)
        {
            Point3d pointScale = new Point3d { X = 1, Y = 1, Z = 1 };
            // The move is the absolute target minus the current origin-plus-offset position, the
            // same sum TagGetPosition returns.
            Point3d pointNewDistance = new Point3d { X = pointAbsolut.X - (tagElement.Origin.X + tagElement.Offset.X), Y = pointAbsolut.Y - (tagElement.Origin.Y + tagElement.Offset.Y), Z = pointAbsolut.Z - (tagElement.Origin.Z + tagElement.Offset.Z) };
            elementScaleRotateAndMove(tagElement, 0, peldabex.Element_Origin(tagElement), pointNewDistance, pointScale);
            tagElement.Rewrite();
        }

    }
}
