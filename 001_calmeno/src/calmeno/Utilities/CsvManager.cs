using System;
using System.IO;
using System.Data;


namespace calmeno.Utilities
{
    public class CsvManager
    {
        #region Methods

        /// <summary>
        /// Get DataTable from CSV file
        /// </summary>
        /// <param name="path">Path of CSV file</param>
        /// <param name="seperator">Column delemiter (default: ';')</param>
        /// <returns>DataTable of CSV file content</returns>
        public static DataTable GetDataTable(string path, char seperator)
        {
            // On .NET Framework, Encoding.Default is the system ANSI code page. All double quotes
            // are stripped.
            return GetDataTable(path, seperator, System.Text.Encoding.Default, true);
        }

        /// <summary>
        /// Get DataTable from CSV file
        /// </summary>
        /// <param name="path">Path of CSV file</param>
        /// <param name="seperator">Column delemiter (default: ';')</param>
        /// <param name="encoding">encoding</param>
        /// <param name="removeApostrophe">remove all double apostrophe</param>
        /// <returns>DataTable of CSV file content</returns>
        public static DataTable GetDataTable(string path, char seperator, System.Text.Encoding encoding, bool removeApostrophe)
        {
            DataTable tableResult = new DataTable();

            try
            {
                // A missing file leaves the table name unset. The FileStream below then throws and
                // null is returned.
                if (System.IO.File.Exists(path))
                {
                    tableResult.TableName = System.IO.Path.GetFileNameWithoutExtension(path);
                }

                // FileShare.ReadWrite lets the file be read while another process has it open for
                // writing.
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (StreamReader sr = new StreamReader(fs, encoding))
                    {
                        string line;
                        int i;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Quotes are removed before splitting, so a separator inside a quoted
                            // field still splits it.
                            if (removeApostrophe)
                            {
                                line = line.Replace("\"", "");
                            }

                            if (String.IsNullOrEmpty(line) == false)
                            {
                                var values = line.Split(seperator);
                                // The first non-empty line names the columns and is also added as
                                // the first row. A longer later line adds columns named by its own
                                // extra values. Example: "A;B" then "1;2;3" gives columns A, B and
                                // 3, with rows A,B and 1,2,3. Shorter lines leave the remaining
                                // cells empty. A repeated column name gets a generated default name.
                                if (tableResult.Columns.Count < values.Length)
                                {
                                    for (i = tableResult.Columns.Count; i < values.Length; i++)
                                    {
                                        try
                                        {
                                            tableResult.Columns.Add(values[i]);
                                        }
                                        catch (DuplicateNameException)
                                        {
                                            tableResult.Columns.Add();
                                        }
                                    }
                                }

                                tableResult.Rows.Add(values);
                            }
                        }
                    }
                }

                return tableResult;
            }
            catch
            {
                // Any failure returns null, while an empty file returns a table with no columns.
                return null;
            }
        }
        
        #endregion Methods
    }
}
