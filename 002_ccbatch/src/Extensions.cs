/*
 * Converts MicroStation rotation data into a WPF Matrix3D and derives an element's rotation about
 * the Z axis in radians. AngleAboutZ returns 0 for non-graphical elements. Lines are measured by
 * the direction from their start point to their end point. Cells, text, text nodes, tags, shared
 * cells, cones and ellipses go through AsNETMatrix3d first, and any exception while reading the
 * element also yields 0.
 */
using System;
using System.Windows.Media.Media3D;
using Bentley.Interop.MicroStationDGN;

namespace cc_batch
{
    internal static class Extensions
    {
        /// <summary>
        /// Copies the three rows of the 3x3 rotation into M11 to M33 and leaves translation and the
        /// fourth row and column at zero, so only the rotation part is meaningful to callers such
        /// as AngleAboutZ.
        /// </summary>
        public static Matrix3D AsNETMatrix3d(this Matrix3d m)
        {
            return new Matrix3D(
                m.RowX.X,
                m.RowX.Y,
                m.RowX.Z,
                0,
                m.RowY.X,
                m.RowY.Y,
                m.RowY.Z,
                0,
                m.RowZ.X,
                m.RowZ.Y,
                m.RowZ.Z,
                0,
                0,
                0,
                0,
                0);
        }

        public static double AngleAboutZ(this Element element)
        {
            if (!element.IsGraphical)
                return 0; // Nicht-grafische Elemente haben keine Rotation.

            Matrix3D rotationMatrix = default(Matrix3D);

            try
            {
                switch (element.Type)
                {
                    case MsdElementType.msdElementTypeLine:
                        // The line case returns directly and never reaches the matrix code below;
                        // start (0,0) and end (1,1) give Atan2(1, 1) = π/4, and a line from (0,0)
                        // to (-1,0) gives π.
                        var lineElement = element.AsLineElement();

                        // Differenz zwischen Start- und Endpunkt auf der X- und Y-Achse - falls der
                        // Winkel nicht nur die Rotation um die Z-Achse enthalten sollte, werden falsche
                        // Winkel geliefert.
                        return Math.Atan2(lineElement.EndPoint.Y - lineElement.StartPoint.Y, lineElement.EndPoint.X - lineElement.StartPoint.X); // rotationZ

                    case MsdElementType.msdElementTypeCellHeader:
                        rotationMatrix = (element.AsCellElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeText:
                        rotationMatrix = (element.AsTextElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeTextNode:
                        rotationMatrix = (element.AsTextNodeElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeTag:
                        rotationMatrix = (element.AsTagElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeSharedCell:
                        rotationMatrix = (element.AsSharedCellElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeCone:
                        rotationMatrix = (element.AsConeElement().Rotation).AsNETMatrix3d();
                        break;

                    case MsdElementType.msdElementTypeEllipse:
                        rotationMatrix = ((EllipticalElement)element.AsEllipseElement()).Rotation.AsNETMatrix3d();
                        break;
                }
            }
            catch
            {
                return 0;
            }

            // Only the Z angle is returned, from M21 = RowY.X and M11 = RowX.X, so results lie
            // between -π and π; for example RowX.X = 0 and RowY.X = 1 give Atan2(1, 0) = π/2.
            double rotationZ = Math.Atan2(rotationMatrix.M21, rotationMatrix.M11);
            double rotationY = Math.Atan2(rotationMatrix.M31, Math.Sqrt(rotationMatrix.M32 * rotationMatrix.M32 + rotationMatrix.M33 * rotationMatrix.M33));
            double rotationX = Math.Atan2(rotationMatrix.M32, rotationMatrix.M33);

            return rotationZ;
        }
    }
}
