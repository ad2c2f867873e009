/*
 * Rebuilds the 3D overlay preview of a dispensing program from the editor's tree view. The
 * top-level nodes are first converted into program objects and validated. The program is then
 * walked like an interpreter, following Goto jumps, subroutine calls and array loops, so each
 * drawable node is reached once per time the program would run it. The first visit builds and
 * draws the node's contour. Every visit adds one translation matrix to the node's Matrixs list,
 * and a final pass copies those lists into the instanced geometry. The working tables arrayList,
 * arrayEndList and subList are filled during the walk and cleared on every exit.
 */
using HelixToolkit.Wpf.SharpDX;
using Garretor.Motion.TrajectoryPlannings;
using PLC.Control.Main.Language;
using PLC.Data.Main.BaseStructure;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;

namespace PLC.Dispensing.Dis
{
	public partial class DisEdit : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Redraws every overlay from the current tree. It clears the overlay, converts the root's
		/// children into programObjects and checks the enabled ones with ValidateProgram. If
		/// validation fails, only the red status text is set. Otherwise the objects are walked with
		/// j as a program counter, drawing contours and collecting per-visit matrices on each tree
		/// node. Those matrices are then published as geometry instances and the selected node's
		/// properties are shown. Any exception is shown in a message box rather than thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshOverlays(MainViewModel a)
		{
			// Filled by ValidateProgram with the text shown in red when the enabled objects do not
			// pass.
			string errorMessage = "";
			// End point of the most recent positioned node, in all six axes. Line, polyline, arc
			// and curve contours start here. It stays all zero if such a node comes before any
			// positioned node.
			XYZABCPosition lastPosition = default(XYZABCPosition);
			// Dispense state used to colour lines, polylines, arcs and curves: orange when true,
			// white when false. DJ_Actuate sets it; DJ_End and DJ_GroupLine reset it.
			bool glueOn = false;
			// Index of the pending DJ_CallSub, or -1 when none is pending. It is a single slot, so
			// a call reached before the matching DJ_SubEnd replaces the earlier value.
			int returnIndex = -1;
			// Extra translation from the active subroutine call. It is added to every matrix built
			// while the call is active and reset to zero at DJ_SubEnd.
			XYZPosition subOffset = default(XYZPosition);
			// The three tables are rebuilt from scratch on each refresh and also cleared in
			// finally, so their contents are only meaningful inside this call.
			this.arrayList.Clear();
			this.arrayEndList.Clear();
			this.subList.Clear();
			try
			{
				// Clearing the overlay first means an empty tree or a failed validation leaves an
				// empty 3D view rather than stale contours.
				a.Overlays.Default.Clear();
				if (this.treeView1.Nodes.Count == 0)
				{
					return;
				}
				// Both lists are rebuilt in tree order on every refresh; the walk below indexes
				// programObjects with the same index as the tree node.
				this.programObjects.Clear();
				this.enabledObjects.Clear();
				// Only the direct children of the first root node are part of the program; deeper
				// nodes are not visited here.
				for (int i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
				{
					// AuxiliaryNum counts how many times the walk reaches this node in the current
					// refresh. Zero marks the first visit, which does the full rebuild and draw;
					// later visits only add a matrix.
					this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum = 0;
					bool flag = !this.treeView1.Nodes[0].Nodes[i].Enabled;
					if (flag)
					{
						// GetObject is still called for a disabled node but its result is dropped.
						// The null placeholder keeps programObjects[i] aligned with
						// Nodes[0].Nodes[i].
						Dispensing.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
						this.programObjects.Add(null);
					}
					else
					{
						// A node whose Name equals the string returned by RklHDwnc4n(13368) is
						// treated like a disabled node: a null placeholder and no entry in
						// enabledObjects.
						bool flag2 = this.treeView1.Nodes[0].Nodes[i].Name != gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13368);
						if (flag2)
						{
							// An enabled node goes into both lists. programObjects stays
							// index-aligned with the tree, while enabledObjects holds only the
							// enabled entries that validation checks.
							this.programObjects.Add(Dispensing.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis));
							this.enabledObjects.Add(Dispensing.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis));
						}
						else
						{
							Dispensing.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
							this.programObjects.Add(null);
						}
					}
				}
				// Only the enabled objects are validated. On false, the else branch at the end
				// shows errorMessage in red and nothing is drawn.
				bool flag3 = this.ValidateProgram(false, this.enabledObjects.ToArray(), ref errorMessage);
				if (flag3)
				{
					this.statusLabel.ForeColor = System.Drawing.Color.White;
					// The white status text comes from a Message built from five strings returned
					// by the same string lookup.
					this.statusLabel.Text = new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13382), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13392), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13412), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13426), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13440)).String;
					// j acts as a program counter. Goto, CallSub, SubEnd, DJ_Array, DJ_ArrayFollow
					// and DJ_ArrayEnd branches overwrite it with target-1, so the loop's own j++
					// lands exactly on the target. Null placeholders fail every type test and are
					// passed over.
					for (int j = 0; j < this.programObjects.Count; j++)
					{
						// The visit count is read before this visit, so 0 means this is the first
						// time the node is reached in this refresh.
						int auxiliaryNum = this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum;
						object obj = this.programObjects[j];
						// Reaching a DJ_Init runs a pre-scan that fills subList, arrayEndList and
						// arrayList. Array loops and subroutine calls only find their entries
						// after an Init node has been walked.
						bool flag4 = obj is Dispensing.DJ_Init;
						if (flag4)
						{
							Dispensing.DJ_Sub dj_Sub = default(Dispensing.DJ_Sub);
							// The scan starts at index 1, so an object at index 0 is never
							// recorded as a subroutine or array.
							for (int k = 1; k < this.programObjects.Count; k++)
							{
								obj = this.programObjects[k];
								bool flag6 = obj is Dispensing.DJ_Sub;
								if (flag6)
								{
									Dispensing.DJ_Sub sub = (Dispensing.DJ_Sub)obj;
									dj_Sub = sub;
									// The found DJ_Sub is held in dj_Sub with Q57VvTmJcF set to
									// its own index, which CallSub later uses as its jump target.
									dj_Sub.Q57VvTmJcF = k;
								}
								else
								{
									bool flag7 = this.programObjects[k] is Dispensing.DJ_SubEnd;
									if (flag7)
									{
										// A DJ_SubEnd closes the most recent DJ_Sub. FguVeeWIjK
										// gets the end index and the pair goes into subList. A
										// second SubEnd with no new Sub in between adds the same
										// Sub again.
										dj_Sub.FguVeeWIjK = k;
										this.subList.Add(dj_Sub);
									}
								}
							}
							// Every DJ_ArrayEnd is recorded with its own index in ajPVraLRDy,
							// before arrays are matched against them in the next scan.
							for (int l = 1; l < this.programObjects.Count; l++)
							{
								obj = this.programObjects[l];
								bool flag8 = obj is Dispensing.DJ_ArrayEnd;
								if (flag8)
								{
									Dispensing.DJ_ArrayEnd dj_ArrayEnd = (Dispensing.DJ_ArrayEnd)obj;
									dj_ArrayEnd.ajPVraLRDy = l;
									this.arrayEndList.Add(dj_ArrayEnd);
								}
							}
							// Each DJ_Array is linked to its DJ_ArrayEnd by Num, gets its own
							// index, and is added to arrayList. Each DJ_ArrayFollow gets a
							// synthesized DJ_Array entry.
							for (int m = 1; m < this.programObjects.Count; m++)
							{
								obj = this.programObjects[m];
								bool flag9 = obj is Dispensing.DJ_Array;
								if (flag9)
								{
									Dispensing.DJ_Array array = (Dispensing.DJ_Array)obj;
									bool flag10 = this.arrayEndList.Count > 0;
									if (flag10)
									{
										// The first DJ_ArrayEnd with the same Num wins. If none
										// matches, q6mVRAamJM keeps the value the object already
										// carried.
										for (int n = 0; n < this.arrayEndList.Count; n++)
										{
											bool flag11 = this.arrayEndList[n].Num == array.Num;
											if (flag11)
											{
												array.q6mVRAamJM = this.arrayEndList[n].ajPVraLRDy;
												break;
											}
										}
									}
									// rieVfyd3W4 holds the array's own index. DJ_ArrayEnd jumps to
									// rieVfyd3W4 - 1 so the walk re-enters the DJ_Array node for
									// the next cell.
									array.rieVfyd3W4 = m;
									// The counts become the highest zero-based index, because the
									// loop logic compares with <= and >=. For example, X_Count 3
									// becomes 2, giving X positions 0, 1 and 2.
									array.X_Count--;
									array.Y_Count--;
									array.Z_Count--;
									this.arrayList.Add(array);
								}
								obj = this.programObjects[m];
								bool flag12 = obj is Dispensing.DJ_ArrayFollow;
								if (flag12)
								{
									Dispensing.DJ_ArrayFollow dj_ArrayFollow = (Dispensing.DJ_ArrayFollow)obj;
									bool flag13 = this.arrayEndList.Count > 0;
									if (flag13)
									{
										for (int num2 = 0; num2 < this.arrayEndList.Count; num2++)
										{
											bool flag14 = this.arrayEndList[num2].Num == dj_ArrayFollow.Num;
											if (flag14)
											{
												dj_ArrayFollow.bmxVEtSnbd = this.arrayEndList[num2].ajPVraLRDy;
												break;
											}
										}
									}
									dj_ArrayFollow.af6VyMZKXQ = m;
									// The follow entry in arrayList carries only Num, its own
									// index and the matched end index. Its cell grid, counts and Z
									// offset are copied in later, when the walk reaches the
									// DJ_ArrayFollow node.
									this.arrayList.Add(new Dispensing.DJ_Array
									{
										Num = dj_ArrayFollow.Num,
										rieVfyd3W4 = dj_ArrayFollow.af6VyMZKXQ,
										q6mVRAamJM = dj_ArrayFollow.bmxVEtSnbd
									});
								}
							}
						}
						else
						{
							// A move point: the first visit copies X, Y, Z, A, B and C into the
							// node's PointContour3D, draws it in DeepSkyBlue and makes it the new
							// lastPosition.
							obj = this.programObjects[j];
							bool flag15 = obj is Dispensing.DJ_Move;
							if (flag15)
							{
								Dispensing.DJ_Move move = (Dispensing.DJ_Move)obj;
								// The contour object lives in the tree node's Tag and is reused
								// across refreshes; it is only created when the Tag is still
								// empty.
								bool flag16 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
								if (flag16)
								{
									this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D();
								}
								bool flag17 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
								if (flag17)
								{
									this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
								}
								PointContour3D pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
								pointContour3D.MainIndex = j;
								// Only the first visit in this refresh rebuilds geometry and draws
								// it. Later visits from loops or calls fall to the else branch and
								// only contribute a matrix.
								bool flag18 = auxiliaryNum == 0;
								if (flag18)
								{
									// The matrix list is emptied on the first visit, so the list
									// built below holds only this refresh's visits.
									this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
									pointContour3D.Point.X = move.X;
									pointContour3D.Point.Y = move.Y;
									pointContour3D.Point.Z = move.Z;
									pointContour3D.Point.A = move.A;
									pointContour3D.Point.B = move.B;
									pointContour3D.Point.C = move.C;
									// The 16-value Matrix3D is an identity with a translation of
									// GetOffsetX/Y/Z plus subOffset. For example, with
									// GetOffsetX() returning 5 and a call's X_Offset of 20, the X
									// translation is 25. ToMatrix converts it for the SharpDX
									// geometry.
									this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
									// The point is added to the overlay before FillColor is set,
									// so a selected node is added as DeepSkyBlue and then
									// recoloured green.
									a.Overlays.Default.AddPoint(pointContour3D, global::System.Windows.Media.Colors.DeepSkyBlue);
									// SelectionPosition is compared with the program index j,
									// which is the same as the tree node index.
									bool flag19 = j == this.SelectionPosition;
									if (flag19)
									{
										pointContour3D.FillColor = global::System.Windows.Media.Colors.Green;
									}
									// Later line, arc, polyline and curve nodes start from this
									// position.
									lastPosition.X = move.X;
									lastPosition.Y = move.Y;
									lastPosition.Z = move.Z;
									lastPosition.A = move.A;
									lastPosition.B = move.B;
									lastPosition.C = move.C;
								}
								else
								{
									// A repeat visit adds one matrix when the list has not yet
									// reached the visit count. For example, on the third visit
									// auxiliaryNum is 2; if Matrixs.Count is 2, a third matrix is
									// added.
									bool flag20 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
									if (flag20)
									{
										this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
									}
								}
								// The visit count goes up on every visit, so the next time the
								// walk reaches this node it takes the repeat branch.
								this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
							}
							else
							{
								obj = this.programObjects[j];
								bool flag21 = obj is Dispensing.DJ_Start;
								if (flag21)
								{
									// A start point is handled like a move point: the same lazy
									// Tag, DeepSkyBlue point, green selection and lastPosition
									// update.
									Dispensing.DJ_Start start = (Dispensing.DJ_Start)obj;
									bool flag22 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
									if (flag22)
									{
										this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D();
									}
									bool flag23 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
									if (flag23)
									{
										this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
									}
									PointContour3D pointContour3D2 = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
									pointContour3D2.MainIndex = j;
									bool flag24 = auxiliaryNum == 0;
									if (flag24)
									{
										this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
										pointContour3D2.Point.X = start.X;
										pointContour3D2.Point.Y = start.Y;
										pointContour3D2.Point.Z = start.Z;
										pointContour3D2.Point.A = start.A;
										pointContour3D2.Point.B = start.B;
										pointContour3D2.Point.C = start.C;
										this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
										a.Overlays.Default.AddPoint(pointContour3D2, global::System.Windows.Media.Colors.DeepSkyBlue);
										bool flag25 = j == this.SelectionPosition;
										if (flag25)
										{
											pointContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
										}
										lastPosition.X = start.X;
										lastPosition.Y = start.Y;
										lastPosition.Z = start.Z;
										lastPosition.A = start.A;
										lastPosition.B = start.B;
										lastPosition.C = start.C;
									}
									else
									{
										bool flag26 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
										if (flag26)
										{
											this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
										}
									}
									this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
								}
								else
								{
									// DJ_End only turns the dispense state off; it draws nothing
									// and does not move lastPosition.
									bool flag27 = this.programObjects[j] is Dispensing.DJ_End;
									if (flag27)
									{
										glueOn = false;
									}
									else
									{
										obj = this.programObjects[j];
										bool flag28 = obj is Dispensing.DJ_Line;
										if (flag28)
										{
											// A straight segment from lastPosition to the node's
											// own coordinates. Both end points carry the node
											// index so picking either one maps back to this node.
											Dispensing.DJ_Line line = (Dispensing.DJ_Line)obj;
											bool flag29 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
											if (flag29)
											{
												this.treeView1.Nodes[0].Nodes[j].Tag = new LineContour3D();
											}
											bool flag30 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
											if (flag30)
											{
												this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
											}
											LineContour3D lineContour3D = (LineContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
											lineContour3D.MainIndex = j;
											lineContour3D.Start.MainIndex = j;
											lineContour3D.End.MainIndex = j;
											bool flag31 = auxiliaryNum == 0;
											if (flag31)
											{
												this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
												// The start is copied from lastPosition on the first
												// visit only. It is therefore whatever position was
												// current when the walk first reached this line.
												lineContour3D.Start.Point.X = lastPosition.X;
												lineContour3D.Start.Point.Y = lastPosition.Y;
												lineContour3D.Start.Point.Z = lastPosition.Z;
												lineContour3D.Start.Point.A = lastPosition.A;
												lineContour3D.Start.Point.B = lastPosition.B;
												lineContour3D.Start.Point.C = lastPosition.C;
												lineContour3D.End.Point.X = line.X;
												lineContour3D.End.Point.Y = line.Y;
												lineContour3D.End.Point.Z = line.Z;
												lineContour3D.End.Point.A = line.A;
												lineContour3D.End.Point.B = line.B;
												lineContour3D.End.Point.C = line.C;
												this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
												// The colour reflects glueOn at the first visit;
												// later visits do not redraw, so a line reached
												// again in another state keeps its first colour.
												bool flag32 = glueOn;
												if (flag32)
												{
													a.Overlays.Default.AddLine(lineContour3D, global::System.Windows.Media.Colors.Orange);
												}
												else
												{
													a.Overlays.Default.AddLine(lineContour3D, global::System.Windows.Media.Colors.White);
												}
												bool flag33 = j == this.SelectionPosition;
												if (flag33)
												{
													lineContour3D.FillColor = global::System.Windows.Media.Colors.Green;
												}
												lastPosition.X = line.X;
												lastPosition.Y = line.Y;
												lastPosition.Z = line.Z;
												lastPosition.A = line.A;
												lastPosition.B = line.B;
												lastPosition.C = line.C;
											}
											else
											{
												bool flag34 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
												if (flag34)
												{
													this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
												}
											}
											this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
										}
										else
										{
											obj = this.programObjects[j];
											bool flag35 = obj is Dispensing.DJ_Lines;
											if (flag35)
											{
												// A polyline starts at lastPosition and runs through
												// every entry of Position, rebuilt from scratch on
												// the first visit.
												Dispensing.DJ_Lines dj_Lines = (Dispensing.DJ_Lines)obj;
												bool flag36 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
												if (flag36)
												{
													this.treeView1.Nodes[0].Nodes[j].Tag = new PolylineContour3D();
												}
												bool flag37 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
												if (flag37)
												{
													this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
												}
												PolylineContour3D polylineContour3D = (PolylineContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
												polylineContour3D.MainIndex = j;
												bool flag38 = auxiliaryNum == 0;
												if (flag38)
												{
													this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
													polylineContour3D.Points.Clear();
													// The start point added from lastPosition does not
													// get MainIndex set; only the points taken from
													// Position are tagged with j.
													polylineContour3D.Points.Add(new PointContour3D(lastPosition.X, lastPosition.Y, lastPosition.Z, lastPosition.A, lastPosition.B, lastPosition.C));
													for (int num2 = 0; num2 < dj_Lines.Position.Count; num2++)
													{
														polylineContour3D.Points.Add(new PointContour3D(dj_Lines.Position[num2].X, dj_Lines.Position[num2].Y, dj_Lines.Position[num2].Z, dj_Lines.Position[num2].A, dj_Lines.Position[num2].B, dj_Lines.Position[num2].C));
														polylineContour3D.Points[polylineContour3D.Points.Count - 1].MainIndex = j;
													}
													// The instance list is created when missing. It is
													// replaced by the Matrixs array in the final pass.
													bool flag39 = polylineContour3D.GeometryModel.Instances == null;
													if (flag39)
													{
														polylineContour3D.GeometryModel.Instances = new List<Matrix>();
													}
													this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
													bool flag40 = glueOn;
													if (flag40)
													{
														a.Overlays.Default.AddPolyline(polylineContour3D, global::System.Windows.Media.Colors.Orange);
													}
													else
													{
														a.Overlays.Default.AddPolyline(polylineContour3D, global::System.Windows.Media.Colors.White);
													}
													bool flag41 = j == this.SelectionPosition;
													if (flag41)
													{
														polylineContour3D.FillColor = global::System.Windows.Media.Colors.Green;
													}
													// With an empty Position list the polyline has only
													// its start point, and lastPosition is left
													// unchanged.
													bool flag42 = dj_Lines.Position.Count > 0;
													if (flag42)
													{
														lastPosition.X = dj_Lines.Position[dj_Lines.Position.Count - 1].X;
														lastPosition.Y = dj_Lines.Position[dj_Lines.Position.Count - 1].Y;
														lastPosition.Z = dj_Lines.Position[dj_Lines.Position.Count - 1].Z;
														lastPosition.A = dj_Lines.Position[dj_Lines.Position.Count - 1].A;
														lastPosition.B = dj_Lines.Position[dj_Lines.Position.Count - 1].B;
														lastPosition.C = dj_Lines.Position[dj_Lines.Position.Count - 1].C;
													}
												}
												else
												{
													bool flag43 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
													if (flag43)
													{
														this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
													}
												}
												this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
											}
											else
											{
												obj = this.programObjects[j];
												bool flag44 = obj is Dispensing.DJ_GroupLine;
												if (flag44)
												{
													// A grouped line uses its own Start and End points
													// instead of lastPosition, and it never changes
													// lastPosition.
													Dispensing.DJ_GroupLine groupLine = (Dispensing.DJ_GroupLine)obj;
													bool flag45 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
													if (flag45)
													{
														this.treeView1.Nodes[0].Nodes[j].Tag = new LineContour3D();
													}
													bool flag46 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
													if (flag46)
													{
														this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
													}
													LineContour3D lineContour3D2 = (LineContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
													// EnableStartMove is set on every visit, not only
													// the first.
													lineContour3D2.EnableStartMove = true;
													lineContour3D2.MainIndex = j;
													lineContour3D2.Start.MainIndex = j;
													lineContour3D2.End.MainIndex = j;
													bool flag47 = auxiliaryNum == 0;
													if (flag47)
													{
														this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
														// Only X, Y and Z are taken from the group line; A,
														// B and C of both ends are set to zero.
														lineContour3D2.Start.Point.X = groupLine.Start.X;
														lineContour3D2.Start.Point.Y = groupLine.Start.Y;
														lineContour3D2.Start.Point.Z = groupLine.Start.Z;
														lineContour3D2.Start.Point.A = 0.0;
														lineContour3D2.Start.Point.B = 0.0;
														lineContour3D2.Start.Point.C = 0.0;
														lineContour3D2.End.Point.X = groupLine.End.X;
														lineContour3D2.End.Point.Y = groupLine.End.Y;
														lineContour3D2.End.Point.Z = groupLine.End.Z;
														lineContour3D2.End.Point.A = 0.0;
														lineContour3D2.End.Point.B = 0.0;
														lineContour3D2.End.Point.C = 0.0;
														// Extend_F and Extend_R are passed to the line
														// geometry as StartExtend and EndExtend.
														lineContour3D2.Line.StartExtend = groupLine.Extend_F;
														lineContour3D2.Line.EndExtend = groupLine.Extend_R;
														this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
														// The group line's own Value decides its colour
														// (orange above zero, white otherwise), independent
														// of glueOn.
														bool flag48 = groupLine.Value > 0.0;
														if (flag48)
														{
															a.Overlays.Default.AddLine(lineContour3D2, global::System.Windows.Media.Colors.Orange);
														}
														else
														{
															a.Overlays.Default.AddLine(lineContour3D2, global::System.Windows.Media.Colors.White);
														}
														bool flag49 = j == this.SelectionPosition;
														if (flag49)
														{
															lineContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
														}
													}
													else
													{
														bool flag50 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
														if (flag50)
														{
															this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
														}
													}
													this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
													// After a group line the dispense state is off, so a
													// following line, polyline, arc or curve draws white
													// until another DJ_Actuate turns it on.
													glueOn = false;
												}
												else
												{
													obj = this.programObjects[j];
													bool flag51 = obj is Dispensing.DJ_Dot;
													if (flag51)
													{
														// A dot is a point whose colour comes from its own
														// Value: orange when above zero, white otherwise.
														// Like a move point, it updates lastPosition.
														Dispensing.DJ_Dot dot = (Dispensing.DJ_Dot)obj;
														bool flag52 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
														if (flag52)
														{
															this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D();
														}
														bool flag53 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
														if (flag53)
														{
															this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
														}
														PointContour3D pointContour3D3 = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
														pointContour3D3.MainIndex = j;
														bool flag54 = auxiliaryNum == 0;
														if (flag54)
														{
															this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
															pointContour3D3.Point.X = dot.X;
															pointContour3D3.Point.Y = dot.Y;
															pointContour3D3.Point.Z = dot.Z;
															pointContour3D3.Point.A = dot.A;
															pointContour3D3.Point.B = dot.B;
															pointContour3D3.Point.C = dot.C;
															this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
															bool flag55 = dot.Value > 0.0;
															if (flag55)
															{
																a.Overlays.Default.AddPoint(pointContour3D3, global::System.Windows.Media.Colors.Orange);
															}
															else
															{
																a.Overlays.Default.AddPoint(pointContour3D3, global::System.Windows.Media.Colors.White);
															}
															bool flag56 = j == this.SelectionPosition;
															if (flag56)
															{
																pointContour3D3.FillColor = global::System.Windows.Media.Colors.Green;
															}
															lastPosition.X = dot.X;
															lastPosition.Y = dot.Y;
															lastPosition.Z = dot.Z;
															lastPosition.A = dot.A;
															lastPosition.B = dot.B;
															lastPosition.C = dot.C;
														}
														else
														{
															bool flag57 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
															if (flag57)
															{
																this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
															}
														}
														this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
													}
													else
													{
														obj = this.programObjects[j];
														bool flag58 = obj is Dispensing.DJ_Actuate;
														if (flag58)
														{
															Dispensing.DJ_Actuate actuate = (Dispensing.DJ_Actuate)obj;
															// Actuate draws nothing. Convert.ToBoolean of its
															// Value sets glueOn for the line, polyline, arc and
															// curve nodes reached after it.
															glueOn = Convert.ToBoolean(actuate.Value);
														}
														else
														{
															obj = this.programObjects[j];
															bool flag59 = obj is Dispensing.DJ_Arc_Pass;
															if (flag59)
															{
																// A three-point arc from lastPosition through Pass
																// to the node's end point. All three points are
																// tagged with j.
																Dispensing.DJ_Arc_Pass dj_Arc_Pass = (Dispensing.DJ_Arc_Pass)obj;
																bool flag60 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																if (flag60)
																{
																	this.treeView1.Nodes[0].Nodes[j].Tag = new CurveContour3D();
																}
																bool flag61 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																if (flag61)
																{
																	this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																}
																CurveContour3D curveContour3D = (CurveContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																curveContour3D.MainIndex = j;
																bool flag62 = auxiliaryNum == 0;
																if (flag62)
																{
																	this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																	curveContour3D.Points.Clear();
																	// The three points are recreated on each first
																	// visit, so stale points from an earlier refresh
																	// never remain.
																	curveContour3D.Points.Add(new PointContour3D());
																	curveContour3D.Points.Add(new PointContour3D());
																	curveContour3D.Points.Add(new PointContour3D());
																	curveContour3D.Points[0].Point.X = lastPosition.X;
																	curveContour3D.Points[0].Point.Y = lastPosition.Y;
																	curveContour3D.Points[0].Point.Z = lastPosition.Z;
																	curveContour3D.Points[0].Point.A = lastPosition.A;
																	curveContour3D.Points[0].Point.B = lastPosition.B;
																	curveContour3D.Points[0].Point.C = lastPosition.C;
																	curveContour3D.Points[0].MainIndex = j;
																	curveContour3D.Points[1].Point.X = dj_Arc_Pass.Pass.X;
																	curveContour3D.Points[1].Point.Y = dj_Arc_Pass.Pass.Y;
																	curveContour3D.Points[1].Point.Z = dj_Arc_Pass.Pass.Z;
																	// Only X, Y and Z of the pass point are used; its A,
																	// B and C are zero.
																	curveContour3D.Points[1].Point.A = 0.0;
																	curveContour3D.Points[1].Point.B = 0.0;
																	curveContour3D.Points[1].Point.C = 0.0;
																	curveContour3D.Points[1].MainIndex = j;
																	curveContour3D.Points[2].Point.X = dj_Arc_Pass.X;
																	curveContour3D.Points[2].Point.Y = dj_Arc_Pass.Y;
																	curveContour3D.Points[2].Point.Z = dj_Arc_Pass.Z;
																	curveContour3D.Points[2].Point.A = dj_Arc_Pass.A;
																	curveContour3D.Points[2].Point.B = dj_Arc_Pass.B;
																	curveContour3D.Points[2].Point.C = dj_Arc_Pass.C;
																	curveContour3D.Points[2].MainIndex = j;
																	// Update is called after all three points are set so
																	// the curve geometry is rebuilt from them.
																	curveContour3D.Update();
																	this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																	bool flag63 = glueOn;
																	if (flag63)
																	{
																		a.Overlays.Default.AddCurve(curveContour3D, global::System.Windows.Media.Colors.Orange);
																	}
																	else
																	{
																		a.Overlays.Default.AddCurve(curveContour3D, global::System.Windows.Media.Colors.White);
																	}
																	bool flag64 = j == this.SelectionPosition;
																	if (flag64)
																	{
																		curveContour3D.FillColor = global::System.Windows.Media.Colors.Green;
																	}
																	lastPosition.X = dj_Arc_Pass.X;
																	lastPosition.Y = dj_Arc_Pass.Y;
																	lastPosition.Z = dj_Arc_Pass.Z;
																	lastPosition.A = dj_Arc_Pass.A;
																	lastPosition.B = dj_Arc_Pass.B;
																	lastPosition.C = dj_Arc_Pass.C;
																}
																else
																{
																	bool flag65 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
																	if (flag65)
																	{
																		this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																	}
																}
																this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
															}
															else
															{
																obj = this.programObjects[j];
																bool flag66 = obj is Dispensing.DJ_Arc_Cen;
																if (flag66)
																{
																	// A centre-defined arc: start at lastPosition,
																	// centre from Cen, end at the node's coordinates.
																	// Direction and turn count come from the node.
																	Dispensing.DJ_Arc_Cen dj_Arc_Cen = (Dispensing.DJ_Arc_Cen)obj;
																	bool flag67 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																	if (flag67)
																	{
																		this.treeView1.Nodes[0].Nodes[j].Tag = new CurveContour3D();
																	}
																	bool flag68 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																	if (flag68)
																	{
																		this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																	}
																	CurveContour3D curveContour3D2 = (CurveContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																	curveContour3D2.MainIndex = j;
																	bool flag69 = auxiliaryNum == 0;
																	if (flag69)
																	{
																		this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																		// The curve mode is the node's Type shifted by 2.
																		// For example, Type 0 gives PathIntplCurveType value
																		// 2 and Type 1 gives value 3.
																		curveContour3D2.Mode = (TrajectoryPlanning.PathIntplCurveType)(2 + (int)dj_Arc_Cen.Type);
																		curveContour3D2.Dir = dj_Arc_Cen.ArcDir;
																		curveContour3D2.NumOfTurns = dj_Arc_Cen.Circle;
																		curveContour3D2.Points.Clear();
																		curveContour3D2.Points.Add(new PointContour3D());
																		curveContour3D2.Points.Add(new PointContour3D());
																		curveContour3D2.Points.Add(new PointContour3D());
																		curveContour3D2.Points[0].Point.X = lastPosition.X;
																		curveContour3D2.Points[0].Point.Y = lastPosition.Y;
																		curveContour3D2.Points[0].Point.Z = lastPosition.Z;
																		curveContour3D2.Points[0].Point.A = lastPosition.A;
																		curveContour3D2.Points[0].Point.B = lastPosition.B;
																		curveContour3D2.Points[0].Point.C = lastPosition.C;
																		curveContour3D2.Points[0].MainIndex = j;
																		curveContour3D2.Points[1].Point.X = dj_Arc_Cen.Cen.X;
																		curveContour3D2.Points[1].Point.Y = dj_Arc_Cen.Cen.Y;
																		// The centre takes X and Y from Cen but Z from the
																		// arc's own end Z.
																		curveContour3D2.Points[1].Point.Z = dj_Arc_Cen.Z;
																		curveContour3D2.Points[1].Point.A = 0.0;
																		curveContour3D2.Points[1].Point.B = 0.0;
																		curveContour3D2.Points[1].Point.C = 0.0;
																		curveContour3D2.Points[1].MainIndex = j;
																		curveContour3D2.Points[2].Point.X = dj_Arc_Cen.X;
																		curveContour3D2.Points[2].Point.Y = dj_Arc_Cen.Y;
																		curveContour3D2.Points[2].Point.Z = dj_Arc_Cen.Z;
																		curveContour3D2.Points[2].Point.A = dj_Arc_Cen.A;
																		curveContour3D2.Points[2].Point.B = dj_Arc_Cen.B;
																		curveContour3D2.Points[2].Point.C = dj_Arc_Cen.C;
																		curveContour3D2.Points[2].MainIndex = j;
																		curveContour3D2.Update();
																		this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																		bool flag70 = glueOn;
																		if (flag70)
																		{
																			a.Overlays.Default.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.Orange);
																		}
																		else
																		{
																			a.Overlays.Default.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.White);
																		}
																		bool flag71 = j == this.SelectionPosition;
																		if (flag71)
																		{
																			curveContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
																		}
																		lastPosition.X = dj_Arc_Cen.X;
																		lastPosition.Y = dj_Arc_Cen.Y;
																		lastPosition.Z = dj_Arc_Cen.Z;
																		lastPosition.A = dj_Arc_Cen.A;
																		lastPosition.B = dj_Arc_Cen.B;
																		lastPosition.C = dj_Arc_Cen.C;
																	}
																	else
																	{
																		bool flag72 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
																		if (flag72)
																		{
																			this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																		}
																	}
																	this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
																}
																else
																{
																	obj = this.programObjects[j];
																	bool flag73 = obj is Dispensing.DJ_Curve;
																	if (flag73)
																	{
																		// A free curve from lastPosition through every entry
																		// of Position, tagged with j and rebuilt with Update
																		// on the first visit.
																		Dispensing.DJ_Curve dj_Curve = (Dispensing.DJ_Curve)obj;
																		bool flag74 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																		if (flag74)
																		{
																			this.treeView1.Nodes[0].Nodes[j].Tag = new CurveContour3D();
																		}
																		bool flag75 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																		if (flag75)
																		{
																			this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																		}
																		CurveContour3D curveContour3D3 = (CurveContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																		curveContour3D3.MainIndex = j;
																		bool flag76 = auxiliaryNum == 0;
																		if (flag76)
																		{
																			this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																			curveContour3D3.Points.Clear();
																			curveContour3D3.Points.Add(new PointContour3D(lastPosition.X, lastPosition.Y, lastPosition.Z, lastPosition.A, lastPosition.B, lastPosition.C));
																			// The bound Count - 1 with <= visits each Position
																			// entry once, the same as < Count.
																			for (int num3 = 0; num3 <= dj_Curve.Position.Count - 1; num3++)
																			{
																				curveContour3D3.Points.Add(new PointContour3D(dj_Curve.Position[num3].X, dj_Curve.Position[num3].Y, dj_Curve.Position[num3].Z, dj_Curve.Position[num3].A, dj_Curve.Position[num3].B, dj_Curve.Position[num3].C));
																				curveContour3D3.Points[curveContour3D3.Points.Count - 1].MainIndex = j;
																			}
																			curveContour3D3.Update();
																			// Curves set their instance matrices directly on the
																			// geometry and on every control point, and also
																			// collect them in Matrixs.
																			List<Matrix> list = new List<Matrix>
																			{
																				new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix()
																			};
																			// list holds the single first-visit matrix. Arrays
																			// made from it go to GeometryModel.Instances and to
																			// each control point, and the same matrix is copied
																			// into Matrixs.
																			curveContour3D3.GeometryModel.Instances = list.ToArray<Matrix>();
																			this.treeView1.Nodes[0].Nodes[j].Matrixs.AddRange(list);
																			for (int num4 = 0; num4 < curveContour3D3.Points.Count; num4++)
																			{
																				curveContour3D3.Points[num4].MovePoint.Instances = list.ToArray<Matrix>();
																			}
																			bool flag77 = glueOn;
																			if (flag77)
																			{
																				a.Overlays.Default.AddCurve(curveContour3D3, global::System.Windows.Media.Colors.Orange);
																			}
																			else
																			{
																				a.Overlays.Default.AddCurve(curveContour3D3, global::System.Windows.Media.Colors.White);
																			}
																			bool flag78 = j == this.SelectionPosition;
																			if (flag78)
																			{
																				curveContour3D3.FillColor = global::System.Windows.Media.Colors.Green;
																			}
																			bool flag79 = dj_Curve.Position.Count > 0;
																			if (flag79)
																			{
																				lastPosition.X = dj_Curve.Position[dj_Curve.Position.Count - 1].X;
																				lastPosition.Y = dj_Curve.Position[dj_Curve.Position.Count - 1].Y;
																				lastPosition.Z = dj_Curve.Position[dj_Curve.Position.Count - 1].Z;
																				lastPosition.A = dj_Curve.Position[dj_Curve.Position.Count - 1].A;
																				lastPosition.B = dj_Curve.Position[dj_Curve.Position.Count - 1].B;
																				lastPosition.C = dj_Curve.Position[dj_Curve.Position.Count - 1].C;
																			}
																		}
																		else
																		{
																			// The repeat check for curves compares with
																			// GeometryModel.Instances.Count rather than
																			// Matrixs.Count. The two grow together because both
																			// get the new matrix below.
																			bool flag80 = auxiliaryNum >= curveContour3D3.GeometryModel.Instances.Count;
																			if (flag80)
																			{
																				List<Matrix> list2 = new List<Matrix>();
																				// Instances is rebuilt as the old matrices plus one
																				// new one, and the same array is pushed to every
																				// control point.
																				list2.AddRange(curveContour3D3.GeometryModel.Instances.ToArray<Matrix>());
																				list2.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																				curveContour3D3.GeometryModel.Instances = list2.ToArray();
																				this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(list2[list2.Count - 1]);
																				for (int num5 = 0; num5 < curveContour3D3.Points.Count; num5++)
																				{
																					curveContour3D3.Points[num5].MovePoint.Instances = list2.ToArray();
																				}
																			}
																		}
																		this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
																	}
																	else
																	{
																		obj = this.programObjects[j];
																		bool flag81 = obj is Dispensing.DJ_Vision;
																		if (flag81)
																		{
																			// Vision points are created with a cross figure.
																			// Otherwise they follow the move-point pattern:
																			// DeepSkyBlue, green when selected, and an update of
																			// lastPosition.
																			Dispensing.DJ_Vision vision = (Dispensing.DJ_Vision)obj;
																			bool flag82 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																			if (flag82)
																			{
																				this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D
																				{
																					Figure = PointFigure.Cross
																				};
																			}
																			bool flag83 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																			if (flag83)
																			{
																				this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																			}
																			PointContour3D pointContour3D4 = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																			pointContour3D4.MainIndex = j;
																			bool flag84 = auxiliaryNum == 0;
																			if (flag84)
																			{
																				this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																				pointContour3D4.Point.X = vision.X;
																				pointContour3D4.Point.Y = vision.Y;
																				pointContour3D4.Point.Z = vision.Z;
																				pointContour3D4.Point.A = vision.A;
																				pointContour3D4.Point.B = vision.B;
																				pointContour3D4.Point.C = vision.C;
																				this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																				a.Overlays.Default.AddPoint(pointContour3D4, global::System.Windows.Media.Colors.DeepSkyBlue);
																				bool flag85 = j == this.SelectionPosition;
																				if (flag85)
																				{
																					pointContour3D4.FillColor = global::System.Windows.Media.Colors.Green;
																				}
																				lastPosition.X = vision.X;
																				lastPosition.Y = vision.Y;
																				lastPosition.Z = vision.Z;
																				lastPosition.A = vision.A;
																				lastPosition.B = vision.B;
																				lastPosition.C = vision.C;
																			}
																			else
																			{
																				bool flag86 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
																				if (flag86)
																				{
																					this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																				}
																			}
																			this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
																		}
																		else
																		{
																			obj = this.programObjects[j];
																			bool flag87 = obj is Dispensing.DJ_AOI;
																			if (flag87)
																			{
																				// AOI points are drawn the same way as vision
																				// points: a cross figure created once in the Tag,
																				// then the same draw, selection and lastPosition
																				// steps.
																				Dispensing.DJ_AOI dj_AOI = (Dispensing.DJ_AOI)obj;
																				bool flag88 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																				if (flag88)
																				{
																					this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D
																					{
																						Figure = PointFigure.Cross
																					};
																				}
																				bool flag89 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																				if (flag89)
																				{
																					this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																				}
																				PointContour3D pointContour3D5 = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																				pointContour3D5.MainIndex = j;
																				bool flag90 = auxiliaryNum == 0;
																				if (flag90)
																				{
																					this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																					pointContour3D5.Point.X = dj_AOI.X;
																					pointContour3D5.Point.Y = dj_AOI.Y;
																					pointContour3D5.Point.Z = dj_AOI.Z;
																					pointContour3D5.Point.A = dj_AOI.A;
																					pointContour3D5.Point.B = dj_AOI.B;
																					pointContour3D5.Point.C = dj_AOI.C;
																					this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																					a.Overlays.Default.AddPoint(pointContour3D5, global::System.Windows.Media.Colors.DeepSkyBlue);
																					bool flag91 = j == this.SelectionPosition;
																					if (flag91)
																					{
																						pointContour3D5.FillColor = global::System.Windows.Media.Colors.Green;
																					}
																					lastPosition.X = dj_AOI.X;
																					lastPosition.Y = dj_AOI.Y;
																					lastPosition.Z = dj_AOI.Z;
																					lastPosition.A = dj_AOI.A;
																					lastPosition.B = dj_AOI.B;
																					lastPosition.C = dj_AOI.C;
																				}
																				else
																				{
																					bool flag92 = auxiliaryNum >= this.treeView1.Nodes[0].Nodes[j].Matrixs.Count;
																					if (flag92)
																					{
																						this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																					}
																				}
																				this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
																			}
																			else
																			{
																				obj = this.programObjects[j];
																				bool flag93 = obj is Dispensing.DJ_Altimetry;
																				if (flag93)
																				{
																					// Height-check points use a cross figure like vision
																					// and AOI points.
																					Dispensing.DJ_Altimetry altimetry = (Dispensing.DJ_Altimetry)obj;
																					bool flag94 = this.treeView1.Nodes[0].Nodes[j].Tag == null;
																					if (flag94)
																					{
																						this.treeView1.Nodes[0].Nodes[j].Tag = new PointContour3D
																						{
																							Figure = PointFigure.Cross
																						};
																					}
																					bool flag95 = this.treeView1.Nodes[0].Nodes[j].Matrixs == null;
																					if (flag95)
																					{
																						this.treeView1.Nodes[0].Nodes[j].Matrixs = new List<Matrix>();
																					}
																					PointContour3D pointContour3D6 = (PointContour3D)this.treeView1.Nodes[0].Nodes[j].Tag;
																					pointContour3D6.MainIndex = j;
																					bool flag96 = auxiliaryNum == 0;
																					// Height-check points keep their instances directly
																					// on MovePoint, and also collect them in their
																					// Matrixs list, cleared on the first visit.
																					if (flag96)
																					{
																						this.treeView1.Nodes[0].Nodes[j].Matrixs.Clear();
																						pointContour3D6.Point.X = altimetry.X;
																						pointContour3D6.Point.Y = altimetry.Y;
																						pointContour3D6.Point.Z = altimetry.Z;
																						pointContour3D6.Point.A = altimetry.A;
																						pointContour3D6.Point.B = altimetry.B;
																						pointContour3D6.Point.C = altimetry.C;
																						List<Matrix> list3 = new List<Matrix>
																						{
																							new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix()
																						};
																						// On the first visit the single matrix is set
																						// straight on MovePoint; the final pass later
																						// overwrites it from Matrixs.
																						pointContour3D6.MovePoint.Instances = list3.ToArray<Matrix>();
																						this.treeView1.Nodes[0].Nodes[j].Matrixs.AddRange(list3);
																						a.Overlays.Default.AddPoint(pointContour3D6, global::System.Windows.Media.Colors.DeepSkyBlue);
																						bool flag97 = j == this.SelectionPosition;
																						if (flag97)
																						{
																							pointContour3D6.FillColor = global::System.Windows.Media.Colors.Green;
																						}
																						lastPosition.X = altimetry.X;
																						lastPosition.Y = altimetry.Y;
																						lastPosition.Z = altimetry.Z;
																						lastPosition.A = altimetry.A;
																						lastPosition.B = altimetry.B;
																						lastPosition.C = altimetry.C;
																					}
																					else
																					{
																						// Repeat visits compare with
																						// MovePoint.Instances.Count. The rebuilt array and
																						// the Matrixs list each gain the same new matrix.
																						bool flag98 = auxiliaryNum >= pointContour3D6.MovePoint.Instances.Count;
																						if (flag98)
																						{
																							List<Matrix> list4 = new List<Matrix>();
																							list4.AddRange(pointContour3D6.MovePoint.Instances.ToArray<Matrix>());
																							list4.Add(new Matrix3D(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, this.GetOffsetX() + subOffset.X, this.GetOffsetY() + subOffset.Y, this.GetOffsetZ() + subOffset.Z, 1.0).ToMatrix());
																							pointContour3D6.MovePoint.Instances = list4.ToArray();
																							this.treeView1.Nodes[0].Nodes[j].Matrixs.Add(list4[list4.Count - 1]);
																						}
																					}
																					this.treeView1.Nodes[0].Nodes[j].AuxiliaryNum++;
																				}
																				else
																				{
																					// DJ_Array marks the start of a loop body. Each time
																					// the walk reaches it, the entry's counters are
																					// moved to the next enabled cell and the cell offset
																					// is computed. If no enabled cell remains, the walk
																					// jumps to the matching DJ_ArrayEnd.
																					DisEdit.ArrayLookup arrayLookup = new DisEdit.ArrayLookup();
																					obj = this.programObjects[j];
																					bool flag99 = obj is Dispensing.DJ_Array;
																					if (flag99)
																					{
																						arrayLookup.Array = (Dispensing.DJ_Array)obj;
																						// The node is stored in the lookup so the IsArray
																						// predicate can test arrayList entries. The entry
																						// found replaces it, bringing the indices and
																						// reduced counts from the pre-scan.
																						arrayLookup.Array = this.arrayList.Find(new Predicate<Dispensing.DJ_Array>(arrayLookup.IsArray));
																						int num6 = this.arrayList.IndexOf(arrayLookup.Array);
																						// Disabled cells in Enables are passed over.
																						// lcpVNP3nPJ is bounded by X_Count and Xc5VSOmDfY by
																						// Y_Count; a mode other than these two skips no
																						// cells.
																						switch (arrayLookup.Array.Mode)
																						{
																						case Dispensing.ArrayMode.XY_Sort:
																							// XY_Sort advances lcpVNP3nPJ first. Past X_Count it
																							// wraps to 0 and Xc5VSOmDfY advances instead.
																							while (!arrayLookup.Array.Enables[arrayLookup.Array.lcpVNP3nPJ, arrayLookup.Array.Xc5VSOmDfY])
																							{
																								arrayLookup.Array.lcpVNP3nPJ++;
																								bool flag100 = arrayLookup.Array.lcpVNP3nPJ > arrayLookup.Array.X_Count;
																								if (flag100)
																								{
																									arrayLookup.Array.lcpVNP3nPJ = 0;
																									arrayLookup.Array.Xc5VSOmDfY++;
																									bool flag101 = arrayLookup.Array.Xc5VSOmDfY > arrayLookup.Array.Y_Count;
																									if (flag101)
																									{
																										// This break leaves the while loop with Xc5VSOmDfY
																										// at Y_Count + 1, which the bounds test below treats
																										// as no cell left.
																										break;
																									}
																								}
																							}
																							break;
																						case Dispensing.ArrayMode.YX_Sort:
																							// YX_Sort is the mirror: Xc5VSOmDfY advances first
																							// and wraps into lcpVNP3nPJ, and the loop exits with
																							// lcpVNP3nPJ at X_Count + 1 when nothing is left.
																							while (!arrayLookup.Array.Enables[arrayLookup.Array.lcpVNP3nPJ, arrayLookup.Array.Xc5VSOmDfY])
																							{
																								arrayLookup.Array.Xc5VSOmDfY++;
																								bool flag102 = arrayLookup.Array.Xc5VSOmDfY > arrayLookup.Array.Y_Count;
																								if (flag102)
																								{
																									arrayLookup.Array.Xc5VSOmDfY = 0;
																									arrayLookup.Array.lcpVNP3nPJ++;
																									bool flag103 = arrayLookup.Array.lcpVNP3nPJ > arrayLookup.Array.X_Count;
																									if (flag103)
																									{
																										break;
																									}
																								}
																							}
																							break;
																						}
																						// A9cVPdAx31 = X_Offset × lcpVNP3nPJ + Y_Offset ×
																						// Xc5VSOmDfY in the plane, and Z_Offset × PQTV5gIac2
																						// in height. For example, X_Offset (10, 0), Y_Offset
																						// (0, 5) and counters (2, 1, 0) give (20, 5, 0).
																						bool flag104 = arrayLookup.Array.lcpVNP3nPJ <= arrayLookup.Array.X_Count && arrayLookup.Array.Xc5VSOmDfY <= arrayLookup.Array.Y_Count;
																						if (flag104)
																						{
																							arrayLookup.Array.A9cVPdAx31.X = arrayLookup.Array.X_Offset.X * (double)arrayLookup.Array.lcpVNP3nPJ + arrayLookup.Array.Y_Offset.X * (double)arrayLookup.Array.Xc5VSOmDfY;
																							arrayLookup.Array.A9cVPdAx31.Y = arrayLookup.Array.Y_Offset.Y * (double)arrayLookup.Array.Xc5VSOmDfY + arrayLookup.Array.X_Offset.Y * (double)arrayLookup.Array.lcpVNP3nPJ;
																							arrayLookup.Array.A9cVPdAx31.Z = arrayLookup.Array.Z_Offset * (double)arrayLookup.Array.PQTV5gIac2;
																						}
																						else
																						{
																							// No enabled cell remains, so the walk continues at
																							// the matching DJ_ArrayEnd (q6mVRAamJM - 1 plus the
																							// loop's increment).
																							j = arrayLookup.Array.q6mVRAamJM - 1;
																						}
																						// The updated entry is stored back at its index, so
																						// the next pass of the loop and DJ_ArrayEnd see the
																						// advanced counters.
																						this.arrayList[num6] = arrayLookup.Array;
																					}
																					else
																					{
																						// A follow array reuses another array's grid. Its
																						// entry copies the enabled cells, counts, A, B, C
																						// and Z offset of the entry found by IsSourceArray,
																						// then steps its own counters the same way as
																						// DJ_Array.
																						DisEdit.ArrayFollowLookup followLookup = new DisEdit.ArrayFollowLookup();
																						obj = this.programObjects[j];
																						bool flag105 = obj is Dispensing.DJ_ArrayFollow;
																						if (flag105)
																						{
																							followLookup.Follow = (Dispensing.DJ_ArrayFollow)obj;
																							// dj_Array supplies the data to copy; dj_Array2 is
																							// the entry that is advanced and written back at
																							// num7.
																							Dispensing.DJ_Array dj_Array = this.arrayList.Find(new Predicate<Dispensing.DJ_Array>(followLookup.IsSourceArray));
																							Dispensing.DJ_Array dj_Array2 = this.arrayList.Find(new Predicate<Dispensing.DJ_Array>(followLookup.IsFollowArray));
																							int num7 = this.arrayList.IndexOf(dj_Array2);
																							// Enables is cloned, so the follow entry gets its
																							// own array and the source's cell grid is never
																							// changed by it.
																							bool flag106 = dj_Array.Enables != null;
																							if (flag106)
																							{
																								dj_Array2.Enables = (bool[,])dj_Array.Enables.Clone();
																								dj_Array2.X_Count = dj_Array.X_Count;
																								dj_Array2.Y_Count = dj_Array.Y_Count;
																								dj_Array2.Z_Count = dj_Array.Z_Count;
																								dj_Array2.A = dj_Array.A;
																								dj_Array2.B = dj_Array.B;
																								dj_Array2.C = dj_Array.C;
																								dj_Array2.Z_Offset = dj_Array.Z_Offset;
																							}
																							// Same cell-skipping rules as for DJ_Array, applied
																							// to the follow entry's own counters and Mode.
																							switch (dj_Array2.Mode)
																							{
																							case Dispensing.ArrayMode.XY_Sort:
																								while (!dj_Array2.Enables[dj_Array2.lcpVNP3nPJ, dj_Array2.Xc5VSOmDfY])
																								{
																									dj_Array2.lcpVNP3nPJ++;
																									bool flag107 = dj_Array2.lcpVNP3nPJ > dj_Array2.X_Count;
																									if (flag107)
																									{
																										dj_Array2.lcpVNP3nPJ = 0;
																										dj_Array2.Xc5VSOmDfY++;
																										bool flag108 = dj_Array2.Xc5VSOmDfY > dj_Array2.Y_Count;
																										if (flag108)
																										{
																											break;
																										}
																									}
																								}
																								break;
																							case Dispensing.ArrayMode.YX_Sort:
																								while (!dj_Array2.Enables[dj_Array2.lcpVNP3nPJ, dj_Array2.Xc5VSOmDfY])
																								{
																									dj_Array2.Xc5VSOmDfY++;
																									bool flag109 = dj_Array2.Xc5VSOmDfY > dj_Array2.Y_Count;
																									if (flag109)
																									{
																										dj_Array2.Xc5VSOmDfY = 0;
																										dj_Array2.lcpVNP3nPJ++;
																										bool flag110 = dj_Array2.lcpVNP3nPJ > dj_Array2.X_Count;
																										if (flag110)
																										{
																											break;
																										}
																									}
																								}
																								break;
																							}
																							bool flag111 = dj_Array2.lcpVNP3nPJ <= dj_Array2.X_Count && dj_Array2.Xc5VSOmDfY <= dj_Array2.Y_Count;
																							if (flag111)
																							{
																								dj_Array2.A9cVPdAx31.X = dj_Array2.X_Offset.X * (double)dj_Array2.lcpVNP3nPJ + dj_Array2.Y_Offset.X * (double)dj_Array2.Xc5VSOmDfY;
																								dj_Array2.A9cVPdAx31.Y = dj_Array2.Y_Offset.Y * (double)dj_Array2.Xc5VSOmDfY + dj_Array2.X_Offset.Y * (double)dj_Array2.lcpVNP3nPJ;
																								dj_Array2.A9cVPdAx31.Z = dj_Array2.Z_Offset * (double)dj_Array2.PQTV5gIac2;
																							}
																							else
																							{
																								// With no enabled cell left, the walk resumes at the
																								// follow entry's end node.
																								j = dj_Array2.q6mVRAamJM - 1;
																							}
																							this.arrayList[num7] = dj_Array2;
																						}
																						else
																						{
																							obj = this.programObjects[j];
																							bool flag112 = obj is Dispensing.DJ_ArrayEnd;
																							if (flag112)
																							{
																								// DJ_ArrayEnd decides whether to loop again. It
																								// advances the counters of the first arrayList entry
																								// with the same Num and jumps back to that entry's
																								// start node, or resets it and lets the walk
																								// continue past this node.
																								Dispensing.DJ_ArrayEnd dj_ArrayEnd2 = (Dispensing.DJ_ArrayEnd)obj;
																								int num8 = 0;
																								// Only the first entry whose Num matches is
																								// advanced; the break after the write-back ends the
																								// search.
																								while (num8 < this.arrayList.Count)
																								{
																									bool flag113 = this.arrayList[num8].Num != dj_ArrayEnd2.Num;
																									if (!flag113)
																									{
																										Dispensing.DJ_Array dj_Array3 = this.arrayList[num8];
																										// In bounds means the current cell was valid, so the
																										// counters are stepped to the next cell; the
																										// out-of-bounds case is handled in the else branch.
																										bool flag114 = dj_Array3.lcpVNP3nPJ <= dj_Array3.X_Count && dj_Array3.Xc5VSOmDfY <= dj_Array3.Y_Count;
																										if (flag114)
																										{
																											switch (dj_Array3.Mode)
																											{
																											// With reduced counts 1, 1, 0 and all cells enabled,
																											// the passes visit (0,0), (1,0), (0,1), (1,1). At
																											// (1,1) the Z test finishes the loop and the walk
																											// moves on, so the body nodes each collect four
																											// matrices.
																											case Dispensing.ArrayMode.XY_Sort:
																												bool flag115 = dj_Array3.lcpVNP3nPJ >= dj_Array3.X_Count;
																												if (flag115)
																												{
																													dj_Array3.lcpVNP3nPJ = 0;
																													bool flag116 = dj_Array3.Xc5VSOmDfY >= dj_Array3.Y_Count;
																													if (flag116)
																													{
																														dj_Array3.Xc5VSOmDfY = 0;
																														// The last layer is done: all counters and the
																														// offset return to zero, and j is left alone so the
																														// walk continues after this DJ_ArrayEnd.
																														bool flag117 = dj_Array3.PQTV5gIac2 >= dj_Array3.Z_Count;
																														if (flag117)
																														{
																															dj_Array3.PQTV5gIac2 = 0;
																															dj_Array3.A9cVPdAx31.X = 0.0;
																															dj_Array3.A9cVPdAx31.Y = 0.0;
																															dj_Array3.A9cVPdAx31.Z = 0.0;
																														}
																														else
																														{
																															dj_Array3.PQTV5gIac2++;
																															// Next layer: X and Y counters are already back at
																															// 0, PQTV5gIac2 advances, and rieVfyd3W4 - 1 returns
																															// the walk to the DJ_Array node.
																															j = dj_Array3.rieVfyd3W4 - 1;
																														}
																													}
																													else
																													{
																														dj_Array3.Xc5VSOmDfY++;
																														j = dj_Array3.rieVfyd3W4 - 1;
																													}
																												}
																												else
																												{
																													dj_Array3.lcpVNP3nPJ++;
																													j = dj_Array3.rieVfyd3W4 - 1;
																												}
																												break;
																											// YX_Sort steps Xc5VSOmDfY first and carries into
																											// lcpVNP3nPJ, then into the layer, with the same
																											// reset at the end of the last layer.
																											case Dispensing.ArrayMode.YX_Sort:
																												bool flag118 = dj_Array3.Xc5VSOmDfY >= dj_Array3.Y_Count;
																												if (flag118)
																												{
																													dj_Array3.Xc5VSOmDfY = 0;
																													bool flag119 = dj_Array3.lcpVNP3nPJ >= dj_Array3.X_Count;
																													if (flag119)
																													{
																														dj_Array3.lcpVNP3nPJ = 0;
																														bool flag120 = dj_Array3.PQTV5gIac2 >= dj_Array3.Z_Count;
																														if (flag120)
																														{
																															dj_Array3.PQTV5gIac2 = 0;
																															dj_Array3.A9cVPdAx31.X = 0.0;
																															dj_Array3.A9cVPdAx31.Y = 0.0;
																															dj_Array3.A9cVPdAx31.Z = 0.0;
																														}
																														else
																														{
																															dj_Array3.PQTV5gIac2++;
																															j = dj_Array3.rieVfyd3W4 - 1;
																														}
																													}
																													else
																													{
																														dj_Array3.lcpVNP3nPJ++;
																														j = dj_Array3.rieVfyd3W4 - 1;
																													}
																												}
																												else
																												{
																													dj_Array3.Xc5VSOmDfY++;
																													j = dj_Array3.rieVfyd3W4 - 1;
																												}
																												break;
																											}
																										}
																										else
																										{
																											// Reached when the DJ_Array step found no enabled
																											// cell left in this layer. X and Y restart at 0, and
																											// either the next layer begins or the loop ends.
																											dj_Array3.lcpVNP3nPJ = 0;
																											dj_Array3.Xc5VSOmDfY = 0;
																											bool flag121 = dj_Array3.PQTV5gIac2 >= dj_Array3.Z_Count;
																											if (flag121)
																											{
																												dj_Array3.PQTV5gIac2 = 0;
																												dj_Array3.A9cVPdAx31.X = 0.0;
																												dj_Array3.A9cVPdAx31.Y = 0.0;
																												dj_Array3.A9cVPdAx31.Z = 0.0;
																											}
																											else
																											{
																												dj_Array3.PQTV5gIac2++;
																												j = dj_Array3.rieVfyd3W4 - 1;
																											}
																										}
																										// Written back so the next time the walk reaches the
																										// DJ_Array node it sees the advanced counters.
																										this.arrayList[num8] = dj_Array3;
																										break;
																									}
																									num8++;
																								}
																							}
																							else
																							{
																								obj = this.programObjects[j];
																								bool flag122 = obj is Dispensing.DJ_Goto;
																								if (flag122)
																								{
																									Dispensing.DJ_Goto dj_Goto = (Dispensing.DJ_Goto)obj;
																									// Goto N sets j to N - 1, so after the loop's
																									// increment the walk resumes at program index N. For
																									// example, Goto 5 continues at index 5.
																									j = dj_Goto.Goto - 1;
																								}
																								else
																								{
																									obj = this.programObjects[j];
																									bool flag123 = obj is Dispensing.DJ_SubEnd;
																									if (flag123)
																									{
																										// A subroutine end only returns when a call is
																										// pending; when the walk reaches a DJ_SubEnd with
																										// returnIndex at -1 it simply moves on.
																										bool flag124 = returnIndex > 0;
																										if (flag124)
																										{
																											subOffset.X = 0.0;
																											subOffset.Y = 0.0;
																											subOffset.Z = 0.0;
																											// The walk resumes at the entry after the
																											// DJ_CallSub, and subOffset is back at zero. The
																											// Count test ends the walk if the restored index
																											// equals the list length.
																											j = returnIndex;
																											returnIndex = -1;
																											bool flag125 = j == this.programObjects.Count;
																											if (flag125)
																											{
																												break;
																											}
																										}
																									}
																									else
																									{
																										obj = this.programObjects[j];
																										// A call finds the first subList entry with the same
																										// Num and jumps to that DJ_Sub's index, so the body
																										// runs with the call's offsets added to every
																										// matrix.
																										bool flag126 = obj is Dispensing.DJ_CallSub;
																										if (flag126)
																										{
																											Dispensing.DJ_CallSub dj_CallSub = (Dispensing.DJ_CallSub)obj;
																											// A call whose Enable is false is passed over, as is
																											// one whose Num matches no entry in subList.
																											bool enable = dj_CallSub.Enable;
																											if (enable)
																											{
																												for (int num9 = 0; num9 < this.subList.Count; num9++)
																												{
																													bool flag127 = this.subList[num9].Num == dj_CallSub.Num;
																													if (flag127)
																													{
																														subOffset.X = dj_CallSub.X_Offset;
																														subOffset.Y = dj_CallSub.Y_Offset;
																														subOffset.Z = dj_CallSub.Z_Offset;
																														// The return point is the call's own index;
																														// DJ_SubEnd restores it and the loop's increment
																														// moves past the call.
																														returnIndex = j;
																														j = this.subList[num9].Q57VvTmJcF;
																														break;
																													}
																												}
																											}
																										}
																										else
																										{
																											// DJ_ProEnd ends the walk; nothing after it is drawn
																											// in this pass.
																											bool flag128 = this.programObjects[j] is Dispensing.DJ_ProEnd;
																											if (flag128)
																											{
																												break;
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
					// The second pass publishes each node's Matrixs as instance matrices on the
					// geometry that the overlay renders. An empty list sets the instances to null.
					for (int num10 = 0; num10 < this.programObjects.Count; num10++)
					{
						object obj = this.programObjects[num10];
						bool flag129 = obj is Dispensing.DJ_Move;
						if (flag129)
						{
							PointContour3D pointContour3D7 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
							bool flag130 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
							if (flag130)
							{
								// Points take the matrices on MovePoint; ToArray gives the
								// geometry a new array built from Matrixs.
								pointContour3D7.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
							}
							else
							{
								pointContour3D7.MovePoint.Instances = null;
							}
						}
						else
						{
							obj = this.programObjects[num10];
							bool flag131 = obj is Dispensing.DJ_Start;
							if (flag131)
							{
								PointContour3D pointContour3D8 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
								bool flag132 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
								if (flag132)
								{
									pointContour3D8.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
								}
								else
								{
									pointContour3D8.MovePoint.Instances = null;
								}
							}
							else
							{
								obj = this.programObjects[num10];
								bool flag133 = obj is Dispensing.DJ_Line;
								if (flag133)
								{
									LineContour3D lineContour3D4 = (LineContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
									bool flag134 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
									if (flag134)
									{
										// Both end handles share the line's instance array so they
										// move with every copy of the line.
										lineContour3D4.Line.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
										lineContour3D4.Start.MovePoint.Instances = lineContour3D4.Line.Instances;
										lineContour3D4.End.MovePoint.Instances = lineContour3D4.Line.Instances;
									}
									else
									{
										lineContour3D4.Line.Instances = null;
										lineContour3D4.Start.MovePoint.Instances = null;
										lineContour3D4.End.MovePoint.Instances = null;
									}
								}
								else
								{
									obj = this.programObjects[num10];
									bool flag135 = obj is Dispensing.DJ_Lines;
									if (flag135)
									{
										PolylineContour3D polylineContour3D2 = (PolylineContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
										bool flag136 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
										if (flag136)
										{
											// Polylines put the matrices on the whole geometry,
											// and every vertex handle shares that same array.
											polylineContour3D2.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
											for (int num12 = 0; num12 < polylineContour3D2.Points.Count; num12++)
											{
												polylineContour3D2.Points[num12].MovePoint.Instances = polylineContour3D2.GeometryModel.Instances;
											}
										}
										else
										{
											polylineContour3D2.GeometryModel.Instances = null;
											for (int num13 = 0; num13 < polylineContour3D2.Points.Count; num13++)
											{
												polylineContour3D2.Points[num13].MovePoint.Instances = null;
											}
										}
									}
									else
									{
										obj = this.programObjects[num10];
										bool flag137 = obj is Dispensing.DJ_GroupLine;
										if (flag137)
										{
											LineContour3D lineContour3D5 = (LineContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
											bool flag138 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
											if (flag138)
											{
												lineContour3D5.Line.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
												lineContour3D5.Start.MovePoint.Instances = lineContour3D5.Line.Instances;
												lineContour3D5.End.MovePoint.Instances = lineContour3D5.Line.Instances;
											}
											else
											{
												lineContour3D5.Line.Instances = null;
												lineContour3D5.Start.MovePoint.Instances = null;
												lineContour3D5.End.MovePoint.Instances = null;
											}
										}
										else
										{
											obj = this.programObjects[num10];
											bool flag139 = obj is Dispensing.DJ_Dot;
											if (flag139)
											{
												PointContour3D pointContour3D9 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
												bool flag140 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
												if (flag140)
												{
													pointContour3D9.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
												}
												else
												{
													pointContour3D9.MovePoint.Instances = null;
												}
											}
											else
											{
												obj = this.programObjects[num10];
												bool flag141 = obj is Dispensing.DJ_Arc_Pass;
												if (flag141)
												{
													CurveContour3D curveContour3D4 = (CurveContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
													bool flag142 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
													if (flag142)
													{
														// Arcs and curves follow the polyline rule. This
														// replaces the instances the curve branch set during
														// the walk.
														curveContour3D4.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
														for (int num14 = 0; num14 < curveContour3D4.Points.Count; num14++)
														{
															curveContour3D4.Points[num14].MovePoint.Instances = curveContour3D4.GeometryModel.Instances;
														}
													}
													else
													{
														curveContour3D4.GeometryModel.Instances = null;
														for (int num15 = 0; num15 < curveContour3D4.Points.Count; num15++)
														{
															curveContour3D4.Points[num15].MovePoint.Instances = null;
														}
													}
												}
												else
												{
													obj = this.programObjects[num10];
													bool flag143 = obj is Dispensing.DJ_Arc_Cen;
													if (flag143)
													{
														CurveContour3D curveContour3D5 = (CurveContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
														bool flag144 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
														if (flag144)
														{
															curveContour3D5.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
															for (int num16 = 0; num16 < curveContour3D5.Points.Count; num16++)
															{
																curveContour3D5.Points[num16].MovePoint.Instances = curveContour3D5.GeometryModel.Instances;
															}
														}
														else
														{
															curveContour3D5.GeometryModel.Instances = null;
															for (int num17 = 0; num17 < curveContour3D5.Points.Count; num17++)
															{
																curveContour3D5.Points[num17].MovePoint.Instances = null;
															}
														}
													}
													else
													{
														obj = this.programObjects[num10];
														bool flag145 = obj is Dispensing.DJ_Curve;
														if (flag145)
														{
															CurveContour3D curveContour3D6 = (CurveContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
															bool flag146 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
															if (flag146)
															{
																curveContour3D6.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
																for (int num18 = 0; num18 < curveContour3D6.Points.Count; num18++)
																{
																	curveContour3D6.Points[num18].MovePoint.Instances = curveContour3D6.GeometryModel.Instances;
																}
															}
															else
															{
																curveContour3D6.GeometryModel.Instances = null;
																for (int num19 = 0; num19 < curveContour3D6.Points.Count; num19++)
																{
																	curveContour3D6.Points[num19].MovePoint.Instances = null;
																}
															}
														}
														else
														{
															obj = this.programObjects[num10];
															bool flag147 = obj is Dispensing.DJ_Vision;
															if (flag147)
															{
																PointContour3D pointContour3D10 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
																bool flag148 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
																if (flag148)
																{
																	pointContour3D10.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
																}
																else
																{
																	pointContour3D10.MovePoint.Instances = null;
																}
															}
															else
															{
																obj = this.programObjects[num10];
																bool flag149 = obj is Dispensing.DJ_AOI;
																if (flag149)
																{
																	PointContour3D pointContour3D11 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
																	bool flag150 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
																	if (flag150)
																	{
																		pointContour3D11.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
																	}
																	else
																	{
																		pointContour3D11.MovePoint.Instances = null;
																	}
																}
																else
																{
																	obj = this.programObjects[num10];
																	bool flag151 = obj is Dispensing.DJ_Altimetry;
																	if (flag151)
																	{
																		PointContour3D pointContour3D12 = (PointContour3D)this.treeView1.Nodes[0].Nodes[num10].Tag;
																		bool flag152 = this.treeView1.Nodes[0].Nodes[num10].Matrixs.Count > 0;
																		if (flag152)
																		{
																			pointContour3D12.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[num10].Matrixs.ToArray();
																		}
																		else
																		{
																			pointContour3D12.MovePoint.Instances = null;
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
					// The properties panel is refreshed after drawing, showing the first selected
					// tree node when SelectionPosition is not negative, or clearing the panel
					// otherwise.
					bool flag153 = this.treeView1.Nodes[0].Nodes.Count > 0 && this.SelectionPosition >= 0;
					if (flag153)
					{
						this.ShowNodeProperties(this.treeView1.SelectedNodes[0]);
					}
					else
					{
						this.ShowNodeProperties(null);
					}
				}
				else
				{
					this.statusLabel.Text = errorMessage;
					this.statusLabel.ForeColor = System.Drawing.Color.Red;
				}
			}
			catch (Exception ex)
			{
				// Any failure during conversion, validation or drawing is shown to the user with
				// the full exception text, and the method returns normally.
				System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
			}
			finally
			{
				// The working tables are emptied on every exit path, so no other method sees
				// leftover loop or subroutine data from this refresh.
				this.arrayList.Clear();
				this.arrayEndList.Clear();
				this.subList.Clear();
			}
		}
	}
}
