using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Data
{
    /// <summary>
    /// 当前产品的面板数据：外形、上下层厚度、ITO 边距、芯片（IC）与软板（FPC）的位置及对位标记（Mark）。
    /// 编辑界面据此画出面板模型、按标记生成视觉定位步骤。
    /// </summary>
    public static class Panle
    {
        /// <summary>软板从面板的哪一边引出。</summary>
        public enum ITO_PosType
        {
            /// <summary>
            /// The order sets the numeric values, from Left at 0 to Down at 3.
            /// </summary>
            Left,
            Right,
            Up,
            Down
        }

        /// <summary>芯片：左上角位置与尺寸。</summary>
        public struct IC_Type
        {
            public double X;
            public double Y;
            public double Width;
            public double Length;
            public double Height;
        }

        /// <summary>软板：位置、尺寸与引出边。</summary>
        public struct FPC_Type
        {
            public double X;
            public double Y;
            public double Width;
            public double Length;
            /// <summary>
            /// A default FPC_Type entry gets Left, the first member.
            /// </summary>
            public ITO_PosType FPC_ITO;
        }

        /// <summary>面板宽（X）、长（Y）与总厚度。</summary>
        public static double Width, Length, Thickness;

        /// <summary>上层、下层厚度。</summary>
        public static double UpThickness, DownThickness;

        /// <summary>ITO 边距：左、右、上、下。</summary>
        public static double ITO_L, ITO_R, ITO_U, ITO_D;

        /// <summary>芯片数与芯片表（IC_Count 不超过表长）。</summary>
        public static int IC_Count;
        /// <summary>
        /// The table is allocated once with 16 entries and never resized here.
        /// </summary>
        public static IC_Type[] IC = new IC_Type[16];

        /// <summary>软板数与软板表。</summary>
        public static int FPC_Count;
        /// <summary>
        /// This table also has 16 entries, so FPC_Count must stay at or below 16.
        /// </summary>
        public static FPC_Type[] FPC = new FPC_Type[16];

        /// <summary>对位标记的位置（视觉定位用）。</summary>
        public static XYZPosition[] Mark = new XYZPosition[8];
    }
}
