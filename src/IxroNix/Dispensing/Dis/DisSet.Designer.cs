using System;
using IxroNix.Control;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Control.Forms;
using IxroNix.Data;
using IxroNix.YKM;

namespace IxroNix.Dispensing.Dis
{
    public class DisSet : System.Windows.Forms.UserControl
    {

        #region 元素

        public int GroupIndex;

        public IxroNix.Control.Control.PLCNumInput LZ等待位置;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.Label label87;
        public IxroNix.Control.Control.PLCNumInput L排胶Z;
        public System.Windows.Forms.Label label88;
        public System.Windows.Forms.Label label83;
        public IxroNix.Control.Control.PLCNumInput D擦胶次数;
        public System.Windows.Forms.Label label78;
        public System.Windows.Forms.Label label63;
        public IxroNix.Control.Control.PLCNumInput D卷带计数;
        public System.Windows.Forms.Label label64;
        public IxroNix.Control.Control.PLCNumInput D擦胶距离;
        public System.Windows.Forms.Label label70;
        public System.Windows.Forms.Label label71;
        public IxroNix.Control.Control.PLCNumInput D卷带距离;
        public System.Windows.Forms.Label label73;
        public System.Windows.Forms.Label label74;
        public IxroNix.Control.Control.PLCNumInput D提醒距离;
        public System.Windows.Forms.Label label76;
        public System.Windows.Forms.Label label77;
        public System.Windows.Forms.Label label57;
        public IxroNix.Control.Control.PLCNumInput L排胶X;
        public System.Windows.Forms.Label label58;
        public IxroNix.Control.Control.PLCNumInput L擦胶X;
        public System.Windows.Forms.Label label59;
        public System.Windows.Forms.Label label60;
        public System.Windows.Forms.Label label61;
        public IxroNix.Control.Control.PLCNumInput L擦胶Z;
        public System.Windows.Forms.Label label62;
        public IxroNix.Control.Control.PLCNumInput D校准吐胶;
        public System.Windows.Forms.Label label90;
        public System.Windows.Forms.Label label91;
        public IxroNix.Control.Control.PLCNumInput D排胶时间;
        public System.Windows.Forms.Label label80;
        public System.Windows.Forms.Label label81;
        public IxroNix.Control.Control.PLCNumInput D喷液时间;
        public System.Windows.Forms.Label label84;
        public System.Windows.Forms.Label label85;
        public System.Windows.Forms.Label label86;
        public IxroNix.Control.Control.PLCNumInput D喷液间隔;
        public System.Windows.Forms.Label label89;
        public System.Windows.Forms.Label label72;
        public IxroNix.Control.Control.PLCNumInput D擦胶间隔;
        public System.Windows.Forms.Label label75;
        public System.Windows.Forms.Label luv3;
        public IxroNix.Control.Control.PLCNumInput L固化位置A;
        public System.Windows.Forms.Label luv4;
        public IxroNix.Control.Control.PLCNumInput L取料位置A;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.Label label51;
        public IxroNix.Control.Control.PLCNumInput L放料位置A;
        public System.Windows.Forms.Label label52;
        public IxroNix.Control.Control.PLCNumInput L间距A;
        public System.Windows.Forms.Label 间距AText1;
        public System.Windows.Forms.Label 间距AText;
        public System.Windows.Forms.Label label53;
        public IxroNix.Control.Control.PLCNumInput L基准AZ;
        public System.Windows.Forms.Label label54;
        public IxroNix.Control.Control.PLCNumInput L基准AX;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.Label label35;
        public IxroNix.Control.Control.PLCNumInput L基准AY;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.Label luv5;
        public IxroNix.Control.Control.PLCNumInput L固化位置B;
        public System.Windows.Forms.Label luv6;
        public IxroNix.Control.Control.PLCNumInput L取料位置B;
        public System.Windows.Forms.Label label67;
        public System.Windows.Forms.Label label68;
        public System.Windows.Forms.Label label79;
        public IxroNix.Control.Control.PLCNumInput L放料位置B;
        public System.Windows.Forms.Label label82;
        public IxroNix.Control.Control.PLCNumInput L间距B;
        public System.Windows.Forms.Label 间距BText1;
        public System.Windows.Forms.Label 间距BText;
        public System.Windows.Forms.Label label55;
        public IxroNix.Control.Control.PLCNumInput L基准BZ;
        public System.Windows.Forms.Label label56;
        public IxroNix.Control.Control.PLCNumInput L基准BX;
        public System.Windows.Forms.Label label47;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.Label label49;
        public IxroNix.Control.Control.PLCNumInput L基准BY;
        public System.Windows.Forms.Label label50;

        #endregion

        #region 构造函数

        public DisSet()
        {
            this.InitializeComponent();//控件初始化
            this.LayoutRows();//设计器资源未随代码提供：逐行排布
            BaseTheme.ThemeChage += ThemeChange;/*订阅事件*/
        }



        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public IxroNix.Control.Control.MyTabControl myTabControl1;
        public System.Windows.Forms.TabPage 常规;

        public System.Windows.Forms.TabPage 擦胶;

        private System.Windows.Forms.TabPage 喷液;

        public System.Windows.Forms.TabPage 平台A;

        public IxroNix.Control.Control.MyGroupBox myGroupBoxA1;


        public System.Windows.Forms.TabPage 平台B;

        public IxroNix.Control.Control.MyGroupBox myGroupBox8;


        public IxroNix.Control.Control.MyGroupBox myGroupBox5;

        public IxroNix.Control.Control.MyGroupBox myGroupBox6;

        #endregion

        #region 控件初始化

        #region InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisSet));
            this.myTabControl1 = new IxroNix.Control.Control.MyTabControl();
            this.常规 = new System.Windows.Forms.TabPage();
            this.LZ等待位置 = new IxroNix.Control.Control.PLCNumInput();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.擦胶 = new System.Windows.Forms.TabPage();
            this.label87 = new System.Windows.Forms.Label();
            this.L排胶Z = new IxroNix.Control.Control.PLCNumInput();
            this.label88 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.D擦胶次数 = new IxroNix.Control.Control.PLCNumInput();
            this.label78 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.D卷带计数 = new IxroNix.Control.Control.PLCNumInput();
            this.label64 = new System.Windows.Forms.Label();
            this.D擦胶距离 = new IxroNix.Control.Control.PLCNumInput();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.D卷带距离 = new IxroNix.Control.Control.PLCNumInput();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.D提醒距离 = new IxroNix.Control.Control.PLCNumInput();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.L排胶X = new IxroNix.Control.Control.PLCNumInput();
            this.label58 = new System.Windows.Forms.Label();
            this.L擦胶X = new IxroNix.Control.Control.PLCNumInput();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.L擦胶Z = new IxroNix.Control.Control.PLCNumInput();
            this.label62 = new System.Windows.Forms.Label();
            this.喷液 = new System.Windows.Forms.TabPage();
            this.D校准吐胶 = new IxroNix.Control.Control.PLCNumInput();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.D排胶时间 = new IxroNix.Control.Control.PLCNumInput();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.D喷液时间 = new IxroNix.Control.Control.PLCNumInput();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.D喷液间隔 = new IxroNix.Control.Control.PLCNumInput();
            this.label89 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.D擦胶间隔 = new IxroNix.Control.Control.PLCNumInput();
            this.label75 = new System.Windows.Forms.Label();
            this.平台A = new System.Windows.Forms.TabPage();
            this.myGroupBox5 = new IxroNix.Control.Control.MyGroupBox();
            this.luv3 = new System.Windows.Forms.Label();
            this.L固化位置A = new IxroNix.Control.Control.PLCNumInput();
            this.luv4 = new System.Windows.Forms.Label();
            this.L取料位置A = new IxroNix.Control.Control.PLCNumInput();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.L放料位置A = new IxroNix.Control.Control.PLCNumInput();
            this.label52 = new System.Windows.Forms.Label();
            this.myGroupBoxA1 = new IxroNix.Control.Control.MyGroupBox();
            this.L间距A = new IxroNix.Control.Control.PLCNumInput();
            this.间距AText1 = new System.Windows.Forms.Label();
            this.间距AText = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.L基准AZ = new IxroNix.Control.Control.PLCNumInput();
            this.label54 = new System.Windows.Forms.Label();
            this.L基准AX = new IxroNix.Control.Control.PLCNumInput();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.L基准AY = new IxroNix.Control.Control.PLCNumInput();
            this.label36 = new System.Windows.Forms.Label();
            this.平台B = new System.Windows.Forms.TabPage();
            this.myGroupBox6 = new IxroNix.Control.Control.MyGroupBox();
            this.luv5 = new System.Windows.Forms.Label();
            this.L固化位置B = new IxroNix.Control.Control.PLCNumInput();
            this.luv6 = new System.Windows.Forms.Label();
            this.L取料位置B = new IxroNix.Control.Control.PLCNumInput();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.L放料位置B = new IxroNix.Control.Control.PLCNumInput();
            this.label82 = new System.Windows.Forms.Label();
            this.myGroupBox8 = new IxroNix.Control.Control.MyGroupBox();
            this.L间距B = new IxroNix.Control.Control.PLCNumInput();
            this.间距BText1 = new System.Windows.Forms.Label();
            this.间距BText = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.L基准BZ = new IxroNix.Control.Control.PLCNumInput();
            this.label56 = new System.Windows.Forms.Label();
            this.L基准BX = new IxroNix.Control.Control.PLCNumInput();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.L基准BY = new IxroNix.Control.Control.PLCNumInput();
            this.label50 = new System.Windows.Forms.Label();
            this.myTabControl1.SuspendLayout();
            this.常规.SuspendLayout();
            this.擦胶.SuspendLayout();
            this.喷液.SuspendLayout();
            this.平台A.SuspendLayout();
            this.myGroupBox5.SuspendLayout();
            this.myGroupBoxA1.SuspendLayout();
            this.平台B.SuspendLayout();
            this.myGroupBox6.SuspendLayout();
            this.myGroupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // myTabControl1
            // 
            this.myTabControl1.Controls.Add(this.常规);
            this.myTabControl1.Controls.Add(this.擦胶);
            this.myTabControl1.Controls.Add(this.喷液);
            this.myTabControl1.Controls.Add(this.平台A);
            this.myTabControl1.Controls.Add(this.平台B);
            resources.ApplyResources(this.myTabControl1, "myTabControl1");
            this.myTabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.myTabControl1.ForeColor = System.Drawing.Color.White;
            this.myTabControl1.Name = "myTabControl1";
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // 常规
            // 
            this.常规.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.常规.Controls.Add(this.LZ等待位置);
            this.常规.Controls.Add(this.label20);
            this.常规.Controls.Add(this.label19);
            this.常规.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.常规, "常规");
            this.常规.Name = "常规";
            // 
            // LZ等待位置
            // 
            this.LZ等待位置.Addr = 0;
            this.LZ等待位置.AddrMaxMin = -1;
            this.LZ等待位置.BackColor = System.Drawing.Color.DodgerBlue;
            this.LZ等待位置.DecimalPlaces = ((ushort)(3));
            this.LZ等待位置.Door = false;
            this.LZ等待位置.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.LZ等待位置.EEnabled = true;
            this.LZ等待位置.ForeColor = System.Drawing.Color.White;
            this.LZ等待位置.Home = false;
            resources.ApplyResources(this.LZ等待位置, "LZ等待位置");
            this.LZ等待位置.LogName = "YUNKONG_DATA寄存器";
            this.LZ等待位置.Man = false;
            this.LZ等待位置.MaxDifferent = 0D;
            this.LZ等待位置.Maximum = 100D;
            this.LZ等待位置.Minimum = 0D;
            this.LZ等待位置.Name = "LZ等待位置";
            this.LZ等待位置.ProgramNum = 0;
            this.LZ等待位置.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.LZ等待位置.TabStop = false;
            this.LZ等待位置.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.LZ等待位置.UnitNum = 0;
            this.LZ等待位置.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.LZ等待位置.WriteEnabled = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // 擦胶
            // 
            this.擦胶.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.擦胶.Controls.Add(this.label87);
            this.擦胶.Controls.Add(this.L排胶Z);
            this.擦胶.Controls.Add(this.label88);
            this.擦胶.Controls.Add(this.label83);
            this.擦胶.Controls.Add(this.D擦胶次数);
            this.擦胶.Controls.Add(this.label78);
            this.擦胶.Controls.Add(this.label63);
            this.擦胶.Controls.Add(this.D卷带计数);
            this.擦胶.Controls.Add(this.label64);
            this.擦胶.Controls.Add(this.D擦胶距离);
            this.擦胶.Controls.Add(this.label70);
            this.擦胶.Controls.Add(this.label71);
            this.擦胶.Controls.Add(this.D卷带距离);
            this.擦胶.Controls.Add(this.label73);
            this.擦胶.Controls.Add(this.label74);
            this.擦胶.Controls.Add(this.D提醒距离);
            this.擦胶.Controls.Add(this.label76);
            this.擦胶.Controls.Add(this.label77);
            this.擦胶.Controls.Add(this.label57);
            this.擦胶.Controls.Add(this.L排胶X);
            this.擦胶.Controls.Add(this.label58);
            this.擦胶.Controls.Add(this.L擦胶X);
            this.擦胶.Controls.Add(this.label59);
            this.擦胶.Controls.Add(this.label60);
            this.擦胶.Controls.Add(this.label61);
            this.擦胶.Controls.Add(this.L擦胶Z);
            this.擦胶.Controls.Add(this.label62);
            this.擦胶.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.擦胶, "擦胶");
            this.擦胶.Name = "擦胶";
            // 
            // label87
            // 
            resources.ApplyResources(this.label87, "label87");
            this.label87.Name = "label87";
            // 
            // L排胶Z
            // 
            this.L排胶Z.Addr = 0;
            this.L排胶Z.AddrMaxMin = -1;
            this.L排胶Z.BackColor = System.Drawing.Color.DodgerBlue;
            this.L排胶Z.DecimalPlaces = ((ushort)(3));
            this.L排胶Z.Door = false;
            this.L排胶Z.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L排胶Z.EEnabled = true;
            this.L排胶Z.ForeColor = System.Drawing.Color.White;
            this.L排胶Z.Home = false;
            resources.ApplyResources(this.L排胶Z, "L排胶Z");
            this.L排胶Z.LogName = "YUNKONG_DATA寄存器";
            this.L排胶Z.Man = false;
            this.L排胶Z.MaxDifferent = 0D;
            this.L排胶Z.Maximum = 100D;
            this.L排胶Z.Minimum = 0D;
            this.L排胶Z.Name = "L排胶Z";
            this.L排胶Z.ProgramNum = 0;
            this.L排胶Z.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L排胶Z.TabStop = false;
            this.L排胶Z.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L排胶Z.UnitNum = 0;
            this.L排胶Z.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.L排胶Z.WriteEnabled = true;
            // 
            // label88
            // 
            resources.ApplyResources(this.label88, "label88");
            this.label88.Name = "label88";
            // 
            // label83
            // 
            resources.ApplyResources(this.label83, "label83");
            this.label83.Name = "label83";
            // 
            // D擦胶次数
            // 
            this.D擦胶次数.Addr = 0;
            this.D擦胶次数.AddrMaxMin = -1;
            this.D擦胶次数.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶次数.DecimalPlaces = ((ushort)(0));
            this.D擦胶次数.Door = false;
            this.D擦胶次数.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D擦胶次数.EEnabled = true;
            this.D擦胶次数.ForeColor = System.Drawing.Color.White;
            this.D擦胶次数.Home = false;
            resources.ApplyResources(this.D擦胶次数, "D擦胶次数");
            this.D擦胶次数.LogName = "YUNKONG_DATA寄存器";
            this.D擦胶次数.Man = false;
            this.D擦胶次数.MaxDifferent = 0D;
            this.D擦胶次数.Maximum = 100D;
            this.D擦胶次数.Minimum = 0D;
            this.D擦胶次数.Name = "D擦胶次数";
            this.D擦胶次数.ProgramNum = 0;
            this.D擦胶次数.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D擦胶次数.TabStop = false;
            this.D擦胶次数.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D擦胶次数.UnitNum = 0;
            this.D擦胶次数.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D擦胶次数.WriteEnabled = true;
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // D卷带计数
            // 
            this.D卷带计数.Addr = 0;
            this.D卷带计数.AddrMaxMin = -1;
            this.D卷带计数.BackColor = System.Drawing.Color.DodgerBlue;
            this.D卷带计数.DecimalPlaces = ((ushort)(0));
            this.D卷带计数.Door = false;
            this.D卷带计数.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D卷带计数.EEnabled = true;
            this.D卷带计数.ForeColor = System.Drawing.Color.White;
            this.D卷带计数.Home = false;
            resources.ApplyResources(this.D卷带计数, "D卷带计数");
            this.D卷带计数.LogName = "YUNKONG_DATA寄存器";
            this.D卷带计数.Man = false;
            this.D卷带计数.MaxDifferent = 0D;
            this.D卷带计数.Maximum = 100D;
            this.D卷带计数.Minimum = 0D;
            this.D卷带计数.Name = "D卷带计数";
            this.D卷带计数.ProgramNum = 0;
            this.D卷带计数.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D卷带计数.TabStop = false;
            this.D卷带计数.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D卷带计数.UnitNum = 0;
            this.D卷带计数.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D卷带计数.WriteEnabled = true;
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // D擦胶距离
            // 
            this.D擦胶距离.Addr = 0;
            this.D擦胶距离.AddrMaxMin = -1;
            this.D擦胶距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶距离.DecimalPlaces = ((ushort)(3));
            this.D擦胶距离.Door = false;
            this.D擦胶距离.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D擦胶距离.EEnabled = true;
            this.D擦胶距离.ForeColor = System.Drawing.Color.White;
            this.D擦胶距离.Home = false;
            resources.ApplyResources(this.D擦胶距离, "D擦胶距离");
            this.D擦胶距离.LogName = "YUNKONG_DATA寄存器";
            this.D擦胶距离.Man = false;
            this.D擦胶距离.MaxDifferent = 0D;
            this.D擦胶距离.Maximum = 100D;
            this.D擦胶距离.Minimum = 0D;
            this.D擦胶距离.Name = "D擦胶距离";
            this.D擦胶距离.ProgramNum = 0;
            this.D擦胶距离.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D擦胶距离.TabStop = false;
            this.D擦胶距离.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D擦胶距离.UnitNum = 0;
            this.D擦胶距离.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D擦胶距离.WriteEnabled = true;
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // D卷带距离
            // 
            this.D卷带距离.Addr = 0;
            this.D卷带距离.AddrMaxMin = -1;
            this.D卷带距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D卷带距离.DecimalPlaces = ((ushort)(3));
            this.D卷带距离.Door = false;
            this.D卷带距离.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D卷带距离.EEnabled = true;
            this.D卷带距离.ForeColor = System.Drawing.Color.White;
            this.D卷带距离.Home = false;
            resources.ApplyResources(this.D卷带距离, "D卷带距离");
            this.D卷带距离.LogName = "YUNKONG_DATA寄存器";
            this.D卷带距离.Man = false;
            this.D卷带距离.MaxDifferent = 0D;
            this.D卷带距离.Maximum = 100D;
            this.D卷带距离.Minimum = 0D;
            this.D卷带距离.Name = "D卷带距离";
            this.D卷带距离.ProgramNum = 0;
            this.D卷带距离.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D卷带距离.TabStop = false;
            this.D卷带距离.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D卷带距离.UnitNum = 0;
            this.D卷带距离.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D卷带距离.WriteEnabled = true;
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // D提醒距离
            // 
            this.D提醒距离.Addr = 0;
            this.D提醒距离.AddrMaxMin = -1;
            this.D提醒距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D提醒距离.DecimalPlaces = ((ushort)(0));
            this.D提醒距离.Door = false;
            this.D提醒距离.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D提醒距离.EEnabled = true;
            this.D提醒距离.ForeColor = System.Drawing.Color.White;
            this.D提醒距离.Home = false;
            resources.ApplyResources(this.D提醒距离, "D提醒距离");
            this.D提醒距离.LogName = "YUNKONG_DATA寄存器";
            this.D提醒距离.Man = false;
            this.D提醒距离.MaxDifferent = 0D;
            this.D提醒距离.Maximum = 100D;
            this.D提醒距离.Minimum = 0D;
            this.D提醒距离.Name = "D提醒距离";
            this.D提醒距离.ProgramNum = 0;
            this.D提醒距离.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D提醒距离.TabStop = false;
            this.D提醒距离.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D提醒距离.UnitNum = 0;
            this.D提醒距离.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D提醒距离.WriteEnabled = true;
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // L排胶X
            // 
            this.L排胶X.Addr = 0;
            this.L排胶X.AddrMaxMin = -1;
            this.L排胶X.BackColor = System.Drawing.Color.DodgerBlue;
            this.L排胶X.DecimalPlaces = ((ushort)(3));
            this.L排胶X.Door = false;
            this.L排胶X.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L排胶X.EEnabled = true;
            this.L排胶X.ForeColor = System.Drawing.Color.White;
            this.L排胶X.Home = false;
            resources.ApplyResources(this.L排胶X, "L排胶X");
            this.L排胶X.LogName = "YUNKONG_DATA寄存器";
            this.L排胶X.Man = false;
            this.L排胶X.MaxDifferent = 0D;
            this.L排胶X.Maximum = 100D;
            this.L排胶X.Minimum = 0D;
            this.L排胶X.Name = "L排胶X";
            this.L排胶X.ProgramNum = 0;
            this.L排胶X.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L排胶X.TabStop = false;
            this.L排胶X.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L排胶X.UnitNum = 0;
            this.L排胶X.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.L排胶X.WriteEnabled = true;
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // L擦胶X
            // 
            this.L擦胶X.Addr = 0;
            this.L擦胶X.AddrMaxMin = -1;
            this.L擦胶X.BackColor = System.Drawing.Color.DodgerBlue;
            this.L擦胶X.DecimalPlaces = ((ushort)(3));
            this.L擦胶X.Door = false;
            this.L擦胶X.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L擦胶X.EEnabled = true;
            this.L擦胶X.ForeColor = System.Drawing.Color.White;
            this.L擦胶X.Home = false;
            resources.ApplyResources(this.L擦胶X, "L擦胶X");
            this.L擦胶X.LogName = "YUNKONG_DATA寄存器";
            this.L擦胶X.Man = false;
            this.L擦胶X.MaxDifferent = 0D;
            this.L擦胶X.Maximum = 100D;
            this.L擦胶X.Minimum = 0D;
            this.L擦胶X.Name = "L擦胶X";
            this.L擦胶X.ProgramNum = 0;
            this.L擦胶X.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L擦胶X.TabStop = false;
            this.L擦胶X.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L擦胶X.UnitNum = 0;
            this.L擦胶X.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.L擦胶X.WriteEnabled = true;
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // L擦胶Z
            // 
            this.L擦胶Z.Addr = 0;
            this.L擦胶Z.AddrMaxMin = -1;
            this.L擦胶Z.BackColor = System.Drawing.Color.DodgerBlue;
            this.L擦胶Z.DecimalPlaces = ((ushort)(3));
            this.L擦胶Z.Door = false;
            this.L擦胶Z.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L擦胶Z.EEnabled = true;
            this.L擦胶Z.ForeColor = System.Drawing.Color.White;
            this.L擦胶Z.Home = false;
            resources.ApplyResources(this.L擦胶Z, "L擦胶Z");
            this.L擦胶Z.LogName = "YUNKONG_DATA寄存器";
            this.L擦胶Z.Man = false;
            this.L擦胶Z.MaxDifferent = 0D;
            this.L擦胶Z.Maximum = 100D;
            this.L擦胶Z.Minimum = 0D;
            this.L擦胶Z.Name = "L擦胶Z";
            this.L擦胶Z.ProgramNum = 0;
            this.L擦胶Z.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L擦胶Z.TabStop = false;
            this.L擦胶Z.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L擦胶Z.UnitNum = 0;
            this.L擦胶Z.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.L擦胶Z.WriteEnabled = true;
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // 喷液
            // 
            this.喷液.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.喷液.Controls.Add(this.D校准吐胶);
            this.喷液.Controls.Add(this.label90);
            this.喷液.Controls.Add(this.label91);
            this.喷液.Controls.Add(this.D排胶时间);
            this.喷液.Controls.Add(this.label80);
            this.喷液.Controls.Add(this.label81);
            this.喷液.Controls.Add(this.D喷液时间);
            this.喷液.Controls.Add(this.label84);
            this.喷液.Controls.Add(this.label85);
            this.喷液.Controls.Add(this.label86);
            this.喷液.Controls.Add(this.D喷液间隔);
            this.喷液.Controls.Add(this.label89);
            this.喷液.Controls.Add(this.label72);
            this.喷液.Controls.Add(this.D擦胶间隔);
            this.喷液.Controls.Add(this.label75);
            this.喷液.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.喷液, "d0FpehBrnc");
            this.喷液.Name = "d0FpehBrnc";
            // 
            // D校准吐胶
            // 
            this.D校准吐胶.Addr = 0;
            this.D校准吐胶.AddrMaxMin = -1;
            this.D校准吐胶.BackColor = System.Drawing.Color.DodgerBlue;
            this.D校准吐胶.DecimalPlaces = ((ushort)(2));
            this.D校准吐胶.Door = false;
            this.D校准吐胶.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D校准吐胶.EEnabled = true;
            this.D校准吐胶.ForeColor = System.Drawing.Color.White;
            this.D校准吐胶.Home = false;
            resources.ApplyResources(this.D校准吐胶, "D校准吐胶");
            this.D校准吐胶.LogName = "YUNKONG_DATA寄存器";
            this.D校准吐胶.Man = false;
            this.D校准吐胶.MaxDifferent = 0D;
            this.D校准吐胶.Maximum = 100D;
            this.D校准吐胶.Minimum = 0D;
            this.D校准吐胶.Name = "D校准吐胶";
            this.D校准吐胶.ProgramNum = 0;
            this.D校准吐胶.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D校准吐胶.TabStop = false;
            this.D校准吐胶.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D校准吐胶.UnitNum = 0;
            this.D校准吐胶.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D校准吐胶.WriteEnabled = true;
            // 
            // label90
            // 
            resources.ApplyResources(this.label90, "label90");
            this.label90.Name = "label90";
            // 
            // label91
            // 
            resources.ApplyResources(this.label91, "label91");
            this.label91.Name = "label91";
            // 
            // D排胶时间
            // 
            this.D排胶时间.Addr = 0;
            this.D排胶时间.AddrMaxMin = -1;
            this.D排胶时间.BackColor = System.Drawing.Color.DodgerBlue;
            this.D排胶时间.DecimalPlaces = ((ushort)(2));
            this.D排胶时间.Door = false;
            this.D排胶时间.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D排胶时间.EEnabled = true;
            this.D排胶时间.ForeColor = System.Drawing.Color.White;
            this.D排胶时间.Home = false;
            resources.ApplyResources(this.D排胶时间, "D排胶时间");
            this.D排胶时间.LogName = "YUNKONG_DATA寄存器";
            this.D排胶时间.Man = false;
            this.D排胶时间.MaxDifferent = 0D;
            this.D排胶时间.Maximum = 100D;
            this.D排胶时间.Minimum = 0D;
            this.D排胶时间.Name = "D排胶时间";
            this.D排胶时间.ProgramNum = 0;
            this.D排胶时间.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D排胶时间.TabStop = false;
            this.D排胶时间.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D排胶时间.UnitNum = 0;
            this.D排胶时间.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D排胶时间.WriteEnabled = true;
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // D喷液时间
            // 
            this.D喷液时间.Addr = 0;
            this.D喷液时间.AddrMaxMin = -1;
            this.D喷液时间.BackColor = System.Drawing.Color.DodgerBlue;
            this.D喷液时间.DecimalPlaces = ((ushort)(2));
            this.D喷液时间.Door = false;
            this.D喷液时间.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D喷液时间.EEnabled = true;
            this.D喷液时间.ForeColor = System.Drawing.Color.White;
            this.D喷液时间.Home = false;
            resources.ApplyResources(this.D喷液时间, "D喷液时间");
            this.D喷液时间.LogName = "YUNKONG_DATA寄存器";
            this.D喷液时间.Man = false;
            this.D喷液时间.MaxDifferent = 0D;
            this.D喷液时间.Maximum = 100D;
            this.D喷液时间.Minimum = 0D;
            this.D喷液时间.Name = "D喷液时间";
            this.D喷液时间.ProgramNum = 0;
            this.D喷液时间.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D喷液时间.TabStop = false;
            this.D喷液时间.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D喷液时间.UnitNum = 0;
            this.D喷液时间.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D喷液时间.WriteEnabled = true;
            // 
            // label84
            // 
            resources.ApplyResources(this.label84, "label84");
            this.label84.Name = "label84";
            // 
            // label85
            // 
            resources.ApplyResources(this.label85, "label85");
            this.label85.Name = "label85";
            // 
            // label86
            // 
            resources.ApplyResources(this.label86, "label86");
            this.label86.Name = "label86";
            // 
            // D喷液间隔
            // 
            this.D喷液间隔.Addr = 0;
            this.D喷液间隔.AddrMaxMin = -1;
            this.D喷液间隔.BackColor = System.Drawing.Color.DodgerBlue;
            this.D喷液间隔.DecimalPlaces = ((ushort)(0));
            this.D喷液间隔.Door = false;
            this.D喷液间隔.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D喷液间隔.EEnabled = true;
            this.D喷液间隔.ForeColor = System.Drawing.Color.White;
            this.D喷液间隔.Home = false;
            resources.ApplyResources(this.D喷液间隔, "D喷液间隔");
            this.D喷液间隔.LogName = "YUNKONG_DATA寄存器";
            this.D喷液间隔.Man = false;
            this.D喷液间隔.MaxDifferent = 0D;
            this.D喷液间隔.Maximum = 100D;
            this.D喷液间隔.Minimum = 0D;
            this.D喷液间隔.Name = "D喷液间隔";
            this.D喷液间隔.ProgramNum = 0;
            this.D喷液间隔.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D喷液间隔.TabStop = false;
            this.D喷液间隔.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D喷液间隔.UnitNum = 0;
            this.D喷液间隔.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D喷液间隔.WriteEnabled = true;
            // 
            // label89
            // 
            resources.ApplyResources(this.label89, "label89");
            this.label89.Name = "label89";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // D擦胶间隔
            // 
            this.D擦胶间隔.Addr = 0;
            this.D擦胶间隔.AddrMaxMin = -1;
            this.D擦胶间隔.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶间隔.DecimalPlaces = ((ushort)(0));
            this.D擦胶间隔.Door = false;
            this.D擦胶间隔.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.D擦胶间隔.EEnabled = true;
            this.D擦胶间隔.ForeColor = System.Drawing.Color.White;
            this.D擦胶间隔.Home = false;
            resources.ApplyResources(this.D擦胶间隔, "D擦胶间隔");
            this.D擦胶间隔.LogName = "YUNKONG_DATA寄存器";
            this.D擦胶间隔.Man = false;
            this.D擦胶间隔.MaxDifferent = 0D;
            this.D擦胶间隔.Maximum = 100D;
            this.D擦胶间隔.Minimum = 0D;
            this.D擦胶间隔.Name = "D擦胶间隔";
            this.D擦胶间隔.ProgramNum = 0;
            this.D擦胶间隔.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.D擦胶间隔.TabStop = false;
            this.D擦胶间隔.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.D擦胶间隔.UnitNum = 0;
            this.D擦胶间隔.UserClass = IxroNix.Data.PLC.UserClass.设备工程师;
            this.D擦胶间隔.WriteEnabled = true;
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // 平台A
            // 
            this.平台A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.平台A.Controls.Add(this.myGroupBox5);
            this.平台A.Controls.Add(this.myGroupBoxA1);
            this.平台A.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.平台A, "平台A");
            this.平台A.Name = "平台A";
            // 
            // myGroupBox5
            // 
            this.myGroupBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.myGroupBox5.BorderColor = System.Drawing.Color.White;
            this.myGroupBox5.Controls.Add(this.luv3);
            this.myGroupBox5.Controls.Add(this.L固化位置A);
            this.myGroupBox5.Controls.Add(this.luv4);
            this.myGroupBox5.Controls.Add(this.L取料位置A);
            this.myGroupBox5.Controls.Add(this.label25);
            this.myGroupBox5.Controls.Add(this.label27);
            this.myGroupBox5.Controls.Add(this.label51);
            this.myGroupBox5.Controls.Add(this.L放料位置A);
            this.myGroupBox5.Controls.Add(this.label52);
            this.myGroupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myGroupBox5.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.myGroupBox5, "myGroupBox5");
            this.myGroupBox5.Name = "myGroupBox5";
            this.myGroupBox5.TabStop = false;
            // 
            // luv3
            // 
            resources.ApplyResources(this.luv3, "luv3");
            this.luv3.Name = "luv3";
            // 
            // L固化位置A
            // 
            this.L固化位置A.Addr = 0;
            this.L固化位置A.AddrMaxMin = -1;
            this.L固化位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L固化位置A.DecimalPlaces = ((ushort)(3));
            this.L固化位置A.Door = false;
            this.L固化位置A.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L固化位置A.EEnabled = true;
            this.L固化位置A.ForeColor = System.Drawing.Color.White;
            this.L固化位置A.Home = false;
            resources.ApplyResources(this.L固化位置A, "L固化位置A");
            this.L固化位置A.LogName = "YUNKONG_DATA寄存器";
            this.L固化位置A.Man = false;
            this.L固化位置A.MaxDifferent = 0D;
            this.L固化位置A.Maximum = 100D;
            this.L固化位置A.Minimum = 0D;
            this.L固化位置A.Name = "L固化位置A";
            this.L固化位置A.ProgramNum = 0;
            this.L固化位置A.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L固化位置A.TabStop = false;
            this.L固化位置A.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L固化位置A.UnitNum = 0;
            this.L固化位置A.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L固化位置A.WriteEnabled = true;
            // 
            // luv4
            // 
            resources.ApplyResources(this.luv4, "luv4");
            this.luv4.Name = "luv4";
            // 
            // L取料位置A
            // 
            this.L取料位置A.Addr = 0;
            this.L取料位置A.AddrMaxMin = -1;
            this.L取料位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L取料位置A.DecimalPlaces = ((ushort)(3));
            this.L取料位置A.Door = false;
            this.L取料位置A.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L取料位置A.EEnabled = true;
            this.L取料位置A.ForeColor = System.Drawing.Color.White;
            this.L取料位置A.Home = false;
            resources.ApplyResources(this.L取料位置A, "L取料位置A");
            this.L取料位置A.LogName = "YUNKONG_DATA寄存器";
            this.L取料位置A.Man = false;
            this.L取料位置A.MaxDifferent = 0D;
            this.L取料位置A.Maximum = 100D;
            this.L取料位置A.Minimum = 0D;
            this.L取料位置A.Name = "L取料位置A";
            this.L取料位置A.ProgramNum = 0;
            this.L取料位置A.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L取料位置A.TabStop = false;
            this.L取料位置A.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L取料位置A.UnitNum = 0;
            this.L取料位置A.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L取料位置A.WriteEnabled = true;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // L放料位置A
            // 
            this.L放料位置A.Addr = 0;
            this.L放料位置A.AddrMaxMin = -1;
            this.L放料位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L放料位置A.DecimalPlaces = ((ushort)(3));
            this.L放料位置A.Door = false;
            this.L放料位置A.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L放料位置A.EEnabled = true;
            this.L放料位置A.ForeColor = System.Drawing.Color.White;
            this.L放料位置A.Home = false;
            resources.ApplyResources(this.L放料位置A, "L放料位置A");
            this.L放料位置A.LogName = "YUNKONG_DATA寄存器";
            this.L放料位置A.Man = false;
            this.L放料位置A.MaxDifferent = 0D;
            this.L放料位置A.Maximum = 100D;
            this.L放料位置A.Minimum = 0D;
            this.L放料位置A.Name = "L放料位置A";
            this.L放料位置A.ProgramNum = 0;
            this.L放料位置A.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L放料位置A.TabStop = false;
            this.L放料位置A.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L放料位置A.UnitNum = 0;
            this.L放料位置A.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L放料位置A.WriteEnabled = true;
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // myGroupBoxA1
            // 
            this.myGroupBoxA1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.myGroupBoxA1.BorderColor = System.Drawing.Color.White;
            this.myGroupBoxA1.Controls.Add(this.L间距A);
            this.myGroupBoxA1.Controls.Add(this.间距AText1);
            this.myGroupBoxA1.Controls.Add(this.间距AText);
            this.myGroupBoxA1.Controls.Add(this.label53);
            this.myGroupBoxA1.Controls.Add(this.L基准AZ);
            this.myGroupBoxA1.Controls.Add(this.label54);
            this.myGroupBoxA1.Controls.Add(this.L基准AX);
            this.myGroupBoxA1.Controls.Add(this.label31);
            this.myGroupBoxA1.Controls.Add(this.label33);
            this.myGroupBoxA1.Controls.Add(this.label35);
            this.myGroupBoxA1.Controls.Add(this.L基准AY);
            this.myGroupBoxA1.Controls.Add(this.label36);
            this.myGroupBoxA1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myGroupBoxA1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.myGroupBoxA1, "myGroupBoxA1");
            this.myGroupBoxA1.Name = "myGroupBoxA1";
            this.myGroupBoxA1.TabStop = false;
            // 
            // L间距A
            // 
            this.L间距A.Addr = 0;
            this.L间距A.AddrMaxMin = -1;
            this.L间距A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L间距A.DecimalPlaces = ((ushort)(3));
            this.L间距A.Door = false;
            this.L间距A.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L间距A.EEnabled = true;
            this.L间距A.ForeColor = System.Drawing.Color.White;
            this.L间距A.Home = false;
            resources.ApplyResources(this.L间距A, "L间距A");
            this.L间距A.LogName = "YUNKONG_DATA寄存器";
            this.L间距A.Man = false;
            this.L间距A.MaxDifferent = 0D;
            this.L间距A.Maximum = 100D;
            this.L间距A.Minimum = 0D;
            this.L间距A.Name = "L间距A";
            this.L间距A.ProgramNum = 0;
            this.L间距A.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L间距A.TabStop = false;
            this.L间距A.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L间距A.UnitNum = 0;
            this.L间距A.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L间距A.WriteEnabled = true;
            // 
            // 间距AText1
            // 
            resources.ApplyResources(this.间距AText1, "间距AText1");
            this.间距AText1.Name = "间距AText1";
            // 
            // 间距AText
            // 
            resources.ApplyResources(this.间距AText, "间距AText");
            this.间距AText.Name = "间距AText";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // L基准AZ
            // 
            this.L基准AZ.Addr = 0;
            this.L基准AZ.AddrMaxMin = -1;
            this.L基准AZ.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AZ.DecimalPlaces = ((ushort)(3));
            this.L基准AZ.Door = false;
            this.L基准AZ.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准AZ.EEnabled = true;
            this.L基准AZ.ForeColor = System.Drawing.Color.White;
            this.L基准AZ.Home = false;
            resources.ApplyResources(this.L基准AZ, "L基准AZ");
            this.L基准AZ.LogName = "YUNKONG_DATA寄存器";
            this.L基准AZ.Man = false;
            this.L基准AZ.MaxDifferent = 0D;
            this.L基准AZ.Maximum = 100D;
            this.L基准AZ.Minimum = 0D;
            this.L基准AZ.Name = "L基准AZ";
            this.L基准AZ.ProgramNum = 0;
            this.L基准AZ.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准AZ.TabStop = false;
            this.L基准AZ.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准AZ.UnitNum = 0;
            this.L基准AZ.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准AZ.WriteEnabled = true;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // L基准AX
            // 
            this.L基准AX.Addr = 0;
            this.L基准AX.AddrMaxMin = -1;
            this.L基准AX.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AX.DecimalPlaces = ((ushort)(3));
            this.L基准AX.Door = false;
            this.L基准AX.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准AX.EEnabled = true;
            this.L基准AX.ForeColor = System.Drawing.Color.White;
            this.L基准AX.Home = false;
            resources.ApplyResources(this.L基准AX, "L基准AX");
            this.L基准AX.LogName = "YUNKONG_DATA寄存器";
            this.L基准AX.Man = false;
            this.L基准AX.MaxDifferent = 0D;
            this.L基准AX.Maximum = 100D;
            this.L基准AX.Minimum = 0D;
            this.L基准AX.Name = "L基准AX";
            this.L基准AX.ProgramNum = 0;
            this.L基准AX.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准AX.TabStop = false;
            this.L基准AX.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准AX.UnitNum = 0;
            this.L基准AX.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准AX.WriteEnabled = true;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // L基准AY
            // 
            this.L基准AY.Addr = 0;
            this.L基准AY.AddrMaxMin = -1;
            this.L基准AY.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AY.DecimalPlaces = ((ushort)(3));
            this.L基准AY.Door = false;
            this.L基准AY.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准AY.EEnabled = true;
            this.L基准AY.ForeColor = System.Drawing.Color.White;
            this.L基准AY.Home = false;
            resources.ApplyResources(this.L基准AY, "L基准AY");
            this.L基准AY.LogName = "YUNKONG_DATA寄存器";
            this.L基准AY.Man = false;
            this.L基准AY.MaxDifferent = 0D;
            this.L基准AY.Maximum = 100D;
            this.L基准AY.Minimum = 0D;
            this.L基准AY.Name = "L基准AY";
            this.L基准AY.ProgramNum = 0;
            this.L基准AY.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准AY.TabStop = false;
            this.L基准AY.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准AY.UnitNum = 0;
            this.L基准AY.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准AY.WriteEnabled = true;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // 平台B
            // 
            this.平台B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.平台B.Controls.Add(this.myGroupBox6);
            this.平台B.Controls.Add(this.myGroupBox8);
            this.平台B.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.平台B, "平台B");
            this.平台B.Name = "平台B";
            // 
            // myGroupBox6
            // 
            this.myGroupBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.myGroupBox6.BorderColor = System.Drawing.Color.White;
            this.myGroupBox6.Controls.Add(this.luv5);
            this.myGroupBox6.Controls.Add(this.L固化位置B);
            this.myGroupBox6.Controls.Add(this.luv6);
            this.myGroupBox6.Controls.Add(this.L取料位置B);
            this.myGroupBox6.Controls.Add(this.label67);
            this.myGroupBox6.Controls.Add(this.label68);
            this.myGroupBox6.Controls.Add(this.label79);
            this.myGroupBox6.Controls.Add(this.L放料位置B);
            this.myGroupBox6.Controls.Add(this.label82);
            this.myGroupBox6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myGroupBox6.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.myGroupBox6, "myGroupBox6");
            this.myGroupBox6.Name = "myGroupBox6";
            this.myGroupBox6.TabStop = false;
            // 
            // luv5
            // 
            resources.ApplyResources(this.luv5, "luv5");
            this.luv5.Name = "luv5";
            // 
            // L固化位置B
            // 
            this.L固化位置B.Addr = 0;
            this.L固化位置B.AddrMaxMin = -1;
            this.L固化位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L固化位置B.DecimalPlaces = ((ushort)(3));
            this.L固化位置B.Door = false;
            this.L固化位置B.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L固化位置B.EEnabled = true;
            this.L固化位置B.ForeColor = System.Drawing.Color.White;
            this.L固化位置B.Home = false;
            resources.ApplyResources(this.L固化位置B, "L固化位置B");
            this.L固化位置B.LogName = "YUNKONG_DATA寄存器";
            this.L固化位置B.Man = false;
            this.L固化位置B.MaxDifferent = 0D;
            this.L固化位置B.Maximum = 100D;
            this.L固化位置B.Minimum = 0D;
            this.L固化位置B.Name = "L固化位置B";
            this.L固化位置B.ProgramNum = 0;
            this.L固化位置B.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L固化位置B.TabStop = false;
            this.L固化位置B.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L固化位置B.UnitNum = 0;
            this.L固化位置B.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L固化位置B.WriteEnabled = true;
            // 
            // luv6
            // 
            resources.ApplyResources(this.luv6, "luv6");
            this.luv6.Name = "luv6";
            // 
            // L取料位置B
            // 
            this.L取料位置B.Addr = 0;
            this.L取料位置B.AddrMaxMin = -1;
            this.L取料位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L取料位置B.DecimalPlaces = ((ushort)(3));
            this.L取料位置B.Door = false;
            this.L取料位置B.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L取料位置B.EEnabled = true;
            this.L取料位置B.ForeColor = System.Drawing.Color.White;
            this.L取料位置B.Home = false;
            resources.ApplyResources(this.L取料位置B, "L取料位置B");
            this.L取料位置B.LogName = "YUNKONG_DATA寄存器";
            this.L取料位置B.Man = false;
            this.L取料位置B.MaxDifferent = 0D;
            this.L取料位置B.Maximum = 100D;
            this.L取料位置B.Minimum = 0D;
            this.L取料位置B.Name = "L取料位置B";
            this.L取料位置B.ProgramNum = 0;
            this.L取料位置B.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L取料位置B.TabStop = false;
            this.L取料位置B.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L取料位置B.UnitNum = 0;
            this.L取料位置B.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L取料位置B.WriteEnabled = true;
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // L放料位置B
            // 
            this.L放料位置B.Addr = 0;
            this.L放料位置B.AddrMaxMin = -1;
            this.L放料位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L放料位置B.DecimalPlaces = ((ushort)(3));
            this.L放料位置B.Door = false;
            this.L放料位置B.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L放料位置B.EEnabled = true;
            this.L放料位置B.ForeColor = System.Drawing.Color.White;
            this.L放料位置B.Home = false;
            resources.ApplyResources(this.L放料位置B, "L放料位置B");
            this.L放料位置B.LogName = "YUNKONG_DATA寄存器";
            this.L放料位置B.Man = false;
            this.L放料位置B.MaxDifferent = 0D;
            this.L放料位置B.Maximum = 100D;
            this.L放料位置B.Minimum = 0D;
            this.L放料位置B.Name = "L放料位置B";
            this.L放料位置B.ProgramNum = 0;
            this.L放料位置B.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L放料位置B.TabStop = false;
            this.L放料位置B.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L放料位置B.UnitNum = 0;
            this.L放料位置B.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L放料位置B.WriteEnabled = true;
            // 
            // label82
            // 
            resources.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            // 
            // myGroupBox8
            // 
            this.myGroupBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.myGroupBox8.BorderColor = System.Drawing.Color.White;
            this.myGroupBox8.Controls.Add(this.L间距B);
            this.myGroupBox8.Controls.Add(this.间距BText1);
            this.myGroupBox8.Controls.Add(this.间距BText);
            this.myGroupBox8.Controls.Add(this.label55);
            this.myGroupBox8.Controls.Add(this.L基准BZ);
            this.myGroupBox8.Controls.Add(this.label56);
            this.myGroupBox8.Controls.Add(this.L基准BX);
            this.myGroupBox8.Controls.Add(this.label47);
            this.myGroupBox8.Controls.Add(this.label48);
            this.myGroupBox8.Controls.Add(this.label49);
            this.myGroupBox8.Controls.Add(this.L基准BY);
            this.myGroupBox8.Controls.Add(this.label50);
            this.myGroupBox8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myGroupBox8.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.myGroupBox8, "myGroupBox8");
            this.myGroupBox8.Name = "myGroupBox8";
            this.myGroupBox8.TabStop = false;
            // 
            // L间距B
            // 
            this.L间距B.Addr = 0;
            this.L间距B.AddrMaxMin = -1;
            this.L间距B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L间距B.DecimalPlaces = ((ushort)(3));
            this.L间距B.Door = false;
            this.L间距B.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L间距B.EEnabled = true;
            this.L间距B.ForeColor = System.Drawing.Color.White;
            this.L间距B.Home = false;
            resources.ApplyResources(this.L间距B, "L间距B");
            this.L间距B.LogName = "YUNKONG_DATA寄存器";
            this.L间距B.Man = false;
            this.L间距B.MaxDifferent = 0D;
            this.L间距B.Maximum = 100D;
            this.L间距B.Minimum = 0D;
            this.L间距B.Name = "L间距B";
            this.L间距B.ProgramNum = 0;
            this.L间距B.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L间距B.TabStop = false;
            this.L间距B.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L间距B.UnitNum = 0;
            this.L间距B.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L间距B.WriteEnabled = true;
            // 
            // 间距BText1
            // 
            resources.ApplyResources(this.间距BText1, "间距BText1");
            this.间距BText1.Name = "间距BText1";
            // 
            // 间距BText
            // 
            resources.ApplyResources(this.间距BText, "间距BText");
            this.间距BText.Name = "间距BText";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // L基准BZ
            // 
            this.L基准BZ.Addr = 0;
            this.L基准BZ.AddrMaxMin = -1;
            this.L基准BZ.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BZ.DecimalPlaces = ((ushort)(3));
            this.L基准BZ.Door = false;
            this.L基准BZ.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准BZ.EEnabled = true;
            this.L基准BZ.ForeColor = System.Drawing.Color.White;
            this.L基准BZ.Home = false;
            resources.ApplyResources(this.L基准BZ, "L基准BZ");
            this.L基准BZ.LogName = "YUNKONG_DATA寄存器";
            this.L基准BZ.Man = false;
            this.L基准BZ.MaxDifferent = 0D;
            this.L基准BZ.Maximum = 100D;
            this.L基准BZ.Minimum = 0D;
            this.L基准BZ.Name = "L基准BZ";
            this.L基准BZ.ProgramNum = 0;
            this.L基准BZ.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准BZ.TabStop = false;
            this.L基准BZ.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准BZ.UnitNum = 0;
            this.L基准BZ.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准BZ.WriteEnabled = true;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // L基准BX
            // 
            this.L基准BX.Addr = 0;
            this.L基准BX.AddrMaxMin = -1;
            this.L基准BX.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BX.DecimalPlaces = ((ushort)(3));
            this.L基准BX.Door = false;
            this.L基准BX.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准BX.EEnabled = true;
            this.L基准BX.ForeColor = System.Drawing.Color.White;
            this.L基准BX.Home = false;
            resources.ApplyResources(this.L基准BX, "L基准BX");
            this.L基准BX.LogName = "YUNKONG_DATA寄存器";
            this.L基准BX.Man = false;
            this.L基准BX.MaxDifferent = 0D;
            this.L基准BX.Maximum = 100D;
            this.L基准BX.Minimum = 0D;
            this.L基准BX.Name = "L基准BX";
            this.L基准BX.ProgramNum = 0;
            this.L基准BX.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准BX.TabStop = false;
            this.L基准BX.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准BX.UnitNum = 0;
            this.L基准BX.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准BX.WriteEnabled = true;
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // L基准BY
            // 
            this.L基准BY.Addr = 0;
            this.L基准BY.AddrMaxMin = -1;
            this.L基准BY.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BY.DecimalPlaces = ((ushort)(3));
            this.L基准BY.Door = false;
            this.L基准BY.DTType = IxroNix.Data.PLC.DT_Type.REAL;
            this.L基准BY.EEnabled = true;
            this.L基准BY.ForeColor = System.Drawing.Color.White;
            this.L基准BY.Home = false;
            resources.ApplyResources(this.L基准BY, "L基准BY");
            this.L基准BY.LogName = "YUNKONG_DATA寄存器";
            this.L基准BY.Man = false;
            this.L基准BY.MaxDifferent = 0D;
            this.L基准BY.Maximum = 100D;
            this.L基准BY.Minimum = 0D;
            this.L基准BY.Name = "L基准BY";
            this.L基准BY.ProgramNum = 0;
            this.L基准BY.ShowMode = IxroNix.Data.PLC.ShowModeEnum.AddrType;
            this.L基准BY.TabStop = false;
            this.L基准BY.Type = IxroNix.Data.PLC.Data_Type.SYS_REAL;
            this.L基准BY.UnitNum = 0;
            this.L基准BY.UserClass = IxroNix.Data.PLC.UserClass.用户;
            this.L基准BY.WriteEnabled = true;
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // DisSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTabControl1);
            this.Name = "DisSet";
            this.Load += new System.EventHandler(this.DisSet_Load);
            this.myTabControl1.ResumeLayout(false);
            this.常规.ResumeLayout(false);
            this.常规.PerformLayout();
            this.擦胶.ResumeLayout(false);
            this.擦胶.PerformLayout();
            this.喷液.ResumeLayout(false);
            this.喷液.PerformLayout();
            this.平台A.ResumeLayout(false);
            this.myGroupBox5.ResumeLayout(false);
            this.myGroupBox5.PerformLayout();
            this.myGroupBoxA1.ResumeLayout(false);
            this.myGroupBoxA1.PerformLayout();
            this.平台B.ResumeLayout(false);
            this.myGroupBox6.ResumeLayout(false);
            this.myGroupBox6.PerformLayout();
            this.myGroupBox8.ResumeLayout(false);
            this.myGroupBox8.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region 排布
        /// <summary>
        /// 各页与各组按行排布：名称、输入、单位。
        /// </summary>
        private void LayoutRows()
        {
            this.myTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Size = new System.Drawing.Size(480, 320);
            Rows(this.常规, 0,
                this.label19, this.LZ等待位置, this.label20);
            Rows(this.擦胶, 0,
                this.label59, this.L擦胶X, this.label60,
                this.label61, this.L擦胶Z, this.label62,
                this.label57, this.L排胶X, this.label58,
                this.label87, this.L排胶Z, this.label88,
                this.label83, this.D擦胶次数, this.label78,
                this.label64, this.D擦胶距离, this.label70,
                this.label63, this.D卷带计数, this.label71,
                this.label73, this.D卷带距离, this.label74,
                this.label76, this.D提醒距离, this.label77);
            Rows(this.喷液, 0,
                this.label90, this.D校准吐胶, this.label91,
                this.label80, this.D排胶时间, this.label81,
                this.label84, this.D喷液时间, this.label85,
                this.label86, this.D喷液间隔, this.label89,
                this.label72, this.D擦胶间隔, this.label75);
            Group(this.myGroupBoxA1, 0,
                this.label31, this.L基准AX, this.label33,
                this.label35, this.L基准AY, this.label36,
                this.label53, this.L基准AZ, this.label54,
                this.间距AText, this.L间距A, this.间距AText1);
            Group(this.myGroupBox5, 1,
                this.label25, this.L取料位置A, this.label27,
                this.label51, this.L放料位置A, this.label52,
                this.luv3, this.L固化位置A, this.luv4);
            Group(this.myGroupBox8, 0,
                this.label47, this.L基准BX, this.label48,
                this.label49, this.L基准BY, this.label50,
                this.label55, this.L基准BZ, this.label56,
                this.间距BText, this.L间距B, this.间距BText1);
            Group(this.myGroupBox6, 1,
                this.label67, this.L取料位置B, this.label68,
                this.label79, this.L放料位置B, this.label82,
                this.luv5, this.L固化位置B, this.luv6);
        }

        /// <summary>每行三项：名称标签、输入、单位标签（文字在设计器资源中）。</summary>
        private static void Rows(System.Windows.Forms.Control parent, int top, params System.Windows.Forms.Control[] row)
        {
            for (int i = 0; i < row.Length / 3; i++)
            {
                int y = top + 12 + i * 32;
                row[i * 3].Location = new System.Drawing.Point(12, y + 4);
                row[i * 3 + 1].Location = new System.Drawing.Point(100, y);
                row[i * 3 + 1].Size = new System.Drawing.Size(100, 26);
                row[i * 3 + 2].Location = new System.Drawing.Point(206, y + 4);
                row[i * 3].AutoSize = row[i * 3 + 2].AutoSize = true;
            }
        }

        /// <summary>组放在页中第 column 列，组内按行排布。</summary>
        private static void Group(IxroNix.Control.Control.MyGroupBox group, int column, params System.Windows.Forms.Control[] row)
        {
            group.Location = new System.Drawing.Point(6 + column * 250, 6);
            group.Size = new System.Drawing.Size(244, 24 + row.Length / 3 * 32);
            Rows(group, 12, row);
        }
        #endregion

        #region 枚举
        public BaseTheme.ThemeType CurrTheme
        {
            get { return BaseTheme.CurrTheme; }
            set
            {
                if ((CurrTheme != value) && Base.IsDesignMode)
                {
                    BaseTheme.CurrTheme = value;
                }
            }
        }

        bool isDoubleY;

        [System.ComponentModel.Category("PLC")]
        [System.ComponentModel.Description("是双Y平台使能")]
        [System.ComponentModel.Browsable(true)]
        public bool IsDoubleY
        {
            get
            {
                if (IxroNix.YKM.YK_Controler.DisBase != null)
                    isDoubleY = IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoubleY;
                return isDoubleY;
            }
            set
            {
                if (isDoubleY != value && Base.IsDesignMode)
                {
                    isDoubleY = value;
                    UpdateDoubleY();
                }
            }
        }

        bool isDoublePanle;

        [System.ComponentModel.Category("PLC")]
        [System.ComponentModel.Description("是双Panle使能")]
        [System.ComponentModel.Browsable(true)]
        public bool IsDoublePanle
        {
            get
            {
                if (IxroNix.YKM.YK_Controler.DisBase != null)
                    isDoublePanle = IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoublePanle;
                return isDoublePanle;
            }
            set
            {
                if (isDoublePanle != value && Base.IsDesignMode)
                {
                    isDoublePanle = value;
                    UpdateDoublePanle();
                }
            }
        }

        bool isUV;

        [System.ComponentModel.Category("PLC")]
        [System.ComponentModel.Description("是UV使能")]
        [System.ComponentModel.Browsable(true)]
        public bool IsUV
        {
            get
            {
                if (IxroNix.YKM.YK_Controler.DisBase != null)
                    isUV = IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].IsUV;
                return isUV;
            }
            set
            {
                if (isUV != value && Base.IsDesignMode)
                {
                    isUV = value;
                    UpdateUV();
                }
            }
        }
        #endregion

        #region 方法

        public void Init(IxroNix.DispensingEx.DispensingEx Dis, string Name)
        {
            GroupIndex = (int)Dis.GroupIndex;
            this.LZ等待位置.Addr = (int)Dis.LZ等待位置.Addr;

            ////擦胶

            this.L擦胶X.Addr = (int)Dis.L擦胶X.Addr;
            this.L擦胶Z.Addr = (int)Dis.L擦胶Z.Addr;
            this.L排胶X.Addr = (int)Dis.L排胶X.Addr;
            this.L排胶Z.Addr = (int)Dis.L排胶Z.Addr;

            this.D擦胶次数.Addr = (int)Dis.D擦胶次数.Addr;
            this.D擦胶距离.Addr = (int)Dis.D擦胶距离.Addr;
            this.D擦胶间隔.Addr = (int)Dis.D擦胶间隔.Addr;


            this.D卷带计数.Addr = (int)Dis.D卷带计数.Addr;
            this.D卷带距离.Addr = (int)Dis.D卷带距离.Addr;
            this.D提醒距离.Addr = (int)Dis.D提醒距离.Addr;

            ////喷液

            this.D排胶时间.Addr = (int)Dis.D排胶时间.Addr;
            this.D校准吐胶.Addr = (int)Dis.D校准吐胶.Addr;

            this.D喷液时间.Addr = (int)Dis.D喷液时间.Addr;
            this.D喷液间隔.Addr = (int)Dis.D喷液间隔.Addr;

            ////平台A

            this.L间距A.Addr = (int)Dis.L间距.Addr;
            this.L间距B.Addr = (int)Dis.L间距.Addr;
            ////平台A

            this.L取料位置A.Addr = (int)Dis.L取料位置[0].Addr;
            this.L放料位置A.Addr = (int)Dis.L放料位置[0].Addr;
            this.L固化位置A.Addr = (int)Dis.L固化位置[0].Addr;
            this.L固化位置A.Visible = this.IsUV;


            this.L取料位置B.Addr = (int)Dis.L取料位置[1].Addr;
            this.L放料位置B.Addr = (int)Dis.L放料位置[1].Addr;
            this.L固化位置B.Addr = (int)Dis.L固化位置[1].Addr;

            //平台 基准

            this.L基准AX.Addr = (int)Dis.L基准X[0].Addr;
            this.L基准AY.Addr = (int)Dis.L基准Y[0].Addr;
            this.L基准AZ.Addr = (int)Dis.L基准Z[0].Addr;
            this.L间距A.Addr = (int)Dis.L间距.Addr;
            //平台B 基准
            this.L基准BX.Addr = (int)Dis.L基准X[1].Addr;
            this.L基准BY.Addr = (int)Dis.L基准Y[1].Addr;
            this.L基准BZ.Addr = (int)Dis.L基准Z[1].Addr;
            this.L间距B.Addr = (int)Dis.L间距.Addr;

            RefreshLayout();
            DisControl.LogNameEx(this, Name);
        }
        private void RefreshLayout()
        {
            UpdateDoubleY();
            UpdateDoublePanle();
            UpdateUV();
        }
        void UpdateDoubleY()
        {
            if (IsDoubleY)
            {
                if (!平台A.Text.Contains("IxroNix.Dispensing.Dis.DisSet.RQ+平台B"))
                {
                    平台A.Text += "IxroNix.Dispensing.Dis.DisSet.RQ+平台B";
                }
                if (!myGroupBoxA1.Text.Contains("IxroNix.Dispensing.Dis.DisSet.RQ+平台B"))
                {
                    myGroupBoxA1.Text += "IxroNix.Dispensing.Dis.DisSet.RQ+平台B";
                }
                if (平台B.Parent == null)
                {
                    this.平台B.Parent = myTabControl1;
                }

            }
            else
            {
                if (平台A.Text.Contains("IxroNix.Dispensing.Dis.DisSet.RQ+平台B"))
                {
                    平台A.Text = 平台A.Text.Replace("IxroNix.Dispensing.Dis.DisSet.RQ+平台B", "");
                }
                if (myGroupBoxA1.Text.Contains("IxroNix.Dispensing.Dis.DisSet.RQ+平台B"))
                {
                    myGroupBoxA1.Text = myGroupBoxA1.Text.Replace("IxroNix.Dispensing.Dis.DisSet.RQ+平台B", "");
                }
                if (平台B.Parent != null)
                {
                    平台B.Parent = null;
                }
            }
        }

        void UpdateDoublePanle()
        {
            this.间距AText.Visible = IsDoublePanle;
            this.间距AText1.Visible = IsDoublePanle;
            this.L间距A.Visible = IsDoublePanle;
            this.间距BText.Visible = IsDoublePanle && IsDoubleY;
            this.间距BText1.Visible = IsDoublePanle && IsDoubleY;
            this.L间距B.Visible = IsDoublePanle && IsDoubleY;
        }
        void UpdateUV()
        {
            this.luv3.Visible = this.IsUV;
            this.luv4.Visible = this.IsUV;
            this.L固化位置A.Visible = this.IsUV;
            this.luv5.Visible = this.IsUV;
            this.luv6.Visible = this.IsUV;
            this.L固化位置B.Visible = this.IsUV;
        }


        #endregion

        #region 事件

        #region ThemeChage
        void ThemeChange(BaseTheme.ThemeType type)
        {
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            if (Base.IsDesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }
        private void DisSet_Load(object sender, EventArgs e)
        {
            /*设计状态刷新*/
            if (Base.IsDesignMode)
            {
                RefreshLayout();
                return;
            }
        }
        #endregion


        #endregion

    }
}
