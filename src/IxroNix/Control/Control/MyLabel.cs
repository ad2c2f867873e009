using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    /// <summary>标签。</summary>
    public class MyLabel : Label
    {
        /// <summary>设计器写入的文字颜色（各处都为 Empty，即跟随主题）。</summary>
        public Color CustomForeColor { get; set; }
    }
}
