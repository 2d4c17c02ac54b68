/*
 * Reads clip state from an attachment's .NET counterpart and shifts an attachment's clip by an
 * offset. MoveClip first removes the Z rotation, moves and rewrites the attachment to compensate
 * for its scale, then moves the clip element and the attachment in turn, and finally reloads
 * geo-references.
 */
using System;
using Bentley.Interop.MicroStationDGN;

namespace peldabex.Extensions.COM
{
    public static class AttachmentExtensions
	{
		public static bool HasClip(this Attachment attachment)
		{
			return attachment.GetNetAttachment()?.IsClipped == true;
		}

		public static void MoveClip(this Attachment att, Point3d moveOffset)
		{
			Point3d oldAttOrigin = att.AttachmentOrigin;

			//Unrotate Att
			double a = att.Rotation.GetRotateAboutZ();
			// Rotation is removed about the old origin in the last view so the following moves act
			// on an unrotated attachment; it is restored only inside the nonzero-scale branch.
			if (a != 0)
			{
				object view = Active.LastView;
				att.Rotate(ref oldAttOrigin, 0, 0, -a, view);
			}

			//Move Att Origin
			if (att.ScaleFactor != 0)
			{
				//Account for Referencing Scale factor because after Rewrite of att, it moves att origin.
				var oldAttOriginUnrotated = att.AttachmentOrigin;
				// With a scale of 2 and an offset of (1,0,0), Multiply gives (2,0,0) before
				// Invert.
				Point3d p = moveOffset.Multiply(att.ScaleFactor).Invert();
				att.Move(ref p);
				att.Rewrite();

                //Rotate Back Att
                if (a != 0)
				{
					object view = Active.LastView;
					att.Rotate(ref oldAttOriginUnrotated, 0, 0, a, view);
				}

                //Move Att Origin
                att.Move(ref moveOffset);
				att.Rewrite();
			}

			if (att.GetIsClipped())
			{
				Point3d p = moveOffset.Invert();
				long clipELId = att.GetClipElementId();
				try
				{
					// A failed lookup of the clip element is swallowed so the attachment moves
					// below still run.
					Element el = Active.ModelReference.GetElementByID(ref clipELId);
					if (el != null)
					{
						Point3d elementOffset = p;
						el.Move(ref elementOffset);
						el.Rewrite();
					}
				}
				catch (Exception) { }

				att.Move(ref moveOffset, true);
				att.Rewrite();

				att.Move(ref p);
				att.Rewrite();
			}

			// Geo-references are reloaded only when a GCS is found for the attachment.
			if (att.GetGCS(true) != null)
			{
				att.ReloadGeoReferences();
			}
		}

		/// <summary>
		/// Returns 0 when the attachment has no .NET counterpart.
		/// </summary>
		public static long GetClipElementId(this Attachment att)
		{
			Bentley.DgnPlatformNET.DgnAttachment netAtt = att.GetNetAttachment();
			if (netAtt == null)
				return 0;
			return (long)netAtt.ClipElementId;
		}

		public static bool GetIsClipped(this Attachment att)
		{
			Bentley.DgnPlatformNET.DgnAttachment netAtt = att.GetNetAttachment();
			if (netAtt == null)
				return false;
			return netAtt.IsClipped;
		}
	}
}
