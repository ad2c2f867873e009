/*
 * A WinForms user control for a dispensing arc station. It follows a shared theme by changing its
 * own colors and recoloring its button and camera image lists. It also copies the enabled state of
 * DisEdit's DispensingArc onto the pGo button and draws a two-tone border on each paint. The
 * constructor attaches three handlers after InitializeComponent: the border painter, the
 * DispensingArc EnabledChanged relay, and the static BaseTheme.ThemeChage subscription. A theme
 * change travels from BaseTheme through BaseTheme_ThemeChage into Control_ThemeChange, which
 * rewrites each image at its index. Load_comboBoxJog fills the job combo box from the current
 * engine's job list at run time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PLC.Control.Main;
using PLC.Control.Control;
using System.ComponentModel;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcControl : UserControl
    {
        public DisArcControl()
        {
            // InitializeComponent must run first. The next subscription dereferences DisEdit, so
            // DisEdit has to be set by the time InitializeComponent returns, or the constructor
            // throws a NullReferenceException.
            InitializeComponent();
            this.Paint += new PaintEventHandler(DrawBorder);
            DisEdit.DispensingArc.EnabledChanged += DispensingArc_EnabledChanged;
            // ThemeChage is a static event, so any theme switch anywhere reaches this control for
            // as long as this handler stays attached.
            BaseTheme.ThemeChage += BaseTheme_ThemeChage;
        }

        /// <summary>
        /// The parameter a is not read. The handler takes colors and the theme from BaseTheme's
        /// static state instead, so it depends on BaseTheme having updated that state before
        /// raising the event.
        /// </summary>
        private void BaseTheme_ThemeChage(BaseTheme.ThemeType a)
        {
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            Control_ThemeChange();
            // Only in the designer are the child controls themed recursively through
            // IterateThroughControls. At run time this handler changes only this control's colors
            // and its two image lists.
            if (DesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }

        /// <summary>
        /// This is a proxy for the static BaseTheme.CurrTheme, so setting it on any instance
        /// changes the theme for every subscriber. The equality check skips the assignment when the
        /// value is unchanged.
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            get => BaseTheme.CurrTheme;
            set
            {
                if (CurrTheme != value)
                {
                    BaseTheme.CurrTheme = value;
                }
            }
        }

        private void Control_ThemeChange()
        {
            // Each image list is null-checked separately, so a missing button list does not stop
            // the camera list from being recolored. A theme other than Dark or Light matches no
            // case and leaves the images as they are.
            if (ButtonImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            // The cast assumes every entry is a Bitmap. After InvertColor, the
                            // result is assigned back at the same index so the list holds the
                            // recolored image.
                            var img = (Bitmap)ButtonImageList.Images[i];
                            // Dark and Light pass different numeric bounds to the same InvertColor
                            // call; the rest of the loop is the same in both cases.
                            Base.InvertColor(img, 0, 20);
                            ButtonImageList.Images[i] = img;
                        }
                        break;
                    case BaseTheme.ThemeType.Light:
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            var img = (Bitmap)ButtonImageList.Images[i];
                            Base.InvertColor(img, 235, 255);
                            ButtonImageList.Images[i] = img;
                        }
                        break;
                }
            }
            // The camera image list goes through the same per-theme recoloring as the button list
            // above.
            if (CamimageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            var img = (Bitmap)CamimageList.Images[i];
                            Base.InvertColor(img, 0, 20);
                            CamimageList.Images[i] = img;
                        }
                        break;
                    case BaseTheme.ThemeType.Light:
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            var img = (Bitmap)CamimageList.Images[i];
                            Base.InvertColor(img, 235, 255);
                            CamimageList.Images[i] = img;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each change of DispensingArc.Enabled is copied into pGo.EEnabled. Until the first
        /// change, pGo keeps whatever state it was given at initialization.
        /// </summary>
        private void DispensingArc_EnabledChanged(object sender, EventArgs e)
        {
            this.pGo.EEnabled = DisEdit.DispensingArc.Enabled;
        }

        /// <summary>
        /// This method is skipped in the designer because it reads the live Project.Instance
        /// engine. Clearing first keeps repeated calls from duplicating names. One ProjectName is
        /// added per job in list order, so combo index i matches L_jobList[i]. For example, with
        /// three jobs there are three items and index 0 is selected. With an empty list, nothing is
        /// selected.
        /// </summary>
        void Load_comboBoxJog()
        {
            if (DesignMode == false)
            {
                comboBoxJog.Items.Clear();
                for (int i = 0; i < QuintinAvision.Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    this.comboBoxJog.Items.Add(QuintinAvision.Project.Instance.curEngine.L_jobList[i].ProjectInfo.ProjectName);
                }
                if (comboBoxJog.Items.Count > 0)
                {
                    this.comboBoxJog.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// DrawRectangle with the full ClientRectangle puts its right and bottom lines one pixel
        /// past the visible area, so only the top and left of the first rectangle show. For a
        /// 200×100 client, the first rectangle draws WhiteSmoke at x=0 and y=0, while its lines at
        /// x=200 and y=100 fall outside. After the offset of -1,-1, the gray rectangle's lines at
        /// x=-1 and y=-1 are hidden, and its lines at x=199 and y=99 show. The result is a light
        /// top-left edge and a dark bottom-right edge.
        /// </summary>
        private void DrawBorder(object sender, PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            e.Graphics.DrawRectangle(Pens.WhiteSmoke, r);
            r.Offset(-1, -1);
            // The custom gray pen is disposed by the using block. Pens.WhiteSmoke is a shared
            // system pen and is not disposed here.
            using (Pen p = new Pen(Color.FromArgb(60, 60, 60)))
            {
                e.Graphics.DrawRectangle(p, r);
            }
        }

        public int GroupIndex;
        public int CameraNum;

        private IContainer components;
        private MyButton myButton1;
        public MyTabControl 监控myTabControl;
        public TabPage 监控tabPage;
        public PLCNumShow AxisZ_Position;
        public PLCNumShow AxisX_Position;
        public Label label1;
        public PLCNumShow L点胶压力Show;
        public PLCNumShow L无尘布Show;
        public PLCNumShow D点胶计时Show;
        public Label label10;
        public PLCNumShow AxisA_Position;
        public Label label18;
        public PLCNumShow AxisY_Position;
        public Label label17;
        public Label lA1;
        public Label lZ;
        public Label lX1;
        public Label label14;
        public Label lY1;
        public Label label15;
        public Label lZ1;
        public Label label7;
        public Label lY;
        public Label lA;
        public MyTabControl 操作myTabControl;
        public TabPage 操作tabPage;
        public PLCButton p单元A启用;
        public PLCButton plcButton6;
        public PLCButton JogXR;
        public PLCButton JogXL;
        public PLCButton JogYD;
        public PLCButton JogYU;
        public PLCButton JogZU;
        public PLCButton p出胶有效;
        public PLCButton JogZD;
        public PLCButton pZ轴等待;
        public PLCButton p胶阀;
        public PLCButton p擦胶;
        public PLCButton p擦胶气缸;
        public PLCButton p擦胶电机;
        public PLCButton p擦胶位置;
        public PLCButton p排胶位置;
        public PLCButton p取料位置;
        public PLCButton p路径测试;
        public PLCButton p放料位置;
        public PLCButton p基准A1;
        public PLCButton p平台真空;
        private MyButton myButton2;
        private MyComboBox comboBoxJog;
        private MyButton myButton3;
        public MyTabControl myTabControl1;
        public TabPage 常规;
        public MyGroupBox myGroupBox4;
        public PLCNumInput U胶剩余时间;
        public Label label3;
        public PLCNumInput D点胶压力;
        public Label label6;
        public MyGroupBox myGroupBox3;
        public Label label19;
        public PLCNumInput LZ相机位置;
        public Label label20;
        public Label label24;
        public PLCNumInput LZ点胶位置;
        public Label label21;
        public TabPage 平台;
        public MyGroupBox myGroupBox5;
        public PLCNumInput L取料位置A;
        public Label label25;
        public Label label27;
        public Label label51;
        public PLCNumInput L放料位置A;
        public Label label52;
        public QuintinAvision.C_NdividualImage c_NdividualImage1;
        public PLCButton pGo;
        public PLCNumShow AxisC_Position;
        public Label lC1;
        public Label lC;
        public PLCButton JogCF;
        public PLCButton JogCR;
        public PLCButton JogAF;
        public PLCButton JogAR;
        public MyGroupBox myGroupBoxA1;
        public Label label53;
        public PLCNumInput L基准Z;
        public Label label54;
        public PLCNumInput L基准X;
        public Label label31;
        public Label label33;
        public Label label35;
        public PLCNumInput L基准Y;
        public Label label36;
        public PLCNumShow AxisX1_Position;
        public Label label4;
        public PLCNumShow AxisY1_Position;
        public Label label5;
        public Label label23;
        public Label label22;
        public TabPage 擦胶;
        public Label label2;
        public Label label69;
        public PLCComboBox U间隔;
        public Label label87;
        public PLCNumInput L排胶Z;
        public Label label88;
        public Label label63;
        public PLCNumInput D卷带计数;
        public Label label64;
        public PLCNumInput D卷带距离;
        public Label label73;
        public Label label74;
        public PLCNumInput D提醒距离;
        public Label label76;
        public Label label77;
        public Label label57;
        public PLCNumInput L排胶X;
        public Label label58;
        public PLCNumInput L擦胶X;
        public Label label59;
        public Label label60;
        public Label label61;
        public PLCNumInput L擦胶Z;
        public Label label62;
        public PLCNumInput D校准吐胶;
        public Label label90;
        public Label label91;
        public PLCNumInput D排胶时间;
        public Label label80;
        public Label label81;
        public Label label72;
        public PLCNumInput D擦胶间隔;
        public Label label75;
        public TabPage 校准;
        public MyGroupBox myGroupBoxA2;
        public PLCButton p校准;
        public Label label43;
        public PLCNumInput L基准相对Z;
        public Label label44;
        public PLCNumInput L基准相对X;
        public Label label32;
        public Label label34;
        public Label label37;
        public PLCNumInput L基准相对Y;
        public Label label38;
        public MyGroupBox myGroupBox6;
        public Label label41;
        public PLCNumInput L基准相对Z1;
        public Label label42;
        public PLCNumInput L基准相对X1;
        public Label label45;
        public Label label46;
        public Label label47;
        public PLCNumInput L基准相对Y1;
        public Label label48;
        public Label label9;
        public PLCNumInput LZ测高位置;
        public Label label8;
        public PLCNumInput LZ等待位置;
        public Label label11;
        public Label label12;
        public MyGroupBox myGroupBox1;
        public Label label13;
        public PLCNumInput L校准位置Z;
        public Label label16;
        public PLCNumInput L校准位置X;
        public Label label28;
        public Label label30;
        public Label label39;
        public PLCNumInput L校准位置Y;
        public Label label40;
        public PLCButton JogX1R;
        public PLCButton JogX1L;
        public PLCButton JogY1D;
        public PLCButton JogY1U;
        public PLCLamp AlignmentX;
        private TabPage tabPage1;
        /// <summary>
        /// The DispensingArc inside this editor drives pGo's enabled state through the handler
        /// attached in the constructor.
        /// </summary>
        public DisArcEdit DisEdit;
        public PLCButton p备筒加热;
        public PLCButton p胶筒加热;
        public PLCButton p背光光源;
        public PLCButton p同轴光源;
        public PLCButton p圆心校准;
        public MyGroupBox myGroupBox2;
        public PLCNumInput L轴线偏移X;
        public Label label55;
        public Label label56;
        public Label label65;
        public PLCNumInput L轴线偏移Z;
        public Label label66;
        public PLCNumShow L测高值Show;
        public Label label49;
        public Label label50;
        public Label 胶剩余;
        private Timer timer1;
        public PLCButton p等待位置;
        public Label 胶预热;
        public PLCNumInput U胶预热时间;
        public Label label67;
        public Label label68;
        /// <summary>
        /// Control_ThemeChange recolors these two lists whenever the theme changes. Either one may
        /// be null, in which case it is skipped.
        /// </summary>
        public ImageList ButtonImageList;
        public ImageList CamimageList;
        public PLCButton p自动排胶;
        public MyGroupBox myGroupBox7;
        public PLCNumInput D增压间隔;
        public Label label26;
        public Label label29;
        public PLCNumInput D增压压力;
        public Label label70;
        public Label label71;
        public PLCNumInput D最大压力;
        public Label label78;
        public Label label79;
        public Label label82;
        public Label label83;

        /// <summary>
        /// X方向运动是否反转
        /// </summary>
        [Description("反转X轴方向")]
        [Category("PLC")]
        [Browsable(true)]
        public bool IsReversalX { get; set; } = false;
        /// <summary>
        /// Y方向运动是否反转
        /// </summary>
        [Description("反转Y轴方向")]
        [Category("PLC")]
        [Browsable(true)]
        public bool IsReversalY { get; set; } = false;

        /// <summary>
        /// Z方向运动是否反转
        /// </summary>
        [Description("反转Z轴方向")]
        [Category("PLC")]
        [Browsable(true)]
        public bool IsReversalZ { get; set; } = false;

    }

}
