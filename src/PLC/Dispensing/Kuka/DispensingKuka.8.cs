/*
 * Converts dispensing commands between editable tree nodes and struct values, and compiles them
 * into robot program lines held on a shared DispensingKuka. Each ToObj reads values back from a
 * TreeListNode with a matching Name and rewrites that node's display text. ToNode builds such a
 * node. DJ_Init.Compile resets the shared compile state, checks the array start, follow and end
 * commands in Continue_Obj and pairs them into DJArray, and for the Dis file type starts the
 * output list eTgT2ZhvEA. DJ_Init.Compile also sets MoveOffset.Num, so a later
 * DJ_SetMoveSelect.Compile writes lines only when its selection differs from the current one.
 */
using Garretor.DXFParser.Main;
using PLC.Control.Main;
using PLC.Dispensing.Main;
using PLC.Dispensing.Main.Glue;
using PLC.Dispensing.Main.Settings;
using PLC.Dispensing.Main.XML;
using PLC.Dispensing.Main.XML.ViewModels;
using PLC.Dispensing.Main.XML.Views;
using PLC.Dispensing.RCP;
using PLC.Viewport;
using IxroNix.Data;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace PLC.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		/// <summary>
		/// Command that switches which coordinate offset mode later moves use; it stores just one
		/// selection index.
		/// </summary>
		public struct DJ_SetMoveSelect
		{
			/// <summary>
			/// Index into Dis.MoveOffsetMessages.String for display and into
			/// dis.MoveOffset.StrE.data for compiled output.
			/// </summary>
			public int MoveSelect;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, DispensingKuka Dis)
			{
				// ToObj reads only the child named "偏移方式", which is the name ToNode gives it, so
				// the two names must stay identical.
				if (Node.Name == "修改移动方式")
				{
					foreach (TreeListNode node in Node.Nodes)
					{
						if (node.Name == "偏移方式")
						{
							MoveSelect = (int)node.Value;
							// A negative value is clamped to 0 because MoveSelect is used straight
							// away as an array index.
							if (MoveSelect < 0)
							{
								MoveSelect = 0;
							}
						}
					}
					Node.Text = "坐标系：" + CmdMessages.String[1] + ",偏移方式:" + Dis.MoveOffsetMessages.String[MoveSelect];
					return true;
				}
				return false;
			}

			/// <summary>
			/// Builds the command node with one integer child whose value list is
			/// MoveOffsetMessages.String, so the editor offers exactly those modes; ToObj reads the
			/// edited value back from it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(DispensingKuka Dis)
			{
				return new TreeListNode("修改移动方式", "坐标系：" + CmdMessages.String[1] + ",偏移方式:" + Dis.MoveOffsetMessages.String[MoveSelect], MyTreeListView.OperationType.None)
				{
					ImageIndex = 
					1,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = 
					{
						new TreeListNode("偏移方式", new PLC.Control.Main.Language.Message("DJ_SetMoveSelect", "偏移方式", "选择修改移动方式 即XYZ轴从偏移 相对坐标系 变为：", "选择相对坐标系", "选择主坐标系").String, MoveSelect, typeof(int), Dis.MoveOffsetMessages.String)
					}
				};
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				MoveSelect = 0;
			}

			/// <summary>
			/// Writes nothing when the selection equals dis.MoveOffset.Num. Otherwise it updates
			/// Num, so later commands compare against the new mode. Example: Num is 0 and
			/// MoveSelect is 1, so lines are written and Num becomes 1; a following command that
			/// also selects 1 writes nothing.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void Compile(DispensingKuka dis, FileType fileType, int index)
			{
				if (MoveSelect != dis.MoveOffset.Num)
				{
					dis.MoveOffset.Num = MoveSelect;
					// Num is updated for every file type, but program text is added only for Dis
					// files.
					if (fileType == FileType.Dis)
					{
						dis.eTgT2ZhvEA.Add(string.Format("\t\tcall DJ_DataInit({0})", index));
						dis.eTgT2ZhvEA.Add("\t\t  CmdMessages.String[1]=" + dis.MoveOffset.StrE.data[MoveSelect]);
						dis.eTgT2ZhvEA.Add("\t\t");
					}
				}
			}
		}

		public partial struct DJ_Move
		{
			public double X;

			public double Y;

			public double Z;

			public double A;

			public double B;

			public double C;

			public double Speed;

			public bool PTP;

			public int EndDelay;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				// A node with no children is rejected, so the struct keeps its previous values.
				if (Node.Name == "绝对位置移动" && Node.Nodes.Count > 0)
				{
					// Resets every field first, so a field with no matching child keeps the value
					// Init gives it and not an older one.
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						// Children with any other name are ignored. Each value is cast directly,
						// so a node value of a different boxed type throws InvalidCastException.
						switch (node.Name)
						{
						case "X":
							X = (double)node.Value;
							break;
						case "Y":
							Y = (double)node.Value;
							break;
						case "Z":
							Z = (double)node.Value;
							break;
						case "A":
							A = (double)node.Value;
							break;
						case "B":
							B = (double)node.Value;
							break;
						case "C":
							C = (double)node.Value;
							break;
						case "速度":
							Speed = (double)node.Value;
							break;
						case "PTP点":
							PTP = (bool)node.Value;
							break;
						case "延时结束":
							EndDelay = (int)node.Value;
							break;
						}
					}
					// Only X, Y and Z are shown, rounded to two decimals; for example 10.126
					// appears as 10.13.
					Node.Text = string.Format("绝对位置移动:{0}X:{1},Y:{2},Z:{3}", "坐标系：" + CmdMessages.String[2] + ",位置：", Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
					return true;
				}
				return false;
			}
		}

		public partial struct DJ_Init
		{
			/// <summary>
			/// Default parameters for a new init command; Compile later copies MoveSelect into the
			/// shared MoveOffset.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				MoveSpeed = 100.0;
				LineSpeed = 10.0;
				AxixZSpeed = 50.0;
				MinCross = 0.11;
				MoveSelect = 0;
				IsMixDelay = false;
				MixDelay = 0;
				Lead = -100;
				OnTime = 100;
				OffTime = 0;
				DotCount = 1;
				ON_Delay = 50;
				Up_Delay = 0;
				Slow = 5.0;
				Slow_L = 0.0;
				StartDistance = 100.0;
				LiftDistance = 100.0;
				FwdLength = 0.0;
				FwdHeight = 0.0;
				FwdSpeed = 5.0;
				BackLength = 0.0;
				BackHeight = 0.0;
				BackSpeed = 5.0;
				BacktrackType = Trajectory.BacktrackType.Normal;
				DotDistance = 5.0;
				Range = 1.0;
				MaxDiff = 0.0;
				OffsetZ = 0.0;
				xyResolution = 0.1;
				Width = 1.0;
				Flatness = 1.0;
				dDTGnvakB3 = false;
				FI8Gu3IExR = default(DJ_Actuate);
				cFaGW0t3RM = 0;
				Vy1GgwNNZo = 0.0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void Compile(DispensingKuka dis, FileType fileType, int index)
			{
				// Resets the alarm code and the shared compile state, so results from a previous
				// compile do not carry over.
				dis.ALM_Code = DJ_ALM.正常;
				dis.qBPTYpSTI5 = false;
				dis.IrmTKnElvQ = 0.0;
				dis.LkwTAS5iGf = 0.0;
				dis.p2fT8vOp5m = 0;
				dis.MoveOffset.Num = MoveSelect;
				dis.DJArray.Clear();
				dis.eQ3T7e4tsu.Clear();
				// First pass: collects every DJ_ArrayEnd from index 1 onward and records its
				// command position in w6GyC8R3d0. Two ends with the same Num throw.
				for (int i = 1; i < dis.Continue_Obj.Count; i++)
				{
					object obj = dis.Continue_Obj[i];
					if (obj is DJ_ArrayEnd)
					{
						DJ_ArrayEnd arrayEnd = (DJ_ArrayEnd)obj;
						for (int j = 0; j < dis.eQ3T7e4tsu.Count; j++)
						{
							if (dis.eQ3T7e4tsu[j].Num == arrayEnd.Num)
							{
								throw new ArgumentException("CMD[" + i + "]阵列：重复！");
							}
						}
						arrayEnd.w6GyC8R3d0 = i;
						dis.eQ3T7e4tsu.Add(arrayEnd);
					}
				}
				// Second pass: pairs each DJ_Array or DJ_ArrayFollow with the end that has the
				// same Num. It stores its own position in hLNyDvE8t9 and the end position in
				// BCsyqIdIyv, so each DJArray entry spans a start-to-end command range.
				for (int k = 1; k < dis.Continue_Obj.Count; k++)
				{
					object obj = dis.Continue_Obj[k];
					if (obj is DJ_Array)
					{
						DJ_Array array = (DJ_Array)obj;
						for (int l = 0; l < dis.DJArray.Count; l++)
						{
							if (dis.DJArray[l].Num == array.Num)
							{
								throw new ArgumentException("CMD[" + k + "]阵列列表：重复！");
							}
						}
						// Throws as soon as more starts than ends have been found.
						if (dis.DJArray.Count >= dis.eQ3T7e4tsu.Count)
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：比阵列结束多！");
						}
						if (dis.eQ3T7e4tsu.Count > 0)
						{
							// The loop breaks on the first end with a matching Num; if it reaches
							// the last end without a match, it throws.
							for (int m = 0; m < dis.eQ3T7e4tsu.Count; m++)
							{
								if (dis.eQ3T7e4tsu[m].Num == array.Num)
								{
									array.BCsyqIdIyv = dis.eQ3T7e4tsu[m].w6GyC8R3d0;
									break;
								}
								if (m == dis.eQ3T7e4tsu.Count - 1)
								{
									throw new ArgumentException("CMD[" + k + "]阵列列表：错误！");
								}
							}
						}
						else
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：错误！");
						}
						array.hLNyDvE8t9 = k;
						// The three counts are lowered by one on the copy stored in DJArray, not
						// on the object left in Continue_Obj.
						array.X_Count--;
						array.Y_Count--;
						array.Z_Count--;
						if (array.BCsyqIdIyv < array.hLNyDvE8t9)
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：结束小于起始！");
						}
						dis.DJArray.Add(array);
					}
					else
					{
						obj = dis.Continue_Obj[k];
						if (!(obj is DJ_ArrayFollow))
						{
							continue;
						}
						DJ_ArrayFollow arrayFollow = (DJ_ArrayFollow)obj;
						for (int n = 0; n < dis.DJArray.Count; n++)
						{
							if (dis.DJArray[n].Num == arrayFollow.Num)
							{
								throw new ArgumentException("CMD[" + k + "]阵列列表：重复！");
							}
						}
						if (dis.DJArray.Count >= dis.eQ3T7e4tsu.Count)
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：比阵列结束多！");
						}
						if (dis.eQ3T7e4tsu.Count > 0)
						{
							for (int m = 0; m < dis.eQ3T7e4tsu.Count; m++)
							{
								if (dis.eQ3T7e4tsu[m].Num == arrayFollow.Num)
								{
									arrayFollow.fU6yYSZ4vm = dis.eQ3T7e4tsu[m].w6GyC8R3d0;
									break;
								}
								if (m == dis.eQ3T7e4tsu.Count - 1)
								{
									throw new ArgumentException("CMD[" + k + "]阵列列表：错误！");
								}
							}
						}
						else
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：错误！");
						}
						arrayFollow.Dw0yT1kQlh = k;
						if (arrayFollow.fU6yYSZ4vm < arrayFollow.Dw0yT1kQlh)
						{
							throw new ArgumentException("CMD[" + k + "]阵列列表：结束小于起始！");
						}
						// A follow command is stored as a DJ_Array holding only Num and the two
						// positions; its other fields keep default values.
						DJ_Array followArray = default(DJ_Array);
						followArray.Num = arrayFollow.Num;
						followArray.hLNyDvE8t9 = arrayFollow.Dw0yT1kQlh;
						followArray.BCsyqIdIyv = arrayFollow.fU6yYSZ4vm;
						dis.DJArray.Add(followArray);
					}
				}
				// Every start must have exactly one end; an unpaired end fails here.
				if (dis.DJArray.Count != dis.eQ3T7e4tsu.Count)
				{
					throw new ArgumentException("阵列列表与阵列结束数量不同！");
				}
				// Each pair of ranges is checked from both sides. When one range starts before
				// another, it must end either before the other starts or after the other ends.
				// Ranges may therefore nest or be disjoint but not cross. Example: [2,8] with
				// [4,6] passes, while [2,5] with [4,8] throws.
				if (dis.DJArray.Count > 1)
				{
					for (int current = 0; current < dis.DJArray.Count; current++)
					{
						if (current > 0)
						{
							for (int previous = 0; previous < current; previous++)
							{
								if (dis.DJArray[current].hLNyDvE8t9 < dis.DJArray[previous].hLNyDvE8t9)
								{
									if ((!(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[previous].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[previous].BCsyqIdIyv)) && (!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[previous].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[previous].BCsyqIdIyv)))
									{
										throw new ArgumentException("CMD[" + dis.DJArray[current].hLNyDvE8t9 + "]阵列起始 结束 " + dis.DJArray[current].BCsyqIdIyv + "超出");
									}
								}
								if (dis.DJArray[current].hLNyDvE8t9 > dis.DJArray[previous].hLNyDvE8t9 && ((!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[previous].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[previous].BCsyqIdIyv)) && (!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[previous].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[previous].BCsyqIdIyv))))
								{
									throw new ArgumentException("CMD[" + dis.DJArray[current].hLNyDvE8t9 + "]阵列起始 结束 " + dis.DJArray[current].BCsyqIdIyv + "超出");
								}
							}
						}
						if (current >= dis.DJArray.Count - 1)
						{
							continue;
						}
						for (int next = current + 1; next < dis.DJArray.Count; next++)
						{
							if (dis.DJArray[current].hLNyDvE8t9 < dis.DJArray[next].hLNyDvE8t9 && ((!(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[next].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[next].BCsyqIdIyv)) && (!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[next].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[next].BCsyqIdIyv))))
							{
								throw new ArgumentException("CMD[" + dis.DJArray[current].hLNyDvE8t9 + "]阵列起始 结束 " + dis.DJArray[current].BCsyqIdIyv + "超出");
							}
							if (dis.DJArray[current].hLNyDvE8t9 > dis.DJArray[next].hLNyDvE8t9 && ((!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[next].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[next].BCsyqIdIyv)) && (!(dis.DJArray[current].BCsyqIdIyv > dis.DJArray[next].hLNyDvE8t9) || !(dis.DJArray[current].BCsyqIdIyv < dis.DJArray[next].BCsyqIdIyv))))
							{
								throw new ArgumentException("CMD[" + dis.DJArray[current].hLNyDvE8t9 + "]阵列起始 结束 " + dis.DJArray[current].BCsyqIdIyv + "超出");
							}
						}
					}
				}
				// Other file types keep the array checks and state reset but leave the output list
				// alone.
				if (fileType == FileType.Dis)
				{
					dis.eTgT2ZhvEA.Clear();
					// A control-plugin.txt in the app data folder replaces the built-in header
					// line for line.
					if (File.Exists(Base.AppDataPath + "control-plugin.txt"))
					{
						dis.eTgT2ZhvEA.AddRange(File.ReadAllLines(Base.AppDataPath + "control-plugin.txt"));
					}
					else
					{
						dis.eTgT2ZhvEA.Add("INI");
						dis.eTgT2ZhvEA.Add("  PUBLIC void Main(bool only_simu)");
						dis.eTgT2ZhvEA.Add("    //mode selection");
						dis.eTgT2ZhvEA.Add("    ROBTARGET P0");
						dis.eTgT2ZhvEA.Add("    if (only_simu){");
						dis.eTgT2ZhvEA.Add("      //SIMULATION");
						dis.eTgT2ZhvEA.Add("      $MODE_OP=#T1");
						dis.eTgT2ZhvEA.Add("    } else {");
						dis.eTgT2ZhvEA.Add("      //NO SIMULATION");
						dis.eTgT2ZhvEA.Add("      wait sec 0.2");
						dis.eTgT2ZhvEA.Add("      $MODE_OP=#AUT");
						dis.eTgT2ZhvEA.Add("      if ($IN[1025]) then");
						dis.eTgT2ZhvEA.Add("        //use the user button");
						dis.eTgT2ZhvEA.Add("        $MODE_OP=#T1");
						dis.eTgT2ZhvEA.Add("      endif");
						dis.eTgT2ZhvEA.Add("\t\t");
						dis.eTgT2ZhvEA.Add("      wait sec 0.1");
						dis.eTgT2ZhvEA.Add("      //$config.$SPIN_RESET=#empty");
						dis.eTgT2ZhvEA.Add("      //$po_suppress=#on");
						dis.eTgT2ZhvEA.Add("      $col_det_acc =1");
						dis.eTgT2ZhvEA.Add("    endif");
						dis.eTgT2ZhvEA.Add("    MamualSpeed(FALSE)");
						dis.eTgT2ZhvEA.Add("\t\t");
					}
					// The MAIN label carries this command's index, followed by the coordinate
					// system line for the starting move selection.
					dis.eTgT2ZhvEA.Add(string.Format("MAIN{0}", index));
					dis.eTgT2ZhvEA.Add("\t\t  CmdMessages.String[1]=" + dis.MoveOffset.StrE.data[MoveSelect]);
					dis.eTgT2ZhvEA.Add("\t\t");
				}
			}
		}
	}
}
