/*
 * Nested helper types for DispensingKuka: two classes that show a localized message box when an
 * external PLC initialization signal times out, enums for sort modes, button, data and register
 * addresses, alarm codes, command and end-object kinds and file kinds, a small flag-and-value
 * struct, and a delegate for path-change handlers.
 */
using Garretor.Motion;
using netDxf.Entities;
using PLC.Control.Main;
using PLC.Viewport.UserControls;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Shapes;
using static PLC.DataCols.Door_Cols;
using Color = System.Drawing.Color;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        private sealed partial class kQw8sTMdZLfck8GiYJ
        {
            /// <summary>
            /// Puts GreyNTbSVn into the {0} slot of each of the five text variants given to
            /// Language.Message, then shows an OK-only box owned by Base.MainForm.
            /// </summary>
            internal void ShowInitTimeoutMessage()
            {
                Language.MessageBox_Show(Base.MainForm, new Language.Message(string.Format("外部PLC写入初始化信号({0})信号超时！", GreyNTbSVn),
                    string.Format("External PLC write initialization signal({0}) signal timeout!", GreyNTbSVn), string.Format("外部 PLC 写入初始化信号 ({0}) 信号超时！", GreyNTbSVn), string.Format("Externe PLC schreibt Initialisierungssignal ({0}) Signaltimeout!", GreyNTbSVn), string.Format("Externer PLC schreibt Initialisierungssignal ({0})-Signal-Timeout!", GreyNTbSVn)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the same timeout text, but the index comes from a public field, so set SignalIndex
        /// before calling ShowInitTimeoutMessage; if it is never set, the message shows 0.
        /// </summary>
        private sealed class InitSignalTimeoutState
        {
            public int SignalIndex;

            internal void ShowInitTimeoutMessage()
            {
                Language.MessageBox_Show(Base.MainForm, new Language.Message(string.Format("外部PLC写入初始化信号({0})信号超时！", SignalIndex),
                    string.Format("External PLC write initialization signal({0}) signal timeout!", SignalIndex), string.Format("外部 PLC 写入初始化信号 ({0}) 信号超时！", SignalIndex), string.Format("Externe PLC schreibt Initialisierungssignal ({0}) Signaltimeout!", SignalIndex), string.Format("Externer PLC schreibt Initialisierungssignal ({0})-Signal-Timeout!", SignalIndex)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }

        public enum ArrayMode
        {
            XY_Sort,
            YX_Sort
        }

        public enum Button_Addr
        {
            检测1,
            检测2,
            定位测试,
            擦胶,
            胶阀,
            点胶测试,
            起点,
            终点,
            GTC测试
        }

        /// <summary>
        /// The values are explicit and fall into three groups starting at 0, 0x64 (100) and 200.
        /// Within each group every member is two above the one before, so LA3Show is 4 and LGTC速度
        /// is 212.
        /// </summary>
        public enum DT_Addr
        {
            LA1Show = 0,
            LA2Show = 2,
            LA3Show = 4,
            LA4Show = 6,
            LA5Show = 8,
            LA6Show = 0xA,
            LXShow = 0x64,
            LYShow = 0x66,
            LZShow = 0x68,
            LAShow = 0x6A,
            LBShow = 0x6C,
            LCShow = 0x6E,
            L起点X = 200,
            L起点Y = 202,
            L起点Z = 204,
            L终点X = 206,
            L终点Y = 208,
            L终点Z = 210,
            LGTC速度 = 212
        }

        /// <summary>
        /// The values are implicit, so 正常 is 0 and each later member counts up by one, up to 无权限 at
        /// 8.
        /// </summary>
        public enum DJ_ALM
        {
            正常,
            角度偏差超范围,
            检测点距离超范围,
            两个检测点重合,
            检测失败,
            测高失败,
            指令执行错误,
            外部程序失败,
            无权限
        }

        /// <summary>
        /// Move is set to -2 and the members after it count up from there, so 无 is -1, 初始化 is 0 and
        /// 标签 is 18.
        /// </summary>
        public enum DJ_Type
        {
            Move = -2,
            无,
            初始化,
            移动选择,
            移动,
            起始点,
            结束点,
            直线,
            多段线,
            点涂,
            延时,
            驱动,
            三点圆弧,
            曲线,
            阵列,
            阵列跟随,
            阵列结束,
            点涂参数,
            回拉参数,
            线段速度,
            标签
        }

        public enum EndObj_Type
        {
            None,
            Dot,
            Line,
            Arc,
            ArcCen,
            Curve
        }

        public enum FileType
        {
            GTC,
            Dis
        }

        /// <summary>
        /// The values are implicit: 0, 1 and 2 in declared order.
        /// </summary>
        public enum HR_Addr
        {
            单元启用,
            定位启用,
            出胶有效
        }

        /// <summary>
        /// By default IsEn is false and Value is 0.
        /// </summary>
        public struct AltimetryStatic
        {
            public bool IsEn;

            public double Value;
        }

        /// <summary>
        /// The handler receives the DispensingKuka instance whose path changed.
        /// </summary>
        public delegate void PathChangeEventHandler(DispensingKuka Dis);
    }
}
