/*
 * A dialog for editing twelve Z height offsets, one for each 30-degree rotation step. The caller
 * must set Z_Offset to an array of at least twelve values before the form loads, and may set
 * InputControl and InputControlOffset. On load, the form places itself beside that control, fills
 * the angle list with 0 to 330, and shows the offset for the first angle. From then on, edits in
 * the numeric box write straight into Z_Offset at the selected angle, and picking another angle
 * reloads the box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroNix.DispensingEx;
using static IxroNix.Control.Main.Language;
using IxroNix.Control.Forms;
using IxroNix.Control.Control;
using static IxroNix.Data.PLC;
using IxroNix.Data.Main;
using static IxroNix.Dispensing.Dis.Dispensing;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.DisArc
{
    /// <summary>
    /// Form for editing your height offset.
    /// </summary>
    public class OffsetEditForm : PLCForm
    {
        public OffsetEditForm()
        {
            InitializeComponent();
        }

        #region Events, handlers and delegate functions
        /// <summary>
        /// 初始化设置
        /// 弹出位置
        /// </summary>
        private void OffsetEdit_Load(object sender, EventArgs e)
        {

            if (InputControl != null)
            {
                Point point = ControlLocation(InputControl);
                point.Offset(InputControlOffset.X, InputControlOffset.Y);

                // If the form plus the control and a 30-pixel margin would pass the right screen
                // edge, the form opens to the left. For example, with a 1920 screen, a 300 form
                // and a 100 control, the limit is 1490, so a point at 1600 moves to 1300.
                if (point.X > CurrentScreen.Bounds.Width - Width - InputControl.Width - 30)
                {
                    point.X -= Width;
                    if (point.X < 0)
                        point.X = 0;
                }
                else
                {
                    point.X += InputControl.Width + 10;
                }
                // The same check runs vertically, moving the form up by its height near the bottom
                // edge.
                if (point.Y > CurrentScreen.Bounds.Height - Height - 30)
                {
                    point.Y -= Height;
                    if (point.Y < 0)
                        point.Y = 0;
                }

                StartPosition = FormStartPosition.Manual;
                Location = point;
            }
            else
                StartPosition = FormStartPosition.CenterScreen;

            CbRotationAngle.Items.Clear();
            for (int i = 0; i < 12; i++)
                CbRotationAngle.Items.Add(i * 30);

            // This assignment fires SelectedIndexChanged while can is still false, so nothing is
            // loaded there, and the next line loads the value explicitly.
            CbRotationAngle.SelectedIndex = 0;
            // NumericUpDown throws if the stored offset lies outside the Minimum and Maximum set
            // in InitializeComponent.
            NUDMeasH.Value = (decimal)Z_Offset[CbRotationAngle.SelectedIndex];

            can = true;
        }

        /// <summary>
        /// Adds each parent's Location up to the top-level form, so borders and title bars are not
        /// counted.
        /// </summary>
        private static Point ControlLocation(System.Windows.Forms.Control Con)
        {
            Point point = Con.Location;
            while (Con.Parent != null)
            {
                Con = Con.Parent;
                point.Offset(Con.Location);
            }
            return point;
        }

        private void ReSizeBtn_Click(object sender, EventArgs e)
        {
            if (IxroNix.Control.Main.Language.MessageBox.Show(this, new IxroNix.Control.Main.Language.Message("是否确认重置数值？", Conversion.MessageLine(99834), "确定", "取消","Reset", "Cancel"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Reset swaps in a new zero-filled array, so a caller still holding the old array
                // reference does not see the reset and must read Z_Offset back.
                Z_Offset = new double[12];
                NUDMeasH.Value = (decimal)Z_Offset[CbRotationAngle.SelectedIndex];
            }
        }

        private void NUDMeasH_ValueChanged(Object sender, EventArgs e)
        {
            // The can flag keeps value events from writing into Z_Offset before Load has set up
            // the angle list.
            if (can && CbRotationAngle.SelectedIndex >= 0)
                Z_Offset[CbRotationAngle.SelectedIndex] = (double)NUDMeasH.Value;
        }

        private void CbRotationAngle_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (can && CbRotationAngle.SelectedIndex >= 0)
                NUDMeasH.Value = (decimal)Z_Offset[CbRotationAngle.SelectedIndex];
        }

        #endregion

        #region Code for disposal of the control

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// 输入控件偏移量
        /// </summary>
        public Point InputControlOffset = new Point(0, 0);
        /// <summary>
        /// 输入控件指针
        /// </summary>
        public System.Windows.Forms.Control InputControl;
        /// <summary>
        /// Z轴高度补偿值[Degree]
        /// </summary>
        public double[] Z_Offset;
        /// <summary>
        /// 是否可以修改
        /// </summary>
        bool can;
        /// <summary>
        /// Designer linked stuff, do not touch.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label offset;
        private MyToolStrip toolToolStrip;
        /// <summary>
        /// The numeric and combo event handlers are attached here, before Load sets can.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(OffsetEditForm));
            this.offset = new System.Windows.Forms.Label();
            this.toolToolStrip = new IxroNix.Control.Control.MyToolStrip();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.label13 = new System.Windows.Forms.Label();
            this.NUDMeasH = new IxroNix.Control.Control.MyNumericUpDown();
            this.CbRotationAngle = new IxroNix.Control.Control.MyComboBox();
            this.toolToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMeasH)).BeginInit();
            this.SuspendLayout();
            // 
            // offset
            // 
            resources.ApplyResources(this.offset, "offset");
            this.offset.Name = "offset";
            // 
            // toolToolStrip
            // 
            resources.ApplyResources(this.toolToolStrip, "toolToolStrip");
            this.toolToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolToolStrip.ForeColor = System.Drawing.Color.White;
            this.toolToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDelete});
            this.toolToolStrip.Name = "toolToolStrip";
            // 
            // toolStripDelete
            // 
            resources.ApplyResources(this.toolStripDelete, "toolStripDelete");
            this.toolStripDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.toolStripDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDelete.ForeColor = System.Drawing.Color.White;
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Click += new System.EventHandler(this.ReSizeBtn_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // NUDMeasH
            // 
            resources.ApplyResources(this.NUDMeasH, "NUDMeasH");
            this.NUDMeasH.BackColor = System.Drawing.Color.DodgerBlue;
            this.NUDMeasH.ClickEdit = true;
            this.NUDMeasH.DecimalPlaces = 3;
            this.NUDMeasH.Door = false;
            this.NUDMeasH.ProgramNum = 0;
            this.NUDMeasH.EEnabled = true;
            this.NUDMeasH.ForeColor = System.Drawing.Color.White;
            this.NUDMeasH.Home = false;
            this.NUDMeasH.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.NUDMeasH.Man = false;
            this.NUDMeasH.UnitNum = 0;
            this.NUDMeasH.MaxDifferent = 0D;
            this.NUDMeasH.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            65536});
            this.NUDMeasH.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            -2147418112});
            this.NUDMeasH.Name = "NUDMeasH";
            this.NUDMeasH.TabStop = false;
            this.NUDMeasH.UserClass = UserClass.Administrators;
            this.NUDMeasH.ValueChanged += new System.EventHandler(this.NUDMeasH_ValueChanged);
            // 
            // CbRotationAngle
            // 
            resources.ApplyResources(this.CbRotationAngle, "CbRotationAngle");
            this.CbRotationAngle.BackColor = System.Drawing.Color.DimGray;
            this.CbRotationAngle.Door = false;
            this.CbRotationAngle.ProgramNum = 0;
            this.CbRotationAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbRotationAngle.EEnabled = true;
            this.CbRotationAngle.ForeColor = System.Drawing.Color.White;
            this.CbRotationAngle.FormattingEnabled = true;
            this.CbRotationAngle.Home = false;
            this.CbRotationAngle.Man = false;
            this.CbRotationAngle.UnitNum = 0;
            this.CbRotationAngle.Name = "CbRotationAngle";
            this.CbRotationAngle.TabStop = false;
            this.CbRotationAngle.UserClass = UserClass.Administrators;
            this.CbRotationAngle.SelectedIndexChanged += new System.EventHandler(this.CbRotationAngle_SelectedIndexChanged);
            // 
            // OffsetEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.Controls.Add(this.CbRotationAngle);
            this.Controls.Add(this.NUDMeasH);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.toolToolStrip);
            this.Controls.Add(this.offset);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OffsetEditForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.OffsetEdit_Load);
            this.toolToolStrip.ResumeLayout(false);
            this.toolToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NUDMeasH)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private MyComboBox CbRotationAngle;
        private MyNumericUpDown NUDMeasH;
        private Label label13;
        private ToolStripButton toolStripDelete;
    }
}
