// Stand-in for the PLC.Viewport 3D view library (a WPF/HelixToolkit control the product ships): the view,
// its view model and the 6-axis pose maths. It keeps what the code adds to the scene and draws nothing.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Overlay;

namespace PLC.Viewport.Main
{
    /// <summary>A pose: position X, Y, Z and rotations A, B, C in degrees.</summary>
    public struct Point6D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
    }

    /// <summary>
    /// A pose whose Transform turns a point by A about X, then B about Y, then C about Z (degrees),
    /// about the rotation centre, then moves it by X, Y, Z. With IsOnlyAC (a machine with only A and
    /// C rotary axes) B is left out.
    /// </summary>
    public class TransformPoint
    {
        public static bool IsOnlyAC { get; set; }

        public TransformPoint() { }
        public TransformPoint(double a, double b, double c) { A = a; B = b; C = c; }
        public TransformPoint(double x, double y, double z, double a, double b, double c) { UpdataPosition(x, y, z, a, b, c); }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double A { get; set; }
        public double B { get; set; }
        public double C { get; set; }
        public Point6D RotationCenter { get; set; }

        public void UpdataPosition(double x, double y, double z, double a, double b, double c)
        {
            X = x; Y = y; Z = z; A = a; B = b; C = c;
        }

        public void UpdataPosition(double x, double y, double z, double a, double b, double c, Point6D rotationCenter)
        {
            UpdataPosition(x, y, z, a, b, c);
            RotationCenter = rotationCenter;
        }

        /// <summary>Distance of the position from the origin.</summary>
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public SharpDX.Vector3 ToVector3 => new SharpDX.Vector3((float)X, (float)Y, (float)Z);

        public Transform3D Transform
        {
            get
            {
                Matrix3D m = Matrix3D.Identity;
                m.Translate(new Vector3D(-RotationCenter.X, -RotationCenter.Y, -RotationCenter.Z));
                m.Rotate(new Quaternion(new Vector3D(1, 0, 0), A));
                if (!IsOnlyAC)
                    m.Rotate(new Quaternion(new Vector3D(0, 1, 0), B));
                m.Rotate(new Quaternion(new Vector3D(0, 0, 1), C));
                m.Translate(new Vector3D(RotationCenter.X + X, RotationCenter.Y + Y, RotationCenter.Z + Z));
                return new MatrixTransform3D(m);
            }
        }

        public static TransformPoint operator -(TransformPoint p1, TransformPoint p2) =>
            new TransformPoint(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z, p1.A - p2.A, p1.B - p2.B, p1.C - p2.C);
    }

    /// <summary>The named overlays of a view; asking for a name that is not there adds an empty overlay of that name.</summary>
    public class OverlayCollection
    {
        public OverlayCollection() { Children.Add(Default); }

        public ObservableCollection<Overlay3D> Children { get; } = new ObservableCollection<Overlay3D>();
        public Overlay3D Default { get; } = new Overlay3D(nameof(Default));

        public Overlay3D this[string name]
        {
            get
            {
                Overlay3D overlay = Children.FirstOrDefault(o => o.Name == name);
                if (overlay == null)
                {
                    overlay = new Overlay3D(name);
                    Children.Add(overlay);
                }
                return overlay;
            }
        }
    }

    /// <summary>The view's model: the viewport, the overlays the code draws into, and the mouse events of the view.</summary>
    public class MainViewModel : IDisposable
    {
        public delegate void RoiChangedEventHandler(object sender, Element3D element);
        public delegate void SelectChangedEventHandler(object sender, Element3D element);

        public MainViewModel() { Viewport3D.DataContext = this; }

        public Viewport3DX Viewport3D { get; } = new Viewport3DX();
        public OverlayCollection Overlays { get; } = new OverlayCollection();
        public bool EnableRotationX { get; set; } = true;
        public bool EnableRotationY { get; set; } = true;
        public bool EnableRotationZ { get; set; } = true;
        public bool CanRotate { get; set; } = true;

        public event RoiChangedEventHandler RoiChanged;
        public event SelectChangedEventHandler SelectChanged;

        /// <summary>What a mouse click on a scene element raises.</summary>
        public void ClickElement(Element3D element)
        {
            SelectChanged?.Invoke(this, element);
        }

        /// <summary>What dragging a point marker to a new pose raises; only a marker the code made draggable (IsDrag) moves.</summary>
        public void DragPoint(PointContour3D point, double x, double y, double z)
        {
            if (!point.IsDrag)
                return;
            point.Point.UpdataPosition(x, y, z, point.Point.A, point.Point.B, point.Point.C);
            RoiChanged?.Invoke(this, point);
        }

        public void Dispose() { }
    }

    /// <summary>The 3D view control hosted in an ElementHost; its DataContext is its MainViewModel.</summary>
    public class View3D : System.Windows.Controls.UserControl
    {
        public View3D() { DataContext = new MainViewModel(); }
    }
}
