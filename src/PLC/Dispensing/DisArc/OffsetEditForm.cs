/*
 * Lets the user edit a twelve-entry Z_Offset array: the combo box lists the values 0 to 330 in
 * steps of 30 and picks an index, and the numeric box shows and edits the entry at that index. The
 * caller must set Z_Offset, with at least twelve entries, before the form loads. On load the form
 * places itself beside InputControl when one is given, fills the combo, and only then sets
 * LoaderOK so the change handlers start writing back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PLC.Control.Main;

namespace PLC.Dispensing.DisArc
{
	public partial class OffsetEditForm : PLC.Control.Forms.PLCForm
	{
		public OffsetEditForm()
		{
			this.InitializeComponent();
		}

		private void OffsetEditFormLoad(object sender, EventArgs e)
		{
			if (this.InputControl != null)
			{
				Point point = OffsetEditForm.GetAbsPoint(this.InputControl);
				point.Offset(this.InputControlOffset.X, this.InputControlOffset.Y);
                // The form goes to the right of the control when it fits with a 30 px margin,
                // otherwise to the left, clamped at 0. For example, with a screen 1920 wide, a
                // form 300 wide and a control 100 wide, any X up to 1490 moves right by 110.
                if (point.X <= PLC.Control.Forms.PLCForm.CurrentScreen.Bounds.Width - base.Width - this.InputControl.Width - 30)
                {
					point.X += this.InputControl.Width + 10;
				}
				else
				{
					point.X -= base.Width;
                    if (point.X < 0)
                    {
						point.X = 0;
					}
				}
                // If the form would run past the bottom margin, it opens above the point instead,
                // clamped at 0.
                if (point.Y > PLC.Control.Forms.PLCForm.CurrentScreen.Bounds.Height - base.Height - 30)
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
			this.myComboBox.Items.Clear();
			for (int i = 0; i < 12; i++)
			{
				this.myComboBox.Items.Add(i * 30);
			}
			this.myComboBox.SelectedIndex = 0;
			// Setting Value here raises ValueChanged while LoaderOK is still false, so the stored
			// entry is not overwritten.
			this.myNumericUpDown.Value = (decimal)this.Z_Offset[this.myComboBox.SelectedIndex];
			this.LoaderOK = true;
		}

		/// <summary>
		/// Adds the Location of each ancestor to the control's own Location, giving its position
		/// relative to the outermost parent's container.
		/// </summary>
		private static Point GetAbsPoint(System.Windows.Forms.Control c)
		{
			Point result = c.Location;
			while (c.Parent != null)
			{
				result.Offset(c.Parent.Location);
				c = c.Parent;
			}
			return result;
		}

		private void ToolStripButton1Click(object sender, EventArgs e)
		{
			if (Language.MessageBox_Show(this, new Language.Message("刀具Z偏移恢复默认", "Z-offset Reset ", "เริ่มต้น Z-offset ใหม่", "Продолжать ", ""), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				// This swaps in a new zeroed array, so callers must read Z_Offset again rather
				// than keep the array they passed in.
				this.Z_Offset = new double[12];
				this.myNumericUpDown.Value = (decimal)this.Z_Offset[this.myComboBox.SelectedIndex];
			}
		}

		private void MyNumericUpDownValueChanged(object sender, EventArgs e)
		{
			if (this.LoaderOK && this.myComboBox.SelectedIndex >= 0)
			{
				this.Z_Offset[this.myComboBox.SelectedIndex] = (double)this.myNumericUpDown.Value;
			}
		}

		private void MyComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.LoaderOK && this.myComboBox.SelectedIndex >= 0)
			{
				this.myNumericUpDown.Value = (decimal)this.Z_Offset[this.myComboBox.SelectedIndex];
			}
		}
	}
}
