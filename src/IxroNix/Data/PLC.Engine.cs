using System;
using System.Windows.Forms;
using IxroNix.Control.Main;
using IxroNix.Data.Main.Camera;
using YKCat2;

namespace IxroNix.Data
{
    public static partial class PLC
    {

        /// <summary>指令执行结果。Ready 与 Ok、Success、正确同值（成功）。</summary>
        public enum ResultType
        {
            /// <summary>
            /// Any check for success must compare with 0. TaskNull is 1, and the rest count up in
            /// declaration order, so inserting a member shifts every later value.
            /// </summary>
            Ready = 0,
            Ok = Ready,
            Success = Ready,
            正确 = Ready,
            TaskNull,
            NoAlarm,
            ErrorRun,
            Delay_End,
            Timerout,
            机种切换失败,
            Vision_NoMatch,
            无效数据,
            无计算结果,
            factViaFlase,
        }

        /// <summary>圆弧方向（螺旋线同向）。</summary>
        public enum Arc_Dir
        {
            CW = 0,
            CW_Helix = CW,
            CCW = 1,
            CCW_Helix = CCW,
        }

        /// <summary>
        /// 检查运动控制卡调用的返回码：不为 YKE_OK 时记入日志，Show 为真时弹出提示，否则抛出异常。
        /// </summary>
        public static void ErrProcess(string Msg, YKE_RESULT_CODE Code, bool Show = false, object Owner = null)
        {
            // A success code returns at once, with nothing logged.
            if (Code == YKE_RESULT_CODE.YKE_OK)
            {
                return;
            }
            string text = Msg + " (" + Code + ")";
            Base.AddLog(text);
            // With Show true the caller gets a message box and carries on. With Show false the
            // same text is thrown as ArgumentException.
            if (Show)
            {
                // An Owner that is not an IWin32Window becomes null, which gives an unowned box.
                System.Windows.Forms.MessageBox.Show(Owner as IWin32Window, text);
            }
            else
            {
                throw new ArgumentException(text);
            }
        }

        /// <summary>把 Value 限制在 Min..Max 之内。</summary>
        public static double Limit(double Value, double Min, double Max)
        {
            // Limit(12, 0, 10) gives 10 and Limit(-3, 0, 10) gives 0. NaN fails both comparisons
            // and comes back unchanged.
            return Value < Min ? Min : Value > Max ? Max : Value;
        }

        /// <summary>系统状态：相机任务数。</summary>
        public struct SysStruct
        {
            public int CameraOperatesCount;
        }

        public static SysStruct[] Sys = new SysStruct[1];

        /// <summary>相机的状态与触发寄存器，按相机号索引。</summary>
        public static class CameraBase
        {
            public struct CameraBit
            {
                /// <summary>相机运行状态（QuintinAvision.RunState 的值）。</summary>
                public int CameraState;
                /// <summary>单次触发的任务号，-1 为空闲。</summary>
                public int CameraTrigger;
                /// <summary>连续触发的任务号，-1 为空闲，-2 为关闭连续触发。</summary>
                public int CameraHighTrigger;
                public double CameraDistanceErr, CameraAngleErr;
                /// <summary>手动修正的设置与请求。</summary>
                public ManStruct Man;
            }

            /// <summary>
            /// The table has a fixed 32 entries, so camera numbers run 0 to 31.
            /// </summary>
            public static CameraBit[] Bit_Base = new CameraBit[32];
        }
    }
}
