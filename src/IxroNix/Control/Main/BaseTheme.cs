using System.Drawing;

namespace IxroNix.Control.Main
{
    /// <summary>界面主题：当前主题、主题颜色与切换事件。</summary>
    public static class BaseTheme
    {
        /// <summary>
        /// 主题。同义的名称共用一个值：暗色 Dark/Black/Default/BrightTheme，亮色 Light/White/Browse/DarkTheme。
        /// MyTreeListView 的 BrightTheme 分支把黑色图标变白、画浅色连线（与 Black/Dark 相同），故归暗色。
        /// </summary>
        public enum ThemeType
        {
            /// <summary>
            /// Aliases share a value, so ToString may give any synonym for it. Compare themes by
            /// value, never by name.
            /// </summary>
            Dark = 0,
            黑白 = Dark,
            Black = Dark,
            Default = Dark,
            BrightTheme = Dark,
            Light = 1,
            White = Light,
            Browse = Light,
            DarkTheme = Light
        }

        public delegate void ThemeChageEventHandler(ThemeType theme);

        /// <summary>主题切换事件。</summary>
        public static event ThemeChageEventHandler ThemeChage;

        private static ThemeType currTheme = ThemeType.Dark;

        /// <summary>当前主题；设为另一主题时引发 ThemeChage。</summary>
        public static ThemeType CurrTheme
        {
            get { return currTheme; }
            set
            {
                // Setting the same value, including through an alias, raises nothing.
                if (currTheme != value)
                {
                    currTheme = value;
                    ThemeChage?.Invoke(value);
                }
            }
        }

        /// <summary>
        /// Every alias of Dark equals 0, so this test covers them all. Any other value gets the
        /// light colors.
        /// </summary>
        public static Color FormBackColor => currTheme == ThemeType.Dark ? Color.FromArgb(40, 40, 40) : Color.FromArgb(240, 240, 240);

        public static Color FormForeColor => currTheme == ThemeType.Dark ? Color.White : Color.Black;

        public static Color FormBackHighLightColor => currTheme == ThemeType.Dark ? Color.FromArgb(60, 60, 60) : Color.White;

        /// <summary>把当前主题的颜色设给控件及其全部子控件。</summary>
        public static void IterateThroughControls(System.Windows.Forms.Control control)
        {
            // Every descendant gets explicit colors, which replaces colors set in the designer.
            control.BackColor = FormBackColor;
            control.ForeColor = FormForeColor;
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                IterateThroughControls(child);
            }
        }
    }
}
