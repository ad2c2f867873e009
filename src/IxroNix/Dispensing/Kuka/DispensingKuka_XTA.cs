/*
 * Implements several dispensing program commands as structs nested in DispensingKuka. The structs
 * build their editor tree entries with ToNode and reset their fields with Init, and DJ_ArrayEnd,
 * DJ_DotParameter and DJ_BackParameter also read their values back from a TreeListNode with ToObj.
 * DJ_ArrayFollow and DJ_ArrayEnd both work on entries of kuka.DJArray found by Num. The follow
 * command copies a source array's grid layout into a follower, moves to the follower's next
 * enabled cell, buffers a delay there and sets CurrentOffset. The end command advances the array's
 * Z, X and Y indices and rewinds the line counter to repeat the block. DJ_DotParameter.Run pushes
 * dot settings into kuka.DJINIT.
 */
using IxroNix.DispensingEx;
using Garretor.DXFParser;
using System;
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Control;
using Net3dBool;
using MathNet.Numerics;
using HelixToolkit;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DispensingKuka
	{		

		#region 阵列点胶		
		public partial struct DJ_ArrayFollow
		{
			/// <summary>
			/// Builds the editor node whose children carry Num, FollowNum, FirstDelay and Delay;
			/// the header text repeats Num so several follow commands can be told apart in the
			/// tree.
			/// </summary>
			public readonly TreeListNode ToNode()
			{
				return new TreeListNode(FieldName.DJ_ArrayFollow, string.Format("{0}-{1}{2}", "(" + CmdMessages.String[13] + ")", DisLanguage.NumMessage.String, Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 13,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode(KCK.Num,DisLanguage.NumMessage.String,  Num, 0, 99, 0, ""),
						new TreeListNode(KCK.FollowNum,DisLanguage.FollowNumMessage.String, FollowNum, 0, 99, 0, ""),
						new TreeListNode(KCK.FirstDelay,DisLanguage.FirstDelayMessage.String, FirstDelay, 0, 1000000.0, 0, "us"),
						new TreeListNode(KCK.Delay,DisLanguage.DelayMessage.String, Delay, 0, 1000000.0, 0, "us"),
                    }
				};
			}

			public void Init()
			{
				this.Num = 0;
				this.FollowNum = 0;
				this.FirstDelay = 0;
				this.Delay = 0;
			}
			/// <summary>
			/// Finds the source array by Num and the follower by FollowNum, gives the follower the
			/// source's grid layout, then scans the follower from its current XIndex and YIndex for
			/// the next enabled cell. On a hit it buffers a delay and sets CurrentOffset for that
			/// cell; when the grid runs out it zeroes the X and Y offsets and moves line to the
			/// follower's EndIndex.
			/// </summary>
			internal readonly void Run(ref int line, DispensingKuka kuka, FileType Index)
			{
				int num = Num;
				int followNum = FollowNum;
				DJ_Array djar = kuka.DJArray.Find(a => a.Num == num);
				DJ_Array djar1 = kuka.DJArray.Find(a=>a.Num == followNum);
				// i is kept so the updated follower can be written back into the list at the end.
				int i = kuka.DJArray.IndexOf(djar1);
				// Both arrays are cloned, so the follower gets its own array objects. Mode,
				// X_Offset, Y_Offset, the indices, the delays, StartIndex and EndIndex are not
				// copied and stay the follower's own.
				djar1.Enables = (bool[,])djar.Enables.Clone();
				djar1.Offset = (Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ[,])djar.Offset.Clone();
				djar1.X_Count = djar.X_Count;
				djar1.Y_Count = djar.Y_Count;
				djar1.Z_Count = djar.Z_Count;
				djar1.A = djar.A;
				djar1.B = djar.B;
				djar1.C = djar.C;
				djar1.Z_Offset = djar.Z_Offset;
				djar1.IsBowShape = djar.IsBowShape;

				// The current cell is tested before any move, so an enabled current cell is used
				// without advancing.
				switch (djar1.Mode)
				{
					case ArrayMode.XY_Sort:
						while (true)
						{
							int DJ_X;
							// In bow shape, odd rows are walked from the far end: with X_Count 3,
							// row 1 and XIndex 0, column 3 is tested. Indices run from 0 to
							// X_Count and 0 to Y_Count inclusive, so Enables needs at least
							// X_Count+1 by Y_Count+1 cells.
							if (djar1.YIndex % 2 == 0 || !djar1.IsBowShape)
							{
								DJ_X = djar1.XIndex;
							}
							else
							{
								DJ_X = djar1.X_Count - djar1.XIndex;
							}
							int DJ_Y = djar1.YIndex;
							// Only enabled cells produce a delay. The first enabled cell uses
							// FirstDelay once, and FirstDelayDone switches every later cell to Delay.
							if (djar1.Enables[DJ_X, DJ_Y])
							{
								if (!djar1.FirstDelayDone)
								{
									// The delays come from the follower entry, not from this
									// command's own FirstDelay and Delay fields.
									kuka.BufDelay(djar1.FirstDelay, Index);
									djar1.FirstDelayDone = true;
									break;
								}
								kuka.BufDelay(djar1.Delay, Index);
								break;
							}
							else
							{
								// A disabled cell moves XIndex on; past X_Count it wraps to column
								// 0 of the next row, and past Y_Count the scan stops with YIndex
								// out of range, which the check after the switch picks up.
								djar1.XIndex++;
								if (djar1.XIndex > djar1.X_Count)
								{
									djar1.XIndex = 0;
									djar1.YIndex++;
									if (djar1.YIndex > djar1.Y_Count)
									{
										break;
									}
								}
							}
						}
						break;
					// Same scan with the axes swapped: Y moves fastest and, in bow shape, odd
					// columns are walked from Y_Count down to 0.
					case ArrayMode.YX_Sort:
						while (true)
						{
							int DJ_X = djar1.XIndex;
							int DJ_Y;
							if (djar1.XIndex % 2 == 0 || !djar1.IsBowShape)
							{
								DJ_Y = djar1.YIndex;
							}
							else
							{
								DJ_Y = djar1.Y_Count - djar1.YIndex;
							}
							if (djar1.Enables[DJ_X, DJ_Y])
							{
								if (!djar1.FirstDelayDone)
								{
									kuka.BufDelay(djar1.FirstDelay, Index);
									djar1.FirstDelayDone = true;
									break;
								}
								kuka.BufDelay(djar1.Delay, Index);
								break;
							}
							else
							{
								djar1.YIndex++;
								if (djar1.YIndex > djar1.Y_Count)
								{
									djar1.YIndex = 0;
									djar1.XIndex++;
									if (djar1.XIndex > djar1.X_Count)
									{
										break;
									}
								}
							}
						}
						break;
				}
				// Out-of-range indices mean no enabled cell was left. CurrentOffset.Z keeps its
				// old value here.
				if (djar1.XIndex > djar1.X_Count || djar1.YIndex > djar1.Y_Count)
				{
					djar1.CurrentOffset.X = 0.0;
					djar1.CurrentOffset.Y = 0.0;
					line = djar1.EndIndex;
				}
				else
				{
					switch (djar1.Mode)
					{
						case ArrayMode.XY_Sort:
							if (djar1.YIndex % 2 == 0 || !djar1.IsBowShape)
							{
								// X_Offset is the step per column and Y_Offset the step per row,
								// each with X and Y parts, so a skewed grid works too. Example:
								// X_Offset (10, 0), Y_Offset (0, 5), XIndex 2, YIndex 1 gives
								// CurrentOffset (20, 5).
								djar1.CurrentOffset.X = djar1.X_Offset.X * djar1.XIndex + djar1.Y_Offset.X * djar1.YIndex;
								djar1.CurrentOffset.Y = djar1.Y_Offset.Y * djar1.YIndex + djar1.X_Offset.Y * djar1.XIndex;
							}
							else
							{
								// Odd bow rows use the mirrored column X_Count - XIndex, the same
								// cell the scan tested.
								djar1.CurrentOffset.X = djar1.X_Offset.X * (djar1.X_Count - djar1.XIndex) + djar1.Y_Offset.X * djar1.YIndex;
								djar1.CurrentOffset.Y = djar1.Y_Offset.Y * djar1.YIndex + djar1.X_Offset.Y * (djar1.X_Count - djar1.XIndex);
							}
							// Z is the layer index times Z_Offset, which was just copied from the
							// source array.
							djar1.CurrentOffset.Z = djar1.Z_Offset * djar1.ZIndex;
							break;
						case ArrayMode.YX_Sort:
							if (djar1.XIndex % 2 == 0 || !djar1.IsBowShape)
							{
								djar1.CurrentOffset.Y = djar1.Y_Offset.Y * djar1.YIndex + djar1.X_Offset.Y * djar1.XIndex;
								djar1.CurrentOffset.X = djar1.X_Offset.X * djar1.XIndex + djar1.Y_Offset.X * djar1.YIndex;
							}
							else
							{
								// Odd bow columns use the mirrored row Y_Count - YIndex, matching
								// the YX scan.
								djar1.CurrentOffset.Y = djar1.Y_Offset.Y * (djar1.Y_Count - djar1.YIndex) + djar1.X_Offset.Y * djar1.XIndex;
								djar1.CurrentOffset.X = djar1.X_Offset.X * djar1.XIndex + djar1.Y_Offset.X * (djar1.Y_Count - djar1.YIndex);
							}
							djar1.CurrentOffset.Z = djar1.Z_Offset * djar1.ZIndex;
							break;
					}
				}
				// Writing back at i makes the changes to the follower visible to later commands
				// that look it up.
				kuka.DJArray[i] = djar1;
			}
		}
		#endregion
		#region 阵列点胶		
		/// <summary>
		/// Closes an array block: each run advances the array's position and, while positions
		/// remain, rewinds the program line so the block runs again.
		/// </summary>
		public struct DJ_ArrayEnd
		{
			public int Num;
			internal int Index;
			/// <summary>
			/// Accepts only DJ_ArrayEnd nodes. Init resets Num first, so a node without a Num child
			/// gives Num 0, and the node text is rebuilt to show the number read. child.Value must
			/// hold a boxed int, since unboxing to int fails for any other type.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == FieldName.DJ_ArrayEnd)
				{
					Init();
					foreach (TreeListNode child in Node.Nodes)
					{
						if (child.Name == KCK.Num)
						{
							this.Num = (int)child.Value;
						}
					}
					Node.Text = string.Format("{0}-{1}{2}", "(" + CmdMessages.String[14] + ")", DisLanguage.NumMessage.String, Num);
					return true;
				}
				return false;
			}
			public readonly TreeListNode ToNode()
			{
				return new TreeListNode(FieldName.DJ_ArrayEnd, string.Format("{0}-{1}{2}", "(" + CmdMessages.String[14] + ")", DisLanguage.NumMessage.String, Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 14,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = {							
						new TreeListNode(KCK.Num, DisLanguage.NumMessage.String, Num, 0, 99, 0, "") }
				};
			}
			public void Init()
			{
				this.Num = 0;
			}
			/// <summary>
			/// num is the program line counter: it is set to StartIndex - 1 whenever another pass
			/// is needed, and left unchanged once all positions are done so execution goes on past
			/// the block.
			/// </summary>
			internal readonly void Run(ref int num, DispensingKuka kuka)
			{
				int arrayNum = Num;
				DJ_Array djar = kuka.DJArray.Find(a => a.Num == arrayNum);
				int i = kuka.DJArray.IndexOf(djar);
				// Inside the grid the indices advance like an odometer with Z fastest; XY_Sort
				// goes Z, then X, then Y. Example: X_Count 1, Y_Count 1, Z_Count 0 gives passes at
				// (0,0), (1,0), (0,1), (1,1), after which all indices and offsets return to 0.
				if (djar.XIndex <= djar.X_Count && djar.YIndex <= djar.Y_Count)
				{
					switch (djar.Mode)
					{
						// Modes other than the two sort orders leave the indices and num
						// unchanged.
						default:
							break;
						case ArrayMode.XY_Sort:
							if (djar.ZIndex >= djar.Z_Count)
							{
								djar.ZIndex = 0;
								if (djar.XIndex >= djar.X_Count)
								{
									djar.XIndex = 0;
									if (djar.YIndex >= djar.Y_Count)
									{
										djar.YIndex = 0;
										djar.CurrentOffset.X = 0.0;
										djar.CurrentOffset.Y = 0.0;
										djar.CurrentOffset.Z = 0.0;
									}
									else
									{
										djar.YIndex++;
										num = djar.StartIndex - 1;
									}
								}
								else
								{
									djar.XIndex++;
									num = djar.StartIndex - 1;
								}
							}
							else
							{
								djar.ZIndex++;
								num = djar.StartIndex - 1;
							}
							break;
						// YX_Sort differs only in order: Z, then Y, then X.
						case ArrayMode.YX_Sort:
							if (djar.ZIndex >= djar.Z_Count)
							{
								djar.ZIndex = 0;
								if (djar.YIndex >= djar.Y_Count)
								{
									djar.YIndex = 0;
									if (djar.XIndex >= djar.X_Count)
									{
										djar.XIndex = 0;
										djar.CurrentOffset.X = 0.0;
										djar.CurrentOffset.Y = 0.0;
										djar.CurrentOffset.Z = 0.0;
									}
									else
									{
										djar.XIndex++;
										num = djar.StartIndex - 1;
									}
								}
								else
								{
									djar.YIndex++;
									num = djar.StartIndex - 1;
								}
							}
							else
							{
								djar.ZIndex++;
								num = djar.StartIndex - 1;
							}
							break;
					}
				}
				else
				{
					// Indices already past the grid, as DJ_ArrayFollow leaves them when no enabled
					// cell remains: X and Y restart at 0 and only Z decides whether another pass
					// runs.
					djar.XIndex = 0;
					djar.YIndex = 0;
					if (djar.ZIndex >= djar.Z_Count)
					{
						djar.ZIndex = 0;
						djar.CurrentOffset.X = 0.0;
						djar.CurrentOffset.Y = 0.0;
						djar.CurrentOffset.Z = 0.0;
					}
					else
					{
						djar.ZIndex++;
						num = djar.StartIndex - 1;
					}
				}
				// Stores the updated entry back so the next DJ_ArrayFollow or DJ_ArrayEnd run sees
				// the new indices.
				kuka.DJArray[i] = djar;
			}

		}
        #endregion
        #region DJ点胶  
        /// <summary>
        /// Dot-dispensing settings; the editor node shows the times in us, Slow in %, and Slow_L,
        /// StartDistance and LiftDistance in mm.
        /// </summary>
        public struct DJ_DotParameter
        {
			public int OnTime;
			public int OffTime;
			public int DotCount;
			public int ON_Delay;
			public int Up_Delay;
			public double Slow;
            public double Slow_L;
            public double StartDistance;
			public double LiftDistance;
			/// <summary>
			/// Accepts only DJ_DotParameter nodes that have children. Init runs first, so a missing
			/// child keeps its default, and children with other names are ignored. Each Value must
			/// be boxed as the exact type cast to: int for the timing and count fields, double for
			/// the rest.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == FieldName.DJ_DotParameter && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode child in Node.Nodes)
					{
						switch(child.Name)
						{
							case KCK.OnTime:
								this.OnTime = (int)child.Value;
								break;
							case KCK.OffTime:
								this.OffTime = (int)child.Value;
								break;
							case KCK.DotCount:
								this.DotCount = (int)child.Value;
								break;
							case KCK.ON_Delay:
								this.ON_Delay = (int)child.Value;
								break;
							case KCK.Up_Delay:
								this.Up_Delay = (int)child.Value;
								break;
							case KCK.Slow:
								this.Slow = (double)child.Value;
								break;
							case KCK.Slow_L:
								this.Slow_L = (double)child.Value;
								break;
							case KCK.StartDistance:
								this.StartDistance = (double)child.Value;
								break;
							case KCK.LiftDistance:
								this.LiftDistance = (double)child.Value;
								break;
						}
					}
					return true;
				}
				return false;
			}
			public readonly TreeListNode ToNode()
			{
				return new TreeListNode(FieldName.DJ_DotParameter, "(" + CmdMessages.String[15] + ")", MyTreeListView.OperationType.None)
				{
					ImageIndex = 15,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = {
						new TreeListNode(KCK.OnTime, DisLanguage.OnTimeMessage.String, OnTime, 0, 100000, 0, "us"),
						new TreeListNode(KCK.OffTime, DisLanguage.OffTimeMessage.String, OffTime, 0, 100000, 0, "us"),
						new TreeListNode(KCK.DotCount, DisLanguage.DotCountMessage.String, DotCount, 0, 1000, 1, "个"),
						new TreeListNode(KCK.ON_Delay, DisLanguage.ON_DelayMessage.String, ON_Delay, 0, 100000, 0, "us"),
						new TreeListNode(KCK.Up_Delay, DisLanguage.Up_DelayMessage.String, Up_Delay, 0, 100000, 0, "us"),
						new TreeListNode(KCK.Slow, DisLanguage.SlowMessage.String, Slow, 2, 100, 0.01, "%"),
						new TreeListNode(KCK.Slow_L, DisLanguage.Slow_LMessage.String, Slow_L, 2, 100, 0, "mm"),
						new TreeListNode(KCK.StartDistance, DisLanguage.StartDistanceMessage.String, StartDistance, 2, 1000, 0, "mm"),
						new TreeListNode(KCK.LiftDistance, DisLanguage.LiftDistanceMessage.String, LiftDistance, 2, 1000, 0, "mm")
					}
				};
			}
			/// <summary>
			/// These defaults differ from a zeroed struct: one dot, 100 us on time, 50 us ON_Delay,
			/// Slow 10 and both distances 100.
			/// </summary>
			public void Init()
			{
				OnTime = 100;
				OffTime = 0;
				DotCount = 1;
				ON_Delay = 50;
				Up_Delay = 0;
				Slow = 10;
				Slow_L = 0;
				StartDistance = 100;
				LiftDistance = 100;
			}
			/// <summary>
			/// Overwrites all nine dot settings in kuka.DJINIT with this command's values; nothing
			/// else on kuka changes.
			/// </summary>
			internal readonly void Run(DispensingKuka kuka)
			{
				kuka.DJINIT.OnTime = OnTime;
				kuka.DJINIT.OffTime = OffTime;
				kuka.DJINIT.DotCount = DotCount;
				kuka.DJINIT.ON_Delay = ON_Delay;
				kuka.DJINIT.Up_Delay = Up_Delay;
				kuka.DJINIT.Slow = Slow;
				kuka.DJINIT.Slow_L = Slow_L;
				kuka.DJINIT.StartDistance = StartDistance;
				kuka.DJINIT.LiftDistance = LiftDistance;
			}
		}
		#endregion
		#region dj回退
		public partial struct DJ_BackParameter
		{
			public double FwdLength;
			public double FwdHeight;
			public double FwdSpeed;
			public double BackLength;
			public double BackHeight;
			public double BackSpeed;
			public IxroNix.Dispensing.Main.Trajectory.BacktrackType BacktrackType;
			/// <summary>
			/// Follows the same pattern as DJ_DotParameter.ToObj: defaults from Init, children with
			/// unknown names ignored, and false for a node of another kind or one without children.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == FieldName.DJ_BackParameter && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode child in Node.Nodes)
					{
						switch(child.Name)
						{
							case KCK.FwdLength:
								this.FwdLength = (double)child.Value;
								break;
							case KCK.FwdHeight:
								this.FwdHeight = (double)child.Value;
								break;
							case KCK.FwdSpeed:
								this.FwdSpeed = (double)child.Value;
								break;
							case KCK.BackLength:
								this.BackLength = (double)child.Value;
								break;
							case KCK.BackHeight:
								this.BackHeight = (double)child.Value;
								break;
							case KCK.BackSpeed:
								this.BackSpeed = (double)child.Value;
								break;
							case KCK.BacktrackType:
								this.BacktrackType = (IxroNix.Dispensing.Main.Trajectory.BacktrackType)child.Value;
								break;
						}
					}
					return true;
				}
				return false;
			}
			public readonly TreeListNode ToNode()
			{
				return new TreeListNode(FieldName.DJ_BackParameter, "(" + CmdMessages.String[16] + ")", MyTreeListView.OperationType.None)
				{
					ImageIndex = 16,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = {
						new TreeListNode(KCK.FwdLength, DisLanguage.FwdLengthMessage.String, FwdLength, 2, 100, 0,"mm"),
						new TreeListNode(KCK.FwdHeight, DisLanguage.FwdHeightMessage.String, FwdHeight, 2, 10, -10,"mm"),
						new TreeListNode(KCK.FwdSpeed, DisLanguage.FwdSpeedMessage.String, FwdSpeed, 2, 500, 0.1, "%"),
						new TreeListNode(KCK.BackLength, DisLanguage.BackLengthMessage.String, BackLength, 2, 100, 0,"mm"),
						new TreeListNode(KCK.BackHeight, DisLanguage.BackHeightMessage.String, BackHeight, 2, 10, -10,"mm"),
						new TreeListNode(KCK.BackSpeed, DisLanguage.BackSpeedMessage.String, BackSpeed, 2, 500, 0.1, "%"),
						new TreeListNode(KCK.BacktrackType, DisLanguage.BacktrackTypeMessage.String, (int)BacktrackType, BacktrackType.GetType(), IxroNix.Dispensing.Dis.Dispensing.BacktrackMessages.String)
					}
				};
			}
			/// <summary>
			/// Speeds default to 5 and lengths and heights to 0, with the Normal backtrack type.
			/// </summary>
			public void Init()
			{
				FwdLength = 0;
				FwdHeight = 0;
				FwdSpeed = 5;
				BackLength = 0;
				BackHeight = 0;
				BackSpeed = 5;
				BacktrackType = Main.Trajectory.BacktrackType.Normal;
			}
		}
		#endregion
	}
}
