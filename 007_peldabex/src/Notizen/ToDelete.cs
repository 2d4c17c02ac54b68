/*
 * Static helpers that read MicroStation design data and return it as text, and apply attribute
 * changes to the current selection. They cover line styles, colours, levels, multiline styles,
 * text styles, tag sets, shared cell definitions and single elements, and add a small input dialog
 * and a file-dialog filter helper. Two APIs are used side by side: the COM interop objects
 * (DesignFile, MS.Element, TextStyles), reached through ComApp or Active.Application, and the .NET
 * DgnPlatform objects (DgnFile, LevelCache, DgnTextStyle), reached through Active.DgnFile or
 * DgnFileHelper.DgnFileOpenForProgram. Most property readers return string arrays of "Key=Value"
 * lines and match the requested name without regard to case, by comparing upper-cased strings.
 * Several of them treat an empty file name as "use the active file", and the methods share no
 * state with each other beyond the running MicroStation session.
 */
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.Interop.MicroStationDGN;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;
using Bentley.MstnPlatformNET.InteropServices.DataExchange;
using BD = peldabex.Standards.BD;
using peldabex.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Bentley.DgnPlatformNET.Elements.DimensionElement;
using Dgnel = Bentley.DgnPlatformNET.Elements.Element;
using MS = Bentley.Interop.MicroStationDGN;
using peldabex.Extensions.COM;
using peldabex.Extensions.NET;
using peldabex.Extensions;


namespace peldabex.Notizen
{
		/// <summary>
		/// Has no fields and only static methods, so each call depends only on its arguments and
		/// the active MicroStation session.
		/// </summary>
		public static class ToDelete
	{

		#region //  Design File //


		/// <summary>
		/// Builds a flat list of line-style names for the active file. InternBylevel is read as a
		/// bit mask: the bit of value 2 puts the BYLEVEL label first, and the bit of value 1 then
		/// adds "&lt;0&gt;" to "&lt;7&gt;" for the numbered styles 0 to 7. The names from the
		/// line-style map follow. For example, InternBylevel = 3 gives BYLEVEL, "&lt;0&gt;", …,
		/// "&lt;7&gt;", then the map names; 0 gives only the map names.
		/// </summary>
		[Obsolete]
		public static string[] DesignFile_LineStyles(int InternBylevel)
		{
			DesignFile dgnFile;
			dgnFile = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile;

			// The entries are taken from the .NET line-style map of Active.DgnFile, not from the
			// COM design file fetched just above.
			Bentley.DgnPlatformNET.LsMap lsMap = (Bentley.DgnPlatformNET.LsMap)Active.DgnFile.GetLineStyleMap();
			Bentley.DgnPlatformNET.LsMapEntriesCollection lsMapEntries = lsMap.GetLsMapEntries();

			List<string> Ergebnis = new List<string>();

			// Masking with & tests only that bit, so values such as 2, 3 or 6 all add the BYLEVEL
			// entry.
			if ((InternBylevel & 2) == 2)
			{
				Ergebnis.Add(Localisation.BYLEVEL);
			}

			if ((InternBylevel & 1) == 1)
			{
				for (int i = 0; i < 8; i++)
				{
					Ergebnis.Add("<" + i.ToString() + ">");
				}
			}


			// Map names come after the fixed entries, in the order the map collection enumerates
			// them.
			foreach (Bentley.DgnPlatformNET.LsMapEntry lsEntry in lsMapEntries)
			{
				Ergebnis.Add(lsEntry.StyleName);
			}

			return Ergebnis.ToArray();
		}


		/// <summary>
		/// Returns a style-number-to-name lookup for the active file: the by-level key, the numbers
		/// 0 to 7 named by their digit, then every map entry keyed by its StyleNumber.
		/// Element_LineStyle_Name(Element, Dictionary) takes a dictionary of this shape.
		/// </summary>
		[Obsolete]
		public static Dictionary<int, string> DesignFile_LineStylesDictionary()
		{
			Dictionary<int, string> Ergebnis = new Dictionary<int, string>();

			Bentley.DgnPlatformNET.LsMap lsMap = (Bentley.DgnPlatformNET.LsMap)Active.Session.GetActiveDgnFile().GetLineStyleMap();
			Bentley.DgnPlatformNET.LsMapEntriesCollection lsMapEntries = lsMap.GetLsMapEntries();

			// Dictionary.Add throws ArgumentException on a repeated key, so
			// Constants.ByLevelLineStyle, the numbers 0 to 7 and every StyleNumber in the map must
			// all be different for this method to return.
			Ergebnis.Add(Constants.ByLevelLineStyle, Localisation.BYLEVEL);
			for (int i = 0; i < 8; i++)
			{
				// The value is the bare digit ("3"), unlike the "<3>" form that
				// DesignFile_LineStyles produces.
				Ergebnis.Add(i, i.ToString());
			}

			foreach (Bentley.DgnPlatformNET.LsMapEntry lsEntry in lsMapEntries)
			{
				Ergebnis.Add(lsEntry.StyleNumber, lsEntry.StyleName);
			}

			return Ergebnis;
		}


		/// <summary>
		/// Always returns 256 strings, where position i stands for colour index i of the active
		/// file's colour map. With ColorIndex = -1 every slot holds "R:G:B"; with any other value
		/// only that one slot is filled and all others stay "". For example, ColorIndex = 3 gives
		/// an RGB string at [3] and "" at the other 255 positions, while a value outside 0 to 255
		/// (other than -1) gives 256 empty strings.
		/// </summary>
		[Obsolete]
		public static string[] DesignFile_Colors(int ColorIndex)
		{
			Bentley.DgnPlatformNET.DgnColorMap colorMap = Active.DgnFile.GetColorMap();

			List<string> Ergebnis = new List<string>();
			for (int i = 0; i < 256; i++)
			{
				string s = "";
				if ((ColorIndex == -1) || (ColorIndex == i))
				{
					Bentley.DgnPlatformNET.RgbColorDef clr = colorMap.GetColor(i);
					s = clr.R.ToString() + ":" + clr.G.ToString() + ":" + clr.B.ToString();
				}
				Ergebnis.Add(s);
			}

			return Ergebnis.ToArray();
		}


		/// <summary>
		/// Projects the Name of each level handle returned by Levels_FromDGN, in the cache's order.
		/// When Levels_FromDGN returns null because the file cannot be opened, Enumerable.Select
		/// receives null and throws ArgumentNullException.
		/// </summary>
		[Obsolete]
		public static string[] Level_NamesFromDGN(string filename)
		{
			var Ergebnis = from l in Levels_FromDGN(filename) select l.Name;
			return Ergebnis.ToArray();
		}

		/// <summary>
		/// Opens the file through the COM application with the read-only flag set and hands back
		/// its Levels collection; returns null if the path does not exist.
		/// </summary>
		[Obsolete]
		public static Bentley.Interop.MicroStationDGN.Levels Levels_FromDGN_BIM(string filename)
		{
			if (!File.Exists(filename)) return null;
			var dgnFile = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.OpenDesignFileForProgram(filename, true);
			return dgnFile.Levels;
		}

		/// <summary>
		/// The .NET counterpart of Levels_FromDGN_BIM: opens the file read-only through
		/// DgnFileHelper and returns the handles of its level cache. Returns null when the open
		/// fails or the file has no level cache.
		/// </summary>
		[Obsolete]
		public static Bentley.DgnPlatformNET.LevelHandleCollection Levels_FromDGN(string filename)
		{
			var dgnFile = peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(filename, DgnFileOpenMode.ReadOnly);
			if (dgnFile == null) return null;
			var lCache = dgnFile.GetLevelCache();
			if (lCache == null) return null;
			return lCache.GetHandles();
		}

		/// <summary>
		/// Lists the properties of one level as "Key=Value" lines, such as "Name=…",
		/// "ByLevelColor=…" and "Frozen=…". ExterneDGN == "" reads the active file; any other value
		/// is opened read-only as an external file.
		/// </summary>
		[Obsolete]
		public static string[] Level_Properties(string LevelName, string ExterneDGN)
		{
			List<string> Ergebnis = new List<string>();
			Bentley.DgnPlatformNET.LevelCache lCache = null;
			// A missing external file returns null, while an open failure or a missing cache
			// returns an empty array. A null ExterneDGN is not "" and File.Exists(null) is false,
			// so it also returns null.
			if (ExterneDGN == "")
			{
				lCache = Active.DgnFile.GetLevelCache();
			}
			else
			{
				if (!File.Exists(ExterneDGN))
				{
					return null;
				}
				var dgnFile = peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(ExterneDGN, DgnFileOpenMode.ReadOnly);
				if (dgnFile != null) lCache = dgnFile.GetLevelCache();
			}

			// Reached when the external file could not be opened or has no level cache; callers
			// get an empty array rather than null here.
			if (lCache == null) return Ergebnis.ToArray();

			Bentley.DgnPlatformNET.LevelHandleCollection levelHandleCollection = lCache.GetHandles();

			foreach (Bentley.DgnPlatformNET.LevelHandle level in levelHandleCollection)
			{
				// The comparison upper-cases both sides, so "Wall" matches a level named "WALL".
				if (level.Name.ToUpper() == LevelName.ToUpper())
				{
					Ergebnis.Add("Name=" + level.Name.ToString());
					Ergebnis.Add("ByCell=" + level.ByCell.ToString());
					// By-level and override colours and line styles are read through
					// LevelDefinition wrappers, and only their Color or Style number is written
					// out.
					Bentley.DgnPlatformNET.LevelDefinitionColor def_color = level.GetByLevelColor();
					Ergebnis.Add("ByLevelColor=" + def_color.Color.ToString());
					Bentley.DgnPlatformNET.LevelDefinitionLineStyle def_style = level.GetByLevelLineStyle();
					Ergebnis.Add("ByLevelLineStyle=" + def_style.Style.ToString());
					Bentley.DgnPlatformNET.LevelDefinitionMaterial dev_Material = level.GetByLevelMaterial();
					Ergebnis.Add("ByLevelMaterial=" + dev_Material.ToString());
					string s = dev_Material.GetDefinitionFile().GetFileName();
					long i = dev_Material.Id;
					Ergebnis.Add("ByLevelWeight=" + level.ByLevelWeight.ToString());
					Ergebnis.Add("CodeAutoGenerated=" + level.CodeAutoGenerated.ToString());
					Ergebnis.Add("Description=" + level.Description.ToString());
					Ergebnis.Add("Display=" + level.Display.ToString());
					Ergebnis.Add("DisplayName=" + level.DisplayName.ToString());
					Ergebnis.Add("DisplayPriority=" + level.DisplayPriority.ToString());
					Ergebnis.Add("ElementAccess=" + level.ElementAccess.ToString());
					Ergebnis.Add("Frozen=" + level.Frozen.ToString());
					Ergebnis.Add("Hidden=" + level.Hidden.ToString());
					Ergebnis.Add("IsAlias=" + level.IsAlias.ToString());
					Ergebnis.Add("IsValid=" + level.IsValid.ToString());
					Ergebnis.Add("LevelCode=" + level.LevelCode.ToString());
					Ergebnis.Add("LevelId=" + level.LevelId.ToString());
					Ergebnis.Add("Locate=" + level.Locate.ToString());
					Bentley.DgnPlatformNET.LevelDefinitionColor def_color_2 = level.GetOverrideColor();
					Ergebnis.Add("OverrideColor=" + def_color_2.Color.ToString());
					string s2 = def_color_2.GetDefinitionModel()?.ModelName;
					string s3 = def_color_2.GetDefinitionFile().GetFileName();
					Ergebnis.Add("OverrideColorOn=" + level.OverrideColorOn.ToString());
					Bentley.DgnPlatformNET.LevelDefinitionLineStyle def_style_1 = level.GetOverrideLineStyle();
					Ergebnis.Add("OverrideLineStyle=" + def_style_1.Style.ToString());
					Ergebnis.Add("OverrideLineStyleOn=" + level.OverrideLineStyleOn.ToString());
					// This reads the override material for the "OverrideMaterial" line.
					Bentley.DgnPlatformNET.LevelDefinitionMaterial dev_Material_1 = level.GetOverrideMaterial();
					Ergebnis.Add("OverrideMaterial=" + dev_Material_1.ToString());
					Ergebnis.Add("OverrideMaterialOn=" + level.OverrideMaterialOn.ToString());
					Ergebnis.Add("OverrideWeight=" + level.OverrideWeight.ToString());
					Ergebnis.Add("OverrideWeightOn=" + level.OverrideWeightOn.ToString());
					Ergebnis.Add("Plot=" + level.Plot.ToString());
					Bentley.DgnPlatformNET.LevelDefinitionPlotStyle pStyle = level.GetPlotStyle();
					Ergebnis.Add("PlotStyle=" + pStyle.ToString());
					Ergebnis.Add("ReadOnly=" + level.ReadOnly.ToString());
					Ergebnis.Add("Snap=" + level.Snap.ToString());
					Ergebnis.Add("Status=" + level.Status.ToString());
					Ergebnis.Add("Transparency=" + level.Transparency.ToString());
					// Returns at the first matching level, so any later level whose name
					// upper-cases to the same text is not listed. When nothing matches, the loop
					// ends and the empty list is returned below.
					return Ergebnis.ToArray();
				}
			}

			return Ergebnis.ToArray();
		}


		/// <summary>
		/// Lists one multiline style as "Key=Value" lines: the style header, then blocks prefixed
		/// "OriginCap.", "MidCap." and "EndCap.", then one "MultilineProfileN." block per profile
		/// line. ExterneDGN == "" reads the active file; a missing external file, a failed open or
		/// a missing collection all return an empty array.
		/// </summary>
		[Obsolete]
		public static string[] MultilineStyle_Properties(string MultilineStyleName, string ExterneDGN)
		{
			List<string> Ergebnis = new List<string>();
			Bentley.DgnPlatformNET.MultilineStyleCollection multiLineStyleCollection = null;
			Bentley.DgnPlatformNET.MultilineSymbology CapSymbology = null;
			Bentley.DgnPlatformNET.LineStyleParameters linestyleParams = null;
			int linestyleindex = 0;
			Bentley.DgnPlatformNET.LevelId levelId0;

			if (ExterneDGN == "")
			{
				multiLineStyleCollection = Active.DgnFile.GetMultilineStyles();
			}
			else
			{
				if (!File.Exists(ExterneDGN))
				{
					return Ergebnis.ToArray();
				}
				var dgnFile = peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(ExterneDGN, DgnFileOpenMode.ReadOnly);
				if (dgnFile != null) multiLineStyleCollection = dgnFile.GetMultilineStyles();
			}

			if (multiLineStyleCollection == null) return Ergebnis.ToArray();

			// There is no early return, so every style whose upper-cased name matches appends its
			// own full block in collection order.
			foreach (Bentley.DgnPlatformNET.MultilineStyle style in multiLineStyleCollection)
			{
				if (style.GetName().ToUpper() == MultilineStyleName.ToUpper())
				{
					Ergebnis.Add("Name=" + style.GetName());
					Ergebnis.Add("ID=" + style.ID.ToString());
					Ergebnis.Add("EndAngle=" + style.EndAngle.ToString());
					Ergebnis.Add("FillColor=" + style.FillColor.ToString());
					Ergebnis.Add("Filled=" + style.Filled.ToString());
					style.GetFile();

					// <OriginCap>
					CapSymbology = style.GetOriginCap();
					// The three cap blocks reuse CapSymbology, linestyleParams, levelId0 and
					// linestyleindex, and differ only in their key prefix. The cap's Level is
					// written under "…Linestyle.LevelId" and its Linestyle number under
					// "…Linestyle.ID"; anything that parses this output has to use those key names
					// exactly.
					Ergebnis.Add("OriginCap.Class=" + CapSymbology.Class.ToString());
					Ergebnis.Add("OriginCap.Color=" + CapSymbology.Color.ToString());
					linestyleParams = CapSymbology.GetLinestyleParams();
					Ergebnis.Add("OriginCap.Linestyle.DashScale=" + linestyleParams.DashScale.ToString());
					Ergebnis.Add("OriginCap.Linestyle.DistancePhase=" + linestyleParams.DistancePhase.ToString());
					levelId0 = CapSymbology.Level;
					Ergebnis.Add("OriginCap.Linestyle.LevelId=" + levelId0.ToString());
					linestyleindex = CapSymbology.Linestyle;
					Ergebnis.Add("OriginCap.Linestyle.ID=" + linestyleindex.ToString());
					Ergebnis.Add("OriginCap.UseCapColorFromSegment=" + CapSymbology.UseCapColorFromSegment.ToString());
					Ergebnis.Add("OriginCap.UseCapInnerArc=" + CapSymbology.UseCapInnerArc.ToString());
					Ergebnis.Add("OriginCap.UseCapLine=" + CapSymbology.UseCapLine.ToString());
					Ergebnis.Add("OriginCap.UseCapOuterArc=" + CapSymbology.UseCapOuterArc.ToString());
					Ergebnis.Add("OriginCap.UseClass=" + CapSymbology.UseClass.ToString());
					Ergebnis.Add("OriginCap.UseColor=" + CapSymbology.UseColor.ToString());
					Ergebnis.Add("OriginCap.UseLinestyle=" + CapSymbology.UseLinestyle.ToString());
					Ergebnis.Add("OriginCap.UsesLevel=" + CapSymbology.UsesLevel().ToString());
					Ergebnis.Add("OriginCap.UseWeight=" + CapSymbology.UseWeight.ToString());
					Ergebnis.Add("OriginCap.Weight=" + CapSymbology.Weight.ToString());
					// </OriginCap>

					// <MidCap>
					CapSymbology = style.GetMidCap();
					// Same sixteen keys as the origin cap, read from the symbology of the middle
					// joints.
					Ergebnis.Add("MidCap.Class=" + CapSymbology.Class.ToString());
					Ergebnis.Add("MidCap.Color=" + CapSymbology.Color.ToString());
					linestyleParams = CapSymbology.GetLinestyleParams();
					Ergebnis.Add("MidCap.Linestyle.DashScale=" + linestyleParams.DashScale.ToString());
					Ergebnis.Add("MidCap.Linestyle.DistancePhase=" + linestyleParams.DistancePhase.ToString());
					levelId0 = CapSymbology.Level;
					Ergebnis.Add("MidCap.Linestyle.LevelId=" + levelId0.ToString());
					linestyleindex = CapSymbology.Linestyle;
					Ergebnis.Add("MidCap.Linestyle.ID=" + linestyleindex.ToString());
					Ergebnis.Add("MidCap.UseCapColorFromSegment=" + CapSymbology.UseCapColorFromSegment.ToString());
					Ergebnis.Add("MidCap.UseCapInnerArc=" + CapSymbology.UseCapInnerArc.ToString());
					Ergebnis.Add("MidCap.UseCapLine=" + CapSymbology.UseCapLine.ToString());
					Ergebnis.Add("MidCap.UseCapOuterArc=" + CapSymbology.UseCapOuterArc.ToString());
					Ergebnis.Add("MidCap.UseClass=" + CapSymbology.UseClass.ToString());
					Ergebnis.Add("MidCap.UseColor=" + CapSymbology.UseColor.ToString());
					Ergebnis.Add("MidCap.UseLinestyle=" + CapSymbology.UseLinestyle.ToString());
					Ergebnis.Add("MidCap.UsesLevel=" + CapSymbology.UsesLevel().ToString());
					Ergebnis.Add("MidCap.UseWeight=" + CapSymbology.UseWeight.ToString());
					Ergebnis.Add("MidCap.Weight=" + CapSymbology.Weight.ToString());
					// </MidCap>

					// <EndCap>
					CapSymbology = style.GetEndCap();
					// Same sixteen keys again, read from the end cap's symbology.
					Ergebnis.Add("EndCap.Class=" + CapSymbology.Class.ToString());
					Ergebnis.Add("EndCap.Color=" + CapSymbology.Color.ToString());
					linestyleParams = CapSymbology.GetLinestyleParams();
					Ergebnis.Add("EndCap.Linestyle.DashScale=" + linestyleParams.DashScale.ToString());
					Ergebnis.Add("EndCap.Linestyle.DistancePhase=" + linestyleParams.DistancePhase.ToString());
					levelId0 = CapSymbology.Level;
					Ergebnis.Add("EndCap.Linestyle.LevelId=" + levelId0.ToString());
					linestyleindex = CapSymbology.Linestyle;
					Ergebnis.Add("EndCap.Linestyle.ID=" + linestyleindex.ToString());
					Ergebnis.Add("EndCap.UseCapColorFromSegment=" + CapSymbology.UseCapColorFromSegment.ToString());
					Ergebnis.Add("EndCap.UseCapInnerArc=" + CapSymbology.UseCapInnerArc.ToString());
					Ergebnis.Add("EndCap.UseCapLine=" + CapSymbology.UseCapLine.ToString());
					Ergebnis.Add("EndCap.UseCapOuterArc=" + CapSymbology.UseCapOuterArc.ToString());
					Ergebnis.Add("EndCap.UseClass=" + CapSymbology.UseClass.ToString());
					Ergebnis.Add("EndCap.UseColor=" + CapSymbology.UseColor.ToString());
					Ergebnis.Add("EndCap.UseLinestyle=" + CapSymbology.UseLinestyle.ToString());
					Ergebnis.Add("EndCap.UsesLevel=" + CapSymbology.UsesLevel().ToString());
					Ergebnis.Add("EndCap.UseWeight=" + CapSymbology.UseWeight.ToString());
					Ergebnis.Add("EndCap.Weight=" + CapSymbology.Weight.ToString());
					// </EndCap>

					// <Profiles>
					uint ProfileLineCount = style.ProfileLineCount;
					// ProfileLineCount is unsigned, and the loop runs from 0 to count − 1. A count
					// of 0 writes only this line; a count of 2 adds the keys MultilineProfile0.*
					// and MultilineProfile1.*.
					Ergebnis.Add("ProfileLineCount=" + ProfileLineCount.ToString());
					for (uint lineIndex = 0; lineIndex < ProfileLineCount; lineIndex++)
					{
						Bentley.DgnPlatformNET.MultilineProfile profile = style.GetProfile(lineIndex);
						// The profile is cast to MultilineSymbology to reach the symbology members
						// it shares with the caps. Distance, on the line below, is read from the
						// profile itself.
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Class=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).Class.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Color=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).Color.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Distance=" + profile.Distance.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Level=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).Level.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Linestyle=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).Linestyle.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseCapColorFromSegment=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseCapColorFromSegment.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseCapInnerArc=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseCapInnerArc.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseCapLine=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseCapLine.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseCapOuterArc=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseCapOuterArc.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseClass=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseClass.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseColor=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseColor.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseLinestyle=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseLinestyle.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UsesLevel=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UsesLevel().ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".UseWeight=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).UseWeight.ToString());
						Ergebnis.Add("MultilineProfile" + lineIndex.ToString() + ".Weight=" + ((Bentley.DgnPlatformNET.MultilineSymbology)profile).Weight.ToString());
					}
					// </Profiles>
				}
			}

			return Ergebnis.ToArray();
		}




		/// <summary>
		/// Scans the COM text styles of the active design file and returns true at the first name
		/// that matches without regard to case; returns false if none matches.
		/// </summary>
		[Obsolete]
		public static bool TextStyle_Exists(string TextStyleName)
		{
			foreach (MS.TextStyle textStyle in Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.TextStyles)
			{
				if (textStyle.Name.ToUpper() == TextStyleName.ToUpper())
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Looks the style up by name in the active file's COM TextStyles collection and formats it
		/// with the MS.TextStyle overload.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_PropertiesBIM(string styleName)
		{
			return TextStyle_PropertiesBIM(Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.TextStyles[styleName]);
		}
		/// <summary>
		/// Opens the file read-only through COM, formats the named style, then closes the file. The
		/// strings are already in the returned array by the time Close runs.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_PropertiesBIM(string styleName, string DGNfilename)
		{
			var dgn = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.OpenDesignFileForProgram(DGNfilename, true);
			var ret = TextStyle_PropertiesBIM(dgn.TextStyles[styleName]);
			dgn.Close();
			return ret;
		}
		/// <summary>
		/// Formats a COM text style as "Key=Value" lines; the line-style entries are written by
		/// name through BorderLineStyle, OverlineLineStyle and UnderlineLineStyle.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_PropertiesBIM(MS.TextStyle TextStyle)
		{
			List<string> Ergebnis = new List<string>();

			Ergebnis.Add("Name=" + TextStyle.Name.ToString());
			Ergebnis.Add("BackgroundFillColor=" + TextStyle.BackgroundFillColor.ToString());
			Ergebnis.Add("BorderAndBackgroundVisible=" + TextStyle.BorderAndBackgroundVisible.ToString());
			Ergebnis.Add("BorderColor=" + TextStyle.BorderColor.ToString());
			Ergebnis.Add("BorderLineStyleName=" + TextStyle.BorderLineStyle.Name.ToString());
			Ergebnis.Add("BorderLineWeight=" + TextStyle.BorderLineWeight.ToString());
			Ergebnis.Add("Color=" + TextStyle.Color.ToString());
			Ergebnis.Add("Direction=" + TextStyle.Direction.ToString());
			// Any exception while reading the font or its name is caught and turned into the fixed
			// "FontName=<nicht gefunden>" line, so the remaining properties are still listed.
			try
			{
				MS.Font TextStyleFont = TextStyle.Font;
				Ergebnis.Add("FontName=" + TextStyleFont.Name.ToString());
			}
			catch
			{
				Ergebnis.Add("FontName=<nicht gefunden>");
			}
			Ergebnis.Add("Height=" + TextStyle.Height.ToString());
			Ergebnis.Add("ID=" + TextStyle.ID.ToString());
			Ergebnis.Add("BackgroundFillColor=" + TextStyle.BackgroundFillColor.ToString());
			Ergebnis.Add("IsBold=" + TextStyle.IsBold.ToString());
			Ergebnis.Add("IsFixedSpacing=" + TextStyle.IsFixedSpacing.ToString());
			Ergebnis.Add("IsFractions=" + TextStyle.IsFractions.ToString());
			Ergebnis.Add("IsFromLibrary=" + TextStyle.IsFromLibrary.ToString());
			Ergebnis.Add("IsFromTable=" + TextStyle.IsFromTable.ToString());
			Ergebnis.Add("IsFullJustification=" + TextStyle.IsFullJustification.ToString());
			Ergebnis.Add("IsItalic=" + TextStyle.IsItalic.ToString());
			Ergebnis.Add("IsLocked=" + TextStyle.IsLocked.ToString());
			Ergebnis.Add("IsOverlined=" + TextStyle.IsOverlined.ToString());
			Ergebnis.Add("IsSubscript=" + TextStyle.IsSubscript.ToString());
			Ergebnis.Add("IsSuperscript=" + TextStyle.IsSuperscript.ToString());
			Ergebnis.Add("IsUnderlined=" + TextStyle.IsUnderlined.ToString());
			Ergebnis.Add("Justification=" + TextStyle.Justification.ToString());
			Ergebnis.Add("NodeJustification=" + TextStyle.NodeJustification.ToString());
			Ergebnis.Add("NodeLineLength=" + TextStyle.NodeLineLength.ToString());
			Ergebnis.Add("NodeLineSpacing=" + TextStyle.NodeLineSpacing.ToString());
			Ergebnis.Add("NodeLineSpacingType=" + TextStyle.NodeLineSpacingType.ToString());
			Ergebnis.Add("OverlineLineColor=" + TextStyle.OverlineLineColor.ToString());
			Ergebnis.Add("OverlineLineStyleName=" + TextStyle.OverlineLineStyle.Name.ToString());
			Ergebnis.Add("OverlineLineWeight=" + TextStyle.OverlineLineWeight.ToString());
			Ergebnis.Add("OverlineOffset=" + TextStyle.OverlineOffset.ToString());
			Ergebnis.Add("OverlineUsesCustomLine=" + TextStyle.OverlineUsesCustomLine.ToString());
			Ergebnis.Add("Slant=" + TextStyle.Slant.ToString());
			Ergebnis.Add("UnderlineLineColor=" + TextStyle.UnderlineLineColor.ToString());
			Ergebnis.Add("UnderlineLineStyleName=" + TextStyle.UnderlineLineStyle.Name.ToString());
			Ergebnis.Add("UnderlineLineWeight=" + TextStyle.UnderlineLineWeight.ToString());
			Ergebnis.Add("UnderlineOffset=" + TextStyle.UnderlineOffset.ToString());
			Ergebnis.Add("UnderlineUsesCustomLine=" + TextStyle.UnderlineUsesCustomLine.ToString());
			Ergebnis.Add("UsesColor=" + TextStyle.UsesColor.ToString());
			Ergebnis.Add("Width=" + TextStyle.Width.ToString());

			return Ergebnis.ToArray();
		}

		/// <summary>
		/// Opens the file read-only through COM and returns its TextStyles collection, or null if
		/// the path does not exist.
		/// </summary>
		[Obsolete]
		public static Bentley.Interop.MicroStationDGN.TextStyles TextStyles_FromDGN(string filename)
		{
			if (!File.Exists(filename)) return null;
			var dgnFile = Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.OpenDesignFileForProgram(filename, true);
			return dgnFile.TextStyles;
		}

		/// <summary>
		/// Returns the COM TextStyles collection of the active design file, with no file access.
		/// </summary>
		[Obsolete]
		public static Bentley.Interop.MicroStationDGN.TextStyles TextStyles_FromDGN()
		{
			return Bentley.MstnPlatformNET.InteropServices.Utilities.ComApp.ActiveDesignFile.TextStyles;
		}

		/// <summary>
		/// Reads the text styles of an opened DgnFile.
		/// </summary>
		/// <param name="dgn">The opened Design File</param>
		/// <returns>List of textstyles</returns>
		[Obsolete]
		public static DgnTextStyle[] DgnTextStyles_FromDgn(DgnFile dgn)
		{
			// Copies the .NET text-style collection of the given file into an array, in the
			// collection's order.
			return dgn.GetTextStyles().ToArray();
		}

		/// <summary>
		/// Names of the active file's COM text styles, leaving out the styles reported as coming
		/// from a library (IsFromLibrary).
		/// </summary>
		[Obsolete]
		public static string[] TextStyles_NamesFromDGN()
		{
			List<string> Ergebnis = new List<string>();
			foreach (MS.TextStyle textStyle in Active.Application.ActiveDesignFile.TextStyles)
			{
				if (!textStyle.IsFromLibrary)
				{
					Ergebnis.Add(textStyle.Name);
				}
			}
			return Ergebnis.ToArray();
		}
		/// <summary>
		/// Unlike the parameterless overload, this one lists every style in the file, library
		/// styles included. It returns null for a missing path and closes the COM file after
		/// reading the names.
		/// </summary>
		[Obsolete]
		public static string[] TextStyles_NamesFromDGN(string filename)
		{
			List<string> Ergebnis = new List<string>();
			if (!File.Exists(filename)) return null;
			var dgnFile = Active.Application.OpenDesignFileForProgram(filename, true);
			foreach (MS.TextStyle textStyle in dgnFile.TextStyles)
			{
				Ergebnis.Add(textStyle.Name);
			}
			dgnFile.Close();
			return Ergebnis.ToArray();
		}

		/// <summary>
		/// Reads a text style from an external file through the .NET API; a missing path gives an
		/// empty array. Opening the file is left to TextStyleCollection_FromDGN.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_Properties(string TextStyleName, string ExterneDGN)
		{
			List<string> Ergebnis = new List<string>();
			if (!File.Exists(ExterneDGN))
			{
				return Ergebnis.ToArray();
			}
			var textStyleCollection = TextStyleCollection_FromDGN(ExterneDGN);
			return TextStyle_Properties_from_TextStyleCollection(TextStyleName, textStyleCollection);
		}
		/// <summary>
		/// Same formatting as the external-file overload, applied to the active file's .NET text
		/// styles.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_Properties(string TextStyleName)
		{
			List<string> Ergebnis = new List<string>();

			var textStyleCollection = Active.DgnFile.GetTextStyles();
			return TextStyle_Properties_from_TextStyleCollection(TextStyleName, textStyleCollection);
		}

		/// <summary>
		/// Formats every style in tsc whose name matches without regard to case; there is no early
		/// return, so several matches are appended one after another. The font is read as a DgnFont
		/// object to list its name, type and code page, and every other property is written as the
		/// string that GetPropertyAsString returns for that TextStyleProperty member.
		/// </summary>
		[Obsolete]
		public static string[] TextStyle_Properties_from_TextStyleCollection(string TextStyleName, Bentley.DgnPlatformNET.TextStyleCollection tsc)
		{
			List<string> Ergebnis = new List<string>();
			foreach (Bentley.DgnPlatformNET.DgnTextStyle textStyle in tsc)
			{
				if (textStyle.Name.ToUpper() == TextStyleName.ToUpper())
				{
					Ergebnis.Add("Name=" + textStyle.Name.ToString());
					Ergebnis.Add("Id=" + textStyle.Id.ToString());
					Bentley.DgnPlatformNET.DgnFont dgnFont = textStyle.GetFontProperty(Bentley.DgnPlatformNET.TextStyleProperty.Font);
					Ergebnis.Add("Font.Name=" + dgnFont.Name.ToString());
					Ergebnis.Add("Font.FontType=" + dgnFont.FontType.ToString());
					Ergebnis.Add("Font.CodePage=" + dgnFont.CodePage.ToString());
					Ergebnis.Add("AcadInterCharSpacing=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.AcadInterCharSpacing));
					Ergebnis.Add("Backgroundborder=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundborder));
					Ergebnis.Add("Backgroundcolor=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundcolor));
					Ergebnis.Add("Backgroundfillcolor=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundfillcolor));
					Ergebnis.Add("Backgroundstyle=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundstyle));
					Ergebnis.Add("Backgroundstyleflag=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundstyleflag));
					Ergebnis.Add("Backgroundweight=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backgroundweight));
					Ergebnis.Add("Backwards=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Backwards));
					Ergebnis.Add("Bold=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Bold));
					Ergebnis.Add("Color=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Color));
					Ergebnis.Add("ColorFlag=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.ColorFlag));
					Ergebnis.Add("DgnLineSpacingType=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.DgnLineSpacingType));
					Ergebnis.Add("FixedSpacing=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.FixedSpacing));
					Ergebnis.Add("Fractions=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Fractions));
					Ergebnis.Add("FullJustification=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.FullJustification));
					Ergebnis.Add("Height=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Height));
					Ergebnis.Add("InterCharSpacing=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.InterCharSpacing));
					Ergebnis.Add("InvalidProperty=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.InvalidProperty));
					Ergebnis.Add("Italics=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Italics));
					Ergebnis.Add("Justification=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Justification));
					Ergebnis.Add("LineLength=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.LineLength));
					Ergebnis.Add("LineOffset=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.LineOffset));
					Ergebnis.Add("LineSpacing=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.LineSpacing));
					Ergebnis.Add("Overline=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Overline));
					Ergebnis.Add("Overlinecolor=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Overlinecolor));
					Ergebnis.Add("OverlineOffset=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.OverlineOffset));
					Ergebnis.Add("Overlinestyle=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Overlinestyle));
					Ergebnis.Add("Overlinestyleflag=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Overlinestyleflag));
					Ergebnis.Add("Overlineweight=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Overlineweight));
					Ergebnis.Add("RightToLeft=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.RightToLeft));
					Ergebnis.Add("ShxBigFont=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.ShxBigFont));
					Ergebnis.Add("Slant=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Slant));
					Ergebnis.Add("Subscript=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Subscript));
					Ergebnis.Add("Superscript=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Superscript));
					Ergebnis.Add("Underline=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Underline));
					Ergebnis.Add("Underlinecolor=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Underlinecolor));
					Ergebnis.Add("UnderlineOffset=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.UnderlineOffset));
					Ergebnis.Add("Underlinestyle=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Underlinestyle));
					Ergebnis.Add("Underlinestyleflag=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Underlinestyleflag));
					Ergebnis.Add("Underlineweight=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Underlineweight));
					Ergebnis.Add("Upsidedown=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Upsidedown));
					Ergebnis.Add("Vertical=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Vertical));
					Ergebnis.Add("Width=" + textStyle.GetPropertyAsString(Bentley.DgnPlatformNET.TextStyleProperty.Width));
				}
			}
			return Ergebnis.ToArray();
		}

		/// <summary>
		/// Returns null both for a missing path and for a file that DgnFileHelper cannot open
		/// read-only; otherwise returns the file's .NET text-style collection.
		/// </summary>
		[Obsolete]
		public static Bentley.DgnPlatformNET.TextStyleCollection TextStyleCollection_FromDGN(string filename)
		{
			if (File.Exists(filename) == true)
			{
				var dgnFile = peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(filename, DgnFileOpenMode.ReadOnly);
				if (dgnFile != null)
				{
					return dgnFile.GetTextStyles();
				}
			}
			return null;
		}
		#endregion Texstyles


		#region //  Tagsets //

		/// <summary>
		/// Lists the tag definitions of every matching tag set as groups of four lines: Name,
		/// Prompt, DefaultValue and TagDataType. filename == "" reads the active file through the
		/// .NET API; any other path is opened read-only through COM, read, closed and returned from
		/// inside the else branch. A missing path returns null.
		/// </summary>
		[Obsolete]
		public static string[] Tagset_Properties(string TagSetName, string filename)
		{
			List<string> Ergebnis = new List<string>();
			DgnFile albDGN = null;
			if (filename == "")
			{
				albDGN = Active.DgnFile;
			}
			else
			{
				if (!File.Exists(filename))
				{
					return null;
				}

				// The COM branch returns by itself, so the .NET code after the if/else only runs
				// for the active file.
				DesignFile objDGN;
				objDGN = Active.Application.OpenDesignFileForProgram(filename, true);
				foreach (MS.TagSet tagSet in objDGN.TagSets)
				{
					if (tagSet.Name.ToUpper() == TagSetName.ToUpper())
					{
						foreach (MS.TagDefinition td in tagSet.TagDefinitions)
						{
							Ergebnis.Add("Name=" + td.Name);
							Ergebnis.Add("Prompt=" + td.Prompt);
							Ergebnis.Add("DefaultValue=" + td.DefaultValue);
							Ergebnis.Add("TagDataType=" + td.TagType.ToString());
						}
					}
				}

				objDGN.Close();
				return Ergebnis.ToArray();
			}

			var tagSets = albDGN.GetTagSets();
			foreach (TagSetElement tagSet in tagSets)
			{
				if (tagSet.SetName.ToUpper() == TagSetName.ToUpper())
				{
					foreach (DgnTagDefinition td in tagSet.ExtractTagDefinitions())
					{
						// In this .NET branch the "DefaultValue" line is filled from td.Value, so
						// both branches emit the same keys.
						Ergebnis.Add("Name=" + td.Name);
						Ergebnis.Add("Prompt=" + td.Prompt);
						Ergebnis.Add("DefaultValue=" + td.Value);
						Ergebnis.Add("TagDataType=" + td.TagDataType.ToString());
					}
				}
			}

			return Ergebnis.ToArray();
		}

		/// <summary>
		/// Works on the active file only. Returns seven lines for each definition whose set name
		/// and field name both match without regard to case, and an empty array if nothing matches.
		/// </summary>
		[Obsolete]
		public static string[] Tagset_FieldProperties(string TagSetName, string FieldName)
		{
			List<string> Ergebnis = new List<string>();

			var tagSets = Active.DgnFile.GetTagSets();
			foreach (TagSetElement tagSet in tagSets)
			{
				if (tagSet.SetName.ToUpper() == TagSetName.ToUpper())
				{
					foreach (DgnTagDefinition td in tagSet.ExtractTagDefinitions())
					{
						if (td.Name.ToUpper() == FieldName.ToUpper())
						{
							Ergebnis.Add("Name=" + td.Name);
							Ergebnis.Add("Id=" + td.Id.ToString());
							Ergebnis.Add("Prompt=" + td.Prompt);
							Ergebnis.Add("PropertiesMask=" + td.PropertiesMask.ToString());
							Ergebnis.Add("StyleName=" + td.StyleName);
							Ergebnis.Add("TagDataType=" + td.TagDataType.ToString());
							Ergebnis.Add("Value=" + td.Value.ToString());
						}
					}
				}
			}

			return Ergebnis.ToArray();

		}

		/// <summary>
		/// Gibt die Tagsets einer DGN Datei zurück.
		/// </summary>
		/// <param name="filename">Der Dateiname der DGN Datei</param>
		/// <returns>die Tagsets. Oder NULL wenn die Datei nicht geöffnet werden konnte.</returns>
		[Obsolete]
		public static TagSetCollection DesignFile_Tagsets(string filename)
		{
			// An existing path that opens read-only returns the file's .NET tag-set collection.
			if (File.Exists(filename))
			{
				var df = peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(filename, DgnFileOpenMode.ReadOnly);
				if (df != null)
				{
					return df.GetTagSets();
				}
			}

			return peldabex.Utilities.NET.DgnFileHelper.DgnFileOpenForProgram(filename, DgnFileOpenMode.ReadOnly)?.GetTagSets();
		}

		/// <summary>
		/// A null or empty filename uses the active COM design file; a missing path returns null;
		/// any other path is opened read-only through COM. The TagSets collection of the chosen
		/// file is returned.
		/// </summary>
		[Obsolete]
		public static MS.TagSets DesignFile_TagsetsBIM(string filename)
		{
			DesignFile dgnFile = null;
			if (string.IsNullOrEmpty(filename))
				dgnFile = Active.DesignFile;
			else
			{
				if (!File.Exists(filename)) return null;
				dgnFile = Active.Application.OpenDesignFileForProgram(filename, true);
			}

			var tagsets = dgnFile.TagSets;
			foreach (MS.TagSet tagSet in tagsets)
			{
			}
			return dgnFile.TagSets;
		}
		#endregion Tagsets


		#region //  InputBox //


		///<summary>Displays a prompt in a dialog box, waits for the user to input text or
		///click a button, and then returns the text in the text box.</summary>
		///<param name="title">A <see cref="String" /> expression displayed as the title of the dialog
		///box. If you omit title, the application name is placed in the title bar.</param>
		///<param name="promptText">A <see cref="String" /> expression displayed as the message in the
		///dialog box. The maximum length of prompt is about 1024 characters,
		///depending on the width of the characters used.</param>
		///<param name="value">Default value to show, also used to retrieve value from user.</param>
		///<returns>Returns <see cref="DialogResult.OK" /> if user presses OK, else
		///<see cref="DialogResult.Cancel" />.</returns>
		///<remarks>Ported from the Microsoft.VisualBasic.Interaction.InputBox() function.
		///The out-of-the-box .NET <see cref="MessageBox" /> class doesn't support textbox input.</remarks>
		[Obsolete]
		public static DialogResult InputBox2(string title, string promptText, ref string value)
		{
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			System.Windows.Forms.Button buttonOk = new System.Windows.Forms.Button();
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();

			form.Text = title;
			label.Text = promptText;
			textBox.Text = value;

			buttonOk.Text = "OK";
			buttonCancel.Text = "Cancel";
			buttonOk.DialogResult = DialogResult.OK;
			buttonCancel.DialogResult = DialogResult.Cancel;

			// Fixed pixel bounds for a 396 × 107 client area: the label at y = 20, the text box at
			// y = 36, and both buttons at y = 72.
			label.SetBounds(9, 20, 372, 13);
			textBox.SetBounds(12, 36, 372, 20);
			buttonOk.SetBounds(228, 72, 75, 23);
			buttonCancel.SetBounds(309, 72, 75, 23);

			label.AutoSize = true;
			// Text boxes are anchored top-left by default; adding Right makes the box stretch when
			// the form's width changes below.
			textBox.Anchor = textBox.Anchor | System.Windows.Forms.AnchorStyles.Right;
			buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			form.ClientSize = new Size(396, 107);
			form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, buttonOk, buttonCancel });
			// Width is set again after the controls have been added. Because the label auto-sizes,
			// label.Right reflects the prompt's width. A short prompt gives 300: the
			// right-anchored controls keep their distance to the right edge, so the text box
			// shrinks to 276 wide and the OK and Cancel buttons move to x = 132 and x = 213. A
			// label ending at x = 500 widens the form to 510.
			form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
			form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			// Together with the buttons' DialogResult values, these let Enter close the dialog as
			// OK and Escape close it as Cancel.
			form.AcceptButton = buttonOk;
			form.CancelButton = buttonCancel;

			System.Windows.Forms.DialogResult dialogResult = form.ShowDialog();
			// The text is written back whatever the result, so after Cancel the caller also
			// receives the edited text and has to check the returned DialogResult.
			value = textBox.Text;
			return dialogResult;
		}

		#endregion


		#region //  SaveFileDialog //

		/// <summary>
		/// Setzt bei einem Dialogfenster den FilterIndex auf den Filter, dessen Suchmuster der Endung aus DefaultExt entspricht.
		/// 
		/// Beispiel: 
		/// SFD.DefaultExt = "cel"
		/// SFD.Filter = "MicroStation Zellbibliothek (*.cel)|*.cel|Export vom Zellbibliothekseditor (*.exp)|*.exp"
		/// 
		/// Der FilterIndex wird somit auf 1 gestellt. 
		/// </summary>
		/// <param name="dialog"></param>
		[Obsolete]
		public static void UseDefaultExtAsFilterIndex(System.Windows.Forms.FileDialog dialog)
		{
			// With no DefaultExt the dialog is left as it is. The match is an exact string
			// comparison against "*." + DefaultExt, so an entry such as "*.cel;*.exp" or one in a
			// different case does not match. If nothing matches, FilterIndex keeps its value.
			if (dialog.DefaultExt == "") return;
			string dflt = "*." + dialog.DefaultExt;
			string[] filters = dialog.Filter.Split(new char[] { '|' });
			for (int i = 1; i < filters.Length;) // filter besteht aus format "Beschreibung|Filter|Beschreibung|Filter...", es werden nur die Filter geprüft (ungerade Indizes)
			{
				// Example: Filter "A|*.cel|B|*.exp" with DefaultExt "exp" splits into four parts,
				// misses at i = 1 and matches at i = 3, which gives FilterIndex = 1 + 2 / 2 = 2.
				if (filters[i] == dflt)
				{
					dialog.FilterIndex = 1 + ((i - 1) / 2); // FilterIndex beginnt aber bei 1
					return;
				}
				// The index moves two steps at a time, so the loop visits only the pattern halves
				// of the pairs.
				i += 2;
			}
		} 

		#endregion

		#region // Linestyle //

		/// <summary>
		/// Reads the element's LineStyleId through ElementPropertiesGetter and looks it up in a
		/// number-to-name dictionary such as the one from DesignFile_LineStylesDictionary.
		/// </summary>
		[Obsolete]
		public static string Element_LineStyle_Name(Bentley.DgnPlatformNET.Elements.Element Element, Dictionary<int, string> Linestyles)
		{
			string linestylename = "";

			var el = new Bentley.DgnPlatformNET.ElementPropertiesGetter(Element);
			try
			{
				// When the id is not a key, TryGetValue sets linestylename to null, so the method
				// returns null rather than the "" it started with. The catch turns any exception
				// from the lookup into "".
				Linestyles.TryGetValue(el.LineStyleId, out linestylename);
			}
			catch (Exception)
			{
				linestylename = "";
			}
			return linestylename;
		}
		/// <summary>
		/// Passes the COM element to GetRotationAboutZ and returns its result unchanged.
		/// </summary>
		[Obsolete]
		public static double Element_RotZ(MS.Element e)
		{
			return e.GetRotationAboutZ();
		}
		/// <summary>
		/// Returns null for anything that is not a text element and for text that has no text
		/// style. Otherwise the .NET element is converted to its COM form so that the COM
		/// GetTextStyle extension can read the style's NodeLineLength.
		/// </summary>
		[Obsolete]
		public static int? Element_NodeLineLength(Bentley.DgnPlatformNET.Elements.Element Element)
		{
			if (Element.ElementType != Bentley.DgnPlatformNET.MSElementType.Text) return null;
			var tstyle = peldabex.Extensions.COM.ElementExtensions.GetTextStyle(Element.GetElementCom());
			if (tstyle == null) return null;
			else return tstyle.NodeLineLength;
		}
		[Obsolete]
		public static double Element_LineStyle_Scale(MS.Element Element)
		{
			return (Element.IsGraphical) ? 0 : 0;
		}

		/// <summary>
		/// A non-graphical element gives ""; otherwise the name of its COM LineStyle object is
		/// returned.
		/// </summary>
		[Obsolete]
		public static string Element_LineStyle_Name(MS.Element Element)
		{
			return (!Element.IsGraphical) ? "" : Element.LineStyle.Name;
		}

		#endregion

		#region // Color //

		/// <summary>
		/// Loads the element's colour into BentleyColorConverter and checks the converter's flags
		/// in this order: RGB gives "RGB:r:g:b", then by-level and by-cell give their localised
		/// labels. If none of the flags is set, the colour number itself is returned, for example
		/// "3". A non-graphical element gives "".
		/// </summary>
		[Obsolete]
		public static string Element_Color_Name(Bentley.Interop.MicroStationDGN.Element element)
		{
			if (!element.IsGraphical) return "";
			var clrConv = new peldabex.Utilities.BentleyColorConverter();
			clrConv.InternalColor = element.Color;

			if (clrConv.IsRGBColor)
			{
				return String.Format("RGB:{0}:{1}:{2}", clrConv.Color.R, clrConv.Color.G, clrConv.Color.B);
			}
			else if (clrConv.IsByLevel)
			{
				return Localisation.BYLEVEL;
			}
			else if (clrConv.IsByCell)
			{
				return Localisation.BYCELL;
			}
			else return element.Color.ToString();
		}

		#endregion


		#region // FillColor //

		[Obsolete]
		public static string Element_FillColor_Name(MS.Element Element)
		{
			// Only shapes, ellipses and complex shapes pass. The non-short-circuit & still
			// evaluates all three comparisons, so the combined result is the same as with &&.
			if ((Element.Type != MsdElementType.Shape) &
				(Element.Type != MsdElementType.Ellipse) &
				(Element.Type != MsdElementType.ComplexShape)
			) return "";

			if (Element.IsClosedElement())
			{
				var closedEle = (MS.ClosedElement)Element;
				Bentley.Interop.MicroStationDGN.MsdFillMode fm = closedEle.FillMode;
				// A closed element with fill mode NotFilled has no fill colour to report and gives
				// "".
				if(closedEle.FillMode==MsdFillMode.NotFilled){
					return "";
				}

				int fc = closedEle.FillColor;
				// The fill colour number is mapped onto labels: -1 and -2 onto the by-level and
				// by-cell names, 255 onto the background string, and values above 255 onto
				// "RGB:::". Any other number is returned as digits, for example 7 gives "7".
				if (fc == -1)
				{
					return Constants.ByLevelName;
				}
				else if (fc == -2)
				{
					return Constants.ByCellName;
				}
				else if (fc == 255)
				{
					return Constants.BackGroundColorString;
				}
				else if (fc > 255)
				{
					return "RGB:::";
				}
				else
				{
					return fc.ToString();
				}
			}
			else return "";
		}

		/// <summary>
		/// Fetches the element by its 64-bit id from the active model through COM and returns its
		/// graphic group number.
		/// </summary>
		[Obsolete]
		public static int Element_GraphicGroupFromId(long id)
		{
			return Active.Application.ActiveModelReference.GetElementByID64(id).GraphicGroup;
		}

		/// <summary>
		/// The int is cast to uint; under the default unchecked context a negative value would
		/// wrap, for example -1 would become 4294967295.
		/// </summary>
		[Obsolete]
		public static uint Element_GraphicGroup(MS.Element ele)
		{
			return (uint)ele.GraphicGroup;
		}
		#endregion

		#region // GraphicGroup //
		/// <summary>
		/// Looks the element up by id in the active model; a graphic group of 0 gives false, and
		/// any positive number gives true.
		/// </summary>
		[Obsolete]
		public static bool Element_HasGraphicGroupNumber(long id)
		{
			return Active.Application.ActiveModelReference.GetElementByID64(id).GraphicGroup > 0;
		}

		#endregion


		/// <summary>
		/// Looks the element up by id in the active model and returns whether COM reports it as
		/// graphical.
		/// </summary>
		[Obsolete]
		public static bool Element_IsGraphical(long id)
		{
			return Active.Application.ActiveModelReference.GetElementByID64(id).IsGraphical;
		}


		#region // Element_Tags //

		[Obsolete]
		public static string Element_Tags(MS.Element ele)
		{
			// When the element is itself a tag, only its own "Definition=Value" pair is returned
			// and any attached tags are not examined.
			if (ele.Type == MsdElementType.Tag)
			{
				return ele.AsTagElement().TagDefinitionName + "=" + ele.AsTagElement().Value.ToString();
			}
			string Ergebnis = "";
			if (ele.HasAnyTags)
			{
				// Each attached tag adds "Name=Value\". For example, tags A = 1 and B = x build
				// "A=1\B=x\", and the trim below turns this into "A=1\B=x".
				foreach (MS.TagElement tag in ele.GetTags())
				{
					// Each tag value is converted to its text form, whatever its tag type.
					string t = Convert.ToString(tag.Value);
					Ergebnis = Ergebnis + tag.TagDefinitionName + "=" + t + "\\";
				}
			}
			else
			{
				return "";
			}
			// TrimEnd removes every trailing backslash, so a last value that itself ends in a
			// backslash loses that too.
			Ergebnis = Ergebnis.TrimEnd(new char[] { '\\' });
			return Ergebnis;
		} 
		#endregion


		#region // SharedCell //

		/// <summary>
		/// Gibt die Teilelemente der im Design expolorer gelisteten Zellteilelemente aus.
		/// Die Methode funktioniert nicht bei verschachtelten Zellen.
		/// </summary>
		/// <returns></returns>
		[Obsolete]
		public static Dgnel[] DesignFile_SharedCellDefinitionSubElements()
		{
			List<Dgnel> Ergebnis = new List<Dgnel>();

			// The children of all shared cell definitions in the active file are collected into
			// one array, definition by definition in collection order. Each definition is cast to
			// the base Element type to reach GetChildren.
			foreach (SharedCellDefinitionElement cellDef in Active.DgnFile.GetSharedCellDefinitions(false))
			{
				foreach (var ele in ((Dgnel)cellDef).GetChildren())
				{
					Ergebnis.Add(ele);
				}
			}
			return Ergebnis.ToArray();
		}




		/// <summary>
		/// Gibt alle Zellelemente einer übergebenen Zeldefinition zurück
		/// </summary>
		/// <param name="CelName">Zelldefinition</param>
		/// <returns></returns>
		[Obsolete]
		public static Dgnel[] DesignFile_SharedCellDefinitionSubElements(string CelName)
		{
			// Only definitions whose CellName matches without regard to case contribute children;
			// if several definitions share that name, their children are all appended in order.
			List<Dgnel> Ergebnis = new List<Dgnel>();

			foreach (SharedCellDefinitionElement scdefEle in Active.DgnFile.GetSharedCellDefinitions(false))
			{
				if (scdefEle.CellName.ToUpper() == CelName.ToUpper())
					// nochmal nach Zelldefeinition filtern -> der oberen kann auch noch nach weiteren scd's suchen
				{
					foreach (var ele in ((Dgnel)scdefEle).GetChildren())
					{
						Ergebnis.Add(ele);
					}
				}
			}

			return Ergebnis.ToArray();
		}


		#endregion



		#region // Msl Commands//


		[Obsolete]
		public static bool ElementsSelected_ChangeAttributes(string KeyInCommand)
		{
			Bentley.MstnPlatformNET.Session session = Bentley.MstnPlatformNET.Session.Instance;
			bool ret = true;
			// "mark" is sent before the selection is checked, so it runs even when the method then
			// returns false because nothing is selected.
			session.Keyin("mark");


			if (Model_CountSelectedElements() == 0)
			{
				return false;
			}
			// KeyInCommand holds one assignment per line, separated by '\n', for example
			// "LV=Walls\nCO=3". The text before '=' chooses the branch, and lines with unknown
			// prefixes are skipped without any message.
			string[] keyins = KeyInCommand.Split(new char[] { '\n' });
			string[] array = keyins;
			for (int i = 0; i < array.Length; i++)
			{
				string keyin = array[i];
				// For "CO=3" this gives ["CO", "3"]. The LV, CO, LC and WT branches send the whole
				// line "CO=3" as the key-in that sets the active attribute, then run the matching
				// change command on the selection.
				string[] kis = keyin.Split(new char[] { '=' });

				if (kis.Length != 0)
				{
					switch (kis[0].ToUpper())
					{
						case "LV":
							if (Utilities.COM.BentleyHelper.SendKeyin(keyin, true) != MsdCommandResult.Success)
							{
								// A failed key-in shows a message, marks the overall result false
								// and moves on to the next line, so later lines are still applied.
								MessageBox.Show("Fehler beim Setzen der EBENE: \"" + keyin + "\"", "Eigenschaften ändern");
								ret = false;
								continue;
							}
							// The change command and "dx=0" are sent together in one key-in, which
							// enters a data point with zero offset right after the command.
							session.Keyin("change level;dx=0");
							break;
						case "CO":
							if (Utilities.COM.BentleyHelper.SendKeyin(keyin, true) != MsdCommandResult.Success)
							{
								MessageBox.Show("Fehler beim Setzen der Farbe: \"" + keyin + "\"", "Eigenschaften ändern");
								ret = false;
								continue;
							}
							session.Keyin("change color element;dx=0");
							break;
						case "LC":
							// Angle brackets are removed, so the "<2>" form listed by
							// DesignFile_LineStyles becomes "LC=2" before it is sent.
							if (Utilities.COM.BentleyHelper.SendKeyin(keyin.Replace("<", "").Replace(">", ""), true) != MsdCommandResult.Success)
							{
								MessageBox.Show("Fehler beim Setzen der LINIENART: \"" + keyin + "\"", "Eigenschaften ändern");
								ret = false;
							}
							else
							{
								session.Keyin("change style;dx=0");
							}
							// This branch sends another "dx=0" after the change attempt, whether
							// the style key-in succeeded or failed.
							Utilities.COM.BentleyHelper.SendKeyin("dx=0", true);
							break;
						case "WT":
							if (Utilities.COM.BentleyHelper.SendKeyin(keyin, true) != MsdCommandResult.Success)
							{
								MessageBox.Show("Fehler beim Setzen der STÄRKE: \"" + keyin + "\"", "Eigenschaften ändern");
								ret = false;
								continue;
							}
							session.Keyin("change weight;dx=0");
							break;
						case "LINESTYLESCALE":
							// The value after '=' is appended to "change linestyle scale "; a line
							// with no '=' has no kis[1], and reading it throws
							// IndexOutOfRangeException.
							if (Utilities.COM.BentleyHelper.SendKeyin("change linestyle scale " + kis[1], true) != MsdCommandResult.Success)
							{
								MessageBox.Show("Fehler beim Setzen der LINIEN-SKALIERUNG: \"change linestyle scale" + kis[1] + "\"", "Eigenschaften ändern");
								ret = false;
								continue;
							}
							Utilities.COM.BentleyHelper.SendKeyin("dx=0", true);
							break;
					}
					continue;
				}
			}
			// True only if every recognised line succeeded; a selection that is empty at the start
			// returns false before any line is processed.
			return ret;
		}

		[Obsolete]
		public static int Model_CountSelectedElements()
		{
			// Builds a fresh array of the active model's selected elements through COM on every
			// call and returns its length.
			var selectionSetManager = Active.Application.ActiveModelReference.GetSelectedElements();

			int Ergebnis = 0;
			return Ergebnis = selectionSetManager.BuildArrayFromContents().Length;
		}
		#endregion



		[Obsolete]
		public static string DesignFile_Infos(string dgn)
		{
			string Ergebnis = "";
			try
			{
				// Opens the file read-only through COM and describes it as "V <major>.<minor>,"
				// followed by "3D" or "2D", depending on the default model. Any exception,
				// including a failed open, is returned as "Fehler: " plus its message instead of
				// being thrown.
				Bentley.Interop.MicroStationDGN.DesignFile dgnFile = Active.Application.OpenDesignFileForProgram(dgn, true);
				Ergebnis = "V " + dgnFile.FormatMajorVersion.ToString() + "." + dgnFile.FormatMinorVersion.ToString() + ",";
				if (dgnFile.DefaultModelReference.Is3D) { Ergebnis += "3D"; } else { Ergebnis += "2D"; }
				dgnFile.Close();
			}
			catch (Exception ex)
			{
				return "Fehler: " + ex.Message;
			}
			return Ergebnis;
		}

		


	}
}
