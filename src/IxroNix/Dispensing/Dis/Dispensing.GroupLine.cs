/*
 * Turns one dispensing line segment into an editable tree node, writes clamped endpoint
 * coordinates back into that node, resets the segment to defaults, computes extended start and end
 * points, and programs encoder position-compare output along the segment. ToNode builds children
 * at fixed indices: start group first, end group second, each beginning with X, Y, Z.
 * NodePositionUpdate depends on that layout, so the two must change together. StartEx and EndEx
 * hand the segment's XYZ points to LineExtend with the extend and shift settings.
 * SetEncoderCompare turns segment positions into encoder counts on whichever axis moves farther.
 */
using BrightIdeasSoftware;
using System;
using System.Runtime.CompilerServices;
using IxroNix.Control;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using IxroNix.YKM;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
		public partial struct DJ_GroupLine
		{
			/// <summary>
			/// Builds the root command node, then the start group, the end group, the actuator and
			/// motion parameters, the two smooth flags and, in some modes, a VisionPoint group, in
			/// that order. Reordering the first two groups or their X, Y, Z children breaks the
			/// index-based access in NodePositionUpdate.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis)
			{
				// The label rounds each coordinate to three decimals, so a Start.X of 12.34567 is
				// shown as 12.346.
				TreeListNode treeListNode = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30134), $"{"line   "}{Dispensing.CmdMessages.String[7]}    {Math.Round(Start.X, 3)}:{Math.Round(Start.Y, 3)}:{Math.Round(Start.Z, 3)}->{Math.Round(End.X, 3)}:{Math.Round(End.Y, 3)}:{Math.Round(End.Z, 3)}", MyTreeListView.OperationType.None)
				{
					ImageIndex = 7,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				TreeListNode treeListNode2 = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4346), $"{DisLanguage.StartMessage.String}: {Math.Round(Start.X, 3)},{Math.Round(Start.Y, 3)},{Math.Round(Start.Z, 3)}", MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				// X, Y and Z always sit at child indices 0, 1 and 2 of the group, and each carries
				// the table limits for its axis. Z takes its limits from Z_MaxDis and Z_MinDis
				// rather than from X- or Y-style fields.
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), "X", Start.X, 3, Dis.X_Max, Dis.X_Min, "m"));
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), "Y", Start.Y, 3, Dis.Y_Max, Dis.Y_Min, "m"));
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266), "Z", Start.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "m"));
				// The rotary children depend on table mode: XYZRC adds A and C, XYZTR adds A, B
				// and C, and every other mode adds none. C always has the fixed range 0 to
				// 359.999.
				switch (Dis.Mode)
				{
				case TableMode.XYZRC:
					treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), "A", Start.A, 3, Dis.A_Max, Dis.A_Min));
					treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), "C", Start.C, 3, 359.999, 0.0));
					break;
				case TableMode.XYZTR:
					treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), "A", Start.A, 3, Dis.A_Max, Dis.A_Min));
					treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272), "B", Start.B, 3, Dis.B_Max, Dis.B_Min));
					treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), "C", Start.C, 3, 359.999, 0.0));
					break;
				}
				treeListNode.Nodes.Add(treeListNode2);
				TreeListNode treeListNode3 = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4444), $"{DisLanguage.EndMessage.String}: {Math.Round(End.X, 3)},{Math.Round(End.Y, 3)},{Math.Round(End.Z, 3)}", MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), "X", End.X, 3, Dis.X_Max, Dis.X_Min, "m"));
				treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), "Y", End.Y, 3, Dis.Y_Max, Dis.Y_Min, "m"));
				treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266), "Z", End.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "m"));
				// Adds the same mode-dependent rotary children as the start group, placed after
				// the end group's X, Y and Z.
				switch (Dis.Mode)
				{
				case TableMode.XYZRC:
					treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), "A", Start.A, 3, Dis.A_Max, Dis.A_Min));
					treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), "C", Start.C, 3, 359.999, 0.0));
					break;
				case TableMode.XYZTR:
					treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), "A", Start.A, 3, Dis.A_Max, Dis.A_Min));
					treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272), "B", Start.B, 3, Dis.B_Max, Dis.B_Min));
					treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), "C", Start.C, 3, 359.999, 0.0));
					break;
				}
				treeListNode.Nodes.Add(treeListNode3);
				// The actuator number is an integer, and its range runs from -1 up to the last
				// valve index. With four valves the allowed values are -1 through 3.
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4538), DisLanguage.ActuateNumMessage.String, ActuateNum, 0, Dis.Valve.Count - 1, -1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652), DisLanguage.ActuateValueMessage.String, Value, 3, 100.0, 0.0, "%"));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4760), DisLanguage.Extend_FMessage.String, Extend_F, 3, 1000.0, 0.0, "m"));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4880), DisLanguage.Extend_RMessage.String, Extend_R, 3, 1000.0, 0.0, "m"));
				// Shift is the only setting here that may go negative, with a range of -10 to 10.
				// Speed shows two decimals instead of three.
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4986), DisLanguage.ShiftMessage.String, Shift, 3, 10.0, -10.0, "m"));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3236), DisLanguage.SpeedMessage.String, Speed, 2, 100.0, 0.0, "%"));
				// Each smooth flag becomes a boolean node whose label joins the F or R text with
				// the smooth text.
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105324), DisLanguage.FMessage.String + DisLanguage.SmoothMessage.String, Smooth_F));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105344), DisLanguage.RMessage.String + DisLanguage.SmoothMessage.String, Smooth_R));
				switch (Dis.Mode)
				{
				case TableMode.XYZ:
				case TableMode.XYZR:
					// The VisionPoint group appears only in XYZ or XYZR mode, and only when at
					// least one valve has the VisionPoint blob type. FindIndex returns -1 when no
					// valve matches, so the check fails.
					if (Dis.Valve.FindIndex(x => x.MyBolbType == BolbType.VisionPoint) >= 0)
					{
						TreeListNode treeListNode4 = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105364), "VisionPoint", MyTreeListView.OperationType.None)
						{
							IsNotData = true
						};
						treeListNode4.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440), "Num", Num, 0, 999.0, 0.0, ""));
						treeListNode4.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105382), "InitEncoder", InitEncoder));
						treeListNode4.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(1662), "DotCount", DotCount, 0, 512.0, 0.0, ""));
						treeListNode.Nodes.Add(treeListNode4);
					}
					break;
				}
				return treeListNode;
			}

			/// <summary>
			/// Clamps Start and End X, Y, Z to the Maximum and Minimum of the children ToNode
			/// built, copies the clamped values into those nodes and redraws the node. For example,
			/// with an X maximum of 300, a Start.X of 305 becomes 300. Rotary axes and the other
			/// parameters are left alone. The node must have ToNode's layout.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void NodePositionUpdate(TreeListNode Node)
			{
				if (Start.X > Node.Nodes[0].Nodes[0].Maximum)
				{
					Start.X = Node.Nodes[0].Nodes[0].Maximum;
				}
				else if (Start.X < Node.Nodes[0].Nodes[0].Minimum)
				{
					Start.X = Node.Nodes[0].Nodes[0].Minimum;
				}
				Node.Nodes[0].Nodes[0].Value = Start.X;
				if (Start.Y > Node.Nodes[0].Nodes[1].Maximum)
				{
					Start.Y = Node.Nodes[0].Nodes[1].Maximum;
				}
				else if (Start.Y < Node.Nodes[0].Nodes[1].Minimum)
				{
					Start.Y = Node.Nodes[0].Nodes[1].Minimum;
				}
				Node.Nodes[0].Nodes[1].Value = Start.Y;
				if (Start.Z > Node.Nodes[0].Nodes[2].Maximum)
				{
					Start.Z = Node.Nodes[0].Nodes[2].Maximum;
				}
				else if (Start.Z < Node.Nodes[0].Nodes[2].Minimum)
				{
					Start.Z = Node.Nodes[0].Nodes[2].Minimum;
				}
				Node.Nodes[0].Nodes[2].Value = Start.Z;
				// Index 1 is the end group, and it is handled exactly like the start group.
				if (End.X > Node.Nodes[1].Nodes[0].Maximum)
				{
					End.X = Node.Nodes[1].Nodes[0].Maximum;
				}
				else if (End.X < Node.Nodes[1].Nodes[0].Minimum)
				{
					End.X = Node.Nodes[1].Nodes[0].Minimum;
				}
				Node.Nodes[1].Nodes[0].Value = End.X;
				if (End.Y > Node.Nodes[1].Nodes[1].Maximum)
				{
					End.Y = Node.Nodes[1].Nodes[1].Maximum;
				}
				else if (End.Y < Node.Nodes[1].Nodes[1].Minimum)
				{
					End.Y = Node.Nodes[1].Nodes[1].Minimum;
				}
				Node.Nodes[1].Nodes[1].Value = End.Y;
				if (End.Z > Node.Nodes[1].Nodes[2].Maximum)
				{
					End.Z = Node.Nodes[1].Nodes[2].Maximum;
				}
				else if (End.Z < Node.Nodes[1].Nodes[2].Minimum)
				{
					End.Z = Node.Nodes[1].Nodes[2].Minimum;
				}
				Node.Nodes[1].Nodes[2].Value = End.Z;
				// The redraw is skipped when the node is not attached to a tree view.
				Node.TreeView?.RefreshObject(Node);
			}

			/// <summary>
			/// Resets the segment: both positions are zeroed, the value becomes 1, both extends
			/// become 2, shift and speed become 0, smoothing is off, and InitEncoder becomes true.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				Start = default(XYZABCPosition);
				End = default(XYZABCPosition);
				ActuateNum = 0;
				Value = 1.0;
				Extend_F = 2.0;
				Extend_R = 2.0;
				Shift = 0.0;
				Speed = 0.0;
				Smooth_F = false;
				Smooth_R = false;
				Num = 0;
				InitEncoder = true;
				DotCount = 0u;
			}

			/// <summary>
			/// Passes End as the first point and Start as the second to LineExtend, with a distance
			/// of Extend_F minus Shift. Only the X, Y, Z of the result are kept; A, B and C are
			/// dropped. With the Init defaults the distance is 2.
			/// </summary>
			public readonly XYZPosition StartEx
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYZPosition startPosition = default(XYZPosition);
					XYZPosition endPosition = default(XYZPosition);
					Dispensing.DJ_Position extended = default(Dispensing.DJ_Position);
					XYZPosition result = default(XYZPosition);
					startPosition.X = Start.X;
					startPosition.Y = Start.Y;
					startPosition.Z = Start.Z;
					endPosition.X = End.X;
					endPosition.Y = End.Y;
					endPosition.Z = End.Z;
					Dispensing.LineExtend(endPosition, startPosition, Extend_F - Shift, ref extended);
					result.X = extended.Position.X;
					result.Y = extended.Position.Y;
					result.Z = extended.Position.Z;
					return result;
				}
			}

			/// <summary>
			/// Passes Start first and End second, with a distance of Extend_R plus Shift. Because
			/// Shift is subtracted in StartEx and added here, a Shift of 0.5 with default extends
			/// gives 1.5 at the start side and 2.5 at the end side.
			/// </summary>
			public readonly XYZPosition EndEx
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYZPosition startPosition = default(XYZPosition);
					XYZPosition endPosition = default(XYZPosition);
					Dispensing.DJ_Position extended = default(Dispensing.DJ_Position);
					XYZPosition result = default(XYZPosition);
					startPosition.X = Start.X;
					startPosition.Y = Start.Y;
					startPosition.Z = Start.Z;
					endPosition.X = End.X;
					endPosition.Y = End.Y;
					endPosition.Z = End.Z;
					Dispensing.LineExtend(startPosition, endPosition, Extend_R + Shift, ref extended);
					result.X = extended.Position.X;
					result.Y = extended.Position.Y;
					result.Z = extended.Position.Z;
					return result;
				}
			}

			/// <summary>
			/// Picks the axis with the larger travel between chp and dhp, configures that encoder's
			/// compare mode, and queues compare positions converted to encoder counts. When
			/// InitEncoder is true, it first stops compare on both encoders and finally restarts
			/// it. When InitEncoder is false, items are only appended.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private readonly void SetEncoderCompare(Dispensing dis, XYZPosition chp, XYZPosition dhp, YK_YEncoder enc)
			{
				double num = Math.Abs(dhp.X - chp.X);
				double num2 = Math.Abs(dhp.Y - chp.Y);
				if (InitEncoder)
				{
					enc.EncoderX?.StopCompare();
					enc.EncoderY?.StopCompare();
				}
				// A tie goes to X. For example, if the segment moves 5 in X and 5 in Y, the X
				// encoder is used.
				bool useX = num >= num2;
				YK_Encoder yK_Encoder = useX ? enc.EncoderX : enc.EncoderY;
				YKCat2.YKS_CompareConfig compareConfig = yK_Encoder.CompareConfig;
				compareConfig.ena_bit2 = YKCat2.YKE_BOOL._1;
				compareConfig.mode = YKCat2.YKE_COMPARE_MODE.L1m;
				compareConfig.spacing1 = 0.0;
				compareConfig.spacing2 = 0.0;
				compareConfig.number = 0u;
				// Dot mode, where DotCount is above 0, sets keep_time to 1. Otherwise keep_time is
				// 0.
				if (DotCount > 0)
				{
					compareConfig.keep_time = 1.0;
				}
				else
				{
					compareConfig.keep_time = 0.0;
				}
				yK_Encoder.CompareConfig = compareConfig;
				if (DotCount > 0)
				{
					// The step is the signed travel on the chosen axis divided by DotCount minus
					// 1, so the dots include both ends. With chp.X 10, dhp.X 30 and DotCount 5,
					// the step is 5 and dots fall at 10, 15, 20, 25 and 30. A DotCount of 1 uses a
					// step of 0, giving a single dot at chp.
					double num3 = ((DotCount <= 1) ? 0.0 : ((!useX) ? ((dhp.Y - chp.Y) / (DotCount - 1)) : ((dhp.X - chp.X) / (DotCount - 1))));
					for (int i = 0; i < DotCount; i++)
					{
						YKCat2.YKS_CompareItemData item = new YKCat2.YKS_CompareItemData
						{
							out_bit2 = YKCat2.YKE_BOOL._1
						};
						// Each dot position adds the current offset and the move offset on the
						// same axis.
						double num4 = ((!useX) ? (chp.Y + (double)i * num3 + dis.CurrOffset.Y + dis.MoveOffset.CurrentY) : (chp.X + (double)i * num3 + dis.CurrOffset.X + dis.MoveOffset.CurrentX));
						// Counts equal position divided by TurnDistance, times EnCoderSubdivide,
						// rounded to an integer. For example, a position of 25 with TurnDistance
						// 10 and subdivide 10000 gives 25000 counts.
						item.value1 = (int)Math.Round(num4 / yK_Encoder.Axis.TurnDistance * (double)yK_Encoder.Axis.EnCoderSubdivide);
						yK_Encoder.AddCompareValue(item);
					}
				}
				else
				{
					// Without dots, exactly two items are queued: out_bit2 set to 1 at the offset
					// start position, then out_bit2 set to 0 at the offset end position.
					YKCat2.YKS_CompareItemData item2 = new YKCat2.YKS_CompareItemData
					{
						out_bit2 = YKCat2.YKE_BOOL._1
					};
					YKCat2.YKS_CompareItemData item3 = new YKCat2.YKS_CompareItemData
					{
						out_bit2 = YKCat2.YKE_BOOL._0
					};
					double num5 = chp.X + dis.CurrOffset.X + dis.MoveOffset.CurrentX;
					double num6 = chp.Y + dis.CurrOffset.Y + dis.MoveOffset.CurrentY;
					if (useX)
					{
						// The count conversion here uses the AxisX or AxisY of the dispensing
						// object, not the chosen encoder's own axis.
						item2.value1 = (int)Math.Round(num5 / dis.AxisX.TurnDistance * (double)dis.AxisX.EnCoderSubdivide);
					}
					else
					{
						item2.value1 = (int)Math.Round(num6 / dis.AxisY.TurnDistance * (double)dis.AxisY.EnCoderSubdivide);
					}
					num5 = dhp.X + dis.CurrOffset.X + dis.MoveOffset.CurrentX;
					num6 = dhp.Y + dis.CurrOffset.Y + dis.MoveOffset.CurrentY;
					if (useX)
					{
						item3.value1 = (int)Math.Round(num5 / dis.AxisX.TurnDistance * (double)dis.AxisX.EnCoderSubdivide);
					}
					else
					{
						item3.value1 = (int)Math.Round(num6 / dis.AxisY.TurnDistance * (double)dis.AxisY.EnCoderSubdivide);
					}
					yK_Encoder.AddCompareValue(item2);
					yK_Encoder.AddCompareValue(item3);
				}
				// Compare starts only after every item has been queued.
				if (InitEncoder)
				{
					yK_Encoder.StartCompare();
				}
			}
		}
    }
}
