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
//   element id=6 type=Line parent=7 ...              a component of the cell (or other complex element) 7
// Element types are written by name (Types) or number; fields an element does not hold as a member go to Props.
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
    }

    public class ModelData
    {
        public string Name;
        public bool Is3D = true;
        public List<ElementData> Elements = new List<ElementData>();
        public Dictionary<string, string> Props = new Dictionary<string, string>();
    }

    public class ElementData
    {
        public long Id;
        public int Type;
        /// <summary>Id of the complex element (cell) this one is a component of; 0 if none.</summary>
        public long Parent;
        public string Level = "Default";
        public int Color, Weight, Style;
        public List<double[]> Points = new List<double[]>();
        public string Text;
        public Dictionary<string, string> Props = new Dictionary<string, string>();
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
        };

        public string Path;
        public List<ModelData> Models = new List<ModelData>();
        public List<Entry> Table = new List<Entry>();
        public Dictionary<string, string> Active = new Dictionary<string, string>();
        public long NextId = 1;

        public ModelData ActiveModel
        {
            get { string name; Active.TryGetValue("model", out name); return Models.FirstOrDefault(m => m.Name == name) ?? Models[0]; }
        }

        /// <summary>A new design file with the model and the level "Default".</summary>
        public static DgnData New(string path)
        {
            var d = new DgnData { Path = path };
            d.Models.Add(new ModelData { Name = "Default" });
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

        public ElementData Add(ModelData model, ElementData e)
        {
            if (e.Id == 0) e.Id = NextId++;
            model.Elements.Add(e);
            return e;
        }

        public IEnumerable<Entry> Entries(string kind) { return Table.Where(e => e.Kind == kind); }

        public ElementData FindElement(long id)
        {
            return Models.SelectMany(m => m.Elements).FirstOrDefault(e => e.Id == id);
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
                else if (kind == "model") d.Models.Add(model = new ModelData { Name = Take(f, "name"), Is3D = Take(f, "3d") != "0", Props = f });
                else if (kind == "element")
                {
                    if (model == null) d.Models.Add(model = new ModelData { Name = "Default" });
                    d.Add(model, ReadElement(f));
                }
                else d.Add(new Entry { Kind = kind, Id = long.Parse(Take(f, "id") ?? "0"), Name = Take(f, "name"), Props = f });
            }
            d.NextId = Math.Max(d.Table.Select(e => e.Id).DefaultIfEmpty().Max(),
                                d.Models.SelectMany(m => m.Elements).Select(e => e.Id).DefaultIfEmpty().Max()) + 1;
            if (d.Models.Count == 0) d.Models.Add(new ModelData { Name = "Default" });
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
                foreach (ElementData e in m.Elements)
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
