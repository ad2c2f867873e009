/*
 * Converts dispensing program commands between their tree-node form and typed command objects, and
 * loads or copies the stored programs kept in Dis_db. GetObject picks a command type by matching a
 * node's Name against a list of key strings, while GetNode and GetType go the other way by testing
 * an object's runtime type, so a new command type needs a case in all three lists. Read_db and
 * GetCommands fetch the first database row for PLC.Data.PLC.CurrentID, this instance's GroupIndex
 * and a program number, then deserialize its Command bytes into a SaveNode. Read_db loads that
 * SaveNode into DataRow; GetCommands turns its enabled top-level nodes into command objects
 * through GetObject. CopyTo, both Read_db overloads and GetCommands hold gPG9yqfbel around their
 * database work and release it in a finally block, and none of them lets an exception reach the
 * caller.
 */
using GlobalToast;
using HelixToolkit.Wpf;
using GarreTor.Motion;
using GarreTor.Motion.Trajectory;
using Garretor.Motion.TrajectoryPlanning;
using Garretor.QuintinVision;
using Garretor.Repository;
using KT_Viewer;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Single;
using netDxf;
using PLC.Camera.CCDViewer;
using PLC.CCD;
using PLC.Control;
using PLC.Data;
using PLC.Data.PLC;
using PLC.Data.SerializerTool;
using PLC.DataAndSettingTool;
using PLC.Dispensing.DJ_Viewport3d;
using PLC.Dispensing.EventMessage;
using PLC.Dispensing.VectorTool;
using PLC.Dispensing.Viewport3d;
using PLC.DispensingEx;
using PLC.DispensingEx.ArcMovement;
using PLC.DispensingEx.CircleMovement;
using PLC.DispensingEx.PropertyGridEx.TypeConverter;
using PLC.DispensingEx.VectorTool;
using PLC.DispensingEx.ViewportEx;
using PLC.DispensingEx.ViewportEx.Model;
using PLC.DispensingEx.ViewportEx.Move;
using PLC.DispensingEx.ViewportEx.ViewObject;
using PLC.e5Frame.Data;
using PLC.e5Frame.Data.AxisData;
using PLC.e5Frame.Data.IOObject;
using PLC.e5Frame.Data.PosData;
using PLC.e5Frame.Data.VarObject;
using PLC.GeneralEditor;
using PLC.Resources.Language;
using PLC.Special;
using PLC.Special.Task.Config;
using PLC.Special.Task.Control;
using PLC.Special.Task.Producer;
using PLC.Special.Task.Producer.TasksBase;
using PLC.Special.Task.Producer.テスト用タスク実行系;
using PLC.Viewport.Viewport3d.Axis;
using PLC.Viewport.Viewport3d.ViewportGridView;
using PLC.Viewport.Viewport3d.ViewportObject;
using PLC.SYTARIX_Tools;
using IxroNix.Dispensing;
using IxroNix.DispensingEx;
using IxroNix.DispensingEx.IOMonitor;
using IxroNix.SYTARIX;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Media3D;
#pragma warning disable CA2211, CS0414, CS0219, CS0169, CS0649, CS0108, CS0109

namespace PLC.Dispensing.Dis
{
	public partial class Dispensing : PLC.DispensingEx.DispensingEx
	{
		/// <summary>
		/// Turns a tree node back into its command object. The node's Name is compared in order
		/// with one key string per command type, and the first match decides which type is built.
		/// Returns null in three cases: a null name, a name that matches no key, or a ToObj call
		/// that reports failure, so callers must accept null results.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static object GetObject(TreeListNode Node, Dispensing Dis)
		{
			string name = Node.Name;
			if (name == null)
			{
				return null;
			}
			// Each key string comes from RklHDwnc4n with a fixed number; a name matching none of
			// them reads back as null rather than failing.
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9972))
			{
				// The command starts from its default value and ToObj fills it from the node; it
				// is returned only when ToObj returns true.
				Dispensing.DJ_Init init = default(Dispensing.DJ_Init);
				if (init.ToObj(Node, Dis))
				{
					return init;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25788))
			{
				Dispensing.DJ_SetMoveSelect setMoveSelect = default(Dispensing.DJ_SetMoveSelect);
				if (setMoveSelect.ToObj(Node, Dis))
				{
					return setMoveSelect;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11420))
			{
				Dispensing.DJ_Move move = default(Dispensing.DJ_Move);
				if (move.ToObj(Node, Dis))
				{
					return move;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(8930))
			{
				Dispensing.DJ_Start start = default(Dispensing.DJ_Start);
				if (start.ToObj(Node, Dis))
				{
					return start;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11236))
			{
				Dispensing.DJ_End end = default(Dispensing.DJ_End);
				if (end.ToObj(Node, Dis))
				{
					return end;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11432))
			{
				Dispensing.DJ_Line line = default(Dispensing.DJ_Line);
				if (line.ToObj(Node, Dis))
				{
					return line;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11454))
			{
				Dispensing.DJ_Lines lines = default(Dispensing.DJ_Lines);
				if (lines.ToObj(Node, Dis))
				{
					return lines;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11214))
			{
				Dispensing.DJ_GroupLine groupLine = default(Dispensing.DJ_GroupLine);
				// GroupLine is read with ToObj(Node) alone, as are Delay, Actuate, Out, In,
				// AxisWait, AxisRun, Calculate and every type from Array down; only the remaining
				// types receive the Dis instance while reading.
				if (groupLine.ToObj(Node))
				{
					return groupLine;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11444))
			{
				Dispensing.DJ_Dot dot = default(Dispensing.DJ_Dot);
				if (dot.ToObj(Node, Dis))
				{
					return dot;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25926))
			{
				Dispensing.DJ_DotParameter dotParameter = default(Dispensing.DJ_DotParameter);
				if (dotParameter.ToObj(Node, Dis))
				{
					return dotParameter;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25848))
			{
				Dispensing.DJ_Delay delay = default(Dispensing.DJ_Delay);
				if (delay.ToObj(Node))
				{
					return delay;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25862))
			{
				Dispensing.DJ_Actuate actuate = default(Dispensing.DJ_Actuate);
				if (actuate.ToObj(Node))
				{
					return actuate;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50312))
			{
				Dispensing.DJ_Out output = default(Dispensing.DJ_Out);
				if (output.ToObj(Node))
				{
					return output;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50376))
			{
				Dispensing.DJ_In input = default(Dispensing.DJ_In);
				if (input.ToObj(Node))
				{
					return input;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50332))
			{
				Dispensing.DJ_AxisWait axisWait = default(Dispensing.DJ_AxisWait);
				if (axisWait.ToObj(Node))
				{
					return axisWait;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11258))
			{
				Dispensing.DJ_Arc_Pass arcPass = default(Dispensing.DJ_Arc_Pass);
				if (arcPass.ToObj(Node, Dis))
				{
					return arcPass;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11278))
			{
				Dispensing.DJ_Arc_Cen arcCen = default(Dispensing.DJ_Arc_Cen);
				if (arcCen.ToObj(Node, Dis))
				{
					return arcCen;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(11468))
			{
				Dispensing.DJ_Curve curve = default(Dispensing.DJ_Curve);
				if (curve.ToObj(Node, Dis))
				{
					return curve;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38484))
			{
				Dispensing.DJ_AxisRun axisRun = default(Dispensing.DJ_AxisRun);
				if (axisRun.ToObj(Node))
				{
					return axisRun;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38372))
			{
				Dispensing.DJ_Vision vision = default(Dispensing.DJ_Vision);
				if (vision.ToObj(Node, Dis))
				{
					return vision;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50354))
			{
				Dispensing.DJ_Calculate calculate = default(Dispensing.DJ_Calculate);
				if (calculate.ToObj(Node))
				{
					return calculate;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38388))
			{
				Dispensing.DJ_AOI aoi = default(Dispensing.DJ_AOI);
				if (aoi.ToObj(Node, Dis))
				{
					return aoi;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38398))
			{
				Dispensing.DJ_Altimetry altimetry = default(Dispensing.DJ_Altimetry);
				if (altimetry.ToObj(Node, Dis))
				{
					return altimetry;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50384))
			{
				Dispensing.DJ_Action action = default(Dispensing.DJ_Action);
				if (action.ToObj(Node, Dis))
				{
					return action;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(198))
			{
				Dispensing.DJ_Array array = default(Dispensing.DJ_Array);
				if (array.ToObj(Node))
				{
					return array;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25900))
			{
				Dispensing.DJ_ArrayFollow arrayFollow = default(Dispensing.DJ_ArrayFollow);
				if (arrayFollow.ToObj(Node))
				{
					return arrayFollow;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25880))
			{
				Dispensing.DJ_ArrayEnd arrayEnd = default(Dispensing.DJ_ArrayEnd);
				if (arrayEnd.ToObj(Node))
				{
					return arrayEnd;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50272))
			{
				Dispensing.DJ_Goto gotoCommand = default(Dispensing.DJ_Goto);
				if (gotoCommand.ToObj(Node))
				{
					return gotoCommand;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50284))
			{
				Dispensing.DJ_Pause pause = default(Dispensing.DJ_Pause);
				if (pause.ToObj(Node))
				{
					return pause;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50322))
			{
				Dispensing.DJ_Sub sub = default(Dispensing.DJ_Sub);
				if (sub.ToObj(Node))
				{
					return sub;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50400))
			{
				Dispensing.DJ_SubEnd subEnd = default(Dispensing.DJ_SubEnd);
				if (subEnd.ToObj(Node))
				{
					return subEnd;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38502))
			{
				Dispensing.DJ_CallSub callSub = default(Dispensing.DJ_CallSub);
				if (callSub.ToObj(Node))
				{
					return callSub;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50416))
			{
				Dispensing.DJ_ProEnd proEnd = default(Dispensing.DJ_ProEnd);
				if (proEnd.ToObj(Node))
				{
					return proEnd;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(50298))
			{
				Dispensing.DJ_Clear clear = default(Dispensing.DJ_Clear);
				if (clear.ToObj(Node))
				{
					return clear;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25954))
			{
				Dispensing.DJ_LineSpeed lineSpeed = default(Dispensing.DJ_LineSpeed);
				if (lineSpeed.ToObj(Node))
				{
					return lineSpeed;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25818))
			{
				Dispensing.DJ_BackParameter backParameter = default(Dispensing.DJ_BackParameter);
				if (backParameter.ToObj(Node))
				{
					return backParameter;
				}
				return null;
			}
			if (name == gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13368))
			{
				Dispensing.DJ_Label label = default(Dispensing.DJ_Label);
				if (label.ToObj(Node))
				{
					return label;
				}
				return null;
			}
			// An unrecognised node name falls through to null instead of throwing.
			return null;
		}

		/// <summary>
		/// The inverse of GetObject: tests obj's runtime type against each command type and lets
		/// that type build its own TreeListNode. A null obj fails every is-test, so it returns null
		/// here, as does any unlisted type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TreeListNode GetNode(object obj, Dispensing Dis)
		{
			if (obj is Dispensing.DJ_Init)
			{
				return ((Dispensing.DJ_Init)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_SetMoveSelect)
			{
				return ((Dispensing.DJ_SetMoveSelect)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Move)
			{
				return ((Dispensing.DJ_Move)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Start)
			{
				return ((Dispensing.DJ_Start)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_End)
			{
				return ((Dispensing.DJ_End)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Line)
			{
				return ((Dispensing.DJ_Line)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Lines)
			{
				return ((Dispensing.DJ_Lines)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_GroupLine)
			{
				return ((Dispensing.DJ_GroupLine)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Dot)
			{
				return ((Dispensing.DJ_Dot)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Delay)
			{
				// Delay builds its node without the Dispensing instance, as do Calculate,
				// ArrayFollow, ArrayEnd, Goto, Pause, Sub, SubEnd, ProEnd, Clear, BackParameter,
				// LineSpeed and Label. Reading and writing differ for some types: Actuate, Out,
				// In, AxisWait, AxisRun, Array and CallSub read with ToObj(Node) but build with
				// ToNode(Dis).
				return ((Dispensing.DJ_Delay)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Actuate)
			{
				return ((Dispensing.DJ_Actuate)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Out)
			{
				return ((Dispensing.DJ_Out)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_In)
			{
				return ((Dispensing.DJ_In)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_AxisWait)
			{
				return ((Dispensing.DJ_AxisWait)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Arc_Pass)
			{
				return ((Dispensing.DJ_Arc_Pass)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Arc_Cen)
			{
				return ((Dispensing.DJ_Arc_Cen)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Curve)
			{
				return ((Dispensing.DJ_Curve)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_AxisRun)
			{
				return ((Dispensing.DJ_AxisRun)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Vision)
			{
				return ((Dispensing.DJ_Vision)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Calculate)
			{
				return ((Dispensing.DJ_Calculate)obj).ToNode();
			}
			if (obj is Dispensing.DJ_AOI)
			{
				return ((Dispensing.DJ_AOI)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Altimetry)
			{
				return ((Dispensing.DJ_Altimetry)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Action)
			{
				return ((Dispensing.DJ_Action)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_Array)
			{
				return ((Dispensing.DJ_Array)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_ArrayFollow)
			{
				return ((Dispensing.DJ_ArrayFollow)obj).ToNode();
			}
			if (obj is Dispensing.DJ_ArrayEnd)
			{
				return ((Dispensing.DJ_ArrayEnd)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Goto)
			{
				return ((Dispensing.DJ_Goto)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Pause)
			{
				return ((Dispensing.DJ_Pause)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Sub)
			{
				return ((Dispensing.DJ_Sub)obj).ToNode();
			}
			if (obj is Dispensing.DJ_SubEnd)
			{
				return ((Dispensing.DJ_SubEnd)obj).ToNode();
			}
			if (obj is Dispensing.DJ_CallSub)
			{
				return ((Dispensing.DJ_CallSub)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_ProEnd)
			{
				return ((Dispensing.DJ_ProEnd)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Clear)
			{
				return ((Dispensing.DJ_Clear)obj).ToNode();
			}
			if (obj is Dispensing.DJ_DotParameter)
			{
				return ((Dispensing.DJ_DotParameter)obj).ToNode(Dis);
			}
			if (obj is Dispensing.DJ_BackParameter)
			{
				return ((Dispensing.DJ_BackParameter)obj).ToNode();
			}
			if (obj is Dispensing.DJ_LineSpeed)
			{
				return ((Dispensing.DJ_LineSpeed)obj).ToNode();
			}
			if (obj is Dispensing.DJ_Label)
			{
				return ((Dispensing.DJ_Label)obj).ToNode();
			}
			return null;
		}

		/// <summary>
		/// Maps a command object to its DJ_Type value using the same kind of runtime type tests as
		/// GetNode. Anything not listed falls through to the integer -1 cast to DJ_Type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PLC.DispensingEx.DispensingEx.DJ_Type GetType(object obj)
		{
			if (obj is Dispensing.DJ_Init)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Init;
			}
			if (obj is Dispensing.DJ_SetMoveSelect)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.SetMoveSelect;
			}
			if (obj is Dispensing.DJ_Move)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Move;
			}
			if (obj is Dispensing.DJ_Start)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Start;
			}
			if (obj is Dispensing.DJ_End)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.End;
			}
			if (obj is Dispensing.DJ_Line)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Line;
			}
			if (obj is Dispensing.DJ_Lines)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Lines;
			}
			if (obj is Dispensing.DJ_GroupLine)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.GroupLine;
			}
			if (obj is Dispensing.DJ_Dot)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Dot;
			}
			if (obj is Dispensing.DJ_Delay)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Delay;
			}
			if (obj is Dispensing.DJ_Actuate)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Actuate;
			}
			if (obj is Dispensing.DJ_Out)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Out;
			}
			if (obj is Dispensing.DJ_In)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.In;
			}
			if (obj is Dispensing.DJ_AxisWait)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.AxisWait;
			}
			if (obj is Dispensing.DJ_Arc_Pass)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Arc_Pass;
			}
			if (obj is Dispensing.DJ_Arc_Cen)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Arc_Cen;
			}
			if (obj is Dispensing.DJ_Curve)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Curve;
			}
			if (obj is Dispensing.DJ_AxisRun)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.AxisRun;
			}
			if (obj is Dispensing.DJ_Vision)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Vision;
			}
			if (obj is Dispensing.DJ_Calculate)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Calculate;
			}
			if (obj is Dispensing.DJ_AOI)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.AOI;
			}
			if (obj is Dispensing.DJ_Altimetry)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Altimetry;
			}
			if (obj is Dispensing.DJ_Action)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Action;
			}
			if (obj is Dispensing.DJ_Array)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Array;
			}
			if (obj is Dispensing.DJ_ArrayFollow)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.ArrayFollow;
			}
			if (obj is Dispensing.DJ_ArrayEnd)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.ArrayEnd;
			}
			if (obj is Dispensing.DJ_Goto)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Goto;
			}
			if (obj is Dispensing.DJ_Pause)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Pause;
			}
			if (obj is Dispensing.DJ_Sub)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Sub;
			}
			if (obj is Dispensing.DJ_SubEnd)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.SubEnd;
			}
			if (obj is Dispensing.DJ_CallSub)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.CallSub;
			}
			if (obj is Dispensing.DJ_ProEnd)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.ProEnd;
			}
			if (obj is Dispensing.DJ_Clear)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Clear;
			}
			if (obj is Dispensing.DJ_LineSpeed)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.LineSpeed;
			}
			if (obj is Dispensing.DJ_DotParameter)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.DotParameter;
			}
			if (obj is Dispensing.DJ_BackParameter)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.BackParameter;
			}
			if (obj is Dispensing.DJ_Label)
			{
				return PLC.DispensingEx.DispensingEx.DJ_Type.Label;
			}
			// A cast is needed because -1 is given as a raw integer. For example, GetType(null)
			// and GetType("text") both return this value.
			return (PLC.DispensingEx.DispensingEx.DJ_Type)(-1);
		}

		/// <summary>
		/// Replaces all stored rows of TargetProductID with the rows of SourceProductID, relabelled
		/// to the target ID. When the source has no rows nothing changes, and the target keeps its
		/// old program. The outer catch swallows every error, including the one rethrown after a
		/// failed add, so the caller cannot tell whether the copy took place.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void CopyTo(long SourceProductID, long TargetProductID)
		{
			try
			{
				// The same gPG9yqfbel lock is taken by both Read_db overloads and by GetCommands,
				// so these methods' database work does not overlap.
				Dispensing.gPG9yqfbel.WaitOne();
				List<PLC.Dispensing.Main.Dis_row> dis_row = Dispensing.Dis_db.Find(SourceProductID);
				if (dis_row.Count > 0)
				{
					// The target's current rows are read before they are deleted, so they can be
					// written back if the add fails.
					List<PLC.Dispensing.Main.Dis_row> target_row = Dispensing.Dis_db.Find(TargetProductID);
					Dispensing.Dis_db.Del(TargetProductID);
					// Each source row's ProductID is rewritten in place on the objects Find
					// returned. For example, copying three rows from product 5 to product 7 sets
					// all three to 7 before AddRange.
					for (int i = 0; i < dis_row.Count; i++)
					{
						dis_row[i].ProductID = TargetProductID;
					}
					try
					{
						Dispensing.Dis_db.AddRange(dis_row);
					}
					catch (Exception)
					{
						// A failed add puts the target's previous rows back.
						Dispensing.Dis_db.Del(TargetProductID);
						Dispensing.Dis_db.AddRange(target_row);
						// The rethrow only leaves this inner block; the outer catch below turns it
						// into a silent return.
						throw;
					}
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				// The lock is released in finally, so every path frees it, including the paths
				// whose errors were swallowed.
				Dispensing.gPG9yqfbel.ReleaseMutex();
			}
		}

		/// <summary>
		/// Reloads DataRow from the database only when the inherited UpDate flag or the UpDate
		/// argument is true; otherwise it just takes and releases the lock. The lookup uses the
		/// current UseNum, and only the first matching row's Command bytes are used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public
		void Read_db(bool UpDate = false)
		{
			try
			{
				Dispensing.gPG9yqfbel.WaitOne();
				// The parameter has the same name as the inherited flag, hence base.UpDate for the
				// field. Either one being true forces the reload.
				if (base.UpDate || UpDate)
				{
					List<PLC.Dispensing.Main.Dis_row> dis_row = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, (int)base.UseNum);
					// With no matching row, DataRow keeps its previous tree, yet the flag is still
					// cleared below. A later call will therefore not retry until UpDate is set
					// again.
					if (dis_row.Count > 0)
					{
						DataRow.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(dis_row[0].Command));
					}
					// The flag is cleared only when the lookup and load finish without error. If
					// Find, Deserialize or FormSaveNode throws, the catch skips this line and the
					// next call tries again.
					base.UpDate = false;
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				Dispensing.gPG9yqfbel.ReleaseMutex();
			}
		}

		/// <summary>
		/// Does the same reload as the other overload, but first switches UseNum to Num. The switch
		/// happens only inside the reload branch: when both flags are false, Num is ignored. For
		/// example, Read_db(3) with UpDate false leaves UseNum unchanged, while Read_db(3, true)
		/// sets it to 3 and loads program 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Read_db(byte Num, bool Update = false)
		{
			try
			{
				Dispensing.gPG9yqfbel.WaitOne();
				if (base.UpDate || Update)
				{
					// UseNum is set before Find so the lookup uses the new number. It stays
					// changed even if the load then fails.
					base.UseNum = Num;
					List<PLC.Dispensing.Main.Dis_row> dis_row = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, (int)base.UseNum);
					if (dis_row.Count > 0)
					{
						DataRow.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(dis_row[0].Command));
					}
					base.UpDate = false;
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				Dispensing.gPG9yqfbel.ReleaseMutex();
			}
		}

		/// <summary>
		/// Builds the command objects for program Num without touching DataRow, UseNum or the
		/// UpDate flag. It loads the first matching row into a throwaway TreeListNode and converts
		/// each enabled top-level node through GetObject, in tree order. Disabled nodes are
		/// skipped, but a node GetObject cannot convert still adds a null entry.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Collections.Generic.List<object> GetCommands(byte Num)
		{
			TreeListNode treeListNode = new TreeListNode();
			List<object> list = new List<object>();
			try
			{
				Dispensing.gPG9yqfbel.WaitOne();
				List<PLC.Dispensing.Main.Dis_row> dis_row = Dispensing.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, (int)Num);
				if (dis_row.Count > 0)
				{
					treeListNode.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(dis_row[0].Command));
					for (int i = 0; i < treeListNode.Nodes.Count; i++)
					{
						if (treeListNode.Nodes[i].Enabled)
						{
							// Only direct children of the loaded root are visited here; any deeper
							// nodes are reached, if at all, through each type's ToObj.
							list.Add(Dispensing.GetObject(treeListNode.Nodes[i], this));
						}
					}
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// An error midway leaves the list holding the commands converted so far, and that
				// partial list is still returned. The temporary tree's nodes are cleared before
				// the lock is released.
				treeListNode.Nodes.Clear();
				Dispensing.gPG9yqfbel.ReleaseMutex();
			}
			// The result is never null: an empty list means no matching row, an error before the
			// first conversion, or no enabled nodes.
			return list;
		}

	}
}
