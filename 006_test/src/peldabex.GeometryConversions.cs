using System.Collections.Generic;
using System.Linq;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Point3d = Bentley.Interop.MicroStationDGN.Point3d;
using LineStringElement = Bentley.DgnPlatformNET.Elements.LineStringElement;
using ComplexStringElement = Bentley.DgnPlatformNET.Elements.ComplexStringElement;
using ComplexShapeElement = Bentley.DgnPlatformNET.Elements.ComplexShapeElement;

public static partial class peldabex
{
  /// <summary>
  /// Converts a Matrix3d to a DMatrix3d
  /// </summary>
  /// <param name="In"></param>
  /// <returns></returns>
  public static DMatrix3d DMatrix3d_from_Matrix3d(this Matrix3d In)
  {
    // Rows are copied in order, so RowX fills the first row of the DMatrix3d.
    return new DMatrix3d(In.RowX.X, In.RowX.Y, In.RowX.Z,
                               In.RowY.X, In.RowY.Y, In.RowY.Z,
                               In.RowZ.X, In.RowZ.Y, In.RowZ.Z);

  }

  /// <summary>
  /// Converts a DPoint3d to a Point3d
  /// </summary>
  /// <param name="p"></param>
  /// <returns></returns>
  public static Point3d to_Point3d(this DPoint3d p)
  {
    // Component-wise copy; X, Y and Z carry over unchanged.
    return new Point3d { X = p.X, Y = p.Y, Z = p.Z};
  }

  /// <summary>
  /// Converts a Point3d to a DPoint3d
  /// </summary>
  /// <param name="p"></param>
  /// <returns></returns>
  public static DPoint3d to_DPoint3d(this Point3d p)
  {
    return new DPoint3d { X = p.X, Y = p.Y, Z = p.Z };
  }

  /// <summary>
  /// Creates a DPoint3d from Point3d
  /// </summary>
  /// <param name="p"></param>
  /// <returns></returns>
  public static DPoint3d AsPoint3d(this Point3d p)
  {
    // Despite its name, this overload returns a DPoint3d; it does the same as to_DPoint3d.
    return new DPoint3d { X = p.X, Y = p.Y, Z = p.Z };
  }

  /// <summary>
  /// Creates a Point3d from DPoint3d
  /// </summary>
  /// <param name="p"></param>
  /// <returns></returns>
  public static Point3d AsPoint3d(this DPoint3d p)
  {
    // This overload returns the interop Point3d, doing the same as to_Point3d.
    return new Point3d { X = p.X, Y = p.Y, Z = p.Z };
  }



  /// <summary>
  /// Gets the collection of all curve primitives
  /// </summary>
  /// <param name="lse"></param>
  /// <returns></returns>
  public static CurvePrimitive[] GetCurvePrimitives(LineStringElement lse)
  {

    List<CurvePrimitive> curvePrimitives = new List<CurvePrimitive>();

    CurveVector cv = lse.GetCurveVector();

    // Primitives keep their index order from the curve vector, so the array order follows the path
    // order.
    for (int i = 0; i < cv.Count; i++)
    {
      CurvePrimitive primitive = cv.GetAt(i);
      curvePrimitives.Add(primitive);
    }

    return curvePrimitives.ToArray();
  }
  /// <summary>
  /// Gets the collection of all curve primitives
  /// </summary>
  /// <param name="lse"></param>
  /// <returns></returns>
  public static CurvePrimitive[] GetCurvePrimitives(ComplexStringElement lse)
  {

    List<CurvePrimitive> curvePrimitives = new List<CurvePrimitive>();

    CurveVector cv = lse.GetCurveVector();

    for (int i = 0; i < cv.Count; i++)
    {
      CurvePrimitive primitive = cv.GetAt(i);
      curvePrimitives.Add(primitive);
    }

    return curvePrimitives.ToArray();
  }
  /// <summary>
  /// Gets the collection of all curve primitives
  /// </summary>
  /// <param name="cse"></param>
  /// <returns></returns>
  public static CurvePrimitive[] GetCurvePrimitives(ComplexShapeElement cse)
  {

    List<CurvePrimitive> curvePrimitives = new List<CurvePrimitive>();

    CurveVector cv = cse.GetCurveVector();

    for (int i = 0; i < cv.Count; i++)
    {
      CurvePrimitive primitive = cv.GetAt(i);
      curvePrimitives.Add(primitive);
    }

    return curvePrimitives.ToArray();
  }
}
