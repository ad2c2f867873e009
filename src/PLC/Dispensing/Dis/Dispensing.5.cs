/*
 * Runs one dispensing group's instruction list as a polling state machine that keeps cycling while
 * DisBase.Bit_Base[GroupIndex].Busy is true. DispenseLoop first builds or reuses Continue_Obj. It
 * then walks the list from a resume index, checking each instruction's placement rules and calling
 * its Run, until it reaches an instruction that must wait for the motion buffer, the axes, a
 * camera, a height reading or a DJ_Action. The step flags S[0] to S[6] carry that work across
 * passes, each resuming dispatch through Now1 when its wait is over. Any exception ends the run
 * with the 指令异常 alarm, and the tail stops the group, switches valves and Y outputs off and calls
 * PosFixing.
 */
using PLC.Control.Main.Ext;
using PLC.Data.Main;
using PLC.Data.Main.Pdf;
using PLC.Data.Main.plc;
using PLC.Dispensing.Main.Berichu;
using PLC.Dispensing.Main.Camera;
using PLC.YKM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using YKCat2;
using static PLC.Control.Main.Base;
using static PLC.YKM.YK_Controler;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        /// Blocks the calling thread for the whole run: it returns only after Busy has gone false
        /// and the tail cleanup and PosFixing have run. Every pass ends with a 1 ms sleep, so the
        /// flags below are re-examined about once per millisecond plus the time the pass itself
        /// takes. The one call into the UI, for the FindCount &gt; 1 vision case, goes through
        /// MainForm.Invoke, which runs Choice on the form's thread and waits for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DispenseLoop()
        {

            #region 变量

            // Now is the index of the instruction being dispatched or waited on, and Now1 is the
            // index the next S[1] pass starts dispatching from. When a wait step finishes normally
            // it sets Now1 = Now + 1, so a vision instruction at index 6 resumes dispatch at index
            // 7.
            int Now = 0;
            int Now1 = 0;
            // SubNum holds the Num of the DJ_Sub most recently dispatched and goes back to -1 at a
            // DJ_SubEnd, so a DJ_CallSub carrying the same number can be rejected.
            int SubNum = -1;
            DJ_AOI Aoi;
            DJ_Vision VH;
            // CurrentVision keeps the DJ_Vision whose trigger is pending, so the later vision
            // steps can read FindCount, X, Y, Z, DeviationPoint and NG_Goto from it.
            DJ_Vision CurrentVision = default(DJ_Vision);
            // VTNum is the index of the current array cell and VXNum the number of save slots per
            // cell; their product offsets the save slot, and both stay 0 when the instruction does
            // not follow an array.
            int VTNum = 0;
            int VXNum = 0;
            int i;
            // isok guards the tail cleanup so it runs once, and is reset to false by the setup
            // step. isok2 is recomputed at the start of each pass and is true only when every axis
            // the table mode needs reports INP.
            bool isok = false;
            bool isok2 = false;

            #endregion

            #region Init
            // A pending Warnning is cleared and followed by a 100 ms pause before the loop starts.
            if (Warnning)
            {
                Warnning = false;
                Thread.Sleep(100);
            }

            Rev_V_Position();
            // The loop ends only when Busy is false. The step blocks below are separate ifs tested
            // in a fixed order, so a flag raised early in a pass is handled later in that same
            // pass; for example the setup step hands over to S[1] without waiting for the next
            // pass.
            while (DisBase.Bit_Base[GroupIndex].Busy)
            {
                try
                {
                    //等待IDLE（可以在暂停时中断后继续）
                    switch (Mode)
                    {
                        case TableMode.XY平台:
                            // Table modes not listed in this switch leave isok2 at its previous
                            // value, which starts as false. In XY平台 and 标准XYZ AxisC is only
                            // required when it exists, while 摇臂XYZ, Delta_极坐标 and XYZCA read AxisC
                            // (and XYZCA also AxisA) without a null check, so those axes must be
                            // present in those modes.
                            isok2 = (AxisC != null) ? (AxisX.INP && AxisY.INP && AxisC.INP) : AxisX.INP && AxisY.INP;
                            break;
                        case TableMode.标准XYZ:
                            isok2 = (AxisC != null) ? (AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP) : AxisX.INP && AxisY.INP && AxisZ.INP;
                            break;
                        case TableMode.摇臂XYZ:
                        case TableMode.Delta_极坐标:
                            isok2 = AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP;
                            break;
                        case TableMode.XYZCA:
                            isok2 = AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP && AxisA.INP;
                            break;
                    }

                    // Setup step: it prepares the instruction list and resets the run state, then
                    // hands over to S[1].
                    if (S[0])
                    {
                        // With Obj_UpdateEN set, the list is rebuilt from DataRow.Nodes; an empty
                        // node list throws, and the catch below turns that into the 指令异常 alarm and
                        // ends the run.
                        if (Obj_UpdateEN)
                        {
                            if (DataRow.Nodes.Count == 0) { throw new System.ArgumentException("当前没有任何指令"); }
                            // One entry is added per node, with null for a disabled node, so an
                            // index in Continue_Obj always equals the node index. Jump targets
                            // such as NG_Goto and DJ_Goto.Goto therefore count disabled nodes too.
                            // A null entry matches none of the type tests in the dispatch loop, so
                            // it is passed over, but the Busy check, the buffer wait and Now++
                            // still run for it.
                            Continue_Obj.Clear();
                            for (i = 0; i < DataRow.Nodes.Count; i++)
                            {
                                if (DataRow.Nodes[i].Enabled)
                                {
                                    Continue_Obj.Add(GetObject(DataRow.Nodes[i], this));
                                }
                                else
                                {
                                    Continue_Obj.Add(null);
                                }
                            }
                        }
                        else
                        {
                            // Without Obj_UpdateEN the previously built list is reused as it is,
                            // including entries that earlier runs replaced; it must still hold at
                            // least one entry.
                            if (Continue_Obj.Count == 0) { throw new System.ArgumentException("当前没有任何指令"); }
                        }
                        // AxisX and AxisY are used without null checks, so both must exist; AxisZ,
                        // AxisC, AxisB and the extension axes are optional and are only touched
                        // when present.
                        AxisX.Busy = false;
                        AxisY.Busy = false;
                        if (AxisZ != null) { AxisZ.Busy = false; }
                        if (AxisC != null) { AxisC.Busy = false; }
                        if (AxisB != null) { AxisB.Busy = false; }
                        if (AxisExt.Count > 0)
                        {
                            for (i = 0; i < AxisExt.Count; i++)
                            {
                                AxisExt[i].Busy = false;
                            }
                        }

                        // The alarm, the glue flag, ProStarted and GlueStartIndex are reset so the
                        // rules checked in the dispatch loop start from a closed glue path and no
                        // started program.
                        ALM_Code = DJ_ALM.无;

                        GlueOn = false;

                        isok = false;
                        GlueOn = false;
                        ProStarted = false;
                        GlueStartIndex = -1;

                        // Dispatch begins at index 0 on every fresh run, which the DJ_Init check
                        // below relies on.
                        Now = 0;
                        Now1 = 0;

                        // Clearing S[0] before raising S[1] keeps the setup from running again on
                        // the next pass.
                        S[0] = false;
                        S[1] = true;
                    }

                    #region CheckParameter
                    // Dispatch step: it walks Continue_Obj from Now1, runs each instruction and
                    // stops at the first one that needs a wait, at the end of the list, or when
                    // Busy goes false.
                    if (S[1])
                    {
                        // Now1 is 0 after setup, Now + 1 after a completed wait, or an NG_Goto or
                        // array end index after a failure.
                        Now = Now1;

                        #region Obj_pass
                        while (Now < Continue_Obj.Count)
                        {
                            // Index 0 must hold DJ_Init. A disabled node at index 0 leaves null
                            // there, which also fails this test and ends the run.
                            if (Now == 0)
                            {
                                if (!(Continue_Obj[Now] is DJ_Init))
                                {
                                    throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，第零条指令必须为初始化指令");
                                }
                            }
                            if (Continue_Obj[Now] is DJ_Init)
                            {
                                DJ_Init u = (DJ_Init)Continue_Obj[Now];
                                // Because the Now == 0 test above throws for anything but DJ_Init,
                                // every branch after this one only runs with Now of at least 1,
                                // which is what lets the array and sub-program branches read
                                // Continue_Obj[Now - 1].
                                if (Now > 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，初始化指令只能是第零条"); }
                                // DJINIT keeps the initialisation instruction of the current run
                                // for code outside this loop; it is stored before Run is called.
                                DJINIT = u;
                                DJINIT.Run(Now, this);
                            }

                            else if (Continue_Obj[Now] is DJ_SetMoveSelect)
                            {
                                DJ_SetMoveSelect r = (DJ_SetMoveSelect)Continue_Obj[Now];
                                // DJ_Start opens the glue path and DJ_End closes it.
                                // DJ_SetMoveSelect, DJ_Move, DJ_Dot and the vision, AOI, height,
                                // station, array, sub-program, jump and parameter instructions
                                // must sit outside an open path, while DJ_Line, DJ_Lines,
                                // DJ_GroupLine, the two arc types and DJ_Curve must sit inside
                                // one.
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动中无法设置移动方式"); }
                                r.Run(this);
                            }
                            else if (Continue_Obj[Now] is DJ_Move)
                            {
                                DJ_Move r = (DJ_Move)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动中无法设置速度曲线"); }
                                r.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Start)
                            {
                                DJ_Start S5Bgk = (DJ_Start)Continue_Obj[Now];
                                // A second DJ_Start before a DJ_End throws. GlueOn is raised
                                // before S5Bgk.Run, and GlueStartIndex records this index only
                                // after Run returns.
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，启动指令需要关闭胶路才能执行"); }
                                GlueOn = true;
                                S5Bgk.Run(Now, this);
                                GlueStartIndex = Now;
                            }
                            else if (Continue_Obj[Now] is DJ_End)
                            {
                                // DJ_End closes the glue path and then leaves the dispatch loop
                                // with Now still on it. The wait step calls EndSegment once
                                // CheckBufferOK passes and resumes dispatch at Now + 1, so each
                                // glue section is sent and settled separately.
                                DJ_End Zk = (DJ_End)Continue_Obj[Now];
                                GlueOn = false;
                                Zk.Run(Now, this);
                                break;
                            }
                            else if (Continue_Obj[Now] is DJ_Line)
                            {
                                DJ_Line L1 = (DJ_Line)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶类指令需要启动胶路才能执行"); }
                                // The path instructions need at least one entry after them. With
                                // 10 entries, index 8 passes (8 + 2 = 10 is not greater than 10)
                                // but index 9 throws (11 > 10), so such an instruction can never
                                // be the last entry.
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶类指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                L1.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Lines)
                            {
                                DJ_Lines L1 = (DJ_Lines)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶类指令需要启动胶路才能执行"); }
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶类指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                L1.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_GroupLine)
                            {
                                DJ_GroupLine gl = (DJ_GroupLine)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，矩阵点阵指令需要启动胶路才能执行"); }
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，矩阵点阵指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                gl.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Dot)
                            {
                                DJ_Dot CgsCI = (DJ_Dot)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶指令需要关闭胶路才能执行"); }
                                CgsCI.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Delay)
                            {
                                DJ_Delay BQf7 = (DJ_Delay)Continue_Obj[Now];
                                BQf7.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Actuate)
                            {
                                DJ_Actuate VFB = (DJ_Actuate)Continue_Obj[Now];
                                // Valve, YOut, XIn and AxisExt must each hold at least one entry
                                // before an instruction that uses them is run; an empty collection
                                // throws.
                                if (Valve.Count == 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，气阀指令，气阀数为零"); }
                                VFB.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Out)
                            {
                                DJ_Out RQ40T9Iqyo = (DJ_Out)Continue_Obj[Now];
                                if (YOut.Count == 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，Y扩展指令，数量为零"); }
                                RQ40T9Iqyo.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_In)
                            {
                                DJ_In DT5gbGs27 = (DJ_In)Continue_Obj[Now];
                                if (XIn.Count == 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，X扩展指令，数量为零"); }
                                DT5gbGs27.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_AxisWait)
                            {
                                DJ_AxisWait AW = (DJ_AxisWait)Continue_Obj[Now];
                                if (AxisExt.Count == 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，扩展轴指令,扩展轴数为零"); }
                                AW.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Arc_Pass)
                            {
                                DJ_Arc_Pass A1 = (DJ_Arc_Pass)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，圆弧类指令需要启动胶路才能执行"); }
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，圆弧类指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                A1.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Arc_Cen)
                            {
                                DJ_Arc_Cen A2 = (DJ_Arc_Cen)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，圆弧类指令需要启动胶路才能执行"); }
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，圆弧类指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                A2.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Curve)
                            {
                                DJ_Curve S7djy = (DJ_Curve)Continue_Obj[Now];
                                if (!GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，曲线类指令需要启动胶路才能执行"); }
                                if (Now + 2 > Continue_Obj.Count) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，曲线类指令以及其后续终点指令需留有位置，操作未完成即关闭胶路"); }
                                S7djy.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_AxisRun)
                            {
                                DJ_AxisRun AR = (DJ_AxisRun)Continue_Obj[Now];
                                if (AxisExt.Count == 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，扩展轴指令,扩展轴数为零"); }
                                AR.Run(Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Vision)
                            {
                                DJ_Vision Vi = (DJ_Vision)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，获取视觉位置指令需要关闭胶路才能执行"); }
                                // A DJ_Vision needs a camera channel (CameraNum of 0 or more).
                                // After Run, the loop always breaks so that the wait step can
                                // trigger the camera once the buffer is done and the axes are in
                                // position.
                                if (CameraNum < 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，获取视觉位置指令，相机选道未设定"); }
                                Vi.Run(Now, this);
                                Continue_Obj[Now] = Vi;
                                break;
                            }
                            else if (Continue_Obj[Now] is DJ_Calculate)
                            {
                                DJ_Calculate Ca = (DJ_Calculate)Continue_Obj[Now];
                                // Execute() is called before Ca.Run. The returned ResultType is
                                // mapped to an alarm code, and any value not listed here also
                                // becomes 超限.
                                Execute();
                                var ret = Ca.Run(Now, this);

                                switch (ret)
                                {
                                    case PLC.Data.PLC.ResultType.NEAR:
                                        ALM_Code = DJ_ALM.干涉;
                                        break;
                                    case PLC.Data.PLC.ResultType.UNREACH:
                                    case PLC.Data.PLC.ResultType.UL:
                                        ALM_Code = DJ_ALM.超限;
                                        break;
                                    case PLC.Data.PLC.ResultType.Mirror_X:
                                        ALM_Code = DJ_ALM.X轴镜像;
                                        break;
                                    case PLC.Data.PLC.ResultType.Mirror_Y:
                                        ALM_Code = DJ_ALM.Y轴镜像;
                                        break;
                                    case PLC.Data.PLC.ResultType.Mirror_Z:
                                        ALM_Code = DJ_ALM.Z轴镜像;
                                        break;
                                    case PLC.Data.PLC.ResultType.OK:
                                        ALM_Code = DJ_ALM.无;
                                        break;
                                    default:
                                        ALM_Code = DJ_ALM.超限;
                                        break;
                                }
                                // On a non-OK result the loop polls CheckBufferOK every 1 ms,
                                // giving up early if Busy goes false. After that, a calculation in
                                // the last entry stops the run, a positive NG_Goto clears the
                                // alarm and jumps, and anything else stops the run.
                                if (ret != PLC.Data.PLC.ResultType.OK)
                                {
                                    while ((!CheckBufferOK()) && DisBase.Bit_Base[GroupIndex].Busy) { Thread.Sleep(1); }
                                    if (Now == Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; break; }
                                    if (Ca.NG_Goto > 0)
                                    {
                                        ALM_Code = DJ_ALM.无;
                                        // Now is set one below the target because the Now++ at the
                                        // bottom of the loop follows: NG_Goto 12 sets Now to 11,
                                        // and dispatch continues at 12. The wait steps instead put
                                        // NG_Goto straight into Now1.
                                        Now = Ca.NG_Goto - 1;
                                    }
                                    else
                                    {
                                        DisBase.Bit_Base[GroupIndex].Busy = false;
                                        break;
                                    }
                                }
                                // In OnlyVision mode a successful calculation clears Busy, so the
                                // check after the instruction chain ends dispatch right after it.
                                if (DisBase.Bit_Base[GroupIndex].OnlyVision)
                                {
                                    if (ret == PLC.Data.PLC.ResultType.OK && DisBase.Bit_Base[GroupIndex].Busy) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                }
                            }
                            else if (Continue_Obj[Now] is DJ_AOI)
                            {
                                DJ_AOI Ao = (DJ_AOI)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，图像解析指令需要关闭胶路才能执行"); }
                                if (CameraNum < 0) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，视觉未设置"); }
                                // DJ_AOI (and DJ_Action below) only hand over to the wait step
                                // when their Run returns true; when it returns false, dispatch
                                // simply continues with the next entry.
                                if (Ao.Run(Now, this)) { break; }
                            }
                            else if (Continue_Obj[Now] is DJ_Altimetry)
                            {
                                DJ_Altimetry Al = (DJ_Altimetry)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，高度测量指令需要关闭胶路才能执行"); }
                                // DJ_Altimetry always breaks so the wait step can take the height
                                // reading once the axes are in position.
                                Al.Run(Now, this);
                                break;
                            }
                            else if (Continue_Obj[Now] is DJ_Action)
                            {
                                DJ_Action Ac = (DJ_Action)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，工站动作指令需要关闭胶路才能执行"); }
                                if (Ac.Run(this)) { break; }
                            }
                            else if (Continue_Obj[Now] is DJ_Array)
                            {
                                DJ_Array Ay = (DJ_Array)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令需要关闭胶路才能执行"); }
                                // A DJ_Array must not directly follow DJ_Start or one of the path
                                // instructions. It cannot be the last entry, and the entry after
                                // it cannot be a path instruction or a DJ_ArrayEnd. Ay.Run gets
                                // Now by reference, and the Now++ at the bottom of the loop
                                // applies to whatever index Run leaves.
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,阵列起始指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列起始指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列起始指令前的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列起始指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列起始指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Now >= Continue_Obj.Count - 1) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令为异常的最后一条指令，无法继续执行"); }
                                if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令后的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令后的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列顺序指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_ArrayEnd) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列起始指令后不能直接加阵列结束指令"); }
                                Ay.Run(ref Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_ArrayFollow)
                            {
                                DJ_ArrayFollow Ay = (DJ_ArrayFollow)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令需要关闭胶路才能执行"); }
                                // DJ_ArrayFollow is held to the same neighbour rules as DJ_Array,
                                // including the need for at least one entry after it.
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,阵列起始指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令前的首条点胶指令不能是矩阵点阵指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Now >= Continue_Obj.Count - 1) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令为异常的最后一条指令，无法继续执行"); }
                                if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令后的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令后的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_ArrayEnd) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，随动阵列指令后不能直接加阵列结束指令"); }
                                Ay.Run(ref Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_ArrayEnd)
                            {
                                DJ_ArrayEnd Ay = (DJ_ArrayEnd)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令需要关闭胶路才能执行"); }
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,阵列起始指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令前的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令前的首条点胶指令不能是挡墙中点类指令"); }
                                // DJ_ArrayEnd may be the last entry, so the next entry is only
                                // checked when one exists. A DJ_Array directly before it throws as
                                // a nested array.
                                if (Continue_Obj[Now - 1] is DJ_Array) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列内不能嵌套阵列"); }
                                if (Now < Continue_Obj.Count - 1)
                                {
                                    if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令后的分组点胶指令不能是直线类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令后的分组点胶指令不能是矩阵点阵类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令后的分组点胶指令不能是挡墙中点类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列结束指令后的分组点胶指令不能是挡墙中点类指令"); }
                                }
                                Ay.Run(ref Now, this);
                            }
                            else if (Continue_Obj[Now] is DJ_Sub)
                            {
                                DJ_Sub Su = (DJ_Sub)Continue_Obj[Now];
                                // ProStarted, which the setup step clears and the DJ_ProEnd branch
                                // below sets, must be true before a DJ_Sub is accepted. The
                                // neighbour rules match DJ_Array.
                                if (!ProStarted) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序调用程序未加程序启动指令"); }
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令需要关闭胶路才能执行"); }
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,子程序起始指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令前的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Now >= Continue_Obj.Count - 1) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令为异常的最后一条指令，无法继续执行"); }
                                if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令后的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令后的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令后的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now + 1] is DJ_ArrayEnd) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序指令后不能直接加阵列结束指令"); }
                                Su.Run(ref Now, this);
                                // SubNum is read after Su.Run, so it records the sub-program this
                                // entry opened, for the self-call check in DJ_CallSub.
                                SubNum = Su.Num;
                            }
                            else if (Continue_Obj[Now] is DJ_SubEnd)
                            {
                                DJ_SubEnd sn = (DJ_SubEnd)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序结束指令需要关闭胶路才能执行"); }
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,子程序结束指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序结束指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序结束指令前的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序结束指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序结束指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Now < Continue_Obj.Count - 1)
                                {
                                    if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程结束序指令后的分组点胶指令不能是直线类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程结束序指令后的分组点胶指令不能是矩阵点阵类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程结束序指令后的分组点胶指令不能是挡墙中点类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程结束序指令后的分组点胶指令不能是挡墙中点类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_ArrayEnd) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，阵列序指令后不能直接加阵列结束指令"); }
                                }
                                // DJ_SubEnd may be the last entry; its forward checks only run
                                // when a next entry exists, and SubNum is cleared after Run.
                                sn.Run(ref Now, this);
                                SubNum = -1;
                            }
                            else if (Continue_Obj[Now] is DJ_CallSub)
                            {
                                DJ_CallSub CSu = (DJ_CallSub)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令需要关闭胶路才能执行"); }
                                // A DJ_CallSub whose Num equals the open DJ_Sub's number throws
                                // before any neighbour checks.
                                if (SubNum == CSu.Num) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，子程序不能调用自己"); }
                                if (Continue_Obj[Now - 1] is DJ_Start) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，胶路启动后,调用子指令只能使用点胶类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令前的首条点胶指令不能是直线类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令前的首条点胶指令不能是矩阵点阵类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Continue_Obj[Now - 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令前的首条点胶指令不能是挡墙中点类指令"); }
                                if (Now < Continue_Obj.Count - 1)
                                {
                                    if (Continue_Obj[Now + 1] is DJ_Line) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令后的首条点胶指令不能是直线类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_GroupLine) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令后的首条点胶指令不能是矩阵点阵类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Cen) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令后的首条点胶指令不能是挡墙中点类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_Arc_Pass) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令后的首条点胶指令不能是挡墙中点类指令"); }
                                    if (Continue_Obj[Now + 1] is DJ_ArrayEnd) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，调用子指令后不能直接加阵列结束指令"); }
                                }
                                CSu.Run(ref Now, this);
                                Continue_Obj[Now] = CSu;
                            }
                            else if (Continue_Obj[Now] is DJ_Goto)
                            {
                                DJ_Goto Go = (DJ_Goto)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，工站动作指令需要关闭胶路才能执行"); }
                                // Jumps may only go forward: a DJ_Goto at index 9 with a target of
                                // 9 or 4 throws, so DJ_Goto alone cannot loop back.
                                if (Go.Goto <= Now) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，跳转指令不能跳转回去，会造成死循环"); }
                                Go.Run(ref Now);
                            }
                            else if (Continue_Obj[Now] is DJ_Pause)
                            {
                                DJ_Pause Pa = (DJ_Pause)Continue_Obj[Now];
                                // A DJ_Pause whose Run returns false clears Busy and ends
                                // dispatch, and with it the run.
                                if (!Pa.Run(Now, this))
                                {
                                    DisBase.Bit_Base[GroupIndex].Busy = false;
                                    break;
                                }
                            }
                            else if (Continue_Obj[Now] is DJ_ProEnd)
                            {
                                DJ_ProEnd PE = (DJ_ProEnd)Continue_Obj[Now];
                                // DJ_ProEnd sets ProStarted and breaks. The wait step then finds
                                // DJ_ProEnd at Now and ends the run once the buffer check passes.
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，程序启动指令需要关闭胶路才能执行"); }
                                PE.Run();
                                ProStarted = true;
                                break;
                            }
                            else if (Continue_Obj[Now] is DJ_Clear)
                            {
                                DJ_Clear CL = (DJ_Clear)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，清除报警指令需要关闭胶路才能执行"); }
                                // DJ_Clear runs and then breaks dispatch, leaving Now on it for
                                // the wait step.
                                CL.Run(this);
                                break;
                            }
                            else if (Continue_Obj[Now] is DJ_DotParameter)
                            {
                                DJ_DotParameter CP = (DJ_DotParameter)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，点胶参数指令需要关闭胶路才能执行"); }
                                CP.Run(this);
                            }
                            else if (Continue_Obj[Now] is DJ_BackParameter)
                            {
                                DJ_BackParameter PP = (DJ_BackParameter)Continue_Obj[Now];
                                if (GlueOn) { throw new System.ArgumentException("指令异常，序列:" + Now.ToString() + "，回吸参数指令需要关闭胶路才能执行"); }
                                PP.Run(this);
                            }
                            else if (Continue_Obj[Now] is DJ_LineSpeed)
                            {
                                DJ_LineSpeed LS = (DJ_LineSpeed)Continue_Obj[Now];
                                LS.Run(this);
                            }

                            // Checked after every entry, including null ones, so clearing Busy
                            // from inside an instruction or from outside stops dispatch at the
                            // next entry.
                            if (!DisBase.Bit_Base[GroupIndex].Busy) { break; }
                            // GetState() is called here so the GroupStatus fields read below are
                            // current.
                            GetState();

                            // For table modes not listed (every mode except 摇臂XYZ, Delta_极坐标,
                            // XYZCA and the value one past XYZCA), dispatch is throttled on
                            // buffer_idel. When it reads 40, for example, Execute() is called if
                            // the group is not active, and the loop then sleeps in 100 ms steps
                            // until buffer_idel is at least 100 or Busy goes false.
                            switch (Mode)
                            {
                                case TableMode.摇臂XYZ:
                                case TableMode.Delta_极坐标:
                                case TableMode.XYZCA:
                                case TableMode.XYZCA + 1:
                                    break;
                                default:
                                    if (DisBase.Bit_Base[GroupIndex].Busy && (DisBase.Bit_Base[GroupIndex].GroupStatus.buffer_idel < 100))
                                    {
                                        if (DisBase.Bit_Base[GroupIndex].GroupStatus.active == YKE_BOOL.FALSE) { Execute(); }
                                        while (DisBase.Bit_Base[GroupIndex].Busy && (DisBase.Bit_Base[GroupIndex].GroupStatus.buffer_idel < 100))
                                        {
                                            Thread.Sleep(100);
                                        }
                                    }
                                    break;
                            }
                            // Running past the last entry leaves Now equal to Continue_Obj.Count,
                            // which the wait step treats as the end of the program.
                            Now++;

                        }
                        // Whatever stopped dispatch, the group is refreshed and Execute() is
                        // called if it is still idle, so the buffered moves are started before the
                        // wait step.
                        GetState();
                        if (DisBase.Bit_Base[GroupIndex].Busy && (DisBase.Bit_Base[GroupIndex].GroupStatus.active == YKE_BOOL.FALSE))
                        {
                            Execute();
                        }
                        // This break leaves the outer while loop directly, skipping the remaining
                        // steps and the sleep for this pass.
                        if (!DisBase.Bit_Base[GroupIndex].Busy) { break; }
                        S[1] = false;
                        S[2] = true;
                        #endregion

                    }
                    #endregion

                    #region wait_Material
                    // Wait step: nothing here happens until CheckBufferOK() is true. The branches
                    // are tested in order: end of list, pending alarm, DJ_ProEnd, DJ_End, then
                    // vision, height and AOI (these three also need isok2), then DJ_Action. A
                    // vision, height or AOI entry whose axes are not yet in position is retried on
                    // a later pass.
                    if (S[2] && CheckBufferOK())
                    {
                        if (Now >= Continue_Obj.Count) { S[2] = false; DisBase.Bit_Base[GroupIndex].Busy = false; }
                        else
                        if (ALM_Code != DJ_ALM.无) { S[2] = false; DisBase.Bit_Base[GroupIndex].Busy = false; }
                        else
                        if (Continue_Obj[Now] is DJ_ProEnd) { S[2] = false; DisBase.Bit_Base[GroupIndex].Busy = false; }
                        else
                        if (Continue_Obj[Now] is DJ_End)
                        {
                            // EndSegment() runs only after the buffer check has passed. A DJ_End
                            // in the last entry ends the run; otherwise dispatch resumes at the
                            // next entry.
                            EndSegment();
                            S[2] = false;
                            if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                            else
                            {
                                Now1 = Now + 1;
                                S[1] = true;
                            }
                        }
                        else
                        if ((Continue_Obj[Now] is DJ_Vision) && (isok2))
                        {
                            // The vision entry is copied to CurrentVision before the save slot is
                            // worked out, because the camera steps read it on later passes.
                            VH = (DJ_Vision)Continue_Obj[Now];
                            {
                                CurrentVision = VH;         //备份当前视觉指令          
                                #region 顺序阵列中保存位置
                                {
                                    // For an instruction that follows an array, the slot offset
                                    // comes from the array's current cell. In X标准 mode with
                                    // X_Count 3, CurY 1 and CurX 2, VTNum is 1 * 4 + 2 = 6; with
                                    // VisionInt 2 the offset is 12, so SavePos 10 stores at slot
                                    // 22. The other mode swaps the roles of X and Y.
                                    VTNum = 0;
                                    VXNum = 0;
                                    if (VH.FollowArray >= 0)
                                    {
                                        DJ_Array daa = DJArray.Find(VH_Array);
                                        VXNum = daa.VisionInt;
                                        if (daa.Mode == DJ_Array.ArrayMode.X标准) { VTNum = daa.CurY * (daa.X_Count + 1) + daa.CurX; }
                                        else { VTNum = daa.CurX * (daa.Y_Count + 1) + daa.CurY; }
                                    }
                                }
                                #endregion

                                Now_SaveP = VH.SavePos + VTNum * VXNum;
                                // TriggerNum is set before the simulation branch too, so it holds
                                // this vision entry's T_Num even though simulation does not use
                                // it.
                                TriggerNum = VH.T_Num;
                                // In simulation the camera image is refreshed, and the slot is
                                // filled with the programmed X, Y and Z, zero offsets and OK set,
                                // without triggering; dispatch then resumes at the next entry, or
                                // the run ends if this is the last one.
                                if (VisionSimulation)
                                {
                                    Camera.Cam.UpdateImage(CameraNum);
                                    CCD_Pos_List[Now_SaveP].Y = CurrentVision.Y;
                                    CCD_Pos_List[Now_SaveP].X = CurrentVision.X;
                                    CCD_Pos_List[Now_SaveP].Z = CurrentVision.Z;
                                    CCD_Pos_List[Now_SaveP].Xp = 0;
                                    CCD_Pos_List[Now_SaveP].Yp = 0;
                                    CCD_Pos_List[Now_SaveP].Cp = 0;
                                    CCD_Pos_List[Now_SaveP].OK = true;
                                    S[2] = false;
                                    if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                    else
                                    {
                                        Now1 = Now + 1;
                                        S[1] = true;
                                    }

                                }
                                else
                                if (Camera.Cam.SetTrigger(CameraNum, TriggerNum))
                                {
                                    // If SetTrigger returns false, S[2] stays set and the trigger
                                    // is retried on the next pass. On success the group's
                                    // stopwatch is created on first use and restarted, so the S[3]
                                    // timeout is measured from this trigger.
                                    if (Camera.Cam.Watchs[GroupIndex] == null)
                                    {
                                        Camera.Cam.Watchs[GroupIndex] = new Stopwatch();
                                    }
                                    Camera.Cam.Watchs[GroupIndex].Restart();
                                    S[2] = false;
                                    S[3] = true;
                                }
                            }
                        }
                        else
                        if ((Continue_Obj[Now] is DJ_Altimetry) && (isok2))
                        {
                            // A reading is accepted only when Altimetry.IsEn is true and the value
                            // lies within plus or minus Tolerance. With Tolerance 0.05, a value of
                            // 0.03 is stored and -0.06 raises 高度检测超限.
                            DJ_Altimetry AN = (DJ_Altimetry)Continue_Obj[Now];
                            GetAltimetry();
                            if ((Altimetry.IsEn) && (Altimetry.Value >= -AN.Tolerance) && (Altimetry.Value <= AN.Tolerance))
                            {
                                {
                                    {
                                        VTNum = 0;
                                        VXNum = 0;
                                        if (AN.FollowArray >= 0)
                                        {
                                            DJ_Array daa = DJArray.Find(VH_Array);
                                            // The slot offset follows the same cell formula as
                                            // vision, but uses AltimetryInt as the number of slots
                                            // per cell.
                                            VXNum = daa.AltimetryInt;
                                            if (daa.Mode == DJ_Array.ArrayMode.X标准) { VTNum = daa.CurY * (daa.X_Count + 1) + daa.CurX; }
                                            else { VTNum = daa.CurX * (daa.Y_Count + 1) + daa.CurY; }
                                        }
                                    }
                                    Now_SaveP = AN.SavePos + VTNum * VXNum;
                                    // Only Zp and OK are written, so any X, Y and Z values a
                                    // vision step stored in the same slot are kept.
                                    CCD_Pos_List[Now_SaveP].Zp = Altimetry.Value;
                                    CCD_Pos_List[Now_SaveP].OK = true;
                                    S[2] = false;
                                    if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                    else
                                    {
                                        Now1 = Now + 1;
                                        S[1] = true;
                                    }
                                }
                            }
                            else
                            {
                                // When the reading is rejected, a positive NG_Goto clears the
                                // alarm and resumes dispatch directly at that index. Otherwise, or
                                // when this is the last entry, the run ends with the alarm kept.
                                ALM_Code = DJ_ALM.高度检测超限;
                                S[2] = false;
                                if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                else
                                {
                                    if (AN.NG_Goto > 0)
                                    {
                                        ALM_Code = DJ_ALM.无;
                                        Now1 = AN.NG_Goto;
                                        S[1] = true;
                                    }
                                    else
                                    {
                                        DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                }
                            }
                        }
                        else
                        if ((Continue_Obj[Now] is DJ_AOI) && (isok2))
                        {
                            Aoi = (DJ_AOI)Continue_Obj[Now];
                            TriggerNum = Aoi.T_Num;
                            // In AOI simulation the image is refreshed and the flag for this
                            // WorkIndex is marked 成功 immediately, without running the S[5] step.
                            if (AoiSimulation)
                            {
                                Camera.Cam.UpdateImage(CameraNum);
                                AOI[WorkIndex].Flag = State.成功;
                                S[2] = false;
                                if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                else
                                {
                                    Now1 = Now + 1;
                                    S[1] = true;
                                }
                            }
                            else
                            {
                                // For a real AOI the flag is set to 执行 and the instruction's Data
                                // is copied into ContinueData, because the S[5] step passes that
                                // copy to Work on every pass.
                                AOI[WorkIndex].Flag = State.执行;
                                Aoi_Num = Aoi.Num;
                                ContinueData.Clear();
                                for (int i1 = 0; i1 < Aoi.Data.Length; i1++)
                                {
                                    ContinueData.Add(Aoi.Data[i1]);
                                }
                                S[2] = false;
                                S[5] = true;
                            }
                        }
                        else
                        {
                            // DJ_Action takes the same hand-over as AOI, but goes to S[6] and does
                            // not wait for isok2.
                            if (Continue_Obj[Now] is DJ_Action)
                            {
                                DJ_Action Ac = (DJ_Action)Continue_Obj[Now];
                                Aoi_Num = Ac.Num;
                                ContinueData.Clear();
                                for (int i1 = 0; i1 < Ac.Data.Length; i1++)
                                {
                                    ContinueData.Add(Ac.Data[i1]);
                                }
                                // TriggerNum is -1 for DJ_Action, so the Work call in S[6]
                                // receives no camera trigger number.
                                TriggerNum = -1;
                                S[2] = false;
                                S[6] = true;

                            }
                        }

                    }
                    #endregion

                    #region Vision
                    // A trigger that has not produced a result within 5000 ms sends the step back
                    // to S[2], which re-triggers the same vision entry once the buffer and axes
                    // allow. Because S[3] is cleared first, the result check below is skipped in
                    // this pass.
                    if (S[3] && DisBase.Bit_Base[GroupIndex].Busy && Camera.Cam.Watchs[GroupIndex].ElapsedMilliseconds > 5000)
                    {
                        Camera.Cam.Watchs[GroupIndex].Stop();
                        S[3] = false;
                        S[2] = true;
                    }
                    // Camera step: it proceeds once the camera channel reports not busy, reading
                    // the results from Camera.Cam.cloneobject.
                    if (S[3] && DisBase.Bit_Base[GroupIndex].Busy && (!Camera.Cam.Busy(CameraNum)))
                    {
                        #region Arrangement
                        // Automatic arrangement is used only when the camera found at least one
                        // result and at least FindCount results. Fewer results fall through to manual input when
                        // FindCount is 1 or more, or to the not-found alarm when FindCount is 0 or
                        // less.
                        if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0 && Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count >= CurrentVision.FindCount)
                        {
                            List<Main.Camera.Arrangement.Point2f> points = new List<Main.Camera.Arrangement.Point2f>();
                            Main.Camera.Arrangement.Direction direction; Main.Camera.Arrangement.Pathpara pathpara;
                            for (int j = 0; j < Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count; j++)
                            {
                                // Each result becomes a point with Q_COL / 1000.0 as X, Q_ROW /
                                // 1000.0 as Y and Q_Angle unchanged, so a Q_COL of 12500 gives an
                                // X of 12.5.
                                points.Add(new Main.Camera.Arrangement.Point2f(Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[j].Q_COL / 1000.0
                                    , Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[j].Q_ROW / 1000.0
                                    , Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[j].Q_Angle));
                            }
                            if (CurrentVision.IsBowShape) { pathpara = Main.Camera.Arrangement.Pathpara.BowShape; } else { pathpara = Main.Camera.Arrangement.Pathpara.Line; }
                            // Points are ordered along X when the vision mode is X标准 and along Y
                            // otherwise, in a bow-shaped or straight pattern, using LineSpacing.
                            direction = (CurrentVision.Mode == DJ_Vision.VisionMode.X标准) ? Main.Camera.Arrangement.Direction.X : Main.Camera.Arrangement.Direction.Y;
                            points = Main.Camera.Arrangement.PointsArrange(points, CurrentVision.LineSpacing, direction, pathpara);
                            // The arranged points fill consecutive slots from Now_SaveP; three
                            // points with Now_SaveP 20 fill slots 20, 21 and 22. Every slot gets
                            // the same programmed position plus X_Offset()/Y_Offset() and
                            // Man_Points, and its own point plus DeviationPoint as the offset.
                            for (int j = 0; j < points.Count; j++)
                            {
                                CCD_Pos_List[Now_SaveP + j].Y = CurrentVision.Y + Y_Offset() + Man_Points.Y;
                                CCD_Pos_List[Now_SaveP + j].X = CurrentVision.X + X_Offset() + Man_Points.X;
                                CCD_Pos_List[Now_SaveP + j].Z = CurrentVision.Z;
                                CCD_Pos_List[Now_SaveP + j].Xp = points[j].X + CurrentVision.DeviationPoint.X;
                                CCD_Pos_List[Now_SaveP + j].Yp = points[j].Y + CurrentVision.DeviationPoint.Y;
                                CCD_Pos_List[Now_SaveP + j].Cp = points[j].Angle;
                                CCD_Pos_List[Now_SaveP + j].OK = true;
                            }
                            S[3] = false;
                            if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                            else
                            {
                                Now1 = Now + 1;
                                S[1] = true;
                            }
                        }
                        #endregion
                        #region ManInput_OneOnly
                        else if (CurrentVision.FindCount == 1)
                        {
                            // With FindCount 1 and too few results, a manual entry is registered
                            // for this camera with the X and Y axis numbers and their negation
                            // flags, and S[4] then waits for it to finish.
                            Camera.Cam.Man[CameraNum, new PLC.Data.Main.Camera.ManStruct()
                            {
                                GetImage = false,
                                AxisX = (short)AxisX.Num,
                                AxisY = (short)AxisY.Num,
                                AxisX_Negate = Man_AxisX_Negate,
                                AxisY_Negate = Man_AxisY_Negate
                                ,
                                DisplayStr = null
                            }] = VisionMan;
                            S[3] = false;
                            S[4] = true;
                        }
                        #endregion
                        #region ManInput_More
                        else if (CurrentVision.FindCount > 1)
                        {
                            // With FindCount above 1, Choice runs on the form's thread. This
                            // branch leaves S[3] set, so unless Choice changes the flags, the
                            // branch is reached again on the next pass while the camera stays not
                            // busy.
                            MainForm.Invoke((Action)Choice);
                        }
                        #endregion
                        #region NotFind
                        else
                        {
                            // Reaching here means FindCount is 0 or less and the camera returned
                            // no results. The slot is marked not OK with the 超限 alarm, and the run
                            // either jumps to NG_Goto with the alarm cleared or ends.
                            CCD_Pos_List[Now_SaveP].OK = false;
                            ALM_Code = DJ_ALM.超限;
                            S[3] = false;
                            if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                            else
                            {
                                if (CurrentVision.NG_Goto > 0)
                                {
                                    ALM_Code = DJ_ALM.无;
                                    Now1 = CurrentVision.NG_Goto;
                                    S[1] = true;
                                }
                                else
                                {
                                    DisBase.Bit_Base[GroupIndex].Busy = false;
                                }
                            }
                        }
                        #endregion
                    }


                    // Manual-input step: it proceeds once Camera.Cam.Man[CameraNum] reads false.
                    if (S[4] && DisBase.Bit_Base[GroupIndex].Busy && (!Camera.Cam.Man[CameraNum]))
                    {
                        #region ManInput_OK
                        if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                        {
                            CCD_Pos_List[Now_SaveP].Y = CurrentVision.Y + Y_Offset() + Man_Points.Y;
                            CCD_Pos_List[Now_SaveP].X = CurrentVision.X + X_Offset() + Man_Points.X;
                            CCD_Pos_List[Now_SaveP].Z = CurrentVision.Z;
                            // Only the first result is used, with Cp forced to 0; the X, Y and Z
                            // of the slot are filled exactly as in the automatic case.
                            CCD_Pos_List[Now_SaveP].Xp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_COL / 1000.0 + CurrentVision.DeviationPoint.X;
                            CCD_Pos_List[Now_SaveP].Yp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_ROW / 1000.0 + CurrentVision.DeviationPoint.Y;
                            CCD_Pos_List[Now_SaveP].Cp = 0;
                            CCD_Pos_List[Now_SaveP].OK = true;
                            S[4] = false;
                            if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                            else
                            {
                                Now1 = Now + 1;
                                S[1] = true;
                            }
                        }
                        #endregion
                        #region Err
                        else
                        {
                            // No result after manual input is handled like the not-found case: the
                            // slot is not OK, the alarm is 超限, and the run jumps to NG_Goto or
                            // ends.
                            CCD_Pos_List[Now_SaveP].OK = false;
                            ALM_Code = DJ_ALM.超限;
                            S[4] = false;
                            if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                            else
                            {
                                if (CurrentVision.NG_Goto > 0)
                                {
                                    ALM_Code = DJ_ALM.无;
                                    Now1 = CurrentVision.NG_Goto;
                                    S[1] = true;
                                }
                                else
                                {
                                    DisBase.Bit_Base[GroupIndex].Busy = false;
                                }
                            }
                        }
                        #endregion

                    }
                    #endregion

                    #region CheckState
                    // AOI step: it is driven by AOI[WorkIndex].Flag on each pass until it reaches
                    // 成功 or 失败, and the flag is returned to 无效 before dispatch resumes.
                    if (S[5] && DisBase.Bit_Base[GroupIndex].Busy)
                    {
                        switch (AOI[WorkIndex].Flag)
                        {
                            case State.成功:
                                AOI[WorkIndex].Flag = State.无效;
                                S[5] = false;
                                if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                else
                                {
                                    Now1 = Now + 1;
                                    S[1] = true;
                                }
                                break;
                            case State.失败:
                                AOI[WorkIndex].Flag = State.无效;
                                ALM_Code = DJ_ALM.AOI失败;
                                S[5] = false;
                                // On failure ALM_Code stays at AOI失败. If Now lies after the
                                // current array's BeginIndex and at or before its EndIndex,
                                // dispatch resumes at EndIndex; otherwise, or with no arrays, the
                                // run ends.
                                if (DJArray.Count > 0)
                                {
                                    if ((Now > DJArray[ArrayIndex].BeginIndex) && (Now <= DJArray[ArrayIndex].EndIndex))
                                    {
                                        Now1 = DJArray[ArrayIndex].EndIndex;
                                        S[1] = true;
                                    }
                                    else
                                    {
                                        DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                }
                                else
                                {
                                    DisBase.Bit_Base[GroupIndex].Busy = false;
                                }
                                break;
                            // In 手动确认 nothing happens until the manual entry finishes. A result
                            // then gives 执行 when IsRetry is set, so Work runs again, or 成功
                            // otherwise; no result gives 失败.
                            case State.手动确认:
                                if (Camera.Cam.Man[CameraNum]) { break; }
                                if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                {
                                    if (IsRetry)
                                    {
                                        AOI[WorkIndex].Flag = State.执行;
                                    }
                                    else
                                    {
                                        AOI[WorkIndex].Flag = State.成功;
                                    }
                                }
                                else
                                {
                                    AOI[WorkIndex].Flag = State.失败;
                                }
                                break;
                            // Any other flag, including the 执行 set when the step began, calls Work
                            // on every pass with GroupIndex, Aoi_Num, the ContinueData copy and
                            // TriggerNum.
                            default:
                                AOI[WorkIndex].Work(GroupIndex, Aoi_Num, ContinueData.ToArray(), TriggerNum);
                                break;
                        }
                    }
                    // DJ_Action step: it follows the same flag handling as the AOI step and also
                    // raises AOI失败 on failure.
                    if (S[6] && DisBase.Bit_Base[GroupIndex].Busy)
                    {
                        switch (Action[WorkIndex].Flag)
                        {
                            case State.成功:
                                Action[WorkIndex].Flag = State.无效;
                                S[6] = false;
                                if (Now >= Continue_Obj.Count - 1) { DisBase.Bit_Base[GroupIndex].Busy = false; }
                                else
                                {
                                    Now1 = Now + 1;
                                    S[1] = true;
                                }
                                break;
                            case State.失败:
                                Action[WorkIndex].Flag = State.无效;
                                ALM_Code = DJ_ALM.AOI失败;
                                S[6] = false;
                                if (DJArray.Count > 0)
                                {
                                    if ((Now > DJArray[ArrayIndex].BeginIndex) && (Now <= DJArray[ArrayIndex].EndIndex))
                                    {
                                        Now1 = DJArray[ArrayIndex].EndIndex;
                                        S[1] = true;
                                    }
                                    else
                                    {
                                        DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                }
                                else
                                {
                                    DisBase.Bit_Base[GroupIndex].Busy = false;
                                }
                                break;
                            case State.手动确认:
                                // Unlike the AOI step, manual confirmation here never retries: a
                                // result gives 成功 and no result gives 失败.
                                if (Camera.Cam.Man[CameraNum]) { break; }
                                if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                {
                                    Action[WorkIndex].Flag = State.成功;
                                }
                                else
                                {
                                    Action[WorkIndex].Flag = State.失败;
                                }
                                break;
                            default:
                                Action[WorkIndex].Work(GroupIndex, Aoi_Num, ContinueData.ToArray(), TriggerNum);
                                break;
                        }

                    }
                    #endregion

                }
                catch (Exception e)
                {
                    // Every exception from any step, including all the rule checks above, is
                    // appended with a timestamp to ErrorsLog plus the group number (ErrorsLog2.txt
                    // for group 2) under AppDataPath. The run then ends with the 指令异常 alarm.
                    File.AppendAllText(AppDataPath + "\\ErrorsLog" + GroupIndex.ToString() + ".txt", DateTime.Now.ToString() + "\r\n" + e.ToString() + "\r\n");
                    ALM_Code = DJ_ALM.指令异常;
                    DisBase.Bit_Base[GroupIndex].Busy = false;
                }

                // The 1 ms sleep runs after every pass that did not leave through a break.
                Thread.Sleep(1);

            }
            #endregion
            try
            {
                // Stop() is called first, then the outputs are switched off once, guarded by isok.
                Stop();
                if (!isok)
                {
                    isok = true;
                    if (Valve.Count > 0)
                    {
                        for (int i1 = 0; i1 < Valve.Count; i1++)
                        {
                            // Valve entries that are not YK_Y are skipped; every YOut entry has
                            // both Y_EX and Out cleared.
                            YK_Y yk = Valve[i1] as YK_Y;
                            if (yk != null)
                            {
                                yk.Y_EX = false;
                                yk.Out = false;
                            }
                        }
                    }
                    if (YOut.Count > 0)
                    {
                        for (int i1 = 0; i1 < YOut.Count; i1++)
                        {
                            YOut[i1].Y_EX = false;
                            YOut[i1].Out = false;
                        }
                    }
                    // With every step flag false the loop body does nothing, so a later run only
                    // makes progress once S[0] or another flag is set outside this method.
                    Array.Clear(S, 0, S.Length);
                    GlueOn = false;
                    Now = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure during cleanup is logged to the same file and sets 指令异常; Busy is not
                // touched here because the loop has already ended.
                File.AppendAllText(AppDataPath + "\\ErrorsLog" + GroupIndex.ToString() + ".txt", DateTime.Now.ToString() + "\r\n" + ex.ToString() + "\r\n");
                ALM_Code = DJ_ALM.指令异常;
            }
            finally
            {
                // PosFixing runs in every case, including when Stop or the output cleanup throws.
                PosFixing();
            }

        }
    }
}
