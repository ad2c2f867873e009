/*
 * Lets an operator set a vision result by hand for one vision operation index. Setting either
 * indexer to true does three things. It clears that operation's results, then opens a per-index
 * CCDForm dialog on the UI thread with a captured image and axis settings. If the dialog ends with
 * OK, it replaces the results with a single VisionResult built from the point and axis position
 * picked in the dialog. The two indexers differ in two ways: where their settings come from (a
 * passed ManStruct or the shared CameraBase.Bit_Base entry), and how they reach the UI thread
 * (BeginInvoke or Invoke). The ManEn flag in CameraBase.Bit_Base is the shared state between them:
 * it is raised while a manual correction is pending and cleared in a finally block.
 */
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main;
using static IxroNix.Data.PLC;
using QuintinAvision;
using System;
using System.Drawing;
using System.Windows.Forms;
using Message = IxroNix.Control.Main.Language.Message;

namespace IxroNix.Dispensing.Main.Camera
{
    public class CameraMan
    {
        /// <summary>
        /// For each index, this camera's cloneobject.visionOperates list supplies the image
        /// capture, origin, scale and result list that both indexers use.
        /// </summary>
        public readonly Main.Camera.Camera Camera;

        /// <summary>
        /// Holds one dialog per vision operation index, created on first use and reused afterwards;
        /// only indices 0 to 19 fit this array.
        /// </summary>
        public readonly CCDForm[] CCDForm = new CCDForm[20];

        public CameraMan(Main.Camera.Camera Camera)
        {
            this.Camera = Camera;
        }

        #region 使用Config
        /// <summary>
        /// The getter ignores Config and reports whether a manual correction is still pending for
        /// Index. The setter, given true, takes its dialog settings from Config and queues the work
        /// with BeginInvoke. It returns at once, while ManEn stays true until the queued work
        /// finishes, so callers can poll the getter to wait.
        /// </summary>
        public bool this[int Index, Data.Main.Camera.ManStruct Config]
        {
            get
            {
                return CameraBase.Bit_Base[Index].Man.ManEn;
            }
            set
            {
                if (value)
                {
                    CameraBase.Bit_Base[Index].Man.ManEn = true;
                    // The empty list is cleared and published first, so the earlier result for
                    // this index is gone even if the operator cancels or the capture is refused.
                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                    Dispensing.Main.Camera.Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                    // The first open form serves only as the target for BeginInvoke; the dialog
                    // itself is shown with Base.MainForm as its owner.
                    Form form = Application.OpenForms[0];
                    if (form != null)
                    {
                        form.BeginInvoke(new Action(delegate
                        {
                            Bitmap bitmap = null;
                            try
                            {
                                // Creates the dialog for this index on first use; later calls
                                // reuse the same instance.
                                if (CCDForm[Index] == null)
                                {
                                    CCDForm[Index] = new CCDForm(Camera);
                                }
                                // If DisplayStr is null, empty, or made only of Message.Null text,
                                // the prompt is the generic move-to-target message with its six
                                // language variants. Otherwise the prompt reads name-Modify text,
                                // so Operatename "A1" and DisplayStr "Mark" give "A1-Modify
                                // Mark.".
                                if (string.IsNullOrEmpty(Config.DisplayStr?.Replace(Message.Null, "")))
                                {
                                    CCDForm[Index].Str =
                                        new Message(Camera.cloneobject.visionOperates[Index].Operatename + "-" + "Move to",
                                            Camera.cloneobject.visionOperates[Index].Operatename + "-" + "target position",
                                            Camera.cloneobject.visionOperates[Index].Operatename + "-" + "移至",
                                            Camera.cloneobject.visionOperates[Index].Operatename + "-" + "目標位置",
                                            Camera.cloneobject.visionOperates[Index].Operatename + "-" + "ターゲット位置へ移動",
                                            Camera.cloneobject.visionOperates[Index].Operatename + "-" + "移到")
                                        .String;
                                }
                                else
                                {
                                    CCDForm[Index].Str = Camera.cloneobject.visionOperates[Index].Operatename + "-" + "Modify " +
                                        Config.DisplayStr.Replace(Message.Null, "") + ".";
                                }

                                // bitmap starts as null and is filled through the ref argument;
                                // the second argument is the inverse of Config.GetImage.
                                Camera.cloneobject.visionOperates[Index].CaptureImage(ref bitmap, !Config.GetImage);
                                // The dialog is set up and shown only when SetImage accepts the
                                // bitmap. If it refuses, nothing is shown and the finally block
                                // still clears ManEn.
                                if (CCDForm[Index].SetImage(bitmap))
                                {
                                    CCDForm[Index].org_x = Camera.cloneobject.visionOperates[Index].GetoX();
                                    CCDForm[Index].org_y = Camera.cloneobject.visionOperates[Index].GetoY();

                                    CCDForm[Index].AxisX = Config.AxisX;
                                    CCDForm[Index].AxisY = Config.AxisY;
                                    CCDForm[Index].AxisX_Negate = Config.AxisX_Negate;
                                    CCDForm[Index].AxisY_Negate = Config.AxisY_Negate;
                                    CCDForm[Index].IsRetry = Config.IsRetry;

                                    // ShowDialog blocks the UI thread until the operator closes
                                    // the dialog; only OK writes a new result.
                                    if (CCDForm[Index].ShowDialog(Base.MainForm) == DialogResult.OK)
                                    {
                                        Data.Main.BaseStructure.XYCPosition pos = CCDForm[Index].Pos;
                                        var Position = CCDForm[Index].Axis_Pos;
                                        // Each coordinate is the picked point scaled by GetScale
                                        // plus the axis position times 1000. For example, pos.X
                                        // 200, scale 0.01 and Position.X 15 give Q_COL 2 + 15000 =
                                        // 15002. The angle is taken from pos.C and the remaining
                                        // fields are fixed values.
                                        VisionResult R = new VisionResult()
                                        {
                                            ModelNum = -1,
                                            Tooltype = ToolType.VISION_TOOL_QUINTIN,
                                            Q_COL = pos.X * Camera.cloneobject.visionOperates[Index].GetScale() + Position.X * 1000,
                                            Q_ROW = pos.Y * Camera.cloneobject.visionOperates[Index].GetScale() + Position.Y * 1000,
                                            Q_Angle = pos.C,
                                            Radius = 0,
                                            Diameter = 0,
                                            Circular = 0,
                                            Q_Pscale = 1,
                                            Q_Socre = 100,
                                            str = ""
                                        };
                                        // The list is replaced with exactly one result and
                                        // republished, so SetResult receives the manual value for
                                        // this index.
                                        Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                                        Camera.cloneobject.visionOperates[Index].VisionResults.Add(R);
                                        Dispensing.Main.Camera.Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from capture, the dialog or result publishing is
                                // shown as text and not rethrown.
                                System.Windows.Forms.MessageBox.Show(ex.ToString());
                            }
                            finally
                            {
                                // Clearing the flag in finally ends the pending state in every
                                // outcome: OK, cancel, refused image or exception.
                                CameraBase.Bit_Base[Index].Man.ManEn = false;
                            }
                        }));
                    }
                }
                else
                {
                    // Setting false only drops the flag; results and any open dialog are left as
                    // they are.
                    CameraBase.Bit_Base[Index].Man.ManEn = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the same manual-correction flow as the two-argument indexer, but takes its settings
        /// from CameraBase.Bit_Base[Index].Man and dispatches through Invoke. When an open form
        /// exists, the setter therefore blocks its caller until the dialog work is done.
        /// </summary>
        public bool this[int Index]
        {
            get
            {
                return CameraBase.Bit_Base[Index].Man.ManEn;
            }
            set
            {
                if (value)
                {
                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                    Dispensing.Main.Camera.Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);

                    // Here the flag is raised only after the old results are cleared and
                    // published, the reverse of the order used in the two-argument indexer.
                    CameraBase.Bit_Base[Index].Man.ManEn = value;
                    var form = Application.OpenForms[0];
                    // Invoke runs the delegate on the form's UI thread and waits for it to finish;
                    // when already on the UI thread it runs inline.
                    form?.Invoke(new Action(delegate
                    {
                        Bitmap bitmap = null;
                        try
                        {
                            if (CCDForm[Index] == null)
                            {
                                CCDForm[Index] = new CCDForm(Camera);
                            }
                            // The prompt follows the same rule as above but reads DisplayStr from
                            // the shared Bit_Base entry instead of a passed config.
                            if (string.IsNullOrEmpty(CameraBase.Bit_Base[Index].Man.DisplayStr?.Replace(Message.Null, "")))
                            {
                                CCDForm[Index].Str =
                                    new Message(Camera.cloneobject.visionOperates[Index].Operatename + "-" + "Move to",
                                        Camera.cloneobject.visionOperates[Index].Operatename + "-" + "target position",
                                        Camera.cloneobject.visionOperates[Index].Operatename + "-" + "移至",
                                        Camera.cloneobject.visionOperates[Index].Operatename + "-" + "目標位置",
                                        Camera.cloneobject.visionOperates[Index].Operatename + "-" + "ターゲット位置へ移動",
                                        Camera.cloneobject.visionOperates[Index].Operatename + "-" + "移到")
                                    .String;
                            }
                            else
                            {
                                CCDForm[Index].Str = Camera.cloneobject.visionOperates[Index].Operatename + "-" + "Modify " +
                                    CameraBase.Bit_Base[Index].Man.DisplayStr.Replace(Message.Null, "") + ".";
                            }

                            // The capture mode is likewise the inverse of the shared GetImage
                            // setting.
                            Camera.cloneobject.visionOperates[Index].CaptureImage(ref bitmap, !CameraBase.Bit_Base[Index].Man.GetImage);
                            if (CCDForm[Index].SetImage(bitmap))
                            {
                                CCDForm[Index].org_x = Camera.cloneobject.visionOperates[Index].GetoX();
                                CCDForm[Index].org_y = Camera.cloneobject.visionOperates[Index].GetoY();

                                // The axis, negation and retry settings are read from the shared
                                // entry at the moment of this call.
                                CCDForm[Index].AxisX = CameraBase.Bit_Base[Index].Man.AxisX;
                                CCDForm[Index].AxisY = CameraBase.Bit_Base[Index].Man.AxisY;
                                CCDForm[Index].AxisX_Negate = CameraBase.Bit_Base[Index].Man.AxisX_Negate;
                                CCDForm[Index].AxisY_Negate = CameraBase.Bit_Base[Index].Man.AxisY_Negate;
                                CCDForm[Index].IsRetry = CameraBase.Bit_Base[Index].Man.IsRetry;

                                if (CCDForm[Index].ShowDialog(Base.MainForm) == DialogResult.OK)
                                {
                                    Data.Main.BaseStructure.XYCPosition pos = CCDForm[Index].Pos;
                                    var Position = CCDForm[Index].Axis_Pos;
                                    // The result is built exactly as in the other indexer: the
                                    // scaled picked point plus the axis position times 1000, as
                                    // one result that replaces the list.
                                    VisionResult R = new VisionResult()
                                    {
                                        ModelNum = -1,
                                        Tooltype = ToolType.VISION_TOOL_QUINTIN,
                                        Q_COL = pos.X * Camera.cloneobject.visionOperates[Index].GetScale() + Position.X * 1000,
                                        Q_ROW = pos.Y * Camera.cloneobject.visionOperates[Index].GetScale() + Position.Y * 1000,
                                        Q_Angle = pos.C,
                                        Radius = 0,
                                        Diameter = 0,
                                        Circular = 0,
                                        Q_Pscale = 1,
                                        Q_Socre = 100,
                                        str = ""
                                    };
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Add(R);
                                    Dispensing.Main.Camera.Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                                }
                            }
                            else
                            {
                                // Unlike the two-argument indexer, a refused image is reported to
                                // the operator in a message box owned by the invoking form.
                                System.Windows.Forms.MessageBox.Show(form, Message.Camera_Image_MODE_No_Image, Message.Error);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.ToString());
                        }
                        finally
                        {
                            // The flag is cleared before Invoke returns, so a caller reading the
                            // getter right after the setter sees false.
                            CameraBase.Bit_Base[Index].Man.ManEn = false;
                        }
                    }));
                }
                else
                {
                    // As in the other indexer, false only clears the flag.
                    CameraBase.Bit_Base[Index].Man.ManEn = false;
                }
            }
        }
    }
}
