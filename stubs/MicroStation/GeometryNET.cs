// Stand-in for MicroStation's Bentley.GeometryNET: the value types and curve containers the built code calls.
using System.Collections.Generic;
using System.Linq;

namespace Bentley.GeometryNET
{
    public struct DPoint3d
    {
        public DPoint3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public static DPoint3d FromXYZ(double x, double y, double z) { return new DPoint3d(x, y, z); }
        public static explicit operator DPoint3d(DPoint2d p) { return new DPoint3d(p.X, p.Y, 0); }
        public static explicit operator DPoint3d(DVector3d v) { return new DPoint3d(v.X, v.Y, v.Z); }
        internal double[] A() { return new[] { X, Y, Z }; }
        internal static DPoint3d Of(double[] a) { return new DPoint3d(a[0], a[1], a[2]); }
    }

    public struct DPoint2d
    {
        public DPoint2d(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct DVector3d
    {
        public DVector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public DVector3d(DPoint3d p) : this(p.X, p.Y, p.Z) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>Integer points.</summary>
    public struct Point2d { public int X, Y; }
    public struct Point3d { public int X, Y, Z; }

    public struct DMatrix3d
    {
        readonly double[] m;

        public DMatrix3d(double xx, double xy, double xz, double yx, double yy, double yz, double zx, double zy, double zz)
        {
            m = new[] { xx, xy, xz, yx, yy, yz, zx, zy, zz };
        }

        double[] M { get { return m ?? new double[9]; } }
        public static DMatrix3d Identity { get { return new DMatrix3d(1, 0, 0, 0, 1, 0, 0, 0, 1); } }
        public DVector3d RowX { get { return new DVector3d(M[0], M[1], M[2]); } }
        public DVector3d RowY { get { return new DVector3d(M[3], M[4], M[5]); } }
        public DVector3d RowZ { get { return new DVector3d(M[6], M[7], M[8]); } }
        internal double[] A() { return (double[])M.Clone(); }
    }

    /// <summary>A matrix and a translation (Ustation.Geo transform: 9 numbers row by row, then the translation).</summary>
    public struct DTransform3d
    {
        double[] t;

        internal DTransform3d(double[] t) { this.t = t; }

        internal double[] A() { return t ?? Ustation.Geo.Identity.Concat(new double[3]).ToArray(); }

        public DPoint3d Translation
        {
            get { double[] a = A(); return new DPoint3d(a[9], a[10], a[11]); }
            set { t = A().Take(9).Concat(new[] { value.X, value.Y, value.Z }).ToArray(); }
        }
    }

    /// <summary>A part of a curve: a polyline through its points.</summary>
    public class CurvePrimitive
    {
        /// <summary>
        /// Unlike Bentley.GeometryNET, where a CurvePrimitive can be a line, an arc, a B-spline or
        /// another curve type, every primitive in this stub is only a list of points read as a
        /// polyline.
        /// </summary>
        internal readonly List<double[]> Points;
        internal CurvePrimitive(List<double[]> points) { Points = points; }
    }

    /// <summary>The parts of a curve element.</summary>
    public class CurveVector
    {
        readonly List<CurvePrimitive> parts;
        internal CurveVector(IEnumerable<CurvePrimitive> parts) { this.parts = parts.ToList(); }
        public int Count { get { return parts.Count; } }
        public CurvePrimitive GetAt(int index) { return parts[index]; }
    }
}

namespace Bentley.GeometryNET.Structs
{
    /// <summary>Imported by the built code; none of its types is called.</summary>
    internal static class NamespaceOnly { }
}
