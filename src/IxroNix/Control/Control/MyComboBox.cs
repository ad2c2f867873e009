using System;
using System.Windows.Forms;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>下拉框：选择受 IAuthority 条件限制（不满足时退回原选项），选择记入日志。</summary>
    public class MyComboBox : ComboBox, IAuthority
    {
        private int lastIndex = -1;

        public bool EEnabled { get; set; } = true;
        public bool Door { get; set; }
        public int DoorNum { get; set; }
        public bool Home { get; set; }
        public bool Man { get; set; }
        public int ProgramNum { get; set; }
        public int UnitNum { get; set; }
        public PLC.UserClass UserClass { get; set; }

        public string LogName { get; set; } = "";

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (!Authority.Allowed(this))
            {
                // Puts back the index recorded in lastIndex when the selection is refused.
                SelectedIndex = lastIndex;
                return;
            }
            Authority.Log(LogName, lastIndex, SelectedIndex);
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Every index change, including ones made in code or by the scan, updates lastIndex.
            lastIndex = SelectedIndex;
        }
    }

    /// <summary>绑定数据寄存器的下拉框：选中的序号即寄存器 Addr 的值（每次扫描读回，选择时写入）。</summary>
    public class PLCComboBox : MyComboBox
    {
        public int Addr { get; set; }
        public PLC.DT_Type DTType { get; set; } = PLC.DT_Type.INT;

        public PLCComboBox()
        {
            ScanLink.Attach(this, () =>
            {
                // The register value is read with 0 decimals and rounded to an index. -1 clears
                // the selection.
                int i = (int)Math.Round(PLC.GetValue(PLC.DTBase, DTType, Addr, 0));
                // Values outside -1..Items.Count-1 are ignored. An open drop-down is not disturbed
                // while the user is choosing.
                if (!DroppedDown && i != SelectedIndex && i >= -1 && i < Items.Count)
                {
                    SelectedIndex = i;
                }
            });
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            // The write happens after the base handler, so it sends whatever SelectedIndex holds
            // at this point.
            PLC.SetValue(PLC.DTBase, DTType, Addr, 0, SelectedIndex);
        }
    }
}
