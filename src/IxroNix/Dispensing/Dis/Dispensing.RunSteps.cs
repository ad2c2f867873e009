using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using YKCat2;
using static IxroNix.Dispensing.Main.Trajectory;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;

	public partial class Dispensing
	{
		/// <summary>
		/// 路径结束：关胶、延时、沿最后一段路径回拉，再抬升到等待高度。
		/// </summary>
		public partial struct DJ_End
		{
			public double WaitPosZ;
			public double Slow;
			public double Slow_L;
			public int Up_Delay;

			/// <summary>
			/// Only a node named "End" with children is read. Init runs first, so a missing child
			/// keeps its default and an unknown name is ignored. Each Value must box exactly a
			/// double (an int for Up_Delay), or the unboxing cast throws.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				if (Node.Name == "End" && Node.Nodes.Count > 0)
				{
					Init(Dis);
					foreach (TreeListNode Temp in Node.Nodes)
					{
						string Name = Temp.Name;
						if (Name == "WaitPosZ")
							WaitPosZ = (double)Temp.Value;
						else if (Name == "Slow")
							Slow = (double)Temp.Value;
						else if (Name == "Slow_L")
							Slow_L = (double)Temp.Value;
						else if (Name == "Up_Delay")
							Up_Delay = (int)Temp.Value;
					}
					Node.Text = $"{Commandpre + CmdMessages.String[4] + CommandTail}({WaitPosZ})";
					return true;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis)
			{
				return new TreeListNode("End", $"{Commandpre + CmdMessages.String[4] + CommandTail}({Math.Round(WaitPosZ, 3)})", MyTreeListView.OperationType.None)
				{
					ImageIndex = 4,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = {
						new TreeListNode("WaitPosZ", DisLanguage.WaitPosZMessage.String, WaitPosZ, 3, Dis.Z_MaxEnd, Dis.Z_MinEnd, "mm"),
						new TreeListNode("Slow", DisLanguage.SlowMessage.String, Slow, 2, 100, 0.01, "mm/s"),
						new TreeListNode("Slow_L", DisLanguage.Slow_LMessage.String, Slow_L, 3, 50, 0, "mm"),
						new TreeListNode("Up_Delay", DisLanguage.Up_DelayMessage.String, Up_Delay, 0, 100000, 0, "ms"),
					}
				};
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init(Dispensing Dis)
			{
				// The default wait height is the negated camera Z, clamped to Z_MinEnd..Z_MaxEnd.
				// Execute adds CamPos_Z back, so with CamPos_Z = 12.5 and no clamping the final Z
				// is -12.5 + 12.5 = 0.
				WaitPosZ = -Dis.CamPos_Z;
				if (WaitPosZ > Dis.Z_MaxEnd)
					WaitPosZ = Dis.Z_MaxEnd;
				if (WaitPosZ < Dis.Z_MinEnd)
					WaitPosZ = Dis.Z_MinEnd;
				Slow = 10;
				Slow_L = 0;
				Up_Delay = 0;
			}

			/// <summary>
			/// 依次加入缓冲区：关胶、延时 Up_Delay、沿最后一段路径回拉（或沿 Z 抬起 BacktrackGap），
			/// 有 Slow_L 时先以 Slow 慢速抬升 Slow_L，再抬升到等待高度 WaitPosZ。
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Execute(int Index, Dispensing dis)
			{
				dis.CurrIndex = Index;
				if (dis.ValveEN)
				{
					// The valve is shut before the delay and pullback are queued, so the
					// retraction runs with it off.
					dis.Output_Valve(0.0, -1, (uint)Index);
				}
				// CurrentDot restarts from StartDot, and the Normal pullback lifts from this Z.
				dis.CurrentDot.Type = DJ_Type.Move;
				dis.CurrentDot.Position.X = dis.StartDot.Position.X;
				dis.CurrentDot.Position.Y = dis.StartDot.Position.Y;
				dis.CurrentDot.Position.Z = dis.StartDot.Position.Z;
				dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
				dis.BufDelay(Up_Delay, (uint)Index);
				List<XYZABC> path = new List<XYZABC>();
				List<XYZABC> back = new List<XYZABC>();
				// With no last segment, back stays empty and only the lifts below are queued.
				if (dis.LastSegment.Type != EndObj_Type.None)
				{
					for (int i = 0; i < dis.LastSegment.Positions.Count; i++)
					{
						DJ_Position p = dis.LastSegment.Positions[i];
						path.Add(new XYZABC(p.Position.X, p.Position.Y, p.Position.Z, p.A, p.B, p.C));
					}
					if (dis.DJINIT.BacktrackType != BacktrackType.Normal)
					{
						// A Curve with a single point gets no pullback points. ArcCen is measured
						// as a centre circle and every other type as a border circle.
						if (dis.LastSegment.Type != EndObj_Type.Curve || path.Count > 1)
						{
							path.GetThePointByDistance(dis.DJINIT.BacktrackLength, -dis.DJINIT.BacktrackGap, out back, dis.DJINIT.BacktrackType, 1.0, dis.LastSegment.Type == EndObj_Type.ArcCen ? CircleType.Center : CircleType.Border);
						}
					}
					else
					{
						// A Normal backtrack is one point BacktrackGap along -Z, the same
						// direction the Slow_L lift moves.
						back.Add(new XYZABC(dis.CurrentDot.Position.X, dis.CurrentDot.Position.Y, dis.CurrentDot.Position.Z - dis.DJINIT.BacktrackGap));
					}
				}
				// On these tables the lift is computed in axis coordinates from StartDot, with Y
				// and Z negated on the way in. SetAxisPoint negates them back, so Y = 5 becomes
				// axis y = -5 and returns as 5.
				if (dis.Mode == TableMode.XYZCA || dis.Mode == TableMode.XYZABC)
				{
					YKS_POINT6 start = new YKS_POINT6(dis.StartDot.Position.X, -dis.StartDot.Position.Y, -dis.StartDot.Position.Z, dis.StartDot.A, dis.StartDot.B, dis.StartDot.C);
					if (Slow_L > 0.0)
					{
						SetAxisPoint(dis, AxisZ_Raise(start, Slow_L), Slow);
						dis.Conti_Line(dis.CurrentDot, true, (uint)Index);
					}
					SetAxisPoint(dis, dis.AxisZ_ArriveTo(start, WaitPosZ), dis.DJINIT.AxixZSpeedValue);
					dis.Conti_Line(dis.CurrentDot, false, (uint)Index);
					return;
				}
				if (back.Count == 1)
				{
					SetPoint(dis, back[0]);
					dis.Conti_Line(dis.CurrentDot, true, (uint)Index);
				}
				else if (back.Count > 1)
				{
					switch (dis.LastSegment.Type)
					{
						case EndObj_Type.Line:
						case EndObj_Type.Curve:
							for (int i = 0; i < back.Count; i++)
							{
								SetPoint(dis, back[i]);
								dis.Conti_Line(dis.CurrentDot, i < back.Count - 1, (uint)Index);
							}
							break;
						case EndObj_Type.Arc:
						case EndObj_Type.ArcCen:
							// With three points, back[0] is reached by a line and the helix runs
							// through back[1] to back[2]. With two points, the helix starts at the
							// current point, passes back[0] and ends at back[1].
							int k = 0;
							if (back.Count > 2)
							{
								SetPoint(dis, back[0]);
								dis.Conti_Line(dis.CurrentDot, true, (uint)Index);
								k = 1;
							}
							DJ_Position pass = default(DJ_Position);
							pass.Position = new XYZPosition { X = back[k].X, Y = back[k].Y, Z = back[k].Z };
							pass.MoveSelect = dis.MoveOffset.Num;
							SetPoint(dis, back[k + 1]);
							dis.Conti_Helix_Pass(pass, dis.CurrentDot, false, (uint)Index);
							break;
					}
				}
				// The slow lift needs a Z axis. It subtracts Slow_L from the current Z at speed
				// Slow.
				if (Slow_L > 0.0 && dis.AxisZ != null)
				{
					dis.CurrentDot.Type = DJ_Type.Move;
					dis.CurrentDot.Position.Z = dis.CurrentDot.Position.Z - Slow_L;
					dis.CurrentDot.Vel = Slow;
					dis.Conti_Line(dis.CurrentDot, true, (uint)Index);
				}
				// WaitPosZ applies unless a slow lift was requested with no Z axis, in which case
				// the last move keeps the current Z. Example: WaitPosZ = -12 and CamPos_Z = 20
				// give Z = 8.
				if (Slow_L <= 0.0 || dis.AxisZ != null)
				{
					dis.CurrentDot.Position.Z = WaitPosZ + dis.CamPos_Z;
				}
				dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeedValue;
				dis.Conti_Line(dis.CurrentDot, false, (uint)Index);
			}

			/// <summary>回拉点：位置取自路径点，速度为回拉速度。</summary>
			private static void SetPoint(Dispensing dis, XYZABC p)
			{
				// A, B and C are left alone, so back points keep the orientation already in
				// CurrentDot.
				dis.CurrentDot.Type = DJ_Type.Move;
				dis.CurrentDot.Position.X = p.X;
				dis.CurrentDot.Position.Y = p.Y;
				dis.CurrentDot.Position.Z = p.Z;
				dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
				dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
			}

			/// <summary>旋转机型的抬升点：Y、Z 由轴坐标取反回到坐标系。</summary>
			private static void SetAxisPoint(Dispensing dis, YKS_POINT6 p, double Vel)
			{
				dis.CurrentDot.Type = DJ_Type.Move;
				dis.CurrentDot.Position.X = p.x;
				dis.CurrentDot.Position.Y = -p.y;
				dis.CurrentDot.Position.Z = -p.z;
				dis.CurrentDot.A = p.a;
				dis.CurrentDot.B = p.b;
				dis.CurrentDot.C = p.c;
				dis.CurrentDot.Vel = Vel;
			}
		}

		/// <summary>直线：终点、速度（占最高速度的百分比，0 为默认线速度）、平滑与结束延时。</summary>
		public partial struct DJ_Line
		{
			public double X;
			public double Y;
			public double Z;
			public double A;
			public double B;
			public double C;
			public double Speed;
			public bool Smooth;
			public int EndDelay;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				if (Node.Name == StringTable.Get(30320) && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						switch (treeListNode.Name)
						{
							case "X": X = (double)treeListNode.Value; break;
							case "Y": Y = (double)treeListNode.Value; break;
							case "Z": Z = (double)treeListNode.Value; break;
							// An axis value is taken only in the modes listed, and these checks
							// rely on the TableMode order. Otherwise the axis keeps its Init
							// value.
							case "A":
								if (Dis.Mode >= TableMode._3_Axis_With_Rotary_Table)
									A = (double)treeListNode.Value;
								break;
							case "B":
								if (Dis.Mode == TableMode._4_Axis)
									B = (double)treeListNode.Value;
								break;
							case "C":
								if (Dis.Mode >= TableMode._2_Axis_With_Rotary_Table)
									C = (double)treeListNode.Value;
								break;
							case "Speed": Speed = (double)treeListNode.Value; break;
							case "Smooth": Smooth = (bool)treeListNode.Value; break;
							case "EndDelay": EndDelay = (int)treeListNode.Value; break;
						}
					}
					Node.Text = string.Format("{0}X:{1}, Y:{2}, Z:{3}", CmdMessages.String[5], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
					return true;
				}
				return false;
			}
		}

		public partial struct DJ_Start
		{
			/// <summary>
			/// 运行：在当前高度移到起点上方，再以 Z 轴速度下到起点，然后延时 Delay。
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly unsafe void Execute(int Index, Dispensing Dis)
			{
				Dis.CurrIndex = Index;
				XYZPosition Temp = default;
				XYZCPosition CalPos = default;
				// The target is the taught point plus the global offset and CurrOffset. Z also
				// takes ZOffset, and CamPos_Z when Mode is below TableMode.C.
				Temp.X = X + Dis.GetOffsetX() + Dis.CurrOffset.X;
				Temp.Y = Y + Dis.GetOffsetY() + Dis.CurrOffset.Y;
				Temp.Z = Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.ZOffset;
				if (Dis.Mode < TableMode.C)
				{
					Temp.Z += Dis.CamPos_Z;
				}
				// OperationPos applies the camera correction held in CCD_Pos, so a DJ_Calculate
				// run earlier shifts and rotates this point.
				Calculate.OperationPos(Temp, *Dis.CCD_Pos, ref CalPos, default);
				switch (Dis.Mode)
				{
					case TableMode.SCARA:
					case TableMode.Articulated:
						YKS_POINT6 Now = Dis.Coord_to_Axis(Dis.StartDot, false);
						YKS_POINT6 Pos = Dis.AxisZ_ArriveTo(new YKS_POINT6(CalPos.X, CalPos.Y, CalPos.Z, A, B, (C + CalPos.C) % 360), Now.z);
						Dis.CurrentDot.Position.X = Pos.x;
						Dis.CurrentDot.Position.Y = Pos.y;
						Dis.CurrentDot.Position.Z = Pos.z;
						Dis.CurrentDot.A = Pos.a;
						Dis.CurrentDot.B = Pos.b;
						Dis.CurrentDot.C = Pos.c;
						break;
					default:
						Dis.CurrentDot.Position.X = CalPos.X;
						Dis.CurrentDot.Position.Y = CalPos.Y;
						// Z stays at the start height, adjusted when the move-offset selection
						// changed. StartDot.Z = 5 with old offset Z 2 and new offset Z 3 gives 5 +
						// 2 - 3 = 4.
						Dis.CurrentDot.Position.Z = Dis.StartDot.MoveSelect == Dis.MoveOffset.Num ? Dis.StartDot.Position.Z :
							Dis.StartDot.Position.Z + Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
						Dis.CurrentDot.A = A;
						Dis.CurrentDot.B = B;
						// C# % keeps the dividend's sign, so 370 becomes 10 but -30 stays -30.
						Dis.CurrentDot.C = (C + CalPos.C) % 360;
						break;
				}
				Dis.CurrentDot.Type = DJ_Type.Start;
				Dis.CurrentDot.Vel = Dis.DJINIT.MoveSpeedValue;
				Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;
				// The approach is point-to-point at move speed. The descent to the target follows
				// as a line at Z speed, then Delay.
				Dis.Conti_PTP(Dis.CurrentDot, false, (uint)Index);
				Dis.CurrentDot.Position.X = CalPos.X;
				Dis.CurrentDot.Position.Y = CalPos.Y;
				Dis.CurrentDot.Position.Z = CalPos.Z;
				Dis.CurrentDot.A = A;
				Dis.CurrentDot.B = B;
				Dis.CurrentDot.C = (C + CalPos.C) % 360;
				Dis.CurrentDot.Vel = Dis.DJINIT.AxixZSpeedValue;
				Dis.Conti_Line(Dis.CurrentDot, false, (uint)Index);
				Dis.BufDelay(Delay, (uint)Index);
			}
		}

		public partial struct DJ_Calculate
		{
			/// <summary>
			/// 把保存的视觉结果（SavePos0，拟合时再加 SavePos1）换算成相机修正 CCD_Pos，其后的点位经
			/// Calculate.OperationPos 按它平移（OffsetXEnable/OffsetYEnable）和旋转。跟随阵列时保存位置按阵列的
			/// 当前单元偏移 VisionCalInt。结果无效时返回 无效数据。
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly unsafe PLC.ResultType Execute(int Index, Dispensing Dis)
			{
				Dis.CurrIndex = Index;
				CCD_Position* ccd = Dis.CCD_Pos;
				// CCD_Pos is reset first, so an invalid result returns before IsCalculateComplete
				// is set.
				ccd->Init();
				int cell = 0;
				if (FollowArray >= 0)
				{
					int follow = FollowArray;
					DJ_Array array = Dis.DJArray.Find(a => a.Num == follow);
					// Each row or column holds Count + 1 cells. Example: XY_Sort with X_Count = 2,
					// Y_Index = 1, X_Index = 2 and VisionCalInt = 4 gives (1 * 3 + 2) * 4 = 20.
					cell = (array.Mode == ArrayMode.XY_Sort ? array.Y_Index * (array.X_Count + 1) + array.X_Index : array.X_Index * (array.Y_Count + 1) + array.Y_Index) * array.VisionCalInt;
				}
				int count = Mode == PLC.CalculateMode.Fitting_XY ? 2 : 1;
				// SavePos1 is read only in Fitting_XY mode.
				int[] save = { SavePos0 + cell, SavePos1 + cell };
				for (int i = 0; i < count; i++)
				{
					XYZ_XpYpZpCp_Position p = Dis.CCD_Pos_List[save[i]];
					if (!p.OK)
					{
						return PLC.ResultType.无效数据;
					}
					ccd->X[i] = p.X;
					ccd->Y[i] = p.Y;
					ccd->Z[i] = p.Z;
					ccd->Xp[i] = p.Xp;
					ccd->Yp[i] = p.Yp;
					ccd->Zp[i] = p.Zp;
					ccd->Cp[i] = p.Cp;
				}
				// The shift comes from the first result only.
				ccd->XYC.X = OffsetXEnable ? ccd->Xp[0] : 0;
				ccd->XYC.Y = OffsetYEnable ? ccd->Yp[0] : 0;
				if (count == 2)
				{
					// The rotation is the found line's angle minus the taught line's, in radians
					// and not wrapped. Example: taught (0,0) and (10,0) with Yp[1] = 1 give about
					// 0.0997 rad.
					double taught = Math.Atan2(ccd->Y[1] - ccd->Y[0], ccd->X[1] - ccd->X[0]);
					double found = Math.Atan2(ccd->Y[1] + ccd->Yp[1] - ccd->Y[0] - ccd->Yp[0], ccd->X[1] + ccd->Xp[1] - ccd->X[0] - ccd->Xp[0]);
					ccd->XYC.C = found - taught;
				}
				else
				{
					// Cp is in degrees, and dividing by 180/π gives radians, so 90 becomes about
					// 1.5708.
					ccd->XYC.C = ccd->Cp[0] / 57.29577951308232;
				}
				ccd->Mode = Mode;
				ccd->IsCalculateComplete = true;
				// The handler runs after the flag is set and receives a copy of this step.
				Dis.calculateCompleteHandler?.Invoke(Dis, this);
				return PLC.ResultType.Ready;
			}
		}

		public partial struct DJ_CallSub
		{
			/// <summary>本调用已执行的次数（每次调用多加一次 AddOffset）。</summary>
			internal int CallCount;
		}

		public partial struct DJ_Vision
		{
			/// <summary>跟随时相机修正使拍照位置产生的 XY 偏移，保存视觉结果时加上。</summary>
			internal XYPosition ResultOffset;
		}
	}
}
