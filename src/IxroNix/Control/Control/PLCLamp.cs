using System.Drawing;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>指示灯：每次扫描按 RType/RAddr 读位，亮时背景为 OnColor，灭时为 OffColor。</summary>
    public class PLCLamp : MyLabel
    {
        public PLC.Bit_Type RType { get; set; }
        public double RAddr { get; set; }
        public Color OnColor { get; set; } = Color.LimeGreen;
        public Color OffColor { get; set; } = Color.Gray;

        public PLCLamp()
        {
            ScanLink.Attach(this, () => BackColor = PLC.GetBit(RType, RAddr) ? OnColor : OffColor);
        }
    }
}
