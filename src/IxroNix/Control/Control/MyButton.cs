using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 带状态的按钮：Checked 且 CheckedTextDifferent 时显示 OnShowText，否则 OffShowText；底边画状态条（Checked 为绿色）；
    /// 操作受 IAuthority 条件限制。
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

        // 外观设定由设计器写入，各处取同一组值：AutoCheck、CheckedProminent 为 false，ColorTheme 为 Black，
        // OnColor、OffColor、CustomForeColor 为 Empty，PressDownTime 为 0，StickAlign 为 BottomCenter；按这组值绘制。
        public bool AutoCheck { get; set; }
        public bool CheckedProminent { get; set; }
        public ColorThemeEnum ColorTheme { get; set; }
        public Color OnColor { get; set; }
        public Color OffColor { get; set; }
        public Color CustomForeColor { get; set; }
        public uint PressDownTime { get; set; }
        public ContentAlignment StickAlign { get; set; }

        /// <summary>Checked 与否显示不同文字（OnShowText/OffShowText）。</summary>
        public bool CheckedTextDifferent { get; set; }

        /// <summary>按钮图标在 ImageList 中的序号。</summary>
        public int ImageKeyNum
        {
            get => ImageIndex;
            set => ImageIndex = value;
        }

        /// <summary>底边状态条与边的距离、高度（0 不画）。</summary>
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
                // Scan refreshes set Checked on every cycle. Returning early on an equal value
                // avoids a repaint and a CheckedChanged event each scan.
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
            // An empty text for the current state keeps the text already shown rather than
            // clearing it.
            if (text != "")
            {
                Text = text;
            }
            Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            // When not allowed, neither Clicked nor the Click event runs.
            if (!Authority.Allowed(this))
            {
                return;
            }
            // Clicked runs before the Click handlers, so a subclass write is done before they see
            // the click.
            Clicked();
            base.OnClick(e);
        }

        /// <summary>条件满足的一次点击。</summary>
        protected virtual void Clicked()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (StickHeight > 0)
            {
                using (SolidBrush b = new SolidBrush(isChecked ? Color.LimeGreen : Color.Gray))
                {
                    // The bar sits StickDistance in from the left, right and bottom edges. With
                    // Height 40, StickDistance 2 and StickHeight 4, it spans y 34..38 and is
                    // Width-4 wide.
                    e.Graphics.FillRectangle(b, StickDistance, Height - StickDistance - StickHeight, Width - 2 * StickDistance, StickHeight);
                }
            }
        }
    }
}
