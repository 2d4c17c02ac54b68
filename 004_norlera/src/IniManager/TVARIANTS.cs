/*
 * Describes one import variant as a mutable value struct. It holds the section and display name,
 * file filter and scales, and which log, report and command files to produce. It also holds
 * grouping and parsing rules, the element lists for the plain, column-oriented and GSI formats,
 * paths, coordinate factors, report file names, start and end commands and a selection point.
 * Value equality is hand-written: == checks the five arrays element by element and every scalar
 * field, != repeats those checks and negates them, and Equals routes to ==. TagSets is the one
 * field left out of comparison. TTAGSETS groups named key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace IniManager
{
    /// <summary>
    /// Struktur der Variante
    /// </summary>
    public struct TVARIANTS
    {
        public string SectionName;           //Name des Opens in der KOR-Datei
        public string VariantName;           //hier steht der Name der Variante in der Auswahl
        public string Filefilter;
        /// <summary>
        /// Arrays here are references: copying a TVARIANTS copies only the reference, so both
        /// copies share the same elements and see each other's changes to them.
        /// </summary>
        public string[] Scales;              //hier stehen die Scales, die zur Variante gehören

        public bool LogFile;                 //enthält, ob eine Log-Datei erzeugt werden soll
        public bool ReportFile;              //enthält, ob eine Report-Datei erzeugt werden soll
        public bool CommandFile;             //enthält, ob eine Command-Datei erzeugt werden soll

        public bool GroupElements;           //enthält, ob die KOR-Elemente gruppiert werden sollen
        public bool NamedGroup;              //enthält, ob eine bestimmte Gruppenzugehörigkeit gegeben werden soll. 
        public string DateTimeFormat;
        public string ShortenCoords;
        public bool AutomaticSkipBadPoints;  //enthält, ob Punkte ohne Koordinaten automatisch übersprungen werden sollen

        public string NamedGroupName;        //enthält den Namen der Gruppenzugehörigkeit.

        public int Headlines;                //anzahl an überspringenden Headlines 0 = keine

        public string Parameter;             //wie die Parameter in der Parameterzeile angeordnet sind (Nummer, Code, Rechts, Hoch)
        public string Separator;             //mit welchem Trennzeichen sind die Parameter in der Parameterzeile getrennt
        public string ParameterArray;        //die Parameter als Array (Nummer, Rechts, Hoch, Code) 

        public string[] Elements;            //enthält alle Elemente der Variante zur Kor2Cad-KOR-Datei             
        public string[] ElementType;         //vereinfacht den AlementTyp dass die Prüfung ob bestehendes Element aktualisiert werden kann OK ist    

        /// <summary>
        /// Equality on these two arrays relies on whatever == TColumnOrientedParameter and
        /// TGSIParameter provide, or on reference identity if either is a class without one.
        /// </summary>
        public TColumnOrientedParameter[] copElements;  //enthält alle Elemente für COP-Format (aOptima - CADkas-Format)
        public TGSIParameter[] gsiElements;             //enthält alle Elemente für GSI-Format (Trimble)

        //Pfad und Parameter für Import-Datei
        public string Path;                  //enthält den Pfad zur zu importierenden Datei

        //XYZ-Parameter
        public string XYZFactor;             //Faktor der Koordinaten    
        /// <summary>
        /// Factor, format and offset are stored and compared as strings, so a factor of "1" and one
        /// of "1.0" make two variants unequal.
        /// </summary>
        public string XYZFormat;             //Format der Koordinaten
        public string XYZOffset;             //Offset der Koordinaten

        //Report-Filename
        public string CSVFilename;
        public string TAGFilename;        
        public string LOGFilename;

        //Sets für Tags
        public TTAGSETS[] TagSets;

        //starten eines Microstation-Command-vor und nach der Reportdateien-Erstellung.
        public string ACStartCommand;
        /// <summary>
        /// The AC and MS command pairs and the two integer modes below all take part in ==, so
        /// changing any one of them makes two variants unequal.
        /// </summary>
        public string ACEndCommand;
        public string MSStartCommand;
        public string MSEndCommand;

        public int CoordReadTechnique;

        public int ElementOperationType;

        //Eckpunkte des auf den zu selektierenden Bereich.
        public double SelectElementsAreaX;
        public double SelectElementsAreaY;

        /// <summary>
        /// Returns the same value for every instance, which stays consistent with Equals whatever
        /// the fields hold. In a Dictionary or HashSet, all TVARIANTS keys share one hash, so each
        /// lookup falls back to Equals against every stored key.
        /// </summary>
        public override int GetHashCode()
        {
            return -1;
        }
        /// <summary>
        /// Equals is true only for another TVARIANTS whose fields match under the == operator;
        /// null or another type is not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is TVARIANTS) && (this == (TVARIANTS)obj);
        }
        /// <summary>
        /// Two variants are equal only when all five array flags hold and every scalar in the final
        /// expression matches; TagSets is never looked at.
        /// </summary>
        public static bool operator ==(TVARIANTS varianta, TVARIANTS variantb)
        {
            bool returnarray = true;
            // Null matches only null: null against an empty array gives false here, while two
            // empty arrays pass because the loop body never runs.
            returnarray = (varianta.Scales == null) == (variantb.Scales == null);
            if (returnarray && varianta.Scales != null)
            {
                // Lengths must agree before the loop, so indexing variantb with the length of
                // varianta cannot run past its end.
                returnarray = (varianta.Scales.Length == variantb.Scales.Length);
                if (returnarray)
                {
                    for (int i = 0; i < varianta.Scales.Length; i++)
                    {
                        // Once a mismatch sets the flag false, later iterations skip the
                        // comparison, so it stays false; for example, {"1","2","3"} against
                        // {"1","5","3"} turns false at i = 1 and remains false.
                        if (returnarray)
                        {
                            returnarray = (varianta.Scales[i] == variantb.Scales[i]);
                        }
                    }
                }
            }

            bool returnelementsarray = true;
            // The same null, length and per-element pattern repeats for Elements, ElementType,
            // copElements and gsiElements, each with its own flag.
            returnelementsarray = (varianta.Elements == null) == (variantb.Elements == null);
            if (returnelementsarray && varianta.Elements != null)
            {
                returnelementsarray = (varianta.Elements.Length == variantb.Elements.Length);
                if (returnelementsarray)
                {
                    for (int i = 0; i < varianta.Elements.Length; i++)
                    {
                        if (returnelementsarray)
                        {
                            returnelementsarray = (varianta.Elements[i] == variantb.Elements[i]);
                        }
                    }
                }
            }

            bool returnelementtypearray = true;
            returnelementtypearray = (varianta.ElementType == null) == (variantb.ElementType == null);
            if (returnelementtypearray && varianta.ElementType != null)
            {
                returnelementtypearray = (varianta.ElementType.Length == variantb.ElementType.Length);
                if (returnelementtypearray)
                {
                    for (int i = 0; i < varianta.ElementType.Length; i++)
                    {
                        if (returnelementtypearray)
                        {
                            returnelementtypearray = (varianta.ElementType[i] == variantb.ElementType[i]);
                        }
                    }
                }
            }

            bool returncopelementsarray = true;
            returncopelementsarray = (varianta.copElements == null) == (variantb.copElements == null);
            if (returncopelementsarray && varianta.copElements != null)
            {
                returncopelementsarray = (varianta.copElements.Length == variantb.copElements.Length);
                if (returncopelementsarray)
                {
                    for (int i = 0; i < varianta.copElements.Length; i++)
                    {
                        if (returncopelementsarray)
                        {
                            // Per-element comparison goes through the == of
                            // TColumnOrientedParameter, not through this struct's rules.
                            returncopelementsarray = (varianta.copElements[i] == variantb.copElements[i]);
                        }
                    }
                }
            }

            bool returngsiElements = true;
            returngsiElements = (varianta.gsiElements == null) == (variantb.gsiElements == null);
            if (returngsiElements && varianta.gsiElements != null)
            {
                returngsiElements = (varianta.gsiElements.Length == variantb.gsiElements.Length);
                if (returngsiElements)
                {
                    for (int i = 0; i < varianta.gsiElements.Length; i++)
                    {
                        if (returngsiElements)
                        {
                            // Likewise, this uses the == of TGSIParameter for each element.
                            returngsiElements = (varianta.gsiElements[i] == variantb.gsiElements[i]);
                        }
                    }
                }
            }

            // Strings use string ==, which is ordinal and case-sensitive, and null equals only
            // null; doubles use ==, so NaN never matches. All array flags are computed before this
            // expression, so every array is scanned even when a scalar already differs.
            return ((varianta.SectionName == variantb.SectionName) && (varianta.VariantName == variantb.VariantName) && (varianta.Filefilter == variantb.Filefilter) &&
                returnarray &&
                (varianta.LogFile == variantb.LogFile) && (varianta.ReportFile == variantb.ReportFile) && (varianta.CommandFile == variantb.CommandFile) &&
                (varianta.GroupElements == variantb.GroupElements) && (varianta.NamedGroup == variantb.NamedGroup) && (varianta.AutomaticSkipBadPoints == variantb.AutomaticSkipBadPoints) && (varianta.NamedGroupName == variantb.NamedGroupName) &&
                (varianta.Headlines == variantb.Headlines) &&
                (varianta.Parameter == variantb.Parameter) && (varianta.DateTimeFormat == variantb.DateTimeFormat) && (varianta.ShortenCoords == variantb.ShortenCoords) && (varianta.Separator == variantb.Separator) && (varianta.ParameterArray == variantb.ParameterArray) &&
                returnelementsarray && returnelementtypearray && returncopelementsarray && returngsiElements &&
                (varianta.Path == variantb.Path) &&
                (varianta.XYZFactor == variantb.XYZFactor) && (varianta.XYZFormat == variantb.XYZFormat) && (varianta.XYZOffset == variantb.XYZOffset) &&
                (varianta.CSVFilename == variantb.CSVFilename) && (varianta.TAGFilename == variantb.TAGFilename) && (varianta.LOGFilename == variantb.LOGFilename) &&
                (varianta.ACStartCommand == variantb.ACStartCommand) && (varianta.ACEndCommand == variantb.ACEndCommand) && (varianta.MSStartCommand == variantb.MSStartCommand) && (varianta.MSEndCommand == variantb.MSEndCommand) && (varianta.CoordReadTechnique == variantb.CoordReadTechnique) &&
                (varianta.ElementOperationType == variantb.ElementOperationType) && (varianta.SelectElementsAreaX == variantb.SelectElementsAreaX) && (varianta.SelectElementsAreaY == variantb.SelectElementsAreaY)
                );
        }
        /// <summary>
        /// Recomputes every check of == instead of calling it, then negates the final conjunction,
        /// so it returns the opposite of == for the same pair. A field added to one operator must
        /// be added to the other, or the two drift apart.
        /// </summary>
        public static bool operator !=(TVARIANTS varianta, TVARIANTS variantb)
        {
            bool returnarray = true;
            returnarray = (varianta.Scales == null) == (variantb.Scales == null);
            if (returnarray && varianta.Scales != null)
            {
                returnarray = (varianta.Scales.Length == variantb.Scales.Length);
                if (returnarray)
                {
                    for (int i = 0; i < varianta.Scales.Length; i++)
                    {
                        if (returnarray)
                        {
                            returnarray = (varianta.Scales[i] == variantb.Scales[i]);
                        }
                    }
                }
            }

            bool returnelementsarray = true;
            returnelementsarray = (varianta.Elements == null) == (variantb.Elements == null);
            if (returnelementsarray && varianta.Elements != null)
            {
                returnelementsarray = (varianta.Elements.Length == variantb.Elements.Length);
                if (returnelementsarray)
                {
                    for (int i = 0; i < varianta.Elements.Length; i++)
                    {
                        if (returnelementsarray)
                        {
                            returnelementsarray = (varianta.Elements[i] == variantb.Elements[i]);
                        }
                    }
                }
            }

            bool returnelementtypearray = true;
            returnelementtypearray = (varianta.ElementType == null) == (variantb.ElementType == null);
            if (returnelementtypearray && varianta.ElementType != null)
            {
                returnelementtypearray = (varianta.ElementType.Length == variantb.ElementType.Length);
                if (returnelementtypearray)
                {
                    for (int i = 0; i < varianta.ElementType.Length; i++)
                    {
                        if (returnelementtypearray)
                        {
                            returnelementtypearray = (varianta.ElementType[i] == variantb.ElementType[i]);
                        }
                    }
                }
            }

            bool returncopelementsarray = true;
            returncopelementsarray = (varianta.copElements == null) == (variantb.copElements == null);
            if (returncopelementsarray && varianta.copElements != null)
            {
                returncopelementsarray = (varianta.copElements.Length == variantb.copElements.Length);
                if (returncopelementsarray)
                {
                    for (int i = 0; i < varianta.copElements.Length; i++)
                    {
                        if (returncopelementsarray)
                        {
                            returncopelementsarray = (varianta.copElements[i] == variantb.copElements[i]);
                        }
                    }
                }
            }

            bool returngsiElements = true;
            returngsiElements = (varianta.gsiElements == null) == (variantb.gsiElements == null);
            if (returngsiElements && varianta.gsiElements != null)
            {
                returngsiElements = (varianta.gsiElements.Length == variantb.gsiElements.Length);
                if (returngsiElements)
                {
                    for (int i = 0; i < varianta.gsiElements.Length; i++)
                    {
                        if (returngsiElements)
                        {
                            returngsiElements = (varianta.gsiElements[i] == variantb.gsiElements[i]);
                        }
                    }
                }
            }

            return !((varianta.SectionName == variantb.SectionName) && (varianta.VariantName == variantb.VariantName) && (varianta.Filefilter == variantb.Filefilter) &&
                returnarray &&
                (varianta.LogFile == variantb.LogFile) && (varianta.ReportFile == variantb.ReportFile) && (varianta.CommandFile == variantb.CommandFile) &&
                (varianta.GroupElements == variantb.GroupElements) && (varianta.NamedGroup == variantb.NamedGroup) && (varianta.AutomaticSkipBadPoints == variantb.AutomaticSkipBadPoints) && (varianta.NamedGroupName == variantb.NamedGroupName) &&
                (varianta.Headlines == variantb.Headlines) &&
                (varianta.Parameter == variantb.Parameter) && (varianta.DateTimeFormat == variantb.DateTimeFormat) && (varianta.ShortenCoords == variantb.ShortenCoords) && (varianta.Separator == variantb.Separator) && (varianta.ParameterArray == variantb.ParameterArray) &&
                returnelementsarray && returnelementtypearray && returncopelementsarray && returngsiElements &&
                (varianta.Path == variantb.Path) &&
                (varianta.XYZFactor == variantb.XYZFactor) && (varianta.XYZFormat == variantb.XYZFormat) && (varianta.XYZOffset == variantb.XYZOffset) &&
                (varianta.CSVFilename == variantb.CSVFilename) && (varianta.TAGFilename == variantb.TAGFilename) && (varianta.LOGFilename == variantb.LOGFilename) &&
                (varianta.ACStartCommand == variantb.ACStartCommand) && (varianta.ACEndCommand == variantb.ACEndCommand) && (varianta.MSStartCommand == variantb.MSStartCommand) && (varianta.MSEndCommand == variantb.MSEndCommand) && (varianta.CoordReadTechnique == variantb.CoordReadTechnique) &&
                (varianta.ElementOperationType == variantb.ElementOperationType) && (varianta.SelectElementsAreaX == variantb.SelectElementsAreaX) && (varianta.SelectElementsAreaY == variantb.SelectElementsAreaY)
                );
        }
    }

    /// <summary>
    /// Struktur für die Tagsets der externen Parameter
    /// </summary>
    public class TTAGSETS
    {
        /// <summary>
        /// TTAGSETS is a class, so TagSets holds references to shared objects, and two variants can
        /// point at the same tag set.
        /// </summary>
        public string TagSetName;
        /// <summary>
        /// An array of pairs rather than a dictionary, so duplicate keys and their order are kept
        /// exactly as stored.
        /// </summary>
        public KeyValuePair<string, string>[] KeyValue;
    }
}
