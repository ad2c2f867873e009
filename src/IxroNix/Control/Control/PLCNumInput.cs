using System;
using IxroNix.Control.Main;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 绑定数据寄存器的数值输入：每次扫描按 Addr/DTType 读值显示（DecimalPlaces 位小数），
    /// 点击时用 Base.NumPad 输入（上下限 Minimum~Maximum、最大变化量 MaxDifferent），确定后写回寄存器。
    /// </summary>
    public class PLCNumInput : MyLabel, IAuthority
    {
        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        /// <summary>寄存器地址。</summary>
        public int Addr { get; set; }

        public PLC.DT_Type DTType { get; set; }
        public PLC.Data_Type Type { get; set; }
        public PLC.ShowModeEnum ShowMode { get; set; }

        public ushort DecimalPlaces { get; set; }
        public double Maximum { get; set; } = 100;
        public double Minimum { get; set; }

        /// <summary>传给 NumPad.AddrMaxMin。</summary>
        public int AddrMaxMin { get; set; } = -1;

        /// <summary>一次允许的最大变化量（0 不限）。</summary>
        public double MaxDifferent { get; set; }

        /// <summary>允许写。</summary>
        public bool WriteEnabled { get; set; } = true;

        /// <summary>日志中的控件名。</summary>
        public string LogName { get; set; } = "";

        public PLCNumInput()
        {
            ScanLink.Attach(this, RefreshValue);
        }

        /// <summary>寄存器中的值。</summary>
        public double Value
        {
            // Each access goes to the register, so callers should read once and reuse the result.
            get => PLC.GetValue(PLC.DTBase, DTType, Addr, DecimalPlaces);
            set => PLC.SetValue(PLC.DTBase, DTType, Addr, DecimalPlaces, value);
        }

        /// <summary>按寄存器刷新显示。</summary>
        public void RefreshValue()
        {
            string text = Value.ToString("F" + DecimalPlaces);
            // Text is assigned only on change, which avoids a repaint on every scan.
            if (Text != text)
            {
                Text = text;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!WriteEnabled || !Authority.Allowed(this))
            {
                return;
            }
            // Read once so that the pad start value and the log both use the same reading.
            double old = Value;
            if (Authority.EditNumber(this, old, Minimum, Maximum, DecimalPlaces, MaxDifferent, AddrMaxMin, out double value))
            {
                Value = value;
                // CauseString is reset when the pad loads, so it is empty unless a cause was
                // required and entered. The write happens before logging.
                Authority.Log(LogName + "\t" + Base.NumPad.CauseString, Math.Round(old, DecimalPlaces), value);
                // Shows the register's value at once rather than waiting for the next scan.
                RefreshValue();
            }
        }
    }
}
