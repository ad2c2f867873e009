using static IxroNix.Control.Main.Language;

namespace IxroNix.YKM
{
    /// <summary>轴坐标的多语言文本（单位）。</summary>
    public static class YKLanguage
    {
        /// <summary>
        /// Every language slot holds the same unit text, so switching language leaves the unit
        /// unchanged.
        /// </summary>
        public static Message XMessage = new Message("mm", "mm", "mm", "mm", "mm", "mm");
        public static Message YMessage = new Message("mm", "mm", "mm", "mm", "mm", "mm");
        public static Message ZMessage = new Message("mm", "mm", "mm", "mm", "mm", "mm");
    }
}
