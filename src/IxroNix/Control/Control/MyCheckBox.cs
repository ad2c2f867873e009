using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>复选框：点击受 IAuthority 条件限制，改变记入日志；CustomForeColor 不为空时固定文字颜色。</summary>
    public class MyCheckBox : CheckBox, IAuthority
    {
        private Color customForeColor;

        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        public string LogName { get; set; } = "";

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

        protected override void OnClick(EventArgs e)
        {
            if (!Authority.Allowed(this))
            {
                return;
            }
            bool old = Checked;
            base.OnClick(e);
            if (old != Checked)
            {
                Authority.Log(LogName, old, Checked);
            }
        }
    }

    /// <summary>绑定 PLC 位的复选框：每次扫描按 Type/Addr 读位，点击时写入取反的值。</summary>
    public class PLCCheckBox : MyCheckBox
    {
        public PLC.Bit_Type Type { get; set; }
        public double Addr { get; set; }

        public PLCCheckBox()
        {
            AutoCheck = false;
            ScanLink.Attach(this, () => Checked = PLC.GetBit(Type, Addr));
        }

        protected override void OnClick(EventArgs e)
        {
            if (Authority.Allowed(this))
            {
                bool old = PLC.GetBit(Type, Addr);
                PLC.SetBit(Type, Addr, !old);
                Authority.Log(LogName, old, !old);
                Checked = !old;
            }
            base.OnClick(e);
        }
    }
}
