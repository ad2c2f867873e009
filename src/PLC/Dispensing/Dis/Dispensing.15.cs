/*
 * Converts dispensing path elements between editor tree nodes and controller motion commands.
 * DJ_Dot.ToObj reads a dot's coordinates and parameters back out of a TreeListNode.
 * DJ_GroupLine.ToNode builds the editable node tree for a line segment, and NodePositionUpdate
 * clamps the segment's endpoints to the limits stored in that tree, so it depends on the child
 * order ToNode creates. StartEx and EndEx give the segment lengthened at each end. AppendPath
 * turns the segment into a lead-in move and a dispensing line, and queues valve on/off events that
 * carry the same mark.
 */
using BrightIdeasSoftware;
using Garretor.VisionCore;
using PLC.DispensingEx;
using PLC.YKM;
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Timers;
using PLC.Control.Main.MyForm;
using System.Windows.Media.Media3D;
using Calculate = PLC.Data.Main.Calculate;
using XYPosition = PLC.Data.Main.BaseStructure.XYPosition;
using XYZPosition = PLC.Data.Main.BaseStructure.XYZPosition;
using YKS_GroupDoConfig = YKCat2.YKS_GroupDoConfig;
using YKS_GroupPwmConfig = YKCat2.YKS_GroupPwmConfig;
using YKE_GROUP_COMPARE_MODE = YKCat2.YKE_GROUP_COMPARE_MODE;
using YKE_GROUP_DO_MODE = YKCat2.YKE_GROUP_DO_MODE;
using YKE_BOOL = YKCat2.YKE_BOOL;

namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : DispensingEx.DispensingEx
	{
		public partial struct DJ_Dot
		{
			public double X;

			public double Y;

			public double Z;

			public double A;

			public double B;

			public double C;

			public int ActuateNum;

			public double Value;

			public double Diameter;

			/// <summary>
			/// Returns false and leaves the struct untouched when the node name does not match the
			/// fixed dot name or the node has no children. Otherwise it copies each recognised
			/// child value, ignores children with unknown names, and returns true.
			/// </summary>
			public bool ToObj(TreeListNode Node, Dispensing Dis)
			{
				if (Node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11444) && Node.Nodes.Count > 0)
				{
					// Resetting first means a node that lacks some children gets Init values for
					// them, not values left from an earlier load.
					Init();
					foreach (TreeListNode Node2 in Node.Nodes)
					{
						string name = Node2.Name;
						if (name == "X")
						{
							// Child values are unboxed with direct casts, so a child whose boxed
							// value is not exactly a double (or an int for ActuateNum) throws
							// InvalidCastException.
							X = (double)Node2.Value;
							continue;
						}
						if (name == "Y")
						{
							Y = (double)Node2.Value;
							continue;
						}
						if (name == "Z")
						{
							Z = (double)Node2.Value;
							continue;
						}
						if (name == "A")
						{
							// A and C are taken only when the numeric value of the table mode is 5
							// or higher; in lower modes they keep their Init value even if the
							// node holds one.
							if ((int)Dis.Mode >= 5)
							{
								A = (double)Node2.Value;
							}
							continue;
						}
						if (name == "B")
						{
							// B is read only in RTB_MODE, which is a narrower condition than the
							// one for A and C.
							if (Dis.Mode == TableMode.RTB_MODE)
							{
								B = (double)Node2.Value;
							}
							continue;
						}
						if (name == "C")
						{
							if ((int)Dis.Mode >= 5)
							{
								C = (double)Node2.Value;
							}
							continue;
						}
						if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69386))
						{
							ActuateNum = (int)Node2.Value;
							continue;
						}
						if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74))
						{
							Value = (double)Node2.Value;
							continue;
						}
						if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69410))
						{
							Diameter = (double)Node2.Value;
						}
					}
					// After loading, the node caption is rebuilt from a localised format with X, Y
					// and Z rounded to three decimals, so 12.34567 shows as 12.346.
					Node.Text = string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[8] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
					return true;
				}
				return false;
			}
		}

		public partial struct DJ_GroupLine
		{
			/// <summary>
			/// Builds a command node whose first two children are the start and end points, each
			/// with X, Y and Z children, followed by the valve index, value, front and rear
			/// extension, shift and speed. NodePositionUpdate finds the points at child positions 0
			/// and 1, so this order must be kept. Each numeric child takes a value, a decimal
			/// count, a maximum and a minimum, in that order.
			/// </summary>
			public readonly TreeListNode ToNode(Dispensing Dis)
			{
				ModelVisual3D start = new Vision.LineContour3D();
				start.Children.Add(new Vision.LineContour3D());
				start.Children.Add(new Vision.LineContour3D());
				TreeListNode treeListNode = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11214), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72664), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[7] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3), Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3)), MyTreeListView.OperationType.None)
				{
					ImageIndex = 7,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				TreeListNode node = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(29912), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30148), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72738)).String, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3)), MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				// Axis limits come from the owning Dispensing instance, so the same segment shows
				// different ranges on machines with different travel limits.
				node.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), Start.X, 3, Dis.X_Max, Dis.X_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				node.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), Start.Y, 3, Dis.Y_Max, Dis.Y_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				node.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), Start.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(node);
				TreeListNode treeListNode2 = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2600), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72776), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72784)).String, Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3)), MyTreeListView.OperationType.CanImport)
				{
					IsNotData = true
				};
				treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), End.X, 3, Dis.X_Max, Dis.X_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), End.Y, 3, Dis.Y_Max, Dis.Y_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), End.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(treeListNode2);
				// The valve index runs from -1 to Valve.Count - 1 with no decimals, and -1 is the
				// value AppendPath treats as firing every valve. With three valves the range is -1
				// to 2.
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69386), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69430), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69386), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69442), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69454), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69468)).String, ActuateNum, 0, Dis.Valve.Count - 1, -1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69488), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69498), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69508), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69520)).String, Value, 3, 100.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				// Both extension lengths are limited to 0 through 1000 and the shift to -10
				// through 10, all with three decimals.
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72624), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72814), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72624), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72826), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72836), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72850)).String, Extend_F, 3, 1000.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72644), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72880), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72644), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72892), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72906), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72916)).String, Extend_R, 3, 1000.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72610), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72942), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72610), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70062), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72950), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72960)).String, Shift, 3, 10.0, -10.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				// Speed has two decimals and a range of 0 to 100, and 0 makes AppendPath fall back
				// to the configured line speed.
				treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), new Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3042), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3102), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3172), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3286)).String, Speed, 2, 100.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				return treeListNode;
			}

			/// <summary>
			/// Clamps each coordinate of Start and End into the Minimum..Maximum range of its
			/// matching tree child, writes the result back into that child, and refreshes the row
			/// when the node has a tree view. The clamping changes the struct instance this is
			/// called on. For example, with an X maximum of 300, a Start.X of 305 becomes 300 in
			/// both the struct and the node.
			/// </summary>
			public void NodePositionUpdate(TreeListNode Node)
			{
				if (Start.X > Node.Nodes[0].Nodes[0].Maximum)
				{
					Start.X = Node.Nodes[0].Nodes[0].Maximum;
				}
				else if (Start.X < Node.Nodes[0].Nodes[0].Minimum)
				{
					Start.X = Node.Nodes[0].Nodes[0].Minimum;
				}
				// The value is written back even when no clamping happened, so the node always
				// mirrors the struct.
				Node.Nodes[0].Nodes[0].Value = Start.X;
				if (Start.Y > Node.Nodes[0].Nodes[1].Maximum)
				{
					Start.Y = Node.Nodes[0].Nodes[1].Maximum;
				}
				else if (Start.Y < Node.Nodes[0].Nodes[1].Minimum)
				{
					Start.Y = Node.Nodes[0].Nodes[1].Minimum;
				}
				Node.Nodes[0].Nodes[1].Value = Start.Y;
				if (Start.Z > Node.Nodes[0].Nodes[2].Maximum)
				{
					Start.Z = Node.Nodes[0].Nodes[2].Maximum;
				}
				else if (Start.Z < Node.Nodes[0].Nodes[2].Minimum)
				{
					Start.Z = Node.Nodes[0].Nodes[2].Minimum;
				}
				Node.Nodes[0].Nodes[2].Value = Start.Z;
				// The end point is the second child and has the same X, Y, Z child order.
				if (End.X > Node.Nodes[1].Nodes[0].Maximum)
				{
					End.X = Node.Nodes[1].Nodes[0].Maximum;
				}
				else if (End.X < Node.Nodes[1].Nodes[0].Minimum)
				{
					End.X = Node.Nodes[1].Nodes[0].Minimum;
				}
				Node.Nodes[1].Nodes[0].Value = End.X;
				if (End.Y > Node.Nodes[1].Nodes[1].Maximum)
				{
					End.Y = Node.Nodes[1].Nodes[1].Maximum;
				}
				else if (End.Y < Node.Nodes[1].Nodes[1].Minimum)
				{
					End.Y = Node.Nodes[1].Nodes[1].Minimum;
				}
				Node.Nodes[1].Nodes[1].Value = End.Y;
				if (End.Z > Node.Nodes[1].Nodes[2].Maximum)
				{
					End.Z = Node.Nodes[1].Nodes[2].Maximum;
				}
				else if (End.Z < Node.Nodes[1].Nodes[2].Minimum)
				{
					End.Z = Node.Nodes[1].Nodes[2].Minimum;
				}
				Node.Nodes[1].Nodes[2].Value = End.Z;
				((ObjectListView)Node.TreeView)?.RefreshObject(Node);
			}

			/// <summary>
			/// Resets to a zero-length segment at the origin, with Value 1 and both extensions 2.
			/// ActuateNum 0 selects the first valve, and Speed 0 makes AppendPath use the
			/// configured line speed.
			/// </summary>
			public void Init()
			{
				Start = default(XYZPosition);
				End = default(XYZPosition);
				ActuateNum = 0;
				Value = 1.0;
				Extend_F = 2.0;
				Extend_R = 2.0;
				Shift = 0.0;
				Speed = 0.0;
			}

			/// <summary>
			/// Passes the points to LineExtend in End-then-Start order with length Extend_F -
			/// Shift, while EndEx uses Start-then-End order with Extend_R + Shift. Shift therefore
			/// moves length from one end to the other: Extend_F 2, Extend_R 2 and Shift 0.5 give
			/// 1.5 here and 2.5 in EndEx, and the total stays 4.
			/// </summary>
			public readonly XYZPosition StartEx
			{
				get
				{
					XYZPosition start = default(XYZPosition);
					XYZPosition end = default(XYZPosition);
					DJ_Position tmpline = default(DJ_Position);
					XYZPosition result = default(XYZPosition);
					start.X = Start.X;
					start.Y = Start.Y;
					start.Z = Start.Z;
					end.X = End.X;
					end.Y = End.Y;
					end.Z = End.Z;
					LineExtend(end, start, Extend_F - Shift, ref tmpline);
					result.X = tmpline.Position.X;
					result.Y = tmpline.Position.Y;
					result.Z = tmpline.Position.Z;
					return result;
				}
			}

			/// <summary>
			/// Like StartEx, this works on the raw segment coordinates, without the machine offsets
			/// that AppendPath adds.
			/// </summary>
			public readonly XYZPosition EndEx
			{
				get
				{
					XYZPosition start = default(XYZPosition);
					XYZPosition end = default(XYZPosition);
					DJ_Position tmpline = default(DJ_Position);
					XYZPosition result = default(XYZPosition);
					start.X = Start.X;
					start.Y = Start.Y;
					start.Z = Start.Z;
					end.X = End.X;
					end.Y = End.Y;
					end.Z = End.Z;
					LineExtend(start, end, Extend_R + Shift, ref tmpline);
					result.X = tmpline.Position.X;
					result.Y = tmpline.Position.Y;
					result.Z = tmpline.Position.Z;
					return result;
				}
			}

			/// <summary>
			/// Maps both endpoints to machine coordinates, sends a lead-in move, queues valve
			/// events, then sends the dispensing line, all under the same Mark. Dis.LinePosition
			/// and Dis.LastLine are overwritten on each call. Dis.CCD_Pos is dereferenced as a
			/// pointer, so it must be valid when this runs.
			/// </summary>
			internal unsafe readonly void AppendPath(int Mark, Dispensing Dis)
			{
				XYZPosition position = default(XYZPosition);
				XYZPosition position2 = default(XYZPosition);
				XYZPosition position3 = default(XYZPosition);
				DJ_Position tmpline = default(DJ_Position);
				// Each point gets the global offsets and the path offset. For Z it also gets
				// CamPos_Z, ZOffset and the offset of the selected move. OperationPos then maps
				// the point through the CCD position.
				position.X = Start.X + Dis.GetOffsetX() + Dis.PathOffset.X;
				position.Y = Start.Y + Dis.GetOffsetY() + Dis.PathOffset.Y;
				position.Z = Start.Z + Dis.GetOffsetZ() + Dis.PathOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
				Calculate.OperationPos(position, *Dis.CCD_Pos, ref position2, default(XYPosition));
				position.X = End.X + Dis.GetOffsetX() + Dis.PathOffset.X;
				position.Y = End.Y + Dis.GetOffsetY() + Dis.PathOffset.Y;
				position.Z = End.Z + Dis.GetOffsetZ() + Dis.PathOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
				Calculate.OperationPos(position, *Dis.CCD_Pos, ref position3, default(XYPosition));
				// Only the XY distance is tested, so a segment that differs only in Z counts as
				// zero length, and then no lead-in move and no valve events are produced.
				if (Calculate.GetDistance(new XYPosition(position2.X, position2.Y), new XYPosition(position3.X, position3.Y)) > 0.0)
				{
					// Start is extended by Extend_F - Shift into the lead-in target, and End by
					// Extend_R + Shift directly into Dis.LinePosition. This is the same split that
					// StartEx and EndEx use.
					LineExtend(position3, position2, Extend_F - Shift, ref tmpline);
					LineExtend(position2, position3, Extend_R + Shift, ref Dis.LinePosition);
					tmpline.Type = DJ_Type.POS;
					// The lead-in speed is MoveSpeed as a percentage of MaxSpeed; MoveSpeed 50
					// with MaxSpeed 400 gives 200.
					tmpline.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100.0;
					tmpline.MoveSelect = Dis.MoveOffset.Num;
					tmpline.A = 0.0;
					tmpline.B = 0.0;
					tmpline.C = 0.0;
					Dis.Conti_Line(tmpline, false, (uint)Mark);
					// Valve events are queued only when valves are enabled and Value is positive,
					// so Value 0 runs the same motion without dispensing.
					if (Dis.ValveEN && Value > 0.0)
					{
						// A negative ActuateNum drives every entry in Dis.Valve. An index at or
						// above Valve.Count drives none and raises no error.
						if (ActuateNum < 0)
						{
							for (int i = 0; i < Dis.Valve.Count; i++)
							{
								// Valve entries are handled either as YK_Y digital outputs or as
								// boxed uint PWM channel indices; entries of any other type are
								// skipped.
								YK_Y yK_Y = Dis.Valve[i] as YK_Y;
								if (yK_Y != null)
								{
									// Each output gets a pair of events. The "on" event uses
									// command compare and Extend_F. The same config is then reused
									// for "off" with status compare, Extend_R and a false value.
									// Both events carry this call's Mark.
									YKS_GroupDoConfig yKS_GroupDoConfig = new YKS_GroupDoConfig
									{
										cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_CMD,
										out_mode = YKE_GROUP_DO_MODE.GROUP_DO_NEGA,
										byte_index = (uint)yK_Y.ActualAddr.CH,
										bit_offset = (uint)yK_Y.ActualAddr.No,
										value = YKE_BOOL.BOOL_TRUE,
										span = 0u,
										mark = (uint)Mark,
										cmp_src = Dispensing.CmpType,
										time_dist_rate = Extend_F,
										number = 0u,
										time_dist_on = 0.0,
										time_dist_off = 0.0,
										alter_unit = YKE_BOOL.BOOL_FALSE
									};
									Dis.AddGroupDo(yKS_GroupDoConfig);
									yKS_GroupDoConfig.cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_STS;
									yKS_GroupDoConfig.time_dist_rate = Extend_R;
									yKS_GroupDoConfig.value = YKE_BOOL.BOOL_FALSE;
									Dis.AddGroupDo(yKS_GroupDoConfig);
								}
								else
								{
									object obj = Dis.Valve[i];
									if (obj is uint)
									{
										uint index = (uint)obj;
										// The PWM freq_value is ten times Value, so Value 1 gives
										// 10 and Value 100 gives 1000.
										YKS_GroupPwmConfig svr = new YKS_GroupPwmConfig
										{
											cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_CMD,
											index = index,
											value = YKE_BOOL.BOOL_TRUE,
											span = 0u,
											mark = (uint)Mark,
											time_dist_rate = Extend_F,
											freq_value = Value * 10.0,
											freq_scale = 0.0,
											pwm_mode = Dispensing.PwmType
										};
										Dis.AddGroupPwm(svr);
										svr.cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_STS;
										svr.time_dist_rate = Extend_R;
										svr.value = YKE_BOOL.BOOL_FALSE;
										Dis.AddGroupPwm(svr);
									}
								}
							}
						}
						else if (ActuateNum < Dis.Valve.Count)
						{
							// The single-valve branch builds the same on/off pairs, but only for
							// the entry selected by ActuateNum.
							YK_Y yK_Y2 = Dis.Valve[ActuateNum] as YK_Y;
							if (yK_Y2 != null)
							{
								YKS_GroupDoConfig yKS_GroupDoConfig = new YKS_GroupDoConfig
								{
									cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_CMD,
									out_mode = YKE_GROUP_DO_MODE.GROUP_DO_NEGA,
									byte_index = (uint)yK_Y2.ActualAddr.CH,
									bit_offset = (uint)yK_Y2.ActualAddr.No,
									value = YKE_BOOL.BOOL_TRUE,
									span = 0u,
									mark = (uint)Mark,
									cmp_src = Dispensing.CmpType,
									time_dist_rate = Extend_F,
									number = 0u,
									time_dist_on = 0.0,
									time_dist_off = 0.0,
									alter_unit = YKE_BOOL.BOOL_FALSE
								};
								YKS_GroupDoConfig svr = yKS_GroupDoConfig;
								Dis.AddGroupDo(svr);
								svr.cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_STS;
								svr.time_dist_rate = Extend_R;
								svr.value = YKE_BOOL.BOOL_FALSE;
								Dis.AddGroupDo(svr);
							}
							else
							{
								object obj = Dis.Valve[ActuateNum];
								if (obj is uint)
								{
									uint index = (uint)obj;
									YKS_GroupPwmConfig svr = new YKS_GroupPwmConfig
									{
										cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_CMD,
										index = index,
										value = YKE_BOOL.BOOL_TRUE,
										span = 0u,
										mark = (uint)Mark,
										time_dist_rate = Extend_F,
										freq_value = Value * 10.0,
										freq_scale = 0.0,
										pwm_mode = Dispensing.PwmType
									};
									Dis.AddGroupPwm(svr);
									svr.cmp_mode = YKE_GROUP_COMPARE_MODE.GROUP_COMPARE_STS;
									svr.time_dist_rate = Extend_R;
									svr.value = YKE_BOOL.BOOL_FALSE;
									Dis.AddGroupPwm(svr);
								}
							}
						}
					}
				}
				// A positive Speed overrides the configured line speed as a percentage of
				// MaxSpeed; Speed 25 with MaxSpeed 400 gives 100.
				if (Speed > 0.0)
				{
					Dis.LinePosition.Vel = Speed * Dis.DJINIT.MaxSpeed / 100.0;
				}
				else
				{
					Dis.LinePosition.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100.0;
				}
				// These fields are set even when the XY distance was zero. In that case
				// LinePosition keeps its previous target and only its speed, type, move selection
				// and A, B, C change.
				Dis.LinePosition.Type = DJ_Type.POS;
				Dis.LinePosition.MoveSelect = Dis.MoveOffset.Num;
				Dis.LinePosition.A = 0.0;
				Dis.LinePosition.B = 0.0;
				Dis.LinePosition.C = 0.0;
				// LastLine records the lead-in target together with the line end; tmpline is still
				// default when the segment had zero XY length.
				Dis.LastLine = new PathLine(tmpline, Dis.LinePosition);
				// The dispensing line is sent after the valve events and uses the same Mark as the
				// lead-in.
				Dis.Conti_Line(Dis.LinePosition, false, (uint)Mark);
			}
		}
	}
}
