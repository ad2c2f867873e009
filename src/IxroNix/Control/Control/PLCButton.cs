using System.Windows.Forms;
using IxroNix.Control.Main;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 绑定 PLC 位的按钮：每次扫描按 RType/RAddr 读位显示 Checked（Reverse 取反），
    /// 操作时按 SetType 写 WType/WAddr：置位、复位、取反，或点动（按下置位、松开复位）。
    /// </summary>
    public class PLCButton : MyButton
    {
        private bool jogging;

        /// <summary>读取的位：种类与地址（位区为 字.位，命名位为轴号或组号）。</summary>
        public PLC.Bit_Type RType { get; set; }
        public double RAddr { get; set; }

        /// <summary>写入的位。</summary>
        public PLC.Bit_Type WType { get; set; }
        public double WAddr { get; set; }

        /// <summary>写入方式。</summary>
        public Base.SetType SetType { get; set; } = Base.SetType.Alternate;

        /// <summary>写前要求确认。</summary>
        public bool Affirm { get; set; }

        /// <summary>显示取反。</summary>
        public bool Reverse { get; set; }

        /// <summary>允许写。</summary>
        public bool WriteEnabled { get; set; } = true;

        public PLCButton()
        {
            ScanLink.Attach(this, RefreshState);
        }

        /// <summary>按读取的位刷新 Checked。</summary>
        public void RefreshState()
        {
            // The display comes from the read bit (RType/RAddr), which may differ from the written
            // bit.
            Checked = PLC.GetBit(RType, RAddr) ^ Reverse;
        }

        private bool CanWrite => WriteEnabled && Authority.Allowed(this);

        private void Write(bool value)
        {
            // The old value is read first only so the log shows the change.
            bool old = PLC.GetBit(WType, WAddr);
            PLC.SetBit(WType, WAddr, value);
            Authority.Log(LogName, old, value);
            // Updates Checked at once instead of waiting for the next scan.
            RefreshState();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Momentary writes happen on press and skip the Affirm prompt.
            if (SetType == Base.SetType.Momentary && e.Button == MouseButtons.Left && CanWrite)
            {
                jogging = true;
                Write(true);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Runs whenever a jog is active, without checking Allowed again, so a bit set on press
            // is always reset on release.
            Release();
            base.OnMouseUp(e);
        }

        /// <summary>点动松开：复位按下时置的位。</summary>
        private void Release()
        {
            if (jogging)
            {
                jogging = false;
                Write(false);
            }
        }

        protected override void Clicked()
        {
            // Allowed was already checked in MyButton.OnClick, so only WriteEnabled is checked
            // here. Alternate inverts the written bit (WType/WAddr), not the displayed one.
            if (SetType != Base.SetType.Momentary && WriteEnabled
                && (!Affirm || Language.MessageBox.Show(FindForm(), new Language.Message("确认执行此操作？", "Confirm this operation?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                Write(SetType == Base.SetType.Set || (SetType == Base.SetType.Alternate && !PLC.GetBit(WType, WAddr)));
            }
        }
    }
}
