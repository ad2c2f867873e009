using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using IxroNix.Control.Control;
using static IxroNix.DispensingEx.DispensingEx;

namespace IxroNix.Dispensing.Dis
{
    partial class DisEdit
    {
        /// <summary>
        /// 创建编辑界面的控件：上方工具栏（保存、文件、子序号、复制目标、偏移、程序动作、移动），
        /// 左侧编辑工具栏、指令工具栏与程序树，右侧3D工具栏与3D视图，下方状态栏，以及树的右键菜单
        /// （插入/追加子菜单与编辑项）。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            toolStrip1 = new MyToolStrip();
            toolStrip2 = new MyToolStrip();
            toolStrip3 = new MyToolStrip();
            toolStrip5 = new MyToolStrip();
            splitContainerEx1 = new SplitContainerEx();
            treeView1 = new DisTreeListView();
            elementHost1 = new ElementHost();
            statusStrip1 = new MyStatusStrip();
            contextMenuStrip1 = new MyContextMenuStrip(components);
            refreshTimer = new Timer(components);
            autoSaveTimer = new Timer(components);
            timer3 = new Timer(components);
            SuspendLayout();
            //
            // toolStrip1: 保存、文件、子序号、复制、偏移、程序动作、移动到点
            //
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                Button(ref saveToolStripButton, "Save", Button1_Click),
                Button(ref openFileToolStripButton, "Open file", OpenFile_Click),
                Button(ref saveFileToolStripButton, "Save file", SaveFile_Click),
                toolStripSeparator3 = new ToolStripSeparator(),
                Combo(ref cmb_DisNum, cmb_DisNum_SelectedIndexChanged),
                Combo(ref copyToComboBox, null),
                Button(ref copyToToolStripButton, "Copy to", btnCopy_Click),
                toolStripSeparator4 = new ToolStripSeparator(),
                Combo(ref moveOffsetComboBox, 运行偏移否_结构图_SelectedIndexChanged),
                toolStripSeparator5 = new ToolStripSeparator(),
                Button("Run", ProgramAction1_Click),
                Button("Pause", ProgramAction2_Click),
                Button("Resume", ProgramAction3_Click),
                Button("Stop", ProgramAction4_Click),
                Button("Check", ProgramAction5_Click),
                Button("Preview", ProgramAction6_Click),
                Button("Write", ProgramAction7_Click),
                Button("Reload", ProgramAction8_Click),
                Button(ref runGlueToolStripButton, "Run glue", ProgramAction1_Click),
                toolStripSeparator6 = new ToolStripSeparator(),
                Hold(Button(ref goToolStripButton, "Go", null), button_Manual_MouseDown, button_Manual_MouseUp, button_Manual_Leave),
                Hold(Button(ref toolStripButton46, "Previous", null), button_MoveUp_MouseDown, button_MoveUp_MouseUp, button_MoveUp_Leave),
                Hold(Button(ref toolStripButton47, "Next", null), button_MoveDown_MouseDown, button_MoveDown_MouseUp, button_MoveDown_Leave),
                toolStripSeparator7 = new ToolStripSeparator(),
                Button(ref batchToolStripButton, "Batch", Button5_Click),
                Button(ref deleteStepToolStripButton, "Delete step", Button4_Click),
                Button(ref autoPathToolStripButton, "Auto path", button_PNew_Click),
            });
            //
            // toolStrip2: 撤消、重做、剪切、复制、粘贴、替换、删除、上移、下移
            //
            toolStrip2.Dock = DockStyle.Fill;
            toolStrip2.Items.AddRange(new ToolStripItem[]
            {
                Button(ref undoToolStripButton, "Undo", (s, e) => undo(treeView1)),
                Button(ref redoToolStripButton, "Redo", (s, e) => redo(treeView1)),
                toolStripSeparator8 = new ToolStripSeparator(),
                Button(ref cutToolStripButton, "Cut", (s, e) => CutNodes()),
                Button(ref copyToolStripButton, "Copy", ManualNodeAction1_Click),
                Button(ref pasteToolStripButton, "Paste", ManualNodeAction2_Click),
                Button(ref replaceToolStripButton, "Replace", (s, e) => ReplaceNodes()),
                Button(ref deleteToolStripButton, "Delete", (s, e) => DeleteNodes()),
                toolStripSeparator9 = new ToolStripSeparator(),
                Button(ref moveUpToolStripButton, "Up", (s, e) => MoveNodeUp()),
                Button(ref moveDownToolStripButton, "Down", (s, e) => MoveNodeDown()),
            });
            //
            // toolStrip5: 指令（按 EditStr 显示）与工艺
            //
            toolStrip5.Dock = DockStyle.Fill;
            toolStrip5.MouseClick += (s, e) => { if (e.Button == MouseButtons.Right) ToolStripText_MouseClick(s, e); };
            toolStrip5.Items.Add(Hidden(Button(ref insertG0ToolStripButton, "G0", (s, e) => InsertCommand(DJ_Type.G0))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG1ToolStripButton, "G1", (s, e) => InsertCommand(DJ_Type.G1))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG2ToolStripButton, "G2", (s, e) => InsertCommand(DJ_Type.G2))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG4ToolStripButton, "G4", (s, e) => InsertCommand(DJ_Type.G4))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG3ToolStripButton, "G3", (s, e) => InsertCommand(DJ_Type.G3))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG5ToolStripButton, "G5", (s, e) => InsertCommand(DJ_Type.G5))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG17ToolStripButton, "G17", (s, e) => InsertCommand(DJ_Type.G17))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG18ToolStripButton, "G18", (s, e) => InsertCommand(DJ_Type.G18))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG6ToolStripButton, "G6", (s, e) => InsertCommand(DJ_Type.G6))));
            toolStrip5.Items.Add(Hidden(Button(ref insertG11ToolStripButton, "G11", (s, e) => InsertCommand(DJ_Type.G11))));
            toolStrip5.Items.Add(Hidden(Button(ref insertAOIToolStripButton, "AOI", (s, e) => InsertCommand(DJ_Type.AOI))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomTbToolStripButton, "CustomTb", (s, e) => InsertCommand(DJ_Type.CustomTb))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomDoToolStripButton, "CustomDo", (s, e) => InsertCommand(DJ_Type.CustomDo))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomCToolStripButton, "CustomC", (s, e) => InsertCommand(DJ_Type.CustomC))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomGToolStripButton, "CustomG", (s, e) => InsertCommand(DJ_Type.CustomG))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomValueExToolStripButton, "CustomValueEx", (s, e) => InsertCommand(DJ_Type.CustomValueEx))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomWayMpToolStripButton, "CustomWayMp", (s, e) => InsertCommand(DJ_Type.CustomWayMp))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomCsToolStripButton, "CustomCs", (s, e) => InsertCommand(DJ_Type.CustomCs))));
            toolStrip5.Items.Add(Hidden(Button(ref insertCustomObToolStripButton, "CustomOb", (s, e) => InsertCommand(DJ_Type.CustomOb))));
            toolStrip5.Items.Add(Hidden(Button(ref insertAbsoluteG5ToolStripButton, "AbsoluteG5", (s, e) => InsertCommand(DJ_Type.AbsoluteG5))));
            toolStrip5.Items.Add(Hidden(Button(ref insertMultiDispensingTaskToolStripButton, "MultiDispensingTask", (s, e) => InsertCommand(DJ_Type.MultiDispensingTask))));
            toolStrip5.Items.Add(Hidden(Button(ref insertStableToolStripButton, "Stable", (s, e) => InsertCommand(DJ_Type.Stable))));
            toolStrip5.Items.Add(Hidden(Button(ref insertShineToolStripButton, "Shine", (s, e) => InsertCommand(DJ_Type.Shine))));
            ToolStripDropDownButton process = new ToolStripDropDownButton { Name = "Process" };
            resources.ApplyResources(process, process.Name);
            process.DropDownItems.AddRange(new ToolStripItem[]
            {
                Item("DispensingTracks", DispensingTracks_Click), Item("DispensingCircle", DispensingCircle_Click),
                Item("InWallTracks", InWallTracks_Click), Item("DisDot", DisDot_Click),
                Item("OutWallDirection", OutWallDirection_Click), Item("OutWallVerticalLines", OutWallVerticalLines_Click),
                Item("OutWallHorizontalLines", OutWallHorizontalLines_Click), Item("OutWallYLines", OutWallYLines_Click),
                Item("OutWallTrack", OutWallTrack_Click), Item("DropCrossLine", DropCrossLine_Click),
                Item("DropStar", DropStar_Click), Item("AddHLines", AddHLines_Click),
                Item("AddHYLines", AddHYLines_Click), Item("AddVLines", AddVLines_Click),
                Item("DisUShapeDot", DisUShapeDot_Click), Item("DisShapeDot", DisShapeDot_Click),
                Item("SpotTrans", SpotTrans_Click), Item("XSpotTrans", XSpotTrans_Click),
                Item("WaveTrans", WaveTrans_Click), Item("XWaveTrans", XWaveTrans_Click),
                Item("DispensingHole", DispensingHole_Click), Item("XDJsCombineOneDJ", XDJsCombineOneDJ_Click),
                Item("TrackOffset", TrackOffset_Click), Item("TrackReverse", TrackReverse_Click),
                Item("DispensingRect", DispensingRect_Click), Item("AddVYLines", AddVYLines_Click),
                Item("AddGridLines", AddGridLines_Click), Item("DispensingArc", DispensingArc_Click),
                Item("InWallCircle", InWallCircle_Click), Item("InWallDirection", InWallDirection_Click),
                Item("JumpCoordination2", JumpCoordination2_Click), Item("DefocusingTrack", DefocusingTrack_Click),
                Item("SpotJump", SpotJump_Click), Item("FillingShape", FillingShape_Click),
                Item("FillingShape2", FillingShape2_Click), Item("RemainingAndTailing", RemainingAndTailing_Click),
                Item("DJsCombineOneDJ", DJsCombineOneDJ_Click), Item("JumpCoordination", JumpCoordination_Click)
            });
            toolStrip5.Items.Add(process);
            //
            // toolStrip3: 3D 视图
            //
            toolStrip3.Dock = DockStyle.Fill;
            toolStrip3.Items.AddRange(new ToolStripItem[]
            {
                Button(ref ShowObjectButton, "Model", ShowObject_Click),
                Button(ref showRunCurveToolStripButton, "Needle", ShowRunCurve_Click),
                Button(ref parametersToolStripButton, "Parameters", ParameterForm_Click),
                toolStripSeparator10 = new ToolStripSeparator(),
                Button("Zoom in", ZoomIn_Click),
                Button("Zoom out", ZoomOut_Click),
                Button("Extents", ZoomExtents_Click),
                Button(ref marksToolStripButton, "Marks", RefreshMark),
                Button(ref refreshToolStripButton, "Refresh", (s, e) => RefreshEditor()),
            });
            //
            // contextMenuStrip1: 插入/追加、启用/禁用、剪切/复制/粘贴/替换/删除/清空、上移/下移、撤消/重做、点位、示教、移动
            //
            Item(ref insertToolStripMenuItem, "Insert", null);
            foreach (DJ_Type type in new DJ_Type[]
            {
                DJ_Type.Init, DJ_Type.SetMoveSelect, DJ_Type.Move, DJ_Type.Start, DJ_Type.End, DJ_Type.Line,
                DJ_Type.Lines, DJ_Type.GroupLine, DJ_Type.Dot, DJ_Type.Delay, DJ_Type.Actuate, DJ_Type.Out,
                DJ_Type.In, DJ_Type.AxisWait, DJ_Type.Arc_PassPoint, DJ_Type.Arc_CenterPoint, DJ_Type.Curve, DJ_Type.AxisRun,
                DJ_Type.Vision, DJ_Type.Calculate, DJ_Type.AOI, DJ_Type.Altimetry, DJ_Type.Action, DJ_Type.Array,
                DJ_Type.ArrayFollow, DJ_Type.ArrayEnd, DJ_Type.Goto, DJ_Type.Pause, DJ_Type.Sub, DJ_Type.SubEnd,
                DJ_Type.CallSub, DJ_Type.ProEnd, DJ_Type.Clear, DJ_Type.DotParameter, DJ_Type.BackParameter, DJ_Type.LineSpeed,
                DJ_Type.Label
            })
            {
                DJ_Type t = type;
                insertToolStripMenuItem.DropDownItems.Add(new ToolStripMenuItem(Dispensing.CmdMessages.String[(int)t], null, (s, e) => InsertCommand(t)));
            }
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG0ToolStripMenuItem, "G0", (s, e) => InsertCommand(DJ_Type.G0))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG1ToolStripMenuItem, "G1", (s, e) => InsertCommand(DJ_Type.G1))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG2ToolStripMenuItem, "G2", (s, e) => InsertCommand(DJ_Type.G2))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG4ToolStripMenuItem, "G4", (s, e) => InsertCommand(DJ_Type.G4))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG3ToolStripMenuItem, "G3", (s, e) => InsertCommand(DJ_Type.G3))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG5ToolStripMenuItem, "G5", (s, e) => InsertCommand(DJ_Type.G5))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG17ToolStripMenuItem, "G17", (s, e) => InsertCommand(DJ_Type.G17))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG18ToolStripMenuItem, "G18", (s, e) => InsertCommand(DJ_Type.G18))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG6ToolStripMenuItem, "G6", (s, e) => InsertCommand(DJ_Type.G6))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertG11ToolStripMenuItem, "G11", (s, e) => InsertCommand(DJ_Type.G11))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertAOIToolStripMenuItem, "AOI", (s, e) => InsertCommand(DJ_Type.AOI))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertOUTToolStripMenuItem, "OUT", (s, e) => InsertCommand(DJ_Type.OUT))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertINToolStripMenuItem, "IN", (s, e) => InsertCommand(DJ_Type.IN))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomATYToolStripMenuItem, "CustomATY", (s, e) => InsertCommand(DJ_Type.CustomATY))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomTbToolStripMenuItem, "CustomTb", (s, e) => InsertCommand(DJ_Type.CustomTb))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomDoToolStripMenuItem, "CustomDo", (s, e) => InsertCommand(DJ_Type.CustomDo))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomDelayToolStripMenuItem, "CustomDelay", (s, e) => InsertCommand(DJ_Type.CustomDelay))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomAxisPToolStripMenuItem, "CustomAxisP", (s, e) => InsertCommand(DJ_Type.CustomAxisP))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomCToolStripMenuItem, "CustomC", (s, e) => InsertCommand(DJ_Type.CustomC))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomRToolStripMenuItem, "CustomR", (s, e) => InsertCommand(DJ_Type.CustomR))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomGToolStripMenuItem, "CustomG", (s, e) => InsertCommand(DJ_Type.CustomG))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomIUToolStripMenuItem, "CustomIU", (s, e) => InsertCommand(DJ_Type.CustomIU))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomValueExToolStripMenuItem, "CustomValueEx", (s, e) => InsertCommand(DJ_Type.CustomValueEx))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomCmdExToolStripMenuItem, "CustomCmdEx", (s, e) => InsertCommand(DJ_Type.CustomCmdEx))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomWayMpToolStripMenuItem, "CustomWayMp", (s, e) => InsertCommand(DJ_Type.CustomWayMp))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomCsToolStripMenuItem, "CustomCs", (s, e) => InsertCommand(DJ_Type.CustomCs))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCustomObToolStripMenuItem, "CustomOb", (s, e) => InsertCommand(DJ_Type.CustomOb))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertTravelCompensationToolStripMenuItem, "TravelCompensation", (s, e) => InsertCommand(DJ_Type.TravelCompensation))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertGeometricCalibrationToolStripMenuItem, "GeometricCalibration", (s, e) => InsertCommand(DJ_Type.GeometricCalibration))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertDynamicZCompensationToolStripMenuItem, "DynamicZCompensation", (s, e) => InsertCommand(DJ_Type.DynamicZCompensation))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertCoolAcousticToolStripMenuItem, "CoolAcoustic", (s, e) => InsertCommand(DJ_Type.CoolAcoustic))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertStaticZCompensationToolStripMenuItem, "StaticZCompensation", (s, e) => InsertCommand(DJ_Type.StaticZCompensation))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertExternalTableToolStripMenuItem, "ExternalTable", (s, e) => InsertCommand(DJ_Type.ExternalTable))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertVisionCompensationToolStripMenuItem, "VisionCompensation", (s, e) => InsertCommand(DJ_Type.VisionCompensation))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertAbsoluteG5ToolStripMenuItem, "AbsoluteG5", (s, e) => InsertCommand(DJ_Type.AbsoluteG5))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertMultiDispensingTaskToolStripMenuItem, "MultiDispensingTask", (s, e) => InsertCommand(DJ_Type.MultiDispensingTask))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertStableToolStripMenuItem, "Stable", (s, e) => InsertCommand(DJ_Type.Stable))));
            insertToolStripMenuItem.DropDownItems.Add(Hidden(Item(ref insertShineToolStripMenuItem, "Shine", (s, e) => InsertCommand(DJ_Type.Shine))));
            Item(ref toolStripMenuItem58, "Add", null);
            foreach (DJ_Type type in new DJ_Type[]
            {
                DJ_Type.XYZ_INIT, DJ_Type.XYZ_SET_MOVESELECT, DJ_Type.XYZ_MOVE, DJ_Type.XYZ_START, DJ_Type.XYZ_END,
                DJ_Type.XYZ_LINE, DJ_Type.XYZ_LINES, DJ_Type.XYZ_GROUPLINE, DJ_Type.XYZ_DOT, DJ_Type.XYZ_DELAY,
                DJ_Type.XYZ_ACTUATE, DJ_Type.XYZ_OUT, DJ_Type.XYZ_IN, DJ_Type.XYZ_AXISWAIT, DJ_Type.XYZ_ARC_PASS,
                DJ_Type.XYZ_ARC_CEN, DJ_Type.XYZ_CURVE, DJ_Type.XYZ_AXISRUN, DJ_Type.XYZ_VISION, DJ_Type.XYZ_CALCULATE,
                DJ_Type.XYZ_AOI, DJ_Type.XYZ_ALTIMETRY, DJ_Type.XYZ_ACTION, DJ_Type.XYZ_ARRAY, DJ_Type.XYZ_ARRAYFOLLOW,
                DJ_Type.XYZ_ARRAYEND, DJ_Type.XYZ_GOTO, DJ_Type.XYZ_PAUSE, DJ_Type.XYZ_SUB, DJ_Type.XYZ_SUBEND,
                DJ_Type.XYZ_CALL, DJ_Type.XYZ_PROGRAMEND, DJ_Type.XYZ_CLEAR, DJ_Type.XYZ_DOTPARAMETER, DJ_Type.XYZ_BACK,
                DJ_Type.XYZ_LINESPEED, DJ_Type.XYZ_LABEL
            })
            {
                DJ_Type t = type;
                toolStripMenuItem58.DropDownItems.Add(new ToolStripMenuItem(Dispensing.CmdMessages.String[(int)t], null, (s, e) => AddCommand(t)));
            }
            contextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                insertToolStripMenuItem,
                toolStripMenuItem58,
                toolStripSeparator11 = new ToolStripSeparator(),
                Item(ref enableToolStripMenuItem, "Enable", EnableItem_Click),
                Item(ref disableToolStripMenuItem, "Disable", DisableItem_Click),
                toolStripSeparator12 = new ToolStripSeparator(),
                Item(ref cutToolStripMenuItem, "Cut", (s, e) => CutNodes()),
                Item(ref copyToolStripMenuItem, "Copy", (s, e) => CopyNodes()),
                Item(ref pasteToolStripMenuItem, "Paste", (s, e) => PasteNodes()),
                Item(ref replaceToolStripMenuItem, "Replace", (s, e) => ReplaceNodes()),
                Item(ref deleteToolStripMenuItem, "Delete", (s, e) => DeleteNodes()),
                Item(ref clearToolStripMenuItem, "Clear", (s, e) => ClearNodes()),
                toolStripSeparator13 = new ToolStripSeparator(),
                Item(ref moveUpToolStripMenuItem, "Move up", (s, e) => MoveNodeUp()),
                Item(ref moveDownToolStripMenuItem, "Move down", (s, e) => MoveNodeDown()),
                toolStripSeparator14 = new ToolStripSeparator(),
                Item(ref undoToolStripMenuItem, "Undo", (s, e) => undo(treeView1)),
                Item(ref redoToolStripMenuItem, "Redo", (s, e) => redo(treeView1)),
                pointToolStripSeparator = new ToolStripSeparator(),
                Item(ref addPointToolStripMenuItem, "Add point", AddPositionDot_Click),
                Item(ref deletePointToolStripMenuItem, "Delete point", Button4_Click),
                teachToolStripSeparator = new ToolStripSeparator(),
                Item(ref teachPositionToolStripMenuItem, "Teach position", UpdateNodePosition_Click),
                toolStripSeparator15 = new ToolStripSeparator(),
                Hold(Item(ref goToolStripMenuItem, "Go", null), button_Manual_MouseDown, button_Manual_MouseUp, button_Manual_Leave),
                Item(ref runGlueToolStripMenuItem, "Run glue", ProgramAction1_Click),
                toolStripSeparator16 = new ToolStripSeparator(),
                Item(ref showTextToolStripMenuItem, "Show text", ToolStripText_Click),
            });
            //
            // treeView1
            //
            treeView1.Dock = DockStyle.Fill;
            treeView1.ContextMenuStrip = contextMenuStrip1;
            treeView1.LogName = "treeView1";
            treeView1.KeyDown += TreeView_KeyDown;
            treeView1.NodeValueChanged += treeView1_Changed;
            treeView1.NodeSelectionChanged += DataContainer_ImportListEvent;
            treeView1.NodeSelectionChanged += (s, nodes) => treeView1_SelectionChanged(s, nodes.Count > 0 ? nodes[0] : null);
            //
            // 布局：tableLayoutPanel2 = 编辑工具栏 + 指令工具栏 + 树，tableLayoutPanel3 = 3D工具栏 + 3D视图
            //
            Rows(tableLayoutPanel2, toolStrip2, toolStrip5, treeView1);
            elementHost1.Dock = DockStyle.Fill;
            Rows(tableLayoutPanel3, toolStrip3, elementHost1);
            splitContainerEx1.Dock = DockStyle.Fill;
            splitContainerEx1.Size = new Size(1184, 640);
            splitContainerEx1.SplitterDistance = 560;
            splitContainerEx1.Panel1.Controls.Add(tableLayoutPanel2);
            splitContainerEx1.Panel2.Controls.Add(tableLayoutPanel3);
            //
            // statusStrip1
            //
            statusStrip1.Dock = DockStyle.Fill;
            statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                curMarkToolStripStatusLabel = new ToolStripStatusLabel(),
                alarmToolStripStatusLabel = new ToolStripStatusLabel(),
                toolStripStatusLabel3 = new ToolStripStatusLabel(),
            });
            Rows(tableLayoutPanel1, toolStrip1, splitContainerEx1, statusStrip1);
            //
            // 定时器：状态刷新、自动保存、针头位置采样
            //
            refreshTimer.Interval = 500;
            refreshTimer.Tick += RefreshEnabled_Tick;
            autoSaveTimer.Interval = 3000;
            autoSaveTimer.Tick += autoSaveTimer_Tick;
            timer3.Interval = 100;
            timer3.Tick += timer3_Tick;
            //
            // DisEdit
            //
            Controls.Add(tableLayoutPanel1);
            Name = "DisEdit";
            Size = new Size(1184, 711);
            Load += DisEdit_Load;
            Load += DisForm_Load;
            HandleDestroyed += ClearLoadedState;
            ResumeLayout(false);
        }

        /// <summary>文字在设计器资源中（未随代码提供，由隐藏资源的替身按名称给出）。</summary>
        private static readonly System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisEdit));

        /// <summary>工具栏按钮：创建、按名称取文字并接上单击处理。</summary>
        private static ToolStripButton Button(string name, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(null, null, click) { Name = name, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            resources.ApplyResources(button, name);
            return button;
        }

        private static ToolStripButton Button(ref ToolStripButton button, string name, EventHandler click) => button = Button(name, click);

        /// <summary>菜单项：创建、按名称取文字并接上单击处理。</summary>
        private static ToolStripMenuItem Item(string name, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(null, null, click) { Name = name };
            resources.ApplyResources(item, name);
            return item;
        }

        private static ToolStripMenuItem Item(ref ToolStripMenuItem item, string name, EventHandler click) => item = Item(name, click);

        private static ToolStripComboBox Combo(ref ToolStripComboBox combo, EventHandler changed)
        {
            combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 110 };
            if (changed != null) combo.SelectedIndexChanged += changed;
            return combo;
        }

        /// <summary>按住运行的项：按下开始，松开或移开停止。</summary>
        private static ToolStripItem Hold(ToolStripItem item, MouseEventHandler down, MouseEventHandler up, EventHandler leave)
        {
            item.MouseDown += down;
            item.MouseUp += up;
            item.MouseLeave += leave;
            return item;
        }

        /// <summary>按 EditStr 才显示的指令项（ShowEditTypes 打开）。</summary>
        private static ToolStripItem Hidden(ToolStripItem item)
        {
            item.Visible = false;
            return item;
        }

        /// <summary>单列表格：各行依次放入，最后一行以外按内容高度，最后（或 Fill 的）一行占满。</summary>
        private static void Rows(TableLayoutPanel panel, params System.Windows.Forms.Control[] rows)
        {
            panel.Dock = DockStyle.Fill;
            panel.ColumnCount = 1;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.RowCount = rows.Length;
            for (int i = 0; i < rows.Length; i++)
            {
                bool fill = rows[i] is SplitContainerEx || rows[i] is DisTreeListView || rows[i] is ElementHost;
                panel.RowStyles.Add(fill ? new RowStyle(SizeType.Percent, 100F) : new RowStyle(SizeType.AutoSize));
                rows[i].Dock = DockStyle.Fill;
                rows[i].Margin = Padding.Empty;
                panel.Controls.Add(rows[i], 0, i);
            }
        }
    }
}
