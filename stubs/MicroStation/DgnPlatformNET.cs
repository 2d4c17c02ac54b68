// Stand-in for MicroStation's Bentley.DgnPlatformNET API: only the members the built code calls, as views of the
// host's state (see Host.cs): the design file (DgnFile), models, levels, styles and other tables. The elements are
// in DgnPlatformNET.Elements.cs. Coordinates and lengths of this API are units of resolution (master units times
// the model's "uor"); model ids are the models' places in the file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Bentley.DgnPlatformNET.Elements;
using Bentley.GeometryNET;
using Ustation;

namespace Bentley.DgnPlatformNET
{
    /// <summary>Configuration variables: the host's, then the environment.</summary>
    public static class ConfigurationManager
    {
        public static bool IsVariableDefined(string name) { return Host.IsVariableDefined(name); }

        /// <summary>The variable's value, its embedded variables expanded ("" if not defined).</summary>
        public static string GetVariable(string name) { return Host.Expand(Host.GetVariable(name) ?? ""); }
    }

    public enum StatusInt { Success = 0, Error = 32768 }
    public enum BentleyStatus { Success = 0, Error = 32768 }
    public enum DgnFileStatus { Success = 0, FileNotFound = 0x10000 + 3 }
    public enum DgnFileOpenMode { ReadOnly = 0, ReadWrite = 1 }
    /// <summary>The model's "type": 0 normal, 1 sheet, 2 drawing, 3 component definition.</summary>
    public enum DgnModelType { Normal = 0, Sheet = 1, Drawing = 2, DgnComponentDefinition = 3 }
    public enum DgnFontType { None = 0, Rsc = 1, Shx = 2, TrueType = 3 }
    /// <summary>None and Success: no error; 1: no such level; 2: the name is taken or empty.</summary>
    public enum LevelCacheErrorCode { None = 0, Success = 0 }
    public enum LevelElementAccess { All = 0, Locked = 1 }
    public enum ColorType { ByLevel = 1, ByCell = 2, Index = 3, Rgb = 4 }
    public enum DimensionType { None = 0 }
    public enum DimStyleProp { Text_FontId = 1 }
    /// <summary>FontId is a uint; Height, Width (master units) and TextSlant (radians) are doubles.</summary>
    public enum TextStyleProperty { FontId = 1, Height = 2, Width = 3, TextSlant = 4 }
    public enum DgnLibSelector { ProjectsOnly = 1 }
    public enum TagType { Character = 1, Double = 5 }
    public enum LineStyleScaleMode { }
    /// <summary>The same numbers as MsdTextJustification.</summary>
    public enum TextElementJustification
    {
        LeftTop = 0, LeftMiddle = 1, LeftBaseline = 2, CenterTop = 6, CenterMiddle = 7, CenterBaseline = 8,
        RightTop = 12, RightMiddle = 13, RightBaseline = 14,
    }
    public enum DgnElementClass { Primary = 0 }
    public enum MSElementType
    {
        CellHeader = 2, Line = 3, LineString = 4, Shape = 6, TextNode = 7, DgnFileHeader = 9, Curve = 11,
        ComplexString = 12, Conic = 13, ComplexShape = 14, Ellipse = 15, Arc = 16, Text = 17, Surface = 18, Solid = 19,
        Cone = 23, BsplineCurve = 27, Dimension = 33, SharedCellDefinition = 34, SharedCell = 35, MultiLine = 36,
        Tag = 37, DgnStoreHeader = 39, MicroStation = 66, View = 98, LevelMask = 99,
    }

    public struct ElementId
    {
        readonly long id;
        public ElementId(ref long id) { this.id = id; }
        public static explicit operator long(ElementId e) { return e.id; }
        public static explicit operator ElementId(long id) { return new ElementId(ref id); }
        public override string ToString() { return id.ToString(CultureInfo.InvariantCulture); }
    }

    public struct ModelId
    {
        readonly int id;
        ModelId(int id) { this.id = id; }
        public static explicit operator int(ModelId m) { return m.id; }
        public static explicit operator ModelId(int id) { return new ModelId(id); }
        public override string ToString() { return id.ToString(CultureInfo.InvariantCulture); }
    }

    public struct LevelId
    {
        internal readonly long Id;
        internal LevelId(long id) { Id = id; }
        public override string ToString() { return Id.ToString(CultureInfo.InvariantCulture); }
    }

    public class DgnDocument
    {
        internal string Path;
        public static DgnDocument CreateForLocalFile(string fileName) { return new DgnDocument { Path = fileName }; }
    }

    public class DgnFileOwner
    {
        public DgnFile DgnFile { get; internal set; }
    }

    /// <summary>A design file: the active one (Session.GetActiveDgnFile) or one opened for program use.</summary>
    public class DgnFile
    {
        internal DgnData D;
        readonly string path;
        readonly DgnFileOpenMode mode;

        DgnFile(DgnData d, string path, DgnFileOpenMode mode) { D = d; this.path = path; this.mode = mode; }

        internal static DgnFile Of(DgnData d) { return d.Views.Of(() => new DgnFile(d, d.Path, DgnFileOpenMode.ReadWrite)); }

        /// <summary>A file object for the document; LoadDgnFile reads it.</summary>
        public static DgnFileOwner Create(DgnDocument document, DgnFileOpenMode openMode)
        {
            return new DgnFileOwner { DgnFile = new DgnFile(null, document.Path, openMode) };
        }

        public DgnFileStatus LoadDgnFile(out StatusInt status)
        {
            if (D == null && path != null && File.Exists(path)) { D = DgnData.Load(path); D.ReadOnly = mode == DgnFileOpenMode.ReadOnly; }
            status = D == null ? StatusInt.Error : StatusInt.Success;
            return D == null ? DgnFileStatus.FileNotFound : DgnFileStatus.Success;
        }

        public string GetFileName() { return D != null ? D.Path ?? "" : path ?? ""; }

        public ModelId DefaultModelId { get { return (ModelId)0; } }

        public IEnumerable<ModelIndex> GetModelIndexCollection() { return D.Models.Select((m, i) => new ModelIndex { Id = (ModelId)i }).ToList(); }

        public DgnModel LoadRootModelById(out StatusInt status, ModelId id)
        {
            DgnModel m = FindLoadedModelById(id);
            status = m == null ? StatusInt.Error : StatusInt.Success;
            return m;
        }

        public DgnModel FindLoadedModelById(ModelId id)
        {
            int i = (int)id;
            return i >= 0 && i < D.Models.Count ? DgnModel.Of(D.Models[i]) : null;
        }

        /// <summary>The id of the model of the name, -1 if there is none.</summary>
        public ModelId FindModelIdByName(string name) { return (ModelId)D.Models.FindIndex(m => m.Name == name); }

        /// <summary>The file's dictionary model (it holds no elements of the stand-in; tag sets are table entries).</summary>
        public DgnModel GetDictionaryModel() { return DgnModel.Of(D.Views.Of(() => new ModelData { Name = "Dictionary", Dgn = D })); }

        public FileLevelCache GetLevelCache() { return new FileLevelCache(D); }
        public LsMap GetLineStyleMap() { return new LsMap(D.Entries("linestyle").Select(e => new LsMapEntry(e.Name, e.Props.I("number", (int)e.Id)))); }
        public IEnumerable<DgnTextStyle> GetTextStyles() { return D.Entries("textstyle").Select(e => new DgnTextStyle(D, e)).ToList(); }
        public IEnumerable<DimensionStyle> GetDimensionStyles() { return D.Entries("dimstyle").Select(e => new DimensionStyle(e)).ToList(); }
        public MultilineStyleCollection GetMultilineStyles() { return new MultilineStyleCollection(D.Entries("mlinestyle").Select(e => new MultilineStyle(e.Name))); }
        public IEnumerable<TagSetElement> GetTagSets() { return D.Entries("tagset").Select(e => new TagSetElement(D, e)).ToList(); }
        public IEnumerable<ViewGroup> GetViewGroups() { return D.Entries("viewgroup").Select(e => new ViewGroup { Name = e.Name }).ToList(); }
        public IEnumerable<NamedView> GetNamedViews() { return D.Entries("namedview").Select(e => new NamedView { Name = e.Name }).ToList(); }
        public DgnColorMap GetColorMap() { return new DgnColorMap(D); }

        IEnumerable<SharedCellDefinitionElement> SharedCellDefinitions()
        {
            return D.Models.SelectMany(m => m.Elements).Where(e => e.Type == 34).Select(e => (SharedCellDefinitionElement)Element.Of(e));
        }

        public IEnumerable<SharedCellDefinitionElement> GetNamedSharedCellDefinitions() { return SharedCellDefinitions().Where(s => s.CellName != "").ToList(); }
        public IEnumerable<SharedCellDefinitionElement> GetAnonymousSharedCellDefinitions() { return SharedCellDefinitions().Where(s => s.CellName == "").ToList(); }
    }

    public class ModelIndex
    {
        public ModelId Id { get; internal set; }
    }

    public class DgnModelRef
    {
        internal readonly ModelData M;
        internal DgnModelRef(ModelData m) { M = m; }
        public DgnFile GetDgnFile() { return DgnFile.Of(M.Dgn); }
        public LevelCache GetLevelCache() { return new FileLevelCache(M.Dgn); }

        public DgnAttachmentCollection GetDgnAttachments()
        {
            return new DgnAttachmentCollection(M.Dgn.Entries("attachment").Where(a => a.Props.Get("parent", M.Name) == M.Name).Select(a => new DgnAttachment(M.Dgn, a)));
        }
    }

    public class DgnAttachmentCollection : ViewList<DgnAttachment>
    {
        internal DgnAttachmentCollection(IEnumerable<DgnAttachment> items) : base(items) { }
    }

    public class DgnModel : DgnModelRef
    {
        DgnModel(ModelData m) : base(m) { }

        internal static DgnModel Of(ModelData m) { return m == null ? null : m.Views.Of(() => new DgnModel(m)); }

        public string ModelName { get { return M.Name; } }
        public DgnModelType ModelType { get { return (DgnModelType)M.Props.I("type"); } }
        public bool IsDefault { get { return M.Dgn.Models.IndexOf(M) == 0; } }
        public bool IsReadOnly { get { return M.Dgn.ReadOnly; } }
        public ModelInfo GetModelInfo() { return new ModelInfo(M); }
        public FileLevelCache GetFileLevelCache() { return new FileLevelCache(M.Dgn); }
        public ModelElementsCollection GetGraphicElements() { return new ModelElementsCollection(M.Elements.Select(Element.Of).Where(e => e.IsGraphics)); }

        /// <summary>The element of the id in this model (components too); null if there is none.</summary>
        public Element FindElementById(ElementId id) { return Element.Of(M.All().FirstOrDefault(e => e.Id == (long)id)); }
    }

    public class ModelElementsCollection : ViewList<Element>
    {
        internal ModelElementsCollection(IEnumerable<Element> elements) : base(elements) { }
        public bool IsEmpty { get { return Items.Count == 0; } }
    }

    /// <summary>The model's units (model fields: uor, origin in master units, master/sub/storage labels, lsscale, lsmode).</summary>
    public class ModelInfo
    {
        readonly ModelData m;
        internal ModelInfo(ModelData m) { this.m = m; }
        public double UorPerMaster { get { return m.Props.D("uor", 1); } }
        public DPoint3d GlobalOrigin { get { return DPoint3d.Of(Geo.Scale(m.Props.V("origin") ?? Geo.V(0, 0, 0), UorPerMaster)); } }
        public double LineStyleScale { get { return m.Props.D("lsscale", 1); } }
        public LineStyleScaleMode ModelLineStyleScaleMode { get { return (LineStyleScaleMode)m.Props.I("lsmode"); } }
        public UnitDefinition GetMasterUnit() { return new UnitDefinition { Label = m.Props.Get("master", "m") }; }
        public UnitDefinition GetSubUnit() { return new UnitDefinition { Label = m.Props.Get("sub", "mm") }; }
        public UnitDefinition GetStorageUnit() { return new UnitDefinition { Label = m.Props.Get("storage", "m") }; }
    }

    public class UnitDefinition
    {
        public string Label { get; internal set; }
    }

    /// <summary>The levels of a design file ("level" entries).</summary>
    public class LevelCache
    {
        internal readonly DgnData D;
        internal LevelCache(DgnData d) { D = d; }

        public DgnFile GetDgnFile() { return DgnFile.Of(D); }

        /// <summary>The level of the name (any case); an invalid handle (status 1) if there is none. With
        /// searchLibraries the levels of the design libraries (MS_DGNLIBLIST) are searched after the file's.</summary>
        public LevelHandle GetLevelByName(string name, bool searchLibraries = false)
        {
            Entry e = D.Entries("level").FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            if (e != null) return new LevelHandle(D, e, LevelCacheErrorCode.None);
            if (searchLibraries)
                foreach (DgnFile lib in new DgnLibIterator(DgnLibSelector.ProjectsOnly))
                {
                    LevelHandle h = lib.GetLevelCache().GetLevelByName(name);
                    if (h.IsValid) return h;
                }
            return new LevelHandle(D, null, (LevelCacheErrorCode)1);
        }

        public LevelHandle GetLevel(LevelId id) { return new LevelHandle(D, D.Entries("level").FirstOrDefault(l => l.Id == id.Id), LevelCacheErrorCode.None); }

        public LevelHandleCollection GetHandles() { return new LevelHandleCollection(D.Entries("level").Select(e => new LevelHandle(D, e, LevelCacheErrorCode.None))); }

        public EditLevelHandle CreateLevel(string name)
        {
            if (string.IsNullOrEmpty(name) || GetLevelByName(name).IsValid) return new EditLevelHandle(D, null, (LevelCacheErrorCode)2);
            Entry e = D.Add(new Entry { Kind = "level", Name = name });
            e.Props.Set("number", D.Entries("level").Select(l => l.Props.I("number", (int)l.Id)).Max() + 1);
            return new EditLevelHandle(D, e, LevelCacheErrorCode.Success);
        }

        public bool IsLevelUsedInModel(DgnModel model, LevelId id) { return Used(model.M.All(), id); }
        public bool IsLevelUsedInFile(LevelId id) { return Used(D.Models.SelectMany(m => m.All()), id); }

        bool Used(IEnumerable<ElementData> elements, LevelId id)
        {
            Entry e = D.Entries("level").FirstOrDefault(l => l.Id == id.Id);
            return e != null && elements.Any(x => x.Level == e.Name);
        }

        /// <summary>The levels are in the host's state as soon as they are changed: nothing is left to write.</summary>
        public void Write() { }
    }

    public class FileLevelCache : LevelCache
    {
        internal FileLevelCache(DgnData d) : base(d) { }
    }

    public class LevelHandleCollection : ViewList<LevelHandle>
    {
        internal LevelHandleCollection(IEnumerable<LevelHandle> handles) : base(handles) { }
    }

    /// <summary>A level (fields of the "level" entry: color weight style, override ostyle, hidden display access
    /// priority transparency); an invalid handle has no level.</summary>
    public class LevelHandle
    {
        readonly DgnData d;
        readonly Entry e;

        internal LevelHandle(DgnData d, Entry e, LevelCacheErrorCode status) { this.d = d; this.e = e; Status = e == null && status == 0 ? (LevelCacheErrorCode)1 : status; }

        Dictionary<string, string> P { get { if (e == null) throw new InvalidOperationException("invalid level handle"); return e.Props; } }

        public bool IsValid { get { return e != null; } }
        public LevelCacheErrorCode Status { get; private set; }
        public string Name { get { return e == null ? "" : e.Name; } }
        public LevelId LevelId { get { return new LevelId(e == null ? 0 : e.Id); } }
        public uint ByLevelWeight { get { return (uint)(e == null ? 0 : P.I("weight")); } set { P.Set("weight", value); } }
        public bool Hidden { get { return e != null && P.B("hidden"); } set { P.Set("hidden", value); } }
        public bool Display { get { return e != null && P.Get("display", "1") == "1"; } set { P.Set("display", value); } }
        public LevelElementAccess ElementAccess { get { return (LevelElementAccess)(e == null ? 0 : P.I("access")); } set { P.Set("access", (int)value); } }
        public int DisplayPriority { get { return e == null ? 0 : P.I("priority"); } }
        public double Transparency { get { return e == null ? 0 : P.D("transparency"); } }

        public LevelDefinitionColor GetByLevelColor() { return new LevelDefinitionColor((uint)P.I("color"), DgnFile.Of(d)); }
        public void SetByLevelColor(LevelDefinitionColor color) { P.Set("color", color.Color); }
        public LevelDefinitionLineStyle GetByLevelLineStyle() { return new LevelDefinitionLineStyle(P.I("style"), null, DgnFile.Of(d)) { scale = P.V("lsscale") }; }
        public void SetByLevelLineStyle(LevelDefinitionLineStyle style) { P.Set("style", style.Style); }
        public LevelDefinitionLineStyle GetOverrideLineStyle() { return new LevelDefinitionLineStyle(P.I("ostyle"), null, DgnFile.Of(d)) { scale = P.V("olsscale") }; }
    }

    public class EditLevelHandle : LevelHandle
    {
        internal EditLevelHandle(DgnData d, Entry e, LevelCacheErrorCode status) : base(d, e, status) { }
    }

    public class LevelDefinitionColor
    {
        public LevelDefinitionColor(uint color, DgnFile file) { Color = color; }
        public uint Color { get; private set; }
    }

    public class LevelDefinitionLineStyle
    {
        internal double[] scale;

        public LevelDefinitionLineStyle(int style, LineStyleParameters parameters, DgnFile file)
        {
            Style = style;
            if (parameters != null) scale = new[] { parameters.Scale };
        }

        public int Style { get; private set; }
        /// <summary>True if a line style scale is set.</summary>
        public bool HasStyleParams { get { return scale != null; } }
        public LineStyleParameters GetStyleParams() { return new LineStyleParameters { Scale = scale == null ? 1 : scale[0] }; }
    }

    public class LineStyleParameters
    {
        public double Scale { get; set; }
    }

    /// <summary>A text style entry, or text settings not yet added to a file.</summary>
    public class DgnTextStyle
    {
        readonly DgnData d;
        Entry e;
        readonly Dictionary<string, string> p;
        readonly string k;

        internal DgnTextStyle(DgnData d, Entry e) { this.d = d; this.e = e; p = e.Props; k = ""; Name = e.Name; }

        DgnTextStyle(DgnData d, Dictionary<string, string> props, string prefix, string name) { this.d = d; p = props; k = prefix; Name = name; }

        public DgnTextStyle(string name, DgnFile file) : this(file.D, new Dictionary<string, string>(), "", name) { }

        public string Name { get; private set; }
        public ElementId Id { get { return (ElementId)(e == null ? 0 : e.Id); } }

        /// <summary>The style's values (keys without prefix) and its name as "textstyle" if it is in a file.</summary>
        internal IEnumerable<KeyValuePair<string, string>> Values()
        {
            var v = p.Where(kv => kv.Key.StartsWith(k)).Select(kv => new KeyValuePair<string, string>(kv.Key.Substring(k.Length), kv.Value)).ToList();
            if (e != null) v.Add(new KeyValuePair<string, string>("textstyle", e.Name));
            return v;
        }

        public static DgnTextStyle GetByName(string name, DgnFile file)
        {
            Entry e = file.D.Entries("textstyle").FirstOrDefault(s => s.Name == name);
            return e == null ? null : new DgnTextStyle(file.D, e);
        }

        /// <summary>The active text settings of the file.</summary>
        public static DgnTextStyle GetSettings(DgnFile file) { return new DgnTextStyle(file.D, file.D.Active, "text.", file.D.Active.Get("text.textstyle", "")); }

        /// <summary>Adds a copy of the style to the file; a name that the file has gives an error.</summary>
        public BentleyStatus Add(DgnFile file)
        {
            if (string.IsNullOrEmpty(Name) || file.D.Entries("textstyle").Any(s => s.Name == Name)) return BentleyStatus.Error;
            Entry n = file.D.Add(new Entry { Kind = "textstyle", Name = Name });
            foreach (var kv in p.Where(kv => kv.Key.StartsWith(k))) n.Props[kv.Key.Substring(k.Length)] = kv.Value;
            if (e == null && file.D == d) e = n;
            return BentleyStatus.Success;
        }

        static string Key(TextStyleProperty property)
        {
            switch (property)
            {
                case TextStyleProperty.FontId: return "font";
                case TextStyleProperty.Height: return "height";
                case TextStyleProperty.Width: return "width";
                case TextStyleProperty.TextSlant: return "slant";
            }
            return null;
        }

        bool IsDouble(TextStyleProperty property) { return property != TextStyleProperty.FontId; }

        double Value(TextStyleProperty property)
        {
            double def = property == TextStyleProperty.Height || property == TextStyleProperty.Width ? 1 : 0;
            return p.D(k + Key(property), def);
        }

        public BentleyStatus SetProperty(TextStyleProperty property, double value)
        {
            if (Key(property) == null || !IsDouble(property)) return BentleyStatus.Error;
            p.Set(k + Key(property), value);
            return BentleyStatus.Success;
        }

        public BentleyStatus GetProperty(TextStyleProperty property, out double value)
        {
            value = IsDouble(property) && Key(property) != null ? Value(property) : 0;
            return IsDouble(property) && Key(property) != null ? BentleyStatus.Success : BentleyStatus.Error;
        }

        public BentleyStatus GetProperty(TextStyleProperty property, out uint value)
        {
            value = property == TextStyleProperty.FontId ? (uint)Value(property) : 0;
            return property == TextStyleProperty.FontId ? BentleyStatus.Success : BentleyStatus.Error;
        }

        /// <summary>None of the properties the stand-in holds is of these types.</summary>
        public BentleyStatus GetProperty(TextStyleProperty property, out bool value) { value = false; return BentleyStatus.Error; }
        public BentleyStatus GetProperty(TextStyleProperty property, out int value) { value = 0; return BentleyStatus.Error; }
        public BentleyStatus GetProperty(TextStyleProperty property, out DPoint2d value) { value = new DPoint2d(); return BentleyStatus.Error; }

        /// <summary>The font of a font property (FontId); null for another property.</summary>
        public DgnFont GetFontProperty(TextStyleProperty property)
        {
            if (property != TextStyleProperty.FontId) return null;
            Bentley.Interop.MicroStationDGN.Font f = Bentley.Interop.MicroStationDGN.Font.Of(d, (int)Value(property));
            return f == null ? null : new DgnFont { Name = f.Name };
        }
    }

    public class DgnFont
    {
        public string Name { get; internal set; }
    }

    /// <summary>A dimension style entry; a property is its field of the property's name (Text_FontId: font).</summary>
    public class DimensionStyle
    {
        readonly Entry e;
        internal DimensionStyle(Entry e) { this.e = e; }

        public string Name { get { return e.Name; } }
        public ElementId ID { get { return (ElementId)e.Id; } }

        StatusInt Get<T>(DimStyleProp property, out T value)
        {
            string v = e.Props.Get(property == DimStyleProp.Text_FontId ? "font" : property.ToString());
            value = default(T);
            if (v == null) return StatusInt.Error;
            try { value = (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture); return StatusInt.Success; }
            catch (Exception) { return StatusInt.Error; }
        }

        public StatusInt GetAccuracyProp(out byte value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetBooleanProp(out bool value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetCharProp(out ushort value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetColorProp(out uint value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetDistanceProp(out double value, DimStyleProp property, DgnModel model) { return Get(property, out value); }
        public StatusInt GetDoubleProp(out double value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetFontProp(out uint value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetIntegerProp(out int value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetLineStyleProp(out int value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetWeightProp(out uint value, DimStyleProp property) { return Get(property, out value); }
        public StatusInt GetTemplateFlagProp(out ushort value, DimensionType type, DimStyleProp property) { return Get(property, out value); }

        public StatusInt GetOneUnitProp(out UnitDefinition value, DimStyleProp property)
        {
            string label;
            StatusInt s = Get(property, out label);
            value = label == null ? null : new UnitDefinition { Label = label };
            return s;
        }

        public StatusInt GetUnitsProp(out UnitDefinition master, out UnitDefinition sub, DimStyleProp property)
        {
            StatusInt s = GetOneUnitProp(out master, property);
            // The sub unit is the same object as the master unit here, read from the same field.
            // The platform reads a dimension style's master and sub units separately, so they can
            // differ.
            sub = master;
            return s;
        }

        /// <summary>
        /// This stub always returns an error with no style. The platform returns the text style
        /// held by the dimension style.
        /// </summary>
        public StatusInt GetTextStyleProp(out DgnTextStyle value, DimStyleProp property) { value = null; return StatusInt.Error; }

        public StatusInt GetLevelProp(out LevelId value, DimStyleProp property)
        {
            long id;
            StatusInt s = Get(property, out id);
            value = new LevelId(id);
            return s;
        }
    }

    /// <summary>A line style map: the file's "linestyle" entries, or the host's numbered styles (system map).</summary>
    public class LsMap
    {
        readonly List<LsMapEntry> entries;
        internal LsMap(IEnumerable<LsMapEntry> entries) { this.entries = entries.ToList(); }
        public LsMapEntriesCollection GetLsMapEntries() { return new LsMapEntriesCollection(entries); }
        public LsMapEntry GetLineStyleEntry(int number) { return entries.FirstOrDefault(e => e.StyleNumber == number); }
    }

    public class LsMapEntriesCollection : ViewList<LsMapEntry>
    {
        internal LsMapEntriesCollection(IEnumerable<LsMapEntry> entries) : base(entries) { }
    }

    public class LsMapEntry
    {
        internal LsMapEntry(string name, int number) { StyleName = name; StyleNumber = number; }
        public string StyleName { get; private set; }
        public int StyleNumber { get; private set; }
        public LsEntry GetLineStyleEntry() { return new LsEntry(StyleName); }
    }

    /// <summary>A line style definition; the host's line styles have no components.</summary>
    public class LsEntry
    {
        internal readonly string Name;
        internal LsEntry(string name) { Name = name; }
    }

    public static class LsSystemMap
    {
        /// <summary>The host's own line styles: the numbered styles 0 to 7.</summary>
        public static LsMap GetSystemMap() { return new LsMap(Enumerable.Range(0, 8).Select(i => new LsMapEntry(i.ToString(), i))); }
    }

    public static class LineStyleManager
    {
        /// <summary>The name of a line style number: 0 to 7, STYLE_BYLEVEL, STYLE_BYCELL or the file's entry ("" if none).</summary>
        public static string GetStringFromNumber(int number, DgnFile file)
        {
            if (number == int.MaxValue) return "STYLE_BYLEVEL";
            if (number == int.MaxValue - 1) return "STYLE_BYCELL";
            if (number >= 0 && number <= 7) return number.ToString();
            LsMapEntry e = file.GetLineStyleMap().GetLineStyleEntry(number);
            return e == null ? "" : e.StyleName;
        }
    }

    /// <summary>Item type libraries ("itemlibrary" entries; types = names separated by ;).</summary>
    public class ItemTypeLibrary
    {
        public string Name { get; private set; }
        public IEnumerable<ItemType> ItemTypes { get; private set; }

        public static IList<ItemTypeLibrary> PopulateListFromFile(DgnFile file)
        {
            return file.D.Entries("itemlibrary").Select(e => new ItemTypeLibrary
            {
                Name = e.Name,
                ItemTypes = e.Props.Get("types", "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(t => new ItemType { Name = t }).ToList(),
            }).ToList();
        }
    }

    public class ItemType
    {
        public string Name { get; internal set; }
    }

    public class MultilineStyle
    {
        readonly string name;
        internal MultilineStyle(string name) { this.name = name; }
        public string GetName() { return name; }
    }

    public class MultilineStyleCollection : ViewList<MultilineStyle>
    {
        internal MultilineStyleCollection(IEnumerable<MultilineStyle> styles) : base(styles) { }
    }

    public class ViewGroup { public string Name { get; internal set; } }
    public class NamedView { public string Name { get; internal set; } }

    /// <summary>The design libraries: the files of the configuration variable MS_DGNLIBLIST (separated by ;, with
    /// wildcards), read-only.</summary>
    public class DgnLibIterator : IEnumerable<DgnFile>
    {
        readonly DgnLibSelector selector;
        public DgnLibIterator(DgnLibSelector selector) { this.selector = selector; }

        public IEnumerator<DgnFile> GetEnumerator()
        {
            // The selector passed to the constructor is never used: every file matched by an entry
            // of MS_DGNLIBLIST is listed. The platform uses the selector to choose which design
            // libraries the iteration covers.
            foreach (string entry in ConfigurationManager.GetVariable("MS_DGNLIBLIST").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string dir = Path.GetDirectoryName(entry);
                if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) continue;
                foreach (string file in Directory.GetFiles(dir, Path.GetFileName(entry)).OrderBy(f => f))
                {
                    DgnData d = DgnData.Load(file);
                    d.ReadOnly = true;
                    yield return DgnFile.Of(d);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RgbColorDef
    {
        public System.Drawing.Color SystemColor { get; internal set; }
    }

    public class DgnColorMap
    {
        readonly DgnData d;
        internal DgnColorMap(DgnData d) { this.d = d; }

        public RgbColorDef[] GetRgbColors()
        {
            return d.Colors().Select(c => new RgbColorDef { SystemColor = System.Drawing.Color.FromArgb(c & 255, c >> 8 & 255, c >> 16 & 255) }).ToArray();
        }

        /// <summary>The name of the file's colour table, else the file's name.</summary>
        public static string GetColorTableDescription(DgnFile file)
        {
            Entry t = file.D.Entries("colortable").FirstOrDefault();
            return t != null ? t.Name : Path.GetFileName(file.GetFileName());
        }
    }

    /// <summary>A reference attachment of a model (the "attachment" entry, see the COM Attachment).</summary>
    public class DgnAttachment
    {
        readonly DgnData d;
        readonly Entry e;
        internal DgnAttachment(DgnData d, Entry e) { this.d = d; this.e = e; }

        public string AttachFileName { get { return e.Props.Get("file", ""); } }
        public string LogicalName { get { return e.Props.Get("logical", ""); } }
        public string AttachModelName { get { return e.Props.Get("model", ""); } }
        public bool IsClipped { get { return e.Props.I("clip") != 0; } }
        public ElementId ClipElementId { get { return (ElementId)(long)e.Props.I("clip"); } }
        Bentley.Interop.MicroStationDGN.Attachment Com { get { return Bentley.Interop.MicroStationDGN.Attachment.Of(d, e); } }
        public DgnModel GetDgnModel() { return DgnModel.Of(Com.M); }

        /// <summary>The attached model's coordinates to the parent's (scale, rotation, origin; in units of resolution).</summary>
        public StatusInt GetTransformToParent(out DTransform3d transform, bool fullTransform)
        {
            double[] t = Bentley.Interop.MicroStationDGN.Conv.A(Com.GetReferenceToMasterTransform()), uor = d.Models.Where(m => m.Name == e.Props.Get("parent", m.Name)).Select(m => m.Props.D("uor", 1)).Take(1).ToArray();
            double u = uor.Length > 0 ? uor[0] : 1;
            transform = new DTransform3d(t.Take(9).Concat(t.Skip(9).Select(c => c * u)).ToArray());
            return StatusInt.Success;
        }
    }

    /// <summary>Copies elements into a model (written at once with WriteElements, else by AddToModel).</summary>
    public class ElementCopyContext : IDisposable
    {
        readonly DgnModelRef target;
        public ElementCopyContext(DgnModelRef target) { this.target = target; WriteElements = true; }
        public bool WriteElements { get; set; }
        public bool DisableAnnotationScaling { get; set; }

        public Element DoCopy(Element element)
        {
            // The copy keeps its level, style and other table references exactly as they are, and
            // DisableAnnotationScaling has no effect. When copying between files, the platform's
            // copy context remaps those references into the target file.
            ElementData copy = element.D.Copy();
            Element e = Element.Of(copy);
            e.Target = target.M;
            if (WriteElements) e.AddToModel();
            return e;
        }

        public void Dispose() { }
    }

    public class TransformInfo
    {
        internal readonly DTransform3d Transform;
        public TransformInfo(DTransform3d transform) { Transform = transform; }
    }

    /// <summary>Named groups of a model ("namedgroup" entries: description, members = element ids).</summary>
    public class NamedGroupCollection
    {
        readonly DgnModel model;
        public NamedGroupCollection(DgnModelRef model) { this.model = (DgnModel)model; }

        public NamedGroup FindByName(string name)
        {
            Entry e = model.M.Dgn.Entries("namedgroup").FirstOrDefault(g => g.Name == name);
            return e == null ? null : new NamedGroup(e, model);
        }
    }

    public class NamedGroupFlags { }
    public class NamedGroupMemberFlags { }

    public class NamedGroup
    {
        Entry e;
        readonly DgnModelRef model;
        readonly string name, description;
        readonly List<long> members = new List<long>();

        internal NamedGroup(Entry e, DgnModelRef model) : this(e.Name, e.Props.Get("description", ""), null, model)
        {
            this.e = e;
            members.AddRange((e.Props.V("members") ?? new double[0]).Select(m => (long)m));
        }

        public NamedGroup(string name, string description, NamedGroupFlags flags, DgnModelRef model)
        {
            this.name = name; this.description = description; this.model = model;
        }

        public void AddMember(ElementId id, DgnModelRef memberModel, NamedGroupMemberFlags flags)
        {
            // Only the id is stored here; memberModel and flags are ignored. The platform records
            // each member's model, so members in attached models are kept apart from members of
            // the group's own model.
            if (!members.Contains((long)id)) members.Add((long)id);
        }

        /// <summary>Writes the group (with its members) into the design file.</summary>
        public void WriteToFile(bool preserveMembers)
        {
            if (e == null) e = model.M.Dgn.Add(new Entry { Kind = "namedgroup", Name = name });
            e.Props.Set("description", description);
            e.Props.Set("members", string.Join(",", members));
        }
    }

    /// <summary>Named by a using alias of the built code; none of its members is called.</summary>
    public struct DColor { }

    /// <summary>The colour of an element: by level, by cell, an index of the colour table or an RGB colour.</summary>
    public class ElementColor
    {
        public ElementColor(Element element)
        {
            int c = element.D.Color;
            ElementColorType = c == -1 ? ColorType.ByLevel : c == -2 ? ColorType.ByCell : c >= 0 && c <= 255 ? ColorType.Index : ColorType.Rgb;
        }

        public ColorType ElementColorType { get; set; }
    }

    /// <summary>The symbology and other values of an element (fields: lsscale priority class capped thickness transparency).</summary>
    public class ElementPropertiesGetter
    {
        readonly ElementData d;
        public ElementPropertiesGetter(Element element) { d = element.D; }

        DgnData Dgn { get { return d.Model != null ? d.Model.Dgn : Host.Dgn; } }
        public int LineStyleId { get { return d.Style; } }
        public uint Weight { get { return (uint)d.Weight; } }
        public uint Color { get { return (uint)d.Color; } }
        public uint GraphicGroup { get { return (uint)d.Props.I("gg"); } }
        public LevelId Level { get { Entry l = Dgn.Entries("level").FirstOrDefault(x => x.Name == d.Level); return new LevelId(l == null ? 0 : l.Id); } }
        public LineStyleParameters LineStyle { get { return new LineStyleParameters { Scale = d.Props.D("lsscale", 1) }; } }
        public int DisplayPriority { get { return d.Props.I("priority"); } }
        public DgnElementClass ElementClass { get { return (DgnElementClass)d.Props.I("class"); } }
        public bool IsCapped { get { return d.Props.B("capped"); } }
        public bool IsLocked { get { return d.Props.B("locked"); } }
        public DVector3d Thickness { get { double[] t = d.Props.V("thickness") ?? new double[3]; return new DVector3d(t[0], t[1], t[2]); } }
        public double Transparency { get { return d.Props.D("transparency"); } }

        /// <summary>The id of the text style entry the element names (0: none).</summary>
        public long TextStyleId { get { Entry s = Dgn.Entries("textstyle").FirstOrDefault(x => x.Name == d.Props.Get("textstyle")); return s == null ? 0 : s.Id; } }
        public DgnTextStyleApplyable AsDgnTextStyleApplyable() { return new DgnTextStyleApplyable { TextStyleId = TextStyleId }; }
    }

    public class TextQueryOptions
    {
        public bool ShouldIncludeEmptyParts { get; set; }
        public bool ShouldRequireFieldSupport { get; set; }
    }

    public class TextPartId { }

    /// <summary>A text part's style: the text style entry the text names (id 0: none).</summary>
    public class DgnTextStyleApplyable
    {
        public bool HasTextStyle { get { return TextStyleId != 0; } }
        public long TextStyleId { get; internal set; }
    }

    public class TextBlockProperties
    {
        public TextBlockProperties(DgnModel model) { }
        public bool IsViewIndependent { get; set; }
        public long TextStyleId { get; internal set; }
        public DgnTextStyleApplyable AsDgnTextStyleApplyable() { return new DgnTextStyleApplyable { TextStyleId = TextStyleId }; }
    }

    public class ParagraphProperties
    {
        public ParagraphProperties(DgnModel model) { }
        public TextElementJustification Justification { get; set; }
        public double LineSpacingValue { get; set; }
    }

    public class RunProperties
    {
        internal readonly DgnTextStyle Style;
        public RunProperties(DgnTextStyle style, DgnModel model) { Style = style; }
    }

    /// <summary>Text with its style, justification and line spacing, from which a text element is made.</summary>
    public class TextBlock
    {
        internal readonly System.Text.StringBuilder Text = new System.Text.StringBuilder();
        internal readonly DgnModel Model;
        internal readonly DgnTextStyle Style;
        internal readonly ParagraphProperties Paragraph;
        readonly TextBlockProperties properties;

        public TextBlock(TextBlockProperties properties, ParagraphProperties paragraph, RunProperties run, DgnModel model)
        {
            this.properties = properties; Paragraph = paragraph; Style = run.Style; Model = model;
        }

        public TextBlock(DgnTextStyle style, DgnModel model) : this(new TextBlockProperties(model), null, new RunProperties(style, model), model) { }

        public void AppendText(string text) { Text.Append(text); }

        public TextBlockProperties GetProperties() { return properties; }
    }
}

namespace Bentley.DgnPlatformNET.Primitives
{
    /// <summary>Imported by the built code; none of its types is called.</summary>
    internal static class NamespaceOnly { }
}
