using IxroNix.YKM;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>读数显示：每次扫描按 Addr/DTType 读数据寄存器（ShowMode 为 Axis 时读轴号 Addr 的当前位置），显示 DecimalPlaces 位小数。</summary>
    public class PLCNumShow : MyLabel
    {
        /// <summary>寄存器地址。</summary>
        public int Addr { get; set; }

        public PLC.DT_Type DTType { get; set; }
        public PLC.ShowModeEnum ShowMode { get; set; }
        public ushort DecimalPlaces { get; set; } = 3;

        public PLCNumShow()
        {
            ScanLink.Attach(this, RefreshValue);
        }

        /// <summary>显示的值。</summary>
        public double Value => ShowMode == PLC.ShowModeEnum.Axis
            ? (YK_Controler.Enable ? YK_Controler.Card.Axis[Addr].Position : 0)
            : PLC.GetValue(PLC.DTBase, DTType, Addr, DecimalPlaces);

        public void RefreshValue()
        {
            // Text is assigned only on change, which avoids a repaint on every scan.
            string text = Value.ToString("F" + DecimalPlaces);
            if (Text != text)
            {
                Text = text;
            }
        }
    }
}
