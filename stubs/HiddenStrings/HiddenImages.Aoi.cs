// Stand-in for the arc AOI editor's hidden toolbar and menu images (IxroNix.Dispensing.Properties.Resources):
// each answers a placeholder made from its name (HiddenImage.cs).
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Copy => HiddenImage.Of();
        public static Bitmap Cut => HiddenImage.Of();
        public static Bitmap Disable => HiddenImage.Of();
        public static Bitmap Enable => HiddenImage.Of();
        public static Bitmap Insert => HiddenImage.Of();
        public static Bitmap InsertPaste => HiddenImage.Of();
        public static Bitmap LineAoi => HiddenImage.Of();
        public static Bitmap MoveDown => HiddenImage.Of();
        public static Bitmap MoveTo => HiddenImage.Of();
        public static Bitmap MoveUp => HiddenImage.Of();
        public static Bitmap Redo => HiddenImage.Of();
        public static Bitmap Undo => HiddenImage.Of();
        public static Bitmap 定位拍照 => HiddenImage.Of();
        public static Bitmap 定位计算 => HiddenImage.Of();
        public static Bitmap 测高 => HiddenImage.Of();
        public static Bitmap 视觉检测 => HiddenImage.Of();
    }
}
