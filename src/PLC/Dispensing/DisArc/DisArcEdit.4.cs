/*
 * Declares types nested in the DisArcEdit control: a copy-callback delegate, a four-value
 * direction enum and a boolean work delegate.
 */
using System.Windows.Forms;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcEdit : UserControl
    {
        public delegate void CopyToDisEventHandler(DisArcEdit Control, int CopyNum, int EditNum);

        public enum DirType : ushort
        {
            上 = 0,
            下 = 1,
            左 = 2,
            右 = 3,
        }

        public delegate bool Work();
    }
}
