/*
 * Extension methods that narrow a general DgnPlatformNET Element to one specific element class.
 * Each checks ElementType against a single MSElementType value and returns the element cast to
 * that class on a match, or null otherwise. The methods do not call each other, so callers pick
 * one and test the result for null. The two cell-header variants also filter on the element's
 * upper-cased TypeName, which makes them narrower than a plain type check.
 */
using System;

using Bentley.Interop.MicroStationDGN;

using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;

public static partial class peldabex
{
    /// <summary>
    /// Castet ein Element zu einem Zellenelement, wenn es eine Zelle ist
    /// </summary>
    //--------------------------------------------------------------------------------------
    public static Bentley.DgnPlatformNET.Elements.CellHeaderElement AsCellElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // The result is non-null only for a cell header whose TypeName, upper-cased, is exactly
        // ZELLE; any other cell header also yields null, unlike AsCellHeaderElement.
        if (element.ElementType == MSElementType.CellHeader)
        {
            if (element.TypeName.ToUpper() == "ZELLE")
                return (Bentley.DgnPlatformNET.Elements.CellHeaderElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.ArcElement AsArcElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // An arc element type gives an ArcElement cast; every other type returns null.
        if (element.ElementType == MSElementType.Arc)
        {
            return (Bentley.DgnPlatformNET.Elements.ArcElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.BSplineCurveElement AsBSplineCurveElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the BsplineCurve element type is cast; other types return null.
        if (element.ElementType == MSElementType.BsplineCurve)
        {
            return (Bentley.DgnPlatformNET.Elements.BSplineCurveElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.BSplineSurfaceElement AsBSplineSurfaceElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the BsplineSurface element type is cast; other types return null.
        if (element.ElementType == MSElementType.BsplineSurface)
        {
            return (Bentley.DgnPlatformNET.Elements.BSplineSurfaceElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.CellHeaderElement AsCellHeaderElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // The type-name filter runs before the type test, so an element named ASSOZIATIVER BEREICH
        // returns null even when it is a cell header.
        if (element.TypeName.ToUpper() == "ASSOZIATIVER BEREICH")
        {
            return null;
        }
        // Past the name filter, any cell header is accepted whatever its TypeName, which
        // AsCellElement would reject unless it is ZELLE.
        if (element.ElementType == MSElementType.CellHeader)
        {
            return (Bentley.DgnPlatformNET.Elements.CellHeaderElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.ComplexShapeElement AsComplexShapeElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the ComplexShape element type is cast; other types return null.
        if (element.ElementType == MSElementType.ComplexShape)
        {
            return (Bentley.DgnPlatformNET.Elements.ComplexShapeElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.ComplexStringElement AsComplexStringElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the ComplexString element type is cast; other types return null.
        if (element.ElementType == MSElementType.ComplexString)
        {
            return (Bentley.DgnPlatformNET.Elements.ComplexStringElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.ConeElement AsConeElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Cone element type is cast; other types return null.
        if (element.ElementType == MSElementType.Cone)
        {
            return (Bentley.DgnPlatformNET.Elements.ConeElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.CurveElement AsCurveElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Curve element type is cast; other types return null.
        if (element.ElementType == MSElementType.Curve)
        {
            return (Bentley.DgnPlatformNET.Elements.CurveElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.DgnStoreHdrElement AsDgnStoreHdrElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the DgnStoreHdr element type is cast; other types return null.
        if (element.ElementType == MSElementType.DgnStoreHdr)
        {
            return (Bentley.DgnPlatformNET.Elements.DgnStoreHdrElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.DimensionElement AsDimensionElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Dimension element type is cast; other types return null.
        if (element.ElementType == MSElementType.Dimension)
        {
            return (Bentley.DgnPlatformNET.Elements.DimensionElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.EllipseElement AsEllipseElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Ellipse element type is cast; other types return null.
        if (element.ElementType == MSElementType.Ellipse)
        {
            return (Bentley.DgnPlatformNET.Elements.EllipseElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.LineElement AsLineElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Line element type is cast; a line string has its own type and returns null
        // here.
        if (element.ElementType == MSElementType.Line)
        {
            return (Bentley.DgnPlatformNET.Elements.LineElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.LineStringElement AsLineStringElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the LineString element type is cast; a single line returns null here.
        if (element.ElementType == MSElementType.LineString)
        {
            return (Bentley.DgnPlatformNET.Elements.LineStringElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.MultilineElement AsMultilineElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the MultiLine element type is cast; other types return null.
        if (element.ElementType == MSElementType.MultiLine)
        {
            return (Bentley.DgnPlatformNET.Elements.MultilineElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.ShapeElement AsShapeElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Shape element type is cast; a complex shape returns null here.
        if (element.ElementType == MSElementType.Shape)
        {
            return (Bentley.DgnPlatformNET.Elements.ShapeElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.SharedCellElement AsSharedCellElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the SharedCell element type is cast; a normal cell header returns null here.
        if (element.ElementType == MSElementType.SharedCell)
        {
            return (Bentley.DgnPlatformNET.Elements.SharedCellElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.SolidElement AsSolidElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Solid element type is cast; other types return null.
        if (element.ElementType == MSElementType.Solid)
        {
            return (Bentley.DgnPlatformNET.Elements.SolidElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.SurfaceElement AsSurfaceElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Surface element type is cast; other types return null.
        if (element.ElementType == MSElementType.Surface)
        {
            return (Bentley.DgnPlatformNET.Elements.SurfaceElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.TagElement AsTagElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // The Attribute element type is the one mapped to TagElement; other types return null.
        if (element.ElementType == MSElementType.Attribute)
        {
            return (Bentley.DgnPlatformNET.Elements.TagElement)element;
        }
        return null;
    }

    //--------------------------------------------------------------------------------------

    public static Bentley.DgnPlatformNET.Elements.TextElement AsTextElement(this Bentley.DgnPlatformNET.Elements.Element element)
    {
        // Only the Text element type is cast; other types return null.
        if (element.ElementType == MSElementType.Text)
        {
            return (Bentley.DgnPlatformNET.Elements.TextElement)element;
        }
        return null;
    }
}
