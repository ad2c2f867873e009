using PLC.Control.Main;
using PLC.Control.Control;
namespace PLC.Dispensing.Main
{
    partial class BatchChangeForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchChangeForm));
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new PLC.Control.Control.MyNumericUpDown();
            this.numericUpDown2 = new PLC.Control.Control.MyNumericUpDown();
            this.numericUpDown3 = new PLC.Control.Control.MyNumericUpDown();
            this.comboBox1 = new PLC.Control.Control.MyComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.button1, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.tableLayoutPanel3.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.comboBox1, 1, 0);
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "GdyDzh87b5");
            this.numericUpDown1.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown1.ClickEdit = true;
            this.numericUpDown1.Door = false;
            this.numericUpDown1.DoorNum = 0;
            this.numericUpDown1.EEnabled = true;
            this.numericUpDown1.ForeColor = System.Drawing.Color.White;
            this.numericUpDown1.Home = false;
            this.numericUpDown1.Man = false;
            this.numericUpDown1.ManualNum = 0;
            this.numericUpDown1.MaxDifferent = 0D;
            this.numericUpDown1.Name = "GdyDzh87b5";
            this.numericUpDown1.TabStop = false;
            this.numericUpDown1.UserClass = PLC.Data.PLC.UserClass.Guest;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // numericUpDown2
            // 
            resources.ApplyResources(this.numericUpDown2, "CxZq4Exm5L");
            this.numericUpDown2.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown2.ClickEdit = true;
            this.numericUpDown2.Door = false;
            this.numericUpDown2.DoorNum = 0;
            this.numericUpDown2.EEnabled = true;
            this.numericUpDown2.ForeColor = System.Drawing.Color.White;
            this.numericUpDown2.Home = false;
            this.numericUpDown2.Man = false;
            this.numericUpDown2.ManualNum = 0;
            this.numericUpDown2.MaxDifferent = 0D;
            this.numericUpDown2.Name = "CxZq4Exm5L";
            this.numericUpDown2.TabStop = false;
            this.numericUpDown2.UserClass = PLC.Data.PLC.UserClass.Guest;
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // numericUpDown3
            // 
            resources.ApplyResources(this.numericUpDown3, "DXSqX5mQKA");
            this.numericUpDown3.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown3.ClickEdit = true;
            this.numericUpDown3.DecimalPlaces = 2;
            this.numericUpDown3.Door = false;
            this.numericUpDown3.DoorNum = 0;
            this.numericUpDown3.EEnabled = true;
            this.numericUpDown3.ForeColor = System.Drawing.Color.White;
            this.numericUpDown3.Home = false;
            this.numericUpDown3.Man = false;
            this.numericUpDown3.ManualNum = 0;
            this.numericUpDown3.MaxDifferent = 0D;
            this.numericUpDown3.Name = "DXSqX5mQKA";
            this.numericUpDown3.TabStop = false;
            this.numericUpDown3.UserClass = PLC.Data.PLC.UserClass.Guest;
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "CiuqD6KJYt");
            this.comboBox1.BackColor = System.Drawing.Color.DimGray;
            this.comboBox1.Door = false;
            this.comboBox1.DoorNum = 0;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.EEnabled = true;
            this.comboBox1.ForeColor = System.Drawing.Color.White;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Home = false;
            this.comboBox1.Man = false;
            this.comboBox1.ManualNum = 0;
            this.comboBox1.Name = "CiuqD6KJYt";
            this.comboBox1.TabStop = false;
            this.comboBox1.UserClass = PLC.Data.PLC.UserClass.Guest;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "PqgqLBKkKP");
            this.button1.Name = "PqgqLBKkKP";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // BatchChangeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchChangeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.BatchChangeForm_Load);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private MyNumericUpDown numericUpDown1;
        private MyNumericUpDown numericUpDown2;
        private MyNumericUpDown numericUpDown3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label5;
        private MyComboBox comboBox1;
    }
}
