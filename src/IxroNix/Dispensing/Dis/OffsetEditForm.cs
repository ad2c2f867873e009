/*
 * A dialog for choosing one cell of a two-dimensional offset grid by X and Y index, and editing
 * that cell's X, Y and Z offset in place. IsKuka picks which grid object, DJArray or DJArrayK,
 * every read and write goes to. Edits are written straight into Offset, with no separate save
 * step. The caller sets InputControl, InputControlOffset, the grid and IsKuka before showing the
 * form. Load places the dialog, bounds the index editors and fills the value editors, and only
 * then sets loaded, which gates every ValueChanged handler.
 */
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Control.Control;
using IxroNix.Control.Forms;
using static IxroNix.Data.PLC;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
	public class OffsetEditForm : PLCForm
	{
		/// <summary>
		/// Control the dialog is placed beside; when null the dialog is centered on screen instead.
		/// </summary>
		public System.Windows.Forms.Control InputControl;

		public Point InputControlOffset;

		public Dispensing.DJ_Array DJArray;

		public Kuka.DispensingKuka.DJ_Array DJArrayK;

		/// <summary>
		/// When true only DJArrayK is used, otherwise only DJArray, so just the chosen grid has to
		/// be set.
		/// </summary>
		internal bool IsKuka;

		/// <summary>
		/// Stays false while InitializeComponent and Load set control values, so their ValueChanged
		/// events neither reload cells nor write into the grid.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// Selected cell, mirrored from numericUpDownEdit1 and numericUpDownEdit2.
		/// </summary>
		private int indexX;

		private int indexY;

		private IContainer components;

		private Label labelX10;

		private Label labelX9;

		private Label label5;

		private Label label4;

		private MyToolStrip toolStrip1;

		private ToolStripButton toolStripButton1;

		private MyNumericUpDown doubleEditY;

		private MyNumericUpDown doubleEditX;

		private MyNumericUpDown numericUpDownEdit2;

		private MyNumericUpDown numericUpDownEdit1;

		private Label label1;

		private MyNumericUpDown numericUpDownEdit3;

		public OffsetEditForm()
		{
			InitializeComponent();
		}

		private void OffsetEditForm_Load(object sender, EventArgs e)
		{
			if (InputControl != null)
			{
				Point location = GetScreenLocation(InputControl);
				location.Offset(InputControlOffset.X, InputControlOffset.Y);
				// Not enough room to the right (the 30 is a margin), so the form goes left of the
				// point, clamped at 0. With a screen width of 1920, form width 270 and control
				// width 100, the limit is 1520, so X = 1600 becomes 1330; otherwise the form sits
				// 10 px right of the control.
				if (location.X > PLCForm.CurrentScreen.Bounds.Width - base.Width - InputControl.Width - 30)
				{
					location.X -= base.Width;
					if (location.X < 0)
					{
						location.X = 0;
					}
				}
				else
				{
					location.X += InputControl.Width + 10;
				}
				// Near the bottom edge the form is lifted by its own height, clamped at 0;
				// otherwise Y is left unchanged.
				if (location.Y > PLCForm.CurrentScreen.Bounds.Height - base.Height - 30)
				{
					location.Y -= base.Height;
					if (location.Y < 0)
					{
						location.Y = 0;
					}
				}
				base.StartPosition = FormStartPosition.Manual;
				base.Location = location;
			}
			else
			{
				base.StartPosition = FormStartPosition.CenterScreen;
			}
			if (IsKuka)
			{
				// Maximum is count - 1 so the index editors cannot address outside the Offset
				// array; the indexes are read only after these limits apply.
				numericUpDownEdit1.Maximum = DJArrayK.X_Count - 1;
				numericUpDownEdit2.Maximum = DJArrayK.Y_Count - 1;
				indexX = (int)numericUpDownEdit1.Value;
				indexY = (int)numericUpDownEdit2.Value;
				doubleEditX.Value = (decimal)DJArrayK.Offset[indexX, indexY].X;
				doubleEditY.Value = (decimal)DJArrayK.Offset[indexX, indexY].Y;
				numericUpDownEdit3.Value = (decimal)DJArrayK.Offset[indexX, indexY].Z;
			}
			else
			{
				numericUpDownEdit1.Maximum = DJArray.X_Count - 1;
				numericUpDownEdit2.Maximum = DJArray.Y_Count - 1;
				indexX = (int)numericUpDownEdit1.Value;
				indexY = (int)numericUpDownEdit2.Value;
				doubleEditX.Value = (decimal)DJArray.Offset[indexX, indexY].X;
				doubleEditY.Value = (decimal)DJArray.Offset[indexX, indexY].Y;
				numericUpDownEdit3.Value = (decimal)DJArray.Offset[indexX, indexY].Z;
			}
			loaded = true;
		}

		/// <summary>
		/// Adds the Location of the control and of each ancestor; the top-level form's Location is
		/// in screen coordinates, so the sum approximates the control's screen position.
		/// </summary>
		private static Point GetScreenLocation(System.Windows.Forms.Control control)
		{
			Point point = control.Location;
			while (control.Parent != null)
			{
				point.Offset(control.Parent.Location);
				control = control.Parent;
			}
			return point;
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			// Only a Yes answer resets anything.
			if (IxroNix.Control.Main.Language.MessageBox.Show(this, new IxroNix.Control.Main.Language.Message("是否确定重置？", "是否确定重置？"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				if (IsKuka)
				{
					// Replaces the whole grid with a new array of the same size, not just the
					// shown cell; indexX and indexY stay valid, and the editors are then refreshed
					// from the new array.
					DJArrayK.Offset = new TrajectoryPlanning.XYZ[DJArrayK.X_Count, DJArrayK.Y_Count];
					doubleEditX.Value = (decimal)DJArrayK.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArrayK.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArrayK.Offset[indexX, indexY].Z;
				}
				else
				{
					DJArray.Offset = new TrajectoryPlanning.XYZ[DJArray.X_Count, DJArray.Y_Count];
					doubleEditX.Value = (decimal)DJArray.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArray.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArray.Offset[indexX, indexY].Z;
				}
			}
		}

		private void numericUpDownEdit1_ValueChanged(object sender, EventArgs e)
		{
			if (loaded)
			{
				// After the index changes, the three value editors are reloaded from the newly
				// selected cell; because loaded is true, those assignments also fire the value
				// handlers, which write the same values back.
				indexX = (int)numericUpDownEdit1.Value;
				if (IsKuka)
				{
					doubleEditX.Value = (decimal)DJArrayK.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArrayK.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArrayK.Offset[indexX, indexY].Z;
				}
				else
				{
					doubleEditX.Value = (decimal)DJArray.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArray.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArray.Offset[indexX, indexY].Z;
				}
			}
		}

		private void numericUpDownEdit2_ValueChanged(object sender, EventArgs e)
		{
			if (loaded)
			{
				indexY = (int)numericUpDownEdit2.Value;
				if (IsKuka)
				{
					doubleEditX.Value = (decimal)DJArrayK.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArrayK.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArrayK.Offset[indexX, indexY].Z;
				}
				else
				{
					doubleEditX.Value = (decimal)DJArray.Offset[indexX, indexY].X;
					doubleEditY.Value = (decimal)DJArray.Offset[indexX, indexY].Y;
					numericUpDownEdit3.Value = (decimal)DJArray.Offset[indexX, indexY].Z;
				}
			}
		}

		private void doubleEditX_ValueChanged(object sender, EventArgs e)
		{
			if (loaded)
			{
				if (IsKuka)
				{
					// Stores the decimal editor value as double into the currently selected cell.
					DJArrayK.Offset[indexX, indexY].X = (double)doubleEditX.Value;
				}
				else
				{
					DJArray.Offset[indexX, indexY].X = (double)doubleEditX.Value;
				}
			}
		}

		private void doubleEditY_ValueChanged(object sender, EventArgs e)
		{
			if (loaded)
			{
				if (IsKuka)
				{
					DJArrayK.Offset[indexX, indexY].Y = (double)doubleEditY.Value;
				}
				else
				{
					DJArray.Offset[indexX, indexY].Y = (double)doubleEditY.Value;
				}
			}
		}

		private void numericUpDownEdit3_ValueChanged(object sender, EventArgs e)
		{
			if (loaded)
			{
				if (IsKuka)
				{
					DJArrayK.Offset[indexX, indexY].Z = (double)numericUpDownEdit3.Value;
				}
				else
				{
					DJArray.Offset[indexX, indexY].Z = (double)numericUpDownEdit3.Value;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The value editors allow -1 to 1 in steps of 0.01 with two decimals; the index editors
		/// start with Maximum 0 until Load sets it from the grid size.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager obj = new HiddenResourceManager(typeof(IxroNix.Dispensing.Dis.OffsetEditForm));
			this.labelX10 = new System.Windows.Forms.Label();
			this.labelX9 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.toolStrip1 = new IxroNix.Control.Control.MyToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.doubleEditY = new IxroNix.Control.Control.MyNumericUpDown();
			this.doubleEditX = new IxroNix.Control.Control.MyNumericUpDown();
			this.numericUpDownEdit2 = new IxroNix.Control.Control.MyNumericUpDown();
			this.numericUpDownEdit1 = new IxroNix.Control.Control.MyNumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownEdit3 = new IxroNix.Control.Control.MyNumericUpDown();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.doubleEditY).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.doubleEditX).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit3).BeginInit();
			base.SuspendLayout();
			obj.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.Name = "labelX10";
			this.labelX10.Location = new System.Drawing.Point(10, 43);
			obj.ApplyResources(this.labelX9, "labelX9");
			this.labelX9.Name = "labelX9";
			this.labelX9.Location = new System.Drawing.Point(10, 73);
			obj.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.label5.Location = new System.Drawing.Point(10, 133);
			obj.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.label4.Location = new System.Drawing.Point(10, 103);
			obj.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStrip1.ForeColor = System.Drawing.Color.White;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[1] { this.toolStripButton1 });
			this.toolStrip1.Name = "toolStrip1";
			obj.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.ForeColor = System.Drawing.Color.White;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(toolStripButton1_Click);
			obj.ApplyResources(this.doubleEditY, "doubleEditY");
			this.doubleEditY.BackColor = System.Drawing.Color.DodgerBlue;
			this.doubleEditY.ClickEdit = true;
			this.doubleEditY.DecimalPlaces = 2;
			this.doubleEditY.Door = false;
			this.doubleEditY.ProgramNum = 0;
			this.doubleEditY.EEnabled = true;
			this.doubleEditY.ForeColor = System.Drawing.Color.White;
			this.doubleEditY.Home = false;
			this.doubleEditY.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
			this.doubleEditY.Man = false;
			this.doubleEditY.Name = "doubleEditY";
			this.doubleEditY.Location = new System.Drawing.Point(120, 130);
			this.doubleEditY.TabStop = false;
			this.doubleEditY.UnitNum = 0;
			this.doubleEditY.MaxDifferent = 0.0;
			this.doubleEditY.Maximum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.doubleEditY.Minimum = new decimal(new int[4] { 1, 0, 0, -2147483648 });
			this.doubleEditY.UserClass = IxroNix.Data.PLC.UserClass.Automatic;
			this.doubleEditY.ValueChanged += new System.EventHandler(doubleEditY_ValueChanged);
			obj.ApplyResources(this.doubleEditX, "doubleEditX");
			this.doubleEditX.BackColor = System.Drawing.Color.DodgerBlue;
			this.doubleEditX.ClickEdit = true;
			this.doubleEditX.DecimalPlaces = 2;
			this.doubleEditX.Door = false;
			this.doubleEditX.ProgramNum = 0;
			this.doubleEditX.EEnabled = true;
			this.doubleEditX.ForeColor = System.Drawing.Color.White;
			this.doubleEditX.Home = false;
			this.doubleEditX.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
			this.doubleEditX.Man = false;
			this.doubleEditX.Name = "doubleEditX";
			this.doubleEditX.Location = new System.Drawing.Point(120, 100);
			this.doubleEditX.TabStop = false;
			this.doubleEditX.UnitNum = 0;
			this.doubleEditX.MaxDifferent = 0.0;
			this.doubleEditX.Maximum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.doubleEditX.Minimum = new decimal(new int[4] { 1, 0, 0, -2147483648 });
			this.doubleEditX.UserClass = IxroNix.Data.PLC.UserClass.Automatic;
			this.doubleEditX.ValueChanged += new System.EventHandler(doubleEditX_ValueChanged);
			obj.ApplyResources(this.numericUpDownEdit2, "numericUpDownEdit2");
			this.numericUpDownEdit2.BackColor = System.Drawing.Color.DodgerBlue;
			this.numericUpDownEdit2.ClickEdit = true;
			this.numericUpDownEdit2.Door = false;
			this.numericUpDownEdit2.ProgramNum = 0;
			this.numericUpDownEdit2.EEnabled = true;
			this.numericUpDownEdit2.ForeColor = System.Drawing.Color.White;
			this.numericUpDownEdit2.Home = false;
			this.numericUpDownEdit2.Man = false;
			this.numericUpDownEdit2.Name = "numericUpDownEdit2";
			this.numericUpDownEdit2.Location = new System.Drawing.Point(120, 70);
			this.numericUpDownEdit2.TabStop = false;
			this.numericUpDownEdit2.UnitNum = 0;
			this.numericUpDownEdit2.MaxDifferent = 0.0;
			this.numericUpDownEdit2.Maximum = new decimal(new int[4]);
			this.numericUpDownEdit2.UserClass = IxroNix.Data.PLC.UserClass.Automatic;
			this.numericUpDownEdit2.ValueChanged += new System.EventHandler(numericUpDownEdit2_ValueChanged);
			obj.ApplyResources(this.numericUpDownEdit1, "numericUpDownEdit1");
			this.numericUpDownEdit1.BackColor = System.Drawing.Color.DodgerBlue;
			this.numericUpDownEdit1.ClickEdit = true;
			this.numericUpDownEdit1.Door = false;
			this.numericUpDownEdit1.ProgramNum = 0;
			this.numericUpDownEdit1.EEnabled = true;
			this.numericUpDownEdit1.ForeColor = System.Drawing.Color.White;
			this.numericUpDownEdit1.Home = false;
			this.numericUpDownEdit1.Man = false;
			this.numericUpDownEdit1.Name = "numericUpDownEdit1";
			this.numericUpDownEdit1.Location = new System.Drawing.Point(120, 40);
			this.numericUpDownEdit1.TabStop = false;
			this.numericUpDownEdit1.UnitNum = 0;
			this.numericUpDownEdit1.MaxDifferent = 0.0;
			this.numericUpDownEdit1.Maximum = new decimal(new int[4]);
			this.numericUpDownEdit1.UserClass = IxroNix.Data.PLC.UserClass.Automatic;
			this.numericUpDownEdit1.ValueChanged += new System.EventHandler(numericUpDownEdit1_ValueChanged);
			obj.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.Location = new System.Drawing.Point(10, 163);
			obj.ApplyResources(this.numericUpDownEdit3, "numericUpDownEdit3");
			this.numericUpDownEdit3.BackColor = System.Drawing.Color.DodgerBlue;
			this.numericUpDownEdit3.ClickEdit = true;
			this.numericUpDownEdit3.DecimalPlaces = 2;
			this.numericUpDownEdit3.Door = false;
			this.numericUpDownEdit3.ProgramNum = 0;
			this.numericUpDownEdit3.EEnabled = true;
			this.numericUpDownEdit3.ForeColor = System.Drawing.Color.White;
			this.numericUpDownEdit3.Home = false;
			this.numericUpDownEdit3.Increment = new decimal(new int[4] { 1, 0, 0, 131072 });
			this.numericUpDownEdit3.Man = false;
			this.numericUpDownEdit3.Name = "numericUpDownEdit3";
			this.numericUpDownEdit3.Location = new System.Drawing.Point(120, 160);
			this.numericUpDownEdit3.TabStop = false;
			this.numericUpDownEdit3.UnitNum = 0;
			this.numericUpDownEdit3.MaxDifferent = 0.0;
			this.numericUpDownEdit3.Maximum = new decimal(new int[4] { 1, 0, 0, 0 });
			this.numericUpDownEdit3.Minimum = new decimal(new int[4] { 1, 0, 0, -2147483648 });
			this.numericUpDownEdit3.UserClass = IxroNix.Data.PLC.UserClass.Automatic;
			this.numericUpDownEdit3.ValueChanged += new System.EventHandler(numericUpDownEdit3_ValueChanged);
			obj.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(260, 200);
			this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.ForeColor = System.Drawing.Color.White;
			base.Controls.Add(this.numericUpDownEdit3);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.toolStrip1);
			base.Controls.Add(this.doubleEditY);
			base.Controls.Add(this.doubleEditX);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.numericUpDownEdit2);
			base.Controls.Add(this.numericUpDownEdit1);
			base.Controls.Add(this.labelX9);
			base.Controls.Add(this.labelX10);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "OffsetEditForm";
			base.ShowIcon = false;
			base.Load += new System.EventHandler(OffsetEditForm_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.doubleEditY).EndInit();
			((System.ComponentModel.ISupportInitialize)this.doubleEditX).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownEdit3).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
