/*
 * Describes a grid of dispense points from three corner positions, steps through it, and emits
 * valve actuation commands. DJ_Actuate.Run copies its settings into the shared
 * master.DJINIT.Actuate. It can rescale the valve value by a looked-up speed, then calls
 * Output_Valve between two command-list entries. DJ_Array turns corners A, B and C plus counts
 * into per-cell steps. Its NextPosition walks the grid row- or column-first, optionally
 * serpentine, skipping disabled cells, buffering delays and writing its walk state back into
 * master.DJArray. The ToObj and ToNode methods convert these structs to and from tree nodes using
 * matching child names.
 */
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Control;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		public partial struct DJ_Actuate
		{
			/// <summary>
			/// Resets every field to its default: Value starts at 100 and AQA_MaxDiff at 20, while
			/// WorkNum and WorkValue start at zero.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				Num = 0;
				Value = 100.0;
				Dist = 0.0;
				Delay = 0;
				AQA = false;
				AQA_MaxDiff = 20.0;
				WorkNum = 0;
				WorkValue = 0.0;
			}

			/// <summary>
			/// Does nothing unless the master has at least one valve, valves are enabled and the
			/// file type is Dis. It works through the shared master.DJINIT.Actuate rather than on
			/// this struct, so Output_Valve sees the values written here, and Dist and Delay are
			/// cleared again afterwards.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void Run(DispensingKuka master, FileType type2, int ActuateID)
			{
				if (master.Valve.Count <= 0 || !master.ValveEN || type2 != FileType.Dis)
				{
					return;
				}
				// ActuateIndex is counted only when GTC_EN is set and DJINIT.IsActuate is already
				// true.
				if (master.GTC_EN && master.DJINIT.IsActuate)
				{
					master.DJINIT.ActuateIndex++;
				}
				// The command entry carrying ActuateID is added before Output_Valve runs, so it
				// comes before anything the valve output adds.
				master.CommandList.Add(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104370), ActuateID));
				master.DJINIT.Actuate.Num = Num;
				master.DJINIT.Actuate.Dist = Dist;
				master.DJINIT.Actuate.Delay = Delay;
				// AQA is stored as active only for a positive Value, so a zero or negative value
				// turns it off in the shared settings even when this struct has it set.
				master.DJINIT.Actuate.AQA = AQA && Value > 0.0;
				master.DJINIT.Actuate.AQA_MaxDiff = AQA_MaxDiff;
				master.DJINIT.Actuate.Value = Value;
				// This branch tests the struct's own AQA, not the gated copy stored just above.
				if (AQA)
				{
					master.DJINIT.Actuate.WorkNum = ActuateID;
					master.DJINIT.Actuate.WorkValue = Value;
					// WorkNum starts at ActuateID and is advanced by reference through two
					// TryGetNextSpeed calls. The first speed is read and not used, and only the
					// second, Cur, feeds the scaling. If either call fails, Value stays as copied.
					if (TryGetNextSpeed(master, ref master.DJINIT.Actuate.WorkNum, out double Real) && TryGetNextSpeed(master, ref master.DJINIT.Actuate.WorkNum, out double Cur))
					{
						// Scales the value by the ratio of the looked-up speed to the line speed;
						// for example Value 80, Cur 50 and LineSpeed 100 give 40.
						master.DJINIT.Actuate.Value = Cur / master.DJINIT.LineSpeed * Value;
					}
				}
				master.Output_Valve(master.DJINIT.Actuate, type2);
				// Dist and Delay are cleared after output so a later Output_Valve call on the same
				// shared settings does not repeat them.
				master.DJINIT.Actuate.Dist = 0.0;
				master.DJINIT.Actuate.Delay = 0;
				master.CommandList.Add(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27590));
			}
		}

		/// <summary>
		/// A grid of dispense points set by corner A, a corner B and a corner C, with per-cell
		/// enable flags and extra offsets; the internal fields hold the walk state used by
		/// NextPosition.
		/// </summary>
		public struct DJ_Array
		{
			/// <summary>
			/// NextPosition indexes this as [x, y] with x from 0 to X_Count and y from 0 to Y_Count
			/// inclusive; a false cell is skipped.
			/// </summary>
			public bool[,] Enables;

			/// <summary>
			/// Per-cell extra offset added to the computed grid position, indexed the same way as
			/// Enables.
			/// </summary>
			public TrajectoryPlanning.XYZ[,] Offset;

			/// <summary>
			/// Key NextPosition uses to find this array's stored copy in master.DJArray.
			/// </summary>
			public int Num;

			/// <summary>
			/// When set, every other row (or column in YX_Sort) is walked from its far end, giving
			/// a serpentine path.
			/// </summary>
			public bool IsBowShape;

			/// <summary>
			/// Splits the span from A to a corner into X steps (see X_Offset); a count of 0 gives a
			/// zero step.
			/// </summary>
			public int X_Count;

			public int Y_Count;

			public int Z_Count;

			/// <summary>
			/// Multiplied by ZIndex to give the Z part of the current offset.
			/// </summary>
			public double Z_Offset;

			/// <summary>
			/// Buffered before the first enabled cell only; later cells use Delay.
			/// </summary>
			public int FirstDelay;

			public int Delay;

			public IxroNix.Data.Main.BaseStructure.XYPosition A;

			public IxroNix.Data.Main.BaseStructure.XYPosition B;

			public IxroNix.Data.Main.BaseStructure.XYPosition C;

			internal int StartIndex;

			/// <summary>
			/// Written into ActuatePointID once NextPosition runs past the last cell.
			/// </summary>
			internal int EndIndex;

			internal int XIndex;

			internal int YIndex;

			internal int ZIndex;

			/// <summary>
			/// Result of NextPosition: grid steps plus the cell's Offset. At the end of the grid X
			/// and Y are reset to zero and Z is left as is.
			/// </summary>
			internal IxroNix.Data.Main.BaseStructure.XYZPosition CurrentOffset;

			/// <summary>
			/// Set once FirstDelay has been buffered, on the stored copy, so later cells use Delay.
			/// </summary>
			internal bool FirstDelayDone;

			/// <summary>
			/// In XY_Sort the X step is (B − A) / X_Count, otherwise (C − A) / X_Count; for example
			/// A = (0, 0), B = (30, 6) and X_Count 3 give (10, 2), so index X_Count lands exactly
			/// on that corner.
			/// </summary>
			public readonly IxroNix.Data.Main.BaseStructure.XYPosition X_Offset
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					IxroNix.Data.Main.BaseStructure.XYPosition result = default(IxroNix.Data.Main.BaseStructure.XYPosition);
					if (Mode == ArrayMode.XY_Sort)
					{
						if (X_Count > 0)
						{
							result.X = (B.X - A.X) / (double)X_Count;
							result.Y = (B.Y - A.Y) / (double)X_Count;
						}
					}
					else if (X_Count > 0)
					{
						result.X = (C.X - A.X) / (double)X_Count;
						result.Y = (C.Y - A.Y) / (double)X_Count;
					}
					return result;
				}
			}

			/// <summary>
			/// Mirrors X_Offset: in XY_Sort the Y step runs towards C, otherwise towards B, and a
			/// zero Y_Count gives a zero step.
			/// </summary>
			public readonly IxroNix.Data.Main.BaseStructure.XYPosition Y_Offset
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					IxroNix.Data.Main.BaseStructure.XYPosition result = default(IxroNix.Data.Main.BaseStructure.XYPosition);
					if (Mode == ArrayMode.XY_Sort)
					{
						if (Y_Count > 0)
						{
							result.X = (C.X - A.X) / (double)Y_Count;
							result.Y = (C.Y - A.Y) / (double)Y_Count;
						}
					}
					else if (Y_Count > 0)
					{
						result.X = (B.X - A.X) / (double)Y_Count;
						result.Y = (B.Y - A.Y) / (double)Y_Count;
					}
					return result;
				}
			}

			/// <summary>
			/// If B differs from A at least as much in X as in Y, the grid is XY_Sort, so a tie,
			/// including A equal to B, also gives XY_Sort.
			/// </summary>
			public readonly ArrayMode Mode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (Math.Abs(B.X - A.X) >= Math.Abs(B.Y - A.Y))
					{
						return ArrayMode.XY_Sort;
					}
					return ArrayMode.YX_Sort;
				}
			}

			/// <summary>
			/// Returns false and leaves the struct unchanged unless the node has the array name and
			/// at least one child. Otherwise it first resets with Init, so any field without a
			/// child keeps its default.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760) && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						string name = node.Name;
						if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440))
						{
							Num = (int)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(8204))
						{
							Enables = (bool[,])node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7402))
						{
							// A PointF grid only supplies its dimensions: X_Count and Y_Count take
							// its sizes and Offset becomes a zeroed XYZ grid of the same shape,
							// dropping the point values. A count child later in the same loop can
							// still overwrite these counts.
							System.Drawing.PointF[,] array = node.Value as System.Drawing.PointF[,];
							if (array != null)
							{
								X_Count = array.GetLength(0);
								Y_Count = array.GetLength(1);
								Offset = new TrajectoryPlanning.XYZ[X_Count, Y_Count];
							}
							else
							{
								Offset = (TrajectoryPlanning.XYZ[,])node.Value;
							}
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(6876))
						{
							IsBowShape = (bool)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30730))
						{
							X_Count = (int)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30748))
						{
							Y_Count = (int)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104412))
						{
							Z_Count = (int)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104454))
						{
							Z_Offset = (double)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104430))
						{
							FirstDelay = (int)node.Value;
						}
						else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726))
						{
							Delay = (int)node.Value;
						}
						else if (name == "A")
						{
							// Corner children hold X and Y subnodes; a subnode with another name
							// is ignored and the coordinate keeps its value from Init.
							foreach (TreeListNode subNode in node.Nodes)
							{
								string subName = subNode.Name;
								if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198))
								{
									A.X = (double)subNode.Value;
								}
								else if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160))
								{
									A.Y = (double)subNode.Value;
								}
							}
						}
						else if (name == "B")
						{
							foreach (TreeListNode subNode in node.Nodes)
							{
								string subName = subNode.Name;
								if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198))
								{
									B.X = (double)subNode.Value;
								}
								else if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160))
								{
									B.Y = (double)subNode.Value;
								}
							}
						}
						else if (name == "C")
						{
							foreach (TreeListNode subNode in node.Nodes)
							{
								string subName = subNode.Name;
								if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198))
								{
									C.X = (double)subNode.Value;
								}
								else if (subName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160))
								{
									C.Y = (double)subNode.Value;
								}
							}
						}
					}
					// Rebuilds the node caption from Num in the same format ToNode uses.
					Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104474), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[12] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), Num);
					return true;
				}
				return false;
			}

			/// <summary>
			/// Builds the editable tree node that ToObj reads back, with children named the same
			/// way. A null or empty Enables is first replaced by a single enabled cell and a null
			/// or empty Offset by a single zero cell, and these replacements stay on this struct.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TreeListNode ToNode(DispensingKuka Dis)
			{
				if (Enables == null || Enables.Length == 0)
				{
					Enables = new bool[1, 1];
					Enables[0, 0] = true;
				}
				if (Offset == null || Offset.Length == 0)
				{
					Offset = new TrajectoryPlanning.XYZ[1, 1];
				}
				// The child arguments carry upper and lower bounds: Num 0 to 99, counts 1 to 100,
				// Z_Offset −100 to 100 with three decimals, and delays 0 to 1,000,000.
				TreeListNode treeListNode = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104474), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[12] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 12,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440), DisLanguage.NumMessage.String, Num, 0, 99.0, 0.0, ""),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(8204), DisLanguage.EnablesMessage.String, Enables),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7402), DisLanguage.OffsetMessage.String, Offset),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(6876), DisLanguage.IsBowShapeMessage.String, IsBowShape),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30730), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101964) + DisLanguage.CountMessage.String, X_Count, 0, 100.0, 1.0, ""),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30748), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101972) + DisLanguage.CountMessage.String, Y_Count, 0, 100.0, 1.0, ""),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104412), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101956) + DisLanguage.CountMessage.String, Z_Count, 0, 100.0, 1.0, ""),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104454), DisLanguage.Z_OffsetMessage.String, Z_Offset, 3, 100.0, -100.0, ""),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104430), DisLanguage.FirstDelayMessage.String, FirstDelay, 0, 1000000.0, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036)),
						new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726), DisLanguage.DelayMessage.String, Delay, 0, 1000000.0, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036))
					}
				};
				// Corner coordinates are bounded by the master's travel limits, Dis.X_Min to
				// Dis.X_Max and Dis.Y_Min to Dis.Y_Max.
				TreeListNode treeListNode2 = new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), A.X, 3, Dis.X_Max, Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), A.Y, 3, Dis.Y_Max, Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(treeListNode2);
				TreeListNode treeListNode3 = new TreeListNode("B", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272), MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), B.X, 3, Dis.X_Max, Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode3.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), B.Y, 3, Dis.Y_Max, Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(treeListNode3);
				TreeListNode treeListNode4 = new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode4.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), C.X, 3, Dis.X_Max, Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode4.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), C.Y, 3, Dis.Y_Max, Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(treeListNode4);
				return treeListNode;
			}

			/// <summary>
			/// The default is a single enabled cell with counts of 1, serpentine walking on, no
			/// delays and all three corners at zero.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				Enables = new bool[1, 1];
				Enables[0, 0] = true;
				Offset = new TrajectoryPlanning.XYZ[1, 1];
				Num = 0;
				IsBowShape = true;
				X_Count = 1;
				Y_Count = 1;
				Z_Count = 1;
				Z_Offset = 0.0;
				FirstDelay = 0;
				Delay = 0;
				A = default(IxroNix.Data.Main.BaseStructure.XYPosition);
				B = default(IxroNix.Data.Main.BaseStructure.XYPosition);
				C = default(IxroNix.Data.Main.BaseStructure.XYPosition);
			}

			/// <summary>
			/// Because the method is readonly, it cannot change this instance, so it works on the
			/// copy in master.DJArray whose Num matches. It leaves XIndex and YIndex on the enabled
			/// cell it finds, without stepping past it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void NextPosition(ref int ActuatePointID, DispensingKuka master, FileType type)
			{
				int Num2 = Num;
				// Num is copied to a local because a lambda inside a struct member cannot capture
				// this.
				int index = master.DJArray.FindIndex((DJ_Array arr) => arr.Num == Num2);
				// FindIndex returns −1 when no entry has this Num, and reading index −1 of the
				// list throws.
				DJ_Array array = master.DJArray[index];
				int x;
				int y;
				switch (array.Mode)
				{
				case ArrayMode.XY_Sort:
					while (true)
					{
						// Even rows and non-serpentine walks run forward, while odd rows of a
						// serpentine walk run backward; with X_Count 3 and XIndex 0 on row 1, x is
						// 3.
						if (array.YIndex % 2 == 0 || !array.IsBowShape)
						{
							x = array.XIndex;
						}
						else
						{
							x = array.X_Count - array.XIndex;
						}
						y = array.YIndex;
						// The first enabled cell stops the search after buffering one delay:
						// FirstDelay the first time, Delay after that.
						if (array.Enables[x, y])
						{
							if (!array.FirstDelayDone)
							{
								master.BufDelay(array.FirstDelay, type);
								array.FirstDelayDone = true;
							}
							else
							{
								master.BufDelay(array.Delay, type);
							}
							break;
						}
						// A disabled cell moves to the next column. Past X_Count the walk wraps to
						// column 0 of the next row, and past Y_Count the grid is finished.
						array.XIndex++;
						if (array.XIndex > array.X_Count)
						{
							array.XIndex = 0;
							array.YIndex++;
							if (array.YIndex > array.Y_Count)
							{
								break;
							}
						}
					}
					break;
				// Same walk with X and Y swapped: columns are outer, and serpentine reverses y on
				// odd columns.
				case ArrayMode.YX_Sort:
					while (true)
					{
						x = array.XIndex;
						if (array.XIndex % 2 == 0 || !array.IsBowShape)
						{
							y = array.YIndex;
						}
						else
						{
							y = array.Y_Count - array.YIndex;
						}
						if (array.Enables[x, y])
						{
							if (!array.FirstDelayDone)
							{
								master.BufDelay(array.FirstDelay, type);
								array.FirstDelayDone = true;
							}
							else
							{
								master.BufDelay(array.Delay, type);
							}
							break;
						}
						array.YIndex++;
						if (array.YIndex > array.Y_Count)
						{
							array.YIndex = 0;
							array.XIndex++;
							if (array.XIndex > array.X_Count)
							{
								break;
							}
						}
					}
					break;
				}
				// Either index beyond its count means no enabled cell remained, so the walk jumps
				// to EndIndex instead of producing an offset.
				if (array.XIndex > array.X_Count || array.YIndex > array.Y_Count)
				{
					array.CurrentOffset.X = 0.0;
					array.CurrentOffset.Y = 0.0;
					ActuatePointID = array.EndIndex;
				}
				else
				{
					// This switch reads Mode and IsBowShape from the stored array, which also
					// supplies the indices, step sizes and per-point offsets.
					switch (array.Mode)
					{
					case ArrayMode.XY_Sort:
						if (array.YIndex % 2 == 0 || !array.IsBowShape)
						{
							// The offset is relative to A: XIndex steps of X_Offset, plus YIndex
							// steps of Y_Offset, plus the cell's own offset. For example X_Offset
							// (10, 2), Y_Offset (0, 5), XIndex 2, YIndex 1 and a zero cell offset
							// give X 20 and Y 9.
							array.CurrentOffset.X = array.X_Offset.X * (double)array.XIndex + array.Y_Offset.X * (double)array.YIndex + array.Offset[array.XIndex, array.YIndex].X;
							array.CurrentOffset.Y = array.Y_Offset.Y * (double)array.YIndex + array.X_Offset.Y * (double)array.XIndex + array.Offset[array.XIndex, array.YIndex].Y;
							array.CurrentOffset.Z = array.Z_Offset * (double)array.ZIndex + array.Offset[array.XIndex, array.YIndex].Z;
						}
						else
						{
							// On reversed rows the mirrored column X_Count − XIndex is used both
							// for the step count and to pick the cell offset, matching the x the
							// search chose.
							array.CurrentOffset.X = array.X_Offset.X * (double)(array.X_Count - array.XIndex) + array.Y_Offset.X * (double)array.YIndex + array.Offset[array.X_Count - array.XIndex, array.YIndex].X;
							array.CurrentOffset.Y = array.Y_Offset.Y * (double)array.YIndex + array.X_Offset.Y * (double)(array.X_Count - array.XIndex) + array.Offset[array.X_Count - array.XIndex, array.YIndex].Y;
							array.CurrentOffset.Z = array.Z_Offset * (double)array.ZIndex + array.Offset[array.X_Count - array.XIndex, array.YIndex].Z;
						}
						break;
					case ArrayMode.YX_Sort:
						if (array.XIndex % 2 == 0 || !array.IsBowShape)
						{
							array.CurrentOffset.Y = array.Y_Offset.Y * (double)array.YIndex + array.X_Offset.Y * (double)array.XIndex + array.Offset[array.XIndex, array.YIndex].Y;
							array.CurrentOffset.X = array.X_Offset.X * (double)array.XIndex + array.Y_Offset.X * (double)array.YIndex + array.Offset[array.XIndex, array.YIndex].X;
							array.CurrentOffset.Z = array.Z_Offset * (double)array.ZIndex + array.Offset[array.XIndex, array.YIndex].Z;
						}
						else
						{
							// Reversed columns mirror y as Y_Count − YIndex in the same way.
							array.CurrentOffset.Y = array.Y_Offset.Y * (double)(array.Y_Count - array.YIndex) + array.X_Offset.Y * (double)array.XIndex + array.Offset[array.XIndex, array.Y_Count - array.YIndex].Y;
							array.CurrentOffset.X = array.X_Offset.X * (double)array.XIndex + array.Y_Offset.X * (double)(array.Y_Count - array.YIndex) + array.Offset[array.XIndex, array.Y_Count - array.YIndex].X;
							array.CurrentOffset.Z = array.Z_Offset * (double)array.ZIndex + array.Offset[array.XIndex, array.Y_Count - array.YIndex].Z;
						}
						break;
					}
				}
				// Needed because array is a copy: without this the indices, FirstDelayDone and
				// CurrentOffset would be lost.
				master.DJArray[index] = array;
			}
		}

		public partial struct DJ_ArrayFollow
		{
			public int Num;

			public int FollowNum;

			public int FirstDelay;

			public int Delay;

			internal int StartIndex;

			internal int EndIndex;

			internal bool FirstDelayDone;

			/// <summary>
			/// Reads Num, FollowNum, FirstDelay and Delay by child name after Init and ignores
			/// other names; a node with another name or no children returns false and leaves the
			/// struct unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == FieldName.DJ_ArrayFollow && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						string name = node.Name;
						if (name == KCK.Num)
						{
							Num = (int)node.Value;
						}
						else if (name == KCK.FollowNum)
						{
							FollowNum = (int)node.Value;
						}
						else if (name == KCK.FirstDelay)
						{
							FirstDelay = (int)node.Value;
						}
						else if (name == KCK.Delay)
						{
							Delay = (int)node.Value;
						}
					}
					// The caption uses command message 13, where DJ_Array uses 12.
					Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104474), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[13] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), Num);
					return true;
				}
				return false;
			}
		}
	}
}
