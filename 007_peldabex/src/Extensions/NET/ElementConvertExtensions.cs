/*
 * Narrows a DgnPlatformNET element to a specific element class, returning null when the element is
 * not of that class. Most methods use an as-cast followed by a null test. These accept subclasses
 * of the target type and also return null for a null element. The arc and surface versions decide
 * by the element's ElementType instead and then cast explicitly. Because they read a property of
 * the element first, they need a non-null argument.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;

using Element = Bentley.DgnPlatformNET.Elements.Element;

namespace peldabex.Extensions.NET
{
    public static class ElementConvertExtensions
    {
        /// <summary>
        /// The returned object is the argument itself, only typed as CellHeaderElement, so changes
        /// made through it affect the same element.
        /// </summary>
        public static CellHeaderElement AsCellElement(this Element element)
        {
            // The 'is var' pattern always matches, even null, so the following null test is what
            // rejects elements of other types.
            if (element as CellHeaderElement is var asCell
                && asCell != null)
                return asCell;

            return null;
        }

        /// <summary>
        /// Returns the element only when its runtime type is AssocRegionCellHeaderElement or
        /// derives from it.
        /// </summary>
        public static AssocRegionCellHeaderElement AsAssocRegion(this Element element)
        {
            if (element as AssocRegionCellHeaderElement is var asRegion
                && asRegion != null)
                return asRegion;

            return null;
        }

        /// <summary>
        /// A GroupedHoleElement argument comes back unchanged; any other class, or null, gives
        /// null.
        /// </summary>
        public static GroupedHoleElement AsGroupedHoleElement(this Element element)
        {
            if (element as GroupedHoleElement is var asGroupHole
                && asGroupHole != null)
                return asGroupHole;

            return null;
        }

        /// <summary>
        /// Decided by type code: an element whose ElementType is Arc is returned cast to
        /// ArcElement, and any other code gives null.
        /// </summary>
        public static ArcElement AsArcElement(this Element element)
        {
            if (element.ElementType == MSElementType.Arc)
                return (ArcElement)element;

            return null;
        }

        /// <summary>
        /// A null result means the element is not a BSplineCurveElement, or was null.
        /// </summary>
        public static BSplineCurveElement AsBSplineCurveElement(this Element element)
        {
            if (element as BSplineCurveElement is var asBSplineCurve
                && asBSplineCurve != null)
                return asBSplineCurve;

            return null;
        }

        public static BSplineSurfaceElement AsBSplineSurfaceElement(this Element element)
        {
            if (element as BSplineSurfaceElement is var asBSplineSurface
                && asBSplineSurface != null)
                return asBSplineSurface;

            return null;
        }

        public static ComplexShapeElement AsComplexShapeElement(this Element element)
        {
            if (element as ComplexShapeElement is var asComplexShape
                && asComplexShape != null)
                return asComplexShape;

            return null;
        }

        public static ComplexStringElement AsComplexStringElement(this Element element)
        {
            if (element as ComplexStringElement is var asComplexString
                && asComplexString != null)
                return asComplexString;

            return null;
        }

        public static ConeElement AsConeElement(this Element element)
        {
            if (element as ConeElement is var asCone
                && asCone != null)
                return asCone;

            return null;
        }

        /// <summary>
        /// Because the test is an as-cast, this also matches any subclass of CurveElement.
        /// </summary>
        public static CurveElement AsCurveElement(this Element element)
        {
            if (element as CurveElement is var asCurve
                && asCurve != null)
                return asCurve;

            return null;
        }

        public static DgnStoreHdrElement AsDgnStoreHdrElement(this Element element)
        {
            if (element as DgnStoreHdrElement is var asDgnStoreHdr
                && asDgnStoreHdr != null)
                return asDgnStoreHdr;

            return null;
        }

        /// <summary>
        /// A null result means the element is not a DimensionElement, or was null.
        /// </summary>
        public static DimensionElement AsDimensionElement(this Element element)
        {
            if (element as DimensionElement is var asDim
                && asDim != null)
                return asDim;

            return null;
        }

        public static EllipseElement AsEllipseElement(this Element element)
        {
            if (element as EllipseElement is var asEllipse
                && asEllipse != null)
                return asEllipse;

            return null;
        }

        public static LineElement AsLineElement(this Element element)
        {
            if (element as LineElement is var asLine
                && asLine != null)
                return asLine;

            return null;
        }

        public static LineStringElement AsLineStringElement(this Element element)
        {
            if (element as LineStringElement is var asLinestring
                && asLinestring != null)
                return asLinestring;

            return null;
        }

        public static MultilineElement AsMultilineElement(this Element element)
        {
            if (element as MultilineElement is var asMultiline
                && asMultiline != null)
                return asMultiline;

            return null;
        }

        public static ShapeElement AsShapeElement(this Element element)
        {
            if (element as ShapeElement is var asShape
                && asShape != null)
                return asShape;

            return null;
        }

        /// <summary>
        /// A SharedCellElement argument is returned as the same object; anything else gives null.
        /// </summary>
        public static SharedCellElement AsSharedCellElement(this Element element)
        {
            if (element as SharedCellElement is var asSharedCell
                && asSharedCell != null)
                return asSharedCell;

            return null;
        }

        public static SolidElement AsSolidElement(this Element element)
        {
            if (element as SolidElement is var asSolid
                && asSolid != null)
                return asSolid;

            return null;
        }

        /// <summary>
        /// Like AsArcElement, this is decided by the Surface type code and an explicit cast.
        /// </summary>
        public static SurfaceElement AsSurfaceElement(this Element element)
        {
            if (element.ElementType == MSElementType.Surface)
                return (SurfaceElement)element;

            return null;
        }

        public static TagElement AsTagElement(this Element element)
        {
            if (element as TagElement is var asTag
                && asTag != null)
                return asTag;

            return null;
        }

        /// <summary>
        /// The result is non-null only when the element is a TextElement or derives from it.
        /// </summary>
        public static TextElement AsTextElement(this Element element)
        {
            if (element as TextElement is var asText
                && asText != null)
                return asText;

            return null;
        }

        public static TextNodeElement AsTextNodeElement(this Element element)
        {
            if (element as TextNodeElement is var asTextNode
                && asTextNode != null)
                return asTextNode;

            return null;
        }

        /// <summary>
        /// Returns null for anything that is not a TextTableElement, including null.
        /// </summary>
        public static TextTableElement AsTextTableElement(this Element element)
        {
            if (element as TextTableElement is var asTextTable
                && asTextTable != null)
                return asTextTable;

            return null;
        }
    }
}
