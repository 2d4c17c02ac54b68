/*
 * Holds the program's two ini sources: the variants file, which is loaded at construction, and the
 * user settings file. When no settings file name is given, the name the variants file provides is
 * used instead, and the resulting user file name is published to ProgramData.
 */
using calmeno.Utilities;

namespace norlera.IniManager
{
  public class Cinimanager
  {
    public CProgramini program;
    public CUserini user;

    /// <summary>
    /// Values of TVARIANTS.ElementOperationType: 0 block placement (the variant's element rules), 1 only the
    /// code list (elements of type CODE).
    /// </summary>
    public enum dmthing { dt_standardelements = 0, dt_onlykeycodelist = 1 }

    public Cinimanager(string programName, string iniSettingsFileName, string iniVariantsFileName)
    {
      program = new CProgramini(iniVariantsFileName);
      program.LoadVariants();

      if (string.IsNullOrEmpty(iniSettingsFileName))
      {
        iniSettingsFileName = program.userinifile;
      }
      user = new CUserini(iniSettingsFileName);
      user.LoadSettings();

      ProgramData.IniUserFileName = user.IniFilename;
    }

    /// <summary>
    /// Replaces the settings object but, unlike the constructor and IniSetVariantsFile, does not
    /// call LoadSettings.
    /// </summary>
    public void IniSetSettingsFile(string inifilename)
    {
      user = new CUserini(inifilename);
    }
    public void IniSetVariantsFile(string inifilename)
    {
      program = new CProgramini(inifilename);
      program.LoadVariants();
    }

    /// <summary>
    /// Returns an empty string when no settings object exists.
    /// </summary>
    public string IniGetUserSettingsFile()
    {
      if (user != null)
      {
        return user.IniFilename;
      }
      return "";
    }

    public string IniGetVariantsFile()
    {
      if (program != null)
      {
        return program.IniFilename;
      }
      return "";
    }
  }
}
