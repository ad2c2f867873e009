/*
 * Hosts a large set of designer-created PLCNumShow, PLCButton and PLCNumInput controls for a
 * dispensing station, and wires a few of them to camera and theme logic. The constructor runs
 * InitializeComponent and then hooks three things: border painting, the Enabled state of DisEdit's
 * open button, and the global theme-change event. Load applies the current theme and, outside
 * design mode, fills U间隔. A theme change copies the shared form colors and reprocesses both image
 * lists. The camera buttons act on the shared Camera.Cam instance and take a channel number that
 * starts at 1 from c_NdividualImage1, shifting it to a 0-based index. The open-picture button also
 * needs a project picked in cb_ProjectNum, whose item order matches the engine's job list when
 * GetFileDirectoryName fills it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using QuintinAvision;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcControl : UserControl
    {
        #region 属性
        /// <summary>
        /// 反转X轴方向
        /// </summary>
        [Category("PLC"), Browsable(true), Description("反转X轴方向")]
        public bool IsReversalX { get; set; } = false;

        /// <summary>
        /// 反转Y轴方向
        /// </summary>
        [Category("PLC"), Browsable(true), Description("反转Y轴方向")]
        public bool IsReversalY { get; set; } = false;

        /// <summary>
        /// 反转Z轴方向
        /// </summary>
        [Category("PLC"), Browsable(true), Description("反转Z轴方向")]
        public bool IsReversalZ { get; set; } = false;
        #endregion

        #region 全局变量
        /// <summary>
        /// 点胶组索引
        /// </summary>
        public int GroupIndex = 0;

        /// <summary>
        /// 相机
        /// </summary>
        public int CameraNum = 0;
        #endregion

        #region 控件
        /// <summary>
        /// Designer-generated controls follow; InitializeComponent creates them, so none can be
        /// used before the constructor has called it. The handwritten handlers in this class touch
        /// DisEdit.btnOpen, pAGo, pBGo, cb_ProjectNum, c_NdividualImage1, btnUse, U间隔 and the two
        /// image lists.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// ChangeImageList reprocesses this list on each theme change, and skips it when it is
        /// null.
        /// </summary>
        public ImageList ButtonImageList;
        public ImageList CamimageList;
        /// <summary>
        /// BtnOpen_EnabledChanged mirrors the Enabled state of its btnOpen onto pAGo and pBGo.
        /// </summary>
        public DisArcEdit DisEdit;
        private MyButton buttonOpenPic;
        public PLCNumShow AxisAX1_Position;
        public Label label4;
        public PLCNumShow AxisAC_Position;
        public Label lC1;
        public PLCNumShow AxisAY1_Position;
        public Label lC;
        public PLCNumShow AxisCamZ_Position;
        public Label label5;
        public PLCNumShow AxisCamX_Position;
        public Label label23;
        public Label label22;
        public Label label1;
        public PLCNumShow AxisAA_Position;
        public PLCNumShow AxisAY_Position;
        public Label lA1;
        public Label lZ;
        public Label lX1;
        public Label lY1;
        public Label lZ1;
        public Label lY;
        public Label lA;
        public MyTabControl 操作myTabControl;
        public TabPage 操作tabPage;
        public PLCButton p自动排胶;
        public PLCButton p等待位置;
        public PLCButton p背光光源;
        public PLCButton p同轴光源;
        public PLCButton p备筒加热;
        public PLCButton p胶筒加热;
        public PLCButton JogAX1R;
        public PLCButton JogAX1L;
        public PLCButton JogAY1D;
        public PLCButton JogAY1U;
        public PLCButton JogACF;
        public PLCButton JogACR;
        public PLCButton JogAAF;
        public PLCButton JogAAR;
        public PLCButton p单元A启用;
        public PLCButton plcButton6;
        public PLCButton JogCamXR;
        public PLCButton JogCamXL;
        public PLCButton JogAYD;
        public PLCButton JogAYU;
        public PLCButton JogCamZU;
        public PLCButton p出胶有效;
        public PLCButton JogCamZD;
        public PLCButton pCamZ轴等待;
        public PLCButton p胶阀;
        public PLCButton p擦胶;
        public PLCButton p擦胶气缸;
        public PLCButton p擦胶电机;
        public PLCButton p擦胶位置;
        public PLCButton p排胶位置;
        public PLCButton pA取料位置;
        public PLCButton pA路径测试;
        public PLCButton pA放料位置;
        public PLCButton pA相机基准;
        public PLCButton pA平台真空;
        /// <summary>
        /// EEnabled follows DisEdit.btnOpen.Enabled, together with pBGo.
        /// </summary>
        public PLCButton pAGo;
        private TabPage 参数tabPage;
        public MyTabControl myTabControl1;
        public TabPage 常规;
        public MyGroupBox myGroupBox7;
        public PLCNumInput D增压间隔;
        public Label label26;
        public Label label29;
        public PLCNumInput D增压压力;
        public Label label70;
        public Label label71;
        public PLCNumInput D最大压力;
        public Label label78;
        public PLCNumInput D点胶压力;
        public Label label79;
        public Label label82;
        public Label label83;
        public MyGroupBox myGroupBox4;
        public PLCNumInput U胶预热时间;
        public Label label67;
        public Label label68;
        public PLCNumInput U胶剩余时间;
        public Label label3;
        public Label label6;
        public TabPage A平台;
        public MyGroupBox myGroupBox2;
        public PLCNumInput LA轴线偏移X;
        public Label label55;
        public Label label56;
        public Label label65;
        public PLCNumInput LA轴线偏移Z;
        public Label label66;
        public PLCButton pA圆心校准;
        public MyGroupBox myGroupBoxA1;
        public Label label53;
        public PLCNumInput LA基准Z;
        public Label label54;
        public PLCNumInput LA基准X;
        public Label label31;
        public Label label33;
        public Label label35;
        public PLCNumInput LA基准Y;
        public Label label36;
        public MyGroupBox myGroupBox5;
        public PLCNumInput LA取料位置;
        public Label label25;
        public Label label27;
        public Label label51;
        public PLCNumInput LA放料位置;
        public Label label52;
        public TabPage 校准;
        public PLCButton p校准;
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
        public MyGroupBox myGroupBoxA2;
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
        public TabPage 擦胶;
        public PLCNumInput D校准吐胶;
        public Label label90;
        public Label label91;
        public PLCNumInput D排胶时间;
        public Label label80;
        public Label label81;
        public Label label72;
        public PLCNumInput D擦胶间隔;
        public Label label75;
        public Label label2;
        public Label label69;
        /// <summary>
        /// Filled during run-time Load with the integers 0 to 20.
        /// </summary>
        public PLCComboBox U间隔;
        public Label label87;
        public PLCNumInput L排胶Z;
        public Label label88;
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
        private MyButton btnUse;
        /// <summary>
        /// GetFileDirectoryName fills this in job-list order, so SelectedIndex doubles as an index
        /// into Project.Instance.curEngine.L_jobList.
        /// </summary>
        private MyComboBox cb_ProjectNum;
        private MyButton btnRest;
        /// <summary>
        /// TextStr holds the channel number as shown to the user, starting at 1; the camera
        /// handlers subtract 1 to get the camera's 0-based channel index.
        /// </summary>
        public QuintinAvision.C_NdividualImage c_NdividualImage1;
        public PLCNumShow AxisBX1_Position;
        public Label label84;
        public PLCNumShow AxisBC_Position;
        public Label label85;
        public PLCNumShow AxisBY1_Position;
        public Label label86;
        public PLCNumShow AxisBY_Position;
        public Label label89;
        public PLCNumShow AxisX_Position;
        public Label label92;
        public Label label93;
        public Label label94;
        public PLCNumShow AxisBA_Position;
        public PLCNumShow AxisZ_Position;
        public Label label95;
        public Label label96;
        public Label label97;
        public Label label98;
        public Label label99;
        public Label label100;
        public Label label101;
        public Label 胶预热;
        public Label 胶剩余;
        public PLCNumShow L测高值Show;
        public Label label49;
        public Label label50;
        public PLCLamp AlignmentX;
        public PLCNumShow L点胶压力Show;
        public PLCNumShow L无尘布Show;
        public PLCNumShow D点胶计时Show1;
        public Label label10;
        public Label label18;
        public Label label17;
        public Label label14;
        public Label label15;
        public Label label7;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        public PLCButton JogBYU1;
        public PLCButton JogBYD1;
        public PLCButton plcButton14;
        public PLCButton pZ轴等待;
        public PLCButton JogZD;
        public PLCButton JogZU;
        public PLCButton JogAYU1;
        public PLCButton JogAYD1;
        public PLCButton JogXL;
        public PLCButton JogXR;
        public PLCButton JogBYU;
        public PLCButton JogBYD;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        public PLCButton JogBCF;
        public PLCButton JogBAR;
        public PLCButton JogBAF;
        public PLCButton JogBCR;
        public PLCButton JogBY1U;
        public PLCButton JogBY1D;
        public PLCButton JogBX1L;
        public PLCButton JogBX1R;
        public PLCButton pB相机基准;
        public PLCButton pB平台真空;
        public PLCButton pB放料位置;
        public PLCButton pB取料位置;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        public PLCButton pB路径测试;
        /// <summary>
        /// EEnabled follows DisEdit.btnOpen.Enabled, together with pAGo.
        /// </summary>
        public PLCButton pBGo;
        private TabPage tabPageZ;
        public MyGroupBox myGroupBox3;
        public PLCNumInput LAZ等待位置;
        public Label label11;
        public Label label12;
        public Label label9;
        public PLCNumInput LAZ测高位置;
        public Label label8;
        public Label label19;
        public PLCNumInput LAZ相机位置;
        public Label label20;
        public Label label24;
        public PLCNumInput LAZ点胶位置;
        public Label label21;
        public MyGroupBox myGroupBox8;
        public PLCNumInput LBZ等待位置;
        public Label label102;
        public Label label103;
        public Label label104;
        public PLCNumInput LBZ测高位置;
        public Label label105;
        public Label label106;
        public PLCNumInput LBZ相机位置;
        public Label label107;
        public Label label108;
        public PLCNumInput LBZ点胶位置;
        public Label label109;
        public MyGroupBox myGroupBox9;
        public PLCNumInput LB轴线偏移X;
        public Label label110;
        public Label label111;
        public Label label112;
        public PLCNumInput LB轴线偏移Z;
        public Label label113;
        public MyGroupBox myGroupBox10;
        public Label label114;
        public PLCNumInput LB基准Z;
        public PLCButton pB圆心校准;
        public Label label115;
        public PLCNumInput LB基准X;
        public Label label116;
        public Label label117;
        public Label label118;
        public PLCNumInput LB基准Y;
        public Label label119;
        public MyGroupBox myGroupBox11;
        public PLCNumInput LB取料位置;
        public Label label120;
        public Label label121;
        public Label label122;
        public PLCNumInput LB放料位置;
        public Label label123;
        public PLCButton pB定位测试;
        public PLCButton pA定位测试;
        public PLCButton pBAOI测试;
        public PLCButton pAAOI测试;
        public Panel 监控panel;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        public PLCNumShow D点胶计时Show3;
        public PLCNumShow D点胶计时Show2;
        public PLCNumShow D平台A计时Show;
        public PLCNumShow D平台B计时Show;
        public MyGroupBox myGroupBox12;
        public Label label124;
        public PLCNumInput S微调AZ;
        public Label label125;
        public PLCNumInput S微调AX;
        public Label label126;
        public Label label127;
        public Label label128;
        public PLCNumInput S微调AY;
        public Label label129;
        public MyGroupBox myGroupBox13;
        public Label label130;
        public PLCNumInput S微调BZ;
        public Label label131;
        public PLCNumInput S微调BX;
        public Label label132;
        public Label label133;
        public Label label134;
        public PLCNumInput S微调BY;
        public Label label135;
        private MyGroupBox myGroupBox14;
        private TableLayoutPanel tableLayoutPanel3;
        private PLCNumInput plcNumInput1;
        private Label label136;
        private Label label137;
        private Label label138;
        private Label label139;
        private Label label140;
        private Label label141;
        private Label label142;
        private Label label143;
        private Label label144;
        private Label label145;
        private PLCNumInput plcNumInput2;
        private PLCNumInput plcNumInput3;
        private PLCNumInput plcNumInput4;
        private PLCNumInput plcNumInput5;
        private Label label146;
        private Label label147;
        private PLCNumInput plcNumInput6;
        public PLCButton pA点胶基准;
        public PLCButton pB点胶基准;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public DisArcControl()
        {
            // Must run first, because the hookup below dereferences DisEdit, which
            // InitializeComponent creates.
            InitializeComponent();

            // Draws the two-tone border every time the control repaints.
            this.Paint += DisArcControl_Paint;

            // Keeps the two Go buttons in step with whether DisEdit's open button is enabled.
            DisEdit.btnOpen.EnabledChanged += BtnOpen_EnabledChanged;

            // BaseTheme.ThemeChage is static, so this handler runs for theme changes raised
            // anywhere in the application, and the subscription keeps this control referenced from
            // that event.
            BaseTheme.ThemeChage += BaseTheme_ThemeChage;
        }

        /// <summary>
        /// PLC连接状态发生变化时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpen_EnabledChanged(object sender, EventArgs e)
        {
            // Copies the new Enabled value onto both buttons' EEnabled. Disabling the open button
            // therefore also disables pAGo and pBGo, and re-enabling it restores them.
            pAGo.EEnabled = DisEdit.btnOpen.Enabled;
            pBGo.EEnabled = DisEdit.btnOpen.Enabled;
        }

        #endregion

        #region 主题管理
        /// <summary>
        /// 主题变更处理
        /// </summary>
        /// <param name="a"></param>
        private void BaseTheme_ThemeChage(BaseTheme.ThemeType a)
        {
            // The ThemeType argument is not read; the colors come from BaseTheme's current static
            // settings instead.
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            // Reprocesses every bitmap in both image lists for the theme that is now current.
            ChangeImageList();
            if (Base.IsDesignMode)
            {
                // Outside design mode the child controls are not walked here, so their colors
                // depend on their own handling.
                BaseTheme.IterateThroughControls(this);
            }
        }

        /// <summary>
        /// 获取或设置组件当前主题类型。
        /// 仅在设计时可设置；设置时更新全局主题类型
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            get => BaseTheme.CurrTheme; // 读取全局当前主题类型
            set
            {
                // 仅在设计模式且确实发生变化时执行
                if (CurrTheme != value && Base.IsDesignMode)
                {
                    BaseTheme.CurrTheme = value; // 更新全局主题类型
                }
            }
        }

        /// <summary>
        /// 根据主题更改图像列表
        /// </summary>
        private void ChangeImageList()
        {
            // Each list is checked separately, so a null ButtonImageList still lets CamimageList
            // be processed. Theme types other than Dark and Light leave both lists untouched.
            if (ButtonImageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        // 暗色主题：反转亮度 0，增加色阶
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            Bitmap image = (Bitmap)ButtonImageList.Images[i];
                            // InvertColor is called here with the pair (0, 20), against (235, 255)
                            // for the light theme below.
                            image.InvertColor(0, 20);
                            // Assigning the bitmap back stores the processed image at the same
                            // index, so the list's count and ordering stay unchanged.
                            ButtonImageList.Images[i] = image;
                        }

                        break;
                    case BaseTheme.ThemeType.Light:
                        // 浅色主题：反转亮度 255，增加亮度
                        for (int i = 0; i < ButtonImageList.Images.Count; i++)
                        {
                            Bitmap image = (Bitmap)ButtonImageList.Images[i];
                            image.InvertColor(235, 255);
                            ButtonImageList.Images[i] = image; // 把修改后的像素数据写回列表
                        }

                        break;
                }
            }

            // Same processing as for ButtonImageList, with the same argument pair for each theme.
            if (CamimageList != null)
            {
                switch (BaseTheme.CurrTheme)
                {
                    case BaseTheme.ThemeType.Dark:
                        // 暗色主题：反转亮度 0，增加色阶
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            Bitmap image = (Bitmap)CamimageList.Images[i];
                            image.InvertColor(0, 20);
                            CamimageList.Images[i] = image;
                        }

                        break;
                    case BaseTheme.ThemeType.Light:
                        // 浅色主题：反转亮度 255，增加亮度
                        for (int i = 0; i < CamimageList.Images.Count; i++)
                        {
                            Bitmap image = (Bitmap)CamimageList.Images[i];
                            image.InvertColor(235, 255);
                            CamimageList.Images[i] = image; // 把修改后的像素数据写回列表
                        }

                        break;
                }
            }
        }

        #endregion


        /// <summary>
        /// 获取项目目录名
        /// </summary>
        private void GetFileDirectoryName()
        {
            // In design mode the combo box keeps whatever items the designer gave it.
            if (!Base.IsDesignMode)
            {
                // Cleared first so that calling this again rebuilds the list instead of appending
                // duplicates.
                cb_ProjectNum.Items.Clear();
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    // One item is added per job, in list order. Duplicate names become separate
                    // items, so the position, not the text, identifies the job.
                    cb_ProjectNum.Items.Add(Project.Instance.curEngine.L_jobList[i].ProjectInfo
                        .ProjectName);
                }

                // With no jobs the selection stays at -1, which makes buttonOpenPic_Click do
                // nothing.
                if (cb_ProjectNum.Items.Count > 0)
                {
                    cb_ProjectNum.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 重绘边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisArcControl_Paint(object sender, PaintEventArgs e)
        {
            // GDI+ DrawRectangle outlines width+1 by height+1 pixels. With the full client
            // rectangle, the right and bottom lines fall just outside the control and are clipped,
            // leaving only the light top and left edges visible.
            Rectangle rect = this.ClientRectangle;
            e.Graphics.DrawRectangle(Pens.WhiteSmoke, rect);

            // Shifting by -1 moves the dark outline's right and bottom lines onto the last visible
            // column and row, while its left and top lines move off-screen. For a 200x100 control
            // the dark edges land at x=199 and y=99, giving a light top-left and dark bottom-right
            // frame.
            rect.Offset(-1, -1); // 向左上偏移 1 像素
            // The pen is created on each paint and disposed by the using block; Pens.WhiteSmoke
            // above is a shared system pen and is not disposed.
            using (Pen pen = new Pen(Color.FromArgb(60, 60, 60)))
            {
                e.Graphics.DrawRectangle(pen, rect);
            }
        }

        /// <summary>
        /// 打开图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOpenPic_Click(object sender, EventArgs e)
        {
            // Nothing happens in the designer or when no camera object exists.
            if (!Base.IsDesignMode && Camera.Cam != null)
            {
                // Requires both a channel of at least 1 and a selected project.
                if (c_NdividualImage1.TextStr > 0 && cb_ProjectNum.SelectedIndex >= 0)
                {
                    // For channel 2 with the first project selected, this calls SetTrigger(1,
                    // L_jobList[0].ProjectInfo.ProjectID); the project is passed by its ID, not
                    // its displayed name.
                    Camera.Cam.SetTrigger(
                        c_NdividualImage1.TextStr - 1,
                        Project.Instance.curEngine.L_jobList[cb_ProjectNum.SelectedIndex].ProjectInfo.ProjectID
                    );
                }
            }
        }

        /// <summary>
        /// 使用模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUse_Click(object sender, EventArgs e)
        {
            // 判断该通道是否使用
            if (!Base.IsDesignMode && Camera.Cam != null && c_NdividualImage1.TextStr > 0)
            {
                // Flips the enabled flag of the camera channel shown in the selector. Channel
                // numbers are shown from 1 and visionOperates is indexed from 0, so channel 3 maps
                // to entry 2. Like the open-picture handler, this one needs a TextStr of at least 1
                // before indexing.
                Camera.Cam.cloneobject.visionOperates[
                    c_NdividualImage1.TextStr - 1].Cambool =
                    !Camera.Cam.cloneobject.visionOperates[
                        c_NdividualImage1.TextStr - 1].Cambool;
                // 根据通道反向
                btnUse.Checked = Camera.Cam.cloneobject.visionOperates[
                    c_NdividualImage1.TextStr - 1].Cambool;
            }
        }

        /// <summary>
        /// 重置ROI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRest_Click(object sender, EventArgs e)
        {
            // 清除ROI
            if (!Base.IsDesignMode && Camera.Cam != null)
            {
                // Runs only when a camera exists and outside design mode; the channel selector is
                // not consulted.
                Camera.Cam.ClearRoi();
            }
        }

        /// <summary>
        /// 当控件加载前发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DisArcControl_Load(object sender, EventArgs e)
        {
            // Applies the current theme before the design-mode check, so colors and image lists
            // also update in the designer.
            BaseTheme_ThemeChage(BaseTheme.CurrTheme);
            if (Base.IsDesignMode)
            {
                return;
            }

            // Cleared before filling so that a second Load does not double the entries.
            U间隔.Items.Clear();
            // The bound is inclusive, giving 21 items from 0 to 20, each added as an int so the
            // item at index n equals n.
            for (int i = 0; i <= 20; i++)
            {
                U间隔.Items.Add(i);
            }
        }
    }
}
