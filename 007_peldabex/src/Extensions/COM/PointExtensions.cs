using Bentley.Interop.MicroStationDGN;
using System;
using System.Collections.Generic;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// This class contains methods relating to Point2D and Point3d objects.  
    /// You can simply call the methods from the Point2D/Point3d object directly.
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Returns XY=3.00,4.00,0.00
        /// </summary>        
        public static string cc_AsKeyIn(this Point3d p)
        {
            // Each coordinate is formatted by the double cc_ToString extension, so the key-in
            // shares its number format.
            return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString() + "," + p.Z.cc_ToString();
        }

        /// <summary>
        /// Returns XY=3.00,4.00
        /// </summary>        
        public static string cc_AsKeyIn(this Point2d p)
        {
            return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString();
        }

        /// <summary>
        /// Converts a 3D point from UORs to master units
        /// </summary>        
        public static Point3d ToMasterUnit(this Point3d p, ModelReference modelReference = null)
        {
            // A null model falls back to the active model, whose unit factor may differ from the
            // point's own model.
            if (modelReference == null)
            {
                modelReference = Active.Application.ActiveModelReference;
            }

            Point3d p2;

            // Each coordinate is divided by UORsPerMasterUnit; with 1000 UORs per master unit,
            // 2500 becomes 2.5.
            p2.X = p.X / modelReference.UORsPerMasterUnit;
            p2.Y = p.Y / modelReference.UORsPerMasterUnit;
            p2.Z = p.Z / modelReference.UORsPerMasterUnit;

            return p2;
        }

        /// <summary>
        /// Gets the midpoint between two points.
        /// </summary>
        public static Point3d MidPoint(this Point3d p1, Point3d p2)
        {
            Point3d returnValue;
            returnValue.X = (p2.X + p1.X) / 2;
            returnValue.Y = (p2.Y + p1.Y) / 2;
            returnValue.Z = (p2.Z + p1.Z) / 2;
            return returnValue;
        }

        /// <summary>
        /// Determines if a point is on the left side of a line
        /// http://www.gamedev.net/topic/416393-determining-a-point-is-left-or-right-of-a-line/
        /// </summary>        
        public static bool IsOnLeftSide(this Point3d pointToCheck, Point3d startPoint, Point3d endPoint)
        {
            // Bruteforce solution
            if ((pointToCheck.X - startPoint.X) * (endPoint.Y - startPoint.Y) - (pointToCheck.Y - startPoint.Y) * (endPoint.X - startPoint.X) < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rotates a point in the XY plane
        /// </summary>
        /// <param name="p">The point to rotate</param>
        /// <param name="angle">The angle in radians</param>
        /// <param name="pivot">The point to rotate the specified point about</param>
        /// <returns>A point rotated in the XY plane</returns>
        public static Point3d RotateAboutZ(this Point3d p, double angle, Point3d pivot)
        {
            // The point is rotated by building a temporary line element and rotating it about the
            // pivot; the pivot end stays fixed, so the start point is the result.
            LineElement lineElement1 = Active.Application.CreateLineElement2(null, ref p, ref pivot);
            lineElement1.RotateAboutZ(ref pivot, angle);
            return lineElement1.StartPoint;
        }

        /// <summary>
        /// Determines if a point is between two points..
        /// </summary>        
        public static bool IsPointInBetween(this Point3d pointToCheck, Point3d pointA, Point3d pointB)
        {
            // The cross products are taken about the origin, not a shared vertex, so the test asks
            // whether the point's direction lies within the angle between A and B as seen from the
            // origin.
            Point3d crossToCheck = Active.Application.Point3dCrossProduct(ref pointA, ref pointToCheck);
            Point3d crossToOther = Active.Application.Point3dCrossProduct(ref pointA, ref pointB);

            // A zero dot product passes, so boundary and collinear cases count as between.
            if (Active.Application.Point3dDotProduct(ref crossToCheck, ref crossToOther) >= 0)
            {
                crossToCheck = Active.Application.Point3dCrossProduct(ref pointB, ref pointToCheck);
                crossToOther = Active.Application.Point3dCrossProduct(ref pointB, ref pointA);

                if (Active.Application.Point3dDotProduct(ref crossToCheck, ref crossToOther) >= 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Adds v to p1 and returns p1
        /// </summary>        
        public static Point3d Add(this Point3d p, Vector3d v)
        {
            // Point3d is a struct, so the caller's value is untouched and the sum is returned.
            p.X += v.X;
            p.Y += v.Y;
            p.Z += v.Z;

            return p;
        }

        /// <summary>
        /// Subtracts v from p1 and returns p1
        /// </summary>        
        public static Point3d Subtract(this Point3d p, Vector3d v)
        {
            p.X -= v.X;
            p.Y -= v.Y;
            p.Z -= v.Z;

            return p;
        }

        /// <summary>
        /// Adds v_asPoint to p and returns p.
        /// </summary>        
        public static Point3d Add(this Point3d p, Point3d v_asPoint)
        {
            p.X += v_asPoint.X;
            p.Y += v_asPoint.Y;
            p.Z += v_asPoint.Z;

            return p;
        }

        /// <summary>
        /// Multiplies the point p by a factor (scaling) and returns p
        /// </summary>        
        public static Point3d Multiply(this Point3d p, double factor)
        {
            p.X *= factor;
            p.Y *= factor;
            p.Z *= factor;

            return p;
        }

        /// <summary>
        /// Subtracts v_asPoint from p and returns p
        /// </summary>        
        public static Point3d Subtract(this Point3d p, Point3d v_asPoint)
        {
            // Subtraction adds the negated point; like Add, it works on copies.
            return p.Add(v_asPoint.Invert());
        }

        /// <summary>
        /// Returns the inverted point
        /// </summary>        
        public static Point3d Invert(this Point3d p)
        {
            p.X = -p.X;
            p.Y = -p.Y;
            p.Z = -p.Z;
            return p;
        }

        /// <summary>
        /// Determines if the point is the same as the point passed in.
        /// </summary>
        /// <param name="threshold">The point must be this close to another point to be considered "the same" the smaller the number the more accurate</param>
        public static bool IsSame(this Point3d p, Point3d p2, double threshold = .00001)
        {
            // Points closer than the threshold count as the same; the test is strict, so a
            // distance exactly equal to it does not match.
            return (p.DistanceTo(p2) < threshold);
        }

        /// <summary>
        /// Converts a vector to a point3d
        /// </summary>        
        public static Point3d AsPoint(this Vector3d v)
        {
            return new Point3d() { X = v.X, Y = v.Y, Z = v.Z };
        }

        /// <summary>
        /// Gets the distance between two points
        /// </summary>
        public static double DistanceTo(this Point3d s, Point3d p)
        {
            double dX = (s.X - p.X);
            double dY = (s.Y - p.Y);
            double dZ = (s.Z - p.Z);

            return Math.Sqrt(dX * dX + dY * dY + dZ * dZ);
        }

        /// <summary>
        /// Gets the angle between two points using atan2
        /// </summary>        
        public static double Angle(this Point3d p1, Point3d p2)
        {
            // The result is the direction from p2 to p1 in radians, in (-π, π], using XY only.
            return Math.Atan2(p1.Y - p2.Y, p1.X - p2.X);
        }

        /// <summary>
        /// Gets the minimum, maximum and midpoint of an array of points
        /// </summary>        
        public static void GetMinMaxPoint(Point3d[] cp,
            out Point3d min, out Point3d max, out Point3d mid)
        {
            min = new Point3d();
            max = new Point3d();
            mid = new Point3d();

            // A null or empty array leaves all three outputs at the origin.
            if (cp == null || cp.Length < 1)
            {
                return;
            }

            // With a single point, min is that point and max and mid stay at the origin.
            min = cp[0];

            if (cp.Length < 2)
            {
                return;
            }

            max = cp[1];

            // The first pass makes max the point farthest from the first point; it is rescanned
            // from index 0, which is harmless since the comparison is strict.
            for (int i = 0; i < cp.Length; i++)
            {
                double distanceToMax = DistanceTo(cp[i], min);
                double distanceMaxToMin = DistanceTo(max, min);

                if (distanceToMax > distanceMaxToMin)
                {
                    max = cp[i];
                }
            }

            // The second pass makes min the point farthest from max, giving an approximate far
            // pair rather than a coordinate-wise minimum and maximum.
            for (int i = 0; i < cp.Length; i++)
            {
                double distanceToMin = DistanceTo(cp[i], max);
                double distanceMinTomax = DistanceTo(min, max);

                if (distanceToMin > distanceMinTomax)
                {
                    min = cp[i];
                }
            }

            mid = min.MidPoint(max);
        }

        /// <summary>
        /// Gets the radius from 3 points.  If no arc can be created from the 3 points given, NaN is returned
        /// </summary>
        public static double GetRadiusFrom3Points(Point3d a, Point3d b, Point3d c)
        {
            ArcElement arc;

            try
            {
                // Collinear or coincident points make arc creation throw; that case is reported as
                // NaN.
                arc = Active.Application.CreateArcElement3(null, ref a, ref b, ref c);
            }
            catch
            {
                return Double.NaN;
            }

            return arc.PrimaryRadius;
        }

        /// <summary>
        /// A method used for sorting points around a center point
        /// http://www.mathworks.com/matlabcentral/fileexchange/16454-sort-2d-points-around-centriod-clockwise-or-counter-wise
        /// </summary>        
        private static bool PointsClockwise(this Point3d a, Point3d b, Point3d center)
        {
            // Points to the right of the center (X at or above it) sort before points to its left.
            if (a.X - center.X >= 0 && b.X - center.X < 0)
                return true;
            if (a.X - center.X < 0 && b.X - center.X >= 0)
                return false;
            // When both points lie on the vertical through the center, the Y values decide the
            // order.
            if (Math.Abs(a.X - center.X) <= .00001 && Math.Abs(b.X - center.X) <= .00001)
            {
                if (a.Y - center.Y >= 0 || b.Y - center.Y >= 0)
                    return a.Y > b.Y;
                return b.Y > a.Y;
            }

            // compute the cross product of vectors (center -> a) x (center -> b)
            double det = (a.X - center.X) * (b.Y - center.Y) - (b.X - center.X) * (a.Y - center.Y);

            // A negative cross product means a comes before b going clockwise.
            if (det < 0)
                return true;
            if (det > 0)
                return false;

            // points a and b are on the same line from the center
            // check which point is closer to the center
            double d1 = (a.X - center.X) * (a.X - center.X) + (a.Y - center.Y) * (a.Y - center.Y);
            double d2 = (b.X - center.X) * (b.X - center.X) + (b.Y - center.Y) * (b.Y - center.Y);
            // When the points lie on the same ray from the center, the farther one comes first.
            return d1 > d2;
        }

        /// <summary>
        /// Converts the value to a string in the format  #0.00                
        /// </summary>        
        public static string cc_ToString(this Point3d p)
        {
            // The empty format and the comma delimiter are passed to the double formatter.
            return p.cc_ToString("");
        }

        /// <summary>
        /// Converts the value to a string in the format  #0.00                
        /// </summary>        
        public static string cc_ToString(this Point3d p, string format)
        {
            return p.cc_ToString(format, ",");
        }

        /// <summary>
        /// Converts the value to a string in the format  #0.00                
        /// </summary>        
        public static string cc_ToString(this Point3d p, string format, string delimiter)
        {
            return p.X.cc_ToString(format) + delimiter + p.Y.cc_ToString(format) + delimiter + p.Z.cc_ToString(format);
        }

        /// <summary>
        /// Converts the value to a string in the format  #0.00                
        /// </summary>        
        public static string cc_ToString(this Point3d p, string formatX, string formatY, string formatZ, string delimiter)
        {
            return p.X.cc_ToString(formatX) + delimiter + p.Y.cc_ToString(formatY) + delimiter + p.Z.cc_ToString(formatZ);
        }

        /// <summary>
        /// Returns a list of distinct points from the points list passed in.
        /// </summary>        
        public static List<Point3d> DistinctPoint(this List<Point3d> points)
        {
            List<Point3d> distinctPoints = new List<Point3d>();

            // The first occurrence is kept and order is preserved; this is O(n²) in the number of
            // points.
            foreach (Point3d point in points)
            {
                if (!distinctPoints.IsInList(point))
                    distinctPoints.Add(point);
            }

            return distinctPoints;
        }

        /// <summary>
        /// Determines if the point is in the points list given                
        /// </summary>        
        public static bool IsInList(this List<Point3d> points, Point3d pointToTest)
        {
            foreach (Point3d point in points)
            {
                // The tolerance is absolute, so near-duplicates that chain within it can still
                // both be kept, since matching is not transitive.
                if (point.IsSame(pointToTest, .00001))
                    return true;
            }

            return false;
        }
    }
}
