/*
 * Copies every graphic element of an attachment's model into a target model (the active model when
 * none is given). Each copy is moved by the attachment's transform to its parent, so the copies
 * land in the parent's coordinates.
 */
using Bentley.DgnPlatformNET;
using Bentley.GeometryNET;

namespace peldabex.Extensions.NET
{
    public static class AttachmentExtensions
    {
        public static bool CopyRefContentsToActive(this DgnAttachment dgnAttachment, DgnModelRef dgnModelRef = null)
        {
            if (dgnModelRef == null)
                dgnModelRef = Active.DgnModel;

            dgnAttachment.GetTransformToParent(out DTransform3d toParentTransform, true);
            var toParentTransformInfo = new TransformInfo(toParentTransform);

            // WriteElements is off, so each copy is transformed before AddToModel writes it.
            using (var context = new ElementCopyContext(dgnModelRef) { WriteElements = false })
            {
                foreach (var e in dgnAttachment.GetDgnModel().GetGraphicElements())
                {
                    var el = context.DoCopy(e);
                    el.ApplyTransform(toParentTransformInfo);
                    el.AddToModel();
                }
            }
            return true;
        }
    }
}
