/*
 * Appends text lines to log files, optionally prefixed with the current local time. InitLogFile
 * stores the file name used by later AddLogText calls and marks success only once the file exists
 * or could be created. Until then AddLogText does nothing. WriteToLog takes any path, needs no
 * setup, and creates the file if it is missing. Failures to create a file show a message box
 * instead of throwing.
 */
namespace calmeno.Utilities
{
	public static class LogManager
	{
		private static string _logFileName;
		/// <summary>
		/// The file name is stored even when this stays false.
		/// </summary>
		private static bool _initSuccess = false;


		public static string LogFileName
		{
			get { return LogManager._logFileName; }
		}

		public static void InitLogFile(string filename)
		{
			InitLogFile(filename, false);
		}

		public static void InitLogFile(string filename, bool overwriteOld)
		{
			LogManager._logFileName = filename;
			if (overwriteOld)
			{
				try
				{
					// File.Create empties an existing file; disposing the handle at once lets
					// later appends open it.
					using (System.IO.File.Create(filename))
					{
					}
					LogManager._initSuccess = true;
				}
				catch (System.Exception e)
				{
					System.Windows.Forms.MessageBox.Show(e.Message, "Anlegen der LOG-Datei", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
			else
			{
				if (System.IO.File.Exists(filename))
				{
					LogManager._initSuccess = true;
				}
				else
				{
					try
					{
						using (System.IO.File.Create(filename))
						{
						}
						LogManager._initSuccess = true;
					}
					catch (System.Exception e)
					{
						System.Windows.Forms.MessageBox.Show(e.Message, "Anlegen der LOG-Datei", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					}
				}
			}
		}

		public static void AddLogText(bool date, string text)
		{
			if (!_initSuccess)
			{
				return;
			}
			if (date)
			{
				// DateTime.Now.ToString() follows the current culture's date format.
				AppendTextLine(_logFileName, System.DateTime.Now.ToString() + " " + text);
			}
			else
			{
				AppendTextLine(_logFileName, text);
			}
		}

		public static void WriteToLog(string logfile, bool date, string text)
		{

			if (string.IsNullOrEmpty(logfile))
			{
				return;
			}
			bool success = false;
			try
			{
				if (!System.IO.File.Exists(logfile))
				{
					using (System.IO.File.Create(logfile))
					{
					}
				}
				success = true;
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}

			if(success)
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


		private static void AppendTextLine(string file, string text)
		{
			// Append mode creates a missing file and writes at its end; exceptions here are not
			// caught.
			using (var stream = new System.IO.FileStream(file, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
			{
				using (
					var TW = new System.IO.StreamWriter(stream)
				)
				{
					TW.WriteLine(text);
				}//using
			}//using
		}
	}
}
