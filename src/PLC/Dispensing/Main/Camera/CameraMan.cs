/*
 * Runs a manual vision step for one operation index. Setting either indexer to true does four
 * things: it clears that index's stored results, raises the shared ManEn flag in
 * Data.PLC.CameraBase.Bit_Base, captures an image, and shows a per-index CCDForm dialog on the UI
 * thread. If the dialog returns OK, the chosen position becomes a single VisionResult that
 * replaces the index's results through Camera.SetResult. A finally block lowers ManEn once the
 * dialog work ends. The two indexers differ in where they read their settings and in whether the
 * caller waits.
 */
using System;

namespace PLC.Dispensing.Main.Camera
{
    public class CameraMan
    {
        public readonly Camera Camera;
        /// <summary>
        /// Holds one dialog per operation index, created on first use and then reused. An Index of
        /// 20 or more fails here inside the UI callback, and the catch block shows that failure in
        /// a message box.
        /// </summary>
        public readonly CCDForm[] CCDForm;
        #region 构造
        public CameraMan(Camera Camera)
        {
            this.Camera = Camera;
            CCDForm = new CCDForm[20];
        }
        #endregion

        #region 使能开关
        /// <summary>
        /// 手动使能
        /// </summary>
        /// <param name="Index">Index</param>
        /// <param name="Config">对应手动项目配置</param>
        public bool this[int Index, Data.Main.Camera.ManStruct Config]
        {
            get { return Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn; }
            // Settings come from the caller's Config, not from Bit_Base. BeginInvoke only queues
            // the work, so the setter returns before the dialog opens, and ManEn reads true until
            // the dialog work finishes.
            set
            {
                if (value)
                {
                    // This indexer raises ManEn before clearing the results. The single-argument
                    // indexer clears the results first.
                    Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = true;
                    // Publishing the empty list drops the previous result before the operator
                    // picks a new one. If the dialog is cancelled, the index is left with no
                    // result.
                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                    Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                    // The first open form is used only to reach the UI thread, which must own the
                    // dialog.
                    System.Windows.Forms.Application.OpenForms[0]?.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // The dialog is created lazily and kept, so every later call for this
                            // index reuses the same instance.
                            if (CCDForm[Index] == null) { CCDForm[Index] = new CCDForm(Camera); }
                            // Every "不修改," is removed from DisplayStr. If nothing is left, the
                            // caption comes from a Language.Message built from the operation name.
                            // Otherwise the caption joins the name, "执行", the remaining text and
                            // "中". For example, name "A" and DisplayStr "不修改,Glue" give
                            // "A执行Glue中".
                            CCDForm[Index].Str = string.IsNullOrEmpty(Config.DisplayStr.Replace("不修改,", "")) ? new Control.Main.Language.Message(Camera.cloneobject.visionOperates[Index].Operatename + "识别结果",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "New",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "Result").String
                                                                          : Camera.cloneobject.visionOperates[Index].Operatename + "执行" + Config.DisplayStr.Replace("不修改,", "") + "中";
                            System.Drawing.Bitmap bitmap;
                            // The second argument is the inverse of GetImage: it is true when
                            // GetImage is false.
                            Camera.cloneobject.visionOperates[Index].CaptureImage(out bitmap, Config.GetImage ? false : true);
                            // SetImage decides whether the dialog appears at all. When it returns
                            // false, nothing is recorded, but the finally block still lowers
                            // ManEn.
                            if (CCDForm[Index].SetImage(bitmap))
                            {
                                // The origin and axis options are copied in before each showing
                                // because the dialog instance is reused between calls.
                                CCDForm[Index].org_x = Camera.cloneobject.visionOperates[Index].GetoX();
                                CCDForm[Index].org_y = Camera.cloneobject.visionOperates[Index].GetoY();
                                CCDForm[Index].AxisX = Config.AxisX;
                                CCDForm[Index].AxisY = Config.AxisY;
                                CCDForm[Index].AxisX_Negate = Config.AxisX_Negate;
                                CCDForm[Index].AxisY_Negate = Config.AxisY_Negate;
                                CCDForm[Index].IsRetry = Config.IsRetry;

                                // ShowDialog holds this UI callback until the operator closes the
                                // dialog, with MainForm as its owner. Only an OK result produces a
                                // new entry.
                                if (CCDForm[Index].ShowDialog(Control.Main.Base.MainForm) == System.Windows.Forms.DialogResult.OK)
                                {
                                    Data.Main.BaseStructure.XYCPosition pos = CCDForm[Index].Pos;
                                    Data.Main.BaseStructure.XYPosition axis_pos = CCDForm[Index].Axis_Pos;
                                    // Q_COL and Q_ROW add the picked offset scaled by GetScale to
                                    // the dialog's axis position times 1000. For example, pos.X
                                    // 10, scale 0.02 and axis_pos.X 0.5 give 10*0.02 + 0.5*1000 =
                                    // 500.2. The angle comes from pos.C, and the other fields are
                                    // fixed.
                                    QuintinAvision.VisionResult vs = new QuintinAvision.VisionResult()
                                    {
                                        ModelNum = -1,
                                        Tooltype = QuintinAvision.ToolType.AutoCali,
                                        Q_COL = pos.X * Camera.cloneobject.visionOperates[Index].GetScale() + axis_pos.X * 1000,
                                        Q_ROW = pos.Y * Camera.cloneobject.visionOperates[Index].GetScale() + axis_pos.Y * 1000,
                                        Q_Angle = pos.C,
                                        Radius = 0,
                                        Diameter = 0,
                                        Circular = 0,
                                        Q_Pscale = 1,
                                        Q_Socre = 100,
                                        str = ""
                                    };
                                    // Clearing again makes the manual result the only entry handed
                                    // to SetResult.
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Add(vs);
                                    Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures from capture, dialog setup or SetResult appear as full
                            // exception text and do not reach the setter's caller.
                            System.Windows.Forms.MessageBox.Show(ex.ToString());
                        }
                        finally
                        {
                            // This runs on every path, including cancel, a false SetImage and an
                            // exception, and so ends the manual step.
                            Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = false;
                        }
                    }));
                }
                else { Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = false; }
            }
        }
        /// <summary>
        /// 手动使能
        /// </summary>
        /// <param name="Index">Index</param>
        public bool this[int Index]
        {
            get { return Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn; }
            // Settings are read from Bit_Base[Index].Man itself. Invoke runs the work
            // synchronously, so a caller on another thread waits until the dialog closes, and
            // ManEn is already false when the setter returns.
            set
            {
                if (value)
                {
                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                    Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                    // Here the results are cleared before ManEn is raised, the reverse of the
                    // two-argument indexer.
                    Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = value;
                    System.Windows.Forms.Application.OpenForms[0]?.Invoke(new Action(() =>
                    {
                        try
                        {
                            if (CCDForm[Index] == null) { CCDForm[Index] = new CCDForm(Camera); }
                            // Uses the same caption rule as the two-argument indexer, reading
                            // DisplayStr from Bit_Base.
                            CCDForm[Index].Str = string.IsNullOrEmpty(Data.PLC.CameraBase.Bit_Base[Index].Man.DisplayStr.Replace("不修改,", "")) ? new Control.Main.Language.Message(Camera.cloneobject.visionOperates[Index].Operatename + "识别结果",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "New",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "",
                                                                  Camera.cloneobject.visionOperates[Index].Operatename + "Result").String
                                                                          : Camera.cloneobject.visionOperates[Index].Operatename + "执行" + Data.PLC.CameraBase.Bit_Base[Index].Man.DisplayStr.Replace("不修改,", "") + "中";
                            System.Drawing.Bitmap bitmap;
                            // GetImage is passed inverted, as in the two-argument indexer.
                            Camera.cloneobject.visionOperates[Index].CaptureImage(out bitmap, Data.PLC.CameraBase.Bit_Base[Index].Man.GetImage ? false : true);
                            if (CCDForm[Index].SetImage(bitmap))
                            {
                                CCDForm[Index].org_x = Camera.cloneobject.visionOperates[Index].GetoX();
                                CCDForm[Index].org_y = Camera.cloneobject.visionOperates[Index].GetoY();
                                // Axis options come from the shared Bit_Base entry, so changes to
                                // that entry between calls show up in the next dialog.
                                CCDForm[Index].AxisX = Data.PLC.CameraBase.Bit_Base[Index].Man.AxisX;
                                CCDForm[Index].AxisY = Data.PLC.CameraBase.Bit_Base[Index].Man.AxisY;
                                CCDForm[Index].AxisX_Negate = Data.PLC.CameraBase.Bit_Base[Index].Man.AxisX_Negate;
                                CCDForm[Index].AxisY_Negate = Data.PLC.CameraBase.Bit_Base[Index].Man.AxisY_Negate;
                                CCDForm[Index].IsRetry = Data.PLC.CameraBase.Bit_Base[Index].Man.IsRetry;

                                if (CCDForm[Index].ShowDialog(Control.Main.Base.MainForm) == System.Windows.Forms.DialogResult.OK)
                                {
                                    Data.Main.BaseStructure.XYCPosition pos = CCDForm[Index].Pos;
                                    Data.Main.BaseStructure.XYPosition axis_pos = CCDForm[Index].Axis_Pos;
                                    // Uses the same conversion as the two-argument indexer: the
                                    // scaled picked offset plus the axis position times 1000.
                                    QuintinAvision.VisionResult vs = new QuintinAvision.VisionResult()
                                    {
                                        ModelNum = -1,
                                        Tooltype = QuintinAvision.ToolType.AutoCali,
                                        Q_COL = pos.X * Camera.cloneobject.visionOperates[Index].GetScale() + axis_pos.X * 1000,
                                        Q_ROW = pos.Y * Camera.cloneobject.visionOperates[Index].GetScale() + axis_pos.Y * 1000,
                                        Q_Angle = pos.C,
                                        Radius = 0,
                                        Diameter = 0,
                                        Circular = 0,
                                        Q_Pscale = 1,
                                        Q_Socre = 100,
                                        str = ""
                                    };
                                    // Replaces all results for the index with just this manual
                                    // entry before publishing it.
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Clear();
                                    Camera.cloneobject.visionOperates[Index].VisionResults.Add(vs);
                                    Camera.SetResult(Index, Camera.cloneobject.visionOperates[Index].VisionResults);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.ToString());
                        }
                        finally
                        {
                            // Clears the flag on every path, so the getter reads false once Invoke
                            // returns.
                            Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = false;
                        }
                    }));
                }
                else { Data.PLC.CameraBase.Bit_Base[Index].Man.ManEn = false; }
            }
        }
        #endregion
    }
}
