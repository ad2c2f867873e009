/*
 * Runs the flow-control commands of a dispensing program: array following and array loop ends,
 * jumps, pauses and subroutine bodies. Most of the command structs also convert to and from
 * TreeListNode trees: ToObj reads fields back from a node whose Name matches the command's key,
 * and ToNode builds such a node. The internal Execute methods take the current row index a, most
 * of them by ref, and jump by setting it, mostly to a target row minus one. DJ_ArrayFollow and
 * DJ_ArrayEnd share a grid cursor (X, Y and Z indices plus CurrOffset) kept in Dispensing.DJArray,
 * and DJ_Sub and DJ_SubEnd share Dispensing.SubID.
 */
using Garretor.Motion.TrajectoryPlannings;
using Garretor.Repository;
using IxroNix.Data;
using IxroNix.DispensingEx;
using System;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
		public partial struct DJ_ArrayFollow
		{
			/// <summary>
			/// Makes the array numbered Num take the point layout of the array numbered FollowNum,
			/// moves Num's cursor forward to the next enabled point, and either computes that
			/// point's CurrOffset or, if no enabled point remains, jumps past the array.
			/// </summary>
			internal void Execute(ref int a, Dispensing b)
			{
				b.CurrIndex = a;
				int followNum = FollowNum;
				int arrayNum = Num;
				// List.Find returns the first array whose Num matches, so only the first of any
				// duplicate numbers is read or updated.
				DJ_Array dJ_Array = b.DJArray.Find((DJ_Array x) => x.Num == followNum);
				DJ_Array dJ_Array2 = b.DJArray.Find((DJ_Array x) => x.Num == arrayNum);
				// The index is kept so the edited copy can be stored back at the end of the
				// method.
				int num = b.DJArray.IndexOf(dJ_Array2);
				// Clone gives the follower its own array instances, so replacing an element in one
				// array does not change the other.
				dJ_Array2.Enables = (bool[,])dJ_Array.Enables.Clone();
				dJ_Array2.Offset = (TrajectoryPlanning.XYZ[,])dJ_Array.Offset.Clone();
				// Counts are last indices, not sizes: indices run from 0 to X_Count inclusive, so
				// Enables and Offset must be at least (X_Count+1) by (Y_Count+1).
				dJ_Array2.X_Count = dJ_Array.X_Count;
				dJ_Array2.Y_Count = dJ_Array.Y_Count;
				dJ_Array2.Z_Count = dJ_Array.Z_Count;
				dJ_Array2.A = dJ_Array.A;
				dJ_Array2.B = dJ_Array.B;
				dJ_Array2.C = dJ_Array.C;
				dJ_Array2.Z_Offset = dJ_Array.Z_Offset;
				dJ_Array2.IsBowShape = dJ_Array.IsBowShape;
				dJ_Array2.VisionInt = dJ_Array.VisionInt;
				dJ_Array2.AltimetryInt = dJ_Array.AltimetryInt;
				dJ_Array2.VisionCalInt = dJ_Array.VisionCalInt;
				dJ_Array2.AltimetryCalInt = dJ_Array.AltimetryCalInt;
				// Only the grid fields above are copied. Mode, X_Offset, Y_Offset, the indices,
				// the delays and StartRow/EndRow stay the follower's own.
				switch (dJ_Array2.Mode)
				{
				case ArrayMode.XY_Sort:
				{
					while (true)
					{
						int num4;
						// In bow shape, odd rows run right to left, so the column is mirrored.
						// With X_Count 4, X_Index 1 on row 1 checks column 3.
						if (dJ_Array2.Y_Index % 2 != 0 && dJ_Array2.IsBowShape)
						{
							num4 = dJ_Array2.X_Count - dJ_Array2.X_Index;
						}
						else
						{
							num4 = dJ_Array2.X_Index;
						}
						int currY = dJ_Array2.Y_Index;
						if (!dJ_Array2.Enables[num4, currY])
						{
							// A disabled point moves on along the row, wrapping to the next row
							// past X_Count; running off the last row leaves Y_Index above Y_Count,
							// which the end check below reads as done.
							dJ_Array2.X_Index++;
							if (dJ_Array2.X_Index <= dJ_Array2.X_Count)
							{
								continue;
							}
							dJ_Array2.X_Index = 0;
							dJ_Array2.Y_Index++;
							if (dJ_Array2.Y_Index <= dJ_Array2.Y_Count)
							{
								continue;
							}
						}
						else
						{
							// The first enabled point uses FirstDelay and every later one uses
							// Delay; IsFirst is not cleared here.
							if (!dJ_Array2.IsFirst)
							{
								// The delay is buffered with the current row index cast to uint.
								b.BufDelay(dJ_Array2.FirstDelay, (uint)a);
								dJ_Array2.IsFirst = true;
							}
							else
							{
								b.BufDelay(dJ_Array2.Delay, (uint)a);
							}
						}
						break;
					}
					break;
				}
				case ArrayMode.YX_Sort:
				{
					while (true)
					{
						// YX order walks down a column first, so X is fixed and only Y is mirrored
						// on bow-shape odd columns. With Y_Count 3, Y_Index 1 on column 1 checks
						// row 2.
						int num2 = dJ_Array2.X_Index;
						int num3;
						if (!(dJ_Array2.X_Index % 2 == 0 || !dJ_Array2.IsBowShape))
						{
							num3 = dJ_Array2.Y_Count - dJ_Array2.Y_Index;
						}
						else
						{
							num3 = dJ_Array2.Y_Index;
						}
						// A disabled point steps down the column and wraps to the next column past
						// Y_Count. Running off the last column leaves X_Index above X_Count.
						if (!dJ_Array2.Enables[num2, num3])
						{
							dJ_Array2.Y_Index++;
							if (dJ_Array2.Y_Index <= dJ_Array2.Y_Count)
							{
								continue;
							}
							dJ_Array2.Y_Index = 0;
							dJ_Array2.X_Index++;
							if (dJ_Array2.X_Index <= dJ_Array2.X_Count)
							{
								continue;
							}
						}
						else
						{
							// The delay rule matches XY order: FirstDelay once while IsFirst is
							// false, Delay afterwards.
							if (!dJ_Array2.IsFirst)
							{
								b.BufDelay(dJ_Array2.FirstDelay, (uint)a);
								dJ_Array2.IsFirst = true;
							}
							else
							{
								b.BufDelay(dJ_Array2.Delay, (uint)a);
							}
						}
						break;
					}
					break;
				}
				}
				// Past the grid, CurrOffset returns to the origin and execution jumps to EndRow, skipping
				// the array's body.
				if (dJ_Array2.X_Index > dJ_Array2.X_Count || dJ_Array2.Y_Index > dJ_Array2.Y_Count)
				{
					dJ_Array2.CurrOffset.X = 0.0;
					dJ_Array2.CurrOffset.Y = 0.0;
					// Jumps use target minus one, the same convention as the other jumps in this
					// file. X_Index and Y_Index are left past their counts, and DJ_ArrayEnd's
					// out-of-grid branch resets them.
					a = dJ_Array2.EndRow - 1;
				}
				else
				{
					// The mirrored index chosen here must match the one used in the skip loop
					// above, or the offset would belong to a different cell from the one whose
					// Enables flag was checked.
					switch (dJ_Array2.Mode)
					{
					case ArrayMode.XY_Sort:
						if (dJ_Array2.Y_Index % 2 == 0 || !dJ_Array2.IsBowShape)
						{
							// CurrOffset is a skewed grid: each column step adds X_Offset and each row
							// step adds Y_Offset, both as vectors, plus the followed array's correction
							// for the cell. With X_Offset (2,0.1), Y_Offset (0,3), X_Index 2, Y_Index 1
							// and no correction, CurrOffset is (4, 3.2).
							dJ_Array2.CurrOffset.X = dJ_Array2.X_Offset.X * (double)dJ_Array2.X_Index + dJ_Array2.Y_Offset.X * (double)dJ_Array2.Y_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].X;
							dJ_Array2.CurrOffset.Y = dJ_Array2.Y_Offset.Y * (double)dJ_Array2.Y_Index + dJ_Array2.X_Offset.Y * (double)dJ_Array2.X_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].Y;
							dJ_Array2.CurrOffset.Z = dJ_Array2.Z_Offset * (double)dJ_Array2.Z_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].Z;
						}
						else
						{
							// On odd bow rows the column is X_Count - X_Index. With X_Count 4 and
							// X_Index 1, column 3 supplies both the X_Offset multiple and the
							// Offset correction.
							dJ_Array2.CurrOffset.X = dJ_Array2.X_Offset.X * (double)(dJ_Array2.X_Count - dJ_Array2.X_Index) + dJ_Array2.Y_Offset.X * (double)dJ_Array2.Y_Index + dJ_Array2.Offset[dJ_Array2.X_Count - dJ_Array2.X_Index, dJ_Array2.Y_Index].X;
							dJ_Array2.CurrOffset.Y = dJ_Array2.Y_Offset.Y * (double)dJ_Array2.Y_Index + dJ_Array2.X_Offset.Y * (double)(dJ_Array2.X_Count - dJ_Array2.X_Index) + dJ_Array2.Offset[dJ_Array2.X_Count - dJ_Array2.X_Index, dJ_Array2.Y_Index].Y;
							dJ_Array2.CurrOffset.Z = dJ_Array2.Z_Offset * (double)dJ_Array2.Z_Index + dJ_Array2.Offset[dJ_Array2.X_Count - dJ_Array2.X_Index, dJ_Array2.Y_Index].Z;
						}
						break;
					case ArrayMode.YX_Sort:
						// This is the same skewed-grid formula as XY order; only the mirrored axis
						// changes, here Y on odd columns.
						if (dJ_Array2.X_Index % 2 == 0 || !dJ_Array2.IsBowShape)
						{
							dJ_Array2.CurrOffset.Y = dJ_Array2.Y_Offset.Y * (double)dJ_Array2.Y_Index + dJ_Array2.X_Offset.Y * (double)dJ_Array2.X_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].Y;
							dJ_Array2.CurrOffset.X = dJ_Array2.X_Offset.X * (double)dJ_Array2.X_Index + dJ_Array2.Y_Offset.X * (double)dJ_Array2.Y_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].X;
							dJ_Array2.CurrOffset.Z = dJ_Array2.Z_Offset * (double)dJ_Array2.Z_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Index].Z;
						}
						else
						{
							// With Y_Count 3 and Y_Index 1 on an odd column, row 2 is used for the
							// Y_Offset multiple and the Offset correction.
							dJ_Array2.CurrOffset.Y = dJ_Array2.Y_Offset.Y * (double)(dJ_Array2.Y_Count - dJ_Array2.Y_Index) + dJ_Array2.X_Offset.Y * (double)dJ_Array2.X_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Count - dJ_Array2.Y_Index].Y;
							dJ_Array2.CurrOffset.X = dJ_Array2.X_Offset.X * (double)dJ_Array2.X_Index + dJ_Array2.Y_Offset.X * (double)(dJ_Array2.Y_Count - dJ_Array2.Y_Index) + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Count - dJ_Array2.Y_Index].X;
							dJ_Array2.CurrOffset.Z = dJ_Array2.Z_Offset * (double)dJ_Array2.Z_Index + dJ_Array2.Offset[dJ_Array2.X_Index, dJ_Array2.Y_Count - dJ_Array2.Y_Index].Z;
						}
						break;
					}
				}
				// Writing back at the saved index is what keeps the copied layout, the moved
				// cursor and the new CurrOffset for the next command.
				b.DJArray[num] = dJ_Array2;
			}
		}

		public struct DJ_ArrayEnd
		{
			/// <summary>
			/// This is matched against DJ_Array.Num to find the array whose loop this command
			/// closes.
			/// </summary>
			public int Num;

			/// <summary>
			/// ToObj and Init leave this field unchanged; it is only copied, never computed, in
			/// this code.
			/// </summary>
			internal int EndRow;

			public bool ToObj(TreeListNode Node)
			{
				// On a name mismatch the method returns false and leaves every field unchanged. On
				// a match, Init runs first, so a missing child leaves Num at 0.
				if (Node.Name == App.PexiJkYfUT(47390))
				{
					Init();
					foreach (TreeListNode Node2 in Node.Nodes)
					{
						if (Node2.Name == App.PexiJkYfUT(5440))
						{
							Num = (int)Node2.Value;
						}
					}
					// The label uses the same format and message pieces as ToNode, so a parsed
					// node shows the same text as a freshly built one.
					Node.Text = string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[25] + App.PexiJkYfUT(31800), DisLanguage.NumMessage.String + App.PexiJkYfUT(104498), Num);
					return true;
				}
				return false;
			}

			public TreeListNode ToNode()
			{
				TreeListNode treeListNode = new TreeListNode(App.PexiJkYfUT(47390), string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[25] + App.PexiJkYfUT(31800), DisLanguage.NumMessage.String + App.PexiJkYfUT(104498), Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 25,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				treeListNode.Nodes.Add(new TreeListNode(App.PexiJkYfUT(5440), DisLanguage.NumMessage.String, Num, 0, 99.0, 0.0));
				return treeListNode;
			}

			public void Init()
			{
				Num = 0;
			}

			/// <summary>
			/// Loop end of an array. It advances the cursor with Z innermost, then X then Y in XY
			/// order (Y then X in YX order). Setting a to StartRow - 1 repeats the body, since the
			/// caller presumably increments a after each command. When the whole grid is done, the
			/// cursor and CurrOffset reset and execution falls through.
			/// </summary>
			internal void Execute(ref int a, Dispensing b)
			{
				b.CurrIndex = a;
				int arrayNum = Num;
				// Only Num is used for lookup; EndRow plays no part in this method.
				DJ_Array dJ_Array = b.DJArray.Find((DJ_Array x) => x.Num == arrayNum);
				int num = b.DJArray.IndexOf(dJ_Array);
				// This is the normal case: the cursor is on a grid point, and the indices advance
				// like an odometer.
				if (dJ_Array.X_Index <= dJ_Array.X_Count && dJ_Array.Y_Index <= dJ_Array.Y_Count)
				{
					switch (dJ_Array.Mode)
					{
					case ArrayMode.XY_Sort:
						// Z is innermost. With X_Count 1, Y_Count 1 and Z_Count 1, the body
						// repeats 8 times: (x,y,z) goes (0,0,0), (0,0,1), (1,0,0), (1,0,1) and so
						// on to (1,1,1), then everything resets.
						if (dJ_Array.Z_Index < dJ_Array.Z_Count)
						{
							dJ_Array.Z_Index++;
							a = dJ_Array.StartRow - 1;
						}
						else
						{
							// Z is reset before X advances, so every cell starts again at layer 0.
							dJ_Array.Z_Index = 0;
							if (dJ_Array.X_Index < dJ_Array.X_Count)
							{
								dJ_Array.X_Index++;
								a = dJ_Array.StartRow - 1;
							}
							else
							{
								dJ_Array.X_Index = 0;
								if (dJ_Array.Y_Index < dJ_Array.Y_Count)
								{
									dJ_Array.Y_Index++;
									a = dJ_Array.StartRow - 1;
								}
								else
								{
									// With the whole grid done, a is left unchanged, so execution
									// continues past this command instead of repeating the body.
									dJ_Array.Y_Index = 0;
									dJ_Array.CurrOffset.X = 0.0;
									dJ_Array.CurrOffset.Y = 0.0;
									dJ_Array.CurrOffset.Z = 0.0;
								}
							}
						}
						break;
					case ArrayMode.YX_Sort:
						if (dJ_Array.Z_Index < dJ_Array.Z_Count)
						{
							dJ_Array.Z_Index++;
							a = dJ_Array.StartRow - 1;
						}
						else
						{
							// In YX order Y is the middle digit and X the outer one.
							dJ_Array.Z_Index = 0;
							if (dJ_Array.Y_Index < dJ_Array.Y_Count)
							{
								dJ_Array.Y_Index++;
								a = dJ_Array.StartRow - 1;
							}
							else
							{
								dJ_Array.Y_Index = 0;
								if (dJ_Array.X_Index < dJ_Array.X_Count)
								{
									dJ_Array.X_Index++;
									a = dJ_Array.StartRow - 1;
								}
								else
								{
									dJ_Array.X_Index = 0;
									dJ_Array.CurrOffset.X = 0.0;
									dJ_Array.CurrOffset.Y = 0.0;
									dJ_Array.CurrOffset.Z = 0.0;
								}
							}
						}
						break;
					}
				}
				else
				{
					// A cursor left beyond the grid, as DJ_ArrayFollow leaves it when no enabled
					// point remains, is handled here. X and Y restart at 0 and Z acts as the outer
					// loop: the body repeats for the next layer until Z_Index reaches Z_Count.
					dJ_Array.X_Index = 0;
					dJ_Array.Y_Index = 0;
					if (dJ_Array.Z_Index >= dJ_Array.Z_Count)
					{
						dJ_Array.Z_Index = 0;
						dJ_Array.CurrOffset.X = 0.0;
						dJ_Array.CurrOffset.Y = 0.0;
						dJ_Array.CurrOffset.Z = 0.0;
					}
					else
					{
						dJ_Array.Z_Index++;
						a = dJ_Array.StartRow - 1;
					}
				}
				// Without this store the index changes would be lost, since the edits were made on
				// the local dJ_Array.
				b.DJArray[num] = dJ_Array;
			}
		}

		public struct DJ_Goto
		{
			/// <summary>
			/// This is the target row; Execute sets a to Goto - 1, the convention used by the other
			/// jumps here.
			/// </summary>
			public int Goto;

			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == App.PexiJkYfUT(9512))
				{
					Init();
					foreach (TreeListNode Node2 in Node.Nodes)
					{
						// The child node uses the same key as the command node itself.
						if (Node2.Name == App.PexiJkYfUT(9512))
						{
							Goto = (int)Node2.Value;
						}
					}
					Node.Text = string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[26] + App.PexiJkYfUT(31800), DisLanguage.ToMessage.String, Goto);
					return true;
				}
				return false;
			}

			public TreeListNode ToNode()
			{
				TreeListNode treeListNode = new TreeListNode(App.PexiJkYfUT(9512), string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[26] + App.PexiJkYfUT(31800), DisLanguage.ToMessage.String, Goto), MyTreeListView.OperationType.None)
				{
					ImageIndex = 26,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				treeListNode.Nodes.Add(new TreeListNode(App.PexiJkYfUT(9512), DisLanguage.GotoMessage.String, Goto, 0, 999.0, 0.0));
				return treeListNode;
			}

			public void Init()
			{
				Goto = 0;
			}

			internal void Execute(ref int a)
			{
				// A Goto of 0, the Init value, or any negative value leaves a unchanged, so
				// execution continues normally.
				if (Goto > 0)
				{
					a = Goto - 1;
				}
			}
		}

		public struct DJ_Pause
		{
			/// <summary>
			/// The flag is stored as the node's own Value; the pause node has no children.
			/// </summary>
			public bool EN;

			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == App.PexiJkYfUT(81450))
				{
					TreeListNode treeListNode = Node;
					// Unboxing a null Value to bool would throw, so an unset node is first given
					// false and reads as disabled.
					if (treeListNode.Value == null)
					{
						treeListNode.Value = false;
					}
					EN = (bool)Node.Value;
					Node.Text = string.Format(App.PexiJkYfUT(103956), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[27] + App.PexiJkYfUT(31800), EN);
					return true;
				}
				return false;
			}

			public TreeListNode ToNode()
			{
				// Unlike the other nodes here, IsNotData is not set, and EN is passed as the node
				// value.
				return new TreeListNode(App.PexiJkYfUT(81450), string.Format(App.PexiJkYfUT(103956), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[27] + App.PexiJkYfUT(31800), EN), EN)
				{
					ImageIndex = 27,
					IsCommand = true,
					IsMove = true
				};
			}

			public void Init()
			{
				EN = false;
			}

			internal unsafe bool Execute(int a, Dispensing b)
			{
				b.CurrIndex = a;
				if (EN)
				{
					// The wait ends as soon as either CheckBufferOK succeeds or the group's Busy
					// bit clears, with a 1 ms sleep between polls.
					while (!b.CheckBufferOK() && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[(int)b.GroupIndex].Busy)
					{
						System.Threading.Thread.Sleep(1);
					}
					// The caller-visible behaviour is the same in both cultures; only the message
					// text key differs. Both texts include GroupIndex.
					if (IxroNix.Control.Main.Language.IsDefaultCulture)
					{
						// MessageBox.Show is modal, so the calling thread stays here until the
						// dialog is dismissed, which is what pauses the program.
						System.Windows.Forms.MessageBox.Show(App.PexiJkYfUT(106598) + b.GroupIndex.ToString() + App.PexiJkYfUT(106608), App.PexiJkYfUT(106598) + b.GroupIndex.ToString());
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(App.PexiJkYfUT(106598) + b.GroupIndex.ToString() + App.PexiJkYfUT(106620), App.PexiJkYfUT(106598) + b.GroupIndex.ToString());
					}
					// Both paths return true, so the result never tells a pause from a skipped
					// one.
					return true;
				}
				return true;
			}
		}

		public struct DJ_Sub
		{
			public int Num;

			/// <summary>
			/// ToObj and Init set only Num, so StartRow and EndRow keep whatever values they had.
			/// </summary>
			internal int StartRow;

			internal int EndRow;

			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == App.PexiJkYfUT(81488))
				{
					Init();
					foreach (TreeListNode Node2 in Node.Nodes)
					{
						if (Node2.Name == App.PexiJkYfUT(5440))
						{
							Num = (int)Node2.Value;
						}
					}
					Node.Text = string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[28] + App.PexiJkYfUT(31800), DisLanguage.NumMessage.String + App.PexiJkYfUT(104498), Num);
					return true;
				}
				return false;
			}

			public TreeListNode ToNode()
			{
				TreeListNode treeListNode = new TreeListNode(App.PexiJkYfUT(81488), string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[28] + App.PexiJkYfUT(31800), DisLanguage.NumMessage.String + App.PexiJkYfUT(104498), Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 28,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				treeListNode.Nodes.Add(new TreeListNode(App.PexiJkYfUT(5440), DisLanguage.NumMessage.String, Num, 0, 99.0, 0.0));
				return treeListNode;
			}

			public void Init()
			{
				Num = 0;
			}

			/// <summary>
			/// Reaching a subroutine body in normal flow, with no active call (SubID below 0),
			/// skips to EndRow so the body runs only when called.
			/// </summary>
			internal void Execute(ref int a, Dispensing b)
			{
				b.CurrIndex = a;
				if (b.SubID < 0)
				{
					// The same minus-one convention applies here. A SubID of exactly 0 counts as
					// an active call and does not skip.
					a = EndRow - 1;
				}
			}

			/// <summary>
			/// This copies all three fields, including the two that ToObj never sets.
			/// </summary>
			internal DJ_Sub(DJ_Sub source)
			{
				Num = source.Num;
				StartRow = source.StartRow;
				EndRow = source.EndRow;
			}
		}

		public struct DJ_SubEnd
		{
			internal int EndRow;

			public bool ToObj(TreeListNode Node)
			{
				// The node carries no data; only a name match is checked, and EndRow is left
				// unchanged.
				if (Node.Name == App.PexiJkYfUT(81566))
				{
					return true;
				}
				return false;
			}

			public TreeListNode ToNode()
			{
				return new TreeListNode(App.PexiJkYfUT(81566), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[29] + App.PexiJkYfUT(31800), MyTreeListView.OperationType.None)
				{
					ImageIndex = 29,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
			}

			internal void Execute(ref int a, Dispensing b)
			{
				b.CurrIndex = a;
				// The return happens only for a positive SubID; -1 (no call) and 0 fall through.
				// The shared CurrOffset on Dispensing is zeroed, not an array's CurrOffset.
				if (b.SubID > 0)
				{
					b.CurrOffset.X = 0.0;
					b.CurrOffset.Y = 0.0;
					b.CurrOffset.Z = 0.0;
					// Unlike the other jumps here, a takes SubID as is rather than minus one.
					// Setting SubID to -1 marks the call finished for DJ_Sub's test.
					a = b.SubID;
					b.SubID = -1;
				}
			}
		}

		public partial struct DJ_CallSub
		{
			public int Num;

			public double X_Offset;

			public double Y_Offset;

			public double Z_Offset;

			public double X_AddOffset;

			public double Y_AddOffset;

			public double Z_AddOffset;

			/// <summary>
			/// ToObj does not set ID; after Init it keeps its previous value.
			/// </summary>
			internal int ID;

			public bool ToObj(TreeListNode Node)
			{
				// A matching node with no children is rejected, so a call with no stored values
				// returns false instead of loading defaults.
				if (Node.Name == App.PexiJkYfUT(63556) && Node.Nodes.Count > 0)
				{
					Init();
					// Children with unrecognised names are ignored. Each value is unboxed with a
					// direct cast, so it must already be an int or double of the exact type.
					foreach (TreeListNode Node2 in Node.Nodes)
					{
						string text = Node2.Name;
						if (text == App.PexiJkYfUT(5440))
						{
							Num = (int)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(106636))
						{
							X_Offset = (double)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(106656))
						{
							Y_Offset = (double)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(104454))
						{
							Z_Offset = (double)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(106676))
						{
							X_AddOffset = (double)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(106702))
						{
							Y_AddOffset = (double)Node2.Value;
						}
						else if (text == App.PexiJkYfUT(106728))
						{
							Z_AddOffset = (double)Node2.Value;
						}
					}
					// Only Num appears in the label; the six offsets are kept on the child nodes
					// alone.
					Node.Text = string.Format(App.PexiJkYfUT(104474), App.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[30] + App.PexiJkYfUT(31800), DisLanguage.NumMessage.String + App.PexiJkYfUT(104498), Num);
					return true;
				}
				return false;
			}
		}
	}
}
