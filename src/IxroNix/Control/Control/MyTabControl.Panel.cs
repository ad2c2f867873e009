using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    public partial class MyTabControl
    {
        /// <summary>自绘（DrawMode 为 OwnerDrawFixed）时画出各页标题：页的背景色上用 ForeColor 写页名。</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            using (SolidBrush back = new SolidBrush(page.BackColor))
            {
                // Each header is filled with its page's own BackColor, so the tab matches its
                // page.
                e.Graphics.FillRectangle(back, e.Bounds);
            }
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // DrawItem handlers run after this drawing and can paint over it.
            base.OnDrawItem(e);
        }
    }
}
