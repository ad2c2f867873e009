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
            JogZD = new PLCButton();
            JogZU = new PLCButton();
            JogAYU = new PLCButton();
            JogAYD = new PLCButton();
            JogXL = new PLCButton();
            JogXR = new PLCButton();
            plcButton6 = new PLCButton();
            p单元A启用 = new PLCButton();
            p基准A1 = new PLCButton();
            p路径测试 = new PLCButton();
            p检测2 = new PLCButton();
            p检测1 = new PLCButton();
            p基准A2 = new PLCButton();
            pFOF启用 = new PLCButton();
            pFOF检测2 = new PLCButton();
            pFOF检测1 = new PLCButton();
            p出胶有效 = new PLCButton();
            p擦胶 = new PLCButton();
            p喷液 = new PLCButton();
            p胶阀 = new PLCButton();
            pZ轴点胶 = new PLCButton();
            pZ轴等待 = new PLCButton();
            p平台A真空2 = new PLCButton();
            p平台A真空1 = new PLCButton();
            p平台A升降 = new PLCButton();
            p固化B升降 = new PLCButton();
            p固化B位置 = new PLCButton();
            pUVB = new PLCButton();
            p放料A位置 = new PLCButton();
            p取料A位置 = new PLCButton();
            p排胶位置 = new PLCButton();
            p擦胶位置 = new PLCButton();
            p擦胶电机 = new PLCButton();
            p擦胶气缸 = new PLCButton();
            p固化启用 = new PLCButton();
            p校准A = new PLCButton();
            p校准B = new PLCButton();
            p基准B2 = new PLCButton();
            p基准B1 = new PLCButton();
            p固化A升降 = new PLCButton();
            p固化A位置 = new PLCButton();
            pUVA = new PLCButton();
            p平台B真空2 = new PLCButton();
            p平台B真空1 = new PLCButton();
            p平台B升降 = new PLCButton();
            p放料B位置 = new PLCButton();
            p取料B位置 = new PLCButton();
            lBY1 = new MyLabel();
            label5 = new MyLabel();
            label4 = new MyLabel();
            lAxis2 = new MyLabel();
            lAxis1 = new MyLabel();
            lAxis0 = new MyLabel();
            Dislabel13 = new MyLabel();
            Dislabel14 = new MyLabel();
            Dislabel15 = new MyLabel();
            Dislabel16 = new MyLabel();
            Dislabel17 = new MyLabel();
            Dislabel18 = new MyLabel();
            Dislabel7 = new MyLabel();
            Dislabel10 = new MyLabel();
            Dislabel24 = new MyLabel();
            LZ点胶位置 = new PLCNumInput();
            Dislabel21 = new MyLabel();
            DismyGroupBox3 = new MyGroupBox();
            DismyGroupBox4 = new MyGroupBox();
            D点胶压力 = new PLCNumInput();
            Dislabel26 = new MyLabel();
            Dislabel28 = new MyLabel();
            Dislabel29 = new MyLabel();
            D灌胶压力 = new PLCNumInput();
            Dislabel30 = new MyLabel();
            myGroupBoxA2 = new MyGroupBox();
            L基准A相对X = new PLCNumInput();
            Dislabel32 = new MyLabel();
            Dislabel34 = new MyLabel();
            Dislabel37 = new MyLabel();
            L基准A相对Y = new PLCNumInput();
            Dislabel38 = new MyLabel();
            Dislabel43 = new MyLabel();
            L基准A相对Z = new PLCNumInput();
            Dislabel44 = new MyLabel();
            myGroupBox7 = new MyGroupBox();
            Dislabel39 = new MyLabel();
            L基准B相对Z = new PLCNumInput();
            Dislabel40 = new MyLabel();
            L基准B相对X = new PLCNumInput();
            Dislabel41 = new MyLabel();
            Dislabel42 = new MyLabel();
            Dislabel45 = new MyLabel();
            L基准B相对Y = new PLCNumInput();
            Dislabel46 = new MyLabel();
            l1Axis3 = new MyLabel();
            lAxis3 = new MyLabel();
            buttonAction1 = new MyButton();
            comboBoxSelect = new MyComboBox();
            JogBYU = new PLCButton();
            JogBYD = new PLCButton();
            DismyTabControl1 = new MyTabControl();
            常规 = new TabPage();
            平台A = new TabPage();
            平台B = new TabPage();
            myButton打开路径 = new MyButton();
            平台GroupBoxA = new MyGroupBox();
            luv3 = new MyLabel();
            L固化位置A = new PLCNumInput();
            luv4 = new MyLabel();
            L取料位置A = new PLCNumInput();
            Dislabel25 = new MyLabel();
            Dislabel27 = new MyLabel();
            Dislabel51 = new MyLabel();
            L放料位置A = new PLCNumInput();
            Dislabel52 = new MyLabel();
            平台GroupBoxB = new MyGroupBox();
            luv5 = new MyLabel();
            L固化位置B = new PLCNumInput();
            luv6 = new MyLabel();
            L取料位置B = new PLCNumInput();
            Dislabel67 = new MyLabel();
            Dislabel68 = new MyLabel();
            Dislabel79 = new MyLabel();
            L放料位置B = new PLCNumInput();
            Dislabel82 = new MyLabel();
            p单元B启用 = new PLCButton();
            buttonAction2 = new MyButton();
            Axis2_Position = new PLCNumShow();
            Axis1_Position = new PLCNumShow();
            Axis0_Position = new PLCNumShow();
            D点胶计数Show = new PLCNumShow();
            L点胶压力Show = new PLCNumShow();
            L无尘布Show = new PLCNumShow();
            D点胶计时Show = new PLCNumShow();
            Axis3_Position = new PLCNumShow();
            c_NdividualImage1 = new C_NdividualImage();
            Dislabel19 = new MyLabel();
            LZ相机位置 = new PLCNumInput();
            Dislabel20 = new MyLabel();
            操作myTabControl = new MyTabControl();
            操作Page = new TabPage();
            监控myTabControl = new MyTabControl();
            监控tabPage = new TabPage();
            buttonAction3 = new MyButton();
            CamimageList = new ImageList(components);
            ButtonImageList = new ImageList(components);
            擦胶 = new TabPage();
            label87 = new MyLabel();
            L排胶Z = new PLCNumInput();
            label88 = new MyLabel();
            label83 = new MyLabel();
            D擦胶次数 = new PLCNumInput();
            label78 = new MyLabel();
            label63 = new MyLabel();
            D卷带计数 = new PLCNumInput();
            label64 = new MyLabel();
            D擦胶距离 = new PLCNumInput();
            label70 = new MyLabel();
            label71 = new MyLabel();
            D卷带距离 = new PLCNumInput();
            label73 = new MyLabel();
            label74 = new MyLabel();
            D提醒距离 = new PLCNumInput();
            label76 = new MyLabel();
            label77 = new MyLabel();
            label57 = new MyLabel();
            L排胶X = new PLCNumInput();
            label58 = new MyLabel();
            L擦胶X = new PLCNumInput();
            label59 = new MyLabel();
            label60 = new MyLabel();
            label61 = new MyLabel();
            L擦胶Z = new PLCNumInput();
            label62 = new MyLabel();
            D校准吐胶 = new PLCNumInput();
            label90 = new MyLabel();
            label91 = new MyLabel();
            D排胶时间 = new PLCNumInput();
            label80 = new MyLabel();
            label81 = new MyLabel();
            D喷液时间 = new PLCNumInput();
            label84 = new MyLabel();
            label85 = new MyLabel();
            label86 = new MyLabel();
            D喷液间隔 = new PLCNumInput();
            label89 = new MyLabel();
            label72 = new MyLabel();
            D擦胶间隔 = new PLCNumInput();
            label75 = new MyLabel();
            LZ等待位置 = new PLCNumInput();
            label20 = new MyLabel();
            label19 = new MyLabel();
            myGroupBoxA1 = new MyGroupBox();
            label53 = new MyLabel();
            L基准AZ = new PLCNumInput();
            label54 = new MyLabel();
            L基准AX = new PLCNumInput();
            label31 = new MyLabel();
            label33 = new MyLabel();
            label35 = new MyLabel();
            L基准AY = new PLCNumInput();
            label36 = new MyLabel();
            myGroupBox8 = new MyGroupBox();
            label55 = new MyLabel();
            L基准BZ = new PLCNumInput();
            label56 = new MyLabel();
            L基准BX = new PLCNumInput();
            label47 = new MyLabel();
            label48 = new MyLabel();
            label49 = new MyLabel();
            L基准BY = new PLCNumInput();
            label50 = new MyLabel();
            Axis5_Position = new PLCNumShow();
            l1Axis5 = new MyLabel();
            lAxis5 = new MyLabel();
            Dislabel2 = new MyLabel();
            Dislabel69 = new MyLabel();
            U间隔 = new PLCComboBox();
            D拍照延时 = new PLCNumInput();
            Dislabel3 = new MyLabel();
            D固化时间 = new PLCNumInput();
            Dislabel6 = new MyLabel();
            luv1 = new MyLabel();
            luv2 = new MyLabel();
            Axis4_Position = new PLCNumShow();
            l1Axis4 = new MyLabel();
            lAxis4 = new MyLabel();
            JogAR = new PLCButton();
            JogAL = new PLCButton();
            JogCR = new PLCButton();
            JogCL = new PLCButton();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            GroupShowA = new PLCNumShow();
            label1 = new MyLabel();
            label2 = new MyLabel();
            GroupShowC = new PLCNumShow();
            label3 = new MyLabel();
            label6 = new MyLabel();
            GroupShowZ = new PLCNumShow();
            GroupShowX = new PLCNumShow();
            label7 = new MyLabel();
            GroupShowVel = new PLCNumShow();
            GroupShowY = new PLCNumShow();
            label8 = new MyLabel();
            label9 = new MyLabel();
            label10 = new MyLabel();
            label11 = new MyLabel();
            label12 = new MyLabel();
            label13 = new MyLabel();
            label14 = new MyLabel();
            plcNumShow2 = new PLCNumShow();
            GroupShowB = new PLCNumShow();
            label15 = new MyLabel();
            label16 = new MyLabel();
            plcNumShow1 = new PLCNumShow();
            p操作模式 = new PLCButton();
            pJogMode = new PLCButton();
            tableLayoutPanel3 = new TableLayoutPanel();
            myGroupBox1 = new MyGroupBox();
            myGroupBox2 = new MyGroupBox();
            myGroupBox3 = new MyGroupBox();
            myGroupBox4 = new MyGroupBox();
            A轴中心坐标groupBox = new MyGroupBox();
            myGroupBox5 = new MyGroupBox();
            tableLayoutPanelOffset = new TableLayoutPanel();
            label30 = new MyLabel();
            label29 = new MyLabel();
            label28 = new MyLabel();
            label27 = new MyLabel();
            label26 = new MyLabel();
            L坐标系偏移Y = new PLCNumInput();
            label21 = new MyLabel();
            label18 = new MyLabel();
            L坐标系偏移X = new PLCNumInput();
            label17 = new MyLabel();
            label22 = new MyLabel();
            label23 = new MyLabel();
            label24 = new MyLabel();
            label25 = new MyLabel();
            L坐标系偏移Z = new PLCNumInput();
            L坐标系偏移A = new PLCNumInput();
            L坐标系偏移B = new PLCNumInput();
            L坐标系偏移C = new PLCNumInput();
            tableLayoutPanelZVector = new TableLayoutPanel();
            label107 = new MyLabel();
            label108 = new MyLabel();
            SZ轴向量Y = new PLCNumInput();
            label109 = new MyLabel();
            label110 = new MyLabel();
            SZ轴向量X = new PLCNumInput();
            label111 = new MyLabel();
            label112 = new MyLabel();
            SZ轴向量Z = new PLCNumInput();
            tableLayoutPanelYVector = new TableLayoutPanel();
            label95 = new MyLabel();
            label96 = new MyLabel();
            SY轴向量Y = new PLCNumInput();
            label97 = new MyLabel();
            label104 = new MyLabel();
            SY轴向量X = new PLCNumInput();
            label105 = new MyLabel();
            label106 = new MyLabel();
            SY轴向量Z = new PLCNumInput();
            tableLayoutPanelXVector = new TableLayoutPanel();
            label98 = new MyLabel();
            label99 = new MyLabel();
            SX轴向量Y = new PLCNumInput();
            label100 = new MyLabel();
            label101 = new MyLabel();
            SX轴向量X = new PLCNumInput();
            label102 = new MyLabel();
            label103 = new MyLabel();
            SX轴向量Z = new PLCNumInput();
            tableLayoutPanelCCenter = new TableLayoutPanel();
            label41 = new MyLabel();
            label42 = new MyLabel();
            LC轴中心坐标Y = new PLCNumInput();
            label43 = new MyLabel();
            label44 = new MyLabel();
            LC轴中心坐标X = new PLCNumInput();
            label45 = new MyLabel();
            label46 = new MyLabel();
            LC轴中心坐标Z = new PLCNumInput();
            tableLayoutPanelACenter = new TableLayoutPanel();
            label32 = new MyLabel();
            label34 = new MyLabel();
            LA轴中心坐标Y = new PLCNumInput();
            label37 = new MyLabel();
            label38 = new MyLabel();
            LA轴中心坐标X = new PLCNumInput();
            label39 = new MyLabel();
            label40 = new MyLabel();
            LA轴中心坐标Z = new PLCNumInput();
            groupBoxCVector = new MyGroupBox();
            tableLayoutPanelCVector = new TableLayoutPanel();
            label69 = new MyLabel();
            label79 = new MyLabel();
            SC轴向量Y = new PLCNumInput();
            label82 = new MyLabel();
            label92 = new MyLabel();
            SC轴向量X = new PLCNumInput();
            label93 = new MyLabel();
            label94 = new MyLabel();
            SC轴向量Z = new PLCNumInput();
            groupBoxAVector = new MyGroupBox();
            tableLayoutPanelAVector = new TableLayoutPanel();
            label51 = new MyLabel();
            label52 = new MyLabel();
            SA轴向量Y = new PLCNumInput();
            label65 = new MyLabel();
            label66 = new MyLabel();
            SA轴向量X = new PLCNumInput();
            label67 = new MyLabel();
            label68 = new MyLabel();
            SA轴向量Z = new PLCNumInput();
            坐标系tabPage = new TabPage();
            panel5 = new Panel();
            L间距A = new PLCNumInput();
            间距AText1 = new MyLabel();
            间距AText = new MyLabel();
            计时 = new TabPage();
            tabPage2 = new TabPage();
            panel1 = new Panel();
            label113 = new MyLabel();
            label114 = new MyLabel();
            UA点胶位置 = new PLCNumInput();
            tableLayoutPanel4 = new TableLayoutPanel();
            标定Page = new TabPage();
            tableLayoutPanel5 = new TableLayoutPanel();
            tableLayoutPanel6 = new TableLayoutPanel();
            tableLayoutPanel7 = new TableLayoutPanel();
            tableLayoutPanel8 = new TableLayoutPanel();
            tableLayoutPanel9 = new TableLayoutPanel();
            tableLayoutPanel10 = new TableLayoutPanel();
            tableLayoutPanel11 = new TableLayoutPanel();
            tableLayoutPanel12 = new TableLayoutPanel();
            tableLayoutPanel13 = new TableLayoutPanel();
            tableLayoutPanel14 = new TableLayoutPanel();
            D平台计时Show = new PLCNumShow();
            myLabel1 = new MyLabel();
            myLabel2 = new MyLabel();
            IvEhvbA4Ix = new CheckBox();
            A轴坐标系panel = new Panel();
            SuspendLayout();

            // 控件名即字段名（语言资源、日志名按它查找）
            foreach (FieldInfo f in typeof(DisControl).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.GetValue(this) is System.Windows.Forms.Control c && f.FieldType != typeof(Dispensing))
                    c.Name = f.Name;
            }

            // ---- 点动：按住置位，松开复位；未反转时的方向位（反转见 Init）
            Jog(JogXL, "X-", Bit_Type.Axis_CCWSend); Jog(JogXR, "X+", Bit_Type.Axis_CWSend);
            Jog(JogZU, "Z↑", Bit_Type.Axis_CCWSend); Jog(JogZD, "Z↓", Bit_Type.Axis_CWSend);
            Jog(JogAYU, "Y+", Bit_Type.Axis_CCWSend); Jog(JogAYD, "Y-", Bit_Type.Axis_CWSend);
            Jog(JogBYU, "BY+", Bit_Type.Axis_CCWSend); Jog(JogBYD, "BY-", Bit_Type.Axis_CWSend);
            Jog(JogAL, "A-", Bit_Type.Axis_CCWSend); Jog(JogAR, "A+", Bit_Type.Axis_CWSend);
            Jog(JogCL, "C-", Bit_Type.Axis_CCWSend); Jog(JogCR, "C+", Bit_Type.Axis_CWSend);
            Btn(pJogMode, "点动模式"); Btn(p操作模式, "操作模式"); Btn(plcButton6, "plcButton6");
            // plcButton6 在代码中没有绑定任何地址
            plcButton6.Visible = false;
            Grid(tableLayoutPanel2, 4,
                JogXL, JogXR, JogZU, JogZD,
                JogAYU, JogAYD, JogBYU, JogBYD,
                JogAL, JogAR, JogCL, JogCR);

            // ---- 轴位置
            Grid(tableLayoutPanel4, 3,
                Lbl(lAxis0, "X"), Show(Axis0_Position, 3, ShowModeEnum.Axis), Lbl(label4, "mm"),
                Lbl(lAxis1, "Y"), Show(Axis1_Position, 3, ShowModeEnum.Axis), Lbl(label5, "mm"),
                Lbl(lAxis2, "Z"), Show(Axis2_Position, 3, ShowModeEnum.Axis), Lbl(lBY1, "mm"),
                Lbl(lAxis3, "A"), Show(Axis3_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis3, "°"),
                Lbl(lAxis4, "C"), Show(Axis4_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis4, "°"),
                Lbl(lAxis5, ""), Show(Axis5_Position, 3, ShowModeEnum.Axis), Lbl(l1Axis5, ""));

            // ---- 视觉：相机号、作业、触发、多帧、自适应；打开路径
            comboBoxSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSelect.Width = 120;
            Lbl(buttonAction1, "触发"); Lbl(buttonAction2, "多帧"); Lbl(buttonAction3, "自适应");
            Lbl(IvEhvbA4Ix, "多帧"); IvEhvbA4Ix.AutoCheck = false; IvEhvbA4Ix.AutoSize = true;
            Lbl(myButton打开路径, "打开路径");
            foreach (Button b in new Button[] { buttonAction1, buttonAction2, buttonAction3, myButton打开路径 })
                b.Size = new Size(72, 30);
            c_NdividualImage1.Size = new Size(40, 30);

            Grid(tableLayoutPanel3, 1,
                Flow(false, c_NdividualImage1, comboBoxSelect, buttonAction1, buttonAction2, IvEhvbA4Ix, buttonAction3, myButton打开路径),
                tableLayoutPanel2, Flow(false, pJogMode, p操作模式, plcButton6), tableLayoutPanel4);
            tableLayoutPanel3.Dock = DockStyle.Fill;

            // ---- 操作页：工位 IO
            Btn(p单元A启用, "单元启用"); Btn(p单元B启用, "单元启用B"); Btn(p出胶有效, "出胶有效"); Btn(p固化启用, "固化启用");
            Btn(pFOF启用, "FOF启用"); Btn(pZ轴等待, "Z轴等待"); Btn(pZ轴点胶, "Z轴点胶");
            Btn(p基准A1, "基准1"); Btn(p基准A2, "基准2"); Btn(p基准B1, "基准1"); Btn(p基准B2, "基准2");
            Btn(p检测1, "检测1"); Btn(p检测2, "检测2"); Btn(pFOF检测1, "FOF检测1"); Btn(pFOF检测2, "FOF检测2");
            Btn(p擦胶气缸, "擦胶气缸"); Btn(p擦胶电机, "擦胶电机"); Btn(p擦胶位置, "擦胶位置"); Btn(p排胶位置, "排胶位置");
            Btn(p喷液, "喷液"); Btn(p擦胶, "擦胶"); Btn(p胶阀, "胶阀"); Btn(p路径测试, "路径测试");
            Btn(p固化A升降, "固化升降"); Btn(p固化A位置, "固化位置"); Btn(pUVA, "UV灯");
            Btn(p固化B升降, "固化升降B"); Btn(p固化B位置, "固化位置B"); Btn(pUVB, "UV灯B");
            Btn(p取料A位置, "取料位置"); Btn(p放料A位置, "放料位置"); Btn(p取料B位置, "取料位置B"); Btn(p放料B位置, "放料位置B");
            Btn(p平台A升降, "平台升降"); Btn(p平台A真空1, "平台真空1"); Btn(p平台A真空2, "平台真空2");
            Btn(p平台B升降, "平台升降B"); Btn(p平台B真空1, "平台真空1B"); Btn(p平台B真空2, "平台真空2B");
            Btn(p校准A, "校准"); Btn(p校准B, "校准B");
            Page(操作Page, "操作", Flow(true,
                p单元A启用, p单元B启用, p出胶有效, p固化启用, pFOF启用, pZ轴等待, pZ轴点胶,
                p基准A1, p基准A2, p基准B1, p基准B2, p检测1, p检测2, pFOF检测1, pFOF检测2,
                p擦胶气缸, p擦胶电机, p擦胶位置, p排胶位置, p喷液, p擦胶, p胶阀, p路径测试,
                p固化A升降, p固化A位置, pUVA, p固化B升降, p固化B位置, pUVB,
                p取料A位置, p放料A位置, p取料B位置, p放料B位置,
                p平台A升降, p平台A真空1, p平台A真空2, p平台B升降, p平台B真空1, p平台B真空2));
            Grid(tableLayoutPanel5, 2, p校准A, p校准B);
            Page(标定Page, "标定", tableLayoutPanel5);
            Tabs(操作myTabControl, 操作Page, 标定Page);

            // ---- 监控页：轴组位置与速度
            Grid(tableLayoutPanel6, 3,
                Lbl(label1, "X"), Show(GroupShowX), Lbl(label2, "mm"),
                Lbl(label3, "Y"), Show(GroupShowY), Lbl(label6, "mm"),
                Lbl(label7, "Z"), Show(GroupShowZ), Lbl(label8, "mm"),
                Lbl(label9, "A"), Show(GroupShowA), Lbl(label10, "°"),
                Lbl(label11, "B"), Show(GroupShowB), Lbl(label12, "°"),
                Lbl(label13, "C"), Show(GroupShowC), Lbl(label14, "°"),
                Lbl(label15, "速度"), Show(GroupShowVel), Lbl(label16, "mm/s"),
                Show(plcNumShow1), Show(plcNumShow2));
            // plcNumShow1/2 在代码中没有绑定任何地址
            plcNumShow1.Visible = false; plcNumShow2.Visible = false;
            Page(监控tabPage, "监控", tableLayoutPanel6);

            // ---- 坐标系页：偏移、A/C 轴中心、各轴向量
            Group(myGroupBox1, "坐标系偏移", Grid(tableLayoutPanelOffset, 3,
                Lbl(label18, "X"), Num(L坐标系偏移X, 3), Lbl(label17, "mm"),
                Lbl(label26, "Y"), Num(L坐标系偏移Y, 3), Lbl(label21, "mm"),
                Lbl(label22, "Z"), Num(L坐标系偏移Z, 3), Lbl(label23, "mm"),
                Lbl(label24, "A"), Num(L坐标系偏移A, 3), Lbl(label25, "°"),
                Lbl(label27, "B"), Num(L坐标系偏移B, 3), Lbl(label28, "°"),
                Lbl(label29, "C"), Num(L坐标系偏移C, 3), Lbl(label30, "°")));
            Group(A轴中心坐标groupBox, "A轴中心坐标", Grid(tableLayoutPanelACenter, 3,
                Lbl(label37, "X"), Num(LA轴中心坐标X, 3), Lbl(label38, "mm"),
                Lbl(label32, "Y"), Num(LA轴中心坐标Y, 3), Lbl(label34, "mm"),
                Lbl(label39, "Z"), Num(LA轴中心坐标Z, 3), Lbl(label40, "mm")));
            Group(myGroupBox2, "C轴中心坐标", Grid(tableLayoutPanelCCenter, 3,
                Lbl(label43, "X"), Num(LC轴中心坐标X, 3), Lbl(label44, "mm"),
                Lbl(label41, "Y"), Num(LC轴中心坐标Y, 3), Lbl(label42, "mm"),
                Lbl(label45, "Z"), Num(LC轴中心坐标Z, 3), Lbl(label46, "mm")));
            Group(myGroupBox3, "X轴向量", Grid(tableLayoutPanelXVector, 3,
                Lbl(label100, "X"), Word(SX轴向量X, 4), Lbl(label101, ""),
                Lbl(label98, "Y"), Word(SX轴向量Y, 4), Lbl(label99, ""),
                Lbl(label102, "Z"), Word(SX轴向量Z, 4), Lbl(label103, "")));
            Group(myGroupBox4, "Y轴向量", Grid(tableLayoutPanelYVector, 3,
                Lbl(label97, "X"), Word(SY轴向量X, 4), Lbl(label104, ""),
                Lbl(label95, "Y"), Word(SY轴向量Y, 4), Lbl(label96, ""),
                Lbl(label105, "Z"), Word(SY轴向量Z, 4), Lbl(label106, "")));
            Group(myGroupBox5, "Z轴向量", Grid(tableLayoutPanelZVector, 3,
                Lbl(label109, "X"), Word(SZ轴向量X, 4), Lbl(label110, ""),
                Lbl(label107, "Y"), Word(SZ轴向量Y, 4), Lbl(label108, ""),
                Lbl(label111, "Z"), Word(SZ轴向量Z, 4), Lbl(label112, "")));
            Group(groupBoxAVector, "A轴向量", Grid(tableLayoutPanelAVector, 3,
                Lbl(label65, "X"), Word(SA轴向量X, 4), Lbl(label66, ""),
                Lbl(label51, "Y"), Word(SA轴向量Y, 4), Lbl(label52, ""),
                Lbl(label67, "Z"), Word(SA轴向量Z, 4), Lbl(label68, "")));
            Group(groupBoxCVector, "C轴向量", Grid(tableLayoutPanelCVector, 3,
                Lbl(label82, "X"), Word(SC轴向量X, 4), Lbl(label92, ""),
                Lbl(label69, "Y"), Word(SC轴向量Y, 4), Lbl(label79, ""),
                Lbl(label93, "Z"), Word(SC轴向量Z, 4), Lbl(label94, "")));
            A轴坐标系panel.AutoSize = true;
            A轴坐标系panel.Controls.Add(groupBoxAVector);
            Page(坐标系tabPage, "坐标系", Flow(true, myGroupBox1, A轴中心坐标groupBox, myGroupBox2,
                myGroupBox3, myGroupBox4, myGroupBox5, A轴坐标系panel, groupBoxCVector));
            Tabs(监控myTabControl, 监控tabPage, 坐标系tabPage);

            // ---- 参数：常规
            Group(DismyGroupBox3, "Z轴位置", Grid(tableLayoutPanel8, 3,
                Lbl(label19, "Z等待位置"), Num(LZ等待位置, 3), Lbl(label20, "mm"),
                Lbl(Dislabel24, "Z点胶位置"), Num(LZ点胶位置, 3), Lbl(Dislabel21, "mm"),
                Lbl(Dislabel19, "Z相机位置"), Num(LZ相机位置, 3), Lbl(Dislabel20, "mm")));
            panel1.AutoSize = true;
            panel1.Controls.Add(Grid(tableLayoutPanel9, 3,
                Lbl(label113, "A轴点胶位置"), Word(UA点胶位置, 1), Lbl(label114, "°")));
            U间隔.DropDownStyle = ComboBoxStyle.DropDownList;
            U间隔.Width = 90;
            Group(DismyGroupBox4, "点胶参数", Grid(tableLayoutPanel10, 3,
                Lbl(Dislabel26, "点胶压力"), Num(D点胶压力, 3), Lbl(Dislabel28, "MPa"),
                Lbl(Dislabel29, "灌胶压力"), Num(D灌胶压力, 3), Lbl(Dislabel30, "MPa"),
                Lbl(Dislabel2, "拍照延时"), Num(D拍照延时, 0), Lbl(Dislabel3, "ms"),
                Lbl(Dislabel69, "间隔"), U间隔, Lbl(Dislabel6, "次"),
                Lbl(luv1, "固化时间"), Num(D固化时间, 1), Lbl(luv2, "s")));
            Page(常规, "常规", Flow(true, DismyGroupBox3, panel1, DismyGroupBox4));

            // ---- 参数：平台A
            panel5.AutoSize = true;
            panel5.Controls.Add(Grid(tableLayoutPanel12, 3,
                Lbl(间距AText, "间距"), Num(L间距A, 3), Lbl(间距AText1, "mm")));
            Group(myGroupBoxA1, "基准", Grid(tableLayoutPanel11, 3,
                Lbl(label31, "X"), Num(L基准AX, 3), Lbl(label33, "mm"),
                Lbl(label35, "Y"), Num(L基准AY, 3), Lbl(label36, "mm"),
                Lbl(label53, "Z"), Num(L基准AZ, 3), Lbl(label54, "mm"),
                panel5));
            Group(myGroupBoxA2, "基准相对", Grid(tableLayoutPanel13, 3,
                Lbl(Dislabel32, "X"), Num(L基准A相对X, 3), Lbl(Dislabel34, "mm"),
                Lbl(Dislabel37, "Y"), Num(L基准A相对Y, 3), Lbl(Dislabel38, "mm"),
                Lbl(Dislabel43, "Z"), Num(L基准A相对Z, 3), Lbl(Dislabel44, "mm")));
            Group(平台GroupBoxA, "平台位置", Grid(tableLayoutPanel14, 3,
                Lbl(Dislabel25, "取料位置"), Num(L取料位置A, 3), Lbl(Dislabel27, "mm"),
                Lbl(Dislabel51, "放料位置"), Num(L放料位置A, 3), Lbl(Dislabel52, "mm"),
                Lbl(luv3, "固化位置"), Num(L固化位置A, 3), Lbl(luv4, "mm")));
            Page(平台A, "平台", Flow(true, myGroupBoxA1, myGroupBoxA2, 平台GroupBoxA));

            // ---- 参数：平台B（单Y时整页移出，见 ExDoubleY）
            Group(myGroupBox8, "基准B", Grid(new TableLayoutPanel(), 3,
                Lbl(label47, "X"), Num(L基准BX, 3), Lbl(label48, "mm"),
                Lbl(label49, "Y"), Num(L基准BY, 3), Lbl(label50, "mm"),
                Lbl(label55, "Z"), Num(L基准BZ, 3), Lbl(label56, "mm")));
            Group(myGroupBox7, "基准相对B", Grid(new TableLayoutPanel(), 3,
                Lbl(Dislabel41, "X"), Num(L基准B相对X, 3), Lbl(Dislabel42, "mm"),
                Lbl(Dislabel45, "Y"), Num(L基准B相对Y, 3), Lbl(Dislabel46, "mm"),
                Lbl(Dislabel39, "Z"), Num(L基准B相对Z, 3), Lbl(Dislabel40, "mm")));
            Group(平台GroupBoxB, "平台位置B", Grid(new TableLayoutPanel(), 3,
                Lbl(Dislabel67, "取料位置"), Num(L取料位置B, 3), Lbl(Dislabel68, "mm"),
                Lbl(Dislabel79, "放料位置"), Num(L放料位置B, 3), Lbl(Dislabel82, "mm"),
                Lbl(luv5, "固化位置"), Num(L固化位置B, 3), Lbl(luv6, "mm")));
            Page(平台B, "平台B", Flow(true, myGroupBox8, myGroupBox7, 平台GroupBoxB));

            // ---- 参数：擦胶
            Page(擦胶, "擦胶", Grid(new TableLayoutPanel(), 3,
                Lbl(label59, "擦胶X"), Num(L擦胶X, 3), Lbl(label60, "mm"),
                Lbl(label61, "擦胶Z"), Num(L擦胶Z, 3), Lbl(label62, "mm"),
                Lbl(label57, "排胶X"), Num(L排胶X, 3), Lbl(label58, "mm"),
                Lbl(label87, "排胶Z"), Num(L排胶Z, 3), Lbl(label88, "mm"),
                Lbl(label83, "擦胶次数"), Num(D擦胶次数, 0), Lbl(label78, "次"),
                Lbl(label72, "擦胶间隔"), Num(D擦胶间隔, 0), Lbl(label75, "次"),
                Lbl(label64, "擦胶距离"), Num(D擦胶距离, 1), Lbl(label70, "mm"),
                Lbl(label63, "卷带计数"), Num(D卷带计数, 0), Lbl(label71, "次"),
                Lbl(label73, "卷带距离"), Num(D卷带距离, 1), Lbl(label74, "mm"),
                Lbl(label76, "提醒距离"), Num(D提醒距离, 1), Lbl(label77, "mm")));

            // ---- 参数：喷液
            Page(tabPage2, "喷液", Grid(new TableLayoutPanel(), 3,
                Lbl(label80, "排胶时间"), Num(D排胶时间, 0), Lbl(label81, "ms"),
                Lbl(label90, "校准吐胶"), Num(D校准吐胶, 0), Lbl(label91, "ms"),
                Lbl(label84, "喷液时间"), Num(D喷液时间, 0), Lbl(label85, "ms"),
                Lbl(label86, "喷液间隔"), Num(D喷液间隔, 0), Lbl(label89, "次")));

            // ---- 计时与计数
            Page(计时, "计时", Grid(tableLayoutPanel7, 3,
                Lbl(Dislabel13, "点胶计数"), Show(D点胶计数Show, 0), Lbl(Dislabel14, "次"),
                Lbl(Dislabel7, "点胶计时"), Show(D点胶计时Show, 1), Lbl(Dislabel10, "s"),
                Lbl(myLabel1, "平台计时"), Show(D平台计时Show, 1), Lbl(myLabel2, "s"),
                Lbl(Dislabel16, "点胶压力"), Show(L点胶压力Show), Lbl(Dislabel17, "MPa"),
                Lbl(Dislabel15, "无尘布"), Show(L无尘布Show), Lbl(Dislabel18, "m")));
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
            pJogMode.Click += (s, e) => UpPLCValue(s);
            ResumeLayout(false);
        }

        private static T Lbl<T>(T c, string text) where T : System.Windows.Forms.Control
        {
            c.Text = text;
            c.AutoSize = true;
            return c;
        }

        private static void Btn(PLCButton b, string text)
        {
            b.OffShowText = text;
            b.OnShowText = text;
            b.Size = new Size(96, 34);
        }

        private static void Jog(PLCButton b, string text, Bit_Type type)
        {
            Btn(b, text);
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

        private static void Group(GroupBox g, string text, System.Windows.Forms.Control content)
        {
            g.Text = text;
            g.AutoSize = true;
            g.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            content.Location = new Point(6, 20);
            g.Controls.Add(content);
        }

        private static void Page(TabPage p, string text, System.Windows.Forms.Control content)
        {
            p.Text = text;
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
