/*
 * Redraws the 3D overlay for the dispensing program held in treeView1. It turns each child of the
 * root node into a command object, checks the list with CheckCommands, and then walks the list the
 * way a program run would. The walk carries a running end position and a glue state from one
 * command to the next, so every Line, Lines, Arc_Pass and Curve starts where the previous
 * positioned command ended and is drawn orange or white by glue state. Array, ArrayFollow and
 * ArrayEnd commands make the walk jump back over their body once per enabled cell and layer, and
 * each visit appends a translation matrix to the node's Matrixs list. A second pass hands those
 * lists to the contours as instance matrices. The fields commandItems, arrayStates and arrayEnds
 * are rebuilt on every call, and the node fields Tag, Matrixs and AuxiliaryNum carry per-node
 * drawing state between the two passes.
 */
using HelixToolkit.Wpf.SharpDX;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.Data.Extention;
using PLC.Data.Language;
using PLC.Data.Main;
using PLC.Data.Main.Types;
using PLC.Data.Non_Main.NDispensing;
using PLC.IxroNix.SYTARIX.Control;
using PLC.IxroNix.SYTARIX.Control.MyDialog.Message;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static PLC.IxroNix.SYTARIX.Control.nsTreeview;
namespace PLC.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{
		/// <summary>
		/// Rebuilds the default overlay of viewModel from the current tree. If CheckCommands
		/// rejects the commands, the status label shows its message in red and nothing is drawn,
		/// because the overlay was already cleared. Any exception is caught and shown in a message
		/// box owned by the containing form, so callers never see it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshViewport(MainViewModel viewModel)
		{
			// Receives the error text from CheckCommands. It is shown only when the check fails.
			string text = "";
			// Running end position of the last positioned command. Line, Lines, Arc_Pass and Curve
			// use it as their first point. It is a zeroed default at the start, so a segment that
			// comes before any Move, Start, Dot or earlier segment begins at all-zero coordinates.
			BaseStructure.XYZABCPosition xyzabcPosition = default(BaseStructure.XYZABCPosition);
			// Colour state for the segment about to be drawn: true gives orange, false gives
			// white. Start sets it, End and Dot clear it, and segments copy glueOn into it.
			bool drawActive = false;
			// Glue state as last set by Start or Actuate and cleared by End or Dot. Segments copy
			// it into drawActive, so an Actuate changes colours only through that copy.
			bool glueOn = false;
			// Both array lists are cleared before the early return below, so an empty tree also
			// leaves no array state behind.
			this.arrayStates.Clear();
			this.arrayEnds.Clear();
			try
			{
				// The overlay is cleared before any check, so an empty tree or a failed
				// CheckCommands leaves the viewport with no contours.
				viewModel.Overlays.Default.Clear();
				if (this.treeView1.Nodes.Count == 0)
				{
					return;
				}
				// commandItems gets exactly one entry per child of the root node, either an object
				// or a null placeholder. Index i in commandItems therefore always refers to
				// treeView1.Nodes[0].Nodes[i], and both walks below depend on that.
				this.commandItems.Clear();
				for (int i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
				{
					// Resets the per-node visit counter. The walk reads it as auxiliaryNum to tell
					// the first visit in this call (0) from repeats caused by array jumps.
					this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum = 0;
					if (this.treeView1.Nodes[0].Nodes[i].Enabled)
					{
						// Enabled nodes whose Name differs from the looked-up string become
						// command objects. A node whose Name matches it is handled like a disabled
						// node.
						if (this.treeView1.Nodes[0].Nodes[i].Name != gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13368))
						{
							this.commandItems.Add(DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis));
						}
						else
						{
							// GetObject is still called here, but its result is dropped. The null
							// keeps the index alignment and matches none of the command branches
							// in either walk.
							DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
							this.commandItems.Add(null);
						}
					}
					else
					{
						DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
						this.commandItems.Add(null);
					}
				}
				// Passes false and a snapshot array of the commands. Only a true result leads to
				// drawing, and a false result falls through to the red status text at the end.
				if (this.CheckCommands(false, this.commandItems.ToArray(), ref text))
				{
					this.statusLabel.ForeColor = System.Drawing.Color.White;
					// The status text comes from a Message built from five looked-up strings. Its
					// String property is shown in white.
					this.statusLabel.Text = new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13382), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13392), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13412), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13426), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13440)).String;
					// Main walk. The loop index i is rewritten by the Array, ArrayFollow and
					// ArrayEnd branches to jump back to an array start or forward to its end, so a
					// body of commands can be visited many times in one call. The for loop's own
					// i++ runs after each jump, which is why every jump assigns a position minus
					// one.
					for (int i = 0; i < this.commandItems.Count; i++)
					{
						// Read before this visit increments the counter, so it is 0 on the first
						// visit in this call and 1, 2, ... on the repeats caused by array jumps.
						int auxiliaryNum = this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum;
						object item = this.commandItems[i];
						// An Init item prepares array bookkeeping for the whole list. It is the
						// only branch that fills arrayStates and arrayEnds, so array commands
						// reached before any Init find no state in arrayStates.
						if (item is DispensingKuka.DJ_Init)
						{
							// First scan records every ArrayEnd with its own list index as
							// Position. The array scan below needs these to resolve its end
							// positions. Both scans start at index 1.
							for (int j = 1; j < this.commandItems.Count; j++)
							{
								item = this.commandItems[j];
								if (item is DispensingKuka.DJ_ArrayEnd)
								{
									DispensingKuka.DJ_ArrayEnd dj_ArrayEnd = (DispensingKuka.DJ_ArrayEnd)item;
									dj_ArrayEnd.Position = j;
									this.arrayEnds.Add(dj_ArrayEnd);
								}
							}
							// Second scan registers each Array and ArrayFollow in arrayStates with
							// its start index and the Position of the first ArrayEnd that has the
							// same Num. If no ArrayEnd matches, EndPosition keeps whatever value
							// the object already had.
							for (int k = 1; k < this.commandItems.Count; k++)
							{
								item = this.commandItems[k];
								DispensingKuka.DJ_Array dj_Array;
								if (item is DispensingKuka.DJ_Array)
								{
									dj_Array = (DispensingKuka.DJ_Array)item;
									if (this.arrayEnds.Count > 0)
									{
										for (int endIndex = 0; endIndex < this.arrayEnds.Count; endIndex++)
										{
											if (this.arrayEnds[endIndex].Num == dj_Array.Num)
											{
												dj_Array.EndPosition = this.arrayEnds[endIndex].Position;
												break;
											}
										}
									}
									// StartPosition is the index that ArrayEnd jumps back to,
									// using StartPosition minus one because of the loop's i++.
									dj_Array.StartPosition = k;
									// Turns element counts into the highest valid index, which the
									// cell tests below use with <=. For example, an array set to 3
									// by 2 by 1 ends up with X_Count 2, Y_Count 1 and Z_Count 0,
									// so IndexX runs 0 to 2, IndexY runs 0 to 1, and only layer 0
									// exists.
									dj_Array.X_Count--;
									dj_Array.Y_Count--;
									dj_Array.Z_Count--;
									this.arrayStates.Add(dj_Array);
								}
								item = this.commandItems[k];
								DispensingKuka.DJ_ArrayFollow dj_ArrayFollow;
								if (item is DispensingKuka.DJ_ArrayFollow)
								{
									dj_ArrayFollow = (DispensingKuka.DJ_ArrayFollow)item;
									if (this.arrayEnds.Count > 0)
									{
										for (int followEndIndex = 0; followEndIndex < this.arrayEnds.Count; followEndIndex++)
										{
											if (this.arrayEnds[followEndIndex].Num == dj_ArrayFollow.Num)
											{
												dj_ArrayFollow.EndPosition = this.arrayEnds[followEndIndex].Position;
												break;
											}
										}
									}
									dj_ArrayFollow.StartPosition = k;
									// A follow is stored as a fresh DJ_Array that carries only Num
									// and its two positions. Its counts, Enables and offsets come
									// from the source array when the follow command itself is
									// walked.
									this.arrayStates.Add(new DispensingKuka.DJ_Array
									{
										Num = dj_ArrayFollow.Num,
										StartPosition = dj_ArrayFollow.StartPosition,
										EndPosition = dj_ArrayFollow.EndPosition
									});
								}
							}
						}
						else
						{
							item = this.commandItems[i];
							PointContour3D pointContour3D;
							PolylineContour3D polylineContour3D;
							CurveContour3D curveContour3D;
							// A Move is drawn as a point in DeepSkyBlue. Its Tag is created once
							// as a PointContour3D and reused on later refreshes, and MainIndex
							// records its position in the list.
							if (item is DispensingKuka.DJ_Move)
							{
								DispensingKuka.DJ_Move dj_Move = (DispensingKuka.DJ_Move)item;
								if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
								{
									this.treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
								}
								if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
								{
									this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
								}
								pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
								pointContour3D.MainIndex = i;
								// First visit in this call: the point gets its coordinates from
								// the command, Matrixs is restarted with a single translation, and
								// the point is added to the overlay. Later visits only add
								// translations, so the overlay holds one contour per node no
								// matter how often an array repeats it.
								if (auxiliaryNum == 0)
								{
									this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
									pointContour3D.Point.X = dj_Move.X;
									pointContour3D.Point.Y = dj_Move.Y;
									pointContour3D.Point.Z = dj_Move.Z;
									pointContour3D.Point.A = dj_Move.A;
									pointContour3D.Point.B = dj_Move.B;
									pointContour3D.Point.C = dj_Move.C;
									// Cleared until the second walk, where Instances is assigned
									// from the complete Matrixs list.
									pointContour3D.MovePoint.Instances = null;
									// A Matrix3D initialiser starts from identity, so only the
									// translation from GetOffsetX, GetOffsetY and GetOffsetZ is
									// set. The values are read at the moment of this visit.
									// ToMatrix converts it to the SharpDX matrix type that Matrixs
									// holds.
									this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
									{
										OffsetX = this.GetOffsetX(),
										OffsetY = this.GetOffsetY(),
										OffsetZ = this.GetOffsetZ()
									}.ToMatrix());
									viewModel.Overlays.Default.AddPoint(pointContour3D, System.Windows.Media.Colors.DeepSkyBlue);
									// Highlights the selected command. It runs only on the first
									// visit, since the contour is shared by all of its instances.
									if (i == this.SelectionPosition)
									{
										pointContour3D.FillColor = System.Windows.Media.Colors.Green;
									}
								}
								else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
								{
									// Repeat visit from an array jump. Matrixs was restarted on
									// the first visit and grows by one per visit, so its Count
									// equals auxiliaryNum here. The result is one more translation
									// per repeat, and a Move inside a 3 by 2 array ends with 6
									// matrices.
									this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
									{
										OffsetX = this.GetOffsetX(),
										OffsetY = this.GetOffsetY(),
										OffsetZ = this.GetOffsetZ()
									}.ToMatrix());
								}
								// Counts this visit so the next array repeat takes the branch
								// above.
								this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
								// This Move becomes the start point for the next segment.
								xyzabcPosition.X = dj_Move.X;
								xyzabcPosition.Y = dj_Move.Y;
								xyzabcPosition.Z = dj_Move.Z;
								xyzabcPosition.A = dj_Move.A;
								xyzabcPosition.B = dj_Move.B;
								xyzabcPosition.C = dj_Move.C;
							}
							else
							{
								item = this.commandItems[i];
								LineContour3D lineContour3D;
								if (item is DispensingKuka.DJ_Start)
								{
									// Start is drawn like a Move, with the same first-visit and
									// repeat handling, and it also opens a glue section.
									DispensingKuka.DJ_Start dj_Start = (DispensingKuka.DJ_Start)item;
									if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
									{
										this.treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
									}
									if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
									{
										this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
									}
									pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
									pointContour3D.MainIndex = i;
									if (auxiliaryNum == 0)
									{
										this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
										pointContour3D.Point.X = dj_Start.X;
										pointContour3D.Point.Y = dj_Start.Y;
										pointContour3D.Point.Z = dj_Start.Z;
										pointContour3D.Point.A = dj_Start.A;
										pointContour3D.Point.B = dj_Start.B;
										pointContour3D.Point.C = dj_Start.C;
										this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
										{
											OffsetX = this.GetOffsetX(),
											OffsetY = this.GetOffsetY(),
											OffsetZ = this.GetOffsetZ()
										}.ToMatrix());
										viewModel.Overlays.Default.AddPoint(pointContour3D, System.Windows.Media.Colors.DeepSkyBlue);
										if (i == this.SelectionPosition)
										{
											pointContour3D.FillColor = System.Windows.Media.Colors.Green;
										}
									}
									else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
									{
										this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
										{
											OffsetX = this.GetOffsetX(),
											OffsetY = this.GetOffsetY(),
											OffsetZ = this.GetOffsetZ()
										}.ToMatrix());
									}
									this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
									// Sets both the colour state and the glue state from Start's
									// Value, so the segments that follow are orange when Value
									// converts to true.
									drawActive = Convert.ToBoolean(dj_Start.Value);
									glueOn = drawActive;
									xyzabcPosition.X = dj_Start.X;
									xyzabcPosition.Y = dj_Start.Y;
									xyzabcPosition.Z = dj_Start.Z;
									xyzabcPosition.A = dj_Start.A;
									xyzabcPosition.B = dj_Start.B;
									xyzabcPosition.C = dj_Start.C;
								}
								else if (this.commandItems[i] is DispensingKuka.DJ_End)
								{
									// End closes the glue section: later segments are white until
									// another Start or Actuate turns glue on.
									drawActive = false;
									glueOn = false;
								}
								else
								{
									item = this.commandItems[i];
									if (item is DispensingKuka.DJ_Line)
									{
										// A Line runs from the running position to this command's
										// point. Its Tag is a LineContour3D, and MainIndex is set
										// on the line and on both of its end points.
										DispensingKuka.DJ_Line dj_Line = (DispensingKuka.DJ_Line)item;
										if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
										{
											this.treeView1.Nodes[0].Nodes[i].Tag = new LineContour3D();
										}
										if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
										{
											this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
										}
										lineContour3D = (LineContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
										lineContour3D.MainIndex = i;
										lineContour3D.Start.MainIndex = i;
										lineContour3D.End.MainIndex = i;
										if (auxiliaryNum == 0)
										{
											this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
											// The start point is copied from the previous
											// positioned command at this moment of the walk. It is
											// set only on the first visit, so repeats reuse the
											// geometry and move it with instance matrices.
											lineContour3D.Start.Point.X = xyzabcPosition.X;
											lineContour3D.Start.Point.Y = xyzabcPosition.Y;
											lineContour3D.Start.Point.Z = xyzabcPosition.Z;
											lineContour3D.Start.Point.A = xyzabcPosition.A;
											lineContour3D.Start.Point.B = xyzabcPosition.B;
											lineContour3D.Start.Point.C = xyzabcPosition.C;
											lineContour3D.End.Point.X = dj_Line.X;
											lineContour3D.End.Point.Y = dj_Line.Y;
											lineContour3D.End.Point.Z = dj_Line.Z;
											lineContour3D.End.Point.A = dj_Line.A;
											lineContour3D.End.Point.B = dj_Line.B;
											lineContour3D.End.Point.C = dj_Line.C;
											this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
											{
												OffsetX = this.GetOffsetX(),
												OffsetY = this.GetOffsetY(),
												OffsetZ = this.GetOffsetZ()
											}.ToMatrix());
											// The colour uses drawActive as it stood before this
											// segment. glueOn is copied in afterwards, so a change
											// made by an Actuate shows from the segment after this
											// one. Example: Start(1), Actuate(0), Line, Line draws
											// orange then white.
											if (drawActive)
											{
												viewModel.Overlays.Default.AddLine(lineContour3D, System.Windows.Media.Colors.Orange);
											}
											else
											{
												viewModel.Overlays.Default.AddLine(lineContour3D, System.Windows.Media.Colors.White);
											}
											if (i == this.SelectionPosition)
											{
												lineContour3D.FillColor = System.Windows.Media.Colors.Green;
											}
										}
										else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
										{
											this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
											{
												OffsetX = this.GetOffsetX(),
												OffsetY = this.GetOffsetY(),
												OffsetZ = this.GetOffsetZ()
											}.ToMatrix());
										}
										// Passes the current glue state on to the next segment's
										// colour, after this segment has been drawn.
										drawActive = glueOn;
										this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
										// The line's end becomes the next start point.
										xyzabcPosition.X = dj_Line.X;
										xyzabcPosition.Y = dj_Line.Y;
										xyzabcPosition.Z = dj_Line.Z;
										xyzabcPosition.A = dj_Line.A;
										xyzabcPosition.B = dj_Line.B;
										xyzabcPosition.C = dj_Line.C;
									}
									else
									{
										item = this.commandItems[i];
										if (item is DispensingKuka.DJ_Lines)
										{
											// Lines draws a polyline from the running position
											// through every entry of Position.
											DispensingKuka.DJ_Lines dj_Lines = (DispensingKuka.DJ_Lines)item;
											if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
											{
												this.treeView1.Nodes[0].Nodes[i].Tag = new PolylineContour3D();
											}
											if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
											{
												this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
											}
											polylineContour3D = (PolylineContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
											polylineContour3D.MainIndex = i;
											// Unlike Line, the glue state is copied into
											// drawActive before drawing, so a polyline that
											// directly follows an Actuate already shows its new
											// state.
											drawActive = glueOn;
											if (auxiliaryNum == 0)
											{
												this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
												polylineContour3D.Points.Clear();
												// The first polyline point is the running position,
												// and Position entries follow in order. With three
												// entries the polyline has four points.
												polylineContour3D.Points.Add(new PointContour3D(xyzabcPosition.X, xyzabcPosition.Y, xyzabcPosition.Z, xyzabcPosition.A, xyzabcPosition.B, xyzabcPosition.C));
												for (int pointIndex = 0; pointIndex <= dj_Lines.Position.Count - 1; pointIndex++)
												{
													polylineContour3D.Points.Add(new PointContour3D(dj_Lines.Position[pointIndex].X, dj_Lines.Position[pointIndex].Y, dj_Lines.Position[pointIndex].Z, dj_Lines.Position[pointIndex].A, dj_Lines.Position[pointIndex].B, dj_Lines.Position[pointIndex].C));
													polylineContour3D.Points[polylineContour3D.Points.Count - 1].MainIndex = i;
												}
												this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
												{
													OffsetX = this.GetOffsetX(),
													OffsetY = this.GetOffsetY(),
													OffsetZ = this.GetOffsetZ()
												}.ToMatrix());
												if (drawActive)
												{
													viewModel.Overlays.Default.AddPolyline(polylineContour3D, System.Windows.Media.Colors.Orange);
												}
												else
												{
													viewModel.Overlays.Default.AddPolyline(polylineContour3D, System.Windows.Media.Colors.White);
												}
												if (i == this.SelectionPosition)
												{
													polylineContour3D.FillColor = System.Windows.Media.Colors.Green;
												}
											}
											else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
											{
												this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
												{
													OffsetX = this.GetOffsetX(),
													OffsetY = this.GetOffsetY(),
													OffsetZ = this.GetOffsetZ()
												}.ToMatrix());
											}
											this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
											// With an empty Position the running position is left
											// unchanged, so the next segment still starts at the
											// previous end.
											if (dj_Lines.Position.Count > 0)
											{
												xyzabcPosition.X = dj_Lines.Position[dj_Lines.Position.Count - 1].X;
												xyzabcPosition.Y = dj_Lines.Position[dj_Lines.Position.Count - 1].Y;
												xyzabcPosition.Z = dj_Lines.Position[dj_Lines.Position.Count - 1].Z;
												xyzabcPosition.A = dj_Lines.Position[dj_Lines.Position.Count - 1].A;
												xyzabcPosition.B = dj_Lines.Position[dj_Lines.Position.Count - 1].B;
												xyzabcPosition.C = dj_Lines.Position[dj_Lines.Position.Count - 1].C;
											}
										}
										else
										{
											item = this.commandItems[i];
											if (item is DispensingKuka.DJ_Dot)
											{
												// A Dot is a single point: orange when its Value is
												// greater than zero, DeepSkyBlue otherwise. It uses
												// the same first-visit and repeat handling as a
												// Move.
												DispensingKuka.DJ_Dot dj_Dot = (DispensingKuka.DJ_Dot)item;
												if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
												{
													this.treeView1.Nodes[0].Nodes[i].Tag = new PointContour3D();
												}
												if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
												{
													this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
												}
												pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
												pointContour3D.MainIndex = i;
												if (auxiliaryNum == 0)
												{
													this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
													pointContour3D.Point.X = dj_Dot.X;
													pointContour3D.Point.Y = dj_Dot.Y;
													pointContour3D.Point.Z = dj_Dot.Z;
													pointContour3D.Point.A = dj_Dot.A;
													pointContour3D.Point.B = dj_Dot.B;
													pointContour3D.Point.C = dj_Dot.C;
													this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
													{
														OffsetX = this.GetOffsetX(),
														OffsetY = this.GetOffsetY(),
														OffsetZ = this.GetOffsetZ()
													}.ToMatrix());
													if (dj_Dot.Value > 0.0)
													{
														viewModel.Overlays.Default.AddPoint(pointContour3D, System.Windows.Media.Colors.Orange);
													}
													else
													{
														viewModel.Overlays.Default.AddPoint(pointContour3D, System.Windows.Media.Colors.DeepSkyBlue);
													}
													if (i == this.SelectionPosition)
													{
														pointContour3D.FillColor = System.Windows.Media.Colors.Green;
													}
												}
												else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
												{
													this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
													{
														OffsetX = this.GetOffsetX(),
														OffsetY = this.GetOffsetY(),
														OffsetZ = this.GetOffsetZ()
													}.ToMatrix());
												}
												this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
												// A Dot turns both glue flags off, so segments after
												// a Dot are white until a Start or Actuate sets them
												// again.
												drawActive = false;
												glueOn = false;
												xyzabcPosition.X = dj_Dot.X;
												xyzabcPosition.Y = dj_Dot.Y;
												xyzabcPosition.Z = dj_Dot.Z;
												xyzabcPosition.A = dj_Dot.A;
												xyzabcPosition.B = dj_Dot.B;
												xyzabcPosition.C = dj_Dot.C;
											}
											else
											{
												item = this.commandItems[i];
												if (item is DispensingKuka.DJ_Actuate)
												{
													// Actuate changes only glueOn. The colour follows
													// once a segment copies glueOn into drawActive, as
													// described for Line and Lines.
													glueOn = Convert.ToBoolean(((DispensingKuka.DJ_Actuate)item).Value);
												}
												else
												{
													item = this.commandItems[i];
													if (item is DispensingKuka.DJ_Arc_Pass)
													{
														// Arc_Pass builds a three-point curve: the running
														// position, the pass point and the arc's end point.
														DispensingKuka.DJ_Arc_Pass dj_Arc_Pass = (DispensingKuka.DJ_Arc_Pass)item;
														if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
														{
															this.treeView1.Nodes[0].Nodes[i].Tag = new CurveContour3D();
														}
														if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
														{
															this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
														}
														curveContour3D = (CurveContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
														curveContour3D.MainIndex = i;
														if (auxiliaryNum == 0)
														{
															this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
															curveContour3D.Points.Clear();
															// The three points are created empty and filled
															// below. On repeat visits the curve built here is
															// kept and only moved by new instance matrices.
															curveContour3D.Points.Add(new PointContour3D());
															curveContour3D.Points.Add(new PointContour3D());
															curveContour3D.Points.Add(new PointContour3D());
															curveContour3D.Points[0].Point.X = xyzabcPosition.X;
															curveContour3D.Points[0].Point.Y = xyzabcPosition.Y;
															curveContour3D.Points[0].Point.Z = xyzabcPosition.Z;
															curveContour3D.Points[0].Point.A = xyzabcPosition.A;
															curveContour3D.Points[0].Point.B = xyzabcPosition.B;
															curveContour3D.Points[0].Point.C = xyzabcPosition.C;
															curveContour3D.Points[0].MainIndex = i;
															curveContour3D.Points[1].Point.X = dj_Arc_Pass.Pass.X;
															curveContour3D.Points[1].Point.Y = dj_Arc_Pass.Pass.Y;
															curveContour3D.Points[1].Point.Z = dj_Arc_Pass.Pass.Z;
															// The pass point carries only X, Y and Z from the
															// command, and its A, B and C are set to zero.
															curveContour3D.Points[1].Point.A = 0.0;
															curveContour3D.Points[1].Point.B = 0.0;
															curveContour3D.Points[1].Point.C = 0.0;
															curveContour3D.Points[1].MainIndex = i;
															curveContour3D.Points[2].Point.X = dj_Arc_Pass.X;
															curveContour3D.Points[2].Point.Y = dj_Arc_Pass.Y;
															curveContour3D.Points[2].Point.Z = dj_Arc_Pass.Z;
															curveContour3D.Points[2].Point.A = dj_Arc_Pass.A;
															curveContour3D.Points[2].Point.B = dj_Arc_Pass.B;
															curveContour3D.Points[2].Point.C = dj_Arc_Pass.C;
															curveContour3D.Points[2].MainIndex = i;
															// Update is called after all points are set and
															// before the curve is added to the overlay.
															curveContour3D.Update();
															this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
															{
																OffsetX = this.GetOffsetX(),
																OffsetY = this.GetOffsetY(),
																OffsetZ = this.GetOffsetZ()
															}.ToMatrix());
															if (drawActive)
															{
																viewModel.Overlays.Default.AddCurve(curveContour3D, System.Windows.Media.Colors.Orange);
															}
															else
															{
																viewModel.Overlays.Default.AddCurve(curveContour3D, System.Windows.Media.Colors.White);
															}
															if (i == this.SelectionPosition)
															{
																curveContour3D.FillColor = System.Windows.Media.Colors.Green;
															}
														}
														else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
														{
															this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
															{
																OffsetX = this.GetOffsetX(),
																OffsetY = this.GetOffsetY(),
																OffsetZ = this.GetOffsetZ()
															}.ToMatrix());
														}
														// Same colour hand-off as Line: this arc used the
														// old drawActive, and the next segment uses the
														// current glue state.
														drawActive = glueOn;
														this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
														// The arc's end point becomes the next start point.
														xyzabcPosition.X = dj_Arc_Pass.X;
														xyzabcPosition.Y = dj_Arc_Pass.Y;
														xyzabcPosition.Z = dj_Arc_Pass.Z;
														xyzabcPosition.A = dj_Arc_Pass.A;
														xyzabcPosition.B = dj_Arc_Pass.B;
														xyzabcPosition.C = dj_Arc_Pass.C;
													}
													else
													{
														item = this.commandItems[i];
														if (item is DispensingKuka.DJ_Curve)
														{
															// Curve builds a curve from the running position
															// through all Position entries. Update runs after
															// the points are set, and the colour is chosen as
															// for Arc_Pass.
															DispensingKuka.DJ_Curve dj_Curve = (DispensingKuka.DJ_Curve)item;
															if (this.treeView1.Nodes[0].Nodes[i].Tag == null)
															{
																this.treeView1.Nodes[0].Nodes[i].Tag = new CurveContour3D();
															}
															if (this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
															{
																this.treeView1.Nodes[0].Nodes[i].Matrixs = new List<SharpDX.Matrix>();
															}
															curveContour3D = (CurveContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
															curveContour3D.MainIndex = i;
															if (auxiliaryNum == 0)
															{
																this.treeView1.Nodes[0].Nodes[i].Matrixs.Clear();
																curveContour3D.Points.Clear();
																// The first curve point is the running position.
																// Unlike the Position points added below, it gets no
																// MainIndex here.
																curveContour3D.Points.Add(new PointContour3D(xyzabcPosition.X, xyzabcPosition.Y, xyzabcPosition.Z, xyzabcPosition.A, xyzabcPosition.B, xyzabcPosition.C));
																for (int curvePointIndex = 0; curvePointIndex <= dj_Curve.Position.Count - 1; curvePointIndex++)
																{
																	curveContour3D.Points.Add(new PointContour3D(dj_Curve.Position[curvePointIndex].X, dj_Curve.Position[curvePointIndex].Y, dj_Curve.Position[curvePointIndex].Z, dj_Curve.Position[curvePointIndex].A, dj_Curve.Position[curvePointIndex].B, dj_Curve.Position[curvePointIndex].C));
																	curveContour3D.Points[curveContour3D.Points.Count - 1].MainIndex = i;
																}
																curveContour3D.Update();
																this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
																{
																	OffsetX = this.GetOffsetX(),
																	OffsetY = this.GetOffsetY(),
																	OffsetZ = this.GetOffsetZ()
																}.ToMatrix());
																if (drawActive)
																{
																	viewModel.Overlays.Default.AddCurve(curveContour3D, System.Windows.Media.Colors.Orange);
																}
																else
																{
																	viewModel.Overlays.Default.AddCurve(curveContour3D, System.Windows.Media.Colors.White);
																}
																if (i == this.SelectionPosition)
																{
																	curveContour3D.FillColor = System.Windows.Media.Colors.Green;
																}
															}
															else if (auxiliaryNum >= this.treeView1.Nodes[0].Nodes[i].Matrixs.Count)
															{
																this.treeView1.Nodes[0].Nodes[i].Matrixs.Add(new System.Windows.Media.Media3D.Matrix3D
																{
																	OffsetX = this.GetOffsetX(),
																	OffsetY = this.GetOffsetY(),
																	OffsetZ = this.GetOffsetZ()
																}.ToMatrix());
															}
															drawActive = glueOn;
															this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum++;
															// An empty Position leaves the running position
															// unchanged.
															if (dj_Curve.Position.Count > 0)
															{
																xyzabcPosition.X = dj_Curve.Position[dj_Curve.Position.Count - 1].X;
																xyzabcPosition.Y = dj_Curve.Position[dj_Curve.Position.Count - 1].Y;
																xyzabcPosition.Z = dj_Curve.Position[dj_Curve.Position.Count - 1].Z;
																xyzabcPosition.A = dj_Curve.Position[dj_Curve.Position.Count - 1].A;
																xyzabcPosition.B = dj_Curve.Position[dj_Curve.Position.Count - 1].B;
																xyzabcPosition.C = dj_Curve.Position[dj_Curve.Position.Count - 1].C;
															}
														}
														else
														{
															// Array command reached during the walk, either the
															// first time or after an ArrayEnd jumped back to it.
															// It moves the array's indices to the next enabled
															// cell and sets CurrentOffset for that cell.
															DisEditKuka.ArrayLookup arrayLookup = new DisEditKuka.ArrayLookup();
															item = this.commandItems[i];
															if (item is DispensingKuka.DJ_Array)
															{
																arrayLookup.Item = (DispensingKuka.DJ_Array)item;
																// The command object is replaced by the entry in
																// arrayStates that the Matches predicate selects,
																// and all changes below are made to that entry.
																// IndexOf gives the slot where the entry is stored
																// back.
																arrayLookup.Item = this.arrayStates.Find(new Predicate<DispensingKuka.DJ_Array>(arrayLookup.Matches));
																int arrayIndex = this.arrayStates.IndexOf(arrayLookup.Item);
																// Skips disabled cells. XY_Sort moves along X first
																// and wraps to the next Y row. YX_Sort moves along Y
																// first and wraps to the next X column. For any
																// other Mode no cells are skipped.
																switch (arrayLookup.Item.Mode)
																{
																case DispensingKuka.ArrayMode.XY_Sort:
																	// With Enables[0,0] false and [1,0] true, XY_Sort
																	// stops at IndexX 1, IndexY 0. The break when the
																	// last row is passed keeps Enables from being
																	// indexed out of range.
																	while (!arrayLookup.Item.Enables[arrayLookup.Item.IndexX, arrayLookup.Item.IndexY])
																	{
																		arrayLookup.Item.IndexX++;
																		if (arrayLookup.Item.IndexX > arrayLookup.Item.X_Count)
																		{
																			arrayLookup.Item.IndexX = 0;
																			arrayLookup.Item.IndexY++;
																			if (arrayLookup.Item.IndexY > arrayLookup.Item.Y_Count)
																			{
																				break;
																			}
																		}
																	}
																	break;
																case DispensingKuka.ArrayMode.YX_Sort:
																	while (!arrayLookup.Item.Enables[arrayLookup.Item.IndexX, arrayLookup.Item.IndexY])
																	{
																		arrayLookup.Item.IndexY++;
																		if (arrayLookup.Item.IndexY > arrayLookup.Item.Y_Count)
																		{
																			arrayLookup.Item.IndexY = 0;
																			arrayLookup.Item.IndexX++;
																			if (arrayLookup.Item.IndexX > arrayLookup.Item.X_Count)
																			{
																				break;
																			}
																		}
																	}
																	break;
																}
																// A cell was found inside the grid, so the offset
																// for this cell is computed from the per-step
																// vectors.
																if (arrayLookup.Item.IndexX <= arrayLookup.Item.X_Count && arrayLookup.Item.IndexY <= arrayLookup.Item.Y_Count)
																{
																	// Offsets are linear in the indices. With X_Offset
																	// (10,0), Y_Offset (0,5), IndexX 2 and IndexY 1,
																	// CurrentOffset is (20,5). Z is Z_Offset times the
																	// layer index.
																	arrayLookup.Item.CurrentOffset.X = arrayLookup.Item.X_Offset.X * (double)arrayLookup.Item.IndexX + arrayLookup.Item.Y_Offset.X * (double)arrayLookup.Item.IndexY;
																	arrayLookup.Item.CurrentOffset.Y = arrayLookup.Item.Y_Offset.Y * (double)arrayLookup.Item.IndexY + arrayLookup.Item.X_Offset.Y * (double)arrayLookup.Item.IndexX;
																	arrayLookup.Item.CurrentOffset.Z = arrayLookup.Item.Z_Offset * (double)arrayLookup.Item.IndexZ;
																}
																else
																{
																	// No enabled cell is left in this layer. With the
																	// loop's i++, the walk continues at the matching
																	// ArrayEnd (EndPosition), which resets X and Y and
																	// moves to the next layer or ends the array.
																	i = arrayLookup.Item.EndPosition - 1;
																}
																// Stores the advanced indices and offset back into
																// arrayStates, where the matching ArrayEnd reads
																// them.
																this.arrayStates[arrayIndex] = arrayLookup.Item;
															}
															else
															{
																// ArrayFollow repeats its body over the grid of
																// another array. Its entry in arrayStates is set up
																// from the source array and then advanced like an
																// Array.
																DisEditKuka.FollowLookup followLookup = new DisEditKuka.FollowLookup();
																item = this.commandItems[i];
																if (item is DispensingKuka.DJ_ArrayFollow)
																{
																	followLookup.Follow = (DispensingKuka.DJ_ArrayFollow)item;
																	// Two entries are looked up with the FollowLookup
																	// predicates: the source whose grid is copied and
																	// the follow entry that is advanced. followIndex is
																	// where the follow entry is stored back.
																	DispensingKuka.DJ_Array sourceArray = this.arrayStates.Find(new Predicate<DispensingKuka.DJ_Array>(followLookup.MatchesSource));
																	DispensingKuka.DJ_Array followArray = this.arrayStates.Find(new Predicate<DispensingKuka.DJ_Array>(followLookup.MatchesFollow));
																	int followIndex = this.arrayStates.IndexOf(followArray);
																	// When the source has an Enables grid, the follow
																	// entry takes a clone of it plus the source's
																	// counts, A, B, C and Z_Offset. Each follow visit
																	// copies these again, so the follow tracks the
																	// source's current settings while keeping its own
																	// indices.
																	if (sourceArray.Enables != null)
																	{
																		followArray.Enables = (bool[,])sourceArray.Enables.Clone();
																		followArray.X_Count = sourceArray.X_Count;
																		followArray.Y_Count = sourceArray.Y_Count;
																		followArray.Z_Count = sourceArray.Z_Count;
																		followArray.A = sourceArray.A;
																		followArray.B = sourceArray.B;
																		followArray.C = sourceArray.C;
																		followArray.Z_Offset = sourceArray.Z_Offset;
																	}
																	// Same skipping of disabled cells as for an Array,
																	// applied to the follow entry's own indices and
																	// Mode.
																	switch (followArray.Mode)
																	{
																	case DispensingKuka.ArrayMode.XY_Sort:
																		while (!followArray.Enables[followArray.IndexX, followArray.IndexY])
																		{
																			followArray.IndexX++;
																			if (followArray.IndexX > followArray.X_Count)
																			{
																				followArray.IndexX = 0;
																				followArray.IndexY++;
																				if (followArray.IndexY > followArray.Y_Count)
																				{
																					break;
																				}
																			}
																		}
																		break;
																	case DispensingKuka.ArrayMode.YX_Sort:
																		while (!followArray.Enables[followArray.IndexX, followArray.IndexY])
																		{
																			followArray.IndexY++;
																			if (followArray.IndexY > followArray.Y_Count)
																			{
																				followArray.IndexY = 0;
																				followArray.IndexX++;
																				if (followArray.IndexX > followArray.X_Count)
																				{
																					break;
																				}
																			}
																		}
																		break;
																	}
																	// A valid cell sets the follow's CurrentOffset with
																	// the same formula as for an Array, using the follow
																	// entry's X_Offset and Y_Offset.
																	if (followArray.IndexX <= followArray.X_Count && followArray.IndexY <= followArray.Y_Count)
																	{
																		followArray.CurrentOffset.X = followArray.X_Offset.X * (double)followArray.IndexX + followArray.Y_Offset.X * (double)followArray.IndexY;
																		followArray.CurrentOffset.Y = followArray.Y_Offset.Y * (double)followArray.IndexY + followArray.X_Offset.Y * (double)followArray.IndexX;
																		followArray.CurrentOffset.Z = followArray.Z_Offset * (double)followArray.IndexZ;
																	}
																	else
																	{
																		// Out of cells: with the loop's i++, the walk
																		// continues at the follow's ArrayEnd.
																		i = followArray.EndPosition - 1;
																	}
																	this.arrayStates[followIndex] = followArray;
																}
																else
																{
																	item = this.commandItems[i];
																	// ArrayEnd steps the array with the same Num to its
																	// next cell and jumps back to the array start, or
																	// ends the array and lets the walk continue past
																	// this item.
																	if (item is DispensingKuka.DJ_ArrayEnd)
																	{
																		DispensingKuka.DJ_ArrayEnd dj_ArrayEnd2 = (DispensingKuka.DJ_ArrayEnd)item;
																		for (int arrayPos = 0; arrayPos < this.arrayStates.Count; arrayPos++)
																		{
																			// Only the first arrayStates entry with this Num is
																			// stepped, because of the break after the store
																			// below.
																			if (this.arrayStates[arrayPos].Num == dj_ArrayEnd2.Num)
																			{
																				DispensingKuka.DJ_Array array = this.arrayStates[arrayPos];
																				// Indices still inside the grid mean the body just
																				// ran for a valid cell, so the next cell in Mode
																				// order is chosen. Enables is not checked here; the
																				// Array or ArrayFollow item skips disabled cells on
																				// re-entry.
																				if (array.IndexX <= array.X_Count && array.IndexY <= array.Y_Count)
																				{
																					switch (array.Mode)
																					{
																					case DispensingKuka.ArrayMode.XY_Sort:
																						// XY_Sort order for X_Count 2 and Y_Count 1: (0,0)
																						// (1,0) (2,0) (0,1) (1,1) (2,1), then the next
																						// layer. That is six passes over the body for each
																						// layer.
																						if (array.IndexX < array.X_Count)
																						{
																							array.IndexX++;
																							// Jumps back so the loop's i++ lands on the Array or
																							// ArrayFollow item at StartPosition, which then
																							// checks the new cell.
																							i = array.StartPosition - 1;
																						}
																						else
																						{
																							array.IndexX = 0;
																							if (array.IndexY < array.Y_Count)
																							{
																								array.IndexY++;
																								i = array.StartPosition - 1;
																							}
																							else
																							{
																								array.IndexY = 0;
																								if (array.IndexZ < array.Z_Count)
																								{
																									array.IndexZ++;
																									i = array.StartPosition - 1;
																								}
																								else
																								{
																									// Last cell of the last layer: the indices are back
																									// at zero and the offset is cleared. No jump is
																									// made, so the walk goes on after this ArrayEnd, and
																									// a later pass through the same array starts again
																									// from cell (0,0,0).
																									array.IndexZ = 0;
																									array.CurrentOffset.X = 0.0;
																									array.CurrentOffset.Y = 0.0;
																									array.CurrentOffset.Z = 0.0;
																								}
																							}
																						}
																						break;
																					// YX_Sort uses the same nesting with Y as the
																					// fastest index, so X_Count 2 and Y_Count 1 visit
																					// (0,0) (0,1) (1,0) (1,1) (2,0) (2,1).
																					case DispensingKuka.ArrayMode.YX_Sort:
																						if (array.IndexY < array.Y_Count)
																						{
																							array.IndexY++;
																							i = array.StartPosition - 1;
																						}
																						else
																						{
																							array.IndexY = 0;
																							if (array.IndexX < array.X_Count)
																							{
																								array.IndexX++;
																								i = array.StartPosition - 1;
																							}
																							else
																							{
																								array.IndexX = 0;
																								if (array.IndexZ < array.Z_Count)
																								{
																									array.IndexZ++;
																									i = array.StartPosition - 1;
																								}
																								else
																								{
																									array.IndexZ = 0;
																									array.CurrentOffset.X = 0.0;
																									array.CurrentOffset.Y = 0.0;
																									array.CurrentOffset.Z = 0.0;
																								}
																							}
																						}
																						break;
																					}
																				}
																				else
																				{
																					// Reached when the Array item ran out of enabled
																					// cells and jumped here. X and Y restart, and the
																					// next layer is tried, or the array ends with a
																					// cleared offset.
																					array.IndexX = 0;
																					array.IndexY = 0;
																					if (array.IndexZ < array.Z_Count)
																					{
																						array.IndexZ++;
																						i = array.StartPosition - 1;
																					}
																					else
																					{
																						array.IndexZ = 0;
																						array.CurrentOffset.X = 0.0;
																						array.CurrentOffset.Y = 0.0;
																						array.CurrentOffset.Z = 0.0;
																					}
																				}
																				// Writes the stepped entry back so the next Array or
																				// ArrayFollow visit sees the new indices.
																				this.arrayStates[arrayPos] = array;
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
					// Second walk, over every command in list order, without jumps. Each drawn
					// contour gets its node's complete Matrixs list as instance matrices. The
					// geometry of a command visited n times by the array loop is then rendered n
					// times, once per stored translation.
					for (int i = 0; i < this.commandItems.Count; i++)
					{
						object item = this.commandItems[i];
						// Nodes that never reached the first-visit setup have no Tag or Matrixs
						// and are skipped. Null placeholders match none of the branches below.
						if (this.treeView1.Nodes[0].Nodes[i].Tag == null || this.treeView1.Nodes[0].Nodes[i].Matrixs == null)
						{
							continue;
						}
						PointContour3D pointContour3D;
						LineContour3D lineContour3D;
						PolylineContour3D polylineContour3D;
						CurveContour3D curveContour3D;
						if (item is DispensingKuka.DJ_Move)
						{
							pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
							if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
							{
								// A fresh array is built from Matrixs. An empty list sets
								// Instances to null instead of an empty array.
								pointContour3D.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
							}
							else
							{
								pointContour3D.MovePoint.Instances = null;
							}
						}
						else
						{
							item = this.commandItems[i];
							if (item is DispensingKuka.DJ_Start)
							{
								pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
								if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
								{
									pointContour3D.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
								}
								else
								{
									pointContour3D.MovePoint.Instances = null;
								}
							}
							else
							{
								item = this.commandItems[i];
								if (item is DispensingKuka.DJ_Line)
								{
									lineContour3D = (LineContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
									if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
									{
										// The line and both of its end points share one instance
										// array, so all three parts move together for each array
										// cell.
										lineContour3D.Line.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
										lineContour3D.Start.MovePoint.Instances = lineContour3D.Line.Instances;
										lineContour3D.End.MovePoint.Instances = lineContour3D.Line.Instances;
									}
									else
									{
										lineContour3D.Line.Instances = null;
										lineContour3D.Start.MovePoint.Instances = null;
										lineContour3D.End.MovePoint.Instances = null;
									}
								}
								else
								{
									item = this.commandItems[i];
									if (item is DispensingKuka.DJ_Lines)
									{
										polylineContour3D = (PolylineContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
										if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
										{
											// A polyline's body and each of its points share the
											// same instance array.
											polylineContour3D.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
											for (int k = 0; k < polylineContour3D.Points.Count; k++)
											{
												polylineContour3D.Points[k].MovePoint.Instances = polylineContour3D.GeometryModel.Instances;
											}
										}
										else
										{
											polylineContour3D.GeometryModel.Instances = null;
											for (int l = 0; l < polylineContour3D.Points.Count; l++)
											{
												polylineContour3D.Points[l].MovePoint.Instances = null;
											}
										}
									}
									else
									{
										item = this.commandItems[i];
										if (item is DispensingKuka.DJ_Dot)
										{
											pointContour3D = (PointContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
											if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
											{
												pointContour3D.MovePoint.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
											}
											else
											{
												pointContour3D.MovePoint.Instances = null;
											}
										}
										else
										{
											item = this.commandItems[i];
											if (item is DispensingKuka.DJ_Arc_Pass)
											{
												curveContour3D = (CurveContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
												if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
												{
													// Arc_Pass and Curve share the handling of Lines:
													// the curve body and every point get the same
													// instance array.
													curveContour3D.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
													for (int m = 0; m < curveContour3D.Points.Count; m++)
													{
														curveContour3D.Points[m].MovePoint.Instances = curveContour3D.GeometryModel.Instances;
													}
												}
												else
												{
													curveContour3D.GeometryModel.Instances = null;
													for (int n = 0; n < curveContour3D.Points.Count; n++)
													{
														curveContour3D.Points[n].MovePoint.Instances = null;
													}
												}
											}
											else
											{
												item = this.commandItems[i];
												if (item is DispensingKuka.DJ_Curve)
												{
													curveContour3D = (CurveContour3D)this.treeView1.Nodes[0].Nodes[i].Tag;
													if (this.treeView1.Nodes[0].Nodes[i].Matrixs.Count > 0)
													{
														curveContour3D.GeometryModel.Instances = this.treeView1.Nodes[0].Nodes[i].Matrixs.ToArray();
														for (int pointIndex = 0; pointIndex < curveContour3D.Points.Count; pointIndex++)
														{
															curveContour3D.Points[pointIndex].MovePoint.Instances = curveContour3D.GeometryModel.Instances;
														}
													}
													else
													{
														curveContour3D.GeometryModel.Instances = null;
														for (int pointIndex = 0; pointIndex < curveContour3D.Points.Count; pointIndex++)
														{
															curveContour3D.Points[pointIndex].MovePoint.Instances = null;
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
					// Success path ends here. The red error text below is reached only when
					// CheckCommands returns false.
					return;
				}
				// Shows the message that CheckCommands wrote into text, in red.
				this.statusLabel.Text = text;
				this.statusLabel.ForeColor = System.Drawing.Color.Red;
			}
			catch (Exception ex)
			{
				// Any exception in the refresh is reported as its full text in a message box owned
				// by the containing form and is not rethrown.
				MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}
	}
}
