/*
 * Collects conversion errors in a static in-memory list and, when reporting is on, appends each
 * one as a German text block to a log file. InitErrorMessages has to run first: it decides whether
 * a log is written, resolves the log path, recreates the file with a header and fills the message
 * table that AddResult indexes by enum value. GetResult4Point finds the stored entry for a
 * list-view point by reference. The list persists across runs until ClearResults empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using calmeno.Utilities;

namespace norlera.ConversionResults
{
    /// <summary>
    /// Each member's position is its index into ErrorMessages, so order matters: msg02_Hint is 15
    /// and err15_CSVerror is 16, and a new member needs a message at the same index.
    /// </summary>
    public enum ConversionErrorEnum { msg01_OK, err01_CodeNotFound, err02_NumericConversionFailed, err03_UnknownElement, err04_AC_BlockIsMarkedAsDeleted,
        err05_AC_BlockNameUnknown, err06_LayerNotFound, err07_UnknownColorDefinition, err08_AC_PDModeInvalid, err09_AC_PDSizeInvalid, err10_MS_CellNameUnknown,
        err11_WrongSeparator, err12_AC_VersionTooOld, err13_UnknownException, err14_CSVnotfound, msg02_Hint, err15_CSVerror };

    /// <summary>
    /// One recorded error; PointInfo may be null, and GetResult4Point matches it by reference.
    /// </summary>
    public struct ResultData
    {
        public ConversionErrorEnum ErrorEnumMessage;
        public ListViewItem PointInfo;
        public string ElementInfo;
        public string ElementTypeInfo;
        public string ErrorValue;
    }

    public static class ResultManager
    {
        /// <summary>
        /// Has 100 slots, of which indices 0 to 16 are filled; it stays null until
        /// InitErrorMessages runs with reporting switched on.
        /// </summary>
        public static string[] ErrorMessages;

        private static string _logFileName;
        private static bool _createReport;
        private static readonly List<ResultData> Results = new List<ResultData>();

        /// <summary>
        /// Returns null if no log was ever set up, and keeps an earlier name if a later call turns
        /// reporting off.
        /// </summary>
        public static string GetLogFilename() { return _logFileName; }

        /// <summary>
        /// Prepares the log file and its message table. When createReportFile is false, nothing is
        /// written and AddResult only keeps the entry in memory.
        /// </summary>
        public static void InitErrorMessages(bool createReportFile, string filename)
        {
            _createReport = createReportFile;
            if (_createReport)
            {
                // Variables in the configured path are expanded; an empty result falls back to the
                // temp directory with a trailing backslash.
                string reportPath = filename;
                reportPath = VariableManager.ExpandString(reportPath);
                if (reportPath == "") reportPath = VariableManager.ExpandString("$(temp)") + @"\";

                // The test uses the raw setting: a last path part without a dot counts as a
                // directory, and if that directory is missing, the run goes on without a log.
                if (!Path.GetFileName(filename).Contains('.') && !Directory.Exists(reportPath))
                {
                    System.Windows.Forms.MessageBox.Show("Pfad für Log Datei nicht korrekt!\nLog_Path=" + filename +
                                                         "\nBitte prüfen Sie die Einstellungen in der norlera" +
                                                         ".ini.\nDie Operation wurde ohne Anlegen einer Log-Datei durchgeführt.", "Pfad nicht korrekt",
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _createReport = false;
                    return;
                }

                // A directory gets a trailing backslash and a fixed file name, so "C:\logs"
                // becomes "C:\logs\" + ProgramName + "_Import.log"; any other path is used as the
                // file name as it stands.
                if (Directory.Exists(reportPath))
                {
                      if (reportPath[reportPath.Length - 1] != '\\') reportPath = reportPath + "\\";
                      _logFileName = reportPath + ProgramData.ProgramName + "_Import.log";
                }
                else
                      _logFileName = reportPath;
                // Deleting first means every init starts a fresh log holding only the header.
                if (File.Exists(_logFileName)) File.Delete(_logFileName);
                using (StreamWriter w = File.AppendText(_logFileName))
                {
                    w.WriteLine("Fehlerprotokoll für den letzten Koordinatenimport");
                    w.WriteLine("_________________________________________________");
                    w.WriteLine("");
                    w.Flush();
                    w.Close();
                }

                ErrorMessages = new string[100];
                ErrorMessages[0] = "";
                ErrorMessages[1] = "Code nicht in der csv gefunden.";
                ErrorMessages[2] = "Zahlenkonvertierung aus Zeichenkette fehlgeschlagen.";
                ErrorMessages[3] = "Nicht definiertes Platzierungselement.";
                ErrorMessages[4] = "Block ist in der Block-Bibliothek als gelöscht markiert.";
                ErrorMessages[5] = "Block-Bibliothek kennt keinen Block mit diesem Namen.";
                ErrorMessages[6] = "Layer nicht vorhanden. Ein neuer Layer wurde angelegt.";
                ErrorMessages[7] = "Platzierungselement benutzt unbekanntes Format zur Farbdefinition.";
                ErrorMessages[8] = "Ungültiger PDMode Wert.";
                ErrorMessages[9] = "Ungültiger PDSize Wert.";
                ErrorMessages[10] = "Zellname nicht bekannt.";
                ErrorMessages[11] = "Punkt besitzt weniger Daten als zum Auslesen definiert. Möglicherweise falsches Trennzeichen definiert.";
                ErrorMessages[12] = "Es wurde ein unbekannter Fehler beim Platzieren eines Textes festgestellt. Möglicherweise ist Ihre AutoCAD Version zu alt. Das Programm ist erst mit Version 2010 aufwärts vollständig kompatibel.";
                ErrorMessages[13] = "Ein unbekannter Fehler wurde festgestellt.";
                ErrorMessages[14] = "CSV Datei nicht gefunden.";
                ErrorMessages[15] = "Hinweis.";
                ErrorMessages[16] = "CSV Datei fehlerhaft und konnte nicht geladen werden.";
            }
        }

        public static List<ResultData> GetResults() { return Results; }

        /// <summary>
        /// The entry is always kept in memory, but it is written to the log only when reporting is
        /// on.
        /// </summary>
        public static void AddResult(ResultData newEntry)
        {
            Results.Add(newEntry);
            if (!_createReport) return;
            using (StreamWriter w = File.AppendText(_logFileName))
            {
                w.WriteLine("Fehlerbeschreibung: " + ErrorMessages[(int)newEntry.ErrorEnumMessage]);
                w.WriteLine("Fehlerverursachender Wert:" + newEntry.ErrorValue);
                w.WriteLine("Fehlerort: " + newEntry.ElementTypeInfo);
                w.WriteLine("Ini-Element-Daten: " + newEntry.ElementInfo);
                // The point's sub-item texts are joined with single spaces; a null PointInfo
                // leaves just the label.
                string pointData = "Punktdaten:";
                if (newEntry.PointInfo != null)
                    for (int i = 0; i < newEntry.PointInfo.SubItems.Count; i++)
                        pointData = pointData + " " + newEntry.PointInfo.SubItems[i].Text;
                w.WriteLine("Punktinformationen: " + pointData);
                w.WriteLine("");
                w.Flush();
                w.Close();
            }
        }
        public static void ClearResults() { Results.Clear(); }

        public static ResultData GetResult4Point(ListViewItem point)
        {
            // This default with msg01_OK is returned when no entry matches; if a point has several
            // entries, the first one added wins.
            var data = new ResultData {ElementInfo = "", ElementTypeInfo = "", ErrorEnumMessage = ConversionErrorEnum.msg01_OK, ErrorValue = "", PointInfo = null};
            foreach (ResultData result in Results)
                if (result.PointInfo == point)
                {
                    data = result;
                    break;
                }
            return data;
        }
    }
}
