using BaseStructure = IxroNix.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using HelixToolkit.Wpf.SharpDX;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using IxroNix.Dispensing.Kuka;
using IxroNix.Dispensing.Main;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{
		public View3D View3D1;

		public MainViewModel View3D;

		private CopyToDisEventHandler CopyToDisEvent;

		public DispensingKuka Dis;

		public List<DispensingKuka.DJ_Type> EditStr;

		public ModelContour3D Model;

		public int Position;

		public BaseStructure.XYPosition jz;

		public List<uint> CopyStr;

		public bool UDNegative_EN;

		public IxroNix.Data.PLC.UserClass UserDJ;

		public Work AutoWork;

		private readonly List<TreeListNode> TreeViewExpand = new List<TreeListNode>();

		private bool ModelPlacement;

		public bool IsShowDirArrow = true;

		private readonly List<DispensingKuka.DJ_Array> arrays = new List<DispensingKuka.DJ_Array>();

		private readonly List<DispensingKuka.DJ_ArrayEnd> arrayEnds = new List<DispensingKuka.DJ_ArrayEnd>();

		private readonly List<object> programObjects = new List<object>();

		private IContainer components;

		internal TableLayoutPanel TableLayoutPanel2;

		internal MyToolStrip ToolStrip1;

		internal ToolStripButton ToolStrip1Button1;

		internal ToolStripButton ToolStrip1Button2;

		internal ToolStripButton ToolStrip1Button3;

		internal ToolStripSeparator ToolStrip1Separator1;

		internal ToolStripButton btnShowObject;

		internal Panel Panel1;

		internal System.Windows.Forms.Timer Timer1;

		internal System.Windows.Forms.Timer Timer2;

		internal MyContextMenuStrip Menu3DObject;

		internal ToolStripMenuItem MenuItem1;

		internal ToolStripMenuItem MenuItem2;

		internal ToolStripMenuItem MenuItem3;

		internal ToolStripMenuItem MenuItem4;

		internal ToolStripMenuItem MenuItem5;

		internal ToolStripMenuItem MenuItem6;

		internal ToolStripMenuItem MenuItem7;

		internal ToolStripMenuItem MenuItem8;

		internal ToolStripMenuItem MenuItem9;

		internal ToolStripMenuItem MenuItem10;

		internal ToolStripMenuItem MenuItem11;

		internal ToolStripMenuItem MenuItem12;

		internal ToolStripMenuItem MenuItem13;

		internal ToolStripMenuItem MenuItem14;

		internal ToolStripMenuItem MenuItem15;

		internal ToolStripMenuItem MenuItem16;

		internal ToolStripMenuItem MenuItem17;

		internal ToolStripSeparator MenuSeparator1;

		internal ToolStripMenuItem MenuItem18;

		internal ToolStripMenuItem MenuItem19;

		internal ToolStripMenuItem MenuItem20;

		internal ToolStripMenuItem MenuItem21;

		internal ToolStripMenuItem MenuItem22;

		internal ToolStripMenuItem MenuItem23;

		internal ToolStripMenuItem MenuItem24;

		internal ToolStripSeparator MenuSeparator2;

		internal ToolStripMenuItem MenuItem25;

		internal ToolStripSeparator MenuSeparator3;

		private TableLayoutPanel PanelEdit;

		internal MyToolStrip ToolStripEdit;

		internal ToolStripButton btnSave;

		internal ToolStripButton BtnMail;

		internal ToolStripSeparator ToolStripSeparator4;

		internal ToolStripButton btnCopy;

		internal ToolStripButton btnPaste;

		internal ToolStripButton btnSkip;

		internal ToolStripButton btnEnBias;

		internal ToolStripButton btnEnArray;

		internal ToolStripButton btnRelative;

		internal ToolStripButton btnCamera;

		private System.Windows.Forms.Integration.ElementHost elementHost3DView;

		private MyToolStrip ToolStrip4;

		internal ToolStripButton btnCAMMove;

		internal ToolStripButton btnCAMCompen;

		private ToolStripSeparator ToolStripSeparatorCAM;

		internal MyStatusStrip StatusStrip1;

		internal ToolStripStatusLabel LabelPos1;

		private ToolStripButton btnArrayOnly;

		private ToolStripButton btnAreaY;

		private ToolStripButton btnAreaX;

		private ToolStripButton btnArea;

		private ToolStripButton btnEdit;

		private ToolStripButton btnMove;

		private ToolStripButton btnForcePaste;

		private ToolStripButton btn2DTo1D;

		private ToolStripButton btnAlignPoints;

		private ToolStripButton btnPlaceSide;

		private ToolStripButton btnPlacePlane;

		internal ToolStripMenuItem MenuObject_Select;

		internal ToolStripMenuItem MenuObject_Arrows;

		private ToolStripSeparator ToolStripSeparator5;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripMenuItem ToleranceToolStripMenuItem;

		private ToolStripMenuItem AreaToleranceToolStripMenuItem2;

		private ToolStripMenuItem cbToleranceToolStripMenuItem;

		internal ToolStripSeparator ref_separator;

		internal ToolStripSeparator ToolStripSeparatorEx1;

		private ToolStripButton btnExpand;

		public SplitContainerEx splitContainerEx1;

		public DisTreeListViewKuka treeView1;

		public MyToolStrip toolStrip5;

		private ToolStripButton btnAutoSendTo;

		private ToolStripButton btnSendTo;

		internal ToolStripMenuItem MenuToolItem1;

		internal ToolStripMenuItem MenuToolItem2;

		private ToolStripMenuItem EnableIconAndTextEarn;

		private ToolStripSeparator menuStripExpend_separator;

		internal ToolStripMenuItem ExpandSelect_Y;

		internal ToolStripMenuItem ExpandSelect_X;

		private ToolStripButton ToolButton1;

		internal ToolStripButton ToolButton2;

		private ImageList ILTools;

		private ToolStripSeparator toolStripSeparator10;

		internal ToolStripButton btn2DInittickness;

		internal ToolStripComboBox ComboBox1;

		private ToolStripSeparator _Separator1;

		private ToolStripMenuItem EarnVarType1ToolStripMenuItem;

		private ToolStripMenuItem EarnVarType2ToolStripMenuItem;

		private TableLayoutPanel TableLayoutPanel4;

		internal ToolStripButton btnContourOffset;

		private ToolStripSeparator toolStripSeparator11;

		private ToolStripButton btnStyleAdjust;

		public ToolStripComboBox SubNoComboBox;

		private ToolStripButton btnEdit2D;

		private ToolStripButton btnCopyPasteSelf;

		private ToolStripButton btnArrayDelete;

		private ToolStripSeparator toolStripSeparator12;

		private ToolStripMenuItem FilterSynchronizationToolStripMenuItem;

		private ToolStripMenuItem FindRatio1ToolStripMenuItem;

		private ToolStripMenuItem FindValue0001ToolStripMenuItem;

		private ToolStripMenuItem FindXYZValuesToolStripMenuItem;

		private ToolStripButton BtnLostAreaTest;

		private ToolStripSeparator toolStripSeparator13;

		private ToolStripSeparator toolStripMenuItem24;

		internal ToolStripButton ToolButton3;

		internal ToolStripButton ToolButton4;

		public DisEditKuka()
		{
			EditStr = new List<DispensingKuka.DJ_Type>();
			UserDJ = IxroNix.Data.PLC.UserClass.User;
			InitializeComponent();
			// Set before the 3D view is built below.
			TransformPoint.IsOnlyAC = false;
			View3D1 = new View3D();
			// The view model is taken from the view's DataContext, so View3D and View3D1 always
			// refer to the same scene.
			View3D = (MainViewModel)((FrameworkElement)View3D1).DataContext;
			elementHost3DView.Child = View3D1;
			CopyStr = new List<uint>();
			
			// The tree gets a back reference to this control before its node events are hooked.
			treeView1.DisEdit = this;
			treeView1.NodeAdd += SelectionChanged;
			treeView1.NodeRemove += treeView1_ModelCanDropEvent;
			((ToolStrip)Menu3DObject).Renderer = new CustomProfessionalRenderer();
			((ToolStrip)toolStrip5).Renderer = new CustomStripRenderer();
			// These static events hold this control until they are unhooked; the Disposed handler
			// unhooks them.
			this.Disposed += DisEditKuka_Disposed;
			BaseTheme.ThemeChage += DisEditKuka_ThemeChage;
			Language.FormLanguageChange += DisEditKuka_FormLanguageChange;
			Base.LoadProductAfter += DisEditKuka_LoadProductAfter;
		}

		public BaseTheme.ThemeType CurrTheme
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return global::IxroNix.Control.Main.BaseTheme.CurrTheme;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// A new theme is written only in design mode; at run time the setter does nothing
				// and the theme stays global.
				if (CurrTheme != value && Base.IsDesignMode)
				{
					global::IxroNix.Control.Main.BaseTheme.CurrTheme = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisEditKuka_LoadProductAfter()
		{
			// Only a control that has a program loaded reacts to a product reload or a language
			// change.
			if (Dis != null)
			{
				// Invoke runs Disposeed on the UI thread, so the product-load event may come from
				// any thread; it blocks until the call returns.
				Invoke((Action)RefreshFromDatabase);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisEditKuka_FormLanguageChange(string OldStr, string NewStr)
		{
			if (Dis != null)
			{
				// Reloading rebuilds the displayed text in the new language.
				Read_db();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisEditKuka_ThemeChage(BaseTheme.ThemeType type)
		{
			base.BackColor = BaseTheme.FormBackColor;
			base.ForeColor = BaseTheme.FormForeColor;
			if (View3D != null)
			{
				// Only Default and Browse set a background; any other theme keeps the previous
				// viewport and host colour.
				switch (type)
				{
				case BaseTheme.ThemeType.Default:
					((global::System.Windows.Controls.Control)View3D.Viewport3D).Background = (global::System.Windows.Media.Brush)new SolidColorBrush(global::System.Windows.Media.Color.FromRgb(60, 60, 60));
					break;
				case BaseTheme.ThemeType.Browse:
					((global::System.Windows.Controls.Control)View3D.Viewport3D).Background = (global::System.Windows.Media.Brush)new SolidColorBrush(global::System.Windows.Media.Color.FromRgb(100, 100, 100));
					break;
				}
			}
			switch (type)
			{
			case BaseTheme.ThemeType.Default:
				// The WinForms host gets the same grey as the WPF viewport so no border of another
				// colour shows around the 3D view.
				elementHost3DView.BackColor = global::System.Drawing.Color.FromArgb(60, 60, 60);
				break;
			case BaseTheme.ThemeType.Browse:
				elementHost3DView.BackColor = global::System.Drawing.Color.FromArgb(100, 100, 100);
				break;
			}
			Menu3DObject.ThemeChage();
			treeView1.ThemeChage();
			// Walking every child control for theme colours happens only in design mode.
			if (Base.IsDesignMode)
			{
				BaseTheme.IterateThroughControls(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisEditKuka_Disposed(object sender, EventArgs e)
		{
			BaseTheme.ThemeChage -= DisEditKuka_ThemeChage;
			Language.FormLanguageChange -= DisEditKuka_FormLanguageChange;
			Language.FormLanguageChange -= OnFormLanguageChange;
			Base.LoadProductAfter -= DisEditKuka_LoadProductAfter;
		}

		[Category("PLC")]
		[Description("记录Log时的名称")]
		[Browsable(true)]
		public string LogName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// LogName is stored in the tree, so both write log entries under the same name.
				return treeView1.LogName;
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

		public event CopyToDisEventHandler CopyToDis
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Lock-free add: combine with a snapshot of the handler, then publish only if no
				// other thread has replaced it in the meantime; otherwise retry with the value
				// CompareExchange returned.
				CopyToDisEventHandler a2 = CopyToDisEvent;
				CopyToDisEventHandler copyToDisEventHandler;
				do
				{
					copyToDisEventHandler = a2;
					CopyToDisEventHandler value2 = (CopyToDisEventHandler)Delegate.Combine(copyToDisEventHandler, value);
					a2 = Interlocked.CompareExchange(ref CopyToDisEvent, value2, copyToDisEventHandler);
				}
				while (a2 != copyToDisEventHandler);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add, so a concurrent add and remove cannot lose each other's
				// change to the handler list.
				CopyToDisEventHandler a2 = CopyToDisEvent;
				CopyToDisEventHandler copyToDisEventHandler;
				do
				{
					copyToDisEventHandler = a2;
					CopyToDisEventHandler value2 = (CopyToDisEventHandler)Delegate.Remove(copyToDisEventHandler, value);
					a2 = Interlocked.CompareExchange(ref CopyToDisEvent, value2, copyToDisEventHandler);
				}
				while (a2 != copyToDisEventHandler);
			}
		}

		public bool ShowObject
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (Model != null)
				{
					// Overlay "1" is the layer that holds the part model; the object counts as
					// shown only while the model is in that layer.
					return View3D.Overlays["1"].Contains(Model);
				}
				return false;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Setting the current value returns early, so neither the button state nor the
				// tooltip is touched.
				if (ShowObject == value)
				{
					return;
				}
				if (value)
				{
					if (Model != null && !View3D.Overlays["1"].Contains(Model))
					{
						View3D.Overlays["1"].AddModel(Model);
					}
				}
				else if (Model != null && View3D.Overlays["1"].Contains(Model))
				{
					View3D.Overlays["1"].Remove(Model);
				}
				// Button state is read back from the overlay rather than from value, so with no
				// model it stays unchecked.
				btnShowObject.Checked = ShowObject;
				if (btnShowObject.Checked)
				{
					btnShowObject.ToolTipText = new Language.Message("Hide the object", "要素に隠す", "Ẩn đối tượng", "อ${Dispensing.Helper.SetDisEdit.OBJECT}").String;
				}
				else
				{
					btnShowObject.ToolTipText = new Language.Message("Show the object", "要素を見える", "Hiển thị đối tượng", "แสดงออบले${Program.FEIJCMDCCND}").String;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void LanguageEx()
		{
			// Menu texts come from the resources of the runtime type, so a derived control uses
			// its own resource file.
			ResourceManager rm = new ResourceManager(GetType());
			Language.ApplyResouce(Menu3DObject, rm);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DisEditKuka_Load(object sender, EventArgs e)
		{
			// In the designer no program is loaded and no resources are applied.
			if (Base.IsDesignMode)
			{
				return;
			}
			LanguageEx();
			Init();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuObject_Enable_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedNodes.Count <= 0)
			{
				return;
			}
			ADD_UndoList(treeView1);
			foreach (TreeListNode selectedNode in treeView1.SelectedNodes)
			{
				// The format uses {0}, {1}, {3} and {4}, so the node index in slot {2} is never
				// written to the log.
				Base.AddLog(string.Format("{0}  on {1} set line#{3} object [{4}] to delete", new object[5]
				{
					Base.LoginName,
					LogName,
					selectedNode.Index,
					treeView1.Nodes[0].Name,
					selectedNode.Name
				}));
				selectedNode.Enabled = true;
				// Each changed node is reported back to the tree so the edit reaches the program,
				// not only the display.
				treeView1.OnNodeValueChanged(selectedNode);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuObject_Disable_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedNodes.Count <= 0)
			{
				return;
			}
			// The Enable handler makes the same call before changing nodes; keep that order if
			// either handler is edited.
			ADD_UndoList(treeView1);
			foreach (TreeListNode selectedNode in treeView1.SelectedNodes)
			{
				// The init step (named "m") is never disabled here, and steps already disabled are skipped
				// so no duplicate log line is written for them.
				if (selectedNode.Enabled && selectedNode.Name != "m")
				{
					Base.AddLog(string.Format("{0}  on {1} set line#{3} object [{4}] to disable", new object[5]
					{
						Base.LoginName,
						LogName,
						selectedNode.Index,
						treeView1.Nodes[0].Name,
						selectedNode.Name
					}));
					selectedNode.Enabled = false;
					treeView1.OnNodeValueChanged(selectedNode);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuTool_IconAndText_Click(object sender, EventArgs e)
		{
			foreach (ToolStripItem item in toolStrip5.Items)
			{
				if (item is ToolStripButton toolStripButton)
				{
					if (toolStripButton.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText)
					{
						toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
					}
					else
					{
						toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
					}
				}
			}
			// btnArrayOnly stands in for the whole strip: every button was toggled the same way
			// above.
			EnableIconAndTextEarn.Checked = toolStripMouse.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuView3D_ShowObject_Click(object sender, EventArgs e)
		{
			ShowObject = !ShowObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuView3D_Front_Click(object sender, EventArgs e)
		{
			// The camera moves 10 units along its look direction and keeps its direction and up
			// vector; 200 is the animation time passed to AnimateTo.
			View3D.Viewport3D.Camera.AnimateTo(IxroNix.Dispensing.Main.Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, 10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuView3D_Back_Click(object sender, EventArgs e)
		{
			// Same as Front with -10, moving the camera back along its look direction.
			View3D.Viewport3D.Camera.AnimateTo(IxroNix.Dispensing.Main.Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, -10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuView3D_Fit_Click(object sender, EventArgs e)
		{
			View3D.Viewport3D.ZoomExtents(200.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuKuka_Move1st_Click(object sender, EventArgs e)
		{
			// Moving to a point is allowed only while this program's Manual flag is set; otherwise
			// the click is ignored.
			if (!IxroNix.Data.PLC.Manual[Dis.ProgramNum])
			{
				return;
			}
			btnMove1st_Click(treeView1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuKuka_MoveLast_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.Manual[Dis.ProgramNum])
			{
				btnMoveLast_Click(treeView1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSave_Click(object sender, EventArgs e)
		{
			// Every edit button does nothing while CurrentID is 0.
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				Write_db();
			}
		}

#if KUKA_MAIL_FILTER // 发邮件与筛选：SendEmail、FilterProcess 在代码中没有写出
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSendMail_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				SendEmail();
			}
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCut_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				剪切ToolStripMenuItem_Click();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCopy_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				复制ToolStripMenuItem_Click();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnPaste_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				插入ToolStripMenuItem_Click();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnForcePaste_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				粘贴ToolStripMenuItem_Click();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCopyPaste_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				CopyTo_Click(sender, e);
			}
		}

#if KUKA_MAIL_FILTER
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnFilter_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID != 0L)
			{
				FilterProcess();
			}
		}
#endif
	}
}
