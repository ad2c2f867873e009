using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Dis;
using IxroNix.YKM;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>Unit 1 with its editor window open on a program store in a fresh data folder.</summary>
    internal sealed class EditorHost : IDisposable
    {
        private readonly string oldDataPath = Base.AppDataPath;
        private readonly long oldId = PLC.CurrentID;
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "editor-" + Guid.NewGuid().ToString("N"));
        public Dispensing.Dis.Dispensing Dis;
        public DisForm Form;
        public DisEdit Edit => Form.DisEdit;
        public DisTreeListView Tree => Edit.treeView1;
        public TreeNodeCollection Steps => Tree.Nodes[0].Nodes;

        public EditorHost(long productId = 1)
        {
            Base.AppDataPath = DataPath;
            PLC.CurrentID = productId;
            PLC.User = PLC.UserClass.System;
            Dispensing.Dis.Dispensing.Dis_db = new Main.Dis_db("Dis_DB", 0);
            Open();
        }

        /// <summary>A new unit and editor on the same store, as after a restart.</summary>
        public void Open()
        {
            Dispensing.Dis.Dispensing.Dis = new List<Dispensing.Dis.Dispensing>();
            Dis = new Dispensing.Dis.Dispensing();
            Dispensing.Dis.Dispensing.Dis.Add(Dis);
            Dis.AxisX = YK_Controler.Card.Axis[0];
            Dis.AxisY = YK_Controler.Card.Axis[1];
            Dis.AxisZ = YK_Controler.Card.Axis[2];
            Form = new DisForm(Dis);
            Dis.DisForm = Form;
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>Runs an action, answering every message box it opens with the given result.</summary>
        public static void Answer(DialogResult result, Action action)
        {
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal && f.GetType().Name.Contains("MessageBox"))
                    {
                        f.DialogResult = result;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
        }

        public ToolStripItem Item(ToolStripItemCollection items, string text) =>
            items.Cast<ToolStripItem>().First(i => i.Text == text);

        public void Dispose()
        {
            Form.Dispose();
            Base.AppDataPath = oldDataPath;
            PLC.CurrentID = oldId;
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }

    [Collection("Machine")]
    public class EditorTests
    {
        [Fact]
        public void Experiment()
        {
            using (EditorHost host = new EditorHost())
            {
                ToolStripMenuItem insert = host.Edit.WUAEdemw5I;
                foreach (ToolStripItem item in insert.DropDownItems.Cast<ToolStripItem>().Where(i => i.Available || i.Visible || true).ToArray())
                {
                    if (!item.Visible && item.Text.StartsWith("G")) continue;
                    EditorHost.Answer(DialogResult.OK, () => item.PerformClick());
                }
                string names = string.Join(",", host.Steps.Cast<TreeListNode>().Select(n => n.Name + (Dispensing.Dis.Dispensing.GetObject(n, host.Dis) == null ? "!" : "")));
                host.Edit.Write_db();
                host.Edit.Read_db();
                string names2 = string.Join(",", host.Steps.Cast<TreeListNode>().Select(n => n.Name));
                Assert.Equal(names, names2);
            }
        }
    }
}
