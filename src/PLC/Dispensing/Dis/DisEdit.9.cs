/*
 * Keeps the 3D view and the pending manual move target in step with the node chosen in the program
 * tree. A first pass walks the direct children of the tree's root and returns each element's
 * contour to its unselected look: drag and ROI off, a neutral colour, and the direction arrow set
 * from IsShowDirArrow. A second pass handles only the node passed in. It fetches that node's DJ_*
 * model through Dispensing.GetObject, highlights its contour, and, when the program in
 * Dis.ProgramNum is in manual mode, copies the chosen point's coordinates into Dis.Go_X through
 * Dis.Go_C with a matching Dis.Go_Type. SelectNum picks which point is used in elements that have
 * several points. NwRQU02uva is false while this runs and is set back to true in the finally
 * block. Any exception is shown in a message box instead of being rethrown.
 */
using HelixToolkit.Wpf.SharpDX;
using Garretor.Motion.TrajectoryPlanning;
using Garretor.Repository;
using Garretor.VisionCore;
using LogProcess;
using MathNet.Numerics.Distributions;
using Microsoft.Win32;
using netDxf;
using netDxf.Blocks;
using netDxf.Entities;
using PLC.Dispensing.Dispensing;
using PLC.Dispensing.Dispensing.Dispensing_Function;
using PLC.Dispensing.DXF;
using PLC.Dispensing.DXF.DXFLayer;
using PLC.Master_Vision;
using PLC.Viewport.Overlay;
using IxroNix.Control.GlobalVariable;
using IxroNix.Control.PLC;
using IxroNix.Control.PLC.Dispensing;
using IxroNix.Control.ShareMemoryData;
using SharpDX;
using System;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Xml.Serialization;
using static Garretor.QuintinVision.Dispensing.DispensingForm;
using static PLC.Dispensing.Dis.DisMarkEditControl;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
/// <summary>
/// Clears every element's highlight, then highlights the given node and sets the manual go-to
/// target on Dis. The node may be null, and so may its Tag; in either case only the clearing pass
/// runs and Dis.Go_Type ends as TYPE_NULL. The result depends on the node's Name, on
/// PLC.Data.PLC.Manual for Dis.ProgramNum, and on SelectNum for elements that have several points.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RefreshNodeSelection(TreeListNode node)
        {
            // Scratch holder for the coordinates of the selected point. Each branch fills it and
            // then copies it into the Dis.Go_* fields. In the array branch it is instead passed to
            // aaXUxjMJyA, and that call's XYZABC result is what reaches Dis. A new instance is
            // made on every call, so no values carry over from an earlier selection.
            var position = new DJ_Position();
            // NwRQU02uva stays false for the whole method and is set back to true in the finally
            // block. Because of that, it is restored even when a cast or an index throws partway
            // through.
            NwRQU02uva = false;
            try
            {
                // An empty tree skips the clearing pass. Only the root's direct children are
                // visited; grandchildren and deeper nodes keep whatever look they already had.
                if (treeView1.Nodes.Count > 0)
                {
                    // Each child is matched by its Name against strings returned by RklHDwnc4n.
                    // The matched Name decides which contour type the Tag is cast to. Because the
                    // cast uses "as" and is followed by a null check, a Tag of another type is
                    // skipped here and does not throw.
                    for (var i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
                    {
                        if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11420))
                        { 
                            PointContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                // For this point element, clearing means DeepSkyBlue with drag and
                                // ROI turned off. Only the arrow follows the current
                                // IsShowDirArrow setting, so a later change to that setting shows
                                // up on the next selection.
                                contour.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930))
                        {
                            PointContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                // Same clearing as the branch above, applied to the point element
                                // that the selection pass treats as DJ_Start.
                                contour.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11444))
                        {
                            PointContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                // Unlike the two point kinds above, this one goes back to its own
                                // BaseColor rather than DeepSkyBlue. That matches what the
                                // selection pass does for a DJ_Dot outside manual mode.
                                contour.FillColor = contour.BaseColor;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11432))
                        {
                            LineContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as LineContour3D;
                            if (contour != null)
                            {
                                // A single line has only its End handle cleared; Start is left
                                // untouched. IsShowPoint is set true so the end handle stays drawn
                                // while unselected. The body of the line goes back to BaseColor.
                                contour.IsShowPoint = true;
                                contour.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.End.ShowDirArrow = IsShowDirArrow;
                                contour.End.IsDrag = false;
                                contour.End.IsRoi = false;
                                contour.FillColor = contour.BaseColor;
                            }

                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11214))
                        {
                            LineContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as LineContour3D;
                            if (contour != null)
                            {
                                // Both Start and End are cleared here because the group-line
                                // branch below can make either end draggable, depending on
                                // SelectNum 0 or 1. Clearing only one end could leave the other
                                // still draggable after the selection moves on.
                                contour.IsShowPoint = true;
                                contour.Start.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.Start.ShowDirArrow = IsShowDirArrow;
                                contour.Start.IsDrag = false;
                                contour.Start.IsRoi = false;
                                contour.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.End.ShowDirArrow = IsShowDirArrow;
                                contour.End.IsDrag = false;
                                contour.End.IsRoi = false;
                                contour.FillColor = contour.BaseColor;
                            }

                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11258))
                        {
                            CurveContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as CurveContour3D;
                            if (contour != null)
                            {
                                contour.IsShowPoint = true;
                                // Every point of this arc is cleared, but the arrow flag is
                                // written only to Points[2]. That is the same point the arc branch
                                // below makes draggable when SelectNum is not 1, which means the
                                // contour needs at least three points.
                                for (var j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    contour.Points[j].IsDrag = false;
                                    contour.Points[j].IsRoi = false; ;
                                }
                                contour.Points[2].ShowDirArrow = IsShowDirArrow;
                                contour.FillColor = contour.BaseColor;
                            }

                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11278))
                        {
                            CurveContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as CurveContour3D;
                            if (contour != null)
                            {
                                contour.IsShowPoint = true;
                                // Same clearing as the arc kind above, applied to the contour the
                                // selection pass treats as DJ_Arc_Cen. Again only Points[2]
                                // carries the arrow.
                                for (var j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    contour.Points[j].IsDrag = false;
                                    contour.Points[j].IsRoi = false; ;
                                }
                                contour.Points[2].ShowDirArrow = IsShowDirArrow;
                                contour.FillColor = contour.BaseColor;
                            }

                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11468))
                        {
                            CurveContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as CurveContour3D;
                            if (contour != null)
                            {
                                contour.IsShowPoint = true;
                                // Unlike the two arc kinds, this curve writes the arrow flag on
                                // every point inside the loop. That matches the curve branch
                                // below, which also sets the arrow on every point.
                                for (int j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    contour.Points[j].IsDrag = false;
                                    contour.Points[j].IsRoi = false; ;
                                    contour.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                                contour.FillColor = contour.BaseColor;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11454))
                        {
                            // Every polyline point, including Points[0], returns to DeepSkyBlue
                            // with drag and ROI off. The polyline's own fill goes back to
                            // BaseColor.
                            PolylineContour3D contour = this.treeView1.Nodes[0].Nodes[i].Tag as PolylineContour3D;
                            if (contour != null)
                            {
                                contour.IsShowPoint = true;
                                for (var j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    contour.Points[j].ShowDirArrow = IsShowDirArrow;
                                    contour.Points[j].IsDrag = false;
                                    contour.Points[j].IsRoi = false;
                                }
                                contour.FillColor = contour.BaseColor;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38372))
                        {
                            // The last three point kinds are cleared exactly like the first point
                            // kind: DeepSkyBlue, not draggable, no ROI. In their selection
                            // branches below they are never made draggable, even in manual mode.
                            var contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                contour.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38388))
                        {
                            var contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                contour.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }
                        else if (treeView1.Nodes[0].Nodes[i].Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38398))
                        {
                            var contour = this.treeView1.Nodes[0].Nodes[i].Tag as PointContour3D;
                            if (contour != null)
                            {
                                contour.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                contour.ShowDirArrow = IsShowDirArrow;
                                contour.IsDrag = false;
                                contour.IsRoi = false;
                            }
                        }

                    }
                }
                // The target type is cleared before the selected node is examined. Any path that
                // does not set it again leaves no pending move: a null node or Tag, a Name matched
                // by no branch, an empty position list, or a SelectNum that no case handles.
                // Dis.Go_X through Dis.Go_C are not cleared, so they keep the values from the
                // previous selection.
                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;

                // Both checks have to pass before anything is highlighted; otherwise the method
                // ends after the clearing pass.
                if (node != null)
                {
                    if (node.Tag != null)
                    {
                        if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11420))
                        {
                            // Here the casts are direct, not "as". If the model returned by
                            // Dispensing.GetObject, or the node's Tag, is not the expected type,
                            // an InvalidCastException is thrown and shown by the catch block
                            // below. Highlight changes made before the throw stay in place.
                            DJ_Move move = (DJ_Move)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            // Manual mode for the current program decides the outcome. When it is
                            // on, the point turns green, becomes draggable and marked as ROI, and
                            // its coordinates become the go-to target. When it is off, the point
                            // shows its BaseColor and no target is set.
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.IsDrag = true;
                                drawContour.IsRoi = true;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                // Coordinates pass through position before they reach Dis. For
                                // example, a DJ_Move at X=10, Y=20, Z=5 with A=B=C=0 gives
                                // Go_X=10, Go_Y=20, Go_Z=5, Go_A through Go_C 0, and Go_Type
                                // TYPE_MOVE. MoveSelect is copied from Dis.Go_MoveOffsetSelect
                                // into position, but it is not copied back to Dis.
                                position.Position.X = move.X;
                                position.Position.Y = move.Y;
                                position.Position.Z = move.Z;
                                position.A = move.A;
                                position.B = move.B;
                                position.C = move.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_MOVE;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }

                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930))
                        {
                            // Same pattern as the DJ_Move branch, using the DJ_Start model's X
                            // through C. The only difference is that Go_Type is set to TYPE_START.
                            DJ_Start start = (DJ_Start)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.IsDrag = true;
                                drawContour.IsRoi = true;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                position.Position.X = start.X;
                                position.Position.Y = start.Y;
                                position.Position.Z = start.Z;
                                position.A = start.A;
                                position.B = start.B;
                                position.C = start.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_START;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11444))
                        {
                            // Same pattern again for a DJ_Dot, ending with TYPE_DOT. Outside
                            // manual mode the point goes back to BaseColor, just as in the
                            // clearing pass for this kind.
                            DJ_Dot dot = (DJ_Dot)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.IsDrag = true;
                                drawContour.IsRoi = true;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                position.Position.X = dot.X;
                                position.Position.Y = dot.Y;
                                position.Position.Z = dot.Z;
                                position.A = dot.A;
                                position.B = dot.B;
                                position.C = dot.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_DOT;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11432))
                        {
                            // For a single line, only the End handle is ever made draggable. The
                            // body turns green before the mode check, so the line is shown as
                            // selected whether or not manual mode is on.
                            DJ_Line line = (DJ_Line)Dispensing.GetObject(node, Dis);
                            var drawContour = (LineContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.End.IsDrag = true;
                                drawContour.End.IsRoi = true;
                                drawContour.End.FillColor = drawContour.End.BaseColor;
                                drawContour.End.ShowDirArrow = IsShowDirArrow;
                                // The target comes from the DJ_Line model's own X through C, not
                                // from the End contour point. So a drag that has not yet been
                                // written back to the model is not reflected in the target.
                                position.Position.X = line.X;
                                position.Position.Y = line.Y;
                                position.Position.Z = line.Z;
                                position.A = line.A;
                                position.B = line.B;
                                position.C = line.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_LINE;
                            }
                            else
                            {
                                // Outside manual mode only End is reset, and it becomes
                                // DeepSkyBlue rather than BaseColor. Start keeps whatever state
                                // the clearing pass gave it.
                                drawContour.End.IsDrag = false;
                                drawContour.End.IsRoi = false;
                                drawContour.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                drawContour.End.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11214))
                        {
                            // A group line has two editable ends. Its body turns green before the
                            // mode check, so it looks selected in both modes.
                            DJ_GroupLine groupLine = (DJ_GroupLine)Dispensing.GetObject(node, Dis);
                            var drawContour = (LineContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            // A negative SelectNum goes to the non-manual path even when manual
                            // mode is on. A value of 0 picks Start and 1 picks End. Any value of 2
                            // or more matches no case, so nothing is made draggable and Go_Type
                            // stays TYPE_NULL from the earlier reset.
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)//手动
                            {
                                switch (SelectNum)
                                {
                                    case 0:
                                        drawContour.Start.IsDrag = true;
                                        drawContour.Start.IsRoi = true;
                                        drawContour.Start.FillColor = drawContour.Start.BaseColor;
                                        drawContour.Start.ShowDirArrow = IsShowDirArrow;

                                        position.Position.X = groupLine.Start.X;
                                        position.Position.Y = groupLine.Start.Y;
                                        position.Position.Z = groupLine.Start.Z;
                                        // Group-line ends carry no orientation here, so A, B and C
                                        // are forced to 0 instead of being read from the model.
                                        // For example, SelectNum 0 with Start at (3, 4, 1) gives
                                        // the target (3, 4, 1, 0, 0, 0) with TYPE_GROUPLINE.
                                        position.A = 0;
                                        position.B = 0;
                                        position.C = 0;
                                        position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                        Dis.Go_X = position.Position.X;
                                        Dis.Go_Y = position.Position.Y;
                                        Dis.Go_Z = position.Position.Z;
                                        Dis.Go_A = position.A;
                                        Dis.Go_B = position.B;
                                        Dis.Go_C = position.C;
                                        Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_GROUPLINE;
                                        break;
                                    case 1:
                                        drawContour.End.IsDrag = true;
                                        drawContour.End.IsRoi = true;
                                        drawContour.End.FillColor = drawContour.End.BaseColor;
                                        drawContour.End.ShowDirArrow = IsShowDirArrow;

                                        // The End case mirrors the Start case: it takes X, Y and Z
                                        // from groupLine.End and zeroes the orientation.
                                        position.Position.X = groupLine.End.X;
                                        position.Position.Y = groupLine.End.Y;
                                        position.Position.Z = groupLine.End.Z;
                                        position.A = 0;
                                        position.B = 0;
                                        position.C = 0;
                                        position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                        Dis.Go_X = position.Position.X;
                                        Dis.Go_Y = position.Position.Y;
                                        Dis.Go_Z = position.Position.Z;
                                        Dis.Go_A = position.A;
                                        Dis.Go_B = position.B;
                                        Dis.Go_C = position.C;
                                        Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_GROUPLINE;
                                        break;
                                }
                            }
                            else
                            {
                                // Only End is reset here. If Start was made draggable by an
                                // earlier selection of this same node, it stays that way until the
                                // next clearing pass resets it.
                                drawContour.End.IsDrag = false;
                                drawContour.End.IsRoi = false;
                                drawContour.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                drawContour.End.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;

                            }

                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11454))
                        {
                            // A polyline's model holds its vertices in lines.Position. The
                            // polyline contour turns green as soon as the node is selected.
                            DJ_Lines lines = (DJ_Lines)Dispensing.GetObject(node, Dis);
                            var drawContour = (PolylineContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            // With no stored vertices the whole branch is skipped. The contour
                            // stays green, its points keep their cleared state, and Go_Type stays
                            // TYPE_NULL.
                            if (lines.Position.Count > 0)
                            {
                                if (PLC.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)//手动
                                {

                                    // SelectNum indexes lines.Position directly, so it has to lie
                                    // between 0 and Count - 1. For example, SelectNum 2 targets
                                    // Position[2]'s X through C, with Go_Type TYPE_LINES.
                                    position.Position.X = lines.Position[SelectNum].X;
                                    position.Position.Y = lines.Position[SelectNum].Y;
                                    position.Position.Z = lines.Position[SelectNum].Z;
                                    position.A = lines.Position[SelectNum].A;
                                    position.B = lines.Position[SelectNum].B;
                                    position.C = lines.Position[SelectNum].C;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_LINES;
                                    // Contour point j matches lines.Position[j - 1], because
                                    // Points[0] is kept as a fixed first coordinate and is never
                                    // touched here. For example, with SelectNum 2 only Points[3]
                                    // is green, draggable and ROI, while Points[1], Points[2],
                                    // Points[4] and the rest are DeepSkyBlue.
                                    for (var j = 1; j < drawContour.Points.Count; j++)//第一个坐标不作修改
                                    {
                                        drawContour.Points[j].IsDrag = (j - 1) == SelectNum;
                                        drawContour.Points[j].IsRoi = (j - 1) == SelectNum;
                                        if (drawContour.Points[j].IsDrag)
                                        {
                                            drawContour.Points[j].FillColor = System.Windows.Media.Colors.Green;
                                        }
                                        else
                                        { 
                                            drawContour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                        }
                                        drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                    }
                                }
                                else
                                {
                                    // Outside manual mode, or when SelectNum is negative, every
                                    // point including Points[0] is reset and no target is left
                                    // pending.
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                                    for (var j = 0; j < drawContour.Points.Count; j++)
                                    {
                                        drawContour.Points[j].IsDrag = false;
                                        drawContour.Points[j].IsRoi = false;
                                        drawContour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                        drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                    }
                                }
                            }
                        }

                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11468))
                        {
                            // A curve follows the same vertex scheme as the polyline: a position
                            // list in the model, with an empty list skipping the branch so the
                            // target stays TYPE_NULL.
                            DJ_Curve curve = (DJ_Curve)Dispensing.GetObject(node, Dis);
                            var drawContour = (CurveContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            if (curve.Position.Count > 0)
                            {
                                if (PLC.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)//手动
                                {
                                    // SelectNum indexes curve.Position directly, and the go-to
                                    // type is TYPE_ARC_ANGLE. For example, SelectNum 0 sends the
                                    // target to Position[0].
                                    position.Position.X = curve.Position[SelectNum].X;
                                    position.Position.Y = curve.Position[SelectNum].Y;
                                    position.Position.Z = curve.Position[SelectNum].Z;
                                    position.A = curve.Position[SelectNum].A;
                                    position.B = curve.Position[SelectNum].B;
                                    position.C = curve.Position[SelectNum].C;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARC_ANGLE;
                                    // This loop starts at 0, but Points[0] gives j - 1 = -1, which
                                    // never equals a SelectNum of 0 or more. So the same one-step
                                    // offset applies: SelectNum 0 makes Points[1] draggable. Every
                                    // point, including the selected one, keeps its BaseColor here
                                    // rather than turning green.
                                    for (var j = 0; j < drawContour.Points.Count; j++)
                                    {
                                        drawContour.Points[j].IsDrag = (j - 1) == SelectNum;
                                        drawContour.Points[j].IsRoi = (j - 1) == SelectNum;
                                        drawContour.Points[j].FillColor = drawContour.Points[j].BaseColor;
                                        drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                    }
                                }
                                else
                                {
                                    // Outside manual mode, or when SelectNum is negative, the
                                    // curve's points are all reset to DeepSkyBlue with no drag and
                                    // no ROI.
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                                    for (var j = 0; j < drawContour.Points.Count; j++)
                                    {
                                        drawContour.Points[j].IsDrag = false;
                                        drawContour.Points[j].IsRoi = false;
                                        drawContour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                        drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                    }
                                }
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11258))
                        {
                            // A three-point arc defined by a pass point. Points[1] is the pass
                            // point and Points[2] is the end point, and both have to exist in the
                            // contour.
                            DJ_Arc_Pass arcPass = (DJ_Arc_Pass)Dispensing.GetObject(node, Dis);
                            var drawContour = (CurveContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                // Only SelectNum 1 picks the pass point. Any other value,
                                // including 0 or a negative number, picks the end point in
                                // Points[2]. Both choices take their colour from
                                // Points[0].BaseColor, and the pass point never shows an arrow.
                                if (SelectNum == 1)
                                {
                                    drawContour.Points[1].IsDrag = true;
                                    drawContour.Points[1].IsRoi = true;
                                    drawContour.Points[1].FillColor = drawContour.Points[0].BaseColor;
                                    drawContour.Points[1].ShowDirArrow = false;

                                    // The pass-point target combines arcPass.Pass for X, Y and Z
                                    // with the arc's own A, B and C.
                                    position.Position.X = arcPass.Pass.X;
                                    position.Position.Y = arcPass.Pass.Y;
                                    position.Position.Z = arcPass.Pass.Z;
                                    position.A = arcPass.A;
                                    position.B = arcPass.B;
                                    position.C = arcPass.C;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                }
                                else
                                {
                                    drawContour.Points[2].IsDrag = true;
                                    drawContour.Points[2].IsRoi = true;
                                    drawContour.Points[2].FillColor = drawContour.Points[0].BaseColor;
                                    drawContour.Points[2].ShowDirArrow = IsShowDirArrow;

                                    // The end-point target uses the arc's own X through C. For
                                    // example, an arc ending at (50, 0, 2) with SelectNum 0
                                    // targets (50, 0, 2) with TYPE_ARC_PASS.
                                    position.Position.X = arcPass.X;
                                    position.Position.Y = arcPass.Y;
                                    position.Position.Z = arcPass.Z;
                                    position.A = arcPass.A;
                                    position.B = arcPass.B;
                                    position.C = arcPass.C;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                }
                                // Set after both sub-cases, so in manual mode an arc-pass
                                // selection leaves a target whatever the value of SelectNum.
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARC_PASS;
                            }
                            else
                            {
                                // Outside manual mode every arc point is reset, Points[0]
                                // included, and no target is kept.
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                                for (var j = 0; j < drawContour.Points.Count; j++)
                                {
                                    drawContour.Points[j].IsDrag = false;
                                    drawContour.Points[j].IsRoi = false;
                                    drawContour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11278))
                        {
                            // A centre-defined arc uses the same layout: Points[1] is the centre
                            // handle and Points[2] is the end point. SelectNum 1 picks the centre
                            // and any other value picks the end.
                            DJ_Arc_Cen arcCen = (DJ_Arc_Cen)Dispensing.GetObject(node, Dis);
                            var drawContour = (CurveContour3D)node.Tag;
                            drawContour.FillColor = System.Windows.Media.Colors.Green;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                if (SelectNum == 1)
                                {
                                    drawContour.Points[1].IsDrag = true;
                                    drawContour.Points[1].IsRoi = true;
                                    drawContour.Points[1].FillColor = drawContour.Points[0].BaseColor;
                                    drawContour.Points[1].ShowDirArrow = false;

                                    // The centre supplies only X and Y, so Z comes from the arc
                                    // itself and A, B and C are zeroed. For example, centre (10,
                                    // 10) on an arc at Z=3 gives the target (10, 10, 3, 0, 0, 0).
                                    position.Position.X = arcCen.Cen.X;
                                    position.Position.Y = arcCen.Cen.Y;
                                    position.Position.Z = arcCen.Z;
                                    position.A = 0;
                                    position.B = 0;
                                    position.C = 0;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                }
                                else
                                {
                                    drawContour.Points[2].IsDrag = true;
                                    drawContour.Points[2].IsRoi = true;
                                    drawContour.Points[2].FillColor = drawContour.Points[0].BaseColor;
                                    drawContour.Points[2].ShowDirArrow = IsShowDirArrow;

                                    // The end-point target uses the arc's own X through C, as in
                                    // the pass-point arc.
                                    position.Position.X = arcCen.X;
                                    position.Position.Y = arcCen.Y;
                                    position.Position.Z = arcCen.Z;
                                    position.A = arcCen.A;
                                    position.B = arcCen.B;
                                    position.C = arcCen.C;
                                    position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    Dis.Go_X = position.Position.X;
                                    Dis.Go_Y = position.Position.Y;
                                    Dis.Go_Z = position.Position.Z;
                                    Dis.Go_A = position.A;
                                    Dis.Go_B = position.B;
                                    Dis.Go_C = position.C;
                                }
                                // As with the pass-point arc, a target is left in manual mode for
                                // either choice of SelectNum.
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARC_CEN;
                            }
                            else
                            {
                                // Outside manual mode all points of the arc are reset to
                                // DeepSkyBlue and the pending target is cleared.
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                                for (var j = 0; j < drawContour.Points.Count; j++)
                                {
                                    drawContour.Points[j].IsDrag = false;
                                    drawContour.Points[j].IsRoi = false;
                                    drawContour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    drawContour.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                        }

                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38372))
                        {
                            // A vision position can be moved to but not dragged: even in manual
                            // mode IsDrag and IsRoi stay false, and only the colour and the target
                            // change.
                            DJ_Vision vision = (DJ_Vision)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                // The point is turned green as the selection cue, and the target
                                // is taken from the DJ_Vision model's X through C with
                                // TYPE_VISION.
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                position.Position.X = vision.X;
                                position.Position.Y = vision.Y;
                                position.Position.Z = vision.Z;
                                position.A = vision.A;
                                position.B = vision.B;
                                position.C = vision.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_VISION;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38388))
                        {
                            // Same move-only pattern for an AOI position. It is highlighted and
                            // set as the target in manual mode, but not draggable.
                            DJ_AOI aoi = (DJ_AOI)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                position.Position.X = aoi.X;
                                position.Position.Y = aoi.Y;
                                position.Position.Z = aoi.Z;
                                position.A = aoi.A;
                                position.B = aoi.B;
                                position.C = aoi.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_AOI;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38398))
                        {
                            // Same move-only pattern for a height-measurement position, ending
                            // with TYPE_ALTIMETRY.
                            DJ_Altimetry altimetry = (DJ_Altimetry)Dispensing.GetObject(node, Dis);
                            var drawContour = (PointContour3D)node.Tag;
                            if (PLC.Data.PLC.Manual[Dis.ProgramNum])//手动
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = System.Windows.Media.Colors.Green;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                position.Position.X = altimetry.X;
                                position.Position.Y = altimetry.Y;
                                position.Position.Z = altimetry.Z;
                                position.A = altimetry.A;
                                position.B = altimetry.B;
                                position.C = altimetry.C;
                                position.MoveSelect = Dis.Go_MoveOffsetSelect;
                                Dis.Go_X = position.Position.X;
                                Dis.Go_Y = position.Position.Y;
                                Dis.Go_Z = position.Position.Z;
                                Dis.Go_A = position.A;
                                Dis.Go_B = position.B;
                                Dis.Go_C = position.C;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ALTIMETRY;
                            }
                            else
                            {
                                drawContour.IsDrag = false;
                                drawContour.IsRoi = false;
                                drawContour.FillColor = drawContour.BaseColor;
                                drawContour.ShowDirArrow = IsShowDirArrow;
                                Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                            }
                        }
                        else if (node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(198))
                        {
                            // Array nodes are handled without checking the Tag's contour type and
                            // without checking manual mode. This node kind is also absent from the
                            // clearing pass, so no contour is touched here.
                            var array = (DJ_Array)Dispensing.GetObject(node, Dis);

                            // SelectNum 0, 1 and 2 pick the array's A, B and C reference points.
                            // Only X and Y are taken; Z, A, B, C and MoveSelect are set to 0
                            // before the position is passed to aaXUxjMJyA, and its XYZABC result
                            // is what goes into Dis.
                            switch (SelectNum)
                            {
                                case 0:
                                    position.Position.X = array.A.X;
                                    position.Position.Y = array.A.Y;
                                    position.Position.Z = 0;
                                    position.A = 0;
                                    position.B = 0;
                                    position.C = 0;
                                    position.MoveSelect = 0;
                                    // The go-to values come from the XYZABC returned by
                                    // aaXUxjMJyA, not from position. For example, a point A at
                                    // (100, 40) is passed in as (100, 40, 0, 0, 0, 0), and
                                    // whatever that call returns becomes Go_X through Go_C, with
                                    // TYPE_ARRAY_POINT.
                                    XYZABC csPos = aaXUxjMJyA(position);
                                    Dis.Go_X = csPos.X;
                                    Dis.Go_Y = csPos.Y;
                                    Dis.Go_Z = csPos.Z;
                                    Dis.Go_A = csPos.A;
                                    Dis.Go_B = csPos.B;
                                    Dis.Go_C = csPos.C;
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARRAY_POINT;

                                    break;
                                case 1:
                                    position.Position.X = array.B.X;
                                    position.Position.Y = array.B.Y;
                                    position.Position.Z = 0;
                                    position.A = 0;
                                    position.B = 0;
                                    position.C = 0;
                                    position.MoveSelect = 0;
                                    // Same conversion for reference point B, again with Z and
                                    // orientation zeroed before the call.
                                    XYZABC csPos1 = aaXUxjMJyA(position);
                                    Dis.Go_X = csPos1.X;
                                    Dis.Go_Y = csPos1.Y;
                                    Dis.Go_Z = csPos1.Z;
                                    Dis.Go_A = csPos1.A;
                                    Dis.Go_B = csPos1.B;
                                    Dis.Go_C = csPos1.C;
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARRAY_POINT;

                                    break;
                                case 2:
                                    position.Position.X = array.C.X;
                                    position.Position.Y = array.C.Y;
                                    position.Position.Z = 0;
                                    position.A = 0;
                                    position.B = 0;
                                    position.C = 0;
                                    position.MoveSelect = 0;
                                    // Same conversion for reference point C, again with Z and
                                    // orientation zeroed before the call.
                                    XYZABC csPos2 = aaXUxjMJyA(position);
                                    Dis.Go_X = csPos2.X;
                                    Dis.Go_Y = csPos2.Y;
                                    Dis.Go_Z = csPos2.Z;
                                    Dis.Go_A = csPos2.A;
                                    Dis.Go_B = csPos2.B;
                                    Dis.Go_C = csPos2.C;
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_ARRAY_POINT;
                                    break;
                                // Any other SelectNum, including a negative value, leaves no array
                                // target.
                                default:
                                    Dis.Go_Type = PLC.DispensingEx.DispensingEx.DJ_Type.TYPE_NULL;
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors such as a failed cast or an out-of-range index end the method here, and
                // the message box is owned by the form that contains this control. Colour and drag
                // changes made before the error are not undone, and the exception is not rethrown
                // to the caller.
                MessageBox.Show(this.FindForm(), ex.Message);
            }
            finally
            {
                // Runs on both success and failure, so NwRQU02uva never stays false after this
                // method returns.
                NwRQU02uva = true;
            }
        }
    }
}
