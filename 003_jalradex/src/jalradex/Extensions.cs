/*
 * Extension methods for MicroStation elements and tags. They read an element's rotation about Z
 * and convert tag data types and text justifications to and from numeric or text codes. Other
 * methods parse true/false strings from settings and format values by the current settings
 * profile. The rest look up tag sets and place or rotate tags at their origin plus offset.
 * ProgramData holds program-wide constants, paths, version text and display colours; ProgramPath,
 * VersionNr, LogFilePath and FormHeadline stay empty until Init has run. formatieren shares state
 * with the settings manager, reading P_Format and Z_NOT_DEF from the current profile on each call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.Interop.MicroStationDGN;
using System.Runtime.InteropServices;
using static calmeno.LicenseManager;
using TagElement = Bentley.Interop.MicroStationDGN.TagElement;
using LineElement = Bentley.Interop.MicroStationDGN.LineElement;
using peldabex.Extensions;
using jalradex.Settings;
using System.Reflection;
using System.Windows.Forms;
using static jalradex.Settings.SettingsManager;
using calmeno.Utilities;

namespace jalradex

{
    #region Extensions

    internal static class Extensions
    {
        /// <summary>
        /// Copies only the 3x3 rotation rows into the upper-left block. The offset row and the last
        /// column are zero, so only the rotation part of the result carries meaning, as AngleAboutZ
        /// uses it.
        /// </summary>
        public static System.Windows.Media.Media3D.Matrix3D AsNETMatrix3d(this Matrix3d m)
        {
            return new System.Windows.Media.Media3D.Matrix3D
            (
                m.RowX.X, m.RowX.Y, m.RowX.Z, 0,
                m.RowY.X, m.RowY.Y, m.RowY.Z, 0,
                m.RowZ.X, m.RowZ.Y, m.RowZ.Z, 0,
                0, 0, 0, 0
            );
        }
        /// <summary>
        /// Gets the angle of the element about the Z axis.
        /// </summary>
        /// <param name="element">The element to get the transformation from.</param>
        /// <returns>The angle about the Z axis, in radians.</returns>
        /// <remarks>All 2D elements exist along the xy plane. To determine the angle of an element on Z would return zero every time.</remarks>
        public static double AngleAboutZ(this Element element)
        {

            // Non-graphical elements have no orientation, so they count as unrotated.
            if (!element.IsGraphical)
                return 0;

            System.Windows.Media.Media3D.Matrix3D res = new System.Windows.Media.Media3D.Matrix3D();

            try
            {

                // Lines have no rotation matrix and are handled directly. Listed types with a
                // Rotation fill res. Any other type leaves res as the default WPF Matrix3D, which
                // is identity, so it ends with an angle of 0.
                switch (element.Type)
                {
                    case MsdElementType.msdElementTypeLine:
                        LineElement le = element.AsLineElement();

                        // Uses the direction from start point to end point, so a line drawn along
                        // +X gives 0.
                        return Math.Atan2(le.EndPoint.Y - le.StartPoint.Y, le.EndPoint.X - le.StartPoint.X);

                    case MsdElementType.msdElementTypeCellHeader:
                        res = element.AsCellElement().Rotation.AsNETMatrix3d();
                        break;
                    case MsdElementType.msdElementTypeText:
                        res = element.AsTextElement().Rotation.AsNETMatrix3d();
                        break;
                    case MsdElementType.msdElementTypeTextNode:
                        res = element.AsTextNodeElement().Rotation.AsNETMatrix3d();
                        break;
                    case MsdElementType.msdElementTypeTag:
                        res = element.AsTagElement().Rotation.AsNETMatrix3d();
                        break;
                    case MsdElementType.msdElementTypeSharedCell:
                        res = element.AsSharedCellElement().Rotation.AsNETMatrix3d();
                        break;
                    case MsdElementType.msdElementTypeCone:
                        res = element.AsConeElement().Rotation.AsNETMatrix3d();

                        break;
                    case MsdElementType.msdElementTypeEllipse:
                        res = ((EllipticalElement)element.AsEllipseElement()).Rotation.AsNETMatrix3d();
                        break;

                }

            }
            catch
            {
                // Any failure while reading the element's rotation gives 0 instead of an
                // exception.
                return 0;
            }
            double dz = Math.Atan2(res.M32, res.M33);
            double dy = -Math.Atan2(res.M31, Math.Sqrt(res.M32 * res.M32 + res.M33 * res.M33));
            double dx = Math.Atan2(res.M21, res.M11);

            // The returned angle is atan2(M21, M11), taken from the first column of the rotation.
            // The identity matrix gives atan2(0, 1) = 0.
            return dx;
        }

        public static long cc_ToLong(this string In)
        {
            // TryParse leaves 0 on failure, so unparsable or null text returns 0. NumberStyles.Any
            // with the invariant culture accepts, for example, "1,234" as 1234.
            long res = 0;

            long.TryParse(In, NumberStyles.Any, CultureInfo.InvariantCulture, out res);

            return res;
        }

        /// <summary>
        /// Maps each tag data type to its single-digit code; cc_ToMsdTagType reverses the mapping.
        /// Types not listed give null.
        /// </summary>
        public static string cc_ToString(this MsdTagType tagtype)
        {
            if (tagtype == MsdTagType.msdTagTypeCharacter)
                return "1";

            if (tagtype == MsdTagType.msdTagTypeBinary)
                return "5";

            if (tagtype == MsdTagType.msdTagTypeDouble)
                return "4";

            if (tagtype == MsdTagType.msdTagTypeLongInteger)
                return "3";

            if (tagtype == MsdTagType.msdTagTypeShortInteger)
                return "2";
            if (tagtype == MsdTagType.msdTagTypeWideCharacter)
                return "6";

            return null;
        }

        public static string cc_ToString(this TagElement tagElement)
        {
            if (tagElement == null)
                return "<null>";

            if (tagElement.Value == null)
                return "<null>";

            return tagElement.Value.ToString();
        }

        /// <summary>
        /// Accepts the digit code or the type name in any letter case, so "3" and "longinteger"
        /// both give LongInteger. Unknown text gives null. tagtype must not be null, because
        /// ToUpper is called on it.
        /// </summary>
        public static MsdTagType? cc_ToMsdTagType(this string tagtype)
        {
            if ((tagtype == "1") || (tagtype.ToUpper() == "CHARACTER"))
                return MsdTagType.msdTagTypeCharacter;

            if ((tagtype == "5") || (tagtype.ToUpper() == "BINARY"))
                return MsdTagType.msdTagTypeBinary;

            if ((tagtype == "4") || (tagtype.ToUpper() == "DOUBLE"))
                return MsdTagType.msdTagTypeDouble;

            if ((tagtype == "3") || (tagtype.ToUpper() == "LONGINTEGER"))
                return MsdTagType.msdTagTypeLongInteger;

            if ((tagtype == "2") || (tagtype.ToUpper() == "SHORTINTEGER"))
                return MsdTagType.msdTagTypeShortInteger;
            if ((tagtype == "6") || (tagtype.ToUpper() == "WIDECHARACTER"))
                return MsdTagType.msdTagTypeWideCharacter;

            return null;
        }

        /// <summary>
        /// Same codes as the string overload; any other number gives null.
        /// </summary>
        public static MsdTagType? cc_ToMsdTagType(this int tagtype)
        {
            if (tagtype == 1)
                return MsdTagType.msdTagTypeCharacter;

            if (tagtype == 5)
                return MsdTagType.msdTagTypeBinary;

            if (tagtype == 4)
                return MsdTagType.msdTagTypeDouble;

            if (tagtype == 3)
                return MsdTagType.msdTagTypeLongInteger;

            if (tagtype == 2)
                return MsdTagType.msdTagTypeShortInteger;
            if (tagtype == 6)
                return MsdTagType.msdTagTypeWideCharacter;

            return null;
        }
        /// <summary>
        /// Enum especially for the Tag-Aligment.
        /// Fort he precision the integer simulated the first "Textstring" 
        /// For the Tagattribute we need "Textjustify"
        /// </summary>
        /// <param name="justification"></param>
        /// <returns></returns>
        public static MsdTextJustification? cc_ToMsdTextJustification(this int justification)
        {
            //0	left,	top
            //1	left,	center
            //2	left,	bottom
            //6	center, top
            //7	center, center
            //8	center, bottom
            //12	right, top
            //13	right, center
            //14	right, bottom

            if (justification == 0)
                return MsdTextJustification.msdTextJustificationLeftTop;

            // The codes follow horizontal × 6 + vertical, with left, center, right as 0, 1, 2 and
            // top, center, bottom as 0, 1, 2. So right-center is 2 × 6 + 1 = 13. Any other value
            // gives null.
            if (justification == 1)
                return MsdTextJustification.msdTextJustificationLeftCenter;

            if (justification == 2)
                return MsdTextJustification.msdTextJustificationLeftBottom;

            if (justification == 6)
                return MsdTextJustification.msdTextJustificationCenterTop;

            if (justification == 7)
                return MsdTextJustification.msdTextJustificationCenterCenter;

            if (justification == 8)
                return MsdTextJustification.msdTextJustificationCenterBottom;

            if (justification == 12)
                return MsdTextJustification.msdTextJustificationRightTop;

            if (justification == 13)
                return MsdTextJustification.msdTextJustificationRightCenter;

            if (justification == 14)
                return MsdTextJustification.msdTextJustificationRightBottom;

            return null;
        }

        /// <summary>
        /// Two letters, horizontal then vertical, in any case, so "rc" gives RightCenter. Other
        /// text gives null, and a null string throws on ToUpper.
        /// </summary>
        public static MsdTextJustification? cc_ToMsdTextJustification(this string justification)
        {
            if (justification.ToUpper() == "LT")
                return MsdTextJustification.msdTextJustificationLeftTop;

            if (justification.ToUpper() == "LC")
                return MsdTextJustification.msdTextJustificationLeftCenter;

            if (justification.ToUpper() == "LB")
                return MsdTextJustification.msdTextJustificationLeftBottom;

            if (justification.ToUpper() == "CT")
                return MsdTextJustification.msdTextJustificationCenterTop;

            if (justification.ToUpper() == "CC")
                return MsdTextJustification.msdTextJustificationCenterCenter;

            if (justification.ToUpper() == "CB")
                return MsdTextJustification.msdTextJustificationCenterBottom;

            if (justification.ToUpper() == "RT")
                return MsdTextJustification.msdTextJustificationRightTop;

            if (justification.ToUpper() == "RC")
                return MsdTextJustification.msdTextJustificationRightCenter;

            if (justification.ToUpper() == "RB")
                return MsdTextJustification.msdTextJustificationRightBottom;

            return null;
        }

        public static bool isTrueFalse(this string iniString)
        {
            // The comparison ignores letter case and accepts English and German words. Any
            // unrecognised text also gives false, so only the listed true words turn a setting on;
            // a null string throws.
            switch (iniString.ToUpper())
            {
                case "FALSE":
                case "FALSCH":
                case "NEIN":
                case "OFF":
                case "0":
                case "":
                    return false;
                case "TRUE":
                case "WAHR":
                case "JA":
                case "ON":
                case "1":
                    return true;
                default:
                    return false;
            }
        }

        public static int CountChars(this string input, char charToCount)
        {
            return input.Count(x => x.Equals(charToCount));
        }

        /// <summary>
        /// Pads every entry with trailing commas until it holds toVal commas, so "a,b" with toVal 3
        /// becomes "a,b,,". Entries that already have toVal or more commas are left unchanged.
        /// </summary>
        public static void ArrayAppendComma(ref string[] section, int toVal)
        {
            for (int i = 0; i < section.Length; i++)
            {
                for (int j = section[i].CountChars(','); j < toVal; j++)
                {
                    section[i] += ",";
                }
            }
        }

        /// <summary>
        /// Formats a value for the tag field named tagFieldName. It picks a format from the
        /// profile's comma-separated P_Format list, rounds to that format's decimal places and
        /// formats the result. Null or empty values give an empty string.
        /// </summary>
        public static String formatieren(this object p, string tagFieldName)
        {
            string[] frm = SettingsManager.Program.Data.CurrentSettingsProfile.P_Format.Split(',');
            if (p == null) return "";
            if (p.ToString() == "") return "";
            if (p.ToString() == "") return "";

            /// if the attribute is Z and this point has no height
            /// then we return with no format to try to erase the generated tag by the format 0.
            double myD = p.ToString().cc_ToDouble() * 1.0;
            // A Z value that matches the profile's "no height" marker, by text or by number, gives
            // an empty string, so no label is written for it.
            if (tagFieldName == "Z" && SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF != "")
            {
                // The marker is compared both as text and, when it parses as a number, by value.
                // The check uses the exact name "Z", while the format switch below also accepts
                // lower case.
                var x = SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF.cc_ToDouble(out bool xOk);
                if (SettingsManager.Program.Data.CurrentSettingsProfile.Z_NOT_DEF == p.ToString() || (xOk && myD == x))
                    return "";
            }

            // frm[0] is the fallback. H and Y use frm[1] and Z and W use frm[2] when the list has
            // that many entries. R and X keep frm[0], and any other field name gets six decimals.
            string myFormat = frm[0];

            /// inittialize with the standard format definition
            switch (tagFieldName.ToUpper())
            {
                case "H"://height
                case "Y"://Y-Coord 
                    if (frm.Length > 1)
                        myFormat = frm[1];
                    break;
                case "Z"://Z-Coord
                case "W"://point description of new points
                    if (frm.Length > 2)
                        myFormat = frm[2];
                    break; //Rechtswert
                case "R":
                    break;
                case "X"://Hochwert
                    break;
                default:
                    myFormat = "0.000000";
                    break;
            }
            // The decimal count is the number of characters after the first '.', so "0.000" gives
            // 3 and a format without a point gives 0.
            int pAfterKomma = 0;
            if (myFormat.Contains('.'))
                pAfterKomma = myFormat.Length - myFormat.IndexOf('.') - 1;
            ///wenn die zahl einen punkt enthält, die nachkommastelle der vorgabe anwenden.
            ///dabei auch runden
            if (p.ToString().Contains('.'))
                myD = p.ToString().cc_ToDouble();
            // For example, p = "12.34567" for field "H" with P_Format "0.00,0.000" selects
            // "0.000". That gives 3 decimals, rounds to 12.346, and formats it with that format.
            myD = Math.Round(myD, pAfterKomma);
            return myD.cc_ToString(myFormat);
        }

        /// <summary>
        /// Names are compared without regard to case, and the first matching tag set is returned.
        /// The result is null when the design file has no tag sets or none matches.
        /// </summary>
        public static TagSet GetTagSet(String TagSetName)
        {
            if (peldabex.Active.DesignFile.TagSets == null)
                return null;
            foreach (TagSet tset in peldabex.Active.DesignFile.TagSets)
                if (tset.Name.ToUpper() == TagSetName.ToUpper())
                    return tset;
            return null;

        }

        public static bool HasTag(this Element elem, string TagSetName, string TagName)
        {
            var tagSet = GetTagSet(TagSetName);
            if (tagSet == null)
                return false;
            if (!elem.HasAnyTags)
                return false;
            // GetTag throws when the element has no such tag, so any exception here means the tag
            // is missing.
            try
            {
                elem.GetTag(tagSet, TagName);
                return true;
            }
            catch
            {
            }
            return false;

        }

        /// <summary>
        /// Component-wise sum, for example (1, 2, 3) + (10, 0, -1) = (11, 2, 2); Sub works the same
        /// way with subtraction.
        /// </summary>
        public static Point3d Add(this Point3d p, Point3d v_asPoint)
        {
            ///Fuer die Feldberechnungen
            /// Nimmt den aktuelle Punkt p und addiert v_asPoint 
            /// Die Funktion wird unter GetPosition benutzt mittels tag-Elementsweise
            p.X = p.X + v_asPoint.X;
            p.Y = p.Y + v_asPoint.Y;
            p.Z = p.Z + v_asPoint.Z;
            return p;
        }
        public static Point3d Sub(this Point3d p, Point3d v_asPoint)
        {
            ///Fuer die Feldberechnungen
            /// Nimmt den aktuellen Punkt p und subtrahiert v_asPoint 
            p.X = p.X - v_asPoint.X;
            p.Y = p.Y - v_asPoint.Y;
            p.Z = p.Z - v_asPoint.Z;
            return p;
        }

        public static Point3d GetPosition(this TagElement tagElement)
        {
            /// gets the actual position of the TagElement.
            /// Which is tag-origin+tag-Offset.
            ///  This is important to get the right Placement for a value.
            return tagElement.Origin.Add(tagElement.Offset);
        }

        public static void SetAngleAboutZ(this TagElement tagElement, double angle)
        {
            // Rotates by the difference between the target and the current angle about the tag's
            // placement point (origin plus offset). A tag at 0.5 rad set to 1.5 rad is rotated by
            // 1.0 rad. Rewrite stores the change.
            var actAngle = tagElement.AngleAboutZ();
            tagElement.RotateAboutZ(tagElement.Origin.Add(tagElement.Offset),
                (-actAngle + angle));

            tagElement.Rewrite();
        }
        public static void SetPosition(this TagElement tagElement, Point3d TagPosition)
        {
            /// Manchmal hatten wir Probleme mit Drehung
            /// Lösung über Tranforamtion
            var TagActPosition = tagElement.Origin.Add(tagElement.Offset);
            // The translation is target minus current placement. A tag placed at (10, 5, 0) moved
            // to (12, 5, 0) is shifted by (2, 0, 0), and the rotation is not touched.
            var trans = peldabex.Active.Application.Transform3dFromXYZ(
                TagPosition.X - TagActPosition.X,
                TagPosition.Y - TagActPosition.Y,
                TagPosition.Z - TagActPosition.Z);
            tagElement.Transform(trans);
            tagElement.Rewrite();
        }

        /// <summary>
        /// Null or empty text gives the same "&lt;null&gt;" marker that cc_ToString uses for a
        /// missing tag value.
        /// </summary>
        public static object valueOrNull(string n)
        {
            if (string.IsNullOrEmpty(n)) return "<null>";

            return n;
        }


    }
    #endregion

    /// <summary>
    /// Program-wide static data with no instances. The constants and initial values are set here,
    /// and Init fills the path, version and headline fields.
    /// </summary>
    internal static class ProgramData
    {
        /// <summary>
        /// Program ID für Microstation ist 8922.
        /// </summary>
        public const int progIDMS = 8922;
        //AutoCAD: 9999
        public const int progIDAC = 9999;
        public static ECADprogram CADProgram;
        #region program constants
        public static string ProgramName = "jalradex";
        public static string ProgramDescription = "Verwaltung von Vermessungspunkten";
        #endregion
        #region log and settings
        //LOGFILE
        public static string LogFilePath = "";
        //LOGFILE
        public static string LogFileName = "";

        public static string SettingsFileName = "";
        public static string UserSettingsFileName = @"$(_USTN_HOMEPREFS)jalradex-$(username).ini";
        /// <summary>
        /// path of this .net asm
        /// </summary>
        public static string ProgramPath = "";
        public static string VersionNr = "";
        public static List<string> StartParameter = new List<string>();

        #endregion
        #region LIC
        public static string LICCompanyName = "for Norvidex";
        public static string LICPCName = "HAL 9000";
        public static string LICDemoEndDate = "12.01.1997";
        public static bool LICIsDemo = false;
        public static string LICfile = "";
        #endregion
        public static string FormHeadline = "";
        public static string HostInfos = "";

        public static System.Drawing.Color color_critical_error = System.Drawing.Color.Red;
        public static System.Drawing.Color color_error = System.Drawing.Color.Red;
        public static System.Drawing.Color color_warning = System.Drawing.Color.FromArgb(255, 180, 120, 20);
        public static System.Drawing.Color color_notify = System.Drawing.Color.Blue;
        public static System.Drawing.Color color_info = System.Drawing.Color.FromArgb(255, 0, 180, 0);
        public static System.Drawing.Color color_data = System.Drawing.Color.Black;
        public static System.Drawing.Color color_background_scales = System.Drawing.Color.FromArgb(255, 100, 255, 100);
        /// <summary>
        /// StartParameter is cleared first, so calling Init again starts from an empty list before
        /// the environment values are rebuilt.
        /// </summary>
        public static void Init()
        {
            StartParameter.Clear();

            #region Create some env values

            // The CodeBase URI is escaped, so UnescapeDataString turns sequences such as "%20"
            // back into spaces before the directory part is taken.
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string s = Uri.UnescapeDataString(uri.Path);
            ProgramPath = Path.GetDirectoryName(s);
            // GetDirectoryName returns null for a root path, which is replaced by an empty string.
            if (ProgramPath == null)
                ProgramPath = "";

            var assInfo = System.Reflection.Assembly.GetExecutingAssembly();
            VersionNr = assInfo.GetName().Version.Major.ToString("D2") + '.' +
                           assInfo.GetName().Version.Minor.ToString("D2") + '.' +
                           assInfo.GetName().Version.Build.ToString("D2") + '.' +
                           assInfo.GetName().Version.Revision.ToString("D2");
            LogFileName = ProgramName + ".log";

            ///the next two lines set up models where a write permission is not given
            LogFilePath = Path.Combine(ProgramPath, LogFileName);
            // The program-directory path is replaced right away: by the MS_TMP variable's parsed
            // value when that variable has a name, otherwise by the system temp path. LogFileName
            // is appended directly, so the variable's value is expected to end with a directory
            // separator, as Path.GetTempPath does.
            if (!string.IsNullOrEmpty(VariableManager.GetVariable("MS_TMP").name))
                LogFilePath = VariableManager.GetVariable("MS_TMP").parsed + LogFileName;
            else
                LogFilePath = Path.GetTempPath() + LogFileName;

            // The "{DIALOGNAME}" text is left in the headline as written.
            FormHeadline = ProgramName + " V " + VersionNr + " - " + ProgramDescription + " ({DIALOGNAME})";
            #endregion
        }
    }
}
