/*
 * Handles the edit commands, timers and selection events of a user control that edits a dispensing
 * program shown as a tree (treeView1) next to a 3D viewport (View3D). Each tree edit (delete,
 * clear, move up or down) pushes a snapshot through ADD_UndoList before it changes the nodes. Init
 * links the tree and Dis to each other and shows the toolbar items listed in EditStr. It fills the
 * combo boxes, then sets the shared refreshEnabled flag, subscribes to viewport events and starts
 * Timer1. Timer1_Tick recomputes which items are enabled or visible. Selection and drop events
 * restart Timer2, and when it fires Dj_timer_Tick calls RefreshViewport, which redraws the view,
 * updates for the first selected node and calls Write_db.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using BrightIdeasSoftware;
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Overlay;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Asks for OK or Cancel before deleting. The selection count is tested only after the
        /// dialog, so the prompt still appears when nothing is selected. Only children of the root
        /// (Nodes[0]) are removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DeleteSelected()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("Check the deleted content", "选中的内容是否进行删除", "Check the deleted content", "选中的内容是否进行删除", "選択されたコンテンツを削除しますか？", "Verifica se o conteúdo que apagaste"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && this.treeView1.SelectedNodes.Count > 0)
            {
                // One snapshot is taken before the loop, so a single undo brings back every node
                // removed in this call.
                this.ADD_UndoList(this.treeView1);
                foreach (TreeListNode item2 in this.treeView1.SelectedNodes)
                {
                    // The log line reads item2.Index before the next line removes the node,
                    // because the index is not meaningful once the node has left the collection.
                    Base.AddLog($"{Base.LoginName}在点胶{LogName}中，删除了第{item2.Index}条内容，内容：{this.treeView1.Nodes[0].Name}，{item2.Name}");
                    this.treeView1.Nodes[0].Nodes.Remove(item2);
                }
            }
        }


        /// <summary>
        /// Clears every child of the root after an OK answer, and only when the root has at least
        /// one child. The root node itself stays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DeleteAll()
        {
            if (Language.MessageBox.Show(FindForm(), new Language.Message("Confirm to delete all contents?", "确定要删除全部内容吗？", "Confirm to delete all contents?", "确定要删除全部内容吗？", "すべてのコンテンツを削除しますか？", "Certifique-se de que quer eliminar todos os conteúdos"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && this.treeView1.Nodes[0].Nodes.Count > 0)
            {
                this.ADD_UndoList(this.treeView1);
                this.treeView1.Nodes[0].Nodes.Clear();
                // The log is written after clearing and can still use Nodes[0].Name, because only
                // the children were removed.
                Base.AddLog(Base.LoginName + "在点胶" + LogName + "中，清空了" + this.treeView1.Nodes[0].Name);
            }
        }


        /// <summary>
        /// Moves the single selected node one place earlier among its siblings. SelectionPosition
        /// &gt; 0 keeps the first item from moving up, and exactly one node must be in
        /// SelectedMoveNodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void MoveUp()
        {
            if (SelectionPosition > 0 && this.treeView1.Nodes[0].Nodes.Count != 0 && this.treeView1.SelectedMoveNodes.Count == 1)
            {
                // The snapshot is pushed before the prevNode and Parent checks, so it is recorded
                // even when those checks then skip the move.
                this.ADD_UndoList(this.treeView1);
                TreeListNode treeListNode = this.treeView1.SelectedMoveNodes[0];
                TreeListNode prevNode = treeListNode.PrevNode;
                if (prevNode != null && treeListNode.Parent != null)
                {
                    // Example: the node is at 3 and prevNode at 2. Removing the node leaves
                    // prevNode at 2, and inserting at 2 puts the node at 2 and pushes prevNode to
                    // 3.
                    int index = prevNode.Index;
                    TreeNodeCollection siblings = treeListNode.Parent.Nodes;
                    siblings.Remove(treeListNode);
                    siblings.Insert(index, treeListNode);
                }
            }
        }


        /// <summary>
        /// Moves the single selected node one place later. With 6 root children, SelectionPosition
        /// must be 0 to 4, so the last item (5) cannot move down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void MoveDown()
        {
            if (SelectionPosition >= 0 && this.treeView1.Nodes[0].Nodes.Count != 0 && this.treeView1.SelectedMoveNodes.Count == 1 && SelectionPosition < this.treeView1.Nodes[0].Nodes.Count - 1)
            {
                this.ADD_UndoList(this.treeView1);
                TreeListNode treeListNode = this.treeView1.SelectedMoveNodes[0];
                TreeListNode nextNode = treeListNode.NextNode;
                if (nextNode != null && treeListNode.Parent != null)
                {
                    // The index is read before removal. Example: the node is at 3 and nextNode at
                    // 4. Removing the node shifts nextNode to 3, and inserting at 4 then places
                    // the node just after it.
                    int index = nextNode.Index;
                    TreeNodeCollection siblings = treeListNode.Parent.Nodes;
                    siblings.Remove(treeListNode);
                    siblings.Insert(index, treeListNode);
                }
            }
        }


        /// <summary>
        /// Nothing in these handlers sets refreshEnabled back to true. Init is where it becomes
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void SuspendRefresh(object sender, EventArgs e)
        {
            // Clearing refreshEnabled makes the selection and drop handlers stop restarting
            // Timer2, and Dj_timer_Tick then skips RefreshViewport.
            this.refreshEnabled = false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private void notifyFiles_BalloonTipClicked(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Makes toolbar and menu items visible for each DJ_Type listed in EditStr. It only sets
        /// Visible to true and never hides anything, so duplicate entries change nothing and values
        /// with no case are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OpenCoordinateTable()
        {
            for (int i = 0; i < EditStr.Count; i++)
            {
                switch (EditStr[i])
                {
                    case DispensingKuka.DJ_Type.初始化:
                        this.toolStripInit.Visible = true;
                        this.toolStripMouse.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.移动选择:
                        this.移动选择ToolStripMenuItem.Visible = true;
                        this.toolStripMove.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.移动:
                        this.toolStripMoveItem.Visible = true;
                        this.toolStripAction.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.起始点:
                        this.toolStripRegionStart.Visible = true;
                        this.toolStripStart.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.结束点:
                        this.toolStripRegionEnd.Visible = true;
                        this.toolStripEnd.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.直线:
                        this.toolStripLine.Visible = true;
                        this.toolStripLineButton.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.多段线:
                        this.ArcPathToolStripMenuItem.Visible = true;
                        this.toolStripArcPathButton.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.点涂:
                        this.toolStripDotItem.Visible = true;
                        this.toolStripDot.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.延时:
                        this.toolStripDelay.Visible = true;
                        this.toolStripDelayButton.Visible = true;
                        break;
                    // The 驱动 entry shows its two items only when Dis has at least one valve. With
                    // zero valves both are hidden even though the type is listed.
                    case DispensingKuka.DJ_Type.驱动:
                        this.工艺包ToolStripMenuItem.Visible = this.Dis.Valve.Count > 0;
                        this.toolStripIdle.Visible = this.Dis.Valve.Count > 0;
                        break;
                    case DispensingKuka.DJ_Type.三点圆弧:
                        this.arc.Visible = true;
                        this.toolStripArcButton.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.曲线:
                        this.toolStripCurve.Visible = true;
                        this.toolStripCurveButton.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.阵列:
                        this.toolStripOrbitTrackStart.Visible = true;
                        this.toolStripTrackStart.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.阵列跟随:
                        this.toolStripOrbitTrackFollow.Visible = true;
                        this.toolStripTrackFollow.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.阵列结束:
                        this.toolStripOrbitTrackEnd.Visible = true;
                        this.toolStripTrackEnd.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.点涂参数:
                        this.点涂参数ToolStripMenuItem.Visible = true;
                        this.toolStripDotParam.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.回拉参数:
                        this.toolStripPointParamItem.Visible = true;
                        this.toolStripPointParam.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.线段速度:
                        this.线段速度ToolStripMenuItem.Visible = true;
                        this.toolStripLineSpeed.Visible = true;
                        break;
                    case DispensingKuka.DJ_Type.标签:
                        this.标志ToolStripMenuItem.Visible = true;
                        this.toolStripMark.Visible = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Applies the current theme when the control loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DisEdit_Load(object sender, EventArgs e)
        {
            DisEditKuka_ThemeChage(BaseTheme.CurrTheme);
        }


        /// <summary>
        /// Must run after Dis is assigned, because every step reads Dis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void Init()
        {
            // The tree and the dispensing object hold references to each other, so either side can
            // reach the other.
            this.treeView1.dispensing = this.Dis;
            this.Dis.TreeView = this.treeView1;
            // LogName is the text that DeleteSelected and DeleteAll put into their log lines.
            LogName = "进入编辑界面" + this.Dis.GroupIndex;
            Base.SetProgramNum(this, this.Dis.ProgramNum, this.Dis.UnitNum);
            OpenCoordinateTable();
            PLC.Viewport.Main.TransformPoint.IsOnlyAC = false;
            this.View3D.CanRotate = true;
            // refreshEnabled stays false while the combo boxes are filled, so the selection
            // handlers do not schedule a Timer2 redraw during setup. It is set to true near the
            // end of this method.
            this.refreshEnabled = false;
            // These paste, undo and redo items start disabled. Timer1_Tick recomputes their state
            // on its first tick.
            this.toolStripForcePasteItem.Enabled = false;
            this.toolStripStick.Enabled = false;
            this.toolStripStickItem.Enabled = false;
            this.toolStripCopyPasteItem.Enabled = false;
            this.toolStripUndoItem.Enabled = false;
            this.toolStripRedoItem.Enabled = false;
            // Each CopyStr entry becomes one combo item, and the first is preselected. With no
            // entries, the save button and the combo are hidden.
            if (this.CopyStr.Count > 0)
            {
                this.toolStripScriptListSave.Visible = true;
                this.scriptsComboBox1.Visible = true;
                this.scriptsComboBox1.Items.Clear();
                for (int i = 0; i < this.CopyStr.Count; i++)
                {
                    this.scriptsComboBox1.Items.Add($"第{this.CopyStr[i]}条指令");
                }
                this.scriptsComboBox1.SelectedIndex = 0;
            }
            else
            {
                this.toolStripScriptListSave.Visible = false;
                this.scriptsComboBox1.Visible = false;
            }
            this.SubNoComboBox.Items.Clear();
            // Example: with SubNo = 3 the combo gets three items, indices 0 to 2. EditNum is then
            // used directly as SelectedIndex, so it has to be below SubNo or ComboBox throws
            // ArgumentOutOfRangeException.
            for (int j = 0; j < this.Dis.SubNo; j++)
            {
                this.SubNoComboBox.Items.Add("第" + j);
            }
            if (this.SubNoComboBox.Items.Count > 0)
            {
                this.SubNoComboBox.SelectedIndex = (int)this.Dis.EditNum;
            }
            else
            {
                this.SubNoComboBox.Visible = false;
            }
            this.refreshEnabled = true;
            // Each call to Init adds another subscription to these three events.
            Language.FormLanguageChange += OnFormLanguageChange;
            // The element is cast with as, so a viewport element that is not a PointContour3D
            // reaches OnPointValueChanged as null.
            this.View3D.RoiChanged += (s, element) => OnPointValueChanged(s, element as PointContour3D);
            this.View3D.SelectChanged += OnElementClicked;
            this.Timer1.Start();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnFormLanguageChange(string newLanguage, string Method)
        {
        }


        /// <summary>
        /// Recomputes toolbar and menu states from the user level, the manual-mode flag, Dis.Busy,
        /// the clipboard and the tree selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Users qualify when their level, taken as an int, is at least UserDJ.
            bool user_bool = (int)IxroNix.Data.PLC.User >= (int)this.UserDJ;
            bool flag = IxroNix.Data.PLC.Manual[this.Dis.ProgramNum];
            // The timer stops itself first and restarts only at the end while PLC.Runing is set.
            // Otherwise this tick runs a single time.
            this.Timer1.Stop();
            ((System.Windows.Forms.Control)this.myToolStrip2).Enabled = user_bool;
            ((System.Windows.Forms.Control)this.myToolStrip3).Enabled = user_bool;
            this.myToolStrip4.Enabled = user_bool;
            this.deO1V3fNmT.Enabled = user_bool;
            this.toolStripToOutputFile.Enabled = flag & user_bool && !this.Dis.Robot.S_PathOK;
            this.toolStripUndo.Visible = user_bool & flag && !this.Dis.Busy;
            // Available returns the item's own visible setting even when its parent is not on
            // screen. Reading Visible would give false in that case.
            this.toolStripUndoItem.Visible = this.toolStripUndo.Available;
            this.toolStripRedo.Visible = user_bool & flag && !this.Dis.Busy;
            this.toolStripRedoItem.Visible = this.toolStripRedo.Available;
            ((System.Windows.Forms.Control)this.iconContentContextMenu).Enabled = user_bool;
            this.toolStripScriptListSave.Enabled = user_bool & flag && !this.Dis.Busy && this.CopyStr.Count > 0;
            this.scriptsComboBox1.Enabled = this.toolStripScriptListSave.Enabled;
            // Several buttons have the same single-selection condition, and the later ones repeat
            // it on top of toolStripStick.Enabled.
            this.toolStripStick.Enabled = user_bool & flag && !this.Dis.Busy && this.clipboardNodes.Count > 0 && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripForcePasteItem.Enabled = this.toolStripStick.Enabled && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripCopyPasteItem.Enabled = this.toolStripStick.Enabled && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripStickItem.Enabled = this.toolStripStick.Enabled && this.treeView1.SelectedNodes.Count == 1;
            this.BdVemqjyDN.Enabled = user_bool;
            this.SubNoComboBox.Enabled = user_bool;
            this.aNCeCrSgtt.Enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy;
            this.toolStripSaveFileItem.Enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy;
            this.wAvegyiydt.Enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy;
            this.toolStripAdd.Enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy && this.treeView1.SelectedNodes.Count == 1;
            // This one needs no user level, only a root that has children, the manual flag and a
            // Dis that is not busy.
            this.CqMeG4ddaZ.Enabled = (this.treeView1.Nodes.Count > 0 && this.treeView1.Nodes[0].Nodes.Count > 0) & flag && !this.Dis.Busy;
            // enabled is the shared condition for commands that act on the selection. Each command
            // below adds its own extra test.
            bool enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy && this.treeView1.SelectedNodes.Count > 0;
            this.f8m1XVcTTJ.Enabled = enabled;
            this.CKE1hQSNpb.Enabled = enabled;
            this.toolStripDel.Enabled = enabled;
            // Up and Down also need exactly one selected node, to match the single-node rule in
            // MoveUp and MoveDown.
            this.toolStripUp.Enabled = enabled && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripDown.Enabled = enabled && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripCopy.Enabled = enabled;
            this.toolStripCutItem.Enabled = enabled;
            // This line sets toolStripAdd again, so the value set above is replaced by this one.
            this.toolStripAdd.Enabled = enabled && this.treeView1.SelectedNodes.Count == 1;
            this.toolStripEnableItem.Enabled = enabled;
            this.toolStripDisableItem.Enabled = enabled;
            this.toolStripMoveFirstItem.Enabled = enabled;
            this.toolStripMoveLastItem.Enabled = enabled;
            this.Af8ehL0LSt.Enabled = enabled;
            ((System.Windows.Forms.Control)this.toolStrip5).Enabled = this.SubNoComboBox.Enabled & flag && !this.Dis.Busy && ((ObjectListView)this.treeView1).SelectedObjects.Count == 1;
            // toolStripAddPointItem applies to a Dots node at level 2. toolStripDeletePointItem applies to a level-3 child
            // of a Dots node, and only when that parent has more than one child.
            this.toolStripAddPointItem.Visible = ((ObjectListView)this.treeView1).SelectedObjects.Count == 1 && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).Level == 2 && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).OperType == MyTreeListView.OperationType.Dots;
            this.toolStripDeletePointItem.Visible = ((ObjectListView)this.treeView1).SelectedObjects.Count == 1 && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).Level == 3 && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).Parent.OperType == MyTreeListView.OperationType.Dots && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).Parent.Nodes.Count > 1;
            // The separator shows when either point item shows.
            this.toolStripSeparatorPoint.Visible = this.toolStripAddPointItem.Available || this.toolStripDeletePointItem.Available;
            this.toolStripTeachPositionItem.Visible = ((ObjectListView)this.treeView1).SelectedObjects.Count == 1 && ((TreeListNode)((ObjectListView)this.treeView1).SelectedObjects[0]).OperType == MyTreeListView.OperationType.CanImport;
            // Teaching a position also needs the PLC flag 回零完成 to be set for this program number.
            this.toolStripTeachPositionItem.Enabled = this.toolStripTeachPositionItem.Available & flag && !this.Dis.Busy && IxroNix.Data.PLC.回零完成[this.Dis.ProgramNum];
            this.toolStripSeparatorTeach.Visible = this.toolStripTeachPositionItem.Available;
            if (IxroNix.Data.PLC.Runing)
            {
                this.Timer1.Start();
            }
        }


        /// <summary>
        /// Timer2 is stopped on each tick, so it fires once per restart and acts as a debounce.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Dj_timer_Tick(object sender, EventArgs e)
        {
            this.Timer2.Stop();
            if (this.refreshEnabled)
            {
                RefreshViewport();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private void SelectionChanged(object sender, TreeListNode e)
        {
            // A selection change only restarts Timer2, so quick changes in a row lead to a
            // single refresh when the timer fires.
            if (this.refreshEnabled)
            {
                this.Timer2.Stop();
                this.Timer2.Start();
            }
        }


        /// <summary>
        /// The dropped node's overlays are removed before the refresh is scheduled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void treeView1_ModelCanDropEvent(object sender, TreeListNode e)
        {
            if (e != null)
            {
                RemoveOverlay(e);
            }
            if (this.refreshEnabled)
            {
                this.Timer2.Stop();
                this.Timer2.Start();
            }
        }


        /// <summary>
        /// Walks down from a level-0 node into its children. It removes only the overlays of
        /// level-1 nodes that have a Tag. Nodes at level 2 or deeper are left alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void RemoveOverlay(TreeListNode e)
        {
            if (e != null && e.Level < 1)
            {
                foreach (TreeListNode node in e.Nodes)
                {
                    RemoveOverlay(node);
                }
                return;
            }
            if (e == null || e.Level != 1 || e.Tag == null)
            {
                return;
            }
            // The Tag is tried as four contour types in turn, and only the first match is handled.
            // Each element is removed from Overlays.Default only if it is there, and a Tag of any
            // other type is ignored.
            LineContour3D lineContour3D = e.Tag as LineContour3D;
            if ((object)lineContour3D != null)
            {
                if (((GroupElement3D)this.View3D.Overlays.Default).Children.Contains(lineContour3D))
                {
                    ((GroupElement3D)this.View3D.Overlays.Default).Children.Remove(lineContour3D);
                }
                return;
            }
            PolylineContour3D polylineContour3D = e.Tag as PolylineContour3D;
            if ((object)polylineContour3D != null)
            {
                if (((GroupElement3D)this.View3D.Overlays.Default).Children.Contains(polylineContour3D))
                {
                    ((GroupElement3D)this.View3D.Overlays.Default).Children.Remove(polylineContour3D);
                }
                return;
            }
            PointContour3D pointContour3D = e.Tag as PointContour3D;
            if ((object)pointContour3D != null)
            {
                if (((GroupElement3D)this.View3D.Overlays.Default).Children.Contains(pointContour3D))
                {
                    ((GroupElement3D)this.View3D.Overlays.Default).Children.Remove(pointContour3D);
                }
                return;
            }
            CurveContour3D curveContour3D = e.Tag as CurveContour3D;
            if ((object)curveContour3D != null && ((GroupElement3D)this.View3D.Overlays.Default).Children.Contains(curveContour3D))
            {
                ((GroupElement3D)this.View3D.Overlays.Default).Children.Remove(curveContour3D);
            }
        }


        /// <summary>
        /// Replaces the whole ObjectListView selection with just e, then schedules the debounced
        /// refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void treeView1_SelectedIndexChanged(object sender, TreeListNode e)
        {
            (this.treeView1 as ObjectListView).SelectObjects(new TreeListNode[1] { e });
            if (this.refreshEnabled)
            {
                this.Timer2.Stop();
                this.Timer2.Start();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]

        private void RefreshViewport()
        {
            // Stopping Timer2 here too cancels a redraw that is still waiting when this method is
            // called directly.
            this.Timer2.Stop();
            UpdateViewport(this.View3D);
            // With an empty root or no selection, Update gets null.
            if (this.treeView1.Nodes[0].Nodes.Count > 0 && this.treeView1.SelectedNodes.Count > 0)
            {
                Update(this.treeView1.SelectedNodes[0]);
            }
            else
            {
                Update(null);
            }
            // Write_db runs last, after the view and the selected-node update.
            Write_db();
        }


        /// <summary>
        /// Unlike the Timer2 path, this updates at once. Position is copied from SelectionPosition
        /// even when refreshEnabled is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DisTreeListViewKuka1_SelectionChanged(object sender, List<TreeListNode> e)
        {
            Position = SelectionPosition;
            try
            {
                if (this.refreshEnabled)
                {
                    // SelectionPosition >= 0 is the test for the selection here, and
                    // SelectedNodes[0] is read without checking its count.
                    if (this.treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)
                    {
                        Update(this.treeView1.SelectedNodes[0]);
                    }
                    else
                    {
                        Update(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the update is caught and its full text is shown in a message
                // box over the form, so it does not propagate.
                MessageBox.Show(FindForm(), ex.ToString());
            }
        }
    }
}
