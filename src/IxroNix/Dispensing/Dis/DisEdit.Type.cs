/*
 * Nests two enums and a parameterless bool delegate in the DisEdit control.
 */
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
	public partial class DisEdit : UserControl
	{
		public enum Type
		{
			Null = 0,
			Vision = 1,
			/// <summary>
			/// Unnumbered members count on from Vision: IC_PicoDot is 2, Eexternal 18.
			/// </summary>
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
		}

		public enum DirType : ushort
		{
			上 = 0,
			下 = 1,
			左 = 2,
			右 = 3
		}

		public delegate bool Work();
	}
}
