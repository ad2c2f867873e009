/*
 * Hosts one DisEdit filling a dark-themed form. The form builds it in InitializeComponent, calls
 * its OnLoadComplete once loaded outside the designer, and disposes it when the form is disposed.
 */
using PLC.Control.Forms;
using PLC.Device;
using PLC.Dispensing.Dis;
using PLC.Dispensing.Dis.Sys;
using PLC.Dispensing.Dis.Sys.Data;
using PLC.Dispensing.DisEx;
using PLC.Function;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace PLC.Dispensing.Dis
{
    public class DisForm : PLCForm
    {
        private System.ComponentModel.IContainer components = null;
        public DisEdit DisEdit;

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public DisForm()
        {
            InitializeComponent();

            CloseHide = true;
            // The null-conditional call skips disposal when the DisEdit field has been cleared.
            this.Disposed += (a, b) =>
            {
                DisEdit?.Dispose();
            };
        }
        /// <summary>
        /// 加载完成
        /// </summary>
        private void DisForm_Load(object sender, EventArgs e)
        {
            // The designer also raises Load, so the editor's completion step runs only at run
            // time.
            if (DesignMode)
            {
                return;
            }

            DisEdit.OnLoadComplete();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.DisEdit = new DisEdit();
            this.SuspendLayout();
            this.DisEdit.BackColor = Color.FromArgb(40, 40, 40);
            this.DisEdit.BorderStyle = BorderStyle.FixedSingle;
            this.DisEdit.CurrTheme = PLC.Control.Main.BaseTheme.ThemeType.Dark;
            this.DisEdit.Dock = DockStyle.Fill;
            this.DisEdit.ForeColor = Color.White;
            this.DisEdit.Location = new Point(0, 0);
            this.DisEdit.LogName = "";
            this.DisEdit.Name = "";
            this.DisEdit.ShowObject = false;
            this.DisEdit.ShowRunCurve = false;
            this.DisEdit.Size = new Size(884, 711);
            this.DisEdit.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(40, 40, 40);
            this.ClientSize = new Size(884, 711);
            this.Controls.Add(this.DisEdit);
            this.MinimumSize = new Size(900, 700);
            this.Name = "";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new EventHandler(this.DisForm_Load);
            this.ResumeLayout(false);
        }
    }
}
