/*
 * Defines an attached WPF property, Position3D, that stores a Point3D on any DependencyObject and
 * is read and written through the static GetPosition3D and SetPosition3D pair.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace PLC.Dispensing.Dis
{
	public class Overlay : DependencyObject
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Point3D GetPosition3D(DependencyObject obj)
		{
			return (Point3D)obj.GetValue(Overlay.Position3DProperty);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetPosition3D(DependencyObject obj, Point3D value)
		{
			obj.SetValue(Overlay.Position3DProperty, value);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static Overlay()
		{
			// Registered with no metadata, so an object never given a value reads the default
			// Point3D, (0,0,0).
			Overlay.Position3DProperty = DependencyProperty.RegisterAttached("Position3D", typeof(Point3D), typeof(Overlay));
		}

		public static readonly DependencyProperty Position3DProperty;
	}
}
