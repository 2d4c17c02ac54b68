/*
 * Builds a line through the interop application, centred on a point and oriented toward a second
 * point. It also holds a private routine that passes a line's element descriptor to native
 * line-style calls.
 */
using Bentley.Interop.MicroStationDGN;

using peldabex.Extensions.COM;

namespace peldabex.Utilities.COM
{
	public class LineHelper
	{

		public static LineElement GetLineElement(Point3d midpoint, Point3d direction, double lengthFromOriginInBothDirections)
		{
			// The direction point only sets the orientation, because the vector toward it is
			// normalised. Midpoint (0,0,0), direction (10,0,0) and length 5 give a line from
			// (-5,0,0) to (5,0,0), twice the argument long.
			Vector3d p = Active.Application.Vector3dSubtractPoint3dPoint3d(direction, midpoint);
			p = Active.Application.Vector3dNormalize(p);
			Point3d d = p.AsPoint();
			Point3d x2 = Active.Application.Point3dAddScaled(midpoint, d, lengthFromOriginInBothDirections);
			Point3d x1 = Active.Application.Point3dAddScaled(midpoint, d, -lengthFromOriginInBothDirections);
			return Active.Application.CreateLineElement2(null, x1, x2);
		}

		/// <summary>
		/// This function can help with the currently existing limitation via com that you can not set connector or custom linestyles as symbol linestyle.
		/// </summary>
		private static void DropLineStyleAndAdd(LineElement line, ModelReference model)
		{
			// The native model pointer comes from the given model, or from the active model when
			// none is given. It is passed with the element descriptor pointer, and the returned
			// descriptor is added only when it is nonzero.
			long currentModel = (model != null) ? model.MdlModelRefP() : 0;
			long lineStyleDescr = 0;
			long element = 0;
			if (model == null) { currentModel = Active.Application.ActiveModelReference.MdlModelRefP(); }
			element = line.MdlElementDescrP(false);
			MdlImports.mdlLineStyle_getElementDescr(ref lineStyleDescr, ref element, currentModel, 0);
			if (lineStyleDescr != 0) { MdlImports.mdlElmdscr_add(lineStyleDescr); }
		}
	}
}
