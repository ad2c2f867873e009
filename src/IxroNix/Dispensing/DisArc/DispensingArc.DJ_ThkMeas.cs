/*
 * Defines the thickness-measurement step, which follows the altimetry step's pattern but adds an
 * Angle and a Diameter. ToObj matches child names by length and then by character, and ToNode
 * offers the fields for editing. Excute queues a Z approach and then a ThkMeas segment whose
 * Position X and Y are a point on a circle of that diameter. A rapid XY move to the measured point
 * and a buffered delay follow.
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
		public struct DJ_ThkMeas
		{
			internal const string Root = "DJ_ThkMeas";

			public double X;

			public double Y;

			public double Z;

			public double Angle;

			public double Diameter;

			public int Delay;

			public double Tolerance;

			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == "DJ_ThkMeas" && Node.Nodes.Count > 0)
				{
					// Init runs before the children are read, so any field without a child keeps
					// its default, such as a Diameter of 3.25 mm.
					Init();
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						string name = treeListNode.Name;
						if (name != null)
						{
							// The length switch only narrows the candidates; each branch still
							// compares the full name or the single character, so Delay and Angle,
							// both five letters long, are told apart by their first letter.
							switch (name.Length)
							{
							case 1:
							{
								char c = name[0];
								if (c == 'X')
								{
									// Casting with (double) unboxes, so a child Value that is a
									// boxed int here throws InvalidCastException.
									X = (double)treeListNode.Value;
								}
								else if (c == 'Y')
								{
									Y = (double)treeListNode.Value;
								}
								else if (c == 'Z')
								{
									Z = (double)treeListNode.Value;
								}
								break;
							}
							case 5:
							{
								char c = name[0];
								if (c != 'A')
								{
									if (c == 'D')
									{
										if (name == "Delay")
										{
											Delay = (int)treeListNode.Value;
										}
									}
								}
								else if (name == "Angle")
								{
									Angle = (double)treeListNode.Value;
								}
								break;
							}
							case 8:
								if (name == "Diameter")
								{
									Diameter = (double)treeListNode.Value;
								}
								break;
							case 9:
								if (name == "Tolerance")
								{
									Tolerance = (double)treeListNode.Value;
								}
								break;
							}
						}
					}
					Node.Text = string.Format("{0}({1},{2},{3})", new object[]
					{
						Cmd.DJ + CmdMessages.String[7],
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
				return new TreeListNode("DJ_ThkMeas", string.Format("{0}({1},{2},{3})", new object[]
				{
					Cmd.DJ + CmdMessages.String[7],
					Math.Round(X, 3),
					Math.Round(Y, 3),
					Math.Round(Z, 3)
				}), MyTreeListView.OperationType.Move)
				{
					// The arguments after each value give decimals, max, min and unit, so Angle
					// spans 0 to 360°, Diameter 0.1 to 100 mm and Tolerance 0.01 to 0.1 mm, a
					// range that contains the 0.03 default.
					ImageIndex = 6,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes = 
					{
						new TreeListNode("X", "X", X, 3, (double)Dis.X_Max, (double)Dis.X_Min, "mm"),
						new TreeListNode("Y", "Y", Y, 3, (double)Dis.Y_Max, (double)Dis.Y_Min, "mm"),
						new TreeListNode("Z", "Z", Z, 3, (double)Dis.Z_Max, (double)Dis.Z_Min, "mm"),
						new TreeListNode("Angle", DisLanguage.AngleMessage.String, Angle, 0, 360.0, 0.0, "°"),
						new TreeListNode("Diameter", DisLanguage.DiameterMessage.String, Diameter, 3, 100.0, 0.1, "mm"),
						new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000.0, 0.0, "ms"),
						new TreeListNode("Tolerance", DisLanguage.ToleranceMessage.String, Tolerance, 3, 0.1, 0.01, "mm")
					}
				};
			}

			public void Init()
			{
				X = 0.0;
				Y = 0.0;
				Z = 0.0;
				Angle = 0.0;
				Diameter = 3.25;
				Delay = 100;
				Tolerance = 0.03;
			}

			internal unsafe void Excute(int GroupIndex, int CamIndex, int Step, DispensingArc Dis)
			{
				Dis.MoveOffset[GroupIndex].Num = 2;
				BaseStructure.XYPosition xYPosition = default(BaseStructure.XYPosition);
				BaseStructure.XYPosition xYPosition2 = default(BaseStructure.XYPosition);
				// The offsets are the radius times the cos and sin of Angle in radians: a Diameter
				// of 3.25 gives (1.625, 0) at an Angle of 0 and about (0, 1.625) at 90.
				double num = Diameter / 2.0 * Math.Cos(Angle * 3.1415926535897931 / 180.0);
				double num2 = Diameter / 2.0 * Math.Sin(Angle * 3.1415926535897931 / 180.0);
				xYPosition.X = X;
				xYPosition.Y = Y;
				Calculate.OperationPos(xYPosition, Dis.CCD_Pos(GroupIndex), ref xYPosition2, default(BaseStructure.XYPosition));
				Dis.DJ_Line[GroupIndex].Vel = Dis.DJINIT[GroupIndex].MoveSpeed * Dis.DJINIT[GroupIndex].MaxSpeed / 100.0;
				// The first segment takes Z from AltimetryPos_Z and subtracts the offset of the
				// MoveSelect the previous step left, since slot 2 is only selected further down.
				Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.AltimetryPos_Z(GroupIndex) - Dis.MoveOffset[GroupIndex].Z[Dis.DJ_Line[GroupIndex].MoveSelect];
				Dis.DJ_Line[GroupIndex].A = 0.0;
				Dis.DJ_Line[GroupIndex].C = 0.0;
				Dis.Conti_Line(GroupIndex, CamIndex, Dis.DJ_Line[GroupIndex], false, (uint)Step);
				Dis.DJ_Line[GroupIndex].Type = DJ_Type.ThkMeas;
				// DJ_AOI and DJ_Altimetry pass zero here, but this segment carries the circle
				// offset in Position.X and Y, while PtPos holds the negated measurement center.
				Dis.DJ_Line[GroupIndex].Position.X = num;
				Dis.DJ_Line[GroupIndex].Position.Y = num2;
				Dis.DJ_Line[GroupIndex].Position.Z = Z + Dis.CamPos_Z(GroupIndex) + YK_Controler.DisBase.Bit_Base[(int)(Dis.GroupIndex + GroupIndex)].CCD_Pos.Zp[0];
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
