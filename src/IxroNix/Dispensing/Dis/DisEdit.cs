/*
 * Hosts a WPF 3D view (View3D1) beside a tree list view of dispensing program steps, and edits
 * those steps from toolbars and a context menu. The constructor places the WPF control inside
 * elementHost1 and hands this control to treeView1. It also subscribes to tree add/remove events
 * and to the static theme, language and product-load events, and the Disposed handler removes
 * those static subscriptions again. Handlers and properties such as DefaultValue and the arrow
 * flags read Dis directly, so the owner must assign Dis before those members are used or the
 * events fire. Theme changes recolour both the WinForms surface and the WPF viewport, and the
 * arrow flags are derived from the ordering of Dis.Mode.
 */
using EHelper;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using static IxroNix.Data.PLC;
using IxroNix.Dispensing.Main;
using static IxroNix.DispensingEx.DispensingEx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using YKCat2;
using IxroNix.Data.Main.BaseStructure;
using ParameterType = IxroNix.Dispensing.Main.DisParameter.ParameterType;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {

        #region  設定項目

        #region 基礎内容

        #region ready

        /// <summary>
        /// The WPF control that ends up as elementHost1's child; it is created in the constructor,
        /// not by the designer.
        /// </summary>
        public View3D View3D1;

        /// <summary>
        /// The same view's DataContext cast to MainViewModel, so it always refers to the model
        /// behind View3D1 rather than a separate instance.
        /// </summary>
        public MainViewModel View3D;

        #endregion

       

        #endregion

        #endregion

        /// <summary>
        /// Not assigned in the constructor; the owner sets it. Base_LoadProductAfter and
        /// DefaultValue dereference it without a null check, while the language handler skips its
        /// work when it is null.
        /// </summary>
        public Dispensing Dis;

        public List<IxroNix.DispensingEx.DispensingEx.DJ_Type> EditStr = new List<IxroNix.DispensingEx.DispensingEx.DJ_Type>();

        public ModelContour3D Model;

        public ParameterType Parameter;
        #region 测试部分

        /// <summary>
        /// Created eagerly, so every DisEdit instance owns its own ParameterForm whether or not it
        /// is ever shown.
        /// </summary>
        public ParameterForm ParameterForm = new ParameterForm();

        private ModelContour3D needleFileModel;

        /// <summary>
        /// Readonly and assigned once in the constructor to an empty GroupModel3D, so the field is
        /// never reassigned afterwards.
        /// </summary>
        private readonly HelixToolkit.Wpf.SharpDX.GroupModel3D panleModel;

        public PointContour3D NeedleModel = new PointContour3D();

        #endregion

        public int Position;

        public XYPosition jz;

        public bool PanleModel_EN;

        public bool IC_EN;

        public bool FPC_EN;

        public bool Vision_EN;

        public bool AOI_EN;

        public List<uint> CopyStr = new List<uint>();

        public Type Auto_Type;

        public bool UDNegative_EN;

        public UserClass UserDJ = UserClass.Auto;

        public Work AutoWork;

        #region ListView变量

        private readonly List<TreeListNode> clipboardNodes = new List<TreeListNode>();

        #endregion

        private bool GenDeleteToolStripMenuItemClicked;

        private bool UpDatePosition;

        private bool SelectGenerate;

        /// <summary>
        /// Backing flag for ShowObject; the setter compares against it so repeated assignments of
        /// the same value do nothing.
        /// </summary>
        private bool ShowEdit;


        private readonly EnumHelper<YKE_MC_ERROR> EnumHelper = new EnumHelper<YKE_MC_ERROR>();

        /// <summary>
        /// These lists are readonly and initialised at declaration, so they are never null; only
        /// their contents can change, not the list instances.
        /// </summary>
        private readonly List<Dispensing.DJ_Array> DJ_ArrayOffsets = new List<Dispensing.DJ_Array>();
        private readonly List<Dispensing.DJ_ArrayEnd> DJ_ArraysEnd = new List<Dispensing.DJ_ArrayEnd>();
        private readonly List<Dispensing.DJ_Sub> DJ_SubPositons = new List<Dispensing.DJ_Sub>();
        private readonly List<object> ProgList = new List<object>();
        private readonly List<object> ProgList_Format = new List<object>();

        #region 窗体设计器生成的代码

        /// <summary>
        /// NoInlining, used on most members here, stops the JIT from inlining the method so it
        /// keeps its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisEdit()
        {
            // The designer-generated InitializeComponent creates elementHost1, treeView1 and
            // contextMenuStrip1, so it has to run before the lines below touch them.
            InitializeComponent();

            View3D1 = new View3D();
            // The explicit cast throws InvalidCastException if the view's DataContext is some
            // other type, and yields null if it has none.
            View3D = (MainViewModel)View3D1.DataContext;
            // ElementHost.Child is how a WPF element is embedded in a WinForms control tree.
            this.elementHost1.Child = View3D1;
            panleModel = new HelixToolkit.Wpf.SharpDX.GroupModel3D();

            // Gives the tree view a back-reference so it can call into this control.
            treeView1.DisEdit = this;
            // Adds and removals both route to the same treeView1_Changed handler, so either kind
            // of structural change triggers identical follow-up work.
            treeView1.NodeAdd += new MyTreeListView.NodeAddEventHandler(treeView1_Changed);
            treeView1.NodeRemove += new MyTreeListView.NodeRemoveEventHandler(treeView1_Changed);

            contextMenuStrip1.Renderer = new CustomProfessionalRenderer();

            // Static events hold a reference to each subscriber; DisEdit_Disposed removes these
            // handlers so a disposed control stops reacting and can be collected.
            Disposed += new EventHandler(DisEdit_Disposed);
            BaseTheme.ThemeChage += new BaseTheme.ThemeChageEventHandler(BaseTheme_ThemeChage);
            Language.FormLanguageChange += new IxroNix.Control.Main.Language.FormLanguageChangeEventHandler(Language_FormLanguageChangeRead);
            Base.LoadProductAfter += new Base.LoadProductAfterEventHandler(Base_LoadProductAfter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Base_LoadProductAfter()
        {
            // Application.OpenForms returns null when no open form has that name, so ReloadData
            // only runs while Dis.DisForm is open; Invoke runs it synchronously on the thread that
            // owns this control's handle.
            if (Application.OpenForms[Dis.DisForm.Name] != null) { Invoke((Action)ReloadData); }
            // Set whether or not the form was open, so Dis is marked for update after every
            // product load.
            Dis.UpDate = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Language_FormLanguageChangeRead(string oldLanguage, string newLanguage)
        {
            // Old and new language names are ignored; the control simply re-reads its data so text
            // comes back in the current language.
            if (Dis != null)
            {
                Read_db();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BaseTheme_ThemeChage(BaseTheme.ThemeType theme)
        {
            this.BackColor = BaseTheme.FormBackColor;
            this.ForeColor = BaseTheme.FormForeColor;
            // The WPF background is only set once the view model exposes a Viewport3D; before
            // that, only the WinForms colours below change.
            if (View3D1 != null)
            {
                if (View3D.Viewport3D != null)
                {
                    switch (theme)
                    {
                        case BaseTheme.ThemeType.Dark:
                            // Dark uses grey 60,60,60 and Light uses 100,100,100; any other theme
                            // value leaves the viewport background unchanged.
                            View3D.Viewport3D.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(60, 60, 60));
                            break;

                        case BaseTheme.ThemeType.Light:
                            View3D.Viewport3D.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(100, 100, 100));
                            break;
                    }
                }
            }

            switch (theme)
            {
                case BaseTheme.ThemeType.Dark:
                    // Mirrors the viewport grey on the ElementHost so the host area matches the 3D
                    // background, e.g. Dark gives 60,60,60 on both.
                    this.elementHost1.BackColor = Color.FromArgb(60, 60, 60);
                    break;

                case BaseTheme.ThemeType.Light:

                    this.elementHost1.BackColor = Color.FromArgb(100, 100, 100);
                    break;
            }

            this.contextMenuStrip1.ThemeChage();
            this.treeView1.ThemeChage();

            // Outside design mode only the controls named above are re-themed; in design mode
            // every child control is walked.
            if (Base.IsDesignMode)
            {
                BaseTheme.IterateThroughControls(this);
            }
        }

        /// <summary>
        /// Getter always reports the global theme; the setter only writes the global when the value
        /// differs and the designer is active, so runtime assignments are ignored.
        /// </summary>
        public BaseTheme.ThemeType CurrTheme
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return BaseTheme.CurrTheme;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (CurrTheme != value)
                {
                    if (Base.IsDesignMode)
                    {
                        BaseTheme.CurrTheme = value;
                    }
                }
            }
        }

        /// <summary>
        /// 窗体卸载触发事件。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisEdit_Disposed(object sender, EventArgs e)
        {
            // Removing each static subscription made in the constructor; removing a handler that
            // is not attached is a no-op in C#.
            BaseTheme.ThemeChage -= BaseTheme_ThemeChage;
            Language.FormLanguageChange -= Language_FormLanguageChangeRead;
            Language.FormLanguageChange -= Language_FormLanguageChange;
            Base.LoadProductAfter -= Base_LoadProductAfter;
        }

        /// <summary>
        /// 记录Log时的名称
        /// </summary>
        [Browsable(true), Category("PLC"), Description("记录Log时的名称")]
        public string LogName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The log name lives on treeView1; this property only forwards to it, and the
                // setter skips the write when the value is unchanged.
                return this.treeView1.LogName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (treeView1.LogName != value)
                {
                    treeView1.LogName = value;
                }
            }
        }

        public event CopyToDisEventHandler CopyToDis;

        /// <summary>
        /// 默认值。
        /// </summary>
        public Dispensing.My_Default DefaultValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read straight from Dis on each access, so it reflects Dis's current defaults and
                // requires Dis to be assigned.
                return Dis.DefaultValue;
            }
        }

        public bool IsShowDirArrow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Relies on PointMode's declared order: true for Y and every later mode. For
                // example, Mode == Y gives true here but false for ShowDirArrowY.
                return Dis.Mode >= Dispensing.PointMode.Y;
            }
        }

        public bool ShowDirArrowY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // ShowDirArrowY and ShowDirArrowZ share the same test, so both turn on together
                // from mode Z onwards.
                return Dis.Mode >= Dispensing.PointMode.Z;
            }
        }

        public bool ShowDirArrowZ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Dis.Mode >= Dispensing.PointMode.Z;
            }
        }

        /// <summary>
        /// 是否显示模型。
        /// </summary>
        public bool ShowObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ShowEdit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Runs only on a real change, which keeps the button state, tooltip and model
                // display from being refreshed redundantly.
                if (ShowEdit != value)
                {
                    ShowEdit = value;
                    // ShowObject already returns the new ShowEdit value here, so the button is
                    // synced to what was just assigned.
                    ShowObjectButton.Checked = ShowObject;
                    // When checked, the tooltip offers hiding the model (message 11067); when
                    // unchecked, it offers showing it (message 11069).
                    if (ShowObjectButton.Checked)
                    {
                        this.ShowObjectButton.ToolTipText = Convert.ToString(new Language.Message("11067", "11067", "隐藏模型显示", "11067", "11067", "11067").String);
                    }
                    else
                    {
                        this.ShowObjectButton.ToolTipText = Convert.ToString(new Language.Message("11069", "11069", "显示模型显示", "11069", "11069", "11069").String);
                    }
                    // Applies the new visibility to the 3D view after the button and tooltip have
                    // been updated.
                    ShowObjectEx();
                }
            }
        }
        #endregion

        /// <summary>
        /// Child controls, menus and timers created by InitializeComponent; internal and public
        /// ones can be reached by other classes in the assembly, for example the tree view.
        /// </summary>
        private IContainer components;
        internal TableLayoutPanel tableLayoutPanel1;
        internal MyToolStrip toolStrip1;
        internal ToolStripButton insertG0ToolStripButton;
        internal ToolStripButton insertG1ToolStripButton;
        internal ToolStripButton insertG2ToolStripButton;
        internal ToolStripSeparator pointToolStripSeparator;
        internal ToolStripButton ShowObjectButton;
        internal ToolStripButton insertG4ToolStripButton;
        internal Panel panel1;
        internal System.Windows.Forms.Timer refreshTimer;
        internal System.Windows.Forms.Timer autoSaveTimer;
        internal MyContextMenuStrip contextMenuStrip1;
        internal ToolStripMenuItem insertToolStripMenuItem;
        internal ToolStripMenuItem moveUpToolStripMenuItem;
        internal ToolStripMenuItem moveDownToolStripMenuItem;
        internal ToolStripMenuItem cutToolStripMenuItem;
        internal ToolStripMenuItem copyToolStripMenuItem;
        internal ToolStripMenuItem pasteToolStripMenuItem;
        internal ToolStripMenuItem replaceToolStripMenuItem;
        internal ToolStripMenuItem undoToolStripMenuItem;
        internal ToolStripMenuItem redoToolStripMenuItem;
        internal ToolStripMenuItem deleteToolStripMenuItem;
        internal ToolStripMenuItem clearToolStripMenuItem;
        internal ToolStripMenuItem enableToolStripMenuItem;
        internal ToolStripMenuItem disableToolStripMenuItem;
        internal ToolStripMenuItem addPointToolStripMenuItem;
        internal ToolStripMenuItem deletePointToolStripMenuItem;
        internal ToolStripMenuItem teachPositionToolStripMenuItem;
        internal ToolStripMenuItem goToolStripMenuItem;
        internal ToolStripMenuItem runGlueToolStripMenuItem;
        internal ToolStripMenuItem showTextToolStripMenuItem;
        internal ToolStripMenuItem insertG0ToolStripMenuItem;
        internal ToolStripMenuItem insertG1ToolStripMenuItem;
        internal ToolStripMenuItem insertG2ToolStripMenuItem;
        internal ToolStripMenuItem insertG4ToolStripMenuItem;
        internal ToolStripMenuItem insertG3ToolStripMenuItem;
        internal ToolStripMenuItem insertG5ToolStripMenuItem;
        internal ToolStripMenuItem insertG17ToolStripMenuItem;
        internal ToolStripMenuItem insertG18ToolStripMenuItem;
        internal ToolStripMenuItem insertG6ToolStripMenuItem;
        internal ToolStripSeparator teachToolStripSeparator;
        internal ToolStripMenuItem insertG11ToolStripMenuItem;
        internal ToolStripMenuItem insertAOIToolStripMenuItem;
        internal ToolStripMenuItem insertOUTToolStripMenuItem;
        internal ToolStripMenuItem insertINToolStripMenuItem;
        internal ToolStripMenuItem insertCustomATYToolStripMenuItem;
        internal ToolStripMenuItem insertCustomTbToolStripMenuItem;
        internal ToolStripMenuItem insertCustomDoToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator3;
        internal ToolStripMenuItem insertCustomDelayToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator4;
        internal ToolStripMenuItem insertCustomAxisPToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel2;
        internal MyToolStrip toolStrip2;
        internal ToolStripButton insertG3ToolStripButton;
        internal ToolStripButton insertG5ToolStripButton;
        internal ToolStripSeparator toolStripSeparator5;
        internal ToolStripButton insertG17ToolStripButton;
        internal ToolStripButton insertG18ToolStripButton;
        internal ToolStripButton insertG6ToolStripButton;
        internal ToolStripButton insertG11ToolStripButton;
        internal ToolStripButton insertAOIToolStripButton;
        internal ToolStripButton insertCustomTbToolStripButton;
        internal ToolStripButton insertCustomDoToolStripButton;
        /// <summary>
        /// Receives View3D1 as its child in the constructor and is recoloured on theme changes to
        /// match the viewport.
        /// </summary>
        private ElementHost elementHost1;
        private MyToolStrip toolStrip3;
        internal ToolStripButton insertCustomCToolStripButton;
        internal ToolStripButton insertCustomGToolStripButton;
        private ToolStripSeparator toolStripSeparator6;
        internal ToolStripButton insertCustomValueExToolStripButton;
        internal MyStatusStrip statusStrip1;
        internal ToolStripStatusLabel curMarkToolStripStatusLabel;
        internal ToolStripStatusLabel alarmToolStripStatusLabel;
        private ToolStripButton insertCustomWayMpToolStripButton;
        private ToolStripButton insertCustomCsToolStripButton;
        private ToolStripButton insertCustomObToolStripButton;
        private ToolStripButton insertAbsoluteG5ToolStripButton;
        private ToolStripButton insertMultiDispensingTaskToolStripButton;
        private ToolStripButton insertStableToolStripButton;
        private ToolStripButton insertShineToolStripButton;
        private ToolStripButton undoToolStripButton;
        private ToolStripButton redoToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripButton replaceToolStripButton;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton deleteToolStripButton;
        private ToolStripButton moveUpToolStripButton;
        private ToolStripButton moveDownToolStripButton;
        private ToolStripButton showRunCurveToolStripButton;
        private ToolStripButton copyToToolStripButton;
        internal ToolStripMenuItem insertCustomCToolStripMenuItem;
        internal ToolStripMenuItem insertCustomRToolStripMenuItem;
        internal ToolStripMenuItem insertCustomGToolStripMenuItem;
        internal ToolStripMenuItem insertCustomIUToolStripMenuItem;
        internal ToolStripMenuItem insertCustomValueExToolStripMenuItem;
        internal ToolStripMenuItem insertCustomCmdExToolStripMenuItem;
        internal ToolStripMenuItem insertCustomWayMpToolStripMenuItem;
        internal ToolStripMenuItem insertCustomCsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        internal ToolStripComboBox cmb_DisNum;
        internal ToolStripButton parametersToolStripButton;
        internal ToolStripComboBox copyToComboBox;
        private ToolStripMenuItem insertCustomObToolStripMenuItem;
        internal System.Windows.Forms.Timer timer3;
        internal ToolStripMenuItem insertTravelCompensationToolStripMenuItem;
        private ToolStripMenuItem insertGeometricCalibrationToolStripMenuItem;
        private ToolStripMenuItem insertDynamicZCompensationToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator11;
        internal ToolStripSeparator toolStripSeparator12;
        private ToolStripButton openFileToolStripButton;
        private ToolStripButton saveFileToolStripButton;
        public SplitContainerEx splitContainerEx1;
        /// <summary>
        /// Public so other classes can use it; the constructor gives it a reference to this control
        /// and subscribes to its NodeAdd and NodeRemove events, and LogName reads and writes its
        /// value.
        /// </summary>
        public DisTreeListView treeView1;
        public MyToolStrip toolStrip5;
        private ToolStripButton marksToolStripButton;
        private ToolStripButton refreshToolStripButton;
        internal ToolStripMenuItem insertCoolAcousticToolStripMenuItem;
        internal ToolStripMenuItem insertStaticZCompensationToolStripMenuItem;
        private ToolStripMenuItem insertExternalTableToolStripMenuItem;
        private ToolStripMenuItem insertVisionCompensationToolStripMenuItem;
        internal ToolStripMenuItem insertAbsoluteG5ToolStripMenuItem;
        internal ToolStripMenuItem insertMultiDispensingTaskToolStripMenuItem;
        internal ToolStripMenuItem insertStableToolStripMenuItem;
        internal ToolStripMenuItem insertShineToolStripMenuItem;
        internal ToolStripMenuItem toolStripMenuItem58;
        internal ToolStripMenuItem toolStripMenuItem59;
        private ToolStripSeparator toolStripSeparator13;
        internal ToolStripMenuItem toolStripMenuItem60;
        internal ToolStripMenuItem toolStripMenuItem61;
        private ToolStripButton saveToolStripButton;
        internal ToolStripButton deleteStepToolStripButton;
        private ImageList imageList1;
        internal ToolStripButton batchToolStripButton;
        internal ToolStripButton autoPathToolStripButton;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator15;
        internal ToolStripButton goToolStripButton;
        internal ToolStripComboBox moveOffsetComboBox;
        internal ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolStripMenuItem62;
        private ToolStripMenuItem toolStripMenuItem63;
        private TableLayoutPanel tableLayoutPanel3;
        private ToolStripSeparator toolStripSeparator17;
        internal ToolStripButton runGlueToolStripButton;
        internal ToolStripButton toolStripButton46;
        internal ToolStripMenuItem toolStripMenuItem64;
        private ToolStripSeparator toolStripSeparator18;
        internal ToolStripButton toolStripButton47;
    }
}
