using Bentley.GeometryNET;
using System.Collections.Generic;

namespace zenridex
{
    /// <summary>
    /// Orders points by Y, then X, with differences truncated to int.
    /// </summary>
    class PointComparer : IComparer<DPoint3d>
    {
        public int Compare(DPoint3d x, DPoint3d y)
        {
            if (x.Y != y.Y)
                return (int)(x.Y - y.Y);
            return (int)(x.X - y.X);
        }
    }
}
