/*
 * Declares helper types nested in the DisEditKuka user control. These are a start/end point pair,
 * a four-value direction enum, three tree-list node predicates and two delegate signatures. The
 * three predicates test nodes the same way. A node matches only when its Index lies in the
 * inclusive range DcbGBa9pJv.SartDot to DcbGBa9pJv.EndDot and its Name equals one string resolved
 * through RklHDwnc4n. The predicates differ only in that string, so each one selects a different
 * node name within the same index window.
 */
using System;
using System.Numerics;
using System.Windows.Forms;
using ObjectListView;
using PLC.Control.Forms;
using PLC.Control.Main.Axis;
using PLC.Control.Main.Camare;
using PLC.Control.Main.Log;
using PLC.Control.Main.Log.Controls;
using PLC.Data.Auth;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Config;
using PLC.Data.Main.Param;
using PLC.Data.Main.Vision;
using PLC.DispensingEx.DXFParser;
using PLC.DispensingEx.Kernel;
using PLC.DispensingEx.PlannerConfig;
using PLC.DispensingEx.PlannerSTVB;
using PLC.DispensingEx.PlannerSTVBExt;
using PLC.Engine.Dispensing;
using PLC.Engine.Main;
using PLC.Engine.Main.Vision.Data;
using PLC.Engine.Main.Vision.Tool;
using PLC.Log.Manager;
using PLC.Main;
using PLC.Main.Axis;
using PLC.Main.Camera;
using PLC.Main.Dispensing;
using PLC.ParentForm.ConverControl;
using PLC.ParentForm.Dispensing;
using PLC.ParentForm.Vision.ToolRelatedControl.CheckErrorForm.DispensingCheckNew.Form;
using PLC.ParentForm.Vision.ToolRelatedControl.CheckErrorForm.DispensingCheckNewKuka.Form;
using PLC.Resources.Resources;
using PLC.Vision.Main;
using IxroNix.Control.Kuka;
using IxroNix.Control.KUKAIO;
using IxroNix.Data.Kuka;
using IxroNix.Data.Kuka.BaseStructure;
using PLC.Dispensing.DXFParser;
using Garretor.Com;
using Garretor.VisionCore.Data.Projection;
using PLC.Dispensing.Main;
using IxroNix.Control.Kuka.DXFParser.VisionTeach;
using PLC.Data.Main.Dispensing.BaseStructure;
using IxroNix.Control.Kuka.DXFParser;
using PLC.Control.Main.Reosurces;
using IxroNix.Control;
using Garretor.VisionCore.Tools;
using Garretor.VisionCore.ToolDataDefine;
using IxroNix.Control.Trajectory;
using PLC.Data.Main.Vision.parameter;
using System.Linq;
using IxroNix.Dispensing.Kernel.Trajectory;
using PLC.DispensingEx.Kernel.TrajectoryPlatform;
using ObjectListView.Implementation;
using HelixToolkit.Wpf.SharpDX;
using IxroNix.Control.Dispensing;
using IxroNix.Control.Dispensing.BlowParameter;
using IxroNix.Control.Dispensing.Root;
using IxroNix.Control.Dispensing.BlowParameter.Policy;
using PLC.Data.Main.Communication.Plc;
using PLC.Control.Main.Dispensing.RootDis.KukaDis;
using Garretor.Models.Kuka;
using PLC.Engine.Kuka;

namespace PLC.Dispensing.Kuka
{
	public partial class DisEditKuka : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Pairs a start and an end XYPosition to describe one line segment; being a struct, it is
		/// copied on assignment and cannot be null.
		/// </summary>
		private struct LinePoints
		{
			public XYPosition Start;
			public XYPosition End;
		}

		/// <summary>
		/// Four directions stored as ushort: 上 (up) = 0, 下 (down) = 1, 左 (left) = 2, 右 (right) = 3.
		/// </summary>
		public enum DirType : ushort
		{
			上 = 0,
			下 = 1,
			左 = 2,
			右 = 3
		}

		private sealed partial class brZJueYsvF4Mw38jlH
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesFirstName(TreeListNode node)
			{
				// Both bounds are inclusive, so with SartDot 2 and EndDot 5, indices 2 through 5
				// pass and 6 fails; because && short-circuits, the name comparison runs only after
				// both range tests succeed.
				return node.Index >= DcbGBa9pJv.SartDot && node.Index <= DcbGBa9pJv.EndDot && node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11454);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesSecondName(TreeListNode node)
			{
				// Same inclusive index window as MatchesFirstName; only the compared name differs.
				return node.Index >= DcbGBa9pJv.SartDot && node.Index <= DcbGBa9pJv.EndDot && node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11468);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal bool MatchesThirdName(TreeListNode node)
			{
				// Same inclusive index window again, with a third name, so a node can satisfy at
				// most one of the three predicates.
				return node.Index >= DcbGBa9pJv.SartDot && node.Index <= DcbGBa9pJv.EndDot && node.Name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25862);
			}
		}

		/// <summary>
		/// Handlers receive the DisEditKuka instance plus two integers, CopyNum and EditNum.
		/// </summary>
		public delegate void CopyToDisEventHandler(DisEditKuka Control, int CopyNum, int EditNum);

		/// <summary>
		/// Parameterless callback that returns a bool result.
		/// </summary>
		public delegate bool Work();
	}
}
