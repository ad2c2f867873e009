/*
 * Builds a tabbed WinForms panel of PLCNumInput fields for one dispensing group, covering general,
 * wiping, timing and per-platform A/B settings. Init must run after construction: it copies each
 * field's PLC address from a DispensingEx object, stores the group index, and then applies the
 * layout. The layout reads three flags (double-Y, double panel, UV) from
 * YK_Controler.DisBase.Bit_Base[GroupIndex] and uses them to show or hide the platform B tab, the
 * spacing fields and the curing-position fields. In the designer, the flags come from locally
 * cached fields instead, so the layout can be previewed without a controller.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using PLC;
using PLC.Data;
using PLC.DispensingPara;
using PLC.Control.Control;
using PLC.Vision;
using PLC.Singleton;
using PLC.Logger;
using PLC.YKM;
using PLC.DispensingEx;
using PLC.Control.Main;

namespace PLC.Dispensing.Dis
{
    /// <summary>
    /// Each editable value is a PLCNumInput whose Addr is 0 until Init rebinds it, so reads and
    /// writes before Init target address 0.
    /// </summary>
    public class DisSet : UserControl
    {
        /// <summary>
        /// Index into YK_Controler.DisBase.Bit_Base used by the three flag getters; it must point
        /// at an existing entry once DisBase is non-null, so Init sets it before calling
        /// ChangeLayout.
        /// </summary>
        public int GroupIndex;
        /// <summary>
        /// The three flag fields cache the last value read from the controller, and in design mode
        /// they hold what the property grid set; the getters fall back to them while DisBase is
        /// null.
        /// </summary>
        private bool isDoubleY;
        private bool Isdoublepanle;
        private bool IsUv;
        /// <summary>
        /// Designer container; it stays null unless components are added to it, which is why
        /// Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MyTabControl myTabControl1;
        public System.Windows.Forms.TabPage 常规;
        public PLCNumInput LZ等待位置;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.Label label24;
        public PLCNumInput L针头尺寸;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.TabPage 擦胶;
        public System.Windows.Forms.Label label87;
        public PLCNumInput L排胶Z;
        public System.Windows.Forms.Label label88;
        public System.Windows.Forms.Label label83;
        public PLCNumInput D擦胶次数;
        public System.Windows.Forms.Label label78;
        public System.Windows.Forms.Label label63;
        public PLCNumInput D卷带计数;
        public System.Windows.Forms.Label label64;
        public PLCNumInput D擦胶距离;
        public System.Windows.Forms.Label label70;
        public System.Windows.Forms.Label label71;
        public PLCNumInput D卷带距离;
        public System.Windows.Forms.Label label73;
        public System.Windows.Forms.Label label74;
        public PLCNumInput D提醒距离;
        public System.Windows.Forms.Label label76;
        public System.Windows.Forms.Label label77;
        public System.Windows.Forms.Label label57;
        public PLCNumInput L排胶X;
        public System.Windows.Forms.Label label58;
        public PLCNumInput L擦胶X;
        public System.Windows.Forms.Label label59;
        public System.Windows.Forms.Label label60;
        public System.Windows.Forms.Label label61;
        public PLCNumInput L擦胶Z;
        public System.Windows.Forms.Label label62;
        public System.Windows.Forms.TabPage 平台A;
        public MyGroupBox myGroupBoxA1;
        public PLCNumInput L间距A;
        public System.Windows.Forms.Label 间距AText1;
        public System.Windows.Forms.Label 间距AText;
        public System.Windows.Forms.Label label53;
        public PLCNumInput L基准AZ;
        public System.Windows.Forms.Label label54;
        public PLCNumInput L基准AX;
        public System.Windows.Forms.Label label31;
        public System.Windows.Forms.Label label33;
        public System.Windows.Forms.Label label35;
        public PLCNumInput L基准AY;
        public System.Windows.Forms.Label label36;
        public System.Windows.Forms.TabPage 平台B;
        public MyGroupBox myGroupBox8;
        public PLCNumInput L间距B;
        public System.Windows.Forms.Label 间距BText1;
        public System.Windows.Forms.Label 间距BText;
        public System.Windows.Forms.Label label55;
        public PLCNumInput L基准BZ;
        public System.Windows.Forms.Label label56;
        public PLCNumInput L基准BX;
        public System.Windows.Forms.Label label47;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.Label label49;
        public PLCNumInput L基准BY;
        public System.Windows.Forms.Label label50;
        public MyGroupBox myGroupBox5;
        public System.Windows.Forms.Label luv3;
        public PLCNumInput L固化位置A;
        public System.Windows.Forms.Label luv4;
        public PLCNumInput L取料位置A;
        public System.Windows.Forms.Label label25;
        public System.Windows.Forms.Label label27;
        public System.Windows.Forms.Label label51;
        public PLCNumInput L放料位置A;
        public System.Windows.Forms.Label label52;
        public MyGroupBox myGroupBox6;
        public System.Windows.Forms.Label luv5;
        public PLCNumInput L固化位置B;
        public System.Windows.Forms.Label luv6;
        public PLCNumInput L取料位置B;
        public System.Windows.Forms.Label label67;
        public System.Windows.Forms.Label label68;
        public System.Windows.Forms.Label label79;
        public PLCNumInput L放料位置B;
        public System.Windows.Forms.Label label82;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label4;
        public PLCNumInput L针头抬升;
        private System.Windows.Forms.TabPage 时间参数;
        public PLCNumInput D校准吐胶;
        public System.Windows.Forms.Label label90;
        public System.Windows.Forms.Label label91;
        public PLCNumInput D排胶时间;
        public System.Windows.Forms.Label label80;
        public System.Windows.Forms.Label label81;
        public PLCNumInput D喷液时间;
        public System.Windows.Forms.Label label84;
        public System.Windows.Forms.Label label85;
        public System.Windows.Forms.Label label86;
        public PLCNumInput D喷液间隔;
        public System.Windows.Forms.Label label89;
        public System.Windows.Forms.Label label72;
        public PLCNumInput D擦胶间隔;
        public System.Windows.Forms.Label label75;

        public DisSet()
        {
            InitializeComponent();
            // Subscribes to the shared static theme event, so every DisSet instance recolours
            // itself when the global theme changes.
            BaseTheme.ThemeChage += new BaseTheme.ThemeChageEventHandler(BaseTheme_ThemeChage);
        }

        private void BaseTheme_ThemeChage(BaseTheme.ThemeType type)
        {
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            // Recursive restyling of child controls runs only in the designer; at runtime only
            // this control's own colours are updated here.
            if (this.DesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }

        /// <summary>
        /// Proxies the global BaseTheme.CurrTheme, so setting it on any instance changes the theme
        /// for all subscribers.
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            get
            {
                return BaseTheme.CurrTheme;
            }
            set
            {
                // Assigns only on a real change, which avoids raising a theme change when the
                // value is the same.
                if (CurrTheme != value)
                {
                    BaseTheme.CurrTheme = value;
                }
            }
        }

        [Browsable(true), Category("PLC"), Description("是双Y平台使能")]
        public bool IsDoubleY
        {
            // The getter refreshes the cache from the controller whenever DisBase exists, so at
            // runtime the controller's bit overrides anything set locally.
            get
            {
                if (YK_Controler.DisBase != null)
                {
                    isDoubleY = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoubleY;
                }

                return isDoubleY;
            }
            set
            {
                // The setter takes effect only in design mode; at runtime an assignment is ignored
                // and the value follows the controller.
                if (this.isDoubleY != value && this.DesignMode)
                {
                    this.isDoubleY = value;
                    ChangeLayout_Y();
                }
            }
        }

        [Browsable(true), Category("PLC"), Description("是双Panle使能")]
        public bool IsDoublePanle
        {
            get
            {
                if (YK_Controler.DisBase != null)
                {
                    Isdoublepanle = YK_Controler.DisBase.Bit_Base[GroupIndex].IsDoublePanle;
                }
                return Isdoublepanle;
            }
            set
            {
                // Same design-mode-only rule as IsDoubleY; ChangeLayout_Panle also reads
                // IsDoubleY, so the spacing B fields depend on both flags.
                if (this.Isdoublepanle != value && this.DesignMode)
                {
                    this.Isdoublepanle = value;
                    ChangeLayout_Panle();
                }
            }
        }

        [Browsable(true), Category("PLC"), Description("是UV使能")]
        public bool IsUV
        {
            get
            {
                if (YK_Controler.DisBase != null)
                {
                    IsUv = YK_Controler.DisBase.Bit_Base[GroupIndex].IsUV;
                }

                return IsUv;
            }
            set
            {
                if (this.IsUv != value && this.DesignMode)
                {
                    this.IsUv = value;
                    ChangeLayout_UV();
                }
            }
        }

        /// <summary>
        /// Copies PLC addresses from Dis into the matching inputs; index 0 of the per-platform
        /// arrays feeds the A fields and index 1 feeds the B fields, so each array needs at least
        /// two entries. Both spacing inputs, L间距A and L间距B, are bound to the single Dis.L间距
        /// address.
        /// </summary>
        public void Init(DispensingEx.DispensingEx Dis, string Name)
        {
            this.GroupIndex = (int)Dis.GroupIndex;
            this.LZ等待位置.Addr = (int)Dis.LZ等待位置.Addr;
            this.L针头尺寸.Addr = (int)Dis.L针头尺寸.Addr;
            this.L针头抬升.Addr = (int)Dis.L针头抬升.Addr;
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
            this.D排胶时间.Addr = (int)Dis.D排胶时间.Addr;
            this.D校准吐胶.Addr = (int)Dis.D校准吐胶.Addr;
            this.D喷液时间.Addr = (int)Dis.D喷液时间.Addr;
            this.D喷液间隔.Addr = (int)Dis.D喷液间隔.Addr;
            this.L间距A.Addr = (int)Dis.L间距.Addr;
            this.L间距B.Addr = (int)Dis.L间距.Addr;
            this.L取料位置A.Addr = (int)Dis.L取料位置[0].Addr;
            this.L放料位置A.Addr = (int)Dis.L放料位置[0].Addr;
            this.L固化位置A.Addr = (int)Dis.L固化位置[0].Addr;
            this.L固化位置A.Visible = this.IsUV;
            this.L取料位置B.Addr = (int)Dis.L取料位置[1].Addr;
            this.L放料位置B.Addr = (int)Dis.L放料位置[1].Addr;
            this.L固化位置B.Addr = (int)Dis.L固化位置[1].Addr;

            this.L基准AX.Addr = (int)Dis.L基准X[0].Addr;
            this.L基准AY.Addr = (int)Dis.L基准Y[0].Addr;
            this.L基准AZ.Addr = (int)Dis.L基准Z[0].Addr;
            this.L间距A.Addr = (int)Dis.L间距.Addr;


            this.L基准BX.Addr = (int)Dis.L基准X[1].Addr;
            this.L基准BY.Addr = (int)Dis.L基准Y[1].Addr;
            this.L基准BZ.Addr = (int)Dis.L基准Z[1].Addr;
            this.L间距B.Addr = (int)Dis.L间距.Addr;
            // The layout runs after GroupIndex is set, because the flag getters index Bit_Base
            // with it.
            ChangeLayout();
            // The whole control and the caller's Name are passed to DisControl.LogNameEx once all
            // addresses are in place.
            PLC.Control.Control.DisControl.LogNameEx(this, Name);
        }

        /// <summary>
        /// Applies all three flag-driven layouts; the Y layout runs first, but the panel layout
        /// reads IsDoubleY directly, so the order does not change its result.
        /// </summary>
        private void ChangeLayout()
        {
            ChangeLayout_Y();
            ChangeLayout_Panle();
            ChangeLayout_UV();

        }

        /// <summary>
        /// Can be called any number of times: the Contains checks keep the suffix from being
        /// appended twice, and Replace removes every occurrence when switching back.
        /// </summary>
        private void ChangeLayout_Y()
        {
            if (IsDoubleY == true)
            {
                if (!this.平台A.Text.Contains(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760)))
                    this.平台A.Text = this.平台A.Text + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760);

                if (myGroupBoxA1.Text.Contains(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760)) == false)
                    myGroupBoxA1.Text = myGroupBoxA1.Text + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760);


                // Shows or hides platform B by attaching it to, or detaching it from, the tab
                // control; its controls and addresses are kept while it is detached.
                if (平台B.Parent == null)
                {
                    平台B.Parent = myTabControl1;
                }
            }
            else
            {
                if (this.平台A.Text.Contains(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760)))
                    this.平台A.Text = this.平台A.Text.Replace(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), "");

                if (myGroupBoxA1.Text.Contains(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760)))
                    myGroupBoxA1.Text = myGroupBoxA1.Text.Replace(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), "");

                if (平台B.Parent != null)
                {
                    平台B.Parent = null;
                }
            }
        }

        /// <summary>
        /// Spacing A follows the double-panel flag alone, while spacing B needs both flags. For
        /// example, double panel true and double Y false shows the A spacing row and hides the B
        /// spacing row.
        /// </summary>
        private void ChangeLayout_Panle()
        {
            if (this.IsDoublePanle == true)
            {
                this.间距AText.Visible = true;
                this.间距AText1.Visible = true;
                this.L间距A.Visible = true;
                this.间距BText.Visible = this.IsDoubleY;
                this.间距BText1.Visible = this.IsDoubleY;
                this.L间距B.Visible = this.IsDoubleY;
            }
            else
            {
                this.间距AText.Visible = false;
                this.间距AText1.Visible = false;
                this.L间距A.Visible = false;

                this.间距BText.Visible = false;
                this.间距BText1.Visible = false;
                this.L间距B.Visible = false;
            }
        }

        /// <summary>
        /// Shows or hides both UV labels and the curing-position input on each platform together
        /// with the UV flag.
        /// </summary>
        private void ChangeLayout_UV()
        {
            if (this.IsUV == true)
            {

                this.luv3.Visible = true;
                this.luv4.Visible = true;

                this.L固化位置A.Visible = true;

                this.luv5.Visible = true;
                this.luv6.Visible = true;

                this.L固化位置B.Visible = true;
            }
            else
            {

                this.luv3.Visible = false;
                this.luv4.Visible = false;

                this.L固化位置A.Visible = false;

                this.luv5.Visible = false;
                this.luv6.Visible = false;

                this.L固化位置B.Visible = false;
            }
        }

        /// <summary>
        /// At runtime the layout is applied by Init, so Load only re-runs it in the designer, where
        /// Init is never called.
        /// </summary>
        private void DisSet_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                ChangeLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the five tab pages and their inputs with the same defaults: Addr 0, range 0 to
        /// 100, and float data in D registers. Integer-style counts use 0 decimal places, times use
        /// 2, and positions use 3. The platform fields require the Admin user class and the rest
        /// require Engineer. Layout is suspended during setup and resumed at the end, and Load is
        /// wired to DisSet_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisSet));
            this.myTabControl1 = new MyTabControl();
            this.常规 = new System.Windows.Forms.TabPage();
            this.L针头抬升 = new PLCNumInput();
            this.LZ等待位置 = new PLCNumInput();
            this.L针头尺寸 = new PLCNumInput();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.擦胶 = new System.Windows.Forms.TabPage();
            this.label87 = new System.Windows.Forms.Label();
            this.L排胶Z = new PLCNumInput();
            this.label88 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.D擦胶次数 = new PLCNumInput();
            this.label78 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.D卷带计数 = new PLCNumInput();
            this.label64 = new System.Windows.Forms.Label();
            this.D擦胶距离 = new PLCNumInput();
            this.label70 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.D卷带距离 = new PLCNumInput();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.D提醒距离 = new PLCNumInput();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.L排胶X = new PLCNumInput();
            this.label58 = new System.Windows.Forms.Label();
            this.L擦胶X = new PLCNumInput();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.L擦胶Z = new PLCNumInput();
            this.label62 = new System.Windows.Forms.Label();
            this.时间参数 = new System.Windows.Forms.TabPage();
            this.D校准吐胶 = new PLCNumInput();
            this.label90 = new System.Windows.Forms.Label();
            this.label91 = new System.Windows.Forms.Label();
            this.D排胶时间 = new PLCNumInput();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.D喷液时间 = new PLCNumInput();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.D喷液间隔 = new PLCNumInput();
            this.label89 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.D擦胶间隔 = new PLCNumInput();
            this.label75 = new System.Windows.Forms.Label();
            this.平台A = new System.Windows.Forms.TabPage();
            this.myGroupBox5 = new MyGroupBox();
            this.luv3 = new System.Windows.Forms.Label();
            this.L固化位置A = new PLCNumInput();
            this.luv4 = new System.Windows.Forms.Label();
            this.L取料位置A = new PLCNumInput();
            this.label25 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.L放料位置A = new PLCNumInput();
            this.label52 = new System.Windows.Forms.Label();
            this.myGroupBoxA1 = new MyGroupBox();
            this.L间距A = new PLCNumInput();
            this.间距AText1 = new System.Windows.Forms.Label();
            this.间距AText = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.L基准AZ = new PLCNumInput();
            this.label54 = new System.Windows.Forms.Label();
            this.L基准AX = new PLCNumInput();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.L基准AY = new PLCNumInput();
            this.label36 = new System.Windows.Forms.Label();
            this.平台B = new System.Windows.Forms.TabPage();
            this.myGroupBox6 = new MyGroupBox();
            this.luv5 = new System.Windows.Forms.Label();
            this.L固化位置B = new PLCNumInput();
            this.luv6 = new System.Windows.Forms.Label();
            this.L取料位置B = new PLCNumInput();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.L放料位置B = new PLCNumInput();
            this.label82 = new System.Windows.Forms.Label();
            this.myGroupBox8 = new MyGroupBox();
            this.L间距B = new PLCNumInput();
            this.间距BText1 = new System.Windows.Forms.Label();
            this.间距BText = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.L基准BZ = new PLCNumInput();
            this.label56 = new System.Windows.Forms.Label();
            this.L基准BX = new PLCNumInput();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.L基准BY = new PLCNumInput();
            this.label50 = new System.Windows.Forms.Label();
            this.myTabControl1.SuspendLayout();
            this.常规.SuspendLayout();
            this.擦胶.SuspendLayout();
            this.时间参数.SuspendLayout();
            this.平台A.SuspendLayout();
            this.myGroupBox5.SuspendLayout();
            this.myGroupBoxA1.SuspendLayout();
            this.平台B.SuspendLayout();
            this.myGroupBox6.SuspendLayout();
            this.myGroupBox8.SuspendLayout();
            this.SuspendLayout();

            this.myTabControl1.Controls.Add(this.常规);
            this.myTabControl1.Controls.Add(this.擦胶);
            this.myTabControl1.Controls.Add(this.时间参数);
            this.myTabControl1.Controls.Add(this.平台A);
            this.myTabControl1.Controls.Add(this.平台B);
            resources.ApplyResources(this.myTabControl1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58372));
            this.myTabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.myTabControl1.ForeColor = System.Drawing.Color.White;
            this.myTabControl1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58372);
            this.myTabControl1.SelectedIndex = 0;
            this.myTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;

            this.常规.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.常规.Controls.Add(this.L针头抬升);
            this.常规.Controls.Add(this.LZ等待位置);
            this.常规.Controls.Add(this.L针头尺寸);
            this.常规.Controls.Add(this.label1);
            this.常规.Controls.Add(this.label4);
            this.常规.Controls.Add(this.label20);
            this.常规.Controls.Add(this.label19);
            this.常规.Controls.Add(this.label24);
            this.常规.Controls.Add(this.label21);
            this.常规.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.常规, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34058));
            this.常规.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34058);

            this.L针头抬升.Addr = 0;
            this.L针头抬升.AddrMaxMin = -1;
            this.L针头抬升.BackColor = System.Drawing.Color.DodgerBlue;
            this.L针头抬升.DecimalPlaces = 3;
            this.L针头抬升.Door = false;
            this.L针头抬升.DoorNum = 0;
            this.L针头抬升.DTType = PLC.Data.PLC.DT_Type.D;
            this.L针头抬升.EEnabled = true;
            this.L针头抬升.ForeColor = System.Drawing.Color.White;
            this.L针头抬升.Home = false;
            resources.ApplyResources(this.L针头抬升, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58402));
            this.L针头抬升.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58416);
            this.L针头抬升.Man = false;
            this.L针头抬升.ManualNum = 0;
            this.L针头抬升.MaxDifferent = 0D;
            this.L针头抬升.Maximum = 100D;
            this.L针头抬升.Minimum = 0D;
            this.L针头抬升.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58402);
            this.L针头抬升.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L针头抬升.TabStop = false;
            this.L针头抬升.Type = PLC.Data.PLC.Data_Type.Float;
            this.L针头抬升.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L针头抬升.WriteEnabled = true;

            this.LZ等待位置.Addr = 0;
            this.LZ等待位置.AddrMaxMin = -1;
            this.LZ等待位置.BackColor = System.Drawing.Color.DodgerBlue;
            this.LZ等待位置.DecimalPlaces = 3;
            this.LZ等待位置.Door = false;
            this.LZ等待位置.DoorNum = 0;
            this.LZ等待位置.DTType = PLC.Data.PLC.DT_Type.D;
            this.LZ等待位置.EEnabled = true;
            this.LZ等待位置.ForeColor = System.Drawing.Color.White;
            this.LZ等待位置.Home = false;
            resources.ApplyResources(this.LZ等待位置, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34398));
            this.LZ等待位置.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34414);
            this.LZ等待位置.Man = false;
            this.LZ等待位置.ManualNum = 0;
            this.LZ等待位置.MaxDifferent = 0D;
            this.LZ等待位置.Maximum = 100D;
            this.LZ等待位置.Minimum = 0D;
            this.LZ等待位置.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34398);
            this.LZ等待位置.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.LZ等待位置.TabStop = false;
            this.LZ等待位置.Type = PLC.Data.PLC.Data_Type.Float;
            this.LZ等待位置.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.LZ等待位置.WriteEnabled = true;

            this.L针头尺寸.Addr = 0;
            this.L针头尺寸.AddrMaxMin = -1;
            this.L针头尺寸.BackColor = System.Drawing.Color.DodgerBlue;
            this.L针头尺寸.DecimalPlaces = 3;
            this.L针头尺寸.Door = false;
            this.L针头尺寸.DoorNum = 0;
            this.L针头尺寸.DTType = PLC.Data.PLC.DT_Type.D;
            this.L针头尺寸.EEnabled = true;
            this.L针头尺寸.ForeColor = System.Drawing.Color.White;
            this.L针头尺寸.Home = false;
            resources.ApplyResources(this.L针头尺寸, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58428));
            this.L针头尺寸.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58442);
            this.L针头尺寸.Man = false;
            this.L针头尺寸.ManualNum = 0;
            this.L针头尺寸.MaxDifferent = 0D;
            this.L针头尺寸.Maximum = 100D;
            this.L针头尺寸.Minimum = 0D;
            this.L针头尺寸.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58428);
            this.L针头尺寸.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L针头尺寸.TabStop = false;
            this.L针头尺寸.Type = PLC.Data.PLC.Data_Type.Float;
            this.L针头尺寸.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L针头尺寸.WriteEnabled = true;

            resources.ApplyResources(this.label1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58454));
            this.label1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58454);
            resources.ApplyResources(this.label4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4516));
            this.label4.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4516);
            resources.ApplyResources(this.label20, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34428));
            this.label20.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34428);
            resources.ApplyResources(this.label19, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34446));
            this.label19.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34446);
            resources.ApplyResources(this.label24, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58470));
            this.label24.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58470);
            resources.ApplyResources(this.label21, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58488));
            this.label21.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58488);

            this.擦胶.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            resources.ApplyResources(this.擦胶, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(33304));
            this.擦胶.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(33304);

            resources.ApplyResources(this.label87, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35944));
            this.label87.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35944);

            this.L排胶Z.Addr = 0;
            this.L排胶Z.AddrMaxMin = -1;
            this.L排胶Z.BackColor = System.Drawing.Color.DodgerBlue;
            this.L排胶Z.DecimalPlaces = 3;
            this.L排胶Z.Door = false;
            this.L排胶Z.DoorNum = 0;
            this.L排胶Z.DTType = PLC.Data.PLC.DT_Type.D;
            this.L排胶Z.EEnabled = true;
            this.L排胶Z.ForeColor = System.Drawing.Color.White;
            this.L排胶Z.Home = false;
            resources.ApplyResources(this.L排胶Z, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35962));
            this.L排胶Z.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35974);
            this.L排胶Z.Man = false;
            this.L排胶Z.ManualNum = 0;
            this.L排胶Z.MaxDifferent = 0D;
            this.L排胶Z.Maximum = 100D;
            this.L排胶Z.Minimum = 0D;
            this.L排胶Z.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35962);
            this.L排胶Z.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L排胶Z.TabStop = false;
            this.L排胶Z.Type = PLC.Data.PLC.Data_Type.Float;
            this.L排胶Z.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L排胶Z.WriteEnabled = true;

            resources.ApplyResources(this.label88, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35984));
            this.label88.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35984);
            resources.ApplyResources(this.label83, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36002));
            this.label83.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36002);

            this.D擦胶次数.Addr = 0;
            this.D擦胶次数.AddrMaxMin = -1;
            this.D擦胶次数.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶次数.DecimalPlaces = 0;
            this.D擦胶次数.Door = false;
            this.D擦胶次数.DoorNum = 0;
            this.D擦胶次数.DTType = PLC.Data.PLC.DT_Type.D;
            this.D擦胶次数.EEnabled = true;
            this.D擦胶次数.ForeColor = System.Drawing.Color.White;
            this.D擦胶次数.Home = false;
            resources.ApplyResources(this.D擦胶次数, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36020));
            this.D擦胶次数.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36034);
            this.D擦胶次数.Man = false;
            this.D擦胶次数.ManualNum = 0;
            this.D擦胶次数.MaxDifferent = 0D;
            this.D擦胶次数.Maximum = 100D;
            this.D擦胶次数.Minimum = 0D;
            this.D擦胶次数.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36020);
            this.D擦胶次数.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D擦胶次数.TabStop = false;
            this.D擦胶次数.Type = PLC.Data.PLC.Data_Type.Float;
            this.D擦胶次数.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D擦胶次数.WriteEnabled = true;

            resources.ApplyResources(this.label78, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36046));
            this.label78.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36046);
            resources.ApplyResources(this.label63, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36064));
            this.label63.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36064);

            this.D卷带计数.Addr = 0;
            this.D卷带计数.AddrMaxMin = -1;
            this.D卷带计数.BackColor = System.Drawing.Color.DodgerBlue;
            this.D卷带计数.DecimalPlaces = 0;
            this.D卷带计数.Door = false;
            this.D卷带计数.DoorNum = 0;
            this.D卷带计数.DTType = PLC.Data.PLC.DT_Type.D;
            this.D卷带计数.EEnabled = true;
            this.D卷带计数.ForeColor = System.Drawing.Color.White;
            this.D卷带计数.Home = false;
            resources.ApplyResources(this.D卷带计数, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36082));
            this.D卷带计数.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36096);
            this.D卷带计数.Man = false;
            this.D卷带计数.ManualNum = 0;
            this.D卷带计数.MaxDifferent = 0D;
            this.D卷带计数.Maximum = 100D;
            this.D卷带计数.Minimum = 0D;
            this.D卷带计数.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36082);
            this.D卷带计数.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D卷带计数.TabStop = false;
            this.D卷带计数.Type = PLC.Data.PLC.Data_Type.Float;
            this.D卷带计数.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D卷带计数.WriteEnabled = true;

            resources.ApplyResources(this.label64, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36108));
            this.label64.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36108);

            this.D擦胶距离.Addr = 0;
            this.D擦胶距离.AddrMaxMin = -1;
            this.D擦胶距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶距离.DecimalPlaces = 3;
            this.D擦胶距离.Door = false;
            this.D擦胶距离.DoorNum = 0;
            this.D擦胶距离.DTType = PLC.Data.PLC.DT_Type.D;
            this.D擦胶距离.EEnabled = true;
            this.D擦胶距离.ForeColor = System.Drawing.Color.White;
            this.D擦胶距离.Home = false;
            resources.ApplyResources(this.D擦胶距离, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36126));
            this.D擦胶距离.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36140);
            this.D擦胶距离.Man = false;
            this.D擦胶距离.ManualNum = 0;
            this.D擦胶距离.MaxDifferent = 0D;
            this.D擦胶距离.Maximum = 100D;
            this.D擦胶距离.Minimum = 0D;
            this.D擦胶距离.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36126);
            this.D擦胶距离.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D擦胶距离.TabStop = false;
            this.D擦胶距离.Type = PLC.Data.PLC.Data_Type.Float;
            this.D擦胶距离.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D擦胶距离.WriteEnabled = true;

            resources.ApplyResources(this.label70, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36152));
            this.label70.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36152);
            resources.ApplyResources(this.label71, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36170));
            this.label71.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36170);

            this.D卷带距离.Addr = 0;
            this.D卷带距离.AddrMaxMin = -1;
            this.D卷带距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D卷带距离.DecimalPlaces = 3;
            this.D卷带距离.Door = false;
            this.D卷带距离.DoorNum = 0;
            this.D卷带距离.DTType = PLC.Data.PLC.DT_Type.D;
            this.D卷带距离.EEnabled = true;
            this.D卷带距离.ForeColor = System.Drawing.Color.White;
            this.D卷带距离.Home = false;
            resources.ApplyResources(this.D卷带距离, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36188));
            this.D卷带距离.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36202);
            this.D卷带距离.Man = false;
            this.D卷带距离.ManualNum = 0;
            this.D卷带距离.MaxDifferent = 0D;
            this.D卷带距离.Maximum = 100D;
            this.D卷带距离.Minimum = 0D;
            this.D卷带距离.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36188);
            this.D卷带距离.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D卷带距离.TabStop = false;
            this.D卷带距离.Type = PLC.Data.PLC.Data_Type.Float;
            this.D卷带距离.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D卷带距离.WriteEnabled = true;

            resources.ApplyResources(this.label73, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36214));
            this.label73.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36214);
            resources.ApplyResources(this.label74, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36232));
            this.label74.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36232);

            this.D提醒距离.Addr = 0;
            this.D提醒距离.AddrMaxMin = -1;
            this.D提醒距离.BackColor = System.Drawing.Color.DodgerBlue;
            this.D提醒距离.DecimalPlaces = 0;
            this.D提醒距离.Door = false;
            this.D提醒距离.DoorNum = 0;
            this.D提醒距离.DTType = PLC.Data.PLC.DT_Type.D;
            this.D提醒距离.EEnabled = true;
            this.D提醒距离.ForeColor = System.Drawing.Color.White;
            this.D提醒距离.Home = false;
            resources.ApplyResources(this.D提醒距离, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36250));
            this.D提醒距离.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36264);
            this.D提醒距离.Man = false;
            this.D提醒距离.ManualNum = 0;
            this.D提醒距离.MaxDifferent = 0D;
            this.D提醒距离.Maximum = 100D;
            this.D提醒距离.Minimum = 0D;
            this.D提醒距离.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36250);
            this.D提醒距离.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D提醒距离.TabStop = false;
            this.D提醒距离.Type = PLC.Data.PLC.Data_Type.Float;
            this.D提醒距离.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D提醒距离.WriteEnabled = true;

            resources.ApplyResources(this.label76, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36276));
            this.label76.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36276);
            resources.ApplyResources(this.label77, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36294));
            this.label77.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36294);
            resources.ApplyResources(this.label57, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36312));
            this.label57.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36312);

            this.L排胶X.Addr = 0;
            this.L排胶X.AddrMaxMin = -1;
            this.L排胶X.BackColor = System.Drawing.Color.DodgerBlue;
            this.L排胶X.DecimalPlaces = 3;
            this.L排胶X.Door = false;
            this.L排胶X.DoorNum = 0;
            this.L排胶X.DTType = PLC.Data.PLC.DT_Type.D;
            this.L排胶X.EEnabled = true;
            this.L排胶X.ForeColor = System.Drawing.Color.White;
            this.L排胶X.Home = false;
            resources.ApplyResources(this.L排胶X, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36330));
            this.L排胶X.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36342);
            this.L排胶X.Man = false;
            this.L排胶X.ManualNum = 0;
            this.L排胶X.MaxDifferent = 0D;
            this.L排胶X.Maximum = 100D;
            this.L排胶X.Minimum = 0D;
            this.L排胶X.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36330);
            this.L排胶X.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L排胶X.TabStop = false;
            this.L排胶X.Type = PLC.Data.PLC.Data_Type.Float;
            this.L排胶X.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L排胶X.WriteEnabled = true;

            resources.ApplyResources(this.label58, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36352));
            this.label58.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36352);

            this.L擦胶X.Addr = 0;
            this.L擦胶X.AddrMaxMin = -1;
            this.L擦胶X.BackColor = System.Drawing.Color.DodgerBlue;
            this.L擦胶X.DecimalPlaces = 3;
            this.L擦胶X.Door = false;
            this.L擦胶X.DoorNum = 0;
            this.L擦胶X.DTType = PLC.Data.PLC.DT_Type.D;
            this.L擦胶X.EEnabled = true;
            this.L擦胶X.ForeColor = System.Drawing.Color.White;
            this.L擦胶X.Home = false;
            resources.ApplyResources(this.L擦胶X, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36370));
            this.L擦胶X.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36382);
            this.L擦胶X.Man = false;
            this.L擦胶X.ManualNum = 0;
            this.L擦胶X.MaxDifferent = 0D;
            this.L擦胶X.Maximum = 100D;
            this.L擦胶X.Minimum = 0D;
            this.L擦胶X.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36370);
            this.L擦胶X.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L擦胶X.TabStop = false;
            this.L擦胶X.Type = PLC.Data.PLC.Data_Type.Float;
            this.L擦胶X.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L擦胶X.WriteEnabled = true;

            resources.ApplyResources(this.label59, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36392));
            this.label59.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36392);
            resources.ApplyResources(this.label60, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36410));
            this.label60.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36410);
            resources.ApplyResources(this.label61, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36428));
            this.label61.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36428);

            this.L擦胶Z.Addr = 0;
            this.L擦胶Z.AddrMaxMin = -1;
            this.L擦胶Z.BackColor = System.Drawing.Color.DodgerBlue;
            this.L擦胶Z.DecimalPlaces = 3;
            this.L擦胶Z.Door = false;
            this.L擦胶Z.DoorNum = 0;
            this.L擦胶Z.DTType = PLC.Data.PLC.DT_Type.D;
            this.L擦胶Z.EEnabled = true;
            this.L擦胶Z.ForeColor = System.Drawing.Color.White;
            this.L擦胶Z.Home = false;
            resources.ApplyResources(this.L擦胶Z, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36446));
            this.L擦胶Z.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36458);
            this.L擦胶Z.Man = false;
            this.L擦胶Z.ManualNum = 0;
            this.L擦胶Z.MaxDifferent = 0D;
            this.L擦胶Z.Maximum = 100D;
            this.L擦胶Z.Minimum = 0D;
            this.L擦胶Z.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36446);
            this.L擦胶Z.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L擦胶Z.TabStop = false;
            this.L擦胶Z.Type = PLC.Data.PLC.Data_Type.Float;
            this.L擦胶Z.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.L擦胶Z.WriteEnabled = true;

            resources.ApplyResources(this.label62, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36468));
            this.label62.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36468);

            this.时间参数.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.时间参数.Controls.Add(this.D校准吐胶);
            this.时间参数.Controls.Add(this.label90);
            this.时间参数.Controls.Add(this.label91);
            this.时间参数.Controls.Add(this.D排胶时间);
            this.时间参数.Controls.Add(this.label80);
            this.时间参数.Controls.Add(this.label81);
            this.时间参数.Controls.Add(this.D喷液时间);
            this.时间参数.Controls.Add(this.label84);
            this.时间参数.Controls.Add(this.label85);
            this.时间参数.Controls.Add(this.label86);
            this.时间参数.Controls.Add(this.D喷液间隔);
            this.时间参数.Controls.Add(this.label89);
            this.时间参数.Controls.Add(this.label72);
            this.时间参数.Controls.Add(this.D擦胶间隔);
            this.时间参数.Controls.Add(this.label75);
            this.时间参数.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.时间参数, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36486));
            this.时间参数.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36486);

            this.D校准吐胶.Addr = 0;
            this.D校准吐胶.AddrMaxMin = -1;
            this.D校准吐胶.BackColor = System.Drawing.Color.DodgerBlue;
            this.D校准吐胶.DecimalPlaces = 2;
            this.D校准吐胶.Door = false;
            this.D校准吐胶.DoorNum = 0;
            this.D校准吐胶.DTType = PLC.Data.PLC.DT_Type.D;
            this.D校准吐胶.EEnabled = true;
            this.D校准吐胶.ForeColor = System.Drawing.Color.White;
            this.D校准吐胶.Home = false;
            resources.ApplyResources(this.D校准吐胶, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36494));
            this.D校准吐胶.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36508);
            this.D校准吐胶.Man = false;
            this.D校准吐胶.ManualNum = 0;
            this.D校准吐胶.MaxDifferent = 0D;
            this.D校准吐胶.Maximum = 100D;
            this.D校准吐胶.Minimum = 0D;
            this.D校准吐胶.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36494);
            this.D校准吐胶.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D校准吐胶.TabStop = false;
            this.D校准吐胶.Type = PLC.Data.PLC.Data_Type.Float;
            this.D校准吐胶.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D校准吐胶.WriteEnabled = true;

            resources.ApplyResources(this.label90, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36524));
            this.label90.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36524);
            resources.ApplyResources(this.label91, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36542));
            this.label91.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36542);

            this.D排胶时间.Addr = 0;
            this.D排胶时间.AddrMaxMin = -1;
            this.D排胶时间.BackColor = System.Drawing.Color.DodgerBlue;
            this.D排胶时间.DecimalPlaces = 2;
            this.D排胶时间.Door = false;
            this.D排胶时间.DoorNum = 0;
            this.D排胶时间.DTType = PLC.Data.PLC.DT_Type.D;
            this.D排胶时间.EEnabled = true;
            this.D排胶时间.ForeColor = System.Drawing.Color.White;
            this.D排胶时间.Home = false;
            resources.ApplyResources(this.D排胶时间, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36560));
            this.D排胶时间.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36574);
            this.D排胶时间.Man = false;
            this.D排胶时间.ManualNum = 0;
            this.D排胶时间.MaxDifferent = 0D;
            this.D排胶时间.Maximum = 100D;
            this.D排胶时间.Minimum = 0D;
            this.D排胶时间.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36560);
            this.D排胶时间.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D排胶时间.TabStop = false;
            this.D排胶时间.Type = PLC.Data.PLC.Data_Type.Float;
            this.D排胶时间.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D排胶时间.WriteEnabled = true;

            resources.ApplyResources(this.label80, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36586));
            this.label80.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36586);
            resources.ApplyResources(this.label81, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36604));
            this.label81.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36604);

            this.D喷液时间.Addr = 0;
            this.D喷液时间.AddrMaxMin = -1;
            this.D喷液时间.BackColor = System.Drawing.Color.DodgerBlue;
            this.D喷液时间.DecimalPlaces = 2;
            this.D喷液时间.Door = false;
            this.D喷液时间.DoorNum = 0;
            this.D喷液时间.DTType = PLC.Data.PLC.DT_Type.D;
            this.D喷液时间.EEnabled = true;
            this.D喷液时间.ForeColor = System.Drawing.Color.White;
            this.D喷液时间.Home = false;
            resources.ApplyResources(this.D喷液时间, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36622));
            this.D喷液时间.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36636);
            this.D喷液时间.Man = false;
            this.D喷液时间.ManualNum = 0;
            this.D喷液时间.MaxDifferent = 0D;
            this.D喷液时间.Maximum = 100D;
            this.D喷液时间.Minimum = 0D;
            this.D喷液时间.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36622);
            this.D喷液时间.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D喷液时间.TabStop = false;
            this.D喷液时间.Type = PLC.Data.PLC.Data_Type.Float;
            this.D喷液时间.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D喷液时间.WriteEnabled = true;

            resources.ApplyResources(this.label84, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36648));
            this.label84.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36648);
            resources.ApplyResources(this.label85, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36666));
            this.label85.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36666);
            resources.ApplyResources(this.label86, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36684));
            this.label86.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36684);

            this.D喷液间隔.Addr = 0;
            this.D喷液间隔.AddrMaxMin = -1;
            this.D喷液间隔.BackColor = System.Drawing.Color.DodgerBlue;
            this.D喷液间隔.DecimalPlaces = 0;
            this.D喷液间隔.Door = false;
            this.D喷液间隔.DoorNum = 0;
            this.D喷液间隔.DTType = PLC.Data.PLC.DT_Type.D;
            this.D喷液间隔.EEnabled = true;
            this.D喷液间隔.ForeColor = System.Drawing.Color.White;
            this.D喷液间隔.Home = false;
            resources.ApplyResources(this.D喷液间隔, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36702));
            this.D喷液间隔.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36716);
            this.D喷液间隔.Man = false;
            this.D喷液间隔.ManualNum = 0;
            this.D喷液间隔.MaxDifferent = 0D;
            this.D喷液间隔.Maximum = 100D;
            this.D喷液间隔.Minimum = 0D;
            this.D喷液间隔.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36702);
            this.D喷液间隔.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D喷液间隔.TabStop = false;
            this.D喷液间隔.Type = PLC.Data.PLC.Data_Type.Float;
            this.D喷液间隔.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D喷液间隔.WriteEnabled = true;

            resources.ApplyResources(this.label89, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36728));
            this.label89.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36728);
            resources.ApplyResources(this.label72, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36746));
            this.label72.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36746);

            this.D擦胶间隔.Addr = 0;
            this.D擦胶间隔.AddrMaxMin = -1;
            this.D擦胶间隔.BackColor = System.Drawing.Color.DodgerBlue;
            this.D擦胶间隔.DecimalPlaces = 0;
            this.D擦胶间隔.Door = false;
            this.D擦胶间隔.DoorNum = 0;
            this.D擦胶间隔.DTType = PLC.Data.PLC.DT_Type.D;
            this.D擦胶间隔.EEnabled = true;
            this.D擦胶间隔.ForeColor = System.Drawing.Color.White;
            this.D擦胶间隔.Home = false;
            resources.ApplyResources(this.D擦胶间隔, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36764));
            this.D擦胶间隔.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36778);
            this.D擦胶间隔.Man = false;
            this.D擦胶间隔.ManualNum = 0;
            this.D擦胶间隔.MaxDifferent = 0D;
            this.D擦胶间隔.Maximum = 100D;
            this.D擦胶间隔.Minimum = 0D;
            this.D擦胶间隔.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36764);
            this.D擦胶间隔.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.D擦胶间隔.TabStop = false;
            this.D擦胶间隔.Type = PLC.Data.PLC.Data_Type.Float;
            this.D擦胶间隔.UserClass = PLC.Data.PLC.UserClass.Engineer;
            this.D擦胶间隔.WriteEnabled = true;

            resources.ApplyResources(this.label75, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36794));
            this.label75.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36794);

            this.平台A.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.平台A.Controls.Add(this.myGroupBox5);
            this.平台A.Controls.Add(this.myGroupBoxA1);
            this.平台A.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.平台A, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34688));
            this.平台A.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34688);

            this.myGroupBox5.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            resources.ApplyResources(this.myGroupBox5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34762));
            this.myGroupBox5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34762);
            this.myGroupBox5.TabStop = false;

            resources.ApplyResources(this.luv3, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34788));
            this.luv3.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34788);

            this.L固化位置A.Addr = 0;
            this.L固化位置A.AddrMaxMin = -1;
            this.L固化位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L固化位置A.DecimalPlaces = 3;
            this.L固化位置A.Door = false;
            this.L固化位置A.DoorNum = 0;
            this.L固化位置A.DTType = PLC.Data.PLC.DT_Type.D;
            this.L固化位置A.EEnabled = true;
            this.L固化位置A.ForeColor = System.Drawing.Color.White;
            this.L固化位置A.Home = false;
            resources.ApplyResources(this.L固化位置A, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34800));
            this.L固化位置A.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35102);
            this.L固化位置A.Man = false;
            this.L固化位置A.ManualNum = 0;
            this.L固化位置A.MaxDifferent = 0D;
            this.L固化位置A.Maximum = 100D;
            this.L固化位置A.Minimum = 0D;
            this.L固化位置A.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34800);
            this.L固化位置A.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L固化位置A.TabStop = false;
            this.L固化位置A.Type = PLC.Data.PLC.Data_Type.Float;
            this.L固化位置A.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L固化位置A.WriteEnabled = true;

            resources.ApplyResources(this.luv4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34834));
            this.luv4.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34834);

            this.L取料位置A.Addr = 0;
            this.L取料位置A.AddrMaxMin = -1;
            this.L取料位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L取料位置A.DecimalPlaces = 3;
            this.L取料位置A.Door = false;
            this.L取料位置A.DoorNum = 0;
            this.L取料位置A.DTType = PLC.Data.PLC.DT_Type.D;
            this.L取料位置A.EEnabled = true;
            this.L取料位置A.ForeColor = System.Drawing.Color.White;
            this.L取料位置A.Home = false;
            resources.ApplyResources(this.L取料位置A, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34846));
            this.L取料位置A.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35166);
            this.L取料位置A.Man = false;
            this.L取料位置A.ManualNum = 0;
            this.L取料位置A.MaxDifferent = 0D;
            this.L取料位置A.Maximum = 100D;
            this.L取料位置A.Minimum = 0D;
            this.L取料位置A.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34846);
            this.L取料位置A.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L取料位置A.TabStop = false;
            this.L取料位置A.Type = PLC.Data.PLC.Data_Type.Float;
            this.L取料位置A.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L取料位置A.WriteEnabled = true;

            resources.ApplyResources(this.label25, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58506));
            this.label25.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58506);
            resources.ApplyResources(this.label27, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58524));
            this.label27.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58524);
            resources.ApplyResources(this.label51, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58542));
            this.label51.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58542);

            this.L放料位置A.Addr = 0;
            this.L放料位置A.AddrMaxMin = -1;
            this.L放料位置A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L放料位置A.DecimalPlaces = 3;
            this.L放料位置A.Door = false;
            this.L放料位置A.DoorNum = 0;
            this.L放料位置A.DTType = PLC.Data.PLC.DT_Type.D;
            this.L放料位置A.EEnabled = true;
            this.L放料位置A.ForeColor = System.Drawing.Color.White;
            this.L放料位置A.Home = false;
            resources.ApplyResources(this.L放料位置A, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34952));
            this.L放料位置A.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35278);
            this.L放料位置A.Man = false;
            this.L放料位置A.ManualNum = 0;
            this.L放料位置A.MaxDifferent = 0D;
            this.L放料位置A.Maximum = 100D;
            this.L放料位置A.Minimum = 0D;
            this.L放料位置A.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34952);
            this.L放料位置A.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L放料位置A.TabStop = false;
            this.L放料位置A.Type = PLC.Data.PLC.Data_Type.Float;
            this.L放料位置A.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L放料位置A.WriteEnabled = true;

            resources.ApplyResources(this.label52, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58560));
            this.label52.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58560);

            this.myGroupBoxA1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            resources.ApplyResources(this.myGroupBoxA1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36864));
            this.myGroupBoxA1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36864);
            this.myGroupBoxA1.TabStop = false;

            this.L间距A.Addr = 0;
            this.L间距A.AddrMaxMin = -1;
            this.L间距A.BackColor = System.Drawing.Color.DodgerBlue;
            this.L间距A.DecimalPlaces = 3;
            this.L间距A.Door = false;
            this.L间距A.DoorNum = 0;
            this.L间距A.DTType = PLC.Data.PLC.DT_Type.D;
            this.L间距A.EEnabled = true;
            this.L间距A.ForeColor = System.Drawing.Color.White;
            this.L间距A.Home = false;
            resources.ApplyResources(this.L间距A, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34698));
            this.L间距A.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34710);
            this.L间距A.Man = false;
            this.L间距A.ManualNum = 0;
            this.L间距A.MaxDifferent = 0D;
            this.L间距A.Maximum = 100D;
            this.L间距A.Minimum = 0D;
            this.L间距A.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34698);
            this.L间距A.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L间距A.TabStop = false;
            this.L间距A.Type = PLC.Data.PLC.Data_Type.Float;
            this.L间距A.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L间距A.WriteEnabled = true;

            resources.ApplyResources(this.间距AText1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34724));
            this.间距AText1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34724);
            resources.ApplyResources(this.间距AText, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34744));
            this.间距AText.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34744);
            resources.ApplyResources(this.label53, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36892));
            this.label53.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36892);

            this.L基准AZ.Addr = 0;
            this.L基准AZ.AddrMaxMin = -1;
            this.L基准AZ.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AZ.DecimalPlaces = 3;
            this.L基准AZ.Door = false;
            this.L基准AZ.DoorNum = 0;
            this.L基准AZ.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准AZ.EEnabled = true;
            this.L基准AZ.ForeColor = System.Drawing.Color.White;
            this.L基准AZ.Home = false;
            resources.ApplyResources(this.L基准AZ, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36910));
            this.L基准AZ.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34710);
            this.L基准AZ.Man = false;
            this.L基准AZ.ManualNum = 0;
            this.L基准AZ.MaxDifferent = 0D;
            this.L基准AZ.Maximum = 100D;
            this.L基准AZ.Minimum = 0D;
            this.L基准AZ.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36910);
            this.L基准AZ.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准AZ.TabStop = false;
            this.L基准AZ.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准AZ.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准AZ.WriteEnabled = true;

            resources.ApplyResources(this.label54, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36924));
            this.label54.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36924);

            this.L基准AX.Addr = 0;
            this.L基准AX.AddrMaxMin = -1;
            this.L基准AX.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AX.DecimalPlaces = 3;
            this.L基准AX.Door = false;
            this.L基准AX.DoorNum = 0;
            this.L基准AX.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准AX.EEnabled = true;
            this.L基准AX.ForeColor = System.Drawing.Color.White;
            this.L基准AX.Home = false;
            resources.ApplyResources(this.L基准AX, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36942));
            this.L基准AX.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36956);
            this.L基准AX.Man = false;
            this.L基准AX.ManualNum = 0;
            this.L基准AX.MaxDifferent = 0D;
            this.L基准AX.Maximum = 100D;
            this.L基准AX.Minimum = 0D;
            this.L基准AX.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36942);
            this.L基准AX.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准AX.TabStop = false;
            this.L基准AX.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准AX.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准AX.WriteEnabled = true;

            resources.ApplyResources(this.label31, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36970));
            this.label31.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36970);
            resources.ApplyResources(this.label33, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36988));
            this.label33.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(36988);
            resources.ApplyResources(this.label35, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37006));
            this.label35.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37006);

            this.L基准AY.Addr = 0;
            this.L基准AY.AddrMaxMin = -1;
            this.L基准AY.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准AY.DecimalPlaces = 3;
            this.L基准AY.Door = false;
            this.L基准AY.DoorNum = 0;
            this.L基准AY.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准AY.EEnabled = true;
            this.L基准AY.ForeColor = System.Drawing.Color.White;
            this.L基准AY.Home = false;
            resources.ApplyResources(this.L基准AY, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37024));
            this.L基准AY.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37038);
            this.L基准AY.Man = false;
            this.L基准AY.ManualNum = 0;
            this.L基准AY.MaxDifferent = 0D;
            this.L基准AY.Maximum = 100D;
            this.L基准AY.Minimum = 0D;
            this.L基准AY.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37024);
            this.L基准AY.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准AY.TabStop = false;
            this.L基准AY.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准AY.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准AY.WriteEnabled = true;

            resources.ApplyResources(this.label36, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37052));
            this.label36.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37052);

            this.平台B.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.平台B.Controls.Add(this.myGroupBox6);
            this.平台B.Controls.Add(this.myGroupBox8);
            this.平台B.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.平台B, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35324));
            this.平台B.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35324);

            this.myGroupBox6.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            resources.ApplyResources(this.myGroupBox6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35384));
            this.myGroupBox6.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35384);
            this.myGroupBox6.TabStop = false;

            resources.ApplyResources(this.luv5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35410));
            this.luv5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35410);

            this.L固化位置B.Addr = 0;
            this.L固化位置B.AddrMaxMin = -1;
            this.L固化位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L固化位置B.DecimalPlaces = 3;
            this.L固化位置B.Door = false;
            this.L固化位置B.DoorNum = 0;
            this.L固化位置B.DTType = PLC.Data.PLC.DT_Type.D;
            this.L固化位置B.EEnabled = true;
            this.L固化位置B.ForeColor = System.Drawing.Color.White;
            this.L固化位置B.Home = false;
            resources.ApplyResources(this.L固化位置B, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35422));
            this.L固化位置B.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35102);
            this.L固化位置B.Man = false;
            this.L固化位置B.ManualNum = 0;
            this.L固化位置B.MaxDifferent = 0D;
            this.L固化位置B.Maximum = 100D;
            this.L固化位置B.Minimum = 0D;
            this.L固化位置B.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35422);
            this.L固化位置B.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L固化位置B.TabStop = false;
            this.L固化位置B.Type = PLC.Data.PLC.Data_Type.Float;
            this.L固化位置B.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L固化位置B.WriteEnabled = true;

            resources.ApplyResources(this.luv6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35456));
            this.luv6.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35456);

            this.L取料位置B.Addr = 0;
            this.L取料位置B.AddrMaxMin = -1;
            this.L取料位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L取料位置B.DecimalPlaces = 3;
            this.L取料位置B.Door = false;
            this.L取料位置B.DoorNum = 0;
            this.L取料位置B.DTType = PLC.Data.PLC.DT_Type.D;
            this.L取料位置B.EEnabled = true;
            this.L取料位置B.ForeColor = System.Drawing.Color.White;
            this.L取料位置B.Home = false;
            resources.ApplyResources(this.L取料位置B, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35468));
            this.L取料位置B.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35166);
            this.L取料位置B.Man = false;
            this.L取料位置B.ManualNum = 0;
            this.L取料位置B.MaxDifferent = 0D;
            this.L取料位置B.Maximum = 100D;
            this.L取料位置B.Minimum = 0D;
            this.L取料位置B.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35468);
            this.L取料位置B.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L取料位置B.TabStop = false;
            this.L取料位置B.Type = PLC.Data.PLC.Data_Type.Float;
            this.L取料位置B.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L取料位置B.WriteEnabled = true;

            resources.ApplyResources(this.label67, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58578));
            this.label67.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58578);
            resources.ApplyResources(this.label68, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58596));
            this.label68.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58596);
            resources.ApplyResources(this.label79, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58614));
            this.label79.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58614);

            this.L放料位置B.Addr = 0;
            this.L放料位置B.AddrMaxMin = -1;
            this.L放料位置B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L放料位置B.DecimalPlaces = 3;
            this.L放料位置B.Door = false;
            this.L放料位置B.DoorNum = 0;
            this.L放料位置B.DTType = PLC.Data.PLC.DT_Type.D;
            this.L放料位置B.EEnabled = true;
            this.L放料位置B.ForeColor = System.Drawing.Color.White;
            this.L放料位置B.Home = false;
            resources.ApplyResources(this.L放料位置B, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35574));
            this.L放料位置B.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35278);
            this.L放料位置B.Man = false;
            this.L放料位置B.ManualNum = 0;
            this.L放料位置B.MaxDifferent = 0D;
            this.L放料位置B.Maximum = 100D;
            this.L放料位置B.Minimum = 0D;
            this.L放料位置B.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35574);
            this.L放料位置B.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L放料位置B.TabStop = false;
            this.L放料位置B.Type = PLC.Data.PLC.Data_Type.Float;
            this.L放料位置B.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L放料位置B.WriteEnabled = true;

            resources.ApplyResources(this.label82, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58632));
            this.label82.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58632);

            this.myGroupBox8.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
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
            resources.ApplyResources(this.myGroupBox8, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37070));
            this.myGroupBox8.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37070);
            this.myGroupBox8.TabStop = false;

            this.L间距B.Addr = 0;
            this.L间距B.AddrMaxMin = -1;
            this.L间距B.BackColor = System.Drawing.Color.DodgerBlue;
            this.L间距B.DecimalPlaces = 3;
            this.L间距B.Door = false;
            this.L间距B.DoorNum = 0;
            this.L间距B.DTType = PLC.Data.PLC.DT_Type.D;
            this.L间距B.EEnabled = true;
            this.L间距B.ForeColor = System.Drawing.Color.White;
            this.L间距B.Home = false;
            resources.ApplyResources(this.L间距B, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35334));
            this.L间距B.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(34710);
            this.L间距B.Man = false;
            this.L间距B.ManualNum = 0;
            this.L间距B.MaxDifferent = 0D;
            this.L间距B.Maximum = 100D;
            this.L间距B.Minimum = 0D;
            this.L间距B.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35334);
            this.L间距B.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L间距B.TabStop = false;
            this.L间距B.Type = PLC.Data.PLC.Data_Type.Float;
            this.L间距B.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L间距B.WriteEnabled = true;

            resources.ApplyResources(this.间距BText1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35346));
            this.间距BText1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35346);
            resources.ApplyResources(this.间距BText, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35366));
            this.间距BText.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(35366);
            resources.ApplyResources(this.label55, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37096));
            this.label55.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37096);

            this.L基准BZ.Addr = 0;
            this.L基准BZ.AddrMaxMin = -1;
            this.L基准BZ.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BZ.DecimalPlaces = 3;
            this.L基准BZ.Door = false;
            this.L基准BZ.DoorNum = 0;
            this.L基准BZ.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准BZ.EEnabled = true;
            this.L基准BZ.ForeColor = System.Drawing.Color.White;
            this.L基准BZ.Home = false;
            resources.ApplyResources(this.L基准BZ, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37114));
            this.L基准BZ.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37128);
            this.L基准BZ.Man = false;
            this.L基准BZ.ManualNum = 0;
            this.L基准BZ.MaxDifferent = 0D;
            this.L基准BZ.Maximum = 100D;
            this.L基准BZ.Minimum = 0D;
            this.L基准BZ.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37114);
            this.L基准BZ.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准BZ.TabStop = false;
            this.L基准BZ.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准BZ.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准BZ.WriteEnabled = true;

            resources.ApplyResources(this.label56, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37142));
            this.label56.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37142);

            this.L基准BX.Addr = 0;
            this.L基准BX.AddrMaxMin = -1;
            this.L基准BX.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BX.DecimalPlaces = 3;
            this.L基准BX.Door = false;
            this.L基准BX.DoorNum = 0;
            this.L基准BX.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准BX.EEnabled = true;
            this.L基准BX.ForeColor = System.Drawing.Color.White;
            this.L基准BX.Home = false;
            resources.ApplyResources(this.L基准BX, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37160));
            this.L基准BX.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37174);
            this.L基准BX.Man = false;
            this.L基准BX.ManualNum = 0;
            this.L基准BX.MaxDifferent = 0D;
            this.L基准BX.Maximum = 100D;
            this.L基准BX.Minimum = 0D;
            this.L基准BX.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37160);
            this.L基准BX.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准BX.TabStop = false;
            this.L基准BX.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准BX.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准BX.WriteEnabled = true;

            resources.ApplyResources(this.label47, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37188));
            this.label47.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37188);
            resources.ApplyResources(this.label48, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37206));
            this.label48.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37206);
            resources.ApplyResources(this.label49, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37224));
            this.label49.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37224);

            this.L基准BY.Addr = 0;
            this.L基准BY.AddrMaxMin = -1;
            this.L基准BY.BackColor = System.Drawing.Color.DodgerBlue;
            this.L基准BY.DecimalPlaces = 3;
            this.L基准BY.Door = false;
            this.L基准BY.DoorNum = 0;
            this.L基准BY.DTType = PLC.Data.PLC.DT_Type.D;
            this.L基准BY.EEnabled = true;
            this.L基准BY.ForeColor = System.Drawing.Color.White;
            this.L基准BY.Home = false;
            resources.ApplyResources(this.L基准BY, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37242));
            this.L基准BY.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37256);
            this.L基准BY.Man = false;
            this.L基准BY.ManualNum = 0;
            this.L基准BY.MaxDifferent = 0D;
            this.L基准BY.Maximum = 100D;
            this.L基准BY.Minimum = 0D;
            this.L基准BY.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37242);
            this.L基准BY.ShowMode = PLC.Data.PLC.ShowModeEnum.Value;
            this.L基准BY.TabStop = false;
            this.L基准BY.Type = PLC.Data.PLC.Data_Type.Float;
            this.L基准BY.UserClass = PLC.Data.PLC.UserClass.Admin;
            this.L基准BY.WriteEnabled = true;

            resources.ApplyResources(this.label50, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37270));
            this.label50.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(37270);

            resources.ApplyResources(this, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4750));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myTabControl1);
            this.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58650);
            this.Load += new System.EventHandler(this.DisSet_Load);
            this.myTabControl1.ResumeLayout(false);
            this.常规.ResumeLayout(false);
            this.常规.PerformLayout();
            this.擦胶.ResumeLayout(false);
            this.擦胶.PerformLayout();
            this.时间参数.ResumeLayout(false);
            this.时间参数.PerformLayout();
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
    }
}
