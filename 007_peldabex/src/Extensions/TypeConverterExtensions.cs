/*
 * Converts between COM interop types and DgnPlatformNET/GeometryNET types: font type enums, 2D and
 * 3D points, vectors and matrices, elements, dimension text justification, attachments, model
 * references and levels. Point and matrix conversions copy coordinates component by component.
 * Element conversions go through the element ID, looking it up in the active model or the active
 * model reference, and the level lookup uses the active model. Note the aliases at the top: here
 * DPoint2d and DPoint3d name the COM Point2d and Point3d, so the GeometryNET types are written out
 * in full.
 */
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;
using Bentley.Interop.MicroStationDGN;

using peldabex.Extensions.COM;
using peldabex.Extensions.NET;

using DPoint2d = Bentley.Interop.MicroStationDGN.Point2d;
using DPoint3d = Bentley.Interop.MicroStationDGN.Point3d;
using ElementCom = Bentley.Interop.MicroStationDGN.Element;
using ElementNet = Bentley.DgnPlatformNET.Elements.Element;

using ElementId = Bentley.DgnPlatformNET.ElementId;
using Point2d = Bentley.GeometryNET.Point2d;

namespace peldabex.Extensions
{
    public static class TypeConverterExtensions
    {
        #region FontTypes

        /// <summary>
        /// Each matching if overwrites the Windows default, so None and any unlisted value both
        /// give msdFontTypeWindows.
        /// </summary>
        public static MsdFontType ToMsdFontType(this DgnFontType t)
        {
            var type = MsdFontType.msdFontTypeWindows;

            if (t == DgnFontType.None)
                type = MsdFontType.msdFontTypeWindows;

            if (t == DgnFontType.Rsc)
                type = MsdFontType.msdFontTypeMicroStation;

            if (t == DgnFontType.Shx)
                type = MsdFontType.msdFontTypeSHX;

            if (t == DgnFontType.TrueType)
                type = MsdFontType.msdFontTypeTrueType;

            return type;
        }

        /// <summary>
        /// In the inverse mapping, msdFontTypeWindows and any unlisted value give None, so None
        /// converted out and back stays None.
        /// </summary>
        public static DgnFontType ToDgnFontType(this MsdFontType t)
        {
            var type = DgnFontType.None;

            if (t == MsdFontType.msdFontTypeWindows)
                type = DgnFontType.None;

            if (t == MsdFontType.msdFontTypeMicroStation)
                type = DgnFontType.Rsc;

            if (t == MsdFontType.msdFontTypeSHX)
                type = DgnFontType.Shx;

            if (t == MsdFontType.msdFontTypeTrueType)
                type = DgnFontType.TrueType;

            return type;
        }

        #endregion FontTypes

        #region Points

        public static DPoint3d ToPoint3d(this Bentley.GeometryNET.DPoint3d p)
        {
            return new DPoint3d { X = p.X, Y = p.Y, Z = p.Z };
        }

        public static Bentley.GeometryNET.DPoint3d ToDPoint3d(this DPoint3d p)
        {
            return new Bentley.GeometryNET.DPoint3d { X = p.X, Y = p.Y, Z = p.Z };
        }

        public static Bentley.GeometryNET.DPoint3d ToDPoint3d(this DVector3d v)
        {
            return new Bentley.GeometryNET.DPoint3d { X = v.X, Y = v.Y, Z = v.Z };
        }

        public static DPoint3d ToPoint3d(this Bentley.GeometryNET.DVector3d v)
        {
            return new DPoint3d { X = v.X, Y = v.Y, Z = v.Z };
        }

        /// <summary>
        /// Takes the COM Point3d (per the alias) and yields a GeometryNET DVector3d with the same
        /// components.
        /// </summary>
        public static DVector3d ToDVector3d(this DPoint3d p)
        {
            return new DVector3d { X = p.X, Y = p.Y, Z = p.Z };
        }

        public static DPoint2d ToPoint2d(this Bentley.GeometryNET.DPoint2d p)
        {
            return new DPoint2d { X = p.X, Y = p.Y };
        }

        public static Bentley.GeometryNET.DPoint2d ToDPoint2d(this DPoint2d p)
        {
            return new Bentley.GeometryNET.DPoint2d { X = p.X, Y = p.Y };
        }

        public static DPoint2d ToPoint2d(this Bentley.GeometryNET.Point2d p)
        {
            return new DPoint2d { X = p.X, Y = p.Y };
        }

        /// <summary>
        /// Casting to int truncates toward zero: a COM point (2.7, -2.7) becomes (2, -2).
        /// </summary>
        public static Bentley.GeometryNET.Point2d ToPoint2d(this DPoint2d p)
        {
            return new Bentley.GeometryNET.Point2d { X = (int)p.X, Y = (int)p.Y };
        }

        #endregion Points

        #region Matrix

        public static DMatrix3d ToDMatrix3d(this Matrix3d matrix)
        {
            // Rows are copied in order: RowX fills the first three arguments, RowY the next three
            // and RowZ the last three.
            return new DMatrix3d(
                matrix.RowX.X,
                matrix.RowX.Y,
                matrix.RowX.Z,
                matrix.RowY.X,
                matrix.RowY.Y,
                matrix.RowY.Z,
                matrix.RowZ.X,
                matrix.RowZ.Y,
                matrix.RowZ.Z);
        }

        public static Matrix3d ToMatrix3d(this DMatrix3d matrix)
        {
            // Each row is converted with the ToPoint3d extensions above.
            return new Matrix3d
            {
                RowX = matrix.RowX.ToPoint3d(),
                RowY = matrix.RowY.ToPoint3d(),
                RowZ = matrix.RowZ.ToPoint3d()
            };
        }

        #endregion Matrix

        #region ElementConverter

        public static ElementNet GetElementNet(this ElementCom elementCom)
        {
            // The 64-bit COM ID is wrapped in an ElementId and looked up in the active DgnModel
            // only; a lookup exception yields null.
            var id = elementCom.ID64;
            var elementId = new ElementId(ref id);

            var model = Active.DgnModel;

            try
            {
                return model.FindElementById(elementId);
            }
            catch
            {
                // ignored
            }
            return null;
        }

        public static ElementCom GetElementCom(this ElementNet elementNet)
        {
            // The ID is looked up through the active COM model reference.
            var modelReference = Active.ModelReference;

            ElementCom element = null;
            long id = (long)elementNet.ElementId;
            element = modelReference.GetElementByID(ref id);

            // When the ID resolves to a text node but the .NET element is not one, the
            // sub-elements are searched for the one whose ID64 equals the .NET ID. The result is
            // null if none matches.
            if (element.IsTextNodeElement() && !(elementNet is Bentley.DgnPlatformNET.Elements.TextNodeElement))
            {
                foreach (ElementCom el in element.GetSubElements())
                    if (el.ID64 == (long)elementNet.ElementId)
                        return el;
                return null;
            }

            // The same sub-element search applies when a cell is found for an element that is not
            // a cell header.
            if (element.IsCellElement() && !(elementNet is Bentley.DgnPlatformNET.Elements.CellHeaderElement))
            {
                foreach (ElementCom el in element.GetSubElements())
                    if (el.ID64 == (long)elementNet.ElementId)
                        return el;
                return null;
            }

            // Otherwise the element found by ID is returned directly.
            return element;
        }

        #endregion ElementConverter

        #region Justification

        public static MsdTextJustification AsTextJustification(this MsdDimTextJustification msdDimTextJustification)
        {
            // Left, center and right keep their horizontal side and are centered vertically; every
            // other value maps to CenterCenter.
            switch (msdDimTextJustification)
            {
                case MsdDimTextJustification.msdDimTextJustificationLeft:
                    return MsdTextJustification.msdTextJustificationLeftCenter;

                case MsdDimTextJustification.msdDimTextJustificationCenter:
                    return MsdTextJustification.msdTextJustificationCenterCenter;

                case MsdDimTextJustification.msdDimTextJustificationRight:
                    return MsdTextJustification.msdTextJustificationRightCenter;

                default:
                    return MsdTextJustification.msdTextJustificationCenterCenter;
            }
        }

        #endregion Justification

        #region Attachment

        /// <summary>
        /// An attachment matches when its attach file name, logical name and model name all agree.
        /// The first match is returned, or null if none matches. With the default null reference,
        /// the search runs over the active model's attachments.
        /// </summary>
        public static DgnAttachment GetNetAttachment(this Attachment attachment, ModelReference modelReference = null)
        {
            foreach (var at in modelReference.GetModelNet().GetDgnAttachments())
            {
                if (attachment.AttachName == at.AttachFileName
                    && attachment.LogicalName == at.LogicalName
                    && attachment.AttachModelName == at.AttachModelName)
                    return at;
            }
            return null;
        }
        #endregion Attachment


        #region ModelReference

        public static DgnModel GetModelNet(this ModelReference modelReference)
        {
            // A null reference resolves to the active DgnModel.
            if (modelReference == null)
                return Active.DgnModel;

            return null;
        }



        #endregion ModelReference

        #region Level

        /// <summary>
        /// Matches by name only, in the active model's file level cache.
        /// </summary>
        public static LevelHandle GetLevelHandleNet(this Level level)
        {
            return Active.DgnModel.GetFileLevelCache().GetLevelByName(level.Name);


        }

        #endregion Level
    }
}
