using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using C_NdividualImage = QuintinAvision.C_NdividualImage;
using Bit_Type = IxroNix.Data.PLC.Bit_Type;
using DT_Type = IxroNix.Data.PLC.DT_Type;
using ShowModeEnum = IxroNix.Data.PLC.ShowModeEnum;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl
    {
        /// <summary>视觉：多帧状态显示（Multipleframe / IvButtonJudeg_ 从相机读回）。</summary>
        private CheckBox IvEhvbA4Ix;
        /// <summary>坐标系页上 A 轴的坐标系面板（A 轴向量），无 A 轴时隐藏。</summary>
        private Panel A轴坐标系panel;

        /// <summary>
        /// 创建面板上的全部控件，按组与页平铺布局，并挂上已有的事件处理。
        /// 地址、方向与可见性由 Init / Ex 按单元设定。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            // 每个控件字段按其类型创建，控件名即字段名（语言资源、日志名按它查找）
            foreach (FieldInfo f in typeof(DisControl).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.FieldType == typeof(ImageList))
                    f.SetValue(this, new ImageList(components));
                else if (typeof(System.Windows.Forms.Control).IsAssignableFrom(f.FieldType))
                    f.SetValue(this, Activator.CreateInstance(f.FieldType));
                if (f.GetValue(this) is System.Windows.Forms.Control c)
                    c.Name = f.Name;
            }
            SuspendLayout();

            // ---- 点动：按住置位，松开复位；未反转时的方向位（反转见 Init）
            Jog(JogXL, Bit_Type.Axis_CCWSend); Jog(JogXR, Bit_Type.Axis_CWSend);
            Jog(JogZU, Bit_Type.Axis_CCWSend); Jog(JogZD, Bit_Type.Axis_CWSend);
            Jog(JogAYU, Bit_Type.Axis_CCWSend); Jog(JogAYD, Bit_Type.Axis_CWSend);
            Jog(JogBYU, Bit_Type.Axis_CCWSend); Jog(JogBYD, Bit_Type.Axis_CWSend);
            Jog(JogAL, Bit_Type.Axis_CCWSend); Jog(JogAR, Bit_Type.Axis_CWSend);
            Jog(JogCL, Bit_Type.Axis_CCWSend); Jog(JogCR, Bit_Type.Axis_CWSend);
            Btn(pJogMode, Bit_Type.WHR, Bit_Type.WHR); Btn(p操作模式); Btn(plcButton6);
            // plcButton6 在代码中没有绑定任何地址
            plcButton6.Visible = false;
            Grid(tableLayoutPanel2, 4,
                JogXL, JogXR, JogZU, JogZD,
                JogAYU, JogAYD, JogBYU, JogBYD,
                JogAL, JogAR, JogCL, JogCR);

            // ---- 轴位置
            Grid(tableLayoutPanel4, 3,
                Lbl(lAxis0), Show(Axis0_Position, 3, ShowModeEnum.Axis), Lbl(label4),
                Lbl(lAxis1), Show(Axis1_Position, 3, ShowModeEnum.Axis), Lbl(label5),
                Lbl(lAxis2), Show(Axis2_Position, 3, ShowModeEnum.Axis), Lbl(lBY1),
                Lbl(lAxis3), Show(Axis3_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis3),
                Lbl(lAxis4), Show(Axis4_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis4),
                Lbl(lAxis5), Show(Axis5_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis5));

            // ---- 视觉：相机号、作业、触发、多帧、自适应；打开路径
            comboBoxSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSelect.Width = 120;
            Lbl(buttonAction1); Lbl(buttonAction2); Lbl(buttonAction3);
            Lbl(IvEhvbA4Ix); IvEhvbA4Ix.AutoCheck = false; IvEhvbA4Ix.AutoSize = true;
            Lbl(myButton打开路径);
            foreach (Button b in new Button[] { buttonAction1, buttonAction2, buttonAction3, myButton打开路径 })
                b.Size = new Size(72, 30);
            c_NdividualImage1.Size = new Size(40, 30);
            // 相机号从 1 起（各相机处理按 TextStr - 1 取相机）
            c_NdividualImage1.Minimum = 1;

            Grid(tableLayoutPanel3, 1,
                Flow(false, c_NdividualImage1, comboBoxSelect, buttonAction1, buttonAction2, IvEhvbA4Ix, buttonAction3, myButton打开路径),
                tableLayoutPanel2, Flow(false, pJogMode, p操作模式, plcButton6), tableLayoutPanel4);
            tableLayoutPanel3.Dock = DockStyle.Fill;

            // ---- 操作页：工位 IO（请求写 WX、反馈读 WY；启用与模式为保持位 WHR；无反馈的读回 WX）
            Btn(p单元A启用, Bit_Type.WHR, Bit_Type.WHR); Btn(p单元B启用, Bit_Type.WHR, Bit_Type.WHR);
            Btn(p出胶有效, Bit_Type.WHR, Bit_Type.WHR); Btn(p固化启用, Bit_Type.WHR, Bit_Type.WHR);
            Btn(pFOF启用, Bit_Type.WHR, Bit_Type.WHR); Btn(pZ轴等待); Btn(pZ轴点胶);
            Btn(p基准A1); Btn(p基准A2); Btn(p基准B1); Btn(p基准B2);
            Btn(p检测1); Btn(p检测2); Btn(pFOF检测1); Btn(pFOF检测2);
            Btn(p擦胶气缸); Btn(p擦胶电机); Btn(p擦胶位置); Btn(p排胶位置);
            Btn(p喷液); Btn(p擦胶, Bit_Type.WX, Bit_Type.WX); Btn(p胶阀); Btn(p路径测试, Bit_Type.WX, Bit_Type.WX);
            Btn(p固化A升降); Btn(p固化A位置); Btn(pUVA);
            Btn(p固化B升降); Btn(p固化B位置); Btn(pUVB);
            Btn(p取料A位置); Btn(p放料A位置); Btn(p取料B位置); Btn(p放料B位置);
            Btn(p平台A升降); Btn(p平台A真空1); Btn(p平台A真空2);
            Btn(p平台B升降); Btn(p平台B真空1); Btn(p平台B真空2);
            Btn(p校准A, Bit_Type.WX, Bit_Type.WX); Btn(p校准B, Bit_Type.WX, Bit_Type.WX);
            Page(操作Page, Flow(true,
                p单元A启用, p单元B启用, p出胶有效, p固化启用, pFOF启用, pZ轴等待, pZ轴点胶,
                p基准A1, p基准A2, p基准B1, p基准B2, p检测1, p检测2, pFOF检测1, pFOF检测2,
                p擦胶气缸, p擦胶电机, p擦胶位置, p排胶位置, p喷液, p擦胶, p胶阀, p路径测试,
                p固化A升降, p固化A位置, pUVA, p固化B升降, p固化B位置, pUVB,
                p取料A位置, p放料A位置, p取料B位置, p放料B位置,
                p平台A升降, p平台A真空1, p平台A真空2, p平台B升降, p平台B真空1, p平台B真空2));
            Grid(tableLayoutPanel5, 2, p校准A, p校准B);
            Page(标定Page, tableLayoutPanel5);
            Tabs(操作myTabControl, 操作Page, 标定Page);

            // ---- 监控页：轴组位置与速度
            Grid(tableLayoutPanel6, 3,
                Lbl(label1), Show(GroupShowX), Lbl(label2),
                Lbl(label3), Show(GroupShowY), Lbl(label6),
                Lbl(label7), Show(GroupShowZ), Lbl(label8),
                Lbl(label9), Show(GroupShowA), Lbl(label10),
                Lbl(label11), Show(GroupShowB), Lbl(label12),
                Lbl(label13), Show(GroupShowC), Lbl(label14),
                Lbl(label15), Show(GroupShowVel), Lbl(label16),
                Show(plcNumShow1), Show(plcNumShow2));
            // plcNumShow1/2 在代码中没有绑定任何地址
            plcNumShow1.Visible = false; plcNumShow2.Visible = false;
            Page(监控tabPage, tableLayoutPanel6);

            // ---- 坐标系页：偏移、A/C 轴中心、各轴向量
            Group(myGroupBox1, Grid(tableLayoutPanelOffset, 3,
                Lbl(label18), Num(L坐标系偏移X, 3), Lbl(label17),
                Lbl(label26), Num(L坐标系偏移Y, 3), Lbl(label21),
                Lbl(label22), Num(L坐标系偏移Z, 3), Lbl(label23),
                Lbl(label24), Num(L坐标系偏移A, 3), Lbl(label25),
                Lbl(label27), Num(L坐标系偏移B, 3), Lbl(label28),
                Lbl(label29), Num(L坐标系偏移C, 3), Lbl(label30)));
            Group(A轴中心坐标groupBox, Grid(tableLayoutPanelACenter, 3,
                Lbl(label37), Num(LA轴中心坐标X, 3), Lbl(label38),
                Lbl(label32), Num(LA轴中心坐标Y, 3), Lbl(label34),
                Lbl(label39), Num(LA轴中心坐标Z, 3), Lbl(label40)));
            Group(myGroupBox2, Grid(tableLayoutPanelCCenter, 3,
                Lbl(label43), Num(LC轴中心坐标X, 3), Lbl(label44),
                Lbl(label41), Num(LC轴中心坐标Y, 3), Lbl(label42),
                Lbl(label45), Num(LC轴中心坐标Z, 3), Lbl(label46)));
            Group(myGroupBox3, Grid(tableLayoutPanelXVector, 3,
                Lbl(label100), Word(SX轴向量X, 4), Lbl(label101),
                Lbl(label98), Word(SX轴向量Y, 4), Lbl(label99),
                Lbl(label102), Word(SX轴向量Z, 4), Lbl(label103)));
            Group(myGroupBox4, Grid(tableLayoutPanelYVector, 3,
                Lbl(label97), Word(SY轴向量X, 4), Lbl(label104),
                Lbl(label95), Word(SY轴向量Y, 4), Lbl(label96),
                Lbl(label105), Word(SY轴向量Z, 4), Lbl(label106)));
            Group(myGroupBox5, Grid(tableLayoutPanelZVector, 3,
                Lbl(label109), Word(SZ轴向量X, 4), Lbl(label110),
                Lbl(label107), Word(SZ轴向量Y, 4), Lbl(label108),
                Lbl(label111), Word(SZ轴向量Z, 4), Lbl(label112)));
            Group(groupBoxAVector, Grid(tableLayoutPanelAVector, 3,
                Lbl(label65), Word(SA轴向量X, 4), Lbl(label66),
                Lbl(label51), Word(SA轴向量Y, 4), Lbl(label52),
                Lbl(label67), Word(SA轴向量Z, 4), Lbl(label68)));
            Group(groupBoxCVector, Grid(tableLayoutPanelCVector, 3,
                Lbl(label82), Word(SC轴向量X, 4), Lbl(label92),
                Lbl(label69), Word(SC轴向量Y, 4), Lbl(label79),
                Lbl(label93), Word(SC轴向量Z, 4), Lbl(label94)));
            A轴坐标系panel.AutoSize = true;
            A轴坐标系panel.Controls.Add(groupBoxAVector);
            Page(坐标系tabPage, Flow(true, myGroupBox1, A轴中心坐标groupBox, myGroupBox2,
                myGroupBox3, myGroupBox4, myGroupBox5, A轴坐标系panel, groupBoxCVector));
            Tabs(监控myTabControl, 监控tabPage, 坐标系tabPage);

            // ---- 参数：常规
            Group(DismyGroupBox3, Grid(tableLayoutPanel8, 3,
                Lbl(label19), Num(LZ等待位置, 3), Lbl(label20),
                Lbl(Dislabel24), Num(LZ点胶位置, 3), Lbl(Dislabel21),
                Lbl(Dislabel19), Num(LZ相机位置, 3), Lbl(Dislabel20)));
            panel1.AutoSize = true;
            panel1.Controls.Add(Grid(tableLayoutPanel9, 3,
                Lbl(label113), Word(UA点胶位置, 1), Lbl(label114)));
            U间隔.DropDownStyle = ComboBoxStyle.DropDownList;
            U间隔.Width = 90;
            Group(DismyGroupBox4, Grid(tableLayoutPanel10, 3,
                Lbl(Dislabel26), Num(D点胶压力, 3), Lbl(Dislabel28),
                Lbl(Dislabel29), Num(D灌胶压力, 3), Lbl(Dislabel30),
                Lbl(Dislabel2), Num(D拍照延时, 0), Lbl(Dislabel3),
                Lbl(Dislabel69), U间隔, Lbl(Dislabel6),
                Lbl(luv1), Num(D固化时间, 1), Lbl(luv2)));
            Page(常规, Flow(true, DismyGroupBox3, panel1, DismyGroupBox4));

            // ---- 参数：平台A
            panel5.AutoSize = true;
            panel5.Controls.Add(Grid(tableLayoutPanel12, 3,
                Lbl(间距AText), Num(L间距A, 3), Lbl(间距AText1)));
            Group(myGroupBoxA1, Grid(tableLayoutPanel11, 3,
                Lbl(label31), Num(L基准AX, 3), Lbl(label33),
                Lbl(label35), Num(L基准AY, 3), Lbl(label36),
                Lbl(label53), Num(L基准AZ, 3), Lbl(label54),
                panel5));
            Group(myGroupBoxA2, Grid(tableLayoutPanel13, 3,
                Lbl(Dislabel32), Num(L基准A相对X, 3), Lbl(Dislabel34),
                Lbl(Dislabel37), Num(L基准A相对Y, 3), Lbl(Dislabel38),
                Lbl(Dislabel43), Num(L基准A相对Z, 3), Lbl(Dislabel44)));
            Group(平台GroupBoxA, Grid(tableLayoutPanel14, 3,
                Lbl(Dislabel25), Num(L取料位置A, 3), Lbl(Dislabel27),
                Lbl(Dislabel51), Num(L放料位置A, 3), Lbl(Dislabel52),
                Lbl(luv3), Num(L固化位置A, 3), Lbl(luv4)));
            Page(平台A, Flow(true, myGroupBoxA1, myGroupBoxA2, 平台GroupBoxA));

            // ---- 参数：平台B（单Y时整页移出，见 ExDoubleY）
            Group(myGroupBox8, Grid(new TableLayoutPanel(), 3,
                Lbl(label47), Num(L基准BX, 3), Lbl(label48),
                Lbl(label49), Num(L基准BY, 3), Lbl(label50),
                Lbl(label55), Num(L基准BZ, 3), Lbl(label56)));
            Group(myGroupBox7, Grid(new TableLayoutPanel(), 3,
                Lbl(Dislabel41), Num(L基准B相对X, 3), Lbl(Dislabel42),
                Lbl(Dislabel45), Num(L基准B相对Y, 3), Lbl(Dislabel46),
                Lbl(Dislabel39), Num(L基准B相对Z, 3), Lbl(Dislabel40)));
            Group(平台GroupBoxB, Grid(new TableLayoutPanel(), 3,
                Lbl(Dislabel67), Num(L取料位置B, 3), Lbl(Dislabel68),
                Lbl(Dislabel79), Num(L放料位置B, 3), Lbl(Dislabel82),
                Lbl(luv5), Num(L固化位置B, 3), Lbl(luv6)));
            Page(平台B, Flow(true, myGroupBox8, myGroupBox7, 平台GroupBoxB));

            // ---- 参数：擦胶
            Page(擦胶, Grid(new TableLayoutPanel(), 3,
                Lbl(label59), Num(L擦胶X, 3), Lbl(label60),
                Lbl(label61), Num(L擦胶Z, 3), Lbl(label62),
                Lbl(label57), Num(L排胶X, 3), Lbl(label58),
                Lbl(label87), Num(L排胶Z, 3), Lbl(label88),
                Lbl(label83), Num(D擦胶次数, 0), Lbl(label78),
                Lbl(label72), Num(D擦胶间隔, 0), Lbl(label75),
                Lbl(label64), Num(D擦胶距离, 3), Lbl(label70),
                Lbl(label63), Num(D卷带计数, 0), Lbl(label71),
                Lbl(label73), Num(D卷带距离, 3), Lbl(label74),
                Lbl(label76), Num(D提醒距离, 0), Lbl(label77)));

            // ---- 参数：喷液
            Page(tabPage2, Grid(new TableLayoutPanel(), 3,
                Lbl(label80), Num(D排胶时间, 2), Lbl(label81),
                Lbl(label90), Num(D校准吐胶, 2), Lbl(label91),
                Lbl(label84), Num(D喷液时间, 2), Lbl(label85),
                Lbl(label86), Num(D喷液间隔, 0), Lbl(label89)));

            // ---- 计时与计数
            Page(计时, Grid(tableLayoutPanel7, 3,
                Lbl(Dislabel13), Show(D点胶计数Show, 0), Lbl(Dislabel14),
                Lbl(Dislabel7), Show(D点胶计时Show, 1), Lbl(Dislabel10),
                Lbl(myLabel1), Show(D平台计时Show, 1), Lbl(myLabel2),
                Lbl(Dislabel16), Show(L点胶压力Show), Lbl(Dislabel17),
                Lbl(Dislabel15), Show(L无尘布Show, 2), Lbl(Dislabel18)));
            Tabs(DismyTabControl1, 常规, 平台A, 平台B, 擦胶, tabPage2, 计时);

            // ---- 整体：左侧点动与位置，右上操作/监控，右下参数
            操作myTabControl.Dock = DockStyle.Fill;
            监控myTabControl.Dock = DockStyle.Fill;
            DismyTabControl1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 340F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel1.SetRowSpan(tableLayoutPanel3, 2);
            tableLayoutPanel1.Controls.Add(操作myTabControl, 1, 0);
            tableLayoutPanel1.Controls.Add(监控myTabControl, 2, 0);
            tableLayoutPanel1.Controls.Add(DismyTabControl1, 1, 1);
            tableLayoutPanel1.SetColumnSpan(DismyTabControl1, 2);
            Controls.Add(tableLayoutPanel1);
            Size = new Size(1100, 640);

            // ---- 事件
            Load += TestMyLab;
            SizeChanged += base_Paint;
            buttonAction1.Click += GetVisionOpacitySelesteGroup;
            buttonAction2.Click += Multipleframe;
            buttonAction3.Click += zishiying;
            myButton打开路径.Click += OpenImage;
            c_NdividualImage1.ValueChanged += IvButtonJudeg_;
            pJogMode.CheckedChanged += (s, e) => UpPLCValue(s);
            ResumeLayout(false);
        }

        /// <summary>文字在设计器资源中（未随代码提供，由隐藏资源的替身按控件名给出）。</summary>
        private static readonly System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisControl));

        private static T Lbl<T>(T c) where T : System.Windows.Forms.Control
        {
            resources.ApplyResources(c, c.Name);
            c.AutoSize = true;
            return c;
        }

        /// <summary>位按钮：写 w 区、读 r 区；底边状态条显示读到的位。</summary>
        private static void Btn(PLCButton b, Bit_Type w = Bit_Type.WX, Bit_Type r = Bit_Type.WY)
        {
            b.OffShowText = resources.GetString(b.Name);
            b.OnShowText = b.OffShowText;
            b.Size = new Size(96, 34);
            b.WType = w;
            b.RType = r;
            b.StickDistance = 2;
            b.StickHeight = 4;
        }

        private static void Jog(PLCButton b, Bit_Type type)
        {
            Btn(b);
            b.SetType = Base.SetType.Momentary;
            b.RType = type;
            b.WType = type;
            b.Size = new Size(72, 40);
        }

        /// <summary>实数输入（REAL，占两个字）。</summary>
        private static PLCNumInput Num(PLCNumInput n, ushort decimals)
        {
            n.DTType = DT_Type.REAL;
            n.DecimalPlaces = decimals;
            n.Minimum = -99999D;
            n.Maximum = 99999D;
            n.Size = new Size(100, 26);
            n.BackColor = Color.DodgerBlue;
            n.ForeColor = Color.White;
            return n;
        }

        /// <summary>单字输入（INT，按小数位数缩放）。</summary>
        private static PLCNumInput Word(PLCNumInput n, ushort decimals)
        {
            Num(n, decimals);
            n.DTType = DT_Type.INT;
            n.Minimum = -32768 / System.Math.Pow(10, decimals);
            n.Maximum = 32767 / System.Math.Pow(10, decimals);
            return n;
        }

        /// <summary>读数：数据寄存器中的实数，或（ShowModeEnum.Axis）轴号 Addr 的位置。</summary>
        private static PLCNumShow Show(PLCNumShow n, ushort decimals = 3, ShowModeEnum mode = ShowModeEnum.AddrType)
        {
            n.ShowMode = mode;
            n.DTType = DT_Type.REAL;
            n.DecimalPlaces = decimals;
            n.AutoSize = false;
            n.Size = new Size(100, 26);
            return n;
        }

        /// <summary>按列数依次排成表格（控件隐藏时保留格位）。</summary>
        private static TableLayoutPanel Grid(TableLayoutPanel t, int columns, params System.Windows.Forms.Control[] cells)
        {
            t.ColumnCount = columns;
            t.AutoSize = true;
            t.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            for (int i = 0; i < cells.Length; i++)
            {
                cells[i].Anchor = AnchorStyles.Left;
                t.Controls.Add(cells[i], i % columns, i / columns);
            }
            return t;
        }

        private static FlowLayoutPanel Flow(bool fill, params System.Windows.Forms.Control[] items)
        {
            FlowLayoutPanel f = new FlowLayoutPanel();
            if (fill)
            {
                f.Dock = DockStyle.Fill;
                f.AutoScroll = true;
            }
            else
            {
                f.AutoSize = true;
                f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
            f.Controls.AddRange(items);
            return f;
        }

        private static void Group(GroupBox g, System.Windows.Forms.Control content)
        {
            resources.ApplyResources(g, g.Name);
            g.AutoSize = true;
            g.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            content.Location = new Point(6, 20);
            g.Controls.Add(content);
        }

        private static void Page(TabPage p, System.Windows.Forms.Control content)
        {
            resources.ApplyResources(p, p.Name);
            p.AutoScroll = true;
            p.BackColor = Color.FromArgb(40, 40, 40);
            p.ForeColor = Color.White;
            p.Controls.Add(content);
        }

        private static void Tabs(TabControl t, params TabPage[] pages)
        {
            t.TabPages.AddRange(pages);
        }
    }
}
