using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxroNix.Control.Control;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Dis;
using IxroNix.YKM;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    using PLC = IxroNix.Data.PLC;
    using TableMode = IxroNix.DispensingEx.DispensingEx.TableMode;

    /// <summary>
    /// Tests in this collection never run in parallel with each other, because they share the
    /// static unit list, the controller's groups and the PLC register areas.
    /// </summary>
    [Collection("Machine")]
    public class PanelTests
    {
        /// <summary>A unit on its own axis group, shown on an operator panel and a settings page in one window.</summary>
        private static (Form, DisControl, DisSet, Dis.Dispensing) Panel(TableMode mode, bool doubleY)
        {
            // The unit list is static, so every test after the first adds to the same list, and it
            // grows over the run.
            if (Dis.Dispensing.Dis == null)
            {
                Dis.Dispensing.Dis = new List<Dis.Dispensing>();
            }
            Dis.Dispensing d = new Dis.Dispensing { Mode = mode };
            Dis.Dispensing.Dis.Add(d);
            // Axis slots of the group: 0 is X, 1 is Y, 2 is Z, 3 is A, 4 is the second Y and 5 is
            // C.
            uint[] a = YK_Controler.Groups[d.GroupIndex].Axiss;
            d.AxisX = YK_Controler.Card.Axis[a[0]];
            d.AxisY = YK_Controler.Card.Axis[a[1]];
            d.AxisZ = YK_Controler.Card.Axis[a[2]];
            d.AxisA = YK_Controler.Card.Axis[a[3]]; // the jog-mode button rebinds the A and C jogs too, as on the start's units
            d.AxisC = YK_Controler.Card.Axis[a[5]];
            // AxisYx holds both Y axes, with the unit's own Y first.
            d.AxisYx.Add(d.AxisY);
            d.AxisYx.Add(YK_Controler.Card.Axis[a[4]]);
            // This flag belongs to the group and is static, so whatever is set here stays for
            // later tests unless it is reset.
            YK_Controler.DisBase.Bit_Base[d.GroupIndex].IsDoubleY = doubleY;
            Form form = new Form();
            // Takes WorkEx1 off the static PLC.Work event when the window goes, so later scans do
            // not reach units from finished tests.
            form.Disposed += (s, e) => PLC.Work -= d.WorkEx1;
            DisControl panel = new DisControl();
            DisSet set = new DisSet();
            form.Controls.Add(panel);
            form.Controls.Add(set);
            // Reading Handle creates the window and its child controls before either Init runs.
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            panel.Init(d, "Dis");
            set.Init(d, "Dis");
            return (form, panel, set, d);
        }

        /// <summary>
        /// The overload is chosen by the exact runtime type of e, so it must match the method's
        /// parameter, for example MouseEventArgs for OnMouseDown. A method that is not found gives
        /// null here and throws on Invoke.
        /// </summary>
        private static void Raise(System.Windows.Forms.Control c, string method, EventArgs e)
        {
            typeof(System.Windows.Forms.Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        [Fact]
        public void NumberEnteredOnThePanelIsTheUnitsValueAndTheSettingsPageShowsIt()
        {
            var (form, panel, set, d) = Panel(TableMode.XYZ, false);
            PLC.UserClass user = PLC.User;
            using (form)
            {
                // A pad raises Shown once only: this test types into a fresh one and leaves none behind.
                // A value past the input's maximum leaves the pad open; 12.5 is taken.
                DialogResult afterBad = DialogResult.OK;
                Base.NumPad.Dispose();
                Base.NumPad.Shown += (s, e) =>
                {
                    Base.NumPad.Controls.Find("value", true)[0].Text = "100000";
                    Base.NumPad.Confirm();
                    afterBad = Base.NumPad.DialogResult;
                    Base.NumPad.Controls.Find("value", true)[0].Text = "12.5";
                    Base.NumPad.Confirm();
                };
                // The Shown handler runs inside this call, so afterBad and the unit's value are
                // already set when it returns.
                Raise(panel.LZ等待位置, "OnClick", EventArgs.Empty);
                Base.NumPad.Dispose();

                Assert.Equal(DialogResult.None, afterBad);
                Assert.Equal(12.5, d.LZ等待位置.Value, 3);
                // The input must have a handle before the scan, or its text is not refreshed.
                Assert.NotEqual(IntPtr.Zero, set.LZ等待位置.Handle);
                PLC.Scan();
                // The settings page shows three decimals, so 12.5 reads "12.500".
                Assert.Equal("12.500", set.LZ等待位置.Text);

                // The settings page keeps the value from an operator: it is an engineer's.
                PLC.User = PLC.UserClass.Operator;
                Base.NumPad.Shown += (s, e) =>
                {
                    Base.NumPad.Controls.Find("value", true)[0].Text = "1";
                    Base.NumPad.Confirm();
                };
                Raise(set.LZ等待位置, "OnClick", EventArgs.Empty);
                Base.NumPad.Dispose();
                // The user is restored before the assertion, so a failing assertion does not leave
                // later tests running as an operator.
                PLC.User = user;
                Assert.Equal(12.5, d.LZ等待位置.Value, 3);

                // The panel and the settings page show each value with the same decimals.
                foreach (FieldInfo f in typeof(DisSet).GetFields())
                {
                    // Only inputs with the same field name on both pages are compared. A field
                    // found on one page only is skipped.
                    if (f.GetValue(set) is PLCNumInput s && typeof(DisControl).GetField(f.Name)?.GetValue(panel) is PLCNumInput p)
                    {
                        // Both inputs are refreshed just before the comparison, so neither shows
                        // an older text.
                        s.RefreshValue();
                        p.RefreshValue();
                        Assert.Equal(p.Text, s.Text);
                    }
                }
                // The camera box counts cameras from 1.
                panel.c_NdividualImage1.DownButton();
                Assert.Equal(1, panel.c_NdividualImage1.TextStr);
            }
        }

        [Fact]
        public void HoldValuesSurviveARestart()
        {
            var (form, panel, set, d) = Panel(TableMode.XYZ, false);
            // Whatever OnSaveWork writes goes to an empty directory of its own. The real path is
            // put back in the finally block.
            string data = Base.AppDataPath;
            Base.AppDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Base.AppDataPath);
            using (form)
            {
                try
                {
                    // Started, set, closed, powered off and started again as the start and its window do.
                    PLC.ReadHold();
                    d.LZ等待位置.Value = 33.3;
                    d.单元启用HR[0].Value = true;
                    d.Jog操作模式HR.Value = true;
                    Base.OnSaveWork();
                    // Clearing both register areas loses every value that was not saved, so the
                    // checks below pass only on values that ReadHold brings back.
                    Array.Clear(PLC.DTBase, 0, PLC.AreaSize);
                    Array.Clear(PLC.WHRBase, 0, PLC.AreaSize);
                    PLC.ReadHold();
                    Assert.True(d.单元启用HR[0].Value);
                    Assert.NotEqual(IntPtr.Zero, set.LZ等待位置.Handle);
                    PLC.Scan();
                    Assert.Equal("33.300", set.LZ等待位置.Text);
                    // The jog mode brought back drives the jogs on the unit's registers; switched off, on the card again.
                    Assert.NotEqual(IntPtr.Zero, panel.pJogMode.Handle);
                    PLC.Scan();
                    // With jog mode held on, the press sets the unit's jog bit for its group
                    // rather than the card's.
                    Raise(panel.JogXR, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.True(PLC.GetBit(PLC.Bit_Type.H丝网_X轴手动前进, d.GroupIndex));
                    Raise(panel.JogXR, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Raise(panel.pJogMode, "OnClick", EventArgs.Empty);
                    // After the mode is switched off, the button is bound to the card's teach-jog
                    // bit again.
                    Assert.Equal(PLC.Bit_Type.H轴态_X轴示教前进, panel.JogXR.WType);
                }
                finally
                {
                    Directory.Delete(Base.AppDataPath, true);
                    Base.AppDataPath = data;
                }
            }
        }

        [Fact]
        public void StationButtonRequestsItsOutputAndShowsTheMachinesFeedback()
        {
            var (form, panel, set, d) = Panel(TableMode.XYZ, false);
            using (form)
            {
                Assert.NotEqual(IntPtr.Zero, panel.p胶阀.Handle);
                // The machine stand-in answers the request on its feedback bit at a scan.
                Raise(panel.p胶阀, "OnClick", EventArgs.Empty);
                Assert.True(d.胶阀X.Value);
                // Checked follows the feedback bit, not the request, so it stays false until a
                // scan.
                Assert.False(panel.p胶阀.Checked);
                PLC.Scan();
                Assert.True(panel.p胶阀.Checked);
                // The lamp draws the state at its bottom edge.
                Bitmap lamp = new Bitmap(panel.p胶阀.Width, panel.p胶阀.Height);
                panel.p胶阀.DrawToBitmap(lamp, new Rectangle(Point.Empty, lamp.Size));
                // Sampled at mid width, 4 pixels above the bottom edge, where the on state is
                // drawn in LimeGreen.
                Assert.Equal(Color.LimeGreen.ToArgb(), lamp.GetPixel(lamp.Width / 2, lamp.Height - 4).ToArgb());
                Raise(panel.p胶阀, "OnClick", EventArgs.Empty);
                PLC.Scan();
                Assert.False(d.胶阀X.Value);
                Assert.False(panel.p胶阀.Checked);

                // Each enable and mode button switches its own hold bit and no station's request.
                foreach (var (button, bit) in new[] { (panel.p单元A启用, d.单元启用HR[0]), (panel.p单元B启用, d.单元启用HR[1]),
                    (panel.p出胶有效, d.出胶有效HR), (panel.p固化启用, d.固化启用HR), (panel.pFOF启用, d.FOF启用HR), (panel.pJogMode, d.Jog操作模式HR) })
                {
                    Raise(button, "OnClick", EventArgs.Empty);
                    Assert.True(bit.Value);
                    // The group's output word stays 0 while each button is on, which shows that no
                    // station request was raised.
                    Assert.Equal(0, PLC.WXBase[YK_Controler.AddrWX((int)d.GroupIndex)]);
                    Raise(button, "OnClick", EventArgs.Empty);
                    Assert.False(bit.Value);
                }
            }
        }

        [Fact]
        public void HeldJogButtonMovesTheAxisUntilReleased()
        {
            var (form, panel, set, d) = Panel(TableMode.XYZ, false);
            using (form)
            {
                MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                double start = d.AxisX.Position;
                Raise(panel.JogXR, "OnMouseDown", left);
                PLC.Scan();
                // The two scans are 30 ms apart, so the comparison is made after the jog has had
                // time to move.
                Thread.Sleep(30);
                PLC.Scan();
                double moved = d.AxisX.Position;
                Assert.True(moved > start);
                Raise(panel.JogXR, "OnMouseUp", left);
                PLC.Scan();
                Thread.Sleep(30);
                PLC.Scan();
                // Once released, the axis must be stopped exactly, not just within a tolerance.
                Assert.Equal(moved, d.AxisX.Position);
                Assert.NotEqual(IntPtr.Zero, panel.Axis0_Position.Handle);
                PLC.Scan();
                Assert.Equal(moved.ToString("F3"), panel.Axis0_Position.Text);
                // The group's shown X follows the axis to three decimals.
                Assert.Equal(moved, d.LGroupShowX.Value, 3);
            }
        }

        [Fact]
        public void OpenPathHandsTheUnitToTheListener()
        {
            var (form, panel, set, d) = Panel(TableMode.XYZ, false);
            using (form)
            {
                Dis.Dispensing opened = null;
                panel.OpenPathChange += u => opened = u;
                Raise(panel.myButton打开路径, "OnClick", EventArgs.Empty);
                Assert.Same(d, opened);
            }
        }

        [Fact]
        public void PagesFollowTheUnitsModeAndDoubleY()
        {
            var (form, panel, set, d) = Panel(TableMode.标准模式, false);
            using (form)
            {
                Assert.DoesNotContain(panel.平台B, panel.DismyTabControl1.TabPages.Cast());
                Assert.DoesNotContain(set.平台B, set.myTabControl1.TabPages.Cast());
                Assert.DoesNotContain(panel.坐标系tabPage, panel.监控myTabControl.TabPages.Cast());
            }
            (form, panel, set, d) = Panel(TableMode.补光模式, true);
            using (form)
            {
                Assert.Contains(panel.平台B, panel.DismyTabControl1.TabPages.Cast());
                Assert.Contains(set.平台B, set.myTabControl1.TabPages.Cast());
                Assert.Contains(panel.坐标系tabPage, panel.监控myTabControl.TabPages.Cast());
                // Set back so the double-Y group does not carry into later tests.
                YK_Controler.DisBase.Bit_Base[d.GroupIndex].IsDoubleY = false;
            }
        }
    }

    /// <summary>
    /// TabPageCollection enumerates only as non-generic IEnumerable. This gives Assert.Contains a
    /// typed sequence.
    /// </summary>
    internal static class TabPages
    {
        public static IEnumerable<TabPage> Cast(this TabControl.TabPageCollection pages)
        {
            foreach (TabPage p in pages)
            {
                yield return p;
            }
        }
    }
}
