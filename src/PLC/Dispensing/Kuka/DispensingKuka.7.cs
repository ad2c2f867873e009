/*
 * Builds a tree of TreeListNode objects that shows the settings held in a DJ_Init value as rows
 * under one command node. ToNode creates the root and attaches eight setting rows to it directly.
 * It then fills three group nodes, _Slow, AccessPoints and AX, with their own rows and attaches
 * each group to the root before returning it. Every caption comes from RklHDwnc4n called with a
 * number, mostly wrapped in a Message whose String property gives the text. The DispensingKuka
 * argument is read only for its MoveOffsetMessages list. Every other value comes from the struct's
 * fields or from static members, read at the moment of the call.
 */
using DispensingEx.ClassCollection;
using KT_Viewer.Views.Control.KTViewport;
using Garretor.DXFParser;
using Garretor.Motion;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.Win32;
using PLC.Control.Update.Files;
using PLC.Dispensing.Dis;
using PLC.Dispensing.DXF;
using PLC.Dispensing.EQ;
using PLC.Dispensing.FFUs;
using PLC.Dispensing.Myname;
using PLC.Dispensing.Robot;
using PLC.Dispensing.Stitch;
using PLC.Dispensing.ToolCenterPoint;
using PLC.Dispensing.WindowSet;
using PLC.GetTool.DispensingCalc;
using PLC.GetTool.ToolCoordinates;
using PLC.Log;
using PLC.Log.Files;
using IxroNix;
using Zalbeto_Vision.Tool;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using static PLC.Control.Info.Dxf.DxfInfo;
using static PLC.Control.Info.HomePosition.HomePositon;
using static PLC.Dispensing.ClassCollection.WindowSet;
using static PLC.Dispensing.Dis.Dispensing;
using static PLC.Dispensing.DXF.DxfData;
using static PLC.Dispensing.EQAlarm.EQAlarm;
using static PLC.Dispensing.ToolCenterPoint.TC;
using static PLC.GetTool.ToolCoordinates.Tollcoordinate;
using static PLC.Motion.PLCXYZTControl.PLCXYZTMotionControl;
using static PLC.OP1000_RectPark.AGV;
using static PLC.OP1000_RectPark.MCR;
using static PLC.StorkerManager.ClassData.PLCStorkerManager;
using static PLC.Trigger.StaticTrigger.Trigger;
using static PLC.Vacuum.Vacuum;
using static IxroNix.PLCManager;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Init
        {
            /// <summary>
            /// NoInlining stops the JIT from inlining this method into its callers. Because the
            /// method is readonly it cannot assign the struct's fields, so building the tree never
            /// alters the DJ_Init it is called on.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // The root's caption joins two looked-up strings around element 0 of
                // CmdMessages.String. Only the root sets ImageIndex, IsCommand and IsMove. The
                // group nodes below set just IsNotData.
                var CMDMessage = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(9972), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63286) + CmdMessages.String[0] + gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(12704), MyTreeListView.OperationType.None) { ImageIndex = 0, IsCommand = true, IsNotData = true, IsMove = true };
                // Value rows all follow one pattern: a key string, a label built by Message, the
                // field boxed through an (object) cast, an int, two doubles and a trailing
                // looked-up string. In every such row in this method the first double is at least
                // the second, for example 1000 and 0.1 here or 0 and -1000 for Lead. Keep that
                // order when adding rows.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62694), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63292), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63304), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63328), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63340), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63354)).String, (object)MoveSpeed, (int)2, (double)1000, (double)0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                // MoveSpeed, LineSpeed and AxixZSpeed are built the same way: int 2, doubles 1000
                // and 0.1, and trailing lookup 63390. A change meant for all speed rows has to be
                // made on each line.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25954), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2576), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63402), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30084), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30300), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(30782)).String, (object)LineSpeed, (int)2, (double)1000, (double)0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62716), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63426), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63438), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63464), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63476), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63490)).String, (object)AxixZSpeed, (int)2, (double)1000, (double)0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                // MinCross takes a much narrower pair than the speed rows, 1 and 0.11, and its own
                // trailing lookup 63630.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62788), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63520), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63536), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63566), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63586), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63600)).String, (object)MinCross, (int)2, (double)1, (double)0.11, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63630)));
                // MoveSelect is boxed without a cast and passed together with its runtime type and
                // Dis.MoveOffsetMessages.String. This is the only line that reads the Dis
                // parameter. Since DispensingKuka is a class, passing null for Dis throws a
                // NullReferenceException here, after the root and four rows already exist.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62740), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(2518), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63640), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63666), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63680), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63700)).String, (object)MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String));
                // IsMixDelay goes through a shorter constructor overload with no int, no doubles
                // and no trailing string, unlike every numeric row around it.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62764), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63728), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62764), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63744), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63760), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63780)).String, IsMixDelay));
                // MixDelay uses int 0, the pair 1000 and 0, and trailing lookup 58666. This is the
                // same int and trailing lookup that the time rows in the _Slow group use.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62808), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63830), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62808), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63842), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63854), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63874)).String, (object)MixDelay, (int)0, (double)1000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                // Lead is the only row in the tree whose whole span lies at or below zero: its
                // first double is 0 and its second is -1000.
                CMDMessage.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62828), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63916), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62828), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63926), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63942), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63958)).String, (object)Lead, (int)0, (double)0, (double)-1000, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                // _Slow is a group node. Its label comes from a Message, but it carries
                // OperationType.None and IsNotData and holds no field value itself. It gains its
                // nine children through the Add calls that follow.
                var _Slow = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25926), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63994), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64010), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64044), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64068), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64090)).String, MyTreeListView.OperationType.None) { IsNotData = true };
                // OnTime, OffTime, ON_Delay and Up_Delay all use int 0, the pair 100000 and 0, and
                // trailing lookup 58666.
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58674), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64130), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58674), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64142), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64160), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64174)).String, (object)OnTime, (int)0, (double)100000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62866), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64200), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62866), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64214), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64234), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64250)).String, (object)OffTime, (int)0, (double)100000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                // DotCount keeps int 0 but takes 1000 and 1, so its second double is 1 where the
                // time rows have 0.
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62884), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64278), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62884), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64286), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64298), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64308)).String, (object)DotCount, (int)0, (double)1000, (double)1, ""));
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62904), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64318), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64330), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64350), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64362), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64382)).String, (object)ON_Delay, (int)0, (double)100000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62924), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64418), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64430), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64450), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64472), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64492)).String, (object)Up_Delay, (int)0, (double)100000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(58666)));
                // Slow, Slow_L, StartDistance and LiftDistance all use int 2. Slow alone takes the
                // pair 100 and 0.01 and lookup 63390, which it shares with the speed rows.
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(7928), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64532), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(7928), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64544), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64564), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64588)).String, (object)Slow, (int)2, (double)100, (double)0.01, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                // Slow_L takes 100 and 0, and StartDistance and LiftDistance take 1000 and 0. All
                // three use trailing lookup 3438.
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62850), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64624), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64636), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64666), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64686), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64710)).String, (object)Slow_L, (int)2, (double)100, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62944), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64756), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64768), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64800), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64812), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64826)).String, (object)StartDistance, (int)2, (double)1000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                _Slow.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62974), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64868), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62974), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64880), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64894), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64910)).String, (object)LiftDistance, (int)2, (double)1000, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                // The group is attached only after all of its children have been added, so the
                // root receives it fully populated.
                CMDMessage.Nodes.Add(_Slow);
                // AccessPoints holds forward and back settings as matching triples. Length takes
                // 100 and 0, height 10 and -10, and speed 500 and 0.1. Lengths and heights use
                // lookup 3438, and speeds use 63390.
                var AccessPoints = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(25818), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64946), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64962), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(64998), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65026), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65048)).String, MyTreeListView.OperationType.None) { IsNotData = true };
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63002), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65086), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65098), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65122), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65144), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65158)).String, (object)FwdLength, (int)2, (double)100, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63024), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65194), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65206), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65230), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65252), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65268)).String, (object)FwdHeight, (int)2, (double)10, (double)-10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63068), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65310), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65322), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65344), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65366), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65380)).String, (object)FwdSpeed, (int)2, (double)500, (double)0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63088), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65416), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65428), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65454), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65472), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65486)).String, (object)BackLength, (int)2, (double)100, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63112), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65528), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65540), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65566), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65584), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65600)).String, (object)BackHeight, (int)2, (double)10, (double)-10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63046), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65642), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65654), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65678), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65696), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65712)).String, (object)BackSpeed, (int)2, (double)500, (double)0.1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63390)));
                // BacktrackType is cast to int before boxing, so the stored value is an int.
                // GetType() is called on the uncast field, so it still passes that field's own
                // type. MoveSelect on the earlier row is boxed without such a cast. The option
                // texts here come from the static Dispensing.BacktrackMessages rather than from
                // Dis.
                AccessPoints.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63136), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65748), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65760), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65792), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65804), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65812)).String, (object)(int)BacktrackType, BacktrackType.GetType(), PLC.Dispensing.Dis.Dispensing.BacktrackMessages.String));
                CMDMessage.Nodes.Add(AccessPoints);
                // AX's label is built from a second looked-up string passed directly, not through
                // a Message as the other two groups do. Like them, it is marked IsNotData.
                var AX = new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(62840), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65824), MyTreeListView.OperationType.None) { IsNotData = true };
                // Every AX row uses int 3 and trailing lookup 3438. DotDistance is the only row in
                // the whole tree that sets CanEnanle to true, and it takes the pair 100 and 1.
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63166), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65838), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65846), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65868), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65882), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65890)).String, (object)DotDistance, (int)3, (double)100, (double)1, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)) { CanEnanle = true });
                // Range and MaxDiff both have 0 as their second double, with first doubles of 5
                // and 1.
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63192), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65926), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63192), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65934), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65942), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65950)).String, (object)Range, (int)3, (double)5, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63220), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65968), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(65980), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66000), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66012), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66026)).String, (object)MaxDiff, (int)3, (double)1, (double)0, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                // OffsetZ is the one AX row with a signed span, 10 down to -10. FwdHeight and
                // BackHeight use the same span.
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(59158), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66072), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66082), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66102), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66118), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66132)).String, (object)OffsetZ, (int)3, (double)10, (double)-10, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                // xyResolution, Width and Flatness share 0.01 as their second double, with first
                // doubles of 5, 10 and 1.
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63238), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66154), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66168), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66198), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66212), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66228)).String, (object)xyResolution, (int)3, (double)5, (double)0.01, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63206), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66262), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66276), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66302), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66318), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66332)).String, (object)Width, (int)3, (double)10, (double)0.01, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                AX.Nodes.Add(new TreeListNode(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63266), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66364), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(63266), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66364), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66374), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(66384)).String, (object)Flatness, (int)3, (double)1, (double)0.01, gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(3438)));
                CMDMessage.Nodes.Add(AX);
                // Returns the root with eight direct rows and three groups of nine, seven and
                // seven rows. Nothing is cached, so each call builds a new tree, and later field
                // changes show only in a tree built by a later call.
                return CMDMessage;
            }
        }
    }
}
