using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Main;

namespace IxroNix.Control.Forms
{
    /// <summary>
    /// 输入板的基类：显示在 InputControl 旁（偏移 InputControlOffset），CauseEN 时要求填写原因（CauseString），
    /// 确定时由 Accept 检查并取值。
    /// </summary>
    public abstract class PadForm : PLCForm
    {
        /// <summary>发起输入的控件（输入板显示在它旁边），null 时居中。</summary>
        public System.Windows.Forms.Control InputControl;

        /// <summary>相对 InputControl 左上角的偏移。</summary>
        public Point InputControlOffset;

        /// <summary>要求填写修改原因。</summary>
        public bool CauseEN;

        /// <summary>填写的修改原因。</summary>
        public string CauseString = "";

        protected readonly FlowLayoutPanel Panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Dock = DockStyle.Fill };
        private readonly Label causeLabel = new Label { Text = "原因 / Cause", AutoSize = true };
        private readonly TextBox causeBox = new TextBox { Name = "cause", Width = 220 };
        private readonly Label messageLabel = new Label { AutoSize = true, ForeColor = Color.OrangeRed };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };

        protected PadForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ShowInTaskbar = false;
            KeyPreview = true;
            // OK has no DialogResult, so the pad stays open until Confirm sets one. Cancel closes
            // at once.
            Button ok = new Button { Name = "ok", Text = "OK" }, cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Confirm();
            AcceptButton = ok;
            CancelButton = cancel;
            buttons.Controls.AddRange(new System.Windows.Forms.Control[] { ok, cancel });
            Controls.Add(Panel);
        }

        /// <summary>内容控件之后加上原因栏、提示与按钮（由子类在构造末尾调用）。</summary>
        protected void AddFooter()
        {
            Panel.Controls.AddRange(new System.Windows.Forms.Control[] { causeLabel, causeBox, messageLabel, buttons });
        }

        /// <summary>检查输入并取值；不通过时返回提示文字，通过时返回 null。</summary>
        protected abstract string Accept();

        /// <summary>确定：原因与输入都通过才关闭。</summary>
        public void Confirm()
        {
            // The cause is checked before Accept, so NumOutput is left unchanged while the cause
            // is missing.
            if (CauseEN && causeBox.Text.Trim() == "")
            {
                messageLabel.Text = "请填写原因 / Enter a cause";
                return;
            }
            string error = Accept();
            if (error != null)
            {
                messageLabel.Text = error;
                return;
            }
            // CauseString is set only on success, so a cancelled pad leaves it empty.
            CauseString = causeBox.Text;
            DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            BackColor = BaseTheme.FormBackColor;
            ForeColor = BaseTheme.FormForeColor;
            causeLabel.Visible = causeBox.Visible = CauseEN;
            // The pad instance can be reused between calls, so the cause and message from the last
            // use are cleared.
            causeBox.Text = "";
            messageLabel.Text = "";
            CauseString = "";
            base.OnLoad(e);
            if (InputControl == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            // 默认放在控件右侧，右边放不下时放左侧；下边放不下时上移，都不小于 0。
            Point p = InputControl.PointToScreen(InputControlOffset);
            Rectangle screen = CurrentScreen.Bounds;
            // With a screen width of 1920, a pad width of 300, a control at X 1700 and a control
            // width of 100, the right-side limit is 1490. The pad then goes left, at X 1400.
            p.X = p.X > screen.Width - Width - InputControl.Width - 30 ? System.Math.Max(0, p.X - Width) : p.X + InputControl.Width + 10;
            if (p.Y > screen.Height - Height - 30)
            {
                p.Y = System.Math.Max(0, p.Y - Height);
            }
            StartPosition = FormStartPosition.Manual;
            Location = p;
        }
    }
}
