/*
 * Links a tree of dispensing program steps to a 3D view of their contours. When a tree node is
 * selected, every step's drawing under the root node is reset to a neutral look, and then the
 * selected step is highlighted and, in manual mode, made draggable. A click in the 3D view selects
 * the tree node whose position matches the element's MainIndex. A drag in the view writes rounded
 * coordinates back into that step's data and notifies the tree. The CjcAiXYmvj flag is cleared
 * while OnNodeSelected restyles the drawings and restored in its finally block; both the
 * value-change handler and UpdatePointFromView check it, so a position change that arrives while
 * it is false is not written back. The rest copies the current data to another dispensing number,
 * reloads on a sub-number change, and sums X, Y and Z over fbIAsnm86x.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PLC.Control;
using PLC.Control.Main;
using PLC.Viewport;
using PLC.Viewport.Overlay;
using PLC.Data.Main;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Media.Effects;


namespace PLC.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Works in two passes over the direct children of the root node Nodes[0]. The first pass
        /// restores the default look of every step; the second styles only the node passed in. If
        /// treeListNode or its Tag is null, only the reset happens and nothing ends up highlighted.
        /// Any exception in either pass is shown in a message box owned by the form, and the flag
        /// is still restored.
        /// </summary>
        internal void OnNodeSelected(TreeListNode treeListNode)
        {
            // Cleared before any drawing is touched and set back in the finally block, even when
            // an exception is thrown. Event_View3DValueChanged and UpdatePointFromView test this
            // flag, so a value-change event that arrives during restyling is not written back into
            // the step data.
            this.CjcAiXYmvj = false;
            try
            {
                // Only the root's direct children are visited. A child whose Name matches none of
                // the cases, or whose Tag is not the expected contour type, is left as it is,
                // because the "as" casts below yield null.
                if (this.treeView1.Nodes.Count > 0)
                {
                    // The reset pass turns off dragging and the ROI state for every known step
                    // type. It also returns points to DeepSkyBlue and bodies to their BaseColor,
                    // so an earlier selection leaves no highlight behind.
                    for (int i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
                    {
                        if (this.treeView1.Nodes[0].Nodes[i].Name == "Move")
                        {
                            PointContour3D pointContour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (pointContour != null)
                            {
                                pointContour.FillColor = Colors.DeepSkyBlue;
                                pointContour.ShowDirArrow = this.IsShowDirArrow;
                                pointContour.IsDrag = false;
                                pointContour.IsRoi = false;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Start")
                        {
                            PointContour3D pointContour2 = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (pointContour2 != null)
                            {
                                // RGB 0, 191, 255 is the same color as Colors.DeepSkyBlue used for
                                // Move, so all three point step types reset to one color.
                                pointContour2.FillColor = Color.FromRgb(0, 191, byte.MaxValue);
                                pointContour2.ShowDirArrow = this.IsShowDirArrow;
                                pointContour2.IsDrag = false;
                                pointContour2.IsRoi = false;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Dot")
                        {
                            PointContour3D pointContour3 = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (pointContour3 != null)
                            {
                                pointContour3.FillColor = Color.FromRgb(0, 191, byte.MaxValue);
                                pointContour3.ShowDirArrow = this.IsShowDirArrow;
                                pointContour3.IsDrag = false;
                                pointContour3.IsRoi = false;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Line")
                        {
                            // For a Line, only the End point carries point styling. The line body
                            // goes back to its own BaseColor rather than the green it gets when
                            // selected.
                            LineContour3D lineContour = this.treeView1.Nodes[0].Nodes[i].Tag as LineContour3D;
                            if (lineContour != null)
                            {
                                lineContour.IsShowPoint = true;
                                lineContour.End.FillColor = Colors.DeepSkyBlue;
                                lineContour.End.ShowDirArrow = this.IsShowDirArrow;
                                lineContour.End.IsDrag = false;
                                lineContour.End.IsRoi = false;
                                lineContour.FillColor = lineContour.BaseColor;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Pass")
                        {
                            CurveContour3D curveContour = this.treeView1.Nodes[0].Nodes[i].Tag as CurveContour3D;
                            if (curveContour != null)
                            {
                                curveContour.IsShowPoint = true;
                                // Every point of a Pass curve is reset, but ShowDirArrow is set
                                // only on the last point after the loop. That line indexes Count -
                                // 1, so it expects the curve to have at least one point.
                                for (int j = 0; j < curveContour.Points.Count; j++)
                                {
                                    curveContour.Points[j].FillColor = Colors.DeepSkyBlue;
                                    curveContour.Points[j].IsDrag = false;
                                    curveContour.Points[j].IsRoi = false;
                                }
                                curveContour.Points[curveContour.Points.Count - 1].ShowDirArrow = this.IsShowDirArrow;
                                curveContour.FillColor = curveContour.BaseColor;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Curve")
                        {
                            CurveContour3D curveContour2 = this.treeView1.Nodes[0].Nodes[i].Tag as CurveContour3D;
                            if (curveContour2 != null)
                            {
                                curveContour2.IsShowPoint = true;
                                // Unlike Pass, a Curve gets the direction-arrow setting on every
                                // point.
                                for (int k = 0; k < curveContour2.Points.Count; k++)
                                {
                                    curveContour2.Points[k].FillColor = Colors.DeepSkyBlue;
                                    curveContour2.Points[k].IsDrag = false;
                                    curveContour2.Points[k].IsRoi = false;
                                    curveContour2.Points[k].ShowDirArrow = this.IsShowDirArrow;
                                }
                                curveContour2.FillColor = curveContour2.BaseColor;
                            }
                        }
                        else if (this.treeView1.Nodes[0].Nodes[i].Name == "Lines")
                        {
                            // A Lines polyline is reset like a Curve: all points become blue, not
                            // draggable, and follow the arrow setting.
                            PolylineContour3D polylineContour = this.treeView1.Nodes[0].Nodes[i].Tag as PolylineContour3D;
                            if (polylineContour != null)
                            {
                                polylineContour.IsShowPoint = true;
                                for (int l = 0; l < polylineContour.Points.Count; l++)
                                {
                                    polylineContour.Points[l].FillColor = Colors.DeepSkyBlue;
                                    polylineContour.Points[l].ShowDirArrow = this.IsShowDirArrow;
                                    polylineContour.Points[l].IsDrag = false;
                                    polylineContour.Points[l].IsRoi = false;
                                }
                                polylineContour.FillColor = polylineContour.BaseColor;
                            }
                        }
                    }
                }
                // The second pass uses direct casts on the Tag, so a Tag of a different contour
                // type throws InvalidCastException, which the catch below shows. GetObject fetches
                // the step data for the node. Of that data, only the Lines and Curve branches read
                // anything: their Position.Count.
                if (treeListNode != null && treeListNode.Tag != null)
                {
                    if (treeListNode.Name == "Move")
                    {
                        DispensingKuka.DJ_Move item = (DispensingKuka.DJ_Move)DispensingKuka.GetObject(treeListNode, this.Dis);
                        PointContour3D pointContour = (PointContour3D)treeListNode.Tag;
                        // Manual[ProgramNum] decides whether the selected point can be edited. In
                        // manual mode it becomes draggable and an ROI and is shown green.
                        // Otherwise it returns to its BaseColor and stays fixed.
                        if (PLC.Data.PLC.Manual[this.Dis.ProgramNum])
                        {
                            pointContour.IsDrag = true;
                            pointContour.IsRoi = true;
                            pointContour.FillColor = Colors.Green;
                            pointContour.ShowDirArrow = this.IsShowDirArrow;
                        }
                        else
                        {
                            pointContour.IsDrag = false;
                            pointContour.IsRoi = false;
                            pointContour.FillColor = pointContour.BaseColor;
                            pointContour.ShowDirArrow = this.IsShowDirArrow;
                        }
                    }
                    else if (treeListNode.Name == "Start")
                    {
                        DispensingKuka.DJ_Start item2 = (DispensingKuka.DJ_Start)DispensingKuka.GetObject(treeListNode, this.Dis);
                        PointContour3D pointContour2 = (PointContour3D)treeListNode.Tag;
                        if (PLC.Data.PLC.Manual[this.Dis.ProgramNum])
                        {
                            pointContour2.IsDrag = true;
                            pointContour2.IsRoi = true;
                            pointContour2.FillColor = Colors.Green;
                            pointContour2.ShowDirArrow = this.IsShowDirArrow;
                        }
                        else
                        {
                            pointContour2.IsDrag = false;
                            pointContour2.IsRoi = false;
                            pointContour2.FillColor = pointContour2.BaseColor;
                            pointContour2.ShowDirArrow = this.IsShowDirArrow;
                        }
                    }
                    else if (treeListNode.Name == "Line")
                    {
                        DispensingKuka.DJ_Line item3 = (DispensingKuka.DJ_Line)DispensingKuka.GetObject(treeListNode, this.Dis);
                        LineContour3D lineContour = (LineContour3D)treeListNode.Tag;
                        // The line body is green in both modes. Only the End point changes with
                        // manual mode: draggable with its BaseColor, or fixed and DeepSkyBlue.
                        lineContour.FillColor = Colors.Green;
                        if (PLC.Data.PLC.Manual[this.Dis.ProgramNum])
                        {
                            lineContour.End.IsDrag = true;
                            lineContour.End.IsRoi = true;
                            lineContour.End.FillColor = lineContour.End.BaseColor;
                            lineContour.End.ShowDirArrow = this.IsShowDirArrow;
                        }
                        else
                        {
                            lineContour.End.IsDrag = false;
                            lineContour.End.IsRoi = false;
                            lineContour.End.FillColor = Colors.DeepSkyBlue;
                            lineContour.End.ShowDirArrow = this.IsShowDirArrow;
                        }
                    }
                    else if (treeListNode.Name == "Lines")
                    {
                        DispensingKuka.DJ_Lines DisLine = (DispensingKuka.DJ_Lines)DispensingKuka.GetObject(treeListNode, this.Dis);
                        PolylineContour3D polylineContour = (PolylineContour3D)treeListNode.Tag;
                        polylineContour.FillColor = Colors.Green;
                        // The polyline body turns green, but its points are restyled only when the
                        // step has at least one position. With an empty Position list, the points
                        // keep the reset-pass look.
                        if (DisLine.Position.Count > 0)
                        {
                            // Exactly one point becomes draggable: the one whose index j satisfies
                            // j - 1 == SelectNum. For example, SelectNum 0 enables Points[1] and
                            // SelectNum 2 enables Points[3]. If SelectNum is at or beyond
                            // Points.Count - 1, no point is enabled. The same minus-one offset
                            // appears in UpdatePointFromView, which writes Position[item.Index -
                            // 1].
                            if (PLC.Data.PLC.Manual[this.Dis.ProgramNum] && this.SelectNum >= 0)
                            {
                                for (int j = 0; j < polylineContour.Points.Count; j++)
                                {
                                    if (j - 1 == this.SelectNum)
                                    {
                                        polylineContour.Points[j].IsDrag = true;
                                        polylineContour.Points[j].IsRoi = true;
                                    }
                                    else
                                    {
                                        polylineContour.Points[j].IsDrag = false;
                                        polylineContour.Points[j].IsRoi = false;
                                    }
                                    polylineContour.Points[j].FillColor = polylineContour.Points[j].BaseColor;
                                    polylineContour.Points[j].ShowDirArrow = this.IsShowDirArrow;
                                }
                            }
                            else
                            {
                                for (int k = 0; k < polylineContour.Points.Count; k++)
                                {
                                    polylineContour.Points[k].IsDrag = false;
                                    polylineContour.Points[k].IsRoi = false;
                                    polylineContour.Points[k].FillColor = Colors.DeepSkyBlue;
                                    polylineContour.Points[k].ShowDirArrow = this.IsShowDirArrow;
                                }
                            }
                        }
                    }
                    else if (treeListNode.Name == "Dot")
                    {
                        DispensingKuka.DJ_Dot item4 = (DispensingKuka.DJ_Dot)DispensingKuka.GetObject(treeListNode, this.Dis);
                        PointContour3D pointContour3 = (PointContour3D)treeListNode.Tag;
                        if (PLC.Data.PLC.Manual[this.Dis.ProgramNum])
                        {
                            pointContour3.IsDrag = true;
                            pointContour3.IsRoi = true;
                            pointContour3.FillColor = Colors.Green;
                            pointContour3.ShowDirArrow = this.IsShowDirArrow;
                        }
                        else
                        {
                            pointContour3.IsDrag = false;
                            pointContour3.IsRoi = false;
                            pointContour3.FillColor = pointContour3.BaseColor;
                            pointContour3.ShowDirArrow = this.IsShowDirArrow;
                        }
                    }
                    else if (treeListNode.Name == "Pass")
                    {
                        DispensingKuka.DJ_Arc_Pass item5 = (DispensingKuka.DJ_Arc_Pass)DispensingKuka.GetObject(treeListNode, this.Dis);
                        CurveContour3D curveContour = (CurveContour3D)treeListNode.Tag;
                        curveContour.FillColor = Colors.Green;
                        if (PLC.Data.PLC.Manual[this.Dis.ProgramNum])
                        {
                            // SelectNum 1 enables Points[1] with no arrow. Any other value,
                            // including a negative one, enables Points[2] with the arrow setting.
                            // Both use Points[0].BaseColor as the fill. The branch indexes up to
                            // Points[2], so the curve needs at least three points.
                            // UpdatePointFromView treats Index 1 as the pass point and Index 2 as
                            // the arc's own end position.
                            if (this.SelectNum == 1)
                            {
                                curveContour.Points[1].IsDrag = true;
                                curveContour.Points[1].IsRoi = true;
                                curveContour.Points[1].FillColor = curveContour.Points[0].BaseColor;
                                curveContour.Points[1].ShowDirArrow = false;
                            }
                            else
                            {
                                curveContour.Points[2].IsDrag = true;
                                curveContour.Points[2].IsRoi = true;
                                curveContour.Points[2].FillColor = curveContour.Points[0].BaseColor;
                                curveContour.Points[2].ShowDirArrow = this.IsShowDirArrow;
                            }
                        }
                        else
                        {
                            // Outside manual mode, all arc points are forced back to fixed and
                            // DeepSkyBlue.
                            for (int l = 0; l < curveContour.Points.Count; l++)
                            {
                                curveContour.Points[l].IsDrag = false;
                                curveContour.Points[l].IsRoi = false;
                                curveContour.Points[l].FillColor = Colors.DeepSkyBlue;
                                curveContour.Points[l].ShowDirArrow = this.IsShowDirArrow;
                            }
                        }
                    }
                    else if (treeListNode.Name == "Curve")
                    {
                        DispensingKuka.DJ_Curve DisCurve = (DispensingKuka.DJ_Curve)DispensingKuka.GetObject(treeListNode, this.Dis);
                        CurveContour3D curveContour2 = (CurveContour3D)treeListNode.Tag;
                        curveContour2.FillColor = Colors.Green;
                        if (DisCurve.Position.Count > 0)
                        {
                            // Same selection rule as Lines: only the point at index SelectNum + 1
                            // is draggable. For example, SelectNum 1 enables Points[2]. When
                            // Position is empty the points are not restyled.
                            if (PLC.Data.PLC.Manual[this.Dis.ProgramNum] && this.SelectNum >= 0)
                            {
                                for (int m = 0; m < curveContour2.Points.Count; m++)
                                {
                                    if (m - 1 == this.SelectNum)
                                    {
                                        curveContour2.Points[m].IsDrag = true;
                                        curveContour2.Points[m].IsRoi = true;
                                    }
                                    else
                                    {
                                        curveContour2.Points[m].IsDrag = false;
                                        curveContour2.Points[m].IsRoi = false;
                                    }
                                    curveContour2.Points[m].FillColor = curveContour2.Points[m].BaseColor;
                                    curveContour2.Points[m].ShowDirArrow = this.IsShowDirArrow;
                                }
                            }
                            else
                            {
                                for (int n = 0; n < curveContour2.Points.Count; n++)
                                {
                                    curveContour2.Points[n].IsDrag = false;
                                    curveContour2.Points[n].IsRoi = false;
                                    curveContour2.Points[n].FillColor = Colors.DeepSkyBlue;
                                    curveContour2.Points[n].ShowDirArrow = this.IsShowDirArrow;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows only the exception message, with the form as owner, so the dialog stays in
                // front of this editor.
                System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.Message);
            }
            finally
            {
                this.CjcAiXYmvj = true;
            }
        }

        /// <summary>
        /// Maps a clicked 3D element back to its tree node. MainIndex is used as the position among
        /// the root's children, and a negative MainIndex means the element is not linked to a node
        /// and the click is ignored. The type tests run in the order written, so an element passing
        /// the PointContour3D test never reaches the later branches.
        /// </summary>
        private void Event_View3DMouseDown(object sender, HelixToolkit.Wpf.SharpDX.Element3D item)
        {
            if (item is PointContour3D)
            {
                PointContour3D pt3 = item as PointContour3D;
                if (pt3.MainIndex >= 0)
                {
                    this.treeView1.Nodes[0].Nodes[pt3.MainIndex].IsSelected = true;
                }
            }
            else if (item is LineContour3D)
            {
                LineContour3D lt3 = item as LineContour3D;
                if (lt3.MainIndex >= 0)
                {
                    this.treeView1.Nodes[0].Nodes[lt3.MainIndex].IsSelected = true;
                }
            }
            else if (item is PolylineContour3D)
            {
                PolylineContour3D plt3 = item as PolylineContour3D;
                if (plt3.MainIndex >= 0)
                {
                    this.treeView1.Nodes[0].Nodes[plt3.MainIndex].IsSelected = true;
                }
            }
            else if (item is CurveContour3D)
            {
                CurveContour3D ct3 = item as CurveContour3D;
                if (ct3.MainIndex >= 0)
                {
                    this.treeView1.Nodes[0].Nodes[ct3.MainIndex].IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Forwards drags from the 3D view only while the flag is set. During OnNodeSelected the
        /// flag is false, and such events are dropped.
        /// </summary>
        private void Event_View3DValueChanged(object sender, PointContour3D item)
        {
            if (CjcAiXYmvj)
            {
                this.UpdatePointFromView(item);
            }
        }

        /// <summary>
        /// Writes a dragged point back into the step data of the node at item.MainIndex. The flag
        /// is checked again here, and SelectionPosition must be non-negative, so a direct call is
        /// gated the same way as the event handler. Each coordinate is rounded to two decimals with
        /// Math.Round, which rounds midpoints to even by default; for example, 123.456 becomes
        /// 123.46. After the data is written, NodePositionUpdate refreshes the node, and then the
        /// tree's OnNodeValueChanged notifies listeners. A node Name that matches no case changes
        /// nothing.
        /// </summary>
        private void UpdatePointFromView(PointContour3D item)
        {
            try
            {
                if (this.CjcAiXYmvj && this.SelectionPosition >= 0)
                {
                    // Called with the tree before the node lookup, so it runs on every accepted
                    // update, whatever the step type.
                    this.r5SKkZTnwJ(this.treeView1);

                    TreeListNode treeListNode = this.treeView1.Nodes[0].Nodes[item.MainIndex];
                    switch (treeListNode.Name)
                    {
                        // Single-point steps (Move, Start, Line, Dot) copy all six values X, Y, Z,
                        // A, B, C straight into the step.
                        case "Move":
                            {
                                DispensingKuka.DJ_Move move = (DispensingKuka.DJ_Move)DispensingKuka.GetObject(treeListNode, this.Dis);
                                move.X = System.Math.Round(item.Point.X, 2);
                                move.Y = System.Math.Round(item.Point.Y, 2);
                                move.Z = System.Math.Round(item.Point.Z, 2);
                                move.A = System.Math.Round(item.Point.A, 2);
                                move.B = System.Math.Round(item.Point.B, 2);
                                move.C = System.Math.Round(item.Point.C, 2);
                                move.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Start":
                            {
                                DispensingKuka.DJ_Start start = (DispensingKuka.DJ_Start)DispensingKuka.GetObject(treeListNode, this.Dis);
                                start.X = System.Math.Round(item.Point.X, 2);
                                start.Y = System.Math.Round(item.Point.Y, 2);
                                start.Z = System.Math.Round(item.Point.Z, 2);
                                start.A = System.Math.Round(item.Point.A, 2);
                                start.B = System.Math.Round(item.Point.B, 2);
                                start.C = System.Math.Round(item.Point.C, 2);
                                start.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Line":
                            {
                                DispensingKuka.DJ_Line line = (DispensingKuka.DJ_Line)DispensingKuka.GetObject(treeListNode, this.Dis);
                                line.X = System.Math.Round(item.Point.X, 2);
                                line.Y = System.Math.Round(item.Point.Y, 2);
                                line.Z = System.Math.Round(item.Point.Z, 2);
                                line.A = System.Math.Round(item.Point.A, 2);
                                line.B = System.Math.Round(item.Point.B, 2);
                                line.C = System.Math.Round(item.Point.C, 2);
                                line.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Lines":
                            {
                                DispensingKuka.DJ_Lines lines = (DispensingKuka.DJ_Lines)DispensingKuka.GetObject(treeListNode, this.Dis);
                                // For Lines, a fresh XYZABCPosition replaces one list entry rather
                                // than editing it in place. item.Index is one-based here: Index 1
                                // writes Position[0]. An Index of 0 or past the list end throws,
                                // and the catch below shows the exception.
                                PLC.Data.Main.BaseStructure.XYZABCPosition Position = new PLC.Data.Main.BaseStructure.XYZABCPosition()
                                {
                                    X = System.Math.Round(item.Point.X, 2),
                                    Y = System.Math.Round(item.Point.Y, 2),
                                    Z = System.Math.Round(item.Point.Z, 2),
                                    A = System.Math.Round(item.Point.A, 2),
                                    B = System.Math.Round(item.Point.B, 2),
                                    C = System.Math.Round(item.Point.C, 2)
                                };

                                lines.Position[item.Index - 1] = Position;

                                lines.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Curve":
                            {
                                DispensingKuka.DJ_Curve Curve = (DispensingKuka.DJ_Curve)DispensingKuka.GetObject(treeListNode, this.Dis);
                                // Curve follows the same one-based rule as Lines: Index 3 writes
                                // Position[2].
                                PLC.Data.Main.BaseStructure.XYZABCPosition Position = new PLC.Data.Main.BaseStructure.XYZABCPosition()
                                {
                                    X = System.Math.Round(item.Point.X, 2),
                                    Y = System.Math.Round(item.Point.Y, 2),
                                    Z = System.Math.Round(item.Point.Z, 2),
                                    A = System.Math.Round(item.Point.A, 2),
                                    B = System.Math.Round(item.Point.B, 2),
                                    C = System.Math.Round(item.Point.C, 2)
                                };

                                Curve.Position[item.Index - 1] = Position;

                                Curve.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Dot":
                            {
                                DispensingKuka.DJ_Dot dot = (DispensingKuka.DJ_Dot)DispensingKuka.GetObject(treeListNode, this.Dis);
                                dot.X = System.Math.Round(item.Point.X, 2);
                                dot.Y = System.Math.Round(item.Point.Y, 2);
                                dot.Z = System.Math.Round(item.Point.Z, 2);
                                dot.A = System.Math.Round(item.Point.A, 2);
                                dot.B = System.Math.Round(item.Point.B, 2);
                                dot.C = System.Math.Round(item.Point.C, 2);
                                dot.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                            }
                            break;
                        case "Pass":
                            {
                                DispensingKuka.DJ_Arc_Pass arc = (DispensingKuka.DJ_Arc_Pass)DispensingKuka.GetObject(treeListNode, this.Dis);
                                // For an arc, Index 1 updates only X, Y and Z of the Pass point,
                                // and its A, B, C are not written. Index 2 updates the arc's own
                                // six values. Any other Index changes nothing and raises no
                                // notification.
                                switch (item.Index)
                                {
                                    case 1:
                                        arc.Pass.X = System.Math.Round(item.Point.X, 2);
                                        arc.Pass.Y = System.Math.Round(item.Point.Y, 2);
                                        arc.Pass.Z = System.Math.Round(item.Point.Z, 2);
                                        arc.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                        this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                        break;
                                    case 2:
                                        arc.X = System.Math.Round(item.Point.X, 2);
                                        arc.Y = System.Math.Round(item.Point.Y, 2);
                                        arc.Z = System.Math.Round(item.Point.Z, 2);
                                        arc.A = System.Math.Round(item.Point.A, 2);
                                        arc.B = System.Math.Round(item.Point.B, 2);
                                        arc.C = System.Math.Round(item.Point.C, 2);
                                        arc.NodePositionUpdate(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                        this.treeView1.OnNodeValueChanged(this.treeView1.Nodes[0].Nodes[item.MainIndex]);
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace, with no owner form.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Copies the current data to another dispensing number. The target is read from CopyStr at
        /// the index selected in FAm7ECt816, and the user is asked to confirm. Language.Message
        /// carries the same text in five language variants. Only a Yes answer runs CopyTo and shows
        /// the success message. An empty CopyStr shows a message instead, and any exception, such
        /// as a selected index outside CopyStr, is shown with an error icon.
        /// </summary>
        private void comboBox_ControlAdded(object sender, EventArgs e)
        {
            try
            {
                if (this.CopyStr.Count > 0)
                {
                    int num = (int)this.CopyStr[this.FAm7ECt816.SelectedIndex];
                    if (Language.MessageBox_Show(this.FindForm(), new Language.Message(string.Format("You Want to Copy to Dispensing {0}", num), string.Format("Dispensing {0} Yes", num), string.Format("你要覆蓋膠台{0}", num), string.Format("你要覆盖胶台{0}", num), string.Format("{0} OK", num)), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        this.CopyTo(num);
                        Language.MessageBox_Show(this.FindForm(), new Language.Message("Copy Successful!", "Copy Successful!", "拷貝成功!", "拷貝成功!", "拷貝成功!"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    Language.MessageBox_Show(this.FindForm(), new Language.Message("Query Data Not Created!", "Query Data Not Created!", "查詢數據未創建!", "查詢数据未创建!", "查詢数据未创建!"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                Language.MessageBox_Show(this.FindForm(), new Language.Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Uses the sub-number combo box index as the edit number and then reloads through Read_db.
        /// The cast to byte means an index of -1 (no selection) becomes 255 in the default
        /// unchecked context.
        /// </summary>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Dis.EditNum = (byte)this.SubNoComboBox.SelectedIndex;
            this.Read_db();
        }

        /// <summary>
        /// Writes the current data under the target number first and then marks that target's
        /// UpDate flag. After that it raises YGKAJ9YyBF, if any handler is attached, passing the
        /// target and the current EditNum. If Write_db throws, the flag is not set, the event is
        /// not raised, and the exception is shown with the form as owner.
        /// </summary>
        public void CopyTo(int CopyNum)
        {
            try
            {
                this.Write_db((uint)CopyNum);
                DispensingKuka.Dis[CopyNum].UpDate = true;
                this.YGKAJ9YyBF?.Invoke(this, CopyNum, this.Dis.EditNum);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }

        /// <summary>
        /// Adds the X component of QWPyAaO3fG over every element of fbIAsnm86x. An empty list
        /// returns 0, and X values 1.5 and 2.5 give 4.0.
        /// </summary>
        private double SumArrayX()
        {
            double num = 0;
            if (this.fbIAsnm86x.Count > 0)
            {
                for (int i = 0; i < this.fbIAsnm86x.Count; i++)
                {
                    num += this.fbIAsnm86x[i].QWPyAaO3fG.X;
                }
            }
            return num;
        }

        /// <summary>
        /// Same summation as SumArrayX, applied to the Y component.
        /// </summary>
        private double SumArrayY()
        {
            double num = 0;
            if (this.fbIAsnm86x.Count > 0)
            {
                for (int i = 0; i < this.fbIAsnm86x.Count; i++)
                {
                    num += this.fbIAsnm86x[i].QWPyAaO3fG.Y;
                }
            }
            return num;
        }

        /// <summary>
        /// Same summation again, applied to the Z component. An empty list returns 0.
        /// </summary>
        private double SumArrayZ()
        {
            double num = 0;
            if (this.fbIAsnm86x.Count > 0)
            {
                for (int i = 0; i < this.fbIAsnm86x.Count; i++)
                {
                    num += this.fbIAsnm86x[i].QWPyAaO3fG.Z;
                }
            }
            return num;
        }
    }
}
