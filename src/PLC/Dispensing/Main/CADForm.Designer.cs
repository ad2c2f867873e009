namespace PLC.Dispensing.Main
{
    partial class CADForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADForm));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            myGroupBox5 = new PLC.Control.Control.MyGroupBox();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            checkBox2 = new PLC.Control.Control.MyCheckBox();
            checkBoxCyan = new PLC.Control.Control.MyCheckBox();
            checkBox19 = new PLC.Control.Control.MyCheckBox();
            checkBoxGreen = new PLC.Control.Control.MyCheckBox();
            checkBoxMagenta = new PLC.Control.Control.MyCheckBox();
            checkBoxYellow = new PLC.Control.Control.MyCheckBox();
            checkBoxBlue = new PLC.Control.Control.MyCheckBox();
            checkBoxRed = new PLC.Control.Control.MyCheckBox();
            myGroupBox3 = new PLC.Control.Control.MyGroupBox();
            tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            comboBox3 = new PLC.Control.Control.MyComboBox();
            label5 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            comboBox4 = new PLC.Control.Control.MyComboBox();
            comboBox5 = new PLC.Control.Control.MyComboBox();
            label3 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            numericUpDown1 = new PLC.Control.Control.MyNumericUpDown();
            numericUpDown2 = new PLC.Control.Control.MyNumericUpDown();
            numericUpDown3 = new PLC.Control.Control.MyNumericUpDown();
            comboBox1 = new PLC.Control.Control.MyComboBox();
            tool = new PLC.Control.Control.MyToolStrip();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButtonboth = new System.Windows.Forms.ToolStripButton();
            toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            imageViewer = new Vision.ImageViewer();
            statusStrip1 = new PLC.Control.Control.MyStatusStrip();
            toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.myGroupBox5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.myGroupBox3.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.tool.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tool, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.imageViewer, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.statusStrip1, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label1, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.myGroupBox5, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.myGroupBox3, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label12, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDown1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDown2, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDown3, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.comboBox1, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel3, 2);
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
            // myGroupBox5
            // 
            myGroupBox5.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            myGroupBox5.BorderColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.SetColumnSpan(myGroupBox5, 3);
            myGroupBox5.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(myGroupBox5, "myGroupBox5");
            myGroupBox5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            myGroupBox5.ForeColor = System.Drawing.Color.White;
            myGroupBox5.Name = "myGroupBox5";
            myGroupBox5.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.checkBox2, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxCyan, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.checkBox19, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxGreen, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxMagenta, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxYellow, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxBlue, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.checkBoxRed, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackColor = System.Drawing.Color.LightGray;
            this.checkBox2.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBox2.Door = false;
            this.checkBox2.DoorNum = 0;
            this.checkBox2.EEnabled = true;
            this.checkBox2.ForeColor = System.Drawing.Color.Black;
            this.checkBox2.Home = false;
            this.checkBox2.Man = false;
            this.checkBox2.ManualNum = 0;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabStop = false;
            this.checkBox2.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += this.checkBox2_CheckedChanged;
            // 
            // checkBoxCyan
            // 
            resources.ApplyResources(this.checkBoxCyan, "checkBoxCyan");
            this.checkBoxCyan.BackColor = System.Drawing.Color.Cyan;
            this.checkBoxCyan.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxCyan.Door = false;
            this.checkBoxCyan.DoorNum = 0;
            this.checkBoxCyan.EEnabled = true;
            this.checkBoxCyan.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.checkBoxCyan.Home = false;
            this.checkBoxCyan.Man = false;
            this.checkBoxCyan.ManualNum = 0;
            this.checkBoxCyan.Name = "checkBoxCyan";
            this.checkBoxCyan.TabStop = false;
            this.checkBoxCyan.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxCyan.UseVisualStyleBackColor = false;
            this.checkBoxCyan.CheckedChanged += this.checkBox4_CheckedChanged;
            // 
            // checkBox19
            // 
            resources.ApplyResources(this.checkBox19, "checkBox19");
            this.checkBox19.BackColor = System.Drawing.Color.White;
            this.checkBox19.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBox19.Door = false;
            this.checkBox19.DoorNum = 0;
            this.checkBox19.EEnabled = true;
            this.checkBox19.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.checkBox19.Home = false;
            this.checkBox19.Man = false;
            this.checkBox19.ManualNum = 0;
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.TabStop = false;
            this.checkBox19.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBox19.UseVisualStyleBackColor = false;
            this.checkBox19.CheckedChanged += this.checkBox19_CheckedChanged;
            // 
            // checkBoxGreen
            // 
            resources.ApplyResources(this.checkBoxGreen, "checkBoxGreen");
            this.checkBoxGreen.BackColor = System.Drawing.Color.Green;
            this.checkBoxGreen.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxGreen.Door = false;
            this.checkBoxGreen.DoorNum = 0;
            this.checkBoxGreen.EEnabled = true;
            this.checkBoxGreen.Home = false;
            this.checkBoxGreen.Man = false;
            this.checkBoxGreen.ManualNum = 0;
            this.checkBoxGreen.Name = "checkBoxGreen";
            this.checkBoxGreen.TabStop = false;
            this.checkBoxGreen.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxGreen.UseVisualStyleBackColor = false;
            this.checkBoxGreen.CheckedChanged += this.checkBox3_CheckedChanged;
            // 
            // checkBoxMagenta
            // 
            resources.ApplyResources(this.checkBoxMagenta, "checkBoxMagenta");
            this.checkBoxMagenta.BackColor = System.Drawing.Color.Magenta;
            this.checkBoxMagenta.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxMagenta.Door = false;
            this.checkBoxMagenta.DoorNum = 0;
            this.checkBoxMagenta.EEnabled = true;
            this.checkBoxMagenta.Home = false;
            this.checkBoxMagenta.Man = false;
            this.checkBoxMagenta.ManualNum = 0;
            this.checkBoxMagenta.Name = "checkBoxMagenta";
            this.checkBoxMagenta.TabStop = false;
            this.checkBoxMagenta.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxMagenta.UseVisualStyleBackColor = false;
            this.checkBoxMagenta.CheckedChanged += this.checkBox6_CheckedChanged;
            // 
            // checkBoxYellow
            // 
            resources.ApplyResources(this.checkBoxYellow, "checkBoxYellow");
            this.checkBoxYellow.BackColor = System.Drawing.Color.Yellow;
            this.checkBoxYellow.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxYellow.Door = false;
            this.checkBoxYellow.DoorNum = 0;
            this.checkBoxYellow.EEnabled = true;
            this.checkBoxYellow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.checkBoxYellow.Home = false;
            this.checkBoxYellow.Man = false;
            this.checkBoxYellow.ManualNum = 0;
            this.checkBoxYellow.Name = "checkBoxYellow";
            this.checkBoxYellow.TabStop = false;
            this.checkBoxYellow.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxYellow.UseVisualStyleBackColor = false;
            this.checkBoxYellow.CheckedChanged += this.checkBox5_CheckedChanged;
            // 
            // checkBoxBlue
            // 
            resources.ApplyResources(this.checkBoxBlue, "checkBoxBlue");
            this.checkBoxBlue.BackColor = System.Drawing.Color.Blue;
            this.checkBoxBlue.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxBlue.Door = false;
            this.checkBoxBlue.DoorNum = 0;
            this.checkBoxBlue.EEnabled = true;
            this.checkBoxBlue.Home = false;
            this.checkBoxBlue.Man = false;
            this.checkBoxBlue.ManualNum = 0;
            this.checkBoxBlue.Name = "checkBoxBlue";
            this.checkBoxBlue.TabStop = false;
            this.checkBoxBlue.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxBlue.UseVisualStyleBackColor = false;
            this.checkBoxBlue.CheckedChanged += this.checkBox13_CheckedChanged;
            // 
            // checkBoxRed
            // 
            resources.ApplyResources(this.checkBoxRed, "checkBoxRed");
            this.checkBoxRed.BackColor = System.Drawing.Color.Red;
            this.checkBoxRed.CustomForeColor = System.Drawing.Color.Empty;
            this.checkBoxRed.Door = false;
            this.checkBoxRed.DoorNum = 0;
            this.checkBoxRed.EEnabled = true;
            this.checkBoxRed.Home = false;
            this.checkBoxRed.Man = false;
            this.checkBoxRed.ManualNum = 0;
            this.checkBoxRed.Name = "checkBoxRed";
            this.checkBoxRed.TabStop = false;
            this.checkBoxRed.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.checkBoxRed.UseVisualStyleBackColor = false;
            this.checkBoxRed.CheckedChanged += this.checkBox8_CheckedChanged;
            // 
            // myGroupBox3
            // 
            myGroupBox3.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            myGroupBox3.BorderColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.SetColumnSpan(myGroupBox3, 3);
            myGroupBox3.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(myGroupBox3, "myGroupBox3");
            myGroupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            myGroupBox3.ForeColor = System.Drawing.Color.White;
            myGroupBox3.Name = "myGroupBox3";
            myGroupBox3.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.comboBox3, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.comboBox4, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.comboBox5, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel8.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // comboBox3
            // 
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.BackColor = System.Drawing.Color.DimGray;
            this.comboBox3.Door = false;
            this.comboBox3.DoorNum = 0;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.EEnabled = true;
            this.comboBox3.ForeColor = System.Drawing.Color.White;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Home = false;
            this.comboBox3.LogName = "comboBox4";
            this.comboBox3.Man = false;
            this.comboBox3.ManualNum = 0;
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.TabStop = false;
            this.comboBox3.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.comboBox3.SelectedIndexChanged += this.comboBox5_SelectedIndexChanged;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboBox4
            // 
            resources.ApplyResources(this.comboBox4, "comboBox4");
            this.comboBox4.BackColor = System.Drawing.Color.DimGray;
            this.comboBox4.Door = false;
            this.comboBox4.DoorNum = 0;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.EEnabled = true;
            this.comboBox4.ForeColor = System.Drawing.Color.White;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Home = false;
            this.comboBox4.LogName = "comboBox4";
            this.comboBox4.Man = false;
            this.comboBox4.ManualNum = 0;
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.TabStop = false;
            this.comboBox4.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.comboBox4.SelectedIndexChanged += this.comboBox4_SelectedIndexChanged;
            // 
            // comboBox5
            // 
            resources.ApplyResources(this.comboBox5, "comboBox5");
            this.comboBox5.BackColor = System.Drawing.Color.DimGray;
            this.comboBox5.Door = false;
            this.comboBox5.DoorNum = 0;
            this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox5.EEnabled = true;
            this.comboBox5.ForeColor = System.Drawing.Color.White;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Home = false;
            this.comboBox5.Items.AddRange(new object[] {
            resources.GetString("comboBox5.Items"),
            resources.GetString("comboBox5.Items1")});
            this.comboBox5.LogName = "comboBox5";
            this.comboBox5.Man = false;
            this.comboBox5.ManualNum = 0;
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.TabStop = false;
            this.comboBox5.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.comboBox5.SelectedIndexChanged += this.comboBox3_SelectedIndexChanged;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown1.ClickEdit = true;
            this.numericUpDown1.DecimalPlaces = 2;
            this.numericUpDown1.Door = false;
            this.numericUpDown1.DoorNum = 0;
            this.numericUpDown1.EEnabled = true;
            this.numericUpDown1.ForeColor = System.Drawing.Color.White;
            this.numericUpDown1.Home = false;
            this.numericUpDown1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Man = false;
            this.numericUpDown1.ManualNum = 0;
            this.numericUpDown1.MaxDifferent = 0D;
            this.numericUpDown1.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 2000000000, 0, 0, -2147483648 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.TabStop = false;
            this.numericUpDown1.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.numericUpDown1.ValueChanged += this.numericUpDown1_ValueChanged;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown2.ClickEdit = true;
            this.numericUpDown2.DecimalPlaces = 2;
            this.numericUpDown2.Door = false;
            this.numericUpDown2.DoorNum = 0;
            this.numericUpDown2.EEnabled = true;
            this.numericUpDown2.ForeColor = System.Drawing.Color.White;
            this.numericUpDown2.Home = false;
            this.numericUpDown2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Man = false;
            this.numericUpDown2.ManualNum = 0;
            this.numericUpDown2.MaxDifferent = 0D;
            this.numericUpDown2.Maximum = new decimal(new int[] { 2000000000, 0, 0, 0 });
            this.numericUpDown2.Minimum = new decimal(new int[] { 2000000000, 0, 0, -2147483648 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.TabStop = false;
            this.numericUpDown2.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.numericUpDown2.ValueChanged += this.numericUpDown2_ValueChanged;
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.BackColor = System.Drawing.Color.DodgerBlue;
            this.numericUpDown3.ClickEdit = true;
            this.numericUpDown3.DecimalPlaces = 2;
            this.numericUpDown3.Door = false;
            this.numericUpDown3.DoorNum = 0;
            this.numericUpDown3.EEnabled = true;
            this.numericUpDown3.ForeColor = System.Drawing.Color.White;
            this.numericUpDown3.Home = false;
            this.numericUpDown3.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            resources.ApplyResources(this.numericUpDown3, "numericUpDown3");
            this.numericUpDown3.Man = false;
            this.numericUpDown3.ManualNum = 0;
            this.numericUpDown3.MaxDifferent = 0D;
            this.numericUpDown3.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.TabStop = false;
            this.numericUpDown3.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.numericUpDown3.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.DimGray;
            this.comboBox1.Door = false;
            this.comboBox1.DoorNum = 0;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.EEnabled = true;
            this.comboBox1.ForeColor = System.Drawing.Color.White;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Home = false;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.LogName = "comboBox1";
            this.comboBox1.Man = false;
            this.comboBox1.ManualNum = 0;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.TabStop = false;
            this.comboBox1.UserClass = PLC.Data.PLC.UserClass.USER_BEGIN;
            this.comboBox1.SelectedIndexChanged += this.comboBox2_SelectedIndexChanged;
            // 
            // tool
            // 
            this.tool.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tool.ForeColor = System.Drawing.Color.White;
            this.tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton5,
            this.toolStripSeparator1,
            this.toolStripButtonboth,
            this.toolStripButton4,
            this.toolStripButton3,
            this.toolStripButton2});
            resources.ApplyResources(this.tool, "tool");
            this.tool.Name = "tool";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.ForeColor = System.Drawing.Color.White;
            this.toolStripButton1.Image = global::PLC.Dispensing.Properties.Resources.残留品保管場所;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += this.toolStripButton1_Click;
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.ForeColor = System.Drawing.Color.White;
            this.toolStripButton5.Image = global::PLC.Dispensing.Properties.Resources.WriteRole;
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += this.tool1_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.White;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonboth
            // 
            this.toolStripButtonboth.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButtonboth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonboth.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.toolStripButtonboth, "toolStripButtonboth");
            this.toolStripButtonboth.Name = "toolStripButtonboth";
            this.toolStripButtonboth.Click += this.toolStripButton3_Click;
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.ForeColor = System.Drawing.Color.White;
            this.toolStripButton4.Image = global::PLC.Dispensing.Properties.Resources.自适应;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Click += this.toolStripButton4_Click;
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.ForeColor = System.Drawing.Color.White;
            this.toolStripButton3.Image = global::PLC.Dispensing.Properties.Resources._100PercentZoom;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += this.toolStripButtonboth_Click;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.ForeColor = System.Drawing.Color.White;
            this.toolStripButton2.Image = global::PLC.Dispensing.Properties.Resources.ZoomOut;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += this.toolStripButton5_Click;
            // 
            // imageViewer
            // 
            this.imageViewer.ActiveTool = global::Vision.ImageViewer.ViewerTools.Pan;
            this.imageViewer.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            resources.ApplyResources(this.imageViewer, "imageViewer");
            this.imageViewer.LimitMinZoom = false;
            this.imageViewer.Name = "imageViewer";
            this.imageViewer.OverlayAutoDel = false;
            this.imageViewer.ShowImageInfo = false;
            this.imageViewer.Zoom = 1D;
            this.imageViewer.ZoomToFit = true;
            this.imageViewer.ImageZoomed += this.ImageViewer_ImageZoomed;
            this.imageViewer.ImageMouseMove += this.imageViewer_ImageMouseMove;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tableLayoutPanel1.SetColumnSpan(this.statusStrip1, 2);
            this.statusStrip1.ForeColor = System.Drawing.Color.White;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // Form2
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "Form2";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.myGroupBox5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.myGroupBox3.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            this.tool.ResumeLayout(false);
            this.tool.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Vision.ImageViewer imageViewer;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label2;
        internal Control.Control.MyGroupBox myGroupBox5;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        internal Control.Control.MyGroupBox myGroupBox3;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label label12;
        private Control.Control.MyStatusStrip statusStrip1;
        private Control.Control.MyNumericUpDown numericUpDown1;
        private Control.Control.MyCheckBox checkBox2;
        private Control.Control.MyCheckBox checkBoxCyan;
        private Control.Control.MyCheckBox checkBox19;
        private Control.Control.MyCheckBox checkBoxGreen;
        private Control.Control.MyCheckBox checkBoxMagenta;
        private Control.Control.MyCheckBox checkBoxYellow;
        private Control.Control.MyCheckBox checkBoxBlue;
        private Control.Control.MyCheckBox checkBoxRed;
        private Control.Control.MyComboBox comboBox4;
        private Control.Control.MyComboBox comboBox5;
        private Control.Control.MyNumericUpDown numericUpDown2;
        private Control.Control.MyNumericUpDown numericUpDown3;
        private Control.Control.MyComboBox comboBox1;
        internal System.Windows.Forms.ToolStripButton toolStripButtonboth;
        internal System.Windows.Forms.ToolStripButton toolStripButton4;
        internal System.Windows.Forms.ToolStripButton toolStripButton3;
        internal System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        internal System.Windows.Forms.ToolStripButton toolStripButton1;
        internal System.Windows.Forms.ToolStripButton toolStripButton5;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Control.Control.MyComboBox comboBox3;
        internal System.Windows.Forms.Label label3;
        private PLC.Control.Control.MyToolStrip tool;
    }
}
