/*
 * Helpers on a design file: case-insensitive lookup of models, dimension styles and text styles by
 * name; model activation; reading and writing custom properties; fence contents; and color table
 * extraction. The custom property helpers open an inactive file for program access, act on it and
 * close it, while the active file is used directly. Failures in these helpers are swallowed, so
 * callers get an empty string or nothing happens instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class DesignFileExtensions
    {
        /// <summary>
        /// Activates only the first model whose name matches regardless of case, and returns false
        /// when none matches.
        /// </summary>
        public static bool TryOpenModel(this DesignFile designFile, string modelName)
        {
            foreach(ModelReference model in designFile.Models)
            {
                if (String.Equals(model.Name, modelName, StringComparison.InvariantCultureIgnoreCase))
                {
                    model.Activate();
                    return true;
                }
            }
            return false;
        }

        public static bool ModelExist(this DesignFile designFile, string modelName)
        {
            foreach (ModelReference model in designFile.Models)
            {
                if (string.Compare(model.Name, modelName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Kept as a non-extension wrapper that forwards to TryGetCustomProperty.
        /// </summary>
        [Obsolete]
        public static string GetCustomProperty(DesignFile designFile, string customPropertyName)
        {
            return TryGetCustomProperty(designFile, customPropertyName);
        }

        /// <summary>
        /// Any exception, including a missing property, yields an empty string.
        /// </summary>
        public static string TryGetCustomProperty(this DesignFile designFile, string customPropertyName)
        {
            try
            {
                DesignFile dgn = designFile;
                if (designFile.IsActive == false)
                {
                    // An inactive file is opened read-only, and the finally block closes it after
                    // the value has been read.
                    dgn = Active.Application.OpenDesignFileForProgram(designFile.FullName, true);
                    try
                    {
                        return dgn.GetCustomProperty(customPropertyName).ToString();
                    }
                    finally
                    {
                        dgn.Close();
                    }
                }
                return dgn.GetCustomProperty(customPropertyName).ToString();
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Kept as a non-extension wrapper that forwards to TrySetCustomProperty.
        /// </summary>
        [Obsolete]
        public static void SetCustomProperty(DesignFile designFile, string customPropertyName, string customPropertyValue)
        {
            TrySetCustomProperty(designFile, customPropertyName, customPropertyValue);
        }

        public static void TrySetCustomProperty(this DesignFile designFile, string customPropertyName, string customPropertyValue)
        {
            try
            {
                DesignFile dgn = designFile;
                bool isActive = designFile.IsActive;

                if (isActive == false)
                {
                    // Writing needs the inactive file opened with write access; it is closed after
                    // the value is set.
                    dgn = Active.Application.OpenDesignFileForProgram(designFile.FullName, false);
                }
                dgn.SetCustomProperty(customPropertyName, customPropertyValue);

                if (isActive == false)
                {
                    dgn.Close();
                }
            }
            catch { }
        }

        public static DimensionStyle GetDimensionStyleByName(this DesignFile designFile, string DimStyleName)
        {
            foreach (DimensionStyle DimStyle in designFile.DimensionStyles)
            {
                if (string.Compare(DimStyle.Name, DimStyleName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return DimStyle;
            }
            return null;
        }

        /// <summary>
        /// Returns null when no model name matches, ignoring case.
        /// </summary>
        public static ModelReference GetModelReference(this DesignFile dgn,string modelName)
        {
            foreach (ModelReference model in dgn.Models)
            {
                if (string.Compare(model.Name, modelName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return model;
                }
            }
            return null;
        }

		public static Element[] GetFenceElements(this DesignFile designFile, bool includeReferencesAndLockedItems = true, bool cloneElementsIfClipping = false)
        {
            // A null design file falls back to the active one, and an undefined fence gives an
            // empty array instead of an error.
            if (designFile == null)
                designFile = Active.DesignFile;

            if (!designFile.Fence.IsDefined)
                return new Element[0];

            // The flags are passed to GetContents in the reverse order of this method's
            // parameters.
            return designFile.Fence.GetContents(cloneElementsIfClipping, includeReferencesAndLockedItems).BuildArrayFromContents();
        }

        public static TextStyle GetTextStyleByName(this DesignFile dgnFile, string textStyleName)
        {
            foreach (TextStyle textStyle in dgnFile.TextStyles)
            {
                if (string.Compare(textStyle.Name, textStyleName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return textStyle;
            }
            return null;
        }
        /// <summary>
        /// Palette entries come from indexes 0 through 254 and are converted from BGR integers; an
        /// index that throws is skipped, so the array can be shorter. The background color,
        /// converted from an RGB integer, is always the last entry.
        /// </summary>
        public static Color[] GetColorTable(this DesignFile dgn)
        {
            List<Color> items = new List<Color>();

            ColorTable cTable = dgn.ExtractColorTable();
            for (int x = 0; x < 255; x++)
            {
                try
                {
                    items.Add(cTable.GetColorAtIndex(x).cc_ConvertFromBGRInteger());
                }
                catch {}
            }
            items.Add(cTable.BackColor.cc_ConvertFromRGBInteger());
            return items.ToArray();
        }
        
        public static string GetColorTableName(this DesignFile dgnFile)
        {
            ColorTable colTable = dgnFile.ExtractColorTable();
            return colTable.Name;
        }
    }
}
