/*
 * Builds the operator panel for one dispensing unit as a Windows Forms user control, and keeps its
 * colours and captions in step with the application's global theme and language settings. The
 * fields hold the panel's controls: PLC-bound buttons, numeric inputs and displays, labels, tab
 * pages, group boxes and layout panels. The constructor first creates the controls through
 * InitializeComponent and then subscribes to a paint event and three static notifications:
 * vision-thread change, theme change and language change. On a language change, resource strings
 * are applied from the control's runtime type back through each base class until UserControl is
 * reached. On a theme change, the control copies the global form colours and calls Displaer. The
 * CurrTheme property reads the global theme, and writes it only in design mode.
 */
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.DispensingEx;
using QuintinAvision;
using C_NdividualImage = QuintinAvision.C_NdividualImage;
using System.Windows.Forms;
using System.Resources;
using System;
using IxroNix.Control.Control;
using System.Drawing;
using IxroNix.YKM;
using HelixToolkit.Wpf;
using Garretor.DXFParser;
using System.Windows.Media;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// Public state of the panel, reachable by any class holding the control. Nothing in the
        /// constructor or handlers here reads or writes these three members.
        /// </summary>
        public Dispensing Dis;
        public int GroupIndex;
        public int CameraNum;
        /// <summary>
        /// Private flags. The constructor, the language and theme handlers, and CurrTheme never set
        /// or read them.
        /// </summary>
        private bool isDoubleY;
        private bool isDoublePanle;
        private bool isPlatformCylinder;
        private bool isUV;
        private bool isUVCylinder;
        private bool isFOF;
        private bool isCJCylinder;
        private bool isCJ;
        private bool isReversalX;
        private bool isReversalY;
        private bool isReversalZ;
        /// <summary>
        /// Standard Windows Forms designer container for components that need disposal with the
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// From here on, public fields expose the panel's controls by name, so other classes can
        /// read or drive a button, input or display directly. The non-ASCII identifiers are real C#
        /// names and must be kept exactly when referenced.
        /// </summary>
        public PLCButton JogZD;
        public PLCButton JogZU;
        public PLCButton JogAYU;
        public PLCButton JogAYD;
        public PLCButton JogXL;
        public PLCButton JogXR;
        public PLCButton plcButton6;
        public PLCButton p单元A启用;
        public PLCButton p基准A1;
        public PLCButton p路径测试;
        public PLCButton p检测2;
        public PLCButton p检测1;
        public PLCButton p基准A2;
        public PLCButton pFOF启用;
        public PLCButton pFOF检测2;
        public PLCButton pFOF检测1;
        public PLCButton p出胶有效;
        public PLCButton p擦胶;
        public PLCButton p喷液;
        public PLCButton p胶阀;
        public PLCButton pZ轴点胶;
        public PLCButton pZ轴等待;
        public PLCButton p平台A真空2;
        public PLCButton p平台A真空1;
        public PLCButton p平台A升降;
        public PLCButton p固化B升降;
        public PLCButton p固化B位置;
        public PLCButton pUVB;
        public PLCButton p放料A位置;
        public PLCButton p取料A位置;
        public PLCButton p排胶位置;
        public PLCButton p擦胶位置;
        public PLCButton p擦胶电机;
        public PLCButton p擦胶气缸;
        public PLCButton p固化启用;
        public PLCButton p校准A;
        public PLCButton p校准B;
        public PLCButton p基准B2;
        public PLCButton p基准B1;
        public PLCButton p固化A升降;
        public PLCButton p固化A位置;
        public PLCButton pUVA;
        public PLCButton p平台B真空2;
        public PLCButton p平台B真空1;
        public PLCButton p平台B升降;
        public PLCButton p放料B位置;
        public PLCButton p取料B位置;
        public MyLabel lBY1;
        public MyLabel label5;
        public MyLabel label4;
        public MyLabel lAxis2;
        public MyLabel lAxis1;
        public MyLabel lAxis0;
        public MyLabel Dislabel13;
        public MyLabel Dislabel14;
        public MyLabel Dislabel15;
        public MyLabel Dislabel16;
        public MyLabel Dislabel17;
        public MyLabel Dislabel18;
        public MyLabel Dislabel7;
        public MyLabel Dislabel10;
        public MyLabel Dislabel24;
        public PLCNumInput LZ点胶位置;
        public MyLabel Dislabel21;
        public MyGroupBox DismyGroupBox3;
        public MyGroupBox DismyGroupBox4;
        public PLCNumInput D点胶压力;
        public MyLabel Dislabel26;
        public MyLabel Dislabel28;
        public MyLabel Dislabel29;
        public PLCNumInput D灌胶压力;
        public MyLabel Dislabel30;
        public MyGroupBox myGroupBoxA2;
        public PLCNumInput L基准A相对X;
        public MyLabel Dislabel32;
        public MyLabel Dislabel34;
        public MyLabel Dislabel37;
        public PLCNumInput L基准A相对Y;
        public MyLabel Dislabel38;
        public MyLabel Dislabel43;
        public PLCNumInput L基准A相对Z;
        public MyLabel Dislabel44;
        public MyGroupBox myGroupBox7;
        public MyLabel Dislabel39;
        public PLCNumInput L基准B相对Z;
        public MyLabel Dislabel40;
        public PLCNumInput L基准B相对X;
        public MyLabel Dislabel41;
        public MyLabel Dislabel42;
        public MyLabel Dislabel45;
        public PLCNumInput L基准B相对Y;
        public MyLabel Dislabel46;
        public MyLabel l1Axis3;
        public MyLabel lAxis3;
        /// <summary>
        /// Private, unlike most of the surrounding controls, so only code inside this partial class
        /// can reach this button and the combo box below.
        /// </summary>
        private MyButton buttonAction1;
        private MyComboBox comboBoxSelect;
        public PLCButton JogBYU;
        public PLCButton JogBYD;
        public MyTabControl DismyTabControl1;
        public TabPage 常规;
        public TabPage 平台A;
        public TabPage 平台B;
        public MyButton myButton打开路径;
        public MyGroupBox 平台GroupBoxA;
        public MyLabel luv3;
        public PLCNumInput L固化位置A;
        public MyLabel luv4;
        public PLCNumInput L取料位置A;
        public MyLabel Dislabel25;
        public MyLabel Dislabel27;
        public MyLabel Dislabel51;
        public PLCNumInput L放料位置A;
        public MyLabel Dislabel52;
        public MyGroupBox 平台GroupBoxB;
        public MyLabel luv5;
        public PLCNumInput L固化位置B;
        public MyLabel luv6;
        public PLCNumInput L取料位置B;
        public MyLabel Dislabel67;
        public MyLabel Dislabel68;
        public MyLabel Dislabel79;
        public PLCNumInput L放料位置B;
        public MyLabel Dislabel82;
        public PLCButton p单元B启用;
        private MyButton buttonAction2;
        /// <summary>
        /// Numeric display fields. They are declared as PLCNumShow rather than PLCNumInput, which
        /// separates them from the editable PLCNumInput fields.
        /// </summary>
        public PLCNumShow Axis2_Position;
        public PLCNumShow Axis1_Position;
        public PLCNumShow Axis0_Position;
        public PLCNumShow D点胶计数Show;
        public PLCNumShow L点胶压力Show;
        public PLCNumShow L无尘布Show;
        public PLCNumShow D点胶计时Show;
        public PLCNumShow Axis3_Position;
        public C_NdividualImage c_NdividualImage1;
        public MyLabel Dislabel19;
        public PLCNumInput LZ相机位置;
        public MyLabel Dislabel20;
        public MyTabControl 操作myTabControl;
        public TabPage 操作Page;
        public MyTabControl 监控myTabControl;
        public TabPage 监控tabPage;
        private MyButton buttonAction3;
        /// <summary>
        /// Two image lists held as public fields, one next to the camera-related controls and one
        /// next to the buttons.
        /// </summary>
        public ImageList CamimageList;
        public ImageList ButtonImageList;
        public TabPage 擦胶;
        public MyLabel label87;
        public PLCNumInput L排胶Z;
        public MyLabel label88;
        public MyLabel label83;
        public PLCNumInput D擦胶次数;
        public MyLabel label78;
        public MyLabel label63;
        public PLCNumInput D卷带计数;
        public MyLabel label64;
        public PLCNumInput D擦胶距离;
        public MyLabel label70;
        public MyLabel label71;
        public PLCNumInput D卷带距离;
        public MyLabel label73;
        public MyLabel label74;
        public PLCNumInput D提醒距离;
        public MyLabel label76;
        public MyLabel label77;
        public MyLabel label57;
        public PLCNumInput L排胶X;
        public MyLabel label58;
        public PLCNumInput L擦胶X;
        public MyLabel label59;
        public MyLabel label60;
        public MyLabel label61;
        public PLCNumInput L擦胶Z;
        public MyLabel label62;
        public PLCNumInput D校准吐胶;
        public MyLabel label90;
        public MyLabel label91;
        public PLCNumInput D排胶时间;
        public MyLabel label80;
        public MyLabel label81;
        public PLCNumInput D喷液时间;
        public MyLabel label84;
        public MyLabel label85;
        public MyLabel label86;
        public PLCNumInput D喷液间隔;
        public MyLabel label89;
        public MyLabel label72;
        public PLCNumInput D擦胶间隔;
        public MyLabel label75;
        public PLCNumInput LZ等待位置;
        public MyLabel label20;
        public MyLabel label19;
        public MyGroupBox myGroupBoxA1;
        public MyLabel label53;
        public PLCNumInput L基准AZ;
        public MyLabel label54;
        public PLCNumInput L基准AX;
        public MyLabel label31;
        public MyLabel label33;
        public MyLabel label35;
        public PLCNumInput L基准AY;
        public MyLabel label36;
        public MyGroupBox myGroupBox8;
        public MyLabel label55;
        public PLCNumInput L基准BZ;
        public MyLabel label56;
        public PLCNumInput L基准BX;
        public MyLabel label47;
        public MyLabel label48;
        public MyLabel label49;
        public PLCNumInput L基准BY;
        public MyLabel label50;
        public PLCNumShow Axis5_Position;
        public MyLabel l1Axis5;
        public MyLabel lAxis5;
        public MyLabel Dislabel2;
        public MyLabel Dislabel69;
        public PLCComboBox U间隔;
        public PLCNumInput D拍照延时;
        public MyLabel Dislabel3;
        public PLCNumInput D固化时间;
        public MyLabel Dislabel6;
        public MyLabel luv1;
        public MyLabel luv2;
        public PLCNumShow Axis4_Position;
        public MyLabel l1Axis4;
        public MyLabel lAxis4;
        public PLCButton JogAR;
        public PLCButton JogAL;
        public PLCButton JogCR;
        public PLCButton JogCL;
        /// <summary>
        /// Layout panels are private, so callers outside the class can reach the controls inside
        /// them only through the public control fields.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        public PLCNumShow GroupShowA;
        public MyLabel label1;
        public MyLabel label2;
        public PLCNumShow GroupShowC;
        public MyLabel label3;
        public MyLabel label6;
        public PLCNumShow GroupShowZ;
        public PLCNumShow GroupShowX;
        public MyLabel label7;
        public PLCNumShow GroupShowVel;
        public PLCNumShow GroupShowY;
        public MyLabel label8;
        public MyLabel label9;
        public MyLabel label10;
        public MyLabel label11;
        public MyLabel label12;
        public MyLabel label13;
        public MyLabel label14;
        public PLCNumShow plcNumShow2;
        public PLCNumShow GroupShowB;
        public MyLabel label15;
        public MyLabel label16;
        public PLCNumShow plcNumShow1;
        public PLCButton p操作模式;
        public PLCButton pJogMode;
        private TableLayoutPanel tableLayoutPanel3;
        private MyGroupBox myGroupBox1;
        private MyGroupBox myGroupBox2;
        private MyGroupBox myGroupBox3;
        private MyGroupBox myGroupBox4;
        public MyGroupBox A轴中心坐标groupBox;
        private MyGroupBox myGroupBox5;
        private TableLayoutPanel tableLayoutPanelOffset;
        public MyLabel label30;
        public MyLabel label29;
        public MyLabel label28;
        public MyLabel label27;
        public MyLabel label26;
        public PLCNumInput L坐标系偏移Y;
        public MyLabel label21;
        public MyLabel label18;
        public PLCNumInput L坐标系偏移X;
        public MyLabel label17;
        public MyLabel label22;
        public MyLabel label23;
        public MyLabel label24;
        public MyLabel label25;
        public PLCNumInput L坐标系偏移Z;
        public PLCNumInput L坐标系偏移A;
        public PLCNumInput L坐标系偏移B;
        public PLCNumInput L坐标系偏移C;
        private TableLayoutPanel tableLayoutPanelZVector;
        public MyLabel label107;
        public MyLabel label108;
        public PLCNumInput SZ轴向量Y;
        public MyLabel label109;
        public MyLabel label110;
        public PLCNumInput SZ轴向量X;
        public MyLabel label111;
        public MyLabel label112;
        public PLCNumInput SZ轴向量Z;
        private TableLayoutPanel tableLayoutPanelYVector;
        public MyLabel label95;
        public MyLabel label96;
        public PLCNumInput SY轴向量Y;
        public MyLabel label97;
        public MyLabel label104;
        public PLCNumInput SY轴向量X;
        public MyLabel label105;
        public MyLabel label106;
        public PLCNumInput SY轴向量Z;
        private TableLayoutPanel tableLayoutPanelXVector;
        public MyLabel label98;
        public MyLabel label99;
        public PLCNumInput SX轴向量Y;
        public MyLabel label100;
        public MyLabel label101;
        public PLCNumInput SX轴向量X;
        public MyLabel label102;
        public MyLabel label103;
        public PLCNumInput SX轴向量Z;
        private TableLayoutPanel tableLayoutPanelCCenter;
        public MyLabel label41;
        public MyLabel label42;
        public PLCNumInput LC轴中心坐标Y;
        public MyLabel label43;
        public MyLabel label44;
        public PLCNumInput LC轴中心坐标X;
        public MyLabel label45;
        public MyLabel label46;
        public PLCNumInput LC轴中心坐标Z;
        private TableLayoutPanel tableLayoutPanelACenter;
        public MyLabel label32;
        public MyLabel label34;
        public PLCNumInput LA轴中心坐标Y;
        public MyLabel label37;
        public MyLabel label38;
        public PLCNumInput LA轴中心坐标X;
        public MyLabel label39;
        public MyLabel label40;
        public PLCNumInput LA轴中心坐标Z;
        private MyGroupBox groupBoxCVector;
        private TableLayoutPanel tableLayoutPanelCVector;
        public MyLabel label69;
        public MyLabel label79;
        public PLCNumInput SC轴向量Y;
        public MyLabel label82;
        public MyLabel label92;
        public PLCNumInput SC轴向量X;
        public MyLabel label93;
        public MyLabel label94;
        public PLCNumInput SC轴向量Z;
        private MyGroupBox groupBoxAVector;
        private TableLayoutPanel tableLayoutPanelAVector;
        public MyLabel label51;
        public MyLabel label52;
        public PLCNumInput SA轴向量Y;
        public MyLabel label65;
        public MyLabel label66;
        public PLCNumInput SA轴向量X;
        public MyLabel label67;
        public MyLabel label68;
        public PLCNumInput SA轴向量Z;
        public TabPage 坐标系tabPage;
        public Panel panel5;
        public PLCNumInput L间距A;
        public MyLabel 间距AText1;
        public MyLabel 间距AText;
        public TabPage 计时;
        public TabPage tabPage2;
        private Panel panel1;
        public MyLabel label113;
        public MyLabel label114;
        public PLCNumInput UA点胶位置;
        private TableLayoutPanel tableLayoutPanel4;
        public TabPage 标定Page;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel14;
        public PLCNumShow D平台计时Show;
        public MyLabel myLabel1;
        public MyLabel myLabel2;

        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its caller, so it always runs as
        /// its own stack frame. The same attribute is applied to every method and accessor below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisControl()
        {
            // Must stay first: the handlers attached below touch the control's own properties and
            // child controls. If a handler ran before this call, it would act on controls that do
            // not exist yet.
            InitializeComponent();
            // Instance event on the control itself, so this subscription lives and ends with the
            // control.
            base.Paint += new PaintEventHandler(PaintFormBorderIfInPicturebox);
            // The next three subscriptions are to static events. Each created DisControl adds its
            // own handler, and every instance's handler runs whenever the event is raised anywhere
            // in the program.
            QuintinAvision.C_KTvision.ChangeCthread += new Changecthread(ShowJob);
            BaseTheme.ThemeChage += new BaseTheme.ThemeChageEventHandler(BaseTheme_ThemeChage);
            Language.FormLanguageChange += new Language.FormLanguageChangeEventHandler(Language_FormLanguageChange);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Language_FormLanguageChange(string lang1, string lang2)
        {
            // Both language arguments are ignored. The walk starts from GetType(), the runtime
            // type, so for a class derived from DisControl the derived type's resources are
            // applied first, then DisControl's.
            ApplyLanguageResources(GetType());
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyLanguageResources(Type type)
        {
            // ResourceManager(Type) looks up the .resources set named after the type's full name
            // in that type's assembly. One manager is built per step of the walk.
            ResourceManager rm = new ResourceManager(type);
            Language.ApplyResouce(this,rm);
            // The recursion stops at UserControl. For DisControl itself the base type is
            // UserControl, so there is exactly one pass. For a subclass of DisControl there are
            // two passes: the subclass first, then DisControl.
            if (type.BaseType != typeof(UserControl))
            {
                ApplyLanguageResources(type.BaseType);
            }
        }

        /// <summary>
        /// Field-like event: it stays null until a handler is attached, so any code that raises it
        /// has to check for null first.
        /// </summary>
        public event OpenPathChangeEventHandler OpenPathChange;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BaseTheme_ThemeChage(BaseTheme.ThemeType newTheme)
        {
            // The newTheme argument is not read. The colours come from the current values of
            // BaseTheme's static properties, so they follow whatever theme BaseTheme reports at
            // the moment the event fires.
            BackColor = BaseTheme.FormBackColor;
            ForeColor = BaseTheme.FormForeColor;
            // Runs after BackColor and ForeColor are assigned, so Displaer sees the new colours on
            // the control.
            Displaer();

            // Child controls are walked with IterateThroughControls only in design mode. At run
            // time this handler changes just this control's own colours and calls Displaer.
            if (Base.IsDesignMode)
                BaseTheme.IterateThroughControls(this);
        }

        /// <summary>
        /// Pass-through to the global theme, so every instance reports the same value. Reading it
        /// on one panel gives the theme shared by all panels.
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return BaseTheme.CurrTheme;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Compares against the getter, which is the global theme, so assigning the theme
                // that is already current does nothing.
                if (CurrTheme != value)
                {
                    // Outside design mode the assignment is silently dropped. For example, at run
                    // time setting CurrTheme to a different theme leaves BaseTheme.CurrTheme
                    // unchanged, and the getter still returns the old value.
                    if (Base.IsDesignMode)
                        BaseTheme.CurrTheme = value;
                }
            }
        }
    }
}
