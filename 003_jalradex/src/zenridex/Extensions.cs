/*
 * Extension and helper methods that connect MicroStation interop types with the add-in's
 * string-based settings. The geometry helpers read an element's rotation about Z. For lines they
 * use the endpoints, and for other listed types the rotation matrix. They also move or turn tag
 * elements around their origin plus offset and rewrite them afterwards. The conversion helpers map
 * tag-type and justification codes between strings, integers and enum values, parse numbers with
 * the invariant culture and write decimals with a dot separator. formatieren turns a tag value
 * into display text using the current profile's P_Format and Z_NOT_DEF. GetTagSet, HasTag and
 * HasTagSet find tag sets of the active design file by name, ignoring letter case.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Bentley.Interop.MicroStationDGN;

namespace zenridex {
    static class Extensions {

        /// <summary>
        /// Copies the three rows of the interop rotation matrix into the upper-left 3x3 block of a
        /// WPF Matrix3D and sets every other entry to zero, so only the rotation block is carried
        /// over for AngleAboutZ to read.
        /// </summary>
        public static Matrix3D AsNETMatrix3d(this Matrix3d m) {
            return new Matrix3D(m.RowX.X, m.RowX.Y, m.RowX.Z, 0,
                                m.RowY.X, m.RowY.Y, m.RowY.Z, 0,
                                m.RowZ.X, m.RowZ.Y, m.RowZ.Z, 0,
                                0, 0, 0, 0);
        }


        /// <summary>
        /// Returns the rotation about Z in radians, from -π to π as Math.Atan2 gives it; e.g. a
        /// matrix whose RowX.X is 0.866 and RowY.X is 0.5 gives about 0.5236, which is 30 degrees.
        /// </summary>
        public static double AngleAboutZ(this Element element) {
            // Non-graphical elements report 0 before any cast is tried.
            if (!element.IsGraphical) return 0;

            Matrix3D m = new Matrix3D();
            // If an As...Element cast or a Rotation read fails, the exception is caught below and
            // the result is 0 instead of an error.
            try {
                switch (element.Type) {
                    case MsdElementType.Line:
                        LineElement line = element.AsLineElement();
                        // Direction is measured from start to end point, so a line drawn along +X
                        // gives 0.
                        return Math.Atan2(line.EndPoint.Y - line.StartPoint.Y, line.EndPoint.X - line.StartPoint.X);

                    case MsdElementType.CellHeader:
                        m = AsNETMatrix3d(element.AsCellElement().Rotation);
                        break;
                    case MsdElementType.Text:
                        m = AsNETMatrix3d(element.AsTextElement().Rotation);
                        break;
                    case MsdElementType.TextNode:
                        m = AsNETMatrix3d(element.AsTextNodeElement().Rotation);
                        break;
                    case MsdElementType.Tag:
                        m = AsNETMatrix3d(element.AsTagElement().Rotation);
                        break;
                    case MsdElementType.SharedCell:
                        m = AsNETMatrix3d(element.AsSharedCellElement().Rotation);
                        break;
                    case MsdElementType.Cone:
                        m = AsNETMatrix3d(element.AsConeElement().Rotation);
                        break;
                    case MsdElementType.Ellipse:
                        m = AsNETMatrix3d(element.AsEllipseElement().Rotation);
                        break;
                }
            }
            catch {
                return 0;
            }

            // Reads the angle from the X entries of the second and first rows. Element types not
            // in the switch keep the default identity matrix, so they give Atan2(0, 1) = 0.
            return Math.Atan2(m.M21, m.M11);
        }

        // Konvertierung von String in Ganzzahl
        public static int cc_ToInt(this string In) {
            // Parses with NumberStyles.Any and the invariant culture, so signs, thousands
            // separators, currency symbols and surrounding whitespace are accepted. "12.0" gives
            // 12, while "12.5", null or any other failure leaves 0.
            int returnVal = 0;
            int.TryParse(In, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out returnVal);    //  ohne Kommerstellen
            return returnVal;
        }

        // Konvertierung von String in Ganzzahl(Long)
        public static long cc_ToLong(this string In) {
            // Follows the same parsing rules as cc_ToInt but with the range of long; e.g. "1,000"
            // gives 1000 because of the allowed thousands separator.
            long returnVal = 0;
            long.TryParse(In, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out returnVal);    //  ohne Kommerstellen
            return returnVal;
        }

        // Konvertierung Double in string
        public static string cc_ToString(this double d) {
            // Formats with the current culture and then turns any comma into a dot, so 1.5 under a
            // German culture goes from "1,5" to "1.5".
            string s = d.ToString();
            return s.Replace(',', '.');
        }

        public static string cc_ToString(this double d, string format) {
            // Does the same dot replacement after formatting with the given pattern; any comma
            // group separators the pattern produces become dots as well.
            string s = d.ToString(format);
            return s.Replace(',', '.');
        }

        // TagType
        public static string cc_ToString(this MsdTagType tagtype) {
            // Each tag type maps to the same numeric code that cc_ToMsdTagType accepts, so the two
            // round-trip; any other value gives null.
            if (tagtype == MsdTagType.Character)
                return "1";
            else if (tagtype == MsdTagType.Binary)
                return "5";
            else if (tagtype == MsdTagType.Double)
                return "4";
            else if (tagtype == MsdTagType.LongInteger)
                return "3";
            else if (tagtype == MsdTagType.ShortInteger)
                return "2";
            else if (tagtype == MsdTagType.WideCharacter)
                return "6";
            else
                return null;
        }

        /// <summary>
        /// A missing tag and a tag without a value both give "&lt;null&gt;"; otherwise the value's
        /// own ToString text is returned.
        /// </summary>
        public static string cc_ToString(this TagElement tagElement) {
            if (tagElement == null)
                return "<null>";
            if (tagElement.Value == null)
                return "<null>";
            return tagElement.Value.ToString();
        }

        public static MsdTagType? cc_ToMsdTagType(this string tagtype) {
            // Accepts the numeric code or the type name in any letter case, so "double" and "4"
            // both give Double; unknown text gives null. A null argument throws
            // NullReferenceException at the first ToUpper call.
            if (tagtype == "1" || tagtype.ToUpper() == "CHARACTER")
                return MsdTagType.Character;
            else if (tagtype == "5" || tagtype.ToUpper() == "BINARY")
                return MsdTagType.Binary;
            else if (tagtype == "4" || tagtype.ToUpper() == "DOUBLE")
                return MsdTagType.Double;
            else if (tagtype == "3" || tagtype.ToUpper() == "LONGINTEGER")
                return MsdTagType.LongInteger;
            else if (tagtype == "2" || tagtype.ToUpper() == "SHORTINTEGER")
                return MsdTagType.ShortInteger;
            else if (tagtype == "6" || tagtype.ToUpper() == "WIDECHARACTER")
                return MsdTagType.WideCharacter;
            else
                return null;
        }

        public static MsdTagType? cc_ToMsdTagType(this int tagtype) {
            // This integer form uses the same code table as the string overload; codes outside 1
            // to 6 give null.
            if (tagtype == 1)
                return MsdTagType.Character;
            else if (tagtype == 5)
                return MsdTagType.Binary;
            else if (tagtype == 4)
                return MsdTagType.Double;
            else if (tagtype == 3)
                return MsdTagType.LongInteger;
            else if (tagtype == 2)
                return MsdTagType.ShortInteger;
            else if (tagtype == 6)
                return MsdTagType.WideCharacter;
            else
                return null;
        }

        public static MsdTextJustification? cc_ToMsdTextJustification(this int justification) {
            // Only nine codes are mapped, in blocks of three for left (0-2), center (6-8) and
            // right (12-14), each ordered top, center, bottom; e.g. 7 gives CenterCenter and 3
            // gives null.
            if (justification == 0)
                return MsdTextJustification.LeftTop;
            else if (justification == 1)
                return MsdTextJustification.LeftCenter;
            else if (justification == 2)
                return MsdTextJustification.LeftBottom;

            else if (justification == 6)
                return MsdTextJustification.CenterTop;
            else if (justification == 7)
                return MsdTextJustification.CenterCenter;
            else if (justification == 8)
                return MsdTextJustification.CenterBottom;

            else if (justification == 12)
                return MsdTextJustification.RightTop;
            else if (justification == 13)
                return MsdTextJustification.RightCenter;
            else if (justification == 14)
                return MsdTextJustification.RightBottom;
            else
                return null;
        }

        public static MsdTextJustification? cc_ToMsdTextJustification(this string justification) {
            // The two-letter form takes L, C or R for the horizontal position followed by T, C or
            // B for the vertical one, in any case; "cb" gives CenterBottom and anything else gives
            // null.
            if (justification.ToUpper() == "LT")
                return MsdTextJustification.LeftTop;
            else if (justification.ToUpper() == "LC")
                return MsdTextJustification.LeftCenter;
            else if (justification.ToUpper() == "LB")
                return MsdTextJustification.LeftBottom;

            else if (justification.ToUpper() == "CT")
                return MsdTextJustification.CenterTop;
            else if (justification.ToUpper() == "CC")
                return MsdTextJustification.CenterCenter;
            else if (justification.ToUpper() == "CB")
                return MsdTextJustification.CenterBottom;

            else if (justification.ToUpper() == "RT")
                return MsdTextJustification.RightTop;
            else if (justification.ToUpper() == "RC")
                return MsdTextJustification.RightCenter;
            else if (justification.ToUpper() == "RB")
                return MsdTextJustification.RightBottom;
            else
                return null;
        }

        /// <summary>
        /// Überprüft ob das eingebene Wort in den angegeben Formen den Wert "wahr" repräsentiert
        /// </summary>
        /// <param name="iniString">INI-String</param>
        /// <returns>Wahr (true) oder Falsch (false)</returns>
        public static bool isTrueFalse(string iniString) {
            // Empty text and unknown words both end as false, so only the five listed words (after
            // upper-casing) give true; a null argument throws at ToUpper.
            switch (iniString.ToUpper()) {
                case "":
                case "0":
                case "FALSE":
                case "FALSCH":
                case "NEIN":
                case "OFF":
                    return false;
                case "1":
                case "TRUE":
                case "WAHR":
                case "JA":
                case "ON":
                    return true;
                default:
                    return false;
            }
        }

        public static int CountChars(this string input, char charToCount) {
            // Counts the matches with LINQ; e.g. "a,b,c" with ',' gives 2.
            return input.Where(x => x.Equals(charToCount)).Count();
        }


        /// <summary>
        /// Pads each entry with trailing commas until it holds toVal commas, so a later split on
        /// ',' yields at least toVal + 1 fields. Entries that already have that many are left
        /// alone; e.g. "a,b" with toVal 3 becomes "a,b,,".
        /// </summary>
        public static void ArrayAppendComma(ref string[] section, int toVal) {
            for (int i = 0; i < section.Length; i++) {
                for (int z = CountChars(section[i], ','); z < toVal; z++) {
                    section[i] += ",";
                }
            }
        }

        /// <summary>
        /// Only values whose runtime type is double are formatted. Any other type returns its
        /// ToString text unchanged, and empty text returns "". The format patterns are the
        /// comma-separated entries of the current profile's P_Format.
        /// </summary>
        public static string formatieren(object p, string tagFieldName) {
            string[] sFormat = Settings.SettingsManager.Program.Data.CurrentSettingsProfile.P_Format.Split(',');
            if (p.ToString() == "") {
                return "";
            } else {
                string formatVal;
                double tagval;
                if (p.GetType().Name.ToUpper().ToString() != "DOUBLE") {
                    return p.ToString();
                }
                tagval = cc_allgemein.cc_ToDouble(p.ToString()) * 1;

                // For the Z field, a non-empty Z_NOT_DEF acts as a marker that blanks the output;
                // an empty Z_NOT_DEF turns this check off.
                if (tagFieldName == "Z" && Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF != "") {
                    double z_not_def = cc_allgemein.cc_ToDouble(Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF);
                    // Z equals the "not defined" marker if its text matches Z_NOT_DEF exactly or
                    // its numeric value equals the parsed marker.
                    if (Settings.SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF == p.ToString() || tagval == z_not_def) {
                        return "";
                    }
                }



                // Picks the pattern by upper-cased field name: entry 0 for X and R, entry 1 for H
                // and Y, and entry 2 for Z and W. Each falls back to entry 0 when P_Format has
                // fewer entries, and unknown names use "0.000000".
                switch (tagFieldName.ToUpper()) {
                    case "H":
                    case "Y":
                        formatVal = sFormat[0];
                        if (sFormat.Length > 1)
                            formatVal = sFormat[1];
                        break;
                    case "Z":
                    case "W":
                        formatVal = sFormat[0];
                        if (sFormat.Length > 2)
                            formatVal = sFormat[2];
                        break;
                    case "R":
                        formatVal = sFormat[0];
                        break;
                    case "X":
                        formatVal = sFormat[0];
                        break;
                    default:
                        formatVal = "0.000000";
                        break;
                }

                // rundung counts the characters from the dot to the end, including the dot itself,
                // so "0.000" gives 4. A pattern without a dot gives 0, and Math.Round then rounds
                // half to even, so 2.5 becomes 2.
                int rundung = 0;
                if (formatVal.Contains('.'))
                    rundung = formatVal.Length - formatVal.IndexOf('.');

                if (p.ToString().Contains('.'))
                    tagval = cc_allgemein.cc_ToDouble(p.ToString());

                tagval = Math.Round(tagval, rundung);

                // The result always uses a dot as decimal separator through cc_ToString.
                return tagval.cc_ToString(formatVal);
            }
        }

        /// <summary>
        /// Sachdatensatz nach Name suchen
        /// </summary>
        /// <param name="TagSetName">Sachdatensatz Name</param>
        /// <returns>Sachdatensatz</returns>
        public static TagSet GetTagSet(string TagSetName) {
            // Returns null when the active design file has no tag-set collection or no set
            // matches; names are compared after ToUpper on both sides.
            if (peldabex.ActiveDesignFile.TagSets == null) {
                return null;
            }
            foreach (TagSet t in peldabex.ActiveDesignFile.TagSets) {
                if (t.Name.ToUpper() == TagSetName.ToUpper()) {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Prüfen ob Element mit Tag vorhanden ist
        /// </summary>
        /// <param name="elem">Element</param>
        /// <param name="TagSetName">Sachdatensatz Name</param>
        /// <param name="TagName">Tag Name</param>
        /// <returns>wahr/falsch</returns>
        public static bool HasTag(this Element elem, string TagSetName, string TagName) {
            // Returns true only if the named set exists in the file, the element has tags and
            // GetTag succeeds. An exception from GetTag is how a missing tag is detected, so any
            // failure there gives false.
            TagSet t = GetTagSet(TagSetName);
            if (t == null) {
                return false;
            }
            if (!elem.HasAnyTags) {
                return false;
            }
            try {
                elem.GetTag(t, TagName);
                return true;
            } catch { }
            return false;
        }

        /// <summary>
        /// Prüft ob ein Element aus der zugehörigen Sachdatensatzgruppe ist
        /// </summary>
        /// <param name="elem">Element</param>
        /// <param name="TagSetName">Sachdatensatz Name</param>
        /// <returns>wahr/falsch</returns>
        public static bool HasTagSet(this Element elem, string TagSetName) {
            // Checks that the set exists in the file, then scans the element's tags for one whose
            // set name matches case-insensitively; an exception while enumerating gives false.
            if (GetTagSet(TagSetName) == null) {
                return false;
            }
            if (!elem.HasAnyTags) {
                return false;
            }
            try {
                foreach (TagElement tagElement in elem.GetTags()) {
                    if (tagElement.TagSetName.ToUpper() == TagSetName.ToUpper()) {
                        return true;
                    }
                }
            } catch { }
            return false;
        }

        /// <summary>
        /// Addieren eines Punktes zu einem einem weiteren Punkt
        /// </summary>
        /// <param name="p">Punkt</param>
        /// <param name="v_asPoint">Punkt der addiert wird</param>
        /// <returns>Punkt</returns>
        public static Point3d Add(this Point3d p, Point3d v_asPoint) {
            // Adds the components onto the parameter p and returns it; e.g. (1,2,3) plus (10,0,-1)
            // gives (11,2,2).
            p.X += v_asPoint.X;
            p.Y += v_asPoint.Y;
            p.Z += v_asPoint.Z;
            return p;
        }

        /// <summary>
        /// Subtrahieren eines Punktes mit einem weiteren Punkt
        /// </summary>
        /// <param name="p">Punkt</param>
        /// <param name="v_asPoint">Punkt der subtrahiert wird</param>
        /// <returns>Punkt</returns>
        public static Point3d Sub(this Point3d p, Point3d v_asPoint) {
            // Subtracts each component, p minus v_asPoint; e.g. (5,5,0) minus (2,1,0) gives
            // (3,4,0).
            p.X -= v_asPoint.X;
            p.Y -= v_asPoint.Y;
            p.Z -= v_asPoint.Z;
            return p;
        }

        /// <summary>
        /// Liefert den Lage-Koordinaten (Tagorigin+TagOffset) des Textes
        /// </summary>
        /// <param name="tagElement">Tag-Elemen"</param>
        /// <returns>Lage-Koordinaten</returns>
        public static Point3d GetPosition(this TagElement tagElement) {
            return tagElement.Origin.Add(tagElement.Offset);
        }

        /// <summary>
        /// Ausrichtung (Rotation) des Textes auf gegebenen Winkelwert um die Z-Achse setzen
        /// </summary>
        /// <param name="tagElement">TagElement</param>
        /// <param name="angle">Winkelwert um Z-Achse</param>
        public static void SetAngleAboutZ(this TagElement tagElement, double angle) {
            // Turns by the difference between the target and the current angle around the text
            // position (origin plus offset), so the result is an absolute angle. angle must be in
            // radians to match AngleAboutZ; e.g. current 0.3 and target 1.0 turn by 0.7. Rewrite
            // stores the change.
            double ang = tagElement.AngleAboutZ();
            tagElement.RotateAboutZ(tagElement.Origin.Add(tagElement.Offset), -ang + angle);
            tagElement.Rewrite();
        }

        /// <summary>
        /// Position des Textes neu setzen
        /// </summary>
        /// <param name="tagElement">TagElement</param>
        /// <param name="TagPosition">Neue Position</param>
        public static void SetPosition(this TagElement tagElement, Point3d TagPosition) {
            Point3d p1 = tagElement.Origin.Add(tagElement.Offset);
            // Translates by the vector from the current text position (origin plus offset) to
            // TagPosition; e.g. position (10,5,0) and target (12,5,0) shift by (2,0,0). Rewrite
            // then stores the element.
            Transform3d trans = peldabex.ActiveApplication.Transform3dFromXYZ(TagPosition.X - p1.X, TagPosition.Y - p1.Y, TagPosition.Z - p1.Z);
            tagElement.Transform(trans);
            tagElement.Rewrite();
        }

        public static object valueOrNull(string n) {
            // Null or empty strings become "<null>", the same text cc_ToString gives for a missing
            // tag value.
            return String.IsNullOrEmpty(n) ? "<null>" : n;
        }
    }
}
