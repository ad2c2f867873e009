using System;
using System.Drawing;
using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Data.Main
{
    /// <summary>计算类：坐标之间的距离与方向角。其它区域在各自的 partial 文件中加入所用的换算。</summary>
    public static partial class Calculate
    {
        /// <summary>两点之间的空间距离。</summary>
        public static double GetDistance(XYZPosition p1, XYZPosition p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z));
        }

        /// <summary>两点之间的空间距离，C 不参与。</summary>
        public static double GetDistance(XYZCPosition p1, XYZCPosition p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z));
        }

        /// <summary>向量 (X, Y) 的方向角（度），自 X 轴正向逆时针量，0 ≤ 角 &lt; 360。</summary>
        public static double Angle(PointF p)
        {
            return Angle(new XYPosition(p.X, p.Y));
        }

        /// <summary>向量 (X, Y) 的方向角（度），自 X 轴正向逆时针量，0 ≤ 角 &lt; 360。</summary>
        public static double Angle(XYPosition p)
        {
            double angle = Math.Atan2(p.Y, p.X) * 180.0 / Math.PI;
            return angle < 0 ? angle + 360.0 : angle;
        }
    }
}
