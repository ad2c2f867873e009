// Stand-in for Garretor.Motion.TrajectoryPlannings (trajectory planning library): the point types,
// curve kinds and a path planner that samples a curve through key points by length.
using System;
using System.Collections.Generic;

namespace Garretor.Motion.TrajectoryPlannings
{
    public class TrajectoryPlanning
    {
        /// <summary>插补曲线类型</summary>
        public enum PathIntplCurveType
        {
            Circular,
            JsCurve,
            Arc_Cen,
            SPLINE
        }

        public enum MachineType
        {
            Artu6_Cam_Mod2
        }

        [Serializable]
        public struct XYZ
        {
            public double X;
            public double Y;
            public double Z;
        }

        [Serializable]
        public struct XYZABC
        {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            public int Type;

            public XYZABC(double x, double y, double z, double a, double b, double c, int type)
            {
                X = x;
                Y = y;
                Z = z;
                A = a;
                B = b;
                C = c;
                Type = type;
            }
        }

        public class VelParam
        {
            public double Acc;
            public double Dec;
            public double startVel;
            public double runningVel;
            public double endVel;
        }

        public class InputParam
        {
            public List<XYZABC> keyPoints = new List<XYZABC>();
            public VelParam velParam = new VelParam();
            /// <summary>姿态步长（度）</summary>
            public double deta_deg;
            /// <summary>采样间距（长度）</summary>
            public double deta;
            public XYZABC baseValue;
            public PathIntplCurveType curveType;
        }

        public class OutputParam
        {
            /// <summary>路径长度</summary>
            public double length;
            /// <summary>沿路径每隔 deta 长度的点</summary>
            public List<XYZABC> motionData = new List<XYZABC>();
        }

        /// <summary>
        /// Plans the path through the key points (SPLINE: a Catmull-Rom curve through them, else
        /// straight lines) and gives its length and its points every deta of length.
        /// </summary>
        public static int RobotTrajectoryPlanningFunc(int Mode, InputParam Param, OutputParam Data, MachineType Machine)
        {
            Data.length = 0.0;
            Data.motionData.Clear();
            List<XYZABC> k = Param.keyPoints;
            if (k.Count == 0)
            {
                return -1;
            }
            var dense = new List<XYZABC> { k[0] };
            for (int i = 0; i + 1 < k.Count; i++)
            {
                int n = Param.curveType == PathIntplCurveType.SPLINE ? 50 : 1;
                for (int s = 1; s <= n; s++)
                {
                    double t = (double)s / n;
                    if (Param.curveType == PathIntplCurveType.SPLINE)
                    {
                        dense.Add(CatmullRom(k[Math.Max(i - 1, 0)], k[i], k[i + 1], k[Math.Min(i + 2, k.Count - 1)], t));
                    }
                    else
                    {
                        dense.Add(Lerp(k[i], k[i + 1], t));
                    }
                }
            }
            double step = Param.deta > 0.0 ? Param.deta : 0.01;
            double next = step;
            Data.motionData.Add(dense[0]);
            for (int i = 1; i < dense.Count; i++)
            {
                double seg = Distance(dense[i - 1], dense[i]);
                for (; seg > 0.0 && next <= Data.length + seg; next += step)
                {
                    Data.motionData.Add(Lerp(dense[i - 1], dense[i], (next - Data.length) / seg));
                }
                Data.length += seg;
            }
            return 0;
        }

        private static double Distance(XYZABC a, XYZABC b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));

        private static XYZABC Lerp(XYZABC a, XYZABC b, double t) =>
            new XYZABC(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t, a.Z + (b.Z - a.Z) * t, a.A + (b.A - a.A) * t, a.B + (b.B - a.B) * t, a.C + (b.C - a.C) * t, b.Type);

        private static XYZABC CatmullRom(XYZABC p0, XYZABC p1, XYZABC p2, XYZABC p3, double t)
        {
            double f(double a, double b, double c, double d) => 0.5 * (2 * b + (c - a) * t + (2 * a - 5 * b + 4 * c - d) * t * t + (3 * b - a - 3 * c + d) * t * t * t);
            return new XYZABC(f(p0.X, p1.X, p2.X, p3.X), f(p0.Y, p1.Y, p2.Y, p3.Y), f(p0.Z, p1.Z, p2.Z, p3.Z),
                p1.A + (p2.A - p1.A) * t, p1.B + (p2.B - p1.B) * t, p1.C + (p2.C - p1.C) * t, p2.Type);
        }
    }
}
