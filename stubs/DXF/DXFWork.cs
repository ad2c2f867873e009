// Stand-in for Garretor.DXFParser, the DXF reader behind CAD import: reads LINE, ARC, CIRCLE,
// LWPOLYLINE/POLYLINE (with bulges) and SPLINE from an ASCII DXF and joins them into contours.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using netDxf;

namespace Garretor.DXFParser
{
    /// <summary>
    /// One drawn piece. points: LINE start, end; ARC start, middle, end; CIRCLE its quarter points,
    /// starting and ending at angle 0; POLYLINE its vertices; SPLINE points sampled along it.
    /// </summary>
    public class DXFEntity
    {
        public DXFWork.Type type;
        public List<Vector3> points = new List<Vector3>();
        public Vector3 center;
        public AciColor color;

        internal Vector3 Start => points[0];
        internal Vector3 End => points[points.Count - 1];
    }

    /// <summary>A contour: entities joined head to tail. IsClose when the last end meets the first start.</summary>
    public class DXFEntityArea
    {
        public List<DXFEntity> Entities = new List<DXFEntity>();
        public bool IsClose;
    }

    public static class DXFWork
    {
        public enum Type
        {
            LINE,
            CIRCLE,
            ARC,
            SPLINE,
            POLYLINE
        }

        /// <summary>Where each contour starts and from which corner contours are ordered.</summary>
        public enum StartingPositin
        {
            LeftUP
        }

        /// <summary>
        /// Reads the file's entities into contours. Tolerance: how close two ends must be to join
        /// (0 takes 0.001). Spacing: distance between the points sampled along a spline (0 takes 16
        /// points per control point). Entities of different colours are not joined.
        /// </summary>
        public static void GetDxfEntities(string FileName, ref List<DXFEntityArea> Entities, double Tolerance, double Spacing, StartingPositin Start)
        {
            if (Entities == null)
            {
                Entities = new List<DXFEntityArea>();
            }
            double tol = Tolerance > 0.0 ? Tolerance : 0.001;
            List<DXFEntity> items = Read(File.ReadAllLines(FileName), Spacing);
            List<DXFEntityArea> areas = Join(items, tol);
            Order(areas, tol);
            Entities.AddRange(areas);
        }

        #region 读取
        private class Pairs
        {
            public readonly List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();

            public string Name => Items.Count > 0 ? Items[0].Value : "";

            public double Get(int code, double def = 0.0)
            {
                foreach (var item in Items)
                {
                    if (item.Key == code)
                    {
                        return Num(item.Value);
                    }
                }
                return def;
            }

            public List<double> All(int code) => Items.Where(a => a.Key == code).Select(a => Num(a.Value)).ToList();
        }

        private static double Num(string s) => double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

        /// <summary>Splits the ENTITIES section into one group list per entity.</summary>
        private static List<Pairs> Groups(string[] lines)
        {
            var list = new List<Pairs>();
            bool inEntities = false;
            Pairs cur = null;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                string value = lines[i + 1].Trim();
                if (code == 2 && cur != null && cur.Name == "SECTION")
                {
                    inEntities = value == "ENTITIES";
                    cur = null;
                    continue;
                }
                if (code == 0)
                {
                    if (value == "ENDSEC")
                    {
                        inEntities = false;
                    }
                    cur = new Pairs();
                    if (inEntities)
                    {
                        list.Add(cur);
                    }
                }
                cur?.Items.Add(new KeyValuePair<int, string>(code, value));
            }
            return list;
        }

        private static List<DXFEntity> Read(string[] lines, double spacing)
        {
            var result = new List<DXFEntity>();
            List<Pairs> groups = Groups(lines);
            for (int i = 0; i < groups.Count; i++)
            {
                Pairs g = groups[i];
                var color = new AciColor((short)g.Get(62, 256));
                // 拉伸方向 Z 为负时（镜像图元）对象坐标系的 X、Z 取反
                double m = g.Get(230, 1.0) < 0 ? -1.0 : 1.0;
                switch (g.Name)
                {
                    case "LINE":
                        result.Add(Line(new Vector3(g.Get(10), g.Get(20), g.Get(30)), new Vector3(g.Get(11), g.Get(21), g.Get(31)), color));
                        break;
                    case "ARC":
                    case "CIRCLE":
                    {
                        var c = new Vector3(m * g.Get(10), g.Get(20), m * g.Get(30));
                        double r = g.Get(40);
                        if (g.Name == "CIRCLE")
                        {
                            var e = new DXFEntity { type = Type.CIRCLE, center = c, color = color };
                            for (int k = 0; k <= 4; k++)
                            {
                                e.points.Add(Polar(c, r, k * Math.PI / 2.0));
                            }
                            result.Add(e);
                            break;
                        }
                        double a0 = g.Get(50) * Math.PI / 180.0;
                        double a1 = g.Get(51) * Math.PI / 180.0;
                        if (m < 0)
                        {
                            // 镜像后逆时针变为顺时针
                            double t = Math.PI - a1;
                            a1 = Math.PI - a0;
                            a0 = t;
                        }
                        while (a1 <= a0)
                        {
                            a1 += 2.0 * Math.PI;
                        }
                        result.Add(Arc(c, r, a0, a1, color));
                        break;
                    }
                    case "LWPOLYLINE":
                    {
                        List<double> xs = g.All(10), ys = g.All(20);
                        var bulges = new double[xs.Count];
                        int v = -1;
                        foreach (var item in g.Items)
                        {
                            if (item.Key == 10) v++;
                            else if (item.Key == 42 && v >= 0) bulges[v] = Num(item.Value);
                        }
                        double z = g.Get(38);
                        var pts = xs.Select((x, k) => new Vector3(m * x, ys[k], m * z)).ToList();
                        if (m < 0)
                        {
                            bulges = bulges.Select(b => -b).ToArray();
                        }
                        Polyline(result, pts, bulges, ((int)g.Get(70) & 1) != 0, color);
                        break;
                    }
                    case "POLYLINE":
                    {
                        var pts = new List<Vector3>();
                        var bulges = new List<double>();
                        while (i + 1 < groups.Count && groups[i + 1].Name == "VERTEX")
                        {
                            i++;
                            pts.Add(new Vector3(m * groups[i].Get(10), groups[i].Get(20), m * groups[i].Get(30)));
                            bulges.Add(m * groups[i].Get(42));
                        }
                        Polyline(result, pts, bulges.ToArray(), ((int)g.Get(70) & 1) != 0, color);
                        break;
                    }
                    case "SPLINE":
                        Spline(result, g, spacing, color);
                        break;
                }
            }
            return result;
        }

        private static Vector3 Polar(Vector3 c, double r, double a) => new Vector3(c.X + r * Math.Cos(a), c.Y + r * Math.Sin(a), c.Z);

        private static DXFEntity Line(Vector3 p0, Vector3 p1, AciColor color)
        {
            var e = new DXFEntity { type = Type.LINE, color = color };
            e.points.Add(p0);
            e.points.Add(p1);
            e.center = new Vector3((p0.X + p1.X) / 2.0, (p0.Y + p1.Y) / 2.0, (p0.Z + p1.Z) / 2.0);
            return e;
        }

        /// <summary>Arc from angle a0 counter-clockwise to a1 (radians, a1 > a0).</summary>
        private static DXFEntity Arc(Vector3 c, double r, double a0, double a1, AciColor color)
        {
            var e = new DXFEntity { type = Type.ARC, center = c, color = color };
            e.points.Add(Polar(c, r, a0));
            e.points.Add(Polar(c, r, (a0 + a1) / 2.0));
            e.points.Add(Polar(c, r, a1));
            return e;
        }

        /// <summary>
        /// Straight runs of a polyline become POLYLINE entities; each segment with a bulge (the tangent
        /// of a quarter of its included angle, positive counter-clockwise) becomes an ARC.
        /// </summary>
        private static void Polyline(List<DXFEntity> result, List<Vector3> pts, double[] bulges, bool closed, AciColor color)
        {
            if (pts.Count < 2)
            {
                return;
            }
            int segments = closed ? pts.Count : pts.Count - 1;
            DXFEntity run = null;
            for (int k = 0; k < segments; k++)
            {
                Vector3 p0 = pts[k], p1 = pts[(k + 1) % pts.Count];
                double b = k < bulges.Length ? bulges[k] : 0.0;
                if (Math.Abs(b) < 1e-12)
                {
                    if (run == null)
                    {
                        run = new DXFEntity { type = Type.POLYLINE, color = color };
                        run.points.Add(p0);
                        result.Add(run);
                    }
                    run.points.Add(p1);
                    continue;
                }
                if (run != null)
                {
                    Center(run);
                    run = null;
                }
                double dx = p1.X - p0.X, dy = p1.Y - p0.Y;
                double chord = Math.Sqrt(dx * dx + dy * dy);
                double r = chord * (1.0 + b * b) / (4.0 * Math.Abs(b));
                double s = b * chord / 2.0;
                // 弦中点沿右法线偏移 s 为圆弧中点，再退回半径为圆心
                double mx = (p0.X + p1.X) / 2.0 + s * dy / chord, my = (p0.Y + p1.Y) / 2.0 - s * dx / chord;
                double sign = Math.Sign(b);
                var c = new Vector3(mx - r * sign * dy / chord, my + r * sign * dx / chord, p0.Z);
                var e = new DXFEntity { type = Type.ARC, center = c, color = color };
                e.points.Add(p0);
                e.points.Add(new Vector3(mx, my, (p0.Z + p1.Z) / 2.0));
                e.points.Add(p1);
                result.Add(e);
            }
            if (run != null)
            {
                Center(run);
            }
        }

        private static void Center(DXFEntity e)
        {
            e.center = new Vector3(e.points.Average(a => a.X), e.points.Average(a => a.Y), e.points.Average(a => a.Z));
        }

        /// <summary>Samples a (rational) B-spline from its control points and knots; fit points when it has none.</summary>
        private static void Spline(List<DXFEntity> result, Pairs g, double spacing, AciColor color)
        {
            int degree = (int)g.Get(71, 3);
            List<double> knots = g.All(40), weights = g.All(41);
            List<double> xs = g.All(10), ys = g.All(20), zs = g.All(30);
            var e = new DXFEntity { type = Type.SPLINE, color = color };
            if (xs.Count == 0 || knots.Count != xs.Count + degree + 1)
            {
                List<double> fx = g.All(11), fy = g.All(21), fz = g.All(31);
                for (int k = 0; k < fx.Count; k++)
                {
                    e.points.Add(new Vector3(fx[k], fy[k], k < fz.Count ? fz[k] : 0.0));
                }
            }
            else
            {
                var ctrl = xs.Select((x, k) => new Vector3(x, ys[k], k < zs.Count ? zs[k] : 0.0)).ToList();
                double len = 0.0;
                for (int k = 1; k < ctrl.Count; k++)
                {
                    len += Distance(ctrl[k - 1], ctrl[k]);
                }
                int n = spacing > 0.0 ? (int)Math.Ceiling(len / spacing) : 16 * ctrl.Count;
                n = Math.Max(8, Math.Min(n, 5000));
                double u0 = knots[degree], u1 = knots[ctrl.Count];
                for (int k = 0; k <= n; k++)
                {
                    e.points.Add(DeBoor(degree, knots, ctrl, weights, u0 + (u1 - u0) * k / n));
                }
            }
            if (e.points.Count < 2)
            {
                return;
            }
            Center(e);
            result.Add(e);
        }

        private static Vector3 DeBoor(int p, List<double> t, List<Vector3> ctrl, List<double> w, double u)
        {
            int s = p;
            while (s < ctrl.Count - 1 && u >= t[s + 1])
            {
                s++;
            }
            var d = new double[p + 1, 4];
            for (int j = 0; j <= p; j++)
            {
                Vector3 c = ctrl[j + s - p];
                double wj = j + s - p < w.Count ? w[j + s - p] : 1.0;
                d[j, 0] = c.X * wj;
                d[j, 1] = c.Y * wj;
                d[j, 2] = c.Z * wj;
                d[j, 3] = wj;
            }
            for (int r = 1; r <= p; r++)
            {
                for (int j = p; j >= r; j--)
                {
                    double den = t[j + 1 + s - r] - t[j + s - p];
                    double a = den == 0.0 ? 0.0 : (u - t[j + s - p]) / den;
                    for (int k = 0; k < 4; k++)
                    {
                        d[j, k] = (1.0 - a) * d[j - 1, k] + a * d[j, k];
                    }
                }
            }
            return new Vector3(d[p, 0] / d[p, 3], d[p, 1] / d[p, 3], d[p, 2] / d[p, 3]);
        }
        #endregion

        #region 连接与排序
        private static double Distance(Vector3 a, Vector3 b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));

        private static void Reverse(DXFEntity e) => e.points.Reverse();

        /// <summary>Joins entities of one colour head to tail; a circle stands alone as a closed contour.</summary>
        private static List<DXFEntityArea> Join(List<DXFEntity> items, double tol)
        {
            var areas = new List<DXFEntityArea>();
            var unused = new List<DXFEntity>(items);
            while (unused.Count > 0)
            {
                DXFEntity first = unused[0];
                unused.RemoveAt(0);
                var area = new DXFEntityArea();
                area.Entities.Add(first);
                areas.Add(area);
                if (first.type == Type.CIRCLE)
                {
                    area.IsClose = true;
                    continue;
                }
                bool found = true;
                while (found)
                {
                    found = false;
                    Vector3 head = area.Entities[0].Start, tail = area.Entities[area.Entities.Count - 1].End;
                    if (area.Entities.Count > 0 && Distance(head, tail) <= tol && (area.Entities.Count > 1 || first.points.Count > 2))
                    {
                        break;
                    }
                    foreach (DXFEntity e in unused)
                    {
                        if (e.type == Type.CIRCLE || e.color.Index != first.color.Index)
                        {
                            continue;
                        }
                        if (Distance(e.Start, tail) <= tol || Distance(e.End, tail) <= tol)
                        {
                            if (Distance(e.Start, tail) > tol) Reverse(e);
                            area.Entities.Add(e);
                        }
                        else if (Distance(e.End, head) <= tol || Distance(e.Start, head) <= tol)
                        {
                            if (Distance(e.End, head) > tol) Reverse(e);
                            area.Entities.Insert(0, e);
                        }
                        else
                        {
                            continue;
                        }
                        unused.Remove(e);
                        found = true;
                        break;
                    }
                }
                area.IsClose = Distance(area.Entities[0].Start, area.Entities[area.Entities.Count - 1].End) <= tol;
            }
            return areas;
        }

        /// <summary>
        /// LeftUP: a closed contour starts at its entity nearest its own upper-left corner, and the
        /// contours are ordered by the distance of their start from the drawing's upper-left corner.
        /// </summary>
        private static void Order(List<DXFEntityArea> areas, double tol)
        {
            if (areas.Count == 0)
            {
                return;
            }
            foreach (DXFEntityArea area in areas.Where(a => a.IsClose && a.Entities.Count > 1))
            {
                var corner = new Vector3(area.Entities.SelectMany(a => a.points).Min(a => a.X), area.Entities.SelectMany(a => a.points).Max(a => a.Y), 0.0);
                int best = 0;
                for (int k = 1; k < area.Entities.Count; k++)
                {
                    if (Distance2D(area.Entities[k].Start, corner) < Distance2D(area.Entities[best].Start, corner) - tol)
                    {
                        best = k;
                    }
                }
                List<DXFEntity> rotated = area.Entities.Skip(best).Concat(area.Entities.Take(best)).ToList();
                area.Entities.Clear();
                area.Entities.AddRange(rotated);
            }
            var all = areas.SelectMany(a => a.Entities).SelectMany(a => a.points).ToList();
            var origin = new Vector3(all.Min(a => a.X), all.Max(a => a.Y), 0.0);
            List<DXFEntityArea> sorted = areas.OrderBy(a => Distance2D(a.Entities[0].Start, origin)).ToList();
            areas.Clear();
            areas.AddRange(sorted);
        }

        private static double Distance2D(Vector3 a, Vector3 b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        #endregion
    }
}
