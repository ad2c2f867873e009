/*
 * Keeps the dispensing editor's controls and 3D view in step with machine state. A self-stopping
 * refresh timer re-enables toolbar and menu items from the user level, manual mode, door state,
 * the busy flag and the tree selection, moves and colours the needle model, and positions the
 * "Imag" overlay. While a run is busy, a second timer takes over needle tracking. Dispensing
 * events are posted onto the UI thread through the owning form. Tree edits restart an auto-save
 * timer so that Save runs once after changes settle, and ToYK converts a position to the axis
 * format for the current table mode.
 */
using BrightIdeasSoftware;
using EHelper;
using HelixToolkit.Wpf.SharpDX;
using netDxf;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using IxroNix.Control.Control;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using Point = System.Drawing.Point;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Vector = System.Drawing.Point;

namespace IxroNix.Dispensing.Dis
{
	public partial class DisEdit : UserControl
    {
        #region 窗体加载/释放

        [MethodImpl(MethodImplOptions.NoInlining)]
        private unsafe void RefreshEnabled_Tick(object a, EventArgs b)
        {
            // The user-level, manual and door flags are read once here and then combined below.
            // Most edit commands need both the user level and manual mode, and also need Dis.Busy
            // to be false.
            bool result = IxroNix.Data.PLC.User >= UserDJ;
            bool manual = IxroNix.Data.PLC.Manual[Dis.ProgramNum];
            bool doorClose = IxroNix.Data.PLC.DoorClose[Dis.ProgramNum];
            // The timer is stopped while the work runs, and it is restarted at the end only if the
            // PLC reports Runing. Otherwise refreshing stops until something else starts the timer
            // again.
            refreshTimer.Stop();
            if (Auto_Type != Type.Null)
            {
                autoPathToolStripButton.Visible = true;
            }
            else
            {
                autoPathToolStripButton.Visible = false;
            }
            parametersToolStripButton.Enabled = result;
            openFileToolStripButton.Enabled = result;
            showRunCurveToolStripButton.Enabled = result;
            saveFileToolStripButton.Enabled = result;
            marksToolStripButton.Enabled = result;
            // Here & binds tighter than &&, so this reads (result & manual) && !Dis.Busy.
            undoToolStripMenuItem.Visible = result & manual && !Dis.Busy;
            // Available gives back the value just set on the menu item, even when its menu is
            // closed. Visible would read false in that case, because the item's parent is not
            // shown.
            undoToolStripButton.Visible = undoToolStripMenuItem.Available;
            redoToolStripMenuItem.Visible = result & manual && !Dis.Busy;
            redoToolStripButton.Visible = redoToolStripMenuItem.Available;
            contextMenuStrip1.Enabled = result;

            copyToToolStripButton.Enabled = result & manual && !Dis.Busy && CopyStr.Count > 0;
            copyToComboBox.Enabled = copyToToolStripButton.Enabled;
            // Paste and replace need something in clipboardNodes and exactly one selected node to
            // act on.
            pasteToolStripMenuItem.Enabled = result & manual && !Dis.Busy && clipboardNodes.Count > 0 && treeView1.SelectedNodes.Count == 1;
            replaceToolStripMenuItem.Enabled = pasteToolStripMenuItem.Enabled && treeView1.SelectedNodes.Count == 1;
            pasteToolStripButton.Enabled = pasteToolStripMenuItem.Enabled && treeView1.SelectedNodes.Count == 1;
            replaceToolStripButton.Enabled = pasteToolStripMenuItem.Enabled && treeView1.SelectedNodes.Count == 1;
            refreshToolStripButton.Enabled = result;
            cmb_DisNum.Enabled = result;
            moveOffsetComboBox.Enabled = result & manual && !Dis.Busy;
            saveToolStripButton.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy;
            deleteStepToolStripButton.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy;
            batchToolStripButton.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy;
            insertToolStripMenuItem.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy && treeView1.SelectedNodes.Count == 1;
            autoPathToolStripButton.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy;
            // Clear only needs the root node to have at least one child, plus manual mode and not
            // busy. It does not depend on the user level.
            clearToolStripMenuItem.Enabled = (treeView1.Nodes.Count > 0 && treeView1.Nodes[0].Nodes.Count > 0) & manual && !Dis.Busy;
            // This is the shared gate for the commands that act on a selection. Move up, move down
            // and insert further require exactly one selected node.
            bool enabled = cmb_DisNum.Enabled & manual && !Dis.Busy && treeView1.SelectedNodes.Count > 0;
            enableToolStripMenuItem.Enabled = enabled;
            disableToolStripMenuItem.Enabled = enabled;
            deleteToolStripMenuItem.Enabled = enabled;
            moveUpToolStripMenuItem.Enabled = enabled & treeView1.SelectedNodes.Count == 1;
            moveDownToolStripMenuItem.Enabled = enabled & treeView1.SelectedNodes.Count == 1;
            copyToolStripMenuItem.Enabled = enabled;
            cutToolStripMenuItem.Enabled = enabled;
            insertToolStripMenuItem.Enabled = enabled & treeView1.SelectedNodes.Count == 1;
            cutToolStripButton.Enabled = enabled;
            copyToolStripButton.Enabled = enabled;
            deleteToolStripButton.Enabled = enabled;
            moveUpToolStripButton.Enabled = enabled;
            moveDownToolStripButton.Enabled = enabled;
            toolStrip5.Enabled = cmb_DisNum.Enabled & manual && !Dis.Busy && treeView1.SelectedObjects.Count == 1;
            // The && chain means SelectedObjects[0] is only cast when exactly one object is
            // selected. Add point shows for a level-2 Dots node.
            addPointToolStripMenuItem.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).Level == 2 && ((TreeListNode)treeView1.SelectedObjects[0]).OperType == MyTreeListView.OperationType.Dots;
            // Delete point shows for a level-3 child of a Dots node, but only while that parent
            // has more than one child. The last point therefore cannot be deleted.
            deletePointToolStripMenuItem.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).Level == 3 && ((TreeListNode)treeView1.SelectedObjects[0]).Parent.OperType == MyTreeListView.OperationType.Dots && ((TreeListNode)treeView1.SelectedObjects[0]).Parent.Nodes.Count > 1;
            pointToolStripSeparator.Visible = addPointToolStripMenuItem.Available || deletePointToolStripMenuItem.Available;

            teachPositionToolStripMenuItem.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).OperType == MyTreeListView.OperationType.CanImport;
            // Teaching also needs the 回零完成 flag for this program number. This flag gates go and
            // run-glue below as well.
            teachPositionToolStripMenuItem.Enabled = teachPositionToolStripMenuItem.Available & manual && !Dis.Busy && IxroNix.Data.PLC.回零完成[Dis.ProgramNum];
            teachToolStripSeparator.Visible = teachPositionToolStripMenuItem.Available;
            goToolStripMenuItem.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum] & doorClose & enabled && treeView1.SelectedNodes.Count > 0 && treeView1.SelectedNodes[0].Level == 1;
            goToolStripButton.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum] & doorClose & enabled && treeView1.SelectedNodes.Count > 0 && treeView1.SelectedNodes[0].Level == 1;
            // Run-glue can only be enabled for a selected level-1 step whose Name is one of the
            // listed cases. Go_Type must also rank above RunAxis in the RunType enum, and the door
            // must be closed. Every other case disables it.
            if (enabled & doorClose && treeView1.SelectedNodes.Count > 0 && treeView1.SelectedNodes[0].Level == 1 && Dis.Go_Type > IxroNix.DispensingEx.DispensingEx.RunType.RunAxis)
            {

                switch (treeView1.SelectedNodes[0].Name)
                {
                    case "拉丝":
                    case "尼龙拉丝":
                    case "点拉丝":
                    case "胶水":
                    case "红胶":
                    case "黄胶":
                    case "银胶":
                        {
                            runGlueToolStripMenuItem.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum];
                            runGlueToolStripButton.Enabled = IxroNix.Data.PLC.回零完成[Dis.ProgramNum];
                            break;
                        }
                    default:
                        {
                            runGlueToolStripMenuItem.Enabled = false;
                            runGlueToolStripButton.Enabled = false;
                            break;
                        }
                }
            }
            else
            {
                runGlueToolStripMenuItem.Enabled = false;
                runGlueToolStripButton.Enabled = false;
            }
            curMarkToolStripStatusLabel.Text = "当前加工点数:" + this.Dis.CurMark;
            // The group's warn_id is turned into display text by EnumHelper.GetResultMsg.
            alarmToolStripStatusLabel.Text = "系统报警:" + EnumHelper.GetResultMsg(((Dispensing)this.Dis).GroupStatus.warn_id);

            // When idle in manual display, the needle model follows the LGroupShow axis values. It
            // turns OrangeRed while the first valve's output is on and Silver while it is off.
            // Each check skips the assignment when the colour already matches.
            if (ShowRunCurve && !IxroNix.Data.PLC.Auto[Dis.ProgramNum] && !Dis.Busy)
            {
                NeedleModel.Point.UpdataPosition(Dis.LGroupShowX.Value, Dis.LGroupShowY.Value, Dis.LGroupShowZ.Value, Dis.LGroupShowA.Value, Dis.LGroupShowB.Value, Dis.LGroupShowC.Value);
                if (this.Dis.Valve.Count > 0)
                {
                    if (Dis.Valve[0] is YK_Y y)
                    {
                        if (y.Out && NeedleModel.FillColor != Colors.OrangeRed)
                        {
                            NeedleModel.FillColor = Colors.OrangeRed;
                        }
                        else if (!y.Out && NeedleModel.FillColor != Colors.Silver)
                        {
                            NeedleModel.FillColor = Colors.Silver;
                        }
                    }
                    else if (Dis.Valve[0] is YK_YEncoder y1)
                    {
                        if (y1.Out && NeedleModel.FillColor != Colors.OrangeRed)
                        {
                            NeedleModel.FillColor = Colors.OrangeRed;
                        }
                        else if (!y1.Out && NeedleModel.FillColor != Colors.Silver)
                        {
                            NeedleModel.FillColor = Colors.Silver;
                        }
                    }

                }
            }
            else if (IxroNix.Data.PLC.Auto[Dis.ProgramNum] && ShowRunCurve)
            {
                ShowRunCurve = false;
            }
            // Outside a busy run with curve display on, the "Imag" overlay centre is reset to the
            // origin.
            if (!Dis.Busy || !ShowRunCurve)
            {
                if (View3D.Overlays["Imag"].Center.Length > 0)
                {
                    View3D.Overlays["Imag"].Center.UpdataPosition(0, 0, 0, 0, 0, 0);
                }
            }
            else
            {
                // During a busy run, the overlay is placed only while its centre is still
                // zero-length, which in practice means once per run. It also waits until the CCD
                // position calculation is complete and at least one overlay exists.
                if (View3D.Overlays["Imag"].Center.Length <= 0 && Dis.Busy && ShowRunCurve && Dis.CCD_Pos->IsCalculateComplete && View3D.Overlays.Children.Count > 0)
                {
                    XYZPosition XYZ = new XYZPosition();
                    // The position comes from a zero XYZPosition combined with the CCD position.
                    // The overlay is then shifted by the negated X and Y and rotated by -C
                    // converted from radians to degrees, so C = π/2 gives -90.
                    Calculate.OperationPos(new XYZPosition(), *Dis.CCD_Pos, ref XYZ);
                    View3D.Overlays["Imag"].Center.UpdataPosition(-XYZ.X, -XYZ.Y, 0, 0, 0, -Dis.CCD_Pos->XYC.C * 180 / Math.PI);
                }
            }
            // timer3 carries on tracking the needle during busy runs, which this tick does not
            // cover.
            if (ShowRunCurve && !IxroNix.Data.PLC.Auto[Dis.ProgramNum] && !timer3.Enabled)
            {
                timer3.Start();
            }
            if (IxroNix.Data.PLC.Runing)
            {
                refreshTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer3_Tick(object sender, EventArgs e)
        {
            // The timer stops itself first and restarts only while the run is busy, the program
            // has steps, check-track display is on and the machine is not in Auto. So tracking
            // ends by itself when any of these stops holding.
            timer3.Stop();
            XYZCOLLECTION();
            if (Dis.Busy && treeView1.Nodes[0].Nodes.Count > 0 && showCheckTrack && !IxroNix.Data.PLC.Auto[Dis.ProgramNum])
            {
                timer3.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void XYZCOLLECTION()
        {
            // This is the busy-run counterpart of the idle needle update in RefreshEnabled_Tick:
            // the same position source and the same valve colour rule.
            if (ShowRunCurve && Dis.Busy && !IxroNix.Data.PLC.Auto[Dis.ProgramNum])
            {
                NeedleModel.Point.UpdataPosition(Dis.LGroupShowX.Value, Dis.LGroupShowY.Value, Dis.LGroupShowZ.Value, Dis.LGroupShowA.Value, Dis.LGroupShowB.Value, Dis.LGroupShowC.Value);
                if (this.Dis.Valve.Count > 0)
                {
                    if (Dis.Valve[0] is YK_Y y)
                    {
                        if (y.Out && NeedleModel.FillColor != Colors.OrangeRed)
                        {
                            NeedleModel.FillColor = Colors.OrangeRed;
                        }
                        else if (!y.Out && NeedleModel.FillColor != Colors.Silver)
                        {
                            NeedleModel.FillColor = Colors.Silver;
                        }
                    }
                    else if (Dis.Valve[0] is YK_YEncoder y1)
                    {
                        if (y1.Out && NeedleModel.FillColor != Colors.OrangeRed)
                        {
                            NeedleModel.FillColor = Colors.OrangeRed;
                        }
                        else if (!y1.Out && NeedleModel.FillColor != Colors.Silver)
                        {
                            NeedleModel.FillColor = Colors.Silver;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 运行的时候显示点胶逻辑流程
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Program_Excuting(Dispensing dispensing)
        {
            // The body is posted to the UI thread through the owning form. If the control has no
            // form yet, the event is dropped.
            FindForm()?.BeginInvoke(new Action(() =>
            {
                if (!ShowRunCurve) { return; }
                if (dispensing.CurMark >= 0)
                {
                    if (Dis.Go_Type == IxroNix.DispensingEx.DispensingEx.RunType.RunPoint)
                    {
                        int index = -1;
                        foreach (var item in clipboardNodes[0].Nodes)
                        {
                            index++;
                            // MarkData is read as a flat table with dataGridView1.ColumnCount
                            // values per row, and column 0 of each row is compared with the
                            // current mark as an unsigned value. For example, with 3 columns,
                            // CurMark 5 and row starts 0, 4 and 7, rows 0 and 1 match. Row 1's
                            // node is then the last one passed to SelectObjects.
                            if (((uint)(Dis.CurMark)) >= dispensing.MarkData[index * dispensing.dataGridView1.ColumnCount + 0])
                            {
                                treeView1.SelectObjects(new TreeListNode[] { (TreeListNode)(item) });
                            }
                        }
                    }

                }
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispensingManageDLL_OperationAlarmInfo(Dispensing dispensing, IxroNix.DispensingEx.DispensingEx.DJ_ALM dJ_ALM)
        {
            FindForm()?.BeginInvoke(new Action(() =>
            {
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispensingManageDLL_OperationWarning(Dispensing dispensing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispensingManageDLL_OperationClear(Dispensing dispensing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispensingReturnHomeEvent(Dispensing dispensing, int position)
        {
            // The position argument is not used. The handler only posts the point-display method
            // onto the UI thread.
            FindForm()?.BeginInvoke(new Action(显示当前运行的点位));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowCheckTrackStart()
        {
            // This flag is one of the conditions timer3_Tick checks before it reschedules itself.
            showCheckTrack = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowCheckTrackStop()
        {
            showCheckTrack = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 显示当前运行的点位()
        {
            if (Dis.CurMark >= 0 && ShowRunCurve && IxroNix.Data.PLC.Manual[Dis.ProgramNum])
            {
                for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                {
                    int index = i;
                    int runCurve = (int)Dis.CurMark;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void autoSaveTimer_Tick(object sender, EventArgs e)
        {
            // Each tick saves at most once, and only after a program has loaded.
            autoSaveTimer.Stop();
            if (programLoaded)
            {
                Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_SelectionChanged(object sender, TreeListNode e)
        {
            if (programLoaded)
            {
                // Stopping and then starting resets the auto-save countdown. Repeated selections
                // or edits therefore push the save back until they pause, and then one Save runs.
                autoSaveTimer.Stop();
                autoSaveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_Changed(object sender, TreeListNode e)
        {
            if (e != null)
            {
                // Removes the 3D overlays stored in the changed node's Tag before the save is
                // rescheduled.
                DisPlayTag(e);

            }
            if (programLoaded)
            {
                autoSaveTimer.Stop();
                autoSaveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisPlayTag(TreeListNode e)
        {
            // Nodes below level 1, such as the root, are walked recursively into their children.
            // Only level-1 nodes have their Tag overlays removed, and levels 2 and deeper are
            // ignored.
            if (e != null && e.Level < 1)
            {
                foreach (TreeListNode item in e.Nodes)
                {
                    DisPlayTag(item);
                }

            }
            else if (e != null && e.Level == 1 && e.Tag != null)
            {
                // The Tag may be a list of one of four contour types. Each item is removed from
                // the default overlay only if it is present there, and a Tag of any other type is
                // left alone.
                if (e.Tag is List<LineContour3D> lines)
                {
                    foreach (LineContour3D item in lines)
                    {
                        if (View3D.Overlays.Default.Contains(item))
                        {
                            View3D.Overlays.Default.Remove(item);
                        }
                    }
                }
                else if (e.Tag is List<PolylineContour3D> polilines)
                {
                    foreach (PolylineContour3D item in polilines)
                    {
                        if (View3D.Overlays.Default.Contains(item))
                        {
                            View3D.Overlays.Default.Remove(item);
                        }
                    }
                }
                else if (e.Tag is List<PointContour3D> pointContours)
                {
                    foreach (PointContour3D item in pointContours)
                    {
                        if (View3D.Overlays.Default.Contains(item))
                        {
                            View3D.Overlays.Default.Remove(item);
                        }
                    }
                }
                else if (e.Tag is List<CurveContour3D> Curve)
                {
                    foreach (CurveContour3D item in Curve)
                    {
                        if (View3D.Overlays.Default.Contains(item))
                        {
                            View3D.Overlays.Default.Remove(item);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_SelectedIndexChanged(object sender, TreeListNode e)
        {
            // The changed node is selected explicitly before the auto-save countdown is restarted.
            treeView1.SelectObjects(new TreeListNode[] { e }); if (programLoaded)
            {
                autoSaveTimer.Stop();
                autoSaveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            // Stopping the timer first prevents a tick that is already pending from saving a
            // second time after this explicit save.
            autoSaveTimer.Stop();
            // The debug selection follows the first selected node. It is null when the program has
            // no steps or nothing is selected.
            if (treeView1.Nodes[0].Nodes.Count > 0 && treeView1.SelectedNodes.Count > 0)
            {
                UpdateDebugSelection(treeView1.SelectedNodes[0]);
            }
            else
            {
                UpdateDebugSelection(null);
            }
            // Data is written after the selection is updated, and the 3D view model is rebuilt
            // from View3D last.
            Write_db();
            UpdataViewModel(View3D);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DataContainer_ImportListEvent(object sender, List<TreeListNode> foundNodes)
        {
            // Position is taken from SelectionPosition before anything else, even when no program
            // has loaded yet.
            Position = SelectionPosition;
            try
            {
                if (programLoaded)
                {
                    // The guard tests SelectionPosition rather than the SelectedNodes count. If
                    // SelectedNodes[0] throws, the exception lands in the catch below.
                    if (treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)
                    {
                        UpdateDebugSelection(treeView1.SelectedNodes[0]);
                    }
                    else
                    {
                        UpdateDebugSelection(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the selection update is shown in a message box owned by the
                // form and is not passed on.
                MessageBox.Show(FindForm(), ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 运行偏移否_结构图_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored as it is, so it is -1 when nothing is selected.
            Dis.Go_MoveOffsetSelect = moveOffsetComboBox.SelectedIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private YKCat2.YKS_POINT6 ToYK(Dispensing.DJ_Position a)
        {
            YKCat2.YKS_POINT6 YKFormat = new YKCat2.YKS_POINT6();
            // In UV and Axis table modes, the X, Y and Z position and the A, B and C values are
            // copied straight across. Every other mode goes through Dis.Coord_to_Axis with its
            // flag set to true.
            switch (Dis.Mode)
            {
                case IxroNix.DispensingEx.DispensingEx.TableMode.UV:
                case IxroNix.DispensingEx.DispensingEx.TableMode.Axis:
                    {
                        YKFormat.x = a.Position.X;
                        YKFormat.y = a.Position.Y;
                        YKFormat.z = a.Position.Z;
                        YKFormat.a = a.A;
                        YKFormat.b = a.B;
                        YKFormat.c = a.C;
                        return YKFormat;
                    }
                default:
                    {
                        YKFormat = Dis.Coord_to_Axis(a, true);
                        return YKFormat;
                    }
            }
        }

        #endregion
    }
}
