/*
 * Generates the retract motion at the end of a dispensing path, and the single straight-line move
 * command, including how that command is edited as tree-view nodes. DJ_Line.Execute turns its
 * stored target into a continuous line and records it in dis.LastSegment. DJ_End.Execute later
 * reads that segment, builds a backtrack path from its points and replays it, then lifts Z to the
 * wait height. Both methods overwrite the shared dis.CurrentDot in place, so each move's values
 * carry over unless a later step replaces them. ToNode builds child nodes in a mode-dependent
 * order that NodePositionUpdate reads back by index, while ToObj reads them back by name.
 */
using BrightIdeasSoftware;
using PLC.Control.Main.Language;
using PLC.Control.Tree;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static Garretor.Motion.TrajectoryPlanning;
using Message = PLC.Control.Main.Language.Message;
namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : PLC.DispensingEx.DispensingEx
	{
		public partial struct DJ_End
		{
			/// <summary>
			/// Ends a path: it switches the valve output off, waits Up_Delay, backs off along the
			/// last segment and lifts to WaitPosZ. In the spindle modes it instead raises along the
			/// tool axis. Every move it issues goes through dis.CurrentDot, so any field not
			/// rewritten keeps the value from the step before.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Execute(int _Muti, Dispensing dis)
			{
				// The valve call runs only when ValveEN is set, and it comes before every retract
				// move and delay issued below.
				bool valveEN = dis.ValveEN;
				if (valveEN)
				{
					dis.Output_Valve(0.0, -1, (uint)_Muti);
				}
				// CurrentDot is reset to a Move at StartDot. If no backtrack points are produced,
				// the Z lift further down starts from this X/Y/Z.
				dis.CurrentDot.Type = DJ_Type.Move;
				dis.CurrentDot.Position.X = dis.StartDot.Position.X;
				dis.CurrentDot.Position.Y = dis.StartDot.Position.Y;
				dis.CurrentDot.Position.Z = dis.StartDot.Position.Z;
				dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
				dis.BufDelay(this.Up_Delay, (uint)_Muti);
				// Index 0 collects the last segment's points. Index 1 receives the retract path,
				// either from the out parameter of GetThePointByDistance or from the single point
				// added when backtracking is off.
				List<PlaneAlogrithm.Trajectory.XYZABC>[] _Startlist = new List<PlaneAlogrithm.Trajectory.XYZABC>[2]
				{
					new List<PlaneAlogrithm.Trajectory.XYZABC>(),
					null
				};
				_Startlist[1] = new List<PlaneAlogrithm.Trajectory.XYZABC>();
				// When LastSegment.Type is None, both lists stay empty, so the non-spindle branch
				// skips the backtrack moves and only lifts Z.
				bool flag = dis.LastSegment.Type != EndObj_Type.None;
				if (flag)
				{
					for (int i = 0; i < dis.LastSegment.Points.Count; i++)
					{
						_Startlist[0].Add(new PlaneAlogrithm.Trajectory.XYZABC
						{
							X = dis.LastSegment.Points[i].Position.X,
							Y = dis.LastSegment.Points[i].Position.Y,
							Z = dis.LastSegment.Points[i].Position.Z,
							A = dis.LastSegment.Points[i].A,
							B = dis.LastSegment.Points[i].B,
							C = dis.LastSegment.Points[i].C
						});
					}
					bool flag2 = dis.DJINIT.BacktrackType != PlaneAlogrithm.Trajectory.BacktrackType.None;
					if (flag2)
					{
						switch (dis.LastSegment.Type)
						{
						case EndObj_Type.Line:
							// The gap is passed negated. Line, Arc and the Curve cases use
							// CircleType.None, while ArcCen uses CircleType.Short. Any
							// LastSegment.Type not listed here leaves _Startlist[1] as the empty
							// list allocated above.
							PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.None);
							break;
						case EndObj_Type.Arc:
							PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.None);
							break;
						case EndObj_Type.ArcCen:
							PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.Short);
							break;
						case EndObj_Type.Curve:
							switch (dis.LastSegment.Points.Count)
							{
							// A Curve with zero or one point makes no call, so _Startlist[1] stays
							// empty and no backtrack move is issued.
							case 0:
								break;
							case 1:
								break;
							case 2:
								PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.None);
								break;
							case 3:
								PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.None);
								break;
							default:
								PlaneAlogrithm.Trajectory.GetThePointByDistance(_Startlist[0], dis.DJINIT.BacktrackLength, (-dis.DJINIT.BacktrackGap), out _Startlist[1], dis.DJINIT.BacktrackType, 1.0, PlaneAlogrithm.Trajectory.CircleType.None);
								break;
							}
							break;
						}
					}
					else
					{
						// Backtracking is off, so the retract is one point straight along Z from
						// the current (StartDot) position. For example, Z 10.0 with BacktrackGap
						// 2.0 gives Z 8.0.
						_Startlist[1].Add(new PlaneAlogrithm.Trajectory.XYZABC(dis.CurrentDot.Position.X, dis.CurrentDot.Position.Y, dis.CurrentDot.Position.Z - dis.DJINIT.BacktrackGap));
					}
				}
				TableMode mode = dis.Mode;
				TableMode tableMode = mode;
				TableMode tableMode2 = tableMode;
				// The spindle modes take their own lift path and do not read _Startlist.
				bool flag3 = tableMode2 == TableMode.DrySpindle || tableMode2 == TableMode.WaterSpindle;
				if (flag3)
				{
					// Y and Z are negated going into AxisZ_Raise/AxisZ_ArriveTo, and the results
					// are negated again when copied back into CurrentDot. For example, StartDot Y
					// 5, Z 3 goes in as -5, -3, and a returned Z of -8 becomes 8.
					XYZABC xYZABC = new XYZABC
					{
						X = dis.StartDot.Position.X,
						Y = (-dis.StartDot.Position.Y),
						Z = (-dis.StartDot.Position.Z),
						A = dis.StartDot.A,
						B = dis.StartDot.B,
						C = dis.StartDot.C
					};
					// With Slow_L above zero there are two moves: a raise by Slow_L at Slow with
					// the continuation flag set, then a move to WaitPosZ with it cleared.
					bool flag4 = this.Slow_L > 0.0;
					if (flag4)
					{
						XYZABC xYZABC2 = AxisZ_Raise(dis.GroupIndex, xYZABC, this.Slow_L);
						dis.CurrentDot.Type = DJ_Type.Move;
						dis.CurrentDot.Position.X = xYZABC2.X;
						dis.CurrentDot.Position.Y = (-xYZABC2.Y);
						dis.CurrentDot.Position.Z = (-xYZABC2.Z);
						dis.CurrentDot.A = xYZABC2.A;
						dis.CurrentDot.B = xYZABC2.B;
						dis.CurrentDot.C = xYZABC2.C;
						dis.CurrentDot.Vel = this.Slow;
						dis.Conti_Line(dis.CurrentDot, true, (uint)_Muti);
						xYZABC2 = dis.AxisZ_ArriveTo(dis.GroupIndex, xYZABC, this.WaitPosZ);
						dis.CurrentDot.Position.X = xYZABC2.X;
						dis.CurrentDot.Position.Y = (-xYZABC2.Y);
						dis.CurrentDot.Position.Z = (-xYZABC2.Z);
						dis.CurrentDot.A = xYZABC2.A;
						dis.CurrentDot.B = xYZABC2.B;
						dis.CurrentDot.C = xYZABC2.C;
						// The Z speed is a percentage of MaxSpeed. For example, AxixZSpeed 50 with
						// MaxSpeed 200 gives 100.
						dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeed * dis.DJINIT.MaxSpeed / 100.0;
						dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
					}
					else
					{
						XYZABC xYZABC3 = dis.AxisZ_ArriveTo(dis.GroupIndex, xYZABC, this.WaitPosZ);
						dis.CurrentDot.Position.X = xYZABC3.X;
						dis.CurrentDot.Position.Y = (-xYZABC3.Y);
						dis.CurrentDot.Position.Z = (-xYZABC3.Z);
						dis.CurrentDot.A = xYZABC3.A;
						dis.CurrentDot.B = xYZABC3.B;
						dis.CurrentDot.C = xYZABC3.C;
						dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeed * dis.DJINIT.MaxSpeed / 100.0;
						dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
					}
				}
				else
				{
					// A single backtrack point becomes one line move at BacktrackSpeed with the
					// continuation flag true, so it chains into the lift that follows.
					bool flag5 = _Startlist[1].Count == 1;
					if (flag5)
					{
						dis.CurrentDot.Type = DJ_Type.Move;
						dis.CurrentDot.Position.X = _Startlist[1][0].X;
						dis.CurrentDot.Position.Y = _Startlist[1][0].Y;
						dis.CurrentDot.Position.Z = _Startlist[1][0].Z;
						dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
						dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
						dis.Conti_Line(dis.CurrentDot, true, (uint)_Muti);
					}
					else
					{
						bool flag6 = _Startlist[1].Count > 1;
						if (flag6)
						{
							// Line and Curve retracts replay every point as a line. Only the last
							// point clears the continuation flag.
							switch (dis.LastSegment.Type)
							{
							case EndObj_Type.Line:
							case EndObj_Type.Curve:
							{
								for (int i2 = 0; i2 < _Startlist[1].Count; i2++)
								{
									dis.CurrentDot.Type = DJ_Type.Move;
									dis.CurrentDot.Position.X = _Startlist[1][i2].X;
									dis.CurrentDot.Position.Y = _Startlist[1][i2].Y;
									dis.CurrentDot.Position.Z = _Startlist[1][i2].Z;
									dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
									dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
									bool flag7 = i2 == _Startlist[1].Count - 1;
									if (flag7)
									{
										dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
									}
									else
									{
										dis.Conti_Line(dis.CurrentDot, true, (uint)_Muti);
									}
								}
								break;
							}
							case EndObj_Type.Arc:
							case EndObj_Type.ArcCen:
							{
								// With more than two arc points, the code moves in a line to point
								// 0 and then runs a helix that passes through point 1 and ends at
								// point 2. Any points after index 2 are not used.
								bool flag8 = _Startlist[1].Count > 2;
								if (flag8)
								{
									dis.CurrentDot.Type = DJ_Type.Move;
									dis.CurrentDot.Position.X = _Startlist[1][0].X;
									dis.CurrentDot.Position.Y = _Startlist[1][0].Y;
									dis.CurrentDot.Position.Z = _Startlist[1][0].Z;
									dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
									dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
									dis.Conti_Line(dis.CurrentDot, true, (uint)_Muti);
									DJ_Position dj_Position = default(DJ_Position);
									dj_Position.Position.X = _Startlist[1][1].X;
									dj_Position.Position.Y = _Startlist[1][1].Y;
									dj_Position.Position.Z = _Startlist[1][1].Z;
									dj_Position.MoveSelect = dis.MoveOffset.Num;
									dis.CurrentDot.Position.X = _Startlist[1][2].X;
									dis.CurrentDot.Position.Y = _Startlist[1][2].Y;
									dis.CurrentDot.Position.Z = _Startlist[1][2].Z;
									dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
									dis.Conti_Helix_Pass(dj_Position, dis.CurrentDot, false, (uint)_Muti);
								}
								else
								{
									// With exactly two points, the helix passes through point 0
									// and ends at point 1, with no lead-in line.
									DJ_Position dj_Position2 = default(DJ_Position);
									dj_Position2.Position.X = _Startlist[1][0].X;
									dj_Position2.Position.Y = _Startlist[1][0].Y;
									dj_Position2.Position.Z = _Startlist[1][0].Z;
									dj_Position2.MoveSelect = dis.MoveOffset.Num;
									dis.CurrentDot.Position.X = _Startlist[1][1].X;
									dis.CurrentDot.Position.Y = _Startlist[1][1].Y;
									dis.CurrentDot.Position.Z = _Startlist[1][1].Z;
									dis.CurrentDot.Vel = dis.DJINIT.BacktrackSpeed;
									dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
									dis.Conti_Helix_Pass(dj_Position2, dis.CurrentDot, false, (uint)_Muti);
								}
								break;
							}
							}
						}
					}
					// CurrentDot now holds the last backtrack point, or StartDot if there was
					// none, and the lift below starts from it.
					bool flag9 = this.Slow_L > 0.0;
					if (flag9)
					{
						bool flag10 = dis.AxisZ != null;
						if (flag10)
						{
							dis.CurrentDot.Type = DJ_Type.Move;
							// For example, Z 10.0 with Slow_L 2.0 gives a slow move to 8.0. Then
							// WaitPosZ 5.0 plus CamPos_Z 1.0 sends Z to 6.0.
							dis.CurrentDot.Position.Z = dis.CurrentDot.Position.Z - this.Slow_L;
							dis.CurrentDot.Vel = this.Slow;
							dis.Conti_Line(dis.CurrentDot, true, (uint)_Muti);
							dis.CurrentDot.Position.Z = this.WaitPosZ + dis.CamPos_Z;
							dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeed * dis.DJINIT.MaxSpeed / 100.0;
							dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
						}
						else
						{
							// Without AxisZ, Z is left unchanged and the move is reissued to the
							// current point at Z speed with the continuation flag cleared.
							dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeed * dis.DJINIT.MaxSpeed / 100.0;
							dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
						}
					}
					else
					{
						// With no slow lift, the move goes straight to WaitPosZ plus CamPos_Z at
						// the Z-axis speed.
						dis.CurrentDot.Position.Z = this.WaitPosZ + dis.CamPos_Z;
						dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeed * dis.DJINIT.MaxSpeed / 100.0;
						dis.Conti_Line(dis.CurrentDot, false, (uint)_Muti);
					}
				}
			}
		}
		/// <summary>
		/// A straight-line move command with a target in X/Y/Z and optional A/B/C, its own speed,
		/// continuation flag and end delay. It is edited through the tree view and executed against
		/// a Dispensing instance.
		/// </summary>
		public struct DJ_Line
		{
			public double X;
			public double Y;
			public double Z;
			public double A;
			public double B;
			public double C;
			/// <summary>
			/// Percentage of DJINIT.MaxSpeed, limited to 0–100 in the editor. A value of zero or
			/// below makes Execute use DJINIT.LineSpeed.
			/// </summary>
			public double Speed;
			/// <summary>
			/// Passed to Conti_Line as its continuation flag.
			/// </summary>
			public bool Smooth;
			/// <summary>
			/// Passed to BufDelay after the move, but only when it is greater than zero. The editor
			/// limits it to 0–100000.
			/// </summary>
			public int EndDelay;
			/// <summary>
			/// Returns false without touching the struct unless the node's name matches the line
			/// command key and the node has children. Otherwise Init clears every field first, so
			/// any child that is missing leaves its field at zero. Children are matched by name
			/// length and then by exact name, and unknown names are ignored. Values are unboxed
			/// with direct casts, so a child holding a different boxed type throws
			/// InvalidCastException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				bool flag = Node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11432) && Node.Nodes.Count > 0;
				bool result;
				if (flag)
				{
					this.Init();
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						string name = treeListNode.Name;
						bool flag2 = name != null;
						if (flag2)
						{
							switch (name.Length)
							{
							case 1:
							{
								char c = name[0];
								switch (c)
								{
								case 'A':
								{
									// A and C are read only when Mode compares at or above
									// DrySpindle, which relies on the enum's ordering. B is read
									// only in WaterSpindle mode.
									bool flag3 = Dis.Mode >= TableMode.DrySpindle;
									if (flag3)
									{
										this.A = (double)treeListNode.Value;
									}
									break;
								}
								case 'B':
								{
									bool flag4 = Dis.Mode == TableMode.WaterSpindle;
									if (flag4)
									{
										this.B = (double)treeListNode.Value;
									}
									break;
								}
								case 'C':
								{
									bool flag5 = Dis.Mode >= TableMode.DrySpindle;
									if (flag5)
									{
										this.C = (double)treeListNode.Value;
									}
									break;
								}
								default:
									switch (c)
									{
									case 'X':
										this.X = (double)treeListNode.Value;
										break;
									case 'Y':
										this.Y = (double)treeListNode.Value;
										break;
									case 'Z':
										this.Z = (double)treeListNode.Value;
										break;
									}
									break;
								}
								break;
							}
							case 5:
							{
								bool flag6 = name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390);
								if (flag6)
								{
									this.Speed = (double)treeListNode.Value;
								}
								break;
							}
							case 6:
							{
								bool flag7 = name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69152);
								if (flag7)
								{
									this.Smooth = (bool)treeListNode.Value;
								}
								break;
							}
							case 8:
							{
								bool flag8 = name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68072);
								if (flag8)
								{
									this.EndDelay = (int)treeListNode.Value;
								}
								break;
							}
							}
						}
					}
					// The caption shows X/Y/Z rounded to three decimals. For example, 12.34567 is
					// shown as 12.346, and only the text is rounded, not the stored fields.
					double num = Math.Round(this.X, 3);
					double num2 = Math.Round(this.Y, 3);
					double num3 = Math.Round(this.Z, 3);
					Node.Text = string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new object[]
					{
						gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + Dispensing.CmdMessages.String[5] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704),
						num,
						num2,
						num3
					});
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			}
			/// <summary>
			/// Builds the editable node. X, Y and Z always sit at child indices 0–2. DrySpindle
			/// adds A and C at 3–4, WaterSpindle adds A, B and C at 3–5, and other modes add none.
			/// Speed, Smooth and EndDelay come after these, so their indices shift with the mode.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TreeListNode ToNode(Dispensing Dis)
			{
				TreeListNode treeListNode = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11432), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new object[]
				{
					gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + Dispensing.CmdMessages.String[5] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704),
					Math.Round(this.X, 3),
					Math.Round(this.Y, 3),
					Math.Round(this.Z, 3)
				}), MyTreeListView.OperationType.CanImport)
				{
					ImageIndex = 5,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				// Each axis child gets the machine's maximum and then minimum bounds, and
				// NodePositionUpdate later clamps against those node bounds.
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), this.X, 3, Dis.X_Max, Dis.X_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), this.Y, 3, Dis.Y_Max, Dis.Y_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), this.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				TableMode mode = Dis.Mode;
				TableMode tableMode = mode;
				TableMode tableMode2 = tableMode;
				if (tableMode2 != TableMode.DrySpindle)
				{
					if (tableMode2 == TableMode.WaterSpindle)
					{
						treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), this.A, 3, Dis.A_Max, Dis.A_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
						treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25776), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25776), this.B, 3, Dis.B_Max, Dis.B_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
						// C is bounded to 0–360 rather than by machine limits.
						treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), this.C, 3, 360.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
					}
				}
				else
				{
					treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), this.A, 3, Dis.A_Max, Dis.A_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
					treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), this.C, 3, 360.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				}
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3042), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3102), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3172), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3286)).String, this.Speed, 2, 100.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69152), new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69140), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69152), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69168), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69180), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69192)).String, this.Smooth));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68072), new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68130), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68142), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68164), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68182), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68200)).String, this.EndDelay, 0, 100000.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
				return treeListNode;
			}
			/// <summary>
			/// Clamps X/Y/Z, and A/B in the spindle modes, to the bounds stored on the child nodes,
			/// then writes the values back into those nodes. For example, X 520 with a node maximum
			/// of 500 becomes 500 in both the struct and the node. Children are addressed by index,
			/// so the node must have been built by ToNode under the same Mode.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
			{
				bool flag = this.X > Node.Nodes[0].Maximum;
				if (flag)
				{
					this.X = Node.Nodes[0].Maximum;
				}
				else
				{
					bool flag2 = this.X < Node.Nodes[0].Minimum;
					if (flag2)
					{
						this.X = Node.Nodes[0].Minimum;
					}
				}
				Node.Nodes[0].Value = this.X;
				bool flag3 = this.Y > Node.Nodes[1].Maximum;
				if (flag3)
				{
					this.Y = Node.Nodes[1].Maximum;
				}
				else
				{
					bool flag4 = this.Y < Node.Nodes[1].Minimum;
					if (flag4)
					{
						this.Y = Node.Nodes[1].Minimum;
					}
				}
				Node.Nodes[1].Value = this.Y;
				bool flag5 = this.Z > Node.Nodes[2].Maximum;
				if (flag5)
				{
					this.Z = Node.Nodes[2].Maximum;
				}
				else
				{
					bool flag6 = this.Z < Node.Nodes[2].Minimum;
					if (flag6)
					{
						this.Z = Node.Nodes[2].Minimum;
					}
				}
				Node.Nodes[2].Value = this.Z;
				TableMode mode = Dis.Mode;
				TableMode tableMode = mode;
				TableMode tableMode2 = tableMode;
				if (tableMode2 != TableMode.DrySpindle)
				{
					if (tableMode2 == TableMode.WaterSpindle)
					{
						bool flag7 = this.A > Node.Nodes[3].Maximum;
						if (flag7)
						{
							this.A = Node.Nodes[3].Maximum;
						}
						else
						{
							bool flag8 = this.A < Node.Nodes[3].Minimum;
							if (flag8)
							{
								this.A = Node.Nodes[3].Minimum;
							}
						}
						Node.Nodes[3].Value = this.A;
						bool flag9 = this.B > Node.Nodes[4].Maximum;
						if (flag9)
						{
							this.B = Node.Nodes[4].Maximum;
						}
						else
						{
							bool flag10 = this.B < Node.Nodes[4].Minimum;
							if (flag10)
							{
								this.B = Node.Nodes[4].Minimum;
							}
						}
						Node.Nodes[4].Value = this.B;
						// C is written without clamping.
						Node.Nodes[5].Value = this.C;
					}
				}
				else
				{
					bool flag11 = this.A > Node.Nodes[3].Maximum;
					if (flag11)
					{
						this.A = Node.Nodes[3].Maximum;
					}
					else
					{
						bool flag12 = this.A < Node.Nodes[3].Minimum;
						if (flag12)
						{
							this.A = Node.Nodes[3].Minimum;
						}
					}
					Node.Nodes[3].Value = this.A;
					Node.Nodes[4].Value = this.C;
				}
				// The direct cast throws if TreeView is some other type. A null view is skipped,
				// and the node is then not refreshed.
				ObjectListView objectListView = (ObjectListView)Node.TreeView;
				bool flag13 = objectListView != null;
				if (flag13)
				{
					objectListView.RefreshObject(Node);
				}
			}
			/// <summary>
			/// Resets every field to zero or false. ToObj relies on this so that absent children
			/// read as zero.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				this.X = 0.0;
				this.Y = 0.0;
				this.Z = 0.0;
				this.A = 0.0;
				this.B = 0.0;
				this.C = 0.0;
				this.Speed = 0.0;
				this.Smooth = false;
				this.EndDelay = 0;
			}
			/// <summary>
			/// Computes the machine target and queues the line. Offsets apply only to X/Y/Z, and
			/// A/B/C are used as stored. The unsafe block dereferences dis.CCD_Pos.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal unsafe void Execute(int _Muti, Dispensing dis)
			{
				XYZPosition xYZPosition = default(XYZPosition);
				XYZPosition xYZPosition2 = default(XYZPosition);
				// For example, X 10.0 with GetOffsetX 1.0 and PositionOffset.X 0.5 gives 11.5. Z
				// also adds CamPos_Z, ZOffset and the Z offset of the current MoveOffset
				// selection.
				xYZPosition.X = this.X + dis.GetOffsetX() + dis.PositionOffset.X;
				xYZPosition.Y = this.Y + dis.GetOffsetY() + dis.PositionOffset.Y;
				xYZPosition.Z = this.Z + dis.GetOffsetZ() + dis.PositionOffset.Z + dis.CamPos_Z + dis.ZOffset + dis.GetMoveZOffset(dis.MoveOffset.Num);
				// OperationPos maps the offset position through the camera position into
				// xYZPosition2, and only that result is sent to CurrentDot.
				Calculate.OperationPos(xYZPosition, *dis.CCD_Pos, ref xYZPosition2, default(XYPosition));
				dis.CurrentDot.Type = DJ_Type.Line;
				dis.CurrentDot.Position.X = xYZPosition2.X;
				dis.CurrentDot.Position.Y = xYZPosition2.Y;
				dis.CurrentDot.Position.Z = xYZPosition2.Z;
				dis.CurrentDot.A = this.A;
				dis.CurrentDot.B = this.B;
				dis.CurrentDot.C = this.C;
				bool flag = this.Speed > 0.0;
				if (flag)
				{
					// For example, Speed 25 with MaxSpeed 200 gives a velocity of 50.
					dis.CurrentDot.Vel = this.Speed * dis.DJINIT.MaxSpeed / 100.0;
				}
				else
				{
					dis.CurrentDot.Vel = dis.DJINIT.LineSpeed * dis.DJINIT.MaxSpeed / 100.0;
				}
				dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
				dis.TrajectoryParam.TimeDistRate = 0.0;
				// LastSegment is set before the move is issued, spanning StartDot to this target.
				// DJ_End.Execute backtracks along it.
				dis.LastSegment = new SegmentInfo(dis.StartDot, dis.CurrentDot);
				dis.Conti_Line(dis.CurrentDot, this.Smooth, (uint)_Muti);
				bool flag2 = this.EndDelay > 0;
				if (flag2)
				{
					dis.BufDelay(this.EndDelay, (uint)_Muti);
				}
			}
		}
		public partial struct DJ_Lines
		{
			public List<XYZABCPosition> Position;
			public double Speed;
			public bool Smooth;
			public int EndDelay;
		}
	}
}
