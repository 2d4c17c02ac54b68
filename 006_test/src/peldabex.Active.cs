/*
 * Static helpers over MicroStation's .NET platform API and its COM interop layer, used to read and
 * change data in the active design file and in other DGN files. Text style and level details are
 * flattened into arrays of "Key=Value" strings. Other DGN files are opened read-only, while the
 * active file is reached afresh on every call through ActiveSession (.NET) or ActiveApplication
 * (COM), so the class holds no state of its own. It also lists colour-table entries and line
 * styles, wraps the active settings as properties, turns element type numbers into display names,
 * collects fence contents, creates levels and checks whether a level is in use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Bentley.MstnPlatformNET;
using Bentley.MstnPlatformNET.InteropServices;

using BimElement = Bentley.Interop.MicroStationDGN.Element;
using BimApplication = Bentley.Interop.MicroStationDGN.Application;
using BimModelReference = Bentley.Interop.MicroStationDGN.ModelReference;
using static cc_allgemein;
using Bentley.Interop.MicroStationDGN;
using MstnPlatformNET = Bentley.MstnPlatformNET;
using Application = Bentley.Interop.MicroStationDGN.Application;
using DesignFile = Bentley.Interop.MicroStationDGN.DesignFile;
using Font = Bentley.Interop.MicroStationDGN.Font;
using Settings = Bentley.Interop.MicroStationDGN.Settings;
using View = Bentley.Interop.MicroStationDGN.View;

public static partial class peldabex
{
    #region TextStyle

    /// <summary>
    /// Returns the "Key=Value" list for the named text style in another DGN file, or an empty array
    /// when the path does not exist. The text style collection is loaded by
    /// TextStyleCollection_FromDGN, and matching and formatting are left to
    /// TextStyle_Properties_from_TextStyleCollection.
    /// </summary>
    public static string[] TextStyle_Properties(string TextStyleName, string ExterneDGN)
    {
        List<string> value = new List<string>();
        TextStyleCollection collection = null;
        if (!File.Exists(ExterneDGN))
        {
            return value.ToArray();
        }
        collection = TextStyleCollection_FromDGN(ExterneDGN);
        return TextStyle_Properties_from_TextStyleCollection(TextStyleName, collection);
    }

    /// <summary>
    /// Walks every style in the collection and compares names after upper-casing both sides, so
    /// "Standard" and "STANDARD" match. The loop does not stop at a hit, so each matching style
    /// appends its own full block of entries. With no match the result is an empty array, and a
    /// null TextStyleName throws on ToUpper.
    /// </summary>
    public static string[] TextStyle_Properties_from_TextStyleCollection(string TextStyleName, TextStyleCollection tsc)
    {
        List<string> value = new List<string>();
        DgnTextStyle tstyle = null;
        foreach (DgnTextStyle tstyle_loopVariable in tsc)
        {
            tstyle = tstyle_loopVariable;
            if (tstyle.Name.ToUpper() == TextStyleName.ToUpper())
            {
                value.Add("Name=" + tstyle.Name.ToString());
                value.Add("Id=" + tstyle.Id.ToString());
                // The font is read with GetFontProperty because TextStyle_PropertyText only tries
                // the double, bool, point and uint getters and would return no font name.
                DgnFont dfont = tstyle.GetFontProperty(TextStyleProperty.Font);            // As DgnFont
                value.Add("Font.Name=" + dfont.Name.ToString());
                value.Add("Font.FontType=" + dfont.FontType.ToString());
                value.Add("Font.CodePage=" + dfont.CodePage.ToString());
                // Every entry from here to Width is formatted by TextStyle_PropertyText in a fixed
                // order, so callers can rely on the sequence. A property that none of its getters
                // accepts shows up as "Key=" with an empty value.
                value.Add("AcadInterCharSpacing=" + TextStyle_PropertyText(tstyle, TextStyleProperty.AcadInterCharSpacing));
                value.Add("Backgroundborder=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundborder));
                value.Add("Backgroundcolor=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundcolor));
                value.Add("Backgroundfillcolor=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundfillcolor));
                value.Add("Backgroundstyle=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundstyle));
                value.Add("Backgroundstyleflag=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundstyleflag));
                value.Add("Backgroundweight=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backgroundweight));
                value.Add("Backwards=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Backwards));
                value.Add("Bold=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Bold));
                value.Add("Color=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Color));
                value.Add("ColorFlag=" + TextStyle_PropertyText(tstyle, TextStyleProperty.ColorFlag));
                value.Add("DgnLineSpacingType=" + TextStyle_PropertyText(tstyle, TextStyleProperty.DgnLineSpacingType));
                value.Add("FixedSpacing=" + TextStyle_PropertyText(tstyle, TextStyleProperty.FixedSpacing));
                value.Add("Fractions=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Fractions));
                value.Add("FullJustification=" + TextStyle_PropertyText(tstyle, TextStyleProperty.FullJustification));
                value.Add("Height=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Height));
                value.Add("InterCharSpacing=" + TextStyle_PropertyText(tstyle, TextStyleProperty.InterCharSpacing));
                value.Add("InvalidProperty=" + TextStyle_PropertyText(tstyle, TextStyleProperty.InvalidProperty));
                value.Add("Italics=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Italics));
                value.Add("Justification=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Justification));
                value.Add("LineLength=" + TextStyle_PropertyText(tstyle, TextStyleProperty.LineLength));
                value.Add("LineOffset=" + TextStyle_PropertyText(tstyle, TextStyleProperty.LineOffset));
                value.Add("LineSpacing=" + TextStyle_PropertyText(tstyle, TextStyleProperty.LineSpacing));
                value.Add("Overline=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Overline));
                value.Add("Overlinecolor=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Overlinecolor));
                value.Add("OverlineOffset=" + TextStyle_PropertyText(tstyle, TextStyleProperty.OverlineOffset));
                value.Add("Overlinestyle=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Overlinestyle));
                value.Add("Overlinestyleflag=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Overlinestyleflag));
                value.Add("Overlineweight=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Overlineweight));
                value.Add("RightToLeft=" + TextStyle_PropertyText(tstyle, TextStyleProperty.RightToLeft));
                value.Add("ShxBigFont=" + TextStyle_PropertyText(tstyle, TextStyleProperty.ShxBigFont));
                value.Add("Slant=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Slant));
                value.Add("Subscript=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Subscript));
                value.Add("Superscript=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Superscript));
                value.Add("Underline=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Underline));
                value.Add("Underlinecolor=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Underlinecolor));
                value.Add("UnderlineOffset=" + TextStyle_PropertyText(tstyle, TextStyleProperty.UnderlineOffset));
                value.Add("Underlinestyle=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Underlinestyle));
                value.Add("Underlinestyleflag=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Underlinestyleflag));
                value.Add("Underlineweight=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Underlineweight));
                value.Add("Upsidedown=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Upsidedown));
                value.Add("Vertical=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Vertical));
                value.Add("Width=" + TextStyle_PropertyText(tstyle, TextStyleProperty.Width));
            }
        }

        return value.ToArray();
    }

    /// <summary>
    /// A non-font property of the style as text, read with the getter of its type (double, bool,
    /// point, uint, as in TextStyle_Property); "" if none takes it.
    /// </summary>
    private static string TextStyle_PropertyText(DgnTextStyle textStyle, TextStyleProperty prop)
    {
        // Getters are tried in the order double, bool, 2D point, uint, and the first one that
        // reports Success decides the text. If a property could be read by more than one getter,
        // the earliest wins. Numbers use the current culture's ToString, so a height of 2.5 may
        // come out as "2.5" or "2,5".
        if (textStyle.GetProperty(prop, out double dataDouble) == BentleyStatus.Success) return dataDouble.ToString();
        if (textStyle.GetProperty(prop, out bool dataBool) == BentleyStatus.Success) return dataBool.ToString();
        // The 2D point is cast to DPoint3d so the shared cc_ToString helper can format it with the
        // "#.0#" pattern.
        if (textStyle.GetProperty(prop, out DPoint2d dataPoint2d) == BentleyStatus.Success) return cc_allgemein.cc_ToString((DPoint3d)dataPoint2d, "#.0#");
        if (textStyle.GetProperty(prop, out uint dataInt) == BentleyStatus.Success) return dataInt.ToString();
        // Reached when all four getters fail, as for a property of a type not tried above.
        return "";
    }
    #endregion

    #region Level 

    /// <summary>
    /// Looks up a level by case-insensitive name and returns its attributes as "Key=Value" strings.
    /// An empty ExterneDGN means the active file's level cache; any other value must be an existing
    /// path. A missing path gives null, while a missing cache or an unmatched name gives an empty
    /// array, so callers can tell the two cases apart.
    /// </summary>
    public static string[] Level_Properties(string LevelName, string ExterneDGN)
    {
        List<string> value = new List<string>();
        LevelCache lc = null;

        if (ExterneDGN == "")
        {
            // The active file is used only when ExterneDGN is exactly "". A null path goes on to
            // File.Exists, which reports false, so the method returns null.
            lc = ActiveDgnFile.GetLevelCache();      
        }
        else
        {
            if (!File.Exists(ExterneDGN))
            {
                return null;
            }
            StatusInt stat;
            // The external file is opened read-only; the load status is not checked.
            DgnFile f = DgnFile.Create(DgnDocument.CreateForLocalFile(ExterneDGN), DgnFileOpenMode.ReadOnly).DgnFile;
            f.LoadDgnFile(out stat);
            lc = f.GetLevelCache();
        }

        if (lc == null)
        {
            return new string[0];
        }
        // The name is compared on upper-cased text on both sides, just as for text styles.
        foreach (LevelHandle lh in lc.GetHandles())
        {
            if (lh.Name.ToUpper() == LevelName.ToUpper())
            {
                value.Add("Name=" + lh.Name.ToString());
                value.Add("ByCell=" + lh.ByCell.ToString());

                // By-level and override colours are written as their colour number from
                // LevelDefinitionColor.Color, not as RGB. Line styles are written as their style
                // number.
                LevelDefinitionColor tLevelDefinitionColor = lh.GetByLevelColor();
                value.Add("ByLevelColor=" + tLevelDefinitionColor.Color.ToString());

                LevelDefinitionLineStyle tLevelDefinitionLineStyle = lh.GetByLevelLineStyle();
                value.Add("ByLevelLineStyle=" + tLevelDefinitionLineStyle.Style.ToString());

                LevelDefinitionMaterial tLevelDefinitionMaterial = lh.GetByLevelMaterial();
                // The material, override material and plot style objects are joined directly to
                // the string, so their text is whatever ToString yields for those types.
                value.Add("ByLevelMaterial=" + tLevelDefinitionMaterial);

                string sm = tLevelDefinitionMaterial.GetDefinitionFile().GetFileName();
                long lmid = tLevelDefinitionMaterial.Id;

                value.Add("ByLevelWeight=" + lh.ByLevelWeight.ToString());
                value.Add("CodeAutoGenerated=" + lh.CodeAutoGenerated.ToString());
                value.Add("Description=" + lh.Description.ToString());
                value.Add("Display=" + lh.Display.ToString());
                value.Add("DisplayName=" + lh.DisplayName.ToString());
                value.Add("DisplayPriority=" + lh.DisplayPriority.ToString());
                // ElementAccess, Status and the other enum-typed values appear under their enum
                // member names.
                value.Add("ElementAccess=" + lh.ElementAccess.ToString());
                value.Add("Frozen=" + lh.Frozen.ToString());
                value.Add("Hidden=" + lh.Hidden.ToString());
                value.Add("IsAlias=" + lh.IsAlias.ToString());
                value.Add("IsValid=" + lh.IsValid.ToString());
                value.Add("LevelCode=" + lh.LevelCode.ToString());
                value.Add("LevelId=" + lh.LevelId.ToString());
                value.Add("Locate=" + lh.Locate.ToString());

                LevelDefinitionColor tLevelDefinitionColor2 = lh.GetOverrideColor();
                value.Add("OverrideColor=" + tLevelDefinitionColor2.Color.ToString());
                string s2 = tLevelDefinitionColor2.GetDefinitionModel()?.ModelName;
                string sFile2 = tLevelDefinitionColor2.GetDefinitionFile().GetFileName();


                // Each override value is followed by its On flag, because an override value is
                // only meaningful when its flag is true.
                value.Add("OverrideColorOn=" + lh.OverrideColorOn.ToString());

                LevelDefinitionLineStyle tLevelDefinitionLineStyle2 = lh.GetOverrideLineStyle();
                value.Add("OverrideLineStyle=" + tLevelDefinitionLineStyle2.Style.ToString());

                value.Add("OverrideLineStyleOn=" + lh.OverrideLineStyleOn.ToString());

                // This reads the override material for the OverrideMaterial entry.
                LevelDefinitionMaterial tLevelDefinitionMaterial2 = lh.GetOverrideMaterial();
                value.Add("OverrideMaterial=" + tLevelDefinitionMaterial2);

                value.Add("OverrideMaterialOn=" + lh.OverrideMaterialOn.ToString());
                value.Add("OverrideWeight=" + lh.OverrideWeight.ToString());
                value.Add("OverrideWeightOn=" + lh.OverrideWeightOn.ToString());
                value.Add("Plot=" + lh.Plot.ToString());

                LevelDefinitionPlotStyle tLevelDefinitionPlotStyle = lh.GetPlotStyle();
                value.Add("PlotStyle=" + tLevelDefinitionPlotStyle);

                value.Add("ReadOnly=" + lh.ReadOnly.ToString());
                value.Add("Snap=" + lh.Snap.ToString());
                value.Add("Status=" + lh.Status.ToString());
                value.Add("Transparency=" + lh.Transparency.ToString());

                // Returns right after the first matching level, so a later level whose name
                // differs only in case is never reported.
                return value.ToArray();

            }
        }

        // Reached only when no level name matched, and then the list is still empty.
        return value.ToArray();
    }

    /// <summary>
    /// Opens the file read-only through the .NET API, loads it and returns all level handles from
    /// its level cache. The result is null when the path does not exist. The status from
    /// LoadDgnFile is not examined before the cache is read.
    /// </summary>
    public static LevelHandleCollection Levels_FromDGN(string filename)
    {
        if (!File.Exists(filename))
        {
            return null;
        }
        StatusInt stat;
        DgnFile f = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
        f.LoadDgnFile(out stat);
        LevelCache lc = f.GetLevelCache();
        return lc.GetHandles();
    }

    /// <summary>
    /// Counterpart to Levels_FromDGN that returns the COM Levels collection. The file is opened
    /// with OpenDesignFileForProgram on the COM application, with the second argument set to true.
    /// The result is null when the path does not exist.
    /// </summary>
    public static Bentley.Interop.MicroStationDGN.Levels Levels_FromDGN_BIM(string filename)
    {
        if (!System.IO.File.Exists(filename))
        {
            return null;
        }

        DesignFile app = Utilities.ComApp.OpenDesignFileForProgram(filename, true);

        return app.Levels;
    }
    /// <summary>
    /// Opens the file read-only and returns every level name in the order the level cache
    /// enumerates them, with the original case. Unlike Levels_FromDGN, the path is passed straight
    /// to DgnDocument.CreateForLocalFile without first checking that it exists.
    /// </summary>
    public static string[] Level_NamesFromDGN(string filename)
    {
        StatusInt stat;
        DgnFile f = DgnFile.Create(DgnDocument.CreateForLocalFile(filename), DgnFileOpenMode.ReadOnly).DgnFile;
        f.LoadDgnFile(out stat);
        LevelCache lc = f.GetLevelCache();
        LevelHandleCollection l = lc.GetHandles();

        var value = new List<string>();

        foreach (var item in l)
        {
            value.Add(item.Name);
        }
        return value.ToArray();
    }
    #endregion

    #region Designfile

    /// <summary>
    /// Always returns 256 strings, one for each colour index 0 to 255 of the active file's colour
    /// map. ColorIndex -1 fills every slot with "R:G:B", and any other value fills only the slot
    /// with that index and leaves the rest "". For example, ColorIndex 3 gives index 3 = "R:G:B"
    /// and 255 empty strings, and ColorIndex 300 gives 256 empty strings.
    /// </summary>
    public static string[] DesignFile_Colors(int ColorIndex)
    {
        var f = ActiveDesignFile;
        var dgnFcm = ActiveDgnFile.GetColorMap();

        var value = new List<string>();
        for (int i = 0; i < 256; i++)
        {
            string s = "";

            if (ColorIndex == -1 || ColorIndex == i)
            {
                RgbColorDef rcd = dgnFcm.GetColor(i);

                s = rcd.R + ":" + rcd.G + ":" + rcd.B;
            }
            value.Add(s);
        }

        return value.ToArray();
    }

    /// <summary>
    /// Lists the style names of the active file's line style map in map order, without by-level or
    /// numbered standard entries.
    /// </summary>
    public static string[] DesignFile_LineStyles()
    {
        LsMapEntriesCollection l = ActiveDgnFile.GetLineStyleMap().GetLsMapEntries();

        var value = new List<string>();
        foreach (LsMapEntry item in l)
        {
            value.Add(item.StyleName);
        }
        return value.ToArray();
    }
    /// <summary>
    /// Builds a number-to-name map. BYLEVEL goes in under AttributeByLevelInt, then 0 to 7 under
    /// their own digits, then each line style map entry under its StyleNumber. Dictionary.Add
    /// throws ArgumentException on a duplicate key, so a map entry whose StyleNumber equals 0 to 7
    /// or AttributeByLevelInt makes the whole call fail.
    /// </summary>
    public static Dictionary<int, string> DesignFile_LineStylesDictionary()
    {
        Dictionary<int, string> value = new Dictionary<int, string>();
        LsMapEntriesCollection l = ActiveSession.GetActiveDgnFile().GetLineStyleMap().GetLsMapEntries();

        value.Add(AttributeByLevelInt, BYLEVEL);

        for (int i = 0; i < 8; i++)
        {
            value.Add(i, i.ToString());
        }
        foreach (LsMapEntry item in l)
        {
            value.Add(item.StyleNumber, item.StyleName);
        }
        return value;
    }

    /// <summary>
    /// InternBylevel acts as bit flags. The bit with value 2 puts BYLEVEL first, and the bit with
    /// value 1 adds "&lt;0&gt;" to "&lt;7&gt;". The map's style names always follow. For example, 3
    /// gives BYLEVEL, the eight numbered entries and then the names, while 0 gives the same result
    /// as the overload with no parameter.
    /// </summary>
    public static string[] DesignFile_LineStyles(int InternBylevel)
    {
        var f = ActiveDesignFile;
        LsMapEntriesCollection l = ActiveDgnFile.GetLineStyleMap().GetLsMapEntries(); ;
        var value = new List<string>();
        if ((InternBylevel & 2) == 2)
        {
            value.Add(BYLEVEL);
        }
        if ((InternBylevel & 1) == 1)
        {
            for (int i = 0; i < 8; i++)
            {
                value.Add("<" + i + ">");
            }
        }
        foreach (LsMapEntry item in l)
        {
            value.Add(item.StyleName);
        }
        return value.ToArray();
    }
    #endregion Designfile

    #region Active

    /// <summary>
    /// Active Session
    /// </summary>
    public static Session ActiveSession
    {
        // Gets the session singleton on every access. The DgnFile and DgnModel properties below go
        // through it.
        get { return Session.Instance; }
    }

    /// <summary>
    /// Bentley.Interop.MicroStationDGN.Application
    /// </summary>
    public static BimApplication ActiveApplication
    {
        // COM application object from the interop utilities. All COM-side properties here, such as
        // ActiveDesignFile and ActiveSettings, start from it.
        get { return Utilities.ComApp; }
    }

    /// <summary>
    /// Returns the model (not ModelReference) for the active modelO
    /// </summary>
    public static DgnModel ActiveModel
    {
        get { return ActiveSession.GetActiveDgnModel(); }
    }
    /// <summary>
    /// Returns the ModelReference for the active model, or null if none is active.
    /// </summary>
    /// <returns></returns>
    public static BimModelReference ActiveModelReference()
    {
        // Enumerates the models of the COM active design file and returns the first one whose
        // IsActive is true. If none is active, the result is null. Any exception while reaching or
        // enumerating the models is swallowed and also gives null.
        try
        {
            foreach (BimModelReference item in ActiveApplication.ActiveDesignFile.Models)
            {
                if (item.IsActive)
                {

                    return item;

                }
            }
        }
        catch { }

        return null;
    }
    /// <summary>
    /// An instance of the active DgnFile
    /// </summary>
    public static DgnFile ActiveDgnFile
    {
        get { return ActiveSession.GetActiveDgnFile(); }
    }

    /// <summary>
    /// DesignFile of active file (VBA)
    /// </summary>
    public static DesignFile ActiveDesignFile
    {
        get
        {
            return ActiveApplication.ActiveDesignFile;
        }
    }

    /// <summary>
    /// BIM-Settings of active file
    /// </summary>
    public static Settings ActiveSettings()
    {
        return ActiveApplication.ActiveSettings;
    }
    /// <summary>
    /// Angle from the current active design file settings
    /// </summary>
    public static double ActiveAngle
    {
        get
        {
            return MstnPlatformNET.Settings.Angle;
        }
    }
    /// <summary>
    /// LevelName from the current active design file settings
    /// </summary>
    public static string ActiveLevelName
    {
        get
        {
            return MstnPlatformNET.Settings.Level.ToString();
        }
    }
    /// <summary>
    /// LineStyleScale from the current active design file settings
    /// </summary>
    public static double ActiveLineStyleScale
    {
        get
        {
            return MstnPlatformNET.Settings.LineStyleScale;
        }
        // Writes two C expressions in the LSTYLE context: first the modifiers value, then the
        // scale. The modifiers value is replaced as a whole by 1 rather than having one bit added.
        // The getter reads LineStyleScale from MstnPlatformNET.Settings, so reading and writing go
        // through different APIs.
        set
        {
            Application app = Utilities.ComApp;
            long mod = 1;  // set the flag that says that the scale is active
            app.SetCExpressionValue("tcb->lineStyle.modifiers", mod, "LSTYLE");
            app.SetCExpressionValue("tcb->lineStyle.scale", value, "LSTYLE");
        }
    }

    /// <summary>
    /// LineStyle name from the current active design file settings
    /// </summary>
    public static string ActiveLineStyleName
    {
        get
        {
            // Reads the line style number from MstnPlatformNET.Settings. If it equals
            // AttributeByLevelInt, the result is BYLEVEL. Otherwise it returns the name of the
            // first COM line style with that Number. If none matches, the number itself is
            // returned as text; for example, 3 with no style numbered 3 gives "3".
            LineStyles ls = ActiveDesignFile.LineStyles;
            int a = MstnPlatformNET.Settings.LineStyle;
            if (a == AttributeByLevelInt)
            {
                return BYLEVEL;
            }
            else
            {
                foreach (LineStyle item in ls)
                {
                    if (item.Number == a)
                    {
                        return item.Name;
                    }
                }
            }
            return MstnPlatformNET.Settings.LineStyle.ToString();
        }
    }
    /// <summary>
    /// TextHeight from the current active design file settings
    /// </summary>
    public static double ActiveTextHeight
    {
        get
        {
            // Height, width and line spacing go through To_MasterUnit before being returned. The
            // angle and line style scale are returned exactly as the settings hold them.
            return To_MasterUnit(MstnPlatformNET.Settings.TextHeight);
        }
    }
    /// <summary>
    /// Width from the current active design file settings
    /// </summary>
    public static double ActiveTextWidth
    {
        get
        {
            return To_MasterUnit(MstnPlatformNET.Settings.TextWidth);
        }
    }
    /// <summary>
    /// FontName from the current active design file settings
    /// </summary>
    public static string ActiveTextFontName
    {
        get
        {
            // The font comes from the COM active settings' text style, unlike the text sizes,
            // which come from MstnPlatformNET.Settings.
            return ActiveApplication.ActiveSettings.TextStyle.Font.Name;
        }
    }
    /// <summary>
    /// Font from the current active design file settings
    /// </summary>
    public static Font ActiveTextFont
    {
        get
        {
            return ActiveApplication.ActiveSettings.TextStyle.Font;
        }
    }

    /// <summary>
    /// Returns the first font in the active design file whose name matches case-insensitively and
    /// whose type matches exactly, or null. The same name with another MsdFontType does not match.
    /// </summary>
    public static Font getTextFont(string name, MsdFontType fontType)
    {
        foreach (Font item in ActiveDesignFile.Fonts)
        {
            if (item.Name.ToUpper() == name.ToUpper() &&
                item.Type == fontType)
            {
                return item;
            }
        }


        return null;
    }


    /// <summary>
    /// LineSpacing from the current active design file settings
    /// </summary>
    public static double ActiveLineSpace
    {
        get
        {
            return To_MasterUnit(MstnPlatformNET.Settings.LineSpacing);
        }
    }

    /// <summary>
    /// TextJustification value
    /// </summary>
    public static TextElementJustification ActiveTextJustification
    {
        get
        {
            var v = ActiveApplication.ActiveSettings.TextStyle.Justification;
            // The justification returned is the one held in MstnPlatformNET.Settings.
            return MstnPlatformNET.Settings.TextJustification;
        }
    }


    /// <summary>
    /// Name of active cell from the current active design file settings without " cell library"
    /// </summary>
    public static string ActiveCellname
    {
        get
        {
            // Read from MstnPlatformNET.Settings, whereas ActiveCellname2 reads the COM active
            // settings' CellName.
            return MstnPlatformNET.Settings.CellName;
        }
    }
    /// <summary>
    /// Active cell library name from the current active design file settings
    /// </summary>
    public static string ActiveCellLibraryName
    {
        get
        {
            return MstnPlatformNET.Settings.CellLibraryName;
        }
    }
    /// <summary>
    /// Name of active cell with " cell library" from the current active design file settings
    /// </summary>
    public static string ActiveCellname2
    {
        get
        {
            return ActiveApplication.ActiveSettings.CellName;
        }
    }
    /// <summary>
    /// Cell scale from the current active design file settings
    /// </summary>
    public static DPoint3d ActiveScale
    {
        get
        {
            // The COM scale point is turned into a DPoint3d by the AsPoint3d helper, giving
            // separate x, y and z scale factors.
            return AsPoint3d(ActiveApplication.ActiveSettings.Scale);
        }
    }
    /// <summary>
    /// Active Graphic Group
    /// </summary>
    /// <returns>CurrentGraphicGroup of the active file</returns>

    public static int ActiveGraphicGroup()
    {
        // Returns the graphic group number that MstnPlatformNET.Settings currently holds.
        return MstnPlatformNET.Settings.CurrentGraphicGroup;
    }

    #endregion Active


    #region Fence
    public static bool Fence_Defined
    {
        // Read through the COM fence of the active design file, the same fence that
        // fence_elementsBIM enumerates.
        get { return ActiveApplication.ActiveDesignFile.Fence.IsDefined; }
    }

    #endregion

    #region Element

    /// <summary>
    /// Extension methods on both element type enums. Each casts to int and goes through
    /// TypeNum2Name, so equal numeric values give equal names whichever enum is used.
    /// </summary>
    public static string TypeName(this MsdElementType elemtype)
    {
        return TypeNum2Name((int)elemtype);
    }

    public static string TypeName(this MSElementType elemtype)
    {
        return TypeNum2Name((int)elemtype);
    }

    /// <summary>
    /// Maps an element type number to a display name, with labels mixing German and English.
    /// Numbers without a case, such as 0, 29 to 32, 92 or 128, give "". For example, 4 gives
    /// "Polygonzug" and 17 gives "Text". Many application element numbers share the label
    /// "Application Element " with a trailing space and no number, so they cannot be told apart by
    /// name.
    /// </summary>
    public static string TypeNum2Name(int typ)
    {
        string value = "";
        switch (typ)
        {
            case 1: value = "Cell Library Header"; break;
            case 2: value = "Zelle"; break;
            case 3: value = "Linie"; break;
            case 4: value = "Polygonzug"; break;
            case 5: value = "GroupData (5)"; break;
            case 6: value = "Polygonfläche"; break;
            case 7: value = "Textknoten"; break;
            case 8: value = "DigSetData"; break;
            case 9: value = "DesignFileHeader (9)"; break;
            case 10: value = "Ebenensymbolik"; break;
            case 11: value = "Kurve"; break;
            case 12: value = "komplexe Kette"; break;
            case 13: value = "Kegel"; break;
            case 14: value = "komplexe Polygonfläche"; break;
            case 15: value = "Ellipse"; break;
            case 16: value = "Bogen"; break;
            case 17: value = "Text"; break;
            case 18: value = "3D Oberfläche Kopf"; break;
            case 19: value = "3D Körper Kopf"; break;
            case 20: value = "Subfigure"; break;
            case 21: value = "BSpline Pol"; break;
            case 22: value = "Punktkette"; break;
            case 23: value = "3D Circular Truncated Cone"; break;
            case 24: value = "3D B-Spline Surface Header"; break;
            case 25: value = "3D B-Spline Surface Boundary"; break;
            case 26: value = "BSpline Knot"; break;
            case 27: value = "BSpline Curve Header"; break;
            case 28: value = "BSpline Weight Factor"; break;
            case 33: value = "Bemaßung"; break;
            case 34: value = "Pseudozelldefinition"; break;
            case 35: value = "Pseudozelle"; break;
            case 36: value = "Mehrfachlinie"; break;
            case 37: value = "Sachdaten"; break;
            case 38: value = "DgnStoreComponent Smart Geometry"; break;
            case 39: value = "DgnStoreHeader"; break;
            case 44: value = "Typ 44"; break;
            case 51: value = "ARCH"; break;
            case 54: value = "SDS"; break;
            case 56: value = "IEDS, WMS"; break;
            case 57: value = "ICS, SDI (stereo plotter parameters)"; break;
            case 58: value = "Text ARRAY"; break;
            case 59: value = "Text STACK"; break;
            case 60: value = "SIS"; break;
            case 61: value = "EWS SCHEMATIC"; break;
            case 62: value = "EWS PANEL"; break;
            case 63: value = "EWS, PDS"; break;
            case 64: value = "Application Element 64"; break;
            case 65: value = "Application Element 65"; break;
            case 66: value = "MicroStation Application Element 66"; break;
            case 67: value = "Application Element "; break;
            case 68: value = "Application Element "; break;
            case 69: value = "Application Element "; break;
            case 70: value = "Application Element "; break;
            case 71: value = "Application Element "; break;
            case 72: value = "Application Element "; break;
            case 73: value = "Application Element "; break;
            case 74: value = "Application Element "; break;
            case 75: value = "Application Element "; break;
            case 76: value = "Application Element "; break;
            case 77: value = "Application Element "; break;
            case 78: value = "Application Element "; break;
            case 79: value = "Application Element "; break;
            case 80: value = "Application Element "; break;
            case 81: value = "Application Element "; break;
            case 82: value = "Application Element "; break;
            case 83: value = "Application Element "; break;
            case 84: value = "Application Element "; break;
            case 85: value = "Application Element "; break;
            case 86: value = "Application Element "; break;
            case 87: value = "Raster Header"; break;
            case 88: value = "Raster Comonent"; break;
            case 89: value = "Application Element 89"; break;
            case 90: value = "RasterReference Header"; break;
            case 91: value = "RasterReference Component (91)"; break;
            case 94: value = "Rasteranhang 94"; break;
            case 95: value = "Table Entry"; break;
            case 96: value = "Table Header"; break;
            case 97: value = "View Group"; break;
            case 98: value = "View"; break;
            case 99: value = "Level Mask"; break;
            case 100: value = "Reference Attachment"; break;
            case 101: value = "Matrix Header"; break;
            case 102: value = "Matrix Integer Data"; break;
            case 103: value = "Matrix Double Data"; break;
            case 105: value = "Mesh Header"; break;
            case 106: value = "erweitertes Element"; break;
            case 108: value = "Reference Override"; break;
            case 110: value = "Named Group Header"; break;
            case 111: value = "Named Group Component"; break;
            case 112: value = "Application Element "; break;
            case 113: value = "Application Element "; break;
            case 114: value = "Application Element "; break;
            case 115: value = "Application Element "; break;
            case 116: value = "Application Element "; break;
            case 117: value = "Application Element "; break;
            case 118: value = "Application Element "; break;
            case 119: value = "Application Element "; break;
            case 120: value = "Application Element "; break;
            case 121: value = "Application Element "; break;
            case 122: value = "Application Element "; break;
            case 123: value = "Application Element "; break;
            case 124: value = "Application Element "; break;
            case 125: value = "Application Element "; break;
            case 126: value = "User Defined"; break;
            case 127: value = "Reserved"; break;
        }
        return value;

    }


    /// <summary>
    /// Overload for COM elements: casts the element's Type and uses the same table.
    /// </summary>
    public static string TypeNum2Name(BimElement e)
    {
        return TypeNum2Name((int)e.Type);
    }
    /// <summary>
    /// Gets the COM fence contents, passing false as the first argument and the caller's flag as
    /// the second. It then drains the enumerator into an array in enumeration order.
    /// </summary>
    public static BimElement[] fence_elementsBIM(bool includeReferencesAndLockedItems = false)
    {

        ElementEnumerator ee = ActiveApplication.ActiveDesignFile.Fence.GetContents(
            false,
            includeReferencesAndLockedItems);


        List<BimElement> value = new List<BimElement>();
        while (ee.MoveNext())
        {
            value.Add(ee.Current);
        }
        return value.ToArray();
    }


    #endregion

    #region Active View

    /// <summary>
    /// Aktuell angezeigte Z-Distanz des Grundrisses
    /// </summary>
    public static double ActiveView_AZ()
    {
        // Takes the view from CommandState_LastView and returns its active depth measured from the
        // global origin. Without a view the result is 0, so callers cannot tell a missing view
        // from a depth of zero.
        View v = CommandState_LastView();
        if (v != null)
        {
            return v.ActiveDepthDistanceFromGlobalOrigin;
        }
        return 0;
    }

    #endregion

    /// <summary>
    /// Returns the existing level when the name is already valid in the active model's file level
    /// cache, leaving its colour, weight and flags untouched. Otherwise it creates the level, sets
    /// a by-level colour and weight, the hidden flag, display on, optionally locked element access
    /// and a by-level line style, then writes the cache. If creation reports anything other than
    /// Success, the result is null.
    /// </summary>
    public static LevelHandle Level_Create(string levelName,
                                                uint color,
                                                uint weight,
                                                bool locked = false,
                                                bool hidden = false)
    {
        FileLevelCache levelCache = ActiveModel.GetFileLevelCache();
        LevelHandle level = levelCache.GetLevelByName(levelName, true);

        if (!level.IsValid)
        {
            EditLevelHandle editlevel = levelCache.CreateLevel(levelName);

            if (editlevel.Status != LevelCacheErrorCode.Success)
            {
                return null;
            }

            // The colour number is wrapped in a LevelDefinitionColor tied to the active file,
            // since SetByLevelColor takes a definition object rather than a raw number.
            LevelDefinitionColor colorDefn = new LevelDefinitionColor(color, ActiveDgnFile);
            editlevel.SetByLevelColor(colorDefn);
            editlevel.ByLevelWeight = weight;
            editlevel.Hidden = hidden;
            editlevel.Display = true;

            if (locked)
            {
                editlevel.ElementAccess = LevelElementAccess.Locked;
            }

            // The by-level line style is always built from 0 and null against the active file,
            // whatever the caller passes.
            var lsDfn = new LevelDefinitionLineStyle(0,
                                                     null,
                                                     ActiveDgnFile);
            editlevel.SetByLevelLineStyle(lsDfn);

            // The cache is written once, after every property of the new level has been set.
            levelCache.Write();


            // The new EditLevelHandle is returned through the LevelHandle variable, so callers get
            // the same type in both branches.
            level = editlevel;
        }

        return level;
    }
    /// <summary>
    /// Looks the name up in the active model's file level cache and asks whether the level is used
    /// anywhere in the file. An unknown name gives false rather than an exception.
    /// </summary>
    public static bool Level_IsLevelUsedInFile(string levelName)
    {
        FileLevelCache levelCache = ActiveModel.GetFileLevelCache();
        LevelHandle level = levelCache.GetLevelByName(levelName);

        if (level.IsValid)
        {
            return levelCache.IsLevelUsedInFile(level.LevelId);
        }
        return false;
    }
    /// <summary>
    /// Same lookup as Level_IsLevelUsedInFile, but limits the usage check to the active model,
    /// which is read once and used for both the cache and the query.
    /// </summary>
    public static bool Level_IsLevelUsedInModel(string levelName)
    {
        DgnModel a = ActiveModel;
        FileLevelCache levelCache = a.GetFileLevelCache();
        LevelHandle level = levelCache.GetLevelByName(levelName);

        if (level.IsValid)
        {
            return levelCache.IsLevelUsedInModel(a, level.LevelId);
        }
        return false;
    }
    /// <summary>
    /// Works like the previous overload but for the model passed in. A null model throws when its
    /// level cache is requested.
    /// </summary>
    public static bool Level_IsLevelUsedInModel(string levelName, DgnModel model)
    {
        FileLevelCache levelCache = model.GetFileLevelCache();
        LevelHandle level = levelCache.GetLevelByName(levelName);

        if (level.IsValid)
        {
            return levelCache.IsLevelUsedInModel(model, level.LevelId);
        }
        return false;
    }



}
