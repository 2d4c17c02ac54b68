/*
 * Declares the shapes of settings read from the program ini. TVARIANTS describes one import
 * variant with its files, parsing options and element lists, TTAGSETS maps a tag set name to
 * key-value pairs, GSI_handling lists ways of treating a GSI word, and TUSERSETTINGS holds the
 * window geometry and user choices that CUserini loads and saves. TVARIANTS defines its own value
 * equality: == and != compare every scalar field and five arrays element by element, and leave
 * TagSets out.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace norlera.IniManager
{
    /// <summary>
    /// A struct, so assigning one copies its scalar fields, while its arrays stay shared between
    /// the copies.
    /// </summary>
    public struct TVARIANTS
    {

        public string SectionName;         // Abschnitt in der ini
        public string VariantName;         // Name der Variante
        public string Filefilter;          // Dateifilter (*.asc)
        public string[] Scales;             // Massstaeben von
        public bool LogFile;               // Logging
        public bool ReportFile;            // Report
        public bool CommandFile;            // command file
        public bool GroupElements;         // gruppieren
        public bool NamedGroup;            // benannte Gruppierung
        public string DateTimeFormat;       // Zeitformat
        public string ShortenCoords;        // Koordinatenwerte auf ganze Meter kuerzen
        public bool AutomaticSkipBadPoints;        // bad points nicht abfragen, einfach nicht platzieren 
        public string NamedGroupName;       // Variablenausgabe
        public int Headlines;      // Headlines ueberspringen
        public string Parameter;    // Parameterstring
        public string Separator;    // Trennzeichen in asc
        public string ParameterArray; // Parameter als String-Array
        public string[] Elements;           // Liste der Elemente zum Platzieren ; anstatt Bloecke kann jede einzelne auszuwaehlende / platzierende Einheit angegeben werden
        public String[] ElementType;        // Liste der Elementtypen zur Unterscheidung der Objekte in der Elementliste
        public TColumnOrientedParameter[] copElements;    // Liste der Elemente speziell fuer das Einlesen mit spaltenorientierte Formaten wie csv oder asc
        public TGSIParameter[] gsiElements;    // Liste der Elemente speziell fuer das Einlesen mit GSI Format in columns 11-18 beginnend
        public string Path;                 // Lesepfad
        public string XYZFactor;            // Parameter zur Manipulation der Koordinatendaten
        public string XYZFormat;
        public string XYZOffset;
        public string CSVFilename;          // Dateiname fuer CSV export
        public string TAGFilename;          // Dateiname fuer Tag export (Linien als Polylinien mit speziellen Sets)
        public string LOGFilename;          // Dateiname fuer log export
        public TTAGSETS[] TagSets;          // Umsetzen einer ausgesuchten Element-Codeliste in eine Tag-Liste
        public string MSStartCommand;       // Startkommando
        public string MSEndCommand;         // Endkommando
        public int CoordReadTechnique;      // 0 open file, 1 iterate over GetNext
        public int ElementOperationType;      // 0 block placement, 1 point search, 2 line search
        public double SelectElementsAreaX;          // Suchbereich X
        public double SelectElementsAreaY;          // Suchbereich Y

        // comparison definitions
        public override int GetHashCode() { return -1; }
        /// <summary>
        /// Returns false for null or any other type; otherwise it unboxes and uses ==. Because
        /// GetHashCode returns -1 for every value, hashing stays consistent with this equality, but
        /// all variants share one hash bucket.
        /// </summary>
        public override bool Equals(object obj) { return obj is TVARIANTS && this == (TVARIANTS)obj; }

        /// <summary>
        /// For each of Scales, Elements, ElementType, copElements and gsiElements, two nulls count
        /// as equal, one null as unequal, and otherwise the lengths must match and each pair of
        /// items must be equal under ==. For the string arrays this compares text by value;
        /// copElements and gsiElements use the == their item types provide.
        /// </summary>
        public static bool operator ==(TVARIANTS varianta, TVARIANTS variantb)
        {
            // The initial true is overwritten at once. For example, Scales {"500","1000"} against
            // {"500","2000"} gives matching lengths of 2, a true result at index 0 and false at
            // index 1, so the arrays are unequal.
            bool arrayequality = true;
            arrayequality = ((varianta.Scales == null) == (variantb.Scales == null));
            // Once the null test has passed with a's array non-null, b's array is known to be
            // non-null as well, so reading its Length does not throw.
            if (arrayequality && varianta.Scales != null)
            {
                arrayequality = (varianta.Scales.Length == variantb.Scales.Length);
                // The loop runs to the end even after a mismatch; the inner if only keeps the
                // false result from being overwritten.
                if (arrayequality) for (int i = 0; i < varianta.Scales.Length; i++)
                        if (arrayequality) arrayequality = (varianta.Scales[i] == variantb.Scales[i]);
            }
            bool arrayequality1 = true;
            arrayequality1 = ((varianta.Elements == null) == (variantb.Elements == null));
            if (arrayequality1 && varianta.Elements != null)
            {
                arrayequality1 = (varianta.Elements.Length == variantb.Elements.Length);
                if (arrayequality1) for (int i = 0; i < varianta.Elements.Length; i++)
                        if (arrayequality1) arrayequality1 = (varianta.Elements[i] == variantb.Elements[i]);
            }
            bool arrayequality2 = true;
            arrayequality2 = ((varianta.ElementType == null) == (variantb.ElementType == null));
            if (arrayequality2 && varianta.ElementType != null)
            {
                arrayequality2 = (varianta.ElementType.Length == variantb.ElementType.Length);
                if (arrayequality2) for (int i = 0; i < varianta.ElementType.Length; i++)
                        if (arrayequality2) arrayequality2 = (varianta.ElementType[i] == variantb.ElementType[i]);
            }
            bool arrayequality3 = true;
            arrayequality3 = ((varianta.copElements == null) == (variantb.copElements == null));
            if (arrayequality3 && varianta.copElements != null)
            {
                arrayequality3 = (varianta.copElements.Length == variantb.copElements.Length);
                if (arrayequality3) for (int i = 0; i < varianta.copElements.Length; i++)
                        if (arrayequality3) arrayequality3 = (varianta.copElements[i] == variantb.copElements[i]);
            }
            bool arrayequality4 = true;
            arrayequality4 = ((varianta.gsiElements == null) == (variantb.gsiElements == null));
            if (arrayequality4 && varianta.gsiElements != null)
            {
                arrayequality4 = (varianta.gsiElements.Length == variantb.gsiElements.Length);
                if (arrayequality4) for (int i = 0; i < varianta.gsiElements.Length; i++)
                        if (arrayequality4) arrayequality4 = (varianta.gsiElements[i] == variantb.gsiElements[i]);
            }

            // The non-short-circuit & evaluates every comparison. Strings compare by value and
            // doubles exactly, so a NaN search area makes a variant unequal even to itself. Two
            // variants that differ only in TagSets compare as equal.
            return ((varianta.SectionName == variantb.SectionName) &
              (varianta.VariantName == variantb.VariantName) &
              (varianta.Filefilter == variantb.Filefilter) &
              (arrayequality) &
              (varianta.LogFile == variantb.LogFile) &
              (varianta.ReportFile == variantb.ReportFile) &
              (varianta.CommandFile == variantb.CommandFile) &
              (varianta.GroupElements == variantb.GroupElements) &
              (varianta.NamedGroup == variantb.NamedGroup) &
              (varianta.AutomaticSkipBadPoints == variantb.AutomaticSkipBadPoints) &
              (varianta.NamedGroupName == variantb.NamedGroupName) &
              (varianta.Headlines == variantb.Headlines) &
              (varianta.Parameter == variantb.Parameter) &
              (varianta.DateTimeFormat == variantb.DateTimeFormat) &
              (varianta.ShortenCoords == variantb.ShortenCoords) &
              (varianta.Separator == variantb.Separator) &
              (varianta.ParameterArray == variantb.ParameterArray) &
              (arrayequality1) &
              (arrayequality2) &
              (arrayequality3) &
              (arrayequality4) &
              (varianta.Path == variantb.Path) &
              (varianta.XYZFactor == variantb.XYZFactor) &
              (varianta.XYZFormat == variantb.XYZFormat) &
              (varianta.XYZOffset == variantb.XYZOffset) &
              (varianta.CSVFilename == variantb.CSVFilename) &
              (varianta.TAGFilename == variantb.TAGFilename) &
              (varianta.LOGFilename == variantb.LOGFilename) &
              (varianta.MSStartCommand == variantb.MSStartCommand) &
              (varianta.MSEndCommand == variantb.MSEndCommand) &
              (varianta.CoordReadTechnique == variantb.CoordReadTechnique) &
              (varianta.ElementOperationType == variantb.ElementOperationType) &
              (varianta.SelectElementsAreaX == variantb.SelectElementsAreaX) &
              (varianta.SelectElementsAreaY == variantb.SelectElementsAreaY));
        }

        /// <summary>
        /// Rebuilds the array checks on its own instead of negating ==, so any field added to or
        /// removed from one operator has to be changed in the other as well, or the two will
        /// disagree.
        /// </summary>
        public static bool operator !=(TVARIANTS varianta, TVARIANTS variantb)
        {
            bool arrayequality = true;
            arrayequality = ((varianta.Scales == null) == (variantb.Scales == null));
            if (arrayequality && varianta.Scales != null)
            {
                arrayequality = (varianta.Scales.Length == variantb.Scales.Length);
                if (arrayequality) for (int i = 0; i < varianta.Scales.Length; i++)
                        if (arrayequality) arrayequality = (varianta.Scales[i] == variantb.Scales[i]);
            }
            bool arrayequality1 = true;
            arrayequality1 = ((varianta.Elements == null) == (variantb.Elements == null));
            if (arrayequality1 && varianta.Elements != null)
            {
                arrayequality1 = (varianta.Elements.Length == variantb.Elements.Length);
                if (arrayequality1) for (int i = 0; i < varianta.Elements.Length; i++)
                        if (arrayequality1) arrayequality1 = (varianta.Elements[i] == variantb.Elements[i]);
            }
            bool arrayequality2 = true;
            arrayequality2 = ((varianta.ElementType == null) == (variantb.ElementType == null));
            if (arrayequality2 && varianta.ElementType != null)
            {
                arrayequality2 = (varianta.ElementType.Length == variantb.ElementType.Length);
                if (arrayequality2) for (int i = 0; i < varianta.ElementType.Length; i++)
                        if (arrayequality2) arrayequality2 = (varianta.ElementType[i] == variantb.ElementType[i]);
            }
            bool arrayequality3 = true;
            arrayequality3 = ((varianta.copElements == null) == (variantb.copElements == null));
            if (arrayequality3 && varianta.copElements != null)
            {
                arrayequality3 = (varianta.copElements.Length == variantb.copElements.Length);
                if (arrayequality3) for (int i = 0; i < varianta.copElements.Length; i++)
                        if (arrayequality3) arrayequality3 = (varianta.copElements[i] == variantb.copElements[i]);
            }
            bool arrayequality4 = true;
            arrayequality4 = ((varianta.gsiElements == null) == (variantb.gsiElements == null));
            if (arrayequality4 && varianta.gsiElements != null)
            {
                arrayequality4 = (varianta.gsiElements.Length == variantb.gsiElements.Length);
                if (arrayequality4) for (int i = 0; i < varianta.gsiElements.Length; i++)
                        if (arrayequality4) arrayequality4 = (varianta.gsiElements[i] == variantb.gsiElements[i]);
            }

            // True as soon as any field or array differs; this is the complement of == field by
            // field, with the same 34 terms and the same omission of TagSets.
            return ((varianta.SectionName != variantb.SectionName) |
              (varianta.VariantName != variantb.VariantName) |
              (varianta.Filefilter != variantb.Filefilter) |
              (!arrayequality) |
              (varianta.LogFile != variantb.LogFile) |
              (varianta.ReportFile != variantb.ReportFile) |
              (varianta.CommandFile != variantb.CommandFile) |
              (varianta.GroupElements != variantb.GroupElements) |
              (varianta.NamedGroup != variantb.NamedGroup) |
              (varianta.AutomaticSkipBadPoints != variantb.AutomaticSkipBadPoints) |
              (varianta.NamedGroupName != variantb.NamedGroupName) |
              (varianta.Headlines != variantb.Headlines) |
              (varianta.Parameter != variantb.Parameter) |
              (varianta.DateTimeFormat != variantb.DateTimeFormat) |
              (varianta.ShortenCoords != variantb.ShortenCoords) |
              (varianta.Separator != variantb.Separator) |
              (varianta.ParameterArray != variantb.ParameterArray) |
              (!arrayequality1) |
              (!arrayequality2) |
              (!arrayequality3) |
              (!arrayequality4) |
              (varianta.Path != variantb.Path) |
              (varianta.XYZFactor != variantb.XYZFactor) |
              (varianta.XYZFormat != variantb.XYZFormat) |
              (varianta.XYZOffset != variantb.XYZOffset) |
              (varianta.CSVFilename != variantb.CSVFilename) |
              (varianta.TAGFilename != variantb.TAGFilename) |
              (varianta.LOGFilename != variantb.LOGFilename) |
              (varianta.MSStartCommand != variantb.MSStartCommand) |
              (varianta.MSEndCommand != variantb.MSEndCommand) |
              (varianta.CoordReadTechnique != variantb.CoordReadTechnique) |
              (varianta.ElementOperationType != variantb.ElementOperationType) |
              (varianta.SelectElementsAreaX != variantb.SelectElementsAreaX) |
              (varianta.SelectElementsAreaY != variantb.SelectElementsAreaY));
        }

    }

    /// <summary>
    /// A class rather than a struct, so instances are shared by reference; TVARIANTS equality does
    /// not look at them.
    /// </summary>
    public class TTAGSETS
    {
        public string TagSetName;
        public KeyValuePair<string, string>[] KeyValue;
    }

    /// <summary>
    /// NextPoint through AsDate take the implicit values 0 to 6, while FullGSIword is fixed at 99,
    /// so inserting a member shifts the others but not FullGSIword.
    /// </summary>
    public enum GSI_handling { NextPoint, AsNumber, OnlyPrefix, OnlyGeneralData, Payload, PayloadAsText, AsDate, FullGSIword = 99 }

    /// <summary>
    /// Stored and restored by CUserini under PROGRAM_SETTINGS; width and height default to 600 and
    /// 640 and the scale choice to "1000".
    /// </summary>
    public struct TUSERSETTINGS
    {
        public int StartPositionX;
        public int StartPositionY;
        public int StartWidth;
        public int StartHeight;
        public DateTime datetime;
        public string additionalText;
        public string UserChoiceScale;
        public bool ZoomOnLastImport;
    }
}
