/*
 * Adds to DisArcEdit an enum of four values backed by ushort, and a delegate type that takes no
 * arguments and returns bool.
 */
using IxroNix.Data;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace IxroNix.Dispensing.DisArc
{
	public partial class DisArcEdit : UserControl
	{
		public enum DirType : ushort
		{
			上,
			下,
			左,
			右
		}

		public delegate bool Work();
	}
}
