using System;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;

namespace IxroNix.Data.Main
{
    public static partial class Calculate
    {
        /// <summary>
        /// 按相机修正把程序点换算为运动点：修正未完成时不变（C 为 0）；完成时绕第一个拍照点
        /// (X[0], Y[0]) 加 Cen 旋转 XYC.C（弧度），再平移 (XYC.X, XYC.Y)，Z 加测高 Zp[0]，C 为转角（度）。
        /// </summary>
        public static void OperationPos(XYZPosition Pos, CCD_Position CCD, ref XYZCPosition Result, XYPosition Cen = default)
        {
            Result.X = Pos.X;
            Result.Y = Pos.Y;
            Result.Z = Pos.Z;
            // C is reset so an uncorrected point reports no rotation.
            Result.C = 0;
            if (!CCD.IsCalculateComplete)
            {
                return;
            }
            unsafe
            {
                // The centre is the first capture point shifted by Cen. XYC.C is in radians.
                double cx = CCD.X[0] + Cen.X, cy = CCD.Y[0] + Cen.Y, cos = Math.Cos(CCD.XYC.C), sin = Math.Sin(CCD.XYC.C);
                // 单点计算（弧形 AOI）只给出第一个拍照点的偏差，平移即 (Xp[0], Yp[0])。
                bool single = CCD.Mode == PLC.CalculateMode.单点计算;
                Result.X = cx + (Pos.X - cx) * cos - (Pos.Y - cy) * sin + (single ? CCD.Xp[0] : CCD.XYC.X);
                Result.Y = cy + (Pos.X - cx) * sin + (Pos.Y - cy) * cos + (single ? CCD.Yp[0] : CCD.XYC.Y);
                Result.Z = Pos.Z + CCD.Zp[0];
            }
            // Converted to degrees: 0.01 rad becomes about 0.573°.
            Result.C = CCD.XYC.C * 180.0 / Math.PI;
        }

        public static void OperationPos(XYZPosition Pos, CCD_Position CCD, ref XYZPosition Result, XYPosition Cen = default)
        {
            XYZCPosition r = default;
            OperationPos(Pos, CCD, ref r, Cen);
            Result = new XYZPosition { X = r.X, Y = r.Y, Z = r.Z };
        }

        public static void OperationPos(XYZPosition Pos, CCD_Position CCD, out XYZCPosition Result)
        {
            // Zeroed first because ref needs a definite value; every field is then overwritten.
            Result = default;
            OperationPos(Pos, CCD, ref Result);
        }
    }
}
