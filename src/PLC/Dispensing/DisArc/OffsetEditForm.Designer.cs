using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PLC.Control.Control;
using PLC.Control.Main;

namespace PLC.Dispensing.DisArc
{
	public partial class OffsetEditForm : PLC.Control.Forms.PLCForm
	{
		public System.Windows.Forms.Control InputControl;
		public System.Drawing.Point InputControlOffset;
		public double[] Z_Offset;
		private bool LoaderOK;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label2;

		private PLC.Control.Control.MyToolStrip myToolStrip;

		private System.Windows.Forms.ToolStripButton toolStripButton1;

		private System.Windows.Forms.Label label1;

		private PLC.Control.Control.MyNumericUpDown myNumericUpDown;

		private PLC.Control.Control.MyComboBox myComboBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisArc.OffsetEditForm));
			this.label2 = new System.Windows.Forms.Label();
			this.myToolStrip = new PLC.Control.Control.MyToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.label1 = new System.Windows.Forms.Label();
			this.myNumericUpDown = new PLC.Control.Control.MyNumericUpDown();
			this.myComboBox = new PLC.Control.Control.MyComboBox();
			this.myToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myNumericUpDown)).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.myToolStrip, "myToolStrip");
			this.myToolStrip.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.myToolStrip.ForeColor = System.Drawing.Color.White;
			this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.toolStripButton1
			});
			this.myToolStrip.Name = "myToolStrip";
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton1.ForeColor = System.Drawing.Color.White;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.myNumericUpDown, "myNumericUpDown");
			this.myNumericUpDown.BackColor = System.Drawing.Color.DodgerBlue;
			this.myNumericUpDown.ClickEdit = true;
			this.myNumericUpDown.DecimalPlaces = 3;
			this.myNumericUpDown.Door = false;
			this.myNumericUpDown.DoorNum = 0;
			this.myNumericUpDown.EEnabled = true;
			this.myNumericUpDown.ForeColor = System.Drawing.Color.White;
			this.myNumericUpDown.Home = false;
			this.myNumericUpDown.Increment = new decimal(new int[]
			{
				1,
				0,
				0,
				196608
			});
			this.myNumericUpDown.Man = false;
			this.myNumericUpDown.ManualNum = 0;
			this.myNumericUpDown.MaxDifferent = 0.0;
			this.myNumericUpDown.Maximum = new decimal(new int[]
			{
				2,
				0,
				0,
				65536
			});
			this.myNumericUpDown.Minimum = new decimal(new int[]
			{
				2,
				0,
				0,
				-2147418112
			});
			this.myNumericUpDown.Name = "myNumericUpDown";
			this.myNumericUpDown.TabStop = false;
			this.myNumericUpDown.UserClass = PLC.Data.PLC.UserClass.Operator;
			this.myNumericUpDown.ValueChanged += new System.EventHandler(this.MyNumericUpDownValueChanged);
			resources.ApplyResources(this.myComboBox, "myComboBox");
			this.myComboBox.BackColor = System.Drawing.Color.DimGray;
			this.myComboBox.Door = false;
			this.myComboBox.DoorNum = 0;
			this.myComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.myComboBox.EEnabled = true;
			this.myComboBox.ForeColor = System.Drawing.Color.White;
			this.myComboBox.FormattingEnabled = true;
			this.myComboBox.Home = false;
			this.myComboBox.Man = false;
			this.myComboBox.ManualNum = 0;
			this.myComboBox.Name = "myComboBox";
			this.myComboBox.TabStop = false;
			this.myComboBox.UserClass = PLC.Data.PLC.UserClass.Operator;
			this.myComboBox.SelectedIndexChanged += new System.EventHandler(this.MyComboBoxSelectedIndexChanged);
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
			base.Controls.Add(this.myComboBox);
			base.Controls.Add(this.myNumericUpDown);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.myToolStrip);
			base.Controls.Add(this.label2);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "OffsetEditForm";
			base.ShowIcon = false;
			base.Load += new System.EventHandler(this.OffsetEditFormLoad);
			this.myToolStrip.ResumeLayout(false);
			this.myToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.myNumericUpDown)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
