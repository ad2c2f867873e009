// Stand-in for the hidden toolbar images of the forms the Dis editor opens (CAD import, array enable
// grid) in IxroNix.Dispensing.Properties.Resources: each answers a blank 16x16 image.
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Select => new Bitmap(16, 16);
        public static Bitmap Invert => new Bitmap(16, 16);
        public static Bitmap BigUp => new Bitmap(16, 16);
        public static Bitmap ControlOn => new Bitmap(16, 16);
        public static Bitmap 手动模式 => new Bitmap(16, 16);
        public static Bitmap 自动模式 => new Bitmap(16, 16);
        public static Bitmap 展开30 => new Bitmap(16, 16);
        public static Bitmap Arrow_Down30 => new Bitmap(16, 16);
    }
}
