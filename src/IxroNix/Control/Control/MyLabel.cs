using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    /// <summary>标签；CustomForeColor 不为空时固定文字颜色。</summary>
    public class MyLabel : Label
    {
        private Color customForeColor;

        public Color CustomForeColor
        {
            get => customForeColor;
            set
            {
                customForeColor = value;
                if (!value.IsEmpty)
                {
                    ForeColor = value;
                }
            }
        }
    }
}
