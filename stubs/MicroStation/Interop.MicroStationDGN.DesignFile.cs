// Stand-in for the design file of MicroStation's COM object model (Bentley.Interop.MicroStationDGN): the design
// file, its models and attachments, and its tables (levels, line styles, fonts, text styles, tag sets, dimension
// styles, colour table, fence), as views of the host's state (DgnData, ModelData and table entries, see Host.cs).
// Only the members the built code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Ustation;

namespace Bentley.Interop.MicroStationDGN
{
    public class DesignFile
    {
        internal readonly DgnData D;
        Fence fence;

        DesignFile(DgnData d) { D = d; }

        internal static DesignFile Of(DgnData d) { return d.Views.Of(() => new DesignFile(d)); }

        public string FullName { get { return D.Path ?? ""; } }
        public bool IsActive { get { return D == Host.Dgn; } }
        public ModelReferences Models { get { return new ModelReferences(D.Models.Select(ModelReference.Of)); } }
        public TagSets TagSets { get { return new TagSets(D); } }
        public TextStyles TextStyles { get { return new TextStyles(D.Entries("textstyle").Select(e => new TextStyle(D, e.Props, "", e))); } }
        public ViewList<DimensionStyle> DimensionStyles { get { return new ViewList<DimensionStyle>(D.Entries("dimstyle").Select(e => DimensionStyle.Of(D, e))); } }
        public Levels Levels { get { return new Levels(D); } }
        public LineStyles LineStyles { get { return new LineStyles(LineStyle.All(D)); } }
        public Fonts Fonts { get { return new Fonts(Font.All(D)); } }
        public Views Views { get { return new Views(); } }
        public Fence Fence { get { return fence ?? (fence = new Fence(D)); } }

        public ColorTable ExtractColorTable() { return new ColorTable(D); }

        public Level AddNewLevel(string levelName)
        {
            if (string.IsNullOrEmpty(levelName) || Levels.Find(levelName) != null) throw new ArgumentException("cannot add the level " + levelName);
            int number = D.Entries("level").Select(l => l.Props.I("number", (int)l.Id)).DefaultIfEmpty().Max() + 1;
            Entry e = D.Add(new Entry { Kind = "level", Name = levelName });
            e.Props.Set("number", number);
            return Level.Of(D, e);
        }

        /// <summary>A custom property of the file (entry "property", value=...); an unknown name gives an error.</summary>
        public object GetCustomProperty(string name)
        {
            Entry e = D.Entries("property").FirstOrDefault(p => p.Name == name);
            if (e == null) throw new ArgumentException("the design file has no custom property " + name);
            return e.Props.Get("value", "");
        }

        public void SetCustomProperty(string name, object value)
        {
            Entry e = D.Entries("property").FirstOrDefault(p => p.Name == name) ?? D.Add(new Entry { Kind = "property", Name = name });
            e.Props.Set("value", value);
        }

        /// <summary>Closes a file opened for program use: writes it unless it is read-only.</summary>
        public void Close()
        {
            if (!IsActive && !D.ReadOnly && D.Path != null) D.Save(D.Path);
        }
    }

    public class ModelReference
    {
        internal readonly ModelData M;

        internal ModelReference(ModelData m) { M = m; }

        internal static ModelReference Of(ModelData m) { return m.Views.Of(() => new ModelReference(m)); }

        public string Name { get { return M.Name; } }
        public DesignFile DesignFile { get { return DesignFile.Of(M.Dgn); } }
        public MsdModelType Type { get { return (MsdModelType)M.Props.I("type"); } }
        public virtual bool IsAttachment { get { return false; } }
        public Attachment AsAttachment { get { var a = this as Attachment; if (a == null) throw new InvalidCastException(Name + " is no attachment"); return a; } }
        /// <summary>Units of resolution per master unit (the model's "uor", 1 if not given).</summary>
        public double UORsPerMasterUnit { get { return M.Props.D("uor", 1); } }
        /// <summary>The global origin in units of resolution (the model's "origin" is in master units).</summary>
        public Point3d GlobalOrigin { get { return Geo.Scale(M.Props.V("origin") ?? Geo.V(0, 0, 0), UORsPerMasterUnit).P(); } }
        public Attachments Attachments { get { return new Attachments(M.Dgn.Entries("attachment").Where(a => a.Props.Get("parent", M.Name) == M.Name).Select(a => Attachment.Of(M.Dgn, a))) { Parent = M }; } }

        public long MdlModelRefP() { return Handles.Of(M); }
        public bool Is3D { get { return M.Is3D; } }

        /// <summary>Adds the element (with its components) to the model.</summary>
        public void AddElement(Element element)
        {
            if (element.D.Model != null) throw new InvalidOperationException("the element is in a model");
            M.Dgn.Add(M, element.D);
        }

        /// <summary>Removes the element with its tags.</summary>
        public void RemoveElement(Element element)
        {
            if (element.D.Model != M) throw new InvalidOperationException("the element is not in this model");
            string id = element.ID.ToString();
            foreach (ElementData t in M.Elements.Where(t => t.Type == 37 && t.Props.Get("host") == id).ToList()) M.Dgn.Remove(t);
            M.Dgn.Remove(element.D);
            element.D.Model = null;
            Host.Selection.Remove(element.D);
        }

        /// <summary>The named group of the name (entry "namedgroup"), null if there is none.</summary>
        public NamedGroupElement GetNamedGroup(string name)
        {
            Entry e = M.Dgn.Entries("namedgroup").FirstOrDefault(g => g.Name == name);
            return NamedGroupElement.Of(M, e);
        }

        public NamedGroupElement AddNewNamedGroup(string name = "", string description = "")
        {
            if (GetNamedGroup(name) != null) throw new ArgumentException("the named group " + name + " exists");
            Entry e = M.Dgn.Add(new Entry { Kind = "namedgroup", Name = name });
            e.Props.Set("description", description);
            return NamedGroupElement.Of(M, e);
        }

        public bool IsReadOnly { get { return M.Dgn.ReadOnly; } }

        // The selection set (Host.Selection)
        public bool AnyElementsSelected { get { return Host.Selection.Any(e => e.Model == M); } }
        /// <summary>
        /// The displayAsSelected argument is ignored in this stub, so an element is added to the
        /// selection set the same way either way, whereas MicroStation uses that argument to choose
        /// whether the selected element is drawn highlighted.
        /// </summary>
        public void SelectElement(Element element, bool displayAsSelected = true) { if (!Host.Selection.Contains(element.D)) Host.Selection.Add(element.D); }
        public void UnselectAllElements() { Host.Selection.RemoveAll(e => e.Model == M); }

        /// <summary>The control elements of the model: its named groups.</summary>
        public ElementCache ControlElementCache { get { return new ElementCache(M.Dgn.Entries("namedgroup").Select(e => (Element)NamedGroupElement.Of(M, e))); } }

        /// <summary>Makes the model the active one of the active design file.</summary>
        public void Activate()
        {
            if (M.Dgn != Host.Dgn) throw new InvalidOperationException("the model is not in the active design file");
            Host.Dgn.Active["model"] = M.Name;
        }

        public Element GetElementByID(ref long id)
        {
            long want = id;
            Element e = Element.Of(M.All().FirstOrDefault(x => x.Id == want));
            if (e == null) throw new ArgumentException("no element with the id " + id);
            return e;
        }

        public Element GetElementByID(long id) { return GetElementByID(ref id); }
        public Element GetElementByID64(long id) { return GetElementByID(ref id); }

        public ElementEnumerator Scan(ElementScanCriteria criteria = null)
        {
            return new ElementEnumerator(M.Elements.Select(Element.Of).Where(e => criteria == null || criteria.Accepts(e)));
        }

        public ElementEnumerator GetSelectedElements() { return new ElementEnumerator(Host.Selection.Where(e => e.Model == M).Select(Element.Of)); }

        public Element GetLastValidGraphicalElement() { return M.Elements.Select(Element.Of).LastOrDefault(e => e.IsGraphical); }

        /// <summary>The host has no geographic coordinate systems.</summary>
        public GeographicCoordinateSystem GetGCS(bool primary = true) { return null; }

        // Colours: 0..255 index the colour table; an RGB colour that is not in the table is 0x1000000 + 0xBBGGRR.
        public int InternalColorFromString(string text)
        {
            text = (text ?? "").Trim();
            int index;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index <= 255) return index;
            int[] c = text.Split(',').Select(s => int.TryParse(s.Trim(), out index) && index >= 0 && index <= 255 ? index : -1).ToArray();
            if (c.Length != 3 || c.Contains(-1)) throw new ArgumentException("no colour: " + text);
            return InternalColorFromRGBColor(c[0] | c[1] << 8 | c[2] << 16);
        }

        /// <summary>The colour as an index of the table, else 0x1000000 + the colour (0xBBGGRR).</summary>
        public int InternalColorFromRGBColor(int rgb)
        {
            int index = Array.IndexOf(M.Dgn.Colors(), rgb & 0xFFFFFF);
            return index >= 0 && index < 255 ? index : 0x1000000 + (rgb & 0xFFFFFF);
        }

        public int InternalColorToRGBColor(int internalColor)
        {
            return internalColor >= 0 && internalColor <= 255 ? M.Dgn.Colors()[internalColor] : internalColor & 0xFFFFFF;
        }

        public string InternalColorToString(int internalColor, bool includeColorBookName = false, bool includeColorName = false)
        {
            if (internalColor == -1) return "ByLevel";
            if (internalColor == -2) return "ByCell";
            if (internalColor >= 0 && internalColor <= 255) return internalColor.ToString(CultureInfo.InvariantCulture);
            int rgb = internalColor & 0xFFFFFF;
            return (rgb & 255) + "," + (rgb >> 8 & 255) + "," + (rgb >> 16 & 255);
        }
    }

    /// <summary>A reference attachment (entry "attachment": file, model, logical, origin, rot, scale, clip = id of its
    /// clip element in the parent model); as a model reference it is the attached model.</summary>
    public class Attachment : ModelReference
    {
        internal readonly Entry E;
        readonly DgnData parent;

        Attachment(DgnData parent, Entry e, ModelData attached) : base(attached) { this.parent = parent; E = e; }

        internal static Attachment Of(DgnData parent, Entry e)
        {
            return e.Views.Of(() =>
            {
                string file = e.Props.Get("file", "");
                DgnData d = File.Exists(file) ? DgnData.Load(file) : DgnData.New(file);
                return new Attachment(parent, e, d.Models.FirstOrDefault(m => m.Name == e.Props.Get("model")) ?? d.Models[0]);
            });
        }

        public override bool IsAttachment { get { return true; } }
        public bool IsMissingFile { get { return !File.Exists(AttachName); } }
        public bool IsMissingModel { get { return IsMissingFile || !DgnData.Load(AttachName).Models.Any(m => m.Name == AttachModelName); } }
        public string AttachName { get { return E.Props.Get("file", ""); } }
        public string AttachModelName { get { return E.Props.Get("model", ""); } }
        public string LogicalName { get { return E.Props.Get("logical", ""); } }
        public Point3d AttachmentOrigin { get { return (E.Props.V("origin") ?? Geo.V(0, 0, 0)).P(); } }
        public Matrix3d Rotation { get { return (E.Props.V("rot") ?? Geo.Identity).M(); } }
        public double ScaleFactor { get { return E.Props.D("scale", 1); } }

        public void Move(ref Point3d offset, bool moveClip = false)
        {
            E.Props.Set("origin", Geo.Add(AttachmentOrigin.A(), offset.A()));
            ElementData clip = parent.FindElement(E.Props.I("clip"));
            if (moveClip && clip != null) Geo.Transform(clip, Geo.Identity.Concat(offset.A()).ToArray());
        }

        /// <summary>Rotates the attachment about the point by the angles (radians) about X, then Y, then Z.</summary>
        public void Rotate(ref Point3d origin, double x, double y, double z, object view)
        {
            double[] r = Geo.Mul(Geo.Rotation(2, z), Geo.Mul(Geo.Rotation(1, y), Geo.Rotation(0, x)));
            E.Props.Set("origin", Geo.Add(origin.A(), Geo.Apply(r, Geo.Sub(AttachmentOrigin.A(), origin.A()))));
            E.Props.Set("rot", Geo.Mul(r, Rotation.A()));
        }

        public void Rewrite() { E.Props.Set("modified", DateTime.Now.ToString("o")); }

        /// <summary>The host has no geographic coordinate systems, so there is nothing to reload.</summary>
        public void ReloadGeoReferences() { }

        public Transform3d GetReferenceToMasterTransform()
        {
            return Rotation.A().Select(c => c * ScaleFactor).Concat(AttachmentOrigin.A()).ToArray().T();
        }

        public Transform3d GetMasterToReferenceTransform()
        {
            double[] inv = Geo.Transpose(Rotation.A()).Select(c => c / ScaleFactor).ToArray();
            return inv.Concat(Geo.Scale(Geo.Apply(inv, AttachmentOrigin.A()), -1)).ToArray().T();
        }
    }

    public class Attachments : ViewList<Attachment>
    {
        internal ModelData Parent;
        internal Attachments(IEnumerable<Attachment> items) : base(items) { }

        /// <summary>The attachment of the logical name (or, if none has it, of the attached model's name).</summary>
        public Attachment this[string name]
        {
            get
            {
                Attachment a = Items.FirstOrDefault(x => x.LogicalName == name) ?? Items.FirstOrDefault(x => x.Name == name);
                if (a == null) throw new ArgumentException("no attachment " + name);
                return a;
            }
        }

        /// <summary>Attaches the model of the file to the model at its own coordinates (an "attachment" entry).</summary>
        public Attachment AddCoincident(string fileName, string modelName, string logicalName, string description, bool displayImmediately)
        {
            Entry e = Parent.Dgn.Add(new Entry { Kind = "attachment", Name = logicalName });
            e.Props.Set("file", fileName); e.Props.Set("model", modelName); e.Props.Set("logical", logicalName);
            e.Props.Set("description", description); e.Props.Set("parent", Parent.Name);
            return Attachment.Of(Parent.Dgn, e);
        }
    }

    public class ModelReferences : ViewList<ModelReference>
    {
        internal ModelReferences(IEnumerable<ModelReference> items) : base(items) { }

        /// <summary>The model of the name (any case); an unknown name gives an error.</summary>
        public ModelReference this[string name]
        {
            get
            {
                ModelReference m = Items.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (m == null) throw new ArgumentException("no model " + name);
                return m;
            }
        }
    }

    public class Level
    {
        internal readonly Entry E;
        readonly DgnData d;

        Level(DgnData d, Entry e) { this.d = d; E = e; }

        internal static Level Of(DgnData d, Entry e) { return e == null ? null : e.Views.Of(() => new Level(d, e)); }

        public int ID { get { return (int)E.Id; } }
        public string Name { get { return E.Name; } }

        /// <summary>A number that another level has is refused (the level keeps its number).</summary>
        public int Number
        {
            get { return E.Props.I("number", ID); }
            set { if (!d.Entries("level").Any(l => l != E && l.Props.I("number", (int)l.Id) == value)) E.Props.Set("number", value); }
        }

        public int ElementColor { get { return E.Props.I("color"); } set { E.Props.Set("color", value); } }
        public int ElementLineWeight { get { return E.Props.I("weight"); } set { E.Props.Set("weight", value); } }
        public LineStyle ElementLineStyle { get { return LineStyle.Of(d, E.Props.I("style")); } set { E.Props.Set("style", value.Number); } }
        public bool UsingOverrideColor { get { return E.Props.B("usecolor"); } set { E.Props.Set("usecolor", value); } }
        public bool UsingOverrideLineStyle { get { return E.Props.B("usestyle"); } set { E.Props.Set("usestyle", value); } }
        public bool UsingOverrideLineWeight { get { return E.Props.B("useweight"); } set { E.Props.Set("useweight", value); } }
    }

    public class Levels : ViewList<Level>
    {
        internal Levels(DgnData d) : base(d.Entries("level").Select(e => Level.Of(d, e))) { }

        /// <summary>The level of the name (any case), null if there is none.</summary>
        public Level Find(string name, object levelNumber = null)
        {
            return Items.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Level changes are in the design file at once: nothing is left to write.</summary>
        public void Rewrite() { }
    }

    /// <summary>A line style: the host's numbered styles 0 to 7, ByLevel, ByCell, or a "linestyle" entry (number).</summary>
    public class LineStyle
    {
        internal LineStyle(string name, int number) { Name = name; Number = number; }

        public string Name { get; private set; }
        public int Number { get; private set; }

        internal static IEnumerable<LineStyle> All(DgnData d)
        {
            return Enumerable.Range(0, 8).Select(i => new LineStyle(i.ToString(), i))
                             .Concat(d.Entries("linestyle").Select(e => new LineStyle(e.Name, e.Props.I("number", (int)e.Id))));
        }

        internal static LineStyle Of(DgnData d, int number)
        {
            if (number == int.MaxValue) return new LineStyle("ByLevel", number);
            if (number == int.MaxValue - 1) return new LineStyle("ByCell", number);
            return All(d).FirstOrDefault(s => s.Number == number) ?? new LineStyle(number.ToString(), number);
        }
    }

    public class LineStyles : ViewList<LineStyle>
    {
        internal LineStyles(IEnumerable<LineStyle> items) : base(items) { }

        /// <summary>The line style of the name (any case), null if there is none.</summary>
        public LineStyle Find(string name, object designFile = null)
        {
            return Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The views 1 to 8 of the design file (the host draws none).</summary>
    public class Views
    {
        public int Count { get { return 8; } }
        /// <summary>View 1 is the first.</summary>
        public View this[int index] { get { if (index < 1 || index > Count) throw new ArgumentOutOfRangeException("index"); return new View(index); } }
    }

    public class Fonts : ViewList<Font>
    {
        internal Fonts(IEnumerable<Font> items) : base(items) { }
        /// <summary>
        /// The designFile argument is ignored in this stub, so the search covers only this design
        /// file's fonts, whereas MicroStation uses that argument to choose which file's fonts to
        /// search.
        /// </summary>
        public Font Find(MsdFontType type, string name, object designFile = null) { return Items.FirstOrDefault(f => f.Type == type && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
    }

    /// <summary>A font: the host's font 0 (STANDARD) or a "font" entry (number, type = MsdFontType).</summary>
    public class Font
    {
        internal Font(string name, int id, MsdFontType type) { Name = name; ID = id; Type = type; }

        public string Name { get; private set; }
        public int ID { get; private set; }
        public MsdFontType Type { get; private set; }

        internal static IEnumerable<Font> All(DgnData d)
        {
            List<Font> fonts = d.Entries("font").Select(e => new Font(e.Name, e.Props.I("number", (int)e.Id), (MsdFontType)e.Props.I("type"))).ToList();
            if (!fonts.Any(f => f.ID == 0)) fonts.Insert(0, new Font("STANDARD", 0, MsdFontType.msdFontTypeMicroStation));
            return fonts;
        }

        internal static Font Of(DgnData d, int id) { return All(d).FirstOrDefault(f => f.ID == id); }
    }

    /// <summary>Text style values in a dictionary (a text style entry, a text element, the active settings), keys after
    /// a prefix: height width font just bold italic underline overline fractions fixed superscript subscript charspace
    /// linelength linespacing slant margins background bordercolor borderweight borderstyle fillcolor; textstyle = name.</summary>
    public class TextStyle
    {
        readonly DgnData d;
        readonly Dictionary<string, string> p;
        readonly string k;
        readonly Entry entry;

        internal TextStyle(DgnData d, Dictionary<string, string> props, string prefix, Entry entry) { this.d = d; p = props; k = prefix; this.entry = entry; }

        double Dbl(string key, double def = 0) { return p.D(k + key, def); }
        bool Flag(string key) { return p.B(k + key); }

        public string Name { get { return entry != null ? entry.Name : p.Get(k + "textstyle", ""); } }
        public double Height { get { return Dbl("height", 1); } set { p.Set(k + "height", value); } }
        public double Width { get { return Dbl("width", 1); } set { p.Set(k + "width", value); } }
        public Font Font { get { return Font.Of(d, p.I(k + "font")); } set { p.Set(k + "font", value.ID); } }
        public MsdTextJustification Justification { get { return (MsdTextJustification)p.I(k + "just", 2); } set { p.Set(k + "just", (int)value); } }
        public bool IsBold { get { return Flag("bold"); } }
        public bool IsItalic { get { return Flag("italic"); } }
        public bool IsUnderlined { get { return Flag("underline"); } }
        public bool IsOverlined { get { return Flag("overline"); } }
        public bool IsFractions { get { return Flag("fractions"); } }
        public bool IsFixedSpacing { get { return Flag("fixed"); } }
        public bool IsSuperscript { get { return Flag("superscript"); } }
        public bool IsSubscript { get { return Flag("subscript"); } }
        public double InterCharacterSpacing { get { return Dbl("charspace"); } }
        public int NodeLineLength { get { return p.I(k + "linelength"); } }
        public double NodeLineSpacing { get { return Dbl("linespacing"); } }
        /// <summary>Radians.</summary>
        public double Slant { get { return Dbl("slant"); } set { p.Set(k + "slant", value); } }
        public Point2d BorderMargins { get { double[] m = p.V(k + "margins") ?? new double[2]; return new Point2d { X = m[0], Y = m[1] }; } }
        public bool BorderAndBackgroundVisible { get { return Flag("background"); } }
        public int BorderColor { get { return p.I(k + "bordercolor"); } }
        public int BorderLineWeight { get { return p.I(k + "borderweight"); } }
        public LineStyle BorderLineStyle { get { return LineStyle.Of(d, p.I(k + "borderstyle")); } }
        public int BackgroundFillColor { get { return p.I(k + "fillcolor"); } }

        static readonly string[] Keys = ("height width font just bold italic underline overline fractions fixed superscript subscript charspace "
                                         + "linelength linespacing slant margins background bordercolor borderweight borderstyle fillcolor textstyle").Split(' ');

        /// <summary>Writes the style's values into props under the prefix (those it does not hold are removed there).</summary>
        internal void CopyTo(Dictionary<string, string> props, string prefix)
        {
            if (props == p && prefix == k) return;
            foreach (string key in Keys) props.Set(prefix + key, p.Get(k + key));
        }
    }

    public class TextStyles : ViewList<TextStyle>
    {
        internal TextStyles(IEnumerable<TextStyle> styles) : base(styles) { }
    }

    public class TagSets : ViewList<TagSet>
    {
        readonly DgnData d;

        internal TagSets(DgnData d) : base(d.Entries("tagset").Select(e => TagSet.Of(d, e))) { this.d = d; }

        /// <summary>The tag set of the name (any case); an unknown name gives an error.</summary>
        public TagSet this[string name]
        {
            get
            {
                TagSet s = Items.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
                if (s == null) throw new ArgumentException("no tag set " + name);
                return s;
            }
        }

        public TagSet Add(string name)
        {
            if (Items.Any(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase))) throw new ArgumentException("the tag set " + name + " exists");
            return TagSet.Of(d, d.Add(new Entry { Kind = "tagset", Name = name }));
        }
    }

    public class TagSet
    {
        internal readonly Entry E;
        readonly DgnData d;

        TagSet(DgnData d, Entry e) { this.d = d; E = e; }

        internal static TagSet Of(DgnData d, Entry e) { return e.Views.Of(() => new TagSet(d, e)); }

        public string Name { get { return E.Name; } }
        public TagDefinitions TagDefinitions { get { return new TagDefinitions(d, this); } }
    }

    public class TagDefinitions : ViewList<TagDefinition>
    {
        readonly DgnData d;
        readonly TagSet set;

        internal TagDefinitions(DgnData d, TagSet set)
            : base(d.Entries("tagdef").Where(t => t.Props.Get("set") == set.Name).Select(t => TagDefinition.Of(t))) { this.d = d; this.set = set; }

        public TagDefinition Find(string name) { return Items.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); }

        public TagDefinition Add(string name, MsdTagType type)
        {
            if (Find(name) != null) throw new ArgumentException("the tag " + name + " exists in " + set.Name);
            Entry e = d.Add(new Entry { Kind = "tagdef", Name = name });
            e.Props.Set("set", set.Name);
            e.Props.Set("type", (int)type);
            return TagDefinition.Of(e);
        }
    }

    public class TagDefinition
    {
        internal readonly Entry E;

        TagDefinition(Entry e) { E = e; }

        internal static TagDefinition Of(Entry e) { return e.Views.Of(() => new TagDefinition(e)); }

        public string Name { get { return E.Name; } }
        public string TagSetName { get { return E.Props.Get("set", ""); } }
        public MsdTagType TagType { get { return (MsdTagType)E.Props.I("type", 1); } }
        public bool IsHidden { get { return E.Props.B("hidden"); } set { E.Props.Set("hidden", value); } }
        public bool IsConstant { get { return E.Props.B("constant"); } set { E.Props.Set("constant", value); } }
        public string Prompt { get { return E.Props.Get("prompt", ""); } set { E.Props.Set("prompt", value); } }
        public object DefaultValue { get { return E.Props.Get("value", ""); } set { E.Props.Set("value", value); } }
    }

    /// <summary>A dimension style entry (text.* its text values, just = MsdDimTextJustification, font).</summary>
    public class DimensionStyle
    {
        internal readonly Entry E;
        readonly DgnData d;

        DimensionStyle(DgnData d, Entry e) { this.d = d; E = e; }

        internal static DimensionStyle Of(DgnData d, Entry e) { return e == null ? null : e.Views.Of(() => new DimensionStyle(d, e)); }

        public string Name { get { return E.Name; } }
        public TextStyle TextStyle { get { return new TextStyle(d, E.Props, "text.", null); } }
        public MsdDimTextJustification TextJustification { get { return (MsdDimTextJustification)E.Props.I("just", 1); } }
        public Font OverallFont { get { return Font.Of(d, E.Props.I("font")); } }
    }

    /// <summary>The colour table of the design file (values 0xBBGGRR; 255 is the background).</summary>
    public class ColorTable
    {
        readonly DgnData d;
        internal ColorTable(DgnData d) { this.d = d; }

        public string Name { get { Entry e = d.Entries("colortable").FirstOrDefault(); return e == null ? "" : e.Name; } }
        public int BackColor { get { return d.Colors()[255]; } }
        public int GetColorAtIndex(int index) { return d.Colors()[index]; }

        public int FindClosestColor(int rgb)
        {
            Func<int, int, int> dist = (a, b) => Enumerable.Range(0, 3).Sum(i => ((a >> 8 * i & 255) - (b >> 8 * i & 255)) * ((a >> 8 * i & 255) - (b >> 8 * i & 255)));
            int[] c = d.Colors();
            return Enumerable.Range(0, 255).OrderBy(i => dist(c[i], rgb)).First();
        }
    }

    /// <summary>The fence of the design file: a polygon; its contents are the elements of the active model inside it
    /// (with FenceOverlap also those that cross it; with FenceVoid those outside), seen from the top.</summary>
    public class Fence
    {
        readonly DgnData d;
        List<double[]> polygon;

        internal Fence(DgnData d) { this.d = d; }

        public bool IsDefined { get { return polygon != null; } }

        /// <summary>
        /// The view argument is ignored in this stub, and the points are kept only as a flat
        /// polygon, whereas MicroStation defines the fence in the given view.
        /// </summary>
        public void DefineFromModelPoints(View view, Point3d[] points) { polygon = points.Length >= 3 ? points.Select(p => p.A()).ToList() : null; }

        public void Undefine() { polygon = null; }

        public ElementEnumerator GetContents(bool clip = false, bool includeLockedElements = false)
        {
            if (polygon == null) return new ElementEnumerator(new Element[0]);
            bool overlap = d.Active.B("fence.overlap"), voids = d.Active.B("fence.void");
            List<double[]> ring = polygon.Concat(new[] { polygon[0] }).ToList();
            var found = new List<Element>();
            foreach (ElementData e in d.ActiveModel.Elements)
            {
                if (e.Props.B("locked") && !includeLockedElements) continue;
                List<double[]> pts = Geo.Extent(e).ToList();
                if (pts.Count == 0) continue;
                int inside = pts.Count(Inside);
                bool crosses = Geo.Intersect(pts.Count > 1 ? pts : new List<double[]> { pts[0], pts[0] }, ring, Geo.Identity, new List<double[]>(), new List<double[]>()) > 0;
                bool take = voids ? inside == 0 && (overlap || !crosses) : inside == pts.Count && !crosses || overlap && (inside > 0 || crosses);
                if (take) found.Add(Element.Of(e));
            }
            return new ElementEnumerator(found);
        }

        bool Inside(double[] p)
        {
            bool c = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
                if ((polygon[i][1] > p[1]) != (polygon[j][1] > p[1])
                    && p[0] < (polygon[j][0] - polygon[i][0]) * (p[1] - polygon[i][1]) / (polygon[j][1] - polygon[i][1]) + polygon[i][0]) c = !c;
            return c;
        }
    }
}
