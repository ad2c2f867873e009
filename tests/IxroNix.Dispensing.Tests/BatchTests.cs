using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Forms;
using IxroNix.Dispensing.Dis;
using IxroNix.Dispensing.Main;
using Xunit;
using DJ_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type;
using XYZ = Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning.XYZ;

namespace IxroNix.Dispensing.Tests
{
    /// <summary>
    /// Shares the machine collection with the other tests, so none run in parallel.
    /// </summary>
    [Collection("Machine")]
    public class BatchTests
    {
        /// <summary>Runs an action, handling each visible form of type T once it shows.</summary>
        internal static void With<T>(Action<T> handle, Action action) where T : Form
        {
            // handle runs on every tick for every visible T. It must close or hide the form, or it
            // is handled again.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) => Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList().ForEach(handle);
                timer.Start();
                action();
            }
        }

        /// <summary>The batch dialog as the operator fills it: option, value, OK.</summary>
        internal static void Batch(BatchChangeForm f, BatchChangeForm._Option option, decimal value)
        {
            ((ComboBox)f.Controls.Find("MyComboBox1", true)[0]).SelectedIndex = (int)option;
            ((NumericUpDown)f.Controls.Find("MyNumericUpDown1", true)[0]).Value = value;
            ((Button)f.Controls.Find("Button1", true)[0]).PerformClick();
        }

        private static TreeListNode Node(TreeListNode parent, string name) => parent.Nodes.First(n => n.Name == name);

        internal static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        internal static void Mouse(System.Windows.Forms.Control c, string what, Point p) =>
            typeof(System.Windows.Forms.Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, what == "DoubleClick" ? 2 : 1, p.X, p.Y, 0) });

        [Fact]
        public void BatchChangeMovesXOfEveryChosenStepAndLeavesTheOthers()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Move, DJ_Type.Line, DJ_Type.Dot, DJ_Type.Array);
                // The Array's B point is set so the test can show the batch change leaves it
                // alone.
                Node(Node(host.Steps[4], "B"), "X").Value = 7.0;
                // Steps[1..3] are the Move, Line and Dot steps.
                double[] before = host.Steps.Skip(1).Take(3).Select(s => (double)Node(s, "X").Value).ToArray();
                With<BatchChangeForm>(f => Batch(f, BatchChangeForm._Option.X偏移, 2.5m), () => host.Click(host.Edit.batchToolStripButton));
                Assert.Equal(before.Select(x => x + 2.5), host.Steps.Skip(1).Take(3).Select(s => (double)Node(s, "X").Value));
                Assert.Equal(7.0, Node(Node(host.Steps[4], "B"), "X").Value);
            }
        }

        [Fact]
        public void TheArrayRunSkipsACellSwitchedOffInTheGridAndMovesACellByItsOffsetUntilReset()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Array, DJ_Type.Move, DJ_Type.ArrayEnd);
                TreeListNode array = host.Steps[1];
                host.EditWithPad<NumPadForm>(Node(array, "X轴个数"), pad =>
                {
                    pad.Controls.Find("value", true)[0].Text = "3";
                    pad.Confirm();
                });
                Node(Node(array, "B"), "X").Value = 20.0;
                With<EnableSelectForm>(f =>
                {
                    Point cell = f.enableSelect1.GetRect(1, 0).Location + new Size(5, 5);
                    Mouse(f.enableSelect1, "Down", cell);
                    Mouse(f.enableSelect1, "Up", cell);
                    Field<ToolStripItem>(f, "allInvertButton").PerformClick();
                    f.Close();
                }, () => host.DoubleClick(Node(array, "启用")));
                Assert.Equal(new[] { true, false, true }, ((bool[,])Node(array, "启用").Value).Cast<bool>());
                With<OffsetEditForm>(f =>
                {
                    Field<NumericUpDown>(f, "numericUpDownEdit1").Value = 2;
                    Field<NumericUpDown>(f, "doubleEditY").Value = 0.5m;
                    f.Close();
                }, () => host.DoubleClick(Node(array, "点集")));

                host.Click(host.Item(host.Edit.toolStrip1.Items, "Run"));
                DateTime end = DateTime.Now.AddSeconds(10);
                // Messages are pumped while waiting, for at most 10 s.
                while (host.Dis.Busy && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                // Cell 1 is skipped. Cell 2, at X 20, carries the 0.5 Y offset entered for index
                // 2.
                Assert.Equal(new[] { (0.0, 0.0), (20.0, 0.5) }, EngineTests.Targets(host.Dis));

                With<OffsetEditForm>(f =>
                {
                    // The reset asks a yes/no question, which is answered Yes.
                    EditorHost.Answer(DialogResult.Yes, Field<ToolStripItem>(f, "toolStripButton1").PerformClick);
                    f.Close();
                }, () => host.DoubleClick(Node(array, "点集")));
                Assert.All(((XYZ[,])Node(array, "点集").Value).Cast<XYZ>(), o => Assert.Equal(0.0, o.Y));
            }
        }
    }
}
