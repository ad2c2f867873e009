/*
 * Rebuilds a DJ_Action step from its editor tree node and refreshes the node's label from the
 * chosen Dis.Action entry, using its name when one is set.
 */
using System;
using IxroNix.DispensingEx;

namespace IxroNix.Dispensing.DisArc
{
	public partial class DispensingArc : DispensingArcEx
	{
		public partial struct DJ_Action
		{
			internal const string Root = "DJ_Action";

			public int Num;

			public double[] Data;

			public bool ToObj(TreeListNode Node, DispensingArc Dis)
			{
				if (Node.Name == "DJ_Action" && Node.Nodes.Count > 0)
				{
					Init(Dis);
					foreach (TreeListNode treeListNode in Node.Nodes)
					{
						string obj = treeListNode.Name;
						// Children are read in order, so a Num child must come before Data for the
						// array to be sized from the right Dis.Action entry; otherwise the Num
						// left by Init is used.
						if (!(obj == "Num"))
						{
							if (!(obj == "Data"))
							{
								continue;
							}
							if (Dis.Action[Num].Data != null)
							{
								Data = new double[Dis.Action[Num].Data.Length];
								for (int i = 0; i < treeListNode.Nodes.Count; i++)
								{
									if (i >= Dis.Action[Num].Data.Length)
									{
										break;
									}
									// Only children named Data0, Data1 and so on fill the matching
									// slot, and int values are widened to double; any other name
									// or value type leaves that slot at 0.
									if (!(treeListNode.Nodes[i].Name != "Data" + i.ToString()))
									{
										object value = treeListNode.Nodes[i].Value;
										if (value is int)
										{
											int num = (int)value;
											Data[i] = (double)num;
										}
										else
										{
											value = treeListNode.Nodes[i].Value;
											if (value is double)
											{
												double num2 = (double)value;
												Data[i] = num2;
											}
										}
									}
								}
							}
						}
						else
						{
							Num = (int)treeListNode.Value;
						}
					}
					if (Dis.Action[Num].Name.String == null)
					{
						Node.Text = string.Format("{0}({1},{2})", Cmd.DJ + CmdMessages.String[8], DisLanguage.NumMessage.String, Num);
					}
					else
					{
						Node.Text = Cmd.DJ + CmdMessages.String[8] + Dis.Action[Num].Name.String;
					}
					return true;
				}
				return false;
			}
		}
	}
}
