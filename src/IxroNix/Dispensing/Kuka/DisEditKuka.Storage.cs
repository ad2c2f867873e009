/*
 * Moves the dispensing program shown in treeView1 between the screen, a file and the Dis_db store,
 * and keeps an undo/redo history of whole-tree snapshots. Loading rebuilds the tree under one
 * header root for PLC.CurrentID by turning each saved node into a command object and back, then
 * clears both history lists and restarts Timer2. Saving serializes the root as one SaveNode and
 * replaces the first row matching (CurrentID, group, EditNum); the parameterless and tree
 * overloads of Write_db also copy it to every group in FollowDis. Database reads and writes hold
 * DispensingKuka.GroupMutex and release it in finally. SelectNum and GetPosition read the selected
 * node and the last pose up to a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BrightIdeasSoftware;

using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Data.SerializerTool;
using IxroNix.Dispensing.Main;
using IxroNix.DispensingEx;

namespace IxroNix.Dispensing.Kuka
{
    using PLC = IxroNix.Data.PLC;
    using IxroNix.Data;
    using System.Runtime.CompilerServices;

    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Gives a number for the single selected node, chosen by its tree level and its parent's
        /// name; the first matching branch wins, and any other node, no selection or several
        /// selected rows give -1.
        /// </summary>
        public int SelectNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (treeView1.SelectedObjects.Count == 1)
                {
                    if (treeView1.SelectedObjects[0] is TreeListNode t)
                    {
                        // A level-3 child of 点胶工艺 gives its own position among its siblings.
                        if (t.Level == 3 && t.Parent.Name == "点胶工艺")
                        {

                            return t.Index;
                        }
                        else if (t.Level == 2 && t.Parent.Name == "工艺线")
                        {
                            // Under 工艺线 only the two interpolation nodes count; any other level-2
                            // sibling falls through to -1.
                            if (t.Name == "直线插补" || t.Name == "圆弧插补")
                                return t.Index;
                        }
                        else if (t.Level == 3 && t.Parent.Name == "启动工艺")
                        {
                            return 1;
                        }
                        else if (t.Level == 2 && t.Parent.Name == "Start Set Node" && t.Name == "启动工艺")
                        {
                            return 1;
                        }
                        else if (t.Level == 1 && t.Name == "Start Set Node")
                        {
                            return 0;
                        }
                        else if (t.Level == 2 && t.Parent.Name == "Move Node" && t.Name == "工艺终点")
                        {
                            return 1;
                        }
                        else if (t.Level == 1 && t.Name == "Move Node")
                        {
                            return 0;
                        }
                        else if (t.Level == 2 && t.Parent.Name == "Node")
                        {
                            // Level-2 nodes under Node are numbered after subtracting 8 from their
                            // index: Index 10 gives 2, while Index 3 gives -5 rather than -1.
                            return t.Index - 8;
                        }
                        return -1;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 从数据库中读取并显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db()
        {
            try
            {
                // The mutex is taken inside try, so the early return below when CurrentID is 0
                // still runs finally, which releases it, re-enables refreshing and redraws.
                DispensingKuka.GroupMutex.WaitOne();
                if (PLC.CurrentID == 0) return;
                // refreshEnabled stays false while the tree is rebuilt and is set back to true in
                // finally, after which the 3D view is redrawn once.
                refreshEnabled = false;
                // Only the first matching row is used; with no row the tree keeps just the header
                // root.
                List<Dis_row> rows = DispensingKuka.Dis_db.Find(PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                refreshEnabled = false;
                treeView1.Nodes.Clear();
                // The root's name is the current ID and its text shows ID, work-piece group and
                // edit number, e.g. GroupID:5-- WorkPieceIndex:2-- WorkObjIndex:0 for 5, 2 and 0.
                treeView1.Nodes.Add(new TreeListNode(PLC.CurrentID.ToString(), "GroupID:" + PLC.CurrentID.ToString() + "-- WorkPieceIndex:" + Dis.GroupIndex.ToString() + "-- WorkObjIndex:" + Dis.EditNum.ToString() + "", MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (rows.Count > 0)
                {
                    SaveNode temp = rows[0].Command.Deserialize<SaveNode>();
                    // A null result from Deserialize leaves the root empty without raising an
                    // error.
                    if (temp != null)
                    {
                        foreach (var i in temp.Nodes)
                        {
                            TreeListNode tmp = new TreeListNode();
                            // Each stored node is restored as a plain TreeListNode, turned into a
                            // command object by GetObject and back into a display node by GetNode,
                            // so the child added is the one GetNode builds, not tmp.
                            tmp.FormSaveNode(i);
                            treeView1.Nodes[0].Nodes.Add(DispensingKuka.GetNode(DispensingKuka.GetObject(tmp, Dis), Dis));
                            // The enabled flag comes from the restored tmp and is set on the child
                            // just added, the last one in the root's list.
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = tmp.Enabled;

                        }
                    }

                }
                // Stop then Start restarts Timer2's interval from now.
                Timer2.Stop();
                Timer2.Start();
                // Both history lists are emptied on load, so undo and redo cannot bring back a
                // tree from the previous program, and the buttons below end up disabled.
                Dis.NodeListA.Clear();
                Dis.NodeListB.Clear();
                treeView1.Expand(treeView1.Nodes[0]);//自动展开
                toolStripRedo.Enabled = Dis.NodeListB.Count > 0;
                toolStripUndo.Enabled = Dis.NodeListA.Count > 0;
                toolStripRedoItem.Enabled = toolStripRedo.Enabled;
                toolStripUndoItem.Enabled = toolStripUndo.Enabled;

            }
            catch (Exception e)
            {
                // Any failure, such as a bad row payload, is shown over the parent form and the
                // partly built tree is kept.
                MessageBox.Show(this.FindForm(), e.ToString());
            }
            finally
            {
                DispensingKuka.GroupMutex.ReleaseMutex();
                refreshEnabled = true;
                UpdateViewport(View3D);//读取刷新图行
            }

        }

        /// <summary>
        /// 从文件中读取并显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_file(string filepath)
        {
            try
            {
                if (PLC.CurrentID == 0) return;
                // Unlike Read_db no mutex is taken here, so finally only restores refreshing and
                // redraws.
                refreshEnabled = false;
                // A missing file throws and lands in the catch; an empty file leaves only the
                // header root.
                byte[] data = File.ReadAllBytes(filepath);
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(new TreeListNode(PLC.CurrentID.ToString(), "GroupID:" + PLC.CurrentID.ToString() + "-- WorkPieceIndex:" + Dis.GroupIndex.ToString() + "-- WorkObjIndex:" + Dis.EditNum.ToString() + "", MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (data != null && data.Length != 0)
                {
                    // Same rebuild path as Read_db, and the same SaveNode format Write_file and
                    // Write_db produce, so a saved file loads the same tree as a database row.
                    SaveNode temp = data.Deserialize<SaveNode>();
                    if (temp != null)
                    {
                        foreach (var i in temp.Nodes)
                        {
                            TreeListNode tmp = new TreeListNode();
                            tmp.FormSaveNode(i);
                            treeView1.Nodes[0].Nodes.Add(DispensingKuka.GetNode(DispensingKuka.GetObject(tmp, Dis), Dis));
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = tmp.Enabled;

                        }
                    }
                }
                Timer2.Stop();
                Timer2.Start();
                Dis.NodeListA.Clear();
                Dis.NodeListB.Clear();
                treeView1.Expand(treeView1.Nodes[0]);//自动展开
                toolStripRedo.Enabled = Dis.NodeListB.Count > 0;
                toolStripUndo.Enabled = Dis.NodeListA.Count > 0;
                toolStripRedoItem.Enabled = toolStripRedo.Enabled;
                toolStripUndoItem.Enabled = toolStripUndo.Enabled;
            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), e.ToString());
            }
            finally
            {
                refreshEnabled = true;
                UpdateViewport(View3D);//读取刷新图行
            }
        }

        /// <summary>
        /// 将值从界面写到文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_file(string filepath)
        {
            // With no current ID nothing is written and no message is shown.
            if (PLC.CurrentID == 0) return;
            try
            {

                byte[] data = new byte[0];
                // An empty tree writes no file at all, leaving any existing file at that path
                // untouched.
                if (treeView1.Nodes.Count > 0)
                {
                    // The whole tree under the header root is serialized as one SaveNode, the same
                    // bytes Write_db stores.
                    data = treeView1.Nodes[0].ToSaveNode().Serialize();
                    File.WriteAllBytes(filepath, data);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), e.ToString());
            }
        }

        /// <summary>
        /// 使用当前设置到当前设定的数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db()
        {
            // Returns before try, so the mutex is neither taken nor released.
            if (PLC.CurrentID == 0) return;
            try
            {
                DispensingKuka.GroupMutex.WaitOne();
                byte[] data = new byte[0];
                // Saving is delete-then-add: the first row for this ID, group and edit number is
                // removed before the new one is added.
                List<Dis_row> rows = DispensingKuka.Dis_db.Find(PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (rows.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(rows[0]);
                }
                // With an empty tree data stays zero length and that empty payload is still
                // stored.
                if (treeView1.Nodes.Count > 0)
                {
                    data = treeView1.Nodes[0].ToSaveNode().Serialize();
                }


                DispensingKuka.Dis_db.Add(PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, data);
                if (Dis.FollowDis.Count > 0)
                {
                    // Each follower group gets the same program under its own GroupIndex and this
                    // editor's EditNum; a failure for one follower is shown and the loop goes on
                    // with the next.
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<Dis_row> rows1 = DispensingKuka.Dis_db.Find(PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (rows1.Count > 0)
                            {
                                DispensingKuka.Dis_db.Del(rows1[0]);
                            }
                            // Clone gives each stored row its own byte array instead of sharing
                            // data.
                            DispensingKuka.Dis_db.Add(PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])data.Clone());
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(this.FindForm(), e.ToString());
                        }
                        finally
                        {
                            // The follower is flagged for update even when its copy failed.
                            DispensingKuka.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), e.ToString());
            }
            finally
            {
                // UpDate and the 3D refresh run even when saving failed, and before the mutex is
                // released.
                Dis.UpDate = true;
                Dis.D3ObjectUpdata();
                DispensingKuka.GroupMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 将界面上的内容发送到当前组别的指定ID处中
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(uint GroupIndex)
        {

            try
            {
                DispensingKuka.GroupMutex.WaitOne();
                byte[] data = new byte[0];
                // Writes the current tree to the given group instead of Dis.GroupIndex, and copies
                // nothing to FollowDis.
                List<Dis_row> rows = DispensingKuka.Dis_db.Find(PLC.CurrentID, GroupIndex, (int)Dis.EditNum);
                if (rows.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(rows[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    data = treeView1.Nodes[0].ToSaveNode().Serialize();
                }
                DispensingKuka.Dis_db.Add(PLC.CurrentID, GroupIndex, Dis.EditNum, data);
            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), e.ToString());
            }
            finally
            {
                // GroupIndex maps into the Dis array by subtracting StartNum: with StartNum 1,
                // group 3 is Dis[2]. A missing TreeView is created before that group is flagged
                // and redrawn.
                if (DispensingKuka.Dis[(int)GroupIndex - DispensingKuka.StartNum].TreeView == null)
                {
                    DispensingKuka.Dis[(int)GroupIndex - DispensingKuka.StartNum].TreeView = new DisTreeListViewKuka();
                }
                DispensingKuka.Dis[(int)GroupIndex - DispensingKuka.StartNum].UpDate = true;
                DispensingKuka.Dis[(int)GroupIndex - DispensingKuka.StartNum].D3ObjectUpdata();
                DispensingKuka.GroupMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// 将指定TreeView使用当前设置到当前设定的数据库
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(DisTreeListViewKuka treeView)
        {
            if (PLC.CurrentID == 0) return;
            try
            {
                DispensingKuka.GroupMutex.WaitOne();
                byte[] data = new byte[0];
                List<Dis_row> rows = DispensingKuka.Dis_db.Find(PLC.CurrentID, Dis.GroupIndex, (int)Dis.EditNum);
                if (rows.Count > 0)
                {
                    DispensingKuka.Dis_db.Del(rows[0]);
                }
                // Same steps as the parameterless overload, but the bytes come from the given tree
                // rather than treeView1, still stored under this editor's Dis.GroupIndex and
                // EditNum.
                if (treeView.Nodes.Count > 0)
                {
                    data = treeView.Nodes[0].ToSaveNode().Serialize();
                }


                DispensingKuka.Dis_db.Add(PLC.CurrentID, Dis.GroupIndex, Dis.EditNum, data);
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<Dis_row> rows1 = DispensingKuka.Dis_db.Find(PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[i]].GroupIndex, (int)Dis.EditNum);
                            if (rows1.Count > 0)
                            {
                                DispensingKuka.Dis_db.Del(rows1[0]);
                            }
                            DispensingKuka.Dis_db.Add(PLC.CurrentID, DispensingKuka.Dis[Dis.FollowDis[i]].GroupIndex, Dis.EditNum, (byte[])data.Clone());
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(this.FindForm(), e.ToString());
                        }
                        finally
                        {
                            DispensingKuka.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this.FindForm(), e.ToString());
            }
            finally
            {
                Dis.UpDate = true;
                Dis.D3ObjectUpdata();
                DispensingKuka.GroupMutex.ReleaseMutex();
            }
        }

        #region 恢复与重做

        /// <summary>
        /// Called before an edit: stores a clone of the current root in NodeListA, keeping at most
        /// the 100 newest snapshots, so the 101st add drops the oldest. Any new edit empties
        /// NodeListB, so redo only reaches steps that were undone since.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ADD_UndoList(DisTreeListViewKuka a)
        {
            Dis.NodeListA.Add(a.Nodes[0].Clone() as TreeListNode);//加入总列表
            if (Dis.NodeListA.Count > 100)
                Dis.NodeListA.RemoveAt(0);
            Dis.NodeListB.Clear();
            toolStripRedo.Enabled = Dis.NodeListB.Count > 0;
            toolStripUndo.Enabled = Dis.NodeListA.Count > 0;
            toolStripRedoItem.Enabled = toolStripRedo.Enabled;
            toolStripUndoItem.Enabled = toolStripUndo.Enabled;
        }

        /// <summary>
        /// Pushes the current root onto NodeListB and, when NodeListA has a snapshot, makes the
        /// newest one the root; logged as 回退. With NodeListA empty the current state is still
        /// pushed, so NodeListB grows without the tree changing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ADD_Redo(DisTreeListViewKuka a)
        {

            Dis.NodeListB.Add(a.Nodes[0].Clone() as TreeListNode);//加入总列表
            if (Dis.NodeListB.Count > 100)
                Dis.NodeListB.RemoveAt(0);
            if (Dis.NodeListA.Count > 0)
            {
                // The snapshot object itself is put in place of the root, not a copy, and it is
                // then removed from the list, so the list and the tree never share one node. The
                // root is swapped in place, so the tree never stands empty while the views refresh.
                a.Nodes[0] = Dis.NodeListA[Dis.NodeListA.Count - 1];
                Dis.NodeListA.RemoveAt(Dis.NodeListA.Count - 1);
                a.Nodes[0].Expand();
                // The log reads treeView1's root name, which is the restored tree when a is
                // treeView1.
                Base.AddLog(Base.LoginName + "," + LogName + " " + "回退" + "," + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }
            UpdateViewport(View3D);
            toolStripRedo.Enabled = Dis.NodeListB.Count > 0;
            toolStripUndo.Enabled = Dis.NodeListA.Count > 0;
            toolStripRedoItem.Enabled = toolStripRedo.Enabled;
            toolStripUndoItem.Enabled = toolStripUndo.Enabled;
        }

        /// <summary>
        /// Mirror of ADD_Redo: the current root goes onto NodeListA and the newest NodeListB
        /// snapshot becomes the root, logged as 重做. Unlike ADD_UndoList, this push does not clear
        /// NodeListB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ADD_Undo(DisTreeListViewKuka a)
        {
            Dis.NodeListA.Add(a.Nodes[0].Clone() as TreeListNode);//加入总列表
            if (Dis.NodeListA.Count > 100)
                Dis.NodeListA.RemoveAt(0);
            if (Dis.NodeListB.Count > 0)
            {
                a.Nodes[0] = Dis.NodeListB[Dis.NodeListB.Count - 1];
                Dis.NodeListB.RemoveAt(Dis.NodeListB.Count - 1);
                a.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + "," + LogName + " " + "重做" + "," + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);
            }
            UpdateViewport(View3D);
            toolStripRedo.Enabled = Dis.NodeListB.Count > 0;
            toolStripUndo.Enabled = Dis.NodeListA.Count > 0;
            toolStripRedoItem.Enabled = toolStripRedo.Enabled;
            toolStripUndoItem.Enabled = toolStripUndo.Enabled;
        }
        #endregion

        /// <summary>
        /// 将界面的当前行使用Index之前获取XYZABC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        XYZABCPosition GetPosition(int Index)
        {
            // A default-constructed pose is returned when no row from Index down to 0 is a motion
            // command.
            XYZABCPosition temp = new XYZABCPosition();
            // Walks back from Index to row 0 and returns the pose of the first motion row: for
            // Index 5 where rows 5 and 4 are not motion and row 3 is a Line, t reaches 2 and row
            // 3's XYZABC is returned. Index must lie within the root's child list.
            for (int t = 0; t <= Index; t++)
            {
                // Single-point commands (move, start, line, arc pass, dot) give their own X to C,
                // each cast to float.
                if (treeView1.Nodes[0].Nodes[Index - t].Name == DisLanguage.Move.DisLanguage)
                {
                    DispensingKuka.DJ_Move nn = new DispensingKuka.DJ_Move();
                    nn.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)nn.X;
                    temp.Y = (float)nn.Y;
                    temp.Z = (float)nn.Z;
                    temp.A = (float)nn.A;
                    temp.B = (float)nn.B;
                    temp.C = (float)nn.C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == DispensingKuka.CmdObjID_Start)
                {
                    DispensingKuka.DJ_Start nn = new DispensingKuka.DJ_Start();
                    nn.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)nn.X;
                    temp.Y = (float)nn.Y;
                    temp.Z = (float)nn.Z;
                    temp.A = (float)nn.A;
                    temp.B = (float)nn.B;
                    temp.C = (float)nn.C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == "Line")
                {
                    DispensingKuka.DJ_Line mm = new DispensingKuka.DJ_Line();
                    mm.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)mm.X;
                    temp.Y = (float)mm.Y;
                    temp.Z = (float)mm.Z;
                    temp.A = (float)mm.A;
                    temp.B = (float)mm.B;
                    temp.C = (float)mm.C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == "DJ Arc")
                {
                    DispensingKuka.DJ_Arc_Pass nn = new DispensingKuka.DJ_Arc_Pass();
                    nn.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)nn.X;
                    temp.Y = (float)nn.Y;
                    temp.Z = (float)nn.Z;
                    temp.A = (float)nn.A;
                    temp.B = (float)nn.B;
                    temp.C = (float)nn.C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332))
                {
                    DispensingKuka.DJ_Dot nn = new DispensingKuka.DJ_Dot();
                    nn.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)nn.X;
                    temp.Y = (float)nn.Y;
                    temp.Z = (float)nn.Z;
                    temp.A = (float)nn.A;
                    temp.B = (float)nn.B;
                    temp.C = (float)nn.C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == "DJ Line")
                {
                    // Multi-point commands (DJ Line, Curve) give the pose of their last point,
                    // where the path ends.
                    DispensingKuka.DJ_Lines temps = new DispensingKuka.DJ_Lines();
                    temps.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)temps.Position[temps.Position.Count - 1].X;
                    temp.Y = (float)temps.Position[temps.Position.Count - 1].Y;
                    temp.Z = (float)temps.Position[temps.Position.Count - 1].Z;
                    temp.A = (float)temps.Position[temps.Position.Count - 1].A;
                    temp.B = (float)temps.Position[temps.Position.Count - 1].B;
                    temp.C = (float)temps.Position[temps.Position.Count - 1].C;
                    return temp;
                }
                else if (treeView1.Nodes[0].Nodes[Index - t].Name == "Curve")
                {
                    DispensingKuka.DJ_Curve temps = new DispensingKuka.DJ_Curve();
                    temps.ToObj(treeView1.Nodes[0].Nodes[Index - t]);
                    temp.X = (float)temps.Position[temps.Position.Count - 1].X;
                    temp.Y = (float)temps.Position[temps.Position.Count - 1].Y;
                    temp.Z = (float)temps.Position[temps.Position.Count - 1].Z;
                    temp.A = (float)temps.Position[temps.Position.Count - 1].A;
                    temp.B = (float)temps.Position[temps.Position.Count - 1].B;
                    temp.C = (float)temps.Position[temps.Position.Count - 1].C;
                    return temp;
                }
            }
            return temp;
        }
    }
}
