using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Control;
using BrightIdeasSoftware;
using System;
namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka: UserControl
    {
        /// <summary>
        /// Builds the editor layout; several toolbar buttons and menu items share one click
        /// handler, so edit handlers with both in mind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisEditKuka));
            this.splitContainerEx1 = new IxroNix.Control.Control.SplitContainerEx();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.myToolStrip2 = new IxroNix.Control.Control.MyToolStrip();
            this.toolStripDynamicAdjust = new System.Windows.Forms.ToolStripButton();
            this.toolStripVolumeCompensation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripStripBackCalibration = new System.Windows.Forms.ToolStripButton();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripStick = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorScripts = new System.Windows.Forms.ToolStripSeparator();
            this.scriptsComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripScriptListImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripScriptListDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripScriptListSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripScriptListClear = new System.Windows.Forms.ToolStripButton();
            this.myToolStrip3 = new IxroNix.Control.Control.MyToolStrip();
            this.toolStripAddLayer = new System.Windows.Forms.ToolStripButton();
            this.toolStripToOutputFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSwitchGroupNo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.SubNoComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.treeView1 = new DisTreeListViewKuka();
            this.iconContentContextMenu = new IxroNix.Control.Control.MyContextMenuStrip(this.components);
            this.toolStripAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripInit = new System.Windows.Forms.ToolStripMenuItem();
            this.移动选择ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDelay = new System.Windows.Forms.ToolStripMenuItem();
            this.点涂参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPointParamItem = new System.Windows.Forms.ToolStripMenuItem();
            this.线段速度ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.标志ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRegion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMoveItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRegionStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRegionEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLine = new System.Windows.Forms.ToolStripMenuItem();
            this.arc = new System.Windows.Forms.ToolStripMenuItem();
            this.ArcPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDotGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDotItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOrbitTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOrbitTrackStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOrbitTrackFollow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOrbitTrackEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.工艺包ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDynamicAdjustItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripVolumeCompensationItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripUpItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDownItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStickItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SetSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddGroupItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDel = new System.Windows.Forms.ToolStripMenuItem();
            this.剪制方案ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitGroupItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripInsertLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripClearIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip5 = new IxroNix.Control.Control.MyToolStrip();
            this.toolStripMouse = new System.Windows.Forms.ToolStripButton();
            this.toolStripMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripDotParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripPointParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripLineSpeed = new System.Windows.Forms.ToolStripButton();
            this.toolStripDelayButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripMark = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripAction = new System.Windows.Forms.ToolStripButton();
            this.toolStripDot = new System.Windows.Forms.ToolStripButton();
            this.toolStripStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripLineButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripArcPathButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripArcButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripCurveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTrackStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripTrackFollow = new System.Windows.Forms.ToolStripButton();
            this.toolStripTrackEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripIdle = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.myToolStrip4 = new IxroNix.Control.Control.MyToolStrip();
            this.toolStripFilter = new System.Windows.Forms.ToolStripButton();
            this.toolStripZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorView1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripAutoRange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorView2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripViewMode = new System.Windows.Forms.ToolStripButton();
            this.panelViewport = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.toolStripSeparatorStatus = new System.Windows.Forms.ToolStripSeparator();
            this.myStatusStrip1 = new IxroNix.Control.Control.MyStatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerUpdateUI = new System.Windows.Forms.Timer(this.components);
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).BeginInit();
            this.splitContainerEx1.Panel1.SuspendLayout();
            this.splitContainerEx1.Panel2.SuspendLayout();
            this.splitContainerEx1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.myToolStrip2.SuspendLayout();
            this.myToolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.iconContentContextMenu.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.myToolStrip4.SuspendLayout();
            this.panelViewport.SuspendLayout();
            this.myStatusStrip1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerEx1
            // 
            this.splitContainerEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.splitContainerEx1.CollpasePanel = IxroNix.Control.Control.SplitContainerEx.SplitterPanelEnum.Panel1;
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
            this.splitContainerEx1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.splitContainerEx1.Panel1.Controls.Add(this.tableLayoutPanel6);
            // 
            // splitContainerEx1.Panel2
            // 
            this.splitContainerEx1.Panel2.Controls.Add(this.tableLayoutPanel7);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.myToolStrip2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.myToolStrip3, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.treeView1, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.toolStrip5, 0, 3);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // myToolStrip2
            // 
            this.myToolStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tableLayoutPanel6.SetColumnSpan(this.myToolStrip2, 2);
            this.myToolStrip2.ForeColor = System.Drawing.Color.White;
            this.myToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDynamicAdjust,
            this.toolStripVolumeCompensation,
            this.toolStripSeparator1,
            this.toolStripStripBackCalibration,
            this.toolStripSave,
            this.toolStripLoad,
            this.toolStripUp,
            this.toolStripDown,
            this.toolStripCopy,
            this.toolStripStick,
            this.toolStripSeparatorScripts,
            this.scriptsComboBox1,
            this.toolStripScriptListImport,
            this.toolStripScriptListDelete,
            this.toolStripSeparator4,
            this.toolStripScriptListSave,
            this.toolStripScriptListClear});
            resources.ApplyResources(this.myToolStrip2, "myToolStrip2");
            this.myToolStrip2.Name = "myToolStrip2";
            // 
            // toolStripDynamicAdjust
            // 
            this.toolStripDynamicAdjust.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDynamicAdjust.Image = global::IxroNix.Dispensing.Properties.Resources.DynamicAdjust;
            resources.ApplyResources(this.toolStripDynamicAdjust, "toolStripDynamicAdjust");
            this.toolStripDynamicAdjust.Name = "toolStripDynamicAdjust";
            this.toolStripDynamicAdjust.Click += new System.EventHandler(this.toolStripDynamicAdjust_Click);
            // 
            // toolStripVolumeCompensation
            // 
            this.toolStripVolumeCompensation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripVolumeCompensation.Image = global::IxroNix.Dispensing.Properties.Resources.VolumeCompensation;
            resources.ApplyResources(this.toolStripVolumeCompensation, "toolStripVolumeCompensation");
            this.toolStripVolumeCompensation.Name = "toolStripVolumeCompensation";
            this.toolStripVolumeCompensation.Click += new System.EventHandler(this.toolStripVolumeCompensation_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripStripBackCalibration
            // 
            this.toolStripStripBackCalibration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStripBackCalibration.Image = global::IxroNix.Dispensing.Properties.Resources.BackCalibration;
            resources.ApplyResources(this.toolStripStripBackCalibration, "toolStripStripBackCalibration");
            this.toolStripStripBackCalibration.Name = "toolStripStripBackCalibration";
            this.toolStripStripBackCalibration.Click += new System.EventHandler(this.toolStripStripBackCalibration_Click);
            // 
            // toolStripSave
            // 
            this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Image = global::IxroNix.Dispensing.Properties.Resources.Save;
            resources.ApplyResources(this.toolStripSave, "toolStripSave");
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripLoad
            // 
            this.toolStripLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLoad.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            resources.ApplyResources(this.toolStripLoad, "toolStripLoad");
            this.toolStripLoad.Name = "toolStripLoad";
            this.toolStripLoad.Click += new System.EventHandler(this.toolStripLoadTool_Click);
            // 
            // toolStripUp
            // 
            this.toolStripUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripUp.Image = global::IxroNix.Dispensing.Properties.Resources.Up;
            resources.ApplyResources(this.toolStripUp, "toolStripUp");
            this.toolStripUp.Name = "toolStripUp";
            this.toolStripUp.Click += new System.EventHandler(this.toolStripUp_Click);
            // 
            // toolStripDown
            // 
            this.toolStripDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDown.Image = global::IxroNix.Dispensing.Properties.Resources.Down;
            resources.ApplyResources(this.toolStripDown, "toolStripDown");
            this.toolStripDown.Name = "toolStripDown";
            this.toolStripDown.Click += new System.EventHandler(this.toolStripDown_Click);
            // 
            // toolStripCopy
            // 
            this.toolStripCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCopy.Image = global::IxroNix.Dispensing.Properties.Resources.粘贴;
            resources.ApplyResources(this.toolStripCopy, "toolStripCopy");
            this.toolStripCopy.Name = "toolStripCopy";
            this.toolStripCopy.Click += new System.EventHandler(this.toolStripCopy_Click);
            // 
            // toolStripStick
            // 
            this.toolStripStick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStick.Image = global::IxroNix.Dispensing.Properties.Resources.Stick;
            resources.ApplyResources(this.toolStripStick, "toolStripStick");
            this.toolStripStick.Name = "toolStripStick";
            this.toolStripStick.Click += new System.EventHandler(this.toolStripStick_Click);
            // 
            // toolStripSeparatorScripts
            // 
            this.toolStripSeparatorScripts.Name = "ovp1rSIFHj";
            resources.ApplyResources(this.toolStripSeparatorScripts, "ovp1rSIFHj");
            // 
            // scriptsComboBox1
            // 
            this.scriptsComboBox1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.scriptsComboBox1.BackColor = System.Drawing.Color.DimGray;
            this.scriptsComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.scriptsComboBox1, "scriptsComboBox1");
            this.scriptsComboBox1.ForeColor = System.Drawing.Color.White;
            this.scriptsComboBox1.Name = "scriptsComboBox1";
            // 
            // toolStripScriptListImport
            // 
            this.toolStripScriptListImport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripScriptListImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripScriptListImport.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolStripScriptListImport, "toolStripScriptListImport");
            this.toolStripScriptListImport.Name = "toolStripScriptListImport";
            this.toolStripScriptListImport.Click += new System.EventHandler(this.toolStripScriptListImport_Click);
            // 
            // toolStripScriptListDelete
            // 
            this.toolStripScriptListDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripScriptListDelete.Image = global::IxroNix.Dispensing.Properties.Resources.Delete;
            resources.ApplyResources(this.toolStripScriptListDelete, "toolStripScriptListDelete");
            this.toolStripScriptListDelete.Name = "toolStripScriptListDelete";
            this.toolStripScriptListDelete.Click += new System.EventHandler(this.toolStripScriptCollectionDelete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripScriptListSave
            // 
            this.toolStripScriptListSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStripScriptListSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripScriptListSave.Image = global::IxroNix.Dispensing.Properties.Resources.SwitchGroup;
            resources.ApplyResources(this.toolStripScriptListSave, "toolStripScriptListSave");
            this.toolStripScriptListSave.Name = "toolStripScriptListSave";
            this.toolStripScriptListSave.Click += new System.EventHandler(this.toolStripScriptCollectionSave_Click);
            // 
            // toolStripScriptListClear
            // 
            this.toolStripScriptListClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStripScriptListClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripScriptListClear.Image = global::IxroNix.Dispensing.Properties.Resources.Clear;
            resources.ApplyResources(this.toolStripScriptListClear, "toolStripScriptListClear");
            this.toolStripScriptListClear.Name = "toolStripScriptListClear";
            this.toolStripScriptListClear.Click += new System.EventHandler(this.toolStripScriptListClear_Click);
            // 
            // myToolStrip3
            // 
            this.myToolStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tableLayoutPanel6.SetColumnSpan(this.myToolStrip3, 2);
            this.myToolStrip3.ForeColor = System.Drawing.Color.White;
            this.myToolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAddLayer,
            this.toolStripToOutputFile,
            this.toolStripSeparator14,
            this.toolStripSwitchGroupNo,
            this.toolStripSeparator29,
            this.SubNoComboBox});
            resources.ApplyResources(this.myToolStrip3, "myToolStrip3");
            this.myToolStrip3.Name = "myToolStrip3";
            // 
            // toolStripAddLayer
            // 
            this.toolStripAddLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAddLayer.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            resources.ApplyResources(this.toolStripAddLayer, "toolStripAddLayer");
            this.toolStripAddLayer.Name = "toolStripAddLayer";
            this.toolStripAddLayer.Click += new System.EventHandler(this.btnAddLayerStart_Click);
            // 
            // toolStripToOutputFile
            // 
            this.toolStripToOutputFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripToOutputFile.Image = global::IxroNix.Dispensing.Properties.Resources.OutputFile;
            resources.ApplyResources(this.toolStripToOutputFile, "toolStripToOutputFile");
            this.toolStripToOutputFile.Name = "toolStripToOutputFile";
            this.toolStripToOutputFile.Click += new System.EventHandler(this.toolStripToOutputFile_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // toolStripSwitchGroupNo
            // 
            this.toolStripSwitchGroupNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStripSwitchGroupNo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSwitchGroupNo.Image = global::IxroNix.Dispensing.Properties.Resources.SwitchGroup;
            resources.ApplyResources(this.toolStripSwitchGroupNo, "toolStripSwitchGroupNo");
            this.toolStripSwitchGroupNo.Name = "toolStripSwitchGroupNo";
            this.toolStripSwitchGroupNo.Click += new System.EventHandler(this.toolStripSplitGroup_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // SubNoComboBox
            // 
            this.SubNoComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.SubNoComboBox, "SubNoComboBox");
            this.SubNoComboBox.BackColor = System.Drawing.Color.DimGray;
            this.SubNoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SubNoComboBox.DropDownWidth = 65;
            this.SubNoComboBox.ForeColor = System.Drawing.Color.White;
            this.SubNoComboBox.Name = "SubNoComboBox";
            this.SubNoComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.CellEditUseWholeCell = false;
            this.treeView1.ContextMenuStrip = this.iconContentContextMenu;
            this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ForeColor = System.Drawing.Color.White;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HeaderMaximumHeight = 20;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageListIcon;
            this.treeView1.LogName = "treeView1";
            this.treeView1.Name = "treeView1";
            this.treeView1.OwnerDrawnHeader = true;
            this.treeView1.ShowGroups = false;
            this.treeView1.ShowImagesOnSubItems = true;
            this.treeView1.SmallImageList = this.imageListIcon;
            this.treeView1.UseCompatibleStateImageBehavior = false;
            this.treeView1.View = System.Windows.Forms.View.Details;
            this.treeView1.VirtualMode = true;
            this.treeView1.NodeValueChanged += new MyTreeListView.NodeValueChangedEventHandler(this.treeView1_NodeValueChanged);
            this.treeView1.NodeSelectionChanged += new MyTreeListView.NodeSelectionChangedEventHandler(this.treeView1_NodeSelectionChanged);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewEx1_KeyDown);
            // 
            // iconContentContextMenu
            // 
            this.iconContentContextMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.iconContentContextMenu.ForeColor = System.Drawing.Color.White;
            this.iconContentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAdd,
            this.toolStripDynamicAdjustItem,
            this.toolStripVolumeCompensationItem,
            this.toolStripSeparator12,
            this.toolStripRefresh,
            this.toolStripReset,
            this.toolStripDelete,
            this.toolStripUpItem,
            this.toolStripDownItem,
            this.toolStripCopyItem,
            this.toolStripStickItem,
            this.toolStripSeparator5,
            this.SetSpeedToolStripMenuItem,
            this.toolStripAddGroupItem,
            this.toolStripSeparator13,
            this.toolStripDel,
            this.剪制方案ToolStripSeparator,
            this.toolStripSplitGroupItem,
            this.toolStripSeparator3,
            this.toolStripInsertLabel,
            this.toolStripSeparator6,
            this.toolStripMerge,
            this.toolStripClearIcon,
            this.toolStripSeparator2});
            this.iconContentContextMenu.Name = "iconContentContextMenu";
            resources.ApplyResources(this.iconContentContextMenu, "iconContentContextMenu");
            this.iconContentContextMenu.Opened += new System.EventHandler(this._iconContentContextMenu_Opened);
            // 
            // toolStripAdd
            // 
            this.toolStripAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBase,
            this.toolStripRegion,
            this.toolStripDotGroup,
            this.toolStripOrbitTrack,
            this.toolStripProcess});
            this.toolStripAdd.ForeColor = System.Drawing.Color.White;
            this.toolStripAdd.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripAdd.Name = "toolStripAdd";
            resources.ApplyResources(this.toolStripAdd, "toolStripAdd");
            // 
            // toolStripBase
            // 
            this.toolStripBase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripBase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripInit,
            this.移动选择ToolStripMenuItem,
            this.toolStripDelay,
            this.点涂参数ToolStripMenuItem,
            this.toolStripPointParamItem,
            this.线段速度ToolStripMenuItem,
            this.标志ToolStripMenuItem});
            this.toolStripBase.ForeColor = System.Drawing.Color.White;
            this.toolStripBase.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripBase.Name = "toolStripBase";
            resources.ApplyResources(this.toolStripBase, "toolStripBase");
            // 
            // toolStripInit
            // 
            this.toolStripInit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripInit.ForeColor = System.Drawing.Color.White;
            this.toolStripInit.Image = global::IxroNix.Dispensing.Properties.Resources.初始化;
            this.toolStripInit.Name = "toolStripInit";
            resources.ApplyResources(this.toolStripInit, "toolStripInit");
            this.toolStripInit.Click += new System.EventHandler(this.toolStripInit_Click);
            // 
            // 移动选择ToolStripMenuItem
            // 
            this.移动选择ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.移动选择ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.移动选择ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.移动选择;
            this.移动选择ToolStripMenuItem.Name = "移动选择ToolStripMenuItem";
            resources.ApplyResources(this.移动选择ToolStripMenuItem, "移动选择ToolStripMenuItem");
            this.移动选择ToolStripMenuItem.Click += new System.EventHandler(this.toolStripMoveSelect_Click);
            // 
            // toolStripDelay
            // 
            this.toolStripDelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDelay.ForeColor = System.Drawing.Color.White;
            this.toolStripDelay.Image = global::IxroNix.Dispensing.Properties.Resources.延时;
            this.toolStripDelay.Name = "toolStripDelay";
            resources.ApplyResources(this.toolStripDelay, "toolStripDelay");
            this.toolStripDelay.Click += new System.EventHandler(this.toolStripDelay_Click);
            // 
            // 点涂参数ToolStripMenuItem
            // 
            this.点涂参数ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.点涂参数ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.点涂参数ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.点涂参数;
            this.点涂参数ToolStripMenuItem.Name = "点涂参数ToolStripMenuItem";
            resources.ApplyResources(this.点涂参数ToolStripMenuItem, "点涂参数ToolStripMenuItem");
            this.点涂参数ToolStripMenuItem.Click += new System.EventHandler(this.点涂参数ToolStripMenuItem_Click);
            // 
            // toolStripPointParamItem
            // 
            this.toolStripPointParamItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripPointParamItem.ForeColor = System.Drawing.Color.White;
            this.toolStripPointParamItem.Image = global::IxroNix.Dispensing.Properties.Resources.PointParam;
            this.toolStripPointParamItem.Name = "toolStripPointParamItem";
            resources.ApplyResources(this.toolStripPointParamItem, "toolStripPointParamItem");
            this.toolStripPointParamItem.Click += new System.EventHandler(this.toolStripPointParam_Click);
            // 
            // 线段速度ToolStripMenuItem
            // 
            this.线段速度ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.线段速度ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.线段速度ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.线段速度;
            this.线段速度ToolStripMenuItem.Name = "线段速度ToolStripMenuItem";
            resources.ApplyResources(this.线段速度ToolStripMenuItem, "线段速度ToolStripMenuItem");
            this.线段速度ToolStripMenuItem.Click += new System.EventHandler(this.线段速度ToolStripMenuItem_Click);
            // 
            // 标志ToolStripMenuItem
            // 
            this.标志ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.标志ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.标志ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.标签;
            this.标志ToolStripMenuItem.Name = "标志ToolStripMenuItem";
            resources.ApplyResources(this.标志ToolStripMenuItem, "标志ToolStripMenuItem");
            this.标志ToolStripMenuItem.Click += new System.EventHandler(this.标志ToolStripMenuItem_Click);
            // 
            // toolStripRegion
            // 
            this.toolStripRegion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRegion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMoveItem,
            this.toolStripRegionStart,
            this.toolStripRegionEnd,
            this.toolStripLine,
            this.arc,
            this.ArcPathToolStripMenuItem,
            this.toolStripCurve});
            this.toolStripRegion.ForeColor = System.Drawing.Color.White;
            this.toolStripRegion.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripRegion.Name = "toolStripRegion";
            resources.ApplyResources(this.toolStripRegion, "toolStripRegion");
            // 
            // toolStripMoveItem
            // 
            this.toolStripMoveItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripMoveItem.ForeColor = System.Drawing.Color.White;
            this.toolStripMoveItem.Image = global::IxroNix.Dispensing.Properties.Resources.移动;
            this.toolStripMoveItem.Name = "toolStripMoveItem";
            resources.ApplyResources(this.toolStripMoveItem, "toolStripMoveItem");
            this.toolStripMoveItem.Click += new System.EventHandler(this.toolStripMove_Click);
            // 
            // toolStripRegionStart
            // 
            this.toolStripRegionStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRegionStart.ForeColor = System.Drawing.Color.White;
            this.toolStripRegionStart.Image = global::IxroNix.Dispensing.Properties.Resources.起始点;
            this.toolStripRegionStart.Name = "toolStripRegionStart";
            resources.ApplyResources(this.toolStripRegionStart, "toolStripRegionStart");
            this.toolStripRegionStart.Click += new System.EventHandler(this.toolStripRegionStart_Click);
            // 
            // toolStripRegionEnd
            // 
            this.toolStripRegionEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRegionEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripRegionEnd.Image = global::IxroNix.Dispensing.Properties.Resources.结束点;
            this.toolStripRegionEnd.Name = "toolStripRegionEnd";
            resources.ApplyResources(this.toolStripRegionEnd, "toolStripRegionEnd");
            this.toolStripRegionEnd.Click += new System.EventHandler(this.toolStripRegionEnd_Click);
            // 
            // toolStripLine
            // 
            this.toolStripLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripLine.ForeColor = System.Drawing.Color.White;
            this.toolStripLine.Image = global::IxroNix.Dispensing.Properties.Resources.直线;
            this.toolStripLine.Name = "toolStripLine";
            resources.ApplyResources(this.toolStripLine, "toolStripLine");
            this.toolStripLine.Click += new System.EventHandler(this.toolStripLine_Click);
            // 
            // arc
            // 
            this.arc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.arc.ForeColor = System.Drawing.Color.White;
            this.arc.Image = global::IxroNix.Dispensing.Properties.Resources.Arc;
            this.arc.Name = "arc";
            resources.ApplyResources(this.arc, "arc");
            this.arc.Click += new System.EventHandler(this.arc_Click);
            // 
            // ArcPathToolStripMenuItem
            // 
            this.ArcPathToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ArcPathToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.ArcPathToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.ArcPath;
            this.ArcPathToolStripMenuItem.Name = "ArcPathToolStripMenuItem";
            resources.ApplyResources(this.ArcPathToolStripMenuItem, "ArcPathToolStripMenuItem");
            this.ArcPathToolStripMenuItem.Click += new System.EventHandler(this.ArcPathToolStripMenuItem_Click);
            // 
            // toolStripCurve
            // 
            this.toolStripCurve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripCurve.ForeColor = System.Drawing.Color.White;
            this.toolStripCurve.Image = global::IxroNix.Dispensing.Properties.Resources.曲线;
            this.toolStripCurve.Name = "toolStripCurve";
            resources.ApplyResources(this.toolStripCurve, "toolStripCurve");
            this.toolStripCurve.Click += new System.EventHandler(this.toolStripCurve_Click);
            // 
            // toolStripDotGroup
            // 
            this.toolStripDotGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDotGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDotItem});
            this.toolStripDotGroup.ForeColor = System.Drawing.Color.White;
            this.toolStripDotGroup.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripDotGroup.Name = "toolStripDotGroup";
            resources.ApplyResources(this.toolStripDotGroup, "toolStripDotGroup");
            // 
            // toolStripDotItem
            // 
            this.toolStripDotItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDotItem.ForeColor = System.Drawing.Color.White;
            this.toolStripDotItem.Image = global::IxroNix.Dispensing.Properties.Resources.点涂;
            this.toolStripDotItem.Name = "toolStripDotItem";
            resources.ApplyResources(this.toolStripDotItem, "toolStripDotItem");
            this.toolStripDotItem.Click += new System.EventHandler(this.toolStripDot_Click);
            // 
            // toolStripOrbitTrack
            // 
            this.toolStripOrbitTrack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrack.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOrbitTrackStart,
            this.toolStripOrbitTrackFollow,
            this.toolStripOrbitTrackEnd});
            this.toolStripOrbitTrack.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrack.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripOrbitTrack.Name = "toolStripOrbitTrack";
            resources.ApplyResources(this.toolStripOrbitTrack, "toolStripOrbitTrack");
            // 
            // toolStripOrbitTrackStart
            // 
            this.toolStripOrbitTrackStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrackStart.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrackStart.Image = global::IxroNix.Dispensing.Properties.Resources.阵列;
            this.toolStripOrbitTrackStart.Name = "toolStripOrbitTrackStart";
            resources.ApplyResources(this.toolStripOrbitTrackStart, "toolStripOrbitTrackStart");
            this.toolStripOrbitTrackStart.Click += new System.EventHandler(this.toolStripOrbitTrackStart_Click);
            // 
            // toolStripOrbitTrackFollow
            // 
            this.toolStripOrbitTrackFollow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrackFollow.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrackFollow.Image = global::IxroNix.Dispensing.Properties.Resources.阵列跟随;
            this.toolStripOrbitTrackFollow.Name = "toolStripOrbitTrackFollow";
            resources.ApplyResources(this.toolStripOrbitTrackFollow, "toolStripOrbitTrackFollow");
            this.toolStripOrbitTrackFollow.Click += new System.EventHandler(this.toolStripOrbitTrackFollow_Click);
            // 
            // toolStripOrbitTrackEnd
            // 
            this.toolStripOrbitTrackEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrackEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrackEnd.Image = global::IxroNix.Dispensing.Properties.Resources.阵列结束;
            this.toolStripOrbitTrackEnd.Name = "toolStripOrbitTrackEnd";
            resources.ApplyResources(this.toolStripOrbitTrackEnd, "toolStripOrbitTrackEnd");
            this.toolStripOrbitTrackEnd.Click += new System.EventHandler(this.toolStripOrbitTrackEnd_Click);
            // 
            // toolStripProcess
            // 
            this.toolStripProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripProcess.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.工艺包ToolStripMenuItem});
            this.toolStripProcess.ForeColor = System.Drawing.Color.White;
            this.toolStripProcess.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripProcess.Name = "toolStripProcess";
            resources.ApplyResources(this.toolStripProcess, "toolStripProcess");
            // 
            // 工艺包ToolStripMenuItem
            // 
            this.工艺包ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.工艺包ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.工艺包ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.驱动;
            this.工艺包ToolStripMenuItem.Name = "工艺包ToolStripMenuItem";
            resources.ApplyResources(this.工艺包ToolStripMenuItem, "工艺包ToolStripMenuItem");
            this.工艺包ToolStripMenuItem.Click += new System.EventHandler(this.工艺包ToolStripMenuItem_Click);
            // 
            // toolStripDynamicAdjustItem
            // 
            this.toolStripDynamicAdjustItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDynamicAdjustItem.ForeColor = System.Drawing.Color.White;
            this.toolStripDynamicAdjustItem.Image = global::IxroNix.Dispensing.Properties.Resources.DynamicAdjust;
            resources.ApplyResources(this.toolStripDynamicAdjustItem, "toolStripAction");
            this.toolStripDynamicAdjustItem.Name = "toolStripAction";
            this.toolStripDynamicAdjustItem.Click += new System.EventHandler(this.toolStripDynamicAdjust_Click);
            // 
            // toolStripVolumeCompensationItem
            // 
            this.toolStripVolumeCompensationItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripVolumeCompensationItem.ForeColor = System.Drawing.Color.White;
            this.toolStripVolumeCompensationItem.Image = global::IxroNix.Dispensing.Properties.Resources.VolumeCompensation;
            resources.ApplyResources(this.toolStripVolumeCompensationItem, "toolStripVolumeCompensationItem");
            this.toolStripVolumeCompensationItem.Name = "toolStripVolumeCompensationItem";
            this.toolStripVolumeCompensationItem.Click += new System.EventHandler(this.toolStripVolumeCompensation_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // toolStripRefresh
            // 
            this.toolStripRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRefresh.ForeColor = System.Drawing.Color.White;
            this.toolStripRefresh.Image = global::IxroNix.Dispensing.Properties.Resources.BackCalibration;
            this.toolStripRefresh.Name = "toolStripRefresh";
            resources.ApplyResources(this.toolStripRefresh, "toolStripRefresh");
            this.toolStripRefresh.Click += new System.EventHandler(this.toolStripStripBackCalibration_Click);
            // 
            // toolStripReset
            // 
            this.toolStripReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripReset.ForeColor = System.Drawing.Color.White;
            this.toolStripReset.Image = global::IxroNix.Dispensing.Properties.Resources.Save;
            this.toolStripReset.Name = "toolStripReset";
            resources.ApplyResources(this.toolStripReset, "toolStripReset");
            this.toolStripReset.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDelete.ForeColor = System.Drawing.Color.White;
            this.toolStripDelete.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            this.toolStripDelete.Name = "toolStripDelete";
            resources.ApplyResources(this.toolStripDelete, "toolStripDelete");
            this.toolStripDelete.Click += new System.EventHandler(this.toolStripLoadTool_Click);
            // 
            // toolStripUpItem
            // 
            this.toolStripUpItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripUpItem.ForeColor = System.Drawing.Color.White;
            this.toolStripUpItem.Image = global::IxroNix.Dispensing.Properties.Resources.Up;
            this.toolStripUpItem.Name = "toolStripUpItem";
            resources.ApplyResources(this.toolStripUpItem, "toolStripUpItem");
            this.toolStripUpItem.Click += new System.EventHandler(this.toolStripUp_Click);
            // 
            // toolStripDownItem
            // 
            this.toolStripDownItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDownItem.ForeColor = System.Drawing.Color.White;
            this.toolStripDownItem.Image = global::IxroNix.Dispensing.Properties.Resources.Down;
            this.toolStripDownItem.Name = "toolStripDownItem";
            resources.ApplyResources(this.toolStripDownItem, "toolStripDownItem");
            this.toolStripDownItem.Click += new System.EventHandler(this.toolStripDown_Click);
            // 
            // toolStripCopyItem
            // 
            this.toolStripCopyItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripCopyItem.ForeColor = System.Drawing.Color.White;
            this.toolStripCopyItem.Image = global::IxroNix.Dispensing.Properties.Resources.粘贴;
            this.toolStripCopyItem.Name = "toolStripCopyItem";
            resources.ApplyResources(this.toolStripCopyItem, "toolStripCopyItem");
            this.toolStripCopyItem.Click += new System.EventHandler(this.toolStripCopy_Click);
            // 
            // toolStripStickItem
            // 
            this.toolStripStickItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripStickItem.ForeColor = System.Drawing.Color.White;
            this.toolStripStickItem.Image = global::IxroNix.Dispensing.Properties.Resources.Stick;
            this.toolStripStickItem.Name = "toolStripStickItem";
            resources.ApplyResources(this.toolStripStickItem, "toolStripStickItem");
            this.toolStripStickItem.Click += new System.EventHandler(this.toolStripStick_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // SetSpeedToolStripMenuItem
            // 
            this.SetSpeedToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.SetSpeedToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            this.SetSpeedToolStripMenuItem.Name = "SetSpeedToolStripMenuItem";
            resources.ApplyResources(this.SetSpeedToolStripMenuItem, "SetSpeedToolStripMenuItem");
            this.SetSpeedToolStripMenuItem.Click += new System.EventHandler(this.SetSpeedToolStripMenuItem_Click);
            // 
            // toolStripAddGroupItem
            // 
            this.toolStripAddGroupItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripAddGroupItem.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripAddGroupItem.Name = "toolStripAddGroupItem";
            resources.ApplyResources(this.toolStripAddGroupItem, "toolStripAddGroupItem");
            this.toolStripAddGroupItem.Click += new System.EventHandler(this.toolStripAddGroup_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // toolStripDel
            // 
            this.toolStripDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDel.ForeColor = System.Drawing.Color.White;
            this.toolStripDel.Image = global::IxroNix.Dispensing.Properties.Resources.Delete;
            this.toolStripDel.Name = "toolStripDel";
            resources.ApplyResources(this.toolStripDel, "toolStripDel");
            this.toolStripDel.Click += new System.EventHandler(this.toolStripDel_Click);
            // 
            // 剪制方案ToolStripSeparator
            // 
            this.剪制方案ToolStripSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.剪制方案ToolStripSeparator.Name = "剪制方案ToolStripSeparator";
            resources.ApplyResources(this.剪制方案ToolStripSeparator, "剪制方案ToolStripSeparator");
            // 
            // toolStripSplitGroupItem
            // 
            this.toolStripSplitGroupItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripSplitGroupItem.ForeColor = System.Drawing.Color.White;
            this.toolStripSplitGroupItem.Image = global::IxroNix.Dispensing.Properties.Resources.SwitchGroup;
            this.toolStripSplitGroupItem.Name = "toolStripSplitGroupItem";
            resources.ApplyResources(this.toolStripSplitGroupItem, "toolStripSplitGroupItem");
            this.toolStripSplitGroupItem.Click += new System.EventHandler(this.toolStripSplitGroup_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripInsertLabel
            // 
            this.toolStripInsertLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripInsertLabel.Checked = true;
            this.toolStripInsertLabel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripInsertLabel.Image = global::IxroNix.Dispensing.Properties.Resources.InsertLabel;
            this.toolStripInsertLabel.Name = "toolStripInsertLabel";
            resources.ApplyResources(this.toolStripInsertLabel, "toolStripInsertLabel");
            this.toolStripInsertLabel.Click += new System.EventHandler(this.toolStripInsertLabel_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolStripMerge
            // 
            this.toolStripMerge.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripMerge.ForeColor = System.Drawing.Color.White;
            this.toolStripMerge.Image = global::IxroNix.Dispensing.Properties.Resources.Merge;
            this.toolStripMerge.Name = "toolStripMerge";
            resources.ApplyResources(this.toolStripMerge, "toolStripMerge");
            this.toolStripMerge.Click += new System.EventHandler(this.toolStripMerge_Click);
            // 
            // toolStripClearIcon
            // 
            this.toolStripClearIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripClearIcon.ForeColor = System.Drawing.Color.White;
            this.toolStripClearIcon.Image = global::IxroNix.Dispensing.Properties.Resources.ClearIcon;
            this.toolStripClearIcon.Name = "toolStripClearIcon";
            resources.ApplyResources(this.toolStripClearIcon, "toolStripClearIcon");
            this.toolStripClearIcon.Click += new System.EventHandler(this.toolStripClearIcon_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "initializtion.png");
            this.imageListIcon.Images.SetKeyName(1, "moveSelect.png");
            this.imageListIcon.Images.SetKeyName(2, "dotRubberPar.png");
            this.imageListIcon.Images.SetKeyName(3, "curveSpeed.png");
            this.imageListIcon.Images.SetKeyName(4, "delay.png");
            this.imageListIcon.Images.SetKeyName(5, "mark.png");
            this.imageListIcon.Images.SetKeyName(6, "actionStart.png");
            this.imageListIcon.Images.SetKeyName(7, "move.png");
            this.imageListIcon.Images.SetKeyName(8, "startNode.png");
            this.imageListIcon.Images.SetKeyName(9, "endNode.png");
            this.imageListIcon.Images.SetKeyName(10, "regionLine.png");
            this.imageListIcon.Images.SetKeyName(11, "actionArc.png");
            this.imageListIcon.Images.SetKeyName(12, "track.png");
            this.imageListIcon.Images.SetKeyName(13, "batchStart.png");
            this.imageListIcon.Images.SetKeyName(14, "batchStart1.png");
            this.imageListIcon.Images.SetKeyName(15, "batchStart2.png");
            this.imageListIcon.Images.SetKeyName(16, "000.png");
            this.imageListIcon.Images.SetKeyName(17, "blank.png");
            this.imageListIcon.Images.SetKeyName(18, "pointRubberPar.png");
            // 
            // toolStrip5
            // 
            resources.ApplyResources(this.toolStrip5, "myToolStrip1");
            this.toolStrip5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStrip5.ForeColor = System.Drawing.Color.White;
            this.toolStrip5.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMouse,
            this.toolStripMove,
            this.toolStripDotParam,
            this.toolStripPointParam,
            this.toolStripLineSpeed,
            this.toolStripDelayButton,
            this.toolStripMark,
            this.toolStripSeparatorTools1,
            this.toolStripAction,
            this.toolStripDot,
            this.toolStripStart,
            this.toolStripEnd,
            this.toolStripLineButton,
            this.toolStripArcPathButton,
            this.toolStripArcButton,
            this.toolStripCurveButton,
            this.toolStripSeparatorTools2,
            this.toolStripTrackStart,
            this.toolStripTrackFollow,
            this.toolStripTrackEnd,
            this.toolStripSeparatorTools3,
            this.toolStripIdle});
            this.toolStrip5.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip5.Name = "myToolStrip1";
            // 
            // toolStripMouse
            // 
            this.toolStripMouse.ForeColor = System.Drawing.Color.White;
            this.toolStripMouse.Image = global::IxroNix.Dispensing.Properties.Resources.初始化;
            resources.ApplyResources(this.toolStripMouse, "toolStripMouse");
            this.toolStripMouse.Name = "toolStripMouse";
            this.toolStripMouse.Click += new System.EventHandler(this.toolStripInit_Click);
            // 
            // toolStripMove
            // 
            this.toolStripMove.ForeColor = System.Drawing.Color.White;
            this.toolStripMove.Image = global::IxroNix.Dispensing.Properties.Resources.移动选择;
            resources.ApplyResources(this.toolStripMove, "toolStripMove");
            this.toolStripMove.Name = "toolStripMove";
            this.toolStripMove.Click += new System.EventHandler(this.toolStripMoveSelect_Click);
            // 
            // toolStripDotParam
            // 
            this.toolStripDotParam.ForeColor = System.Drawing.Color.White;
            this.toolStripDotParam.Image = global::IxroNix.Dispensing.Properties.Resources.点涂参数;
            resources.ApplyResources(this.toolStripDotParam, "toolStripDotParam");
            this.toolStripDotParam.Name = "toolStripDotParam";
            this.toolStripDotParam.Click += new System.EventHandler(this.点涂参数ToolStripMenuItem_Click);
            // 
            // toolStripPointParam
            // 
            this.toolStripPointParam.ForeColor = System.Drawing.Color.White;
            this.toolStripPointParam.Image = global::IxroNix.Dispensing.Properties.Resources.PointParam;
            this.toolStripPointParam.Name = "EHH1TcKd8n";
            resources.ApplyResources(this.toolStripPointParam, "EHH1TcKd8n");
            this.toolStripPointParam.Click += new System.EventHandler(this.toolStripPointParam_Click);
            // 
            // toolStripLineSpeed
            // 
            this.toolStripLineSpeed.ForeColor = System.Drawing.Color.White;
            this.toolStripLineSpeed.Image = global::IxroNix.Dispensing.Properties.Resources.线段速度;
            resources.ApplyResources(this.toolStripLineSpeed, "a2m1IaUGP4");
            this.toolStripLineSpeed.Name = "a2m1IaUGP4";
            this.toolStripLineSpeed.Click += new System.EventHandler(this.线段速度ToolStripMenuItem_Click);
            // 
            // toolStripDelayButton
            // 
            this.toolStripDelayButton.ForeColor = System.Drawing.Color.White;
            this.toolStripDelayButton.Image = global::IxroNix.Dispensing.Properties.Resources.延时;
            resources.ApplyResources(this.toolStripDelayButton, "QyTexcNdYv");
            this.toolStripDelayButton.Name = "QyTexcNdYv";
            this.toolStripDelayButton.Click += new System.EventHandler(this.toolStripDelay_Click);
            // 
            // toolStripMark
            // 
            this.toolStripMark.ForeColor = System.Drawing.Color.White;
            this.toolStripMark.Image = global::IxroNix.Dispensing.Properties.Resources.标签;
            resources.ApplyResources(this.toolStripMark, "ud71OZgmZV");
            this.toolStripMark.Name = "ud71OZgmZV";
            this.toolStripMark.Click += new System.EventHandler(this.标志ToolStripMenuItem_Click);
            // 
            // toolStripSeparatorTools1
            // 
            this.toolStripSeparatorTools1.Name = "CF5eU8T3nG";
            this.toolStripSeparatorTools1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(this.toolStripSeparatorTools1, "CF5eU8T3nG");
            // 
            // toolStripAction
            // 
            this.toolStripAction.ForeColor = System.Drawing.Color.White;
            this.toolStripAction.Image = global::IxroNix.Dispensing.Properties.Resources.移动;
            resources.ApplyResources(this.toolStripAction, "toolStripActionButton");
            this.toolStripAction.Name = "toolStripActionButton";
            this.toolStripAction.Click += new System.EventHandler(this.toolStripMove_Click);
            // 
            // toolStripDot
            // 
            this.toolStripDot.ForeColor = System.Drawing.Color.White;
            this.toolStripDot.Image = global::IxroNix.Dispensing.Properties.Resources.点涂;
            resources.ApplyResources(this.toolStripDot, "toolStripDot");
            this.toolStripDot.Name = "toolStripDot";
            this.toolStripDot.Click += new System.EventHandler(this.toolStripDot_Click);
            // 
            // toolStripStart
            // 
            this.toolStripStart.ForeColor = System.Drawing.Color.White;
            this.toolStripStart.Image = global::IxroNix.Dispensing.Properties.Resources.起始点;
            resources.ApplyResources(this.toolStripStart, "toolStripStart");
            this.toolStripStart.Name = "toolStripStart";
            this.toolStripStart.Click += new System.EventHandler(this.toolStripRegionStart_Click);
            // 
            // toolStripEnd
            // 
            this.toolStripEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripEnd.Image = global::IxroNix.Dispensing.Properties.Resources.结束点;
            resources.ApplyResources(this.toolStripEnd, "toolStripEnd");
            this.toolStripEnd.Name = "toolStripEnd";
            this.toolStripEnd.Click += new System.EventHandler(this.toolStripRegionEnd_Click);
            // 
            // toolStripLineButton
            // 
            this.toolStripLineButton.ForeColor = System.Drawing.Color.White;
            this.toolStripLineButton.Image = global::IxroNix.Dispensing.Properties.Resources.直线;
            resources.ApplyResources(this.toolStripLineButton, "toolStripLineButton");
            this.toolStripLineButton.Name = "toolStripLineButton";
            this.toolStripLineButton.Click += new System.EventHandler(this.toolStripLine_Click);
            // 
            // toolStripArcPathButton
            // 
            this.toolStripArcPathButton.ForeColor = System.Drawing.Color.White;
            this.toolStripArcPathButton.Image = global::IxroNix.Dispensing.Properties.Resources.ArcPath;
            resources.ApplyResources(this.toolStripArcPathButton, "toolStripArcPathButton");
            this.toolStripArcPathButton.Name = "toolStripArcPathButton";
            this.toolStripArcPathButton.Click += new System.EventHandler(this.ArcPathToolStripMenuItem_Click);
            // 
            // toolStripArcButton
            // 
            this.toolStripArcButton.ForeColor = System.Drawing.Color.White;
            this.toolStripArcButton.Image = global::IxroNix.Dispensing.Properties.Resources.Arc;
            resources.ApplyResources(this.toolStripArcButton, "toolStripArcButton");
            this.toolStripArcButton.Name = "toolStripArcButton";
            this.toolStripArcButton.Click += new System.EventHandler(this.arc_Click);
            // 
            // toolStripCurveButton
            // 
            this.toolStripCurveButton.ForeColor = System.Drawing.Color.White;
            this.toolStripCurveButton.Image = global::IxroNix.Dispensing.Properties.Resources.曲线;
            resources.ApplyResources(this.toolStripCurveButton, "toolStripCurveButton");
            this.toolStripCurveButton.Name = "toolStripCurveButton";
            this.toolStripCurveButton.Click += new System.EventHandler(this.toolStripCurve_Click);
            // 
            // toolStripSeparatorTools2
            // 
            this.toolStripSeparatorTools2.Name = "toolStripSeparatorTools2";
            resources.ApplyResources(this.toolStripSeparatorTools2, "toolStripSeparatorTools2");
            // 
            // toolStripTrackStart
            // 
            this.toolStripTrackStart.ForeColor = System.Drawing.Color.White;
            this.toolStripTrackStart.Image = global::IxroNix.Dispensing.Properties.Resources.阵列;
            resources.ApplyResources(this.toolStripTrackStart, "NTc1B6p0Xg");
            this.toolStripTrackStart.Name = "NTc1B6p0Xg";
            this.toolStripTrackStart.Click += new System.EventHandler(this.toolStripOrbitTrackStart_Click);
            // 
            // toolStripTrackFollow
            // 
            this.toolStripTrackFollow.ForeColor = System.Drawing.Color.White;
            this.toolStripTrackFollow.Image = global::IxroNix.Dispensing.Properties.Resources.阵列跟随;
            resources.ApplyResources(this.toolStripTrackFollow, "npo1p9gdVg");
            this.toolStripTrackFollow.Name = "npo1p9gdVg";
            this.toolStripTrackFollow.Click += new System.EventHandler(this.toolStripOrbitTrackFollow_Click);
            // 
            // toolStripTrackEnd
            // 
            this.toolStripTrackEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripTrackEnd.Image = global::IxroNix.Dispensing.Properties.Resources.阵列结束;
            resources.ApplyResources(this.toolStripTrackEnd, "EE217HFeEL");
            this.toolStripTrackEnd.Name = "EE217HFeEL";
            this.toolStripTrackEnd.Click += new System.EventHandler(this.toolStripOrbitTrackEnd_Click);
            // 
            // toolStripSeparatorTools3
            // 
            this.toolStripSeparatorTools3.Name = "rge1uyvGkB";
            resources.ApplyResources(this.toolStripSeparatorTools3, "rge1uyvGkB");
            // 
            // toolStripIdle
            // 
            this.toolStripIdle.ForeColor = System.Drawing.Color.White;
            this.toolStripIdle.Image = global::IxroNix.Dispensing.Properties.Resources.驱动;
            resources.ApplyResources(this.toolStripIdle, "toolStripIdle");
            this.toolStripIdle.Name = "toolStripIdle";
            this.toolStripIdle.Click += new System.EventHandler(this.工艺包ToolStripMenuItem_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.myToolStrip4, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.panelViewport, 0, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // myToolStrip4
            // 
            this.myToolStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.myToolStrip4.ForeColor = System.Drawing.Color.White;
            this.myToolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripFilter,
            this.toolStripZoomIn,
            this.toolStripZoomOut,
            this.toolStripSeparatorView1,
            this.toolStripAutoRange,
            this.toolStripSeparatorView2,
            this.toolStripViewMode});
            this.myToolStrip4.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.myToolStrip4, "myToolStrip4");
            this.myToolStrip4.Name = "myToolStrip4";
            // 
            // toolStripFilter
            // 
            this.toolStripFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripFilter.ForeColor = System.Drawing.Color.White;
            this.toolStripFilter.Image = global::IxroNix.Dispensing.Properties.Resources.Filter;
            resources.ApplyResources(this.toolStripFilter, "KgAlvc3LGW");
            this.toolStripFilter.Name = "KgAlvc3LGW";
            this.toolStripFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // toolStripZoomIn
            // 
            this.toolStripZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomIn.Image = global::IxroNix.Dispensing.Properties.Resources.ZoomIn;
            resources.ApplyResources(this.toolStripZoomIn, "t9Mlcefgf6");
            this.toolStripZoomIn.Name = "t9Mlcefgf6";
            this.toolStripZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            // 
            // toolStripZoomOut
            // 
            this.toolStripZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomOut.Image = global::IxroNix.Dispensing.Properties.Resources.ZoomOut;
            resources.ApplyResources(this.toolStripZoomOut, "Lholx9P14y");
            this.toolStripZoomOut.Name = "Lholx9P14y";
            this.toolStripZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            // 
            // toolStripSeparatorView1
            // 
            this.toolStripSeparatorView1.Name = "QqUlRKfGia";
            resources.ApplyResources(this.toolStripSeparatorView1, "QqUlRKfGia");
            // 
            // toolStripAutoRange
            // 
            this.toolStripAutoRange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripAutoRange.ForeColor = System.Drawing.Color.White;
            this.toolStripAutoRange.Image = global::IxroNix.Dispensing.Properties.Resources.AutoRange;
            resources.ApplyResources(this.toolStripAutoRange, "ERklDxAXOs");
            this.toolStripAutoRange.Name = "ERklDxAXOs";
            this.toolStripAutoRange.Click += new System.EventHandler(this.btnAutoRange_Click);
            // 
            // toolStripSeparatorView2
            // 
            this.toolStripSeparatorView2.Name = "vWW1g5a3Ih";
            resources.ApplyResources(this.toolStripSeparatorView2, "vWW1g5a3Ih");
            // 
            // toolStripViewMode
            // 
            this.toolStripViewMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripViewMode, "kfv16GJdVv");
            this.toolStripViewMode.Name = "kfv16GJdVv";
            this.toolStripViewMode.Click += new System.EventHandler(this.toolStripViewMode_Click);
            // 
            // panelViewport
            // 
            this.panelViewport.Controls.Add(this.elementHost1);
            resources.ApplyResources(this.panelViewport, "j9KljoeLyw");
            this.panelViewport.Name = "j9KljoeLyw";
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            resources.ApplyResources(this.elementHost1, "elementHost1");
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // toolStripSeparatorStatus
            // 
            this.toolStripSeparatorStatus.Name = "Kt515nWx3g";
            resources.ApplyResources(this.toolStripSeparatorStatus, "Kt515nWx3g");
            // 
            // myStatusStrip1
            // 
            this.myStatusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            resources.ApplyResources(this.myStatusStrip1, "myStatusStrip1");
            this.myStatusStrip1.ForeColor = System.Drawing.Color.White;
            this.myStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.myStatusStrip1.Name = "myStatusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel1.Name = "WaveP90bXQ";
            resources.ApplyResources(this.toolStripStatusLabel1, "WaveP90bXQ");
            this.toolStripStatusLabel1.DoubleClick += new System.EventHandler(this.toolStripStatusLabel1_DoubleClick);
            // 
            // timerUpdateUI
            // 
            this.timerUpdateUI.Tick += new System.EventHandler(this.timerIdle_Tick);
            // 
            // timerInit
            // 
            this.timerInit.Interval = 20;
            this.timerInit.Tick += new System.EventHandler(this.timerInit_Tick);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.myStatusStrip1, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.splitContainerEx1, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // DisEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel4);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DisEdit";
            this.Load += new System.EventHandler(this.DisEdit_Load);
            this.Disposed += new System.EventHandler(this.DisEdit_Disposed);
            this.splitContainerEx1.Panel1.ResumeLayout(false);
            this.splitContainerEx1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx1)).EndInit();
            this.splitContainerEx1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.myToolStrip2.ResumeLayout(false);
            this.myToolStrip2.PerformLayout();
            this.myToolStrip3.ResumeLayout(false);
            this.myToolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.iconContentContextMenu.ResumeLayout(false);
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.myToolStrip4.ResumeLayout(false);
            this.myToolStrip4.PerformLayout();
            this.panelViewport.ResumeLayout(false);
            this.myStatusStrip1.ResumeLayout(false);
            this.myStatusStrip1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
