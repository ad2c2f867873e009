/*
 * Converts dispensing program steps between their struct form and editable tree nodes, and queues
 * a vision step as motion commands. For DJ_Vision, ToNode builds a node whose child order follows
 * the machine's table mode. NodePositionUpdate clamps the struct's coordinates against that same
 * node's limits and pushes them back, and Init resets the defaults. AddToBuffer turns the stored
 * point into one or two Conti_Line moves and a BufDelay on the given thread, plus an AxisC move in
 * one calibration mode. DJ_FlyVision.ToObj reads a fly-vision node's children back into its fields
 * and refreshes the node texts.
 */
using System;
using System.Runtime.CompilerServices;
using BrightIdeasSoftware;
using gJrtJRusFDQ5jyKFHgU;
using PLC.Control.Dis;
using PLC.Control.Main.Communication;
using PLC.Control.Main.Dels;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.DORS;
using PLC.Data.PLC;
using PLC.DispensingEx;
using PLC.YKM;

namespace PLC.Dispensing.Dis;

public partial class Dispensing : PLC.DispensingEx.DispensingEx
{
	public partial struct DJ_Vision
	{
		/// <summary>
		/// Builds the editor node for this vision step. Children are added in a fixed order: X, Y
		/// and Z at indexes 0 to 2, then A and C for Rotary1 or A, B and C for Rotary2, then the
		/// tool and search settings. NodePositionUpdate reads children by these indexes, so this
		/// order must stay in step with it. Numeric children get their value followed by limits
		/// passed as maximum then minimum, as the X/Y/Z limits taken from Dis show.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public readonly TreeListNode ToNode(Dispensing Dis)
		{
			// The header text is formatted from the command name in CmdMessages.String[18], a
			// localized label, T_Num and X, Y, Z rounded to three decimals, e.g. X = 12.34567
			// shows as 12.346.
			TreeListNode treeListNode = new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38372), string.Format(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74188), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + Dispensing.CmdMessages.String[18] + dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69728), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69738), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69750), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69760), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69770)).String, T_Num, Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
			{
				ImageIndex = 18,
				IsCommand = true,
				IsNotData = true,
				IsMove = true
			};
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), X, 3, Dis.X_Max, Dis.X_Min, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), Y, 3, Dis.Y_Max, Dis.Y_Min, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			// Z is bounded by Dis.Z_MaxVision and Z_MinVision, not by a plain maximum/minimum pair
			// as X and Y are.
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), Z, 3, Dis.Z_MaxVision, Dis.Z_MinVision, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			// Only Rotary1 and Rotary2 add rotary children; any other mode leaves the parameter
			// children starting at index 3. C is limited to 0–360 in both cases rather than to
			// axis limits from Dis.
			switch (Dis.Mode)
			{
			case TableMode.Rotary1:
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), A, 3, Dis.A_Max, Dis.A_Min, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), C, 3, 360.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				break;
			case TableMode.Rotary2:
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25760), A, 3, Dis.A_Max, Dis.A_Min, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25776), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25776), B, 3, Dis.B_Max, Dis.B_Min, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8722), C, 3, 360.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25766)));
				break;
			}
			// Parameter limits, given as maximum then minimum: T_Num 0 to 999, FindCount 1 to
			// 1000, Delay 0 to 100000, SavePos 0 to 9999, NG_Goto 0 to 999, FollowArray -1 to 99
			// and LineSpacing 0.01 to 100. Every default set by Init falls inside these ranges.
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74048), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74240), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74252), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74278), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74294), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74312)).String, T_Num, 0, 999.0, 0.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74062), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74340), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74352), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74376), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74386), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74400)).String, FindCount, 0, 1000.0, 1.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69890), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70100), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69890), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70112), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70124), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70132)).String, IsBowShape));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2180), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(29958), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30190), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30548)).String, Delay, 0, 100000.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74084), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74438), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74084), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74450), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74462), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74476)).String, SavePos, 0, 9999.0, 0.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74102), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74492), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74504), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74522), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74540), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74554)).String, NG_Goto, 0, 999.0, 0.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74120), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74572), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74120), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74584), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74600), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74616)).String, Follow));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74136), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74642), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74654), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74682), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74702), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74718)).String, FollowArray, 0, 99.0, -1.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72978), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74740), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74752), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74774), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74788), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74802)).String, (int)Mode, typeof(ArrayMode), ArrayModeMessages.String));
			treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74162), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74834), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74844), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74872), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74884), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74896)).String, LineSpacing, 3, 100.0, 0.01, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			return treeListNode;
		}

		/// <summary>
		/// Clamps the struct's own coordinates into the limits held by a node built by ToNode,
		/// writes the clamped values into its children, then refreshes the node through its
		/// TreeView when that is not null. Dis.Mode must match the mode the node was built with,
		/// since children are reached by index; with Rotary2, B sits at index 4 and C at 5. As a
		/// struct method, the clamped fields change only in the instance it is called on. Example:
		/// X = 520 against a maximum of 500 becomes 500 in both the field and Nodes[0].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
		{
			if (X > Node.Nodes[0].Maximum)
			{
				X = Node.Nodes[0].Maximum;
			}
			else if (X < Node.Nodes[0].Minimum)
			{
				X = Node.Nodes[0].Minimum;
			}
			Node.Nodes[0].Value = X;
			if (Y > Node.Nodes[1].Maximum)
			{
				Y = Node.Nodes[1].Maximum;
			}
			else if (Y < Node.Nodes[1].Minimum)
			{
				Y = Node.Nodes[1].Minimum;
			}
			Node.Nodes[1].Value = Y;
			if (Z > Node.Nodes[2].Maximum)
			{
				Z = Node.Nodes[2].Maximum;
			}
			else if (Z < Node.Nodes[2].Minimum)
			{
				Z = Node.Nodes[2].Minimum;
			}
			Node.Nodes[2].Value = Z;
			switch (Dis.Mode)
			{
			case TableMode.Rotary1:
				if (A > Node.Nodes[3].Maximum)
				{
					A = Node.Nodes[3].Maximum;
				}
				else if (A < Node.Nodes[3].Minimum)
				{
					A = Node.Nodes[3].Minimum;
				}
				Node.Nodes[3].Value = A;
				// C is copied without clamping, so a value outside the node's 0–360 range passes
				// through unchanged.
				Node.Nodes[4].Value = C;
				break;
			case TableMode.Rotary2:
				if (A > Node.Nodes[3].Maximum)
				{
					A = Node.Nodes[3].Maximum;
				}
				else if (A < Node.Nodes[3].Minimum)
				{
					A = Node.Nodes[3].Minimum;
				}
				Node.Nodes[3].Value = A;
				if (B > Node.Nodes[4].Maximum)
				{
					B = Node.Nodes[4].Maximum;
				}
				else if (B < Node.Nodes[4].Minimum)
				{
					B = Node.Nodes[4].Minimum;
				}
				Node.Nodes[4].Value = B;
				Node.Nodes[5].Value = C;
				break;
			}
			Node.TreeView?.RefreshObject(Node);
		}

		/// <summary>
		/// Resets the step to its defaults: all axes at 0, a Delay of 100, a single search
		/// (FindCount 1), FollowArray -1, XY_Sort ordering and a line spacing of 1.0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init()
		{
			X = 0.0;
			Y = 0.0;
			Z = 0.0;
			A = 0.0;
			B = 0.0;
			C = 0.0;
			Delay = 100;
			T_Num = 0;
			FindCount = 1;
			IsBowShape = false;
			SavePos = 0;
			NG_Goto = 0;
			Follow = false;
			FollowArray = -1;
			Mode = ArrayMode.XY_Sort;
			LineSpacing = 1.0;
		}

		/// <summary>
		/// Queues this vision step on a motion thread. The stored point is shifted per axis by
		/// dis.hVKZl2RLN2(), GLKZzoY8Af() or pKW94md03F() plus dis.xPX9Mrhh1L, and Z also by
		/// CamPos_Z. For example, X = 5 with offsets 1 and 0.5 gives 6.5. Moves are queued at
		/// MoveSpeed percent of MaxSpeed, so MoveSpeed 50 with MaxSpeed 200 gives 100. dis.CCD_Pos
		/// is dereferenced as a pointer and must point at valid data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal unsafe void AddToBuffer(int thread, Dispensing dis)
		{
			XYZPosition position = default(XYZPosition);
			XYZPosition positionReal = new XYZPosition
			{
				X = X + dis.hVKZl2RLN2() + dis.xPX9Mrhh1L.X,
				Y = Y + dis.GLKZzoY8Af() + dis.xPX9Mrhh1L.Y,
				Z = Z + dis.pKW94md03F() + dis.xPX9Mrhh1L.Z + dis.CamPos_Z
			};
			// With Follow set, Calculate.OperationPos derives the target from the real position,
			// the CCD data and DefaultValue.Cen, and vbCVUj6FhT keeps the X/Y difference between
			// target and real position. Otherwise the real position is used directly and the
			// difference is zeroed.
			if (Follow)
			{
				Calculate.OperationPos(positionReal, *dis.CCD_Pos, ref position, dis.DefaultValue.Cen);
				vbCVUj6FhT.X = position.X - positionReal.X;
				vbCVUj6FhT.Y = position.Y - positionReal.Y;
			}
			else
			{
				position.X = positionReal.X;
				position.Y = positionReal.Y;
				position.Z = positionReal.Z;
				vbCVUj6FhT.X = 0.0;
				vbCVUj6FhT.Y = 0.0;
			}
			// Offset set 0 is forced for this step. If the start dot was recorded under another
			// offset set, a first move goes to the start dot's X/Y shifted by the difference
			// between the two sets, at the target Z. For example, start X 10 with set 2 offset 5
			// and set 0 offset 1 gives 14.
			dis.MoveOffset.Num = 0;
			dis.TT39VvPROr.Type = DJ_Type.Vision;
			if (dis.StartDot.MoveSelect != dis.MoveOffset.Num)
			{
				dis.TT39VvPROr.Position.X = dis.StartDot.Position.X + dis.MoveOffset.X[dis.StartDot.MoveSelect] - dis.MoveOffset.X[dis.MoveOffset.Num];
				dis.TT39VvPROr.Position.Y = dis.StartDot.Position.Y + dis.MoveOffset.Y[dis.StartDot.MoveSelect] - dis.MoveOffset.Y[dis.MoveOffset.Num];
				dis.TT39VvPROr.Position.Z = position.Z;
				dis.TT39VvPROr.Vel = dis.DJINIT.MoveSpeed * dis.DJINIT.MaxSpeed / 100.0;
				dis.TT39VvPROr.MoveSelect = dis.MoveOffset.Num;
				dis.Conti_Line(dis.TT39VvPROr, false, (uint)thread);
			}
			// The second move goes to the computed position with the stored A, B and C. It is
			// followed by Delay, queued as a buffer delay on the same thread.
			dis.TT39VvPROr.Position.X = position.X;
			dis.TT39VvPROr.Position.Y = position.Y;
			dis.TT39VvPROr.Position.Z = position.Z;
			dis.TT39VvPROr.A = A;
			dis.TT39VvPROr.B = B;
			dis.TT39VvPROr.C = C;
			dis.TT39VvPROr.MoveSelect = dis.MoveOffset.Num;
			dis.TT39VvPROr.Vel = dis.DJINIT.MoveSpeed * dis.DJINIT.MaxSpeed / 100.0;
			dis.Conti_Line(dis.TT39VvPROr, false, (uint)thread);
			dis.BufDelay(Delay, (uint)thread);
			// In XY_to_YNY mode a C axis is required, so a missing AxisC throws ArgumentException
			// naming the thread. The throw comes after the moves and the delay are already queued.
			if ((*dis.CCD_Pos).Mode == CalculateMode.XY_to_YNY && (object)dis.AxisC == null)
			{
				throw new ArgumentException(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(26012) + thread + dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74932));
			}
			if ((*dis.CCD_Pos).Mode == CalculateMode.XY_to_YNY && (object)dis.AxisC != null)
			{
				// Moves the C axis at its DotMaxVel and Acc by the negated XYC.C angle, converted
				// from radians to degrees by 57.29577951308232 (180/π).
				YK_Controler.PMove(dis.AxisC, *dis.AxisC.DotMaxVel, -(*dis.CCD_Pos).XYC.C * 57.29577951308232, dis.AxisC.Acc);
			}
		}
	}

	public partial struct DJ_FlyVision
	{
		/// <summary>
		/// Start and End hold the X/Y/Z points read from the node's two group children.
		/// </summary>
		public XYZPosition Start;

		public XYZPosition End;

		public double Extend;

		public double Speed;

		public int Delay;

		public int T_Num;

		public int FindCount;

		public int SavePos;

		public int FollowArray;

		/// <summary>
		/// Loads the fields from a fly-vision node. It returns false and changes nothing unless the
		/// node has the expected name and at least one child. Init runs first, so any field without
		/// a matching child keeps the value Init leaves. Children are matched by name, not
		/// position, using the same keys ToNode above gives X, Y, Z, Delay, T_Num, FindCount,
		/// SavePos and FollowArray; unknown names are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ToObj(TreeListNode Node)
		{
			if (Node.Name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74990) && Node.Nodes.Count > 0)
			{
				Init();
				foreach (TreeListNode node in Node.Nodes)
				{
					string name = node.Name;
					if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930))
					{
						foreach (TreeListNode node2 in node.Nodes)
						{
							string name2 = node2.Name;
							if (name2 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766))
							{
								Start.X = (double)node2.Value;
							}
							else if (name2 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728))
							{
								Start.Y = (double)node2.Value;
							}
							else if (name2 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754))
							{
								Start.Z = (double)node2.Value;
							}
						}
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236))
					{
						foreach (TreeListNode node3 in node.Nodes)
						{
							string name3 = node3.Name;
							if (name3 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766))
							{
								End.X = (double)node3.Value;
							}
							else if (name3 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728))
							{
								End.Y = (double)node3.Value;
							}
							else if (name3 == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754))
							{
								End.Z = (double)node3.Value;
							}
						}
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75012))
					{
						Extend = (double)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390))
					{
						Speed = (double)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848))
					{
						Delay = (int)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74048))
					{
						T_Num = (int)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74062))
					{
						FindCount = (int)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74084))
					{
						SavePos = (int)node.Value;
					}
					else if (name == dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74136))
					{
						FollowArray = (int)node.Value;
					}
				}
				// After loading, the header and the first two children's texts are rebuilt from
				// the new values rounded to three decimals. This rewrite reaches the children by
				// index 0 and 1, so those must be the start and end groups whatever their names.
				Node.Text = string.Format(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75028), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + Dispensing.CmdMessages.String[37] + dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69728), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69738), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69750), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69760), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69770)).String, T_Num, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3), Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
				Node.Nodes[0].Text = string.Format(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72728), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(29912), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30148), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72738)).String, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3));
				Node.Nodes[1].Text = string.Format(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2600), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72766), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72776), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72784)).String, Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
				return true;
			}
			return false;
		}
	}
}
