namespace PLC.Dispensing.DisArc
{
    partial class DisArcEdit
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel TableLayoutPanel2;
        private PLC.Control.Control.MyToolStrip MyToolStrip1;
        private System.Windows.Forms.ToolStripButton PasteToolStripButton;
        private System.Windows.Forms.ToolStripButton CopyToolStripButton;
        private System.Windows.Forms.ToolStripSeparator vsToolStripSeparator3;
        private System.Windows.Forms.ToolStripButton DisableToolStripButton;
        private System.Windows.Forms.ToolStripButton MoveUpToolStripButton;
        private System.Windows.Forms.ToolStripButton MoveDownToolStripButton;
        private System.Windows.Forms.ToolStripButton vsToolStripButton4;
        private System.Windows.Forms.ToolStripButton vsToolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton vsToolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton vsToolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox PointSetToolStripComboBox;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripComboBox KinCompensateComboBox;
        private System.Windows.Forms.ToolStripButton KinCompensateButton;
        private PLC.Control.Control.MyStatusStrip MyStatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusMessageToolStripStatusLabel;
        private DisArcTreeListView treeView1;
        private PLC.Control.Control.MyContextMenuStrip ContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem NewToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem LocatePhotoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LocateCalcToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VisionInspectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MeasureHeightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem EditToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem vsToolStripMenuItem23;
        private System.Windows.Forms.ImageList ilsTrees;
        private System.Windows.Forms.Timer SetToolStripComboBoxDefalutIndexTimer;
        private System.Windows.Forms.Timer KinCompensateButtonTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisArcEdit));
            TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            MyToolStrip1 = new PLC.Control.Control.MyToolStrip();
            PasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            CopyToolStripButton = new System.Windows.Forms.ToolStripButton();
            vsToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            DisableToolStripButton = new System.Windows.Forms.ToolStripButton();
            MoveUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            MoveDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            vsToolStripButton4 = new System.Windows.Forms.ToolStripButton();
            vsToolStripButton3 = new System.Windows.Forms.ToolStripButton();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            vsToolStripButton6 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            vsToolStripButton5 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            PointSetToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            KinCompensateComboBox = new System.Windows.Forms.ToolStripComboBox();
            KinCompensateButton = new System.Windows.Forms.ToolStripButton();
            MyStatusStrip1 = new PLC.Control.Control.MyStatusStrip();
            StatusMessageToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            treeView1 = new DisArcTreeListView();
            ContextMenuStrip1 = new PLC.Control.Control.MyContextMenuStrip(components);
            NewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            NewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            NewToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            NewToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            LocatePhotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            LocateCalcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            VisionInspectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            MeasureHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            vsToolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            EditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            vsToolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            vsToolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            ilsTrees = new System.Windows.Forms.ImageList(components);
            SetToolStripComboBoxDefalutIndexTimer = new System.Windows.Forms.Timer(components);
            KinCompensateButtonTimer = new System.Windows.Forms.Timer(components);
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            TableLayoutPanel2.SuspendLayout();
            MyToolStrip1.SuspendLayout();
            MyStatusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)treeView1).BeginInit();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // TableLayoutPanel2
            TableLayoutPanel2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(TableLayoutPanel2, "TableLayoutPanel2");
            TableLayoutPanel2.Controls.Add(MyToolStrip1, 0, 0);
            TableLayoutPanel2.Controls.Add(MyStatusStrip1, 0, 2);
            TableLayoutPanel2.Controls.Add(treeView1, 0, 1);
            TableLayoutPanel2.Name = "TableLayoutPanel2";
            // MyToolStrip1
            MyToolStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            MyToolStrip1.ForeColor = System.Drawing.Color.White;
            MyToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { PasteToolStripButton, CopyToolStripButton, vsToolStripSeparator3, DisableToolStripButton, MoveUpToolStripButton, MoveDownToolStripButton, vsToolStripButton4, vsToolStripButton3, toolStripButton1, vsToolStripButton6, toolStripSeparator5, vsToolStripButton5, toolStripSeparator4, PointSetToolStripComboBox, toolStripButton2, toolStripSeparator6, KinCompensateComboBox, KinCompensateButton });
            resources.ApplyResources(MyToolStrip1, "MyToolStrip1");
            MyToolStrip1.Name = "MyToolStrip1";
            MyToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // PasteToolStripButton
            PasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            PasteToolStripButton.Image = Properties.Resources.Paste;
            resources.ApplyResources(PasteToolStripButton, "PasteToolStripButton");
            PasteToolStripButton.Name = "PasteToolStripButton";
            PasteToolStripButton.Click += new System.EventHandler(PasteToolStripButton_Click);
            // CopyToolStripButton
            CopyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            CopyToolStripButton.Image = Properties.Resources.Copy;
            resources.ApplyResources(CopyToolStripButton, "CopyToolStripButton");
            CopyToolStripButton.Name = "CopyToolStripButton";
            CopyToolStripButton.Click += new System.EventHandler(CopyToolStripButton_Click);
            // vsToolStripSeparator3
            vsToolStripSeparator3.Name = "vsToolStripSeparator3";
            resources.ApplyResources(vsToolStripSeparator3, "vsToolStripSeparator3");
            // DisableToolStripButton
            DisableToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            DisableToolStripButton.Image = Properties.Resources.Off;
            resources.ApplyResources(DisableToolStripButton, "DisableToolStripButton");
            DisableToolStripButton.Name = "DisableToolStripButton";
            DisableToolStripButton.Click += new System.EventHandler(DisableToolStripButton_Click);
            // MoveUpToolStripButton
            MoveUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            MoveUpToolStripButton.Image = Properties.Resources.MoveUp;
            resources.ApplyResources(MoveUpToolStripButton, "MoveUpToolStripButton");
            MoveUpToolStripButton.Name = "MoveUpToolStripButton";
            MoveUpToolStripButton.Click += new System.EventHandler(MoveUpToolStripButton_Click);
            // MoveDownToolStripButton
            MoveDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            MoveDownToolStripButton.Image = Properties.Resources.MoveDown;
            resources.ApplyResources(MoveDownToolStripButton, "MoveDownToolStripButton");
            MoveDownToolStripButton.Name = "MoveDownToolStripButton";
            MoveDownToolStripButton.Click += new System.EventHandler(MoveDownToolStripButton_Click);
            // vsToolStripButton4
            vsToolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            vsToolStripButton4.Image = Properties.Resources.Reset;
            resources.ApplyResources(vsToolStripButton4, "vsToolStripButton4");
            vsToolStripButton4.Name = "vsToolStripButton4";
            vsToolStripButton4.Click += new System.EventHandler(vsToolStripButton4_Click);
            // vsToolStripButton3
            vsToolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            vsToolStripButton3.Image = Properties.Resources.MoveTop;
            resources.ApplyResources(vsToolStripButton3, "vsToolStripButton3");
            vsToolStripButton3.Name = "vsToolStripButton3";
            vsToolStripButton3.Click += new System.EventHandler(vsToolStripButton3_Click);
            // toolStripButton1
            toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton1.Image = Properties.Resources.粘贴;
            resources.ApplyResources(toolStripButton1, "toolStripButton1");
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Click += new System.EventHandler(toolStripButton1_Click);
            // vsToolStripButton6
            vsToolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            vsToolStripButton6.Image = Properties.Resources.MoveBottom;
            resources.ApplyResources(vsToolStripButton6, "vsToolStripButton6");
            vsToolStripButton6.Name = "vsToolStripButton6";
            vsToolStripButton6.Click += new System.EventHandler(vsToolStripButton6_Click);
            // toolStripSeparator5
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            // vsToolStripButton5
            vsToolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            vsToolStripButton5.Image = Properties.Resources.MoveDown;
            resources.ApplyResources(vsToolStripButton5, "vsToolStripButton5");
            vsToolStripButton5.Name = "vsToolStripButton5";
            vsToolStripButton5.Click += new System.EventHandler(vsToolStripButton5_Click);
            // toolStripSeparator4
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // PointSetToolStripComboBox
            resources.ApplyResources(PointSetToolStripComboBox, "PointSetToolStripComboBox");
            PointSetToolStripComboBox.BackColor = System.Drawing.Color.DimGray;
            PointSetToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            PointSetToolStripComboBox.DropDownWidth = 65;
            PointSetToolStripComboBox.ForeColor = System.Drawing.Color.White;
            PointSetToolStripComboBox.Name = "PointSetToolStripComboBox";
            PointSetToolStripComboBox.SelectedIndexChanged += new System.EventHandler(TrainingToolStripComboBox_SelectedIndexChanged);
            // toolStripButton2
            toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton2.Image = Properties.Resources.More;
            resources.ApplyResources(toolStripButton2, "toolStripButton2");
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(toolStripButton2_MouseDown);
            toolStripButton2.MouseLeave += new System.EventHandler(toolStripButton2_MouseLeave);
            toolStripButton2.MouseUp += new System.Windows.Forms.MouseEventHandler(toolStripButton2_MouseUp);
            // toolStripSeparator6
            toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            // KinCompensateComboBox
            KinCompensateComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            KinCompensateComboBox.BackColor = System.Drawing.Color.DimGray;
            KinCompensateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(KinCompensateComboBox, "KinCompensateComboBox");
            KinCompensateComboBox.ForeColor = System.Drawing.Color.White;
            KinCompensateComboBox.Name = "KinCompensateComboBox";
            // KinCompensateButton
            KinCompensateButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            KinCompensateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            KinCompensateButton.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(KinCompensateButton, "KinCompensateButton");
            KinCompensateButton.Name = "KinCompensateButton";
            KinCompensateButton.Click += new System.EventHandler(KinCompensateButton_Click);
            // MyStatusStrip1
            MyStatusStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            resources.ApplyResources(MyStatusStrip1, "MyStatusStrip1");
            MyStatusStrip1.ForeColor = System.Drawing.Color.White;
            MyStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { StatusMessageToolStripStatusLabel });
            MyStatusStrip1.Name = "MyStatusStrip1";
            MyStatusStrip1.DoubleClick += new System.EventHandler(MyStatusStrip1_DoubleClick);
            // StatusMessageToolStripStatusLabel
            StatusMessageToolStripStatusLabel.ForeColor = System.Drawing.Color.White;
            StatusMessageToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            StatusMessageToolStripStatusLabel.Name = "StatusMessageToolStripStatusLabel";
            resources.ApplyResources(StatusMessageToolStripStatusLabel, "StatusMessageToolStripStatusLabel");
            // treeView1
            treeView1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeView1.CellEditUseWholeCell = false;
            treeView1.ContextMenuStrip = ContextMenuStrip1;
            treeView1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(treeView1, "TreeView1");
            treeView1.ForeColor = System.Drawing.Color.White;
            treeView1.FullRowSelect = true;
            treeView1.HeaderMaximumHeight = 20;
            treeView1.HideSelection = false;
            treeView1.ImageList = ilsTrees;
            treeView1.LogName = "TreeView1";
            treeView1.Name = "TreeView1";
            treeView1.OwnerDrawnHeader = true;
            treeView1.ShowGroups = false;
            treeView1.SmallImageList = ilsTrees;
            treeView1.UseCompatibleStateImageBehavior = false;
            treeView1.View = System.Windows.Forms.View.Details;
            treeView1.VirtualMode = true;
            treeView1.NodeAdd += new MyTreeListView.NodeAddEventHandler(TreeView1_NodeAdd);
            treeView1.NodeRemove += new MyTreeListView.NodeRemoveEventHandler(TreeView1_NodeRemove);
            treeView1.NodeValueChanged += new MyTreeListView.NodeValueChangedEventHandler(TreeView1_NodeValueChanged);
            treeView1.NodeSelectionChanged += new MyTreeListView.NodeSelectionChangedEventHandler(TreeView1_NodeSelectionChanged);
            treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(TreeView1_KeyDown);
            // ContextMenuStrip1
            ContextMenuStrip1.ForeColor = System.Drawing.Color.White;
            ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { NewToolStripMenuItem, vsToolStripMenuItem5, vsToolStripMenuItem6, toolStripSeparator8, vsToolStripMenuItem8, vsToolStripMenuItem9, vsToolStripMenuItem10, vsToolStripMenuItem12, vsToolStripMenuItem13, vsToolStripMenuItem14, vsToolStripMenuItem15, toolStripSeparator3, EditToolStripMenuItem, toolStripSeparator1, vsToolStripMenuItem22, vsToolStripMenuItem23, toolStripSeparator2 });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            resources.ApplyResources(ContextMenuStrip1, "ContextMenuStrip1");
            ContextMenuStrip1.Opened += new System.EventHandler(ContextMenuStrip1_Opened);
            // NewToolStripMenuItem
            NewToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            NewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { NewToolStripMenuItem1, NewToolStripMenuItem2, NewToolStripMenuItem3 });
            NewToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            NewToolStripMenuItem.Image = Properties.Resources.NewFolder;
            NewToolStripMenuItem.Name = "NewToolStripMenuItem";
            resources.ApplyResources(NewToolStripMenuItem, "NewToolStripMenuItem");
            // NewToolStripMenuItem1
            NewToolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            NewToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { vsToolStripMenuItem1, vsToolStripMenuItem2, vsToolStripMenuItem3 });
            NewToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            NewToolStripMenuItem1.Image = Properties.Resources.NewFolder;
            NewToolStripMenuItem1.Name = "NewToolStripMenuItem1";
            resources.ApplyResources(NewToolStripMenuItem1, "NewToolStripMenuItem1");
            // vsToolStripMenuItem1
            vsToolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem1.Image = Properties.Resources.初始化;
            vsToolStripMenuItem1.Name = "vsToolStripMenuItem1";
            resources.ApplyResources(vsToolStripMenuItem1, "vsToolStripMenuItem1");
            vsToolStripMenuItem1.Click += new System.EventHandler(vsToolStripMenuItem1_Click);
            // vsToolStripMenuItem2
            vsToolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem2.Image = Properties.Resources.移动选择;
            vsToolStripMenuItem2.Name = "vsToolStripMenuItem2";
            resources.ApplyResources(vsToolStripMenuItem2, "vsToolStripMenuItem2");
            vsToolStripMenuItem2.Click += new System.EventHandler(vsToolStripMenuItem2_Click);
            // vsToolStripMenuItem3
            vsToolStripMenuItem3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem3.Image = Properties.Resources.动作;
            vsToolStripMenuItem3.Name = "vsToolStripMenuItem3";
            resources.ApplyResources(vsToolStripMenuItem3, "vsToolStripMenuItem3");
            vsToolStripMenuItem3.Click += new System.EventHandler(vsToolStripMenuItem3_Click);
            // NewToolStripMenuItem2
            NewToolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            NewToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { vsToolStripMenuItem4, vsToolStripMenuItem7 });
            NewToolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            NewToolStripMenuItem2.Image = Properties.Resources.NewFolder;
            NewToolStripMenuItem2.Name = "NewToolStripMenuItem2";
            resources.ApplyResources(NewToolStripMenuItem2, "NewToolStripMenuItem2");
            // vsToolStripMenuItem4
            vsToolStripMenuItem4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem4.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem4.Image = Properties.Resources.Path;
            vsToolStripMenuItem4.Name = "vsToolStripMenuItem4";
            resources.ApplyResources(vsToolStripMenuItem4, "vsToolStripMenuItem4");
            vsToolStripMenuItem4.Click += new System.EventHandler(PathBToolStripMenuItem_Click);
            // vsToolStripMenuItem7
            vsToolStripMenuItem7.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem7.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem7.Image = Properties.Resources.Path;
            vsToolStripMenuItem7.Name = "vsToolStripMenuItem7";
            resources.ApplyResources(vsToolStripMenuItem7, "vsToolStripMenuItem7");
            // NewToolStripMenuItem3
            NewToolStripMenuItem3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            NewToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { LocatePhotoToolStripMenuItem, LocateCalcToolStripMenuItem, VisionInspectToolStripMenuItem, MeasureHeightToolStripMenuItem });
            NewToolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            NewToolStripMenuItem3.Image = Properties.Resources.NewFolder;
            NewToolStripMenuItem3.Name = "NewToolStripMenuItem3";
            resources.ApplyResources(NewToolStripMenuItem3, "NewToolStripMenuItem3");
            // LocatePhotoToolStripMenuItem
            LocatePhotoToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            LocatePhotoToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            LocatePhotoToolStripMenuItem.Image = Properties.Resources.定位拍照;
            LocatePhotoToolStripMenuItem.Name = "LocatePhotoToolStripMenuItem";
            resources.ApplyResources(LocatePhotoToolStripMenuItem, "LocatePhotoToolStripMenuItem");
            LocatePhotoToolStripMenuItem.Click += new System.EventHandler(LocatePhotoToolStripMenuItem_Click);
            // LocateCalcToolStripMenuItem
            LocateCalcToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            LocateCalcToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            LocateCalcToolStripMenuItem.Image = Properties.Resources.定位计算;
            LocateCalcToolStripMenuItem.Name = "LocateCalcToolStripMenuItem";
            resources.ApplyResources(LocateCalcToolStripMenuItem, "LocateCalcToolStripMenuItem");
            LocateCalcToolStripMenuItem.Click += new System.EventHandler(LocateCalcToolStripMenuItem_Click);
            // VisionInspectToolStripMenuItem
            VisionInspectToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            VisionInspectToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            VisionInspectToolStripMenuItem.Image = Properties.Resources.视觉检测;
            VisionInspectToolStripMenuItem.Name = "VisionInspectToolStripMenuItem";
            resources.ApplyResources(VisionInspectToolStripMenuItem, "VisionInspectToolStripMenuItem");
            VisionInspectToolStripMenuItem.Click += new System.EventHandler(VisionInspectToolStripMenuItem_Click);
            // MeasureHeightToolStripMenuItem
            MeasureHeightToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            MeasureHeightToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            MeasureHeightToolStripMenuItem.Image = Properties.Resources.测高;
            MeasureHeightToolStripMenuItem.Name = "MeasureHeightToolStripMenuItem";
            resources.ApplyResources(MeasureHeightToolStripMenuItem, "MeasureHeightToolStripMenuItem");
            MeasureHeightToolStripMenuItem.Click += new System.EventHandler(MeasureHeightToolStripMenuItem_Click);
            // vsToolStripMenuItem5
            vsToolStripMenuItem5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem5.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem5.Image = Properties.Resources.Paste;
            resources.ApplyResources(vsToolStripMenuItem5, "vsToolStripMenuItem5");
            vsToolStripMenuItem5.Name = "vsToolStripMenuItem5";
            vsToolStripMenuItem5.Click += new System.EventHandler(PasteToolStripButton_Click);
            // vsToolStripMenuItem6
            vsToolStripMenuItem6.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem6.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem6.Image = Properties.Resources.Copy;
            resources.ApplyResources(vsToolStripMenuItem6, "vsToolStripMenuItem6");
            vsToolStripMenuItem6.Name = "vsToolStripMenuItem6";
            vsToolStripMenuItem6.Click += new System.EventHandler(CopyToolStripButton_Click);
            // toolStripSeparator8
            toolStripSeparator8.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
            // vsToolStripMenuItem8
            vsToolStripMenuItem8.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem8.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem8.Image = Properties.Resources.Off;
            vsToolStripMenuItem8.Name = "vsToolStripMenuItem8";
            resources.ApplyResources(vsToolStripMenuItem8, "vsToolStripMenuItem8");
            vsToolStripMenuItem8.Click += new System.EventHandler(DisableToolStripButton_Click);
            // vsToolStripMenuItem9
            vsToolStripMenuItem9.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem9.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem9.Image = Properties.Resources.MoveUp;
            vsToolStripMenuItem9.Name = "vsToolStripMenuItem9";
            resources.ApplyResources(vsToolStripMenuItem9, "vsToolStripMenuItem9");
            vsToolStripMenuItem9.Click += new System.EventHandler(MoveUpToolStripButton_Click);
            // vsToolStripMenuItem10
            vsToolStripMenuItem10.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem10.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem10.Image = Properties.Resources.MoveDown;
            vsToolStripMenuItem10.Name = "vsToolStripMenuItem10";
            resources.ApplyResources(vsToolStripMenuItem10, "vsToolStripMenuItem10");
            vsToolStripMenuItem10.Click += new System.EventHandler(MoveDownToolStripButton_Click);
            // vsToolStripMenuItem12
            vsToolStripMenuItem12.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem12.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem12.Image = Properties.Resources.Reset;
            vsToolStripMenuItem12.Name = "vsToolStripMenuItem12";
            resources.ApplyResources(vsToolStripMenuItem12, "vsToolStripMenuItem12");
            vsToolStripMenuItem12.Click += new System.EventHandler(vsToolStripButton4_Click);
            // vsToolStripMenuItem13
            vsToolStripMenuItem13.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem13.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem13.Image = Properties.Resources.MoveTop;
            vsToolStripMenuItem13.Name = "vsToolStripMenuItem13";
            resources.ApplyResources(vsToolStripMenuItem13, "vsToolStripMenuItem13");
            vsToolStripMenuItem13.Click += new System.EventHandler(vsToolStripButton3_Click);
            // vsToolStripMenuItem14
            vsToolStripMenuItem14.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem14.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem14.Image = Properties.Resources.粘贴;
            vsToolStripMenuItem14.Name = "vsToolStripMenuItem14";
            resources.ApplyResources(vsToolStripMenuItem14, "vsToolStripMenuItem14");
            vsToolStripMenuItem14.Click += new System.EventHandler(toolStripButton1_Click);
            // vsToolStripMenuItem15
            vsToolStripMenuItem15.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem15.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem15.Image = Properties.Resources.MoveBottom;
            vsToolStripMenuItem15.Name = "vsToolStripMenuItem15";
            resources.ApplyResources(vsToolStripMenuItem15, "vsToolStripMenuItem15");
            vsToolStripMenuItem15.Click += new System.EventHandler(vsToolStripButton6_Click);
            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // EditToolStripMenuItem
            EditToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            EditToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            EditToolStripMenuItem.Image = Properties.Resources.More;
            EditToolStripMenuItem.Name = "EditToolStripMenuItem";
            resources.ApplyResources(EditToolStripMenuItem, "EditToolStripMenuItem");
            EditToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(toolStripButton2_MouseDown);
            EditToolStripMenuItem.MouseLeave += new System.EventHandler(toolStripButton2_MouseLeave);
            EditToolStripMenuItem.MouseUp += new System.Windows.Forms.MouseEventHandler(toolStripButton2_MouseUp);
            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            // vsToolStripMenuItem22
            vsToolStripMenuItem22.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem22.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem22.Image = Properties.Resources.Expand;
            vsToolStripMenuItem22.Name = "vsToolStripMenuItem22";
            resources.ApplyResources(vsToolStripMenuItem22, "vsToolStripMenuItem22");
            vsToolStripMenuItem22.Click += new System.EventHandler(vsToolStripMenuItem22_Click);
            // vsToolStripMenuItem23
            vsToolStripMenuItem23.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            vsToolStripMenuItem23.ForeColor = System.Drawing.Color.White;
            vsToolStripMenuItem23.Image = Properties.Resources.Collapse;
            vsToolStripMenuItem23.Name = "vsToolStripMenuItem23";
            resources.ApplyResources(vsToolStripMenuItem23, "vsToolStripMenuItem23");
            vsToolStripMenuItem23.Click += new System.EventHandler(vsToolStripMenuItem23_Click);
            // ilsTrees
            ilsTrees.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("ilsTrees.ImageStream");
            ilsTrees.TransparentColor = System.Drawing.Color.Transparent;
            ilsTrees.Images.SetKeyName(0, "BlueX.bmp");
            ilsTrees.Images.SetKeyName(1, "Check.bmp");
            ilsTrees.Images.SetKeyName(2, "系统2.png");
            ilsTrees.Images.SetKeyName(3, "Power.bmp");
            ilsTrees.Images.SetKeyName(4, "GraySelect.bmp");
            ilsTrees.Images.SetKeyName(5, "Hand.bmp");
            ilsTrees.Images.SetKeyName(6, "Target.bmp");
            ilsTrees.Images.SetKeyName(7, "Fifo.bmp");
            ilsTrees.Images.SetKeyName(8, "Fifo1.bmp");
            // timers
            SetToolStripComboBoxDefalutIndexTimer.Tick += new System.EventHandler(SetToolStripComboBoxDefalutIndexTimer_Tick);
            KinCompensateButtonTimer.Tick += new System.EventHandler(KinCompensateButtonTimer_Tick);
            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // DisArcEdit
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            Controls.Add(TableLayoutPanel2);
            ForeColor = System.Drawing.Color.White;
            Name = "DisArcEdit";
            Disposed += new System.EventHandler(DisArcEdit_Disposed);
            TableLayoutPanel2.ResumeLayout(false);
            TableLayoutPanel2.PerformLayout();
            MyToolStrip1.ResumeLayout(false);
            MyToolStrip1.PerformLayout();
            MyStatusStrip1.ResumeLayout(false);
            MyStatusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)treeView1).EndInit();
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
