using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    /// <summary>分组框：边框用 BorderColor 画。</summary>
    public class MyGroupBox : GroupBox
    {
        public Color BorderColor { get; set; } = Color.White;

        public MyGroupBox()
        {
            // UserPaint lets OnPaint draw the whole box. Double buffering avoids flicker from the
            // Clear.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size text = TextRenderer.MeasureText(Text, Font);
            e.Graphics.Clear(BackColor);
            using (Pen pen = new Pen(BorderColor))
            {
                // The top edge runs at half the title height, so the line passes through the
                // title. The -1 keeps the right and bottom edges inside the client area.
                e.Graphics.DrawRectangle(pen, 0, text.Height / 2, Width - 1, Height - text.Height / 2 - 1);
            }
            // The title is painted with BackColor behind it, which hides the frame line under the
            // text.
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(8, 0, text.Width, text.Height), ForeColor, BackColor);
        }
    }

    /// <summary>选项卡。</summary>
    public partial class MyTabControl : TabControl
    {
    }
}
