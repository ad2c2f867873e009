/*
 * Keeps the 3D overlay shapes and the machine jog target in step with the node chosen in
 * treeView1. UpdateDebugSelection first walks the children of the first root node and returns each
 * shape it recognises to an idle look: not draggable, not an ROI, and mostly DeepSkyBlue. It then
 * sets Dis.Go_Type to NONE. If a node with a Tag was passed, it styles that node's shape and
 * copies the coordinates of the node's data object into Dis.Go_X through Go_C. It also picks a
 * Go_Type from the node's name. For multi-point shapes the SelectNum member chooses which point is
 * used, and the Manual entry for Dis.ProgramNum decides whether anything becomes draggable or gets
 * a target. The boolInited flag reads false for the whole update and true once it ends.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Resets every overlay shape to its idle state, then applies the selected look and jog
        /// target for n. Passing null only performs the reset and leaves Go_Type at NONE. Any
        /// exception raised in the body is shown in a message box instead of reaching the caller.
        /// One example is a direct cast failing because a node's Tag or data object is not the type
        /// its name implies. The attribute stops the runtime from inlining this method into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateDebugSelection(TreeListNode n)
        {
            //取消所有调试状态
            Dispensing.DJ_Position jobj = new IxroNix.Dispensing.Dis.Dispensing.DJ_Position();
            // Cleared before any overlay property changes and restored only in the finally block.
            // Whether the update completes or an exception is caught part way, boolInited reads
            // false while shapes and Go_* fields are being rewritten.
            boolInited = false;
            try
            {
                // Receives the output of ToYK only in the branch for the literal-named node near
                // the end. Every other branch copies jobj straight into Dis.Go_* without that
                // conversion.
                YKCat2.YKS_POINT6 jobj2;
                // With an empty tree the reset pass is skipped. Go_Type is still forced to NONE
                // afterwards, and the selection logic for n still runs.
                if (this.treeView1.Nodes.Count > 0)
                {
                    // Only direct children of the first root node are visited; deeper descendants
                    // and any other roots are never reset. Each child is matched by Name against
                    // values from R.Get, and its Tag is tried with an as cast to the shape type
                    // that name goes with. A Tag that is null or of another type gives null, so
                    // that check is skipped without throwing and the later name checks are tried
                    // instead.
                    for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                    {
                        // Nodes whose Name equals R.Get(30308) get the plain point reset:
                        // DeepSkyBlue fill, drag and ROI off, and the three arrow flags copied
                        // from ShowDirArrowY, ShowDirArrowZ and IsShowDirArrow. Nodes named
                        // R.Get(4346), R.Get(63310), R.Get(63326) and R.Get(63336) get exactly the
                        // same treatment further down.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30308))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D != null)
                            {
                                // DeepSkyBlue is the idle colour most shapes return to in this
                                // method. Green is what the selection branches below use to mark
                                // the active point.
                                pointContour3D.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                pointContour3D.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D.ShowDirArrow = IsShowDirArrow;
                                pointContour3D.IsDrag = false;
                                pointContour3D.IsRoi = false;
                                // Once a shape has been reset, continue skips the remaining name
                                // comparisons for this child. Without it, execution would fall
                                // through every later if and repeat the R.Get lookups for nothing.
                                continue;
                            }
                        }
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(4346))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D2 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D2 != null)
                            {
                                pointContour3D2.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                pointContour3D2.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D2.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D2.ShowDirArrow = IsShowDirArrow;
                                pointContour3D2.IsDrag = false;
                                pointContour3D2.IsRoi = false;
                                continue;
                            }
                        }
                        // The BillboardTextModel3D under R.Get(4444) is hidden during the reset.
                        // It becomes visible again only when it is the node passed in as n.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(4444))
                        {
                            HelixToolkit.Wpf.SharpDX.BillboardTextModel3D billboardTextModel3D = treeView1.Nodes[0].Nodes[i].Tag as HelixToolkit.Wpf.SharpDX.BillboardTextModel3D;
                            if (billboardTextModel3D != null)
                            {
                                // Hidden is set for every such label on each call, so at most the
                                // one label belonging to n is visible when the method finishes.
                                billboardTextModel3D.Visibility = System.Windows.Visibility.Hidden;
                                continue;
                            }
                        }
                        // Unlike the other point nodes, points named R.Get(30332) return to their
                        // own BaseColor rather than to DeepSkyBlue. The selection branch for this
                        // name uses BaseColor as its idle colour as well.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30332))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D3 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D3 != null)
                            {
                                pointContour3D3.FillColor = pointContour3D3.BaseColor;
                                pointContour3D3.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D3.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D3.ShowDirArrow = IsShowDirArrow;
                                pointContour3D3.IsDrag = false;
                                pointContour3D3.IsRoi = false;
                                continue;
                            }
                        }
                        // For R.Get(30320) only the End point of the LineContour3D is reset. For
                        // R.Get(30134) below, both Start and End are reset. In both cases
                        // IsSelected is cleared.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30320))
                        {
                            PLC.Viewport.Overlay.LineContour3D lineContour3D = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.LineContour3D;
                            if (lineContour3D != null)
                            {
                                // IsShowPoint is set to true, so the line's endpoint markers stay
                                // visible while the line itself is deselected.
                                lineContour3D.IsShowPoint = true;
                                lineContour3D.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                lineContour3D.End.ShowDirArrowY = ShowDirArrowY;
                                lineContour3D.End.ShowDirArrowZ = ShowDirArrowZ;
                                lineContour3D.End.ShowDirArrow = IsShowDirArrow;
                                lineContour3D.End.IsDrag = false;
                                lineContour3D.End.IsRoi = false;
                                lineContour3D.IsSelected = false;
                                continue;
                            }
                        }
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30134))
                        {
                            PLC.Viewport.Overlay.LineContour3D lineContour3D2 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.LineContour3D;
                            if (lineContour3D2 != null)
                            {
                                lineContour3D2.IsShowPoint = true;
                                lineContour3D2.Start.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                lineContour3D2.Start.ShowDirArrowY = ShowDirArrowY;
                                lineContour3D2.Start.ShowDirArrowZ = ShowDirArrowZ;
                                lineContour3D2.Start.ShowDirArrow = IsShowDirArrow;
                                lineContour3D2.Start.IsDrag = false;
                                lineContour3D2.Start.IsRoi = false;
                                lineContour3D2.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                lineContour3D2.End.ShowDirArrowY = ShowDirArrowY;
                                lineContour3D2.End.ShowDirArrowZ = ShowDirArrowZ;
                                lineContour3D2.End.ShowDirArrow = IsShowDirArrow;
                                lineContour3D2.End.IsDrag = false;
                                lineContour3D2.End.IsRoi = false;
                                lineContour3D2.IsSelected = false;
                                continue;
                            }
                        }
                        // Curves named R.Get(30156) and R.Get(30176) reset colour, drag and ROI on
                        // every point, but only Points[2] receives the arrow flags. This indexing
                        // needs a Points collection with at least three entries. With fewer, the
                        // access fails, the catch shows the message, and any children after this
                        // one in the loop keep their previous look.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30156))
                        {
                            PLC.Viewport.Overlay.CurveContour3D curveContour3D = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.CurveContour3D;
                            if (curveContour3D != null)
                            {
                                curveContour3D.IsShowPoint = true;
                                for (int j = 0; j < curveContour3D.Points.Count; j++)
                                {
                                    curveContour3D.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    curveContour3D.Points[j].IsDrag = false;
                                    curveContour3D.Points[j].IsRoi = false;
                                }
                                // Only the point at index 2 carries direction arrows for this
                                // curve type. The selection branch for R.Get(30156) also treats
                                // index 2 as the arc's end point and index 1 as its pass point.
                                curveContour3D.Points[2].ShowDirArrowY = ShowDirArrowY;
                                curveContour3D.Points[2].ShowDirArrowZ = ShowDirArrowZ;
                                curveContour3D.Points[2].ShowDirArrow = IsShowDirArrow;
                                curveContour3D.IsSelected = false;
                                continue;
                            }
                        }
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30176))
                        {
                            PLC.Viewport.Overlay.CurveContour3D curveContour3D2 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.CurveContour3D;
                            if (curveContour3D2 != null)
                            {
                                curveContour3D2.IsShowPoint = true;
                                for (int k = 0; k < curveContour3D2.Points.Count; k++)
                                {
                                    curveContour3D2.Points[k].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    curveContour3D2.Points[k].IsDrag = false;
                                    curveContour3D2.Points[k].IsRoi = false;
                                }
                                curveContour3D2.Points[2].ShowDirArrowY = ShowDirArrowY;
                                curveContour3D2.Points[2].ShowDirArrowZ = ShowDirArrowZ;
                                curveContour3D2.Points[2].ShowDirArrow = IsShowDirArrow;
                                curveContour3D2.IsSelected = false;
                                continue;
                            }
                        }
                        // The R.Get(29684) curve and the R.Get(30342) polyline apply the arrow
                        // flags to every point, not just to one. Their selection branches likewise
                        // treat all points as equal candidates.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(29684))
                        {
                            PLC.Viewport.Overlay.CurveContour3D curveContour3D3 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.CurveContour3D;
                            if (curveContour3D3 != null)
                            {
                                curveContour3D3.IsShowPoint = true;
                                for (int l = 0; l < curveContour3D3.Points.Count; l++)
                                {
                                    curveContour3D3.Points[l].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    curveContour3D3.Points[l].IsDrag = false;
                                    curveContour3D3.Points[l].IsRoi = false;
                                    curveContour3D3.Points[l].ShowDirArrowY = ShowDirArrowY;
                                    curveContour3D3.Points[l].ShowDirArrowZ = ShowDirArrowZ;
                                    curveContour3D3.Points[l].ShowDirArrow = IsShowDirArrow;
                                }
                                curveContour3D3.IsSelected = false;
                                continue;
                            }
                        }
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(30342))
                        {
                            // A polyline that is reset here is deselected and all of its points,
                            // including Points[0], become DeepSkyBlue and non-draggable.
                            PLC.Viewport.Overlay.PolylineContour3D polylineContour3D = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PolylineContour3D;
                            if (polylineContour3D != null)
                            {
                                polylineContour3D.IsShowPoint = true;
                                for (int m = 0; m < polylineContour3D.Points.Count; m++)
                                {
                                    polylineContour3D.Points[m].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    polylineContour3D.Points[m].ShowDirArrowY = ShowDirArrowY;
                                    polylineContour3D.Points[m].ShowDirArrowZ = ShowDirArrowZ;
                                    polylineContour3D.Points[m].ShowDirArrow = IsShowDirArrow;
                                    polylineContour3D.Points[m].IsDrag = false;
                                    polylineContour3D.Points[m].IsRoi = false;
                                }
                                polylineContour3D.IsSelected = false;
                                continue;
                            }
                        }
                        // Vision, AOI and altimetry-style point nodes under R.Get(63310),
                        // R.Get(63326) and R.Get(63336) reset the same way as the plain point
                        // nodes above.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(63310))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D4 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D4 != null)
                            {
                                pointContour3D4.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                pointContour3D4.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D4.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D4.ShowDirArrow = IsShowDirArrow;
                                pointContour3D4.IsDrag = false;
                                pointContour3D4.IsRoi = false;
                                continue;
                            }
                        }
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(63326))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D5 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D5 != null)
                            {
                                pointContour3D5.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                pointContour3D5.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D5.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D5.ShowDirArrow = IsShowDirArrow;
                                pointContour3D5.IsDrag = false;
                                pointContour3D5.IsRoi = false;
                                continue;
                            }
                        }
                        // This is the last name checked, so it needs no continue; the loop moves
                        // to the next child anyway.
                        if (treeView1.Nodes[0].Nodes[i].Name == R.Get(63336))
                        {
                            PLC.Viewport.Overlay.PointContour3D pointContour3D6 = treeView1.Nodes[0].Nodes[i].Tag as PLC.Viewport.Overlay.PointContour3D;
                            if (pointContour3D6 != null)
                            {
                                pointContour3D6.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                pointContour3D6.ShowDirArrowY = ShowDirArrowY;
                                pointContour3D6.ShowDirArrowZ = ShowDirArrowZ;
                                pointContour3D6.ShowDirArrow = IsShowDirArrow;
                                pointContour3D6.IsDrag = false;
                                pointContour3D6.IsRoi = false;
                            }
                        }
                    }
                }

                //设置所有点位调试类型
                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;

                // Go_Type was forced to NONE just before this check. So a null n, a node without a
                // Tag, an unmatched name, or any branch that writes nothing all leave the jog
                // target disabled. Every name check below is exclusive, so at most one branch runs
                // for n.
                if (n != null && n.Tag != null)
                {
                    // The single-point branches share one pattern. The node's data object is
                    // fetched with Dispensing.GetObject and cast directly, and its X, Y, Z, A, B
                    // and C are copied into jobj. Those values then go into Dis.Go_X through Go_C,
                    // with Dis.Go_MoveOffsetSelect stored in jobj.MoveSelect. Because the casts
                    // are direct, a Tag or data object of an unexpected type throws
                    // InvalidCastException, which the catch reports.
                    if (n.Name == R.Get(30308))
                    {
                        var mTag = (Dispensing.DJ_Move)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)n.Tag;
                        // The Manual entry for the current program number gates the whole
                        // selection. When true, the point becomes draggable, is marked as ROI, is
                        // painted Green, and Go_Type becomes MOVEUP. When false, the point goes
                        // back to BaseColor and Go_Type stays NONE, so coordinates reach Dis only
                        // when the flag is on.
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = true;
                            contour.IsRoi = true;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            // The data object's stored coordinates are used, not the shape's
                            // on-screen position. A point dragged in the viewport only affects the
                            // target if that drag has already been written back into the data
                            // object.
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            // In every branch Go_Type is assigned after the six coordinate fields,
                            // so the coordinates are already written when the type changes.
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVEUP;
                        }
                        else
                        {
                            // The else branch fetches the data object anyway (mTag above), so a
                            // wrong data type still throws even when nothing is published.
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == R.Get(4346))
                    {
                        // Same pattern as the R.Get(30308) branch, but the data object is a
                        // DJ_Start and the published Go_Type is MOVETOOL.
                        var mTag = (Dispensing.DJ_Start)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)n.Tag;
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = true;
                            contour.IsRoi = true;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETOOL;
                        }
                        else
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == R.Get(4444))
                    {
                        // The text label is only made visible. No data object is fetched and no
                        // coordinates are copied, so Go_Type stays NONE whatever the Manual flag
                        // says.
                        var tag = (HelixToolkit.Wpf.SharpDX.BillboardTextModel3D)n.Tag;
                        tag.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (n.Name == R.Get(30320))
                    {
                        // The line is marked IsSelected regardless of the Manual flag. In manual
                        // mode its End point becomes draggable and an ROI, keeps its BaseColor
                        // instead of turning Green, and the DJ_Line's own X through C become the
                        // target with Go_Type MOVETO. Otherwise End is painted DeepSkyBlue and
                        // stays fixed.
                        var mTag = (Dispensing.DJ_Line)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.LineContour3D tag = (PLC.Viewport.Overlay.LineContour3D)(n.Tag);
                        tag.IsSelected = true;
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            tag.End.IsDrag = true;
                            tag.End.IsRoi = true;
                            tag.End.FillColor = tag.End.BaseColor;
                            tag.End.ShowDirArrowY = ShowDirArrowY;
                            tag.End.ShowDirArrowZ = ShowDirArrowZ;
                            tag.End.ShowDirArrow = IsShowDirArrow;

                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETO;
                        }
                        else
                        {
                            tag.End.IsDrag = false;
                            tag.End.IsRoi = false;
                            tag.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                            tag.End.ShowDirArrowY = ShowDirArrowY;
                            tag.End.ShowDirArrowZ = ShowDirArrowZ;
                            tag.End.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }

                    }
                    else if (n.Name == R.Get(30134))
                    {
                        // For R.Get(30134) the DJ_GroupLine holds separate Start and End
                        // coordinate sets, and SelectNum picks between them. The line is marked
                        // selected before either branch is considered.
                        var mTag = (Dispensing.DJ_GroupLine)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.LineContour3D contour = (PLC.Viewport.Overlay.LineContour3D)(n.Tag);
                        contour.IsSelected = true;
                        // Both the Manual flag and a non-negative SelectNum are required. A
                        // negative SelectNum behaves like manual mode being off.
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)
                        {
                            // SelectNum 0 targets Start and SelectNum 1 targets End, both with
                            // Go_Type MOVE. SelectNum 2 or higher matches no case: nothing is
                            // highlighted, no coordinates are copied, and Go_Type stays NONE.
                            switch (SelectNum)
                            {
                                case 0:
                                    contour.Start.IsDrag = true;
                                    contour.Start.IsRoi = true;
                                    // The chosen endpoint keeps its BaseColor rather than turning
                                    // Green, the same as the R.Get(30320) line branch.
                                    contour.Start.FillColor = contour.Start.BaseColor;
                                    contour.Start.ShowDirArrowY = ShowDirArrowY;
                                    contour.Start.ShowDirArrowZ = ShowDirArrowZ;
                                    contour.Start.ShowDirArrow = IsShowDirArrow;
                                    jobj.Position.X = mTag.Start.X;
                                    jobj.Position.Y = mTag.Start.Y;
                                    jobj.Position.Z = mTag.Start.Z;
                                    jobj.A = mTag.Start.A;
                                    jobj.B = mTag.Start.B;
                                    jobj.C = mTag.Start.C;
                                    jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    this.Dis.Go_X = jobj.Position.X;
                                    this.Dis.Go_Y = jobj.Position.Y;
                                    this.Dis.Go_Z = jobj.Position.Z;
                                    this.Dis.Go_A = jobj.A;
                                    this.Dis.Go_B = jobj.B;
                                    this.Dis.Go_C = jobj.C;
                                    this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVE;
                                    break;
                                case 1:
                                    contour.End.IsDrag = true;
                                    contour.End.IsRoi = true;
                                    contour.End.FillColor = contour.End.BaseColor;
                                    contour.End.ShowDirArrowY = ShowDirArrowY;
                                    contour.End.ShowDirArrowZ = ShowDirArrowZ;
                                    contour.End.ShowDirArrow = IsShowDirArrow;
                                    jobj.Position.X = mTag.End.X;
                                    jobj.Position.Y = mTag.End.Y;
                                    jobj.Position.Z = mTag.End.Z;
                                    jobj.A = mTag.End.A;
                                    jobj.B = mTag.End.B;
                                    jobj.C = mTag.End.C;
                                    jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                    this.Dis.Go_X = jobj.Position.X;
                                    this.Dis.Go_Y = jobj.Position.Y;
                                    this.Dis.Go_Z = jobj.Position.Z;
                                    this.Dis.Go_A = jobj.A;
                                    this.Dis.Go_B = jobj.B;
                                    this.Dis.Go_C = jobj.C;
                                    this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVE;
                                    break;
                            }
                        }
                        else
                        {
                            // Only End is restored here. Start keeps whatever look the reset pass
                            // gave it, which for this node name was already DeepSkyBlue and
                            // non-draggable.
                            contour.End.IsDrag = false;
                            contour.End.IsRoi = false;
                            contour.End.FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                            contour.End.ShowDirArrowY = ShowDirArrowY;
                            contour.End.ShowDirArrowZ = ShowDirArrowZ;
                            contour.End.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }

                    }
                    else if (n.Name == R.Get(30342))
                    {
                        // For R.Get(30342) the polyline is marked selected first. If the DJ_Lines
                        // object has no positions, nothing else happens: Go_Type stays NONE and
                        // the points keep the look the reset pass gave them.
                        var mTag = (Dispensing.DJ_Lines)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PolylineContour3D polyline = (PLC.Viewport.Overlay.PolylineContour3D)(n.Tag);
                        polyline.IsSelected = true;
                        if (mTag.Position.Count > 0)
                        {
                            if (IxroNix.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)
                            {
                                // SelectNum is used directly as an index into mTag.Position. Only
                                // the lower bound is tested in the condition above, so the code
                                // relies on SelectNum also being below Position.Count.
                                jobj.Position.X = mTag.Position[SelectNum].X;
                                jobj.Position.Y = mTag.Position[SelectNum].Y;
                                jobj.Position.Z = mTag.Position[SelectNum].Z;
                                jobj.A = mTag.Position[SelectNum].A;
                                jobj.B = mTag.Position[SelectNum].B;
                                jobj.C = mTag.Position[SelectNum].C;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                                // MOVES is published for any chosen polyline vertex; which vertex
                                // is meant is carried only by the coordinates copied above.
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVES;
                                // Overlay point i stands for Position[i - 1], so the loop starts
                                // at 1 and Points[0] keeps the reset look. For example, with
                                // SelectNum 2, Points[3] becomes draggable, an ROI and Green,
                                // while Points[1], Points[2] and every later point are DeepSkyBlue
                                // and fixed.
                                for (int i = 1; i < polyline.Points.Count; i++)
                                {
                                    polyline.Points[i].IsDrag = (i - 1) == SelectNum;
                                    polyline.Points[i].IsRoi = (i - 1) == SelectNum;
                                    // The colour is chosen by reading back IsDrag as just
                                    // assigned, so it follows the same i - 1 == SelectNum test.
                                    if (polyline.Points[i].IsDrag)
                                    {
                                        polyline.Points[i].FillColor = System.Windows.Media.Colors.Green;
                                    }
                                    else
                                    {
                                        polyline.Points[i].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    }
                                    polyline.Points[i].ShowDirArrowY = ShowDirArrowY;
                                    polyline.Points[i].ShowDirArrowZ = ShowDirArrowZ;
                                    polyline.Points[i].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                            else
                            {
                                // Manual off or a negative SelectNum clears the target and resets
                                // every point, Points[0] included, to DeepSkyBlue and
                                // non-draggable.
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                                for (int j = 0; j < polyline.Points.Count; j++)
                                {
                                    polyline.Points[j].IsDrag = false;
                                    polyline.Points[j].IsRoi = false;
                                    polyline.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;
                                    polyline.Points[j].ShowDirArrowY = ShowDirArrowY;
                                    polyline.Points[j].ShowDirArrowZ = ShowDirArrowZ;
                                    polyline.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                        }

                    }
                    else if (n.Name == R.Get(29684))
                    {

                        // The R.Get(29684) curve follows the polyline pattern with a DJ_Curve and
                        // Go_Type CURVE. The selected point keeps its BaseColor instead of being
                        // painted Green.
                        var mTag = (Dispensing.DJ_Curve)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.CurveContour3D contour = (PLC.Viewport.Overlay.CurveContour3D)(n.Tag);
                        contour.IsSelected = true;
                        if (mTag.Position.Count > 0)
                        {
                            if (IxroNix.Data.PLC.Manual[Dis.ProgramNum] && SelectNum >= 0)
                            {
                                jobj.Position.X = mTag.Position[SelectNum].X;
                                jobj.Position.Y = mTag.Position[SelectNum].Y;
                                jobj.Position.Z = mTag.Position[SelectNum].Z;
                                jobj.A = mTag.Position[SelectNum].A;
                                jobj.B = mTag.Position[SelectNum].B;
                                jobj.C = mTag.Position[SelectNum].C;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.CURVE;
                                // This loop starts at 0 but uses the same offset: Points[j]
                                // becomes draggable when j - 1 equals SelectNum. So SelectNum 0
                                // activates Points[1], and Points[0] never matches because
                                // SelectNum is at least 0 here. Every point, active or not, is
                                // painted with its own BaseColor.
                                for (int j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].IsDrag = (j - 1) == SelectNum;
                                    contour.Points[j].IsRoi = (j - 1) == SelectNum;
                                    contour.Points[j].FillColor = contour.Points[j].BaseColor;
                                    contour.Points[j].ShowDirArrowY = ShowDirArrowY;
                                    contour.Points[j].ShowDirArrowZ = ShowDirArrowZ;
                                    contour.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                            else
                            {
                                // Without the Manual flag or with a negative SelectNum, all curve
                                // points go back to DeepSkyBlue and the target is cleared.
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                                for (int j = 0; j < contour.Points.Count; j++)
                                {
                                    contour.Points[j].IsDrag = false;
                                    contour.Points[j].IsRoi = false;
                                    contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;

                                    contour.Points[j].ShowDirArrowY = ShowDirArrowY;
                                    contour.Points[j].ShowDirArrowZ = ShowDirArrowZ;
                                    contour.Points[j].ShowDirArrow = IsShowDirArrow;
                                }
                            }
                        }

                    }
                    else if (n.Name == R.Get(30332))
                    {
                        // Dot nodes under R.Get(30332) behave like the R.Get(30308) branch, but
                        // the data object is a DJ_Dot and Go_Type is MOVETODROP.
                        var mTag = (Dispensing.DJ_Dot)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)(n.Tag);
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = true;
                            contour.IsRoi = true;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETODROP;
                        }
                        else
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == R.Get(30156))
                    {
                        // For R.Get(30156) the DJ_Arc_Pass data supplies two possible targets. The
                        // curve is marked selected before the Manual flag is checked, and when the
                        // flag is off every point is reset below.
                        var mTag = (Dispensing.DJ_Arc_Pass)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.CurveContour3D contour = (PLC.Viewport.Overlay.CurveContour3D)(n.Tag);
                        contour.IsSelected = true;
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            // SelectNum 1 selects the pass point at Points[1]: its XYZ come from
                            // mTag.Pass, while A, B and C come from the arc's own values. Any
                            // other value, including negative ones, selects Points[2] with the
                            // arc's own X through C. Go_Type is ARCPASS in both cases.
                            if (SelectNum == 1)
                            {
                                contour.Points[1].IsDrag = true;
                                contour.Points[1].IsRoi = true;
                                // The chosen point is painted with the BaseColor of Points[0], not
                                // with its own BaseColor.
                                contour.Points[1].FillColor = contour.Points[0].BaseColor;
                                // Only the main arrow is switched off for the pass point. Its Y
                                // and Z arrow flags stay as the reset pass left them.
                                contour.Points[1].ShowDirArrow = false;
                                jobj.Position.X = mTag.Pass.X;
                                jobj.Position.Y = mTag.Pass.Y;
                                jobj.Position.Z = mTag.Pass.Z;
                                jobj.A = mTag.A;
                                jobj.B = mTag.B;
                                jobj.C = mTag.C;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                            }
                            else
                            {
                                contour.Points[2].IsDrag = true;
                                contour.Points[2].IsRoi = true;
                                contour.Points[2].FillColor = contour.Points[0].BaseColor;
                                contour.Points[2].ShowDirArrowY = ShowDirArrowY;
                                contour.Points[2].ShowDirArrowZ = ShowDirArrowZ;
                                contour.Points[2].ShowDirArrow = IsShowDirArrow;
                                jobj.Position.X = mTag.X;
                                jobj.Position.Y = mTag.Y;
                                jobj.Position.Z = mTag.Z;
                                jobj.A = mTag.A;
                                jobj.B = mTag.B;
                                jobj.C = mTag.C;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                            }
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.ARCPASS;
                        }
                        else
                        {
                            // With the Manual flag off, every arc point, including the pass point,
                            // returns to DeepSkyBlue and non-draggable, and the target is cleared.
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                            for (int j = 0; j < contour.Points.Count; j++)
                            {
                                contour.Points[j].IsDrag = false;
                                contour.Points[j].IsRoi = false;
                                contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;

                                contour.Points[j].ShowDirArrowY = ShowDirArrowY;
                                contour.Points[j].ShowDirArrowZ = ShowDirArrowZ;
                                contour.Points[j].ShowDirArrow = IsShowDirArrow;
                            }
                        }

                    }
                    else if (n.Name == R.Get(30176))
                    {
                        // For R.Get(30176) the DJ_Arc_Cen data behaves like the pass-arc branch
                        // above. SelectNum 1 addresses the centre at Points[1], any other value
                        // addresses Points[2], and Go_Type is ARCCEN.
                        var mTag = (Dispensing.DJ_Arc_Cen)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.CurveContour3D contour = (PLC.Viewport.Overlay.CurveContour3D)(n.Tag);
                        contour.IsSelected = true;
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            if (SelectNum == 1)
                            {
                                contour.Points[1].IsDrag = true;
                                contour.Points[1].IsRoi = true;
                                contour.Points[1].FillColor = contour.Points[0].BaseColor;
                                contour.Points[1].ShowDirArrow = false;
                                // The centre target mixes sources: X and Y from mTag.Cen, Z from
                                // the arc's own Z, and A, B, C forced to 0. For example, a Cen of
                                // (10, 20) on an arc with Z 5 gives the target (10, 20, 5, 0, 0,
                                // 0).
                                jobj.Position.X = mTag.Cen.X;
                                jobj.Position.Y = mTag.Cen.Y;
                                jobj.Position.Z = mTag.Z;
                                jobj.A = 0;
                                jobj.B = 0;
                                jobj.C = 0;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                            }
                            else
                            {
                                contour.Points[2].IsDrag = true;
                                contour.Points[2].IsRoi = true;
                                contour.Points[2].FillColor = contour.Points[0].BaseColor;
                                contour.Points[2].ShowDirArrowY = ShowDirArrowY;
                                contour.Points[2].ShowDirArrowZ = ShowDirArrowZ;
                                contour.Points[2].ShowDirArrow = IsShowDirArrow;
                                jobj.Position.X = mTag.X;
                                jobj.Position.Y = mTag.Y;
                                jobj.Position.Z = mTag.Z;
                                jobj.A = mTag.A;
                                jobj.B = mTag.B;
                                jobj.C = mTag.C;
                                jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                                this.Dis.Go_X = jobj.Position.X;
                                this.Dis.Go_Y = jobj.Position.Y;
                                this.Dis.Go_Z = jobj.Position.Z;
                                this.Dis.Go_A = jobj.A;
                                this.Dis.Go_B = jobj.B;
                                this.Dis.Go_C = jobj.C;
                            }
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.ARCCEN;
                        }
                        else
                        {
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                            for (int j = 0; j < contour.Points.Count; j++)
                            {
                                contour.Points[j].IsDrag = false;
                                contour.Points[j].IsRoi = false;
                                contour.Points[j].FillColor = System.Windows.Media.Colors.DeepSkyBlue;

                                contour.Points[j].ShowDirArrowY = ShowDirArrowY;
                                contour.Points[j].ShowDirArrowZ = ShowDirArrowZ;
                                contour.Points[j].ShowDirArrow = IsShowDirArrow;
                            }
                        }

                    }
                    else if (n.Name == R.Get(63310))
                    {
                        // The R.Get(63310), R.Get(63326) and R.Get(63336) branches differ from the
                        // plain point branches in one way. The point is painted Green but IsDrag
                        // and IsRoi stay false, so it can be targeted but not dragged. Their
                        // Go_Type values are FLOCATING, AOI and ALTIMETRY respectively.
                        var mTag = (Dispensing.DJ_Vision)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)(n.Tag);
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.FLOCATING;
                        }
                        else
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == R.Get(63326))
                    {
                        // Same as the branch above, with a DJ_AOI data object and Go_Type AOI.
                        var mTag = (Dispensing.DJ_AOI)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)(n.Tag);
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.AOI;
                        }
                        else
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == R.Get(63336))
                    {
                        // Same again, with a DJ_Altimetry data object and Go_Type ALTIMETRY.
                        var mTag = (Dispensing.DJ_Altimetry)Dispensing.GetObject(n, this.Dis);
                        PLC.Viewport.Overlay.PointContour3D contour = (PLC.Viewport.Overlay.PointContour3D)(n.Tag);
                        if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = System.Windows.Media.Colors.Green;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            jobj.Position.X = mTag.X;
                            jobj.Position.Y = mTag.Y;
                            jobj.Position.Z = mTag.Z;
                            jobj.A = mTag.A;
                            jobj.B = mTag.B;
                            jobj.C = mTag.C;
                            jobj.MoveSelect = Dis.Go_MoveOffsetSelect;
                            this.Dis.Go_X = jobj.Position.X;
                            this.Dis.Go_Y = jobj.Position.Y;
                            this.Dis.Go_Z = jobj.Position.Z;
                            this.Dis.Go_A = jobj.A;
                            this.Dis.Go_B = jobj.B;
                            this.Dis.Go_C = jobj.C;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.ALTIMETRY;
                        }
                        else
                        {
                            contour.IsDrag = false;
                            contour.IsRoi = false;
                            contour.FillColor = contour.BaseColor;
                            contour.ShowDirArrowY = ShowDirArrowY;
                            contour.ShowDirArrowZ = ShowDirArrowZ;
                            contour.ShowDirArrow = IsShowDirArrow;
                            this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                        }
                    }
                    else if (n.Name == "阵列点")
                    {
                        // This node is matched by a literal name instead of an R.Get value. It
                        // still needs a non-null Tag to get past the outer check, but its Tag is
                        // never styled and the Manual flag is not consulted. SelectNum 0, 1 or 2
                        // picks the X and Y of mTag.A, B or C.
                        var mTag = (Dispensing.DJ_Array)Dispensing.GetObject(n, this.Dis);
                        switch (SelectNum)
                        {
                            case 0:
                                // The target is built from X and Y only. Z, A, B, C and MoveSelect
                                // are all forced to 0 before conversion, so the data object's own
                                // height and rotation play no part here.
                                jobj.Position.X = mTag.A.X;
                                jobj.Position.Y = mTag.A.Y;
                                jobj.Position.Z = 0.0;
                                jobj.A = 0;
                                jobj.B = 0;
                                jobj.C = 0;
                                jobj.MoveSelect = 0;
                                // ToYK converts jobj into a YKS_POINT6, and its x, y, z, a, b, c
                                // fields are what reach Dis. Whatever that conversion does to the
                                // zeroed values is what gets published, with Go_Type
                                // MOVETORETRACT.
                                jobj2 = ToYK(jobj);
                                this.Dis.Go_X = jobj2.x;
                                this.Dis.Go_Y = jobj2.y;
                                this.Dis.Go_Z = jobj2.z;
                                this.Dis.Go_A = jobj2.a;
                                this.Dis.Go_B = jobj2.b;
                                this.Dis.Go_C = jobj2.c;
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETORETRACT;
                                break;
                            case 1:
                                jobj.Position.X = mTag.B.X;
                                jobj.Position.Y = mTag.B.Y;
                                jobj.Position.Z = 0.0;
                                jobj.A = 0;
                                jobj.B = 0;
                                jobj.C = 0;
                                jobj.MoveSelect = 0;
                                jobj2 = ToYK(jobj);
                                this.Dis.Go_X = jobj2.x;
                                this.Dis.Go_Y = jobj2.y;
                                this.Dis.Go_Z = jobj2.z;
                                this.Dis.Go_A = jobj2.a;
                                this.Dis.Go_B = jobj2.b;
                                this.Dis.Go_C = jobj2.c;
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETORETRACT;
                                break;
                            case 2:
                                jobj.Position.X = mTag.C.X;
                                jobj.Position.Y = mTag.C.Y;
                                jobj.Position.Z = 0.0;
                                jobj.A = 0;
                                jobj.B = 0;
                                jobj.C = 0;
                                jobj.MoveSelect = 0;
                                jobj2 = ToYK(jobj);
                                this.Dis.Go_X = jobj2.x;
                                this.Dis.Go_Y = jobj2.y;
                                this.Dis.Go_Z = jobj2.z;
                                this.Dis.Go_A = jobj2.a;
                                this.Dis.Go_B = jobj2.b;
                                this.Dis.Go_C = jobj2.c;
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.MOVETORETRACT;
                                break;
                            default:
                                // Any SelectNum outside 0 to 2, including negative values, leaves
                                // no target for the array node.
                                this.Dis.Go_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type.NONE;
                                break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The error text is shown modally over the control's form, and the method then
                // returns normally. Changes made before the failure stay in place, such as shapes
                // already reset, Go_Type already set to NONE, or Go_* fields already written.
                System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.Message);
            }
            finally
            {
                // Runs after both the normal path and the catch, so boolInited always ends up true
                // when the method returns.
                boolInited = true;
            }
        }
    }
}
