/*
 * Two command structs nested in Dispensing convert between their fields and a TreeListNode that a
 * tree view shows and edits. DJ_AxisRun builds its node, resets defaults in Init, and in Execute
 * sends an absolute or relative group move for one extended axis to YKCat2.ProCon, with an
 * optional wait after it. Each YKCat2 result code goes to PLC.ErrProcess. DJ_Vision builds its
 * node in ToNode, reads child values back in ToObj, and clamps coordinates in NodePositionUpdate.
 * Dis.Mode decides which of the A, B and C children exist, so ToNode and NodePositionUpdate must
 * agree on child positions.
 */
namespace IxroNix.Dispensing.Dis {
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx {
		public partial struct DJ_AxisRun {
			/// <summary>
			/// Builds the AxisRun node with a header text that embeds AxisNum, plus one child per
			/// editable field. The child keys ("AxisNum", "Mode" and so on) are the names other
			/// code can look up.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis) {
				return new TreeListNode("AxisRun", string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104474), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[17] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), AxisNum), MyTreeListView.OperationType.None) {
					ImageIndex = 17,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = { new TreeListNode("AxisNum", DisLanguage.AxisNumMessage.String, AxisNum, 0, (double)(Dis.AxisExt.Count - 1), 0.0, ""), new TreeListNode("Mode", DisLanguage.ModeMessage.String, (int)Mode, Mode.GetType(), Dispensing.CmpareModeMessages.String), new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 100.0, 0.0, ""), new TreeListNode("Distance", DisLanguage.DistanceMessage.String, Distance, 3, 1000.0, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)), new TreeListNode("AxisMode", DisLanguage.AxisModeMessage.String, (int)(ushort)AxisMode, AxisMode.GetType(), Dispensing.GetEnumItems<Dispensing.ExtAxisMode>()), new TreeListNode("PositionDistance", DisLanguage.PositionDistanceMessage.String, PositionDistance, 3, 2000.0, -2000.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)), new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 1000.0, 0.01, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47300)), new TreeListNode("WaitStop", DisLanguage.WaitStopMessage.String, WaitStop) }
				};
			}

			/// <summary>
			/// Resets every field to its starting value: absolute mode, one line, speed 10, no
			/// wait. Callers that rebuild from a node can rely on these as the defaults for missing
			/// children.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Init() {
				AxisNum = 0;
				Mode = default(YKCat2.YKE_GROUP_COMPARE_MODE);
				LineCount = 1u;
				Distance = 0.0;
				AxisMode = Dispensing.ExtAxisMode.ABS;
				PositionDistance = 0.0;
				Speed = 10.0;
				WaitStop = false;
			}

			/// <summary>
			/// Queues a motion command for the axis picked by AxisNum into group Dis.GroupIndex. It
			/// sets Dis.CurrIndex first, even when nothing is sent. With an empty AxisExt the
			/// method does nothing else.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal readonly void Execute(int index, Dispensing dis) {
				dis.CurrIndex = index;
				if (dis.AxisExt.Count > 0) {
					YKCat2.YKE_RESULT_CODE result;
					// Only ExtAxisMode.ABS sends an absolute move. Every other AxisMode value
					// takes the relative branch, which reads PositionDistance as a distance
					// instead of a target.
					if (AxisMode == Dispensing.ExtAxisMode.ABS) {
						// The compare fields carry Mode, the shared Dispensing.CmpType, Distance
						// and LineCount. mark is the program index, so the controller can tie this
						// command back to its program step.
						YKCat2.YKS_GroupMoveAbsoluteConfig absoluteConfig = new YKCat2.YKS_GroupMoveAbsoluteConfig {
							axis_index = dis.AxisExt[AxisNum].Num,
							cmp_mode = Mode,
							cmp_src = Dispensing.CmpType,
							time_dist_rate = Distance,
							span = LineCount,
							mark = (uint)index
						};
						// Both jerk values are 30 times the axis Acc, so an Acc of 500 gives
						// jerk_acc and jerk_dec of 15000. Velocity comes from this command's
						// Speed, not from the axis.
						absoluteConfig.movabs.motion = new YKCat2.YKS_AxisProfileMotion {
							acceleration = dis.AxisExt[AxisNum].Acc,
							deceleration = dis.AxisExt[AxisNum].Dec,
							jerk_acc = dis.AxisExt[AxisNum].Acc * 30.0,
							jerk_dec = dis.AxisExt[AxisNum].Acc * 30.0,
							velocity = Speed
						};
						absoluteConfig.movabs.position = PositionDistance;
						// The returned code is kept in result and passed straight to ErrProcess,
						// so a failure is reported but does not stop the optional wait below from
						// being queued.
						result = YKCat2.ProCon.YKM_GroupMoveAbsolute(0, dis.GroupIndex, absoluteConfig);
						IxroNix.Data.PLC.ErrProcess(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105802), result, true, null);
					} else {
						// The relative config mirrors the absolute one field for field. Any change
						// to the compare or motion settings must be made in both branches.
						YKCat2.YKS_GroupMoveRelativeConfig relativeConfig = new YKCat2.YKS_GroupMoveRelativeConfig {
							axis_index = dis.AxisExt[AxisNum].Num,
							cmp_mode = Mode,
							cmp_src = Dispensing.CmpType,
							time_dist_rate = Distance,
							span = LineCount,
							mark = (uint)index
						};
						relativeConfig.movinc.motion = new YKCat2.YKS_AxisProfileMotion {
							acceleration = dis.AxisExt[AxisNum].Acc,
							deceleration = dis.AxisExt[AxisNum].Dec,
							jerk_acc = dis.AxisExt[AxisNum].Acc * 30.0,
							jerk_dec = dis.AxisExt[AxisNum].Acc * 30.0,
							velocity = Speed
						};
						relativeConfig.movinc.distance = PositionDistance;
						result = YKCat2.ProCon.YKM_GroupMoveRelative(0, dis.GroupIndex, relativeConfig);
						IxroNix.Data.PLC.ErrProcess(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105848), result, true, null);
					}
					// When WaitStop is set, a wait step follows the move on the same axis and
					// under the same mark. Its condition is IO input 0 in low-trigger mode with
					// trig_value 1.0.
					if (WaitStop) {
						YKCat2.YKS_GroupWaitAxisConfig waitConfig = default(YKCat2.YKS_GroupWaitAxisConfig);
						waitConfig.axis_index = dis.AxisExt[AxisNum].Num;
						waitConfig.item_type = YKCat2.YKE_AXIS_ITEM_TYPE.YKE_AXIS_IT_IO_IN0;
						waitConfig.trig_mode = YKCat2.YKE_TRIG_MODE.YKE_TM_LOW;
						waitConfig.trig_value = 1.0;
						waitConfig.mark = (uint)index;
						result = YKCat2.ProCon.YKM_GroupWaitAxis(0, dis.GroupIndex, waitConfig);
						IxroNix.Data.PLC.ErrProcess(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105688), result, true, null);
					}
				}
			}
		}

		public partial struct DJ_Vision {
			public double X;

			public double Y;

			public double Z;

			/// <summary>
			/// A, B and C are only read by ToObj and only shown by ToNode in the table modes that
			/// use them. In other modes they keep their Init value of zero.
			/// </summary>
			public double A;

			public double B;

			public double C;

			public double OffsetX;

			public double OffsetY;

			public int Delay;

			public int T_Num;

			public int FindCount;

			public bool IsBowShape;

			public int SavePos;

			public int SaveCount;

			public int NG_Goto;

			public bool Follow;

			/// <summary>
			/// FollowArray starts at -1, which is also the lowest value its node allows.
			/// </summary>
			public int FollowArray;

			public Dispensing.SaveMode SaveMode;

			public Dispensing.ArrayMode Mode;

			public double LineSpacing;

			internal IxroNix.Data.Main.BaseStructure.XYPosition Position;

			/// <summary>
			/// Rebuilds the struct from a vision node. It returns false and leaves the fields
			/// untouched when the node has another name or no children. Init runs first, so any
			/// child that is absent keeps its default. Each value is unboxed with a direct cast, so
			/// a child whose Value holds a different boxed type throws InvalidCastException.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis) {
				if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(63310) && Node.Nodes.Count > 0) {
					Init();
					foreach (TreeListNode current in Node.Nodes) {
						string name = current.Name;
						if (name == "X") {
							X = (double)current.Value;
						} else if (name == "Y") {
							Y = (double)current.Value;
						} else if (name == "Z") {
							Z = (double)current.Value;
						} else if (name == "A") {
							IxroNix.DispensingEx.DispensingEx.TableMode mode = Dis.Mode;
							// A is only taken in 老式二轴带二姿 or 旋转变换平面. B is only taken in 旋转变换平面. C
							// is taken in every mode ordered at or after 老式二轴, because the test
							// compares enum order.
							if (mode == IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴带二姿 || mode == IxroNix.DispensingEx.DispensingEx.TableMode.旋转变换平面) {
								A = (double)current.Value;
							}
						} else if (name == "B") {
							if (Dis.Mode == IxroNix.DispensingEx.DispensingEx.TableMode.旋转变换平面) {
								B = (double)current.Value;
							}
						} else if (name == "C") {
							if (Dis.Mode >= IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴) {
								C = (double)current.Value;
							}
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92146)) {
							OffsetX = (double)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92128)) {
							OffsetY = (double)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726)) {
							Delay = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105912)) {
							T_Num = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105926)) {
							FindCount = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105948)) {
							this.SaveMode = (Dispensing.SaveMode)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7082)) {
							SavePos = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7190)) {
							SaveCount = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105894)) {
							NG_Goto = (int)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7448)) {
							Follow = (bool)current.Value;
						} else if (name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760)) {
							// The group child holds the array settings. Follow can appear both at
							// top level and inside this group, and whichever is met later in the
							// loop wins. ToNode places the group last.
							foreach (TreeListNode child in current.Nodes) {
								string childName = child.Name;
								if (childName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(6876)) {
									IsBowShape = (bool)child.Value;
								} else if (childName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7448)) {
									Follow = (bool)child.Value;
								} else if (childName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105968)) {
									FollowArray = (int)child.Value;
								} else if (childName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5616)) {
									Mode = (Dispensing.ArrayMode)child.Value;
								} else if (childName == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105994)) {
									LineSpacing = (double)child.Value;
								}
							}
						}
					}
					// The header text is refreshed from the new values: T_Num plus X, Y and Z
					// rounded to three places, so an X of 12.34567 shows as 12.346.
					Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(106020), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[18] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), T_Num, System.Math.Round(X, 3), System.Math.Round(Y, 3), System.Math.Round(Z, 3));
					return true;
				}
				return false;
			}

			/// <summary>
			/// Builds the vision node in a fixed child order: X, Y and Z at positions 0 to 2, then
			/// the rotary children for the current table mode, then offsets, counts, save settings,
			/// Follow and the array group. NodePositionUpdate addresses children by these
			/// positions.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis) {
				TreeListNode treeListNode = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(63310), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(106020), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + Dispensing.CmdMessages.String[18] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.NumMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104498), T_Num, System.Math.Round(X, 3), System.Math.Round(Y, 3), System.Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport) {
					ImageIndex = 18,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				// The X and Y limits come from Dis.X_Max/X_Min and Dis.Y_Max/Y_Min. Z uses the
				// separate Z_MaxVision and Z_MinVision pair.
				treeListNode.Nodes.Add(new TreeListNode("X", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), X, 3, Dis.X_Max, Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(new TreeListNode("Y", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), Y, 3, Dis.Y_Max, Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(new TreeListNode("Z", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266), Z, 3, Dis.Z_MaxVision, Dis.Z_MinVision, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				// 老式二轴 adds C only, 老式二轴带二姿 adds A then C, and 旋转变换平面 adds A, B then C. Any other
				// mode adds no rotary child, so the offset children follow Z directly.
				switch (Dis.Mode) {
				case IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴:
					// C uses a fixed range of 0 to 359.999 rather than machine limits from Dis.
					treeListNode.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), C, 3, 359.999, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					break;
				case IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴带二姿:
					treeListNode.Nodes.Add(new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), A, 3, Dis.A_Max, Dis.A_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					treeListNode.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), C, 3, 359.999, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					break;
				case IxroNix.DispensingEx.DispensingEx.TableMode.旋转变换平面:
					treeListNode.Nodes.Add(new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), A, 3, Dis.A_Max, Dis.A_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					treeListNode.Nodes.Add(new TreeListNode("B", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272), B, 3, Dis.B_Max, Dis.B_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					treeListNode.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), C, 3, 359.999, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
					break;
				}
				// The X and Y offsets are limited to plus or minus 100 and keep three decimals.
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92146), DisLanguage.ShiftMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), OffsetX, 3, 100.0, -100.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92128), DisLanguage.ShiftMessage.String + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), OffsetY, 3, 100.0, -100.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105912), DisLanguage.T_NumMessage.String, T_Num, 0, 999.0, 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105926), DisLanguage.FindCountMessage.String, FindCount, 0, 1000.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726), DisLanguage.DelayMessage.String, Delay, 0, 100000.0, 0.0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036)));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105948), DisLanguage.SaveModeMessage.String, (int)this.SaveMode, this.SaveMode.GetType(), Dispensing.GetEnumItems<Dispensing.SaveMode>()));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7082), DisLanguage.SavePosMessage.String, SavePos, 0, 9999.0, 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7190), DisLanguage.SaveCountMessage.String, SaveCount, 0, 100.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105894), DisLanguage.NG_GotoMessage.String, NG_Goto, 0, 999.0, 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(7448), DisLanguage.FollowMessage.String, Follow));
				// The group node is marked IsNotData and carries its own children. ToObj reads
				// them through the same key when it meets this node.
				TreeListNode treeListNode2 = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760), Dispensing.CmdMessages.String[23], MyTreeListView.OperationType.None) {
					IsNotData = true
				};
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(6876), DisLanguage.IsBowShapeMessage.String, IsBowShape));
				// FollowArray allows -1 to 99, which matches the -1 that Init assigns.
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105968), DisLanguage.FollowArrayMessage.String, FollowArray, 0, 99.0, -1.0, ""));
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5616), DisLanguage.SortModeMessage.String, (int)Mode, Mode.GetType(), Dispensing.ArrayModeMessages.String));
				treeListNode2.Nodes.Add(new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105994), DisLanguage.LineSpacingMessage.String, LineSpacing, 3, 100.0, 0.01, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
				treeListNode.Nodes.Add(treeListNode2);
				return treeListNode;
			}

			/// <summary>
			/// Clamps X, Y, Z and the rotary values to the Minimum and Maximum of the child at each
			/// fixed position, then writes them back to the node. For example, X = 520 with a child
			/// maximum of 500 stores 500 in both the struct and the node. C is copied without
			/// clamping. It then refreshes the row when the node's TreeView is set, and the cast
			/// throws if that view is not an ObjectListView.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void NodePositionUpdate(TreeListNode Node, Dispensing Dis) {
				if (X > Node.Nodes[0].Maximum) {
					X = Node.Nodes[0].Maximum;
				} else if (X < Node.Nodes[0].Minimum) {
					X = Node.Nodes[0].Minimum;
				}
				Node.Nodes[0].Value = X;
				if (Y > Node.Nodes[1].Maximum) {
					Y = Node.Nodes[1].Maximum;
				} else if (Y < Node.Nodes[1].Minimum) {
					Y = Node.Nodes[1].Minimum;
				}
				Node.Nodes[1].Value = Y;
				if (Z > Node.Nodes[2].Maximum) {
					Z = Node.Nodes[2].Maximum;
				} else if (Z < Node.Nodes[2].Minimum) {
					Z = Node.Nodes[2].Minimum;
				}
				Node.Nodes[2].Value = Z;
				// The child positions here must match the order ToNode used for the same Dis.Mode.
				// In 旋转变换平面, A is at 3, B at 4 and C at 5. A mode change between building and
				// updating would write to the wrong children.
				switch (Dis.Mode) {
				case IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴:
					Node.Nodes[3].Value = C;
					break;
				case IxroNix.DispensingEx.DispensingEx.TableMode.老式二轴带二姿:
					if (A > Node.Nodes[3].Maximum) {
						A = Node.Nodes[3].Maximum;
					} else if (A < Node.Nodes[3].Minimum) {
						A = Node.Nodes[3].Minimum;
					}
					Node.Nodes[3].Value = A;
					Node.Nodes[4].Value = C;
					break;
				case IxroNix.DispensingEx.DispensingEx.TableMode.旋转变换平面:
					if (A > Node.Nodes[3].Maximum) {
						A = Node.Nodes[3].Maximum;
					} else if (A < Node.Nodes[3].Minimum) {
						A = Node.Nodes[3].Minimum;
					}
					Node.Nodes[3].Value = A;
					if (B > Node.Nodes[4].Maximum) {
						B = Node.Nodes[4].Maximum;
					} else if (B < Node.Nodes[4].Minimum) {
						B = Node.Nodes[4].Minimum;
					}
					Node.Nodes[4].Value = B;
					Node.Nodes[5].Value = C;
					break;
				}
				((BrightIdeasSoftware.ObjectListView)Node.TreeView)?.RefreshObject(Node);
			}

			/// <summary>
			/// Sets the defaults that ToObj starts from: a delay of 100, one find and one save
			/// (both at their node minimum of 1), FollowArray -1, SaveMode.XYC, ArrayMode.XY_Sort
			/// and a line spacing of 1.0.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void Init() {
				X = 0.0;
				Y = 0.0;
				Z = 0.0;
				A = 0.0;
				B = 0.0;
				C = 0.0;
				OffsetX = 0.0;
				OffsetY = 0.0;
				Delay = 100;
				T_Num = 0;
				FindCount = 1;
				IsBowShape = false;
				SavePos = 0;
				SaveCount = 1;
				NG_Goto = 0;
				Follow = false;
				FollowArray = -1;
				this.SaveMode = Dispensing.SaveMode.XYC;
				Mode = Dispensing.ArrayMode.XY_Sort;
				LineSpacing = 1.0;
			}
		}
	}
}
