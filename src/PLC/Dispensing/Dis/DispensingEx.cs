/*
 * Holds the settings of a dispensing program's start command and builds an editable parameter tree
 * from them. ToNode reads the struct's current field values, plus limits and option lists taken
 * from the owning Dispensing instance. It returns a root command node with speed and mode entries,
 * followed by two group nodes: one for timing, dot count, slow and wait-height fields, and one for
 * backtrack fields. Init writes default values, some derived from the same Dispensing instance.
 * ToNode only reads what is already stored, so a caller that wants the tree to show defaults must
 * run Init first.
 */
using gJrtJRusFDQ5jyKFHgU;
using HelixToolkit.Wpf.SharpDX;
using Garretor.DXFParser;
using Garretor.Motion;
using Garretor.Repository;
using Garretor.VisionCore;
using Garretor.VisionandPlc;
using KT.Motion.PlaneAlgorithm;
using KT.Motion.PlaneAlgorithm.ExtendComponents;
using KT.Motion.TrajectoryPlanning;
using KT.Motion.TrajectoryPlanning.ExtendComponents;
using KT_Viewer;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.Control.View;
using PLC.Control.View.Viewport;
using PLC.Control.View.Viewport.Main;
using PLC.Data;
using PLC.DispensingEx;
using PLC.Viewport;
using PlaneAlogrithm;
using SharpDX;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Color = System.Windows.Media.Color;
using Matrix = System.Windows.Media.Matrix;
using Message = PLC.Control.Main.Language.Message;
using Point = System.Windows.Point;
using Vector3 = System.Windows.Media.Media3D.Vector3D;
using Vector4 = System.Windows.Media.Media3D.Vector4D;

namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : PLC.DispensingEx.DispensingEx
	{
		public partial struct DJ_Init
		{
			/// <summary>
			/// Builds a fresh tree on every call; no node is cached or shared between calls. Being
			/// readonly, it cannot change the struct, so editing happens through the returned
			/// nodes. Children appear in the order they are added. Value nodes receive the current
			/// field, an integer, then two doubles that act as an upper and a lower limit, then a
			/// unit string.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public readonly TreeListNode ToNode(Dispensing Dis)
			{
				// The root holds no value of its own (IsNotData). It only groups the entries below
				// and marks them as a movable command. Its caption is built by joining three
				// strings around the first entry of CmdMessages.
				TreeListNode top = new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9972), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[0] + dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), MyTreeListView.OperationType.None)
				{
					ImageIndex = 0,
					IsCommand = true,
					IsNotData = true,
					IsMove = true
				};
				// The upper limit is the machine's own MaxSpeed, which is also the value Init
				// copies in, so a freshly initialised struct starts at the top of the allowed
				// range.
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70750), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70936), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70948), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70936), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70970), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70984)).String, MaxSpeed, 2, Dis.MaxSpeed, 10.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62694), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63292), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63304), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63328), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63340), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63354)).String, MoveSpeed, 2, 100.0, 0.01, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25954), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2576), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63402), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30084), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30300), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30782)).String, LineSpeed, 2, 100.0, 0.01, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62716), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63426), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63438), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63464), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63476), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63490)).String, AxixZSpeed, 2, 100.0, 0.01, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3502)));
				// The integer here is 3, where the speed entries use 2. The lengths below that
				// pass 3 (Slow_L, WaitPosZ and the backtrack lengths) keep the same pattern.
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70790), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71014), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71026), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71060), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71076), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71090)).String, CornerDistance, 3, 100.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				// The data-initialisation choice is offered only when a camera is configured
				// (CameraNum is zero or more). With no camera, the field keeps whatever value it
				// has, for example DataInit_Type.Init from Init, but cannot be edited here.
				if (Dis.CameraNum >= 0)
				{
					// Enum entries pass the value cast to int, its runtime type and a list of
					// display strings. The int is therefore used as a position into that list, and
					// enum values must stay aligned with the list order.
					top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70770), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71124), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71138), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71160), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71176), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71194)).String, (int)DataInti, DataInti.GetType(), DataInitMessages.String));
				}
				// The offset choices come from the Dispensing instance rather than from this
				// struct, so the list can differ per machine.
				top.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62740), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2518), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63640), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63666), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63680), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63700)).String, MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String));
				// This group node, like the one further down, carries no data. It exists only to
				// nest the entries added to it before it is attached to the root.
				TreeListNode treeListNode = new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25926), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63994), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64010), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64044), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64068), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64090)).String, MyTreeListView.OperationType.None)
				{
					IsNotData = true
				};
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58674), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64130), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58674), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64142), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64160), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64174)).String, OnTime, 0, 100000.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62866), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64200), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62866), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64214), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64234), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64250)).String, OffTime, 0, 100000.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
				// The lower limit of 1 keeps the count from reaching zero; Init's default of 1
				// sits exactly on it.
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62884), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64278), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62884), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64286), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64298), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64308)).String, DotCount, 0, 1000.0, 1.0, ""));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62904), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64318), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64330), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64350), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64362), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64382)).String, ON_Delay, 0, 100000.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62924), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64418), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64430), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64450), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64472), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64492)).String, Up_Delay, 0, 100000.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(7928), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64532), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(7928), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64544), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64564), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64588)).String, Slow, 2, 100.0, 0.01, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62850), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64624), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64636), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64666), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64686), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64710)).String, Slow_L, 3, 100.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				// The wait height is limited by the instance's Z_MinDotEnd and Z_MaxDotEnd, the
				// same pair Init clamps WaitPosZ into.
				treeListNode.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70822), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71230), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71244), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71268), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71282), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71300)).String, WaitPosZ, 3, Dis.Z_MaxDotEnd, Dis.Z_MinDotEnd, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				// The group is attached only after all its children are added, so it enters the
				// root complete.
				top.Nodes.Add(treeListNode);
				TreeListNode treeListNode2 = new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25818), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64946), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64962), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71328), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71356), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71384)).String, MyTreeListView.OperationType.None)
				{
					IsNotData = true
				};
				// The backtrack entries follow the same pattern as the first group. BacktrackSpeed
				// allows up to 500, a wider range than the 100 used by the other speeds.
				treeListNode2.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70842), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71424), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71436), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71472), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71492), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71508)).String, BacktrackLength, 3, 100.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode2.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70876), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71538), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71550), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71580), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71600), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71616)).String, BacktrackGap, 3, 10.0, 0.0, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
				treeListNode2.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(70904), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71646), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71658), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71692), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71716), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71732)).String, BacktrackSpeed, 2, 500.0, 0.1, dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
				// BacktrackType is a PlaneAlogrithm.Trajectory enum and uses the same
				// int-plus-type-plus-strings form as the other choice entries.
				treeListNode2.Nodes.Add(new TreeListNode(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63136), new Message(dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65748), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65760), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71756), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71778), dM81Eju7qrKEM7dPTGt.RklHDwnc4n(71794)).String, (int)BacktrackType, BacktrackType.GetType(), BacktrackMessages.String));
				top.Nodes.Add(treeListNode2);
				return top;
			}

			/// <summary>
			/// DJ_Init is a struct, so Init must be called on the stored variable itself. Calling
			/// it on a copy leaves the original fields unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Init(Dispensing Dis)
			{
				// The maximum speed is copied from the instance, so it follows machine settings
				// rather than a fixed constant.
				MaxSpeed = Dis.MaxSpeed;
				MoveSpeed = 100.0;
				LineSpeed = 10.0;
				AxixZSpeed = 50.0;
				CornerDistance = 0.2;
				DataInti = DataInit_Type.Init;
				// Zero selects the first entry of the instance's offset list shown by ToNode.
				MoveSelect = 0;
				OnTime = 100;
				OffTime = 0;
				DotCount = 1;
				ON_Delay = 50;
				Up_Delay = 0;
				Slow = 0.0;
				Slow_L = 0.0;
				// The default wait height is the camera Z position negated, then clamped into
				// [Z_MinDotEnd, Z_MaxDotEnd]. Example: CamPos_Z = 30 gives -30; with Z_MinDotEnd =
				// -20 and Z_MaxDotEnd = 0, the value becomes -20.
				WaitPosZ = -Dis.CamPos_Z;
				// The upper clamp runs before the lower one. If Z_MaxDotEnd were below
				// Z_MinDotEnd, the lower limit would win, because it is applied last.
				if (WaitPosZ > Dis.Z_MaxDotEnd)
				{
					WaitPosZ = Dis.Z_MaxDotEnd;
				}
				if (WaitPosZ < Dis.Z_MinDotEnd)
				{
					WaitPosZ = Dis.Z_MinDotEnd;
				}
				// Length and gap start at zero, and the type starts at None, so a new command
				// applies no backtrack until the user changes these.
				BacktrackLength = 0.0;
				BacktrackGap = 0.0;
				BacktrackSpeed = 5.0;
				BacktrackType = PlaneAlogrithm.Trajectory.BacktrackType.None;
			}
		}
	}
}
