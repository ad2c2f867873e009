using System;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;

namespace IxroNix.Data.Main
{
    public static partial class Calculate
    {
        /// <summary>按相机修正换算平面点（同 XYZ 的换算，Z 不用）。</summary>
        public static PLC.ResultType OperationPos(XYPosition Pos, CCD_Position CCD, ref XYPosition Result, XYPosition Cen)
        {
            // Z goes in as 0 and is dropped. The result is 正确 even when the correction is
            // incomplete and the point is unchanged.
            XYZCPosition r = default;
            OperationPos(new XYZPosition { X = Pos.X, Y = Pos.Y }, CCD, ref r, Cen);
            Result = new XYPosition(r.X, r.Y);
            return PLC.ResultType.正确;
        }

        /// <summary>点 Point 绕 Origin 逆时针转 Angle（弧度）。角度无效时无计算结果。</summary>
        public static PLC.ResultType OperationPos(XYPosition Point, XYPosition Origin, double Angle, ref XYPosition Result)
        {
            // An invalid angle leaves Result untouched.
            if (double.IsNaN(Angle) || double.IsInfinity(Angle)) { return PLC.ResultType.无计算结果; }
            double dx = Point.X - Origin.X, dy = Point.Y - Origin.Y;
            // Rotating (1,0) about (0,0) by π/2 gives (0,1).
            Result.X = Origin.X + dx * Math.Cos(Angle) - dy * Math.Sin(Angle);
            Result.Y = Origin.Y + dx * Math.Sin(Angle) + dy * Math.Cos(Angle);
            return PLC.ResultType.正确;
        }
    }
}
