/*
 * Builds line elements that outline the XY rectangle of a Range3d, placed at the range's Low Z.
 * GetAsPolyline returns one closed five-vertex line element, and GetAsLines returns the same four
 * edges as separate two-point lines in the same order. Both create elements through
 * Active.Application with no template, and neither adds them to a model.
 */
using Bentley.Interop.MicroStationDGN;
using System.Collections.Generic;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// This class contains methods relating to Range3d objects which are an array of X,Y,Z points.  
    /// You can simply call the methods from the Range3d object directly.
    /// </summary>
    public static class RangeExtensions
    {
        /// <summary>
        /// Gets the range as a polyline
        /// </summary>                
        public static LineElement GetAsPolyline(this Range3d range)
        {
            // Five vertices are needed because the last one repeats the first to close the
            // rectangle. For example, Low (0,0,2) and High (10,5,7) give (0,0,2), (10,0,2),
            // (10,5,2), (0,5,2), (0,0,2).
            Point3d[] points = new Point3d[5];

            points[0] = range.Low;
            // Every corner takes Low.Z, so the outline lies flat at the bottom of the range and
            // High.Z is never used.
            points[1].X = range.High.X; points[1].Y = range.Low.Y; points[1].Z = range.Low.Z;
            points[2].X = range.High.X; points[2].Y = range.High.Y; points[2].Z = range.Low.Z;
            points[3].X = range.Low.X; points[3].Y = range.High.Y; points[3].Z = range.Low.Z;
            points[4] = range.Low;

            return Active.Application.CreateLineElement1(null, ref points);
        }

        /// <summary>
        ///  Gets the range as 4 individual lines
        /// </summary>        
        public static List<LineElement> GetAsLines(this Range3d range)
        {
            List<LineElement> lineElements = new List<LineElement>();

            // Each edge's end point becomes the next edge's start point, following the same corner
            // order as GetAsPolyline, also at Low.Z.
            Point3d startPoint = range.Low, endpoint = new Point3d() { X = range.High.X, Y = range.Low.Y, Z = range.Low.Z };

            LineElement lineElement1 = Active.Application.CreateLineElement2(null, ref startPoint, ref endpoint);

            startPoint = new Point3d() { X = range.High.X, Y = range.Low.Y, Z = range.Low.Z };
            endpoint = new Point3d() { X = range.High.X, Y = range.High.Y, Z = range.Low.Z };

            LineElement lineElement2 = Active.Application.CreateLineElement2(null, ref startPoint, ref endpoint);

            startPoint = new Point3d() { X = range.High.X, Y = range.High.Y, Z = range.Low.Z }; ;
            endpoint = new Point3d() { X = range.Low.X, Y = range.High.Y, Z = range.Low.Z };

            LineElement lineElement3 = Active.Application.CreateLineElement2(null, ref startPoint, ref endpoint);

            startPoint = new Point3d() { X = range.Low.X, Y = range.High.Y, Z = range.Low.Z };
            endpoint = range.Low;

            LineElement lineElement4 = Active.Application.CreateLineElement2(null, ref startPoint, ref endpoint);

            // The list order matches the edge order: bottom, right, top, then left when High is
            // above and right of Low.
            lineElements.Add(lineElement1);
            lineElements.Add(lineElement2);
            lineElements.Add(lineElement3);
            lineElements.Add(lineElement4);

            return lineElements;
        }
    }
}
