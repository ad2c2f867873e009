using System.Windows.Forms;
using IxroNix.Control.Main;

namespace IxroNix.Control.Forms
{
    /// <summary>程序窗体的基类：CloseHide 时用户关闭只隐藏窗体。</summary>
    public class PLCForm : Form
    {
        /// <summary>关闭时只隐藏（窗体可再次显示，保留状态）。</summary>
        public bool CloseHide { get; set; }

        /// <summary>主窗体所在的屏幕（没有主窗体时为主屏幕）。</summary>
        public static Screen CurrentScreen => Base.MainForm != null ? Screen.FromControl(Base.MainForm) : Screen.PrimaryScreen;

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user is turned into hiding. Application exit and other close
            // reasons still close the form.
            if (CloseHide && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
