namespace IxroNix.Data.Main
{
    /// <summary>工站的一个位：所在位区与地址（字.位）；界面的 PLCButton 按 Addr.Addr 绑定到它。</summary>
    public class BoolClass
    {
        /// <summary>位地址。</summary>
        public struct BitAddr
        {
            /// <summary>字.位（100.01 为第 100 字的第 1 位）。</summary>
            public double Addr;
        }

        /// <summary>所在位区（PLC.WXBase、PLC.WYBase 或 PLC.WHRBase）。</summary>
        public ushort[] Area;

        /// <summary>
        /// Bit numbers are two decimal places: 100.1 means word 100, bit 10, not bit 1.
        /// </summary>
        public BitAddr Addr;

        public BoolClass()
        {
            // Addr stays 0 here, which is word 0, bit 0 of WXBase.
            Area = PLC.WXBase;
        }

        public BoolClass(ushort[] Area, double Addr)
        {
            this.Area = Area;
            this.Addr.Addr = Addr;
        }

        /// <summary>位的状态。</summary>
        public bool Value
        {
            // Reads and writes go straight to the shared area; nothing is cached.
            get => PLC.GetBit(Area, Addr.Addr);
            set => PLC.SetBit(Area, Addr.Addr, value);
        }
    }

    /// <summary>工站的一个数值：数据寄存器中的地址与存放方式；界面的 PLCNumInput/PLCNumShow 按 Addr 绑定到它。</summary>
    public class DoubleClass
    {
        /// <summary>所在区（PLC.DTBase）。</summary>
        public ushort[] Area;

        /// <summary>
        /// REAL occupies Addr and Addr + 1.
        /// </summary>
        public PLC.DT_Type Type;

        /// <summary>寄存器地址（字）。</summary>
        public ushort Addr;

        /// <summary>小数位数（INT 的缩放）。</summary>
        public int DecimalPlaces;

        public DoubleClass(ushort[] Area, PLC.DT_Type Type, ushort Addr, int DecimalPlaces)
        {
            this.Area = Area;
            this.Type = Type;
            this.Addr = Addr;
            this.DecimalPlaces = DecimalPlaces;
        }

        /// <summary>寄存器中的值。</summary>
        public double Value
        {
            get => PLC.GetValue(Area, Type, Addr, DecimalPlaces);
            // For INT, only -32.768 to 32.767 fits with three decimal places.
            set => PLC.SetValue(Area, Type, Addr, DecimalPlaces, value);
        }
    }
}
