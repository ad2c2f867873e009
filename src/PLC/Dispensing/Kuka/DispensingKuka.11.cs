/*
 * Turns one dispensing array command to and from an editor tree node, and steps through the cells
 * of its grid during execution. ToObj first resets the struct with Init, then copies values from
 * the child nodes by name. ToNode builds the node that ToObj reads back, using the same node name
 * and label text. NextPosition works on the matching entry in Dis.DJArray, found by Num, rather
 * than on this copy. It skips disabled cells, buffers a delay, computes an offset for the current
 * cell and writes the updated entry back into the list.
 */
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control;
using PLC.Control.Main.Static;
using PLC.Data;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.FileClass;
using PLC.Data.Main.Static;
using PLC.Data.Main.Types;
using PLC.Data.Model.File;
using PLC.Dispensing.Data;
using PLC.Dispensing.Kuka;
using IxroNix.Control;
using IxroNix.Data.Main.BaseData;
using IxroNix.Data.Main.Static;
using IxroNix.Data.Main.Types;
using IxroNix.Dispensing;
using IxroNix.Repository;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PLC.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		public partial struct DJ_Array
		{
			/// <summary>
			/// Returns false and changes nothing unless the node has the command-mode name and at
			/// least one child. Calling Init first means any child that is absent keeps its default
			/// value instead of a stale one.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == DispensingKuka.CommandMode.MixRorateArray.ToString() && Node.Nodes.Count > 0)
				{
					this.Init();
					// Children are applied in list order, so a later node overwrites an earlier
					// one. Because ToNode adds Offset before X_Count and Y_Count, the explicit
					// count nodes win when a tree it produced is read back. Names that match no
					// case are ignored.
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						string name = treeListNode.Name;
						switch (name)
						{
						case "Num":
							// Each of these casts unboxes, so a value boxed as a different type
							// throws InvalidCastException.
							this.Num = (int)treeListNode.Value;
							break;
						case "Enables":
							this.Enables = (bool[,])treeListNode.Value;
							break;
						case "Offset":
							// A PointF grid contributes only its shape. For example, a 3×2 PointF
							// array sets X_Count=3 and Y_Count=2, and Offset becomes a new 3×2 XYZ
							// grid of zero values.
							PointF[,] array = treeListNode.Value as PointF[,];
							if (array != null)
							{
								this.X_Count = array.GetLength(0);
								this.Y_Count = array.GetLength(1);
								this.Offset = new XYZ[this.X_Count, this.Y_Count];
							}
							else
							{
								this.Offset = (XYZ[,])treeListNode.Value;
							}
							break;
						case "IsBowShape":
							this.IsBowShape = (bool)treeListNode.Value;
							break;
						case "X_Count":
							this.X_Count = (int)treeListNode.Value;
							break;
						case "Y_Count":
							this.Y_Count = (int)treeListNode.Value;
							break;
						case "Z_Count":
							this.Z_Count = (int)treeListNode.Value;
							break;
						case "Z_Offset":
							this.Z_Offset = (double)treeListNode.Value;
							break;
						case "FirstDelay":
							this.FirstDelay = (int)treeListNode.Value;
							break;
						case "Delay":
							this.Delay = (int)treeListNode.Value;
							break;
						// Only children named X or Y are read into A.X and A.Y; any other child is
						// skipped. B and C below are read the same way.
						case "A":
							foreach (TreeListNode treeListNode2 in treeListNode.Nodes)
							{
								string name2 = treeListNode2.Name;
								if (!(name2 == "X"))
								{
									if (name2 == "Y")
									{
										this.A.Y = (double)treeListNode2.Value;
									}
								}
								else
								{
									this.A.X = (double)treeListNode2.Value;
								}
							}
							break;
						case "B":
							foreach (TreeListNode treeListNode3 in treeListNode.Nodes)
							{
								string name3 = treeListNode3.Name;
								if (!(name3 == "X"))
								{
									if (name3 == "Y")
									{
										this.B.Y = (double)treeListNode3.Value;
									}
								}
								else
								{
									this.B.X = (double)treeListNode3.Value;
								}
							}
							break;
						case "C":
							foreach (TreeListNode treeListNode4 in treeListNode.Nodes)
							{
								string name4 = treeListNode4.Name;
								if (!(name4 == "X"))
								{
									if (name4 == "Y")
									{
										this.C.Y = (double)treeListNode4.Value;
									}
								}
								else
								{
									this.C.X = (double)treeListNode4.Value;
								}
							}
							break;
						}
					}
					// The label is rebuilt with the same format ToNode uses, so it shows the Num
					// that was just loaded.
					Node.Text = string.Format("{0} {1} {2}", "[" + DispensingKuka.CmdMessages.String[12] + "]", new PLC.Control.Main.Language.Message("Cost Time Calculate", "配置換算時間", "Calcul du temps de TT de disposition", "", "配置換算時間").String, this.Num);
					return true;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public TreeListNode ToNode(DispensingKuka Dis)
			{
				// A null or empty Enables becomes a 1×1 grid set to true, and a null or empty
				// Offset becomes a 1×1 zero grid, so the editor always has a matrix to show. These
				// are the same defaults Init uses, and they are written back into this struct.
				if (this.Enables == null || this.Enables.Length == 0)
				{
					this.Enables = new bool[1, 1];
					this.Enables[0, 0] = true;
				}
				if (this.Offset == null || this.Offset.Length == 0)
				{
					this.Offset = new XYZ[1, 1];
				}
				// The node name must equal the string ToObj checks, or the round trip fails.
				TreeListNode treeListNode = new TreeListNode(DispensingKuka.CommandMode.MixRorateArray.ToString(), string.Format("{0} {1} {2}", "[" + DispensingKuka.CmdMessages.String[12] + "]", new PLC.Control.Main.Language.Message("Cost Time Calculate", "配置換算時間", "Calcul du temps de TT de disposition", "", "配置換算時間").String, this.Num), MyTreeListView.OperationType.None)
				{
					ImageIndex = 12,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				// Each editable child carries its value plus extra numbers passed through to
				// TreeListNode. The A, B and C children take theirs from Dis.X_Max/X_Min and
				// Dis.Y_Max/Y_Min.
				treeListNode.Nodes.Add(new TreeListNode("Num", new PLC.Control.Main.Language.Message("Display Num", "Num", "Numéro d'affichage", "", "表示番号").String, this.Num, 0, 99.0, 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("Enables", new PLC.Control.Main.Language.Message("Enable-Matrix", "Enables", "Matrix d’activation", "", "利用マトリクス").String, this.Enables));
				treeListNode.Nodes.Add(new TreeListNode("Offset", new PLC.Control.Main.Language.Message("Offset-Matrix", "Offset", "Matrice de décalage", "", "オフセットマトリクス").String, (object)this.Offset));
				treeListNode.Nodes.Add(new TreeListNode("IsBowShape", new PLC.Control.Main.Language.Message("Serpentine-shape", "IsBowShape", "Service Man-Machine", "", "往復動作").String, this.IsBowShape));
				treeListNode.Nodes.Add(new TreeListNode("X_Count", new PLC.Control.Main.Language.Message("X_Count", "X列数", "X_Count", "", "X列数").String, this.X_Count, 0, 100.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("Y_Count", new PLC.Control.Main.Language.Message("Y_Count", "Y行数", "Y_Count", "", "Y行数").String, this.Y_Count, 0, 100.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("Z_Count", new PLC.Control.Main.Language.Message("Z_Count", "Z層数", "Z_Count", "", "Z層数").String, this.Z_Count, 0, 100.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("Z_Offset", new PLC.Control.Main.Language.Message("Z-Offset", "Z補正", "Z-Correction", "", "Z補正").String, this.Z_Offset, 3, 100.0, -100.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("FirstDelay", new PLC.Control.Main.Language.Message("1st-Delay", "塗布開始ディレイ", "Début de l'application", "", "塗布開始ディレイ").String, this.FirstDelay, 0, 1000000.0, 0.0, "ms"));
				treeListNode.Nodes.Add(new TreeListNode("Delay", new PLC.Control.Main.Language.Message("2nd-Delay", "Delay", "Durée d'application", "", "ディスペンスディレイ").String, this.Delay, 0, 1000000.0, 0.0, "ms"));
				TreeListNode treeListNode2 = new TreeListNode("A", "A", MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode2.Nodes.Add(new TreeListNode("X", "X", this.A.X, 3, Dis.X_Max, Dis.X_Min, ""));
				treeListNode2.Nodes.Add(new TreeListNode("Y", "Y", this.A.Y, 3, Dis.Y_Max, Dis.Y_Min, ""));
				treeListNode.Nodes.Add(treeListNode2);
				TreeListNode treeListNode3 = new TreeListNode("B", "B", MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode3.Nodes.Add(new TreeListNode("X", "X", this.B.X, 3, Dis.X_Max, Dis.X_Min, ""));
				treeListNode3.Nodes.Add(new TreeListNode("Y", "Y", this.B.Y, 3, Dis.Y_Max, Dis.Y_Min, ""));
				treeListNode.Nodes.Add(treeListNode3);
				TreeListNode treeListNode4 = new TreeListNode("C", "C", MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode4.Nodes.Add(new TreeListNode("X", "X", this.C.X, 3, Dis.X_Max, Dis.X_Min, ""));
				treeListNode4.Nodes.Add(new TreeListNode("Y", "Y", this.C.Y, 3, Dis.Y_Max, Dis.Y_Min, ""));
				treeListNode.Nodes.Add(treeListNode4);
				return treeListNode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				// Resets the grid to a single enabled cell, sets IsBowShape to true, sets all
				// counts to 1, and zeroes the delays, Z_Offset, Num, A, B and C.
				this.Enables = new bool[1, 1];
				this.Enables[0, 0] = true;
				this.Offset = new XYZ[1, 1];
				this.Num = 0;
				this.IsBowShape = true;
				this.X_Count = 1;
				this.Y_Count = 1;
				this.Z_Count = 1;
				this.Z_Offset = 0.0;
				this.FirstDelay = 0;
				this.Delay = 0;
				this.A = default(XYPosition);
				this.B = default(XYPosition);
				this.C = default(XYPosition);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void NextPosition(ref int A, DispensingKuka Dis, DispensingKuka.FileType Type)
			{
				// Mode and IsBowShape for the position step come from this copy (self). The
				// counters, flags and offsets are read from and written to the list entry
				// dj_Array.
				DispensingKuka.DJ_Array self = this;
				int targetNum = this.Num;
				// DJ_Array is a struct, so Find returns a copy. Every change below is made to that
				// copy and takes effect only through the write-back at the end.
				DispensingKuka.DJ_Array dj_Array = Dis.DJArray.Find((DispensingKuka.DJ_Array j) => j.Num == targetNum);
				int num = Dis.DJArray.IndexOf(dj_Array);
				int num2;
				int num3;
				switch (dj_Array.Mode)
				{
				case DispensingKuka.ArrayMode.XY_Sort:
					while (true)
					{
						// Serpentine order in XY_Sort: on an odd row with IsBowShape set, the
						// column is mirrored. For example, with X_Count=3 and fPhycFOdxM=1 on row
						// 1, the column is 3-1=2.
						if (dj_Array.tony2ecQ9f % 2 != 0 && dj_Array.IsBowShape)
						{
							num2 = dj_Array.X_Count - dj_Array.fPhycFOdxM;
						}
						else
						{
							num2 = dj_Array.fPhycFOdxM;
						}
						num3 = dj_Array.tony2ecQ9f;
						// On the first enabled cell found, the loop stops without moving the
						// counters, so they stay on that cell. It buffers FirstDelay once, sets
						// mUMy8S9Bu7, and buffers Delay on every later call.
						if (dj_Array.Enables[num2, num3])
						{
							if (!dj_Array.mUMy8S9Bu7)
							{
								Dis.BufDelay(dj_Array.FirstDelay, Type);
								dj_Array.mUMy8S9Bu7 = true;
								break;
							}
							Dis.BufDelay(dj_Array.Delay, Type);
							break;
						}
						else
						{
							// A disabled cell advances the column. Once the column passes X_Count,
							// it wraps to 0 and the row advances. The loop ends when the row
							// passes Y_Count.
							dj_Array.fPhycFOdxM++;
							if (dj_Array.fPhycFOdxM > dj_Array.X_Count)
							{
								dj_Array.fPhycFOdxM = 0;
								dj_Array.tony2ecQ9f++;
								if (dj_Array.tony2ecQ9f > dj_Array.Y_Count)
								{
									break;
								}
							}
						}
					}
					break;
				// YX_Sort mirrors XY_Sort with the roles swapped. The row advances first, and on
				// odd columns with IsBowShape set, the row index is mirrored against Y_Count.
				case DispensingKuka.ArrayMode.YX_Sort:
					while (true)
					{
						num2 = dj_Array.fPhycFOdxM;
						if (dj_Array.fPhycFOdxM % 2 != 0 && dj_Array.IsBowShape)
						{
							num3 = dj_Array.Y_Count - dj_Array.tony2ecQ9f;
						}
						else
						{
							num3 = dj_Array.tony2ecQ9f;
						}
						if (dj_Array.Enables[num2, num3])
						{
							if (!dj_Array.mUMy8S9Bu7)
							{
								Dis.BufDelay(dj_Array.FirstDelay, Type);
								dj_Array.mUMy8S9Bu7 = true;
								break;
							}
							Dis.BufDelay(dj_Array.Delay, Type);
							break;
						}
						else
						{
							dj_Array.tony2ecQ9f++;
							if (dj_Array.tony2ecQ9f > dj_Array.Y_Count)
							{
								dj_Array.tony2ecQ9f = 0;
								dj_Array.fPhycFOdxM++;
								if (dj_Array.fPhycFOdxM > dj_Array.X_Count)
								{
									break;
								}
							}
						}
					}
					break;
				}
				// When either counter has passed its count, the grid is treated as finished.
				// QWPyAaO3fG X and Y are cleared, Z is left unchanged, and the ref argument
				// receives BCsyqIdIyv. This is the only path that writes that argument.
				if (dj_Array.fPhycFOdxM > dj_Array.X_Count || dj_Array.tony2ecQ9f > dj_Array.Y_Count)
				{
					dj_Array.QWPyAaO3fG.X = 0.0;
					dj_Array.QWPyAaO3fG.Y = 0.0;
					A = dj_Array.BCsyqIdIyv;
				}
				else
				{
					switch (self.Mode)
					{
					case DispensingKuka.ArrayMode.XY_Sort:
						if (dj_Array.tony2ecQ9f % 2 == 0 || !self.IsBowShape)
						{
							// The offset is column times X_Offset, plus row times Y_Offset, plus
							// the per-cell Offset. Z is Z_Offset times SGQyKrdFZT plus the cell's
							// Z. For example, with X_Offset=(10,0), Y_Offset=(0,5), column 2, row
							// 1 and a zero cell offset, the result is X=20 and Y=5.
							dj_Array.QWPyAaO3fG.X = dj_Array.X_Offset.X * (double)dj_Array.fPhycFOdxM + dj_Array.Y_Offset.X * (double)dj_Array.tony2ecQ9f + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].X;
							dj_Array.QWPyAaO3fG.Y = dj_Array.Y_Offset.Y * (double)dj_Array.tony2ecQ9f + dj_Array.X_Offset.Y * (double)dj_Array.fPhycFOdxM + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Y;
							dj_Array.QWPyAaO3fG.Z = dj_Array.Z_Offset * (double)dj_Array.SGQyKrdFZT + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Z;
						}
						else
						{
							// On a mirrored row, the column index X_Count-fPhycFOdxM replaces
							// fPhycFOdxM, both in the multiplier and in the Offset lookup. This
							// matches the cell chosen by the scan above.
							dj_Array.QWPyAaO3fG.X = dj_Array.X_Offset.X * (double)(dj_Array.X_Count - dj_Array.fPhycFOdxM) + dj_Array.Y_Offset.X * (double)dj_Array.tony2ecQ9f + dj_Array.Offset[dj_Array.X_Count - dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].X;
							dj_Array.QWPyAaO3fG.Y = dj_Array.Y_Offset.Y * (double)dj_Array.tony2ecQ9f + dj_Array.X_Offset.Y * (double)(dj_Array.X_Count - dj_Array.fPhycFOdxM) + dj_Array.Offset[dj_Array.X_Count - dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Y;
							dj_Array.QWPyAaO3fG.Z = dj_Array.Z_Offset * (double)dj_Array.SGQyKrdFZT + dj_Array.Offset[dj_Array.X_Count - dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Z;
						}
						break;
					case DispensingKuka.ArrayMode.YX_Sort:
						if (dj_Array.fPhycFOdxM % 2 == 0 || !self.IsBowShape)
						{
							dj_Array.QWPyAaO3fG.Y = dj_Array.Y_Offset.Y * (double)dj_Array.tony2ecQ9f + dj_Array.X_Offset.Y * (double)dj_Array.fPhycFOdxM + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Y;
							dj_Array.QWPyAaO3fG.X = dj_Array.X_Offset.X * (double)dj_Array.fPhycFOdxM + dj_Array.Y_Offset.X * (double)dj_Array.tony2ecQ9f + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].X;
							dj_Array.QWPyAaO3fG.Z = dj_Array.Z_Offset * (double)dj_Array.SGQyKrdFZT + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.tony2ecQ9f].Z;
						}
						else
						{
							// On a mirrored column, Y_Count-tony2ecQ9f replaces the row index in
							// both the Y_Offset terms and the Offset lookup.
							dj_Array.QWPyAaO3fG.Y = dj_Array.Y_Offset.Y * (double)(dj_Array.Y_Count - dj_Array.tony2ecQ9f) + dj_Array.X_Offset.Y * (double)dj_Array.fPhycFOdxM + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.Y_Count - dj_Array.tony2ecQ9f].Y;
							dj_Array.QWPyAaO3fG.X = dj_Array.X_Offset.X * (double)dj_Array.fPhycFOdxM + dj_Array.Y_Offset.X * (double)(dj_Array.Y_Count - dj_Array.tony2ecQ9f) + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.Y_Count - dj_Array.tony2ecQ9f].X;
							dj_Array.QWPyAaO3fG.Z = dj_Array.Z_Offset * (double)dj_Array.SGQyKrdFZT + dj_Array.Offset[dj_Array.fPhycFOdxM, dj_Array.Y_Count - dj_Array.tony2ecQ9f].Z;
						}
						break;
					}
				}
				// Stores the updated copy back at the index found before, so the counters, the
				// flag and QWPyAaO3fG persist to the next call.
				Dis.DJArray[num] = dj_Array;
			}

			/// <summary>
			/// The scans in NextPosition run the row index up to and including this value before
			/// treating the grid as finished.
			/// </summary>
			public int Y_Count;
		}

		public partial struct DJ_ArrayFollow
		{
			public int Num;

			public int FollowNum;

			/// <summary>
			/// FirstDelay and Delay hold ints, like DJ_Array's delays, which ToNode labels in ms.
			/// </summary>
			public int FirstDelay;

			public int Delay;

			internal int CurrentRow;

			internal int CurrentCnt;

			internal bool IsBufDelay;
		}
	}
}
