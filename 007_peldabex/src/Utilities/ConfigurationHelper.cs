/*
 * Resolves file paths from platform configuration variables whose values are ';'-separated lists
 * of directory-plus-pattern entries. FindFile searches such a list for one bare file name.
 * GetFilesFromVariable collects every file the entries match, reading the list through
 * ExpandConfigurationVariable, which turns a "NAME:rest" string into a path.
 */
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace peldabex.Utilities
{
  public static class ConfigurationHelper
  {
    /// <summary>
    /// Provide a valid path from a file using a Bentley configuration variable
    /// </summary>
    public static string FindFile(string filename, string variable)
    {
      if (filename == "") return "";
      string variableDefinition = "";
      // A value containing '$' is expanded as an expression; otherwise it is a variable name, and
      // an undefined name leaves the list empty so nothing is found.
      if (variable.Contains('$'))
      {
        variableDefinition = Session.ExpandEmbeddedVariables(variable);
      }
      else if (ConfigurationManager.IsVariableDefined(variable))
      {
        variableDefinition = ConfigurationManager.GetVariable(variable);
      }

      // Only a bare file name is searched; a name that still has a directory part after expansion
      // returns an empty string.
      if (string.IsNullOrEmpty(Path.GetDirectoryName(Session.ExpandEmbeddedVariables(filename))))
      {
        var pathes = variableDefinition.Split(';');
        foreach (var path in pathes)
        {
          if (string.IsNullOrEmpty(path)) continue;
          var searchPath = Path.GetDirectoryName(path);
          var file = Path.GetFileName(path);

          if (!Directory.Exists(searchPath)) continue;
          // An entry ending in a separator has an empty file part and is searched with "*"; entry
          // "C:\lib\*.dgn" with name "a.dgn" finds C:\lib\a.dgn.
          var files = Directory.GetFiles(searchPath, file == "" ? "*" : file);
          foreach (var foundFile in files)
          {
            var foundPath = Path.GetDirectoryName(foundFile);
            // Case-insensitive comparison of the found path with the same directory joined to the
            // requested name.
            if (foundFile.ToUpper() == Path.Combine(foundPath, filename).ToUpper())
            {
              return foundFile;
            }
          }
        }
      }
      return "";
    }

    public static string[] GetFilesFromVariable(string variable, out List<string> fileNotFoundList)
    {
      var files = new List<string>();
      fileNotFoundList = new List<string>();
      if (variable == "") return files.ToArray();
      var variableDefinition = variable.ExpandConfigurationVariable();
      var pathes = variableDefinition.Split(';');
      foreach (var path in pathes)
      {
        if (string.IsNullOrEmpty(path)) continue;
        var searchPath = Path.GetDirectoryName(path);
        if (!Directory.Exists(searchPath))
        {
          fileNotFoundList.Add(path);
          continue;
        }
        var file = Path.GetFileName(path);

        // A literal file name that does not exist is reported as not found, while a wildcard
        // pattern with no match is skipped silently.
        if (!file.Contains('*') && !file.Contains('?') &&
            !File.Exists(Path.Combine(searchPath, file)))
        {
          fileNotFoundList.Add(path);
          continue;
        }
        var xfileFoundList = Directory.GetFiles(searchPath, file);
        if (xfileFoundList.Length > 0)
        {
          foreach (var foundFile in xfileFoundList)
          {
            files.Add(foundFile);
          }
        }
      }

      return files.ToArray();
    }

    /// <summary>
    /// Returns the configuration variable; embedded variables are expanded only on request.
    /// </summary>
    public static string GetConfigurationVariable(string variable, bool expand = false)
    {
      if (!ConfigurationManager.IsVariableDefined(variable)) return "";

      var value = ConfigurationManager.GetVariable(variable);
      return expand ? Session.ExpandEmbeddedVariables(value) : value;
    }

    public static string ExpandConfigurationVariable(this string variable)
    {
      string sVariable = variable;
      // An index greater than 1 keeps a drive letter such as "C:\x" from being taken as a
      // variable; "ROOT:sub\a.txt" becomes ROOT's unexpanded value followed by "sub\a.txt", and
      // then embedded variables are expanded.
      if (variable.IndexOf(':') > 1)
      {
        sVariable = GetConfigurationVariable(variable.Substring(0, variable.IndexOf(':')), false) + variable.Substring(variable.IndexOf(':') + 1);
      }
      return Session.ExpandEmbeddedVariables(sVariable);
    }
  }
}
