/*
 * Handles the program editor's events: picks and drags in the 3D viewport, copying the edited
 * program into another Dis slot, switching the slot being edited, and summing array offsets.
 * Picking an element selects the tree child at that element's MainIndex. Dragging a point goes
 * through MoveCmd, which writes the new coordinates into the step object from
 * Dispensing.GetObject, then calls NodePositionUpdate and OnNodeValueChanged on that tree node.
 * Copying writes the current edit into the target slot with Write_db, sets that slot's UpDate flag
 * and raises CopyToDis. Read_db reloads the edit area when the edited slot changes or loading
 * completes.
 */
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Overlay;
using IxroNix.Data.Main.BaseStructure;
using System;
using System.Windows.Forms;
using Message = IxroNix.Control.Main.Language.Message;
using MessageBox = IxroNix.Control.Main.Language.MessageBox;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// The handler receives the editor, the slot written to (destIndex) and the slot currently
        /// being edited (srcIndex), in that order, as CopyTo raises it.
        /// </summary>
        public delegate void CopyToDisEventHandler(DisEdit disEdit, int destIndex, byte srcIndex);

        #region "3D界面事件集合"

        /// <summary>
        /// Maps a viewport pick to a tree selection. Each of the four contour types stores the
        /// index of its owning top-level step in MainIndex. A negative MainIndex, or any other
        /// element type, leaves the tree selection unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void viewPortMain_HandMouseSelectedEvent(object sender, Element3D e)
        {
            // 根据选中元素执行动作
            if (e is PointContour3D)
            {
                PointContour3D point3D = e as PointContour3D;
                if (point3D.MainIndex >= 0)
                {
                    treeView1.Nodes[0].Nodes[point3D.MainIndex].IsSelected = true;
                }
            }
            else if (e is LineContour3D)
            {
                LineContour3D line3D = e as LineContour3D;
                if (line3D.MainIndex >= 0)
                {
                    treeView1.Nodes[0].Nodes[line3D.MainIndex].IsSelected = true;
                }
            }
            else if (e is PolylineContour3D)
            {
                PolylineContour3D lines = e as PolylineContour3D;
                if (lines.MainIndex >= 0)
                {
                    treeView1.Nodes[0].Nodes[lines.MainIndex].IsSelected = true;
                }
            }
            else if (e is CurveContour3D)
            {
                CurveContour3D curve = e as CurveContour3D;
                if (curve.MainIndex >= 0)
                {
                    treeView1.Nodes[0].Nodes[curve.MainIndex].IsSelected = true;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void viewPortMain_HandMovedMouseDeltaEvent(object sender, PointContour3D point)
        {
            // Drag deltas are ignored until a program is loaded, and MoveCmd checks the same flag
            // again.
            if (programLoaded)
            {
                MoveCmd(point);
            }
        }

        /// <summary>
        /// 3D界面节点移动，更新相关运动参数
        /// </summary>
        /// <param name="point"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveCmd(PointContour3D point)
        {
            try
            {
                // Nothing is written unless a program is loaded and a step is selected. add_undo
                // runs before any field changes, so the state it records is the one from before
                // the drag.
                if (programLoaded && SelectionPosition >= 0)
                {
                    //保存
                    add_undo(treeView1);

                    #region "更新树节点与Dis数组参数"

                    //主要分两类，第1类为节点，第2类为节点下的段点
                    //如果是完整节点，则选中的索引为MainIndex
                    //如果是段点，则为节点的子项
                    //当前类型的参数对象
                    object obj = Dispensing.GetObject(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                    //更新节点数据
                    if (obj is Dispensing.DJ_Move)
                    {
                        Dispensing.DJ_Move move = (Dispensing.DJ_Move)obj;
                        move.X = point.Point.X;
                        move.Y = point.Point.Y;
                        move.Z = point.Point.Z;
                        move.A = point.Point.A;
                        move.B = point.Point.B;
                        move.C = point.Point.C;

                        // NodePositionUpdate runs before OnNodeValueChanged, so the node already
                        // holds the new values when the change is signalled. Every branch below
                        // keeps this order.
                        move.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_Start)
                    {
                        Dispensing.DJ_Start start = (Dispensing.DJ_Start)obj;
                        start.X = point.Point.X;
                        start.Y = point.Point.Y;
                        start.Z = point.Point.Z;
                        start.A = point.Point.A;
                        start.B = point.Point.B;
                        start.C = point.Point.C;

                        start.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_Line)
                    {
                        Dispensing.DJ_Line line = (Dispensing.DJ_Line)obj;
                        line.X = point.Point.X;
                        line.Y = point.Point.Y;
                        line.Z = point.Point.Z;
                        line.A = point.Point.A;
                        line.B = point.Point.B;
                        line.C = point.Point.C;

                        line.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_GroupLine)
                    {
                        Dispensing.DJ_GroupLine line = (Dispensing.DJ_GroupLine)obj;
                        // For a group line, Index 0 is the start point and Index 1 is the end
                        // point. Only X, Y and Z are copied, and other Index values change
                        // nothing.
                        switch (point.Index)
                        {
                            case 0:
                                line.Start.X = point.Point.X;
                                line.Start.Y = point.Point.Y;
                                line.Start.Z = point.Point.Z;

                                // This is the only overload here called without Dis.
                                line.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                            case 1:
                                line.End.X = point.Point.X;
                                line.End.Y = point.Point.Y;
                                line.End.Z = point.Point.Z;
                                line.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                        }
                    }
                    else if (obj is Dispensing.DJ_Lines)
                    {
                        Dispensing.DJ_Lines lines = (Dispensing.DJ_Lines)obj;
                        // A fresh position object replaces the list entry, rather than the fields
                        // of the existing entry being edited in place.
                        XYZABCPosition pos = new XYZABCPosition()
                            {
                                X = point.Point.X,
                                Y = point.Point.Y,
                                Z = point.Point.Z,
                                A = point.Point.A,
                                B = point.Point.B,
                                C = point.Point.C
                            };
                        // Index is one-based for segment points, so Index 1 replaces Position[0].
                        // Index 0 would give -1 and throw, and the catch below would show that
                        // exception.
                        lines.Position[point.Index - 1] = pos;

                        lines.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_Curve)
                    {
                        Dispensing.DJ_Curve curve = (Dispensing.DJ_Curve)obj;
                        XYZABCPosition pos = new XYZABCPosition()
                            {
                                X = point.Point.X,
                                Y = point.Point.Y,
                                Z = point.Point.Z,
                                A = point.Point.A,
                                B = point.Point.B,
                                C = point.Point.C
                            };
                        // The same one-based mapping applies to curve points: Index 2 replaces
                        // Position[1].
                        curve.Position[point.Index - 1] = pos;

                        curve.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_Dot)
                    {
                        Dispensing.DJ_Dot dot = (Dispensing.DJ_Dot)obj;
                        dot.X = point.Point.X;
                        dot.Y = point.Point.Y;
                        dot.Z = point.Point.Z;
                        dot.A = point.Point.A;
                        dot.B = point.Point.B;
                        dot.C = point.Point.C;

                        dot.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                        treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                    }
                    else if (obj is Dispensing.DJ_Arc_Pass)
                    {
                        Dispensing.DJ_Arc_Pass arcPass = (Dispensing.DJ_Arc_Pass)obj;
                        switch (point.Index)
                        {
                            // For an arc through a pass point, Index 1 moves the pass point (XYZ
                            // only) and Index 2 moves the step's own end coordinates, including
                            // the angles.
                            case 1:
                                arcPass.Pass.X = point.Point.X;
                                arcPass.Pass.Y = point.Point.Y;
                                arcPass.Pass.Z = point.Point.Z;

                                arcPass.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                            case 2:
                                arcPass.X = point.Point.X;
                                arcPass.Y = point.Point.Y;
                                arcPass.Z = point.Point.Z;
                                arcPass.A = point.Point.A;
                                arcPass.B = point.Point.B;
                                arcPass.C = point.Point.C;

                                arcPass.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                        }

                    }
                    else if (obj is Dispensing.DJ_Arc_Cen)
                    {
                        Dispensing.DJ_Arc_Cen arcCen = (Dispensing.DJ_Arc_Cen)obj;
                        switch (point.Index)
                        {
                            // For a centre arc, Index 1 moves only the centre's X and Y. Its Z is
                            // left as it was.
                            case 1:
                                arcCen.Cen.X = point.Point.X;
                                arcCen.Cen.Y = point.Point.Y;

                                arcCen.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                            // Index 2 moves the arc's own end position with all six axes.
                            case 2:
                                arcCen.X = point.Point.X;
                                arcCen.Y = point.Point.Y;
                                arcCen.Z = point.Point.Z;
                                arcCen.A = point.Point.A;
                                arcCen.B = point.Point.B;
                                arcCen.C = point.Point.C;

                                arcCen.NodePositionUpdate(treeView1.Nodes[0].Nodes[point.MainIndex], Dis);
                                treeView1.OnNodeValueChanged(treeView1.Nodes[0].Nodes[point.MainIndex]);
                                break;
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Any exception while updating is shown in a plain Windows Forms message box
                // instead of propagating into the viewport event.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        #endregion

        #region "复制事件"

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                //验证可复制数量
                if (CopyStr.Count > 0)
                {
                    // CopyStr holds the selectable target slot numbers, indexed by the combo box's
                    // selected entry. The stored value is cast to int to give the Dis index.
                    int copyNum = (int)CopyStr[copyToComboBox.SelectedIndex];
                    //复制可能会覆盖数据，给出提示
                    if (MessageBox.Show(this.FindForm(), new Message(string.Format("是否覆盖Dis[{0}]数据", copyNum),
                        string.Format("Do you want to overwrite Dis[{0}] data", copyNum),
                        string.Format("Vous souhaitez écraser les données Dis[{0}]", copyNum),
                        string.Format("Дас ист золлен До муете", copyNum),
                        string.Format("Quieres sobrescribir los datos Dis[{0}]", copyNum),
                        string.Format("我要覆盖Dis[{0}]数据", copyNum)), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        //复制
                        CopyTo(copyNum);
                        // The confirmation appears only after CopyTo returns. CopyTo catches its
                        // own exceptions, so this OK box also follows a copy that failed inside
                        // it.
                        MessageBox.Show(this.FindForm(), new Message("OK!", "OK!", "OK!", "OK!", "OK!", "OK!"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    //没有可复制的目标Dis库
                    MessageBox.Show(this.FindForm(), new Message("没有可用DIS库", "There is no DIS Available", "Aucun DIS disponible", "Нет доступного Дис", "Sin DIS disponible", "沒有可用Dis"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the combo lookup or the dialogs are reported through the
                // localized message box with the error icon.
                MessageBox.Show(this.FindForm(), new Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 当选择其他库编辑时，从相应的Dis数组载入至编辑区
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmb_DisNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // EditNum must be set before Read_db, because Read_db loads the slot selected by the
            // new index.
            Dis.EditNum = (byte)cmb_DisNum.SelectedIndex;
            Read_db();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyTo(int CopyNum)
        {
            // Write_db takes the target slot as uint. The UpDate flag is then set on
            // Dispensing.Dis at that index, and subscribers learn both the target and the current
            // EditNum.
            try
            {
                //将当前编辑的参数保存至对应CopyNum的Dis数组
                Write_db((uint)CopyNum);
                //更新至DB
                Dispensing.Dis[CopyNum].UpDate = true;
                //通知目标库与当前编辑的Dis库序号
                CopyToDis?.Invoke(this, CopyNum, Dis.EditNum);
            }
            catch (System.Exception ex)
            {
                // Failures are shown in a message box and CopyToDis is not raised.
                System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnLoadComplete()
        {
            // Fills the edit area from the currently selected Dis slot once loading has finished.
            Read_db();
        }

        #region "计算所有点坐标之和"

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetPointX()
        {
            // Returns the plain sum, not a mean: offsets with X = 1.5 and 2.0 give 3.5, and an
            // empty list gives 0.
            double dMeanX = 0;
            if (DJ_ArrayOffsets.Count > 0)
            {
                for (int i = 0; i < DJ_ArrayOffsets.Count; i++)
                {
                    // CurrOffset of each array offset contributes its X component; the Y and Z
                    // methods below do the same for their axes.
                    dMeanX += DJ_ArrayOffsets[i].CurrOffset.X;
                }
            }
            return dMeanX;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetPointY()
        {
            // Sums the Y components in the same way, giving 0 for an empty list.
            double dMeanY = 0;
            if (DJ_ArrayOffsets.Count > 0)
            {
                for (int i = 0; i < DJ_ArrayOffsets.Count; i++)
                {
                    dMeanY += DJ_ArrayOffsets[i].CurrOffset.Y;
                }
            }
            return dMeanY;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetPointZ()
        {
            // Sums the Z components in the same way, giving 0 for an empty list.
            double dMeanZ = 0;
            if (DJ_ArrayOffsets.Count > 0)
            {
                for (int i = 0; i < DJ_ArrayOffsets.Count; i++)
                {
                    dMeanZ += DJ_ArrayOffsets[i].CurrOffset.Z;
                }
            }
            return dMeanZ;
        }

        #endregion
    }
}
