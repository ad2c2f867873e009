/*
 * Holds an array layout in which A is the first cell and B and C are the corners along the two
 * directions, and derives the per-cell step from them. Mode picks XY_Sort when B differs from A at
 * least as much in X as in Y, and YX_Sort otherwise. YX_Sort swaps the roles of B and C in
 * X_Offset and Y_Offset.
 */
using Garretor.Motion.TrajectoryPlannings;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using System;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : DispensingEx.DispensingEx
	{
		public partial struct DJ_Array
		{
			public bool[,] Enables;
			public TrajectoryPlanning.XYZ[,] Offset;
			public int Num;
			public bool IsBowShape;
			public int X_Count;
			public int Y_Count;
			public int Z_Count;
			public double Z_Offset;
			public int FirstDelay;
			public int Delay;
			public XYPosition A;
			public XYPosition B;
			public XYPosition C;
			public int VisionInt;
			public int AltimetryInt;
			public int VisionCalInt;
			public int AltimetryCalInt;
            internal int X_Index;
            internal int Y_Index;
            internal int Z_Index;
            internal int CurrIndex;
            internal int StartRow;
            internal int EndRow;
            internal XYZPosition CurrOffset;
            internal bool IsFirst;

			public readonly XYPosition X_Offset
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYPosition temp = new XYPosition();
					switch (Mode)
					{
						default:
							// The step is the corner distance divided by the count. For example, A
							// = (0,0), B = (100,2) and X_Count = 4 give XY_Sort and a step of (25,
							// 0.5). A count of 0 or less yields (0, 0).
							if (X_Count > 0)
							{
								temp.X = (B.X - A.X) / X_Count;
								temp.Y = (B.Y - A.Y) / X_Count;
							}
							break;
						case ArrayMode.YX_Sort:
							if (X_Count > 0)
							{
								temp.X = (C.X - A.X) / X_Count;
								temp.Y = (C.Y - A.Y) / X_Count;
							}
							break;
					}
					return temp;
				}
			}
			public readonly XYPosition Y_Offset
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					XYPosition temp = new XYPosition();
					switch (Mode)
					{
						default:
							if (Y_Count > 0)
							{
								temp.X = (C.X - A.X) / Y_Count;
								temp.Y = (C.Y - A.Y) / Y_Count;
							}
							break;
						case ArrayMode.YX_Sort:
							if (Y_Count > 0)
							{
								temp.X = (B.X - A.X) / Y_Count;
								temp.Y = (B.Y - A.Y) / Y_Count;
							}
							break;
					}
					return temp;
				}
			}
			public readonly ArrayMode Mode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Ties, including B equal to A, count as XY_Sort.
					if (Math.Abs(B.X - A.X) >= Math.Abs(B.Y - A.Y))
					{
						return ArrayMode.XY_Sort;
					}
					return ArrayMode.YX_Sort;
				}
			}
		}
	}
}
