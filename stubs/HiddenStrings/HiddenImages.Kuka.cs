// Stand-in for the KUKA editor's hidden toolbar images (IxroNix.Dispensing.Properties.Resources): each
// answers a placeholder made from its name (HiddenImage.cs).
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Add => HiddenImage.Of();
        public static Bitmap Arc => HiddenImage.Of();
        public static Bitmap ArcPath => HiddenImage.Of();
        public static Bitmap AutoRange => HiddenImage.Of();
        public static Bitmap BackCalibration => HiddenImage.Of();
        public static Bitmap Clear => HiddenImage.Of();
        public static Bitmap ClearIcon => HiddenImage.Of();
        public static Bitmap Delete => HiddenImage.Of();
        public static Bitmap Down => HiddenImage.Of();
        public static Bitmap DynamicAdjust => HiddenImage.Of();
        public static Bitmap Filter => HiddenImage.Of();
        public static Bitmap Import => HiddenImage.Of();
        public static Bitmap InsertLabel => HiddenImage.Of();
        public static Bitmap Merge => HiddenImage.Of();
        public static Bitmap OutputFile => HiddenImage.Of();
        public static Bitmap PointParam => HiddenImage.Of();
        public static Bitmap Save => HiddenImage.Of();
        public static Bitmap Stick => HiddenImage.Of();
        public static Bitmap SwitchGroup => HiddenImage.Of();
        public static Bitmap Up => HiddenImage.Of();
        public static Bitmap VolumeCompensation => HiddenImage.Of();
        public static Bitmap ZoomIn => HiddenImage.Of();
        public static Bitmap ZoomOut => HiddenImage.Of();
        public static Bitmap 初始化 => HiddenImage.Of();
        public static Bitmap 延时 => HiddenImage.Of();
        public static Bitmap 曲线 => HiddenImage.Of();
        public static Bitmap 标签 => HiddenImage.Of();
        public static Bitmap 点涂 => HiddenImage.Of();
        public static Bitmap 点涂参数 => HiddenImage.Of();
        public static Bitmap 直线 => HiddenImage.Of();
        public static Bitmap 移动 => HiddenImage.Of();
        public static Bitmap 移动选择 => HiddenImage.Of();
        public static Bitmap 粘贴 => HiddenImage.Of();
        public static Bitmap 线段速度 => HiddenImage.Of();
        public static Bitmap 结束点 => HiddenImage.Of();
        public static Bitmap 起始点 => HiddenImage.Of();
        public static Bitmap 阵列 => HiddenImage.Of();
        public static Bitmap 阵列结束 => HiddenImage.Of();
        public static Bitmap 阵列跟随 => HiddenImage.Of();
        public static Bitmap 驱动 => HiddenImage.Of();
    }
}
