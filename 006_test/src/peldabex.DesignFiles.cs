using System;
using System.Collections.Generic;
using System.Windows;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.Interop.MicroStationDGN;

public static partial class peldabex
{

  /// <summary>
  /// Returns all root models of the active designfile
  /// </summary>
  /// <returns></returns>
  public static DgnModel[] Designfile_Models()
  {
    List<DgnModel> models = new List<DgnModel>();
    foreach (ModelIndex index in ActiveDgnFile.GetModelIndexCollection())
    {
      StatusInt status;
      // Models that fail to load come back as null and are skipped.
      DgnModel model = ActiveDgnFile.LoadRootModelById(out status, (ModelId)index.Id);
      if (model != null)
      {
        models.Add(model);
      }
    }
    return models.ToArray();
  }

  /// <summary>
  /// Returns the root models of the active designfile
  /// whose type is included in ModelType
  /// (if the default model is requested, only models up to it are returned)
  /// </summary>
  /// <param name="ModelType"></param>
  /// <returns></returns>
  public static DgnModel[] Designfile_Models(includeDgnModelType ModelType)
  {
    List<DgnModel> models = new List<DgnModel>();
    foreach (ModelIndex index in ActiveDgnFile.GetModelIndexCollection())
    {
      StatusInt status;
      DgnModel model = ActiveDgnFile.LoadRootModelById(out status, (ModelId)index.Id);
      // Flag bits: 1 Normal, 2 Sheet, 4 Drawing, 8 DgnComponentDefinition, 32 default model.
      byte type = (byte)ModelType;
      if (model != null)
      {
        bool include = false;
        // With bit 32 set, the default model is added and the loop stops, so models indexed after
        // it are never considered.
        if ((type & 32) == 32 && model.IsDefault)
        {
          models.Add(model);
          break;
        }
        if ((type & 1) == 1 && model.ModelType == DgnModelType.Normal)
        {
          include = true;
        }
        if ((type & 2) == 2 && model.ModelType == DgnModelType.Sheet)
        {
          include = true;
        }
        if ((type & 4) == 4 && model.ModelType == DgnModelType.Drawing)
        {
          include = true;
        }
        if ((type & 8) == 8 && model.ModelType == DgnModelType.DgnComponentDefinition)
        {
          include = true;
        }
        if (include)
        {
          models.Add(model);
        }
      }
    }
    return models.ToArray();
  }



  /// <summary>
  /// Gets the name path of the active Drawingfile
  /// </summary>
  /// <returns></returns>
  public static String DesignFile_Name()
  {
    return ActiveSession.GetActiveFileName();

  }
  /// <summary>
  /// Gets the name path of the active Drawingfile 
  /// </summary>
  /// <returns></returns>
  public static String DesignFile_Name2
  {
    get
    {
      return ActiveDgnFile.GetFileName();
    }
  }

  /// <summary>
  /// Returns true if the active designfile is readonly
  /// </summary>
  public static bool DesignFile_isReadonly
  {
    get
    {
      return ActiveDgnFile.IsReadOnly;
    }
  }

  /// <summary>
  /// Closes the active Drawingfile
  /// </summary>
  /// <returns></returns>
  public static bool DesignFile_Close()
  {

    try
    {
      ActiveSession.CloseDesignFile();
    }
    catch
    {

      return false;
    }
    return true;


  }


  public static bool DesignFile_Open(string dgn, bool ReadOnly)
  {

    try
    {
      ActiveApplication.OpenDesignFile(dgn, ReadOnly, MsdV7Action.Workmode);

    }
    catch
    {
      return false;
    }

    return true;

  }
  /// <summary>
  /// Opens a Designfile and activate a specific model
  /// if it exists
  /// </summary>
  /// <param name="dgn"></param>
  /// <param name="ReadOnly"></param>
  /// <param name="modelName"></param>
  /// <returns></returns>
  public static bool DesignFile_Open(string dgn, bool ReadOnly, string modelName)
  {
    if (!DesignFile_Open(dgn, ReadOnly))
    {
      return false;
    }


    try
    {
      // If the model does not exist, the file stays open and the method still returns true.
      if (Model_Exists(modelName))
      {

        foreach (ModelReference m in ActiveDesignFile.Models)
        {
          // Names are compared case-insensitively, and the first model that matches is activated.
          if (m.Name.ToUpper() == modelName.ToUpper())
          {
            m.Activate();
            return true;
          }
        }
        return false;
      }


    }
    catch
    {
      return false;
    }

    return true;

  }


  public static String DesignFile_Infos(string dgn)
  {
    string fo = "";
    try
    {
      DesignFile xDesignFileX = ActiveApplication.OpenDesignFileForProgram(dgn, true);
      // The result has the form "V <major>.<minor>," followed by 2D or 3D, for example "V
      // 8.11,3D". Errors come back as "Fehler: " plus the message instead of throwing.
      fo = "V " + xDesignFileX.FormatMajorVersion.ToString() + "." + xDesignFileX.FormatMinorVersion.ToString() + ",";
      if (xDesignFileX.DefaultModelReference.Is3D)
      {
        fo = fo + "3D";
      }
      else
      {
        fo = fo + "2D";
      }
      xDesignFileX.Close();
    }
    catch (Exception er)
    {

      return "Fehler: " + er.Message;

    }

    return fo;
  }




  /// <summary>
  /// Makes a compress of the designfile
  /// </summary>
  /// <returns></returns>
  public static bool DesignFile_Compress()
  {
    try
    {
      ActiveSession.CompressDgnFile();
    }
    catch
    {

      return false;
    }
    return true;


  }



  /// <summary>
  /// Gets a custom property entry in the designfile
  /// </summary>
  /// <param name="GetCustomProperty_Name"></param>
  /// <returns></returns>
  public static string DesignFile_GetCustomProperty(string GetCustomProperty_Name)
  {
    string retWert = "";
    DesignFile df = ActiveApplication.ActiveDesignFile;
    try
    {
      // A missing property or any other failure results in an empty string.
      retWert = df.GetCustomProperty(GetCustomProperty_Name).ToString();
    }
    catch
    {

    }
    return retWert;
  }


  /// <summary>
  /// Gets a custom property entry in a other designfile 
  /// than the active one
  /// </summary>
  /// <param name="GetCustomProperty_Name"></param>
  /// <param name="DesignFile"></param>
  /// <returns></returns>
  public static string DesignFile_GetCustomProperty(string GetCustomProperty_Name, string DesignFile)
  {
    string retWert = "";
    // The file is opened for program access and closed again after reading.
    DesignFile df = ActiveApplication.OpenDesignFileForProgram(DesignFile, true);
    try
    {
      retWert = df.GetCustomProperty(GetCustomProperty_Name).ToString();
    }
    catch
    {

    }
    finally
    {
      df.Close();
    }
    return retWert;
  }

  /// <summary>
  /// Sets a custom property entry in the designfile
  /// </summary>
  /// <param name="CustomPropertyName"></param>
  /// <param name="CustomPropertyValue"></param>
  public static void Designfile_SetCustomProperty(string CustomPropertyName, string CustomPropertyValue)
  {
    ActiveApplication.ActiveDesignFile.SetCustomProperty(CustomPropertyName, CustomPropertyValue);
  }
}
