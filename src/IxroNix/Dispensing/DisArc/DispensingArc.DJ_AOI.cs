/*
 * Turns one AOI step of a dispensing program into an editor tree node and queues its motion.
 * ToNode lists the step's fields. When the selected Dis.AOI entry has Data, it also adds one child
 * per parameter, valued from the step's own Data. Excute copies that Data into the shared Dis.AOI
 * entry and marks the entry. It then fills the group's reusable DJ_Line and passes it twice to
 * Conti_Line, first for Z and then as an AOI_Light segment, before a rapid XY move and a buffered
 * delay.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
using System;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;
using IxroNix.YKM;

namespace IxroNix.Dispensing.DisArc
{
	public partial class DispensingArc : DispensingArcEx
	{
		public partial struct DJ_AOI
		{
			public TreeListNode ToNode(DispensingArc Dis)
			{
				// The header shows the command label, the number label and T_Num, then X, Y and Z
				// rounded to three decimals, so an X of 12.34567 shows as 12.346.
				TreeListNode treeListNode = new TreeListNode("DJ_AOI", string.Format("{0}({1}:{2},{3},{4},{5})", new object[]
				{
					Cmd.DJ + CmdMessages.String[5],
					DisLanguage.NumMessage.String,
					T_Num,
					Math.Round(X, 3),
					Math.Round(Y, 3),
					Math.Round(Z, 3)
				}), MyTreeListView.OperationType.Move)
				{
					ImageIndex = 5,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				treeListNode.Nodes.Add(new TreeListNode("X", "X", X, 3, (double)Dis.X_Max, (double)Dis.X_Min, "mm"));
				treeListNode.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, (double)Dis.Y_Max, (double)Dis.Y_Min, "mm"));
				treeListNode.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, (double)Dis.Z_Max, (double)Dis.Z_Min, "mm"));
				// Num is bounded to the indices of Dis.AOI, 0 to Count - 1, because it is later
				// used directly to index that list.
				treeListNode.Nodes.Add(new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, (double)(Dis.AOI.Count - 1), 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, T_Num, 0, 999.0, 0.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("LightSelect", DisLanguage.LightSelectMessage.String, (int)LightSelect, LightSelect.GetType(), LightSelectMessages.String));
				treeListNode.Nodes.Add(new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000.0, 0.0, "ms"));
				if (Dis.AOI.Count > 0 && Dis.AOI[Num].Data != null)
				{
					TreeListNode treeListNode2 = new TreeListNode("Data", DisLanguage.DataMessage.String, MyTreeListView.OperationType.None)
					{
						IsNotData = true
					};
					treeListNode2.Nodes.AddRange(Dis.AOI[Num].Nodes.ToArray());
					// Defaults are filled in only when the step has no Data yet or too few entries,
					// so values already stored on the step are otherwise kept.
					if (Data == null || Data.Length < Dis.AOI[Num].Data.Length)
					{
						Data = new double[Dis.AOI[Num].Data.Length];
						for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
						{
							Data[i] = Dis.AOI[Num].Data[i].DefaultValue;
						}
					}
					// Data holds at least as many entries as Dis.AOI[Num].Data here.
					for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
					{
						treeListNode2.Nodes[i].Value = Data[i];
					}
					treeListNode.Nodes.Add(treeListNode2);
				}
				return treeListNode;
			}

			public void Init(DispensingArc Dis)
			{
				X = 0.0;
				Y = 0.0;
				Z = 0.0;
				Num = 0;
				T_Num = 0;
				LightSelect = LightSelect.全开;
				Delay = 100;
			}

			internal unsafe bool Excute(int GroupIndex, int CamIndex, int Step, DispensingArc Dis)
			{
				// With an empty Dis.AOI nothing is queued and the method returns false.
				if (Dis.AOI.Count > 0)
				{
					if (Dis.AOI[Num].Data != null)
					{
						for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
						{
							// Copies the step's own values into the shared AOI entry, so that
							// entry reflects the step running now; values the step lacks take the defaults.
							Dis.AOI[Num].Data[i].Value = (Data != null && i < Data.Length) ? Data[i] : Dis.AOI[Num].Data[i].DefaultValue;
						}
					}
					// Slot 0 of MoveOffset is only selected for the second segment, through
					// MoveSelect further down; the first segment still uses the MoveSelect the
					// previous step left.
					Dis.MoveOffset[GroupIndex].Num = 0;
					BaseStructure.XYPosition xYPosition = default(BaseStructure.XYPosition);
					BaseStructure.XYPosition xYPosition2 = default(BaseStructure.XYPosition);
					Dis.Aoi_Num[GroupIndex] = Num;
					Dis.AOI[Dis.Aoi_Num[GroupIndex]].Flag = IxroNix.Dispensing.Dis.Dispensing.State.执行;
					xYPosition.X = X;
					xYPosition.Y = Y;
					Calculate.OperationPos(xYPosition, Dis.CCD_Pos(GroupIndex), ref xYPosition2, default(BaseStructure.XYPosition));
					// Only Z, A, C and Vel are set before the first Conti_Line call, so Position.X
					// and Y still hold whatever the previous step left in DJ_Line.
					Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.CamPos_Z(GroupIndex) - Dis.MoveOffset[GroupIndex].Z[Dis.DJ_Line[GroupIndex].MoveSelect];
					Dis.DJ_Line[GroupIndex].A = 0.0;
					Dis.DJ_Line[GroupIndex].C = 0.0;
					// MoveSpeed acts as a percentage of MaxSpeed: a MoveSpeed of 50 and a MaxSpeed
					// of 200 give a velocity of 100.
					Dis.DJ_Line[GroupIndex].Vel = Dis.DJINIT[GroupIndex].MoveSpeed * Dis.DJINIT[GroupIndex].MaxSpeed / 100.0;
					Dis.Conti_Line(GroupIndex, CamIndex, Dis.DJ_Line[GroupIndex], false, (uint)Step);
					Dis.DJ_Line[GroupIndex].Type = DJ_Type.AOI_Light;
					Dis.DJ_Line[GroupIndex].Position.X = 0.0;
					Dis.DJ_Line[GroupIndex].Position.Y = 0.0;
					Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.CamPos_Z(GroupIndex) + YK_Controler.DisBase.Bit_Base[(int)(Dis.GroupIndex + GroupIndex)].CCD_Pos.Zp[0];
					// PtPos carries the negated result of OperationPos, which combined the step's
					// X and Y with the group's camera position.
					Dis.DJ_Line[GroupIndex].PtPos.X = -xYPosition2.X;
					Dis.DJ_Line[GroupIndex].PtPos.Y = -xYPosition2.Y;
					Dis.DJ_Line[GroupIndex].Vel = Dis.DJINIT[GroupIndex].MoveSpeed * Dis.DJINIT[GroupIndex].MaxSpeed / 100.0;
					Dis.DJ_Line[GroupIndex].MoveSelect = Dis.MoveOffset[GroupIndex].Num;
					Dis.Conti_Line(GroupIndex, CamIndex, Dis.DJ_Line[GroupIndex], false, (uint)Step);
					// DotMaxVel is read through a pointer, which is why the method is unsafe; the
					// rapid move targets the same PtPos just stored in DJ_Line.
					YK_Controler.Line2(Dis.AxisX1[GroupIndex], Dis.AxisY1[GroupIndex], Dis.DJ_Line[GroupIndex].PtPos.X, Dis.DJ_Line[GroupIndex].PtPos.Y, *Dis.AxisX1[GroupIndex].DotMaxVel, YK_Controler.Posi_Mode.快速定位移动_不带插补);
					Dis.BufDelay(GroupIndex, Delay, (uint)Step);
					return true;
				}
				return false;
			}
		}
	}
}
