/*
 * Runs a dispensing group's job as a step machine while the group's Busy bit stays set, and queues
 * single-axis C moves for it. DisNextAction builds Continue_Obj from the enabled process nodes,
 * then walks it from a resume index, letting each item queue its motion until it reaches a vision,
 * altimetry, AOI or action item. It then waits for the motion buffer to drain, triggers the camera
 * or worker for that item, collects the result into CCD_Pos_List or a state flag, and resumes at
 * the next index. Each error path clears Busy, which ends the loop and runs the stop cleanup.
 * Position loads the group motion profile from the group's first axis, and Conti_C checks axis
 * readiness, queues one absolute C move and records its end point in StartDot.
 */
using System;
using System.Runtime.CompilerServices;
using YKCat2;

namespace PLC.Dispensing.DisArc
{
    /// <summary>
    /// 点胶数据定义的节点
    /// </summary>
    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// The steps are selected by the S flags: S[0] prepares the list, S[1] queues items, S[2]
        /// waits for the buffer and triggers, S[3] collects vision results, S[5] runs an AOI, and
        /// S[6] runs an action. Several flags can be handled in a single pass of the outer loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisNextAction()
        {
            // TestSet, AOI_Set and VS are declared outside the loop so that the item chosen in
            // S[2] is still available when a later pass reads its result in S[3] or S[5].
            DJ_Altimetry TestSet = default(DJ_Altimetry);
            DJ_AOI AOI_Set = default(DJ_AOI);
            int I = 0;
            int num = 0;
            // This is recomputed on every pass and gates the vision, altimetry and AOI triggers in
            // S[2].
            bool action_axis_inp;
            bool Stop_exit = false;
            DJ_Vision VS = default(DJ_Vision);
            // A pending warning is cleared, and the method waits 100 ms before Reset runs and the
            // loop starts.
            if (base.Warnning)
            {
                base.Warnning = false;
                System.Threading.Thread.Sleep(100);
            }
            Reset();
            // Every finish, alarm and exception path below clears this Busy bit, and that is the
            // only way out of the loop apart from the break after queueing.
            while (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
            {
                try
                {
                    // This is true only when all seven axes report INP. An item that needs a
                    // stationary camera or probe therefore waits until every axis has settled.
                    action_axis_inp = AxisX.INP
                        && AxisY.INP
                        && AxisZ.INP
                        && AxisC.INP
                        && AxisA.INP
                        && AxisX1.INP
                        && AxisY1.INP;
                    //初始化适配工序坐标数据
                    if (S[0])
                    {
                        // When rebuilding, a null is stored for each disabled node, so index i in
                        // Continue_Obj still matches DataRow.Nodes[i]. A null entry matches no
                        // type test below and is skipped.
                        if (Obj_UpdateEN)
                        {
                            if (DataRow.Nodes.Count == 0)
                            {
                                throw new ArgumentException("没有工序数据");
                            }
                            // 清空路径数据
                            Continue_Obj.Clear();
                            for (int i = 0; i < DataRow.Nodes.Count; i++)
                            {
                                if (DataRow.Nodes[i].Enabled)
                                { Continue_Obj.Add(GetObject(DataRow.Nodes[i], this)); }
                                else { Continue_Obj.Add(null); }
                            }
                        }
                        else
                        {
                            // Without a rebuild, the list from the previous run is reused as it
                            // stands, and an empty list is reported as an error.
                            if (Continue_Obj.Count == 0)
                            {
                                throw new ArgumentException("没有数据");
                            }
                        }
                        // The axis busy flags, the alarm, the cursor and the resume index are all
                        // reset before the first queueing pass.
                        AxisX.Busy = false;
                        AxisY.Busy = false;
                        AxisZ.Busy = false;
                        AxisA.Busy = false;
                        AxisC.Busy = false;
                        AxisX1.Busy = false;
                        AxisY1.Busy = false;
                        base.ALM_Code = DJ_ALM.NONE;
                        Stop_exit = false;
                        I = 0;
                        num = 0;
                        S[0] = false;
                        S[1] = true;
                    }
                    if (S[1])
                    {
                        I = num;
                        for (; I < Continue_Obj.Count; I++)
                        {
                            // The first entry must be the initialization item, because it sets
                            // DJINIT, which later items and Conti_C read for the corner distance.
                            if (I == 0 && !(Continue_Obj[I] is DJ_Init))
                            {
                                throw new ArgumentException("工序中的索引" + I.ToString() + "不是点胶初始数据");
                            }

                            // A DJ_Init at any index other than 0 is rejected, so DJINIT is
                            // replaced only at the start of a sequence.
                            if (Continue_Obj[I] is DJ_Init DJInt)
                            {
                                if (I > 0)
                                {
                                    throw new ArgumentException("工序中的索引" + I.ToString() + "是初始数据不能放在当前位置");
                                }
                                DJINIT = DJInt;
                                DJINIT.InitIndex(I, this);
                            }
                            else if (Continue_Obj[I] is DJ_SetMoveSelect DJSelect)
                            {
                                DJSelect.SetMoveSelect(this);
                            }
                            else if (Continue_Obj[I] is DJ_Circular DJ_C)
                            {
                                DJ_C.DoCircular(I, this);
                            }
                            else if (Continue_Obj[I] is DJ_Vision DJVis)
                            {
                                // A vision item needs a camera station. A negative CameraNum
                                // throws, and the catch below turns this into DIS_Err.
                                if (CameraNum < 0)
                                {
                                    throw new ArgumentException("工序中的索引" + I.ToString() + "需要视觉工位号");
                                }
                                // 获取视觉任务编号
                                // 视觉工位号
                                DJVis.GetVision(I, this);
                                Continue_Obj[I] = DJVis; // 将结果写回
                                break;
                            }
                            else if (Continue_Obj[I] is DJ_Calculate DJVision)
                            {
                                PLC.Data.PLC.ResultType resultType = DJVision.DJ_CalculateExecute(I, this);
                                // Result mapping: NONE gives no alarm, ERR gives Competing, and
                                // any other result gives VisionErr.
                                base.ALM_Code = (resultType != PLC.Data.PLC.ResultType.NONE) ? ((resultType == PLC.Data.PLC.ResultType.ERR) ? DJ_ALM.Competing : DJ_ALM.VisionErr) : DJ_ALM.NONE;
                                if (resultType != PLC.Data.PLC.ResultType.NONE)
                                {
                                    // On a failed calculation, the method waits until the buffer
                                    // reports done or Busy drops, then clears Busy to end the run.
                                    while (!CheckBufferOK() && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                                    {
                                        System.Threading.Thread.Sleep(1);
                                    }
                                    YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                }
                                // In vision-only mode a successful calculation also ends the run
                                // here, so no motion after it is processed.
                                if (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].OnlyVision && resultType == PLC.Data.PLC.ResultType.NONE)
                                {
                                    if (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy == true)
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                }
                            }
                            else if (Continue_Obj[I] is DJ_AOI DJAOI)
                            {
                                if (CameraNum < 0)
                                {
                                    throw new ArgumentException("工序中的索引" + I.ToString() + "需要视觉工位号");
                                }
                                // GetAOI returning true stops queueing at this item so that S[2]
                                // can trigger the inspection. On false, the scan continues to the
                                // next item.
                                if (DJAOI.GetAOI(I, this))
                                {
                                    break;
                                }
                            }
                            else if (Continue_Obj[I] is DJ_Altimetry DJTest)
                            {
                                // An altimetry item always stops queueing, because the height must
                                // be measured before later items use it.
                                DJTest.GetTest(I, this);
                                break;
                            }
                            else if (Continue_Obj[I] is DJ_Action DJA)
                            {
                                // An action item that returns true blocks, and S[2] then hands it
                                // to the action worker.
                                if (DJA.DisNextAction(this))
                                {
                                    break;
                                }
                            }

                            // An item may have cleared Busy, for example through the calculation
                            // paths above. Queueing stops at once in that case.
                            if (!YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                            {
                                break;
                            }
                            GetState();
                            // While buffer_idel is 100 or more, the next item is queued straight
                            // away. Below 100, for example at 40, motion is started if the group
                            // is not active, and the method then polls every 100 ms until
                            // buffer_idel is back at 100 or Busy drops.
                            if (!(YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy
                                && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus.buffer_idel < 100))
                            {
                                continue;
                            }
                            if (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus.active == 0)
                            {
                                Execute();
                            }
                            while (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus.buffer_idel < 100)
                            {
                                System.Threading.Thread.Sleep(100);
                                GetState();
                            }
                        }
                        // After the scan, the state is refreshed and the group is started if it is
                        // idle, so that segments queued without reaching the low-buffer threshold
                        // still run.
                        GetState();
                        if (YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].GroupStatus.active == 0)
                        { Execute(); }
                        // This break leaves the outer while loop, not the for loop, and goes
                        // straight to the stop cleanup.
                        if (!YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                        {
                            break;
                        }
                        S[1] = false;
                        S[2] = true;
                    }
                    if (S[2])
                    {
                        if (I < Continue_Obj.Count)
                        {
                            // The teach area is set for the item the scan stopped on. Lights are
                            // switched only for the item types handled below, and any other type
                            // leaves them unchanged.
                            SetARR(Continue_Obj[I]);//设置示教区域
                            if (Continue_Obj[I] is DJ_Vision DJVis)
                            {
                                // The light choice maps to the two outputs: both on, backlight
                                // only, coaxial only, or both off for any other value.
                                switch (DJVis.LightSelect)
                                {
                                    case LightSelect.全开:
                                        同轴光源HR.Value = true;
                                        背光光源HR.Value = true;
                                        break;
                                    case LightSelect.只背光:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = true;
                                        break;
                                    case LightSelect.只同轴:
                                        同轴光源HR.Value = true;
                                        背光光源HR.Value = false;
                                        break;
                                    default:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = false;
                                        break;
                                }
                            }
                            else if (Continue_Obj[I] is DJ_AOI DJAOI)
                            {
                                switch (DJAOI.LightSelect)
                                {
                                    case LightSelect.全开:
                                        同轴光源HR.Value = true;
                                        背光光源HR.Value = true;
                                        break;
                                    case LightSelect.只背光:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = true;
                                        break;
                                    case LightSelect.只同轴:
                                        同轴光源HR.Value = true;
                                        背光光源HR.Value = false;
                                        break;
                                    default:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = false;
                                        break;
                                }
                            }
                            else if (Continue_Obj[I] is DJ_Altimetry)
                            {
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                            }
                            else if (Continue_Obj[I] is DJ_Circular || Continue_Obj[I] is DJ_Runway)
                            {
                                // For arc and runway items, both lights are switched on only when
                                // MoveOffset.Num is 0. Otherwise they are left as they were.
                                if (MoveOffset.Num == 0)
                                {
                                    同轴光源HR.Value = true;
                                    背光光源HR.Value = true;
                                }
                            }
                        }
                        // Nothing is triggered until CheckBufferOK is true. Until then S[2] stays
                        // set and is checked again on the next pass after the 1 ms sleep.
                        if (CheckBufferOK())
                        {
                            // With every item queued and the buffer done, the run finishes
                            // normally.
                            if (I >= Continue_Obj.Count)
                            {
                                S[2] = false;
                                YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                            }
                            else if (Continue_Obj[I] is DJ_Vision DJVis && action_axis_inp)
                            {
                                // The vision item is kept in VS, because S[3] reads its taught
                                // position and offset on a later pass.
                                VS = DJVis;
                                this.URTRiLPMch = DJVis.SavePos; // 需要记忆的补偿
                                this.IwjRzx86kQ = DJVis.T_Num; // 卡片识别
                                // In simulation the image is refreshed, the taught X, Y and Z are
                                // stored with zero offsets, and the entry is marked OK without
                                // waiting in S[3].
                                if (VisionSimulation)
                                {
                                    PLC.Dispensing.Main.Camera.Camera.Cam.UpdateImage(CameraNum);
                                    CCD_Pos_List[URTRiLPMch].X = VS.X;
                                    CCD_Pos_List[URTRiLPMch].Y = VS.Y;
                                    CCD_Pos_List[URTRiLPMch].Z = VS.Z;
                                    CCD_Pos_List[URTRiLPMch].Xp = 0;
                                    CCD_Pos_List[URTRiLPMch].Yp = 0;
                                    CCD_Pos_List[URTRiLPMch].Cp = 0;
                                    CCD_Pos_List[URTRiLPMch].OK = true;
                                    S[2] = false;
                                    // If this was the last index, the run ends. Otherwise it
                                    // resumes after this item. For example, with Count 5 and I 2,
                                    // num becomes 3.
                                    if (I >= Continue_Obj.Count - 1)
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        num = I + 1;
                                        S[1] = true;
                                    }
                                }
                                else if (PLC.Dispensing.Main.Camera.Camera.Cam.SetTrigger(CameraNum, IwjRzx86kQ))
                                {
                                    // Each group has its own stopwatch, created on first use and
                                    // restarted here so S[3] can time the camera. If SetTrigger
                                    // fails, S[2] stays set and the trigger is tried again on the
                                    // next pass.
                                    if (PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex] == null)
                                    {
                                        PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex] = new System.Diagnostics.Stopwatch();
                                    }
                                    PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].Restart();
                                    S[2] = false;
                                    S[3] = true;

                                }
                            }
                            else if (Continue_Obj[I] is DJ_Altimetry DJTest && action_axis_inp)
                            {
                                TestSet = DJTest;
                                // The surface is probed and the reading is accepted only if the
                                // sensor is enabled and the value lies within ±Tolerance. For
                                // example, with Tolerance 0.2, a reading of 0.15 is stored as Zp
                                // and -0.25 is rejected.
                                TakeIn_TestSurface();
                                if (Altimetry.IsEn && Altimetry.Value >= -TestSet.Tolerance && Altimetry.Value <= TestSet.Tolerance)
                                {
                                    URTRiLPMch = TestSet.SavePos;
                                    CCD_Pos_List[URTRiLPMch].Zp = Altimetry.Value;
                                    CCD_Pos_List[URTRiLPMch].OK = true;
                                    S[2] = false;
                                    if (I >= Continue_Obj.Count - 1)
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        num = I + 1;
                                        S[1] = true;
                                    }

                                }
                                else
                                {
                                    // A rejected reading marks the saved entry as not OK and
                                    // raises AltimetryErr, and Busy is cleared whatever the index,
                                    // so the run stops.
                                    URTRiLPMch = TestSet.SavePos;
                                    CCD_Pos_List[URTRiLPMch].OK = false;
                                    base.ALM_Code = DJ_ALM.AltimetryErr;
                                    S[2] = false;
                                    if (I >= Continue_Obj.Count - 1)
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                }
                            }
                            else if (Continue_Obj[I] is DJ_AOI DJAOI && action_axis_inp)
                            {
                                AOI_Set = DJAOI;
                                this.IwjRzx86kQ = DJAOI.T_Num; // 卡片识别
                                // In simulation the AOI flag is set straight to 成功, so no S[5]
                                // wait is needed before the run moves on.
                                if (AoiSimulation)
                                {
                                    PLC.Dispensing.Main.Camera.Camera.Cam.UpdateImage(CameraNum);
                                    AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.成功;
                                    S[2] = false;
                                    if (I >= Continue_Obj.Count - 1)
                                    {
                                        YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        num = I + 1;
                                        S[1] = true;
                                    }
                                }
                                else
                                {
                                    // The flag is set to 执行 before triggering. If SetTrigger
                                    // succeeds, the item's data is copied into ContinueData for
                                    // the Work call in S[5]. If it fails, S[2] tries again on the
                                    // next pass.
                                    AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.执行;
                                    // 依次写入数据
                                    cxPR1X3MkY = AOI_Set.Num;
                                    // 按顺序写入数据
                                    if (PLC.Dispensing.Main.Camera.Camera.Cam.SetTrigger(CameraNum, IwjRzx86kQ))
                                    {
                                        if (PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex] == null)
                                        {
                                            PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex] = new System.Diagnostics.Stopwatch();
                                        }
                                        PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].Restart();
                                        ContinueData.Clear();
                                        for (int j = 0; j < AOI_Set.Data.Length; j++)
                                        {
                                            ContinueData.Add(AOI_Set.Data[j]);
                                        }
                                        S[2] = false;
                                        S[5] = true;
                                    }
                                }
                            }
                            else if (Continue_Obj[I] is DJ_Action DJAC)
                            {
                                // An action item does not wait for the axes to settle and does not
                                // trigger the camera. IwjRzx86kQ is set to -1 before its data is
                                // handed to S[6].
                                cxPR1X3MkY = DJAC.Num;
                                // 按顺序写入数据
                                ContinueData.Clear();
                                for (int j = 0; j < DJAC.Data.Length; j++)
                                {
                                    ContinueData.Add(DJAC.Data[j]);
                                }
                                IwjRzx86kQ = -1;
                                S[2] = false;
                                S[6] = true;
                            }
                        }
                    }
                    // After 5000 ms without a result, the method returns to S[2], which runs
                    // SetTrigger again for the same item. Because S[3] is cleared first, the
                    // result check below is skipped on this pass.
                    if (S[3] && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy && PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].ElapsedMilliseconds > 5000)
                    {
                        PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].Stop();
                        S[3] = false;
                        S[2] = true;
                    }
                    if (S[3] && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                    {
                        // The result is read only once the camera for CameraNum is no longer busy,
                        // and only the first entry in VisionResults is used.
                        if (!PLC.Dispensing.Main.Camera.Camera.Cam.Busy(CameraNum))
                        {
                            if (PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                            {
                                CCD_Pos_List[URTRiLPMch].X = VS.X;
                                CCD_Pos_List[URTRiLPMch].Y = VS.Y;
                                CCD_Pos_List[URTRiLPMch].Z = VS.Z;
                                // Q_COL and Q_ROW are divided by 1000 and the item's offset is
                                // added. For example, a Q_COL of 1500 with OffsetPos.X 0.2 gives
                                // an Xp of 1.7.
                                CCD_Pos_List[URTRiLPMch].Xp = (double)PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_COL / 1000.0 + VS.OffsetPos.X;
                                CCD_Pos_List[URTRiLPMch].Yp = (double)PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_ROW / 1000.0 + VS.OffsetPos.Y;
                                CCD_Pos_List[URTRiLPMch].Cp = PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_Angle;
                                CCD_Pos_List[URTRiLPMch].OK = true;
                                S[3] = false;
                                if (I >= Continue_Obj.Count - 1)
                                {
                                    YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                }
                                else
                                {
                                    num = I + 1;
                                    S[1] = true;
                                }
                            }
                            else
                            {
                                // A camera that finishes with no results raises VisionErr and ends
                                // the run.
                                base.ALM_Code = DJ_ALM.VisionErr;
                                S[3] = false;
                                YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                            }
                        }
                    }
                    // The AOI times out only while its flag is still 执行. A flag in 手动确认 can wait
                    // longer than 5000 ms without being re-triggered.
                    if (S[5] && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy && AOI[qoeRlwZRyc].Flag == PLC.Dispensing.Dis.Dispensing.State.执行 && PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].ElapsedMilliseconds > 5000)
                    {
                        PLC.Dispensing.Main.Camera.Camera.Cam.Watchs[(int)GroupIndex].Stop();
                        S[5] = false;
                        S[2] = true;
                    }
                    if (S[5] && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                    {
                        // 成功 resets the flag to 无效 and advances, and 失败 resets it, raises
                        // ContinueErr and stops. 手动确认 waits while Man[CameraNum] is set, then
                        // chooses by whether there are results, and IsRetry sends it back to 执行
                        // for another Work cycle.
                        switch (AOI[qoeRlwZRyc].Flag)
                        {
                            case PLC.Dispensing.Dis.Dispensing.State.成功:
                                AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                                S[5] = false;
                                if (I >= Continue_Obj.Count - 1)
                                {
                                    YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    break;
                                }
                                num = I + 1;
                                S[1] = true;
                                break;
                            case PLC.Dispensing.Dis.Dispensing.State.失败:
                                AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                                base.ALM_Code = DJ_ALM.ContinueErr;
                                S[5] = false;
                                YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                break;
                            case PLC.Dispensing.Dis.Dispensing.State.手动确认:
                                if (PLC.Dispensing.Main.Camera.Camera.Cam.Man[CameraNum])
                                { break; }
                                if (PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                {
                                    if (IsRetry)
                                    {
                                        AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.执行;
                                    }
                                    else
                                    {
                                        AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.成功;
                                    }
                                }
                                else
                                {
                                    AOI[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.失败;
                                }
                                break;
                            default:
                                // 按顺序读取记录
                                AOI[qoeRlwZRyc].Work(GroupIndex, cxPR1X3MkY, ContinueData.ToArray(), IwjRzx86kQ);
                                break;
                        }
                    }
                    if (S[6] && YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
                    {
                        // These steps match the AOI handling, except that manual confirmation has
                        // no retry branch and there is no timeout for S[6].
                        switch (Action[qoeRlwZRyc].Flag)
                        {
                            case PLC.Dispensing.Dis.Dispensing.State.成功:
                                Action[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                                S[6] = false;
                                if (I >= Continue_Obj.Count - 1)
                                {
                                    YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                    break;
                                }
                                num = I + 1;
                                S[1] = true;
                                break;
                            case PLC.Dispensing.Dis.Dispensing.State.失败:
                                Action[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.无效;
                                base.ALM_Code = DJ_ALM.ContinueErr;
                                S[6] = false;
                                YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                                break;
                            case PLC.Dispensing.Dis.Dispensing.State.手动确认:
                                if (PLC.Dispensing.Main.Camera.Camera.Cam.Man[CameraNum])
                                { break; }
                                if (PLC.Dispensing.Main.Camera.Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                {
                                    Action[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.成功;
                                }
                                else
                                {
                                    Action[qoeRlwZRyc].Flag = PLC.Dispensing.Dis.Dispensing.State.失败;
                                }
                                break;
                            default:
                                // 按顺序读取记录
                                Action[qoeRlwZRyc].Work(GroupIndex, cxPR1X3MkY, ContinueData.ToArray(), IwjRzx86kQ);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catch also receives the ArgumentExceptions thrown above for a bad
                    // sequence. The message is added to the group's log under ErrLog, DIS_Err is
                    // raised, and Busy is cleared, so the loop ends after this pass.
                    System.IO.File.AppendAllText(PLC.Control.Main.Base.AppDataPath + $@"ErrLog\Group{GroupIndex.ToString()}.Log", $"{DateTime.Now.ToString()}--Error:{ex.ToString()}\r\n");
                    base.ALM_Code = DJ_ALM.DIS_Err;
                    YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = false;
                }
                // The loop yields for 1 ms between passes, so the waiting steps poll instead of
                // running in a tight loop.
                System.Threading.Thread.Sleep(1);
            }
            try
            {
                // After the loop the group is stopped, the valve outputs are switched off, and
                // every step flag is cleared.
                Stop();
                if (!Stop_exit)
                {
                    Stop_exit = true;
                    Valve.Y_EX = false;
                    Valve.Out = false;
                    Array.Clear(S, 0, S.Length);
                    I = 0;
                }
                return;
            }
            catch (Exception ex)
            {
                // A failure during cleanup is logged the same way and raises DIS_Err, and the
                // finally block still runs.
                System.IO.File.AppendAllText(PLC.Control.Main.Base.AppDataPath + $@"ErrLog\Group{GroupIndex.ToString()}.Log", $"{DateTime.Now.ToString()}--Error:{ex.ToString()}\r\n");
                base.ALM_Code = DJ_ALM.DIS_Err;
                return;
            }
            finally
            {
                // This runs after cleanup whether the cleanup succeeded or threw.
                RS();
            }
        }
        /// <summary>
        /// Position sends the group's motion profile to card 0, using values taken from the group's
        /// first axis: the maximum velocity, an emergency deceleration of Acc × 10, a smooth stop
        /// equal to Dec, and a jerk of Acc × 30. For example, an Acc of 1000 gives 10000 and 30000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Position()
        {
            YKS_GroupProfile group_ProfileSet = new YKS_GroupProfile
            {
                max_velocity = YKM.YK_Controler.Card.Axis[(int)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss[0]].MaxVelocity,
                stop_dec_emg = YKM.YK_Controler.Card.Axis[(int)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Acc * 10.0,
                stop_dec_smooth = YKM.YK_Controler.Card.Axis[(int)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Dec,
                stop_dec_jerk = YKM.YK_Controler.Card.Axis[(int)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss[0]].Acc * 30.0
            };
            YKE_RESULT_CODE Check = ProCon.YKM_SetGroupProfile(card_index: 0, group_index: GroupIndex, profile: group_ProfileSet);
            PLC.Data.PLC.ErrProcess(YKM.YK_Controler.YK_Type + "设置组参数", Check, exit: true);
        }
        /// <summary>
        /// Conti_C first requires the PLC to be running and all seven axes to be powered and homed,
        /// and it rejects a velocity of zero or less. It then queues one absolute move of the C
        /// axis to EndDot.C at EndDot.Vel, using AxisC.Acc for both acceleration and deceleration
        /// and Acc × 30 for jerk. axis_list holds AxisC's position within the group's axis list,
        /// not the axis number itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_C(DJ_Position EndDot, bool Smooth, uint mark)
        {
            if (!PLC.Data.PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn || !AxisX1.PowerOn || !AxisY1.PowerOn)
            {
                throw new ArgumentException("设备没有上电,请上电并从回零开始");
            }
            if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed || !AxisX1.IsHomed || !AxisY1.IsHomed)
            {
                throw new ArgumentException("轴没有回过零点,请回零再执行");
            }
            if (EndDot.Vel <= 0)
            {
                throw new ArgumentException("速度必须必须大于0后点胶");
            }
            YKE_RESULT_CODE Check = new YKE_RESULT_CODE();
            YKS_MoveLinearAbsoluteConfig config = default(YKS_MoveLinearAbsoluteConfig);
            {
                config.mark = mark;
                // 轴序号 
                config.axis_num = 1;
                config.axis_list.FixedElementField = (uint)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss.IndexOf(AxisC.Num);
                // 加速度
                config.acceleration = AxisC.Acc;
                // 减速度
                config.deceleration = AxisC.Acc;
                // 插补速度
                config.velocity = EndDot.Vel;
                // 加速度突变量
                config.jerk = AxisC.Acc * 30;
                config.position.FixedElementField = (EndDot.C);
                // Smooth blending uses DJINIT.CornerDistance for all three transition components.
                // DJINIT is the object DisNextAction takes from the index-0 DJ_Init item.
                if (Smooth)
                {
                    config.buffer_mode = YKE_BUFFER_MODE.MODE_BLEND;
                    config.trans_mode = YKE_TRANSITION_MODE.TMODE_START_END_DISTANCE;
                    config.trans_para.x = DJINIT.CornerDistance;
                    config.trans_para.y = DJINIT.CornerDistance;
                    config.trans_para.z = DJINIT.CornerDistance;
                }
                else
                {
                    // Without smoothing, the move uses the limited buffer mode with a user-defined
                    // transition.
                    config.buffer_mode = YKE_BUFFER_MODE.MODE_LIMITED;
                    config.trans_mode = YKE_TRANSITION_MODE.TMODE_USER_DEFINED;
                }
                config.axis_list.FixedElementField = (uint)YKM.YK_Controler.Groups[(int)GroupIndex].Axiss.IndexOf(AxisC.Num);
                config.position.FixedElementField = (EndDot.C);
            }
            // The move is queued on card 0 for this group, and the result code is passed to
            // ErrProcess under the label CurvedLine.
            Check = ProCon.YKM_MoveLinearAbsolute(card_index: 0, group_index: GroupIndex, article: config);
            PLC.Data.PLC.ErrProcess(YKM.YK_Controler.YK_Type + "点胶:CurvedLine", Check, exit: true);
            // The end point is copied into StartDot so that the next segment starts where this one
            // ends, and MoveSelect records the current MoveOffset.Num.
            StartDot.Position.X = EndDot.Position.X;
            StartDot.Position.Y = EndDot.Position.Y;
            StartDot.Position.Z = EndDot.Position.Z;
            StartDot.PtPos.X = EndDot.PtPos.X;
            StartDot.PtPos.Y = EndDot.PtPos.Y;
            StartDot.A = EndDot.A;
            StartDot.C = EndDot.C;
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            StartDot.MoveSelect = MoveOffset.Num;
        }
    }
}
