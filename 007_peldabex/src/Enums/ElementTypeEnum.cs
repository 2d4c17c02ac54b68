/*
 * Declares the enumerations the program uses to name drawing element type numbers, element
 * classes, model kinds to include, message priorities and status results. The element type enum
 * maps each numeric type from 0 to 127 to a name, and each of its members carries a German
 * Description attribute that can be read as a display label. Only the model type enum is marked as
 * a bit set; the others are plain value lists. Every member has an explicit number, so reordering
 * members leaves stored or compared values unchanged.
 */
using System;
using System.ComponentModel;

namespace peldabex.Enums
{
    /// <summary>
    /// https://communities.bentley.com/other/microstation_programmers/f/microstation_g_net_programming_forum/182348/element-types
    /// </summary>
    public enum AllElementTypeEnum
    {
        /// <summary>
        /// None is zero, so default(AllElementTypeEnum) and any uninitialized field of this type
        /// read as None.
        /// </summary>
        [Description("None")]
        None = 0,
        [Description("Zellbibliothekskopf")]
        CellLibraryHeader = 1,
        [Description("Zelle")]
        CellHeader = 2,
        [Description("Linie")]
        Line = 3,
        [Description("Polygonzug")]
        LineString = 4,
        [Description("Gruppendaten (Referenzen, benannte Ansichten)")]
        GroupData = 5,
        [Description("Polygonfläche")]
        Shape = 6,
        [Description("Textknoten")]
        TextNode = 7,
        [Description("Digitizer Setup")]
        DigSetData = 8,
        [Description("Zeichnungsdatei, Kopf")]
        DesignFileHeader = 9,
        [Description("Ebenensymbolik")]
        LevelSymbology = 10,
        [Description("Kurve")]
        Curve = 11,
        [Description("komplexe Kette")]
        ComplexString = 12,
        [Description("Kegel")]
        Conic = 13,
        [Description("komplexe Polygonfläche")]
        ComplexShape = 14,
        [Description("Ellipse")]
        Ellipse = 15,
        [Description("Bogen")]
        Arc = 16,
        [Description("Text")]
        Text = 17,
        [Description("3D Oberfläche, Kopf")]
        Surface = 18,
        [Description("3D Körper, Kopf")]
        Solid = 19,
        [Description("Subfigure")]
        Subfigure = 20,
        [Description("Bspline Pol")]
        BsplinePole = 21,
        [Description("Punktkette")]
        PointString = 22,
        [Description("3D kreisförmiger Kegelstumpf")]
        Cone = 23,
        [Description("3D Bspline Oberfläche, Kopf")]
        BsplineSurface = 24,
        [Description("3D Bspline Oberfläche, Umrandung")]
        BsplineBoundary = 25,
        [Description("Bspline Knoten")]
        BsplineKnot = 26,
        [Description("Bspline Kurve, Kopf")]
        BsplineCurve = 27,
        [Description("Bspline Faktor Stärke")]
        BsplineWeight = 28,
        /// <summary>
        /// Numbers 29 to 32 get placeholder members whose Description only repeats the number, so
        /// every value from 0 to 44 still has a named member.
        /// </summary>
        [Description("Element Typ 29")]
        ElementType_29 = 29,
        [Description("Element Typ 30")]
        ElementType_30 = 30,
        [Description("Element Typ 31")]
        ElementType_31 = 31,
        [Description("Element Typ 32")]
        ElementType_32 = 32,
        [Description("Bemaßung")]
        Dimension = 33,
        [Description("Pseudozelldefinition")]
        SharedCellDefinition = 34,
        [Description("Pseudozelle")]
        SharedCell = 35,
        [Description("Mehrfachlinie")]
        MultiLine = 36,
        [Description("Sachdaten")]
        Tag = 37,
        [Description("DgnStoreComponent Smart Geometry")]
        DgnStoreComponent = 38,
        [Description("DgnStoreHeader")]
        DgnStoreHeader = 39,
        [Description("Element Typ 40")]
        ElementType_40 = 40,
        [Description("Element Typ 41")]
        ElementType_41 = 41,
        [Description("Element Typ 42")]
        ElementType_42 = 42,
        [Description("Element Typ 43")]
        ElementType_43 = 43,
        [Description("ElementType44 ")]
        ElementType44 = 44,
        /// <summary>
        /// The sequence jumps from 44 to 51, and later skips 52, 53 and 55; casting one of these
        /// missing numbers still yields a value of this type, but Enum.IsDefined returns false for
        /// it and ToString gives the bare number, such as "47".
        /// </summary>
        [Description("ARCH")]
        ARCH = 51,
        [Description("SDS")]
        SDS = 54,
        [Description("IEDS, WMS (Coordinate Projection System) TerraShare GeoMedia")]
        IEDS_WMS = 56,
        [Description("ICS, SDI (stereo plotter parameters)")]
        ICS_SDI = 57,
        [Description("Text ARRAY")]
        Text_ARRAY = 58,
        [Description("Text STACK")]
        Text_STACK = 59,
        [Description("SIS")]
        SIS = 60,
        [Description("EWS SCHEMATIC")]
        EWS_SCHEMATIC = 61,
        [Description("EWS PANEL")]
        EWS_PANEL = 62,
        [Description("EWS, PDS")]
        EWS_PDS = 63,
        /// <summary>
        /// Numbers 64 to 86 form a block of application element slots with numbered German
        /// descriptions; the member at 66 has a different name but the same kind of description as
        /// its neighbours.
        /// </summary>
        [Description("Applikationselement 64")]
        Application_Element_64 = 64,
        [Description("Applikationselement 65")]
        Application_Element_65 = 65,
        [Description("Applikationselement 66")]
        MicroStation = 66,
        [Description("Applikationselement 67")]
        Application_Element_67 = 67,
        [Description("Applikationselement 68")]
        Application_Element_68 = 68,
        [Description("Applikationselement 69")]
        Application_Element_69 = 69,
        [Description("Applikationselement 70")]
        Application_Element_70 = 70,
        [Description("Applikationselement 71")]
        Application_Element_71 = 71,
        [Description("Applikationselement 72")]
        Application_Element_72 = 72,
        [Description("Applikationselement 73")]
        Application_Element_73 = 73,
        [Description("Applikationselement 74")]
        Application_Element_74 = 74,
        [Description("Applikationselement 75")]
        Application_Element_75 = 75,
        [Description("Applikationselement 76")]
        Application_Element_76 = 76,
        [Description("Applikationselement 77")]
        Application_Element_77 = 77,
        [Description("Applikationselement 78")]
        Application_Element_78 = 78,
        [Description("Applikationselement 79")]
        Application_Element_79 = 79,
        [Description("Applikationselement 80")]
        Application_Element_80 = 80,
        [Description("Applikationselement 81")]
        Application_Element_81 = 81,
        [Description("Applikationselement 82")]
        Application_Element_82 = 82,
        [Description("Applikationselement 83")]
        Application_Element_83 = 83,
        [Description("Applikationselement 84")]
        Application_Element_84 = 84,
        [Description("Applikationselement 85")]
        Application_Element_85 = 85,
        [Description("Applikationselement 86")]
        Application_Element_86 = 86,
        /// <summary>
        /// Numbers 87 to 94 cover raster headers, components, references, hierarchy and frames,
        /// with 89 as a generic application slot in between.
        /// </summary>
        [Description("Raster, Kopfdaten")]
        RasterHeader = 87,
        [Description("Raster, Komponenten")]
        RasterComponent = 88,
        [Description("Application_Element_89")]
        Application_Element_89 = 89,
        [Description("Rasterreferenz, Kopfdaten")]
        RasterReference = 90,
        [Description("Rasterreferenz, Komponenten")]
        RasterReferenceComponent = 91,
        [Description("Rasterhierarchie")]
        RasterHierarchy = 92,
        [Description("Rasterhierarchie Komponente")]
        RasterHierarchyComponent = 93,
        [Description("Rasteranhang (Rahmen)")]
        RasterFrame = 94,
        [Description("Tabelleneintrag")]
        TableEntry = 95,
        [Description("Tabelle, Kopf")]
        Table = 96,
        [Description("Ansichtsgruppe")]
        ViewGroup = 97,
        [Description("Ansicht")]
        View = 98,
        [Description("Ebenen Maske")]
        LevelMask = 99,
        [Description("Referenzanhang")]
        ReferenceAttachment = 100,
        [Description("Matrix, Kopf")]
        MatrixHeader = 101,
        [Description("Matrix ganzzahlige Daten")]
        MatrixIntegerData = 102,
        [Description("Matrix reelle Zahlen")]
        MatrixDoubleData = 103,
        /// <summary>
        /// Three members, at 104, 109 and 110, share the description "unbekannt", so a lookup by
        /// description text alone cannot tell them apart.
        /// </summary>
        [Description("unbekannt")]
        unknown = 104,
        [Description("Netz, Kopf")]
        MeshHeader = 105,
        [Description("erweitertes grafisches Element (Tabelle u.a.)")]
        Graphical_Extended_Element_complex = 106,
        [Description("erweitertes nicht grafisches Element (Tabelle u.a.)")]
        NonGraphical_Extended_Element_complex = 107,
        [Description("Referenz Überschreibung")]
        ReferenceOverride = 108,
        [Description("unbekannt")]
        unknown_109 = 109,
        [Description("unbekannt")]
        unknown_110 = 110,
        [Description("benannte Gruppe, Kopf")]
        NamedGroupHeader = 110,
        [Description("benannte Gruppe, Komponenten")]
        NamedGroupComponent = 111,
        /// <summary>
        /// Numbers 112 to 125 form a second block of numbered application element slots.
        /// </summary>
        [Description("Applikationselement 112")]
        Application_Element_112 = 112,
        [Description("Applikationselement 113")]
        Application_Element_113 = 113,
        [Description("Applikationselement 114")]
        Application_Element_114 = 114,
        [Description("Applikationselement 115")]
        Application_Element_115 = 115,
        [Description("Applikationselement 116")]
        Application_Element_116 = 116,
        [Description("Applikationselement 117")]
        Application_Element_117 = 117,
        [Description("Applikationselement 118")]
        Application_Element_118 = 118,
        [Description("Applikationselement 119")]
        Application_Element_119 = 119,
        [Description("Applikationselement 120")]
        Application_Element_120 = 120,
        [Description("Applikationselement 121")]
        Application_Element_121 = 121,
        [Description("Applikationselement 122")]
        Application_Element_122 = 122,
        [Description("Applikationselement 123")]
        Application_Element_123 = 123,
        [Description("Applikationselement 124")]
        Application_Element_124 = 124,
        [Description("Applikationselement 125")]
        Application_Element_125 = 125,
        [Description("benutzerdefiniert")]
        User_defined = 126,
        /// <summary>
        /// reserved at 127 is the highest member, so every named type number fits in seven bits,
        /// from 0 to 127.
        /// </summary>
        [Description("Reserviert")]
        reserved = 127
        
    }






    /// <summary>
    /// Values run 0 to 6 with no Flags attribute, and they overlap as bits (PatternComponent |
    /// Construction gives 3, which is Dimension), so each value must be treated as a single
    /// exclusive choice.
    /// </summary>
    public enum ElementClassEnum
    {
        Primary = 0,                //Element ist ein eigenständiges Element (Attribut Eigenständig)
        PatternComponent = 1,       //Element ist Teil einer Strichmusterzelle (Attribut Komponente)
        Construction = 2,
        Dimension = 3,
        PrimaryRule = 4,
        LinearPatterned = 5,
        ConstructionRule = 6,
    }



    /// <summary>
    /// Each base member is a distinct power of two, so members can be combined with | and tested
    /// with HasFlag or a mask, and Flags makes ToString list the names of a combination.
    /// </summary>
    [Flags]
    public enum IncludeDgnModelTypeEnum
    {
        Normal = 1,
        Sheet = 2,
        Drawing = 4,
        DgnComponentDefinition = 8,
        /// <summary>
        /// Default uses bit 32, which lies outside every group below, so GroupAll (15) does not
        /// include it; the value 16 is not used.
        /// </summary>
        Default = 32,

        /// <summary>
        /// Adding distinct single bits equals OR-ing them: 1 + 2 + 4 gives 7.
        /// </summary>
        GroupVisible = Normal + Sheet + Drawing,

        /// <summary>
        /// 1 + 2 gives 3, so a test like (value &amp; GroupDWGcompatible) != 0 matches Normal or
        /// Sheet but not Drawing.
        /// </summary>
        GroupDWGcompatible = Normal + Sheet,

        /// <summary>
        /// GroupAll is 15, all four model bits; HasFlag(GroupAll) is true only when all four are
        /// set, while a nonzero AND with it is true when any one is set.
        /// </summary>
        GroupAll = Normal + Sheet + Drawing + DgnComponentDefinition
    }




    /// <summary>
    /// Priorities are consecutive from 10 to 14 and rise as severity falls, so a numeric comparison
    /// such as priority &lt;= MessageCenterPriorityWarning selects errors and warnings only.
    /// </summary>
    public enum MessageCenterPriorityEnum
    {
        // Summary:
        //     Error priority indicates that the message should be marked as an error.
        MessageCenterPriorityError = 10,
        //
        // Summary:
        //     Warning priority indicates that the message should be marked as a warning.
        MessageCenterPriorityWarning = 11,
        //
        // Summary:
        //     Info priority indicates that the message should be marked as Information.
        MessageCenterPriorityInfo = 12,
        //
        // Summary:
        //     Debug priority indicates that the message should be marked as Debug.
        MessageCenterPriorityDebug = 13,
        //
        // Summary:
        //     No priority indicates the message should be ignored and not displayed.
        MessageCenterPriorityNone = 14
    }




    /// <summary>
    /// Apart from Ok (0), each code is its own power of two from 2 to 32, with 1 unused, but the
    /// enum has no Flags attribute, so an OR like Warning | Error yields 12, which has no name and
    /// prints as "12".
    /// </summary>
    public enum StatusEnum
    {
        // Summary:
        //     Standard completion status code indicates successful completion.
        Ok = 0,
        //
        // Summary:
        //     Status bit indicating informative result.
        Info = 2,
        //
        // Summary:
        //     Status bit indicating warning result.
        Warning = 4,
        //
        // Summary:
        //     Status bit indicating an error result.
        Error = 8,
        //
        // Summary:
        //     Status bit indicating a severe error; the execution of the operation should
        //     probably not continue.
        Critical = 16,
        //
        // Summary:
        //     Status bit indicating a fatal error; the application probably should be aborted.
        Fatal = 32
    }
}
