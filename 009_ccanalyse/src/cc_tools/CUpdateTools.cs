/*
 * Reads version data for update files and converts between entries and semicolon-separated list
 * lines. GetFileInfos picks a source by extension. .MVBA text is scanned for a dotted token, .MA
 * bytes are searched with the Boyer-Moore routine for a two-byte marker followed by version bytes
 * and a title, and other files use their Windows version resource. When none yields a version, the
 * last write date, or failing that today's date, becomes VersionNr. GetFileInfosFromList turns a
 * list whose bracketed header lines set the program name back into entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace cc_analyse
{
	internal class CUpdateTools
	{
		/// <summary>
		/// Holds one file's entry; every field starts as an empty string rather than null.
		/// </summary>
		internal class UpdateFileInfo
		{

			private string _file;
			public string FileName;
			public string ParentFolder;
			public string Program;
			public string VersionNr;
			public string LastWriteTime;
			public string Description;

			public UpdateFileInfo()
			{
				this._file = "";
				this.FileName = "";
				this.ParentFolder = "";
				this.Program = "";
				this.VersionNr = "";
				this.LastWriteTime = "";
				this.Description = "";
			}

			/// <summary>
			/// Setting File also derives FileName and ParentFolder, e.g. on Windows
			/// C:\a\tools\x.dll gives x.dll and tools.
			/// </summary>
			public string File
			{
				get { return _file; }
				set {
					_file = value;
					this.FileName = Path.GetFileName(value);
					this.ParentFolder = this.GetParentFolder(value);
				}
			}

			public string VersionFileLine_Create
			{
				get
				{
					// Column order here must match the indexes VersionFileLine_Parse reads; a ';'
					// inside any field would shift the columns.
					return this.FileName + ";" + this.ParentFolder + ";" + this.VersionNr + ";" + this.Description + ";" + LastWriteTime + System.Environment.NewLine;
				}
			}

			/// <summary>
			/// Needs at least five ';'-separated fields or the indexing throws
			/// IndexOutOfRangeException; extra fields are ignored, and Program and File are left
			/// untouched.
			/// </summary>
			public void VersionFileLine_Parse(string line)
			{
				line = line.Replace(System.Environment.NewLine, "");
				this.FileName = line.Split(new char[] { ';' })[0];
				this.ParentFolder = line.Split(new char[] { ';' })[1];
				this.VersionNr = line.Split(new char[] { ';' })[2];
				this.Description = line.Split(new char[] { ';' })[3];
				this.LastWriteTime = line.Split(new char[] { ';' })[4];
			}

			public string GetParentFolder(string file)
			{
				return Path.GetFileName(
					Path.GetDirectoryName(
						file
					)
				);
			}

		}

		public static class BoyerMoore
		{
			/// <summary>
			/// Returns the first index of needle in haystack, or -1; an empty needle matches at 0.
			/// </summary>
			public static int IndexOf(byte[] haystack, byte[] needle)
			{
				if (needle.Length == 0)
				{
					return 0;
				}

				int[] charTable = MakeCharTable(needle);
				int[] offsetTable = MakeOffsetTable(needle);
				// i is the haystack position aligned with the needle's last byte, and the inner
				// loop compares right to left.
				int i = needle.Length - 1;
				while (i < haystack.Length)
				{
					int j = needle.Length - 1;
					while (needle[j] == haystack[i])
					{
						if (j == 0)
						{
							return i;
						}
						--i;
						--j;
					}
					// The shift is taken from the mismatch position, after i was walked back,
					// using the larger of the good-suffix shift for the bytes already matched and
					// the bad-character shift for haystack[i].
					i += Math.Max(offsetTable[needle.Length - 1 - j], charTable[haystack[i]]);
				}

				return -1;
			}

			/// <summary>
			/// For needle {1,2,1}, byte 2 maps to 1 and byte 1 to 2 (its last occurrence before the
			/// final byte), while all other byte values map to the full length 3.
			/// </summary>
			private static int[] MakeCharTable(byte[] needle)
			{
				int[] result = new int[256];
				for (int i = 0; i != result.Length; ++i)
				{
					result[i] = needle.Length;
				}
				for (int i = 0; i != needle.Length - 1; ++i)
				{
					result[needle[i]] = needle.Length - 1 - i;
				}
				return result;
			}

			/// <summary>
			/// Indexed by the number of matched bytes; the first pass fills shifts from prefixes
			/// that equal a suffix, and the second overrides them where a suffix reoccurs inside
			/// the needle.
			/// </summary>
			private static int[] MakeOffsetTable(byte[] needle)
			{
				int[] result = new int[needle.Length];
				int lastPrefixPosition = needle.Length;
				for (int i = needle.Length - 1; i >= 0; --i)
				{
					if (IsPrefix(needle, i + 1))
					{
						lastPrefixPosition = i + 1;
					}
					result[needle.Length - 1 - i] = lastPrefixPosition - i + needle.Length - 1;
				}
				for (int i = 0; i != needle.Length - 1; ++i)
				{
					int slen = SuffixLength(needle, i);
					result[slen] = needle.Length - 1 - i + slen;
				}
				return result;
			}

			private static bool IsPrefix(byte[] needle, int p)
			{
				int i = p;
				int j = 0;
				while (i != needle.Length)
				{
					if (needle[i] != needle[j])
					{
						return false;
					}
					++i;
					++j;
				}
				return true;
			}

			private static int SuffixLength(byte[] needle, int p)
			{
				int result = 0;
				for (int i = p, j = needle.Length - 1;
					i != -1 && needle[i] == needle[j];
					--i, --j)
				{
					result += 1;
				}
				return result;
			}
		}

		/// <summary>
		/// Day-first formats, used for LastWriteTime and for the date fallback of VersionNr.
		/// </summary>
		static internal readonly string Datetimeformat = "dd.MM.yyyy HH:mm:ss";
		static internal readonly string Dateformat = "dd.MM.yyyy";

		internal static string GetVersionNr(string file)
		{
			return GetFileInfos(file).VersionNr;
		}

		internal static UpdateFileInfo GetFileInfos(string file)
		{
			UpdateFileInfo updateFileInfo = new UpdateFileInfo();
			// Assigned before the empty check, so an empty path still returns an object.
			updateFileInfo.File = file;

			if (string.IsNullOrEmpty(file))
			{
				return updateFileInfo;
			}

			try
			{
				FileInfo fileInfo = new System.IO.FileInfo(file);

				updateFileInfo.LastWriteTime = fileInfo.LastWriteTime.ToString(Datetimeformat);
			}
			catch { }

			switch (Path.GetExtension(file).ToUpper())
			{
				case ".MVBA":

					//Utf7-Code aus der Datei holen
					string scontent = "";

					// Read errors here and in the .MA branch are not caught and reach the caller;
					// the share flags allow reading while others write or delete the file.
					using (FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Delete | System.IO.FileShare.Write | System.IO.FileShare.ReadWrite))
					{
						using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.UTF7))
						{
							scontent = sr.ReadToEnd();
						}
					}

					//Content listen
					string[] slist = scontent.Split(new string[] { "$§" }, System.StringSplitOptions.None);
					string regexPattern = ".{0,4}[.].{0,4}[.].{0,4}[.].{0,4}";

					for (int i = 0; i < slist.Length; i++)
					{
						if (slist[i].Length <= 20 && System.Text.RegularExpressions.Regex.IsMatch(slist[i], regexPattern))
						{
							updateFileInfo.VersionNr = slist[i];
							break;
						}
					}

					break;

				case ".MA":

					byte[] data = File.ReadAllBytes(file);
					var tpkMagic = new byte[] { 0xfa, 0xce };

					int tpkIndex = BoyerMoore.IndexOf(data, tpkMagic);

					// 4 Bytes (index = 2 - 5) | Version
					if (tpkIndex >= 0 && tpkIndex + 5 < data.Length)
					{
						// The four bytes after the marker and one more byte are major, minor,
						// revision and build, each padded to two digits, so 1,2,3,4 gives
						// 01.02.03.04.
						byte major = data[tpkIndex + 2];
						byte minor = data[tpkIndex + 3];
						byte revision = data[tpkIndex + 4];
						byte build = data[tpkIndex + 5];
						updateFileInfo.VersionNr = major.ToString("D2") + "." + minor.ToString("D2") + "." + revision.ToString("D2") + "." + build.ToString("D2");

						try
						{
							//44 Bytes (index = 8) | Description
							int index = tpkIndex + 8;
							// A 44-byte UTF-8 field eight bytes after the marker, cut at the first
							// NUL; it is assigned before the later reads, so it survives if one of
							// them throws on a short file.
							string title = Encoding.UTF8.GetString(data, index, 44).Split(new char[] { '\0' })[0];
							updateFileInfo.Description = title;

							//4 Bytes (index = 52) | Int32
							string misc = Encoding.UTF8.GetString(data, index + 44, 4);

							//4 Bytes (index = 56) | Int32
							int creationDate = BitConverter.ToInt32(data, index + 48);

							//64 Bytes (index = 60) | App-ID
							string appID = Encoding.UTF8.GetString(data, index + 52, 64);
						}
						catch { }


					}

					break;

				default:
					try
					{
						var versionInfo = FileVersionInfo.GetVersionInfo(file);
						// The version is used only if one of these three strings is non-null.
						if (versionInfo.Comments != null || versionInfo.CompanyName != null || versionInfo.FileDescription != null)
						{
							updateFileInfo.VersionNr = versionInfo.FileMajorPart.ToString("D2") + "." + versionInfo.FileMinorPart.ToString("D2") + "." + versionInfo.FileBuildPart.ToString("D2") + "." + versionInfo.FilePrivatePart.ToString("D2");
						}
						if (!string.IsNullOrEmpty(versionInfo.FileDescription))
						{
							updateFileInfo.Description = versionInfo.FileDescription.Trim();
						}
					}
					catch { }

					break;
			}

			//Wenn der Wert gefunden wurde, dann beenden
			if (!string.IsNullOrEmpty(updateFileInfo.VersionNr))
			{
				return updateFileInfo;
			}

			//Die Dateiversion auslesen
			try
			{
				// Reached only when no branch produced a version.
				FileInfo fileInfo = new FileInfo(file);
				updateFileInfo.VersionNr = fileInfo.LastWriteTime.ToString(Dateformat);
			}
			catch
			{
				updateFileInfo.VersionNr = DateTime.Now.ToString(Dateformat);
			}

			return updateFileInfo;
		}


		/// <summary>
		/// Lines before the first [header] get an empty Program, and blank lines are skipped.
		/// </summary>
		internal static List<UpdateFileInfo> GetFileInfosFromList(string filecontent)
		{
			List<UpdateFileInfo> updateFileInfos = new List<UpdateFileInfo>();

			string program = "";
			// Splits on CRLF and LF, so a list written on Windows also parses where NewLine is LF.
			foreach (string line in filecontent.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None))
			{
				if (line.Trim() != "")
				{
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						// Removes every bracket, not only the outer pair.
						program = line.Replace("[", "").Replace("]", ""); ;
					}
					else
					{
						UpdateFileInfo updateFileInfo = new UpdateFileInfo();
						updateFileInfo.Program = program;
						updateFileInfo.VersionFileLine_Parse(line);
						updateFileInfos.Add(updateFileInfo);
					}
				}
			}

			return updateFileInfos;
		}

		internal void WriteFileDb(List<UpdateFileInfo> updateFileInfos)
		{
		}

		internal List<UpdateFileInfo> ReadFileDb(string file)
		{
			List<UpdateFileInfo> lUpdateFileInfo = new List<UpdateFileInfo>();

			return lUpdateFileInfo;
		}
	}
}
