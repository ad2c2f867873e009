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
            System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisEditKuka));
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
            this.EnableIconAndTextEarn = new System.Windows.Forms.ToolStripMenuItem();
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
            this.btnShowObject = new System.Windows.Forms.ToolStripButton();
            this.panelViewport = new System.Windows.Forms.Panel();
            this.elementHost3DView = new System.Windows.Forms.Integration.ElementHost();
            this.toolStripSeparatorStatus = new System.Windows.Forms.ToolStripSeparator();
            this.StatusStrip1 = new IxroNix.Control.Control.MyStatusStrip();
            this.LabelPos1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.Timer2 = new System.Windows.Forms.Timer(this.components);
            this.TableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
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
            this.StatusStrip1.SuspendLayout();
            this.TableLayoutPanel4.SuspendLayout();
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
            // 
            // toolStripVolumeCompensation
            // 
            this.toolStripVolumeCompensation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripVolumeCompensation.Image = global::IxroNix.Dispensing.Properties.Resources.VolumeCompensation;
            resources.ApplyResources(this.toolStripVolumeCompensation, "toolStripVolumeCompensation");
            this.toolStripVolumeCompensation.Name = "toolStripVolumeCompensation";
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
            // 
            // toolStripSave
            // 
            this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Image = global::IxroNix.Dispensing.Properties.Resources.Save;
            resources.ApplyResources(this.toolStripSave, "toolStripSave");
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripLoad
            // 
            this.toolStripLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLoad.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            resources.ApplyResources(this.toolStripLoad, "toolStripLoad");
            this.toolStripLoad.Name = "toolStripLoad";
            this.toolStripLoad.Click += new System.EventHandler(this.OpenFile_Click);
            // 
            // toolStripUp
            // 
            this.toolStripUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripUp.Image = global::IxroNix.Dispensing.Properties.Resources.Up;
            resources.ApplyResources(this.toolStripUp, "toolStripUp");
            this.toolStripUp.Name = "toolStripUp";
            // 
            // toolStripDown
            // 
            this.toolStripDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDown.Image = global::IxroNix.Dispensing.Properties.Resources.Down;
            resources.ApplyResources(this.toolStripDown, "toolStripDown");
            this.toolStripDown.Name = "toolStripDown";
            // 
            // toolStripCopy
            // 
            this.toolStripCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCopy.Image = global::IxroNix.Dispensing.Properties.Resources.粘贴;
            resources.ApplyResources(this.toolStripCopy, "toolStripCopy");
            this.toolStripCopy.Name = "toolStripCopy";
            this.toolStripCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripStick
            // 
            this.toolStripStick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStick.Image = global::IxroNix.Dispensing.Properties.Resources.Stick;
            resources.ApplyResources(this.toolStripStick, "toolStripStick");
            this.toolStripStick.Name = "toolStripStick";
            this.toolStripStick.Click += new System.EventHandler(this.btnPaste_Click);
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
            // 
            // toolStripScriptListDelete
            // 
            this.toolStripScriptListDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripScriptListDelete.Image = global::IxroNix.Dispensing.Properties.Resources.Delete;
            resources.ApplyResources(this.toolStripScriptListDelete, "toolStripScriptListDelete");
            this.toolStripScriptListDelete.Name = "toolStripScriptListDelete";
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
            this.toolStripScriptListSave.Click += new System.EventHandler(this.CopyTo_Click);
            // 
            // toolStripScriptListClear
            // 
            this.toolStripScriptListClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStripScriptListClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripScriptListClear.Image = global::IxroNix.Dispensing.Properties.Resources.Clear;
            resources.ApplyResources(this.toolStripScriptListClear, "toolStripScriptListClear");
            this.toolStripScriptListClear.Name = "toolStripScriptListClear";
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
            this.toolStripAddLayer.Click += new System.EventHandler(this.ImportCad_Click);
            // 
            // toolStripToOutputFile
            // 
            this.toolStripToOutputFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripToOutputFile.Image = global::IxroNix.Dispensing.Properties.Resources.OutputFile;
            resources.ApplyResources(this.toolStripToOutputFile, "toolStripToOutputFile");
            this.toolStripToOutputFile.Name = "toolStripToOutputFile";
            this.toolStripToOutputFile.Click += new System.EventHandler(this.Simulate_Click);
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
            this.SubNoComboBox.SelectedIndexChanged += new System.EventHandler(this.SubNo_SelectedIndexChanged);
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
            this.treeView1.NodeValueChanged += new MyTreeListView.NodeValueChangedEventHandler(this.SelectionChanged);
            this.treeView1.NodeSelectionChanged += new MyTreeListView.NodeSelectionChangedEventHandler(this.DisTreeListViewKuka1_SelectionChanged);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeView_KeyDown);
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
            this.EnableIconAndTextEarn,
            this.toolStripSeparator2});
            this.iconContentContextMenu.Name = "iconContentContextMenu";
            resources.ApplyResources(this.iconContentContextMenu, "iconContentContextMenu");
            this.iconContentContextMenu.Opened += new System.EventHandler(this.SuspendRefresh);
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
            this.toolStripInit.Click += new System.EventHandler(this.AddInit_Click);
            // 
            // 移动选择ToolStripMenuItem
            // 
            this.移动选择ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.移动选择ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.移动选择ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.移动选择;
            this.移动选择ToolStripMenuItem.Name = "移动选择ToolStripMenuItem";
            resources.ApplyResources(this.移动选择ToolStripMenuItem, "移动选择ToolStripMenuItem");
            this.移动选择ToolStripMenuItem.Click += new System.EventHandler(this.AddMoveSelect_Click);
            // 
            // toolStripDelay
            // 
            this.toolStripDelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDelay.ForeColor = System.Drawing.Color.White;
            this.toolStripDelay.Image = global::IxroNix.Dispensing.Properties.Resources.延时;
            this.toolStripDelay.Name = "toolStripDelay";
            resources.ApplyResources(this.toolStripDelay, "toolStripDelay");
            this.toolStripDelay.Click += new System.EventHandler(this.AddDelay_Click);
            // 
            // 点涂参数ToolStripMenuItem
            // 
            this.点涂参数ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.点涂参数ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.点涂参数ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.点涂参数;
            this.点涂参数ToolStripMenuItem.Name = "点涂参数ToolStripMenuItem";
            resources.ApplyResources(this.点涂参数ToolStripMenuItem, "点涂参数ToolStripMenuItem");
            this.点涂参数ToolStripMenuItem.Click += new System.EventHandler(this.AddDotParam_Click);
            // 
            // toolStripPointParamItem
            // 
            this.toolStripPointParamItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripPointParamItem.ForeColor = System.Drawing.Color.White;
            this.toolStripPointParamItem.Image = global::IxroNix.Dispensing.Properties.Resources.PointParam;
            this.toolStripPointParamItem.Name = "toolStripPointParamItem";
            resources.ApplyResources(this.toolStripPointParamItem, "toolStripPointParamItem");
            this.toolStripPointParamItem.Click += new System.EventHandler(this.AddRetractParam_Click);
            // 
            // 线段速度ToolStripMenuItem
            // 
            this.线段速度ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.线段速度ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.线段速度ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.线段速度;
            this.线段速度ToolStripMenuItem.Name = "线段速度ToolStripMenuItem";
            resources.ApplyResources(this.线段速度ToolStripMenuItem, "线段速度ToolStripMenuItem");
            this.线段速度ToolStripMenuItem.Click += new System.EventHandler(this.AddLineSpeed_Click);
            // 
            // 标志ToolStripMenuItem
            // 
            this.标志ToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.标志ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.标志ToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.标签;
            this.标志ToolStripMenuItem.Name = "标志ToolStripMenuItem";
            resources.ApplyResources(this.标志ToolStripMenuItem, "标志ToolStripMenuItem");
            this.标志ToolStripMenuItem.Click += new System.EventHandler(this.AddLabel_Click);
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
            this.toolStripMoveItem.Click += new System.EventHandler(this.AddMove_Click);
            // 
            // toolStripRegionStart
            // 
            this.toolStripRegionStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRegionStart.ForeColor = System.Drawing.Color.White;
            this.toolStripRegionStart.Image = global::IxroNix.Dispensing.Properties.Resources.起始点;
            this.toolStripRegionStart.Name = "toolStripRegionStart";
            resources.ApplyResources(this.toolStripRegionStart, "toolStripRegionStart");
            this.toolStripRegionStart.Click += new System.EventHandler(this.AddStartPoint_Click);
            // 
            // toolStripRegionEnd
            // 
            this.toolStripRegionEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripRegionEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripRegionEnd.Image = global::IxroNix.Dispensing.Properties.Resources.结束点;
            this.toolStripRegionEnd.Name = "toolStripRegionEnd";
            resources.ApplyResources(this.toolStripRegionEnd, "toolStripRegionEnd");
            this.toolStripRegionEnd.Click += new System.EventHandler(this.AddEndPoint_Click);
            // 
            // toolStripLine
            // 
            this.toolStripLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripLine.ForeColor = System.Drawing.Color.White;
            this.toolStripLine.Image = global::IxroNix.Dispensing.Properties.Resources.直线;
            this.toolStripLine.Name = "toolStripLine";
            resources.ApplyResources(this.toolStripLine, "toolStripLine");
            this.toolStripLine.Click += new System.EventHandler(this.AddLine_Click);
            // 
            // arc
            // 
            this.arc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.arc.ForeColor = System.Drawing.Color.White;
            this.arc.Image = global::IxroNix.Dispensing.Properties.Resources.Arc;
            this.arc.Name = "arc";
            resources.ApplyResources(this.arc, "arc");
            this.arc.Click += new System.EventHandler(this.AddThreePointArc_Click);
            // 
            // ArcPathToolStripMenuItem
            // 
            this.ArcPathToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ArcPathToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.ArcPathToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.ArcPath;
            this.ArcPathToolStripMenuItem.Name = "ArcPathToolStripMenuItem";
            resources.ApplyResources(this.ArcPathToolStripMenuItem, "ArcPathToolStripMenuItem");
            this.ArcPathToolStripMenuItem.Click += new System.EventHandler(this.AddPolyline_Click);
            // 
            // toolStripCurve
            // 
            this.toolStripCurve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripCurve.ForeColor = System.Drawing.Color.White;
            this.toolStripCurve.Image = global::IxroNix.Dispensing.Properties.Resources.曲线;
            this.toolStripCurve.Name = "toolStripCurve";
            resources.ApplyResources(this.toolStripCurve, "toolStripCurve");
            this.toolStripCurve.Click += new System.EventHandler(this.AddCurve_Click);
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
            this.toolStripDotItem.Click += new System.EventHandler(this.AddDot_Click);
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
            this.toolStripOrbitTrackStart.Click += new System.EventHandler(this.AddArray_Click);
            // 
            // toolStripOrbitTrackFollow
            // 
            this.toolStripOrbitTrackFollow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrackFollow.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrackFollow.Image = global::IxroNix.Dispensing.Properties.Resources.阵列跟随;
            this.toolStripOrbitTrackFollow.Name = "toolStripOrbitTrackFollow";
            resources.ApplyResources(this.toolStripOrbitTrackFollow, "toolStripOrbitTrackFollow");
            this.toolStripOrbitTrackFollow.Click += new System.EventHandler(this.AddArrayFollow_Click);
            // 
            // toolStripOrbitTrackEnd
            // 
            this.toolStripOrbitTrackEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripOrbitTrackEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripOrbitTrackEnd.Image = global::IxroNix.Dispensing.Properties.Resources.阵列结束;
            this.toolStripOrbitTrackEnd.Name = "toolStripOrbitTrackEnd";
            resources.ApplyResources(this.toolStripOrbitTrackEnd, "toolStripOrbitTrackEnd");
            this.toolStripOrbitTrackEnd.Click += new System.EventHandler(this.AddArrayEnd_Click);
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
            this.工艺包ToolStripMenuItem.Click += new System.EventHandler(this.AddDrive_Click);
            // 
            // toolStripDynamicAdjustItem
            // 
            this.toolStripDynamicAdjustItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDynamicAdjustItem.ForeColor = System.Drawing.Color.White;
            this.toolStripDynamicAdjustItem.Image = global::IxroNix.Dispensing.Properties.Resources.DynamicAdjust;
            resources.ApplyResources(this.toolStripDynamicAdjustItem, "toolStripAction");
            this.toolStripDynamicAdjustItem.Name = "toolStripAction";
            // 
            // toolStripVolumeCompensationItem
            // 
            this.toolStripVolumeCompensationItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripVolumeCompensationItem.ForeColor = System.Drawing.Color.White;
            this.toolStripVolumeCompensationItem.Image = global::IxroNix.Dispensing.Properties.Resources.VolumeCompensation;
            resources.ApplyResources(this.toolStripVolumeCompensationItem, "toolStripVolumeCompensationItem");
            this.toolStripVolumeCompensationItem.Name = "toolStripVolumeCompensationItem";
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
            // 
            // toolStripReset
            // 
            this.toolStripReset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripReset.ForeColor = System.Drawing.Color.White;
            this.toolStripReset.Image = global::IxroNix.Dispensing.Properties.Resources.Save;
            this.toolStripReset.Name = "toolStripReset";
            resources.ApplyResources(this.toolStripReset, "toolStripReset");
            this.toolStripReset.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDelete.ForeColor = System.Drawing.Color.White;
            this.toolStripDelete.Image = global::IxroNix.Dispensing.Properties.Resources.Import;
            this.toolStripDelete.Name = "toolStripDelete";
            resources.ApplyResources(this.toolStripDelete, "toolStripDelete");
            this.toolStripDelete.Click += new System.EventHandler(this.OpenFile_Click);
            // 
            // toolStripUpItem
            // 
            this.toolStripUpItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripUpItem.ForeColor = System.Drawing.Color.White;
            this.toolStripUpItem.Image = global::IxroNix.Dispensing.Properties.Resources.Up;
            this.toolStripUpItem.Name = "toolStripUpItem";
            resources.ApplyResources(this.toolStripUpItem, "toolStripUpItem");
            // 
            // toolStripDownItem
            // 
            this.toolStripDownItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripDownItem.ForeColor = System.Drawing.Color.White;
            this.toolStripDownItem.Image = global::IxroNix.Dispensing.Properties.Resources.Down;
            this.toolStripDownItem.Name = "toolStripDownItem";
            resources.ApplyResources(this.toolStripDownItem, "toolStripDownItem");
            // 
            // toolStripCopyItem
            // 
            this.toolStripCopyItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripCopyItem.ForeColor = System.Drawing.Color.White;
            this.toolStripCopyItem.Image = global::IxroNix.Dispensing.Properties.Resources.粘贴;
            this.toolStripCopyItem.Name = "toolStripCopyItem";
            resources.ApplyResources(this.toolStripCopyItem, "toolStripCopyItem");
            this.toolStripCopyItem.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // toolStripStickItem
            // 
            this.toolStripStickItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripStickItem.ForeColor = System.Drawing.Color.White;
            this.toolStripStickItem.Image = global::IxroNix.Dispensing.Properties.Resources.Stick;
            this.toolStripStickItem.Name = "toolStripStickItem";
            resources.ApplyResources(this.toolStripStickItem, "toolStripStickItem");
            this.toolStripStickItem.Click += new System.EventHandler(this.btnPaste_Click);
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
            this.SetSpeedToolStripMenuItem.Click += new System.EventHandler(this.BatchChange_Click);
            // 
            // toolStripAddGroupItem
            // 
            this.toolStripAddGroupItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.toolStripAddGroupItem.Image = global::IxroNix.Dispensing.Properties.Resources.Add;
            this.toolStripAddGroupItem.Name = "toolStripAddGroupItem";
            resources.ApplyResources(this.toolStripAddGroupItem, "toolStripAddGroupItem");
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
            this.toolStripDel.Click += new System.EventHandler(this.DeleteNode_Click);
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
            this.toolStripInsertLabel.Click += new System.EventHandler(this.AddLabel_Click);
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
            // 
            // toolStripClearIcon
            // 
            this.EnableIconAndTextEarn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.EnableIconAndTextEarn.ForeColor = System.Drawing.Color.White;
            this.EnableIconAndTextEarn.Image = global::IxroNix.Dispensing.Properties.Resources.ClearIcon;
            this.EnableIconAndTextEarn.Name = "toolStripClearIcon";
            resources.ApplyResources(this.EnableIconAndTextEarn, "toolStripClearIcon");
            this.EnableIconAndTextEarn.Click += new System.EventHandler(this.MenuTool_IconAndText_Click);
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
            this.toolStripMouse.Click += new System.EventHandler(this.AddInit_Click);
            // 
            // toolStripMove
            // 
            this.toolStripMove.ForeColor = System.Drawing.Color.White;
            this.toolStripMove.Image = global::IxroNix.Dispensing.Properties.Resources.移动选择;
            resources.ApplyResources(this.toolStripMove, "toolStripMove");
            this.toolStripMove.Name = "toolStripMove";
            this.toolStripMove.Click += new System.EventHandler(this.AddMoveSelect_Click);
            // 
            // toolStripDotParam
            // 
            this.toolStripDotParam.ForeColor = System.Drawing.Color.White;
            this.toolStripDotParam.Image = global::IxroNix.Dispensing.Properties.Resources.点涂参数;
            resources.ApplyResources(this.toolStripDotParam, "toolStripDotParam");
            this.toolStripDotParam.Name = "toolStripDotParam";
            this.toolStripDotParam.Click += new System.EventHandler(this.AddDotParam_Click);
            // 
            // toolStripPointParam
            // 
            this.toolStripPointParam.ForeColor = System.Drawing.Color.White;
            this.toolStripPointParam.Image = global::IxroNix.Dispensing.Properties.Resources.PointParam;
            this.toolStripPointParam.Name = "EHH1TcKd8n";
            resources.ApplyResources(this.toolStripPointParam, "EHH1TcKd8n");
            this.toolStripPointParam.Click += new System.EventHandler(this.AddRetractParam_Click);
            // 
            // toolStripLineSpeed
            // 
            this.toolStripLineSpeed.ForeColor = System.Drawing.Color.White;
            this.toolStripLineSpeed.Image = global::IxroNix.Dispensing.Properties.Resources.线段速度;
            resources.ApplyResources(this.toolStripLineSpeed, "a2m1IaUGP4");
            this.toolStripLineSpeed.Name = "a2m1IaUGP4";
            this.toolStripLineSpeed.Click += new System.EventHandler(this.AddLineSpeed_Click);
            // 
            // toolStripDelayButton
            // 
            this.toolStripDelayButton.ForeColor = System.Drawing.Color.White;
            this.toolStripDelayButton.Image = global::IxroNix.Dispensing.Properties.Resources.延时;
            resources.ApplyResources(this.toolStripDelayButton, "QyTexcNdYv");
            this.toolStripDelayButton.Name = "QyTexcNdYv";
            this.toolStripDelayButton.Click += new System.EventHandler(this.AddDelay_Click);
            // 
            // toolStripMark
            // 
            this.toolStripMark.ForeColor = System.Drawing.Color.White;
            this.toolStripMark.Image = global::IxroNix.Dispensing.Properties.Resources.标签;
            resources.ApplyResources(this.toolStripMark, "ud71OZgmZV");
            this.toolStripMark.Name = "ud71OZgmZV";
            this.toolStripMark.Click += new System.EventHandler(this.AddLabel_Click);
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
            this.toolStripAction.Click += new System.EventHandler(this.AddMove_Click);
            // 
            // toolStripDot
            // 
            this.toolStripDot.ForeColor = System.Drawing.Color.White;
            this.toolStripDot.Image = global::IxroNix.Dispensing.Properties.Resources.点涂;
            resources.ApplyResources(this.toolStripDot, "toolStripDot");
            this.toolStripDot.Name = "toolStripDot";
            this.toolStripDot.Click += new System.EventHandler(this.AddDot_Click);
            // 
            // toolStripStart
            // 
            this.toolStripStart.ForeColor = System.Drawing.Color.White;
            this.toolStripStart.Image = global::IxroNix.Dispensing.Properties.Resources.起始点;
            resources.ApplyResources(this.toolStripStart, "toolStripStart");
            this.toolStripStart.Name = "toolStripStart";
            this.toolStripStart.Click += new System.EventHandler(this.AddStartPoint_Click);
            // 
            // toolStripEnd
            // 
            this.toolStripEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripEnd.Image = global::IxroNix.Dispensing.Properties.Resources.结束点;
            resources.ApplyResources(this.toolStripEnd, "toolStripEnd");
            this.toolStripEnd.Name = "toolStripEnd";
            this.toolStripEnd.Click += new System.EventHandler(this.AddEndPoint_Click);
            // 
            // toolStripLineButton
            // 
            this.toolStripLineButton.ForeColor = System.Drawing.Color.White;
            this.toolStripLineButton.Image = global::IxroNix.Dispensing.Properties.Resources.直线;
            resources.ApplyResources(this.toolStripLineButton, "toolStripLineButton");
            this.toolStripLineButton.Name = "toolStripLineButton";
            this.toolStripLineButton.Click += new System.EventHandler(this.AddLine_Click);
            // 
            // toolStripArcPathButton
            // 
            this.toolStripArcPathButton.ForeColor = System.Drawing.Color.White;
            this.toolStripArcPathButton.Image = global::IxroNix.Dispensing.Properties.Resources.ArcPath;
            resources.ApplyResources(this.toolStripArcPathButton, "toolStripArcPathButton");
            this.toolStripArcPathButton.Name = "toolStripArcPathButton";
            this.toolStripArcPathButton.Click += new System.EventHandler(this.AddPolyline_Click);
            // 
            // toolStripArcButton
            // 
            this.toolStripArcButton.ForeColor = System.Drawing.Color.White;
            this.toolStripArcButton.Image = global::IxroNix.Dispensing.Properties.Resources.Arc;
            resources.ApplyResources(this.toolStripArcButton, "toolStripArcButton");
            this.toolStripArcButton.Name = "toolStripArcButton";
            this.toolStripArcButton.Click += new System.EventHandler(this.AddThreePointArc_Click);
            // 
            // toolStripCurveButton
            // 
            this.toolStripCurveButton.ForeColor = System.Drawing.Color.White;
            this.toolStripCurveButton.Image = global::IxroNix.Dispensing.Properties.Resources.曲线;
            resources.ApplyResources(this.toolStripCurveButton, "toolStripCurveButton");
            this.toolStripCurveButton.Name = "toolStripCurveButton";
            this.toolStripCurveButton.Click += new System.EventHandler(this.AddCurve_Click);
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
            this.toolStripTrackStart.Click += new System.EventHandler(this.AddArray_Click);
            // 
            // toolStripTrackFollow
            // 
            this.toolStripTrackFollow.ForeColor = System.Drawing.Color.White;
            this.toolStripTrackFollow.Image = global::IxroNix.Dispensing.Properties.Resources.阵列跟随;
            resources.ApplyResources(this.toolStripTrackFollow, "npo1p9gdVg");
            this.toolStripTrackFollow.Name = "npo1p9gdVg";
            this.toolStripTrackFollow.Click += new System.EventHandler(this.AddArrayFollow_Click);
            // 
            // toolStripTrackEnd
            // 
            this.toolStripTrackEnd.ForeColor = System.Drawing.Color.White;
            this.toolStripTrackEnd.Image = global::IxroNix.Dispensing.Properties.Resources.阵列结束;
            resources.ApplyResources(this.toolStripTrackEnd, "EE217HFeEL");
            this.toolStripTrackEnd.Name = "EE217HFeEL";
            this.toolStripTrackEnd.Click += new System.EventHandler(this.AddArrayEnd_Click);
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
            this.toolStripIdle.Click += new System.EventHandler(this.AddDrive_Click);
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
            this.btnShowObject});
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
#if KUKA_MAIL_FILTER
            this.toolStripFilter.Click += new System.EventHandler(this.btnFilter_Click);
#endif
            // 
            // toolStripZoomIn
            // 
            this.toolStripZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomIn.Image = global::IxroNix.Dispensing.Properties.Resources.ZoomIn;
            resources.ApplyResources(this.toolStripZoomIn, "t9Mlcefgf6");
            this.toolStripZoomIn.Name = "t9Mlcefgf6";
            this.toolStripZoomIn.Click += new System.EventHandler(this.MenuView3D_Front_Click);
            // 
            // toolStripZoomOut
            // 
            this.toolStripZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomOut.Image = global::IxroNix.Dispensing.Properties.Resources.ZoomOut;
            resources.ApplyResources(this.toolStripZoomOut, "Lholx9P14y");
            this.toolStripZoomOut.Name = "Lholx9P14y";
            this.toolStripZoomOut.Click += new System.EventHandler(this.MenuView3D_Back_Click);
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
            this.toolStripAutoRange.Click += new System.EventHandler(this.MenuView3D_Fit_Click);
            // 
            // toolStripSeparatorView2
            // 
            this.toolStripSeparatorView2.Name = "vWW1g5a3Ih";
            resources.ApplyResources(this.toolStripSeparatorView2, "vWW1g5a3Ih");
            // 
            // toolStripViewMode
            // 
            this.btnShowObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnShowObject, "kfv16GJdVv");
            this.btnShowObject.Name = "kfv16GJdVv";
            this.btnShowObject.Click += new System.EventHandler(this.MenuView3D_ShowObject_Click);
            // 
            // panelViewport
            // 
            this.panelViewport.Controls.Add(this.elementHost3DView);
            resources.ApplyResources(this.panelViewport, "j9KljoeLyw");
            this.panelViewport.Name = "j9KljoeLyw";
            // 
            // elementHost1
            // 
            this.elementHost3DView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            resources.ApplyResources(this.elementHost3DView, "elementHost1");
            this.elementHost3DView.Name = "elementHost1";
            this.elementHost3DView.Child = null;
            // 
            // toolStripSeparatorStatus
            // 
            this.toolStripSeparatorStatus.Name = "Kt515nWx3g";
            resources.ApplyResources(this.toolStripSeparatorStatus, "Kt515nWx3g");
            // 
            // myStatusStrip1
            // 
            this.StatusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            resources.ApplyResources(this.StatusStrip1, "myStatusStrip1");
            this.StatusStrip1.ForeColor = System.Drawing.Color.White;
            this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LabelPos1});
            this.StatusStrip1.Name = "myStatusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.LabelPos1.ForeColor = System.Drawing.Color.White;
            this.LabelPos1.Name = "WaveP90bXQ";
            resources.ApplyResources(this.LabelPos1, "WaveP90bXQ");
            // 
            // timerUpdateUI
            // 
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // timerInit
            // 
            this.Timer2.Interval = 20;
            this.Timer2.Tick += new System.EventHandler(this.Dj_timer_Tick);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.TableLayoutPanel4, "tableLayoutPanel4");
            this.TableLayoutPanel4.Controls.Add(this.StatusStrip1, 0, 1);
            this.TableLayoutPanel4.Controls.Add(this.splitContainerEx1, 0, 0);
            this.TableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // DisEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.TableLayoutPanel4);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DisEdit";
            this.Load += new System.EventHandler(this.DisEdit_Load);
            this.Load += new System.EventHandler(this.DisEditKuka_Load);
            // 
            // 其余由代码使用的控件：树右键菜单的剪切/粘贴/启用/禁用/点位等项、撤销/重做、点位来源与 3D 视图菜单
            // 
            this.toolStripCutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripForcePasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCopyPasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripUndoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripRedoItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripEnableItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDisableItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMoveFirstItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMoveLastItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Af8ehL0LSt = new System.Windows.Forms.ToolStripMenuItem();
            this.f8m1XVcTTJ = new System.Windows.Forms.ToolStripMenuItem();
            this.CKE1hQSNpb = new System.Windows.Forms.ToolStripMenuItem();
            this.CqMeG4ddaZ = new System.Windows.Forms.ToolStripMenuItem();
            this.aNCeCrSgtt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSaveFileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wAvegyiydt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddPointItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDeletePointItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTeachPositionItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorPoint = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparatorTeach = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripRedo = new System.Windows.Forms.ToolStripButton();
            this.deO1V3fNmT = new System.Windows.Forms.ToolStripButton();
            this.BdVemqjyDN = new System.Windows.Forms.ToolStripButton();
            this.toolStripRobotPose = new System.Windows.Forms.ToolStripButton();
            this.ToolButton1 = new System.Windows.Forms.ToolStripButton();
            this.Menu3DObject = new IxroNix.Control.Control.MyContextMenuStrip(this.components);
            this.MenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.iconContentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCutItem, this.toolStripForcePasteItem, this.toolStripCopyPasteItem, this.toolStripUndoItem, this.toolStripRedoItem, this.toolStripEnableItem, this.toolStripDisableItem, this.toolStripMoveFirstItem, this.toolStripMoveLastItem, this.Af8ehL0LSt, this.f8m1XVcTTJ, this.CKE1hQSNpb, this.CqMeG4ddaZ, this.aNCeCrSgtt, this.toolStripSaveFileItem, this.wAvegyiydt, this.toolStripSeparatorPoint, this.toolStripAddPointItem, this.toolStripDeletePointItem, this.toolStripSeparatorTeach, this.toolStripTeachPositionItem});
            this.myToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripUndo, this.toolStripRedo, this.deO1V3fNmT, this.BdVemqjyDN });
            this.myToolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripRobotPose, this.ToolButton1 });
            this.Menu3DObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MenuItem1, this.MenuItem2, this.MenuItem3, this.MenuItem4 });
            this.elementHost3DView.ContextMenuStrip = this.Menu3DObject;
            this.toolStripCutItem.Click += new System.EventHandler(this.btnCut_Click);
            this.toolStripForcePasteItem.Click += new System.EventHandler(this.btnForcePaste_Click);
            this.toolStripCopyPasteItem.Click += new System.EventHandler(this.btnCopyPaste_Click);
            this.toolStripEnableItem.Click += new System.EventHandler(this.MenuObject_Enable_Click);
            this.toolStripDisableItem.Click += new System.EventHandler(this.MenuObject_Disable_Click);
            this.toolStripMoveFirstItem.Click += new System.EventHandler(this.MenuKuka_Move1st_Click);
            this.toolStripMoveLastItem.Click += new System.EventHandler(this.MenuKuka_MoveLast_Click);
            this.toolStripSaveFileItem.Click += new System.EventHandler(this.SaveFile_Click);
            this.toolStripAddPointItem.Click += new System.EventHandler(this.AddPositionDot_Click);
            this.toolStripDeletePointItem.Click += new System.EventHandler(this.DeleteNode_Click);
            this.toolStripUndo.Click += (s, e) => ADD_Redo(treeView1); // 撤销（回退）
            this.toolStripUndoItem.Click += (s, e) => ADD_Redo(treeView1);
            this.toolStripRedo.Click += (s, e) => ADD_Undo(treeView1); // 重做
            this.toolStripRedoItem.Click += (s, e) => ADD_Undo(treeView1);
            this.toolStripRobotPose.Click += new System.EventHandler(this.TogglePointSource_Click);
            this.ToolButton1.Click += new System.EventHandler(this.ToolStripButton11_Click_1);
            this.MenuItem1.Click += new System.EventHandler(this.MenuView3D_ShowObject_Click);
            this.MenuItem2.Click += new System.EventHandler(this.MenuView3D_Front_Click);
            this.MenuItem3.Click += new System.EventHandler(this.MenuView3D_Back_Click);
            this.MenuItem4.Click += new System.EventHandler(this.MenuView3D_Fit_Click);
            // 布局（设计资源未随程序提供，这里给出最简的停靠与行列）
            this.TableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel4.ColumnCount = 1;
            this.TableLayoutPanel4.RowCount = 2;
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.splitContainerEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerEx1.Size = new System.Drawing.Size(1200, 800);
            this.splitContainerEx1.SplitterDistance = 420;
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.RowCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.SetColumnSpan(this.myToolStrip3, 2);
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelViewport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost3DView.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.StatusStrip1.ResumeLayout(false);
            this.StatusStrip1.PerformLayout();
            this.TableLayoutPanel4.ResumeLayout(false);
            this.TableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private IxroNix.Control.Control.MyToolStrip myToolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripDynamicAdjust;
        private System.Windows.Forms.ToolStripButton toolStripVolumeCompensation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripStripBackCalibration;
        private System.Windows.Forms.ToolStripButton toolStripSave;
        private System.Windows.Forms.ToolStripButton toolStripLoad;
        private System.Windows.Forms.ToolStripButton toolStripUp;
        private System.Windows.Forms.ToolStripButton toolStripDown;
        private System.Windows.Forms.ToolStripButton toolStripCopy;
        private System.Windows.Forms.ToolStripButton toolStripStick;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorScripts;
        private System.Windows.Forms.ToolStripComboBox scriptsComboBox1;
        private System.Windows.Forms.ToolStripButton toolStripScriptListImport;
        private System.Windows.Forms.ToolStripButton toolStripScriptListDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripScriptListSave;
        private System.Windows.Forms.ToolStripButton toolStripScriptListClear;
        private IxroNix.Control.Control.MyToolStrip myToolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripAddLayer;
        private System.Windows.Forms.ToolStripButton toolStripToOutputFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton toolStripSwitchGroupNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private IxroNix.Control.Control.MyContextMenuStrip iconContentContextMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripBase;
        private System.Windows.Forms.ToolStripMenuItem toolStripInit;
        private System.Windows.Forms.ToolStripMenuItem 移动选择ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDelay;
        private System.Windows.Forms.ToolStripMenuItem 点涂参数ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripPointParamItem;
        private System.Windows.Forms.ToolStripMenuItem 线段速度ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 标志ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripRegion;
        private System.Windows.Forms.ToolStripMenuItem toolStripMoveItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripRegionStart;
        private System.Windows.Forms.ToolStripMenuItem toolStripRegionEnd;
        private System.Windows.Forms.ToolStripMenuItem toolStripLine;
        private System.Windows.Forms.ToolStripMenuItem arc;
        private System.Windows.Forms.ToolStripMenuItem ArcPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripCurve;
        private System.Windows.Forms.ToolStripMenuItem toolStripDotGroup;
        private System.Windows.Forms.ToolStripMenuItem toolStripDotItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripOrbitTrack;
        private System.Windows.Forms.ToolStripMenuItem toolStripOrbitTrackStart;
        private System.Windows.Forms.ToolStripMenuItem toolStripOrbitTrackFollow;
        private System.Windows.Forms.ToolStripMenuItem toolStripOrbitTrackEnd;
        private System.Windows.Forms.ToolStripMenuItem toolStripProcess;
        private System.Windows.Forms.ToolStripMenuItem 工艺包ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDynamicAdjustItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripVolumeCompensationItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripRefresh;
        private System.Windows.Forms.ToolStripMenuItem toolStripReset;
        private System.Windows.Forms.ToolStripMenuItem toolStripDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripUpItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDownItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripCopyItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripStickItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem SetSpeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddGroupItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDel;
        private System.Windows.Forms.ToolStripSeparator 剪制方案ToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem toolStripSplitGroupItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripInsertLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMerge;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ImageList imageListIcon;
        private System.Windows.Forms.ToolStripButton toolStripMouse;
        private System.Windows.Forms.ToolStripButton toolStripMove;
        private System.Windows.Forms.ToolStripButton toolStripDotParam;
        private System.Windows.Forms.ToolStripButton toolStripPointParam;
        private System.Windows.Forms.ToolStripButton toolStripLineSpeed;
        private System.Windows.Forms.ToolStripButton toolStripDelayButton;
        private System.Windows.Forms.ToolStripButton toolStripMark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools1;
        private System.Windows.Forms.ToolStripButton toolStripAction;
        private System.Windows.Forms.ToolStripButton toolStripDot;
        private System.Windows.Forms.ToolStripButton toolStripStart;
        private System.Windows.Forms.ToolStripButton toolStripEnd;
        private System.Windows.Forms.ToolStripButton toolStripLineButton;
        private System.Windows.Forms.ToolStripButton toolStripArcPathButton;
        private System.Windows.Forms.ToolStripButton toolStripArcButton;
        private System.Windows.Forms.ToolStripButton toolStripCurveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools2;
        private System.Windows.Forms.ToolStripButton toolStripTrackStart;
        private System.Windows.Forms.ToolStripButton toolStripTrackFollow;
        private System.Windows.Forms.ToolStripButton toolStripTrackEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools3;
        private System.Windows.Forms.ToolStripButton toolStripIdle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private IxroNix.Control.Control.MyToolStrip myToolStrip4;
        private System.Windows.Forms.ToolStripButton toolStripFilter;
        private System.Windows.Forms.ToolStripButton toolStripZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorView1;
        private System.Windows.Forms.ToolStripButton toolStripAutoRange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorView2;
        private System.Windows.Forms.Panel panelViewport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripCutItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripForcePasteItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripCopyPasteItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripUndoItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripRedoItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripEnableItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDisableItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMoveFirstItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMoveLastItem;
        private System.Windows.Forms.ToolStripMenuItem Af8ehL0LSt;
        private System.Windows.Forms.ToolStripMenuItem f8m1XVcTTJ;
        private System.Windows.Forms.ToolStripMenuItem CKE1hQSNpb;
        private System.Windows.Forms.ToolStripMenuItem CqMeG4ddaZ;
        private System.Windows.Forms.ToolStripMenuItem aNCeCrSgtt;
        private System.Windows.Forms.ToolStripMenuItem toolStripSaveFileItem;
        private System.Windows.Forms.ToolStripMenuItem wAvegyiydt;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddPointItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripDeletePointItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripTeachPositionItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPoint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTeach;
        private System.Windows.Forms.ToolStripButton toolStripUndo;
        private System.Windows.Forms.ToolStripButton toolStripRedo;
        private System.Windows.Forms.ToolStripButton deO1V3fNmT;
        private System.Windows.Forms.ToolStripButton BdVemqjyDN;
        private System.Windows.Forms.ToolStripButton toolStripRobotPose;
    }
}
