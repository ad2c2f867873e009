/*
 * Drives the Kuka dispensing editor form through its toolbar items, keys and mouse events as an
 * operator would. Taught points come from a KukaRobot object whose reported pose the test sets
 * before each teach. The tests then check the generated Dispense.src file, the saved and reloaded
 * program, undo and redo, batch edits, copying to another unit and input through the number pad.
 * The constructor points the app data path at a fresh temp folder, sets PLC globals, registers one
 * unit with valve 3 and opens the form. Dispose closes the form and restores those globals, so
 * each test starts from an empty program. Add appends each taught step after the last one, which
 * is why the tests can address steps by their position.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Kuka;
using IxroNix.Dispensing.Main;
using Xunit;
using K = IxroNix.Dispensing.Kuka.DispensingKuka;
using XYZ = Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    [Collection("Machine")]
    public class KukaTests : IDisposable
    {
        /// <summary>
        /// The Guid makes the folder unique for each test instance; Dispose deletes it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "KukaTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can put back the global path and the working directory.
        /// </summary>
        private readonly string oldFolder = IxroNix.Control.Main.Base.AppDataPath, oldDirectory = Environment.CurrentDirectory;
        /// <summary>
        /// The base angles 10, 20 and 30 are added to the taught A, B and C in the generated file.
        /// </summary>
        private readonly KukaRobot robot = new KukaRobot { R_IsConnect = true, R_BaseA = 10, R_BaseB = 20, R_BaseC = 30 };
        private readonly K kuka;
        private readonly DisFormKuka form = new DisFormKuka();
        private readonly DisEditKuka edit;

        public KukaTests()
        {
            IxroNix.Control.Main.Base.AppDataPath = folder;
            // The simulation program is started by name from the program's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(folder, "CacheJob", "Dispensing"));
            PLC.CurrentID = 7;
            PLC.PLCRun = true;
            PLC.User = PLC.UserClass.Engineer;
            PLC.Runing = true;
            K.Dis_db = new Dis_db("DisKuka_DB", 1);
            // Generated files are read back from this Out folder.
            kuka = new K { Robot = robot, DisPath = Path.Combine(folder, "Out") + Path.DirectorySeparatorChar };
            kuka.Valve.Add(3);
            kuka.ValveEN = true;
            K.Dis.Add(kuka);
            kuka.SubNo = 1;
            edit = form.DisEdit;
            edit.Dis = kuka;
            form.Show();
            // Switches teaching to the robot's reported pose; one test clicks the item again to
            // switch it off.
            Click("toolStripRobotPose");
        }

        public void Dispose()
        {
            form.CloseForm();
            K.Dis.Clear();
            PLC.User = PLC.UserClass.Automatic;
            PLC.Runing = false;
            IxroNix.Control.Main.Base.AppDataPath = oldFolder;
            Environment.CurrentDirectory = oldDirectory;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        /// <summary>Lets the editor's rights timer set which controls are enabled for the current selection.</summary>
        private static void Rights()
        {
            // Twice: the selection change is posted (as in ObjectListView), then the rights timer reads it.
            for (int i = 0; i < 2; i++) { System.Threading.Thread.Sleep(150); Application.DoEvents(); }
        }

        /// <summary>Clicks a control of the editor; message boxes it opens are answered OK.</summary>
        private void Click(string item)
        {
            // PerformClick runs synchronously, so any message box it opens would block the test;
            // this timer ticks inside the dialog's message loop and answers every modal form OK.
            var timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            timer.Start();
            try { Item(item).PerformClick(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// The editor's items are non-public fields, so they are looked up by name through
        /// reflection.
        /// </summary>
        private ToolStripItem Item(string name) => (ToolStripItem)typeof(DisEditKuka).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(edit);

        /// <summary>
        /// Every taught pose has A, B, C = 1, 2, 3; only X, Y and Z vary.
        /// </summary>
        private void Add(string item, double x = 0, double y = 0, double z = 0)
        {
            robot.R_Point = new XYZABCPosition(x, y, z, 1, 2, 3);
            Click(item);
            // Selecting the new last step makes the next teach append after it.
            edit.treeView1.Expand(edit.treeView1.Nodes[0]);
            edit.treeView1.SelectedObject = Step(edit.treeView1.Nodes[0].Nodes.Count - 1);
        }

        /// <summary>
        /// Calls the protected OnKeyDown directly, as if the key had been pressed in the tree.
        /// </summary>
        private void Key(Keys keys) => typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit.treeView1, new object[] { new KeyEventArgs(keys) });

        private string[] Names() => edit.treeView1.Nodes[0].Nodes.Select(n => n.Name).ToArray();

        private TreeListNode Step(int i) => edit.treeView1.Nodes[0].Nodes[i];

        /// <summary>
        /// Builds ten steps. Step 1 is the orbit-track start that carries the array settings, and
        /// Step 6 is the curve that the calling test reopens.
        /// </summary>
        private string[] MakeAndGenerate()
        {
            Add("toolStripInit");
            Add("toolStripOrbitTrackStart");
            Add("toolStripRegionStart", 100, 0, 5);
            Add("工艺包ToolStripMenuItem");
            Add("toolStripLine", 150, 0, 5);
            Add("arc", 160, 30, 5);
            Add("toolStripCurve", 190, 40, 5);
            Add("toolStripRegionEnd");
            Add("toolStripDotItem", 50, 50, 0);
            Add("toolStripOrbitTrackEnd");
            // The array runs twice, 10 mm apart in X.
            TreeListNode array = Step(1);
            // The count, the enable grid and the offset grid are all set for 2 by 1 cells.
            array.Nodes.First(n => n.Name == "#30730").Value = 2;
            array.Nodes.First(n => n.Name == "#8204").Value = new bool[2, 1] { { true }, { true } };
            array.Nodes.First(n => n.Name == "#7402").Value = new Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ[2, 1];
            array.Nodes.First(n => n.Name == "B").Nodes.First(n => n.Name == "#27198").Value = 10d;
            Click("toolStripSave");
            // Generation writes Dispense.src into the unit's DisPath.
            Click("toolStripToOutputFile");
            return File.ReadAllLines(Path.Combine(kuka.DisPath, "Dispense.src"));
        }

        [Fact]
        public void ProgramMadeInTheEditorGeneratesTheRobotFile()
        {
            string[] src = MakeAndGenerate();
            Assert.True(robot.S_PathOK);
            Assert.False(robot.S_PathNG);
            Assert.Equal("END;", src.Last());
            // Taught poses, the base angles added (A = C + 10, B = A + 20, C = B + 30), in program order.
            int Line(string text, int from = 0) => Array.FindIndex(src, from, l => l.Contains(text));
            int start = Line("0 SLIN X=100.00 Y=0.00 Z=5.00 A=13.00 B=21.00 C=32.00");
            // Each later find starts from the previous match, so the indices prove the order and
            // not just that the lines are present.
            int valve = Line(";阀动作:0,0,0,TRUE,100", start);
            int line = Line("0 SLIN X=150.00 Y=0.00 Z=5.00", valve);
            int arc = Line("0 SCIRC X=161.00 Y=31.00 Z=5.00", line);
            int curve = Line("0 SPL X=190.00 Y=40.00 Z=5.00", arc);
            // The closing valve action is searched from the arc, and the order check below then
            // requires it to come before the curve.
            int close = Line(";阀动作:0,0,-1,FALSE,0", arc);
            int dot = Line("0 SLIN X=50.00 Y=50.00 Z=0.00", curve);
            // The array's second pass repeats the path at X 100 + 10.
            int again = Line("0 SLIN X=110.00 Y=0.00 Z=5.00", dot);
            Assert.True(start > 0 && valve > start && line > valve && arc > line && close > arc && curve > close && dot > curve && again > dot, string.Join("\n", src));
            // The speed setting is written on the line directly before the line move.
            Assert.Equal("$VEL.CP = 0.01", src[line - 1]);
            // The valve opens once per array pass, so twice.
            Assert.Equal(2, src.Count(l => l == "$OUT[0] = TRUE"));
            Assert.True(Line("0 SLIN X=60.00 Y=50.00 Z=0.00", again) > again);
            // The GTC pass collects the dot positions for the height scan, once per array repeat.
            Assert.True(kuka.GTC_Ex());
            // The dot at X 50 is collected once per pass, giving 50 and then 60.
            Assert.Equal(new[] { 50d, 60d }, kuka.GTC_Obj.Select(v => v.X).ToArray());
            // The curve replayed by the array keeps its drawn contours and sits in the scene once.
            typeof(DisEditKuka).GetMethod("RefreshViewport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, null);
            // The curve step's Tag holds its 3D overlay group, which must be in the viewport
            // exactly once even though the array replays the curve.
            var curveGroup = (global::PLC.Viewport.Overlay.Overlay3D)Step(6).Tag;
            Assert.True(curveGroup.Count > 0);
            Assert.Equal(1, Enumerable.Range(0, edit.View3D.Overlays.Default.Count).Count(k => edit.View3D.Overlays.Default[k] == curveGroup));

            // The robot takes the path on a scan; a curve point added through the menu, speed 30, is generated
            // a second time and read back.
            PLC.Scan();
            edit.treeView1.Expand(Step(6));
            edit.treeView1.SelectedObject = Step(6).Nodes[0];
            robot.R_Point = new XYZABCPosition(200, 45, 5, 1, 2, 3);
            Rights();
            Click("toolStripAddPointItem");
            // The speed node is found by its displayed text. The speed of 30 appears in the file
            // as $vel_set = 0.03.
            Step(6).Nodes[0].Nodes.Last().Nodes.First(n => n.Text == DisLanguage.SpeedMessage.String).Value = 30d;
            Click("toolStripSave");
            Rights();
            Click("toolStripToOutputFile");
            Assert.Contains(File.ReadAllLines(Path.Combine(kuka.DisPath, "Dispense.src")), l => l.StartsWith("0 SPL X=200.00 Y=45.00 Z=5.00") && l.EndsWith("$vel_set = 0.03"));
            edit.Read_db();
            // Position[1] is the point added after the curve's original taught point.
            Assert.Equal(30d, ((K.DJ_Curve)K.GetObject(Step(6), kuka)).Position[1].Vel);
            // A curve whose points were all removed still closes the block it opens.
            Step(6).Nodes[0].Nodes.Clear();
            Click("toolStripSave");
            PLC.Scan();
            Click("toolStripToOutputFile");
            src = File.ReadAllLines(Path.Combine(kuka.DisPath, "Dispense.src"));
            Assert.Equal("#27590", src[Array.IndexOf(src, "#104238") + 1]);
        }

        [Fact]
        public void MultiPointLineWithHeightFollowingRunsOnFromItsLastPoint()
        {
            Add("toolStripInit");
            Add("toolStripRegionStart", 100, 0, 5);
            Add("工艺包ToolStripMenuItem");
            Add("toolStripLine", 150, 0, 5);
            Add("ArcPathToolStripMenuItem", 200, 0, 5);
            edit.treeView1.Expand(Step(4));
            edit.treeView1.SelectedObject = Step(4).Nodes[0];
            robot.R_Point = new XYZABCPosition(250, 0, 5, 1, 2, 3);
            Rights();
            Click("toolStripAddPointItem");
            Add("toolStripRegionEnd");
            Click("toolStripSave");
            kuka.GTC_EN = true;
            Assert.True(kuka.GTC_Ex());
            Click("toolStripToOutputFile");
            // Split into steps, the multi-point line goes on from the line's end (X 150) and
            // each step runs on from the one before; its last segment is kept as the last move.
            string[] block = File.ReadAllLines(Path.Combine(kuka.DisPath, "Dispense.src")).SkipWhile(l => !l.Contains("3-基础连续线运动")).TakeWhile(l => !l.Contains("结束 多段线运动")).ToArray();
            // Reads the X value after the 9-character prefix "0 SLIN X=" up to the next space;
            // invariant culture parses the dot decimals the file uses.
            double[] x = new[] { 150d }.Concat(block.Where(l => l.StartsWith("0 SLIN X=")).Select(l => double.Parse(l.Substring(9, l.IndexOf(' ', 9) - 9), System.Globalization.CultureInfo.InvariantCulture))).ToArray();
            // More than three values, each larger than the one before, starting from the line's X
            // 150.
            Assert.True(x.Length > 3 && x.Zip(x.Skip(1), (a, b) => b > a).All(up => up), string.Join(" ", x));
            Assert.Equal(200, kuka.EndObj.Points[0].Position.X, 2);
        }

        [Fact]
        public void ProgramWithoutInitFirstIsRejected()
        {
            // Init is taught after a region start, so it is not the first step.
            Add("toolStripRegionStart", 100, 0, 5);
            Add("toolStripInit");
            typeof(DisEditKuka).GetMethod("RefreshViewport", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, null);
            // The viewport refresh reports the format error in the first status bar item.
            Assert.Equal("#CheckDJ_DJ0_DataFormatError", edit.StatusStrip1.Items[0].Text);
            Click("toolStripToOutputFile");
            // Generation is refused: S_PathNG is set and no file is written.
            Assert.True(robot.S_PathNG);
            Assert.False(File.Exists(Path.Combine(kuka.DisPath, "Dispense.src")));
        }

        [Fact]
        public void ProgramIsSavedAndReadBack()
        {
            Add("toolStripInit");
            Add("toolStripRegionStart", 100, 0, 5);
            Add("toolStripLine", 150, 0, 5);
            Add("toolStripRegionEnd");
            // Step 2 is the line; its disabled flag must survive both the database and the file
            // round trip.
            Step(2).Enabled = false;
            Click("toolStripSave");
            string file = Path.Combine(folder, "prog.kuka");
            edit.Write_file(file);
            edit.treeView1.Nodes[0].Nodes.Clear();
            edit.Read_db();
            // The init step is stored under the name "m".
            Assert.Equal(new[] { "m", "DJ_Start", "Line", "DJ_End" }, edit.treeView1.Nodes[0].Nodes.Select(n => n.Name).ToArray());
            Assert.False(Step(2).Enabled);
            Assert.Equal(150d, Step(2).Nodes.First(n => n.Name == "X").Value);
            edit.treeView1.Nodes[0].Nodes.Clear();
            edit.Read_file(file);
            Assert.Equal(4, edit.treeView1.Nodes[0].Nodes.Count);
            // A multi-point line whose points were all removed still loads.
            TreeListNode lines = new K.DJ_Lines().ToNode(kuka);
            lines.Nodes[0].Nodes.Clear();
            Assert.True(new K.DJ_Lines().ToObj(lines));
        }
    
        [Fact]
        public void EditingCommandsChangeTheProgramAndUndoRestoresIt()
        {
            Add("toolStripInit");
            Add("toolStripRegionStart", 100, 0, 5);
            Add("toolStripLine", 150, 0, 5);
            Add("toolStripRegionEnd");
            edit.treeView1.SelectedObject = Step(2);
            Click("toolStripCopy");
            Click("toolStripStick");
            // The copied line is pasted after the selected one.
            Assert.Equal(new[] { "m", "DJ_Start", "Line", "Line", "DJ_End" }, Names());
            // A second paste of the same copy inserts its own command, not the one pasted before.
            Click("toolStripStick");
            Assert.NotSame(Step(3), Step(4));
            // Drops the second paste, leaving one pasted line at index 3.
            edit.treeView1.Nodes[0].Nodes.RemoveAt(3);
            PLC.回零完成[kuka.ProgramNum] = true; // homed, as the start sets the axes
            edit.treeView1.SelectedObject = Step(3);
            // Each Rights call lets the editor update item states after the selection or enabled
            // flag changes, before the next command is used.
            Rights();
            // Teach position is usable on a taught step before its menu opens.
            Assert.True(Item("toolStripTeachPositionItem").Enabled);
            Click("toolStripDisableItem");
            Assert.False(Step(3).Enabled);
            Rights();
            // Ctrl+U enables the step and Ctrl+R disables it again, as the asserts show.
            Key(Keys.Control | Keys.U);
            Assert.True(Step(3).Enabled);
            Rights();
            Key(Keys.Control | Keys.R);
            Assert.False(Step(3).Enabled);
            Click("toolStripUndo");
            Assert.True(Step(3).Enabled);
            Click("toolStripRedo");
            Assert.False(Step(3).Enabled);
            edit.treeView1.SelectedObject = Step(4);
            Rights();
            // Step 4 is DJ_End; Ctrl+Up swaps it with the line above.
            Key(Keys.Control | Keys.Up);
            Assert.Equal(new[] { "m", "DJ_Start", "Line", "DJ_End", "Line" }, Names());
            edit.treeView1.SelectedObject = Step(4);
            Click("toolStripDel");
            Assert.Equal(new[] { "m", "DJ_Start", "Line", "DJ_End" }, Names());
            // With the robot pose switched off, a new point takes the pose of the selected command.
            Click("toolStripRobotPose");
            edit.treeView1.SelectedObject = Step(1);
            // Region start (X 100) is selected, so the new move step inserted after it takes X 100
            // instead of the robot pose.
            Click("toolStripMoveItem");
            Assert.Equal(100d, Step(2).Nodes.First(n => n.Name == "X").Value);
        }

        [Fact]
        public void BatchChangeMovesTheStepsAndTheArrayGridResetsItsOffsets()
        {
            foreach (string item in new[] { "toolStripInit", "toolStripOrbitTrackStart", "toolStripRegionStart", "toolStripLine", "toolStripRegionEnd", "toolStripOrbitTrackEnd" })
            {
                // Every step is taught at X 10.
                Add(item, 10);
            }
            BatchTests.With<BatchChangeForm>(f => BatchTests.Batch(f, BatchChangeForm._Option.X偏移, 1.5m), () => EditorHost.Answer(DialogResult.OK, Item("SetSpeedToolStripMenuItem").PerformClick));
            // Only region start and line have an X node; 10 + 1.5 gives 11.5, and the other steps
            // show null.
            Assert.Equal(new object[] { null, null, 11.5, 11.5, null, null }, edit.treeView1.Nodes[0].Nodes.Select(n => n.Nodes.FirstOrDefault(c => c.Name == "X")?.Value));
            // C (taught as 3) wraps below 0 to the top of its 0..360 range.
            BatchTests.With<BatchChangeForm>(f => BatchTests.Batch(f, BatchChangeForm._Option.C偏移, -5m), () => EditorHost.Answer(DialogResult.OK, Item("SetSpeedToolStripMenuItem").PerformClick));
            // 3 − 5 = −2, which wraps to 358.
            Assert.Equal(358d, Step(3).Nodes.First(n => n.Name == "C").Value);

            // OK in the array's grid, answered Yes, resets the array's offsets.
            ((XYZ[,])Step(1).Nodes.First(n => n.Name == "#7402").Value)[0, 0].X = 0.5;
            edit.treeView1.ExpandAll();
            // Double-clicking the array's enable grid row opens the cell grid form.
            System.Drawing.Rectangle row = edit.treeView1.ModelToItem(Step(1).Nodes.First(n => n.Name == "#8204")).Bounds;
            BatchTests.With<EnableSelectForm>(f =>
            {
                EditorHost.Answer(DialogResult.Yes, BatchTests.Field<ToolStripItem>(f, "okButton").PerformClick);
                f.Close();
            }, () => BatchTests.Mouse(edit.treeView1, "DoubleClick", row.Location + new System.Drawing.Size(5, 5)));
            Assert.Equal(0.0, ((XYZ[,])Step(1).Nodes.First(n => n.Name == "#7402").Value)[0, 0].X);

            // With every cell of the array off, the program read back draws without an error box.
            Step(1).Nodes.First(n => n.Name == "#8204").Value = new bool[1, 1];
            Click("toolStripSave");
            int boxes = 0;
            var timer = new Timer { Interval = 20 };
            // Counts every modal form that opens while the program is read back; the test expects
            // none.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { boxes++; f.DialogResult = DialogResult.OK; });
            timer.Start();
            try { edit.Read_db(); }
            finally { timer.Dispose(); }
            Assert.Equal(0, boxes);
        }

        [Fact]
        public void ProgramIsCopiedToAnotherUnit()
        {
            var other = new K { Robot = robot };
            K.Dis.Add(other);
            Add("toolStripInit");
            Add("toolStripRegionStart", 100, 0, 5);
            // Index 1 in K.Dis is the second unit, registered after the first.
            edit.CopyTo(1);
            other.Read_db();
            // The second unit reads the copied steps from its own database.
            Assert.Equal(new[] { "m", "DJ_Start" }, other.DataRow.Nodes.Select(n => n.Name).ToArray());
        }
    
        [Fact]
        public void ValueIsEditedWithThePad()
        {
            Add("toolStripInit");
            Add("toolStripRegionStart", 100, 0, 5);
            edit.treeView1.Expand(Step(1));
            TreeListNode x = Step(1).Nodes.First(n => n.Name == "X");
            System.Drawing.Rectangle cell = edit.treeView1.ModelToItem(x).Bounds;
            var timer = new Timer { Interval = 20 };
            // Types 123.5 into the pad and confirms it, standing in for the operator.
            timer.Tick += (s, e) => Application.OpenForms.OfType<IxroNix.Control.Forms.NumPadForm>().ToList().ForEach(pad => { pad.Controls.Find("value", true)[0].Text = "123.5"; pad.Confirm(); });
            timer.Start();
            try { typeof(System.Windows.Forms.Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit.treeView1, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0) }); }
            finally { timer.Dispose(); IxroNix.Control.Main.Base.NumPad.DialogResult = DialogResult.None; }
            Assert.Equal(123.5, x.Value);
        }
    }
}
