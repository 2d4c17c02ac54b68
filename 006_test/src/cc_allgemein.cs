/*
 * Static helpers for MicroStation geometry, text and property values, plus two small Windows Forms
 * helpers. The point and double formatters chain down to cc_ToString(double) or
 * cc_ToString(double, format), which replace commas with dots so that output uses a dot as decimal
 * mark in any culture. The string parsers use TryParse and return 0 instead of throwing on bad
 * text; cc_ToBool returns false for anything it does not recognise. The class holds no mutable
 * state: its fields are readonly marker strings, two of them read from the localisation class when
 * the type is initialised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;
using BCOM = Bentley.Interop.MicroStationDGN;
using BMI = Bentley.MicroStation.InteropServices;
using Bentley.GeometryNET;

public static class cc_allgemein
{
    /// <summary>
    /// Used by cc_AttrBy_2Int, which compares it against the upper-cased input, so a match depends
    /// on the case of the localised text.
    /// </summary>
    public static readonly string BYLEVEL = peldabex_intern.Localisation.BYLEVEL;
    public static readonly string BYCELL = peldabex_intern.Localisation.BYCELL;
    public static readonly string BGCOLOR = "255 [BG]"; 
    /// <summary>
    /// Marker strings kept in one place so callers compare against the same text.
    /// </summary>
    public static readonly string DBNULL = "<null>";
    public static readonly string NOTEMPLATE = "NONE";
    public static readonly string NOTAGS = "NONE";
    public static readonly string NOHATCHANGLE = "NONE";
    public static readonly string NOHATCHSPACE = "NONE";
    
    #region  ToString-erweiterungen
    public static string cc_ToString(this DPoint3d p)
    {
        // An empty format gives the same output as double.ToString() with no format, so the
        // delimiter overloads cover every case.
        return p.cc_ToString("");
    }

    public static string cc_ToString(this BCOM.Point3d p)
    {
        return p.cc_ToString("");
    }

    public static string cc_ToString(this BCOM.Point3d p, string Format)
    {
        return p.cc_ToString(Format, ",");
    }

    public static string cc_ToString(this DPoint3d p, string Format)
    {
        return p.cc_ToString(Format, ",");
    }

    /// <summary>
    /// Example: (1.5, 2, 0) on a German-culture system gives "1.5,2,0", because each coordinate's
    /// comma is replaced before the delimiters are added.
    /// </summary>
    public static string cc_ToString(this DPoint3d p, string Format, string Delimiter)
    {
        return p.X.cc_ToString(Format) + Delimiter + p.Y.cc_ToString(Format) + Delimiter + p.Z.cc_ToString(Format);
    }

    /// <summary>
    /// Each axis gets its own format, e.g. "0.00", "0.00", "0" gives "1.50,2.00,0".
    /// </summary>
    public static string cc_ToString(this DPoint3d p, string FormatX, string FormatY, string FormatZ, string Delimiter)
    {
        return p.X.cc_ToString(FormatX) + Delimiter + p.Y.cc_ToString(FormatY) + Delimiter + p.Z.cc_ToString(FormatZ);
    }

    public static string cc_ToString(this BCOM.Point3d p, string Format, string Delimiter)
    {
        return p.X.cc_ToString(Format) + Delimiter + p.Y.cc_ToString(Format) + Delimiter + p.Z.cc_ToString(Format);
    }

    public static string cc_ToString(this BCOM.Point3d p, string FormatX, string FormatY, string FormatZ, string Delimiter)
    {
        return p.X.cc_ToString(FormatX) + Delimiter + p.Y.cc_ToString(FormatY) + Delimiter + p.Z.cc_ToString(FormatZ);
    }

    /// <summary>
    /// Maps the nine justifications to two-letter codes (horizontal letter, then vertical letter);
    /// any other value gives an empty string.
    /// </summary>
    public static string cc_ToString(this BCOM.MsdTextJustification justification)
    {
        switch (justification)
        {
            case BCOM.MsdTextJustification.MsdTextJustificationCenterBottom:
                return "CB";
            case BCOM.MsdTextJustification.MsdTextJustificationCenterCenter:
                return "CC";
            case BCOM.MsdTextJustification.MsdTextJustificationCenterTop:
                return "CT";
            case BCOM.MsdTextJustification.MsdTextJustificationLeftBottom:
                return "LB";
            case BCOM.MsdTextJustification.MsdTextJustificationLeftCenter:
                return "LC";
            case BCOM.MsdTextJustification.MsdTextJustificationLeftTop:
                return "LT";
            case BCOM.MsdTextJustification.MsdTextJustificationRightBottom:
                return "RB";
            case BCOM.MsdTextJustification.MsdTextJustificationRightCenter:
                return "RC";
            case BCOM.MsdTextJustification.MsdTextJustificationRightTop:
                return "RT";
            default:
                return "";
        }
    }

    /// <summary>
    /// The German texts follow the same horizontal-then-vertical order; when german is false the
    /// call falls back to the two-letter codes.
    /// </summary>
    public static string cc_ToString(this BCOM.MsdTextJustification justification, bool german)
    {
        if (german)
        {
            switch (justification)
            {
                case BCOM.MsdTextJustification.MsdTextJustificationCenterBottom:
                    return "mitte unten";
                case BCOM.MsdTextJustification.MsdTextJustificationCenterCenter:
                    return "mitte mitte";
                case BCOM.MsdTextJustification.MsdTextJustificationCenterTop:
                    return "mitte oben";
                case BCOM.MsdTextJustification.MsdTextJustificationLeftBottom:
                    return "links unten";
                case BCOM.MsdTextJustification.MsdTextJustificationLeftCenter:
                    return "links mitte";
                case BCOM.MsdTextJustification.MsdTextJustificationLeftTop:
                    return "links oben";
                case BCOM.MsdTextJustification.MsdTextJustificationRightBottom:
                    return "rechts unten";
                case BCOM.MsdTextJustification.MsdTextJustificationRightCenter:
                    return "rechts mitte";
                case BCOM.MsdTextJustification.MsdTextJustificationRightTop:
                    return "rechts oben";
                default:
                    return "";
            }
        }
        else
        {
            return cc_ToString(justification);
        }
    }

    /// <summary>
    /// String and Character tags both give "Character", so the text cannot tell them apart; unknown
    /// values give "None".
    /// </summary>
    public static string cc_ToString(this BCOM.MsdTagType TagTypeBIM)
    {
        switch (TagTypeBIM)
        {
            case BCOM.MsdTagType.MsdTagTypeBinary:
                return "Binary";
            case BCOM.MsdTagType.MsdTagTypeCharacter:
                return "Character";
            case BCOM.MsdTagType.MsdTagTypeDouble:
                return "Double";
            case BCOM.MsdTagType.MsdTagTypeInt32:
                return "Int32";
            case BCOM.MsdTagType.MsdTagTypeInt16:
                return "Int16";
            case BCOM.MsdTagType.MsdTagTypeString:
                return "Character";
            default:
                return "None";
        }
    }

    /// <summary>
    /// Same names as the interop overload, so tag types from either API produce matching text.
    /// </summary>
    public static string cc_ToString(this Bentley.DgnPlatformNET.TagType TagType)
    {
        switch (TagType)
        {
            case Bentley.DgnPlatformNET.TagType.Binary:
                return "Binary";
            case Bentley.DgnPlatformNET.TagType.Character:
                return "Character";
            case Bentley.DgnPlatformNET.TagType.Double:
                return "Double";
            case Bentley.DgnPlatformNET.TagType.Int32:
                return "Int32";
            case Bentley.DgnPlatformNET.TagType.Int16:
                return "Int16";
            case Bentley.DgnPlatformNET.TagType.None:
                return "None";
            default:
                return "None";
        }
    }
    #endregion

    /// <summary>
    /// Linear scan with exact double equality and no tolerance; it stops at the first point whose
    /// X, Y and Z all match, and an empty list gives false.
    /// </summary>
    public static bool Point_isInList(List<DPoint3d> list, DPoint3d totest)
    {
        bool isIN = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].X == totest.X)
            {
                if (list[i].Y == totest.Y)
                {
                    if (list[i].Z == totest.Z)
                    {
                        isIN = true;
                        break;
                    }
                }
            }

        }
        return isIN;
    }
    /// <summary>
    /// Builds "XY=x,y,z" text with dot decimals, e.g. (10, 20.5, 0) gives "XY=10,20.5,0".
    /// </summary>
    public static string cc_AsKeyIn(this DPoint3d p)
    { return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString() + "," + p.Z.cc_ToString(); }
    /// <summary>
    /// Not an extension method, unlike the 3D version, so it must be called as
    /// cc_allgemein.cc_AsKeyIn(p).
    /// </summary>
    public static string cc_AsKeyIn(DPoint2d p)
    { return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString(); }
    /// <summary>
    /// Exact equality on all axes; the non-short-circuit &amp; gives the same result as &amp;&amp;
    /// here, because every operand is a plain comparison.
    /// </summary>
    public static bool Points_Compare(this DPoint3d p1, DPoint3d p2)
    {
        if ((p1.X == p2.X) & (p1.Y == p2.Y) & (p1.Z == p2.Z))
            return true;
        else
            return false;
    }
    public static bool Points_Compare(this DPoint2d p1, DPoint2d p2)
    {
        if ((p1.X == p2.X) & (p1.Y == p2.Y))
            return true;
        else
            return false;
    }
    public static bool Points_Compare3double(double p1x, double p1y, double p1z, double p2x, double p2y, double p2z)
    {
        if ((p1x == p2x) & (p1y == p2y) & (p1z == p2z))
            return true;
        else
            return false;
    }

    #region Wildcard-Erkennung
    /// <summary>
    /// Regex.Escape escapes ?, * and #, so the replacements turn the escaped forms back into
    /// wildcards: ? matches one character, * any run, # one digit. Example: "A?_*#" becomes
    /// "^A._.*\d$"; the anchors force a match of the whole text.
    /// </summary>
    public static string WildCardToRegular(string value)
    {
        return "^" + Regex.Escape(value)
                          .Replace("\\?", ".")
                          .Replace("\\*", ".*")
                          .Replace("\\#", "\\d")
         + "$";
    }
    #endregion Wildcard-Erkennung


    #region To-int/to-double/to-string-erweiterungen für Strings

    /// <summary>
    /// Commas become dots before an invariant parse, so "1,5" and "1.5" both give 1.5. Unparsable
    /// text gives 0, because TryParse sets the out value to 0 on failure; a null input throws on
    /// Replace.
    /// </summary>
    public static double cc_ToDouble(this string In)
    {        
        double d = 0;
        double.TryParse(In.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d);
        return d;
    }

    /// <summary>
    /// Upper-cases the input and accepts TRUE, 1, ON, WAHR or JA; any other text, including an
    /// empty string, gives false.
    /// </summary>
    public static bool cc_ToBool(this string In)
    {
        string In2 = In.ToUpper();
        if (In2 == "TRUE" ||
            In2 == "1" ||
            In2 == "ON" ||
            In2 == "WAHR" ||
            In2 == "JA"
            )
            return true;
        else
            return false;
    }

    /// <summary>
    /// Checks only the ASCII digits 0 to 9, so signs, spaces and decimal marks give false; an empty
    /// string gives true because the loop never runs.
    /// </summary>
    public static bool IsNumbersOnly(String Wert)
    {

        string numbers = "0123456789";

        for (int i = 0; i < Wert.Length; i++)
        {
            if (!(numbers.Contains(Wert.Substring(i, 1))))
            {
                return false;
            }

        }
        return true;
    }
    /// <summary>
    /// Gebe die erste Ziffernfolge im String zurück
    /// </summary>
    public static string GetNumbersInString(String Wert)
    {

        // Collects digits until the first non-digit that follows them. Example: "AB12C34" gives
        // "12", and a string with no digits gives "".
        string numbers = "0123456789";
        string number2 = "";
        for (int i = 0; i < Wert.Length; i++)
        {
            if (numbers.Contains(Wert.Substring(i, 1)))
            {
                number2 = number2 + Wert.Substring(i, 1);
            }
            else
            {
                if (number2.Length > 0)
                    break;
            }
        }
        return number2;
    }

    /// <summary>
    /// First parses the number: with NumberStyles.Any, "3" and "3,0" give 3, while "3.5" fails and
    /// gives 0. The keyword checks then override it: a level keyword gives -1 and a cell or block
    /// keyword gives -2.
    /// </summary>
    public static int cc_AttrBy_2Int(this string input)
    {
        int v = 0;
        int.TryParse(input.Replace(',', '.'),NumberStyles.Any, CultureInfo.InvariantCulture, out v);
        if (input.ToUpper().Contains(BYLEVEL))
            v = -1;
        if (input.ToUpper().Contains("BYLAYER"))
            v = -1;
        if (input.ToUpper().Contains("BYLEVEL"))
            v = -1;
        if (input.ToUpper().Contains("BY LAYER"))
            v = -1;
        if (input.ToUpper().Contains("BY LEVEL"))
            v = -1;
        if (input.ToUpper().Contains("NACH EBENE"))
            v = -1;
        if (input.ToUpper().Contains("NACH LAYER"))
            v = -1;


        // These checks run after the level checks, so text that contains both kinds of keyword
        // ends as -2.
        if (input.ToUpper().Contains(BYCELL))
            v = -2;
        if (input.ToUpper().Contains("BYCELL"))
            v = -2;
        if (input.ToUpper().Contains("BY CELL"))
            v = -2;
        if (input.ToUpper().Contains("BY BLOCK"))
            v = -2;
        if (input.ToUpper().Contains("NACH ZELLE"))
            v = -2;
        if (input.ToUpper().Contains("NACH BLOCK"))
            v = -2;
        return v;
    }

    /// <summary>
    /// Unlike cc_AttrBy_2Int, commas are not replaced; NumberStyles.Any reads them as thousands
    /// separators, so "1,000" gives 1000, and bad text gives 0.
    /// </summary>
    public static int cc_ToInt(this string In)
    {
        int I = 0;
        int.TryParse(In,NumberStyles.Any, CultureInfo.InvariantCulture, out I);
        return I;
    }

    public static long cc_ToLong(this string In)
    {
        long L = 0;
        long.TryParse(In,NumberStyles.Any, CultureInfo.InvariantCulture, out L);
        return L;
    }

    /// <summary>
    /// Uses the current culture, then swaps the comma for a dot, so 1234.5 shows as "1234.5" on a
    /// German system.
    /// </summary>
    public static string cc_ToString(this double d)
    {
        return d.ToString().Replace(',', '.');
    }

    /// <summary>
    /// Adds a half turn, not a full turn, while the value is negative, so negative angles end in
    /// the range 0 to one half turn. Example: -30 degrees with isRad false gives 150; values that
    /// are already positive are returned unchanged.
    /// </summary>
    public static double cc_ToPositiveAngle(this double d, bool isRad = true)
    {
        double a = d;
        while (a < 0)
        {
            if (isRad) a += Math.PI;
            else a += 180.0;
        }
        return a;


    }


    /// <summary>
    /// A null value gives an empty string rather than "0".
    /// </summary>
    public static string cc_ToString(this double? d)
    {
        if (d.HasValue)
        {
            return d.Value.cc_ToString();
        }
        else
            return "";
    }

    /// <summary>
    /// Builds display text for an EC property value, chosen by its access string; with withName the
    /// text starts with "Name=".
    /// </summary>
    public static string cc_ToString(this Bentley.ECObjects.Instance.IECPropertyValue property, bool withName, bool withUnit = false)
    {
        string STR = "";
        if (withName)
            STR = STR + property.AccessString + "=";
        string Unit = "";
        double d = 0.0;

        switch (property.AccessString)
        {
            case "TotalLength":
            case "HatchSpace2":
            case "Area":
            case "EnclosedArea":
            case "Perimeter":
            case "HatchSpace":
            case "Height":
            case "Width":
                // Length-like values go through To_MasterUnit once; the two area properties go
                // through it a second time, since an area carries the unit twice.
                d = property.DoubleValue.To_MasterUnit();
                if (property.AccessString == "Area")
                    d = d.To_MasterUnit();
                if (property.AccessString == "EnclosedArea")
                    d = d.To_MasterUnit();

                if (withUnit)
                {
                    Unit = peldabex.Model_GetMasterUnit().Label;
                    // Any access string containing "Area" gets a squared unit, matching the double
                    // conversion above.
                    if (property.AccessString.Contains("Area"))
                        Unit = Unit + "²";
                }
                STR = STR + d.cc_ToString() + Unit;
                return STR;
            case "HatchOrigin":
            case "RangeHigh":
            case "UserOrigin":
            case "Origin":
            case "RangeLow":
                // The stored text is a comma-separated list of coordinates; each part is parsed,
                // converted and then gets the unit label, so with units every coordinate carries
                // its own label.
                var arrP = (property.StringValue.Split(','));
                if (withUnit)
                    Unit = peldabex.Model_GetMasterUnit().Label;
                for (int i = 0; i < arrP.Length; i++)
                {
                    arrP[i] = arrP[i].cc_ToDouble().To_MasterUnit().cc_ToString() + Unit;
                }
                STR = STR + string.Join(",", arrP);
                return STR;
            case "HatchAngle2":
            case "RotationX":
            case "RotationY":
            case "RotationZ":
            case "HatchAngle":
            case "SlantAngle":
            case "RotationAngle":
                // Converts radians to degrees, e.g. a stored value of π/2 gives "90", or "90°"
                // with withUnit.
                d = property.DoubleValue * 180.0 / Math.PI;
                if (withUnit)
                {
                    Unit = "°";
                }
                STR = STR + d.cc_ToString() + Unit;
                return STR;
            // These named properties, like any other unlisted one, are shown as their raw
            // StringValue.
            case "Groups":
            case "Links":
            case "Segments":
            case "LineStyleParams":
            case "MaterialProjectionParameters":
            case "DwgCustomObjectPropertyList":
            default:
                return STR + property.StringValue;
        }
    }

    /// <summary>
    /// The format is applied under the current culture before commas become dots, e.g. 2.5 with
    /// "0.00" gives "2.50".
    /// </summary>
    public static string cc_ToString(this double d, string format)
    {
        return d.ToString(format).Replace(',', '.');
    }

    public static string cc_ToString(this double? d, string format)
    {
        if (d.HasValue)
        {
            return d.Value.cc_ToString(format);
        }
        else
            return "";
    }

    #endregion

    #region FileDialog
    /// <summary>
    /// Filter text alternates description and pattern ("Text|*.txt|All|*.*"), so the patterns sit
    /// at odd indexes. FilterIndex is 1-based: a match at index 3 gives 1 + 2/2 = 2. Only an exact
    /// pattern such as "*.txt" matches, and with no match FilterIndex is left as it was.
    /// </summary>
    public static void UseDefaultExtAsFilterIndex(FileDialog dialog)
    {
        if (dialog.DefaultExt == "") return;
        string defExt = "*." + dialog.DefaultExt;
        string[] Filterstrings = dialog.Filter.Split('|');
        for (int i = 1; i < Filterstrings.Length; i += 2)
        {
            if (Filterstrings[i] == defExt)
            {
                dialog.FilterIndex = 1 + (i - 1) / 2;
                return;
            }
        }
    }
    #endregion FileDialog

    /// <summary>
    /// Shows a modal prompt with a text box prefilled from value and returns the button the user
    /// chose.
    /// </summary>
    public static DialogResult InputBox2(string title, string promptText, ref string value)
    {
        Form form = new Form();
        Label label = new Label();
        TextBox textBox = new TextBox();
        Button buttonOk = new Button();
        Button buttonCancel = new Button();

        form.Text = title;
        label.Text = promptText;
        textBox.Text = value;

        buttonOk.Text = "OK";
        buttonCancel.Text = "Cancel";
        buttonOk.DialogResult = DialogResult.OK;
        buttonCancel.DialogResult = DialogResult.Cancel;

        label.SetBounds(9, 20, 372, 13);
        textBox.SetBounds(12, 36, 372, 20);
        buttonOk.SetBounds(228, 72, 75, 23);
        buttonCancel.SetBounds(309, 72, 75, 23);

        label.AutoSize = true;
        textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

        form.ClientSize = new Size(396, 107);
        form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
        // The label is auto-sized, so its Right edge reflects the prompt text; the form grows to
        // fit it but stays at least 300 wide.
        form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
        form.FormBorderStyle = FormBorderStyle.FixedDialog;
        form.StartPosition = FormStartPosition.CenterScreen;
        form.MinimizeBox = false;
        form.MaximizeBox = false;
        // Enter triggers OK and Escape triggers Cancel through these button assignments.
        form.AcceptButton = buttonOk;
        form.CancelButton = buttonCancel;

        DialogResult dialogResult = form.ShowDialog();
        // The text box content is copied back whichever button closed the dialog, so callers must
        // check the returned result before using value.
        value = textBox.Text;
        return dialogResult;
    }

}
