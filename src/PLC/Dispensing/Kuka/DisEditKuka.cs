/*
 * A WinForms user control for editing a Kuka dispensing program: a tree list (treeView1) beside a
 * WPF 3D viewport hosted in an ElementHost. The constructor builds the viewport and its view
 * model, wires the tree's add and remove events, and subscribes to static theme, language and
 * product-load events, which the Disposed handler detaches again. Language changes and product
 * loads call Read_db, but only once Dis has been assigned. Handlers that change tree nodes call
 * BackupNodes before any change. Manual moves are gated on the Manual flag for Dis.ProgramNum, and
 * commands and CAD import on a nonzero PLC.Data.PLC.CurrentID.
 */
using HelixToolkit.Wpf.SharpDX;
using PLC.Control.Control;
using PLC.Control.Main;
using PLC.Data.Main;
using PLC.Dispensing.Main;
using PLC.Dispensing.Main.Camera;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Color = System.Drawing.Color;
using Timer = System.Windows.Forms.Timer;

namespace PLC.Dispensing.Kuka;

public partial class DisEditKuka : UserControl
{
	/// <summary>
	/// Signature of the CopyToDis event: a mode string and a text payload.
	/// </summary>
	public delegate void CopyToDisEventHandler(string mode, string text);

	/// <summary>
	/// Program being edited. The reload handlers skip Read_db while this is null, and the manual
	/// buttons index the Manual flags with its ProgramNum.
	/// </summary>
	public DispensingKuka Dis;

	public List<DispensingKuka.DJ_Type> EditStr = new List<DispensingKuka.DJ_Type>();

	public ModelContour3D Model;

	public PLC.Viewport.Main.View3D View3D1;

	public MainViewModel View3D;

	public int Position;

	public BaseStructure.XYPosition jz;

	/// <summary>
	/// Created in the constructor, so it is never null after construction.
	/// </summary>
	public List<uint> CopyStr;

	public bool UDNegative_EN;

	/// <summary>
	/// Defaults to the EngineerEx user class until a caller assigns another.
	/// </summary>
	public PLC.Data.PLC.UserClass UserDJ = PLC.Data.PLC.UserClass.EngineerEx;

	public Work AutoWork;

	private readonly List<TreeListNode> treeNodes = new List<TreeListNode>();

	private bool isBusy;

	/// <summary>
	/// Defaults to true.
	/// </summary>
	public bool IsShowDirArrow = true;

	private readonly List<DispensingKuka.DJ_Array> arrayList = new List<DispensingKuka.DJ_Array>();

	private readonly List<DispensingKuka.DJ_ArrayEnd> arrayEndList = new List<DispensingKuka.DJ_ArrayEnd>();

	private readonly List<object> objectList = new List<object>();

	private IContainer components;

	internal TableLayoutPanel tableLayoutPanel1;

	internal MyToolStrip toolStrip1;

	internal ToolStripButton toolStripButton1;

	internal ToolStripButton toolStripButton2;

	internal ToolStripButton toolStripButton3;

	internal ToolStripSeparator toolStripSeparator1;

	internal ToolStripButton showObjectButton;

	internal Panel panel1;

	internal Timer timer1;

	internal Timer timer2;

	internal MyContextMenuStrip contextMenuStrip1;

	internal ToolStripMenuItem toolStripMenuItem1;

	internal ToolStripMenuItem toolStripMenuItem2;

	internal ToolStripMenuItem toolStripMenuItem3;

	internal ToolStripMenuItem toolStripMenuItem4;

	internal ToolStripMenuItem toolStripMenuItem5;

	internal ToolStripMenuItem toolStripMenuItem6;

	internal ToolStripMenuItem toolStripMenuItem7;

	internal ToolStripMenuItem toolStripMenuItem8;

	internal ToolStripMenuItem toolStripMenuItem9;

	internal ToolStripMenuItem toolStripMenuItem10;

	internal ToolStripMenuItem toolStripMenuItem11;

	internal ToolStripMenuItem toolStripMenuItem12;

	internal ToolStripMenuItem toolStripMenuItem13;

	internal ToolStripMenuItem toolStripMenuItem14;

	internal ToolStripMenuItem toolStripMenuItem15;

	internal ToolStripMenuItem toolStripMenuItem16;

	internal ToolStripMenuItem toolStripMenuItem17;

	internal ToolStripSeparator toolStripSeparator2;

	internal ToolStripMenuItem toolStripMenuItem18;

	internal ToolStripMenuItem toolStripMenuItem19;

	internal ToolStripMenuItem toolStripMenuItem20;

	internal ToolStripMenuItem toolStripMenuItem21;

	internal ToolStripMenuItem toolStripMenuItem22;

	internal ToolStripMenuItem toolStripMenuItem23;

	internal ToolStripMenuItem toolStripMenuItem24;

	internal ToolStripSeparator toolStripSeparator3;

	internal ToolStripMenuItem toolStripMenuItem25;

	internal ToolStripSeparator toolStripSeparator4;

	private TableLayoutPanel tableLayoutPanel2;

	internal MyToolStrip toolStrip2;

	internal ToolStripButton toolStripButton4;

	internal ToolStripButton toolStripButton5;

	internal ToolStripSeparator toolStripSeparator5;

	internal ToolStripButton toolStripButton6;

	internal ToolStripButton toolStripButton7;

	internal ToolStripButton toolStripButton8;

	internal ToolStripButton toolStripButton9;

	internal ToolStripButton toolStripButton10;

	internal ToolStripButton toolStripButton11;

	internal ToolStripButton toolStripButton12;

	private ElementHost elementHost1;

	private MyToolStrip toolStrip3;

	internal ToolStripButton toolStripButton13;

	internal ToolStripButton toolStripButton14;

	private ToolStripSeparator toolStripSeparator6;

	internal MyStatusStrip statusStrip1;

	internal ToolStripStatusLabel toolStripStatusLabel1;

	private ToolStripButton toolStripButton15;

	private ToolStripButton toolStripButton16;

	private ToolStripButton toolStripButton17;

	private ToolStripButton toolStripButton18;

	private ToolStripButton toolStripButton19;

	private ToolStripButton toolStripButton20;

	private ToolStripButton toolStripButton21;

	private ToolStripButton toolStripButton22;

	private ToolStripButton toolStripButton23;

	private ToolStripButton toolStripButton24;

	private ToolStripButton toolStripButton25;

	internal ToolStripMenuItem toolStripMenuItem26;

	internal ToolStripMenuItem toolStripMenuItem27;

	private ToolStripSeparator toolStripSeparator7;

	private ToolStripSeparator toolStripSeparator8;

	private ToolStripSeparator toolStripSeparator9;

	private ToolStripMenuItem toolStripMenuItem28;

	private ToolStripMenuItem toolStripMenuItem29;

	private ToolStripMenuItem toolStripMenuItem30;

	internal ToolStripSeparator toolStripSeparator10;

	internal ToolStripSeparator toolStripSeparator11;

	private ToolStripButton toolStripButton26;

	public SplitContainerEx splitContainerEx1;

	public DisTreeListViewKuka treeView1;

	public MyToolStrip toolStrip5;

	private ToolStripButton toolStripButton27;

	private ToolStripButton toolStripButton28;

	internal ToolStripMenuItem toolStripMenuItem31;

	internal ToolStripMenuItem toolStripMenuItem32;

	private ToolStripMenuItem showTextMenuItem;

	private ToolStripSeparator toolStripSeparator12;

	internal ToolStripMenuItem toolStripMenuItem33;

	internal ToolStripMenuItem toolStripMenuItem34;

	private ToolStripButton toolStripButton29;

	internal ToolStripButton toolStripButton30;

	private ImageList imageList1;

	private ToolStripSeparator toolStripSeparator13;

	internal ToolStripButton toolStripButton31;

	internal ToolStripComboBox toolStripComboBox1;

	private ToolStripSeparator toolStripSeparator14;

	private ToolStripMenuItem toolStripMenuItem35;

	private ToolStripMenuItem toolStripMenuItem36;

	private TableLayoutPanel tableLayoutPanel3;

	internal ToolStripButton toolStripButton32;

	private ToolStripSeparator toolStripSeparator15;

	private ToolStripButton toolStripButton33;

	public ToolStripComboBox SubNoComboBox;

	private ToolStripButton toolStripButton34;

	private ToolStripButton toolStripButton35;

	private ToolStripButton toolStripButton36;

	private ToolStripSeparator toolStripSeparator16;

	private ToolStripMenuItem toolStripMenuItem37;

	private ToolStripMenuItem toolStripMenuItem38;

	private ToolStripMenuItem toolStripMenuItem39;

	private ToolStripMenuItem toolStripMenuItem40;

	private ToolStripButton toolStripButton37;

	private ToolStripSeparator toolStripSeparator17;

	private ToolStripSeparator toolStripSeparator18;

	internal ToolStripButton toolStripButton38;

	internal ToolStripButton toolStripButton39;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DisEditKuka()
	{
		// Must run first, because it creates elementHost1, treeView1, contextMenuStrip1 and
		// toolStrip5, which the following lines use.
		InitializeComponent();
		// Sets a static flag, so the change applies to every user of TransformPoint and not just
		// this instance.
		TransformPoint.IsOnlyAC = false;
		View3D1 = new PLC.Viewport.Main.View3D();
		// The view model is taken from the view's DataContext. The cast throws if that DataContext
		// is not a MainViewModel.
		View3D = (MainViewModel)View3D1.DataContext;
		elementHost1.Child = View3D1;
		CopyStr = new List<uint>();
		// Gives the tree a back-reference to this editor.
		treeView1.DisEdit = this;
		treeView1.NodeAdd += TreeView1_NodeAdd;
		treeView1.NodeRemove += TreeView1_NodeRemove;
		contextMenuStrip1.Renderer = new CustomProfessionalRenderer();
		toolStrip5.Renderer = new CustomStripRenderer();
		// Registered so the static subscriptions below are removed when the control is disposed.
		base.Disposed += DisEditKuka_Disposed;
		// These are static events, so each instance stays referenced by BaseTheme, Language and
		// Base until it unsubscribes. The Disposed handler below detaches them.
		BaseTheme.ThemeChage += BaseTheme_ThemeChage;
		Language.FormLanguageChange += Language_FormLanguageChange;
		Base.LoadProductAfter += Base_LoadProductAfter;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Base_LoadProductAfter()
	{
		// A product load that happens before Dis is set is ignored; nothing is re-read later on
		// its account.
		if (Dis != null)
		{
			Read_db();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Language_FormLanguageChange(string a, string b)
	{
		// Both language arguments are ignored. The reload is done only when a program is attached.
		if (Dis != null)
		{
			Read_db();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BaseTheme_ThemeChage(BaseTheme.ThemeType a)
	{
		// Form colours come from the static theme values, whichever theme is active.
		BackColor = BaseTheme.FormBackColor;
		ForeColor = BaseTheme.FormForeColor;
		if (View3D != null)
		{
			// Light gives a viewport background of (60,60,60) and Dark gives (100,100,100). Any
			// other theme value leaves the background unchanged.
			switch (a)
			{
			case BaseTheme.ThemeType.Light:
				View3D.Viewport3D.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(60, 60, 60));
				break;
			case BaseTheme.ThemeType.Dark:
				View3D.Viewport3D.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(100, 100, 100));
				break;
			}
		}
		// The host's WinForms background uses the same grey as the viewport, and it is set even
		// when View3D is null.
		switch (a)
		{
		case BaseTheme.ThemeType.Light:
			elementHost1.BackColor = Color.FromArgb(60, 60, 60);
			break;
		case BaseTheme.ThemeType.Dark:
			elementHost1.BackColor = Color.FromArgb(100, 100, 100);
			break;
		}
		contextMenuStrip1.ThemeChage();
		treeView1.ThemeChage();
		// In design mode the theme is also pushed through every child control.
		if (base.DesignMode)
		{
			BaseTheme.IterateThroughControls(this);
		}
	}

	/// <summary>
	/// Pass-through to the static BaseTheme.CurrTheme, so it reads and writes the theme shared by
	/// all controls.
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
			// Assigning the current theme again does not write to the static.
			if (CurrTheme != value)
			{
				BaseTheme.CurrTheme = value;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DisEditKuka_Disposed(object sender, EventArgs e)
	{
		// Mirrors the three subscriptions made in the constructor. Without it, the static events
		// would keep a disposed instance alive and keep calling it.
		BaseTheme.ThemeChage -= BaseTheme_ThemeChage;
		Language.FormLanguageChange -= Language_FormLanguageChange;
		Base.LoadProductAfter -= Base_LoadProductAfter;
	}

	/// <summary>
	/// Stored on treeView1, not on this control. The Enable and Skip handlers use it as the second
	/// field of each log line.
	/// </summary>
	[Browsable(true)]
	[Description("记录Log时的名称")]
	[Category("PLC")]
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

	/// <summary>
	/// Declared here; no code in this file raises it.
	/// </summary>
	public event CopyToDisEventHandler CopyToDis;

	public bool ShowObject
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// True only when Model is set and is held by the overlay keyed "Overlay". That key
			// must exist, or the indexer lookup fails.
			if (Model != null)
			{
				return View3D.Overlays["Overlay"].Contains(Model);
			}
			return false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// Returns early when the state would not change, so the button and tooltip are updated
			// only on a real change.
			if (ShowObject == value)
			{
				return;
			}
			if (value)
			{
				if (Model != null && !View3D.Overlays["Overlay"].Contains(Model))
				{
					View3D.Overlays["Overlay"].AddModel(Model);
				}
			}
			else if (Model != null && View3D.Overlays["Overlay"].Contains(Model))
			{
				View3D.Overlays["Overlay"].Remove(Model);
			}
			// The button shows the state actually reached. With Model null, setting true leaves
			// the button unchecked.
			showObjectButton.Checked = ShowObject;
			// The tooltip describes what the next click will do: checked offers to disable the
			// display, unchecked offers to enable it.
			if (showObjectButton.Checked)
			{
				showObjectButton.ToolTipText = new Language.Message("Disabled 3D object display", "禁用3D物体显示", "3Dオブジェクトの表示は使用禁止。", "3D 객체 표시 사용 중지", "禁用3D物體顯示").String;
			}
			else
			{
				showObjectButton.ToolTipText = new Language.Message("Enable 3D object display", "启用3D物体显示", "3Dオブジェクトの表示を有効にする。", "3D 객체 표시 사용", "启用3D物体显示").String;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void LanguageEx()
	{
		// Resources are looked up by the runtime type, so a derived control gets its own resource
		// set. Only the context menu is relocalized here.
		ResourceManager resMgr = new ResourceManager(GetType());
		Language.ApplyResouce(contextMenuStrip1, resMgr);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void DisEditKuka_Load(object sender, EventArgs e)
	{
		// Skipped in the designer, where localization and view setup should not run.
		if (!base.DesignMode)
		{
			LanguageEx();
			InitializeView();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void EnableMenuItem_Click(object sender, EventArgs e)
	{
		// An empty selection does nothing, not even a backup.
		if (treeView1.SelectedNodes.Count <= 0)
		{
			return;
		}
		// One backup is taken before the loop, so the whole batch of changes is captured as a
		// single prior state.
		BackupNodes(treeView1);
		foreach (TreeListNode selectedNode in treeView1.SelectedNodes)
		{
			// Log line format is login|LogName|NodeIndex=i|Start(first root's name)|Start: node
			// name. For example, a node at index 3 logs NodeIndex=3.
			Base.AddLog($"{Base.LoginName}|{LogName}|NodeIndex={selectedNode.Index}|Start({treeView1.Nodes[0].Name})|Start: {selectedNode.Name}");
			// Nodes that are already enabled are still logged and still raise the value-changed
			// notification.
			selectedNode.Enabled = true;
			treeView1.OnNodeValueChanged(selectedNode);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SkipMenuItem_Click(object sender, EventArgs e)
	{
		if (treeView1.SelectedNodes.Count <= 0)
		{
			return;
		}
		BackupNodes(treeView1);
		foreach (TreeListNode selectedNode in treeView1.SelectedNodes)
		{
			// Only enabled nodes not named "Start" are disabled, so the Start node can never be
			// skipped and disabled nodes are not logged again. The backup above is taken even when
			// no node qualifies.
			if (selectedNode.Enabled && selectedNode.Name != "Start")
			{
				Base.AddLog($"{Base.LoginName}|{LogName}|NodeIndex={selectedNode.Index}|Start({treeView1.Nodes[0].Name})|Skip: {selectedNode.Name}");
				selectedNode.Enabled = false;
				treeView1.OnNodeValueChanged(selectedNode);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowTextMenuItem_Click(object sender, EventArgs e)
	{
		// Each button is toggled on its own between image-only and image-with-text. Items that are
		// not buttons are left as they are.
		foreach (object item in toolStrip5.Items)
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
		// The menu check mark is read from toolStripButton15 alone after toggling.
		showTextMenuItem.Checked = toolStripButton15.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowObjectButton_Click(object sender, EventArgs e)
	{
		ShowObject = !ShowObject;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ZoomInButton_Click(object sender, EventArgs e)
	{
		// Moves the camera along its look direction by passing the position, the direction cast to
		// a point, and a distance of 10 to LineExtend1. Direction and up vector are kept, and the
		// move is animated over 200 ms.
		View3D.Viewport3D.Camera.AnimateTo(Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, 10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ZoomOutButton_Click(object sender, EventArgs e)
	{
		// Same as zooming in but with a distance of -10, so the camera moves back along the look
		// direction.
		View3D.Viewport3D.Camera.AnimateTo(Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (Point3D)View3D.Viewport3D.Camera.LookDirection, -10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ZoomExtentsButton_Click(object sender, EventArgs e)
	{
		// Fits all scene content into view, animated over 200 ms.
		View3D.Viewport3D.ZoomExtents(200.0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ManualRunButton_Click(object sender, EventArgs e)
	{
		// The click is silently ignored unless the Manual flag for this program's number is set.
		if (PLC.Data.PLC.Manual[Dis.ProgramNum])
		{
			ManualRun(treeView1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ManualStepButton_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.Manual[Dis.ProgramNum])
		{
			ManualStep(treeView1);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton1_Click(object sender, EventArgs e)
	{
		// A CurrentID of zero makes the click do nothing. The other command buttons use the same
		// check.
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand1();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton2_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand2();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton3_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand3();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton4_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand4();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton5_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand5();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton6_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand6();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton7_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand7();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void CommandButton8_Click(object sender, EventArgs e)
	{
		if (PLC.Data.PLC.CurrentID != 0L)
		{
			RunCommand8();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ImportCadButton_Click(object sender, EventArgs e)
	{
		// Same CurrentID check as the command buttons: with no current ID the dialog is not
		// opened.
		if (PLC.Data.PLC.CurrentID == 0L)
		{
			return;
		}
		CADForm cadForm = new CADForm();
		cadForm.EditControl = this;
		// The dialog is opened in check mode, and the editor passes itself to it as EditControl.
		cadForm.CheckMode = true;
		try
		{
			if (cadForm.ShowDialog() == DialogResult.OK)
			{
				// The backup comes before the CAD result is applied, so the pre-import tree is the
				// saved state.
				BackupNodes(treeView1);
				ApplyCadResult(treeView1, cadForm.Result);
				// Writes first, then reads back, so the tree is rebuilt from the stored data.
				Write_db();
				Read_db();
				Language.MessageBox_Show(FindForm(), new Language.Message("Dispensing path checked successfully", "点胶路线检查成功", "ディスペンス経路のチェック成功", "点胶路线检查成功", "點膠路線檢查成功"), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
		}
		catch (Exception ex)
		{
			// Any exception from the dialog, apply, write or read is shown with its full text and
			// a Hand icon. The success message is skipped in that case.
			Language.MessageBox_Show(FindForm(), new Language.Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
		finally
		{
			// Disposes the dialog in every case: OK, cancel or exception.
			cadForm.Dispose();
		}
	}
}
