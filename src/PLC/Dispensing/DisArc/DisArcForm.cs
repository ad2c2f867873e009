/*
 * Hosts one DisArcEdit that fills the form; a user close only hides the form, so the same instance
 * and its editor can be shown again.
 */
using PLC.Control.Forms;
using IxroNix.SYTARIX;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcForm : PLCForm
    {


        public DisArcEdit DisEdit = null;
        public DisArcForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.DisEdit = new DisArcEdit();
            this.SuspendLayout();

            // 
            // DisEdit
            // 
            this.DisEdit.BackColor = Color.FromArgb(40, 40, 40);
            this.DisEdit.Dock = DockStyle.Fill;
            this.DisEdit.ForeColor = Color.White;
            this.DisEdit.Location = new Point(0, 0);
            this.DisEdit.LogName = "DisArc";
            this.DisEdit.Margin = new Padding(0);
            this.DisEdit.Name = "DisEdit";
            this.DisEdit.Size = new Size(499, 516);
            this.DisEdit.TabIndex = 0;


            this.Load += DisArcForm_Load;

            // 
            // DisForm
            // 
            this.FormClosing += DisForm_FormClosing;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(499, 516);
            this.Controls.Add(this.DisEdit);
            this.Name = "DisForm";
            this.Text = "电机调试工具";

            this.ResumeLayout(false);
        }

        void DisArcForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
        }

        void DisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form from being disposed; other close reasons, such as
                // application exit, still close it normally.
                e.Cancel = true;
                this.Visible = false;
            }
        }
    }
}
