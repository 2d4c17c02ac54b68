/*
 * Holds one settings object of type T with a serializer and moves it to and from disk. Save writes
 * ProgramSettings as INI keys under a section named after the assembly's product, and writes any
 * other T as serialized UTF-16 text. Load reads only the INI form, replacing Data with a newly
 * built ProgramSettings. For UserSettings, Load and LoadIni leave Data unchanged.
 */
using calmeno;
using calmeno.Utilities;
using cc_batch.Framework;
using System;
using System.IO;
using System.Text;
using AssemblyInfo = cc_batch.Framework.AssemblyInfo;

namespace cc_batch.Settings
{
	public class SettingsBase<T>
	{
		public T Data { get; set; }
		//---------------------------------------------------------------------------------------------
		public global::cc_batch.Framework.Serialization Serializer { get; set; }
		//---------------------------------------------------------------------------------------------
		public void Save(string fullfilePath)
		{
			// A null or empty path skips saving, so SettingsManager.Save writes nothing before it
			// knows a path.
			if (string.IsNullOrEmpty(fullfilePath))
				return;
			// ProgramSettings stehen in der INI-Datei, die Load liest.
			if (Data is ProgramSettings)
			{
				SaveIni(fullfilePath);
				return;
			}
			// FileMode.Create truncates an existing file; Encoding.Unicode matches the utf-16
			// declaration that XmlSerializer writes into a StringWriter.
			string data = Serializer.Serialize(Data);
			using (FileStream fs = new FileStream(fullfilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode))
					sw.Write(data);
		}
		//---------------------------------------------------------------------------------------------
		public void Load(string fullfilePath)
		{
			// A missing file leaves Data as it was, so the caller's defaults stay.
			if (!File.Exists(fullfilePath))
				return;
			// Load reads the INI format, which Save writes for ProgramSettings.
			LoadIni(fullfilePath);
		}
		//---------------------------------------------------------------------------------------------
		public void SaveIni(string fullfilePath)
		{
			var d = Data as ProgramSettings;
			if (d != null)
			{
				IniManager.SetIniKeyValue(AssemblyInfo.Product, "LogFile", d.LogFile, fullfilePath);
				// Booleans are stored as 1 or 0; LoadIni treats only a trimmed 1 as true.
				IniManager.SetIniKeyValue(AssemblyInfo.Product, "LogFileDelete", d.LogFileDelete ? "1" : "0", fullfilePath);
				IniManager.SetIniKeyValue(AssemblyInfo.Product, "LogFileShow", d.LogFileShow ? "1" : "0", fullfilePath);
				IniManager.SetIniKeyValue(AssemblyInfo.Product, "Start_Keyin", d.StartKeyin, fullfilePath);
				IniManager.SetIniKeyValue(AssemblyInfo.Product, "Start_Keyin_Info", d.StartKeyinInfo, fullfilePath);
				for (int i = 0; i < d.SettingsProfileList.Count; i++)
				{
					// Each profile name is written as a key under the keyins section, with its
					// key-in as the value, where LoadIni reads it.
					IniManager.SetIniKeyValue("cc_batch\\keyins", d.SettingsProfileList[i].ProfileName, d.SettingsProfileList[i].ProfileKeyin, fullfilePath);
				}
			}
			var u = Data as UserSettings;
		}
		//---------------------------------------------------------------------------------------------
		public void LoadIni(string fullfilePath)
		{
			if (Data is ProgramSettings)
			{
				var d = new ProgramSettings();

				// LogFile is kept as read, while the other string values are trimmed.
				d.LogFile = IniManager.GetIniKeyValue(AssemblyInfo.Product, "LogFile", "", fullfilePath);
				d.LogFileDelete = IniManager.GetIniKeyValue(AssemblyInfo.Product, "LogFileDelete", "", fullfilePath).Trim() == "1" ? true : false;
				d.LogFileShow = IniManager.GetIniKeyValue(AssemblyInfo.Product, "LogFileShow", "", fullfilePath).Trim() == "1" ? true : false;
				d.StartKeyin = IniManager.GetIniKeyValue(AssemblyInfo.Product, "Start_Keyin", "", fullfilePath).Trim();
				d.StartKeyinInfo = IniManager.GetIniKeyValue(AssemblyInfo.Product, "Start_Keyin_Info", "", fullfilePath).Trim();

				// Each key in the keyins section becomes one profile named by that key, and its
				// key-in is then read again by name.
				foreach (var p in IniManager.GetSection($"{AssemblyInfo.Product}\\Keyins", fullfilePath))
				{
					var profile = new ProgramSettings.ProgramSettingsProfile();
					profile.ProfileName = p.Key;
					profile.ProfileKeyin = IniManager.GetIniKeyValue($"{AssemblyInfo.Product}\\Keyins", profile.ProfileName, "", fullfilePath, true, true, "€", true);
					d.SettingsProfileList.Add(profile);
				}

				// Data is replaced by the new object, so values missing from the file take
				// ProgramSettings defaults; ChangeType bridges the concrete type to the generic T.
				this.Data = (T)Convert.ChangeType(d, typeof(T));
			}

			var u = Data as UserSettings;
		}
		//---------------------------------------------------------------------------------------------
	}
}
