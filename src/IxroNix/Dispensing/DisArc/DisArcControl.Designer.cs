namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcControl
    {
        /// <summary>
        /// 左侧为程序编辑器，右侧为相机（选通道、触发、启用、清除 ROI）、胶水计时与 A/B 平台的示教移动按钮。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(DisArcControl));
            this.components = new System.ComponentModel.Container();
            this.ButtonImageList = new System.Windows.Forms.ImageList(this.components);
            this.CamimageList = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.DisEdit = new IxroNix.Dispensing.DisArc.DisArcEdit();
            this.监控panel = new System.Windows.Forms.Panel();
            this.c_NdividualImage1 = new QuintinAvision.C_NdividualImage();
            this.cb_ProjectNum = new IxroNix.Control.Control.MyComboBox();
            this.buttonOpenPic = new IxroNix.Control.Control.MyButton();
            this.btnUse = new IxroNix.Control.Control.MyButton();
            this.btnRest = new IxroNix.Control.Control.MyButton();
            this.U间隔 = new IxroNix.Control.Control.PLCComboBox();
            this.胶剩余 = new System.Windows.Forms.Label();
            this.胶预热 = new System.Windows.Forms.Label();
            this.pAGo = new IxroNix.Control.Control.PLCButton();
            this.pBGo = new IxroNix.Control.Control.PLCButton();
            this.glueTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.监控panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.DisEdit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.监控panel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DisEdit
            // 
            this.DisEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisEdit.Margin = new System.Windows.Forms.Padding(0);
            this.DisEdit.Name = "DisEdit";
            // 
            // 监控panel
            // 
            this.监控panel.Controls.Add(this.c_NdividualImage1);
            this.监控panel.Controls.Add(this.cb_ProjectNum);
            this.监控panel.Controls.Add(this.buttonOpenPic);
            this.监控panel.Controls.Add(this.btnUse);
            this.监控panel.Controls.Add(this.btnRest);
            this.监控panel.Controls.Add(this.U间隔);
            this.监控panel.Controls.Add(this.胶剩余);
            this.监控panel.Controls.Add(this.胶预热);
            this.监控panel.Controls.Add(this.pAGo);
            this.监控panel.Controls.Add(this.pBGo);
            this.监控panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.监控panel.Name = "监控panel";
            this.c_NdividualImage1.Location = new System.Drawing.Point(8, 8);
            this.c_NdividualImage1.Name = "c_NdividualImage1";
            this.c_NdividualImage1.Size = new System.Drawing.Size(40, 24);
            this.c_NdividualImage1.TextStr = 1;
            this.c_NdividualImage1.ValueChanged += new System.EventHandler(this.UpdateCameraCheck);
            this.cb_ProjectNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ProjectNum.Location = new System.Drawing.Point(56, 8);
            this.cb_ProjectNum.Name = "cb_ProjectNum";
            this.cb_ProjectNum.Size = new System.Drawing.Size(150, 24);
            this.buttonOpenPic.Location = new System.Drawing.Point(8, 40);
            this.buttonOpenPic.Name = "buttonOpenPic";
            this.buttonOpenPic.Size = new System.Drawing.Size(64, 32);
            resources.ApplyResources(this.buttonOpenPic, "buttonOpenPic");
            this.buttonOpenPic.Click += new System.EventHandler(this.buttonOpenPic_Click);
            this.btnUse.Location = new System.Drawing.Point(80, 40);
            this.btnUse.Name = "btnUse";
            this.btnUse.Size = new System.Drawing.Size(64, 32);
            resources.ApplyResources(this.btnUse, "btnUse");
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            this.btnRest.Location = new System.Drawing.Point(152, 40);
            this.btnRest.Name = "btnRest";
            this.btnRest.Size = new System.Drawing.Size(64, 32);
            resources.ApplyResources(this.btnRest, "btnRest");
            this.btnRest.Click += new System.EventHandler(this.btnRest_Click);
            this.U间隔.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.U间隔.Location = new System.Drawing.Point(8, 80);
            this.U间隔.Name = "U间隔";
            this.U间隔.Size = new System.Drawing.Size(64, 24);
            this.胶剩余.AutoSize = true;
            this.胶剩余.Location = new System.Drawing.Point(8, 112);
            this.胶剩余.Name = "胶剩余";
            this.胶剩余.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ResetGlueRemaining);
            this.胶预热.AutoSize = true;
            this.胶预热.Location = new System.Drawing.Point(8, 136);
            this.胶预热.Name = "胶预热";
            this.胶预热.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ResetGluePreheat);
            this.pAGo.Location = new System.Drawing.Point(8, 168);
            this.pAGo.Name = "pAGo";
            this.pAGo.Size = new System.Drawing.Size(64, 32);
            resources.ApplyResources(this.pAGo, "pAGo");
            // A/B 平台的 Go：在编辑器中选该胶头，按住时移到选中指令的位置（同 btnOpen）
            this.pAGo.WriteEnabled = false;
            this.pAGo.MouseDown += (sender, e) => { if (this.pAGo.EEnabled) { this.DisEdit.DisNum.SelectedIndex = 0; this.DisEdit.Go_MouseDown(sender, e); } };
            this.pAGo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisEdit.Go_MouseUp);
            this.pAGo.MouseLeave += new System.EventHandler(this.DisEdit.Go_MouseLeave);
            this.pBGo.Location = new System.Drawing.Point(80, 168);
            this.pBGo.Name = "pBGo";
            this.pBGo.Size = new System.Drawing.Size(64, 32);
            resources.ApplyResources(this.pBGo, "pBGo");
            this.pBGo.WriteEnabled = false;
            this.pBGo.MouseDown += (sender, e) => { if (this.pBGo.EEnabled) { this.DisEdit.DisNum.SelectedIndex = 1; this.DisEdit.Go_MouseDown(sender, e); } };
            this.pBGo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisEdit.Go_MouseUp);
            this.pBGo.MouseLeave += new System.EventHandler(this.DisEdit.Go_MouseLeave);
            // 
            // glueTimer：每秒刷新胶水剩余/预热时间
            // 
            this.glueTimer.Enabled = true;
            this.glueTimer.Interval = 1000;
            this.glueTimer.Tick += (sender, e) => this.UpdateGlueTimes(null);
            // 
            // DisArcControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DisArcControl";
            this.Size = new System.Drawing.Size(800, 520);
            this.Load += new System.EventHandler(this.DisArcControl_Load);
            this.Resize += new System.EventHandler(this.RefreshDisplay);
            this.监控panel.ResumeLayout(false);
            this.监控panel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer glueTimer;
    }
}
