// Stand-in for the elements of MicroStation's COM object model (Bentley.Interop.MicroStationDGN): each element
// object is a view of one ElementData of the host's state (see Host.cs, DesignFileState.cs); its class follows the
// element type, and a changed property is changed in the state at once (Rewrite records the time of the change).
// Only the members the built code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ustation;

namespace Bentley.Interop.MicroStationDGN
{
    public class Element
    {
        internal readonly ElementData D;

        internal Element(ElementData d) { D = d; }

        /// <summary>The view of an element (null for none); the same object each time.</summary>
        internal static Element Of(ElementData d)
        {
            return d == null ? null : d.Views.Of(() => Make(d));
        }

        static Element Make(ElementData d)
        {
            switch (d.Type)
            {
                case 2: return new CellElement(d);
                case 3: case 4: return new LineElement(d);
                case 6: return new ShapeElement(d);
                case 7: return new TextNodeElement(d);
                case 11: return new CurveElement(d);
                case 12: return new ComplexStringElement(d);
                case 13: case 23: return new ConeElement(d);
                case 14: return new ComplexShapeElement(d);
                case 15: return new EllipseElement(d);
                case 16: return new ArcElement(d);
                case 17: return new TextElement(d);
                case 27: return new BsplineCurveElement(d);
                case 33: return new DimensionElement(d);
                case 34: return new SharedCellDefinitionElement(d);
                case 35: return new SharedCellElement(d);
                case 36: return new MultiLineElement(d);
                case 37: return new TagElement(d);
            }
            return new Element(d);
        }

        internal DgnData Dgn { get { return D.Model != null ? D.Model.Dgn : Host.Dgn; } }

        public MsdElementType Type { get { return (MsdElementType)D.Type; } }
        public long ID { get { return D.Id; } }
        public long ID64 { get { return D.Id; } }
        public long ParentID { get { return D.Owner == null ? 0 : D.Owner.Id; } }
        public ModelReference ModelReference { get { return ModelReference.Of(D.Model ?? Host.Dgn.ActiveModel); } }

        public Level Level
        {
            get { return Level.Of(Dgn, Dgn.Entries("level").FirstOrDefault(l => l.Name == D.Level)); }
            set { D.Level = value.Name; }
        }

        public int Color { get { return D.Color; } set { D.Color = value; } }
        public int LineWeight { get { return D.Weight; } set { D.Weight = value; } }
        public LineStyle LineStyle { get { return LineStyle.Of(Dgn, D.Style); } set { D.Style = value.Number; } }
        public int GraphicGroup { get { return D.Props.I("gg"); } set { D.Props.Set("gg", value); } }
        public bool IsLocked { get { return D.Props.B("locked"); } set { D.Props.Set("locked", value); } }
        public bool IsHidden { get { return D.Props.B("hidden"); } set { D.Props.Set("hidden", value); } }
        /// <summary>Snappable unless set otherwise.</summary>
        public bool IsSnappable { get { return D.Props.Get("snappable") != "0"; } set { D.Props.Set("snappable", value); } }
        public bool IsGraphical { get { return new[] { 2, 3, 4, 6, 7, 11, 12, 13, 14, 15, 16, 17, 18, 19, 23, 24, 27, 33, 35, 36, 37 }.Contains(D.Type); } }
        public Range3d Range { get { double[][] r = Geo.Range(D); return r[0] == null ? new Range3d() : r.R(); } }

        public DateTime DateLastModified
        {
            get { string m = D.Props.Get("modified"); return m == null ? DateTime.MinValue : DateTime.Parse(m, null, System.Globalization.DateTimeStyles.RoundtripKind); }
        }

        /// <summary>The element descriptor handed to native functions (see MdlBridge.cs).</summary>
        public long MdlElementDescrP(bool rebuild = false) { return Handles.Of(D); }

        /// <summary>Records the change; an element that is in no model cannot be rewritten.</summary>
        public void Rewrite()
        {
            if (D.Model == null) throw new InvalidOperationException("the element is in no model");
            D.Props.Set("modified", DateTime.Now.ToString("o"));
        }

        public Element Clone() { return Of(D.Copy()); }

        /// <summary>The host draws nothing, so there is nothing to redraw.</summary>
        public void Redraw(MsdDrawingMode drawMode = MsdDrawingMode.Normal) { }

        public void Move(ref Point3d offset) { Geo.Transform(D, Geo.Identity.Concat(offset.A()).ToArray()); }
        public void Move(Point3d offset) { Move(ref offset); }
        public void Transform(ref Transform3d transform) { Geo.Transform(D, transform.A()); }
        public void RotateAboutZ(ref Point3d pivot, double angle) { Geo.Transform(D, Geo.Transform(Geo.Rotation(2, angle), pivot.A(), Geo.V(0, 0, 0))); }
        public void RotateAboutZ(Point3d pivot, double angle) { RotateAboutZ(ref pivot, angle); }

        /// <summary>The vertices of the element: its polyline (curves) or its points.</summary>
        public Point3d[] ConstructVertexList(double tolerance)
        {
            // The tolerance is not used in this stub, which strokes curves by its own rule; in
            // MicroStation the tolerance sets how finely a curved element is broken into vertices.
            return (Geo.IsCurve(D) ? Geo.Stroke(D) : D.Points).Select(p => p.P()).ToArray();
        }

        /// <summary>The host draws nothing: it refuses.</summary>
        public int DrawToEnhancedMetafile(int width, int height, bool drawBackground)
        {
            throw new NotSupportedException("the host stand-in draws no elements");
        }

        /// <summary>The host has no views to zoom; the element is selected if asked.</summary>
        public bool Zoom(double factor, bool selectElement)
        {
            if (selectElement && !Host.Selection.Contains(D)) Host.Selection.Add(D);
            return true;
        }

        // Tags: tag elements of the same model whose "host" is this element
        IEnumerable<ElementData> TagData()
        {
            if (D.Model == null || D.Id == 0) return Enumerable.Empty<ElementData>();
            string id = D.Id.ToString();
            return D.Model.Elements.Where(t => t.Type == 37 && t.Props.Get("host") == id);
        }

        public bool HasAnyTags { get { return TagData().Any(); } }

        public TagElement[] GetTags() { return TagData().Select(t => (TagElement)Of(t)).ToArray(); }

        public TagElement GetTag(TagSet tagSet, string tagDefinitionName)
        {
            TagElement tag = GetTags().FirstOrDefault(t => string.Equals(t.TagSetName, tagSet.Name, StringComparison.OrdinalIgnoreCase)
                                                           && string.Equals(t.TagDefinitionName, tagDefinitionName, StringComparison.OrdinalIgnoreCase));
            if (tag == null) throw new ArgumentException("the element has no tag " + tagSet.Name + "." + tagDefinitionName);
            return tag;
        }

        /// <summary>A tag of the definition, with its default value, at the element's first point.</summary>
        public TagElement AddTag(TagDefinition tagDefinition)
        {
            if (D.Model == null) throw new InvalidOperationException("the element is in no model");
            if (IsLocked) throw new InvalidOperationException("Element is in a locked or exclusive mode");
            var t = new ElementData { Type = 37, Level = D.Level, Color = D.Color };
            t.Points.Add(D.Points.Count > 0 ? (double[])D.Points[0].Clone() : Geo.V(0, 0, 0));
            t.Props.Set("host", D.Id);
            t.Props.Set("set", tagDefinition.TagSetName);
            t.Props.Set("name", tagDefinition.Name);
            t.Props.Set("value", tagDefinition.E.Props.Get("value", ""));
            t.Props.Set("hidden", tagDefinition.IsHidden);
            foreach (var kv in Dgn.Active.Where(kv => kv.Key.StartsWith("text."))) t.Props[kv.Key.Substring(5)] = kv.Value;
            D.Model.Dgn.Add(D.Model, t);
            return (TagElement)Of(t);
        }

        public TagElement[] AddTags(TagSet tagSet) { return tagSet.TagDefinitions.Cast<TagDefinition>().Select(AddTag).ToArray(); }

        public void Transform(Transform3d transform) { Transform(ref transform); }
        /// <summary>Still in its model.</summary>
        public bool IsValid { get { return D.Model != null && D.Model.All().Contains(D); } }
        /// <summary>In a model of another design file than the active one (a reference).</summary>
        public bool IsFromAttachment { get { return D.Model != null && D.Model.Dgn != Host.Dgn; } }
        /// <summary>The element's engineering link ("url"), empty if it has none.</summary>
        public string URL { get { return D.Props.Get("url", ""); } }

        // XData ("xdata": application,type,value;...) and database links ("dblinks": type,entity,mslink;...)
        IEnumerable<string[]> Records(string key) { return (D.Props.Get(key) ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split(',')); }
        public bool HasAnyXData() { return Records("xdata").Any(); }
        public XDatum[] GetXData(string applicationName) { return Records("xdata").Where(r => r[0] == applicationName).Select(r => new XDatum(int.Parse(r[1]), r[2])).ToArray(); }
        /// <summary>The links of the type (0: any) and the entity (0: any).</summary>
        public DatabaseLink[] GetDatabaseLinks(MsdDatabaseLinkage type = 0, int entityNumber = 0)
        {
            return Records("dblinks").Select(r => new DatabaseLink(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2])))
                                     .Where(l => (type == 0 || (int)type == l.DatabaseType) && (entityNumber == 0 || entityNumber == l.EntityNumber)).ToArray();
        }
        public bool HasAnyDatabaseLinks(MsdDatabaseLinkage type = 0, int entityNumber = 0) { return GetDatabaseLinks(type, entityNumber).Any(); }

        // Named groups
        public bool IsNamedGroupElement() { return D.Type == 66; }
        public NamedGroupElement AsNamedGroupElement() { return As<NamedGroupElement>(); }
        public NamedGroupElement[] GetContainingNamedGroups()
        {
            return D.Model == null ? new NamedGroupElement[0]
                : Dgn.Entries("namedgroup").Select(e => NamedGroupElement.Of(D.Model, e)).Where(g => g.Members.Contains(D.Id)).ToArray();
        }

        // Kinds and typed views
        public bool IsTextElement() { return D.Type == 17; }
        public bool IsTextNodeElement() { return D.Type == 7; }
        public bool IsCellElement() { return D.Type == 2; }
        public bool IsSharedCellElement() { return D.Type == 35; }
        public bool IsLineElement() { return D.Type == 3 || D.Type == 4; }
        public bool IsArcElement() { return D.Type == 16; }
        public bool IsEllipseElement() { return D.Type == 15; }
        public bool IsTagElement() { return D.Type == 37; }
        public bool IsDimensionElement() { return D.Type == 33; }
        public bool IsMultiLineElement() { return D.Type == 36; }
        public bool IsShapeElement() { return D.Type == 6; }
        public bool IsComplexStringElement() { return D.Type == 12; }
        public bool IsComplexElement() { return new[] { 2, 7, 12, 14, 34 }.Contains(D.Type); }
        public bool IsClosedElement() { return new[] { 6, 14, 15 }.Contains(D.Type); }
        public bool IsDroppableElement() { return new[] { 2, 7, 12, 14, 33, 35, 36 }.Contains(D.Type); }

        T As<T>() where T : Element
        {
            var t = this as T;
            if (t == null) throw new InvalidCastException("element " + D.Id + " of type " + D.Type + " is no " + typeof(T).Name);
            return t;
        }

        public TextElement AsTextElement() { return As<TextElement>(); }
        public TextNodeElement AsTextNodeElement() { return As<TextNodeElement>(); }
        public CellElement AsCellElement() { return As<CellElement>(); }
        public SharedCellElement AsSharedCellElement() { return As<SharedCellElement>(); }
        public SharedCellDefinitionElement AsSharedCellDefinitionElement() { return As<SharedCellDefinitionElement>(); }
        public LineElement AsLineElement() { return As<LineElement>(); }
        public ArcElement AsArcElement() { return As<ArcElement>(); }
        public EllipseElement AsEllipseElement() { return As<EllipseElement>(); }
        public CurveElement AsCurveElement() { return As<CurveElement>(); }
        public BsplineCurveElement AsBsplineCurveElement() { return As<BsplineCurveElement>(); }
        public ChainableElement AsChainableElement() { return As<ChainableElement>(); }
        public ComplexStringElement AsComplexStringElement() { return As<ComplexStringElement>(); }
        public ComplexShapeElement AsComplexShapeElement() { return As<ComplexShapeElement>(); }
        public ComplexElement AsComplexElement() { return this as ComplexElement ?? (IsComplexElement() ? new ComplexElement(D) : As<ComplexElement>()); }
        public TagElement AsTagElement() { return As<TagElement>(); }
        public DimensionElement AsDimensionElement() { return As<DimensionElement>(); }
        public MultiLineElement AsMultiLineElement() { return As<MultiLineElement>(); }
        public ShapeElement AsShapeElement() { return As<ShapeElement>(); }
        public ConeElement AsConeElement() { return As<ConeElement>(); }

        internal Point3d Origin0 { get { return D.Points.Count > 0 ? D.Points[0].P() : new Point3d(); } set { if (D.Points.Count == 0) D.Points.Add(value.A()); else D.Points[0] = value.A(); } }
        internal Matrix3d Rot { get { return Geo.Rot(D).M(); } }
        internal ElementEnumerator Components() { return new ElementEnumerator(D.Children.Select(Of)); }
    }

    /// <summary>An open curve: line, line string, arc, curve, B-spline, complex string.</summary>
    public class ChainableElement : Element
    {
        internal ChainableElement(ElementData d) : base(d) { }

        public Point3d StartPoint { get { return Geo.Stroke(D).First().P(); } }
        public Point3d EndPoint { get { return Geo.Stroke(D).Last().P(); } }
        public double Length { get { return Geo.Length(D); } }

        public double DistanceAtPoint(ref Point3d point)
        {
            double along;
            double[] tangent;
            Geo.Project(Geo.Stroke(D), point.A(), out along, out tangent);
            return along;
        }

        /// <summary>Turns the direction of the element (of a complex one: the order and each component).</summary>
        public void Reverse()
        {
            if (D.Type == 15 || D.Type == 16)
            {
                D.Props.Set("start", D.Props.D("start") + D.Props.D("sweep", 2 * Math.PI));
                D.Props.Set("sweep", -D.Props.D("sweep", 2 * Math.PI));
            }
            else if (D.Children.Count > 0)
            {
                D.Children.Reverse();
                foreach (ElementData c in D.Children) ((ChainableElement)Of(c)).Reverse();
            }
            else D.Points.Reverse();
        }
    }

    public class LineElement : ChainableElement
    {
        internal LineElement(ElementData d) : base(d) { }
        public Point3d Origin { get { return Origin0; } }
        public Point3d[] GetVertices() { return D.Points.Select(p => p.P()).ToArray(); }
    }

    public class ArcElement : ChainableElement
    {
        internal ArcElement(ElementData d) : base(d) { }
        public double PrimaryRadius { get { return D.Props.D("r1"); } }
    }

    public class CurveElement : ChainableElement { internal CurveElement(ElementData d) : base(d) { } }

    public class BsplineCurveElement : ChainableElement { internal BsplineCurveElement(ElementData d) : base(d) { } }

    public class ComplexStringElement : ChainableElement
    {
        internal ComplexStringElement(ElementData d) : base(d) { }
        public ElementEnumerator GetSubElements() { return Components(); }
    }

    public class EllipticalElement : Element
    {
        internal EllipticalElement(ElementData d) : base(d) { }
        public Point3d CenterPoint { get { return Origin0; } }
        public Matrix3d Rotation { get { return Rot; } }
    }

    public class EllipseElement : EllipticalElement
    {
        internal EllipseElement(ElementData d) : base(d) { }
        public double Area() { return Geo.Area(D); }
    }

    public class ShapeElement : Element
    {
        internal ShapeElement(ElementData d) : base(d) { }
        public double Area() { return Geo.Area(D); }
        public Point3d[] GetVertices() { return D.Points.Select(p => p.P()).ToArray(); }
    }

    /// <summary>An element made of components (cell, text node, complex shape, shared cell definition).</summary>
    public class ComplexElement : Element
    {
        internal ComplexElement(ElementData d) : base(d) { }
        public ElementEnumerator GetSubElements() { return Components(); }
    }

    public class ComplexShapeElement : ComplexElement
    {
        internal ComplexShapeElement(ElementData d) : base(d) { }
        public double Area() { return Geo.Area(D); }
    }

    public class CellElement : ComplexElement
    {
        internal CellElement(ElementData d) : base(d) { }

        // the walk over the components (depth first) that MoveToNextElement and CopyCurrentElement make
        List<Tuple<ElementData, int>> walk;
        int at;

        public void ResetElementEnumeration() { walk = null; at = -1; }

        /// <summary>Goes to the next component (into nested ones if asked); nesting is its depth (0: a direct one).</summary>
        public bool MoveToNextElement(bool enterNested, ref int nesting)
        {
            if (walk == null)
            {
                walk = new List<Tuple<ElementData, int>>();
                Action<ElementData, int> add = null;
                add = (x, depth) => { foreach (ElementData c in x.Children) { walk.Add(Tuple.Create(c, depth)); if (enterNested) add(c, depth + 1); } };
                add(D, 0);
            }
            if (++at >= walk.Count) return false;
            nesting = walk[at].Item2;
            return true;
        }

        public Element CopyCurrentElement() { return Of(walk[at].Item1.Copy()); }

        /// <summary>The components as elements of their own (copies in no model).</summary>
        public ElementEnumerator Drop() { return new ElementEnumerator(D.Children.Select(c => Of(c.Copy()))); }
        public string Name { get { return D.Props.Get("name", ""); } }
        public Point3d Origin { get { return Origin0; } }
        public Matrix3d Rotation { get { return Rot; } }
        public Point3d Scale { get { return (D.Props.V("scale") ?? Geo.V(1, 1, 1)).P(); } }
    }

    public class SharedCellDefinitionElement : ComplexElement
    {
        internal SharedCellDefinitionElement(ElementData d) : base(d) { }
        public string Name { get { return D.Props.Get("name", ""); } }
        public Matrix3d Rotation { get { return Rot; } }
    }

    public class SharedCellElement : Element
    {
        internal SharedCellElement(ElementData d) : base(d) { }
        public string Name { get { return D.Props.Get("name", ""); } }
        public Point3d Origin { get { return Origin0; } }
        public Matrix3d Rotation { get { return Rot; } }
        public Point3d Scale { get { return (D.Props.V("scale") ?? Geo.V(1, 1, 1)).P(); } }
    }

    public class TextElement : Element
    {
        internal TextElement(ElementData d) : base(d) { }
        public string Text { get { return D.Text ?? ""; } set { D.Text = value; } }
        public Point3d Origin { get { return Origin0; } set { Origin0 = value; } }
        public Matrix3d Rotation { get { return Rot; } }
        /// <summary>The text's own style values (its named style is TextStyle.Name).</summary>
        public TextStyle TextStyle { get { return new TextStyle(Dgn, D.Props, "", null); } }
    }

    public class TextNodeElement : ComplexElement
    {
        internal TextNodeElement(ElementData d) : base(d) { }
        public Point3d Origin { get { return Origin0; } }
        public Matrix3d Rotation { get { return Rot; } }
        public int TextLinesCount { get { return D.Children.Count(c => c.Type == 17); } }

        /// <summary>Adds a line: a text with the node's symbology and text values, at the node's origin.</summary>
        public void AddTextLine(string text)
        {
            var line = new ElementData { Type = 17, Level = D.Level, Color = D.Color, Weight = D.Weight, Style = D.Style, Text = text, Owner = D };
            line.Points.Add(Origin.A());
            foreach (var kv in D.Props) line.Props[kv.Key] = kv.Value;
            if (D.Model != null) D.Model.Dgn.Add(D.Model, line, D); else D.Children.Add(line);
        }
        /// <summary>Line 1 is the first.</summary>
        public string get_TextLine(int index) { return D.Children.Where(c => c.Type == 17).ElementAt(index - 1).Text ?? ""; }
    }

    public class TagElement : Element
    {
        internal TagElement(ElementData d) : base(d) { }

        public string TagSetName { get { return D.Props.Get("set", ""); } }
        public string TagDefinitionName { get { return D.Props.Get("name", ""); } }

        Entry Definition
        {
            get { return Dgn.Entries("tagdef").FirstOrDefault(t => string.Equals(t.Props.Get("set"), TagSetName, StringComparison.OrdinalIgnoreCase)
                                                                   && string.Equals(t.Name, TagDefinitionName, StringComparison.OrdinalIgnoreCase)); }
        }

        /// <summary>A number for a tag of type double (0 if it holds none), else text.</summary>
        public object Value
        {
            get
            {
                Entry def = Definition;
                double d;
                if (def != null && def.Props.I("type") == (int)MsdTagType.msdTagTypeDouble)
                    return double.TryParse(D.Props.Get("value"), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
                return D.Props.Get("value", "");
            }
            set { D.Props.Set("value", value); }
        }

        public Element BaseElement { get { return Of(Dgn.FindElement(D.Props.I("host"))); } }
        public Point3d Origin { get { return Origin0; } set { Origin0 = value; } }
        public Point3d Offset { get { return (D.Props.V("offset") ?? Geo.V(0, 0, 0)).P(); } set { D.Props.Set("offset", value.A()); } }
        public Matrix3d Rotation { get { return Rot; } }
        public double Height { get { return D.Props.D("height", 1); } set { D.Props.Set("height", value); } }
        public double Width { get { return D.Props.D("width", 1); } set { D.Props.Set("width", value); } }
        public double InterCharacterSpacing { get { return D.Props.D("charspace"); } set { D.Props.Set("charspace", value); } }
        public bool Slant { get { return D.Props.B("italic"); } set { D.Props.Set("italic", value); } }
        /// <summary>Radians.</summary>
        public double SlantValue { get { return D.Props.D("slant"); } set { D.Props.Set("slant", value); } }
        public bool IsUnderlined { get { return D.Props.B("underline"); } set { D.Props.Set("underline", value); } }
        public Font Font { get { return Font.Of(Dgn, D.Props.I("font")); } set { D.Props.Set("font", value.ID); } }
        public MsdTextJustification Justification { get { return (MsdTextJustification)D.Props.I("just", 2); } set { D.Props.Set("just", (int)value); } }
    }

    public class DimensionElement : Element
    {
        internal DimensionElement(ElementData d) : base(d) { }

        public DimensionStyle DimensionStyle
        {
            get { return DimensionStyle.Of(Dgn, Dgn.Entries("dimstyle").FirstOrDefault(s => s.Name == D.Props.Get("dimstyle"))); }
        }

        public MsdDimType DimensionType { get { return (MsdDimType)D.Props.I("dimtype", 1); } }
        public Matrix3d Rotation { get { return Rot; } }
        public int SegmentsCount { get { return Math.Max(0, D.Points.Count - 1); } }
        /// <summary>Point 1 is the first.</summary>
        public Point3d get_Point(int index) { return D.Points[index - 1].P(); }
        /// <summary>The length of segment 1, 2, ... (from point n to point n+1).</summary>
        public double get_ActualValue(int segment) { return Geo.Dist(D.Points[segment - 1], D.Points[segment]); }

        /// <summary>The dimension as lines, one a segment (in no model).</summary>
        public ElementEnumerator Drop()
        {
            return new ElementEnumerator(Enumerable.Range(1, SegmentsCount).Select(i =>
                Of(new ElementData { Type = 3, Level = D.Level, Color = D.Color, Weight = D.Weight, Style = D.Style, Points = { D.Points[i - 1], D.Points[i] } })));
        }
    }

    public class MultiLineElement : Element
    {
        internal MultiLineElement(ElementData d) : base(d) { }
        public VertexList AsVertexList() { return new VertexList(D.Points.Select(p => p.P()).ToArray()); }
    }

    public class VertexList
    {
        readonly Point3d[] vertices;
        internal VertexList(Point3d[] vertices) { this.vertices = vertices; }
        public Point3d[] GetVertices() { return vertices; }
    }

    public class ConeElement : Element
    {
        internal ConeElement(ElementData d) : base(d) { }
        public Matrix3d Rotation { get { return Rot; } }
    }

    /// <summary>A named group of a model: a view of the design file's "namedgroup" entry (description, members = the
    /// element ids), as the .NET NamedGroup sees it.</summary>
    public class NamedGroupElement : Element
    {
        internal readonly Entry E;

        NamedGroupElement(ModelData m, Entry e) : base(new ElementData { Id = e.Id, Type = 66, Model = m }) { E = e; }

        internal static NamedGroupElement Of(ModelData m, Entry e) { return e == null ? null : e.Views.Of(() => new NamedGroupElement(m, e)); }

        public string Name { get { return E.Name; } set { E.Name = value; } }

        internal List<long> Members { get { return (E.Props.V("members") ?? new double[0]).Select(x => (long)x).ToList(); } }

        public void AddMember(Element member)
        {
            if (member.ID == 0) throw new InvalidOperationException("the element is in no model");
            List<long> ids = Members;
            if (!ids.Contains(member.ID)) ids.Add(member.ID);
            E.Props.Set("members", string.Join(",", ids));
        }

        public ElementEnumerator GetElements(bool includeAllMembers, MsdMemberTraverseType traverseType, bool traverseNested)
        {
            // All three arguments are ignored in this stub: each stored member id is looked up
            // with Dgn.FindElement and ids that find no element are dropped. MicroStation's
            // GetElements uses these arguments to choose which members and nested groups it walks.
            return new ElementEnumerator(Members.Select(id => Of(Dgn.FindElement(id))).Where(x => x != null));
        }
    }

    public class XDatum
    {
        internal XDatum(int type, string value) { Type = type; Value = value; }
        public int Type { get; private set; }
        public object Value { get; private set; }
    }

    public class DatabaseLink
    {
        internal DatabaseLink(int type, int entity, int mslink) { DatabaseType = type; EntityNumber = entity; Mslink = mslink; }
        public int DatabaseType { get; private set; }
        public int EntityNumber { get; private set; }
        public int Mslink { get; private set; }
    }

    /// <summary>The control elements of a model (its named groups).</summary>
    public class ElementCache
    {
        readonly Element[] elements;
        internal ElementCache(IEnumerable<Element> elements) { this.elements = elements.ToArray(); }
        /// <summary>
        /// The criteria are ignored in this stub, so every element the cache was built with comes
        /// back, whereas MicroStation's Scan returns only the elements the criteria accept.
        /// </summary>
        public ElementEnumerator Scan(ElementScanCriteria criteria = null) { return new ElementEnumerator(elements); }
    }

    /// <summary>A list of elements walked with MoveNext/Current.</summary>
    public class ElementEnumerator : IEnumerator
    {
        readonly Element[] elements;
        int index = -1;

        internal ElementEnumerator(IEnumerable<Element> elements) { this.elements = elements.ToArray(); }

        public Element Current { get { return elements[index]; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++index < elements.Length; }
        public void Reset() { index = -1; }
        public Element[] BuildArrayFromContents() { return (Element[])elements.Clone(); }
        public IEnumerator GetEnumerator() { return elements.GetEnumerator(); }
    }

    /// <summary>Which elements a scan returns: by type, graphical only, by range.</summary>
    public class ElementScanCriteria
    {
        internal HashSet<int> Types;
        internal bool GraphicalOnly;
        internal Range3d? Within;
        internal int? GraphicGroup;

        public void ExcludeNonGraphical() { GraphicalOnly = true; }
        public void ExcludeAllTypes() { Types = new HashSet<int>(); }
        public void IncludeType(MsdElementType type) { if (Types != null) Types.Add((int)type); }
        public void IncludeOnlyWithinRange(ref Range3d range) { Within = range; }
        public void IncludeOnlyGraphicGroup(int graphicGroup) { GraphicGroup = graphicGroup; }

        internal bool Accepts(Element e)
        {
            if (Types != null && !Types.Contains((int)e.Type)) return false;
            if (GraphicalOnly && !e.IsGraphical) return false;
            if (GraphicGroup != null && e.GraphicGroup != GraphicGroup) return false;
            if (Within == null) return true;
            Range3d w = Within.Value, r = e.Range;
            return r.Low.X <= w.High.X && r.High.X >= w.Low.X && r.Low.Y <= w.High.Y && r.High.Y >= w.Low.Y && r.Low.Z <= w.High.Z && r.High.Z >= w.Low.Z;
        }
    }

    public class ElementScanCriteriaClass : ElementScanCriteria { }
}
