/*
 * Creates a text element with a given justification, size, font and rotation. It sets those values
 * on the active text style around the creation call and puts the previous values back afterwards.
 */
using Bentley.Interop.MicroStationDGN;

using peldabex.Extensions.COM;

namespace peldabex.Utilities.COM
{
	public class TextHelper
	{
		public static TextElement CreateTextElement(string text, Point3d origin, double angle, MsdTextJustification justification, double width, double height, Font font)
		{
			// The previous values are saved first so the active text settings can be restored once
			// the element exists.
			MsdTextJustification previousTextJustification = Active.Application.ActiveSettings.TextStyle.Justification;
			double previousWidth = Active.Application.ActiveSettings.TextStyle.Width;
			double previousHeight = Active.Application.ActiveSettings.TextStyle.Height;
			Font previousFont = Active.Application.ActiveSettings.TextStyle.Font;

			Active.Application.ActiveSettings.TextStyle.Justification = justification;
			Active.Application.ActiveSettings.TextStyle.Width = width;
			Active.Application.ActiveSettings.TextStyle.Height = height;
			Active.Application.ActiveSettings.TextStyle.Font = font;
			// Axis index 2 and the given angle build the rotation matrix that is passed, with the
			// origin, to the creation call.
			Matrix3d r = Active.Application.Matrix3dFromAxisAndRotationAngle(2, angle);
			TextElement element = Active.Application.CreateTextElement1(null, text, origin, r);

			Active.Application.ActiveSettings.TextStyle.Justification = previousTextJustification;
			Active.Application.ActiveSettings.TextStyle.Width = previousWidth;
			Active.Application.ActiveSettings.TextStyle.Height = previousHeight;
			Active.Application.ActiveSettings.TextStyle.Font = previousFont;
			return element;
		}
	}
}
