/*
 * Runs a dispensing program, held as a list of step objects in Continue_Obj, on one controller
 * group for as long as that group's Busy bit stays set. The work is split into stages chosen by
 * the S flags. S[0] builds or checks the list and resets run state, and S[1] walks rows from
 * runState.ResumeIndex, checks each step's placement rules and calls its Execute. S[2] waits for
 * CheckBufferOK, then either ends the run or starts a camera, height, AOI or action job, and S[3]
 * to S[6] poll those jobs and hand control back to S[1] at the next row, an NG_Goto row or an
 * array's EndRow. The flags pathStarted, smoothMotion and programEndReached, two lists of pending
 * actuate and out steps, and runState carry state between stages and passes. After the loop Stop
 * is called, Y_EX and Out are cleared on valves and outputs, the flags are cleared and
 * OnDisComplete runs.
 */
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.YKM;
using IxroNix.Data.Main.Camera;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        /// <summary>
        /// Runs on the calling thread and returns only after the group's Busy bit reads false,
        /// whether it was cleared here or elsewhere. Each pass of the outer loop tests the stage
        /// flags in order S[0] to S[6], so one pass can go from setup straight through the step
        /// walk into S[2]. The method is unsafe because it reads base.CCD_Pos through a pointer
        /// when it works out a camera angle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private unsafe void RunProgram()
		{
			// dj_aoi and currentAoi both receive the AOI step picked up in S[2], but only
			// currentAoi is passed on to Work in S[5]; currentAction plays the same part for S[6].
			DJ_AOI dj_aoi = default;
			// runState.Index is the row being run and runState.ResumeIndex is the row S[1] starts
			// from the next time it is entered. runState.Vision is the last vision step taken up
			// in S[2], which S[3] and S[4] read. Owner points back at this dispenser;
			// ShowVisionResults is called on this same object in S[3].
			RunState runState = new RunState();
			runState.Owner = this;
			// Actuate and out steps with Num at or below zero are kept here while they stay in
			// force over later path segments. Each Line, Arc_Pass, Arc_Cen or Curve step takes one
			// off LineCount, a Lines step takes off its point count, and an End step empties both
			// lists.
			List<DJ_Actuate> activeActuates = new List<DJ_Actuate>();
			List<DJ_Out> activeOuts = new List<DJ_Out>();
			// Holds the Num of the subroutine opened by the latest DJ_Sub row and goes back to -1
			// at DJ_SubEnd; a DJ_CallSub with the same Num is rejected.
			int currentSub = -1;
			runState.Index = 0;
			runState.ResumeIndex = 0;
			// Set at the top of every pass from the table mode. A mode that the switch does not
			// handle leaves the value from the previous pass, which starts as false.
			bool axesInPosition = false;
			// Guards the cleanup after the loop; it is only set to true there, so that cleanup
			// runs once per call.
			bool stopped = false;
			runState.Vision = default(DJ_Vision);
			DJ_AOI currentAoi;
			currentAoi = default(DJ_AOI);
			DJ_Action currentAction;
			currentAction = default(DJ_Action);
			// A pending warning state is cleared and followed by a 100 ms wait before the start
			// handler runs.
			if (base.Warnning)
			{
				base.Warnning = false;
				Thread.Sleep(100);
			}
			// OnDisStart is raised once before the first pass, and OnDisComplete once at the very
			// end in the finally block.
			OnDisStart();
			// Clearing the group's Busy bit ends the loop once the current pass finishes. It can
			// be cleared by any stage, by the exception handler or from outside.
			while (YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
			{
				// Any exception in a pass is caught at the bottom of the loop, which stops the
				// run. This includes every placement error thrown below as ArgumentException.
				try
				{
					// axesInPosition is taken once per pass. Camera, height and AOI steps in S[2]
					// are only acted on once every axis used by the table mode reports INP. An
					// optional C axis only counts in the XY, XYC, XYZ and XYZC modes when it exists.
					TableMode mode = base.Mode;
					switch (mode)
					{
					case TableMode.XY:
					case TableMode.XYC:
						if (AxisC == null)
						{
							axesInPosition = (AxisX.INP && AxisY.INP);
						}
						else
						{
							axesInPosition = (AxisX.INP && AxisY.INP && AxisC.INP);
						}
						break;
					case TableMode.XYZ:
					case TableMode.XYZC:
						if (AxisC == null)
						{
							axesInPosition = (AxisX.INP && AxisY.INP && AxisZ.INP);
						}
						else
						{
							axesInPosition = (AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP);
						}
						break;
					// In XYZCs the C axis is always part of the check, and XYZCA adds the A axis
					// as well.
					case TableMode.XYZCs:
						axesInPosition = (AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP);
						break;
					case TableMode.XYZCA:
						axesInPosition = (AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP && AxisA.INP);
						break;
					}
					// S[0] is the setup stage. With Obj_UpdateEN set, the list is rebuilt from
					// DataRow.Nodes with one entry per node: GetObject for an enabled node and a
					// null placeholder for a disabled one, so list positions stay equal to node
					// positions. Without it the list from the previous run is reused as it is.
					if (this.S[0])
					{
						if (Obj_UpdateEN)
						{
							// An empty node list throws before Continue_Obj is cleared, so the
							// previous list stays in place.
							if (DataRow.Nodes.Count == 0)
							{
								throw new ArgumentException(StringTable.Get(47486));
							}
							Continue_Obj.Clear();
							for (int i = 0; i < DataRow.Nodes.Count; i++)
							{
								if (DataRow.Nodes[i].Enabled)
								{
									Continue_Obj.Add(GetObject(DataRow.Nodes[i], this));
								}
								else
								{
									Continue_Obj.Add(null);
								}
							}
						}
						else if (Continue_Obj.Count == 0)
						{
							// Reusing the list needs at least one entry left from an earlier
							// build.
							throw new ArgumentException(StringTable.Get(81714));
						}
						// Every axis in use, including each extension axis, has its Busy flag
						// dropped before a new run.
						AxisX.Busy = false;
						AxisY.Busy = false;
						if (AxisZ != null)
						{
							AxisZ.Busy = false;
						}
						if (AxisC != null)
						{
							AxisC.Busy = false;
						}
						if (AxisB != null)
						{
							AxisB.Busy = false;
						}
						if (AxisExt.Count > 0)
						{
							for (int j = 0; j < AxisExt.Count; j++)
							{
								AxisExt[j].Busy = false;
							}
						}
						// ALM_Code starts at Ready; S[2] ends the run as soon as it finds any
						// other value at a stop point.
						base.ALM_Code = DJ_ALM.Ready;
						stopped = false;
						// The path, smooth-motion and program-end flags and the start mark are
						// reset, and both row cursors go to 0, so a run set up here always starts
						// at the DJ_Init row.
						pathStarted = false;
						smoothMotion = false;
						programEndReached = false;
						_runStartMark = -1;
						runState.Index = 0;
						runState.ResumeIndex = 0;
						// S[1] is tested just below in the same pass, so the step walk begins
						// without waiting for another turn of the loop.
						this.S[0] = false;
						this.S[1] = true;
					}
					// S[1] walks the rows, and most steps run one after another in this inner
					// loop. Some steps break out with runState.Index still on their row so S[2]
					// can deal with them: DJ_End, DJ_Vision, DJ_Altimetry, DJ_ProEnd and DJ_Clear,
					// plus DJ_AOI or DJ_Action when their Execute returns true. DJ_Calculate and
					// DJ_Pause can also break out after clearing Busy.
					if (this.S[1])
					{
						// ResumeIndex is 0 after setup. Otherwise it is the row chosen by the
						// stage that handed back control: the row after a finished stop point, an
						// NG_Goto row or an array's EndRow.
						runState.Index = runState.ResumeIndex;
						while (runState.Index < Continue_Obj.Count)
						{
							// Only a walk that starts at row 0 is checked here. A null placeholder
							// at row 0 also fails this test, so the first node must be enabled.
							if (runState.Index == 0 && !(Continue_Obj[runState.Index] is DJ_Init))
							{
								throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47532));
							}
							// Each branch below reads the current row again and tests its type in
							// turn. A row that matches no type, such as the null placeholder of a
							// disabled node, does nothing, and the loop goes on to the next row.
							object obj = Continue_Obj[runState.Index];
							if (obj is DJ_Init)
							{
								DJ_Init dj_Init = (DJ_Init)obj;
								// A DJ_Init found on any row after row 0 throws.
								if (runState.Index > 0)
								{
									throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47572));
								}
								DJINIT = dj_Init;
								DJINIT.Execute(runState.Index, this);
							}
							else
							{
								obj = Continue_Obj[runState.Index];
								// A move-select step may not sit inside a Start–End path or follow
								// a smooth segment. Execute is called first. The thread then polls
								// every 1 ms until CheckBufferOK returns true or Busy drops, and
								// only after that wait is the new selection applied.
								if (obj is DJ_SetMoveSelect)
								{
									DJ_SetMoveSelect dj_SetMoveSelect = (DJ_SetMoveSelect)obj;
									if (pathStarted)
									{
										throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47612));
									}
									if (smoothMotion)
									{
										throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
									}
									Execute();
									while (!CheckBufferOK() && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
									{
										Thread.Sleep(1);
									}
									dj_SetMoveSelect.Execute(this);
								}
								else
								{
									obj = Continue_Obj[runState.Index];
									if (obj is DJ_Move)
									{
										DJ_Move dj_Move = (DJ_Move)obj;
										// smoothMotion always mirrors the Smooth flag of the
										// latest Move, Line, Lines, GroupLine (through Smooth_R),
										// Arc_Pass, Arc_Cen or Curve step. While it is set,
										// SetMoveSelect, End, Dot, Delay, Vision, FlyVision, AOI
										// and Altimetry steps throw. A smooth chain must therefore
										// finish with a non-smooth motion step before any of those
										// steps.
										smoothMotion = dj_Move.Smooth;
										// A plain move is allowed only outside a Start–End path.
										if (pathStarted)
										{
											throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47670));
										}
										dj_Move.Execute(runState.Index, this);
									}
									else
									{
										obj = Continue_Obj[runState.Index];
										if (obj is DJ_Start)
										{
											// Start opens a path, and a second Start before End
											// throws. The row of the latest Start is kept in
											// _runStartMark, which setup resets to -1.
											DJ_Start dj_Start = (DJ_Start)obj;
											if (pathStarted)
											{
												throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47724));
											}
											pathStarted = true;
											dj_Start.Execute(runState.Index, this);
											_runStartMark = runState.Index;
										}
										else
										{
											obj = Continue_Obj[runState.Index];
											if (obj is DJ_End)
											{
												// End needs the last motion to be non-smooth. It
												// closes the path, drops every pending actuate and
												// out count, runs, and breaks so that S[2] waits on
												// the buffer with Index still on this row.
												DJ_End dj_End = (DJ_End)obj;
												if (smoothMotion)
												{
													throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
												}
												pathStarted = false;
												activeActuates.Clear();
												activeOuts.Clear();
												dj_End.Execute(runState.Index, this);
												break;
											}
											else
											{
												obj = Continue_Obj[runState.Index];
												if (obj is DJ_Line)
												{
													DJ_Line dj_Line = (DJ_Line)obj;
													smoothMotion = dj_Line.Smooth;
													// A Line is accepted only inside an open path.
													if (!pathStarted)
													{
														throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47764));
													}
													// Each entry covers LineCount segments. A count
													// above 1 is lowered by one and written back into
													// the list, and a count of 1 or 0 removes the entry;
													// k steps back so the entry that slides into slot k
													// is not skipped. For example an actuate with
													// LineCount 3 stays in force through two lines and
													// is removed by the third.
													if (activeActuates.Count > 0)
													{
														for (int k = 0; k < activeActuates.Count; k++)
														{
															if (activeActuates[k].LineCount > 1U)
															{
																DJ_Actuate dj_Actuate = activeActuates[k];
																dj_Actuate.LineCount -= 1U;
																activeActuates[k] = dj_Actuate;
															}
															else
															{
																activeActuates.Remove(activeActuates[k]);
																k--;
															}
														}
													}
													// Out entries are counted down in the same way as
													// actuate entries.
													if (activeOuts.Count > 0)
													{
														for (int l = 0; l < activeOuts.Count; l++)
														{
															if (activeOuts[l].LineCount > 1U)
															{
																DJ_Out dj_Out = activeOuts[l];
																dj_Out.LineCount -= 1U;
																activeOuts[l] = dj_Out;
															}
															else
															{
																activeOuts.Remove(activeOuts[l]);
																l--;
															}
														}
													}
													dj_Line.Execute(runState.Index, this);
												}
												else
												{
													obj = Continue_Obj[runState.Index];
													if (obj is DJ_Lines)
													{
														DJ_Lines dj_Lines = (DJ_Lines)obj;
														smoothMotion = dj_Lines.Smooth;
														// Lines, like Line, is accepted only inside an open
														// path.
														if (!pathStarted)
														{
															throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47858));
														}
														// A Lines step with no points is skipped entirely:
														// it neither runs nor counts down any pending entry.
														if (dj_Lines.Position.Count > 0)
														{
															// A Lines step with n points uses up n segments at
															// once. A count above n is lowered by n and a count
															// equal to n is removed. A smaller count throws,
															// because the entry would end partway through the
															// step. For example LineCount 5 with a 3-point Lines
															// leaves 2, while LineCount 2 with the same step
															// throws.
															if (activeActuates.Count > 0)
															{
																for (int k = 0; k < activeActuates.Count; k++)
																{
																	if (activeActuates[k].LineCount > dj_Lines.Position.Count)
																	{
																		DJ_Actuate dj_Actuate2 = activeActuates[k];
																		dj_Actuate2.LineCount -= (uint)dj_Lines.Position.Count;
																		activeActuates[k] = dj_Actuate2;
																	}
																	else if (activeActuates[k].LineCount == dj_Lines.Position.Count)
																	{
																		activeActuates.Remove(activeActuates[k]);
																		k--;
																	}
																	else
																	{
																		throw new ArgumentException(string.Format(StringTable.Get(70182), runState.Index, CmdMessages.String[10], DisLanguage.LineCountMessage.String));
																	}
																}
															}
															// Out entries follow the same rule; the message
															// differs only in which CmdMessages entry it quotes.
															if (activeOuts.Count > 0)
															{
																for (int l = 0; l < activeOuts.Count; l++)
																{
																	if (activeOuts[l].LineCount > dj_Lines.Position.Count)
																	{
																		DJ_Out dj_Out2 = activeOuts[l];
																		dj_Out2.LineCount -= (uint)dj_Lines.Position.Count;
																		activeOuts[l] = dj_Out2;
																	}
																	else if (activeOuts[l].LineCount == dj_Lines.Position.Count)
																	{
																		activeOuts.Remove(activeOuts[l]);
																		l--;
																	}
																	else
																	{
																		throw new ArgumentException(string.Format(StringTable.Get(70182), runState.Index, CmdMessages.String[11], DisLanguage.LineCountMessage.String));
																	}
																}
															}
															dj_Lines.Execute(runState.Index, this);
														}
													}
													else
													{
														obj = Continue_Obj[runState.Index];
														if (obj is DJ_GroupLine)
														{
															// A group line needs an open path and no pending
															// actuate or out counts, so those counts must run
															// out on plain lines, arcs or curves before it.
															DJ_GroupLine dj_GroupLine = (DJ_GroupLine)obj;
															smoothMotion = dj_GroupLine.Smooth_R;
															if (!pathStarted)
															{
																throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81810));
															}
															if (activeActuates.Count > 0)
															{
																throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81864));
															}
															if (activeOuts.Count > 0)
															{
																throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81914));
															}
															dj_GroupLine.Execute(runState.Index, this);
														}
														else
														{
															obj = Continue_Obj[runState.Index];
															if (obj is DJ_Dot)
															{
																// A dot must stand outside any path, after
																// non-smooth motion, with no actuate or out counts
																// pending.
																DJ_Dot dj_Dot = (DJ_Dot)obj;
																if (pathStarted)
																{
																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(47956));
																}
																if (smoothMotion)
																{
																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																}
																if (activeActuates.Count > 0)
																{
																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81864));
																}
																if (activeOuts.Count > 0)
																{
																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81914));
																}
																dj_Dot.Execute(runState.Index, this);
															}
															else
															{
																obj = Continue_Obj[runState.Index];
																if (obj is DJ_Delay)
																{
																	// A delay is allowed inside a path; its only check
																	// is that it may not follow a smooth segment.
																	DJ_Delay dj_Delay = (DJ_Delay)obj;
																	if (smoothMotion)
																	{
																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																	}
																	dj_Delay.Execute(runState.Index, this);
																}
																else
																{
																	obj = Continue_Obj[runState.Index];
																	if (obj is DJ_Actuate)
																	{
																		DJ_Actuate dj_Actuate3 = (DJ_Actuate)obj;
																		// An actuate step needs at least one valve
																		// configured.
																		if (base.Valve.Count == 0)
																		{
																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48010));
																		}
																		Group.GROUP_COMPARE_MODE compareMode = dj_Actuate3.Mode;
																		// The enum arithmetic picks RANG and the next two
																		// compare modes, and in those modes a LineCount
																		// above 1 throws. For example RANG+2 with LineCount
																		// 2 throws, while RANG+3 with the same count does
																		// not.
																		if (compareMode >= Group.GROUP_COMPARE_MODE.RANG && compareMode - Group.GROUP_COMPARE_MODE.RANG <= 2 && dj_Actuate3.LineCount > 1U)
																		{
																			throw new ArgumentException(string.Format(StringTable.Get(81966), runState.Index));
																		}
																		// Only steps with Num at or below zero are tracked
																		// for counting down; the step itself runs either
																		// way.
																		if (dj_Actuate3.Num <= 0)
																		{
																			activeActuates.Add(dj_Actuate3);
																		}
																		dj_Actuate3.Execute(runState.Index, this);
																	}
																	else
																	{
																		obj = Continue_Obj[runState.Index];
																		if (obj is DJ_Out)
																		{
																			DJ_Out dj_Out3 = (DJ_Out)obj;
																			// An out step needs at least one YOut output and
																			// follows the same compare-mode and tracking rules
																			// as an actuate step.
																			if (base.YOut.Count == 0)
																			{
																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82038));
																			}
																			Group.GROUP_COMPARE_MODE compareMode2 = dj_Out3.Mode;
																			if (compareMode2 >= Group.GROUP_COMPARE_MODE.RANG && compareMode2 - Group.GROUP_COMPARE_MODE.RANG <= 2 && dj_Out3.LineCount > 1U)
																			{
																				throw new ArgumentException(string.Format(StringTable.Get(81966), runState.Index));
																			}
																			if (dj_Out3.Num <= 0)
																			{
																				activeOuts.Add(dj_Out3);
																			}
																			dj_Out3.Execute(runState.Index, this);
																		}
																		else
																		{
																			obj = Continue_Obj[runState.Index];
																			if (obj is DJ_In)
																			{
																				DJ_In dj_In = (DJ_In)obj;
																				// An input wait needs at least one XIn input.
																				if (base.XIn.Count == 0)
																				{
																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82074));
																				}
																				dj_In.Execute(runState.Index, this);
																			}
																			else
																			{
																				obj = Continue_Obj[runState.Index];
																				if (obj is DJ_AxisWait)
																				{
																					DJ_AxisWait dj_AxisWait = (DJ_AxisWait)obj;
																					// Needs at least one extension axis in AxisExt.
																					if (base.AxisExt.Count == 0)
																					{
																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82110));
																					}
																					dj_AxisWait.Execute(runState.Index, this);
																				}
																				else
																				{
																					obj = Continue_Obj[runState.Index];
																					if (obj is DJ_Arc_Pass)
																					{
																						// DJ_Arc_Pass needs an open path and takes one
																						// segment off each pending count, exactly as a Line
																						// does.
																						DJ_Arc_Pass dj_Arc_Pass = (DJ_Arc_Pass)obj;
																						smoothMotion = dj_Arc_Pass.Smooth;
																						if (!pathStarted)
																						{
																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48042));
																						}
																						if (activeActuates.Count > 0)
																						{
																							for (int k = 0; k < activeActuates.Count; k++)
																							{
																								if (activeActuates[k].LineCount > 1U)
																								{
																									DJ_Actuate dj_Actuate4 = activeActuates[k];
																									dj_Actuate4.LineCount -= 1U;
																									activeActuates[k] = dj_Actuate4;
																								}
																								else
																								{
																									activeActuates.Remove(activeActuates[k]);
																									k--;
																								}
																							}
																						}
																						if (activeOuts.Count > 0)
																						{
																							for (int l = 0; l < activeOuts.Count; l++)
																							{
																								if (activeOuts[l].LineCount > 1U)
																								{
																									DJ_Out dj_Out4 = activeOuts[l];
																									dj_Out4.LineCount -= 1U;
																									activeOuts[l] = dj_Out4;
																								}
																								else
																								{
																									activeOuts.Remove(activeOuts[l]);
																									l--;
																								}
																							}
																						}
																						dj_Arc_Pass.Execute(runState.Index, this);
																					}
																					else
																					{
																						obj = Continue_Obj[runState.Index];
																						if (obj is DJ_Arc_Cen)
																						{
																							// DJ_Arc_Cen follows the same path and count rules
																							// as a Line.
																							DJ_Arc_Cen dj_Arc_Cen = (DJ_Arc_Cen)obj;
																							smoothMotion = dj_Arc_Cen.Smooth;
																							if (!pathStarted)
																							{
																								throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82142));
																							}
																							if (activeActuates.Count > 0)
																							{
																								for (int k = 0; k < activeActuates.Count; k++)
																								{
																									if (activeActuates[k].LineCount > 1U)
																									{
																										DJ_Actuate dj_Actuate5 = activeActuates[k];
																										dj_Actuate5.LineCount -= 1U;
																										activeActuates[k] = dj_Actuate5;
																									}
																									else
																									{
																										activeActuates.Remove(activeActuates[k]);
																										k--;
																									}
																								}
																							}
																							if (activeOuts.Count > 0)
																							{
																								for (int l = 0; l < activeOuts.Count; l++)
																								{
																									if (activeOuts[l].LineCount > 1U)
																									{
																										DJ_Out dj_Out5 = activeOuts[l];
																										dj_Out5.LineCount -= 1U;
																										activeOuts[l] = dj_Out5;
																									}
																									else
																									{
																										activeOuts.Remove(activeOuts[l]);
																										l--;
																									}
																								}
																							}
																							dj_Arc_Cen.Execute(runState.Index, this);
																						}
																						else
																						{
																							obj = Continue_Obj[runState.Index];
																							if (obj is DJ_Curve)
																							{
																								// DJ_Curve also follows the Line rules for the path
																								// and the counts.
																								DJ_Curve dj_Curve = (DJ_Curve)obj;
																								smoothMotion = dj_Curve.Smooth;
																								if (!pathStarted)
																								{
																									throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48136));
																								}
																								if (activeActuates.Count > 0)
																								{
																									for (int k = 0; k < activeActuates.Count; k++)
																									{
																										if (activeActuates[k].LineCount > 1U)
																										{
																											DJ_Actuate dj_Actuate6 = activeActuates[k];
																											dj_Actuate6.LineCount -= 1U;
																											activeActuates[k] = dj_Actuate6;
																										}
																										else
																										{
																											activeActuates.Remove(activeActuates[k]);
																											k--;
																										}
																									}
																								}
																								if (activeOuts.Count > 0)
																								{
																									for (int l = 0; l < activeOuts.Count; l++)
																									{
																										if (activeOuts[l].LineCount > 1U)
																										{
																											DJ_Out dj_Out6 = activeOuts[l];
																											dj_Out6.LineCount -= 1U;
																											activeOuts[l] = dj_Out6;
																										}
																										else
																										{
																											activeOuts.Remove(activeOuts[l]);
																											l--;
																										}
																									}
																								}
																								dj_Curve.Execute(runState.Index, this);
																							}
																							else
																							{
																								obj = Continue_Obj[runState.Index];
																								if (obj is DJ_AxisRun)
																								{
																									DJ_AxisRun dj_AxisRun = (DJ_AxisRun)obj;
																									// Uses the same extension-axis rule as DJ_AxisWait.
																									if (base.AxisExt.Count == 0)
																									{
																										throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82110));
																									}
																									dj_AxisRun.Execute(runState.Index, this);
																								}
																								else
																								{
																									obj = Continue_Obj[runState.Index];
																									if (obj is DJ_Vision)
																									{
																										// A vision step must stand outside a path, after
																										// non-smooth motion, with a camera configured
																										// (CameraNum not negative). After Execute, the local
																										// value is stored back in its row. The break then
																										// hands that row to S[2], which triggers the camera
																										// once the buffer check passes.
																										DJ_Vision dj_Vision = (DJ_Vision)obj;
																										if (pathStarted)
																										{
																											throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82192));
																										}
																										if (smoothMotion)
																										{
																											throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																										}
																										if (base.CameraNum < 0)
																										{
																											throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82250));
																										}
																										dj_Vision.Execute(runState.Index, this);
																										Continue_Obj[runState.Index] = dj_Vision;
																										break;
																									}
																									else
																									{
																										obj = Continue_Obj[runState.Index];
																										if (obj is DJ_FlyVision)
																										{
																											// A fly-vision step has the same placement rules but
																											// does not break, so the walk carries on to the next
																											// row.
																											DJ_FlyVision dj_FlyVision = (DJ_FlyVision)obj;
																											if (pathStarted)
																											{
																												throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82298));
																											}
																											if (smoothMotion)
																											{
																												throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																											}
																											if (base.CameraNum < 0)
																											{
																												throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82356));
																											}
																											dj_FlyVision.Execute(runState.Index, this);
																										}
																										else
																										{
																											obj = Continue_Obj[runState.Index];
																											if (obj is DJ_Calculate)
																											{
																												DJ_Calculate dj_Calculate = (DJ_Calculate)obj;
																												// Calculate returns a result code, and Ready goes on
																												// to the next row. The exception is a group marked
																												// OnlyVision outside a path, where Ready clears Busy
																												// and ends the run. Any other code sets the matching
																												// alarm; NoAlarm and unlisted codes give RunError.
																												IxroNix.Data.PLC.ResultType resultType = dj_Calculate.Execute(runState.Index, this);
																												if (resultType != IxroNix.Data.PLC.ResultType.Ready)
																												{
																													switch (resultType)
																													{
																													case IxroNix.Data.PLC.ResultType.TaskNull:
																														base.ALM_Code = DJ_ALM.Param_Null;
																														break;
																													case IxroNix.Data.PLC.ResultType.NoAlarm:
																													case IxroNix.Data.PLC.ResultType.ErrorRun:
																														base.ALM_Code = DJ_ALM.RunError;
																														break;
																													case IxroNix.Data.PLC.ResultType.Delay_End:
																														base.ALM_Code = DJ_ALM.Delay_End;
																														break;
																													case IxroNix.Data.PLC.ResultType.Timerout:
																														base.ALM_Code = DJ_ALM.TimeOut;
																														break;
																													case IxroNix.Data.PLC.ResultType.机种切换失败:
																														base.ALM_Code = DJ_ALM.Set_Error;
																														break;
																													case IxroNix.Data.PLC.ResultType.Ready:
																														base.ALM_Code = DJ_ALM.Ready;
																														break;
																													default:
																														base.ALM_Code = DJ_ALM.RunError;
																														break;
																													}
																													// On the last row any failure stops the run.
																													// Otherwise a positive NG_Goto resets the alarm and
																													// sets Index to NG_Goto minus one, so the increment
																													// at the bottom of the loop lands on it: NG_Goto 12
																													// gives Index 11, then 12. Without an NG_Goto the
																													// run stops.
																													if (runState.Index == Continue_Obj.Count - 1)
																													{
																														YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
																														break;
																													}
																													if (dj_Calculate.NG_Goto > 0)
																													{
																														base.ALM_Code = DJ_ALM.Ready;
																														runState.Index = dj_Calculate.NG_Goto - 1;
																													}
																													else
																													{
																														YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
																														break;
																													}
																												}
																												else if (!pathStarted && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].OnlyVision && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
																												{
																													YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
																												}
																											}
																											else
																											{
																												obj = Continue_Obj[runState.Index];
																												if (obj is DJ_AOI)
																												{
																													// An AOI step must stand outside a path, after
																													// non-smooth motion, with a camera configured. If
																													// Execute returns true the walk breaks so S[2]
																													// starts the AOI job; false goes straight on to the
																													// next row.
																													DJ_AOI dj_AOI = (DJ_AOI)obj;
																													if (pathStarted)
																													{
																														throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82404));
																													}
																													if (smoothMotion)
																													{
																														throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																													}
																													if (base.CameraNum < 0)
																													{
																														throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82462));
																													}
																													if (dj_AOI.Execute(runState.Index, this))
																													{
																														break;
																													}
																												}
																												else
																												{
																													obj = Continue_Obj[runState.Index];
																													if (obj is DJ_Altimetry)
																													{
																														// A height step has the same placement rules and
																														// always breaks, leaving the measurement to S[2].
																														DJ_Altimetry dj_Altimetry = (DJ_Altimetry)obj;
																														if (pathStarted)
																														{
																															throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82510));
																														}
																														if (smoothMotion)
																														{
																															throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(81764));
																														}
																														dj_Altimetry.Execute(runState.Index, this);
																														break;
																													}
																													else
																													{
																														obj = Continue_Obj[runState.Index];
																														if (obj is DJ_Action)
																														{
																															// An action step may not sit inside a path. A true
																															// result from Execute breaks the walk so S[2] starts
																															// the action job; false carries on to the next row.
																															DJ_Action dj_Action2 = (DJ_Action)obj;
																															if (pathStarted)
																															{
																																throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82564));
																															}
																															if (dj_Action2.Execute(this))
																															{
																																break;
																															}
																														}
																														else
																														{
																															obj = Continue_Obj[runState.Index];
																															if (obj is DJ_Array)
																															{
																																// An array start must stand outside a path. Its
																																// previous row may not be a Start, Line, GroupLine
																																// or arc; row 0 always holds DJ_Init, so that row
																																// exists. It may not be the last row, and its next
																																// row may not be a Line, GroupLine, arc or ArrayEnd,
																																// so an array never opens with bare motion or an
																																// empty body.
																																DJ_Array dj_Array = (DJ_Array)obj;
																																if (pathStarted)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48230));
																																}
																																if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48284));
																																}
																																if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48332));
																																}
																																if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82618));
																																}
																																if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48378));
																																}
																																if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48378));
																																}
																																if (runState.Index >= Continue_Obj.Count - 1)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48470));
																																}
																																if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48512));
																																}
																																if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82668));
																																}
																																if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48558));
																																}
																																if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48558));
																																}
																																if (Continue_Obj[runState.Index + 1] is DJ_ArrayEnd)
																																{
																																	throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48650));
																																}
																																// Execute gets the row index by reference and may
																																// move it; the increment at the bottom of the loop
																																// still follows.
																																dj_Array.Execute(ref runState.Index, this);
																															}
																															else
																															{
																																obj = Continue_Obj[runState.Index];
																																if (obj is DJ_ArrayFollow)
																																{
																																	// An array-follow step has the same neighbour rules
																																	// as an array start and also moves the row index by
																																	// reference.
																																	DJ_ArrayFollow dj_ArrayFollow = (DJ_ArrayFollow)obj;
																																	if (pathStarted)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48700));
																																	}
																																	if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48758));
																																	}
																																	if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48810));
																																	}
																																	if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82718));
																																	}
																																	if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48860));
																																	}
																																	if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48860));
																																	}
																																	if (runState.Index >= Continue_Obj.Count - 1)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(48960));
																																	}
																																	if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49006));
																																	}
																																	if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82772));
																																	}
																																	if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49056));
																																	}
																																	if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49056));
																																	}
																																	if (Continue_Obj[runState.Index + 1] is DJ_ArrayEnd)
																																	{
																																		throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49156));
																																	}
																																	dj_ArrayFollow.Execute(ref runState.Index, this);
																																}
																																else
																																{
																																	obj = Continue_Obj[runState.Index];
																																	if (obj is DJ_ArrayEnd)
																																	{
																																		// An array end must stand outside a path. Its
																																		// previous row may not be a Start, Line, GroupLine
																																		// or arc, nor the DJ_Array itself, which would leave
																																		// the body empty. It may be the last row, because
																																		// the next-row checks run only when a next row
																																		// exists.
																																		DJ_ArrayEnd dj_ArrayEnd = (DJ_ArrayEnd)obj;
																																		if (pathStarted)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49210));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49268));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49320));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82826));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49370));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49370));
																																		}
																																		if (Continue_Obj[runState.Index - 1] is DJ_Array)
																																		{
																																			throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49470));
																																		}
																																		if (runState.Index < Continue_Obj.Count - 1)
																																		{
																																			if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49520));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82880));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49570));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49570));
																																			}
																																		}
																																		// Like the other array steps, the array end moves
																																		// the row index by reference.
																																		dj_ArrayEnd.Execute(ref runState.Index, this);
																																	}
																																	else
																																	{
																																		obj = Continue_Obj[runState.Index];
																																		if (obj is DJ_Sub)
																																		{
																																			// A subroutine row is accepted only after a
																																			// DJ_ProEnd has run in this run, because
																																			// programEndReached is set only there and is reset
																																			// in setup. Its neighbour rules match those of an
																																			// array start.
																																			DJ_Sub dj_Sub = (DJ_Sub)obj;
																																			if (!programEndReached)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82934));
																																			}
																																			if (pathStarted)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82988));
																																			}
																																			if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83044));
																																			}
																																			if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83094));
																																			}
																																			if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83142));
																																			}
																																			if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83194));
																																			}
																																			if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83194));
																																			}
																																			if (runState.Index >= Continue_Obj.Count - 1)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83242));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83286));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83334));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83386));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83386));
																																			}
																																			if (Continue_Obj[runState.Index + 1] is DJ_ArrayEnd)
																																			{
																																				throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83434));
																																			}
																																			dj_Sub.Execute(ref runState.Index, this);
																																			// currentSub marks the open subroutine, so a call to
																																			// that same Num from inside its body is refused.
																																			currentSub = dj_Sub.Num;
																																		}
																																		else
																																		{
																																			obj = Continue_Obj[runState.Index];
																																			if (obj is DJ_SubEnd)
																																			{
																																				// A subroutine end follows the same path and
																																				// previous-row rules. Like ArrayEnd, it may be the
																																				// last row.
																																				DJ_SubEnd dj_SubEnd = (DJ_SubEnd)obj;
																																				if (pathStarted)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83488));
																																				}
																																				if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83548));
																																				}
																																				if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83602));
																																				}
																																				if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83654));
																																				}
																																				if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83710));
																																				}
																																				if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																				{
																																					throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83710));
																																				}
																																				if (runState.Index < Continue_Obj.Count - 1)
																																				{
																																					if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83762));
																																					}
																																					if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83814));
																																					}
																																					if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83870));
																																					}
																																					if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83870));
																																					}
																																					if (Continue_Obj[runState.Index + 1] is DJ_ArrayEnd)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83922));
																																					}
																																				}
																																				dj_SubEnd.Execute(ref runState.Index, this);
																																				// Once the body is closed, any subroutine may be
																																				// called again.
																																				currentSub = -1;
																																			}
																																			else
																																			{
																																				obj = Continue_Obj[runState.Index];
																																				if (obj is DJ_CallSub)
																																				{
																																					// A call is refused inside a path and inside the
																																					// body of the same subroutine; its neighbour rules
																																					// match those of a subroutine end.
																																					DJ_CallSub dj_CallSub = (DJ_CallSub)obj;
																																					if (pathStarted)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(83980));
																																					}
																																					if (currentSub == dj_CallSub.Num)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84040));
																																					}
																																					if (Continue_Obj[runState.Index - 1] is DJ_Start)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84076));
																																					}
																																					if (Continue_Obj[runState.Index - 1] is DJ_Line)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84130));
																																					}
																																					if (Continue_Obj[runState.Index - 1] is DJ_GroupLine)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84182));
																																					}
																																					if (Continue_Obj[runState.Index - 1] is DJ_Arc_Cen)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84238));
																																					}
																																					if (Continue_Obj[runState.Index - 1] is DJ_Arc_Pass)
																																					{
																																						throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84238));
																																					}
																																					if (runState.Index < Continue_Obj.Count - 1)
																																					{
																																						if (Continue_Obj[runState.Index + 1] is DJ_Line)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84290));
																																						}
																																						if (Continue_Obj[runState.Index + 1] is DJ_GroupLine)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84342));
																																						}
																																						if (Continue_Obj[runState.Index + 1] is DJ_Arc_Cen)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84398));
																																						}
																																						if (Continue_Obj[runState.Index + 1] is DJ_Arc_Pass)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84398));
																																						}
																																						if (Continue_Obj[runState.Index + 1] is DJ_ArrayEnd)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84450));
																																						}
																																					}
																																					// Execute moves Index by reference, so the row of
																																					// the call is remembered first.
																																					int callIndex = runState.Index;
																																					dj_CallSub.Execute(ref runState.Index, this);
																																					// Stored back at the call's own row, so its call count
																																					// carries to the next call.
																																					Continue_Obj[callIndex] = dj_CallSub;
																																				}
																																				else
																																				{
																																					obj = Continue_Obj[runState.Index];
																																					if (obj is DJ_Goto)
																																					{
																																						// A goto may jump only forward. A target at or
																																						// before the current row throws, so Goto 20 on row
																																						// 20 fails. The jump itself happens through Execute
																																						// moving Index by reference.
																																						DJ_Goto dj_Goto = (DJ_Goto)obj;
																																						if (pathStarted)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(82564));
																																						}
																																						if (dj_Goto.Goto <= runState.Index)
																																						{
																																							throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84508));
																																						}
																																						dj_Goto.Execute(ref runState.Index);
																																					}
																																					else
																																					{
																																						obj = Continue_Obj[runState.Index];
																																						if (obj is DJ_Pause)
																																						{
																																							// A false result from a pause step clears Busy and
																																							// ends the run.
																																							DJ_Pause dj_Pause = (DJ_Pause)obj;
																																							if (!dj_Pause.Execute(runState.Index, this))
																																							{
																																								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
																																								break;
																																							}
																																						}
																																						else
																																						{
																																							obj = Continue_Obj[runState.Index];
																																							if (obj is DJ_ProEnd)
																																							{
																																								// Program end needs a closed path. It sets
																																								// programEndReached and breaks, and S[2] then finds
																																								// DJ_ProEnd on this row and ends the run.
																																								DJ_ProEnd dj_ProEnd = (DJ_ProEnd)obj;
																																								if (pathStarted)
																																								{
																																									throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84538));
																																								}
																																								dj_ProEnd.Execute();
																																								programEndReached = true;
																																								break;
																																							}
																																							else
																																							{
																																								obj = Continue_Obj[runState.Index];
																																								if (obj is DJ_Clear)
																																								{
																																									// A clear step may not sit inside a path. It runs
																																									// and then breaks out to S[2] with Index still on
																																									// its row.
																																									DJ_Clear dj_Clear = (DJ_Clear)obj;
																																									if (pathStarted)
																																									{
																																										throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84596));
																																									}
																																									dj_Clear.Execute(this);
																																									break;
																																								}
																																								else
																																								{
																																									obj = Continue_Obj[runState.Index];
																																									if (obj is DJ_DotParameter)
																																									{
																																										// Dot and back parameters may only be set outside a
																																										// path.
																																										DJ_DotParameter dj_DotParameter = (DJ_DotParameter)obj;
																																										if (pathStarted)
																																										{
																																											throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(49620));
																																										}
																																										dj_DotParameter.Execute(this);
																																									}
																																									else
																																									{
																																										obj = Continue_Obj[runState.Index];
																																										if (obj is DJ_BackParameter)
																																										{
																																											DJ_BackParameter dj_BackParameter = (DJ_BackParameter)obj;
																																											if (pathStarted)
																																											{
																																												throw new ArgumentException(StringTable.Get(47522) + runState.Index.ToString() + StringTable.Get(84654));
																																											}
																																											dj_BackParameter.Execute(this);
																																										}
																																										else
																																										{
																																											obj = Continue_Obj[runState.Index];
																																											// Line speed is accepted anywhere, inside or outside
																																											// a path.
																																											if (obj is DJ_LineSpeed)
																																											{
																																												DJ_LineSpeed dj_LineSpeed = (DJ_LineSpeed)obj;
																																												dj_LineSpeed.Execute(this);
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
							// A step may have cleared Busy itself, as Calculate and Pause do. In
							// that case the walk stops without the buffer check.
							if (!YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
							{
								break;
							}
							// After each step the group state is read again. When buffer_idel is
							// below 100, Execute is called if the group reads inactive. The thread
							// then polls every 10 ms until buffer_idel is back at 100 or more, or
							// Busy drops, and only then takes the next row.
							GetState();
							if (YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].GroupStatus.buffer_idel < 100U)
							{
								if (YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].GroupStatus.active == YKE_BOOL.YK_DISABLE)
								{
									Execute();
								}
								while (YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].GroupStatus.buffer_idel < 100U)
								{
									Thread.Sleep(10);
									GetState();
								}
							}
							// Moves to the next row. Steps that moved Index by reference or
							// through NG_Goto also get this increment.
							runState.Index++;
						}
						// The walk ends at the end of the list or at a break. The state is read
						// once more, and Execute is called when the group is still busy but reads
						// inactive.
						GetState();
						if (YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].GroupStatus.active == YKE_BOOL.YK_DISABLE)
						{
							Execute();
						}
						// If Busy dropped, the outer loop is left at once and the cleanup below
						// runs.
						if (!YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
						{
							break;
						}
						// Control passes to S[2], which is tested next in this same pass.
						this.S[1] = false;
						this.S[2] = true;
					}
					// S[2] does nothing until CheckBufferOK returns true, and is tried again on
					// each pass until then.
					if (this.S[2] && CheckBufferOK())
					{
						// The checks run in this order. Running past the list end, a raised alarm
						// or a ProEnd row each stops the run. An End row resumes after itself. Any
						// other row is a vision, height, AOI or action step to start.
						if (runState.Index >= Continue_Obj.Count)
						{
							this.S[2] = false;
							YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
						}
						else if (base.ALM_Code != DJ_ALM.Ready)
						{
							this.S[2] = false;
							YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
						}
						else if (Continue_Obj[runState.Index] is DJ_ProEnd)
						{
							this.S[2] = false;
							YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
						}
						else if (Continue_Obj[runState.Index] is DJ_End)
						{
							// OnRunStop is raised each time S[2] handles an End row. If more rows
							// follow, S[1] resumes on the next one. A program may therefore hold
							// several Start–End paths, each waited on here before the next is
							// queued.
							OnRunStop();
							this.S[2] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else
							{
								runState.ResumeIndex = runState.Index + 1;
								this.S[1] = true;
							}
						}
						else
						{
							// visionMatch carries the vision step to the predicate passed to
							// DJArray.Find.
							VisionArrayMatch visionMatch = new VisionArrayMatch();
							object obj = Continue_Obj[runState.Index];
							if (obj is DJ_Vision && axesInPosition)
							{
								visionMatch.Vision = (DJ_Vision)obj;
								runState.Vision = visionMatch.Vision;
								int arrayOffset = 0;
								int stride = 0;
								// When FollowArray is set, the result slot moves with the array's
								// current cell. In XY_Sort mode the cell is Y_Index * (X_Count +
								// 1) + X_Index, otherwise X_Index * (Y_Count + 1) + Y_Index, and
								// the cell is multiplied by the array's VisionInt. For example
								// X_Count 3, X_Index 2, Y_Index 1 and VisionInt 2 in XY_Sort give
								// cell 6 and slot SavePos + 12.
								if (visionMatch.Vision.FollowArray >= 0)
								{
									DJ_Array visionArray = DJArray.Find(new Predicate<DJ_Array>(visionMatch.IsFollowArray));
									stride = visionArray.VisionInt;
									int cellIndex;
									if (visionArray.Mode == ArrayMode.XY_Sort)
									{
										cellIndex = visionArray.Y_Index * (visionArray.X_Count + 1) + visionArray.X_Index;
									}
									else
									{
										cellIndex = visionArray.X_Index * (visionArray.Y_Count + 1) + visionArray.Y_Index;
									}
									arrayOffset = cellIndex;
								}
								// savePosIndex and templateNum are fields, so S[3] and S[4] use
								// the slot and the template worked out here.
								this.savePosIndex = visionMatch.Vision.SavePos + arrayOffset * stride;
								this.templateNum = visionMatch.Vision.T_Num;
								// In vision simulation the camera image is refreshed but no
								// trigger is sent. The slot gets the step's own X, Y and Z, zero
								// for Xp, Yp and Cp, and OK. The walk then resumes at the next
								// row, or the run stops if this was the last row.
								if (base.VisionSimulation)
								{
									Main.Camera.Camera.Cam.UpdateImage(base.CameraNum);
									this.CCD_Pos_List[this.savePosIndex].X = runState.Vision.X;
									this.CCD_Pos_List[this.savePosIndex].Y = runState.Vision.Y;
									this.CCD_Pos_List[this.savePosIndex].Z = runState.Vision.Z;
									this.CCD_Pos_List[this.savePosIndex].Xp = 0.0;
									this.CCD_Pos_List[this.savePosIndex].Yp = 0.0;
									this.CCD_Pos_List[this.savePosIndex].Cp = 0.0;
									this.CCD_Pos_List[this.savePosIndex].OK = true;
									this.S[2] = false;
									if (runState.Index >= Continue_Obj.Count - 1)
									{
										YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
									}
									else
									{
										runState.ResumeIndex = runState.Index + 1;
										this.S[1] = true;
									}
								}
								else
								{
									// An angle goes with the trigger only when the step's Follow
									// is set, CCD_Pos reports IsCalculateComplete, and the mode is
									// XYZCs or later in the enum. The factor equals 180/π, so
									// CCD_Pos->XYC.C is converted from radians into degrees.
									double angle = 0.0;
									if (runState.Vision.Follow && base.CCD_Pos->IsCalculateComplete && base.Mode >= TableMode.XYZCs)
									{
										angle = base.CCD_Pos->XYC.C * 57.29577951308232;
									}
									// After a successful trigger the group's stopwatch, created on
									// first use, is restarted for the S[3] timeout.
									if (Main.Camera.Camera.Cam.SetTrigger(base.CameraNum, this.templateNum, 0.0, 0.0, angle))
									{
										if (Main.Camera.Camera.Cam.Watchs[(int)base.GroupIndex] == null)
										{
											Main.Camera.Camera.Cam.Watchs[(int)base.GroupIndex] = new Stopwatch();
										}
										Main.Camera.Camera.Cam.Watchs[(int)base.GroupIndex].Restart();
										this.S[2] = false;
										this.S[3] = true;
									}
									else
									{
										// A failed trigger marks the slot not OK and raises
										// RunError. On the last row the run stops. Otherwise a
										// positive NG_Goto clears the alarm and S[1] resumes at
										// that row itself, with no minus one because ResumeIndex
										// is used as it is. Without NG_Goto the run stops.
										this.S[2] = false;
										this.CCD_Pos_List[this.savePosIndex].OK = false;
										base.ALM_Code = DJ_ALM.RunError;
										if (runState.Index >= Continue_Obj.Count - 1)
										{
											YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
										}
										else if (runState.Vision.NG_Goto > 0)
										{
											base.ALM_Code = DJ_ALM.Ready;
											runState.ResumeIndex = runState.Vision.NG_Goto;
											this.S[1] = true;
										}
										else
										{
											YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
										}
									}
								}
							}
							else
							{
								AltimetryArrayMatch altimetryMatch = new AltimetryArrayMatch();
								obj = Continue_Obj[runState.Index];
								if (obj is DJ_Altimetry && axesInPosition)
								{
									altimetryMatch.Altimetry = (DJ_Altimetry)obj;
									OnGetAltimetry();
									// The reading is accepted only when Altimetry.IsEn is set and
									// Value lies within plus or minus Tolerance, ends included.
									// With Tolerance 0.2, a Value of -0.15 passes and a Value of
									// 0.25 fails.
									if (Altimetry.IsEn && Altimetry.Value >= -altimetryMatch.Altimetry.Tolerance && Altimetry.Value <= altimetryMatch.Altimetry.Tolerance)
									{
										int arrayOffset2 = 0;
										int stride2 = 0;
										// The slot follows an array cell exactly as for vision,
										// but with AltimetryInt as the stride.
										if (altimetryMatch.Altimetry.FollowArray >= 0)
										{
											DJ_Array altimetryArray = DJArray.Find(new Predicate<DJ_Array>(altimetryMatch.IsFollowArray));
											stride2 = altimetryArray.AltimetryInt;
											int cellIndex2;
											if (altimetryArray.Mode == ArrayMode.XY_Sort)
											{
												cellIndex2 = altimetryArray.Y_Index * (altimetryArray.X_Count + 1) + altimetryArray.X_Index;
											}
											else
											{
												cellIndex2 = altimetryArray.X_Index * (altimetryArray.Y_Count + 1) + altimetryArray.Y_Index;
											}
											arrayOffset2 = cellIndex2;
										}
										// Only Zp and OK are written; the slot's other fields keep
										// their earlier values.
										this.savePosIndex = altimetryMatch.Altimetry.SavePos + arrayOffset2 * stride2;
										this.CCD_Pos_List[this.savePosIndex].Zp = Altimetry.Value;
										this.CCD_Pos_List[this.savePosIndex].OK = true;
										this.S[2] = false;
										if (runState.Index >= Continue_Obj.Count - 1)
										{
											YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
										}
										else
										{
											runState.ResumeIndex = runState.Index + 1;
											this.S[1] = true;
										}
									}
									else
									{
										// A disabled or out-of-range reading raises
										// Altimetry_Error and is routed like a failed trigger. The
										// run stops on the last row, resumes at a positive NG_Goto
										// with the alarm cleared, or otherwise stops.
										base.ALM_Code = DJ_ALM.Altimetry_Error;
										this.S[2] = false;
										if (runState.Index >= Continue_Obj.Count - 1)
										{
											YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
										}
										else if (altimetryMatch.Altimetry.NG_Goto > 0)
										{
											base.ALM_Code = DJ_ALM.Ready;
											runState.ResumeIndex = altimetryMatch.Altimetry.NG_Goto;
											this.S[1] = true;
										}
										else
										{
											YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
										}
									}
								}
								else
								{
									obj = Continue_Obj[runState.Index];
									if (obj is DJ_AOI && axesInPosition)
									{
										// The AOI job uses the step's T_Num as template and the
										// AOI entry at the current taskIndex.
										dj_aoi = (DJ_AOI)obj;
										currentAoi = dj_aoi;
										this.templateNum = dj_aoi.T_Num;
										// In AOI simulation the image is refreshed and the flag is
										// set to State.成功. The walk then moves on without running
										// S[5].
										if (base.AoiSimulation)
										{
											Main.Camera.Camera.Cam.UpdateImage(base.CameraNum);
											this.AOI[this.taskIndex].Flag = State.成功;
											this.S[2] = false;
											if (runState.Index >= Continue_Obj.Count - 1)
											{
												YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
											}
											else
											{
												runState.ResumeIndex = runState.Index + 1;
												this.S[1] = true;
											}
										}
										else
										{
											// Outside simulation the flag is set to State.执行 and
											// S[5] polls the job from the next test onward.
											this.AOI[this.taskIndex].Flag = State.执行;
											this.S[2] = false;
											this.S[5] = true;
										}
									}
									else
									{
										obj = Continue_Obj[runState.Index];
										// An action step is started without any INP check.
										// templateNum is set to -1 for it and its flag to
										// State.执行, and S[6] polls the job.
										if (obj is DJ_Action)
										{
											DJ_Action dj_Action3 = (DJ_Action)obj;
											currentAction = dj_Action3;
											this.Action[this.taskIndex].Flag = State.执行;
											this.templateNum = -1;
											this.S[2] = false;
											this.S[6] = true;
										}
									}
								}
							}
						}
					}
					// S[3] gives the camera 5000 ms from the trigger. After that the stopwatch
					// stops and S[2] is set again; Index has not moved, so the same vision step is
					// triggered anew once the buffer check passes. This test runs before the
					// result check, so a timed-out pass does not also read results.
					if (this.S[3] && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && Main.Camera.Camera.Cam.Watchs[(int)base.GroupIndex].ElapsedMilliseconds > 5000L)
					{
						Main.Camera.Camera.Cam.Watchs[(int)base.GroupIndex].Stop();
						this.S[3] = false;
						this.S[2] = true;
					}
					// Results are read once the camera for CameraNum no longer reports busy.
					if (this.S[3] && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && !Main.Camera.Camera.Cam.Busy(base.CameraNum))
					{
						// At least one and at least FindCount results mean automatic success. The first FindCount
						// results are scaled down by 1000, shifted by the step offsets and sorted
						// into rows LineSpacing apart, in a zigzag when IsBowShape is set.
						if (Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults.Count > 0 && Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults.Count >= runState.Vision.FindCount)
						{
							// For example a Q_COL of 153250 with OffsetX 2.0 gives an X of 155.25.
							List<Arrangement.Point2f> points = new List<Arrangement.Point2f>();
							for (int n = 0; n < runState.Vision.FindCount; n++)
							{
								points.Add(new Arrangement.Point2f(Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[n].Q_COL / 1000.0 + runState.Vision.OffsetX, Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[n].Q_ROW / 1000.0 + runState.Vision.OffsetY, Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[n].Q_Angle));
							}
							Arrangement.Direction xy;
							Arrangement.Pathpara pathpara;
							if (runState.Vision.IsBowShape)
							{
								pathpara = Arrangement.Pathpara.BowShape;
							}
							else
							{
								pathpara = Arrangement.Pathpara.Line;
							}
							// Direction.X is used for XY_Sort steps and Direction.Y for every
							// other mode.
							if (runState.Vision.Mode == ArrayMode.XY_Sort)
							{
								xy = Arrangement.Direction.X;
							}
							else
							{
								xy = Arrangement.Direction.Y;
							}
							points = Arrangement.PointsArrange(points, runState.Vision.LineSpacing, xy, pathpara);
							// SaveCount copies are written back to back, each FindCount slots
							// long, at slot savePosIndex + p + s * FindCount. With savePosIndex
							// 10, FindCount 3 and SaveCount 2, copy 0 fills slots 10 to 12 and
							// copy 1 fills 13 to 15. X and Y are the step position plus GetOffsetX
							// or GetOffsetY and CurrOffset.
							for (int s = 0; s < runState.Vision.SaveCount; s++)
							{
								for (int p = 0; p < points.Count; p++)
								{
									this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].X = runState.Vision.X + this.GetOffsetX() + this.CurrOffset.X;
									this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Y = runState.Vision.Y + this.GetOffsetY() + this.CurrOffset.Y;
									this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Z = runState.Vision.Z;
									// SaveMode picks which result fields are written, with each X
									// or Y shifted by ResultOffset. Fields it leaves out keep the
									// values already in the slot.
									switch (runState.Vision.SaveMode)
									{
									case SaveMode.XYC:
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Xp = points[p].X + runState.Vision.ResultOffset.X;
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Yp = points[p].Y + runState.Vision.ResultOffset.Y;
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Cp = points[p].Angle;
										break;
									case SaveMode.XY:
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Xp = points[p].X + runState.Vision.ResultOffset.X;
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Yp = points[p].Y + runState.Vision.ResultOffset.Y;
										break;
									case SaveMode.X:
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Xp = points[p].X + runState.Vision.ResultOffset.X;
										break;
									case SaveMode.Y:
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Yp = points[p].Y + runState.Vision.ResultOffset.Y;
										break;
									case SaveMode.C:
										this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].Cp = points[p].Angle;
										break;
									}
									this.CCD_Pos_List[this.savePosIndex + p + s * runState.Vision.FindCount].OK = true;
								}
							}
							// VisionComplete is raised with the step before the walk resumes at
							// the next row, or before the run stops on the last row.
							VisionComplete?.Invoke(this, runState.Vision);
							this.S[3] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else
							{
								runState.ResumeIndex = runState.Index + 1;
								this.S[1] = true;
							}
						}
						else if (runState.Vision.FindCount == 1)
						{
							// Too few results with FindCount 1 hands over to the Man indexer for
							// this camera. It gets VisionMan and a ManStruct carrying the X and Y
							// axis numbers and their negate flags, and S[4] waits until Man for
							// this camera reads false.
							ManStruct manStruct = new ManStruct
							{
								GetImage = false,
								AxisX = (short)AxisX.Num,
								AxisY = (short)AxisY.Num,
								AxisX_Negate = this.Man_AxisX_Negate,
								AxisY_Negate = this.Man_AxisY_Negate,
								DisplayStr = null
							};
							Main.Camera.Camera.Cam.Man[base.CameraNum, manStruct] = this.VisionMan;
							this.S[3] = false;
							this.S[4] = true;
						}
						else if (runState.Vision.FindCount > 1)
						{
							// When several points are wanted, ShowVisionResults runs on the main
							// form's thread through Invoke, which blocks this loop until it
							// returns. This branch changes no flag itself, and S[3] stays set.
							Base.MainForm.Invoke(new System.Action(runState.ShowVisionResults));
						}
						else
						{
							// This branch is reached only with no results and FindCount at or
							// below zero. It is routed like a failed trigger.
							this.CCD_Pos_List[this.savePosIndex].OK = false;
							base.ALM_Code = DJ_ALM.RunError;
							this.S[3] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else if (runState.Vision.NG_Goto > 0)
							{
								base.ALM_Code = DJ_ALM.Ready;
								runState.ResumeIndex = runState.Vision.NG_Goto;
								this.S[1] = true;
							}
							else
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
						}
					}
					if (this.S[4] && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy && !Main.Camera.Camera.Cam.Man[base.CameraNum])
					{
						// With at least one result, only the first is used. It is copied into
						// SaveCount consecutive slots from savePosIndex, not FindCount apart as in
						// S[3]. With no results the step fails and is routed like a failed
						// trigger.
						if (Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults.Count > 0)
						{
							for (int s = 0; s < runState.Vision.SaveCount; s++)
							{
								this.CCD_Pos_List[this.savePosIndex + s].X = runState.Vision.X + this.GetOffsetX() + this.CurrOffset.X;
								this.CCD_Pos_List[this.savePosIndex + s].Y = runState.Vision.Y + this.GetOffsetY() + this.CurrOffset.Y;
								this.CCD_Pos_List[this.savePosIndex + s].Z = runState.Vision.Z;
								switch (runState.Vision.SaveMode)
								{
								case SaveMode.XYC:
									// The scaling matches S[3]: Q_COL or Q_ROW divided by 1000.0,
									// plus the step offset and then ResultOffset.
									this.CCD_Pos_List[this.savePosIndex + s].Xp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_COL / 1000.0 + runState.Vision.OffsetX + runState.Vision.ResultOffset.X;
									this.CCD_Pos_List[this.savePosIndex + s].Yp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_ROW / 1000.0 + runState.Vision.OffsetY + runState.Vision.ResultOffset.Y;
									this.CCD_Pos_List[this.savePosIndex + s].Cp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_Angle;
									break;
								case SaveMode.XY:
									this.CCD_Pos_List[this.savePosIndex + s].Xp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_COL / 1000.0 + runState.Vision.OffsetX + runState.Vision.ResultOffset.X;
									this.CCD_Pos_List[this.savePosIndex + s].Yp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_ROW / 1000.0 + runState.Vision.OffsetY + runState.Vision.ResultOffset.Y;
									break;
								case SaveMode.X:
									this.CCD_Pos_List[this.savePosIndex + s].Xp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_COL / 1000.0 + runState.Vision.OffsetX + runState.Vision.ResultOffset.X;
									break;
								case SaveMode.Y:
									this.CCD_Pos_List[this.savePosIndex + s].Yp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_ROW / 1000.0 + runState.Vision.OffsetY + runState.Vision.ResultOffset.Y;
									break;
								case SaveMode.C:
									this.CCD_Pos_List[this.savePosIndex + s].Cp = Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults[0].Q_Angle;
									break;
								}
								this.CCD_Pos_List[this.savePosIndex + s].OK = true;
							}
							VisionComplete?.Invoke(this, runState.Vision);
							this.S[4] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else
							{
								runState.ResumeIndex = runState.Index + 1;
								this.S[1] = true;
							}
						}
						else
						{
							this.CCD_Pos_List[this.savePosIndex].OK = false;
							base.ALM_Code = DJ_ALM.RunError;
							this.S[4] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else if (runState.Vision.NG_Goto > 0)
							{
								base.ALM_Code = DJ_ALM.Ready;
								runState.ResumeIndex = runState.Vision.NG_Goto;
								this.S[1] = true;
							}
							else
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
						}
					}
					// S[5] polls the AOI job through its flag on each pass while Busy holds.
					if (this.S[5] && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
					{
						switch (this.AOI[this.taskIndex].Flag)
						{
						// State.成功 resets the flag to State.无效 and moves on to the next row, or
						// stops the run on the last row.
						case State.成功:
							this.AOI[this.taskIndex].Flag = State.无效;
							this.S[5] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else
							{
								runState.ResumeIndex = runState.Index + 1;
								this.S[1] = true;
							}
							break;
						// State.失败 raises Vision_Error. If arrays exist and the row lies after
						// StartRow and up to EndRow of the array at arrayIndex, S[1] resumes at
						// EndRow; otherwise the run stops. With StartRow 5 and EndRow 12, row 8
						// resumes at 12 while row 5 stops.
						case State.失败:
							this.AOI[this.taskIndex].Flag = State.无效;
							base.ALM_Code = DJ_ALM.Vision_Error;
							this.S[5] = false;
							if (DJArray.Count > 0)
							{
								if (runState.Index > DJArray[(int)this.arrayIndex].StartRow && runState.Index <= DJArray[(int)this.arrayIndex].EndRow)
								{
									runState.ResumeIndex = DJArray[(int)this.arrayIndex].EndRow;
									this.S[1] = true;
								}
								else
								{
									YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
								}
							}
							else
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							break;
						// State.手动确认 waits for Man on this camera to read false. With results, the
						// flag goes to State.执行 when IsRetry is set, so Work runs again, and to
						// State.成功 otherwise. With no results it goes to State.失败.
						case State.手动确认:
							if (!Main.Camera.Camera.Cam.Man[base.CameraNum])
							{
								if (Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults.Count > 0)
								{
									if (this.IsRetry)
									{
										this.AOI[this.taskIndex].Flag = State.执行;
									}
									else
									{
										this.AOI[this.taskIndex].Flag = State.成功;
									}
								}
								else
								{
									this.AOI[this.taskIndex].Flag = State.失败;
								}
							}
							break;
						default:
							// Any other flag, State.执行 included, calls Work on each pass with the
							// AOI step, its flag entry, the group, 0, taskIndex and templateNum.
							this.AOI[this.taskIndex].Work(currentAoi, this.AOI[this.taskIndex], base.GroupIndex, 0, this.taskIndex, this.templateNum);
							break;
						}
					}
					// S[6] drives the action job with the same flag handling as S[5], except that
					// State.手动确认 never retries.
					if (this.S[6] && YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy)
					{
						switch (this.Action[this.taskIndex].Flag)
						{
						case State.成功:
							this.Action[this.taskIndex].Flag = State.无效;
							this.S[6] = false;
							if (runState.Index >= Continue_Obj.Count - 1)
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							else
							{
								runState.ResumeIndex = runState.Index + 1;
								this.S[1] = true;
							}
							break;
						case State.失败:
							this.Action[this.taskIndex].Flag = State.无效;
							base.ALM_Code = DJ_ALM.Vision_Error;
							this.S[6] = false;
							if (DJArray.Count > 0)
							{
								if (runState.Index > DJArray[(int)this.arrayIndex].StartRow && runState.Index <= DJArray[(int)this.arrayIndex].EndRow)
								{
									runState.ResumeIndex = DJArray[(int)this.arrayIndex].EndRow;
									this.S[1] = true;
								}
								else
								{
									YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
								}
							}
							else
							{
								YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
							}
							break;
						case State.手动确认:
							if (!Main.Camera.Camera.Cam.Man[base.CameraNum])
							{
								if (Main.Camera.Camera.Cam.cloneobject.visionOperates[base.CameraNum].VisionResults.Count > 0)
								{
									this.Action[this.taskIndex].Flag = State.成功;
								}
								else
								{
									this.Action[this.taskIndex].Flag = State.失败;
								}
							}
							break;
						default:
							// Work gets currentAction and templateNum, which S[2] set to -1 for
							// action steps.
							this.Action[this.taskIndex].Work(currentAction, this.Action[this.taskIndex], base.GroupIndex, 0, this.taskIndex, this.templateNum);
							break;
						}
					}
				}
				catch (Exception ex)
				{
					// The exception text is appended with a timestamp to a log file under
					// AppDataPath whose name includes the group index. RunErrorState is raised and
					// Busy cleared, so the loop ends after this pass.
					File.AppendAllText(Base.AppDataPath + StringTable.Get(47074) + base.GroupIndex.ToString() + StringTable.Get(49746), DateTime.Now.ToString() + StringTable.Get(49770) + ex.ToString() + StringTable.Get(49780));
					base.ALM_Code = DJ_ALM.RunErrorState;
					YK_Controler.DisBase.Bit_Base[(int)base.GroupIndex].Busy = false;
				}
				// Each pass yields for 1 ms before Busy is tested again.
				Thread.Sleep(1);
			}
			try
			{
				// Stop is called after every exit from the loop, before the outputs are switched
				// off.
				Stop();
				if (!stopped)
				{
					stopped = true;
					if (base.Valve.Count > 0)
					{
						for (int v = 0; v < base.Valve.Count; v++)
						{
							// Valve entries that are not YK_Y are skipped.
							YK_Y yk_Y = base.Valve[v] as YK_Y;
							if (yk_Y != null)
							{
								yk_Y.Y_EX = false;
								yk_Y.Out = false;
							}
						}
					}
					// Every YOut output has Y_EX and Out cleared as well.
					if (base.YOut.Count > 0)
					{
						for (int y = 0; y < base.YOut.Count; y++)
						{
							base.YOut[y].Y_EX = false;
							base.YOut[y].Out = false;
						}
					}
					// All stage flags, S[0] included, are cleared. Nothing in this method sets
					// S[0] again, so a later call passes through no stage until some flag is set
					// elsewhere.
					Array.Clear(this.S, 0, this.S.Length);
					this.pathStarted = false;
					runState.Index = 0;
				}
			}
			catch (Exception ex2)
			{
				// A failure during cleanup is logged in the same way and raises RunErrorState;
				// Busy is not touched, because the loop has already ended.
				File.AppendAllText(Base.AppDataPath + StringTable.Get(47074) + base.GroupIndex.ToString() + StringTable.Get(49746), DateTime.Now.ToString() + StringTable.Get(49770) + ex2.ToString() + StringTable.Get(49780));
				base.ALM_Code = DJ_ALM.RunErrorState;
			}
			finally
			{
				// OnDisComplete runs whether or not the cleanup threw.
				OnDisComplete();
			}
		}
    }
}
