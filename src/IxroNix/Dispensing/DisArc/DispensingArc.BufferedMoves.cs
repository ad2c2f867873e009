/*
 * Queues motion, delay and valve-output commands into a per-head group buffer on the motion
 * controller, then starts and monitors that group. Each Conti_ method first checks that the PLC
 * runs and all seven axes are powered and homed. It then writes the group velocity profile, sends
 * one absolute linear move for its set of axes, and records the end point in StartDot[Num].
 * BufDelay and Output_Valve add timed and compare-triggered steps to the same buffer, each tagged
 * with a caller-supplied mark. Execute waits for the axes, refreshes the group status and starts
 * the group; GetState fills the shared status entry that CheckBufferOK, GetFreeBuffer and
 * GetCurMark read. The group number is GroupIndex plus Num throughout.
 */
using System;
using System.Threading;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using YKCat2;
using IxroNix.Control;
using System.Windows.Forms;
using Garretor.Repository;
using IxroNix.Data.Main;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.DisArc {
    public partial class DispensingArc : IxroNix.DispensingEx.DispensingArcEx {

        /// <summary>
        /// 直线插补到指定位置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Line(int Num, int Cam_Dis, DJ_Position EndDot, bool Smooth, uint mark) {
            // X and Z axes are looked up by Cam_Dis while Y, A, C, X1 and Y1 use Num, so both
            // indexes must be valid. A stopped PLC or any unpowered axis throws before anything is
            // sent to the controller.
            if (!IxroNix.Data.PLC.PLCRun || !this.AxisX[Cam_Dis].PowerOn || !this.AxisY[Num].PowerOn || !this.AxisZ[Cam_Dis].PowerOn || 
                !this.AxisA[Num].PowerOn || !this.AxisC[Num].PowerOn || !this.AxisX1[Num].PowerOn || !this.AxisY1[Num].PowerOn) {
                throw new System.ArgumentException("PowerOn");
            }
            // Every one of the seven axes must report IsHomed, using the same Cam_Dis and Num
            // split as the power check.
            if (!this.AxisX[Cam_Dis].IsHomed || !this.AxisY[Num].IsHomed || !this.AxisZ[Cam_Dis].IsHomed || 
                !this.AxisA[Num].IsHomed || !this.AxisC[Num].IsHomed || !this.AxisX1[Num].IsHomed || !this.AxisY1[Num].IsHomed) {
                throw new System.ArgumentException("NotIshome");
            }
            // Zero or negative velocity is rejected. The checks run in this order, so a power
            // fault is reported ahead of a homing or velocity fault.
            if (EndDot.Vel <= 0) {
                throw new System.ArgumentException("VelError");
            }

            // SetMask is called with the XYZCA mode before any controller call; the Z and C
            // variants below pass their own mode.
            this.SetMask(Num, Cam_Dis, MoveMode.XYZCA);

            YKE_RESULT_CODE Result;

            // Acceleration and deceleration both come from the X axis selected by Cam_Dis, and
            // jerk is thirty times that value; the velocity is taken from the end point.
            YKS_GroupVelConfig group_Vel = new YKS_GroupVelConfig() {
                acceleration = AxisX[Cam_Dis].Acc,
                deceleration = AxisX[Cam_Dis].Acc,
                jerk = AxisX[Cam_Dis].Acc * 30,
                velocity = EndDot.Vel
            };
            // The profile is written to group GroupIndex + Num before the move command is sent.
            Result = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex + (uint)Num, group_Vel);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupWriteVelConfig", Result, true);

            // The axis mask goes with the position fields filled in below: this method sets x, y,
            // z, a and c, while Conti_CZ, Conti_C and Conti_Z use other mask values with fewer
            // fields.
            YKS_MoveLinearAbsoluteConfig cmdLinearMove = new YKS_MoveLinearAbsoluteConfig() {
                mark = mark,
                axis_mask = 47
            };
            // Each linear target adds the base offset lastPosition[Num] and the MoveOffset entry
            // chosen by EndDot.MoveSelect. For example, X 10 with base 100 and offset 2.5 gives
            // 112.5. A and C are sent as given, with no offsets.
            cmdLinearMove.position.x = EndDot.Position.X + lastPosition[Num].X + MoveOffset[Num].X[EndDot.MoveSelect];
            cmdLinearMove.position.y = EndDot.Position.Y + lastPosition[Num].Y + MoveOffset[Num].Y[EndDot.MoveSelect];
            cmdLinearMove.position.z = EndDot.Position.Z + lastPosition[Num].Z + MoveOffset[Num].Z[EndDot.MoveSelect];
            cmdLinearMove.position.a = EndDot.A;
            cmdLinearMove.position.c = EndDot.C;

            // Smooth moves use the limited buffer mode with a smoothing transition whose x, y and
            // z parameter is this head's CornerDistance. Otherwise the aborting buffer mode with
            // no transition is used.
            if (Smooth) {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_LIMITED;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_SMOOTH_PARAMETER;
                cmdLinearMove.trans_para.x = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.y = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.z = DJINIT[Num].CornerDistance;
            } else {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_ABORTING;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_NONE;
            }
            Result = YKCat2.ProCon.YKM_MoveLinearAbsolute(0, GroupIndex + (uint)Num, cmdLinearMove);
            IxroNix.Data.PLC.ErrProcess("YKM_MoveLinearAbsolute", Result, true);

            // StartDot keeps the raw end point without lastPosition or MoveOffset added, so it
            // differs from the commanded target whenever those offsets are nonzero.
            StartDot[Num].Position.X = EndDot.Position.X;
            StartDot[Num].Position.Y = EndDot.Position.Y;
            StartDot[Num].Position.Z = EndDot.Position.Z;

            StartDot[Num].PtPos.X = EndDot.PtPos.X;
            StartDot[Num].PtPos.Y = EndDot.PtPos.Y;
            StartDot[Num].A = EndDot.A;
            StartDot[Num].C = EndDot.C;
            StartDot[Num].Vel = EndDot.Vel;

            StartDot[Num].Type = EndDot.Type;
            // MoveSelect is set from MoveOffset[Num].Num, not copied from EndDot.MoveSelect.
            StartDot[Num].MoveSelect = MoveOffset[Num].Num;
        }
        #region Z/C 轴运动
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_CZ(int Num, int Cam_Dis, DJ_Position EndDot, bool Smooth, uint mark) {
            // Same power, homing and velocity checks as Conti_Line, in the same order.
            if (!IxroNix.Data.PLC.PLCRun || !this.AxisX[Cam_Dis].PowerOn || !this.AxisY[Num].PowerOn || !this.AxisZ[Cam_Dis].PowerOn ||
               !this.AxisA[Num].PowerOn || !this.AxisC[Num].PowerOn || !this.AxisX1[Num].PowerOn || !this.AxisY1[Num].PowerOn) {
                throw new System.ArgumentException("PowerOn");
            }
            if (!this.AxisX[Cam_Dis].IsHomed || !this.AxisY[Num].IsHomed || !this.AxisZ[Cam_Dis].IsHomed ||
                !this.AxisA[Num].IsHomed || !this.AxisC[Num].IsHomed || !this.AxisX1[Num].IsHomed || !this.AxisY1[Num].IsHomed) {
                throw new System.ArgumentException("NotIshome");
            }
            if (EndDot.Vel <= 0) {
                throw new System.ArgumentException("VelError");
            }
            this.SetMask(Num, Cam_Dis, MoveMode.CZ);

            YKE_RESULT_CODE Result;

            // Acceleration, deceleration and jerk come from the C axis of head Num here, not from
            // the X axis.
            YKS_GroupVelConfig group_Vel = new YKS_GroupVelConfig() {
                acceleration = AxisC[Num].Acc,
                deceleration = AxisC[Num].Acc,
                jerk = AxisC[Num].Acc * 30,
                velocity = EndDot.Vel
            };
            Result = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex + (uint)Num, group_Vel);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupWriteVelConfig", Result, true);

            // Only c and z are filled. z gets the same lastPosition and MoveOffset additions as in
            // Conti_Line, while c is used as given.
            YKS_MoveLinearAbsoluteConfig cmdLinearMove = new YKS_MoveLinearAbsoluteConfig() {
                mark = mark,
                axis_mask = 36
            };
            cmdLinearMove.position.c = EndDot.C;
            cmdLinearMove.position.z = EndDot.Position.Z + lastPosition[Num].Z + MoveOffset[Num].Z[EndDot.MoveSelect];

            if (Smooth) {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_LIMITED;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_SMOOTH_PARAMETER;
                cmdLinearMove.trans_para.x = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.y = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.z = DJINIT[Num].CornerDistance;
            } else {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_ABORTING;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_NONE;
            }
            Result = YKCat2.ProCon.YKM_MoveLinearAbsolute(0, GroupIndex + (uint)Num, cmdLinearMove);
            IxroNix.Data.PLC.ErrProcess("YKM_MoveLinearAbsolute", Result, true);
            // StartDot still takes X, Y, A and every other field from EndDot even though only Z
            // and C move. Whatever EndDot holds for the unmoved axes therefore becomes the
            // recorded start point.
            StartDot[Num].Position.X = EndDot.Position.X;
            StartDot[Num].Position.Y = EndDot.Position.Y;
            StartDot[Num].Position.Z = EndDot.Position.Z;

            StartDot[Num].PtPos.X = EndDot.PtPos.X;
            StartDot[Num].PtPos.Y = EndDot.PtPos.Y;
            StartDot[Num].A = EndDot.A;
            StartDot[Num].C = EndDot.C;
            StartDot[Num].Vel = EndDot.Vel;

            StartDot[Num].Type = EndDot.Type;
            StartDot[Num].MoveSelect = MoveOffset[Num].Num;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_C(int Num, int Cam_Dis, DJ_Position EndDot, bool Smooth, uint mark) {
            // Same power, homing and velocity checks as the other move methods.
            if (!IxroNix.Data.PLC.PLCRun || !this.AxisX[Cam_Dis].PowerOn || !this.AxisY[Num].PowerOn || !this.AxisZ[Cam_Dis].PowerOn ||
                !this.AxisA[Num].PowerOn || !this.AxisC[Num].PowerOn || !this.AxisX1[Num].PowerOn || !this.AxisY1[Num].PowerOn) {
                throw new System.ArgumentException("PowerOn");
            }
            if (!this.AxisX[Cam_Dis].IsHomed || !this.AxisY[Num].IsHomed || !this.AxisZ[Cam_Dis].IsHomed ||
                !this.AxisA[Num].IsHomed || !this.AxisC[Num].IsHomed || !this.AxisX1[Num].IsHomed || !this.AxisY1[Num].IsHomed) {
                throw new System.ArgumentException("NotIshome");
            }
            if (EndDot.Vel <= 0) {
                throw new System.ArgumentException("VelError");
            }

            this.SetMask(Num, Cam_Dis, MoveMode.C);

            YKE_RESULT_CODE Result;

            // The profile is taken from the C axis of head Num.
            YKS_GroupVelConfig group_Vel = new YKS_GroupVelConfig() {
                acceleration = AxisC[Num].Acc,
                deceleration = AxisC[Num].Acc,
                jerk = AxisC[Num].Acc * 30,
                velocity = EndDot.Vel
            };
            Result = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex + (uint)Num, group_Vel);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupWriteVelConfig", Result, true);

            YKS_MoveLinearAbsoluteConfig cmdLinearMove = new YKS_MoveLinearAbsoluteConfig() {
                mark = mark,
                axis_mask = 32
            };
            // Only the C target is set, taken from EndDot.C with no offset applied.
            cmdLinearMove.position.c = EndDot.C;

            if (Smooth) {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_LIMITED;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_SMOOTH_PARAMETER;
                cmdLinearMove.trans_para.x = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.y = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.z = DJINIT[Num].CornerDistance;
            } else {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_ABORTING;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_NONE;
            }
            Result = YKCat2.ProCon.YKM_MoveLinearAbsolute(0, GroupIndex + (uint)Num, cmdLinearMove);
            IxroNix.Data.PLC.ErrProcess("YKM_MoveLinearAbsolute", Result, true);
            // StartDot is overwritten from EndDot in full, as in the other move methods, although
            // only C moves.
            StartDot[Num].Position.X = EndDot.Position.X;
            StartDot[Num].Position.Y = EndDot.Position.Y;
            StartDot[Num].Position.Z = EndDot.Position.Z;

            StartDot[Num].PtPos.X = EndDot.PtPos.X;
            StartDot[Num].PtPos.Y = EndDot.PtPos.Y;
            StartDot[Num].A = EndDot.A;
            StartDot[Num].C = EndDot.C;
            StartDot[Num].Vel = EndDot.Vel;

            StartDot[Num].Type = EndDot.Type;
            StartDot[Num].MoveSelect = MoveOffset[Num].Num;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Z(int Num, int Cam_Dis, DJ_Position EndDot, bool Smooth, uint mark) {
            // Same power, homing and velocity checks as the other move methods.
            if (!IxroNix.Data.PLC.PLCRun || !this.AxisX[Cam_Dis].PowerOn || !this.AxisY[Num].PowerOn || !this.AxisZ[Cam_Dis].PowerOn ||
                !this.AxisA[Num].PowerOn || !this.AxisC[Num].PowerOn || !this.AxisX1[Num].PowerOn || !this.AxisY1[Num].PowerOn) {
                throw new System.ArgumentException("PowerOn");
            }
            if (!this.AxisX[Cam_Dis].IsHomed || !this.AxisY[Num].IsHomed || !this.AxisZ[Cam_Dis].IsHomed ||
                !this.AxisA[Num].IsHomed || !this.AxisC[Num].IsHomed || !this.AxisX1[Num].IsHomed || !this.AxisY1[Num].IsHomed) {
                throw new System.ArgumentException("NotIshome");
            }
            if (EndDot.Vel <= 0) {
                throw new System.ArgumentException("VelError");
            }

            this.SetMask(Num, Cam_Dis, MoveMode.Z);

            YKE_RESULT_CODE Result;

            // The profile is taken from the Z axis selected by Cam_Dis.
            YKS_GroupVelConfig group_Vel = new YKS_GroupVelConfig() {
                acceleration = AxisZ[Cam_Dis].Acc,
                deceleration = AxisZ[Cam_Dis].Acc,
                jerk = AxisZ[Cam_Dis].Acc * 30,
                velocity = EndDot.Vel
            };
            Result = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex + (uint)Num, group_Vel);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupWriteVelConfig", Result, true);

            YKS_MoveLinearAbsoluteConfig cmdLinearMove = new YKS_MoveLinearAbsoluteConfig() {
                mark = mark,
                axis_mask = 04
            };
            // The Z target gets lastPosition and MoveOffset added as in Conti_Line; no other
            // position field is set.
            cmdLinearMove.position.z = EndDot.Position.Z + lastPosition[Num].Z + MoveOffset[Num].Z[EndDot.MoveSelect];

            if (Smooth) {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_LIMITED;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_SMOOTH_PARAMETER;
                cmdLinearMove.trans_para.x = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.y = DJINIT[Num].CornerDistance;
                cmdLinearMove.trans_para.z = DJINIT[Num].CornerDistance;
            } else {
                cmdLinearMove.buffer_mode = YKE_BUFFER_MODE.YK_ABORTING;
                cmdLinearMove.trans_mode = YKE_TRANSITION_MODE.YK_NONE;
            }
            Result = YKCat2.ProCon.YKM_MoveLinearAbsolute(0, GroupIndex + (uint)Num, cmdLinearMove);
            IxroNix.Data.PLC.ErrProcess("YKM_MoveLinearAbsolute", Result, true);
            // StartDot is copied from EndDot in full, as in the other move methods.
            StartDot[Num].Position.X = EndDot.Position.X;
            StartDot[Num].Position.Y = EndDot.Position.Y;
            StartDot[Num].Position.Z = EndDot.Position.Z;

            StartDot[Num].PtPos.X = EndDot.PtPos.X;
            StartDot[Num].PtPos.Y = EndDot.PtPos.Y;
            StartDot[Num].A = EndDot.A;
            StartDot[Num].C = EndDot.C;
            StartDot[Num].Vel = EndDot.Vel;

            StartDot[Num].Type = EndDot.Type;
            StartDot[Num].MoveSelect = MoveOffset[Num].Num;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BufDelay(int Num, double delayTime, uint mark) {
            // A delay of exactly zero queues nothing. Any other value, including a negative one,
            // is sent to the group as a millisecond delay carrying the given mark.
            if (delayTime == 0) return;

            YKS_GroupDelayConfig cmdDelay = new YKS_GroupDelayConfig() {
                delay_ms = delayTime,
                mark = mark,
            };
            YKE_RESULT_CODE resultDelay = YKCat2.ProCon.YKM_GroupDelay(0, GroupIndex + (uint)Num, cmdDelay);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupDelay", resultDelay, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_Valve(int Num, bool Value, uint mark, uint span = 0, double time_dist_rate = 0, YKE_GROUP_COMPARE_MODE mode = YKE_GROUP_COMPARE_MODE.YKM_GROUP_COMPARE_NEXT_DOT) {
            // Builds a compare-mode group output rather than a direct write. The byte and bit come
            // from the valve's ActualAddr CH and No, and Value becomes 0 or 1. The compare source
            // is the shared CmpType field, and the compare mode defaults to the next-dot mode.
            // Unlike the move methods, no PLC, power or homing check is made first.
            YKS_GroupDoConfig cmdOut = new YKS_GroupDoConfig() {
                time_dist_on = 0,
                time_dist_off = 0,
                cmp_mode = mode,
                out_mode = YKE_GROUP_DO_MODE.YKM_GOUP_DO_COMPARE,
                byte_index = (uint)Valve[Num].ActualAddr.CH,
                bit_offset = (uint)Valve[Num].ActualAddr.No,
                value = (YKE_BOOL)Convert.ToUInt32(Value),
                span = span,
                number = 0,
                alter_unit = YKE_BOOL.YKE_BOOL_FALSE,
                mark = mark,
                cmp_src = CmpType,
                time_dist_rate = time_dist_rate
            };
            YKE_RESULT_CODE ResultDelay = YKCat2.ProCon.YKM_GroupDigitalOutput(0, GroupIndex + (uint)Num, cmdOut);
            IxroNix.Data.PLC.ErrProcess("YKM_GroupDigitalOutput", ResultDelay, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void Execute(int Num, int Cam_Dis) {
            // Polls every millisecond, with no timeout, while some axis is still busy and the
            // group's Busy flag is set. The loop ends as soon as all seven axes are idle or Busy
            // is clear, and it does not call GetState itself.
            while (!HomeMask(Num, Cam_Dis) && YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].Busy) {
                Thread.Sleep(1);
            }
            // Status is refreshed only after the wait. The group is started only when the
            // idle-buffer count is below 4096 and the group is busy; otherwise nothing is sent.
            GetState(Num);
            if (YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus.buffer_idel < 4096u && YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].Busy) {
                YKE_RESULT_CODE Result = YKCat2.ProCon.YKM_StartGroup(0, GroupIndex + (uint)Num);
                IxroNix.Data.PLC.ErrProcess("YKM_StartGroup", Result, true);
            }
        }
        /// <summary>
        /// 检查当前buffer是否已执行完成
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool CheckBufferOK(int Num) {
            // Refreshes the status first, so done reflects the controller's latest report; any
            // nonzero value converts to true.
            GetState(Num);
            return Convert.ToBoolean(YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus.done);
        }
        #region Movex,Base

        /// <summary>
        /// 轴完成判定
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool HomeMask(int a, int b){
            // Returns true when none of the seven axes is Busy; despite the name, homing is not
            // checked. Argument a indexes the per-head axes and b indexes X and Z, matching Num
            // and Cam_Dis in Execute.
            return !this.AxisX[b].Busy && !this.AxisY[a].Busy && !this.AxisZ[b].Busy &&
                   !this.AxisA[a].Busy && !this.AxisC[a].Busy && !this.AxisX1[a].Busy && !this.AxisY1[a].Busy;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void GetState(int Num) {
            // Reads the group status by ref straight into the shared Bit_Base entry for this
            // group. Every reader of that entry sees the update, and the status getters here call
            // this first.
            YKE_RESULT_CODE Result = YKCat2.ProCon.YKM_ReadGroupStatusBase(0, GroupIndex + (uint)Num, ref YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus);
            IxroNix.Data.PLC.ErrProcess("YKM_ReadGroupStatusBase", Result, true);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe uint GetFreeBuffer(int Num) {
            GetState(Num);
            // Returns buffer_idel from a fresh read; Execute compares the same field against 4096
            // before starting the group.
            return YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus.buffer_idel;
        }
        /// <summary>
        /// Mark 指令队列标记
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe uint GetCurMark(int Num) {
            GetState(Num);
            // Returns running_mark from a fresh read, so callers can compare it with the mark
            // values they passed to the move, delay and output methods.
            return YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus.running_mark;
        }

        #endregion
    }
}
