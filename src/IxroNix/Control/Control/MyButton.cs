using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 带状态的按钮：Checked 时显示 OnShowText/OnColor，否则 OffShowText/OffColor，并在 StickAlign 处画状态条；
    /// 操作受 IAuthority 条件限制，PressDownTime 毫秒内松开的点击无效。
    /// </summary>
    public class MyButton : Button, IAuthority
    {
        /// <summary>配色：Default 跟随主题，Black 为暗色。</summary>
        public enum ColorThemeEnum
        {
            Default = 0,
            Black = 1,
        }

        private bool isChecked;
        private string onShowText = "", offShowText = "";
        private DateTime pressTime;

        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public int DoorNum { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        /// <summary>日志中的控件名。</summary>
        public string LogName { get; set; } = "";

        /// <summary>点击切换 Checked。</summary>
        public bool AutoCheck { get; set; }

        /// <summary>Checked 时背景取 OnColor。</summary>
        public bool CheckedProminent { get; set; }

        /// <summary>Checked 与否显示不同文字（OnShowText/OffShowText）。</summary>
        public bool CheckedTextDifferent { get; set; }

        public ColorThemeEnum ColorTheme { get; set; }

        public Color OnColor { get; set; }
        public Color OffColor { get; set; }

        /// <summary>不为空时固定文字颜色。</summary>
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
        private Color customForeColor;

        /// <summary>按钮图标在 ImageList 中的序号。</summary>
        public int ImageKeyNum
        {
            get => ImageIndex;
            set => ImageIndex = value;
        }

        /// <summary>按住至少这么多毫秒的点击才有效（0 不限）。</summary>
        public uint PressDownTime { get; set; }

        /// <summary>状态条的位置、与边的距离、高度（0 不画）。</summary>
        public ContentAlignment StickAlign { get; set; } = ContentAlignment.BottomCenter;
        public int StickDistance { get; set; }
        public int StickHeight { get; set; }

        public string OnShowText
        {
            get => onShowText;
            set { onShowText = value ?? ""; UpdateLook(); }
        }

        public string OffShowText
        {
            get => offShowText;
            set { offShowText = value ?? ""; UpdateLook(); }
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                UpdateLook();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>按状态换文字，并重画。</summary>
        protected void UpdateLook()
        {
            string text = isChecked && CheckedTextDifferent ? onShowText : offShowText;
            if (text != "")
            {
                Text = text;
            }
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressTime = DateTime.Now;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!Authority.Allowed(this) || (PressDownTime > 0 && (DateTime.Now - pressTime).TotalMilliseconds < PressDownTime))
            {
                return;
            }
            Clicked();
            base.OnClick(e);
        }

        /// <summary>条件满足的一次点击。</summary>
        protected virtual void Clicked()
        {
            if (AutoCheck)
            {
                Checked = !Checked;
                Authority.Log(LogName, !Checked, Checked);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color on = OnColor.IsEmpty || OnColor == Color.Transparent ? (ColorTheme == ColorThemeEnum.Black ? Color.LimeGreen : Color.DodgerBlue) : OnColor;
            Color off = OffColor.IsEmpty || OffColor == Color.Transparent ? Color.Gray : OffColor;
            base.OnPaint(e);
            if (isChecked && CheckedProminent)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb(80, on)))
                {
                    e.Graphics.FillRectangle(b, ClientRectangle);
                }
            }
            if (StickHeight > 0)
            {
                int w = Width - 2 * StickDistance;
                int y = StickAlign <= ContentAlignment.TopRight ? StickDistance
                    : StickAlign >= ContentAlignment.BottomLeft ? Height - StickDistance - StickHeight
                    : (Height - StickHeight) / 2;
                using (SolidBrush b = new SolidBrush(isChecked ? on : off))
                {
                    e.Graphics.FillRectangle(b, StickDistance, y, w, StickHeight);
                }
            }
        }
    }
}
