/*
 * Geometry helpers that place a point along a line and measure distances. Contour points get
 * planar distances and Point3D gets a full three-dimensional distance. LineExtend uses the Point3D
 * distance to normalise its direction vector.
 */
using System;
using HelixToolkit.Wpf;
using QuintinAvision;
using Vision;
using IxroNix.DispensingEx;
using System.Drawing;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace IxroNix.Dispensing.Main.Camera
{
    /// <summary>
    /// 计算类
    /// </summary>
    public static class Calculate
    {


		/// <summary>
		/// 向量延长方法
		/// </summary>
		/// <param name="p">坐标点</param>
		/// <param name="Dir">方向向量</param>
		/// <param name="mDistance">要延长的长度</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D LineExtend(Point3D p, Point3D Dir, double mDistance)
        {
            // N1 is one Dir step away from p, so mRatio0 below is the length of Dir.
            Point3D N1 = p + (Vector3D)Dir;
            var mRatio0 = GetDistance(p, N1);
            // N works out to p + mRatio*Dir, which is p + Dir moved mDistance further along Dir;
            // e.g. p=(0,0,0), Dir=(2,0,0), mDistance=3 gives mRatio0=2, mRatio=2.5, N=(5,0,0). A
            // zero-length Dir divides by zero and yields NaN coordinates instead of throwing.
            double mRatio = 1 + mDistance / mRatio0;
            Point3D N = new Point3D();
            N.X = p.X + mRatio * (N1.X - p.X);
            N.Y = p.Y + mRatio * (N1.Y - p.Y);
            N.Z = p.Z + mRatio * (N1.Z - p.Z);
            return N;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D LineExtend1(Point3D point_1, Point3D point_2, double length)
        {
            var ratio0 = point_1.DistanceTo(point_2);
            // Unlike LineExtend, the distance counts from point_1 itself: point_1=(0,0,0),
            // point_2=(0,4,0), length=1 gives ratio 0.25 and N=(0,1,0); a negative length moves
            // away from point_2.
            var ratio = length / ratio0;

            var N = new Point3D();
            N.X = point_1.X + ratio * (point_2 - point_1).X;
            N.Y = point_1.Y + ratio * (point_2 - point_1).Y;
            N.Z = point_1.Z + ratio * (point_2 - point_1).Z;
            return N;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDistance(PointContour p1, PointContour p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDistance(global::PLC.Viewport.Overlay.PointContour3D p1, global::PLC.Viewport.Overlay.PointContour3D p2)
        {
            // Only X and Y of each Point are used, so differences in Z are ignored.
            return Math.Sqrt((p1.Point.X - p2.Point.X) * (p1.Point.X - p2.Point.X) + (p1.Point.Y - p2.Point.Y) * (p1.Point.Y - p2.Point.Y));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDistance(Point3D p1, Point3D p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z));
        }
    }
}
