using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        private readonly string oldDataPath = Base.AppDataPath;
        private readonly long oldId = PLC.CurrentID;
        private readonly string dataPath = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
        public Unit Dis;
        public DisForm Form;
        public DisEdit Edit => Form.DisEdit;
        public DisTreeListView Tree => Edit.treeView1;
        public List<TreeListNode> Steps => Tree.Nodes[0].Nodes.Cast<TreeListNode>().ToList();

        public EditorHost(int units = 1, Action<Unit> setup = null)
        {
            Base.AppDataPath = dataPath;
            PLC.CurrentID = 1;
            PLC.User = PLC.UserClass.System;
            PLC.PLCRun = true;
            ProCon.Reset();
            Open(units, setup);
        }

        /// <summary>New units and a new editor on the same store, as after a restart.</summary>
        public void Open(int units = 1, Action<Unit> setup = null)
        {
            Form?.Dispose();
            Unit.Dis_db = new Main.Dis_db("Dis_DB", 1);
            Unit.Dis = new List<Unit>();
            for (int i = 0; i < units; i++)
            {
                Unit unit = new Unit();
                Unit.Dis.Add(unit);
                for (int a = 0; a < 6; a++)
                {
                    ProCon.Axis(unit.GroupIndex * 6 + (uint)a).PowerOn = true;
                    ProCon.Axis(unit.GroupIndex * 6 + (uint)a).Homed = true;
                }
                unit.AxisX = YK_Controler.Card.Axis[unit.GroupIndex * 6];
                unit.AxisY = YK_Controler.Card.Axis[unit.GroupIndex * 6 + 1];
                unit.AxisZ = YK_Controler.Card.Axis[unit.GroupIndex * 6 + 2];
                unit.AxisMask = 7;
                unit.Mode = DispensingEx.DispensingEx.TableMode.XYZ;
            }
            Dis = Unit.Dis[0];
            Form = new DisForm(Dis);
            Dis.DisForm = Form;
            setup?.Invoke(Dis);
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>Runs an action, answering every message box it opens with the given result.</summary>
        public static void Answer(DialogResult result, Action action)
        {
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
            Call("RefreshEnabled_Tick", null, EventArgs.Empty);
            Answer(answer, item.PerformClick);
            Application.DoEvents();
        }

        public ToolStripItem Item(ToolStripItemCollection items, string text) => items.Cast<ToolStripItem>().First(i => i.Text == text);

        /// <summary>Appends a command of the given kind after the selection through the Insert menu.</summary>
        public TreeListNode Insert(DJ_Type type)
        {
            Click(Item(Edit.WUAEdemw5I.DropDownItems, Unit.CmdMessages.String[(int)type]));
            return Tree.SelectedNodes[0];
        }

        public void Select(TreeListNode node)
        {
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
            Tree.ExpandAll();
            System.Drawing.Rectangle bounds = Tree.ModelToItem(node).Bounds;
            typeof(System.Windows.Forms.Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 5, bounds.Y + bounds.Height / 2, 0) });
        }

        public string Program => string.Join(",", Steps.Select(n => Unit.GetType(Unit.GetObject(n, Dis))));

        public void Dispose()
        {
            Form.Dispose();
            Base.AppDataPath = oldDataPath;
            PLC.CurrentID = oldId;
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
                DJ_Type[] kinds = Enumerable.Range(0, 37).Cast<DJ_Type>().Where(t => t != DJ_Type.AOI && t != DJ_Type.Action).ToArray();
                host.Click(host.Item(host.Edit.toolStripMenuItem58.DropDownItems, "INIT"));
                host.Select(host.Steps[0]);
                foreach (DJ_Type kind in kinds)
                {
                    host.Insert(kind);
                }
                host.Click(host.Item(host.Edit.toolStripMenuItem58.DropDownItems, "Move"));
                Assert.Equal(string.Join(",", new[] { DJ_Type.Init }.Concat(kinds).Concat(new[] { DJ_Type.Move })), host.Program);
                string written = host.Program;

                host.Edit.Write_db();
                host.Open();
                Assert.Equal(written, host.Program);
            }
        }
    }
}
