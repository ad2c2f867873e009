using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Forms;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Dis;
using IxroNix.YKM;
using YKCat2;
using Xunit;
using DJ_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type;
using Unit = IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>Unit 1 (and any others asked for) with unit 1's editor window open, on a program store in a fresh data folder.</summary>
    internal sealed class EditorHost : IDisposable
    {
        /// <summary>
        /// The global data path and ID are saved here and restored in Dispose.
        /// </summary>
        private readonly string oldDataPath = Base.AppDataPath;
        private readonly long oldId = PLC.CurrentID;
        /// <summary>
        /// A new folder per host, so each store starts empty.
        /// </summary>
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
        private readonly List<Unit> made = new List<Unit>();
        public Unit Dis;
        public DisForm Form;
        public DisEdit Edit => Form.DisEdit;
        public DisTreeListView Tree => Edit.treeView1;
        /// <summary>
        /// Nodes[0] is the program's root row; its children are the steps.
        /// </summary>
        public List<TreeListNode> Steps => Tree.Nodes[0].Nodes.Cast<TreeListNode>().ToList();

        public EditorHost(int units = 1)
        {
            Base.AppDataPath = dataPath;
            // The state the editor needs to enable its commands. 回零完成[0] is set here and cleared
            // in Dispose.
            PLC.CurrentID = 1;
            PLC.User = PLC.UserClass.System;
            PLC.PLCRun = true;
            PLC.回零完成[0] = true;
            ProCon.Reset();
            Open(units);
        }

        /// <summary>New units, set up as the start does, and a new editor on the same store, as after a restart.</summary>
        public void Open(int units = 1)
        {
            // The old window and units are dropped first, so only the new units answer the PLC
            // scan.
            Form?.Dispose();
            Leave();
            // A new store on the same AppDataPath reads back what was saved, as after a restart.
            Unit.Dis_db = new Main.Dis_db("Dis_DB", 1);
            Unit.Dis = new List<Unit>();
            for (int i = 0; i < units; i++)
            {
                Unit unit = new Unit();
                Unit.Dis.Add(unit);
                made.Add(unit);
                Start.Connect(unit, i);
                // Six axes per group: group 1 takes axes 6, 7 and 8 for X, Y and Z.
                unit.AxisX = YK_Controler.Card.Axis[unit.GroupIndex * 6];
                unit.AxisY = YK_Controler.Card.Axis[unit.GroupIndex * 6 + 1];
                unit.AxisZ = YK_Controler.Card.Axis[unit.GroupIndex * 6 + 2];
                unit.AxisMask = 7;
            }
            Dis = Unit.Dis[0];
            Start.OpenPath(Dis);
            Form = Dis.DisForm;
            // Lets the new window process its pending load and layout messages.
            Application.DoEvents();
        }

        /// <summary>Runs an action, answering every message box it opens with the given result.</summary>
        public static void Answer(DialogResult result, Action action)
        {
            // A WinForms timer ticks on this thread's message loop, which a modal box keeps
            // running. Setting DialogResult on the modal form closes it and returns that result to
            // the action.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        f.DialogResult = result;
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Clicks a menu item or button the way the user does once the panel has refreshed which items are on.</summary>
        public void Click(ToolStripItem item, DialogResult answer = DialogResult.OK)
        {
            // Items stay disabled until the editor's periodic refresh runs, and PerformClick does
            // nothing on a disabled item, so the refresh is run first.
            Call("RefreshEnabled_Tick", null, EventArgs.Empty);
            Answer(answer, item.PerformClick);
            Application.DoEvents();
        }

        /// <summary>
        /// Menu items are matched by Name or by Text, whichever fits.
        /// </summary>
        public ToolStripItem Item(ToolStripItemCollection items, string text) => items.Cast<ToolStripItem>().First(i => i.Name == text || i.Text == text);

        /// <summary>Appends a command of the given kind after the selection through the Insert menu.</summary>
        public TreeListNode Insert(DJ_Type type)
        {
            // The Insert menu lists each command under its message string.
            Click(Item(Edit.insertToolStripMenuItem.DropDownItems, Unit.CmdMessages.String[(int)type]));
            // The inserted step becomes the selection, so successive inserts come out in order.
            return Tree.SelectedNodes[0];
        }

        public void Select(TreeListNode node)
        {
            // The root is expanded so the step has a row that can be selected.
            Tree.Expand(Tree.Nodes[0]);
            Application.DoEvents();
            Tree.SelectObject(node, true);
            Application.DoEvents();
        }

        public object Call(string method, params object[] args) =>
            typeof(DisEdit).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Edit, args);

        /// <summary>Double-clicks a row of the tree (the row is made visible first).</summary>
        public void DoubleClick(TreeListNode node)
        {
            // Expanding everything gives the row real bounds. The click lands 5 px in, at
            // mid-height.
            Tree.ExpandAll();
            System.Drawing.Rectangle bounds = Tree.ModelToItem(node).Bounds;
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 5, bounds.Y + bounds.Height / 2, 0) });
        }

        /// <summary>Starts a program of the given kinds: Init appended, then each kind inserted after the last.</summary>
        public void Build(params DJ_Type[] kinds)
        {
            // INIT is appended from this menu. Selecting it makes the inserts follow it.
            Click(Item(Edit.toolStripMenuItem58.DropDownItems, "INIT"));
            Select(Steps[0]);
            foreach (DJ_Type kind in kinds)
            {
                Insert(kind);
            }
        }

        /// <summary>Double-clicks a row whose value opens a pad, answering the pad once it shows.</summary>
        public void EditWithPad<T>(TreeListNode node, Action<T> answer) where T : Form
        {
            using (Timer timer = new Timer { Interval = 20 })
            {
                // The pad blocks inside DoubleClick; the timer answers it from the same message
                // loop.
                timer.Tick += (s, e) => Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList().ForEach(answer);
                timer.Start();
                DoubleClick(node);
            }
        }

        public string Program => string.Join(",", Steps.Select(n => Unit.CmdMessages.String[(int)Unit.GetType(Unit.GetObject(n, Dis))]));

        /// <summary>The units leave the PLC scan, so a later unit on their axis group alone answers its run request.</summary>
        private void Leave()
        {
            // Removed from PLC.Work so the scan stops calling these units.
            made.ForEach(u => PLC.Work -= u.WorkEx1);
            made.Clear();
        }

        public void Dispose()
        {
            Form.Dispose();
            Leave();
            Base.AppDataPath = oldDataPath;
            PLC.CurrentID = oldId;
            PLC.回零完成[0] = false;
            // A failed delete of the temp folder does not fail the test.
            try { Directory.Delete(dataPath, true); } catch (IOException) { }
        }
    }

    [Collection("Machine")]
    public class EditorTests
    {
        [Fact]
        public void InsertsEachCommandKindAndTheStoredProgramReadsBack()
        {
            using (EditorHost host = new EditorHost())
            {
                // All 37 kinds, 0 to 36, each inserted after the previous one.
                DJ_Type[] kinds = Enumerable.Range(0, 37).Cast<DJ_Type>().ToArray();
                host.Click(host.Item(host.Edit.toolStripMenuItem58.DropDownItems, "INIT"));
                host.Select(host.Steps[0]);
                foreach (DJ_Type kind in kinds)
                {
                    host.Insert(kind);
                }
                // Appended Move, so the expected list is INIT, the 37 kinds, then Move.
                host.Click(host.Item(host.Edit.toolStripMenuItem58.DropDownItems, "Move"));
                Assert.Equal(string.Join(",", new[] { DJ_Type.Init }.Concat(kinds).Concat(new[] { DJ_Type.Move }).Select(t => Unit.CmdMessages.String[(int)t])), host.Program);
                string written = host.Program;

                // Save asks first, then writes; a restarted editor reads the same program.
                host.Click(host.Item(host.Edit.toolStrip1.Items, "Save"));
                // A new store and editor on the same folder; the program must read back unchanged.
                host.Open();
                Assert.Equal(written, host.Program);
            }
        }

        [Fact]
        public void EditsANumberABoolAndAChoiceThroughThePads()
        {
            using (EditorHost host = new EditorHost())
            {
                // Steps[1] is SetMoveSelect and Steps[2] is Move.
                host.Build(DJ_Type.SetMoveSelect, DJ_Type.Move);
                TreeListNode move = host.Steps[2];
                TreeListNode speed = move.Nodes.Cast<TreeListNode>().First(n => n.Name == "Speed");
                host.EditWithPad<NumPadForm>(speed, pad =>
                {
                    pad.Controls.Find("value", true)[0].Text = "55";
                    pad.Confirm();
                });
                Assert.Equal(55.0, (double)speed.Value);

                TreeListNode smooth = move.Nodes.Cast<TreeListNode>().First(n => n.Name == "Smooth");
                bool before = (bool)smooth.Value;
                // A bool row flips on double-click without opening a pad.
                host.DoubleClick(smooth);
                Assert.Equal(!before, (bool)smooth.Value);

                TreeListNode select = host.Steps[1].Nodes[0];
                host.EditWithPad<TypePadForm>(select, pad =>
                {
                    ((ListBox)pad.Controls.Find("items", true)[0]).SelectedIndex = 1;
                    pad.Confirm();
                });
                Assert.Equal(1, (int)select.Value);
                // The pads are shared objects; clearing their result keeps it from carrying into
                // later tests.
                Base.NumPad.DialogResult = Base.TypePad.DialogResult = DialogResult.None;

                // Each edit left an undo step; undoing the three restores the speed.
                host.Click(host.Edit.undoToolStripMenuItem);
                host.Click(host.Edit.undoToolStripMenuItem);
                host.Click(host.Edit.undoToolStripMenuItem);
                Assert.NotEqual(55.0, (double)host.Steps[2].Nodes.Cast<TreeListNode>().First(n => n.Name == "Speed").Value);
            }
        }

        [Fact]
        public void CopiesPastesMovesDeletesAndUndoesSteps()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move, DJ_Type.Line, DJ_Type.Dot);
                host.Select(host.Steps[1]);
                // Copy Move, paste after it: INIT,Move,Move,Line,Dot.
                host.Click(host.Edit.copyToolStripMenuItem);
                host.Click(host.Edit.pasteToolStripMenuItem);
                Assert.Equal("INIT,Move,Move,Line,Dot", host.Program);
                host.Select(host.Steps[2]);
                host.Click(host.Edit.disableToolStripMenuItem);
                Assert.False(host.Steps[2].Enabled);
                host.Click(host.Edit.enableToolStripMenuItem);
                Assert.True(host.Steps[2].Enabled);

                // The moved step stays selected, so Up pressed twice moves it up two places.
                host.Select(host.Steps[4]);
                host.Click(host.Edit.moveUpToolStripMenuItem);
                host.Click(host.Edit.moveUpToolStripMenuItem);
                Assert.Equal("INIT,Move,Dot,Move,Line", host.Program);

                // After an edit the toolbar's Undo and Redo show and act.
                ToolStripItem undo = host.Item(host.Edit.toolStrip2.Items, "Undo"), redo = host.Item(host.Edit.toolStrip2.Items, "Redo");
                // Undo reverts the second Up: INIT,Move,Move,Dot,Line.
                host.Click(undo);
                Assert.Equal("INIT,Move,Move,Dot,Line", host.Program);
                host.Click(redo);
                Assert.True(undo.Visible && redo.Visible);
                Assert.Equal("INIT,Move,Dot,Move,Line", host.Program);
                // Undoes the redone Up, leaving INIT,Move,Move,Dot,Line for the delete.
                host.Click(undo);

                host.Select(host.Steps[3]);
                // Steps[3] is the Dot.
                host.Click(host.Edit.deleteToolStripMenuItem);
                Assert.Equal("INIT,Move,Move,Line", host.Program);

                host.Click(host.Edit.undoToolStripMenuItem);
                Assert.Equal("INIT,Move,Move,Dot,Line", host.Program);
                host.Click(host.Edit.redoToolStripMenuItem);
                Assert.Equal("INIT,Move,Move,Line", host.Program);

                // Cut the line, replace a move with it; Ctrl+C / Ctrl+V copy and paste too.
                host.Select(host.Steps[3]);
                // Steps[3] is the Line. Cutting it leaves INIT,Move,Move; replacing Steps[1] gives
                // INIT,Line,Move.
                host.Click(host.Edit.cutToolStripMenuItem);
                host.Select(host.Steps[1]);
                host.Click(host.Edit.replaceToolStripMenuItem);
                Assert.Equal("INIT,Line,Move", host.Program);
                host.Select(host.Steps[1]);
                host.Call("TreeView_KeyDown", host.Tree, new KeyEventArgs(Keys.Control | Keys.C));
                // After the copy the paste is disabled until the refresh runs.
                host.Call("RefreshEnabled_Tick", null, EventArgs.Empty);
                host.Call("TreeView_KeyDown", host.Tree, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal("INIT,Line,Line,Move", host.Program);
                // Pasting the same clipboard again adds a step of its own, not the one pasted before.
                host.Call("TreeView_KeyDown", host.Tree, new KeyEventArgs(Keys.Control | Keys.V));
                Assert.Equal("INIT,Line,Line,Line,Move", host.Program);
                // Five distinct nodes: each paste adds a new object rather than reusing an earlier
                // one.
                Assert.Equal(5, host.Steps.Distinct().Count());

                host.Click(host.Edit.clearToolStripMenuItem);
                Assert.Empty(host.Steps);
            }
        }

        [Fact]
        public void TeachesAPositionAndMovesToTheSelectedPoint()
        {
            using (EditorHost host = new EditorHost())
            {
                // Add > Move records where the machine stands.
                ProCon.Axis(0).Position = 77;
                ProCon.Axis(1).Position = 88;
                ProCon.Axis(2).Position = 3;
                host.Build(DJ_Type.Move);
                // Appended after the Move from Build, so it is Steps[2].
                host.Click(host.Item(host.Edit.toolStripMenuItem58.DropDownItems, "Move"));
                Assert.Equal(new[] { 77.0, 88.0, 3.0 }, host.Steps[2].Nodes.Cast<TreeListNode>().Take(3).Select(n => (double)n.Value));
                ProCon.Axis(0).Position = 12.5;
                ProCon.Axis(1).Position = 7.25;
                ProCon.Axis(2).Position = 3;
                // Teach position rewrites the selected Move (Steps[1]) with the new axis
                // positions.
                host.Select(host.Steps[1]);
                // The panel refreshes while the menu is closed; Teach position is usable as soon as it opens.
                host.Call("RefreshEnabled_Tick", null, EventArgs.Empty);
                host.Edit.contextMenuStrip1.Show(host.Tree, 0, 0);
                Assert.True(host.Edit.teachPositionToolStripMenuItem.Enabled);
                EditorHost.Answer(DialogResult.OK, host.Edit.teachPositionToolStripMenuItem.PerformClick);
                host.Edit.contextMenuStrip1.Close();
                TreeListNode move = host.Steps[1];
                Assert.Equal(new[] { 12.5, 7.25, 3.0 }, move.Nodes.Cast<TreeListNode>().Take(3).Select(n => (double)n.Value));

                // Holding Go moves the unit to the selected point; letting go stops it.
                ProCon.Axis(0).Position = 0;
                host.Edit.Save();
                host.Select(host.Steps[1]);
                ToolStripItem go = host.Edit.goToolStripButton;
                // OnMouseDown is invoked directly to hold the button down; Go stays set until the
                // mouse is released.
                typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(go, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.True(host.Dis.Go);
                Assert.Equal(12.5, ProCon.Group(host.Dis.GroupIndex).Position.x, 3);
                typeof(ToolStripItem).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(go, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.False(host.Dis.Go);

                // Holding Previous on the second move selects the first and goes there.
                host.Select(host.Steps[2]);
                ToolStripItem previous = host.Item(host.Edit.toolStrip1.Items, "Previous");
                typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(previous, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                Assert.Same(host.Steps[1], host.Tree.SelectedNodes[0]);
                Assert.True(host.Dis.Go);
                // Leaving the button stops the move just as releasing it does.
                typeof(ToolStripItem).GetMethod("OnMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(previous, new object[] { EventArgs.Empty });
                Assert.False(host.Dis.Go);
            }
        }

        [Fact]
        public void AddPointAppendsAPointToAPolylineAndSavesIt()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Lines);
                // Looked up again each time because Open rebuilds the tree with new nodes.
                TreeListNode Points() => host.Steps[1].Nodes.Cast<TreeListNode>().First(n => n.OperType == MyTreeListView.OperationType.Dots);
                int count = Points().Nodes.Count;
                host.Tree.ExpandAll();
                host.Tree.SelectObject(Points(), true);
                Application.DoEvents();
                host.Click(host.Edit.addPointToolStripMenuItem);
                Assert.Equal(count + 1, Points().Nodes.Count);
                host.Open();
                Assert.Equal(count + 1, Points().Nodes.Count);
            }
        }

        [Fact]
        public void RunActionRunsTheProgramOnTheController()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move, DJ_Type.ProEnd);
                // The Move's first value is X.
                host.Steps[1].Nodes[0].Value = 20.0;
                host.Click(host.Item(host.Edit.toolStrip1.Items, "Run"));
                // DoEvents keeps the editor's message loop running while the run proceeds; the
                // wait gives up after 10 s.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (host.Dis.Busy && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                Assert.False(host.Dis.Busy);
                Assert.Equal(20.0, ProCon.Group(host.Dis.GroupIndex).Position.x, 3);
            }
        }

        [Fact]
        public void CheckReportsAProgramWithoutInitOrWithAnOpenArray()
        {
            using (EditorHost host = new EditorHost())
            {
                ToolStripItem check = host.Item(host.Edit.toolStrip1.Items, "Check");
                host.Build(DJ_Type.Move);
                host.Click(check);
                Assert.Equal("OK", host.Edit.toolStripStatusLabel3.Text);

                // Deleting INIT (Steps[0]) makes the check fail and show the status in red.
                host.Select(host.Steps[0]);
                host.Click(host.Edit.deleteToolStripMenuItem);
                host.Click(check);
                Assert.NotEqual("OK", host.Edit.toolStripStatusLabel3.Text);
                Assert.Equal(System.Drawing.Color.Red, host.Edit.toolStripStatusLabel3.ForeColor);

                host.Click(host.Edit.undoToolStripMenuItem);
                host.Select(host.Steps[1]);
                // An Array without a matching ArrayEnd is reported as open.
                host.Insert(DJ_Type.Array);
                host.Click(check);
                Assert.NotEqual("OK", host.Edit.toolStripStatusLabel3.Text);
            }
        }
    }
}
