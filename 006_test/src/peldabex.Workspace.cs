/*
 * Configuration-variable helpers for the workspace. Workspace_ExpandVariable_to_FileInfoList
 * expands a variable through Workspace_ExpandConfigurationVariable, splits the result on
 * semicolons and collects the existing files matching each entry.
 * Workspace_ExpandVariable_to_Filelist reduces those entries to full paths. The remaining methods
 * read variables through ConfigurationManager or add, test, lock and remove them through the COM
 * active workspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET;

public static partial class peldabex
{
    public static string[] Workspace_ExpandVariable_to_Filelist(string Variable)
    {
        List<string> Files = new List<string>();

        var result = Workspace_ExpandVariable_to_FileInfoList(Variable);

        // Paths keep the order of the expanded list, with files of one entry in the order
        // Directory.GetFiles returns them.
        for (int i = 0; i < result.Length; i++)
        {
            Files.Add(result[i].FullName);
        }

        return Files.ToArray();
    }
    public static FilePathInfo[] Workspace_ExpandVariable_to_FileInfoList(string Variable)
    {
        List<FilePathInfo> fileInfos = new List<FilePathInfo>();

        // An empty variable returns an empty array without any expansion.
        if (Variable == "")
        {
            return fileInfos.ToArray();
        }

        string[] ProfSplit = Workspace_ExpandConfigurationVariable(Variable).Split(';');
        string[] VarSplit = Variable.Split(';');

        int ctrlI = -1;
        foreach (string s in ProfSplit)
        {
            // Empty entries from doubled or trailing semicolons are skipped.
            if (s == "")
                continue;

            var folder = System.IO.Path.GetDirectoryName(s);

            ctrlI++;

            // An entry is used only when its directory exists and it contains * or ?, or names an
            // existing file; its file part then serves as the search pattern, so dir\*.cel lists
            // every .cel file there and an existing plain path matches itself.
            if (System.IO.Directory.Exists(folder))
            {
                var filepattern = System.IO.Path.GetFileName(s);

                if (s.Contains('*') || s.Contains('?') || System.IO.File.Exists(s))
                {
                    var files = System.IO.Directory.GetFiles(folder, filepattern);

                    if (files.Length != 0)
                    {
                        foreach (var file in files)
                        {
                            fileInfos.Add(new FilePathInfo(file));
                        }
                    }
                }
            }
        }
        return fileInfos.ToArray();
    }

    public static string Workspace_ExpandConfigurationVariable(string Variable)
    {
        string result = "";
        // The colon must sit past index 1, so a prefix needs at least two characters: AB:x becomes
        // the value of AB followed by x, while a drive path like C:\x has its colon at 1 and stays
        // literal.
        if (Variable.IndexOf(':') > 1)
        {
            // An undefined prefix variable contributes an empty string, leaving only the text
            // after the colon.
            result = Workspace_ConfigurationVariableValue(Variable.Substring(0, Variable.IndexOf(':'))) + Variable.Substring(Variable.IndexOf(':') + 1);
        }
        else
        {
            result = Variable;
        }
        return Bentley.MstnPlatformNET.Session.ExpandEmbeddedVariables(result);
    }

    public static string Workspace_ConfigurationVariableValue(string Variable)
    {
        // An undefined variable gives an empty string, and a defined one is returned unexpanded.
        if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(Variable))
        {
            return Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(Variable);
        }
        else
        {
            return "";
        }
    }

    public static string Workspace_ConfigurationVariableValue(string Variable, bool Expand)
    {
        if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(Variable))
        {
            // With Expand true, embedded variables in the value are expanded; otherwise the raw
            // value is returned.
            if (Expand)
                return Bentley.MstnPlatformNET.Session.ExpandEmbeddedVariables(Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(Variable));
            else
                return Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(Variable);
        }
        else
        {
            return "";
        }
    }

    public static void Workspace_AddConfigurationVariable(string Variable, string Value)
    {
        // This overload always passes false for the third argument; the overload below lets the
        // caller choose.
        Utilities.ComApp.ActiveWorkspace.AddConfigurationVariable(Variable, Value, false);
    }

    public static void Workspace_AddConfigurationVariable(string Variable, string Value, bool inUCF)
    {
        Utilities.ComApp.ActiveWorkspace.AddConfigurationVariable(Variable, Value, inUCF);
    }

    public static bool Workspace_IsConfigurationVariableDefined(string Variable)
    {
        return Utilities.ComApp.ActiveWorkspace.IsConfigurationVariableDefined(Variable);
    }

    public static void Workspace_LockConfigurationVariable(string Variable)
    {
        Utilities.ComApp.ActiveWorkspace.LockConfigurationVariable(Variable);
    }

    public static void Workspace_RemoveConfigurationVariable(string Variable)
    {
        Utilities.ComApp.ActiveWorkspace.RemoveConfigurationVariable(Variable);
    }
}
