/*
 * Defines the height-scan step: its tree-list form, the clamping of its coordinates to the node
 * limits, and the motion it queues. ToNode and ToObj convert between the struct and a node whose
 * children are X, Y and Z, then the axes the table mode uses, then Delay, SavePos, NG_Goto,
 * FollowArray and Tolerance. NodePositionUpdate reaches those children by index, so it needs that
 * order. Execute turns the table coordinates into camera coordinates through
 * Calculate.OperationPos, then queues a point-to-point move, a linear move to that point and a
 * buffered delay. It writes shared state on Dis: CurrIndex, MoveDot and MoveOffset.Num.
 */
using BrightIdeasSoftware;
using HelixToolkit.Wpf.SharpDX;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using YKS_POINT6 = YKCat2.YKS_POINT6;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : DispensingEx.DispensingEx
	{
		// 高度扫描结构体
		public partial struct DJ_Altimetry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				// Init runs first, so any child missing from the node keeps its default. Each cast
				// unboxes, so X, Y, Z, A, B, C and Tolerance must be stored as double and the
				// others as int, or the cast throws InvalidCastException.
				if (Node.Name == StringTable.Get(63336) && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode Nd in Node.Nodes)
					{
						switch (Nd.Name)
						{
							case "X":
								X = (double)Nd.Value;
								break;
							case "Y":
								Y = (double)Nd.Value;
								break;
							case "Z":
								Z = (double)Nd.Value;
								break;
							case "A":
								// Axis values are taken only in modes whose node carries them;
								// otherwise the Init value 0 stays.
								if (Dis.Mode == TableMode.PAX || Dis.Mode == TableMode.XYAC)
								{
									A = (double)Nd.Value;
								}
								break;
							case "B":
								if (Dis.Mode == TableMode.XYAC)
								{
									B = (double)Nd.Value;
								}
								break;
							case "C":
								if (Dis.Mode >= TableMode.PZ)
								{
									C = (double)Nd.Value;
								}
								break;
							case "Delay":
								Delay = (int)Nd.Value;
								break;
							case "SavePos":
								SavePos = (int)Nd.Value;
								break;
							case "NG_Goto":
								NG_Goto = (int)Nd.Value;
								break;
							case "FollowArray":
								FollowArray = (int)Nd.Value;
								break;
							case "Tolerance":
								Tolerance = (double)Nd.Value;
								break;
						}
					}
					// Example: X = 12.34567 is shown as 12.346.
					Node.Text = string.Format("{0}(X:{1:F3},Y:{2:F3},Z:{3:F3})", "步骤--" + CmdMessages.String[21] + ":", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
					return true;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis)
			{
				TreeListNode node = new TreeListNode(StringTable.Get(63336), string.Format("{0}(X:{1:F3},Y:{2:F3},Z:{3:F3})", "步骤--" + CmdMessages.String[21] + ":", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
				{
					ImageIndex = 21,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				node.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, ""));
				node.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, ""));
				node.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxAltimetry, Dis.Z_MinAltimetry, ""));
				// Mode decides the child indices that NodePositionUpdate uses. PZ puts C at 3, PAX
				// puts A at 3 and C at 4, and XYAC puts A, B and C at 3, 4 and 5. Other modes add
				// no axis child.
				switch (Dis.Mode)
				{
					default:
						break;
					case TableMode.PZ:
						node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, ""));	
						break;
					case TableMode.PAX:
						node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, ""));
						node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, ""));
						break;
					case TableMode.XYAC:
						node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, ""));
						node.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, ""));
						node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, ""));
						break;
				}
				node.Nodes.Add(new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000, 0, ""));
				node.Nodes.Add(new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, SavePos, 0, 9999, 0, ""));
				node.Nodes.Add(new TreeListNode("NG_Goto", DisLanguage.NG_GotoMessage.String, NG_Goto, 0, 999, 0, ""));
				node.Nodes.Add(new TreeListNode("FollowArray", DisLanguage.FollowArrayMessage.String, FollowArray, 0, 99, -1, ""));
				node.Nodes.Add(new TreeListNode("Tolerance", DisLanguage.ToleranceMessage.String, Tolerance, 3, 100, 0.01, ""));
				return node;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
			{
				// Each coordinate is clamped to its child's Maximum and Minimum and written to
				// both the struct and the node. For example, X = 520 with Maximum 500 becomes 500.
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
				switch (Dis.Mode)
				{
					case TableMode.PZ:
						// C is copied without clamping.
						Node.Nodes[3].Value = C;
						break;
					case TableMode.PAX:
						if (A > Node.Nodes[3].Maximum)
						{
							A = Node.Nodes[3].Maximum;
						}
						else if (A < Node.Nodes[3].Minimum)
						{
							A = Node.Nodes[3].Minimum;
						}
						Node.Nodes[3].Value = A;
						Node.Nodes[4].Value = C;
						break;
					case TableMode.XYAC:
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
						break;
				}
				((ObjectListView)Node.TreeView)?.RefreshObject(Node);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				X = 0;
				Y = 0;
				Z = 0;
				A = 0;
				B = 0;
				C = 0;
				// FollowArray starts at -1, the lower bound of its node range. Delay and Tolerance
				// get nonzero defaults of 100 and 0.2.
				Delay = 100;
				NG_Goto = 0;
				Tolerance = 0.2;
				SavePos = 0;
				NG_Goto = 0;
				FollowArray = -1;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly unsafe void Execute(int Index, Dispensing Dis)
			{
				// unsafe is needed to dereference Dis.CCD_Pos when passing it to
				// Calculate.OperationPos.
				Dis.CurrIndex = Index;
				XYZPosition OffsetNewPos = default;
				XYZCPosition CameraPos = default;

				//将当前的灌胶命令从Table转到Camra坐标
				OffsetNewPos.X = (X + Dis.GetOffsetX() + Dis.CurrOffset.X);
				OffsetNewPos.Y = (Y + Dis.GetOffsetY() + Dis.CurrOffset.Y);
				// Modes ordered below PZ also add CamPos_Z; modes from PZ up to XYAC do not.
				if (Dis.Mode < TableMode.PZ)
				{
					OffsetNewPos.Z = (Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z);
				}
				else if (Dis.Mode <= TableMode.XYAC)
				{
					OffsetNewPos.Z = (Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z);
				}
				Calculate.OperationPos(OffsetNewPos, *Dis.CCD_Pos, ref CameraPos);

				Dis.MoveDot.Type = DJ_Type.PTP_LINE;
				switch (Dis.Mode)
				{
					case TableMode.PAX:
					case TableMode.XYAC:
						YKS_POINT6 ArrivePoint, StartPoint;
						StartPoint = Dis.Coord_to_Axis(Dis.StartDot);
						ArrivePoint.x = CameraPos.X;
						ArrivePoint.y = CameraPos.Y;
						ArrivePoint.z = CameraPos.Z;
						ArrivePoint.a = A;
						ArrivePoint.b = B;
						// The rotation is wrapped into one turn: C = 350 with CameraPos.C = 20
						// gives 10.
						ArrivePoint.c = ((C + CameraPos.C) % 360);

						// Only a step that arrives while MoveOffset.Num is not 2 runs the buffered
						// motion and then waits, polling every millisecond, until the buffer
						// reports ready or the group stops being Busy. Setting Num to 2 makes
						// later steps skip this wait.
						if (Dis.MoveOffset.Num != 2)
						{
							Dis.Execute();
							while (!Dis.CheckBufferOK())
							{
								if (!YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].Busy)
								{
									break;
								}
								Thread.Sleep(1);
							}
							Dis.MoveOffset.Num = 2;
						}
						// First comes a point-to-point move at MoveSpeedValue to the point
						// AxisZ_ArriveTo derives from the target and the start Z. Then comes a
						// linear move at AxixZSpeedValue to the target itself.
						YKS_POINT6 HeigtPoint = Dis.AxisZ_ArriveTo(ArrivePoint, StartPoint.z);
						Dis.MoveDot.Position.X = HeigtPoint.x;
						Dis.MoveDot.Position.Y = HeigtPoint.y;
						Dis.MoveDot.Position.Z = HeigtPoint.z;
						Dis.MoveDot.A = HeigtPoint.a;
						Dis.MoveDot.B = HeigtPoint.b;
						Dis.MoveDot.C = HeigtPoint.c;
						Dis.MoveDot.Vel = Dis.DJINIT.MoveSpeedValue;
						Dis.Conti_PTP(Dis.MoveDot, false, (uint)Index);

						Dis.MoveDot.Position.X = CameraPos.X;
						Dis.MoveDot.Position.Y = CameraPos.Y;
						Dis.MoveDot.Position.Z = CameraPos.Z;
						Dis.MoveDot.A = A;
						Dis.MoveDot.B = B;
						Dis.MoveDot.C = ((C + CameraPos.C) % 360);
						Dis.MoveDot.Vel = Dis.DJINIT.AxixZSpeedValue;
						Dis.Conti_Line(Dis.MoveDot, false, (uint)Index);
						break;
					default:
						Dis.MoveOffset.Num = 2;
						Dis.MoveDot.Position.X = CameraPos.X;
						Dis.MoveDot.Position.Y = CameraPos.Y;
						// The approach height is the start height, shifted by the difference
						// between the two MoveOffset.Z entries when StartDot used another offset.
						// For example, start Z 10, MoveOffset.Z[0] = 5, MoveOffset.Z[2] = 3 and
						// MoveSelect 0 give 10 + 5 - 3 = 12.
						if (Dis.StartDot.MoveSelect == Dis.MoveOffset.Num)
						{
							Dis.MoveDot.Position.Z = Dis.StartDot.Position.Z;
						}
						else
						{
							Dis.MoveDot.Position.Z = Dis.StartDot.Position.Z + Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
						}
						Dis.MoveDot.A = A;
						Dis.MoveDot.B = B;
						Dis.MoveDot.C = ((C + CameraPos.C) % 360);
						Dis.MoveDot.Vel = Dis.DJINIT.MoveSpeedValue;
						Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
						Dis.Conti_PTP(Dis.MoveDot, false, (uint)Index);

						// Only Z and speed change for this linear move; A, B and C keep the values
						// set for the first move.
						Dis.MoveDot.Position.X = CameraPos.X;
						Dis.MoveDot.Position.Y = CameraPos.Y;
						Dis.MoveDot.Position.Z = CameraPos.Z;
						Dis.MoveDot.Vel = Dis.DJINIT.AxixZSpeedValue;
						Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
						Dis.Conti_Line(Dis.MoveDot, false, (uint)Index);
						break;
				}
				// The delay is queued in the motion buffer with the step index, after both moves.
				Dis.BufDelay(Delay, (uint)Index);
			}
		}
	}
}
