using System;

namespace IxroNix.Data.Main.BaseStructure
{
    /// <summary>XY 坐标。</summary>
    [Serializable]
    public struct XYPosition
    {
        public double X;
        public double Y;

        public XYPosition(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }
    }

    /// <summary>XY 坐标与 C 轴角度。</summary>
    [Serializable]
    public struct XYCPosition
    {
        public double X;
        public double Y;
        public double C;
    }

    /// <summary>XYZ 坐标。</summary>
    [Serializable]
    public struct XYZPosition
    {
        public double X;
        public double Y;
        public double Z;

        /// <summary>到原点的距离。</summary>
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>
        /// (a - b).Length equals Calculate.GetDistance(a, b).
        /// </summary>
        public static XYZPosition operator -(XYZPosition a, XYZPosition b)
        {
            return new XYZPosition { X = a.X - b.X, Y = a.Y - b.Y, Z = a.Z - b.Z };
        }
    }

    /// <summary>XYZ 坐标与 C 轴角度。</summary>
    [Serializable]
    public struct XYZCPosition
    {
        public double X;
        public double Y;
        public double Z;
        public double C;
    }

    /// <summary>XYZ 坐标与 ABC 姿态角。</summary>
    [Serializable]
    public struct XYZABCPosition
    {
        public double X;
        public double Y;
        public double Z;
        public double A;
        public double B;
        public double C;

        public XYZABCPosition(double X, double Y, double Z, double A, double B, double C)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
            this.A = A;
            this.B = B;
            this.C = C;
        }
    }

    /// <summary>视觉拍照位置 XYZ 与视觉识别结果 Xp/Yp/Zp/Cp。</summary>
    [Serializable]
    public struct XYZ_XpYpZpCp_Position
    {
        public double X;
        public double Y;
        public double Z;
        public double Xp;
        public double Yp;
        public double Zp;
        public double Cp;
        public bool OK;

        /// <summary>清除位置与结果。</summary>
        public void Init()
        {
            // Clears all fields and sets OK to false. Called on a copy, such as a List element, it
            // clears only the copy.
            this = default(XYZ_XpYpZpCp_Position);
        }
    }
}
