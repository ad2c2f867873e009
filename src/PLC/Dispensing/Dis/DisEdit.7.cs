/*
 * Edits the list of dispensing steps kept as the children of the first root node of treeView1, and
 * sets up the editor when it loads. Copy, cut and the two paste methods share the buffer
 * fuDQYGoiFa, and paste and move use SelectionPosition as the row index. Copy fills the buffer
 * with clones; cut fills it with the removed nodes themselves. PasteInsert refills the buffer with
 * clones after inserting, so a later paste adds new nodes. Each editing step calls
 * LockForm(treeView1) before it changes the tree, and most of them log through Base.AddLog with
 * the LogName that the load handler builds.
 */
using PLC.Control.Main;
using PLC.Dispensing.Data;
using PLC.DispensingEx;
using PLC.Viewport.Main;
using System;
using System.Windows.Forms;
using System.Windows.Media;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// Inserts the buffer just after the selected row. For example, with SelectionPosition 2
        /// and three buffered nodes, they land at indexes 3, 4 and 5 and the later rows shift down
        /// by three. Nothing happens if the buffer is empty or no row is selected.
        /// </summary>
        private void PasteInsert()
        {
            if (fuDQYGoiFa.Count > 0 && SelectionPosition >= 0)
            {
                LockForm(treeView1);
                // The array is taken before the buffer is cleared, because the buffer is refilled
                // from these same nodes below.
                TreeListNode[] pasted = fuDQYGoiFa.ToArray();
                treeView1.Nodes[0].Nodes.InsertRange(SelectionPosition + 1, pasted);
                // The buffered instances now belong to the tree, so the buffer is refilled with
                // clones of them. A second paste then inserts new nodes instead of moving the ones
                // just placed.
                fuDQYGoiFa.Clear();
                foreach (TreeListNode node in pasted)
                {
                    fuDQYGoiFa.Add((TreeListNode)node.Clone());
                }
                // Logs the selection index and the name of the row at that index, which is the row
                // the paste went after.
                Base.AddLog(string.Format("{0} \t{1}\t进行 \t粘贴{2}行 {3}》{4}", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));
            }
        }

        /// <summary>
        /// Replaces the buffer with clones of every selected row and leaves the tree unchanged.
        /// With no selection the buffer keeps its earlier content.
        /// </summary>
        private void CopyNodes()
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                fuDQYGoiFa.Clear();
                foreach (TreeListNode subnode in treeView1.SelectedNodes)
                {
                    TreeListNode node1 = (TreeListNode)subnode.Clone();
                    // For subprogram rows, the "(KEY)" and "(YS出)" children are set to 1 on the
                    // clone only, so the row still in the tree keeps its values.
                    if (subnode.Name == nameof(DispensingEx.DispensingEx.DJ_Type.SubPro))
                    {
                        //子程序最后插入已执行设置为1
                        foreach (TreeListNode node2 in node1.Nodes)
                        {
                            if (node2.Name == "(KEY)")
                            {
                                node2.Value = 1;
                            }
                            else if (node2.Name == "(YS出)")
                            {
                                node2.Value = 1;
                            }
                        }
                    }
                    fuDQYGoiFa.Add(node1);
                }
                // These four controls are disabled by the load handler and are enabled only once
                // copy or cut has filled the buffer.
                ErZCA8YTkG.Enabled = true;
                oqbC5vluDL.Enabled = true;
                pwhC87wTsp.Enabled = true;
                ghMCPYcZEy.Enabled = true;
            }
        }

        /// <summary>
        /// Asks for confirmation first, and Cancel changes nothing. Unlike copy, the buffer
        /// receives the selected node instances themselves, and the subprogram flags are set
        /// directly on those nodes.
        /// </summary>
        private void CutNodes()
        {
            if (Language.MessageBox_Show(FindForm(), new Language.Message("提示", "是否剪切？", "请确认", "Tip", "剪切しますか？"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.SelectedNodes.Count > 0)
                {
                    LockForm(treeView1);
                    // Logged before any removal, so the row at SelectionPosition still exists when
                    // its name is read.
                    Base.AddLog(string.Format("{0} \t{1}\t进行 \t剪切{2}行 {3}》{4}", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));
                    fuDQYGoiFa.Clear();
                    foreach (TreeListNode subnode in treeView1.SelectedNodes)
                    {
                        if (subnode.Name == nameof(DispensingEx.DispensingEx.DJ_Type.SubPro))
                        {
                            //子程序最后插入已执行设置为1
                            foreach (TreeListNode node2 in subnode.Nodes)
                            {
                                if (node2.Name == "(KEY)")
                                {
                                    node2.Value = 1;
                                }
                                else if (node2.Name == "(YS出)")
                                {
                                    node2.Value = 1;
                                }
                            }
                        }
                        fuDQYGoiFa.Add(subnode);
                    }
                    // Rows are removed in a second pass, after the buffer already holds them.
                    foreach (TreeListNode node in treeView1.SelectedNodes)
                    {
                        treeView1.Nodes[0].Nodes.Remove(node);
                    }
                    ErZCA8YTkG.Enabled = true;
                    oqbC5vluDL.Enabled = true;
                    pwhC87wTsp.Enabled = true;
                    ghMCPYcZEy.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Replaces the selected row with the whole buffer. For example, with the selection at 4
        /// and two buffered nodes, row 4 is removed and the buffered nodes take indexes 4 and 5, so
        /// later rows shift by one. With no selection the buffer is appended at the end. Unlike
        /// PasteInsert, the buffer is not replaced by clones afterwards.
        /// </summary>
        private void PasteOverwrite()
        {
            if (fuDQYGoiFa == null)
            {
                return;
            }
            if (SelectionPosition >= 0)
            {
                LockForm(treeView1);
                int index = SelectionPosition;
                treeView1.Nodes[0].Nodes.RemoveAt(index);
                treeView1.Nodes[0].Nodes.InsertRange(index, fuDQYGoiFa.ToArray());
                // The name logged is that of the node now at index, which is the first pasted
                // node.
                Base.AddLog(string.Format("{0} \t{1}\t进行 \t覆盖粘贴{2}行 {3}》{4}", Base.LoginName, LogName, index, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[index].Name));
            }
            else
            {
                LockForm(treeView1);
                treeView1.Nodes[0].Nodes.AddRange(fuDQYGoiFa.ToArray());
                // With no selection, the logged index is that of the last row after appending,
                // which holds the last pasted node.
                Base.AddLog(string.Format("{0} \t{1}\t进行 \t覆盖粘贴{2}行 {3}》{4}", Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
            }
        }

        /// <summary>
        /// Removes every selected row after confirmation.
        /// </summary>
        private void DeleteNodes()
        {
            if (Language.MessageBox_Show(FindForm(), new Language.Message("提示", "是否删除？", "请确认", "Tip", "削除します?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.SelectedNodes.Count > 0)
                {
                    LockForm(treeView1);
                    foreach (TreeListNode node in treeView1.SelectedNodes)
                    {
                        // Each row is logged with its index at the moment of removal, so earlier
                        // removals shift later indexes. For example, if rows 2 and 5 are selected
                        // and row 2 goes first, the other row is logged as 4.
                        Base.AddLog(string.Format("{0} \t{1}\t进行 \t删除{2}行 {3}》{4}", Base.LoginName, LogName, node.Index, treeView1.Nodes[0].Name, node.Name));
                        treeView1.Nodes[0].Nodes.Remove(node);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all rows after confirmation. An already empty list skips both the lock and the
        /// log.
        /// </summary>
        private void ClearNodes()
        {
            if (Language.MessageBox_Show(FindForm(), new Language.Message("提示", "是否清空列表？", "请确认", "Tip", "リストをクリアしますか?"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                if (treeView1.Nodes[0].Nodes.Count > 0)
                {
                    LockForm(treeView1);
                    treeView1.Nodes[0].Nodes.Clear();
                    // The root's name is still readable here because only its children were
                    // cleared.
                    Base.AddLog(Base.LoginName + " \t" + LogName + "\t进行 清空列表" + treeView1.Nodes[0].Name);
                }
            }
        }

        /// <summary>
        /// Moves the single selected row one place up. It returns when there is no selection or the
        /// first row is selected (SelectionPosition ≤ 0), when the list is empty, or when more than
        /// one row is selected.
        /// </summary>
        private void MoveUp()
        {
            if (SelectionPosition <= 0)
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
            LockForm(treeView1);
            TreeListNode currNode = treeView1.SelectedMoveNodes[0];
            TreeListNode insertNode = currNode.PrevNode;
            if (insertNode != null && currNode.Parent != null)
            {
                // The previous sibling's index is read before removal. For example, with the
                // current row at 3 and the previous at 2, the current row is removed and
                // reinserted at 2, and the previous row ends at 3.
                int index = insertNode.Index;
                currNode.Parent.Nodes.Remove(currNode);
                currNode.Parent.Nodes.Insert(index, currNode);
            }
        }

        /// <summary>
        /// Moves the single selected row one place down. It uses the same guards as MoveUp, and it
        /// also returns when the last row is selected.
        /// </summary>
        private void MoveDown()
        {
            if (SelectionPosition < 0)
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
            if (SelectionPosition >= treeView1.Nodes[0].Nodes.Count - 1)
            {
                return;
            }
            LockForm(treeView1);
            TreeListNode currNode = treeView1.SelectedMoveNodes[0];
            TreeListNode insertNode = currNode.NextNode;
            if (insertNode != null && currNode.Parent != null)
            {
                // For example, with the current row at 2 and the next at 3, removing the current
                // row shifts the next one to 2, and inserting at 3 places the current row after
                // it.
                int index = insertNode.Index;
                currNode.Parent.Nodes.Remove(currNode);
                currNode.Parent.Nodes.Insert(index, currNode);
            }
        }

        /// <summary>
        /// Event handler that clears NwRQU02uva. The load handler also holds it false during setup
        /// and sets it true only at the end.
        /// </summary>
        private void ResetFlag(object sender, EventArgs e)
        {
            NwRQU02uva = false;
        }

        /// <summary>
        /// Event handler that redraws the ROI box in View3D with the same call the load handler
        /// uses.
        /// </summary>
        private void RefreshRoiBox(object sender, EventArgs e)
        {
            ShowRoiBox(View3D);
        }

        /// <summary>
        /// For each step type listed in EditStr, sets the visibility of the matching control or
        /// controls. Types absent from EditStr leave their controls as they were.
        /// </summary>
        private void ShowEditTypes()
        {
            for (int i = 0; i < EditStr.Count; i++)
            {
                if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.GoOrgP)
                {
                    oDHZxLlIb2.Visible = true;
                    y1TZZWjmyH.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.GoOrgZ)
                {
                    bxeQdtbOjE.Visible = true;
                    rYXCbmtjLJ.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.GoOrgRz)
                {
                    jpIQM4kAsW.Visible = true;
                    xO5CvOCEgr.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Move)
                {
                    HtjQuT2LSI.Visible = true;
                    dwKCerQwfG.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.MoveOffset)
                {
                    wLfQWs8iKy.Visible = true;
                    kfXCdDBjjk.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Draw)
                {
                    gUWQgNHtmU.Visible = true;
                    PAaCMUYU4A.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.DrawEx)
                {
                    pt9QILKYFr.Visible = true;
                    MVcCmmN0So.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.DrawJump)
                {
                    H7YQ0oODFg.Visible = true;
                    AbICB23Edv.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Time)
                {
                    kWiCiUqXj1.Visible = true;
                    DDDCwPWk4V.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.IO_OUT)
                {
                    Y4lCOwD76W.Visible = true;
                    kf5Ca9LS97.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Speed)
                {
                    jJTQmCnyeO.Visible = true;
                    zjbCoeL9HQ.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Valve)
                {
                    // Types tied to a configured list (Valve, YOut, XIn, AxisExt, AOI, Action) are
                    // shown only when that list has at least one entry, and are set hidden when it
                    // is empty.
                    Pn2QikxSwp.Visible = Dis.Valve.Count > 0;
                    tq1CnDwmaE.Visible = Dis.Valve.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.IO_YOUT)
                {
                    SMtQsrEPrF.Visible = Dis.YOut.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.IO_XIN)
                {
                    R8lQFLXAnU.Visible = Dis.XIn.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Ext)
                {
                    yw3QlFrJnO.Visible = Dis.AxisExt.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.SubPro)
                {
                    JaiQ1rCobd.Visible = true;
                    mAVCuOPvas.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Other)
                {
                    NeUQ3W2CcT.Visible = true;
                    plyCWqEtjj.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.CurPos)
                {
                    // CurPos is shown only in the AutoMulDisFlying table mode.
                    phyQJxEf0j.Visible = Dis.Mode == DispensingEx.DispensingEx.TableMode.AutoMulDisFlying;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.ExtZ)
                {
                    iPPC4jbBjL.Visible = Dis.AxisExt.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.TrayPos)
                {
                    VABCkmMHiX.Visible = true;
                    IxMCgHQmm3.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.TrayPos2)
                {
                    wT8CFklutp.Visible = true;
                    SKeCIMHmmS.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.AOI)
                {
                    d0fClWsITl.Visible = Dis.AOI.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.VIS)
                {
                    GSXCzRkiO4.Visible = true;
                    c0tC0ZDqrq.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Action)
                {
                    XYuQB9mcmg.Visible = Dis.Action.Count > 0;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.RFID)
                {
                    UNKZRsjRTd.Visible = true;
                    fo8C1sZ78X.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Light)
                {
                    WX2ZNlmWVk.Visible = true;
                    d6nZUuYCP6.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Tool)
                {
                    U6lZSeduTX.Visible = true;
                    kYWC3nw2pB.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Torque)
                {
                    zYXQw39CLP.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.TorqueEx)
                {
                    j9HQabL8tc.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.CopyP)
                {
                    uqjZ5jvxXs.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.DrawMove)
                {
                    qhIZPijubi.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Elevation)
                {
                    yspZpTbEml.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.Shift)
                {
                    od4QoJniF8.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.ShiftAD)
                {
                    Ak2ZAVChX4.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.MulXYZ)
                {
                    Ke7Zytlqqt.Visible = true;
                    zo3ZQubi6j.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.MulIoOutput)
                {
                    okbZE0hQam.Visible = true;
                    cVQZ6Uapxr.Visible = true;
                }
                else if (EditStr[i] == DispensingEx.DispensingEx.DJ_Type.MulAOI)
                {
                    xuFZ9T8ADq.Visible = true;
                    v0jZC0XhOD.Visible = true;
                }
            }
        }

        private void DisEdit_Load(object sender, EventArgs e)
        {
            // The theme is applied before the DesignMode return, so the designer view gets it too.
            ChangeTheme(BaseTheme.CurrTheme);
            if (DesignMode)
            {
                return;
            }
            // Links the tree view and the table object to each other.
            treeView1.TableWin = Dis;
            Dis.TreeView = treeView1;

            // LogName is the prefix every edit log in this editor uses, for example "载台-1" for
            // group index 1.
            LogName = ("载台-" + Dis.GroupIndex.ToString());

            View3D.Viewport3D.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(40, 40, 40));

            // Everything after this point runs only at run time, because the DesignMode check
            // above returns early.
            Base.SetManualNum(this, Dis.ProgramNum);
            //点胶类型
            ShowEditTypes();
            // View rotation is enabled only in the two multi-dispense flying modes.
            if (Dis.Mode == DispensingEx.DispensingEx.TableMode.AutoMulDisFlying || Dis.Mode == DispensingEx.DispensingEx.TableMode.ManualMulDisFlying)
            {
                View3D.CanRotate = true;
            }

            // Held false during setup and set true only after the lists are filled and the
            // language handler is attached.
            NwRQU02uva = false;
            // Six controls start disabled. Copy and cut enable four of them later.
            ErZCA8YTkG.Enabled = false;
            oqbC5vluDL.Enabled = false;
            pwhC87wTsp.Enabled = false;
            ghMCPYcZEy.Enabled = false;
            HPfCDMXRAZ.Enabled = false;
            l2vCqfr3AY.Enabled = false;
            // For example, CopyStr {3, 7} fills the list with "编号(3)" and "编号(7)" and selects the
            // first; an empty CopyStr hides both controls.
            if (CopyStr.Count > 0)
            {
                tgtZeCE7NO.Visible = true;
                xmOZdoNtJ2.Visible = true;
                xmOZdoNtJ2.Items.Clear();
                for (int i = 0; i < CopyStr.Count; i++)
                {
                    xmOZdoNtJ2.Items.Add("编号(" + CopyStr[i].ToString() + ")");
                }
                xmOZdoNtJ2.SelectedIndex = 0;
            }
            else
            {
                tgtZeCE7NO.Visible = false;
                xmOZdoNtJ2.Visible = false;
            }
            LkwZDKfTyv.Items.Clear();
            for (int i = 0; i < Dis.MoveOffset.Count; i++)
            {
                // Labels are read by index from MoveOffsetMessages.String up to MoveOffset.Count,
                // so that string list needs at least as many entries.
                LkwZDKfTyv.Items.Add(Dis.MoveOffsetMessages.String[i]);
            }
            // The first move offset is selected when at least one is configured.
            if (LkwZDKfTyv.Items.Count > 0)
            {
                LkwZDKfTyv.SelectedIndex = 0;
            }
            UfHZcPPETt.Items.Clear();
            // Lists subprograms 0 to SubNo−1. For example, SubNo 3 gives "子程序0" to "子程序2", and
            // Dis.EditNum picks the selected one, so it must be below SubNo. With SubNo 0 the list
            // is hidden.
            for (int i = 0; i < Dis.SubNo; i++)
            {
                UfHZcPPETt.Items.Add("子程序" + i.ToString());
            }
            if (UfHZcPPETt.Items.Count > 0)
            {
                UfHZcPPETt.SelectedIndex = (int)Dis.EditNum;
            }
            else
            {
                UfHZcPPETt.Visible = false;
            }
            // Refreshes the shown objects, then clears the overlays and redraws the ROI box.
            ShowObjectEx();
            //清空overlay
            View3D.Overlays.Default.Clear();
            //显示roiBox
            ShowRoiBox(View3D);
            // Subscribes to language changes so the move-offset labels can be rebuilt in the new
            // language.
            Language.FormLanguageChange += Language_FormLanguageChange;
            NwRQU02uva = true;

            // The table and viewport events are attached only after the controls have been filled.
            Dis.DisStart += Dis_DisStart;
            Dis.RunComplete += Dis_RunComplete;
            Dis.RunStart += Dis_RunStart;
            Dis.RunStop += Dis_RunStop;
            Dis.MarkChange += Dis_ColAssist;
            View3D.RoiChanged += View3D_RoiChanged;
            View3D.SelectChanged += View3D_SelectChanged;
            DErQtQ7AV8.Start();
        }

        /// <summary>
        /// Rebuilds the move-offset list with the current language's strings and restores the
        /// previous selection by index. This works because the item count is unchanged; an earlier
        /// −1 restores no selection.
        /// </summary>
        private void Language_FormLanguageChange(string RelevantForm, string LClass)
        {
            double count = LkwZDKfTyv.SelectedIndex;
            LkwZDKfTyv.Items.Clear();
            for (int i = 0; i < Dis.MoveOffset.Count; i++)
            {
                LkwZDKfTyv.Items.Add(Dis.MoveOffsetMessages.String[i]);
            }
            LkwZDKfTyv.SelectedIndex = (int)count;
        }
    }
}
