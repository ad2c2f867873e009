// Stand-in for the WPF element and media basics (PresentationCore / PresentationFramework: System.Windows,
// System.Windows.Controls, System.Windows.Media) that the 3D view uses. Mono has no WPF: these hold values only.
using System.Windows.Media;

namespace System.Windows
{
    public enum Visibility : byte { Visible, Hidden, Collapsed }

    /// <summary>A font style: nothing is drawn, so nothing reads it back.</summary>
    public struct FontStyle
    {
    }

    public static class FontStyles
    {
        public static FontStyle Italic => new FontStyle();
    }

    /// <summary>A padding: nothing is laid out, so nothing reads it back.</summary>
    public struct Thickness
    {
        public Thickness(double uniformLength) { }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        public object DataContext { get; set; }
        public string Name { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }
    }

    public class UserControl : Control
    {
    }

    public class Grid : FrameworkElement
    {
    }
}

namespace System.Windows.Media
{
    /// <summary>An sRGB colour with alpha.</summary>
    public struct Color : IEquatable<Color>
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
        public static Color FromRgb(byte r, byte g, byte b) => FromArgb(255, r, g, b);

        public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    /// <summary>The named colours the code uses (the standard web colour values).</summary>
    public static class Colors
    {
        private static Color Of(uint argb) => Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        public static Color Blue => Of(0xFF0000FF);
        public static Color Cyan => Of(0xFF00FFFF);
        public static Color DarkGray => Of(0xFFA9A9A9);
        public static Color DarkOrange => Of(0xFFFF8C00);
        public static Color DeepSkyBlue => Of(0xFF00BFFF);
        public static Color Gray => Of(0xFF808080);
        public static Color Green => Of(0xFF008000);
        public static Color LightBlue => Of(0xFFADD8E6);
        public static Color Magenta => Of(0xFFFF00FF);
        public static Color Orange => Of(0xFFFFA500);
        public static Color OrangeRed => Of(0xFFFF4500);
        public static Color Red => Of(0xFFFF0000);
        public static Color Silver => Of(0xFFC0C0C0);
        public static Color Transparent => Of(0x00FFFFFF);
        public static Color White => Of(0xFFFFFFFF);
        public static Color Yellow => Of(0xFFFFFF00);
    }

    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { }
    }
}
