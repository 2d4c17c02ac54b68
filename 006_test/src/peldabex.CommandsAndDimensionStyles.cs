using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using MW=System.Windows;
using System.Windows.Forms;
using MDrawing = System.Drawing;
using Microsoft.VisualBasic;

using Bentley.Interop;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.DgnReport;
using App = Bentley.Interop.MicroStationDGN.Application;

public static partial class peldabex
{
  #region properties

  /// <summary>
  /// Returns the element cast to TextNodeElement only when its type is TextNode; otherwise it
  /// returns null.
  /// </summary>
  public static TextNodeElement AsTextNodeElement(this Element element)
  {
    if (element.ElementType == MSElementType.TextNode)
      return (TextNodeElement)element;
    else return null;

  }

  /// <summary>
  /// Returns the element cast to TextTableElement only when its type is Table; otherwise it returns
  /// null.
  /// </summary>
  public static TextTableElement AsTextTableElement(this Element element)
  {
    if (element.ElementType == MSElementType.Table)
      return (TextTableElement)element;
    else return null;

  }


  #endregion // ---Properties----

  #region Commands and Command status
  /// <summary>
  /// Sends command to MicroStations KIN + "/rn"
  /// </summary>
  ///<param name="keyin"> the keyin</param>
  ///<returns></returns>
  ///0=> ok
  ///-999=> command failed
  public static int SendKeyin(string keyin)
  {
    // The keyin is cut to 1023 characters before it is sent, so any longer command loses its tail
    // silently.
    if (keyin.Length > 1023)
      keyin = keyin.Substring(0, 1023);
    Bentley.MstnPlatformNET.Session.Instance.Keyin(keyin);
    // The result is read from the command state after the keyin has been sent. The keyin argument
    // passed along is not used by the callee.
    return CommandState_CommandResult(keyin);
    
  }

  /// <summary>
  /// Command state result
  /// </summary>
  /// <param name="keyin">the keyin</param>
  /// <returns>  command result ; -999 Error</returns>
  public static int CommandState_CommandResult(string keyin)
  {
    int r = 0;
    // Any exception while reading the command result is turned into -999. Otherwise the platform's
    // command result is cast to int.
    try
    {
      return (int)ActiveApplication.CommandState.CommandResult;
    }
    catch
    {
      // command failed
      r = -999;
    }
    return r;
  }

  /// <summary>
  /// return last view
  /// </summary>
  /// <returns></returns>
  public static Bentley.Interop.MicroStationDGN.View CommandState_LastView()
  {
    return ActiveApplication.CommandState.LastView();
  }
  /// <summary>
  /// measure distance
  /// </summary>
  /// <returns></returns>
  public static double CommandState_MeasureResult1()
  {
    return ActiveApplication.CommandState.MeasureResult1;
  }
  #endregion Commands and Command status

  /// <summary>
  /// convert uor to MasterUnit (MU)
  /// </summary>
  /// <param name="d">uor</param>
  /// <returns>Master unit</returns>
  public static double To_MasterUnit(this double d)
  {
    // The model info is read again on every call, so the result follows whichever model is active
    // at the time.
    var mi = ActiveModel.GetModelInfo();
    return d / mi.UorPerMaster;
  }
  /// <summary>
  /// convert MasterUnit to uor
  /// </summary>
  /// <param name="d"></param>
  public static double From_MasterUnit(this double d)
  {
    var mi =  ActiveModel.GetModelInfo();
    return d * mi.UorPerMaster;
  }

  #region MessageCenter, Statusbar, Prompt, Inputfield ...

  /// <summary>
  /// show Message with Bentleys MessageCenter
  /// </summary>
  /// <param name="MessageType"></param>
  /// <param name="Message"></param>
  /// <param name="Details"></param>
  /// <param name="MessageAlert"></param>
  public static void MessageCenter_ShowMessage(MessageType MessageType, string Message, string Details, MessageAlert MessageAlert)
  {
    Bentley.MstnPlatformNET.MessageCenter.Instance.ShowMessage(MessageType, Message, Details, MessageAlert);
  }

  /// <summary>
  /// Bentley PopUp window
  /// </summary>
  /// <param name="prompt">Test</param>
  public static void ShowPrompt(string prompt)
  {
      Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ShowPrompt(prompt);
  }

  /// <summary>
  /// status in Bentley status bar
  /// </summary>
  /// <param name="prompt"></param>
  public static void ShowStatus(string prompt)
  {
    Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ShowStatus(prompt);
  }
  /// <summary>
  /// show command from keyin
  /// </summary>
  /// <param name="prompt"></param>
  public static void ShowCommand(string prompt)
  {
    Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ShowCommand(prompt);
  }
#endregion  //---MessageCenter, Statusbar, Prompt, Inputfield ...----

  #region filesystem

  /// <summary>
  /// 1. file in curr dir
  /// 2. file in path in configuration variable Variable, example:
  /// "MS_MACRO", "MS_MACRO;@CC_MACRO_DIR;@CC_MACRO_DIR@general"
  /// </summary>
  /// <param name="Filename">filename</param>
  /// <param name="Variable">LinkPath - example "MS_MACRO"</param>
  /// <returns>Filepath, example:"D:\CivilCad64_CONNECT\Release\Macro\vbsZeichnen.mvba"</returns>
  public static string FileFind(string Filename, string Variable)
  {
    // An empty filename returns "" before any variable expansion. A null filename or variable
    // would throw here or further down.
    if (Filename == "") return "";
    string Pa = "", scnr = "";

    // Filename can be like: "$(CC64_Path)\macro\cc_urlaub.mvba"
    scnr = Bentley.MstnPlatformNET.Session.ExpandEmbeddedVariables(Filename);

    //Search Path, "CC64_MacroPath", "MS_MACRO;@CC_MACRO_DIR@Macro;@CC_MACRO_DIR@General"
    if (Variable.Contains('$'))   
      Pa = Bentley.MstnPlatformNET.Session.ExpandEmbeddedVariables( Variable);
    else if (Bentley.DgnPlatformNET.ConfigurationManager.IsVariableDefined(Variable))   
      Pa = Bentley.DgnPlatformNET.ConfigurationManager.GetVariable(Variable);
    else Pa = "";

    // search locally
    if (Path.GetDirectoryName(scnr).Length == 0)
    {
      // Entries are tried in the order the variable lists them, and the first match wins. An
      // undefined variable leaves Pa empty, so no entry is tried and nothing is found.
      foreach (var d in Pa.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
      {
        // Each search path entry is cut back with GetDirectoryName, so an entry must end in a
        // separator to be searched as it stands. "C:\Macro\" gives "C:\Macro", but "C:\Macro"
        // gives "C:\".
        var localdir = Path.GetDirectoryName(d);
        var file = Filename;  // e.g. testfile.dgn

        if (Directory.Exists(localdir))
        {
          // The search pattern is the unexpanded Filename, which may still hold wildcards or
          // variable syntax, while the comparison below uses the expanded name.
          foreach (var f in Directory.GetFiles(localdir, file))
          {
            var ff = Path.GetDirectoryName(f);
            // Files are matched only when the full path, compared case-insensitively, equals the
            // entry's directory plus the expanded filename. A name that still carries a directory
            // after expansion never gets here.
            if (f.ToUpper() == ff.ToUpper() + "\\" + scnr.ToUpper()) // found
              return f;
          }
        }
      }
    }
    else return "";
    return "";
  }
  #endregion


  #region C-Expression

  /// <summary>
  /// int variable
  /// </summary>
  /// <param name="tcb">string</param>
  /// <param name="value">object value</param>
  /// <param name="mdl">session</param>
  public static void SetCExpressionValue(string tcb, long value, string mdl)
  {
    ActiveApplication.SetCExpressionValue(tcb, value, mdl);
  }
  /// <summary>
  /// float variable
  /// </summary>
  /// <param name="tcb">string</param>
  /// <param name="value">object value</param>
  public static void SetCExpressionValue(string tcb, double value, string mdl)
  {
    ActiveApplication.SetCExpressionValue(tcb, value,mdl);
  }
  /// <summary>
  /// string variable
  /// </summary>
  /// <param name="tcb">string</param>
  /// <param name="value">object value</param>
  public static void SetCExpressionValue(string tcb, string value, string mdl)
  {
    ActiveApplication.SetCExpressionValue(tcb, value, mdl);
  }

  /// <summary>
  /// general variable
  /// </summary>
  /// <param name="tcb">string</param>
  /// <param name="value">object value</param>
  public static void SetCExpressionValue(string tcb, double value)
  {
    //object value
    ActiveApplication.SetCExpressionValue(tcb, value, null);
  }

  /// <summary>
  /// LevelElementAccess to int
  /// </summary>
  /// <param name="lea"></param>
  /// <returns></returns>
  public static int LevelElementAccess_ToInt(Bentley.DgnPlatformNET.LevelElementAccess lea)
  {
    // Values 0 to 3 follow the order All, Locked, ReadOnly, ViewOnly. Any other value maps to -1.
    // The interop overload below must keep the same numbers.
    switch (lea)
    {
      case Bentley.DgnPlatformNET.LevelElementAccess.All:
        return 0;
      case Bentley.DgnPlatformNET.LevelElementAccess.Locked:
        return 1;
      case Bentley.DgnPlatformNET.LevelElementAccess.ReadOnly:
        return 2;
      case Bentley.DgnPlatformNET.LevelElementAccess.ViewOnly:
        return 3;

      default:
        break;
    }
    return -1;
  }
  public static int LevelElementAccess_ToInt(Bentley.Interop.MicroStationDGN.MsdLevelElementAccess lea)
  {
    switch (lea)
    {
      case Bentley.Interop.MicroStationDGN.MsdLevelElementAccess.msdLevelElementAccessAll:
        return 0;
      case Bentley.Interop.MicroStationDGN.MsdLevelElementAccess.msdLevelElementAccessLocked:
        return 1;
      case Bentley.Interop.MicroStationDGN.MsdLevelElementAccess.msdLevelElementAccessReadOnly:
        return 2;
      case Bentley.Interop.MicroStationDGN.MsdLevelElementAccess.msdLevelElementAccessViewOnly:
        return 3;

      default:
        break;
    }
    return -1;
  }
  #endregion

  #region NamedGroups

  public static NamedGroup NamedGroup_AddTo(IEnumerable<Element> elements, string groupName, string description)
  {
    DgnModel aModel = ActiveModel;
    // Group lookup is by name in the active model. An existing group is reused and its description
    // is left unchanged.
    NamedGroup aNamedGroup = new NamedGroupCollection(aModel).FindByName(groupName);
    NamedGroupMemberFlags members;
    // If the group does not exists (apart from some exceptions due to the group file being ia a non standard location) create one.
    if (aNamedGroup == null)
    {
      NamedGroupFlags aFlag = new NamedGroupFlags();
      aNamedGroup = new NamedGroup(groupName, description, aFlag, aModel);
    }
    members = new NamedGroupMemberFlags();
    foreach (Element aElement in elements)
    {
      aNamedGroup.AddMember(aElement.ElementId, aModel, members);
    }
    // Members are written to the file in one call after all of them have been added. An empty
    // sequence still creates or rewrites the group.
    aNamedGroup.WriteToFile(true);
    return aNamedGroup;
  }

  /// <summary>
  /// This is the single-element form of the overload above. It has the same create-if-missing rule
  /// and writes the group immediately.
  /// </summary>
  public static NamedGroup NamedGroup_AddTo(Element ele, string groupName, string description)
  {
    DgnModel aModel = ActiveModel;
    NamedGroup aNamedGroup = new NamedGroupCollection(aModel).FindByName(groupName);
    NamedGroupMemberFlags members;
    // If the group does not exists (apart from some exceptions due to the group file being ia a non standard location) create one.
    if (aNamedGroup == null)
    {
      NamedGroupFlags aFlag = new NamedGroupFlags();
      aNamedGroup = new NamedGroup(groupName, description, aFlag, aModel);
    }
    members = new NamedGroupMemberFlags();
      aNamedGroup.AddMember(ele.ElementId, aModel, members);
    aNamedGroup.WriteToFile(true);
    return aNamedGroup;
  }
  #endregion

  #region "DimensionStyle"


  /// <summary>
  /// Create_TextElement - only Textelement
  /// </summary>
  /// <param name="Template">Text template</param>
  /// <param name="Text">show this text</param>
  /// <param name="Origin">Element origin</param>
  /// <param name="trans">axis DTransform3d.Identity</param>
  /// <returns>TextHandlerBase</returns>
  public static TextHandlerBase Create_TextElement(Element Template, string Text, DPoint3d Origin, DTransform3d trans)
  {
    
    DgnFile activeFile = peldabex.ActiveDgnFile;
    DgnModel activeModel = peldabex.ActiveModel;
    // The text block is built from the active file's text style settings, justification and line
    // spacing. Only the element template comes from Template.
    TextBlockProperties textBlockProperties = new TextBlockProperties(activeModel);
    textBlockProperties.IsViewIndependent = true;
    ParagraphProperties paragraph = new ParagraphProperties(activeModel);
    paragraph.Justification = ActiveTextJustification;  // no change a textelement created with cc textmacro
    paragraph.LineSpacingValue = ActiveLineSpace;  // no change a textelement created with cc textmacro
    RunProperties run =new RunProperties(DgnTextStyle.GetSettings(activeFile),activeModel);
    TextBlock tb=new TextBlock(textBlockProperties,paragraph,run,activeModel);
    tb.AppendText(Text);
    TextHandlerBase aa = TextHandlerBase.CreateElement(Template, tb);

    // The origin is divided by UorPerMaster before it becomes the translation. Callers therefore
    // pass Origin in UOR. For example, with 10000 UOR per master, (50000,0,0) becomes (5,0,0).
    trans.Translation = (DPoint3d)new DVector3d(To_MasterUnit(Origin));
    TransformInfo tInfo = new TransformInfo(trans);
    aa.ApplyTransform(tInfo);
    return aa;
  }
  /// <summary>
  /// Create_TextElement - only Textelement
  /// </summary>
  /// <param name="Template">Text template</param>
  /// <param name="Text">show this text</param>
  /// <param name="Origin">Element origin</param>
  /// <param name="trans">axis DTransform3d.Identity</param>
  /// <returns>TextHandlerBase</returns>
  public static TextHandlerBase Create_TextElement(Element Template, string Text, DPoint3d Origin, DTransform3d trans,bool AddToModel)
  {

    // The element is always created first. It is written to the model only when AddToModel is
    // true.
    TextHandlerBase txt =  Create_TextElement(Template, Text, Origin, trans);
    if (AddToModel)
      txt.AddToModel();
    return txt;
  }

  #endregion

  #region Dimensionstyle
  /// <summary>
  /// true if a dimension style with this name exists in the active DGN
  /// </summary>
  /// <returns>true if found</returns>
  public static bool DimensionStyle_Exists(string DimStyleName)
  {
    // Names are compared case-insensitively through ToUpper. This function reads the styles via
    // the COM interop file, while the next one reads them via DgnFile.
    foreach (Bentley.Interop.MicroStationDGN.DimensionStyle dimStyl in Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.DimensionStyles)
    {
      if (dimStyl.Name.ToUpper() == DimStyleName.ToUpper())
        return true;
    }
    return false;
  }
  /// <summary>
  /// grt all dimension styles
  /// </summary>
  /// <returns> string list</returns>
  public static string[] DesignFile_DimensionStyleNames()
  {
    DimensionStyleCollection col = DesignFile_DimensionStyles();
    List<string> list = new List<string>();

    foreach (DimensionStyle item in col)
    {
      list.Add(item.Name);
    }
    return list.ToArray();
  }
  /// <summary>
  /// grt all dimension styles
  /// </summary>
  /// <returns> string list</returns>
  public static string[] Designfile_DimensionStylesAll()
  {
    Bentley.Interop.MicroStationDGN.DimensionStyles DIMStyle = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.DimensionStyles;
    List<string> list = new List<string>();

    foreach (Bentley.Interop.MicroStationDGN.DimensionStyle item in DIMStyle)
    {
      list.Add(item.Name);
    }
    return list.ToArray();
  }

  /// <summary>
  /// Returns a specific dimension style. Returns null if the name is not found.
  /// </summary>
  public static DimensionStyle DimensionStyle(string Name)
  {
    // The first style whose name matches without regard to case is returned.
    foreach (DimensionStyle aDimStyle in peldabex.ActiveDgnFile.GetDimensionStyles())
    {
      if (aDimStyle.Name.ToUpper() == Name.ToUpper())
        return aDimStyle;
    }
    return null;
  }

  /// <summary>
  /// Returns the Active DesignFile's DimensionStyles collection.
  /// </summary>
  /// <returns></returns>
  public static DimensionStyleCollection DesignFile_DimensionStyles()
  {
    return peldabex.ActiveDgnFile.GetDimensionStyles();
  }


  /// <summary>
  /// Returns the DesignFile DimensionStyles collection.
  /// DesignFile_DimensionStyles("Dimensions.dgn")
  /// PointLab2.dgn
  /// </summary>
  /// <param name="filename"> DGN-File name with dimension styles</param>
  /// <returns></returns>
  public static DimensionStyleCollection DesignFile_DimensionStyles(string filename)
  {
    // A missing file gives null instead of an empty collection.
    if (File.Exists(filename) == false)
      return null;

    // The external file is opened read-only, and the load status is not checked before the styles
    // are read.
    DgnFile dgnFile = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
    StatusInt outInt;
    dgnFile.LoadDgnFile(out outInt);
    var res = dgnFile.GetDimensionStyles();
    foreach (var item in res)
    {
      // Each style name is written to the debug output.
      System.Diagnostics.Debug.WriteLine( item.Name);
    }
    return  res;
  }

  /// <summary>
  /// Returns a list of the DimensionStyle properties.
  /// </summary>
  /// <param name="DimensionStyleName">The StyleName</param>
  /// <param name="ExterneDGN">filename with path</param>
  /// <returns></returns>
  public static string[] DimensionStyle_Properties(string DimensionStyleName, string ExterneDGN = "")
  {
    List<string> r = new List<string>();
    DimensionStyleCollection aDimStyleCol = null;
    // An empty ExterneDGN selects the active file. A missing external file gives an empty array.
    if (ExterneDGN == "")
      aDimStyleCol =peldabex.ActiveDgnFile.GetDimensionStyles();
    else
    {
      if (File.Exists(ExterneDGN) == false)
        return r.ToArray();
      aDimStyleCol =peldabex.DesignFile_DimensionStyles(ExterneDGN);
    }

    // If the external file's styles come back null, enumerating them throws.
    foreach (DimensionStyle aDimStyle in aDimStyleCol)
    {
      // The first style whose name matches without regard to case is used. If no style matches,
      // the result is an empty array.
      if (aDimStyle.Name.ToUpper() == DimensionStyleName.ToUpper())
        return DimensionStyle_Properties(aDimStyle);
    }
    return r.ToArray();

  }
  /// <summary>
  /// Returns a list of the DimensionStyle properties.
  /// </summary>
  /// <param name="DimensionStyle">Dimensionstyle</param>
  /// <returns>list DimensionStyle</returns>
  public static string[] DimensionStyle_Properties(DimensionStyle DimensionStyle)
  {
    List<string> r = new List<string>();
    dimensionStylePropertiesToList(DimensionStyle, ref r);
    return r.ToArray();
  }

  #endregion
}
