/*
 * Lets the operator view and edit the X, Y and Z offset stored for each cell of a dispensing
 * array's two-dimensional Offset grid. IsKuka picks which of the two array objects every handler
 * reads and writes. The caller sets the public fields before the form shows. The Load handler
 * places the form beside InputControl, limits the cell selectors to the grid size, shows the first
 * selected cell and only then sets loaded. After that, changing a selector refreshes the three
 * offset boxes from the new cell, and changing an offset box writes straight back into the
 * selected cell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control.Forms;
using PLC.Control.Main;
using PLC.Dispensing.Kuka;

namespace PLC.Dispensing.Dis
{
	public partial class OffsetEditForm : PLCForm
	{
		/// <summary>
		/// Control the form opens beside; when null the form is centred on screen instead.
		/// </summary>
		public global::System.Windows.Forms.Control InputControl;

		/// <summary>
		/// Added to the anchor's computed position before the screen-edge checks run.
		/// </summary>
		public Point InputControlOffset;

		/// <summary>
		/// Only one of DJArray and DJArrayK is used, chosen by IsKuka; the chosen one must be set
		/// before Load or the handlers dereference null.
		/// </summary>
		public Dispensing.DJ_Array DJArray;

		public DispensingKuka.DJ_Array DJArrayK;

		internal bool IsKuka;

		/// <summary>
		/// Stays false until Load has filled every control, so value-changed events raised during
		/// setup neither move the indices nor write into Offset.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// Grid cell currently shown; xIndex and yIndex are shared by every handler as the Offset
		/// subscripts.
		/// </summary>
		private int xIndex;

		private int yIndex;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OffsetEditForm()
		{
			this.InitializeComponent();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OffsetEditFormLoad(object sender, EventArgs e)
		{
			bool flag = InputControl != null;
			if (flag)
			{
				Point point = OffsetEditForm.GetRealPosition(InputControl);
				point.Offset(InputControlOffset.X, InputControlOffset.Y);
				// Flips to the left when the form would not fit right of the anchor, e.g. screen
				// width 1920, form 300, anchor 80: limit 1510, so X 1600 becomes 1300.
				bool flag2 = point.X > PLCForm.CurrentScreen.Bounds.Width - base.Width - InputControl.Width - 30;
				if (flag2)
				{
					point.X -= base.Width;
					bool flag3 = point.X < 0;
					if (flag3)
					{
						point.X = 0;
					}
				}
				else
				{
					// Otherwise the form sits right of the anchor with a 10-pixel gap.
					point.X += InputControl.Width + 10;
				}
				// Same rule vertically: a form too close to the bottom is moved up by its own
				// height and held at 0.
				bool flag4 = point.Y > PLCForm.CurrentScreen.Bounds.Height - base.Height - 30;
				if (flag4)
				{
					point.Y -= base.Height;
					bool flag5 = point.Y < 0;
					if (flag5)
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
			bool flag6 = this.IsKuka;
			if (flag6)
			{
				// Maxima are set before reading Value, because a lower Maximum can pull the
				// selector's Value down to it.
				this.xSelectCtrl.Maximum = (decimal)(this.DJArrayK.X_Count - 1);
				this.ySelectCtrl.Maximum = (decimal)(this.DJArrayK.Y_Count - 1);
				this.xIndex = (int)this.xSelectCtrl.Value;
				this.yIndex = (int)this.ySelectCtrl.Value;
				this.xOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].X;
				this.yOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Y;
				this.zOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Z;
			}
			else
			{
				this.xSelectCtrl.Maximum = (decimal)(this.DJArray.X_Count - 1);
				this.ySelectCtrl.Maximum = (decimal)(this.DJArray.Y_Count - 1);
				this.xIndex = (int)this.xSelectCtrl.Value;
				this.yIndex = (int)this.ySelectCtrl.Value;
				this.xOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].X;
				this.yOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Y;
				this.zOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Z;
			}
			// Set last: the assignments above raise the offset boxes' ValueChanged, which would
			// otherwise write into Offset mid-setup.
			this.loaded = true;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Point GetRealPosition(global::System.Windows.Forms.Control c)
		{
			// Sums the Location of the control and each ancestor, e.g. control (10,20) in a panel
			// at (100,50) in a form at (200,300) gives (310,370).
			Point location = c.Location;
			while (c.Parent != null)
			{
				c = c.Parent;
				location.Offset(c.Location);
			}
			return location;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetButtonClick(object sender, EventArgs e)
		{
			// Nothing is cleared unless the user answers Yes.
			bool flag = Language.MessageBox_Show(this, new Language.Message("ResetOffsetMessage", "ResetOffsetCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
			if (flag)
			{
				bool flag2 = this.IsKuka;
				if (flag2)
				{
					// Replaces the whole grid with a new array of default XYZ values, sized from
					// the current counts; then the boxes are refreshed from the selected cell.
					this.DJArrayK.Offset = new XYZ[this.DJArrayK.X_Count, this.DJArrayK.Y_Count];
					this.xOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Z;
				}
				else
				{
					this.DJArray.Offset = new XYZ[this.DJArray.X_Count, this.DJArray.Y_Count];
					this.xOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Z;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void XSelectValueChanged(object sender, EventArgs e)
		{
			bool isLoaded = this.loaded;
			if (isLoaded)
			{
				// The index is updated before the boxes refresh, so the write-backs those
				// refreshes trigger land in the newly selected cell.
				this.xIndex = (int)this.xSelectCtrl.Value;
				bool isKuka = this.IsKuka;
				if (isKuka)
				{
					// Each assignment raises the matching offset handler, which copies the same
					// value back into this cell.
					this.xOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Z;
				}
				else
				{
					this.xOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Z;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void YSelectValueChanged(object sender, EventArgs e)
		{
			bool isLoaded = this.loaded;
			if (isLoaded)
			{
				this.yIndex = (int)this.ySelectCtrl.Value;
				bool isKuka = this.IsKuka;
				if (isKuka)
				{
					this.xOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArrayK.Offset[this.xIndex, this.yIndex].Z;
				}
				else
				{
					this.xOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].X;
					this.yOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Y;
					this.zOffsetCtrl.Value = (decimal)this.DJArray.Offset[this.xIndex, this.yIndex].Z;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void XOffsetValueChanged(object sender, EventArgs e)
		{
			bool isLoaded = this.loaded;
			if (isLoaded)
			{
				bool isKuka = this.IsKuka;
				if (isKuka)
				{
					// Writes into the selected cell in place; only the X component changes.
					this.DJArrayK.Offset[this.xIndex, this.yIndex].X = (double)this.xOffsetCtrl.Value;
				}
				else
				{
					this.DJArray.Offset[this.xIndex, this.yIndex].X = (double)this.xOffsetCtrl.Value;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void YOffsetValueChanged(object sender, EventArgs e)
		{
			bool isLoaded = this.loaded;
			if (isLoaded)
			{
				bool isKuka = this.IsKuka;
				if (isKuka)
				{
					this.DJArrayK.Offset[this.xIndex, this.yIndex].Y = (double)this.yOffsetCtrl.Value;
				}
				else
				{
					this.DJArray.Offset[this.xIndex, this.yIndex].Y = (double)this.yOffsetCtrl.Value;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ZOffsetValueChanged(object sender, EventArgs e)
		{
			bool isLoaded = this.loaded;
			if (isLoaded)
			{
				bool isKuka = this.IsKuka;
				if (isKuka)
				{
					this.DJArrayK.Offset[this.xIndex, this.yIndex].Z = (double)this.zOffsetCtrl.Value;
				}
				else
				{
					this.DJArray.Offset[this.xIndex, this.yIndex].Z = (double)this.zOffsetCtrl.Value;
				}
			}
		}
	}
}
