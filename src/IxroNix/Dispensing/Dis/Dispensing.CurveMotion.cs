/*
 * Queues motion and output commands into one controller coordinate group, addressed through ProCon
 * with card 0 and GroupIndex. Conti_Curve checks axis power, homing and the end velocity, writes a
 * velocity config, adds every point as an Akima spline point, then writes the spline config.
 * Conti_SpaceArc runs the same checks but queues nothing. BufDelay queues a timed pause, and
 * Output_Valve queues digital-output or PWM commands for one valve or for all of them. lastDot and
 * StartDot carry the end of each path into the next call, and lastDot.MoveSelect chooses which
 * MoveOffset entry the next Conti_Curve applies.
 */
using IxroNix.Data;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
	public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
		/// <summary>
		/// Streams a point list to the controller as one smoothed spline path for the current
		/// TableMode. It then records the final point in lastDot and StartDot. A failed check
		/// throws ArgumentException before anything is sent for that path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Conti_Curve(List<DJ_Position> Dot, bool Smooth, uint mark)
		{
			YKE_RESULT_CODE result;
			// A Mode with no case here, such as X_Y_Z_A_B_C, sends no commands, but lastDot and
			// StartDot below are still overwritten with the final point.
			switch (Mode)
			{
			case TableMode.X_Y:
			{
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				// Only the last point's Vel is checked and used, and it becomes the speed of the
				// whole path. An empty list fails here, because Count - 1 is -1 and the List
				// indexer throws ArgumentOutOfRangeException.
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				// Acceleration and deceleration both come from AxisX, and jerk is thirty times
				// that value. For example, Acc 500 gives jerk 15000.
				var yKS_GroupVelConfig = new YKS_GroupVelConfig
				{
					acceleration = AxisX.Acc,
					deceleration = AxisX.Acc,
					jerk = AxisX.Acc * 30.0,
					velocity = Dot[Dot.Count - 1].Vel
				};
				// The order is velocity config, then every point, then the spline config, and all
				// four modes repeat it. Each result goes to PLC.ErrProcess with a step label.
				result = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, yKS_GroupVelConfig);
				PLC.ErrProcess("写平滑轨迹速度", result, true);
				// Starting from default leaves every unassigned spline field at zero. The
				// tolerances of 0.02 are the same in all modes.
				var yKS_GroupSplineConfig = default(YKS_GroupSplineConfig);
				yKS_GroupSplineConfig.mark = mark;
				yKS_GroupSplineConfig.fitting_mode = YKE_FITTING_METHOD._FITTING_COSINE_MH;
				yKS_GroupSplineConfig.path_tol = 0.02;
				yKS_GroupSplineConfig.trans_tol = 0.02;
				// One point object is reused for the whole loop. In this mode only x and y are
				// rewritten, so every other coordinate keeps its initial value.
				var yKS_SplinePoint = new YKS_SplinePoint
				{
					mark = mark,
					axis_mask = AxisMask
				};
				for (int j = 0; j < Dot.Count; j++)
				{
					// MoveOffset is indexed by lastDot.MoveSelect, which holds the
					// MoveOffset.Num stored by the previous call. The offset chosen now takes
					// effect on the next path, so keep the update after the switch.
					yKS_SplinePoint.position.x = Dot[j].Position.X + CurrentXYZC.X + MoveOffset.X[lastDot.MoveSelect];
					// For example, Position.X 10, CurrentXYZC.X 5 and MoveOffset.X[sel] 1 send x =
					// 16.
					yKS_SplinePoint.position.y = Dot[j].Position.Y + CurrentXYZC.Y + MoveOffset.Y[lastDot.MoveSelect];
					result = ProCon.YKM_GroupAddAkimaPoint(0, GroupIndex, yKS_SplinePoint);
					PLC.ErrProcess("添加平滑轨迹点", result, true);
				}
				result = ProCon.YKM_GroupWriteSplineConfig(0, GroupIndex, yKS_GroupSplineConfig);
				PLC.ErrProcess("开始平滑轨迹", result, true);
				break;
			}
			// Same sequence as X_Y, with Z added to the power, homing and coordinate steps. Z also
			// receives the CurrentXYZC and MoveOffset shift.
			case TableMode.X_Y_Z:
			{
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				var yKS_GroupVelConfig2 = new YKS_GroupVelConfig
				{
					acceleration = AxisX.Acc,
					deceleration = AxisX.Acc,
					jerk = AxisX.Acc * 30.0,
					velocity = Dot[Dot.Count - 1].Vel
				};
				result = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, yKS_GroupVelConfig2);
				PLC.ErrProcess("写平滑轨迹速度", result, true);
				var yKS_GroupSplineConfig2 = default(YKS_GroupSplineConfig);
				yKS_GroupSplineConfig2.mark = mark;
				yKS_GroupSplineConfig2.fitting_mode = YKE_FITTING_METHOD._FITTING_COSINE_MH;
				yKS_GroupSplineConfig2.path_tol = 0.02;
				yKS_GroupSplineConfig2.trans_tol = 0.02;
				var yKS_SplinePoint2 = new YKS_SplinePoint
				{
					mark = mark,
					axis_mask = AxisMask
				};
				for (int k = 0; k < Dot.Count; k++)
				{
					yKS_SplinePoint2.position.x = Dot[k].Position.X + CurrentXYZC.X + MoveOffset.X[lastDot.MoveSelect];
					yKS_SplinePoint2.position.y = Dot[k].Position.Y + CurrentXYZC.Y + MoveOffset.Y[lastDot.MoveSelect];
					yKS_SplinePoint2.position.z = Dot[k].Position.Z + CurrentXYZC.Z + MoveOffset.Z[lastDot.MoveSelect];
					result = ProCon.YKM_GroupAddAkimaPoint(0, GroupIndex, yKS_SplinePoint2);
					PLC.ErrProcess("添加平滑轨迹点", result, true);
				}
				result = ProCon.YKM_GroupWriteSplineConfig(0, GroupIndex, yKS_GroupSplineConfig2);
				PLC.ErrProcess("开始平滑轨迹", result, true);
				break;
			}
			// Unlike the two modes above, points are sent without CurrentXYZC or MoveOffset, and Y
			// and Z are sign-inverted.
			case TableMode.X_Y_Z_C:
			{
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisC.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisC.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				var yKS_GroupVelConfig3 = new YKS_GroupVelConfig
				{
					acceleration = AxisX.Acc,
					deceleration = AxisX.Acc,
					jerk = AxisX.Acc * 30.0,
					velocity = Dot[Dot.Count - 1].Vel
				};
				result = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, yKS_GroupVelConfig3);
				PLC.ErrProcess("写平滑轨迹速度", result, true);
				var yKS_GroupSplineConfig3 = default(YKS_GroupSplineConfig);
				yKS_GroupSplineConfig3.mark = mark;
				yKS_GroupSplineConfig3.fitting_mode = YKE_FITTING_METHOD._FITTING_COSINE_MH;
				yKS_GroupSplineConfig3.path_tol = 0.02;
				yKS_GroupSplineConfig3.trans_tol = 0.02;
				var yKS_SplinePoint3 = new YKS_SplinePoint
				{
					mark = mark,
					axis_mask = AxisMask
				};
				for (int l = 0; l < Dot.Count; l++)
				{
					yKS_SplinePoint3.position.x = Dot[l].Position.X;
					yKS_SplinePoint3.position.y = 0.0 - Dot[l].Position.Y;
					yKS_SplinePoint3.position.z = 0.0 - Dot[l].Position.Z;
					// The C angle is mirrored into the range [0, 360). C 90 gives 270, C 0 gives
					// 0, C -90 gives 90 (C# % keeps the sign, so -90 % 360 is -90), and C 450
					// gives 270.
					yKS_SplinePoint3.position.c = (360.0 - Dot[l].C % 360.0) % 360.0;
					result = ProCon.YKM_GroupAddAkimaPoint(0, GroupIndex, yKS_SplinePoint3);
					PLC.ErrProcess("添加平滑轨迹点", result, true);
				}
				result = ProCon.YKM_GroupWriteSplineConfig(0, GroupIndex, yKS_GroupSplineConfig3);
				PLC.ErrProcess("开始平滑轨迹", result, true);
				break;
			}
			// Uses the same coordinate mapping as X_Y_Z_C, with a tilt value added from lastDot.A.
			case TableMode.X_Y_Z_A_C:
			{
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				var yKS_GroupVelConfig4 = new YKS_GroupVelConfig
				{
					acceleration = AxisX.Acc,
					deceleration = AxisX.Acc,
					jerk = AxisX.Acc * 30.0,
					velocity = Dot[Dot.Count - 1].Vel
				};
				result = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, yKS_GroupVelConfig4);
				PLC.ErrProcess("写平滑轨迹速度", result, true);
				var yKS_GroupSplineConfig4 = default(YKS_GroupSplineConfig);
				yKS_GroupSplineConfig4.mark = mark;
				yKS_GroupSplineConfig4.fitting_mode = YKE_FITTING_METHOD._FITTING_COSINE_MH;
				yKS_GroupSplineConfig4.path_tol = 0.02;
				yKS_GroupSplineConfig4.trans_tol = 0.02;
				var yKS_SplinePoint4 = new YKS_SplinePoint
				{
					mark = mark,
					axis_mask = AxisMask
				};
				for (int m = 0; m < Dot.Count; m++)
				{
					yKS_SplinePoint4.position.x = Dot[m].Position.X;
					yKS_SplinePoint4.position.y = 0.0 - Dot[m].Position.Y;
					yKS_SplinePoint4.position.z = 0.0 - Dot[m].Position.Z;
					// IsModeAxisA chooses whether the tilt goes to the a or the b slot. The value
					// comes from the remembered lastDot.A, not from each Dot, so it stays
					// constant along the path.
					if (IsModeAxisA)
					{
						yKS_SplinePoint4.position.a = 0.0 - lastDot.A;
					}
					else
					{
						yKS_SplinePoint4.position.b = 0.0 - lastDot.A;
					}
					// Same wrap as in X_Y_Z_C: the result always lies in [0, 360) for finite C.
					yKS_SplinePoint4.position.c = (360.0 - Dot[m].C % 360.0) % 360.0;
					result = ProCon.YKM_GroupAddAkimaPoint(0, GroupIndex, yKS_SplinePoint4);
					PLC.ErrProcess("添加平滑轨迹点", result, true);
				}
				result = ProCon.YKM_GroupWriteSplineConfig(0, GroupIndex, yKS_GroupSplineConfig4);
				PLC.ErrProcess("开始平滑轨迹", result, true);
				break;
			}
			}
			// These values are copied field by field from the last element only. The next call
			// reads lastDot.MoveSelect and lastDot.A, so changing this copy changes the offset and
			// tilt of the following path.
			lastDot.Position.X = Dot[Dot.Count - 1].Position.X;
			lastDot.Position.Y = Dot[Dot.Count - 1].Position.Y;
			lastDot.Position.Z = Dot[Dot.Count - 1].Position.Z;
			lastDot.A = Dot[Dot.Count - 1].A;
			lastDot.B = Dot[Dot.Count - 1].B;
			lastDot.C = Dot[Dot.Count - 1].C;
			lastDot.Vel = Dot[Dot.Count - 1].Vel;
			lastDot.Type = Dot[Dot.Count - 1].Type;
			lastDot.MoveSelect = MoveOffset.Num;
			// StartDot receives the same values as lastDot, so both describe the end of this
			// path.
			StartDot.Position.X = Dot[Dot.Count - 1].Position.X;
			StartDot.Position.Y = Dot[Dot.Count - 1].Position.Y;
			StartDot.Position.Z = Dot[Dot.Count - 1].Position.Z;
			StartDot.A = Dot[Dot.Count - 1].A;
			StartDot.B = Dot[Dot.Count - 1].B;
			StartDot.C = Dot[Dot.Count - 1].C;
			StartDot.Vel = Dot[Dot.Count - 1].Vel;
			StartDot.Type = Dot[Dot.Count - 1].Type;
			StartDot.MoveSelect = MoveOffset.Num;
		}

		/// <summary>
		/// Runs the same power, homing and end-velocity checks as Conti_Curve, but queues no
		/// motion. Its only effect is to move StartDot to the last point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Conti_SpaceArc(List<DJ_Position> Dot, bool Smooth, uint mark)
		{
			switch (Mode)
			{
			// As in Conti_Curve, an empty Dot throws on the Count - 1 index inside any matched
			// case.
			case TableMode.X_Y:
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				break;
			case TableMode.X_Y_Z:
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				break;
			// Both five- and six-axis modes share one power check. AxisB is added only to the
			// homing check, and only when Mode is X_Y_Z_A_B_C.
			case TableMode.X_Y_Z_A_C:
			case TableMode.X_Y_Z_A_B_C:
				if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn)
				{
					throw new ArgumentException("X从站未打开！");
				}
				if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || (Mode == TableMode.X_Y_Z_A_B_C && !AxisB.IsHomed) || !AxisC.IsHomed)
				{
					throw new ArgumentException("XY轴未回零位");
				}
				if (Dot[Dot.Count - 1].Vel <= 0.0)
				{
					throw new ArgumentException("轴速度为0");
				}
				break;
			}
			// Modes without a case, such as X_Y_Z_C, skip every check, so an empty list first
			// fails here on the Count - 1 index.
			StartDot.Position.X = Dot[Dot.Count - 1].Position.X;
			StartDot.Position.Y = Dot[Dot.Count - 1].Position.Y;
			StartDot.Position.Z = Dot[Dot.Count - 1].Position.Z;
			StartDot.A = Dot[Dot.Count - 1].A;
			StartDot.B = Dot[Dot.Count - 1].B;
			StartDot.C = Dot[Dot.Count - 1].C;
			// Vel comes from the remembered lastDot, not from Dot, unlike Conti_Curve.
			StartDot.Vel = lastDot.Vel;
			StartDot.Type = Dot[Dot.Count - 1].Type;
			StartDot.MoveSelect = MoveOffset.Num;
		}

		/// <summary>
		/// Queues a pause of delayTime milliseconds into the group buffer, tagged with mark so it
		/// follows the motion already queued.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BufDelay(double delayTime, uint mark)
		{
			// Exactly 0.0 queues nothing. Negative or tiny nonzero values are passed through
			// unchanged.
			if (delayTime == 0.0)
			{
				return;
			}
			var yKS_GroupDelayConfig = new YKS_GroupDelayConfig
			{
				delay_ms = delayTime,
				mark = mark
			};
			YKE_RESULT_CODE result = ProCon.YKM_GroupDelay(0, GroupIndex, yKS_GroupDelayConfig);
			PLC.ErrProcess("下载Buf轨迹延时", result, true);
		}

		/// <summary>
		/// Queues a switch command for valve Num, or for every valve when Num is negative. Each
		/// valve is handled by its runtime type: YK_YEncoder and YK_Y become a forced digital
		/// output at ActualAddr CH/No, and YK_Pwm becomes a PWM command on CardNum/Channel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Output_Valve(double Value, int Num, uint mark)
		{
			int count = Valve.Count;
			// An empty Valve list returns before Num is looked at.
			if (count <= 0)
			{
				return;
			}
			if (Num < 0)
			{
				// Entries that are none of the three tested types are skipped without error.
				for (int i = 0; i <= Valve.Count - 1; i++)
				{
					if (Valve[i] is YK_YEncoder yK_YEncoder)
					{
						var yKS_GroupDoConfig = default(YKS_GroupDoConfig);
						yKS_GroupDoConfig.cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD;
						yKS_GroupDoConfig.out_mode = YKE_GROUP_DO_MODE._DO_FORCE_OUTPUT;
						yKS_GroupDoConfig.byte_index = (uint)((YK_Y)yK_YEncoder).ActualAddr.CH;
						yKS_GroupDoConfig.bit_offset = (uint)((YK_Y)yK_YEncoder).ActualAddr.No;
						// Any nonzero Value turns into true, and so into 1. For example, 0.5 and
						// 24 both switch on, and only 0.0 switches off.
						yKS_GroupDoConfig.value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value));
						yKS_GroupDoConfig.span = 0u;
						yKS_GroupDoConfig.mark = mark;
						// The compare source comes from the shared CmpType field, so every output
						// queued here uses the same one.
						yKS_GroupDoConfig.cmp_src = CmpType;
						yKS_GroupDoConfig.time_dist_rate = 0.0;
						yKS_GroupDoConfig.number = 0u;
						yKS_GroupDoConfig.time_dist_on = 0.0;
						yKS_GroupDoConfig.time_dist_off = 0.0;
						yKS_GroupDoConfig.alter_unit = YKE_BOOL._FALSE;
						YKS_GroupDoConfig o = yKS_GroupDoConfig;
						AddGroupDo(o);
						// The continue makes an encoder valve produce exactly one output command,
						// even though it is also cast to YK_Y.
						continue;
					}
					if (Valve[i] is YK_Y yK_Y)
					{
						var yKS_GroupDoConfig2 = default(YKS_GroupDoConfig);
						yKS_GroupDoConfig2.cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD;
						yKS_GroupDoConfig2.out_mode = YKE_GROUP_DO_MODE._DO_FORCE_OUTPUT;
						yKS_GroupDoConfig2.byte_index = (uint)yK_Y.ActualAddr.CH;
						yKS_GroupDoConfig2.bit_offset = (uint)yK_Y.ActualAddr.No;
						yKS_GroupDoConfig2.value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value));
						yKS_GroupDoConfig2.span = 0u;
						yKS_GroupDoConfig2.mark = mark;
						yKS_GroupDoConfig2.cmp_src = CmpType;
						yKS_GroupDoConfig2.time_dist_rate = 0.0;
						yKS_GroupDoConfig2.number = 0u;
						yKS_GroupDoConfig2.time_dist_on = 0.0;
						yKS_GroupDoConfig2.time_dist_off = 0.0;
						yKS_GroupDoConfig2.alter_unit = YKE_BOOL._FALSE;
						YKS_GroupDoConfig o2 = yKS_GroupDoConfig2;
						AddGroupDo(o2);
						continue;
					}
					if (Valve[i] is YK_Pwm yK_Pwm)
					{
						// The on/off state comes from the nonzero test, while freq_value scales
						// the same Value by ten. For example, Value 50 gives freq_value 500 and
						// the output on.
						var yKS_GroupPwmConfig = new YKS_GroupPwmConfig
						{
							cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD,
							card_index = yK_Pwm.CardNum,
							index = yK_Pwm.Channel,
							value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),
							span = 0u,
							mark = mark,
							time_dist_rate = 0.0,
							freq_value = Value * 10.0,
							freq_scale = 0.0,
							pwm_mode = PwmType
						};
						AddGroupPwm(yKS_GroupPwmConfig);
					}
				}
				return;
			}
			// A Num equal to or above the valve count queues nothing and raises no error.
			if (Num < Valve.Count)
			{
				// Checks YK_YEncoder, then YK_Y, then YK_Pwm, in the same order as the all-valves
				// loop, so a single valve yields one command.
				if (Valve[Num] is YK_YEncoder yK_YEncoder2)
				{
					var yKS_GroupDoConfig = default(YKS_GroupDoConfig);
					yKS_GroupDoConfig.cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD;
					yKS_GroupDoConfig.out_mode = YKE_GROUP_DO_MODE._DO_FORCE_OUTPUT;
					yKS_GroupDoConfig.byte_index = (uint)((YK_Y)yK_YEncoder2).ActualAddr.CH;
					yKS_GroupDoConfig.bit_offset = (uint)((YK_Y)yK_YEncoder2).ActualAddr.No;
					yKS_GroupDoConfig.value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value));
					yKS_GroupDoConfig.span = 0u;
					yKS_GroupDoConfig.mark = mark;
					yKS_GroupDoConfig.cmp_src = CmpType;
					yKS_GroupDoConfig.time_dist_rate = 0.0;
					yKS_GroupDoConfig.number = 0u;
					yKS_GroupDoConfig.time_dist_on = 0.0;
					yKS_GroupDoConfig.time_dist_off = 0.0;
					yKS_GroupDoConfig.alter_unit = YKE_BOOL._FALSE;
					YKS_GroupDoConfig o3 = yKS_GroupDoConfig;
					AddGroupDo(o3);
				}
				else if (Valve[Num] is YK_Y yK_Y2)
				{
					var yKS_GroupDoConfig2 = default(YKS_GroupDoConfig);
					yKS_GroupDoConfig2.cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD;
					yKS_GroupDoConfig2.out_mode = YKE_GROUP_DO_MODE._DO_FORCE_OUTPUT;
					yKS_GroupDoConfig2.byte_index = (uint)yK_Y2.ActualAddr.CH;
					yKS_GroupDoConfig2.bit_offset = (uint)yK_Y2.ActualAddr.No;
					yKS_GroupDoConfig2.value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value));
					yKS_GroupDoConfig2.span = 0u;
					yKS_GroupDoConfig2.mark = mark;
					yKS_GroupDoConfig2.cmp_src = CmpType;
					yKS_GroupDoConfig2.time_dist_rate = 0.0;
					yKS_GroupDoConfig2.number = 0u;
					yKS_GroupDoConfig2.time_dist_on = 0.0;
					yKS_GroupDoConfig2.time_dist_off = 0.0;
					yKS_GroupDoConfig2.alter_unit = YKE_BOOL._FALSE;
					YKS_GroupDoConfig o4 = yKS_GroupDoConfig2;
					AddGroupDo(o4);
				}
				else if (Valve[Num] is YK_Pwm yK_Pwm2)
				{
					var yKS_GroupPwmConfig = new YKS_GroupPwmConfig
					{
						cmp_mode = YKE_GROUP_COMPARE_MODE._COMPARE_DIRECT_ADD,
						card_index = yK_Pwm2.CardNum,
						index = yK_Pwm2.Channel,
						value = (YKE_BOOL)Convert.ToUInt32(Convert.ToBoolean(Value)),
						span = 0u,
						mark = mark,
						time_dist_rate = 0.0,
						freq_value = Value * 10.0,
						freq_scale = 0.0,
						pwm_mode = PwmType
					};
					AddGroupPwm(yKS_GroupPwmConfig);
				}
			}
		}
	}
}
