using IxroNix.Control.Control;
using IxroNix.Control.Forms;

namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        /// <summary>PLCButton 的写入方式。</summary>
        public enum SetType
        {
            /// <summary>置位。</summary>
            Set = 0,
            /// <summary>取反。</summary>
            Alternate = 2,
            /// <summary>点动：按下置位，松开复位。</summary>
            Momentary = 3,
        }

        /// <summary>正在显示的提示窗（如“开启中”）。</summary>
        public static MessgForm MessgForm;

        /// <summary>把程序号与单元号设给 control 及其全部子控件中带操作条件的控件。</summary>
        public static void SetProgramNum(System.Windows.Forms.Control control, int programNum, int unitNum)
        {
            // Only IAuthority controls take the numbers. The walk still descends through every
            // child, so authority controls nested in plain panels are reached too.
            if (control is IAuthority a)
            {
                a.ProgramNum = programNum;
                a.UnitNum = unitNum;
            }
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                SetProgramNum(child, programNum, unitNum);
            }
        }
    }
}
