using IxroNix.Control.Control;
using HelixToolkit.Wpf.SharpDX;
using static IxroNix.Dispensing.Main.DisParameter;
using PLC.Viewport;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using static IxroNix.Data.PLC;
using IxroNix.Dispensing.Dis;
using IxroNix.Dispensing.Kuka;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Main
{
    public class ParameterForm : PLCForm
    {
        public DisEdit DisEdit;
        public DisEditKuka DisEditKuka;
        public DisParameter.ParameterType Parameter;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ParameterForm()
        {
            InitializeComponent();
            CloseHide = true;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new HiddenResourceManager(typeof(ParameterForm));
            modelGroupBox = new IxroNix.Control.Control.MyGroupBox();
            modelTableLayoutPanel = new TableLayoutPanel();
            modelPathLabel = new Label();
            modelRotationCenterCTextBox = new MyTextBox();
            modelRotationCenterBTextBox = new MyTextBox();
            modelRotationCenterATextBox = new MyTextBox();
            modelRotationCenterZTextBox = new MyTextBox();
            modelRotationCenterYTextBox = new MyTextBox();
            modelRotationCenterXTextBox = new MyTextBox();
            modelPositionCTextBox = new MyTextBox();
            modelPositionBTextBox = new MyTextBox();
            modelPositionATextBox = new MyTextBox();
            modelPositionZTextBox = new MyTextBox();
            modelPositionYTextBox = new MyTextBox();
            modelPositionYLabel = new Label();
            modelPositionXLabel = new Label();
            modelPositionXUnitLabel = new Label();
            modelPositionXTextBox = new MyTextBox();
            modelPositionZLabel = new Label();
            modelPositionALabel = new Label();
            modelPositionBLabel = new Label();
            modelPositionCLabel = new Label();
            modelRotationCenterXLabel = new Label();
            modelRotationCenterYLabel = new Label();
            modelRotationCenterZLabel = new Label();
            modelRotationCenterALabel = new Label();
            modelRotationCenterBLabel = new Label();
            modelRotationCenterCLabel = new Label();
            modelPositionYUnitLabel = new Label();
            modelPositionZUnitLabel = new Label();
            modelPositionAUnitLabel = new Label();
            modelPositionBUnitLabel = new Label();
            modelPositionCUnitLabel = new Label();
            modelRotationCenterXUnitLabel = new Label();
            modelRotationCenterYUnitLabel = new Label();
            modelRotationCenterZUnitLabel = new Label();
            modelRotationCenterAUnitLabel = new Label();
            modelRotationCenterBUnitLabel = new Label();
            modelRotationCenterCUnitLabel = new Label();
            modelColorLabel = new Label();
            modelColorComboBox = new MyComboBox();
            modelPathValueLabel = new MyLabel();
            modelButtonTableLayoutPanel = new TableLayoutPanel();
            modelExportButton = new MyButton();
            modelOpenButton = new MyButton();
            needleGroupBox = new IxroNix.Control.Control.MyGroupBox();
            needleTableLayoutPanel = new TableLayoutPanel();
            needleButtonTableLayoutPanel = new TableLayoutPanel();
            needleOpenButton = new MyButton();
            needleExportButton = new MyButton();
            needlePathLabel = new Label();
            needlePositionYLabel = new Label();
            needlePositionXLabel = new Label();
            needlePositionXUnitLabel = new Label();
            needlePositionZLabel = new Label();
            needlePositionALabel = new Label();
            needlePositionBLabel = new Label();
            needlePositionCLabel = new Label();
            needleRotationCenterXLabel = new Label();
            needleRotationCenterYLabel = new Label();
            needleRotationCenterZLabel = new Label();
            needleRotationCenterALabel = new Label();
            needleRotationCenterBLabel = new Label();
            needleRotationCenterCLabel = new Label();
            needlePositionYUnitLabel = new Label();
            needlePositionZUnitLabel = new Label();
            needlePositionAUnitLabel = new Label();
            needlePositionBUnitLabel = new Label();
            needlePositionCUnitLabel = new Label();
            needleRotationCenterXUnitLabel = new Label();
            needleRotationCenterYUnitLabel = new Label();
            needleRotationCenterZUnitLabel = new Label();
            needleRotationCenterAUnitLabel = new Label();
            needleRotationCenterBUnitLabel = new Label();
            needleRotationCenterCUnitLabel = new Label();
            needleColorLabel = new Label();
            needleColorComboBox = new MyComboBox();
            needlePathValueLabel = new MyLabel();
            needleRotationCenterCTextBox = new MyTextBox();
            needlePositionXTextBox = new MyTextBox();
            needleRotationCenterBTextBox = new MyTextBox();
            needlePositionYTextBox = new MyTextBox();
            needleRotationCenterATextBox = new MyTextBox();
            needlePositionZTextBox = new MyTextBox();
            needleRotationCenterZTextBox = new MyTextBox();
            needlePositionATextBox = new MyTextBox();
            needleRotationCenterYTextBox = new MyTextBox();
            needlePositionBTextBox = new MyTextBox();
            needleRotationCenterXTextBox = new MyTextBox();
            needlePositionCTextBox = new MyTextBox();
            modelGroupBox.SuspendLayout();
            modelTableLayoutPanel.SuspendLayout();
            modelButtonTableLayoutPanel.SuspendLayout();
            needleGroupBox.SuspendLayout();
            needleTableLayoutPanel.SuspendLayout();
            needleButtonTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // modelGroupBox
            // 
            modelGroupBox.BackColor = Color.FromArgb(40, 40, 40);
            modelGroupBox.BorderColor = Color.White;
            modelGroupBox.Controls.Add(modelTableLayoutPanel);
            modelGroupBox.FlatStyle = FlatStyle.Flat;
            modelGroupBox.ForeColor = Color.White;
            componentResourceManager.ApplyResources(modelGroupBox, "t7xT3N4SeO");
            modelGroupBox.Name = "t7xT3N4SeO";
            modelGroupBox.TabStop = false;
            // 
            // modelTableLayoutPanel
            // 
            componentResourceManager.ApplyResources(modelTableLayoutPanel, "LhdTFIDXOx");
            modelTableLayoutPanel.Controls.Add(modelPathLabel, 0, 0);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterCTextBox, 1, 14);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterBTextBox, 1, 13);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterATextBox, 1, 12);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterZTextBox, 1, 11);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterYTextBox, 1, 10);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterXTextBox, 1, 9);
            modelTableLayoutPanel.Controls.Add(modelPositionCTextBox, 1, 8);
            modelTableLayoutPanel.Controls.Add(modelPositionBTextBox, 1, 7);
            modelTableLayoutPanel.Controls.Add(modelPositionATextBox, 1, 6);
            modelTableLayoutPanel.Controls.Add(modelPositionZTextBox, 1, 5);
            modelTableLayoutPanel.Controls.Add(modelPositionYTextBox, 1, 4);
            modelTableLayoutPanel.Controls.Add(modelPositionYLabel, 0, 4);
            modelTableLayoutPanel.Controls.Add(modelPositionXLabel, 0, 3);
            modelTableLayoutPanel.Controls.Add(modelPositionXUnitLabel, 2, 3);
            modelTableLayoutPanel.Controls.Add(modelPositionXTextBox, 1, 3);
            modelTableLayoutPanel.Controls.Add(modelPositionZLabel, 0, 5);
            modelTableLayoutPanel.Controls.Add(modelPositionALabel, 0, 6);
            modelTableLayoutPanel.Controls.Add(modelPositionBLabel, 0, 7);
            modelTableLayoutPanel.Controls.Add(modelPositionCLabel, 0, 8);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterXLabel, 0, 9);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterYLabel, 0, 10);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterZLabel, 0, 11);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterALabel, 0, 12);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterBLabel, 0, 13);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterCLabel, 0, 14);
            modelTableLayoutPanel.Controls.Add(modelPositionYUnitLabel, 2, 4);
            modelTableLayoutPanel.Controls.Add(modelPositionZUnitLabel, 2, 5);
            modelTableLayoutPanel.Controls.Add(modelPositionAUnitLabel, 2, 6);
            modelTableLayoutPanel.Controls.Add(modelPositionBUnitLabel, 2, 7);
            modelTableLayoutPanel.Controls.Add(modelPositionCUnitLabel, 2, 8);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterXUnitLabel, 2, 9);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterYUnitLabel, 2, 10);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterZUnitLabel, 2, 11);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterAUnitLabel, 2, 12);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterBUnitLabel, 2, 13);
            modelTableLayoutPanel.Controls.Add(modelRotationCenterCUnitLabel, 2, 14);
            modelTableLayoutPanel.Controls.Add(modelColorLabel, 0, 2);
            modelTableLayoutPanel.Controls.Add(modelColorComboBox, 1, 2);
            modelTableLayoutPanel.Controls.Add(modelPathValueLabel, 1, 0);
            modelTableLayoutPanel.Controls.Add(modelButtonTableLayoutPanel, 0, 1);
            modelTableLayoutPanel.Name = "LhdTFIDXOx";
            // 
            // modelPathLabel
            // 
            componentResourceManager.ApplyResources(modelPathLabel, "U7UTci2Vm7");
            modelPathLabel.Name = "U7UTci2Vm7";
            // 
            // modelRotationCenterCTextBox
            // 
            modelRotationCenterCTextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterCTextBox.DecimalPlaces = 3;
            modelRotationCenterCTextBox.Door = false;
            modelRotationCenterCTextBox.DoorNum = 0;
            modelRotationCenterCTextBox.EEnabled = true;
            modelRotationCenterCTextBox.ForeColor = Color.White;
            modelRotationCenterCTextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterCTextBox, "kmJT1142x8");
            modelRotationCenterCTextBox.LogName = "";
            modelRotationCenterCTextBox.Man = false;
            modelRotationCenterCTextBox.MaxDifferent = 0D;
            modelRotationCenterCTextBox.MaxNum = 360D;
            modelRotationCenterCTextBox.MinNum = 0D;
            modelRotationCenterCTextBox.Name = "kmJT1142x8";
            modelRotationCenterCTextBox.ProgramNum = 0;
            modelRotationCenterCTextBox.ReadOnly = true;
            modelRotationCenterCTextBox.TabStop = false;
            modelRotationCenterCTextBox.UnitNum = 0;
            modelRotationCenterCTextBox.UserClass = UserClass.Programmer;
            modelRotationCenterCTextBox.Value = 0D;
            modelRotationCenterCTextBox.ValueChanged += modelRotationCenterCTextBox_ValueChanged;
            // 
            // modelRotationCenterBTextBox
            // 
            modelRotationCenterBTextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterBTextBox.DecimalPlaces = 3;
            modelRotationCenterBTextBox.Door = false;
            modelRotationCenterBTextBox.DoorNum = 0;
            modelRotationCenterBTextBox.EEnabled = true;
            modelRotationCenterBTextBox.ForeColor = Color.White;
            modelRotationCenterBTextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterBTextBox, "yVVTh6p34r");
            modelRotationCenterBTextBox.LogName = "";
            modelRotationCenterBTextBox.Man = false;
            modelRotationCenterBTextBox.MaxDifferent = 0D;
            modelRotationCenterBTextBox.MaxNum = 360D;
            modelRotationCenterBTextBox.MinNum = 0D;
            modelRotationCenterBTextBox.Name = "yVVTh6p34r";
            modelRotationCenterBTextBox.ProgramNum = 0;
            modelRotationCenterBTextBox.ReadOnly = true;
            modelRotationCenterBTextBox.TabStop = false;
            modelRotationCenterBTextBox.UnitNum = 0;
            modelRotationCenterBTextBox.UserClass = UserClass.Programmer;
            modelRotationCenterBTextBox.Value = 0D;
            modelRotationCenterBTextBox.ValueChanged += modelRotationCenterBTextBox_ValueChanged;
            // 
            // modelRotationCenterATextBox
            // 
            modelRotationCenterATextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterATextBox.DecimalPlaces = 3;
            modelRotationCenterATextBox.Door = false;
            modelRotationCenterATextBox.DoorNum = 0;
            modelRotationCenterATextBox.EEnabled = true;
            modelRotationCenterATextBox.ForeColor = Color.White;
            modelRotationCenterATextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterATextBox, "XajTXkdp5r");
            modelRotationCenterATextBox.LogName = "";
            modelRotationCenterATextBox.Man = false;
            modelRotationCenterATextBox.MaxDifferent = 0D;
            modelRotationCenterATextBox.MaxNum = 360D;
            modelRotationCenterATextBox.MinNum = 0D;
            modelRotationCenterATextBox.Name = "XajTXkdp5r";
            modelRotationCenterATextBox.ProgramNum = 0;
            modelRotationCenterATextBox.ReadOnly = true;
            modelRotationCenterATextBox.TabStop = false;
            modelRotationCenterATextBox.UnitNum = 0;
            modelRotationCenterATextBox.UserClass = UserClass.Programmer;
            modelRotationCenterATextBox.Value = 0D;
            modelRotationCenterATextBox.ValueChanged += modelRotationCenterATextBox_ValueChanged;
            // 
            // modelRotationCenterZTextBox
            // 
            modelRotationCenterZTextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterZTextBox.DecimalPlaces = 3;
            modelRotationCenterZTextBox.Door = false;
            modelRotationCenterZTextBox.DoorNum = 0;
            modelRotationCenterZTextBox.EEnabled = true;
            modelRotationCenterZTextBox.ForeColor = Color.White;
            modelRotationCenterZTextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterZTextBox, "QkLT9EyfdO");
            modelRotationCenterZTextBox.LogName = "";
            modelRotationCenterZTextBox.Man = false;
            modelRotationCenterZTextBox.MaxDifferent = 0D;
            modelRotationCenterZTextBox.MaxNum = 1000D;
            modelRotationCenterZTextBox.MinNum = -1000D;
            modelRotationCenterZTextBox.Name = "QkLT9EyfdO";
            modelRotationCenterZTextBox.ProgramNum = 0;
            modelRotationCenterZTextBox.ReadOnly = true;
            modelRotationCenterZTextBox.TabStop = false;
            modelRotationCenterZTextBox.UnitNum = 0;
            modelRotationCenterZTextBox.UserClass = UserClass.Programmer;
            modelRotationCenterZTextBox.Value = 0D;
            modelRotationCenterZTextBox.ValueChanged += modelRotationCenterZTextBox_ValueChanged;
            // 
            // modelRotationCenterYTextBox
            // 
            modelRotationCenterYTextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterYTextBox.DecimalPlaces = 3;
            modelRotationCenterYTextBox.Door = false;
            modelRotationCenterYTextBox.DoorNum = 0;
            modelRotationCenterYTextBox.EEnabled = true;
            modelRotationCenterYTextBox.ForeColor = Color.White;
            modelRotationCenterYTextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterYTextBox, "OFbTEYtyqU");
            modelRotationCenterYTextBox.LogName = "";
            modelRotationCenterYTextBox.Man = false;
            modelRotationCenterYTextBox.MaxDifferent = 0D;
            modelRotationCenterYTextBox.MaxNum = 1000D;
            modelRotationCenterYTextBox.MinNum = -1000D;
            modelRotationCenterYTextBox.Name = "OFbTEYtyqU";
            modelRotationCenterYTextBox.ProgramNum = 0;
            modelRotationCenterYTextBox.ReadOnly = true;
            modelRotationCenterYTextBox.TabStop = false;
            modelRotationCenterYTextBox.UnitNum = 0;
            modelRotationCenterYTextBox.UserClass = UserClass.Programmer;
            modelRotationCenterYTextBox.Value = 0D;
            modelRotationCenterYTextBox.ValueChanged += modelRotationCenterYTextBox_ValueChanged;
            // 
            // modelRotationCenterXTextBox
            // 
            modelRotationCenterXTextBox.BackColor = Color.DodgerBlue;
            modelRotationCenterXTextBox.DecimalPlaces = 3;
            modelRotationCenterXTextBox.Door = false;
            modelRotationCenterXTextBox.DoorNum = 0;
            modelRotationCenterXTextBox.EEnabled = true;
            modelRotationCenterXTextBox.ForeColor = Color.White;
            modelRotationCenterXTextBox.Home = false;
            componentResourceManager.ApplyResources(modelRotationCenterXTextBox, "yxwTgAO8Kv");
            modelRotationCenterXTextBox.LogName = "";
            modelRotationCenterXTextBox.Man = false;
            modelRotationCenterXTextBox.MaxDifferent = 0D;
            modelRotationCenterXTextBox.MaxNum = 1000D;
            modelRotationCenterXTextBox.MinNum = -1000D;
            modelRotationCenterXTextBox.Name = "yxwTgAO8Kv";
            modelRotationCenterXTextBox.ProgramNum = 0;
            modelRotationCenterXTextBox.ReadOnly = true;
            modelRotationCenterXTextBox.TabStop = false;
            modelRotationCenterXTextBox.UnitNum = 0;
            modelRotationCenterXTextBox.UserClass = UserClass.Programmer;
            modelRotationCenterXTextBox.Value = 0D;
            modelRotationCenterXTextBox.ValueChanged += modelRotationCenterXTextBox_ValueChanged;
            // 
            // modelPositionCTextBox
            // 
            modelPositionCTextBox.BackColor = Color.DodgerBlue;
            modelPositionCTextBox.DecimalPlaces = 3;
            modelPositionCTextBox.Door = false;
            modelPositionCTextBox.DoorNum = 0;
            modelPositionCTextBox.EEnabled = true;
            modelPositionCTextBox.ForeColor = Color.White;
            modelPositionCTextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionCTextBox, "Qx8T6NwjLl");
            modelPositionCTextBox.LogName = "";
            modelPositionCTextBox.Man = false;
            modelPositionCTextBox.MaxDifferent = 0D;
            modelPositionCTextBox.MaxNum = 360D;
            modelPositionCTextBox.MinNum = 0D;
            modelPositionCTextBox.Name = "Qx8T6NwjLl";
            modelPositionCTextBox.ProgramNum = 0;
            modelPositionCTextBox.ReadOnly = true;
            modelPositionCTextBox.TabStop = false;
            modelPositionCTextBox.UnitNum = 0;
            modelPositionCTextBox.UserClass = UserClass.Programmer;
            modelPositionCTextBox.Value = 0D;
            modelPositionCTextBox.ValueChanged += modelPositionCTextBox_ValueChanged;
            // 
            // modelPositionBTextBox
            // 
            modelPositionBTextBox.BackColor = Color.DodgerBlue;
            modelPositionBTextBox.DecimalPlaces = 3;
            modelPositionBTextBox.Door = false;
            modelPositionBTextBox.DoorNum = 0;
            modelPositionBTextBox.EEnabled = true;
            modelPositionBTextBox.ForeColor = Color.White;
            modelPositionBTextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionBTextBox, "U0wTBNS9Ru");
            modelPositionBTextBox.LogName = "";
            modelPositionBTextBox.Man = false;
            modelPositionBTextBox.MaxDifferent = 0D;
            modelPositionBTextBox.MaxNum = 360D;
            modelPositionBTextBox.MinNum = 0D;
            modelPositionBTextBox.Name = "U0wTBNS9Ru";
            modelPositionBTextBox.ProgramNum = 0;
            modelPositionBTextBox.ReadOnly = true;
            modelPositionBTextBox.TabStop = false;
            modelPositionBTextBox.UnitNum = 0;
            modelPositionBTextBox.UserClass = UserClass.Programmer;
            modelPositionBTextBox.Value = 0D;
            modelPositionBTextBox.ValueChanged += modelPositionBTextBox_ValueChanged;
            // 
            // modelPositionATextBox
            // 
            modelPositionATextBox.BackColor = Color.DodgerBlue;
            modelPositionATextBox.DecimalPlaces = 3;
            modelPositionATextBox.Door = false;
            modelPositionATextBox.DoorNum = 0;
            modelPositionATextBox.EEnabled = true;
            modelPositionATextBox.ForeColor = Color.White;
            modelPositionATextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionATextBox, "EneTpMEnD5");
            modelPositionATextBox.LogName = "";
            modelPositionATextBox.Man = false;
            modelPositionATextBox.MaxDifferent = 0D;
            modelPositionATextBox.MaxNum = 360D;
            modelPositionATextBox.MinNum = 0D;
            modelPositionATextBox.Name = "EneTpMEnD5";
            modelPositionATextBox.ProgramNum = 0;
            modelPositionATextBox.ReadOnly = true;
            modelPositionATextBox.TabStop = false;
            modelPositionATextBox.UnitNum = 0;
            modelPositionATextBox.UserClass = UserClass.Programmer;
            modelPositionATextBox.Value = 0D;
            modelPositionATextBox.ValueChanged += modelPositionATextBox_ValueChanged;
            // 
            // modelPositionZTextBox
            // 
            modelPositionZTextBox.BackColor = Color.DodgerBlue;
            modelPositionZTextBox.DecimalPlaces = 3;
            modelPositionZTextBox.Door = false;
            modelPositionZTextBox.DoorNum = 0;
            modelPositionZTextBox.EEnabled = true;
            modelPositionZTextBox.ForeColor = Color.White;
            modelPositionZTextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionZTextBox, "F41T7NduWP");
            modelPositionZTextBox.LogName = "";
            modelPositionZTextBox.Man = false;
            modelPositionZTextBox.MaxDifferent = 0D;
            modelPositionZTextBox.MaxNum = 1000D;
            modelPositionZTextBox.MinNum = -1000D;
            modelPositionZTextBox.Name = "F41T7NduWP";
            modelPositionZTextBox.ProgramNum = 0;
            modelPositionZTextBox.ReadOnly = true;
            modelPositionZTextBox.TabStop = false;
            modelPositionZTextBox.UnitNum = 0;
            modelPositionZTextBox.UserClass = UserClass.Programmer;
            modelPositionZTextBox.Value = 0D;
            modelPositionZTextBox.ValueChanged += modelPositionZTextBox_ValueChanged;
            // 
            // modelPositionYTextBox
            // 
            modelPositionYTextBox.BackColor = Color.DodgerBlue;
            modelPositionYTextBox.DecimalPlaces = 3;
            modelPositionYTextBox.Door = false;
            modelPositionYTextBox.DoorNum = 0;
            modelPositionYTextBox.EEnabled = true;
            modelPositionYTextBox.ForeColor = Color.White;
            modelPositionYTextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionYTextBox, "NpPTubG7VY");
            modelPositionYTextBox.LogName = "";
            modelPositionYTextBox.Man = false;
            modelPositionYTextBox.MaxDifferent = 0D;
            modelPositionYTextBox.MaxNum = 1000D;
            modelPositionYTextBox.MinNum = -1000D;
            modelPositionYTextBox.Name = "NpPTubG7VY";
            modelPositionYTextBox.ProgramNum = 0;
            modelPositionYTextBox.ReadOnly = true;
            modelPositionYTextBox.TabStop = false;
            modelPositionYTextBox.UnitNum = 0;
            modelPositionYTextBox.UserClass = UserClass.Programmer;
            modelPositionYTextBox.Value = 0D;
            modelPositionYTextBox.ValueChanged += modelPositionYTextBox_ValueChanged;
            // 
            // modelPositionYLabel
            // 
            componentResourceManager.ApplyResources(modelPositionYLabel, "LZlTND28BI");
            modelPositionYLabel.Name = "LZlTND28BI";
            // 
            // modelPositionXLabel
            // 
            componentResourceManager.ApplyResources(modelPositionXLabel, "YNjTrjSqAt");
            modelPositionXLabel.Name = "YNjTrjSqAt";
            // 
            // modelPositionXUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionXUnitLabel, "vHlTlelb5m");
            modelPositionXUnitLabel.Name = "vHlTlelb5m";
            // 
            // modelPositionXTextBox
            // 
            modelPositionXTextBox.BackColor = Color.DodgerBlue;
            modelPositionXTextBox.DecimalPlaces = 3;
            modelPositionXTextBox.Door = false;
            modelPositionXTextBox.DoorNum = 0;
            modelPositionXTextBox.EEnabled = true;
            modelPositionXTextBox.ForeColor = Color.White;
            modelPositionXTextBox.Home = false;
            componentResourceManager.ApplyResources(modelPositionXTextBox, "tTVTeG7JeT");
            modelPositionXTextBox.LogName = "";
            modelPositionXTextBox.Man = false;
            modelPositionXTextBox.MaxDifferent = 0D;
            modelPositionXTextBox.MaxNum = 1000D;
            modelPositionXTextBox.MinNum = -1000D;
            modelPositionXTextBox.Name = "tTVTeG7JeT";
            modelPositionXTextBox.ProgramNum = 0;
            modelPositionXTextBox.ReadOnly = true;
            modelPositionXTextBox.TabStop = false;
            modelPositionXTextBox.UnitNum = 0;
            modelPositionXTextBox.UserClass = UserClass.Programmer;
            modelPositionXTextBox.Value = 0D;
            modelPositionXTextBox.ValueChanged += modelPositionXTextBox_ValueChanged;
            // 
            // modelPositionZLabel
            // 
            componentResourceManager.ApplyResources(modelPositionZLabel, "rjaT2Q7hw7");
            modelPositionZLabel.Name = "rjaT2Q7hw7";
            // 
            // modelPositionALabel
            // 
            componentResourceManager.ApplyResources(modelPositionALabel, "D6iTfF2QoW");
            modelPositionALabel.Name = "D6iTfF2QoW";
            // 
            // modelPositionBLabel
            // 
            componentResourceManager.ApplyResources(modelPositionBLabel, "AF5TkY7Dah");
            modelPositionBLabel.Name = "AF5TkY7Dah";
            // 
            // modelPositionCLabel
            // 
            componentResourceManager.ApplyResources(modelPositionCLabel, "sKWTKCE9gj");
            modelPositionCLabel.Name = "sKWTKCE9gj";
            // 
            // modelRotationCenterXLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterXLabel, "SRHTw2Kifo");
            modelRotationCenterXLabel.Name = "SRHTw2Kifo";
            // 
            // modelRotationCenterYLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterYLabel, "UmyTSUEUnu");
            modelRotationCenterYLabel.Name = "UmyTSUEUnu";
            // 
            // modelRotationCenterZLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterZLabel, "nM7TVQEjqG");
            modelRotationCenterZLabel.Name = "nM7TVQEjqG";
            // 
            // modelRotationCenterALabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterALabel, "GE4TmC7bD6");
            modelRotationCenterALabel.Name = "GE4TmC7bD6";
            // 
            // modelRotationCenterBLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterBLabel, "x7yTy7lwf5");
            modelRotationCenterBLabel.Name = "x7yTy7lwf5";
            // 
            // modelRotationCenterCLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterCLabel, "gk5TGOS0V9");
            modelRotationCenterCLabel.Name = "gk5TGOS0V9";
            // 
            // modelPositionYUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionYUnitLabel, "iniTCVs8Px");
            modelPositionYUnitLabel.Name = "iniTCVs8Px";
            // 
            // modelPositionZUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionZUnitLabel, "YcmTZo5fEL");
            modelPositionZUnitLabel.Name = "YcmTZo5fEL";
            // 
            // modelPositionAUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionAUnitLabel, "BgyTQIGQq5");
            modelPositionAUnitLabel.Name = "BgyTQIGQq5";
            // 
            // modelPositionBUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionBUnitLabel, "OUtTP62V3n");
            modelPositionBUnitLabel.Name = "OUtTP62V3n";
            // 
            // modelPositionCUnitLabel
            // 
            componentResourceManager.ApplyResources(modelPositionCUnitLabel, "is2TiK2PRl");
            modelPositionCUnitLabel.Name = "is2TiK2PRl";
            // 
            // modelRotationCenterXUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterXUnitLabel, "smvTbcBsQf");
            modelRotationCenterXUnitLabel.Name = "smvTbcBsQf";
            // 
            // modelRotationCenterYUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterYUnitLabel, "RyXTHQR8qQ");
            modelRotationCenterYUnitLabel.Name = "RyXTHQR8qQ";
            // 
            // modelRotationCenterZUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterZUnitLabel, "utgTM5HBba");
            modelRotationCenterZUnitLabel.Name = "utgTM5HBba";
            // 
            // modelRotationCenterAUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterAUnitLabel, "CB7TntC43c");
            modelRotationCenterAUnitLabel.Name = "CB7TntC43c";
            // 
            // modelRotationCenterBUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterBUnitLabel, "VvZTLPv5sn");
            modelRotationCenterBUnitLabel.Name = "VvZTLPv5sn";
            // 
            // modelRotationCenterCUnitLabel
            // 
            componentResourceManager.ApplyResources(modelRotationCenterCUnitLabel, "kmGTvOtSAF");
            modelRotationCenterCUnitLabel.Name = "kmGTvOtSAF";
            // 
            // modelColorLabel
            // 
            componentResourceManager.ApplyResources(modelColorLabel, "Bf1TxwLApl");
            modelColorLabel.Name = "Bf1TxwLApl";
            // 
            // modelColorComboBox
            // 
            componentResourceManager.ApplyResources(modelColorComboBox, "hYETRM9qrI");
            modelColorComboBox.BackColor = Color.DimGray;
            modelColorComboBox.Door = false;
            modelColorComboBox.DoorNum = 0;
            modelColorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modelColorComboBox.EEnabled = true;
            modelColorComboBox.ForeColor = Color.White;
            modelColorComboBox.FormattingEnabled = true;
            modelColorComboBox.Home = false;
            modelColorComboBox.LogName = "";
            modelColorComboBox.Man = false;
            modelColorComboBox.Name = "hYETRM9qrI";
            modelColorComboBox.ProgramNum = 0;
            modelColorComboBox.TabStop = false;
            modelColorComboBox.UnitNum = 0;
            modelColorComboBox.UserClass = UserClass.Programmer;
            modelColorComboBox.SelectedIndexChanged += modelColorComboBox_SelectedIndexChanged;
            // 
            // modelPathValueLabel
            // 
            modelPathValueLabel.BorderStyle = BorderStyle.Fixed3D;
            modelTableLayoutPanel.SetColumnSpan(modelPathValueLabel, 2);
            modelPathValueLabel.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(modelPathValueLabel, "tRmTD7WmIM");
            modelPathValueLabel.Name = "tRmTD7WmIM";
            modelTableLayoutPanel.SetRowSpan(modelPathValueLabel, 2);
            modelPathValueLabel.MouseDoubleClick += modelPathValueLabel_MouseDoubleClick;
            // 
            // modelButtonTableLayoutPanel
            // 
            componentResourceManager.ApplyResources(modelButtonTableLayoutPanel, "fpm3SfcOEb");
            modelButtonTableLayoutPanel.Controls.Add(modelExportButton, 1, 0);
            modelButtonTableLayoutPanel.Controls.Add(modelOpenButton, 0, 0);
            modelButtonTableLayoutPanel.Name = "fpm3SfcOEb";
            // 
            // modelExportButton
            // 
            modelExportButton.AutoCheck = false;
            modelExportButton.BackColor = Color.Transparent;
            modelExportButton.Checked = false;
            modelExportButton.CheckedProminent = true;
            modelExportButton.CheckedTextDifferent = false;
            modelExportButton.ColorTheme = MyButton.ColorThemeEnum.Default;
            modelExportButton.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(modelExportButton, "dCm3VJIMBw");
            modelExportButton.Door = false;
            modelExportButton.DoorNum = 0;
            modelExportButton.EEnabled = true;
            modelExportButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
            modelExportButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
            modelExportButton.ForeColor = Color.White;
            modelExportButton.Home = false;
            modelExportButton.ImageKeyNum = 0;
            modelExportButton.Man = false;
            modelExportButton.Name = "dCm3VJIMBw";
            modelExportButton.OffColor = Color.Transparent;
            modelExportButton.OnColor = Color.Transparent;
            modelExportButton.PressDownTime = 0U;
            modelExportButton.ProgramNum = 0;
            modelExportButton.StickAlign = ContentAlignment.MiddleCenter;
            modelExportButton.StickDistance = 1;
            modelExportButton.StickHeight = 0;
            modelExportButton.TabStop = false;
            modelExportButton.UnitNum = 0;
            modelExportButton.UserClass = UserClass.Programmer;
            modelExportButton.UseVisualStyleBackColor = false;
            modelExportButton.Click += modelExportButton_Click;
            // 
            // modelOpenButton
            // 
            modelOpenButton.AutoCheck = false;
            modelOpenButton.BackColor = Color.Transparent;
            modelOpenButton.Checked = false;
            modelOpenButton.CheckedProminent = true;
            modelOpenButton.CheckedTextDifferent = false;
            modelOpenButton.ColorTheme = MyButton.ColorThemeEnum.Default;
            modelOpenButton.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(modelOpenButton, "MaL3ml8q4x");
            modelOpenButton.Door = false;
            modelOpenButton.DoorNum = 0;
            modelOpenButton.EEnabled = true;
            modelOpenButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
            modelOpenButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
            modelOpenButton.ForeColor = Color.White;
            modelOpenButton.Home = false;
            modelOpenButton.ImageKeyNum = 0;
            modelOpenButton.Man = false;
            modelOpenButton.Name = "MaL3ml8q4x";
            modelOpenButton.OffColor = Color.Transparent;
            modelOpenButton.OnColor = Color.Transparent;
            modelOpenButton.PressDownTime = 0U;
            modelOpenButton.ProgramNum = 0;
            modelOpenButton.StickAlign = ContentAlignment.MiddleCenter;
            modelOpenButton.StickDistance = 1;
            modelOpenButton.StickHeight = 0;
            modelOpenButton.TabStop = false;
            modelOpenButton.UnitNum = 0;
            modelOpenButton.UserClass = UserClass.Programmer;
            modelOpenButton.UseVisualStyleBackColor = false;
            modelOpenButton.Click += modelOpenButton_Click;
            // 
            // needleGroupBox
            // 
            needleGroupBox.BackColor = Color.FromArgb(40, 40, 40);
            needleGroupBox.BorderColor = Color.White;
            needleGroupBox.Controls.Add(needleTableLayoutPanel);
            needleGroupBox.FlatStyle = FlatStyle.Flat;
            needleGroupBox.ForeColor = Color.White;
            componentResourceManager.ApplyResources(needleGroupBox, "LEDTjqXUdm");
            needleGroupBox.Name = "LEDTjqXUdm";
            needleGroupBox.TabStop = false;
            // 
            // needleTableLayoutPanel
            // 
            componentResourceManager.ApplyResources(needleTableLayoutPanel, "HfhTqZ86fd");
            needleTableLayoutPanel.Controls.Add(needleButtonTableLayoutPanel, 0, 1);
            needleTableLayoutPanel.Controls.Add(needlePathLabel, 0, 0);
            needleTableLayoutPanel.Controls.Add(needlePositionYLabel, 0, 4);
            needleTableLayoutPanel.Controls.Add(needlePositionXLabel, 0, 3);
            needleTableLayoutPanel.Controls.Add(needlePositionXUnitLabel, 2, 3);
            needleTableLayoutPanel.Controls.Add(needlePositionZLabel, 0, 5);
            needleTableLayoutPanel.Controls.Add(needlePositionALabel, 0, 6);
            needleTableLayoutPanel.Controls.Add(needlePositionBLabel, 0, 7);
            needleTableLayoutPanel.Controls.Add(needlePositionCLabel, 0, 8);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterXLabel, 0, 9);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterYLabel, 0, 10);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterZLabel, 0, 11);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterALabel, 0, 12);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterBLabel, 0, 13);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterCLabel, 0, 14);
            needleTableLayoutPanel.Controls.Add(needlePositionYUnitLabel, 2, 4);
            needleTableLayoutPanel.Controls.Add(needlePositionZUnitLabel, 2, 5);
            needleTableLayoutPanel.Controls.Add(needlePositionAUnitLabel, 2, 6);
            needleTableLayoutPanel.Controls.Add(needlePositionBUnitLabel, 2, 7);
            needleTableLayoutPanel.Controls.Add(needlePositionCUnitLabel, 2, 8);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterXUnitLabel, 2, 9);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterYUnitLabel, 2, 10);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterZUnitLabel, 2, 11);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterAUnitLabel, 2, 12);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterBUnitLabel, 2, 13);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterCUnitLabel, 2, 14);
            needleTableLayoutPanel.Controls.Add(needleColorLabel, 0, 2);
            needleTableLayoutPanel.Controls.Add(needleColorComboBox, 1, 2);
            needleTableLayoutPanel.Controls.Add(needlePathValueLabel, 1, 0);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterCTextBox, 1, 14);
            needleTableLayoutPanel.Controls.Add(needlePositionXTextBox, 1, 3);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterBTextBox, 1, 13);
            needleTableLayoutPanel.Controls.Add(needlePositionYTextBox, 1, 4);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterATextBox, 1, 12);
            needleTableLayoutPanel.Controls.Add(needlePositionZTextBox, 1, 5);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterZTextBox, 1, 11);
            needleTableLayoutPanel.Controls.Add(needlePositionATextBox, 1, 6);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterYTextBox, 1, 10);
            needleTableLayoutPanel.Controls.Add(needlePositionBTextBox, 1, 7);
            needleTableLayoutPanel.Controls.Add(needleRotationCenterXTextBox, 1, 9);
            needleTableLayoutPanel.Controls.Add(needlePositionCTextBox, 1, 8);
            needleTableLayoutPanel.Name = "HfhTqZ86fd";
            // 
            // needleButtonTableLayoutPanel
            // 
            componentResourceManager.ApplyResources(needleButtonTableLayoutPanel, "hQ13yHKm7A");
            needleButtonTableLayoutPanel.Controls.Add(needleOpenButton, 0, 0);
            needleButtonTableLayoutPanel.Controls.Add(needleExportButton, 1, 0);
            needleButtonTableLayoutPanel.Name = "hQ13yHKm7A";
            // 
            // needleOpenButton
            // 
            needleOpenButton.AutoCheck = false;
            needleOpenButton.BackColor = Color.Transparent;
            needleOpenButton.Checked = false;
            needleOpenButton.CheckedProminent = true;
            needleOpenButton.CheckedTextDifferent = false;
            needleOpenButton.ColorTheme = MyButton.ColorThemeEnum.Default;
            needleOpenButton.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(needleOpenButton, "M463GFNqvm");
            needleOpenButton.Door = false;
            needleOpenButton.DoorNum = 0;
            needleOpenButton.EEnabled = true;
            needleOpenButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
            needleOpenButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
            needleOpenButton.ForeColor = Color.White;
            needleOpenButton.Home = false;
            needleOpenButton.ImageKeyNum = 0;
            needleOpenButton.Man = false;
            needleOpenButton.Name = "M463GFNqvm";
            needleOpenButton.OffColor = Color.Transparent;
            needleOpenButton.OnColor = Color.Transparent;
            needleOpenButton.PressDownTime = 0U;
            needleOpenButton.ProgramNum = 0;
            needleOpenButton.StickAlign = ContentAlignment.MiddleCenter;
            needleOpenButton.StickDistance = 1;
            needleOpenButton.StickHeight = 0;
            needleOpenButton.TabStop = false;
            needleOpenButton.UnitNum = 0;
            needleOpenButton.UserClass = UserClass.Programmer;
            needleOpenButton.UseVisualStyleBackColor = false;
            needleOpenButton.Click += needleOpenButton_Click;
            // 
            // needleExportButton
            // 
            needleExportButton.AutoCheck = false;
            needleExportButton.BackColor = Color.Transparent;
            needleExportButton.Checked = false;
            needleExportButton.CheckedProminent = true;
            needleExportButton.CheckedTextDifferent = false;
            needleExportButton.ColorTheme = MyButton.ColorThemeEnum.Default;
            needleExportButton.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(needleExportButton, "bsQ3Cp2w0W");
            needleExportButton.Door = false;
            needleExportButton.DoorNum = 0;
            needleExportButton.EEnabled = true;
            needleExportButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(60, 60, 60);
            needleExportButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(60, 60, 60);
            needleExportButton.ForeColor = Color.White;
            needleExportButton.Home = false;
            needleExportButton.ImageKeyNum = 0;
            needleExportButton.Man = false;
            needleExportButton.Name = "bsQ3Cp2w0W";
            needleExportButton.OffColor = Color.Transparent;
            needleExportButton.OnColor = Color.Transparent;
            needleExportButton.PressDownTime = 0U;
            needleExportButton.ProgramNum = 0;
            needleExportButton.StickAlign = ContentAlignment.MiddleCenter;
            needleExportButton.StickDistance = 1;
            needleExportButton.StickHeight = 0;
            needleExportButton.TabStop = false;
            needleExportButton.UnitNum = 0;
            needleExportButton.UserClass = UserClass.Programmer;
            needleExportButton.UseVisualStyleBackColor = false;
            needleExportButton.Click += needleExportButton_Click;
            // 
            // needlePathLabel
            // 
            componentResourceManager.ApplyResources(needlePathLabel, "qK7TUEEIQh");
            needlePathLabel.Name = "qK7TUEEIQh";
            // 
            // needlePositionYLabel
            // 
            componentResourceManager.ApplyResources(needlePositionYLabel, "jJr3suJ4cX");
            needlePositionYLabel.Name = "jJr3suJ4cX";
            // 
            // needlePositionXLabel
            // 
            componentResourceManager.ApplyResources(needlePositionXLabel, "kH638y2qHk");
            needlePositionXLabel.Name = "kH638y2qHk";
            // 
            // needlePositionXUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionXUnitLabel, "IWJ35YHVBK");
            needlePositionXUnitLabel.Name = "IWJ35YHVBK";
            // 
            // needlePositionZLabel
            // 
            componentResourceManager.ApplyResources(needlePositionZLabel, "kpt3JBI2k3");
            needlePositionZLabel.Name = "kpt3JBI2k3";
            // 
            // needlePositionALabel
            // 
            componentResourceManager.ApplyResources(needlePositionALabel, "DQs3TRUBJs");
            needlePositionALabel.Name = "DQs3TRUBJs";
            // 
            // needlePositionBLabel
            // 
            componentResourceManager.ApplyResources(needlePositionBLabel, "IiX33LA2Cp");
            needlePositionBLabel.Name = "IiX33LA2Cp";
            // 
            // needlePositionCLabel
            // 
            componentResourceManager.ApplyResources(needlePositionCLabel, "Ivd3FDtxNF");
            needlePositionCLabel.Name = "Ivd3FDtxNF";
            // 
            // needleRotationCenterXLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterXLabel, "isx3rf0heb");
            needleRotationCenterXLabel.Name = "isx3rf0heb";
            // 
            // needleRotationCenterYLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterYLabel, "qVu3lRORVv");
            needleRotationCenterYLabel.Name = "qVu3lRORVv";
            // 
            // needleRotationCenterZLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterZLabel, "H5V3eweZpV");
            needleRotationCenterZLabel.Name = "H5V3eweZpV";
            // 
            // needleRotationCenterALabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterALabel, "UVk31xXVp7");
            needleRotationCenterALabel.Name = "UVk31xXVp7";
            // 
            // needleRotationCenterBLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterBLabel, "X6x3hZjtft");
            needleRotationCenterBLabel.Name = "X6x3hZjtft";
            // 
            // needleRotationCenterCLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterCLabel, "l1B3XGwYEv");
            needleRotationCenterCLabel.Name = "l1B3XGwYEv";
            // 
            // needlePositionYUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionYUnitLabel, "vnE39soGnt");
            needlePositionYUnitLabel.Name = "vnE39soGnt";
            // 
            // needlePositionZUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionZUnitLabel, "sK53EJEO30");
            needlePositionZUnitLabel.Name = "sK53EJEO30";
            // 
            // needlePositionAUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionAUnitLabel, "HdA3gJ7P0V");
            needlePositionAUnitLabel.Name = "HdA3gJ7P0V";
            // 
            // needlePositionBUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionBUnitLabel, "scj36oVdot");
            needlePositionBUnitLabel.Name = "scj36oVdot";
            // 
            // needlePositionCUnitLabel
            // 
            componentResourceManager.ApplyResources(needlePositionCUnitLabel, "Lug3BQpMN8");
            needlePositionCUnitLabel.Name = "Lug3BQpMN8";
            // 
            // needleRotationCenterXUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterXUnitLabel, "OsK3p6RHfc");
            needleRotationCenterXUnitLabel.Name = "OsK3p6RHfc";
            // 
            // needleRotationCenterYUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterYUnitLabel, "ra137TBRKM");
            needleRotationCenterYUnitLabel.Name = "ra137TBRKM";
            // 
            // needleRotationCenterZUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterZUnitLabel, "m8c3ul7ky5");
            needleRotationCenterZUnitLabel.Name = "m8c3ul7ky5";
            // 
            // needleRotationCenterAUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterAUnitLabel, "NjK3NgwUVx");
            needleRotationCenterAUnitLabel.Name = "NjK3NgwUVx";
            // 
            // needleRotationCenterBUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterBUnitLabel, "YqA32UD4GY");
            needleRotationCenterBUnitLabel.Name = "YqA32UD4GY";
            // 
            // needleRotationCenterCUnitLabel
            // 
            componentResourceManager.ApplyResources(needleRotationCenterCUnitLabel, "oP03fupm3p");
            needleRotationCenterCUnitLabel.Name = "oP03fupm3p";
            // 
            // needleColorLabel
            // 
            componentResourceManager.ApplyResources(needleColorLabel, "FOq3kw3rVl");
            needleColorLabel.Name = "FOq3kw3rVl";
            // 
            // needleColorComboBox
            // 
            componentResourceManager.ApplyResources(needleColorComboBox, "TU53KNKgOJ");
            needleColorComboBox.BackColor = Color.DimGray;
            needleColorComboBox.Door = false;
            needleColorComboBox.DoorNum = 0;
            needleColorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            needleColorComboBox.EEnabled = true;
            needleColorComboBox.ForeColor = Color.White;
            needleColorComboBox.FormattingEnabled = true;
            needleColorComboBox.Home = false;
            needleColorComboBox.LogName = "";
            needleColorComboBox.Man = false;
            needleColorComboBox.Name = "TU53KNKgOJ";
            needleColorComboBox.ProgramNum = 0;
            needleColorComboBox.TabStop = false;
            needleColorComboBox.UnitNum = 0;
            needleColorComboBox.UserClass = UserClass.Programmer;
            needleColorComboBox.SelectedIndexChanged += needleColorComboBox_SelectedIndexChanged;
            // 
            // needlePathValueLabel
            // 
            needlePathValueLabel.BorderStyle = BorderStyle.Fixed3D;
            needleTableLayoutPanel.SetColumnSpan(needlePathValueLabel, 2);
            needlePathValueLabel.CustomForeColor = Color.Empty;
            componentResourceManager.ApplyResources(needlePathValueLabel, "yVQ3wVqMqT");
            needlePathValueLabel.Name = "yVQ3wVqMqT";
            needleTableLayoutPanel.SetRowSpan(needlePathValueLabel, 2);
            needlePathValueLabel.MouseDoubleClick += needlePathValueLabel_MouseDoubleClick;
            // 
            // needleRotationCenterCTextBox
            // 
            needleRotationCenterCTextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterCTextBox.DecimalPlaces = 3;
            needleRotationCenterCTextBox.Door = false;
            needleRotationCenterCTextBox.DoorNum = 0;
            needleRotationCenterCTextBox.EEnabled = true;
            needleRotationCenterCTextBox.ForeColor = Color.White;
            needleRotationCenterCTextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterCTextBox, "ulD3AyoyhX");
            needleRotationCenterCTextBox.LogName = "";
            needleRotationCenterCTextBox.Man = false;
            needleRotationCenterCTextBox.MaxDifferent = 0D;
            needleRotationCenterCTextBox.MaxNum = 360D;
            needleRotationCenterCTextBox.MinNum = 0D;
            needleRotationCenterCTextBox.Name = "ulD3AyoyhX";
            needleRotationCenterCTextBox.ProgramNum = 0;
            needleRotationCenterCTextBox.ReadOnly = true;
            needleRotationCenterCTextBox.TabStop = false;
            needleRotationCenterCTextBox.UnitNum = 0;
            needleRotationCenterCTextBox.UserClass = UserClass.Programmer;
            needleRotationCenterCTextBox.Value = 0D;
            needleRotationCenterCTextBox.ValueChanged += needleRotationCenterCTextBox_ValueChanged;
            // 
            // needlePositionXTextBox
            // 
            needlePositionXTextBox.BackColor = Color.DodgerBlue;
            needlePositionXTextBox.DecimalPlaces = 3;
            needlePositionXTextBox.Door = false;
            needlePositionXTextBox.DoorNum = 0;
            needlePositionXTextBox.EEnabled = true;
            needlePositionXTextBox.ForeColor = Color.White;
            needlePositionXTextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionXTextBox, "uf0TY2LuRH");
            needlePositionXTextBox.LogName = "";
            needlePositionXTextBox.Man = false;
            needlePositionXTextBox.MaxDifferent = 0D;
            needlePositionXTextBox.MaxNum = 1000D;
            needlePositionXTextBox.MinNum = -1000D;
            needlePositionXTextBox.Name = "uf0TY2LuRH";
            needlePositionXTextBox.ProgramNum = 0;
            needlePositionXTextBox.ReadOnly = true;
            needlePositionXTextBox.TabStop = false;
            needlePositionXTextBox.UnitNum = 0;
            needlePositionXTextBox.UserClass = UserClass.Programmer;
            needlePositionXTextBox.Value = 0D;
            needlePositionXTextBox.ValueChanged += needlePositionXTextBox_ValueChanged;
            // 
            // needleRotationCenterBTextBox
            // 
            needleRotationCenterBTextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterBTextBox.DecimalPlaces = 3;
            needleRotationCenterBTextBox.Door = false;
            needleRotationCenterBTextBox.DoorNum = 0;
            needleRotationCenterBTextBox.EEnabled = true;
            needleRotationCenterBTextBox.ForeColor = Color.White;
            needleRotationCenterBTextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterBTextBox, "bKM30MbmMm");
            needleRotationCenterBTextBox.LogName = "";
            needleRotationCenterBTextBox.Man = false;
            needleRotationCenterBTextBox.MaxDifferent = 0D;
            needleRotationCenterBTextBox.MaxNum = 360D;
            needleRotationCenterBTextBox.MinNum = 0D;
            needleRotationCenterBTextBox.Name = "bKM30MbmMm";
            needleRotationCenterBTextBox.ProgramNum = 0;
            needleRotationCenterBTextBox.ReadOnly = true;
            needleRotationCenterBTextBox.TabStop = false;
            needleRotationCenterBTextBox.UnitNum = 0;
            needleRotationCenterBTextBox.UserClass = UserClass.Programmer;
            needleRotationCenterBTextBox.Value = 0D;
            needleRotationCenterBTextBox.ValueChanged += needleRotationCenterBTextBox_ValueChanged;
            // 
            // needlePositionYTextBox
            // 
            needlePositionYTextBox.BackColor = Color.DodgerBlue;
            needlePositionYTextBox.DecimalPlaces = 3;
            needlePositionYTextBox.Door = false;
            needlePositionYTextBox.DoorNum = 0;
            needlePositionYTextBox.EEnabled = true;
            needlePositionYTextBox.ForeColor = Color.White;
            needlePositionYTextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionYTextBox, "ARrTdV63qo");
            needlePositionYTextBox.LogName = "";
            needlePositionYTextBox.Man = false;
            needlePositionYTextBox.MaxDifferent = 0D;
            needlePositionYTextBox.MaxNum = 1000D;
            needlePositionYTextBox.MinNum = -1000D;
            needlePositionYTextBox.Name = "ARrTdV63qo";
            needlePositionYTextBox.ProgramNum = 0;
            needlePositionYTextBox.ReadOnly = true;
            needlePositionYTextBox.TabStop = false;
            needlePositionYTextBox.UnitNum = 0;
            needlePositionYTextBox.UserClass = UserClass.Programmer;
            needlePositionYTextBox.Value = 0D;
            needlePositionYTextBox.ValueChanged += needlePositionYTextBox_ValueChanged;
            // 
            // needleRotationCenterATextBox
            // 
            needleRotationCenterATextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterATextBox.DecimalPlaces = 3;
            needleRotationCenterATextBox.Door = false;
            needleRotationCenterATextBox.DoorNum = 0;
            needleRotationCenterATextBox.EEnabled = true;
            needleRotationCenterATextBox.ForeColor = Color.White;
            needleRotationCenterATextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterATextBox, "GEp3O3GAOV");
            needleRotationCenterATextBox.LogName = "";
            needleRotationCenterATextBox.Man = false;
            needleRotationCenterATextBox.MaxDifferent = 0D;
            needleRotationCenterATextBox.MaxNum = 360D;
            needleRotationCenterATextBox.MinNum = 0D;
            needleRotationCenterATextBox.Name = "GEp3O3GAOV";
            needleRotationCenterATextBox.ProgramNum = 0;
            needleRotationCenterATextBox.ReadOnly = true;
            needleRotationCenterATextBox.TabStop = false;
            needleRotationCenterATextBox.UnitNum = 0;
            needleRotationCenterATextBox.UserClass = UserClass.Programmer;
            needleRotationCenterATextBox.Value = 0D;
            needleRotationCenterATextBox.ValueChanged += needleRotationCenterATextBox_ValueChanged;
            // 
            // needlePositionZTextBox
            // 
            needlePositionZTextBox.BackColor = Color.DodgerBlue;
            needlePositionZTextBox.DecimalPlaces = 3;
            needlePositionZTextBox.Door = false;
            needlePositionZTextBox.DoorNum = 0;
            needlePositionZTextBox.EEnabled = true;
            needlePositionZTextBox.ForeColor = Color.White;
            needlePositionZTextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionZTextBox, "I03TWcFqEF");
            needlePositionZTextBox.LogName = "";
            needlePositionZTextBox.Man = false;
            needlePositionZTextBox.MaxDifferent = 0D;
            needlePositionZTextBox.MaxNum = 1000D;
            needlePositionZTextBox.MinNum = -1000D;
            needlePositionZTextBox.Name = "I03TWcFqEF";
            needlePositionZTextBox.ProgramNum = 0;
            needlePositionZTextBox.ReadOnly = true;
            needlePositionZTextBox.TabStop = false;
            needlePositionZTextBox.UnitNum = 0;
            needlePositionZTextBox.UserClass = UserClass.Programmer;
            needlePositionZTextBox.Value = 0D;
            needlePositionZTextBox.ValueChanged += needlePositionZTextBox_ValueChanged;
            // 
            // needleRotationCenterZTextBox
            // 
            needleRotationCenterZTextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterZTextBox.DecimalPlaces = 3;
            needleRotationCenterZTextBox.Door = false;
            needleRotationCenterZTextBox.DoorNum = 0;
            needleRotationCenterZTextBox.EEnabled = true;
            needleRotationCenterZTextBox.ForeColor = Color.White;
            needleRotationCenterZTextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterZTextBox, "nLa3I41et4");
            needleRotationCenterZTextBox.LogName = "";
            needleRotationCenterZTextBox.Man = false;
            needleRotationCenterZTextBox.MaxDifferent = 0D;
            needleRotationCenterZTextBox.MaxNum = 1000D;
            needleRotationCenterZTextBox.MinNum = -1000D;
            needleRotationCenterZTextBox.Name = "nLa3I41et4";
            needleRotationCenterZTextBox.ProgramNum = 0;
            needleRotationCenterZTextBox.ReadOnly = true;
            needleRotationCenterZTextBox.TabStop = false;
            needleRotationCenterZTextBox.UnitNum = 0;
            needleRotationCenterZTextBox.UserClass = UserClass.Programmer;
            needleRotationCenterZTextBox.Value = 0D;
            needleRotationCenterZTextBox.ValueChanged += needleRotationCenterZTextBox_ValueChanged;
            // 
            // needlePositionATextBox
            // 
            needlePositionATextBox.BackColor = Color.DodgerBlue;
            needlePositionATextBox.DecimalPlaces = 3;
            needlePositionATextBox.Door = false;
            needlePositionATextBox.DoorNum = 0;
            needlePositionATextBox.EEnabled = true;
            needlePositionATextBox.ForeColor = Color.White;
            needlePositionATextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionATextBox, "V6STac0KxB");
            needlePositionATextBox.LogName = "";
            needlePositionATextBox.Man = false;
            needlePositionATextBox.MaxDifferent = 0D;
            needlePositionATextBox.MaxNum = 360D;
            needlePositionATextBox.MinNum = 0D;
            needlePositionATextBox.Name = "V6STac0KxB";
            needlePositionATextBox.ProgramNum = 0;
            needlePositionATextBox.ReadOnly = true;
            needlePositionATextBox.TabStop = false;
            needlePositionATextBox.UnitNum = 0;
            needlePositionATextBox.UserClass = UserClass.Programmer;
            needlePositionATextBox.Value = 0D;
            needlePositionATextBox.ValueChanged += needlePositionATextBox_ValueChanged;
            // 
            // needleRotationCenterYTextBox
            // 
            needleRotationCenterYTextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterYTextBox.DecimalPlaces = 3;
            needleRotationCenterYTextBox.Door = false;
            needleRotationCenterYTextBox.DoorNum = 0;
            needleRotationCenterYTextBox.EEnabled = true;
            needleRotationCenterYTextBox.ForeColor = Color.White;
            needleRotationCenterYTextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterYTextBox, "jXgTznESq7");
            needleRotationCenterYTextBox.LogName = "";
            needleRotationCenterYTextBox.Man = false;
            needleRotationCenterYTextBox.MaxDifferent = 0D;
            needleRotationCenterYTextBox.MaxNum = 1000D;
            needleRotationCenterYTextBox.MinNum = -1000D;
            needleRotationCenterYTextBox.Name = "jXgTznESq7";
            needleRotationCenterYTextBox.ProgramNum = 0;
            needleRotationCenterYTextBox.ReadOnly = true;
            needleRotationCenterYTextBox.TabStop = false;
            needleRotationCenterYTextBox.UnitNum = 0;
            needleRotationCenterYTextBox.UserClass = UserClass.Programmer;
            needleRotationCenterYTextBox.Value = 0D;
            needleRotationCenterYTextBox.ValueChanged += needleRotationCenterYTextBox_ValueChanged;
            // 
            // needlePositionBTextBox
            // 
            needlePositionBTextBox.BackColor = Color.DodgerBlue;
            needlePositionBTextBox.DecimalPlaces = 3;
            needlePositionBTextBox.Door = false;
            needlePositionBTextBox.DoorNum = 0;
            needlePositionBTextBox.EEnabled = true;
            needlePositionBTextBox.ForeColor = Color.White;
            needlePositionBTextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionBTextBox, "D28T4rftUy");
            needlePositionBTextBox.LogName = "";
            needlePositionBTextBox.Man = false;
            needlePositionBTextBox.MaxDifferent = 0D;
            needlePositionBTextBox.MaxNum = 360D;
            needlePositionBTextBox.MinNum = 0D;
            needlePositionBTextBox.Name = "D28T4rftUy";
            needlePositionBTextBox.ProgramNum = 0;
            needlePositionBTextBox.ReadOnly = true;
            needlePositionBTextBox.TabStop = false;
            needlePositionBTextBox.UnitNum = 0;
            needlePositionBTextBox.UserClass = UserClass.Programmer;
            needlePositionBTextBox.Value = 0D;
            needlePositionBTextBox.ValueChanged += needlePositionBTextBox_ValueChanged;
            // 
            // needleRotationCenterXTextBox
            // 
            needleRotationCenterXTextBox.BackColor = Color.DodgerBlue;
            needleRotationCenterXTextBox.DecimalPlaces = 3;
            needleRotationCenterXTextBox.Door = false;
            needleRotationCenterXTextBox.DoorNum = 0;
            needleRotationCenterXTextBox.EEnabled = true;
            needleRotationCenterXTextBox.ForeColor = Color.White;
            needleRotationCenterXTextBox.Home = false;
            componentResourceManager.ApplyResources(needleRotationCenterXTextBox, "EfkTotUV4B");
            needleRotationCenterXTextBox.LogName = "";
            needleRotationCenterXTextBox.Man = false;
            needleRotationCenterXTextBox.MaxDifferent = 0D;
            needleRotationCenterXTextBox.MaxNum = 1000D;
            needleRotationCenterXTextBox.MinNum = -1000D;
            needleRotationCenterXTextBox.Name = "EfkTotUV4B";
            needleRotationCenterXTextBox.ProgramNum = 0;
            needleRotationCenterXTextBox.ReadOnly = true;
            needleRotationCenterXTextBox.TabStop = false;
            needleRotationCenterXTextBox.UnitNum = 0;
            needleRotationCenterXTextBox.UserClass = UserClass.Programmer;
            needleRotationCenterXTextBox.Value = 0D;
            needleRotationCenterXTextBox.ValueChanged += needleRotationCenterXTextBox_ValueChanged;
            // 
            // needlePositionCTextBox
            // 
            needlePositionCTextBox.BackColor = Color.DodgerBlue;
            needlePositionCTextBox.DecimalPlaces = 3;
            needlePositionCTextBox.Door = false;
            needlePositionCTextBox.DoorNum = 0;
            needlePositionCTextBox.EEnabled = true;
            needlePositionCTextBox.ForeColor = Color.White;
            needlePositionCTextBox.Home = false;
            componentResourceManager.ApplyResources(needlePositionCTextBox, "s7nTtR0ekq");
            needlePositionCTextBox.LogName = "";
            needlePositionCTextBox.Man = false;
            needlePositionCTextBox.MaxDifferent = 0D;
            needlePositionCTextBox.MaxNum = 360D;
            needlePositionCTextBox.MinNum = 0D;
            needlePositionCTextBox.Name = "s7nTtR0ekq";
            needlePositionCTextBox.ProgramNum = 0;
            needlePositionCTextBox.ReadOnly = true;
            needlePositionCTextBox.TabStop = false;
            needlePositionCTextBox.UnitNum = 0;
            needlePositionCTextBox.UserClass = UserClass.Programmer;
            needlePositionCTextBox.Value = 0D;
            needlePositionCTextBox.ValueChanged += needlePositionCTextBox_ValueChanged;
            // 
            // ParameterForm
            // 
            componentResourceManager.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(needleGroupBox);
            Controls.Add(modelGroupBox);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ParameterForm";
            Load += Form1_Load;
            LayoutGroups();
            modelGroupBox.ResumeLayout(false);
            modelTableLayoutPanel.ResumeLayout(false);
            modelTableLayoutPanel.PerformLayout();
            modelButtonTableLayoutPanel.ResumeLayout(false);
            needleGroupBox.ResumeLayout(false);
            needleTableLayoutPanel.ResumeLayout(false);
            needleTableLayoutPanel.PerformLayout();
            needleButtonTableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// 布局（原布局在资源文件中，资源不可得）：左料体、右针头，各表三列（名称、数值、单位），按钮表两列。
        /// </summary>
        private void LayoutGroups()
        {
            ClientSize = new Size(760, 540);
            modelGroupBox.Dock = DockStyle.Left;
            modelGroupBox.Width = 380;
            needleGroupBox.Dock = DockStyle.Fill;
            foreach (TableLayoutPanel table in new[] { modelTableLayoutPanel, needleTableLayoutPanel, modelButtonTableLayoutPanel, needleButtonTableLayoutPanel })
            {
                bool buttons = table == modelButtonTableLayoutPanel || table == needleButtonTableLayoutPanel;
                table.Dock = DockStyle.Fill;
                table.ColumnCount = buttons ? 2 : 3;
                table.RowCount = buttons ? 1 : 15;
                for (int i = 0; i < table.ColumnCount; i++)
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, buttons ? 50 : new[] { 40, 45, 15 }[i]));
                for (int i = 0; i < table.RowCount; i++)
                    table.RowStyles.Add(new RowStyle(SizeType.Absolute, buttons ? 30 : 33));
                foreach (System.Windows.Forms.Control control in table.Controls)
                    control.Dock = DockStyle.Fill;
            }
        }

        #endregion

        #region Main

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (DisEdit != null)
            {
                Parameter = DisEdit.Parameter;
            }

            modelPathValueLabel.Text = Parameter.ModelFilePath;
            needlePathValueLabel.Text = Parameter.NeedleModelFilePath;

            modelColorComboBox.Items.Clear();
            needleColorComboBox.Items.Clear();
            foreach (var item in HelixToolkit.Wpf.SharpDX.DiffuseMaterials.Materials)
            {
                modelColorComboBox.Items.Add(item.Name);
                needleColorComboBox.Items.Add(item.Name);
            }
            modelColorComboBox.SelectedIndex = modelColorComboBox.Items.IndexOf(Parameter.ModelColor);
            needleColorComboBox.SelectedIndex = needleColorComboBox.Items.IndexOf(Parameter.NeedleModelColor);

            modelPositionXTextBox.Value = Parameter.ModelPosition.X;
            modelPositionYTextBox.Value = Parameter.ModelPosition.Y;
            modelPositionZTextBox.Value = Parameter.ModelPosition.Z;
            modelPositionATextBox.Value = Parameter.ModelPosition.A;
            modelPositionBTextBox.Value = Parameter.ModelPosition.B;
            modelPositionCTextBox.Value = Parameter.ModelPosition.C;

            modelRotationCenterXTextBox.Value = Parameter.ModelRotationCenter.X;
            modelRotationCenterYTextBox.Value = Parameter.ModelRotationCenter.Y;
            modelRotationCenterZTextBox.Value = Parameter.ModelRotationCenter.Z;
            modelRotationCenterATextBox.Value = Parameter.ModelRotationCenter.A;
            modelRotationCenterBTextBox.Value = Parameter.ModelRotationCenter.B;
            modelRotationCenterCTextBox.Value = Parameter.ModelRotationCenter.C;

            needlePositionXTextBox.Value = Parameter.NeedleModelPosition.X;
            needlePositionYTextBox.Value = Parameter.NeedleModelPosition.Y;
            needlePositionZTextBox.Value = Parameter.NeedleModelPosition.Z;
            needlePositionATextBox.Value = Parameter.NeedleModelPosition.A;
            needlePositionBTextBox.Value = Parameter.NeedleModelPosition.B;
            needlePositionCTextBox.Value = Parameter.NeedleModelPosition.C;

            needleRotationCenterXTextBox.Value = Parameter.NeedleModelRotationCenter.X;
            needleRotationCenterYTextBox.Value = Parameter.NeedleModelRotationCenter.Y;
            needleRotationCenterZTextBox.Value = Parameter.NeedleModelRotationCenter.Z;
            needleRotationCenterATextBox.Value = Parameter.NeedleModelRotationCenter.A;
            needleRotationCenterBTextBox.Value = Parameter.NeedleModelRotationCenter.B;
            needleRotationCenterCTextBox.Value = Parameter.NeedleModelRotationCenter.C;

            isInit = true;
        }

        #endregion
        #region Path

        /// <summary>
        /// 料体路径 右键双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPathValueLabel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (isInit && e.Button == MouseButtons.Right)
            {
                modelPathValueLabel.Text = "";
                Parameter.ModelFilePath = null;
                Parameter.IsModelUpdate = true;
                RefreshParameter();
            }
        }

        /// <summary>
        /// 料体路径 左键单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelOpenButton_Click(object sender, EventArgs e)
        {
            if (isInit)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog() { ReadOnlyChecked = true })
                {
                    openFileDialog.Filter = "Model file(*.OBJ)|*.OBJ";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.InitialDirectory = Base.AppDataPath + @"/Model";
                    if (!System.IO.Directory.Exists(openFileDialog.InitialDirectory))
                    {
                        System.IO.Directory.CreateDirectory(openFileDialog.InitialDirectory);
                    }

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileName != Parameter.ModelFilePath)
                        {
                            modelPathValueLabel.Text = openFileDialog.FileName;
                            Parameter.ModelFilePath = openFileDialog.FileName;
                            Parameter.IsModelUpdate = true;
                            RefreshParameter();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导出STL文件 料体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelExportButton_Click(object sender, EventArgs e)
        {
            if (isInit)
            {
                ModelContour3D model;
                if (DisEdit != null)
                {
                    if (DisEdit.Model == null)
                        return;
                    if (DisEdit.Model.GeometryModel == null)
                        return;
                    if (DisEdit.Model.GeometryModel.Geometry == null)
                        return;
                    if (DisEdit.Model.GeometryModel.Geometry.Positions.Count == 0)
                        return;

                    model = DisEdit.Model;
                }
                else
                {
                    return;
                }

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "Model file(*.STL)|*.STL";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.InitialDirectory = Base.AppDataPath + @"/Model";
                    if (!System.IO.Directory.Exists(saveFileDialog.InitialDirectory))
                    {
                        System.IO.Directory.CreateDirectory(saveFileDialog.InitialDirectory);
                    }

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (model.ToStlFile(saveFileDialog.FileName))
                        {
                            Language.MessageBox.Show(this, new Language.Message("提示", "导出成功", "Hint", "Export succeeded", "提示", "导出成功"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 料体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                string name = modelColorComboBox.SelectedItem.ToString();
                if (name != Parameter.ModelColor)
                {
                    Parameter.ModelColor = name;
                    Parameter.IsModelColorUpdate = true;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionXTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.X != modelPositionXTextBox.Value)
                {
                    point6D.X = modelPositionXTextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionYTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.Y != modelPositionYTextBox.Value)
                {
                    point6D.Y = modelPositionYTextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 Z
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionZTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.Z != modelPositionZTextBox.Value)
                {
                    point6D.Z = modelPositionZTextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 A
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionATextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.A != modelPositionATextBox.Value)
                {
                    point6D.A = modelPositionATextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionBTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.B != modelPositionBTextBox.Value)
                {
                    point6D.B = modelPositionBTextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体位置 C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelPositionCTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelPosition;
                if (point6D.C != modelPositionCTextBox.Value)
                {
                    point6D.C = modelPositionCTextBox.Value;
                    Parameter.ModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterXTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.X != modelRotationCenterXTextBox.Value)
                {
                    point6D.X = modelRotationCenterXTextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterYTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.Y != modelRotationCenterYTextBox.Value)
                {
                    point6D.Y = modelRotationCenterYTextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 Z
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterZTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.Z != modelRotationCenterZTextBox.Value)
                {
                    point6D.Z = modelRotationCenterZTextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 A
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterATextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.A != modelRotationCenterATextBox.Value)
                {
                    point6D.A = modelRotationCenterATextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterBTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.B != modelRotationCenterBTextBox.Value)
                {
                    point6D.B = modelRotationCenterBTextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 料体旋转中心 C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void modelRotationCenterCTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.ModelRotationCenter;
                if (point6D.C != modelRotationCenterCTextBox.Value)
                {
                    point6D.C = modelRotationCenterCTextBox.Value;
                    Parameter.ModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体路径 右键双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePathValueLabel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                needlePathValueLabel.Text = "";
                Parameter.NeedleModelFilePath = null;
                Parameter.IsNeedleModelUpdate = true;
                RefreshParameter();
            }
        }

        /// <summary>
        /// 针体路径 左键单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleOpenButton_Click(object sender, EventArgs e)
        {
            if (isInit)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog() { ReadOnlyChecked = true })
                {
                    openFileDialog.Filter = "Model file(*.OBJ)|*.OBJ";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.InitialDirectory = Base.AppDataPath + @"/Model";
                    if (!System.IO.Directory.Exists(openFileDialog.InitialDirectory))
                    {
                        System.IO.Directory.CreateDirectory(openFileDialog.InitialDirectory);
                    }

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileName != Parameter.NeedleModelFilePath)
                        {
                            needlePathValueLabel.Text = openFileDialog.FileName;
                            Parameter.NeedleModelFilePath = openFileDialog.FileName;
                            Parameter.IsNeedleModelUpdate = true;
                            RefreshParameter();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 导出STL文件 针体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleExportButton_Click(object sender, EventArgs e)
        {
            if (isInit)
            {
                ModelContour3D model;
                if (DisEdit != null)
                {
                    if (DisEdit.NeedleModel.Children.Count < 2)
                        return;
                    ModelContour3D modelContour3D = DisEdit.NeedleModel.Children[1] as ModelContour3D;
                    if (modelContour3D == null)
                        return;
                    model = modelContour3D;
                }
                else
                {
                    return;
                }

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "Model file(*.STL)|*.STL";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.InitialDirectory = Base.AppDataPath + @"/Model";
                    if (!System.IO.Directory.Exists(saveFileDialog.InitialDirectory))
                    {
                        System.IO.Directory.CreateDirectory(saveFileDialog.InitialDirectory);
                    }

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (model.ToStlFile(saveFileDialog.FileName))
                        {
                            Language.MessageBox.Show(this, new Language.Message("提示", "导出成功", "Hint", "Export succeeded", "提示", "导出成功"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 针体颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                string name = needleColorComboBox.SelectedItem.ToString();
                if (name != Parameter.NeedleModelColor)
                {
                    Parameter.NeedleModelColor = name;
                    Parameter.IsNeedleModelColorUpdate = true;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionXTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.X != needlePositionXTextBox.Value)
                {
                    point6D.X = needlePositionXTextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionYTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.Y != needlePositionYTextBox.Value)
                {
                    point6D.Y = needlePositionYTextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 Z
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionZTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.Z != needlePositionZTextBox.Value)
                {
                    point6D.Z = needlePositionZTextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 A
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionATextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.A != needlePositionATextBox.Value)
                {
                    point6D.A = needlePositionATextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionBTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.B != needlePositionBTextBox.Value)
                {
                    point6D.B = needlePositionBTextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体位置 C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needlePositionCTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelPosition;
                if (point6D.C != needlePositionCTextBox.Value)
                {
                    point6D.C = needlePositionCTextBox.Value;
                    Parameter.NeedleModelPosition = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 X
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterXTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.X != needleRotationCenterXTextBox.Value)
                {
                    point6D.X = needleRotationCenterXTextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 Y
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterYTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.Y != needleRotationCenterYTextBox.Value)
                {
                    point6D.Y = needleRotationCenterYTextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 Z
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterZTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.Z != needleRotationCenterZTextBox.Value)
                {
                    point6D.Z = needleRotationCenterZTextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 A
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterATextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.A != needleRotationCenterATextBox.Value)
                {
                    point6D.A = needleRotationCenterATextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 B
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterBTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.B != needleRotationCenterBTextBox.Value)
                {
                    point6D.B = needleRotationCenterBTextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        /// <summary>
        /// 针体旋转中心 C
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void needleRotationCenterCTextBox_ValueChanged(object sender, EventArgs e)
        {
            if (isInit)
            {
                Point6D point6D = Parameter.NeedleModelRotationCenter;
                if (point6D.C != needleRotationCenterCTextBox.Value)
                {
                    point6D.C = needleRotationCenterCTextBox.Value;
                    Parameter.NeedleModelRotationCenter = point6D;
                    RefreshParameter();
                }
            }
        }

        #endregion
        #region Paremete

        /// <summary>
        /// 刷新参数
        /// </summary>
        private void RefreshParameter()
        {
            if (DisEdit != null)
            {
                DisEdit.Parameter = Parameter;
                DisParameter.ParameterType.Write(DisEdit);
                DisEdit.ShowObjectEx();
                DisEdit.ShowRunCurveEx();
            }
        }

        #endregion
        #region Privated field

        private bool isInit = false;//是否初始化

        private IxroNix.Control.Control.MyGroupBox modelGroupBox;//库体组
        private TableLayoutPanel modelTableLayoutPanel;//库体面板
        private Label modelPathLabel;
        private MyTextBox modelRotationCenterCTextBox;
        private MyTextBox modelRotationCenterBTextBox;
        private MyTextBox modelRotationCenterATextBox;
        private MyTextBox modelRotationCenterZTextBox;
        private MyTextBox modelRotationCenterYTextBox;
        private MyTextBox modelRotationCenterXTextBox;
        private MyTextBox modelPositionCTextBox;
        private MyTextBox modelPositionBTextBox;
        private MyTextBox modelPositionATextBox;
        private MyTextBox modelPositionZTextBox;
        private MyTextBox modelPositionYTextBox;
        private Label modelPositionYLabel;
        private Label modelPositionZLabel;
        private Label modelPositionALabel;
        private Label modelPositionBLabel;
        private Label modelPositionCLabel;
        private Label modelRotationCenterXLabel;
        private Label modelRotationCenterYLabel;
        private Label modelRotationCenterZLabel;
        private Label modelRotationCenterALabel;
        private Label modelRotationCenterBLabel;
        private Label modelRotationCenterCLabel;
        private Label modelPositionYUnitLabel;
        private Label modelPositionZUnitLabel;
        private Label modelPositionAUnitLabel;
        private Label modelPositionBUnitLabel;
        private Label modelPositionCUnitLabel;
        private Label modelRotationCenterXUnitLabel;
        private Label modelRotationCenterYUnitLabel;
        private Label modelRotationCenterZUnitLabel;
        private Label modelRotationCenterAUnitLabel;
        private Label modelRotationCenterBUnitLabel;
        private Label modelRotationCenterCUnitLabel;
        private Label modelColorLabel;
        private MyComboBox modelColorComboBox;
        private MyLabel modelPathValueLabel;
        private TableLayoutPanel modelButtonTableLayoutPanel;
        private MyButton modelExportButton;
        private MyButton modelOpenButton;
        private IxroNix.Control.Control.MyGroupBox needleGroupBox;
        private TableLayoutPanel needleTableLayoutPanel;
        private Label needlePathLabel;
        private MyTextBox needlePositionXTextBox;
        private MyTextBox needlePositionYTextBox;
        private MyTextBox needlePositionZTextBox;
        private MyTextBox needlePositionATextBox;
        private MyTextBox needlePositionBTextBox;
        private MyTextBox needlePositionCTextBox;
        private MyTextBox needleRotationCenterXTextBox;
        private MyTextBox needleRotationCenterYTextBox;
        private MyTextBox needleRotationCenterZTextBox;
        private MyTextBox needleRotationCenterATextBox;
        private MyTextBox needleRotationCenterBTextBox;
        private Label needlePositionYLabel;
        private Label needlePositionXLabel;
        private Label needlePositionXUnitLabel;
        private MyTextBox needleRotationCenterCTextBox;
        private Label needlePositionZLabel;
        private Label needlePositionALabel;
        private Label needlePositionBLabel;
        private Label needlePositionCLabel;
        private Label needleRotationCenterXLabel;
        private Label needleRotationCenterYLabel;
        private Label needleRotationCenterZLabel;
        private Label needleRotationCenterALabel;
        private Label needleRotationCenterBLabel;
        private Label needleRotationCenterCLabel;
        private Label needlePositionYUnitLabel;
        private Label needlePositionZUnitLabel;
        private Label needlePositionAUnitLabel;
        private Label needlePositionBUnitLabel;
        private Label needlePositionCUnitLabel;
        private Label needleRotationCenterXUnitLabel;
        private Label needleRotationCenterYUnitLabel;
        private Label needleRotationCenterZUnitLabel;
        private Label needleRotationCenterAUnitLabel;
        private Label needleRotationCenterBUnitLabel;
        private Label needleRotationCenterCUnitLabel;
        private Label needleColorLabel;
        private MyComboBox needleColorComboBox;
        private MyLabel needlePathValueLabel;
        private Label modelPositionXLabel;
        private Label modelPositionXUnitLabel;
        private MyTextBox modelPositionXTextBox;
        private TableLayoutPanel needleButtonTableLayoutPanel;
        private MyButton needleOpenButton;
        private MyButton needleExportButton;

        #endregion
    }
}
