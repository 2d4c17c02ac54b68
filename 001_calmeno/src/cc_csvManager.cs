using System.Data;
using System.IO;
using System.Text;

/// <summary>
/// Read/Write CSV-files
/// </summary>
public class cc_csvManager
{
    #region csv-Manager

    /// <summary>
    /// Get a csv-file into a DataTable
    /// </summary>
    /// <param name="path">Correct path</param>
    /// <param name="seperator">Seperator char</param>
    /// <returns>Das Ergebnis als DataTable; wenn fehlgeschlagen, dann null</returns>
    public static DataTable GetDataTable(string path, char seperator)
    {
        // Reads with the system ANSI code page and strips every double quote, so a quoted field
        // that holds the separator is still split at that separator.
        return GetDataTable(path, seperator, Encoding.Default, true);
    }

    /// <summary>
    /// Get a csv-file into a DataTable
    /// </summary>
    /// <param name="path">Correct path</param>
    /// <param name="seperator">Seperator char</param>
    /// <param name="encoding">Encoding of the file</param>
    /// <param name="removeApostrophe">Remove all quotation marks from the values</param>
    /// <returns>Das Ergebnis als DataTable; wenn fehlgeschlagen, dann null</returns>
    public static DataTable GetDataTable(string path, char seperator, Encoding encoding, bool removeApostrophe)
    {
        // Any exception, including a missing or locked file, is caught below and turns into a null
        // result, so callers have to test for null rather than for an empty table.
        DataTable dt = new DataTable();
        try
        {
            if (File.Exists(path))
            {
                // The file name without its extension becomes the table name, for example
                // "licenses" for "C:\data\licenses.csv".
                dt.TableName = Path.GetFileNameWithoutExtension(path);
            }
            // FileShare.ReadWrite lets the file be read while another process still holds it open
            // for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs, encoding))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Apostrophe aus den Values entfernen
                        if (removeApostrophe)
                        {
                            line = line.Replace("\"", "");
                        }
                        if (!string.IsNullOrEmpty(line))
                        {
                            var values = line.Split(seperator);
                            // Columns are only ever added, never removed, so the table is as wide
                            // as its widest row so far. A shorter row leaves its trailing cells
                            // empty.
                            if (dt.Columns.Count < values.Length)
                            {
                                // Anzahl Spalten dynamisch nachtragen (wenn andere Zeilen mehr Werte haben als die bisherigen)
                                for (int I = dt.Columns.Count; I < values.Length; I++)
                                {
                                    // The new column takes its name from the cell text of the row
                                    // that widened the table. A cell text that repeats an existing
                                    // column name gets a generated default name instead.
                                    try
                                    {
                                        dt.Columns.Add(values[I]);
                                    }
                                    catch (DuplicateNameException)
                                    {
                                        dt.Columns.Add();
                                    }
                                }
                            }
                            // The header line is added as an ordinary data row, so row 0 repeats
                            // the column names.
                            dt.Rows.Add(values);
                        }
                    }
                    return dt;
                }
            }
        }
        catch
        {
            return null;
        }
    }

    #endregion csv-Manager
}
