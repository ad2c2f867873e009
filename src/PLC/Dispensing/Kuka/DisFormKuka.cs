/*
 * Hosts one DisEditKuka editor, docked to fill a dark-themed form with a 900 by 700 minimum size,
 * and manages the editor's lifetime. The constructor sets CloseHide to true, and CloseForm clears
 * it just before calling Close. When the form is disposed, the handler releases the editor's 3D
 * viewport DataContext first and then the editor itself.
 */
using PLC.Control.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PLC.Dispensing.Kuka
{
	public class DisFormKuka : PLCForm
	{
		private IContainer components;

		public DisEditKuka DisEdit;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DisFormKuka()
		{
			tq5xDUuoba99HDGh4OM.JXjDUcu5kVHOYj3LFPr.NCod4Gwzpyp8j();
			InitializeComponent();
			base.CloseHide = true;
			this.Disposed += new EventHandler(DisFormKuka_Disposed);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DisFormKuka_Disposed(object sender, EventArgs e)
		{
			// The as-cast yields null for a DataContext that is not IDisposable, so such contexts
			// are skipped rather than causing an exception.
			IDisposable disposable = DisEdit?.View3D.Viewport3D.DataContext as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			// Runs after the DataContext has been released, so the viewport's context is disposed
			// before the editor that owns the viewport.
			DisEdit?.Dispose();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DisFormKuka_Load(object sender, EventArgs e)
		{
			_ = base.DesignMode;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CloseForm()
		{
			// This is the only place in this form that sets CloseHide to false, and it must come
			// before Close for the cleared flag to be in effect when closing.
			base.CloseHide = false;
			Close();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only when disposing is true, meaning an explicit
			// Dispose call rather than finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DisEdit = new PLC.Dispensing.Kuka.DisEditKuka();
			SuspendLayout();
			DisEdit.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			DisEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			DisEdit.CurrTheme = PLC.Control.Main.BaseTheme.ThemeType.Dark;
			DisEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			DisEdit.ForeColor = System.Drawing.Color.White;
			DisEdit.Location = new System.Drawing.Point(0, 0);
			DisEdit.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21760);
			DisEdit.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25526);
			DisEdit.ShowObject = false;
			DisEdit.Size = new System.Drawing.Size(884, 711);
			DisEdit.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			base.ClientSize = new System.Drawing.Size(884, 711);
			base.Controls.Add(DisEdit);
			MinimumSize = new System.Drawing.Size(900, 700);
			base.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25544);
			base.ShowIcon = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25570);
			Load += new System.EventHandler(DisFormKuka_Load);
			base.ResumeLayout(false);
		}
	}
}
