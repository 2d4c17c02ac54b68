/*
 * Collects static helpers and extension methods for MicroStation work: invariant-culture number
 * and point text, conversion of coordinates from storage units to master units, reading and
 * creating text styles, moving, rotating and outlining cells, converting between colour text,
 * integer colour values and System.Drawing colours, level transparency and display priority, and
 * number formatting by dimension accuracy. Most methods take no model or file argument and instead
 * reach the active application, model, design file or settings through members of peldabex, so
 * they need a session with an open design file. The colour helpers build on one another: the table
 * lookup converts every entry with the integer converters before indexing into the result.
 */
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.DgnPlatformNET.Elements;
using Bentley.MstnPlatformNET;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using static peldabex;
using static peldabex.cc_allgemein;
using static peldabex.Enums;
using Bentley.GeometryNET.Cad.Extensions;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.ECObjects;
using Bentley.ECObjects.XML;
using Bentley.ECObjects.Schema;
using Bentley.DgnPlatformNET.DgnEC;
using static peldabex.cc_checkreport;

public static partial class peldabex
{
    public static string InputBox(string Prompt, string Title, string Default)
    {
        // Shows the Visual Basic modal input dialog and returns the typed text; when the user
        // cancels, the result is an empty string.
        return Interaction.InputBox(Prompt, Title, Default);
    }
    public static Image SetOpacity(Image original, float opacity)
    {

        // The new bitmap has the source's size, and the whole source is drawn into it, so the only
        // change is the alpha scaling.
        Bitmap bmp = new Bitmap(original.Width, original.Height);
        Graphics g = Graphics.FromImage(bmp);

        // Create a color matrix and set the opacity in the appropriate
        // element of the matrix.
        ColorMatrix colourMatrix = new ColorMatrix();
        // A new ColorMatrix starts as identity, and Matrix33 scales the alpha channel, so 0.5
        // halves every pixel's alpha and 1 leaves it as it was.
        colourMatrix.Matrix33 = opacity;

        // Create an ImageAttributes to hold the color matrix information.
        ImageAttributes image_attributes = new ImageAttributes();

        // Associate the color matrix with the attributes.
        image_attributes.SetColorMatrix(colourMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

        // Draw the original with the attribute object.
        g.DrawImage(original,
            new Rectangle(0, 0, bmp.Width, bmp.Height),
            0, 0, original.Width, original.Height,
            GraphicsUnit.Pixel,
            image_attributes);

        // Free resources.
        g.Dispose();

        return bmp;
    }
    /// <summary>
    /// InvariantCulture already writes a point as the decimal separator; the Replace then turns any
    /// comma left in the formatted text into a point as well.
    /// </summary>
    public static string DoubleAsString(double d, string Format)
    {
        //Anzeige des Double mit Punkt statt Komma
        return d.ToString(Format, CultureInfo.InvariantCulture).Replace(",", ".");
    }
    public static DPoint3d To_MasterUnit(this DPoint3d pkt)
    {
        // Shortcut that divides by the scale of peldabex.ActiveModel.
        return To_MasterUnit(pkt, peldabex.ActiveModel);
    }
    public static DPoint3d To_MasterUnit(this DPoint3d pkt, DgnModel Model)
    {
        //wandelt koordinate in masterUnit um
        double multiplier = Model.GetModelInfo().UorPerMaster;

        // Copying the struct first keeps every other member of the point, and the division then
        // scales each axis by the same factor; with 10000 storage units per master unit, X = 25000
        // becomes 2.5.
        DPoint3d res = pkt;
        res.X = pkt.X / multiplier;
        res.Y = pkt.Y / multiplier;
        res.Z = pkt.Z / multiplier;
        return res;
    }

    public static DPoint3d Point_fromDouble(double x, double y, double z)
    {
        return new DPoint3d() { X = x, Y = y, Z = z };
    }

    public static DPoint2d Point2d_fromDouble(double x, double y)
    {
        return new DPoint2d() { X = x, Y = y };
    }

    public static string Point(DPoint3d p, string Format)
    {
        string x = DoubleAsString(p.X, Format);
        string y = DoubleAsString(p.Y, Format);
        string z = DoubleAsString(p.Z, Format);
        // The parts are joined with " ,", so (1, 2, 3) with format "0.0" becomes "1.0 ,2.0 ,3.0".
        return x + " ," + y + " ," + z;
    }


    /// <summary>
    /// Couples a file path with free text; the one-argument constructor sets Info to an empty
    /// string rather than null.
    /// </summary>
    public class FilePathInfo
    {
        public string FullName = null;
        public string Info = null;
        public FilePathInfo(string filePath)
        {
            FullName = filePath;
            Info = "";
        }
        public FilePathInfo(string filePath, string info)
        {
            FullName = filePath;
            Info = info;
        }
        public override string ToString()
        {
            // The text form is the path alone, without Info.
            return FullName.ToString();
        }
    }

    /// <summary>
    /// Single bits from 1 to 8 plus 32 can be combined: Visible 7 is Normal|Sheet|Drawing,
    /// DWGcompatible 3 is Normal|Sheet, and All 15 covers the four lowest bits but not Default
    /// (32).
    /// </summary>
    public enum includeDgnModelType : int
    {
        Normal = 1,
        Sheet = 2,
        Drawing = 4,
        DgnComponentDefinition = 8,
        Default = 32,
        Visible = 7,
        DWGcompatible = 3,
        All = 15,
    }


    /// <summary>
    /// get the property value of TextStyle
    /// </summary>
    /// <param name="TextStyleName">name srt.i TextStyle</param>
    /// <param name="prop">Enum bezeigt welche name srt porperty</param>
    public static string TextStyle_Property(string TextStyleName, TextStyleProperty prop)
    {
        DgnModel model = Session.Instance.GetActiveDgnModel();
        DgnFile dgnFile = Session.Instance.GetActiveDgnFile();

        // The lookup runs against the active file, so a style that is missing from that file makes
        // the method return an empty string.
        DgnTextStyle textStyle = DgnTextStyle.GetByName(TextStyleName, dgnFile);
        if (textStyle == null)
        {
            return "";
        }

        textStyle.GetFontProperty(prop);

        //BE CAREFUL! When querying a property one must know the right data type
        DPoint2d dataPoint2d = new DPoint2d();
        double dataDouble = 0;
        bool dataBool = false;
        uint dataInt = 0;

        // The typed overloads are tried in a fixed order (double, bool, 2D point, unsigned int),
        // and the first one that reports Success gives the returned text, so the order decides
        // which representation a property is read as.
        if (textStyle.GetProperty(prop, out dataDouble) == BentleyStatus.Success)
        {
            return dataDouble.ToString();
        }

        else if (textStyle.GetProperty(prop, out dataBool) == BentleyStatus.Success)
        {
            return dataBool.ToString();
        }

        else if (textStyle.GetProperty(prop, out dataPoint2d) == BentleyStatus.Success)
        {
            // The 2D point is cast to a 3D point and then formatted with at most two decimals,
            // keeping at least one.
            return cc_allgemein.cc_ToString((DPoint3d)dataPoint2d, "#.0#");
        }

        else if (textStyle.GetProperty(prop, out dataInt) == BentleyStatus.Success)
        {
            return dataInt.ToString();
        }

        else
        {
            // None of the four types matched the property, so the result is the same empty string
            // as for a missing style.
            return "";
        }
    }


    /// <summary>
    /// Gibt die übersetzte bedeutung von MsdTextJustification.
    /// </summary>
    private static string TextJustificationStringGerman(MsdTextJustification justification)
    {
        // Each of the nine justifications maps to German text, horizontal position first (links,
        // mitte, rechts) and vertical second (oben, mitte, unten); any other value yields an empty
        // string.
        switch (justification)
        {

            case MsdTextJustification.msdTextJustificationCenterBottom: return "mitte unten";
            case MsdTextJustification.msdTextJustificationCenterCenter: return "mitte mitte";
            case MsdTextJustification.msdTextJustificationCenterTop: return "mitte oben";

            case MsdTextJustification.msdTextJustificationLeftBottom: return "links unten";
            case MsdTextJustification.msdTextJustificationLeftCenter: return "links mitte";
            case MsdTextJustification.msdTextJustificationLeftTop: return "links oben";

            case MsdTextJustification.msdTextJustificationRightBottom: return "rechts unten";
            case MsdTextJustification.msdTextJustificationRightCenter: return "rechts mitte";
            case MsdTextJustification.msdTextJustificationRightTop: return "rechts oben";
            default: return "";
        }
    }

    /// <summary>
    /// Create a new TextStyleName in the DesignFlie if these no exist.
    /// </summary>
    /// <param name="TextStyleName">A name to TextStyle.</param>
    /// <returns>instance of DgnTextStyle</returns>
    public static DgnTextStyle Create_TextStyle(string TextStyleName)
    {
        DgnFile dgnFile = peldabex.ActiveDgnFile;
        DgnTextStyle textStyle = DgnTextStyle.GetByName(TextStyleName, dgnFile);

        // An existing style is returned as it is, and its width and height are not reset to the
        // active values.
        if (textStyle == null)
        {

            // A new style takes the active text width and height and is written to the file by
            // Add; the instance that is returned is the same one that was added.
            textStyle = new DgnTextStyle(TextStyleName, dgnFile);
            textStyle.SetProperty(TextStyleProperty.Width, peldabex.ActiveTextWidth);
            textStyle.SetProperty(TextStyleProperty.Height, peldabex.ActiveTextHeight);

            textStyle.Add(dgnFile);

        }
        return textStyle;
    }

}






public static class peldabex_CellExtensions
{
    public static void SetOrigin(this CellElement cell, Point3d p)
    {
        Bentley.Interop.MicroStationDGN.Application app = ActiveApplication;
        // The translation is the target minus the current origin; origin (1, 2, 0) and target (4,
        // 6, 0) give a move of (3, 4, 0).
        Point3d delta = app.Vector3dSubtractPoint3dPoint3d(p, cell.Origin).AsPoint();
        Matrix3d ident = app.Matrix3dIdentity();
        // An identity matrix combined with the delta makes a pure translation, so the cell moves
        // but its rotation and scale stay unchanged.
        Transform3d transform = app.Transform3dFromMatrix3dPoint3d(ref ident, ref delta);
        cell.Transform(ref transform);
    }
    /// <summary>
    /// sets the rotation about z-axis
    /// </summary>
    /// <param name="angle">rotation angle in radians</param>
    public static void SetAngleAboutZ(this CellElement cellElement, double angle)
    {
        //delta dreht selber mit von daher müssen wir in nullstellung gehn
        double delta = cellElement.AngleAboutZ();
        // Rotating by the new angle minus the current one gives an absolute angle; for a current
        // angle of 0.5 and a target of 1.2 the cell turns by 0.7 about its own origin.
        cellElement.RotateAboutZ(cellElement.Origin, -delta + angle);
    }

    /// <summary>
    /// ParametricCell that are mirrored vertical should draw lines instead of fills 
    /// </summary>
    /// <param name="cellElement">the ParametricCell which should be tested</param>
    /// <returns>true if cell vertically mirrored</returns>
    public static bool IsMirroredVertically(this CellElement cellElement)
    {
        //http://stackoverflow.com/questions/13940181/how-to-get-individual-scale-values-x-y-z-from-rotation-matrix-4x4-matrix-used
        Matrix3D m = cellElement.Rotation.AsNETMatrix3d();
        //https://en.wikipedia.org/wiki/Rotation_matrix Ry*Rx*Rz
        Point3D angleAboutXYZ = m.AngleXYZ();

        bool x = Math.Sign(m.M11) <= 0;
        // A zero diagonal entry also counts as flipped, because Sign returns 0 and the test is <=
        // 0.
        bool y = Math.Sign(m.M22) <= 0; //Wird vertical be X-Axis gespiegelt, wird das Y-Vorzeichen geändert.

        // Rotations whose Z angle lies in (π/2, π) or [-π, -π/2) also give a negative M22 without
        // any mirroring, so the flag is inverted there; an unmirrored cell turned 3π/4 has M22 =
        // cos(3π/4) ≈ -0.707, sets y, and is flipped back to false. An angle of exactly π falls in
        // neither range.
        if ((angleAboutXYZ.Z < Math.PI && angleAboutXYZ.Z > Math.PI / 2) || (angleAboutXYZ.Z >= -Math.PI && angleAboutXYZ.Z < -Math.PI / 2))
        {
            x = !x;
            y = !y;
        }

        return (y);
    }

    /// <summary>
    /// Return the single Boundary of a given cell
    /// This solve the problem, that SubElements of cells with multiple elements don't work.
    /// For instance http://www.ustation.com/forums/2013/mar/solution-get-the-boundary-of-a-multi-element-cell-subelements-is-not-working-correct
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.Element GetCellBoundary(this CellElement elem)
    {
        // The sub-elements are passed as both operands, so the region union merges the cell's own
        // shapes, unfilled.
        var subelements = elem.GetSubElements(true, true);
        try
        {
            var v2 = ActiveApplication.GetRegionUnion(ref subelements, ref subelements, null, MsdFillMode.msdFillModeNotFilled).BuildArrayFromContents();

            // The result is used only when the union produces exactly one element; zero or several
            // results, or any exception, lead to the rectangular outline below.
            if (v2.Length == 1)
            {
                return v2[0]; //geht der fehler kommt ist das element hier schon mal gut.
            }
        }
        catch { }


        // The cell is turned back to zero rotation so that its range box lines up with its own
        // axes; the range is read while the cell is unrotated and the rotation is then restored.
        CellElement cell = elem.AsCellElement();
        double angle = cell.AngleAboutZ();
        cell.RotateAboutZ(cell.Origin, -angle);

        // Five points close the rectangle, since the last point repeats the first, and every point
        // uses the range's low Z, so the outline lies flat at the bottom of the range.
        var points = new Point3d[5];
        points[0] = cell.Range.Low;
        points[1] = new Point3d() { X = cell.Range.High.X, Y = cell.Range.Low.Y, Z = cell.Range.Low.Z };
        points[2] = new Point3d() { X = cell.Range.High.X, Y = cell.Range.High.Y, Z = cell.Range.Low.Z };
        points[3] = new Point3d() { X = cell.Range.Low.X, Y = cell.Range.High.Y, Z = cell.Range.Low.Z };
        points[4] = cell.Range.Low;
        cell.RotateAboutZ(cell.Origin, angle);

        var v1 = ActiveApplication.CreateLineElement1(null, ref points);

        // The outline was built in unrotated coordinates, so it is turned by the cell's angle
        // about the cell origin to match the cell.
        v1.RotateAboutZ(cell.Origin, angle);

        return v1;

    }
}

public static class ColorExtensions
{

    /// <summary>
    /// Konvertiert einen Text in eine Speziellefarbe.
    /// </summary>
    /// <param name="colorAsText">z.B. BYCELL, BYLAYER usw </param>
    /// <returns>Gibt zu einer Speziellefarbe den designfileColorTableIndex. Wenn in 256iger Palette nicht vorhanden, passiert nichts.</returns>
    public static int GetBentleyInternalColor(this string colorAsText)
    {

        try
        {
            colorAsText = colorAsText.Trim();
            // The by-level words in English and German become "-1" and BYCELL becomes "-2", and
            // the converted text is then handed to InternalColorFromString. The comparisons use
            // ToUpper, so any capitalisation matches.
            if (colorAsText.ToUpper() == "BYLAYER" || colorAsText.ToUpper() == "BYLEVEL" || colorAsText.ToUpper() == "NACH EBENE")
            {
                colorAsText = "-1";

            }
            if (colorAsText.ToUpper() == "BYCELL")
            {
                colorAsText = "-2";
            }
            // A bracketed triple such as "[255,0,0]" loses its brackets and is passed on as
            // "255,0,0"; bracketed text without exactly two commas is passed on unchanged.
            if (colorAsText.StartsWith("[") && colorAsText.EndsWith("]") && colorAsText.Split(',').Length == 3)
            {
                colorAsText = colorAsText.Replace("[", "").Replace("]", "");
            }
            return ActiveApplication.ActiveModelReference.InternalColorFromString(colorAsText);
        }
        catch
        {
            // Any failure, including a null input that throws at Trim, shows a warning with the
            // text that was tried and the active colour, and then falls through to return the
            // active colour.
            peldabex_BentleyUtilities.MessageHelper.ShowMessage(
                   peldabex_intern.Localisation.Extensions_Message_ValueNotConvertedToColor,
                   string.Format(peldabex_intern.Localisation.Extensions_Message_ValueNotConvertedToColorInfo, colorAsText, ActiveApplication.ActiveSettings.Color),
                   true, peldabex_intern.peldabex.Enums.StatusEnum.Warning);
        }
        return ActiveApplication.ActiveSettings.Color;
    }


    public static string BentleyInternalColorAsString(this int internalColor)
    {
        // The by-level value is tested first so that it shows as the localised BYLEVEL text rather
        // than as the model's own text for it.
        if (internalColor == ActiveApplication.ByLevelColor())
        {
            return peldabex_intern.Localisation.BYLEVEL;
        }
        return ActiveApplication.ActiveModelReference.InternalColorToString(internalColor, true, true);
    }




    /// <summary>
    /// Rechnet eine Bentleygröße in eine C# Farbe um im Format BGR.
    /// </summary>
    /// <param name="bentleyBgrColor">Greift auf die Variable in ColorExtensions zu.</param>
    public static Color ConvertFromBGRInteger(this int bentleyBgrColor)
    {
        // The lowest byte becomes red, the middle byte green and the third byte blue, and any bits
        // above the third byte are dropped; 0x112233 gives R 0x33, G 0x22, B 0x11, which reverses
        // ConvertToBGRInteger. Alpha is always 255.
        int red = bentleyBgrColor % 256;
        bentleyBgrColor /= 256;
        int green = bentleyBgrColor % 256;
        bentleyBgrColor /= 256;
        int blue = bentleyBgrColor % 256;

        return Color.FromArgb(255, red, green, blue);
    }
    /// <summary>
    /// Rechnet eine Bentleygröße in eine C# Farbe um im Format RGB.
    /// </summary>
    /// <param name="bentleyRgbColor">Greift auf die Variable in ColorExtensions zu.</param>
    public static Color ConvertFromRGBInteger(this int bentleyRgbColor)
    {
        int red = bentleyRgbColor % 256;
        bentleyRgbColor /= 256;
        int green = bentleyRgbColor % 256;
        bentleyRgbColor /= 256;
        int blue = bentleyRgbColor % 256;

        // Same byte split as the BGR version, but the lowest byte is used as blue; 0x112233 gives
        // R 0x11, G 0x22, B 0x33, which reverses ConvertToRGBInteger.
        return Color.FromArgb(255, blue, green, red);
    }

    /// <summary>
    /// Rechnet die c#Farbe ins BGRFormat für Bentley um.
    /// </summary>
    /// <param name="color">wird angewendet auf die csharp Farbe</param>
    public static int ConvertToBGRInteger(this Color color)
    {
        // Red goes in the lowest byte and blue in the third byte, and alpha is ignored; R 255, G
        // 128, B 0 gives 128 × 256 + 255 = 33023.
        return color.B * 256 * 256 + color.G * 256 + color.R;
    }

    /// <summary>
    /// Rechnet die c#Farbe ins RGBFormat für Bentley um.
    /// </summary>
    /// <param name="color">wird angewendet auf die csharp Farbe</param>
    public static int ConvertToRGBInteger(this Color color)
    {
        // Red goes in the third byte and blue in the lowest byte; R 255, G 128, B 0 gives 255 ×
        // 65536 + 128 × 256 = 16744448.
        return color.R * 256 * 256 + color.G * 256 + color.B;
    }

    /// <summary>
    /// Get the Colours of the current DesignFile
    /// </summary>
    public static Color[] GetColorTable(this DesignFile dgn)
    {
        List<Color> klist = new List<Color>();
        var f = dgn.ExtractColorTable();
        // Indices 0 to 254 are read and run through the BGR converter, and any index that throws
        // is left out of the list.
        for (int i = 0; i < 255; i++)
        {
            try
            {
                klist.Add(f.GetColorAtIndex(i).ConvertFromBGRInteger());
            }
            catch
            {

            }

        }
        // The background colour is appended last and is decoded with the RGB converter, not the
        // BGR one used for the table entries.
        klist.Add(f.BackColor.ConvertFromRGBInteger());
        return klist.ToArray();
    }

    /// <summary>
    /// Return the Element-Filling for the current Colortable
    /// </summary>
    public static Color GetColorFromColorTable(this int colorIndex)
    {
        // The whole table is rebuilt on every call, so looking up many indices repeats the
        // extraction each time.
        Color[] klist = ActiveApplication.ActiveDesignFile.GetColorTable();
        if (colorIndex < klist.Length && colorIndex >=0)
        {
            return klist[colorIndex];
        }
        else
        {
            // A negative or too-large index returns a default Color value instead of throwing.
            return new Color();
        }
    }




}

public static class peldabex_LevelExtensions
{
    public static double GetTransparency(this Level level, ModelReference model = null)
    {
        // Without a model argument the active model reference is used, and the same default
        // applies to all four level methods.
        if (model == null)
        {
            model = peldabex.ActiveModelReference();
        }

        double t = 0;
        // The native call writes into t by reference; t starts at 0, so 0 comes back when the call
        // does not write it.
        Imports.mdlLevel_getTransparency(ref t, model.MdlModelRefP(), level.ID);

        return t;
    }
    public static void SetTransparency(this Level level, double transparency, ModelReference model = null)
    {
        if (model == null)
        {
            model = peldabex.ActiveModelReference();
        }

        // The level is identified to the native call by its ID together with the model's native
        // pointer, so the change applies to the level in that model.
        Imports.mdlLevel_setTransparency(model.MdlModelRefP(), level.ID, transparency);
    }
    public static int GetDisplayPriority(this Level level, ModelReference model = null)
    {
        if (model == null)
        {
            model = peldabex.ActiveModelReference();
        }
        int prior = 0;

        // Same pattern as GetTransparency: prior starts at 0 and holds whatever the native call
        // writes.
        Imports.mdlLevel_getDisplayPriority(ref prior, model.MdlModelRefP(), level.ID);

        return prior;
    }
    public static void SetDisplayPriority(this Level level, int priority, ModelReference model = null)
    {
        if (model == null)
        {
            model = peldabex.ActiveModelReference();
        }

        Imports.mdlLevel_setDisplayPriority(model.MdlModelRefP(), level.ID, priority);
    }
}

public static class peldabex_DimensionExtensions
{
    /// <summary>
    /// formats a string according to Bentleys dim-format
    /// </summary>
    public static string GetDimFormatted(this double value, MsdDimAccuracy accuracy)
    {
        // Decimal accuracies use custom formats with no digit required before the point, so 0.5 at
        // two places gives ".50", and with "#" alone zero formats as an empty string.
        string formatString = "#.00";

        switch (accuracy)
        {
            case MsdDimAccuracy.msdDimAccuracy0:
                formatString = "#";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);

            case MsdDimAccuracy.msdDimAccuracy1:
                formatString = "#.0";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy2:
                formatString = "#.00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy3:
                formatString = "#.000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy4:
                formatString = "#.0000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy5:
                formatString = "#.00000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy6:
                formatString = "#.000000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy7:
                formatString = "#.0000000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracy8:
                formatString = "#.00000000";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);

            case MsdDimAccuracy.msdDimAccuracyHalf:
                formatString = "#/2";
                // Fractional accuracies pass the denominator to ConvertToFraction, and the format
                // string assigned here is not used for these cases.
                return value.ConvertToFraction(2);
            case MsdDimAccuracy.msdDimAccuracyQuarter:
                formatString = "#/4";
                return value.ConvertToFraction(4);
            case MsdDimAccuracy.msdDimAccuracy8th:
                formatString = "#/8";
                return value.ConvertToFraction(8);
            case MsdDimAccuracy.msdDimAccuracy16th:
                formatString = "#/16";
                return value.ConvertToFraction(16);
            case MsdDimAccuracy.msdDimAccuracy32nd:
                formatString = "#/32";
                return value.ConvertToFraction(32);
            case MsdDimAccuracy.msdDimAccuracy64th:
                formatString = "#/64";
                return value.ConvertToFraction(64);

            case MsdDimAccuracy.msdDimAccuracyScientific1:
                // Scientific formats keep one leading digit and a signed two-digit exponent;
                // 0.00123 at one place gives "1.2E-03".
                formatString = "#.0E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific2:
                formatString = "#.00E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific3:
                formatString = "#.000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific4:
                formatString = "#.0000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific5:
                formatString = "#.00000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific6:
                formatString = "#.000000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific7:
                formatString = "#.0000000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            case MsdDimAccuracy.msdDimAccuracyScientific8:
                formatString = "#.00000000E+00";
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
            default:
                // Any other accuracy falls back to two decimal places with the "#.00" format set
                // at the start.
                return value.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);

        }
    }
}
