using System;
using Bit_Type = IxroNix.Data.PLC.Bit_Type;

namespace IxroNix.YKM
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 工站在 PLC 中的地址分块，以及每次 PLC 扫描时卡对 PLC 位的响应：
    /// 点动位按住时轴按点动速度移动，工站请求位（WX）的状态作为反馈位（WY）送回，轴组位置写入显示寄存器。
    /// </summary>
    public static partial class YK_Controler
    {
        /// <summary>工站 g 的请求位 / 反馈位首字（每组 4 个字）。</summary>
        public static int AddrWX(int g) => 100 + g * 4;

        /// <summary>工站 g 的保持位字。</summary>
        public static int AddrHR(int g) => 100 + g;

        /// <summary>工站 g 的数据寄存器首字（每组 200 个字）。</summary>
        public static int AddrDT(int g) => 1000 + g * 200;

        /// <summary>轴组位置 X、Y、Z、A、B、C 在工站数据寄存器中的偏移（实数，各占两个字）。</summary>
        public const int GroupShowDT = 78;

        /// <summary>点动速度：低速与高速（JOG_Fast_Flag）。</summary>
        public static double JogVel = 10, JogFastVel = 50;

        static DateTime lastScan;

        /// <summary>每次 PLC 扫描调用（静态构造时挂到 PLC.Work 上）。</summary>
        static void PanelScan()
        {
            DateTime now = DateTime.Now;
            // The first scan moves nothing (dt is 0). A long gap is capped at 0.1 s, so at JogVel
            // 10 one step is at most 1.
            double dt = lastScan == default(DateTime) ? 0 : Math.Min((now - lastScan).TotalSeconds, 0.1);
            lastScan = now;
            double step = (YK_Axis.JOG_Fast_Flag ? JogFastVel : JogVel) * dt;
            int[] dir = new int[Card.Axis.Length];
            for (int i = 0; i < dir.Length; i++)
            {
                // Axis bits are indexed by axis number, and the group bits below by group number.
                // All sources add up, so opposite presses cancel.
                dir[i] = Jog(Bit_Type.Axis_CWSend, Bit_Type.Axis_CCWSend, i) + Jog(Bit_Type.H轴态_X轴示教前进, Bit_Type.H轴态_X轴示教后退, i);
            }
            for (int g = 0; g < GroupCount; g++)
            {
                uint[] a = Groups[g].Axiss;
                dir[a[0]] += Jog(Bit_Type.H丝网_X轴手动前进, Bit_Type.H丝网_X轴手动后退, g);
                dir[a[1]] += Jog(Bit_Type.H丝网_Y轴手动前进, Bit_Type.H丝网_Y轴手动后退, g);
                dir[a[2]] += Jog(Bit_Type.H触针_Z轴手动正向, Bit_Type.H触针_Z轴手动负向, g);
                // a[5] is the c axis of the group.
                dir[a[5]] += Jog(Bit_Type.H基台_X轴手动正向, Bit_Type.H基台_X轴手动负向, g);
                for (int w = 0; w < 4; w++)
                {
                    PLC.WYBase[AddrWX(g) + w] = PLC.WXBase[AddrWX(g) + w];
                }
                for (int i = 0; i < 6; i++)
                {
                    // Each real takes two words, so X is at offset 78, Y at 80, and so on up to C
                    // at 88.
                    PLC.SetValue(PLC.DTBase, PLC.DT_Type.REAL, AddrDT(g) + GroupShowDT + 2 * i, 3, Card.Axis[a[i]].Position);
                }
            }
            for (int i = 0; i < dir.Length; i++)
            {
                if (dir[i] != 0 && step > 0)
                {
                    YK_Axis axis = Card.Axis[i];
                    // Only the sign of dir counts, so two sources pressing the same way do not go
                    // faster. step / dt is the jog speed in use.
                    axis.MoveTo(axis.Position + Math.Sign(dir[i]) * step, step / dt);
                }
            }
        }

        /// <summary>正向位置位为 1，反向位置位为 -1。</summary>
        static int Jog(Bit_Type forward, Bit_Type backward, int addr)
        {
            return (PLC.GetBit(forward, addr) ? 1 : 0) - (PLC.GetBit(backward, addr) ? 1 : 0);
        }
    }
}
