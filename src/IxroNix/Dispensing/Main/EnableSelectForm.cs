/*
 * Shows the coating-point enable grid (the EnableSelect control enableSelect1) in a dialog. It
 * places itself beside the control that opened it, clamped to the current screen, and routes
 * toolbar clicks, Ctrl-key state and context-menu commands to enableSelect1. The context menu
 * writes a value entered on the shared NumPad into the X or Y offset of every selected cell, in
 * either the DJArrayK or the DJArray set, chosen by IsKuka. InputControl and InputControlOffset
 * must be set before the form loads, or it opens centred.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static IxroNix.Control.Main.Language;
using static IxroNix.Control.Main.Base;
using IxroNix.Control.Forms;

namespace IxroNix.Dispensing.Main
{
    /// <summary>
    /// 塗布箇所の有効無効設定メッセージボックス
    /// </summary>
    public partial class EnableSelectForm : PLCForm
    {
        /// <summary>
        /// 呼び出し元のコントロール
        /// </summary>
        public System.Windows.Forms.Control InputControl = null;
        /// <summary>
        /// Added to the computed screen position of InputControl before the left/right and up/down
        /// placement decisions are made.
        /// </summary>
        public Point InputControlOffset;

        /// <summary>
        /// Forwarded to enableSelect1, so both always agree; the offset editors use it to pick
        /// DJArrayK.Offset over DJArray.Offset.
        /// </summary>
        internal bool IsKuka
        {
            get { return enableSelect1.IsKuka; }
            set { enableSelect1.IsKuka = value; }
        }

        public EnableSelectForm()
        {
            //
            // Required designer variables.
            //
            InitializeComponent();
        }


        /// <summary>
        /// ローディング時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnableSelectForm_Load(object sender, EventArgs e)
        {
            if (InputControl != null)
            {
                // Start from the screen point of InputControl's top-left corner, found by summing
                // Locations up the parent chain.
                Point par = GetPointInScreen(InputControl);
                par.Offset(InputControlOffset.X, InputControlOffset.Y);
                // If the control is too close to the right edge, the form goes to its left;
                // otherwise it goes 10 px to its right. Example: screen width 1920, form Width
                // 420, control Width 100 gives a threshold of 1370. At X 1500 the form moves to
                // 1080, so its right edge meets the control's left edge. At X 600 it goes to 710.
                if (par.X > CurrentScreen.Bounds.Width - Width - (InputControl.Width) - 30)
                {
                    par.X -= Width;
                    if (par.X < 0)
                    {
                        par.X = 0;
                    }
                }
                else
                {
                    par.X = par.X + InputControl.Width + 10;
                }
                // The vertical check only moves the form up. Example: screen height 1080 and form
                // Height 364 give a threshold of 686, so Y 800 becomes 436, and a negative result
                // is clamped to 0.
                if (par.Y > CurrentScreen.Bounds.Height - Height - 30)
                {
                    par.Y -= Height;
                    if (par.Y < 0) par.Y = 0;
                }
                // Manual start position is required; otherwise WinForms ignores the Location
                // assigned during Load.
                StartPosition = FormStartPosition.Manual;
                Location = par;
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
        }


        /// <summary>
        /// Adds each ancestor's Location to the control's own, ending at the top-level form, whose
        /// Location is in screen coordinates. Borders and title-bar height are not added.
        /// </summary>
        private static Point GetPointInScreen(System.Windows.Forms.Control control)
        {
            Point par = control.Location;
            while (control.Parent != null)
            {
                control = control.Parent;
                par.Offset(control.Location);
            }
            return par;
        }


        /// <summary>
        /// すべて有効ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allEnableButton_Click(object sender, EventArgs e)
        {
            enableSelect1.AllEnable();
        }


        /// <summary>
        /// すべて無効ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allCancelButton_Click(object sender, EventArgs e)
        {
            enableSelect1.AllCancelEnable();
        }


        /// <summary>
        /// すべて反転ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allInvertButton_Click(object sender, EventArgs e)
        {
            enableSelect1.AllInvertEnable();
        }


        /// <summary>
        /// すべて選択ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allSelectButton_Click(object sender, EventArgs e)
        {
            enableSelect1.AllSelect();
        }


        /// <summary>
        /// 選択解除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectCancelButton_Click(object sender, EventArgs e)
        {
            enableSelect1.CancelSelect();
        }


        /// <summary>
        /// 選択反転ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectInvertButton_Click(object sender, EventArgs e)
        {
            enableSelect1.InvertSelect();
        }


        /// <summary>
        /// 各キー入力処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnableSelectForm_KeyDown(object sender, KeyEventArgs e)
        {
            // コントロールキーON
            enableSelect1.IsControl = e.Control;
            // KeyPreview is on, so the form sees keys before the grid does. The toolbar toggle
            // mirrors the Ctrl state so the user can see it.
            controlButton.Checked = enableSelect1.IsControl;
        }


        /// <summary>
        /// Any key release clears the Ctrl state, not only the Ctrl key itself.
        /// </summary>
        private void EnableSelectForm_KeyUp(object sender, KeyEventArgs e)
        {
            // コントロールキーOFF
            enableSelect1.IsControl = false;
            controlButton.Checked = enableSelect1.IsControl;
        }


        /// <summary>
        /// Lets a touch user latch Ctrl mode without a keyboard; the next KeyUp clears it.
        /// </summary>
        private void controlButton_Click(object sender, EventArgs e)
        {
            enableSelect1.IsControl = !enableSelect1.IsControl;
            controlButton.Checked = enableSelect1.IsControl;
        }


        private void okButton_Click(object sender, EventArgs e)
        {
            // The text is built from localized message keys. Only a Yes answer calls ResetOffset;
            // No or closing the box changes nothing.
            if (IxroNix.Control.Main.Language.MessageBox.Show(this,
                           new IxroNix.Control.Main.Language.Message("CONFIRM",
                           "RERUN_SERCH_OF_STARTPOINT_OF_COMAND",
                           "TOP_OFFSET",
                           "INITIALIZE_DIALOG",
                           "YES",
                           "NO"),
                           MessageBoxButtons.YesNo,
                           MessageBoxIcon.Question,
                           MessageBoxDefaultButton.Button1) ==
                           System.Windows.Forms.DialogResult.Yes)
            {
                enableSelect1.ResetOffset();
            }
        }


        /// <summary>
        /// Runs when the context menu opens. It enables both offset items only if at least one cell
        /// in selectIndex is true. The outer break stops the scan at the first hit.
        /// </summary>
        private void dispensingEnableSelectForm_EnabledSelectContentMenu1_Opened(object sender, EventArgs e)
        {
            bool flag = false;
            int xmax = enableSelect1.selectIndex.GetLength(0);
            int ymax = enableSelect1.selectIndex.GetLength(1);
            for (int ix = 0; ix < xmax; ix++)
            {
                for (int iy = 0; iy < ymax; iy++)
                {
                    if (enableSelect1.selectIndex[ix, iy])
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    break;
                }
            }
            magUpToolStripMenuItem.Enabled = flag;
            magDownToolStripMenuItem.Enabled = flag;
        }


        private void magUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // NumPad is shared static state, so every limit is reassigned before each ShowDialog.
            // The range is -1.0 to 1.0 with 2 decimals, and the initial value is 0. AddrMaxMin -1
            // and CauseEN false are passed as they stand.
            NumPad.MAX = 1.0;
            NumPad.MIN = -1.0;
            NumPad.AddrMaxMin = -1;
            NumPad.InputControl = this;
            NumPad.CauseEN = false;
            NumPad.Float_Num = 2;
            NumPad.MaxDifferent = 0.0;
            NumPad.SourceValue = 0;

            // Cancel leaves all offsets untouched. On OK the same value is written to the X of
            // every selected cell.
            if (NumPad.ShowDialog(FindForm()) == DialogResult.OK)
            {
                int xmax = enableSelect1.selectIndex.GetLength(0);
                int ymax = enableSelect1.selectIndex.GetLength(1);
                for (int ix = 0; ix < xmax; ix++)
                {
                    for (int iy = 0; iy < ymax; iy++)
                    {
                        if (enableSelect1.selectIndex[ix, iy])
                        {
                            (IsKuka ? enableSelect1.DJArrayK.Offset : enableSelect1.DJArray.Offset)[ix, iy].X = (double)(float)NumPad.NumOutput;
                        }
                    }
                }
                // Forces the grid to repaint with the new offsets.
                enableSelect1.Invalidate();
            }
        }


        /// <summary>
        /// Same as the X editor, but it writes the entered value to the Y component of each
        /// selected cell's offset.
        /// </summary>
        private void magDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NumPad.MAX = 1.0;
            NumPad.MIN = -1.0;
            NumPad.AddrMaxMin = -1;
            NumPad.InputControl = this;
            NumPad.CauseEN = false;
            NumPad.Float_Num = 2;
            NumPad.MaxDifferent = 0.0;
            NumPad.SourceValue = 0;

            if (NumPad.ShowDialog(FindForm()) == DialogResult.OK)
            {
                int xmax = enableSelect1.selectIndex.GetLength(0);
                int ymax = enableSelect1.selectIndex.GetLength(1);
                for (int ix = 0; ix < xmax; ix++)
                {
                    for (int iy = 0; iy < ymax; iy++)
                    {
                        if (enableSelect1.selectIndex[ix, iy])
                        {
                            (IsKuka ? enableSelect1.DJArrayK.Offset : enableSelect1.DJArray.Offset)[ix,iy].Y = (double)(float)NumPad.NumOutput;
                        }
                    }
                }
                enableSelect1.Invalidate();
            }
        }


        /// <summary>
        /// Keeps the grid 25 px (21 + 4) smaller than the panel, but never smaller than its border
        /// size. Example: panel width 420 with border width 300 gives 395. A panel width of 310 is
        /// not above 325, so the grid stays at 300 and the panel's AutoScroll lets it scroll.
        /// </summary>
        private void flowLayoutPanel1_SizeChanged(object sender, EventArgs e)
        {
            if (flowLayoutPanel1.Width > enableSelect1.getBorderWidth() + 21 + 4)
                enableSelect1.Width = flowLayoutPanel1.Width - 4 - 21;
            else
                enableSelect1.Width = enableSelect1.getBorderWidth();
            if (flowLayoutPanel1.Height > enableSelect1.getBorderHeight() + 21 + 4)
                enableSelect1.Height = flowLayoutPanel1.Height - 4 - 21;
            else
                enableSelect1.Height = enableSelect1.getBorderHeight();
        }
        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose must still run in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new HiddenResourceManager(typeof(EnableSelectForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.allEnableButton = new System.Windows.Forms.ToolStripButton();
            this.allCancelButton = new System.Windows.Forms.ToolStripButton();
            this.allInvertButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.allSelectButton = new System.Windows.Forms.ToolStripButton();
            this.selectCancelButton = new System.Windows.Forms.ToolStripButton();
            this.selectInvertButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.controlButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.okButton = new System.Windows.Forms.ToolStripButton();
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.magUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.enableSelect1 = new IxroNix.Dispensing.Main.EnableSelect();
            this.toolStrip.SuspendLayout();
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.BackColor = System.Drawing.Color.DimGray;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allEnableButton,
            this.allCancelButton,
            this.allInvertButton,
            this.toolStripSeparator1,
            this.allSelectButton,
            this.selectCancelButton,
            this.selectInvertButton,
            this.toolStripSeparator2,
            this.controlButton,
            this.toolStripSeparator7,
            this.okButton});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // dispensingEnableSelectForm_EnabledSelectContentMenu1
            // 
            resources.ApplyResources(this.dispensingEnableSelectForm_EnabledSelectContentMenu1, "dispensingEnableSelectForm_EnabledSelectContentMenu1");
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.magUpToolStripMenuItem,
            this.magDownToolStripMenuItem});
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1.Name = "dispensingEnableSelectForm_EnabledSelectContentMenu1";
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1.Opened += new System.EventHandler(this.dispensingEnableSelectForm_EnabledSelectContentMenu1_Opened);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.enableSelect1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(420, 300);
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.SizeChanged += new System.EventHandler(this.flowLayoutPanel1_SizeChanged);
            // 
            // enableSelect1
            // 
            resources.ApplyResources(this.enableSelect1, "enableSelect1");
            this.enableSelect1.ContextMenuStrip = this.dispensingEnableSelectForm_EnabledSelectContentMenu1;
            this.enableSelect1.Name = "enableSelect1";
            // 
            // magUpToolStripMenuItem
            // 
            resources.ApplyResources(this.magUpToolStripMenuItem, "magUpToolStripMenuItem");
            this.magUpToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.magUpToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.magUpToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.BigUp;
            this.magUpToolStripMenuItem.Name = "magUpToolStripMenuItem";
            this.magUpToolStripMenuItem.Click += new System.EventHandler(this.magUpToolStripMenuItem_Click);
            // 
            // magDownToolStripMenuItem
            // 
            resources.ApplyResources(this.magDownToolStripMenuItem, "magDownToolStripMenuItem");
            this.magDownToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.magDownToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.magDownToolStripMenuItem.Image = global::IxroNix.Dispensing.Properties.Resources.BigUp;
            this.magDownToolStripMenuItem.Name = "magDownToolStripMenuItem";
            this.magDownToolStripMenuItem.Click += new System.EventHandler(this.magDownToolStripMenuItem_Click);
            // 
            // allEnableButton
            // 
            resources.ApplyResources(this.allEnableButton, "allEnableButton");
            this.allEnableButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.allEnableButton.Image = global::IxroNix.Dispensing.Properties.Resources.Select;
            this.allEnableButton.Name = "allEnableButton";
            this.allEnableButton.Click += new System.EventHandler(this.allEnableButton_Click);
            // 
            // allCancelButton
            // 
            resources.ApplyResources(this.allCancelButton, "allCancelButton");
            this.allCancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.allCancelButton.Image = global::IxroNix.Dispensing.Properties.Resources.Delete;
            this.allCancelButton.Name = "allCancelButton";
            this.allCancelButton.Click += new System.EventHandler(this.allCancelButton_Click);
            // 
            // allInvertButton
            // 
            resources.ApplyResources(this.allInvertButton, "allInvertButton");
            this.allInvertButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.allInvertButton.Image = global::IxroNix.Dispensing.Properties.Resources.Invert;
            this.allInvertButton.Name = "allInvertButton";
            this.allInvertButton.Click += new System.EventHandler(this.allInvertButton_Click);
            // 
            // allSelectButton
            // 
            resources.ApplyResources(this.allSelectButton, "allSelectButton");
            this.allSelectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.allSelectButton.Image = global::IxroNix.Dispensing.Properties.Resources.Select;
            this.allSelectButton.Name = "allSelectButton";
            this.allSelectButton.Click += new System.EventHandler(this.allSelectButton_Click);
            // 
            // selectCancelButton
            // 
            resources.ApplyResources(this.selectCancelButton, "selectCancelButton");
            this.selectCancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectCancelButton.Image = global::IxroNix.Dispensing.Properties.Resources.Delete;
            this.selectCancelButton.Name = "selectCancelButton";
            this.selectCancelButton.Click += new System.EventHandler(this.selectCancelButton_Click);
            // 
            // selectInvertButton
            // 
            resources.ApplyResources(this.selectInvertButton, "selectInvertButton");
            this.selectInvertButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectInvertButton.Image = global::IxroNix.Dispensing.Properties.Resources.Invert;
            this.selectInvertButton.Name = "selectInvertButton";
            this.selectInvertButton.Click += new System.EventHandler(this.selectInvertButton_Click);
            // 
            // controlButton
            // 
            resources.ApplyResources(this.controlButton, "controlButton");
            this.controlButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.controlButton.Image = global::IxroNix.Dispensing.Properties.Resources.ControlOn;
            this.controlButton.Name = "controlButton";
            this.controlButton.Click += new System.EventHandler(this.controlButton_Click);
            // 
            // EnableSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 325);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.toolStrip);
            this.KeyPreview = true;
            this.Name = "EnableSelectForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.EnableSelectForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnableSelectForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EnableSelectForm_KeyUp);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.dispensingEnableSelectForm_EnabledSelectContentMenu1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        /// <summary>
        /// Public so the caller can load and read the grid state directly through this form.
        /// </summary>
        public EnableSelect enableSelect1;
        private System.Windows.Forms.ToolStripButton allEnableButton;
        private System.Windows.Forms.ToolStripButton allCancelButton;
        private System.Windows.Forms.ToolStripButton allInvertButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton allSelectButton;
        private System.Windows.Forms.ToolStripButton selectCancelButton;
        private System.Windows.Forms.ToolStripButton selectInvertButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton controlButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton okButton;
        /// <summary>
        /// Attached as enableSelect1's ContextMenuStrip in InitializeComponent, so the Opened
        /// handler runs on a right-click over the grid.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip dispensingEnableSelectForm_EnabledSelectContentMenu1;
        private System.Windows.Forms.ToolStripMenuItem magUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem magDownToolStripMenuItem;
        /// <summary>
        /// A plain Panel with AutoScroll on and a fixed border; its SizeChanged drives the grid's
        /// size.
        /// </summary>
        private System.Windows.Forms.Panel flowLayoutPanel1;
    }
}
