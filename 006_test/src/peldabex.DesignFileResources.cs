/*
 * Static helpers on the partial class peldabex read named resources from MicroStation design
 * files: levels, shared cell definitions, text styles, multiline styles, view groups, named views
 * and tag sets. Some methods return the platform collection itself. Others flatten it into an
 * array of names or of "Key=Value" strings. Two APIs are used side by side: DgnPlatformNET,
 * through ActiveDgnFile or a file opened read-only with DgnFile.Create and LoadDgnFile, and the
 * COM interop, through ActiveApplication or Utilities.ComApp with OpenDesignFileForProgram.
 * Overloads that take a file name work on that file instead of the active one. Name lookups
 * compare ToUpper results, so matching ignores case under the current culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using Bentley.MstnPlatformNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.Interop.MicroStationDGN.Services;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.GeometryNET;
using Bentley.GeometryNET.Common;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.Generics;
using System.Windows.Media.TextFormatting;
using System.Windows.Forms;

public static partial class peldabex
{
    #region "Levels"
    /// <summary>
    /// Collects the Name of every level handle of the active file, in the order the handle
    /// collection enumerates them; duplicates, if any, are kept.
    /// </summary>
    public static string[] DesignFile_Levels()
    {
        Bentley.DgnPlatformNET.LevelCache LevelCacheActive_IntPtr = ActiveDgnFile.GetLevelCache();
        // The handles come from DesignFile_LevelHandleCollection, so this list and that collection
        // always describe the same level cache.
        var LevelHandleCollection_Extern = DesignFile_LevelHandleCollection();
        var ogl_LevelGroups = new System.Collections.Generic.List<string>();
        foreach (var LevelHandle_Extern in LevelHandleCollection_Extern)
        {
            ogl_LevelGroups.Add(LevelHandle_Extern.Name);
        }
        return ogl_LevelGroups.ToArray();
    }
    /// <summary>
    /// Reads level names from a DGN file on disk without touching the active file: the file is
    /// opened read-only, its content is loaded, and the handles of its level cache are listed by
    /// Name just as in the parameterless overload.
    /// </summary>
    public static string[] DesignFile_Levels(string DGN_extern)
    {
        var DGNFile_Extern = DgnFile.Create(DgnDocument.CreateForLocalFile(DGN_extern), DgnFileOpenMode.ReadOnly).DgnFile;
        Bentley.DgnPlatformNET.StatusInt state;
        // The content is loaded before any table is read, so the level cache queried below is the
        // one stored in that file.
        DGNFile_Extern.LoadDgnFile(out state);

        var LevelCacheExtern_IntPtr = DGNFile_Extern.GetLevelCache();
        var LevelCacheExtern = (Bentley.DgnPlatformNET.LevelCache)LevelCacheExtern_IntPtr;
        var LevelHandleCollection_Extern = LevelCacheExtern.GetHandles();
        var ogl_LevelGroups = new System.Collections.Generic.List<string>();

        foreach (var LevelHandle_Extern in LevelHandleCollection_Extern)
        {
            ogl_LevelGroups.Add(LevelHandle_Extern.Name);
        }
        return ogl_LevelGroups.ToArray();
    }
    /// <summary>
    /// Returns the handle collection of the active file's level cache directly; DesignFile_Levels
    /// iterates it for names, and callers can use it for other level data.
    /// </summary>
    public static Bentley.DgnPlatformNET.LevelHandleCollection DesignFile_LevelHandleCollection()
    {
        var LevelCacheExtern_IntPtr = ActiveDgnFile.GetLevelCache();
        var LevelCacheExtern = (Bentley.DgnPlatformNET.LevelCache)LevelCacheExtern_IntPtr;
        var LevelHandleCollection_Extern = LevelCacheExtern.GetHandles();
        return LevelHandleCollection_Extern;
    }
    #endregion


    /// <summary>
    /// Only named shared cell definitions are returned; DesignFile_SharedCellNames and the element
    /// helpers below all enumerate this collection.
    /// </summary>
    public static Bentley.DgnPlatformNET.SharedCellDefinitionCollection Designfile_SharedCellDefinitionCollection()
    {
        return ActiveDgnFile.GetNamedSharedCellDefinitions();
    }
    public static SharedCellDefinitionCollection Designfile_SharedCellDefinitionCollection(bool WithAnonymous)
    {
        ActiveDgnFile.GetAnonymousSharedCellDefinitions();
        return ActiveDgnFile.GetNamedSharedCellDefinitions();
    }




    #region "Druck_Zeug"
    /// <summary>
    /// Uses reflection to find the first public property of target whose type has at least one
    /// generic type argument, with the first one equal to propertyType. It then invokes that
    /// property type's Add method on the property's current value. Example: for a target with a
    /// List&lt;string&gt; property Names and propertyType typeof(string), toAdd is appended to
    /// Names. When no property matches, the call does nothing.
    /// </summary>
    public static void AddValue2Collection(Object target, Object toAdd, Type propertyType)
    {
        var property = target.GetType().GetProperties().FirstOrDefault(o =>
        {
            return (o.PropertyType.GenericTypeArguments.Length > 0 && o.PropertyType.GenericTypeArguments[0] == propertyType);
        });
        if (property != null)
        {
            // Add is invoked on the object the property currently holds, so the collection must
            // already be instantiated on target.
            var propertyValue = property.GetValue(target);
            property.PropertyType.GetMethod("Add").Invoke(propertyValue, new object[] { toAdd });
        }
    }
    #endregion

    #region "Designfile"
    /// <summary>
    /// Builds one tab-separated line per named shared cell: name, description and IsPointCell as
    /// text. Example: a cell "DOOR" without description that is not a point cell gives
    /// "DOOR\t\tFalse".
    /// </summary>
    public static string[] DesignFile_SharedCellNames()
    {
        var sCellNames_ = new List<string>();
        foreach (Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement ce_ in Designfile_SharedCellDefinitionCollection())
        {
            String descr = "";
            // A null description becomes empty text, so every line keeps exactly three
            // tab-separated fields.
            if (ce_.CellDescription != null) { descr = ce_.CellDescription; }
            sCellNames_.Add(ce_.CellName + "\t" + descr + "\t" + ce_.IsPointCell.ToString());
        }
        return sCellNames_.ToArray();
    }

    /// <summary>
    /// Returns the named shared cell definitions themselves, typed as base Element, in enumeration
    /// order.
    /// </summary>
    public static Bentley.DgnPlatformNET.Elements.Element[] DesignFile_SharedCellDefinitionElements()
    {
        var ReturnElements = new List<Bentley.DgnPlatformNET.Elements.Element>();
        foreach (Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement ce_ in Designfile_SharedCellDefinitionCollection())
        { ReturnElements.Add(ce_); }
        return ReturnElements.ToArray();
    }

    /// <summary>
    /// Flattens the children returned by GetChildren of every named definition into one array: all
    /// children of the first definition, then those of the second, and so on.
    /// </summary>
    public static Bentley.DgnPlatformNET.Elements.Element[] DesignFile_SharedCellDefinitionSubElements()
    {
        var ReturnElements = new List<Bentley.DgnPlatformNET.Elements.Element>();
        foreach (Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement ce_ in Designfile_SharedCellDefinitionCollection())
        {
            foreach (Bentley.DgnPlatformNET.Elements.Element sube_ in ce_.GetChildren()) { ReturnElements.Add(sube_); }
        }
        return ReturnElements.ToArray();
    }
    /// <summary>
    /// Same as the parameterless overload but limited to definitions whose name equals CelName
    /// ignoring case. No match gives an empty array; if several definitions match, their children
    /// are concatenated.
    /// </summary>
    public static Bentley.DgnPlatformNET.Elements.Element[] DesignFile_SharedCellDefinitionSubElements(string CelName)
    {
        var ReturnElements = new List<Bentley.DgnPlatformNET.Elements.Element>();
        foreach (Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement ce_ in Designfile_SharedCellDefinitionCollection())
        {
            // Both sides are upper-cased before comparing, so "door" finds a definition named
            // "Door".
            if (ce_.CellName.ToUpper() == CelName.ToUpper())
            {
                foreach (Bentley.DgnPlatformNET.Elements.Element sube_ in ce_.GetChildren()) { ReturnElements.Add(sube_); }
            }
        }
        return ReturnElements.ToArray();
    }

    /// <summary>
    /// Lists the Name of each text style of the active file through the DgnPlatformNET collection.
    /// </summary>
    public static string[] DesignFile_TextStyleNames()
    {
        var aListOfTextstyles_extern = ActiveDgnFile.GetTextStyles();
        var ogl_TextStyles = new System.Collections.Generic.List<string>();
        foreach (var aTextStyle_extern in aListOfTextstyles_extern)
        {
            ogl_TextStyles.Add(aTextStyle_extern.Name);
        }
        return ogl_TextStyles.ToArray();
    }

    /// <summary>
    /// Returns the active file's multiline style collection as is; DesignFile_MultiLineStyleNames
    /// reads the same collection for names.
    /// </summary>
    public static MultilineStyleCollection DesignFile_MultilineStyleCollection()
    {
        var aListOfMultilineStyles_extern = ActiveDgnFile.GetMultilineStyles();
        return aListOfMultilineStyles_extern;
    }
    /// <summary>
    /// Opens the given file read-only, loads it and returns its multiline style collection; a path
    /// that does not exist gives null.
    /// </summary>
    public static MultilineStyleCollection DesignFile_MultilineStyleCollection(string filename)
    {
        if (!File.Exists(filename)) { return null; }
        var ActiveDGNFile_Extern = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
        StatusInt state;
        ActiveDGNFile_Extern.LoadDgnFile(out state);



        var aListOfMultilineStyles_extern = ActiveDGNFile_Extern.GetMultilineStyles();
        // Each style name is written to the debug output before the collection is returned; the
        // collection itself is not changed.
        foreach (var element in aListOfMultilineStyles_extern)
        {
            System.Diagnostics.Debug.WriteLine(element.GetName());
        }
        return aListOfMultilineStyles_extern;
    }

    /// <summary>
    /// Lists the Name of every view group of the active file in enumeration order.
    /// </summary>
    public static string[] DesignFile_ViewGroups()
    {
        var ViewGroupCollection_extern = ActiveDgnFile.GetViewGroups();
        var ogl_ViewGroups = new List<String>();
        foreach (var ViewGroup_extern in ViewGroupCollection_extern)
        {
            ogl_ViewGroups.Add(ViewGroup_extern.Name);
        }
        return ogl_ViewGroups.ToArray();
    }
    /// <summary>
    /// Lists the Name of every named view of the active file in enumeration order.
    /// </summary>
    public static string[] DesignFile_NamedViews()
    {
        var NamedViewCollection_extern = ActiveDgnFile.GetNamedViews();
        var ogl_NamedViews = new List<String>();
        foreach (var aNamedView_extern in NamedViewCollection_extern)
        {
            ogl_NamedViews.Add(aNamedView_extern.Name);
        }
        return ogl_NamedViews.ToArray();
    }
    /// <summary>
    /// Copies the named shared cell definitions into a typed array by driving the enumerator by
    /// hand. The content is the same as DesignFile_SharedCellDefinitionElements, but the elements
    /// keep their SharedCellDefinitionElement type.
    /// </summary>
    public static Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement[] DesignFile_SharedCellDefinitions()
    {
        var aSharedCellDefinitionCollection_extern = ActiveDgnFile.GetNamedSharedCellDefinitions();
        List<Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement> ogl_CellDefinitions = new List<Bentley.DgnPlatformNET.Elements.SharedCellDefinitionElement>();
        var Iterator_Extern = aSharedCellDefinitionCollection_extern.GetEnumerator();
        while (Iterator_Extern.MoveNext())
        {
            ogl_CellDefinitions.Add(Iterator_Extern.Current);
        }
        return ogl_CellDefinitions.ToArray();
    }
    #endregion

    #region "Tagsets"
    /// <summary>
    /// Adds a tag set with the given name to the active design file through COM. Any exception
    /// thrown by Add is swallowed, and the caller then receives null instead of a TagSet.
    /// </summary>
    public static TagSet TagsetCreate(string tagSetName)
    {
        DesignFile dgn = ActiveApplication.ActiveDesignFile;
        try { return dgn.TagSets.Add(tagSetName); }
        catch { }
        return null;
    }
    /// <summary>
    /// Looks for an existing tag set of that name, ignoring case, before creating one. neuErstellt
    /// is false when an existing set is returned and true when creation was requested. It stays
    /// true even when TagsetCreate fails and null comes back, so callers must check the result for
    /// null as well.
    /// </summary>
    public static TagSet TagsetCreate(string tagSetName, ref bool neuErstellt)
    {
        neuErstellt = false;
        foreach (TagSet ste_ in ActiveApplication.ActiveDesignFile.TagSets)
        {
            if (ste_.Name.ToUpper() == tagSetName.ToUpper()) { return ste_; }
        }
        neuErstellt = true;
        return TagsetCreate(tagSetName);
    }
    /// <summary>
    /// Lists the SetName of every tag set of the active file through DgnPlatformNET.
    /// </summary>
    public static string[] DesignFile_TagSetNames()
    {
        var aTagSetCollection_extern = ActiveDgnFile.GetTagSets();
        var ogl_TagSets = new System.Collections.Generic.List<string>();
        foreach (var aTagSet_extern in aTagSetCollection_extern)
        {
            ogl_TagSets.Add(aTagSet_extern.SetName);
        }
        return ogl_TagSets.ToArray();
    }
    /// <summary>
    /// Returns the active file's tag set collection directly; the Tagset_* helpers below query the
    /// same GetTagSets result.
    /// </summary>
    public static TagSetCollection DesignFile_TagSets()
    {
        var ogl_TagSets = ActiveDgnFile.GetTagSets();
        return ogl_TagSets;
    }
    /// <summary>
    /// Opens the given file read-only, loads it and returns its tag set collection; a path that
    /// does not exist gives null.
    /// </summary>
    public static Bentley.DgnPlatformNET.TagSetCollection DesignFile_Tagsets(string filename)
    {
        if (!File.Exists(filename)) { return null; }
        var ExterneDGNFile = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
        Bentley.DgnPlatformNET.StatusInt state;
        ExterneDGNFile.LoadDgnFile(out state);
        var ogl_TagSets = ExterneDGNFile.GetTagSets();
        return ogl_TagSets;
    }
    /// <summary>
    /// A null or empty filename selects the active design file. Otherwise an existing file is
    /// opened through COM with OpenDesignFileForProgram, passing true as the second argument, and a
    /// missing path gives null. The opened file is not closed in this method, and the TagSets
    /// collection returned belongs to it.
    /// </summary>
    public static TagSets DesignFile_TagsetsBIM(string filename)
    {
        DesignFile dgn = null;
        if (String.IsNullOrEmpty(filename))
        { dgn = ActiveDesignFile; }
        else
        {
            if (!File.Exists(filename)) { return null; }
            dgn = ActiveApplication.OpenDesignFileForProgram(filename, true);
        }
        foreach (var tagset in dgn.TagSets)
        {
            Bentley.Interop.MicroStationDGN.TagSet bmoTagSets = (Bentley.Interop.MicroStationDGN.TagSet)tagset;
        }
        return dgn.TagSets;
    }
    /// <summary>
    /// Walks the tag sets of dgn and their definitions and returns the TagType of the first
    /// definition whose set name and definition name both match, ignoring case. The nullable result
    /// is null when either name is not found, which callers must tell apart from a real type.
    /// </summary>
    public static MsdTagType? GetTagType(DesignFile dgn, String TagSetName, String TagDefinitionName)
    {
        foreach (TagSet ts in dgn.TagSets)
        {
            if (ts.Name.ToUpper() == TagSetName.ToUpper())
            {
                foreach (TagDefinition td in ts.TagDefinitions)
                {
                    if (td.Name.ToUpper() == TagDefinitionName.ToUpper())
                    { return td.TagType; }
                }
            }
        }
        return (null);
    }
    /// <summary>
    /// Non-tag elements give null at once. For a tag element, the set and definition names it
    /// carries are resolved through GetTagType against the design file of the element's own model
    /// reference, not the active file.
    /// </summary>
    public static MsdTagType? TagFieldType(Bentley.Interop.MicroStationDGN.Element e)
    {
        if (!e.IsTagElement()) return null;
        Bentley.Interop.MicroStationDGN.TagElement te = e.AsTagElement();
        return (GetTagType(e.ModelReference.DesignFile, te.TagSetName, te.TagDefinitionName));
    }
    /// <summary>
    /// Returns the definition names of every tag set whose SetName matches, ignoring case. An
    /// unknown set gives an empty array; several matching sets have their names concatenated.
    /// </summary>
    public static String[] Tagset_FieldNames(String TagSetName)
    {
        var Fields = new List<String>();
        var ExterneTagSets = ActiveDgnFile.GetTagSets();
        foreach (var ExterneTagSet in ExterneTagSets)
        {
            if (ExterneTagSet.SetName.ToUpper() == TagSetName.ToUpper())
            {
                foreach (var ExterneTagDefinition in ExterneTagSet.ExtractTagDefinitions())
                {
                    Fields.Add(ExterneTagDefinition.Name);
                }
            }
        }
        return Fields.ToArray();
    }
    /// <summary>
    /// For each definition named FieldName in a tag set named TagSetName, both matched ignoring
    /// case, it appends seven "Key=Value" entries in fixed order: Name, Id, Prompt, PropertiesMask,
    /// StyleName, TagDataType and Value. No match gives an empty array.
    /// </summary>
    public static String[] Tagset_FieldProperties(String TagSetName, String FieldName)
    {
        var ReturnProperties = new List<String>();
        var ExterneTagSets = ActiveDgnFile.GetTagSets();
        foreach (var ExterneTagSet in ExterneTagSets)
        {
            if (ExterneTagSet.SetName.ToUpper() == TagSetName.ToUpper())
            {
                foreach (var ExterneTagDefinition in ExterneTagSet.ExtractTagDefinitions())
                {
                    if (ExterneTagDefinition.Name.ToUpper() == FieldName.ToUpper())
                    {
                        ReturnProperties.Add("Name=" + ExterneTagDefinition.Name);
                        ReturnProperties.Add("Id=" + ExterneTagDefinition.Id.ToString());
                        ReturnProperties.Add("Prompt=" + ExterneTagDefinition.Prompt);
                        ReturnProperties.Add("PropertiesMask=" + ExterneTagDefinition.PropertiesMask.ToString());
                        ReturnProperties.Add("StyleName=" + ExterneTagDefinition.StyleName);
                        // The data type is turned into text by cc_allgemein.cc_ToString rather
                        // than the enum's own ToString, the same formatting Tagset_Properties
                        // uses.
                        ReturnProperties.Add("TagDataType=" + cc_allgemein.cc_ToString(ExterneTagDefinition.TagDataType));
                        ReturnProperties.Add("Value=" + ((object)ExterneTagDefinition.Value).ToString());
                    }
                }
            }
        }
        return ReturnProperties.ToArray();
    }
    /// <summary>
    /// Describes every definition of one tag set as four entries: Name, Prompt, DefaultValue and
    /// TagDataType. Only an empty filename selects the active file, read through DgnPlatformNET.
    /// Any other existing path is opened through COM, read and closed. A path that does not exist,
    /// and also null since File.Exists(null) is false, gives null.
    /// </summary>
    public static String[] Tagset_Properties(String TagSetName, String filename)
    {
        var ReturnProperties = new List<String>();
        DgnFile ExterneDGN = null;
        if (filename == "")
        { ExterneDGN = ActiveDgnFile; }
        else
        {
            if (!File.Exists(filename)) { return null; }
            Bentley.Interop.MicroStationDGN.DesignFile ActiveDGFile_Extern = ActiveApplication.OpenDesignFileForProgram(filename, true);
            foreach (TagSet ExterneTagSet in ActiveDGFile_Extern.TagSets)
            {
                // Set names are compared ignoring case, as in the active-file branch below.
                if (ExterneTagSet.Name.ToUpper() == TagSetName.ToUpper())
                {
                    foreach (TagDefinition ExterneTagDefinition in ExterneTagSet.TagDefinitions)
                    {
                        ReturnProperties.Add("Name=" + ExterneTagDefinition.Name);
                        ReturnProperties.Add("Prompt=" + ExterneTagDefinition.Prompt);
                        // The null-conditional call leaves "DefaultValue=" with nothing after it
                        // when the definition has no default value, because concatenating a null
                        // string adds no text.
                        ReturnProperties.Add("DefaultValue=" + ((object)ExterneTagDefinition.DefaultValue)?.ToString());
                        ReturnProperties.Add("TagDataType=" + cc_allgemein.cc_ToString(ExterneTagDefinition.TagType));
                    }
                }
            }
            // The file is closed once the strings are built. The entries are plain text, so they
            // do not depend on the closed file, and the early return keeps the active-file code
            // below from running.
            ActiveDGFile_Extern.Close();
            return ReturnProperties.ToArray();
        }

        // Active-file branch: the same four keys are built from the DgnPlatformNET tag set
        // collection.
        var aTagSetCollection_extern = ExterneDGN.GetTagSets();
        foreach (var aTagSet_extern in aTagSetCollection_extern)
        {
            if (aTagSet_extern.SetName.ToUpper() == TagSetName.ToUpper())
            {
                foreach (var ExterneTagDefinition in aTagSet_extern.ExtractTagDefinitions())
                {
                    ReturnProperties.Add("Name=" + ExterneTagDefinition.Name);
                    ReturnProperties.Add("Prompt=" + ExterneTagDefinition.Prompt);
                    // Here the DefaultValue entry is read from the definition's Value, so both
                    // branches produce the same key names for the caller.
                    ReturnProperties.Add("DefaultValue=" + ((object)ExterneTagDefinition.Value)?.ToString());
                    ReturnProperties.Add("TagDataType=" + cc_allgemein.cc_ToString(ExterneTagDefinition.TagDataType));
                }
            }
        }
        return ReturnProperties.ToArray();
    }
    #endregion

    #region "Multilines"
    /// <summary>
    /// Lists each multiline style of the active file by GetName in enumeration order.
    /// </summary>
    public static string[] DesignFile_MultiLineStyleNames()
    {
        var aListOfMultilineStyles_extern = ActiveDgnFile.GetMultilineStyles();
        var ogl_MultiLineStyles = new System.Collections.Generic.List<string>();
        foreach (var aMultiLineStyle_extern in aListOfMultilineStyles_extern)
        {
            ogl_MultiLineStyles.Add(aMultiLineStyle_extern.GetName());
        }
        return ogl_MultiLineStyles.ToArray();
    }
    #endregion

    #region "Textstyles"
    /// <summary>
    /// Returns the active file's DgnPlatformNET text style collection as is.
    /// </summary>
    public static Bentley.DgnPlatformNET.TextStyleCollection TextStyleCollection_FromDGN()
    {
        var TextListOfTextstyles_extern = ActiveDgnFile.GetTextStyles();
        return TextListOfTextstyles_extern;
    }
    /// <summary>
    /// Opens the given file read-only, loads it and returns its text style collection; a path that
    /// does not exist gives null.
    /// </summary>
    public static Bentley.DgnPlatformNET.TextStyleCollection TextStyleCollection_FromDGN(string filename)
    {
        if (!File.Exists(filename)) { return null; }
        var DGNFile_Extern = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
        Bentley.DgnPlatformNET.StatusInt state;
        DGNFile_Extern.LoadDgnFile(out state);
        Bentley.MstnPlatformNET.Session MSession_ = Bentley.MstnPlatformNET.Session.Instance;

        var TextListOfTextstyles_extern = DGNFile_Extern.GetTextStyles();
        return TextListOfTextstyles_extern;
    }
    /// <summary>
    /// Lists the COM text styles of the active design file, skipping every style flagged
    /// IsFromLibrary.
    /// </summary>
    public static string[] TextStyles_NamesFromDGN()
    {
        var aTextStyles_extern = ActiveApplication.ActiveDesignFile.TextStyles;
        List<String> ogl_TextStyles = new List<String>();
        foreach (Bentley.Interop.MicroStationDGN.TextStyle ateT_ in aTextStyles_extern)
        {
            // Only styles with IsFromLibrary false are listed, so library styles available in the
            // session do not show up in the names.
            if (!ateT_.IsFromLibrary)
            {
                ogl_TextStyles.Add(ateT_.Name);
            }
        }
        return ogl_TextStyles.ToArray();
    }
    /// <summary>
    /// Lists every text style name of an external file opened through COM, without the
    /// IsFromLibrary filter of the parameterless overload. The file is closed before returning, and
    /// a missing path gives null.
    /// </summary>
    public static string[] TextStyles_NamesFromDGN(string filename)
    {
        var ogl_TextStyles = new List<String>();
        if (!File.Exists(filename)) { return null; }
        Bentley.Interop.MicroStationDGN.DesignFile ExterneDGN_Extern = ActiveApplication.OpenDesignFileForProgram(filename, true);
        foreach (Bentley.Interop.MicroStationDGN.TextStyle aTextStyle_extern in ExterneDGN_Extern.TextStyles)
        {
            ogl_TextStyles.Add(aTextStyle_extern.Name);
        }
        ExterneDGN_Extern.Close();
        return ogl_TextStyles.ToArray();
    }
    /// <summary>
    /// Copies the text style collection of the given DgnFile into an array in enumeration order;
    /// the file passed in can be the active one or one opened elsewhere.
    /// </summary>
    public static Bentley.DgnPlatformNET.DgnTextStyle[] DgnTextStyles_FromDgn(Bentley.DgnPlatformNET.DgnFile dgn)
    {
        var ogl_TextStyles = new System.Collections.Generic.List<Bentley.DgnPlatformNET.DgnTextStyle>();
        Bentley.DgnPlatformNET.TextStyleCollection aListOfTextstyles_extern = dgn.GetTextStyles();
        foreach (Bentley.DgnPlatformNET.DgnTextStyle ateT_ in aListOfTextstyles_extern)
        {
            ogl_TextStyles.Add(ateT_);
        }
        return ogl_TextStyles.ToArray();
    }
    /// <summary>
    /// Returns the COM text style collection of the active design file via Utilities.ComApp.
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.TextStyles TextStyles_FromDGN()
    {
        var aTextStyles_extern = Utilities.ComApp.ActiveDesignFile.TextStyles;
        return aTextStyles_extern;
    }
    /// <summary>
    /// Opens the given file through COM and returns its TextStyles; the file is not closed here,
    /// and a missing path gives null.
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.TextStyles TextStyles_FromDGN(string filename)
    {
        if (!File.Exists(filename)) { return null; }
        var ExterneDGN_Extern = Utilities.ComApp.OpenDesignFileForProgram(filename, true);
        var aTextStyles_extern = ExterneDGN_Extern.TextStyles;
        return aTextStyles_extern;
    }

    /// <summary>
    /// Looks up the style by name in the active file's COM collection and formats it through the
    /// TextStyle overload.
    /// </summary>
    public static String[] TextStyle_PropertiesBIM(String styleName)
    {
        var TS_Extern = Utilities.ComApp.ActiveDesignFile.TextStyles[styleName];

        return TextStyle_PropertiesBIM(TS_Extern);
    }
    /// <summary>
    /// Opens DGNfilename through COM, formats the named style and closes the file after formatting,
    /// so only the returned strings outlive it.
    /// </summary>
    public static String[] TextStyle_PropertiesBIM(String styleName, String DGNfilename)
    {
        var ExterneDGN_Extern = Utilities.ComApp.OpenDesignFileForProgram(DGNfilename, true);

        var TS_Extern = ExterneDGN_Extern.TextStyles[styleName];
        var ReturnProperties = TextStyle_PropertiesBIM(TS_Extern);
        ExterneDGN_Extern.Close();
        return ReturnProperties;
    }
    /// <summary>
    /// Formats one COM text style as "Key=Value" strings in a fixed order that callers can rely on.
    /// Line style properties are reported by the Name of the line style object.
    /// </summary>
    public static String[] TextStyle_PropertiesBIM(Bentley.Interop.MicroStationDGN.TextStyle TextStyle)
    {
        var ReturnProperties = new List<String>();
        ReturnProperties.Add("Name=" + TextStyle.Name.ToString());
        ReturnProperties.Add("BackgroundFillColor=" + TextStyle.BackgroundFillColor.ToString());
        ReturnProperties.Add("BorderAndBackgroundVisible=" + TextStyle.BorderAndBackgroundVisible.ToString());
        ReturnProperties.Add("BorderColor=" + TextStyle.BorderColor.ToString());
        ReturnProperties.Add("BorderLineStyleName=" + TextStyle.BorderLineStyle.Name.ToString());
        ReturnProperties.Add("BorderLineWeight=" + TextStyle.BorderLineWeight.ToString());
        ReturnProperties.Add("Color=" + TextStyle.Color.ToString());
        ReturnProperties.Add("Direction=" + TextStyle.Direction.ToString());
        // Reading the font is guarded on its own. If reading it or its name throws, the entry
        // becomes "FontName=<nicht gefunden>" and the rest of the list is still built. The other
        // properties are not guarded, so their exceptions reach the caller.
        try
        {
            var font = TextStyle.Font;
            ReturnProperties.Add("FontName=" + font.Name.ToString());
        }
        catch
        {
            ReturnProperties.Add("FontName=<nicht gefunden>");
        }
        ReturnProperties.Add("Height=" + TextStyle.Height.ToString());
        ReturnProperties.Add("ID=" + TextStyle.ID.ToString());
        ReturnProperties.Add("BackgroundFillColor=" + TextStyle.BackgroundFillColor.ToString());
        ReturnProperties.Add("IsBold=" + TextStyle.IsBold.ToString());
        ReturnProperties.Add("IsFixedSpacing=" + TextStyle.IsFixedSpacing.ToString());
        ReturnProperties.Add("IsFractions=" + TextStyle.IsFractions.ToString());
        ReturnProperties.Add("IsFromLibrary=" + TextStyle.IsFromLibrary.ToString());
        ReturnProperties.Add("IsFromTable=" + TextStyle.IsFromTable.ToString());
        ReturnProperties.Add("IsFullJustification=" + TextStyle.IsFullJustification.ToString());
        ReturnProperties.Add("IsItalic=" + TextStyle.IsItalic.ToString());
        ReturnProperties.Add("IsLocked=" + TextStyle.IsLocked.ToString());
        ReturnProperties.Add("IsOverlined=" + TextStyle.IsOverlined.ToString());
        ReturnProperties.Add("IsSubscript=" + TextStyle.IsSubscript.ToString());
        ReturnProperties.Add("IsSuperscript=" + TextStyle.IsSuperscript.ToString());
        ReturnProperties.Add("IsUnderlined=" + TextStyle.IsUnderlined.ToString());
        ReturnProperties.Add("Justification=" + TextStyle.Justification.ToString());
        ReturnProperties.Add("NodeJustification=" + TextStyle.NodeJustification.ToString());
        ReturnProperties.Add("NodeLineLength=" + TextStyle.NodeLineLength.ToString());
        ReturnProperties.Add("NodeLineSpacing=" + TextStyle.NodeLineSpacing.ToString());
        ReturnProperties.Add("NodeLineSpacingType=" + TextStyle.NodeLineSpacingType.ToString());
        ReturnProperties.Add("OverlineLineColor=" + TextStyle.OverlineLineColor.ToString());
        ReturnProperties.Add("OverlineLineStyleName=" + TextStyle.OverlineLineStyle.Name.ToString());
        ReturnProperties.Add("OverlineLineWeight=" + TextStyle.OverlineLineWeight.ToString());
        ReturnProperties.Add("OverlineOffset=" + TextStyle.OverlineOffset.ToString());
        ReturnProperties.Add("OverlineUsesCustomLine=" + TextStyle.OverlineUsesCustomLine.ToString());
        ReturnProperties.Add("Slant=" + TextStyle.Slant.ToString());
        ReturnProperties.Add("UnderlineLineColor=" + TextStyle.UnderlineLineColor.ToString());
        ReturnProperties.Add("UnderlineLineStyleName=" + TextStyle.UnderlineLineStyle.Name.ToString());
        ReturnProperties.Add("UnderlineLineWeight=" + TextStyle.UnderlineLineWeight.ToString());
        ReturnProperties.Add("UnderlineOffset=" + TextStyle.UnderlineOffset.ToString());
        ReturnProperties.Add("UnderlineUsesCustomLine=" + TextStyle.UnderlineUsesCustomLine.ToString());
        ReturnProperties.Add("UsesColor=" + TextStyle.UsesColor.ToString());
        ReturnProperties.Add("Width=" + TextStyle.Width.ToString());

        return ReturnProperties.ToArray();
    }

    #endregion
    #region "MultilineStyle"
    /// <summary>
    /// Collects the properties of every multiline style whose name matches, ignoring case. An empty
    /// ExterneDGN reads the active file; otherwise the file is opened read-only. A missing file
    /// returns an empty array, not null. The locals declared first are reused for the origin,
    /// middle and end cap blocks.
    /// </summary>
    public static String[] MultilineStyle_Properties(String MultilineStyleName, String ExterneDGN)
    {
        var ReturnProperties = new List<String>();
        MultilineStyleCollection aMultilineStyleCollection_Extern = null;
        MultilineSymbology aMultilineSymbology_Extern = null;
        Bentley.DgnPlatformNET.LineStyleParameters aLineStyleParams_Extern = null;
        int IDLineStyle_Extern = 0;
        LevelId aLevelID_Extern = 0;

        if (ExterneDGN == "")
        {
            aMultilineStyleCollection_Extern = ActiveDgnFile.GetMultilineStyles();
        }
        else
        {
            // A missing file returns the still-empty list as an array, so callers always get an
            // array from this method.
            if (!File.Exists(ExterneDGN)) { return ReturnProperties.ToArray(); }
            var DGNFile_Extern = DgnFile.Create(DgnDocument.CreateForLocalFile(ExterneDGN), DgnFileOpenMode.ReadOnly).DgnFile;
            Bentley.DgnPlatformNET.StatusInt state;
            DGNFile_Extern.LoadDgnFile(out state);
            aMultilineStyleCollection_Extern = DGNFile_Extern.GetMultilineStyles();
        }

        // Each matching style appends 5 general entries, three cap blocks of 16 entries each,
        // ProfileLineCount and 15 entries per profile line. A style with 2 profile lines therefore
        // yields 5 + 48 + 1 + 30 = 84 strings.
        foreach (var aMultilineStyle_Extern in aMultilineStyleCollection_Extern)
        {
            if (aMultilineStyle_Extern.GetName().ToUpper() == MultilineStyleName.ToUpper())
            {
                ReturnProperties.Add("Name=" + aMultilineStyle_Extern.GetName());
                ReturnProperties.Add("ID=" + aMultilineStyle_Extern.ID.ToString());
                ReturnProperties.Add("EndAngle=" + aMultilineStyle_Extern.EndAngle.ToString());
                ReturnProperties.Add("FillColor=" + aMultilineStyle_Extern.FillColor.ToString());
                ReturnProperties.Add("Filled=" + aMultilineStyle_Extern.Filled.ToString());
                var a_ = aMultilineStyle_Extern.GetFile();
                // The origin cap block reads its line style parameters, level and line style id
                // from the symbology returned here. The level is listed under the key
                // OriginCap.Linestyle.LevelId.
                aMultilineSymbology_Extern = aMultilineStyle_Extern.GetOriginCap();
                ReturnProperties.Add("OriginCap.Class=" + aMultilineSymbology_Extern.Class.ToString());
                ReturnProperties.Add("OriginCap.Color=" + aMultilineSymbology_Extern.Color.ToString());
                aLineStyleParams_Extern = aMultilineSymbology_Extern.GetLinestyleParams();
                ReturnProperties.Add("OriginCap.Linestyle.DashScale=" + aLineStyleParams_Extern.DashScale.ToString());
                ReturnProperties.Add("OriginCap.Linestyle.DistancePhase=" + aLineStyleParams_Extern.DistancePhase.ToString());
                aLevelID_Extern = aMultilineSymbology_Extern.Level;
                ReturnProperties.Add("OriginCap.Linestyle.LevelId=" + aLevelID_Extern.ToString());
                IDLineStyle_Extern = aMultilineSymbology_Extern.Linestyle;
                ReturnProperties.Add("OriginCap.Linestyle.ID=" + IDLineStyle_Extern.ToString());
                ReturnProperties.Add("OriginCap.UseCapColorFromSegment=" + aMultilineSymbology_Extern.UseCapColorFromSegment.ToString());
                ReturnProperties.Add("OriginCap.UseCapInnerArc=" + aMultilineSymbology_Extern.UseCapInnerArc.ToString());
                ReturnProperties.Add("OriginCap.UseCapLine=" + aMultilineSymbology_Extern.UseCapLine.ToString());
                ReturnProperties.Add("OriginCap.UseCapOuterArc=" + aMultilineSymbology_Extern.UseCapOuterArc.ToString());
                ReturnProperties.Add("OriginCap.UseClass=" + aMultilineSymbology_Extern.UseClass.ToString());
                ReturnProperties.Add("OriginCap.UseColor=" + aMultilineSymbology_Extern.UseColor.ToString());
                ReturnProperties.Add("OriginCap.UseLinestyle=" + aMultilineSymbology_Extern.UseLinestyle.ToString());
                ReturnProperties.Add("OriginCap.UsesLevel=" + aMultilineSymbology_Extern.UsesLevel().ToString());
                ReturnProperties.Add("OriginCap.UseWeight=" + aMultilineSymbology_Extern.UseWeight.ToString());
                ReturnProperties.Add("OriginCap.Weight=" + aMultilineSymbology_Extern.Weight.ToString());

                // The middle cap block repeats the same 16 keys with the prefix MidCap.
                aMultilineSymbology_Extern = aMultilineStyle_Extern.GetMidCap();
                ReturnProperties.Add("MidCap.Class=" + aMultilineSymbology_Extern.Class.ToString());
                ReturnProperties.Add("MidCap.Color=" + aMultilineSymbology_Extern.Color.ToString());
                aLineStyleParams_Extern = aMultilineSymbology_Extern.GetLinestyleParams();
                ReturnProperties.Add("MidCap.Linestyle.DashScale=" + aLineStyleParams_Extern.DashScale.ToString());
                ReturnProperties.Add("MidCap.Linestyle.DistancePhase=" + aLineStyleParams_Extern.DistancePhase.ToString());
                aLevelID_Extern = aMultilineSymbology_Extern.Level;
                ReturnProperties.Add("MidCap.Linestyle.LevelId=" + aLevelID_Extern.ToString());
                IDLineStyle_Extern = aMultilineSymbology_Extern.Linestyle;
                ReturnProperties.Add("MidCap.Linestyle.ID=" + IDLineStyle_Extern.ToString());
                ReturnProperties.Add("MidCap.UseCapColorFromSegment=" + aMultilineSymbology_Extern.UseCapColorFromSegment.ToString());
                ReturnProperties.Add("MidCap.UseCapInnerArc=" + aMultilineSymbology_Extern.UseCapInnerArc.ToString());
                ReturnProperties.Add("MidCap.UseCapLine=" + aMultilineSymbology_Extern.UseCapLine.ToString());
                ReturnProperties.Add("MidCap.UseCapOuterArc=" + aMultilineSymbology_Extern.UseCapOuterArc.ToString());
                ReturnProperties.Add("MidCap.UseClass=" + aMultilineSymbology_Extern.UseClass.ToString());
                ReturnProperties.Add("MidCap.UseColor=" + aMultilineSymbology_Extern.UseColor.ToString());
                ReturnProperties.Add("MidCap.UseLinestyle=" + aMultilineSymbology_Extern.UseLinestyle.ToString());
                ReturnProperties.Add("MidCap.UsesLevel=" + aMultilineSymbology_Extern.UsesLevel().ToString());
                ReturnProperties.Add("MidCap.UseWeight=" + aMultilineSymbology_Extern.UseWeight.ToString());
                ReturnProperties.Add("MidCap.Weight=" + aMultilineSymbology_Extern.Weight.ToString());

                // The end cap block repeats the same 16 keys with the prefix EndCap.
                aMultilineSymbology_Extern = aMultilineStyle_Extern.GetEndCap();
                ReturnProperties.Add("EndCap.Class=" + aMultilineSymbology_Extern.Class.ToString());
                ReturnProperties.Add("EndCap.Color=" + aMultilineSymbology_Extern.Color.ToString());
                aLineStyleParams_Extern = aMultilineSymbology_Extern.GetLinestyleParams();
                ReturnProperties.Add("EndCap.Linestyle.DashScale=" + aLineStyleParams_Extern.DashScale.ToString());
                ReturnProperties.Add("EndCap.Linestyle.DistancePhase=" + aLineStyleParams_Extern.DistancePhase.ToString());
                aLevelID_Extern = aMultilineSymbology_Extern.Level;
                ReturnProperties.Add("EndCap.Linestyle.LevelId=" + aLevelID_Extern.ToString());
                IDLineStyle_Extern = aMultilineSymbology_Extern.Linestyle;
                ReturnProperties.Add("EndCap.Linestyle.ID=" + IDLineStyle_Extern.ToString());
                ReturnProperties.Add("EndCap.UseCapColorFromSegment=" + aMultilineSymbology_Extern.UseCapColorFromSegment.ToString());
                ReturnProperties.Add("EndCap.UseCapInnerArc=" + aMultilineSymbology_Extern.UseCapInnerArc.ToString());
                ReturnProperties.Add("EndCap.UseCapLine=" + aMultilineSymbology_Extern.UseCapLine.ToString());
                ReturnProperties.Add("EndCap.UseCapOuterArc=" + aMultilineSymbology_Extern.UseCapOuterArc.ToString());
                ReturnProperties.Add("EndCap.UseClass=" + aMultilineSymbology_Extern.UseClass.ToString());
                ReturnProperties.Add("EndCap.UseColor=" + aMultilineSymbology_Extern.UseColor.ToString());
                ReturnProperties.Add("EndCap.UseLinestyle=" + aMultilineSymbology_Extern.UseLinestyle.ToString());
                ReturnProperties.Add("EndCap.UsesLevel=" + aMultilineSymbology_Extern.UsesLevel().ToString());
                ReturnProperties.Add("EndCap.UseWeight=" + aMultilineSymbology_Extern.UseWeight.ToString());
                ReturnProperties.Add("EndCap.Weight=" + aMultilineSymbology_Extern.Weight.ToString());

                uint profileLineCount_Extern = aMultilineStyle_Extern.ProfileLineCount;
                ReturnProperties.Add("ProfileLineCount=" + profileLineCount_Extern.ToString());
                // Profile indices run from 0 to ProfileLineCount - 1 and are written into each
                // key, so the second profile line's entries start with "MultilineProfile1.". A
                // count of 0 adds no profile entries.
                for (uint i = 0; i < profileLineCount_Extern; ++i)
                {
                    var MProfile_Extern = aMultilineStyle_Extern.GetProfile(i);
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Class=" + MProfile_Extern.Class.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Color=" + MProfile_Extern.Color.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Distance=" + MProfile_Extern.Distance.ToString()); // Abstand zur Mittellinie
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Level=" + MProfile_Extern.Level.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Linestyle=" + MProfile_Extern.Linestyle.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseCapColorFromSegment=" + MProfile_Extern.UseCapColorFromSegment.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseCapInnerArc=" + MProfile_Extern.UseCapInnerArc.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseCapLine=" + MProfile_Extern.UseCapLine.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseCapOuterArc=" + MProfile_Extern.UseCapOuterArc.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseClass=" + MProfile_Extern.UseClass.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseColor=" + MProfile_Extern.UseColor.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseLinestyle=" + MProfile_Extern.UseLinestyle.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UsesLevel=" + MProfile_Extern.UsesLevel().ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".UseWeight=" + MProfile_Extern.UseWeight.ToString());
                    ReturnProperties.Add("MultilineProfile" + i.ToString() + ".Weight=" + MProfile_Extern.Weight.ToString());
                }
            }
        }
        return ReturnProperties.ToArray();
    }
    /// <summary>
    /// Searches the active design file's COM text styles by name, ignoring case, and returns true
    /// at the first match; an empty collection gives false.
    /// </summary>
    public static bool TextStyle_Exists(String TextStyleName)
    {
        var aTextStyles_extern = Utilities.ComApp.ActiveDesignFile.TextStyles;
        foreach (Bentley.Interop.MicroStationDGN.TextStyle aTextStyle in aTextStyles_extern)
        {
            if (aTextStyle.Name.ToUpper() == TextStyleName.ToUpper())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Reads the active file's text style collection and passes it, with the name, to
    /// TextStyle_Properties_from_TextStyleCollection, which builds the result.
    /// </summary>
    public static string[] TextStyle_Properties(string TextStyleName)
    {
        new System.Collections.Generic.List<String>();
        var aListOfTextstyles_extern = ActiveDgnFile.GetTextStyles();
        return TextStyle_Properties_from_TextStyleCollection(TextStyleName, aListOfTextstyles_extern);
    }

    #endregion
}
