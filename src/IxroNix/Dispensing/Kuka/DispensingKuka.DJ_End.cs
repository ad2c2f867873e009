/*
 * Converts a tree-list "Line" node into a six-value move record and back, and writes the
 * end-of-dispense motion commands. DJ_Line.ToObj reads child nodes by name, ToNode builds the
 * child nodes in a fixed order, and NodePositionUpdate relies on that order to clamp and write
 * back the coordinates. DJ_End.WriteEnd resets actuation and, for Dis files only, records the end
 * dot. It then optionally runs a backtrack or forward path along EndObj's points, lifts Z in one
 * or two stages and appends a wait command. Every motion goes through Dis.TempPosition, which is
 * updated before each Conti_Line or Conti_Helix_Pass call, so each move starts where the previous
 * one ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HelixToolkit.Wpf.SharpDX;
using BrightIdeasSoftware;
using static IxroNix.Dispensing.Main.Trajectory;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		public partial struct DJ_Line
		{
			/// <summary>
			/// ToNode gives X, Y, Z, A and B limits taken from the DispensingKuka instance, and
			/// gives C a fixed range of 0 to 359.999.
			/// </summary>
			public double X;

			public double Y;

			public double Z;

			public double A;

			public double B;

			public double C;

			/// <summary>
			/// The matching child node limits Speed to 0 to 1000 with two decimals.
			/// </summary>
			public double Speed;

			/// <summary>
			/// The child node uses zero decimals and a range of 0 to 100000.
			/// </summary>
			public int EndDelay;

			/// <summary>
			/// The child node allows -1000 to 1000, so negative offsets are valid.
			/// </summary>
			public int LeadOffset;

			/// <summary>
			/// Returns false without changing anything unless the node is named "Line" and has
			/// children. Otherwise every field is zeroed first, so a child that is missing leaves
			/// its field at 0, and children with unknown names are ignored.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == "Line" && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						switch (node.Name)
						{
						case "X":
							X = (double)node.Value;
							break;
						case "Y":
							Y = (double)node.Value;
							break;
						case "Z":
							Z = (double)node.Value;
							break;
						case "A":
							A = (double)node.Value;
							break;
						case "B":
							B = (double)node.Value;
							break;
						case "C":
							C = (double)node.Value;
							break;
						case "Speed":
							Speed = (double)node.Value;
							break;
						case "EndDelay":
							EndDelay = (int)node.Value;
							break;
						case "LeadOffset":
							LeadOffset = (int)node.Value;
							break;
						}
					}
					// Rebuilds the node caption from the loaded values with X, Y and Z rounded to
					// two decimals, for example X = 10.126 shows as 10.13. The caption has the
					// same format that ToNode produces.
					Node.Text = string.Format("{0}, X = {1}, Y = {2}, Z = {3}", new object[4]
					{
						"direct_PTP " + CmdMessages.String[5] + " =",
						Math.Round(X, 2),
						Math.Round(Y, 2),
						Math.Round(Z, 2)
					});
					return true;
				}
				return false;
			}

			/// <summary>
			/// The child order X, Y, Z, A, B, C, Speed, EndDelay, LeadOffset matters, because
			/// NodePositionUpdate reads Nodes[0] to Nodes[5] by index as X to C. Z uses the
			/// Z_MaxDis/Z_MinDis limits rather than a plain max/min pair.
			/// </summary>
			public TreeListNode ToNode(DispensingKuka Dis)
			{
				return new TreeListNode("Line", $"direct_PTP {CmdMessages.String[5]} =, X = {Math.Round(X, 2)}, Y = {Math.Round(Y, 2)}, Z = {Math.Round(Z, 2)}", MyTreeListView.OperationType.CanImport)
				{
					ImageIndex = 5,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = 
					{
						new TreeListNode("X", "X", X, 2, Dis.X_Max, Dis.X_Min, ""), 
						new TreeListNode("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min, ""), 
						new TreeListNode("Z", "Z", Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, ""), 
						new TreeListNode("A", "A", A, 2, Dis.A_Max, Dis.A_Min, ""), 
						new TreeListNode("B", "B", B, 2, Dis.B_Max, Dis.B_Min, ""), 
						new TreeListNode("C", "C", C, 2, 359.999, 0.0, ""), 
						new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 1000.0, 0.0, ""), 
						new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000.0, 0.0, ""), 
						new TreeListNode("LeadOffset", DisLanguage.LeadOffsetMessage.String, LeadOffset, 0, 1000.0, -1000.0, "")
					}
				};
			}

			/// <summary>
			/// Expects a node built by ToNode. Each of X to B is clamped into its child's
			/// Minimum..Maximum, and the clamped value is stored both in the struct and in the
			/// node. For example, X = 520 with a maximum of 500 becomes 500 in both places. C is
			/// copied without clamping, and Speed, EndDelay and LeadOffset are not touched.
			/// </summary>
			public void NodePositionUpdate(TreeListNode Node)
			{
				if (X > Node.Nodes[0].Maximum)
				{
					X = Node.Nodes[0].Maximum;
				}
				else if (X < Node.Nodes[0].Minimum)
				{
					X = Node.Nodes[0].Minimum;
				}
				Node.Nodes[0].Value = X;
				if (Y > Node.Nodes[1].Maximum)
				{
					Y = Node.Nodes[1].Maximum;
				}
				else if (Y < Node.Nodes[1].Minimum)
				{
					Y = Node.Nodes[1].Minimum;
				}
				Node.Nodes[1].Value = Y;
				if (Z > Node.Nodes[2].Maximum)
				{
					Z = Node.Nodes[2].Maximum;
				}
				else if (Z < Node.Nodes[2].Minimum)
				{
					Z = Node.Nodes[2].Minimum;
				}
				Node.Nodes[2].Value = Z;
				if (A > Node.Nodes[3].Maximum)
				{
					A = Node.Nodes[3].Maximum;
				}
				else if (A < Node.Nodes[3].Minimum)
				{
					A = Node.Nodes[3].Minimum;
				}
				Node.Nodes[3].Value = A;
				if (B > Node.Nodes[4].Maximum)
				{
					B = Node.Nodes[4].Maximum;
				}
				else if (B < Node.Nodes[4].Minimum)
				{
					B = Node.Nodes[4].Minimum;
				}
				Node.Nodes[4].Value = B;
				Node.Nodes[5].Value = C;
				// The refresh only happens when the node is attached to a tree view.
				Node.TreeView?.RefreshObject(Node);
			}

			/// <summary>
			/// Called by ToObj before reading children, so values absent from the node end up as
			/// zero.
			/// </summary>
			public void Init()
			{
				X = 0.0;
				Y = 0.0;
				Z = 0.0;
				A = 0.0;
				B = 0.0;
				C = 0.0;
				Speed = 0.0;
				EndDelay = 0;
				LeadOffset = 0;
			}
		}

		public partial struct DJ_End
		{
			/// <summary>
			/// Clears the actuation state for every file type. Only FileType.Dis goes on to emit
			/// commands.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void WriteEnd(DispensingKuka Dis, FileType fileType, int index)
			{
				Dis.DJINIT.IsActuate = false;
				Dis.DJINIT.ActuateValue = 0.0;
				Dis.DJINIT.Actuate.Init();
				if (fileType == FileType.Dis)
				{
					// Stores the current global dot in a per-index variable, for example index 3
					// gives "line_end3 = GetDot_Global()".
					Dis.CommandList.Add($"line_end{index} = GetDot_Global()");
					Dis.TempPosition.Type = DJ_Type.结束点;
					// The end point starts from StartDot's position. Every later move, including
					// the lift, is computed from TempPosition as each step leaves it.
					Dis.TempPosition.Position.X = Dis.StartDot.Position.X;
					Dis.TempPosition.Position.Y = Dis.StartDot.Position.Y;
					Dis.TempPosition.Position.Z = Dis.StartDot.Position.Z;
					// MoveSelect is set once here and reapplied by MovePoints for each point.
					Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
					// The up delay is buffered before any end motion is generated.
					Dis.BufDelay(Up_Delay, fileType);
					List<XYZABC> pathPoints = new List<XYZABC>();
					List<XYZABC> backPoints = new List<XYZABC>();
					List<XYZABC> resultPoints = new List<XYZABC>();
					// A backtrack or forward path is built only when the backtrack type is not
					// Normal and the end segment is a real Line, Arc or Curve. An unset segment
					// type, Dot or ArcCen goes straight to the Z lift. pathPoints copies position
					// and A/B/C from each EndObj point in order.
					if (Dis.DJINIT.BacktrackType != BacktrackType.Normal && Dis.EndObj.SegmentType != 0 && Dis.EndObj.SegmentType != EndObj_Type.Dot && Dis.EndObj.SegmentType != EndObj_Type.ArcCen)
					{
						for (int i = 0; i < Dis.EndObj.Points.Count; i++)
						{
							double x = Dis.EndObj.Points[i].Position.X;
							double y = Dis.EndObj.Points[i].Position.Y;
							DJ_Position position = Dis.EndObj.Points[i];
							pathPoints.Add(new XYZABC(x, y, position.Position.Z, Dis.EndObj.Points[i].A, Dis.EndObj.Points[i].B, Dis.EndObj.Points[i].C));
						}
						switch (Dis.DJINIT.BacktrackType)
						{
						case BacktrackType.Back:
						case BacktrackType.SquareBack:
							switch (Dis.EndObj.SegmentType)
							{
							case EndObj_Type.Line:
								// When both back height and back length are positive, the end
								// first runs forward at FwdSpeed. A return path is then built from
								// the path end toward the last forward point, with both points at
								// the forward result's final Z, and that path is reshaped with the
								// configured back type. Otherwise the back path is computed
								// directly on the original points.
								if (Dis.DJINIT.BackHeight > 0.0 && Dis.DJINIT.BackLength > 0.0)
								{
									pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, BacktrackType.Forward);
									MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
									XYZABC lastPoint = resultPoints[resultPoints.Count - 1];
									XYZABC endPoint = pathPoints[pathPoints.Count - 1];
									endPoint.Z = lastPoint.Z;
									backPoints.Add(endPoint);
									backPoints.Add(lastPoint);
									backPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								}
								else
								{
									pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								}
								// Whichever branch ran, resultPoints now holds the back path,
								// which is executed at BackSpeed.
								MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.BackSpeed);
								break;
							// Same as Line, but the return path uses three points (path end,
							// second-to-last and last forward point, all at the final Z), so the
							// forward result must contain at least two points.
							case EndObj_Type.Arc:
								if (Dis.DJINIT.BackHeight > 0.0 && Dis.DJINIT.BackLength > 0.0)
								{
									pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, BacktrackType.Forward);
									MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
									XYZABC lastPoint = resultPoints[resultPoints.Count - 1];
									XYZABC midPoint = resultPoints[resultPoints.Count - 2];
									midPoint.Z = lastPoint.Z;
									XYZABC endPoint = pathPoints[pathPoints.Count - 1];
									endPoint.Z = lastPoint.Z;
									backPoints.Add(endPoint);
									backPoints.Add(midPoint);
									backPoints.Add(lastPoint);
									backPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								}
								else
								{
									pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								}
								MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.BackSpeed);
								break;
							case EndObj_Type.Curve:
								// With 0 or 1 curve points no path is computed, resultPoints stays
								// the empty list, and the MovePoints call after this switch
								// returns without moving.
								switch (Dis.EndObj.Points.Count)
								{
								case 0:
								case 1:
									break;
								case 2:
									if (Dis.DJINIT.BackHeight > 0.0 && Dis.DJINIT.BackLength > 0.0)
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, BacktrackType.Forward);
										MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
										XYZABC lastPoint = resultPoints[resultPoints.Count - 1];
										XYZABC endPoint = pathPoints[pathPoints.Count - 1];
										endPoint.Z = lastPoint.Z;
										backPoints.Add(endPoint);
										backPoints.Add(lastPoint);
										backPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									else
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									break;
								// Three points are handled like an arc, using the last two forward
								// points.
								case 3:
									if (Dis.DJINIT.BackHeight > 0.0 && Dis.DJINIT.BackLength > 0.0)
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, BacktrackType.Forward);
										MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
										XYZABC lastPoint = resultPoints[resultPoints.Count - 1];
										XYZABC midPoint = resultPoints[resultPoints.Count - 2];
										midPoint.Z = lastPoint.Z;
										XYZABC endPoint = pathPoints[pathPoints.Count - 1];
										endPoint.Z = lastPoint.Z;
										backPoints.Add(endPoint);
										backPoints.Add(midPoint);
										backPoints.Add(lastPoint);
										backPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									else
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									break;
								// With four or more points, the return path is the path end
								// followed by every forward point, each flattened to the last
								// point's Z.
								default:
									if (Dis.DJINIT.BackHeight > 0.0 && Dis.DJINIT.BackLength > 0.0)
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, BacktrackType.Forward);
										MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
										XYZABC lastPoint = resultPoints[resultPoints.Count - 1];
										XYZABC endPoint = pathPoints[pathPoints.Count - 1];
										endPoint.Z = lastPoint.Z;
										backPoints.Add(endPoint);
										for (int n = 0; n < resultPoints.Count; n++)
										{
											XYZABC item = resultPoints[n];
											item.Z = lastPoint.Z;
											backPoints.Add(item);
										}
										backPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									else
									{
										pathPoints.GetThePointByDistance(Dis.DJINIT.BackLength, Dis.DJINIT.BackHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									}
									break;
								}
								MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.BackSpeed);
								break;
							}
							break;
						// Forward types use the forward length and height on the original points
						// and run once at FwdSpeed, with no separate back move.
						case BacktrackType.SquareForward:
						case BacktrackType.Forward:
							switch (Dis.EndObj.SegmentType)
							{
							case EndObj_Type.Line:
								pathPoints.GetThePointByDistance(Dis.DJINIT.FwdLength, Dis.DJINIT.FwdHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								break;
							case EndObj_Type.Arc:
								pathPoints.GetThePointByDistance(Dis.DJINIT.FwdLength, Dis.DJINIT.FwdHeight, out resultPoints, Dis.DJINIT.BacktrackType);
								break;
							case EndObj_Type.Curve:
								switch (Dis.EndObj.Points.Count)
								{
								case 0:
								case 1:
									break;
								case 2:
									pathPoints.GetThePointByDistance(Dis.DJINIT.FwdLength, Dis.DJINIT.FwdHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									break;
								case 3:
									pathPoints.GetThePointByDistance(Dis.DJINIT.FwdLength, Dis.DJINIT.FwdHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									break;
								default:
									pathPoints.GetThePointByDistance(Dis.DJINIT.FwdLength, Dis.DJINIT.FwdHeight, out resultPoints, Dis.DJINIT.BacktrackType);
									break;
								}
								break;
							}
							MovePoints(index, Dis, fileType, resultPoints, Dis.DJINIT.FwdSpeed);
							break;
						}
					}
					// With a positive Slow_L, the lift is split into two stages. First a Slow_L
					// offset at Slow speed, then the remaining LiftDistance - Slow_L at
					// AxixZSpeed, so the offsets always add up to -LiftDistance. For example,
					// LiftDistance 10 and Slow_L 3 gives -3 then -7. If Slow_L exceeds
					// LiftDistance, the second offset turns positive.
					if (Slow_L > 0.0)
					{
						XYZABC target = AxisZ_ArriveTo(new XYZABC(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C), 0.0 - Slow_L);
						Dis.TempPosition.Type = DJ_Type.结束点;
						Dis.TempPosition.Position.X = target.X;
						Dis.TempPosition.Position.Y = target.Y;
						Dis.TempPosition.Position.Z = target.Z;
						Dis.TempPosition.Vel = Slow;
						Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
						// The second lift starts from the position reached by the slow move,
						// because TempPosition was updated before it.
						target = AxisZ_ArriveTo(new XYZABC(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C), 0.0 - LiftDistance + Slow_L);
						Dis.TempPosition.Position.X = target.X;
						Dis.TempPosition.Position.Y = target.Y;
						Dis.TempPosition.Position.Z = target.Z;
						Dis.TempPosition.Vel = Dis.DJINIT.AxixZSpeed;
						Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
					}
					else
					{
						// Without a slow stage, the whole LiftDistance is applied in one move at
						// AxixZSpeed.
						XYZABC target = AxisZ_ArriveTo(new XYZABC(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C), 0.0 - LiftDistance);
						Dis.TempPosition.Position.X = target.X;
						Dis.TempPosition.Position.Y = target.Y;
						Dis.TempPosition.Position.Z = target.Z;
						Dis.TempPosition.Vel = Dis.DJINIT.AxixZSpeed;
						Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
					}
					// Appended after all end motions, so the wait follows the lift in the command
					// list.
					Dis.CommandList.Add("wait_ireg($endpoint_variable)");
				}
			}

			/// <summary>
			/// Turns a computed point list into motion commands at the given speed, updating
			/// TempPosition before each call so the next move continues from it. A single point is
			/// always one line move, whatever the segment type.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private readonly void MovePoints(int index, DispensingKuka Dis, FileType fileType, List<XYZABC> points, double speed)
			{
				if (points.Count == 1)
				{
					Dis.TempPosition.Type = DJ_Type.结束点;
					Dis.TempPosition.Position.X = points[0].X;
					Dis.TempPosition.Position.Y = points[0].Y;
					Dis.TempPosition.Position.Z = points[0].Z;
					Dis.TempPosition.Vel = speed;
					Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
					Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
					return;
				}
				// Only an empty list reaches this return.
				if (points.Count <= 1)
				{
					return;
				}
				// ArcCen and any segment type not listed produce no motion for multi-point lists.
				switch (Dis.EndObj.SegmentType)
				{
				case EndObj_Type.ArcCen:
					return;
				case EndObj_Type.Line:
				case EndObj_Type.Curve:
				{
					// Line and Curve points are sent as consecutive line moves in list order.
					for (int i = 0; i < points.Count; i++)
					{
						Dis.TempPosition.Type = DJ_Type.结束点;
						Dis.TempPosition.Position.X = points[i].X;
						Dis.TempPosition.Position.Y = points[i].Y;
						Dis.TempPosition.Position.Z = points[i].Z;
						Dis.TempPosition.Vel = speed;
						Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
						Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
					}
					break;
				}
				case EndObj_Type.Arc:
					// With more than two points, the code makes a line move to the first point and
					// then an arc through the second point to the third. Any points after the
					// third are not used.
					if (points.Count > 2)
					{
						Dis.TempPosition.Type = DJ_Type.结束点;
						Dis.TempPosition.Position.X = points[0].X;
						Dis.TempPosition.Position.Y = points[0].Y;
						Dis.TempPosition.Position.Z = points[0].Z;
						Dis.TempPosition.Vel = speed;
						Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
						Dis.Conti_Line(index, Dis.TempPosition, 0, fileType);
						DJ_Position via = default(DJ_Position);
						via.Position.X = points[1].X;
						via.Position.Y = points[1].Y;
						via.Position.Z = points[1].Z;
						via.MoveSelect = Dis.MoveOffset.Num;
						Dis.TempPosition.Position.X = points[2].X;
						Dis.TempPosition.Position.Y = points[2].Y;
						Dis.TempPosition.Position.Z = points[2].Z;
						Dis.TempPosition.Vel = speed;
						Dis.Conti_Helix_Pass(index, via, Dis.TempPosition, 0, fileType);
					}
					else
					{
						// With exactly two points, the arc starts from the current TempPosition,
						// passes through points[0] and ends at points[1].
						DJ_Position via = default(DJ_Position);
						via.Position.X = points[0].X;
						via.Position.Y = points[0].Y;
						via.Position.Z = points[0].Z;
						via.MoveSelect = Dis.MoveOffset.Num;
						Dis.TempPosition.Position.X = points[1].X;
						Dis.TempPosition.Position.Y = points[1].Y;
						Dis.TempPosition.Position.Z = points[1].Z;
						Dis.TempPosition.Vel = speed;
						Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
						Dis.Conti_Helix_Pass(index, via, Dis.TempPosition, 0, fileType);
					}
					break;
				}
			}
		}
	}
}
