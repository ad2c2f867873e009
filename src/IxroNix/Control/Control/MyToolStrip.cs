using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Main;

namespace IxroNix.Control.Control
{
    /// <summary>工具栏。</summary>
    public class MyToolStrip : ToolStrip
    {
    }

    /// <summary>状态栏。</summary>
    public class MyStatusStrip : StatusStrip
    {
    }

    /// <summary>右键菜单；ThemeChage 按当前主题设置颜色。</summary>
    public class MyContextMenuStrip : ContextMenuStrip
    {
        public MyContextMenuStrip(System.ComponentModel.IContainer container) : base(container)
        {
        }

        /// <summary>菜单与全部菜单项取当前主题的颜色。</summary>
        public void ThemeChage()
        {
            // Colors are copied when called, so ThemeChage has to run again after the theme
            // changes.
            BackColor = BaseTheme.FormBackColor;
            ForeColor = BaseTheme.FormForeColor;
            SetColors(Items);
        }

        private static void SetColors(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.BackColor = BaseTheme.FormBackColor;
                item.ForeColor = BaseTheme.FormForeColor;
                // Drop-down items recurse into their submenus. The drop-down window's own
                // background is set too, because it is a separate window from the items.
                if (item is ToolStripDropDownItem drop)
                {
                    drop.DropDown.BackColor = BaseTheme.FormBackColor;
                    SetColors(drop.DropDownItems);
                }
            }
        }
    }

    /// <summary>按当前主题配色的菜单绘制器。</summary>
    public class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        public CustomProfessionalRenderer() : base(new ThemeColorTable())
        {
        }

        private class ThemeColorTable : ProfessionalColorTable
        {
            /// <summary>
            /// These properties read BaseTheme on each access, so menus use the current theme at
            /// their next paint without rebuilding the renderer.
            /// </summary>
            public override Color ToolStripDropDownBackground => BaseTheme.FormBackColor;
            public override Color ImageMarginGradientBegin => BaseTheme.FormBackColor;
            public override Color ImageMarginGradientMiddle => BaseTheme.FormBackColor;
            public override Color ImageMarginGradientEnd => BaseTheme.FormBackColor;
            public override Color MenuItemSelected => BaseTheme.FormBackHighLightColor;
            public override Color MenuItemBorder => BaseTheme.FormForeColor;
            public override Color MenuBorder => BaseTheme.FormForeColor;
        }
    }

    /// <summary>按当前主题配色的工具栏绘制器（不画工具栏边框）。</summary>
    public class CustomStripRenderer : CustomProfessionalRenderer
    {
        /// <summary>
        /// Left empty so no border is drawn around the tool strip.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
