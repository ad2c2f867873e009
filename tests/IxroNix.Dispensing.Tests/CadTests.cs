using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Kuka;
using IxroNix.Dispensing.Main;
using Xunit;
using K = IxroNix.Dispensing.Kuka.DispensingKuka;
using Unit = IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// Shares the machine collection, so it never runs alongside the other machine tests.
    /// </summary>
    [Collection("Machine")]
    public class CadTests
    {
        // Red (ACI 1): two lines and an arc, one open contour (0,0)-(10,0)-(10,10)-arc through (5,15)-(0,10).
        // Green (ACI 3): a circle about (30,-20), radius 5.
        private const string Drawing = "0|SECTION|2|ENTITIES|0|LINE|62|1|10|0|20|0|11|10|21|0|0|LINE|62|1|10|10|20|0|11|10|21|10|"
            + "0|ARC|62|1|10|5|20|10|40|5|50|0|51|180|0|CIRCLE|62|3|10|30|20|-20|40|5|0|ENDSEC|0|EOF";

        private static T Get<T>(CADForm form, string name) =>
            (T)typeof(CADForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Clicks the editor's CAD button; once the CAD form shows, opens the file through its file
        /// dialog, lets <paramref name="choose"/> set the form up and executes (or makes the reference
        /// curves). Message boxes answer Yes.
        /// </summary>
        private static void Import(Action click, string file, Action<CADForm> choose = null, bool reference = false)
        {
            // Guards against driving the CAD form twice, since drive keeps ticking until Import
            // returns.
            bool started = false;
            // Two timers: a tick that is still running (the CAD form's) doesn't tick again.
            using (Timer drive = new Timer { Interval = 20 }, answer = new Timer { Interval = 20 })
            {
                answer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        if (f.GetType().Name.Contains("MessageBox"))
                        {
                            f.DialogResult = DialogResult.Yes;
                        }
                        else if (f.GetType().Name == "DialogForm")
                        {
                            // The path goes into the file dialog's editable combo box; the accept
                            // button then opens it.
                            f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                            ((Button)f.AcceptButton).PerformClick();
                        }
                    }
                };
                drive.Tick += (s, e) =>
                {
                    CADForm cad = Application.OpenForms.OfType<CADForm>().FirstOrDefault(f => f.Visible);
                    if (cad != null && !started)
                    {
                        started = true;
                        cad.OpenDXFToolStripButton.PerformClick();
                        choose?.Invoke(cad);
                        (reference ? cad.ReferenceToolStripButton : cad.ExecuteToolStripButton).PerformClick();
                        cad.Close(); // a failed build leaves the form open
                    }
                };
                answer.Start();
                drive.Start();
                click();
            }
            // Fails if the CAD form never appeared.
            Assert.True(started);
        }

        /// <summary>
        /// Joins the step's public X, Y and Z fields with ';'.
        /// </summary>
        private static string Xyz(object step) =>
            string.Join(";", new[] { "X", "Y", "Z" }.Select(n => step.GetType().GetField(n).GetValue(step)));

        private static string NewDrawing()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dxf");
            // A DXF file holds one group code or value per line, so each '|' becomes a newline.
            File.WriteAllText(file, Drawing.Replace('|', '\n'));
            return file;
        }

        [Fact]
        public void DisImportKeepsTheTickedColourShiftsReversesReordersAndKeepsItsSettings()
        {
            string file = NewDrawing();
            using (EditorHost host = new EditorHost())
            {
                // Red only (the default): the red contour, shifted X+100, -Y+50, -Z+3.
                Import(() => host.Click(host.Edit.autoPathToolStripButton, DialogResult.Yes), file, cad =>
                {
                    Get<NumericUpDown>(cad, "Num_Xo").Value = 100;
                    Get<NumericUpDown>(cad, "Num_Yo").Value = 50;
                    Get<NumericUpDown>(cad, "Num_Zo").Value = 3;
                });
                Assert.Equal("INIT,Start,Actuate,Line,Line,Arc.Pass,End", host.Program);
                object[] steps = host.Steps.Select(n => Unit.GetObject(n, host.Dis)).ToArray();
                // Y is negated before the shift. For example, the point (10, 10) gives 10 + 100
                // and −10 + 50, which is 110;40;3.
                Assert.Equal(new[] { "100;50;3", "110;50;3", "110;40;3", "100;40;3" }, new[] { steps[1], steps[3], steps[4], steps[5] }.Select(Xyz));
                // The arc's pass point (5, 15) gives 105;35;3.
                Assert.Equal("105;35;3", Xyz(((Unit.DJ_Arc_Pass)steps[5]).Pass));

                // Reopened: the offsets come back from CADForm.ini. Green ticked too; the red contour
                // reversed and put second, the circle first.
                Import(() => host.Click(host.Edit.autoPathToolStripButton, DialogResult.Yes), file, cad =>
                {
                    Assert.Equal(100m, Get<NumericUpDown>(cad, "Num_Xo").Value);
                    Get<CheckBox>(cad, "CBox_Green").Checked = true;
                    // The order matters: each direction or order choice applies to the contour
                    // selected just before it.
                    ComboBox contour = Get<ComboBox>(cad, "CBox_Entity"), order = Get<ComboBox>(cad, "Cbox_seatch");
                    contour.SelectedIndex = 0;
                    Get<ComboBox>(cad, "CBox_none").SelectedIndex = 1;
                    order.SelectedIndex = 1;
                    contour.SelectedIndex = 1;
                    order.SelectedIndex = 0;
                });
                Assert.Equal("INIT,Start,Actuate,Arc.Cen,End,Start,Actuate,Arc.Pass,Line,Line,End", host.Program);
                steps = host.Steps.Select(n => Unit.GetObject(n, host.Dis)).ToArray();
                // The circle about (30, −20) with radius 5 starts at 135;70, and its centre comes
                // out as 130;70.
                Assert.Equal(new[] { "135;70;3", "135;70;3", "100;40;3", "110;40;3", "110;50;3", "100;50;3" },
                    new[] { steps[1], steps[3], steps[5], steps[7], steps[8], steps[9] }.Select(Xyz));
                Assert.Equal("130;70", ((Unit.DJ_Arc_Cen)steps[3]).Cen.X + ";" + ((Unit.DJ_Arc_Cen)steps[3]).Cen.Y);

                // The red contour reversed, then "all" chosen and green unticked: the colour change resets
                // every direction, so the red contour runs forward again.
                Import(() => host.Click(host.Edit.autoPathToolStripButton, DialogResult.Yes), file, cad =>
                {
                    ComboBox contour = Get<ComboBox>(cad, "CBox_Entity");
                    contour.SelectedIndex = 0;
                    Get<ComboBox>(cad, "CBox_none").SelectedIndex = 1;
                    contour.SelectedIndex = contour.Items.Count - 1;
                    Get<CheckBox>(cad, "CBox_Green").Checked = false;
                });
                Assert.Equal("INIT,Start,Actuate,Line,Line,Arc.Pass,End", host.Program);
            }
            File.Delete(file);
        }

        [Fact]
        public void KukaImportGivesOneNodePerSegmentOrOneReferenceCurve()
        {
            string file = NewDrawing(), oldPath = Base.AppDataPath;
            long oldId = PLC.CurrentID;
            // A fresh AppDataPath is used for this test and restored in finally.
            Base.AppDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cad-" + Guid.NewGuid().ToString("N"))).FullName;
            PLC.CurrentID = 7;
            K.Dis_db = new Dis_db("DisKuka_DB", 1);
            // The robot is handed over here because nothing else gives this unit one.
            K.Dis.Add(new K { Robot = new KukaRobot() }); // the start hands each unit the robot
            DisFormKuka form = new DisFormKuka();
            DisEditKuka edit = form.DisEdit;
            edit.Dis = K.Dis[0];
            form.Show();
            edit.Read_db();
            try
            {
                string[] Names() => edit.treeView1.Nodes[0].Nodes.Select(n => n.Name).ToArray();
                var importCad = (ToolStripItem)typeof(DisEditKuka).GetField("toolStripAddLayer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(edit);
                // Green ticked, the circle reversed, ALL chosen and green unticked: the red contour as it was.
                Import(importCad.PerformClick, file, cad =>
                {
                    Get<CheckBox>(cad, "CBox_Green").Checked = true;
                    Get<ComboBox>(cad, "CBox_Entity").SelectedIndex = 1;
                    Get<ComboBox>(cad, "CBox_none").SelectedIndex = 1;
                    Get<ComboBox>(cad, "CBox_Entity").SelectedIndex = 2;
                    Get<CheckBox>(cad, "CBox_Green").Checked = false;
                });
                Assert.Equal(new[] { "m", "DJ_Start", "Line", "Line", "DJ Arc", "DJ_End" }, Names());
                // The second Line ends at (10, 10), which comes out as 10;−10;0.
                Assert.Equal("10;-10;0", Xyz(K.GetObject(edit.treeView1.Nodes[0].Nodes[3], edit.Dis)));

                Import(importCad.PerformClick, file, reference: true);
                Assert.Equal(new[] { "m", "DJ_Start", "Curve", "DJ_End" }, Names());
                K.DJ_Curve curve = (K.DJ_Curve)K.GetObject(edit.treeView1.Nodes[0].Nodes[2], edit.Dis);
                // As a reference, all four segments go into the single Curve step.
                Assert.Equal("SLIN,SLIN,PASS,SCIRC", string.Join(",", curve.Position.Select(p => p.Type)));
            }
            finally
            {
                form.CloseForm();
                K.Dis.Clear();
                Directory.Delete(Base.AppDataPath, true);
                Base.AppDataPath = oldPath;
                PLC.CurrentID = oldId;
                File.Delete(file);
            }
        }
    }
}
