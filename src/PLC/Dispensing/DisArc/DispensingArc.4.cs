/*
 * Drives one motion group on a motion controller for arc dispensing: it queues Z-only linear
 * moves, delays and valve outputs in the group's command buffer, then starts the group and reads
 * back its status. DJ_Position carries a target point together with the offset slot its
 * coordinates were taken in, and Changed re-expresses it in the current slot. DJ_Init holds speed
 * and corner settings that pass to and from a tree of editor nodes. Every controller call passes
 * its result code to PLC.Data.PLC.ErrProcess. Commands are queued first and then started by
 * Execute.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using KT.Viewer.SharpDX.CtrlViewer2D;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.Control.Main.MYLib;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.DispensingEx;
using PLC.Dispensing.Main;
using PLC.Dispensing.Main.Drop;
using PLC.Dispensing.Main.Inspect;
using PLC.Dispensing.Main.Skip;
using PLC.YKM;
using YKCat2;
using HelixToolkit.Wpf.SharpDX;

namespace PLC.Dispensing.DisArc 
{
	public partial class DispensingArc : DispensingArcEx
	{
		public struct DJ_Position
		{
			public XYZPosition Position;

			public XYPosition PtPos;

			public double A;

			public double C;

			public double Vel;

			public DJ_Type Type;

			public int MoveSelect;

			public bool FixedAxisB;

			public double FixedAxisB_Pos;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Changed(DispensingArc Dis)
			{
				// Moves the point from offset slot MoveSelect to slot MoveOffset.Num. For example,
				// with X offsets of 5 in slot 1 and 2 in slot 2, X gains 5 - 2 = 3. MoveSelect
				// then becomes the current slot, so a second call adds nothing.
				Position.X += Dis.MoveOffset.X[MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
				Position.Y += Dis.MoveOffset.Y[MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
				Position.Z += Dis.MoveOffset.Z[MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
				MoveSelect = Dis.MoveOffset.Num;
			}
		}

		internal struct EndObj
		{
			public EndObj_Type type;

			public List<DJ_Position> Objs;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public EndObj(DJ_Position p1, DJ_Position p2)
			{
				// A two-point object is always a Line.
				type = EndObj_Type.Line;
				Objs = new List<DJ_Position>
				{
					p1,
					p2
				};
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public EndObj(DJ_Position p1, DJ_Position p2, DJ_Position p3, EndObj_Type type = EndObj_Type.Arc)
			{
				// Three points default to Arc, but a caller can give another type.
				this.type = type;
				Objs = new List<DJ_Position>
				{
					p1,
					p2,
					p3
				};
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public EndObj(EndObj_Type type)
			{
				// Starts with an empty point list for callers to fill.
				this.type = type;
				Objs = new List<DJ_Position>();
			}
		}

		public partial struct DJ_Init
		{
			public double MaxSpeed;

			public double MoveSpeed;

			public double LineSpeed;

			public double AxixZSpeed;

			public double CornerDistance;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, DispensingArc Dis)
			{
				// Only a node named "Init" that has children is read. Any other node returns false
				// and leaves the fields untouched.
				if (Node.Name == "Init" && Node.Nodes.Count > 0)
				{
					// Defaults are loaded first, so a child that is missing leaves its default in
					// place.
					Init(Dis);
					foreach (TreeListNode node in Node.Nodes)
					{
						switch (node.Name)
						{
						// Child names that are not listed here are ignored. Each cast needs
						// node.Value to be a boxed double, or it throws.
						case "MaxSpeed":
							MaxSpeed = (double)node.Value;
							break;
						case "MoveSpeed":
							MoveSpeed = (double)node.Value;
							break;
						case "LineSpeed":
							LineSpeed = (double)node.Value;
							break;
						case "AxixZSpeed":
							AxixZSpeed = (double)node.Value;
							break;
						case "CornerDistance":
							CornerDistance = (double)node.Value;
							break;
						}
					}
					return true;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(DispensingArc Dis)
			{
				// Builds the editable "Init" node with one child per field, and ToObj reads these
				// same child names back. Only MaxSpeed takes a limit from Dis; the other children
				// use constant limits.
				return new TreeListNode("Init", DispensingArc.CmdMessages.String[0] + ":", MyTreeListView.OperationType.None)
				{
					ImageIndex = 0,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = 
					{
						new TreeListNode("MaxSpeed", new Message("最大速度", "Max Speed", "最大速度", "作業条件", "работа параметров").String, (object)MaxSpeed, 2, Dis.MaxSpeed, 10.0, "mm/s"),
						new TreeListNode("MoveSpeed", new Message("デフォルト待機速度", "Default Standby Speed", "默认待机速度", "スタンバイ速度", "Скорость готовности по умолчанию").String, (object)MoveSpeed, 2, 100.0, 0.01, "%"),
						new TreeListNode("LineSpeed", new Message("XYZ軸共通速度", "XYZ Axis Common Speed", "XYZ轴共通速度", "XYZ軸共通速度", "Общая скорость оси XYZ").String, (object)LineSpeed, 2, 100.0, 0.01, "%"),
						new TreeListNode("AxixZSpeed", new Message("Z軸共通速度", "Z-axis common speed", "Z轴共通速度", "Z軸共通速度", "Общая скорость оси Z").String, (object)AxixZSpeed, 2, 100.0, 0.01, "%"),
						new TreeListNode("CornerDistance", new Message("コーナー廻り込み距離", "Corner detour distance", "转角绕行距离", "Параметры눈", "Расстояние обхода угла").String, (object)CornerDistance, 3, 1.0, 0.0, "mm")
					}
				};
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init(DispensingArc Dis)
			{
				// MaxSpeed comes from Dis, and the remaining fields get fixed defaults.
				MaxSpeed = Dis.MaxSpeed;
				MoveSpeed = 100.0;
				LineSpeed = 10.0;
				AxixZSpeed = 50.0;
				CornerDistance = 0.1;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public unsafe void Conti_Z(DJ_Position EndDot, bool Smooth, uint mark)
		{
			// Checks seven axes, not only Z: the controller must be running and every axis powered
			// and homed, or the call throws before anything is queued.
			if (!PLC.Data.PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn || !AxisX1.PowerOn || !AxisY1.PowerOn)
			{
				throw new ArgumentException("Controller not running or axis power off.");
			}
			if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed || !AxisX1.IsHomed || !AxisY1.IsHomed)
			{
				throw new ArgumentException("Axis not homed.");
			}
			if (EndDot.Vel <= 0.0)
			{
				throw new ArgumentException("Velocity must be greater than zero.");
			}
			YKE_RESULT_CODE result = YKE_RESULT_CODE.YKE_SUCCESS;
			YKS_MoveLinearAbsoluteConfig yKS_MoveLinearAbsoluteConfig = new YKS_MoveLinearAbsoluteConfig
			{
				mark = mark
			};
			// The axis is addressed by its index within this group's axis list, not by its
			// controller number.
			yKS_MoveLinearAbsoluteConfig.axis_list[0] = (uint)YK_Controler.Groups[(int)GroupIndex].Axiss.IndexOf(AxisZ.Num);
			yKS_MoveLinearAbsoluteConfig.axis_num = 1u;
			yKS_MoveLinearAbsoluteConfig.acceleration = AxisZ.Acc;
			yKS_MoveLinearAbsoluteConfig.deceleration = AxisZ.Acc;
			// Deceleration reuses the acceleration value, and jerk is set to 30 times the
			// acceleration.
			yKS_MoveLinearAbsoluteConfig.jerk = AxisZ.Acc * 30.0;
			yKS_MoveLinearAbsoluteConfig.velocity = EndDot.Vel;
			// The target adds XN9R3Mlo98.Z and the offset of the point's own slot to its stored Z.
			// For example, Z 10 + 1 + 2 gives 13.
			yKS_MoveLinearAbsoluteConfig.position[0] = EndDot.Position.Z + XN9R3Mlo98.Z + MoveOffset.Z[EndDot.MoveSelect];
			if (Smooth)
			{
				// Blends into the next queued move, using CornerDistance as the transition value
				// on all three axes.
				yKS_MoveLinearAbsoluteConfig.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_MOVE_SMOOTHLY;
				yKS_MoveLinearAbsoluteConfig.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_COUNT;
				yKS_MoveLinearAbsoluteConfig.trans_para.x = DJINIT.CornerDistance;
				yKS_MoveLinearAbsoluteConfig.trans_para.y = DJINIT.CornerDistance;
				yKS_MoveLinearAbsoluteConfig.trans_para.z = DJINIT.CornerDistance;
			}
			else
			{
				// Without smoothing, the move runs immediately and has no transition into the next
				// one.
				yKS_MoveLinearAbsoluteConfig.buffer_mode = YKE_BUFFER_MODE.YKE_BUFFER_MODE_MOVE_IMMEDIATELY;
				yKS_MoveLinearAbsoluteConfig.trans_mode = YKE_TRANSITION_MODE.YKE_TRANSITION_MODE_NONE;
			}
			result = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, yKS_MoveLinearAbsoluteConfig);
			PLC.Data.PLC.ErrProcess(nameof(Conti_Z), result, true);
			// Records this end point as the start of the next segment. The slot is set to the
			// current MoveOffset.Num, not to EndDot.MoveSelect.
			StartDot.Position.X = EndDot.Position.X;
			StartDot.Position.Y = EndDot.Position.Y;
			StartDot.Position.Z = EndDot.Position.Z;
			StartDot.PtPos.X = EndDot.PtPos.X;
			StartDot.PtPos.Y = EndDot.PtPos.Y;
			StartDot.A = EndDot.A;
			StartDot.C = EndDot.C;
			StartDot.Vel = EndDot.Vel;
			StartDot.Type = EndDot.Type;
			StartDot.MoveSelect = MoveOffset.Num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BufDelay(double delayTime, uint mark)
		{
			// A zero delay queues nothing. Any other value, negative ones included, is sent to the
			// controller.
			if (delayTime == 0.0)
			{
				return;
			}
			YKS_GroupDelayConfig config = new YKS_GroupDelayConfig
			{
				delay_ms = delayTime,
				mark = mark
			};
			YKE_RESULT_CODE errorcode = ProCon.YKM_GroupDelay(0, GroupIndex, config);
			PLC.Data.PLC.ErrProcess(nameof(BufDelay), errorcode, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Output_Valve(bool Value, uint mark, uint span = 0u, double time_dist_rate = 0.0, YKE_GROUP_COMPARE_MODE mode = YKE_GROUP_COMPARE_MODE.YKE_GROUP_COMPARE_MODE_SET_NEXT)
		{
			// Queues a buffered change of the valve bit, addressed by channel and bit number. True
			// is written as 1 and false as 0. span and time_dist_rate are passed through
			// unchanged, and the comparison source comes from CmpType.
			YKS_GroupDoConfig config = new YKS_GroupDoConfig
			{
				cmp_mode = mode,
				out_mode = YKE_GROUP_DO_MODE.YKE_GROUP_DO_MODE_TIME_DISTANCE,
				byte_index = (uint)Valve.ActualAddr.CH,
				bit_offset = (uint)Valve.ActualAddr.No,
				value = (YKE_BOOL)Convert.ToUInt32(Value),
				span = span,
				mark = mark,
				cmp_src = CmpType,
				time_dist_rate = time_dist_rate,
				number = 0u,
				time_dist_on = 0.0,
				time_dist_off = 0.0,
				alter_unit = YKE_BOOL.YKE_BOOL_FALSE
			};
			GroupOutput(config);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public unsafe void Execute()
		{
			// Polls every millisecond. The wait ends as soon as all axes are idle or the group's
			// Busy flag clears.
			while (!AxesIdle() && YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
			{
				Thread.Sleep(1);
			}
			GetState();
			// Starts the group only when free buffer space has dropped below 4096, the size passed
			// to InitGroup in Path_Param, and Busy is still set.
			if (base.GroupStatus.buffer_idel < 4096 && YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
			{
				YKE_RESULT_CODE errorcode = ProCon.YKM_StartGroup(0, GroupIndex);
				PLC.Data.PLC.ErrProcess(nameof(Execute), errorcode, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Path_Param()
		{
			// Re-initialises the group with 4096 as its buffer size, which is the threshold
			// Execute compares against.
			YK_Controler.Groups[(int)GroupIndex].InitGroup(false, 4096u);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckBufferOK()
		{
			GetState();
			// Reports the group's done flag after a fresh status read.
			return Convert.ToBoolean(base.GroupStatus.done);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AxesIdle()
		{
			// True only when none of the seven axes reports Busy.
			return !AxisX.Busy && !AxisY.Busy && !AxisZ.Busy && !AxisA.Busy && !AxisC.Busy && !AxisX1.Busy && !AxisY1.Busy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public unsafe void GetState()
		{
			// The status is read into the Bit_Base entry for this group. The other status getters
			// call this method first, so they read fresh values.
			YKE_RESULT_CODE errorcode = ProCon.YKM_ReadGroupStatusBase(0, GroupIndex, out YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus);
			PLC.Data.PLC.ErrProcess(nameof(GetState), errorcode, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetFreeBuffer()
		{
			GetState();
			// buffer_idel is the amount of free space left in the group's command buffer.
			return base.GroupStatus.buffer_idel;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetCurMark()
		{
			GetState();
			// Returns the mark of the running command, which matches the mark values given to the
			// queued moves, delays and outputs.
			return base.GroupStatus.running_mark;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GroupOutput(YKS_GroupDoConfig config)
		{
			// Sends the output command to this group's buffer and passes any error code to
			// ErrProcess.
			YKE_RESULT_CODE errorcode = ProCon.YKM_GroupDigitalOutput(0, GroupIndex, config);
			PLC.Data.PLC.ErrProcess(nameof(GroupOutput), errorcode, true);
		}
	}
}
