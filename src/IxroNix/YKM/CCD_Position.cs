using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.YKM
{
    /// <summary>
    /// 相机标定结果：标定点的机械坐标 X/Y/Z、视觉坐标 Xp/Yp/Zp/Cp，换算方式 Mode 与换算出的 XYC。
    /// </summary>
    public unsafe struct CCD_Position
    {
        /// <summary>标定点数。</summary>
        public const int Count = 10;

        public fixed double X[Count], Y[Count], Z[Count], Xp[Count], Yp[Count], Zp[Count], Cp[Count];
        public XYCPosition XYC;
        public IxroNix.Data.PLC.CalculateMode Mode;
        public bool IsCalculateComplete;

        /// <summary>清除标定结果。</summary>
        public void Init()
        {
            // Assigning default zeroes every fixed buffer and field in place. Mode gets its 0
            // value and IsCalculateComplete becomes false.
            this = default(CCD_Position);
        }
    }
}
