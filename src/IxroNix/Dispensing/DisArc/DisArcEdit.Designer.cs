using System.Windows.Forms;
using IxroNix.DispensingEx;

namespace IxroNix.Dispensing.DisArc
{
	public partial class DisArcEdit : UserControl
	{
		/// <summary>
		/// Toolbar buttons and context-menu items share the same handlers, so changing one handler
		/// changes both; jog items use mouse down, up and leave rather than click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisArcEdit));
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.myToolStrip1 = new IxroNix.Control.Control.MyToolStrip();
			this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
			this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnUndo = new System.Windows.Forms.ToolStripButton();
			this.btnRedo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnCut = new System.Windows.Forms.ToolStripButton();
			this.btnPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.DisNum = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.treeView1 = new IxroNix.Dispensing.DisArc.DisArcTreeListView();
			this.myContextMenuStrip1 = new IxroNix.Control.Control.MyContextMenuStrip(this.components);
			this.insertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.myStatusStrip1 = new IxroNix.Control.Control.MyStatusStrip();
			this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.myToolStrip1.SuspendLayout();
			this.myContextMenuStrip1.SuspendLayout();
			this.myStatusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.Controls.Add(this.myToolStrip1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.treeView1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.myStatusStrip1, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// myToolStrip1
			// 
			this.myToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnMoveUp, this.btnMoveDown, this.toolStripSeparator1, this.btnUndo, this.btnRedo, this.toolStripSeparator2,
			this.btnDelete, this.btnCopy, this.btnCut, this.btnPaste, this.toolStripButton1, this.toolStripSeparator4,
			this.toolStripButton2, this.toolStripButton3, this.toolStripSeparator5, this.btnOpen, this.toolStripSeparator6,
			this.DisNum, this.toolStripComboBox1});
			this.myToolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myToolStrip1.Name = "myToolStrip1";
			this.btnMoveUp.Name = "btnMoveUp";
			resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
			this.btnMoveUp.Click += new System.EventHandler(this.MoveUp_Click);
			this.btnMoveDown.Name = "btnMoveDown";
			resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
			this.btnMoveDown.Click += new System.EventHandler(this.MoveDown_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.btnUndo.Name = "btnUndo";
			resources.ApplyResources(this.btnUndo, "btnUndo");
			this.btnUndo.Click += new System.EventHandler(this.Undo_Click);
			this.btnRedo.Name = "btnRedo";
			resources.ApplyResources(this.btnRedo, "btnRedo");
			this.btnRedo.Click += new System.EventHandler(this.Redo_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.btnDelete.Name = "btnDelete";
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Click += new System.EventHandler(this.Delete_Click);
			this.btnCopy.Name = "btnCopy";
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Click += new System.EventHandler(this.Copy_Click);
			this.btnCut.Name = "btnCut";
			resources.ApplyResources(this.btnCut, "btnCut");
			this.btnCut.Click += new System.EventHandler(this.Cut_Click);
			this.btnPaste.Name = "btnPaste";
			resources.ApplyResources(this.btnPaste, "btnPaste");
			this.btnPaste.Click += new System.EventHandler(this.Paste_Click);
			this.toolStripButton1.Name = "toolStripButton1";
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripButton2.Name = "toolStripButton2";
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Click += new System.EventHandler(this.EnableNodes_Click);
			this.toolStripButton3.Name = "toolStripButton3";
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Click += new System.EventHandler(this.DisableNodes_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.btnOpen.Name = "btnOpen";
			resources.ApplyResources(this.btnOpen, "btnOpen");
			this.btnOpen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Go_MouseDown);
			this.btnOpen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Go_MouseUp);
			this.btnOpen.MouseLeave += new System.EventHandler(this.Go_MouseLeave);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.DisNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DisNum.Name = "DisNum";
			this.DisNum.SelectedIndexChanged += new System.EventHandler(this.GotoNum_SelectedIndexChanged);
			this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox1.Name = "toolStripComboBox1";
			this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.EditNum_SelectedIndexChanged);
			// 
			// treeView1
			// 
			this.treeView1.ContextMenuStrip = this.myContextMenuStrip1;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.LogName = "treeView1";
			this.treeView1.Name = "treeView1";
			this.treeView1.View = System.Windows.Forms.View.Details;
			this.treeView1.NodeAdd += new MyTreeListView.NodeAddEventHandler(this.TreeView_NodeSelectionChanged);
			this.treeView1.NodeRemove += new MyTreeListView.NodeRemoveEventHandler(this.TreeView_NodeMouseUp);
			this.treeView1.NodeValueChanged += new MyTreeListView.NodeValueChangedEventHandler(this.TreeView_NodeMouseDown);
			this.treeView1.NodeSelectionChanged += new MyTreeListView.NodeSelectionChangedEventHandler(this.TreeView_SelectionChanged);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
			// 
			// myContextMenuStrip1
			// 
			this.myContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.insertMenuItem, this.toolStripSeparator3, this.undoMenuItem, this.redoMenuItem, this.toolStripSeparator7,
			this.toolStripMenuItem1, this.toolStripMenuItem2, this.toolStripSeparator8, this.toolStripMenuItem3, this.toolStripMenuItem4,
			this.toolStripMenuItem5, this.toolStripMenuItem6, this.toolStripMenuItem7, this.toolStripMenuItem8, this.toolStripMenuItem9,
			this.toolStripMenuItem10});
			this.myContextMenuStrip1.Name = "myContextMenuStrip1";
			this.myContextMenuStrip1.Opened += new System.EventHandler(this.IgnoreEvent);
			this.insertMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem11, this.toolStripMenuItem12, this.toolStripMenuItem13, this.toolStripMenuItem14, this.toolStripMenuItem15,
			this.toolStripMenuItem16, this.toolStripMenuItem17, this.toolStripMenuItem18, this.toolStripMenuItem19});
			this.insertMenuItem.Name = "insertMenuItem";
			resources.ApplyResources(this.insertMenuItem, "insertMenuItem");
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
			this.toolStripMenuItem11.Click += new System.EventHandler(this.BAddDelay_Click);
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
			this.toolStripMenuItem12.Click += new System.EventHandler(this.BAddCircular_Click);
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
			this.toolStripMenuItem13.Click += new System.EventHandler(this.BAddRotationPush_Click);
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
			this.toolStripMenuItem14.Click += new System.EventHandler(this.BAddVision_Click);
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
			this.toolStripMenuItem15.Click += new System.EventHandler(this.BScanTip_Click);
			this.toolStripMenuItem16.Name = "toolStripMenuItem16";
			resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
			this.toolStripMenuItem16.Click += new System.EventHandler(this.BAddAOIVision_Click);
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
			this.toolStripMenuItem17.Click += new System.EventHandler(this.BAddAltimetry_Click);
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
			// toolStripMenuItem(11 + n) 对应 DJ_Type n（见 UpdateMenuVisibility）：18 为测厚，固定制御下显示
			this.toolStripMenuItem18.Click += (sender, e) => { if (IxroNix.Data.PLC.CurrentID != 0L) { this.InsertStep(DispensingArcEx.DJ_Type.isThickMeasure); } };
			this.toolStripMenuItem19.Name = "toolStripMenuItem19";
			resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
			this.toolStripMenuItem19.Click += new System.EventHandler(this.BAddAction_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.undoMenuItem.Name = "undoMenuItem";
			resources.ApplyResources(this.undoMenuItem, "undoMenuItem");
			this.undoMenuItem.Click += new System.EventHandler(this.Undo_Click);
			this.redoMenuItem.Name = "redoMenuItem";
			resources.ApplyResources(this.redoMenuItem, "redoMenuItem");
			this.redoMenuItem.Click += new System.EventHandler(this.Redo_Click);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Click += new System.EventHandler(this.EnableNodes_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Click += new System.EventHandler(this.DisableNodes_Click);
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Click += new System.EventHandler(this.Cut_Click);
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			this.toolStripMenuItem4.Click += new System.EventHandler(this.Copy_Click);
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.Click += new System.EventHandler(this.Paste_Click);
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.Click += new System.EventHandler(this.ToolStripButton1_Click);
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			this.toolStripMenuItem7.Click += new System.EventHandler(this.Delete_Click);
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			this.toolStripMenuItem8.Click += new System.EventHandler(this.Command_Click);
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			this.toolStripMenuItem9.Click += new System.EventHandler(this.MoveUp_Click);
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			this.toolStripMenuItem10.Click += new System.EventHandler(this.MoveDown_Click);
			// 
			// myStatusStrip1
			// 
			this.myStatusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusLabel1, this.statusLabel2});
			this.myStatusStrip1.Name = "myStatusStrip1";
			this.statusLabel1.Name = "statusLabel1";
			this.statusLabel2.Name = "statusLabel2";
			// 
			// timer1: 编辑后延时写数据库；timer2 由 Init 启动，代码中没有它的 Tick 处理
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.WriteTimer_Tick);
			this.timer2.Interval = 100;
			// 
			// DisArcEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "DisArcEdit";
			this.Size = new System.Drawing.Size(499, 516);
			this.Load += new System.EventHandler(this.DisArcEdit_Load);
			this.Disposed += new System.EventHandler(this.DisableEditing);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.myToolStrip1.ResumeLayout(false);
			this.myToolStrip1.PerformLayout();
			this.myContextMenuStrip1.ResumeLayout(false);
			this.myStatusStrip1.ResumeLayout(false);
			this.myStatusStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Hold-to-move button; the operator panel's Go buttons follow its enabled state.
		/// </summary>
		internal System.Windows.Forms.ToolStripButton btnOpen;
	}
}
