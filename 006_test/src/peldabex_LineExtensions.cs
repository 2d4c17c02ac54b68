/*
 * Geometry helpers for MicroStation line elements: midpoint, a 2D side test, a line centred on a
 * point, and a line re-added through imported native line-style calls that take raw element and
 * model handles.
 */
using Bentley.Interop.MicroStationDGN;
public static class peldabex_LineExtensions
{
    public static Bentley.Interop.MicroStationDGN.Point3d MidPoint(this LineElement le)
    {
        // Each coordinate is averaged separately, so start (0,0,0) and end (4,2,6) give (2,1,3).
        return new Bentley.Interop.MicroStationDGN.Point3d() { X = ((le.StartPoint.X + le.EndPoint.X) / 2), Y= ((le.StartPoint.Y + le.EndPoint.Y) / 2), Z = ((le.StartPoint.Z + le.EndPoint.Z) / 2) };
    } // peldabex_LineExtensions.MidPoint()

    public static bool IsOneSideOrTheOther(Point3d p, LineElement l)
    {
        // Z is ignored. For start (0,0), end (1,0) and p (0,1) the value is -1, so points left of
        // the start-to-end direction return true, and points on the line or to its right return
        // false.
        if (((p.X - l.StartPoint.X) * (l.EndPoint.Y - l.StartPoint.Y) - (p.Y - l.StartPoint.Y) * (l.EndPoint.X - l.StartPoint.X)) < 0)
        {
		    return true;
        }
        return false;
    }

    public static LineElement GetLineElement(Point3d origin, Point3d direction, double lengthFromOriginInBothDirections)
    {
        // The direction is normalised so length is in model units: origin (0,0,0), direction
        // (3,4,0) and length 5 give end (3,4,0) and start (-3,-4,0).
        Bentley.Interop.MicroStationDGN.Vector3d dir = peldabex.ActiveApplication.Vector3dSubtractPoint3dPoint3d(direction, origin);
        dir = peldabex.ActiveApplication.Vector3dNormalize(dir);
        Point3d dirPt = dir.AsPoint();
        Point3d endPt = peldabex.ActiveApplication.Point3dAddScaled(origin, dirPt, lengthFromOriginInBothDirections);
        Point3d startPt = peldabex.ActiveApplication.Point3dAddScaled(origin, dirPt, -lengthFromOriginInBothDirections);
        return peldabex.ActiveApplication.CreateLineElement2(null, startPt, endPt);
    }

    public static void DropLineStyleAndAdd(LineElement line, ModelReference model)
    {
        long hModel = (model != null) ? model.MdlModelRefP() : 0;
        if (model == null)
        {
            // The active model handle is only fetched when no model is passed; otherwise the
            // passed model's handle is used.
            hModel = peldabex.ActiveApplication.ActiveModelReference.MdlModelRefP();
        }
        long elmDescr = 0;
        long lineParams = line.MdlElementDescrP(false);
        Imports.mdlLineStyle_getElementDescr(ref elmDescr, ref lineParams, hModel ,0);
        // The descriptor is added only when the native call filled in a non-zero one.
        if (elmDescr != 0)
        {
            Imports.mdlElmdscr_add(elmDescr);
        }
    } // peldabex_LineExtensions.DropLineStyleAndAdd()
} // peldabex_LineExtensions()
