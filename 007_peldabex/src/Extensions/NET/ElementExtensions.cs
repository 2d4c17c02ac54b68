/*
 * Static extension methods on MicroStation elements that read their properties and symbology, text
 * style and font data, line styles, geometry and parent chain, and carry out a few actions such as
 * adding to named groups, cloning, applying templates and zooming. Getters take one of three
 * routes: an EC property search by access string through GetPropertyValue, the
 * ElementPropertiesGetter returned by GetProperties, or the interop COM element from
 * GetElementCom. Text style and line style names are resolved by scanning the style tables or line
 * style map of Active.DgnFile, or of the element's own file. No state is kept between calls, so
 * each call queries the element afresh.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.ECObjects.Instance;
using Bentley.GeometryNET;
using Bentley.GeometryNET.Structs;
using Bentley.MstnPlatformNET.XDataTree;
using Bentley.MstnPlatformNET;

using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Bentley.DgnPlatformNET.Primitives;
using Bentley.MstnPlatformNET.InteropServices;
using DColor = Bentley.DgnPlatformNET.DColor;
using peldabex.Utilities;
using peldabex.Extensions.COM;
using System.Drawing.Imaging;
using Color = System.Drawing.Color;


namespace peldabex.Extensions.NET
{
	public static class ElementExtensions
	{
		/// <summary>
		/// Collects one string per non-null EC property value across every instance found for the
		/// element; each is formatted by cc_ToString. Null values are skipped, so an element with
		/// no set values gives an empty list.
		/// </summary>
		public static List<string> GetElementPropertiesAll(this Element element)
		{
			List<string> list = new List<string>();

			using (DgnECInstanceCollection elementProperties = DgnECManager.Manager.GetElementProperties(element, ECQueryProcessFlags.SearchAllClasses))
			{
				foreach (IDgnECInstance item in elementProperties)
				{
					foreach (IECPropertyValue item2 in item)
					{
						if (!item2.IsNull)
						{
							list.Add(item2.cc_ToString(true, true));
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the first value whose access string matches propertyName ignoring case, scanning
		/// instances in collection order. If that first match is null the result is null, even when
		/// a later instance holds a non-null value under the same name. Callers such as GetLength
		/// and GetArea rely on null meaning "absent".
		/// </summary>
		public static IECPropertyValue GetPropertyValue(this Element element, string propertyName)
		{
			using (DgnECInstanceCollection elementProperties = DgnECManager.Manager.GetElementProperties(element, ECQueryProcessFlags.SearchAllClasses))
			{
				foreach (IDgnECInstance item in elementProperties)
				{
					foreach (IECPropertyValue item2 in item)
					{
						if (string.Compare(item2.AccessString, propertyName, System.StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							if (item2.IsNull)
							{
								return null;
							}

							return item2;
						}
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Matches by runtime type rather than name: the first non-null value whose NativeValue has
		/// the same type as the current content of variable replaces it. variable must hold a
		/// non-null object, because its GetType is called on every value compared.
		/// </summary>
		private static bool GetPropertyValueTest(this Element element, ref object variable)
		{
			using (DgnECInstanceCollection elementProperties = DgnECManager.Manager.GetElementProperties(element, ECQueryProcessFlags.SearchAllClasses))
			{
				foreach (IDgnECInstance item in elementProperties)
				{
					foreach (IECPropertyValue item2 in item)
					{
						if (!item2.IsNull && item2.NativeValue.GetType() == variable.GetType())
						{
							variable = item2.NativeValue;
							return true;
						}
					}
				}
			}

			return false;
		}

		public static System.DateTime GetDateLastModified(this Element element)
		{
			// A missing property gives default(DateTime), which is DateTime.MinValue; a present
			// value that is not a DateTime makes the cast throw.
			System.DateTime value = (System.DateTime)(element.GetPropertyValue("ModifiedTime")?.NativeValue ?? default(System.DateTime));

			return value;
		}

		/// <summary>
		/// The group is looked up by name in the element's own model and created with default flags
		/// only when absent, so a new description is used only on creation. The group is written to
		/// the file on every call.
		/// </summary>
		public static NamedGroup AddToNamedGroup(this Element element, string groupName, string groupDescriptionByCreate = "")
		{
			var modelRef = element.DgnModel;
			var collection = new NamedGroupCollection(modelRef);
			var group = collection.FindByName(groupName);
			if (group == null)
			{
				NamedGroupFlags flags = new NamedGroupFlags();
				group = new NamedGroup(groupName, groupDescriptionByCreate, flags, modelRef);
			}

			var memberFlags = new NamedGroupMemberFlags();

			group.AddMember(element.ElementId, modelRef, memberFlags);
			group.WriteToFile(true);
			return group;
		}

		/// <summary>
		/// Each element goes through the single-element overload, so the group is found or created
		/// once and then rewritten once per element. An empty sequence returns null.
		/// </summary>
		public static NamedGroup AddToNamedGroup(this IEnumerable<Element> elements, string groupName, string description)
		{
			NamedGroup grp = null;
			foreach (var element in elements)
			{
				grp = element.AddToNamedGroup(groupName, description);
			}

			return grp;
		}

		public static Image GetPictureAsImage(this Element element, int width, int height, bool drawBackGround)
		{
			// Drawing uses the interop element, which returns an enhanced metafile handle.
			var elm = (Bentley.Interop.MicroStationDGN.Element)element.GetElementCom();
			var hMetaFile = elm.DrawToEnhancedMetafile(width, height, drawBackGround);
			// Passing true makes the Metafile delete the handle when it is disposed, so the caller
			// owns the returned image and must dispose of it.
			return new Metafile(new System.IntPtr(hMetaFile), true);
		}

		/// <summary>
		/// Null for anything that is not a DimensionElement.
		/// </summary>
		public static DimensionStyle GetDimensionStyle(this Element element)
		{
			if (element is DimensionElement dim)
			{
				return dim.GetDimensionStyle();
			}
			return null;
		}

		/// <summary>
		/// Only text elements are considered. The style is the first text part's style id that
		/// matches a style in the active file's table; if no part matches, the result is null.
		/// </summary>
		public static DgnTextStyle GetTextStyle(this Element element)
		{
			if (element.ElementType == MSElementType.Text)
			{
				var textElement = (TextElement)element;
				TextQueryOptions options = new TextQueryOptions
				{
					ShouldIncludeEmptyParts = false,
					ShouldRequireFieldSupport = false
				};

				foreach (var tpId in textElement.GetTextPartIds(options))
				{
					var textProp = textElement.GetTextPart(tpId).GetProperties();

					foreach (var txtStyle in Active.DgnFile.GetTextStyles())
					{
						if (textProp.TextStyleId == (long)txtStyle.Id)
						{
							return txtStyle;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Read from the interop element, not from the text style.
		/// </summary>
		public static double GetTextCharSpace(this Element element)
		{
			return element.GetElementCom().GetTextCharSpace();
		}

		public static double GetTextSlant(this Element element)
		{
			if (element.ElementType == MSElementType.Text)
			{
				// GetTextStyle can return null for text without a matching style, which gives 0.
				var textStyle = element.GetTextStyle();
				if (textStyle == null) return 0;
				// The slant read from the style passes through cc_Rad2Deg before it is returned;
				// non-text elements return 0.
				textStyle.GetProperty(TextStyleProperty.TextSlant, out double textSlant);
				return textSlant.cc_Rad2Deg();
			}

			return 0;
		}

		[System.Obsolete]
		public static DPoint2d? GetTextBorderMargin(this Element element)
		{
			// The margins are read through the COM text style and each axis passes through
			// cc_FromMasterUnit; a missing style gives null.
			var p = element.GetElementCom().GetTextStyle()?.BorderMargins;
			if (p == null) return null;
			return new DPoint2d()
			{
				X = p.Value.X.cc_FromMasterUnit(),
				Y = p.Value.Y.cc_FromMasterUnit()
			};
		}

		public static bool IsTextBackGround(this Element element)
		{
			// Non-text elements return false without touching the interop element.
			if (element.ElementType != MSElementType.Text) return false;
			return element.GetElementCom().GetTextStyle().BorderAndBackgroundVisible;
		}

		[System.Obsolete]
		public static string GetTextStyleName(this Element element)
		{
			// Returns an empty string both for non-text elements and as soon as any text part has
			// no style, discarding names already gathered.
			var textElement = element as TextElement;
			if (textElement == null)
			{
				return "";
			}

			string names = "";
			TextQueryOptions options = new TextQueryOptions
			{
				ShouldIncludeEmptyParts = false,
				ShouldRequireFieldSupport = false
			};

			foreach (var tpId in textElement.GetTextPartIds(options))
			{
				var textProp = textElement.GetTextPart(tpId).GetProperties();

				if (!textProp.AsDgnTextStyleApplyable().HasTextStyle)
				{
					return "";
				}

				var id = textProp.AsDgnTextStyleApplyable().TextStyleId;

				// Every matching style name is appended, tab-separated, so parts with styles A and
				// then B give "A\tB", and two parts sharing style A give "A\tA".
				foreach (var txtStyle in Active.DgnFile.GetTextStyles())
				{
					ElementId styleID = txtStyle.Id;
					if (id == (long)styleID)
					{
						if (names == "")
						{
							names = txtStyle.Name;
						}
						else
						{
							names = names + "\t" + txtStyle.Name;
						}
					}
				}
			}

			return names;
		}

		/// <summary>
		/// Uses the same first-matching-style search as GetTextStyle, then reads the requested
		/// property as a string; an empty string means non-text or no matching style.
		/// </summary>
		public static string GetTextStyleProperty(this Element element, TextStyleProperty prop)
		{
			if (element.ElementType == MSElementType.Text)
			{
				var textElement = (TextElement)element;
				TextQueryOptions options = new TextQueryOptions
				{
					ShouldIncludeEmptyParts = false,
					ShouldRequireFieldSupport = false
				};

				foreach (var tpId in textElement.GetTextPartIds(options))
				{
					var textProp = textElement.GetTextPart(tpId).GetProperties();

					foreach (var txtStyle in Active.DgnFile.GetTextStyles())
					{
						if (textProp.TextStyleId == (long)txtStyle.Id)
						{
							// Only the font is read as a font; every other property with the getter of its type.
							if (prop != TextStyleProperty.FontId) return txtStyle.GetPropertyAsString(prop);
							return txtStyle.GetFontProperty(prop).ToString();
						}
					}
				}
			}

			return "";
		}

		public static double GetTextWidth(this Element element)
		{
			return element.GetElementCom().GetTextWidth();
		}

		public static double GetTextHeight(this Element element)
		{
			return element.GetElementCom().GetTextHeight();
		}

		public static DgnFont GetFont(this Element element)
		{
			// For text, the font comes from the matched text style, so a text element without a
			// matching style gives null.
			if (element.ElementType == MSElementType.Text)
			{
				return element.GetTextStyle()?.GetFontProperty(TextStyleProperty.FontId);
			}

			if (element.ElementType == MSElementType.Dimension)
			{
				var dimensionstyle = element.AsDimensionElement().GetDimensionStyle();
				uint dimstyleFontId = 0;
				DimStyleProp prop = DimStyleProp.Text_FontId;
				dimensionstyle.GetFontProp(out dimstyleFontId, prop);
			}

			return null;
		}

		[System.Obsolete]
		public static string GetTextFontName(this Element element)
		{
			// An empty string stands for "no font found".
			var dgnFont = element.GetFont();
			if(dgnFont == null)
			{
				return "";
			}
			return dgnFont.Name;
		}

		[System.Obsolete]
		public static string GetFontName(this Element element)
		{
			return element.GetElementCom().GetFontName();
		}

		[System.Obsolete]
		public static DgnFontType? GetFontType(this Element element)
		{
			// A font from the interop element is converted with ToDgnFontType; null when the
			// element has no font.
			var font = element.GetElementCom().GetFont();
			if (font == null)
			{
				return null;
			}

			return font.Type.ToDgnFontType();
		}

		[System.Obsolete]
		public static int GetFontId(this Element element)
		{
			// -1 is returned when the interop element has no font.
			var font = element.GetElementCom().GetFont();
			if (font == null)
			{
				return -1;
			}

			return font.ID;
		}

		public static string GetText(this Element element)
		{
			return element.GetElementCom().GetText();
		}

		[System.Obsolete]
		public static double GetLineStyleScale(this Element element)
		{
			return element.GetProperties().LineStyle.Scale;
		}

		[System.Obsolete]
		public static DPoint3d GetScaleAsDPoint3d(this Element element)
		{
			return element.GetScale();
		}

		/// <summary>
		/// Shared cells are tested before cell headers, and every other element type gets the zero
		/// vector instead of null.
		/// </summary>
		public static DPoint3d GetScale(this Element element)
		{
			if (element is SharedCellElement sharedCell)
			{
				return (DPoint3d)sharedCell.Scale;
			}

			if (element is CellHeaderElement cell)
			{
				return (DPoint3d)cell.Scale;
			}

			return new DPoint3d(0, 0, 0);
		}

		public static bool Zoom(this Element element, double factor = 0.5, bool selectElement = true)
		{
			return element.GetElementCom().Zoom(factor, selectElement);
		}

		public static List<DPoint3d> GetAllPoints(this Element element)
		{
			List<Bentley.Interop.MicroStationDGN.Point3d> points = new List<Bentley.Interop.MicroStationDGN.Point3d>();

			// Cell headers call GetPoints with false, all other types with true; each interop
			// Point3d is then converted to DPoint3d in order.
			if (element.ElementType == MSElementType.CellHeader)
			{
				points = element.GetElementCom().GetPoints(false);
			}
			else
			{
				points = element.GetElementCom().GetPoints(true);
			}

			List<DPoint3d> pnts = new List<DPoint3d>();
			foreach (var item in points)
			{
				pnts.Add(item.ToDPoint3d());
			}

			return pnts;
		}

		/// <summary>
		/// The Z component of the vector from GetRotationAsDPoint3d.
		/// </summary>
		public static double GetRotationAboutZ(this Element element)
		{
			return element.GetRotationAsDPoint3d().Z;
		}

		public static DPoint3d GetRotationAsDPoint3d(this Element element)
		{
			var matrix = element.GetElementCom().GetRotationAsPoint3d();
			return matrix.ToDPoint3d();
		}

		/// <summary>
		/// Null when the interop element reports no rotation matrix.
		/// </summary>
		public static DMatrix3d? GetRotationAsDMatrix3d(this Element element)
		{
			var matrix = element.GetElementCom().GetRotationMatrix();
			if (matrix.HasValue)
			{
				return matrix.Value.ToDMatrix3d();
			}
			return null;
		}

		public static string GetLineStyleName(this Element element, bool withEffective = false)
		{
			// These non-graphic and cell header types have no line style of their own and return
			// an empty string.
			var styleNovelty = element.ElementType;
			switch (styleNovelty)
			{
				case MSElementType.CellHeader:
				case MSElementType.DgnFileHeader:
				case MSElementType.DgnStoreHeader:
				case MSElementType.MicroStation:
				case MSElementType.View:
				case MSElementType.LevelMask:
					return "";
			}

			ElementPropertiesGetter el = new ElementPropertiesGetter(element);
			int id = el.LineStyleId;
			string sname = id.ToString();

			// With withEffective false the localised by-level text is returned; otherwise the
			// level's by-level style is resolved.
			if (el.LineStyleId == int.MaxValue) //BYLEVEL
			{
				if (!withEffective)
				{
					return Localisation.BYLEVEL;
				}

				var ls = element.GetLevel().GetByLevelLineStyle();
				// Only a negative by-level style number is looked up by number in the active
				// file's map; any other, or a negative one with no map entry, is returned as its
				// number, so a level style of 2 gives "2".
				if (ls.Style < 0)
				{
					foreach (var maps in Active.DgnFile.GetLineStyleMap().GetLsMapEntries())
					{
						if (maps.StyleNumber == ls.Style)
						{
							return maps.StyleName;
						}
					}
				}

				id = ls.Style;
				return id.ToString();
			}

			// Ids 0 through 7 are returned in angle brackets without a map lookup, so id 3 gives
			// "<3>".
			if (el.LineStyleId > -1 && el.LineStyleId < 8)
			{
				return "<" + sname + ">";
			}

			try
			{
				foreach (var maps in Active.DgnFile.GetLineStyleMap().GetLsMapEntries())
				{
					if (maps.StyleNumber == el.LineStyleId)
					{
						return maps.StyleName;
					}
				}
				// An id with no entry in the active file's map is reported as "<? id?>"; an
				// exception while reading the map is reported as "?" followed by its message
				// rather than rethrown.
				sname = "<? " + el.LineStyleId + "?>";
			}
			catch (System.Exception ex)
			{
				sname = "?" + ex.Message;
				return sname;
			}
			return sname;
		}

		/// <summary>
		/// Cell headers, ids not found in the active file's map, and any exception during the
		/// search all give null.
		/// </summary>
		public static LsEntry GetLineStyleEntry(this Element element)
		{
			if (element is CellHeaderElement)
				return null;

			ElementPropertiesGetter el = element.GetProperties();
			try
			{
				foreach (var maps in Active.DgnFile.GetLineStyleMap().GetLsMapEntries())
				{
					if (maps.StyleNumber == el.LineStyleId)
						return maps.GetLineStyleEntry();
				}
			}
			catch
			{ }

			return null;
		}

		public static LineStyleParameters GetLineStyle(this Element element)
		{
			return element.GetProperties().LineStyle;
		}

		public static uint? GetWeight(this Element element)
		{
			// Cell headers get null instead of a weight.
			if (element is CellHeaderElement)
				return null;

			return element.GetProperties().Weight;
		}

		public static string GetLevelColor(this Element element)
		{
			// Any commas in the string produced by cc_BentleyInternalColorAsString for the level's
			// by-level colour become colons.
			return ((int)element.GetLevel().GetByLevelColor().Color).cc_BentleyInternalColorAsString().Replace(",", ":");
		}

		public static ElementColor GetColor(this Element element)
		{
			// Non-graphic elements get null. Type2Element instances are marked as by-level after
			// construction, whatever ElementColor derived from the element.
			if (!element.IsGraphics)
				return null;

			ElementColor color = new ElementColor(element);
			if (element is Type2Element)
				color.ElementColorType = ColorType.ByLevel;
			return color;
		}

		public static int GetInternalColor(this Element element)
		{
			// Cell headers get the fixed value -3 instead of reading their properties.
			if (element.ElementType == MSElementType.CellHeader)
				return -3;
			return (int)element.GetProperties().Color;
		}

		public static bool IsClosed(this Element element)
		{
			return element.GetElementCom().IsClosedElement();
		}

		public static uint GetGraphicGroup(this Element element)
		{
			return element.GetProperties().GraphicGroup;
		}

		public static bool IsHidden(this Element element)
		{
			return element.GetElementCom().IsHidden;
		}

		public static bool IsDroppable(this Element element)
		{
			return element.GetElementCom().IsDroppableElement();
		}

		/// <summary>
		/// Without a format only the type name is returned. Otherwise _N, _#, _T and _D are
		/// replaced in that order by type name, type number, type enum name and description, so "_N
		/// (_#)" gives the name followed by the number in parentheses; text inserted by an earlier
		/// replacement can be matched by a later one.
		/// </summary>
		public static string GetTypeInfo(this Element element, string format = "")
		{
			string name = element.TypeName;
			string pNum = ((int)element.ElementType).ToString();
			string pName = element.ElementType.ToString();
			string descr = element.Description;

			if (format == "") return name;

			return format.Replace("_N", name).Replace("_#", pNum).Replace("_T", pName).Replace("_D", descr);
		}

		public static ElementId GetParentId(this Element element)
		{
			// A null element and an element without a parent both give a default ElementId.
			if (element == null)
			{
				return new ElementId();
			}
			if (element.ParentElement == null)
			{
				return new ElementId();
			}
			return element.ParentElement.ElementId;
		}

		public static List<long> GetParentIDs(this Element element)
		{
			List<long> ids = new List<long>();

			// Each ancestor is inserted at the front, so the outermost parent comes first and the
			// element's own id is not included; with parent B inside A the list is A, B.
			Element p = element.ParentElement;
			while (p != null)
			{
				ids.Insert(0, (long)p.ElementId);
				p = p.ParentElement;
			}
			return ids;
		}

		public static LevelHandle GetLevel(this Element element)
		{
			// The level id is resolved through the level cache of the element's model ref.
			LevelId id = element.GetProperties().Level;
			return element.DgnModelRef.GetLevelCache().GetLevel(id);
		}

		public static double GetLength(this Element element)
		{
			var v = element.GetPropertyValue("Length");
			// NaN signals that the element has no Length property.
			if (v == null) return double.NaN;
			return v.DoubleValue;
		}

		public static double GetLineSpace(this Element element)
		{
			var v = element.GetPropertyValue("LineSpacing");
			if (v == null) return double.NaN;
			double spacing = v.DoubleValue;
			// A missing Height counts as 0, making the result 0; spacing 0.5 with a converted
			// height of 2 gives 1.
			double height = element.GetPropertyValue("Height")?.DoubleValue ?? 0;
			return spacing * height.cc_ToMasterUnit();
		}

		public static double GetArea(this Element element)
		{
			// NaN when the element has no Area property.
			return (element.GetPropertyValue("Area")?.DoubleValue) ?? double.NaN;
		}

		public static double GetTransparency(this Element element)
		{
			var transparency = element.GetProperties().Transparency;
			return transparency;
		}

		public static int GetDisplayPriority(this Element element)
		{
			// Integer division truncates toward zero, so a priority of 2500 gives 2 and -1500
			// gives -1.
			return element.GetProperties().DisplayPriority / 1000;
		}

		public static int GetSubElementCount(this Element element)
		{
			// Counts by enumerating all children.
			return element.GetChildren().Count();
		}

		public static bool GetIsCapped(this Element element)
		{
			return element.GetProperties().IsCapped;
		}

		public static DVector3d GetThickness(this Element element)
		{
			return element.GetProperties().Thickness;
		}

		public static bool GetIsLocked(this Element ele)
		{
			return ele.GetProperties().IsLocked;
		}

		public static DgnElementClass GetClass(this Element element)
		{
			return element.GetProperties().ElementClass;
		}

		public static ElementPropertiesGetter GetProperties(this Element element)
		{
			return new ElementPropertiesGetter(element);
		}

		public static DPoint2d GetHatchAngle(this Element element, bool asPositive = false)
		{
			// X comes from HatchAngle and Y from HatchAngle2, each passed through cc_Rad2Deg and,
			// when asPositive is set, through cc_ToPositiveAngle; a missing property leaves 0.
			DPoint2d hatchDistances = new DPoint2d();
			double angle = 0;
			element.GetPropertyValue("HatchAngle")?.TryGetDoubleValue(out angle);
			hatchDistances.X = angle.cc_Rad2Deg();
			if (asPositive) hatchDistances.X = hatchDistances.X.cc_ToPositiveAngle(false);
			// Resetting is needed because a missing HatchAngle2 skips TryGetDoubleValue, which
			// would otherwise leave the first angle in place for Y.
			angle = 0;
			element.GetPropertyValue("HatchAngle2")?.TryGetDoubleValue(out angle);
			hatchDistances.Y = angle.cc_Rad2Deg();
			if (asPositive) hatchDistances.Y = hatchDistances.Y.cc_ToPositiveAngle(false);

			return hatchDistances;
		}

		public static DPoint2d GetHatchSpaces(this Element element)
		{
			if (element == null)
			{
				return new DPoint2d();
			}
			DPoint2d hatchDistances = new DPoint2d();
			// Each spacing passes through cc_ToMasterUnit; a missing property gives 0 on that
			// axis.
			hatchDistances.X = element.GetPropertyValue("HatchSpace")?.DoubleValue.cc_ToMasterUnit() ?? 0;
			hatchDistances.Y = element.GetPropertyValue("HatchSpace2")?.DoubleValue.cc_ToMasterUnit() ?? 0;

			return hatchDistances;
		}

		public static string GetHatchCell(this Element element)
		{
			// An empty string when the element has no HatchCell value.
			var v = element.GetPropertyValue("HatchCell")?.StringValue;
			if (v == null) return "";
			return v;
		}

		public static double GetHatchScale(this Element element)
		{
			// 0 when the element has no HatchScale value.
			var v = element.GetPropertyValue("HatchScale")?.DoubleValue;
			if (v == null) return 0;
			return (double)v;
		}



		private static string GetTemplate(this Element element)
		{
			return "";
		}

		public static TextElementJustification? GetTextJustification(this Element element)
		{
			// The stored native value is unboxed to the justification enum; null when the property
			// is absent.
			object justif = element.GetPropertyValue("Justification")?.NativeValue ?? null;
			if (justif != null)
			{
				return (TextElementJustification)justif;
			}
			return null;
		}

		public static string GetTextJustificationName(this Element element, bool german = false)
		{
			// Formatted from the interop justification, with german choosing the language passed
			// to cc_ToString.
			return element.GetElementCom().GetTextJustification().cc_ToString(true, german);
		}

		[System.Obsolete]
		public static int? GetTextBorderColor(this Element element)
		{
			// Non-text elements get null; text border and fill values come from the interop
			// element's text style.
			if (element.ElementType != MSElementType.Text)
				return null;

			return element.GetElementCom().AsTextElement().TextStyle.BorderColor;
		}

		[System.Obsolete]
		public static int? GetTextBorderWeight(this Element element)
		{
			if (element.ElementType != MSElementType.Text)
				return null;

			return element.GetElementCom().AsTextElement().TextStyle.BorderLineWeight;
		}

		[System.Obsolete]
		public static Bentley.Interop.MicroStationDGN.LineStyle GetTextBorderLineStyle(this Element element)
		{
			if (element.ElementType != MSElementType.Text)
				return null;

			return element.GetElementCom().AsTextElement().TextStyle.BorderLineStyle;
		}

		[System.Obsolete]
		public static int? GetTextBackGroundFillColor(this Element element)
		{
			if (element.ElementType != MSElementType.Text)
				return null;

			return element.GetElementCom().AsTextElement().TextStyle.BackgroundFillColor;
		}

		public static Element Clone(this Element elementToCopy,
			bool writeElements = false,
			bool disableAnnotationScaling = true)
		{
			// The copy targets the active model, not the source element's model; with
			// writeElements false it is not written to the file. The context is disposed once
			// DoCopy returns.
			using (var copyContext = new ElementCopyContext(Active.DgnModel))
			{
				copyContext.WriteElements = writeElements;
				copyContext.DisableAnnotationScaling = disableAnnotationScaling;
				return copyContext.DoCopy(elementToCopy);
			}
		}

		public static bool SetTemplate(this Element element, string elementTemplatePath, bool addTemplateReference)
		{
			// False is returned for a null element, a non-displayable element, or a path with no
			// template; otherwise the result of applying the template defaults.
			if (element == null)
				return false;

			if (!(element is DisplayableElement))
				return false;

			var xnode = ElementTemplateMgr.FindTemplateByPath(elementTemplatePath);
			if (xnode == null)
				return false;

			return ElementTemplateMgr.ApplyTemplateDefaultsToElement(ref element, xnode, addTemplateReference);

		}

		public static string GetTagsFormatted(this Element element, string format = "$(TagDefinitionName)=$(Value)")
		{
			var eleCom = element.GetElementCom();
			// Tag strings from the interop element are joined with "//" between them.
			return string.Join("//", eleCom.GetTagsFormatted(format));
		}

		public static bool LineStyleFound(this Element element)
		{
			var file = (element.DgnModel as DgnModel).GetDgnFile();
			// The name is resolved against the active file, while the maps searched below belong
			// to the element's own file. A by-level name, compared ignoring case, is replaced by
			// the level's style name, and single-digit names count as found.
			var lineStyleName = LineStyleManager.GetStringFromNumber(element.GetProperties().LineStyleId, Active.DgnFile);
			if (lineStyleName.ToLower() == "style_bylevel")
			{
				lineStyleName = element.GetByLevelLineStyleName();
			}
			if (new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" }.Contains(lineStyleName))
				return true;
			var lsMap = file.GetLineStyleMap();
			LsMap defaultLineStyleMap = LsSystemMap.GetSystemMap();
			// The map of the element's file is searched first, then the system map.
			foreach (var entry in lsMap.GetLsMapEntries())
			{
				// Names are compared exactly, including case.
				if (entry.StyleName == lineStyleName)
					return true;
			}
			foreach (var entry in defaultLineStyleMap.GetLsMapEntries())
			{
				if (entry.StyleName == lineStyleName)
					return true;
			}
			return false;
		}

		public static string GetByLevelLineStyleName(this Element element)
		{
			var dgnFile = element.DgnModelRef.GetDgnFile();
			// The level is read from the file's level cache using the element's level id.
			var lineStyleLL = element.DgnModelRef.GetDgnFile().GetLevelCache().GetLevel(element.LevelId).GetByLevelLineStyle();

			var dgnLsMap = dgnFile.GetLineStyleMap();
			var st = lineStyleLL.Style;
			// Styles 0 through 9 are returned as their digit, so 3 gives "3"; any other number is
			// looked up in the file's map.
			if (st < 0 || st > 9)
			{
				return dgnLsMap.GetLineStyleEntry(st).StyleName;
			}
			else
			{
				return st.ToString();
			}
		}

		/// <summary>
		/// Only line strings, complex strings and complex shapes are converted; every other type
		/// gives null.
		/// </summary>
		public static Bentley.GeometryNET.CurveVector GetCurveVector(this Element element)
		{
			if(element is LineStringElement lineStringElement)
			{
				return lineStringElement.GetCurveVector();
			}

			if(element is ComplexStringElement complexStringElement)
			{
				return complexStringElement.GetCurveVector();
			}

			if(element is ComplexShapeElement complexShapeElement)
			{
				return complexShapeElement.GetCurveVector();
			}

			return null;
		}

		public static System.Collections.Generic.List<Bentley.GeometryNET.CurvePrimitive> GetCurvePrimitives(this Element element)
		{
			System.Collections.Generic.List<Bentley.GeometryNET.CurvePrimitive> curves = new System.Collections.Generic.List<Bentley.GeometryNET.CurvePrimitive>();

			// A null curve vector yields an empty list, so callers can iterate without a null
			// check.
			var curveVector = element.GetCurveVector();
			if(curveVector == null)
			{
				return curves;
			}

			// The primitives are copied in index order.
			for (int i = 0; i < curveVector.Count; i++)
			{
				var cp = curveVector.GetAt(i);
				curves.Add(cp);
			}

			return curves;
		}

		/// <summary>
		/// Cell headers are tested before shared cells; any other element gives an empty string.
		/// </summary>
		public static string GetCellName(this Element element)
		{
			if (element is CellHeaderElement cellHeader)
			{
				return cellHeader.CellName;
			}

			if (element is SharedCellElement sharedCell)
			{
				return sharedCell.CellName;
			}

			return "";
		}
	}


}
