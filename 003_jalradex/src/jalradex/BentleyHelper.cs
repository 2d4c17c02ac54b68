/*
 * Extension and helper methods for working with the active MicroStation design file through its
 * COM interop. They move elements together with their tags, list model names, activate a model by
 * name, read cell names and text from elements, find the members of a named group, and choose a
 * file dialog's filter from its default extension. The methods keep no state between calls: each
 * one reads the active design file or the element it is given.
 */
using Bentley.Interop.MicroStationDGN;
using jalradex.Settings;
using peldabex.Extensions;
using peldabex.Extensions.COM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static jalradex.Settings.SettingsManager;
using Element = Bentley.Interop.MicroStationDGN.Element;
using calmeno.Utilities;
using static jalradex.ProgramData;
namespace jalradex
{
    public static class BentleyHelper
    {
        #region some cool Extensions for Bentids

        /// <summary>
        /// Builds one translation transform from the distance vector, applies it to the element and
        /// writes the element back. With withTags set, the same transform is applied to each
        /// attached tag, so the labels keep their position relative to the element.
        /// </summary>
        public static void elementMove(this Element ele, Point3d pntDistance, bool withTags = false)
        {
            var trans = zenridex.ComApp.Transform3dFromXYZ(pntDistance.X, pntDistance.Y, pntDistance.Z);
            ele.Transform(trans);
            ele.Rewrite();

            if (withTags)
            {
                var tvis = false;
                foreach (TagElement tag in ele.GetTags())
                {
                    // The hidden flag is read before the transform and written back after it, so
                    // each tag ends up as visible or hidden as it was before the move.
                    tvis = tag.IsHidden;
                    tag.Transform(trans);
                    tag.IsHidden = tvis;
                    tag.Rewrite();
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the names in the order the design file's Models collection enumerates them, and
        /// an empty array when it yields no models.
        /// </summary>
        public static string[] GetModelNamesFromActiveDgn()
        {
            var modelnames = new System.Collections.Generic.List<string>();
            foreach (ModelReference md in peldabex.Active.DesignFile.Models)
            {
                modelnames.Add(md.Name);
            }
            return modelnames.ToArray();
        }

        /// <summary>
        /// set FilterIndex to dialog. If DefaultExt is not found to Filter, then does nothing
        /// </summary>
        /// <param name="dialog"></param>
        public static void UseDefaultExtAsFilterIndex(System.Windows.Forms.FileDialog dialog)
        {
            // With no default extension there is nothing to compare against, so FilterIndex is
            // left unchanged.
            if (dialog.DefaultExt == "")
                return;

            string DefaultExt = "*." + dialog.DefaultExt;
            // Patterns sit at the odd positions of the split filter. For "Text|*.txt|All|*.*" and
            // DefaultExt "txt", the match is at i = 1, so FilterIndex becomes 1; "*.*" at i = 3
            // would give 2. Only an exact match counts, so a pattern such as "*.txt;*.csv" is not
            // found.
            string[] filters = dialog.Filter.Split('|');

            for (int i = 1; i < filters.Length; i += 2)
            {
                if (filters[i] == DefaultExt)
                {
                    dialog.FilterIndex = 1 + ((i - 1) / 2);
                    return;
                }
            }
        }
        #region Get Element specials

        /// <summary>
        /// getting an elemenet name like element propertie
        /// cokaRuhm
        /// cokaRmSensor
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>


        public static string Element_Cellname(Element element)
        {
            // Only normal and shared cells have a name; every other element type gives an empty
            // string rather than null.
            if (element.Type == MsdElementType.msdElementTypeCellHeader)
                return element.AsCellElement().Name;
            if (element.Type == MsdElementType.msdElementTypeSharedCell)
                return element.AsSharedCellElement().Name;
            return "";

        }

        /// <summary>
        /// Text elements give their text and tags give their value as a string; any other type
        /// gives an empty string.
        /// </summary>
        public static string Element_Text(Element element)
        {
            if (element.Type == MsdElementType.msdElementTypeText)
                return element.AsTextElement().Text;
            if (element.Type == MsdElementType.msdElementTypeTag)
                return element.AsTagElement().Value.ToString();
            return "";

        }

        #endregion Get Element specials

        /// <summary>
        /// Returns false and leaves the active model unchanged when no model has this name.
        /// </summary>
        public static bool Model_Open(this string modelName)
        {

            if (peldabex.Active.DesignFile.ModelExist(modelName))
            {
                peldabex.Active.DesignFile.GetModelReference(modelName).Activate();
                return true;

            }
            return false;
        }

        /// <summary>
        /// For each named group that contains the element, this scans the control elements of the
        /// element's model and returns the members of the first named group whose name equals
        /// NGname (case-sensitive). It returns null when the element is in no named group or no
        /// group of that name is found.
        /// </summary>
        public static ElementEnumerator elementGetElementEnumNamedGroupEles(Element element, string NGname)
        {
            foreach (NamedGroupElement ng in element.GetContainingNamedGroups())
            {
                ElementScanCriteria oElemScan = new ElementScanCriteriaClass();
                ElementEnumerator elementEnm = null;
                elementEnm = element.ModelReference.ControlElementCache.Scan(oElemScan);
                while (elementEnm.MoveNext())
                {
                    if (elementEnm.Current.IsNamedGroupElement())
                    {
                        if (elementEnm.Current.AsNamedGroupElement().Name == NGname)
                            return elementEnm.Current.AsNamedGroupElement().GetElements(true, MsdMemberTraverseType.MemberChain, false);
                    }
                }
            }
            return null;
        }
    }
}
