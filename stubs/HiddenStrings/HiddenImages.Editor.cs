// Stand-in for the hidden toolbar images of the forms the Dis editor opens (CAD import, array enable
// grid) in IxroNix.Dispensing.Properties.Resources: each answers a placeholder made from its name.
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap Select => HiddenImage.Of();
        public static Bitmap Invert => HiddenImage.Of();
        public static Bitmap BigUp => HiddenImage.Of();
        public static Bitmap ControlOn => HiddenImage.Of();
        public static Bitmap 手动模式 => HiddenImage.Of();
        public static Bitmap 自动模式 => HiddenImage.Of();
        public static Bitmap 展开30 => HiddenImage.Of();
        public static Bitmap Arrow_Down30 => HiddenImage.Of();
    }
}
