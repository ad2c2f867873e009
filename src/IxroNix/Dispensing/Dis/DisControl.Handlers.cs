/*
 * Keeps the dispensing control's UI in step with machine configuration, the vision camera and the
 * PLC. A group of methods sets control visibility from flags such as IsDoubleY, IsDoublePanle,
 * IsCJ, IsFOF and IsUV. The camera handlers act only outside design mode, only when
 * Main.Camera.Camera.Cam is not null, and only when c_NdividualImage1.TextStr, read as a 1-based
 * vision-operate number, is positive. UpPLCValue points the jog buttons' PLC read and write
 * addresses and bit types at per-axis numbers or at Dis.GroupIndex, chosen by Dis.Mode and a
 * button's Checked state. LogNameEx prefixes log names through a control tree.
 */
using IxroNix.Control.Main;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace IxroNix.Dispensing.Dis
{
    /// <summary>
    /// 点胶操作控制类 - 负责管理点胶机的所有UI控制和PLC交互逻辑
    /// </summary>
    public partial class DisControl : UserControl
    {
        /// <summary>
        /// 更新Y轴相关控件的可见性 - 根据双Y模式和双工位模式配置显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValuleDoubleY()
        {
            // 双Y模式下显示双工位控件，单Y模式下隐藏
            p基准B2.Visible = IsDoubleY && IsDoublePanle;
            // A-side second-station controls need only IsDoublePanle, while their B-side twins
            // also need IsDoubleY. For example, IsDoublePanle true with IsDoubleY false shows
            // p基准A2 and p平台A真空2 but hides p基准B2 and p平台B真空2.
            p基准A2.Visible = IsDoublePanle;
            p平台B真空2.Visible = IsDoubleY && IsDoublePanle;
            p平台A真空2.Visible = IsDoublePanle;
            // The spacing label and both text controls follow IsDoublePanle alone, whatever
            // IsDoubleY is.
            间距AText.Visible = IsDoublePanle;
            间距AText1.Visible = IsDoublePanle;
            L间距A.Visible = IsDoublePanle;
        }

        /// <summary>
        /// 更新实际平台气缸控制 - 根据平台气缸配置控制显示
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValulePlatformCylinder()
        {
            // 有平台气缸时显示气缸控制按钮，没有时隐藏
            p平台A升降.Visible = IsPlatformCylinder;
            // The B lift button also needs IsDoubleY, so a single-Y machine with a platform
            // cylinder shows only the A lift button.
            p平台B升降.Visible = IsPlatformCylinder && IsDoubleY;
        }

        /// <summary>
        /// 更新擦胶和排胶功能的可见性控制
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValulecj()
        {
            // The wipe cylinder button needs both flags, and the other five follow IsCJ alone.
            // With IsCJCylinder true and IsCJ false, all six are hidden.
            p擦胶气缸.Visible = IsCJCylinder && IsCJ;
            p喷液.Visible = IsCJ;
            p擦胶.Visible = IsCJ;
            p排胶位置.Visible = IsCJ;
            p擦胶位置.Visible = IsCJ;
            p擦胶电机.Visible = IsCJ;
        }

        /// <summary>
        /// 更新FOF功能的可见性控制 - 根据FOF配置显示或隐藏FOF相关控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValuleFOF()
        {
            // All three FOF controls follow IsFOF directly, with no dependency on other flags.
            pFOF检测1.Visible = IsFOF;
            pFOF检测2.Visible = IsFOF;
            pFOF启用.Visible = IsFOF;
        }

        /// <summary>
        /// 更新UV固化功能的可见性控制 - 根据UV配置启用或禁用UV固化相关控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValuleUV()
        {
            p固化启用.Visible = IsUV;
            // Lift buttons also require IsUVCylinder. The same two expressions are recomputed in
            // UpDisControlValuleUVFOF, so the results from both methods agree.
            p固化A升降.Visible = IsUV && IsUVCylinder;
            p固化A位置.Visible = IsUV;
            pUVA.Visible = IsUV;

            // B-side UV controls also need IsDoubleY. With IsUV true and IsDoubleY false, p固化B位置
            // and pUVB are hidden, but luv5, luv6 and L固化位置B below stay visible because they test
            // IsUV only.
            p固化B升降.Visible = IsUV && IsDoubleY && IsUVCylinder;
            p固化B位置.Visible = IsUV && IsDoubleY;
            pUVB.Visible = IsUV && IsDoubleY;

            // These labels and the cure-time input depend on IsUV alone.
            luv1.Visible = IsUV;
            luv2.Visible = IsUV;
            D固化时间.Visible = IsUV;
            luv3.Visible = IsUV;
            luv4.Visible = IsUV;
            L固化位置A.Visible = IsUV;
            luv5.Visible = IsUV;
            luv6.Visible = IsUV;
            L固化位置B.Visible = IsUV;
        }

        /// <summary>
        /// 更新UV气缸的可见性控制 - 根据UV气缸配置显示相应控制按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpDisControlValuleUVFOF()
        {
            // Sets only the two UV lift buttons, using the same conditions as
            // UpDisControlValuleUV, so it can refresh them without touching the other UV controls.
            p固化A升降.Visible = IsUV && IsUVCylinder;
            p固化B升降.Visible = IsUV && IsDoubleY && IsUVCylinder;
        }

        /// <summary>
        /// 触发视觉作业 - 按所选作业设置相机触发
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetVisionOpacitySelesteGroup(object a, EventArgs b)
        {
            // 非设计器模式下且相机实例有效时，按所选作业设置触发
            if (!IxroNix.Control.Main.Base.IsDesignMode && Main.Camera.Camera.Cam != null && c_NdividualImage1.TextStr > 0)
            {
                // SelectedIndex is -1 when nothing is selected; this check keeps -1 from indexing
                // L_jobList. The combo index is used directly as the job-list index, so combo
                // items must be in the same order as L_jobList.
                if (comboBoxSelect.SelectedIndex >= 0)
                {
                    // TextStr is 1-based, so an image number of 1 sets the trigger on operate 0.
                    // The trigger receives the selected job's ProjectID, and the three trailing
                    // arguments are fixed at zero.
                    Main.Camera.Camera.Cam.SetTrigger(c_NdividualImage1.TextStr - 1, QuintinAvision.Project.Instance.curEngine.L_jobList[comboBoxSelect.SelectedIndex].ProjectInfo.ProjectID, 0.0, 0.0, 0.0);
                }
            }
        }

        /// <summary>
        /// 多帧模式切换 - 切换视觉相机的多帧拍摄模式并更新按钮状态
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Multipleframe(object a, EventArgs b)
        {
            if (!IxroNix.Control.Main.Base.IsDesignMode && Main.Camera.Camera.Cam != null && c_NdividualImage1.TextStr > 0)
            {
                // The request passes the negation of the operate's current MultipleframeModel, so
                // each click toggles it. For example, a stored false requests true.
                Main.Camera.Camera.Cam.Multipleframecamer(Main.Camera.Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Operatename,
                    !Main.Camera.Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].MultipleframeModel);
                // The value is read back after the call, so the checkbox shows what the camera
                // object holds rather than what was requested. IvButtonJudeg_ writes Cambool into
                // this same checkbox.
                IvEhvbA4Ix.Checked = Main.Camera.Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].MultipleframeModel;
            }
        }

        /// <summary>
        /// 显示窗口自适应 - 清除相机ROI区域设置
        /// </summary>   
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void zishiying(object a, EventArgs b)
        {
            // There is no image-number check here; ClearRoi is called on the camera instance as a
            // whole.
            if (!IxroNix.Control.Main.Base.IsDesignMode && Main.Camera.Camera.Cam != null)
            {
                Main.Camera.Camera.Cam.ClearRoi();
            }
        }

        /// <summary>
        /// 打开路径 - 显示提示窗体并触发打开路径事件
        /// </summary>    
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenImage(object a, EventArgs b)
        {
            //由于打开文件时间稍长且耗资源，显示窗体提示
            if (Dis.DisForm == null)
            {
                // A progress form is created and shown only when Dis.DisForm is null. Otherwise no
                // new form is made before the event runs.
                Base.MessgForm = new IxroNix.Control.Forms.MessgForm();
                // The first matching language flag picks the text, and English is the fallback
                // when none match.
                if (Language.IsDefaultCulture)
                {
                    Base.MessgForm.str = "开启中";
                }
                else if (Language.IsJapanese)
                {
                    Base.MessgForm.str = "開啓中";
                }
                else if (Language.IsKorean)
                {
                    Base.MessgForm.str = "시작중";
                }
                else if(Language.IsVietnamese)
                {
                    Base.MessgForm.str = "đang mở";
                }
                else if (Language.IsThai)
                {
                    Base.MessgForm.str = "กำลังเปิด";
                }
                else
                {
                    Base.MessgForm.str = "Starting.";
                }
                // Refresh paints the form immediately. The OpenPathChange handlers then run
                // synchronously on this thread and would otherwise delay the paint.
                Base.MessgForm.Show();
                Base.MessgForm.Refresh();
            }

            // The event fires whether or not the form was created; ?. skips the call when there
            // are no subscribers.
            OpenPathChange?.Invoke(Dis);
            // Close is attempted on whatever Base.MessgForm currently holds, including when no
            // form was created in this call.
            Base.MessgForm?.Close();

        }

        /// <summary>
        /// 控件属性更新 - 根据轴卡地址动态更新控件的输入输出地址和类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpPLCValue(object a)
        {
            if (Base.IsDesignMode) return;
            // Only the XY and XYZ table modes are handled. Any other mode returns with the jog
            // buttons unchanged.
            switch (Dis.Mode)
            {
                case DispensingEx.DispensingEx.TableMode.XY:
                    // The argument is cast to PLCButton, so any other sender type throws
                    // InvalidCastException. Unchecked maps each jog pair to its axis number;
                    // checked maps all of them to Dis.GroupIndex.
                    if (!((IxroNix.Control.Control.PLCButton)a).Checked)
                    {
                        JogXR.RAddr = Dis.AxisX.Num;
                        JogXR.WAddr = Dis.AxisX.Num;
                        JogXL.RAddr = Dis.AxisX.Num;
                        JogXL.WAddr = Dis.AxisX.Num;
                        // In the unchecked path every axis reuses the same two X-axis teach bit
                        // types. Only the address, the axis Num, selects which axis moves.
                        JogXR.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogXR.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogXL.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogXL.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;

                        JogAYU.RAddr = Dis.AxisY.Num;
                        JogAYU.WAddr = Dis.AxisY.Num;
                        JogAYD.RAddr = Dis.AxisY.Num;
                        JogAYD.WAddr = Dis.AxisY.Num;
                        JogAYU.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogAYU.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogAYD.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogAYD.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;

                        JogZU.RAddr = Dis.AxisZ.Num;
                        JogZU.WAddr = Dis.AxisZ.Num;
                        JogZD.RAddr = Dis.AxisZ.Num;
                        JogZD.WAddr = Dis.AxisZ.Num;
                        // The Z and C pairs are inverted compared with X and Y. JogZU and JogCL
                        // take the backward bit, while JogZD and JogCR take the forward bit.
                        JogZU.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogZU.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogZD.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogZD.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;

                        JogCL.RAddr = Dis.AxisC.Num;
                        JogCL.WAddr = Dis.AxisC.Num;
                        JogCR.RAddr = Dis.AxisC.Num;
                        JogCR.WAddr = Dis.AxisC.Num;
                        JogCL.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogCL.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogCR.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogCR.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                    }
                    else
                    {
                        //寄存器
                        JogXR.RAddr = Dis.GroupIndex;
                        JogXR.WAddr = Dis.GroupIndex;
                        JogXL.RAddr = Dis.GroupIndex;
                        JogXL.WAddr = Dis.GroupIndex;
                        // In the checked path all eight buttons share one address, Dis.GroupIndex,
                        // and each direction gets its own bit type drawn from several bit groups.
                        JogXR.RType = Data.PLC.Bit_Type.H丝网_X轴手动前进;
                        JogXR.WType = Data.PLC.Bit_Type.H丝网_X轴手动前进;
                        JogXL.RType = Data.PLC.Bit_Type.H丝网_X轴手动后退;
                        JogXL.WType = Data.PLC.Bit_Type.H丝网_X轴手动后退;

                        JogAYU.RAddr = Dis.GroupIndex;
                        JogAYU.WAddr = Dis.GroupIndex;
                        JogAYD.RAddr = Dis.GroupIndex;
                        JogAYD.WAddr = Dis.GroupIndex;
                        JogAYU.RType = Data.PLC.Bit_Type.H丝网_Y轴手动前进;
                        JogAYU.WType = Data.PLC.Bit_Type.H丝网_Y轴手动前进;
                        JogAYD.RType = Data.PLC.Bit_Type.H丝网_Y轴手动后退;
                        JogAYD.WType = Data.PLC.Bit_Type.H丝网_Y轴手动后退;

                        JogZU.RAddr = Dis.GroupIndex;
                        JogZU.WAddr = Dis.GroupIndex;
                        JogZD.RAddr = Dis.GroupIndex;
                        JogZD.WAddr = Dis.GroupIndex;
                        // Z up maps to the negative-direction bit and Z down to the positive one,
                        // matching the inversion in the unchecked path.
                        JogZU.RType = Data.PLC.Bit_Type.H触针_Z轴手动负向;
                        JogZU.WType = Data.PLC.Bit_Type.H触针_Z轴手动负向;
                        JogZD.RType = Data.PLC.Bit_Type.H触针_Z轴手动正向;
                        JogZD.WType = Data.PLC.Bit_Type.H触针_Z轴手动正向;

                        JogCL.RAddr = Dis.GroupIndex;
                        JogCL.WAddr = Dis.GroupIndex;
                        JogCR.RAddr = Dis.GroupIndex;
                        JogCR.WAddr = Dis.GroupIndex;
                        JogCL.RType = Data.PLC.Bit_Type.H基台_X轴手动负向;
                        JogCL.WType = Data.PLC.Bit_Type.H基台_X轴手动负向;
                        JogCR.RType = Data.PLC.Bit_Type.H基台_X轴手动正向;
                        JogCR.WType = Data.PLC.Bit_Type.H基台_X轴手动正向;


                    }
                    break;
                // XYZ repeats the XY mapping and adds JogAL and JogAR on AxisA. In XY mode those
                // two buttons are never reassigned.
                case DispensingEx.DispensingEx.TableMode.XYZ:
                    if (!((IxroNix.Control.Control.PLCButton)a).Checked)
                    {
                        JogXR.RAddr = Dis.AxisX.Num;
                        JogXR.WAddr = Dis.AxisX.Num;
                        JogXL.RAddr = Dis.AxisX.Num;
                        JogXL.WAddr = Dis.AxisX.Num;
                        JogXR.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogXR.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogXL.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogXL.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;

                        JogAYU.RAddr = Dis.AxisY.Num;
                        JogAYU.WAddr = Dis.AxisY.Num;
                        JogAYD.RAddr = Dis.AxisY.Num;
                        JogAYD.WAddr = Dis.AxisY.Num;
                        JogAYU.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogAYU.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogAYD.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogAYD.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;

                        JogZU.RAddr = Dis.AxisZ.Num;
                        JogZU.WAddr = Dis.AxisZ.Num;
                        JogZD.RAddr = Dis.AxisZ.Num;
                        JogZD.WAddr = Dis.AxisZ.Num;
                        JogZU.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogZU.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogZD.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogZD.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;

                        JogAL.RAddr = Dis.AxisA.Num;
                        JogAL.WAddr = Dis.AxisA.Num;
                        JogAR.RAddr = Dis.AxisA.Num;
                        JogAR.WAddr = Dis.AxisA.Num;
                        JogAL.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogAL.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogAR.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogAR.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;

                        JogCL.RAddr = Dis.AxisC.Num;
                        JogCL.WAddr = Dis.AxisC.Num;
                        JogCR.RAddr = Dis.AxisC.Num;
                        JogCR.WAddr = Dis.AxisC.Num;
                        JogCL.RType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogCL.WType = Data.PLC.Bit_Type.H轴态_X轴示教后退;
                        JogCR.RType = Data.PLC.Bit_Type.H轴态_X轴示教前进;
                        JogCR.WType = Data.PLC.Bit_Type.H轴态_X轴示教前进;

                    }
                    else
                    {
                        //寄存器
                        JogXR.RAddr = Dis.GroupIndex;
                        JogXR.WAddr = Dis.GroupIndex;
                        JogXL.RAddr = Dis.GroupIndex;
                        JogXL.WAddr = Dis.GroupIndex;
                        JogXR.RType = Data.PLC.Bit_Type.H丝网_X轴手动前进;
                        JogXR.WType = Data.PLC.Bit_Type.H丝网_X轴手动前进;
                        JogXL.RType = Data.PLC.Bit_Type.H丝网_X轴手动后退;
                        JogXL.WType = Data.PLC.Bit_Type.H丝网_X轴手动后退;

                        JogAYU.RAddr = Dis.GroupIndex;
                        JogAYU.WAddr = Dis.GroupIndex;
                        JogAYD.RAddr = Dis.GroupIndex;
                        JogAYD.WAddr = Dis.GroupIndex;
                        JogAYU.RType = Data.PLC.Bit_Type.H丝网_Y轴手动前进;
                        JogAYU.WType = Data.PLC.Bit_Type.H丝网_Y轴手动前进;
                        JogAYD.RType = Data.PLC.Bit_Type.H丝网_Y轴手动后退;
                        JogAYD.WType = Data.PLC.Bit_Type.H丝网_Y轴手动后退;

                        JogZU.RAddr = Dis.GroupIndex;
                        JogZU.WAddr = Dis.GroupIndex;
                        JogZD.RAddr = Dis.GroupIndex;
                        JogZD.WAddr = Dis.GroupIndex;
                        JogZU.RType = Data.PLC.Bit_Type.H触针_Z轴手动负向;
                        JogZU.WType = Data.PLC.Bit_Type.H触针_Z轴手动负向;
                        JogZD.RType = Data.PLC.Bit_Type.H触针_Z轴手动正向;
                        JogZD.WType = Data.PLC.Bit_Type.H触针_Z轴手动正向;

                        JogAL.RAddr = Dis.GroupIndex;
                        JogAL.WAddr = Dis.GroupIndex;
                        JogAR.RAddr = Dis.GroupIndex;
                        JogAR.WAddr = Dis.GroupIndex;
                        // In the checked path JogAL and JogAR receive a homing bit and a stop bit
                        // rather than a negative and positive jog pair.
                        JogAL.RType = Data.PLC.Bit_Type.H基台_Y轴手动回原;
                        JogAL.WType = Data.PLC.Bit_Type.H基台_Y轴手动回原;
                        JogAR.RType = Data.PLC.Bit_Type.H基台_Y轴停止;
                        JogAR.WType = Data.PLC.Bit_Type.H基台_Y轴停止;

                        JogCL.RAddr = Dis.GroupIndex;
                        JogCL.WAddr = Dis.GroupIndex;
                        JogCR.RAddr = Dis.GroupIndex;
                        JogCR.WAddr = Dis.GroupIndex;
                        JogCL.RType = Data.PLC.Bit_Type.H基台_X轴手动负向;
                        JogCL.WType = Data.PLC.Bit_Type.H基台_X轴手动负向;
                        JogCR.RType = Data.PLC.Bit_Type.H基台_X轴手动正向;
                        JogCR.WType = Data.PLC.Bit_Type.H基台_X轴手动正向;

                    }
                    break;
            }
        }

        /// <summary>  
        /// 控件加载 - 应用当前主题并填充间隔选择项
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TestMyLab(object a, EventArgs b)
        {
            // The theme is applied before the design-mode return, so the designer also shows the
            // current theme.
            BaseTheme_ThemeChage(BaseTheme.CurrTheme);

            if (Base.IsDesignMode) return;
            // Clearing first keeps repeated loads from duplicating entries. The loop then adds 21
            // integer items, 0 through 20 inclusive.
            U间隔.Items.Clear();
            for (int i = 0; i <= 20; i++)
            {
                U间隔.Items.Add(i);
            }
        }

        /// <summary>
        /// 重绘控件响应Invalidate()方法 - 处理控件重绘请求
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void base_Paint(object a, EventArgs b)
        {
            Invalidate();
        }

        /// <summary>
        /// 视觉锁定控制 - 更新视觉锁定状态显示，确保UI同步
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void IvButtonJudeg_(object a, EventArgs b)
        {
            if (Base.IsDesignMode) return;
            if (!Base.IsDesignMode && Main.Camera.Camera.Cam != null && c_NdividualImage1.TextStr > 0)
            {
                // The selected operate's Cambool, indexed 1-based as in Multipleframe, is copied
                // into the shared checkbox.
                IvEhvbA4Ix.Checked = Main.Camera.Camera.Cam.cloneobject.visionOperates[c_NdividualImage1.TextStr - 1].Cambool;
            }
        }

        /// <summary>
        /// 日志名称扩展方法 - 递归控制日志名称扩展
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogNameEx(System.Windows.Forms.Control parent, string Name)
        {
            // Controls that have children are only recursed into, never renamed themselves, so a
            // PLC control with children is not prefixed. Leaf controls get Name and a dash
            // prepended, e.g. Name "Dis1" with LogName "Start" gives "Dis1-Start".
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.HasChildren)
                {
                    LogNameEx(c, Name);
                }
                else
                {
                    // Types are tried in a fixed order, and continue stops at the first match.
                    // Each call prepends again, so two calls with "A" yield "A-A-Start".
                    IxroNix.Control.Control.PLCButton But = c as IxroNix.Control.Control.PLCButton;
                    if (But != null)
                    {
                        But.LogName = Name + "-" + But.LogName;
                        continue;
                    }
                    IxroNix.Control.Control.PLCNumInput T = c as IxroNix.Control.Control.PLCNumInput;
                    if (T != null)
                    {
                        T.LogName = Name + "-" + T.LogName;
                        continue;
                    }
                    IxroNix.Control.Control.PLCComboBox C = c as IxroNix.Control.Control.PLCComboBox;
                    if (C != null)
                    {
                        C.LogName = Name + "-" + C.LogName;
                        continue;
                    }
                    IxroNix.Control.Control.PLCCheckBox B = c as IxroNix.Control.Control.PLCCheckBox;
                    if (B != null)
                    {
                        B.LogName = Name + "-" + B.LogName;
                        continue;
                    }
                }
            }
        }

        /// <summary>重载资源释放方法，清理资源</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose with a non-null
            // container. base.Dispose runs in every case so the control's own handles are
            // released.
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }
    }
}
