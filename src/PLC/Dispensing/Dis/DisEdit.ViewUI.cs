/*
 * Loads, saves and edits the dispensing program shown in treeView1, whose single root node holds
 * one child per program step. Read_file and Read_db rebuild that root from a binary-serialized
 * SaveNode. The SaveNode comes from a file or from the first Dis_db row matching CurrentID,
 * Dis.GroupIndex and Dis.EditNum, and Write_file and the Write_db overloads serialize the root
 * back the same way. Database access is guarded by Dispensing.mxGlobal. Each Write_db replaces the
 * matching row, copies it to follower groups where applicable, then sets UpDate and calls
 * programrun. Edits, undo and redo share Dis.UnDoList and Dis.ReUnDoList, each capped at 100
 * snapshots, and the enabled state of four controls is re-derived from those lists' counts after
 * each change.
 */
using BrightIdeasSoftware;
using PLC.Control.Main;
using PLC.Data;
using PLC.Data.Util;
using PLC.DispensingEx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        #region 文件
        /// <summary>
        /// Replaces the root's children with a fixed prefix followed by the given nodes; an empty
        /// list leaves the tree untouched. The prefix is one DJ_Init node, then, when Vision_EN is
        /// set, two DJ_Vision nodes for Panle.Mark[0] and Panle.Mark[1] and one DJ_Calculate node.
        /// </summary>
        void InitTreeViewNodes(DisTreeListView disTreeListView, List<TreeListNode> nodes)
        {
            if (nodes.Count > 0)
            {
                disTreeListView.Nodes[0].Nodes.Clear();
                // Write_db serializes treeView1, not the disTreeListView argument, and it runs
                // here after the clear but before any prefix or caller node is added.
                Write_db();

                Dispensing.DJ_Init inti = new Dispensing.DJ_Init();
                Dispensing.DJ_Vision v = new Dispensing.DJ_Vision();
                Dispensing.DJ_Calculate Calc = new Dispensing.DJ_Calculate();
                inti.MaxSpeed = DefaultValue.DispensingVel; //initial maximum speed
                inti.CornerDistance = 0.2;
                inti.DataInti = DefaultValue.DataInti;
                disTreeListView.Nodes[0].Nodes.Add(inti.ToNode(Dis));

                if (Vision_EN)
                {
                    v.T_Num = 0;
                    v.X = Panle.Mark[0].X;
                    v.Y = Panle.Mark[0].Y;
                    v.Z = Panle.Mark[0].Z;
                    v.Delay = 100;
                    v.NG_Goto = 0;
                    v.SavePos = 0;
                    v.FindCount = 1;
                    disTreeListView.Nodes[0].Nodes.Add(v.ToNode(Dis));

                    // The same DJ_Vision instance is reused for the second mark, so its fields are
                    // overwritten after the first ToNode call.
                    v.T_Num = 1;
                    v.X = Panle.Mark[1].X;
                    v.Y = Panle.Mark[1].Y;
                    v.Z = Panle.Mark[0].Z;
                    v.Delay = 100;
                    v.NG_Goto = 0;
                    v.SavePos = 1;
                    v.FindCount = 1;
                    disTreeListView.Nodes[0].Nodes.Add(v.ToNode(Dis));

                    // SavePos0 and SavePos1 refer to the slots filled by the two vision nodes
                    // above (SavePos 0 and 1), so changing either side needs the other changed to
                    // match.
                    Calc.SavePos0 = 0;
                    Calc.SavePos1 = 1;
                    Calc.Mode = PLC.Data.PLC.CalculateMode.Calculate;
                    Calc.NG_Goto = 0;
                    disTreeListView.Nodes[0].Nodes.Add(Calc.ToNode());
                }
                // Caller nodes come after the prefix, so their positions are shifted by one, or by
                // four with vision enabled.
                for (int I = 0; I < nodes.Count; I++)
                {
                    disTreeListView.Nodes[0].Nodes.Add(nodes[I]);
                }
            }
        }
        /// <summary>
        /// 选择序号
        /// </summary>
        public int SelectionPosition
        {
            // Returns -1 when nothing is selected, otherwise the position of the first selected
            // node among its parent's children.
            get
            {
                if (treeView1.SelectedNodes.Count == 0) return -1;
                return treeView1.SelectedNodes[0].Index;
            }
        }
        /// <summary>
        /// 选择编号
        /// </summary>
        public int SelectNum
        {
            get
            {
                // Checks run in order and the first match wins; no selection, several selected
                // objects or an unmatched node all give -1.
                if (((ObjectListView)treeView1).SelectedObjects.Count == 1 && ((ObjectListView)treeView1).SelectedObjects[0] is TreeListNode node)
                {
                    //1db
                    if (node.Level == 3 && node.Parent.Name == "Dispensing1dbPoints")
                    {
                        return node.Index;
                    }
                    //顺序
                    if (node.Level == 2 && node.Parent.Name == "DispensingOrde")
                    {
                        // Under DispensingOrde only Point and Distance nodes return their index;
                        // other step names there match no later rule and end at -1.
                        if (node.Name == "Point" || node.Name == "Distance")
                        {
                            return node.Index;
                        }
                    }

                    //规划
                    if (node.Level == 3 && node.Parent.Name == "DispensingPlanPoints")
                    {
                        // Points inside a plan return 1 whatever their index, as does the points
                        // container, while the DispensingPlanAdd node itself returns 0.
                        return 1;
                    }
                    if (node.Level == 2 && node.Parent.Name == "DispensingPlanAdd" && node.Name == "DispensingPlanPoints")
                    {
                        return 1;
                    }
                    if (node.Level == 1 && node.Name == "DispensingPlanAdd")
                    {
                        return 0;
                    }

                    //串口绘图
                    if (node.Level == 3 && node.Parent.Name == "GraphicalDraw")
                    {
                        return 1;
                    }
                    // This check must stay ahead of the generic PointMatrix rule below, otherwise
                    // a GraphicalDraw child would return its index minus 8.
                    if (node.Level == 2 && node.Parent.Name == "PointMatrix" && node.Name == "GraphicalDraw")
                    {
                        return 1;
                    }
                    if (node.Level == 1 && node.Name == "PointMatrix")
                    {
                        return 0;
                    }

                    if (node.Level == 2 && node.Parent.Name == "PointMatrix")
                    {
                        // Remaining PointMatrix children are numbered from an offset of 8: a child
                        // at index 10 returns 2, one at index 8 returns 0, and one at index 5
                        // returns -3.
                        return node.Index - 8;
                    }
                }
                return -1;
            }
        }


        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="filepath">文件全路径，dat</param>
        public void Read_file(string filepath)
        {
            // When CurrentID is 0 nothing is loaded; because the return is inside the try, the
            // finally still calls UpdateView(View3D).
            try
            {
                if (PLC.Data.PLC.CurrentID == 0)
                {
                    return;
                }
                // NwRQU02uva stays false while the tree is rebuilt and is set back to true only
                // after loading completes; an exception leaves it false.
                NwRQU02uva = false;
                byte[] bin = System.IO.File.ReadAllBytes(filepath);
                treeView1.Nodes.Clear();
                // The root is keyed by CurrentID and its text shows the ID, group index and
                // EditNum; it is recreated even when the file is empty, so a zero-length file
                // leaves only this root.
                treeView1.Nodes.Add(new TreeListNode(PLC.Data.PLC.CurrentID.ToString(), "RGV_ID :" + PLC.Data.PLC.CurrentID.ToString() + "\t组:" + Dis.GroupIndex + "\t点胶名称:" + Dis.EditNum, MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (bin != null && bin.Length > 0)
                {
                    SaveNode saveNode = PLC.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(bin);
                    if (saveNode != null)
                    {
                        foreach (SaveNode node in saveNode.Nodes)
                        {
                            TreeListNode treeListNode = new TreeListNode();
                            // Each saved step is restored into a TreeListNode, turned into its
                            // step object by GetObject and rebuilt through GetNode; Enabled is
                            // then copied separately from the restored node onto the child just
                            // appended.
                            treeListNode.FormSaveNode(node);
                            treeView1.Nodes[0].Nodes.Add(Dispensing.GetNode(Dispensing.GetObject(treeListNode, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = treeListNode.Enabled;
                        }
                    }
                }
                NwRQU02uva = true;

                // Vn5QHNneEC is stopped and started again, restarting it after every successful
                // load.
                Vn5QHNneEC.Stop();
                Vn5QHNneEC.Start();
                // Loading discards all undo and redo history, so both counts are 0 and the four
                // controls below end up disabled.
                Dis.UnDoList.Clear();
                Dis.ReUnDoList.Clear();
                treeView1.Expand(treeView1.Nodes[0]);
                // fq7CfG7p9O and l2vCqfr3AY follow ReUnDoList, while GBwChe3S2m and HPfCDMXRAZ
                // follow UnDoList; the same four lines recur after every history change.
                fq7CfG7p9O.Enabled = Dis.ReUnDoList.Count > 0;
                GBwChe3S2m.Enabled = Dis.UnDoList.Count > 0;
                l2vCqfr3AY.Enabled = fq7CfG7p9O.Enabled;
                HPfCDMXRAZ.Enabled = GBwChe3S2m.Enabled;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                UpdateView(View3D);
            }
        }
        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="filepath">文件全路径</param>
        public void Write_file(string filepath)
        {
            if (PLC.Data.PLC.CurrentID == 0)
            {
                return;
            }
            try
            {
                // An empty tree writes nothing and leaves any existing file as it is;
                // serialization and IO errors are shown in a message box instead of being thrown.
                byte[] bin = new byte[0];
                if (treeView1.Nodes.Count > 0)
                {
                    bin = PLC.Data.SerializerTool.BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                    System.IO.File.WriteAllBytes(filepath, bin);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
        }
        /// <summary>
        /// 读取数据库
        /// </summary>
        public void Read_db()
        {
            try
            {
                // mxGlobal is taken before the CurrentID check; the early return still passes
                // through the finally, which releases it.
                Dispensing.mxGlobal.WaitOne();
                if (PLC.Data.PLC.CurrentID == 0)
                {
                    return;
                }
                // Only the first matching row is used; with no row the tree keeps just the root.
                List<PLC.Dispensing.Main.Dis_row> finds = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(new TreeListNode(PLC.Data.PLC.CurrentID.ToString(), "RGV_ID :" + PLC.Data.PLC.CurrentID.ToString() + "\t组:" + Dis.GroupIndex + "\t点胶名称:" + Dis.EditNum, MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (finds.Count > 0)
                {
                    SaveNode saveNode = PLC.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(finds[0].Command);
                    if (saveNode != null)
                    {
                        foreach (SaveNode node in saveNode.Nodes)
                        {
                            TreeListNode treeListNode = new TreeListNode();
                            treeListNode.FormSaveNode(node);
                            treeView1.Nodes[0].Nodes.Add(Dispensing.GetNode(Dispensing.GetObject(treeListNode, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = treeListNode.Enabled;
                        }
                    }
                }


                // Write_db acquires mxGlobal again on this thread while it is still held here and
                // releases it in its own finally; it also stores the freshly loaded tree back and
                // runs programrun.
                Write_db();
                Dis.UnDoList.Clear();
                Dis.ReUnDoList.Clear();
                treeView1.Expand(treeView1.Nodes[0]);
                fq7CfG7p9O.Enabled = Dis.ReUnDoList.Count > 0;
                GBwChe3S2m.Enabled = Dis.UnDoList.Count > 0;
                l2vCqfr3AY.Enabled = fq7CfG7p9O.Enabled;
                HPfCDMXRAZ.Enabled = GBwChe3S2m.Enabled;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                Dispensing.mxGlobal.ReleaseMutex();
            }
        }
        /// <summary>
        /// 写入数据库
        /// </summary>
        public void Write_db()
        {
            // Unlike Read_db, the CurrentID check comes before the mutex is taken, so this early
            // return has nothing to release.
            if (PLC.Data.PLC.CurrentID == 0)
            {
                return;
            }
            try
            {
                Dispensing.mxGlobal.WaitOne();


                byte[] bin = new byte[0];
                // A save deletes the first matching row and then adds a new one; an empty tree is
                // stored as a zero-length byte array.
                List<PLC.Dispensing.Main.Dis_row> finds = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (finds.Count > 0)
                {
                    ((PLC.Control.Db.Base_db<PLC.Dispensing.Main.Dis_row>)Dispensing.Dis_db).Del(finds[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    bin = PLC.Data.SerializerTool.BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, bin);
                if (Dis.FollowDis.Count > 0)
                {
                    // Every group listed in FollowDis receives its own copy of the same bytes
                    // under the same EditNum; a failure for one follower is reported, the loop
                    // moves on, and that follower is still marked UpDate.
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<PLC.Dispensing.Main.Dis_row> finds1 =
                                Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID,
                                    Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (finds1.Count > 0)
                            {
                                ((PLC.Control.Db.Base_db<PLC.Dispensing.Main.Dis_row>)Dispensing.Dis_db).Del(finds1[0]);
                            }
                            Dispensing.Dis_db.Add(PLC.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])bin.Clone());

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
                // Runs even when saving failed, so the current group is always marked for update
                // and programrun is called before the mutex is released.
                Dis.UpDate = true;
                Dis.programrun();
                Dispensing.mxGlobal.ReleaseMutex();
            }
        }

        /// <summary>
        /// 将数据写入数据库
        /// </summary>
        /// <param name="GroupIndex"></param>
        public void Write_db(uint GroupIndex)
        {
            // Saves treeView1 under the given group instead of Dis.GroupIndex, with no CurrentID
            // check and no copying to FollowDis.
            try
            {
                Dispensing.mxGlobal.WaitOne();


                byte[] bin = new byte[0];
                List<PLC.Dispensing.Main.Dis_row> finds = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)Dis.EditNum);
                if (finds.Count > 0)
                {
                    ((PLC.Control.Db.Base_db<PLC.Dispensing.Main.Dis_row>)Dispensing.Dis_db).Del(finds[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    bin = PLC.Data.SerializerTool.BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(PLC.Data.PLC.CurrentID, GroupIndex, Dis.EditNum, bin);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // Runs even if saving failed: the target group gets an empty DisTreeListView if it
                // has none, then is marked for update and run; an out-of-range GroupIndex throws
                // from here.
                if (Dispensing.Dis[(int)GroupIndex].TreeView == null)
                {
                    Dispensing.Dis[(int)GroupIndex].TreeView = new DisTreeListView();
                }
                Dispensing.Dis[(int)GroupIndex].UpDate = true;
                Dispensing.Dis[(int)GroupIndex].programrun();
                Dispensing.mxGlobal.ReleaseMutex();
            }
        }
        /// <summary>
        /// 写入数据库
        /// </summary>
        /// <param name="treeView"></param>
        public void Write_db(DisTreeListView treeView)
        {
            // Same flow as Write_db(), with delete, add, copy to followers, then mark and run, but
            // it serializes the supplied tree instead of treeView1.
            if (PLC.Data.PLC.CurrentID == 0)
            {
                return;
            }
            try
            {
                Dispensing.mxGlobal.WaitOne();


                byte[] bin = new byte[0];
                List<PLC.Dispensing.Main.Dis_row> finds = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (finds.Count > 0)
                {
                    ((PLC.Control.Db.Base_db<PLC.Dispensing.Main.Dis_row>)Dispensing.Dis_db).Del(finds[0]);
                }
                if (treeView.Nodes.Count > 0)
                {
                    bin = PLC.Data.SerializerTool.BinarySerializer.Serialize(treeView.Nodes[0].ToSaveNode());
                }
                Dispensing.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, bin);
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<PLC.Dispensing.Main.Dis_row> finds1 =
                                Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID,
                                    Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (finds1.Count > 0)
                            {
                                ((PLC.Control.Db.Base_db<PLC.Dispensing.Main.Dis_row>)Dispensing.Dis_db).Del(finds1[0]);
                            }
                            Dispensing.Dis_db.Add(PLC.Data.PLC.CurrentID, Dispensing.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])bin.Clone());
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
                Dis.programrun();
                Dispensing.mxGlobal.ReleaseMutex();
            }
        }
        #endregion

        /// <summary>
        /// 节点变化时触发刷新
        /// </summary>
        /// <param name="treeView"></param>
        internal void treeView2_NodeValueChanged(DisTreeListView treeView)
        {
            // Records a clone of the root after an edit; once more than 100 snapshots exist the
            // oldest, at index 0, is dropped, so at most 100 remain.
            Dis.UnDoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.UnDoList.Count > 100)
            {
                Dis.UnDoList.RemoveAt(0);
            }

            // A new edit makes the redo history stale, so it is cleared.
            Dis.ReUnDoList.Clear();

            fq7CfG7p9O.Enabled = Dis.ReUnDoList.Count > 0;
            GBwChe3S2m.Enabled = Dis.UnDoList.Count > 0;
            l2vCqfr3AY.Enabled = fq7CfG7p9O.Enabled;
            HPfCDMXRAZ.Enabled = GBwChe3S2m.Enabled;
        }

        /// <summary>
        /// 点击撤销触发刷新
        /// </summary>
        /// <param name="treeView"></param>
        private void treeView1_undo(DisTreeListView treeView)
        {
            // Before restoring, the current tree is pushed onto the redo list (also capped at
            // 100), even when there is nothing to undo.
            Dis.ReUnDoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.ReUnDoList.Count > 100)
            {
                Dis.ReUnDoList.RemoveAt(0);
            }

            if (Dis.UnDoList.Count > 0)
            {
                treeView.Nodes.Clear();
                // The newest undo snapshot becomes the root and is then removed, so the list
                // behaves as a stack.
                treeView.Nodes.Add(Dis.UnDoList[Dis.UnDoList.Count - 1]);

                Dis.UnDoList.RemoveAt(Dis.UnDoList.Count - 1);
                treeView.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + ":\t修改点胶：" + LogName + "\t撤销\t" + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }

            fq7CfG7p9O.Enabled = Dis.ReUnDoList.Count > 0;
            GBwChe3S2m.Enabled = Dis.UnDoList.Count > 0;
            l2vCqfr3AY.Enabled = fq7CfG7p9O.Enabled;
            HPfCDMXRAZ.Enabled = GBwChe3S2m.Enabled;

        }
        /// <summary>
        /// 点击撤回触发刷新
        /// </summary>
        /// <param name="treeView"></param>
        private void treeView1_redo(DisTreeListView treeView)
        {
            // Mirror of treeView1_undo with the lists swapped: the current tree goes onto the undo
            // list and the newest redo snapshot becomes the root.
            Dis.UnDoList.Add(treeView.Nodes[0].Clone() as TreeListNode);
            if (Dis.UnDoList.Count > 100)
            {
                Dis.UnDoList.RemoveAt(0);
            }
            if (Dis.ReUnDoList.Count > 0)
            {
                treeView.Nodes.Clear();
                treeView.Nodes.Add(Dis.ReUnDoList[Dis.ReUnDoList.Count - 1]);
                Dis.ReUnDoList.RemoveAt(Dis.ReUnDoList.Count - 1);
                treeView.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + ":\t修改点胶：" + LogName + "\t恢复\t" + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }

            fq7CfG7p9O.Enabled = Dis.ReUnDoList.Count > 0;
            GBwChe3S2m.Enabled = Dis.UnDoList.Count > 0;
            l2vCqfr3AY.Enabled = fq7CfG7p9O.Enabled;
            HPfCDMXRAZ.Enabled = GBwChe3S2m.Enabled;

        }
    }
}
