using DrawingPanel;
using PLC.Control.Main;
using PLC.DispensingEx;
using PLC.DispensingEx.DispensingArcEx;
using PLC.YKM.YKM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        /// <summary>
        /// 撤销
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView1_Undo(DisArcTreeListView t_tree)
        {
            Dis.RedoStack.Add((TreeListNode)t_tree.Nodes[0].Clone());
            if (Dis.RedoStack.Count > 100)
            {
                Dis.RedoStack.RemoveAt(0);
            }

            if (Dis.UndoStack.Count > 0)
            {
                t_tree.Nodes.Clear();
                t_tree.Nodes.Add(Dis.UndoStack[Dis.UndoStack.Count - 1]);
                Dis.UndoStack.RemoveAt(Dis.UndoStack.Count - 1);
                t_tree.Nodes[0].Expand();
                Base.AddLog(Base.LoginName + "撤销「" + LogName + "」 「" + treeView1.Nodes[0].Name + "」");
                treeView1.OnNodeValueChanged(null);
            }

            TdeftCTE4X.Enabled = Dis.UndoStack.Count > 0;
            iG8frmtjfF.Enabled = Dis.RedoStack.Count > 0;
            KEWflgDX0E.Enabled = TdeftCTE4X.Enabled;
            Mv8fFAX0rA.Enabled = iG8frmtjfF.Enabled;
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddNode(DJ_Type type)
        {
            if (Language.MessageBox_Show(this.FindForm(),
               new Language.Message($"是否添加节点 {DispensingArc.CmdMessages.String[(int)type]} ？",
               $"Whether to add node {DispensingArc.CmdMessages.String[(int)type]} ?",
               $"ノードを追加するかどうか {DispensingArc.CmdMessages.String[(int)type]} ？",
               $"노드를 추가 하시겠습니까 {DispensingArc.CmdMessages.String[(int)type]}?",
               $"是否添加節點 {DispensingArc.CmdMessages.String[(int)type]} ？"),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.OK)
            {
                return;
            }

            switch (type)
            {
                case DJ_Type.DISPENSING_INIT:
                    {
                        DispensingArc.DJ_Init sDJ = new DispensingArc.DJ_Init();
                        sDJ.Init(Dis);
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, sDJ.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_SET_MOVE_SELECT:
                    {
                        DispensingArc.DJ_SetMoveSelect setMoveSelect = new DispensingArc.DJ_SetMoveSelect();
                        setMoveSelect.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, setMoveSelect.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_CIRCULAR:
                    {
                        DispensingArc.DJ_Circular scDJ = new DispensingArc.DJ_Circular();
                        scDJ.Init(Dis);
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, scDJ.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_RUNWAY:
                    {
                        DispensingArc.DJ_Runway paoDao = new DispensingArc.DJ_Runway();
                        paoDao.Init(Dis);
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, paoDao.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_VISION:
                    {
                        DispensingArc.DJ_Vision vision = new DispensingArc.DJ_Vision();
                        vision.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, vision.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_CALCULATE:
                    {
                        DispensingArc.DJ_Calculate calculate = new DispensingArc.DJ_Calculate();
                        calculate.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, calculate.ToNode());
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_AOI:
                    {
                        DispensingArc.DJ_AOI aOI = new DispensingArc.DJ_AOI();
                        aOI.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, aOI.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_ALTIMETRY:
                    {
                        DispensingArc.DJ_Altimetry dj = new DispensingArc.DJ_Altimetry();
                        dj.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dj.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                case DJ_Type.DISPENSING_ACTION:
                    {
                        DispensingArc.DJ_Action dJ_Action = new DispensingArc.DJ_Action();
                        dJ_Action.Init();
                        Undo(treeView1);
                        treeView1.Nodes[0].Nodes.Insert(SelectionPosition + 1, dJ_Action.ToNode(Dis));
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition + 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition + 1].Name));
                        treeView1.SelectedObject = treeView1.Nodes[0].Nodes[SelectionPosition + 1];
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 插入复制内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertCheckToolStripMenuItem_Click()
        {
            if (rCmf5Ci6uM.Count > 0 && SelectionPosition >= 0)
            {
                Undo(treeView1);
                treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, rCmf5Ci6uM.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));
            }
        }

        /// <summary>
        /// 复制选择内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void copyCheckToolStripMenuItem_Click()
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                rCmf5Ci6uM.Clear();
                foreach (var item in treeView1.SelectedNodes)
                {
                    TreeListNode newnode = (TreeListNode)item.Clone();
                    rCmf5Ci6uM.Add(newnode);
                }
                pfaRLqp8hY.Enabled = true;
                a0pfenG1Q5.Enabled = true;
                hQ0RjYiD87.Enabled = true;
                RH0fdDglOI.Enabled = true;
            }
        }

        /// <summary>
        /// 剪切选择内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cutCheckToolStripMenuItem_Click()
        {
            if (Language.MessageBox_Show(this.FindForm(), new Language.Message("是否剪切选择内容 ?", "To cut the selected content?", "選択した内容をカットしますか？", "선택한 내용 잘라 내시겠습니까?", "是否剪切選擇內容 ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.SelectedNodes.Count > 0)
                {
                    Undo(treeView1);
                    Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));

                    rCmf5Ci6uM.Clear();
                    foreach (var item in treeView1.SelectedNodes)
                    {
                        if (item.Name == "DISPENSING_AOI")
                        {
                            foreach (var item1 in item.Nodes)
                            {
                                if (item1.Name == "跳过")
                                {
                                    item1.Value = 1;
                                }
                                else if (item1.Name == "MarkSkip")
                                {
                                    item1.Value = 1;
                                }
                            }
                        }
                        rCmf5Ci6uM.Add(item);
                    }
                    foreach (var item in treeView1.SelectedNodes)
                    {
                        treeView1.Nodes[0].Nodes.Remove(item);
                    }
                    pfaRLqp8hY.Enabled = true;
                    a0pfenG1Q5.Enabled = true;
                    hQ0RjYiD87.Enabled = true;
                    RH0fdDglOI.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pasteToolStripMenuItem_Click()
        {
            if (rCmf5Ci6uM == null)
            {
                return;
            }
            if (SelectionPosition >= 0)
            {
                Undo(treeView1);
                int x = SelectionPosition;
                treeView1.Nodes[0].Nodes.RemoveAt(x);
                treeView1.Nodes[0].Nodes.InsertRange(x, rCmf5Ci6uM.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, x, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[x].Name));
            }
            else
            {
                Undo(treeView1);
                treeView1.Nodes[0].Nodes.AddRange(rCmf5Ci6uM.Select(n => (TreeListNode)n.Clone()).ToArray());
                Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
            }

        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteSelectedToolStripMenuItem_Click()
        {
            if (Language.MessageBox_Show(this.FindForm(), new Language.Message("是否删除选中节点 ?", "Whether to delete the selected node?", "選択したノードを削除しますか？", "선택한 노드를 삭제 하시겠습니까?", "是否刪除選中節點 ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.SelectedNodes.Count > 0)
                {
                    Undo(treeView1);
                    foreach (var item in treeView1.SelectedNodes)
                    {
                        Base.AddLog(string.Format("{0} {1} 位置 : {2} {3} {4} ", Base.LoginName, LogName, item.Index, treeView1.Nodes[0].Name, item.Name));
                        treeView1.Nodes[0].Nodes.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// 删除轨迹
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteAllDispensingToolStripMenuItem_Click()
        {
            if (Language.MessageBox_Show(this.FindForm(), new Language.Message("是否删除全部节点 ?", "Whether to delete all nodes?", "すべてのノードを削除しますか？", "모든 노드를 삭제 하시겠습니까?", "是否删除全部節點 ?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.Nodes[0].Nodes.Count > 0)
                {
                    Undo(treeView1);
                    treeView1.Nodes[0].Nodes.Clear();
                    Base.AddLog(Base.LoginName + "「" + LogName + "」 删除 「" + treeView1.Nodes[0].Name);
                }
            }
        }

        /// <summary>
        /// 节点上移
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnMoveUp_Click()
        {
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }

            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            if (treeView1.SelectedNodes[0].Level != 1)
            {
                return;
            }
            if (SelectionPosition <= 0)
            {
                return;
            }
            Undo(treeView1);
            TreeListNode curRow = treeView1.SelectedNodes[0];
            TreeListNode upRow = curRow.PrevNode;
            if (upRow != null && curRow.Parent != null)
            {
                int index = upRow.Index;
                curRow.Parent.Nodes.Remove(curRow);
                curRow.Parent.Nodes.Insert(index, curRow);
            }
        }

        /// <summary>
        /// 节点下移
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnMoveDown_Click()
        {
            if (treeView1.Nodes[0].Nodes.Count == 0)
            {
                return;
            }
            if (treeView1.SelectedNodes.Count != 1)
            {
                return;
            }
            if (treeView1.SelectedNodes[0].Level != 1)
            {
                return;
            }
            if (SelectionPosition >= treeView1.Nodes[0].Nodes.Count - 1)
            {
                return;
            }
            if (SelectionPosition < 0)
            {
                return;
            }
            Undo(treeView1);
            TreeListNode curRow = treeView1.SelectedNodes[0];
            TreeListNode downRow = curRow.NextNode;
            if (downRow != null && curRow.Parent != null)
            {
                int index = downRow.Index;
                curRow.Parent.Nodes.Remove(curRow);
                curRow.Parent.Nodes.Insert(index, curRow);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DispensingEdit_Load(object sender, EventArgs e)
        {
            bUIfPjhSMn = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 称重ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormatToListToolStripMenuItem_Click()
        {  
            GPwfnf4nBB.Visible = true;
            TxEfuDnZRd.Visible = true;
            UcUfISP7fo.Visible = true;
            DUaRQPRUMT.Visible = false;
            lJ8f16nZSs.Visible = true;
            kXuf3pbQZi.Visible= true;
            RHCfJ39VEc.Visible = Dis.AOI.Count > 0;
            lFgfOQKaCm.Visible = true;
            v0jfWeTWOi.Visible = Dis.Action.Count>0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            treeView1.Dis = this.Dis;
            this.Dis.TreeView = treeView1;
            LogName = "点胶组 " + this.Dis.GroupIndex.ToString();

            Base.SetManualNum(this, this.Dis.ProgramNum);
            FormatToListToolStripMenuItem_Click();
            bUIfPjhSMn = false;
            pfaRLqp8hY.Enabled = false;
            a0pfenG1Q5.Enabled = false;
            hQ0RjYiD87.Enabled = false;
            RH0fdDglOI.Enabled = false;

            Mv8fFAX0rA.Enabled = false;
            KEWflgDX0E.Enabled = false;

            if (CopyStr.Count > 0)
            {
                Ap4fmH3KAt.Visible = true;
                yVxfBClVsy.Visible = true;
                yVxfBClVsy.Items.Clear();
                for (int i = 0; i < CopyStr.Count; i++)
                {
                    yVxfBClVsy.Items.Add("布局 " + CopyStr[i].ToString() + " 类型");
                }
                yVxfBClVsy.SelectedIndex = 0;
            }
            else
            {
                Ap4fmH3KAt.Visible = false;
                yVxfBClVsy.Visible = false;
            }

            for (int i = 0; i < this.Dis.MoveOffset.Count; i++)
            {
                if (Language.IsDefaultCulture)
                {
                    e6uRT5nGRi.Items.Add(this.Dis.MoveOffset.Str[i]);
                }
                else
                {
                    e6uRT5nGRi.Items.Add(this.Dis.MoveOffset.StrE[i]);
                }
            }
            e6uRT5nGRi.SelectedIndex = 0;
            Read_db();
            bUIfPjhSMn = true;
            aLBR2dPluW.Start();
        }
    }
}
