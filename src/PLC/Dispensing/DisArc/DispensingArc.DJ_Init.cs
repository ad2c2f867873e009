/*
 * Resets a DispensingArc before a run. It closes the valve and clears camera, Z, AOI, Action and
 * alarm state. It selects offset entry 0 and takes the present X, Y, A and C positions plus the Z
 * wait height as both the current and the start point. It then runs Path_Param, queues that point
 * as a line move with the given time, and sends AxisX1/AxisY1 an absolute two-axis move.
 */
using System;
using System.Numerics;
using PLC.YKM;
using PLC.DispensingEx;

namespace PLC.Dispensing.DisArc
{
    public unsafe partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// 空间圆弧点胶初始化数据
        /// </summary>
        public partial struct DJ_Init
        {
            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="time"></param>
            /// <param name="Dis"></param>
            internal readonly void Init(int time, DispensingArc Dis)
            {
                //胶阀关
                Dis.Valve.Y_EX = true;
                Dis.Valve.Out = false;

                //相机偏移清空
                if (Dis.CameraNum>=0)
                {
                    // Camera offsets are cleared only when CameraNum is zero or more; a negative
                    // CameraNum leaves CCD_Pos_List and CCD_Pos untouched.
                    for (int i = 0; i < Dis.CCD_Pos_List.Length; i++)
                    {
                        Dis.CCD_Pos_List[i].Init();
                    }
                    // CCD_Pos is a pointer, so Init runs on the struct it points to.
                    Dis.CCD_Pos->Init();
                }

                //Z轴偏移清空，AOI点位科目空，Action指令科目空，错误位置恢复无错误状态
                Dis.ZOffset = 0;
                Dis.Z_AlgorithmNum = -1;
                Dis.ClearCount = 0;
                for (int i = 0; i < Dis.AOI.Count; i++)
                {
                    Dis.AOI[i].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                }
                for (int i = 0; i <= Dis.Action.Count - 1; i++)
                {
                    Dis.Action[i].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                }
                Dis.ALM_Code = 0;

                //MoveOffset组合初始化为0
                Dis.MoveOffset.Num = 0;

                //起点坐标
                Dis.CurrentDot.Position.X = Dis.AxisX.Position - Dis.MiniOffset.X - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                Dis.CurrentDot.Position.Y = Dis.AxisY.Position - Dis.MiniOffset.Y - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                // Z is taken from WaitPos_Z rather than from an axis reading.
                Dis.CurrentDot.Position.Z = Dis.WaitPos_Z - Dis.MiniOffset.Z - Dis.MoveOffset.Z[Dis.MoveOffset.Num];

                //A轴更新数据
                Dis.CurrentDot.A = Dis.AxisA.Position;

                //C轴更新数据
                Dis.CurrentDot.C = Dis.AxisC.Position;

                //点胶方式
                Dis.CurrentDot.Type = DJ_Type.直线;

                //上升速度
                Dis.CurrentDot.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed/100;

                //补偿参数
                Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;

                //点胶偏移清零
                Dis.CurrentDot.PtPos.X = 0;
                Dis.CurrentDot.PtPos.Y = 0;

                //运行的起点点位
                Dis.StartDot.Position.X = Dis.CurrentDot.Position.X;
                Dis.StartDot.Position.Y = Dis.CurrentDot.Position.Y;
                Dis.StartDot.Position.Z = Dis.CurrentDot.Position.Z;
                Dis.StartDot.Vel = Dis.CurrentDot.Vel;
                Dis.StartDot.Type = Dis.CurrentDot.Type;
                Dis.StartDot.MoveSelect = Dis.MoveOffset.Num;
                Dis.StartDot.PtPos.X = 0;
                Dis.StartDot.PtPos.Y = 0;

                Dis.Path_Param();

                Dis.Conti_Line(Dis.CurrentDot,false,(uint)time);

                // In absolute mode, with the speed read through the DotMaxVel pointer.
                YK_Controler.Line2(Dis.AxisX1, Dis.AxisY1, Dis.CurrentDot.PtPos.X, Dis.CurrentDot.PtPos.Y, *Dis.AxisX1.DotMaxVel, YK_Controler.Posi_Mode.Absolute);
            }
        }
    }
}
