/*
 * Private DisEdit helpers that forward work: one reloads through Read_db, one stops bWkZKn8lfK,
 * and one calls bI8U8FmdD3.
 */
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : System.Windows.Forms.UserControl
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadSelectedPoint()
        {
            Read_db();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopRunCurveTimer()
        {
            // Because Enabled is checked first, calling this while bWkZKn8lfK is already stopped
            // does nothing.
            if (bWkZKn8lfK.Enabled)
            {
                bWkZKn8lfK.Stop();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshRunCurve()
        {
            bI8U8FmdD3();
        }
    }
}
