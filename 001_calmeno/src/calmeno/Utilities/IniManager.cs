namespace calmeno.Utilities
{
	/// <summary>
	/// Class for easy reading and writing of standard ini files 
	/// Opens, writes and reads from standard ".ini"-files
	/// including sections + comments
	/// </summary>
	public class IniManager
	{
		#region Methods

		[System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern int GetPrivateProfileString(string Section, string Key, string Default, string ReturnValue, int ValueBufferSize, string Filename);

		[System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern int WritePrivateProfileString(string Section,
			string Key, string Value, string Filename);

		// INI Manager 

		public static string GetPrivateProfileString(string Section, string Key, string DefaultValue, string Filename) // Returns Value
		{
			// The Windows call writes into this preset 1024-char string and ends the result with a
			// NUL, so anything longer than 1023 characters is cut off.
			string temp = new string(' ', 1024);
			GetPrivateProfileString(Section, Key, DefaultValue, temp, 1024, Filename);
			// Everything after the first NUL is leftover padding from the buffer, so only the
			// first part is the value.
			string[] s = temp.Split('\0');
			return s[0];
		}

		/// <summary>
		/// Reads key from section. Returns defaultValue if not found
		/// </summary>
		/// <param name="Section">INI section from whih the key is read</param>
		/// <param name="Key">Name of key to read</param>
		/// <param name="DefaultValue">deafultvalue to return if key is not found</param>
		/// <param name="Filename">IN file which is used for operation</param>
		/// <returns>string</returns>
		public static string GetIniKeyValue(string Section, string Key, string DefaultValue,
			string Filename)
		{
			return GetIniKeyValue(Section, Key, DefaultValue, Filename, false, true, ";", true);
		}

		/// <summary>
		/// Reads key from section. Returns defaultValue if not found
		/// </summary>
		/// <param name="Section">INI section from whih the key is read</param>
		/// <param name="Key">Name of key to read</param>
		/// <param name="DefaultValue">deafultvalue to return if key is not found</param>
		/// <param name="Filename">IN file which is used for operation</param>
		public static int GetIniKeyValue(string Section, string Key, int DefaultValue,
			string Filename)
		{
			int defaultvalue = DefaultValue;

			// "DEFAULT" serves as a marker for a missing key; a stored value that is literally
			// "DEFAULT" is treated the same as a missing one.
			string text = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
			if (text != "DEFAULT")
			{
				// If parsing fails, TryParse sets the result to 0, so a present but non-numeric
				// value gives 0 rather than DefaultValue.
				int.TryParse(text, out defaultvalue);
			}
			return defaultvalue;
		}

		/// <summary>
		/// Reads key from section. Returns defaultValue if not found
		/// </summary>
		/// <param name="Section">INI section from whih the key is read</param>
		/// <param name="Key">Name of key to read</param>
		/// <param name="DefaultValue">deafultvalue to return if key is not found</param>
		/// <param name="Filename">IN file which is used for operation</param>
		public static double GetIniKeyValue(string Section, string Key, double DefaultValue,
			string Filename)
		{
			double defaultvalue = DefaultValue;
			string text = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
			if (text != "DEFAULT")
			{
				// Commas become dots before parsing with the invariant culture, so "1,5" and "1.5"
				// both read as 1.5. With NumberStyles.Any a value such as "1,000" also turns into
				// 1.0.
				double.TryParse(text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out defaultvalue);
			}
			return defaultvalue;
		}

		/// <summary>
		/// Reads key from section. Returns defaultValue if not found
		/// </summary>
		/// <param name="Section">INI section from whih the key is read</param>
		/// <param name="Key">Name of key to read</param>
		/// <param name="DefaultValue">deafultvalue to return if key is not found</param>
		/// <param name="Filename">IN file which is used for operation</param>
		public static bool GetIniKeyValue(string Section, string Key, bool DefaultValue,
			string Filename)
		{
			bool defaultvalue = DefaultValue;
			string text = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
			if (text != "DEFAULT")
			{
				// A failed parse sets the result to false, not DefaultValue. "1" and "0" are
				// handled after this so they still map to true and false.
				bool.TryParse(text, out defaultvalue);
			}
			if (text == "1")
			{
				defaultvalue = true;
			}
			if (text == "0")
			{
				defaultvalue = false;
			}
			return defaultvalue;
		}

		/// <summary>
		/// Reads key from section. Returns defaultValue if not found
		/// </summary>
		/// <param name="Section">INI section from whih the key is read</param>
		/// <param name="Key">Name of key to read</param>
		/// <param name="DefaultValue">deafultvalue to return if key is not found</param>
		/// <param name="Filename">IN file which is used for operation</param>
		public static System.DateTime GetIniKeyValue(string Section, string Key, System.DateTime DefaultValue,
			string Filename)
		{
			System.DateTime defaultvalue = DefaultValue;
			string text = GetIniKeyValue(Section, Key, "DEFAULT", Filename, false, true, ";", true);
			if (text != "DEFAULT")
			{
				// A failed parse overwrites the out variable, so the original DefaultValue
				// parameter is returned below rather than defaultvalue.
				if (System.DateTime.TryParse(text, out defaultvalue))
				{
					return defaultvalue;
				}
			}
			return DefaultValue;
		}

		/// <summary>
		/// Reads a key-value entry of an inifile.
		/// </summary>
		/// <param name="section">The section in the inifile where you want to look after your key.</param>
		/// <param name="key">The key for the value you want to look up.</param>
		/// <param name="defaultValue">The default value which will be returned if the key was not found.</param>
		/// <param name="filename">The inifile to check.</param>
		/// <param name="allowDuplicateSections">If true, the method sill read a mathcing value even following a section in the ini file. Default: false.</param>
		/// <param name="ignoreCommentsBehindKeyValue">Whether comments behind a key=value pair shall be ignored. Default: true.</param>
		/// <param name="commentSymbol">The symbol/string that starts a comment. Default: ';'</param>
		/// <param name="doTrim">Whether to remove whitespace at the start and end of the key. Default: true.</param>
		/// <returns></returns>
		public static string GetIniKeyValue(string section, string key,
			string defaultValue,
			string filename,
			bool allowDuplicateSections,
			bool ignoreCommentsBehindKeyValue,
			string commentSymbol,
			bool doTrim)
		{
			if (System.IO.File.Exists(filename))
			{
				if (key != null && section != null)
				{
					// FileShare.ReadWrite lets the file be read while another process or logger
					// holds it open for writing.
					using (var inifile = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
					{
						using (
							var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252))
						)
						{
							bool sectionFound = false;
							string readLine = "";
							while ((readLine = re.ReadLine()) != null)
							{
								if (doTrim)
								{
									readLine = readLine.Trim();
								}
								if (!readLine.StartsWith(commentSymbol)) //Commentsymbol?
								{
									// An empty section name matches from the first line on, so
									// keys before any header are found. Header lines are then read
									// as ordinary lines.
									if (section == string.Empty)
									{
										sectionFound = true;
									}
									else //Check, ob neuer Abschnitt erreicht wird
									{
										// The + 1 turns a missing '[' (-1) into 0, so start >= 0
										// always holds. The start < end test and the check for no
										// '=' before '[' keep "a=[x]" from being taken as a
										// header.
										var start = readLine.IndexOf('[') + 1;
										var end = readLine.IndexOf(']');
										if (start >= 0 && end >= 0 && start < end && !readLine.Substring(0, start).Contains("="))//no = before [
										{
											if (IsEqualString(readLine.Substring(start, end - start), section))
											{
												sectionFound = true;
												continue;
											}
											else
											{
												// Without duplicate sections, the first other header
												// after a match ends the search, so later sections
												// with the same name are ignored.
												if (sectionFound && !allowDuplicateSections)
												{
													break;
												}
												else
												{
													sectionFound = false;
													continue;
												}
											}
										}
									}
									if (sectionFound && !readLine.StartsWith(commentSymbol))
									{
										var pos = readLine.IndexOf('=') + 1;
										if (pos > 0)
										{
											//nur wenn Schlüssel aktuell ist -------------------------------------------------------------------------------
											if (IsEqualString(readLine.Split('=')[0], key))
											{
												var returnvalue = readLine.Substring(pos).Trim();
												if (ignoreCommentsBehindKeyValue)
												{
													// i > 0 keeps a value that starts with the comment
													// symbol; only a comment after some value text is
													// cut off.
													int i = returnvalue.IndexOf(commentSymbol, System.StringComparison.InvariantCultureIgnoreCase);
													if (i > 0)
													{
														returnvalue = returnvalue.Substring(0, i);
													}
												}
												if (doTrim)
												{
													returnvalue = returnvalue.Trim();
												}
												return returnvalue;
											}
										}
									}
								}
							}//while	
							return defaultValue;
						}//using
					}//using
				}//if key not null
			}//if file exists
			return defaultValue;
		}

		/// <summary>
		/// Finds the 0-based line for a key within the file's lines. If the key exists, lineNr is
		/// its line and keyExistsAlready is true. Otherwise lineNr is where a new key line goes. If
		/// the section is also missing, lineNr is the end of the file and the caller inserts the
		/// header there.
		/// </summary>
		private static void GetKeyLocation(string Section, string Key, string Filename, bool ignoreCommentsBehindKeyValue, string commentSymbol, bool sortAlphabetic, out int lineNr, out bool sectionExistsAlready, out bool keyExistsAlready)
		{
			keyExistsAlready = false;
			sectionExistsAlready = false;
			lineNr = 0;
			int addKeyAt = -1;
			// An empty section counts as existing, so new keys go at the top of the file and no
			// "[]" header is written.
			if (Section == string.Empty)
			{
				sectionExistsAlready = true;
			}
			if (System.IO.File.Exists(Filename))
			{
				if (Key != null && Section != null)
				{
					using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
					{
						using (var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252)))
						{
							string readLine = "";
							int count = 0;
							while ((readLine = re.ReadLine()) != null)
							{
								var buffer = readLine;
								buffer = buffer.Trim();
								// Comment lines still advance count, so line numbers match the
								// list the caller built from the same file.
								if (buffer.StartsWith(commentSymbol))
								{
									count = count + 1;
									continue;
								}

								//Check for section
								var start = buffer.IndexOf('[') + 1;
								// Here end is the index of the last name character, not the index
								// of ']'. With start == 1 the length argument "end" equals end -
								// start + 1 - 1... for "[ab]" that is start 1, end 2, Substring(1,
								// 2) = "ab".
								var end = buffer.IndexOf(']') - 1;
								// Only lines whose trimmed text starts with '[' count as headers
								// here.
								if (start == 1 && end > 0)//[
								{
									if (IsEqualString(buffer.Substring(start, end), Section))
									{
										// A new key defaults to the line right after the header,
										// for a section with no keys yet.
										lineNr = count + 1;
										addKeyAt = lineNr;
										sectionExistsAlready = true;
									}
									else
									{
										if (sectionExistsAlready) //keep lineNr, sectionExistsAlready and exit
										{
											// The next header ends the matching section; addKeyAt
											// points after its last key, or at the sorted
											// position.
											lineNr = addKeyAt < 0 ? count : addKeyAt;
											break;
										}
										else
										{
											sectionExistsAlready = false;
										}
									}
								}
								if (sectionExistsAlready)
								{
									string readKey = "";

									if (buffer.Contains("=") && !buffer.StartsWith(commentSymbol))
									{
										readKey = buffer.Split('=')[0];
										if (IsEqualString(readKey, Key)) //key befindet sich bereits im Block
										{
											lineNr = count;//replace old value
											keyExistsAlready = true;
											return;
										}
										else if (sortAlphabetic)
										{
											// In sorted mode addKeyAt keeps moving while keys
											// compare less or equal. The last comparison wins, so
											// the new key goes after the last smaller key only if
											// the section is already sorted.
											if (string.Compare(readKey, Key, System.StringComparison.InvariantCultureIgnoreCase) <= 0)
											{
												addKeyAt = count + 1;
											}
											else
											{
												addKeyAt = count; //add!
											}
										}
										else
										{
											addKeyAt = count + 1;
										}
									}
								}
								else
								{
									//Key does not exists and section does not exists => return new line at end of file
									lineNr = count + 1;
								}

								count = count + 1;
							}
						}//using
					}//using
				}//if key not null
			}//if file exists

			// addKeyAt overrides lineNr only once the section was found; it stays -1 otherwise.
			if (addKeyAt > 0)
			{
				lineNr = addKeyAt;
			}
		}

		/// <summary>
		/// Sets a value for the given key in the given section.
		/// </summary>
		/// <param name="Section">The name of the section in which to set the value.</param>
		/// <param name="Key">The key in the given section in which to set the value.</param>
		/// <param name="Value">The value to put at the value place.</param>
		/// <param name="Filename">The name of the inifile to work on.</param>
		/// <param name="commentSymbol">The symbol to start with to recognize comments.</param>
		/// <param name="comment">The comment text to set for the new key in the file.</param>
		/// <param name="addNewKeyAlphabeticallyOrdered">Whether to add new keys in the section alphabetically sorted. If false, the new key will be added before the next section.</param>
		public static void SetIniKeyValue(string Section, string Key, string Value, string Filename, string commentSymbol, string comment, bool addNewKeyAlphabeticallyOrdered)
		{
			SetIniKeyValue(Section, Key, Value, Filename, false, commentSymbol, comment, addNewKeyAlphabeticallyOrdered);
		}

		/// <summary>
		/// Renames the given section.
		/// </summary>
		/// <param name="Section">The section to rename.</param>
		/// <param name="newSectionName">The new name of the given section.</param>
		/// <param name="Filename">The name of the inifile.</param>
		public static void RenameSection(string Section, string newSectionName,
			string Filename)
		{
			// The whole file is kept in memory and then rewritten in full.
			var in_file = new System.Collections.Generic.List<string>();

			if (System.IO.File.Exists(Filename))
			{
				using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					using (
						var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252))
					)
					{
						string readLine = "";
						while ((readLine = re.ReadLine()) != null)
						{
							// Only lines that start exactly with "[Section]" are renamed, matching
							// case and without leading spaces, unlike the lookups that ignore
							// case.
							if (readLine.StartsWith("[" + Section + "]"))
							{
								in_file.Add(readLine.Replace("[" + Section + "]", "[" + newSectionName + "]"));
							}
							else
							{
								in_file.Add(readLine);
							}
						}
					}//using
				}//using
			}

			// FileMode.Create truncates the file or creates it, so a missing file ends up empty.
			using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
			{
				using (
					var re = new System.IO.StreamWriter(inifile, System.Text.Encoding.GetEncoding(1252))
				)
				{
					foreach (string s in in_file)
					{
						re.WriteLine(s);
					}
				}
			}//using
		}

		/// <summary>
		/// Sets a value for the given key in the given section.
		/// </summary>
		/// <param name="Section">The section in which to set the value.</param>
		/// <param name="Key">The key of the value to set.</param>
		/// <param name="Value">The value to set for the key.</param>
		/// <param name="Filename">The inifile to work on.</param>
		/// <param name="ignoreCommentsBehindKeyValue">Whether to ignore comments behind a key=value pair.</param>
		/// <param name="commentSymbol">The symbol/string with which comments start in the inifile.</param>
		/// <param name="comment">Optional; The comment to set for the corresponding key in the inifile.</param>
		/// <param name="addNewKeyAlphabeticallyOrdered">Whether to add new keys in the section alphabetically sorted. If false, the new key will be added before the next section.</param>
		public static void SetIniKeyValue(string Section, string Key, string Value, string Filename, bool ignoreCommentsBehindKeyValue, string commentSymbol, string comment, bool addNewKeyAlphabeticallyOrdered)
		{
			bool addSeperator = false;
			// Key == null means remove the whole section, and Value == null means remove the key.
			// Section == null does nothing.
			if (Section == null)
			{
				return;
			}
			else if (Key == null)
			{
				// Each key is removed by its own full read and rewrite of the file. The header
				// line is then dropped below.
				foreach (string key in GetKeysInSection(Section, Filename))
				{
					SetIniKeyValue(Section, key, null, Filename, ignoreCommentsBehindKeyValue, commentSymbol, comment, addNewKeyAlphabeticallyOrdered);
				}
				addSeperator = true;
			}

			var in_file = new System.Collections.Generic.List<string>();

			if (System.IO.File.Exists(Filename))
			{
				using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					using (
						var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252))
					)
					{
						string readLine = "";
						while ((readLine = re.ReadLine()) != null)
						{
							// With addSeperator set, only the exact "[Section]" header line is
							// skipped; comments and non-key lines of the section stay.
							if (!(readLine.StartsWith("[" + Section + "]") && addSeperator))
							{
								in_file.Add(readLine);
							}
						}
					}//using
				}//using
			}

			if (!addSeperator)
			{
				int lineNr;
				bool sectionExistsAlready, keyExistsAlready;
				// GetKeyLocation rereads the file from disk, so its line numbers point into
				// in_file only because in_file was read from the same unchanged file.
				GetKeyLocation(Section, Key, Filename, true,
					commentSymbol, addNewKeyAlphabeticallyOrdered,
					out lineNr, out sectionExistsAlready, out keyExistsAlready);
				if (Value != null)
				{
					//No section found									
					if (!sectionExistsAlready)
					{
						// A missing section is added as a header at lineNr, and the key goes on
						// the next line.
						in_file.Insert(lineNr, "[" + Section + "]");
						lineNr = lineNr + 1;
					}

					//Bei vorhandenem Schlüssel Kommentare übernehmen
					string CommentStr = "";
					if (keyExistsAlready && ignoreCommentsBehindKeyValue)
					{
						// The existing line is split at the comment symbol, and whatever is left
						// after removing "key=value" is kept as the trailing comment. For "a=1 ;x"
						// the kept text is " ;x".
						var prevValue = in_file[lineNr].Split(new string[] { commentSymbol }, System.StringSplitOptions.None)[0].Trim();
						CommentStr = in_file[lineNr].Replace(prevValue, "");
					}

					//Neuen Kommentar hinzufügen, falls vorhanden
					string new_comment = CommentStr;
					if (!string.IsNullOrEmpty(comment))
					{
						if (string.IsNullOrEmpty(CommentStr))
						{
							new_comment = "\t\t" + commentSymbol + comment;
						}
						else
						{
							// An existing comment keeps its leading whitespace; only its text is
							// replaced with the new comment.
							new_comment = CommentStr.Replace(CommentStr.Trim(), (commentSymbol + comment));
						}
					}

					var keyValueString = Key + "=" + Value + new_comment;
					if (!keyExistsAlready)
					{
						in_file.Insert(lineNr, keyValueString);
					}
					else
					{
						// If lineNr is past the end, the key is appended rather than throwing.
						if (lineNr < in_file.Count)
						{
							in_file[lineNr] = keyValueString;
						}
						else
						{
							in_file.Add(keyValueString);
						}
					}
				}
				else if (keyExistsAlready)
				{
					//remove key
					in_file.RemoveAt(lineNr);
				}
			}


			// The file is always rewritten, even when nothing changed, such as removing a key that
			// does not exist.
			using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
			{
				using (
					var re = new System.IO.StreamWriter(inifile, System.Text.Encoding.GetEncoding(1252))
				)
				{
					for (int i = 0; i < in_file.Count; i++)
					{
						re.WriteLine(in_file[i]);
					}
				}
			}//using 
		}

		/// <summary>
		/// Sets a value for the given key in the given section.
		/// This method does not overwrite comments in the ini file.
		/// </summary>
		/// <param name="Section">The name of the section.</param>
		/// <param name="Key">The name of the key in the given section.</param>
		/// <param name="Value">The value to set for the given key in the given section.</param>
		/// <param name="Filename">The name of the inifile to work on.</param>
		public static void SetIniKeyValue(string Section, string Key,
			string Value, string Filename)
		{
			SetIniKeyValue(Section, Key, Value, Filename, ";", "", false);
		}

		/// <summary>
		/// Sets a value for the given key in the given section.
		/// This method does not overwrite comments in the ini file.
		/// </summary>
		/// <param name="Section">The name of the section.</param>
		/// <param name="Key">The name of the key in the given section.</param>
		/// <param name="Value">The value to set for the given key in the given section.</param>
		/// <param name="Filename">The name of the inifile to work on.</param>
		public static void SetIniKeyValue(string Section, string Key,
			System.DateTime Value, string Filename)
		{
			SetIniKeyValue(Section, Key, Value.ToString(), Filename, ";", "", false);
		}

		/// <summary>
		/// Gets a String[] of all keys in the given section from the given INI file.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Filename"></param>
		/// <returns></returns>
		public static string[] GetKeysInSection(string Section, string Filename)
		{
			return GetKeysInSection(Section, Filename, false, ";", true);
		}

		/// <summary>
		/// Gets a String[] of all keys in the given section from the given INI file.
		/// </summary>
		/// <param name="Section"></param>
		/// <param name="Filename"></param>
		/// <param name="AllowDuplicateSections"></param>
		/// <param name="CommentSymbol"></param>
		/// <param name="DoTrim"></param>
		/// <returns></returns>
		public static string[] GetKeysInSection(string Section, string Filename,
			bool AllowDuplicateSections, string CommentSymbol, bool DoTrim)
		{
			// AllowDuplicateSections and DoTrim are not passed through; false and true are always
			// used.
			return GetKeysInSection(Section, Filename, false, CommentSymbol, true, true);
		}

		/// <summary>
		/// Returns every non-empty, non-comment line of the section, not only key=value lines.
		/// </summary>
		public static string[] GetLinesInSection(string Section, string Filename)
		{
			return GetKeysInSection(Section, Filename, false, ";", true, false);
		}

		public static string[] GetKeysInSection(string Section, string Filename,
			bool AllowDuplicateSections, string CommentSymbol, bool DoTrim, bool ReadCorrectKeysOnly)
		{
			var keys = new System.Collections.Generic.List<string>();

			if (System.IO.File.Exists(Filename))
			{
				if (Section != null)
				{
					using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
					{
						using (
							var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252))
						)
						{
							string readLine = "";
							bool foundSection = false;
							while ((readLine = re.ReadLine()) != null)
							{
								string buffer = readLine;
								if (DoTrim)
								{
									buffer = buffer.Trim();
								}
								if (!buffer.StartsWith(CommentSymbol)) //Commentsymbol?
								{
									if (Section == string.Empty)
									{
										foundSection = true;
									}
									else //Check, ob neuer Abschnitt erreicht wird
									{
										var start = buffer.IndexOf('[') + 1;
										var end = buffer.IndexOf(']');
										if (start >= 0 && end >= 0 && start < end && !buffer.Substring(0, start).Contains("="))//no = before [
										{
											if (IsEqualString(readLine.Substring(start, end - start), Section))
											{
												foundSection = true;
												continue;
											}
											else
											{
												if (foundSection && !AllowDuplicateSections)
												{
													break;
												}
												else
												{
													foundSection = false;
													continue;
												}
											}
										}//neuer Abschnitt
									}
									if (foundSection)
									{
										//Schlüssel aus Zeile rausholen
										if (ReadCorrectKeysOnly)
										{
											var pos = buffer.IndexOf('=') + 1;
											if (pos > 0)
											{
												// A key is stored trimmed of the whole line but not
												// of spaces before '=', so "a = 1" gives "a ".
												keys.Add(buffer.Split('=')[0]);
											}
										}
										else
										{
											var returnvalue = buffer;
											if (DoTrim)
											{
												returnvalue = returnvalue.Trim();
											}
											if (returnvalue != "")
											{
												keys.Add(returnvalue);
											}
										}
									}
								}
							}
						}//using
					}//using
				}//if key not null
			}//if file exists

			return keys.ToArray();
		}

		public static string[] GetKeysInSection_Kernel32(string Section, string Filename)
		{
			// Buffer size 32768; a list of key names longer than that is cut off.
			string returnvalue = new string(' ', 32768);

			//read all key names
			GetPrivateProfileString(Section, null, null, returnvalue, 32768, Filename);
			// The list is NUL-separated and ends with a double NUL, followed by padding spaces.
			var keys = new System.Collections.Generic.List<string>(returnvalue.Split('\0'));
			// The last two split parts are the empty entry from the double NUL and the padding.
			// This assumes at least two parts; when the section has keys, splitting always yields
			// them.
			keys.RemoveRange(keys.Count - 2, 2);

			return keys.ToArray();
		}

		public static System.Collections.Generic.KeyValuePair<string, string>[] GetSection_Kernel32(string Section, string Filename)
		{
			var retValues = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			foreach (string key in GetKeysInSection_Kernel32(Section, Filename))
			{
				retValues.Add(new System.Collections.Generic.KeyValuePair<string, string>(key, GetPrivateProfileString(Section, key, "", Filename)));
			}
			return retValues.ToArray();
		}

		public static System.Collections.Generic.KeyValuePair<string, string>[] GetSection(string Section, string Filename)
		{
			var retValues = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
			foreach (string key in GetKeysInSection(Section, Filename))
			{
				retValues.Add(new System.Collections.Generic.KeyValuePair<string, string>(key, GetIniKeyValue(Section, key, "", Filename)));
			}
			return retValues.ToArray();
		}

		public static string[] GetAllSections(string Filename, bool DoTrim, string CommentSymbol)
		{
			var sections = new System.Collections.Generic.List<string>();
			if (System.IO.File.Exists(Filename))
			{
				using (var inifile = new System.IO.FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					using (
						var re = new System.IO.StreamReader(inifile, System.Text.Encoding.GetEncoding(1252))
					)
					{
						string readLine = "";
						while ((readLine = re.ReadLine()) != null)
						{
							string buffer = readLine;
							if (DoTrim)
							{
								buffer = buffer.Trim();
							}
							if (!buffer.StartsWith(CommentSymbol)) //Commentsymbol?
							{
								var start = buffer.IndexOf('[') + 1;
								var end = buffer.IndexOf(']');
								if (start >= 0 && end >= 0 && start < end && !buffer.Substring(0, start).Contains("="))//no = before [
								{
									string Section = readLine.Substring(start, end - start);
									sections.Add(Section);
								}
							}
						}
					}//using
				}//using
			}
			return sections.ToArray();
		}

		#endregion Methods

		#region Fields

		/// <summary>
		/// Path of the real file while edits go to the temp copy; it is set only by
		/// WriteInTemp_Start.
		/// </summary>
		private string _original_IniFile_ForTemp_Write;
		private bool _writeInTemp = false;
		private string _iniFileName = "";

		#endregion Fields

		#region Constructors

		/// <summary> 
		/// ini_Filename : Name of ini file
		/// </summary> 
		public IniManager(string ini_Filename)
		{
			_iniFileName = ini_Filename;
		}

		#endregion Constructors

		#region Properties

		[
		System.ComponentModel.Description("Legt das Symbol fest, das Kommentare anführt.")
		]
		public string CommentSymbol { get; set; } = ";";

		[
		System.ComponentModel.Description("Legt fest ob anführende oder nachfolgende Leerzeichen berücksichtigt werden sollen.")
		]
		public bool DoTrim { get; set; } = true;

		public string IniFilename
		{
			get { return _iniFileName; }
		}

		[
		System.ComponentModel.Description("Legt fest ob neue Schlüssel Alphabetisch sortiert eingefügt werden.")
		]
		public bool AddNewKeysAlphabeticallyOrdered { get; set; }

		[
		System.ComponentModel.Description("Legt fest ob doppelte Sections in der ini gesucht und berücksichtigt werden.")
		]
		public bool AllowDuplicateSections { get; set; }

		[
		System.ComponentModel.Description("Legt fest ob Kommentare hinter Schlüssel=Wert Paaren ignoriert werden.")
		]
		public bool IgnoreCommentsBehindKeyValue { get; set; }

		/// <summary>
		/// When true, reads and writes go through the Windows profile API, and CommentSymbol,
		/// DoTrim and the other options are ignored.
		/// </summary>
		[
		System.ComponentModel.Description("Legt fest ob die alten Kernel32 Funktionen GetPrivateProfileString und WritePrivateProfileString genutzt werden sollen. Wenn nicht werden die eigenen (besseren) Methoden GetIniKeyValue und SetIniKeyValue verwendet.")]
		public bool UseKernel32_PrivateProfileString { get; set; }

		/// <summary>
		/// To use WriteInTemp_Start efficiently create a new IniManager instance and use that just for this usecase
		/// </summary>
		public void WriteInTemp_Start()
		{
			if (this._writeInTemp)
			{
				return; //only once allowed
			}

			string tempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileNameWithoutExtension(this.IniFilename) + ".tmp");
			// The source file must exist; File.Copy throws otherwise, before _writeInTemp is set.
			System.IO.File.Copy(this.IniFilename, tempFileName, true);
			this._original_IniFile_ForTemp_Write = this.IniFilename;
			this._writeInTemp = true;
			this._iniFileName = tempFileName;
		}

		/// <summary>
		/// To use WriteInTemp_Start you have to call this method to finish.
		/// </summary>
		/// <returns>
		/// 0 = no error
		/// 1= could not move
		/// </returns>
		public int WriteInTemp_End()
		{
			if (!this._writeInTemp)
			{
				return 0;
			}

			try
			{
				System.IO.File.Copy(this._iniFileName, this._original_IniFile_ForTemp_Write, true);
				this._iniFileName = this._original_IniFile_ForTemp_Write;
				this._writeInTemp = false;
			}
			catch
			{
				this._iniFileName = this._original_IniFile_ForTemp_Write;
				this._writeInTemp = false;
				return 1;
			}
			return 0;
		}

		#endregion Properties

		#region Methods

		// Public Instance Methods

		public void ClearSection(string Section)
		{
			foreach (string key in this.GetKeys(Section))
			{
				this.RemoveKey(Section, key);
			}
		}

		public string[] GetKeys(string Section)
		{
			if (UseKernel32_PrivateProfileString)
			{
				return GetKeysInSection_Kernel32(Section, _iniFileName);
			}
			else
			{
				return GetKeysInSection(Section, _iniFileName);
			}
		}

		public bool KeyExists(string Section, string key)
		{
			var keys = this.GetKeys(Section);
			return System.Array.Exists(keys, s => s.Equals(key));
		}

		public string GetKey(string Section, string Key, string DefaultValue)
		{
			if (UseKernel32_PrivateProfileString)
			{
				// DefaultValue.ToString() throws on null.
				return GetPrivateProfileString(Section, Key, DefaultValue.ToString(), _iniFileName);
			}
			else
			{
				return GetIniKeyValue(Section, Key, DefaultValue.ToString(), _iniFileName, AllowDuplicateSections, IgnoreCommentsBehindKeyValue, CommentSymbol, DoTrim);
			}
		}

		public int GetKey(string Section, string Key, int DefaultValue)
		{
			int defaultvalue = DefaultValue;

			// Same "DEFAULT" marker rule and TryParse-to-0 behavior as the static int reader.
			string text = GetKey(Section, Key, "DEFAULT");
			if (text != "DEFAULT")
			{
				int.TryParse(text, out defaultvalue);
			}
			return defaultvalue;
		}

		public double GetKey(string Section, string Key, double DefaultValue)
		{
			double defaultvalue = DefaultValue;
			string text = GetKey(Section, Key, "DEFAULT");
			if (text != "DEFAULT")
			{
				double.TryParse(text.Replace(',', '.'), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out defaultvalue);
			}
			return defaultvalue;
		}

		public bool GetKey(string Section, string Key, bool DefaultValue)
		{
			bool defaultvalue = DefaultValue;
			string text = GetKey(Section, Key, "DEFAULT");
			if (text != "DEFAULT")
			{
				bool.TryParse(text, out defaultvalue);
			}
			if (text == "1")
			{
				defaultvalue = true;
			}
			if (text == "0")
			{
				defaultvalue = false;
			}
			return defaultvalue;
		}

		public System.Drawing.Size GetKey(string Section, string Key, System.Drawing.Size DefaultValue)
		{
			string text = GetKey(Section, Key, "DEFAULT");
			int width = 0, height = 0;
			// Accepts "w,h" or a single number used for both sides. A missing key ("DEFAULT")
			// fails the parse and returns DefaultValue.
			if (text.Contains(","))
			{
				if (int.TryParse(text.Split(',')[0], out width) && int.TryParse(text.Split(',')[1], out height))
				{
					return new System.Drawing.Size(width, height);
				}
			}
			else if (int.TryParse(text, out width)) //same value for width and height
			{
				return new System.Drawing.Size(width, width);
			}

			return DefaultValue;
		}

		public System.DateTime GetKey(string Section, string Key, System.DateTime DefaultValue)
		{
			System.DateTime defaultvalue = DefaultValue;
			string text = GetKey(Section, Key, "DEFAULT");
			if (text != "DEFAULT")
			{
				// Unlike the static reader, a failed parse returns DateTime.MinValue, not
				// DefaultValue.
				System.DateTime.TryParse(text, out defaultvalue);
			}
			return defaultvalue;
		}

		public string GetKeyString(string Section, string Key)
		{
			return this.GetKey(Section, Key, "");
		}

		public int GetKeyInt(string Section, string Key)
		{
			return this.GetKey(Section, Key, 0);
		}

		public double GetKeyDouble(string Section, string Key)
		{
			return this.GetKey(Section, Key, 0d);
		}

		public bool GetKeyBool(string Section, string Key)
		{
			return this.GetKey(Section, Key, false);
		}

		public void SetKey(string Section, string Key, string value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value, _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value, _iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, int value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				// The Windows API branch writes with the current culture; the other branch writes
				// doubles in invariant culture, so the two formats can differ for the same value.
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, double value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(System.Globalization.CultureInfo.InvariantCulture), _iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, bool value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, System.Drawing.Size value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key,
				value.Width.ToString() + "," + value.Height.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key,
					value.Width.ToString() + "," + value.Height.ToString(),
					_iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, System.DateTime value)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, "", this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, string value, string comment)
		{
			if (UseKernel32_PrivateProfileString)
			{
				// The Windows API branch drops the comment.
				WritePrivateProfileString(Section, Key, value, _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value, _iniFileName, CommentSymbol, comment, this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, int value, string comment)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, comment, this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, double value, string comment)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(System.Globalization.CultureInfo.InvariantCulture), _iniFileName, CommentSymbol, comment, this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void SetKey(string Section, string Key, bool value, string comment)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, value.ToString(), _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, Key, value.ToString(), _iniFileName, CommentSymbol, comment, this.AddNewKeysAlphabeticallyOrdered);
			}
		}

		public void RemoveKey(string Section, string Key)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, Key, null, _iniFileName);
			}
			else
			{
				// Passing null as the value to SetIniKeyValue removes the key, using ";" as the
				// comment symbol.
				SetIniKeyValue(Section, Key, null, _iniFileName);
			}
		}

		public void RemoveSection(string Section)
		{
			if (UseKernel32_PrivateProfileString)
			{
				WritePrivateProfileString(Section, null, null, _iniFileName);
			}
			else
			{
				SetIniKeyValue(Section, null, null, _iniFileName);
			}
		}

		// Public Static Methods

		public static void RemoveKey(string Section, string Key, string inifile)
		{
			IniManager.SetIniKeyValue(Section, Key, null, inifile);
		}

		public static void ClearSection(string Section, string inifile)
		{
			foreach (string key in IniManager.GetKeysInSection(Section, inifile))
			{
				IniManager.RemoveKey(Section, key, inifile);
			}
		}

		public static void RemoveSection(string Section, string inifile)
		{
			IniManager.SetIniKeyValue(Section, null, null, inifile);
		}

		// Private Static Methods

		private static bool IsEqualString(string a, string b)
		{
			// Ignores case and leading or trailing spaces and tabs; used for section and key
			// names.
			return (string.Compare(a.Trim(new char[] { ' ', '\t' }), b.Trim(new char[] { ' ', '\t' }), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CompareOptions.IgnoreCase) == 0);
		}

		#endregion Methods
	}
}
