using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.XDataTree;
using peldabex.Enums;
using peldabex.Utilities;
using LineStyle = Bentley.DgnPlatformNET.LsMapEntry;

namespace peldabex.Extensions.NET {
    public static class DgnFileExtensions
    {
        /// <summary>
        /// Get string array of TextStyle properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="format">if String containes (on position [0]) '~', Tools.SetExceptionPropertyToStringFormat() will be called to set to all exceptionPropertyToStringFormat to true</param>
        /// <returns></returns>
        public static string[] GetTextStyleProperties(this DgnFile dgnFile, string format = "")
        {
            // An empty format yields plain style names. Any other format is passed on for each
            // style to PropertyToStringFormat.
            if (string.IsNullOrEmpty(format))
            {
                return dgnFile.GetTextStyles().Select(l => l.Name).ToArray();
            }
            return dgnFile.GetTextStyles().Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get LevelHandle for each Level
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static LevelHandle[] GetLevelHandles(this DgnFile dgnFile) //this library is useful to get real names of levels
        {
            // The handle collection is copied into an array so that callers can index it and
            // enumerate it more than once.
            return dgnFile.GetLevelCache().GetHandles().ToArray();
        }

        /// <summary>
        /// Get string array of Level properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// /// <param name="format">if String containes (on position [0]) '~', Tools.SetExceptionPropertyToStringFormat() will be called to set to all exceptionPropertyToStringFormat to true</param>
        /// <returns></returns>
        public static string[] GetLevelProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                // Like the other property methods, an empty format returns only the level names.
                return GetLevelHandles(dgnFile).Select(l => l.Name).ToArray();
            }
            return GetLevelHandles(dgnFile).Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Gets LevelHandleCollection from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static LevelHandleCollection GetLevelHandleCollection(this DgnFile dgnFile) //this library is useful to get real names of levels
        {
            return dgnFile.GetLevelCache().GetHandles();
        }

        /// <summary>
        /// Get array of LineStyle map entries from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static LsMapEntry[] GetLineStyles(this DgnFile dgnFile)
        {
            // The line style map entries are copied into an array. The result is a snapshot taken
            // at the time of the call.
            return dgnFile.GetLineStyleMap().GetLsMapEntries().ToArray<LsMapEntry>();
        }

        /// <summary>
        /// Get string array of LineStyles from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static string[] GetLineStyleProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                // An empty format returns style names taken from StyleName. Any other format is
                // handed to PropertyToStringFormat for each entry.
                return dgnFile.GetLineStyles().Select(l => l.StyleName).ToArray();
            }
            return dgnFile.GetLineStyles().Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get string array of DimensionStyle properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static string[] GetDimensionStyleProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                return dgnFile.GetDimensionStyles().Select(l => l.Name).ToArray();
            }
            return dgnFile.GetDimensionStyles().Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get DimensionStyle by Name or return null
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="styleName"></param>
        /// <returns></returns>
        public static DimensionStyle GetDimensionStyleByName(this DgnFile dgnFile, string styleName = "")
        {
            // An empty or null name returns null without walking the dimension styles.
            if (string.IsNullOrEmpty(styleName))
            {
                return null;
            }
            foreach (DimensionStyle ds in dgnFile.GetDimensionStyles())
            {
                // The first style whose name matches case-insensitively wins. Later styles with
                // the same name are never returned.
                if (string.Compare(ds.Name, styleName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return ds;
                }
            }
            return null;
        }

        /// <summary>
        /// Get array of ItemTypeLibrary Items from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static ItemTypeLibrary[] GetItemTypeLibraries(this DgnFile dgnFile)
        {
            // The item type libraries are read from dgnFile each time this is called, so every
            // call re-reads the file.
            return ItemTypeLibrary.PopulateListFromFile(dgnFile).ToArray();
        }

        /// <summary>
        /// Get string array of ItemTypeLibrary properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static string[] GetItemTypeLibraryProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                return dgnFile.GetItemTypeLibraries().Select(l => l.Name).ToArray();
            }
            return dgnFile.GetItemTypeLibraries().Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get string array of MultiLinestyle properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static string[] GetMultiLinestyleProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                // Multiline styles give their name through GetName() rather than through a Name
                // property.
                return dgnFile.GetMultilineStyles().Select(m => m.GetName()).ToArray();
            }
            return dgnFile.GetMultilineStyles().Select(m => m.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get tree of templates <comment>Tools.PropertyToStringFormat(SimpleDataTreeNode templateNode)</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static SimpleDataTreeNode[] GetTemplates(this DgnFile dgnFile)
        {
            return ElementTemplateMgr.GenerateTreeOfAvailableTemplates(dgnFile).ToArray();
        }

        /// <summary>
        /// Get string array of Templates from template tree <comment>Tools.PropertyToStringFormat(SimpleDataTreeNode templateNode)</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string[] GetTemplateProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                // Without a format, each template is given as its full tree path with backslash
                // separators, for example "Group\Sub\Template".
                return GetTemplates(dgnFile).Select(l => l.FullPath(@"\")).ToArray();
            }
            return GetTemplates(dgnFile).Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary>
        /// Get SharedCellDefinitionElement from DgnFile <comment>with or without anonymous(don't named)</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="withAnonymous">With anonymous(don't named) SharedCellDefinitionElementes</param>
        /// <returns></returns>
        public static SharedCellDefinitionElement[] GetSharedCellDefinitions(this DgnFile dgnFile, bool withAnonymous = false)
        {
            // Named definitions always come first in the result, and anonymous ones are appended
            // after them only when requested.
            List<SharedCellDefinitionElement> sharedCDElL = dgnFile.GetNamedSharedCellDefinitions().ToList();
            if (!withAnonymous)
            {
                return sharedCDElL.ToArray<SharedCellDefinitionElement>();
            }
            List<SharedCellDefinitionElement> sharedCDElL2 = dgnFile.GetAnonymousSharedCellDefinitions().ToList();
            sharedCDElL.AddRange(sharedCDElL2);
            return sharedCDElL.ToArray<SharedCellDefinitionElement>();
        }

        /// <summary>
        /// Get string array of SharedCellDefinitionElement properties from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string[] GetSharedCellDefinitionProperties(this DgnFile dgnFile, string format = "")
        {
            if (string.IsNullOrEmpty(format))
            {
                // This relies on the default of GetSharedCellDefinitions, so anonymous definitions
                // never appear in the property list.
                return dgnFile.GetSharedCellDefinitions().Select(l => l.CellName).ToArray();
            }
            return dgnFile.GetSharedCellDefinitions().Select(l => l.PropertyToStringFormat(format)).ToArray();
        }

        /// <summary> 
        /// Get Models by modelType from DgnFile <comment>if DgnFile is null, Active.DgnFile will be setted</comment>
        /// </summary>
        /// <param name="dgnFile">DgnFile where Models will be loaded <comment>if null, Active.DgnFile will be setted</comment></param>
        /// <param name="modelType">Type of the model <comment>Normal(Models wher a user can draw), 
        /// DrawingSheet(Models of type drawing (name ends usually with _Sheets)), 
        /// DrawingModels(Models of type scale drawing), 
        /// DGNComponent(Models of type DGNComponent (name ends usually with _Cells)), 
        /// All(All models)</comment></param>
        /// <returns></returns>
        public static DgnModel[] GetModels(this DgnFile dgnFile, IncludeDgnModelTypeEnum modelType = IncludeDgnModelTypeEnum.GroupVisible)
        {
            if (dgnFile == null)
            {
                // A null file falls back to the active design file, so the method can also be
                // called on a null reference.
                dgnFile = Active.DgnFile;
            }
            List<DgnModel> dgnModelL = new List<DgnModel>();
            // Each model is loaded as a root model before its type is checked. A model whose load
            // does not return Success is left out silently rather than raising an error.
            foreach (ModelIndex modIndex in dgnFile.GetModelIndexCollection())
            {
                DgnModel dgnModel = dgnFile.LoadRootModelById(out StatusInt dgnModelStatus, modIndex.Id);
                if (dgnModelStatus == StatusInt.Success)
                {
                    // One flag per model means a model is added at most once, even when several
                    // requested type bits match it.
                    bool modelFitSearchPatern = false;
                    if ((modelType & IncludeDgnModelTypeEnum.Default) == IncludeDgnModelTypeEnum.Default && dgnModel.IsDefault)
                    {
                        dgnModelL.Add(dgnModel);
                        continue;
                    }
                    // Each check requires every bit of that enum member to be set in modelType.
                    // Combined flags therefore select the union of the matching model types.
                    if ((modelType & IncludeDgnModelTypeEnum.Normal) == IncludeDgnModelTypeEnum.Normal && dgnModel.ModelType == DgnModelType.Normal)
                    {
                        modelFitSearchPatern = true;
                    }
                    if ((modelType & IncludeDgnModelTypeEnum.Sheet) == IncludeDgnModelTypeEnum.Sheet && dgnModel.ModelType == DgnModelType.Sheet)
                    {
                        modelFitSearchPatern = true;
                    }
                    if ((modelType & IncludeDgnModelTypeEnum.Drawing) == IncludeDgnModelTypeEnum.Drawing && dgnModel.ModelType == DgnModelType.Drawing)
                    {
                        modelFitSearchPatern = true;
                    }
                    if ((modelType & IncludeDgnModelTypeEnum.DgnComponentDefinition) == IncludeDgnModelTypeEnum.DgnComponentDefinition && dgnModel.ModelType == DgnModelType.DgnComponentDefinition)
                    {
                        modelFitSearchPatern = true;
                    }
                    if (modelFitSearchPatern)
                    {
                        dgnModelL.Add(dgnModel);
                    }
                }
            }
            return dgnModelL.ToArray<DgnModel>();
        }

        /// <summary>
        /// Get TextStyle by Name from (byName from DgnFile -> from dgnLibs) <comment>if not in model and addStyleToDgnModelFromDgnLibs is true(it's by default) new style will be added to the model!!! - setting it in dgnlib to add to active model</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="textStyleName"></param>
        /// <param name="addStyleToDgnFromDgnLibs">Sets Style ìn dgnModel From DgnLibs</param>
        /// <returns></returns>
        public static DgnTextStyle GetTextStyleByName(this DgnFile dgnFile, string textStyleName, bool addStyleToDgnFromDgnLibs = true)
        {
            // An empty or null name returns null at once, so no lookup is made in the file or in
            // the dgnlibs.
            if (string.IsNullOrEmpty(textStyleName))
            {
                return null;
            }
            //If textstyle allready exist <comment> we are not comparing text width and height</comment>, return this textStyle
            DgnTextStyle activeTextStyle = DgnTextStyle.GetByName(textStyleName, dgnFile);
            if (activeTextStyle != null)
            {
                return activeTextStyle;
            }
            //Branch answer for if textstyle exist only in dgnlibs <comment>user want to set active only styles from activeModel(dgnFile)</comment>
            if (!addStyleToDgnFromDgnLibs)
            {
                return null;
            }
            // Only project-level dgnlibs are searched. If a style with this name exists only in
            // other dgnlibs, the method returns null even when copying is allowed.
            DgnLibIterator dgnLibIterator = new DgnLibIterator(DgnLibSelector.ProjectsOnly); //ws which names of DgnTextStyles are we looking for
            foreach (DgnFile dgnFileDgnLib in dgnLibIterator)
            {
                foreach (DgnTextStyle textStyleFromDgnLibs in dgnFileDgnLib.GetTextStyles())
                {
                    // Names are matched case-insensitively with the invariant culture. This is the
                    // same rule the other name lookups in this class use.
                    if (string.Compare(textStyleName, textStyleFromDgnLibs.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // Style from dgnLibs must be copied to dgnFile where it is needed
                        if (textStyleFromDgnLibs.Add(dgnFile) == BentleyStatus.Success)
                        {
                            // The instance returned is the one read from the dgnlib, after Add has
                            // copied it into dgnFile.
                            return textStyleFromDgnLibs;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// creates new TextStyle <comment>for test</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="textStyleName"></param>
        /// <returns></returns>
        public static DgnTextStyle CreateTextStyle(this DgnFile dgnFile, string textStyleName)
        {
            if (dgnFile == null)
            {
                // A null file falls back to the active design file, and both the lookup and the
                // Add work on that file.
                dgnFile = Active.DgnFile;
            }
            // An existing style of this name is returned unchanged. The active text width and
            // height below are applied only when a new style is created.
            DgnTextStyle activeTextStyle = DgnTextStyle.GetByName(textStyleName, dgnFile);
            if (activeTextStyle != null)
            {
                return activeTextStyle;
            }

            else
            {
                var frontTextStyle = new DgnTextStyle(textStyleName, dgnFile);
                // The new style takes its size from the current active text settings. Two styles
                // created at different times can therefore differ in width and height.
                frontTextStyle.SetProperty(TextStyleProperty.Width, Active.TextWidth);
                frontTextStyle.SetProperty(TextStyleProperty.Height, Active.TextHeight);

                // Null is returned when Add does not report success. In that case the style object
                // built above is not kept in the file.
                if (frontTextStyle.Add(dgnFile) == 0) return frontTextStyle;

                return null;
            }
        }

        /// <summary>
        /// Get Default DgnModel from DgnFile
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static DgnModel GetDefaultModel(this DgnFile dgnFile)
        {
            ModelId modelId = dgnFile.DefaultModelId;
            // The default model is loaded by its id. Any load status other than Success gives
            // null, so callers must check the result.
            DgnModel dgnModel = dgnFile.LoadRootModelById(out StatusInt dgnModelStatus, (ModelId)((int)modelId));
            if (dgnModelStatus == StatusInt.Success)
            {
                return dgnModel;
            }
            return null;
        }

        /// <summary>
        /// Check if dgnFile contains model by name
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool ModelExist(this DgnFile dgnFile, string modelName)
        {
            // This uses the default filter of GetModels, so only models that pass that filter are
            // compared. A model of an excluded type gives false even if its name matches.
            foreach (DgnModel dgnModel in dgnFile.GetModels())
            {
                // The comparison is case-insensitive, so "Design" and "design" count as the same
                // model.
                if (string.Compare(dgnModel.ModelName, modelName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get ColorTable from <comment>Active.DgnFile</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static Color[] GetColorTable(this DgnFile dgnFile)
        {
            // A null file gives an empty array instead of an exception, so callers can iterate the
            // result without a null check.
            if (dgnFile == null) return new Color[] { };
            // Each RGB entry is converted to a System.Drawing.Color, so the array keeps the colour
            // map's order and index positions.
            return dgnFile.GetColorMap().GetRgbColors().Select(b => b.SystemColor).ToArray();
        }

        /// <summary>
        /// Get ColorTable Description from combination of name of File and version <comment>Active.DgnFile</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static string GetColorTableDescription(this DgnFile dgnFile)
        {
            return DgnColorMap.GetColorTableDescription(dgnFile);
        }

        /// <summary>
        /// Get LineStyleEntriesCollection from DgnFile <comment>Active.DgnFile</comment>
        /// </summary>
        /// <param name="dgnFile"></param>
        /// <returns></returns>
        public static LsMapEntriesCollection GetLineStyleEntriesCollection(this DgnFile dgnFile)
        {
            return dgnFile.GetLineStyleMap().GetLsMapEntries();
        }
    }
}
