/*
 * Turns a dispensing start command and a dispensing end command into robot motion lines and
 * program text. DJ_Start.Execute offsets its stored point and maps it through the camera position
 * to a work position. It approaches that position, optionally emits a valve command, descends, and
 * switches height tracking on. DJ_End loads and saves its lift parameters through a tree node. Its
 * Execute resets the tracking and valve state, then for Dis files emits optional backtrack moves
 * along the last path object followed by a one- or two-stage Z lift. Both commands work through
 * shared state on the owner: CurrentPoint, DJINIT, LastObject and ProgramLines.
 */
using KT_Viewer;
using kApiNet;
using Garretor.DXFParser;
using Garretor.QuintinVision;
using Garretor.Repository;
using Garretor.VisionCore;
using netDxf;
using netDxf.Entities;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Dispensing.Main;
using static PLC.Dispensing.Main.Trajectory;
using IxroNix.Control.Message;
using IxroNix.Control.ToolJig;
using IxroNix.Data.DataAccess;
using IxroNix.DispensingEx.Control.MessageBus;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		public partial struct DJ_Start
		{
			/// <summary>
			/// Emits two Conti_Line moves: an approach to a point derived from the work position,
			/// then the move onto the work position itself. The work position is the stored X/Y/Z
			/// plus the owner offsets, mapped through CCD_Pos by Calculate.OperationPos. Program
			/// text is written only for Dis files, but the motion calls run for every file type.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void Execute(DispensingKuka owner, FileType fileType, int index)
			{
				if (fileType == FileType.Dis)
				{
					// Opening text line for this command; the matching closing line is added at
					// the end of the method.
					owner.ProgramLines.Add(string.Format(StringTable.Get(68768), index));
				}

				XYZPosition pos = default;
				XYZPosition workPos = default;
				// A default LastObject has Type 0, which DJ_End.Execute treats as no object, so it
				// skips backtracking.
				owner.LastObject = default;
				pos.X = X + owner.GetOffsetX();
				pos.Y = Y + owner.GetOffsetY();
				pos.Z = Z + owner.GetOffsetZ();
				// The result comes back through workPos by ref; a default XYPosition is passed as
				// the last argument.
				Calculate.OperationPos(pos, owner.CCD_Pos, ref workPos,
					default(XYPosition));
				owner.CurrentPoint.Type = DJ_Type.起始点;
				owner.CurrentPoint.A = A;
				owner.CurrentPoint.B = B;
				owner.CurrentPoint.C = C;
				// The approach move runs at MoveSpeed; the second move is switched to AxixZSpeed
				// below.
				owner.CurrentPoint.Vel = owner.DJINIT.MoveSpeed;
				PLC.Dispensing.Main.Trajectory.XYZABC xyzabc;
				// With a positive StartDistance, the approach point is the work position shifted
				// by -StartDistance through AxisZ_ArriveTo. Otherwise it keeps the current Z and
				// takes only the work XY, so the first move travels at the present height.
				if (StartDistance > 0.0)
				{
					xyzabc = new PLC.Dispensing.Main.Trajectory.XYZABC(workPos.X, workPos.Y,
						workPos.Z,
						A, B, C);
					xyzabc = PLC.Dispensing.Main.Trajectory.AxisZ_ArriveTo(xyzabc, -StartDistance);
				}
				else
				{
					xyzabc = new PLC.Dispensing.Main.Trajectory.XYZABC(workPos.X, workPos.Y,
						owner.CurrentPoint.Position.Z, A, B, C);
				}

				owner.CurrentPoint.Position.X = xyzabc.X;
				owner.CurrentPoint.Position.Y = xyzabc.Y;
				owner.CurrentPoint.Position.Z = xyzabc.Z;
				// Approach move with zero delay; CurrentPoint is then overwritten with the work
				// position for the second move, which carries Delay.
				owner.Conti_Line(index, owner.CurrentPoint, 0, fileType);
				owner.CurrentPoint.Position.X = workPos.X;
				owner.CurrentPoint.Position.Y = workPos.Y;
				owner.CurrentPoint.Position.Z = workPos.Z;
				owner.CurrentPoint.Vel = owner.DJINIT.AxixZSpeed;
				// Valve output needs at least one valve, ValveEN set, and a Dis file; otherwise
				// only the two moves are emitted.
				if (owner.Valve.Count > 0 && owner.ValveEN && fileType == FileType.Dis)
				{
					owner.DJINIT.ValveParam.Num = Num;
					owner.DJINIT.ValveParam.Dist = Dist;
					owner.DJINIT.ValveParam.Delay = ValveDelay;
					// AQA is stored as false when Value is not positive, but the branch below
					// tests the struct's own AQA field, so Index and BaseValue are still set in
					// that case.
					owner.DJINIT.ValveParam.AQA = AQA && Value > 0.0;
					owner.DJINIT.ValveParam.AQA_MaxDiff = AQA_MaxDiff;
					owner.DJINIT.ValveParam.Value = Value;
					if (AQA)
					{
						owner.DJINIT.ValveParam.Index = index;
						owner.DJINIT.ValveParam.BaseValue = Value;
						// Index is passed by ref, so TryGetPathSpeed can move it. When it fails,
						// Value stays unscaled. Example: path speed 20, LineSpeed 10 and Value 0.5
						// give 20 / 10 * 0.5 = 1.0.
						if (TryGetPathSpeed(owner, ref owner.DJINIT.ValveParam.Index,
							    out var speed))
						{
							owner.DJINIT.ValveParam.Value =
								speed / owner.DJINIT.LineSpeed * Value;
						}
					}

					// A local copy is taken because GetGtcHeight advances the index by ref;
					// owner.GtcIndex itself is left unchanged.
					var gtcIndex = owner.GtcIndex;
					owner.Output_ValveF(owner.DJINIT.ValveParam,
						GetGtcHeight(owner,
							ref gtcIndex), fileType);
					// ValveParam lives on the shared DJINIT, so Dist and Delay are cleared after
					// this output and do not carry over into the next use of it.
					owner.DJINIT.ValveParam.Dist = 0.0;
					owner.DJINIT.ValveParam.Delay = 0;
				}

				owner.Conti_Line(index, owner.CurrentPoint, Delay, fileType);
				// Tracking is on when any GTC objects exist or when generating a GTC file, and the
				// tracked distance restarts from zero for this path.
				owner.DJINIT.HeightTracking = owner.GTC_Obj.Count > 0 || fileType == FileType.GTC;
				owner.DJINIT.TrackedDistance = 0.0;
				if (fileType == FileType.Dis)
				{
					owner.ProgramLines.Add(StringTable.Get(25782));
				}
			}

			/// <summary>
			/// Returns the GTC reading at index, rounded to 2 decimals, if it lies within
			/// ±DJINIT.Range, with both bounds accepted. Out-of-range readings are skipped by
			/// recursing on the next index. The method returns 0.0 once the index reaches
			/// GTC_Height.Count. Example: with Range 1.5 and readings 2.0, then 0.8, it returns 0.8
			/// and leaves index on the second reading. Recursion depth grows by one for each
			/// consecutive rejected reading.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private readonly double GetGtcHeight(DispensingKuka owner, ref int index)
			{
				double num = Math.Round(owner.GTC_Data(index), 2);
				if (num > owner.DJINIT.Range || num < 0.0 - owner.DJINIT.Range)
				{
					index++;
					if (index < owner.GTC_Height.Count)
					{
						return GetGtcHeight(owner, ref index);
					}

					return 0.0;
				}

				return num;
			}
		}

		public partial struct DJ_End
		{
			/// <summary>
			///   Z轴抬升距离 单位为 mm。命令读取自 工艺数据 ，在 吐胶结束 时生效。 详见：<seealso cref="P:IxroNix.Data.BaseStructure.DJ_EndAction.LiftDistance" />
			/// </summary>
			public double LiftDistance;

			/// <summary>
			///  恒速速度 mm/s
			/// </summary>
			public double Slow;

			/// <summary>
			///  恒速距离 mm
			/// </summary>
			public double Slow_L;

			/// <summary>
			///  抬升延时 ms
			/// </summary>
			public int Up_Delay;

			/// <summary>
			/// Loads the parameters only from a node with the expected name and at least one child.
			/// Otherwise it returns false and leaves the fields untouched. Init runs first, so any
			/// child that is absent keeps its default, and children with other names are ignored.
			/// The casts unbox child.Value directly, so a value boxed as a different numeric type
			/// throws InvalidCastException. On success the node's display text is rebuilt from
			/// LiftDistance.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == StringTable.Get(11236) && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode child in Node.Nodes)
					{
						string name = child.Name;
						if (name == StringTable.Get(62974))
						{
							LiftDistance = (double)child.Value;
						}
						else if (name == StringTable.Get(7928))
						{
							Slow = (double)child.Value;
						}
						else if (name == StringTable.Get(62850))
						{
							Slow_L = (double)child.Value;
						}
						else if (name == StringTable.Get(62924))
						{
							Up_Delay = (int)child.Value;
						}
					}

					Node.Text = string.Format(StringTable.Get(68806),
						StringTable.Get(63286) + CmdMessages.String[4] + StringTable.Get(12704),
						LiftDistance);
					return true;
				}

				return false;
			}

			/// <summary>
			/// Builds the node that ToObj reads back, using the same node name and the same four
			/// child names. The display text shows LiftDistance rounded to 2 decimals, while the
			/// child nodes carry the unrounded field values.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode()
			{
				return new TreeListNode(StringTable.Get(11236),
					string.Format(StringTable.Get(68834), StringTable.Get(63286) + CmdMessages.String[4] + StringTable.Get(12704),
						Math.Round(LiftDistance, 2)), MyTreeListView.OperationType.None)
				{
					ImageIndex = 4,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode(StringTable.Get(62974), new Message(StringTable.Get(64868), StringTable.Get(62974),
							StringTable.Get(64880), StringTable.Get(64894), StringTable.Get(64910)).String, LiftDistance, 2,
							1000.0, 0.0, StringTable.Get(3438)),
						new TreeListNode(StringTable.Get(7928), new Message(StringTable.Get(64532), StringTable.Get(7928),
							StringTable.Get(64544), StringTable.Get(64564), StringTable.Get(64588)).String, Slow, 2, 100.0,
							0.01, StringTable.Get(63390)),
						new TreeListNode(StringTable.Get(62850), new Message(StringTable.Get(64624), StringTable.Get(64636),
							StringTable.Get(64666), StringTable.Get(64686), StringTable.Get(64710)).String, Slow_L, 2, 50.0, 0.0,
							StringTable.Get(3438)),
						new TreeListNode(StringTable.Get(62924), new Message(StringTable.Get(64418), StringTable.Get(64430),
							StringTable.Get(64450), StringTable.Get(64472), StringTable.Get(64492)).String, Up_Delay, 0,
							100000.0, 0.0, StringTable.Get(58666))
					}
				};
			}

			/// <summary>
			/// Defaults used by ToObj before reading children. Slow_L of 0 makes Execute use the
			/// single-stage lift.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				LiftDistance = 100.0;
				Slow = 10.0;
				Slow_L = 0.0;
				Up_Delay = 0;
			}

			/// <summary>
			/// Clears height tracking, the tracked distance and the valve parameters for every file
			/// type. All motion and text output happens only for Dis files.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Execute(DispensingKuka owner, FileType fileType, int index)
			{
				owner.DJINIT.HeightTracking = false;
				owner.DJINIT.TrackedDistance = 0.0;
				owner.DJINIT.ValveParam.Init();
				if (fileType == FileType.Dis)
				{
					owner.ProgramLines.Add(string.Format(StringTable.Get(68852), index));
					owner.CurrentPoint.Type = DJ_Type.结束点;
					// The end sequence starts from StartDot's XYZ, while A/B/C stay as
					// CurrentPoint last held them.
					owner.CurrentPoint.Position.X = owner.StartDot.Position.X;
					owner.CurrentPoint.Position.Y = owner.StartDot.Position.Y;
					owner.CurrentPoint.Position.Z = owner.StartDot.Position.Z;
					owner.CurrentPoint.MoveSelect = owner.MoveOffset.Num;
					// The lift delay is buffered before any backtrack or lift move is emitted.
					owner.BufDelay(Up_Delay, fileType);
					List<PLC.Dispensing.Main.Trajectory.XYZABC> pathPoints = new List<XYZABC>();
					List<PLC.Dispensing.Main.Trajectory.XYZABC> trackPoints = new List<XYZABC>();
					List<PLC.Dispensing.Main.Trajectory.XYZABC> list = new List<XYZABC>();
					// Backtracking needs a non-zero BacktrackType and a last object that is set
					// and is neither a Dot nor an ArcCen.
					if (owner.DJINIT.BacktrackType != 0 &&
					    owner.LastObject.Type != 0 &&
					    owner.LastObject.Type != EndObj_Type.Dot &&
					    owner.LastObject.Type != EndObj_Type.ArcCen)
					{
						// Copies the last object's points into XYZABC form so that
						// GetThePointByDistance can walk them.
						for (int i = 0; i < owner.LastObject.Points.Count; i++)
						{
							pathPoints.Add(new PLC.Dispensing.Main.Trajectory.XYZABC(
								owner.LastObject.Points[i].Position.X,
								owner.LastObject.Points[i].Position.Y,
								owner.LastObject.Points[i].Position.Z,
								owner.LastObject.Points[i].A, owner.LastObject.Points[i].B,
								owner.LastObject.Points[i].C));
						}

						// For None and Forward with a positive FwdHeight, a forward track
						// (FwdLength, FwdHeight) is output at FwdSpeed first. A back track is then
						// computed from a short list that starts at the path end raised or lowered
						// to the forward end's Z, and output at BackSpeed. Without FwdHeight, the
						// back track is taken straight from the path.
						switch (owner.DJINIT.BacktrackType)
						{
							case BacktrackType.None:
							case BacktrackType.Forward:
							{
								switch (owner.LastObject.Type)
								{
									case EndObj_Type.Line:
									{
										if (owner.DJINIT.FwdHeight > 0.0)
										{
											GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
												owner.DJINIT.FwdHeight, out trackPoints,
												BacktrackType.Forward);
											OutputBacktrack(index, owner, fileType, trackPoints,
												owner.DJINIT.FwdSpeed);
											PLC.Dispensing.Main.Trajectory.XYZABC fwdEnd = trackPoints[trackPoints.Count - 1];
											PLC.Dispensing.Main.Trajectory.XYZABC pathEnd = pathPoints[pathPoints.Count - 1];
											pathEnd.Z = fwdEnd.Z;
											list.Add(pathEnd);
											list.Add(fwdEnd);
											GetThePointByDistance(list, owner.DJINIT.BackLength,
												owner.DJINIT.BackHeight, out trackPoints,
												owner.DJINIT.BacktrackType);
										}
										else
										{
											GetThePointByDistance(pathPoints, owner.DJINIT.BackLength,
												owner.DJINIT.BackHeight, out trackPoints,
												owner.DJINIT.BacktrackType);
										}

										OutputBacktrack(index, owner, fileType, trackPoints,
											owner.DJINIT.BackSpeed);
										break;
									}
									case EndObj_Type.Arc:
									{
										if (owner.DJINIT.FwdHeight > 0.0)
										{
											GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
												owner.DJINIT.FwdHeight, out trackPoints,
												BacktrackType.Forward);
											OutputBacktrack(index, owner, fileType, trackPoints,
												owner.DJINIT.FwdSpeed);
											PLC.Dispensing.Main.Trajectory.XYZABC fwdEnd = trackPoints[trackPoints.Count - 1];
											// The arc variant keeps the last two forward points,
											// levelled to the final Z, so trackPoints must hold at
											// least two points here.
											PLC.Dispensing.Main.Trajectory.XYZABC fwdPrev = trackPoints[trackPoints.Count - 2];
											fwdPrev.Z = fwdEnd.Z;
											PLC.Dispensing.Main.Trajectory.XYZABC pathEnd = pathPoints[pathPoints.Count - 1];
											pathEnd.Z = fwdEnd.Z;
											list.Add(pathEnd);
											list.Add(fwdPrev);
											list.Add(fwdEnd);
											GetThePointByDistance(list, owner.DJINIT.BackLength,
												owner.DJINIT.BackHeight, out trackPoints,
												owner.DJINIT.BacktrackType);
										}
										else
										{
											GetThePointByDistance(pathPoints, owner.DJINIT.BackLength,
												owner.DJINIT.BackHeight, out trackPoints,
												owner.DJINIT.BacktrackType);
										}

										OutputBacktrack(index, owner, fileType, trackPoints,
											owner.DJINIT.BackSpeed);
										break;
									}
									case EndObj_Type.Curve:
									{
										// Curves with 0 or 1 point compute no track, so the
										// trackPoints list created above reaches OutputBacktrack
										// at the end of this case still empty. Two points follow
										// the Line handling, three follow the Arc handling, and
										// more use every forward point.
										switch (owner.LastObject.Points.Count)
										{
											case 0:
											case 1:
												break;
											case 2:
											{
												if (owner.DJINIT.FwdHeight > 0.0)
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.FwdLength, owner.DJINIT.FwdHeight,
														out trackPoints,
														BacktrackType.Forward);
													OutputBacktrack(index, owner, fileType,
														trackPoints,
														owner.DJINIT.FwdSpeed);
													PLC.Dispensing.Main.Trajectory.XYZABC fwdEnd =
														trackPoints[trackPoints.Count - 1];
													PLC.Dispensing.Main.Trajectory.XYZABC pathEnd =
														pathPoints[pathPoints.Count - 1];
													pathEnd.Z = fwdEnd.Z;
													list.Add(pathEnd);
													list.Add(fwdEnd);
													GetThePointByDistance(list, owner.DJINIT.BackLength,
														owner.DJINIT.BackHeight, out trackPoints,
														owner.DJINIT.BacktrackType);
												}
												else
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.BackLength, owner.DJINIT.BackHeight,
														out trackPoints,
														owner.DJINIT.BacktrackType);
												}

												break;
											}
											case 3:
											{
												if (owner.DJINIT.FwdHeight > 0.0)
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.FwdLength, owner.DJINIT.FwdHeight,
														out trackPoints,
														BacktrackType.Forward);
													OutputBacktrack(index, owner, fileType,
														trackPoints,
														owner.DJINIT.FwdSpeed);
													PLC.Dispensing.Main.Trajectory.XYZABC fwdEnd =
														trackPoints[trackPoints.Count - 1];
													PLC.Dispensing.Main.Trajectory.XYZABC fwdPrev =
														trackPoints[trackPoints.Count - 2];
													fwdPrev.Z = fwdEnd.Z;
													PLC.Dispensing.Main.Trajectory.XYZABC pathEnd =
														pathPoints[pathPoints.Count - 1];
													pathEnd.Z = fwdEnd.Z;
													list.Add(pathEnd);
													list.Add(fwdPrev);
													list.Add(fwdEnd);
													GetThePointByDistance(list, owner.DJINIT.BackLength,
														owner.DJINIT.BackHeight, out trackPoints,
														owner.DJINIT.BacktrackType);
												}
												else
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.BackLength, owner.DJINIT.BackHeight,
														out trackPoints,
														owner.DJINIT.BacktrackType);
												}

												break;
											}
											default:
											{
												if (owner.DJINIT.FwdHeight > 0.0)
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.FwdLength, owner.DJINIT.FwdHeight,
														out trackPoints,
														BacktrackType.Forward);
													OutputBacktrack(index, owner, fileType,
														trackPoints,
														owner.DJINIT.FwdSpeed);
													PLC.Dispensing.Main.Trajectory.XYZABC fwdEnd =
														trackPoints[trackPoints.Count - 1];
													PLC.Dispensing.Main.Trajectory.XYZABC pathEnd =
														pathPoints[pathPoints.Count - 1];
													pathEnd.Z = fwdEnd.Z;
													list.Add(pathEnd);
													// Every forward point is set to the final forward Z,
													// so the back track is computed along a level copy
													// of the forward track.
													for (int j = 0; j < trackPoints.Count; j++)
													{
														PLC.Dispensing.Main.Trajectory.XYZABC point =
															trackPoints[j];
														point.Z = fwdEnd.Z;
														list.Add(point);
													}

													GetThePointByDistance(list, owner.DJINIT.BackLength,
														owner.DJINIT.BackHeight, out trackPoints,
														owner.DJINIT.BacktrackType);
												}
												else
												{
													GetThePointByDistance(pathPoints,
														owner.DJINIT.BackLength, owner.DJINIT.BackHeight,
														out trackPoints,
														owner.DJINIT.BacktrackType);
												}

												break;
											}
										}

										OutputBacktrack(index, owner, fileType, trackPoints,
											owner.DJINIT.BackSpeed);
										break;
									}
								}

								break;
							}
							// Backward and Both make a single GetThePointByDistance call with the
							// forward length and height and the configured type. The result is
							// output at FwdSpeed; BackLength, BackHeight and BackSpeed are not
							// used here.
							case BacktrackType.Backward:
							case BacktrackType.Both:
							{
								switch (owner.LastObject.Type)
								{
									case EndObj_Type.Line:
									{
										GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
											owner.DJINIT.FwdHeight, out trackPoints,
											owner.DJINIT.BacktrackType);
										break;
									}
									case EndObj_Type.Arc:
									{
										GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
											owner.DJINIT.FwdHeight, out trackPoints,
											owner.DJINIT.BacktrackType);
										break;
									}
									case EndObj_Type.Curve:
									{
										switch (owner.LastObject.Points.Count)
										{
											case 0:
											case 1:
												break;
											case 2:
											{
												GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
													owner.DJINIT.FwdHeight, out trackPoints,
													owner.DJINIT.BacktrackType);
												break;
											}
											case 3:
											{
												GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
													owner.DJINIT.FwdHeight, out trackPoints,
													owner.DJINIT.BacktrackType);
												break;
											}
											default:
											{
												GetThePointByDistance(pathPoints, owner.DJINIT.FwdLength,
													owner.DJINIT.FwdHeight, out trackPoints,
													owner.DJINIT.BacktrackType);
												break;
											}
										}

										break;
									}
								}

								OutputBacktrack(index, owner, fileType, trackPoints,
									owner.DJINIT.FwdSpeed);
								break;
							}
						}
					}

					// Two-stage lift: first Slow_L at speed Slow, then the remainder at
					// AxixZSpeed. Example: LiftDistance 100 and Slow_L 10 give offsets of -10 and
					// then -100 + 10 = -90, 100 in total.
					if (Slow_L > 0.0)
					{
						PLC.Dispensing.Main.Trajectory.XYZABC lifted = AxisZ_ArriveTo(
							new PLC.Dispensing.Main.Trajectory.XYZABC(owner.CurrentPoint.Position.X,
								owner.CurrentPoint.Position.Y, owner.CurrentPoint.Position.Z,
								owner.CurrentPoint.A, owner.CurrentPoint.B, owner.CurrentPoint.C),
							0.0 - Slow_L);
						owner.CurrentPoint.Type = DJ_Type.结束点;
						owner.CurrentPoint.Position.X = lifted.X;
						owner.CurrentPoint.Position.Y = lifted.Y;
						owner.CurrentPoint.Position.Z = lifted.Z;
						owner.CurrentPoint.Vel = Slow;
						owner.Conti_Line(index, owner.CurrentPoint, 0, fileType);
						lifted = AxisZ_ArriveTo(
							new PLC.Dispensing.Main.Trajectory.XYZABC(owner.CurrentPoint.Position.X,
								owner.CurrentPoint.Position.Y, owner.CurrentPoint.Position.Z,
								owner.CurrentPoint.A, owner.CurrentPoint.B, owner.CurrentPoint.C),
							0.0 - LiftDistance + Slow_L);
						owner.CurrentPoint.Position.X = lifted.X;
						owner.CurrentPoint.Position.Y = lifted.Y;
						owner.CurrentPoint.Position.Z = lifted.Z;
						owner.CurrentPoint.Vel = owner.DJINIT.AxixZSpeed;
						owner.Conti_Line(index, owner.CurrentPoint, 0, fileType);
					}
					else
					{
						// Single lift of the full LiftDistance at AxixZSpeed.
						PLC.Dispensing.Main.Trajectory.XYZABC lifted = AxisZ_ArriveTo(
							new PLC.Dispensing.Main.Trajectory.XYZABC(owner.CurrentPoint.Position.X,
								owner.CurrentPoint.Position.Y, owner.CurrentPoint.Position.Z,
								owner.CurrentPoint.A, owner.CurrentPoint.B, owner.CurrentPoint.C),
							0.0 - LiftDistance);
						owner.CurrentPoint.Position.X = lifted.X;
						owner.CurrentPoint.Position.Y = lifted.Y;
						owner.CurrentPoint.Position.Z = lifted.Z;
						owner.CurrentPoint.Vel = owner.DJINIT.AxixZSpeed;
						owner.Conti_Line(index, owner.CurrentPoint, 0, fileType);
					}

					// Closing text line, matching the opening line added at the start of this
					// branch.
					owner.ProgramLines.Add(StringTable.Get(25782));
				}
			}
		}
	}
}
