using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static partial class ModelReferenceExtensions
    {
        /// <summary>
        /// Moves every graphical element of the sheet model by the offset in X and Y.
        /// </summary>
        public static bool MoveSheetDefinition(this ModelReference modelReference, Point2d moveOffset)
        {
            if (modelReference.Type != MsdModelType.Sheet)
            {
                return false;
            }

            Point3d offset = new Point3d { X = moveOffset.X, Y = moveOffset.Y, Z = 0 };
            foreach (Element element in modelReference.GetElements())
            {
                element.Move(ref offset);
                element.Rewrite();
            }
            return true;
        }
    }
}
