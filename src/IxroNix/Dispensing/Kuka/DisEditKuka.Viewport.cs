using BaseStructure = IxroNix.Data.Main.BaseStructure;
using PLC.Viewport.Main;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PLC.Viewport.Overlay;
using System.Drawing.Drawing2D;
using System.Linq;
using IxroNix.Data.Main;
namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        private global::SharpDX.Matrix CreateOffsetMatrix()
        {
            return global::HelixToolkit.Wpf.SharpDX.Media3DExtension.ToMatrix(new global::System.Windows.Media.Media3D.Matrix3D
            {
                OffsetX = this.SumArrayOffsetX(),
                OffsetY = this.SumArrayOffsetY(),
                OffsetZ = this.SumArrayOffsetZ()
            });
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateViewport(global::PLC.Viewport.Main.MainViewModel mainViewModel)
        {
            string strInfo = "";

            BaseStructure.XYZABCPosition lastMove;
            lastMove = default;

            // bLine is the state used to colour the segment being drawn. mLine is the pending
            // state set by actuation. Line, arc and curve nodes copy mLine into bLine only after
            // they are drawn, so an actuation change shows from the second segment after it.
            // Polylines copy it before drawing, so for them the change shows at once.
            bool bLine = false, mLine = false;
            this.arrays.Clear();
            this.arrayEnds.Clear();
            try
            {
                mainViewModel.Overlays.Default.Clear();
                if (this.treeView1.Nodes.Count == 0)
                {
                    return;
                }
                this.programObjects.Clear();
                for (int i = 0; i < this.treeView1.Nodes[0].Nodes.Count; i++)
                {
                    // Visit counters restart for every rebuild, because the replay logic treats a
                    // value of 0 as "build the geometry".
                    this.treeView1.Nodes[0].Nodes[i].AuxiliaryNum = 0;
                    if (this.treeView1.Nodes[0].Nodes[i].Enabled)
                    {
                        // A node with this name, or any disabled node, adds null. programObjects
                        // index i therefore always matches tree node i, which the render loops
                        // rely on. GetObject is still called for these nodes.
                        if (this.treeView1.Nodes[0].Nodes[i].Name != StringTable.Get(32704))
                        {
                            this.programObjects.Add(DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis));
                        }
                        else
                        {
                            DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
                            this.programObjects.Add(null);
                        }
                    }
                    else
                    {
                        DispensingKuka.GetObject(this.treeView1.Nodes[0].Nodes[i], this.Dis);
                        this.programObjects.Add(null);
                    }
                }
                // Geometry is rebuilt only if the audit passes. Otherwise the audit message is
                // shown in red and the overlay stays cleared.
                if (this.CheckDJ(false, this.programObjects.ToArray(), ref strInfo))
                {
                    this.LabelPos1.ForeColor = global::System.Drawing.Color.White;
                    this.LabelPos1.Text = new IxroNix.Control.Main.Language.Message(StringTable.Get(32718), StringTable.Get(32728), StringTable.Get(32748), StringTable.Get(32762), StringTable.Get(32776), StringTable.Get(32804)).String;
                    for (int i2 = 0; i2 < this.programObjects.Count; i2++)
                    {
                        var node = this.treeView1.Nodes[0].Nodes[i2];
                        int auxiliaryNum = node.AuxiliaryNum;
                        object obj = this.programObjects[i2];
                        if (obj is DispensingKuka.DJ_Init)
                        {
                            // Runs when the init node is reached. Array ends are gathered first so
                            // that each array start can look up its end by Num in the next loop.
                            // Both scans start at 1, so index 0 is never treated as an array node.
                            for (int i3 = 1; i3 < this.programObjects.Count; i3++)
                            {
                                obj = this.programObjects[i3];
                                if (obj is DispensingKuka.DJ_ArrayEnd)
                                {
                                    DispensingKuka.DJ_ArrayEnd dJ_ArrayEnd = (DispensingKuka.DJ_ArrayEnd)obj;
                                    dJ_ArrayEnd.Index = i3;
                                    this.arrayEnds.Add(dJ_ArrayEnd);
                                }
                            }
                            for (int i4 = 1; i4 < this.programObjects.Count; i4++)
                            {
                                obj = this.programObjects[i4];
                                if (obj is DispensingKuka.DJ_Array)
                                {
                                    DispensingKuka.DJ_Array dJ_Array = (DispensingKuka.DJ_Array)obj;
                                    if (this.arrayEnds.Count > 0)
                                    {
                                        for (int i5 = 0; i5 < this.arrayEnds.Count; i5++)
                                        {
                                            // Only the first end with the same Num is used. If
                                            // none matches, EndIndex keeps the value it already
                                            // had.
                                            if (this.arrayEnds[i5].Num == dJ_Array.Num)
                                            {
                                                dJ_Array.EndIndex = this.arrayEnds[i5].Index;
                                                break;
                                            }
                                        }
                                    }
                                    dJ_Array.StartIndex = i4;
                                    // Each count is turned from a number of cells into the highest
                                    // index, which is inclusive. For example, 3 columns gives
                                    // X_Count 2, so XIndex runs 0..2. Every later "<= X_Count" and
                                    // "< X_Count" test depends on this one decrement, and it
                                    // happens once per rebuild on objects fetched fresh above.
                                    dJ_Array.X_Count--;
                                    dJ_Array.Y_Count--;
                                    dJ_Array.Z_Count--;
                                    this.arrays.Add(dJ_Array);
                                }
                                obj = this.programObjects[i4];
                                if (obj is DispensingKuka.DJ_ArrayFollow)
                                {
                                    DispensingKuka.DJ_ArrayFollow dJ_ArrayFollow = (DispensingKuka.DJ_ArrayFollow)obj;
                                    if (this.arrayEnds.Count > 0)
                                    {
                                        for (int i6 = 0; i6 < this.arrayEnds.Count; i6++)
                                        {
                                            if (this.arrayEnds[i6].Num == dJ_ArrayFollow.Num)
                                            {
                                                dJ_ArrayFollow.EndIndex = this.arrayEnds[i6].Index;
                                                break;
                                            }
                                        }
                                    }
                                    dJ_ArrayFollow.StartIndex = i4;
                                    // The follow is stored as a DJ_Array entry carrying only Num
                                    // and the index range. Its grid and counts are filled in from
                                    // the source array when the follow node runs.
                                    this.arrays.Add(new DispensingKuka.DJ_Array
                                    {
                                        Num = dJ_ArrayFollow.Num,
                                        StartIndex = dJ_ArrayFollow.StartIndex,
                                        EndIndex = dJ_ArrayFollow.EndIndex
                                    });
                                }
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Move)
                        {
                            DispensingKuka.DJ_Move dJ_Move = (DispensingKuka.DJ_Move)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.PointContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            PointContour3D pointContour3D = (PointContour3D)node.Tag;
                            pointContour3D.MainIndex = i2;
                            // AuxiliaryNum counts how many times this node has been visited during
                            // this rebuild, and it is reset to 0 at the top. Geometry is built and
                            // added to the overlay only on the first visit. Each array replay
                            // after that only adds one more offset matrix, which becomes one more
                            // drawn instance in the second pass.
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                pointContour3D.Point.UpdataPosition(dJ_Move.X, dJ_Move.Y, dJ_Move.Z, dJ_Move.A, dJ_Move.B, dJ_Move.C);
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)pointContour3D.MovePoint).Instances = null;
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                mainViewModel.Overlays.Default.AddPoint(pointContour3D, global::System.Windows.Media.Colors.DeepSkyBlue);
                                if (i2 == this.SelectionPosition)
                                {
                                    pointContour3D.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            node.AuxiliaryNum++;
                            lastMove.X = dJ_Move.X;
                            lastMove.Y = dJ_Move.Y;
                            lastMove.Z = dJ_Move.Z;
                            lastMove.A = dJ_Move.A;
                            lastMove.B = dJ_Move.B;
                            lastMove.C = dJ_Move.C;
                        }
                        else if (obj is DispensingKuka.DJ_Start)
                        {
                            DispensingKuka.DJ_Start dJ_Start = (DispensingKuka.DJ_Start)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.PointContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            PointContour3D pointContour3D2 = (PointContour3D)node.Tag;
                            pointContour3D2.MainIndex = i2;
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                pointContour3D2.Point.UpdataPosition(dJ_Start.X, dJ_Start.Y, dJ_Start.Z, dJ_Start.A, dJ_Start.B, dJ_Start.C);
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                mainViewModel.Overlays.Default.AddPoint(pointContour3D2, global::System.Windows.Media.Colors.DeepSkyBlue);
                                if (i2 == this.SelectionPosition)
                                {
                                    pointContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            node.AuxiliaryNum++;
                            // A start both draws a point and sets the dispensing state for the
                            // segments that follow, taking effect immediately.
                            bLine = global::System.Convert.ToBoolean(dJ_Start.Value);
                            mLine = bLine;
                            lastMove.X = dJ_Start.X;
                            lastMove.Y = dJ_Start.Y;
                            lastMove.Z = dJ_Start.Z;
                            lastMove.A = dJ_Start.A;
                            lastMove.B = dJ_Start.B;
                            lastMove.C = dJ_Start.C;
                        }
                        else if (obj is DispensingKuka.DJ_End)
                        {
                            // An end turns dispensing off for both the current state and the
                            // pending state.
                            bLine = false;
                            mLine = false;
                        }
                        else if (obj is DispensingKuka.DJ_Line)
                        {
                            DispensingKuka.DJ_Line dJ_Line = (DispensingKuka.DJ_Line)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.LineContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            LineContour3D lineContour3D = (LineContour3D)node.Tag;
                            lineContour3D.MainIndex = i2;
                            lineContour3D.Start.MainIndex = i2;
                            lineContour3D.End.MainIndex = i2;
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                // A line is drawn from the previous motion end point, so this
                                // depends on the nodes above having updated lastMove. Before any
                                // motion, lastMove is all zeros.
                                lineContour3D.Start.Point.UpdataPosition(lastMove.X, lastMove.Y, lastMove.Z, lastMove.A, lastMove.B, lastMove.C);
                                lineContour3D.End.Point.UpdataPosition(dJ_Line.X, dJ_Line.Y, dJ_Line.Z, dJ_Line.A, dJ_Line.B, dJ_Line.C);
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                if (bLine)
                                {
                                    mainViewModel.Overlays.Default.AddLine(lineContour3D, global::System.Windows.Media.Colors.Orange);
                                }
                                else
                                {
                                    mainViewModel.Overlays.Default.AddLine(lineContour3D, global::System.Windows.Media.Colors.White);
                                }
                                if (i2 == this.SelectionPosition)
                                {
                                    lineContour3D.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            // Picks up any actuation that came before this line, so it applies to
                            // the next segment.
                            bLine = mLine;
                            node.AuxiliaryNum++;
                            lastMove.X = dJ_Line.X;
                            lastMove.Y = dJ_Line.Y;
                            lastMove.Z = dJ_Line.Z;
                            lastMove.A = dJ_Line.A;
                            lastMove.B = dJ_Line.B;
                            lastMove.C = dJ_Line.C;
                        }
                        else if (obj is DispensingKuka.DJ_Lines)
                        {
                            DispensingKuka.DJ_Lines dJ_Lines = (DispensingKuka.DJ_Lines)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.PolylineContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            PolylineContour3D polylineContour3D = (PolylineContour3D)node.Tag;
                            polylineContour3D.MainIndex = i2;
                            // Unlike single lines, a polyline takes the pending dispensing state
                            // before it is drawn.
                            bLine = mLine;
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                polylineContour3D.Points.Clear();
                                // The first vertex is the previous end point. The node's own
                                // positions follow, each tagged with this node's index so that
                                // picking maps back to the tree.
                                polylineContour3D.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(lastMove.X, lastMove.Y, lastMove.Z, lastMove.A, lastMove.B, lastMove.C));
                                for (int i7 = 0; i7 <= dJ_Lines.Position.Count - 1; i7++)
                                {
                                    polylineContour3D.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Lines.Position[i7].X, dJ_Lines.Position[i7].Y, dJ_Lines.Position[i7].Z, dJ_Lines.Position[i7].A, dJ_Lines.Position[i7].B, dJ_Lines.Position[i7].C));
                                    polylineContour3D.Points[polylineContour3D.Points.Count - 1].MainIndex = i2;
                                }
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                if (bLine)
                                {
                                    mainViewModel.Overlays.Default.AddPolyline(polylineContour3D, global::System.Windows.Media.Colors.Orange);
                                }
                                else
                                {
                                    mainViewModel.Overlays.Default.AddPolyline(polylineContour3D, global::System.Windows.Media.Colors.White);
                                }
                                if (i2 == this.SelectionPosition)
                                {
                                    polylineContour3D.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            node.AuxiliaryNum++;
                            // With an empty position list, lastMove stays at the previous point.
                            if (dJ_Lines.Position.Count > 0)
                            {
                                lastMove.X = dJ_Lines.Position[dJ_Lines.Position.Count - 1].X;
                                lastMove.Y = dJ_Lines.Position[dJ_Lines.Position.Count - 1].Y;
                                lastMove.Z = dJ_Lines.Position[dJ_Lines.Position.Count - 1].Z;
                                lastMove.A = dJ_Lines.Position[dJ_Lines.Position.Count - 1].A;
                                lastMove.B = dJ_Lines.Position[dJ_Lines.Position.Count - 1].B;
                                lastMove.C = dJ_Lines.Position[dJ_Lines.Position.Count - 1].C;
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Dot)
                        {
                            DispensingKuka.DJ_Dot dJ_Dot = (DispensingKuka.DJ_Dot)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.PointContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            PointContour3D pointContour3D3 = (PointContour3D)node.Tag;
                            pointContour3D3.MainIndex = i2;
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                pointContour3D3.Point.UpdataPosition(dJ_Dot.X, dJ_Dot.Y, dJ_Dot.Z, dJ_Dot.A, dJ_Dot.B, dJ_Dot.C);
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                // A dot is orange only when its value is positive. It then clears
                                // both dispensing states, so the segments that follow are drawn as
                                // idle.
                                if (dJ_Dot.Value > 0.0)
                                {
                                    mainViewModel.Overlays.Default.AddPoint(pointContour3D3, global::System.Windows.Media.Colors.Orange);
                                }
                                else
                                {
                                    mainViewModel.Overlays.Default.AddPoint(pointContour3D3, global::System.Windows.Media.Colors.DeepSkyBlue);
                                }
                                if (i2 == this.SelectionPosition)
                                {
                                    pointContour3D3.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            node.AuxiliaryNum++;
                            bLine = false;
                            mLine = false;
                            lastMove.X = dJ_Dot.X;
                            lastMove.Y = dJ_Dot.Y;
                            lastMove.Z = dJ_Dot.Z;
                            lastMove.A = dJ_Dot.A;
                            lastMove.B = dJ_Dot.B;
                            lastMove.C = dJ_Dot.C;
                        }
                        else if (obj is DispensingKuka.DJ_Actuate)
                        {
                            DispensingKuka.DJ_Actuate dJ_Actuate = (DispensingKuka.DJ_Actuate)obj;
                            // Only the pending state changes here. The colour switches when the
                            // next drawing node copies mLine into bLine.
                            mLine = global::System.Convert.ToBoolean(dJ_Actuate.Value);
                        }
                        else if (obj is DispensingKuka.DJ_Arc_Pass)
                        {
                            DispensingKuka.DJ_Arc_Pass dJ_Arc_Pass = (DispensingKuka.DJ_Arc_Pass)obj;
                            if (node.Tag == null)
                            {
                                node.Tag = new global::PLC.Viewport.Overlay.CurveContour3D();
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            CurveContour3D curveContour3D = (CurveContour3D)node.Tag;
                            curveContour3D.MainIndex = i2;
                            if (auxiliaryNum == 0)
                            {
                                node.Matrixs.Clear();
                                curveContour3D.Points.Clear();
                                curveContour3D.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D());
                                curveContour3D.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D());
                                curveContour3D.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D());
                                curveContour3D.Points[0].Point.UpdataPosition(lastMove.X, lastMove.Y, lastMove.Z, lastMove.A, lastMove.B, lastMove.C);
                                curveContour3D.Points[0].MainIndex = i2;
                                // The via point has its orientation set to zero, because only its
                                // position shapes the arc.
                                curveContour3D.Points[1].Point.UpdataPosition(dJ_Arc_Pass.Pass.X, dJ_Arc_Pass.Pass.Y, dJ_Arc_Pass.Pass.Z, 0.0, 0.0, 0.0);
                                curveContour3D.Points[1].MainIndex = i2;
                                curveContour3D.Points[2].Point.UpdataPosition(dJ_Arc_Pass.X, dJ_Arc_Pass.Y, dJ_Arc_Pass.Z, dJ_Arc_Pass.A, dJ_Arc_Pass.B, dJ_Arc_Pass.C);
                                curveContour3D.Points[2].MainIndex = i2;
                                // Recomputes the arc geometry from the three points before it is
                                // added.
                                curveContour3D.Update(true);
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                                if (bLine)
                                {
                                    mainViewModel.Overlays.Default.AddCurve(curveContour3D, global::System.Windows.Media.Colors.Orange);
                                }
                                else
                                {
                                    mainViewModel.Overlays.Default.AddCurve(curveContour3D, global::System.Windows.Media.Colors.White);
                                }
                                if (i2 == this.SelectionPosition)
                                {
                                    curveContour3D.FillColor = global::System.Windows.Media.Colors.Green;
                                }
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            bLine = mLine;
                            node.AuxiliaryNum++;
                            lastMove.X = dJ_Arc_Pass.X;
                            lastMove.Y = dJ_Arc_Pass.Y;
                            lastMove.Z = dJ_Arc_Pass.Z;
                            lastMove.A = dJ_Arc_Pass.A;
                            lastMove.B = dJ_Arc_Pass.B;
                            lastMove.C = dJ_Arc_Pass.C;
                        }
                        else if (obj is DispensingKuka.DJ_Curve)
                        {
                            DispensingKuka.DJ_Curve dJ_Curve = (DispensingKuka.DJ_Curve)obj;
                            if (node.Tag == null)
                            {
                                // A curve node owns a group overlay that holds one sub-contour for
                                // each run of points.
                                node.Tag = new global::PLC.Viewport.Overlay.Overlay3D(StringTable.Get(29684));
                            }
                            if (node.Matrixs == null)
                            {
                                node.Matrixs = new global::System.Collections.Generic.List<global::SharpDX.Matrix>();
                            }
                            Overlay3D overlay3D = (Overlay3D)node.Tag;
                            CurveContour3D curveContour3D2 = new CurveContour3D();
                            overlay3D.MainIndex = i2;
                            // The group is cleared, added and refilled on visit 0 only. Replayed
                            // visits add a matrix, which the second pass instances on the group.
                            if (auxiliaryNum == 0)
                            {
                                overlay3D.Clear();
                                mainViewModel.Overlays.Default.AddOverlay(overlay3D);
                                node.Matrixs.Clear();
                                for (int i8 = 0; i8 < dJ_Curve.Position.Count; i8++)
                                {
                                    if (i8 == 0)
                                    {
                                        curveContour3D2.Points.Clear();
                                        // The first run always starts from the previous motion end
                                        // point.
                                        curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(lastMove.X, lastMove.Y, lastMove.Z, lastMove.A, lastMove.B, lastMove.C));
                                    }
                                    switch (dJ_Curve.Position[i8].Type)
                                    {
                                        case DispensingKuka.CurvePositionType.SPL:
                                            // A fresh contour has no points after the previous run
                                            // closed. It is seeded with the preceding position so
                                            // that runs connect. This relies on i8 > 0, which
                                            // holds because the contour is seeded at i8 == 0.
                                            if (curveContour3D2.Points.Count == 0)
                                            {
                                                curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8 - 1].X, dJ_Curve.Position[i8 - 1].Y, dJ_Curve.Position[i8 - 1].Z, dJ_Curve.Position[i8 - 1].A, dJ_Curve.Position[i8 - 1].B, dJ_Curve.Position[i8 - 1].C));
                                            }
                                            curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8].X, dJ_Curve.Position[i8].Y, dJ_Curve.Position[i8].Z, dJ_Curve.Position[i8].A, dJ_Curve.Position[i8].B, dJ_Curve.Position[i8].C));
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].MainIndex = i2;
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].SubIndex = i8;
                                            // Consecutive SPL points build one spline. It is
                                            // closed only at the last position or when the next
                                            // position is not SPL, and it needs at least two
                                            // points.
                                            if (curveContour3D2.Points.Count > 1 && (i8 == dJ_Curve.Position.Count - 1 || (i8 < dJ_Curve.Position.Count - 1 && dJ_Curve.Position[i8 + 1].Type != DispensingKuka.CurvePositionType.SPL)))
                                            {
                                                curveContour3D2.Update(true);
                                                curveContour3D2.MainIndex = i2;
                                                curveContour3D2.Index = i8;
                                                if (bLine)
                                                {
                                                    overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.Orange);
                                                }
                                                else
                                                {
                                                    overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.White);
                                                }
                                                if (i2 == this.SelectionPosition)
                                                {
                                                    curveContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
                                                }
                                                // A new contour is started for the next run. The one
                                                // just added stays owned by the overlay group.
                                                curveContour3D2 = new global::PLC.Viewport.Overlay.CurveContour3D();
                                            }
                                            break;
                                        case DispensingKuka.CurvePositionType.SLIN:
                                            if (curveContour3D2.Points.Count == 0)
                                            {
                                                curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8 - 1].X, dJ_Curve.Position[i8 - 1].Y, dJ_Curve.Position[i8 - 1].Z, dJ_Curve.Position[i8 - 1].A, dJ_Curve.Position[i8 - 1].B, dJ_Curve.Position[i8 - 1].C));
                                            }
                                            curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8].X, dJ_Curve.Position[i8].Y, dJ_Curve.Position[i8].Z, dJ_Curve.Position[i8].A, dJ_Curve.Position[i8].B, dJ_Curve.Position[i8].C));
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].MainIndex = i2;
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].SubIndex = i8;
                                            // Each SLIN point closes a contour at once, giving a
                                            // two-point segment from the previous position.
                                            curveContour3D2.Update(true);
                                            curveContour3D2.MainIndex = i2;
                                            curveContour3D2.Index = i8;
                                            if (bLine)
                                            {
                                                overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.Orange);
                                            }
                                            else
                                            {
                                                overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.White);
                                            }
                                            if (i2 == this.SelectionPosition)
                                            {
                                                curveContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
                                            }
                                            curveContour3D2 = new global::PLC.Viewport.Overlay.CurveContour3D();
                                            break;
                                        // PASS only collects a via point. The following SCIRC
                                        // closes the arc with it.
                                        case DispensingKuka.CurvePositionType.PASS:
                                            if (curveContour3D2.Points.Count == 0)
                                            {
                                                curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8 - 1].X, dJ_Curve.Position[i8 - 1].Y, dJ_Curve.Position[i8 - 1].Z, dJ_Curve.Position[i8 - 1].A, dJ_Curve.Position[i8 - 1].B, dJ_Curve.Position[i8 - 1].C));
                                            }
                                            curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8].X, dJ_Curve.Position[i8].Y, dJ_Curve.Position[i8].Z, dJ_Curve.Position[i8].A, dJ_Curve.Position[i8].B, dJ_Curve.Position[i8].C));
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].MainIndex = i2;
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].SubIndex = i8;
                                            break;
                                        // There is no seeding here, so the arc uses the start and
                                        // via points already collected. An SCIRC with no PASS
                                        // before it has fewer points.
                                        case DispensingKuka.CurvePositionType.SCIRC:
                                            curveContour3D2.Points.Add(new global::PLC.Viewport.Overlay.PointContour3D(dJ_Curve.Position[i8].X, dJ_Curve.Position[i8].Y, dJ_Curve.Position[i8].Z, dJ_Curve.Position[i8].A, dJ_Curve.Position[i8].B, dJ_Curve.Position[i8].C));
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].MainIndex = i2;
                                            curveContour3D2.Points[curveContour3D2.Points.Count - 1].SubIndex = i8;
                                            curveContour3D2.Update(true);
                                            curveContour3D2.MainIndex = i2;
                                            curveContour3D2.Index = i8;
                                            if (bLine)
                                            {
                                                overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.Orange);
                                            }
                                            else
                                            {
                                                overlay3D.AddCurve(curveContour3D2, global::System.Windows.Media.Colors.White);
                                            }
                                            if (i2 == this.SelectionPosition)
                                            {
                                                curveContour3D2.FillColor = global::System.Windows.Media.Colors.Green;
                                            }
                                            curveContour3D2 = new global::PLC.Viewport.Overlay.CurveContour3D();
                                            break;
                                    }
                                }
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            else if (auxiliaryNum >= node.Matrixs.Count)
                            {
                                node.Matrixs.Add(this.CreateOffsetMatrix());
                            }
                            // The pending dispensing state takes effect after the curve.
                            bLine = mLine;
                            node.AuxiliaryNum++;
                            if (dJ_Curve.Position.Count > 0)
                            {
                                lastMove.X = dJ_Curve.Position[dJ_Curve.Position.Count - 1].X;
                                lastMove.Y = dJ_Curve.Position[dJ_Curve.Position.Count - 1].Y;
                                lastMove.Z = dJ_Curve.Position[dJ_Curve.Position.Count - 1].Z;
                                lastMove.A = dJ_Curve.Position[dJ_Curve.Position.Count - 1].A;
                                lastMove.B = dJ_Curve.Position[dJ_Curve.Position.Count - 1].B;
                                lastMove.C = dJ_Curve.Position[dJ_Curve.Position.Count - 1].C;
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Array)
                        {
                            // Finds this array's entry by the matcher's rule. Find returns null or
                            // default when nothing matches.
                            DisEditKuka.ArrayMatcher arrayMatcher = new DisEditKuka.ArrayMatcher();
                            arrayMatcher.Array = (DispensingKuka.DJ_Array)obj;
                            DispensingKuka.DJ_Array dJ_Array1 = this.arrays.Find(arrayMatcher.IsSameArray);
                            int arrayIndex = this.arrays.IndexOf(dJ_Array1);
                            switch (dJ_Array1.Mode)
                            {
                                case DispensingKuka.ArrayMode.XY_Sort:
                                    // Skips disabled cells, stepping X first and wrapping into the
                                    // next Y row. If it runs off the last row, the break leaves
                                    // YIndex past Y_Count, and the bounds test below catches that.
                                    // The grid is indexed [x, y], so Enables must cover
                                    // (X_Count+1) by (Y_Count+1).
                                    while (!dJ_Array1.Enables[dJ_Array1.XIndex, dJ_Array1.YIndex])
                                    {
                                        dJ_Array1.XIndex++;
                                        if (dJ_Array1.XIndex > dJ_Array1.X_Count)
                                        {
                                            dJ_Array1.XIndex = 0;
                                            dJ_Array1.YIndex++;
                                            if (dJ_Array1.YIndex > dJ_Array1.Y_Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case DispensingKuka.ArrayMode.YX_Sort:
                                    // Same skip as XY_Sort, but it steps Y first and wraps into
                                    // the next X column.
                                    while (!dJ_Array1.Enables[dJ_Array1.XIndex, dJ_Array1.YIndex])
                                    {
                                        dJ_Array1.YIndex++;
                                        if (dJ_Array1.YIndex > dJ_Array1.Y_Count)
                                        {
                                            dJ_Array1.YIndex = 0;
                                            dJ_Array1.XIndex++;
                                            if (dJ_Array1.XIndex > dJ_Array1.X_Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                            if (dJ_Array1.XIndex <= dJ_Array1.X_Count && dJ_Array1.YIndex <= dJ_Array1.Y_Count)
                            {
                                // The grid offset is the cell index weighted by both axis step
                                // vectors, so skewed grids are handled. For example, X_Offset
                                // (10,0), Y_Offset (0,5), XIndex 2 and YIndex 1 give Offset
                                // (20,5). Z uses only its own scalar step.
                                dJ_Array1.CurrentOffset.X = dJ_Array1.X_Offset.X * dJ_Array1.XIndex + dJ_Array1.Y_Offset.X * dJ_Array1.YIndex;
                                dJ_Array1.CurrentOffset.Y = dJ_Array1.Y_Offset.Y * dJ_Array1.YIndex + dJ_Array1.X_Offset.Y * dJ_Array1.XIndex;
                                dJ_Array1.CurrentOffset.Z = dJ_Array1.Z_Offset * dJ_Array1.ZIndex;
                            }
                            else
                            {
                                // No enabled cell is left at or after the current index. Setting
                                // i2 to EndIndex - 1 lets the loop increment land on the matching
                                // array-end node, so the body is skipped and that node resets or
                                // advances Z.
                                i2 = dJ_Array1.EndIndex - 1;
                            }
                            // Stored back for the same reason as at the array end: the list holds
                            // the state that the end node reads.
                            this.arrays[arrayIndex] = dJ_Array1;
                        }
                        else if (obj is DispensingKuka.DJ_ArrayFollow)
                        {
                            // Two lookups are made: the source array whose grid is copied, and the
                            // follow entry that holds the replay state.
                            DisEditKuka.ArrayFollowMatcher followMatcher = new DisEditKuka.ArrayFollowMatcher();
                            followMatcher.Follow = (DispensingKuka.DJ_ArrayFollow)obj;
                            DispensingKuka.DJ_Array dJ_Array2 = this.arrays.Find(followMatcher.IsSourceArray);
                            DispensingKuka.DJ_Array dJ_Array3 = this.arrays.Find(followMatcher.IsFollowArray);
                            int followIndex = this.arrays.IndexOf(dJ_Array3);
                            if (dJ_Array2.Enables != null)
                            {
                                // The follow entry takes the source's enable grid, counts,
                                // orientation and Z step, so it visits the same cells. The counts
                                // copied here are already reduced to highest indices, which is why
                                // this entry is never decremented itself. The Clone keeps the two
                                // grids independent.
                                dJ_Array3.Enables = (bool[,])dJ_Array2.Enables.Clone();
                                dJ_Array3.X_Count = dJ_Array2.X_Count;
                                dJ_Array3.Y_Count = dJ_Array2.Y_Count;
                                dJ_Array3.Z_Count = dJ_Array2.Z_Count;
                                dJ_Array3.A = dJ_Array2.A;
                                dJ_Array3.B = dJ_Array2.B;
                                dJ_Array3.C = dJ_Array2.C;
                                dJ_Array3.Z_Offset = dJ_Array2.Z_Offset;
                            }
                            // Cell selection runs on the follow entry's own indices, so it keeps
                            // its own position in the grid.
                            switch (dJ_Array3.Mode)
                            {
                                case DispensingKuka.ArrayMode.XY_Sort:
                                    while (!dJ_Array3.Enables[dJ_Array3.XIndex, dJ_Array3.YIndex])
                                    {
                                        dJ_Array3.XIndex++;
                                        if (dJ_Array3.XIndex > dJ_Array3.X_Count)
                                        {
                                            dJ_Array3.XIndex = 0;
                                            dJ_Array3.YIndex++;
                                            if (dJ_Array3.YIndex > dJ_Array3.Y_Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                case DispensingKuka.ArrayMode.YX_Sort:
                                    while (!dJ_Array3.Enables[dJ_Array3.XIndex, dJ_Array3.YIndex])
                                    {
                                        dJ_Array3.YIndex++;
                                        if (dJ_Array3.YIndex > dJ_Array3.Y_Count)
                                        {
                                            dJ_Array3.YIndex = 0;
                                            dJ_Array3.XIndex++;
                                            if (dJ_Array3.XIndex > dJ_Array3.X_Count)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                            if (dJ_Array3.XIndex <= dJ_Array3.X_Count && dJ_Array3.YIndex <= dJ_Array3.Y_Count)
                            {
                                dJ_Array3.CurrentOffset.X = dJ_Array3.X_Offset.X * dJ_Array3.XIndex + dJ_Array3.Y_Offset.X * dJ_Array3.YIndex;
                                dJ_Array3.CurrentOffset.Y = dJ_Array3.Y_Offset.Y * dJ_Array3.YIndex + dJ_Array3.X_Offset.Y * dJ_Array3.XIndex;
                                dJ_Array3.CurrentOffset.Z = dJ_Array3.Z_Offset * dJ_Array3.ZIndex;
                            }
                            else
                            {
                                i2 = dJ_Array3.EndIndex - 1;
                            }
                            this.arrays[followIndex] = dJ_Array3;
                        }
                        else if (obj is DispensingKuka.DJ_ArrayEnd)
                        {
                            DispensingKuka.DJ_ArrayEnd dJ_ArrayEnd2 = (DispensingKuka.DJ_ArrayEnd)obj;
                            for (int i9 = 0; i9 < this.arrays.Count; i9++)
                            {
                                if (this.arrays[i9].Num == dJ_ArrayEnd2.Num)
                                {
                                    DispensingKuka.DJ_Array dJ_Array4 = this.arrays[i9];
                                    if (dJ_Array4.XIndex <= dJ_Array4.X_Count && dJ_Array4.YIndex <= dJ_Array4.Y_Count)
                                    {
                                        // Advances to the next cell in sort order and carries into
                                        // the next axis on overflow. For example, with X_Count 1,
                                        // Y_Count 1 and Z_Count 0 under XY_Sort, the order is
                                        // (0,0), (1,0), (0,1), (1,1). After that all indices and
                                        // the offset return to zero and execution continues past
                                        // the end node, so the offset does not leak into later
                                        // nodes.
                                        switch (dJ_Array4.Mode)
                                        {
                                            case DispensingKuka.ArrayMode.XY_Sort:
                                                if (dJ_Array4.XIndex < dJ_Array4.X_Count)
                                                {
                                                    dJ_Array4.XIndex++;
                                                    // Setting i2 to StartIndex - 1 makes the loop's i2++
                                                    // land back on the array node. That node then finds
                                                    // the next enabled cell and the body is replayed.
                                                    // Every reverse jump in this block works this way.
                                                    i2 = dJ_Array4.StartIndex - 1;
                                                }
                                                else
                                                {
                                                    dJ_Array4.XIndex = 0;
                                                    if (dJ_Array4.YIndex < dJ_Array4.Y_Count)
                                                    {
                                                        dJ_Array4.YIndex++;
                                                        i2 = dJ_Array4.StartIndex - 1;
                                                    }
                                                    else
                                                    {
                                                        dJ_Array4.YIndex = 0;
                                                        if (dJ_Array4.ZIndex < dJ_Array4.Z_Count)
                                                        {
                                                            dJ_Array4.ZIndex++;
                                                            i2 = dJ_Array4.StartIndex - 1;
                                                        }
                                                        else
                                                        {
                                                            // The last layer is done. The indices are rewound so
                                                            // that a later pass over this same array starts from
                                                            // cell 0, and the offset is zeroed for the nodes
                                                            // that follow.
                                                            dJ_Array4.ZIndex = 0;
                                                            dJ_Array4.CurrentOffset.X = 0.0;
                                                            dJ_Array4.CurrentOffset.Y = 0.0;
                                                            dJ_Array4.CurrentOffset.Z = 0.0;
                                                        }
                                                    }
                                                }
                                                break;
                                            case DispensingKuka.ArrayMode.YX_Sort:
                                                if (dJ_Array4.YIndex < dJ_Array4.Y_Count)
                                                {
                                                    dJ_Array4.YIndex++;
                                                    i2 = dJ_Array4.StartIndex - 1;
                                                }
                                                else
                                                {
                                                    dJ_Array4.YIndex = 0;
                                                    if (dJ_Array4.XIndex < dJ_Array4.X_Count)
                                                    {
                                                        dJ_Array4.XIndex++;
                                                        i2 = dJ_Array4.StartIndex - 1;
                                                    }
                                                    else
                                                    {
                                                        dJ_Array4.XIndex = 0;
                                                        if (dJ_Array4.ZIndex < dJ_Array4.Z_Count)
                                                        {
                                                            dJ_Array4.ZIndex++;
                                                            i2 = dJ_Array4.StartIndex - 1;
                                                        }
                                                        else
                                                        {
                                                            dJ_Array4.ZIndex = 0;
                                                            dJ_Array4.CurrentOffset.X = 0.0;
                                                            dJ_Array4.CurrentOffset.Y = 0.0;
                                                            dJ_Array4.CurrentOffset.Z = 0.0;
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        dJ_Array4.XIndex = 0;
                                        dJ_Array4.YIndex = 0;
                                        if (dJ_Array4.ZIndex < dJ_Array4.Z_Count)
                                        {
                                            dJ_Array4.ZIndex++;
                                            i2 = dJ_Array4.StartIndex - 1;
                                        }
                                        else
                                        {
                                            dJ_Array4.ZIndex = 0;
                                            dJ_Array4.CurrentOffset.X = 0.0;
                                            dJ_Array4.CurrentOffset.Y = 0.0;
                                            dJ_Array4.CurrentOffset.Z = 0.0;
                                        }
                                    }
                                    // Writes the updated entry back into the list. This also works
                                    // if the entry is a value type, because the copy is what was
                                    // changed.
                                    this.arrays[i9] = dJ_Array4;
                                    break;
                                }
                            }
                        }
                    }
                    // Second pass. Every visit's offset matrix becomes one hardware instance on
                    // the node's geometry. Point handles share the same array so they move with
                    // their segment. A node with no matrices gets null instances.
                    for (int i10 = 0; i10 < this.programObjects.Count; i10++)
                    {
                        var node = this.treeView1.Nodes[0].Nodes[i10];
                        object obj = this.programObjects[i10];
                        // A node the first pass jumped over (an exhausted array's body) has no Tag yet.
                        if (node.Tag == null || node.Matrixs == null) continue;
                        if (obj is DispensingKuka.DJ_Move || obj is DispensingKuka.DJ_Start || obj is DispensingKuka.DJ_Dot)
                        {
                            PointContour3D pointContour3D4 = (PointContour3D)node.Tag;
                            // Node Tag and Matrixs were created in the first pass for these types.
                            // Disabled nodes are null in programObjects and never reach these
                            // casts.
                            if (node.Matrixs.Count > 0)
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)pointContour3D4.MovePoint).Instances = node.Matrixs.ToArray();
                            }
                            else
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)pointContour3D4.MovePoint).Instances = null;
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Line)
                        {
                            LineContour3D lineContour3D2 = (LineContour3D)node.Tag;
                            if (node.Matrixs.Count > 0)
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Line).Instances = node.Matrixs.ToArray();
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Start.MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Line).Instances;
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.End.MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Line).Instances;
                            }
                            else
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Line).Instances = null;
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.Start.MovePoint).Instances = null;
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D2.End.MovePoint).Instances = null;
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Lines)
                        {
                            PolylineContour3D polylineContour3D2 = (PolylineContour3D)node.Tag;
                            if (node.Matrixs.Count > 0)
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)polylineContour3D2.GeometryModel).Instances = node.Matrixs.ToArray();
                                for (int i11 = 0; i11 < polylineContour3D2.Points.Count; i11++)
                                {
                                    ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)polylineContour3D2.Points[i11].MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)polylineContour3D2.GeometryModel).Instances;
                                }
                            }
                            else
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)polylineContour3D2.GeometryModel).Instances = null;
                                for (int i12 = 0; i12 < polylineContour3D2.Points.Count; i12++)
                                {
                                    ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)polylineContour3D2.Points[i12].MovePoint).Instances = null;
                                }
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Arc_Pass)
                        {
                            CurveContour3D curveContour3D3 = (CurveContour3D)node.Tag;
                            if (node.Matrixs.Count > 0)
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D3.GeometryModel).Instances = node.Matrixs.ToArray();
                                for (int i13 = 0; i13 < curveContour3D3.Points.Count; i13++)
                                {
                                    ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D3.Points[i13].MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D3.GeometryModel).Instances;
                                }
                            }
                            else
                            {
                                ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D3.GeometryModel).Instances = null;
                                for (int i14 = 0; i14 < curveContour3D3.Points.Count; i14++)
                                {
                                    ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D3.Points[i14].MovePoint).Instances = null;
                                }
                            }
                        }
                        else if (obj is DispensingKuka.DJ_Curve)
                        {
                            Overlay3D overlay3D2 = (Overlay3D)node.Tag;
                            // The group can hold curve and line sub-contours, and each kind is
                            // given all of the node's matrices.
                            for (int i15 = 0; i15 < overlay3D2.Count; i15++)
                            {
                                object obj2 = overlay3D2[i15];
                                CurveContour3D curveContour3D4 = obj2 as CurveContour3D;
                                if (curveContour3D4 != null)
                                {
                                    if (node.Matrixs.Count > 0)
                                    {
                                        ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D4.GeometryModel).Instances = node.Matrixs.ToArray();
                                        for (int i16 = 0; i16 < curveContour3D4.Points.Count; i16++)
                                        {
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D4.Points[i16].MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D4.GeometryModel).Instances;
                                        }
                                    }
                                    else
                                    {
                                        ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D4.GeometryModel).Instances = null;
                                        for (int i17 = 0; i17 < curveContour3D4.Points.Count; i17++)
                                        {
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)curveContour3D4.Points[i17].MovePoint).Instances = null;
                                        }
                                    }
                                }
                                else
                                {
                                    LineContour3D lineContour3D3 = obj2 as LineContour3D;
                                    if (lineContour3D3 != null)
                                    {
                                        if (node.Matrixs.Count > 0)
                                        {
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Line).Instances = node.Matrixs.ToArray();
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Start.MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Line).Instances;
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.End.MovePoint).Instances = ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Line).Instances;
                                        }
                                        else
                                        {
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Line).Instances = null;
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.Start.MovePoint).Instances = null;
                                            ((global::HelixToolkit.Wpf.SharpDX.GeometryModel3D)lineContour3D3.End.MovePoint).Instances = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    this.LabelPos1.Text = strInfo;
                    this.LabelPos1.ForeColor = global::System.Drawing.Color.Red;
                }
            }
            catch (global::System.Exception ex)
            {
                // Any failure during the rebuild is shown to the user. Drawing stops there, and
                // the overlay and status text keep whatever state they had reached.
                global::System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }

    }
}
