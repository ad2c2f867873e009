/*
 * Shows the shared Camera.Cam control. Load adds it to this form and docks it to fill the form,
 * and FormClosed takes it out again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PLC.Dispensing.Main.Camera
{
    public class CameraForm : Control.Forms.PLCForm
    {
        public CameraForm()
        {
            InitializeComponent();
        }

        #region 加载&退出还原&关闭
        //加载完成
        private void CameraForm_Load(object sender, EventArgs e)
        {
            Controls.Add(Camera.Cam);
            Camera.Cam.Dock = DockStyle.Fill;
        }
        private void CameraForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Taking the control out before the form is disposed removes it from this form's child
            // controls, which WinForms disposes along with the form.
            Controls.Remove(Camera.Cam);
        }
        #endregion

        #region 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        private IContainer components;
        #endregion

        #region 窗体设计
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(621, 495);
            Name = "CameraForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CameraForm";
            FormClosed += new FormClosedEventHandler(CameraForm_FormClosed);
            Load += new System.EventHandler(CameraForm_Load);
            ResumeLayout(false);
        }
        #endregion
    }
}
