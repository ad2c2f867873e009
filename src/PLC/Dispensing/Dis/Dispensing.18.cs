/*
 * Converts two dispensing commands between structs and editable tree nodes, and expands one of
 * them into motion segments. DJ_FlyVision holds a start and end point plus extension, speed, delay
 * and counter settings. Its ToNode builds a tree whose child order NodePositionUpdate depends on
 * to clamp coordinates and write them back. AppendContiLines maps both points into machine
 * coordinates and appends an extended lead-in segment and a main segment to the owning
 * Dispensing's continuous path. DJ_Calculate round-trips its mode, jump target, save slots and
 * follow index through named child nodes. Both Init methods set FollowArray to -1, the lowest
 * value their editor nodes accept.
 */
using System;
using System.Runtime.CompilerServices;
using BrightIdeasSoftware;
using PLC.Control;
using PLC.Control.KT;
using PLC.Data.KT;
using PLC.Data.KT.Treelist;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.PLC;
using PLC.DispensingEx;

namespace PLC.Dispensing.Dis;

public partial class Dispensing : DispensingEx
{
	public partial struct DJ_FlyVision
	{
		/// <summary>
		/// Builds the editor node for this command, using the owning Dispensing only for the X, Y
		/// and Z limits of the point children. The first two children must stay the start group and
		/// then the end group, each holding X, Y and Z in that order, because NodePositionUpdate
		/// reads them by position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public readonly TreeListNode ToNode(Dispensing Dis)
		{
			// The root caption shows T_Num and both points rounded to 3 decimals, for example a
			// start X of 12.34567 shown as 12.346. ImageIndex 37 matches the CmdMessages entry
			// used in the caption.
			TreeListNode treeListNode = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74990), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75028), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[37] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69738), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69750), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69760), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(69770)).String, T_Num, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3), Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3)), MyTreeListView.OperationType.None)
			{
				ImageIndex = 37,
				IsCommand = true,
				IsNotData = true,
				IsMove = true
			};
			// Start group, child 0 of the root. CanImport marks it as a group whose coordinates
			// can be filled in from elsewhere.
			TreeListNode treeListNode2 = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(29912), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30148), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72738)).String, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3)), MyTreeListView.OperationType.CanImport)
			{
				IsNotData = true
			};
			// The numeric arguments after the value are the decimals, then the maximum, then the
			// minimum, matching Dis.X_Max before Dis.X_Min.
			treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), Start.X, 3, Dis.X_Max, Dis.X_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), Start.Y, 3, Dis.Y_Max, Dis.Y_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			// Z is limited by Z_MaxDis and Z_MinDis rather than a plain Z_Max and Z_Min.
			treeListNode2.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), Start.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode.Nodes.Add(treeListNode2);
			// End group, child 1 of the root, built the same way as the start group.
			TreeListNode treeListNode3 = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(68092), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2600), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72776), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72784)).String, Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3)), MyTreeListView.OperationType.CanImport)
			{
				IsNotData = true
			};
			treeListNode3.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8766), End.X, 3, Dis.X_Max, Dis.X_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode3.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8728), End.Y, 3, Dis.Y_Max, Dis.Y_Min, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode3.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25754), End.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			treeListNode.Nodes.Add(treeListNode3);
			// Extend is edited with 3 decimals and limited to 0 through 10. The same value is
			// passed to LineExtend by StartEx, EndEx and AppendContiLines.
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75012), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75106), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75012), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75114), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75122), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75130)).String, Extend, 3, 10.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
			// Speed allows 2 decimals with a floor of 0.1, so it cannot be set to zero here.
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3042), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3390), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3102), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3172), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3286)).String, Speed, 2, 100.0, 0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
			// Delay is a whole number from 0 to 100000. Init sets it to 100.
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2180), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(29958), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30190), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30548)).String, Delay, 0, 100000.0, 0.0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74048), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74240), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74252), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74278), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74294), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74312)).String, T_Num, 0, 999.0, 0.0, ""));
			// FindCount has a minimum of 1, which Init matches. A zeroed struct that never went
			// through Init would hold 0, below this minimum.
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74062), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74340), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74352), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74376), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74386), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74400)).String, FindCount, 0, 1000.0, 1.0, ""));
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74084), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74438), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74084), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74450), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74462), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74476)).String, SavePos, 0, 9999.0, 0.0, ""));
			// Uses the same name and message keys as the FollowArray node in DJ_Calculate. -1 is
			// the lowest accepted value and is the Init default.
			treeListNode.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74136), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74642), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74654), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74682), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74702), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74718)).String, FollowArray, 0, 99.0, -1.0, ""));
			return treeListNode;
		}

		/// <summary>
		/// Clamps Start and End into the Minimum/Maximum of the matching child nodes, then writes
		/// the clamped values back into those nodes. For example, a Start.X of 250 against a
		/// Maximum of 200 becomes 200 in both the struct and the node. The node tree must have the
		/// shape built by ToNode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NodePositionUpdate(TreeListNode Node)
		{
			// The else-if means only one bound is applied per axis. If a node's Minimum were above
			// its Maximum, a value above Maximum would be set to Maximum without checking Minimum.
			if (Start.X > (double)Node.Nodes[0].Nodes[0].Maximum)
			{
				Start.X = Node.Nodes[0].Nodes[0].Maximum;
			}
			else if (Start.X < (double)Node.Nodes[0].Nodes[0].Minimum)
			{
				Start.X = Node.Nodes[0].Nodes[0].Minimum;
			}
			// The value is written back even when it was already in range, so the node always ends
			// up mirroring the struct.
			Node.Nodes[0].Nodes[0].Value = Start.X;
			if (Start.Y > (double)Node.Nodes[0].Nodes[1].Maximum)
			{
				Start.Y = Node.Nodes[0].Nodes[1].Maximum;
			}
			else if (Start.Y < (double)Node.Nodes[0].Nodes[1].Minimum)
			{
				Start.Y = Node.Nodes[0].Nodes[1].Minimum;
			}
			Node.Nodes[0].Nodes[1].Value = Start.Y;
			if (Start.Z > (double)Node.Nodes[0].Nodes[2].Maximum)
			{
				Start.Z = Node.Nodes[0].Nodes[2].Maximum;
			}
			else if (Start.Z < (double)Node.Nodes[0].Nodes[2].Minimum)
			{
				Start.Z = Node.Nodes[0].Nodes[2].Minimum;
			}
			Node.Nodes[0].Nodes[2].Value = Start.Z;
			if (End.X > (double)Node.Nodes[1].Nodes[0].Maximum)
			{
				End.X = Node.Nodes[1].Nodes[0].Maximum;
			}
			else if (End.X < (double)Node.Nodes[1].Nodes[0].Minimum)
			{
				End.X = Node.Nodes[1].Nodes[0].Minimum;
			}
			Node.Nodes[1].Nodes[0].Value = End.X;
			if (End.Y > (double)Node.Nodes[1].Nodes[1].Maximum)
			{
				End.Y = Node.Nodes[1].Nodes[1].Maximum;
			}
			else if (End.Y < (double)Node.Nodes[1].Nodes[1].Minimum)
			{
				End.Y = Node.Nodes[1].Nodes[1].Minimum;
			}
			Node.Nodes[1].Nodes[1].Value = End.Y;
			if (End.Z > (double)Node.Nodes[1].Nodes[2].Maximum)
			{
				End.Z = Node.Nodes[1].Nodes[2].Maximum;
			}
			else if (End.Z < (double)Node.Nodes[1].Nodes[2].Minimum)
			{
				End.Z = Node.Nodes[1].Nodes[2].Minimum;
			}
			Node.Nodes[1].Nodes[2].Value = End.Z;
			((ObjectListView)Node.TreeView)?.RefreshObject(Node);
		}

		/// <summary>
		/// Resets to the editing defaults. Start and End go to the origin, and FindCount and
		/// FollowArray get the lowest values their nodes allow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init()
		{
			Start = default(XYZPosition);
			End = default(XYZPosition);
			Delay = 100;
			Extend = 1.0;
			Speed = 10.0;
			T_Num = 0;
			FindCount = 1;
			SavePos = 0;
			FollowArray = -1;
		}

		/// <summary>
		/// Gives the extended point on the start side, from LineExtend with End first and Start
		/// second. Only the position of the result is kept; the other DJ_Position fields are
		/// dropped.
		/// </summary>
		public readonly XYZPosition StartEx
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				XYZPosition Start = default(XYZPosition);
				XYZPosition End = default(XYZPosition);
				Dispensing.DJ_Position item = default(Dispensing.DJ_Position);
				XYZPosition result = default(XYZPosition);
				Start.X = this.Start.X;
				Start.Y = this.Start.Y;
				Start.Z = this.Start.Z;
				End.X = this.End.X;
				End.Y = this.End.Y;
				End.Z = this.End.Z;
				// The argument order is the reverse of EndEx, and it is the only difference
				// between the two getters.
				PLC.Dispensing.Dis.Dispensing.LineExtend(End, Start, this.Extend, ref item);
				result.X = item.Position.X;
				result.Y = item.Position.Y;
				result.Z = item.Position.Z;
				return result;
			}
		}

		/// <summary>
		/// Gives the extended point on the end side, computed like StartEx but with Start passed
		/// first.
		/// </summary>
		public readonly XYZPosition EndEx
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				XYZPosition Start = default(XYZPosition);
				XYZPosition End = default(XYZPosition);
				Dispensing.DJ_Position item = default(Dispensing.DJ_Position);
				XYZPosition result = default(XYZPosition);
				Start.X = this.Start.X;
				Start.Y = this.Start.Y;
				Start.Z = this.Start.Z;
				End.X = this.End.X;
				End.Y = this.End.Y;
				End.Z = this.End.Z;
				PLC.Dispensing.Dis.Dispensing.LineExtend(Start, End, this.Extend, ref item);
				result.X = item.Position.X;
				result.Y = item.Position.Y;
				result.Z = item.Position.Z;
				return result;
			}
		}

		/// <summary>
		/// Unsafe because it dereferences that.CCD_Pos. Each point is shifted by the cavity offset,
		/// PositionOffset and several Z offsets, then mapped through the CCD position into machine
		/// coordinates. When the mapped points differ in XY, an extended lead-in segment is
		/// appended first. The main segment is always appended, and CurrentStep is set to the pair
		/// before that last append.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal readonly unsafe void AppendContiLines(int index, Dispensing that)
		{
			XYZPosition start = default(XYZPosition);
			XYZPosition Start = default(XYZPosition);
			XYZPosition End = default(XYZPosition);
			Dispensing.DJ_Position item = default(Dispensing.DJ_Position);
			// The locals Start and End hide the fields of the same name. The fields are reached
			// through this, and the locals receive the mapped machine positions.
			start.X = this.Start.X + that.GetCavX() + that.PositionOffset.X;
			start.Y = this.Start.Y + that.GetCavY() + that.PositionOffset.Y;
			// Z gets extra terms that X and Y do not: the camera Z, ZOffset, and an offset chosen
			// by MoveOffset.Num.
			start.Z = this.Start.Z + that.GetCavZ() + that.PositionOffset.Z + that.CamPos_Z + that.ZOffset + that.DetermineZOffset(that.MoveOffset.Num);
			// start is passed by value, so it can be reused for the end point once this call
			// returns.
			Calculate.OperationPos(start, *that.CCD_Pos, ref Start, default(XYPosition));
			start.X = this.End.X + that.GetCavX() + that.PositionOffset.X;
			start.Y = this.End.Y + that.GetCavY() + that.PositionOffset.Y;
			start.Z = this.End.Z + that.GetCavZ() + that.PositionOffset.Z + that.CamPos_Z + that.ZOffset + that.DetermineZOffset(that.MoveOffset.Num);
			Calculate.OperationPos(start, *that.CCD_Pos, ref End, default(XYPosition));
			// Only the XY distance is checked. Points that differ only in Z count as zero length
			// and take the else branch without extension.
			if (Calculate.GetDistance(new XYPosition(Start.X, Start.Y), new XYPosition(End.X, End.Y)) > 0.0)
			{
				// item takes the point extended beyond Start, which becomes the lead-in segment.
				PLC.Dispensing.Dis.Dispensing.LineExtend(End, Start, Extend, ref item);
				// LineExtend writes the point extended beyond End directly into the shared
				// m_DJ_Position. The fields set after the if/else complete it.
				PLC.Dispensing.Dis.Dispensing.LineExtend(Start, End, Extend, ref that.m_DJ_Position);
				item.Type = DJ_Type.DJYInputFlyVision;
				// MoveSpeed is treated as a percentage of MaxSpeed. For example, 50 with a
				// MaxSpeed of 400 gives 200.
				item.Vel = that.DJINIT.MoveSpeed * that.DJINIT.MaxSpeed / 100.0;
				item.MoveSelect = that.MoveOffset.Num;
				item.A = 0.0;
				item.B = 0.0;
				item.C = 0.0;
				// The lead-in is appended before the main segment, and both use the same index
				// with End set to false.
				that.Conti_Line(item, End: false, (uint)index);
			}
			else
			{
				// With no XY length there is nothing to extend, so the main target is the mapped
				// End itself.
				that.m_DJ_Position.Position.X = End.X;
				that.m_DJ_Position.Position.Y = End.Y;
				that.m_DJ_Position.Position.Z = End.Z;
			}
			// The main segment uses LineSpeed as its percentage of MaxSpeed, while the lead-in
			// uses MoveSpeed.
			that.m_DJ_Position.Vel = that.DJINIT.LineSpeed * that.DJINIT.MaxSpeed / 100.0;
			that.m_DJ_Position.Type = DJ_Type.DJYInputFlyVision;
			that.m_DJ_Position.MoveSelect = that.MoveOffset.Num;
			that.m_DJ_Position.A = 0.0;
			that.m_DJ_Position.B = 0.0;
			that.m_DJ_Position.C = 0.0;
			// If the approach was skipped, item is still default here. The step then pairs an
			// empty start with this command's End.
			that.CurrentStep = new Dispensing.Step_Line_XY(item, that.m_DJ_Position);
			// Appended after CurrentStep is set, so the step already holds this segment's final
			// values.
			that.Conti_Line(that.m_DJ_Position, End: false, (uint)index);
		}
	}

	public partial struct DJ_Calculate
	{
		public CalculateMode Mode; //計算模式

		/// <summary>
		/// Stored and edited as 0 to 999. Its use happens outside this struct.
		/// </summary>
		public int NG_Goto;

		/// <summary>
		/// SavePos0, SavePos1 and SavePos2 are each edited as 0 to 9999.
		/// </summary>
		public int SavePos0;

		public int SavePos1;

		public int SavePos2;

		/// <summary>
		/// -1 is both the Init default and the node minimum.
		/// </summary>
		public int FollowArray;

		/// <summary>
		/// Loads the fields from a node built by ToNode. It returns false and leaves the fields
		/// untouched when the name does not match or the node has no children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ToObj(TreeListNode Node)
		{
			// Checks the same name that ToNode gives the root, so only nodes of this command type
			// are accepted.
			if (Node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50354) && Node.Nodes.Count > 0)
			{
				// Resets first, so any child that is missing from the node leaves its field at the
				// Init default.
				Init();
				foreach (TreeListNode node in Node.Nodes)
				{
					// Children are matched by name, not position, so their order does not matter.
					// Unknown names are skipped, and if a name repeats, the last one wins.
					string name = node.Name;
					if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72978))
					{
						// The stored value is cast to the enum, matching the (int)Mode that ToNode
						// stores.
						Mode = (PLC.Data.PLC.CalculateMode)node.Value;
					}
					else if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74102))
					{
						NG_Goto = (int)node.Value;
					}
					else if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75148))
					{
						SavePos0 = (int)node.Value;
					}
					else if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75168))
					{
						SavePos1 = (int)node.Value;
					}
					else if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75188))
					{
						SavePos2 = (int)node.Value;
					}
					else if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74136))
					{
						FollowArray = (int)node.Value;
					}
				}
				// Returns true even when no child name matched, leaving the fields at their Init
				// defaults.
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the editor node read back by ToObj, using the same child names. ImageIndex 19
		/// matches the CmdMessages entry in the caption.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public readonly TreeListNode ToNode()
		{
			// The Mode child is an enum node that takes its labels from CalculateModeMessages. The
			// other children are integer nodes with their allowed ranges.
			return new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50354), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[19] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), "")
			{
				ImageIndex = 19,
				IsCommand = true,
				IsNotData = true,
				IsMove = true,
				Nodes = 
				{
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72978), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(73128), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(72978), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65792), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(73136), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(73144)).String, (int)Mode, Mode.GetType(), CalculateModeMessages.String),
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74102), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74492), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74504), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74522), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74540), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74554)).String, NG_Goto, 0, 999.0, 0.0, ""),
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75148), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75208), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75148), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75222), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75236), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75254)).String, SavePos0, 0, 9999.0, 0.0, ""),
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75168), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75274), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75168), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75288), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75302), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75320)).String, SavePos1, 0, 9999.0, 0.0, ""),
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75188), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75340), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75188), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75354), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75368), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(75386)).String, SavePos2, 0, 9999.0, 0.0, ""),
					new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74136), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74642), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74654), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74682), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74702), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(74718)).String, FollowArray, 0, 99.0, -1.0, "")
				}
			};
		}

		/// <summary>
		/// Defaults used by ToObj before it reads the children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init()
		{
			// Gives the enum value whose underlying number is zero.
			Mode = default(PLC.Data.PLC.CalculateMode);
			NG_Goto = 0;
			SavePos0 = 0;
			SavePos1 = 0;
			SavePos2 = 0;
			// Matches the -1 minimum of the FollowArray node, the same default DJ_FlyVision uses.
			FollowArray = -1;
		}
	}
}
