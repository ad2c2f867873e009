/*
 * Edits the arc dispensing program of one DispensingArc group as a tree in treeView1, and stores
 * it in DispensingArc.Dis_db as a serialized row keyed by PLC.Data.PLC.CurrentID, Dis.GroupIndex
 * and 0. Read_db rebuilds the tree from that row and at once writes it back. The Write_db
 * overloads serialize the root node, replace the row and copy the same bytes to each group listed
 * in Dis.FollowDis. All database work runs under the shared DispensingArc.uMnRJdOq1r mutex. Enable
 * and disable call PushUndo before changing nodes, which snapshots the root into Dis.Wc3RkjPfa5
 * and empties Dis.iFGRFocZit, and Undo moves snapshots back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using PLC.Control.Main;
using PLC.Data;
using PLC.Dispensing.Main;
using PLC.DispensingEx;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        public bool ShowRunLines;
        /// <summary>
        /// The arc being edited. It supplies GroupIndex and ProgramNum, the shared undo and redo
        /// lists, and the FollowDis list of groups that receive copies on save. Most handlers read
        /// it without a null check, so it must be set before user input reaches the control.
        /// </summary>
        public DispensingArc Dis;
        public int Position;
        public List<uint> CopyStr;
        /// <summary>
        /// Minimum PLC.Data.PLC.User level that DisArcEdit_KeyDown requires before any keyboard
        /// shortcut runs. The constructor sets it to Engineer.
        /// </summary>
        public PLC.Data.PLC.UserClass UserDJ;
        public DisArcEdit.Work AutoWork;
        private List<TreeListNode> nodeList;
        private bool stateFlag;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        public DisArcTreeListView treeView1;
        internal PLC.Control.Control.MyToolStrip toolStrip1;
        internal ToolStripButton btnMoveUp;
        internal ToolStripButton btnMoveDown;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton btnUndo;
        internal ToolStripButton btnRedo;
        internal ToolStripButton btnDelete;
        internal ToolStripButton btnCopy;
        internal ToolStripButton btnCut;
        internal ToolStripButton btnPaste;
        internal ToolStripButton btnShortcutZ;
        private ToolStripSeparator toolStripSeparator2;
        internal ToolStripButton toolStripButton1;
        internal ToolStripComboBox toolStripComboBox1;
        internal PLC.Control.Control.MyContextMenuStrip contextMenuStrip1;
        internal ToolStripMenuItem toolStripMenuItem1;
        internal ToolStripMenuItem toolStripMenuItem2;
        internal ToolStripMenuItem toolStripMenuItem3;
        internal ToolStripMenuItem toolStripMenuItem4;
        internal ToolStripMenuItem toolStripMenuItem5;
        internal ToolStripMenuItem toolStripMenuItem6;
        internal ToolStripMenuItem toolStripMenuItem7;
        internal ToolStripMenuItem toolStripMenuItem8;
        internal ToolStripMenuItem toolStripMenuItem9;
        internal ToolStripMenuItem toolStripMenuItem10;
        internal ToolStripMenuItem toolStripMenuItem11;
        internal ToolStripMenuItem toolStripMenuItem12;
        internal ToolStripMenuItem toolStripMenuItem13;
        internal ToolStripMenuItem toolStripMenuItem14;
        internal ToolStripSeparator toolStripSeparator3;
        internal ToolStripMenuItem undoToolStripMenuItem;
        internal ToolStripMenuItem redoToolStripMenuItem;
        internal ToolStripMenuItem toolStripMenuItem15;
        internal ToolStripMenuItem toolStripMenuItem16;
        internal ToolStripMenuItem toolStripMenuItem17;
        internal ToolStripMenuItem toolStripMenuItem18;
        internal ToolStripMenuItem toolStripMenuItem19;
        private ImageList imageList1;
        internal PLC.Control.Control.MyStatusStrip statusStrip1;
        internal ToolStripStatusLabel toolStripStatusLabel1;
        internal Timer timer1;
        internal Timer timer2;
        internal ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        internal ToolStripComboBox toolStripComboBox2;
        private ToolStripSeparator toolStripSeparator6;
        internal ToolStripMenuItem toolStripMenuItem20;
        internal ToolStripMenuItem toolStripMenuItem21;
        internal ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripSeparator toolStripSeparator8;

        public DisArcEdit()
        {
            // The lists are created before wYqfNXv9dE runs. treeView1 and contextMenuStrip1 are
            // only touched after that call.
            CopyStr = new List<uint>();
            UserDJ = PLC.Data.PLC.UserClass.Engineer;
            nodeList = new List<TreeListNode>();
            wYqfNXv9dE();
            treeView1.DisEdit = this;
            contextMenuStrip1.Renderer = new PLC.Control.Control.CustomProfessionalRenderer();
            // Applies the current theme once now, then subscribes so later theme changes restyle
            // the control.
            BaseTheme_ThemeChage(PLC.Control.Main.BaseTheme.CurrTheme);
            PLC.Control.Main.BaseTheme.ThemeChage += BaseTheme_ThemeChage;
            PLC.Control.Main.Language.FormLanguageChange += Language_FormLanguageChange;
            // These are static events, so this control stays subscribed for as long as it lives.
            // Each reload handler below does nothing until Dis has been assigned.
            PLC.Control.Main.Base.LoadProductAfter += Base_LoadProductAfter;
        }

        private void Base_LoadProductAfter()
        {
            // A product load can change CurrentID, so the tree is reloaded from the database for
            // the new product.
            if (Dis != null)
                Read_db();
        }

        private void Language_FormLanguageChange(string a, string b)
        {
            // Read_db rebuilds every node, which refreshes the node texts for the new language.
            if (Dis != null)
                Read_db();
        }

        private void BaseTheme_ThemeChage(PLC.Control.Main.BaseTheme.ThemeType a)
        {
            BackColor = PLC.Control.Main.BaseTheme.FormBackColor;
            ForeColor = PLC.Control.Main.BaseTheme.FormForeColor;
            contextMenuStrip1.ThemeChage();
            treeView1.ThemeChage();
            // Walks the child controls only at design time. At run time just the form colors, the
            // context menu and the tree are restyled.
            if (DesignMode)
            {
                PLC.Control.Main.BaseTheme.IterateThroughControls(this);
            }
        }

        public PLC.Control.Main.BaseTheme.ThemeType CurrTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return PLC.Control.Main.BaseTheme.CurrTheme;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigns the global theme only when the value differs, so setting the same theme
                // twice causes no second write.
                if (CurrTheme != value)
                {
                    PLC.Control.Main.BaseTheme.CurrTheme = value;
                }
            }
        }

        /// <summary>
        /// Passed to treeView1, and used by the enable, disable and undo handlers as the editor
        /// name in log entries.
        /// </summary>
        [Category("PLC"), Browsable(true), Description("记录Log时的名称")]
        public string LogName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return treeView1.LogName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (treeView1.LogName != value)
                {
                    treeView1.LogName = value;
                }
            }
        }

        public event CopyToDisEventHandler CopyToDis;

        public virtual void LanguageEx()
        {
            // Loads the resources of the runtime type, so a derived class picks up its own
            // localized menu texts.
            ResourceManager manager = new ResourceManager(GetType());
            PLC.Control.Main.Language.ApplyResouce(contextMenuStrip1, manager);
        }

        private void DisArcEdit_Load(object sender, EventArgs e)
        {
            // In the designer, no language resources are applied and HMZfLu3871 is skipped.
            if (DesignMode)
            {
                return;
            }
            LanguageEx();
            HMZfLu3871();
        }

        private void EnableNodes_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                // One snapshot is taken for the whole selection, so a single Undo restores every
                // node changed by this click.
                PushUndo(treeView1);
                foreach (TreeListNode i in treeView1.SelectedNodes)
                {
                    // Only nodes that are currently disabled are logged and changed, so
                    // re-enabling an enabled node writes no log entry.
                    if (!i.Enabled)
                    {
#pragma warning disable CA1062 // 验证公共方法的参数
                        // The log arguments are the login name, LogName, the node index, the root
                        // node name and the node name.
                        PLC.Control.Main.Base.AddLog(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9902), new object[] { PLC.Control.Main.Base.LoginName, LogName, i.Index, treeView1.Nodes[0].Name, i.Name }));
#pragma warning restore CA1062 // 验证公共方法的参数
                        i.Enabled = true;
                        treeView1.OnNodeValueChanged(i);
                    }
                }
            }
        }

        private void DisableNodes_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                PushUndo(treeView1);
                foreach (TreeListNode i in treeView1.SelectedNodes)
                {
                    // A node whose Name equals the string returned by RklHDwnc4n(9972) is never
                    // disabled, even when it is selected.
                    if (i.Enabled && i.Name != gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9972))
                    {
#pragma warning disable CA1062 // 验证公共方法的参数
                        PLC.Control.Main.Base.AddLog(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9984), new object[] { PLC.Control.Main.Base.LoginName, LogName, i.Index, treeView1.Nodes[0].Name, i.Name }));
#pragma warning restore CA1062 // 验证公共方法的参数
                        i.Enabled = false;
                        treeView1.OnNodeValueChanged(i);
                    }
                }
            }
        }

        private void Redo_Click(object sender, EventArgs e)
        {
#pragma warning disable CA1062 // 验证公共方法的参数
            // Redo runs only while PLC.Data.PLC.Manual is true for this arc's program number.
            if (!PLC.Data.PLC.Manual[Dis.ProgramNum])
#pragma warning restore CA1062 // 验证公共方法的参数
                return;
            dvxh1n7BKZ(treeView1);
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
#pragma warning disable CA1062 // 验证公共方法的参数
            // Undo has the same manual-mode gate as redo.
            if (!PLC.Data.PLC.Manual[Dis.ProgramNum])
#pragma warning restore CA1062 // 验证公共方法的参数
                return;
            Undo(treeView1);
        }

        private void ShortcutZ_Click(object sender, EventArgs e)
        {
            // Each toolbar action below first returns when CurrentID is 0, the same value at which
            // Read_db and Write_db do nothing.
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            WOLhJN6mFM();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            R93hkuixOP();
        }

        private void ToolCommand_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            iPthFtDHCn();
        }

        private void MoveUp_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            EcXhl69u9B();
        }

        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            h40hzM5IBJ();
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            yDrhOBZEbs();
        }

        private void Cut_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            m2ehiUdvLh();
        }

        private void Paste_Click(object sender, EventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            kBZhsZU0QV();
        }

        private void toolStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            // Dis.Go is true only while a mouse button is held on the toolbar. MouseUp and
            // MouseLeave both clear it, so leaving the strip while the button is still down also
            // ends it.
            Dis.Go = true;
        }

        private void toolStrip1_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }

        private void toolStrip1_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }

        private void DisArcEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (PLC.Data.PLC.CurrentID == 0)
                return;
            // Uses the non-short-circuit &, so both the user level and the manual flag are
            // evaluated. Shortcuts need both the user level at least UserDJ and manual mode.
            if (PLC.Data.PLC.User >= UserDJ & PLC.Data.PLC.Manual[Dis.ProgramNum])
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        // Each Ctrl shortcut checks the Enabled state of its matching toolbar
                        // button, so the keyboard cannot run an action the toolbar has disabled.
                        case Keys.Up: if (btnMoveUp.Enabled == true) EcXhl69u9B(); break;
                        case Keys.Down: if (btnMoveDown.Enabled == true) h40hzM5IBJ(); break;
                        case Keys.I: contextMenuStrip1.Show(); toolStripMenuItem1.ShowDropDown(); break;
                        case Keys.X: if (btnCut.Enabled == true) m2ehiUdvLh(); break;
                        case Keys.C: if (btnCopy.Enabled == true) yDrhOBZEbs(); break;
                        case Keys.V: if (btnPaste.Enabled == true) kBZhsZU0QV(); break;
                        case Keys.Z: if (btnShortcutZ.Enabled == true) WOLhJN6mFM(); break;
                        case Keys.U: if (btnUndo.Enabled == true) Undo(treeView1); break;
                        case Keys.R: if (btnRedo.Enabled == true) dvxh1n7BKZ(treeView1); break;
                    }
                }
                else
                {
                    // Delete is the only shortcut taken without Ctrl.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (btnDelete.Enabled == true)
                            R93hkuixOP();
                    }
                }
            }
        }

        public int SelectionPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns -1 when nothing is selected. Otherwise it returns the Index of the first
                // selected node; for example, with nodes 3 and 5 selected in that order it returns
                // 3.
                if (treeView1.SelectedNodes.Count == 0)
                {
                    return -1;
                }
                return treeView1.SelectedNodes[0].Index;
            }
        }

        public void Read_db()
        {
            try
            {
                // The mutex is taken before the CurrentID check, so the early return still reaches
                // the finally block that releases it.
                DispensingArc.uMnRJdOq1r.WaitOne();
                if (PLC.Data.PLC.CurrentID == 0)
                {
                    return;
                }
                // Only the first matching row is read if several exist.
                List<Dis_row> rows = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, 0);
                treeView1.Nodes.Clear();
                // The tree is cleared and given a single root keyed by CurrentID. Its text
                // combines CurrentID, GroupIndex and 0 with fixed strings.
                treeView1.Nodes.Add(new TreeListNode(PLC.Data.PLC.CurrentID.ToString(), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11306) + PLC.Data.PLC.CurrentID.ToString() + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11332) + Dis.GroupIndex.ToString() + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11352) + 0.ToString() + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11370), MyTreeListView.OperationType.None));
                treeView1.ExpandAll();
                if (rows.Count > 0)
                {
                    // The stored bytes hold one SaveNode root, and each of its children becomes
                    // one top-level step under the new root.
                    SaveNode save = SerializerTool.BinarySerializer.Deserialize<SaveNode>(rows[0].Command);
                    foreach (SaveNode saveNode in save.Nodes)
                    {
                        TreeListNode trn = new TreeListNode();
                        trn.FormSaveNode(saveNode);
                        // The saved node is turned into an object for Dis and back into a node by
                        // DispensingArc.GetObject and GetNode. The appended node is then the last
                        // child of the root.
                        treeView1.Nodes[0].Nodes.Add(DispensingArc.GetNode(DispensingArc.GetObject(trn, Dis), Dis));
                        // Copies Enabled from the deserialized node onto the node just appended,
                        // so disabled steps stay disabled after a reload.
                        treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = trn.Enabled;
                    }
                }
                // Writes the rebuilt tree straight back, which also refreshes the FollowDis
                // copies. The mutex is already held here; Write_db takes it again and releases it
                // once, and this method's finally releases the outer hold.
                Write_db();
                // Both history lists are emptied after a reload, so undo and redo cannot step back
                // into a tree from before the load.
                Dis.Wc3RkjPfa5.Clear();
                Dis.iFGRFocZit.Clear();
                treeView1.Expand(treeView1.Nodes[0]);
                btnRedo.Enabled = Dis.iFGRFocZit.Count > 0;
                btnUndo.Enabled = Dis.Wc3RkjPfa5.Count > 0;
                redoToolStripMenuItem.Enabled = btnRedo.Enabled;
                undoToolStripMenuItem.Enabled = btnUndo.Enabled;
            }
            catch (Exception x)
            {
#pragma warning disable CA1062 // 验证公共方法的参数
                MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
            }
            finally
            {
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        public void Write_db()
        {
            // Returns before the try, so the mutex is neither taken nor released when CurrentID is
            // 0.
            if (PLC.Data.PLC.CurrentID == 0)
            {
                return;
            }
            try
            {
                DispensingArc.uMnRJdOq1r.WaitOne();
                // Stays an empty array when the tree has no root, so an empty row is still stored.
                byte[] data = new byte[0];
                List<Dis_row> rows = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, 0);
                if (rows.Count > 0)
                {
                    // The save is a replace: the old row is deleted and a new one added, never
                    // updated in place.
                    DispensingArc.Dis_db.Del(rows[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    data = SerializerTool.BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, 0, data);
                // Each FollowDis entry is an index into DispensingArc.Dis, and that group's
                // GroupIndex picks the row to overwrite.
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        // Each follower has its own try, so one failed copy shows a message and
                        // the loop goes on to the rest.
                        try
                        {
                            List<Dis_row> row = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, DispensingArc.Dis[Dis.FollowDis[i]].GroupIndex, 0);
                            if (row.Count > 0)
                            {
                                DispensingArc.Dis_db.Del(row[0]);
                            }
                            // Clone gives each follower row its own array instead of sharing one
                            // buffer.
                            DispensingArc.Dis_db.Add(PLC.Data.PLC.CurrentID, DispensingArc.Dis[Dis.FollowDis[i]].GroupIndex, 0, (byte[])data.Clone());
                        }
                        catch (Exception x)
                        {
#pragma warning disable CA1062 // 验证公共方法的参数
                            MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
                        }
                        finally
                        {
                            // UpDate is set for the follower even when its copy failed.
                            DispensingArc.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
#pragma warning disable CA1062 // 验证公共方法的参数
                MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
            }
            finally
            {
                // Runs even after an error. It flags Dis as updated, calls Dis.vDqRyKod0P and then
                // releases the mutex.
                Dis.UpDate = true;
                Dis.vDqRyKod0P();
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        /// <summary>
        /// Saves this editor's tree into the given group instead of Dis.GroupIndex. This overload
        /// does no CurrentID check and does not copy to FollowDis.
        /// </summary>
        public void Write_db(uint GroupIndex)
        {
            try
            {
                DispensingArc.uMnRJdOq1r.WaitOne();
                byte[] data = new byte[0];
                List<Dis_row> rows = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, 0);
                if (rows.Count > 0)
                {
                    DispensingArc.Dis_db.Del(rows[0]);
                }
                if (treeView1.Nodes.Count > 0)
                {
                    data = SerializerTool.BinarySerializer.Serialize(treeView1.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(PLC.Data.PLC.CurrentID, GroupIndex, 0, data);
            }
            catch (Exception x)
            {
#pragma warning disable CA1062 // 验证公共方法的参数
                MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
            }
            finally
            {
                // GroupIndex is also used as the index into DispensingArc.Dis. A
                // DisArcTreeListView is created for that entry if it has none.
                if (DispensingArc.Dis[(int)GroupIndex].TreeView == null)
                {
                    DispensingArc.Dis[(int)GroupIndex].TreeView = new DisArcTreeListView();
                }
                DispensingArc.Dis[(int)GroupIndex].UpDate = true;
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same as Write_db() but serializes the given tree view. It does not call Dis.vDqRyKod0P.
        /// </summary>
        public void Write_db(DisArcTreeListView treeView)
        {
            if (PLC.Data.PLC.CurrentID == 0)
            {
                return;
            }
            try
            {
                DispensingArc.uMnRJdOq1r.WaitOne();
                byte[] data = new byte[0];
                List<Dis_row> rows = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, Dis.GroupIndex, 0);
                if (rows.Count > 0)
                {
                    DispensingArc.Dis_db.Del(rows[0]);
                }
                if (treeView.Nodes.Count > 0)
                {
                    data = SerializerTool.BinarySerializer.Serialize(treeView.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(PLC.Data.PLC.CurrentID, Dis.GroupIndex, 0, data);
                if (Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            List<Dis_row> row = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, DispensingArc.Dis[Dis.FollowDis[i]].GroupIndex, 0);
                            if (row.Count > 0)
                            {
                                DispensingArc.Dis_db.Del(row[0]);
                            }
                            DispensingArc.Dis_db.Add(PLC.Data.PLC.CurrentID, DispensingArc.Dis[Dis.FollowDis[i]].GroupIndex, 0, (byte[])data.Clone());
                        }
                        catch (Exception x)
                        {
#pragma warning disable CA1062 // 验证公共方法的参数
                            MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
                        }
                        finally
                        {
                            DispensingArc.Dis[Dis.FollowDis[i]].UpDate = true;
                        }
                    }
                }
            }
            catch (Exception x)
            {
#pragma warning disable CA1062 // 验证公共方法的参数
                MessageBox.Show(FindForm(), x.ToString());
#pragma warning restore CA1062 // 验证公共方法的参数
            }
            finally
            {
                Dis.UpDate = true;
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        internal void PushUndo(DisArcTreeListView a)
        {
            // A clone is stored, so later edits to the live tree do not change the snapshot.
            Dis.Wc3RkjPfa5.Add((TreeListNode)a.Nodes[0].Clone());
            // Caps the history at 100 by dropping the oldest entry: after a 101st push, the entry
            // at index 0 is removed and 100 remain.
            if (Dis.Wc3RkjPfa5.Count > 100)
            {
                Dis.Wc3RkjPfa5.RemoveAt(0);
            }
            // Any new edit empties the redo list, so a redo can never apply over a changed tree.
            Dis.iFGRFocZit.Clear();
            btnRedo.Enabled = Dis.iFGRFocZit.Count > 0;
            btnUndo.Enabled = Dis.Wc3RkjPfa5.Count > 0;
            redoToolStripMenuItem.Enabled = btnRedo.Enabled;
            undoToolStripMenuItem.Enabled = btnUndo.Enabled;
        }

        private void Undo(DisArcTreeListView a)
        {
            // The current tree is cloned into iFGRFocZit so a later redo can restore it, with the
            // same 100-entry cap.
            Dis.iFGRFocZit.Add((TreeListNode)a.Nodes[0].Clone());
            if (Dis.iFGRFocZit.Count > 100)
            {
                Dis.iFGRFocZit.RemoveAt(0);
            }
            if (Dis.Wc3RkjPfa5.Count > 0)
            {
                a.Nodes.Clear();
                // The newest snapshot itself becomes the root and is removed from the list, so no
                // list still refers to the node now in the tree.
                a.Nodes.Add(Dis.Wc3RkjPfa5[Dis.Wc3RkjPfa5.Count - 1]);
                Dis.Wc3RkjPfa5.RemoveAt(Dis.Wc3RkjPfa5.Count - 1);
                a.Nodes[0].Expand();
#pragma warning disable CA1062 // 验证公共方法的参数
                PLC.Control.Main.Base.AddLog(PLC.Control.Main.Base.LoginName + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11376) + LogName + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11382) + treeView1.Nodes[0].Name);
#pragma warning restore CA1062 // 验证公共方法的参数
                // Passes null, so change listeners get one notice for the whole tree instead of
                // one per node.
                treeView1.OnNodeValueChanged(null);
            }
            // Button and menu states are refreshed from the list counts whether or not a snapshot
            // was restored.
            btnRedo.Enabled = Dis.iFGRFocZit.Count > 0;
            btnUndo.Enabled = Dis.Wc3RkjPfa5.Count > 0;
            redoToolStripMenuItem.Enabled = btnRedo.Enabled;
            undoToolStripMenuItem.Enabled = btnUndo.Enabled;
        }
    }
}
