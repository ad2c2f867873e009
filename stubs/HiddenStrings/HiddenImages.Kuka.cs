// Stand-in for the KUKA editor's hidden toolbar images (IxroNix.Dispensing.Properties.Resources): each
// answers a blank 16x16 image, like the other areas' image files.
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Add => new Bitmap(16, 16);
        public static Bitmap Arc => new Bitmap(16, 16);
        public static Bitmap ArcPath => new Bitmap(16, 16);
        public static Bitmap AutoRange => new Bitmap(16, 16);
        public static Bitmap BackCalibration => new Bitmap(16, 16);
        public static Bitmap Clear => new Bitmap(16, 16);
        public static Bitmap ClearIcon => new Bitmap(16, 16);
        public static Bitmap Delete => new Bitmap(16, 16);
        public static Bitmap Down => new Bitmap(16, 16);
        public static Bitmap DynamicAdjust => new Bitmap(16, 16);
        public static Bitmap Filter => new Bitmap(16, 16);
        public static Bitmap Import => new Bitmap(16, 16);
        public static Bitmap InsertLabel => new Bitmap(16, 16);
        public static Bitmap Merge => new Bitmap(16, 16);
        public static Bitmap OutputFile => new Bitmap(16, 16);
        public static Bitmap PointParam => new Bitmap(16, 16);
        public static Bitmap Save => new Bitmap(16, 16);
        public static Bitmap Stick => new Bitmap(16, 16);
        public static Bitmap SwitchGroup => new Bitmap(16, 16);
        public static Bitmap Up => new Bitmap(16, 16);
        public static Bitmap VolumeCompensation => new Bitmap(16, 16);
        public static Bitmap ZoomIn => new Bitmap(16, 16);
        public static Bitmap ZoomOut => new Bitmap(16, 16);
        public static Bitmap 初始化 => new Bitmap(16, 16);
        public static Bitmap 延时 => new Bitmap(16, 16);
        public static Bitmap 曲线 => new Bitmap(16, 16);
        public static Bitmap 标签 => new Bitmap(16, 16);
        public static Bitmap 点涂 => new Bitmap(16, 16);
        public static Bitmap 点涂参数 => new Bitmap(16, 16);
        public static Bitmap 直线 => new Bitmap(16, 16);
        public static Bitmap 移动 => new Bitmap(16, 16);
        public static Bitmap 移动选择 => new Bitmap(16, 16);
        public static Bitmap 粘贴 => new Bitmap(16, 16);
        public static Bitmap 线段速度 => new Bitmap(16, 16);
        public static Bitmap 结束点 => new Bitmap(16, 16);
        public static Bitmap 起始点 => new Bitmap(16, 16);
        public static Bitmap 阵列 => new Bitmap(16, 16);
        public static Bitmap 阵列结束 => new Bitmap(16, 16);
        public static Bitmap 阵列跟随 => new Bitmap(16, 16);
        public static Bitmap 驱动 => new Bitmap(16, 16);
    }
}
