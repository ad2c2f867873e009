/*
 * Runs dispensing programs on one unit against the simulated motion controller and checks what its
 * controller group was sent. Each test first calls Unit, which builds and connects the shared unit
 * on the first call only. On every call it resets the PLC, the controller, the valve enable, the
 * offsets and the program, leaving a single init node. Commands are built as default structs,
 * initialised, turned into tree nodes and appended in program order. RunToEnd and Wait block until
 * the unit is idle, and Targets reduces the sent commands to XY move targets. The "Machine"
 * collection keeps these tests from running in parallel with others that share the static
 * controller state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using IxroNix.YKM;
using Xunit;
using YKCat2;
using static IxroNix.Dispensing.Dis.Dispensing;
using Dispenser = IxroNix.Dispensing.Dis.Dispensing;
using Mode = IxroNix.DispensingEx.DispensingEx.TableMode;
using DJ_ALM = IxroNix.DispensingEx.DispensingEx.DJ_ALM;
using XYZ = Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class EngineTests
    {
        /// <summary>
        /// Built once by Unit and shared by every test, so anything a test changes on it must be
        /// reset in Unit or restored by that test.
        /// </summary>
        static Dispenser unit;

        /// <summary>One unit with X, Y, Z axes and a valve, set up as the start does, reset for each test.</summary>
        internal static Dispenser Unit(Mode mode = Mode.XYZ)
        {
            // First call only: group axes 0, 1 and 2 become X, Y and Z, group axis 5 becomes C,
            // and output (1, 0) is added as the unit's only valve.
            if (unit == null)
            {
                unit = new Dispenser();
                Dispenser.Dis.Add(unit);
                Group g = YK_Controler.Groups[unit.GroupIndex];
                unit.AxisX = YK_Controler.Card.Axis[g.Axiss[0]];
                unit.AxisY = YK_Controler.Card.Axis[g.Axiss[1]];
                unit.AxisZ = YK_Controler.Card.Axis[g.Axiss[2]];
                unit.AxisC = YK_Controler.Card.Axis[g.Axiss[5]];
                unit.Valve.Add(new YK_Y(1, 0));
                Start.Connect(unit, 0);
            }
            // Done on every call so no state carries over from a previous test: the PLC runs, the
            // controller is reset with auto run on and the valve is enabled.
            IxroNix.Data.PLC.PLCRun = true;
            ProCon.Reset();
            ProCon.AutoRun = true;
            YK_Controler.DisBase.Bit_Base[unit.GroupIndex].ValveEN = true;
            unit.Mode = mode;
            unit.CamPos_Z = 0;
            unit.MoveOffset.Num = 0;
            unit.MoveOffset.X[0] = unit.MoveOffset.Y[0] = 0;
            // The program always starts with the init node, so tests append their commands after
            // it.
            unit.DataRow.Nodes.Clear();
            unit.Add(Init(unit).ToNode(unit));
            return unit;
        }

        internal static DJ_Init Init(Dispenser d)
        {
            // Fields that Init does not set keep the zero defaults of the struct.
            DJ_Init i = default;
            i.Init(d);
            return i;
        }

        /// <summary>
        /// The dot is placed at x, y, and every other field is left as Init sets it.
        /// </summary>
        internal static DJ_Dot Dot(double x, double y)
        {
            DJ_Dot dot = default;
            dot.Init();
            dot.X = x;
            dot.Y = y;
            return dot;
        }

        internal static void RunToEnd(Dispenser d)
        {
            // Run must accept the program; the wait then fails the test if the unit is still busy
            // after five seconds.
            Assert.True(d.Run());
            Wait(() => !d.Busy);
        }

        internal static void Wait(Func<bool> done)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < 5000) Thread.Sleep(2);
            Assert.True(done());
        }

        /// <summary>Where the group's moves went, consecutive repeats dropped.</summary>
        internal static List<(double, double)> Targets(Dispenser d)
        {
            var list = new List<(double, double)>();
            // Only absolute linear and circular moves carry a position; delays, outputs and other
            // sent items are skipped. Equal consecutive XY pairs count once, so two moves ending
            // at (110, 22) give one entry.
            foreach (object o in ProCon.Group(d.GroupIndex).Sent)
            {
                YKS_POINT6? p = o is YKS_MoveLinearAbsoluteConfig l ? l.position : o is YKS_MoveCircularAbsoluteConfig c ? c.position : (YKS_POINT6?)null;
                if (p.HasValue && (list.Count == 0 || list[list.Count - 1] != (p.Value.x, p.Value.y))) list.Add((p.Value.x, p.Value.y));
            }
            return list;
        }

        [Fact]
        public void RunsAProgramOnTheController()
        {
            Dispenser d = Unit();
            // Every target below carries this (100, 2) offset.
            d.MoveOffset.X[0] = 100;
            d.MoveOffset.Y[0] = 2;
            var done = new List<DJ_ALM>();
            Dispenser.DisCompleteEventHandler h = (s, alm) => done.Add(alm);
            d.DisComplete += h;
            DJ_Move m = default; m.Init(); m.X = 10; m.Y = 20; m.Z = 5; d.Add(m.ToNode(d));
            DJ_Start st = default; st.Init(); d.Add(st.ToNode(d));
            DJ_Actuate ac = default; ac.Init(); d.Add(ac.ToNode(d));
            DJ_Line l = default; l.Init(); l.X = 10; d.Add(l.ToNode(d));
            DJ_Arc_Pass ap = default; ap.Init(); ap.Pass.X = 15; ap.Pass.Y = 5; ap.X = 10; ap.Y = 10; d.Add(ap.ToNode(d));
            DJ_End en = default; en.Init(d); d.Add(en.ToNode(d));
            d.Add(Dot(5, 5).ToNode(d));
            DJ_Delay de = default; de.Init(); de.Delay = 100; d.Add(de.ToNode());
            DJ_Array ar = default; ar.Init(); ar.Num = 1; ar.X_Count = 2; ar.B.X = 10; ar.C.Y = 10; ar.Enables = new bool[2, 1] { { true }, { true } }; ar.Offset = new XYZ[2, 1]; d.Add(ar.ToNode(d));
            DJ_CallSub cs = default; cs.Init(); cs.Num = 3; cs.X_Offset = 100; cs.X_AddOffset = 50; d.Add(cs.ToNode(d));
            d.Add(Dot(1, 1).ToNode(d));
            DJ_ArrayEnd ae = default; ae.Num = 1; d.Add(ae.ToNode());
            d.Add(new DJ_ProEnd().ToNode());
            DJ_Sub sb = default; sb.Num = 3; d.Add(sb.ToNode());
            d.Add(Dot(2, 2).ToNode(d));
            d.Add(new DJ_SubEnd().ToNode());

            RunToEnd(d);
            d.DisComplete -= h;

            // The move gives (110, 22) and the dot (5, 5) gives (105, 7). On the first array cell,
            // the subroutine's dot (2, 2) plus X_Offset 100 gives (202, 4), and the following dot
            // (1, 1) gives (101, 3). On the second cell the cell step of 10 and X_AddOffset's 50
            // are added, giving 2 + 100 + 100 + 50 + 10 = 262 and 1 + 100 + 10 = 111.
            Assert.Equal(new List<(double, double)> { (110, 22), (100, 2), (110, 2), (110, 12), (105, 7), (202, 4), (101, 3), (262, 4), (111, 3) }, Targets(d));
            Assert.Contains(ProCon.Group(d.GroupIndex).Sent, o => o is YKS_GroupDelayConfig dl && dl.delay_ms == 100);
            Assert.Equal(6, ProCon.Group(d.GroupIndex).Sent.OfType<YKS_GroupDoConfig>().Count(o => o.value == YKE_BOOL.YKE_BOOL_TRUE));
            // The valve output is off once the program has ended.
            Assert.False(ProCon.Output(1, 0));
            // DisComplete fires exactly once and reports Ready.
            Assert.Equal(new List<DJ_ALM> { DJ_ALM.Ready }, done);
        }

        [Fact]
        public void AGroupLineOnAValveBeyondTheListDrawsWithoutGlue()
        {
            Dispenser d = Unit();
            var done = new List<DJ_ALM>();
            Dispenser.DisCompleteEventHandler h = (s, alm) => done.Add(alm);
            d.DisComplete += h;
            DJ_Start st = default; st.Init(); d.Add(st.ToNode(d));
            // ActuateNum 1 indexes past the unit's only valve (index 0); the line is still drawn
            // and the run still completes, but no output is switched on.
            DJ_GroupLine g = default; g.Init(); g.End.X = 10; g.ActuateNum = 1; d.Add(g.ToNode(d));
            DJ_End en = default; en.Init(d); d.Add(en.ToNode(d));

            RunToEnd(d);
            d.DisComplete -= h;

            Assert.Equal(new List<DJ_ALM> { DJ_ALM.Ready }, done);
            Assert.DoesNotContain(ProCon.Group(d.GroupIndex).Sent, o => o is YKS_GroupDoConfig c && c.value == YKE_BOOL.YKE_BOOL_TRUE);
        }

        [Fact]
        public void ArrayVisitsEnabledCellsInBowOrderWithTheirCorrections()
        {
            Dispenser d = Unit();
            // B.X 20 over 3 columns gives a 10 mm column pitch, and C.Y 10 over 2 rows gives a 10
            // mm row pitch.
            DJ_Array ar = default; ar.Init(); ar.Num = 1; ar.X_Count = 3; ar.Y_Count = 2; ar.B.X = 20; ar.C.Y = 10;
            ar.Enables = new bool[3, 2] { { true, false }, { true, true }, { true, true } };
            ar.Offset = new XYZ[3, 2];
            ar.Offset[2, 1].X = 0.5;
            d.Add(ar.ToNode(d));
            d.Add(Dot(0, 0).ToNode(d));
            DJ_ArrayEnd ae = default; ae.Num = 1; d.Add(ae.ToNode());
            // Array 2 follows array 1: same cells, same corrections.
            DJ_ArrayFollow af = default; af.Num = 2; af.FollowNum = 1; d.Add(af.ToNode());
            d.Add(Dot(0, 0).ToNode(d));
            ae.Num = 2; d.Add(ae.ToNode());

            RunToEnd(d);

            // Row 0 runs left to right. Row 1 runs back from right to left, which skips the
            // disabled cell [0, 1], so (0, 10) never appears. Cell [2, 1] picks up its 0.5 X
            // correction and lands at (20.5, 10).
            var cells = new List<(double, double)> { (0, 0), (10, 0), (20, 0), (20.5, 10), (10, 10) };
            Assert.Equal(cells.Concat(cells), Targets(d));
        }

        [Fact]
        public void ZTakesTheCameraHeightOnlyOnPlaneTables()
        {
            // In XYZ mode Z becomes 5 + 3 = 8. In XYZC mode the camera height is not added and Y
            // and Z come out negated, giving (1, -2, -5).
            foreach (Mode mode in new[] { Mode.XYZ, Mode.XYZC })
            {
                Dispenser d = Unit(mode);
                d.CamPos_Z = 3;
                DJ_Move m = default; m.Init(); m.X = 1; m.Y = 2; m.Z = 5; d.Add(m.ToNode(d));
                // Starts the program through the RunEn bit and a PLC scan instead of Run; the bit
                // reads false again once the scan has taken it.
                YK_Controler.DisBase.Bit_Base[d.GroupIndex].RunEn = true;
                IxroNix.Data.PLC.Scan();
                Wait(() => !d.Busy);
                Assert.False(YK_Controler.DisBase.Bit_Base[d.GroupIndex].RunEn);
                YKS_POINT6 p = ProCon.Group(d.GroupIndex).Position;
                Assert.Equal(mode == Mode.XYZ ? new YKS_POINT6(1, 2, 8) : new YKS_POINT6(1, -2, -5), p);
            }
        }

        [Fact]
        public void StopEndsARunningProgramAndClosesTheValves()
        {
            Dispenser d = Unit();
            // With auto run off, the simulated queue does not drain by itself, so the program is
            // still running when it is paused and stopped; the finally block restores auto run for
            // the other tests.
            ProCon.AutoRun = false;
            try
            {
                d.Add(Dot(5, 5).ToNode(d));
                Assert.True(d.Run());
                Wait(() => ProCon.Group(d.GroupIndex).Started);
                YK_Y valve = (YK_Y)d.Valve[0];
                valve.Out = true;
                // Pause switches the open valve off and Resume switches it back on; Stop then
                // empties the controller queue and leaves the valve closed.
                d.Pause();
                Assert.False(valve.Out);
                Assert.True(ProCon.Group(d.GroupIndex).Paused);
                d.Resume();
                Assert.True(valve.Out);

                d.Stop();
                Wait(() => !d.Busy);

                Assert.Empty(ProCon.Group(d.GroupIndex).Queue);
                Assert.False(valve.Out);
            }
            finally
            {
                ProCon.AutoRun = true;
            }
        }

        [Fact]
        public void EachCommandReadsBackTheNodeItWrites()
        {
            Dispenser d = Unit();
            var points = new List<Data.Main.BaseStructure.XYZABCPosition> { new Data.Main.BaseStructure.XYZABCPosition(1, 2, 3, 0, 0, 0), new Data.Main.BaseStructure.XYZABCPosition(4, 5, 6, 0, 0, 0) };
            DJ_Lines ls = default; ls.Init(); ls.Position = points;
            DJ_Curve cv = default; cv.Init(); cv.Position = points;
            // Lines, Curve and SetMoveSelect need data that a default instance lacks, so they are
            // built by hand and excluded from the reflection loop.
            DJ_SetMoveSelect ms = default; ms.MoveSelect = 1;
            var commands = new List<object> { ls, cv, ms };
            foreach (Type t in typeof(Dispenser).GetNestedTypes(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
            {
                // Takes every nested DJ_ value type for which GetNode accepts a default instance.
                if (!t.Name.StartsWith("DJ_") || !t.IsValueType || commands.Any(c => c.GetType() == t) || Dispenser.GetNode(Activator.CreateInstance(t), d) == null) continue;
                object o = Activator.CreateInstance(t);
                System.Reflection.MethodInfo init = t.GetMethod("Init");
                init?.Invoke(o, init.GetParameters().Length == 1 ? new object[] { d } : null);
                int k = 0;
                // Double fields get distinct values 1.5, 3.0, 4.5 and so on, so that swapped
                // fields show up. Int fields get 1, or 0 for Num on AOI and Action.
                foreach (System.Reflection.FieldInfo f in t.GetFields().Where(f => f.FieldType == typeof(double) || f.FieldType == typeof(int)))
                    f.SetValue(o, f.FieldType == typeof(int) ? (object)(f.Name == "Num" && (o is DJ_AOI || o is DJ_Action) ? 0 : 1) : 1.5 * ++k); // the unit has one AOI and one Action work
                commands.Add(o);
            }
            // 3 hand-built commands plus those found by reflection.
            Assert.Equal(38, commands.Count);
            foreach (object o in commands)
            {
                TreeListNode n = Dispenser.GetNode(o, d);
                object back = Dispenser.GetObject(n, d);
                Assert.True(back != null && back.GetType() == o.GetType(), o.GetType().Name);
                Assert.Equal(Dispenser.GetType(o), Dispenser.GetType(back));
                // Each command must survive the trip node, object, node with its flattened tree
                // unchanged.
                Assert.Equal(Flat(n), Flat(Dispenser.GetNode(back, d)));
            }
        }

        /// <summary>
        /// Recursive text form of a node, covering its name, value and children, so that two trees
        /// can be compared as strings.
        /// </summary>
        static string Flat(TreeListNode n) => n.Name + "=" + n.Value + "{" + string.Join(",", n.Nodes.Cast<TreeListNode>().Select(Flat)) + "}";

        [Fact]
        public void AxisAndCoordinateConversionsAreInverse()
        {
            // XYZAB mode uses all six coordinates, so A, B and C must also come back unchanged.
            Dispenser d = Unit(Mode.XYZAB);
            DJ_Position p = default;
            p.Position.X = 1; p.Position.Y = 2; p.Position.Z = 3; p.A = 10; p.B = 20; p.C = 30;
            YKS_POINT6 back = d.Axis_to_Coord(d.Coord_to_Axis(p));
            Assert.Equal(new YKS_POINT6(1, 2, 3, 10, 20, 30), back);
        }
    }

    static class UnitExtensions
    {
        /// <summary>
        /// Appends a node to the end of the unit's program.
        /// </summary>
        internal static void Add(this Dispenser d, TreeListNode n) => d.DataRow.Nodes.Add(n);
    }
}
