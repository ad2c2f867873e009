/*
 * Links a step that runs one of the dispenser's defined actions to its tree-list node and to that
 * action's parameters. ToNode builds an "Action" node with a Num child and, when the chosen action
 * has parameters, a "Data" child made of cloned parameter nodes. ToObj reads such a node back into
 * Num and Data. Execute then pushes Data into Dis.Action[Num] and sets Dis.taskIndex to that
 * index.
 */
using BrightIdeasSoftware;
using System.Runtime.CompilerServices;
using YKS_POINT6 = YKCat2.YKS_POINT6;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
		// 阶段动作命令结构体
		public struct DJ_Action
		{
			public int Num;     // 动作脚本主索引
			public double[] Data; // 动作脚本参数值数组，对应 ActionDataPara.Data

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				if (Node.Name == "Action" && Node.Nodes.Count > 0)
				{
					// Only Num is reset here, so Data keeps its earlier contents if the node has
					// no "Data" child.
					Init(Dis);
					// Num must be read before Data, because Data is sized and bounded by
					// Dis.Action[Num]. This depends on the "Num" child preceding "Data", which is
					// the order ToNode adds them.
					foreach (TreeListNode Nd in Node.Nodes)
					{
						switch (Nd.Name)
						{
							case "Num":
								Num = (int)Nd.Value;
								break;
							case "Data":
								if (Dis.Action[Num].Data != null)
								{
									Data = new double[Dis.Action[Num].Data.Length];
									// Children are matched by position and by the names "Data0",
									// "Data1" and so on. Extra children are ignored, and a value
									// boxed as neither int nor double leaves that entry at 0.
									for (int i = 0; i < Nd.Nodes.Count; i++)
									{
										if (i >= Dis.Action[Num].Data.Length) break;
										if (Nd.Nodes[i].Name == "Data" + i)
										{
											switch (Nd.Nodes[i].Value)
											{
												case int intVal:
													Data[i] = intVal;
													break;
												case double doubleVal:
													Data[i] = doubleVal;
													break;
											}
										}
									}
								}
								break;
						}
					}
					if (Dis.Action[Num].Name.String == null)
					{
						Node.Text = string.Format("{0}({1}:{2:D})", "步骤--" + CmdMessages.String[22] + ":", DisLanguage.NumMessage.String + ":", Num);
					}
					else
					{
						Node.Text = "步骤--" + CmdMessages.String[22] + "(" + Dis.Action[Num].Name.String;
					}
					return true;
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public TreeListNode ToNode(Dispensing Dis)
			{
				string nodeText = string.Format("{0}({1}:{2:D})", "步骤--" + CmdMessages.String[22] + ":", DisLanguage.NumMessage.String + ":", Num);
				TreeListNode node = new TreeListNode("Action", nodeText, MyTreeListView.OperationType.None)
				{
					ImageIndex = 22,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				node.Nodes.Add(new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, Dis.Action.Count - 1, 0, ""));
				if (Dis.Action[Num].Data != null)
				{
					TreeListNode paraNode = new TreeListNode("Data", DisLanguage.DataMessage.String, MyTreeListView.OperationType.None)
					{
						IsNotData = true
					};
					// The child nodes are copies of the action's nodes, so each step keeps its own
					// values, written below from this step's data.
					paraNode.Nodes.AddRange(Dis.Action[Num].Nodes.ConvertAll(n => (TreeListNode)n.Clone()));
					// A step without stored values takes each parameter's DefaultValue. Because
					// ToNode is not readonly, this Data stays on the struct the method was called
					// on.
					if (Data == null)
					{
						Data = new double[Dis.Action[Num].Data.Length];
						for (int i = 0; i < Dis.Action[Num].Data.Length; i++)
						{
							Data[i] = Dis.Action[Num].Data[i].DefaultValue;
						}
					}
					// Assumes the action's Nodes hold at least one node per Data entry, in the
					// same order.
					for (int i = 0; i < Dis.Action[Num].Data.Length; i++)
					{
						paraNode.Nodes[i].Value = Data[i];
					}
					node.Nodes.Add(paraNode);
				}
				return node;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init(Dispensing Dis)
			{
				Num = 0;
			}

			/// <summary>
			/// Copies this step's parameters into the selected action and marks it 无效. Returns
			/// false when no actions exist or Num is at or above their count. Data must hold at
			/// least as many entries as the action defines.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly bool Execute(Dispensing Dis)
			{
				if (Dis.Action.Count > 0 && Num < Dis.Action.Count)
				{
					Dis.taskIndex = Num;
					Dis.Action[Num].Flag = State.无效;
					if (Dis.Action[Num].Data != null)
					{
						for (int i = 0; i < Dis.Action[Num].Data.Length; i++)
						{
							Dis.Action[Num].Data[i].Value = Data[i];
						}
					}
					return true;
				}
				return false;
			}

		}


	}
}
