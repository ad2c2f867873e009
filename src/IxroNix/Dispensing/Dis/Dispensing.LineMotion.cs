/*
 * Sends single dispensing moves for the table to the motion controller through ProCon, with Mode
 * choosing which axes take part. Conti_PTP and Conti_Line each check, in order, that the PLC runs,
 * that the mode's axes are powered and homed, and that EndDot.Vel is positive, and throw
 * ArgumentException if not. They then write a group velocity config and issue one move command to
 * GroupIndex. Conti_PTP passes the XY and XYZ modes to Conti_Line and issues a joint move itself
 * for the rotary modes. After a move, EndDot is copied into the shared StartDot, which then holds
 * the last target.
 */
using System;
using System.Runtime.CompilerServices;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Data.Main;
using YKCat2;
using static IxroNix.Dispensing.Dis.Dispensing;
namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        /// 生成连续PTP点胶程序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_PTP(DJ_Position EndDot, bool Smooth, uint mark)
        {
            // Mode picks both the axes checked and the kind of move. XY and XYZ go to Conti_Line,
            // so those targets get a linear move with offsets and Smooth applies. XYZC and XYZCA
            // issue a joint move here in which Smooth is not used. Any other Mode issues nothing
            // and leaves StartDot as it was.
            switch (Mode)
            {
                case TableMode.XY:
                    // The checks run in a fixed order: power, then homing, then speed. Each throws
                    // before any command reaches the controller, so a rejected call leaves the
                    // group config and StartDot untouched.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
                        throw new ArgumentException("苌឵爑疷Xฝ蔶鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed)
                        throw new ArgumentException("荋ḻ爑疷X盶督摽柝偷瑅足;");
                    // A zero or negative speed is refused because EndDot.Vel becomes the group
                    // velocity for the move.
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ḻ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");
                    // Conti_Line repeats these checks with its own messages and also updates
                    // StartDot, so this case needs no copy of its own.
                    Conti_Line(EndDot, Smooth, mark);
                    break;
                case TableMode.XYZ:
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
                        throw new ArgumentException("茓");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
                        throw new ArgumentException("荋ḻ爑疷X盶督摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ḻ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");
                    Conti_Line(EndDot, Smooth, mark);
                    break;
                case TableMode.XYZC:
                    // XYZC also requires the C axis to be powered and homed; AxisA is not checked
                    // in this mode.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn | !AxisZ.PowerOn || !AxisC.PowerOn)
                        throw new ArgumentException("苌឵爑疷Xฝ蔶鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisC.IsHomed)
                        throw new ArgumentException("荋ḻ爑疷X盶督摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ḻ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");

                    var icConti1 = YKE_RESULT_CODE.YKE_OK;
                    YKS_GroupVelConfig group_conti_cfg1 = new YKS_GroupVelConfig();
                    // Deceleration reuses the X axis acceleration and jerk is thirty times it,
                    // e.g. Acc 500 gives jerk 15000. The other axes' settings are not consulted.
                    group_conti_cfg1.acceleration = AxisX.Acc;
                    group_conti_cfg1.deceleration = AxisX.Acc;
                    group_conti_cfg1.jerk = AxisX.Acc * 30;
                    group_conti_cfg1.velocity = EndDot.Vel;
                    // The velocity config is written to the group before the move command so that
                    // the joint move runs at EndDot.Vel rather than at a speed left by an earlier
                    // call.
                    icConti1 = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg1);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti1);
                    YKS_GroupMoveJointConfig group_conti_joint_cfg1 = new YKS_GroupMoveJointConfig();
                    group_conti_joint_cfg1.mark = mark;
                    group_conti_joint_cfg1.axis_mask = AxisMask;
                    group_conti_joint_cfg1.position.x = EndDot.Position.X;
                    // X is passed as given but Y and Z are negated for the controller, e.g. a
                    // target (10, 5, 2) is sent as (10, -5, -2). No CurrentXYZC or MoveOffset term
                    // is added in this mode.
                    group_conti_joint_cfg1.position.y = -EndDot.Position.Y;
                    group_conti_joint_cfg1.position.z = -EndDot.Position.Z;
                    // C is mirrored and folded into the range 0 up to 360. For example, 90 gives
                    // 270, 450 gives 270, 0 gives 0, and -90 gives 90 because C# % keeps the sign
                    // of the dividend.
                    group_conti_joint_cfg1.position.c = (360 - EndDot.C % 360) % 360;
                    icConti1 = ProCon.YKM_GroupMoveJoint(0, GroupIndex, group_conti_joint_cfg1);
                    PLC.ErrProcess("匢竂ガⶳ′િ⃆鶨柺", icConti1);
                    //防止丢步
                    StartDot.Position.X = EndDot.Position.X;
                    StartDot.Position.Y = EndDot.Position.Y;
                    StartDot.Position.Z = EndDot.Position.Z;
                    StartDot.A = EndDot.A;
                    // EndDot.B is copied into StartDot although no command in this file sends it
                    // to the controller.
                    StartDot.B = EndDot.B;
                    StartDot.C = EndDot.C;
                    StartDot.Vel = EndDot.Vel;
                    StartDot.Type = EndDot.Type;
                    // MoveSelect is set to MoveOffset.Num, not to EndDot.MoveSelect, while every
                    // other field is copied from EndDot.
                    StartDot.MoveSelect = MoveOffset.Num;
                    break;
                case TableMode.XYZCA:
                    // XYZCA requires A and C as well. AxisA is checked whichever of the a or b
                    // joints receives the A value below.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn | !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn)
                        throw new ArgumentException("苌឵爑疷Xฝ蔶鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed)
                        throw new ArgumentException("荋ḻ爑疷X盶督摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ḻ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");

                    var icConti2 = YKE_RESULT_CODE.YKE_OK;
                    YKS_GroupVelConfig group_conti_cfg2 = new YKS_GroupVelConfig();
                    group_conti_cfg2.acceleration = AxisX.Acc;
                    group_conti_cfg2.deceleration = AxisX.Acc;
                    group_conti_cfg2.jerk = AxisX.Acc * 30;
                    group_conti_cfg2.velocity = EndDot.Vel;
                    icConti2 = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg2);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti2);
                    YKS_GroupMoveJointConfig group_conti_joint_cfg2 = new YKS_GroupMoveJointConfig();
                    group_conti_joint_cfg2.mark = mark;
                    group_conti_joint_cfg2.axis_mask = AxisMask;
                    group_conti_joint_cfg2.position.x = EndDot.Position.X;
                    group_conti_joint_cfg2.position.y = -EndDot.Position.Y;
                    group_conti_joint_cfg2.position.z = -EndDot.Position.Z;
                    // IsModeAxisA decides whether the negated EndDot.A drives the a joint or the b
                    // joint; the other of the two stays as constructed.
                    if (IsModeAxisA)
                    {
                        group_conti_joint_cfg2.position.a = -EndDot.A;
                    }
                    else
                    {
                        group_conti_joint_cfg2.position.b = -EndDot.A;
                    }
                    group_conti_joint_cfg2.position.c = (360 - EndDot.C % 360) % 360;
                    icConti2 = ProCon.YKM_GroupMoveJoint(0, GroupIndex, group_conti_joint_cfg2);
                    PLC.ErrProcess("匢竂ガⶳ′િ⃆鶨柺", icConti2);
                    //防止丢步
                    StartDot.Position.X = EndDot.Position.X;
                    StartDot.Position.Y = EndDot.Position.Y;
                    StartDot.Position.Z = EndDot.Position.Z;
                    StartDot.A = EndDot.A;
                    StartDot.B = EndDot.B;
                    StartDot.C = EndDot.C;
                    StartDot.Vel = EndDot.Vel;
                    StartDot.Type = EndDot.Type;
                    StartDot.MoveSelect = MoveOffset.Num;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 生成连续线性点胶程序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Line(DJ_Position EndDot, bool Smooth, uint mark)
        {
            // icConti is reused for both controller calls in each case, and each result goes to
            // PLC.ErrProcess with a label for that step before the next call.
            YKE_RESULT_CODE icConti;//返回码
            // Each case needs every axis of its mode powered and homed. XY checks only X and Y and
            // never sets position.z, so the z field of its command stays as constructed.
            switch (Mode)
            {
                case TableMode.XY:
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
                        throw new ArgumentException("苌ᄃ爑疷X柑蔨鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed)
                        throw new ArgumentException("荋ᄃ爑疷X皌裨摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ᄃ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");

                    YKS_GroupVelConfig group_conti_cfg = new YKS_GroupVelConfig();
                    group_conti_cfg.acceleration = AxisX.Acc;
                    group_conti_cfg.deceleration = AxisX.Acc;
                    group_conti_cfg.jerk = AxisX.Acc * 30;
                    group_conti_cfg.velocity = EndDot.Vel;
                    icConti = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti);

                    YKS_MoveLinearAbsoluteConfig group_conti_linear_cfg = new YKS_MoveLinearAbsoluteConfig();
                    group_conti_linear_cfg.mark = mark;
                    group_conti_linear_cfg.axis_mask = AxisMask;
                    // Only the XY and XYZ modes add CurrentXYZC and the selected MoveOffset entry;
                    // EndDot.MoveSelect must be a valid index into MoveOffset.X, MoveOffset.Y and
                    // MoveOffset.Z or this line throws.
                    group_conti_linear_cfg.position.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    // Example: EndDot.Position.X 10, CurrentXYZC.X 100 and
                    // MoveOffset.X[EndDot.MoveSelect] 2 send x = 112. Y is built the same way and,
                    // unlike in the rotary modes, is not negated.
                    group_conti_linear_cfg.position.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                    // With Smooth, the move is buffered with a corner transition whose parameter
                    // is DJINIT.CornerDistance on x, y and z. Without it, the move is aborting
                    // with a PTP_AFTER transition and no transition parameters are set.
                    if (Smooth)
                    {
                        group_conti_linear_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_BUFFERED;
                        group_conti_linear_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_CORNER_WITH_PARA;
                        group_conti_linear_cfg.trans_para.x = DJINIT.CornerDistance;
                        group_conti_linear_cfg.trans_para.y = DJINIT.CornerDistance;
                        group_conti_linear_cfg.trans_para.z = DJINIT.CornerDistance;
                    }
                    else
                    {
                        group_conti_linear_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_ABORTING;
                        group_conti_linear_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_PTP_AFTER;
                    }
                    icConti = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, group_conti_linear_cfg);
                    PLC.ErrProcess("匢竂礳疪Ὣ′罙s┰鰺朳", icConti);
                    break;

                case TableMode.XYZ:
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
                        throw new ArgumentException("苌᛻爑疷X荔蔨鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
                        throw new ArgumentException("荋ᄃ爑疷X皌裨摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ᄃ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");

                    YKS_GroupVelConfig group_conti_cfg2 = new YKS_GroupVelConfig();
                    group_conti_cfg2.acceleration = AxisX.Acc;
                    group_conti_cfg2.deceleration = AxisX.Acc;
                    group_conti_cfg2.jerk = AxisX.Acc * 30;
                    group_conti_cfg2.velocity = EndDot.Vel;
                    icConti = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg2);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti);

                    YKS_MoveLinearAbsoluteConfig group_conti_linear_cfg2 = new YKS_MoveLinearAbsoluteConfig();
                    group_conti_linear_cfg2.mark = mark;
                    group_conti_linear_cfg2.axis_mask = AxisMask;
                    group_conti_linear_cfg2.position.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    group_conti_linear_cfg2.position.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                    // Z gets the same sum of target, CurrentXYZC.Z and the selected MoveOffset.Z
                    // entry, so MoveSelect must also be a valid index into MoveOffset.Z here.
                    group_conti_linear_cfg2.position.z = EndDot.Position.Z + CurrentXYZC.Z + MoveOffset.Z[EndDot.MoveSelect];
                    if (Smooth)
                    {
                        group_conti_linear_cfg2.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_BUFFERED;
                        group_conti_linear_cfg2.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_CORNER_WITH_PARA;
                        group_conti_linear_cfg2.trans_para.x = DJINIT.CornerDistance;
                        group_conti_linear_cfg2.trans_para.y = DJINIT.CornerDistance;
                        group_conti_linear_cfg2.trans_para.z = DJINIT.CornerDistance;
                    }
                    else
                    {
                        group_conti_linear_cfg2.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_ABORTING;
                        group_conti_linear_cfg2.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_PTP_AFTER;
                    }
                    icConti = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, group_conti_linear_cfg2);
                    PLC.ErrProcess("匢竂礳疪Ὣ′罙s┰鰺朳", icConti);
                    break;
                case TableMode.XYZC:
                    // In the rotary modes the target goes out as given, with Y and Z negated, C
                    // folded as in Conti_PTP, and no CurrentXYZC or MoveOffset term.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn | !AxisZ.PowerOn || !AxisC.PowerOn)
                        throw new ArgumentException("苌ᄃ爑疷X柑蔨鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisC.IsHomed)
                        throw new ArgumentException("荋ᄃ爑疷X皌裨摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ᄃ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");
                    //v12+需要重新写入速度
                    YKS_GroupVelConfig group_conti_cfg3 = new YKS_GroupVelConfig();
                    // The X axis acceleration again sets acceleration, deceleration and jerk for
                    // the whole group.
                    group_conti_cfg3.acceleration = AxisX.Acc;
                    group_conti_cfg3.deceleration = AxisX.Acc;
                    group_conti_cfg3.jerk = AxisX.Acc * 30;
                    group_conti_cfg3.velocity = EndDot.Vel;
                    icConti = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg3);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti);

                    YKS_MoveLinearAbsoluteConfig group_conti_xyzc_cfg = new YKS_MoveLinearAbsoluteConfig();
                    group_conti_xyzc_cfg.mark = mark;
                    group_conti_xyzc_cfg.axis_mask = AxisMask;
                    group_conti_xyzc_cfg.position.x = EndDot.Position.X;
                    group_conti_xyzc_cfg.position.y = -EndDot.Position.Y;
                    group_conti_xyzc_cfg.position.z = -EndDot.Position.Z;
                    group_conti_xyzc_cfg.position.c = (360 - EndDot.C % 360) % 360;
                    // Smooth still chooses between buffered corner blending and an aborting move
                    // here, which Conti_PTP's joint moves for the same modes never do.
                    if (Smooth)
                    {
                        group_conti_xyzc_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_BUFFERED;
                        group_conti_xyzc_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_CORNER_WITH_PARA;
                        group_conti_xyzc_cfg.trans_para.x = DJINIT.CornerDistance;
                        group_conti_xyzc_cfg.trans_para.y = DJINIT.CornerDistance;
                        group_conti_xyzc_cfg.trans_para.z = DJINIT.CornerDistance;
                    }
                    else
                    {
                        group_conti_xyzc_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_ABORTING;
                        group_conti_xyzc_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_PTP_AFTER;
                    }
                    icConti = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, group_conti_xyzc_cfg);
                    PLC.ErrProcess("匢竂礳疪Ὣ′罙s┰鰺朳", icConti);
                    break;

                case TableMode.XYZCA:
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn | !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn)
                        throw new ArgumentException("苌ᄃ爑疷X柑蔨鐶ͮ͏偷瑅足;");
                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed)
                        throw new ArgumentException("荋ᄃ爑疷X皌裨摽柝偷瑅足;");
                    if (EndDot.Vel <= 0)
                        throw new ArgumentException("裞ᄃ甩疪Ὣ賶崕Ꮋ梏瘔ﺂ;");
                    //v12+需要重新写入速度
                    YKS_GroupVelConfig group_conti_cfg4 = new YKS_GroupVelConfig();
                    group_conti_cfg4.acceleration = AxisX.Acc;
                    group_conti_cfg4.deceleration = AxisX.Acc;
                    group_conti_cfg4.jerk = AxisX.Acc * 30;
                    group_conti_cfg4.velocity = EndDot.Vel;
                    icConti = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, group_conti_cfg4);
                    PLC.ErrProcess("匢竂ㅳ郵硁ᄻ萄㰊㌃", icConti);

                    YKS_MoveLinearAbsoluteConfig group_conti_xyzca_cfg = new YKS_MoveLinearAbsoluteConfig();
                    group_conti_xyzca_cfg.mark = mark;
                    group_conti_xyzca_cfg.axis_mask = AxisMask;
                    group_conti_xyzca_cfg.position.x = EndDot.Position.X;
                    group_conti_xyzca_cfg.position.y = -EndDot.Position.Y;
                    group_conti_xyzca_cfg.position.z = -EndDot.Position.Z;
                    // As in Conti_PTP, the negated A value goes to a or b according to
                    // IsModeAxisA, and C is folded into 0 up to 360.
                    if (IsModeAxisA)
                    {
                        group_conti_xyzca_cfg.position.a = -EndDot.A;
                    }
                    else
                    {
                        group_conti_xyzca_cfg.position.b = -EndDot.A;
                    }
                    group_conti_xyzca_cfg.position.c = (360 - EndDot.C % 360) % 360;
                    if (Smooth)
                    {
                        group_conti_xyzca_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_BUFFERED;
                        group_conti_xyzca_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_CORNER_WITH_PARA;
                        group_conti_xyzca_cfg.trans_para.x = DJINIT.CornerDistance;
                        group_conti_xyzca_cfg.trans_para.y = DJINIT.CornerDistance;
                        group_conti_xyzca_cfg.trans_para.z = DJINIT.CornerDistance;
                    }
                    else
                    {
                        group_conti_xyzca_cfg.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_ABORTING;
                        group_conti_xyzca_cfg.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_PTP_AFTER;
                    }
                    icConti = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, group_conti_xyzca_cfg);
                    PLC.ErrProcess("匢竂礳疪Ὣ′罙s┰鰺朳", icConti);
                    break;
                // An unrecognized Mode sends no command but still falls through to the StartDot
                // update below, unlike the default case of Conti_PTP.
                default:
                    break;
            }
            //防止丢步
            StartDot.Position.X = EndDot.Position.X;
            // The copy runs after the switch for every Mode that passed its checks, including the
            // XY and XYZ calls that arrive from Conti_PTP.
            StartDot.Position.Y = EndDot.Position.Y;
            StartDot.Position.Z = EndDot.Position.Z;
            StartDot.A = EndDot.A;
            StartDot.B = EndDot.B;
            StartDot.C = EndDot.C;
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            // As in Conti_PTP, MoveSelect takes MoveOffset.Num instead of EndDot.MoveSelect.
            StartDot.MoveSelect = MoveOffset.Num;
        }
    }
}
