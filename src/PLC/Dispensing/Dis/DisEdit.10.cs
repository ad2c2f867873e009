/*
 * Links the 3D viewport to the program tree of dispensing steps and copies the edited program to
 * another slot. Clicking a contour in the viewport selects the tree node at its MainIndex.
 * Dragging a point while NwRQU02uva is set writes the new coordinates back into that step and
 * refreshes its node. GetPreviousPosition walks backwards from SelectionPosition to find where the
 * previous step ends. The copy button and edit-number combo box send the program to a target
 * number through Write_db or reload it through Read_db, and the three size helpers add up
 * MaterialSize over p5vQx6bt0E.
 */
using System;
using System.Drawing;
using System.Linq;
using PLC.Viewport;
using PLC.Viewport.Overlay;
using PLC.Data.Main.BaseStructure;
using PLC.Data;
using System.Windows.Forms;
using PLC.Control;
using HelixToolkit.Wpf.SharpDX;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Scans the steps above SelectionPosition, nearest first, and returns the end position of
        /// the first one that has a position. Offset 0 reads node SelectionPosition - 1, offset 1
        /// reads the node above it, and so on. If SelectionPosition is 0 or less, or no earlier
        /// step matches, a default PointContour3D is returned. For the types that carry A, B and C,
        /// the C angle is returned as 360 - C, so a stored C of 90 becomes 270. Step types not
        /// listed here are skipped, and the scan moves on to the node above.
        /// </summary>
        private PointContour3D GetPreviousPosition()
        {
            PointContour3D result = new PointContour3D();
            for (int offset = 0; offset < SelectionPosition; offset++)
            {
                object item = Dispensing.GetObject(treeView1.Nodes[0].Nodes[SelectionPosition - 1 - offset], this.Dis);
                if (item is Dispensing.DJ_Move move)
                {
                    result = new PointContour3D(move.X, move.Y, move.Z, move.A, move.B, 360d - move.C);
                    break;
                }
                if (item is Dispensing.DJ_Start start)
                {
                    result = new PointContour3D(start.X, start.Y, start.Z, start.A, start.B, 360d - start.C);
                    break;
                }
                if (item is Dispensing.DJ_Line line)
                {
                    result = new PointContour3D(line.X, line.Y, line.Z, line.A, line.B, 360d - line.C);
                    break;
                }
                if (item is Dispensing.DJ_Lines lines)
                {
                    // An empty DJ_Lines has no end point, so the scan skips it and moves to the
                    // step above instead of returning a default.
                    if (lines.Position.Count <= 0)
                    {
                        continue;
                    }
                    var last = lines.Position[lines.Position.Count - 1];
                    result = new PointContour3D(last.X, last.Y, last.Z, last.A, last.B, 360d - last.C);
                    break;
                }
                if (item is Dispensing.DJ_GroupLine groupLine)
                {
                    // A group line contributes the X, Y and Z of EndEx, with all three angles set
                    // to zero.
                    result = new PointContour3D(groupLine.EndEx.X, groupLine.EndEx.Y, groupLine.EndEx.Z, 0d, 0d, 0d);
                    break;
                }
                if (item is Dispensing.DJ_Dot dot)
                {
                    // A dot contributes only X, Y and Z, with all angles set to zero. The other
                    // point-like types below keep their angles.
                    result = new PointContour3D(dot.X, dot.Y, dot.Z, 0d, 0d, 0d);
                    break;
                }
                if (item is Dispensing.DJ_Arc_Pass arcPass)
                {
                    result = new PointContour3D(arcPass.X, arcPass.Y, arcPass.Z, arcPass.A, arcPass.B, 360d - arcPass.C);
                    break;
                }
                if (item is Dispensing.DJ_Arc_Cen arcCen)
                {
                    result = new PointContour3D(arcCen.X, arcCen.Y, arcCen.Z, arcCen.A, arcCen.B, 360d - arcCen.C);
                    break;
                }
                if (item is Dispensing.DJ_Curve curve)
                {
                    // Curves are handled like DJ_Lines. The last entry in Position is the end
                    // point, and an empty list passes the search to the step above.
                    if (curve.Position.Count <= 0)
                    {
                        continue;
                    }
                    var last = curve.Position[curve.Position.Count - 1];
                    result = new PointContour3D(last.X, last.Y, last.Z, last.A, last.B, 360d - last.C);
                    break;
                }
                if (item is Dispensing.DJ_Vision vision)
                {
                    result = new PointContour3D(vision.X, vision.Y, vision.Z, vision.A, vision.B, 360d - vision.C);
                    break;
                }
                if (item is Dispensing.DJ_AOI aoi)
                {
                    result = new PointContour3D(aoi.X, aoi.Y, aoi.Z, aoi.A, aoi.B, 360d - aoi.C);
                    break;
                }
                if (item is Dispensing.DJ_Altimetry altimetry)
                {
                    result = new PointContour3D(altimetry.X, altimetry.Y, altimetry.Z, altimetry.A, altimetry.B, 360d - altimetry.C);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a clicked viewport element back to its step in the tree. The four contour types
        /// each carry MainIndex, the position of their node under the root. A negative MainIndex
        /// means the element has no step, so the selection is left as it is. The first matching
        /// type selects its node and returns.
        /// </summary>
        private void Viewport_ElementSelected(object sender, Element3D element)
        {
            if (element is PointContour3D point && point.MainIndex >= 0)
            {
                treeView1.Nodes[0].Nodes[point.MainIndex].IsSelected = true;
                return;
            }
            if (element is LineContour3D line && line.MainIndex >= 0)
            {
                treeView1.Nodes[0].Nodes[line.MainIndex].IsSelected = true;
                return;
            }
            if (element is PolylineContour3D polyline && polyline.MainIndex >= 0)
            {
                treeView1.Nodes[0].Nodes[polyline.MainIndex].IsSelected = true;
                return;
            }
            if (element is CurveContour3D curve && curve.MainIndex >= 0)
            {
                treeView1.Nodes[0].Nodes[curve.MainIndex].IsSelected = true;
            }
        }

        /// <summary>
        /// Drag updates are applied only while NwRQU02uva is set. UpdatePointFromViewport checks
        /// that flag again, together with SelectionPosition.
        /// </summary>
        private void Viewport_PointMoved(object sender, PointContour3D point)
        {
            if (NwRQU02uva)
            {
                UpdatePointFromViewport(point);
            }
        }

        /// <summary>
        /// Copies a dragged viewport point into the step at point.MainIndex. Each type then calls
        /// NodePositionUpdate and OnNodeValueChanged so the node and the tree display match the new
        /// values. point.Index says which point of a step with several points was dragged, and any
        /// other Index value changes nothing. Any exception, such as an index outside the tree or a
        /// Position list, is shown in a message box and not passed on.
        /// </summary>
        private void UpdatePointFromViewport(PointContour3D point)
        {
            try
            {
                if (NwRQU02uva && SelectionPosition >= 0)
                {
                    // The tree state is saved before any step is changed.
                    SaveTreeState(treeView1);
                    var node = treeView1.Nodes[0].Nodes[point.MainIndex];
                    object item = Dispensing.GetObject(node, this.Dis);
                    if (item is Dispensing.DJ_Move move)
                    {
                        move.X = point.Point.X;
                        move.Y = point.Point.Y;
                        move.Z = point.Point.Z;
                        move.A = point.Point.A;
                        move.B = point.Point.B;
                        // C is stored as the viewport gives it, without the 360 - C mapping that
                        // GetPreviousPosition applies when reading.
                        move.C = point.Point.C;
                        move.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_Start start)
                    {
                        start.X = point.Point.X;
                        start.Y = point.Point.Y;
                        start.Z = point.Point.Z;
                        start.A = point.Point.A;
                        start.B = point.Point.B;
                        start.C = point.Point.C;
                        start.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_Line line)
                    {
                        line.X = point.Point.X;
                        line.Y = point.Point.Y;
                        line.Z = point.Point.Z;
                        line.A = point.Point.A;
                        line.B = point.Point.B;
                        line.C = point.Point.C;
                        line.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_GroupLine groupLine)
                    {
                        // For a group line, Index 0 moves Start and Index 1 moves End. Only X, Y
                        // and Z change, and NodePositionUpdate is called here without the Dis
                        // argument.
                        if (point.Index == 0)
                        {
                            groupLine.Start.X = point.Point.X;
                            groupLine.Start.Y = point.Point.Y;
                            groupLine.Start.Z = point.Point.Z;
                            groupLine.NodePositionUpdate(node);
                            treeView1.OnNodeValueChanged(node);
                        }
                        else if (point.Index == 1)
                        {
                            groupLine.End.X = point.Point.X;
                            groupLine.End.Y = point.Point.Y;
                            groupLine.End.Z = point.Point.Z;
                            groupLine.NodePositionUpdate(node);
                            treeView1.OnNodeValueChanged(node);
                        }
                    }
                    else if (item is Dispensing.DJ_Lines lines)
                    {
                        // Index is used as one-based into Position, so a dragged point with Index
                        // 3 replaces Position[2]. The whole entry is replaced with a new
                        // XYZABCPosition, not edited in place.
                        XYZABCPosition position = new XYZABCPosition { X = point.Point.X, Y = point.Point.Y, Z = point.Point.Z, A = point.Point.A, B = point.Point.B, C = point.Point.C };
                        lines.Position[point.Index - 1] = position;
                        lines.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_Curve curve)
                    {
                        XYZABCPosition position = new XYZABCPosition { X = point.Point.X, Y = point.Point.Y, Z = point.Point.Z, A = point.Point.A, B = point.Point.B, C = point.Point.C };
                        // Same one-based mapping as for DJ_Lines. Index 1 overwrites the first
                        // curve position.
                        curve.Position[point.Index - 1] = position;
                        curve.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_Dot dot)
                    {
                        dot.X = point.Point.X;
                        dot.Y = point.Point.Y;
                        dot.Z = point.Point.Z;
                        dot.A = point.Point.A;
                        dot.B = point.Point.B;
                        dot.C = point.Point.C;
                        dot.NodePositionUpdate(node, this.Dis);
                        treeView1.OnNodeValueChanged(node);
                    }
                    else if (item is Dispensing.DJ_Arc_Pass arcPass)
                    {
                        // Index 1 moves the Pass point, and only its X, Y and Z are written. Index
                        // 2 moves the step's own X, Y, Z, A, B and C.
                        if (point.Index == 1)
                        {
                            arcPass.Pass.X = point.Point.X;
                            arcPass.Pass.Y = point.Point.Y;
                            arcPass.Pass.Z = point.Point.Z;
                            arcPass.NodePositionUpdate(node, this.Dis);
                            treeView1.OnNodeValueChanged(node);
                        }
                        else if (point.Index == 2)
                        {
                            arcPass.X = point.Point.X;
                            arcPass.Y = point.Point.Y;
                            arcPass.Z = point.Point.Z;
                            arcPass.A = point.Point.A;
                            arcPass.B = point.Point.B;
                            arcPass.C = point.Point.C;
                            arcPass.NodePositionUpdate(node, this.Dis);
                            treeView1.OnNodeValueChanged(node);
                        }
                    }
                    else if (item is Dispensing.DJ_Arc_Cen arcCen)
                    {
                        if (point.Index == 1)
                        {
                            // Index 1 moves only the X and Y of Cen, so its Z keeps its old value.
                            // Index 2 moves the step's own full position.
                            arcCen.Cen.X = point.Point.X;
                            arcCen.Cen.Y = point.Point.Y;
                            arcCen.NodePositionUpdate(node, this.Dis);
                            treeView1.OnNodeValueChanged(node);
                        }
                        else if (point.Index == 2)
                        {
                            arcCen.X = point.Point.X;
                            arcCen.Y = point.Point.Y;
                            arcCen.Z = point.Point.Z;
                            arcCen.A = point.Point.A;
                            arcCen.B = point.Point.B;
                            arcCen.C = point.Point.C;
                            arcCen.NodePositionUpdate(node, this.Dis);
                            treeView1.OnNodeValueChanged(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation before copying the program to the number that CopyStr holds at the
        /// selected index of xmOZdoNtJ2. If CopyStr is empty, only an information message is shown
        /// and nothing is copied. Errors, including a selected index outside CopyStr, are shown
        /// with the Hand icon.
        /// </summary>
        private void CopyButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (CopyStr.Count > 0)
                {
                    // The entry is cast to int, and that value is used both in the prompt and as
                    // the target of CopyTo.
                    int copyNum = (int)CopyStr[xmOZdoNtJ2.SelectedIndex];
                    if (PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message(string.Format("", copyNum), string.Format("", copyNum), string.Format("", copyNum), string.Format("", copyNum), string.Format("", copyNum)), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The completion message is shown only after CopyTo returns. CopyTo
                        // catches and shows its own errors, so this message also appears after a
                        // failed copy.
                        CopyTo(copyNum);
                        PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message("", "", "", "", ""), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message("", "", "", "", ""), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// The combo box index becomes the program number being edited, and the program is then
        /// reloaded with Read_db. The number is stored first, before Read_db is called.
        /// </summary>
        private void EditNumComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Dis.EditNum = (byte)UfHZcPPETt.SelectedIndex;
            Read_db();
        }

        /// <summary>
        /// Writes the current program to slot CopyNum. It then sets UpDate on
        /// Dispensing.Dis[CopyNum] and raises ePQQ7E5xyg with the target number and the current
        /// EditNum, in that order. If Write_db throws, the flag and the event are skipped and the
        /// error is shown in a message box.
        /// </summary>
        public void CopyTo(int CopyNum)
        {
            try
            {
                Write_db((uint)CopyNum);
                Dispensing.Dis[CopyNum].UpDate = true;
                // The null-conditional call raises the event only when a handler is attached.
                ePQQ7E5xyg?.Invoke(this, CopyNum, this.Dis.EditNum);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }

        /// <summary>
        /// The program is read through Read_db once loading has finished.
        /// </summary>
        public void OnLoadComplete()
        {
            Read_db();
        }

        /// <summary>
        /// Returns the sum of MaterialSize.X over every item in p5vQx6bt0E, or 0 when the list is
        /// empty. For example, two items of width 10 and 15 give 25.
        /// </summary>
        private double GetTotalSizeX()
        {
            double result = 0.0;
            if (this.p5vQx6bt0E.Count > 0)
            {
                for (int num = 0; num < this.p5vQx6bt0E.Count; num++)
                {
                    result += this.p5vQx6bt0E[num].MaterialSize.X;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds up MaterialSize.Y over p5vQx6bt0E in the same way as GetTotalSizeX. An empty list
        /// gives 0.
        /// </summary>
        private double GetTotalSizeY()
        {
            double result = 0.0;
            if (this.p5vQx6bt0E.Count > 0)
            {
                for (int num = 0; num < this.p5vQx6bt0E.Count; num++)
                {
                    result += this.p5vQx6bt0E[num].MaterialSize.Y;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds up MaterialSize.Z over p5vQx6bt0E in the same way. For example, heights of 2, 3 and
        /// 5 give 10.
        /// </summary>
        private double GetTotalSizeZ()
        {
            double result = 0.0;
            if (this.p5vQx6bt0E.Count > 0)
            {
                for (int num = 0; num < this.p5vQx6bt0E.Count; num++)
                {
                    result += this.p5vQx6bt0E[num].MaterialSize.Z;
                }
            }
            return result;
        }
    }
}
