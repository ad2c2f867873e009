/*
 * Event handlers and helpers for DisArcControl: repaint on request, copy a camera flag into
 * btnUse, show two glue time values as clock-style text, and zero either value after a confirmed
 * prompt. The glue handlers all index DispensingArc.Dis by GroupIndex, so GroupIndex must be in
 * range whenever they run. LogNameEx walks a control tree and prefixes the log names of PLC input
 * controls. Dispose releases the components container before the base control.
 */
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main.Camera;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T;




namespace IxroNix.Dispensing.DisArc
{
    public partial class DisArcControl : System.Windows.Forms.UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshDisplay(object sender, EventArgs e)
        {
            // Invalidate only queues a repaint, so several calls before the next paint cost a
            // single redraw.
            this.Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateCameraCheck(object sender, EventArgs e)
        {
            // In design mode this returns before Camera is touched at all.
            if (Base.IsDesignMode)
            {
                return;
            }
            if (!Base.IsDesignMode && Camera.Cam != null && c_NdividualImage1.TextStr > 0)
            {
                // TextStr is used as a 1-based group number, so group 1 reads visionOperates[0];
                // with zero the check box is left as it is; a value past the array end throws.
                btnUse.Checked = Camera.Cam.cloneobject.visionOperates[this.c_NdividualImage1.TextStr - 1].Cambool;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogNameEx(System.Windows.Forms.Control parent, string Name)
        {
            // Calling this twice on the same tree adds the prefix twice, since each call prepends
            // to the current LogName.
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                // Only leaf controls are renamed; a control with children is searched but never
                // renamed itself. For example, Name "A" and LogName "Start" give "A" +
                // PexiJkYfUT(52552) + "Start".
                if (parent.Controls[i].HasChildren == true)
                {
                    LogNameEx(parent.Controls[i], Name);
                }
                else
                {
                    //更改日志名称
                    if (parent.Controls[i] as PLCButton != null)
                    {
                        ((MyButton)(parent.Controls[i] as PLCButton)).LogName = Name + PexiJkYfUT(52552) + ((MyButton)(parent.Controls[i] as PLCButton)).LogName;
                    }
                    else if (parent.Controls[i] as PLCNumInput != null)
                    {
                        (parent.Controls[i] as PLCNumInput).LogName = Name + PexiJkYfUT(52552) + (parent.Controls[i] as PLCNumInput).LogName;
                    }
                    else if (parent.Controls[i] as PLCComboBox != null)
                    {
                        ((MyComboBox)(parent.Controls[i] as PLCComboBox)).LogName = Name + PexiJkYfUT(52552) + ((MyComboBox)(parent.Controls[i] as PLCComboBox)).LogName;
                    }
                    else if (parent.Controls[i] as PLCCheckBox != null)
                    {
                        ((MyCheckBox)(parent.Controls[i] as PLCCheckBox)).LogName = Name + PexiJkYfUT(52552) + ((MyCheckBox)(parent.Controls[i] as PLCCheckBox)).LogName;
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateGlueTimes(object state)
        {
            // Value is read as seconds and multiplied by 1e7 ticks per second, and the cast drops
            // fractional ticks: 90.5 gives 905,000,000 ticks, shown as "00:01:30.5000000". The
            // state argument is ignored.
            胶剩余.Text = PexiJkYfUT(92298) + new TimeSpan((long)(DispensingArc.Dis[GroupIndex].L胶剩余时间Show.Value * 1e+7)).ToString();
            胶预热.Text = PexiJkYfUT(92342) + new TimeSpan((long)(DispensingArc.Dis[GroupIndex].L胶预热时间Show.Value * 1e+7)).ToString();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetGlueRemaining(object sender, MouseEventArgs e)
        {
            // Users below level 1 get no prompt and no change.
            if ((int)IxroNix.Data.PLC.User >= 1)
            {
                if (MessageBox.Show(FindForm(), PexiJkYfUT(92362), PexiJkYfUT(92386), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Zeroing the value makes the next UpdateGlueTimes show 00:00:00.
                    DispensingArc.Dis[GroupIndex].L胶剩余时间Show.Value = 0;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetGluePreheat(object sender, MouseEventArgs e)
        {
            if ((int)IxroNix.Data.PLC.User >= 1)
            {
                // Shares the PexiJkYfUT(92386) title with the remaining-time prompt; only the
                // message differs.
                if (MessageBox.Show(FindForm(), PexiJkYfUT(92394), PexiJkYfUT(92386), MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    DispensingArc.Dis[GroupIndex].L胶预热时间Show.Value = 0;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created none, hence the check.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // Runs even when disposing is false, so the base control is always released.
            base.Dispose(disposing);
        }
    }
}
