using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Main;

namespace IxroNix.Control.Forms
{
    /// <summary>无边框的提示窗，显示一行文字（如“开启中”），由调用者关闭。</summary>
    public class MessgForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14f) };

        public MessgForm()
        {
            // No border, no taskbar entry and TopMost, so the message stays in front until the
            // caller closes it.
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(300, 80);
            BackColor = BaseTheme.FormBackHighLightColor;
            ForeColor = BaseTheme.FormForeColor;
            Controls.Add(label);
        }

        /// <summary>显示的文字。</summary>
        public string str
        {
            get => label.Text;
            set => label.Text = value;
        }
    }
}
