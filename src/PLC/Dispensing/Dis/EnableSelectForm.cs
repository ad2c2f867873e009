/*
 * A pop-up WinForms dialog hosting an EnableSelect grid. Its toolbar buttons change the grid's
 * enable and select states in bulk, switch the grid's IsControl mode, and reset the selected jigs
 * after the user confirms. Its context menu writes one X or Y offset, entered on the NumPad
 * dialog, into every selected cell of the grid's DJArray.Offset table. Callers set InputControl
 * and InputControlOffset before the form loads, so Load can place the dialog beside that control;
 * otherwise the dialog opens centred. Resizing the panel keeps the grid at least its minimum size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PLC.Control.Forms;
using PLC.Control.Main;
using static PLC.Control.Main.Base;
using PLC.Dispensing.Main;
using PLC.Dispensing.Properties;

namespace PLC.Dispensing.Dis
{
	public class EnableSelectForm : PLCForm
	{
		/// <summary>
		/// Anchor control for positioning; Load reads it only once, so it must be assigned before
		/// the form is shown.
		/// </summary>
		public System.Windows.Forms.Control InputControl;

		/// <summary>
		/// Added to the anchor's computed location before the screen-edge checks run.
		/// </summary>
		public Point InputControlOffset;

		private IContainer components;

		public EnableSelect enableSelect1;

		private ToolStrip toolStrip1;

		private ToolStripButton lBtn_AllSelected;

		private ToolStripButton lBtn_NoneSelected;

		private ToolStripButton lBtn_InverseSelected;

		private ToolStripButton lBtn_AllContrary;

		private ToolStripButton lBtn_NoneContrary;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton lBtn_ContraryInvert;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripButton lBtn_Control;

		private ToolStripSeparator toolStripSeparator9;

		private ToolStripButton lBtn_Reset;

		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem lb_SetValueX;

		private ToolStripMenuItem lb_SetValueY;

		private Panel panel2;

		/// <summary>
		/// Pass-through to the grid; the form keeps no copy of this flag.
		/// </summary>
		internal bool IsKuka
		{
			get
			{
				return enableSelect1.IsKuka;
			}
			set
			{
				enableSelect1.IsKuka = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EnableSelectForm()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableSelectForm_Load(object a, EventArgs b)
		{
			if (InputControl != null)
			{
				// Example: screen 1920 wide, form 400, anchor 100 wide. The threshold is
				// 1920-400-100-30 = 1390, so an anchor at X=1500 flips left to 1100, while one at
				// X=500 moves right to 610.
				Point point = GetAbsoluteLocation(InputControl);
				point.Offset(InputControlOffset.X, InputControlOffset.Y);
				if (point.X > PLCForm.CurrentScreen.Bounds.Width - base.Width - InputControl.Width - 30)
				{
					point.X -= base.Width;
					if (point.X < 0)
					{
						point.X = 0;
					}
				}
				else
				{
					point.X += InputControl.Width + 10;
				}
				// Vertically the form stays level with the anchor unless it would run past the
				// bottom. In that case it moves up by its own height, clamped at 0.
				if (point.Y > PLCForm.CurrentScreen.Bounds.Height - base.Height - 30)
				{
					point.Y -= base.Height;
					if (point.Y < 0)
					{
						point.Y = 0;
					}
				}
				base.StartPosition = FormStartPosition.Manual;
				base.Location = point;
			}
			else
			{
				base.StartPosition = FormStartPosition.CenterScreen;
			}
		}

		/// <summary>
		/// Adds the control's Location to each ancestor's Location up to the topmost parent, whose
		/// Location is its screen position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Point GetAbsoluteLocation(System.Windows.Forms.Control a)
		{
			Point location = a.Location;
			for (; a.Parent != null; a = a.Parent)
			{
				location.Offset(a.Parent.Location);
			}
			return location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_AllSelected_Click(object a, EventArgs b)
		{
			enableSelect1.AllEnable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_NoneSelected_Click(object a, EventArgs b)
		{
			enableSelect1.AllCancelEnable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_InverseSelected_Click(object a, EventArgs b)
		{
			enableSelect1.AllInvertEnable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_AllContrary_Click(object a, EventArgs b)
		{
			enableSelect1.AllSelect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_NoneContrary_Click(object a, EventArgs b)
		{
			enableSelect1.CancelSelect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_ContraryInvert_Click(object a, EventArgs b)
		{
			enableSelect1.InvertSelect();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableSelectForm_KeyDown(object a, KeyEventArgs b)
		{
			// KeyPreview lets the form see keys before the grid, so holding Ctrl turns control
			// mode on and the toolbar button mirrors it.
			enableSelect1.IsControl = b.Control;
			lBtn_Control.Checked = enableSelect1.IsControl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableSelectForm_KeyUp(object a, KeyEventArgs b)
		{
			// Releasing any key clears control mode, even when the toolbar button turned it on.
			enableSelect1.IsControl = false;
			lBtn_Control.Checked = enableSelect1.IsControl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_Control_Click(object a, EventArgs b)
		{
			// Toggle for touch use without a keyboard; the button's check state follows the grid's
			// flag.
			enableSelect1.IsControl = !enableSelect1.IsControl;
			lBtn_Control.Checked = enableSelect1.IsControl;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lBtn_Reset_Click(object a, EventArgs b)
		{
			// Only an explicit Yes resets; closing the box or answering No leaves the jigs
			// untouched.
			if (Language.MessageBox_Show(this, new Language.Message("Reset all selected jigs?", "复位已选择的Jig?", "複位所選Jig?", "Confirm", "确认"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				enableSelect1.ResetSelected();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void contextMenuStrip1_Opened(object a, EventArgs b)
		{
			// Stops at the first selected cell. With no selection, both offset menu items are
			// disabled, so the handlers below always have a target.
			bool flag = false;
			int length = enableSelect1.Selected.GetLength(0);
			int length2 = enableSelect1.Selected.GetLength(1);
			for (int i = 0; i < length; i++)
			{
				for (int j = 0; j < length2; j++)
				{
					if (enableSelect1.Selected[i, j])
					{
						flag = true;
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
			lb_SetValueX.Enabled = flag;
			lb_SetValueY.Enabled = flag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lb_SetValueX_Click(object a, EventArgs b)
		{
			// NumPad is configured through shared static settings, so each call sets all of them
			// again: range -1 to 1, two decimals, starting value 0.
			NumPad.MAX = 1.0;
			NumPad.MIN = -1.0;
			NumPad.AddrMaxMin = -1;
			NumPad.InputControl = this;
			NumPad.CauseEN = false;
			NumPad.Float_Num = 2;
			NumPad.MaxDifferent = 0.0;
			NumPad.SourceValue = 0.0;
			if (NumPad.ShowDialog(FindForm()) == DialogResult.OK)
			{
				// The same value goes to the X of every selected cell, and Y is left as it was.
				// Invalidate repaints the grid so the new offsets show.
				int length = enableSelect1.Selected.GetLength(0);
				int length2 = enableSelect1.Selected.GetLength(1);
				for (int i = 0; i < length; i++)
				{
					for (int j = 0; j < length2; j++)
					{
						if (enableSelect1.Selected[i, j])
						{
							enableSelect1.DJArray.Offset[i, j].X = (float)NumPad.NumOutput;
						}
					}
				}
				enableSelect1.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lb_SetValueY_Click(object a, EventArgs b)
		{
			// Same as the X handler, but writes the Y component only.
			NumPad.MAX = 1.0;
			NumPad.MIN = -1.0;
			NumPad.AddrMaxMin = -1;
			NumPad.InputControl = this;
			NumPad.CauseEN = false;
			NumPad.Float_Num = 2;
			NumPad.MaxDifferent = 0.0;
			NumPad.SourceValue = 0.0;
			if (NumPad.ShowDialog(FindForm()) == DialogResult.OK)
			{
				int length = enableSelect1.Selected.GetLength(0);
				int length2 = enableSelect1.Selected.GetLength(1);
				for (int i = 0; i < length; i++)
				{
					for (int j = 0; j < length2; j++)
					{
						if (enableSelect1.Selected[i, j])
						{
							enableSelect1.DJArray.Offset[i, j].Y = (float)NumPad.NumOutput;
						}
					}
				}
				enableSelect1.Invalidate();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void panel2_SizeChanged(object a, EventArgs b)
		{
			// Leaves a 25 px margin inside the panel. Example with a minimum width of 200: a
			// 300-wide panel gives a 275-wide grid, and a 210-wide panel (not above 225) keeps the
			// grid at 200, wider than the panel.
			if (panel2.Width > enableSelect1.GetMinWidth() + 25)
			{
				enableSelect1.Width = panel2.Width - 25;
			}
			else
			{
				enableSelect1.Width = enableSelect1.GetMinWidth();
			}
			if (panel2.Height > enableSelect1.GetMinHeight() + 25)
			{
				enableSelect1.Height = panel2.Height - 25;
			}
			else
			{
				enableSelect1.Height = enableSelect1.GetMinHeight();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu, so disposing it releases the menu along with the
			// form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnableSelectForm));
			toolStrip1 = new System.Windows.Forms.ToolStrip();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			lBtn_Reset = new System.Windows.Forms.ToolStripButton();
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
			panel2 = new System.Windows.Forms.Panel();
			enableSelect1 = new PLC.Dispensing.Main.EnableSelect();
			lb_SetValueX = new System.Windows.Forms.ToolStripMenuItem();
			lb_SetValueY = new System.Windows.Forms.ToolStripMenuItem();
			lBtn_AllSelected = new System.Windows.Forms.ToolStripButton();
			lBtn_NoneSelected = new System.Windows.Forms.ToolStripButton();
			lBtn_InverseSelected = new System.Windows.Forms.ToolStripButton();
			lBtn_AllContrary = new System.Windows.Forms.ToolStripButton();
			lBtn_NoneContrary = new System.Windows.Forms.ToolStripButton();
			lBtn_ContraryInvert = new System.Windows.Forms.ToolStripButton();
			lBtn_Control = new System.Windows.Forms.ToolStripButton();
			toolStrip1.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(toolStrip1, "toolStrip1");
			toolStrip1.BackColor = System.Drawing.Color.DimGray;
			toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[11]
			{
				lBtn_AllSelected,
				lBtn_NoneSelected,
				lBtn_InverseSelected,
				toolStripSeparator2,
				lBtn_AllContrary,
				lBtn_NoneContrary,
				lBtn_ContraryInvert,
				toolStripSeparator4,
				lBtn_Control,
				toolStripSeparator9,
				lBtn_Reset
			});
			toolStrip1.Name = "toolStrip1";
			resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
			toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
			toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
			toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(lBtn_Reset, "lBtn_Reset");
			lBtn_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			lBtn_Reset.Name = "lBtn_Reset";
			lBtn_Reset.Click += lBtn_Reset_Click;
			resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
			contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[2]
			{
				lb_SetValueX,
				lb_SetValueY
			});
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Opened += contextMenuStrip1_Opened;
			resources.ApplyResources(panel2, "panel2");
			panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel2.Controls.Add(enableSelect1);
			panel2.Name = "panel2";
			panel2.SizeChanged += panel2_SizeChanged;
			resources.ApplyResources(enableSelect1, "enableSelect1");
			enableSelect1.ContextMenuStrip = contextMenuStrip1;
			enableSelect1.Name = "enableSelect1";
			resources.ApplyResources(lb_SetValueX, "lb_SetValueX");
			lb_SetValueX.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			lb_SetValueX.ForeColor = System.Drawing.Color.White;
			lb_SetValueX.Image = PLC.Dispensing.Properties.Resources.SetValue;
			lb_SetValueX.Name = "lb_SetValueX";
			lb_SetValueX.Click += lb_SetValueX_Click;
			resources.ApplyResources(lb_SetValueY, "lb_SetValueY");
			lb_SetValueY.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
			lb_SetValueY.ForeColor = System.Drawing.Color.White;
			lb_SetValueY.Image = PLC.Dispensing.Properties.Resources.SetValue;
			lb_SetValueY.Name = "lb_SetValueY";
			lb_SetValueY.Click += lb_SetValueY_Click;
			resources.ApplyResources(lBtn_AllSelected, "lBtn_AllSelected");
			lBtn_AllSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_AllSelected.Image = PLC.Dispensing.Properties.Resources.SelectAll;
			lBtn_AllSelected.Name = "lBtn_AllSelected";
			lBtn_AllSelected.Click += lBtn_AllSelected_Click;
			resources.ApplyResources(lBtn_NoneSelected, "lBtn_NoneSelected");
			lBtn_NoneSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_NoneSelected.Image = PLC.Dispensing.Properties.Resources.SelectNone;
			lBtn_NoneSelected.Name = "lBtn_NoneSelected";
			lBtn_NoneSelected.Click += lBtn_NoneSelected_Click;
			resources.ApplyResources(lBtn_InverseSelected, "lBtn_InverseSelected");
			lBtn_InverseSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_InverseSelected.Image = PLC.Dispensing.Properties.Resources.SelectInvert;
			lBtn_InverseSelected.Name = "lBtn_InverseSelected";
			lBtn_InverseSelected.Click += lBtn_InverseSelected_Click;
			resources.ApplyResources(lBtn_AllContrary, "lBtn_AllContrary");
			lBtn_AllContrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_AllContrary.Image = PLC.Dispensing.Properties.Resources.SelectAll;
			lBtn_AllContrary.Name = "lBtn_AllContrary";
			lBtn_AllContrary.Click += lBtn_AllContrary_Click;
			resources.ApplyResources(lBtn_NoneContrary, "lBtn_NoneContrary");
			lBtn_NoneContrary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_NoneContrary.Image = PLC.Dispensing.Properties.Resources.SelectNone;
			lBtn_NoneContrary.Name = "lBtn_NoneContrary";
			lBtn_NoneContrary.Click += lBtn_NoneContrary_Click;
			resources.ApplyResources(lBtn_ContraryInvert, "lBtn_ContraryInvert");
			lBtn_ContraryInvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_ContraryInvert.Image = PLC.Dispensing.Properties.Resources.SelectInvert;
			lBtn_ContraryInvert.Name = "lBtn_ContraryInvert";
			lBtn_ContraryInvert.Click += lBtn_ContraryInvert_Click;
			resources.ApplyResources(lBtn_Control, "lBtn_Control");
			lBtn_Control.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			lBtn_Control.Image = PLC.Dispensing.Properties.Resources.CtrlKey;
			lBtn_Control.Name = "lBtn_Control";
			lBtn_Control.Click += lBtn_Control_Click;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			base.Controls.Add(panel2);
			base.Controls.Add(toolStrip1);
			base.KeyPreview = true;
			base.Name = "EnableSelectForm";
			base.ShowIcon = false;
			Load += EnableSelectForm_Load;
			KeyDown += EnableSelectForm_KeyDown;
			KeyUp += EnableSelectForm_KeyUp;
			toolStrip1.ResumeLayout(false);
			toolStrip1.PerformLayout();
			contextMenuStrip1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
