// Stand-in for MicroStation's geometry engine: what the API calls need (length, distance and point along an element,
// minimum distance, intersections, area, range, transforms) on the host's state (the points and fields of
// ElementData, see DesignFileState.cs). Curves are measured as polylines: a line string as it is, an arc or ellipse
// stroked in chords of a quarter degree (a circular arc's length is exact), a curve or B-spline through its points.
// Vectors are double[3]; a matrix is double[9] row by row (M * p); a transform is double[12] (matrix, translation).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ustation
{
    public static class Geo
    {
        public static readonly double[] Identity = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        public static double[] V(double x, double y, double z) { return new[] { x, y, z }; }
        public static double[] Add(double[] a, double[] b) { return V(a[0] + b[0], a[1] + b[1], a[2] + b[2]); }
        public static double[] Sub(double[] a, double[] b) { return V(a[0] - b[0], a[1] - b[1], a[2] - b[2]); }
        public static double[] Scale(double[] a, double s) { return V(a[0] * s, a[1] * s, a[2] * s); }
        public static double Dot(double[] a, double[] b) { return a[0] * b[0] + a[1] * b[1] + a[2] * b[2]; }
        public static double[] Cross(double[] a, double[] b) { return V(a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0]); }
        public static double Len(double[] a) { return Math.Sqrt(Dot(a, a)); }
        public static double Dist(double[] a, double[] b) { return Len(Sub(a, b)); }
        public static double[] Unit(double[] a) { double l = Len(a); return l == 0 ? V(0, 0, 0) : Scale(a, 1 / l); }
        public static double[] Lerp(double[] a, double[] b, double t) { return Add(a, Scale(Sub(b, a), t)); }

        public static double[] Mul(double[] m, double[] n)
        {
            var r = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = m[i * 3] * n[j] + m[i * 3 + 1] * n[3 + j] + m[i * 3 + 2] * n[6 + j];
            return r;
        }

        public static double[] Apply(double[] m, double[] p)
        {
            return V(m[0] * p[0] + m[1] * p[1] + m[2] * p[2], m[3] * p[0] + m[4] * p[1] + m[5] * p[2], m[6] * p[0] + m[7] * p[1] + m[8] * p[2]);
        }

        public static double[] Transpose(double[] m) { return new[] { m[0], m[3], m[6], m[1], m[4], m[7], m[2], m[5], m[8] }; }

        public static double Det(double[] m) { return Dot(V(m[0], m[1], m[2]), Cross(V(m[3], m[4], m[5]), V(m[6], m[7], m[8]))); }

        /// <summary>Rotation by angle (radians, counter-clockwise) about axis 0 (x), 1 (y) or 2 (z).</summary>
        public static double[] Rotation(int axis, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            if (axis == 0) return new[] { 1, 0, 0, 0, c, -s, 0, s, c };
            if (axis == 1) return new[] { c, 0, s, 0, 1, 0, -s, 0, c };
            return new[] { c, -s, 0, s, c, 0, 0, 0, 1 };
        }

        /// <summary>A transform of the matrix about a fixed point, followed by the translation.</summary>
        public static double[] Transform(double[] m, double[] fixedPoint, double[] translation)
        {
            double[] t = Add(Sub(fixedPoint, Apply(m, fixedPoint)), translation);
            return m.Concat(t).ToArray();
        }

        /// <summary>The inverse of the transform t; a singular one gives an error.</summary>
        public static double[] InverseT(double[] t)
        {
            double[] r0 = V(t[0], t[1], t[2]), r1 = V(t[3], t[4], t[5]), r2 = V(t[6], t[7], t[8]);
            double d = Det(t.Take(9).ToArray());
            if (d == 0) throw new ArgumentException("the transform cannot be inverted");
            double[] m = Transpose(Cross(r1, r2).Concat(Cross(r2, r0)).Concat(Cross(r0, r1)).Select(c => c / d).ToArray());
            return m.Concat(Scale(Apply(m, V(t[9], t[10], t[11])), -1)).ToArray();
        }

        public static double[] ApplyT(double[] t, double[] p) { return Add(Apply(t, p), V(t[9], t[10], t[11])); }

        /// <summary>t1 * t2: t2 acts first.</summary>
        public static double[] MulT(double[] t1, double[] t2)
        {
            double[] m1 = t1.Take(9).ToArray();
            return Mul(m1, t2.Take(9).ToArray()).Concat(ApplyT(t1, V(t2[9], t2[10], t2[11]))).ToArray();
        }

        public static double[] Rot(ElementData e) { return e.Props.V("rot") ?? Identity; }

        static bool Curved(ElementData e) { return e.Type == 15 || e.Type == 16; }

        /// <summary>Moves, rotates and scales e and its components by the transform (sizes by its mean scale).</summary>
        public static void Transform(ElementData e, double[] t)
        {
            double[] m = t.Take(9).ToArray();
            double s = Math.Pow(Math.Abs(Det(m)), 1 / 3.0);
            foreach (ElementData x in e.Tree())
            {
                x.Points = x.Points.Select(p => ApplyT(t, p)).ToList();
                if (s == 0) continue;
                x.Props.Set("rot", Mul(m, Rot(x)).Select(c => c / s).ToArray());
                foreach (string k in new[] { "r1", "r2", "height", "width" })
                    if (x.Props.ContainsKey(k)) x.Props.Set(k, x.Props.D(k) * s);
                double[] sc = x.Props.V("scale"), off = x.Props.V("offset");
                if (sc != null) x.Props.Set("scale", Scale(sc, s));
                if (off != null) x.Props.Set("offset", Apply(m, off));
            }
        }

        /// <summary>The polyline of a curve element (empty for one that is no curve).</summary>
        public static List<double[]> Stroke(ElementData e)
        {
            switch (e.Type)
            {
                case 3: case 4: case 11: case 27: case 36:
                    return e.Points.ToList();
                case 6:
                    return e.Points.Count > 0 && Dist(e.Points[0], e.Points.Last()) > 0 ? e.Points.Concat(new[] { e.Points[0] }).ToList() : e.Points.ToList();
                case 12: case 14:
                    var all = new List<double[]>();
                    foreach (ElementData c in e.Children)
                        foreach (double[] p in Stroke(c))
                            if (all.Count == 0 || Dist(all.Last(), p) > 1e-12) all.Add(p);
                    return all;
                case 15: case 16:
                    double r1 = e.Props.D("r1"), r2 = e.Props.D("r2", r1), a0 = e.Props.D("start"), sw = e.Props.D("sweep", 2 * Math.PI);
                    int n = Math.Max(8, (int)Math.Ceiling(Math.Abs(sw) / (Math.PI / 720)));
                    double[] rot = Rot(e);
                    return Enumerable.Range(0, n + 1).Select(i => a0 + sw * i / n)
                                     .Select(a => Add(e.Points[0], Apply(rot, V(r1 * Math.Cos(a), r2 * Math.Sin(a), 0)))).ToList();
            }
            return new List<double[]>();
        }

        public static bool IsCurve(ElementData e) { return new[] { 3, 4, 6, 11, 12, 14, 15, 16, 27, 36 }.Contains(e.Type); }

        /// <summary>The length along the element (a circular arc exactly).</summary>
        public static double Length(ElementData e)
        {
            if (Curved(e) && e.Props.D("r1") == e.Props.D("r2", e.Props.D("r1")))
                return e.Props.D("r1") * Math.Abs(e.Props.D("sweep", 2 * Math.PI));
            return Length(Stroke(e));
        }

        public static double Length(List<double[]> s)
        {
            double l = 0;
            for (int i = 1; i < s.Count; i++) l += Dist(s[i - 1], s[i]);
            return l;
        }

        /// <summary>The point of the polyline nearest to p, its distance along the polyline and the tangent there.</summary>
        public static double[] Project(List<double[]> s, double[] p, out double along, out double[] tangent)
        {
            double[] best = s.Count > 0 ? s[0] : null;
            double bestDist = double.MaxValue, run = 0;
            along = 0;
            tangent = s.Count > 1 ? Unit(Sub(s[1], s[0])) : V(0, 0, 0);
            for (int i = 1; i < s.Count; i++)
            {
                double[] d = Sub(s[i], s[i - 1]);
                double l2 = Dot(d, d), t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, Dot(Sub(p, s[i - 1]), d) / l2));
                double[] q = Add(s[i - 1], Scale(d, t));
                double dist = Dist(p, q);
                if (dist < bestDist - 1e-12) { bestDist = dist; best = q; along = run + t * Math.Sqrt(l2); tangent = Unit(d); }
                run += Math.Sqrt(l2);
            }
            return best;
        }

        /// <summary>The point at a distance along the polyline and the tangent there; null outside the polyline.</summary>
        public static double[] At(List<double[]> s, double along, out double[] tangent)
        {
            tangent = V(0, 0, 0);
            if (along < -1e-9 || s.Count < 2) return null;
            double run = 0;
            for (int i = 1; i < s.Count; i++)
            {
                double l = Dist(s[i - 1], s[i]);
                if (along <= run + l + 1e-9 && l > 0)
                {
                    tangent = Unit(Sub(s[i], s[i - 1]));
                    return Lerp(s[i - 1], s[i], Math.Min(1, Math.Max(0, (along - run) / l)));
                }
                run += l;
            }
            return null;
        }

        /// <summary>The shortest distance between two polylines (a single point counts as a polyline) and its end points.</summary>
        public static double MinDist(List<double[]> a, List<double[]> b, out double[] onA, out double[] onB)
        {
            onA = onB = null;
            double best = double.MaxValue;
            for (int i = 0; i < Math.Max(1, a.Count - 1); i++)
                for (int j = 0; j < Math.Max(1, b.Count - 1); j++)
                {
                    double[] pa, pb;
                    Segments(a[i], a[Math.Min(i + 1, a.Count - 1)], b[j], b[Math.Min(j + 1, b.Count - 1)], out pa, out pb);
                    double d = Dist(pa, pb);
                    if (d < best) { best = d; onA = pa; onB = pb; }
                }
            return best;
        }

        /// <summary>The closest points of the segments p1-q1 and p2-q2.</summary>
        static void Segments(double[] p1, double[] q1, double[] p2, double[] q2, out double[] c1, out double[] c2)
        {
            double[] d1 = Sub(q1, p1), d2 = Sub(q2, p2), r = Sub(p1, p2);
            double a = Dot(d1, d1), e = Dot(d2, d2), f = Dot(d2, r), s, t;
            if (a <= 1e-20 && e <= 1e-20) { c1 = p1; c2 = p2; return; }
            if (a <= 1e-20) { s = 0; t = Clamp(f / e); }
            else
            {
                double c = Dot(d1, r);
                if (e <= 1e-20) { t = 0; s = Clamp(-c / a); }
                else
                {
                    double b = Dot(d1, d2), den = a * e - b * b;
                    s = den > 1e-20 ? Clamp((b * f - c * e) / den) : 0;
                    t = (b * s + f) / e;
                    if (t < 0) { t = 0; s = Clamp(-c / a); }
                    else if (t > 1) { t = 1; s = Clamp((b - c) / a); }
                }
            }
            c1 = Add(p1, Scale(d1, s));
            c2 = Add(p2, Scale(d2, t));
        }

        static double Clamp(double x) { return Math.Max(0, Math.Min(1, x)); }

        /// <summary>The crossings of two polylines as seen through the view rotation (in its XY plane): the points on
        /// each of them, in pairs.</summary>
        public static int Intersect(List<double[]> a, List<double[]> b, double[] view, List<double[]> onA, List<double[]> onB)
        {
            List<double[]> va = a.Select(p => Apply(view, p)).ToList(), vb = b.Select(p => Apply(view, p)).ToList();
            for (int i = 1; i < va.Count; i++)
                for (int j = 1; j < vb.Count; j++)
                {
                    double[] p = va[i - 1], r = Sub(va[i], p), q = vb[j - 1], s = Sub(vb[j], q);
                    double den = r[0] * s[1] - r[1] * s[0];
                    if (Math.Abs(den) < 1e-15) continue;
                    double t = ((q[0] - p[0]) * s[1] - (q[1] - p[1]) * s[0]) / den, u = ((q[0] - p[0]) * r[1] - (q[1] - p[1]) * r[0]) / den;
                    if (t < -1e-12 || t > 1 + 1e-12 || u < -1e-12 || u > 1 + 1e-12) continue;
                    if ((t < 1e-12 && i > 1) || (u < 1e-12 && j > 1)) continue;  // a vertex is the end of the segment before
                    onA.Add(Lerp(a[i - 1], a[i], t));
                    onB.Add(Lerp(b[j - 1], b[j], u));
                }
            return onA.Count;
        }

        /// <summary>The area enclosed by a closed polyline (in its plane).</summary>
        public static double Area(List<double[]> s)
        {
            double[] n = V(0, 0, 0);
            for (int i = 0; i < s.Count; i++) n = Add(n, Cross(s[i], s[(i + 1) % s.Count]));
            return Len(n) / 2;
        }

        public static double Area(ElementData e)
        {
            if (e.Type == 15) return Math.PI * e.Props.D("r1") * e.Props.D("r2", e.Props.D("r1"));
            return Area(Stroke(e));
        }

        /// <summary>The points that span an element: its polyline or points, a text's box, its components'.</summary>
        public static IEnumerable<double[]> Extent(ElementData e)
        {
            IEnumerable<double[]> pts = IsCurve(e) ? Stroke(e) : e.Points;
            if ((e.Type == 17 || e.Type == 37) && e.Points.Count > 0)
            {
                double[] r = Rot(e), o = e.Points[0];
                double w = e.Props.D("width", 1) * Math.Max(1, (e.Text ?? e.Props.Get("value", "")).Length), h = e.Props.D("height", 1);
                pts = pts.Concat(new[] { V(w, 0, 0), V(w, h, 0), V(0, h, 0) }.Select(p => Add(o, Apply(r, p))));
            }
            return pts.Concat(e.Children.SelectMany(Extent));
        }

        /// <summary>The range box (low, high) of the element; both null if it has no points.</summary>
        public static double[][] Range(ElementData e)
        {
            List<double[]> pts = Extent(e).ToList();
            if (pts.Count == 0) return new double[2][];
            return new[] { V(pts.Min(p => p[0]), pts.Min(p => p[1]), pts.Min(p => p[2])), V(pts.Max(p => p[0]), pts.Max(p => p[1]), pts.Max(p => p[2])) };
        }

        /// <summary>The circle through three points: centre, rotation (x axis to a, z normal) and sweep from a over b
        /// to c; false if they lie on a line.</summary>
        public static bool Circle(double[] a, double[] b, double[] c, out double[] centre, out double[] rot, out double radius, out double sweep)
        {
            double[] ab = Sub(b, a), ac = Sub(c, a), n = Cross(ab, ac);
            double n2 = Dot(n, n);
            centre = rot = null; radius = sweep = 0;
            if (n2 < 1e-18 * Math.Max(1, Dot(ab, ab) * Dot(ac, ac))) return false;
            centre = Add(a, Scale(Add(Scale(Cross(n, ab), Dot(ac, ac)), Scale(Cross(ac, n), Dot(ab, ab))), 0.5 / n2));
            radius = Dist(centre, a);
            double[] x = Unit(Sub(a, centre)), z = Unit(n), y = Cross(z, x);
            rot = new[] { x[0], y[0], z[0], x[1], y[1], z[1], x[2], y[2], z[2] };
            double[] lc = Apply(Transpose(rot), Sub(c, centre));
            sweep = Math.Atan2(lc[1], lc[0]);
            if (sweep <= 0) sweep += 2 * Math.PI;
            return true;
        }
    }
}
