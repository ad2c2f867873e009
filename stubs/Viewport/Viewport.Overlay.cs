// Stand-in for PLC.Viewport.Overlay, the 3D view library's drawable contours (points, lines, curves,
// polylines, loaded models, boxes) and overlay groups. They keep their points, colours and lengths; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Media.Media3D;
using Garretor.Motion.TrajectoryPlannings;
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Main;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace PLC.Viewport.Overlay
{
    public enum PointFigure { Cross }

    /// <summary>Common state of a contour: colours, the program step it shows, selection and edit flags.</summary>
    public abstract class Contour3D : GroupModel3D
    {
        public Color FillColor { get; set; } = Colors.DeepSkyBlue;
        public Color BaseColor { get; set; } = Colors.DeepSkyBlue;
        /// <summary>Index of the program step shown; negative for none.</summary>
        public int MainIndex { get; set; } = -1;
        public int SubIndex { get; set; } = -1;
        public int Index { get; set; } = -1;
        public bool IsSelected { get; set; }
        public bool IsShowPoint { get; set; }
        public bool IsDrag { get; set; }
        public bool IsRoi { get; set; }
        public bool ShowDirArrow { get; set; }
        public bool ShowDirArrowY { get; set; }
        public bool ShowDirArrowZ { get; set; }

        /// <summary>
        /// Colour changes along the contour as it was added: up to ColorStops[i] (a distance from
        /// the start) it has StopColors[i], after the last stop FillColor.
        /// </summary>
        public double[] ColorStops { get; set; }
        public Color[] StopColors { get; set; }

        internal void Paint(Color color, double[] stops, Color[] colors)
        {
            FillColor = BaseColor = color;
            ColorStops = stops;
            StopColors = colors;
        }

        internal static double Distance(TransformPoint a, TransformPoint b) => (a - b).Length;
    }

    public class PointContour3D : Contour3D
    {
        public PointContour3D() { Children.Add(MovePoint); }
        public PointContour3D(double x, double y, double z, double a = 0, double b = 0, double c = 0) : this() { Point.UpdataPosition(x, y, z, a, b, c); }

        public TransformPoint Point { get; } = new TransformPoint();
        /// <summary>The marker model; its Instances repeat it (array cells, sub calls).</summary>
        public GeometryModel3D MovePoint { get; } = new GeometryModel3D();
        public PointFigure Figure { get; set; }
    }

    /// <summary>The drawn line of a LineContour3D; the extensions lengthen it before its start and past its end.</summary>
    public class LineModel3D : LineGeometryModel3D
    {
        public double StartExtend { get; set; }
        public double EndExtend { get; set; }
    }

    public class LineContour3D : Contour3D
    {
        public LineContour3D()
        {
            Children.Add(Line);
            Children.Add(Start);
            Children.Add(End);
        }

        public PointContour3D Start { get; } = new PointContour3D { Index = 0 };
        public PointContour3D End { get; } = new PointContour3D { Index = 1 };
        public LineModel3D Line { get; } = new LineModel3D();
        public bool EnableStartMove { get; set; }

        public double Length => Distance(Start.Point, End.Point);
    }

    public class PolylineContour3D : Contour3D
    {
        public PolylineContour3D() { Children.Add(GeometryModel); }

        public List<PointContour3D> Points { get; } = new List<PointContour3D>();
        public LineGeometryModel3D GeometryModel { get; } = new LineGeometryModel3D();

        public double Length
        {
            get
            {
                double length = 0;
                for (int i = 1; i < Points.Count; i++)
                    length += Distance(Points[i - 1].Point, Points[i].Point);
                return length;
            }
        }
    }

    /// <summary>
    /// A curve through its points. Arc_Cen: start, centre, end, going round Dir (an Arc_Dir, first member
    /// clockwise) NumOfTurns more full turns. Circular: the whole circle through the first three points.
    /// Otherwise an arc through three points, or the chords through more.
    /// </summary>
    public class CurveContour3D : Contour3D
    {
        private double length;

        public CurveContour3D() { Children.Add(GeometryModel); }

        public List<PointContour3D> Points { get; } = new List<PointContour3D>();
        public LineGeometryModel3D GeometryModel { get; } = new LineGeometryModel3D();
        public TrajectoryPlanning.PathIntplCurveType Mode { get; set; } = TrajectoryPlanning.PathIntplCurveType.JsCurve;
        public Enum Dir { get; set; }
        public int NumOfTurns { get; set; }

        public double Length => length;

        public void Update(bool IsInterpolation = false) { Calculate(); }

        /// <summary>Works out the curve from its points; false when they give none.</summary>
        public bool Calculate()
        {
            length = 0;
            if (Points.Count < 2)
                return false;
            Point3D[] p = Points.Select(x => new Point3D(x.Point.X, x.Point.Y, x.Point.Z)).ToArray();
            if (Mode == TrajectoryPlanning.PathIntplCurveType.Arc_Cen)
            {
                if (p.Length < 3)
                    return false;
                Vector3D r0 = p[0] - p[1], r1 = p[2] - p[1];
                double radius = Math.Sqrt(r0.X * r0.X + r0.Y * r0.Y);
                if (radius == 0)
                    return false;
                // Counter-clockwise angle from the start radius to the end radius in XY, 0..2π.
                double angle = Math.Atan2(r1.Y, r1.X) - Math.Atan2(r0.Y, r0.X);
                if (angle < 0) angle += 2 * Math.PI;
                bool clockwise = Dir == null || Convert.ToInt32(Dir) == 0;
                if (clockwise) angle = angle == 0 ? 0 : 2 * Math.PI - angle;
                if (angle == 0) angle = 2 * Math.PI;
                angle += 2 * Math.PI * NumOfTurns;
                double arc = radius * angle, rise = p[2].Z - p[0].Z;
                length = Math.Sqrt(arc * arc + rise * rise);
                return true;
            }
            if (p.Length >= 3 && (Mode == TrajectoryPlanning.PathIntplCurveType.Circular || p.Length == 3))
            {
                if (!Circumcircle(p[0], p[1], p[2], out Point3D centre, out double radius))
                    return false;
                if (Mode == TrajectoryPlanning.PathIntplCurveType.Circular)
                {
                    length = 2 * Math.PI * radius;
                    return true;
                }
                double a1 = Vector3D.AngleBetween(p[0] - centre, p[1] - centre), a2 = Vector3D.AngleBetween(p[1] - centre, p[2] - centre);
                length = radius * (a1 + a2) * Math.PI / 180.0;
                return true;
            }
            for (int i = 1; i < p.Length; i++)
                length += (p[i] - p[i - 1]).Length;
            return length > 0;
        }

        /// <summary>Centre and radius of the circle through three points; false when they are in one line.</summary>
        private static bool Circumcircle(Point3D a, Point3D b, Point3D c, out Point3D centre, out double radius)
        {
            Vector3D ab = b - a, ac = c - a, n = Vector3D.CrossProduct(ab, ac);
            double n2 = n.LengthSquared;
            if (n2 < 1e-18)
            {
                centre = a;
                radius = 0;
                return false;
            }
            Vector3D toCentre = (Vector3D.CrossProduct(n, ab) * ac.LengthSquared + Vector3D.CrossProduct(ac, n) * ab.LengthSquared) / (2 * n2);
            centre = a + toCentre;
            radius = toCentre.Length;
            return true;
        }
    }

    /// <summary>A box of the given size centred on a point (nothing reads its place or size back).</summary>
    public class BoxContour3D : Contour3D
    {
        public BoxContour3D(SharpDX.Vector3 center, float sizeX, float sizeY, float sizeZ) { }
    }

    /// <summary>
    /// A model loaded from a file: the vertices and triangles of a Wavefront OBJ ("v" and "f" lines) or
    /// an ASCII STL ("vertex" lines). Center places it.
    /// </summary>
    public class ModelContour3D : Contour3D
    {
        public ModelContour3D(string path, Material material)
        {
            var mesh = new MeshGeometry3D();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length >= 4 && (f[0] == "v" || f[0] == "vertex"))
                {
                    mesh.Positions.Add(new SharpDX.Vector3(Num(f[1]), Num(f[2]), Num(f[3])));
                    if (f[0] == "vertex")
                        mesh.Indices.Add(mesh.Positions.Count - 1);
                }
                else if (f.Length >= 4 && f[0] == "f")
                {
                    int[] face = f.Skip(1).Select(s => int.Parse(s.Split('/')[0], CultureInfo.InvariantCulture) - 1).ToArray();
                    for (int i = 2; i < face.Length; i++)
                        mesh.Indices.AddRange(new[] { face[0], face[i - 1], face[i] });
                }
            }
            GeometryModel.Geometry = mesh;
            Material = material;
            Children.Add(GeometryModel);
        }

        private static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public MeshGeometryModel3D GeometryModel { get; } = new MeshGeometryModel3D();
        public Material Material { get => GeometryModel.Material; set => GeometryModel.Material = value; }
        public TransformPoint Center { get; } = new TransformPoint();

        /// <summary>Writes the triangles, placed by Center, as an ASCII STL file.</summary>
        public bool ToStlFile(string path)
        {
            try
            {
                Matrix3D place = Center.Transform.Value;
                var p = GeometryModel.Geometry.Positions.Select(v => place.Transform(new Point3D(v.X, v.Y, v.Z))).ToList();
                var idx = GeometryModel.Geometry.Indices;
                using (var w = new StreamWriter(path))
                {
                    w.WriteLine("solid model");
                    for (int i = 0; i + 2 < idx.Count; i += 3)
                    {
                        Vector3D n = Vector3D.CrossProduct(p[idx[i + 1]] - p[idx[i]], p[idx[i + 2]] - p[idx[i]]);
                        if (n.LengthSquared > 0) n.Normalize();
                        w.WriteLine(string.Format(CultureInfo.InvariantCulture, "facet normal {0} {1} {2}\nouter loop", n.X, n.Y, n.Z));
                        for (int k = 0; k < 3; k++)
                            w.WriteLine(string.Format(CultureInfo.InvariantCulture, "vertex {0} {1} {2}", p[idx[i + k]].X, p[idx[i + k]].Y, p[idx[i + k]].Z));
                        w.WriteLine("endloop\nendfacet");
                    }
                    w.WriteLine("endsolid model");
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>A named group the code draws contours into; each Add* keeps the contour with its colours.</summary>
    public class Overlay3D : GroupModel3D
    {
        public Overlay3D(string name) { Name = name; }

        public TransformPoint Center { get; } = new TransformPoint();
        public int MainIndex { get; set; } = -1;
        public int Count => Children.Count;
        public Element3D this[int index] => Children[index];

        public void Clear() => Children.Clear();
        public void Add(Element3D element) => Children.Add(element);
        public bool Remove(Element3D element) => Children.Remove(element);
        public bool Contains(Element3D element) => Children.Contains(element);

        public void AddPoint(PointContour3D point, Color? color = null)
        {
            if (color.HasValue)
                point.Paint(color.Value, null, null);
            Add(point);
        }

        public void AddLine(LineContour3D line, Color color, double[] stops = null, Color[] colors = null)
        {
            line.Paint(color, stops, colors);
            Add(line);
        }

        public void AddCurve(CurveContour3D curve, Color color, double[] stops = null, Color[] colors = null)
        {
            curve.Calculate();
            Number(curve.Points);
            curve.Paint(color, stops, colors);
            Add(curve);
        }

        public void AddPolyline(PolylineContour3D polyline, Color color, double[] stops = null, Color[] colors = null, double[] values = null)
        {
            Number(polyline.Points);
            polyline.Paint(color, stops, colors);
            Add(polyline);
        }

        /// <summary>A contour's points know their place in it (the start point is 0).</summary>
        private static void Number(List<PointContour3D> points)
        {
            for (int i = 0; i < points.Count; i++)
                points[i].Index = i;
        }

        public void AddModel(ModelContour3D model) => Add(model);
        public void AddOverlay(Overlay3D overlay) => Add(overlay);
    }
}
