/*
 * Event handlers for a dispensing-arc user control. They cover camera triggering, ROI clearing,
 * the per-operation Cambool flag, list setup on load, periodic UI refresh, the glue countdown
 * labels and their resets, log-name prefixing and disposal. The camera handlers read
 * c_NdividualImage1.TextStr as a 1-based index into the vision operations and skip their work when
 * it is zero or less. timer1 keeps uTKh5n9W7M in step with that flag and keeps thread_GetImg
 * attached to C_KTvision.ChangeCthread only while the control is visible.
 */
using PLC.Config.Config;
using PLC.Control.Control;
using PLC.Control.Main;
using PLC.Data;
using PLC.Dispensing.Main.Camera;
using QuintinAvision;
using System;
using System.Windows.Forms;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcControl : UserControl
    {
        private void SetTrigger_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                //相机控制
                if (Camera.Cam != null)
                {
                    if (c_NdividualImage1.TextStr > 0)
                    {
                        if (this.d74hP0DRa7.SelectedIndex >= 0)
                        {
                            // TextStr is 1-based, so a value of 3 addresses operation index 2.
                            // d74hP0DRa7's SelectedIndex picks the job whose ProjectID is passed,
                            // and -1 (nothing selected) skips the call.
                            Camera.Cam.SetTrigger(c_NdividualImage1.TextStr - 1, Project.Instance.curEngine.L_jobList[this.d74hP0DRa7.SelectedIndex].ProjectInfo.ProjectID);
                        }
                    }
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                //相机控制
                if (Camera.Cam != null && c_NdividualImage1.TextStr > 0)
                {
                    // Like SetTrigger_Click, this handler requires TextStr above zero before
                    // indexing visionOperates.
                    Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool = !Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
                    // Shows the flag's new value on uTKh5n9W7M right after it is flipped.
                    uTKh5n9W7M.Checked = Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            //相机控制
            if (!DesignMode)
            {
                //相机控制
                if (Camera.Cam != null)
                {
                    Camera.Cam.ClearRoi();

                }
            }
        }

        private void DisArcControl_Load(object sender, EventArgs e)
        {
            // The theme is applied before the DesignMode check, so the designer also shows themed
            // colors.
            CurrTheme_PropertyChangeEvent(BaseTheme.CurrTheme);

            if (DesignMode)
                return;
            // Clearing first keeps a repeated Load from duplicating entries. The loop adds the 21
            // values 0 through 20 inclusive.
            this.U间隔.Items.Clear();
            for (int i = 0; i <= 20; i++)
            {
                U间隔.Items.Add(i);
            }
        }

        private void DisArcControl_SizeChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            if (!DesignMode)
            {
                //相机控制
                if (Camera.Cam != null && c_NdividualImage1.TextStr > 0)
                {
                    // Re-reads the flag on every tick, so the checkbox follows changes made
                    // outside button2_Click too.
                    uTKh5n9W7M.Checked = Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
                }
            }
            if (this.Visible)
            {
                // Starts zXHhyeyRB1 only when it is not already running.
                if (!this.zXHhyeyRB1.Enabled)
                {
                    this.zXHhyeyRB1.Start();
                }

                thread_GetImg();
                // Removing before adding keeps at most one subscription from this handler. Without
                // the removal, every tick would attach another copy.
                C_KTvision.ChangeCthread -= thread_GetImg;
                C_KTvision.ChangeCthread += thread_GetImg;
            }
            else
            {
                // Detaches while hidden, so ChangeCthread stops calling thread_GetImg for this
                // control.
                C_KTvision.ChangeCthread -= thread_GetImg;
            }
        }

        /// <summary>
        /// Recurses into containers and prefixes only leaf controls of the four listed types;
        /// containers themselves are left unchanged. With Name "A" and LogName "Start", the result
        /// is "A_Start". A second call on the same tree prefixes again, giving "A_A_Start".
        /// </summary>
        public static void LogNameEx(Control parent, string Name)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl.HasChildren)
                {
                    LogNameEx(ctrl, Name);
                }
                else
                {
                    //LogName模具组；胶点组；
                    if (ctrl is PLCButton btn)
                    {
                        btn.LogName = Name + "_" + btn.LogName;
                    }
                    else if (ctrl is PLCNumInput numinput)
                    {
                        numinput.LogName = Name + "_" + numinput.LogName;
                    }
                    else if (ctrl is PLCComboBox combox)
                    {
                        combox.LogName = Name + "_" + combox.LogName;
                    }
                    else if (ctrl is PLCCheckBox cb)
                    {
                        cb.LogName = Name + "_" + cb.LogName;
                    }
                }
            }
        }

        private void updateleftTime_Tick(object sender, EventArgs e)
        {
            //胶剩余时间
            this.胶剩余.Text = "剩余时间；" + new TimeSpan((long)(DispensingArc.Dis[GroupIndex].L胶剩余时间Show.Value * 10000000)).ToString("hh\\:mm\\:ss");
            //胶预热时间
            this.胶预热.Text = "预热时间；" + new TimeSpan((long)(DispensingArc.Dis[GroupIndex].L胶预热时间Show.Value * 10000000)).ToString("hh\\:mm\\:ss");
        }

        private void label46_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //胶剩余时间
            if ((int)PLC.Data.PLC.User >= 1)
            {
                if (MessageBox.Show(this.FindForm(), "设置胶剩余时间为0，胶预压完成标志位也会被置0  请确认后按确认按钮", "确认重置该模具胶剩余时间 ？", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Reached only for user level 1 or higher and only after the user presses OK.
                    // Cancel leaves the value unchanged.
                    DispensingArc.Dis[GroupIndex].L胶剩余时间Show.Value = 0d;
                }
            }
            return;
        }

        private void label45_DoubleClick(object sender, MouseEventArgs e)
        {
            //胶预热时间
            if ((int)PLC.Data.PLC.User >= 1)
            {
                if (MessageBox.Show(this.FindForm(), "重置该模具胶预热时间 ？", "确认重置该模具胶剩余时间 ？", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    DispensingArc.Dis[GroupIndex].L胶预热时间Show.Value = 0d;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes OnXhNqNbVf only on an explicit dispose, before the base class releases the
            // control.
            if (disposing && OnXhNqNbVf != null)
            {
                OnXhNqNbVf.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
