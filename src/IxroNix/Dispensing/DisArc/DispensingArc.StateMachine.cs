/*
 * Runs the automatic step sequence for one dispensing head, or for one head of a pair, as a polled
 * state machine. The flags S[ID][0..6] select the stage. Stage 0 builds the step list, stage 1
 * runs motion steps until one needs a measurement, and stage 2 starts that measurement. Stages 3,
 * 5 and 6 wait for a camera, AOI or action result and then send control back to stage 1 with the
 * next step index. The loop runs only while the controller group's Busy bit stays set, so any
 * stage ends the run by clearing that bit. The head index ID selects the per-head entries of
 * savePos, triggerNum, S, Continue_Obj and CCD_Pos_List. SetGroupProfile sends the stop and
 * velocity limits for that head's motion group to the controller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using IxroNix.DispensingEx;
using IxroNix.Data;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Main.Camera;
using YKCat2;
using WorkState = IxroNix.Dispensing.Dis.Dispensing.State;

namespace IxroNix.Dispensing.DisArc
{
    using PLC = IxroNix.Data.PLC;

    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// One slot per head index, 0 and 1. savePos is the CCD_Pos_List slot that the current
        /// measurement writes to. triggerNum is the camera trigger number that stage 2 passes to
        /// SetTrigger and that stages 5 and 6 pass to Work. An ID above 1 would go past the end of
        /// these arrays.
        /// </summary>
        private int[] savePos = new int[2], triggerNum = new int[2];
        /// <summary>
        /// Unlike savePos and triggerNum, this is a single value and not one per head.
        /// </summary>
        private int stepNum;

        /// <summary>
        /// Sequence entry for head 0. The axis index x is always 0 here.
        /// </summary>
        private void MoveStateHead0() => MoveState(0, 0);

        /// <summary>
        /// Sequence entry for head 1. The axis index is 0 here as well, so AxisX[0] and AxisZ[0]
        /// are used while the other axes are indexed by 1.
        /// </summary>
        private void MoveStateHead1() => MoveState(1, 0);

        /// <summary>
        /// Polls the stage flags about once a millisecond until Bit_Base[GroupIndex + ID].Busy is
        /// cleared, then stops the group and reports the final alarm code. ID picks the head's
        /// group and per-head data, and x picks the shared X and Z axis and the valve handling at
        /// the end. Any exception inside a pass is logged and sets the 运行出错 alarm. It also clears
        /// Busy, so one failure ends the whole run rather than retrying.
        /// </summary>
        private void MoveState(int ID,int x)// Continue_Obj 状态机
        {
            // These locals hold the step object that stage 2 selected, so that later passes in
            // stage 3, 5 or 6 can still read its offsets and arguments. A new stage 2 selection
            // overwrites them.
            DJ_Vision Vision = default;
            DJ_ThkMeas ThkMeas = default;
            DJ_AOI Aoi = default;

            // Start is the index of the step being handled. Start1 is where the next stage 1 walk
            // resumes: stage 0 sets it to 0, and each finished measurement sets it to Start + 1.
            int Start = 0;
            int Start1 = 0;
            bool Homed = false;
            bool once = false;
            DJ_AOI current = default;
            DJ_Action obj2 = default;
            // A pending warning on the head is reset first, with a 100 ms pause, before the run is
            // announced through OnDisStart.
            if (Warnning(ID))
            {
                RstWarnning(ID);
                Thread.Sleep(100);
            }
            OnDisStart();
            // Busy for group GroupIndex + ID is both the run condition and the stop signal: every
            // stage that finishes, fails or times out for good clears it here rather than
            // returning.
            while (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy)//运行控制
            {
                try
                {
                    // Homed is true only when every listed axis reports in position, with X and Z
                    // indexed by x and the rest by ID. Stage 2 starts a vision, height, thickness
                    // or AOI measurement only while Homed is true, and otherwise waits for a later
                    // pass.
                    Homed = AxisX[x].INP && AxisY[ID].INP && AxisZ[x].INP && AxisC[ID].INP && AxisA[ID].INP&& AxisX1[ID].INP&&AxisY1[ID].INP;
                    // Stage 0 runs once per start request. It prepares the step list, clears the
                    // axis Busy flags and the alarm, and hands over to stage 1 from step 0.
                    if (S[ID][0])  //开始运行
                    {
                        if (Obj_UpdateEN)
                        {
                            // An empty node list cannot form a sequence, so the run fails through
                            // the catch block with the 运行出错 alarm.
                            if (DataRow[ID].Nodes.Count == 0)
                            {
                                throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47486));
                            }
                            // Disabled nodes are stored as null so that the list index still
                            // matches the node index. Stage 1 skips null entries, because no type
                            // test matches them.
                            Continue_Obj[ID].Clear();
                            for (int j = 0; j < DataRow[ID].Nodes.Count; j++)
                            {
                                if (DataRow[ID].Nodes[j].Enabled)
                                {
                                    Continue_Obj[ID].Add(GetObject(DataRow[ID].Nodes[j],this));
                                }
                                else
                                {
                                    Continue_Obj[ID].Add(null);
                                }
                            }
                        }
                        else
                        {
                            // Without Obj_UpdateEN the list from an earlier run is reused as it
                            // is, and it must not be empty.
                            if (Continue_Obj[ID].Count == 0)
                            {
                                throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(81714));
                            }
                        }
                        AxisX[x].Busy = false;
                        AxisY[ID].Busy = false;
                        AxisZ[x].Busy = false;
                        AxisA[ID].Busy = false;
                        AxisC[ID].Busy = false;
                        AxisX1[ID].Busy = false;
                        AxisY1[ID].Busy = false;
                        ALM_Code(ID, DJ_ALM.无报警);
                        once = false;
                        
                        // Stage 0 switches itself off here, so later passes do not rebuild the
                        // list until S[ID][0] is set again.
                        S[ID][0] = false;
                        S[ID][1] = true;
                        Start = 0;
                        Start1 = 0;
                         
                    }
                    // Stage 1 walks the steps in order from Start1. Motion-type steps run in place
                    // and the walk continues. The walk stops on a step that needs a result, or
                    // when Busy drops. Start is left on the step that stopped it, or equals Count
                    // when every step was walked.
                    if (S[ID][1])
                    {
                        Start = Start1;
                        for (; Start < Continue_Obj[ID].Count; Start++)
                        {
                            // Step 0 must be a DJ_Init. A run that resumes at a later Start1 skips
                            // this check.
                            if ((Start==0)&& !(Continue_Obj[ID][Start] is DJ_Init))
                            {
                                throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47522) + Start + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47532));
                            }
                            // A DJ_Init anywhere after index 0 is rejected. At index 0 it is
                            // stored in DJINIT[ID] and started with BeginRun.
                            if (Continue_Obj[ID][Start] is DJ_Init init)
                            {
                                if (Start > 0)
                                {
                                    throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47522) + Start + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47572));
                                }
                                DJINIT[ID] = init;
                                DJINIT[ID].BeginRun(ID, x, Start, this);
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Circular circular)
                            {
                                // After a circular move both light outputs 同轴光源HR and 背光光源HR are
                                // switched off.
                                circular.Circular(ID, x, Start, this);
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Vision Vision1)
                            {
                                // Camera steps need a configured camera, and a negative CameraNum
                                // throws with the step index in the message.
                                if (CameraNum < 0)
                                {
                                    throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47522) + Start + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(98584));
                                }
                                // Execute runs the vision step's motion. The light outputs are
                                // then set from LightSelect: 全开 turns on both, 只背光 only 背光光源HR,
                                // 只同轴 only 同轴光源HR, and anything else turns both off. The break
                                // then hands the capture at this Start over to stage 2.
                                Vision1.Execute(ID, x, Start, this);
                                switch (Vision1.LightSelect)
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
                                break;
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Calculate Calculate)
                            {
                                // A non-Ok result from the calculation step also clears Busy. The
                                // Busy check below then ends the walk, and the outer loop ends
                                // with the alarm set here.
                                PLC.ResultType DResult = Calculate.Execute(ID, x, Start, this);
                                switch (DResult)
                                {
                                    case PLC.ResultType.Ok:
                                        ALM_Code(ID, DJ_ALM.无报警);
                                        break;
                                    case PLC.ResultType.factViaFlase:
                                        ALM_Code(ID, DJ_ALM.PLC出错);
                                        break;
                                    default:
                                        ALM_Code(ID, DJ_ALM.视觉出错);
                                        break;
                                }
                                if (DResult != PLC.ResultType.Ok)
                                {
                                    IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                }

                            }
                            else if (Continue_Obj[ID][Start] is DJ_AOI aoi)
                            {
                                if (CameraNum < 0)
                                {
                                    throw new ArgumentException(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47522) + Start + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(82462));
                                }
                                // When Excute returns true the walk stops here and stage 2 handles
                                // the AOI at this index. In that case the lights are not changed.
                                // When it returns false, the lights are set from LightSelect and
                                // the walk continues past the AOI step.
                                if (aoi.Excute(ID, x, Start, this)) { break; }
                                else
                                {
                                    switch (aoi.LightSelect)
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
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Altimetry altimetry)
                            {
                                // The altimetry and thickness steps run their motion, switch both
                                // lights off and always stop the walk, so stage 2 takes the
                                // reading at this index.
                                altimetry.Excute(ID, x, Start, this);
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                                break;
                            }
                            else if (Continue_Obj[ID][Start] is DJ_ThkMeas ThkMeas1)
                            {
                                ThkMeas1.Excute(ID, x, Start, this);
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                                break;
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Action JAction)
                            {
                                // GetAction returning true stops the walk, and stage 2 then sends
                                // this step to stage 6. Returning false lets the walk go on.
                                if (JAction.GetAction(ID, this))
                                {
                                    break;
                                }
                            }

                            // A step that cleared Busy ends the walk at once.
                            if (!IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy)
                            {
                                break;
                            }
                            GetState(ID);
                            // When the group's buffer_idel value falls below 100, the walk waits
                            // here in 100 ms sleeps. It goes on once the value reaches 100 again
                            // or Busy drops.
                            if (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].GroupStatus.buffer_idel < 100)//执行补偿
                            {
                                // This tests Bit_Base[GroupIndex + ID], the same group as the
                                // other checks.
                                if (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].GroupStatus.active != YKE_BOOL.BOOL_FALSE)
                                {
                                    while (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].GroupStatus.buffer_idel < 100)
                                    {
                                        Thread.Sleep(100);
                                        GetState(ID);
                                    }

                                }
                                else
                                {
                                    // When the group is not active yet, Execute(ID, x) is called
                                    // first, and then the same wait for buffer_idel follows.
                                    Execute(ID, x);
                                    while (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].GroupStatus.buffer_idel < 100)
                                    {
                                        Thread.Sleep(100);
                                        GetState(ID);
                                    }
                                }
                            }
                        }
                        // After the walk, Execute runs if the group is still inactive, so the
                        // queued motion is started before any measurement.
                        GetState(ID);
                        if (IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].GroupStatus.active == YKE_BOOL.BOOL_FALSE) //前馈补偿未执行
                        {
                            Execute(ID, x); //执行前馈补偿
                        }
                        // This break leaves the outer while loop, not just stage 1, and goes
                        // straight to the stop and cleanup code.
                        if (!IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy)
                        {
                            break;
                        }
                        // Stage 2 is entered on later passes and acts only when CheckBufferOK(ID)
                        // is true.
                        S[ID][1] = false;
                        S[ID][2] = true;
                    }
                    if (S[ID][2] && CheckBufferOK(ID))
                    {
                        // Start equal to Count means the walk finished every step without
                        // stopping, so the run ends here with no measurement.
                        if (Start >= Continue_Obj[ID].Count)
                        {
                            S[ID][2]= false;
                            IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                        }
                        else
                        {
                            // A vision step is started only once the axes are in position. If
                            // Homed is false, stage 2 stays set and the check runs again on the
                            // next pass.
                            if (Continue_Obj[ID][Start] is DJ_Vision vision && Homed)
                            {
                                Vision = vision;
                                // SavePos chooses which CCD_Pos_List slot gets the result. In
                                // stage 3 the same slot is filled from savePos[ID].
                                savePos[ID] = vision.SavePos;
                                triggerNum[ID] = vision.T_Num;
                                // In simulation the image is refreshed and the slot gets the
                                // step's own X, Y and Z with zero Xp, Yp and Cp, so no camera
                                // result is needed.
                                if (VisionSimulation)
                                {
                                    Camera.Cam.UpdateImage(CameraNum);
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].X = Vision.X;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Y = Vision.Y;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Z = Vision.Z;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Xp = 0;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Yp = 0;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Cp = 0;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].OK = true;
                                    S[ID][2] = false;
                                    // For example, with 5 steps and Start 4 this was the last
                                    // step, so Busy is cleared. With Start 2, stage 1 resumes at
                                    // step 3.
                                    if (Start >= Continue_Obj[ID].Count-1)
                                    {
                                        IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                    }
                                    else
                                    {
                                        Start1 = Start+1;
                                        S[ID][1] = true;
                                    }
                                }
                                else
                                {
                                    // When SetTrigger returns false, stage 2 stays set and the
                                    // trigger is tried again on the next pass. On success the
                                    // per-group stopwatch starts the 5 s timeout that stage 3
                                    // checks.
                                    if (Camera.Cam.SetTrigger(CameraNum, triggerNum[ID], 0, 0, 0))
                                    {
                                        if (Camera.Cam.Watchs[GroupIndex + ID] == null)
                                        {
                                            // One Stopwatch per group index is made on first use
                                            // and reused later with Restart.
                                            Camera.Cam.Watchs[GroupIndex + ID] = new Stopwatch();
                                        }
                                        Camera.Cam.Watchs[GroupIndex + ID].Restart();
                                        S[ID][2] = false;
                                        S[ID][3] = true;
                                    }

                                }
                            }
                            else if (Continue_Obj[ID][Start] is DJ_Altimetry Altimetry1 && Homed)
                            {
                                // RequestAltimetry is called with false and an angle of 0 for a
                                // plain height reading. The reading counts only if Altimetry.IsEn
                                // is true and Value is within ±Tolerance. For example, with
                                // Tolerance 0.2 a Value of -0.15 passes and 0.25 fails.
                                RequestAltimetry(false, 0, Altimetry1.Tolerance);
                                if (Altimetry.IsEn && Altimetry.Value >= -Altimetry1.Tolerance && Altimetry.Value <= Altimetry1.Tolerance)
                                {
                                    savePos[ID] = Altimetry1.SavePos;
                                    // Only Zp and OK of the slot are written, and the slot's X, Y,
                                    // Xp, Yp and Cp keep their earlier values.
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].Zp = Altimetry.Value;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].OK = true;
                                    S[ID][2] = false;
                                    if (Start >= Continue_Obj[ID].Count - 1)
                                    {
                                        IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                    }
                                    else
                                    {
                                        Start1 = Start + 1;
                                        S[ID][1] = true;
                                    }
                                }
                                else
                                {
                                    // Out of range or not enabled: the slot is marked not OK, the
                                    // 高度超限 alarm is set and Busy is cleared, whether or not this
                                    // was the last step.
                                    savePos[ID] = Altimetry1.SavePos;
                                    CCD_Pos_List[ID].Bit_Base[savePos[ID]].OK = false;
                                    ALM_Code(ID, DJ_ALM.高度超限);
                                    S[ID][2] = false;
                                    if (Start >= Continue_Obj[ID].Count - 1)
                                    {
                                        IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                    }
                                    else
                                    {
                                        IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                    }
                                }
                            }
                            else if (Continue_Obj[ID][Start] is DJ_ThkMeas ThkMeas2 && Homed)
                            {
                                ThkMeas = ThkMeas2;
                                // The thickness request passes true with the step's Angle and
                                // Tolerance. No result is read here, and the sequence moves on at
                                // once.
                                RequestAltimetry(true, ThkMeas.Angle, ThkMeas.Tolerance);
                                S[ID][2] = false;
                                if (Start >= Continue_Obj[ID].Count - 1)
                                {
                                    IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                }
                                else
                                {
                                    Start1 = Start + 1;
                                    S[ID][1] = true;
                                }
                            }
                            else if (Continue_Obj[ID][Start] is DJ_AOI Aoi1 && Homed)
                            {
                                Aoi = Aoi1;
                                current = Aoi;
                                triggerNum[ID] = Aoi.T_Num;
                                // In AOI simulation the flag is set straight to 成功 and the
                                // sequence advances, without going through stage 5.
                                if (AoiSimulation)
                                {
                                    Camera.Cam.UpdateImage(CameraNum);
                                    AOI[Aoi_Num[ID]].Flag = WorkState.成功;
                                    S[ID][2] = false;
                                    if (Start >= Continue_Obj[ID].Count - 1)
                                    {
                                        IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                    }
                                    else
                                    {
                                        Start1 = Start + 1;
                                        S[ID][1] = true;
                                    }
                                }
                                else
                                {
                                    // Setting the flag to 执行 before the trigger lets the stage 5
                                    // timeout tell a pending inspection from a finished one.
                                    AOI[Aoi_Num[ID]].Flag = WorkState.执行;
                                    // stepNum holds the step's Num. Stage 5 and stage 6 use it
                                    // as the index of the AOI or Action entry whose Work is
                                    // called.
                                    stepNum = Aoi.Num;
                                    if (Camera.Cam.SetTrigger(CameraNum, triggerNum[ID], 0, 0, 0))
                                    {
                                        if (Camera.Cam.Watchs[GroupIndex + ID] == null)
                                        {
                                            Camera.Cam.Watchs[GroupIndex + ID] = new Stopwatch();
                                        }
                                        Camera.Cam.Watchs[GroupIndex + ID].Restart();
                                        S[ID][2] = false;
                                        S[ID][5] = true;
                                    }
                                }
                                

                            }
                            else if (Continue_Obj[ID][Start] is DJ_Action Action1)
                            {
                                // Action steps do not wait for Homed and have no camera trigger.
                                // triggerNum is set to -1, and that value is what stage 6 passes
                                // to Work.
                                DJ_Action obj = Action1;
                                obj2 = obj;
                                stepNum = obj.Num;
                                triggerNum[ID] = -1;
                                S[ID][2] = false;
                                S[ID][6] = true;
                            }
                        }
                    }
                    // If no result arrives within 5000 ms, control goes back to stage 2, which
                    // checks Homed and triggers the camera again. The run is not stopped on this
                    // timeout.
                    if (S[ID][3] && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && Camera.Cam.Watchs[GroupIndex + ID].ElapsedMilliseconds > 5000)
                    {
                        Camera.Cam.Watchs[GroupIndex + ID].Stop();
                        S[ID][3] = false;
                        S[ID][2] = true;
                    }
                    // Once the camera is no longer busy, only the first entry of VisionResults is
                    // used.
                    if (S[ID][3] && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && !Camera.Cam.Busy(CameraNum))
                    {
                        if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                        {
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].X = Vision.X;
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].Y = Vision.Y;
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].Z = Vision.Z;
                            // The result column and row are divided by 1000 and the step's
                            // FollowOffset is added. For example, Q_COL 3000 with FollowOffset.X
                            // 0.5 gives Xp 3.5. Cp takes Q_Angle unchanged.
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].Xp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_COL / 1000 + Vision.FollowOffset.X;
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].Yp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_ROW / 1000 + Vision.FollowOffset.Y;
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].Cp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_Angle;
                            CCD_Pos_List[ID].Bit_Base[savePos[ID]].OK = true;
                            S[ID][3] = false;
                            if (Start >= Continue_Obj[ID].Count - 1)
                            {
                                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                            }
                            else
                            {
                                Start1 = Start + 1;
                                S[ID][1] = true;
                            }
                        }
                        else
                        {
                            // A finished capture with no result sets the 视觉出错 alarm and ends the
                            // run. Nothing is written to the slot.
                            ALM_Code(ID, DJ_ALM.视觉出错);
                            S[ID][3] = false;
                            IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                        }
                    }
                    // The AOI timeout applies only while the flag is still 执行. A flag in 手动确认 or
                    // another state can wait longer than 5000 ms.
                    if (S[ID][5] && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy && AOI[Aoi_Num[ID]].Flag == WorkState.执行 && Camera.Cam.Watchs[GroupIndex + ID].ElapsedMilliseconds > 5000)
                    {
                        Camera.Cam.Watchs[GroupIndex + ID].Stop();
                        S[ID][5] = false;
                        S[ID][2] = true;
                    }
                    if (S[ID][5] && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy)
                    {   
                        // The flag of AOI[Aoi_Num[ID]] drives this stage. 成功 and 失败 are reset to
                        // 无效 before control moves on, so a later AOI step starts from a clean
                        // state.
                        switch (AOI[Aoi_Num[ID]].Flag)
                        {
                            case WorkState.成功:
                                AOI[Aoi_Num[ID]].Flag = WorkState.无效;
                                S[ID][5] = false;
                                if (Start >= Continue_Obj[ID].Count - 1)
                                {
                                    IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                }
                                else
                                {
                                    Start1 = Start + 1;
                                    S[ID][1] = true;
                                }
                                break;
                            case WorkState.失败:
                                AOI[Aoi_Num[ID]].Flag = WorkState.无效;
                                ALM_Code(ID, DJ_ALM.外部条件异常);
                                S[ID][5] = false;
                                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                break;
                            // 手动确认 waits until Camera.Cam.Man[CameraNum] goes false. A result then
                            // gives 执行 when IsRetry is set, so the inspection is repeated, or 成功
                            // otherwise. No result gives 失败.
                            case WorkState.手动确认:
                                if (!Camera.Cam.Man[CameraNum])
                                {
                                    if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                    {
                                        if (IsRetry)
                                        {
                                            AOI[Aoi_Num[ID]].Flag = WorkState.执行;
                                        }
                                        else
                                        {
                                            AOI[Aoi_Num[ID]].Flag = WorkState.成功;
                                        }
                                    }
                                    else
                                    {
                                        AOI[Aoi_Num[ID]].Flag = WorkState.失败;
                                    }
                                }
                                break;
                            default:
                                // Any other flag value, such as 执行 or 无效, calls Work on every pass
                                // while this stage is set. It passes the step chosen in stage 2
                                // and the entry AOI[stepNum].
                                AOI[Aoi_Num[ID]].Work(current, AOI[stepNum], GroupIndex, ID, stepNum, triggerNum[ID]);
                                break;
                        }
                    }
                    if (S[ID][6] && IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy)
                    {
                        // Same flow as the AOI stage, for Action[OldAction[ID]], but with no
                        // timeout and no retry: a result in 手动确认 always gives 成功.
                        switch (Action[OldAction[ID]].Flag)
                        {
                            case WorkState.成功:
                                Action[OldAction[ID]].Flag = WorkState.无效;
                                S[ID][6] = false;
                                if (Start >= Continue_Obj[ID].Count - 1)
                                {
                                    IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                }
                                else
                                {
                                    Start1 = Start + 1;
                                    S[ID][1] = true;
                                }
                                break;
                            case WorkState.失败:
                                Action[OldAction[ID]].Flag = WorkState.无效;
                                ALM_Code(ID, DJ_ALM.外部条件异常);
                                S[ID][6] = false;
                                IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                                break;
                            case WorkState.手动确认:
                                if (!Camera.Cam.Man[CameraNum])
                                {
                                    if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                    {
                                        Action[OldAction[ID]].Flag = WorkState.成功;
                                    }
                                    else
                                    {
                                        Action[OldAction[ID]].Flag = WorkState.失败;
                                    }
                                }
                                break;
                            default:
                                // The chosen step obj2, the entry Action[stepNum] and the
                                // triggerNum of -1 are passed to Work on each pass until the flag
                                // becomes 成功, 失败 or 手动确认.
                                Action[OldAction[ID]].Work(obj2, Action[stepNum], GroupIndex, ID, stepNum, triggerNum[ID]);
                                break;
                        }
                    }

                }
                catch (Exception err)
                {
                    // The exception is appended with a time stamp to a log file under
                    // Base.AppDataPath whose name includes GroupIndex and ID.
                    File.AppendAllText(Base.AppDataPath + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47074) + GroupIndex + ID + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49746), DateTime.Now + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49770) + err + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49780));
                    ALM_Code(ID, DJ_ALM.运行出错);
                    // Clearing Busy here makes this the last pass of the loop.
                    IxroNix.YKM.YK_Controler.DisBase.Bit_Base[GroupIndex + ID].Busy = false;
                }
                // The 1 ms sleep keeps the polling loop from using a full CPU core.
                Thread.Sleep(1);
            }
            try
            {
                // Stop(ID) runs whichever way the loop ended: completion, alarm, exception or an
                // outside reset of Busy.
                Stop(ID);
                if (!once)
                {
                    once = true;
                    // Only when x is 1 are the valve outputs Y_EX and Out of Valve[ID] switched
                    // off.
                    if(x==1)
                    {
                        Valve[ID].Y_EX = false;
                        Valve[ID].Out = false;
                    }
                    // Every stage flag is cleared, including S[ID][0]. This method never sets
                    // S[ID][0] to true, so a new run begins only after it is set from outside.
                    Array.Clear(S[ID], 0, S[ID].Length);
                    Start = 0;
                }
            }
            catch (Exception err)
            {
                File.AppendAllText(Base.AppDataPath + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47074) + GroupIndex + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49746), DateTime.Now + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49770) + err + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(49780));
                ALM_Code(ID, DJ_ALM.运行出错);
            }
            finally
            {
                // Runs even when the cleanup throws, and reports the alarm code read back through
                // ALM_Code(ID).
                OnDisComplete(ALM_Code(ID));
            }

        }

        /// <summary>
        /// Builds the group's stop profile from the first axis listed for group GroupIndex + ID.
        /// The emergency deceleration is 10 times Acc, the smooth stop deceleration is Dec, and the
        /// jerk is 30 times Acc. For example, Acc 2000 gives stop_dec_emg 20000 and stop_dec_jerk
        /// 60000.
        /// </summary>
        private void SetGroupProfile(int ID)
        {
            var axis = IxroNix.YKM.YK_Controler.Card.Axis[(int)IxroNix.YKM.YK_Controler.Groups[GroupIndex + ID].Axiss[0]];
            YKS_GroupProfile profile = new YKS_GroupProfile()
            {
                max_velocity = axis.MaxVelocity,
                stop_dec_emg = axis.Acc * 10,
                stop_dec_smooth = axis.Dec,
                stop_dec_jerk = axis.Acc * 30
            };
            // The profile goes to controller 0 for group GroupIndex + ID, and the result code is
            // passed to PLC.ErrProcess with its third argument set to true.
            YKE_RESULT_CODE code = ProCon.YKM_SetGroupProfile(0, (uint)(GroupIndex + ID), profile);
            PLC.ErrProcess(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(98636), code, true, null);
        }
    }
}
