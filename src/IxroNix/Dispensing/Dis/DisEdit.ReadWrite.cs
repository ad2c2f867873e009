/*
 * Loads, saves and rebuilds the dispensing program tree shown in treeView1, and keeps undo and
 * redo history for it. A program is read from a file or from Dis_db, keyed by the current PLC ID,
 * Dis.GroupIndex and Dis.EditNum. Each saved node is deserialized, rebuilt through
 * Dispensing.GetObject and Dispensing.GetNode, and appended under one root node. Writes serialize
 * the root's ToSaveNode result and replace the existing rows for the key; two of the Write_db
 * overloads also copy the same bytes to each group listed in Dis.FollowDis. All database work
 * holds the shared Dispensing.db_lock mutex, and both loads clear the history and resync the undo
 * and redo menu items and toolbar buttons.
 */
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IxroNix.Data;
using IxroNix.Control.Main;
using IxroNix.Control;
using IxroNix.Control.Db;
using IxroNix.Control.Forms;
using System.Runtime.CompilerServices;
using IxroNix.Dispensing.Main;

using IxroNix.DispensingEx;
using PLC.Viewport.Main;
using IxroNix.Dispensing.Dis;
namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        #region 节点菜单操作
        /// <summary>
        /// Replaces the root's children with a generated program: one init step, then two
        /// mark-capture vision steps and an XY fitting step when Vision_EN is set, then the given
        /// point nodes in order. When Nodes is empty, nothing is cleared or saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Refresh_Group(DisTreeListView treeView, List<TreeListNode> Nodes)
        {

            Dispensing.DJ_Init dJ_;
            Dispensing.DJ_Vision dJ_vision;
            Dispensing.DJ_Calculate dJ_calculate;

            if (Nodes.Count > 0)
            {
                // The children are removed before Write_db runs. That call serializes treeView1's
                // root, not the treeView argument, at this moment.
                treeView.Nodes[0].Nodes.Clear();
                Write_db();
                dJ_ = new Dispensing.DJ_Init();
                dJ_.Init(Dis);
                // The init step takes its speed and data setting from DefaultValue, with the
                // corner distance fixed at 0.2.
                dJ_.MaxSpeed = DefaultValue.DispensingVel;
                dJ_.CornerDistance = 0.2;
                dJ_.DataInti = DefaultValue.DataInti;
                treeView.Nodes[0].Nodes.Add(dJ_.ToNode(Dis));
                //加入视觉

                if (Vision_EN)
                {
                    // The first vision step uses camera index 0, captures Mark[0] and stores its
                    // result in save slot 0. NG_Goto 0 and FindCount 1 apply to both vision steps.
                    dJ_vision = new Dispensing.DJ_Vision();
                    dJ_vision.T_Num = 0;
                    dJ_vision.X = IxroNix.Data.Panle.Mark[0].X;
                    dJ_vision.Y = IxroNix.Data.Panle.Mark[0].Y;
                    dJ_vision.Z = IxroNix.Data.Panle.Mark[0].Z;
                    dJ_vision.Delay = 100;
                    dJ_vision.NG_Goto = 0;
                    dJ_vision.SavePos = 0;
                    dJ_vision.FindCount = 1;
                    treeView.Nodes[0].Nodes.Add(dJ_vision.ToNode(Dis));

                    // The same DJ_Vision instance is changed after its first ToNode call to
                    // describe the second mark. It stores to save slot 1.
                    dJ_vision.T_Num = 1;
                    dJ_vision.X = IxroNix.Data.Panle.Mark[1].X;
                    dJ_vision.Y = IxroNix.Data.Panle.Mark[1].Y;
                    // The second mark's Z is read from Mark[0], the same as the first step.
                    dJ_vision.Z = IxroNix.Data.Panle.Mark[0].Z;
                    dJ_vision.Delay = 100;
                    dJ_vision.NG_Goto = 0;
                    dJ_vision.SavePos = 1;
                    dJ_vision.FindCount = 1;
                    treeView.Nodes[0].Nodes.Add(dJ_vision.ToNode(Dis));
                    // The calculation step reads save slots 0 and 1, which the two vision steps
                    // above fill, and fits X/Y between them.
                    dJ_calculate = new Dispensing.DJ_Calculate();
                    dJ_calculate.SavePos0 = 0;
                    dJ_calculate.SavePos1 = 1;
                    dJ_calculate.Mode = IxroNix.Data.PLC.CalculateMode.Fitting_XY;
                    dJ_calculate.NG_Goto = 0;
                    treeView.Nodes[0].Nodes.Add(dJ_calculate.ToNode());
                }
                //加入点
                for (int i = 0; i < Nodes.Count; i++)
                {
                    // The caller's point nodes come after any vision and calculation steps, so
                    // they keep their relative order.
                    treeView.Nodes[0].Nodes.Add(Nodes[i]);
                }
            }
        }
        /// <summary>
        /// 当前选中节点在根节点下所在的位置，以 0 开始（就是序号）下标+1为原节点列表中的序号
        /// </summary>
        public int SelectionPosition
        {
            // Returns the Index of the first selected node among its parent's children. With no
            // selection it returns -1. Example: selecting the third child of the root gives 2.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (treeView1.SelectedNodes.Count == 0)
                {
                    return -1;
                }
                return treeView1.SelectedNodes[0].Index;
            }
        }
        /// <summary>
        /// 获取当前选中的点在 点列表 中的序号 0 开始
        /// </summary>
        public int SelectNum
        {
            // Works only when exactly one object is selected; otherwise it returns -1. The result
            // depends on the node's Level and on its own or its parent's Name. A level-3 child of
            // "点列表" returns its own Index. The two "抓基准点" children named in the code also return
            // their Index. The quick and palletizing lists return 0 for the list node and 1 for
            // the nodes below it. Any other node returns -1.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (((ObjectListView)treeView1).SelectedObjects.Count == 1)
                {
                    TreeListNode T;
                    if ((((((ObjectListView)treeView1).SelectedObjects[0] as TreeListNode) != null)))
                    {
                        T = ((ObjectListView)treeView1).SelectedObjects[0] as TreeListNode;
                        if (T.Level == 3 && T.Parent.Name == "点列表")
                            return T.Index;
                        else if (T.Level == 2 && T.Parent.Name == "抓基准点")
                        {
                            if (T.Name == "基板抓点2" || T.Name == "记附中抓点")
                                return T.Index;
                        }
                        else if (T.Level == 3 && T.Parent.Name == "快速点列表")
                            return 1;
                        else if (T.Level == 2 && T.Parent.Name == "快速点列表" && T.Name == "快速点列表")
                            return 1;
                        else if (T.Level == 1 && T.Name == "快速点列表")
                            return 0;
                        else if (T.Level == 3 && T.Parent.Name == "码垛点列表")
                            return 1;
                        else if (T.Level == 2 && T.Parent.Name == "码垛点列表" && T.Name == "码垛点列表")
                            return 1;
                        else if (T.Level == 1 && T.Name == "码垛点列表")
                            return 0;
                        else if (T.Level == 2 && T.Parent.Name == "点检查（增强）")
                        {
                            // Children of "点检查（增强）" are offset by 8. Example: the child at Index 8
                            // gives 0, and Index 10 gives 2.
                            return T.Index - 8;
                        }
                    }
                    return -1;
                }
                else
                    return -1;
            }
        }
        #endregion
        #region 读写
        /// <summary>
        /// 文件读取
        /// </summary>
        /// <param name="filepath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_file(string filepath)
        {
            // A return inside this try still runs the finally block. So even when CurrentID is 0,
            // programLoaded ends up true and the 3D view is refreshed.
            try
            {
                if (IxroNix.Data.PLC.CurrentID == 0)
                    return;
                // programLoaded stays false while the tree is rebuilt. The finally block sets it
                // back to true whether loading succeeds or fails.
                programLoaded = false;
                byte[] buffer = File.ReadAllBytes(filepath);
                treeView1.Nodes.Clear();
                // The single root node carries the PLC ID as its name and a label that shows the
                // ID, group index and coating scheme number.
                treeView1.Nodes.Add(new TreeListNode(IxroNix.Data.PLC.CurrentID.ToString(), "文件名ID:" + IxroNix.Data.PLC.CurrentID.ToString() + " 组序：" + Dis.GroupIndex.ToString() + " 涂胶方案：" + Dis.EditNum.ToString()));
                treeView1.ExpandAll();
                // An empty file leaves just the root node, so the program has no steps.
                if (buffer != null && buffer.Length > 0)
                {
                    SaveNode saveNode = IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(buffer);
                    if ((object)saveNode != null)
                    {
                        foreach (var item in saveNode.Nodes)
                        {
                            TreeListNode treeNode = new TreeListNode();
                            treeNode.FormSaveNode(item);
                            // Each saved node goes through Dispensing.GetObject and then back
                            // through Dispensing.GetNode before it is appended. The Enabled flag
                            // is then copied from the deserialized node onto the appended one.
                            treeView1.Nodes[0].Nodes.Add(Dispensing.GetNode(Dispensing.GetObject(treeNode, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = treeNode.Enabled;
                        }
                    }
                }
                // The autosave timer is stopped and started again after loading.
                autoSaveTimer.Stop();
                autoSaveTimer.Start();

                // History is cleared because the stored snapshots belong to the previously loaded
                // program.
                Dis.UndoList.Clear();
                Dis.RedoList.Clear();
                treeView1.Expand((object)treeView1.Nodes[0]);

                redoToolStripMenuItem.Enabled = Dis.RedoList.Count > 0;
                undoToolStripMenuItem.Enabled = Dis.UndoList.Count > 0;

                redoToolStripButton.Enabled = redoToolStripMenuItem.Enabled;
                undoToolStripButton.Enabled = undoToolStripMenuItem.Enabled;
            }
            catch (Exception ex)
            {
                // Any failure, from reading the file to deserializing or rebuilding, is shown to
                // the user in a message box and not rethrown.
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                programLoaded = true;
                UpdataViewModel(View3D);
            }
        }
        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="filepath"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_file(string filepath)
        {
            // Nothing is written when CurrentID is 0. Nothing is written when the tree has no root
            // either, so an existing file is left as it is.
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            try
            {
                byte[] buffer = new byte[0];
                if (treeView1.Nodes.Count > 0)
                {
                    // Only the root and its subtree are serialized, with the same serializer that
                    // Read_file uses to deserialize.
                    buffer = IxroNix.Data.SerializerTool.BinarySerializer.Serialize((object)treeView1.Nodes[0].ToSaveNode());
                    File.WriteAllBytes(filepath, buffer);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }
        /// <summary>
        /// 数据库读取
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db()
        {
            try
            {
                // The mutex is taken before the CurrentID check. The early return still reaches
                // the finally block, which releases it.
                Dispensing.db_lock.WaitOne();
                programLoaded = false;
                if (IxroNix.Data.PLC.CurrentID == 0)
                    return;
                // Find can return several rows, but only the first row's Command bytes are loaded.
                List<Dis_row> dis_Rows = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);

                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(new TreeListNode(IxroNix.Data.PLC.CurrentID.ToString(), "文件名ID:" + IxroNix.Data.PLC.CurrentID.ToString() + " 组序：" + Dis.GroupIndex.ToString() + " 涂胶方案：" + Dis.EditNum.ToString()));
                treeView1.ExpandAll();
                if (dis_Rows.Count > 0)
                {
                    SaveNode saveNode = IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(dis_Rows[0].Command);
                    if ((object)saveNode != null)
                    {
                        foreach (var item in saveNode.Nodes)
                        {
                            TreeListNode treeNode = new TreeListNode();
                            treeNode.FormSaveNode(item);
                            treeView1.Nodes[0].Nodes.Add(Dispensing.GetNode(Dispensing.GetObject(treeNode, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = treeNode.Enabled;
                        }
                    }
                }
                // Writing the loaded tree back deletes every row for the key and adds a single
                // row, and it also copies the tree to the FollowDis groups. Write_db takes db_lock
                // again on the same thread. A Mutex owned by the thread allows this, and each
                // WaitOne is matched by its own ReleaseMutex.
                Write_db();
                Dis.UndoList.Clear();
                Dis.RedoList.Clear();
                treeView1.Expand((object)treeView1.Nodes[0]);

                redoToolStripMenuItem.Enabled = Dis.RedoList.Count > 0;
                undoToolStripMenuItem.Enabled = Dis.UndoList.Count > 0;

                redoToolStripButton.Enabled = redoToolStripMenuItem.Enabled;
                undoToolStripButton.Enabled = undoToolStripMenuItem.Enabled;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // The mutex is released before the 3D view is updated and before programLoaded is
                // set back to true.
                Dispensing.db_lock.ReleaseMutex();
                UpdataViewModel(View3D);
                programLoaded = true;
            }
        }
        /// <summary>
        /// 把当前节点写入数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db()
        {
            // Every row stored under the current ID, group and scheme is deleted and replaced by
            // one row. If the tree has no root, a zero-length buffer is stored.
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            try
            {
                Dispensing.db_lock.WaitOne();
                byte[] buffer = new byte[0];
                List<Dis_row> dis_Rows = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (dis_Rows.Count > 0)
                {
                    for (int i = 0; i < dis_Rows.Count; i++)
                    {
                        ((Base_db<Dis_row>)Dispensing.Dis_db).Del(dis_Rows[i]);
                    }
                }
                if (treeView1.Nodes.Count > 0)
                {
                    buffer = IxroNix.Data.SerializerTool.BinarySerializer.Serialize((object)treeView1.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(IxroNix.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, buffer);
                // For each follow group, only the first matching row is deleted before the new row
                // is added. Each group gets its own clone of the buffer.
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            // An error for one follow group is shown in a message box, and the
                            // loop goes on to the next group. That group's UpDate flag is set
                            // either way.
                            List<Dis_row> dis_Rows1 = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (dis_Rows1.Count > 0)
                            {
                                ((Base_db<Dis_row>)Dispensing.Dis_db).Del(dis_Rows1[0]);
                            }
                            Dispensing.Dis_db.Add(IxroNix.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])buffer.Clone());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this.FindForm(), ex.ToString());
                        }
                        finally
                        {
                            Dispensing.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // UpDate and OnPathChange fire even when deleting, serializing or adding failed.
                // Listeners are notified on every call that passes the CurrentID check.
                Dis.UpDate = true;
                Dis.OnPathChange();
                Dispensing.db_lock.ReleaseMutex();
            }
        }
        /// <summary>
        /// 把当前节点写入数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(uint GroupIndex)//处理其他组共享路径
        {
            // Stores this editor's tree under another group's key (the same ID and EditNum, but
            // the given GroupIndex). This overload does not check CurrentID and does not copy to
            // FollowDis groups.
            try
            {
                Dispensing.db_lock.WaitOne();
                byte[] buffer = new byte[0];
                // Every existing row for the target group is deleted, so after the Add that group
                // holds exactly one row for this scheme.
                List<Dis_row> dis_Rows = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, GroupIndex, (int)Dis.EditNum);
                if (dis_Rows.Count > 0)
                {
                    for (int i = 0; i < dis_Rows.Count; i++)
                    {
                        ((Base_db<Dis_row>)Dispensing.Dis_db).Del(dis_Rows[i]);
                    }
                }
                if (treeView1.Nodes.Count > 0)
                {
                    buffer = IxroNix.Data.SerializerTool.BinarySerializer.Serialize((object)treeView1.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(IxroNix.Data.PLC.CurrentID, GroupIndex, Dis.EditNum, buffer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // The target group gets a DisTreeListView instance before it is flagged and
                // notified. GroupIndex is used directly as the index into Dispensing.Dis.
                if ((object)Dispensing.Dis[(int)GroupIndex].TreeView == null)
                {
                    Dispensing.Dis[(int)GroupIndex].TreeView = new DisTreeListView();
                }
                Dispensing.Dis[(int)GroupIndex].UpDate = true;
                Dispensing.Dis[(int)GroupIndex].OnPathChange();
                Dispensing.db_lock.ReleaseMutex();
            }
        }
        /// <summary>
        /// 把选定的统术数据写入自己
        /// </summary>
        /// <param name="treeView"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(DisTreeListView treeView)
        {
            // Works the same way as the parameterless Write_db, but serializes the supplied tree
            // instead of treeView1. The result is stored under this editor's own key and copied to
            // its FollowDis groups.
            if (IxroNix.Data.PLC.CurrentID == 0)
                return;
            try
            {
                Dispensing.db_lock.WaitOne();
                byte[] buffer = new byte[0];
                List<Dis_row> dis_Rows = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (dis_Rows.Count > 0)
                {
                    for (int i = 0; i < dis_Rows.Count; i++)
                    {
                        ((Base_db<Dis_row>)Dispensing.Dis_db).Del(dis_Rows[i]);
                    }
                }
                if (treeView.Nodes.Count > 0)
                {
                    // An empty supplied tree stores a zero-length buffer, which clears this
                    // editor's program in the database.
                    buffer = IxroNix.Data.SerializerTool.BinarySerializer.Serialize((object)treeView.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(IxroNix.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, buffer);
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<Dis_row> dis_Rows1 = Dispensing.Dis_db.Find(IxroNix.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (dis_Rows1.Count > 0)
                            {
                                ((Base_db<Dis_row>)Dispensing.Dis_db).Del(dis_Rows1[0]);
                            }
                            Dispensing.Dis_db.Add(IxroNix.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])buffer.Clone());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this.FindForm(), ex.ToString());
                        }
                        finally
                        {
                            Dispensing.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                Dis.UpDate = true;
                Dis.OnPathChange();
                Dispensing.db_lock.ReleaseMutex();
            }
        }
        #endregion
        #region 编辑记录
        /// <summary>
        /// Takes a snapshot of the current root before an edit so it can be undone. The history
        /// holds at most 100 entries: adding the 101st drops the oldest. Any new edit clears the
        /// redo history.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void add_undo(DisTreeListView treeView)
        {
            //撤消操作
            Dis.UndoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.UndoList.Count > 100)
                Dis.UndoList.RemoveAt(0);
            //清除重做数据
            Dis.RedoList.Clear();
            redoToolStripMenuItem.Enabled = Dis.RedoList.Count > 0;
            undoToolStripMenuItem.Enabled = Dis.UndoList.Count > 0;
            redoToolStripButton.Enabled = redoToolStripMenuItem.Enabled;
            undoToolStripButton.Enabled = undoToolStripMenuItem.Enabled;
        }
        /// <summary>
        /// The current root is pushed onto the redo list before anything is restored. When the undo
        /// list is empty, the redo list still gains an entry but the tree is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void undo(DisTreeListView treeView)
        {
            //撤消操作
            Dis.RedoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.RedoList.Count > 100)
                Dis.RedoList.RemoveAt(0);
            //恢复数据
            if (Dis.UndoList.Count > 0)
            {
                treeView.Nodes.Clear();
                // The stored node object is put back into the tree and then removed from the undo
                // list. The list then holds one fewer snapshot.
                treeView.Nodes.Add(Dis.UndoList[Dis.UndoList.Count - 1]);
                Dis.UndoList.RemoveAt(Dis.UndoList.Count - 1);
                treeView.Nodes[0].Expand();
                // The log line uses treeView1's root name, whatever tree was passed in.
                Base.AddLog(Base.LoginName + " " + LogName + "撤消操作 " + treeView1.Nodes[0].Name);
                // The node-changed notification is raised with null, meaning no single node: the
                // whole tree was replaced.
                treeView1.OnNodeValueChanged(null);
            }
            redoToolStripMenuItem.Enabled = Dis.RedoList.Count > 0;
            undoToolStripMenuItem.Enabled = Dis.UndoList.Count > 0;

            redoToolStripButton.Enabled = redoToolStripMenuItem.Enabled;
            undoToolStripButton.Enabled = undoToolStripMenuItem.Enabled;
        }
        /// <summary>
        /// Mirrors undo: the current root is pushed onto the undo list, which is also capped at
        /// 100, and the newest redo snapshot is restored. Unlike add_undo, this does not clear the
        /// redo list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void redo(DisTreeListView treeView)//重做先存储当前数据在恢复数据集里
        {
            //撤消操作
            Dis.UndoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.UndoList.Count > 100)
                Dis.UndoList.RemoveAt(0);
            //恢复数据
            if (Dis.RedoList.Count > 0)
            {
                treeView.Nodes.Clear();
                treeView.Nodes.Add(Dis.RedoList[Dis.RedoList.Count - 1]);
                Dis.RedoList.RemoveAt(Dis.RedoList.Count - 1);
                treeView.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + " " + LogName + "恢复上操作 " + treeView1.Nodes[0].Name);
                // Raises the same whole-tree change notification as undo, so listeners see both
                // operations the same way.
                treeView1.OnNodeValueChanged(null);
            }

            // Both buttons are updated from the list counts. Example: after one undo followed by
            // one redo, the redo list is empty, so redo is disabled again.
            redoToolStripMenuItem.Enabled = Dis.RedoList.Count > 0;
            undoToolStripMenuItem.Enabled = Dis.UndoList.Count > 0;

            redoToolStripButton.Enabled = redoToolStripMenuItem.Enabled;
            undoToolStripButton.Enabled = undoToolStripMenuItem.Enabled;
        }
        #endregion
    }
}
