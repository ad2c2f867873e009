/*
 * A WinForms user control that places a WPF 3D viewport in an ElementHost next to a tree list,
 * toolbars and context menus, all driven by the Dispensing object assigned to Dis. The constructor
 * builds the helper lists, runs the designer setup, creates the viewport and its view model, wires
 * the tree's add and remove events, and subscribes to three global static events. Theme changes
 * recolor the control, the 3D background and the host panel. Language changes and product loads
 * act only once Dis is set. OnDisposed removes the three global subscriptions. The CopyToDis event
 * updates its backing delegate without locks.
 */
using EHelper;
using GarreTor;
using GarreTor.PreciseKGCode;
using PLC.Control.Control;
using PLC.Control.Function;
using PLC.Control.Main;
using PLC.Control.SingleList;
using PLC.DispensingEx;
using PLC.Tools;
using PLC.Viewport.Main;
using PLC.Viewport.Models;
using PLC.Viewport.Overlay;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
namespace PLC.Dispensing.Dis;

public partial class DisEdit : UserControl
{
	/// <summary>
	/// Handlers for CopyToDis receive the sender and a list of uint values.
	/// </summary>
	public delegate void CopyToDisEventHandler(object sender, List<uint> copyStr);

	/// <summary>
	/// Created in the constructor and set as the child of viewportHost, so the WPF view shows
	/// inside the WinForms layout.
	/// </summary>
	public Viewport.Main.View3D View3D1;

	/// <summary>
	/// The view model taken from View3D1.DataContext; OnThemeChange reads its Viewport3D to set the
	/// background brush.
	/// </summary>
	public MainViewModel View3D;

	/// <summary>
	/// Backing delegate for CopyToDis; the event accessors combine and remove handlers on it
	/// atomically.
	/// </summary>
	private CopyToDisEventHandler copyToDisHandler;

	/// <summary>
	/// Null until assigned from outside. The product-load and language handlers skip their work
	/// while it is null, but DefaultValue and IsShowDirArrow read it directly, so it must be set
	/// before either is used.
	/// </summary>
	public Dispensing Dis;

	public List<PLC.DispensingEx.DispensingEx.DJ_Type> EditStr = new List<PLC.DispensingEx.DispensingEx.DJ_Type>();

	public ModelContour3D Model;

	private readonly HelixToolkit.Wpf.SharpDX.GroupModel3D groupModel;

	public ModelContour3D NeedleModel;

	private bool stateFlagA;

	/// <summary>
	/// Backing field for ShowObject; its setter keeps showObjectButton in step with it.
	/// </summary>
	private bool showObject;

	public int Position;

	public PLC.Data.Main.BaseStructure.XYPosition jz;

	public bool IC_EN;

	public bool FPC_EN;

	public bool Vision_EN;

	public bool AOI_EN;

	/// <summary>
	/// Starts as an empty list created in the constructor.
	/// </summary>
	public List<uint> CopyStr;

	public Type Auto_Type;

	public bool UDNegative_EN;

	public PLC.Data.PLC.UserClass UserDJ = PLC.Data.PLC.UserClass.Engineer;

	public Work AutoWork;

	private bool stateFlagB;

	private bool stateFlagC;

	private readonly List<TreeListNode> nodeList;

	private readonly EnumHelper<YKCat2.YKE_MC_ERROR> errorHelper;

	private readonly List<Dispensing.DJ_Array> arrayList;

	private readonly List<Dispensing.DJ_ArrayEnd> arrayEndList;

	private readonly List<Dispensing.DJ_Sub> subList;

	private readonly List<object> objectList1;

	private readonly List<object> objectList2;

	private System.ComponentModel.IContainer components;

	internal TableLayoutPanel tableLayoutPanel1;

	internal MyToolStrip toolStrip1;

	internal ToolStripButton toolStripButton1;

	internal ToolStripButton toolStripButton2;

	internal ToolStripButton toolStripButton3;

	internal ToolStripSeparator toolStripSeparator1;

	internal ToolStripButton showObjectButton;

	internal ToolStripButton toolStripButton4;

	internal Panel panel1;

	internal Timer timer1;

	internal Timer timer2;

	internal MyContextMenuStrip contextMenuStrip1;

	internal ToolStripMenuItem menuItem1;

	internal ToolStripMenuItem menuItem2;

	internal ToolStripMenuItem menuItem3;

	internal ToolStripMenuItem menuItem4;

	internal ToolStripMenuItem menuItem5;

	internal ToolStripMenuItem menuItem6;

	internal ToolStripMenuItem menuItem7;

	internal ToolStripMenuItem menuItem8;

	internal ToolStripMenuItem menuItem9;

	internal ToolStripMenuItem menuItem10;

	internal ToolStripMenuItem menuItem11;

	internal ToolStripMenuItem menuItem12;

	internal ToolStripMenuItem menuItem13;

	internal ToolStripMenuItem menuItem14;

	internal ToolStripMenuItem menuItem15;

	internal ToolStripMenuItem menuItem16;

	internal ToolStripMenuItem menuItem17;

	internal ToolStripMenuItem menuItem18;

	internal ToolStripMenuItem menuItem19;

	internal ToolStripMenuItem menuItem20;

	internal ToolStripMenuItem menuItem21;

	internal ToolStripMenuItem menuItem22;

	internal ToolStripMenuItem menuItem23;

	internal ToolStripMenuItem menuItem24;

	internal ToolStripMenuItem menuItem25;

	internal ToolStripMenuItem menuItem26;

	internal ToolStripMenuItem menuItem27;

	internal ToolStripMenuItem menuItem28;

	internal ToolStripSeparator toolStripSeparator2;

	internal ToolStripMenuItem menuItem29;

	internal ToolStripMenuItem menuItem30;

	internal ToolStripMenuItem menuItem31;

	internal ToolStripMenuItem menuItem32;

	internal ToolStripMenuItem menuItem33;

	internal ToolStripMenuItem menuItem34;

	internal ToolStripMenuItem menuItem35;

	internal ToolStripSeparator toolStripSeparator3;

	internal ToolStripMenuItem menuItem36;

	internal ToolStripSeparator toolStripSeparator4;

	internal ToolStripMenuItem menuItem37;

	private TableLayoutPanel tableLayoutPanel2;

	internal MyToolStrip toolStrip2;

	internal ToolStripButton toolStripButton5;

	internal ToolStripButton toolStripButton6;

	internal ToolStripSeparator toolStripSeparator5;

	internal ToolStripButton toolStripButton7;

	internal ToolStripButton toolStripButton8;

	internal ToolStripButton toolStripButton9;

	internal ToolStripButton toolStripButton10;

	internal ToolStripButton toolStripButton11;

	internal ToolStripButton toolStripButton12;

	internal ToolStripButton toolStripButton13;

	private System.Windows.Forms.Integration.ElementHost viewportHost;

	private MyToolStrip toolStrip3;

	internal ToolStripButton toolStripButton14;

	internal ToolStripButton toolStripButton15;

	private ToolStripSeparator toolStripSeparator6;

	internal ToolStripButton toolStripButton16;

	internal MyStatusStrip statusStrip1;

	internal ToolStripStatusLabel statusLabel1;

	internal ToolStripStatusLabel statusLabel2;

	private ToolStripButton toolStripButton17;

	private ToolStripButton toolStripButton18;

	private ToolStripButton toolStripButton19;

	private ToolStripButton toolStripButton20;

	private ToolStripButton toolStripButton21;

	private ToolStripButton toolStripButton22;

	private ToolStripButton toolStripButton23;

	private ToolStripButton toolStripButton24;

	private ToolStripButton toolStripButton25;

	private ToolStripButton toolStripButton26;

	private ToolStripButton toolStripButton27;

	private ToolStripButton toolStripButton28;

	private ToolStripButton toolStripButton29;

	private ToolStripButton toolStripButton30;

	private ToolStripButton toolStripButton31;

	private ToolStripButton toolStripButton32;

	private ToolStripButton toolStripButton33;

	private ToolStripButton toolStripButton34;

	internal ToolStripMenuItem menuItem38;

	internal ToolStripMenuItem menuItem39;

	internal ToolStripMenuItem menuItem40;

	internal ToolStripMenuItem menuItem41;

	internal ToolStripMenuItem menuItem42;

	internal ToolStripMenuItem menuItem43;

	internal ToolStripMenuItem menuItem44;

	internal ToolStripMenuItem menuItem45;

	private ToolStripSeparator toolStripSeparator7;

	private ToolStripSeparator toolStripSeparator8;

	private ToolStripSeparator toolStripSeparator9;

	private ToolStripSeparator toolStripSeparator10;

	internal ToolStripComboBox comboBox1;

	internal ToolStripButton toolStripButton35;

	internal ToolStripComboBox comboBox2;

	private ToolStripMenuItem menuItem46;

	internal Timer timer3;

	internal ToolStripMenuItem menuItem47;

	private ToolStripMenuItem menuItem48;

	private ToolStripMenuItem menuItem49;

	internal ToolStripSeparator toolStripSeparator11;

	internal ToolStripSeparator toolStripSeparator12;

	private ToolStripButton toolStripButton36;

	private ToolStripButton toolStripButton37;

	public SplitContainerEx splitContainerEx1;

	public DisTreeListView treeView1;

	public MyToolStrip toolStrip5;

	private ToolStripButton toolStripButton38;

	private ToolStripButton toolStripButton39;

	internal ToolStripMenuItem menuItem50;

	internal ToolStripMenuItem menuItem51;

	private ToolStripMenuItem menuItem52;

	private ToolStripMenuItem menuItem53;

	internal ToolStripMenuItem menuItem54;

	internal ToolStripMenuItem menuItem55;

	internal ToolStripMenuItem menuItem56;

	internal ToolStripMenuItem menuItem57;

	internal ToolStripMenuItem menuItem58;

	internal ToolStripMenuItem menuItem59;

	private ToolStripSeparator toolStripSeparator13;

	internal ToolStripMenuItem menuItem60;

	internal ToolStripMenuItem menuItem61;

	private ToolStripButton toolStripButton40;

	internal ToolStripButton toolStripButton41;

	private ImageList imageList1;

	internal ToolStripButton toolStripButton42;

	internal ToolStripButton toolStripButton43;

	private ToolStripSeparator toolStripSeparator14;

	private ToolStripSeparator toolStripSeparator15;

	internal ToolStripButton toolStripButton44;

	internal ToolStripComboBox comboBox3;

	internal ToolStripStatusLabel statusLabel3;

	private ToolStripSeparator toolStripSeparator16;

	private ToolStripMenuItem menuItem62;

	private ToolStripMenuItem menuItem63;

	private TableLayoutPanel tableLayoutPanel3;

	private ToolStripSeparator toolStripSeparator17;

	internal ToolStripButton toolStripButton45;

	internal ToolStripButton toolStripButton46;

	/// <summary>
	/// Reads and writes the global BaseTheme.CurrTheme, so setting it on any instance changes the
	/// theme for the whole process; the global value is written only when it differs.
	/// </summary>
	public PLC.Control.Main.BaseTheme.ThemeType CurrTheme
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return PLC.Control.Main.BaseTheme.CurrTheme;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (CurrTheme != value)
			{
				PLC.Control.Main.BaseTheme.CurrTheme = value;
			}
		}
	}

	/// <summary>
	/// Forwards to treeView1.LogName and writes it only when the value changes.
	/// </summary>
	[Browsable(true)]
	[Category("PLC")]
	[Description("记录Log时的名称")]
	public string LogName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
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
			// Lock-free add: snapshot the current delegate, combine the new handler into a copy,
			// and store it only if the field still holds the snapshot. If another thread changed
			// the field in between, CompareExchange returns that newer value and the loop retries
			// with it, so no concurrent add is lost.
			CopyToDisEventHandler copyToDisEventHandler = copyToDisHandler;
			CopyToDisEventHandler copyToDisEventHandler2;
			do
			{
				copyToDisEventHandler2 = copyToDisEventHandler;
				CopyToDisEventHandler value2 = (CopyToDisEventHandler)Delegate.Combine(copyToDisEventHandler2, value);
				copyToDisEventHandler = System.Threading.Interlocked.CompareExchange(ref copyToDisHandler, value2, copyToDisEventHandler2);
			}
			while ((object)copyToDisEventHandler != copyToDisEventHandler2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			// Same retry loop as add, using Delegate.Remove. Removing a handler that is not
			// present leaves the list as it was, and removing the last handler leaves the field
			// null.
			CopyToDisEventHandler copyToDisEventHandler = copyToDisHandler;
			CopyToDisEventHandler copyToDisEventHandler2;
			do
			{
				copyToDisEventHandler2 = copyToDisEventHandler;
				CopyToDisEventHandler value2 = (CopyToDisEventHandler)Delegate.Remove(copyToDisEventHandler2, value);
				copyToDisEventHandler = System.Threading.Interlocked.CompareExchange(ref copyToDisHandler, value2, copyToDisEventHandler2);
			}
			while ((object)copyToDisEventHandler != copyToDisEventHandler2);
		}
	}

	/// <summary>
	/// Read from Dis on every access, with nothing cached here.
	/// </summary>
	public Dispensing.My_Default DefaultValue => Dis.DefaultValue;

	public bool IsShowDirArrow
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			bool result;
			// Unsigned range check: subtracting 5 and casting to uint makes values below 5 wrap to
			// very large numbers, so the test passes only when Mode is 5 or 6. For example, Mode 6
			// gives 1 (true), while Mode 4 gives -1, which becomes 4294967295 (false).
			if ((uint)(Dis.Mode - 5) <= 1u)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
	}

	public bool ShowObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return showObject;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Acts only on a real change, so assigning the current value does not update the
			// button again or rerun ShowObjectEx.
			if (showObject != value)
			{
				showObject = value;
				showObjectButton.Checked = ShowObject;
				if (showObjectButton.Checked)
				{
					// The tooltip text comes from a Language.Message built from a key plus one
					// text per language.
					showObjectButton.ToolTipText = new PLC.Control.Main.Language.Message("ShowObject", "显示对象", "Affiche object", "顯示對象", "客体表示").String;
				}
				else
				{
					showObjectButton.ToolTipText = new PLC.Control.Main.Language.Message("ShowObject", "显示对象", "Affiche object", "顯示對象", "客体表示").String;
				}
				// Runs after the field and the button are updated, so ShowObjectEx sees the new
				// state.
				ShowObjectEx();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DisEdit()
	{
		// The readonly helper lists are created before InitializeComponent, so anything the
		// designer setup triggers already finds them non-null.
		nodeList = new List<TreeListNode>();
		errorHelper = new EnumHelper<YKCat2.YKE_MC_ERROR>();
		arrayList = new List<Dispensing.DJ_Array>();
		arrayEndList = new List<Dispensing.DJ_ArrayEnd>();
		subList = new List<Dispensing.DJ_Sub>();
		objectList1 = new List<object>();
		objectList2 = new List<object>();
		// Must run before the lines below, which use viewportHost, treeView1 and
		// contextMenuStrip1.
		InitializeComponent();
		View3D1 = new PLC.Viewport.Main.View3D();
		// Hard cast; it throws if the view's DataContext is not a MainViewModel.
		View3D = (MainViewModel)View3D1.DataContext;
		// Sets a static flag, so it affects every TransformPoint user in the process, not just
		// this control.
		TransformPoint.IsOnlyAC = true;
		viewportHost.Child = View3D1;
		groupModel = new HelixToolkit.Wpf.SharpDX.GroupModel3D();
		CopyStr = new List<uint>();
		// Gives the tree a back-reference so it can reach this editor.
		treeView1.DisEdit = this;
		treeView1.NodeAdd += OnTreeNodeAdd;
		treeView1.NodeRemove += OnTreeNodeRemove;
		contextMenuStrip1.Renderer = new CustomProfessionalRenderer();
		// The three static events below keep a reference to this control, so OnDisposed must
		// unsubscribe them. Otherwise the control would stay reachable and keep receiving calls
		// after disposal.
		Disposed += OnDisposed;
		PLC.Control.Main.BaseTheme.ThemeChage += OnThemeChange;
		PLC.Control.Main.Language.FormLanguageChange += OnFormLanguageChange;
		PLC.Control.Main.Base.LoadProductAfter += OnLoadProductAfter;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnLoadProductAfter()
	{
		if (Dis != null)
		{
			// Invoke runs the refresh on the control's UI thread and blocks the raising thread
			// until it finishes; it needs the control's window handle to exist.
			Invoke(new Action(RefreshAfterProductLoad));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnFormLanguageChange(string value1, string value2)
	{
		if (Dis != null)
		{
			// Both language arguments are ignored. Read_db is called on whichever thread raised
			// the event, without Invoke.
			Read_db();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnThemeChange(PLC.Control.Main.BaseTheme.ThemeType theme)
	{
		// The control's own colors are updated for every theme, before the theme-specific
		// branches.
		BackColor = PLC.Control.Main.BaseTheme.FormBackColor;
		ForeColor = PLC.Control.Main.BaseTheme.FormForeColor;
		// Only Dark and White change the 3D background; any other theme leaves the previous brush
		// in place.
		if (View3D1 != null && View3D.Viewport3D != null)
		{
			switch (theme)
			{
			case PLC.Control.Main.BaseTheme.ThemeType.Dark:
				// The viewport uses the same gray values as viewportHost below (60 for Dark, 100
				// for White), so the WPF area and its WinForms host match.
				View3D.Viewport3D.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(60, 60, 60));
				break;
			case PLC.Control.Main.BaseTheme.ThemeType.White:
				View3D.Viewport3D.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(100, 100, 100));
				break;
			}
		}
		switch (theme)
		{
		case PLC.Control.Main.BaseTheme.ThemeType.Dark:
			viewportHost.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			break;
		case PLC.Control.Main.BaseTheme.ThemeType.White:
			viewportHost.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
			break;
		}
		contextMenuStrip1.ThemeChage();
		treeView1.ThemeChage();
		// Walks the child controls to apply the theme only at design time; at run time each part
		// relies on its own theme calls above.
		if (DesignMode)
		{
			PLC.Control.Main.BaseTheme.IterateThroughControls(this);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDisposed(object sender, EventArgs e)
	{
		// Unsubscribes exactly the three global events subscribed in the constructor.
		PLC.Control.Main.BaseTheme.ThemeChage -= OnThemeChange;
		PLC.Control.Main.Language.FormLanguageChange -= OnFormLanguageChange;
		PLC.Control.Main.Base.LoadProductAfter -= OnLoadProductAfter;
	}
}
