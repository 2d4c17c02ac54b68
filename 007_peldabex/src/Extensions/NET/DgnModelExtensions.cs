/*
 * Extension methods on DgnModel that create levels, find elements and read model settings.
 * CreateLevel first looks the name up in the model's file level cache and builds and writes a new
 * level only when none exists. The ID lookups return null for a null model. Both GetElementById
 * overloads also turn any lookup exception into null, while GetElementFromModel lets exceptions
 * propagate. The selection read goes through the active model reference, and the origin, unit and
 * line style scale reads go through the model's ModelInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using static Bentley.DgnPlatformNET.ModelInfo;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;

using peldabex.Extensions;

using ElementNet = Bentley.DgnPlatformNET.Elements.Element;

namespace peldabex.Extensions.NET
{
    public static class DgnModelExtensions
    {
        #region Levels

        /// <summary>
        /// An existing level is returned as found, so the color, weight, lock and hidden settings
        /// apply only to a newly created level. The result is null for a null model or a failed
        /// create.
        /// </summary>
        public static LevelHandle CreateLevel(this DgnModel dgnModel, String levelName, uint color, uint weight, bool locked = false, bool hidden = false)
        {
            if (dgnModel == null)
                return null;

            var cache = dgnModel.GetFileLevelCache();
            var levelHandle = cache.GetLevelByName(levelName, true);

            if (levelHandle.IsValid)
                return levelHandle;

            var editLevelHandle = cache.CreateLevel(levelName);
            if (editLevelHandle.Status != LevelCacheErrorCode.Success)
            {
                return null;
            }
            // The color and line style definitions are built against the active file.
            var defColor = new LevelDefinitionColor(color, Active.DgnFile);
            editLevelHandle.SetByLevelColor(defColor);
            editLevelHandle.ByLevelWeight = weight;
            editLevelHandle.Hidden = hidden;
            editLevelHandle.Display = true;
            // Element access changes only when a locked level is requested; otherwise the new
            // level keeps its initial access.
            if (locked)
                editLevelHandle.ElementAccess = LevelElementAccess.Locked;

            var lineStyleDef = new LevelDefinitionLineStyle(0, null, Active.DgnFile);
            editLevelHandle.SetByLevelLineStyle(lineStyleDef);

            // The cache is written once, after every attribute has been set.
            cache.Write();
            return editLevelHandle;
        }


        #endregion Levels

        #region GetElements

        public static ElementNet GetElementById(this DgnModel dgnModel, long id)
        {
            if (dgnModel == null)
                return null;

            try
            {
                // The cast sits inside the try, so a failing conversion and a failing lookup both
                // yield null.
                var elementId = (ElementId)id;
                return dgnModel.FindElementById(elementId);
            }
            catch { }
            return null;
        }

        public static ElementNet[] GetSelectedElements(this DgnModel dgnModel)
        {
            var toRet = new List<ElementNet>();
            // Reads the selection of the active model reference and converts each COM element with
            // GetElementNet, which adds null for any element it cannot resolve.
            var sel = Active.Application.ActiveModelReference.GetSelectedElements();
            foreach (var el in sel.BuildArrayFromContents())
                toRet.Add(el.GetElementNet());
            return toRet.ToArray();
        }

        public static ElementNet GetElementById(this DgnModel dgnModel, ElementId id)
        {
            if (dgnModel == null)
                return null;

            try
            {
                return dgnModel.FindElementById(id);
            }
            catch { }
            return null;
        }

        public static ElementNet GetElementFromModel(this DgnModel dgnModel, ElementId id)
        {
            if (dgnModel == null)
                return null;

            // Unlike GetElementById, there is no try/catch here.
            return dgnModel.FindElementById(id);
        }

        #endregion GetElements

        #region ModelInfo

        public static DPoint3d GetGlobalOrigin(this DgnModel dgnModel)
        {
            return dgnModel.GetModelInfo().GlobalOrigin.ToMasterUnit();
        }

        public static ElementNet GetLastElement(this DgnModel dgnModel)
        {
            var elements = dgnModel.GetGraphicElements();
            // Returns null for a model with no graphic elements, otherwise the last element the
            // collection enumerates.
            if (!elements.IsEmpty)
            {
                return elements.Last();
            }
            return null;
        }

        #endregion ModelInfo

        #region Units

        public static UnitDefinition GetMasterUnit(this DgnModel dgnModel)
        {
            return dgnModel.GetModelInfo().GetMasterUnit();
        }

        public static UnitDefinition GetSubUnit(this DgnModel dgnModel)
        {
            return dgnModel.GetModelInfo().GetSubUnit();
        }

        public static UnitDefinition GetStorageUnit(this DgnModel dgnModel)
        {
            return dgnModel.GetModelInfo().GetStorageUnit();
        }

        #endregion Units

        #region GetLinestyleScale

        public static double GetLinestyleScale(this DgnModel dgnModel, out LineStyleScaleMode lineStyleScaleMode)
        {
            var modelInfo = dgnModel.GetModelInfo();
            // The scale mode comes back through the out parameter alongside the returned scale.
            lineStyleScaleMode = modelInfo.ModelLineStyleScaleMode;
            return modelInfo.LineStyleScale;
        }

        #endregion GetLinestyleScale
    }
}
