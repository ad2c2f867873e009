using System;
using IxroNix.Control.Main;

namespace IxroNix.Control.Control
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>操作条件：可用、用户等级、门关、回零、手动，按所属程序号判断。</summary>
    public interface IAuthority
    {
        bool EEnabled { get; set; }
        bool Door { get; set; }
        bool Home { get; set; }
        bool Man { get; set; }
        int ProgramNum { get; set; }
        int UnitNum { get; set; }
        PLC.UserClass UserClass { get; set; }
    }

    /// <summary>操作条件的判断与操作日志。</summary>
    public static class Authority
    {
        /// <summary>控件现在可以操作：EEnabled、用户等级足够，且要求的门关/回零/手动状态成立。</summary>
        public static bool Allowed(IAuthority c)
        {
            // The designer has no PLC data, so in design mode every control counts as allowed.
            if (Base.IsDesignMode)
            {
                return true;
            }
            // Clamps the program number into the PLC arrays. With ProgramCount 2, a ProgramNum of
            // 5 reads index 1 and -3 reads index 0.
            int p = Math.Max(0, Math.Min(c.ProgramNum, PLC.ProgramCount - 1));
            // The >= comparison takes the order of the UserClass values as the rank order. Each of
            // Door, Home and Man applies only when it is set.
            return c.EEnabled && PLC.User >= c.UserClass
                && (!c.Door || PLC.DoorClose[p])
                && (!c.Home || PLC.回零完成[p])
                && (!c.Man || PLC.Manual[p]);
        }

        /// <summary>用 Base.NumPad 在控件旁输入数值；确定时返回 true，结果在 result。</summary>
        public static bool EditNumber(System.Windows.Forms.Control c, double value, double min, double max, int decimals, double maxDifferent, int addrMaxMin, out double result)
        {
            var pad = Base.NumPad;
            pad.InputControl = c;
            pad.InputControlOffset = new System.Drawing.Point(0, 0);
            pad.CauseEN = Base.CauseEN;
            pad.MAX = max;
            pad.MIN = min;
            pad.AddrMaxMin = addrMaxMin;
            pad.Float_Num = decimals;
            pad.MaxDifferent = maxDifferent;
            // The pad starts from the value as it is shown. With 1.2345 and decimals 2 it starts
            // from 1.23, and MaxDifferent is measured from 1.23.
            pad.SourceValue = Math.Round(value, decimals);
            // On cancel the caller gets the original value back, unrounded.
            result = value;
            if (pad.ShowDialog(c.FindForm()) != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }
            result = pad.NumOutput;
            return true;
        }

        /// <summary>写一行操作日志：用户、控件日志名、原值、新值。</summary>
        public static void Log(string logName, object from, object to)
        {
            if (!Base.IsDesignMode)
            {
                // The fields are separated by tabs, and from/to are written with their default
                // ToString.
                Base.AddLog(Base.LoginName + "\t" + logName + "\t" + from + "\tto\t" + to);
            }
        }
    }

    /// <summary>把控件的刷新挂到 PLC 扫描（PLC.Work）上：句柄创建后每次扫描刷新一次，句柄销毁后解除。</summary>
    public static class ScanLink
    {
        public static void Attach(System.Windows.Forms.Control c, Action refresh)
        {
            // PLC.Work can be raised off the UI thread. BeginInvoke queues the refresh without
            // blocking the scan, and it needs a live handle, hence the check above.
            PLC.WorkEventHandler work = () =>
            {
                if (!c.IsHandleCreated || c.IsDisposed)
                {
                    return;
                }
                if (c.InvokeRequired)
                {
                    c.BeginInvoke(refresh);
                }
                else
                {
                    refresh();
                }
            };
            // Every handle creation subscribes and every destruction unsubscribes. A recreated
            // handle therefore stays subscribed once, not twice.
            c.HandleCreated += (s, e) => PLC.Work += work;
            c.HandleDestroyed += (s, e) => PLC.Work -= work;
        }
    }
}
