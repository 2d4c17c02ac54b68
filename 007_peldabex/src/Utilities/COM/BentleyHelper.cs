/*
 * Turns textual settings into MicroStation interop objects: line weights, line styles, levels,
 * fonts and text justifications. Style, level and font names are looked up in the active design
 * file. When such a name cannot be resolved, a message is shown through MessageHelper and the
 * matching active setting is used instead. Levels can instead be created on demand with given
 * symbology. Further helpers send key-ins, drop elements that match an already kept element's
 * geometry, and list raster references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using peldabex.Extensions;
using peldabex.Extensions.COM;
using peldabex.Utilities;

using Bentley.Interop.MicroStationDGN;
using static Bentley.MstnPlatformNET.InteropServices.Utilities;

namespace peldabex.Utilities.COM
{
	public static class BentleyHelper
	{
		public static int GetLineWeight(string input)
		{
			// The by-level and by-cell keywords map to -1 and -2, the same codes
			// cc_BentleyAttributeToInt produces. Here the upper-cased input must equal a list
			// entry rather than merely contain it.
			if (Constants.ByLevelStrings.Contains(input.ToUpper()))
			{
				return -1;
			}
			else if (Constants.ByCellStrings.Contains(input.ToUpper()))
			{
				return -2;
			}
			else
			{
				// Text that fails to parse yields weight 0.
				int.TryParse(input.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out int weight);
				return weight;
			}
		}

		public static LineStyle GetLineStyle(string styleName)
		{
			if (Constants.ByLevelStrings.Contains(styleName?.ToUpper()))
			{
				return Active.Application.ByLevelLineStyle();
			}
			else if (Constants.ByCellStrings.Contains(styleName?.ToUpper()))
			{
				return Active.Application.ByCellLineStyle();
			}
			else
			{
				// Empty names and "default" in any letter case are looked up as style "0".
				if (string.IsNullOrEmpty(styleName) || string.Compare(styleName, "default", StringComparison.InvariantCultureIgnoreCase) == 0) { styleName = "0"; }

				foreach (LineStyle style in Active.Application.ActiveDesignFile.LineStyles)
				{
					// Names are compared without regard to case, and the first match in the design
					// file's style collection wins.
					if (style.Name.ToUpper() == styleName.ToUpper())
					{
						return style;
					}
				}
				// With no match, a warning names the requested style and the active line style is
				// returned.
				MessageHelper.ShowMessage(Localisation.Extensions_Message_LinestyleNotDefined, string.Format(Localisation.Extensions_Message_LinestyleNotDefinedInfo, styleName), true, Enums.StatusEnum.Warning);
				return Active.Application.ActiveSettings.LineStyle;
			}
		}

		public static Level GetLevel(string levelName, bool createLevelIfNotExist = false, int createLevelColor = 0, int createLevelLineWeight = 0, string createLevelLineStyleName = "0", int createLevelNumber = -1)
		{
			string originalLevelName = levelName;
			// Bentley will automatically remove illegal characters - therefore we do it now by ourselfs
			string[] invalidCharacters = new string[] { "<", ">", @"\", "/", ".", "\"", "?", "*", "|", ",", "=", "'" };
			// The check runs before stripping, so the warning below appears only when the name
			// changed. "A.B/C" is searched as "ABC", and the warning shows both names.
			bool hasInvalidCharacters = invalidCharacters.Any(replaceString => levelName.Contains(replaceString));
			levelName = levelName.MultiReplace(string.Empty, invalidCharacters);
			Level level = Active.Application.ActiveDesignFile.Levels.Find(levelName, null);
			if (hasInvalidCharacters)
			{
				MessageHelper.ShowMessage(Localisation.Extensions_Message_LevelNameChanged, string.Format(Localisation.Extensions_Message_LevelNameChangedInfo, originalLevelName, levelName, string.Join(" ", invalidCharacters)), true, Enums.StatusEnum.Warning);
			}
			if (level == null)
			{
				if (createLevelIfNotExist)
				{
					level = Active.Application.ActiveDesignFile.AddNewLevel(levelName);
					// A new level gets the given weight and colour. The number is set only when it
					// is non-negative. The style is resolved through GetLineStyle, so an unknown
					// style name produces its own warning and the active style.
					level.ElementLineWeight = createLevelLineWeight;
					level.ElementColor = createLevelColor;
					if (createLevelNumber >= 0)
					{
						level.Number = createLevelNumber;
						// Reading the number back detects an assignment that did not take effect.
						// This is reported as an error, but the level is still returned.
						if (level.Number != createLevelNumber)
						{
							MessageHelper.ShowMessage(Localisation.Extensions_Message_LevelNumberNotAssigned, string.Format(Localisation.Extensions_Message_LevelNumberNotAssignedInfo, levelName, createLevelNumber), true, Enums.StatusEnum.Error);
						}
					}
					level.ElementLineStyle = BentleyHelper.GetLineStyle(createLevelLineStyleName);
					// The override flags are cleared so that the override symbology is not applied
					// to this level.
					level.UsingOverrideColor = false;
					level.UsingOverrideLineStyle = false;
					level.UsingOverrideLineWeight = false;

					MessageHelper.ShowMessage(Localisation.Extensions_Message_LevelCreated, string.Format(Localisation.Extensions_Message_LevelCreatedInfo, levelName), true, Enums.StatusEnum.Warning);
				}
				else
				{
					// When creation is not requested, the active level stands in and a warning
					// names both levels.
					level = Active.Application.ActiveSettings.Level;
					MessageHelper.ShowMessage(Localisation.Extensions_Message_LevelNotFound, string.Format(Localisation.Extensions_Message_LevelNotFoundInfo, levelName, level.Name), true, Enums.StatusEnum.Warning);
				}
			}
			return level;
		}

		public static Font GetFont(string fontName, MsdFontType fontType)
		{
			// The type's numeric value is appended after a comma, which is the form the string
			// overload splits off again.
			return GetFont(fontName + "," + ((int)fontType));
		}

		public static Font GetFont(string fontNameOrId)
		{
			MsdFontType fontType = MsdFontType.msdFontTypeUnknown;
			if (fontNameOrId.Contains(','))
			{
				// Only the type codes "0", "1" and "2" are recognised. Any other suffix leaves the
				// type unknown, and an unknown type accepts a name match of any type.
				switch (fontNameOrId.Split(',')[1])
				{
					case "0":
						fontType = MsdFontType.msdFontTypeMicroStation;
						break;

					case "1":
						fontType = MsdFontType.msdFontTypeSHX;
						break;

					case "2":
						fontType = MsdFontType.msdFontTypeWindowsTrueType;
						break;
				}
			}

			// Only the text before the first comma is kept as the name or ID.
			fontNameOrId = fontNameOrId.Split(',')[0];
			foreach (Font font in Active.Application.ActiveDesignFile.Fonts)
			{
				if (font.Name.ToUpper() == fontNameOrId.ToUpper())
				{
					if (font.Type == fontType || fontType == MsdFontType.msdFontTypeUnknown)
					{
						return font;
					}
				}
				// Each font is also tested by numeric ID, so "3" returns the first font whose name
				// is "3" or whose ID is 3. A name match with the wrong type does not stop the
				// search.
				if (int.TryParse(fontNameOrId, out int id))
				{
					if (font.ID == id)
					{
						return font;
					}
				}
			}

			// With nothing matched, a warning is shown and the active font is returned.
			MessageHelper.ShowMessage(Localisation.Extensions_Message_FontNotFound, string.Format(Localisation.Extensions_Message_FontNotFoundInfo, fontNameOrId, (Active.Application.ActiveSettings.Font.Name)), true, Enums.StatusEnum.Warning);
			return Active.Application.ActiveSettings.Font;
		}

		public static MsdTextJustification GetTextJustification(string TXJ)
		{
			// Compare strings to enum values
			foreach (MsdTextJustification checkEnum in Enum.GetValues(typeof(MsdTextJustification)).Cast<MsdTextJustification>())
			{
				// Full member names are matched first, ignoring case. Two-letter codes for
				// horizontal then vertical position follow, so "ct" gives CenterTop.
				if (string.Compare(TXJ, checkEnum.ToString(), StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					return checkEnum;
				}
			}
			// Compare strings to short definitions
			switch (TXJ.ToUpper())
			{
				case "CB":
					{
						return MsdTextJustification.msdTextJustificationCenterBottom;
					}
				case "CC":
					{
						return MsdTextJustification.msdTextJustificationCenterCenter;
					}
				case "CT":
					{
						return MsdTextJustification.msdTextJustificationCenterTop;
					}
				case "LB":
					{
						return MsdTextJustification.msdTextJustificationLeftBottom;
					}
				case "LC":
					{
						return MsdTextJustification.msdTextJustificationLeftCenter;
					}
				case "LT":
					{
						return MsdTextJustification.msdTextJustificationLeftTop;
					}
				case "RB":
					{
						return MsdTextJustification.msdTextJustificationRightBottom;
					}
				case "RC":
					{
						return MsdTextJustification.msdTextJustificationRightCenter;
					}
				case "RT":
					{
						return MsdTextJustification.msdTextJustificationRightTop;
					}
				default:
					// Unrecognised text falls back to left-bottom, the same result as "LB".
					return MsdTextJustification.msdTextJustificationLeftBottom;
			}
		}

		public static Point3d GetPoint3d(double x, double y, double z)
		{
			return new Point3d { X = x, Y = y, Z = z };
		}

		public static MsdCommandResult SendKeyin(string keyIn, bool treatLikeKeyboardInput = true)
		{
			// An empty key-in is not sent and returns a fixed result code. A longer key-in is cut
			// to 1023 characters before sending.
			if (string.IsNullOrEmpty(keyIn))
			{
				return (MsdCommandResult)27;
			}
			if (keyIn.Length > 1023)
			{
				keyIn = keyIn.Substring(0, 1023);
			}
			ComApp.CadInputQueue.SendCommand(keyIn, treatLikeKeyboardInput);
			try
			{
				// Reading the command state can throw. The exception is swallowed and a fixed
				// result code is returned instead.
				return ComApp.CommandState.CommandResult;
			}
			catch { }
			return (MsdCommandResult)16;
		}

		public static List<Element> RemoveDoubledElements(List<Element> elements)
		{
			List<Element> cleared = new List<Element>();
			if (!elements.Any())
			{
				return cleared;
			}
			// The first element is always kept. Each later one is kept only if
			// HasElementWithEqualGeometry finds no match among the kept elements, so the kept
			// elements stay in their original order.
			cleared.Add(elements[0]);
			for (int i = 1; i < elements.Count; i++)
			{
				if (!cleared.HasElementWithEqualGeometry(elements[i]))
				{
					cleared.Add(elements[i]);
				}
			}

			return cleared;
		}

		public static RasterInformation[] GetRasterReferences()
		{
			List<RasterInformation> raster = new List<RasterInformation>();
			// Collects the RasterInformation of each raster in the raster manager.
			// GetRasterReferenceNames projects these to full names in the same order.
			foreach (Raster r in Active.Application.RasterManager.Rasters)
			{
				raster.Add(r.RasterInformation);
			}
			return raster.ToArray();
		}

		public static string[] GetRasterReferenceNames()
		{
			return (from r in GetRasterReferences() select r.FullName).ToArray();
		}
	}
}
