/*
 * Lets the user edit a tree of dispensing points and saves it, either to the database row for the
 * current ID, group and edit index or to a file. Toolbar buttons, menu items and Ctrl key
 * shortcuts change treeView1, and an edit first pushes a clone of the root onto Dis.NodeUndo
 * through AddUndo. Most edits then write the result at once through Write_db. Read_db and
 * Read_file rebuild the tree under a fresh root labelled with ID, group and index. Write_db
 * serializes that root and replaces the stored row, and can also copy it to follower groups. The
 * database reads and writes are wrapped in DispensingKuka.DbMutex.
 */
using BrightIdeasSoftware;
using PLC.Control.Main;
using PLC.Data;
using PLC.Data.Main;
using PLC.Data.SerializerTool;
using PLC.Dispensing.Main;
using PLC.DispensingEx;
using PLC.Viewport.Main;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace PLC.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Works only when exactly one node is selected and the user confirms. The undo snapshot is
        /// taken before removal so undo can bring the node back, and the change is saved right
        /// away.
        /// </summary>
        void 删除toolStripButton_Click(object obj, EventArgs e)
        {
            if (treeView1.SelectedObjects.Count == 1)
            {
                if (Language.MessageBox_Show(FindForm(), new Language.Message(Language.enMsgIndex.Item544, "Alvonor_241231_008_0240", "Are you sure you want to delete this point?", "确认要删除此点位吗？"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK) return;
                TreeListNode node = treeView1.SelectedObjects[0] as TreeListNode;
                AddUndo(treeView1);
                // Removing the node from its parent's collection also drops its whole subtree.
                node.Parent.Nodes.Remove(node);
                Write_db();
            }
        }

        /// <summary>
        /// Appends a new position dot as the last child of the single selected node, after
        /// confirmation. The tree is snapshotted for undo first and saved afterwards.
        /// </summary>
        private void 增加ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedObjects.Count == 1)
            {
                if (Language.MessageBox_Show(FindForm(), new Language.Message(Language.enMsgIndex.Item545, "Alvonor_241231_008_0241", "Are you sure you want to add a point here?", "确认要在此处添加点位吗？"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK) return;
                TreeListNode node = treeView1.SelectedObjects[0] as TreeListNode;
                AddUndo(treeView1);
                Data.Main.BaseStructure.XYZABCPosition Postion;
                // With iQd7HHLoQJ checked, the robot's current R_Point is used. Otherwise the
                // position comes from Convert(SelectionPosition), where SelectionPosition is the
                // selected node's index or -1.
                if (this.iQd7HHLoQJ.Checked) Postion = this.Dis.Robot.R_Point;
                else Postion = Convert(this.SelectionPosition);
                // The new dot's number is the current child count. A node with 3 children gets dot
                // 3, placed after dots 0 to 2.
                node.Nodes.Add(this.Dis.NewPositionDot(node.Nodes.Count, Postion));
                Write_db();
            }
        }

        /// <summary>
        /// Returns silently when the robot is not connected. Otherwise it shows the ready-position
        /// warning, and nothing else happens in this method after the dialog closes.
        /// </summary>
        private void execeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Dis.Robot.R_IsConnect) return;
            Language.MessageBox_Show(FindForm(), new Language.Message(Language.enMsgIndex.Item547, "Alvonor_241231_008_0243", "Please do not run without robot reaching the ready position, as it may cause a collision!", "未进入等待位然后执行，可能会引起碰撞"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shortcuts are ignored when no ID is loaded, when the user level is below UserDJ, or when
        /// manual mode is off for this program number. Each Ctrl shortcut runs only if its matching
        /// toolbar item is enabled, so keys follow the same rules as the buttons.
        /// </summary>
        private void treeView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0) return;
            if (!(PLC.Data.PLC.User >= UserDJ && PLC.Data.PLC.Manual[this.Dis.ProgramNum])) return;
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (Yx78M1ixor.Enabled) MoveUpNode();
                        break;
                    case Keys.Down:
                        if (f938m6eCxu.Enabled) MoveDownNode();
                        break;
                    case Keys.I:
                        ((ToolStripDropDown)Y0C8AjbKiu).Show();
                        euO88IEDeZ.ShowDropDown();
                        break;
                    case Keys.X:
                        if (nCt8uFBykZ.Enabled) CutNode();
                        break;
                    case Keys.C:
                        if (meV8n0WYQM.Enabled) CopyNode();
                        break;
                    case Keys.V:
                        if (Dam8WecUFf.Enabled) PasteNode();
                        break;
                    case Keys.Z:
                        if (axQ8gLSNrV.Enabled) KeyZAction();
                        break;
                    case Keys.U:
                        // Ctrl+U is undo and Ctrl+R is redo. Both act on treeView1's undo and redo
                        // lists.
                        if (fwb8w7u17q.Enabled) BackButton_Click(treeView1);
                        break;
                    case Keys.R:
                        if (oG38aJ8r3l.Enabled) ForwardButton_Click(treeView1);
                        break;
                }
            }
            else if (e.KeyCode == Keys.Delete && v2d8oySNrl.Enabled)
            {
                DeleteNode();
            }
        }

        /// <summary>
        /// Gives the index of the first selected node within its parent, or -1 when nothing is
        /// selected.
        /// </summary>
        public int SelectionPosition
        {
            get
            {
                if (treeView1.SelectedNodes.Count == 0) return -1;
                else return treeView1.SelectedNodes[0].Index;

            }
        }
        /// <summary>
        /// Maps a single selected node to a number based on its tree level and its parent's name.
        /// The result is -1 when no single node is selected or no case matches.
        /// </summary>
        public int SelectNum
        {
            get
            {
                if (treeView1.SelectedObjects.Count == 1)
                {
                    TreeListNode node = treeView1.SelectedObjects[0] as TreeListNode;
                    if (node != null)
                    {
                        // A level-3 dot under DotNode yields its own index. A level-3 node under
                        // Transition always yields 1.
                        if (node.Level == 3 && node.Parent.Name == "DotNode") return node.Index;
                        if (node.Level == 3 && node.Parent.Name == "Transition") return 1;
                        if (node.Level == 2)
                        {
                            switch (node.Parent.Name)
                            {
                                case "OtherNode":
                                    if (node.Name == "Wait" || node.Name == "Reset") return node.Index;
                                    break;
                                case "DropNode":
                                    if (node.Name == "Transition") return 1;
                                    break;
                                case "ValveNode":
                                    if (node.Name == "GTCPrepareNode") return 1;
                                    break;
                                case "ParamNode":
                                    // Any child of ParamNode yields its index minus 8. Index 10
                                    // gives 2, and index 3 gives -5.
                                    return (node.Index - 8);
                            }
                        }
                        if (node.Level == 1)
                        {
                            switch (node.Name)
                            {
                                // Level-1 DropNode and ValveNode groups both yield 0.
                                case "DropNode": return 0;
                                case "ValveNode": return 0;
                            }
                        }
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 读取数据库
        /// </summary>
        public void Read_db()
        {
            // The mutex is taken before the CurrentID check. The finally block releases it even on
            // that early return, so every wait is matched by a release.
            try
            {
                DispensingKuka.DbMutex.WaitOne();
                if (PLC.Data.PLC.CurrentID == 0) return;
                // Rows are keyed by current ID, group index and edit number, and only the first
                // match is loaded.
                List<Dis_row> row = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                // CjcAiXYmvj is cleared while the tree is rebuilt and set back to true once all
                // nodes are added.
                CjcAiXYmvj = false;
                treeView1.Nodes.Clear();
                // Each load throws away the old tree and creates a new root. The root's name is
                // the ID string and its text shows ID, group and index.
                treeView1.Nodes.Add(new TreeListNode(PLC.Data.PLC.CurrentID.ToString(), "ID：" + PLC.Data.PLC.CurrentID.ToString() + " Group：" + Dis.GroupIndex.ToString() + " Index：" + Dis.EditNum.ToString(), MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (row.Count > 0)
                {
                    // The stored root is not added itself. Its children are rebuilt through
                    // GetObject and GetNode and placed under the new root.
                    SaveNode node = BinarySerializer.Deserialize<SaveNode>(row[0].Command);
                    if (node != null)
                        foreach (SaveNode s in node.Nodes)
                        {
                            TreeListNode t = new TreeListNode();
                            t.FormSaveNode(s);
                            treeView1.Nodes[0].Nodes.Add(DispensingKuka.GetNode(DispensingKuka.GetObject(t, Dis), Dis));
                            // Copies the saved enabled flag onto the node just added, which is the
                            // last child.
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = t.Enabled;
                        }
                }
                CjcAiXYmvj = true;
                // Stopping and starting rcf8KI26k7 restarts the timer from zero after each load.
                rcf8KI26k7.Stop();
                rcf8KI26k7.Start();
                // Loading clears both history lists, so undo never goes back past a reload. The
                // four enable flags below then all become false.
                Dis.NodeRedo.Clear();
                Dis.NodeUndo.Clear();
                treeView1.Expand(treeView1.Nodes[0]);
                this.fwb8w7u17q.Enabled = Dis.NodeUndo.Count > 0;
                this.oG38aJ8r3l.Enabled = Dis.NodeRedo.Count > 0;
                this.vgF8GXVqFx.Enabled = this.fwb8w7u17q.Enabled;
                this.c2v8y1ftLr.Enabled = this.oG38aJ8r3l.Enabled;
            }
            catch (Exception e)
            {
                // Any failure, including a deserialization error, is shown as the full exception
                // text.
                MessageBox.Show(FindForm(), e.ToString());
            }
            finally
            {
                // The view refresh runs after the mutex is released and also runs when loading
                // failed.
                DispensingKuka.DbMutex.ReleaseMutex();
                DisUpdateView(View3D);
            }
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        public void Read_file(string filepath)
        {
            // Works like Read_db, but reads bytes from a file and does not take the database
            // mutex. An empty file leaves just the new root.
            try
            {
                if (PLC.Data.PLC.CurrentID == 0) return;
                CjcAiXYmvj = false;
                // A missing or unreadable file throws here, and the catch block shows the error.
                byte[] Data = System.IO.File.ReadAllBytes(filepath);
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(new TreeListNode(PLC.Data.PLC.CurrentID.ToString(), "ID：" + PLC.Data.PLC.CurrentID.ToString() + " Group：" + Dis.GroupIndex.ToString() + " Index：" + Dis.EditNum.ToString(), MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (Data != null && Data.Length != 0)
                {
                    SaveNode node = BinarySerializer.Deserialize<SaveNode>(Data);
                    if (node != null)
                        foreach (SaveNode s in node.Nodes)
                        {
                            TreeListNode t = new TreeListNode();
                            t.FormSaveNode(s);
                            treeView1.Nodes[0].Nodes.Add(DispensingKuka.GetNode(DispensingKuka.GetObject(t, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = t.Enabled;
                        }
                }
                CjcAiXYmvj = true;
                rcf8KI26k7.Stop();
                rcf8KI26k7.Start();
                Dis.NodeRedo.Clear();
                Dis.NodeUndo.Clear();
                treeView1.Expand(treeView1.Nodes[0]);
                this.fwb8w7u17q.Enabled = Dis.NodeUndo.Count > 0;
                this.oG38aJ8r3l.Enabled = Dis.NodeRedo.Count > 0;
                this.vgF8GXVqFx.Enabled = this.fwb8w7u17q.Enabled;
                this.c2v8y1ftLr.Enabled = this.oG38aJ8r3l.Enabled;
            }
            catch (Exception e)
            {
                MessageBox.Show(FindForm(), e.ToString());
            }
            finally
            {
                DisUpdateView(View3D);
            }
        }
        /// <summary>
        /// 写入文件
        /// </summary>
        public void Write_file(string filepath)
        {
            // Writes a file only when the tree has a root. The whole root, including the root node
            // itself, is serialized, and the read methods unwrap it by walking its children.
            if (PLC.Data.PLC.CurrentID == 0) return;
            try
            {
                //保存数据
                byte[] Data = new byte[0];
                if (treeView1.Nodes.Count > 0)
                {
                    Data = BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                    System.IO.File.WriteAllBytes(filepath, Data);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(FindForm(), e.ToString());
            }
        }
        /// <summary>
        /// 写数据库
        /// </summary>
        public void Write_db()
        {
            // Returns before taking the mutex when no ID is loaded, so no release is needed in
            // that case.
            if (PLC.Data.PLC.CurrentID == 0) return;
            try
            {
                DispensingKuka.DbMutex.WaitOne();
                //保存数据
                byte[] Data = new byte[0];
                // Saving replaces the row: an existing row for this ID, group and edit number is
                // deleted before the new bytes are added.
                List<Dis_row> row = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (row.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(row[0]);
                }
                // An empty tree is still saved, as a zero-length byte array.
                if (treeView1.Nodes.Count > 0)
                {
                    Data = BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                DispensingKuka.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, Data);
                // FollowDis holds indexes into DispensingKuka.Dis. Each follower group gets its
                // own copy of the same bytes, stored under this editor's edit number.
                for (int x = 0; x < Dis.FollowDis.Count; x++)
                {
                    // A failure for one follower is shown and the loop goes on to the next. The
                    // finally block marks each follower for update either way.
                    try
                    {
                        List<Dis_row> row2 = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[x]].GroupIndex, (int)Dis.EditNum);
                        if (row2.Count > 0)
                        {
                            DispensingKuka.Dis_db.Del(row2[0]);
                        }
                        DispensingKuka.Dis_db.Add(PLC.Data.PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[x]].GroupIndex, Dis.EditNum, (byte[])Data.Clone());
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(FindForm(), e.ToString());
                    }
                    finally
                    {
                        DispensingKuka.Dis[Dis.FollowDis[x]].UpDate = true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(FindForm(), e.ToString());
            }
            finally
            {
                // Runs even after an error. The editor's own data is marked and refreshed before
                // the mutex is released.
                Dis.UpDate = true;
                Dis.RefreshData();
                DispensingKuka.DbMutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// 写数据库
        /// </summary>
        public void Write_db(uint GroupIndex)
        {
            // Saves treeView1's tree into another group's row with this editor's edit number, and
            // leaves followers alone. GroupIndex is also used directly as the index into
            // DispensingKuka.Dis.
            try
            {
                DispensingKuka.DbMutex.WaitOne();
                //保存数据
                byte[] Data = new byte[0];
                List<Dis_row> row = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)Dis.EditNum);
                if (row.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(row[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    Data = BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                DispensingKuka.Dis_db.Add(PLC.Data.PLC.CurrentID, GroupIndex, Dis.EditNum, Data);
            }
            catch (Exception e)
            {
                MessageBox.Show(FindForm(), e.ToString());
            }
            finally
            {
                // Makes sure the target group has a tree view before RefreshData is called on it.
                if (DispensingKuka.Dis[(int)GroupIndex].TreeView == null)
                {
                    DispensingKuka.Dis[(int)GroupIndex].TreeView = new DisTreeListViewKuka();
                }
                DispensingKuka.Dis[(int)GroupIndex].UpDate = true;
                DispensingKuka.Dis[(int)GroupIndex].RefreshData();
                DispensingKuka.DbMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 写数据库
        /// </summary>
        public void Write_db(DisTreeListViewKuka treeView)
        {
            // Same as Write_db() with no arguments, but serializes the given tree view instead of
            // treeView1. It still uses this editor's group, edit number and followers as keys.
            if (PLC.Data.PLC.CurrentID == 0) return;
            try
            {
                DispensingKuka.DbMutex.WaitOne();
                //保存数据
                byte[] Data = new byte[0];
                List<Dis_row> row = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (row.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(row[0]);
                }
                if (treeView.Nodes.Count > 0)
                {
                    Data = BinarySerializer.Serialize(treeView.Nodes[0].ToSaveNode());
                }
                DispensingKuka.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, Data);
                //存储跟随点
                for (int x = 0; x < Dis.FollowDis.Count; x++)
                {
                    try
                    {
                        List<Dis_row> row2 = DispensingKuka.Dis_db.Find(PLC.Data.PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[x]].GroupIndex, (int)Dis.EditNum);
                        if (row2.Count > 0)
                        {
                            DispensingKuka.Dis_db.Del(row2[0]);
                        }
                        DispensingKuka.Dis_db.Add(PLC.Data.PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[x]].GroupIndex, Dis.EditNum, (byte[])Data.Clone());
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(FindForm(), e.ToString());
                    }
                    finally
                    {
                        DispensingKuka.Dis[Dis.FollowDis[x]].UpDate = true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(FindForm(), e.ToString());
            }
            finally
            {
                Dis.UpDate = true;
                Dis.RefreshData();
                DispensingKuka.DbMutex.ReleaseMutex();
            }
        }
        #region 撤销 前进
        /// <summary>
        /// 直接清理前进数据
        /// </summary>
        internal void AddUndo(DisTreeListViewKuka a)
        {
            // Stores a clone so later edits to the live tree do not change the snapshot. When the
            // list grows past 100, the oldest entry is dropped: adding a 101st entry brings it
            // back to 100.
            Dis.NodeUndo.Add(a.Nodes[0].Clone() as TreeListNode);
            if (Dis.NodeUndo.Count > 100) Dis.NodeUndo.RemoveAt(0);
            // A new edit makes any redo history invalid, so it is cleared.
            Dis.NodeRedo.Clear();
            // fwb8w7u17q and oG38aJ8r3l show whether undo and redo are available, and vgF8GXVqFx
            // and c2v8y1ftLr copy those states.
            this.fwb8w7u17q.Enabled = Dis.NodeUndo.Count > 0;
            this.oG38aJ8r3l.Enabled = Dis.NodeRedo.Count > 0;
            this.vgF8GXVqFx.Enabled = this.fwb8w7u17q.Enabled;
            this.c2v8y1ftLr.Enabled = this.oG38aJ8r3l.Enabled;
        }
        /// <summary>
        /// 未清理前进数据
        /// </summary>
        void BackButton_Click(DisTreeListViewKuka a)
        {
            // The current tree goes onto the redo list first, even when there is nothing to undo.
            // In that case redo then holds a copy of the unchanged tree.
            Dis.NodeRedo.Add(a.Nodes[0].Clone() as TreeListNode);
            if (Dis.NodeRedo.Count > 100) Dis.NodeRedo.RemoveAt(0);
            if (Dis.NodeUndo.Count > 0)
            {
                a.Nodes.Clear();
                // The stored clone itself becomes the live root and is removed from the undo list.
                // This method does not call Write_db.
                a.Nodes.Add(Dis.NodeUndo[Dis.NodeUndo.Count - 1]);
                Dis.NodeUndo.RemoveAt(Dis.NodeUndo.Count - 1);
                a.Nodes[0].Expand();
                // Logs the login name, LogName and the root's name, then raises the node-changed
                // notification with no node.
                Base.AddLog(Base.LoginName + " 修改了轨跡 " + LogName + " 内容" + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }
            DisUpdateView(View3D);
            this.fwb8w7u17q.Enabled = Dis.NodeUndo.Count > 0;
            this.oG38aJ8r3l.Enabled = Dis.NodeRedo.Count > 0;
            this.vgF8GXVqFx.Enabled = this.fwb8w7u17q.Enabled;
            this.c2v8y1ftLr.Enabled = this.oG38aJ8r3l.Enabled;
        }
        /// <summary>
        /// 数据保留
        /// </summary>
        void ForwardButton_Click(DisTreeListViewKuka a)
        {
            // Mirrors undo: the current tree goes onto the capped undo list, and the newest redo
            // entry becomes the live root.
            Dis.NodeUndo.Add(a.Nodes[0].Clone() as TreeListNode);
            if (Dis.NodeUndo.Count > 100) Dis.NodeUndo.RemoveAt(0);
            if (Dis.NodeRedo.Count > 0)
            {
                a.Nodes.Clear();
                a.Nodes.Add(Dis.NodeRedo[Dis.NodeRedo.Count - 1]);
                Dis.NodeRedo.RemoveAt(Dis.NodeRedo.Count - 1);
                a.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + " 修改了轨跡 " + LogName + " 内容" + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }
            DisUpdateView(View3D);
            this.fwb8w7u17q.Enabled = Dis.NodeUndo.Count > 0;
            this.oG38aJ8r3l.Enabled = Dis.NodeRedo.Count > 0;
            this.vgF8GXVqFx.Enabled = this.fwb8w7u17q.Enabled;
            this.c2v8y1ftLr.Enabled = this.oG38aJ8r3l.Enabled;
        }
        #endregion
        void 使用当前坐标toolStripButton_Click(object sender, EventArgs e)
        {
            // Switches where new points get their position: the robot's current point or the
            // converted selection index.
            this.iQd7HHLoQJ.Checked = !this.iQd7HHLoQJ.Checked;
        }

        private void RuntoolStripButton_Click(object sender, EventArgs e)
        {
            // With no item selected, SelectedIndex is -1, which becomes 255 when cast to byte in
            // an unchecked context.
            Dis.UnitNum = this.SubNoComboBox.SelectedIndex;
            Dis.UseNum = (byte)this.SubNoComboBox.SelectedIndex;
            // The result of Dis.Run sets the robot's path OK or NG flags. Only on success is the
            // external process started.
            if (Dis.Run(Dis.ValveEN, Dis.GTC_EN))
            {
                Dis.Robot.S_PathOK = true;
                Dis.Robot.S_PathNG = false;
                Process p = new Process();
                // Starts runway.exe with the path data as its argument. Standard input is
                // redirected and a window is shown.
                p.StartInfo.FileName = "runway.exe";
                p.StartInfo.Arguments = Dis.DisPath;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.CreateNoWindow = false;
                p.Start();
            }
            else
            {
                Dis.Robot.S_PathOK = false;
                Dis.Robot.S_PathNG = true;
            }
        }
        /// <summary>
        /// 打开文件
        /// </summary>
        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "文輎檔案(*.txt)|*.txt";
            // The dialog result is not checked. A cancelled dialog leaves FileName empty, so the
            // .txt test fails and nothing is read.
            openFileDialog.ShowDialog();
            if (openFileDialog.FileName.Contains(".txt"))
            {
                this.Read_file(openFileDialog.FileName);
            }
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "文輎檔案(*.txt)|*.txt";
            saveFileDialog.ShowDialog();
            // As with opening, cancelling leaves FileName empty and nothing is written.
            if (saveFileDialog.FileName.Contains(".txt"))
            {
                this.Write_file(saveFileDialog.FileName);
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        void ReflushToolStripMenuItem_Click(DisTreeListViewKuka a, List<TreeListNode> nodes)
        {
            // Rebuilds the root's children as a freshly initialized DJ_Init node followed by the
            // given nodes in order. Nothing changes when the list is empty.
            DispensingKuka.DJ_Init Data = new DispensingKuka.DJ_Init();
            Data.Init();
            if (nodes.Count > 0)
            {
                a.Nodes[0].Nodes.Clear();
                a.Nodes[0].Nodes.Add(Data.ToNode(Dis));
                for (int h = 0; h < nodes.Count; h++)
                {
                    a.Nodes[0].Nodes.Add(nodes[h]);
                }
                // Saving goes through Write_db(), which serializes treeView1's tree rather than
                // the tree view passed in.
                Write_db();
            }
        }
    }
}
