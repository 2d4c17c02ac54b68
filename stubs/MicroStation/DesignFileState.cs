// Stand-in for MicroStation's design file (.dgn): the host's in-memory state and its own plain text format.
//
// File format, one record a line, `#` starts a comment line:
//   KIND key=value key="value with spaces" ...      (in quotes: \" \\ \n; numbers in invariant culture)
//   active model=Default level=Default ...           the active settings (Active)
//   level id=1 name=Default color=0                  a table entry (Entry): level, linestyle, font, textstyle,
//   tagset id=2 name=jalradex                        tagset, tagdef (set=NAME), namedgroup (members=ID,ID...) and
//   tagdef id=3 name=A set=jalradex type=Character   whatever else a view needs; fields beyond id and name go to Props
//   model name=Default 3d=1                          a model; the element lines after it belong to it
//   element id=4 type=Line level=Default color=3 weight=0 style=0 pts="0,0,0 10,0,0"
//   element id=5 type=Tag host=4 set=jalradex name=A value=P1   (tags are elements that name their host element)
//   element id=6 type=Line parent=7 ...              a component of the cell (or other complex element) 7, after it
// Element types are written by name (Types) or number; fields an element does not hold as a member go to Props.
// What an element's fields mean (Props keys are lower case, points "x,y,z", a matrix its 9 numbers row by row):
//   pts     Line, LineString, Shape, MultiLine, Curve, BsplineCurve, Dimension: the vertices (a curve and a
//           B-spline are taken as the polyline through them); Arc, Ellipse: the centre; Cell, SharedCell, Text,
//           TextNode, Tag: the origin.  rot: rotation matrix (identity if absent; M * local point = world).
//   r1 r2 start sweep   Arc/Ellipse radii and angles (radians, in the plane of rot).   name scale: cell name, scale.
//   font height width just textstyle slant bold italic ...: text and tags (font = font id, just = MsdTextJustification).
//   host set name value offset hidden: tags.   gg class locked hidden modified transparency priority: any element.
// Table entries: level (number color weight style ...), linestyle (number), font (number type), textstyle,
// dimstyle, mlinestyle, tagset, tagdef (set type prompt value hidden constant), namedgroup, itemlibrary
// (types=A;B), template (path), viewgroup, namedview, colortable (colors = 256 numbers 0xBBGGRR), raster (file),
// attachment (file model logical), dgnlib (file: a library design file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Ustation
{
    /// <summary>A table entry of the design file (level, line style, font, tag set, ...).</summary>
    public class Entry
    {
        public string Kind;
        public long Id;
        public string Name;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        public readonly Dictionary<Type, object> Views = new Dictionary<Type, object>();
    }

    public class ModelData
    {
        public DgnData Dgn;
        public string Name;
        public bool Is3D = true;
        public List<ElementData> Elements = new List<ElementData>();
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        public readonly Dictionary<Type, object> Views = new Dictionary<Type, object>();

        /// <summary>Every element of the model with its components.</summary>
        public IEnumerable<ElementData> All() { return Elements.SelectMany(e => e.Tree()); }
    }

    public class ElementData
    {
        /// <summary>The model this element (or its outermost parent) is in; null while it is not added.</summary>
        public ModelData Model;
        /// <summary>The complex element this one is a component of (in memory; Parent is its id).</summary>
        public ElementData Owner;
        public List<ElementData> Children = new List<ElementData>();
        public long Id;
        public int Type;
        /// <summary>Id of the complex element (cell) this one is a component of; 0 if none.</summary>
        public long Parent;
        public string Level = "Default";
        public int Color, Weight, Style;
        public List<double[]> Points = new List<double[]>();
        public string Text;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
        /// <summary>API objects that are views of this element (one per view type, so a view is the same object).</summary>
        public Dictionary<Type, object> Views = new Dictionary<Type, object>();

        /// <summary>This element and its components, depth first.</summary>
        public IEnumerable<ElementData> Tree() { return new[] { this }.Concat(Children.SelectMany(c => c.Tree())); }

        /// <summary>A deep copy that is in no model, with no ids.</summary>
        public ElementData Copy()
        {
            var c = (ElementData)MemberwiseClone();
            c.Id = 0; c.Parent = 0; c.Model = null; c.Owner = null;
            c.Points = Points.Select(p => (double[])p.Clone()).ToList();
            c.Props = new Dictionary<string, string>(Props);
            c.Children = Children.Select(x => { ElementData k = x.Copy(); k.Owner = c; return k; }).ToList();
            c.Views = new Dictionary<Type, object>();
            return c;
        }
    }

    /// <summary>A read-only list of API views (foreach, Count, index from 0).</summary>
    public class ViewList<T> : IEnumerable<T>
    {
        protected readonly List<T> Items;
        internal ViewList(IEnumerable<T> items) { Items = items.ToList(); }
        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index]; } }
        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>Typed access to the Props of elements, entries and the active settings.</summary>
    public static class PropsExtensions
    {
        /// <summary>The view of type T of a state object, made once.</summary>
        public static T Of<T>(this Dictionary<Type, object> views, Func<T> make)
        {
            object v;
            if (!views.TryGetValue(typeof(T), out v)) views[typeof(T)] = v = make();
            return (T)v;
        }

        public static string Get(this Dictionary<string, string> p, string key, string def = null)
        {
            string v;
            return p.TryGetValue(key, out v) ? v : def;
        }

        public static double D(this Dictionary<string, string> p, string key, double def = 0)
        {
            string v = p.Get(key);
            return v == null ? def : double.Parse(v, CultureInfo.InvariantCulture);
        }

        public static int I(this Dictionary<string, string> p, string key, int def = 0) { return (int)p.D(key, def); }

        public static bool B(this Dictionary<string, string> p, string key) { return p.Get(key) == "1"; }

        /// <summary>Numbers separated by commas or blanks (a point, a matrix); null if absent.</summary>
        public static double[] V(this Dictionary<string, string> p, string key)
        {
            string v = p.Get(key);
            return v == null ? null : v.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                                      .Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>Sets key to the value in invariant culture (bool as 1/0, arrays comma separated); null removes it.</summary>
        public static void Set(this Dictionary<string, string> p, string key, object value)
        {
            if (value == null) { p.Remove(key); return; }
            if (value is bool) value = (bool)value ? "1" : "0";
            var a = value as double[];
            p[key] = a != null ? string.Join(",", a.Select(c => c.ToString("R", CultureInfo.InvariantCulture)))
                               : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The design file: models with their elements, table entries and active settings.</summary>
    public class DgnData
    {
        /// <summary>Element type names by number, as in the file format.</summary>
        public static readonly Dictionary<int, string> Types = new Dictionary<int, string>
        {
            { 2, "CellHeader" }, { 3, "Line" }, { 4, "LineString" }, { 6, "Shape" }, { 7, "TextNode" },
            { 12, "ComplexString" }, { 14, "ComplexShape" }, { 15, "Ellipse" }, { 16, "Arc" }, { 17, "Text" },
            { 27, "BsplineCurve" }, { 33, "Dimension" }, { 34, "SharedCellDefinition" }, { 35, "SharedCell" }, { 37, "Tag" },
            { 11, "Curve" }, { 13, "Conic" }, { 18, "Surface" }, { 19, "Solid" }, { 23, "Cone" }, { 36, "MultiLine" },
        };

        public string Path;
        /// <summary>Opened read-only: not written when it is closed.</summary>
        public bool ReadOnly;
        public List<ModelData> Models = new List<ModelData>();
        public List<Entry> Table = new List<Entry>();
        public Dictionary<string, string> Active = new Dictionary<string, string>();
        public long NextId = 1;
        public readonly Dictionary<Type, object> Views = new Dictionary<Type, object>();

        public ModelData ActiveModel
        {
            get { string name; Active.TryGetValue("model", out name); return Models.FirstOrDefault(m => m.Name == name) ?? Models[0]; }
        }

        /// <summary>A new design file with the model and the level "Default".</summary>
        public static DgnData New(string path)
        {
            var d = new DgnData { Path = path };
            d.Models.Add(new ModelData { Name = "Default", Dgn = d });
            d.Add(new Entry { Kind = "level", Name = "Default" });
            d.Active["model"] = "Default";
            return d;
        }

        public Entry Add(Entry e)
        {
            if (e.Id == 0) e.Id = NextId++;
            Table.Add(e);
            return e;
        }

        /// <summary>Adds e (with its components, each given an id) to the model, or as a component of owner.</summary>
        public ElementData Add(ModelData model, ElementData e, ElementData owner = null)
        {
            foreach (ElementData x in e.Tree())
            {
                if (x.Id == 0) x.Id = NextId++;
                x.Model = model;
                foreach (ElementData c in x.Children) { c.Owner = x; c.Parent = x.Id; }
            }
            e.Owner = owner;
            e.Parent = owner == null ? 0 : owner.Id;
            (owner == null ? model.Elements : owner.Children).Add(e);
            return e;
        }

        /// <summary>Takes e (with its components) out of its model.</summary>
        public void Remove(ElementData e)
        {
            if (e.Owner != null) e.Owner.Children.Remove(e);
            else if (e.Model != null) e.Model.Elements.Remove(e);
        }

        public IEnumerable<Entry> Entries(string kind) { return Table.Where(e => e.Kind == kind); }

        /// <summary>The colour table (0xBBGGRR, 255 the background): the "colortable" entry's colors, else the host's
        /// table (0 white, 1 blue, 2 green, 3 red, 4 yellow, 5 magenta, 6 orange, 7 cyan, then hues, 255 black).</summary>
        public int[] Colors()
        {
            Entry t = Entries("colortable").FirstOrDefault();
            if (t != null) return t.Props.V("colors").Select(c => (int)c).ToArray();
            var rgb = new List<int[]> { new[] { 255, 255, 255 }, new[] { 0, 0, 255 }, new[] { 0, 255, 0 }, new[] { 255, 0, 0 },
                                        new[] { 255, 255, 0 }, new[] { 255, 0, 255 }, new[] { 255, 127, 0 }, new[] { 0, 255, 255 } };
            for (int i = 8; i < 255; i++)
            {
                double h = (i - 8) * 7 % 360 / 60.0, v = 255 * (1 - (i - 8) / 247.0 * 0.6), f = h - Math.Floor(h);
                double[] c = new[] { new[] { 1, f, 0 }, new[] { 1 - f, 1, 0 }, new[] { 0, 1, f }, new[] { 0, 1 - f, 1 }, new[] { f, 0, 1 }, new[] { 1, 0, 1 - f } }[(int)h];
                rgb.Add(c.Select(x => (int)(x * v)).ToArray());
            }
            rgb.Add(new[] { 0, 0, 0 });
            return rgb.Select(c => c[0] | c[1] << 8 | c[2] << 16).ToArray();
        }

        public ElementData FindElement(long id)
        {
            return Models.SelectMany(m => m.All()).FirstOrDefault(e => e.Id == id);
        }

        public static DgnData Load(string path)
        {
            var d = new DgnData { Path = path };
            ModelData model = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line == "" || line.StartsWith("#")) continue;
                string kind;
                Dictionary<string, string> f = Parse(line, out kind);
                if (kind == "active") d.Active = f;
                else if (kind == "model") d.Models.Add(model = new ModelData { Name = Take(f, "name"), Is3D = Take(f, "3d") != "0", Props = f, Dgn = d });
                else if (kind == "element")
                {
                    if (model == null) d.Models.Add(model = new ModelData { Name = "Default", Dgn = d });
                    ElementData e = ReadElement(f);
                    d.Add(model, e, e.Parent == 0 ? null : model.All().First(o => o.Id == e.Parent));
                }
                else d.Add(new Entry { Kind = kind, Id = long.Parse(Take(f, "id") ?? "0"), Name = Take(f, "name"), Props = f });
            }
            d.NextId = Math.Max(d.Table.Select(e => e.Id).DefaultIfEmpty().Max(),
                                d.Models.SelectMany(m => m.All()).Select(e => e.Id).DefaultIfEmpty().Max()) + 1;
            if (d.Models.Count == 0) d.Models.Add(new ModelData { Name = "Default", Dgn = d });
            return d;
        }

        static ElementData ReadElement(Dictionary<string, string> f)
        {
            string type = Take(f, "type"), pts = Take(f, "pts");
            int number;
            var e = new ElementData
            {
                Id = long.Parse(Take(f, "id") ?? "0"),
                Type = int.TryParse(type, out number) ? number : Types.First(t => t.Value == type).Key,
                Parent = long.Parse(Take(f, "parent") ?? "0"),
                Level = Take(f, "level") ?? "Default",
                Color = int.Parse(Take(f, "color") ?? "0"),
                Weight = int.Parse(Take(f, "weight") ?? "0"),
                Style = int.Parse(Take(f, "style") ?? "0"),
                Text = Take(f, "text"),
                Props = f,
            };
            if (!string.IsNullOrEmpty(pts))
                e.Points = pts.Split(' ').Select(p => p.Split(',').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray()).ToList();
            return e;
        }

        public void Save(string path)
        {
            var sb = new StringBuilder("# ustation stand-in design file\n");
            Write(sb, "active", Active);
            foreach (Entry e in Table) Write(sb, e.Kind, Fields("id", e.Id.ToString(), "name", e.Name).Concat(e.Props));
            foreach (ModelData m in Models)
            {
                Write(sb, "model", Fields("name", m.Name, "3d", m.Is3D ? "1" : "0").Concat(m.Props));
                foreach (ElementData e in m.All())
                {
                    string type;
                    Write(sb, "element", Fields("id", e.Id.ToString(), "type", Types.TryGetValue(e.Type, out type) ? type : e.Type.ToString(),
                        "parent", e.Parent == 0 ? null : e.Parent.ToString(), "level", e.Level, "color", e.Color.ToString(),
                        "weight", e.Weight.ToString(), "style", e.Style.ToString(),
                        "pts", e.Points.Count == 0 ? null : string.Join(" ", e.Points.Select(p => string.Join(",", p.Select(c => c.ToString("R", CultureInfo.InvariantCulture))))),
                        "text", e.Text).Concat(e.Props));
                }
            }
            File.WriteAllText(path, sb.ToString());
            Path = path;
        }

        static IEnumerable<KeyValuePair<string, string>> Fields(params string[] kv)
        {
            for (int i = 0; i < kv.Length; i += 2)
                if (kv[i + 1] != null) yield return new KeyValuePair<string, string>(kv[i], kv[i + 1]);
        }

        static void Write(StringBuilder sb, string kind, IEnumerable<KeyValuePair<string, string>> fields)
        {
            sb.Append(kind);
            foreach (var f in fields)
            {
                string v = f.Value ?? "";
                bool quote = v == "" || v.Any(c => char.IsWhiteSpace(c) || c == '"' || c == '\\' || c == '=');
                sb.Append(' ').Append(f.Key).Append('=')
                  .Append(quote ? "\"" + v.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"" : v);
            }
            sb.Append('\n');
        }

        static Dictionary<string, string> Parse(string line, out string kind)
        {
            var f = new Dictionary<string, string>();
            int i = 0;
            kind = Word(line, ref i, ' ');
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                string key = Word(line, ref i, '=');
                i++;
                if (i < line.Length && line[i] == '"')
                {
                    var v = new StringBuilder();
                    for (i++; i < line.Length && line[i] != '"'; i++)
                    {
                        if (line[i] == '\\' && i + 1 < line.Length) { i++; v.Append(line[i] == 'n' ? '\n' : line[i]); }
                        else v.Append(line[i]);
                    }
                    i++;
                    f[key] = v.ToString();
                }
                else f[key] = Word(line, ref i, ' ');
            }
            return f;
        }

        static string Word(string line, ref int i, char end)
        {
            int start = i;
            while (i < line.Length && line[i] != end && !char.IsWhiteSpace(line[i])) i++;
            return line.Substring(start, i - start);
        }

        /// <summary>Removes the field key from f and returns its value (null if absent).</summary>
        static string Take(Dictionary<string, string> f, string key)
        {
            string v;
            if (f.TryGetValue(key, out v)) f.Remove(key);
            return v;
        }
    }
}
