/*
 * Hosts the editor for one dispensing arc: a tree whose root stands for the current product,
 * device group and track number, and whose children are the stored actions. Read_db loads the
 * binary-serialized action list from DispensingArc.Dis_db into treeView1. Each Write_db overload
 * replaces the stored rows with a serialization of a tree root, all under
 * DispensingArc.groupMutex. Toolbar, context-menu and keyboard handlers check the PLC state and
 * then call the editing methods. SaveUndoState, UndoEdit and RedoEdit keep whole-tree snapshots in
 * the lists of the shared Dis object, so Dis must be set before loading or editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using IxroNix.Dispensing.Main;
using BrightIdeasSoftware;
using IxroNix.Data.SerializerTool;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        public bool ShowRunLines = false;
        /// <summary>
        /// Owning arc; supplies GroupIndex, EditNum, ProgramNum, FollowDis and the undo/redo
        /// snapshot lists, and is dereferenced by almost every handler here.
        /// </summary>
        public DispensingArc Dis;//调用父控件

        public int Position;//记录选择位置
        /// <summary>
        /// Minimum user level for keyboard editing; TreeView_KeyDown compares Data.PLC.User against
        /// it.
        /// </summary>
        public IxroNix.Data.PLC.UserClass UserDJ = Data.PLC.UserClass.Engineer;//编辑权限
        public Work AutoWork;

        private List<TreeListNode> cachedNodes = new List<TreeListNode>();//缓存节点

        /// <summary>
        /// Cleared while Read_db rebuilds the tree and set again in its finally block, even when
        /// the read fails or returns early.
        /// </summary>
        private bool isDbWritten = false;//是否已写数据库

        #region Designer生成代码
        private System.ComponentModel.IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        public DisArcTreeListView treeView1;
        internal IxroNix.Control.Control.MyToolStrip myToolStrip1;
        internal ToolStripButton btnMoveUp;
        internal ToolStripButton btnMoveDown;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton btnUndo;
        internal ToolStripButton btnRedo;
        internal ToolStripButton btnDelete;
        internal ToolStripButton btnCopy;
        internal ToolStripButton btnCut;
        internal ToolStripButton btnPaste;
        internal ToolStripButton toolStripButton1;
        private ToolStripSeparator toolStripSeparator2;
        internal IxroNix.Control.Control.MyContextMenuStrip myContextMenuStrip1;
        internal ToolStripMenuItem insertMenuItem;
        internal ToolStripMenuItem toolStripMenuItem1;
        internal ToolStripMenuItem toolStripMenuItem2;
        internal ToolStripSeparator toolStripSeparator3;
        internal ToolStripMenuItem undoMenuItem;
        internal ToolStripMenuItem redoMenuItem;
        internal ToolStripMenuItem toolStripMenuItem3;
        internal ToolStripMenuItem toolStripMenuItem4;
        internal ToolStripMenuItem toolStripMenuItem5;
        internal ToolStripMenuItem toolStripMenuItem6;
        internal ToolStripMenuItem toolStripMenuItem7;
        private ImageList imageList1;
        internal IxroNix.Control.Control.MyStatusStrip myStatusStrip1;
        internal ToolStripStatusLabel statusLabel1;
        internal Timer timer1;
        internal Timer timer2;
        internal ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        internal ToolStripMenuItem toolStripMenuItem8;
        internal ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripStatusLabel statusLabel2;
        public ToolStripComboBox DisNum;
        internal ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        #endregion

        /// <summary>
        /// Links the tree back to this editor and applies the current theme once. It then
        /// subscribes to theme, language and product-load events, so later changes are applied
        /// without recreating the control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public DisArcEdit()
        {
            InitializeComponent();
            treeView1.DisEdit = this;

            // 设置右键菜单渲染器
            this.myContextMenuStrip1.Renderer = new Control.Control.CustomProfessionalRenderer();

            // 订阅主题变更事件
            ChangeTheme(Control.Main.BaseTheme.CurrTheme);
            Control.Main.BaseTheme.ThemeChage += ChangeTheme;
            Control.Main.Language.FormLanguageChange += OnFormLanguageChange;
            Control.Main.Base.LoadProductAfter += OnLoadProductAfter;
        }

        /// <summary>
        /// Reloads the arc after a product load; skipped until Dis is assigned because Read_db
        /// reads its group and track numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnLoadProductAfter()
        {
            if (Dis != null)
            {
                Read_db();
            }
        }

        /// <summary>
        /// A language change also rebuilds the tree through Read_db, again only once Dis is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void OnFormLanguageChange(string langname, string title)
        {
            if (Dis != null)
            {
                Read_db();
            }
        }

        // 主题变更处理
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void ChangeTheme(Control.Main.BaseTheme.ThemeType theme)
        {
            // 更新窗体背景色
            this.BackColor = Control.Main.BaseTheme.FormBackColor;
            this.ForeColor = Control.Main.BaseTheme.FormForeColor;
            this.myContextMenuStrip1.ThemeChage();
            treeView1.ThemeChage();
            // 递归更新所有按钮和控件
            if (Control.Main.Base.IsDesignMode)
            {
                // The recursive pass over child controls runs only in design mode; at run time
                // only the colors, the context menu and the tree are restyled.
                Control.Main.BaseTheme.IterateThroughControls(this);
            }
        }

        /// 当前主题
        public Control.Main.BaseTheme.ThemeType CurrTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return Control.Main.BaseTheme.CurrTheme; }

            // The setter writes the shared theme only in design mode and only when the value
            // differs, so assignments at run time have no effect.
            [MethodImpl(MethodImplOptions.NoInlining)]

            set { if (CurrTheme != value && Control.Main.Base.IsDesignMode) Control.Main.BaseTheme.CurrTheme = value; }
        }

        /// <summary>
        /// Forwarded to treeView1.LogName; also used as the subject name in this editor's undo,
        /// redo and enable/disable log entries.
        /// </summary>
        [Category("PLC")]
        [Description("记录Log时的名称")]
        [Browsable(true)]
        public string LogName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get { return treeView1.LogName; }

            [MethodImpl(MethodImplOptions.NoInlining)]

            set { if (treeView1.LogName != value) treeView1.LogName = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public virtual void LanguageEx()
        {
            // Resources are looked up by the runtime type, so a subclass resolves its own resource
            // set when this is called.
            ResourceManager res = new ResourceManager(this.GetType());
            // 语言改变
            Control.Main.Language.ApplyResouce(myContextMenuStrip1, res);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DisArcEdit_Load(object sender, EventArgs e)
        {
            // Skipped in the designer; at run time applies the menu texts first and then the menu
            // visibility.
            if (Control.Main.Base.IsDesignMode) { return; }

            LanguageEx();
            UpdateMenuVisibility();

        }

        /// <summary>
        /// Takes one snapshot before the loop, so enabling several selected nodes is undone in a
        /// single step. Nodes that are already enabled are neither logged nor reported to the tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void EnableNodes_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                SaveUndoState(this.treeView1);
                foreach (TreeListNode tlv in treeView1.SelectedNodes)
                {
                    if (!tlv.Enabled)
                    {
                        Control.Main.Base.AddLog(String.Format(ResourceLanguage.FuntionEnablesLog, Control.Main.Base.LoginName, LogName, tlv.Index, treeView1.Nodes[0].Name, tlv.Name)); ;
                        tlv.Enabled = true;
                        treeView1.OnNodeValueChanged(tlv);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as EnableNodes_Click, but a node named "Init" is skipped, so the
        /// initialization action created by Read_db cannot be disabled here. Both handlers log with
        /// the same FuntionEnablesLog format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void DisableNodes_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNodes.Count > 0)
            {
                SaveUndoState(this.treeView1);
                foreach (TreeListNode tlv in treeView1.SelectedNodes)
                {
                    if (tlv.Enabled && tlv.Name != "Init")
                    {
                        Control.Main.Base.AddLog(String.Format(ResourceLanguage.FuntionEnablesLog, Control.Main.Base.LoginName, LogName, tlv.Index, treeView1.Nodes[0].Name, tlv.Name)); ;
                        tlv.Enabled = false;
                        treeView1.OnNodeValueChanged(tlv);
                    }
                }
            }
        }

        /// <summary>
        /// Undo and redo require the Manual flag of this arc's program. The other buttons only
        /// require a nonzero product ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Redo_Click(object sender, EventArgs e)
        {
            if (!IxroNix.Data.PLC.Manual[this.Dis.ProgramNum]) { return; }
            RedoEdit(treeView1);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Undo_Click(object sender, EventArgs e)
        {
            if (!IxroNix.Data.PLC.Manual[this.Dis.ProgramNum]) { return; }
            UndoEdit(treeView1);
        }

        /// <summary>
        /// Pastes after the selection instead of replacing it. Like the other edit buttons, it does
        /// nothing while CurrentID is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            PasteAfterSelection(); ;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Delete_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            DeleteSelection();
        }

        /// <summary>
        /// Removes every action through DeleteAll, under the same CurrentID guard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Command_Click(object sender, EventArgs e)
        {

            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            DeleteAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void MoveUp_Click(object sender, EventArgs e)
        {

            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            MoveUp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            MoveDown();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Copy_Click(object sender, EventArgs e)
        {

            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            CopySelection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Cut_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            CutSelection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void Paste_Click(object sender, EventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            PasteReplaceSelection();
        }

        /// <summary>
        /// Go is held true only while the mouse is down, and releasing or leaving the button sets
        /// it back to false. Only the press checks CurrentID, so the reset is always sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal void Go_MouseDown(object sender, MouseEventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            Dis.Go(Dis.GoNum, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal void Go_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go(Dis.GoNum, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        internal void Go_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go(Dis.GoNum, false);
        }

        /// <summary>
        /// Keyboard editing needs a loaded product, a user level of at least UserDJ and Manual
        /// mode. Each Ctrl shortcut first checks its toolbar button, so shortcuts follow the same
        /// Enabled state as the buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            if (Data.PLC.User >= UserDJ && Data.PLC.Manual[this.Dis.ProgramNum])
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (btnMoveUp.Enabled)
                            {
                                MoveUp();
                            }
                            break;
                        case Keys.Down:
                            if (btnMoveDown.Enabled)
                            {
                                MoveDown();
                            }
                            break;
                        // Ctrl+Y, T, S and W are caught and do nothing.
                        case Keys.Y:
                        case Keys.T:
                        case Keys.S:
                        case Keys.W:
                            break;
                        case Keys.I:
                            myContextMenuStrip1.Show();
                            insertMenuItem.ShowDropDown();//插入子菜单显示
                            break;
                        case Keys.X:
                            if (btnCut.Enabled)
                            {
                                CutSelection();
                            }
                            break;
                        case Keys.C:
                            if (btnCopy.Enabled)
                            {
                                CopySelection();
                            }
                            break;
                        case Keys.V:
                            if (btnPaste.Enabled)
                            {
                                PasteReplaceSelection();
                            }
                            break;
                        // Ctrl+Z pastes after the selection (the toolStripButton1 action); undo is
                        // Ctrl+U and redo is Ctrl+R.
                        case Keys.Z:
                            if (toolStripButton1.Enabled)
                            {
                                PasteAfterSelection();
                            }
                            break;
                        case Keys.U:
                            if (btnUndo.Enabled)
                            {
                                UndoEdit(treeView1);
                            }
                            break;
                        case Keys.R:
                            if (btnRedo.Enabled)
                            {
                                RedoEdit(treeView1);
                            }
                            break;
                    }
                }
                else if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
                {
                    // Delete works without Ctrl, again only while its button is enabled.
                    DeleteSelection();
                }
            }
        }

        //选择的节点位置
        public int SelectionPosition
        {
            // Returns -1 when nothing is selected, otherwise the Index of the first entry in
            // SelectedNodes.
            [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                if (this.treeView1.SelectedNodes.Count == 0) { return -1; }
                return this.treeView1.SelectedNodes[0].Index;
            }
        }

        //从数据库中读取动作
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void Read_db()
        {
            // Holds groupMutex for the whole rebuild. The CurrentID check sits inside the try, so
            // an early return still releases the mutex and sets isDbWritten.
            try
            {
                DispensingArc.groupMutex.WaitOne();
                if (IxroNix.Data.PLC.CurrentID == 0) { return; }
                isDbWritten = false;
                // Rows are keyed by product ID, GroupIndex and EditNum; only the first match is
                // read.
                List<Dis_row> dis = DispensingArc.Dis_db.Find(IxroNix.Data.PLC.CurrentID, this.Dis.GroupIndex, this.Dis.EditNum);
                treeView1.Nodes.Clear();
                // The root's name is the product ID and its text shows product, device and track;
                // stored actions become its children.
                treeView1.Nodes.Add(new TreeListNode(IxroNix.Data.PLC.CurrentID.ToString(), "产品ID:" + IxroNix.Data.PLC.CurrentID + ";装置号:" + this.Dis.GroupIndex + ";轨迹号:" + this.Dis.EditNum + ";轴列表", MyTreeListView.OperationType.None));
                treeView1.ExpandAll();

                if (dis.Count > 0)
                {
                    // Each stored child is restored into a plain TreeListNode, turned back into an
                    // action object with GetObject and rebuilt by GetNode. Enabled is copied onto
                    // the rebuilt node after it is added.
                    IxroNix.DispensingEx.SaveNode node = IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<IxroNix.DispensingEx.SaveNode>(dis[0].Command);//数据库中的动作列表
                    foreach (IxroNix.DispensingEx.SaveNode var in node.Nodes)
                    {
                        TreeListNode tlnd = new TreeListNode();
                        tlnd.FormSaveNode(var);
                        treeView1.Nodes[0].Nodes.Add(DispensingArc.GetNode(DispensingArc.GetObject(tlnd, this.Dis), this.Dis));
                        treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Enabled = tlnd.Enabled;
                    }
                }
                else
                {
                    //初始化
                    DispensingArc.DJ_Init ss = new DispensingArc.DJ_Init();
                    // With no stored row, the tree starts with a single initialization action set
                    // up for this arc.
                    ss.Init(this.Dis);
                    treeView1.Nodes[0].Nodes.Add(DispensingArc.GetNode(ss, this.Dis));
                }

                // Writes the tree straight back, so a new arc gets its first row and a loaded one
                // is re-serialized. Write_db waits on groupMutex while this method still holds it,
                // so the call depends on the lock letting its owning thread enter again.
                Write_db();

                // A reload starts a fresh history: both snapshot lists are emptied and the undo
                // and redo controls are disabled.
                this.Dis.pendingNodes.Clear();
                this.Dis.doneNodes.Clear();

                treeView1.Expand(this.treeView1.Nodes[0]);
                btnRedo.Enabled = this.Dis.doneNodes.Count > 0;
                btnUndo.Enabled = this.Dis.pendingNodes.Count > 0;
                redoMenuItem.Enabled = btnRedo.Enabled;
                undoMenuItem.Enabled = btnUndo.Enabled;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                DispensingArc.groupMutex.ReleaseMutex();
                isDbWritten = true;
            }
        }

        //写入数据库
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void Write_db()
        {
            // Replaces every row stored for the current product, GroupIndex and EditNum with one
            // row holding the serialized root. With an empty tree, the row holds a zero-length
            // array.
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            try
            {
                DispensingArc.groupMutex.WaitOne();
                byte[] command = new byte[0];
                List<Dis_row> dis = DispensingArc.Dis_db.Find(IxroNix.Data.PLC.CurrentID, this.Dis.GroupIndex, this.Dis.EditNum);
                if (dis.Count > 0)
                {
                    for (int i = 0; i < dis.Count; i++)
                    {
                        DispensingArc.Dis_db.Del(dis[i]);
                    }
                }
                if (treeView1.Nodes.Count > 0)
                {
                    command = Data.SerializerTool.BinarySerializer.Serialize(this.treeView1.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(IxroNix.Data.PLC.CurrentID, this.Dis.GroupIndex, this.Dis.EditNum, command);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // Runs even after an error: it marks the arc updated and raises its path-change
                // notification before the mutex is released.
                this.Dis.UpDate = true;
                this.Dis.OnPathChange();
                DispensingArc.groupMutex.ReleaseMutex();
            }
        }

        //写入数据库
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void Write_db(uint GroupIndex)
        {
            // Saves this tree under another group's key while keeping this arc's EditNum. Unlike
            // the parameterless overload, it has no CurrentID check and does not call
            // OnPathChange.
            try
            {
                DispensingArc.groupMutex.WaitOne();
                byte[] command = new byte[0];
                List<Dis_row> dis = DispensingArc.Dis_db.Find(IxroNix.Data.PLC.CurrentID, GroupIndex, this.Dis.EditNum);
                if (dis.Count > 0)
                {
                    for (int i = 0; i < dis.Count; i++)
                    {
                        DispensingArc.Dis_db.Del(dis[i]);
                    }
                }
                if (treeView1.Nodes.Count > 0)
                {
                    command = Data.SerializerTool.BinarySerializer.Serialize(this.treeView1.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(IxroNix.Data.PLC.CurrentID, GroupIndex, this.Dis.EditNum, command);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.FindForm(), ex.ToString());
            }
            finally
            {
                // GroupIndex is used as an index into DispensingArc.Dis, so it must be in range. A
                // target group without a tree view gets a new one before it is flagged updated.
                if (DispensingArc.Dis[(int)GroupIndex].TreeView == null) DispensingArc.Dis[(int)GroupIndex].TreeView = new DisArcTreeListView();
                DispensingArc.Dis[(int)GroupIndex].UpDate = true;
                DispensingArc.groupMutex.ReleaseMutex();
            }
        }

        //写入其他装置数据库
        [MethodImpl(MethodImplOptions.NoInlining)]

        public void Write_db(DisArcTreeListView treeView)
        {
            // Stores the given tree as track 0 of this arc's group, then copies the same bytes
            // into track 0 of every group listed in FollowDis.
            if (IxroNix.Data.PLC.CurrentID == 0) { return; }
            try
            {
                DispensingArc.groupMutex.WaitOne();
                byte[] command = new byte[0];
                List<Dis_row> dis = DispensingArc.Dis_db.Find(IxroNix.Data.PLC.CurrentID, this.Dis.GroupIndex, 0);
                if (dis.Count > 0)
                {
                    for (int i = 0; i < dis.Count; i++)
                    {
                        DispensingArc.Dis_db.Del(dis[i]);
                    }
                }
                if (treeView.Nodes.Count > 0)
                {
                    command = Data.SerializerTool.BinarySerializer.Serialize(treeView.Nodes[0].ToSaveNode());
                }
                DispensingArc.Dis_db.Add(IxroNix.Data.PLC.CurrentID, this.Dis.GroupIndex, 0, command);

                if (this.Dis.FollowDis.Count > 0)
                {
                    for (int i = 0; i < this.Dis.FollowDis.Count; i++)
                    {
                        try
                        {
                            // Each follower gets its own clone of the bytes, and only its first
                            // existing row is deleted before adding. The inner try keeps one
                            // failing follower from stopping the rest, and its finally flags that
                            // follower updated either way.
                            List<Dis_row> disEx = DispensingArc.Dis_db.Find(IxroNix.Data.PLC.CurrentID, DispensingArc.Dis[this.Dis.FollowDis[i]].GroupIndex, 0);
                            if (disEx.Count > 0)
                            {
                                DispensingArc.Dis_db.Del(disEx[0]);
                            }
                            DispensingArc.Dis_db.Add(IxroNix.Data.PLC.CurrentID, DispensingArc.Dis[this.Dis.FollowDis[i]].GroupIndex, 0, (byte[])command.Clone());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this.FindForm(), ex.ToString());
                        }
                        finally
                        {
                            DispensingArc.Dis[this.Dis.FollowDis[i]].UpDate = true;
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
                this.Dis.UpDate = true;
                DispensingArc.groupMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Call this before a change. It pushes a clone of the whole root onto pendingNodes, the
        /// undo list, keeping at most 100 by dropping the oldest, so the 101st push removes entry
        /// 0. The redo list is cleared because it no longer follows from the new state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        internal void SaveUndoState(DisArcTreeListView tree)
        {
            this.Dis.pendingNodes.Add((TreeListNode)tree.Nodes[0].Clone());
            if (this.Dis.pendingNodes.Count > 100)
            {
                this.Dis.pendingNodes.RemoveAt(0);
            }
            this.Dis.doneNodes.Clear();
            btnRedo.Enabled = this.Dis.doneNodes.Count > 0;
            btnUndo.Enabled = this.Dis.pendingNodes.Count > 0;
            redoMenuItem.Enabled = btnRedo.Enabled;
            undoMenuItem.Enabled = btnUndo.Enabled;
        }

        /// <summary>
        /// Pushes the current tree onto doneNodes with the same 100-entry limit. It then makes the
        /// newest pendingNodes entry the root and removes that entry from the list. The stored
        /// snapshot itself, not a copy, becomes the live root.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void UndoEdit(DisArcTreeListView tree)
        {
            this.Dis.doneNodes.Add((TreeListNode)tree.Nodes[0].Clone());
            if (this.Dis.doneNodes.Count > 100)
            {
                this.Dis.doneNodes.RemoveAt(0);
            }

            if (this.Dis.pendingNodes.Count > 0)
            {
                tree.Nodes.Clear();
                tree.Nodes.Add(this.Dis.pendingNodes[this.Dis.pendingNodes.Count - 1]);
                this.Dis.pendingNodes.RemoveAt(this.Dis.pendingNodes.Count - 1);
                tree.Nodes[0].Expand();

                // Logs and notifies the tree only when a snapshot was actually restored.
                Control.Main.Base.AddLog(Control.Main.Base.LoginName + ResourceLanguage.Undo2 + LogName + ResourceLanguage.Undo2_ + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);

            }
            // Button states are recomputed from the list counts, so each control is enabled
            // exactly when its list is non-empty.
            btnRedo.Enabled = this.Dis.doneNodes.Count > 0;
            btnUndo.Enabled = this.Dis.pendingNodes.Count > 0;
            redoMenuItem.Enabled = btnRedo.Enabled;
            undoMenuItem.Enabled = btnUndo.Enabled;
        }

        /// <summary>
        /// Mirror of UndoEdit: the current tree goes onto pendingNodes and the newest doneNodes
        /// snapshot becomes the root. Alternating undo and redo therefore moves back and forth
        /// between the same states.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private void RedoEdit(DisArcTreeListView tree)
        {
            this.Dis.pendingNodes.Add((TreeListNode)tree.Nodes[0].Clone());
            if (this.Dis.pendingNodes.Count > 100)
            {
                this.Dis.pendingNodes.RemoveAt(0);
            }

            if (this.Dis.doneNodes.Count > 0)
            {
                tree.Nodes.Clear();
                tree.Nodes.Add(this.Dis.doneNodes[this.Dis.doneNodes.Count - 1]);
                this.Dis.doneNodes.RemoveAt(this.Dis.doneNodes.Count - 1);
                tree.Nodes[0].Expand();

                // The redo log entry reuses the Undo2 prefix and ends with the Redo2_ suffix.
                Control.Main.Base.AddLog(Control.Main.Base.LoginName + ResourceLanguage.Undo2 + LogName + ResourceLanguage.Redo2_ + treeView1.Nodes[0].Name);
                treeView1.OnNodeValueChanged(null);

            }
            btnRedo.Enabled = this.Dis.doneNodes.Count > 0;
            btnUndo.Enabled = this.Dis.pendingNodes.Count > 0;
            redoMenuItem.Enabled = btnRedo.Enabled;
            undoMenuItem.Enabled = btnUndo.Enabled;
        }

    }
}
