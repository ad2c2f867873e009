/*
 * Sends one circular-arc move through a pass point to an end point on the motion controller,
 * branching on the machine layout held in Mode. Each branch checks that the PLC is running and
 * that the branch's axes are powered and homed. It then rejects a non-positive end velocity,
 * writes the group velocity profile, and issues an absolute circular move built from the two
 * points. Smooth chooses between distance-based blending with the next move and a waiting buffer
 * mode. After the branches, StartDot is overwritten with the end point, even when Mode matches
 * none of the four layouts and no command was sent.
 */
using System;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using YKCat2;
using IxroNix.DispensingEx;
using System.Runtime.CompilerServices;
using IxroNix.Data;
using MathNet.Numerics;
using MathNet.Numerics.Random;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    /// <summary>
    /// 点胶类
    /// </summary>
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        #region 圆弧运动 ***************************************************
        /// <summary>
        /// Only EndDot.Vel sets the speed, and PassDot.Vel is never read. PassDot supplies only the
        /// auxiliary point of the arc. mark is copied unchanged into the move command, and both
        /// controller results go to PLC.ErrProcess with a message.
        /// </summary>
        public void Conti_Helix_Pass(DJ_Position PassDot, DJ_Position EndDot,bool Smooth,uint mark)
        {
            // Holds the result of the velocity write first and is then reused for the move
            // command's result.
            YKE_RESULT_CODE YKERes;
            if (Mode == TableMode.NXY)
            {
                // These checks throw before any controller call, so a failed check leaves the
                // group velocity and the queued motion untouched.
                if ((PLC.PLCRun == false) || (AxisX.PowerOn == false) || (AxisY.PowerOn == false)) { throw new ArgumentException("工作系统未进入允许运动状态"); }
                if ((AxisX.IsHomed == false) || (AxisY.IsHomed == false)) { throw new ArgumentException("工作系统坐标未回零！"); }

                // Zero is rejected as well as negative values. This check runs only after the
                // power and homing checks have passed.
                if(EndDot.Vel <= 0) { throw new ArgumentException("运行速度设置错误，终点坐标运行速度小于等于零"); }
                // Acceleration and deceleration both come from AxisX.Acc, even for multi-axis
                // groups, and jerk is thirty times that value. For example, Acc 500 gives jerk
                // 15000.
                YKS_GroupVelConfig VelConfig = new YKS_GroupVelConfig
                {
                    acceleration = AxisX.Acc,
                    deceleration = AxisX.Acc,
                    jerk = AxisX.Acc * 30,
                    velocity = EndDot.Vel
                };
                // The velocity configuration is written to the group before the move command is
                // sent in the same call.
                YKERes = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, VelConfig);
                PLC.ErrProcess("轨迹运行速度设置失败",YKERes);

                YKS_MoveCircularAbsoluteConfig MoveConfig = new YKS_MoveCircularAbsoluteConfig
                {
                    mark = mark,
                    axis_mask = AxisMask,
                    aux_mode = YKE_CIRCULAR_AUX_MODE.YK_CIRCULAR_AUX_MODE_DEFAULT,
                    path_choice= YKE_CIRCULAR_PATH_CHOICE.YK_CIRCULAR_PATH_CHOICE_LT180,
                };
                // Position is relative to CurrentXYZC plus the offset chosen by MoveSelect.
                // MoveSelect must be a valid index into MoveOffset.X and MoveOffset.Y.
                MoveConfig.aux_point.x = PassDot.Position.X + CurrentXYZC.X + MoveOffset.X[PassDot.MoveSelect];
                MoveConfig.aux_point.y = PassDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[PassDot.MoveSelect];
                // The end point uses EndDot.MoveSelect, which can differ from PassDot.MoveSelect,
                // so the two points may take different offsets. For example, X 10 with
                // CurrentXYZC.X 100 and MoveOffset.X[2] of 5 gives 115.
                MoveConfig.position.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                MoveConfig.position.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                // Smooth sets no wait and blends into the following motion over
                // DJINIT.CornerDistance on x, y and z. The c component of trans_para is left
                // unset.
                if (Smooth)
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_NONE;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_DISTANCE;
                    MoveConfig.trans_para.x = DJINIT.CornerDistance;
                    MoveConfig.trans_para.y = DJINIT.CornerDistance;
                    MoveConfig.trans_para.z = DJINIT.CornerDistance;
                }
                else
                {
                    // Without Smooth, the move uses wait buffering and no transition, so no corner
                    // distance is applied.
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_WAIT;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_NONE;
                }
                // The first argument is 0 in both controller calls, and the group is GroupIndex.
                YKERes = ProCon.YKM_MoveCircularAbsolute(0,GroupIndex, MoveConfig);
                PLC.ErrProcess("轨迹运行指令失败",YKERes);


            }
            else if(Mode == TableMode.NXYZ)
            {
                // NXYZ adds the Z axis to the power and homing checks but otherwise follows the
                // NXY sequence.
                if ((PLC.PLCRun == false) || (AxisX.PowerOn == false) || (AxisY.PowerOn == false) || (AxisZ.PowerOn == false)) { throw new ArgumentException("工作系统未进入允许运动状态"); }
                if ((AxisX.IsHomed == false) || (AxisY.IsHomed == false) || (AxisZ.IsHomed == false)) { throw new ArgumentException("工作系统坐标未回零！"); }
                if (EndDot.Vel <= 0) { throw new ArgumentException("运行速度设置错误，终点坐标运行速度小于等于零"); }
                YKS_GroupVelConfig VelConfig = new YKS_GroupVelConfig
                {
                    acceleration = AxisX.Acc,
                    deceleration = AxisX.Acc,
                    jerk = AxisX.Acc * 30,
                    velocity = EndDot.Vel
                };
                YKERes = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, VelConfig);
                PLC.ErrProcess("轨迹运行速度设置失败", YKERes);
                YKS_MoveCircularAbsoluteConfig MoveConfig = new YKS_MoveCircularAbsoluteConfig
                {
                    mark = mark,
                    axis_mask = AxisMask,
                    aux_mode = YKE_CIRCULAR_AUX_MODE.YK_CIRCULAR_AUX_MODE_DEFAULT,
                    path_choice = YKE_CIRCULAR_PATH_CHOICE.YK_CIRCULAR_PATH_CHOICE_LT180,
                };
                MoveConfig.aux_point.x = PassDot.Position.X + CurrentXYZC.X + MoveOffset.X[PassDot.MoveSelect];
                MoveConfig.aux_point.y = PassDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[PassDot.MoveSelect];
                // Z is offset the same way as X and Y, indexed through MoveOffset.Z with each
                // point's own MoveSelect.
                MoveConfig.aux_point.z = PassDot.Position.Z + CurrentXYZC.Z + MoveOffset.Z[PassDot.MoveSelect];
                MoveConfig.position.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                MoveConfig.position.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                MoveConfig.position.z = EndDot.Position.Z + CurrentXYZC.Z + MoveOffset.Z[EndDot.MoveSelect];
                if (Smooth)
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_NONE;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_DISTANCE;
                    MoveConfig.trans_para.x = DJINIT.CornerDistance;
                    MoveConfig.trans_para.y = DJINIT.CornerDistance;
                    MoveConfig.trans_para.z = DJINIT.CornerDistance;
                }
                else
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_WAIT;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_NONE;
                }


                YKERes = ProCon.YKM_MoveCircularAbsolute(0, GroupIndex, MoveConfig);
                PLC.ErrProcess("轨迹运行指令失败", YKERes);
            }
            else if (Mode == TableMode.GantryYXZC)
            {
                // The gantry layout also requires the C axis to be powered and homed. A is not
                // checked here.
                if ((PLC.PLCRun == false) || (AxisX.PowerOn == false) || (AxisY.PowerOn == false) || (AxisZ.PowerOn == false) || (AxisC.PowerOn == false)) { throw new ArgumentException("工作系统未进入允许运动状态"); }
                if ((AxisX.IsHomed == false) || (AxisY.IsHomed == false) || (AxisZ.IsHomed == false) || (AxisC.IsHomed == false)) { throw new ArgumentException("工作系统坐标未回零！"); }
                if (EndDot.Vel <= 0) { throw new ArgumentException("运行速度设置错误，终点坐标运行速度小于等于零"); }
                YKS_GroupVelConfig VelConfig = new YKS_GroupVelConfig
                {
                    acceleration = AxisX.Acc,
                    deceleration = AxisX.Acc,
                    jerk = AxisX.Acc * 30,
                    velocity = EndDot.Vel
                };
                YKERes = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, VelConfig);
                PLC.ErrProcess("轨迹运行速度设置失败", YKERes);

                YKS_MoveCircularAbsoluteConfig MoveConfig = new YKS_MoveCircularAbsoluteConfig
                {
                    mark = mark,
                    axis_mask = AxisMask,
                    aux_mode = YKE_CIRCULAR_AUX_MODE.YK_CIRCULAR_AUX_MODE_DEFAULT,
                    path_choice = YKE_CIRCULAR_PATH_CHOICE.YK_CIRCULAR_PATH_CHOICE_LT180,
                };
                MoveConfig.aux_point.x = PassDot.Position.X;
                // Gantry and table layouts send raw Y and Z negated. They add no CurrentXYZC or
                // MoveOffset, unlike the NXY and NXYZ branches.
                MoveConfig.aux_point.y = -PassDot.Position.Y;
                MoveConfig.aux_point.z = -PassDot.Position.Z;
                MoveConfig.position.x = EndDot.Position.X;
                MoveConfig.position.y = -EndDot.Position.Y;
                MoveConfig.position.z = -EndDot.Position.Z;
                // Only the end point carries C, and aux_point.c is never set. The angle is
                // reversed and wrapped: 90 gives 270, 0 gives 0, 450 gives 270. Because C#
                // remainder keeps the dividend's sign, -90 gives -90 % 360 = -90, then 450 % 360 =
                // 90.
                MoveConfig.position.c = (360-EndDot.C%360)%360;
                if (Smooth)
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_NONE;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_DISTANCE;
                    MoveConfig.trans_para.x = DJINIT.CornerDistance;
                    MoveConfig.trans_para.y = DJINIT.CornerDistance;
                    MoveConfig.trans_para.z = DJINIT.CornerDistance;
                }
                else
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_WAIT;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_NONE;
                }
                YKERes = ProCon.YKM_MoveCircularAbsolute(0, GroupIndex, MoveConfig);
                PLC.ErrProcess("轨迹运行指令失败", YKERes);
            }
            else if(Mode == TableMode.TableYXZAC)
            {
                // The table layout checks five axes, A and C included, before anything is sent.
                if ((PLC.PLCRun == false) || (AxisX.PowerOn == false) || (AxisY.PowerOn == false) || (AxisZ.PowerOn == false) || (AxisA.PowerOn == false) || (AxisC.PowerOn == false)) { throw new ArgumentException("工作系统未进入允许运动状态"); }
                if ((AxisX.IsHomed == false) || (AxisY.IsHomed == false) || (AxisZ.IsHomed == false) || (AxisA.IsHomed == false) || (AxisC.IsHomed == false)) { throw new ArgumentException("工作系统坐标未回零！"); }
                if (EndDot.Vel <= 0) { throw new ArgumentException("运行速度设置错误，终点坐标运行速度小于等于零"); }
                YKS_GroupVelConfig VelConfig = new YKS_GroupVelConfig
                {
                    acceleration = AxisX.Acc,
                    deceleration = AxisX.Acc,
                    jerk = AxisX.Acc * 30,
                    velocity = EndDot.Vel
                };
                YKERes = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, VelConfig);
                PLC.ErrProcess("轨迹运行速度设置失败", YKERes);




                YKS_MoveCircularAbsoluteConfig MoveConfig = new YKS_MoveCircularAbsoluteConfig
                {
                    mark = mark,
                    axis_mask = AxisMask,
                    aux_mode = YKE_CIRCULAR_AUX_MODE.YK_CIRCULAR_AUX_MODE_DEFAULT,
                    path_choice = YKE_CIRCULAR_PATH_CHOICE.YK_CIRCULAR_PATH_CHOICE_LT180,
                };
                MoveConfig.aux_point.x = PassDot.Position.X;
                MoveConfig.aux_point.y = -PassDot.Position.Y;
                MoveConfig.aux_point.z = -PassDot.Position.Z;
                MoveConfig.position.x =  EndDot.Position.X;
                MoveConfig.position.y =  -EndDot.Position.Y;
                MoveConfig.position.z =  -EndDot.Position.Z;
                // IsModeAxisA decides whether the negated EndDot.A goes to the a or the b
                // component. EndDot.B is never sent in any branch.
                if(IsModeAxisA) { MoveConfig.position.a = -EndDot.A; }
                else { MoveConfig.position.b = -EndDot.A; }

                // This uses the same reversed, wrapped C conversion as the gantry branch, so 270
                // gives 90.
                MoveConfig.position.c = (360 - EndDot.C % 360) % 360;
                if (Smooth)
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_NONE;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_DISTANCE;
                    MoveConfig.trans_para.x = DJINIT.CornerDistance;
                    MoveConfig.trans_para.y = DJINIT.CornerDistance;
                    MoveConfig.trans_para.z = DJINIT.CornerDistance;
                }
                else
                {
                    MoveConfig.buffer_mode = YKE_BUFFER_MODE.YK_BUFFER_MODE_WAIT;
                    MoveConfig.trans_mode = YKE_TRANSITION_MODE.YK_TRANSITION_NONE;
                }
                YKERes = ProCon.YKM_MoveCircularAbsolute(0, GroupIndex, MoveConfig);
                PLC.ErrProcess("轨迹运行指令失败", YKERes);


            }
            // StartDot receives the caller's raw EndDot coordinates, not the offset or negated
            // values sent to the controller. The next segment therefore starts from the point as
            // the caller expressed it.
            StartDot.Position.X = EndDot.Position.X;
            StartDot.Position.Y = EndDot.Position.Y;
            StartDot.Position.Z = EndDot.Position.Z;
            StartDot.A = EndDot.A;
            StartDot.B = EndDot.B;
            StartDot.C = EndDot.C;
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            // MoveSelect is set to MoveOffset.Num instead of EndDot.MoveSelect. A later move that
            // indexes MoveOffset with StartDot.MoveSelect therefore uses that value rather than
            // the end point's index.
            StartDot.MoveSelect = MoveOffset.Num;
        }
        #endregion
    }
}
