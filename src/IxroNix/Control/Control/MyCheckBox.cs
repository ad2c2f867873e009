using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>复选框：点击受 IAuthority 条件限制，改变记入日志。</summary>
    public class MyCheckBox : CheckBox, IAuthority
    {
        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        public string LogName { get; set; } = "";

        /// <summary>设计器写入的文字颜色（各处都为 Empty，即跟随主题）。</summary>
        public Color CustomForeColor { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // Returning before base.OnClick also stops the check state from toggling.
            if (!Authority.Allowed(this))
            {
                return;
            }
            bool old = Checked;
            base.OnClick(e);
            // Only a real change is logged, so a click that leaves Checked as it was writes
            // nothing.
            if (old != Checked)
            {
                Authority.Log(LogName, old, Checked);
            }
        }
    }

    /// <summary>绑定 PLC 位的复选框。</summary>
    public class PLCCheckBox : MyCheckBox
    {
    }
}
