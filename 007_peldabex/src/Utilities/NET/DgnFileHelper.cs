/*
 * Opens design files for program access and copies collections of the active design file, such as
 * view groups, named views and shared cell definitions, into arrays. Opening creates the file from
 * a local document and loads it. A failed load shows an error and yields null, which the multiline
 * style reader passes on.
 */
using System.Collections.Generic;
using System.IO;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.MstnPlatformNET;
using peldabex.Enums;

namespace peldabex.Utilities.NET
{
  public class DgnFileHelper
  {
    public static DgnFile[] DgnFileGetDgnLibs(DgnLibSelector dgnLibSelector)
    {
      // Every DgnFile the iterator yields for the selector is collected, so an empty selection
      // gives an empty array.
      DgnLibIterator dgnLibIterator = new DgnLibIterator(dgnLibSelector);
      List<DgnFile> list = new List<DgnFile>();
      foreach (DgnFile dgnFile in dgnLibIterator)
        list.Add(dgnFile);
      return list.ToArray();
    }

    [System.Obsolete]
    public static DgnFile DgnFileOpenForProgram(string filename, DgnFileOpenMode openMode = DgnFileOpenMode.ReadWrite)
    {
      return OpenDgnFileForProgram(filename, openMode);
    }

    public static DgnFile OpenDgnFileForProgram(string filename, DgnFileOpenMode openMode = DgnFileOpenMode.ReadWrite)
    {
      DgnFile dgnFile = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), openMode).DgnFile;
      DgnFileStatus status = dgnFile.LoadDgnFile(out _);
      // Only a successful load returns the file; any other status is shown as the message details.
      if (status == DgnFileStatus.Success)
        return dgnFile;

      // Passing true with StatusEnum.Error makes MessageHelper show a dialog rather than a
      // balloon.
      MessageHelper.ShowMessage(
        string.Format(Localisation.Extensions_Message_DgnFileOpenError, filename),
        status.ToString(), true,
        StatusEnum.Error);

      return null;
    }

    public static bool DgnFileCompress()
    {
      // Any exception from compressing the active file is turned into false.
      try
      {
        Active.Session.CompressDgnFile();
      }
      catch 
      {
        return false;
      }
      return true;
    }

    public static MultilineStyleCollection DgnFileGetMultilineStyleCollection(
      string filename)
    {
      // A missing file, or one that fails to open, returns null instead of a collection.
      if (!File.Exists(filename))
        return null;
      DgnFile dgnFile = DgnFileOpenForProgram(filename);
      if (dgnFile == null)
        return null;
      dgnFile.LoadDgnFile(out _);
      MultilineStyleCollection multilineStyles = dgnFile.GetMultilineStyles();

      return multilineStyles;
    }

    public static string[] DgnFileGetViewGroupNames()
    {
      List<string> stringList = new List<string>();
      foreach (ViewGroup viewGroup in Active.DgnFile.GetViewGroups())
        stringList.Add(viewGroup.Name);
      return stringList.ToArray();
    }

    public static NamedView[] DgnFileGetNamedViews()
    {
      List<NamedView> list = new List<NamedView>();
      foreach (NamedView namedView in Active.DgnFile.GetNamedViews())
        list.Add(namedView);
      return list.ToArray();
    }

    public static string[] DgnFileGetNamedViewsNames()
    {
      List<string> stringList = new List<string>();
      // This builds on DgnFileGetNamedViews, so both list the named views in the same order.
      foreach (NamedView namedView in DgnFileGetNamedViews())
        stringList.Add(namedView.Name);
      return stringList.ToArray();
    }

    public static SharedCellDefinitionElement[] DgnFileSharedCellDefinitions()
    {
      List<SharedCellDefinitionElement> list = new List<SharedCellDefinitionElement>();
      IEnumerator<SharedCellDefinitionElement> enumerator = Active.DgnFile.GetNamedSharedCellDefinitions()
        .GetEnumerator();
      while (enumerator.MoveNext())
        list.Add(enumerator.Current);
      return list.ToArray();
    }

  }

}
