/*
 * Sends an arc or helix move, defined by its centre, to the motion controller's axis group, using
 * whichever table layout Mode selects. The method first checks that the PLC link is up and that
 * every axis of the layout is powered and homed. It then writes the group's velocity profile and
 * fills one YKS_MoveHelixAbsoluteConfig with the centre, end point and path choice. Depending on
 * Circle, Smooth and whether the arc closes on itself, it issues one or two YKM_MoveHelixAbsolute
 * commands. StartDot is shared state between moves: the three- to five-axis layouts read it to
 * find the start angle, and at the end EndDot is copied into it so the next move begins where this
 * one ends.
 */
using IxroNix.Data.Main;
using static IxroNix.Data.PLC;
using IxroNix.DispensingEx;
using System;
using System.Drawing;
using Garretor.Repository;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Windows.Interop;
using YKCat2;
namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        /// Each of the four layouts repeats the same steps with its own axis set and point
        /// conversion. The check exceptions are thrown before any controller call, so a rejected
        /// move sends nothing. StartDot is updated only when no exception escapes the switch. If
        /// Mode matches none of the cases, no command is sent, but StartDot is still set from
        /// EndDot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Helix_Center(DJ_Position CenDot, DJ_Position EndDot, IxroNix.Data.PLC.Arc_Dir Arc_Dir, int Circle, bool Smooth, uint mark)
        {
            // Holds the result code of the latest controller call. Each code is handed to
            // PLC.ErrProcess before the next step runs.
            YKE_RESULT_CODE rt;
            switch (Mode)
            {
                case TableMode.Mode213:
                    #region Mode213模式（XY）
                    // Two-axis layout: only X and Y must be powered and homed, and Z, A and C are
                    // not checked in this case.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有上电或者PLC没连接！");
                    }

                    // Homing is checked after power, so an axis that is both unpowered and unhomed
                    // is reported by the power exception.
                    if (!AxisX.IsHomed || !AxisY.IsHomed)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有回零！");
                    }

                    // Only EndDot.Vel is validated. It becomes the group's path velocity below,
                    // and a value of 0 or less throws before anything is written to the
                    // controller.
                    if (EndDot.Vel <= 0)
                    {
                        throw new ArgumentException("速度应当大于0！");
                    }

                    // The profile is built from X alone: acceleration and deceleration both equal
                    // AxisX.Acc, and jerk is 30 times that. For example, Acc 500 gives jerk 15000.
                    // Y's own settings are not read.
                    YKS_GroupVelConfig _point_velocity_1 = new YKS_GroupVelConfig();

                    _point_velocity_1.acceleration = AxisX.Acc;
                    _point_velocity_1.deceleration = AxisX.Acc;
                    _point_velocity_1.jerk = AxisX.Acc * 30;
                    _point_velocity_1.velocity = EndDot.Vel;

                    // In every layout the velocity profile is written before any helix command, so
                    // each helix queued below follows this velocity, acceleration and jerk.
                    rt = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, _point_velocity_1);
                    PLC.ErrProcess("圆弧运动", rt);

                    #region 新麓参数
                    // One config struct is reused for every helix command in this case. Fields set
                    // once (mark, axis mask, centre, end point, path choice) carry into the second
                    // call, and only buffer_mode, trans_mode, trans_para and circle change between
                    // calls.
                    YKS_MoveHelixAbsoluteConfig _point_3_X_K = new YKS_MoveHelixAbsoluteConfig();

                    // mark is passed through unchanged, so both commands of a two-command sequence
                    // carry the same mark.
                    _point_3_X_K.mark = mark;
                    _point_3_X_K.axis_mask = AxisMask;
                    // aux_point is filled from CenDot below, which matches the Center aux mode.
                    // Only x and y are set in this two-axis layout.
                    _point_3_X_K.aux_mode = YKE_CIRCULAR_AUX_MODE.CircularAuxMode_Center;
                    // The same CurrentXYZC and MoveOffset terms are added to the centre and the end
                    // point. The arc shifts as a whole and its radius stays the same. Both use
                    // EndDot.MoveSelect as the offset index.
                    _point_3_X_K.aux_point.x = CenDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    _point_3_X_K.aux_point.y = CenDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];

                    _point_3_X_K.end_point.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    _point_3_X_K.end_point.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                    // In this layout CCW_Helix maps to the shortest path and every other direction
                    // maps to the longest. The four- and five-axis layouts test CW_Helix instead.
                    _point_3_X_K.path_choice = Arc_Dir == PLC.Arc_Dir.CCW_Helix ? YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_ShortestPath : YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_LongestPath; //圆弧类型
                    // When Circle is above 0, this layout always sends two commands: first a plain
                    // arc to the end point with circle 0, then the requested turns with circle set
                    // to Circle. No start/end angle test is made here, so a closed arc also gets
                    // the circle-0 command first. For example, Circle 2 sends circle 0, then
                    // circle 2.
                    if (Circle > 0)
                    {
                        // The first command starts immediately without blending, whatever Smooth
                        // says. Only the second command follows Smooth.
                        _point_3_X_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately;//运行模式
                        _point_3_X_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        _point_3_X_K.circle = 0; //圆周需求 0：不需要输出完整圆周   为0情况下 关衔接模式
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_3_X_K);
                        PLC.ErrProcess("圆弧运动", rt);

                        // Smooth queues the command behind the previous one (ModeBuffer) with a
                        // corner-stop transition. All three trans_para entries take the same
                        // DJINIT.CornerDistance. The non-smooth branch leaves trans_para as it
                        // was.
                        if (Smooth)
                        {
                            _point_3_X_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                            _point_3_X_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                            _point_3_X_K.trans_para.x = DJINIT.CornerDistance;
                            _point_3_X_K.trans_para.y = DJINIT.CornerDistance;
                            _point_3_X_K.trans_para.z = DJINIT.CornerDistance;
                        }
                        else
                        {
                            _point_3_X_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_3_X_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        }
                        // Circle is above 0 here, so the cast keeps its value.
                        _point_3_X_K.circle = (uint)Circle;//圆周需求
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_3_X_K);
                        PLC.ErrProcess("圆弧运动", rt);
                    }
                    else
                    {
                        // When Circle is 0 or below, a single command is sent, and its buffer and
                        // transition settings follow Smooth.
                        if (Smooth)
                        {
                            _point_3_X_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                            _point_3_X_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                            _point_3_X_K.trans_para.x = DJINIT.CornerDistance;
                            _point_3_X_K.trans_para.y = DJINIT.CornerDistance;
                            _point_3_X_K.trans_para.z = DJINIT.CornerDistance;
                        }
                        else
                        {
                            _point_3_X_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_3_X_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        }
                        // With Circle 0 this sends circle 0, the same count the plain-arc command
                        // above uses.
                        _point_3_X_K.circle = (uint)Circle;//圆周需求
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_3_X_K);
                        PLC.ErrProcess("圆弧运动", rt);
                    }
                    #endregion

                    break;
                    #endregion
                // Three-axis layout: Z is added to the checks and to both points. A start/end
                // angle test also decides how the turns are split between commands.
                case TableMode.Mode213Z:
                    {
                    #region Mode213Z模式（XYZ）
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有上电或者PLC没连接！");
                    }

                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有回零！");
                    }

                    if (EndDot.Vel <= 0)
                    {
                        throw new ArgumentException("速度应当大于0！");
                    }

                    // Same profile as the two-axis case, taken from AxisX.Acc and EndDot.Vel only.
                    YKS_GroupVelConfig _point_velocity_2 = new YKS_GroupVelConfig();

                    _point_velocity_2.acceleration = AxisX.Acc;
                    _point_velocity_2.deceleration = AxisX.Acc;
                    _point_velocity_2.jerk = AxisX.Acc * 30;
                    _point_velocity_2.velocity = EndDot.Vel;

                    rt = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, _point_velocity_2);
                    PLC.ErrProcess("圆弧运动", rt);

                    #region 新麓参数
                    // As in the two-axis case, this struct is reused across calls, and its z
                    // fields are filled as well.
                    YKS_MoveHelixAbsoluteConfig _point_2_Z_K = new YKS_MoveHelixAbsoluteConfig();

                    _point_2_Z_K.mark = mark;
                    _point_2_Z_K.axis_mask = AxisMask;
                    _point_2_Z_K.aux_mode = YKE_CIRCULAR_AUX_MODE.CircularAuxMode_Center;
                    // For example, CenDot.Position.X 10, CurrentXYZC.X 100 and
                    // MoveOffset.X[EndDot.MoveSelect] 5 send 115. The same kind of offset is added
                    // on Z, so the centre and end point shift together in height too.
                    _point_2_Z_K.aux_point.x = CenDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    _point_2_Z_K.aux_point.y = CenDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                    _point_2_Z_K.aux_point.z = CenDot.Position.Z + CurrentXYZC.Z + MoveOffset.Z[EndDot.MoveSelect];

                    _point_2_Z_K.end_point.x = EndDot.Position.X + CurrentXYZC.X + MoveOffset.X[EndDot.MoveSelect];
                    _point_2_Z_K.end_point.y = EndDot.Position.Y + CurrentXYZC.Y + MoveOffset.Y[EndDot.MoveSelect];
                    _point_2_Z_K.end_point.z = EndDot.Position.Z + CurrentXYZC.Z + MoveOffset.Z[EndDot.MoveSelect];
                    // Same direction mapping as the two-axis case: CCW_Helix gives the shortest
                    // path.
                    _point_2_Z_K.path_choice = Arc_Dir == PLC.Arc_Dir.CCW_Helix ? YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_ShortestPath : YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_LongestPath; //圆弧类型

                    // Both angles come from the raw stored XY positions of StartDot, CenDot and
                    // EndDot, so CurrentXYZC, MoveOffset and Z play no part. StartDot holds the
                    // previous move's EndDot because of the copy at the end of this method.
                    double StartAngle = Calculate.Angle(new PointF() { X = (float)(StartDot.Position.X - CenDot.Position.X), Y = (float)(StartDot.Position.Y - CenDot.Position.Y) });
                    double EndAngle = Calculate.Angle(new PointF() { X = (float)(EndDot.Position.X - CenDot.Position.X), Y = (float)(EndDot.Position.Y - CenDot.Position.Y) });

                    // When turns are requested, the split depends on whether the arc closes on
                    // itself.
                    if (Circle > 0)
                    {
                        // This is exact double equality: the start and end must lie on the same
                        // ray from the centre for the arc to count as closed. Any difference
                        // between the two values, however small, takes the open-arc branch.
                        if (StartAngle == EndAngle)
                        {
                            // A closed arc is sent as one full turn first.
                            _point_2_Z_K.circle = 1; //圆周需求 1：输出1个完整圆周

                            // buffer_mode and trans_mode are set for this first command only when
                            // Circle is 1. When Circle is above 1, the command goes out with
                            // whatever values the new struct holds in those two fields.
                            if (Circle == 1)
                            {
                                if (Smooth)
                                {
                                    _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_2_Z_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_2_Z_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_2_Z_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                            }
                            // Issues the single full turn, with circle still 1.
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_2_Z_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            // One turn has now been sent. For example, Circle 3 sends circle 1
                            // above and circle 2 below, three turns in all. Circle 1 sends only
                            // the first command.
                            Circle--;

                            // The remaining turns go out as a second command, with Smooth's
                            // settings and the rest of the struct unchanged.
                            if (Circle > 0)
                            {
                                if (Smooth)
                                {
                                    _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_2_Z_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_2_Z_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_2_Z_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                                _point_2_Z_K.circle = (uint)Circle; //圆周需求
                                rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_2_Z_K);
                                PLC.ErrProcess("圆弧运动", rt);
                            }
                        }
                        else
                        {
                            // Open arc: as in the two-axis case, a plain arc with circle 0 goes
                            // first, immediate and unblended, and the turns follow with Smooth's
                            // settings.
                            _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;

                            _point_2_Z_K.circle = 0; //圆周需求 0：不需要输出完整圆周   为0情况下 关衔接模式
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_2_Z_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            if (Smooth)
                            {
                                _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                _point_2_Z_K.trans_para.x = DJINIT.CornerDistance;
                                _point_2_Z_K.trans_para.y = DJINIT.CornerDistance;
                                _point_2_Z_K.trans_para.z = DJINIT.CornerDistance;
                            }
                            else
                            {
                                _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                            }
                            // Circle is above 0 here, so this second command carries the full
                            // requested count.
                            _point_2_Z_K.circle = (uint)Circle; //圆周需求
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_2_Z_K);
                            PLC.ErrProcess("圆弧运动", rt);
                        }
                    }
                    else
                    {
                        // When Circle is 0 or below, one command is sent, and its buffer and
                        // transition settings are chosen before the count.
                        if (Smooth)
                        {
                            _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                            _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                            _point_2_Z_K.trans_para.x = DJINIT.CornerDistance;
                            _point_2_Z_K.trans_para.y = DJINIT.CornerDistance;
                            _point_2_Z_K.trans_para.z = DJINIT.CornerDistance;
                        }
                        else
                        {
                            _point_2_Z_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_2_Z_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        }
                        // A closed arc with Circle 0 is sent as one full turn (circle 1). Open
                        // arcs, and any other count, pass Circle as given.
                        if (StartAngle == EndAngle && Circle == 0)
                        {
                            _point_2_Z_K.circle = 1; //圆周需求 1：输出1个完整圆周
                        }
                        else
                        {
                            _point_2_Z_K.circle = (uint)Circle; //圆周需求
                        }
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_2_Z_K);
                        PLC.ErrProcess("圆弧运动", rt);
                    }

                    #endregion

                    break;
                    #endregion
                    }
                // Four-axis layout: C is added to the checks. Points are sent without CurrentXYZC
                // or MoveOffset, Y and Z are negated, and a C end angle is set. Turn handling
                // matches the three-axis case.
                case TableMode.Mode216216:
                    {
                    #region Mode216216模式（XYZC）
                    // A, the one axis left out of this layout, is not checked.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisC.PowerOn)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有上电或者PLC没连接！");
                    }

                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisC.IsHomed)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有回零！");
                    }

                    if (EndDot.Vel <= 0)
                    {
                        throw new ArgumentException("速度应当大于0！");
                    }

                    YKS_GroupVelConfig _point_velocity_3 = new YKS_GroupVelConfig();

                    _point_velocity_3.acceleration = AxisX.Acc;
                    _point_velocity_3.deceleration = AxisX.Acc;
                    _point_velocity_3.jerk = AxisX.Acc * 30;
                    _point_velocity_3.velocity = EndDot.Vel;

                    rt = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, _point_velocity_3);
                    PLC.ErrProcess("圆弧运动", rt);

                    #region 新麓参数
                    // The struct is reused across calls, as in the other layouts.
                    YKS_MoveHelixAbsoluteConfig _point_4_XYZC_K = new YKS_MoveHelixAbsoluteConfig();

                    _point_4_XYZC_K.mark = mark;
                    _point_4_XYZC_K.axis_mask = AxisMask;
                    _point_4_XYZC_K.aux_mode = YKE_CIRCULAR_AUX_MODE.CircularAuxMode_Center;

                    // The four- and five-axis layouts add no CurrentXYZC or MoveOffset terms.
                    // Points go to the controller as stored, except for the sign flips.
                    _point_4_XYZC_K.aux_point.x = CenDot.Position.X;
                    // Negating Y mirrors the XY plane, which reverses the sense of rotation. The
                    // direction test below is the opposite of the one in the two- and three-axis
                    // layouts.
                    _point_4_XYZC_K.aux_point.y = -CenDot.Position.Y;
                    _point_4_XYZC_K.aux_point.z = -CenDot.Position.Z;
                    _point_4_XYZC_K.end_point.x = EndDot.Position.X;
                    _point_4_XYZC_K.end_point.y = -EndDot.Position.Y;
                    _point_4_XYZC_K.end_point.z = -EndDot.Position.Z;

                    // C is reduced into the range 0 to 360 and reversed. For example, C 90 gives
                    // (360 - 90) % 360 = 270, C 0 or 360 gives 0, and C 450 reduces to 90 and then
                    // gives 270. A negative C keeps its sign under C#'s %, so C -90 gives (360 +
                    // 90) % 360 = 90. Only the end point gets a C value; aux_point has none.
                    _point_4_XYZC_K.end_point.c = (360 - (EndDot.C % 360)) % 360;

                    // Here CW_Helix maps to the shortest path, the opposite test from the two- and
                    // three-axis layouts.
                    _point_4_XYZC_K.path_choice = Arc_Dir == PLC.Arc_Dir.CW_Helix ? YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_ShortestPath : YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_LongestPath; //圆弧类型


                    // The unnegated stored positions are still used, so the Y sign flip does not
                    // affect the closed-arc test.
                    double StartAngle = Calculate.Angle(new PointF() { X = (float)(StartDot.Position.X - CenDot.Position.X), Y = (float)(StartDot.Position.Y - CenDot.Position.Y) });
                    double EndAngle = Calculate.Angle(new PointF() { X = (float)(EndDot.Position.X - CenDot.Position.X), Y = (float)(EndDot.Position.Y - CenDot.Position.Y) });

                    // Same split as the three-axis case: a closed arc sends one full turn and then
                    // the rest, and an open arc sends a circle-0 arc and then Circle turns.
                    if (Circle > 0)
                    {
                        if (StartAngle == EndAngle)
                        {
                            _point_4_XYZC_K.circle = 1; //圆周需求 1：输出1个完整圆周

                            if (Circle == 1)
                            {
                                if (Smooth)
                                {
                                    _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_4_XYZC_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_4_XYZC_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_4_XYZC_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                            }
                            // Sends the first full turn of the closed arc.
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_4_XYZC_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            // One turn has been sent. For example, Circle 2 leaves 1 for the
                            // second command.
                            Circle--;

                            if (Circle > 0)
                            {
                                if (Smooth)
                                {
                                    _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_4_XYZC_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_4_XYZC_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_4_XYZC_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                                _point_4_XYZC_K.circle = (uint)Circle; //圆周需求
                                rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_4_XYZC_K);
                                PLC.ErrProcess("圆弧运动", rt);
                            }
                        }
                        else
                        {
                            // Open arc: the first command is immediate and unblended, regardless
                            // of Smooth.
                            _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;

                            _point_4_XYZC_K.circle = 0; //圆周需求 0：不需要输出完整圆周   为0情况下 关衔接模式
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_4_XYZC_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            if (Smooth)
                            {
                                _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                _point_4_XYZC_K.trans_para.x = DJINIT.CornerDistance;
                                _point_4_XYZC_K.trans_para.y = DJINIT.CornerDistance;
                                _point_4_XYZC_K.trans_para.z = DJINIT.CornerDistance;
                            }
                            else
                            {
                                _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                            }
                            _point_4_XYZC_K.circle = (uint)Circle; //圆周需求
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_4_XYZC_K);
                            PLC.ErrProcess("圆弧运动", rt);
                        }
                    }
                    else
                    {
                        // When Circle is 0 or below, a single command is sent with Smooth's
                        // settings.
                        if (Smooth)
                        {
                            _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                            _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                            _point_4_XYZC_K.trans_para.x = DJINIT.CornerDistance;
                            _point_4_XYZC_K.trans_para.y = DJINIT.CornerDistance;
                            _point_4_XYZC_K.trans_para.z = DJINIT.CornerDistance;
                        }
                        else
                        {
                            _point_4_XYZC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_4_XYZC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        }
                        // A closed arc with Circle 0 becomes one full turn, as in the three-axis
                        // case.
                        if (StartAngle == EndAngle && Circle == 0)
                        {
                            _point_4_XYZC_K.circle = 1; //圆周需求 1：输出1个完整圆周
                        }
                        else
                        {
                            _point_4_XYZC_K.circle = (uint)Circle; //圆周需求
                        }
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_4_XYZC_K);
                        PLC.ErrProcess("圆弧运动", rt);
                    }

                    #endregion

                    break;
                    #endregion
                    }
                // Five-axis layout: like the four-axis one, plus a tilt value taken from EndDot.A
                // and axis A in the power and homing checks.
                case TableMode.Mode216A:
                    {
                    #region Mode216A模式（XYZAC）
                    // AxisA is checked here even when IsModeAxisA is false and the tilt value goes
                    // to the b field.
                    if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有上电或者PLC没连接！");
                    }

                    if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed)
                    {
                        throw new ArgumentException("当前输送模式下一个轴没有回零！");
                    }

                    if (EndDot.Vel <= 0)
                    {
                        throw new ArgumentException("速度应当大于0！");
                    }

                    YKS_GroupVelConfig _point_velocity_4 = new YKS_GroupVelConfig();

                    _point_velocity_4.acceleration = AxisX.Acc;
                    _point_velocity_4.deceleration = AxisX.Acc;
                    _point_velocity_4.jerk = AxisX.Acc * 30;
                    _point_velocity_4.velocity = EndDot.Vel;

                    rt = YKCat2.ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, _point_velocity_4);
                    PLC.ErrProcess("圆弧运动", rt);

                    #region 新麓参数
                    // The struct is reused across calls, as in the other layouts.
                    YKS_MoveHelixAbsoluteConfig _point_5_XYZAC_K = new YKS_MoveHelixAbsoluteConfig();

                    _point_5_XYZAC_K.mark = mark;
                    _point_5_XYZAC_K.axis_mask = AxisMask;
                    _point_5_XYZAC_K.aux_mode = YKE_CIRCULAR_AUX_MODE.CircularAuxMode_Center;

                    // The conversion is the same as in the four-axis layout: no CurrentXYZC or
                    // MoveOffset terms, with Y and Z negated.
                    _point_5_XYZAC_K.aux_point.x = CenDot.Position.X;
                    _point_5_XYZAC_K.aux_point.y = -CenDot.Position.Y;
                    _point_5_XYZAC_K.aux_point.z = -CenDot.Position.Z;
                    _point_5_XYZAC_K.end_point.x = EndDot.Position.X;
                    _point_5_XYZAC_K.end_point.y = -EndDot.Position.Y;
                    _point_5_XYZAC_K.end_point.z = -EndDot.Position.Z;

                    // IsModeAxisA picks which end-point field receives the tilt: a when true, b
                    // otherwise. Either way the value is EndDot.A negated, so A 30 gives -30.
                    // EndDot.B is not sent.
                    if (IsModeAxisA)
                    {
                        _point_5_XYZAC_K.end_point.a = -EndDot.A; //圆端点位置A
                    }
                    else
                    {
                        _point_5_XYZAC_K.end_point.b = -EndDot.A; //圆端点位置A
                    }
                    // Same C conversion as the four-axis layout. For example, C 270 gives 90.
                    _point_5_XYZAC_K.end_point.c = (360 - (EndDot.C % 360)) % 360;

                    // Same mapping as the four-axis layout: CW_Helix gives the shortest path.
                    _point_5_XYZAC_K.path_choice = Arc_Dir == PLC.Arc_Dir.CW_Helix ? YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_ShortestPath : YKE_CIRCULAR_PATH_CHOICE.CircularPathChoice_LongestPath; //圆弧类型

                    // The closed-arc test again uses raw stored XY positions, so the sign flips
                    // and the A value play no part.
                    double StartAngle = Calculate.Angle(new PointF() { X = (float)(StartDot.Position.X - CenDot.Position.X), Y = (float)(StartDot.Position.Y - CenDot.Position.Y) });
                    double EndAngle = Calculate.Angle(new PointF() { X = (float)(EndDot.Position.X - CenDot.Position.X), Y = (float)(EndDot.Position.Y - CenDot.Position.Y) });

                    // Same split as the three- and four-axis cases.
                    if (Circle > 0)
                    {
                        if (StartAngle == EndAngle)
                        {
                            _point_5_XYZAC_K.circle = 1; //圆周需求 1：输出1个完整圆周

                            if (Circle == 1)
                            {
                                if (Smooth)
                                {
                                    _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_5_XYZAC_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_5_XYZAC_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_5_XYZAC_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                            }
                            // Sends the first full turn of the closed arc.
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_5_XYZAC_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            // One turn has been sent, and any remainder goes out as a second
                            // command.
                            Circle--;

                            if (Circle > 0)
                            {
                                if (Smooth)
                                {
                                    _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                    _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                    _point_5_XYZAC_K.trans_para.x = DJINIT.CornerDistance;
                                    _point_5_XYZAC_K.trans_para.y = DJINIT.CornerDistance;
                                    _point_5_XYZAC_K.trans_para.z = DJINIT.CornerDistance;
                                }
                                else
                                {
                                    _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                    _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                                }
                                _point_5_XYZAC_K.circle = (uint)Circle; //圆周需求
                                rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_5_XYZAC_K);
                                PLC.ErrProcess("圆弧运动", rt);
                            }
                        }
                        else
                        {
                            // Open arc: a plain arc with circle 0 goes first, immediate and
                            // unblended, then the turns follow with Smooth's settings.
                            _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;

                            _point_5_XYZAC_K.circle = 0; //圆周需求 0：不需要输出完整圆周   为0情况下 关衔接模式
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_5_XYZAC_K);
                            PLC.ErrProcess("圆弧运动", rt);

                            if (Smooth)
                            {
                                _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                                _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                                _point_5_XYZAC_K.trans_para.x = DJINIT.CornerDistance;
                                _point_5_XYZAC_K.trans_para.y = DJINIT.CornerDistance;
                                _point_5_XYZAC_K.trans_para.z = DJINIT.CornerDistance;
                            }
                            else
                            {
                                _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                                _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                            }
                            _point_5_XYZAC_K.circle = (uint)Circle; //圆周需求
                            rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_5_XYZAC_K);
                            PLC.ErrProcess("圆弧运动", rt);
                        }
                    }
                    else
                    {
                        if (Smooth)
                        {
                            _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_ModeBuffer; //运行模式
                            _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeCornerStopDistance;
                            _point_5_XYZAC_K.trans_para.x = DJINIT.CornerDistance;
                            _point_5_XYZAC_K.trans_para.y = DJINIT.CornerDistance;
                            _point_5_XYZAC_K.trans_para.z = DJINIT.CornerDistance;
                        }
                        else
                        {
                            _point_5_XYZAC_K.buffer_mode = YKE_BUFFER_MODE.BufferMode_Immediately; //运行模式
                            _point_5_XYZAC_K.trans_mode = YKE_TRANSITION_MODE.TransModeNone;
                        }
                        // A closed arc with Circle 0 becomes one full turn; otherwise Circle is
                        // passed as given.
                        if (StartAngle == EndAngle && Circle == 0)
                        {
                            _point_5_XYZAC_K.circle = 1; //圆周需求 1：输出1个完整圆周
                        }
                        else
                        {
                            _point_5_XYZAC_K.circle = (uint)Circle; //圆周需求
                        }
                        rt = YKCat2.ProCon.YKM_MoveHelixAbsolute(0, GroupIndex, _point_5_XYZAC_K);
                        PLC.ErrProcess("圆弧运动", rt);
                    }
                    #endregion

                    break;
                    #endregion
                    }
            }

            // Records this move's end as the next move's start. The raw stored values are copied,
            // not the offset or sign-flipped values sent to the controller, which matches how the
            // angle tests read StartDot.
            StartDot.Position.X = EndDot.Position.X;
            StartDot.Position.Y = EndDot.Position.Y;
            StartDot.Position.Z = EndDot.Position.Z;
            // A, B and C are all copied, including B, which no layout in this method sends.
            StartDot.A = EndDot.A;
            StartDot.B = EndDot.B;
            StartDot.C = EndDot.C;
            // Vel and Type are copied too, so StartDot matches EndDot in every copied field.
            // CenDot is not kept.
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            // MoveSelect is taken from MoveOffset.Num, the offset group in use, as the other
            // moves set it.
            StartDot.MoveSelect = MoveOffset.Num;
        }
    }
}
