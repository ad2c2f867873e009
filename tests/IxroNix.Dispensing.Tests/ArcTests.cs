/*
 * Drives a real DispensingArc unit end to end: steps are built in the DisArcEdit tree or panel,
 * written with Write_db, read back with GetCommands, then run through the PLC start bit while
 * ProCon records every command sent to the axis groups. One unit is built once in the static
 * constructor and shared by every test, so each test first calls ProCon.Reset and sets
 * PLC.CurrentID, user and manual mode itself. Modal dialogs are answered by a timer, and private
 * handlers are reached by reflection. Each test that opens an editor stores its window in form so
 * that Dispose can close it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrightIdeasSoftware;
using IxroNix.Control.Forms;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Dispensing.DisArc;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using Xunit;
using YKCat2;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    [Collection("Machine")]
    public class ArcTests : IDisposable
    {
        /// <summary>
        /// The single unit under test; every test edits and runs its program at EditNum and watches
        /// its GroupIndex.
        /// </summary>
        static readonly DispensingArc Unit;
        Form form;

        /// <summary>
        /// AppDataPath points at a fresh temp folder only while the unit and its database are
        /// created, then goes back, so the unit's files start empty in every test run.
        /// </summary>
        static ArcTests()
        {
            string old = IxroNix.Control.Main.Base.AppDataPath;
            IxroNix.Control.Main.Base.AppDataPath = Path.Combine(Path.GetTempPath(), "ArcTests" + Guid.NewGuid().ToString("N"));
            DispensingArc.Dis_db = new Dis_db("DisArc", 1);
            Unit = new DispensingArc("Arc", new BoolClass(), new InterlockArcClass(), default);
            IxroNix.Control.Main.Base.AppDataPath = old;
            Start.Connect(Unit, 0);
            DispensingArc.Dis.Add(Unit);
            CameraTests.Start();
        }

        /// <summary>
        /// Returns a reference into the controller's bit array, so assignments such as Bit.RunEn =
        /// true change the entry the controller reads.
        /// </summary>
        static ref YK_DisBit Bit => ref YK_Controler.DisBase.Bit_Base[Unit.GroupIndex];

        /// <summary>
        /// Finds an instance method of either visibility by name and invokes it; if the name
        /// matches no method, GetMethod yields null and Invoke throws.
        /// </summary>
        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        /// <summary>Runs act while a timer answers every modal dialog (confirmations, pads) with OK after prepare.</summary>
        static void AnswerOk(Action act, Action<Form> prepare = null)
        {
            // A WinForms timer ticks on the message loop that a modal dialog runs, so its handler
            // fires while act is still blocked inside ShowDialog.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because setting DialogResult closes the form, which
                    // changes Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        prepare?.Invoke(f);
                        // Pads are closed through Confirm, which the test treats as their way of
                        // accepting the typed value; every other dialog is simply given OK.
                        if (f is PadForm pad) pad.Confirm(); else f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                act();
            }
        }

        /// <summary>The editor's timers stop with its window, so no editor runs on into the next test.</summary>
        public void Dispose()
        {
            form?.Dispose();
        }

        /// <summary>
        /// Engineer rights and manual mode are set before the editor is built, because the editor
        /// reads them when Init runs.
        /// </summary>
        DisArcEdit NewEditor(long id)
        {
            PLC.CurrentID = id;
            PLC.User = PLC.UserClass.Engineer;
            PLC.Manual[Unit.ProgramNum] = true;
            form = new Form();
            var edit = new DisArcEdit { Dis = Unit, Dock = DockStyle.Fill };
            form.Controls.Add(edit);
            form.Show();
            edit.Init();
            return edit;
        }

        static void Insert(DisArcEdit edit, params string[] handlers)
        {
            foreach (string h in handlers)
            {
                // Selecting the last child of the root before each handler appends the new step at
                // the end, so the handlers' order becomes the step order after Init.
                edit.treeView1.SelectedObject = edit.treeView1.Nodes[0].Nodes.Last();
                AnswerOk(() => Call(edit, h, null, EventArgs.Empty));
            }
        }

        /// <summary>
        /// Builds a double-click event by reflection and passes it straight to the tree's private
        /// cell-click handler, which opens the pad for that node; the parent is expanded first so
        /// the node has a list item.
        /// </summary>
        static void DoubleClick(DisArcEdit edit, TreeListNode node)
        {
            node.Parent.Expand();
            var e = new CellClickEventArgs();
            typeof(CellClickEventArgs).GetProperty("ClickCount").SetValue(e, 2);
            typeof(CellClickEventArgs).GetProperty("Item").SetValue(e, edit.treeView1.ModelToItem(node));
            Call(edit.treeView1, "TreeListView_CellClick", edit.treeView1, e);
        }

        static bool WaitIdle()
        {
            var sw = Stopwatch.StartNew();
            // Polls every 10 ms for up to 10 s; the return value tells whether the unit went idle
            // rather than timing out.
            while (Unit.Busy(0) && sw.ElapsedMilliseconds < 10000) { Thread.Sleep(10); }
            return !Unit.Busy(0);
        }

        /// <summary>Runs the edited program from the PLC's start bit, as the machine does, until the unit is idle.</summary>
        static bool RunEdited()
        {
            // Clears the recorded commands, so only the moves of this run appear in Sent.
            ProCon.Reset();
            PLC.PLCRun = true;
            Bit.UseNum = Unit.EditNum;
            Bit.RunEn = true;
            // A single scan with RunEn set starts the program selected by UseNum; the run then
            // continues on its own until WaitIdle sees it finish.
            PLC.Scan();
            return WaitIdle();
        }

        [Fact]
        public void ProgramMadeInEditorIsSavedReadBackAndRunOnTheController()
        {
            DisArcEdit edit = NewEditor(101);
            // Tree after the inserts: Init, Circular, Vision, AOI, Altimetry, which is why the
            // circle is child 1.
            Insert(edit, "BAddCircular_Click", "BAddVision_Click", "BAddAOIVision_Click", "BAddAltimetry_Click");
            TreeListNode circle = edit.treeView1.Nodes[0].Nodes[1];
            // Sets the 12 presets to 0.00, 0.01 … 0.11, so index 11 reads back as 0.11.
            circle.Nodes.First(n => n.Name == "Z_Offset").Value = Enumerable.Range(0, 12).Select(i => i * 0.01).ToArray();
            edit.Write_db();

            List<object> read = Unit.GetCommands(Unit.EditNum);
            Assert.Equal(new[] { typeof(DispensingArc.DJ_Init), typeof(DispensingArc.DJ_Circular), typeof(DispensingArc.DJ_Vision), typeof(DispensingArc.DJ_AOI), typeof(DispensingArc.DJ_Altimetry) }, read.Select(o => o.GetType()));
            var c = (DispensingArc.DJ_Circular)read[1];
            Assert.Equal(0.11, c.Z_Offset[11]);

            ProCon.Reset();
            PLC.PLCRun = true;
            Bit.UseNum = Unit.EditNum;
            Bit.ValveEN = true;
            Unit.VisionSimulation = Unit.AoiSimulation = true;
            HeightGauge.Gauge.Height[0] = 0.04;
            // Starts from a code other than the one expected, so the final assertion passes only
            // if DisComplete fired and reported that code.
            DispensingArcEx.DJ_ALM alarm = DispensingArcEx.DJ_ALM.运行出错;
            DispensingArc.DisCompleteEventHandler done = (d, a) => alarm = a;
            Unit.DisComplete += done;
            Bit.RunEn = true;
            PLC.Scan();
            Assert.True(WaitIdle());
            Unit.DisComplete -= done;
            Assert.Equal(DispensingArcEx.DJ_ALM.无报警, alarm);
            // The finished run clears the start bit.
            Assert.False(Bit.RunEn);

            // The circle turns C from its start through DisAngle + both extensions in 30° steps, each with Z corrected for its angle.
            List<object> sent = ProCon.Group(Unit.GroupIndex).Sent;
            // Keeps only the moves with axis_mask 36, which this test treats as the turn moves;
            // the loop checks the 21 steps after the start, that is 630° of turn.
            var turn = sent.OfType<YKS_MoveLinearAbsoluteConfig>().Where(m => m.axis_mask == 36).ToList();
            double z0 = turn[0].position.z;
            for (int q = 1; q <= 21; q++)
            {
                Assert.Equal(c.C + q * 30, turn[q].position.c, 6);
                // Z follows the preset curve relative to the start, for example z0 +
                // Get_Z_Offset(C + 30) − Get_Z_Offset(C) at the first step.
                Assert.Equal(z0 + c.Get_Z_Offset(c.C + q * 30) - c.Get_Z_Offset(c.C), turn[q].position.z, 6);
            }
            var valve = sent.OfType<YKS_GroupDoConfig>().ToList();
            // The valve opens after OnExtends of turn and closes after OnExtends + DisAngle; these
            // positions come through as time_dist_rate.
            Assert.Equal(new[] { (YKE_BOOL.YKE_BOOL_TRUE, c.OnExtends), (YKE_BOOL.YKE_BOOL_FALSE, c.OnExtends + c.DisAngle) }, valve.Select(v => (v.value, v.time_dist_rate)));
            Assert.True(Unit.CCD_Pos_List[0].Bit_Base[0].OK);
            Assert.Equal(0.04, Unit.CCD_Pos_List[0].Bit_Base[0].Zp);
        }

        [Fact]
        public void ValuesEditedThroughThePadsAreSavedAndTheGoPositionIsTaught()
        {
            DisArcEdit edit = NewEditor(104);
            Insert(edit, "BAddCircular_Click", "BAddAction_Click", "BAddAction_Click");
            TreeListNode circle = edit.treeView1.Nodes[0].Nodes[1];
            // The Diameter pad's text box and the Z_Offset pad's NUDMeasH control are filled
            // before OK; 0.05 lands in preset 0.
            AnswerOk(() => DoubleClick(edit, circle.Nodes.First(n => n.Name == "Diameter")), f => ((TextBox)f.Controls.Find("value", true)[0]).Text = "4");
            AnswerOk(() => DoubleClick(edit, circle.Nodes.First(n => n.Name == "Z_Offset")), f => ((NumericUpDown)f.Controls.Find("NUDMeasH", true)[0]).Value = 0.05m);
            edit.treeView1.Nodes[0].Nodes[2].Nodes.First(n => n.Name == "Data").Nodes[0].Value = 7.5;
            edit.treeView1.Nodes[0].Nodes[3].Nodes.First(n => n.Name == "Data").Nodes[0].Value = 3.0; // each Action step keeps its own value
            edit.Write_db();
            var c = (DispensingArc.DJ_Circular)Unit.GetCommands(Unit.EditNum)[1];
            Assert.Equal(4.0, c.Diameter);
            Assert.Equal(0.05, c.Z_Offset[0]);
            Assert.Equal(new[] { 7.5 }, ((DispensingArc.DJ_Action)Unit.GetCommands(Unit.EditNum)[2]).Data);
            Assert.Equal(new[] { 3.0 }, ((DispensingArc.DJ_Action)Unit.GetCommands(Unit.EditNum)[3]).Data);
            // A step of a second action hands its parameters to that action, whichever head runs it.
            Unit.Action.Add(new Work_Class(null, new IxroNix.Control.Main.Language.Message("B"), new[] { new Work_Class.DataType(new IxroNix.Control.Main.Language.Message("P"), "mm", 2, 10, 0, 1), new Work_Class.DataType(new IxroNix.Control.Main.Language.Message("Q"), "mm", 2, 10, 0, 1) }));
            // The extra action is removed in finally, so later tests see only the unit's first
            // action.
            try
            {
                // Num = 1 chooses the second action; the step's two values replace that action's
                // parameter values even though head 0 runs it.
                Assert.True(new DispensingArc.DJ_Action { Num = 1, Data = new[] { 2.0, 3.0 } }.GetAction(0, Unit));
                Assert.Equal(new[] { 2.0, 3.0 }, Unit.Action[1].Data.Select(p => p.Value));
            }
            finally { Unit.Action.RemoveAt(1); }

            // Selecting the step teaches its position; holding Go moves head 0 there (X1/Y1 negated, Z above the camera height).
            edit.treeView1.SelectedObject = edit.treeView1.Nodes[0].Nodes[0];
            // Moving the selection away and back, with DoEvents between, triggers the selection
            // handler that teaches the Go position.
            Application.DoEvents();
            edit.treeView1.SelectedObject = circle;
            Application.DoEvents();
            Assert.Equal(DispensingArcEx.DJ_Type.Circular, Unit.Go_Type);
            // Diameter 4 gives radius 2, so Go_X is −2·cos(A).
            Assert.Equal(-2 * Math.Cos(c.A * Math.PI / 180), Unit.Go_X, 9);
            Unit.Go_X1 = 1.5;
            ProCon.Reset();
            Call(edit, "Go_MouseDown", null, null);
            // Go negates X1, so a Go_X1 of 1.5 puts axis X1 at −1.5.
            Assert.Equal(-1.5, Unit.AxisX1[0].Position, 9);
            Assert.Equal(Unit.Go_X, Unit.AxisX[Unit.EditNum].Position, 9);
            Assert.Equal(Unit.Go_C, Unit.AxisC[0].Position, 9);

            // The run puts X1/Y1 at the step's own point too, where Go put them, not 1.5 further on.
            PLC.PLCRun = true;
            // Runs the circle step directly after Init, with X set to the same 1.5, to compare the
            // run's X1 target with Go's.
            Unit.DJINIT[0].Init(Unit);
            c.X = 1.5;
            c.Circular(0, 1, 0, Unit);
            Assert.Equal(-1.5, Unit.AxisX1[0].Position, 9);

            // A Z move of head B sets its speed, with the Z axis' acceleration, on head B's own group.
            Unit.AxisZ[1].Acc = 800;
            // Head index 1 is head B, whose commands go to group GroupIndex + 1; the acceleration
            // is set back to 1000 afterwards.
            Unit.Conti_Z(1, 1, new DispensingArc.DJ_Position { Vel = 20 }, false, 0);
            Unit.AxisZ[1].Acc = 1000;
            YKS_GroupVelConfig vel = ProCon.Group(Unit.GroupIndex + 1).Sent.OfType<YKS_GroupVelConfig>().Last();
            Assert.Equal((20.0, 800.0), (vel.velocity, vel.acceleration));
        }

        [Fact]
        public void PanelGoButtonsMoveEachHeadWhereTheRunPutsIt()
        {
            PLC.CurrentID = 105;
            PLC.User = PLC.UserClass.Engineer;
            PLC.Manual[Unit.ProgramNum] = true;
            // The panel owns its own editor; Dis is assigned before Show and Init so the editor is
            // bound to the shared unit.
            var panel = new DisArcControl { Dock = DockStyle.Fill };
            form = new Form { Controls = { panel } };
            panel.DisEdit.Dis = Unit;
            form.Show();
            DisArcEdit edit = panel.DisEdit;
            edit.Init();
            Insert(edit, "BAddCircular_Click");
            edit.Write_db();
            var c = (DispensingArc.DJ_Circular)Unit.GetCommands(Unit.EditNum)[1];

            // The run brings head A down onto the circle: tilt -A, C at the step's start angle.
            Assert.True(RunEdited());
            // Takes the last move with axis_mask 47, which the test treats as the run's descent
            // onto the circle, as the reference point for both Go buttons.
            YKS_POINT6 run = ProCon.Group(Unit.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>().Last(m => m.axis_mask == 47).position;
            Assert.Equal(-c.A, run.a);

            // With head B chosen in the editor, the panel's A button takes head A to that same point; B mirrors it.
            edit.treeView1.SelectedObject = edit.treeView1.Nodes[0].Nodes[1];
            Application.DoEvents();
            // Index 1 selects head B in the editor, so the test checks that the panel's A button
            // still drives head A.
            edit.DisNum.SelectedIndex = 1;
            var press = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            Call(panel.pAGo, "OnMouseDown", press);
            Assert.Equal((run.x, run.z, run.a, run.c), (Unit.AxisX[Unit.EditNum].Position, Unit.AxisZ[Unit.EditNum].Position, Unit.AxisA[0].Position, Unit.AxisC[0].Position));
            Call(panel.pBGo, "OnMouseDown", press);
            // Head B gets the mirrored X and a tilt of +A, where head A had −A.
            Assert.Equal((-run.x, run.z, c.A, run.c), (Unit.AxisX[Unit.EditNum].Position, Unit.AxisZ[Unit.EditNum].Position, Unit.AxisA[1].Position, Unit.AxisC[1].Position));

            // With a camera running, the camera box steps down to 0 (no channel) and back without a fault.
            CameraTests.Start();
            // Sets the camera box to 0, meaning no channel, and back to 1; the test passes if
            // neither assignment throws.
            panel.c_NdividualImage1.TextStr = 0;
            panel.c_NdividualImage1.TextStr = 1;
        }

        [Fact]
        public void AThicknessMeasurementIsInsertedSavedReadBackAndRun()
        {
            DisArcEdit edit = NewEditor(106);
            // Index 3 is the fixed-control program, the only one this test expects to offer the
            // thickness insert.
            edit.toolStripComboBox1.SelectedIndex = 3; // the fixed-control program shows the thickness insert
            // The menu item is a private field, read by reflection; Available proves the editor
            // shows it for this program type.
            var item = (ToolStripMenuItem)typeof(DisArcEdit).GetField("toolStripMenuItem18", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
            Assert.True(item.Available);
            edit.treeView1.SelectedObject = edit.treeView1.Nodes[0].Nodes.Last();
            AnswerOk(item.PerformClick);
            edit.treeView1.Nodes[0].Nodes[1].Nodes.First(n => n.Name == "Angle").Value = 90.0;
            edit.Write_db();
            var t = (DispensingArc.DJ_ThkMeas)Unit.GetCommands(Unit.EditNum)[1];
            Assert.Equal(90.0, t.Angle);

            // The run probes the point at the step's angle on its circle and sets the start's height gauge there.
            HeightGauge.Gauge.Height[0] = 0.02;
            // Clearing Altimetry first means the asserted 0.02 can only come from this run's
            // probe.
            Unit.Altimetry = default;
            Assert.True(RunEdited());
            Assert.Equal(0.02, Unit.Altimetry.Value);
            // At 90° the probe point lies on the circle at y = Diameter / 2, and the last queued
            // move goes there.
            Assert.Equal(t.Diameter / 2, ProCon.Group(Unit.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>().Last().position.y, 9);
        }

        [Fact]
        public void EditingCommandsChangeTheTreeAndUndoRedoRestoreIt()
        {
            DisArcEdit edit = NewEditor(102);
            Insert(edit, "BAddVision_Click", "BAddAOIVision_Click");
            List<TreeListNode> Steps() => edit.treeView1.Nodes[0].Nodes.ToList();
            // Rows start as Init, Vision, AOI; every expected order below is built from these
            // three names.
            string[] s = Steps().Select(n => n.Name).ToArray(); // Init, Vision, AOI
            string Names() => string.Join(",", Steps().Select(n => n.Name));
            void Do(string handler, int row)
            {
                edit.treeView1.SelectedObject = Steps()[row];
                Application.DoEvents();
                AnswerOk(() => Call(edit, handler, null, EventArgs.Empty));
            }
            // Copy and paste on row 1 duplicate Vision; MoveUp on row 3 then moves AOI above the
            // copy, giving Init, V, AOI, V.
            Do("Copy_Click", 1);
            Do("ToolStripButton1_Click", 1); // paste after the selection
            Assert.Equal(string.Join(",", s[0], s[1], s[1], s[2]), Names());
            Do("MoveUp_Click", 3);
            Assert.Equal(string.Join(",", s[0], s[1], s[2], s[1]), Names());
            Do("DisableNodes_Click", 2);
            Assert.False(Steps()[2].Enabled);
            // The disabled AOI at row 2 is deleted; Undo brings back the four-step order and Redo
            // removes AOI again.
            Do("Delete_Click", 2);
            Assert.Equal(string.Join(",", s[0], s[1], s[1]), Names());
            Do("Undo_Click", 1);
            Assert.Equal(string.Join(",", s[0], s[1], s[2], s[1]), Names());
            Do("Redo_Click", 1);
            Assert.Equal(string.Join(",", s[0], s[1], s[1]), Names());
            // Pasting the same clipboard twice puts two separate steps in the tree.
            Do("ToolStripButton1_Click", 1);
            Do("ToolStripButton1_Click", 1);
            // Different node objects show that each paste builds its own copy instead of inserting
            // the same node twice.
            Assert.NotSame(Steps()[2], Steps()[3]);
        }

        [Fact]
        public void BacktrackVariantsRetractAlongTheirPath()
        {
            // The circle is run straight on the unit after Init, with no editor, so only the
            // trajectory code is involved.
            PLC.PLCRun = true;
            Unit.DJINIT[0].Init(Unit);
            var c = new DispensingArc.DJ_Circular();
            c.Init(Unit);
            c.BacktrackGap = 0.5;
            c.BacktrackLength = 20;
            // (C change, Z change) of each move after the dispense, up to the lift to the wait height.
            var expected = new Dictionary<Trajectory.BacktrackType, (double, double)[]>
            {
                { Trajectory.BacktrackType.BackCross, new[] { (-20.0, -0.5) } },
                { Trajectory.BacktrackType.PlaneCross, new[] { (0.0, -0.5), (-20.0, 0.0) } },
                { Trajectory.BacktrackType.BackForward, new[] { (20.0, -0.5) } },
                { Trajectory.BacktrackType.PlaneForward, new[] { (0.0, -0.5), (20.0, 0.0) } },
                { Trajectory.BacktrackType.None, new[] { (0.0, -0.5) } },
            };
            foreach (var pair in expected)
            {
                ProCon.Reset();
                c.BacktrackType = pair.Key;
                c.Circular(0, 1, 0, Unit);
                var moves = ProCon.Group(Unit.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>().Where(m => m.axis_mask == 36).ToList();
                // Finds the move that reaches the end of the circle, start + DisAngle + both
                // extensions; the + 1 skips its second copy.
                int end = moves.FindIndex(m => m.position.c == c.C + c.DisAngle + c.OnExtends + c.OffExtends) + 1; // the end point is queued twice
                // Takes the expected retract moves plus one more, the lift to the wait height.
                var steps = moves.Skip(end + 1).Take(pair.Value.Length + 1).ToList();
                var prev = moves[end];
                for (int i = 0; i < pair.Value.Length; i++)
                {
                    // Z is rounded to 6 places so that floating-point noise does not break the
                    // tuple comparison; BackCross, for example, must give (−20, −0.5).
                    Assert.Equal(pair.Value[i], (steps[i].position.c - prev.position.c, Math.Round(steps[i].position.z - prev.position.z, 6)));
                    prev = steps[i];
                }
                // The final move lifts to Z_WaitPosition above the camera height without turning
                // C.
                Assert.Equal(c.Z_WaitPosition + Unit.CamPos_Z(0), steps.Last().position.z, 6);
                Assert.Equal(prev.position.c, steps.Last().position.c);
            }
        }

        [Fact]
        public void ZOffsetIsInterpolatedBetweenThe30DegreePresetsAndWraps()
        {
            var c = new DispensingArc.DJ_Circular();
            c.Init(Unit);
            c.Z_Offset[2] = 0.2;
            c.Z_Offset[3] = 0.4;
            c.Z_Offset[11] = 0.6;
            // Presets sit every 30°: 75° is halfway between index 2 at 60° (0.2) and index 3 at
            // 90° (0.4), giving 0.3, and 795° wraps back to 75°.
            Assert.Equal(0.3, c.Get_Z_Offset(75), 9);
            Assert.Equal(0.3, c.Get_Z_Offset(75 + 720), 9);
            // 345° lies halfway between index 11 at 330° (0.6) and 360°, which wraps to index 0;
            // 0.3 means preset 0 is left at 0 by Init.
            Assert.Equal(0.3, c.Get_Z_Offset(345), 9);
            Assert.Equal(0.6, c.Get_Z_Offset(330), 9);
        }

        [Fact]
        public void PauseResumeAndStopDuringARun()
        {
            DisArcEdit edit = NewEditor(103);
            Insert(edit, "BAddCircular_Click", "BAddVision_Click");
            edit.Write_db();
            ProCon.Reset();
            // With AutoRun off, ProCon keeps the sent moves queued, so the run stays busy and can
            // be paused.
            ProCon.AutoRun = false;
            try
            {
                PLC.PLCRun = true;
                Bit.UseNum = Unit.EditNum;
                Assert.True(Unit.Run(0, 1));
                var sw = Stopwatch.StartNew();
                // Waits up to 5 s for status flag 2 of head 0, which the test takes as the sign
                // that the run has reached the moving phase.
                while (!Unit.S[0][2] && sw.ElapsedMilliseconds < 5000) { Thread.Sleep(10); }
                Assert.True(Unit.S[0][2]);
                Assert.NotEmpty(ProCon.Group(Unit.GroupIndex).Queue);
                // Pause closes the valve and holds the group; Resume restores both.
                Unit.Valve[0].Out = true;
                Unit.Pause(0);
                Assert.True(ProCon.Group(Unit.GroupIndex).Paused);
                Assert.False(Unit.Valve[0].Out);
                Unit.Resume(0);
                Assert.False(ProCon.Group(Unit.GroupIndex).Paused);
                Assert.True(Unit.Valve[0].Out);
                Unit.Stop(0);
                Assert.True(WaitIdle());
                Assert.Empty(ProCon.Group(Unit.GroupIndex).Queue);
                // Stop clears every status flag of head 0, empties the group's queue and closes
                // the valve.
                Assert.DoesNotContain(true, Unit.S[0]);
                Assert.False(Unit.Valve[0].Out);
            }
            finally
            {
                // AutoRun is restored even if an assertion fails, or every later run would hang on
                // its queue.
                ProCon.AutoRun = true;
            }
        }
    }
}
