// Stand-in for the Vision image viewer control (Vision.ImageViewer and its contours): shows a
// bitmap with line/rectangle overlays and a draggable point marker (ROI).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Vision
{
    public abstract class Contour
    {
        public enum ContoursChangedAction
        {
            Translating
        }
    }

    public class PointContour : Contour
    {
        public enum PointSymbolType
        {
            Crosshair,
            Diamond
        }

        public float X { get; set; }
        public float Y { get; set; }
        /// <summary>角度（度）</summary>
        public float C { get; set; }
        public PointSymbolType symbol;

        public PointContour()
        {
        }

        public PointContour(float x, float y, PointSymbolType symbol)
        {
            X = x;
            Y = y;
            this.symbol = symbol;
        }
    }

    public class LineContour : Contour
    {
        public PointContour Start { get; }
        public PointContour End { get; }

        public LineContour(PointContour start, PointContour end)
        {
            Start = start;
            End = end;
        }
    }

    /// <summary>A rectangle of the given size centred on a point.</summary>
    public class RectangleContour : Contour
    {
        public PointContour Center { get; }
        public float Width { get; }
        public float Height { get; }

        public RectangleContour(PointContour center, float width, float height)
        {
            Center = center;
            Width = width;
            Height = height;
        }
    }

    public static class Module1
    {
        public struct Rgb32Value
        {
            public Color Color;

            public Rgb32Value(Color color)
            {
                Color = color;
            }

            public static Rgb32Value YellowColor => new Rgb32Value(Color.Yellow);
        }
    }

    /// <summary>Shapes drawn over the image in one colour each.</summary>
    public class Overlay
    {
        internal readonly List<KeyValuePair<Contour, Color>> Shapes = new List<KeyValuePair<Contour, Color>>();

        public void Clear() => Shapes.Clear();

        public void AddLine(LineContour line, Module1.Rgb32Value color) => Shapes.Add(new KeyValuePair<Contour, Color>(line, color.Color));

        public void AddRectangle(RectangleContour rectangle, Module1.Rgb32Value color) => Shapes.Add(new KeyValuePair<Contour, Color>(rectangle, color.Color));
    }

    /// <summary>Named overlays; a name not yet used gives a new empty overlay.</summary>
    public class OverlayCollection
    {
        internal readonly Dictionary<string, Overlay> Items = new Dictionary<string, Overlay>();

        public Overlay Default => this[""];

        public Overlay this[string name]
        {
            get
            {
                if (!Items.TryGetValue(name, out Overlay overlay))
                {
                    Items[name] = overlay = new Overlay();
                }
                return overlay;
            }
        }
    }

    public class VisionImage
    {
        internal Bitmap Bitmap;

        public OverlayCollection Overlays { get; } = new OverlayCollection();

        public int Width => Bitmap?.Width ?? 0;
        public int Height => Bitmap?.Height ?? 0;

        internal event EventHandler Changed;

        public void SetImage(Bitmap image)
        {
            Bitmap = image;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RoiItem
    {
        public Contour Shape { get; }

        public RoiItem(Contour shape)
        {
            Shape = shape;
        }
    }

    public class Roi
    {
        public List<RoiItem> Item { get; } = new List<RoiItem>();

        public int Count => Item.Count;

        public void Clear() => Item.Clear();

        public void Add(Contour shape) => Item.Add(new RoiItem(shape));
    }

    public delegate void RoiChangedEventHandler(object sender, Contour.ContoursChangedAction action);

    public delegate void ImageZoomedEventHandler(object sender, double zoom);

    public class ImageViewer : UserControl
    {
        public enum ViewerTools
        {
            None,
            Pan,
            Roi_Rotation
        }

        private double zoom = 1.0;
        private bool zoomToFit;
        private PointContour dragging;

        public VisionImage Image { get; } = new VisionImage();
        public Roi Roi { get; } = new Roi();
        public ViewerTools ActiveTool { get; set; }
        public bool LimitMinZoom { get; set; }
        public bool OverlayAutoDel { get; set; }
        public bool ShowImageInfo { get; set; }

        public event RoiChangedEventHandler RoiChanged;
        public event ImageZoomedEventHandler ImageZoomed;
        public event MouseEventHandler ImageMouseDown;
        public event MouseEventHandler ImageMouseUp;

        public ImageViewer()
        {
            DoubleBuffered = true;
            Image.Changed += (s, e) => OnRefreshImage();
        }

        /// <summary>Screen pixels per image pixel.</summary>
        public double Zoom
        {
            get => zoomToFit && Image.Width > 0 && Image.Height > 0 ? Math.Min((double)ClientSize.Width / Image.Width, (double)ClientSize.Height / Image.Height) : zoom;
            set
            {
                zoom = value;
                zoomToFit = false;
                OnRefreshImage();
                ImageZoomed?.Invoke(this, zoom);
            }
        }

        public bool ZoomToFit
        {
            get => zoomToFit;
            set
            {
                zoomToFit = value;
                OnRefreshImage();
                ImageZoomed?.Invoke(this, Zoom);
            }
        }

        public void OnRefreshImage() => Invalidate();

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        private PointF ToScreen(float x, float y) => new PointF((float)(x * Zoom), (float)(y * Zoom));

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image.Bitmap == null)
            {
                return;
            }
            float z = (float)Zoom;
            e.Graphics.DrawImage(Image.Bitmap, 0, 0, Image.Width * z, Image.Height * z);
            foreach (Overlay overlay in Image.Overlays.Items.Values)
            {
                foreach (var shape in overlay.Shapes)
                {
                    using (var pen = new Pen(shape.Value))
                    {
                        if (shape.Key is LineContour line)
                        {
                            e.Graphics.DrawLine(pen, ToScreen(line.Start.X, line.Start.Y), ToScreen(line.End.X, line.End.Y));
                        }
                        else if (shape.Key is RectangleContour rect)
                        {
                            PointF p = ToScreen(rect.Center.X - rect.Width / 2f, rect.Center.Y - rect.Height / 2f);
                            e.Graphics.DrawRectangle(pen, p.X, p.Y, rect.Width * z, rect.Height * z);
                        }
                    }
                }
            }
            foreach (RoiItem item in Roi.Item)
            {
                if (item.Shape is PointContour point)
                {
                    PointF p = ToScreen(point.X, point.Y);
                    e.Graphics.DrawLine(Pens.Lime, p.X - 10, p.Y, p.X + 10, p.Y);
                    e.Graphics.DrawLine(Pens.Lime, p.X, p.Y - 10, p.X, p.Y + 10);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ImageMouseDown?.Invoke(this, e);
            if (ActiveTool == ViewerTools.Roi_Rotation && e.Button == MouseButtons.Left)
            {
                foreach (RoiItem item in Roi.Item)
                {
                    if (item.Shape is PointContour point)
                    {
                        PointF p = ToScreen(point.X, point.Y);
                        if (Math.Abs(p.X - e.X) <= 10 && Math.Abs(p.Y - e.Y) <= 10)
                        {
                            dragging = point;
                        }
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging != null)
            {
                dragging.X = (float)(e.X / Zoom);
                dragging.Y = (float)(e.Y / Zoom);
                Invalidate();
                RoiChanged?.Invoke(this, Contour.ContoursChangedAction.Translating);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = null;
            ImageMouseUp?.Invoke(this, e);
        }
    }
}
