using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using IxroNix.Control.Main;
using IxroNix.Dispensing.DisArcAoi;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.YKM;
using QuintinAvision;
using Xunit;
using YKCat2;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;
    using Aoi = IxroNix.Dispensing.DisArcAoi.DispensingArcAoi;

    /// <summary>
    /// xUnit runs the tests of one collection one after another. These tests share the static card,
    /// PLC and camera state, so they are kept from overlapping.
    /// </summary>
    [Collection("Machine")]
    public class AoiTests : IDisposable
    {
        static readonly Aoi Unit;
        /// <summary>
        /// Each Set releases exactly one WaitOne and then resets. A completion that is never waited
        /// for would let the next WaitOne return at once.
        /// </summary>
        static readonly AutoResetEvent Complete = new AutoResetEvent(false);
        static Aoi.DJ_ALM Alarm;

        static AoiTests()
        {
            string old = Base.AppDataPath;
            // A fresh folder per run ("N" gives the Guid as 32 hex digits), so the unit's program
            // database starts empty. The old path is restored once the unit exists.
            Base.AppDataPath = Path.Combine(Path.GetTempPath(), "AoiTests" + Guid.NewGuid().ToString("N"));
            try { Unit = MakeUnit(); }
            finally { Base.AppDataPath = old; }
            Start.Connect(Unit, 0);
            CameraTests.Start();
            Unit.VisionSimulation = true;
            // Alarm is written before Set, so a test that wakes from WaitOne reads this run's
            // alarm.
            Unit.DisComplete += (dis, alm) => { Alarm = alm; Complete.Set(); };
            PLC.Work -= Unit.WorkEx1; // other modules' units share group numbers; the test calls the scan step itself
        }

        public AoiTests()
        {
            PLC.User = PLC.UserClass.Engineer;
            PLC.Manual[Unit.ProgramNum] = true;
            PLC.PLCRun = true;
            // Only this group's record is cleared, so each test asserts on its own commands. The
            // stub's queue and position are kept.
            ProCon.Group(Unit.GroupIndex).Sent.Clear();
            // One empty result lets the vision step find something. The first test clears it to
            // make the camera find nothing.
            Camera.Cam.cloneobject.visionOperates[Unit.CameraNum].RunResults = new List<VisionResult> { new VisionResult() };
        }

        public void Dispose() => PLC.PLCRun = false;

        /// <summary>The unit and its program database are made under the test's data folder.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Aoi MakeUnit()
        {
            Aoi.Dis.Add(new Aoi("ArcAoi1"));
            return Aoi.Dis[Aoi.Dis.Count - 1];
        }

        /// <summary>Runs the editor for product id in a window, answering its question boxes with OK and its number pad with 0.3.</summary>
        static void Edit(long id, Action<DisArcAoiEdit> act)
        {
            // Each test uses its own product id, so their saved programs stay apart.
            PLC.CurrentID = id;
            using (Form form = new Form { Width = 800, Height = 600 })
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // ShowDialog keeps pumping messages, so this tick still runs while a dialog is
                // open and can answer it.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f =>
                {
                    if (f is IxroNix.Control.Forms.NumPadForm pad) { pad.Controls.Find("value", true)[0].Text = "0.3"; pad.Confirm(); }
                    else { f.DialogResult = DialogResult.OK; }
                });
                timer.Start();
                DisArcAoiEdit edit = new DisArcAoiEdit { Dis = Unit, Dock = DockStyle.Fill };
                form.Controls.Add(edit);
                form.Show();
                edit.Init();
                // The first command under the root is selected, and inserts go after it.
                edit.treeView1.SelectedObject = edit.treeView1.Nodes[0].Nodes[0];
                try { act(edit); }
                finally { Base.NumPad.DialogResult = DialogResult.None; }
            }
        }

        /// <summary>Inserts after the selected command: 1 Vision, 2 AOI, 3 Altimetry, 4 Calculate, 5 LineAOI.</summary>
        static void Insert(DisArcAoiEdit edit, params int[] items)
        {
            foreach (int item in items)
            {
                edit.menuInsert.DropDownItems[item].PerformClick();
                // Lets the message loop finish the click's work before the next insert.
                Application.DoEvents();
            }
        }

        static List<TreeListNode> ReadBack()
        {
            using (DisArcAoiEdit edit = new DisArcAoiEdit { Dis = Unit })
            {
                edit.Read_db();
                return edit.treeView1.Nodes[0].Nodes.ToList();
            }
        }

        /// <summary>Init, LineAOI, Vision, AOI (camera job 7), Calculate, Altimetry, saved.</summary>
        static void Build(long id) => Edit(id, edit =>
        {
            Insert(edit, 5, 1, 2, 4, 3);
            // Nodes[3] is the AOI command (after Initialize, LineAOI, Vision). Job 7 is checked
            // later through cam.Jobnumber().
            edit.treeView1.Nodes[0].Nodes[3].Nodes.First(n => n.Name == "T_Num").Value = 7;
            edit.Write_db();
        });

        [Fact]
        public void ProgramInsertedInEditorIsSavedReadBackAndRun()
        {
            Build(4711);
            List<TreeListNode> program = ReadBack();
            Assert.Equal(new[] { "Initialize", "LineAOI", "Visual Photography", "AOI", "Mechanical Coordinate Calculation", "Collision Height" }, program.Select(n => n.Name));
            Assert.Equal(7, program[3].Nodes.First(n => n.Name == "T_Num").Value);

            // 0.1 lets this run pass. The next test's 0.5 gives 碰高失败.
            HeightGauge.Gauge.Height[0] = 0.1;
            VisionOperate cam = Camera.Cam.cloneobject.visionOperates[Unit.CameraNum];
            Assert.True(Unit.Run());
            // Run returns before the program ends; DisComplete signals the end.
            Assert.True(Complete.WaitOne(10000));
            Assert.Equal(Aoi.DJ_ALM.无报警, Alarm);
            // The sweep: four lines (start XYZAC at C 0/90/180/270, end XYZ), then the lift.
            var sweep = ProCon.Group(Unit.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>().Where(m => m.mark == 1).ToList();
            // 9 = 4 lines × (start + end) + 1 lift.
            Assert.Equal(9, sweep.Count);
            // 0x2F sets bits 0, 1, 2, 3 and 5 (x, y, z, a, c), so only the line starts are picked.
            // Rounding drops floating-point noise from the angle maths.
            Assert.Equal(new[] { 0.0, 90, 180, 270 }, sweep.Where(m => m.axis_mask == 0x2F).Select(m => Math.Round(m.position.c, 6)));
            Assert.Equal(7, cam.Jobnumber());
            Assert.True(Unit.CCD_Pos_List.Bit_Base[0].OK);
            Assert.Equal(0.1, Unit.CCD_Pos_List.Bit_Base[0].Zp);

            // The camera finds nothing: the AOI step stops the run.
            cam.RunResults.Clear();
            Assert.True(Unit.Run());
            Assert.True(Complete.WaitOne(10000));
            Assert.Equal(Aoi.DJ_ALM.图像处理失败, Alarm);
        }

        [Fact]
        public void HeightOutsideToleranceStopsTheRunStartedByRunEn()
        {
            Build(4712);
            HeightGauge.Gauge.Height[0] = 0.5;
            // RunEn is the start request. WorkEx1 takes it, clears it and starts the run.
            YK_Controler.DisBase.Bit_Base[Unit.GroupIndex].RunEn = true;
            Unit.WorkEx1();
            Assert.False(YK_Controler.DisBase.Bit_Base[Unit.GroupIndex].RunEn);
            Assert.True(Complete.WaitOne(10000));
            Assert.Equal(Aoi.DJ_ALM.碰高失败, Alarm);
            Assert.False(Unit.CCD_Pos_List.Bit_Base[0].OK);
            Assert.False(YK_Controler.DisBase.Bit_Base[Unit.GroupIndex].Busy);
        }

        [Fact]
        public void EditorMovesUndoesDisablesAndGoesToTheSelectedCommand()
        {
            Edit(4713, edit =>
            {
                Insert(edit, 1, 3);
                Func<string> names = () => string.Join(",", edit.treeView1.Nodes[0].Nodes.Select(n => n.Name));
                Func<object> tolerance = () => edit.treeView1.Nodes[0].Nodes.First(n => n.Name == "Collision Height").Nodes.First(n => n.Name == "Tolerance").Value;
                // A double-click on the value opens the number pad; 0.3 is entered.
                edit.treeView1.Nodes[0].Nodes[2].Expand();
                var cell = edit.treeView1.ModelToItem(edit.treeView1.Nodes[0].Nodes[2].Nodes.First(n => n.Name == "Tolerance")).Bounds;
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(edit.treeView1, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + cell.Height / 2, 0) });
                Assert.Equal(0.3, tolerance());
                edit.btnMoveUp.PerformClick();
                Assert.Equal("Initialize,Collision Height,Visual Photography", names());
                // The first undo reverts the move. The second reverts the pad entry, back to the
                // default 0.2.
                edit.btnUndo.PerformClick();
                Assert.Equal("Initialize,Visual Photography,Collision Height", names());
                edit.btnUndo.PerformClick();
                Assert.Equal(0.2, tolerance());
                edit.btnRedo.PerformClick();
                edit.btnRedo.PerformClick();
                Assert.Equal("Initialize,Collision Height,Visual Photography", names());
                Assert.Equal(0.3, tolerance());

                TreeListNode height = edit.treeView1.Nodes[0].Nodes[1];
                height.Nodes.First(n => n.Name == "X").Value = 5.0;
                edit.treeView1.SelectedObject = height;
                Application.DoEvents();
                edit.contextMenu.Items.Cast<ToolStripItem>().ElementAt(15).PerformClick(); // disable
                edit.Write_db();
                Assert.False(ReadBack()[1].Enabled);

                Unit.Go = true;
                // The expected X is 5.0 plus OriginPos.X and MoveOffset.X[1]; for example 10 and 2
                // give 17.0.
                Assert.Equal(5.0 + Unit.OriginPos.X + Unit.MoveOffset.X[1], ProCon.Group(Unit.GroupIndex).Position.x);
                Unit.Go = false;
            });
        }
    }
}
