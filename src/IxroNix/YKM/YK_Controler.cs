using System;
using System.Runtime.InteropServices;
using YKCat2;

namespace IxroNix.YKM
{
    /// <summary>
    /// 运动控制卡的管理层：卡上的轴、轴组、各工站共享的状态位表 DisBase。
    /// 卡号固定为 0；每个轴组按顺序占用 6 个轴（x, y, z, a, b, c）。
    /// </summary>
    public static partial class YK_Controler
    {
        /// <summary>轴组数量，也是 DisBase.Bit_Base 的长度。</summary>
        public const int GroupCount = 32;

        /// <summary>控制卡已打开。</summary>
        public static bool Enable;

        /// <summary>各工站（轴组）共享的状态位表。</summary>
        public static YK_DisBase DisBase = new YK_DisBase(GroupCount);

        /// <summary>控制卡与它的轴。</summary>
        public static YK_Card Card = new YK_Card(GroupCount * 6);

        /// <summary>轴组，下标即组号。</summary>
        public static Group[] Groups = new Group[GroupCount];

        /// <summary>点位移动方式。1 为绝对（圆弧与拍照点的 X1/Y1 移动，src/PLC 同处为 绝对/ABS）。</summary>
        public enum Posi_Mode
        {
            Relative = 0,
            Absolute = 1,
            /// <summary>
            /// Rel is an alias of Absolute (1), not of Relative, so passing Rel gives absolute
            /// moves.
            /// </summary>
            Rel = Absolute,
            快速定位移动_不带插补 = 2,
        }

        /// <summary>
        /// This runs on first use of YK_Controler, after the DisBase and Card initializers, so
        /// Groups and PanelScan find them built.
        /// </summary>
        static YK_Controler()
        {
            for (uint g = 0; g < GroupCount; g++)
            {
                // Group g takes axes 6g to 6g+5, so group 2 uses axes 12 to 17. Card holds 32 × 6
                // = 192 axes to match.
                Groups[g] = new Group(g, new uint[] { g * 6, g * 6 + 1, g * 6 + 2, g * 6 + 3, g * 6 + 4, g * 6 + 5 });
            }
            Enable = true;
            // PanelScan is attached once here and runs on every PLC scan from the first use of
            // YK_Controler on.
            IxroNix.Data.PLC.Work += PanelScan;
        }

        /// <summary>
        /// 两轴移动到 (Pos1, Pos2)；Relative 时为相对当前位置的距离。速度 Vel，加减速取各轴的 Acc/Dec。
        /// </summary>
        public static void Line2(YK_Axis Axis1, YK_Axis Axis2, double Pos1, double Pos2, double Vel, Posi_Mode Mode)
        {
            // Relative mode adds the current positions first. The two axes are then started one
            // after the other as separate moves, not as an interpolated line.
            if (Mode == Posi_Mode.Relative)
            {
                Pos1 += Axis1.Position;
                Pos2 += Axis2.Position;
            }
            Axis1.MoveTo(Pos1, Vel);
            Axis2.MoveTo(Pos2, Vel);
        }
    }

    /// <summary>各工站共享的状态位表，按组号索引。</summary>
    public class YK_DisBase
    {
        public YK_DisBit[] Bit_Base;

        public unsafe YK_DisBase(int count)
        {
            Bit_Base = new YK_DisBit[count];
            for (int i = 0; i < count; i++)
            {
                // Each slot's calibration has its own AllocHGlobal block, so its address does not
                // move with the Bit_Base array. Init zeroes it because the memory starts
                // undefined.
                Bit_Base[i].ccd = Marshal.AllocHGlobal(sizeof(CCD_Position));
                Bit_Base[i].CCD_Pos.Init();
            }
        }
    }

    /// <summary>一个工站（轴组）的状态位。</summary>
    public partial struct YK_DisBit
    {
        /// <summary>工站程序运行中。</summary>
        public bool Busy;
        /// <summary>请求运行（PLC 置位，工站开始运行后复位）。</summary>
        public bool RunEn;
        /// <summary>运行线程存活。</summary>
        public bool IsAlive;
        public bool OnlyVision, VisionMan, ValveEN, UpDate;
        public bool IsDoubleY, IsDoublePanle, IsPlatformCylinder, IsUV, IsUVCylinder, IsFOF, IsCJCylinder, IsCJ;
        public int ProgramNum, UnitNum, ALM_Code, MoveOffsetCount, MoveOffsetNum;
        public byte UseNum, SubNo;
        /// <summary>控制卡上轴组的状态（由 YKM_ReadGroupStatusBase 刷新）。</summary>
        public YKS_GroupStatusBase GroupStatus;

        /// <summary>
        /// ccd is zero in any YK_DisBit not built by YK_DisBase, and CCD_Pos on such a value
        /// dereferences a null pointer.
        /// </summary>
        internal IntPtr ccd;

        /// <summary>相机标定结果（位于固定内存，可取其地址）。</summary>
        public unsafe ref CCD_Position CCD_Pos => ref *(CCD_Position*)ccd;
    }

    /// <summary>控制卡：轴按轴号索引。</summary>
    public class YK_Card
    {
        public YK_Axis[] Axis;

        public YK_Card(int count)
        {
            Axis = new YK_Axis[count];
            for (int i = 0; i < count; i++)
            {
                Axis[i] = new YK_Axis((ushort)i);
            }
        }
    }

    /// <summary>轴组：组内各轴（x, y, z, a, b, c）的轴号，创建时设给卡上的组 index。</summary>
    public partial class Group
    {
        public readonly uint[] Axiss;

        public Group(uint index, uint[] axiss)
        {
            Axiss = axiss;
            ProCon.YKM_GroupSetAxis(0, index, axiss);
        }
    }
}
