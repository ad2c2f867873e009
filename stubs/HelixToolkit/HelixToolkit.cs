// Stand-in for HelixToolkit.Wpf / HelixToolkit.Wpf.SharpDX (the WPF 3D scene library, not runnable under Mono):
// scene elements, geometry builders and the viewport keep what the code puts in them and draw nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using SharpDX;
using MediaColor = System.Windows.Media.Color;

namespace HelixToolkit.Wpf
{
    public static class Point3DExtensions
    {
        public static double DistanceTo(this Point3D p1, Point3D p2) => (p2 - p1).Length;
    }
}

namespace HelixToolkit.Wpf.SharpDX
{
    public class Vector3Collection : List<Vector3>
    {
        public Vector3Collection() { }
        public Vector3Collection(IEnumerable<Vector3> items) : base(items) { }
    }

    public class IntCollection : List<int>
    {
        public IntCollection() { }
        public IntCollection(IEnumerable<int> items) : base(items) { }
    }

    public class Color4Collection : List<Color4>
    {
        public Color4Collection() { }
        public Color4Collection(int capacity) : base(capacity) { }
    }

    /// <summary>Vertices, indices and per-vertex colours of a scene geometry.</summary>
    public abstract class Geometry3D
    {
        public Vector3Collection Positions { get; set; } = new Vector3Collection();
        public IntCollection Indices { get; set; } = new IntCollection();
        public Color4Collection Colors { get; set; }
    }

    /// <summary>Line segments: each pair of indices is one segment.</summary>
    public class LineGeometry3D : Geometry3D
    {
    }

    /// <summary>Triangles: each three indices are one triangle.</summary>
    public class MeshGeometry3D : Geometry3D
    {
    }

    public enum BillboardHorizontalAlignment { Right }
    public enum BillboardVerticalAlignment { Center }

    public class TextInfo
    {
        public TextInfo() { }
        public TextInfo(string text, Vector3 origin) { Text = text; Origin = origin; }
        public string Text { get; set; }
        public Vector3 Origin { get; set; }
        public Color4 Foreground { get; set; } = new Color4(0, 0, 0, 1);
        public Color4 Background { get; set; } = new Color4(0, 0, 0, 0);
        public float Scale { get; set; } = 1f;
        public float Angle { get; set; }
        public BillboardHorizontalAlignment HorizontalAlignment { get; set; }
        public BillboardVerticalAlignment VerticalAlignment { get; set; }
    }

    /// <summary>Several text labels.</summary>
    public class BillboardText3D : Geometry3D
    {
        public IList<TextInfo> TextInfo { get; } = new List<TextInfo>();
    }

    /// <summary>One text label.</summary>
    public class BillboardSingleText3D : Geometry3D
    {
        public TextInfo TextInfo { get; set; }
        public Color4 FontColor { get; set; } = new Color4(0, 0, 0, 1);
        public Color4 BackgroundColor { get; set; }
        public int FontSize { get; set; } = 12;
        public FontStyle FontStyle { get; set; }
        public Thickness Padding { get; set; }
    }

    public abstract class Material
    {
        public string Name { get; set; }
    }

    public class DiffuseMaterial : Material
    {
    }

    /// <summary>The named diffuse materials that the display settings offer.</summary>
    public static class DiffuseMaterials
    {
        private static DiffuseMaterial Of(string name) => new DiffuseMaterial { Name = name };
        public static readonly DiffuseMaterial Silver = Of(nameof(Silver));
        public static readonly DiffuseMaterial Gray = Of(nameof(Gray));
        public static readonly DiffuseMaterial White = Of(nameof(White));
        public static readonly DiffuseMaterial Red = Of(nameof(Red));
        public static readonly DiffuseMaterial Green = Of(nameof(Green));
        public static readonly DiffuseMaterial Blue = Of(nameof(Blue));
        public static readonly DiffuseMaterial Yellow = Of(nameof(Yellow));
        public static readonly DiffuseMaterial Orange = Of(nameof(Orange));

        public static IEnumerable<DiffuseMaterial> Materials => new[] { Silver, Gray, White, Red, Green, Blue, Yellow, Orange };

        /// <summary>The material of that name; Silver for an unknown name.</summary>
        public static DiffuseMaterial GetMaterial(string name) => Materials.FirstOrDefault(m => m.Name == name) ?? Silver;
    }

    /// <summary>A scene element. It keeps its state; nothing is rendered.</summary>
    public abstract class Element3D : FrameworkElement, IDisposable
    {
        /// <summary>
        /// Does nothing, as there are no render resources here; HelixToolkit's Element3D releases
        /// its render resources on Dispose.
        /// </summary>
        public virtual void Dispose() { }
    }

    public class ObservableElement3DCollection : ObservableCollection<Element3D>
    {
    }

    public class GroupElement3D : Element3D
    {
        public ObservableElement3DCollection Children { get; } = new ObservableElement3DCollection();
    }

    public class GroupModel3D : GroupElement3D
    {
    }

    public class GeometryModel3D : Element3D
    {
        public Geometry3D Geometry { get; set; }
        /// <summary>One placement per drawn copy; null draws the geometry once.</summary>
        public IList<Matrix> Instances { get; set; }
        public string PostEffects { get; set; }
    }

    public class MeshGeometryModel3D : GeometryModel3D
    {
        public Material Material { get; set; }
    }

    public class LineGeometryModel3D : GeometryModel3D
    {
        public MediaColor Color { get; set; }
    }

    public class BillboardTextModel3D : GeometryModel3D
    {
    }

    public class LineBuilder
    {
        private readonly Vector3Collection positions = new Vector3Collection();
        private readonly IntCollection indices = new IntCollection();

        public void AddLine(Vector3 p0, Vector3 p1)
        {
            indices.Add(positions.Count);
            positions.Add(p0);
            indices.Add(positions.Count);
            positions.Add(p1);
        }

        public LineGeometry3D ToLineGeometry3D(bool unshareVertices = false) =>
            new LineGeometry3D { Positions = new Vector3Collection(positions), Indices = new IntCollection(indices) };
    }

    public class MeshBuilder
    {
        private readonly Vector3Collection positions = new Vector3Collection();
        private readonly IntCollection indices = new IntCollection();

        /// <summary>
        /// The three flags are ignored and the mesh gets no normals or texture coordinates, whereas
        /// HelixToolkit's MeshBuilder generates normals and texture coordinates when those flags
        /// are true.
        /// </summary>
        public MeshBuilder(bool generateNormals = true, bool generateTexCoords = true, bool tangentSpace = false) { }

        /// <summary>A closed cylinder from p1 to p2 (sides and, when asked, the two caps), thetaDiv sides round.</summary>
        public void AddCylinder(Vector3 p1, Vector3 p2, double radius, int thetaDiv, bool cap1 = true, bool cap2 = true)
        {
            Vector3 axis = p2 - p1;
            axis.Normalize();
            Vector3 u = Vector3.Cross(axis, Math.Abs(axis.Z) < 0.9f ? Vector3.UnitZ : Vector3.UnitX);
            u.Normalize();
            Vector3 v = Vector3.Cross(axis, u);
            int start = positions.Count;
            for (int i = 0; i < thetaDiv; i++)
            {
                double t = 2 * Math.PI * i / thetaDiv;
                Vector3 r = (u * (float)Math.Cos(t) + v * (float)Math.Sin(t)) * (float)radius;
                positions.Add(p1 + r);
                positions.Add(p2 + r);
            }
            for (int i = 0; i < thetaDiv; i++)
            {
                int a = start + 2 * i, b = start + 2 * ((i + 1) % thetaDiv);
                indices.AddRange(new[] { a, b, a + 1, a + 1, b, b + 1 });
            }
            if (cap1) AddCap(p1, start, thetaDiv, true);
            if (cap2) AddCap(p2, start + 1, thetaDiv, false);
        }

        private void AddCap(Vector3 centre, int first, int thetaDiv, bool reverse)
        {
            int c = positions.Count;
            positions.Add(centre);
            for (int i = 0; i < thetaDiv; i++)
            {
                int a = first + 2 * i, b = first + 2 * ((i + 1) % thetaDiv);
                indices.AddRange(reverse ? new[] { c, b, a } : new[] { c, a, b });
            }
        }

        public MeshGeometry3D ToMesh() => new MeshGeometry3D { Positions = new Vector3Collection(positions), Indices = new IntCollection(indices) };
    }

    public static class Media3DExtension
    {
        public static Vector3 ToVector3(this Vector3D v) => new Vector3((float)v.X, (float)v.Y, (float)v.Z);
        public static Vector3D ToVector3D(this Vector3 v) => new Vector3D(v.X, v.Y, v.Z);
        public static Color4 ToColor4(this MediaColor c) => new Color4(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f);

        /// <summary>Same layout: WPF's and SharpDX's matrices are both row-vector (translation in row 4).</summary>
        public static Matrix ToMatrix(this Matrix3D m) => new Matrix(
            (float)m.M11, (float)m.M12, (float)m.M13, (float)m.M14,
            (float)m.M21, (float)m.M22, (float)m.M23, (float)m.M24,
            (float)m.M31, (float)m.M32, (float)m.M33, (float)m.M34,
            (float)m.OffsetX, (float)m.OffsetY, (float)m.OffsetZ, (float)m.M44);
    }

    /// <summary>The viewport camera. AnimateTo moves it at once (there is no animation here).</summary>
    public class Camera
    {
        public Point3D Position { get; set; } = new Point3D(0, 0, 100);
        public Vector3D LookDirection { get; set; } = new Vector3D(0, 0, -100);
        public Vector3D UpDirection { get; set; } = new Vector3D(0, 1, 0);

        public void AnimateTo(Point3D newPosition, Vector3D newDirection, Vector3D newUpDirection, double animationTime)
        {
            Position = newPosition;
            LookDirection = newDirection;
            UpDirection = newUpDirection;
        }
    }

    public interface IRenderHost
    {
        void EndD3D();
    }

    /// <summary>The 3D viewport control. It draws nothing, so it has no render host.</summary>
    public class Viewport3DX : System.Windows.Controls.Control
    {
        public Camera Camera { get; set; } = new Camera();
        public IRenderHost RenderHost => null;

        /// <summary>Fitting the view needs a renderer; the camera stays where it is.</summary>
        public void ZoomExtents(double animationTime = 0) { }
    }
}
