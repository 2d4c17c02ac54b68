using System;
using System.Collections.Generic;
using System.Linq;

using Bentley.GeometryNET;
using Bentley.DgnPlatformNET;


namespace peldabex.Extensions.NET
{
    /// <summary>
    /// Point helpers for unit conversion, distance, tolerance comparison and text formatting.
    /// </summary>
    public static class PointExtensions
    { 

        /// <summary>
        /// Change value to master unit
        /// </summary>
        /// <param name="p">DPoint3d class</param>
        /// <param name="dgnModel">null to use the active model</param>
        /// <returns>converted DPoint3d class</returns>
        public static DPoint3d ToMasterUnit(this DPoint3d p, DgnModel dgnModel = null)
        {
            // A null model falls back to the active model, whose UorPerMaster then sets the scale.
            if (dgnModel == null) dgnModel = Active.DgnModel;
            var uor = dgnModel.GetModelInfo().UorPerMaster;
            // Every coordinate is divided by UORs per master unit; with 1000 UOR per meter,
            // (5000,2500,0) becomes (5,2.5,0).
            return new DPoint3d(p.X / uor, p.Y / uor, p.Z / uor);
        }

        /// <summary>
        /// Calculates the distance between two points.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="p"></param>
        /// <returns>distance</returns>
        public static double DistanceTo(this DPoint3d s, DPoint3d p)
        {
            double num1 = s.X - p.X;
            double num2 = s.Y - p.Y;
            double num3 = s.Z - p.Z;
            return Math.Sqrt(num1 * num1 + num2 * num2 + num3 * num3);
        }

        /// <summary>
        /// Determine if points are the same. 
        /// </summary>
        /// <param name="p">point</param>
        /// <param name="p2">other point</param>
        /// <param name="threshold">threshold (Default 1e-5)</param>
        /// <returns>if points are the same withing threshold returns true. false otherwise.</returns>
        public static bool IsSame(this DPoint3d p, DPoint3d p2, double threshold = 0.00001)
        {
            // Strict less-than: points exactly threshold apart count as different. The default
            // 1e-5 is in the points' own units, so UOR and master-unit coordinates need different
            // thresholds.
            return DistanceTo(p, p2) < threshold;
        }

        /// <summary>
        /// Calculates the distance between two points.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="p"></param>
        /// <returns>distance</returns>
        public static double DistanceTo(this DPoint2d s, DPoint2d p)
        {
            var num1 = s.X - p.X;
            var num2 = s.Y - p.Y;
            return Math.Sqrt(num1 * num1 + num2 * num2);
        }

        /// <summary>
        /// Determine if points are the same. 
        /// </summary>
        /// <param name="p">point</param>
        /// <param name="p2">other point</param>
        /// <param name="threshold">threshold (Default 1e-5)</param>
        /// <returns>if points are the same withing threshold returns true. false otherwise.</returns>
        public static bool IsSame(this DPoint2d p, DPoint2d p2, double threshold = 0.00001)
        {
            // Same strict-less-than tolerance rule as the 3D overload.
            return DistanceTo(p, p2) < threshold;
        }

        /// <summary>
        /// convert Point3d into DPoint3d
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DPoint3d ToDPoint3d(this Point3d p)
        {
            return new DPoint3d() { X = p.X, Y = p.Y, Z = p.Z };
        }

        /// <summary>
        /// Extension method to see if list of points contains specified testPoint. This contains uses IsSame extension method.
        /// </summary>
        /// <param name="list">List of points</param>
        /// <param name="toTest">Point to test</param>
        /// <returns>true if point is in list. false otherwise.</returns>
        public static bool IsPointInList(this List<DPoint3d> list, DPoint3d toTest)
        {
            // Matches by tolerance with the default threshold, not exact equality; an empty list
            // gives false.
            return list.Any(p => p.IsSame(toTest));
        }


        /// <summary>
        /// convert point to keyin "XY=x,y,z" string
        /// </summary>
        /// <param name="p">3d point</param>
        /// <returns>"XY=x,y,z" string</returns>
        public static string cc_AsKeyIn(this DPoint3d p)
        {
            // Builds a key-in such as "XY=1,2,3"; numbers use cc_ToString with no format.
            return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString() + "," + p.Z.cc_ToString();
        }

        /// <summary>
        /// convert point to keyin "XY=x,y" string
        /// </summary>
        /// <param name="p">2d point</param>
        /// <returns>"XY=x,y" string</returns>
        public static string cc_AsKeyIn(this DPoint2d p)
        {
            return "XY=" + p.X.cc_ToString() + "," + p.Y.cc_ToString();
        }

        /// <summary>
        /// Simple ToString with no format for the point
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static string cc_ToString(this DPoint3d p)
        {
            // An empty format is passed through to each coordinate's cc_ToString.
            return p.cc_ToString("");
        }

        /// <summary>
        /// Format for a the point 
        /// </summary>
        /// <param name="p"></param>
        /// <param name="format">format (see DoubleExtensions cc_ToString)</param>
        /// <returns>string with point and format</returns>
        public static string cc_ToString(this DPoint3d p, string format)
        {
            return p.cc_ToString(format, ",");
        }

        /// <summary>
        /// Converts to DPoint3d and uses the 3D overload, so the output has three parts with a Z
        /// value.
        /// </summary>
        public static string cc_ToString(this DPoint2d p, string format)
        {
            return ((DPoint3d)p).cc_ToString(format, ",");
        }


        /// <summary>
        /// Format for a the point and delimiter
        /// </summary>
        /// <param name="p"></param>
        /// <param name="format">format (see DoubleExtensions cc_ToString)</param>
        /// <param name="delimiter">delimiter</param>
        /// <returns>string with point, format, and delimiter</returns>
        public static string cc_ToString(this DPoint3d p, string format, string delimiter)
        {
            // Delimiter sits between coordinates only; with "," and no format, (1,2,3) gives
            // "1,2,3".
            return p.X.cc_ToString(format) + delimiter + p.Y.cc_ToString(format) + delimiter + p.Z.cc_ToString(format);
        }

        /// <summary>
        ///  Format for a the point and delimiter
        /// </summary>
        /// <param name="p"></param>
        /// <param name="formatX">format for x</param>
        /// <param name="formatY">format for y</param>
        /// <param name="formatZ">format for z</param>
        /// <param name="delimiter">delimiter</param>
        /// <returns>string with point, format for x,y,z, and delimiter</returns>
        public static string cc_ToString(this DPoint3d p, string formatX, string formatY, string formatZ, string delimiter)
        {
            return p.X.cc_ToString(formatX) + delimiter + p.Y.cc_ToString(formatY) + delimiter + p.Z.cc_ToString(formatZ);
        }

    }
}
