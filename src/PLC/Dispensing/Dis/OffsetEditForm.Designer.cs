namespace PLC.Dispensing.Dis
{
	partial class OffsetEditForm
	{
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::PLC.Dispensing.Dis.OffsetEditForm));
			this.XSelectLable = new global::System.Windows.Forms.Label();
			this.YSelectLable = new global::System.Windows.Forms.Label();
			this.XOffsetLable = new global::System.Windows.Forms.Label();
			this.YOffsetLable = new global::System.Windows.Forms.Label();
			this.toolStrip1 = new global::PLC.Control.Control.MyToolStrip();
			this.resetButton = new global::System.Windows.Forms.ToolStripButton();
			this.yOffsetCtrl = new global::PLC.Control.Control.MyNumericUpDown();
			this.xOffsetCtrl = new global::PLC.Control.Control.MyNumericUpDown();
			this.ySelectCtrl = new global::PLC.Control.Control.MyNumericUpDown();
			this.xSelectCtrl = new global::PLC.Control.Control.MyNumericUpDown();
			this.zOffsetLable = new global::System.Windows.Forms.Label();
			this.zOffsetCtrl = new global::PLC.Control.Control.MyNumericUpDown();
			this.toolStrip1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.yOffsetCtrl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.xOffsetCtrl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.ySelectCtrl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.xSelectCtrl).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.zOffsetCtrl).BeginInit();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.XSelectLable, "XSelectLable");
			this.XSelectLable.Name = "XSelectLable";
			componentResourceManager.ApplyResources(this.YSelectLable, "YSelectLable");
			this.YSelectLable.Name = "YSelectLable";
			componentResourceManager.ApplyResources(this.XOffsetLable, "XOffsetLable");
			this.XOffsetLable.Name = "XOffsetLable";
			componentResourceManager.ApplyResources(this.YOffsetLable, "YOffsetLable");
			this.YOffsetLable.Name = "YOffsetLable";
			componentResourceManager.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.BackColor = global::System.Drawing.Color.FromArgb(40, 40, 40);
			this.toolStrip1.ForeColor = global::System.Drawing.Color.White;
			this.toolStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { this.resetButton });
			this.toolStrip1.Name = "toolStrip1";
			componentResourceManager.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.BackColor = global::System.Drawing.Color.FromArgb(40, 40, 40);
			this.resetButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.resetButton.ForeColor = global::System.Drawing.Color.White;
			this.resetButton.Name = "resetButton";
			this.resetButton.Click += new global::System.EventHandler(this.ResetButtonClick);
			componentResourceManager.ApplyResources(this.yOffsetCtrl, "yOffsetCtrl");
			this.yOffsetCtrl.BackColor = global::System.Drawing.Color.DodgerBlue;
			this.yOffsetCtrl.ClickEdit = true;
			this.yOffsetCtrl.DecimalPlaces = 2;
			this.yOffsetCtrl.Door = false;
			this.yOffsetCtrl.DoorNum = 0;
			this.yOffsetCtrl.EEnabled = true;
			this.yOffsetCtrl.ForeColor = global::System.Drawing.Color.White;
			this.yOffsetCtrl.Home = false;
			this.yOffsetCtrl.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.yOffsetCtrl.Man = false;
			this.yOffsetCtrl.ManualNum = 0;
			this.yOffsetCtrl.MaxDifferent = 0.0;
			this.yOffsetCtrl.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.yOffsetCtrl.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
			this.yOffsetCtrl.Name = "yOffsetCtrl";
			this.yOffsetCtrl.TabStop = false;
			this.yOffsetCtrl.UserClass = global::PLC.Data.PLC.UserClass.Object;
			this.yOffsetCtrl.ValueChanged += new global::System.EventHandler(this.YOffsetValueChanged);
			componentResourceManager.ApplyResources(this.xOffsetCtrl, "xOffsetCtrl");
			this.xOffsetCtrl.BackColor = global::System.Drawing.Color.DodgerBlue;
			this.xOffsetCtrl.ClickEdit = true;
			this.xOffsetCtrl.DecimalPlaces = 2;
			this.xOffsetCtrl.Door = false;
			this.xOffsetCtrl.DoorNum = 0;
			this.xOffsetCtrl.EEnabled = true;
			this.xOffsetCtrl.ForeColor = global::System.Drawing.Color.White;
			this.xOffsetCtrl.Home = false;
			this.xOffsetCtrl.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.xOffsetCtrl.Man = false;
			this.xOffsetCtrl.ManualNum = 0;
			this.xOffsetCtrl.MaxDifferent = 0.0;
			this.xOffsetCtrl.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.xOffsetCtrl.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
			this.xOffsetCtrl.Name = "xOffsetCtrl";
			this.xOffsetCtrl.TabStop = false;
			this.xOffsetCtrl.UserClass = global::PLC.Data.PLC.UserClass.Object;
			this.xOffsetCtrl.ValueChanged += new global::System.EventHandler(this.XOffsetValueChanged);
			componentResourceManager.ApplyResources(this.ySelectCtrl, "ySelectCtrl");
			this.ySelectCtrl.BackColor = global::System.Drawing.Color.DodgerBlue;
			this.ySelectCtrl.ClickEdit = true;
			this.ySelectCtrl.Door = false;
			this.ySelectCtrl.DoorNum = 0;
			this.ySelectCtrl.EEnabled = true;
			this.ySelectCtrl.ForeColor = global::System.Drawing.Color.White;
			this.ySelectCtrl.Home = false;
			this.ySelectCtrl.Man = false;
			this.ySelectCtrl.ManualNum = 0;
			this.ySelectCtrl.MaxDifferent = 0.0;
			this.ySelectCtrl.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
			this.ySelectCtrl.Name = "ySelectCtrl";
			this.ySelectCtrl.TabStop = false;
			this.ySelectCtrl.UserClass = global::PLC.Data.PLC.UserClass.Object;
			this.ySelectCtrl.ValueChanged += new global::System.EventHandler(this.YSelectValueChanged);
			componentResourceManager.ApplyResources(this.xSelectCtrl, "xSelectCtrl");
			this.xSelectCtrl.BackColor = global::System.Drawing.Color.DodgerBlue;
			this.xSelectCtrl.ClickEdit = true;
			this.xSelectCtrl.Door = false;
			this.xSelectCtrl.DoorNum = 0;
			this.xSelectCtrl.EEnabled = true;
			this.xSelectCtrl.ForeColor = global::System.Drawing.Color.White;
			this.xSelectCtrl.Home = false;
			this.xSelectCtrl.Man = false;
			this.xSelectCtrl.ManualNum = 0;
			this.xSelectCtrl.MaxDifferent = 0.0;
			this.xSelectCtrl.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
			this.xSelectCtrl.Name = "xSelectCtrl";
			this.xSelectCtrl.TabStop = false;
			this.xSelectCtrl.UserClass = global::PLC.Data.PLC.UserClass.Object;
			this.xSelectCtrl.ValueChanged += new global::System.EventHandler(this.XSelectValueChanged);
			componentResourceManager.ApplyResources(this.zOffsetLable, "zOffsetLable");
			this.zOffsetLable.Name = "zOffsetLable";
			componentResourceManager.ApplyResources(this.zOffsetCtrl, "zOffsetCtrl");
			this.zOffsetCtrl.BackColor = global::System.Drawing.Color.DodgerBlue;
			this.zOffsetCtrl.ClickEdit = true;
			this.zOffsetCtrl.DecimalPlaces = 2;
			this.zOffsetCtrl.Door = false;
			this.zOffsetCtrl.DoorNum = 0;
			this.zOffsetCtrl.EEnabled = true;
			this.zOffsetCtrl.ForeColor = global::System.Drawing.Color.White;
			this.zOffsetCtrl.Home = false;
			this.zOffsetCtrl.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.zOffsetCtrl.Man = false;
			this.zOffsetCtrl.ManualNum = 0;
			this.zOffsetCtrl.MaxDifferent = 0.0;
			this.zOffsetCtrl.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.zOffsetCtrl.Minimum = new decimal(new int[] { 1, 0, 0, -2147483648 });
			this.zOffsetCtrl.Name = "zOffsetCtrl";
			this.zOffsetCtrl.TabStop = false;
			this.zOffsetCtrl.UserClass = global::PLC.Data.PLC.UserClass.Object;
			this.zOffsetCtrl.ValueChanged += new global::System.EventHandler(this.ZOffsetValueChanged);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.FromArgb(40, 40, 40);
			base.Controls.Add(this.zOffsetCtrl);
			base.Controls.Add(this.zOffsetLable);
			base.Controls.Add(this.toolStrip1);
			base.Controls.Add(this.yOffsetCtrl);
			base.Controls.Add(this.xOffsetCtrl);
			base.Controls.Add(this.XOffsetLable);
			base.Controls.Add(this.YOffsetLable);
			base.Controls.Add(this.ySelectCtrl);
			base.Controls.Add(this.xSelectCtrl);
			base.Controls.Add(this.YSelectLable);
			base.Controls.Add(this.XSelectLable);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.KeyPreview = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "OffsetEditForm";
			base.ShowIcon = false;
			this.Load += new global::System.EventHandler(this.OffsetEditFormLoad);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.yOffsetCtrl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.xOffsetCtrl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.ySelectCtrl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.xSelectCtrl).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.zOffsetCtrl).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.Label XSelectLable;

		private global::System.Windows.Forms.Label YSelectLable;

		private global::System.Windows.Forms.Label XOffsetLable;

		private global::System.Windows.Forms.Label YOffsetLable;

		private global::PLC.Control.Control.MyToolStrip toolStrip1;

		private global::System.Windows.Forms.ToolStripButton resetButton;

		private global::PLC.Control.Control.MyNumericUpDown yOffsetCtrl;

		private global::PLC.Control.Control.MyNumericUpDown xOffsetCtrl;

		private global::PLC.Control.Control.MyNumericUpDown ySelectCtrl;

		private global::PLC.Control.Control.MyNumericUpDown xSelectCtrl;

		private global::System.Windows.Forms.Label zOffsetLable;

		private global::PLC.Control.Control.MyNumericUpDown zOffsetCtrl;
	}
}
