/*
 * Places and orients cells relative to their current state, tests whether a cell is mirrored, and
 * derives a cell's outline. The outline comes from a region union of the sub-elements, or else
 * from the cell's range box taken while the cell is unrotated and then rotated back.
 */
using System;
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class CellExtensions
    {
        public static void SetOrigin(this CellElement cell, Point3d p)
        {
            // Moves by the difference, so an origin of (1,1,0) and a target of (4,5,0) give a move
            // of (3,4,0).
            cell.Move(p.Subtract(cell.Origin));
        }

        public static void SetAngleAboutZ(this CellElement cellElement, double angle)
        {
            double elementRotAngle = ElementExtensions.GetRotationAboutZ(cellElement);
            // Rotates by the difference between target and current angle: at 30° with a target of
            // 90° it rotates by 60°.
            cellElement.RotateAboutZ(cellElement.Origin, -elementRotAngle + angle);
        }

        public static bool IsMirroredVertically(this Bentley.Interop.MicroStationDGN.CellElement cellElement)
        {           
            var rotationAsMatrix3d = cellElement.Rotation;
            var rotationAsPoint3d = ElementExtensions.GetRotationAsPoint3d(cellElement);

            //Is Mirrored Around X Axis and Y Axis
            bool isMirroredAroundX = Math.Sign(rotationAsMatrix3d.RowX.X) <= 0;
            bool isMirroredAroundY = Math.Sign(rotationAsMatrix3d.RowY.Y) <= 0;

            //rotated 180.. AroundZAxis.
            bool rotatedAroundZ180 =
                (rotationAsPoint3d.Z > Math.PI / 2 && rotationAsPoint3d.Z < Math.PI) || (rotationAsPoint3d.Z < -Math.PI / 2 && rotationAsPoint3d.Z >= -Math.PI);
            if (rotatedAroundZ180)
            {
                isMirroredAroundX = !isMirroredAroundX;
                isMirroredAroundY = !isMirroredAroundY;
            }

            return isMirroredAroundY;
        }

        public static Element GetCellBoundary(this CellElement elem)
        {
            Element[] elements = elem.GetSubElements(true, true);

            try
            {
                // The sub-elements are unioned with themselves, and the result is used only if
                // exactly one region comes out.
                var elees = Active.Application.GetRegionUnion(ref elements, ref elements, null, MsdFillMode.msdFillModeNotFilled).BuildArrayFromContents();
                if (elees.Length == 1)
                    return elees[0];
            }
            catch { }

            // In the fallback, a clone is unrotated so its range box fits the cell, and the box
            // polyline is rotated back about the origin.
            CellElement newElem = elem.Clone().AsCellElement();
            var rotAngleZ = newElem.GetRotationAboutZ();
            newElem.RotateAboutZ(newElem.Origin, -rotAngleZ);

            //Make polygon By Rotating it back
            LineElement bnd = newElem.Range.GetAsPolyline();
            bnd.RotateAboutZ(newElem.Origin, rotAngleZ);

            return bnd as Element;
        }
    }
}
