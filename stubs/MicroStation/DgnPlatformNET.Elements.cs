// Stand-in for the elements of MicroStation's Bentley.DgnPlatformNET API (Bentley.DgnPlatformNET.Elements): each
// element object is a view of one ElementData of the host's state (the same element as the COM view with that id);
// its class follows the element type. Only the members the built code calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.GeometryNET;
using Ustation;

namespace Bentley.DgnPlatformNET.Elements
{
    public class Element
    {
        internal readonly ElementData D;
        /// <summary>The model a new element is added to (AddToModel).</summary>
        internal ModelData Target;

        internal Element(ElementData d) { D = d; d.Views[typeof(Element)] = this; }

        internal static Element Of(ElementData d) { return d == null ? null : d.Views.Of(() => Make(d)); }

        static Element Make(ElementData d)
        {
            switch (d.Type)
            {
                // No element is made an AssocRegionCellHeaderElement or GroupedHoleElement here:
                // every type-2 element becomes a plain CellHeaderElement. The platform returns
                // those subclasses for association regions and grouped holes.
                case 2: return new CellHeaderElement(d);
                case 3: return new LineElement(d);
                case 4: return new LineStringElement(d);
                case 6: return new ShapeElement(d);
                case 7: return new TextNodeElement(d);
                case 11: return new CurveElement(d);
                case 12: return new ComplexStringElement(d);
                case 13: case 23: return new ConeElement(d);
                case 14: return new ComplexShapeElement(d);
                case 15: return new EllipseElement(d);
                case 16: return new ArcElement(d);
                case 17: return new TextElement(d);
                case 18: return new SurfaceElement(d);
                case 19: return new SolidElement(d);
                case 24: return new BSplineSurfaceElement(d);
                case 27: return new BSplineCurveElement(d);
                case 33: return new DimensionElement(d);
                case 34: return new SharedCellDefinitionElement(d);
                case 35: return new SharedCellElement(d);
                case 36: return new MultilineElement(d);
                case 37: return new TagElement(d);
                case 39: return new DgnStoreHdrElement(d);
            }
            return new Element(d);
        }

        ModelData Model { get { return D.Model ?? Target; } }
        internal double Uor { get { return Model == null ? 1 : Model.Props.D("uor", 1); } }

        public ElementId ElementId { get { return (ElementId)D.Id; } }
        public MSElementType ElementType { get { return (MSElementType)D.Type; } }
        public DgnModel DgnModel { get { return DgnModel.Of(Model); } }
        public DgnModelRef DgnModelRef { get { return DgnModel; } }
        public Element ParentElement { get { return Of(D.Owner); } }
        public bool IsGraphics { get { return Bentley.Interop.MicroStationDGN.Element.Of(D).IsGraphical; } }

        public LevelId LevelId
        {
            get { Entry l = (Model == null ? Host.Dgn : Model.Dgn).Entries("level").FirstOrDefault(x => x.Name == D.Level); return new LevelId(l == null ? 0 : l.Id); }
        }

        public string TypeName { get { string n; return DgnData.Types.TryGetValue(D.Type, out n) ? n : "Type " + D.Type; } }
        /// <summary>The type and the level, as "Line (Default)".</summary>
        public string Description { get { return TypeName + " (" + D.Level + ")"; } }

        public IEnumerable<Element> GetChildren() { return D.Children.Select(Of).ToList(); }

        /// <summary>Adds a new element (with its components) to its model (the active one if it has none).</summary>
        public StatusInt AddToModel()
        {
            if (D.Model != null) return StatusInt.Error;
            ModelData m = Target ?? Host.Dgn.ActiveModel;
            m.Dgn.Add(m, D);
            D.Props.Set("modified", DateTime.Now.ToString("o"));
            return StatusInt.Success;
        }

        /// <summary>Transforms the element (the translation is in units of resolution).</summary>
        public StatusInt ApplyTransform(TransformInfo transform)
        {
            double[] t = transform.Transform.A();
            Geo.Transform(D, t.Take(9).Concat(t.Skip(9).Select(c => c / Uor)).ToArray());
            return StatusInt.Success;
        }

        internal CurveVector Curves()
        {
            IEnumerable<ElementData> parts = D.Children.Count > 0 ? D.Children : new List<ElementData> { D };
            return new CurveVector(parts.Select(p => new CurvePrimitive(Geo.Stroke(p))));
        }
    }

    public class DisplayableElement : Element { internal DisplayableElement(ElementData d) : base(d) { } }

    /// <summary>A complex header (cell, complex string, complex shape, surface, solid).</summary>
    public class Type2Element : DisplayableElement { internal Type2Element(ElementData d) : base(d) { } }

    public class CellHeaderElement : Type2Element
    {
        internal CellHeaderElement(ElementData d) : base(d) { }
        public string CellName { get { return D.Props.Get("name", ""); } }
        public DPoint3d Scale { get { return DPoint3d.Of(D.Props.V("scale") ?? Geo.V(1, 1, 1)); } }
    }

    public class AssocRegionCellHeaderElement : CellHeaderElement { internal AssocRegionCellHeaderElement(ElementData d) : base(d) { } }
    public class GroupedHoleElement : CellHeaderElement { internal GroupedHoleElement(ElementData d) : base(d) { } }
    public class LineElement : DisplayableElement { internal LineElement(ElementData d) : base(d) { } }

    public class LineStringElement : DisplayableElement
    {
        internal LineStringElement(ElementData d) : base(d) { }
        public CurveVector GetCurveVector() { return Curves(); }
    }

    public class ShapeElement : DisplayableElement { internal ShapeElement(ElementData d) : base(d) { } }
    public class CurveElement : DisplayableElement { internal CurveElement(ElementData d) : base(d) { } }

    public class ComplexStringElement : Type2Element
    {
        internal ComplexStringElement(ElementData d) : base(d) { }
        public CurveVector GetCurveVector() { return Curves(); }
    }

    public class ComplexShapeElement : Type2Element
    {
        internal ComplexShapeElement(ElementData d) : base(d) { }
        public CurveVector GetCurveVector() { return Curves(); }
    }

    public class ConeElement : DisplayableElement { internal ConeElement(ElementData d) : base(d) { } }
    public class EllipseElement : DisplayableElement { internal EllipseElement(ElementData d) : base(d) { } }
    public class ArcElement : DisplayableElement { internal ArcElement(ElementData d) : base(d) { } }
    public class SurfaceElement : Type2Element { internal SurfaceElement(ElementData d) : base(d) { } }
    public class SolidElement : Type2Element { internal SolidElement(ElementData d) : base(d) { } }
    public class BSplineSurfaceElement : DisplayableElement { internal BSplineSurfaceElement(ElementData d) : base(d) { } }
    public class BSplineCurveElement : DisplayableElement { internal BSplineCurveElement(ElementData d) : base(d) { } }
    public class MultilineElement : DisplayableElement { internal MultilineElement(ElementData d) : base(d) { } }
    public class DgnStoreHdrElement : Element { internal DgnStoreHdrElement(ElementData d) : base(d) { } }
    public class TextTableElement : DisplayableElement { internal TextTableElement(ElementData d) : base(d) { } }

    public class DimensionElement : DisplayableElement
    {
        internal DimensionElement(ElementData d) : base(d) { }

        public DimensionStyle GetDimensionStyle()
        {
            Entry e = (D.Model == null ? Host.Dgn : D.Model.Dgn).Entries("dimstyle").FirstOrDefault(s => s.Name == D.Props.Get("dimstyle"));
            return e == null ? null : new DimensionStyle(e);
        }
    }

    public class SharedCellDefinitionElement : Element
    {
        internal SharedCellDefinitionElement(ElementData d) : base(d) { }
        public string CellName { get { return D.Props.Get("name", ""); } }
    }

    public class SharedCellElement : DisplayableElement
    {
        internal SharedCellElement(ElementData d) : base(d) { }
        public string CellName { get { return D.Props.Get("name", ""); } }
        public DPoint3d Scale { get { return DPoint3d.Of(D.Props.V("scale") ?? Geo.V(1, 1, 1)); } }
    }

    /// <summary>A text or text node.</summary>
    public class TextHandlerBase : DisplayableElement
    {
        internal TextHandlerBase(ElementData d) : base(d) { }

        /// <summary>A text (a text node if the text has several lines) with the block's style, in no model yet.</summary>
        public static TextHandlerBase CreateElement(Element templateElement, TextBlock textBlock)
        {
            Func<int, ElementData> make = type =>
            {
                var e = new ElementData { Type = type };
                if (templateElement != null) { e.Level = templateElement.D.Level; e.Color = templateElement.D.Color; e.Weight = templateElement.D.Weight; e.Style = templateElement.D.Style; }
                else { var a = Host.Dgn.Active; e.Level = a.Get("level", "Default"); e.Color = a.I("color"); e.Weight = a.I("weight"); e.Style = a.I("style"); }
                e.Points.Add(Geo.V(0, 0, 0));
                if (textBlock.Style != null) foreach (var kv in textBlock.Style.Values()) e.Props[kv.Key] = kv.Value;
                if (textBlock.Paragraph != null) { e.Props.Set("just", (int)textBlock.Paragraph.Justification); e.Props.Set("linespacing", textBlock.Paragraph.LineSpacingValue); }
                return e;
            };
            List<string> lines = textBlock.Text.ToString().Split('\n').ToList();
            if (lines.Count > 1 && lines.Last() == "") lines.RemoveAt(lines.Count - 1);
            ElementData d = make(lines.Count > 1 ? 7 : 17);
            if (lines.Count > 1)
                for (int i = 0; i < lines.Count; i++)
                {
                    ElementData line = make(17);
                    line.Text = lines[i];
                    line.Points[0] = Geo.V(0, -i * line.Props.D("height", 1) * Math.Max(1, line.Props.D("linespacing", 1)), 0);
                    line.Owner = d;
                    d.Children.Add(line);
                }
            else d.Text = lines.FirstOrDefault() ?? "";
            var text = (TextHandlerBase)Of(d);
            text.Target = textBlock.Model == null ? null : textBlock.Model.M;
            return text;
        }

        public StatusInt GetTransformOrigin(out DPoint3d origin)
        {
            origin = DPoint3d.Of(Geo.Scale(D.Points.Count > 0 ? D.Points[0] : Geo.V(0, 0, 0), Uor));
            return StatusInt.Success;
        }
    }

    public class TextElement : TextHandlerBase
    {
        internal TextElement(ElementData d) : base(d) { }

        /// <summary>A text is one part.</summary>
        public IList<TextPartId> GetTextPartIds(TextQueryOptions options) { return new List<TextPartId> { new TextPartId() }; }

        public TextBlock GetTextPart(TextPartId id)
        {
            // The part id is ignored. The block carries only the element's text and the id of the
            // text style it names, with no paragraph properties such as justification or line
            // spacing. The platform's text part keeps the element's own formatting.
            Entry style = (D.Model == null ? Host.Dgn : D.Model.Dgn).Entries("textstyle").FirstOrDefault(s => s.Name == D.Props.Get("textstyle"));
            var block = new TextBlock(new TextBlockProperties(DgnModel) { TextStyleId = style == null ? 0 : style.Id }, null, new RunProperties(null, DgnModel), DgnModel);
            block.AppendText(D.Text ?? "");
            return block;
        }
    }

    public class TextNodeElement : TextHandlerBase { internal TextNodeElement(ElementData d) : base(d) { } }

    public class TagElement : DisplayableElement
    {
        internal TagElement(ElementData d) : base(d) { }

        /// <summary>A new tag of the definition on the target element, in no model yet.</summary>
        public TagElement(DgnModel model, Element templateElement, string tagDefinitionName, string tagSetName, DgnFile tagSetFile,
                          DgnTextStyle textStyle, bool isAssociative, DPoint3d origin, DMatrix3d rotation, Element targetElement)
            : base(new ElementData { Type = 37 })
        {
            // The templateElement, tagSetFile and isAssociative arguments are ignored. Level and
            // colour come from targetElement, and the tag is only linked to the target by storing
            // its id. The platform uses isAssociative to make the tag move with the target.
            Target = model.M;
            D.Points.Add(Geo.Scale(origin.A(), 1 / Uor));
            D.Props.Set("rot", rotation.A());
            D.Props.Set("set", tagSetName);
            D.Props.Set("name", tagDefinitionName);
            D.Props.Set("host", targetElement == null ? 0 : targetElement.D.Id);
            if (textStyle != null) foreach (var kv in textStyle.Values()) D.Props[kv.Key] = kv.Value;
            if (targetElement != null) { D.Level = targetElement.D.Level; D.Color = targetElement.D.Color; }
            Entry def = model.M.Dgn.Entries("tagdef").FirstOrDefault(t => t.Props.Get("set") == tagSetName && t.Name == tagDefinitionName);
            D.Props.Set("value", def == null ? "" : def.Props.Get("value", ""));
        }

        public void SetTagValue(string value) { D.Props.Set("value", value); }
    }

    /// <summary>A tag set ("tagset" entry with its "tagdef" entries).</summary>
    public class TagSetElement
    {
        readonly DgnData d;
        Entry e;
        readonly DgnTagDefinition[] definitions;

        internal TagSetElement(DgnData d, Entry e) { this.d = d; this.e = e; SetName = e.Name; }

        public TagSetElement(DgnModel model, DgnTagDefinition[] definitions, string setName, string styleName, bool isReportable, DgnFile file)
        {
            // The model, styleName and isReportable arguments are ignored, and only the file, the
            // set name and the definitions are kept. The platform stores the style and the
            // reportable flag with the tag set.
            d = file.D; this.definitions = definitions; SetName = setName;
        }

        public string SetName { get; private set; }

        /// <summary>Writes a new tag set and its definitions into the file.</summary>
        public StatusInt AddToModel()
        {
            if (e != null || d.Entries("tagset").Any(t => t.Name == SetName)) return StatusInt.Error;
            e = d.Add(new Entry { Kind = "tagset", Name = SetName });
            foreach (DgnTagDefinition t in definitions)
            {
                Entry x = d.Add(new Entry { Kind = "tagdef", Name = t.Name });
                x.Props.Set("set", SetName); x.Props.Set("type", (int)t.TagDataType); x.Props.Set("prompt", t.Prompt); x.Props.Set("value", t.Value);
            }
            return StatusInt.Success;
        }

        public DgnTagDefinition[] ExtractTagDefinitions()
        {
            return d.Entries("tagdef").Where(t => t.Props.Get("set") == SetName).Select(t => new DgnTagDefinition
            {
                Name = t.Name, Prompt = t.Props.Get("prompt", ""), TagDataType = (TagType)t.Props.I("type", 1), Value = t.Props.Get("value", ""),
            }).ToArray();
        }
    }

    public class DgnTagDefinition
    {
        public string Name { get; set; }
        public string Prompt { get; set; }
        public TagType TagDataType { get; set; }
        public object Value { get; set; }
    }
}
