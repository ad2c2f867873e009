/*
 * Declares nested types for the rest of the partial DisEdit control: a ushort-backed direction
 * enum with fixed values 0 to 3, a private pair of start and end positions, a kind enum, and two
 * delegate signatures.
 */
using System.Windows.Forms;


namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// The explicit values keep each direction's number stable if members are reordered.
        /// </summary>
        public enum DirType : ushort
        {
            上 = 0,
            下 = 1,
            左 = 2,
            右 = 3,
        }
        private struct DotSegment
        {
            public PLC.Data.Main.BaseStructure.XYPosition StartDot;
            public PLC.Data.Main.BaseStructure.XYPosition EndDot;
        }
        public delegate bool Work();
        /// <summary>
        /// Members have no explicit values, so Null is 0 and each later member is one higher;
        /// inserting a member renumbers all that follow.
        /// </summary>
        public enum Type
        {
            Null,
            Vision,
            IC_PicoDot,
            IC_Pin,
            FPC_PicoDot,
            FPC_Pin,
            Ag_Dot,
            Ag_LineUP,
            Ag_LineDown,
            Ag_L_LineUP,
            Ag_L_LineDown,
            Ag_U_Line,
            Ag_PicoLineUP,
            Ag_PicoLineDown,
            Ag_L_PicoLineUP,
            Ag_L_PicoLineDown,
            Ag_U_PicoLine,
            TV,
            Eexternal
        };

        public delegate void CopyToDisEventHandler(DisEdit Control, int CopyNum, int EditNum);
    }
}
