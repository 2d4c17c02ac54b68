/*
 * Keeps the program and user settings as two static SettingsBase instances, both using XML
 * serialization. Load and LoadIni record the two file paths before reading, and the parameterless
 * Save and SaveIni write back to those paths. One of the loaders must therefore run first; until
 * then the paths are empty and Save writes nothing.
 */
using cc_batch.Framework;
using System.Xml.Serialization;

namespace cc_batch.Settings
{
	public static class SettingsManager
	{
		/// <summary>
		/// Empty until Load or LoadIni stores a path.
		/// </summary>
		private static string _fullFilePathProgram = "";
		private static string _fullFilePathUser = "";
		//---------------------------------------------------------------------------------------------
		public static SettingsBase<ProgramSettings> Program = new SettingsBase<ProgramSettings>()
		{
			Data = new ProgramSettings(),
			Serializer = new SerializationXml()
		};
		/// <summary>
		/// Saved through its XML serializer, because SettingsBase writes INI only for
		/// ProgramSettings.
		/// </summary>
		public static SettingsBase<UserSettings> User = new SettingsBase<UserSettings>()
		{
			Data = new UserSettings(),
			Serializer = new SerializationXml()
		};
		//---------------------------------------------------------------------------------------------
		public static void Load(string fullFilePathProgram, string fullFilePathUser)
		{
			_fullFilePathProgram = fullFilePathProgram;
			_fullFilePathUser = fullFilePathUser;

			Program.Load(fullFilePathProgram);
			User.Load(fullFilePathUser);

		}
		//---------------------------------------------------------------------------------------------
		public static void Save(string fullFilePathProgram, string fullFilePathUser)
		{
			// Explicit paths are used for this call only and are not recorded, unlike in Load.
			Program.Save(fullFilePathProgram);
			User.Save(fullFilePathUser);
		}
		//---------------------------------------------------------------------------------------------
		public static void Save()
		{
			// Uses the paths recorded by the last Load or LoadIni.
			Program.Save(_fullFilePathProgram);
			User.Save(_fullFilePathUser);
		}
		//---------------------------------------------------------------------------------------------
		public static void LoadIni(string fullFilePathProgram, string fullFilePathUser)
		{
			_fullFilePathProgram = fullFilePathProgram;
			_fullFilePathUser = fullFilePathUser;

			Program.LoadIni(fullFilePathProgram);
			User.LoadIni(fullFilePathUser);
		}
		//---------------------------------------------------------------------------------------------
		public static void SaveIni(string fullFilePathProgram, string fullFilePathUser)
		{
			// As with Save, these paths are not recorded for the parameterless SaveIni.
			Program.SaveIni(fullFilePathProgram);
			User.SaveIni(fullFilePathUser);
		}
		//---------------------------------------------------------------------------------------------
		public static void SaveIni()
		{
			Program.SaveIni(_fullFilePathProgram);
			User.SaveIni(_fullFilePathUser);
		}
	}
}
