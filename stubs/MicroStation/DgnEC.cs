// Stand-in for MicroStation's EC property access (Bentley.DgnPlatformNET.DgnEC, Bentley.ECObjects.Instance): the
// properties of an element are read from the host's state (type, id, symbology, modification time, the geometry's
// length and area, text height, width and justification, origin and range, hatch fields); lengths are units of
// resolution. Only the members the built code calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bentley.DgnPlatformNET.Elements;
using Bentley.ECObjects.Instance;
using Ustation;

namespace Bentley.ECObjects.Instance
{
    public interface IECPropertyValue
    {
        string AccessString { get; }
        bool IsNull { get; }
        object NativeValue { get; }
        double DoubleValue { get; }
        string StringValue { get; }
        bool TryGetDoubleValue(out double value);
    }
}

namespace Bentley.DgnPlatformNET.DgnEC
{
    public enum ECQueryProcessFlags { SearchAllClasses = 0x0F }

    public interface IDgnECInstance : IEnumerable<IECPropertyValue> { }

    public class DgnECInstanceCollection : ViewList<IDgnECInstance>, IDisposable
    {
        internal DgnECInstanceCollection(IEnumerable<IDgnECInstance> instances) : base(instances) { }
        /// <summary>
        /// Dispose does nothing in this stub, whereas the platform's collection frees the native EC
        /// instances it holds when it is disposed.
        /// </summary>
        public void Dispose() { }
    }

    public class DgnECManager
    {
        public static DgnECManager Manager { get; } = new DgnECManager();

        /// <summary>One instance with the element's properties.</summary>
        public DgnECInstanceCollection GetElementProperties(Element element, ECQueryProcessFlags flags)
        {
            // The flags argument is ignored, and a single instance with this fixed set of
            // properties is always returned. The platform uses the flags to choose which EC
            // classes are searched and can return several instances.
            ElementData d = element.D;
            double uor = element.Uor;
            var p = new List<IECPropertyValue>
            {
                new Value("ElementType", d.Type), new Value("ID", d.Id), new Value("Level", d.Level),
                new Value("Color", d.Color), new Value("Weight", d.Weight), new Value("LineStyle", d.Style),
            };
            string modified = d.Props.Get("modified");
            if (modified != null) p.Add(new Value("ModifiedTime", DateTime.Parse(modified, null, DateTimeStyles.RoundtripKind)));
            if (Geo.IsCurve(d)) p.Add(new Value("Length", Geo.Length(d) * uor));
            if (new[] { 6, 14, 15 }.Contains(d.Type)) p.Add(new Value("Area", Geo.Area(d) * uor * uor));
            if (d.Type == 17 || d.Type == 37)
            {
                p.Add(new Value("Height", d.Props.D("height", 1) * uor));
                p.Add(new Value("Width", d.Props.D("width", 1) * uor));
                p.Add(new Value("Justification", d.Props.I("just", 2)));
            }
            if (d.Type == 7 || d.Type == 17) p.Add(new Value("LineSpacing", d.Props.D("linespacing", 1)));
            if (d.Points.Count > 0) p.Add(new Value("Origin", Xyz(d.Points[0], uor)));
            double[][] r = Geo.Range(d);
            if (r[0] != null) { p.Add(new Value("RangeLow", Xyz(r[0], uor))); p.Add(new Value("RangeHigh", Xyz(r[1], uor))); }
            foreach (var h in new[] { "HatchAngle", "HatchAngle2", "HatchSpace", "HatchSpace2", "HatchScale" })
                if (d.Props.ContainsKey(h.ToLowerInvariant())) p.Add(new Value(h, d.Props.D(h.ToLowerInvariant()) * (h.StartsWith("HatchSpace") ? uor : 1)));
            if (d.Props.ContainsKey("hatchcell")) p.Add(new Value("HatchCell", d.Props.Get("hatchcell")));
            return new DgnECInstanceCollection(new[] { new Instance(p) });
        }

        static string Xyz(double[] v, double uor) { return string.Join(",", v.Select(c => (c * uor).ToString("R", CultureInfo.InvariantCulture))); }

        class Instance : ViewList<IECPropertyValue>, IDgnECInstance
        {
            public Instance(IEnumerable<IECPropertyValue> values) : base(values) { }
        }

        class Value : IECPropertyValue
        {
            public Value(string name, object value) { AccessString = name; NativeValue = value; }
            public string AccessString { get; private set; }
            public object NativeValue { get; private set; }
            public bool IsNull { get { return NativeValue == null; } }
            public double DoubleValue { get { return Convert.ToDouble(NativeValue, CultureInfo.InvariantCulture); } }
            public string StringValue { get { return Convert.ToString(NativeValue, CultureInfo.InvariantCulture); } }

            public bool TryGetDoubleValue(out double value)
            {
                value = 0;
                if (!(NativeValue is IConvertible) || NativeValue is string || NativeValue is DateTime) return false;
                value = DoubleValue;
                return true;
            }
        }
    }
}
