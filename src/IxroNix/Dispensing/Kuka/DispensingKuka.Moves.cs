/*
 * Turns continuous dispensing moves into robot program text appended to CommandList: straight
 * lines, arcs through a pass point, and multi-point curves. StartDot tracks the pen position, so
 * each call starts where the last one ended. Each move runs in one of two FileType modes. Dis
 * writes motion, speed, wait and valve-trigger commands. GTC skips those commands and instead
 * collects the positions of evenly spaced trigger dots into GTC_Obj. DJINIT.ActuateValue carries
 * the distance travelled since the last dot from call to call, so moves must be issued in path
 * order; SpeedBuf and ValveBuf hold the last written speed and valve value so unchanged values are
 * not written again.
 */
using HelixToolkit.Wpf.SharpDX;
using Garretor.Motion.TrajectoryPlannings;
using Microsoft.Win32;
using IxroNix.Dispensing.Main;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using static Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning;
using System.Numerics;
using Vector3D = System.Windows.Media.Media3D.Vector3D;
using Quaternion = System.Windows.Media.Media3D.Quaternion;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        #region 點膠檔案格式

        /// <summary>
        /// 連續直線
        /// </summary>
        /// <param name="LineNum">工作點</param>
        /// <param name="EndDot">結束座標</param>
        /// <param name="EndDelay">延遲時間</param>
        /// <param name="OffValve">是否關閉Valve</param>
        /// <param name="Lead">引線量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Line(int LineNum, DJ_Position EndDot, int EndDelay, FileType ExType, bool OffValve = false, int Lead = 0)
        {
            // A zero or negative end speed aborts the call before any command is written, because
            // this speed later becomes the numerator of the valve ratio and the written path
            // speed.
            if (EndDot.Vel <= 0)
            {
                throw new ArgumentException("速度不能為零");
            }

            // Straight-line length from the current pen position to EndDot. It drives both the dot
            // spacing and the distance values written into the trigger commands below.
            double Dist = Distance(StartDot, EndDot);
            if (ExType == FileType.Dis)
            {
                // In Dis mode a SLIN line carrying the whole segment length as its x value is
                // written first, ahead of any valve or trigger commands for this segment.
                CommandList.Add($@"0 SLIN {{POINT1[x {Dist}, y 0, z 0, a 0, b 0, c 0]}}..., CONT");
                // The valve value scales with speed relative to the configured line speed: speed
                // 20 against LineSpeed 40 with WorkValue 3 gives 1.5.
                double NewValve = EndDot.Vel / DJINIT.LineSpeed * DJINIT.Actuate.WorkValue;
                // A new valve value is issued only when AQA is on, this line comes after the last
                // line that set a value, and the value actually differs.
                if (DJINIT.Actuate.AQA && LineNum > DJINIT.Actuate.WorkNum && DJINIT.Actuate.Value != NewValve)
                {
                    // A change larger than AQA_MaxDiff stops generation with an exception that
                    // names the line.
                    if (Math.Abs(DJINIT.Actuate.Value - NewValve) > DJINIT.Actuate.AQA_MaxDiff)
                    {
                        throw new ArgumentException($"第 {LineNum} 行出膠值變化超過上限");
                    }
                    // The shared actuate record is stamped with this line number and the negative,
                    // two-decimal segment length before it is output.
                    DJINIT.Actuate.WorkNum = LineNum;
                    DJINIT.Actuate.Dist = -Math.Round(Dist, 2);
                    DJINIT.Actuate.Value = NewValve;
                    Output_Valve(DJINIT.Actuate, ExType);
                    // Dist is cleared after output so the next use of the shared record does not
                    // reuse this segment's length.
                    DJINIT.Actuate.Dist = 0;
                    // ActuateIndex advances once per issued value, and only while dot triggering
                    // is active.
                    if (GTC_EN && DJINIT.IsActuate)
                    {
                        DJINIT.ActuateIndex++;
                    }
                }
            }

            // Counts the trigger dots placed on this segment. It stays zero when dot triggering is
            // off or no dot falls here, and that also suppresses the SREADY line below.
            int GTC_Count = 0;
            if (GTC_EN && DJINIT.IsActuate)
            {
                // ActuateValue holds how far the path has run past the last dot on earlier
                // segments. A positive carry puts the first dot here at DotDistance minus that
                // carry from the segment start.
                if (DJINIT.ActuateValue > 0)
                {
                    double joinDistance = DJINIT.DotDistance - DJINIT.ActuateValue;
                    // Example with DotDistance 5, carry 2 and Dist 14: joinDistance is 3, Dist
                    // becomes 11, the new carry is 11 % 5 = 1, and the count is floor(11/5)+1 = 3.
                    // That gives dots at 3, 8 and 13 along the segment, with 1 left over for the
                    // next move.
                    if (Dist >= joinDistance)
                    {
                        // From here on Dist means the length from the first dot to the segment
                        // end, which is what the trigger commands measure.
                        Dist = Dist - joinDistance;
                        DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                        GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                        GTC_Count++;
                        // Each pass of the loop handles one dot, either recording its position or
                        // writing its trigger, depending on the mode.
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    // GTC mode records each dot's 3D position, measured along the
                                    // line from StartDot, and writes no command.
                                    Vector3D pointOnLine = PointAlong(StartDot, EndDot, joinDistance + (i * DJINIT.DotDistance));
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    // Dis mode reads this dot's valve value from GTC_Data at a
                                    // running index. The index advances for every dot, including
                                    // dots whose trigger is skipped, so indices stay in step with
                                    // dot order.
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    // On the last dot of a segment that ends the bead, the
                                    // valve-off record is output in place of a trigger, provided
                                    // valves exist and are enabled.
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            // The valve-off record is a fresh actuate with Num -1
                                            // and a zero value, distance and delay.
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        // A trigger is written only when Move_CheckRange accepts
                                        // the value against the last one written. Its x is the
                                        // negative distance still to run to the segment end (-11,
                                        // -6, -1 in the example above), y carries Lead and z the
                                        // valve value.
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A segment shorter than the gap to the next dot places no dot and only
                        // adds its length to the carry.
                        DJINIT.ActuateValue = DJINIT.ActuateValue + Dist;
                    }
                }
                else
                {
                    // With no carry, dots start at the segment's own start. Dist 12 and
                    // DotDistance 5 give carry 2 and count floor(12/5)+1 = 3, so dots sit at 0, 5
                    // and 10, with triggers at x -12, -7 and -2.
                    DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                    GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                    // A segment shorter than one spacing places no dot here, yet its whole length
                    // becomes the carry, so the next segment places its first dot at the remaining
                    // gap.
                    if (GTC_Count > 0)
                    {
                        GTC_Count++;
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    // With no carry, GTC positions are measured from the segment
                                    // start itself, so the first recorded dot is StartDot's
                                    // position.
                                    Vector3D pointOnLine = PointAlong(StartDot, EndDot, i * DJINIT.DotDistance);
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else if (OffValve)
            {
                // Without dot triggering, OffValve still closes the valve by outputting the same
                // zeroed record.
                if (Valve.Count > 0 && ValveEN)
                {
                    DJ_Actuate NULL = new DJ_Actuate();
                    NULL.Init();
                    NULL.Num = -1;
                    NULL.Value = 0;
                    NULL.Dist = 0;
                    NULL.Delay = 0;
                    Output_Valve(NULL, ExType);
                }
            }

            if (ExType == FileType.Dis)
            {
                // The path speed is written only when it differs from the last one written, and it
                // is divided by 1000 on output, so 250 becomes 0.25.
                if (SpeedBuf != EndDot.Vel)
                {
                    SpeedBuf = EndDot.Vel;
                    CommandList.Add($@"$VEL.CP = {SpeedBuf / 1000.0}");
                }

                if (GTC_Count > 0)
                {
                    // When dots were placed, a SREADY line carries this segment's dot count and
                    // the running GTC_index.
                    CommandList.Add($@"SREADY (#STOP_GTC_EDGE) = G0 | {GTC_Count},{GTC_index} GTC StopGTCEdge {GTC_Count}");
                }

                // A positive EndDelay stops on the end point with a plain SLIN and waits
                // EndDelay/1000 seconds (500 gives 0.5). Otherwise CONT lets the move blend into
                // the next one.
                if (EndDelay > 0)
                {
                    CommandList.Add("0 SLIN " + EndDot.XYZABC_ToString(this, ReverseAB));
                    CommandList.Add($@"WAIT sec {EndDelay / 1000.0}");
                }
                else
                {
                    CommandList.Add("0 SLIN " + EndDot.XYZABC_ToString(this, ReverseAB) + ", CONT");
                }
            }

            // StartDot is updated field by field to EndDot so the next call measures from here.
            // MoveSelect is taken from MoveOffset.Num, not from EndDot.
            this.StartDot.Position.X = EndDot.Position.X;
            this.StartDot.Position.Y = EndDot.Position.Y;
            this.StartDot.Position.Z = EndDot.Position.Z;
            this.StartDot.A = EndDot.A;
            this.StartDot.B = EndDot.B;
            this.StartDot.C = EndDot.C;
            this.StartDot.Vel = EndDot.Vel;
            this.StartDot.Type = EndDot.Type;
            StartDot.MoveSelect = MoveOffset.Num;
        }

        /// <summary>
        /// 連續圓弧
        /// </summary>
        /// <param name="LineNum">工作點</param>
        /// <param name="PassDot">中間點</param>
        /// <param name="EndDot">結束座標</param>
        /// <param name="EndDelay">延遲時間</param>
        /// <param name="OffValve">是否關閉Valve</param>
        /// <param name="Lead">引線量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Helix_Pass(int LineNum, DJ_Position PassDot, DJ_Position EndDot, int EndDelay, FileType ExType, bool OffValve = false, int Lead = 0)
        {
            // Same speed check as straight lines, made before anything is written.
            if (EndDot.Vel <= 0)
            {
                throw new ArgumentException("速度不能為零");
            }

            // Circle.CalculateCircleProperties takes the start, pass and end positions. The length
            // it returns replaces the straight distance, and its other outputs are kept for
            // placing dots on the arc.
            IxroNix.Dispensing.Main.Circle.CalculateCircleProperties(StartDot.Position, PassDot.Position, EndDot.Position, out double _r, out Vector3D _p, out double _Dist, out double a, out bool dir);
            double Dist = _Dist;

            if (ExType == FileType.Dis)
            {
                // Dis mode writes the arc length in the same leading SLIN line and applies the
                // same AQA valve-change rule as a straight line.
                CommandList.Add($@"0 SLIN {{POINT1[x {Dist}, y 0, z 0, a 0, b 0, c 0]}}..., CONT");
                double NewValve = EndDot.Vel / DJINIT.LineSpeed * DJINIT.Actuate.WorkValue;
                if (DJINIT.Actuate.AQA && LineNum > DJINIT.Actuate.WorkNum && DJINIT.Actuate.Value != NewValve)
                {
                    if (Math.Abs(DJINIT.Actuate.Value - NewValve) > DJINIT.Actuate.AQA_MaxDiff)
                    {
                        throw new ArgumentException($"第 {LineNum} 行出膠值變化超過上限");
                    }
                    DJINIT.Actuate.WorkNum = LineNum;
                    DJINIT.Actuate.Dist = -Math.Round(Dist, 2);
                    DJINIT.Actuate.Value = NewValve;
                    Output_Valve(DJINIT.Actuate, ExType);
                    DJINIT.Actuate.Dist = 0;
                    if (GTC_EN && DJINIT.IsActuate)
                    {
                        DJINIT.ActuateIndex++;
                    }
                }
            }

            int GTC_Count = 0;
            // Dot spacing follows the same carry arithmetic as the line move, measured on arc
            // length instead of chord length.
            if (GTC_EN && DJINIT.IsActuate)
            {
                if (DJINIT.ActuateValue > 0)
                {
                    double joinDistance = DJINIT.DotDistance - DJINIT.ActuateValue;
                    if (Dist >= joinDistance)
                    {
                        Dist = Dist - joinDistance;
                        DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                        GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                        GTC_Count++;
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    // GTC dot positions come from CalculatePointOnArc. It receives
                                    // the start position, the circle outputs and the distance
                                    // along the arc narrowed to float.
                                    Vector3D pointOnLine = IxroNix.Dispensing.Main.Circle.CalculatePointOnArc(StartDot.Position, _p, _r, dir, (float)(joinDistance + (i * DJINIT.DotDistance)));
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        DJINIT.ActuateValue = DJINIT.ActuateValue + Dist;
                    }
                }
                else
                {
                    DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                    GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                    if (GTC_Count > 0)
                    {
                        GTC_Count++;
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    // With no carry, the first arc dot sits at distance zero, on
                                    // the start position.
                                    Vector3D pointOnLine = IxroNix.Dispensing.Main.Circle.CalculatePointOnArc(StartDot.Position, _p, _r, dir, (float)(i * DJINIT.DotDistance));
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else if (OffValve)
            {
                if (Valve.Count > 0 && ValveEN)
                {
                    DJ_Actuate NULL = new DJ_Actuate();
                    NULL.Init();
                    NULL.Num = -1;
                    NULL.Value = 0;
                    NULL.Dist = 0;
                    NULL.Delay = 0;
                    Output_Valve(NULL, ExType);
                }
            }

            // The closing commands match the line move, except that the motion is an SCIRC built
            // from the pass point's XYZ and the end point's full pose.
            if (ExType == FileType.Dis)
            {
                if (SpeedBuf != EndDot.Vel)
                {
                    SpeedBuf = EndDot.Vel;
                    CommandList.Add($@"$VEL.CP = {SpeedBuf / 1000.0}");
                }

                if (GTC_Count > 0)
                {
                    CommandList.Add($@"SREADY (#STOP_GTC_EDGE) = G0 | {GTC_Count},{GTC_index} GTC StopGTCEdge {GTC_Count}");
                }

                if (EndDelay > 0)
                {
                    CommandList.Add("0 SCIRC " + PassDot.XYZ_ToString() + ", " + EndDot.XYZABC_ToString(this, ReverseAB));
                    CommandList.Add($@"WAIT sec {EndDelay / 1000.0}");
                }
                else
                {
                    CommandList.Add("0 SCIRC " + PassDot.XYZ_ToString() + ", " + EndDot.XYZABC_ToString(this, ReverseAB) + ", CONT");
                }
            }

            // The pen position advances to EndDot exactly as in the line move.
            this.StartDot.Position.X = EndDot.Position.X;
            this.StartDot.Position.Y = EndDot.Position.Y;
            this.StartDot.Position.Z = EndDot.Position.Z;
            this.StartDot.A = EndDot.A;
            this.StartDot.B = EndDot.B;
            this.StartDot.C = EndDot.C;
            this.StartDot.Vel = EndDot.Vel;
            this.StartDot.Type = EndDot.Type;
            StartDot.MoveSelect = MoveOffset.Num;
        }

        /// <summary>
        /// 連續曲線
        /// </summary>
        /// <param name="LineNum">工作點</param>
        /// <param name="Dot">路徑座標點</param>
        /// <param name="EndDelay">延遲時間</param>
        /// <param name="OffValve">是否關閉Valve</param>
        /// <param name="Lead">引線量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_Curve(int LineNum, List<DJ_Position> Dot, int EndDelay, FileType ExType, bool OffValve = false, int Lead = 0)
        {
            // Only the final point's speed is checked. An empty list fails on the index before the
            // check can run.
            if (Dot[Dot.Count - 1].Vel <= 0)
            {
                throw new ArgumentException("速度不能為零");
            }

            // Inserting StartDot changes the caller's list: it now begins with the start point,
            // and the loops below plan and emit that point along with the given ones.
            Dot.Insert(0, StartDot);                                                                                                   //插入第一點
            TrajectoryPlanning.InputParam _param = new InputParam();
            TrajectoryPlanning.OutputParam _data = new OutputParam();
            for (int i = 0; i < Dot.Count; i++)
            {
                // Y and Z are negated as points go into the planner, so sampled dot positions come
                // back in that negated frame.
                _param.keyPoints.Add(new TrajectoryPlanning.XYZABC(Dot[i].Position.X, - Dot[i].Position.Y, -Dot[i].Position.Z, Dot[i].A, Dot[i].B, Dot[i].C, 0));//kintai X > X' , Y < Y' , Z < Z' , 
            }
            // The planner gets fixed acceleration, velocity and step settings rather than the
            // points' own speeds. Only its path length and sampled points are used here.
            _param.velParam.Acc = 1000;//加速度
            _param.velParam.Dec = 1000;//減速度
            _param.velParam.startVel = 0;//起始速度
            _param.velParam.runningVel = 100;//速度
            _param.velParam.endVel = 0;//终止速度
            _param.deta_deg = 0.2;
            _param.deta = 0.01;
            _param.baseValue = _param.keyPoints[0];
            _param.curveType = PathIntplCurveType.SPLINE;
            // RobotTrajectoryPlanningFunc fills _data, whose length becomes the curve distance for
            // valve and dot handling.
            TrajectoryPlanning.RobotTrajectoryPlanningFunc(0, _param, _data, MachineType.Artu6_Cam_Mod2);
            double Dist = _data.length;

            if (ExType == FileType.Dis)
            {
                CommandList.Add($@"0 SLIN {{POINT1[x {Dist}, y 0, z 0, a 0, b 0, c 0]}}..., CONT");
                // Unlike the line and arc moves, the valve ratio here uses StartDot.Vel, the speed
                // carried over from the previous move. The stored length is also not rounded, and
                // ActuateIndex is not advanced.
                double NewValve = StartDot.Vel / DJINIT.LineSpeed * DJINIT.Actuate.WorkValue;
                if (DJINIT.Actuate.AQA && LineNum > DJINIT.Actuate.WorkNum && DJINIT.Actuate.Value != NewValve)
                {
                    if (Math.Abs(DJINIT.Actuate.Value - NewValve) > DJINIT.Actuate.AQA_MaxDiff)
                    {
                        throw new ArgumentException($"第 {LineNum} 行出膠值變化超過上限");
                    }
                    DJINIT.Actuate.WorkNum = LineNum;
                    DJINIT.Actuate.Dist = -Dist;
                    DJINIT.Actuate.Value = NewValve;
                    Output_Valve(DJINIT.Actuate, ExType);
                    DJINIT.Actuate.Dist = 0;
                }
            }

            int GTC_Count = 0;
            if (GTC_EN && DJINIT.IsActuate)
            {
                if (DJINIT.ActuateValue > 0)
                {
                    double joinDistance = DJINIT.DotDistance - DJINIT.ActuateValue;
                    // The carry and count arithmetic matches the line move, applied to the planned
                    // spline length.
                    if (Dist >= joinDistance)
                    {
                        Dist = Dist - joinDistance;
                        DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                        GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                        GTC_Count++;
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    // GTC dot positions are sampled from the planned trajectory by
                                    // distance through MotionPointAt.
                                    Vector3D pointOnLine = MotionPointAt(_data, (float)(joinDistance + (i * DJINIT.DotDistance))).ToVector3D();
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        DJINIT.ActuateValue = DJINIT.ActuateValue + Dist;
                    }
                }
                else
                {
                    DJINIT.ActuateValue = Dist % DJINIT.DotDistance;
                    GTC_Count = (int)Math.Floor(Dist / DJINIT.DotDistance);
                    if (GTC_Count > 0)
                    {
                        GTC_Count++;
                        for (int i = 0; i < GTC_Count; i++)
                        {
                            switch (ExType)
                            {
                                case FileType.GTC:
                                    Vector3D pointOnLine = MotionPointAt(_data, (float)(i * DJINIT.DotDistance)).ToVector3D();
                                    GTC_Obj.Add(pointOnLine);
                                    break;
                                case FileType.Dis:
                                    double runValve = Math.Round(GTC_Data(GTC_index), 2);
                                    GTC_index++;
                                    if (i == GTC_Count - 1 & OffValve)
                                    {
                                        if (Valve.Count > 0 && ValveEN)
                                        {
                                            DJ_Actuate NULL = new DJ_Actuate();
                                            NULL.Init();
                                            NULL.Num = -1;
                                            NULL.Value = 0;
                                            NULL.Dist = 0;
                                            NULL.Delay = 0;
                                            Output_Valve(NULL, ExType);
                                        }
                                    }
                                    else if (Move_CheckRange(DJINIT, runValve, ValveBuf))
                                    {
                                        ValveBuf = runValve;
                                        CommandList.Add($@"0 SLIN {{POINT1[x {Math.Round(-(Dist - (i * DJINIT.DotDistance)), 2)}, y {Lead}, z {ValveBuf}, a 0, b 0, c 0]}}..., CONT");
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else if (OffValve)
            {
                if (Valve.Count > 0 && ValveEN)
                {
                    DJ_Actuate NULL = new DJ_Actuate();
                    NULL.Init();
                    NULL.Num = -1;
                    NULL.Value = 0;
                    NULL.Dist = 0;
                    NULL.Delay = 0;
                    Output_Valve(NULL, ExType);
                }
            }

            if (ExType == FileType.Dis)
            {
                if (GTC_Count > 0)
                {
                    CommandList.Add($@"SREADY (#STOP_GTC_EDGE) = G0 | {GTC_Count},{GTC_index} GTC StopGTCEdge {GTC_Count}");
                }
                // A marker comment line opens the block of curve commands.
                CommandList.Add($@"; KINTAI SPLINE START 2026/06/19 09:30 #山本#");
                DJ_Position PassDot = new DJ_Position();
                string runSpeed = "";
                // Every point gets a command, the inserted start point included. A speed clause is
                // appended only when the point's speed, or LineSpeed for a point without a speed,
                // differs from the last written speed.
                for (int i = 0; i < Dot.Count; i++)
                {
                    if (Dot[i].Vel > 0)
                    {
                        if (SpeedBuf != Dot[i].Vel)
                        {
                            SpeedBuf = Dot[i].Vel;
                            runSpeed = $@" $vel_set = {SpeedBuf / 1000.0}";
                        }
                        else
                        {
                            runSpeed = "";
                        }
                    }
                    else
                    {
                        if (SpeedBuf != DJINIT.LineSpeed)
                        {
                            SpeedBuf = DJINIT.LineSpeed;
                            runSpeed = $@" $vel_set = {SpeedBuf / 1000.0}";
                        }
                        else
                        {
                            runSpeed = "";
                        }
                    }

                    // SPL and SCIRC points are written with their full pose, and SLIN and SCIRC
                    // lines add Accuracy = 0.
                    switch (Dot[i].CurveType)
                    {
                        case CurvePositionType.SPL:
                            CommandList.Add($@"0 SPL {Dot[i].XYZABC_ToString(this, ReverseAB)}{runSpeed}");
                            break;
                        case CurvePositionType.SLIN:
                            CommandList.Add($@"0 SLIN {Dot[i].XYZABC_ToString(this, ReverseAB)}{runSpeed}, Accuracy = 0");
                            break;
                        case CurvePositionType.PASS:
                            // PASS points write nothing and are held as the via point for the next
                            // SCIRC. An SCIRC with no earlier PASS in this call uses a
                            // default-constructed position.
                            PassDot = Dot[i];
                            break;
                        case CurvePositionType.SCIRC:
                            CommandList.Add($@"0 SCIRC {PassDot.XYZABC_ToString(this, ReverseAB)}, {Dot[i].XYZABC_ToString(this, ReverseAB)}{runSpeed}, Accuracy = 0");
                            break;
                    }
                }
                // A positive EndDelay writes the end marker and a wait. Otherwise a STOPMOVE line
                // is written and no end marker follows.
                if (EndDelay > 0)
                {
                    CommandList.Add($@"; KINTAI SPLINE END");
                    CommandList.Add($@"WAIT sec {EndDelay / 1000.0}");
                }
                else
                {
                    CommandList.Add($@"0 STOPMOVE");
                }
            }

            // StartDot takes the last point's values so the next move starts at the curve's end.
            this.StartDot.Position.X = Dot[Dot.Count - 1].Position.X;
            this.StartDot.Position.Y = Dot[Dot.Count - 1].Position.Y;
            this.StartDot.Position.Z = Dot[Dot.Count - 1].Position.Z;
            this.StartDot.A = Dot[Dot.Count - 1].A;
            this.StartDot.B = Dot[Dot.Count - 1].B;
            this.StartDot.C = Dot[Dot.Count - 1].C;
            this.StartDot.Vel = Dot[Dot.Count - 1].Vel;
            this.StartDot.Type = Dot[Dot.Count - 1].Type;
            StartDot.MoveSelect = MoveOffset.Num;
        }

        /// <summary>
        /// 緩衝計時器
        /// </summary>
        /// <param name="delayTime">時間</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BufDelay(double delayTime, FileType ExType)
        {
            // Zero returns without output. Any other value in Dis mode becomes a wait of
            // delayTime/1000 seconds, so 1500 gives 1.5.
            if (delayTime == 0)
            {
                return;
            }
            if (ExType == FileType.Dis)
            {
                CommandList.Add($@"WAIT sec {delayTime / 1000.0}");
            }
        }

        /// <summary>
        /// 出膠閥體控制
        /// </summary>
        /// <param name="Value">閥體數值</param>
        /// <param name="Num">閥體編號</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_Valve(double Value, int Num, FileType ExType)
        {
            // Nothing is written unless valves exist and the mode is Dis. Convert.ToBoolean maps
            // any non-zero value to true, so Value 0.5 with Num 3 gives $OUT[3] = TRUE, and 0
            // gives FALSE.
            if (Valve.Count > 0 && ExType == FileType.Dis)
            {
                CommandList.Add($@"$OUT[{Num}] = {Convert.ToBoolean(Value).ToString().ToUpper()}");
            }
        }

        #endregion
    }
}
