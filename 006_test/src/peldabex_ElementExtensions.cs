/*
 * Extension and helper methods for MicroStation elements: endpoints, origins, lengths, reversal,
 * distances, intersections, radii and rotation angles, plus fence and scan queries that collect
 * elements around a point, by type or by graphic group. Most methods switch on Element.Type and
 * hand the work to the matching typed view; unsupported types yield null, NaN, 0.0 or the element
 * unchanged. Several methods call native MDL routines through Imports on the element's descriptor
 * pointer and treat a nonzero status as failure. The fence helpers share the active design file's
 * single fence and the global fence settings, so they change application state while they run.
 */
using System;
using System.Windows.Media.Media3D;
using System.Collections.Generic;
using Bentley.Interop.MicroStationDGN;


/// <summary>
/// Element extensions. Cause I'm all about dem' extensions.
/// </summary>
public static class peldabex_ElementExtensions
{   

    /// <summary>
    /// Returns the start point for curve-like types and null for any other type. A complex chain
    /// recurses into its first sub-element, so a chain nested in a chain resolves to the innermost
    /// first curve. Line and LineString share the LineElement view.
    /// </summary>
    public static Point3d? StartPoint(this Element elem)
    {
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                return elem.AsArcElement().StartPoint;
            case MsdElementType.BSplineCurve:
                return elem.AsBsplineCurveElement().StartPoint;
            case MsdElementType.ComplexChain:
                var subs = elem.AsComplexElement().GetSubElements().BuildArrayFromContents();
                return subs[0].StartPoint();                
            case MsdElementType.Curve:
                return elem.AsCurveElement().StartPoint;
            case MsdElementType.Line:
                return elem.AsLineElement().StartPoint;
            case MsdElementType.LineString:
                return elem.AsLineElement().StartPoint;
            default:
               return null;
        }
    }

    /// <summary>
    /// Mirrors StartPoint, but a complex chain takes the end point of its last sub-element (index
    /// Length-1), found recursively.
    /// </summary>
    public static Point3d? EndPoint(this Element elem)
    {
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                return elem.AsArcElement().EndPoint;
            case MsdElementType.BSplineCurve:
                return elem.AsBsplineCurveElement().EndPoint;
            case MsdElementType.ComplexChain:
                var subs = elem.AsComplexElement().GetSubElements().BuildArrayFromContents();
                return subs[subs.Length-1].EndPoint();
            case MsdElementType.Curve:
                return elem.AsCurveElement().EndPoint;
            case MsdElementType.Line:
                return elem.AsLineElement().EndPoint;
            case MsdElementType.LineString:
                return elem.AsLineElement().EndPoint;
            default:
                return null;
        }
    }


    /// <summary>
    /// Curve types report their start point as the origin, exactly as StartPoint does, while lines,
    /// cells, shared cells, text, text nodes and tags use their own Origin property.
    /// </summary>
    public static Point3d? GetOrigin(this Element elem)
    {
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                return elem.AsArcElement().StartPoint;
            case MsdElementType.BSplineCurve:
                return elem.AsBsplineCurveElement().StartPoint;
            case MsdElementType.ComplexChain:
                var subs = elem.AsComplexElement().GetSubElements().BuildArrayFromContents();
                return subs[0].StartPoint();
            case MsdElementType.Curve:
                return elem.AsCurveElement().StartPoint;
            case MsdElementType.Line:
                return elem.AsLineElement().Origin;
            case MsdElementType.LineString:
                return elem.AsLineElement().Origin;
            case MsdElementType.CellHeader:
                return elem.AsCellElement().Origin;
            case MsdElementType.SharedCell:
                return elem.AsSharedCellElement().Origin;
            case MsdElementType.Text:
                return elem.AsTextElement().Origin;
            case MsdElementType.TextNode:
                return elem.AsTextNodeElement().Origin;
            case MsdElementType.Tag:
                return elem.AsTagElement().Origin;
            default:
                // Can't get an origin
                return null;
        }
    }


    /// <summary>Reverse element</summary> 
    public static Element Reverse(this Element elem)
    {
        // Arcs, curves, B-splines and lines are reversed in place, and the same element is
        // returned. A complex chain cannot be flipped that way, so a new complex string is built
        // instead. Types not listed fall through and come back untouched.
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                elem.AsArcElement().Reverse();
                break;
            case MsdElementType.BSplineCurve:
                elem.AsBsplineCurveElement().Reverse();
                break;
            case MsdElementType.ComplexChain:
                var subs = elem.AsComplexStringElement().GetSubElements().BuildArrayFromContents();
                // Each sub-element is reversed recursively and stored at the mirrored index, so
                // the last segment comes first. For 3 segments, i=0 goes to slot 2 and i=2 goes to
                // slot 0, which keeps the chain connected end to start.
                var chains = new ChainableElement[subs.Length];
                
                for (int i = 0; i < subs.Length; i++)
                {
                    chains[subs.Length - 1 - i] = subs[i].Reverse().AsChainableElement();
                }
                try
                {
                    // The new chain is joined with a gap tolerance of 0.1. If creation throws, the
                    // exception is swallowed and elem keeps referring to the input element.
                    elem = peldabex.ActiveApplication.CreateComplexStringElement2(ref chains, 0.1);
                } catch { }
               
                break;
            case MsdElementType.Curve:
                elem.AsCurveElement().Reverse();
                break;
            case MsdElementType.Line:
                elem.AsLineElement().Reverse();
                break;
            case MsdElementType.LineString:
                elem.AsLineElement().Reverse();
                break;
        }
        return elem;

    }

    /// <summary>
    /// Asks MDL for the minimum distance between two element descriptors with a resolution of 0.1.
    /// The out points receive the nearest locations, and the distance starts at double.MaxValue
    /// before the call fills it.
    /// </summary>
    public static double GetClosestPoints(Element elemA, Element elemB, out Point3d PointOnA, out Point3d PointOnB)
    {
        double Resolution = 0.1;
        PointOnA = new Point3d();
        PointOnB = new Point3d();
        double distance = double.MaxValue;

        Imports.mdlMinDist_betweenElms(ref PointOnA, ref PointOnB, ref distance, elemA.MdlElementDescrP(), 
                                                                elemB.MdlElementDescrP(), ref PointOnA, Resolution);

        return distance;
    }

    /// <summary>
    /// Get distance along element (unit) from start point
    /// </summary>
    /// <param name="elem"></param>
    /// <param name="point3d"></param>
    /// <returns></returns>
    public static double DistanceAtPoint(this Element elem, Point3d point3d)
    {
        // Distance along the element from its start to the given point, as computed by each typed
        // view. Types without a curve view return NaN, so callers should test with double.IsNaN.
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                return elem.AsArcElement().DistanceAtPoint(ref point3d);
            case MsdElementType.BSplineCurve:
                return elem.AsBsplineCurveElement().DistanceAtPoint(ref point3d);
            case MsdElementType.ComplexChain:
                return elem.AsComplexStringElement().DistanceAtPoint(ref point3d);
            case MsdElementType.Curve:
                return elem.AsCurveElement().DistanceAtPoint(ref point3d);
            case MsdElementType.Line:
                return elem.AsLineElement().DistanceAtPoint(ref point3d);
            case MsdElementType.LineString:
                return elem.AsLineElement().DistanceAtPoint(ref point3d);
            default:
                return double.NaN;
        }
    }

    public static double Length(this Element elem)
    {
        // Uses the same type dispatch as DistanceAtPoint. NaN marks an unsupported type.
        switch (elem.Type)
        {
            case MsdElementType.Arc:
                return elem.AsArcElement().Length;
            case MsdElementType.BSplineCurve:
                return elem.AsBsplineCurveElement().Length;
            case MsdElementType.ComplexChain:
                return elem.AsComplexStringElement().Length;
            case MsdElementType.Curve:
                return elem.AsCurveElement().Length;
            case MsdElementType.Line:
                return elem.AsLineElement().Length;
            case MsdElementType.LineString:
                return elem.AsLineElement().Length;
            default:
                return double.NaN;
        }
    }

    /// <summary>
    /// Projects the point onto the element and returns a line perpendicular to the element there.
    /// The out values carry the projected point, the distance along the element and a line along
    /// the tangent. If MDL reports a nonzero status, the method returns null and the outs keep
    /// their defaults: distance 0, origin point and a null tangent line.
    /// </summary>
    public static LineElement GetOrthoLineAtLineElementPoint(this Element element, Point3d point, 
        double orthoLineLength, out Point3d pointOnElement, out double distance, out LineElement tangentLineElement )
    {
        distance = 0.0;
        Point3d location = new Point3d();
        Point3d tanget = new Point3d();
        pointOnElement = new Point3d();
        tangentLineElement = null;
        if (Imports.mdlElmdscr_distanceAtPoint(ref distance, ref location, ref tanget, element.MdlElementDescrP(), ref point, 0.1) != 0)
        {
            return null;
        }
        pointOnElement = location;
        // The tangent from MDL is a vector, so adding it to the projected point gives a second
        // point along the tangent direction. The tangent line runs between these two points.
        Point3d tangentPoint = peldabex.ActiveApplication.Point3dAdd(pointOnElement, tanget);
        tangentLineElement = peldabex.ActiveApplication.CreateLineElement2(null, pointOnElement, tangentPoint);
        // The tangent point is turned 90 degrees about Z around the projected point. That gives a
        // direction perpendicular to the element in plan, and it is passed with orthoLineLength to
        // GetLineElement.
        return pointOnElement.GetLineElement(tangentPoint.RotateAboutZ(peldabex.Deg2Rad(90), pointOnElement), orthoLineLength);
    }


    /// <summary>
    /// Estimates curvature from three points on the element. It projects p to find the distance
    /// along the element, then samples one unit before and one unit after. For example, a
    /// projection at distance 10 samples at 9 and 11. Any MDL failure, such as a sample falling off
    /// the element, returns NaN.
    /// </summary>
    public static double RadiusAtPoint(this Element element, Point3d p)
    {

        double step = 1.0;
        double distance = 0.0;
        Point3d curveValue = new Point3d();
        Point3d AtPoint = new Point3d();
        if (Imports.mdlElmdscr_distanceAtPoint(ref distance, ref AtPoint,
                                               ref curveValue, element.MdlElementDescrP(), ref p, 0.0001) != 0)
        {
            return Double.NaN;
        }
        Point3d back = new Point3d();
        // curveValue held the tangent from the first call. It is reused here only as a scratch
        // output, and only the sample points matter.
        if (Imports.mdlElmdscr_pointAtDistance(ref back, ref curveValue, (distance-step), element.MdlElementDescrP(), 0.0001) != 0)
        {
            return Double.NaN;
        }
        Point3d after = new Point3d();
        if (Imports.mdlElmdscr_pointAtDistance(ref after, ref curveValue, (distance+step), element.MdlElementDescrP(), 0.0001) != 0)
        {
            return Double.NaN;
        }

        // The radius comes from the circle through back, the projected point and after. AtPoint is
        // the projected location, not the caller's raw p.
        double radius = peldabex_PointExtensions.GetRadiusFrom3Points(back, AtPoint, after);
        return radius;
    }




    /// <summary>
    /// Returns an empty array when no fence is defined. Otherwise it returns the fence contents,
    /// with locked elements included on request.
    /// </summary>
    public static Element[] GetFenceElements(bool includeLockedElements)
    {
        if (!peldabex.ActiveApplication.ActiveDesignFile.Fence.IsDefined)
            return new Element[0];

        return peldabex.ActiveDesignFile.Fence.GetContents(false, includeLockedElements).BuildArrayFromContents();
    }

    /// <summary>
    /// Finds elements touching a square of half-width distance centred on p, by placing a temporary
    /// fence. For p=(10,10) and distance 2, the corners are (12,12), (8,12), (8,8) and (12,8). Clip
    /// is turned off, overlap on and void off, so whole elements that cross the square's edge are
    /// included and are not cut.
    /// </summary>
    public static Element[] GetElementsAtLocation(this Point3d p, double distance)
    {
        var elements = new Element[0];
        var defineFence = peldabex.ActiveApplication.ActiveDesignFile.Fence;
        var fenceClip = peldabex.ActiveApplication.ActiveSettings.FenceClip;
        var fenceOverlap = peldabex.ActiveApplication.ActiveSettings.FenceOverlap;
        var fenceVoid = peldabex.ActiveApplication.ActiveSettings.FenceVoid;

        peldabex.ActiveApplication.ActiveSettings.FenceClip = false;
        peldabex.ActiveApplication.ActiveSettings.FenceOverlap = true;
        peldabex.ActiveApplication.ActiveSettings.FenceVoid = false;

        Point3d[] fPoints = new Point3d[4];
        // Going around CW
        fPoints[0] = p.Add(distance.GetPoint3d(distance, 0.0));
        fPoints[1] = p.Add((-distance).GetPoint3d(distance, 0.0));
        fPoints[2] = p.Add((-distance).GetPoint3d((-distance), 0.0));
        fPoints[3] = p.Add(distance.GetPoint3d((-distance), 0.0));  
        
        // The fence is defined in the last view used by the command state, so the result depends
        // on that view.
        peldabex.ActiveApplication.ActiveDesignFile.Fence.DefineFromModelPoints(peldabex.ActiveApplication.CommandState.LastView(), ref fPoints);

        if (!peldabex.ActiveApplication.ActiveDesignFile.Fence.IsDefined)
            return elements;

        elements = peldabex.ActiveApplication.ActiveDesignFile.Fence.GetContents(false, true).BuildArrayFromContents();
        // The fence is removed and the saved clip, overlap and void settings are restored. This
        // way the caller's fence state is not left changed.
        peldabex.ActiveApplication.ActiveDesignFile.Fence.Undefine();

        peldabex.ActiveApplication.ActiveSettings.FenceClip = fenceClip;
        peldabex.ActiveApplication.ActiveSettings.FenceOverlap = fenceOverlap;
        peldabex.ActiveApplication.ActiveSettings.FenceVoid = fenceVoid;

        return elements;
    }

    /// <summary>
    /// Get clash elements via manual scan
    /// </summary>
    /// <param name="p"></param>
    /// <param name="mr"></param>
    /// <returns>Elements at location</returns>
    private static Element[] GetElementsAtLocationViaScan(this Point3d p, ModelReference mr)
    {
        // boundary ---------------------------------------
        Range3d box;
        // For a reference attachment, the point is moved toward the attachment's coordinates. The
        // attachment's global origin, divided by its UORs per master unit, is subtracted along
        // with the reference-to-master translation.
        if (mr.IsAttachment)        // Convert point to attachment model location...
        {
            // matrices
            var xformRef2Master = mr.AsAttachment.GetReferenceToMasterTransform();
            var xformMaster2Ref = mr.AsAttachment.GetMasterToReferenceTransform();
            var origin = mr.AsAttachment.GlobalOrigin;
            var scale = mr.AsAttachment.UORsPerMasterUnit;

            // Two step approach
            // Step ONE - scale and rotate
            peldabex.ActiveApplication.Point3dFromTransform3dTimesPoint3d(xformRef2Master, p);

            // Stwp TWO - move
            peldabex.ActiveApplication.Point3dFromTransform3dTimesPoint3d(xformMaster2Ref, p);

            p.X = p.X - ((origin.X / scale) + xformRef2Master.TranslationX);
            p.Y = p.Y - ((origin.Y / scale) + xformRef2Master.TranslationY);
            p.Z = p.Z - ((origin.Z / scale) + xformRef2Master.TranslationZ);
        }
        // The range collapses onto the single point with zero margin, so only elements whose range
        // contains p qualify.
        var xRange = peldabex.ActiveApplication.Range3dFromPoint3d(p); 
        box = peldabex.ActiveApplication.Range3dFromRange3dMargin(ref xRange, 0.0);

        // Scanner ----------------------------------------
        Element[] elements = new Element[0];
        ElementScanCriteria sc = new ElementScanCriteriaClass();
        sc.ExcludeNonGraphical();

        sc.IncludeOnlyWithinRange(ref box);

        if (mr.IsAttachment)
        {
            // The attachment is looked up by name on the active model reference, so its name must
            // be unique there.
            elements = peldabex.ActiveApplication.ActiveModelReference.Attachments[mr.Name].Scan(sc).BuildArrayFromContents(); // Stuipd API wants range to be in master model
        }
        else
        {
            elements = peldabex.ActiveApplication.ActiveModelReference.Scan(sc).BuildArrayFromContents();
        }
        return elements;
    }

    /// <summary>
    /// Runs the fence search and keeps only elements whose Type equals elementType exactly. Complex
    /// types are not searched for matching children.
    /// </summary>
    public static Element[] GetElementsAtLocation(this Point3d p, double distance, MsdElementType elementType)
    {
        Element[] elements = GetElementsAtLocation(p, distance);
        var points = new List<Element>();
        for (int i = 0; i < elements.Length; i++)
        {
            if (elements[i].Type == elementType)
                points.Add(elements[i]);
        }
        return points.ToArray();
    }

    /// <summary>
    /// Keeps a sub-element if graphical is requested and it is graphical, or if closed is requested
    /// and it is closed. When both flags are false, the result is empty.
    /// </summary>
    public static Element[] GetSubElements(this Element element, bool IsGraphical, bool IsClosed)
    {
        var elements = new List<Element>();
        foreach (Element ele in element.GetSubElements())
        {
            if (IsGraphical && ele.IsGraphical || IsClosed && ele.IsClosedElement())
                elements.Add(ele);
        }
        return elements.ToArray();
    }

    /// <summary>
    /// Cells give their sub-elements, and dimensions give the elements produced by Drop. Any other
    /// element comes back as a one-item array holding itself, so callers can treat simple and
    /// compound elements alike.
    /// </summary>
    public static Element[] GetSubElements(this Element element)
    {
        if (element.IsCellElement())
            return element.AsCellElement().GetSubElements().BuildArrayFromContents();
        else if (element.IsDimensionElement())
            return element.AsDimensionElement().Drop().BuildArrayFromContents();
        else
            return new Element[] { element };
    }

    /// <summary>
    /// Intersects every sub-element of one element with every sub-element of the other, allowing up
    /// to 100000 points per pair, and concatenates the results. For 2 and 3 sub-elements, that is 6
    /// pairwise calls.
    /// </summary>
    public static Point3d[] GetISPoints(Element element, Element intersector, 
                                            ref Matrix3d rotation, bool OnIntersector)
    {
        List<Point3d> result = new List<Point3d>();
        Element[] subs1 = element.GetSubElements();
        Element[] subs2 = intersector.GetSubElements();
        for (int i = 0; i < subs1.Length; i++)
        {
            for (int o = 0; o < subs2.Length; o++)
            {
                var ret = GetISPoints(
                    subs1[i],
                    subs2[o],         
                    ref rotation,
                    100000,
                    OnIntersector
                    );
                result.AddRange(ret); 
            }
        }
        return result.ToArray();
    }



    /// <summary>
    /// Depricated use wrappers in PointExtensions
    /// </summary> 
    public static Point3d[] GetISPoints(Element element, Element intersector, 
                                        ref Matrix3d rotation, int maxCount, bool OnIntersector)
    {
        // Output buffers are sized to maxCount, with negative values clamped to 0. For maxCount 0,
        // taking result[0] throws inside the try, which is caught, so ret stays 0 and an empty
        // array is returned.
        var result = new Point3d[Math.Max(maxCount, 0)];
        var intersectionResult = new Point3d[Math.Max(maxCount, 0)];
        int ret = 0;       
        try
        {
            // MDL fills both buffers in parallel with a tolerance of 0.00001. One buffer holds
            // points on element and the other holds points on intersector, and ret is the number
            // of pairs found. Any exception is swallowed and treated as no intersection.
            ret = Imports.mdlIntersect_allBetweenElms(ref result[0], ref intersectionResult[0], maxCount,
                                            element.MdlElementDescrP(), intersector.MdlElementDescrP(),
                                            rotation, 0.00001);
        }
        catch
        {

        }       
        if (ret == 0)
        {
            return new Point3d[] { };
        }
        // The buffers are trimmed to the count MDL reported. OnIntersector then chooses which of
        // the two point sets is returned.
        Array.Resize(ref result, ret);
        Array.Resize(ref intersectionResult, ret);

        return OnIntersector ? intersectionResult : result;
    }

    /// <summary>
    /// A graphic group of 0 or less means the element is not grouped, so only the element itself is
    /// returned. Otherwise the whole active model is scanned for graphical elements with the same
    /// group number.
    /// </summary>
    public static Element[] GetGraphicGroupElements(this Element element)
    {
        if (element.GraphicGroup <= 0)
            return new Element[] { element };

        var list = new List<Element>();

        var elementScanCriteria = new ElementScanCriteria();

        elementScanCriteria.ExcludeNonGraphical();
        foreach (Element ele in peldabex.ActiveApplication.ActiveModelReference.Scan(elementScanCriteria).BuildArrayFromContents())
        {
            if (ele.GraphicGroup == element.GraphicGroup)
                list.Add(ele);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Excludes every type and then includes only the requested one, so the scan returns graphical
    /// elements of exactly that type from the active model.
    /// </summary>
    public static Element[] GetElementsByType(MsdElementType type)
    {
        ElementScanCriteria sc = new ElementScanCriteriaClass();
        sc.ExcludeNonGraphical();
        sc.ExcludeAllTypes();
        sc.IncludeType(type);
        return peldabex.ActiveApplication.ActiveModelReference.Scan(sc).BuildArrayFromContents();
    }

    /// <summary>
    /// Builds a 2D bounding box over the element's graphic group. Low starts at int.MaxValue and
    /// High at int.MinValue, so the first element always replaces them. For example, X ranges of
    /// 0..5 and 3..8 merge to 0..8. Z is never set, and an empty group leaves the sentinel values
    /// in place.
    /// </summary>
    public static Range3d GetGroupRange(this Element element)
    {
        var range = new Range3d();
        range.Low.X = int.MaxValue;
        range.Low.Y = int.MaxValue;
        range.High.X = int.MinValue;
        range.High.Y = int.MinValue;

        foreach (Element ele in element.GetGraphicGroupElements())
        {
            if (ele.Range.Low.X < range.Low.X)
                range.Low.X = ele.Range.Low.X;

            if (ele.Range.Low.Y < range.Low.Y)
                range.Low.Y = ele.Range.Low.Y;

            if (ele.Range.High.X > range.High.X)
                range.High.X = ele.Range.High.X;

            if (ele.Range.High.Y > range.High.Y)
                range.High.Y = ele.Range.High.Y;
        }
        return range;
    }




    /// <summary>
    /// Get element rotation about Z   
    /// </summary>
    /// <param name="element"></param>
    /// <returns></returns>
    public static double AngleAboutZ(this Element element)
    {
        // Null and non-graphical elements, unsupported types and any exception all give 0.0. A
        // caller therefore cannot tell these cases apart from a true zero angle.
        if (element == null)
            return 0.0;
        if (!element.IsGraphical)
            return 0.0;
        Matrix3D m;
        try
        {
            switch (element.Type)
            {
                case MsdElementType.Line:
                    var line = element.AsLineElement();
                    // A line has no rotation matrix, so its angle is taken from the direction from
                    // start to end.
                    return peldabex_PointExtensions.Angle(line.StartPoint, line.EndPoint);
                case MsdElementType.CellHeader:
                    m = (element.AsCellElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.Text:
                    m = (element.AsTextElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.TextNode:
                    m = (element.AsTextNodeElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.Tag:
                    m = (element.AsTagElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.SharedCell:
                    m = (element.AsSharedCellElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.Cone:
                    m = (element.AsConeElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.Ellipse:
                    m = (element.AsEllipseElement().Rotation.AsNETMatrix3d());
                    break;
                case MsdElementType.Dimension:
                    m = (element.AsDimensionElement().Rotation.AsNETMatrix3d());
                    break;
                default:
                    return 0.0;
            }
        }
        catch
        {
            return 0.0;
        }
        // Every path that reaches this line has assigned m. The angle in radians is atan2 of the
        // first column's first two entries, so an identity rotation gives atan2(0,1)=0.
        return Math.Atan2(m.M21, m.M11);
    }



    /// <summary>
    /// Get Angle around Z in radians   
    /// </summary>
    /// <param name="rotationMatrix3d"></param>
    /// <returns></returns>
    public static double AngleAboutZ(this Matrix3d rotationMatrix3d)
    {
        // Uses the same formula as the element overload, so both agree for equal rotations.
        Matrix3D rotationMatrix = (rotationMatrix3d.AsNETMatrix3d());

        var psi = Math.Atan2(rotationMatrix.M21, rotationMatrix.M11);

        return psi;


    }


    public static Matrix3D AsNETMatrix3d(this Matrix3d m)
    {

        // Each MicroStation row becomes a WPF row in the upper 3x3 block, and the translation row
        // is left zero. The angle readers here only use entries from M11 to M33.
        return new Matrix3D(m.RowX.X, m.RowX.Y, m.RowX.Z, 0f,
                            m.RowY.X, m.RowY.Y, m.RowY.Z, 0f,
                            m.RowZ.X, m.RowZ.Y, m.RowZ.Z, 0f,
                            0, 0, 0, 0);
    }

    #region Rotation

    /// <summary>
    /// The angles are in degrees, since the WPF Quaternion takes degrees. The X rotation is applied
    /// first. The Y and Z axes are then taken after transformation by the matrix built so far, so
    /// each later turn is about an already rotated axis. Matrix3D is a struct, so the caller's
    /// matrix is unchanged and the result is returned.
    /// </summary>
    public static Matrix3D RotateXYZ(this Matrix3D matrix, double xRotationDegrees, double yRotationDegrees, double zRotationDegrees)

    {

        matrix.Rotate(new Quaternion(new Vector3D(1, 0, 0), xRotationDegrees));

        var rotatedYAxis = matrix.Transform(new Vector3D(0, 1, 0));

        matrix.Rotate(new Quaternion(rotatedYAxis, yRotationDegrees));

        var rotatedZAxis = matrix.Transform(new Vector3D(0, 0, 1));

        matrix.Rotate(new Quaternion(rotatedZAxis, zRotationDegrees));

        return matrix;

    }


    /// <summary>
    /// Extracts three radian angles from the rotation entries. The fourth component is unused, and
    /// the identity matrix gives (0,0,0).
    /// </summary>
    public static Point3D AngleXYZ(this Matrix3D matrix)
    {

        Point3D p = new Point3D();

        var theta = Math.Atan2(matrix.M32, matrix.M33); // pitch, around x

        var phi = Math.Atan2(matrix.M31, Math.Sqrt((matrix.M32 * matrix.M32) + (matrix.M33 * matrix.M33))); // roll aroung y

        var psi = Math.Atan2(matrix.M21, matrix.M11);  // yaw around z
        p.X = theta;
        p.Y = phi;
        p.Z = psi;
        return p;
    }




    #endregion


    /// <summary>
    /// Applies scale and Z rotation about a fixed point, then moves the result by pointDistance,
    /// all through one transform.
    /// </summary>
    public static void ScaleRotateMove(this Element ele, double angle, Point3d pointFixed,
     Point3d pointDistance, Point3d pointScaleFactors)
    {
        // Axis index 2 selects the Z axis. In the product t1*t2, points are scaled first and
        // rotated second.
        var t1 = peldabex.ActiveApplication.Matrix3dFromAxisAndRotationAngle(2, angle);
        var t2 = peldabex.ActiveApplication.Matrix3dFromScaleFactors(pointScaleFactors.X, pointScaleFactors.Y, pointScaleFactors.Z);

        var m = peldabex.ActiveApplication.Matrix3dFromMatrix3dTimesMatrix3d(ref t1, ref t2);

        // The fixed point stays where it is under the scale and rotation.
        var M = peldabex.ActiveApplication.Transform3dFromMatrix3dAndFixedPoint3d(ref m, ref pointFixed);
        var t3 = peldabex.ActiveApplication.Transform3dFromXYZ(pointDistance.X, pointDistance.Y, pointDistance.Z);

        // t3*M applies the scale-rotate first and then the translation. Reversing the order would
        // also rotate the offset. The element is changed through Transform, and nothing here
        // writes it back to the model.
        t3 = peldabex.ActiveApplication.Transform3dFromTransform3dTimesTransform3d(ref t3, ref M);

        ele.Transform(ref t3);
    }
}
