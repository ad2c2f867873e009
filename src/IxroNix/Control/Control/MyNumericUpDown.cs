using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>数值增减框：操作受 IAuthority 条件限制；ClickEdit 时点击数值用 Base.NumPad 输入。</summary>
    public class MyNumericUpDown : NumericUpDown, IAuthority
    {
        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        /// <summary>点击数值时弹出输入板。</summary>
        public bool ClickEdit { get; set; }

        /// <summary>输入板一次允许的最大变化量（0 不限）。</summary>
        public double MaxDifferent { get; set; }

        public MyNumericUpDown()
        {
            foreach (System.Windows.Forms.Control c in Controls)
            {
                if (c is TextBoxBase)
                {
                    // The click on the inner text box, not on the control itself, is what opens
                    // the pad.
                    c.Click += (s, e) => Edit();
                }
            }
        }

        private void Edit()
        {
            if (ClickEdit && Authority.Allowed(this)
                && Authority.EditNumber(this, (double)Value, (double)Minimum, (double)Maximum, DecimalPlaces, MaxDifferent, -1, out double v))
            {
                // v has already passed the pad's Minimum..Maximum check, so the decimal assignment
                // stays in range.
                Value = (decimal)v;
            }
        }

        public override void UpButton()
        {
            // The arrow buttons and arrow keys are silently ignored when not allowed.
            if (Authority.Allowed(this))
            {
                base.UpButton();
            }
        }

        public override void DownButton()
        {
            if (Authority.Allowed(this))
            {
                base.DownButton();
            }
        }
    }
}
