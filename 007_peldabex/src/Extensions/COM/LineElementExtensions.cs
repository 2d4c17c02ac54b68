using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    /// <summary>
    /// This class contains methods relating to LineElement objects.  
    /// You can simply call the methods from the LineElement object directly.
    /// </summary>
    public static class LineElementExtensions
    {
        /// <summary>
        /// Gets the midpoint of a line
        /// </summary>        
        public static Point3d MidPoint(this LineElement le)
        {
            // The midpoint is the plain average of the two end points, so a line from (0,0,0) to
            // (4,2,0) gives (2,1,0).
            return le.StartPoint.MidPoint(le.EndPoint);
        }

        /// <summary>
        /// Determines If a point lies on the left side of a line
        /// </summary>
        public static bool IsOnLeftSide(this LineElement l, Point3d p)
        {
            // Left is judged from the start point looking toward the end point, so reversing the
            // line flips the answer.
            return p.IsOnLeftSide(l.StartPoint, l.EndPoint);
        }
    }
}
