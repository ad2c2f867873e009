/*
 * Builds this control's toolbars, tree, context menu, viewport host and timers, and wires their
 * events.
 */
using System.ComponentModel;

namespace PLC.Dispensing.Kuka
{
    public partial class DisEditKuka : System.Windows.Forms.UserControl
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// Many menu items and buttons share one click handler, so editing a handler changes every
        /// item wired to it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(DisEditKuka));
            splitContainerEx1 = new PLC.Control.Control.SplitContainerEx();
            leftTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            editToolStrip = new PLC.Control.Control.MyToolStrip();
            toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            subToolStrip = new PLC.Control.Control.MyToolStrip();
            toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton15 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            SubNoComboBox = new System.Windows.Forms.ToolStripComboBox();
            treeView1 = new DisTreeListViewKuka();
            treeContextMenuStrip = new PLC.Control.Control.MyContextMenuStrip(components);
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            initToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            moveSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            delayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            dotParamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            segmentSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            labelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            startPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            endPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            lineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            curveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            dotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            arrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            arrayFollowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            arrayEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            driveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            treeImageList = new System.Windows.Forms.ImageList(components);
            toolStrip5 = new PLC.Control.Control.MyToolStrip();
            initToolStripButton = new System.Windows.Forms.ToolStripButton();
            moveSelectToolStripButton = new System.Windows.Forms.ToolStripButton();
            dotParamToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripButton16 = new System.Windows.Forms.ToolStripButton();
            segmentSpeedToolStripButton = new System.Windows.Forms.ToolStripButton();
            delayToolStripButton = new System.Windows.Forms.ToolStripButton();
            labelToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            moveToolStripButton = new System.Windows.Forms.ToolStripButton();
            dotToolStripButton = new System.Windows.Forms.ToolStripButton();
            startPointToolStripButton = new System.Windows.Forms.ToolStripButton();
            endPointToolStripButton = new System.Windows.Forms.ToolStripButton();
            lineToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripButton17 = new System.Windows.Forms.ToolStripButton();
            toolStripButton18 = new System.Windows.Forms.ToolStripButton();
            curveToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            arrayToolStripButton = new System.Windows.Forms.ToolStripButton();
            arrayFollowToolStripButton = new System.Windows.Forms.ToolStripButton();
            arrayEndToolStripButton = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            driveToolStripButton = new System.Windows.Forms.ToolStripButton();
            rightTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            viewToolStrip = new PLC.Control.Control.MyToolStrip();
            toolStripButton19 = new System.Windows.Forms.ToolStripButton();
            toolStripButton20 = new System.Windows.Forms.ToolStripButton();
            toolStripButton21 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton22 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton23 = new System.Windows.Forms.ToolStripButton();
            viewportPanel = new System.Windows.Forms.Panel();
            viewportHost = new System.Windows.Forms.Integration.ElementHost();
            toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            statusStrip = new PLC.Control.Control.MyStatusStrip();
            statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            timer1 = new System.Windows.Forms.Timer(components);
            timer2 = new System.Windows.Forms.Timer(components);
            mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(splitContainerEx1)).BeginInit();
            splitContainerEx1.Panel1.SuspendLayout();
            splitContainerEx1.Panel2.SuspendLayout();
            splitContainerEx1.SuspendLayout();
            leftTableLayoutPanel.SuspendLayout();
            editToolStrip.SuspendLayout();
            subToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(treeView1)).BeginInit();
            treeContextMenuStrip.SuspendLayout();
            toolStrip5.SuspendLayout();
            rightTableLayoutPanel.SuspendLayout();
            viewToolStrip.SuspendLayout();
            viewportPanel.SuspendLayout();
            statusStrip.SuspendLayout();
            mainTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainerEx1
            // 
            splitContainerEx1.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            splitContainerEx1.CollpasePanel = PLC.Control.Control.SplitContainerEx.SplitterPanelEnum.Panel1;
            splitContainerEx1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(splitContainerEx1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21332));
            splitContainerEx1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainerEx1.ForeColor = System.Drawing.Color.White;
            splitContainerEx1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21332);
            splitContainerEx1.NoCollpasePanel1MinSize = 0;
            splitContainerEx1.NoCollpasePanel2MinSize = 0;
            // 
            // splitContainerEx1.Panel1
            // 
            splitContainerEx1.Panel1.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            splitContainerEx1.Panel1.Controls.Add(leftTableLayoutPanel);
            // 
            // splitContainerEx1.Panel2
            // 
            splitContainerEx1.Panel2.Controls.Add(rightTableLayoutPanel);
            // 
            // leftTableLayoutPanel
            // 
            resources.ApplyResources(leftTableLayoutPanel, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4798));
            leftTableLayoutPanel.Controls.Add(editToolStrip, 0, 0);
            leftTableLayoutPanel.Controls.Add(subToolStrip, 0, 1);
            leftTableLayoutPanel.Controls.Add(treeView1, 1, 3);
            leftTableLayoutPanel.Controls.Add(toolStrip5, 0, 3);
            leftTableLayoutPanel.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4798);
            // 
            // editToolStrip
            // 
            editToolStrip.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            leftTableLayoutPanel.SetColumnSpan(editToolStrip, 2);
            editToolStrip.ForeColor = System.Drawing.Color.White;
            editToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripButton1,
            toolStripButton2,
            toolStripSeparator1,
            toolStripButton3,
            toolStripButton4,
            toolStripButton5,
            toolStripButton6,
            toolStripButton7,
            pasteToolStripButton,
            toolStripButton8,
            toolStripSeparator2,
            toolStripComboBox1,
            toolStripButton9,
            toolStripButton10,
            toolStripSeparator3,
            toolStripButton11,
            toolStripButton12});
            resources.ApplyResources(editToolStrip, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21370));
            editToolStrip.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21370);
            // 
            // toolStripButton1
            // 
            toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton1.Image = Properties.Resources.fBeLe77cuU();
            resources.ApplyResources(toolStripButton1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21394));
            toolStripButton1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21394);
            toolStripButton1.Click += toolStripButton1_Click;
            // 
            // toolStripButton2
            // 
            toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton2.Image = Properties.Resources.ck8LM5adGU();
            resources.ApplyResources(toolStripButton2, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21402));
            toolStripButton2.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21402);
            toolStripButton2.Click += toolStripButton2_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5464);
            resources.ApplyResources(toolStripSeparator1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5464));
            // 
            // toolStripButton3
            // 
            toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton3.Image = Properties.Resources.XR9DrV0Mev();
            resources.ApplyResources(toolStripButton3, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21410));
            toolStripButton3.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21410);
            toolStripButton3.Click += toolStripButton3_Click;
            // 
            // toolStripButton4
            // 
            toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton4.Image = Properties.Resources.F7tDccMLe1();
            resources.ApplyResources(toolStripButton4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21418));
            toolStripButton4.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21418);
            toolStripButton4.Click += toolStripButton4_Click;
            // 
            // toolStripButton5
            // 
            toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton5.Image = Properties.Resources.lvZL3u62Vp();
            resources.ApplyResources(toolStripButton5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21426));
            toolStripButton5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21426);
            toolStripButton5.Click += toolStripButton5_Click;
            // 
            // toolStripButton6
            // 
            toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton6.Image = Properties.Resources.xgkjKe7hqn();
            resources.ApplyResources(toolStripButton6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21434));
            toolStripButton6.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21434);
            toolStripButton6.Click += toolStripButton6_Click;
            // 
            // toolStripButton7
            // 
            toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton7.Image = Properties.Resources.VINDQP8JTI();
            resources.ApplyResources(toolStripButton7, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21442));
            toolStripButton7.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21442);
            toolStripButton7.Click += toolStripButton7_Click;
            // 
            // pasteToolStripButton
            // 
            pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            pasteToolStripButton.Image = Properties.Resources.粘贴;
            resources.ApplyResources(pasteToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2556));
            pasteToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2556);
            pasteToolStripButton.Click += pasteToolStripButton_Click;
            // 
            // toolStripButton8
            // 
            toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton8.Image = Properties.Resources.iF7jyLWgnZ();
            resources.ApplyResources(toolStripButton8, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21450));
            toolStripButton8.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21450);
            toolStripButton8.Click += toolStripButton8_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21464);
            resources.ApplyResources(toolStripSeparator2, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21464));
            // 
            // toolStripComboBox1
            // 
            toolStripComboBox1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripComboBox1.BackColor = System.Drawing.Color.DimGray;
            toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(toolStripComboBox1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21508));
            toolStripComboBox1.ForeColor = System.Drawing.Color.White;
            toolStripComboBox1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21508);
            // 
            // toolStripButton9
            // 
            toolStripButton9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolStripButton9.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(toolStripButton9, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21520));
            toolStripButton9.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21520);
            toolStripButton9.Click += toolStripButton9_Click;
            // 
            // toolStripButton10
            // 
            toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton10.Image = Properties.Resources.N82j0qQ8Pn();
            resources.ApplyResources(toolStripButton10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21530));
            toolStripButton10.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21530);
            toolStripButton10.Click += toolStripButton10_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21554);
            resources.ApplyResources(toolStripSeparator3, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21554));
            // 
            // toolStripButton11
            // 
            toolStripButton11.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton11.Image = Properties.Resources.FjMLBafNNT();
            resources.ApplyResources(toolStripButton11, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21598));
            toolStripButton11.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21598);
            toolStripButton11.Click += toolStripButton11_Click;
            // 
            // toolStripButton12
            // 
            toolStripButton12.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton12.Image = Properties.Resources.D4bjRGeCc2();
            resources.ApplyResources(toolStripButton12, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21610));
            toolStripButton12.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21610);
            toolStripButton12.Click += toolStripButton12_Click;
            // 
            // subToolStrip
            // 
            subToolStrip.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            leftTableLayoutPanel.SetColumnSpan(subToolStrip, 2);
            subToolStrip.ForeColor = System.Drawing.Color.White;
            subToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripButton13,
            toolStripButton14,
            toolStripSeparator4,
            toolStripButton15,
            toolStripSeparator5,
            SubNoComboBox});
            resources.ApplyResources(subToolStrip, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21622));
            subToolStrip.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21622);
            // 
            // toolStripButton13
            // 
            toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton13.Image = Properties.Resources.lvZL3u62Vp();
            resources.ApplyResources(toolStripButton13, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21646));
            toolStripButton13.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21646);
            toolStripButton13.Click += toolStripButton13_Click;
            // 
            // toolStripButton14
            // 
            toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton14.Image = Properties.Resources.Riijdohnkh();
            resources.ApplyResources(toolStripButton14, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21658));
            toolStripButton14.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21658);
            toolStripButton14.Click += toolStripButton14_Click;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8622);
            resources.ApplyResources(toolStripSeparator4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8622));
            // 
            // toolStripButton15
            // 
            toolStripButton15.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton15.Image = Properties.Resources.FjMLBafNNT();
            resources.ApplyResources(toolStripButton15, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21674));
            toolStripButton15.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21674);
            toolStripButton15.Click += toolStripButton15_Click;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21688);
            resources.ApplyResources(toolStripSeparator5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21688));
            // 
            // SubNoComboBox
            // 
            SubNoComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(SubNoComboBox, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21730));
            SubNoComboBox.BackColor = System.Drawing.Color.DimGray;
            SubNoComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            SubNoComboBox.DropDownWidth = 65;
            SubNoComboBox.ForeColor = System.Drawing.Color.White;
            SubNoComboBox.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21730);
            SubNoComboBox.SelectedIndexChanged += SubNoComboBox_SelectedIndexChanged;
            // 
            // treeView1
            // 
            treeView1.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeView1.CellEditUseWholeCell = false;
            treeView1.ContextMenuStrip = treeContextMenuStrip;
            treeView1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(treeView1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21760));
            treeView1.ForeColor = System.Drawing.Color.White;
            treeView1.FullRowSelect = true;
            treeView1.HeaderMaximumHeight = 20;
            treeView1.HideSelection = false;
            treeView1.ImageList = treeImageList;
            treeView1.LogName = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21760);
            treeView1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21760);
            treeView1.OwnerDrawnHeader = true;
            treeView1.ShowGroups = false;
            treeView1.ShowImagesOnSubItems = true;
            treeView1.SmallImageList = treeImageList;
            treeView1.UseCompatibleStateImageBehavior = false;
            treeView1.View = System.Windows.Forms.View.Details;
            treeView1.VirtualMode = true;
            treeView1.NodeValueChanged += treeView1_NodeValueChanged;
            treeView1.NodeSelectionChanged += treeView1_NodeSelectionChanged;
            treeView1.KeyDown += treeView1_KeyDown;
            // 
            // treeContextMenuStrip
            // 
            treeContextMenuStrip.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            treeContextMenuStrip.ForeColor = System.Drawing.Color.White;
            treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem1,
            toolStripMenuItem10,
            toolStripMenuItem11,
            toolStripSeparator6,
            toolStripMenuItem12,
            toolStripMenuItem13,
            toolStripMenuItem14,
            toolStripMenuItem15,
            toolStripMenuItem16,
            pasteToolStripMenuItem,
            toolStripMenuItem17,
            toolStripSeparator7,
            toolStripMenuItem18,
            toolStripMenuItem19,
            toolStripSeparator8,
            toolStripMenuItem20,
            toolStripSeparator9,
            toolStripMenuItem21,
            toolStripSeparator10,
            toolStripMenuItem22,
            toolStripSeparator11,
            toolStripMenuItem23,
            toolStripMenuItem24,
            toolStripSeparator12});
            treeContextMenuStrip.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21782);
            resources.ApplyResources(treeContextMenuStrip, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21782));
            treeContextMenuStrip.Opened += treeContextMenuStrip_Opened;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem2,
            toolStripMenuItem4,
            toolStripMenuItem7,
            toolStripMenuItem8,
            toolStripMenuItem9});
            toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem1.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem1.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21820);
            resources.ApplyResources(toolStripMenuItem1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21820));
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            initToolStripMenuItem,
            moveSelectToolStripMenuItem,
            delayToolStripMenuItem,
            dotParamToolStripMenuItem,
            toolStripMenuItem3,
            segmentSpeedToolStripMenuItem,
            labelToolStripMenuItem});
            toolStripMenuItem2.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem2.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem2.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21864);
            resources.ApplyResources(toolStripMenuItem2, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21864));
            // 
            // initToolStripMenuItem
            // 
            initToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            initToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            initToolStripMenuItem.Image = Properties.Resources.初始化;
            initToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21906);
            resources.ApplyResources(initToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21906));
            initToolStripMenuItem.Click += initToolStripMenuItem_Click;
            // 
            // moveSelectToolStripMenuItem
            // 
            moveSelectToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            moveSelectToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            moveSelectToolStripMenuItem.Image = Properties.Resources.移动选择;
            moveSelectToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21950);
            resources.ApplyResources(moveSelectToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21950));
            moveSelectToolStripMenuItem.Click += moveSelectToolStripMenuItem_Click;
            // 
            // delayToolStripMenuItem
            // 
            delayToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            delayToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            delayToolStripMenuItem.Image = Properties.Resources.延时;
            delayToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21996);
            resources.ApplyResources(delayToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21996));
            delayToolStripMenuItem.Click += delayToolStripMenuItem_Click;
            // 
            // dotParamToolStripMenuItem
            // 
            dotParamToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            dotParamToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            dotParamToolStripMenuItem.Image = Properties.Resources.点涂参数;
            dotParamToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22038);
            resources.ApplyResources(dotParamToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22038));
            dotParamToolStripMenuItem.Click += dotParamToolStripMenuItem_Click;
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem3.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem3.Image = Properties.Resources.xT2DXFav3W();
            toolStripMenuItem3.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22084);
            resources.ApplyResources(toolStripMenuItem3, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22084));
            toolStripMenuItem3.Click += toolStripMenuItem3_Click;
            // 
            // segmentSpeedToolStripMenuItem
            // 
            segmentSpeedToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            segmentSpeedToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            segmentSpeedToolStripMenuItem.Image = Properties.Resources.线段速度;
            segmentSpeedToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22130);
            resources.ApplyResources(segmentSpeedToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22130));
            segmentSpeedToolStripMenuItem.Click += segmentSpeedToolStripMenuItem_Click;
            // 
            // labelToolStripMenuItem
            // 
            labelToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            labelToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            labelToolStripMenuItem.Image = Properties.Resources.标签;
            labelToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22176);
            resources.ApplyResources(labelToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22176));
            labelToolStripMenuItem.Click += labelToolStripMenuItem_Click;
            // 
            // toolStripMenuItem4
            // 
            toolStripMenuItem4.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            moveToolStripMenuItem,
            startPointToolStripMenuItem,
            endPointToolStripMenuItem,
            lineToolStripMenuItem,
            toolStripMenuItem5,
            toolStripMenuItem6,
            curveToolStripMenuItem});
            toolStripMenuItem4.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem4.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem4.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22218);
            resources.ApplyResources(toolStripMenuItem4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22218));
            // 
            // moveToolStripMenuItem
            // 
            moveToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            moveToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            moveToolStripMenuItem.Image = Properties.Resources.移动;
            moveToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22260);
            resources.ApplyResources(moveToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22260));
            moveToolStripMenuItem.Click += moveToolStripMenuItem_Click;
            // 
            // startPointToolStripMenuItem
            // 
            startPointToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            startPointToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            startPointToolStripMenuItem.Image = Properties.Resources.起始点;
            startPointToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22302);
            resources.ApplyResources(startPointToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22302));
            startPointToolStripMenuItem.Click += startPointToolStripMenuItem_Click;
            // 
            // endPointToolStripMenuItem
            // 
            endPointToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            endPointToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            endPointToolStripMenuItem.Image = Properties.Resources.结束点;
            endPointToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22346);
            resources.ApplyResources(endPointToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22346));
            endPointToolStripMenuItem.Click += endPointToolStripMenuItem_Click;
            // 
            // lineToolStripMenuItem
            // 
            lineToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            lineToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            lineToolStripMenuItem.Image = Properties.Resources.直线;
            lineToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22390);
            resources.ApplyResources(lineToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22390));
            lineToolStripMenuItem.Click += lineToolStripMenuItem_Click;
            // 
            // toolStripMenuItem5
            // 
            toolStripMenuItem5.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem5.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem5.Image = Properties.Resources.BN3LtLJYr9();
            toolStripMenuItem5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22432);
            resources.ApplyResources(toolStripMenuItem5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22432));
            toolStripMenuItem5.Click += toolStripMenuItem5_Click;
            // 
            // toolStripMenuItem6
            // 
            toolStripMenuItem6.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem6.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem6.Image = Properties.Resources.qhej8ijJgs();
            toolStripMenuItem6.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22478);
            resources.ApplyResources(toolStripMenuItem6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22478));
            toolStripMenuItem6.Click += toolStripMenuItem6_Click;
            // 
            // curveToolStripMenuItem
            // 
            curveToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            curveToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            curveToolStripMenuItem.Image = Properties.Resources.曲线;
            curveToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22522);
            resources.ApplyResources(curveToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22522));
            curveToolStripMenuItem.Click += curveToolStripMenuItem_Click;
            // 
            // toolStripMenuItem7
            // 
            toolStripMenuItem7.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            dotToolStripMenuItem});
            toolStripMenuItem7.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem7.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem7.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22564);
            resources.ApplyResources(toolStripMenuItem7, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22564));
            // 
            // dotToolStripMenuItem
            // 
            dotToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            dotToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            dotToolStripMenuItem.Image = Properties.Resources.点涂;
            dotToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22606);
            resources.ApplyResources(dotToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22606));
            dotToolStripMenuItem.Click += dotToolStripMenuItem_Click;
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            arrayToolStripMenuItem,
            arrayFollowToolStripMenuItem,
            arrayEndToolStripMenuItem});
            toolStripMenuItem8.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem8.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem8.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22648);
            resources.ApplyResources(toolStripMenuItem8, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22648));
            // 
            // arrayToolStripMenuItem
            // 
            arrayToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            arrayToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            arrayToolStripMenuItem.Image = Properties.Resources.阵列;
            arrayToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22690);
            resources.ApplyResources(arrayToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22690));
            arrayToolStripMenuItem.Click += arrayToolStripMenuItem_Click;
            // 
            // arrayFollowToolStripMenuItem
            // 
            arrayFollowToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            arrayFollowToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            arrayFollowToolStripMenuItem.Image = Properties.Resources.阵列跟随;
            arrayFollowToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22734);
            resources.ApplyResources(arrayFollowToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22734));
            arrayFollowToolStripMenuItem.Click += arrayFollowToolStripMenuItem_Click;
            // 
            // arrayEndToolStripMenuItem
            // 
            arrayEndToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            arrayEndToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            arrayEndToolStripMenuItem.Image = Properties.Resources.阵列结束;
            arrayEndToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22780);
            resources.ApplyResources(arrayEndToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22780));
            arrayEndToolStripMenuItem.Click += arrayEndToolStripMenuItem_Click;
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            driveToolStripMenuItem});
            toolStripMenuItem9.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem9.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem9.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22826);
            resources.ApplyResources(toolStripMenuItem9, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22826));
            // 
            // driveToolStripMenuItem
            // 
            driveToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            driveToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            driveToolStripMenuItem.Image = Properties.Resources.驱动;
            driveToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22872);
            resources.ApplyResources(driveToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22872));
            driveToolStripMenuItem.Click += driveToolStripMenuItem_Click;
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem10.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem10.Image = Properties.Resources.fBeLe77cuU();
            resources.ApplyResources(toolStripMenuItem10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22912));
            toolStripMenuItem10.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22912);
            toolStripMenuItem10.Click += toolStripButton1_Click;
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem11.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem11.Image = Properties.Resources.ck8LM5adGU();
            resources.ApplyResources(toolStripMenuItem11, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22956));
            toolStripMenuItem11.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(22956);
            toolStripMenuItem11.Click += toolStripButton2_Click;
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripSeparator6.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23000);
            resources.ApplyResources(toolStripSeparator6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23000));
            // 
            // toolStripMenuItem12
            // 
            toolStripMenuItem12.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem12.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem12.Image = Properties.Resources.XR9DrV0Mev();
            toolStripMenuItem12.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23040);
            resources.ApplyResources(toolStripMenuItem12, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23040));
            toolStripMenuItem12.Click += toolStripButton3_Click;
            // 
            // toolStripMenuItem13
            // 
            toolStripMenuItem13.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem13.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem13.Image = Properties.Resources.F7tDccMLe1();
            toolStripMenuItem13.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23084);
            resources.ApplyResources(toolStripMenuItem13, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23084));
            toolStripMenuItem13.Click += toolStripButton4_Click;
            // 
            // toolStripMenuItem14
            // 
            toolStripMenuItem14.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem14.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem14.Image = Properties.Resources.lvZL3u62Vp();
            toolStripMenuItem14.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23128);
            resources.ApplyResources(toolStripMenuItem14, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23128));
            toolStripMenuItem14.Click += toolStripButton5_Click;
            // 
            // toolStripMenuItem15
            // 
            toolStripMenuItem15.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem15.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem15.Image = Properties.Resources.xgkjKe7hqn();
            toolStripMenuItem15.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23172);
            resources.ApplyResources(toolStripMenuItem15, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23172));
            toolStripMenuItem15.Click += toolStripButton6_Click;
            // 
            // toolStripMenuItem16
            // 
            toolStripMenuItem16.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem16.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem16.Image = Properties.Resources.VINDQP8JTI();
            toolStripMenuItem16.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23216);
            resources.ApplyResources(toolStripMenuItem16, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23216));
            toolStripMenuItem16.Click += toolStripButton7_Click;
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            pasteToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            pasteToolStripMenuItem.Image = Properties.Resources.粘贴;
            pasteToolStripMenuItem.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23260);
            resources.ApplyResources(pasteToolStripMenuItem, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23260));
            pasteToolStripMenuItem.Click += pasteToolStripButton_Click;
            // 
            // toolStripMenuItem17
            // 
            toolStripMenuItem17.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem17.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem17.Image = Properties.Resources.iF7jyLWgnZ();
            toolStripMenuItem17.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23304);
            resources.ApplyResources(toolStripMenuItem17, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23304));
            toolStripMenuItem17.Click += toolStripButton8_Click;
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripSeparator7.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23354);
            resources.ApplyResources(toolStripSeparator7, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23354));
            // 
            // toolStripMenuItem18
            // 
            toolStripMenuItem18.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem18.Image = Properties.Resources.lvZL3u62Vp();
            toolStripMenuItem18.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23396);
            resources.ApplyResources(toolStripMenuItem18, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23396));
            toolStripMenuItem18.Click += toolStripMenuItem18_Click;
            // 
            // toolStripMenuItem19
            // 
            toolStripMenuItem19.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem19.Image = Properties.Resources.oL7LIwgxNR();
            toolStripMenuItem19.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23444);
            resources.ApplyResources(toolStripMenuItem19, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23444));
            toolStripMenuItem19.Click += toolStripMenuItem19_Click;
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripSeparator8.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23492);
            resources.ApplyResources(toolStripSeparator8, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23492));
            // 
            // toolStripMenuItem20
            // 
            toolStripMenuItem20.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem20.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem20.Image = Properties.Resources.N82j0qQ8Pn();
            toolStripMenuItem20.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23534);
            resources.ApplyResources(toolStripMenuItem20, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23534));
            toolStripMenuItem20.Click += toolStripMenuItem20_Click;
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripSeparator9.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23584);
            resources.ApplyResources(toolStripSeparator9, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23584));
            // 
            // toolStripMenuItem21
            // 
            toolStripMenuItem21.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem21.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem21.Image = Properties.Resources.FjMLBafNNT();
            toolStripMenuItem21.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23626);
            resources.ApplyResources(toolStripMenuItem21, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23626));
            toolStripMenuItem21.Click += toolStripButton15_Click;
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripSeparator10.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23668);
            resources.ApplyResources(toolStripSeparator10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23668));
            // 
            // toolStripMenuItem22
            // 
            toolStripMenuItem22.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem22.Checked = true;
            toolStripMenuItem22.CheckState = System.Windows.Forms.CheckState.Checked;
            toolStripMenuItem22.Image = Properties.Resources.XoAjHuQZXJ();
            toolStripMenuItem22.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23708);
            resources.ApplyResources(toolStripMenuItem22, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23708));
            toolStripMenuItem22.Click += toolStripMenuItem22_Click;
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23754);
            resources.ApplyResources(toolStripSeparator11, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23754));
            // 
            // toolStripMenuItem23
            // 
            toolStripMenuItem23.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem23.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem23.Image = Properties.Resources.ln9XvfvflI();
            toolStripMenuItem23.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23796);
            resources.ApplyResources(toolStripMenuItem23, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23796));
            toolStripMenuItem23.Click += toolStripMenuItem23_Click;
            // 
            // toolStripMenuItem24
            // 
            toolStripMenuItem24.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            toolStripMenuItem24.ForeColor = System.Drawing.Color.White;
            toolStripMenuItem24.Image = Properties.Resources.T0lXq9dwu6();
            toolStripMenuItem24.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23838);
            resources.ApplyResources(toolStripMenuItem24, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23838));
            toolStripMenuItem24.Click += toolStripMenuItem24_Click;
            // 
            // toolStripSeparator12
            // 
            toolStripSeparator12.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23880);
            resources.ApplyResources(toolStripSeparator12, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23880));
            // 
            // treeImageList
            // 
            treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23922))));
            treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            treeImageList.Images.SetKeyName(0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23970));
            treeImageList.Images.SetKeyName(1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(23988));
            treeImageList.Images.SetKeyName(2, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24008));
            treeImageList.Images.SetKeyName(3, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24024));
            treeImageList.Images.SetKeyName(4, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24042));
            treeImageList.Images.SetKeyName(5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24060));
            treeImageList.Images.SetKeyName(6, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24076));
            treeImageList.Images.SetKeyName(7, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24094));
            treeImageList.Images.SetKeyName(8, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24110));
            treeImageList.Images.SetKeyName(9, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24126));
            treeImageList.Images.SetKeyName(10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24142));
            treeImageList.Images.SetKeyName(11, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24162));
            treeImageList.Images.SetKeyName(12, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24178));
            treeImageList.Images.SetKeyName(13, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24194));
            treeImageList.Images.SetKeyName(14, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24214));
            treeImageList.Images.SetKeyName(15, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24234));
            treeImageList.Images.SetKeyName(16, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24254));
            treeImageList.Images.SetKeyName(17, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24274));
            treeImageList.Images.SetKeyName(18, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24294));
            // 
            // toolStrip5
            // 
            resources.ApplyResources(toolStrip5, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24310));
            toolStrip5.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            toolStrip5.ForeColor = System.Drawing.Color.White;
            toolStrip5.ImageScalingSize = new System.Drawing.Size(17, 17);
            toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            initToolStripButton,
            moveSelectToolStripButton,
            dotParamToolStripButton,
            toolStripButton16,
            segmentSpeedToolStripButton,
            delayToolStripButton,
            labelToolStripButton,
            toolStripSeparator13,
            moveToolStripButton,
            dotToolStripButton,
            startPointToolStripButton,
            endPointToolStripButton,
            lineToolStripButton,
            toolStripButton17,
            toolStripButton18,
            curveToolStripButton,
            toolStripSeparator14,
            arrayToolStripButton,
            arrayFollowToolStripButton,
            arrayEndToolStripButton,
            toolStripSeparator15,
            driveToolStripButton});
            toolStrip5.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            toolStrip5.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24310);
            // 
            // initToolStripButton
            // 
            initToolStripButton.ForeColor = System.Drawing.Color.White;
            initToolStripButton.Image = Properties.Resources.初始化;
            resources.ApplyResources(initToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24334));
            initToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24334);
            initToolStripButton.Click += initToolStripMenuItem_Click;
            // 
            // moveSelectToolStripButton
            // 
            moveSelectToolStripButton.ForeColor = System.Drawing.Color.White;
            moveSelectToolStripButton.Image = Properties.Resources.移动选择;
            resources.ApplyResources(moveSelectToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24374));
            moveSelectToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24374);
            moveSelectToolStripButton.Click += moveSelectToolStripMenuItem_Click;
            // 
            // dotParamToolStripButton
            // 
            dotParamToolStripButton.ForeColor = System.Drawing.Color.White;
            dotParamToolStripButton.Image = Properties.Resources.点涂参数;
            resources.ApplyResources(dotParamToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24416));
            dotParamToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24416);
            dotParamToolStripButton.Click += dotParamToolStripMenuItem_Click;
            // 
            // toolStripButton16
            // 
            toolStripButton16.ForeColor = System.Drawing.Color.White;
            toolStripButton16.Image = Properties.Resources.xT2DXFav3W();
            toolStripButton16.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24458);
            resources.ApplyResources(toolStripButton16, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24458));
            toolStripButton16.Click += toolStripMenuItem3_Click;
            // 
            // segmentSpeedToolStripButton
            // 
            segmentSpeedToolStripButton.ForeColor = System.Drawing.Color.White;
            segmentSpeedToolStripButton.Image = Properties.Resources.线段速度;
            resources.ApplyResources(segmentSpeedToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24500));
            segmentSpeedToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24500);
            segmentSpeedToolStripButton.Click += segmentSpeedToolStripMenuItem_Click;
            // 
            // delayToolStripButton
            // 
            delayToolStripButton.ForeColor = System.Drawing.Color.White;
            delayToolStripButton.Image = Properties.Resources.延时;
            resources.ApplyResources(delayToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24542));
            delayToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24542);
            delayToolStripButton.Click += delayToolStripMenuItem_Click;
            // 
            // labelToolStripButton
            // 
            labelToolStripButton.ForeColor = System.Drawing.Color.White;
            labelToolStripButton.Image = Properties.Resources.标签;
            resources.ApplyResources(labelToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24580));
            labelToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24580);
            labelToolStripButton.Click += labelToolStripMenuItem_Click;
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24618);
            toolStripSeparator13.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            resources.ApplyResources(toolStripSeparator13, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24618));
            // 
            // moveToolStripButton
            // 
            moveToolStripButton.ForeColor = System.Drawing.Color.White;
            moveToolStripButton.Image = Properties.Resources.移动;
            resources.ApplyResources(moveToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24662));
            moveToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24662);
            moveToolStripButton.Click += moveToolStripMenuItem_Click;
            // 
            // dotToolStripButton
            // 
            dotToolStripButton.ForeColor = System.Drawing.Color.White;
            dotToolStripButton.Image = Properties.Resources.点涂;
            resources.ApplyResources(dotToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24700));
            dotToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24700);
            dotToolStripButton.Click += dotToolStripMenuItem_Click;
            // 
            // startPointToolStripButton
            // 
            startPointToolStripButton.ForeColor = System.Drawing.Color.White;
            startPointToolStripButton.Image = Properties.Resources.起始点;
            resources.ApplyResources(startPointToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24738));
            startPointToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24738);
            startPointToolStripButton.Click += startPointToolStripMenuItem_Click;
            // 
            // endPointToolStripButton
            // 
            endPointToolStripButton.ForeColor = System.Drawing.Color.White;
            endPointToolStripButton.Image = Properties.Resources.结束点;
            resources.ApplyResources(endPointToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24778));
            endPointToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24778);
            endPointToolStripButton.Click += endPointToolStripMenuItem_Click;
            // 
            // lineToolStripButton
            // 
            lineToolStripButton.ForeColor = System.Drawing.Color.White;
            lineToolStripButton.Image = Properties.Resources.直线;
            resources.ApplyResources(lineToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24818));
            lineToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24818);
            lineToolStripButton.Click += lineToolStripMenuItem_Click;
            // 
            // toolStripButton17
            // 
            toolStripButton17.ForeColor = System.Drawing.Color.White;
            toolStripButton17.Image = Properties.Resources.qhej8ijJgs();
            resources.ApplyResources(toolStripButton17, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24856));
            toolStripButton17.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24856);
            toolStripButton17.Click += toolStripMenuItem6_Click;
            // 
            // toolStripButton18
            // 
            toolStripButton18.ForeColor = System.Drawing.Color.White;
            toolStripButton18.Image = Properties.Resources.BN3LtLJYr9();
            resources.ApplyResources(toolStripButton18, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24896));
            toolStripButton18.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24896);
            toolStripButton18.Click += toolStripMenuItem5_Click;
            // 
            // curveToolStripButton
            // 
            curveToolStripButton.ForeColor = System.Drawing.Color.White;
            curveToolStripButton.Image = Properties.Resources.曲线;
            resources.ApplyResources(curveToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24938));
            curveToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24938);
            curveToolStripButton.Click += curveToolStripMenuItem_Click;
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24976);
            resources.ApplyResources(toolStripSeparator14, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(24976));
            // 
            // arrayToolStripButton
            // 
            arrayToolStripButton.ForeColor = System.Drawing.Color.White;
            arrayToolStripButton.Image = Properties.Resources.阵列;
            resources.ApplyResources(arrayToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25020));
            arrayToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25020);
            arrayToolStripButton.Click += arrayToolStripMenuItem_Click;
            // 
            // arrayFollowToolStripButton
            // 
            arrayFollowToolStripButton.ForeColor = System.Drawing.Color.White;
            arrayFollowToolStripButton.Image = Properties.Resources.阵列跟随;
            resources.ApplyResources(arrayFollowToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25058));
            arrayFollowToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25058);
            arrayFollowToolStripButton.Click += arrayFollowToolStripMenuItem_Click;
            // 
            // arrayEndToolStripButton
            // 
            arrayEndToolStripButton.ForeColor = System.Drawing.Color.White;
            arrayEndToolStripButton.Image = Properties.Resources.阵列结束;
            resources.ApplyResources(arrayEndToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25100));
            arrayEndToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25100);
            arrayEndToolStripButton.Click += arrayEndToolStripMenuItem_Click;
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25142);
            resources.ApplyResources(toolStripSeparator15, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25142));
            // 
            // driveToolStripButton
            // 
            driveToolStripButton.ForeColor = System.Drawing.Color.White;
            driveToolStripButton.Image = Properties.Resources.驱动;
            resources.ApplyResources(driveToolStripButton, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25186));
            driveToolStripButton.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25186);
            driveToolStripButton.Click += driveToolStripMenuItem_Click;
            // 
            // rightTableLayoutPanel
            // 
            rightTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(rightTableLayoutPanel, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4478));
            rightTableLayoutPanel.Controls.Add(viewToolStrip, 0, 0);
            rightTableLayoutPanel.Controls.Add(viewportPanel, 0, 1);
            rightTableLayoutPanel.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4478);
            // 
            // viewToolStrip
            // 
            viewToolStrip.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            viewToolStrip.ForeColor = System.Drawing.Color.White;
            viewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripButton19,
            toolStripButton20,
            toolStripButton21,
            toolStripSeparator16,
            toolStripButton22,
            toolStripSeparator17,
            toolStripButton23});
            viewToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(viewToolStrip, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8562));
            viewToolStrip.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8562);
            // 
            // toolStripButton19
            // 
            toolStripButton19.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton19.ForeColor = System.Drawing.Color.White;
            toolStripButton19.Image = Properties.Resources.yr5LaCiDH7();
            resources.ApplyResources(toolStripButton19, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2734));
            toolStripButton19.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2734);
            toolStripButton19.Click += toolStripButton19_Click;
            // 
            // toolStripButton20
            // 
            toolStripButton20.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton20.Image = Properties.Resources.gugjrsumHU();
            resources.ApplyResources(toolStripButton20, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5514));
            toolStripButton20.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5514);
            toolStripButton20.Click += toolStripButton20_Click;
            // 
            // toolStripButton21
            // 
            toolStripButton21.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton21.Image = Properties.Resources.LK0DKIIA97();
            resources.ApplyResources(toolStripButton21, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5522));
            toolStripButton21.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(5522);
            toolStripButton21.Click += toolStripButton21_Click;
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25222);
            resources.ApplyResources(toolStripSeparator16, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25222));
            // 
            // toolStripButton22
            // 
            toolStripButton22.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripButton22.ForeColor = System.Drawing.Color.White;
            toolStripButton22.Image = Properties.Resources.gfALnJm4r2();
            resources.ApplyResources(toolStripButton22, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9796));
            toolStripButton22.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9796);
            toolStripButton22.Click += toolStripButton22_Click;
            // 
            // toolStripSeparator17
            // 
            toolStripSeparator17.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25264);
            resources.ApplyResources(toolStripSeparator17, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25264));
            // 
            // toolStripButton23
            // 
            toolStripButton23.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(toolStripButton23, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25308));
            toolStripButton23.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25308);
            toolStripButton23.Click += toolStripButton23_Click;
            // 
            // viewportPanel
            // 
            viewportPanel.Controls.Add(viewportHost);
            resources.ApplyResources(viewportPanel, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25330));
            viewportPanel.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25330);
            // 
            // viewportHost
            // 
            viewportHost.BackColor = System.Drawing.Color.FromArgb(60, 60,  60);
            resources.ApplyResources(viewportHost, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25346));
            viewportHost.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25346);
            viewportHost.Child = null;
            // 
            // toolStripSeparator18
            // 
            toolStripSeparator18.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25374);
            resources.ApplyResources(toolStripSeparator18, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25374));
            // 
            // statusStrip
            // 
            statusStrip.BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            resources.ApplyResources(statusStrip, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25418));
            statusStrip.ForeColor = System.Drawing.Color.White;
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            statusLabel});
            statusStrip.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25418);
            // 
            // statusLabel
            // 
            statusLabel.ForeColor = System.Drawing.Color.White;
            statusLabel.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25446);
            resources.ApplyResources(statusLabel, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25446));
            statusLabel.DoubleClick += statusLabel_DoubleClick;
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // timer2
            // 
            timer2.Interval = 20;
            timer2.Tick += timer2_Tick;
            // 
            // mainTableLayoutPanel
            // 
            resources.ApplyResources(mainTableLayoutPanel, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25462));
            mainTableLayoutPanel.Controls.Add(statusStrip, 0, 1);
            mainTableLayoutPanel.Controls.Add(splitContainerEx1, 0, 0);
            mainTableLayoutPanel.Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25462);
            // 
            // DisEditKuka
            // 
            resources.ApplyResources(this, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(4750));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(40, 40,  40);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(mainTableLayoutPanel);
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.White;
            Name = gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25500);
            Load += DisEditKuka_Load;
            Disposed += DisEditKuka_Disposed;
            splitContainerEx1.Panel1.ResumeLayout(false);
            splitContainerEx1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerEx1)).EndInit();
            splitContainerEx1.ResumeLayout(false);
            leftTableLayoutPanel.ResumeLayout(false);
            leftTableLayoutPanel.PerformLayout();
            editToolStrip.ResumeLayout(false);
            editToolStrip.PerformLayout();
            subToolStrip.ResumeLayout(false);
            subToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(treeView1)).EndInit();
            treeContextMenuStrip.ResumeLayout(false);
            toolStrip5.ResumeLayout(false);
            toolStrip5.PerformLayout();
            rightTableLayoutPanel.ResumeLayout(false);
            rightTableLayoutPanel.PerformLayout();
            viewToolStrip.ResumeLayout(false);
            viewToolStrip.PerformLayout();
            viewportPanel.ResumeLayout(false);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            mainTableLayoutPanel.ResumeLayout(false);
            mainTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
