using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Main;

partial class BatchChangeForm
{
    //Form Variable
    private System.ComponentModel.IContainer components;
    internal TableLayoutPanel TableLayoutPanel1;
    internal Panel Panel1;
    internal TableLayoutPanel TableLayoutPanel2;
    internal Label Label15;
    internal Label Label16;
    internal Label Label17;
    internal Label Label18;
    private IxroNix.Control.Control.MyNumericUpDown MyNumericUpDown2;
    private IxroNix.Control.Control.MyNumericUpDown MyNumericUpDown3;
    private IxroNix.Control.Control.MyNumericUpDown MyNumericUpDown1;
    internal Button Button1;
    internal Label Label13;
    private IxroNix.Control.Control.MyComboBox MyComboBox1;

    /// <summary>
    /// Disposes the designer-created components only when called from Dispose(), not from the
    /// finalizer, then lets the base form release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initialize
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        var resources = new HiddenResourceManager(typeof(BatchChangeForm));
        TableLayoutPanel1 = new TableLayoutPanel();
        Panel1 = new Panel();
        TableLayoutPanel2 = new TableLayoutPanel();
        Label13 = new Label();
        Label15 = new Label();
        Label16 = new Label();
        Label17 = new Label();
        Label18 = new Label();
        MyNumericUpDown2 = new IxroNix.Control.Control.MyNumericUpDown();
        MyNumericUpDown3 = new IxroNix.Control.Control.MyNumericUpDown();
        MyNumericUpDown1 = new IxroNix.Control.Control.MyNumericUpDown();
        MyComboBox1 = new IxroNix.Control.Control.MyComboBox();
        Button1 = new Button();
        TableLayoutPanel1.SuspendLayout();
        Panel1.SuspendLayout();
        TableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown2).BeginInit();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown3).BeginInit();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown1).BeginInit();
        SuspendLayout();
        // 
        // TableLayoutPanel1
        // 
        resources.ApplyResources(TableLayoutPanel1, "TableLayoutPanel1");
        TableLayoutPanel1.BackColor = Color.Transparent;
        TableLayoutPanel1.Controls.Add(Panel1, 0, 0);
        TableLayoutPanel1.Controls.Add(Button1, 1, 1);
        TableLayoutPanel1.Name = "TableLayoutPanel1";
        TableLayoutPanel1.ColumnCount = 2;
        TableLayoutPanel1.RowCount = 2;
        TableLayoutPanel1.Dock = DockStyle.Fill;
        // 
        // Panel1
        // 
        resources.ApplyResources(Panel1, "Panel1");
        TableLayoutPanel1.SetColumnSpan(Panel1, 2);
        Panel1.Controls.Add(TableLayoutPanel2);
        Panel1.Name = "Panel1";
        Panel1.Dock = DockStyle.Fill;
        // 
        // TableLayoutPanel2
        // 
        resources.ApplyResources(TableLayoutPanel2, "TableLayoutPanel2");
        TableLayoutPanel2.BackColor = Color.Transparent;
        TableLayoutPanel2.Controls.Add(Label13, 0, 0);
        TableLayoutPanel2.Controls.Add(Label15, 0, 1);
        TableLayoutPanel2.Controls.Add(Label16, 0, 2);
        TableLayoutPanel2.Controls.Add(Label17, 0, 3);
        TableLayoutPanel2.Controls.Add(Label18, 2, 3);
        TableLayoutPanel2.Controls.Add(MyNumericUpDown2, 1, 1);
        TableLayoutPanel2.Controls.Add(MyNumericUpDown3, 1, 2);
        TableLayoutPanel2.Controls.Add(MyNumericUpDown1, 1, 3);
        TableLayoutPanel2.Controls.Add(MyComboBox1, 1, 0);
        TableLayoutPanel2.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
        TableLayoutPanel2.Name = "TableLayoutPanel2";
        TableLayoutPanel2.ColumnCount = 3;
        TableLayoutPanel2.RowCount = 4;
        TableLayoutPanel2.Dock = DockStyle.Fill;
        // 
        // Label13
        // 
        resources.ApplyResources(Label13, "Label13");
        Label13.Name = "Label13";
        // 
        // Label15
        // 
        resources.ApplyResources(Label15, "Label15");
        Label15.Name = "Label15";
        // 
        // Label16
        // 
        resources.ApplyResources(Label16, "Label16");
        Label16.Name = "Label16";
        // 
        // Label17
        // 
        resources.ApplyResources(Label17, "Label17");
        Label17.Name = "Label17";
        // 
        // Label18
        // 
        resources.ApplyResources(Label18, "Label18");
        Label18.Name = "Label18";
        // 
        // MyNumericUpDown2
        // 
        resources.ApplyResources(MyNumericUpDown2, "MyNumericUpDown2");
        MyNumericUpDown2.BackColor = Color.DodgerBlue;
        MyNumericUpDown2.ClickEdit = true;
        MyNumericUpDown2.Door = false;
        MyNumericUpDown2.EEnabled = true;
        MyNumericUpDown2.ForeColor = Color.White;
        MyNumericUpDown2.Home = false;
        MyNumericUpDown2.Man = false;
        MyNumericUpDown2.MaxDifferent = 0;
        MyNumericUpDown2.Name = "MyNumericUpDown2";
        MyNumericUpDown2.ProgramNum = 0;
        MyNumericUpDown2.TabStop = false;
        MyNumericUpDown2.UserClass = Data.PLC.UserClass.Operator;
        MyNumericUpDown2.UnitNum = 0;
        MyNumericUpDown2.ValueChanged += MyNumericUpDown2_ValueChanged;
        // 
        // MyNumericUpDown3
        // 
        resources.ApplyResources(MyNumericUpDown3, "MyNumericUpDown3");
        MyNumericUpDown3.BackColor = Color.DodgerBlue;
        MyNumericUpDown3.ClickEdit = true;
        MyNumericUpDown3.Door = false;
        MyNumericUpDown3.EEnabled = true;
        MyNumericUpDown3.ForeColor = Color.White;
        MyNumericUpDown3.Home = false;
        MyNumericUpDown3.Man = false;
        MyNumericUpDown3.MaxDifferent = 0;
        MyNumericUpDown3.Name = "MyNumericUpDown3";
        MyNumericUpDown3.ProgramNum = 0;
        MyNumericUpDown3.TabStop = false;
        MyNumericUpDown3.UserClass = Data.PLC.UserClass.Operator;
        MyNumericUpDown3.UnitNum = 0;
        MyNumericUpDown3.ValueChanged += MyNumericUpDown3_ValueChanged;
        // 
        // MyNumericUpDown1
        // 
        resources.ApplyResources(MyNumericUpDown1, "MyNumericUpDown1");
        MyNumericUpDown1.BackColor = Color.DodgerBlue;
        MyNumericUpDown1.ClickEdit = true;
        MyNumericUpDown1.DecimalPlaces = 2;
        MyNumericUpDown1.Door = false;
        MyNumericUpDown1.EEnabled = true;
        MyNumericUpDown1.ForeColor = Color.White;
        MyNumericUpDown1.Home = false;
        MyNumericUpDown1.Man = false;
        MyNumericUpDown1.MaxDifferent = 0;
        MyNumericUpDown1.Name = "MyNumericUpDown1";
        MyNumericUpDown1.ProgramNum = 0;
        MyNumericUpDown1.TabStop = false;
        MyNumericUpDown1.UserClass = Data.PLC.UserClass.Operator;
        MyNumericUpDown1.UnitNum = 0;
        // 
        // MyComboBox1
        // 
        resources.ApplyResources(MyComboBox1, "MyComboBox1");
        MyComboBox1.BackColor = Color.DimGray;
        MyComboBox1.Door = false;
        MyComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        MyComboBox1.EEnabled = true;
        MyComboBox1.ForeColor = Color.White;
        MyComboBox1.FormattingEnabled = true;
        MyComboBox1.Home = false;
        MyComboBox1.Man = false;
        MyComboBox1.Name = "MyComboBox1";
        MyComboBox1.ProgramNum = 0;
        MyComboBox1.TabStop = false;
        MyComboBox1.UserClass = Data.PLC.UserClass.Operator;
        MyComboBox1.UnitNum = 0;
        MyComboBox1.SelectedIndexChanged += MyComboBox1_SelectedIndexChanged;
        // 
        // Button1
        // 
        resources.ApplyResources(Button1, "Button1");
        Button1.Name = "Button1";
        Button1.UseVisualStyleBackColor = false;
        Button1.Click += Button1_Click;
        // 
        // FormBatchChange
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(360, 190);
        Controls.Add(TableLayoutPanel1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormBatchChange";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += FormBatchChange_Load;
        TableLayoutPanel1.ResumeLayout(false);
        Panel1.ResumeLayout(false);
        TableLayoutPanel2.ResumeLayout(false);
        TableLayoutPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown2).EndInit();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown3).EndInit();
        ((System.ComponentModel.ISupportInitialize)MyNumericUpDown1).EndInit();
        ResumeLayout(false);

    }
}
