using IxroNix.Data.Main.BaseStructure;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        private struct PositionPair
        {
            public XYPosition First;

            public XYPosition Second;
        }

        public enum DirType : ushort
        {
            上,
            下,
            左,
            右
        }

        public delegate bool Work();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshFromDatabase()
        {
            // Reload only while the editing window is actually open, since Application.OpenForms
            // lists only forms that have not been closed; a hidden form stays listed.
            if (Dis.DisForm != null && Application.OpenForms[Dis.DisForm.Name] != null)
            {
                Read_db();
            }
            // The program is flagged as updated even when no reload happened.
            Dis.UpDate = true;
        }

        public delegate void CopyToDisEventHandler(DisEditKuka Control, int CopyNum, int EditNum);
    }
}
