using System;
using System.Collections.Generic;
using System.IO;
using IxroNix.Control.Main;
using IxroNix.Data.SerializerTool;

namespace IxroNix.Data
{
    /// <summary>
    /// 寄存器与位：界面的 PLC 控件和各工站读写的存储区，以及设备的运行状态。
    /// 字为 16 位；位地址写作 "字.位"，小数两位为位号（100.01 为第 100 字的第 1 位）。
    /// </summary>
    public static partial class PLC
    {
        /// <summary>位的种类：前三种是位区中的位（地址为 字.位），其余为按轴号或组号索引的命名位。</summary>
        public enum Bit_Type
        {
            /// <summary>请求位区 WXBase。</summary>
            WX = 0,
            /// <summary>反馈位区 WYBase。</summary>
            WY = 1,
            /// <summary>保持位区 WHRBase。</summary>
            WHR = 2,
            /// <summary>轴卡点动正转（地址为轴号）。</summary>
            Axis_CWSend = 10,
            /// <summary>轴卡点动反转（地址为轴号）。</summary>
            Axis_CCWSend = 11,
            /// <summary>轴状态字：示教前进/后退（地址为轴号）。</summary>
            H轴态_X轴示教前进 = 20,
            H轴态_X轴示教后退 = 21,
            /// <summary>组寄存器的手动位（地址为组号）。</summary>
            H丝网_X轴手动前进 = 30,
            /// <summary>
            /// NamedKey stores the enum value in its high bits. Two kinds sharing a value would
            /// share their bits.
            /// </summary>
            H丝网_X轴手动后退 = 31,
            H丝网_Y轴手动前进 = 32,
            H丝网_Y轴手动后退 = 33,
            H触针_Z轴手动正向 = 34,
            H触针_Z轴手动负向 = 35,
            H基台_X轴手动正向 = 36,
            H基台_X轴手动负向 = 37,
            H基台_Y轴手动回原 = 38,
            H基台_Y轴停止 = 39,
        }

        /// <summary>输入值的类型。</summary>
        public enum Data_Type
        {
            /// <summary>实数，按小数位数输入。</summary>
            SYS_REAL = 0,
        }

        /// <summary>数据寄存器中值的存放方式。</summary>
        public enum DT_Type
        {
            /// <summary>32 位浮点数，占两个字（低字在前）。</summary>
            REAL = 0,
            /// <summary>16 位有符号整数，占一个字，按小数位数缩放（1234、小数 3 位为 1.234）。</summary>
            INT = 1,
        }

        /// <summary>显示的来源。</summary>
        public enum ShowModeEnum
        {
            /// <summary>按地址与 DT_Type 读数据寄存器。</summary>
            AddrType = 0,
            /// <summary>地址为轴号，显示轴卡上该轴的当前位置。</summary>
            Axis = 1,
        }

        /// <summary>区的大小（字）。</summary>
        public const int AreaSize = 65536;

        /// <summary>请求位区、反馈位区、保持位区、数据寄存器区。</summary>
        public static readonly ushort[] WXBase = new ushort[AreaSize], WYBase = new ushort[AreaSize], WHRBase = new ushort[AreaSize], DTBase = new ushort[AreaSize];

        /// <summary>保持区（保持位区与数据寄存器区）断电保持：存于数据目录下的文件。</summary>
        private static string HoldFile => Path.Combine(Base.AppDataPath, "PLC_Hold.bin");

        /// <summary>启动时调用：读回上次关闭时存下的保持区；程序关闭前（Base.SaveWork）再存下。</summary>
        public static void ReadHold()
        {
            // With no file, such as on first start, both areas stay zero.
            if (File.Exists(HoldFile))
            {
                // The file holds [WHRBase, DTBase] in the order written below. A shorter array
                // makes Array.Copy throw.
                ushort[][] hold = File.ReadAllBytes(HoldFile).Deserialize<ushort[][]>();
                Array.Copy(hold[0], WHRBase, AreaSize);
                Array.Copy(hold[1], DTBase, AreaSize);
            }
            // Each call adds a handler, so the file is written once per ReadHold call. WX and WY
            // are not saved.
            Base.SaveWork += () => File.WriteAllBytes(HoldFile, new[] { WHRBase, DTBase }.Serialize());
        }

        /// <summary>按轴号或组号索引的命名位。</summary>
        private static readonly HashSet<long> namedBits = new HashSet<long>();

        /// <summary>
        /// Guards word writes in the areas and every use of namedBits.
        /// </summary>
        private static readonly object bitLock = new object();

        /// <summary>程序（工站）数量，也是下列状态表的长度。</summary>
        public const int ProgramCount = 32;

        /// <summary>各程序处于手动模式（开机为手动）。</summary>
        public static bool[] Manual = Fill(true);

        /// <summary>各程序处于自动模式。</summary>
        public static bool[] Auto = new bool[ProgramCount];

        /// <summary>各程序的安全门已关。</summary>
        public static bool[] DoorClose = Fill(true);

        /// <summary>各程序已回零。</summary>
        public static bool[] 回零完成 = new bool[ProgramCount];

        /// <summary>有程序在自动运行。</summary>
        public static bool Runing;

        /// <summary>PLC 扫描在运行（允许运动）。</summary>
        public static bool PLCRun;

        public delegate void ProClosingEventHandler();

        /// <summary>程序关闭事件。</summary>
        public static event ProClosingEventHandler ProClosing;

        /// <summary>程序关闭时调用：引发 ProClosing。</summary>
        public static void ProClose()
        {
            // Handlers run synchronously in subscription order; with none attached, nothing
            // happens.
            ProClosing?.Invoke();
        }

        /// <summary>
        /// Returns a ProgramCount-long table filled with value, for tables that start true.
        /// </summary>
        private static bool[] Fill(bool value)
        {
            bool[] a = new bool[ProgramCount];
            for (int i = 0; i < a.Length; i++)
            {
                a[i] = value;
            }
            return a;
        }

        /// <summary>位区：WX、WY、WHR 对应的区，命名位为 null。</summary>
        private static ushort[] BitArea(Bit_Type type)
        {
            // Null tells GetBit and SetBit to use namedBits instead.
            switch (type)
            {
                case Bit_Type.WX: return WXBase;
                case Bit_Type.WY: return WYBase;
                case Bit_Type.WHR: return WHRBase;
                default: return null;
            }
        }

        /// <summary>地址 字.位 拆为字号与位号。</summary>
        private static void SplitBit(double addr, out int word, out int bit)
        {
            // The epsilon lets 99.9999999, produced by arithmetic, count as word 100, bit 0.
            word = (int)Math.Floor(addr + 1e-6);
            // 100.01 gives bit 1 and 100.15 gives bit 15. Bits 16 and above read false, and writes
            // to them change nothing.
            bit = (int)Math.Round((addr - word) * 100);
        }

        /// <summary>读区中的位（地址 字.位）。</summary>
        public static bool GetBit(ushort[] area, double addr)
        {
            SplitBit(addr, out int word, out int bit);
            // Reads a single element without the lock.
            return (area[word] & (1 << bit)) != 0;
        }

        /// <summary>写区中的位（地址 字.位）。</summary>
        public static void SetBit(ushort[] area, double addr, bool value)
        {
            SplitBit(addr, out int word, out int bit);
            lock (bitLock)
            {
                // The read-modify-write runs under the lock, so two threads changing different
                // bits of one word do not lose either change.
                area[word] = (ushort)(value ? area[word] | (1 << bit) : area[word] & ~(1 << bit));
            }
        }

        /// <summary>读一个位：位区按 字.位，命名位按轴号或组号。</summary>
        public static bool GetBit(Bit_Type type, double addr)
        {
            ushort[] area = BitArea(type);
            if (area != null)
            {
                return GetBit(area, addr);
            }
            lock (bitLock)
            {
                // A named bit is set exactly when its key is present; all start false.
                return namedBits.Contains(NamedKey(type, addr));
            }
        }

        /// <summary>写一个位。</summary>
        public static void SetBit(Bit_Type type, double addr, bool value)
        {
            ushort[] area = BitArea(type);
            if (area != null)
            {
                SetBit(area, addr, value);
                return;
            }
            lock (bitLock)
            {
                if (value)
                {
                    namedBits.Add(NamedKey(type, addr));
                }
                else
                {
                    namedBits.Remove(NamedKey(type, addr));
                }
            }
        }

        /// <summary>
        /// The type goes in the high 32 bits and the truncated address in the low 32 bits, so 3.5
        /// and 3 are the same bit. The cast to uint keeps a negative address from overwriting the
        /// type bits.
        /// </summary>
        private static long NamedKey(Bit_Type type, double addr) => ((long)type << 32) | (uint)(int)addr;

        /// <summary>读数据寄存器中的值。</summary>
        public static double GetValue(ushort[] area, DT_Type type, int addr, int decimals)
        {
            switch (type)
            {
                case DT_Type.INT:
                    // The short cast restores the sign: 0xFFFF gives -1, and 1234 with three
                    // decimal places gives 1.234.
                    return (short)area[addr] / Math.Pow(10, decimals);
                default:
                    // The low word is at addr and the high word at addr + 1, so addr must be at
                    // most 65534.
                    return BitConverter.ToSingle(BitConverter.GetBytes(area[addr] | (area[addr + 1] << 16)), 0);
            }
        }

        /// <summary>写数据寄存器中的值。</summary>
        public static void SetValue(ushort[] area, DT_Type type, int addr, int decimals, double value)
        {
            switch (type)
            {
                case DT_Type.INT:
                    // Math.Round rounds halves to even. The value must fit a 16-bit signed word
                    // after scaling. This single-word write takes no lock.
                    area[addr] = (ushort)(short)Math.Round(value * Math.Pow(10, decimals));
                    break;
                default:
                    // Stored as float, so only about 7 significant digits remain: 0.1 reads back
                    // as 0.100000001490116.
                    int raw = BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0);
                    lock (bitLock)
                    {
                        // Low word first, matching GetValue.
                        area[addr] = (ushort)raw;
                        area[addr + 1] = (ushort)(raw >> 16);
                    }
                    break;
            }
        }
    }
}
