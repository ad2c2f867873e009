/*
 * Converts dispensing commands between struct fields and editable tree nodes, and runs the valve
 * actuation command. DJ_Actuate.ToNode builds a command node with children for valve number,
 * voltage, line count and a mode-dependent TimeDistRate. It also adds a Mode node that gets its
 * own children only for the POSR_DOT, POSR_CLINE and POSR_ADOT modes. DJ_Out.ToObj reads a tree of
 * the same shape back, taking Count and the distances from under its Mode node. DJ_Actuate.Execute
 * copies its settings into the dispenser's CurrentActuate and drives the valve output when valves
 * are enabled.
 */
using PLC.Classes;
using PLC.Classes.Config;
using PLC.Control;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.Control.Main.Obj;
using PLC.Control.Main.Servers;
using PLC.Control.Motion;
using PLC.Control.TeachPoint;
using PLC.Control.TeachPoint.Items;
using PLC.Control.Vision;
using PLC.Control.Vision.Main;
using PLC.Control.Vision.Main.Calibs;
using PLC.Control.Vision.Main.Tools;
using PLC.Control.Vision.Main.Tools.StrategyTools.Fiducial;
using PLC.DispensingEx;
using PLC.Vision;
using PLC.YKM.Group;
using IxroNix.Data.Tool;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Message = PLC.Control.Main.Language.Message;

namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : PLC.DispensingEx.DispensingEx
	{
		public partial struct DJ_Actuate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TreeListNode ToNode(Dispensing Dis)
			{
				// The header text is formatted from the CmdMessages entry 10 label, the localized
				// Num caption, Num and Value.
				TreeListNode treeListNode = new TreeListNode("ID", string.Format("DJ_{0_P11}{2_P20}", new object[]
				{
					"CMD_ID_" + CmdMessages.String[10] + ": ",
					new Message("NUM", "編號", "編號", "Num", "Num").String,
					Num,
					Value
				}), MyTreeListView.OperationType.None)
				{
					ImageIndex = 10,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				// Num's limits follow the valve list when the node is built: with 4 valves they
				// are 3 and -1.
				treeListNode.Nodes.Add(new TreeListNode("Num", new Message("NUM", "編號", "編號", "Num", "Num").String, Num, 0, (double)(Dis.Valve.Count - 1), -1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode("Value", new Message("VALUE", "電壓", "電壓", "Voltage", "Voltage").String, Value, 3, 100.0, 0.0, "V"));
				treeListNode.Nodes.Add(new TreeListNode("LineCount", new Message("LINE_COUNT", "線醋", "線醋", "Line Count", "Line Count").String, LineCount, 0, 100.0, 1.0, ""));
				// The Mode node is created before the switch so each case can hang mode-specific
				// children on it, and it is appended last, after TimeDistRate.
				TreeListNode treeListNode2 = new TreeListNode("Mode", new Message("MODE", "模式", "模式", "Mode", "Mode").String, (int)Mode, Mode.GetType(), CmpareModeMessages.String);
				switch (Mode)
				{
				case GROUP_COMPARE_MODE.SINGLE:
				case GROUP_COMPARE_MODE.LINE:
					// SINGLE and LINE use no interval, so TimeDistRate is zeroed on this struct
					// itself, not only in the node, and both of its limits are 0.
					TimeDistRate = 0.0;
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 0.0, 0.0, ""));
					break;
				case GROUP_COMPARE_MODE.POS:
				case GROUP_COMPARE_MODE.POS_MSEC:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 10000.0, 0.0, "mm/sec"));
					break;
				case GROUP_COMPARE_MODE.POSR:
				case GROUP_COMPARE_MODE.POS_DOT:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 1000.0, 0.0, "mm"));
					break;
				case GROUP_COMPARE_MODE.POSR_LINE:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 100.0, 0.0, "V"));
					break;
				case GROUP_COMPARE_MODE.POSR_DOT:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 1000.0, 0.0, "mm"));
					// From here on, the relative modes add children under Mode rather than under
					// the command node, which is where DJ_Out.ToObj looks for them.
					treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("OnDistance").String, OnDistance, 0, 1000.0, 0.0, "mm"));
					break;
				case GROUP_COMPARE_MODE.POSR_CLINE:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 0, 10000.0, 0.0, "mm"));
					treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("OnDistance").String, OnDistance, 0, 1000.0, 0.0, "mm"));
					break;
				case GROUP_COMPARE_MODE.POSR_ADOT:
					treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("TIME_DIST_RATE", "間隔時間", "間隔时间", "Interval Time", "Interval Time").String, TimeDistRate, 3, 1000.0, 0.0, "mm"));
					// POSR_ADOT is the only mode that exposes Count and OffDistance.
					treeListNode2.Nodes.Add(new TreeListNode("Count", new Message("COUNT", "次數", "次数", "Count", "Count").String, Count, 0, 10000.0, 0.0, ""));
					treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("ON_DISTANCE", "開啟距離", "开启距离", "On Distance", "On Distance").String, OnDistance, 3, 1000.0, 0.0, "mm"));
					treeListNode2.Nodes.Add(new TreeListNode("OffDistance", new Message("OFF_DISTANCE", "關閉距離", "关闭距离", "Off Distance", "Off Distance").String, OffDistance, 3, 1000.0, 0.0, "mm"));
					break;
				}
				treeListNode.Nodes.Add(treeListNode2);
				return treeListNode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init()
			{
				// Defaults are valve 0 at 1.0 V in SINGLE mode, with one line, a count of one and
				// no interval or distances.
				Num = 0;
				Value = 1.0;
				Mode = GROUP_COMPARE_MODE.SINGLE;
				LineCount = 1u;
				TimeDistRate = 0.0;
				Count = 1u;
				OnDistance = 0.0;
				OffDistance = 0.0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal readonly void Execute(int index, Dispensing dis)
			{
				// With no valves configured nothing happens, not even the CurrentActuate update.
				if (dis.Valve.Count > 0)
				{
					// Only Num, Value, TimeDistRate and Mode are copied. LineCount, Count and the
					// distances reach the output only through the struct passed to Output_Valve.
					dis.CurrentActuate.Num = Num;
					dis.CurrentActuate.Value = Value;
					dis.CurrentActuate.TimeDistRate = TimeDistRate;
					dis.CurrentActuate.Mode = Mode;
					// When valves are disabled, CurrentActuate is still updated but no output is
					// driven. index is passed on, cast to uint.
					if (dis.ValveEN)
					{
						dis.Output_Valve(this, (uint)index);
					}
				}
			}
		}

		public partial struct DJ_Out
		{
			public int Num;

			public bool State;

			public GROUP_COMPARE_MODE Mode;

			public uint LineCount;

			public double TimeDistRate;

			/// <summary>
			/// Count, OnDistance and OffDistance are filled by ToObj only from children of the Mode
			/// node.
			/// </summary>
			public uint Count;

			public double OnDistance;

			public double OffDistance;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToObj(TreeListNode Node)
			{
				// Only a node named DJ_OUT with at least one child is parsed. Otherwise the struct
				// is left untouched and false is returned.
				if (Node.Name == "DJ_OUT" && Node.Nodes.Count > 0)
				{
					// Init runs first, so any field whose child node is missing takes Init's value
					// instead of one left from an earlier parse.
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						// Children are matched by name, so their order doesn't matter and unknown
						// names are skipped.
						switch (node.Name)
						{
						case "Num":
							Num = (int)node.Value;
							break;
						case "State":
							State = (bool)node.Value;
							break;
						case "Mode":
							Mode = (GROUP_COMPARE_MODE)node.Value;
							// Mode-specific settings sit under the Mode node. POSR_ADOT reads
							// Count, OnDistance and OffDistance, POSR_DOT and POSR_CLINE read only
							// OnDistance, and other modes read none.
							if (Mode == GROUP_COMPARE_MODE.POSR_ADOT)
							{
								foreach (TreeListNode node2 in node.Nodes)
								{
									switch (node2.Name)
									{
									case "Count":
										Count = (uint)node2.Value;
										break;
									case "OnDistance":
										OnDistance = (double)node2.Value;
										break;
									case "OffDistance":
										OffDistance = (double)node2.Value;
										break;
									}
								}
							}
							else if (Mode == GROUP_COMPARE_MODE.POSR_DOT)
							{
								foreach (TreeListNode node3 in node.Nodes)
								{
									if (node3.Name == "OnDistance")
									{
										OnDistance = (double)node3.Value;
									}
								}
							}
							else if (Mode == GROUP_COMPARE_MODE.POSR_CLINE)
							{
								foreach (TreeListNode node4 in node.Nodes)
								{
									if (node4.Name == "OnDistance")
									{
										OnDistance = (double)node4.Value;
									}
								}
							}
							break;
						case "LineCount":
							LineCount = (uint)node.Value;
							break;
						case "TimeDistRate":
							TimeDistRate = (double)node.Value;
							break;
						}
					}
					// The caption is rebuilt from the parsed Num and State, so the tree shows the
					// values just read.
					Node.Text = string.Format("DJ_{0_P11}{2_P10}", new object[]
					{
						"CMD_ID_" + CmdMessages.String[11] + ": ",
						new Message("NUM", "編號", "編號", "Num", "Num").String,
						Num,
						State
					});
					return true;
				}
				return false;
			}
		}
	}
}
