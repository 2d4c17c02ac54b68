/*
 * Boots the add-in inside MicroStation. Run caches the COM application, subscribes to the reload
 * and unload events, installs the BentleyEvents handlers and calls StartAddin; a reload calls
 * StartAddin again with the new command line. StartAddin stores the start parameters, registers
 * configuration variables, opens the log and records host information. It opens the Kor2Cad window
 * only if the license check passes. Unloading closes that window if it is open and removes the
 * event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;

using calmeno;
using norlera.IniManager;
using Bentley.MstnPlatformNET.InteropServices;

namespace norlera
{
  [Bentley.MstnPlatformNET.AddInAttribute(MdlTaskID = "norlera")]
  internal sealed class AddInMain : Bentley.MstnPlatformNET.AddIn
  {
    static AddInMain _addIn;
    static Bentley.Interop.MicroStationDGN.Application _comApp;

    AddInMain(IntPtr mdlDesc)
    : base(mdlDesc)
    {
      _addIn = this;
    }

    protected override int Run(String[] commandLine)
    {
      // Cached before StartAddin runs, because StartAddin reads _comApp.Version for the host info.
      _comApp = Utilities.ComApp;
      this.ReloadEvent += AddInMain_ReloadEvent;
      this.UnloadedEvent += AddInMain_UnloadedEvent;

      BentleyEvents.SetEventHandlers();
      StartAddin(commandLine);

      return 0;
    }

    void AddInMain_ReloadEvent(AddIn sender, AddIn.ReloadEventArgs eventArgs)
    {
      // A reload repeats only the startup with the new arguments; the handlers installed in Run
      // are not installed a second time.
      StartAddin(eventArgs.CommandLine);
    }

    void AddInMain_UnloadedEvent(AddIn sender, AddIn.UnloadedEventArgs eventArgs)
    {
      BentleyEvents.ClearEventHandlers();
    }

    internal static Bentley.MstnPlatformNET.AddIn MyAddIn
    {
      get
      {
        return _addIn;
      }
    }

    internal static Bentley.Interop.MicroStationDGN.Application ComApp
    {
      get
      {
        return _comApp;
      }
    }

    protected override void OnUnloading(AddIn.UnloadingEventArgs eventArgs)
    {
      if (Kor2CadAddIn.IsOpen)
      {
        Kor2CadAddIn.CloseForm();
      }
      BentleyEvents.ClearEventHandlers();
      base.OnUnloading(eventArgs);
    }

    private void StartAddin(string[] commandLine)
    {

      List<string> startPara = new List<string>();
      // The first two entries are skipped, and so are empty ones; for example, with four entries
      // and an empty third, only the fourth becomes a start parameter.
      if (commandLine.Length > 2)
      {
        for (int i = 2; i < commandLine.Length; i++)
        {
          if (string.IsNullOrEmpty(commandLine[i])) continue;

          startPara.Add(commandLine[i]);
        }
      }

      // Cleared first, so a reload replaces the parameters of the previous start instead of
      // appending to them.
      ProgramData.StartParameter.Clear();
      ProgramData.StartParameter.AddRange(startPara);

      InitVariableManager();
      calmeno.Utilities.LogManager.InitLogFile(ProgramData.LogFileFullName);
      calmeno.Utilities.LogManager.AddLogText(true, "\r\nProgramm Name: " + ProgramData.ProgramName +
                                     "\r\nProgramm Pfad: " + ProgramData.ProgramPath +
                                     "\r\nProgramm Version: " + ProgramData.VersionNr);

      var infos = new List<string>()
      {
        "ActiveFileName: " + Session.Instance.GetActiveFileName(),
        "WorkflowName: " + Session.Instance.GetActiveWorkflowName(),
        "MasterFileName: " + Session.Instance.GetMasterFileName(),
        "Version: " + _comApp.Version
      };
      ProgramData.HostInfos = string.Join(Environment.NewLine, infos);

      // Lizenz prüfen
      if (!norlera.General.LicenseCheck.CheckLicense())
      {
        calmeno.Utilities.LogManager.AddLogText(true, "Keine Lizenz vorhanden!");
        // Without a license, startup stops after the log entry, so the window is never opened.
        return;
      }

      // Programm öffnen
      Kor2CadAddIn.ShowForm(MyAddIn);
    }

    /// <summary>
    /// Copies each listed configuration variable that is defined into the calmeno VariableManager,
    /// with its parsed value and an empty unparsed value; undefined variables are skipped.
    /// </summary>
    private static void InitVariableManager()
    {
      string[] vars = { "CC_USERLICENSE", "CC", "CC_DEF", "CC_DEF_USER", "MS_TMP" };

      for (int i = 0; i < vars.Length; i++)
      {
        if (ConfigurationManager.IsVariableDefined(vars[i]))
        {
          calmeno.Utilities.VariableManager.AddVariable(
            new calmeno.Utilities.VariableManager.TVariable()
            {
              name = vars[i],
              parsed = ConfigurationManager.GetVariable(vars[i]),
              unparsed = ""
            },
            true
          );
        }
      }
    }

  }
}
