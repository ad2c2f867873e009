namespace IxroNix.YKM
{
    public static partial class YK_Manager
    {
        /// <summary>平台坐标。</summary>
        public struct PlatformPosition
        {
            /// <summary>
            /// Only X, Y, Z and C are kept; there is no A or B.
            /// </summary>
            public double X, Y, Z, C;
        }
    }
}
