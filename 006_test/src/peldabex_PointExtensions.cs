/*
 * Point and vector helpers built on the MicroStation interop Point3d struct, which the code uses
 * as a nullable value type. They cover unit conversion, arithmetic, distance, angle, text
 * round-tripping, a farthest-pair estimate, a three-point radius and a clockwise comparator. The
 * arithmetic extensions change their by-value copy and return it, so callers must use the return
 * value; the argument itself is never changed. AsString and GetPoint3d(string) form a matched
 * pair: the parser accepts exactly the "x=…, y=…, z=…" text the formatter writes. Unit conversion
 * and rotation read from, or create elements through, the active application and model.
 */
using System.Globalization;

public static class peldabex_PointExtensions
{
    /// <summary>
    /// Recomputed on every read from the active model's global origin, converted with
    /// To_MasterUnit.
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.Point3d GlobalOrigin_in_MasterUnit { get { return peldabex.ActiveApplication.ActiveModelReference.GlobalOrigin.To_MasterUnit(); } }

    public static Bentley.Interop.MicroStationDGN.Point3d To_MasterUnit(this Bentley.Interop.MicroStationDGN.Point3d p)
    {
        // Each coordinate is divided by the active model's UORsPerMasterUnit; with 10000 UORs per
        // master unit, X = 25000 becomes 2.5.
        return new Bentley.Interop.MicroStationDGN.Point3d() { X=p.X / peldabex.ActiveApplication.ActiveModelReference.UORsPerMasterUnit, Y = p.Y / peldabex.ActiveApplication.ActiveModelReference.UORsPerMasterUnit, Z = p.Z / peldabex.ActiveApplication.ActiveModelReference.UORsPerMasterUnit };
    } // peldabex_PointExtensions.To_MasterUnit()

    public static Bentley.Interop.MicroStationDGN.Point3d MidPoint(this Bentley.Interop.MicroStationDGN.Point3d p1, Bentley.Interop.MicroStationDGN.Point3d p2)
    {
        // Averages each coordinate; unlike the LineElement overload it takes two loose points.
        return new Bentley.Interop.MicroStationDGN.Point3d() { X= (p2.X + p1.X) / 2, Y = (p2.Y + p1.Y) / 2, Z = (p2.Z + p1.Z) / 2 };
    }

    public static Bentley.Interop.MicroStationDGN.Point3d RotateAboutZ(this Bentley.Interop.MicroStationDGN.Point3d p, double angle, Bentley.Interop.MicroStationDGN.Point3d pivot)
    {
        // A temporary line from p to pivot is used only for its geometry: rotating it about pivot
        // moves its start point, which is the rotated p.
        Bentley.Interop.MicroStationDGN.LineElement le = peldabex.ActiveApplication.CreateLineElement2(null, p, pivot);
        le.RotateAboutZ(pivot, angle);
        return le.StartPoint;
    }

    public static bool IsPointInBetween(this Bentley.Interop.MicroStationDGN.Point3d Point2check, Bentley.Interop.MicroStationDGN.Point3d PointA, Bentley.Interop.MicroStationDGN.Point3d PointB)
    {
        // Both tests use position vectors from the world origin (0,0,0), not from a centre point.
        // For A (1,0,0), B (0,1,0) and check (1,1,0), both dot products are 1, so it is true. For
        // check (-1,-1,0), the first is -1, so it is false. A zero product, as when check is
        // parallel to A or B, still counts as in between.
        if (peldabex.ActiveApplication.Point3dDotProduct(
            peldabex.ActiveApplication.Point3dCrossProduct(PointA, Point2check),
            peldabex.ActiveApplication.Point3dCrossProduct(PointA, PointB)) >= 0)
        {
            if (peldabex.ActiveApplication.Point3dDotProduct(
            peldabex.ActiveApplication.Point3dCrossProduct(PointB, Point2check),
            peldabex.ActiveApplication.Point3dCrossProduct(PointB, PointA)) >= 0)
            {
                return true;
            }
        }

        return false;
    }

    public static Bentley.Interop.MicroStationDGN.Point3d Add(this Bentley.Interop.MicroStationDGN.Point3d p, Bentley.Interop.MicroStationDGN.Vector3d v)
    {
        // Point3d is a struct, so this changes only the local copy; the caller's point stays as it
        // was.
        p.X += v.X; p.Y += v.Y; p.Z += v.Z;
        return p;
    }

    public static Bentley.Interop.MicroStationDGN.Point3d Subtract(this Bentley.Interop.MicroStationDGN.Point3d p, Bentley.Interop.MicroStationDGN.Vector3d v)
    {
        p.X -= v.X; p.Y -= v.Y; p.Z -= v.Z;
        return p;
    } // peldabex_PointExtensions.Subtract()

    public static Bentley.Interop.MicroStationDGN.Point3d Add(this Bentley.Interop.MicroStationDGN.Point3d p, Bentley.Interop.MicroStationDGN.Point3d v_asPoint)
    {
        p.X += v_asPoint.X; p.Y += v_asPoint.Y; p.Z += v_asPoint.Z;
        return p;
    }

    public static Bentley.Interop.MicroStationDGN.Point3d Multiply(this Bentley.Interop.MicroStationDGN.Point3d p, double factor)
    {
        p.X *= factor; p.Y *= factor; p.Z *= factor;
        return p;
    } // peldabex_PointExtensions.Multiply()

    public static Bentley.Interop.MicroStationDGN.Point3d Subtract(this Bentley.Interop.MicroStationDGN.Point3d p, Bentley.Interop.MicroStationDGN.Point3d v_asPoint)
    {
        // Adds the negated point, so (5,5,5) minus (1,2,3) gives (4,3,2).
        return Add(p, v_asPoint.Invert());
    } // peldabex_PointExtensions.Subtract()

    public static Bentley.Interop.MicroStationDGN.Point3d Invert(this Bentley.Interop.MicroStationDGN.Point3d p)
    {
        p.X = -p.X; p.Y = -p.Y; p.Z = -p.Z;
        return p;
    } // peldabex_PointExtensions.Invert()

    public static Bentley.Interop.MicroStationDGN.Point3d AsPoint(this Bentley.Interop.MicroStationDGN.Vector3d v)
    {
        return new Bentley.Interop.MicroStationDGN.Point3d() { X=v.X, Y=v.Y, Z=v.Z };
    } // peldabex_PointExtensions.AsPoint()
    public static Bentley.Interop.MicroStationDGN.Point3d GetPoint3d(double x, double y, double z)
    {
        return new Bentley.Interop.MicroStationDGN.Point3d() { X = x, Y = y, Z = z };
    } // peldabex_PointExtensions.GetPoint3d()
    public static double DistanceTo(this Bentley.Interop.MicroStationDGN.Point3d s, Bentley.Interop.MicroStationDGN.Point3d p)
    {
        double deltaX = s.X - p.X;
        double deltaY = s.Y - p.Y;
        double deltaZ = s.Z - p.Z;

        return System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY + deltaZ * deltaZ);
    }

    /// <summary>
    /// Returns e minus a, the vector from a to e, held in a Point3d.
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.Point3d GetVector3D(Bentley.Interop.MicroStationDGN.Point3d a, Bentley.Interop.MicroStationDGN.Point3d e)
    {
        return new Bentley.Interop.MicroStationDGN.Point3d() { X = e.X - a.X, Y = e.Y - a.Y, Z = e.Z - a.Z };
    } // peldabex_PointExtensions.GetVector3D()
    public static Bentley.Interop.MicroStationDGN.Point3d GetVector3D(Bentley.Interop.MicroStationDGN.Point3d a, Bentley.Interop.MicroStationDGN.Point3d e, int skalarfactor)
    {
        // The int factor multiplies each component after subtraction; a factor of -1 gives the
        // vector from e to a.
        return new Bentley.Interop.MicroStationDGN.Point3d() { X = (e.X - a.X) * skalarfactor, Y = (e.Y - a.Y) * skalarfactor, Z = (e.Z - a.Z) * skalarfactor };
    } // peldabex_PointExtensions.GetVector3D()
    public static double Angle(this Bentley.Interop.MicroStationDGN.Point3d p1, Bentley.Interop.MicroStationDGN.Point3d p2)
    {
        // Gives the direction from p2 to p1 in radians, in the range -π to π; p1 (0,1) and p2
        // (0,0) give π/2.
        return System.Math.Atan2(p1.Y - p2.Y, p1.X - p2.X);
    } // peldabex_PointExtensions.Angle()

    public static string AsString(this Bentley.Interop.MicroStationDGN.Point3d p)
    {
        // The invariant culture keeps the decimal point independent of locale. Values are rounded
        // to two decimals, so a round trip through GetPoint3d(string) loses precision beyond that.
        return string.Format(CultureInfo.InvariantCulture, "x={0:0.00}, y={1:0.00}, z={2:0.00}", p.X, p.Y, p.Z);
    } // peldabex_PointExtensions.AsString()

    public static string AsString(this Bentley.Interop.MicroStationDGN.Vector3d v)
    {
        return string.Format(CultureInfo.InvariantCulture, "x={0:0.00}, y={1:0.00}, z={2:0.00}", v.X, v.Y, v.Z);
    } // peldabex_PointExtensions.AsString()

    public static Bentley.Interop.MicroStationDGN.Point3d? GetPoint3d(string s)
    {
        // s must not be null. The split keeps the space after each comma, which is why the y and z
        // tokens are checked with a leading space and cut after three characters.
        string[] a = s.Split(',');
        if (a.Length == 3 && a[0].StartsWith("x=") && a[1].StartsWith(" y=") && a[2].StartsWith(" z="))
        {
            try
            {
                return peldabex_PointExtensions.GetPoint3d(double.Parse(a[0].Substring(2), CultureInfo.InvariantCulture), double.Parse(a[1].Substring(3), CultureInfo.InvariantCulture), double.Parse(a[2].Substring(3), CultureInfo.InvariantCulture));
            }
            catch
            {
                // A number that cannot be parsed gives null instead of an exception, the same as a
                // wrong layout.
                return null;
            }
        }

        return null;
    } // peldabex_PointExtensions.GetPoint3d()

    public static Bentley.Interop.MicroStationDGN.Point3d GetPoint3d(this Bentley.Interop.MicroStationDGN.Point3d point, double x, double y, double z)
    {
        // The incoming value is ignored and replaced; since the struct is passed by value, the
        // caller's variable changes only through the returned result.
        point = new Bentley.Interop.MicroStationDGN.Point3d() { X = x, Y = y, Z = z };
        return point;
    }

    /// <summary>
    /// https://stackoverflow.com/questions/4221996/quickly-find-the-two-points-that-are-the-farthest-away-from-each-other
    /// </summary>
    public static void GetMinMaxPoint(Bentley.Interop.MicroStationDGN.Point3d[] cp, out Bentley.Interop.MicroStationDGN.Point3d min, out Bentley.Interop.MicroStationDGN.Point3d max, out Bentley.Interop.MicroStationDGN.Point3d mid)
    {
        // Default values
        min = new Bentley.Interop.MicroStationDGN.Point3d();
        // With null or empty input, all three outputs stay at (0,0,0).
        max = new Bentley.Interop.MicroStationDGN.Point3d();
        mid = new Bentley.Interop.MicroStationDGN.Point3d();

        // Check conditions
        if (cp == null || cp.Length < 1) return;

        // First guess of end points of diameter
        min = cp[0];
        // With one point, only min is set; max and mid remain (0,0,0).
        if (cp.Length < 2) return;

        // Two passes estimate the farthest pair: first the point farthest from cp[0], then the
        // point farthest from that one. For (0,0), (1,0), (5,0) and (2,3), the first pass moves
        // max to (5,0). The second finds nothing farther from it than (0,0), so mid is (2.5,0,0).
        // The result is an estimate, not an exhaustive search.
        max = cp[1];
        //foreach point we loop over all other points
        for (int i = 0; i < cp.Length; i++)
        {
            // Calculate distance
            var distanceCandidate = cp[i].DistanceTo(min);
            // Recomputed each iteration because max may have just changed; only a strictly greater
            // distance replaces it, so ties keep the earlier point.
            var trueDistance = max.DistanceTo(min);
            //if the distance between the current point and the stored minimum is greater
            // than the stored distance, we take the current point as new max
            if (distanceCandidate > trueDistance)
                max = cp[i];
        }

        for (int i = 0; i < cp.Length; i++)
        {
            // Calculate distance
            var distanceCandidate = cp[i].DistanceTo(max);
            var trueDistance = min.DistanceTo(max);
            //if the distance between the current point and the stored maximum is greater
            // than the stored distance, we take the current point as new min
            if (distanceCandidate > trueDistance)
                min = cp[i];
        }

        // The midpoint of the two chosen end points, not the centroid of all points.
        mid = MidPoint(min,max);
    } // peldabex_PointExtensions.GetMinMaxPoint()

    public static double GetRadiusFrom3Points(Bentley.Interop.MicroStationDGN.Point3d a, Bentley.Interop.MicroStationDGN.Point3d b, Bentley.Interop.MicroStationDGN.Point3d c)
    {
        Bentley.Interop.MicroStationDGN.ArcElement arc;
        try
        {
            // Any exception while building the arc through the three points turns into NaN, so
            // callers must check with double.IsNaN.
            arc = peldabex.ActiveApplication.CreateArcElement3(null, a, b, c);
        }
        catch
        {
            return double.NaN;
        }

        return arc.PrimaryRadius;
    } // peldabex_PointExtensions.GetRadiusFrom3Points()

    /// <summary>
    /// http://stackoverflow.com/questions/41697/sort-points-clockwise
    /// comparator that returns true if a's polar angle (counter-clockwise, from east) relative to center is less than b's angle
    /// </summary>
    private static bool PointsClockwise(this Bentley.Interop.MicroStationDGN.Point3d a, Bentley.Interop.MicroStationDGN.Point3d b, Bentley.Interop.MicroStationDGN.Point3d center)
    {
        // compare using <, so angles will be sorted east -< north -< west -< south -< east
        // order of params reversed because y-axis is inverted in screen coords, so it's a clockwise, not counterclockwise, order

        if ((a.X - center.X) >= 0 && (b.X - center.X) < 0)
            return true;
        // Only X and Y are compared. Points with X at or right of the centre come before points
        // left of it.
        if ((a.X - center.X) < 0 && (b.X - center.X) >= 0)
            return false;
        // When both points lie within 0.00001 of the centre's vertical line, only Y decides.
        if (System.Math.Abs(a.X - center.X) <= 0.00001 && System.Math.Abs(b.X - center.X) <= 0.00001)
        {
            if ((a.Y - center.Y) >= 0 || (b.Y - center.Y) >= 0)
                return a.Y > b.Y;
            return b.Y > a.Y;
        }

        // compute the cross product of vectors (center -> a) x (center -> b)
        double det = (a.X - center.X) * (b.Y - center.Y) - (b.X - center.X) * (a.Y - center.Y);
        // A negative value means b lies clockwise from a around center, so a comes first.
        if (det < 0)
            return true;
        if (det > 0)
            return false;

        // points a and b are on the same line from the center
        // check which point is closer to the center
        double d1 = (a.X - center.X) * (a.X - center.X) + (a.Y - center.Y) * (a.Y - center.Y);
        double d2 = (b.X - center.X) * (b.X - center.X) + (b.Y - center.Y) * (b.Y - center.Y);
        // For points on the same ray from the centre, the farther one comes first.
        return d1 > d2;
    }
} // peldabex_PointExtensions()
