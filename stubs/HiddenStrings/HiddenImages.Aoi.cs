// Stand-in for the arc AOI editor's hidden toolbar and menu images (IxroNix.Dispensing.Properties.Resources):
// each answers a blank 16x16 image, like the other areas' image files.
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Copy => new Bitmap(16, 16);
        public static Bitmap Cut => new Bitmap(16, 16);
        public static Bitmap Disable => new Bitmap(16, 16);
        public static Bitmap Enable => new Bitmap(16, 16);
        public static Bitmap Insert => new Bitmap(16, 16);
        public static Bitmap InsertPaste => new Bitmap(16, 16);
        public static Bitmap LineAoi => new Bitmap(16, 16);
        public static Bitmap MoveDown => new Bitmap(16, 16);
        public static Bitmap MoveTo => new Bitmap(16, 16);
        public static Bitmap MoveUp => new Bitmap(16, 16);
        public static Bitmap Redo => new Bitmap(16, 16);
        public static Bitmap Undo => new Bitmap(16, 16);
        public static Bitmap 定位拍照 => new Bitmap(16, 16);
        public static Bitmap 定位计算 => new Bitmap(16, 16);
        public static Bitmap 测高 => new Bitmap(16, 16);
        public static Bitmap 视觉检测 => new Bitmap(16, 16);
    }
}
