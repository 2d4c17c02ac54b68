using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Process-wide log helpers. The state set by InitLogFile applies to every caller.
/// </summary>
public static class cc_LogManager
{

    #region "LOG/Debug-System"

    #region "Variablen"

    private static string _LogFileName;

    /// <summary>
    /// Dateiname der Log-Datei
    /// </summary>
    /// <returns></returns>
    public static string LogFileName
    {
        get { return _LogFileName; }
    }

    #endregion

    #region "Methoden"

    /// <summary>
    /// LogDatei anlegen
    /// <remarks>Mit override für den Aufruf ohne Argument</remarks>
    /// </summary>
    /// <param name="filename">Dateiname inkl. Pfad</param>
    public static void InitLogFile(string filename)
    {
        InitLogFile(filename, false);
    }

    /// <summary>
    /// Stays false until a file could be opened or created. Once it is true, a later failed init
    /// does not reset it.
    /// </summary>
    private static bool initsuccess = false;

    /// <summary>
    /// LogDatei anlegen
    /// </summary>
    /// <param name="filename">Dateiname inkl. Pfad</param>
    /// <param name="overwriteold">löscht die LogDatei vorher, falls true</param>
    public static void InitLogFile(string filename, bool overwriteold)
    {
        _LogFileName = filename;

        if (overwriteold)
        {
            try
            {
                // Truncates an existing log, or creates a new empty one. The stream is closed at
                // once.
                using (FileStream fs = File.Create(filename))
                {
                }
                initsuccess = true;
            }
            catch (Exception ex)
            {
                // Failure is shown to the user instead of thrown, and AddLogText then writes
                // nothing.
                MessageBox.Show(ex.Message, "Anlegen der LOG-Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        else
        {
            if (File.Exists(filename))
            {
                initsuccess = true;
            }
            else
            {
                try
                {
                    using (FileStream fs = File.Create(filename))
                    {
                    }
                    initsuccess = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Anlegen der LOG-Datei", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

    }

    /// <summary>
    /// Schreibt in das Log, wenn ein Logfile Initialisiert ist (InitLogFile)
    /// </summary>
    /// <param name="logtitle">Datum davorsetzen</param>
    /// <param name="logtext">Text</param>
    public static void AddLogText(bool logtitle, string logtext)
    {
        // Without a successful InitLogFile this is silently a no-op.
        if (initsuccess)
        {
            if (logtitle)
            {
                // The timestamp uses the current culture's date format.
                AppendTextLine(_LogFileName, System.DateTime.Now.ToString() + " " + logtext);
            }
            else
            {
                AppendTextLine(_LogFileName, logtext);
            }
        }
    }

    /// <summary>
    /// Schreibt in beliebige Datei
    /// </summary>
    /// <param name="logfile">Dateiname inkl. Pfad</param>
    /// <param name="date">Datum davorsetzen</param>
    /// <param name="text">Text</param>
    public static void WriteToLog(string logfile, bool date, string text)
    {
        if (logfile != null && logfile != "")
        {
            bool createsuccess = false;
            try
            {
                if (!File.Exists(logfile))
                {
                    using (File.Create(logfile))
                    {
                    }
                }
                createsuccess = true;
            }
            catch (Exception ex)
            {
                // Shows the error message to the user and drops the log line.
                MessageBox.Show(ex.Message);
            }
            if (createsuccess)
            {
                if (date)
                {
                    AppendTextLine(logfile, System.DateTime.Now.ToString() + " " + text);
                }
                else
                {
                    AppendTextLine(logfile, text);
                }
            }

        }
    }

    /// <summary>
    /// an die Datei anhängen
    /// </summary>
    /// <param name="file">Datei</param>
    /// <param name="text">Text</param>
    private static void AppendTextLine(string file, string text)
    {
        // The file is opened and closed for every line, so several writers can append in turn.
        // Append mode creates the file if it is missing. The writer uses UTF-8 encoding.
        using (FileStream fs = new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
        {
            using (StreamWriter sw = new StreamWriter(fs))
            {
                sw.WriteLine(text);
            }
        }
    }

    #endregion

    #endregion

}
