/*
 * Keeps a robot dispensing program's tree view and its 3D contour overlays in step. Update resets
 * the styling of every top-level step's contour and then highlights the one for the chosen node;
 * that contour becomes draggable only while the PLC Manual flag for the program number is set.
 * Clicking an element in the viewport selects the tree node found through the element's MainIndex,
 * and for curve segments also its Index. A dragged point's pose is rounded to two decimals and
 * written into the matching program step. The shared refreshEnabled flag stops that write-back
 * while Update is restyling. The file also copies the program to another slot, reloads when the
 * sub number changes, and sums the X, Y and Z offsets of arrays.
 */
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Overlay;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{
		/// <summary>
		/// Restyles every step in the 3D view and then marks the one for the given tree node as
		/// selected. refreshEnabled is held false for the whole call, so point-change events raised
		/// while styling are not written back into the program.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Update(TreeListNode value)
		{
			this.refreshEnabled = false;
			try
			{
				// Without a root node, Nodes[0] would throw. With a root that has no children, the
				// reset loop does nothing.
				if (this.treeView1.Nodes.Count > 0)
				{
					
					// First pass: every top-level step under the root is put back to the
					// unselected look (DeepSkyBlue, not draggable, not ROI), chosen by its node
					// Name. The "as" casts skip any node whose Tag is not the expected 3D type.
					int j = 0;
					while (j < this.treeView1.Nodes[0].Nodes.Count)
					{
						if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30308))
						{
							PointContour3D pointContour3D = this.treeView1.Nodes[0].Nodes[j].Tag as PointContour3D;
							if (pointContour3D != null)
							{
								pointContour3D.FillColor = Colors.DeepSkyBlue;
								pointContour3D.ShowDirArrow = this.IsShowDirArrow;
								pointContour3D.IsDrag = false;
								pointContour3D.IsRoi = false;
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4346))
						{
							PointContour3D pointContour3D2 = this.treeView1.Nodes[0].Nodes[j].Tag as PointContour3D;
							if (pointContour3D2 != null)
							{
								pointContour3D2.FillColor = Colors.DeepSkyBlue;
								pointContour3D2.ShowDirArrow = this.IsShowDirArrow;
								pointContour3D2.IsDrag = false;
								pointContour3D2.IsRoi = false;
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332))
						{
							PointContour3D pointContour3D3 = this.treeView1.Nodes[0].Nodes[j].Tag as PointContour3D;
							if (pointContour3D3 != null)
							{
								pointContour3D3.FillColor = Colors.DeepSkyBlue;
								pointContour3D3.ShowDirArrow = this.IsShowDirArrow;
								pointContour3D3.IsDrag = false;
								pointContour3D3.IsRoi = false;
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30320))
						{
							LineContour3D lineContour3D = this.treeView1.Nodes[0].Nodes[j].Tag as LineContour3D;
							if (lineContour3D != null)
							{
								// For a line, only its End point carries the point styling. The
								// line body goes back to its own BaseColor.
								lineContour3D.IsShowPoint = true;
								lineContour3D.End.FillColor = Colors.DeepSkyBlue;
								lineContour3D.End.ShowDirArrow = this.IsShowDirArrow;
								lineContour3D.End.IsDrag = false;
								lineContour3D.End.IsRoi = false;
								lineContour3D.FillColor = lineContour3D.BaseColor;
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30156))
						{
							CurveContour3D curveContour3D = this.treeView1.Nodes[0].Nodes[j].Tag as CurveContour3D;
							if (curveContour3D != null)
							{
								curveContour3D.IsShowPoint = true;
								// Every curve point is reset, but only the last point gets the
								// direction-arrow setting.
								for (int k = 0; k < curveContour3D.Points.Count; k++)
								{
									curveContour3D.Points[k].FillColor = Colors.DeepSkyBlue;
									curveContour3D.Points[k].IsDrag = false;
									curveContour3D.Points[k].IsRoi = false;
								}
								curveContour3D.Points[curveContour3D.Points.Count - 1].ShowDirArrow = this.IsShowDirArrow;
								curveContour3D.FillColor = curveContour3D.BaseColor;
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29684))
						{
							Overlay3D overlay3D = this.treeView1.Nodes[0].Nodes[j].Tag as Overlay3D;
							if (overlay3D != null)
							{
								// An Overlay3D holds several curve segments. Unlike a single
								// curve, every point of every segment gets the arrow setting.
								for (int l = 0; l < overlay3D.Count; l++)
								{
									CurveContour3D curveContour3D2 = overlay3D[l] as CurveContour3D;
									if (curveContour3D2 != null)
									{
										curveContour3D2.IsShowPoint = true;
										for (int m = 0; m < curveContour3D2.Points.Count; m++)
										{
											curveContour3D2.Points[m].FillColor = Colors.DeepSkyBlue;
											curveContour3D2.Points[m].IsDrag = false;
											curveContour3D2.Points[m].IsRoi = false;
											curveContour3D2.Points[m].ShowDirArrow = this.IsShowDirArrow;
										}
										curveContour3D2.FillColor = curveContour3D2.BaseColor;
									}
								}
							}
						}
						else if (this.treeView1.Nodes[0].Nodes[j].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30342))
						{
							PolylineContour3D polylineContour3D = this.treeView1.Nodes[0].Nodes[j].Tag as PolylineContour3D;
							if (polylineContour3D != null)
							{
								// All polyline points are reset the same way, and each one gets
								// the arrow setting.
								polylineContour3D.IsShowPoint = true;
								for (int n = 0; n < polylineContour3D.Points.Count; n++)
								{
									polylineContour3D.Points[n].FillColor = Colors.DeepSkyBlue;
									polylineContour3D.Points[n].ShowDirArrow = this.IsShowDirArrow;
									polylineContour3D.Points[n].IsDrag = false;
									polylineContour3D.Points[n].IsRoi = false;
								}
								polylineContour3D.FillColor = polylineContour3D.BaseColor;
							}
						}
						j++;
					}
				}
				// Second pass: only the given node is highlighted. A null node, or a node without
				// a Tag, leaves everything as the first pass left it. The direct casts below throw
				// if the Tag is another type, and the catch then shows the message.
				if (value != null && value.Tag != null)
				{
					if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30308))
					{
						DispensingKuka.DJ_Move dj_Move = (DispensingKuka.DJ_Move)DispensingKuka.GetObject(value, this.Dis);
						PointContour3D pointContour3D4 = (PointContour3D)value.Tag;
						// In manual mode the point turns green and becomes draggable and ROI.
						// Otherwise it keeps its BaseColor and stays fixed.
						if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum])
						{
							pointContour3D4.IsDrag = true;
							pointContour3D4.IsRoi = true;
							pointContour3D4.FillColor = Colors.Green;
							pointContour3D4.ShowDirArrow = this.IsShowDirArrow;
						}
						else
						{
							pointContour3D4.IsDrag = false;
							pointContour3D4.IsRoi = false;
							pointContour3D4.FillColor = pointContour3D4.BaseColor;
							pointContour3D4.ShowDirArrow = this.IsShowDirArrow;
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4346))
					{
						DispensingKuka.DJ_Start dj_Start = (DispensingKuka.DJ_Start)DispensingKuka.GetObject(value, this.Dis);
						PointContour3D pointContour3D5 = (PointContour3D)value.Tag;
						if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum])
						{
							pointContour3D5.IsDrag = true;
							pointContour3D5.IsRoi = true;
							pointContour3D5.FillColor = Colors.Green;
							pointContour3D5.ShowDirArrow = this.IsShowDirArrow;
						}
						else
						{
							pointContour3D5.IsDrag = false;
							pointContour3D5.IsRoi = false;
							pointContour3D5.FillColor = pointContour3D5.BaseColor;
							pointContour3D5.ShowDirArrow = this.IsShowDirArrow;
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30320))
					{
						DispensingKuka.DJ_Line dj_Line = (DispensingKuka.DJ_Line)DispensingKuka.GetObject(value, this.Dis);
						LineContour3D lineContour3D2 = (LineContour3D)value.Tag;
						// The line body turns green in both modes. Only its End point can become
						// draggable.
						lineContour3D2.FillColor = Colors.Green;
						if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum])
						{
							lineContour3D2.End.IsDrag = true;
							lineContour3D2.End.IsRoi = true;
							lineContour3D2.End.FillColor = lineContour3D2.End.BaseColor;
							lineContour3D2.End.ShowDirArrow = this.IsShowDirArrow;
						}
						else
						{
							lineContour3D2.End.IsDrag = false;
							lineContour3D2.End.IsRoi = false;
							lineContour3D2.End.FillColor = Colors.DeepSkyBlue;
							lineContour3D2.End.ShowDirArrow = this.IsShowDirArrow;
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30342))
					{
						DispensingKuka.DJ_Lines dj_Lines = (DispensingKuka.DJ_Lines)DispensingKuka.GetObject(value, this.Dis);
						PolylineContour3D polylineContour3D2 = (PolylineContour3D)value.Tag;
						polylineContour3D2.FillColor = Colors.Green;
						// If the step has no positions, the polyline body still turns green but
						// its points keep the first-pass look.
						if (dj_Lines.Position.Count > 0)
						{
							// A SelectNum below zero falls to the else branch even in manual mode.
							if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum] && this.SelectNum >= 0)
							{
								for (int i = 0; i < polylineContour3D2.Points.Count; i++)
								{
									// Points are offset by one against SelectNum. For example,
									// SelectNum 2 makes only Points[3] draggable and Points[0]
									// never is. ApplyPointValue uses the same offset when it
									// writes Position[Index - 1].
									polylineContour3D2.Points[i].IsDrag = (i - 1 == this.SelectNum);
									polylineContour3D2.Points[i].IsRoi = (i - 1 == this.SelectNum);
									polylineContour3D2.Points[i].FillColor = polylineContour3D2.Points[i].BaseColor;
									polylineContour3D2.Points[i].ShowDirArrow = this.IsShowDirArrow;
								}
							}
							else
							{
								for (int j = 0; j < polylineContour3D2.Points.Count; j++)
								{
									polylineContour3D2.Points[j].IsDrag = false;
									polylineContour3D2.Points[j].IsRoi = false;
									polylineContour3D2.Points[j].FillColor = Colors.DeepSkyBlue;
									polylineContour3D2.Points[j].ShowDirArrow = this.IsShowDirArrow;
								}
							}
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332))
					{
						DispensingKuka.DJ_Dot dj_Dot = (DispensingKuka.DJ_Dot)DispensingKuka.GetObject(value, this.Dis);
						PointContour3D pointContour3D6 = (PointContour3D)value.Tag;
						if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum])
						{
							pointContour3D6.IsDrag = true;
							pointContour3D6.IsRoi = true;
							pointContour3D6.FillColor = Colors.Green;
							pointContour3D6.ShowDirArrow = this.IsShowDirArrow;
						}
						else
						{
							pointContour3D6.IsDrag = false;
							pointContour3D6.IsRoi = false;
							pointContour3D6.FillColor = pointContour3D6.BaseColor;
							pointContour3D6.ShowDirArrow = this.IsShowDirArrow;
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30156))
					{
						DispensingKuka.DJ_Arc_Pass dj_Arc_Pass = (DispensingKuka.DJ_Arc_Pass)DispensingKuka.GetObject(value, this.Dis);
						CurveContour3D curveContour3D3 = (CurveContour3D)value.Tag;
						curveContour3D3.FillColor = Colors.Green;
						if (IxroNix.Data.PLC.Manual[this.Dis.ProgramNum])
						{
							// SelectNum 1 picks Points[1], with its arrow hidden; any other value
							// picks Points[2]. ApplyPointValue writes Index 1 into Pass and Index
							// 2 into the step's own pose. Points[0] is never made draggable here.
							if (this.SelectNum == 1)
							{
								curveContour3D3.Points[1].IsDrag = true;
								curveContour3D3.Points[1].IsRoi = true;
								// Both choices take the first point's BaseColor rather than their
								// own.
								curveContour3D3.Points[1].FillColor = curveContour3D3.Points[0].BaseColor;
								curveContour3D3.Points[1].ShowDirArrow = false;
							}
							else
							{
								curveContour3D3.Points[2].IsDrag = true;
								curveContour3D3.Points[2].IsRoi = true;
								curveContour3D3.Points[2].FillColor = curveContour3D3.Points[0].BaseColor;
								curveContour3D3.Points[2].ShowDirArrow = this.IsShowDirArrow;
							}
						}
						else
						{
							for (int j2 = 0; j2 < curveContour3D3.Points.Count; j2++)
							{
								curveContour3D3.Points[j2].IsDrag = false;
								curveContour3D3.Points[j2].IsRoi = false;
								curveContour3D3.Points[j2].FillColor = Colors.DeepSkyBlue;
								curveContour3D3.Points[j2].ShowDirArrow = this.IsShowDirArrow;
							}
						}
					}
					else if (value.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29684))
					{
						DispensingKuka.DJ_Curve dj_Curve = (DispensingKuka.DJ_Curve)DispensingKuka.GetObject(value, this.Dis);
						Overlay3D overlay3D2 = (Overlay3D)value.Tag;
						// With SelectNum below zero, no segment is highlighted and the first-pass
						// look remains.
						if (this.SelectNum >= 0)
						{
							for (int j3 = 0; j3 < overlay3D2.Count; j3++)
							{
								CurveContour3D curveContour3D4 = overlay3D2[j3] as CurveContour3D;
								// A segment is chosen when SelectNum lies between the SubIndex of
								// its Points[1] and that of its last point. For example, a segment
								// whose points run from SubIndex 3 to 6 is chosen for SelectNum 5.
								// It turns green and only its point with SubIndex 5 becomes
								// draggable.
								if (curveContour3D4 != null && curveContour3D4.Points[1].SubIndex <= this.SelectNum && curveContour3D4.Points[curveContour3D4.Points.Count - 1].SubIndex >= this.SelectNum && dj_Curve.Position.Count > 0 && IxroNix.Data.PLC.Manual[this.Dis.ProgramNum] && this.SelectNum >= 0)
								{
									curveContour3D4.FillColor = Colors.Green;
									for (int n = 0; n < curveContour3D4.Points.Count; n++)
									{
										curveContour3D4.Points[n].IsDrag = (curveContour3D4.Points[n].SubIndex == this.SelectNum);
										curveContour3D4.Points[n].IsRoi = (curveContour3D4.Points[n].SubIndex == this.SelectNum);
										curveContour3D4.Points[n].FillColor = curveContour3D4.Points[n].BaseColor;
										curveContour3D4.Points[n].ShowDirArrow = this.IsShowDirArrow;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are shown in a box owned by the form and are not rethrown.
				MessageBox.Show(this.FindForm(), ex.Message);
			}
			finally
			{
				// Restored in finally, so a failure during styling does not leave write-back
				// switched off for later drags.
				this.refreshEnabled = true;
			}
		}

		/// <summary>
		/// 選択（クリック）
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnElementClicked(object sender, Element3D element)
		{
			// MainIndex is the position of the step among the root's children; a negative
			// MainIndex means no step and the click is ignored. PointContour3D is tested first, so
			// a clicked point selects its whole top-level step.
			PointContour3D pointContour3D = element as PointContour3D;
			if (pointContour3D != null && pointContour3D.MainIndex >= 0)
			{
				this.treeView1.Nodes[0].Nodes[pointContour3D.MainIndex].IsSelected = true;
			}
			else
			{
				LineContour3D lineContour3D = element as LineContour3D;
				if (lineContour3D != null && lineContour3D.MainIndex >= 0)
				{
					this.treeView1.Nodes[0].Nodes[lineContour3D.MainIndex].IsSelected = true;
				}
				else
				{
					PolylineContour3D polylineContour3D = element as PolylineContour3D;
					if (polylineContour3D != null && polylineContour3D.MainIndex >= 0)
					{
						this.treeView1.Nodes[0].Nodes[polylineContour3D.MainIndex].IsSelected = true;
					}
					else
					{
						CurveContour3D curveContour3D = element as CurveContour3D;
						if (curveContour3D != null && curveContour3D.MainIndex >= 0)
						{
							// A curve with a negative Index stands for the whole step. Otherwise
							// the step's first child is expanded and its Index-th child is
							// selected. For example, MainIndex 4 with Index 2 selects
							// Nodes[0].Nodes[4].Nodes[0].Nodes[2].
							if (curveContour3D.Index < 0)
							{
								this.treeView1.Nodes[0].Nodes[curveContour3D.MainIndex].IsSelected = true;
							}
							else
							{
								this.treeView1.Nodes[0].Nodes[curveContour3D.MainIndex].Nodes[0].Expand();
								this.treeView1.Nodes[0].Nodes[curveContour3D.MainIndex].Nodes[0].Nodes[curveContour3D.Index].IsSelected = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// ポイントの値が更新された
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPointValueChanged(object sender, PointContour3D contour)
		{
			// Values are passed on only when refreshEnabled is true, so the styling changes Update
			// makes are not taken as user edits.
			if (this.refreshEnabled)
			{
				this.ApplyPointValue(contour);
			}
		}

		/// <summary>
		/// ポイントの値が更新された
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyPointValue(PointContour3D contour)
		{
			try
			{
				// The flag is checked again for direct callers. A SelectionPosition below zero
				// means nothing is selected, so nothing is written.
				if (this.refreshEnabled && this.SelectionPosition >= 0)
				{
					// The undo snapshot is taken before any step value changes, so undo returns to
					// the pose before the drag.
					this.ADD_UndoList(this.treeView1);
					object item = DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[contour.MainIndex], this.Dis);
					if (item is DispensingKuka.DJ_Move)
					{
						DispensingKuka.DJ_Move dj_Move = (DispensingKuka.DJ_Move)item;
						// Each coordinate is rounded to two decimals with Math.Round's default
						// to-even midpoint rule. For example, 12.3456 becomes 12.35.
						dj_Move.X = Math.Round(contour.Point.X, 2);
						dj_Move.Y = Math.Round(contour.Point.Y, 2);
						dj_Move.Z = Math.Round(contour.Point.Z, 2);
						dj_Move.A = Math.Round(contour.Point.A, 2);
						dj_Move.B = Math.Round(contour.Point.B, 2);
						dj_Move.C = Math.Round(contour.Point.C, 2);
						dj_Move.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Start)
					{
						DispensingKuka.DJ_Start dj_Start = (DispensingKuka.DJ_Start)item;
						dj_Start.X = Math.Round(contour.Point.X, 2);
						dj_Start.Y = Math.Round(contour.Point.Y, 2);
						dj_Start.Z = Math.Round(contour.Point.Z, 2);
						dj_Start.A = Math.Round(contour.Point.A, 2);
						dj_Start.B = Math.Round(contour.Point.B, 2);
						dj_Start.C = Math.Round(contour.Point.C, 2);
						dj_Start.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Line)
					{
						DispensingKuka.DJ_Line dj_Line = (DispensingKuka.DJ_Line)item;
						dj_Line.X = Math.Round(contour.Point.X, 2);
						dj_Line.Y = Math.Round(contour.Point.Y, 2);
						dj_Line.Z = Math.Round(contour.Point.Z, 2);
						dj_Line.A = Math.Round(contour.Point.A, 2);
						dj_Line.B = Math.Round(contour.Point.B, 2);
						dj_Line.C = Math.Round(contour.Point.C, 2);
						dj_Line.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Lines)
					{
						DispensingKuka.DJ_Lines dj_Lines = (DispensingKuka.DJ_Lines)item;
						XYZABCPosition xyzabcposition = new XYZABCPosition
						{
							X = Math.Round(contour.Point.X, 2),
							Y = Math.Round(contour.Point.Y, 2),
							Z = Math.Round(contour.Point.Z, 2),
							A = Math.Round(contour.Point.A, 2),
							B = Math.Round(contour.Point.B, 2),
							C = Math.Round(contour.Point.C, 2)
						};
						// Here Index counts from one: point Index 1 is written to Position[0],
						// which matches the offset Update uses for this step type.
						dj_Lines.Position[contour.Index - 1] = xyzabcposition;
						dj_Lines.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Curve)
					{
						DispensingKuka.DJ_Curve dj_Curve = (DispensingKuka.DJ_Curve)item;
						// Curve points are addressed by SubIndex, not Index. The same SubIndex is
						// also passed to NodePositionUpdate, so only that entry is handed over.
						DispensingKuka.CurvePosition curvePosition = dj_Curve.Position[contour.SubIndex];
						curvePosition.X = Math.Round(contour.Point.X, 2);
						curvePosition.Y = Math.Round(contour.Point.Y, 2);
						curvePosition.Z = Math.Round(contour.Point.Z, 2);
						curvePosition.A = Math.Round(contour.Point.A, 2);
						curvePosition.B = Math.Round(contour.Point.B, 2);
						curvePosition.C = Math.Round(contour.Point.C, 2);
						dj_Curve.Position[contour.SubIndex] = curvePosition;
						dj_Curve.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex], contour.SubIndex);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Dot)
					{
						DispensingKuka.DJ_Dot dj_Dot = (DispensingKuka.DJ_Dot)item;
						dj_Dot.X = Math.Round(contour.Point.X, 2);
						dj_Dot.Y = Math.Round(contour.Point.Y, 2);
						dj_Dot.Z = Math.Round(contour.Point.Z, 2);
						dj_Dot.A = Math.Round(contour.Point.A, 2);
						dj_Dot.B = Math.Round(contour.Point.B, 2);
						dj_Dot.C = Math.Round(contour.Point.C, 2);
						dj_Dot.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
					}
					else if (item is DispensingKuka.DJ_Arc_Pass)
					{
						DispensingKuka.DJ_Arc_Pass dj_Arc_Pass = (DispensingKuka.DJ_Arc_Pass)item;
						// Index 1 moves only the Pass point's X, Y and Z and ignores its A, B and
						// C. Index 2 moves the step's own full pose. Any other Index changes
						// nothing, although the undo entry has already been added.
						int index = contour.Index;
						if (index != 1)
						{
							if (index == 2)
							{
								dj_Arc_Pass.X = Math.Round(contour.Point.X, 2);
								dj_Arc_Pass.Y = Math.Round(contour.Point.Y, 2);
								dj_Arc_Pass.Z = Math.Round(contour.Point.Z, 2);
								dj_Arc_Pass.A = Math.Round(contour.Point.A, 2);
								dj_Arc_Pass.B = Math.Round(contour.Point.B, 2);
								dj_Arc_Pass.C = Math.Round(contour.Point.C, 2);
								dj_Arc_Pass.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
								this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
							}
						}
						else
						{
							dj_Arc_Pass.Pass.X = Math.Round(contour.Point.X, 2);
							dj_Arc_Pass.Pass.Y = Math.Round(contour.Point.Y, 2);
							dj_Arc_Pass.Pass.Z = Math.Round(contour.Point.Z, 2);
							dj_Arc_Pass.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
							this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[contour.MainIndex]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// This box has no owner form and shows the full exception text.
				MessageBox.Show(ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyTo_Click(object sender, EventArgs e)
		{
			try
			{
				// CopyStr holds the target slot numbers in the same order as the scriptsComboBox1 list,
				// so SelectedIndex maps straight to a slot. When CopyStr is empty, a notice is
				// shown instead.
				if (this.CopyStr.Count > 0)
				{
					int num = (int)this.CopyStr[this.scriptsComboBox1.SelectedIndex];
					// The confirmation takes six formatted texts, each given the target slot
					// number. Only a Yes answer copies.
					if (Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31806), num), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31850), num), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31956), num), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32000), num), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32046), num), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32152), num)), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						this.CopyTo(num);
						// CopyTo catches its own errors, so this completion notice appears even
						// when the copy failed.
						Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32272), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32284), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32314), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32328), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32342), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32372)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					}
				}
				else
				{
					Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32406), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32428), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32488), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32524), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32556), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(32618)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				// Errors here, for example a SelectedIndex outside CopyStr, are shown with the
				// error icon.
				Control.Main.Language.MessageBox.Show(this.FindForm(), new Control.Main.Language.Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SubNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo index becomes the edit number directly, so item 0 is EditNum 0. Read_db
			// runs afterwards, so it reads with the new number.
			this.Dis.EditNum = (byte)this.SubNoComboBox.SelectedIndex;
			this.Read_db();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(int CopyNum)
		{
			try
			{
				// The current program is written to the target slot's GroupIndex, and then the
				// target's UpDate flag is set.
				this.Write_db(DispensingKuka.Dis[CopyNum].GroupIndex);
				DispensingKuka.Dis[CopyNum].UpDate = true;
				// The handler is copied to a local, so an unsubscribe between the null check and
				// the call cannot leave it null. Listeners receive the target slot and the current
				// EditNum.
				DisEditKuka.CopyToDisEventHandler copyToDisEventHandler = this.CopyToDisEvent;
				if (copyToDisEventHandler != null)
				{
					copyToDisEventHandler(this, CopyNum, (int)this.Dis.EditNum);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double SumArrayOffsetX()
		{
			// Adds up the X offsets of all entries in arrays, or returns 0 when there are
			// none. The Y and Z versions below follow the same rule.
			double num = 0.0;
			if (this.arrays.Count > 0)
			{
				for (int i = 0; i < this.arrays.Count; i++)
				{
					// For example, two arrays with X offsets 1.5 and -0.5 give 1.0.
					num += this.arrays[i].CurrentOffset.X;
				}
			}
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double SumArrayOffsetY()
		{
			double num = 0.0;
			if (this.arrays.Count > 0)
			{
				for (int i = 0; i < this.arrays.Count; i++)
				{
					// For example, Y offsets 2.0, 2.0 and -1.0 give 3.0.
					num += this.arrays[i].CurrentOffset.Y;
				}
			}
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double SumArrayOffsetZ()
		{
			double num = 0.0;
			if (this.arrays.Count > 0)
			{
				for (int i = 0; i < this.arrays.Count; i++)
				{
					// With no arrays the loop does not run and 0.0 is returned, so an empty list
					// shifts nothing.
					num += this.arrays[i].CurrentOffset.Z;
				}
			}
			return num;
		}
	}
}
