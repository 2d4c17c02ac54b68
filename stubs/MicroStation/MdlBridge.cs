// Stand-in for MicroStation's native MDL functions (USTATION.DLL, stdmdlbltin.dll) that the add-ins declare: the C
// functions of stubs/native/ustation (libustation.so, mapped by the add-ins' .dll.config) forward each call to a
// callback registered here (ustation_register), and the work is done in C# on the host's state. Element descriptors
// and model references are handles of the host (Handles: MdlElementDescrP, MdlModelRefP). Status: 0 is success.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Bentley.MstnPlatformNET;

namespace Ustation
{
    /// <summary>Numbers for state objects that native code passes around (element descriptors, model references).</summary>
    public static class Handles
    {
        static readonly List<object> objects = new List<object>();
        static readonly Dictionary<object, long> numbers = new Dictionary<object, long>();

        static Handles() { MdlBridge.Register(); }

        public static long Of(object o)
        {
            long n;
            if (!numbers.TryGetValue(o, out n)) { objects.Add(o); numbers[o] = n = objects.Count; }
            return n;
        }

        public static T Get<T>(long handle) where T : class { return handle > 0 && handle <= objects.Count ? objects[(int)handle - 1] as T : null; }
    }

    public static class MdlBridge
    {
        [DllImport("libustation.so")]
        static extern void ustation_register(int index, IntPtr callback);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate IntPtr SetFunction(int type, IntPtr function);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate IntPtr GetDesc();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int NewFile(IntPtr file, IntPtr model);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int CellDelete(IntPtr name);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int Intersect(IntPtr on1, IntPtr on2, long size, long ed1, long ed2, IntPtr rotation, double tolerance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int PartialDelete(IntPtr out1, IntPtr out2, long ed, IntPtr p1, IntPtr p2, IntPtr p3, int view);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate long AddDescr(long ed);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int DistanceAt(IntPtr distance, IntPtr position, IntPtr tangent, long ed, IntPtr point, double tolerance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int PointAt(IntPtr position, IntPtr tangent, double distance, long ed, double tolerance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int MinDist(IntPtr p1, IntPtr p2, IntPtr distance, long ed1, long ed2, IntPtr closest, double tolerance);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int StyleDescr(IntPtr outDescr, IntPtr inDescr, long model, int option);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int GetDouble(IntPtr value, long model, int level);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int SetDouble(long model, int level, double value);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int SetInt(long model, int level, int value);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int GetInt(IntPtr value, long model, int level);
        /// <summary>A function registered with mdlSystem_setFunction for type 1 (a new design file): state 0 before the
        /// file is closed, 1 after the new one is open.</summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate void DesignFileEvent(string fileName, int state);

        static readonly List<Delegate> registered = new List<Delegate>();
        static readonly Dictionary<int, IntPtr> systemFunctions = new Dictionary<int, IntPtr>();
        const int Error = 1;

        /// <summary>Registers the callbacks with libustation.so (once; nothing if the library is missing).</summary>
        public static void Register()
        {
            if (registered.Count > 0) return;
            var callbacks = new Delegate[]
            {
                new SetFunction((type, f) => { IntPtr old; systemFunctions.TryGetValue(type, out old); systemFunctions[type] = f; return old; }),
                new GetDesc(() => Host.AddIns.Count == 0 ? IntPtr.Zero : new IntPtr(Handles.Of(Host.AddIns.Values.Last()))),
                new NewFile(NewDesignFileAndModel),
                new CellDelete(DeleteCell),
                new Intersect(IntersectElements),
                new PartialDelete(DeletePart),
                new AddDescr(ed => { ElementData e = Handles.Get<ElementData>(ed); if (e == null) return 0; Host.Dgn.Add(Host.Dgn.ActiveModel, e); return e.Id; }),
                new DistanceAt(DistanceAtPoint),
                new PointAt(PointAtDistance),
                new MinDist(MinimumDistance),
                new StyleDescr((o, i, m, option) => { Marshal.WriteInt64(o, 0); return Error; }),  // the host's line styles hold no geometry
                new GetDouble((v, m, l) => Level(m, l, e => Write(v, e.Props.D("transparency")))),
                new SetDouble((m, l, t) => t < 0 || t > 100 ? Error : Level(m, l, e => e.Props.Set("transparency", t))),
                new SetInt((m, l, p) => p < -500 || p > 500 ? Error : Level(m, l, e => e.Props.Set("priority", p))),
                new GetInt((v, m, l) => Level(m, l, e => Marshal.WriteInt32(v, e.Props.I("priority")))),
            };
            try
            {
                for (int i = 0; i < callbacks.Length; i++) ustation_register(i, Marshal.GetFunctionPointerForDelegate(callbacks[i]));
                registered.AddRange(callbacks);
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        /// <summary>Tells the functions registered for new design files (Host.Open).</summary>
        internal static void DesignFileChanged(string fileName, int state)
        {
            IntPtr f;
            if (systemFunctions.TryGetValue(1, out f) && f != IntPtr.Zero)
                ((DesignFileEvent)Marshal.GetDelegateForFunctionPointer(f, typeof(DesignFileEvent)))(fileName ?? "", state);
        }

        static double[] Read(IntPtr p)
        {
            var v = new double[3];
            Marshal.Copy(p, v, 0, 3);
            return v;
        }

        static void Write(IntPtr p, double[] v) { if (p != IntPtr.Zero) Marshal.Copy(v, 0, p, 3); }
        static void Write(IntPtr p, double v) { if (p != IntPtr.Zero) Marshal.Copy(new[] { v }, 0, p, 1); }

        /// <summary>The polyline of a curve element, the points of another (null for no element).</summary>
        static List<double[]> Shape(long ed)
        {
            ElementData e = Handles.Get<ElementData>(ed);
            return e == null ? null : Geo.IsCurve(e) ? Geo.Stroke(e) : Geo.Extent(e).ToList();
        }

        static int Level(long model, int levelId, Action<Entry> act)
        {
            ModelData m = Handles.Get<ModelData>(model);
            Entry e = m == null ? null : m.Dgn.Entries("level").FirstOrDefault(l => l.Id == levelId);
            if (e == null) return Error;
            act(e);
            return 0;
        }

        static int NewDesignFileAndModel(IntPtr file, IntPtr model)
        {
            string path = Marshal.PtrToStringAnsi(file), name = model == IntPtr.Zero ? null : Marshal.PtrToStringUni(model);
            if (string.IsNullOrEmpty(path)) return Error;
            Host.Open(path);
            if (name == null) return 0;
            if (!Host.Dgn.Models.Any(m => m.Name == name)) return Error;
            Host.Dgn.Active["model"] = name;
            return 0;
        }

        /// <summary>Deletes the cell (a model) from the attached cell library (the active "celllib").</summary>
        static int DeleteCell(IntPtr name)
        {
            string cell = Marshal.PtrToStringUni(name), lib = Host.Dgn.Active.Get("celllib");
            if (lib == null || !File.Exists(lib)) return Error;
            DgnData d = DgnData.Load(lib);
            if (d.Models.RemoveAll(m => string.Equals(m.Name, cell, StringComparison.OrdinalIgnoreCase)) == 0) return Error;
            d.Save(lib);
            return 0;
        }

        static int IntersectElements(IntPtr on1, IntPtr on2, long size, long ed1, long ed2, IntPtr rotation, double tolerance)
        {
            List<double[]> a = Shape(ed1), b = Shape(ed2);
            if (a == null || b == null) return 0;
            var rot = new double[9];
            Marshal.Copy(rotation, rot, 0, 9);
            if (rot.All(c => c == 0)) rot = Geo.Identity;
            List<double[]> pa = new List<double[]>(), pb = new List<double[]>();
            int n = (int)Math.Min(size, Geo.Intersect(a, b, rot, pa, pb));
            for (int i = 0; i < n; i++) { Write(on1 + i * 24, pa[i]); Write(on2 + i * 24, pb[i]); }
            return n;
        }

        /// <summary>Cuts the part between p2 and p3 out of a curve: the pieces before and after it (line strings in no model).</summary>
        static int DeletePart(IntPtr out1, IntPtr out2, long ed, IntPtr p1, IntPtr p2, IntPtr p3, int view)
        {
            ElementData e = Handles.Get<ElementData>(ed);
            if (e == null || !Geo.IsCurve(e)) return Error;
            List<double[]> s = Geo.Stroke(e);
            double a2, a3, length = Geo.Length(s);
            double[] t = null;
            Geo.Project(s, Read(p2), out a2, out t);
            Geo.Project(s, Read(p3), out a3, out t);
            if (a2 > a3) { double x = a2; a2 = a3; a3 = x; }
            Func<double, double, long> piece = (from, to) =>
            {
                if (to - from <= 1e-12) return 0;
                var pts = new List<double[]> { Geo.At(s, from, out t) };
                double run = 0;
                for (int i = 1; i < s.Count; i++) { run += Geo.Dist(s[i - 1], s[i]); if (run > from && run < to) pts.Add(s[i]); }
                pts.Add(Geo.At(s, to, out t));
                return Handles.Of(new ElementData { Type = 4, Level = e.Level, Color = e.Color, Weight = e.Weight, Style = e.Style, Points = pts });
            };
            Marshal.WriteInt64(out1, piece(0, a2));
            Marshal.WriteInt64(out2, piece(a3, length));
            return 0;
        }

        /// <summary>The point of the element nearest to the point, within the tolerance: its distance along the element.</summary>
        static int DistanceAtPoint(IntPtr distance, IntPtr position, IntPtr tangent, long ed, IntPtr point, double tolerance)
        {
            ElementData e = Handles.Get<ElementData>(ed);
            if (e == null || !Geo.IsCurve(e)) return Error;
            double along;
            double[] t, p = Read(point), q = Geo.Project(Geo.Stroke(e), p, out along, out t);
            if (q == null || Geo.Dist(p, q) > tolerance) return Error;
            Write(distance, along); Write(position, q); Write(tangent, t);
            return 0;
        }

        static int PointAtDistance(IntPtr position, IntPtr tangent, double distance, long ed, double tolerance)
        {
            ElementData e = Handles.Get<ElementData>(ed);
            if (e == null || !Geo.IsCurve(e)) return Error;
            List<double[]> s = Geo.Stroke(e);
            double[] t = null, q = distance > Geo.Length(s) + tolerance ? null : Geo.At(s, distance, out t);
            if (q == null) return Error;
            Write(position, q); Write(tangent, t);
            return 0;
        }

        /// <summary>The shortest distance between two elements and its end points (on the first, on the second);
        /// 1 (true) if it is below the tolerance.</summary>
        static int MinimumDistance(IntPtr p1, IntPtr p2, IntPtr distance, long ed1, long ed2, IntPtr closest, double tolerance)
        {
            List<double[]> a = Shape(ed1), b = Shape(ed2);
            if (a == null || b == null || a.Count == 0 || b.Count == 0) return 0;
            double[] onA, onB;
            double d = Geo.MinDist(a, b, out onA, out onB);
            Write(p1, onA); Write(p2, onB); Write(distance, d); Write(closest, onA);
            return d < tolerance ? 1 : 0;
        }
    }
}
