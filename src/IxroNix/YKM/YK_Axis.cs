using System.Runtime.InteropServices;
using YKCat2;

namespace IxroNix.YKM
{
    /// <summary>控制卡上的一个轴：位置与状态从卡读取，参数保存在此。</summary>
    public unsafe partial class YK_Axis
    {
        /// <summary>点动高速（所有轴共用）。</summary>
        public static bool JOG_Fast_Flag;

        /// <summary>轴号。</summary>
        public readonly ushort Num;

        /// <summary>最高速度、加速度、减速度。</summary>
        public double MaxVelocity = 1000, Acc = 1000, Dec = 1000;

        /// <summary>每转距离与每转脉冲数（编码器细分）。</summary>
        public double TurnDistance = 10;
        public int EnCoderSubdivide = 10000;

        /// <summary>点位移动最高速度（共享内存中的值）。</summary>
        public readonly double* DotMaxVel;

        public YK_Axis(ushort num)
        {
            Num = num;
            // Unmanaged memory gives the value a fixed address that other code can hold. It is not
            // cleared on allocation, hence the value written next.
            DotMaxVel = (double*)Marshal.AllocHGlobal(sizeof(double));
            *DotMaxVel = 100;
        }

        /// <summary>
        /// Each read queries the card. Position, Busy and INP each read separately, so two of them
        /// in one expression can see different moments.
        /// </summary>
        YKS_AxisStatus Status
        {
            get
            {
                YKS_AxisStatus st = default;
                ProCon.YKM_ReadAxisStatus(0, Num, ref st);
                return st;
            }
        }

        /// <summary>当前位置。</summary>
        public double Position => Status.position;

        bool busy;

        /// <summary>轴忙：卡上运动中，或被程序占用（可由程序置位/复位）。</summary>
        public bool Busy
        {
            // Busy can be true while INP is also true, when the program has set busy on a stopped
            // axis.
            get => busy || Status.busy != YKE_BOOL.YKE_BOOL_FALSE;
            set => busy = value;
        }

        /// <summary>到位：卡上轴已停止。</summary>
        public bool INP => Status.busy == YKE_BOOL.YKE_BOOL_FALSE;

        /// <summary>伺服使能。</summary>
        public bool PowerOn => Status.power_on != YKE_BOOL.YKE_BOOL_FALSE;

        /// <summary>已回零。</summary>
        public bool IsHomed => Status.homed != YKE_BOOL.YKE_BOOL_FALSE;

        /// <summary>点位移动到 Pos（绝对位置），速度 Vel。</summary>
        public void MoveTo(double Pos, double Vel)
        {
            YKS_AxisMoveAbsolute cfg = new YKS_AxisMoveAbsolute
            {
                position = Pos,
                motion = new YKS_AxisProfileMotion { velocity = Vel, acceleration = Acc, deceleration = Dec, jerk_acc = Acc * 30, jerk_dec = Dec * 30 },
            };
            ProCon.YKM_AxisMoveAbsolute(0, Num, cfg);
        }
    }
}
