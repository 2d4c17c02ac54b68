/*
 * Reads properties, geometry and nearby elements from MicroStation COM Element objects through
 * extension methods. Most methods test the element kind with Type or an IsXxxElement check,
 * convert with the matching AsXxx call, and return null, NaN, 0, "" or a default struct for kinds
 * they do not handle. GetSubElements(Element) is the shared step that flattens cells, text nodes,
 * dimensions and complex elements, and many property, point and intersection methods build on it.
 * The geometry helpers that need native routines pass MdlElementDescrP(false) descriptors to
 * MdlImports and read results back through ref arguments. GetElementsAtLocation changes global
 * state: it redefines the active fence and temporarily overrides the fence settings before
 * restoring them.
 */
using Bentley.Interop.MicroStationDGN;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;
using peldabex.Utilities;
using peldabex.Utilities.COM;
using Font = Bentley.Interop.MicroStationDGN.Font;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using Vector3d = Bentley.Interop.MicroStationDGN.Vector3d;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// Holds only static extension methods and no fields; any state these methods read or change
    /// belongs to the application objects reached through Active.
    /// </summary>
    public static class ElementExtensions
    {
        /// <summary>
        /// Retrieves the dimension style for the element.
        /// </summary>
        /// <param name="element">Valid dimension element.</param>
        /// <returns>DimensionStyle if the element is a valid dimension element.</returns>
        public static DimensionStyle GetDimensionStyle(this Element element)
        {
            // Any element that is not a dimension yields null, so callers must handle a null
            // style.
            if (element.IsDimensionElement())
            {
                return element.AsDimensionElement().DimensionStyle;
            }
            return null;
        }

        /// <summary>
        /// Tries three sources in order and returns the first match: a text element's own style,
        /// the style of the first text sub-element of a text node, then the text style inside a
        /// dimension's style. Every other element yields null. The obsolete text helpers further
        /// down all build on this lookup.
        /// </summary>
        public static TextStyle GetTextStyle(this Element element)
        {
            if (element.IsTextElement())
            {
                return element.AsTextElement().TextStyle;
            }

            if (element.IsTextNodeElement())
            {
                // For a text node only the first text sub-element in enumeration order counts, so
                // a node whose lines use different styles reports the style of that first one.
                foreach (Element subElement in element.GetSubElements())
                {
                    if (subElement.IsTextElement())
                    {
                        return subElement.AsTextElement().TextStyle;
                    }
                }
            }

            if (element.IsDimensionElement())
            {
                DimensionElement dimensionElement = element.AsDimensionElement();
                // The try covers only the dimension case; an exception from DimensionStyle or its
                // TextStyle is swallowed and the method falls through to null.
                try
                {
                    return dimensionElement.DimensionStyle.TextStyle;
                }
                catch
                {
                    //ignore - no textstyle found for the dimension
                }
            }
            return null;
        }

        /// <summary>
        /// The true argument to Obsolete turns every call into a compile error. The body only
        /// formats GetTextJustification's result with cc_ToString, and the german parameter is
        /// never read.
        /// </summary>
        [Obsolete("Use GetTextJustification", true)]
        public static string GetTextJustificationName(this Element element, bool german = false)
        {
            return element.GetTextJustification().cc_ToString(true, false);
        }


        /// <summary>
        /// Nullable so that unsupported kinds give null. Plain text is matched by exact Type; text
        /// nodes use the first text sub-element; tags read their own Justification; dimensions
        /// convert the dimension style's TextJustification with AsTextJustification.
        /// </summary>
        public static MsdTextJustification? GetTextJustification(this Element element)
        {
            if (element.Type == MsdElementType.msdElementTypeText)
            {
                return element.AsTextElement().TextStyle.Justification;
            }
            if (element.IsTextNodeElement())
            {
                foreach (Element subElement in element.GetSubElements())
                {
                    if (subElement.IsTextElement())
                    {
                        return subElement.AsTextElement().TextStyle.Justification;
                    }
                }
            }
            if (element.IsTagElement())
            {
                return element.AsTagElement().Justification;
            }
            if (element.IsDimensionElement())
            {
                return element.AsDimensionElement().DimensionStyle.TextJustification
                    .AsTextJustification();
            }
            return null;
        }

        /// <summary>
        /// Builds a display string per kind. Text returns Text. A text node joins every line, each
        /// followed by '\n', so lines "A" and "B" give "A\nB\n" with a trailing newline. A tag
        /// returns Value.ToString(). A dimension joins its segment values with commas. Any other
        /// kind returns "".
        /// </summary>
        public static string GetText(this Element element)
        {
            if (element.Type == MsdElementType.msdElementTypeText)
            {
                return element.AsTextElement().Text;
            }
            if (element.Type == MsdElementType.msdElementTypeTextNode)
            {
                TextNodeElement tnElement = element.AsTextNodeElement();
                string text = "";
                // Node lines are indexed from 1 through TextLinesCount inclusive; a node with no
                // lines returns "".
                for (int i = 1; i <= tnElement.TextLinesCount; i++)
                {
                    text += tnElement.get_TextLine(i) + '\n';
                }
                return text;
            }
            if (element.Type == MsdElementType.msdElementTypeTag)
            {
                return element.AsTagElement().Value.ToString();

            }
            if (element.Type == MsdElementType.msdElementTypeDimension)
            {
                string stringValue = "";
                DimensionElement dElement = element.AsDimensionElement();
                // Segments are 1-based as well. The first value is formatted with cc_ToString and
                // the later ones with ToString after a comma, so three segments give "v1,v2,v3".
                // With zero segments the result is "".
                for (int i = 1; i <= dElement.SegmentsCount; i++)
                {
                    if (stringValue == "")
                    {
                        stringValue = dElement.get_ActualValue(i).cc_ToString();
                    }
                    else
                    {
                        stringValue += "," + dElement.get_ActualValue(i).ToString();
                    }
                }
                return stringValue;
            }
            return "";
        }

        /// <summary>
        /// The active settings' line style is the starting value, so a null or non-graphical
        /// element reports the active line style instead. If reading element.LineStyle throws, the
        /// result is "". Numbers equal to the ByLevel and ByCell constants map to localized labels.
        /// </summary>
        public static string GetLineStyleName(this Element element)
        {
            LineStyle linestyle = Active.Settings.LineStyle;
            if (element != null && element.IsGraphical)
            {
                try
                {
                    linestyle = element.LineStyle;
                }
                catch
                {
                    return "";
                }
            }
            // The number is turned into text first so it can be compared with the style name
            // below.
            string linestylename = linestyle.Number.ToString();
            if (linestyle.Number == Constants.ByLevelLineStyle)
            {
                return Localisation.BYLEVEL;
            }
            if (linestyle.Number == Constants.ByCellLineStyle)
            {
                return Localisation.BYCELL;
            }
            // Compares case-insensitively with the invariant culture. A style numbered 3 whose
            // name is "3" returns "3", while a style whose name differs from its number text
            // returns that name.
            if (string.Compare(linestylename, linestyle.Name, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                return linestyle.Name;
            }
            return linestylename;
        }

        /// <summary>
        /// Returns true for the same object reference and false when exactly one argument is null.
        /// Otherwise the elements match when their Types agree and both start points and both end
        /// points agree within 0.00001. If that forward test fails for any reason, the method falls
        /// back to a reversed test that pairs x's start with y's end and x's end with y's start;
        /// that test does not compare Type. Kinds that StartPoint does not handle give null points,
        /// so such elements never match unless they are the same reference.
        /// </summary>
        public static bool EqualGeometry(this Element x, Element y)
        {
            if (x == y)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            // Example: a line from (0,0,0) to (1,0,0) against a line from (1,0,0) to (0,0,0). The
            // forward test fails on the start points, the reversed test succeeds, and the method
            // returns true.
            if ((x.Type != y.Type) || StartPoint(x) == null || StartPoint(y) == null || !StartPoint(x).Value.IsSame(StartPoint(y).Value, 0.00001) ||
                 EndPoint(x) == null ||
                 EndPoint(y) == null || !EndPoint(x).Value.IsSame(EndPoint(y).Value, 0.00001))
            {
                return StartPoint(x) != null && EndPoint(y) != null && StartPoint(x).Value.IsSame(EndPoint(y).Value, 0.00001) &&
                       EndPoint(x) != null && StartPoint(y) != null && EndPoint(x).Value.IsSame(StartPoint(y).Value, 0.00001);
            }
            return true;
        }

        /// <summary>
        /// Handles arcs, B-spline curves, curves, lines and line strings directly, and returns null
        /// for every other kind. Lines and line strings both go through AsLineElement. A complex
        /// string delegates to the first component returned by GetSubElements, so its start point
        /// is that component's start point.
        /// </summary>
        public static Point3d? StartPoint(this Element elem)
        {
            switch (elem.Type)
            {
                case MsdElementType.msdElementTypeArc: // 16
                    return ((ChainableElement)elem.AsArcElement()).StartPoint;
                case MsdElementType.msdElementTypeBsplineCurve: //27
                    return elem.AsBsplineCurveElement().StartPoint;
                case MsdElementType.msdElementTypeComplexString: //12
                    return StartPoint(elem.GetSubElements().FirstOrDefault());
                case MsdElementType.msdElementTypeCurve:
                    return elem.AsCurveElement().StartPoint;
                case MsdElementType.msdElementTypeLine: // 3
                    return elem.AsLineElement().StartPoint;
                case MsdElementType.msdElementTypeLineString:
                    return elem.AsLineElement().StartPoint;


            }
            return null;
        }

        /// <summary>
        /// Mirrors StartPoint but reads end points, and a complex string uses the last component
        /// returned by GetSubElements.
        /// </summary>
        public static Point3d? EndPoint(this Element elem)
        {
            switch (elem.Type)
            {
                case MsdElementType.msdElementTypeArc: //16
                    return ((ChainableElement)elem.AsArcElement()).EndPoint;
                case MsdElementType.msdElementTypeBsplineCurve: //27
                    return elem.AsBsplineCurveElement().EndPoint;
                case MsdElementType.msdElementTypeComplexString: //12
                    return EndPoint(elem.GetSubElements().LastOrDefault());
                case MsdElementType.msdElementTypeCurve:
                    return elem.AsCurveElement().EndPoint;
                case MsdElementType.msdElementTypeLine: // 3
                    return elem.AsLineElement().EndPoint;
                case MsdElementType.msdElementTypeLineString:
                    return elem.AsLineElement().EndPoint;
            }
            return null;
        }

        /// <summary>
        /// Differs from StartPoint in several cases. Ellipses give their center. Lines and line
        /// strings give Origin rather than StartPoint. Cells, shared cells, text, text nodes and
        /// tags give their Origin. Arcs, B-splines, curves and complex strings still give their
        /// start point, and all other kinds give null.
        /// </summary>
        public static Point3d? GetOrigin(this Element element)
        {
            switch (element.Type)
            {
                case MsdElementType.msdElementTypeEllipse: //15
                    return ((EllipticalElement)element.AsEllipseElement()).CenterPoint;
                case MsdElementType.msdElementTypeArc: //16
                    return ((ChainableElement)element.AsArcElement()).StartPoint;
                case MsdElementType.msdElementTypeBsplineCurve: //27
                    return element.AsBsplineCurveElement().StartPoint;
                case MsdElementType.msdElementTypeComplexString: //12
                    return StartPoint(element.GetSubElements().FirstOrDefault());
                case MsdElementType.msdElementTypeCurve:
                    return element.AsCurveElement().StartPoint;
                case MsdElementType.msdElementTypeLine: // 3
                    return element.AsLineElement().Origin;
                case MsdElementType.msdElementTypeLineString:
                    return element.AsLineElement().Origin;

                case MsdElementType.msdElementTypeCellHeader: //2 Cellheader
                    return element.AsCellElement().Origin;
                case MsdElementType.msdElementTypeSharedCell:
                    return element.AsSharedCellElement().Origin;

                case MsdElementType.msdElementTypeText: //17
                    return element.AsTextElement().Origin;
                case MsdElementType.msdElementTypeTextNode: //7
                    return element.AsTextNodeElement().Origin;
                case MsdElementType.msdElementTypeTag:
                    return element.AsTagElement().Origin;
            }
            return null;
        }

        /// <summary>
        /// Uses default(DateTime) as a sentinel both for non-graphical elements and for elements
        /// whose ID64 is 0, so callers must compare against default rather than expect a real
        /// timestamp.
        /// </summary>
        public static DateTime GetDateLastModified(this Element element)
        {
            if (!element.IsGraphical)
            {
                return new DateTime();
            }
            if (element.ID64 == 0)
            {
                return new DateTime();
            }
            return element.DateLastModified;
        }

        /// <summary>
        /// DrawToEnhancedMetafile returns a native handle that is wrapped in an IntPtr. Passing
        /// true to the Metafile constructor makes the metafile delete that handle when it is
        /// disposed, so the caller owns the returned Image and should dispose it.
        /// </summary>
        public static Image GetPictureAsImage(this Element element, int width, int height, bool drawBackGround)
        {
            return new Metafile(new IntPtr(element.DrawToEnhancedMetafile(width, height, drawBackGround)), true);
        }

        /// <summary>
        /// Wraps the single element in a list so that the list overload does all the work.
        /// </summary>
        public static List<Point3d> GetPoints(this Element element, bool recursive = true)
        {
            return GetPoints(new List<Element>() { element }, recursive);
        }

        /// <summary>
        /// Each element adds the characteristic points of every test it passes: origins, centers,
        /// end points, dimension points or vertices. The tests are independent ifs rather than
        /// else-ifs, so an element that matches several tests contributes points from each one.
        /// When recursive is true, complex elements also contribute the points of their
        /// sub-elements, collected through this same method.
        /// </summary>
        public static List<Point3d> GetPoints(this List<Element> elements, bool recursive = true)
        {
            List<Point3d> points = new List<Point3d>();
            foreach (var element in elements)
            {
                // When recursive is false, a complex element contributes only the points from
                // whichever tests below it matches itself.
                if (element.IsComplexElement() & recursive)
                {
                    points.AddRange(GetPoints(element.GetSubElements().ToList(), true));
                }
                if (element.IsTextElement())
                {
                    points.Add(element.AsTextElement().Origin);
                }
                if (element.IsTextNodeElement())
                {
                    points.Add(element.AsTextNodeElement().Origin);
                }
                if (element.IsCellElement())
                {
                    points.Add(element.AsCellElement().Origin);
                }
                if (element.IsSharedCellElement())
                {
                    points.Add(element.AsSharedCellElement().Origin);
                }
                if (element.IsEllipseElement())
                {
                    points.Add(((EllipticalElement)element.AsEllipseElement()).CenterPoint);
                }
                if (element.IsArcElement())
                {
                    points.Add(((ChainableElement)element.AsArcElement()).StartPoint);
                    points.Add(((ChainableElement)element.AsArcElement()).EndPoint);
                }
                // Angle-size dimensions contribute points 2 and 3, and every other dimension type
                // contributes points 1 and 2.
                if (element.IsDimensionElement())
                {
                    if (element.AsDimensionElement().DimensionType == MsdDimType.msdDimTypeAngleSize)
                    {
                        points.Add(element.AsDimensionElement().get_Point(2));
                        points.Add(element.AsDimensionElement().get_Point(3));
                    }
                    else
                    {
                        points.Add(element.AsDimensionElement().get_Point(1));
                        points.Add(element.AsDimensionElement().get_Point(2));
                    }
                }
                if (element.IsTagElement())
                {
                    points.Add(element.AsTagElement().Origin);
                }
                if (element.IsLineElement())
                {
                    points.Add(element.AsLineElement().StartPoint);
                    points.Add(element.AsLineElement().EndPoint);
                }
                // Multilines and shapes add all of their vertices; the other kinds above add only
                // one or two points each.
                if (element.IsMultiLineElement())
                {
                    foreach (Point3d point in element.AsMultiLineElement().AsVertexList().GetVertices())
                    {
                        points.Add(point);
                    }
                }
                if (element.IsShapeElement())
                {
                    foreach (Point3d point in element.AsShapeElement().GetVertices())
                    {
                        points.Add(point);
                    }
                }
            }
            // Repeated points are filtered once at the end, across all elements together, rather
            // than per element.
            points = PointExtensions.DistinctPoint(points);
            return points;
        }

        /// <summary>
        /// Arcs, B-splines, curves, lines and line strings are reversed in place, and the same
        /// element is returned. A complex string is rebuilt as a new element from its reversed
        /// components, joined with tolerance 0.1. If that rebuild throws, the original element is
        /// returned unchanged. All other kinds are returned untouched.
        /// </summary>
        public static Element Reverse(this Element elem)
        {
            switch (elem.Type)
            {
                case MsdElementType.msdElementTypeArc: //16
                    elem.AsArcElement().Reverse();
                    break;
                case MsdElementType.msdElementTypeBsplineCurve: //27
                    elem.AsBsplineCurveElement().Reverse();
                    break;
                case MsdElementType.msdElementTypeComplexString: //12
                    Element[] subelements = elem.AsComplexStringElement().GetSubElements().BuildArrayFromContents();
                    ChainableElement[] subelements2 = new ChainableElement[subelements.Length];
                    for(int i = 0; i < subelements.Length; i++)
                    {
                        // Component i goes to slot Length-1-i. With components A, B, C the new
                        // array is C', B', A', where ' marks a reversed component, so the new
                        // chain runs from the old end to the old start.
                        subelements2[subelements.Length - 1 - i] = subelements[i].Reverse().AsChainableElement();
                    }
                    try
                    {
                        elem = Active.Application.CreateComplexStringElement2(ref subelements2, 0.1);
                    }
                    catch
                    {

                    }
                    break;
                case MsdElementType.msdElementTypeCurve:
                    elem.AsCurveElement().Reverse();
                    break;
                case MsdElementType.msdElementTypeLine: // 3
                    elem.AsLineElement().Reverse();
                    break;
                case MsdElementType.msdElementTypeLineString:
                    elem.AsLineElement().Reverse();
                    break;
            }
            return elem;
        }

        /// <summary>
        /// This is a plain static method, not an extension. It passes both element descriptors and
        /// a precision of 0.10 to mdlMinDist_betweenElms. The returned distance is whatever the
        /// native call writes, starting from double.MaxValue, and the out points are the values
        /// that call leaves in them.
        /// </summary>
        public static double GetClosestPoints(Element elemA, Element elemB, out Point3d PointOnA, out Point3d PointOnB)
        {
            double precision = 0.10;
            PointOnA = new Point3d(); PointOnB = new Point3d();
            double distance = double.MaxValue;

            MdlImports.mdlMinDist_betweenElms(ref PointOnA, ref PointOnB, ref distance,
                elemA.MdlElementDescrP(false),
                elemB.MdlElementDescrP(false),
                ref PointOnA, precision);
            return distance;
        }

        /// <summary>
        /// Gives the distance along the element to the given point for the same six curve kinds
        /// used by StartPoint, and NaN for every other kind. Point3d is a struct, so the ref calls
        /// act on the parameter copy and never change the caller's point.
        /// </summary>
        public static double DistanceAtPoint(this Element elem, Point3d point3d)
        {
            switch (elem.Type)
            {
                case MsdElementType.msdElementTypeArc:
                    ArcElement arce = elem.AsArcElement();
                    return arce.DistanceAtPoint(ref point3d);

                case MsdElementType.msdElementTypeBsplineCurve:
                    BsplineCurveElement bs = elem.AsBsplineCurveElement();
                    return bs.DistanceAtPoint(ref point3d);

                case MsdElementType.msdElementTypeComplexString:
                    ComplexStringElement csl = elem.AsComplexStringElement();
                    return csl.DistanceAtPoint(ref point3d);

                case MsdElementType.msdElementTypeCurve:
                    CurveElement cure = elem.AsCurveElement();
                    return cure.DistanceAtPoint(ref point3d);

                case MsdElementType.msdElementTypeLine:
                    LineElement le = elem.AsLineElement();
                    return le.DistanceAtPoint(ref point3d);

                case MsdElementType.msdElementTypeLineString:
                    LineElement lse = elem.AsLineElement();
                    return lse.DistanceAtPoint(ref point3d);
            }
            return double.NaN;
        }
        /// <summary>
        /// Covers the same six curve kinds as DistanceAtPoint and returns NaN for every other kind,
        /// so callers can tell an unsupported element from a zero length.
        /// </summary>
        public static double Length(this Element elem)
        {
            switch (elem.Type)
            {

                case MsdElementType.msdElementTypeArc:
                    var arc = elem.AsArcElement();
                    return arc.Length;

                case MsdElementType.msdElementTypeBsplineCurve:
                    var spline = elem.AsBsplineCurveElement();
                    return spline.Length;

                case MsdElementType.msdElementTypeComplexString:
                    var cps = elem.AsComplexStringElement();
                    return cps.Length;

                case MsdElementType.msdElementTypeCurve:
                    var cure = elem.AsCurveElement();
                    return cure.Length;

                case MsdElementType.msdElementTypeLine:
                    var le = elem.AsLineElement();
                    return le.Length;

                case MsdElementType.msdElementTypeLineString:
                    var lse = elem.AsLineElement();
                    return lse.Length;
            }
            return double.NaN;
        }

        /// <summary>
        /// Renders the same enhanced metafile as GetPictureAsImage and then copies it into a new
        /// Bitmap, which the caller owns.
        /// </summary>
        public static Bitmap GetBitmap(this Element element, int width, int height, bool drawBackGround)
        {
            return new Bitmap(new Metafile(new IntPtr(element.DrawToEnhancedMetafile(width, height, drawBackGround)), true));
        }

        /// <summary>
        /// Calls mdlElmdscr_distanceAtPoint with tolerance 0.1 to get the distance along the
        /// element, the point on the element nearest the input point, and the tangent there. A
        /// nonzero status returns null, leaving distance at 0, pointOnElement as a zero point and
        /// tangentLineElement null. On success the tangent line runs from pointOnElement to
        /// pointOnElement plus tangent and is handed back through the out parameter. The returned
        /// line of length orthoLineLength starts at pointOnElement and points toward the tangent
        /// end after it is rotated 90 degrees about Z.
        /// </summary>
        public static LineElement GetOrthoLineAtLineElementPoint(this Element element, Point3d point, double orthoLineLength, out Point3d pointOnElement, out double distance, out LineElement tangentLineElement)
        {

            distance = 0;
            Point3d pointOnCurve = new Point3d(); Point3d tangent = new Point3d();
            pointOnElement = new Point3d();
            tangentLineElement = null; // tangent line at cross point element
            if (MdlImports.mdlElmdscr_distanceAtPoint(ref distance, ref pointOnCurve, ref tangent, element.MdlElementDescrP(false), ref point, 0.1) != 0)
            {
                return null;
            }
            pointOnElement = pointOnCurve;

            // Example: with a tangent of (1,0,0) at (5,5,0), pointTangent is (6,5,0). Rotating it
            // 90 degrees about Z around (5,5,0) puts it on the line x = 5, perpendicular to the
            // tangent.
            var pointTangent = Active.Application.Point3dAdd(pointOnElement, tangent);
            tangentLineElement = Active.Application.CreateLineElement2(null, pointOnElement,
                pointTangent);
            return LineHelper.GetLineElement(pointOnElement, 
                PointExtensions.RotateAboutZ(pointTangent, MathUtilities.cc_Deg2Rad(90), pointOnElement), orthoLineLength);
        }

        /// <summary>
        /// Finds B, the point on the element nearest p, together with its distance along the
        /// element. It then finds A and C at one unit before and one unit after that distance, and
        /// passes the three points to PointExtensions.GetRadiusFrom3Points. A nonzero status from
        /// any of the three native calls returns NaN. All three calls use tolerance 0.0001.
        /// </summary>
        public static double RadiusAtPoint(this Element element, Point3d p)
        {
            // This is the step taken along the element on each side of B, in the element's
            // distance units.
            double distanceAtPoints = 1;
            double distanceAtPoint = 0;

            Point3d tangent = new Point3d();
            Point3d B = new Point3d();
            if (MdlImports.mdlElmdscr_distanceAtPoint(ref distanceAtPoint, ref B, ref tangent, element.MdlElementDescrP(false), ref p, 0.0001) != 0)
            {
                return double.NaN;
            }
            Point3d A = new Point3d();
            // The tangent variable is reused as an output here and in the next call; only the
            // points A and C are used afterwards.
            if (MdlImports.mdlElmdscr_pointAtDistance(ref A, ref tangent, distanceAtPoint - distanceAtPoints, element.MdlElementDescrP(false), 0.0001) != 0)
            {
                return double.NaN;
            }
            Point3d C = new Point3d();
            if (MdlImports.mdlElmdscr_pointAtDistance(ref C, ref tangent, distanceAtPoint + distanceAtPoints, element.MdlElementDescrP(false), 0.0001) != 0)
            {
                return double.NaN;
            }
            double Radius = PointExtensions.GetRadiusFrom3Points(A,B,C);
            return Radius;
        }

        /// <summary>
        /// Returns an empty array when no fence is defined. Otherwise it returns the fence
        /// contents, with includeLockedElements passed straight through as the second argument.
        /// </summary>
        public static Element[] GetFenceElements(bool includeLockedElements)
        {
            if (Active.Application.ActiveDesignFile.Fence.IsDefined == false)
            {
                return new Element[0];
            }
            return Active.DesignFile.Fence.GetContents(false, includeLockedElements).BuildArrayFromContents();
        }

        /// <summary>
        /// Collects the elements that lie inside or overlap a square of half-width distance around
        /// p in XY. The current clip, overlap and void fence settings are saved, then set to no
        /// clip, overlap on and void off. A fence is defined from the four corners in the last
        /// view, its contents are read including locked elements, the fence is undefined and the
        /// settings are restored. Any fence the user had defined is replaced.
        /// </summary>
        public static Element[] GetElementsAtLocation(this Point3d p,
                                                        double distance)
        {
            Element[] elems = new Element[0];
            bool fenceClip = Active.Application.ActiveSettings.FenceClip;
            bool fenceOverlap = Active.Application.ActiveSettings.FenceOverlap;
            bool fenceVoid = Active.Application.ActiveSettings.FenceVoid;
            Active.Application.ActiveSettings.FenceClip = false;
            Active.Application.ActiveSettings.FenceOverlap = true;
            Active.Application.ActiveSettings.FenceVoid = false;
            Point3d[] fencePoints = new Point3d[4];
            // Example: p = (10,10,0) with distance 2 gives the corners (12,12), (8,12), (8,8) and
            // (12,8), all at p's Z.
            fencePoints[0] = p.Add(BentleyHelper.GetPoint3d(distance, distance, 0));
            fencePoints[1] = p.Add(BentleyHelper.GetPoint3d(-distance, distance, 0));
            fencePoints[2] = p.Add(BentleyHelper.GetPoint3d(-distance, -distance, 0));
            fencePoints[3] = p.Add(BentleyHelper.GetPoint3d(distance, -distance, 0));
            Active.Application.ActiveDesignFile.Fence.DefineFromModelPoints(Active.Application.CommandState.LastView(), fencePoints);
            // If the fence could not be defined, the saved settings are restored before returning
            // the empty array, so both exits leave the settings as they were found.
            if (Active.Application.ActiveDesignFile.Fence.IsDefined == false)
            {
                Active.Application.ActiveSettings.FenceClip = fenceClip;
                Active.Application.ActiveSettings.FenceOverlap = fenceOverlap;
                Active.Application.ActiveSettings.FenceVoid = fenceVoid;
                return elems;
            }
            elems = Active.Application.ActiveDesignFile.Fence.GetContents(false, true).BuildArrayFromContents();
            Active.Application.ActiveDesignFile.Fence.Undefine();
            Active.Application.ActiveSettings.FenceClip = fenceClip;
            Active.Application.ActiveSettings.FenceOverlap = fenceOverlap;
            Active.Application.ActiveSettings.FenceVoid = fenceVoid;
            return elems;
        }

        /// <summary>
        /// For an attachment, p is shifted before the scan. A range of zero margin is built around
        /// p, and graphical elements inside that range are scanned, either in the attachment looked
        /// up by name among the active model's attachments or in the active model itself.
        /// </summary>
        private static Element[] GetElementsAtLocationViaScan(this Point3d p,
                                                                ModelReference mr)
        {
            if (mr.IsAttachment)
            {
                Bentley.Interop.MicroStationDGN.Transform3d refToMaster = mr.AsAttachment.GetReferenceToMasterTransform();
                Bentley.Interop.MicroStationDGN.Transform3d masterToRef = mr.AsAttachment.GetMasterToReferenceTransform();
                Point3d masterOriginGlobal = mr.AsAttachment.GlobalOrigin;
                double uorsPerMasterUnit = mr.AsAttachment.UORsPerMasterUnit;

                Active.Application.Point3dFromTransform3dTimesPoint3d(refToMaster, p);
                Active.Application.Point3dFromTransform3dTimesPoint3d(masterToRef, p);
                // p is a by-value copy, so these shifts never reach the caller. Example: a
                // GlobalOrigin X of 1000, 100 UORs per master unit and a TranslationX of 5 lower
                // p.X by 1000/100 + 5 = 15.
                p.X -= masterOriginGlobal.X / uorsPerMasterUnit + refToMaster.TranslationX;
                p.Y -= masterOriginGlobal.Y / uorsPerMasterUnit + refToMaster.TranslationY;
                p.Z -= masterOriginGlobal.Z / uorsPerMasterUnit + refToMaster.TranslationZ;
            }

            Range3d range = Active.Application.Range3dFromRange3dMargin(Active.Application.Range3dFromPoint3d(p), 0);

            Element[] elements = new Element[0];
            var sc = new ElementScanCriteriaClass();
            sc.ExcludeNonGraphical();
            sc.IncludeOnlyWithinRange(ref range);

            if (mr.IsAttachment)
            {
                elements = Active.Application.ActiveModelReference.Attachments[mr.Name].Scan(sc).BuildArrayFromContents();
            }
            else
            {
                elements = Active.Application.ActiveModelReference.Scan(sc).BuildArrayFromContents();
            }
            return elements;
        }

        /// <summary>
        /// Keeps only the elements whose Type equals elementType exactly, in the order the fence
        /// returned them.
        /// </summary>
        public static Element[] GetElementsAtLocation(this Point3d p,
                                                                double distance,
                                                                MsdElementType elementType)
        {
            Element[] elements = p.GetElementsAtLocation(distance);
            List<Element> et = new List<Element>();
            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i].Type == elementType)
                {
                    et.Add(elements[i]);
                }
            }
            return et.ToArray();
        }

        /// <summary>
        /// A sub-element is kept if it is graphical while IsGraphical is true, or closed while
        /// IsClosed is true. With both flags false the result is always empty. For a simple element
        /// the candidate list is the element itself, so that element can be returned.
        /// </summary>
        public static Element[] GetSubElements(this Element element,
                                                    bool IsGraphical,
                                                    bool IsClosed)
        {
            List<Element> subelements = new List<Element>();
            foreach (Element subelement in element.GetSubElements())
            {
                if ((IsGraphical && subelement.IsGraphical) ||
                    (IsClosed && subelement.IsClosedElement()))
                {
                    subelements.Add(subelement);
                }
            }
            return subelements.ToArray();
        }

        /// <summary>
        /// The first matching test wins, so cells and complex strings are handled before the
        /// generic complex case. Dimensions return the elements produced by Drop. Any non-complex
        /// element returns a one-element array holding itself, so callers always get at least that
        /// element for simple input.
        /// </summary>
        public static Element[] GetSubElements(this Element element)
        {
            if (element.IsCellElement())
            {
                return element.AsCellElement().GetSubElements().BuildArrayFromContents();
            }
            if (element.IsTextNodeElement())
            {
                return element.AsTextNodeElement().GetSubElements().BuildArrayFromContents();
            }
            if (element.IsDimensionElement())
            {
                return element.AsDimensionElement().Drop().BuildArrayFromContents();
            }
            if (element.IsComplexStringElement())
            {
                return element.AsComplexStringElement().GetSubElements().BuildArrayFromContents();
            }
            if (element.IsComplexElement())
            {
                return element.AsComplexElement().GetSubElements().BuildArrayFromContents();
            }
            return new Element[] { element };
        }

        /// <summary>
        /// Intersects every sub-element of element with every sub-element of intersector and
        /// concatenates the results, so 2 and 3 sub-elements mean 6 native calls, each allowing up
        /// to 100000 points. Points where neighbouring sub-elements meet can appear more than once
        /// because nothing removes duplicates.
        /// </summary>
        public static Point3d[] GetISPoints(Element element,
                                             Element intersector,
                                             ref Bentley.Interop.MicroStationDGN.Matrix3d rotation,
                                             bool OnIntersector)
        {
            List<Point3d> points = new List<Point3d>();
            var subElementsElement = element.GetSubElements();
            var subElementsIntersector = intersector.GetSubElements();
            for (int i = 0; i < subElementsElement.Length; i++)
            {
                for (int j = 0; (j < subElementsIntersector.Length); j++)
                {
                    Point3d[] pointsIS = GetISPoints(subElementsElement[i],
                                                                 subElementsIntersector[j],
                                                                 ref rotation,
                                                                 100000,
                                                                 OnIntersector);
                    points.AddRange(pointsIS);
                }
            }
            return points.ToArray();
        }

        /// <summary>
        /// Allocates two arrays of maxCount points and passes their first slots by ref, so the
        /// native call fills them consecutively. Its status is used as the number of intersections.
        /// Both arrays are trimmed to that count, and only one side is returned, chosen by
        /// OnIntersector. The tolerance is 0.00001.
        /// </summary>
        public static Point3d[] GetISPoints(Element element,
                                                     Element intersector,
                                                     ref Bentley.Interop.MicroStationDGN.Matrix3d rotation,
                                                     int maxCount, bool OnIntersector)
        {
            Point3d[] pointsElement = new Point3d[maxCount];
            Point3d[] pointsIntersector = new Point3d[maxCount];
            int status = 0;
            try
            {
                status = MdlImports.mdlIntersect_allBetweenElms(
                                                        ref pointsElement[0],
                                                        ref pointsIntersector[0],
                                                        maxCount,
                                                        element.MdlElementDescrP(false),
                                                        intersector.MdlElementDescrP(false),
                                                        rotation,
                                                        0.00001);
            }
            catch
            {
            }
            // A status of 0, including the case where the native call threw and status kept its
            // initial value, returns an empty array.
            if (status == 0)
            {
                return new Point3d[0];
            }
            Array.Resize(ref pointsElement, status);
            Array.Resize(ref pointsIntersector, status);
            if (OnIntersector)
            {
                return pointsIntersector;
            }
            return pointsElement;
        }

        /// <summary>
        /// An element with a graphic group of 0 or less returns only itself. Otherwise every
        /// graphical element in the active model is scanned and those with the same group number
        /// are kept, which includes the element itself when it belongs to that model. The cost
        /// grows with the size of the model.
        /// </summary>
        public static Element[] GetGraphicGroupElements(this Element element)
        {
            if (element.GraphicGroup <= 0)
            {
                return new Element[] { element };
            }
            List<Element> elements = new List<Element>();
            var sc = new ElementScanCriteriaClass();
            sc.ExcludeNonGraphical();

            Element[] allelements = Active.Application.ActiveModelReference.Scan(sc).BuildArrayFromContents();
            foreach (var each in allelements)
            {
                if (each.GraphicGroup == element.GraphicGroup)
                {
                    elements.Add(each);
                }
            }
            return elements.ToArray();
        }

        /// <summary>
        /// Builds the XY bounding box of the element's graphic group. Low starts at int.MaxValue
        /// and High at int.MinValue, so the first member replaces both. Z stays at the default 0.
        /// Example: member ranges (0,0)-(2,1) and (1,-1)-(3,0) give (0,-1)-(3,1). If the scan finds
        /// no members, the sentinel values are returned.
        /// </summary>
        public static Range3d GetGroupRange(this Element element)
        {
            Range3d rt = new Range3d();
            rt.Low.X = int.MaxValue;
            rt.Low.Y = int.MaxValue;
            rt.High.X = int.MinValue;
            rt.High.Y = int.MinValue;
            foreach (var each in element.GetGraphicGroupElements())
            {
                if (each.Range.Low.X < rt.Low.X)
                {
                    rt.Low.X = each.Range.Low.X;
                }
                if (each.Range.Low.Y < rt.Low.Y)
                {
                    rt.Low.Y = each.Range.Low.Y;
                }
                if (each.Range.High.X > rt.High.X)
                {
                    rt.High.X = each.Range.High.X;
                }
                if (each.Range.High.Y > rt.High.Y)
                {
                    rt.High.Y = each.Range.High.Y;
                }
            }
            return rt;
        }
        /// <summary>
        /// Returns the Z angle from GetRotationAsPoint3d, which is 0 when the element has no
        /// rotation matrix.
        /// </summary>
        public static double GetRotationAboutZ(this Element element)
        {
            return element.GetRotationAsPoint3d().Z;
        }
        /// <summary>
        /// Splits the rotation matrix into X, Y and Z rotations with
        /// Matrix3dIsXRotationYRotationZRotationScale and stores them in a Point3d's X, Y and Z.
        /// The scale is discarded. Elements without a matrix give a zero point, which cannot be
        /// told apart from an unrotated element.
        /// </summary>
        public static Point3d GetRotationAsPoint3d(this Element element)
        {
            Bentley.Interop.MicroStationDGN.Matrix3d? matrix3d = element.GetRotationMatrix();
            if (matrix3d == null)
            {
                return new Point3d();
            }
            Bentley.Interop.MicroStationDGN.Matrix3d matrix = matrix3d.Value;
            double xRotation = 0;
            double yRotation = 0;
            double zRotation = 0;
            double scale = 0;
            Active.Application.Matrix3dIsXRotationYRotationZRotationScale(ref matrix, ref xRotation, ref yRotation, ref zRotation, ref scale);
            return new Point3d() { X = xRotation, Y = yRotation, Z = zRotation };
        }

        /// <summary>
        /// Returns null for a null or non-graphical element, for any kind not listed, and whenever
        /// reading Rotation throws. Both the cone and the conic cases read the matrix through
        /// AsConeElement.
        /// </summary>
        public static Bentley.Interop.MicroStationDGN.Matrix3d? GetRotationMatrix(this Element element)
        {
            if (element == null)
            {
                return null;
            }
            if (!element.IsGraphical)
            {
                return null;
            }
            try
            {
                switch (element.Type)
                {
                    case MsdElementType.msdElementTypeCellHeader:
                        return element.AsCellElement().Rotation;

                    case MsdElementType.msdElementTypeSharedCell:
                        return element.AsSharedCellElement().Rotation;

                    case MsdElementType.msdElementTypeSharedCellDefinition:
                        return element.AsSharedCellDefinitionElement().Rotation;

                    case MsdElementType.msdElementTypeText:
                        return element.AsTextElement().Rotation;

                    case MsdElementType.msdElementTypeTextNode:
                        return element.AsTextNodeElement().Rotation;

                    case MsdElementType.msdElementTypeTag:
                        return element.AsTagElement().Rotation;

                    case MsdElementType.msdElementTypeCone:
                        return element.AsConeElement().Rotation;

                    case MsdElementType.msdElementTypeEllipse:
                        return ((EllipticalElement)element.AsEllipseElement()).Rotation;

                    case MsdElementType.msdElementTypeDimension:
                        return element.AsDimensionElement().Rotation;

                    case MsdElementType.msdElementTypeConic:
                        return element.AsConeElement().Rotation;
                }
            }
            catch
            {
                //ignore 
            }
            return null;
        }
        /// <summary>
        /// Builds a matrix from a rotation about the z axis (axis index 2) times a scale matrix,
        /// then makes it a transform about pointFixed. That transform is combined with a
        /// translation by pointDistance, with the translation on the left, so scaling and rotation
        /// about the fixed point happen first and the move follows. The element is transformed in
        /// place.
        /// </summary>
        public static void ScaleRotateMove(this Element ele, double angle, Point3d pointFixed, Point3d pointDistance, Point3d pointScaleFactors)
        {
            Bentley.Interop.MicroStationDGN.Matrix3d m1 = Active.Application.Matrix3dFromAxisAndRotationAngle(2, angle); // 2 = z axis
            Bentley.Interop.MicroStationDGN.Matrix3d m2 = Active.Application.Matrix3dFromScaleFactors(pointScaleFactors.X, pointScaleFactors.Y, pointScaleFactors.Z);
            Bentley.Interop.MicroStationDGN.Matrix3d m = Active.Application.Matrix3dFromMatrix3dTimesMatrix3d(ref m1, ref m2);
            Bentley.Interop.MicroStationDGN.Transform3d t1 = Active.Application.Transform3dFromMatrix3dAndFixedPoint3d(ref m, ref pointFixed);
            Bentley.Interop.MicroStationDGN.Transform3d t2 = Active.Application.Transform3dFromXYZ(pointDistance.X, pointDistance.Y, pointDistance.Z);
            t1 = Active.Application.Transform3dFromTransform3dTimesTransform3d(ref t2, ref t1);
            ele.Transform(ref t1);
        }


        /// <summary>
        /// Scans the list in order with EqualGeometry and stops at the first match, so reversed
        /// copies also count as equal; an empty list returns false.
        /// </summary>
        public static bool HasElementWithEqualGeometry(this List<Element> elementList, Element elementToCheck)
        {
            foreach (Element element in elementList)
            {
                if (elementToCheck.EqualGeometry(element))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A text element returns just its origin. Every other element returns the vertex list
        /// built by ConstructVertexList with tolerance 0.01.
        /// </summary>
        public static List<Point3d> GetAllPoints(this Element element)
        {
            if (element is TextElement)
            {
                return new List<Point3d>() { element.AsTextElement().Origin };
            }
            return element.ConstructVertexList(0.01).ToList();
        }

        /// <summary>
        /// Returns 0 for any kind other than shapes, complex shapes and ellipses, and NaN when the
        /// area call throws, so 0 means unsupported and NaN means failure.
        /// </summary>
        public static double GetArea(this Element element)
        {
            try
            {
                switch (element.Type)
                {
                    case MsdElementType.msdElementTypeShape:
                        return element.AsShapeElement().Area();

                    case MsdElementType.msdElementTypeComplexShape:
                        return element.AsComplexShapeElement().Area();

                    case MsdElementType.msdElementTypeEllipse:
                        return element.AsEllipseElement().Area();

                    default:
                        return 0;
                }
            }
            catch
            {
                //Ignore
            }
            return double.NaN;
        }
        /// <summary>
        /// A tag reports the ID of its base element; every other element reports ParentID. Any
        /// exception gives -1, which GetParentIds treats as the end of the chain.
        /// </summary>
        public static long GetParentId(this Element element)
        {
            try
            {
                if (element.Type == MsdElementType.msdElementTypeTag)
                {
                    return element.AsTagElement().BaseElement.ID;
                }

                return element.ParentID;
            }
            catch
            {
                // ignore
            }
            return -1;
        }
        /// <summary>
        /// Walks up parent links recursively; a result of 0 or -1 ends the walk. The separator is
        /// only passed down and never used. The parent is found in the active model by the same id
        /// that is recorded, so tags continue from their base element.
        /// </summary>
        public static long[] GetParentIds(this Element element, string separator = ",")
        {
            List<long> parentsefids = new List<long>();
            if (element.GetParentId() != -1 && element.GetParentId() != 0)
            {
                parentsefids.Add(element.GetParentId());
                long parentId = element.GetParentId();
                // GetElementByID takes its id by ref, which is why the value is copied into a
                // local first.
                Element parentElement = Active.ModelReference.GetElementByID(ref parentId);
                parentsefids.AddRange(parentElement.GetParentIds(separator));
            }
            return parentsefids.ToArray();
        }

        /// <summary>
        /// Non-graphical elements and cells both return "", so an empty name does not mean the
        /// level itself is unnamed.
        /// </summary>
        public static string GetLevelName(this Element element)
        {
            if (!element.IsGraphical)
            {
                return "";
            }
            if (element.IsCellElement())
            {
                return "";
            }
            return element.Level.Name;
        }

        /// <summary>
        /// Same exclusions as GetLevelName. A weight of -1 maps to the localized by-level label, -2
        /// to the by-cell label, and any other value to its number as text.
        /// </summary>
        public static string GetLineWeightString(this Element element)
        {
            if (!element.IsGraphical)
            {
                return "";
            }
            if (element.IsCellElement())
            {
                return "";
            }
            int lineweigth = element.LineWeight;
            if (lineweigth == -1)
            {
                return Localisation.BYLEVEL;
            }
            if (lineweigth == -2)
            {
                return Localisation.BYCELL;
            }
            return lineweigth.ToString();
        }

        /// <summary>
        /// Text returns its text style name, a multiline returns the fixed string "&lt;NC&gt;", and
        /// a dimension returns its dimension style name. Everything else, including text nodes,
        /// returns "".
        /// </summary>
        public static string GetStyle(this Element element)
        {
            if (element.IsTextElement())
            {
                return element.AsTextElement().TextStyle.Name;
            }
            if (element.Type == MsdElementType.msdElementTypeMultiLine)
            {
                element.AsMultiLineElement();
                var multiLineStyle = "<NC>";
                return multiLineStyle;
            }
            if (element.Type == MsdElementType.msdElementTypeDimension)
            {
                return element.AsDimensionElement().DimensionStyle.Name;
            }
            return "";
        }

        /// <summary>
        /// [Obsolete] Use <see cref="GetTextStyle(Element)"/> to get a valid text style object
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static double GetTextCharSpace(this Element element)
        {
            var textStyle = element.GetTextStyle();
            if (textStyle != null)
            {
                return textStyle.InterCharacterSpacing;
            }
            // The tag branch is reached only when GetTextStyle returns null, which it does for
            // tags because it handles only text, text nodes and dimensions. Anything that is
            // neither gives NaN.
            if (element.Type == MsdElementType.msdElementTypeTag)
            {
                return element.AsTagElement().InterCharacterSpacing;
            }
            return double.NaN;
        }

        /// <summary>
        /// [Obsolete] Use <see cref="GetTextStyle(Element)"/> to get a valid text style object
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static double GetTextHeight(this Element element)
        {
            var textStyle = element.GetTextStyle();
            if (textStyle != null)
            {
                return textStyle.Height;
            }
            // As with character spacing, tags are reached only after the style lookup returns
            // null; here 0 rather than NaN marks an unsupported element.
            if (element.IsTagElement())
            {
                return element.AsTagElement().Height;
            }
            return 0;
        }

        /// <summary>
        /// [Obsolete] Use <see cref="GetTextStyle(Element)"/> to get a valid text style object
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static double GetTextWidth(this Element element)
        {
            var textStyle = element.GetTextStyle();
            if (textStyle != null)
            {
                return textStyle.Width;
            }
            // The fallback order and the 0 sentinel match GetTextHeight, with Width read instead
            // of Height.
            if (element.IsTagElement())
            {
                return element.AsTagElement().Width;
            }
            return 0;
        }

        /// <summary>
        /// With an empty format it returns the runtime .NET type name. Otherwise it replaces _N
        /// with that name, _# with the numeric Type and _T with the enum name, so a line element
        /// formatted with "_T (_#)" gives its enum name followed by its number in parentheses.
        /// </summary>
        public static string GetTypeInfo(this Element element, string format = "")
        {
            string NETtype = element.GetType().ToString();
            string type = ((int)element.Type).ToString();
            string name = element.Type.ToString();
            if (format == "")
            {
                return NETtype;
            }
            return format.Replace("_N", NETtype).
                Replace("_#", type).
                Replace("_T", name);
        }

        [Obsolete("Use Element.GetTextStyle()")]

        public static int? GetNodeLineLength(this Element element)
        {
            // Returns the text style's NodeLineLength, or null when GetTextStyle finds no style.
            if (GetTextStyle(element) is TextStyle textStyle)
            {
                return textStyle.NodeLineLength;
            }
            return null;
        }

        [Obsolete("Use Element.GetTextStyle()")]
        public static double GetTextSlant(this Element element)
        {
            // Passes the style's Slant through MathUtilities.cc_Rad2Deg, and returns 0 when no
            // style is found.
            if (GetTextStyle(element) is TextStyle textStyle)
            {
                return MathUtilities.cc_Rad2Deg(textStyle.Slant);
            }
            return 0;
        }

        [Obsolete("Use Element.GetTextStyle()")]
        public static Point2d? GetTextBorderMargin(this Element element)
        {
            // Only plain text elements are considered; everything else, including text nodes,
            // returns null before any style lookup.
            if (!element.IsTextElement())
            {
                return null;
            }
            if (GetTextStyle(element) is TextStyle textStyle)
            {
                return textStyle.BorderMargins;
            }
            return null;
        }

        /// <summary>
        /// Text elements read the font of their text style. Text nodes read it from the first text
        /// sub-element. Tags return their own Font. Dimensions use the font of their dimension
        /// style's text style, or OverallFont when that font is null. Every other kind returns
        /// null.
        /// </summary>
        public static Font GetFont(this Element element)
        {
            if (element.Type == MsdElementType.msdElementTypeText)
            {
                // Uses a direct cast to TextElement; for text nodes, the first text subelement is
                // searched for and cloned.
                TextElement textElement = (TextElement)element;
                return textElement.TextStyle.GetFont();
            }
            if (element.Type == MsdElementType.msdElementTypeTextNode)
            {
                long ID = element.ID;
                ElementEnumerator elmenum = element.AsComplexElement().GetSubElements();
                while (elmenum.MoveNext())
                {

                    if (elmenum.Current.IsTextElement())
                    {
                        TextElement textElement = (TextElement)elmenum.Current.Clone();
                        return textElement.TextStyle.GetFont();
                    }
                }
            }
            if (element.Type == MsdElementType.msdElementTypeTag)
            {
                return element.AsTagElement().Font;
            }
            if (element.Type == MsdElementType.msdElementTypeDimension)
            {
                DimensionElement dimensionElement = element.AsDimensionElement();
                // The text style's font is read twice, once for the null test and again for the
                // return.
                if (dimensionElement.DimensionStyle.TextStyle.GetFont() == null)
                {
                    return dimensionElement.DimensionStyle.OverallFont;
                }
                return dimensionElement.DimensionStyle.TextStyle.GetFont();
            }
            return null;
        }

        /// <summary>
        /// Returns null for anything but a text node, or for a node with no text sub-element;
        /// otherwise it returns the NodeLineSpacing of the first text sub-element.
        /// </summary>
        public static double? GetNodeLineSpacing(this Element element)
        {
            if (!element.IsTextNodeElement())
            {
                return null;
            }
            foreach (Element el in element.GetSubElements())
            {
                if (el.IsTextElement())
                {
                    return el.AsTextElement().TextStyle.NodeLineSpacing;
                }
            }
            return null;
        }

        /// <summary>
        /// Only plain text elements can return true. For them GetTextStyle takes its first branch,
        /// so the style read here comes from the element itself.
        /// </summary>
        public static bool IsTextBackGround(this Element element)
        {
            if (element.Type != MsdElementType.msdElementTypeText)
            {
                return false;
            }
            return element.GetTextStyle().BorderAndBackgroundVisible;
        }

        [Obsolete("Use Element.GetFont()")]
        public static string GetFontName(this Element element)
        {
            // Returns "" when GetFont finds no font.
            if (GetFont(element) is Font font)
            {
                return font.Name;
            }
            return "";
        }

        [Obsolete("Use Element.GetFont()")]
        public static MsdFontType? GetFontType(this Element element)
        {
            // Returns null when GetFont finds no font.
            if (GetFont(element) is Font font)
            {
                return font.Type;
            }
            return null;
        }

        [Obsolete("Use Element.GetFont()")]
        public static int GetFontId(this Element element)
        {
            // Returns -1 as the no-font sentinel.
            if (GetFont(element) is Font font)
            {
                return font.ID;
            }
            return -1;
        }

        /// <summary>
        /// Checks cells before shared cells and returns "" for every other kind.
        /// </summary>
        public static string GetCellName(this Element element)
        {
            if (element.IsCellElement())
            {
                return element.AsCellElement().Name;
            }
            if (element.IsSharedCellElement())
            {
                return element.AsSharedCellElement().Name;
            }
            return "";
        }

        /// <summary>
        /// Gives the same result as GetCellScale with the two checks in the opposite order; other
        /// kinds return a zero point rather than a unit scale.
        /// </summary>
        public static Point3d GetScaleAsDPoint3d(this Element element)
        {
            if (element.IsCellElement())
            {
                return element.AsCellElement().Scale;
            }
            if (element.IsSharedCellElement())
            {
                return element.AsSharedCellElement().Scale;
            }
            return new Point3d();
        }

        public static Point3d GetCellScale(this Element element)
        {
            if (element.IsSharedCellElement())
            {
                return element.AsSharedCellElement().Scale;
            }
            if (element.IsCellElement())
            {
                return element.AsCellElement().Scale;
            }
            return new Point3d();
        }
        /// <summary>
        /// Returns 0 for a null element, a non-graphical element, or an element without a rotation
        /// matrix. Lines use the Angle from their start point to their end point. Other elements
        /// use atan2(M21, M11) of the converted matrix, in radians. Example: a matrix whose RowX is
        /// (cos θ, -sin θ, 0) and whose RowY is (sin θ, cos θ, 0) gives M21 = sin θ and M11 = cos
        /// θ, so the result is θ, about 0.5236 for θ = 30 degrees.
        /// </summary>
        private static double GetAngleAboutZ(this Element element)
        {
            if (element == null)
            {
                return 0;
            }

            if (!element.IsGraphical)
                return 0;

            if (element.IsLineElement())
                return element.AsLineElement().StartPoint.Angle(element.AsLineElement().EndPoint);
            Matrix3D matrix;
            if (element.GetRotationMatrix() is Bentley.Interop.MicroStationDGN.Matrix3d matrix3d)
            {
                matrix = matrix3d.AsNETMatrix3d();
            }
            else
            {
                return 0;
            }
            double z = Math.Atan2(matrix.M21, matrix.M11);
            return z;
        }

        /// <summary>
        /// Applies the same atan2(M21, M11) formula directly to a given matrix, with the result in
        /// radians.
        /// </summary>
        private static double GetAngleAboutZ(this Bentley.Interop.MicroStationDGN.Matrix3d rotationMatrix3d)
        {
            var M = rotationMatrix3d.AsNETMatrix3d();
            var Z = Math.Atan2(M.M21, M.M11);
            return Z;
        }

        #region Matrix3D Extension

        /// <summary>
        /// Copies RowX, RowY and RowZ into the first three rows of a WPF Matrix3D, so M21 is RowY.X
        /// and M11 is RowX.X as the angle helpers expect. The fourth column and the offsets are
        /// zero.
        /// </summary>
        private static Matrix3D AsNETMatrix3d(this Bentley.Interop.MicroStationDGN.Matrix3d m)
        {
            var M = new System.Windows.Media.Media3D.Matrix3D();

            M.M11 = m.RowX.X;
            M.M12 = m.RowX.Y;
            M.M13 = m.RowX.Z;
            M.M14 = 0;

            M.M21 = m.RowY.X;
            M.M22 = m.RowY.Y;
            M.M23 = m.RowY.Z;
            M.M24 = 0;

            M.M31 = m.RowZ.X;
            M.M32 = m.RowZ.Y;
            M.M33 = m.RowZ.Z;
            M.M34 = 0;

            M.OffsetX = 0;
            M.OffsetY = 0;
            M.OffsetZ = 0;
            M.M44 = 0;
            return M;
        }
        /// <summary>
        /// Uses WPF quaternions, whose angles are in degrees. It rotates about the world X axis
        /// first, then about the matrix-transformed Y axis, then about the matrix-transformed Z
        /// axis. Matrix3D is a struct, so only the local copy changes and that copy is returned.
        /// </summary>
        private static Matrix3D RotateXYZ(this Matrix3D matrix, double xRotationDegrees, double yRotationDegrees, double zRotationDegrees)
        {
            matrix.Rotate(new System.Windows.Media.Media3D.Quaternion(new Vector3D(1, 0, 0), xRotationDegrees));
            Vector3D locY = matrix.Transform(new Vector3D(0, 1, 0));
            matrix.Rotate(new System.Windows.Media.Media3D.Quaternion(locY, yRotationDegrees));
            Vector3D locZ = matrix.Transform(new Vector3D(0, 0, 1));
            matrix.Rotate(new System.Windows.Media.Media3D.Quaternion(locZ, zRotationDegrees));
            return matrix;
        }
        /// <summary>
        /// Extracts angles in radians as X = atan2(M32, M33), Y = atan2(M31, sqrt(M32² + M33²)) and
        /// Z = atan2(M21, M11). The identity matrix gives (0, 0, 0).
        /// </summary>
        private static Point3D AngleXYZ(this Matrix3D matrix)
        {
            return new Point3D()
            {
                X = Math.Atan2(matrix.M32, matrix.M33),
                Y = Math.Atan2(matrix.M31, Math.Sqrt(matrix.M32 * matrix.M32 + matrix.M33 * matrix.M33)),
                Z = Math.Atan2(matrix.M21, matrix.M11)
            };
        }

        #endregion
    }
}
