/*
 * A WinForms user control whose designer-visible flags (IsDoubleY, IsDoublePanle,
 * IsPlatformCylinder, IsUV, IsUVCylinder, IsFOF, IsCJCylinder) read their current value from
 * YK_Controler.DisBase.Bit_Base[GroupIndex] whenever DisBase exists. In design mode, changing one
 * of these flags calls a matching method that adjusts the control. The constructor wires three
 * handlers. Paint draws a two-tone border. C_KTvision.ChangeCthread refills the job combo box from
 * the current engine's job list. BaseTheme.ThemeChage recolors the control and reprocesses its two
 * image lists. The many public fields below are the child controls created by InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PLC.Control.Control;
using PLC.Control.Main;
using PLC.YKM;
using QuintinAvision;

namespace PLC.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// Index into YK_Controler.DisBase.Bit_Base used by every Is* getter; it must stay within
        /// the range of Bit_Base whenever DisBase is non-null, otherwise each getter fails when it
        /// is read.
        /// </summary>
        public int GroupIndex = 0;
        public int CameraNum = 0;
        /// <summary>
        /// Backing cache for IsDoubleY; it keeps the last value read from the controller or set in
        /// the designer, starting at false.
        /// </summary>
        bool is_doubleY = false;
        [Description("是双Y平台使能")]
        [Browsable(true)]
        [Category("PLC")]
        public bool IsDoubleY
        {
            // When DisBase exists, the getter overwrites the cache with the controller's value
            // before returning it, so reading it has a side effect. With DisBase null it returns
            // whatever was last cached.
            get
            {
                {
                    if (YK_Controler.DisBase != null)
                        is_doubleY = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoubleY;
                    return is_doubleY;
                }
            }
            set
            {
                // The setter acts only in design mode and only on a real change, compared against
                // the cached field. At run time, assigning IsDoubleY = true is ignored: the field
                // stays as it was and the next read still reports Bit_Base[GroupIndex].IsDoubleY.
                if (is_doubleY != value && this.DesignMode == true)
                {
                    is_doubleY = value;
                    // Applies the new flag right away, so the designer shows the matching layout
                    // without rebuilding the control.
                    ExDoubleY(); 
                }
            }
        }
        bool is_PlatformDoublePanle = false;
        [Description("是双Panle使能")]
        [Category("PLC")]
        [Browsable(true)]
        public bool IsDoublePanle
        {
            get
            {
                {
                    // Same read-through rule as IsDoubleY: the controller's IsDoublePanle wins
                    // over the cached field whenever DisBase is set.
                    if (YK_Controler.DisBase != null)
                        is_PlatformDoublePanle = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoublePanle;
                    return is_PlatformDoublePanle;
                }
            }
            set
            {
                // Same design-mode-only guard; at run time the value can change only through the
                // controller.
                if (is_PlatformDoublePanle != value && this.DesignMode == true)
                {
                    is_PlatformDoublePanle = value;
                    DoublePanle();

                }
            }
        }
        bool is_PlatformCylinder = false;
        [Description("是平台升降气缸使能")]
        [Browsable(true)]
        [Category("PLC")]
        public bool IsPlatformCylinder
        {
            get
            {
                {
                    // Reads IsPlatformCylinder for the group chosen by GroupIndex, refreshing the
                    // cache on every get.
                    if (YK_Controler.DisBase != null)
                        is_PlatformCylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsPlatformCylinder;
                    return is_PlatformCylinder;
                }
            }
            set
            {
                // Changes the value and calls PlatformCylinder only when editing in the designer
                // and the value differs from the cache.
                if (is_PlatformCylinder != value && this.DesignMode == true)
                {
                    is_PlatformCylinder = value;
                    PlatformCylinder();

                }
            }
        }
        bool is_uv = false;
        [Category("PLC")]
        [Browsable(true)]
        [Description("是UV使能")]
        public bool IsUV
        {
            get
            {
                {
                    // IsUV follows the same pattern; note that IsUVCylinder has its own separate
                    // flag and method rather than depending on this one.
                    if (YK_Controler.DisBase != null)
                        is_uv = YK_Controler.DisBase.Bit_Base[GroupIndex].IsUV;
                    return is_uv;
                }
            }
            set
            {
                // UVControl runs only here and in InitDis; a run-time assignment neither stores
                // the value nor calls it.
                if (is_uv != value && this.DesignMode == true)
                {
                    is_uv = value;
                    UVControl();

                }
            }
        }
        bool is_uvcylinder = false;
        [Category("PLC")]
        [Browsable(true)]
        [Description("是UV升降气缸使能")]
        public bool IsUVCylinder
        {
            get
            {
                {
                    // Cache refreshed from the controller's IsUVCylinder on each read while
                    // DisBase exists.
                    if (YK_Controler.DisBase != null)
                        is_uvcylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsUVCylinder;
                    return is_uvcylinder;
                }
            }
            set
            {
                if (is_uvcylinder != value && this.DesignMode == true)
                {
                    is_uvcylinder = value;
                    UVCylinder();

                }
            }
        }
        bool is_fof = false;
        [Description("是FOF使能")]
        [Browsable(true)]
        [Category("PLC")]
        public bool IsFOF
        {
            get
            {
                {
                    // IsFOF is read through from the controller like the other enable flags.
                    if (YK_Controler.DisBase != null)
                        is_fof = YK_Controler.DisBase.Bit_Base[GroupIndex].IsFOF;
                    return is_fof;
                }
            }
            set
            {
                // FOF is invoked only after the cache has been updated, so it sees the new value
                // if it reads the field.
                if (is_fof != value && this.DesignMode == true)
                {
                    is_fof = value;
                    FOF();

                }
            }
        }
        bool is_BYManualCylinder = false;
        [Browsable(true)]
        [Description("是擦胶升降气缸使能")]
        [Category("PLC")]
        public bool IsCJCylinder
        {
            get
            {
                {
                    // The cache field is named is_BYManualCylinder, but it backs IsCJCylinder and
                    // is filled from the controller's IsCJCylinder.
                    if (YK_Controler.DisBase != null)
                        is_BYManualCylinder = YK_Controler.DisBase.Bit_Base[GroupIndex].IsCJCylinder;
                    return is_BYManualCylinder;
                }
            }
            set
            {
                // Design-mode-only change path ending in CJCylinder, matching the other flags.
                if (is_BYManualCylinder != value && this.DesignMode == true)
                {
                    is_BYManualCylinder = value;
                    CJCylinder();

                }
            }
        }
        #region 翻转部分
        /// <summary>
        /// The reversal flags are plain auto-properties: unlike the enable flags they are not read
        /// from the controller, and nothing in this class acts on them.
        /// </summary>
        [Description("反转X轴方向")]
        [Category("PLC")]
        [Browsable(true)]
        public bool IsReversalX { get; set; }
        [Description("反转Y轴方向")]
        [Browsable(true)]
        [Category("PLC")]
        public bool IsReversalY { get; set; }
        [Category("PLC")]
        [Description("反转Z轴方向")]
        [Browsable(true)]
        public bool IsReversalZ { get; set; }

        #endregion
        /// <summary>
        /// InitializeComponent must run before the subscriptions, because the handlers use
        /// YK_jobselect and the image lists that it creates.
        /// </summary>
        public DisControl()
        {
            InitializeComponent();

            this.Paint += BorderForm_Paint;
            // ChangeCthread is a static event, so this handler stays attached for as long as the
            // subscription exists and rebuilds the job list each time it fires.
            C_KTvision.ChangeCthread += EngineSelect;
            BaseTheme.ThemeChage += new BaseTheme.ThemeChageEventHandler(BaseTheme_ThemeChage);
        }

        /// <summary>
        /// The theme handler copies the form colors, reprocesses the image lists, and walks the
        /// child controls only in design mode.
        /// </summary>
        private void BaseTheme_ThemeChage(BaseTheme.ThemeType e)
        {
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            CurrentTheme();
            if (this.DesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }

        /// <summary>
        /// CurrTheme proxies the static BaseTheme.CurrTheme, so setting it on one control changes
        /// the theme value shared by all users of BaseTheme; it writes only when the value differs.
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            get { return BaseTheme.CurrTheme; }
            set
            {
                if (CurrTheme != value)
                {
                    BaseTheme.CurrTheme = value;
                }
            }
        }

        /// <summary>
        /// Each bitmap is taken from the list, passed to Base.InvertColor with the pair 0,20 for
        /// Black or 235,255 for White, and then assigned back so the list holds the processed
        /// image. Any other theme value leaves both lists untouched, and a null list is skipped.
        /// </summary>
        void CurrentTheme()
        {
            if (this.ButtonImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Black:
                        // The bitmaps are processed from the list's current contents, not from a
                        // saved original, so every theme change works on the result of the
                        // previous one.
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            Bitmap bmp = (Bitmap)ButtonImageList.Images[i];
                            Base.InvertColor(bmp, 0, 20);
                            ButtonImageList.Images[i] = bmp;
                        }
                        break;
                    case BaseTheme.ThemeType.White:
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            Bitmap bmp = (Bitmap)ButtonImageList.Images[i];
                            Base.InvertColor(bmp, 235, 255);
                            ButtonImageList.Images[i] = bmp;
                        }
                        break;
                }
            }

            if (this.CamimageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Black:
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            Bitmap bmp = (Bitmap)CamimageList.Images[i];
                            Base.InvertColor(bmp, 0, 20);
                            CamimageList.Images[i] = bmp;
                        }
                        break;
                    case BaseTheme.ThemeType.White:
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            Bitmap bmp = (Bitmap)CamimageList.Images[i];
                            Base.InvertColor(bmp, 235, 255);
                            CamimageList.Images[i] = bmp;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Only outside design mode, so the designer never touches Project.Instance. The combo is
        /// cleared and refilled with each job's ProjectInfo.ProjectName in L_jobList order. The
        /// first entry is selected only if at least one job exists; with an empty list the combo is
        /// left empty and nothing is selected.
        /// </summary>
        void EngineSelect()
        {
            if (this.DesignMode == false)
            {
                YK_jobselect.Items.Clear();
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    YK_jobselect.Items.Add(Project.Instance.curEngine.L_jobList[i].ProjectInfo.ProjectName);
                }
                if (YK_jobselect.Items.Count > 0)
                {
                    YK_jobselect.SelectedIndex = 0;
                }
            }

        }
        /// <summary>
        /// GDI+ DrawRectangle covers width+1 by height+1 pixels. For a 200x100 control, the
        /// WhiteSmoke rectangle spans 0..200 and 0..100, so only its top and left edges fall inside
        /// the client area. The rectangle shifted by -1,-1 spans -1..199 and -1..99, so only its
        /// right and bottom edges show, in dark gray. The result is a light top-left edge and a
        /// dark bottom-right edge.
        /// </summary>
        void BorderForm_Paint(object sender, PaintEventArgs e)
        {
            Rectangle borderRectangle = this.ClientRectangle;
            e.Graphics.DrawRectangle(Pens.WhiteSmoke, borderRectangle);
            borderRectangle.Offset(-1, -1);
            // The custom pen is disposed after use; Pens.WhiteSmoke is a shared stock pen and is
            // not disposed.
            using (Pen shadow = new Pen(Color.FromArgb(60, 60, 60)))
            {
                e.Graphics.DrawRectangle(shadow, borderRectangle);
            }
        }
        /// <summary>
        /// Applies all seven flag-dependent adjustments in one pass, in a fixed order; these are
        /// the same methods the setters call one at a time.
        /// </summary>
        void InitDis()
        {
            ExDoubleY();
            DoublePanle();
            PlatformCylinder();
            CJCylinder();
            FOF();
            UVControl();
            UVCylinder();
        }

        /// <summary>
        /// Container that InitializeComponent uses for components needing disposal together with
        /// the control.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The child controls are public fields, so code outside this class can reach them by name;
        /// renaming one breaks every such reference.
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
        public Label lBY1;
        public Label label5;
        public Label label4;
        public Label lBY;
        public Label lAY;
        public Label lX;
        public Label Dislabel13;
        public Label Dislabel14;
        public Label Dislabel15;
        public Label Dislabel16;
        public Label Dislabel17;
        public Label Dislabel18;
        public Label Dislabel7;
        public Label Dislabel8;
        public Label Dislabel9;
        public Label Dislabel10;
        public Label Dislabel11;
        public Label Dislabel12;
        public Label Dislabel24;
        public PLCNumInput LZ点胶位置;
        public Label Dislabel21;
        public MyGroupBox DismyGroupBox3;
        public MyGroupBox DismyGroupBox4;
        public PLCNumInput D固化时间;
        public PLCNumInput D点胶压力;
        public Label luv1;
        public Label Dislabel26;
        public Label luv2;
        public Label Dislabel28;
        public Label Dislabel29;
        public PLCNumInput D灌胶压力;
        public Label Dislabel30;
        public MyGroupBox myGroupBoxA2;
        public PLCNumInput L基准A相对X;
        public Label Dislabel32;
        public Label Dislabel34;
        public Label Dislabel37;
        public PLCNumInput L基准A相对Y;
        public Label Dislabel38;
        public Label Dislabel43;
        public PLCNumInput L基准A相对Z;
        public Label Dislabel44;
        public MyGroupBox myGroupBox7;
        public Label Dislabel39;
        public PLCNumInput L基准B相对Z;
        public Label Dislabel40;
        public PLCNumInput L基准B相对X;
        public Label Dislabel41;
        public Label Dislabel42;
        public Label Dislabel45;
        public PLCNumInput L基准B相对Y;
        public Label Dislabel46;
        public Label lZ1;
        public Label lZ;
        private MyButton myButton1;
        /// <summary>
        /// The combo box that EngineSelect clears and refills; it is private, so other code cannot
        /// change the job list directly.
        /// </summary>
        private MyComboBox YK_jobselect;
        public PLCButton JogBYU;
        public PLCButton JogBYD;
        public MyTabControl DismyTabControl1;
        public TabPage 常规;
        public TabPage 平台A;
        public TabPage 平台B;
        public MyButton myButton打开路径;
        public MyGroupBox myGroupBox5;
        public Label luv3;
        public PLCNumInput L固化位置A;
        public Label luv4;
        public PLCNumInput L取料位置A;
        public Label Dislabel25;
        public Label Dislabel27;
        public Label Dislabel51;
        public PLCNumInput L放料位置A;
        public Label Dislabel52;
        public MyGroupBox myGroupBox6;
        public Label luv5;
        public PLCNumInput L固化位置B;
        public Label luv6;
        public PLCNumInput L取料位置B;
        public Label Dislabel67;
        public Label Dislabel68;
        public Label Dislabel79;
        public PLCNumInput L放料位置B;
        public Label Dislabel82;
        public PLCNumInput D拍照延时;
        public Label Dislabel3;
        public Label Dislabel6;
        public PLCButton p单元B启用;
        private MyButton myButton2;
        public Label Dislabel2;
        public Label Dislabel69;
        public PLCComboBox U间隔;
        public PLCNumShow AxisBY_Position;
        public PLCNumShow AxisAY_Position;
        public PLCNumShow AxisX_Position;
        public PLCNumShow D点胶计数Show;
        public PLCNumShow L点胶压力Show;
        public PLCNumShow L无尘布Show;
        public PLCNumShow D点胶计时Show;
        public PLCNumShow D计时合计Show;
        public PLCNumShow D平台计时Show;
        public PLCNumShow AxisZ_Position;
        public C_NdividualImage c_NdividualImage1;
        public Label Dislabel19;
        public PLCNumInput LZ相机位置;
        public Label Dislabel20;
        public MyTabControl 操作myTabControl;
        public TabPage 操作tabPage;
        public MyTabControl 监控myTabControl;
        public TabPage 监控tabPage;
        private MyButton myButton3;
        /// <summary>
        /// Reprocessed by CurrentTheme on each theme change when not null.
        /// </summary>
        public ImageList CamimageList;
        /// <summary>
        /// Reprocessed in the same pass as CamimageList, with the same range pairs per theme.
        /// </summary>
        public ImageList ButtonImageList;
        public TabPage 擦胶;
        public Label label87;
        public PLCNumInput L排胶Z;
        public Label label88;
        public Label label83;
        public PLCNumInput D擦胶次数;
        public Label label78;
        public Label label63;
        public PLCNumInput D卷带计数;
        public Label label64;
        public PLCNumInput D擦胶距离;
        public Label label70;
        public Label label71;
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
        private TabPage tabPage1;
        public PLCNumInput D校准吐胶;
        public Label label90;
        public Label label91;
        public PLCNumInput D排胶时间;
        public Label label80;
        public Label label81;
        public PLCNumInput D喷液时间;
        public Label label84;
        public Label label85;
        public Label label86;
        public PLCNumInput D喷液间隔;
        public Label label89;
        public Label label72;
        public PLCNumInput D擦胶间隔;
        public Label label75;
        public PLCNumInput LZ等待位置;
        public Label label20;
        public Label label19;
        public PLCNumInput L间距A;
        public Label 间距AText1;
        public Label 间距AText;
        public PLCNumInput L间距B;
        public Label 间距BText1;
        public Label 间距BText;
        public MyGroupBox myGroupBoxA1;
        public Label label53;
        public PLCNumInput L基准AZ;
        public Label label54;
        public PLCNumInput L基准AX;
        public Label label31;
        public Label label33;
        public Label label35;
        public PLCNumInput L基准AY;
        public Label label36;
        public MyGroupBox myGroupBox8;
        public Label label55;
        public PLCNumInput L基准BZ;
        public Label label56;
        public PLCNumInput L基准BX;
        public Label label47;
        public Label label48;
        public Label label49;
        public PLCNumInput L基准BY;
        public Label label50;
        private TabPage tabPage2;
    }
}
