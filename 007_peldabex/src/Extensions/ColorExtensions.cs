/*
 * Converts colours between text, MicroStation internal colour numbers and System.Drawing colours.
 * Text is mostly normalised and then handed to the active model reference's own parser or
 * formatter. Packed integers are split or built with base-256 arithmetic, using one byte order for
 * BGR values and the reverse order for RGB values.
 */
using System;
using System.Drawing;
using Bentley.Interop.MicroStationDGN;
using System.Linq;

using peldabex.Extensions.COM;
using peldabex.Utilities;
using peldabex.Enums;

namespace peldabex.Extensions
{
	public static class ColorExtensions
	{
		public static int cc_GetBentleyInternalColor(this string colorAsText)
		{
			// The background string must match exactly, before any trimming. The by-level and
			// by-cell lists are checked against the upper-cased text.
			if (colorAsText == Constants.BackGroundColorString) { return Constants.BackGroundColor; }
			if (Constants.ByLevelStrings.Contains(colorAsText.ToUpper())) { return Constants.ByLevelColor; }
			if (Constants.ByCellStrings.Contains(colorAsText.ToUpper())) { return Constants.ByCellColor; }
			try
			{
				colorAsText = colorAsText.Trim();
				// Bracketed triples are unwrapped, so "[255,0,0]" becomes "255,0,0". "RGB:255:0:0"
				// splits into four parts on ':' and is rewritten the same way: first to "255:0:0",
				// then to "255,0,0".
				if (colorAsText.StartsWith("[") && colorAsText.EndsWith("]") && colorAsText.Split(',').Length == 3) { colorAsText = colorAsText.Replace("[", "").Replace("]", ""); }
				if (colorAsText.StartsWith("RGB:") && colorAsText.Split(':').Length == 4) { colorAsText = colorAsText.Replace("RGB:", "").Replace(":", ","); }
				return Active.Application.ActiveModelReference.InternalColorFromString(colorAsText);
			}
			catch
			{
				// A parse failure is reported as a warning naming the text and the active colour.
				// Execution then falls through and returns that active colour.
				MessageHelper.ShowMessage(Localisation.Extensions_Message_ValueNotConvertedToColor, string.Format(Localisation.Extensions_Message_ValueNotConvertedToColorInfo, colorAsText, Active.Application.ActiveSettings.Color.ToString()), true, StatusEnum.Warning);
			}
			return Active.Application.ActiveSettings.Color;
		}

		public static string cc_BentleyInternalColorAsString(this int internalColor)
		{
			// Only the by-level and background numbers get special text; any other number is
			// formatted by the active model reference.
			if (internalColor == Constants.ByLevelColor) { return Localisation.BYLEVEL; }
			if (internalColor == Constants.BackGroundColor) { return Constants.BackGroundColorString; }
			return Active.Application.ActiveModelReference.InternalColorToString(internalColor, true, true);
		}

		public static Color cc_ConvertFromBGRInteger(this int bentleyBgrColor)
		{
			// The lowest byte is red, then green, then blue. 255 gives red 255, while 16711680
			// divides down to blue 255. Alpha is always opaque.
			int R = bentleyBgrColor % 256;
			bentleyBgrColor = bentleyBgrColor / 256;
			int G = bentleyBgrColor % 256;
			bentleyBgrColor = bentleyBgrColor / 256;
			int B = bentleyBgrColor % 256;
			return Color.FromArgb(255, R, G, B);
		}

		public static Color cc_ConvertFromRGBInteger(this int bentleyRgbColor)
		{
			// This is the reverse byte order: the lowest byte is blue, so 16711680 yields red 255
			// here.
			int B = bentleyRgbColor % 256;
			bentleyRgbColor = bentleyRgbColor / 256;
			int G = bentleyRgbColor % 256;
			bentleyRgbColor = bentleyRgbColor / 256;
			int R = bentleyRgbColor % 256;
			return Color.FromArgb(255, R, G, B);
		}

		public static int cc_ConvertToBGRInteger(this Color color)
		{
			// This is the inverse of cc_ConvertFromBGRInteger: red 255 alone gives 255, and blue
			// 255 alone gives 16711680. Alpha is dropped.
			return color.B * 256 * 256 + color.G * 256 + color.R;
		}

		public static int cc_ConvertToRGBInteger(this Color color)
		{
			return color.R * 256 * 256 + color.G * 256 + color.B;
		}

		public static Color GetColorFromColorTable(this int colorIndex)
		{
			Color[] legacyColors = Active.Application.ActiveDesignFile.GetColorTable();
			// An index outside the design file's colour table returns an empty Color instead of
			// throwing.
			if (colorIndex >= 0 && colorIndex < legacyColors.Length)
			{
				return legacyColors[colorIndex];
			}
			return new Color();
		}
	}
}
