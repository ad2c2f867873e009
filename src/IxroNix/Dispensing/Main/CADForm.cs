/*
 * Lets the operator load a DXF drawing, choose which contours to use, preview them in a hosted 3D
 * view and turn them into dispensing program nodes returned through Result.
 * OpenDXFToolStripButton_Click parses the file into m_Entities. UpdateShowProperties filters those
 * areas by the colour check boxes into m_EntitiesIn and rebuilds the parallel per-contour lists
 * m_StartIndex, m_Positive and m_IndexInAll, and AddAxis and AddBody redraw the scene from that
 * state. The combo-box handlers edit the start entity, direction and order of the selected
 * contour. The three DXF2… methods then walk the contours by order value, apply the X/Y/Z offsets
 * with Y and Z negated, and fill Result before closing with DialogResult OK. Offsets and colour
 * filters persist per group in CADForm.ini through a small managed INI reader and writer, and
 * m_boInit keeps the handlers silent while the form fills its own controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using HelixToolkit.Wpf.SharpDX;
using SharpDX;
using Garretor.DXFParser;
using static Garretor.DXFParser.DXFWork;
using Garretor.Motion.TrajectoryPlannings;
using PLC.Viewport.Overlay;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Control.Control;
using IxroNix.Control.Forms;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Kuka;
using IxroNix.Dispensing.Dis;
using IxroNix.Dispensing.Properties;
using IxroNix.Control;
using PLC.Viewport;
using PLC.Viewport.Main;
using LangMessage = IxroNix.Control.Main.Language.Message;
using LangMessageBox = IxroNix.Control.Main.Language.MessageBox;
using DispensingMxt = IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Main
{
	/// <summary>
	/// Modal dialog: the caller sets IsKuka and the matching DisEditKuka or DisEdit, shows the
	/// form, and reads Result only when DialogResult comes back OK; answering No in the
	/// confirmation prompt closes with Cancel before Result is touched.
	/// </summary>
	public class CADForm : PLCForm
	{
		/// <summary>
		/// Numbering starts at 1 and rises by one, so Red through Magenta get the same index values
		/// 1 to 6 that AddBody and UpdateShowProperties compare entity colours against; for
		/// example, Cyan is 4.
		/// </summary>
		public enum DxfColor : short
		{
			Red = 1,
			Yellow,
			Green,
			Cyan,
			Blue,
			Magenta,
			Default,
			DarkGray,
			LightGray
		}

		/// <summary>
		/// Program nodes built by the generation methods; each run clears it first, then appends a
		/// start node, motion nodes and one end node per contour.
		/// </summary>
		public List<TreeListNode> Result;

		/// <summary>
		/// Guard for every value and selection handler except CBox_Entity's: false until FormLoad
		/// finishes and again while a file loads, so values set by code don't write the INI file,
		/// redraw, or overwrite the per-contour lists.
		/// </summary>
		private bool m_boInit;

		/// <summary>
		/// Every contour area read from the last opened file, minus areas holding a NaN X or Y; it
		/// is passed by ref to the parser, which may replace the instance.
		/// </summary>
		private List<DXFEntityArea> m_Entities;

		/// <summary>
		/// Per kept contour, at the same position as in m_EntitiesIn: the entity index where
		/// drawing and generation begin. Closed contours rotate around it, and open ones skip the
		/// entities before it.
		/// </summary>
		private readonly List<int> m_StartIndex;

		/// <summary>
		/// Per kept contour: the direction chosen in CBox_none. A nonzero value means the area's
		/// entity list and every point list are currently reversed in place, which
		/// UpdateShowProperties undoes before it rebuilds.
		/// </summary>
		private readonly List<int> m_Positive;

		/// <summary>
		/// Per kept contour: its order value. At place n, generation emits the contour whose value
		/// is n, found with IndexOf; values start as 0, 1, 2… and change only through Cbox_seatch.
		/// </summary>
		private readonly List<int> m_IndexInAll;

		/// <summary>
		/// Path of the last chosen DXF file; it is shown in the window title.
		/// </summary>
		private string m_FileName;

		/// <summary>
		/// WPF 3D view hosted in ElementHost1 and created in the constructor.
		/// </summary>
		public View3D View3D1;

		/// <summary>
		/// View model taken from View3D1.DataContext; AddAxis draws into its default overlay, and
		/// the zoom and camera buttons act on its viewport.
		/// </summary>
		public MainViewModel View3D;

		/// <summary>
		/// Set by the caller when IsKuka is true: its Dis supplies GroupIndex for the INI section
		/// and is passed to each node's ToNode.
		/// </summary>
		internal DisEditKuka DisEditKuka;

		/// <summary>
		/// Same role as DisEditKuka when IsKuka is false.
		/// </summary>
		internal DisEdit DisEdit;

		/// <summary>
		/// Chooses the INI section prefix, whether the reference button is shown, and which
		/// generator the execute button runs.
		/// </summary>
		internal bool IsKuka;

		internal TableLayoutPanel TableLayoutPanel4;

		private TableLayoutPanel BaseTableLayoutPanel;

		internal Label Label12;

		internal Label Label6;

		internal MyGroupBox GroupBox9;

		internal TableLayoutPanel TableLayoutPanel1;

		internal MyGroupBox GroupBox2;

		internal TableLayoutPanel TableLayoutPanel6;

		internal Label Label1;

		internal Label Label2;

		internal Label Label3;

		internal Label Label4;

		internal Label Label5;

		internal Label Label7;

		internal Label Label8;

		private MyStatusStrip StatusStrip1;

		/// <summary>
		/// X offset added to every drawn and generated point; range ±2,000,000,000 in steps of 0.1.
		/// </summary>
		private MyNumericUpDown Num_Xo;

		private MyCheckBox CBox_Other;

		private MyCheckBox CBox_Yellow;

		private MyCheckBox CBox_Cyan;

		private MyCheckBox CBox_ByLayer;

		private MyCheckBox CBox_Green;

		private MyCheckBox CBox_Magenta;

		private MyCheckBox CBox_Blue;

		private MyCheckBox CBox_Red;

		/// <summary>
		/// Lists the kept contours by index, plus a final ALL item at position m_EntitiesIn.Count;
		/// its selection picks what is previewed and which contour the other combo boxes edit.
		/// </summary>
		private MyComboBox CBox_Entity;

		/// <summary>
		/// Holds two direction items from resources: index 0 keeps the contour as read, and 1 means
		/// reversed.
		/// </summary>
		private MyComboBox CBox_none;

		/// <summary>
		/// Y offset, added after the drawing's Y has been negated.
		/// </summary>
		private MyNumericUpDown Num_Yo;

		/// <summary>
		/// Spacing value: it is passed to the parser when a file loads, and half of it is the
		/// minimum gap between kept spline points during generation.
		/// </summary>
		private MyNumericUpDown Num_nn;

		/// <summary>
		/// Entity indices of the selected contour; the choice becomes that contour's start entity.
		/// </summary>
		private MyComboBox Cbox_Line;

		/// <summary>
		/// Opens a DXF file and rebuilds the contour list.
		/// </summary>
		internal ToolStripButton OpenDXFToolStripButton;

		/// <summary>
		/// Wired to AnimationToolStripButton_Click, which moves the camera.
		/// </summary>
		internal ToolStripButton SendToolStripButton;

		/// <summary>
		/// Enabled only while at least one contour passes the filter; it runs the generator that
		/// IsKuka selects.
		/// </summary>
		internal ToolStripButton ExecuteToolStripButton;

		private ToolStripStatusLabel StatusLabel;

		/// <summary>
		/// Moves the camera along its look direction.
		/// </summary>
		internal ToolStripButton AutoToolStripButton;

		/// <summary>
		/// Visible only when IsKuka is true; it runs DXF2KUKACircle.
		/// </summary>
		internal ToolStripButton ReferenceToolStripButton;

		internal ToolStripSeparator ToolStripSeparator2;

		/// <summary>
		/// Contour indices 0..n-1; the choice becomes the selected contour's order value.
		/// </summary>
		private MyComboBox Cbox_seatch;

		internal Label Label17;

		internal ToolStripButton ZoomFitToolStripButton;

		private ElementHost ElementHost1;

		internal Label Label15;

		internal Label Label13;

		/// <summary>
		/// Z offset, added after the drawing's Z has been negated; range ±1000.
		/// </summary>
		private MyNumericUpDown Num_Zo;

		private MyToolStrip ToolStrip1;

		/// <summary>
		/// Contours that pass the colour filter, in file order after removals; its indexes are the
		/// ones every per-contour list and combo box use.
		/// </summary>
		private readonly List<DXFEntityArea> m_EntitiesIn;

		/// <summary>
		/// Writes Key=Value into [Section] of the INI file as the Windows profile call does, creating
		/// the file, the section or the key when missing; false when the file can't be written (kept
		/// in managed code: Mono has no kernel32).
		/// </summary>
		private static bool WritePrivateProfileString(string s, string va, string vb, string filename1)
		{
			// The whole file is held in memory; a missing file starts empty and is created by the
			// write below. Only the write is inside the try, so a failure while reading
			// propagates.
			List<string> lines = File.Exists(filename1) ? File.ReadAllLines(filename1).ToList() : new List<string>();
			// Headers match after trimming and ignoring case, so a line "  [dis1] " is found for
			// section DIS1.
			int start = lines.FindIndex(a => a.Trim().Equals("[" + s + "]", StringComparison.OrdinalIgnoreCase));
			if (start < 0)
			{
				// A missing section is appended at the end, so the search below finds no next
				// header and the key lands after it as the last line.
				lines.Add("[" + s + "]");
				start = lines.Count - 1;
			}
			// The section ends at the next line whose text begins with '['; end falls back to
			// Count when this is the last section.
			int end = lines.FindIndex(start + 1, a => a.TrimStart().StartsWith("["));
			end = end < 0 ? lines.Count : end;
			// Searches only the end - start - 1 lines between the header and the next section,
			// comparing the text before the first '=', trimmed and case-insensitive. Example:
			// ["[A]","x=1","[B]"] with section A and key y gives start 0, end 2 and no match, so
			// "y=v" is inserted at 2, just before [B].
			int at = lines.FindIndex(start + 1, end - start - 1, a => a.Split('=')[0].Trim().Equals(va, StringComparison.OrdinalIgnoreCase));
			if (at < 0)
			{
				lines.Insert(end, va + "=" + vb);
			}
			else
			{
				// An existing key line is replaced whole with the new key and value.
				lines[at] = va + "=" + vb;
			}
			try
			{
				// Writes every line back; only IOException turns into false, and other exception
				// types pass up to the caller.
				File.WriteAllLines(filename1, lines);
				return true;
			}
			catch (IOException)
			{
				return false; // 如 Windows：文件夹不存在时不写，返回 FALSE
			}
		}

		/// <summary>
		/// Reads Key from [Section] of the INI file into retVal (at most size - 1 characters), or def
		/// when either is missing; returns the number of characters copied, as the Windows call does.
		/// </summary>
		private static uint GetPrivateProfileString(string s, string key, string def, StringBuilder retVal, int size, string filePath)
		{
			// Starts as the default, with null treated as empty, and is kept when the file,
			// section or key is missing.
			string value = def ?? string.Empty;
			bool inSection = false;
			// A missing file reads as no lines, so the default comes back.
			foreach (string line in File.Exists(filePath) ? File.ReadAllLines(filePath) : new string[0])
			{
				string text = line.Trim();
				if (text.StartsWith("["))
				{
					// Each header line resets the flag, so keys match only between this section's
					// header and the next one.
					inSection = text.Equals("[" + s + "]", StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && text.Contains("=") && text.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
				{
					// The value is everything after the first '=', trimmed, so "k = a=b" gives
					// "a=b"; the first matching key wins.
					value = text.Substring(text.IndexOf('=') + 1).Trim();
					break;
				}
			}
			// Keeps at most size - 1 characters, like the Windows buffer: size 512 with a
			// 600-character value returns 511 characters, and a size of 0 or less returns an empty
			// string.
			value = value.Length < size ? value : value.Substring(0, Math.Max(0, size - 1));
			retVal.Clear().Append(value);
			// Count of characters actually placed in retVal.
			return (uint)value.Length;
		}

		/// <summary>
		/// Designer-style construction: creates the controls, applies localized resource values,
		/// places them in the table panels and wires each handler. The decimal arrays are decimal
		/// bits: {1,0,0,65536} is 0.1 and {1,0,0,131072} is 0.01, so Num_nn steps by 0.01 up to 10
		/// and starts at 0.1. Num_nn has no change handler; its value is read only when a file
		/// loads and during generation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(CADForm));
			this.BaseTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.ElementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.TableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.Label15 = new System.Windows.Forms.Label();
			this.Label13 = new System.Windows.Forms.Label();
			this.Label17 = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.GroupBox9 = new IxroNix.Control.Control.MyGroupBox();
			this.TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.CBox_Other = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Cyan = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_ByLayer = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Green = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Magenta = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Yellow = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Blue = new IxroNix.Control.Control.MyCheckBox();
			this.CBox_Red = new IxroNix.Control.Control.MyCheckBox();
			this.GroupBox2 = new IxroNix.Control.Control.MyGroupBox();
			this.TableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.Cbox_seatch = new IxroNix.Control.Control.MyComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Cbox_Line = new IxroNix.Control.Control.MyComboBox();
			this.CBox_none = new IxroNix.Control.Control.MyComboBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.Label8 = new System.Windows.Forms.Label();
			this.Num_Xo = new IxroNix.Control.Control.MyNumericUpDown();
			this.Num_Yo = new IxroNix.Control.Control.MyNumericUpDown();
			this.Num_nn = new IxroNix.Control.Control.MyNumericUpDown();
			this.CBox_Entity = new IxroNix.Control.Control.MyComboBox();
			this.Num_Zo = new IxroNix.Control.Control.MyNumericUpDown();
			this.ToolStrip1 = new IxroNix.Control.Control.MyToolStrip();
			this.OpenDXFToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ReferenceToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ExecuteToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ZoomFitToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AutoToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.SendToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.StatusStrip1 = new IxroNix.Control.Control.MyStatusStrip();
			this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.BaseTableLayoutPanel.SuspendLayout();
			this.TableLayoutPanel4.SuspendLayout();
			this.GroupBox9.SuspendLayout();
			this.TableLayoutPanel1.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.TableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.Num_Xo).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.Num_Yo).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.Num_nn).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.Num_Zo).BeginInit();
			this.ToolStrip1.SuspendLayout();
			this.StatusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseTableLayoutPanel
			// 
			resources.ApplyResources(this.BaseTableLayoutPanel, "BaseTableLayoutPanel");
			this.BaseTableLayoutPanel.Controls.Add(this.ElementHost1, 0, 1);
			this.BaseTableLayoutPanel.Controls.Add(this.TableLayoutPanel4, 1, 0);
			this.BaseTableLayoutPanel.Controls.Add(this.ToolStrip1, 0, 0);
			this.BaseTableLayoutPanel.Controls.Add(this.StatusStrip1, 0, 2);
			this.BaseTableLayoutPanel.Name = "BaseTableLayoutPanel";
			// 
			// ElementHost1
			// 
			this.ElementHost1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			resources.ApplyResources(this.ElementHost1, "ElementHost1");
			this.ElementHost1.Name = "ElementHost1";
			this.ElementHost1.Child = null;
			// 
			// TableLayoutPanel4
			// 
			this.TableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.TableLayoutPanel4, "TableLayoutPanel4");
			this.TableLayoutPanel4.Controls.Add(this.Label15, 2, 2);
			this.TableLayoutPanel4.Controls.Add(this.Label13, 0, 2);
			this.TableLayoutPanel4.Controls.Add(this.Label17, 2, 1);
			this.TableLayoutPanel4.Controls.Add(this.Label12, 2, 0);
			this.TableLayoutPanel4.Controls.Add(this.GroupBox9, 0, 6);
			this.TableLayoutPanel4.Controls.Add(this.GroupBox2, 0, 5);
			this.TableLayoutPanel4.Controls.Add(this.Label3, 0, 4);
			this.TableLayoutPanel4.Controls.Add(this.Label4, 0, 0);
			this.TableLayoutPanel4.Controls.Add(this.Label5, 0, 3);
			this.TableLayoutPanel4.Controls.Add(this.Label7, 0, 1);
			this.TableLayoutPanel4.Controls.Add(this.Label8, 2, 3);
			this.TableLayoutPanel4.Controls.Add(this.Num_Xo, 1, 0);
			this.TableLayoutPanel4.Controls.Add(this.Num_Yo, 1, 1);
			this.TableLayoutPanel4.Controls.Add(this.Num_nn, 1, 3);
			this.TableLayoutPanel4.Controls.Add(this.CBox_Entity, 1, 4);
			this.TableLayoutPanel4.Controls.Add(this.Num_Zo, 1, 2);
			this.TableLayoutPanel4.Name = "TableLayoutPanel4";
			this.BaseTableLayoutPanel.SetRowSpan(this.TableLayoutPanel4, 2);
			// 
			// Label15
			// 
			resources.ApplyResources(this.Label15, "Label15");
			this.Label15.Name = "Label15";
			// 
			// Label13
			// 
			resources.ApplyResources(this.Label13, "Label13");
			this.Label13.Name = "Label13";
			// 
			// Label17
			// 
			resources.ApplyResources(this.Label17, "Label17");
			this.Label17.Name = "Label17";
			// 
			// Label12
			// 
			resources.ApplyResources(this.Label12, "Label12");
			this.Label12.Name = "Label12";
			// 
			// GroupBox9
			// 
			this.GroupBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.GroupBox9.BorderColor = System.Drawing.Color.White;
			this.TableLayoutPanel4.SetColumnSpan(this.GroupBox9, 3);
			this.GroupBox9.Controls.Add(this.TableLayoutPanel1);
			resources.ApplyResources(this.GroupBox9, "GroupBox9");
			this.GroupBox9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GroupBox9.ForeColor = System.Drawing.Color.White;
			this.GroupBox9.Name = "GroupBox9";
			this.GroupBox9.TabStop = false;
			// 
			// TableLayoutPanel1
			// 
			resources.ApplyResources(this.TableLayoutPanel1, "TableLayoutPanel1");
			this.TableLayoutPanel1.Controls.Add(this.CBox_Other, 1, 3);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Cyan, 0, 3);
			this.TableLayoutPanel1.Controls.Add(this.CBox_ByLayer, 1, 2);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Green, 0, 2);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Magenta, 1, 1);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Yellow, 0, 1);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Blue, 1, 0);
			this.TableLayoutPanel1.Controls.Add(this.CBox_Red, 0, 0);
			this.TableLayoutPanel1.Name = "TableLayoutPanel1";
			// 
			// CBox_Other
			// 
			resources.ApplyResources(this.CBox_Other, "CBox_Other");
			this.CBox_Other.BackColor = System.Drawing.Color.LightGray;
			this.CBox_Other.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Other.Door = false;
			this.CBox_Other.ProgramNum = 0;
			this.CBox_Other.EEnabled = true;
			this.CBox_Other.ForeColor = System.Drawing.Color.Black;
			this.CBox_Other.Home = false;
			this.CBox_Other.Man = false;
			this.CBox_Other.UnitNum = 0;
			this.CBox_Other.Name = "CBox_Other";
			this.CBox_Other.TabStop = false;
			this.CBox_Other.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Other.UseVisualStyleBackColor = false;
			this.CBox_Other.CheckedChanged += new System.EventHandler(this.CBox_Other_CheckedChanged);
			// 
			// CBox_Cyan
			// 
			resources.ApplyResources(this.CBox_Cyan, "CBox_Cyan");
			this.CBox_Cyan.BackColor = System.Drawing.Color.Cyan;
			this.CBox_Cyan.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Cyan.Door = false;
			this.CBox_Cyan.ProgramNum = 0;
			this.CBox_Cyan.EEnabled = true;
			this.CBox_Cyan.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.CBox_Cyan.Home = false;
			this.CBox_Cyan.Man = false;
			this.CBox_Cyan.UnitNum = 0;
			this.CBox_Cyan.Name = "CBox_Cyan";
			this.CBox_Cyan.TabStop = false;
			this.CBox_Cyan.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Cyan.UseVisualStyleBackColor = false;
			this.CBox_Cyan.CheckedChanged += new System.EventHandler(this.CBox_Cyan_CheckedChanged);
			// 
			// CBox_ByLayer
			// 
			resources.ApplyResources(this.CBox_ByLayer, "CBox_ByLayer");
			this.CBox_ByLayer.BackColor = System.Drawing.Color.White;
			this.CBox_ByLayer.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_ByLayer.Door = false;
			this.CBox_ByLayer.ProgramNum = 0;
			this.CBox_ByLayer.EEnabled = true;
			this.CBox_ByLayer.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.CBox_ByLayer.Home = false;
			this.CBox_ByLayer.Man = false;
			this.CBox_ByLayer.UnitNum = 0;
			this.CBox_ByLayer.Name = "CBox_ByLayer";
			this.CBox_ByLayer.TabStop = false;
			this.CBox_ByLayer.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_ByLayer.UseVisualStyleBackColor = false;
			this.CBox_ByLayer.CheckedChanged += new System.EventHandler(this.CBox_ByLayer_CheckedChanged);
			// 
			// CBox_Green
			// 
			resources.ApplyResources(this.CBox_Green, "CBox_Green");
			this.CBox_Green.BackColor = System.Drawing.Color.Green;
			this.CBox_Green.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Green.Door = false;
			this.CBox_Green.ProgramNum = 0;
			this.CBox_Green.EEnabled = true;
			this.CBox_Green.Home = false;
			this.CBox_Green.Man = false;
			this.CBox_Green.UnitNum = 0;
			this.CBox_Green.Name = "CBox_Green";
			this.CBox_Green.TabStop = false;
			this.CBox_Green.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Green.UseVisualStyleBackColor = false;
			this.CBox_Green.CheckedChanged += new System.EventHandler(this.CBox_Green_CheckedChanged);
			// 
			// CBox_Magenta
			// 
			resources.ApplyResources(this.CBox_Magenta, "CBox_Magenta");
			this.CBox_Magenta.BackColor = System.Drawing.Color.Magenta;
			this.CBox_Magenta.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Magenta.Door = false;
			this.CBox_Magenta.ProgramNum = 0;
			this.CBox_Magenta.EEnabled = true;
			this.CBox_Magenta.Home = false;
			this.CBox_Magenta.Man = false;
			this.CBox_Magenta.UnitNum = 0;
			this.CBox_Magenta.Name = "CBox_Magenta";
			this.CBox_Magenta.TabStop = false;
			this.CBox_Magenta.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Magenta.UseVisualStyleBackColor = false;
			this.CBox_Magenta.CheckedChanged += new System.EventHandler(this.CBox_Magenta_CheckedChanged);
			// 
			// CBox_Yellow
			// 
			resources.ApplyResources(this.CBox_Yellow, "CBox_Yellow");
			this.CBox_Yellow.BackColor = System.Drawing.Color.Yellow;
			this.CBox_Yellow.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Yellow.Door = false;
			this.CBox_Yellow.ProgramNum = 0;
			this.CBox_Yellow.EEnabled = true;
			this.CBox_Yellow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.CBox_Yellow.Home = false;
			this.CBox_Yellow.Man = false;
			this.CBox_Yellow.UnitNum = 0;
			this.CBox_Yellow.Name = "CBox_Yellow";
			this.CBox_Yellow.TabStop = false;
			this.CBox_Yellow.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Yellow.UseVisualStyleBackColor = false;
			this.CBox_Yellow.CheckedChanged += new System.EventHandler(this.CBox_Yellow_CheckedChanged);
			// 
			// CBox_Blue
			// 
			resources.ApplyResources(this.CBox_Blue, "CBox_Blue");
			this.CBox_Blue.BackColor = System.Drawing.Color.Blue;
			this.CBox_Blue.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Blue.Door = false;
			this.CBox_Blue.ProgramNum = 0;
			this.CBox_Blue.EEnabled = true;
			this.CBox_Blue.Home = false;
			this.CBox_Blue.Man = false;
			this.CBox_Blue.UnitNum = 0;
			this.CBox_Blue.Name = "CBox_Blue";
			this.CBox_Blue.TabStop = false;
			this.CBox_Blue.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Blue.UseVisualStyleBackColor = false;
			this.CBox_Blue.CheckedChanged += new System.EventHandler(this.CBox_Blue_CheckedChanged);
			// 
			// CBox_Red
			// 
			resources.ApplyResources(this.CBox_Red, "CBox_Red");
			this.CBox_Red.BackColor = System.Drawing.Color.Red;
			this.CBox_Red.CustomForeColor = System.Drawing.Color.Empty;
			this.CBox_Red.Door = false;
			this.CBox_Red.ProgramNum = 0;
			this.CBox_Red.EEnabled = true;
			this.CBox_Red.Home = false;
			this.CBox_Red.Man = false;
			this.CBox_Red.UnitNum = 0;
			this.CBox_Red.Name = "CBox_Red";
			this.CBox_Red.TabStop = false;
			this.CBox_Red.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Red.UseVisualStyleBackColor = false;
			this.CBox_Red.CheckedChanged += new System.EventHandler(this.CBox_Red_CheckedChanged);
			// 
			// GroupBox2
			// 
			this.GroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.GroupBox2.BorderColor = System.Drawing.Color.White;
			this.TableLayoutPanel4.SetColumnSpan(this.GroupBox2, 3);
			this.GroupBox2.Controls.Add(this.TableLayoutPanel6);
			resources.ApplyResources(this.GroupBox2, "GroupBox2");
			this.GroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.GroupBox2.ForeColor = System.Drawing.Color.White;
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.TabStop = false;
			// 
			// TableLayoutPanel6
			// 
			resources.ApplyResources(this.TableLayoutPanel6, "TableLayoutPanel6");
			this.TableLayoutPanel6.Controls.Add(this.Cbox_seatch, 1, 0);
			this.TableLayoutPanel6.Controls.Add(this.Label1, 0, 1);
			this.TableLayoutPanel6.Controls.Add(this.Label2, 0, 2);
			this.TableLayoutPanel6.Controls.Add(this.Cbox_Line, 1, 1);
			this.TableLayoutPanel6.Controls.Add(this.CBox_none, 1, 2);
			this.TableLayoutPanel6.Controls.Add(this.Label6, 0, 0);
			this.TableLayoutPanel6.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.TableLayoutPanel6.Name = "TableLayoutPanel6";
			// 
			// Cbox_seatch
			// 
			resources.ApplyResources(this.Cbox_seatch, "Cbox_seatch");
			this.Cbox_seatch.BackColor = System.Drawing.Color.DimGray;
			this.Cbox_seatch.Door = false;
			this.Cbox_seatch.ProgramNum = 0;
			this.Cbox_seatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cbox_seatch.EEnabled = true;
			this.Cbox_seatch.ForeColor = System.Drawing.Color.White;
			this.Cbox_seatch.FormattingEnabled = true;
			this.Cbox_seatch.Home = false;
			this.Cbox_seatch.LogName = "Cbox_Line";
			this.Cbox_seatch.Man = false;
			this.Cbox_seatch.UnitNum = 0;
			this.Cbox_seatch.Name = "Cbox_seatch";
			this.Cbox_seatch.TabStop = false;
			this.Cbox_seatch.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Cbox_seatch.SelectedIndexChanged += new System.EventHandler(this.Cbox_seatch_SelectedIndexChanged);
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			// 
			// Label2
			// 
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Name = "Label2";
			// 
			// Cbox_Line
			// 
			resources.ApplyResources(this.Cbox_Line, "Cbox_Line");
			this.Cbox_Line.BackColor = System.Drawing.Color.DimGray;
			this.Cbox_Line.Door = false;
			this.Cbox_Line.ProgramNum = 0;
			this.Cbox_Line.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Cbox_Line.EEnabled = true;
			this.Cbox_Line.ForeColor = System.Drawing.Color.White;
			this.Cbox_Line.FormattingEnabled = true;
			this.Cbox_Line.Home = false;
			this.Cbox_Line.LogName = "Cbox_Line";
			this.Cbox_Line.Man = false;
			this.Cbox_Line.UnitNum = 0;
			this.Cbox_Line.Name = "Cbox_Line";
			this.Cbox_Line.TabStop = false;
			this.Cbox_Line.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Cbox_Line.SelectedIndexChanged += new System.EventHandler(this.Cbox_Line_SelectedIndexChanged);
			// 
			// CBox_none
			// 
			resources.ApplyResources(this.CBox_none, "CBox_none");
			this.CBox_none.BackColor = System.Drawing.Color.DimGray;
			this.CBox_none.Door = false;
			this.CBox_none.ProgramNum = 0;
			this.CBox_none.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBox_none.EEnabled = true;
			this.CBox_none.ForeColor = System.Drawing.Color.White;
			this.CBox_none.FormattingEnabled = true;
			this.CBox_none.Home = false;
			this.CBox_none.Items.AddRange(new object[] {
            resources.GetString("CBox_none.Items"),
            resources.GetString("CBox_none.Items1")});
			this.CBox_none.LogName = "CBox_none";
			this.CBox_none.Man = false;
			this.CBox_none.UnitNum = 0;
			this.CBox_none.Name = "CBox_none";
			this.CBox_none.TabStop = false;
			this.CBox_none.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_none.SelectedIndexChanged += new System.EventHandler(this.CBox_none_SelectedIndexChanged);
			// 
			// Label6
			// 
			resources.ApplyResources(this.Label6, "Label6");
			this.Label6.Name = "Label6";
			// 
			// Label3
			// 
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Name = "Label3";
			// 
			// Label4
			// 
			resources.ApplyResources(this.Label4, "Label4");
			this.Label4.Name = "Label4";
			// 
			// Label5
			// 
			resources.ApplyResources(this.Label5, "Label5");
			this.Label5.Name = "Label5";
			// 
			// Label7
			// 
			resources.ApplyResources(this.Label7, "Label7");
			this.Label7.Name = "Label7";
			// 
			// Label8
			// 
			resources.ApplyResources(this.Label8, "Label8");
			this.Label8.Name = "Label8";
			// 
			// Num_Xo
			// 
			resources.ApplyResources(this.Num_Xo, "Num_Xo");
			this.Num_Xo.BackColor = System.Drawing.Color.DodgerBlue;
			this.Num_Xo.ClickEdit = true;
			this.Num_Xo.DecimalPlaces = 2;
			this.Num_Xo.Door = false;
			this.Num_Xo.ProgramNum = 0;
			this.Num_Xo.EEnabled = true;
			this.Num_Xo.ForeColor = System.Drawing.Color.White;
			this.Num_Xo.Home = false;
			this.Num_Xo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.Num_Xo.Man = false;
			this.Num_Xo.UnitNum = 0;
			this.Num_Xo.MaxDifferent = 0D;
			this.Num_Xo.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
			this.Num_Xo.Minimum = new decimal(new int[] {
            2000000000,
            0,
            0,
            -2147483648});
			this.Num_Xo.Name = "Num_Xo";
			this.Num_Xo.TabStop = false;
			this.Num_Xo.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Num_Xo.ValueChanged += new System.EventHandler(this.Num_Xo_ValueChanged);
			// 
			// Num_Yo
			// 
			resources.ApplyResources(this.Num_Yo, "Num_Yo");
			this.Num_Yo.BackColor = System.Drawing.Color.DodgerBlue;
			this.Num_Yo.ClickEdit = true;
			this.Num_Yo.DecimalPlaces = 2;
			this.Num_Yo.Door = false;
			this.Num_Yo.ProgramNum = 0;
			this.Num_Yo.EEnabled = true;
			this.Num_Yo.ForeColor = System.Drawing.Color.White;
			this.Num_Yo.Home = false;
			this.Num_Yo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.Num_Yo.Man = false;
			this.Num_Yo.UnitNum = 0;
			this.Num_Yo.MaxDifferent = 0D;
			this.Num_Yo.Maximum = new decimal(new int[] {
            2000000000,
            0,
            0,
            0});
			this.Num_Yo.Minimum = new decimal(new int[] {
            2000000000,
            0,
            0,
            -2147483648});
			this.Num_Yo.Name = "Num_Yo";
			this.Num_Yo.TabStop = false;
			this.Num_Yo.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Num_Yo.ValueChanged += new System.EventHandler(this.Num_Yo_ValueChanged);
			// 
			// Num_nn
			// 
			resources.ApplyResources(this.Num_nn, "Num_nn");
			this.Num_nn.BackColor = System.Drawing.Color.DodgerBlue;
			this.Num_nn.ClickEdit = true;
			this.Num_nn.DecimalPlaces = 2;
			this.Num_nn.Door = false;
			this.Num_nn.ProgramNum = 0;
			this.Num_nn.EEnabled = true;
			this.Num_nn.ForeColor = System.Drawing.Color.White;
			this.Num_nn.Home = false;
			this.Num_nn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.Num_nn.Man = false;
			this.Num_nn.UnitNum = 0;
			this.Num_nn.MaxDifferent = 0D;
			this.Num_nn.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.Num_nn.Name = "Num_nn";
			this.Num_nn.TabStop = false;
			this.Num_nn.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Num_nn.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			// 
			// CBox_Entity
			// 
			this.CBox_Entity.BackColor = System.Drawing.Color.DimGray;
			this.CBox_Entity.Door = false;
			this.CBox_Entity.ProgramNum = 0;
			this.CBox_Entity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CBox_Entity.EEnabled = true;
			this.CBox_Entity.ForeColor = System.Drawing.Color.White;
			this.CBox_Entity.FormattingEnabled = true;
			this.CBox_Entity.Home = false;
			resources.ApplyResources(this.CBox_Entity, "CBox_Entity");
			this.CBox_Entity.LogName = "CBox_Entity";
			this.CBox_Entity.Man = false;
			this.CBox_Entity.UnitNum = 0;
			this.CBox_Entity.Name = "CBox_Entity";
			this.CBox_Entity.TabStop = false;
			this.CBox_Entity.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.CBox_Entity.SelectedIndexChanged += new System.EventHandler(this.CBox_Entity_SelectedIndexChanged);
			// 
			// Num_Zo
			// 
			resources.ApplyResources(this.Num_Zo, "Num_Zo");
			this.Num_Zo.BackColor = System.Drawing.Color.DodgerBlue;
			this.Num_Zo.ClickEdit = true;
			this.Num_Zo.DecimalPlaces = 2;
			this.Num_Zo.Door = false;
			this.Num_Zo.ProgramNum = 0;
			this.Num_Zo.EEnabled = true;
			this.Num_Zo.ForeColor = System.Drawing.Color.White;
			this.Num_Zo.Home = false;
			this.Num_Zo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.Num_Zo.Man = false;
			this.Num_Zo.UnitNum = 0;
			this.Num_Zo.MaxDifferent = 0D;
			this.Num_Zo.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.Num_Zo.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.Num_Zo.Name = "Num_Zo";
			this.Num_Zo.TabStop = false;
			this.Num_Zo.UserClass = IxroNix.Data.PLC.UserClass.OPERATOR;
			this.Num_Zo.ValueChanged += new System.EventHandler(this.Num_Zo_ValueChanged);
			// 
			// ToolStrip1
			// 
			this.ToolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ToolStrip1.ForeColor = System.Drawing.Color.White;
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenDXFToolStripButton,
            this.ReferenceToolStripButton,
            this.ExecuteToolStripButton,
            this.ToolStripSeparator2,
            this.ZoomFitToolStripButton,
            this.AutoToolStripButton,
            this.SendToolStripButton});
			resources.ApplyResources(this.ToolStrip1, "ToolStrip1");
			this.ToolStrip1.Name = "ToolStrip1";
			// 
			// OpenDXFToolStripButton
			// 
			this.OpenDXFToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.OpenDXFToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.OpenDXFToolStripButton.ForeColor = System.Drawing.Color.White;
			this.OpenDXFToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.展开30;
			resources.ApplyResources(this.OpenDXFToolStripButton, "OpenDXFToolStripButton");
			this.OpenDXFToolStripButton.Name = "OpenDXFToolStripButton";
			this.OpenDXFToolStripButton.Click += new System.EventHandler(this.OpenDXFToolStripButton_Click);
			// 
			// ReferenceToolStripButton
			// 
			this.ReferenceToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ReferenceToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ReferenceToolStripButton.ForeColor = System.Drawing.Color.White;
			this.ReferenceToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.手动模式;
			resources.ApplyResources(this.ReferenceToolStripButton, "ReferenceToolStripButton");
			this.ReferenceToolStripButton.Name = "ReferenceToolStripButton";
			this.ReferenceToolStripButton.Click += new System.EventHandler(this.ReferenceToolStripButton_Click);
			// 
			// ExecuteToolStripButton
			// 
			this.ExecuteToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ExecuteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ExecuteToolStripButton.ForeColor = System.Drawing.Color.White;
			this.ExecuteToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.手动模式;
			resources.ApplyResources(this.ExecuteToolStripButton, "ExecuteToolStripButton");
			this.ExecuteToolStripButton.Name = "ExecuteToolStripButton";
			this.ExecuteToolStripButton.Click += new System.EventHandler(this.ExecuteToolStripButton_Click);
			// 
			// ToolStripSeparator2
			// 
			this.ToolStripSeparator2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ToolStripSeparator2.ForeColor = System.Drawing.Color.White;
			this.ToolStripSeparator2.Name = "ToolStripSeparator2";
			resources.ApplyResources(this.ToolStripSeparator2, "ToolStripSeparator2");
			// 
			// ZoomFitToolStripButton
			// 
			this.ZoomFitToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ZoomFitToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ZoomFitToolStripButton.ForeColor = System.Drawing.Color.White;
			this.ZoomFitToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.自适应;
			resources.ApplyResources(this.ZoomFitToolStripButton, "ZoomFitToolStripButton");
			this.ZoomFitToolStripButton.Name = "ZoomFitToolStripButton";
			this.ZoomFitToolStripButton.Click += new System.EventHandler(this.ZoomFitToolStripButton_Click);
			// 
			// AutoToolStripButton
			// 
			this.AutoToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.AutoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.AutoToolStripButton.ForeColor = System.Drawing.Color.White;
			this.AutoToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.自动模式;
			resources.ApplyResources(this.AutoToolStripButton, "AutoToolStripButton");
			this.AutoToolStripButton.Name = "AutoToolStripButton";
			this.AutoToolStripButton.Click += new System.EventHandler(this.AutoToolStripButton_Click);
			// 
			// SendToolStripButton
			// 
			this.SendToolStripButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.SendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SendToolStripButton.ForeColor = System.Drawing.Color.White;
			this.SendToolStripButton.Image = global::IxroNix.Dispensing.Properties.Resources.Arrow_Down30;
			resources.ApplyResources(this.SendToolStripButton, "SendToolStripButton");
			this.SendToolStripButton.Name = "SendToolStripButton";
			this.SendToolStripButton.Click += new System.EventHandler(this.AnimationToolStripButton_Click);
			// 
			// StatusStrip1
			// 
			this.StatusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.BaseTableLayoutPanel.SetColumnSpan(this.StatusStrip1, 2);
			this.StatusStrip1.ForeColor = System.Drawing.Color.White;
			this.StatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
			resources.ApplyResources(this.StatusStrip1, "StatusStrip1");
			this.StatusStrip1.Name = "StatusStrip1";
			// 
			// StatusLabel
			// 
			this.StatusLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.StatusLabel.ForeColor = System.Drawing.Color.White;
			this.StatusLabel.Name = "StatusLabel";
			resources.ApplyResources(this.StatusLabel, "StatusLabel");
			// 
			// CADForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.Controls.Add(this.BaseTableLayoutPanel);
			this.Name = "CADForm";
			this.ShowIcon = false;
			this.BaseTableLayoutPanel.ResumeLayout(false);
			this.BaseTableLayoutPanel.PerformLayout();
			this.TableLayoutPanel4.ResumeLayout(false);
			this.TableLayoutPanel4.PerformLayout();
			this.GroupBox9.ResumeLayout(false);
			this.TableLayoutPanel1.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.TableLayoutPanel6.ResumeLayout(false);
			this.TableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.Num_Xo).EndInit();
			((System.ComponentModel.ISupportInitialize)this.Num_Yo).EndInit();
			((System.ComponentModel.ISupportInitialize)this.Num_nn).EndInit();
			((System.ComponentModel.ISupportInitialize)this.Num_Zo).EndInit();
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.StatusStrip1.ResumeLayout(false);
			this.StatusStrip1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 布局在没有随程序提供的资源文件里：按代码给出的表格位置排布（左边工具栏、三维预览、状态栏，
		/// 右边偏移、轮廓的设定与颜色筛选）。
		/// </summary>
		private void LayoutPlain()
		{
			// Fixed starting size; the grids below fill it.
			Size = new Size(1100, 720);
			// Column 0 takes the remaining width for the toolbar, 3D view and status bar; column 1
			// is a fixed 340-pixel settings panel.
			Grid(BaseTableLayoutPanel, new ColumnStyle(SizeType.Percent, 100f), new ColumnStyle(SizeType.Absolute, 340f));
			BaseTableLayoutPanel.RowCount = 3;
			// Rows: the toolbar is sized to its content, the 3D view takes the rest, and the
			// status bar is sized to its content.
			BaseTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			BaseTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			BaseTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			// Spanning all three rows keeps the settings panel beside the toolbar, view and status
			// strip instead of only the top row.
			BaseTableLayoutPanel.SetRowSpan(TableLayoutPanel4, 3);
			// Label column 90, value column filling, unit column 50; rows 0–3 hold X, Y, Z and
			// Num_nn, row 4 the contour choice, and rows 5 and 6 the two group boxes.
			Grid(TableLayoutPanel4, new ColumnStyle(SizeType.Absolute, 90f), new ColumnStyle(SizeType.Percent, 100f), new ColumnStyle(SizeType.Absolute, 50f));
			TableLayoutPanel4.RowCount = 7;
			TableLayoutPanel4.SetColumnSpan(GroupBox2, 3);
			TableLayoutPanel4.SetColumnSpan(GroupBox9, 3);
			// Two equal columns for the eight colour check boxes, arranged in four rows.
			Grid(TableLayoutPanel1, new ColumnStyle(SizeType.Percent, 50f), new ColumnStyle(SizeType.Percent, 50f));
			// Label column and fill column for the order, start and direction combo boxes.
			Grid(TableLayoutPanel6, new ColumnStyle(SizeType.Absolute, 90f), new ColumnStyle(SizeType.Percent, 100f));
			// Grid has just docked every child to Fill; these two group boxes are re-docked to Top
			// with fixed heights, so this must stay after the Grid calls.
			GroupBox2.Dock = GroupBox9.Dock = DockStyle.Top;
			GroupBox2.Height = 130;
			GroupBox9.Height = 150;
		}

		/// <summary>
		/// Fills the parent, adds one column per style in the order given, and docks every child
		/// already in the grid to Fill, so it must run after InitializeComponent has placed the
		/// children.
		/// </summary>
		private static void Grid(TableLayoutPanel grid, params ColumnStyle[] columns)
		{
			grid.Dock = DockStyle.Fill;
			grid.ColumnCount = columns.Length;
			foreach (ColumnStyle column in columns)
			{
				grid.ColumnStyles.Add(column);
			}
			foreach (System.Windows.Forms.Control c in grid.Controls)
			{
				c.Dock = DockStyle.Fill;
			}
		}

		/// <summary>
		/// Returns an empty string, not def, when the file is missing; otherwise it returns the
		/// stored value or def, cut to 511 characters by the 512 buffer. Callers pass an empty
		/// default, so a missing value makes Convert throw and falls into their catch blocks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetINI(string Section, string Key, string def, string iniFilePath)
		{
			if (!File.Exists(iniFilePath))
			{
				return string.Empty;
			}
			StringBuilder temp = new StringBuilder(512);
			GetPrivateProfileString(Section, Key, def, temp, 512, iniFilePath);
			return temp.ToString();
		}

		/// <summary>
		/// The writer's success flag is dropped, so a file that can't be written leaves the setting
		/// unsaved without notice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetINI(string Section, string Key, string val, string iniFilePath)
		{
			WritePrivateProfileString(Section, Key, val, iniFilePath);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CADForm()
		{
			Result = new List<TreeListNode>();
			m_Entities = new List<DXFEntityArea>();
			m_EntitiesIn = new List<DXFEntityArea>();
			m_StartIndex = new List<int>();
			m_Positive = new List<int>();
			m_IndexInAll = new List<int>();
			m_FileName = "";
			// Load is hooked before InitializeComponent; FormLoad runs later, when the form is
			// first shown, after the caller has set IsKuka and the editor references.
			base.Load += FormLoad;
			InitializeComponent();
			// Must follow InitializeComponent because it edits the panels created there.
			LayoutPlain();
			ToolStrip1.Renderer = new CustomStripRenderer();
			// The WPF view replaces the null child set in InitializeComponent; its DataContext
			// must be a MainViewModel, or the cast throws.
			View3D1 = new View3D();
			View3D = (MainViewModel)View3D1.DataContext;
			ElementHost1.Child = View3D1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FormLoad(object sender, EventArgs e)
		{
			// Skips INI access and drawing in the designer, where the editor references are not
			// set.
			if (Base.IsDesignMode)
			{
				return;
			}
			// These boxes have light backgrounds, so black text is forced at run time.
			CBox_Yellow.ForeColor = System.Drawing.Color.Black;
			CBox_Cyan.ForeColor = System.Drawing.Color.Black;
			CBox_ByLayer.ForeColor = System.Drawing.Color.Black;
			CBox_Other.ForeColor = System.Drawing.Color.Black;
			ReferenceToolStripButton.Visible = IsKuka;
			// Each setting is read from the section named by the prefix plus GroupIndex. Any
			// failure in the read, conversion or assignment resets that one control to its default
			// and writes the default back; for example, a stored Num_Zo of 1500 lies outside
			// ±1000, so the assignment throws and 0 is set and saved. DisEditKuka must be set
			// here, or the catch's own SetINI call throws out of FormLoad.
			if (IsKuka)
			{
				try
				{
					// m_boInit is still false, so this assignment and the Checked ones below don't
					// trigger their handlers' INI writes or redraws.
					Num_Xo.Value = Convert.ToDecimal(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Xo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Xo.Value = decimal.Zero;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Xo", Num_Xo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					Num_Yo.Value = Convert.ToDecimal(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Yo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Yo.Value = decimal.Zero;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Yo", Num_Yo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					Num_Zo.Value = Convert.ToDecimal(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Zo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Zo.Value = decimal.Zero;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "Num_Zo", Num_Zo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Red.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Red", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					// Red is the only colour checked by default, so a first run shows red
					// contours.
					CBox_Red.Checked = true;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Red", CBox_Red.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Yellow.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Yellow", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Yellow.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Yellow", CBox_Yellow.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Green.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Green", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Green.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Green", CBox_Green.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Cyan.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Cyan", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Cyan.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Cyan", CBox_Cyan.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Blue.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Blue", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Blue.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Blue", CBox_Blue.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Magenta.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Magenta", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Magenta.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Magenta", CBox_Magenta.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_ByLayer.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_ByLayer", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_ByLayer.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_ByLayer", CBox_ByLayer.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Other.Checked = Convert.ToBoolean(GetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Other", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Other.Checked = false;
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex, "CBox_Other", CBox_Other.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
			else
			{
				// Same sequence and defaults for the other editor, using the DIS prefix and
				// DisEdit's group.
				try
				{
					Num_Xo.Value = Convert.ToDecimal(GetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Xo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Xo.Value = decimal.Zero;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Xo", Num_Xo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					Num_Yo.Value = Convert.ToDecimal(GetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Yo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Yo.Value = decimal.Zero;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Yo", Num_Yo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					Num_Zo.Value = Convert.ToDecimal(GetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Zo", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					Num_Zo.Value = decimal.Zero;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "Num_Zo", Num_Zo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Red.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Red", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Red.Checked = true;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Red", CBox_Red.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Yellow.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Yellow", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Yellow.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Yellow", CBox_Yellow.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Green.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Green", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Green.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Green", CBox_Green.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Cyan.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Cyan", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Cyan.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Cyan", CBox_Cyan.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Blue.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Blue", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Blue.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Blue", CBox_Blue.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Magenta.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Magenta", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Magenta.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Magenta", CBox_Magenta.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_ByLayer.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_ByLayer", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_ByLayer.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_ByLayer", CBox_ByLayer.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				try
				{
					CBox_Other.Checked = Convert.ToBoolean(GetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Other", string.Empty, Base.AppDataPath + "\\CADForm.ini"));
				}
				catch
				{
					CBox_Other.Checked = false;
					SetINI("DIS" + DisEdit.Dis.GroupIndex, "CBox_Other", CBox_Other.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
			// Draws only the axes and origin marker, since no file is loaded yet and m_EntitiesIn
			// is empty.
			AddAxis(View3D);
			// Generation stays off until UpdateShowProperties finds at least one contour.
			ExecuteToolStripButton.Enabled = false;
			ReferenceToolStripButton.Enabled = false;
			// Set last, so the handlers react only after every control holds its stored value.
			m_boInit = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddAxis(MainViewModel m3dViewModel)
		{
			try
			{
				// Each redraw starts from an empty overlay, and every caller rebuilds the whole
				// scene this way.
				m3dViewModel.Overlays.Default.Clear();
				// Each axis runs 10 units from the origin.
				float Axislength = 10f;
				LineGeometryModel3D AxisModel = new LineGeometryModel3D();
				AxisModel.Color = System.Windows.Media.Colors.White;
				AxisModel.PostEffects = "{pause}";
				LineBuilder lineBuilder = new LineBuilder();
				lineBuilder.AddLine(Vector3.Zero, Vector3.UnitX * Axislength);
				lineBuilder.AddLine(Vector3.Zero, Vector3.UnitY * Axislength);
				lineBuilder.AddLine(Vector3.Zero, Vector3.UnitZ * Axislength);
				AxisModel.Geometry = lineBuilder.ToLineGeometry3D(false);
				// One colour per line end, in the order the lines were added: X red, Y green, Z
				// blue.
				AxisModel.Geometry.Colors = new Color4Collection(AxisModel.Geometry.Positions.Count)
				{
					System.Windows.Media.Colors.Red.ToColor4(),
					System.Windows.Media.Colors.Red.ToColor4(),
					System.Windows.Media.Colors.Green.ToColor4(),
					System.Windows.Media.Colors.Green.ToColor4(),
					System.Windows.Media.Colors.Blue.ToColor4(),
					System.Windows.Media.Colors.Blue.ToColor4()
				};
				m3dViewModel.Overlays.Default.Add(AxisModel);
				// Adds a marker at a default-constructed point contour.
				m3dViewModel.Overlays.Default.AddPoint(new PointContour3D());
				if (m_EntitiesIn.Count <= 0)
				{
					return;
				}
				// A SelectedIndex equal to Count is the ALL item, so every kept contour is drawn;
				// -1 draws nothing beyond the axes.
				if (CBox_Entity.SelectedIndex >= m_EntitiesIn.Count)
				{
					for (int v = 0; v < m_EntitiesIn.Count; v++)
					{
						AddBody(m3dViewModel, m_EntitiesIn[v], v);
					}
				}
				else if (CBox_Entity.SelectedIndex >= 0)
				{
					// Draws only the contour chosen in CBox_Entity; the same index selects its
					// entry in m_StartIndex.
					AddBody(m3dViewModel, m_EntitiesIn[CBox_Entity.SelectedIndex], CBox_Entity.SelectedIndex);
				}
			}
			catch (Exception t)
			{
				// Drawing errors are shown with the full exception text instead of escaping the
				// calling handler.
				LangMessageBox.Show(this, new LangMessage(t.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Adds one overlay element and one text label per entity of a contour, using the same
		/// traversal, offsets and sign flips as the generators, so the preview matches the produced
		/// path. entityAreaIndex must be the area's position in m_EntitiesIn, because it selects
		/// the start entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddBody(MainViewModel m3dViewModel, DXFEntityArea entityArea, int entityAreaIndex)
		{
			if (entityArea.Entities.Count <= 0)
			{
				return;
			}
			for (int i = 0; i < entityArea.Entities.Count; i++)
			{
				int index;
				// Closed contour: every entity is visited once, starting from the chosen one and
				// wrapping. Example: 5 entities with start 3 give indices 3, 4, 0, 1, 2.
				if (entityArea.IsClose)
				{
					index = i + m_StartIndex[entityAreaIndex];
					if (index >= entityArea.Entities.Count)
					{
						index -= entityArea.Entities.Count;
					}
				}
				else
				{
					// Open contour: the loop counter jumps to the start entity, so earlier
					// entities are not drawn. Example: 5 entities with start 2 draw 2, 3 and 4.
					if (i < m_StartIndex[entityAreaIndex])
					{
						i = m_StartIndex[entityAreaIndex];
					}
					index = i;
				}
				// Labels sit 2 units below the entity centre in Z.
				float num2 = 2f;
				string str = index.ToString();
				Vector3 vector3 = default(Vector3);
				System.Windows.Media.Color color;
				// Colour index values 1 to 6 map to red, yellow, green, cyan, blue and magenta as
				// in DxfColor; ByLayer draws white, and anything else draws grey.
				if (entityArea.Entities[index].color.Index == 1)
				{
					color = System.Windows.Media.Colors.Red;
				}
				else if (entityArea.Entities[index].color.Index == 3)
				{
					color = System.Windows.Media.Colors.Green;
				}
				else if (entityArea.Entities[index].color.Index == 5)
				{
					color = System.Windows.Media.Colors.Blue;
				}
				else if (entityArea.Entities[index].color.Index == 4)
				{
					color = System.Windows.Media.Colors.Cyan;
				}
				else if (entityArea.Entities[index].color.Index == 6)
				{
					color = System.Windows.Media.Colors.Magenta;
				}
				else if (entityArea.Entities[index].color.Index == 2)
				{
					color = System.Windows.Media.Colors.Yellow;
				}
				else if (entityArea.Entities[index].color.IsByLayer)
				{
					color = System.Windows.Media.Colors.White;
				}
				else
				{
					color = System.Windows.Media.Colors.Gray;
				}
				switch (entityArea.Entities[index].type)
				{
				case Garretor.DXFParser.DXFWork.Type.LINE:
				{
					LineContour3D lineContour3D = new LineContour3D
					{
						EnableStartMove = true,
						IsShowPoint = true
					};
					// Drawing-to-view coordinates: X plus Num_Xo, negated Y plus Num_Yo, negated Z
					// plus Num_Zo. Example: (10, 5, 0) with offsets (100, 50, 0) becomes (110, 45,
					// 0). A line uses only its first two points.
					lineContour3D.Start.Point.X = (float)(entityArea.Entities[index].points[0].X + (double)Num_Xo.Value);
					lineContour3D.Start.Point.Y = (float)(0.0 - entityArea.Entities[index].points[0].Y + (double)Num_Yo.Value);
					lineContour3D.Start.Point.Z = (float)(0.0 - entityArea.Entities[index].points[0].Z) + (double)Num_Zo.Value;
					lineContour3D.End.Point.X = (float)(entityArea.Entities[index].points[1].X + (double)Num_Xo.Value);
					lineContour3D.End.Point.Y = (float)(0.0 - entityArea.Entities[index].points[1].Y + (double)Num_Yo.Value);
					lineContour3D.End.Point.Z = (float)(0.0 - entityArea.Entities[index].points[1].Z) + (double)Num_Zo.Value;
					// The label text is the entity index followed by a type name.
					str += "ラインの始点";
					vector3 = new Vector3((float)(entityArea.Entities[index].center.X + (double)Num_Xo.Value), (float)(0.0 - entityArea.Entities[index].center.Y + (double)Num_Yo.Value), (float)(0.0 - entityArea.Entities[index].center.Z + (double)Num_Zo.Value));
					vector3.Z -= num2;
					m3dViewModel.Overlays.Default.AddLine(lineContour3D, color);
					break;
				}
				case Garretor.DXFParser.DXFWork.Type.CIRCLE:
				{
					// Circles use circular interpolation through their point list; arcs and
					// splines below use JsCurve.
					CurveContour3D curveContour3D3 = new CurveContour3D
					{
						Mode = TrajectoryPlanning.PathIntplCurveType.Circular
					};
					for (int k = 0; k < entityArea.Entities[index].points.Count; k++)
					{
						curveContour3D3.Points.Add(new PointContour3D(entityArea.Entities[index].points[k].X + (double)Num_Xo.Value, 0.0 - entityArea.Entities[index].points[k].Y + (double)Num_Yo.Value, 0.0 - entityArea.Entities[index].points[k].Z + (double)Num_Zo.Value));
					}
					str += "円の中心";
					vector3 = new Vector3((float)(entityArea.Entities[index].center.X + (double)Num_Xo.Value), (float)(0.0 - entityArea.Entities[index].center.Y + (double)Num_Yo.Value), (float)(0.0 - entityArea.Entities[index].center.Z + (double)Num_Zo.Value));
					vector3.Z -= num2;
					// Update with interpolation fills the displayed curve from the added points
					// before it joins the overlay.
					curveContour3D3.Update(IsInterpolation: true);
					m3dViewModel.Overlays.Default.AddCurve(curveContour3D3, color);
					break;
				}
				case Garretor.DXFParser.DXFWork.Type.ARC:
				{
					CurveContour3D curveContour3D2 = new CurveContour3D
					{
						Mode = TrajectoryPlanning.PathIntplCurveType.JsCurve
					};
					for (int l = 0; l < entityArea.Entities[index].points.Count; l++)
					{
						curveContour3D2.Points.Add(new PointContour3D(entityArea.Entities[index].points[l].X + (double)Num_Xo.Value, 0.0 - entityArea.Entities[index].points[l].Y + (double)Num_Yo.Value, 0.0 - entityArea.Entities[index].points[l].Z + (double)Num_Zo.Value));
					}
					str += "円の中心";
					vector3 = new Vector3((float)(entityArea.Entities[index].center.X + (double)Num_Xo.Value), (float)(0.0 - entityArea.Entities[index].center.Y + (double)Num_Yo.Value), (float)(0.0 - entityArea.Entities[index].center.Z + (double)Num_Zo.Value));
					vector3.Z -= num2;
					curveContour3D2.Update(IsInterpolation: true);
					m3dViewModel.Overlays.Default.AddCurve(curveContour3D2, color);
					break;
				}
				case Garretor.DXFParser.DXFWork.Type.SPLINE:
				{
					CurveContour3D curveContour3D = new CurveContour3D
					{
						Mode = TrajectoryPlanning.PathIntplCurveType.JsCurve
					};
					for (int j = 0; j < entityArea.Entities[index].points.Count; j++)
					{
						curveContour3D.Points.Add(new PointContour3D(entityArea.Entities[index].points[j].X + (double)Num_Xo.Value, 0.0 - entityArea.Entities[index].points[j].Y + (double)Num_Yo.Value, 0.0 - entityArea.Entities[index].points[j].Z + (double)Num_Zo.Value));
					}
					str += "スプラインの中心";
					vector3 = new Vector3((float)(entityArea.Entities[index].center.X + (double)Num_Xo.Value), (float)(0.0 - entityArea.Entities[index].center.Y + (double)Num_Yo.Value), (float)(0.0 - entityArea.Entities[index].center.Z + (double)Num_Zo.Value));
					vector3.Z -= num2;
					curveContour3D.Update(IsInterpolation: true);
					m3dViewModel.Overlays.Default.AddCurve(curveContour3D, color);
					break;
				}
				case Garretor.DXFParser.DXFWork.Type.POLYLINE:
				{
					// Polylines are drawn straight between consecutive points, with no
					// interpolation.
					PolylineContour3D polylineContour3D = new PolylineContour3D();
					for (int i2 = 0; i2 < entityArea.Entities[index].points.Count; i2++)
					{
						polylineContour3D.Points.Add(new PointContour3D(entityArea.Entities[index].points[i2].X + (double)Num_Xo.Value, 0.0 - entityArea.Entities[index].points[i2].Y + (double)Num_Yo.Value, 0.0 - entityArea.Entities[index].points[i2].Z + (double)Num_Zo.Value));
					}
					str += "曲線量の中心";
					vector3 = new Vector3((float)(entityArea.Entities[index].center.X + (double)Num_Xo.Value), (float)(0.0 - entityArea.Entities[index].center.Y + (double)Num_Yo.Value), (float)(0.0 - entityArea.Entities[index].center.Z + (double)Num_Zo.Value));
					vector3.Z -= num2;
					m3dViewModel.Overlays.Default.AddPolyline(polylineContour3D, color);
					break;
				}
				}
				// Only the five handled types get a label; an entity of any other type adds
				// nothing at all.
				switch (entityArea.Entities[index].type)
				{
				case Garretor.DXFParser.DXFWork.Type.LINE:
				case Garretor.DXFParser.DXFWork.Type.CIRCLE:
				case Garretor.DXFParser.DXFWork.Type.ARC:
				case Garretor.DXFParser.DXFWork.Type.SPLINE:
				case Garretor.DXFParser.DXFWork.Type.POLYLINE:
				{
					BillboardSingleText3D billboardSingleText3D = new BillboardSingleText3D
					{
						TextInfo = new TextInfo(str, vector3)
						{
							Angle = 0f
						},
						FontSize = 12,
						BackgroundColor = System.Windows.Media.Colors.Transparent.ToColor4(),
						FontStyle = System.Windows.FontStyles.Italic,
						Padding = new System.Windows.Thickness(2.0)
					};
					// Label colour: the start entity uses its own colour, ByLayer entities use
					// red, and the others use the inverse of their colour.
					if (index == m_StartIndex[entityAreaIndex])
					{
						billboardSingleText3D.FontColor = color.ToColor4();
					}
					else if (entityArea.Entities[index].color.IsByLayer)
					{
						billboardSingleText3D.FontColor = System.Windows.Media.Colors.Red.ToColor4();
					}
					else
					{
						Color4 color2 = Color4.Negate(color.ToColor4());
						// Negate changes alpha too, so alpha is reset to 1 to keep the text
						// opaque.
						color2.Alpha = 1f;
						billboardSingleText3D.FontColor = color2;
					}
					m3dViewModel.Overlays.Default.Add(new BillboardTextModel3D
					{
						Geometry = billboardSingleText3D
					});
					break;
				}
				}
			}
		}

		/// <summary>
		/// Saves the new X offset under the current group's section and redraws, since every drawn
		/// point includes the offset; each change reads and rewrites the whole INI file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Num_Xo_ValueChanged(object sender, EventArgs e)
		{
			if (!m_boInit)
			{
				return;
			}
			if (IsKuka)
			{
				SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "Num_Xo", Num_Xo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
			}
			else
			{
				SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "Num_Xo", Num_Xo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
			}
			AddAxis(View3D);
		}

		/// <summary>
		/// Same as the X handler, for the Y offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Num_Yo_ValueChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "Num_Yo", Num_Yo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "Num_Yo", Num_Yo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				AddAxis(View3D);
			}
		}

		/// <summary>
		/// Same as the X handler, for the Z offset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Num_Zo_ValueChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "Num_Zo", Num_Zo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "Num_Zo", Num_Zo.Value.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				AddAxis(View3D);
			}
		}

		/// <summary>
		/// When checked, keeps every contour whose colour matched no earlier test, including a red
		/// or blue one whose own box is off, because this is the last branch of the filter chain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Other_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				// Refilters first, which resets every contour's start, direction and order, then
				// stores the box state.
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Other", CBox_Other.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Other", CBox_Other.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for contours whose first entity takes its colour from the layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_ByLayer_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_ByLayer", CBox_ByLayer.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_ByLayer", CBox_ByLayer.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Yellow_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Yellow", CBox_Yellow.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Yellow", CBox_Yellow.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Cyan_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Cyan", CBox_Cyan.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Cyan", CBox_Cyan.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Green_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Green", CBox_Green.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Green", CBox_Green.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 6.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Magenta_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Magenta", CBox_Magenta.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Magenta", CBox_Magenta.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Blue_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Blue", CBox_Blue.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Blue", CBox_Blue.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		/// <summary>
		/// Same pattern for colour index 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Red_CheckedChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				UpdateShowProperties();
				if (IsKuka)
				{
					SetINI("KUKA" + DisEditKuka.Dis.GroupIndex.ToString(), "CBox_Red", CBox_Red.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
				else
				{
					SetINI("DIS" + DisEdit.Dis.GroupIndex.ToString(), "CBox_Red", CBox_Red.Checked.ToString(), Base.AppDataPath + "\\CADForm.ini");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenDXFToolStripButton_Click(object sender, EventArgs e)
		{
			if (Base.IsDesignMode)
			{
				return;
			}
			// The dialog is disposed in finally, whether loading succeeds or fails.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = Base.AppDataPath;
			openFileDialog.Filter = "DXF files(*.dxf)|*.dxf|すべてのファイル(*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				// Keeps the handlers quiet while UpdateShowProperties resets the combo boxes
				// below.
				m_boInit = false;
				m_FileName = openFileDialog.FileName;
				m_Entities.Clear();
				// Num_nn's value is passed to the parser here, so changing it later does not
				// reparse the open file.
				DXFWork.GetDxfEntities(m_FileName, ref m_Entities, 0.0, (double)Num_nn.Value, DXFWork.StartingPositin.LeftUP);
				// Drops every area that holds a NaN X or Y coordinate; i steps back after each
				// removal, so the next area, now at the same index, is still checked.
				for (int i = 0; i < m_Entities.Count; i++)
				{
					if (!isDXFOrigin(m_Entities[i]))
					{
						m_Entities.Remove(m_Entities[i]);
						i--;
					}
				}
				// Builds the filtered list and the combo boxes, then redraws.
				UpdateShowProperties();
				// Fits the view to the new scene with a 200 ms animation.
				View3D.Viewport3D.ZoomExtents(200.0);
				base.Text = new LangMessage("ファイル選択 [" + m_FileName, "File Selection [" + m_FileName, "Fichier Sélection [" + m_FileName, "文件选择 [" + m_FileName, "檔選擇 [" + m_FileName, "Selección de archivos [" + m_FileName).String;
			}
			catch (Exception ex)
			{
				LangMessageBox.Show(this, new LangMessage("ファイルの読込みに失敗しました。 " + ex.Message, "失败载入文件", "ファイルの読込みに失敗しました。 " + ex.Message, ex.Message, "ファイルの読込みに失敗しました。 " + ex.Message, "ファイルの読込みに失敗しました。 "), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				// Runs after success and failure alike, so the handlers are active again.
				m_boInit = true;
				openFileDialog.Dispose();
			}
		}

		/// <summary>
		/// True when no point of any entity has a NaN X or Y; Z is not checked, and an area with no
		/// entities counts as valid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool isDXFOrigin(DXFEntityArea entityArea)
		{
			for (int i = 0; i < entityArea.Entities.Count; i++)
			{
				for (int j = 0; j < entityArea.Entities[i].points.Count; j++)
				{
					if (!double.IsNaN(entityArea.Entities[i].points[j].X) && !double.IsNaN(entityArea.Entities[i].points[j].Y))
					{
						continue;
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Rebuilds m_EntitiesIn and the three per-contour lists from m_Entities and the colour
		/// boxes, so every earlier start, direction and order choice is lost. It then fills
		/// CBox_Entity with the kept indices plus ALL, selects ALL, enables generation when
		/// anything is kept, redraws and shows the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateShowProperties()
		{
			// With handlers active, this fires CBox_none's handler, which may already undo and
			// clear the flip of the selected contour; the loop below then skips that contour, so
			// no area is reversed twice.
			CBox_none.SelectedIndex = 0;
			// Reverses each flipped area back, entity order and point lists alike, so m_Entities
			// is in file direction before it is copied.
			for (int i = 0; i < m_Positive.Count && i < m_EntitiesIn.Count; i++)
			{
				if (m_Positive[i] != 0)
				{
					m_EntitiesIn[i].Entities.Reverse();
					for (int k = 0; k < m_EntitiesIn[i].Entities.Count; k++)
					{
						m_EntitiesIn[i].Entities[k].points.Reverse();
					}
				}
			}
			m_StartIndex.Clear();
			m_Positive.Clear();
			m_IndexInAll.Clear();
			m_EntitiesIn.Clear();
			// The areas themselves are shared with m_Entities, so direction flips are undone above
			// before the lists are reset.
			m_EntitiesIn.AddRange(m_Entities.ToArray());
			m_StartIndex.Clear();
			CBox_Entity.Items.Clear();
			Cbox_seatch.Items.Clear();
			if (m_EntitiesIn.Count > 0)
			{
				// Removing an area steps i back, so the kept areas end up at indices 0..n-1 and
				// each stored i equals the area's final position; m_IndexInAll therefore starts as
				// 0, 1, 2….
				for (int i = 0; i < m_EntitiesIn.Count; i++)
				{
					// Empty areas are dropped before the colour test reads their first entity.
					if (m_EntitiesIn[i].Entities.Count <= 0)
					{
						m_EntitiesIn.RemoveAt(i);
						i--;
						continue;
					}
					// An area's colour is taken from its first entity only. Example: areas red,
					// blue, red with only Red checked keep the two red ones as 0 and 1.
					if (m_EntitiesIn[i].Entities[0].color.Index == 1 && CBox_Red.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.Index == 2 && CBox_Yellow.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.Index == 3 && CBox_Green.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.Index == 4 && CBox_Cyan.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.Index == 5 && CBox_Blue.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.Index == 6 && CBox_Magenta.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (m_EntitiesIn[i].Entities[0].color.IsByLayer && CBox_ByLayer.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else if (CBox_Other.Checked)
					{
						CBox_Entity.Items.Add(i);
						Cbox_seatch.Items.Add(i);
						m_StartIndex.Add(0);
						m_Positive.Add(0);
						m_IndexInAll.Add(i);
					}
					else
					{
						m_EntitiesIn.RemoveAt(i);
						i--;
					}
				}
				// ALL sits at index Count; selecting it makes CBox_Entity's handler and AddAxis
				// draw every kept contour.
				CBox_Entity.Items.Add("ALL");
				CBox_Entity.SelectedIndex = CBox_Entity.Items.Count - 1;
			}
			else
			{
				// Nothing was kept, so no item is selected.
				CBox_Entity.SelectedIndex = -1;
			}
			// The reference button follows the execute button's state.
			ExecuteToolStripButton.Enabled = m_EntitiesIn.Count > 0;
			ReferenceToolStripButton.Enabled = ExecuteToolStripButton.Enabled;
			AddAxis(View3D);
			StatusLabel.Text = new LangMessage(string.Format("読み込まれたファイル {0}個", m_EntitiesIn.Count), $"所读的文件 {m_EntitiesIn.Count} 个", string.Format("Fichier lu {0}", m_EntitiesIn.Count), string.Format("所读的文件 {0} 个", m_EntitiesIn.Count), $"所读的文件 {m_EntitiesIn.Count} 个", string.Format("Archivo leído {0}", m_EntitiesIn.Count)).String;
		}

		/// <summary>
		/// Acts only when IsKuka is true; the button is hidden otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReferenceToolStripButton_Click(object sender, EventArgs e)
		{
			if (IsKuka)
			{
				DXF2KUKACircle();
			}
		}

		/// <summary>
		/// Picks the generator for the current node format; both generators share the same
		/// traversal of start entity, direction and order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteToolStripButton_Click(object sender, EventArgs e)
		{
			if (IsKuka)
			{
				DXF2KUKAClick();
			}
			else
			{
				DXF2MxtClick();
			}
		}

		/// <summary>
		/// Builds Result as one block per contour: a start node at the first point, one motion node
		/// per entity, and an end node, then closes with OK. Lines give Line nodes to the second
		/// point, arcs give Arc_Pass nodes through the second point to the third, splines give
		/// thinned Curve nodes and polylines give Lines nodes; circles only show a message and add
		/// nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DXF2KUKAClick()
		{
			XYZPosition position = default(XYZPosition);
			XYZPosition xYZPosition = default(XYZPosition);
			DispensingKuka.DJ_Start dJ_Start = default(DispensingKuka.DJ_Start);
			DispensingKuka.DJ_End dJ_End = default(DispensingKuka.DJ_End);
			DispensingKuka.DJ_Actuate dJ_Actuate = default(DispensingKuka.DJ_Actuate);
			DispensingKuka.DJ_Line dJ_Line = default(DispensingKuka.DJ_Line);
			DispensingKuka.DJ_Lines dJ_Lines = default(DispensingKuka.DJ_Lines);
			DispensingKuka.DJ_Curve dJ_Curve = default(DispensingKuka.DJ_Curve);
			DispensingKuka.DJ_Arc_Pass dJ_Arc_Pass = default(DispensingKuka.DJ_Arc_Pass);
			// Each node value is initialized once here and again before reuse below.
			dJ_Start.Init();
			dJ_End.Init();
			dJ_Actuate.Init();
			dJ_Line.Init();
			dJ_Lines.Init();
			dJ_Curve.Init();
			dJ_Arc_Pass.Init();
			try
			{
				// With nothing to convert, only a message is shown and the form stays open.
				if (m_EntitiesIn.Count == 0)
				{
					LangMessageBox.Show(this, new LangMessage("自動生成に失敗しました。", "自动捕捉生成失败。", "Échec de la génération automatique", "自动捕捉生成失败。", "自动捕捉生成失败。", "La generación automática falló."), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					return;
				}
				DialogResult dialogResult = LangMessageBox.Show(this, new LangMessage("CADの指示軌跡を自動生成しますか？", "是否自动生成CAD指挥轨迹?", "Voulez-vous générer automatiquement la trajectoire instruite par CAD?", "是否自动生成CAD指挥轨迹?", "是否自动生成CAD指挥轨迹?", "¿Quieres generar automáticamente la trayectoria guiada por CAD?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				// Cancel keeps the form open, No closes it with Cancel and leaves Result
				// untouched, and only Yes goes on.
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (dialogResult == DialogResult.No)
				{
					base.DialogResult = DialogResult.Cancel;
					Close();
					return;
				}
				Result.Clear();
				for (int i = 0; i < m_EntitiesIn.Count; i++)
				{
					// Contours are emitted by order value: place i takes the contour whose
					// m_IndexInAll entry is i. If two contours share a value, IndexOf finds the
					// first one both times, and a value no contour holds gives -1, which makes the
					// indexing throw and ends in the failure message.
					int j = m_IndexInAll.IndexOf(i);
					int num;
					for (int k = 0; k < m_EntitiesIn[j].Entities.Count; k++)
					{
						// Same traversal as AddBody: closed contours wrap from the start entity,
						// and open ones skip what lies before it.
						if (m_EntitiesIn[j].IsClose)
						{
							num = k + m_StartIndex[j];
							if (num >= m_EntitiesIn[j].Entities.Count)
							{
								num -= m_EntitiesIn[j].Entities.Count;
							}
						}
						else
						{
							if (k < m_StartIndex[j])
							{
								k = m_StartIndex[j];
							}
							num = k;
						}
						switch (m_EntitiesIn[j].Entities[num].type)
						{
						case Garretor.DXFParser.DXFWork.Type.LINE:
						{
							// True once per contour, for the first visited entity, so exactly one
							// start node opens each block.
							if (k == 0 && m_EntitiesIn[j].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[j].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[j].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Z + (double)Num_Zo.Value;
								// Line starts get Delay 50 and Value 100.0 and no actuate node;
								// the arc, spline and polyline starts below add an actuate node
								// with Value 1.0 instead.
								dJ_Start.Delay = 50;
								dJ_Start.Value = 100.0;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
							}
							// Uses the line's second point, with the same offsets and sign flips
							// as the preview.
							dJ_Line.X = m_EntitiesIn[j].Entities[num].points[1].X + (double)Num_Xo.Value;
							dJ_Line.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[1].Y + (double)Num_Yo.Value;
							dJ_Line.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[1].Z + (double)Num_Zo.Value;
							Result.Add(dJ_Line.ToNode(DisEditKuka.Dis));
							break;
						}
						case Garretor.DXFParser.DXFWork.Type.CIRCLE:
							// A circle does not stop generation: the message appears and traversal
							// continues with the next entity.
							LangMessageBox.Show(this, new LangMessage("円が見つかりました。", "发现圆，自动生成轨迹失败。", "Un cercle est trouvé.", "发现圆，自动生成轨迹失败。", "发现圆，自动生成轨迹失败。", "Encontré un círculo y no pude generar una pista automáticamente."), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
							break;
						case Garretor.DXFParser.DXFWork.Type.ARC:
							if (k == 0 && m_EntitiesIn[j].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[j].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[j].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
							}
							dJ_Arc_Pass.Init();
							// The arc goes through points[1] as the pass point to points[2] as the
							// end.
							dJ_Arc_Pass.Pass.X = m_EntitiesIn[j].Entities[num].points[1].X + (double)Num_Xo.Value;
							dJ_Arc_Pass.Pass.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[1].Y + (double)Num_Yo.Value;
							dJ_Arc_Pass.Pass.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[1].Z + (double)Num_Zo.Value;
							dJ_Arc_Pass.X = m_EntitiesIn[j].Entities[num].points[2].X + (double)Num_Xo.Value;
							dJ_Arc_Pass.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[2].Y + (double)Num_Yo.Value;
							dJ_Arc_Pass.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[2].Z + (double)Num_Zo.Value;
							Result.Add(dJ_Arc_Pass.ToNode(DisEditKuka.Dis));
							break;
						case Garretor.DXFParser.DXFWork.Type.SPLINE:
							if (k == 0 && m_EntitiesIn[j].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[j].IsClose)
							{
								dJ_Start.Init();
								// position keeps the last point written, so the spline thinning
								// below measures from it.
								position.X = m_EntitiesIn[j].Entities[num].points[0].X + (double)Num_Xo.Value;
								position.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Y + (double)Num_Yo.Value;
								position.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.X = position.X;
								dJ_Start.Y = position.Y;
								dJ_Start.Z = position.Z;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
							}
							dJ_Curve.Init();
							for (int l = 1; l < m_EntitiesIn[j].Entities[num].points.Count; l++)
							{
								xYZPosition.X = m_EntitiesIn[j].Entities[num].points[l].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[l].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[l].Z + (double)Num_Zo.Value;
								// Thinning keeps a point only when it lies at least Num_nn / 2
								// from the last kept one. Example: Num_nn 0.1 gives 0.05, so
								// points at 0.03 and 0.06 along X from a start at 0 keep only
								// 0.06.
								if (IxroNix.Data.Main.Calculate.GetDistance(xYZPosition, position) >= (double)Num_nn.Value / 2.0)
								{
									DispensingKuka.CurvePosition item = default(DispensingKuka.CurvePosition);
									item.X = xYZPosition.X;
									item.Y = xYZPosition.Y;
									item.Z = xYZPosition.Z;
									dJ_Curve.Position.Add(item);
									position.X = xYZPosition.X;
									position.Y = xYZPosition.Y;
									position.Z = xYZPosition.Z;
								}
							}
							// Adds one Curve node per spline, even when thinning kept no point.
							Result.Add(dJ_Curve.ToNode(DisEditKuka.Dis));
							break;
						case Garretor.DXFParser.DXFWork.Type.POLYLINE:
							if (k == 0 && m_EntitiesIn[j].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[j].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[j].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
							}
							dJ_Lines.Init();
							// Takes every point after the first, with no thinning.
							for (int m = 1; m < m_EntitiesIn[j].Entities[num].points.Count; m++)
							{
								xYZPosition.X = m_EntitiesIn[j].Entities[num].points[m].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[j].Entities[num].points[m].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[j].Entities[num].points[m].Z + (double)Num_Zo.Value;
								XYZABCPosition item2 = default(XYZABCPosition);
								item2.X = xYZPosition.X;
								item2.Y = xYZPosition.Y;
								item2.Z = xYZPosition.Z;
								dJ_Lines.Position.Add(item2);
							}
							Result.Add(dJ_Lines.ToNode(DisEditKuka.Dis));
							break;
						}
					}
					// Closes the contour's block; the next contour gets its own start node.
					dJ_End.Init();
					Result.Add(dJ_End.ToNode());
				}
				// Success returns OK to the caller with Result filled.
				base.DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				// Any exception, including one from a node's ToNode, shows the message and leaves
				// the form open with Result partly filled.
				LangMessageBox.Show(this, new LangMessage("自動生成を失敗しました：" + ex.Message, "自动捕获生成失败：", "Échec de la génération automatique：" + ex.Message, "自动捕获生成失败：" + ex.Message, "自动捕获生成失败：" + ex.Message, "Error de generar automáticamente：" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Works like DXF2KUKAClick, but each contour becomes a single Curve node whose positions
		/// carry a motion type: SLIN for line ends and polyline points, PASS plus SCIRC for arcs,
		/// and SPL for thinned spline points. The curve is emitted only when it has positions, and
		/// an end node follows it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DXF2KUKACircle()
		{
			XYZPosition position = default(XYZPosition);
			XYZPosition xYZPosition = default(XYZPosition);
			DispensingKuka.DJ_Start dJ_Start = default(DispensingKuka.DJ_Start);
			DispensingKuka.DJ_End dJ_End = default(DispensingKuka.DJ_End);
			DispensingKuka.DJ_Actuate dJ_Actuate = default(DispensingKuka.DJ_Actuate);
			DispensingKuka.DJ_Curve dJ_Curve = default(DispensingKuka.DJ_Curve);
			dJ_Start.Init();
			dJ_End.Init();
			dJ_Actuate.Init();
			dJ_Curve.Init();
			try
			{
				if (m_EntitiesIn.Count == 0)
				{
					LangMessageBox.Show(this, new LangMessage("自動生成に失敗しました。", "自动捕捉生成失败。", "Échec de la génération automatique", "自动捕捉生成失败。", "自动捕捉生成失败。", "La generación automática falló."), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					return;
				}
				DialogResult dialogResult = LangMessageBox.Show(this, new LangMessage("CADの指示軌跡を自動生成しますか？", "是否自动生成CAD指挥轨迹?", "Voulez-vous générer automatiquement la trajectoire instruite par CAD?", "是否自动生成CAD指挥轨迹?", "是否自动生成CAD指挥轨迹?", "¿Quieres generar automáticamente la trayectoria guiada por CAD?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (dialogResult == DialogResult.No)
				{
					base.DialogResult = DialogResult.Cancel;
					Close();
					return;
				}
				Result.Clear();
				for (int i = 0; i < m_EntitiesIn.Count; i++)
				{
					int num = m_IndexInAll.IndexOf(i);
					int num2 = 0;
					for (int j = 0; j < m_EntitiesIn[num].Entities.Count; j++)
					{
						if (m_EntitiesIn[num].IsClose)
						{
							num2 = j + m_StartIndex[num];
							if (num2 >= m_EntitiesIn[num].Entities.Count)
							{
								num2 -= m_EntitiesIn[num].Entities.Count;
							}
						}
						else
						{
							if (j < m_StartIndex[num])
							{
								j = m_StartIndex[num];
							}
							num2 = j;
						}
						switch (m_EntitiesIn[num].Entities[num2].type)
						{
						case Garretor.DXFParser.DXFWork.Type.LINE:
						{
							// The curve restarts at each contour's first entity, so positions from
							// the previous contour are not carried over when that entity is a
							// line, arc, spline or polyline.
							if (j == 0 && m_EntitiesIn[num].IsClose || j == m_StartIndex[num] && !m_EntitiesIn[num].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[num].Entities[num2].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								dJ_Start.Value = 100.0;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Curve.Init();
							}
							DispensingKuka.CurvePosition item = default(DispensingKuka.CurvePosition);
							// For a line, only its end point goes into the curve; the start node
							// supplies the first point.
							item.Type = DispensingKuka.CurvePositionType.SLIN;
							item.X = m_EntitiesIn[num].Entities[num2].points[1].X + (double)Num_Xo.Value;
							item.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[1].Y + (double)Num_Yo.Value;
							item.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[1].Z + (double)Num_Zo.Value;
							dJ_Curve.Position.Add(item);
							break;
						}
						case Garretor.DXFParser.DXFWork.Type.CIRCLE:
							LangMessageBox.Show(this, new LangMessage("円が見つかりました。", "发现圆，自动生成轨迹失败。", "Un cercle est trouvé.", "发现圆，自动生成轨迹失败。", "发现圆，自动生成轨迹失败。", "Encontré un círculo y no pude generar una pista automáticamente."), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
							break;
						case Garretor.DXFParser.DXFWork.Type.ARC:
						{
							if (j == 0 && m_EntitiesIn[num].IsClose || j == m_StartIndex[num] && !m_EntitiesIn[num].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[num].Entities[num2].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
								dJ_Curve.Init();
							}
							DispensingKuka.CurvePosition item = default(DispensingKuka.CurvePosition);
							// The arc becomes two positions: the pass point, then the end point as
							// SCIRC.
							item.Type = DispensingKuka.CurvePositionType.PASS;
							item.X = m_EntitiesIn[num].Entities[num2].points[1].X + (double)Num_Xo.Value;
							item.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[1].Y + (double)Num_Yo.Value;
							item.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[1].Z + (double)Num_Zo.Value;
							dJ_Curve.Position.Add(item);
							item = default(DispensingKuka.CurvePosition);
							item.Type = DispensingKuka.CurvePositionType.SCIRC;
							item.X = m_EntitiesIn[num].Entities[num2].points[2].X + (double)Num_Xo.Value;
							item.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[2].Y + (double)Num_Yo.Value;
							item.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[2].Z + (double)Num_Zo.Value;
							dJ_Curve.Position.Add(item);
							break;
						}
						case Garretor.DXFParser.DXFWork.Type.SPLINE:
							if (j == 0 && m_EntitiesIn[num].IsClose || j == m_StartIndex[num] && !m_EntitiesIn[num].IsClose)
							{
								dJ_Start.Init();
								position.X = m_EntitiesIn[num].Entities[num2].points[0].X + (double)Num_Xo.Value;
								position.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Y + (double)Num_Yo.Value;
								position.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.X = position.X;
								dJ_Start.Y = position.Y;
								dJ_Start.Z = position.Z;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
								dJ_Curve.Init();
							}
							for (int k = 1; k < m_EntitiesIn[num].Entities[num2].points.Count; k++)
							{
								xYZPosition.X = m_EntitiesIn[num].Entities[num2].points[k].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[k].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[k].Z + (double)Num_Zo.Value;
								// Same Num_nn / 2 thinning as in DXF2KUKAClick, measured from
								// position.
								if (IxroNix.Data.Main.Calculate.GetDistance(xYZPosition, position) >= (double)Num_nn.Value / 2.0)
								{
									DispensingKuka.CurvePosition item = default(DispensingKuka.CurvePosition);
									item.Type = DispensingKuka.CurvePositionType.SPL;
									item.X = xYZPosition.X;
									item.Y = xYZPosition.Y;
									item.Z = xYZPosition.Z;
									dJ_Curve.Position.Add(item);
									position.X = xYZPosition.X;
									position.Y = xYZPosition.Y;
									position.Z = xYZPosition.Z;
								}
							}
							break;
						case Garretor.DXFParser.DXFWork.Type.POLYLINE:
							if (j == 0 && m_EntitiesIn[num].IsClose || j == m_StartIndex[num] && !m_EntitiesIn[num].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[num].Entities[num2].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEditKuka.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEditKuka.Dis));
								dJ_Curve.Init();
							}
							for (int l = 1; l < m_EntitiesIn[num].Entities[num2].points.Count; l++)
							{
								xYZPosition.X = m_EntitiesIn[num].Entities[num2].points[l].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[num].Entities[num2].points[l].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[num].Entities[num2].points[l].Z + (double)Num_Zo.Value;
								DispensingKuka.CurvePosition item = default(DispensingKuka.CurvePosition);
								item.Type = DispensingKuka.CurvePositionType.SLIN;
								item.X = xYZPosition.X;
								item.Y = xYZPosition.Y;
								item.Z = xYZPosition.Z;
								dJ_Curve.Position.Add(item);
							}
							break;
						}
					}
					// Contours that produced no position, for example those made only of circles,
					// get no Curve node but still get an end node.
					if (dJ_Curve.Position.Count > 0)
					{
						Result.Add(dJ_Curve.ToNode(DisEditKuka.Dis));
					}
					dJ_End.Init();
					Result.Add(dJ_End.ToNode());
				}
				base.DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				LangMessageBox.Show(this, new LangMessage("自動生成を失敗しました：" + ex.Message, "自动捕获生成失败：", "Échec de la génération automatique：" + ex.Message, "自动捕获生成失败：" + ex.Message, "自动捕获生成失败：" + ex.Message, "Error de generar automáticamente：" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Node generator for the other editor's format, with the same order, traversal and
		/// offsets. Here every start is followed by an actuate node, circles become Arc_Cen nodes,
		/// each motion node gets a Smooth flag, and end nodes are initialized with DisEdit.Dis.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DXF2MxtClick()
		{
			XYZPosition position = default(XYZPosition);
			XYZPosition xYZPosition = default(XYZPosition);
			DispensingMxt.DJ_Start dJ_Start = default(DispensingMxt.DJ_Start);
			DispensingMxt.DJ_End dJ_End = default(DispensingMxt.DJ_End);
			DispensingMxt.DJ_Actuate dJ_Actuate = default(DispensingMxt.DJ_Actuate);
			DispensingMxt.DJ_Line dJ_Line = default(DispensingMxt.DJ_Line);
			DispensingMxt.DJ_Lines dJ_Lines = default(DispensingMxt.DJ_Lines);
			DispensingMxt.DJ_Curve dJ_Curve = default(DispensingMxt.DJ_Curve);
			DispensingMxt.DJ_Arc_Pass dJ_Arc_Pass = default(DispensingMxt.DJ_Arc_Pass);
			DispensingMxt.DJ_Arc_Cen dJ_Arc_Cen = default(DispensingMxt.DJ_Arc_Cen);
			dJ_Start.Init();
			dJ_End.Init(DisEdit.Dis);
			dJ_Actuate.Init();
			dJ_Line.Init();
			dJ_Lines.Init();
			dJ_Curve.Init();
			dJ_Arc_Pass.Init();
			dJ_Arc_Cen.Init();
			try
			{
				if (m_EntitiesIn.Count == 0)
				{
					LangMessageBox.Show(this, new LangMessage("自動生成に失敗しました。", "自动捕捉生成失败。", "Échec de la génération automatique", "自动捕捉生成失败。", "自动捕捉生成失败。", "La generación automática falló."), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					return;
				}
				DialogResult dialogResult = LangMessageBox.Show(this, new LangMessage("CADの指示軌跡を自動生成しますか？", "是否自动生成CAD指挥轨迹?", "Voulez-vous générer automatiquement la trajectoire instruite par CAD?", "是否自动生成CAD指挥轨迹?", "是否自动生成CAD指挥轨迹?", "¿Quieres generar automáticamente la trayectoria guiada por CAD?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (dialogResult == DialogResult.Cancel)
				{
					return;
				}
				if (dialogResult == DialogResult.No)
				{
					base.DialogResult = DialogResult.Cancel;
					Close();
					return;
				}
				Result.Clear();
				for (int n = 0; n < m_EntitiesIn.Count; n++)
				{
					// i and j both name the contour whose order value is n, the one emitted n-th.
					int i = m_IndexInAll.IndexOf(n), j = i;
					int num;
					for (int k = 0; k < m_EntitiesIn[j].Entities.Count; k++)
					{
						if (m_EntitiesIn[j].IsClose)
						{
							num = k + m_StartIndex[j];
							if (num >= m_EntitiesIn[j].Entities.Count)
							{
								num -= m_EntitiesIn[j].Entities.Count;
							}
						}
						else
						{
							if (k < m_StartIndex[j])
							{
								k = m_StartIndex[j];
							}
							num = k;
						}
						switch (m_EntitiesIn[i].Entities[num].type)
						{
						case Garretor.DXFParser.DXFWork.Type.LINE:
						{
							if (k == 0 && m_EntitiesIn[i].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[i].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEdit.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEdit.Dis));
							}
							dJ_Line.X = m_EntitiesIn[i].Entities[num].points[1].X + (double)Num_Xo.Value;
							dJ_Line.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[1].Y + (double)Num_Yo.Value;
							dJ_Line.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[1].Z + (double)Num_Zo.Value;
							// Smooth is true for every visited entity except the one handled in
							// the last loop pass. Example: a closed contour of 4 entities gives
							// true, true, true, false, and an open one starting at 2 gives true,
							// false.
							dJ_Line.Smooth = k < m_EntitiesIn[j].Entities.Count - 1;
							Result.Add(dJ_Line.ToNode(DisEdit.Dis));
							break;
						}
						case Garretor.DXFParser.DXFWork.Type.CIRCLE:
						{
							if (k == 0 && m_EntitiesIn[i].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[i].IsClose)
							{
								dJ_Start.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEdit.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEdit.Dis));
							}
							// A circle becomes one Arc_Cen node ending at its own first point,
							// with the centre's X and Y offset and flipped like the other points;
							// the centre's Z is not set.
							dJ_Arc_Cen.Init();
							dJ_Arc_Cen.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
							dJ_Arc_Cen.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
							dJ_Arc_Cen.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
							netDxf.Vector3 center = m_EntitiesIn[i].Entities[num].center;
							dJ_Arc_Cen.Cen.X = center.X + (double)Num_Xo.Value;
							center = m_EntitiesIn[i].Entities[num].center;
							dJ_Arc_Cen.Cen.Y = 0.0 - center.Y + (double)Num_Yo.Value;
							dJ_Arc_Cen.Smooth = k < m_EntitiesIn[j].Entities.Count - 1;
							Result.Add(dJ_Arc_Cen.ToNode(DisEdit.Dis));
							break;
						}
						case Garretor.DXFParser.DXFWork.Type.ARC:
							if (k == 0 && m_EntitiesIn[i].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[i].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEdit.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEdit.Dis));
							}
							dJ_Arc_Pass.Init();
							dJ_Arc_Pass.Pass.X = m_EntitiesIn[i].Entities[num].points[1].X + (double)Num_Xo.Value;
							dJ_Arc_Pass.Pass.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[1].Y + (double)Num_Yo.Value;
							dJ_Arc_Pass.Pass.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[1].Z + (double)Num_Zo.Value;
							dJ_Arc_Pass.X = m_EntitiesIn[i].Entities[num].points[2].X + (double)Num_Xo.Value;
							dJ_Arc_Pass.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[2].Y + (double)Num_Yo.Value;
							dJ_Arc_Pass.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[2].Z + (double)Num_Zo.Value;
							dJ_Arc_Pass.Smooth = k < m_EntitiesIn[j].Entities.Count - 1;
							Result.Add(dJ_Arc_Pass.ToNode(DisEdit.Dis));
							break;
						case Garretor.DXFParser.DXFWork.Type.SPLINE:
							if (k == 0 && m_EntitiesIn[i].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[i].IsClose)
							{
								dJ_Start.Init();
								position.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
								position.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
								position.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.X = position.X;
								dJ_Start.Y = position.Y;
								dJ_Start.Z = position.Z;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEdit.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEdit.Dis));
							}
							dJ_Curve.Init();
							for (int l = 1; l < m_EntitiesIn[i].Entities[num].points.Count; l++)
							{
								xYZPosition.X = m_EntitiesIn[i].Entities[num].points[l].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[l].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[l].Z + (double)Num_Zo.Value;
								// Same thinning rule as in the other generators.
								if (IxroNix.Data.Main.Calculate.GetDistance(xYZPosition, position) >= (double)Num_nn.Value / 2.0)
								{
									XYZABCPosition item = default(XYZABCPosition);
									item.X = xYZPosition.X;
									item.Y = xYZPosition.Y;
									item.Z = xYZPosition.Z;
									dJ_Curve.Position.Add(item);
									position.X = xYZPosition.X;
									position.Y = xYZPosition.Y;
									position.Z = xYZPosition.Z;
								}
							}
							dJ_Curve.Smooth = k < m_EntitiesIn[j].Entities.Count - 1;
							Result.Add(dJ_Curve.ToNode(DisEdit.Dis));
							break;
						case Garretor.DXFParser.DXFWork.Type.POLYLINE:
							if (k == 0 && m_EntitiesIn[i].IsClose || k == m_StartIndex[j] && !m_EntitiesIn[i].IsClose)
							{
								dJ_Start.Init();
								dJ_Start.X = m_EntitiesIn[i].Entities[num].points[0].X + (double)Num_Xo.Value;
								dJ_Start.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Y + (double)Num_Yo.Value;
								dJ_Start.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[0].Z + (double)Num_Zo.Value;
								dJ_Start.Delay = 50;
								Result.Add(dJ_Start.ToNode(DisEdit.Dis));
								dJ_Actuate.Init();
								dJ_Actuate.Value = 1.0;
								Result.Add(dJ_Actuate.ToNode(DisEdit.Dis));
							}
							// The polyline's points after the first become one Lines node.
							dJ_Lines.Init();
							for (int m = 1; m < m_EntitiesIn[i].Entities[num].points.Count; m++)
							{
								xYZPosition.X = m_EntitiesIn[i].Entities[num].points[m].X + (double)Num_Xo.Value;
								xYZPosition.Y = 0.0 - m_EntitiesIn[i].Entities[num].points[m].Y + (double)Num_Yo.Value;
								xYZPosition.Z = 0.0 - m_EntitiesIn[i].Entities[num].points[m].Z + (double)Num_Zo.Value;
								XYZABCPosition item2 = default(XYZABCPosition);
								item2.X = xYZPosition.X;
								item2.Y = xYZPosition.Y;
								item2.Z = xYZPosition.Z;
								dJ_Lines.Position.Add(item2);
							}
							dJ_Lines.Smooth = k < m_EntitiesIn[j].Entities.Count - 1;
							Result.Add(dJ_Lines.ToNode(DisEdit.Dis));
							break;
						}
					}
					// Each contour is closed with its own end node.
					dJ_End.Init(DisEdit.Dis);
					Result.Add(dJ_End.ToNode(DisEdit.Dis));
				}
				base.DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				LangMessageBox.Show(this, new LangMessage("自動生成を失敗しました：" + ex.Message, "自动捕获生成失败：", "Échec de la génération automatique：" + ex.Message, "自动捕获生成失败：" + ex.Message, "自动捕获生成失败：" + ex.Message, "Error de generar automáticamente：" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Not gated by m_boInit, so it also runs when UpdateShowProperties selects ALL. For a
		/// single contour, it fills Cbox_Line with that contour's entity indices and selects the
		/// stored start, direction and order; those selections fire their own handlers, which store
		/// the same values back and redraw. For ALL, it hides the group box and redraws everything.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_Entity_SelectedIndexChanged(object sender, EventArgs e)
		{
			GroupBox2.Text = new LangMessage("選択が完了しました: " + CBox_Entity.SelectedIndex.ToString(), "选择完成: " + CBox_Entity.SelectedIndex.ToString(), "Fin de la sélection:" + CBox_Entity.SelectedIndex.ToString(), "选择完成" + CBox_Entity.SelectedIndex.ToString(), "选择完成" + CBox_Entity.SelectedIndex.ToString(), "Selección completada:" + CBox_Entity.SelectedIndex.ToString()).String;
			Cbox_Line.Items.Clear();
			// The edit group is shown only when a single contour is selected.
			GroupBox2.Visible = m_EntitiesIn.Count > 0 && CBox_Entity.SelectedIndex < m_EntitiesIn.Count;
			if (CBox_Entity.SelectedIndex < m_EntitiesIn.Count)
			{
				for (int i = 0; i < m_EntitiesIn[CBox_Entity.SelectedIndex].Entities.Count; i++)
				{
					Cbox_Line.Items.Add(i);
				}
				// Must run after the items are added, since the stored start index is a position
				// in that list.
				Cbox_Line.SelectedIndex = m_StartIndex[CBox_Entity.SelectedIndex];
				CBox_none.SelectedIndex = m_Positive[CBox_Entity.SelectedIndex];
				Cbox_seatch.SelectedIndex = m_IndexInAll[CBox_Entity.SelectedIndex];
				return;
			}
			if (CBox_Entity.SelectedIndex == m_EntitiesIn.Count)
			{
				AddAxis(View3D);
			}
		}

		/// <summary>
		/// Stores the chosen entity as the selected contour's start and redraws; it is used only
		/// while a single contour is selected, since the index addresses m_StartIndex.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Cbox_Line_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				m_StartIndex[CBox_Entity.SelectedIndex] = Cbox_Line.SelectedIndex;
				AddAxis(View3D);
			}
		}

		/// <summary>
		/// Reverses the selected contour when the chosen direction differs from its stored one: the
		/// entity order and each point list are both reversed, so the start and end points swap.
		/// Choosing the same direction again only redraws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CBox_none_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_boInit)
			{
				if (m_EntitiesIn.Count > 0 && CBox_Entity.SelectedIndex < m_EntitiesIn.Count && m_Positive[CBox_Entity.SelectedIndex] != CBox_none.SelectedIndex)
				{
					m_EntitiesIn[CBox_Entity.SelectedIndex].Entities.Reverse();
					for (int i = 0; i < m_EntitiesIn[CBox_Entity.SelectedIndex].Entities.Count; i++)
					{
						m_EntitiesIn[CBox_Entity.SelectedIndex].Entities[i].points.Reverse();
					}
					// Recorded so UpdateShowProperties can undo the reversal later.
					m_Positive[CBox_Entity.SelectedIndex] = CBox_none.SelectedIndex;
				}
				AddAxis(View3D);
			}
		}

		/// <summary>
		/// Sets the selected contour's order value; no other contour's value changes, so values can
		/// repeat until another contour is reassigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Cbox_seatch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_boInit && m_EntitiesIn.Count > 0 && m_IndexInAll[CBox_Entity.SelectedIndex] != Cbox_seatch.SelectedIndex)
			{
				m_IndexInAll[CBox_Entity.SelectedIndex] = Cbox_seatch.SelectedIndex;
			}
		}

		/// <summary>
		/// Animates the camera over 200 ms to the position LineExtend1 returns for the current
		/// position, look direction and 10, keeping the look and up directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AutoToolStripButton_Click(object sender, EventArgs e)
		{
			View3D.Viewport3D.Camera.AnimateTo(Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (System.Windows.Media.Media3D.Point3D)View3D.Viewport3D.Camera.LookDirection, 10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
		}

		/// <summary>
		/// Same camera move as the auto button, with -10 instead of 10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AnimationToolStripButton_Click(object sender, EventArgs e)
		{
			View3D.Viewport3D.Camera.AnimateTo(Camera.Calculate.LineExtend1(View3D.Viewport3D.Camera.Position, (System.Windows.Media.Media3D.Point3D)View3D.Viewport3D.Camera.LookDirection, -10.0), View3D.Viewport3D.Camera.LookDirection, View3D.Viewport3D.Camera.UpDirection, 200.0);
		}

		/// <summary>
		/// Fits the whole scene into view over 200 ms.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ZoomFitToolStripButton_Click(object sender, EventArgs e)
		{
			View3D.Viewport3D.ZoomExtents(200.0);
		}
	}
}
