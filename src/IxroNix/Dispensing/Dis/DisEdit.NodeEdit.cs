/*
 * Edits the dispensing program shown as the children of treeView1.Nodes[0], and sets up the edit
 * control when it loads. Copy and cut fill the shared clipboardNodes list. Paste and replace
 * insert clones of that list relative to SelectionPosition. Every edit that changes the tree first
 * calls add_undo(treeView1) so the prior state is recorded, then writes a log entry through
 * Base.AddLog. On load, the control wires Dis and treeView1 to each other, shows only the insert
 * commands listed in EditStr, sets the 3D view's rotation axes from Dis.Mode, fills the combo
 * boxes and only then subscribes to Dis, language and viewport events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using IxroNix.DispensingEx;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main;
using PLC.Viewport.Main;
using static IxroNix.DispensingEx.DispensingEx;

namespace IxroNix.Dispensing.Dis
{
    /// <summary>
    /// 编辑界面
    /// </summary>
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Inserts the clipboard right after the selected step. Each clipboard node is cloned
        /// again, so the same clipboard can be pasted many times without two tree positions sharing
        /// one node instance. Example: SelectionPosition 2 and three clipboard nodes puts them at
        /// indices 3, 4 and 5, and the log names the node at index 2, the one they follow. Nothing
        /// happens when the clipboard is empty or SelectionPosition is negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PasteNodes()
        {
            if (clipboardNodes.Count > 0 && SelectionPosition >= 0)
            {
                // The snapshot is taken before the insert so that undo restores the tree without
                // the pasted nodes.
                add_undo(treeView1);
                treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, clipboardNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0} 在文件 {1} 的 [MainNode] 树节点【第{2}位】{3}后 粘贴了 {4}", new object[]{ Base.LoginName , LogName , SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name}));
            }
        }
        /// <summary>
        /// Replaces the clipboard with clones of every selected node. It leaves the tree itself
        /// unchanged, so no undo entry is recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyNodes()
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                // The clipboard is cleared only when there is a selection, so copying with nothing
                // selected keeps the previous clipboard.
                clipboardNodes.Clear();
                foreach (TreeListNode node in treeView1.SelectedNodes)
                {
                    TreeListNode copy = (TreeListNode)node.Clone();
                    // For G0 steps, the children named "运动OUT" and "局部绝对坐标" are set to 1 on the
                    // copy only, so the node left in the tree keeps its values.
                    if (node.Name == DJ_Type.G0.ToString())
                    {
                        foreach (TreeListNode child in copy.Nodes)
                        {
                            if (child.Name == "运动OUT")
                            {
                                child.Value = 1;
                            }
                            else if (child.Name == "局部绝对坐标")
                            {
                                child.Value = 1;
                            }
                        }
                    }
                    clipboardNodes.Add(copy);
                }
                // Once the clipboard holds nodes, paste and replace become usable. DisEdit_Load
                // starts with them disabled.
                replaceToolStripMenuItem.Enabled = true;
                pasteToolStripMenuItem.Enabled = true;
                replaceToolStripButton.Enabled = true;
                pasteToolStripButton.Enabled = true;
            }
        }
        /// <summary>
        /// Moves the selected nodes out of the tree into the clipboard after an OK confirmation.
        /// Unlike CopyNodes, the clipboard holds the removed node instances themselves rather than
        /// clones. Paste and replace clone them again, so reusing them stays independent of later
        /// tree edits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CutNodes()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("确认", "Confirm", "是否删除列表中的所有选中节点～～？", "Confirm whether to delete all selected nodes in the list ~ ~?", "Confirmar", "¿Confirmar si eliminar todos los nodos seleccionados en la lista~ ~?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.SelectedNodes.Count > 0)
            {
                add_undo(treeView1);
                // The log is written before anything is removed, so it reads SelectionPosition and
                // the node name from the tree as it was before the cut.
                Base.AddLog(string.Format("{0} 在文件 {1} 的 [MainNode] 树节点【第{2}位】{3} 删除了 {4}", new object[]{ Base.LoginName , LogName , SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name}));
                clipboardNodes.Clear();
                foreach (TreeListNode node in treeView1.SelectedNodes)
                {
                    // Same G0 child reset as in CopyNodes, but applied to the nodes themselves,
                    // which are about to leave the tree.
                    if (node.Name == DJ_Type.G0.ToString())
                    {
                        foreach (TreeListNode child in node.Nodes)
                        {
                            if (child.Name == "运动OUT")
                            {
                                child.Value = 1;
                            }
                            else if (child.Name == "局部绝对坐标")
                            {
                                child.Value = 1;
                            }
                        }
                    }
                    clipboardNodes.Add(node);
                }
                // Removal goes through a ToArray snapshot, so the loop does not depend on
                // SelectedNodes while nodes are being taken out of the tree.
                foreach (TreeListNode selectedNode in treeView1.SelectedNodes.ToArray())
                {
                    treeView1.Nodes[0].Nodes.Remove(selectedNode);
                }
                replaceToolStripMenuItem.Enabled = true;
                pasteToolStripMenuItem.Enabled = true;
                replaceToolStripButton.Enabled = true;
                pasteToolStripButton.Enabled = true;
            }
        }
        /// <summary>
        /// Swaps the selected step for the clipboard contents. With no selection (negative
        /// SelectionPosition), the clipboard is appended to the end instead. Example: position 2
        /// and three clipboard nodes removes the node at 2 and places the clones at 2, 3 and 4, so
        /// every later step moves down by two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceNodes()
        {
            if (clipboardNodes == null)
            {
                return;
            }
            if (SelectionPosition >= 0)
            {
                add_undo(treeView1);
                // The position is copied once so that removal, insertion and the log all use the
                // same index.
                int position = SelectionPosition;
                treeView1.Nodes[0].Nodes.RemoveAt(position);
                treeView1.Nodes[0].Nodes.InsertRange(position, clipboardNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0} 在文件 {1} 的 [MainNode] 树节点【第{2}位】{3} 替换为 {4}", new object[]{ Base.LoginName , LogName , position, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[position].Name}));
            }
            else
            {
                add_undo(treeView1);
                treeView1.Nodes[0].Nodes.AddRange(clipboardNodes.Select(n => (TreeListNode)n.Clone()).ToArray());
                // In the append branch, the logged index is Count - 1, the last node just
                // appended.
                Base.AddLog(string.Format("{0} 在文件 {1} 的 [MainNode] 树节点【第{2}位】{3} 替换为 {4}", new object[]{ Base.LoginName , LogName , treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name}));
            }
        }
        /// <summary>
        /// Deletes every selected node after an OK confirmation. Unlike CutNodes, it leaves the
        /// clipboard untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteNodes()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("确认", "Confirm", "是否删除列表中的所有选中节点～～？", "Confirm whether to delete all selected nodes in the list ~ ~?", "Confirmar", "¿Confirmar si eliminar todos los nodos seleccionados en la lista~ ~?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.SelectedNodes.Count > 0)
            {
                add_undo(treeView1);
                foreach (TreeListNode node in treeView1.SelectedNodes.ToArray())
                {
                    // Each node is logged before its removal, so node.Index is still its current
                    // position. Indices are read one at a time, after the earlier removals in this
                    // loop have already shifted later nodes up.
                    Base.AddLog(string.Format("{0} 在文件 {1} 的 [MainNode] 树节点【第{2}位】{3} 删除了 {4}", new object[]{ Base.LoginName , LogName , node.Index, treeView1.Nodes[0].Name, node.Name}));
                    treeView1.Nodes[0].Nodes.Remove(node);
                }
            }
        }
        /// <summary>
        /// After confirmation, removes every step under the main node. The clipboard and selection
        /// state are left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearNodes()
        {
            // If the list is already empty, nothing happens even when the user confirms, so no
            // undo entry or log is made.
            if (Language.MessageBox.Show(FindForm(), new Language.Message("确认", "Confirm", "是否清空所列表中的所有节点～～？", "Confirm whether to empty all nodes in the list ~ ~?", "Confirmar", "¿Confirmar si borrar todos los nodos en la lista~~?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && treeView1.Nodes[0].Nodes.Count > 0)
            {
                add_undo(treeView1);
                treeView1.Nodes[0].Nodes.Clear();
                Base.AddLog(Base.LoginName + " 在文件 " + LogName + " 清空了 [MainNode]的操作命令：" + treeView1.Nodes[0].Name);
            }
        }
        /// <summary>
        /// Swaps the single selected step with the one above it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveNodeUp()
        {
            // Position 0 is already first and cannot move up. A negative position means nothing is
            // selected.
            if ((SelectionPosition <= 0))
            {
                return;
            }
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }
            // Only a single selection is moved, so several selected steps cannot be shuffled at
            // once.
            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            add_undo(treeView1);
            TreeListNode node = (TreeListNode)treeView1.SelectedMoveNodes[0];
            TreeListNode prevNode = node.PrevNode;
            if (((prevNode != null) && (node.Parent != null)))
            {
                // The previous node's index is read first. Once the node is removed, the previous
                // node keeps that index, so inserting there puts the node in front of it. Example:
                // node at 3 and previous at 2; after removal and insert at 2, the node is at 2 and
                // the former previous node is at 3.
                int index = prevNode.Index;
                TreeListNode parent = node.Parent;
                parent.Nodes.Remove(node);
                parent.Nodes.Insert(index, node);
            }
        }
        /// <summary>
        /// Swaps the single selected step with the one below it. The guards mirror MoveNodeUp, with
        /// the last position rejected instead of the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveNodeDown()
        {
            if ((SelectionPosition < 0))
            {
                return;
            }
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }
            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            // The last step has nothing below it, so it cannot move down.
            if (SelectionPosition >= (treeView1.Nodes[0].Nodes.Count - 1))
            {
                return;
            }
            add_undo(treeView1);
            TreeListNode node = (TreeListNode)treeView1.SelectedMoveNodes[0];
            TreeListNode nextNode = node.NextNode;
            if (((nextNode != null) && (node.Parent != null)))
            {
                // The next node's index is read before removal. Removing the node shifts the next
                // node up by one, so inserting at the old index lands the node just after it.
                // Example: node at 3 and next at 4; the next node moves to 3 and the node is
                // inserted at 4.
                int index = nextNode.Index;
                TreeListNode parent = node.Parent;
                parent.Nodes.Remove(node);
                parent.Nodes.Insert(index, node);
            }
        }
        /// <summary>
        /// Event handler that marks the program as not loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearLoadedState(object sender, EventArgs e)
        {
            programLoaded = false;
        }
        /// <summary>
        /// Event handler that redraws the 3D view model from the current program.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMark(object sender, EventArgs e)
        {
            UpdataViewModel(View3D);
        }
        /// <summary>
        /// Makes visible the insert commands for each step type listed in EditStr. It only ever
        /// shows commands: types missing from EditStr keep whatever visibility they already had.
        /// Several types have a menu item but no toolbar button, and some are shown only when the
        /// hardware they need exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowEditTypes()
        {
            for (int i = 0; i < EditStr.Count; i++)
            {
                switch (EditStr[i])
                {
                    case DJ_Type.G0:
                        insertG0ToolStripMenuItem.Visible = true;
                        insertG0ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G1:
                        insertG1ToolStripMenuItem.Visible = true;
                        insertG1ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G2:
                        insertG2ToolStripMenuItem.Visible = true;
                        insertG2ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G4:
                        insertG4ToolStripMenuItem.Visible = true;
                        insertG4ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G3:
                        insertG3ToolStripMenuItem.Visible = true;
                        insertG3ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G5:
                        insertG5ToolStripMenuItem.Visible = true;
                        insertG5ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G17:
                        insertG17ToolStripMenuItem.Visible = true;
                        insertG17ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G18:
                        insertG18ToolStripMenuItem.Visible = true;
                        insertG18ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G6:
                        insertG6ToolStripMenuItem.Visible = true;
                        insertG6ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.G11:
                        insertG11ToolStripMenuItem.Visible = true;
                        insertG11ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.AOI:
                        // The AOI insert requires at least one valve. OUT, IN and the axis-based
                        // types below likewise depend on outputs, inputs or extra axes being
                        // configured.
                        insertAOIToolStripMenuItem.Visible = Dis.Valve.Count > 0;
                        insertAOIToolStripButton.Visible = Dis.Valve.Count > 0;
                        break;
                    case DJ_Type.OUT:
                        insertOUTToolStripMenuItem.Visible = Dis.YOut.Count > 0;
                        break;
                    case DJ_Type.IN:
                        insertINToolStripMenuItem.Visible = Dis.XIn.Count > 0;
                        break;
                    case DJ_Type.CustomATY:
                        insertCustomATYToolStripMenuItem.Visible = Dis.AxisExt.Count > 0;
                        break;
                    case DJ_Type.CustomTb:
                        insertCustomTbToolStripMenuItem.Visible = true;
                        insertCustomTbToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomDo:
                        insertCustomDoToolStripMenuItem.Visible = true;
                        insertCustomDoToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomDelay:
                        insertCustomDelayToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.CustomAxisP:
                        insertCustomAxisPToolStripMenuItem.Visible = Dis.AxisExt.Count > 0;
                        break;
                    case DJ_Type.CustomC:
                        // CameraNum is tested with >= 0, so camera number 0 still counts as
                        // present.
                        insertCustomCToolStripMenuItem.Visible = Dis.CameraNum >= 0;
                        insertCustomCToolStripButton.Visible = Dis.CameraNum >= 0;
                        break;
                    case DJ_Type.CustomR:
                        // CustomR needs PDO outputs, a camera and a table mode that comes before
                        // X平板二维轴 in the TableMode order.
                        insertCustomRToolStripMenuItem.Visible = Dis.YPdo.Count > 0 && Dis.CameraNum >= 0 && Dis.Mode < TableMode.X平板二维轴;
                        break;
                    case DJ_Type.CustomG:
                        insertCustomGToolStripMenuItem.Visible = true;
                        insertCustomGToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomIU:
                        insertCustomIUToolStripMenuItem.Visible = Dis.AOI.Count > 0;
                        break;
                    case DJ_Type.CustomValueEx:
                        insertCustomValueExToolStripMenuItem.Visible = true;
                        insertCustomValueExToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomCmdEx:
                        insertCustomCmdExToolStripMenuItem.Visible = Dis.Action.Count > 0;
                        break;
                    case DJ_Type.CustomWayMp:
                        insertCustomWayMpToolStripMenuItem.Visible = true;
                        insertCustomWayMpToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomCs:
                        insertCustomCsToolStripMenuItem.Visible = true;
                        insertCustomCsToolStripButton.Visible = true;
                        break;
                    case DJ_Type.CustomOb:
                        insertCustomObToolStripMenuItem.Visible = true;
                        insertCustomObToolStripButton.Visible = true;
                        break;
                    case DJ_Type.TravelCompensation:
                        insertTravelCompensationToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.GeometricCalibration:
                        insertGeometricCalibrationToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.DynamicZCompensation:
                        insertDynamicZCompensationToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.CoolAcoustic:
                        insertCoolAcousticToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.StaticZCompensation:
                        insertStaticZCompensationToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.ExternalTable:
                        insertExternalTableToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.VisionCompensation:
                        insertVisionCompensationToolStripMenuItem.Visible = true;
                        break;
                    case DJ_Type.AbsoluteG5:
                        insertAbsoluteG5ToolStripMenuItem.Visible = true;
                        insertAbsoluteG5ToolStripButton.Visible = true;
                        break;
                    case DJ_Type.MultiDispensingTask:
                        insertMultiDispensingTaskToolStripMenuItem.Visible = true;
                        insertMultiDispensingTaskToolStripButton.Visible = true;
                        break;
                    case DJ_Type.Stable:
                        insertStableToolStripMenuItem.Visible = true;
                        insertStableToolStripButton.Visible = true;
                        break;
                    case DJ_Type.Shine:
                        insertShineToolStripMenuItem.Visible = true;
                        insertShineToolStripButton.Visible = true;
                        break;
                    // Unlisted types are skipped, with no command changed.
                    default:
                        continue;
                }
            }
        }
        /// <summary>
        /// Initialises the control when it is shown. The theme is applied before the design-mode
        /// return, so the designer also shows themed colours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisEdit_Load(object sender, EventArgs e)
        {
            BaseTheme_ThemeChage(Control.Main.BaseTheme.CurrTheme);
            if (Base.IsDesignMode)
            {
                return;
            }
            // The tree and Dis hold references to each other, so the tree can reach the dispensing
            // data and Dis can reach the tree.
            treeView1.dispensing = Dis;
            Dis.TreeView = treeView1;
            LogName = "操作[" + Dis.GroupIndex.ToString();
            View3D.Viewport3D.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(40, 40, 40));
            ParameterForm.DisEdit = this;
            Base.SetProgramNum(this, Dis.ProgramNum, Dis.UnitNum);
            ShowEditTypes();
            // The table mode decides which axes the 3D view may rotate about and whether
            // TransformPoint works with AC axes only. Unlisted modes turn rotation off entirely.
            switch (Dis.Mode)
            {
                //移动轴
                case TableMode.X平板二维轴:
                    TransformPoint.IsOnlyAC = false;
                    View3D.EnableRotationX = false;
                    View3D.EnableRotationY = false;
                    View3D.EnableRotationZ = true;
                    View3D.CanRotate = true;
                    break;
                //AC转台轴
                case TableMode.X平板AC转台轴:
                    TransformPoint.IsOnlyAC = true;
                    View3D.EnableRotationX = true;
                    View3D.EnableRotationY = false;
                    View3D.EnableRotationZ = true;
                    View3D.CanRotate = true;
                    break;
                //BC摆头轴
                case TableMode.X平板BC摆头轴:
                    TransformPoint.IsOnlyAC = false;
                    View3D.EnableRotationX = true;
                    View3D.EnableRotationY = true;
                    View3D.EnableRotationZ = true;
                    View3D.CanRotate = true;
                    break;
                default:
                    View3D.CanRotate = false;
                    break;
            }
            // programLoaded stays false while the controls below are filled. It becomes true only
            // after the parameters and the 3D view have been populated.
            programLoaded = false;
            // Paste and replace stay disabled until a copy or cut fills the clipboard. Undo and
            // redo also start disabled.
            replaceToolStripMenuItem.Enabled = false;
            pasteToolStripMenuItem.Enabled = false;
            replaceToolStripButton.Enabled = false;
            pasteToolStripButton.Enabled = false;
            undoToolStripButton.Enabled = false;
            redoToolStripButton.Enabled = false;
            // The copy-to controls are shown only when there are target recipes. The first target
            // is preselected.
            if (CopyStr.Count > 0)
            {
                copyToToolStripButton.Visible = true;
                copyToComboBox.Visible = true;
                copyToComboBox.Items.Clear();
                for (int i = 0; i < CopyStr.Count; i++)
                {
                    copyToComboBox.Items.Add("副本" + CopyStr[i].ToString() + "配方");
                }
                copyToComboBox.SelectedIndex = 0;
            }
            else
            {
                copyToToolStripButton.Visible = false;
                copyToComboBox.Visible = false;
            }

            // Selecting index 0 needs Dis.MoveOffset to have at least one entry. Entry i takes its
            // text from MoveOffsetMessages.String[i].
            moveOffsetComboBox.Items.Clear();
            for (int i = 0; i < Dis.MoveOffset.Count; i++)
            {
                moveOffsetComboBox.Items.Add(Dis.MoveOffsetMessages.String[i]);
            }
            moveOffsetComboBox.SelectedIndex = 0;
            cmb_DisNum.Items.Clear();
            // One entry is created per sub-number, and EditNum picks the current one. When SubNo
            // is 0, the combo is hidden instead.
            for (int i = 0; i < Dis.SubNo; i++)
            {
                cmb_DisNum.Items.Add("子序号" + i.ToString());
            }
            if (cmb_DisNum.Items.Count > 0)
            {
                cmb_DisNum.SelectedIndex = (int)Dis.EditNum;
            }
            else
            {
                cmb_DisNum.Visible = false;
            }
            // Parameters are read into the form before the objects and the view model are drawn.
            DisParameter.ParameterType.Read(this);
            ShowObjectEx();
            // The viewport overlays are cleared before the first draw, so the model is drawn
            // without any overlays left from earlier.
            View3D.Overlays.Default.Clear();
            UpdataViewModel(View3D);
            programLoaded = true;
            // Events are subscribed only after the load is complete, so none of their handlers run
            // against half-initialised controls. The refresh timer is started last.
            Dis.DisStart += DispensingManageDLL_OperationClear;
            Dis.DisComplete += DispensingManageDLL_OperationAlarmInfo;
            Dis.RunStart += Dis_RunStart;
            Dis.RunStop += Dis_RunStop;
            Dis.MarkChange += Dis_MarkChange;
            Control.Main.Language.FormLanguageChange += Language_FormLanguageChange;
            View3D.RoiChanged += View3D_RoiChanged;
            View3D.SelectChanged += viewPortMain_HandMouseSelectedEvent;
            refreshTimer.Start();
        }

        /// <summary>
        /// Rebuilds the move-offset combo when the UI language changes, keeping the same selected
        /// index. The entries are re-read from MoveOffsetMessages, so they show the text for the
        /// new language.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Language_FormLanguageChange(string oldLanguage, string newLanguage)
        {
            // The index is saved first because Items.Clear resets the selection.
            int selectedIndex = moveOffsetComboBox.SelectedIndex;
            moveOffsetComboBox.Items.Clear();
            for (int i = 0; i < Dis.MoveOffset.Count; i++)
            {
                moveOffsetComboBox.Items.Add(Dis.MoveOffsetMessages.String[i]);
            }
            moveOffsetComboBox.SelectedIndex = selectedIndex;
        }
    }
}
