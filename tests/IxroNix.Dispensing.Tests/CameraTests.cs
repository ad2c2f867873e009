/*
 * Checks how camera steps of the plain dispenser change its run: vision results shift the
 * following points, a failed search opens the manual correction dialog, trigger registers control
 * the camera, and altimetry, AOI and action steps use the shared gauge, camera and actions.
 * Programs are built with EngineTests helpers, run with EngineTests.RunToEnd, and judged by the
 * last linear move ProCon recorded. The camera is started once and shared; Dispose clears the
 * correction left on every axis group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.YKM;
using QuintinAvision;
using Xunit;
using YKCat2;
using static IxroNix.Dispensing.Dis.Dispensing;
using Dispenser = IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class CameraTests : System.IDisposable
    {
        /// <summary>The calculated correction stays on the axis group; units of later tests on that group have no camera to clear it.</summary>
        public void Dispose()
        {
            for (int g = 0; g < YK_Controler.GroupCount; g++)
            {
                YK_Controler.DisBase.Bit_Base[g].CCD_Pos.Init();
            }
        }

        /// <summary>The camera as the start makes it: created, then run, which wires its vision callbacks.</summary>
        internal static void Start()
        {
            // Init and Run happen only while Camera.Cam is null, so repeated calls from either
            // test class are harmless.
            if (Camera.Cam == null)
            {
                Camera.Init();
                Camera.Run();
            }
        }

        /// <summary>A camera unit (the start's table mode, camera 0) with a program: find the mark at (10, 10), calculate, dot at (20, 20).</summary>
        static Dispenser VisionProgram(params VisionResult[] found)
        {
            Start();
            Dispenser d = EngineTests.Unit();
            // The results given here are what camera 0 reports on the next search; an empty array
            // makes the search fail.
            Camera.Cam.cloneobject.visionOperates[0].RunResults = found.ToList();
            // The mark is searched at (10, 10) and one XY result is kept; the Calculate step then
            // applies X and Y offsets to the dot that follows.
            DJ_Vision v = default; v.Init(); v.X = 10; v.Y = 10; v.FindCount = 1; v.SaveCount = 1; v.SaveMode = SaveMode.XY; d.Add(v.ToNode(d));
            DJ_Calculate c = default; c.Init(); c.OffsetXEnable = c.OffsetYEnable = true; d.Add(c.ToNode());
            d.Add(EngineTests.Dot(20, 20).ToNode(d));
            return d;
        }

        /// <summary>
        /// The last linear move of the unit's group is taken as the dot's target.
        /// </summary>
        static YKS_POINT6 DotTarget(Dispenser d) => ProCon.Group(d.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>().Last().position;

        [Fact]
        public void AVisionOffsetMovesTheFollowingPoints()
        {
            Dispenser d = VisionProgram(new VisionResult { Q_COL = 500, Q_ROW = -250 });

            EngineTests.RunToEnd(d);

            // A result of 500 columns and −250 rows moves the dot from (20, 20) to (20.5, 19.75).
            Assert.Equal(20.5, DotTarget(d).x, 6);
            Assert.Equal(19.75, DotTarget(d).y, 6);
        }

        [Fact]
        public void AFailedSearchOpensTheManualCorrectionAndUsesItsOffset()
        {
            Dispenser d = VisionProgram();
            // VisionMan makes a failed search open the manual correction dialog instead of failing
            // the run.
            YK_Controler.DisBase.Bit_Base[d.GroupIndex].VisionMan = true;
            Form main = null;
            bool jogged = false;
            string[] keys = null;
            // The dialog needs a UI thread with its own message loop, because RunToEnd blocks the
            // test thread while the run waits for the dialog.
            var ui = new Thread(() =>
            {
                main = new Form();
                var timer = new System.Windows.Forms.Timer { Interval = 20 };
                timer.Tick += (s, e) =>
                {
                    // The timer keeps polling until the correction dialog is visible, then drives
                    // it once and confirms it.
                    CCDForm f = Application.OpenForms.OfType<CCDForm>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    // Holding X+ jogs the X axis forward (axis not negated); the jog buttons ask for the top user classes.
                    var user = IxroNix.Data.PLC.User;
                    // The user is raised to System only for the jog and put back afterwards.
                    IxroNix.Data.PLC.User = IxroNix.Data.PLC.UserClass.System;
                    var jog = typeof(CCDForm).GetField("xPositiveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    object[] left = { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) };
                    typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jog, left);
                    // The CW send bit is read while the button is still held down, before
                    // OnMouseUp releases it.
                    jogged = IxroNix.Data.PLC.GetBit(IxroNix.Data.PLC.Bit_Type.Axis_CWSend, f.AxisX);
                    typeof(System.Windows.Forms.Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jog, left);
                    IxroNix.Data.PLC.User = user;
                    keys = new[] { f.speedButton.Name, ((ToolStripItem)typeof(CCDForm).GetField("cameraSettingsButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Name };
                    // A manual X of 300 is applied as a +0.3 offset, moving the dot to x = 20.3.
                    f.Pos.X = 300;
                    f.confirmButton.PerformClick();
                };
                main.Load += (s, e) => timer.Start();
                Application.Run(main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            EngineTests.Wait(() => main != null && main.IsHandleCreated);
            // The correction dialog is shown through Base.MainForm, so it must be set before the
            // run starts.
            Base.MainForm = main;
            try
            {
                EngineTests.RunToEnd(d);
            }
            finally
            {
                // Close is invoked on the UI thread, which ends Application.Run and lets Join
                // return.
                main.Invoke(new System.Action(main.Close));
                ui.Join();
                Base.MainForm = null;
                YK_Controler.DisBase.Bit_Base[d.GroupIndex].VisionMan = false;
            }

            Assert.Equal(20.3, DotTarget(d).x, 6);
            Assert.True(jogged);
            Assert.NotEqual(keys[0], keys[1]); // the camera settings button has its own caption, not the speed toggle's
        }

        [Fact]
        public void TriggerRegistersStartAndStopTheCamera()
        {
            VisionProgram();
            var bit = IxroNix.Data.PLC.CameraBase.Bit_Base;
            VisionOperate cam = Camera.Cam.cloneobject.visionOperates[1];
            // A CameraTrigger value selects that job on camera 1, and the register is then reset
            // to −1.
            bit[1].CameraTrigger = 4;
            Camera.WorkEx();
            Assert.Equal((4, -1), (cam.Jobnumber(), bit[1].CameraTrigger));
            // A positive high trigger starts continuous cycling; a negative one stops it and
            // resets the register to −1.
            bit[1].CameraHighTrigger = 6;
            Camera.WorkEx();
            Assert.True(cam.Cycling);
            bit[1].CameraHighTrigger = -2;
            Camera.WorkEx();
            Assert.Equal((false, -1), (cam.Cycling, bit[1].CameraHighTrigger));
        }

        [Fact]
        public void AltimetryAoiAndActionStepsRunOnTheStartsGaugeCameraAndAction()
        {
            Start();
            Dispenser d = EngineTests.Unit();
            HeightGauge.Gauge.Height[0] = 0.05;
            // SavePos 5 makes the altimetry step store the gauge height 0.05 in CCD_Pos_List[5].
            DJ_Altimetry h = default; h.Init(); h.SavePos = 5; d.Add(h.ToNode(d));
            // T_Num 3 is the job the AOI step sets on camera 0.
            DJ_AOI aoi = default; aoi.Init(d); aoi.T_Num = 3; d.Add(aoi.ToNode(d));
            DJ_Action action = default; action.Init(d); action.Data = new[] { 7.5 }; d.Add(action.ToNode(d));
            action.Data = new[] { 3.0 }; d.Add(action.ToNode(d));
            var handed = new List<double>();
            // The Work handler records the first parameter each step hands over, so the list shows
            // each step's own value in order.
            d.Action[0].Work += (s, w, g, n, f, j) => handed.Add(w.Data[0].Value);
            d.Add(EngineTests.Dot(20, 20).ToNode(d));
            VisionOperate cam = Camera.Cam.cloneobject.visionOperates[0];
            // A single result is enough for the AOI step to pass.
            cam.RunResults = new List<VisionResult> { new VisionResult() };

            EngineTests.RunToEnd(d);

            Assert.Equal(0.05, d.CCD_Pos_List[5].Zp);
            Assert.Equal(3, cam.Jobnumber());
            Assert.Equal(new[] { 7.5, 3 }, handed); // each Action step hands the work its own parameter
            Assert.Equal(20, DotTarget(d).x);

            // The camera finds nothing: the AOI step fails the run before the dot.
            cam.RunResults.Clear();
            ProCon.Group(d.GroupIndex).Sent.Clear();
            EngineTests.RunToEnd(d);
            Assert.Equal(IxroNix.DispensingEx.DispensingEx.DJ_ALM.Vision_Error, d.ALM_Code);
            Assert.DoesNotContain(ProCon.Group(d.GroupIndex).Sent.OfType<YKS_MoveLinearAbsoluteConfig>(), m => m.position.x == 20);
        }
    }
}
