/*
 * Form that hosts a single DisEditKuka filling its client area, with a minimum window size. The
 * constructor sets CloseHide to true, and CloseForm clears it before calling Close. When the form
 * is disposed, the 3D viewport's DataContext is disposed first if it implements IDisposable, and
 * then the edit control.
 */
using IxroNix.Control.Forms;
using static IxroNix.Control.Main.BaseTheme;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Kuka
{
    public class DisFormKuka : PLCForm
    {
        private IContainer components;
        public DisEditKuka DisEdit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DisFormKuka()
        {
            InitializeComponent();
            CloseHide = true;
            Disposed += DisFormKuka_Disposed;
        }

        /// <summary>
        /// If DisEdit is null, the null-conditional calls skip both disposals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisFormKuka_Disposed(object sender, EventArgs e)
        {
            (DisEdit?.View3D.Viewport3D.DataContext as IDisposable)?.Dispose();
            DisEdit?.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisFormKuka_Load(object sender, EventArgs e)
        {
            _ = IxroNix.Control.Main.Base.IsDesignMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseForm()
        {
            // CloseHide must be cleared before Close, so this close runs without the constructor's
            // setting.
            CloseHide = false;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when it is non-null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            DisEdit = new DisEditKuka();
            SuspendLayout();
            DisEdit.BackColor = Color.FromArgb(40, 40, 40);
            DisEdit.BorderStyle = BorderStyle.FixedSingle;
            DisEdit.CurrTheme = ThemeType.黑白;
            DisEdit.Dock = DockStyle.Fill;
            DisEdit.ForeColor = Color.White;
            DisEdit.Location = new Point(0, 0);
            DisEdit.LogName = "DisEditKuka";
            DisEdit.Name = "DisEdit";
            DisEdit.ShowObject = false;
            DisEdit.Size = new Size(884, 711);
            DisEdit.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(40, 40, 40);
            ClientSize = new Size(884, 711);
            Controls.Add(DisEdit);
            MinimumSize = new Size(900, 700);
            Name = "DisFormKuka";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DisFormKuka";
            Load += DisFormKuka_Load;
            ResumeLayout(false);
        }
    }
}
