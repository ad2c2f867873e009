using System;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>数值框：显示 Value（DecimalPlaces 位小数），点击时用 Base.NumPad 在 MinNum~MaxNum 内输入，值变化时引发 ValueChanged。</summary>
    public class MyTextBox : System.Windows.Forms.TextBox, IAuthority
    {
        private double value;

        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public int DoorNum { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        public string LogName { get; set; } = "";
        public int DecimalPlaces { get; set; }
        public double MaxNum { get; set; } = 100;
        public double MinNum { get; set; }
        public double MaxDifferent { get; set; }

        public event EventHandler ValueChanged;

        public double Value
        {
            get => value;
            set
            {
                bool changed = this.value != value;
                this.value = value;
                // Text is reformatted on every set, even with no change, so a changed
                // DecimalPlaces shows on the next assignment.
                Text = value.ToString("F" + DecimalPlaces);
                if (changed)
                {
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Authority.Allowed(this) && Authority.EditNumber(this, value, MinNum, MaxNum, DecimalPlaces, MaxDifferent, -1, out double v))
            {
                // The old value is logged rounded to the shown decimals, matching what the user
                // saw.
                Authority.Log(LogName, Math.Round(value, DecimalPlaces), v);
                Value = v;
            }
        }
    }
}
