using System;
using System.Linq;

using Bentley.Interop.MicroStationDGN;


/// <summary>
/// These helpers work on the active MicroStation session through peldabex.ActiveApplication.
/// </summary>
public static class peldabex_TextExtensions
{

    /// <summary>
    /// Setzt die Werte der TextStyle auf die übergebenen Werte.
    /// Erstellt ein TextElement mit dem Winkel und der Ausrichtung - den übergebenen Textwerten
    /// und den Koordinaten des Ausrichtungspunkt. Der Textstyle wird auf die ursprünglichen werte zurückgesetzt.
    /// </summary>
    /// <param name="origin">Ausrichtung des Text - Koordinaten</param>
    /// <param name="angle">Winkel des Text - double</param>
    /// <param name="justification">Ausrichtung des Text - MsdJustification im weiteren ktass Enum</param>
    /// <param name="width">Breite des Text</param>
    /// <param name="height">Höhe des Text</param>
    /// <param name="text">Der Zeichenkette auf dessen Basis das Textelement erstellt werden soll - String</param>
    /// <param name="font">Schrift des Text - Font</param>
    /// <returns></returns>
    public static TextElement CreateTextElement(string text, Point3d origin, double angle, MsdTextJustification justification, double width, double height, Font font)
    {

        // Aktuelle Werte in lokalen Variablen sichern

        MsdTextJustification o_just = peldabex.ActiveApplication.ActiveSettings.TextStyle.Justification;
        {
            // Save every property before it is changed. A property set below but not saved here
            // would be left changed in the user's active settings.
            double o_width = peldabex.ActiveApplication.ActiveSettings.TextStyle.Width;
            double o_height = peldabex.ActiveApplication.ActiveSettings.TextStyle.Height;
            Font o_font = peldabex.ActiveApplication.ActiveSettings.TextStyle.Font;

            // Textwert vereinbaren
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Justification = justification;
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Width = width;
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Height = height;
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Font = font;
            // Axis 2 is the z axis, so the text turns in the XY plane; the angle is in radians, so
            // a 90-degree turn needs about 1.5708.
            Matrix3d m3d = peldabex.ActiveApplication.Matrix3dFromAxisAndRotationAngle(2, angle);

            // Text-Element erstellen
            TextElement thisTextElement = peldabex.ActiveApplication.CreateTextElement1(null, text, ref origin, ref m3d);

            // Textwert wieder zurück stellen
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Justification = o_just;
            // The active settings are only put back if creation succeeds. If CreateTextElement1
            // throws, the temporary justification, size and font stay active for later commands.
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Width = o_width;
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Height = o_height;
            peldabex.ActiveApplication.ActiveSettings.TextStyle.Font = o_font;

            // The element keeps the values it was created with, so the later restore does not
            // change it.
            return thisTextElement;
        }
    }

    /// <summary>
    /// Wandelt die textjustifieation - Ausrichtung Text in einen String um. Mit einer Option
    /// nur einen verkürzten String zu erhalten/
    /// </summary>
    /// <param name="just"></param>
    /// <returns></returns>
    public static string GetTextJustificationToString(this MsdTextJustification just, bool zweiZeichen = true)
    {

        string tejust = "";

        // Only nine justifications are named: 0-2, 6-8 and 12-14, in steps of left, center and
        // right. Any other value leaves tejust empty, so both the long and the short form return
        // an empty string.
        switch ((int)just)
        {
            case 0:
                tejust = "LeftTop";
                break;
            case 1:
                tejust = "LeftCenter";
                break;
            case 2:
                tejust = "LeftBottom";
                break;
            case 6:
                tejust = "CenterTop";
                break;
            case 7:
                tejust = "CenterCenter";
                break;
            case 8:
                tejust = "CenterBottom";
                break;
            case 12:
                tejust = "RightTop";
                break;
            case 13:
                tejust = "RightCenter";
                break;
            case 14:
                tejust = "RightBottom";
                break;
            default:
                break;
        }

        // Because zweiZeichen defaults to true, a call without the flag gets the two-letter form.
        string test = "";

        // Zeiche aus den großen Buchstaben erstellen um eine Kürzerer Formulierung zu erhalten
        if (zweiZeichen == true)
        {
            for (int i = 0; i < tejust.Length; i++)
            {
                // A character is kept when it equals its upper-case form. For these names that is
                // only the capitals, so "CenterBottom" becomes "CB" and "LeftTop" becomes "LT".
                if (tejust.Substring(i, 1) == tejust.Substring(i, 1).ToUpper())
                {
                    test += tejust.Substring(i, 1);
                }
            }
        }
        else
        {
            test = tejust;
        }
        return test;

    }
}
/// <summary>
/// Summary description for Imports
/// </summary>
internal sealed class Imports
{
    /// <summary>
    /// Native code keeps only a pointer to this delegate. The caller must hold a reference for as
    /// long as it is registered, or the garbage collector can free it while native code still calls
    /// it.
    /// </summary>
    internal delegate void HandleDesignFileEvent(string filename, int state);

    /// <summary>
    /// This is mapped onto the general setFunction entry point. functionType selects which event
    /// the delegate is bound to, for example SYSTEM_NEW_DESIGN_FILE.
    /// </summary>
    [System.Runtime.InteropServices.DllImport
        ("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal extern static System.IntPtr
        mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

    [System.Runtime.InteropServices.DllImport
        ("USTATION.DLL", EntryPoint = "mdlSystem_getCurrMdlDesc", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal extern static System.IntPtr
        mdlSystem_getCurrMdlDesc();

    /// <summary>
    /// This one entry is StdCall and marshals designFile as ANSI, unlike the Cdecl imports below.
    /// Characters outside the system code page can be lost in the file name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport
        ("STDMDLBLTIN.DLL", EntryPoint = "mdlSystem_newDesignFileAndModel", CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    internal extern static int
        mdlSystem_newDesignFileAndModel(string designFile, System.IntPtr modelName);

    /// <summary>
    /// Pass this as functionType to mdlSystem_setNewDesignFileFunction to be called when a design
    /// file opens or closes.
    /// </summary>
    internal const int SYSTEM_NEW_DESIGN_FILE = 0x0001;

    /// <summary>
    /// The cell name is marshalled as UTF-16 here, not ANSI as for the design file name above.
    /// </summary>
    [System.Runtime.InteropServices.DllImport
        ("STDMDLBLTIN.DLL", EntryPoint = "mdlCell_deleteInLibrary", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    internal extern static int
        mdlCell_deleteInLibrary(string cellName);

    /// <summary>
    /// Element descriptors travel as raw 64-bit native addresses. .NET does not track their
    /// lifetime, so they must stay valid for the whole call. The Point3d arguments are filled in by
    /// native code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlIntersect_allBetweenElms(ref Point3d isPnt1, ref Point3d isPnt2, Int64 isPntSize, Int64 edP1, Int64 edP2, Matrix3d rotMatrixP, double tolerance);

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlElmdscr_partialDelete(ref Int64 outEdPP1, ref Int64 outEdPP2, Int64 inEdP, ref Point3d p1, ref Point3d p2, ref Point3d p3, int view);

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static Int64 mdlElmdscr_add(Int64 edP);


    /*/=============================================================================
    NAME:           mdlElmdscr_distanceAtPoint

    DESCR:          Routine returns distance from start of linear element at 
                    projected point in input tangent direction

    RETURN VALUE:   MDL_ELMDSCR_INVALID_INPUT       Please check inputs for null or invalid ones
                    MDL_ELMDSCR_NOT_LINEAR          Invalid locate point send for locate on non-linear elements  
                    MDL_ELMDSCR_POINT_NOT_ON_ELM    point does not lie on element 
                    MDL_ELMDSCR_DIST_ZERO_LENGTH    element length is zero 

    SeeAlso:         
    mdlMinDist_betweenElms, mdlLinestyle_getElementDescr, mdlLinestyle_getElementDescrFromHandle,
    mdlLinestyle_getElementDescrFromModelRef
    ------------------------------------------------------------------------------*/


    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlElmdscr_distanceAtPoint(ref double distance, ref Point3d position, ref Point3d tangent, Int64 edP, ref Point3d inputPoint, double inputTolerance);


    /*/=============================================================================
    NAME:           mdlElmdscr_pointAtDistance
   
    DESCR:          Routine determines the point on the specified element at the 
                    specified distance from start in input tangent direction
    
    RETURN VALUE:   SUCCESS
                    MDL_ELMDSCR_OUT_OF_BOUNDS   Projected Distance falls out of bounds for linear elements. 
                    MDL_ELMDSCR_FALSE           Unable to get element extents for Curves
                    MDL_ELMDSCR_FAILURE         Distance at projected point is out of bounds for Curves
                    MDL_ELMDSCR_INVALID_INPUT   Please check inputs for null or invalid ones
    ------------------------------------------------------------------------------*/
    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlElmdscr_pointAtDistance(ref Point3d position, ref Point3d tangent, double inputDistance, Int64 edP, double inputTolerance);


    /*/=============================================================================
    NAME:           mdlMinDist_betweenElms

    DESCR:          Routine to find Minimum distatnce between elements
    RETURN VALUE:   MDL_ELMDSCR_INVALID_INPUT
                    MDL_ELMDSCR_DIST_ZERO_LENGTH
    SeeAlso:        mdlElmdscr_distanceAtPoint, mdlElmdscr_pointAtDistance
    ------------------------------------------------------------------------------*/

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlMinDist_betweenElms(ref Point3d point1, ref Point3d point2, ref double distance, Int64 edP1, Int64 edP2, ref Point3d closestPoint, double inputTolerance);


    /*/=============================================================================
    NAME:           mdlLineStyle_getElementDescr
    
    DESCR:          Routine to get the descriptor for a line style component
    RETURN VALUE:   SUCCESS  ERROR    NULL_OUTPUT    We have no Descriptor to return
    SeeAlso:        mdlLinestyle_getElementDescrByteArray
    ------------------------------------------------------------------------------*/

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlLineStyle_getElementDescr(ref Int64 pOutDscr, ref Int64 pInDscr, Int64 modelRef, int option);


    /*/=============================================================================
    NAME:           mdlLevel_getTransparency

    DESCR:          Returns the current transparency value for the given model & level

    RETURN VALUE:   SUCCESS
                    MDL_SYSERR_NULL_OUTPUT_ARGUMENT
                    MDL_SYSERR_INVALID_INPUT_ARGUMENT
                    MDL_LVLTRANS_INVALID_DGNMODEL
                    MDL_LVLTRANS_INVALID_LEVELID

    SeeAlso:        mdlLevel_setTransparency
    -----------------------------------------------------------------------------*/

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlLevel_getTransparency(ref double transparencyOut, Int64 modelRefIn, int levelIdIn);


    /*/=============================================================================
    NAME:           mdlLevel_setTransparency

    DESCR:          Sets the transparency for the given level in the given model
    
    RETURN VALUE:   SUCCESS
                    MDL_SYSERR_INVALID_INPUT_ARGUMENT
                    MDL_LVLTRANS_INVALID_DGNMODEL
                    MDL_LVLTRANS_INVALID_LEVELID

    SeeAlso:        mdlLevel_getTransparency
    -----------------------------------------------------------------------------*/
    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlLevel_setTransparency(Int64 modelRefIn, int levelIdIn, double transparencyIn);


    /*/=============================================================================
    NAME:           mdlLevel_setDisplayPriority

    DESCR:          Sets the display priority for the given level in the given model

    RETURN VALUE:   SUCCESS
                    MDL_LVLDPLTY_INVALID_DGNMODEL - The modelRefIn passed in is not a
                    type of DgnModel.
                    MDL_LVLDPLTY_INVALID_LEVELID - The levelIdIn passed in is less
                    than MIN_LEVEL_ID or more than MAX_LEVEL_ID.

    SeeAlso:        mdlLevel_getDisplayPriority
    -----------------------------------------------------------------------------*/

    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlLevel_setDisplayPriority(Int64 modelRefIn, int levelIdIn, int priorityIn);


    /*/=============================================================================
    NAME:           mdlLevel_getDisplayPriority

    DESCR:          Returns the current display priority value for the given model & level

    RETURN VALUE:   SUCCESS
                    MDL_LVLDPLTY_NULL_OUTPUT_ARGUMENT - The priorityOut passed in is NULL.
                    MDL_LVLDPLTY_INVALID_DGNMODEL - The modelRefIn passed in is not a type
                    of DgnModel.
                    MDL_LVLDPLTY_INVALID_LEVELID - The levelIdIn is less than
                    MIN_LEVEL_ID or more than MAX_LEVEL_ID.

    SeeAlso:        mdlLevel_setDisplayPriority
    -----------------------------------------------------------------------------*/
    [System.Runtime.InteropServices.DllImport("stdmdlbltin.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public extern static int mdlLevel_getDisplayPriority(ref int priorityOut, Int64 modelRefIn, int levelIdIn);

}

namespace test
{
    /// <summary>
    /// Wildcard filter expressions. (extension of the Regex class)
    /// </summary>
    public class Wildcard : System.Text.RegularExpressions.Regex
    {
        public Wildcard(string pattern) : base(WildcardToRegex(pattern)) { }
        /// <summary>
        /// Matching is case-sensitive unless options include IgnoreCase.
        /// </summary>
        public Wildcard(string pattern, System.Text.RegularExpressions.RegexOptions options) : base(WildcardToRegex(pattern), options) { }
        public static string WildcardToRegex(string pattern)
        {
            // Escape turns * and ? into \* and \?, which are then swapped for .* and . so every
            // other character matches literally. The anchors force a whole-string match. For
            // example, "a*.dgn" becomes "^a.*\.dgn$", which matches "abc.dgn" but not "abc.dgnx".
            return "^" + System.Text.RegularExpressions.Regex.Escape(pattern).
            Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }
    }
    /// <summary>
    /// Dimention Create Callback clas
    /// </summary>
    public class CreateDimCallback :
    Bentley.DgnPlatformNET.Elements.DimensionCreateData
    {
        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        /// <param name="dimStyle">Dimension style</param>
        /// <param name="textStyle">Text style</param>
        /// <param name="symb">Symbology</param>
        /// <param name="levelId">Level ID</param>
        /// <param name="formatter">Direction formatter</param>
        public CreateDimCallback(
        Bentley.DgnPlatformNET.DimensionStyle dimStyle,
        Bentley.DgnPlatformNET.DgnTextStyle textStyle,
        Bentley.DgnPlatformNET.Symbology symb,
        Bentley.DgnPlatformNET.LevelId levelId,
        Bentley.DgnPlatformNET.DirectionFormatter formatter)
        {
            // The callback only hands back the values stored here. Nothing is copied or checked,
            // so a null argument reaches the dimension engine as null.
            this.m_dimStyle = dimStyle;
            this.m_textStyle = textStyle;
            this.m_symbology = symb;
            this.m_levelId = levelId;
            this.m_directionFormatter = formatter;
        }
        /// <summary>
        /// Override GetDimensionStyle method
        /// </summary>
        /// <returns></returns>
        public override Bentley.DgnPlatformNET.DimensionStyle
            GetDimensionStyle() { return this.m_dimStyle; }
        /// <summary>
        /// Override GetTextStyle method
        /// </summary>
        /// <returns></returns>
        public override Bentley.DgnPlatformNET.DgnTextStyle
            GetTextStyle() { return this.m_textStyle; }
        /// <summary>
        /// Overide GetSymbology method
        /// </summary>
        /// <returns></returns>
        public override Bentley.DgnPlatformNET.Symbology
            GetSymbology() { return this.m_symbology; }
        /// <summary>
        /// Override GetLevelId method
        /// </summary>
        /// <returns></returns>
        public override Bentley.DgnPlatformNET.LevelId
            GetLevelId() { return this.m_levelId; }
        /// <summary>
        /// Override GetDirectionFormatter method
        /// </summary>
        /// <returns></returns>
        public override Bentley.DgnPlatformNET.DirectionFormatter
            GetDirectionFormatter() { return this.m_directionFormatter; }
        /// <summary>
        /// Override GetViewNumber method
        /// </summary>
        /// <returns></returns>
        public override int GetViewNumber() { return 0; }
        /// <summary>
        /// Override GetDimensionRotation method
        /// </summary>
        /// <returns></returns>
        public override Bentley.GeometryNET.DMatrix3d
            GetDimensionRotation() { return Bentley.GeometryNET.DMatrix3d.Identity; }
        /// <summary>
        /// Override GetViewRotation method
        /// </summary>
        /// <returns></returns>
        public override Bentley.GeometryNET.DMatrix3d
            GetViewRotation() { return Bentley.GeometryNET.DMatrix3d.Identity; }
        Bentley.DgnPlatformNET.DimensionStyle m_dimStyle;
        Bentley.DgnPlatformNET.DgnTextStyle m_textStyle;
        Bentley.DgnPlatformNET.Symbology m_symbology;
        Bentley.DgnPlatformNET.LevelId m_levelId;
        Bentley.DgnPlatformNET.DirectionFormatter m_directionFormatter;

        /// <summary>
        /// Create the dimension element
        /// </summary>
        public static void CreateDimElem()
        {
            // Get the current DgnFile and DgnModel
            Bentley.DgnPlatformNET.DgnFile file =
                Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnFile();
            // Uses the active model and file at call time. The dimension is added to whichever
            // model is active.
            Bentley.DgnPlatformNET.DgnModel model =
                Bentley.MstnPlatformNET.Session.Instance.GetActiveDgnModel();

            // Get the dim/text settings
            Bentley.DgnPlatformNET.DimensionStyle dimStyle =
                Bentley.DgnPlatformNET.DimensionStyle.GetSettings(file);
            Bentley.DgnPlatformNET.DgnTextStyle textStyle =
                Bentley.DgnPlatformNET.DgnTextStyle.GetSettings(file);

            // Initialize the symbology settings
            Bentley.DgnPlatformNET.Symbology symb = new
                Bentley.DgnPlatformNET.Symbology();
            // Colour, weight and line style are all set to index 0.
            symb.Color = symb.Weight = 0;
            symb.Style = 0;

            // Get the level
            Bentley.DgnPlatformNET.LevelHandle levelHandle =
                file.GetLevelCache().GetLevelByName("Default");

            // Initialize the formatter
            Bentley.DgnPlatformNET.DirectionFormatter formatter =
                new Bentley.DgnPlatformNET.DirectionFormatter(model);

            // Create a create dim callback
            CreateDimCallback callback = new CreateDimCallback(
                dimStyle, textStyle, symb, levelHandle.LevelId, formatter);
            Bentley.DgnPlatformNET.Elements.DimensionElement dim =
                new Bentley.DgnPlatformNET.Elements.DimensionElement(
                model, callback,
                Bentley.DgnPlatformNET.DimensionType.SizeArrow);

            // Add points
            dim.InsertPoint(new Bentley.GeometryNET.DPoint3d(0, 0, 0),
                null, dimStyle, 0);
            // The coordinates are used as given, with no unit conversion. The three points at
            // indices 0, 1 and 2 give two segments of 5,000,000 and 10,000,000 units along x.
            dim.InsertPoint(new Bentley.GeometryNET.DPoint3d(5000000, 0, 0),
                null, dimStyle, 1);
            dim.InsertPoint(new Bentley.GeometryNET.DPoint3d(15000000, 0, 0),
                null, dimStyle, 2);

            // Set the height
            dim.SetHeight(5000000);

            // Apply the dim style to locked properties only
            dim.ApplyDimensionStyle(dimStyle, true);

            // Add the dim element to the model
            dim.AddToModel();
        }
    }
    /// <summary>
    /// Two instances are equal when they hold the same style name and the same DGN file string.
    /// </summary>
    public class cc_TextStyle
    {

        #region Attributes
        public string DGNFile;
        public string Name;
        /// <summary>
        /// This is static and shared by all instances. Each failed comparison appends to it with no
        /// separator, and the shown code never clears it, so messages from earlier comparisons
        /// build up.
        /// </summary>
        public static string CompareResult;
        #endregion Attributes

        #region Constructors
        /// <summary>
        /// Both fields stay null here and the arguments are ignored. Two objects made this way
        /// compare equal.
        /// </summary>
        public cc_TextStyle(string name, string file)
        {

        }
        public cc_TextStyle(TextStyle TextStyle, string dgnfile)
        {
            this.Name = TextStyle.Name.ToString();
            this.DGNFile = dgnfile;
        }

        /// <summary>
        /// A null operand is equal only to another null. Names and file paths are compared
        /// case-sensitively and ordinally.
        /// </summary>
        public static bool operator ==(cc_TextStyle left, cc_TextStyle right)
        {
            if (object.ReferenceEquals(left, right)) return true;
            if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null)) return false;
            bool Result = true;
            if (left.Name != right.Name)
            {
                Result = false;
                // Both checks always run, so a pair that differs in name and file adds both
                // messages.
                CompareResult += "Name unterschiedlich";
            }
            if (left.DGNFile != right.DGNFile)
            {
                Result = false;
                CompareResult += "DGN Datei unterschiedlich";
            }

            return Result;
        }

        public static bool operator !=(cc_TextStyle left, cc_TextStyle right)
        {
            // Because != calls ==, it also appends to CompareResult.
            return !(left == right);
        }

        #endregion Constructors

    }
}
