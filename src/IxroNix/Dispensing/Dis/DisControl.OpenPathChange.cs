/*
 * Declares a delegate type nested in DisControl for void handlers that take one Dispensing
 * argument.
 */
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisControl : UserControl
    {
        public delegate void OpenPathChangeEventHandler(Dispensing Dis);
    }
}
