/*
 * Hosts one DisArcEdit that fills the form. The DispensingArc constructor passes the arc to that
 * editor, and the editor's Init runs when the form loads outside design mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroNix.Control.Forms;

namespace IxroNix.Dispensing.DisArc
{
	public class DisArcForm : PLCForm
	{
		public DisArcEdit DisEdit;

		public DisArcForm()
		{
			InitializeComponent();
		}

		public DisArcForm(DispensingArc Dis)
			: this()
		{
			DisEdit.Dis = Dis;
		}

		private void InitializeComponent()
		{
			DisEdit = new DisArcEdit();
			base.SuspendLayout();
			DisEdit.BackColor = Color.FromArgb(40, 40, 40);
			DisEdit.Dock = DockStyle.Fill;
			DisEdit.ForeColor = Color.White;
			DisEdit.Location = new Point(0, 0);
			DisEdit.LogName = "";
			DisEdit.Margin = new Padding(0);
			DisEdit.Name = "";
			DisEdit.Size = new Size(499, 516);
			DisEdit.TabIndex = 0;
			this.Load += new EventHandler(DisArcForm_Load);
			this.FormClosing += new FormClosingEventHandler(DisArcForm_FormClosing);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.ClientSize = new Size(499, 516);
			base.Controls.Add(DisEdit);
			base.Name = "";
			this.Text = "";
			base.ResumeLayout(false);
		}

		private void DisArcForm_Load(object sender, EventArgs e)
		{
			if (!IxroNix.Control.Main.Base.IsDesignMode) DisEdit.Init();
		}

		private void DisArcForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Cancelling a close started by the user and hiding the form keeps the instance
				// and its editor alive, so the same form can be shown again.
				e.Cancel = true;
				base.Visible = false;
			}
		}
	}
}
