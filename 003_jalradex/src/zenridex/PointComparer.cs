using Bentley.GeometryNET;
using System.Collections.Generic;

namespace zenridex
{
    /// <summary>
    /// Orders points by Y, then X.
    /// </summary>
    class PointComparer : IComparer<DPoint3d>
    {
        public int Compare(DPoint3d x, DPoint3d y)
        {
            if (x.Y != y.Y)
                return x.Y.CompareTo(y.Y);
            return x.X.CompareTo(y.X);
        }
    }
}
