/*
 * Drives the dispensing program editor through EditorHost and checks the 3D preview it builds.
 * Each step's Tag holds its drawn contour, whose instance offsets list one translation per array
 * cell or sub call, and whose fill and stop colors change along the contour. Program builds a
 * shared step list, sets parameters on rows found by Name, then clicks Preview. The tests then
 * read the contours or click and drag in the view. The last test checks that display settings
 * written by the parameter form are read back after the editor is opened again.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main;
using PLC.Viewport.Overlay;
using Xunit;
using Colors = System.Windows.Media.Colors;
using DJ_Type = IxroNix.DispensingEx.DispensingEx.DJ_Type;
using Mode = IxroNix.YKM.Group.GROUP_COMPARE_MODE;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class View3DTests
    {
        /// <summary>
        /// First throws when no child has that Name, so a renamed parameter fails the test during
        /// setup rather than at an assertion.
        /// </summary>
        private static TreeListNode Child(TreeListNode node, string name) => node.Nodes.Cast<TreeListNode>().First(n => n.Name == name);

        /// <summary>Array of two cells (20 apart) around a glued line and polyline, then a call of a sub shifted 30 in Y.</summary>
        private static EditorHost Program()
        {
            EditorHost host = new EditorHost();
            // Assertions address steps by their position in host.Steps, so adding or reordering
            // types here shifts every index used below.
            host.Build(DJ_Type.Array, DJ_Type.Start, DJ_Type.Actuate, DJ_Type.Line, DJ_Type.Actuate, DJ_Type.Lines, DJ_Type.End, DJ_Type.ArrayEnd,
                DJ_Type.CallSub, DJ_Type.ProEnd, DJ_Type.Sub, DJ_Type.Start, DJ_Type.Line, DJ_Type.End, DJ_Type.SubEnd);
            var s = host.Steps;
            // Two cells, both enabled in the 2x1 grid, with B.X of 20 as the spacing, so array
            // contours carry offsets 0,0 and 20,0.
            Child(s[1], "X轴个数").Value = 2;
            Child(s[1], "启用").Value = new bool[2, 1] { { true }, { true } };
            Child(Child(s[1], "B"), "X").Value = 20.0;
            // The modes on s[3] and s[5], with Value 0 on s[5], decide where the valve switches
            // along the line and polyline that the first test checks.
            Child(s[3], "Mode").Value = (int)Mode.GROUP_MODE_BEFORE_SPECIAL_DIST;
            Child(s[4], "X").Value = 10.0;
            Child(s[5], "Mode").Value = (int)Mode.GROUP_MODE_AFTER_SPECIAL_DIST;
            Child(s[5], "Value").Value = 0.0;
            Child(s[6].Nodes[0].Nodes[0], "X").Value = 10.0;
            Child(s[6].Nodes[0].Nodes[0], "Y").Value = 10.0;
            // The third row of the call step sets the shift that gives the sub's single instance
            // the offset 0,30.
            s[9].Nodes[2].Value = 30.0;
            Child(s[13], "X").Value = 5.0;
            Child(s[13], "Y").Value = 5.0;
            host.Click(host.Item(host.Edit.toolStrip1.Items, "Preview"));
            return host;
        }

        /// <summary>
        /// Formats each instance's X,Y translation and joins them with ';'; for example, two cells
        /// 20 apart give "0,0;20,0".
        /// </summary>
        private static string Offsets(HelixToolkit.Wpf.SharpDX.GeometryModel3D model) =>
            string.Join(";", model.Instances.Select(m => m.TranslationVector.X + "," + m.TranslationVector.Y));

        [Fact]
        public void PreviewWalksArraysAndSubsAndMarksWhereTheValveIsOpen()
        {
            using (EditorHost host = Program())
            {
                LineContour3D line = (LineContour3D)host.Steps[4].Tag;
                Assert.Equal("0,0;20,0", Offsets(line.Line));
                // The end point keeps the X of 10 set on s[4] with Y at 0, unshifted by the cell
                // offset, which goes into the instances instead.
                Assert.Equal(new[] { 10.0, 0.0 }, new[] { line.End.Point.X, line.End.Point.Y });
                // The valve opens where the line starts and stays open.
                Assert.Equal(Colors.Orange, line.FillColor);
                Assert.Equal(new[] { 0.0 }, line.ColorStops);
                Assert.Equal(new[] { Colors.White }, line.StopColors);
                // It closes where the polyline ends.
                PolylineContour3D route = (PolylineContour3D)host.Steps[6].Tag;
                Assert.Equal("0,0;20,0", Offsets(route.GeometryModel));
                Assert.Equal(Colors.White, route.FillColor);
                Assert.Equal(new[] { 10.0 }, route.ColorStops);
                Assert.Equal(new[] { Colors.Orange }, route.StopColors);
                // The sub runs once, 30 up, with the valve shut.
                LineContour3D sub = (LineContour3D)host.Steps[13].Tag;
                Assert.Equal("0,30", Offsets(sub.Line));
                Assert.Equal(Colors.White, sub.FillColor);
                // No stops means the color does not change along the sub's line.
                Assert.Null(sub.ColorStops);
                // The End inside the array is reached twice but its label is shown once.
                Assert.Single(host.Edit.View3D.Overlays.Default.Children, c => c == host.Steps[7].Tag);
            }
        }
        [Fact]
        public void PreviewKeepsCurvesAndHeightChecksShownInEachArrayCell()
        {
            using (EditorHost host = new EditorHost())
            {
                host.Build(DJ_Type.Array, DJ_Type.Start, DJ_Type.Curve, DJ_Type.End, DJ_Type.Altimetry, DJ_Type.ArrayEnd);
                Child(host.Steps[1], "X轴个数").Value = 2;
                Child(host.Steps[1], "启用").Value = new bool[2, 1] { { true }, { true } };
                Child(Child(host.Steps[1], "B"), "X").Value = 20.0;
                host.Click(host.Item(host.Edit.toolStrip1.Items, "Preview"));
                // Curve and Altimetry steps also get one instance per cell; the Altimetry marker
                // is read through MovePoint.
                Assert.Equal("0,0;20,0", Offsets(((CurveContour3D)host.Steps[3].Tag).GeometryModel));
                Assert.Equal("0,0;20,0", Offsets(((PointContour3D)host.Steps[5].Tag).MovePoint));
            }
        }

        [Fact]
        public void ClickingAPointSelectsItsStepAndDraggingItMovesTheStep()
        {
            using (EditorHost host = Program())
            {
                // Clicking the sub's line in the view moves the editor's selection to step 13.
                host.Edit.View3D.ClickElement((LineContour3D)host.Steps[13].Tag);
                Assert.Equal(13, host.Edit.SelectionPosition);

                host.Select(host.Steps[4]);
                // Dragging the end point to 12,3,0 writes X and Y back into the selected step's
                // parameter rows.
                host.Edit.View3D.DragPoint(((LineContour3D)host.Steps[4].Tag).End, 12, 3, 0);
                Assert.Equal(new[] { 12.0, 3.0 }, new[] { (double)Child(host.Steps[4], "X").Value, (double)Child(host.Steps[4], "Y").Value });
            }
        }

        [Fact]
        public void DisplaySettingsAreSavedPerUnitAndShownByTheNextEditor()
        {
            using (EditorHost host = new EditorHost())
            {
                // Writes a minimal OBJ file with three vertices and one triangle face, which gives
                // the 3 positions asserted below.
                string model = Path.Combine(Base.AppDataPath, "Model", "part.obj");
                Directory.CreateDirectory(Path.GetDirectoryName(model));
                File.WriteAllText(model, "v 0 0 0\nv 1 0 0\nv 0 1 0\nf 1 2 3\n");
                host.Click(host.Edit.parametersToolStripButton);
                ParameterForm form = host.Edit.ParameterForm;
                // Reads a non-public control field of the form by name through reflection.
                T Field<T>(string name) => (T)typeof(ParameterForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                form.Parameter.ModelFilePath = model; // what the open button takes from its file dialog
                Field<MyTextBox>("modelPositionXTextBox").Value = 5;
                Field<ComboBox>("modelColorComboBox").SelectedItem = "Red";
                // Setting the controls alone is enough to write the JSON file for group 0, with no
                // separate save click.
                Assert.True(File.Exists(Path.Combine(Base.AppDataPath, "Dispensing", "DisParameter_Group0.json")));
                form.Dispose();

                // The opened editor must take its display settings from that saved file: color
                // Red, a model with 3 positions, and center X of 5.
                host.Open();
                host.Click(host.Edit.ShowObjectButton);
                Assert.Equal("Red", host.Edit.Parameter.ModelColor);
                Assert.Equal(3, host.Edit.Model.GeometryModel.Geometry.Positions.Count);
                Assert.Equal(5, host.Edit.Model.Center.X);
            }
        }
    }
}
