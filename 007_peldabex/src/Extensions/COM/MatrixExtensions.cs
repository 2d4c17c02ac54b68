/*
 * Extracts rotation angles, in radians, from a rotation matrix.
 */
using System;
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class MatrixExtensions
    {
        public static double GetRotateAboutZ(this Matrix3d matrix)
        {
            // For a Z rotation the rows hold (cos, -sin) and (sin, cos), so an identity matrix
            // gives 0 and a 90° turn gives atan2(1,0) = π/2.
            return Math.Atan2(matrix.RowY.X, matrix.RowX.X);
        }
        public static double GetRotateAboutX(this Matrix3d matrix)
        {
            return Math.Atan2(matrix.RowZ.Y, matrix.RowZ.Z);
        }
        public static double GetRotateAboutY(this Matrix3d matrix)
        {
            // The Y angle uses the length of the Z row's Y and Z parts as the cosine, which keeps
            // the result within [-π/2, π/2].
            return Math.Atan2(-matrix.RowZ.X, Math.Sqrt(matrix.RowZ.Y * matrix.RowZ.Y + matrix.RowZ.Z * matrix.RowZ.Z));
        }
    }
}
