namespace IxroNix.Data
{
    public static partial class PLC
    {
        /// <summary>相机标定的换算方式。</summary>
        public enum CalculateMode
        {
            默认,
            /// <summary>
            /// Calculate.OperationPos takes the shift from Xp[0]/Yp[0] in this mode, not from XYC.
            /// </summary>
            单点计算,
            Camera1,
            Fitting_XY,
        }
    }
}
