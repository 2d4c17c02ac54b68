using Bentley.Interop.MicroStationDGN;
using System;
using System.Linq;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// This class contains methods relating to ModelReference objects.  
    /// You can simply call the methods from the ModelReference object directly.
    /// </summary>
    public static partial class ModelReferenceExtensions
    {
        /// <summary>
        /// Gets the elements for a given model.
        /// </summary>
        /// <param name="type">The type associated with the elements.  If null, all elements are returned.</param>
        /// <param name="excludeNonGraphical">Do not select non-graphical elements if true</param>
        public static Element[] GetElements(this ModelReference model, MsdElementType? type = null, bool excludeNonGraphical = true)
        {
            // A null model falls back to the active model, so callers can pass null to scan
            // whatever is open.
            if (model == null)
            {
                model = Active.ModelReference;
            }

            ElementScanCriteria scanCriteria = new ElementScanCriteriaClass();

            if (excludeNonGraphical)
            {
                // Non-graphical elements are excluded by default; pass false to include them in
                // the scan.
                scanCriteria.ExcludeNonGraphical();
            }

            if (type != null)
            {
                // All types are excluded first so that only the one requested type passes the
                // filter; otherwise IncludeType would add to a set that already holds every type.
                scanCriteria.ExcludeAllTypes();
                scanCriteria.IncludeType((MsdElementType)type);
            }

            ElementEnumerator enumerator = model.Scan(scanCriteria);

            // An empty model or a type with no matches gives an empty array.
            return enumerator.BuildArrayFromContents();
        }

        /// <summary>
        /// Gets an element by it's id, returning null if it doesn't exist.
        /// </summary>
        public static Element TryGetElementById64(this ModelReference model, long id)
        {
            // A null model falls back to the active model, as in GetElements.
            if (model == null)
            {
                model = Active.ModelReference;
            }

            // Any exception from the lookup, such as an unknown id, becomes null, so an error and
            // a missing element look the same to the caller.
            try
            {
                return model.GetElementByID64(id);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Determines if an element exists in the design file
        /// </summary>
        public static bool ElementExists(this ModelReference model, long id)
        {
            return TryGetElementById64(model, id) != null;
        }

        /// <summary>
        /// Determines if an element exists in the design file
        /// </summary>
        public static bool ElementExists(this ModelReference model, Element element)
        {
            // Only the element's ID64 is checked, so an element from another file that has the
            // same id also counts as present.
            return TryGetElementById64(model, element.ID64) != null;
        }

        /// <summary>
        /// Gets the index of a model in the Models collection
        /// </summary>
        public static int GetModelIndex(this ModelReference modelReference)
        {
            // The collection is read through the design file each time, and the match is by
            // reference equality against each entry.
            for (int i = 0; i < modelReference.DesignFile.Models.Count; i++)
            {
                if (modelReference == modelReference.DesignFile.Models[i])
                    return i;
            }

            // -1 means the reference was not found among its own design file's models.
            return -1;
        }

        /// <summary>
        /// Gets the global origin (via reference attachment) of a given model in master units.
        /// </summary>
        public static Point3d GetGlobalOrigin(this ModelReference modelReference)
        {
            // GlobalOrigin is in UORs and is divided by this model's UORs per master unit.
            return modelReference.GlobalOrigin.ToMasterUnit(modelReference);
        }

        /// <summary>
        /// Moves all the contents of a sheet model a given amount
        /// </summary>
        public static bool MoveSheetDefinition(this ModelReference modelReference, Point3d moveOffset)
        {
            // Models that are not sheets are left untouched and report false.
            if (modelReference.Type != MsdModelType.Sheet)
            {
                return false;
            }

            // Only X and Y are passed on; the Z offset is dropped.
            Point2d p;
            p.X = moveOffset.X;
            p.Y = moveOffset.Y;

            return MoveSheetDefinition(modelReference, p);
        }

        /// <summary>
        /// Gets the last valid graphical element from a models so element enumerator
        /// </summary>
        public static Element GetLastElement(this ModelReference modelReference)
        {
            return modelReference.GetLastValidGraphicalElement();
        }

        /// <summary>
        /// Return the GCS of the model in reference to the ActiveModelReference
        /// </summary>
        public static GeographicCoordinateSystem GetGeocoordinateSystem(this ModelReference modelReference, bool primary = true)
        {
            return modelReference.GetGCS(primary);
        }
    }
}
