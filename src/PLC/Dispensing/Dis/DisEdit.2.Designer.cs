using PLC.Control.Control;

namespace PLC.Dispensing.Dis
{
	partial class DisEdit
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLC.Dispensing.Dis.DisEdit));
			this.splitContainerEx1 = new PLC.Control.Control.SplitContainerEx();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStrip1 = new PLC.Control.Control.MyToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.撤销 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripComboBoxDisEdit = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButton_Pause = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Run = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
			this.toolStrip2 = new PLC.Control.Control.MyToolStrip();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Run2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
			this.treeView1 = new PLC.Dispensing.Dis.DisTreeListView();
			this.contextMenuStrip1 = new PLC.Control.Control.MyContextMenuStrip(this.components);
			this.ToolStrip_RightMenu_Add = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Basic = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Init = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Move = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Delay = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Action = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Jump = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Wait = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_End = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_DispParam = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_SetOffset = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_LineSpeed = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Clean = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Label = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Trajectory = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_TrajectorySubItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_TrajectoryStart = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_TrajectoryEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Linear = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Arc = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Circle = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Freedom = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Curve = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Dispense = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Dot = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Segment = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_DriveOutput = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Drive = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Output = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_ArraySub = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Array = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_ArrayFollow = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_ArrayEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Subroutine = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_SubroutineEnd = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_SubroutineCalled = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Vision = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Camera = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Calc = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Inspection = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Height = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_IO = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_InputWait = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_ConditionWait = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_Motion = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Add_AxisMove = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Button1 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Button2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu1 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStrip_RightMenu_Button3 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Undo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Copy = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Button7 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Button5 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Button6 = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Paste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu2 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStrip_RightMenu_Find = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Replace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem_FindNext = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem_FindLast = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu5 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStrip_RightMenu_Run2 = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowHide = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu6 = new System.Windows.Forms.ToolStripSeparator();
			this.ToolStrip_RightMenu_Apply = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip_RightMenu_Axis = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator_RightMenu7 = new System.Windows.Forms.ToolStripSeparator();
			this.treeImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip5 = new PLC.Control.Control.MyToolStrip();
			this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton17 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton18 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton19 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton20 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton21 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton23 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton24 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton25 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton26 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparatorBasic = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton27 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton28 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton29 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton30 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton31 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton32 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton39 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton40 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton22 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton34 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton35 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton36 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton33 = new System.Windows.Forms.ToolStripButton();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStrip_PictureBox = new PLC.Control.Control.MyToolStrip();
			this.toolStripButton55 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton51 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton50 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton58 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton59 = new System.Windows.Forms.ToolStripButton();
			this.toolStripTextBox = new System.Windows.Forms.Panel();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.toolStripSeparator67 = new System.Windows.Forms.ToolStripSeparator();
			this.MyStatusStrip1 = new PLC.Control.Control.MyStatusStrip();
			this.toolStripStatusLabel_VisionTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_PlcScanTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel_LcsTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.timer_File = new System.Windows.Forms.Timer(this.components);
			this.timer_Vision = new System.Windows.Forms.Timer(this.components);
			this.timer_Lcs = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).BeginInit();
			this.splitContainerEx1.Panel1.SuspendLayout();
			this.splitContainerEx1.Panel2.SuspendLayout();
			this.splitContainerEx1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.toolStrip5.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.toolStrip_PictureBox.SuspendLayout();
			this.toolStripTextBox.SuspendLayout();
			this.MyStatusStrip1.SuspendLayout();
			this.tableLayoutPanel_Main.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerEx1
			// 
			this.splitContainerEx1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.splitContainerEx1.CollpasePanel = PLC.Control.Control.SplitContainerEx.SplitterPanelEnum.None;
			this.splitContainerEx1.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.splitContainerEx1, "splitContainerEx1");
			this.splitContainerEx1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerEx1.ForeColor = System.Drawing.Color.White;
			this.splitContainerEx1.Name = "splitContainerEx1";
			this.splitContainerEx1.NoCollpasePanel1MinSize = 0;
			this.splitContainerEx1.NoCollpasePanel2MinSize = 0;
			// 
			// splitContainerEx1.Panel1
			// 
			this.splitContainerEx1.Panel1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.splitContainerEx1.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainerEx1.Panel2
			// 
			this.splitContainerEx1.Panel2.Controls.Add(this.tableLayoutPanel2);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.toolStrip2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.treeView1, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.toolStrip5, 0, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.tableLayoutPanel1.SetColumnSpan(this.toolStrip1, 2);
			this.toolStrip1.ForeColor = System.Drawing.Color.White;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.撤销,
            this.toolStripButton4,
            this.toolStripButton7,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton13,
            this.toolStripSeparator1,
            this.toolStripComboBoxDisEdit,
            this.toolStripButton_Pause,
            this.toolStripButton_Run,
            this.toolStripButton_Stop});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::PLC.Dispensing.Properties.Resources.ToolImage01;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = global::PLC.Dispensing.Properties.Resources.ToolImage02;
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = global::PLC.Dispensing.Properties.Resources.ToolImage03;
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// 撤销
			// 
			this.撤销.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.撤销.Image = global::PLC.Dispensing.Properties.Resources.ToolImage04;
			resources.ApplyResources(this.撤销, "对齐");
			this.撤销.Name = "对齐";
			this.撤销.Click += new System.EventHandler(this.对齐_Click);
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = global::PLC.Dispensing.Properties.Resources.ToolImage05;
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton7.Image = global::PLC.Dispensing.Properties.Resources.ToolImage06;
			resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Image = global::PLC.Dispensing.Properties.Resources.ToolImage07;
			resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton6.Image = global::PLC.Dispensing.Properties.Resources.粘贴;
			resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
			// 
			// toolStripButton13
			// 
			this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton13.Image = global::PLC.Dispensing.Properties.Resources.ToolImage08;
			resources.ApplyResources(this.toolStripButton13, "toolStripButton13");
			this.toolStripButton13.Name = "toolStripButton13";
			this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripComboBoxDisEdit
			// 
			this.toolStripComboBoxDisEdit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripComboBoxDisEdit.BackColor = System.Drawing.Color.DimGray;
			this.toolStripComboBoxDisEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.toolStripComboBoxDisEdit, "toolStripComboBoxDisEdit");
			this.toolStripComboBoxDisEdit.ForeColor = System.Drawing.Color.White;
			this.toolStripComboBoxDisEdit.Name = "toolStripComboBoxDisEdit";
			// 
			// toolStripButton_Pause
			// 
			this.toolStripButton_Pause.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton_Pause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton_Pause.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.toolStripButton_Pause, "toolStripButton_Pause");
			this.toolStripButton_Pause.Name = "toolStripButton_Pause";
			this.toolStripButton_Pause.Click += new System.EventHandler(this.toolStripButton_Pause_Click);
			// 
			// toolStripButton_Run
			// 
			this.toolStripButton_Run.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStripButton_Run.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_Run.Image = global::PLC.Dispensing.Properties.Resources.RunImage;
			resources.ApplyResources(this.toolStripButton_Run, "toolStripButton_Run");
			this.toolStripButton_Run.Name = "toolStripButton_Run";
			this.toolStripButton_Run.Click += new System.EventHandler(this.toolStripButton_Run_Click);
			// 
			// toolStripButton_Stop
			// 
			this.toolStripButton_Stop.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStripButton_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_Stop.Image = global::PLC.Dispensing.Properties.Resources.StopImage;
			resources.ApplyResources(this.toolStripButton_Stop, "toolStripButton_Stop");
			this.toolStripButton_Stop.Name = "toolStripButton_Stop";
			this.toolStripButton_Stop.Click += new System.EventHandler(this.toolStripButton_Stop_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.tableLayoutPanel1.SetColumnSpan(this.toolStrip2, 2);
			this.toolStrip2.ForeColor = System.Drawing.Color.White;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripSeparator3,
            this.toolStripButton10,
            this.toolStripButton11,
            this.toolStripSeparator4,
            this.toolStripComboBox1,
            this.toolStripButton12,
            this.toolStripButton_Run2,
            this.toolStripButton15,
            this.toolStripSeparator6,
            this.toolStripComboBox2});
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton8.Image = global::PLC.Dispensing.Properties.Resources.ToolImage05;
			resources.ApplyResources(this.toolStripButton8, "toolStripButton8");
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton9.Image = global::PLC.Dispensing.Properties.Resources.ToolImage09;
			resources.ApplyResources(this.toolStripButton9, "toolStripButton9");
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Click += new System.EventHandler(this.toolStripButton9_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton10.Image = global::PLC.Dispensing.Properties.Resources.RunImage;
			resources.ApplyResources(this.toolStripButton10, "toolStripButton10");
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click);
			// 
			// toolStripButton11
			// 
			this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton11.Image = global::PLC.Dispensing.Properties.Resources.ToolImage10;
			resources.ApplyResources(this.toolStripButton11, "toolStripButton11");
			this.toolStripButton11.Name = "toolStripButton11";
			this.toolStripButton11.Click += new System.EventHandler(this.toolStripButton11_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// toolStripComboBox1
			// 
			resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
			this.toolStripComboBox1.BackColor = System.Drawing.Color.DimGray;
			this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox1.DropDownWidth = 65;
			this.toolStripComboBox1.ForeColor = System.Drawing.Color.White;
			this.toolStripComboBox1.Name = "toolStripComboBox1";
			this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.ToolStripComboBox1_SelectedIndexChanged);
			// 
			// toolStripButton12
			// 
			this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton12.Image = global::PLC.Dispensing.Properties.Resources.ToolImage11;
			resources.ApplyResources(this.toolStripButton12, "toolStripButton12");
			this.toolStripButton12.Name = "toolStripButton12";
			this.toolStripButton12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton12_MouseDown);
			this.toolStripButton12.MouseLeave += new System.EventHandler(this.toolStripButton12_MouseLeave);
			this.toolStripButton12.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton12_MouseUp);
			// 
			// toolStripButton_Run2
			// 
			this.toolStripButton_Run2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_Run2.Image = global::PLC.Dispensing.Properties.Resources.ToolImage12;
			resources.ApplyResources(this.toolStripButton_Run2, "toolStripButton_Run2");
			this.toolStripButton_Run2.Name = "toolStripButton_Run2";
			this.toolStripButton_Run2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_Run2_MouseDown);
			this.toolStripButton_Run2.MouseLeave += new System.EventHandler(this.toolStripButton_Run2_MouseLeave);
			this.toolStripButton_Run2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_Run2_MouseUp);
			// 
			// toolStripButton15
			// 
			this.toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton15.Image = global::PLC.Dispensing.Properties.Resources.ToolImage13;
			resources.ApplyResources(this.toolStripButton15, "toolStripButton15");
			this.toolStripButton15.Name = "toolStripButton15";
			this.toolStripButton15.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton15_MouseDown);
			this.toolStripButton15.MouseLeave += new System.EventHandler(this.toolStripButton15_MouseLeave);
			this.toolStripButton15.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton15_MouseUp);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// toolStripComboBox2
			// 
			this.toolStripComboBox2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripComboBox2, "toolStripComboBox2");
			this.toolStripComboBox2.BackColor = System.Drawing.Color.DimGray;
			this.toolStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.toolStripComboBox2.DropDownWidth = 65;
			this.toolStripComboBox2.ForeColor = System.Drawing.Color.White;
			this.toolStripComboBox2.Name = "toolStripComboBox2";
			this.toolStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.ToolStripComboBox2_SelectedIndexChanged);
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.CellEditUseWholeCell = false;
			this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
			this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.ForeColor = System.Drawing.Color.White;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HeaderMaximumHeight = 20;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageList = this.treeImageList;
			this.treeView1.LogName = "treeView1";
			this.treeView1.Name = "treeView1";
			this.treeView1.OwnerDrawnHeader = true;
			this.treeView1.ShowGroups = false;
			this.treeView1.SmallImageList = this.treeImageList;
			this.treeView1.UseCompatibleStateImageBehavior = false;
			this.treeView1.View = System.Windows.Forms.View.Details;
			this.treeView1.VirtualMode = true;
			this.treeView1.NodeValueChanged += new PLC.Control.Control.MyTreeListView.NodeValueChangedEventHandler(this.treeView1_NodeValueChanged);
			this.treeView1.NodeSelectionChanged += new PLC.Control.Control.MyTreeListView.NodeSelectionChangedEventHandler(this.treeView1_NodeSelectionChanged);
			this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DisTreeListView_KeyDown);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.contextMenuStrip1.ForeColor = System.Drawing.Color.White;
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add,
            this.ToolStrip_RightMenu_Button1,
            this.ToolStrip_RightMenu_Button2,
            this.toolStripSeparator_RightMenu1,
            this.ToolStrip_RightMenu_Button3,
            this.ToolStrip_RightMenu_Undo,
            this.ToolStrip_RightMenu_Copy,
            this.ToolStrip_RightMenu_Button7,
            this.ToolStrip_RightMenu_Button5,
            this.ToolStrip_RightMenu_Button6,
            this.ToolStrip_RightMenu_Paste,
            this.toolStripSeparator_RightMenu2,
            this.ToolStrip_RightMenu_Find,
            this.ToolStrip_RightMenu_Replace,
            this.toolStripSeparator_RightMenu3,
            this.toolStripMenuItem_FindNext,
            this.toolStripSeparator_RightMenu4,
            this.toolStripMenuItem_FindLast,
            this.toolStripSeparator_RightMenu5,
            this.ToolStrip_RightMenu_Run2,
            this.ShowHide,
            this.toolStripSeparator_RightMenu6,
            this.ToolStrip_RightMenu_Apply,
            this.ToolStrip_RightMenu_Axis,
            this.toolStripSeparator_RightMenu7});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Opened += new System.EventHandler(this.ContextMenuStrip1_Opened);
			// 
			// ToolStrip_RightMenu_Add
			// 
			this.ToolStrip_RightMenu_Add.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Basic,
            this.ToolStrip_RightMenu_Add_Trajectory,
            this.ToolStrip_RightMenu_Add_Dispense,
            this.ToolStrip_RightMenu_Add_DriveOutput,
            this.ToolStrip_RightMenu_Add_ArraySub,
            this.ToolStrip_RightMenu_Add_Vision,
            this.ToolStrip_RightMenu_Add_IO,
            this.ToolStrip_RightMenu_Add_Motion});
			this.ToolStrip_RightMenu_Add.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add.Name = "ToolStrip_RightMenu_Add";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add, "ToolStrip_RightMenu_Add");
			// 
			// ToolStrip_RightMenu_Add_Basic
			// 
			this.ToolStrip_RightMenu_Add_Basic.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Basic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Init,
            this.ToolStrip_RightMenu_Add_Move,
            this.ToolStrip_RightMenu_Add_Delay,
            this.ToolStrip_RightMenu_Add_Action,
            this.ToolStrip_RightMenu_Add_Jump,
            this.ToolStrip_RightMenu_Add_Wait,
            this.ToolStrip_RightMenu_Add_End,
            this.ToolStrip_RightMenu_Add_DispParam,
            this.ToolStrip_RightMenu_Add_SetOffset,
            this.ToolStrip_RightMenu_Add_LineSpeed,
            this.ToolStrip_RightMenu_Add_Clean,
            this.ToolStrip_RightMenu_Add_Label});
			this.ToolStrip_RightMenu_Add_Basic.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Basic.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_Basic.Name = "ToolStrip_RightMenu_Add_Basic";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Basic, "ToolStrip_RightMenu_Add_Basic");
			// 
			// ToolStrip_RightMenu_Add_Init
			// 
			this.ToolStrip_RightMenu_Add_Init.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Init.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Init.Image = global::PLC.Dispensing.Properties.Resources.初始化;
			this.ToolStrip_RightMenu_Add_Init.Name = "ToolStrip_RightMenu_Add_Init";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Init, "ToolStrip_RightMenu_Add_Init");
			this.ToolStrip_RightMenu_Add_Init.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Init_Click);
			// 
			// ToolStrip_RightMenu_Add_Move
			// 
			this.ToolStrip_RightMenu_Add_Move.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Move.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Move.Image = global::PLC.Dispensing.Properties.Resources.移动选择;
			this.ToolStrip_RightMenu_Add_Move.Name = "ToolStrip_RightMenu_Add_Move";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Move, "ToolStrip_RightMenu_Add_Move");
			this.ToolStrip_RightMenu_Add_Move.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Move_Click);
			// 
			// ToolStrip_RightMenu_Add_Delay
			// 
			this.ToolStrip_RightMenu_Add_Delay.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Delay.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Delay.Image = global::PLC.Dispensing.Properties.Resources.延时;
			this.ToolStrip_RightMenu_Add_Delay.Name = "ToolStrip_RightMenu_Add_Delay";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Delay, "ToolStrip_RightMenu_Add_Delay");
			this.ToolStrip_RightMenu_Add_Delay.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Delay_Click);
			// 
			// ToolStrip_RightMenu_Add_Action
			// 
			this.ToolStrip_RightMenu_Add_Action.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Action.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Action.Image = global::PLC.Dispensing.Properties.Resources.动作;
			this.ToolStrip_RightMenu_Add_Action.Name = "ToolStrip_RightMenu_Add_Action";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Action, "ToolStrip_RightMenu_Add_Action");
			this.ToolStrip_RightMenu_Add_Action.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Action_Click);
			// 
			// ToolStrip_RightMenu_Add_Jump
			// 
			this.ToolStrip_RightMenu_Add_Jump.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Jump.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Jump.Image = global::PLC.Dispensing.Properties.Resources.跳转;
			this.ToolStrip_RightMenu_Add_Jump.Name = "ToolStrip_RightMenu_Add_Jump";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Jump, "ToolStrip_RightMenu_Add_Jump");
			this.ToolStrip_RightMenu_Add_Jump.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Jump_Click);
			// 
			// ToolStrip_RightMenu_Add_Wait
			// 
			this.ToolStrip_RightMenu_Add_Wait.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Wait.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Wait.Image = global::PLC.Dispensing.Properties.Resources.暂停;
			this.ToolStrip_RightMenu_Add_Wait.Name = "ToolStrip_RightMenu_Add_Wait";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Wait, "ToolStrip_RightMenu_Add_Wait");
			this.ToolStrip_RightMenu_Add_Wait.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Wait_Click);
			// 
			// ToolStrip_RightMenu_Add_End
			// 
			this.ToolStrip_RightMenu_Add_End.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_End.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_End.Image = global::PLC.Dispensing.Properties.Resources.程序结束;
			this.ToolStrip_RightMenu_Add_End.Name = "ToolStrip_RightMenu_Add_End";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_End, "ToolStrip_RightMenu_Add_End");
			this.ToolStrip_RightMenu_Add_End.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_End_Click);
			// 
			// ToolStrip_RightMenu_Add_DispParam
			// 
			this.ToolStrip_RightMenu_Add_DispParam.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_DispParam.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_DispParam.Image = global::PLC.Dispensing.Properties.Resources.点涂参数;
			this.ToolStrip_RightMenu_Add_DispParam.Name = "ToolStrip_RightMenu_Add_DispParam";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_DispParam, "ToolStrip_RightMenu_Add_DispParam");
			this.ToolStrip_RightMenu_Add_DispParam.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_DispParam_Click);
			// 
			// ToolStrip_RightMenu_Add_SetOffset
			// 
			this.ToolStrip_RightMenu_Add_SetOffset.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_SetOffset.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_SetOffset.Image = global::PLC.Dispensing.Properties.Resources.ToolImage14;
			this.ToolStrip_RightMenu_Add_SetOffset.Name = "ToolStrip_RightMenu_Add_SetOffset";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_SetOffset, "ToolStrip_RightMenu_Add_SetOffset");
			this.ToolStrip_RightMenu_Add_SetOffset.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_SetOffset_Click);
			// 
			// ToolStrip_RightMenu_Add_LineSpeed
			// 
			this.ToolStrip_RightMenu_Add_LineSpeed.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_LineSpeed.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_LineSpeed.Image = global::PLC.Dispensing.Properties.Resources.线段速度;
			this.ToolStrip_RightMenu_Add_LineSpeed.Name = "ToolStrip_RightMenu_Add_LineSpeed";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_LineSpeed, "ToolStrip_RightMenu_Add_LineSpeed");
			this.ToolStrip_RightMenu_Add_LineSpeed.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_LineSpeed_Click);
			// 
			// ToolStrip_RightMenu_Add_Clean
			// 
			this.ToolStrip_RightMenu_Add_Clean.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Clean.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Clean.Image = global::PLC.Dispensing.Properties.Resources.清洁;
			this.ToolStrip_RightMenu_Add_Clean.Name = "ToolStrip_RightMenu_Add_Clean";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Clean, "ToolStrip_RightMenu_Add_Clean");
			this.ToolStrip_RightMenu_Add_Clean.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Clean_Click);
			// 
			// ToolStrip_RightMenu_Add_Label
			// 
			this.ToolStrip_RightMenu_Add_Label.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Label.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Label.Image = global::PLC.Dispensing.Properties.Resources.标签;
			this.ToolStrip_RightMenu_Add_Label.Name = "ToolStrip_RightMenu_Add_Label";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Label, "ToolStrip_RightMenu_Add_Label");
			this.ToolStrip_RightMenu_Add_Label.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Label_Click);
			// 
			// ToolStrip_RightMenu_Add_Trajectory
			// 
			this.ToolStrip_RightMenu_Add_Trajectory.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Trajectory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_TrajectorySubItem,
            this.ToolStrip_RightMenu_Add_TrajectoryStart,
            this.ToolStrip_RightMenu_Add_TrajectoryEnd,
            this.ToolStrip_RightMenu_Add_Linear,
            this.ToolStrip_RightMenu_Add_Arc,
            this.ToolStrip_RightMenu_Add_Circle,
            this.ToolStrip_RightMenu_Add_Freedom,
            this.ToolStrip_RightMenu_Add_Curve});
			this.ToolStrip_RightMenu_Add_Trajectory.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Trajectory.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_Trajectory.Name = "ToolStrip_RightMenu_Add_Trajectory";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Trajectory, "ToolStrip_RightMenu_Add_Trajectory");
			// 
			// ToolStrip_RightMenu_Add_TrajectorySubItem
			// 
			this.ToolStrip_RightMenu_Add_TrajectorySubItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_TrajectorySubItem.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_TrajectorySubItem.Image = global::PLC.Dispensing.Properties.Resources.移动;
			this.ToolStrip_RightMenu_Add_TrajectorySubItem.Name = "ToolStrip_RightMenu_Add_TrajectorySubItem";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_TrajectorySubItem, "ToolStrip_RightMenu_Add_TrajectorySubItem");
			this.ToolStrip_RightMenu_Add_TrajectorySubItem.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectorySubItem_Click);
			// 
			// ToolStrip_RightMenu_Add_TrajectoryStart
			// 
			this.ToolStrip_RightMenu_Add_TrajectoryStart.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_TrajectoryStart.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_TrajectoryStart.Image = global::PLC.Dispensing.Properties.Resources.起始点;
			this.ToolStrip_RightMenu_Add_TrajectoryStart.Name = "ToolStrip_RightMenu_Add_TrajectoryStart";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_TrajectoryStart, "ToolStrip_RightMenu_Add_TrajectoryStart");
			this.ToolStrip_RightMenu_Add_TrajectoryStart.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectoryStart_Click);
			// 
			// ToolStrip_RightMenu_Add_TrajectoryEnd
			// 
			this.ToolStrip_RightMenu_Add_TrajectoryEnd.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_TrajectoryEnd.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_TrajectoryEnd.Image = global::PLC.Dispensing.Properties.Resources.结束点;
			this.ToolStrip_RightMenu_Add_TrajectoryEnd.Name = "ToolStrip_RightMenu_Add_TrajectoryEnd";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_TrajectoryEnd, "ToolStrip_RightMenu_Add_TrajectoryEnd");
			this.ToolStrip_RightMenu_Add_TrajectoryEnd.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectoryEnd_Click);
			// 
			// ToolStrip_RightMenu_Add_Linear
			// 
			this.ToolStrip_RightMenu_Add_Linear.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Linear.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Linear.Image = global::PLC.Dispensing.Properties.Resources.直线;
			this.ToolStrip_RightMenu_Add_Linear.Name = "ToolStrip_RightMenu_Add_Linear";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Linear, "ToolStrip_RightMenu_Add_Linear");
			this.ToolStrip_RightMenu_Add_Linear.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Linear_Click);
			// 
			// ToolStrip_RightMenu_Add_Arc
			// 
			this.ToolStrip_RightMenu_Add_Arc.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Arc.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Arc.Image = global::PLC.Dispensing.Properties.Resources.ToolImage15;
			this.ToolStrip_RightMenu_Add_Arc.Name = "ToolStrip_RightMenu_Add_Arc";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Arc, "ToolStrip_RightMenu_Add_Arc");
			this.ToolStrip_RightMenu_Add_Arc.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Arc_Click);
			// 
			// ToolStrip_RightMenu_Add_Circle
			// 
			this.ToolStrip_RightMenu_Add_Circle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Circle.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Circle.Image = global::PLC.Dispensing.Properties.Resources.ToolImage16;
			this.ToolStrip_RightMenu_Add_Circle.Name = "ToolStrip_RightMenu_Add_Circle";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Circle, "ToolStrip_RightMenu_Add_Circle");
			this.ToolStrip_RightMenu_Add_Circle.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Circle_Click);
			// 
			// ToolStrip_RightMenu_Add_Freedom
			// 
			this.ToolStrip_RightMenu_Add_Freedom.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Freedom.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Freedom.Image = global::PLC.Dispensing.Properties.Resources.ToolImage17;
			this.ToolStrip_RightMenu_Add_Freedom.Name = "ToolStrip_RightMenu_Add_Freedom";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Freedom, "ToolStrip_RightMenu_Add_Freedom");
			this.ToolStrip_RightMenu_Add_Freedom.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Freedom_Click);
			// 
			// ToolStrip_RightMenu_Add_Curve
			// 
			this.ToolStrip_RightMenu_Add_Curve.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Curve.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Curve.Image = global::PLC.Dispensing.Properties.Resources.曲线;
			this.ToolStrip_RightMenu_Add_Curve.Name = "ToolStrip_RightMenu_Add_Curve";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Curve, "ToolStrip_RightMenu_Add_Curve");
			this.ToolStrip_RightMenu_Add_Curve.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Curve_Click);
			// 
			// ToolStrip_RightMenu_Add_Dispense
			// 
			this.ToolStrip_RightMenu_Add_Dispense.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Dispense.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Dot,
            this.ToolStrip_RightMenu_Add_Segment});
			this.ToolStrip_RightMenu_Add_Dispense.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Dispense.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_Dispense.Name = "ToolStrip_RightMenu_Add_Dispense";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Dispense, "ToolStrip_RightMenu_Add_Dispense");
			// 
			// ToolStrip_RightMenu_Add_Dot
			// 
			this.ToolStrip_RightMenu_Add_Dot.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Dot.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Dot.Image = global::PLC.Dispensing.Properties.Resources.点涂;
			this.ToolStrip_RightMenu_Add_Dot.Name = "ToolStrip_RightMenu_Add_Dot";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Dot, "ToolStrip_RightMenu_Add_Dot");
			this.ToolStrip_RightMenu_Add_Dot.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Dot_Click);
			// 
			// ToolStrip_RightMenu_Add_Segment
			// 
			this.ToolStrip_RightMenu_Add_Segment.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Segment.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Segment.Image = global::PLC.Dispensing.Properties.Resources.组合直线;
			this.ToolStrip_RightMenu_Add_Segment.Name = "ToolStrip_RightMenu_Add_Segment";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Segment, "ToolStrip_RightMenu_Add_Segment");
			this.ToolStrip_RightMenu_Add_Segment.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Segment_Click);
			// 
			// ToolStrip_RightMenu_Add_DriveOutput
			// 
			this.ToolStrip_RightMenu_Add_DriveOutput.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_DriveOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Drive,
            this.ToolStrip_RightMenu_Add_Output});
			this.ToolStrip_RightMenu_Add_DriveOutput.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_DriveOutput.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_DriveOutput.Name = "ToolStrip_RightMenu_Add_DriveOutput";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_DriveOutput, "ToolStrip_RightMenu_Add_DriveOutput");
			// 
			// ToolStrip_RightMenu_Add_Drive
			// 
			this.ToolStrip_RightMenu_Add_Drive.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Drive.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Drive.Image = global::PLC.Dispensing.Properties.Resources.驱动;
			this.ToolStrip_RightMenu_Add_Drive.Name = "ToolStrip_RightMenu_Add_Drive";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Drive, "ToolStrip_RightMenu_Add_Drive");
			this.ToolStrip_RightMenu_Add_Drive.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Drive_Click);
			// 
			// ToolStrip_RightMenu_Add_Output
			// 
			this.ToolStrip_RightMenu_Add_Output.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Output.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Output.Image = global::PLC.Dispensing.Properties.Resources.输出;
			this.ToolStrip_RightMenu_Add_Output.Name = "ToolStrip_RightMenu_Add_Output";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Output, "ToolStrip_RightMenu_Add_Output");
			this.ToolStrip_RightMenu_Add_Output.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Output_Click);
			// 
			// ToolStrip_RightMenu_Add_ArraySub
			// 
			this.ToolStrip_RightMenu_Add_ArraySub.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_ArraySub.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Array,
            this.ToolStrip_RightMenu_Add_ArrayFollow,
            this.ToolStrip_RightMenu_Add_ArrayEnd,
            this.ToolStrip_RightMenu_Add_Subroutine,
            this.ToolStrip_RightMenu_Add_SubroutineEnd,
            this.ToolStrip_RightMenu_Add_SubroutineCalled});
			this.ToolStrip_RightMenu_Add_ArraySub.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_ArraySub.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_ArraySub.Name = "ToolStrip_RightMenu_Add_ArraySub";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_ArraySub, "ToolStrip_RightMenu_Add_ArraySub");
			// 
			// ToolStrip_RightMenu_Add_Array
			// 
			this.ToolStrip_RightMenu_Add_Array.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Array.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Array.Image = global::PLC.Dispensing.Properties.Resources.阵列;
			this.ToolStrip_RightMenu_Add_Array.Name = "ToolStrip_RightMenu_Add_Array";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Array, "ToolStrip_RightMenu_Add_Array");
			this.ToolStrip_RightMenu_Add_Array.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Array_Click);
			// 
			// ToolStrip_RightMenu_Add_ArrayFollow
			// 
			this.ToolStrip_RightMenu_Add_ArrayFollow.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_ArrayFollow.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_ArrayFollow.Image = global::PLC.Dispensing.Properties.Resources.阵列跟随;
			this.ToolStrip_RightMenu_Add_ArrayFollow.Name = "ToolStrip_RightMenu_Add_ArrayFollow";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_ArrayFollow, "ToolStrip_RightMenu_Add_ArrayFollow");
			this.ToolStrip_RightMenu_Add_ArrayFollow.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_ArrayFollow_Click);
			// 
			// ToolStrip_RightMenu_Add_ArrayEnd
			// 
			this.ToolStrip_RightMenu_Add_ArrayEnd.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_ArrayEnd.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_ArrayEnd.Image = global::PLC.Dispensing.Properties.Resources.阵列结束;
			this.ToolStrip_RightMenu_Add_ArrayEnd.Name = "ToolStrip_RightMenu_Add_ArrayEnd";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_ArrayEnd, "ToolStrip_RightMenu_Add_ArrayEnd");
			this.ToolStrip_RightMenu_Add_ArrayEnd.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_ArrayEnd_Click);
			// 
			// ToolStrip_RightMenu_Add_Subroutine
			// 
			this.ToolStrip_RightMenu_Add_Subroutine.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Subroutine.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Subroutine.Image = global::PLC.Dispensing.Properties.Resources.子程序;
			this.ToolStrip_RightMenu_Add_Subroutine.Name = "ToolStrip_RightMenu_Add_Subroutine";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Subroutine, "ToolStrip_RightMenu_Add_Subroutine");
			this.ToolStrip_RightMenu_Add_Subroutine.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Subroutine_Click);
			// 
			// ToolStrip_RightMenu_Add_SubroutineEnd
			// 
			this.ToolStrip_RightMenu_Add_SubroutineEnd.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_SubroutineEnd.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_SubroutineEnd.Image = global::PLC.Dispensing.Properties.Resources.子程序结束;
			this.ToolStrip_RightMenu_Add_SubroutineEnd.Name = "ToolStrip_RightMenu_Add_SubroutineEnd";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_SubroutineEnd, "ToolStrip_RightMenu_Add_SubroutineEnd");
			this.ToolStrip_RightMenu_Add_SubroutineEnd.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_SubroutineEnd_Click);
			// 
			// ToolStrip_RightMenu_Add_SubroutineCalled
			// 
			this.ToolStrip_RightMenu_Add_SubroutineCalled.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_SubroutineCalled.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_SubroutineCalled.Image = global::PLC.Dispensing.Properties.Resources.调用子程序;
			this.ToolStrip_RightMenu_Add_SubroutineCalled.Name = "ToolStrip_RightMenu_Add_SubroutineCalled";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_SubroutineCalled, "ToolStrip_RightMenu_Add_SubroutineCalled");
			this.ToolStrip_RightMenu_Add_SubroutineCalled.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_SubroutineCalled_Click);
			// 
			// ToolStrip_RightMenu_Add_Vision
			// 
			this.ToolStrip_RightMenu_Add_Vision.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Vision.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_Camera,
            this.ToolStrip_RightMenu_Add_Calc,
            this.ToolStrip_RightMenu_Add_Inspection,
            this.ToolStrip_RightMenu_Add_Height});
			this.ToolStrip_RightMenu_Add_Vision.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Vision.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_Vision.Name = "ToolStrip_RightMenu_Add_Vision";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Vision, "ToolStrip_RightMenu_Add_Vision");
			// 
			// ToolStrip_RightMenu_Add_Camera
			// 
			this.ToolStrip_RightMenu_Add_Camera.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Camera.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Camera.Image = global::PLC.Dispensing.Properties.Resources.定位拍照;
			this.ToolStrip_RightMenu_Add_Camera.Name = "ToolStrip_RightMenu_Add_Camera";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Camera, "ToolStrip_RightMenu_Add_Camera");
			this.ToolStrip_RightMenu_Add_Camera.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Camera_Click);
			// 
			// ToolStrip_RightMenu_Add_Calc
			// 
			this.ToolStrip_RightMenu_Add_Calc.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Calc.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Calc.Image = global::PLC.Dispensing.Properties.Resources.定位计算;
			this.ToolStrip_RightMenu_Add_Calc.Name = "ToolStrip_RightMenu_Add_Calc";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Calc, "ToolStrip_RightMenu_Add_Calc");
			this.ToolStrip_RightMenu_Add_Calc.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Calc_Click);
			// 
			// ToolStrip_RightMenu_Add_Inspection
			// 
			this.ToolStrip_RightMenu_Add_Inspection.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Inspection.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Inspection.Image = global::PLC.Dispensing.Properties.Resources.视觉检测;
			this.ToolStrip_RightMenu_Add_Inspection.Name = "ToolStrip_RightMenu_Add_Inspection";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Inspection, "ToolStrip_RightMenu_Add_Inspection");
			this.ToolStrip_RightMenu_Add_Inspection.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Inspection_Click);
			// 
			// ToolStrip_RightMenu_Add_Height
			// 
			this.ToolStrip_RightMenu_Add_Height.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Height.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Height.Image = global::PLC.Dispensing.Properties.Resources.测高;
			this.ToolStrip_RightMenu_Add_Height.Name = "ToolStrip_RightMenu_Add_Height";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Height, "ToolStrip_RightMenu_Add_Height");
			this.ToolStrip_RightMenu_Add_Height.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Height_Click);
			// 
			// ToolStrip_RightMenu_Add_IO
			// 
			this.ToolStrip_RightMenu_Add_IO.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_IO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_InputWait,
            this.ToolStrip_RightMenu_Add_ConditionWait});
			this.ToolStrip_RightMenu_Add_IO.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_IO.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_IO.Name = "ToolStrip_RightMenu_Add_IO";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_IO, "ToolStrip_RightMenu_Add_IO");
			// 
			// ToolStrip_RightMenu_Add_InputWait
			// 
			this.ToolStrip_RightMenu_Add_InputWait.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_InputWait.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_InputWait.Image = global::PLC.Dispensing.Properties.Resources.输入等待;
			this.ToolStrip_RightMenu_Add_InputWait.Name = "ToolStrip_RightMenu_Add_InputWait";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_InputWait, "ToolStrip_RightMenu_Add_InputWait");
			this.ToolStrip_RightMenu_Add_InputWait.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_InputWait_Click);
			// 
			// ToolStrip_RightMenu_Add_ConditionWait
			// 
			this.ToolStrip_RightMenu_Add_ConditionWait.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_ConditionWait.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_ConditionWait.Image = global::PLC.Dispensing.Properties.Resources.轴状态等待;
			this.ToolStrip_RightMenu_Add_ConditionWait.Name = "ToolStrip_RightMenu_Add_ConditionWait";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_ConditionWait, "ToolStrip_RightMenu_Add_ConditionWait");
			this.ToolStrip_RightMenu_Add_ConditionWait.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_ConditionWait_Click);
			// 
			// ToolStrip_RightMenu_Add_Motion
			// 
			this.ToolStrip_RightMenu_Add_Motion.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_Motion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStrip_RightMenu_Add_AxisMove});
			this.ToolStrip_RightMenu_Add_Motion.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_Motion.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Add_Motion.Name = "ToolStrip_RightMenu_Add_Motion";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_Motion, "ToolStrip_RightMenu_Add_Motion");
			// 
			// ToolStrip_RightMenu_Add_AxisMove
			// 
			this.ToolStrip_RightMenu_Add_AxisMove.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Add_AxisMove.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Add_AxisMove.Image = global::PLC.Dispensing.Properties.Resources.轴运行;
			this.ToolStrip_RightMenu_Add_AxisMove.Name = "ToolStrip_RightMenu_Add_AxisMove";
			resources.ApplyResources(this.ToolStrip_RightMenu_Add_AxisMove, "ToolStrip_RightMenu_Add_AxisMove");
			this.ToolStrip_RightMenu_Add_AxisMove.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_AxisMove_Click);
			// 
			// ToolStrip_RightMenu_Button1
			// 
			this.ToolStrip_RightMenu_Button1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button1.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button1.Image = global::PLC.Dispensing.Properties.Resources.ToolImage01;
			resources.ApplyResources(this.ToolStrip_RightMenu_Button1, "ToolStrip_RightMenu_Button1");
			this.ToolStrip_RightMenu_Button1.Name = "ToolStrip_RightMenu_Button1";
			this.ToolStrip_RightMenu_Button1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// ToolStrip_RightMenu_Button2
			// 
			this.ToolStrip_RightMenu_Button2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button2.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button2.Image = global::PLC.Dispensing.Properties.Resources.ToolImage02;
			resources.ApplyResources(this.ToolStrip_RightMenu_Button2, "ToolStrip_RightMenu_Button2");
			this.ToolStrip_RightMenu_Button2.Name = "ToolStrip_RightMenu_Button2";
			this.ToolStrip_RightMenu_Button2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripSeparator_RightMenu1
			// 
			this.toolStripSeparator_RightMenu1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripSeparator_RightMenu1.Name = "toolStripSeparator_RightMenu1";
			resources.ApplyResources(this.toolStripSeparator_RightMenu1, "toolStripSeparator_RightMenu1");
			// 
			// ToolStrip_RightMenu_Button3
			// 
			this.ToolStrip_RightMenu_Button3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button3.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button3.Image = global::PLC.Dispensing.Properties.Resources.ToolImage03;
			this.ToolStrip_RightMenu_Button3.Name = "ToolStrip_RightMenu_Button3";
			resources.ApplyResources(this.ToolStrip_RightMenu_Button3, "ToolStrip_RightMenu_Button3");
			this.ToolStrip_RightMenu_Button3.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// ToolStrip_RightMenu_Undo
			// 
			this.ToolStrip_RightMenu_Undo.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Undo.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Undo.Image = global::PLC.Dispensing.Properties.Resources.ToolImage04;
			this.ToolStrip_RightMenu_Undo.Name = "ToolStrip_RightMenu_Undo";
			resources.ApplyResources(this.ToolStrip_RightMenu_Undo, "ToolStrip_RightMenu_Undo");
			this.ToolStrip_RightMenu_Undo.Click += new System.EventHandler(this.对齐_Click);
			// 
			// ToolStrip_RightMenu_Copy
			// 
			this.ToolStrip_RightMenu_Copy.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Copy.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Copy.Image = global::PLC.Dispensing.Properties.Resources.ToolImage05;
			this.ToolStrip_RightMenu_Copy.Name = "ToolStrip_RightMenu_Copy";
			resources.ApplyResources(this.ToolStrip_RightMenu_Copy, "ToolStrip_RightMenu_Copy");
			this.ToolStrip_RightMenu_Copy.Click += new System.EventHandler(this.toolStripButton4_Click);
			// 
			// ToolStrip_RightMenu_Button7
			// 
			this.ToolStrip_RightMenu_Button7.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button7.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button7.Image = global::PLC.Dispensing.Properties.Resources.ToolImage06;
			this.ToolStrip_RightMenu_Button7.Name = "ToolStrip_RightMenu_Button7";
			resources.ApplyResources(this.ToolStrip_RightMenu_Button7, "ToolStrip_RightMenu_Button7");
			this.ToolStrip_RightMenu_Button7.Click += new System.EventHandler(this.toolStripButton7_Click);
			// 
			// ToolStrip_RightMenu_Button5
			// 
			this.ToolStrip_RightMenu_Button5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button5.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button5.Image = global::PLC.Dispensing.Properties.Resources.ToolImage07;
			this.ToolStrip_RightMenu_Button5.Name = "ToolStrip_RightMenu_Button5";
			resources.ApplyResources(this.ToolStrip_RightMenu_Button5, "ToolStrip_RightMenu_Button5");
			this.ToolStrip_RightMenu_Button5.Click += new System.EventHandler(this.toolStripButton5_Click);
			// 
			// ToolStrip_RightMenu_Button6
			// 
			this.ToolStrip_RightMenu_Button6.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Button6.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Button6.Image = global::PLC.Dispensing.Properties.Resources.粘贴;
			this.ToolStrip_RightMenu_Button6.Name = "ToolStrip_RightMenu_Button6";
			resources.ApplyResources(this.ToolStrip_RightMenu_Button6, "ToolStrip_RightMenu_Button6");
			this.ToolStrip_RightMenu_Button6.Click += new System.EventHandler(this.toolStripButton6_Click);
			// 
			// ToolStrip_RightMenu_Paste
			// 
			this.ToolStrip_RightMenu_Paste.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Paste.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Paste.Image = global::PLC.Dispensing.Properties.Resources.ToolImage08;
			this.ToolStrip_RightMenu_Paste.Name = "ToolStrip_RightMenu_Paste";
			resources.ApplyResources(this.ToolStrip_RightMenu_Paste, "ToolStrip_RightMenu_Paste");
			this.ToolStrip_RightMenu_Paste.Click += new System.EventHandler(this.toolStripButton13_Click);
			// 
			// toolStripSeparator_RightMenu2
			// 
			this.toolStripSeparator_RightMenu2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripSeparator_RightMenu2.Name = "toolStripSeparator_RightMenu2";
			resources.ApplyResources(this.toolStripSeparator_RightMenu2, "toolStripSeparator_RightMenu2");
			// 
			// ToolStrip_RightMenu_Find
			// 
			this.ToolStrip_RightMenu_Find.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Find.Image = global::PLC.Dispensing.Properties.Resources.ToolImage05;
			this.ToolStrip_RightMenu_Find.Name = "ToolStrip_RightMenu_Find";
			resources.ApplyResources(this.ToolStrip_RightMenu_Find, "ToolStrip_RightMenu_Find");
			this.ToolStrip_RightMenu_Find.Click += new System.EventHandler(this.ToolStrip_RightMenu_Find_Click);
			// 
			// ToolStrip_RightMenu_Replace
			// 
			this.ToolStrip_RightMenu_Replace.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Replace.Image = global::PLC.Dispensing.Properties.Resources.MenuGroupImage;
			this.ToolStrip_RightMenu_Replace.Name = "ToolStrip_RightMenu_Replace";
			resources.ApplyResources(this.ToolStrip_RightMenu_Replace, "ToolStrip_RightMenu_Replace");
			this.ToolStrip_RightMenu_Replace.Click += new System.EventHandler(this.ToolStrip_RightMenu_Replace_Click);
			// 
			// toolStripSeparator_RightMenu3
			// 
			this.toolStripSeparator_RightMenu3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripSeparator_RightMenu3.Name = "toolStripSeparator_RightMenu3";
			resources.ApplyResources(this.toolStripSeparator_RightMenu3, "toolStripSeparator_RightMenu3");
			// 
			// toolStripMenuItem_FindNext
			// 
			this.toolStripMenuItem_FindNext.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripMenuItem_FindNext.ForeColor = System.Drawing.Color.White;
			this.toolStripMenuItem_FindNext.Image = global::PLC.Dispensing.Properties.Resources.ToolImage18;
			this.toolStripMenuItem_FindNext.Name = "toolStripMenuItem_FindNext";
			resources.ApplyResources(this.toolStripMenuItem_FindNext, "toolStripMenuItem_FindNext");
			this.toolStripMenuItem_FindNext.Click += new System.EventHandler(this.ToolStripMenuItem_FindNext_Click);
			// 
			// toolStripSeparator_RightMenu4
			// 
			this.toolStripSeparator_RightMenu4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripSeparator_RightMenu4.Name = "toolStripSeparator_RightMenu4";
			resources.ApplyResources(this.toolStripSeparator_RightMenu4, "toolStripSeparator_RightMenu4");
			// 
			// toolStripMenuItem_FindLast
			// 
			this.toolStripMenuItem_FindLast.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripMenuItem_FindLast.ForeColor = System.Drawing.Color.White;
			this.toolStripMenuItem_FindLast.Image = global::PLC.Dispensing.Properties.Resources.RunImage;
			this.toolStripMenuItem_FindLast.Name = "toolStripMenuItem_FindLast";
			resources.ApplyResources(this.toolStripMenuItem_FindLast, "toolStripMenuItem_FindLast");
			this.toolStripMenuItem_FindLast.Click += new System.EventHandler(this.toolStripButton10_Click);
			// 
			// toolStripSeparator_RightMenu5
			// 
			this.toolStripSeparator_RightMenu5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.toolStripSeparator_RightMenu5.Name = "toolStripSeparator_RightMenu5";
			resources.ApplyResources(this.toolStripSeparator_RightMenu5, "toolStripSeparator_RightMenu5");
			// 
			// ToolStrip_RightMenu_Run2
			// 
			this.ToolStrip_RightMenu_Run2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Run2.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Run2.Image = global::PLC.Dispensing.Properties.Resources.ToolImage12;
			this.ToolStrip_RightMenu_Run2.Name = "ToolStrip_RightMenu_Run2";
			resources.ApplyResources(this.ToolStrip_RightMenu_Run2, "ToolStrip_RightMenu_Run2");
			this.ToolStrip_RightMenu_Run2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_Run2_MouseDown);
			this.ToolStrip_RightMenu_Run2.MouseLeave += new System.EventHandler(this.toolStripButton_Run2_MouseLeave);
			this.ToolStrip_RightMenu_Run2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripButton_Run2_MouseUp);
			// 
			// ShowHide
			// 
			this.ShowHide.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ShowHide.Checked = true;
			this.ShowHide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShowHide.Image = global::PLC.Dispensing.Properties.Resources.ToolImage19;
			this.ShowHide.Name = "ShowHide";
			resources.ApplyResources(this.ShowHide, "ShowHide");
			this.ShowHide.Click += new System.EventHandler(this.ShowHide_Click);
			// 
			// toolStripSeparator_RightMenu6
			// 
			this.toolStripSeparator_RightMenu6.Name = "toolStripSeparator_RightMenu6";
			resources.ApplyResources(this.toolStripSeparator_RightMenu6, "toolStripSeparator_RightMenu6");
			// 
			// ToolStrip_RightMenu_Apply
			// 
			this.ToolStrip_RightMenu_Apply.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Apply.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Apply.Image = global::PLC.Dispensing.Properties.Resources.ToolImage20;
			this.ToolStrip_RightMenu_Apply.Name = "ToolStrip_RightMenu_Apply";
			resources.ApplyResources(this.ToolStrip_RightMenu_Apply, "ToolStrip_RightMenu_Apply");
			this.ToolStrip_RightMenu_Apply.Click += new System.EventHandler(this.ToolStrip_RightMenu_Apply_Click);
			// 
			// ToolStrip_RightMenu_Axis
			// 
			this.ToolStrip_RightMenu_Axis.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			this.ToolStrip_RightMenu_Axis.ForeColor = System.Drawing.Color.White;
			this.ToolStrip_RightMenu_Axis.Image = global::PLC.Dispensing.Properties.Resources.ToolImage21;
			this.ToolStrip_RightMenu_Axis.Name = "ToolStrip_RightMenu_Axis";
			resources.ApplyResources(this.ToolStrip_RightMenu_Axis, "ToolStrip_RightMenu_Axis");
			this.ToolStrip_RightMenu_Axis.Click += new System.EventHandler(this.ToolStrip_RightMenu_Axis_Click);
			// 
			// toolStripSeparator_RightMenu7
			// 
			this.toolStripSeparator_RightMenu7.Name = "toolStripSeparator_RightMenu7";
			resources.ApplyResources(this.toolStripSeparator_RightMenu7, "toolStripSeparator_RightMenu7");
			// 
			// treeImageList
			// 
			this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
			this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImageList.Images.SetKeyName(0, "ai.bmp");
			this.treeImageList.Images.SetKeyName(1, "ao.bmp");
			this.treeImageList.Images.SetKeyName(2, "di.bmp");
			this.treeImageList.Images.SetKeyName(3, "do.bmp");
			this.treeImageList.Images.SetKeyName(4, "end.bmp");
			this.treeImageList.Images.SetKeyName(5, "func.bmp");
			this.treeImageList.Images.SetKeyName(6, "gosub.bmp");
			this.treeImageList.Images.SetKeyName(7, "halt.bmp");
			this.treeImageList.Images.SetKeyName(8, "LABEL.BMP");
			this.treeImageList.Images.SetKeyName(9, "Lib.bmp");
			this.treeImageList.Images.SetKeyName(10, "MOVE.BMP");
			this.treeImageList.Images.SetKeyName(11, "mstr.bmp");
			this.treeImageList.Images.SetKeyName(12, "MSTR1.BMP");
			this.treeImageList.Images.SetKeyName(13, "mstr2.bmp");
			this.treeImageList.Images.SetKeyName(14, "nop.bmp");
			this.treeImageList.Images.SetKeyName(15, "phantom.bmp");
			this.treeImageList.Images.SetKeyName(16, "pos.bmp");
			this.treeImageList.Images.SetKeyName(17, "pos0.bmp");
			this.treeImageList.Images.SetKeyName(18, "pos1.bmp");
			this.treeImageList.Images.SetKeyName(19, "pos2.bmp");
			this.treeImageList.Images.SetKeyName(20, "pos3.bmp");
			this.treeImageList.Images.SetKeyName(21, "pos4.bmp");
			this.treeImageList.Images.SetKeyName(22, "pos5.bmp");
			this.treeImageList.Images.SetKeyName(23, "ret.bmp");
			this.treeImageList.Images.SetKeyName(24, "rtd.bmp");
			this.treeImageList.Images.SetKeyName(25, "run.bmp");
			this.treeImageList.Images.SetKeyName(26, "set.bmp");
			this.treeImageList.Images.SetKeyName(27, "trap.bmp");
			this.treeImageList.Images.SetKeyName(28, "VEL0.BMP");
			this.treeImageList.Images.SetKeyName(29, "VEL1.BMP");
			this.treeImageList.Images.SetKeyName(30, "VEL2.BMP");
			this.treeImageList.Images.SetKeyName(31, "VEL3.BMP");
			this.treeImageList.Images.SetKeyName(32, "VEL4.BMP");
			this.treeImageList.Images.SetKeyName(33, "wait.bmp");
			this.treeImageList.Images.SetKeyName(34, "win0.bmp");
			this.treeImageList.Images.SetKeyName(35, "win1.bmp");
			this.treeImageList.Images.SetKeyName(36, "win2.bmp");
			// 
			// toolStrip5
			// 
			resources.ApplyResources(this.toolStrip5, "toolStrip5");
			this.toolStrip5.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStrip5.ForeColor = System.Drawing.Color.White;
			this.toolStrip5.ImageScalingSize = new System.Drawing.Size(17, 17);
			this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton14,
            this.toolStripButton17,
            this.toolStripButton18,
            this.toolStripButton19,
            this.toolStripButton20,
            this.toolStripButton21,
            this.toolStripButton23,
            this.toolStripButton24,
            this.toolStripButton25,
            this.toolStripButton26,
            this.toolStripSeparatorBasic,
            this.toolStripButton27,
            this.toolStripButton28,
            this.toolStripButton29,
            this.toolStripButton30,
            this.toolStripButton31,
            this.toolStripButton32,
            this.toolStripButton39,
            this.toolStripButton40,
            this.toolStripButton22,
            this.toolStripSeparator7,
            this.toolStripButton34,
            this.toolStripButton35,
            this.toolStripButton36,
            this.toolStripSeparator8,
            this.toolStripButton33});
			this.toolStrip5.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStrip5.Name = "toolStrip5";
			// 
			// toolStripButton14
			// 
			this.toolStripButton14.ForeColor = System.Drawing.Color.LightGray;
			this.toolStripButton14.Image = global::PLC.Dispensing.Properties.Resources.初始化;
			resources.ApplyResources(this.toolStripButton14, "toolStripButton14");
			this.toolStripButton14.Name = "toolStripButton14";
			this.toolStripButton14.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Init_Click);
			// 
			// toolStripButton17
			// 
			this.toolStripButton17.ForeColor = System.Drawing.Color.White;
			this.toolStripButton17.Image = global::PLC.Dispensing.Properties.Resources.定位拍照;
			resources.ApplyResources(this.toolStripButton17, "toolStripButton17");
			this.toolStripButton17.Name = "toolStripButton17";
			this.toolStripButton17.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Camera_Click);
			// 
			// toolStripButton18
			// 
			this.toolStripButton18.ForeColor = System.Drawing.Color.White;
			this.toolStripButton18.Image = global::PLC.Dispensing.Properties.Resources.测高;
			resources.ApplyResources(this.toolStripButton18, "toolStripButton18");
			this.toolStripButton18.Name = "toolStripButton18";
			this.toolStripButton18.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Height_Click);
			// 
			// toolStripButton19
			// 
			this.toolStripButton19.ForeColor = System.Drawing.Color.White;
			this.toolStripButton19.Image = global::PLC.Dispensing.Properties.Resources.定位计算;
			resources.ApplyResources(this.toolStripButton19, "toolStripButton19");
			this.toolStripButton19.Name = "toolStripButton19";
			this.toolStripButton19.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Calc_Click);
			// 
			// toolStripButton20
			// 
			this.toolStripButton20.ForeColor = System.Drawing.Color.White;
			this.toolStripButton20.Image = global::PLC.Dispensing.Properties.Resources.移动选择;
			resources.ApplyResources(this.toolStripButton20, "toolStripButton20");
			this.toolStripButton20.Name = "toolStripButton20";
			this.toolStripButton20.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Move_Click);
			// 
			// toolStripButton21
			// 
			this.toolStripButton21.ForeColor = System.Drawing.Color.White;
			this.toolStripButton21.Image = global::PLC.Dispensing.Properties.Resources.点涂参数;
			resources.ApplyResources(this.toolStripButton21, "toolStripButton21");
			this.toolStripButton21.Name = "toolStripButton21";
			this.toolStripButton21.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_DispParam_Click);
			// 
			// toolStripButton23
			// 
			this.toolStripButton23.ForeColor = System.Drawing.Color.White;
			this.toolStripButton23.Image = global::PLC.Dispensing.Properties.Resources.ToolImage14;
			resources.ApplyResources(this.toolStripButton23, "toolStripButton23");
			this.toolStripButton23.Name = "toolStripButton23";
			this.toolStripButton23.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_SetOffset_Click);
			// 
			// toolStripButton24
			// 
			this.toolStripButton24.ForeColor = System.Drawing.Color.White;
			this.toolStripButton24.Image = global::PLC.Dispensing.Properties.Resources.线段速度;
			resources.ApplyResources(this.toolStripButton24, "toolStripButton24");
			this.toolStripButton24.Name = "toolStripButton24";
			this.toolStripButton24.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_LineSpeed_Click);
			// 
			// toolStripButton25
			// 
			this.toolStripButton25.ForeColor = System.Drawing.Color.White;
			this.toolStripButton25.Image = global::PLC.Dispensing.Properties.Resources.延时;
			resources.ApplyResources(this.toolStripButton25, "toolStripButton25");
			this.toolStripButton25.Name = "toolStripButton25";
			this.toolStripButton25.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Delay_Click);
			// 
			// toolStripButton26
			// 
			this.toolStripButton26.ForeColor = System.Drawing.Color.White;
			this.toolStripButton26.Image = global::PLC.Dispensing.Properties.Resources.标签;
			resources.ApplyResources(this.toolStripButton26, "toolStripButton26");
			this.toolStripButton26.Name = "toolStripButton26";
			this.toolStripButton26.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Label_Click);
			// 
			// toolStripSeparatorBasic
			// 
			this.toolStripSeparatorBasic.Name = "toolStripSeparatorBasic";
			resources.ApplyResources(this.toolStripSeparatorBasic, "toolStripSeparatorBasic");
			// 
			// toolStripButton27
			// 
			this.toolStripButton27.ForeColor = System.Drawing.Color.White;
			this.toolStripButton27.Image = global::PLC.Dispensing.Properties.Resources.移动;
			resources.ApplyResources(this.toolStripButton27, "toolStripButton27");
			this.toolStripButton27.Name = "toolStripButton27";
			this.toolStripButton27.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectorySubItem_Click);
			// 
			// toolStripButton28
			// 
			this.toolStripButton28.ForeColor = System.Drawing.Color.White;
			this.toolStripButton28.Image = global::PLC.Dispensing.Properties.Resources.点涂;
			resources.ApplyResources(this.toolStripButton28, "toolStripButton28");
			this.toolStripButton28.Name = "toolStripButton28";
			this.toolStripButton28.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Dot_Click);
			// 
			// toolStripButton29
			// 
			this.toolStripButton29.ForeColor = System.Drawing.Color.White;
			this.toolStripButton29.Image = global::PLC.Dispensing.Properties.Resources.起始点;
			resources.ApplyResources(this.toolStripButton29, "toolStripButton29");
			this.toolStripButton29.Name = "toolStripButton29";
			this.toolStripButton29.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectoryStart_Click);
			// 
			// toolStripButton30
			// 
			this.toolStripButton30.ForeColor = System.Drawing.Color.White;
			this.toolStripButton30.Image = global::PLC.Dispensing.Properties.Resources.结束点;
			resources.ApplyResources(this.toolStripButton30, "toolStripButton30");
			this.toolStripButton30.Name = "toolStripButton30";
			this.toolStripButton30.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_TrajectoryEnd_Click);
			// 
			// toolStripButton31
			// 
			this.toolStripButton31.ForeColor = System.Drawing.Color.White;
			this.toolStripButton31.Image = global::PLC.Dispensing.Properties.Resources.直线;
			resources.ApplyResources(this.toolStripButton31, "toolStripButton31");
			this.toolStripButton31.Name = "toolStripButton31";
			this.toolStripButton31.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Linear_Click);
			// 
			// toolStripButton32
			// 
			this.toolStripButton32.ForeColor = System.Drawing.Color.White;
			this.toolStripButton32.Image = global::PLC.Dispensing.Properties.Resources.组合直线;
			resources.ApplyResources(this.toolStripButton32, "toolStripButton32");
			this.toolStripButton32.Name = "toolStripButton32";
			this.toolStripButton32.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Segment_Click);
			// 
			// toolStripButton39
			// 
			this.toolStripButton39.ForeColor = System.Drawing.Color.White;
			this.toolStripButton39.Image = global::PLC.Dispensing.Properties.Resources.ToolImage15;
			resources.ApplyResources(this.toolStripButton39, "toolStripButton39");
			this.toolStripButton39.Name = "toolStripButton39";
			this.toolStripButton39.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Arc_Click);
			// 
			// toolStripButton40
			// 
			this.toolStripButton40.ForeColor = System.Drawing.Color.White;
			this.toolStripButton40.Image = global::PLC.Dispensing.Properties.Resources.ToolImage16;
			resources.ApplyResources(this.toolStripButton40, "toolStripButton40");
			this.toolStripButton40.Name = "toolStripButton40";
			this.toolStripButton40.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Circle_Click);
			// 
			// toolStripButton22
			// 
			this.toolStripButton22.ForeColor = System.Drawing.Color.White;
			this.toolStripButton22.Image = global::PLC.Dispensing.Properties.Resources.ToolImage17;
			resources.ApplyResources(this.toolStripButton22, "toolStripButton22");
			this.toolStripButton22.Name = "toolStripButton22";
			this.toolStripButton22.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Freedom_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripButton34
			// 
			this.toolStripButton34.ForeColor = System.Drawing.Color.White;
			this.toolStripButton34.Image = global::PLC.Dispensing.Properties.Resources.阵列;
			resources.ApplyResources(this.toolStripButton34, "toolStripButton34");
			this.toolStripButton34.Name = "toolStripButton34";
			this.toolStripButton34.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Array_Click);
			// 
			// toolStripButton35
			// 
			this.toolStripButton35.ForeColor = System.Drawing.Color.White;
			this.toolStripButton35.Image = global::PLC.Dispensing.Properties.Resources.阵列跟随;
			resources.ApplyResources(this.toolStripButton35, "toolStripButton35");
			this.toolStripButton35.Name = "toolStripButton35";
			this.toolStripButton35.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_ArrayFollow_Click);
			// 
			// toolStripButton36
			// 
			this.toolStripButton36.ForeColor = System.Drawing.Color.White;
			this.toolStripButton36.Image = global::PLC.Dispensing.Properties.Resources.阵列结束;
			resources.ApplyResources(this.toolStripButton36, "toolStripButton36");
			this.toolStripButton36.Name = "toolStripButton36";
			this.toolStripButton36.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_ArrayEnd_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripButton33
			// 
			this.toolStripButton33.ForeColor = System.Drawing.Color.White;
			this.toolStripButton33.Image = global::PLC.Dispensing.Properties.Resources.驱动;
			resources.ApplyResources(this.toolStripButton33, "toolStripButton33");
			this.toolStripButton33.Name = "toolStripButton33";
			this.toolStripButton33.Click += new System.EventHandler(this.ToolStrip_RightMenu_Add_Drive_Click);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.toolStrip_PictureBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.toolStripTextBox, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// toolStrip_PictureBox
			// 
			this.toolStrip_PictureBox.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStrip_PictureBox.ForeColor = System.Drawing.Color.White;
			this.toolStrip_PictureBox.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton55,
            this.toolStripButton51,
            this.toolStripButton50,
            this.toolStripSeparator10,
            this.toolStripButton58,
            this.toolStripButton59});
			this.toolStrip_PictureBox.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			resources.ApplyResources(this.toolStrip_PictureBox, "toolStrip_PictureBox");
			this.toolStrip_PictureBox.Name = "toolStrip_PictureBox";
			// 
			// toolStripButton55
			// 
			this.toolStripButton55.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton55.ForeColor = System.Drawing.Color.White;
			this.toolStripButton55.Image = global::PLC.Dispensing.Properties.Resources.ToolImage22;
			resources.ApplyResources(this.toolStripButton55, "toolStripButton55");
			this.toolStripButton55.Name = "toolStripButton55";
			this.toolStripButton55.Click += new System.EventHandler(this.ToolStripButton55_Click);
			// 
			// toolStripButton51
			// 
			this.toolStripButton51.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton51.Image = global::PLC.Dispensing.Properties.Resources.ToolImage23;
			resources.ApplyResources(this.toolStripButton51, "toolStripButton51");
			this.toolStripButton51.Name = "toolStripButton51";
			this.toolStripButton51.Click += new System.EventHandler(this.perspective_Click);
			// 
			// toolStripButton50
			// 
			this.toolStripButton50.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton50.Image = global::PLC.Dispensing.Properties.Resources.ToolImage24;
			resources.ApplyResources(this.toolStripButton50, "toolStripButton50");
			this.toolStripButton50.Name = "toolStripButton50";
			this.toolStripButton50.Click += new System.EventHandler(this.orthographic_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// toolStripButton58
			// 
			this.toolStripButton58.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton58.ForeColor = System.Drawing.Color.White;
			this.toolStripButton58.Image = global::PLC.Dispensing.Properties.Resources.ToolImage25;
			resources.ApplyResources(this.toolStripButton58, "toolStripButton58");
			this.toolStripButton58.Name = "toolStripButton58";
			this.toolStripButton58.Click += new System.EventHandler(this.ToolStripButton58_Click);
			// 
			// toolStripButton59
			// 
			this.toolStripButton59.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton59.Image = global::PLC.Dispensing.Properties.Resources.ToolImage26;
			resources.ApplyResources(this.toolStripButton59, "toolStripButton59");
			this.toolStripButton59.Name = "toolStripButton59";
			this.toolStripButton59.Click += new System.EventHandler(this.toolStripButton59_Click);
			// 
			// toolStripTextBox
			// 
			this.toolStripTextBox.Controls.Add(this.elementHost1);
			resources.ApplyResources(this.toolStripTextBox, "toolStripTextBox");
			this.toolStripTextBox.Name = "toolStripTextBox";
			// 
			// elementHost1
			// 
			this.elementHost1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			resources.ApplyResources(this.elementHost1, "elementHost1");
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Child = null;
			// 
			// toolStripSeparator67
			// 
			this.toolStripSeparator67.Name = "toolStripSeparator67";
			resources.ApplyResources(this.toolStripSeparator67, "toolStripSeparator67");
			// 
			// MyStatusStrip1
			// 
			this.MyStatusStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			resources.ApplyResources(this.MyStatusStrip1, "MyStatusStrip1");
			this.MyStatusStrip1.ForeColor = System.Drawing.Color.White;
			this.MyStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_VisionTime,
            this.toolStripStatusLabel_PlcScanTime,
            this.toolStripStatusLabel_LcsTime});
			this.MyStatusStrip1.Name = "MyStatusStrip1";
			// 
			// toolStripStatusLabel_VisionTime
			// 
			this.toolStripStatusLabel_VisionTime.ForeColor = System.Drawing.Color.White;
			this.toolStripStatusLabel_VisionTime.Name = "toolStripStatusLabel_VisionTime";
			resources.ApplyResources(this.toolStripStatusLabel_VisionTime, "toolStripStatusLabel_VisionTime");
			this.toolStripStatusLabel_VisionTime.DoubleClick += new System.EventHandler(this.toolStripStatusLabel_VisionTime_DoubleClick);
			// 
			// toolStripStatusLabel_PlcScanTime
			// 
			this.toolStripStatusLabel_PlcScanTime.ForeColor = System.Drawing.Color.White;
			this.toolStripStatusLabel_PlcScanTime.Margin = new System.Windows.Forms.Padding(50, 3, 0, 2);
			this.toolStripStatusLabel_PlcScanTime.Name = "toolStripStatusLabel_PlcScanTime";
			resources.ApplyResources(this.toolStripStatusLabel_PlcScanTime, "toolStripStatusLabel_PlcScanTime");
			// 
			// toolStripStatusLabel_LcsTime
			// 
			this.toolStripStatusLabel_LcsTime.ForeColor = System.Drawing.Color.White;
			this.toolStripStatusLabel_LcsTime.Margin = new System.Windows.Forms.Padding(50, 3, 0, 2);
			this.toolStripStatusLabel_LcsTime.Name = "toolStripStatusLabel_LcsTime";
			resources.ApplyResources(this.toolStripStatusLabel_LcsTime, "toolStripStatusLabel_LcsTime");
			// 
			// timer_File
			// 
			this.timer_File.Tick += new System.EventHandler(this.timer_File_Tick);
			// 
			// timer_Vision
			// 
			this.timer_Vision.Tick += new System.EventHandler(this.timer_Vision_Tick);
			// 
			// timer_Lcs
			// 
			this.timer_Lcs.Interval = 50;
			this.timer_Lcs.Tick += new System.EventHandler(this.timer_Lcs_Tick);
			// 
			// tableLayoutPanel_Main
			// 
			resources.ApplyResources(this.tableLayoutPanel_Main, "tableLayoutPanel_Main");
			this.tableLayoutPanel_Main.Controls.Add(this.MyStatusStrip1, 0, 1);
			this.tableLayoutPanel_Main.Controls.Add(this.splitContainerEx1, 0, 0);
			this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
			// 
			// DisEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tableLayoutPanel_Main);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "DisEdit";
			this.Load += new System.EventHandler(this.DisEdit_Load);
			this.Disposed += new System.EventHandler(this.DisEdit_Disposed);
			this.splitContainerEx1.Panel1.ResumeLayout(false);
			this.splitContainerEx1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).EndInit();
			this.splitContainerEx1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.toolStrip5.ResumeLayout(false);
			this.toolStrip5.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.toolStrip_PictureBox.ResumeLayout(false);
			this.toolStrip_PictureBox.PerformLayout();
			this.toolStripTextBox.ResumeLayout(false);
			this.MyStatusStrip1.ResumeLayout(false);
			this.MyStatusStrip1.PerformLayout();
			this.tableLayoutPanel_Main.ResumeLayout(false);
			this.tableLayoutPanel_Main.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
