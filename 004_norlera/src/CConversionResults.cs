using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Klasse zum Protokollieren von Fehlermeldungen in eine Log-Datei.
/// </summary>
public static class CConversionResults
{
    /// <summary>
    /// Auflistung aller Fehlertexte
    /// Hier sind die Einträge des Enum in Klarschrift angegeben
    /// </summary>
    public static string[] errorMessages = null;

    /// <summary>
    /// Each value is used as an index into errorMessages, so it must stay below the array size of
    /// 100, and a new code needs its text assigned in initErrorMessages.
    /// </summary>
    public enum conversionErrors
    {
        msg01_OK = 0, // einfach positive Antwort
        err01_CodeNotFound = 1, // Code wurde nicht gefunden
        err02_NumericConversionFailed = 2, // Aus dem ini-Eintrag konnte keine Zahl gelesen werden
        err03_UnknownElement = 3, // Das Element im ini-Eintrag wird nicht verstanden
        err04_AC_BlockIsMarkedAsDeleted = 4, // Autocad-Block ist zum Löschen markiert
        err05_AC_BlockNameUnknown = 5, // Autocad-Block unbekannt
        err06_LayerNotFound = 6, // Autocad-Ebene nicht gefunden
        err07_UnknownColorDefinition = 7, // Zeichenfolge zur Farbdefinition nicht erkannt, oder ungültig
        err08_AC_PDModeInvalid = 8, // Autocad-Wert für PDMode liegt ausserhalb des definierten Bereichs
        err09_AC_PDSizeInvalid = 9, // Autocad-Wert für PDSize liegt ausserhalb des definierten Bereichs
        err10_MS_CellNameUnknown = 10, // Microstation Zellenbibliothek enthält nicht den geforderen Zellennamen
        err11_WrongSeparator = 11, // Vermutlich falscher Separator in falscher Anzahl in der csv-Datei
        err12_AC_VersionTooOld = 12, // Die ausgewählte Autocad-Version ist nicht mit den notwendigen Funktionen ausgestattet
        err13_UnknownException = 13, // Ein unbekannter Fehler ist aufgetreten.
        err14_CSVnotfound = 14, // Die CSV Datei kann nicht gefunden werden.
        err15_CSVerror = 16, // Die CSV Datei ist fehlerhaft.

        msg02_Hint = 15
    }

    /// <summary>
    /// One logged conversion problem. pointInfo ties the entry to a row of the point list by
    /// reference, not by content.
    /// </summary>
    public struct TResults
    {
        public conversionErrors errorMessage; // Fehlercode
        public System.Windows.Forms.ListViewItem pointInfo; // Verweis auf den letzten Punktdateneintrag
        public string elementInfo; // String mit Fehlerbeschreibung - Inhaltsinfo des ini-Eintrags
        public string elementTypeInfo; // String mit Fehlerbeschreibung - zu welchem Element der Fehler führte
        public string errorvalue; // String mit Fehlerbeschreibung - Auslösender Wert
    }

    private static string logfilename;
    private static bool createReport;
    /// <summary>
    /// liefert den absoluten logfilename zurück
    /// </summary>
    /// <returns></returns>
    public static string getLogFilename()
    {
        return CConversionResults.logfilename;
    }

    /// <summary>
    /// initialisiert die Fehlerliste und füllt sie mit den Standardfehlern
    /// reset löscht den Inhalt der DB, bzw. erstellt den Logfilenamen
    /// </summary>
    /// <param name="createreportfile"></param>
    /// <param name="filename"></param>
    public static void initErrorMessages(bool createreportfile, string filename)
    {
        // addResult checks this flag. errorMessages is only filled when a report is created, and
        // addResult only reads it in that case.
        CConversionResults.createReport = createreportfile;
        if (createReport)
        {
            string name = filename;
            name = cc_VariableManager.ExpandString(name);
            // If the path expands to an empty string, the temp directory with a trailing backslash
            // is used, and the directory check below then picks it up.
            if (name == "")
            {
                name = cc_VariableManager.ExpandString("$(temp)") + @"\";
            }


            // A configured name without a dot counts as a directory. If that directory does not
            // exist, logging is switched off for this run instead of failing later on every write.
            if ((Path.GetFileName(filename).Contains('.') == false) && (Directory.Exists(name) == false))
            {
                MessageBox.Show("Pfad für Log Datei nicht korrekt!\n" + "Log_Path=" + filename + "\n" + "Bitte prüfen Sie die Einstellungen in der norlera.ini.\nDie Operation wurde ohne Anlegen einer Log-Datei durchgeführt.",
                             "Pfad nicht korrekt", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                createReport = false;
                return;
            }

            // An existing directory gets the default file name, e.g. "C:\temp" becomes
            // "C:\temp\norlera_Import.log". Any other value is used as the full file path.
            if (Directory.Exists(name) == true)
            {
                if (name[name.Length - 1] != '\\') // vergewissern, dass '\' am Ende steht
                    name = name + @"\";

                CConversionResults.logfilename = name + ProgSettings.ProgramName + "_Import.log";
            }
            else
            {
                CConversionResults.logfilename = name;
            }


            // Deleting the file first makes every initialisation start a fresh log, since
            // AppendText would otherwise add to the previous run.
            if (System.IO.File.Exists(CConversionResults.logfilename))
            {
                System.IO.File.Delete(CConversionResults.logfilename);

            }
            // Initialisierung in die Datei  schreiben
            using (StreamWriter logfile = System.IO.File.AppendText(CConversionResults.logfilename))
            {
                logfile.WriteLine("Fehlerprotokoll für den letzten Koordinatenimport");
                logfile.WriteLine("_________________________________________________");
                logfile.WriteLine("");
                logfile.Flush();
                logfile.Close();
            }
            // Initialisierung der Status-Texte

            errorMessages = new string[100];

            errorMessages[(int)conversionErrors.msg01_OK] = "";
            errorMessages[(int)conversionErrors.err01_CodeNotFound] = "Code nicht in der csv gefunden.";
            errorMessages[(int)conversionErrors.err02_NumericConversionFailed] = "Zahlenkonvertierung aus Zeichenkette fehlgeschlagen.";
            errorMessages[(int)conversionErrors.err03_UnknownElement] = "Nicht definiertes Platzierungselement.";
            errorMessages[(int)conversionErrors.err04_AC_BlockIsMarkedAsDeleted] = "Block ist in der Block-Bibliothek als gelöscht markiert.";
            errorMessages[(int)conversionErrors.err05_AC_BlockNameUnknown] = "Block-Bibliothek kennt keinen Block mit diesem Namen.";
            errorMessages[(int)conversionErrors.err06_LayerNotFound] = "Layer nicht vorhanden. Ein neuer Layer wurde angelegt.";
            errorMessages[(int)conversionErrors.err07_UnknownColorDefinition] = "Platzierungselement benutzt unbekanntes Format zur Farbdefinition.";
            errorMessages[(int)conversionErrors.err08_AC_PDModeInvalid] = "Ungültiger PDMode Wert.";
            errorMessages[(int)conversionErrors.err09_AC_PDSizeInvalid] = "Ungültiger PDSize Wert.";
            errorMessages[(int)conversionErrors.err10_MS_CellNameUnknown] = "Zellname nicht bekannt.";
            errorMessages[(int)conversionErrors.err11_WrongSeparator] = "Punkt besitzt weniger Daten als zum Auslesen definiert. Möglicherweise falsches Trennzeichen definiert.";
            errorMessages[(int)conversionErrors.err12_AC_VersionTooOld] = "Es wurde ein unbekannter Fehler beim Platzieren eines Textes festgestellt. Möglicherweise ist Ihre AutoCAD Version zu alt. Das Programm ist erst mit Version 2010 aufwärts vollständig kompatibel.";
            errorMessages[(int)conversionErrors.err13_UnknownException] = "Ein unbekannter Fehler wurde festgestellt.";
            errorMessages[(int)conversionErrors.err14_CSVnotfound] = "CSV Datei nicht gefunden.";
            errorMessages[(int)conversionErrors.msg02_Hint] = "Hinweis.";
            errorMessages[(int)conversionErrors.err15_CSVerror] = "CSV Datei fehlerhaft und konnte nicht geladen werden.";

        }
    }


    static List<CConversionResults.TResults> results;
    /// <summary>
    /// einen vollständigen Datensatz aller aufgetretenen Fehlermeldungen wird zurückgeliefert
    /// </summary>
    /// <returns></returns>
    public static List<CConversionResults.TResults> getResults()
    {
        return results;
    }
    /// <summary>
    /// einen Datensatz als Fehlermeldung in die Log-Datei schreiben, sofern ein Bericht erstellt wird
    /// </summary>
    /// <param name="newEntry"></param>
    public static void addResult(TResults newEntry)
    {
        if (CConversionResults.results == null)
            CConversionResults.results = new List<CConversionResults.TResults>();
        CConversionResults.results.Add(newEntry);

        // The file is opened and closed for each entry, so every written entry is already on disk
        // if the import stops later.
        if (CConversionResults.createReport)
        {
            using (StreamWriter logfile = System.IO.File.AppendText(CConversionResults.logfilename)) // mit using wird FileStream und StreamWriter entsorgt
            {
                logfile.WriteLine("Fehlerbeschreibung: " + CConversionResults.errorMessages[(int)newEntry.errorMessage]);
                logfile.WriteLine("Fehlerverursachender Wert:" + newEntry.errorvalue);
                logfile.WriteLine("Fehlerort: " + newEntry.elementTypeInfo);
                logfile.WriteLine("Ini-Element-Daten: " + newEntry.elementInfo);

                string outs = "Punktdaten:";
                // Without point data the line holds only the "Punktdaten:" label.
                if (newEntry.pointInfo != null)
                {
                    for (int i = 0; i < newEntry.pointInfo.SubItems.Count; i++)
                    {
                        outs = outs + " " + newEntry.pointInfo.SubItems[i].Text;
                    }; // end for
                }
                logfile.WriteLine("Punktinformationen: " + outs);
                logfile.WriteLine("");
                logfile.Flush();
                logfile.Close();
            }
        }
    }

    /// <summary>
    /// löscht die Liste mit den bisher aufgetretenen Fehlermeldungen
    /// </summary>
    public static void clearResults()
    {
        // The null check makes clearing a no-op while no list exists.
        if (CConversionResults.results != null)
            CConversionResults.results.Clear();
    }
    /// <summary>
    /// im Array aller Fehlermeldungen wird nach der übergebenen ListViewEntry der Eintrag gesucht und zurückgeliefert
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public static TResults getResult4Point(ListViewItem point)
    {
        // This default is returned when nothing matches: msg01_OK with empty texts and no point.
        TResults tmp = new TResults();
        tmp.elementInfo = "";
        tmp.elementTypeInfo = "";
        tmp.errorMessage = conversionErrors.msg01_OK;
        tmp.errorvalue = "";
        tmp.pointInfo = null;

        if (results == null)
            return tmp;

        foreach (TResults r in results)
        {
            // The comparison is by reference, so an item with the same text but another instance
            // does not match. The first match wins.
            if (r.pointInfo == point)
            {
                tmp = r;
                break;
            }
        }
        return tmp;
    }
}
