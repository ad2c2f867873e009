using IxroNix.Data;
using IxroNix.DispensingEx;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Properties;
using IxroNix.Control.Control;
using IxroNix.Control.Db;
using IxroNix.Control.Main;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace IxroNix.Dispensing.DisArcAoi
{
    using PLC = IxroNix.Data.PLC;
    using SerializerTool = IxroNix.Data.SerializerTool;

    public class DisArcAoiEdit : UserControl
    {
        public global::PLC.Viewport.Main.View3D View3D1;
        public global::PLC.Viewport.Main.MainViewModel View3D;
        public bool ShowRunLines;
        public DispensingArcAoi Dis;
        public int Position;
        public PLC.UserClass UserDJ;
        public DisArcAoiEdit.Work AutoWork;
        private List<TreeListNode> clipboardNodes;
        private bool canSave;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        public DisArcAoiTreeListView treeView1;
        internal MyToolStrip toolStrip1;
        internal ToolStripButton btnMoveUp;
        internal ToolStripButton btnMoveDown;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton btnUndo;
        internal ToolStripButton btnRedo;
        internal ToolStripButton btnDelete;
        internal ToolStripButton btnCopy;
        internal ToolStripButton btnCut;
        internal ToolStripButton btnPaste;
        internal ToolStripButton btnInsertPaste;
        private ToolStripSeparator toolStripSeparator2;
        internal MyContextMenuStrip contextMenu;
        internal ToolStripMenuItem menuInsert;
        internal ToolStripMenuItem menuMoveUp;
        internal ToolStripMenuItem menuMoveDown;
        internal ToolStripSeparator menuSeparator1;
        internal ToolStripMenuItem menuUndo;
        internal ToolStripMenuItem menuRedo;
        internal ToolStripMenuItem menuDelete;
        internal ToolStripMenuItem menuCopy;
        internal ToolStripMenuItem menuCut;
        internal ToolStripMenuItem menuPaste;
        internal ToolStripMenuItem menuInsertPaste;
        private ImageList imageList1;
        internal MyStatusStrip statusStrip1;
        internal ToolStripStatusLabel lblStatus;
        internal System.Windows.Forms.Timer refreshTimer;
        internal System.Windows.Forms.Timer saveTimer;
        internal ToolStripButton btnClearAll;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator menuSeparator2;
        internal ToolStripMenuItem menuGo;
        internal ToolStripButton btnGo;
        private ToolStripSeparator menuSeparator3;
        private ToolStripMenuItem menuDisable;
        private ToolStripMenuItem menuEnable;
        private ToolStripSeparator menuSeparator4;
        private ToolStripMenuItem menuInsertInit;
        private ToolStripMenuItem menuInsertVision;
        private ToolStripMenuItem menuInsertAltimetry;
        private ToolStripMenuItem menuInsertCalculate;
        private ToolStripMenuItem menuInsertLineAoi;
        private ToolStripMenuItem menuInsertAoi;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisArcAoiEdit()
        {
            this.UserDJ = PLC.UserClass.工程师;
            this.clipboardNodes = new List<TreeListNode>();
            this.InitializeComponent();
            this.treeView1.DisEdit = this;
            this.contextMenu.Renderer = new CustomProfessionalRenderer();
            OnThemeChanged(BaseTheme.CurrTheme);
            BaseTheme.ThemeChage += OnThemeChanged;
            Language.FormLanguageChange += OnLanguageChanged;
            Control.Main.Base.LoadProductAfter += OnLoadProductAfter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadProductAfter()
        {
            if (this.Dis != null)
                Read_db();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLanguageChanged(string previous, string current)
        {
            if (this.Dis != null)
                Read_db();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnThemeChanged(BaseTheme.ThemeType themeType)
        {
            BackColor = BaseTheme.FormBackColor;
            ForeColor = BaseTheme.FormForeColor;
            contextMenu.ThemeChage();
            treeView1.ThemeChage();
            if (Control.Main.Base.IsDesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }

        public BaseTheme.ThemeType CurrTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return BaseTheme.CurrTheme; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CurrTheme != value && Control.Main.Base.IsDesignMode)
                {
                    BaseTheme.CurrTheme = value;
                }
            }
        }
        [Description("记录Log时的名称"), Browsable(true), Category("PLC")]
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void LanguageEx()
        {
            ResourceManager rm = new ResourceManager(GetType());

            Language.ApplyResouce(this.contextMenu, rm);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ContextMenu_Opened(object sender, EventArgs e)
        {
            if (Control.Main.Base.IsDesignMode)
                return;
            LanguageEx();
            ShowInsertItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableItem_Click(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNodes.Count > 0)
            {
                SaveUndo(this.treeView1);
                foreach (TreeListNode treeListNode in this.treeView1.SelectedNodes)
                {
                    if (!treeListNode.Enabled)
                    {
                        Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(28550), new object[]
                        {
                            Control.Main.Base.LoginName,
                            LogName,
                            treeListNode.Index,
                            this.treeView1.Nodes[0].Name,
                            treeListNode.Name
                        }));
                        treeListNode.Enabled = true;
                        this.treeView1.OnNodeValueChanged(treeListNode);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableItem_Click(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNodes.Count > 0)
            {
                SaveUndo(this.treeView1);
                foreach (TreeListNode treeListNode in this.treeView1.SelectedNodes)
                {
                    bool flag = treeListNode.Enabled && treeListNode.Name != DispensingArcAoi.CmdStrE1;
                    if (flag)
                    {
                        Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(28632), new object[]
                        {
                            Control.Main.Base.LoginName,
                            LogName,
                            treeListNode.Index,
                            this.treeView1.Nodes[0].Name,
                            treeListNode.Name
                        }));
                        treeListNode.Enabled = false;
                        this.treeView1.OnNodeValueChanged(treeListNode);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Redo_Click(object sender, EventArgs e)
        {
            if (!PLC.Manual[this.Dis.ProgramNum])
                return;
            Redo(this.treeView1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Undo_Click(object sender, EventArgs e)
        {
            if (!PLC.Manual[this.Dis.ProgramNum])
                return;
            Undo(this.treeView1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertPaste_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            InsertPaste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Delete_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            DeleteSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearAll_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            ClearAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveUp_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            MoveUp();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveDown_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            MoveDown();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Copy_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            CopySelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Cut_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            CutSelected();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Paste_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            Paste();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Go_MouseDown(object sender, MouseEventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.Dis.Go = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Go_MouseUp(object sender, MouseEventArgs e)
        {
            Dis.Go = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Go_MouseLeave(object sender, EventArgs e)
        {
            Dis.Go = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            bool flag = PLC.User >= this.UserDJ & PLC.Manual[this.Dis.ProgramNum];
            if (flag)
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Up:
                            if (this.btnMoveUp.Enabled)
                            {
                                MoveUp();
                            }
                            break;
                        case Keys.Down:
                            if (this.btnMoveDown.Enabled)
                            {
                                MoveDown();
                            }
                            break;
                        case Keys.I:
                            this.contextMenu.Show();
                            this.menuInsert.ShowDropDown();
                            break;
                        case Keys.X:
                            if (this.btnCut.Enabled)
                            {
                                CutSelected();
                            }
                            break;
                        case Keys.C:
                            if (this.btnCopy.Enabled)
                            {
                                CopySelected();
                            }
                            break;
                        case Keys.V:
                            if (this.btnPaste.Enabled)
                            {
                                Paste();
                            }
                            break;
                        case Keys.Z:
                            if (this.btnInsertPaste.Enabled)
                            {
                                InsertPaste();
                            }
                            break;
                        case Keys.U:
                            if (this.btnUndo.Enabled)
                            {
                                Undo(this.treeView1);
                            }
                            break;
                        case Keys.R:
                            if (this.btnRedo.Enabled)
                            {
                                Redo(this.treeView1);
                            }
                            break;
                    }
                }
                else
                {
                    bool flag2 = e.KeyCode == Keys.Delete;
                    if (flag2)
                    {
                        bool enabled = this.btnDelete.Enabled;
                        if (enabled)
                        {
                            DeleteSelected();
                        }
                    }
                }
            }
        }

        public int SelectionPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool flag = this.treeView1.SelectedNodes.Count == 0;
                int result;
                if (flag)
                {
                    result = -1;
                }
                else
                {
                    result = this.treeView1.SelectedNodes[0].Index;
                }
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db()
        {
            try
            {
                DispensingArcAoi.DbMutex.WaitOne();
                bool flag = PLC.CurrentID == 0L;
                if (flag)
                    return;
                this.canSave = false;
                List<Dis_row> list = DispensingArcAoi.Dis_db.Find(PLC.CurrentID, this.Dis.GroupIndex, (int)this.Dis.EditNum);
                this.treeView1.Nodes.Clear();
                this.treeView1.Nodes.Add(new TreeListNode(PLC.CurrentID.ToString(), string.Concat(new string[]
                {
                        EXcultStr.GetValue(30194),
                        PLC.CurrentID.ToString(),
                        EXcultStr.GetValue(30220),
                        this.Dis.GroupIndex.ToString(),
                        EXcultStr.GetValue(30240),
                        this.Dis.EditNum.ToString(),
                        EXcultStr.GetValue(30258)
                }), MyTreeListView.OperationType.None));
                this.treeView1.ExpandAll();
                bool flag2 = list.Count > 0;
                if (flag2)
                {
                    foreach (SaveNode saveNode in SerializerTool.BinarySerializer.Deserialize<SaveNode>(list[0].Command).Nodes)
                    {
                        TreeListNode treeListNode = new TreeListNode();
                        treeListNode.FormSaveNode(saveNode);
                        this.treeView1.Nodes[0].Nodes.Add(DispensingArcAoi.GetNode(DispensingArcAoi.GetObject(treeListNode, this.Dis), this.Dis));
                        this.treeView1.Nodes[0].Nodes[this.treeView1.Nodes[0].Nodes.Count - 1].Enabled = treeListNode.Enabled;
                    }
                }
                else
                {
                    DispensingArcAoi.DJ_Init dj_Init = default(DispensingArcAoi.DJ_Init);
                    dj_Init.Init(this.Dis);

                    this.treeView1.Nodes[0].Nodes.Add(DispensingArcAoi.GetNode(dj_Init, this.Dis));
                }
                this.Write_db();

                this.Dis.UndoNodes.Clear();
                this.Dis.RedoNodes.Clear();
                this.treeView1.Expand(this.treeView1.Nodes[0]);
                this.btnRedo.Enabled = (this.Dis.RedoNodes.Count > 0);
                this.btnUndo.Enabled = (this.Dis.UndoNodes.Count > 0);
                this.menuRedo.Enabled = this.btnRedo.Enabled;
                this.menuUndo.Enabled = this.btnUndo.Enabled;
            }
            catch (Exception value)
            {
                MessageBox.Show(this.FindForm(), value.ToString());

            }
            finally
            {
                DispensingArcAoi.DbMutex.ReleaseMutex();
                this.canSave = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db()
        {
            bool flag = PLC.CurrentID == 0L;
            if (!flag)
            {
                try
                {
                    DispensingArcAoi.DbMutex.WaitOne();
                    byte[] array = new byte[0];
                    List<Dis_row> list = DispensingArcAoi.Dis_db.Find(PLC.CurrentID, this.Dis.GroupIndex, (int)this.Dis.EditNum);
                    bool flag2 = list.Count > 0;
                    if (flag2)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            DispensingArcAoi.Dis_db.Del(list[i]);
                        }
                    }
                    bool flag3 = this.treeView1.Nodes.Count > 0;
                    if (flag3)
                    {
                        array = SerializerTool.BinarySerializer.Serialize(this.treeView1.Nodes[0].ToSaveNode());
                    }
                    DispensingArcAoi.Dis_db.Add(PLC.CurrentID, this.Dis.GroupIndex, this.Dis.EditNum, array);
                }
                catch (Exception value)
                {
                    MessageBox.Show(this.FindForm(), value.ToString());

                }
                finally
                {
                    this.Dis.UpDate = true;
                    this.Dis.RefreshProgram();
                    DispensingArcAoi.DbMutex.ReleaseMutex();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(uint GroupIndex)
        {
            try
            {
                DispensingArcAoi.DbMutex.WaitOne();
                byte[] array = new byte[0];
                List<Dis_row> list = DispensingArcAoi.Dis_db.Find(PLC.CurrentID, GroupIndex, (int)this.Dis.EditNum);
                bool flag = list.Count > 0;
                if (flag)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        DispensingArcAoi.Dis_db.Del(list[i]);
                    }
                }
                bool flag2 = this.treeView1.Nodes.Count > 0;
                if (flag2)
                {
                    array = SerializerTool.BinarySerializer.Serialize(this.treeView1.Nodes[0].ToSaveNode());
                }
                DispensingArcAoi.Dis_db.Add(PLC.CurrentID, GroupIndex, this.Dis.EditNum, array);
            }
            catch (Exception value)
            {
                MessageBox.Show(this.FindForm(), value.ToString());

            }
            finally
            {
                bool flag3 = DispensingArcAoi.Dis[(int)GroupIndex].TreeView == null;
                if (flag3)
                {
                    DispensingArcAoi.Dis[(int)GroupIndex].TreeView = new DisArcAoiTreeListView();
                }
                DispensingArcAoi.Dis[(int)GroupIndex].UpDate = true;
                DispensingArcAoi.DbMutex.ReleaseMutex();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write_db(DisArcAoiTreeListView treeView)
        {
            bool flag = PLC.CurrentID == 0L;
            if (!flag)
            {
                try
                {
                    DispensingArcAoi.DbMutex.WaitOne();
                    byte[] array = new byte[0];
                    List<Dis_row> list = DispensingArcAoi.Dis_db.Find(PLC.CurrentID, this.Dis.GroupIndex, 0);
                    bool flag2 = list.Count > 0;
                    if (flag2)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            DispensingArcAoi.Dis_db.Del(list[i]);
                        }
                    }
                    bool flag3 = treeView.Nodes.Count > 0;
                    if (flag3)
                    {
                        array = SerializerTool.BinarySerializer.Serialize(treeView.Nodes[0].ToSaveNode());
                    }
                    DispensingArcAoi.Dis_db.Add(PLC.CurrentID, this.Dis.GroupIndex, 0, array);
                    bool flag4 = this.Dis.FollowDis.Count > 0;
                    if (flag4)
                    {
                        for (int j = 0; j < this.Dis.FollowDis.Count; j++)
                        {
                            try
                            {
                                List<Dis_row> list2 = DispensingArcAoi.Dis_db.Find(PLC.CurrentID, DispensingArcAoi.Dis[this.Dis.FollowDis[j]].GroupIndex, 0);
                                bool flag5 = list2.Count > 0;
                                if (flag5)
                                {
                                    DispensingArcAoi.Dis_db.Del(list2[0]);
                                }
                                DispensingArcAoi.Dis_db.Add(PLC.CurrentID, DispensingArcAoi.Dis[this.Dis.FollowDis[j]].GroupIndex, 0, (byte[])array.Clone());
                            }
                            catch (Exception value)
                            {
                                MessageBox.Show(this.FindForm(), value.ToString());
                            }
                            finally
                            {
                                DispensingArcAoi.Dis[this.Dis.FollowDis[j]].UpDate = true;
                            }
                        }
                    }
                }
                catch (Exception value2)
                {
                    MessageBox.Show(this.FindForm(), value2.ToString());

                }
                finally
                {
                    this.Dis.UpDate = true;
                    DispensingArcAoi.DbMutex.ReleaseMutex();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveUndo(DisArcAoiTreeListView treeView)
        {
            this.Dis.UndoNodes.Add((TreeListNode)treeView.Nodes[0].Clone());
            bool flag = this.Dis.UndoNodes.Count > 100;
            if (flag)
            {
                this.Dis.UndoNodes.RemoveAt(0);
            }
            this.Dis.RedoNodes.Clear();
            this.btnRedo.Enabled = (this.Dis.RedoNodes.Count > 0);
            this.btnUndo.Enabled = (this.Dis.UndoNodes.Count > 0);
            this.menuRedo.Enabled = this.btnRedo.Enabled;
            this.menuUndo.Enabled = this.btnUndo.Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Undo(DisArcAoiTreeListView treeView)
        {
            this.Dis.RedoNodes.Add((TreeListNode)treeView.Nodes[0].Clone());
            bool flag = this.Dis.RedoNodes.Count > 100;
            if (flag)
            {
                this.Dis.RedoNodes.RemoveAt(0);
            }
            bool flag2 = this.Dis.UndoNodes.Count > 0;
            if (flag2)
            {
                treeView.Nodes.Clear();
                treeView.Nodes.Add(this.Dis.UndoNodes[this.Dis.UndoNodes.Count - 1]);
                this.Dis.UndoNodes.RemoveAt(this.Dis.UndoNodes.Count - 1);
                treeView.Nodes[0].Expand();
                Control.Main.Base.AddLog(Control.Main.Base.LoginName + EXcultStr.GetValue(30264) + LogName + EXcultStr.GetValue(30270) + this.treeView1.Nodes[0].Name);
                this.treeView1.OnNodeValueChanged(null);
            }
            this.btnRedo.Enabled = (this.Dis.RedoNodes.Count > 0);
            this.btnUndo.Enabled = (this.Dis.UndoNodes.Count > 0);
            this.menuRedo.Enabled = this.btnRedo.Enabled;
            this.menuUndo.Enabled = this.btnUndo.Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Redo(DisArcAoiTreeListView treeView)
        {
            this.Dis.UndoNodes.Add((TreeListNode)treeView.Nodes[0].Clone());
            bool flag = this.Dis.UndoNodes.Count > 100;
            if (flag)
            {
                this.Dis.UndoNodes.RemoveAt(0);
            }
            bool flag2 = this.Dis.RedoNodes.Count > 0;
            if (flag2)
            {
                treeView.Nodes.Clear();
                treeView.Nodes.Add(this.Dis.RedoNodes[this.Dis.RedoNodes.Count - 1]);
                this.Dis.RedoNodes.RemoveAt(this.Dis.RedoNodes.Count - 1);
                treeView.Nodes[0].Expand();
                Control.Main.Base.AddLog(Control.Main.Base.LoginName + EXcultStr.GetValue(30264) + LogName + EXcultStr.GetValue(30292) + this.treeView1.Nodes[0].Name);
                this.treeView1.OnNodeValueChanged(null);
            }
            this.btnRedo.Enabled = (this.Dis.RedoNodes.Count > 0);
            this.btnUndo.Enabled = (this.Dis.UndoNodes.Count > 0);
            this.menuRedo.Enabled = this.btnRedo.Enabled;
            this.menuUndo.Enabled = this.btnUndo.Enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertCommand(DispensingArcAoi.DJ_Type type)
        {
            bool flag = Language.MessageBox.Show(this.FindForm(), new Language.Message(EXcultStr.GetValue(30356) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(30366), EXcultStr.GetValue(30378) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(30392), EXcultStr.GetValue(30420) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(30436), EXcultStr.GetValue(30466) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(30478), EXcultStr.GetValue(30494) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(30508), EXcultStr.GetValue(30538) + DispensingArcAoi.CmdMessages.String[(int)type] + EXcultStr.GetValue(98104)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK;
            if (flag)
            {
                DispensingArcAoi.DJ_Type dj_Type = type;
                if (dj_Type != DispensingArcAoi.DJ_Type.起始指令)
                {
                    if (dj_Type != DispensingArcAoi.DJ_Type.精点)
                    {
                        if (dj_Type != DispensingArcAoi.DJ_Type.AOI计算)
                        {
                            if (dj_Type != DispensingArcAoi.DJ_Type.视觉检测)
                            {
                                if (dj_Type != DispensingArcAoi.DJ_Type.定位计算)
                                {
                                    if (dj_Type != DispensingArcAoi.DJ_Type.测高)
                                    {
                                        return;
                                    }
                                    DispensingArcAoi.DJ_Altimetry node = default(DispensingArcAoi.DJ_Altimetry);
                                    node.Init();
                                    this.SaveUndo(this.treeView1);
                                    this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node.ToNode(this.Dis));
                                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                                    {
                                        Control.Main.Base.LoginName,
                                        this.LogName,
                                        this.SelectionPosition + 1,
                                        this.treeView1.Nodes[0].Name,
                                        this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                                    }));
                                    this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];
                                }
                                else
                                {
                                    DispensingArcAoi.DJ_Calculate node2 = default(DispensingArcAoi.DJ_Calculate);
                                    node2.Init();
                                    this.SaveUndo(this.treeView1);
                                    this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node2.ToNode());
                                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                                    {
                                        Control.Main.Base.LoginName,
                                        this.LogName,
                                        this.SelectionPosition + 1,
                                        this.treeView1.Nodes[0].Name,
                                        this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                                    }));
                                    this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];
                                }
                            }
                            else
                            {
                                DispensingArcAoi.DJ_Vision node3 = default(DispensingArcAoi.DJ_Vision);
                                node3.Init();
                                this.SaveUndo(this.treeView1);
                                this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node3.ToNode(this.Dis));
                                Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                                {
                                    Control.Main.Base.LoginName,
                                    this.LogName,
                                    this.SelectionPosition + 1,
                                    this.treeView1.Nodes[0].Name,
                                    this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                                }));
                                this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];
                            }
                        }
                        else
                        {

                            DispensingArcAoi.DJ_AOI node4 = default(DispensingArcAoi.DJ_AOI);
                            node4.Init(this.Dis);
                            this.SaveUndo(this.treeView1);
                            this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node4.ToNode(this.Dis));
                            Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                            {
                                    Control.Main.Base.LoginName,
                                    this.LogName,
                                    this.SelectionPosition + 1,
                                    this.treeView1.Nodes[0].Name,
                                    this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                            }));
                            this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];

                        }
                    }
                    else
                    {
                        DispensingArcAoi.DJ_LineAOI node5 = default(DispensingArcAoi.DJ_LineAOI);
                        node5.Init(this.Dis);
                        this.SaveUndo(this.treeView1);
                        this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node5.ToNode(this.Dis));
                        Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                        {
                            Control.Main.Base.LoginName,
                            this.LogName,
                            this.SelectionPosition + 1,
                            this.treeView1.Nodes[0].Name,
                            this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                        }));
                        this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];
                    }
                }
                else
                {
                    DispensingArcAoi.DJ_Init node6 = default(DispensingArcAoi.DJ_Init);
                    node6.Init(this.Dis);
                    this.SaveUndo(this.treeView1);
                    this.treeView1.Nodes[0].Nodes.Insert(this.SelectionPosition + 1, node6.ToNode(this.Dis));
                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30584), new object[]
                    {
                        Control.Main.Base.LoginName,
                        this.LogName,
                        this.SelectionPosition + 1,
                        this.treeView1.Nodes[0].Name,
                        this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1].Name
                    }));
                    this.treeView1.SelectedObject = this.treeView1.Nodes[0].Nodes[this.SelectionPosition + 1];
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertPaste()
        {
            bool flag = this.clipboardNodes.Count > 0 && this.SelectionPosition >= 0;
            if (flag)
            {
                SaveUndo(this.treeView1);
                this.treeView1.Nodes[0].Nodes.InsertRange(this.SelectionPosition + 1, this.clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());

                Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(30660), new object[]
                {
                    Control.Main.Base.LoginName,
                    this.LogName,
                    this.SelectionPosition,
                    this.treeView1.Nodes[0].Name,
                    this.treeView1.Nodes[0].Nodes[this.SelectionPosition].Name
                }));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopySelected()
        {
            bool flag = this.treeView1.SelectedNodes.Count > 0;
            if (flag)
            {
                this.clipboardNodes.Clear();
                foreach (TreeListNode treeListNode in this.treeView1.SelectedNodes)
                {
                    TreeListNode item = (TreeListNode)treeListNode.Clone();
                    this.clipboardNodes.Add(item);
                }
                this.menuPaste.Enabled = true;
                this.btnPaste.Enabled = true;
                this.menuInsertPaste.Enabled = true;
                this.btnInsertPaste.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CutSelected()
        {
            bool flag = Language.MessageBox.Show(this.FindForm(), new Language.Message(EXcultStr.GetValue(30766), EXcultStr.GetValue(30790), EXcultStr.GetValue(30862), EXcultStr.GetValue(30916), EXcultStr.GetValue(30960), EXcultStr.GetValue(31018)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && this.treeView1.SelectedNodes.Count > 0;
            if (flag)
            {
                this.SaveUndo(this.treeView1);
                Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(31084), new object[]
                {
                        Control.Main.Base.LoginName,
                        LogName,
                        SelectionPosition,
                        this.treeView1.Nodes[0].Name,
                        this.treeView1.Nodes[0].Nodes[SelectionPosition].Name
                }));
                this.clipboardNodes.Clear();
                foreach (TreeListNode treeListNode in this.treeView1.SelectedNodes)
                {
                    bool flag2 = treeListNode.Name == EXcultStr.GetValue(13760);
                    if (flag2)
                    {
                        foreach (TreeListNode treeListNode2 in treeListNode.Nodes)
                        {
                            bool flag3 = treeListNode2.Name == EXcultStr.GetValue(30730);
                            if (flag3)
                            {
                                treeListNode2.Value = 1;
                            }
                            else
                            {
                                bool flag4 = treeListNode2.Name == EXcultStr.GetValue(30748);
                                if (flag4)
                                {
                                    treeListNode2.Value = 1;
                                }
                            }
                        }
                    }
                    this.clipboardNodes.Add(treeListNode);
                }
                foreach (TreeListNode treeListNode3 in this.treeView1.SelectedNodes)
                {
                    this.treeView1.Nodes[0].Nodes.Remove(treeListNode3);
                }
                this.menuPaste.Enabled = true;
                this.btnPaste.Enabled = true;
                this.menuInsertPaste.Enabled = true;
                this.btnInsertPaste.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Paste()
        {
            bool flag = this.clipboardNodes == null;
            if (!flag)
            {
                bool flag2 = this.SelectionPosition >= 0;
                if (flag2)
                {
                    this.SaveUndo(this.treeView1);
                    int selectionPosition = this.SelectionPosition;
                    this.treeView1.Nodes[0].Nodes.RemoveAt(selectionPosition);
                    this.treeView1.Nodes[0].Nodes.InsertRange(selectionPosition, this.clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());
                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(31148), new object[]
               {
                            Control.Main.Base.LoginName,
                            LogName,
                            selectionPosition,
                            this.treeView1.Nodes[0].Name,
                            this.treeView1.Nodes[0].Nodes[selectionPosition].Name
               }));
                }
                else
                {
                    this.SaveUndo(this.treeView1);
                    this.treeView1.Nodes[0].Nodes.AddRange(this.clipboardNodes.ConvertAll(n => (TreeListNode)n.Clone()).ToArray());
                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(31148), new object[]
                    {
                            Control.Main.Base.LoginName,
                            LogName,

                            this.treeView1.Nodes[0].Nodes.Count - 1,
                            this.treeView1.Nodes[0].Name,
                            this.treeView1.Nodes[0].Nodes[this.treeView1.Nodes[0].Nodes.Count - 1].Name
                    }));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelected()
        {
            bool flag = Language.MessageBox.Show(this.FindForm(), new Language.Message(EXcultStr.GetValue(31216), EXcultStr.GetValue(31238), EXcultStr.GetValue(31296), EXcultStr.GetValue(31338), EXcultStr.GetValue(31376), EXcultStr.GetValue(63484)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && this.treeView1.SelectedNodes.Count > 0;
            if (flag)
            {
                this.SaveUndo(this.treeView1);
                foreach (TreeListNode treeListNode in this.treeView1.SelectedNodes)
                {
                    Control.Main.Base.AddLog(string.Format(EXcultStr.GetValue(31474), new object[]
                    {
                        Control.Main.Base.LoginName,
                        LogName,
                        treeListNode.Index,
                        this.treeView1.Nodes[0].Name,
                        treeListNode.Name
                    }));
                    this.treeView1.Nodes[0].Nodes.Remove(treeListNode);
                }
                return;
            }
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearAll()
        {
            bool flag = Language.MessageBox.Show(this.FindForm(), new Language.Message(EXcultStr.GetValue(31538), EXcultStr.GetValue(31558), EXcultStr.GetValue(31612), EXcultStr.GetValue(31644), EXcultStr.GetValue(31680), EXcultStr.GetValue(98128)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK && this.treeView1.Nodes[0].Nodes.Count > 0;
            if (flag)
            {
                this.SaveUndo(this.treeView1);
                this.treeView1.Nodes[0].Nodes.Clear();
                Control.Main.Base.AddLog(Control.Main.Base.LoginName + EXcultStr.GetValue(30264) + LogName + EXcultStr.GetValue(31768) + this.treeView1.Nodes[0].Name);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveUp()
        {
            bool flag = this.treeView1.Nodes[0].Nodes.Count == 0;
            if (!flag)
            {
                bool flag2 = this.treeView1.SelectedNodes.Count != 1;
                if (!flag2)
                {
                    bool flag3 = this.treeView1.SelectedNodes[0].Level != 1;
                    if (!flag3)
                    {
                        bool flag4 = this.SelectionPosition <= 0;
                        if (!flag4)
                        {
                            this.SaveUndo(this.treeView1);
                            TreeListNode treeListNode = this.treeView1.SelectedNodes[0];
                            TreeListNode prevNode = treeListNode.PrevNode;
                            bool flag5 = prevNode != null && treeListNode.Parent != null;
                            if (flag5)
                            {
                                int index = prevNode.Index;
                                treeListNode.Parent.Nodes.Remove(treeListNode);
                                treeListNode.Parent.Nodes.Insert(index, treeListNode);
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveDown()
        {
            bool flag = this.treeView1.Nodes[0].Nodes.Count == 0;
            if (!flag)
            {
                bool flag2 = this.treeView1.SelectedNodes.Count != 1;
                if (!flag2)
                {
                    bool flag3 = this.treeView1.SelectedNodes[0].Level != 1;
                    if (!flag3)
                    {
                        bool flag4 = this.SelectionPosition >= this.treeView1.Nodes[0].Nodes.Count - 1;
                        if (!flag4)
                        {
                            bool flag5 = this.SelectionPosition < 0;
                            if (!flag5)
                            {
                                this.SaveUndo(this.treeView1);
                                TreeListNode treeListNode = this.treeView1.SelectedNodes[0];
                                TreeListNode nextNode = treeListNode.NextNode;
                                bool flag6 = nextNode != null && treeListNode.Parent != null;
                                if (flag6)
                                {
                                    int index = nextNode.Index;
                                    treeListNode.Parent.Nodes.Remove(treeListNode);
                                    treeListNode.Parent.Nodes.Insert(index, treeListNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisArcAoiEdit_Disposed(object sender, EventArgs e)
        {
            this.canSave = false;
            BaseTheme.ThemeChage -= OnThemeChanged;
            Language.FormLanguageChange -= OnLanguageChanged;
            Control.Main.Base.LoadProductAfter -= OnLoadProductAfter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StatusStrip_DoubleClick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowInsertItems()
        {

            this.menuInsertInit.Visible = true;
            this.menuInsertLineAoi.Visible = true;
            this.menuInsertVision.Visible = true;
            this.menuInsertCalculate.Visible = true;
            this.menuInsertAltimetry.Visible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init()
        {
            this.treeView1.Data = this.Dis;
            this.Dis.TreeView = this.treeView1;
            this.LogName = EXcultStr.GetValue(20436) + this.Dis.GroupIndex.ToString();
            Control.Main.Base.SetProgramNum(this, this.Dis.ProgramNum, this.Dis.UnitNum);
            this.canSave = false;
            this.menuPaste.Enabled = false;
            this.btnPaste.Enabled = false;
            this.menuInsertPaste.Enabled = false;
            this.btnInsertPaste.Enabled = false;
            this.menuUndo.Enabled = false;
            this.menuRedo.Enabled = false;
            this.Dis.GoNum = 0;
            this.Dis.EditNum = 0;
            this.ShowInsertItems();
            this.Read_db();
            this.canSave = true;
            this.refreshTimer.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            bool flag = PLC.User >= this.UserDJ;
            bool flag2 = PLC.Manual[this.Dis.ProgramNum];
            this.refreshTimer.Stop();
            this.toolStrip1.Enabled = (flag);
            this.btnUndo.Enabled = (flag && flag2 && !this.Dis.Busy);
            this.menuUndo.Visible = this.btnUndo.Visible;
            this.btnRedo.Enabled = (flag && flag2 && !this.Dis.Busy);
            this.menuRedo.Visible = this.btnRedo.Visible;
            this.contextMenu.Enabled = (flag);
            this.btnPaste.Enabled = (flag && flag2 && !this.Dis.Busy && this.clipboardNodes.Count > 0 && this.treeView1.SelectedNodes.Count == 1);
            this.menuPaste.Enabled = (this.btnPaste.Enabled && this.treeView1.SelectedNodes.Count == 1);
            this.btnInsertPaste.Enabled = (this.btnPaste.Enabled && this.treeView1.SelectedNodes.Count == 1);
            this.menuInsertPaste.Enabled = (this.btnPaste.Enabled && this.treeView1.SelectedNodes.Count == 1);
            this.menuInsert.Enabled = (flag && flag2 && !this.Dis.Busy && this.treeView1.SelectedNodes.Count == 1);
            bool flag3 = this.treeView1.Nodes.Count > 0 && this.treeView1.Nodes[0].Nodes.Count > 0;
            this.btnClearAll.Enabled = (flag3 && flag2 && !this.Dis.Busy);
            bool flag4 = flag && flag2 && !this.Dis.Busy && this.treeView1.SelectedNodes.Count > 0;
            this.menuEnable.Enabled = flag4;
            this.menuDisable.Enabled = flag4;
            this.btnDelete.Enabled = flag4;
            this.btnMoveUp.Enabled = (flag4 && this.treeView1.SelectedNodes.Count == 1);
            this.btnMoveDown.Enabled = (flag4 && this.treeView1.SelectedNodes.Count == 1);
            this.btnCopy.Enabled = flag4;
            this.btnCut.Enabled = flag4;
            this.menuInsert.Enabled = (flag && flag2 && !this.Dis.Busy && (this.treeView1.SelectedNodes.Count == 1 || (this.treeView1.Nodes.Count == 1 && this.treeView1.Nodes[0].Nodes.Count == 0)));
            this.menuDelete.Enabled = flag4;
            this.menuMoveUp.Enabled = flag4;
            this.menuMoveDown.Enabled = flag4;
            this.menuCopy.Enabled = flag4;
            this.menuCut.Enabled = flag4;
            bool flag5 = flag4 && this.treeView1.SelectedNodes.Count > 0 && this.treeView1.SelectedNodes[0].Level == 1;
            if (flag5)
            {
                string name = this.treeView1.SelectedNodes[0].Name;
                bool flag6 = name == DispensingArcAoi.CmdStrE6 || name == DispensingArcAoi.CmdStrE2 || name == DispensingArcAoi.CmdStrE3 || name == DispensingArcAoi.CmdStrE4;
                if (flag6)
                {
                    this.btnGo.Enabled = PLC.回零完成[this.Dis.ProgramNum];
                    this.menuGo.Enabled = PLC.回零完成[this.Dis.ProgramNum];
                }
                else
                {
                    this.btnGo.Enabled = false;
                    this.menuGo.Enabled = false;
                }
            }
            else
            {
                this.btnGo.Enabled = false;
                this.menuGo.Enabled = false;
            }
            this.lblStatus.Text = EXcultStr.GetValue(100400) + this.Dis.CurMark.ToString();
            bool runing = PLC.Runing;
            if (runing)
            {
                this.refreshTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveTimer_Tick(object sender, EventArgs e)
        {
            this.saveTimer.Stop();
            bool flag = this.canSave;
            if (flag)
            {
                this.Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView_NodeValueChanged(object sender, TreeListNode node)
        {
            bool flag = this.canSave;
            if (flag)
            {
                this.saveTimer.Stop();
                this.saveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView_NodeRemove(object sender, TreeListNode node)
        {
            bool flag = node != null;
            if (flag)
            {
                this.VisitNode(node);
            }
            bool flag2 = this.canSave;
            if (flag2)
            {
                this.saveTimer.Stop();
                this.saveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VisitNode(TreeListNode node)
        {
            bool flag = node != null && node.Level < 1;
            if (flag)
            {
                foreach (TreeListNode childNode in node.Nodes)
                {
                    this.VisitNode(childNode);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView_NodeAdd(object sender, TreeListNode node)
        {
            this.treeView1.SelectObjects(new TreeListNode[]
            {
                    node
            });
            bool flag = this.canSave;
            if (flag)
            {
                this.saveTimer.Stop();
                this.saveTimer.Start();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save()
        {
            this.Write_db();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeView_NodeSelectionChanged(object sender, List<TreeListNode> nodes)
        {
            this.Position = this.SelectionPosition;
            try
            {
                bool flag = this.canSave;
                if (flag)
                {
                    bool flag2 = this.treeView1.Nodes[0].Nodes.Count > 0 && this.SelectionPosition >= 0;
                    if (flag2)
                    {
                        object command = DispensingArcAoi.GetObject(this.treeView1.Nodes[0].Nodes[this.SelectionPosition], this.Dis);
                        this.SetGoTarget(command, this.SelectionPosition);
                    }
                    else
                    {
                        this.SetGoTarget(null, this.SelectionPosition);
                    }
                }
            }
            catch (Exception value)
            {
                MessageBox.Show(this.FindForm(), value.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetGoTarget(object command, int position)
        {
            this.canSave = false;
            try
            {
                bool flag = command is DispensingArcAoi.DJ_LineAOI;
                if (flag)
                {
                    DispensingArcAoi.DJ_LineAOI dj_LineAOI = (DispensingArcAoi.DJ_LineAOI)command;
                    this.Dis.Go_X = dj_LineAOI.X;
                    this.Dis.Go_Y = dj_LineAOI.Y;
                    this.Dis.Go_Z = dj_LineAOI.Z;
                    this.Dis.Go_A = dj_LineAOI.A;
                    this.Dis.Go_C = dj_LineAOI.C;
                    this.Dis.Go_Type = DispensingArcAoi.DJ_Type.精点;
                }
                else
                {
                    bool flag2 = command is DispensingArcAoi.DJ_Vision;
                    if (flag2)
                    {
                        DispensingArcAoi.DJ_Vision dj_Vision = (DispensingArcAoi.DJ_Vision)command;
                        this.Dis.Go_X = dj_Vision.X;
                        this.Dis.Go_Y = dj_Vision.Y;
                        this.Dis.Go_Z = dj_Vision.Z;
                        this.Dis.Go_A = 0.0;
                        this.Dis.Go_C = 0.0;
                        this.Dis.Go_Type = DispensingArcAoi.DJ_Type.视觉检测;
                    }
                    else
                    {
                        bool flag3 = command is DispensingArcAoi.DJ_AOI;
                        if (flag3)
                        {
                            DispensingArcAoi.DJ_AOI dj_AOI = (DispensingArcAoi.DJ_AOI)command;
                            this.Dis.Go_X = dj_AOI.X;
                            this.Dis.Go_Y = dj_AOI.Y;
                            this.Dis.Go_Z = dj_AOI.Z;
                            this.Dis.Go_A = 0.0;
                            this.Dis.Go_C = 0.0;
                            this.Dis.Go_Type = DispensingArcAoi.DJ_Type.AOI计算;
                        }
                        else
                        {
                            bool flag4 = command is DispensingArcAoi.DJ_Altimetry;
                            if (flag4)
                            {
                                DispensingArcAoi.DJ_Altimetry dj_Altimetry = (DispensingArcAoi.DJ_Altimetry)command;
                                this.Dis.Go_X = dj_Altimetry.X;
                                this.Dis.Go_Y = dj_Altimetry.Y;
                                this.Dis.Go_Z = dj_Altimetry.Z;
                                this.Dis.Go_A = 0.0;
                                this.Dis.Go_C = 0.0;
                                this.Dis.Go_Type = DispensingArcAoi.DJ_Type.测高;
                            }
                            else
                            {
                                this.Dis.Go_Type = DispensingArcAoi.DJ_Type.NONE;
                            }
                        }
                    }
                }
            }
            catch (Exception value)
            {
                MessageBox.Show(this.FindForm(), value.Message);
            }
            finally
            {
                this.canSave = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnLoadComplete()
        {
            this.Read_db();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertInit_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.InsertCommand(DispensingArcAoi.DJ_Type.起始指令);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertLineAoi_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.InsertCommand(DispensingArcAoi.DJ_Type.精点);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertVision_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.InsertCommand(DispensingArcAoi.DJ_Type.视觉检测);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertAoi_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L || this.Dis.AOI.Count == 0)
                return;
            InsertCommand(DispensingArcAoi.DJ_Type.AOI计算);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertCalculate_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.InsertCommand(DispensingArcAoi.DJ_Type.定位计算);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertAltimetry_Click(object sender, EventArgs e)
        {
            if (PLC.CurrentID == 0L)
                return;
            this.InsertCommand(DispensingArcAoi.DJ_Type.测高);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new HiddenResourceManager(typeof(DisArcAoiEdit));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.toolStrip1 = new MyToolStrip();
            this.btnMoveUp = new ToolStripButton();
            this.btnMoveDown = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnUndo = new ToolStripButton();
            this.btnRedo = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.btnCopy = new ToolStripButton();
            this.btnCut = new ToolStripButton();
            this.btnPaste = new ToolStripButton();
            this.btnInsertPaste = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnClearAll = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnGo = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.statusStrip1 = new MyStatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.treeView1 = new DisArcAoiTreeListView();
            this.contextMenu = new MyContextMenuStrip(this.components);
            this.menuInsert = new ToolStripMenuItem();
            this.menuInsertInit = new ToolStripMenuItem();
            this.menuInsertVision = new ToolStripMenuItem();
            this.menuInsertAoi = new ToolStripMenuItem();
            this.menuInsertAltimetry = new ToolStripMenuItem();
            this.menuInsertCalculate = new ToolStripMenuItem();
            this.menuInsertLineAoi = new ToolStripMenuItem();
            this.menuMoveUp = new ToolStripMenuItem();
            this.menuMoveDown = new ToolStripMenuItem();
            this.menuSeparator1 = new ToolStripSeparator();
            this.menuUndo = new ToolStripMenuItem();
            this.menuRedo = new ToolStripMenuItem();
            this.menuDelete = new ToolStripMenuItem();
            this.menuCopy = new ToolStripMenuItem();
            this.menuCut = new ToolStripMenuItem();
            this.menuPaste = new ToolStripMenuItem();
            this.menuInsertPaste = new ToolStripMenuItem();
            this.menuSeparator2 = new ToolStripSeparator();
            this.menuGo = new ToolStripMenuItem();
            this.menuSeparator3 = new ToolStripSeparator();
            this.menuEnable = new ToolStripMenuItem();
            this.menuDisable = new ToolStripMenuItem();
            this.menuSeparator4 = new ToolStripSeparator();
            this.imageList1 = new ImageList(this.components);
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.saveTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.treeView1.BeginInit();
            this.contextMenu.SuspendLayout();
            base.SuspendLayout();
            this.tableLayoutPanel1.BackColor = SystemColors.Control;
            componentResourceManager.ApplyResources(this.tableLayoutPanel1, EXcultStr.GetValue(19364));
            // 布局（原在资源中）：工具栏、程序树（占满其余）、状态栏三行。
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.statusStrip1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.treeView1, 0, 1);
            this.tableLayoutPanel1.Name = EXcultStr.GetValue(19364);
            this.toolStrip1.BackColor = Color.FromArgb(40, 40, 40);
            this.toolStrip1.ForeColor = Color.White;
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.btnMoveUp,
                this.btnMoveDown,
                this.toolStripSeparator1,
                this.btnUndo,
                this.btnRedo,
                this.btnDelete,
                this.btnCopy,
                this.btnCut,
                this.btnPaste,
                this.btnInsertPaste,
                this.toolStripSeparator2,
                this.btnClearAll,
                this.toolStripSeparator3,
                this.btnGo,
                this.toolStripSeparator4
            });
            componentResourceManager.ApplyResources(this.toolStrip1, EXcultStr.GetValue(42912));
            this.toolStrip1.Name = EXcultStr.GetValue(42912);
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.btnMoveUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = Resources.MoveUp;
            componentResourceManager.ApplyResources(this.btnMoveUp, EXcultStr.GetValue(42936));
            this.btnMoveUp.Name = EXcultStr.GetValue(42936);
            this.btnMoveUp.Click += this.MoveUp_Click;
            this.btnMoveDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = Resources.MoveDown;
            componentResourceManager.ApplyResources(this.btnMoveDown, EXcultStr.GetValue(42944));
            this.btnMoveDown.Name = EXcultStr.GetValue(42944);
            this.btnMoveDown.Click += this.MoveDown_Click;
            this.toolStripSeparator1.Name = EXcultStr.GetValue(20112);
            componentResourceManager.ApplyResources(this.toolStripSeparator1, EXcultStr.GetValue(20112));
            this.btnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnUndo.Image = Resources.Undo;
            componentResourceManager.ApplyResources(this.btnUndo, EXcultStr.GetValue(42952));
            this.btnUndo.Name = EXcultStr.GetValue(42952);
            this.btnUndo.Click += this.Undo_Click;
            this.btnRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRedo.Image = Resources.Redo;
            componentResourceManager.ApplyResources(this.btnRedo, EXcultStr.GetValue(42960));
            this.btnRedo.Name = EXcultStr.GetValue(42960);
            this.btnRedo.Click += this.Redo_Click;
            this.btnDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = Resources.Delete;
            componentResourceManager.ApplyResources(this.btnDelete, EXcultStr.GetValue(42968));
            this.btnDelete.Name = EXcultStr.GetValue(42968);
            this.btnDelete.Click += this.Delete_Click;
            this.btnCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = Resources.Copy;
            componentResourceManager.ApplyResources(this.btnCopy, EXcultStr.GetValue(42976));
            this.btnCopy.Name = EXcultStr.GetValue(42976);
            this.btnCopy.Click += this.Copy_Click;
            this.btnCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnCut.Image = Resources.Cut;
            componentResourceManager.ApplyResources(this.btnCut, EXcultStr.GetValue(42984));
            this.btnCut.Name = EXcultStr.GetValue(42984);
            this.btnCut.Click += this.Cut_Click;
            this.btnPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPaste.Image = Resources.粘贴;
            componentResourceManager.ApplyResources(this.btnPaste, EXcultStr.GetValue(16082));
            this.btnPaste.Name = EXcultStr.GetValue(16082);
            this.btnPaste.Click += this.Paste_Click;
            this.btnInsertPaste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnInsertPaste.Image = Resources.InsertPaste;
            componentResourceManager.ApplyResources(this.btnInsertPaste, EXcultStr.GetValue(42992));
            this.btnInsertPaste.Name = EXcultStr.GetValue(42992);
            this.btnInsertPaste.Click += this.InsertPaste_Click;
            this.toolStripSeparator2.Name = EXcultStr.GetValue(43006);
            componentResourceManager.ApplyResources(this.toolStripSeparator2, EXcultStr.GetValue(43006));
            this.btnClearAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClearAll.Image = Resources.Delete;
            componentResourceManager.ApplyResources(this.btnClearAll, EXcultStr.GetValue(43188));
            this.btnClearAll.Name = EXcultStr.GetValue(43188);
            this.btnClearAll.Click += this.ClearAll_Click;
            this.toolStripSeparator3.Name = EXcultStr.GetValue(23628);
            componentResourceManager.ApplyResources(this.toolStripSeparator3, EXcultStr.GetValue(23628));
            this.btnGo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnGo.Image = Resources.MoveTo;
            componentResourceManager.ApplyResources(this.btnGo, EXcultStr.GetValue(79574));
            this.btnGo.Name = EXcultStr.GetValue(79574);
            this.btnGo.MouseDown += this.Go_MouseDown;
            this.btnGo.MouseLeave += this.Go_MouseLeave;
            this.btnGo.MouseUp += this.Go_MouseUp;
            this.toolStripSeparator4.Name = EXcultStr.GetValue(23586);
            componentResourceManager.ApplyResources(this.toolStripSeparator4, EXcultStr.GetValue(23586));
            this.statusStrip1.BackColor = Color.FromArgb(40, 40, 40);
            componentResourceManager.ApplyResources(this.statusStrip1, EXcultStr.GetValue(46932));
            this.statusStrip1.ForeColor = Color.White;
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.lblStatus
            });
            this.statusStrip1.Name = EXcultStr.GetValue(46932);
            this.statusStrip1.DoubleClick += this.StatusStrip_DoubleClick;
            this.lblStatus.ForeColor = Color.White;
            this.lblStatus.Margin = new Padding(3, 3, 0, 2);
            this.lblStatus.Name = EXcultStr.GetValue(98298);
            componentResourceManager.ApplyResources(this.lblStatus, EXcultStr.GetValue(98298));
            this.treeView1.BackColor = Color.FromArgb(40, 40, 40);
            this.treeView1.BorderStyle = BorderStyle.FixedSingle;
            this.treeView1.CellEditUseWholeCell = false;
            this.treeView1.ContextMenuStrip = this.contextMenu;
            this.treeView1.Cursor = Cursors.Default;
            componentResourceManager.ApplyResources(this.treeView1, EXcultStr.GetValue(43302));
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.ForeColor = Color.White;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HeaderMaximumHeight = 20;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LogName = EXcultStr.GetValue(43302);
            this.treeView1.Name = EXcultStr.GetValue(43302);
            this.treeView1.OwnerDrawnHeader = true;
            this.treeView1.ShowGroups = false;
            this.treeView1.SmallImageList = this.imageList1;
            this.treeView1.UseCompatibleStateImageBehavior = false;
            this.treeView1.View = View.Details;
            this.treeView1.VirtualMode = true;
            this.treeView1.NodeAdd += this.TreeView_NodeAdd;
            this.treeView1.NodeRemove += this.TreeView_NodeRemove;
            this.treeView1.NodeValueChanged += this.TreeView_NodeValueChanged;
            this.treeView1.NodeSelectionChanged += this.TreeView_NodeSelectionChanged;
            this.treeView1.KeyDown += this.TreeView_KeyDown;
            this.contextMenu.ForeColor = Color.White;
            this.contextMenu.Items.AddRange(new ToolStripItem[]
            {
                this.menuInsert,
                this.menuMoveUp,
                this.menuMoveDown,
                this.menuSeparator1,
                this.menuUndo,
                this.menuRedo,
                this.menuDelete,
                this.menuCopy,
                this.menuCut,
                this.menuPaste,
                this.menuInsertPaste,
                this.menuSeparator2,
                this.menuGo,
                this.menuSeparator3,
                this.menuEnable,
                this.menuDisable,
                this.menuSeparator4
            });
            this.contextMenu.Name = EXcultStr.GetValue(43324);
            componentResourceManager.ApplyResources(this.contextMenu, EXcultStr.GetValue(43324));
            this.contextMenu.Opened += this.ContextMenu_Opened;
            this.menuInsert.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsert.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.menuInsertInit,
                this.menuInsertVision,
                this.menuInsertAoi,
                this.menuInsertAltimetry,
                this.menuInsertCalculate,
                this.menuInsertLineAoi
            });
            this.menuInsert.ForeColor = Color.White;
            this.menuInsert.Image = Resources.Insert;
            this.menuInsert.Name = EXcultStr.GetValue(43362);
            componentResourceManager.ApplyResources(this.menuInsert, EXcultStr.GetValue(43362));
            this.menuInsertInit.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertInit.ForeColor = Color.White;
            this.menuInsertInit.Image = Resources.初始化;
            this.menuInsertInit.Name = EXcultStr.GetValue(43448);
            componentResourceManager.ApplyResources(this.menuInsertInit, EXcultStr.GetValue(43448));
            this.menuInsertInit.Click += this.InsertInit_Click;
            this.menuInsertVision.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertVision.ForeColor = Color.White;
            this.menuInsertVision.Image = Resources.定位拍照;
            this.menuInsertVision.Name = EXcultStr.GetValue(80178);
            componentResourceManager.ApplyResources(this.menuInsertVision, EXcultStr.GetValue(80178));
            this.menuInsertVision.Click += this.InsertVision_Click;
            this.menuInsertAoi.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertAoi.ForeColor = Color.White;
            this.menuInsertAoi.Image = Resources.视觉检测;
            this.menuInsertAoi.Name = EXcultStr.GetValue(80316);
            componentResourceManager.ApplyResources(this.menuInsertAoi, EXcultStr.GetValue(80316));
            this.menuInsertAoi.Click += this.InsertAoi_Click;
            this.menuInsertAltimetry.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertAltimetry.ForeColor = Color.White;
            this.menuInsertAltimetry.Image = Resources.测高;
            this.menuInsertAltimetry.Name = EXcultStr.GetValue(80362);
            componentResourceManager.ApplyResources(this.menuInsertAltimetry, EXcultStr.GetValue(80362));
            this.menuInsertAltimetry.Click += this.InsertAltimetry_Click;
            this.menuInsertCalculate.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertCalculate.ForeColor = Color.White;
            this.menuInsertCalculate.Image = Resources.定位计算;
            this.menuInsertCalculate.Name = EXcultStr.GetValue(80270);
            componentResourceManager.ApplyResources(this.menuInsertCalculate, EXcultStr.GetValue(80270));
            this.menuInsertCalculate.Click += this.InsertCalculate_Click;
            this.menuInsertLineAoi.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertLineAoi.ForeColor = Color.White;
            this.menuInsertLineAoi.Image = Resources.LineAoi;
            this.menuInsertLineAoi.Name = EXcultStr.GetValue(100422);
            componentResourceManager.ApplyResources(this.menuInsertLineAoi, EXcultStr.GetValue(100422));
            this.menuInsertLineAoi.Click += this.InsertLineAoi_Click;
            this.menuMoveUp.BackColor = Color.FromArgb(60, 60, 60);
            this.menuMoveUp.ForeColor = Color.White;
            this.menuMoveUp.Image = Resources.MoveUp;
            componentResourceManager.ApplyResources(this.menuMoveUp, EXcultStr.GetValue(44454));
            this.menuMoveUp.Name = EXcultStr.GetValue(44454);
            this.menuMoveUp.Click += this.MoveUp_Click;
            this.menuMoveDown.BackColor = Color.FromArgb(60, 60, 60);
            this.menuMoveDown.ForeColor = Color.White;
            this.menuMoveDown.Image = Resources.MoveDown;
            componentResourceManager.ApplyResources(this.menuMoveDown, EXcultStr.GetValue(44498));
            this.menuMoveDown.Name = EXcultStr.GetValue(44498);
            this.menuMoveDown.Click += this.MoveDown_Click;
            this.menuSeparator1.BackColor = Color.FromArgb(60, 60, 60);
            this.menuSeparator1.Name = EXcultStr.GetValue(44542);
            componentResourceManager.ApplyResources(this.menuSeparator1, EXcultStr.GetValue(44542));
            this.menuUndo.BackColor = Color.FromArgb(60, 60, 60);
            this.menuUndo.ForeColor = Color.White;
            this.menuUndo.Image = Resources.Undo;
            this.menuUndo.Name = EXcultStr.GetValue(44582);
            componentResourceManager.ApplyResources(this.menuUndo, EXcultStr.GetValue(44582));
            this.menuUndo.Click += this.Undo_Click;
            this.menuRedo.BackColor = Color.FromArgb(60, 60, 60);
            this.menuRedo.ForeColor = Color.White;
            this.menuRedo.Image = Resources.Redo;
            this.menuRedo.Name = EXcultStr.GetValue(44626);
            componentResourceManager.ApplyResources(this.menuRedo, EXcultStr.GetValue(44626));
            this.menuRedo.Click += this.Redo_Click;
            this.menuDelete.BackColor = Color.FromArgb(60, 60, 60);
            this.menuDelete.ForeColor = Color.White;
            this.menuDelete.Image = Resources.Delete;
            this.menuDelete.Name = EXcultStr.GetValue(44670);
            componentResourceManager.ApplyResources(this.menuDelete, EXcultStr.GetValue(44670));
            this.menuDelete.Click += this.Delete_Click;
            this.menuCopy.BackColor = Color.FromArgb(60, 60, 60);
            this.menuCopy.ForeColor = Color.White;
            this.menuCopy.Image = Resources.Copy;
            this.menuCopy.Name = EXcultStr.GetValue(44714);
            componentResourceManager.ApplyResources(this.menuCopy, EXcultStr.GetValue(44714));
            this.menuCopy.Click += this.Copy_Click;
            this.menuCut.BackColor = Color.FromArgb(60, 60, 60);
            this.menuCut.ForeColor = Color.White;
            this.menuCut.Image = Resources.Cut;
            this.menuCut.Name = EXcultStr.GetValue(44758);
            componentResourceManager.ApplyResources(this.menuCut, EXcultStr.GetValue(44758));
            this.menuCut.Click += this.Cut_Click;
            this.menuPaste.BackColor = Color.FromArgb(60, 60, 60);
            this.menuPaste.ForeColor = Color.White;
            this.menuPaste.Image = Resources.粘贴;
            this.menuPaste.Name = EXcultStr.GetValue(44802);
            componentResourceManager.ApplyResources(this.menuPaste, EXcultStr.GetValue(44802));
            this.menuPaste.Click += this.Paste_Click;
            this.menuInsertPaste.BackColor = Color.FromArgb(60, 60, 60);
            this.menuInsertPaste.ForeColor = Color.White;
            this.menuInsertPaste.Image = Resources.InsertPaste;
            this.menuInsertPaste.Name = EXcultStr.GetValue(44846);
            componentResourceManager.ApplyResources(this.menuInsertPaste, EXcultStr.GetValue(44846));
            this.menuInsertPaste.Click += this.InsertPaste_Click;
            this.menuSeparator2.Name = EXcultStr.GetValue(45422);
            componentResourceManager.ApplyResources(this.menuSeparator2, EXcultStr.GetValue(45422));
            this.menuGo.BackColor = Color.FromArgb(60, 60, 60);
            this.menuGo.ForeColor = Color.White;
            this.menuGo.Image = Resources.MoveTo;
            this.menuGo.Name = EXcultStr.GetValue(80634);
            componentResourceManager.ApplyResources(this.menuGo, EXcultStr.GetValue(80634));
            this.menuGo.MouseDown += this.Go_MouseDown;
            this.menuGo.MouseLeave += this.Go_MouseLeave;
            this.menuGo.MouseUp += this.Go_MouseUp;
            this.menuSeparator3.Name = EXcultStr.GetValue(45296);
            componentResourceManager.ApplyResources(this.menuSeparator3, EXcultStr.GetValue(45296));
            this.menuEnable.BackColor = Color.FromArgb(60, 60, 60);
            this.menuEnable.ForeColor = Color.White;
            this.menuEnable.Image = Resources.Enable;
            this.menuEnable.Name = EXcultStr.GetValue(45338);
            componentResourceManager.ApplyResources(this.menuEnable, EXcultStr.GetValue(45338));
            this.menuEnable.Click += this.EnableItem_Click;
            this.menuDisable.BackColor = Color.FromArgb(60, 60, 60);
            this.menuDisable.ForeColor = Color.White;
            this.menuDisable.Image = Resources.Disable;
            this.menuDisable.Name = EXcultStr.GetValue(45380);
            componentResourceManager.ApplyResources(this.menuDisable, EXcultStr.GetValue(45380));
            this.menuDisable.Click += this.DisableItem_Click;
            this.menuSeparator4.Name = EXcultStr.GetValue(44896);
            componentResourceManager.ApplyResources(this.menuSeparator4, EXcultStr.GetValue(44896));
            this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(EXcultStr.GetValue(45464));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, EXcultStr.GetValue(45512));
            this.imageList1.Images.SetKeyName(1, EXcultStr.GetValue(80796));
            this.imageList1.Images.SetKeyName(2, EXcultStr.GetValue(80836));
            this.imageList1.Images.SetKeyName(3, EXcultStr.GetValue(80856));
            this.imageList1.Images.SetKeyName(4, EXcultStr.GetValue(80816));
            this.imageList1.Images.SetKeyName(5, EXcultStr.GetValue(80758));
            this.refreshTimer.Tick += this.RefreshTimer_Tick;
            this.saveTimer.Tick += this.SaveTimer_Tick;
            componentResourceManager.ApplyResources(this, EXcultStr.GetValue(19316));
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(40, 40, 40);
            base.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = Color.White;
            base.Name = EXcultStr.GetValue(100468);
            base.Disposed += this.DisArcAoiEdit_Disposed;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.treeView1.EndInit();
            this.contextMenu.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public enum DirType : ushort
        {
            上,
            下,
            左,
            右
        }

        public delegate bool Work();
    }
}
