/*
 * Orders points by X, then Y, then Z, treating points within 1e-05 of each other as equal and X
 * and Y values within 1e-06 as ties, with Z compared exactly.
 */
using System.Collections.Generic;
using Bentley.GeometryNET;
using peldabex.Extensions.NET;

namespace peldabex.Utilities.NET
{
  public class DPoint3dComparer : IComparer<DPoint3d>
  {
    public int Compare(DPoint3d a, DPoint3d b)
    {
      if (a.IsSame(b, 1e-05))
        return 0;

      if (!a.X.cc_IsEqual(b.X) && a.X < b.X ||
          a.X.cc_IsEqual(b.X) && !a.Y.cc_IsEqual(b.Y) && a.Y < b.Y ||
          a.X.cc_IsEqual(b.X) && a.Y.cc_IsEqual(b.Y) && a.Z < b.Z)
      {
        return -1;
      }
      return 1;
    }

  }
}
