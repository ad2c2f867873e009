/*
 * Defines the altimetry step. Its fields round-trip through an editor tree node via ToNode and
 * ToObj, and Init supplies the defaults. Excute selects MoveOffset slot 2 and passes the group's
 * shared DJ_Line to Conti_Line twice: first for a Z approach, then as an Altimetry segment at the
 * point from OperationPos. A rapid XY move and a buffered delay follow.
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
		public struct DJ_Altimetry
		{
			internal const string Root = "DJ_Altimetry";

			public double X;

			public double Y;

			public double Z;

			public int Delay;

			public int SavePos;

			public double Tolerance;

			public bool ToObj(TreeListNode Node)
			{
				// Nodes with another name or no children are rejected and left untouched; on a
				// match Init runs first, so any field without a child keeps its default.
				if (Node.Name == "DJ_Altimetry" && Node.Nodes.Count > 0)
				{
					Init();
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						string obj = treeListNode.Name;
						if (!(obj == "X"))
						{
							if (!(obj == "Y"))
							{
								if (!(obj == "Z"))
								{
									if (!(obj == "Delay"))
									{
										if (!(obj == "SavePos"))
										{
											if (!(obj == "Tolerance"))
											{
												continue;
											}
											// Each Value must box the exact field type; unboxing a
											// boxed int into a double, for example, throws
											// InvalidCastException.
											Tolerance = (double)treeListNode.Value;
										}
										else
										{
											SavePos = (int)treeListNode.Value;
										}
									}
									else
									{
										Delay = (int)treeListNode.Value;
									}
								}
								else
								{
									Z = (double)treeListNode.Value;
								}
							}
							else
							{
								Y = (double)treeListNode.Value;
							}
						}
						else
						{
							X = (double)treeListNode.Value;
						}
					}
					Node.Text = string.Format("{0}({1},{2},{3})", new object[]
					{
						Cmd.DJ + CmdMessages.String[6],
						Math.Round(X, 3),
						Math.Round(Y, 3),
						Math.Round(Z, 3)
					});
					return true;
				}
				return false;
			}

			public TreeListNode ToNode(DispensingArc Dis)
			{
				return new TreeListNode("DJ_Altimetry", string.Format("{0}({1},{2},{3})", new object[]
				{
					Cmd.DJ + CmdMessages.String[6],
					Math.Round(X, 3),
					Math.Round(Y, 3),
					Math.Round(Z, 3)
				}), MyTreeListView.OperationType.Move)
				{
					// In each child the arguments after the value give decimals, max, min and
					// unit, as the X child with X_Max before X_Min shows, so Tolerance is limited
					// to 0.01 to 100 mm and SavePos to 0 to 9999.
					ImageIndex = 6,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = 
					{
						new TreeListNode("X", "X", X, 3, (double)Dis.X_Max, (double)Dis.X_Min, "mm"),
						new TreeListNode("Y", "Y", Y, 3, (double)Dis.Y_Max, (double)Dis.Y_Min, "mm"),
						new TreeListNode("Z", "Z", Z, 3, (double)Dis.Z_Max, (double)Dis.Z_Min, "mm"),
						new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000.0, 0.0, "ms"),
						new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, SavePos, 0, 9999.0, 0.0, ""),
						new TreeListNode("Tolerance", DisLanguage.ToleranceMessage.String, Tolerance, 3, 100.0, 0.01, "mm")
					}
				};
			}

			public void Init()
			{
				X = 0.0;
				Y = 0.0;
				Z = 0.0;
				Delay = 100;
				SavePos = 0;
				Tolerance = 0.2;
			}

			internal unsafe void Excute(int GroupIndex, int CamIndex, int Step, DispensingArc Dis)
			{
				// Slot 2 of MoveOffset is only selected for the second segment; the first Z
				// approach subtracts the offset of whatever MoveSelect the previous step left.
				Dis.MoveOffset[GroupIndex].Num = 2;
				BaseStructure.XYPosition xYPosition = default(BaseStructure.XYPosition);
				BaseStructure.XYPosition xYPosition2 = default(BaseStructure.XYPosition);
				xYPosition.X = X;
				xYPosition.Y = Y;
				Calculate.OperationPos(xYPosition, Dis.CCD_Pos(GroupIndex), ref xYPosition2, default(BaseStructure.XYPosition));
				Dis.DJ_Line[GroupIndex].Vel = Dis.DJINIT[GroupIndex].MoveSpeed * Dis.DJINIT[GroupIndex].MaxSpeed / 100.0;
				// The approach height uses AltimetryPos_Z, while the Altimetry segment itself uses
				// CamPos_Z without the Bit_Base Zp term that DJ_AOI adds.
				Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.AltimetryPos_Z(GroupIndex) - Dis.MoveOffset[GroupIndex].Z[Dis.DJ_Line[GroupIndex].MoveSelect];
				Dis.DJ_Line[GroupIndex].A = 0.0;
				Dis.DJ_Line[GroupIndex].C = 0.0;
				Dis.Conti_Line(GroupIndex, CamIndex, Dis.DJ_Line[GroupIndex], false, (uint)Step);
				Dis.DJ_Line[GroupIndex].Type = DJ_Type.Altimetry;
				Dis.DJ_Line[GroupIndex].Position.X = 0.0;
				Dis.DJ_Line[GroupIndex].Position.Y = 0.0;
				Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.CamPos_Z(GroupIndex);
				// Negating the OperationPos result gives the point that both this segment and the
				// following Line2 rapid move use.
				Dis.DJ_Line[GroupIndex].PtPos.X = -xYPosition2.X;
				Dis.DJ_Line[GroupIndex].PtPos.Y = -xYPosition2.Y;
				Dis.DJ_Line[GroupIndex].Vel = Dis.DJINIT[GroupIndex].MoveSpeed * Dis.DJINIT[GroupIndex].MaxSpeed / 100.0;
				Dis.DJ_Line[GroupIndex].MoveSelect = Dis.MoveOffset[GroupIndex].Num;
				Dis.Conti_Line(GroupIndex, CamIndex, Dis.DJ_Line[GroupIndex], false, (uint)Step);
				YK_Controler.Line2(Dis.AxisX1[GroupIndex], Dis.AxisY1[GroupIndex], Dis.DJ_Line[GroupIndex].PtPos.X, Dis.DJ_Line[GroupIndex].PtPos.Y, *Dis.AxisX1[GroupIndex].DotMaxVel, YK_Controler.Posi_Mode.快速定位移动_不带插补);
				Dis.BufDelay(GroupIndex, Delay, (uint)Step);
			}
		}
	}
}
