/*
 * Keeps a process-wide list of named variables loaded from INI-style configuration files and
 * expands $(NAME) references in text against that list and the environment. LoadCFG reads each key
 * of each section through the Win32 profile API and resolves references in its value right away,
 * so a value can only use keys loaded before it or environment variables. In ExpandString and
 * GetVariable, when several entries match a name ignoring case, the last one wins, and a non-empty
 * environment variable of that name overrides the list. ExpandTokensInString separately turns
 * {&#N} tokens into the character with code N.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;


namespace calmeno.Utilities
{
	public class VariableManager
	{
		public struct TVariable
		{
			public string name;
			public string unparsed;
			public string parsed;
		};

		/// <summary>
		/// LoadCFG appends to this list without a duplicate check, so the same name can appear more
		/// than once.
		/// </summary>
		public static List<TVariable> Variables = new List<TVariable>();

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW",
			 SetLastError = true,
			 CharSet = CharSet.Unicode, ExactSpelling = true,
			 CallingConvention = CallingConvention.StdCall)]
		private static extern int GetPrivateProfileString(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			string lpReturnString,
			int nSize,
			string lpFilename);


		/// <summary>Get a string from the ini file given a category and key within it</summary>
		private static string GetIniFileString(string inifilename, string category, string key, string defaultValue)
		{
			// The API writes a NUL-terminated result into the padded buffer, so only the text
			// before the first NUL is kept; at most 1024 characters are read.
			string ret = new String(' ', 1024);
			GetPrivateProfileString(category, key, defaultValue, ret, 1024, inifilename);
			return ret.Split(new char[] { '\0' })[0];
		}
		private static List<string> GetKeys(string inifilename, string category)
		{
			string ret = new String(' ', 32768);
			// With a null key the API returns all key names of the section separated by NUL and
			// ended by a second NUL, so the last two pieces of the split, an empty string and the
			// leftover padding, are dropped.
			GetPrivateProfileString(category, null, null, ret, 32768, inifilename);
			List<string> list = new List<string>(ret.Split(new char[] { '\0' }));
			list.RemoveRange(list.Count - 2, 2);
			return list;
		}
		private static List<string> GetSections(string inifilename)
		{
			string ret = new String(' ', 65536);
			// Same list format as GetKeys, but with a null section the names are those of all
			// sections in the file.
			GetPrivateProfileString(null, null, null, ret, 65536, inifilename);
			char[] c = { '\0' };
			List<string> list = new List<string>(ret.Split(c));
			list.RemoveRange(list.Count - 2, 2);
			return list;
		}

		public static string ExpandString(string text)
		{
			string ret = text;

			string[] VarList = GetVariablesInString(ret);

			for (int i = 0; i < VarList.Length; i++)
			{
				string varValue = "";
				foreach (TVariable v in Variables)
				{
					if (v.name.ToUpper() == VarList[i].ToUpper())
					{
						varValue = v.parsed;
					}
				}
				string env = VariableManager.GetEnvironmentVariableValue(VarList[i]);
				if (env != "")
				{
					varValue = env;
				}
				// Every occurrence is replaced, with an empty string when the name is neither
				// listed nor set in the environment; for example, with HOME listed as C:\h,
				// "$(HOME)\x" becomes "C:\h\x".
				ret = ret.Replace("$(" + VarList[i] + ")", varValue);
			}
			return ret;
		}
		public static string ExpandString(string text, bool replaceUnknownVariables)
		{
			string ret = text;

			string[] VarList = GetVariablesInString(ret);
			for (int i = 0; i < VarList.Length; i++)
			{
				string varValue = "";
				foreach (TVariable v in Variables)
				{
					if (v.name.ToUpper() == (VarList[i]).ToUpper())
					{
						varValue = v.parsed;
					}
				}
				string env = VariableManager.GetEnvironmentVariableValue(VarList[i]);
				if (env != "")
				{
					varValue = env;
				}
				// When false, references that resolve to an empty value stay in the text
				// unchanged.
				if (replaceUnknownVariables)
				{
					ret = ret.Replace("$(" + VarList[i] + ")", varValue);
				}
				else if (varValue != "")
				{
					ret = ret.Replace("$(" + VarList[i] + ")", varValue);
				}
			}
			return ret;
		}

		public static string[] GetVariablesInString(string text)
		{
			// Each piece after a '$', up to its first ')' and with '(' removed, is taken as a
			// name, so "a$(X)b$(Y)" gives X and Y, while "a$b" gives b.
			string[] resulttext = new string[text.Split(new char[] { '$' }).Length - 1];
			if (text.Split(new char[] { '$' }).Length == 0)
			{
				resulttext = new string[0];
			}

			for (int i = 0; i < resulttext.Length; i++)
			{
				resulttext[i] = text.Split(new char[] { '$' })[i + 1].Split(new char[] { ')' })[0].Replace("(", "");
			}
			return resulttext;
		}

		/// <summary>
		/// Adds a new variable to the variables list.
		/// </summary>
		/// <param name="newvariable">The new variable to be added.</param>
		/// <param name="overwriteIfPresent">Overwrite value, if the variable with this name is already present.</param>
		public static void AddVariable(TVariable newvariable, bool overwriteIfPresent)
		{
			// When overwriting, every entry with a matching name is replaced; without overwrite,
			// an existing name leaves the list unchanged.
			bool found = false;
			for (int i = 0; i < VariableManager.Variables.Count; i++)
			{
				if (VariableManager.Variables[i].name.ToUpper() == newvariable.name.ToUpper())
				{
					found = true;
					if (overwriteIfPresent)
					{
						VariableManager.Variables.RemoveAt(i);
						VariableManager.Variables.Insert(i, newvariable);
					}
				}
			}
			if (!found)
			{
				VariableManager.Variables.Add(newvariable);
			}
		}

		/// <summary>
		/// Get the expanded variable, i.e. expand all environment variables contained in the variable's value.
		/// </summary>
		/// <param name="variablename">The variable's name.</param>
		/// <returns>The expanded value of the variable, i.e. the variable's value with all environment variables replaced by their values.</returns>
		public static string GetExpandedVariable(string variablename)
		{
			TVariable v = GetVariable(variablename);
			string resulttext = v.parsed;
			// An empty parsed value falls back to the raw value; an unknown name gives a default
			// struct with null fields, which ends as an empty string.
			if ((resulttext == null) || (resulttext == ""))
			{
				resulttext = v.unparsed;
			}
			if (resulttext == null)
			{
				resulttext = "";
			}
			return ExpandString(resulttext);
		}

		/// <summary>
		/// Get the variable <see cref="TVariable"/>.
		/// </summary>
		/// <param name="variablename">The variable's name.</param>
		/// <returns>The variable <see cref="TVariable"/>.</returns>
		public static TVariable GetVariable(string variablename)
		{
			// Stays the default struct with null fields when no name matches.
			TVariable ret = new TVariable();
			foreach (TVariable v in Variables)
			{
				if (v.name.ToUpper() == variablename.ToUpper())
				{
					ret = v;
				}
			}
			return ret;
		}

		/// <summary>
		/// Checks whether the variable with the given name is contained in the variables list.
		/// </summary>
		/// <param name="variablename">The variable's name.</param>
		/// <returns><see langword="true"/>if the variable with the given name exits in the variables list.</returns>
		public static bool HasVariable(string variablename)
		{
			foreach (TVariable v in Variables)
			{
				if (v.name.ToUpper() == variablename.ToUpper())
				{
					return true;
				}
			}
			return false;
		}

		public static string GetEnvironmentVariableValue(string variablename)
		{
			string ret = "";
			// The name is upper-cased before the lookup, and an unset or empty variable both give
			// an empty string.
			if ((System.Environment.GetEnvironmentVariable(variablename.ToUpper()) != "") && (System.Environment.GetEnvironmentVariable(variablename.ToUpper()) != null))
			{
				ret = System.Environment.GetEnvironmentVariable(variablename.ToUpper());
			}
			return ret;
		}

		public static string ExpandTokensInString(string text)
		{
			string ret = text;

			string[] tokenList = GetSpecialTokensInString(ret);

			for (int i = 0; i < tokenList.Length; i++)
			{
				int character = 0;
				// A token that is not a number parses as 0 and is replaced by the NUL character;
				// for example "{&#65}" becomes "A".
				int.TryParse(tokenList[i], out character);
				string replacementString = ((char)character).ToString();
				ret = ret.Replace("{&#" + tokenList[i] + "}", replacementString);
			}
			return ret;
		}

		public static string[] GetSpecialTokensInString(string text)
		{
			// The text after each "{&#" up to its first '}' is a token, so "x{&#65}y" gives 65.
			string[] resulttext = new string[text.Split(new string[] { "{&#" }, StringSplitOptions.None).Length - 1];
			if (text.Split(new string[] { "{&#" }, StringSplitOptions.None).Length == 0)
			{
				resulttext = new string[0];
			}

			for (int i = 0; i < resulttext.Length; i++)
			{
				resulttext[i] = text.Split(new string[] { "{&#" }, StringSplitOptions.None)[i + 1].Split(new char[] { '}' })[0];
			}
			return resulttext;
		}

		public static void LoadCFG(string filename)
		{
			if (File.Exists(filename))
			{
				List<string> sections = GetSections(filename);
				foreach (string s in sections)
				{
					// The section name is not kept, so equal keys in different sections become
					// separate entries with the same name.
					List<string> keys = GetKeys(filename, s);
					foreach (string k in keys)
					{
						TVariable v = new TVariable();
						v.name = k;
						v.parsed = "";
						v.unparsed = "";
						v.unparsed = GetIniFileString(filename, s, k, v.unparsed);
						v.parsed = v.unparsed;
						for (int i = 0; i < GetVariablesInString(v.unparsed).Length; i++)
						{
							string varValue = "";
							foreach (TVariable var in Variables)
							{
								// Here names must match with the same case.
								if (var.name == GetVariablesInString(v.unparsed)[i])
								{
									varValue = var.parsed;
								}
							}
							string env = VariableManager.GetEnvironmentVariableValue(GetVariablesInString(v.unparsed)[i]);
							if (env != "")
							{
								varValue = env;
							}
							v.parsed = v.parsed.Replace("$(" + GetVariablesInString(v.unparsed)[i] + ")", varValue);
						}
						// Added with Add rather than AddVariable, so loading the same file again
						// appends a second set of entries.
						VariableManager.Variables.Add(v);
					}
				}
			}
			else
			{
				// A missing file only shows an error box and leaves the list unchanged.
				MessageBox.Show("Konfigurationsdatei [" + filename + "] nicht gefunden.", "Datei nicht gefunden!",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static void LoadCFG(string path, string filename)
		{
			// Adds a backslash between folder and file name unless the folder is empty or already
			// ends with one.
			if ((path != null) && (path != "") && !path.EndsWith("\\"))
			{
				path += "\\";
			}
			LoadCFG(path + filename);
		}


	}
}
