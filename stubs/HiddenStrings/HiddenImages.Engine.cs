// Stand-in for the camera form's hidden images and the Dis commands' hidden unit captions
// (IxroNix.Dispensing.Properties.Resources): not in this build, so each answers a placeholder made from its name.
using System.Drawing;

namespace IxroNix.Dispensing.Properties
{
    public static partial class Resources
    {
        public static Bitmap 抓手 => HiddenImage.Of();
        public static Bitmap 放大 => HiddenImage.Of();
        public static Bitmap 放大镜1 => HiddenImage.Of();
        public static Bitmap 缩小 => HiddenImage.Of();
        public static Bitmap 自适应 => HiddenImage.Of();
        public static Bitmap 选择框 => HiddenImage.Of();
    }
}

namespace IxroNix.Dispensing.Properties
{
    /// <summary>Hidden unit captions: placeholders made from the key.</summary>
    public static partial class Resources
    {
        public static string Unit_mm => "#Unit_mm";
        public static string Unit_Angle => "#Unit_Angle";
        public static string Unit_Percent => "#Unit_Percent";
        public static string Unit_MS => "#Unit_MS";
    }
}
