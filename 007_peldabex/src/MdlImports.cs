using System;
using System.Runtime.InteropServices;
using Bentley.Interop.MicroStationDGN;

/// <summary>
/// Declarations for native design functions that have no managed counterpart. Calling convention
/// and character set must match each export, or arguments are read from the wrong stack slots or
/// strings arrive garbled.
/// </summary>
internal sealed class MdlImports
{
    /// <summary>
    /// Function-type selector passed to mdlSystem_setNewDesignFileFunction to register a handler
    /// for design-file changes.
    /// </summary>
    internal const int SYSTEM_NEW_DESIGN_FILE = 1;

    #region new

    /// <summary>
    /// Imports the generic mdlSystem_setFunction under a typed name so the callback can be passed
    /// as a HandleDesignFileEvent. The delegate instance must stay referenced for as long as it is
    /// registered, or the collector may free it while native code still calls it.
    /// </summary>
    [DllImport("USTATION.DLL", EntryPoint = "mdlSystem_setFunction", CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr mdlSystem_setNewDesignFileFunction(int functionType, HandleDesignFileEvent eventDelegate);

    /// <summary>
    /// Returns the descriptor of the currently running native application as an opaque pointer; it
    /// is only passed back to native calls.
    /// </summary>
    [DllImport("USTATION.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    internal static extern IntPtr mdlSystem_getCurrMdlDesc();

    /// <summary>
    /// Strings are marshalled as ANSI, so characters outside the system code page are lost in the
    /// file name. The model name is passed as a raw pointer and must be a native wide string or
    /// IntPtr.Zero.
    /// </summary>
    [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    internal static extern int mdlSystem_newDesignFileAndModel(string designFile, IntPtr modelName);

    /// <summary>
    /// Signature of the callback registered with SYSTEM_NEW_DESIGN_FILE; state tells which stage of
    /// the file change is being reported.
    /// </summary>
    internal delegate void HandleDesignFileEvent(string filename, int state);

    #endregion new

    #region cells

    /// <summary>
    /// Unlike the design-file imports, the cell name is marshalled as Unicode.
    /// </summary>
    [DllImport("STDMDLBLTIN.DLL", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
    internal static extern int mdlCell_deleteInLibrary(string cellName);

    #endregion cells

    #region snippets

    /// <summary>
    /// Berechnet die Schnittpunkte zwischen zwei Elementen.
    /// </summary>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlIntersect_allBetweenElms(
        ref Point3d isPnt1,
        ref Point3d isPnt2,
        long isPntSize,
        long edP1,
        long edP2,
        Matrix3d rotMatrixP,
        double tolerance);

    /// <summary>
    /// Löscht einen Teil einer geometrischen Elementbeschreibung von einem Startpunkt zu einem Endpunkt.
    /// </summary>
    /// <param name="outEdPP1">   Start der Löschung. </param>
    /// <param name="outEdPP2">   Ende der Löschung. </param>
    /// <param name="inEdP">      Element. </param>
    /// <param name="p1">         Punkt am Start des Elements. </param>
    /// <param name="p2">         Anfang des zu löschenden Abschnitts. </param>
    /// <param name="p3">         Ende des zu löschenden Abschnitts. </param>
    /// <param name="view">       Benutze NULL wenn p1, p2 oder p3 einen Nullvektor haben </param>
    /// <returns>   Erfolgreich? </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlElmdscr_partialDelete(
        ref long outEdPP1,
        ref long outEdPP2,
        long inEdP,
        ref Point3d p1,
        ref Point3d p2,
        ref Point3d p3,
        int view);

    /// <summary>
    /// Takes and returns a native element-descriptor pointer held as a 64-bit long.
    /// </summary>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern long mdlElmdscr_add(
        long edP);

    /// <summary>
    /// Liefert die Länge von jedem Chord des Elementes bis zum Auftreffpunkt dieses Punktes im Element an. Benutzen Sie diese Funktion wenn Sie das Ergebnis von mdlLinear_pointQuery nicht bearbeiten wollen. </summary>
    /// <param name="distance">   Entfernung zwischen dem gefundenen Punkt und dem Anfang des Elementes (entlang des Elementes, nicht gerade hindurch). </param>
    /// <param name="position">   Position des gefundenen Punktes. </param>
    /// <param name="tangent">    Tangente der Kurve des gefundenen Punktes. </param>
    /// <param name="edP">        Eingabeelement </param>
    /// <param name="inputPoint"> Position des Punktes von dem das Element jede Entfernung zielt. </param>
    /// <param name="inputTolerance">        Toleranz für die Distanz (radial) von dem inputPoint bis zum Element in Einheiten. </param>
    /// <returns>   Integer Erfolgs-Code. </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlElmdscr_distanceAtPoint(
        ref double distance,
        ref Point3d position,
        ref Point3d tangent,
        long edP,
        ref Point3d inputPoint,
        double inputTolerance);

    /// <summary>
    /// Counterpart of mdlElmdscr_distanceAtPoint: gives position and tangent at a distance measured
    /// along the element from its start.
    /// </summary>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlElmdscr_pointAtDistance(
        ref Point3d position,
        ref Point3d tangent,
        double inputDistance,
        long edP,
        double inputTolerance);

    /// <summary>
    /// <para> Berechnet den senkrechten Abstand zwischen den zwei Elementen. </para>
    /// <para> Die resultierenden Koordinaten und/oder der Abstand sind nur gültig wenn die Funktion TRUE zurück gibt. </para>
    /// </summary>
    /// <param name="point1"> Der korrespondierende Punkt im Element 2. </param>
    /// <param name="point2"> Der korrespondierende Punkt im Element 1. </param>
    /// <param name="distance">   Der Abstand zwischen den Elementen. </param>
    /// <param name="edP1">       Element 1. </param>
    /// <param name="edP2">       Element 2. </param>
    /// <param name="closestPoint"> Punkt im 1. Element der den geringsten Abstand zum 2. Element hat. </param>
    /// <param name="inputTolerance"> Wenn der Abstand in Einheiten wenigstens so groß ist, dann wird 0 zurück gegeben. </param>
    /// <returns>   Integer Erfolgs-Code </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlMinDist_betweenElms(
        ref Point3d point1,
        ref Point3d point2,
        ref double distance,
        long edP1,
        long edP2,
        ref Point3d closestPoint,
        double inputTolerance);

    /// <summary>
    /// Der Designer kann versuchen den Wert zu erhalten, der das Element anzeigt.
    /// </summary>
    /// <param name="pOutDscr">   Element. </param>
    /// <param name="pInDscr">    Element mit möglicher Line Style Zuweisung. </param>
    /// <param name="modelRef">   Model-Referenz für abhängige Zelle und ActivePenTable. </param>
    /// <param name="option">     0 gibt die eingebetete Komponenten-Geometrie zurück, wenn überhaupt vorhanden.   
    /// 1 gibt die aktuelle Linienstil-Geometrie zurück, wenn überhaupt vorhanden. 
    /// 2 gibt entweder den eingebetteten oder den aktuellen Linienstil-Geometrie zurück, wenn vorhanden. </param>
    /// <returns>   Integer Erfolgskode - 0 wenn die Linienstilgeometrie erstellt worden ist, ansonsten ein Fehlerkode. </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlLineStyle_getElementDescr(
        ref long pOutDscr,
        ref long pInDscr,
        long modelRef,
        int option);

    /// <summary>
    /// Bekommt die Transparenz eines Ebenenelements. </summary>
    /// <param name="transparencyOut"> Wert der Transparenz der Ebene (0-100) </param>
    /// <param name="modelRefIn">        Referenzmodell. </param>
    /// <param name="levelIdIn">         ID der Ebene. </param>
    /// <returns>   Integer Erfolgs-Code </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlLevel_getTransparency(
        ref double transparencyOut,
        long modelRefIn,
        int levelIdIn);

    /// <summary>
    /// Sets the transparency of the given Level in the model</summary>
    /// <param name="modelRefIn">       Input: The Model indicating the Level to modify. </param>
    /// <param name="levelIdIn">        Input: ID of the Level to modify. </param>
    /// <param name="transparencyIn">   Input: Transparency of the Level.  Range 0 - 100  0 = opaque. </param>
    /// <returns>   Integer Erfolgs-Code </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlLevel_setTransparency(
        long modelRefIn,
        int levelIdIn,
        double transparencyIn);

    /// <summary>
    /// Sets the Display Priority of the given Level. </summary>
    /// <param name="modelRefIn">       Input: Referenzmodell. </param>
    /// <param name="levelIdIn">        Input: Level ID. </param>
    /// <param name="priorityIn">       Input: Anzeigepriorität der Ebene (-500 bis 500). </param>
    /// <returns>   Integer Erfolgs-Code. </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlLevel_setDisplayPriority(
        long modelRefIn,
        int levelIdIn,
        int priorityIn);

    /// <summary>
    /// Bekommt die Anzeigepriorität der angegebene Ebene. </summary>
    /// <param name="priorityOut">       Output: Anzeigepriorität der Ebene. </param>
    /// <param name="modelRefIn">        Input: Referenzmodell. </param>
    /// <param name="levelIdIn">         Input: ID der Ebene. </param>
    /// <returns>   Integer Erfolgs-Code. </returns>
    [DllImport("stdmdlbltin.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int mdlLevel_getDisplayPriority(
        ref int priorityOut,
        long modelRefIn,
        int levelIdIn);

    #endregion snippets
}
