/*
 * Turns the enabled rows of DataRow into command objects, checks that they appear in a legal
 * order, and has each object add its output through this instance, ending with a Dispense.src file
 * when the target is FileType.Dis. Tucode drives the pass: Continue_Obj holds the command objects,
 * CommandList collects output text, and stateFlag records whether the walk is inside a DJ_Start to
 * DJ_End section. Conti_PTP is a public helper that appends a point-to-point move, caches the last
 * velocity in SpeedBuf and copies the reached point into StartDot. Move_CheckRange tests a
 * coordinate against limits held by a DJ_Init.
 */
using System;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// Compiles the enabled rows and returns true on success. Any exception raised by a check
        /// here or by a command object is caught, logged to a per-group Compile file and turned
        /// into a false return with ALM_Code set, so callers see only the boolean and the alarm
        /// code. Each command object receives this instance, the output type and its own index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Tucode(FileType Ex_Model)
        {
            try
            {
                // An empty row list is rejected before anything is cleared, so the previous
                // Continue_Obj and CommandList survive this failure.
                if (DataRow.Nodes.Count == 0)
                {
                    throw new ArgumentException("DataRow line count err");
                }
                // Both lists are reset so a repeated compile starts from nothing; command objects
                // append to CommandList during the loop below.
                Continue_Obj.Clear();
                CommandList.Clear();
                for (int i = 0; i < DataRow.Nodes.Count; i++)
                {
                    // Disabled rows are dropped here, so every index i used below and in the error
                    // messages counts only enabled rows, not positions in DataRow.Nodes.
                    if (!DataRow.Nodes[i].Enabled)
                    {
                        continue;
                    }
                    Continue_Obj.Add(GetObject(DataRow.Nodes[i], this));
                }
                // stateFlag is true only between a DJ_Start and the next DJ_End; the branches
                // below use it to allow path segments only inside that section and positioning or
                // parameter commands only outside it.
                stateFlag = false;
                for (int i = 0; i < Continue_Obj.Count; i++)
                {
                    // The first command must be a DJ_Init; because of this check index 0 never
                    // reaches the array branches below, so their reads of Continue_Obj[i - 1]
                    // always have a valid index.
                    if (i == 0 && !(Continue_Obj[i] is DJ_Init))
                    {
                        throw new ArgumentException("DJ_Init line " + Convert.ToString(i) + @" not follow the command format");
                    }
                    if (Continue_Obj[i] is DJ_Init obj_djinit)
                    {
                        // A second DJ_Init later in the list is rejected, so DJINIT is set once
                        // per compile, from index 0.
                        if (i > 0)
                        {
                            throw new ArgumentException("DJ_Init line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        DJINIT = obj_djinit;
                        DJINIT.Execute(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_SetMoveSelect dJ_SetMoveSelect)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_Init line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        dJ_SetMoveSelect.Execute(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Move dj_move)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_Move line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        dj_move.Generate(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Start dj_start)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_Start line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        // A DJ_Start inside an open section is refused above, so sections cannot
                        // nest.
                        stateFlag = true;
                        dj_start.Generate(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_End dj_end)
                    {
                        // DJ_End closes the section without checking stateFlag, so an end with no
                        // matching start is accepted and simply leaves the flag false.
                        stateFlag = false;
                        dj_end.WriteEnd(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Line dj_line)
                    {
                        if (!stateFlag)
                        {
                            throw new ArgumentException("DJ_Line line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        // The i + 2 > Count test demands at least one command after this one: with
                        // Count = 5, i = 3 passes (5 > 5 is false) while i = 4 throws (6 > 5), so
                        // a path segment can never be the last command.
                        if (i + 2 > Continue_Obj.Count)
                        {
                            throw new ArgumentException("DJ_Line Number " + Convert.ToString(i) + @" Line Command, not complete command");
                        }
                        dj_line.ToFile(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Lines dj_lines)
                    {
                        if (!stateFlag)
                        {
                            throw new ArgumentException("DJ_Lines line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        if (i + 2 > Continue_Obj.Count)
                        {
                            throw new ArgumentException("DJ_Lines Number " + Convert.ToString(i) + @" Line Command, not complete command");
                        }
                        dj_lines.ToFile(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Dot dj_dot)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_Dot line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        dj_dot.Generate(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Delay dj_delay)
                    {
                        // DJ_Delay is accepted both inside and outside a section.
                        dj_delay.Generate(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Actuate dj_actuate)
                    {
                        // An actuate command is refused when no valve is selected in Valve.
                        if (Valve.Count == 0)
                        {
                            throw new ArgumentException("DJ_Actuate line " + Convert.ToString(i) + @" Line select Valve = 0");
                        }
                        dj_actuate.Run(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Arc_Pass dj_arc_pass)
                    {
                        if (!stateFlag)
                        {
                            throw new ArgumentException("DJ_Arc_Pass line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        if (i + 2 > Continue_Obj.Count)
                        {
                            throw new ArgumentException("DJ_Arc_Pass line " + Convert.ToString(i) + @" Lack of curve Command");
                        }
                        dj_arc_pass.WriteCommand(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Curve dj_curve)
                    {
                        if (!stateFlag)
                        {
                            throw new ArgumentException("DJ_Curve line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        if (i + 2 > Continue_Obj.Count)
                        {
                            throw new ArgumentException("DJ_Curve line " + Convert.ToString(i) + @" Lack of curve Command");
                        }
                        dj_curve.Generate(this, Ex_Model, i);
                    }
                    else if (Continue_Obj[i] is DJ_Array)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        // A DJ_Array may not directly follow a section start or a path segment
                        // (DJ_Line, DJ_Arc_Pass, DJ_Curve), and the checks after this require a
                        // following command that is neither a path segment nor DJ_ArrayEnd.
                        if (Continue_Obj[i - 1] is DJ_Start)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": last line type is DJ_Start.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Line)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": last line type is DJ_Line.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": last line type is DJ_Arc_Pass.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Curve)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": last line type is DJ_Curve.");
                        }
                        // This test is true only for the last command; with Count = 6, i = 5
                        // throws, so every Continue_Obj[i + 1] read below is in range.
                        if (i >= Continue_Obj.Count - 1)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": The end of the row content is incomplete.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Line)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": the next line type is DJ_Line.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Arc_Pass)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": the next line type is DJ_Arc_Pass.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Curve)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": the next line type is DJ_Curve.");
                        }
                        // An array start directly followed by DJ_ArrayEnd is rejected. After this
                        // check NextPosition receives i by reference, so it may move the loop
                        // index, and the for loop continues from wherever it leaves i.
                        if (Continue_Obj[i + 1] is DJ_ArrayEnd)
                        {
                            throw new ArgumentException("DJ_Array line " + Convert.ToString(i) + @": the next line type is DJ_ArrayEnd.");
                        }
                        ((DJ_Array)Continue_Obj[i]).NextPosition(ref i, this, Ex_Model);
                    }
                    else if (Continue_Obj[i] is DJ_ArrayFollow)
                    {
                        // DJ_ArrayFollow gets the same neighbour rules as DJ_Array, and its Run
                        // also receives i by reference and may move the loop position.
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        if (Continue_Obj[i - 1] is DJ_Start)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": last line type is DJ_Start.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Line)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": last line type is DJ_Line.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": last line type is DJ_Arc_Pass.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Curve)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": last line type is DJ_Curve.");
                        }
                        if (i >= Continue_Obj.Count - 1)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": The end of the row content is incomplete.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Line)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": the next line type is DJ_Line.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Arc_Pass)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": the next line type is DJ_Arc_Pass.");
                        }
                        if (Continue_Obj[i + 1] is DJ_Curve)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": the next line type is DJ_Curve.");
                        }
                        if (Continue_Obj[i + 1] is DJ_ArrayEnd)
                        {
                            throw new ArgumentException("DJ_ArrayFollow line " + Convert.ToString(i) + @": the next line type is DJ_ArrayEnd.");
                        }
                        ((DJ_ArrayFollow)Continue_Obj[i]).Run(ref i, this, Ex_Model);
                    }
                    else if (Continue_Obj[i] is DJ_ArrayEnd dj_arrayend)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        // DJ_ArrayEnd may not directly follow a section start, a path segment or a
                        // DJ_Array, so an array with nothing between start and end is refused from
                        // this side as well.
                        if (Continue_Obj[i - 1] is DJ_Start)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": Last line is DJ_Start.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Line)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": Last line is DJ_Line.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": Last line is DJ_Arc_Pass.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Curve)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": Last line is DJ_Curve.");
                        }
                        if (Continue_Obj[i - 1] is DJ_Array)
                        {
                            throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": Last line is DJ_Array.");
                        }
                        // Unlike the array start, an array end may be the last command; the
                        // following-command checks run only when one exists, and only DJ_Line and
                        // DJ_Arc_Pass are refused there.
                        if (i < Continue_Obj.Count - 1)
                        {
                            if (Continue_Obj[i + 1] is DJ_Line)
                            {
                                throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": the next line type is DJ_Line.");
                            }
                            if (Continue_Obj[i + 1] is DJ_Arc_Pass)
                            {
                                throw new ArgumentException("DJ_ArrayEnd line " + Convert.ToString(i) + @": the next line type is DJ_Arc_Pass.");
                            }
                        }
                        // Run receives i by reference, so it can set where the loop resumes.
                        dj_arrayend.Run(ref i, this);
                    }
                    else if (Continue_Obj[i] is DJ_DotParameter dj_dot_param)
                    {
                        // Parameter commands, here and in the DJ_BackParameter branch, are
                        // accepted only outside a section.
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_DotParameter line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        dj_dot_param.Run(this);
                    }
                    else if (Continue_Obj[i] is DJ_BackParameter dj_back_param)
                    {
                        if (stateFlag)
                        {
                            throw new ArgumentException("DJ_BackParameter line " + Convert.ToString(i) + @" not follow the command format");
                        }
                        dj_back_param.ApplyTo(this);
                    }
                    else if (Continue_Obj[i] is DJ_LineSpeed dj_line_speed)
                    {
                        // DJ_LineSpeed is applied regardless of stateFlag. A command object whose
                        // type matches none of the branches in this chain is skipped with no
                        // output and no error.
                        dj_line_speed.ApplyTo(this);
                    }
                }
                // Only the Dis target writes a file. For other FileType values every command still
                // runs and can change shared state such as StartDot, but nothing is written here.
                if (Ex_Model == FileType.Dis)
                {
                    // "END;" closes the generated program after every command has added its lines.
                    CommandList.Add("END;");
                    // AppendAllLines adds to an existing file, so the old Dispense.src is deleted
                    // first; without this, each compile would stack a new program onto the old
                    // one.
                    if (System.IO.File.Exists(DisPath + "\\Dispense.src"))
                    {
                        System.IO.File.Delete(DisPath + "\\Dispense.src");
                    }
                    System.IO.File.AppendAllLines(DisPath + "\\Dispense.src",
                        CommandList.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                // The log name carries GroupIndex, giving each group its own Compile file. If this
                // write itself throws, the exception leaves the method instead of returning false.
                System.IO.File.AppendAllText(IxroNix.Control.Main.Base.AppDataPath +
                                             "\\CacheJob\\Dispensing\\Compile" +
                                             GroupIndex.ToString() + ".txt",
                    DateTime.Now.ToString() + " \t" + ex.ToString() + "\r\n");
                // ALM_Code records a command-execution alarm for the caller, while the boolean
                // reports the failure.
                ALM_Code = DJ_ALM.指令执行错误;
                return false;
            }
        }
        /// <summary>
        /// Returns true only when a lies within plus or minus obj_Range.Range (bounds included) and
        /// differs from b by at least obj_Range.MaxDiff. With Range = 100 and MaxDiff = 0.5: a =
        /// 50, b = 40 gives true; a = 50, b = 49.8 gives false because 0.2 &lt; 0.5; a = 120 gives
        /// false whatever b is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Move_CheckRange(DJ_Init obj_Range, double a, double b)
        {
            if (a > obj_Range.Range)
            {
                return false;
            }
            if (a < -obj_Range.Range)
            {
                return false;
            }
            if (Math.Abs(a - b) < obj_Range.MaxDiff)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds one point-to-point move to EndDot when the target is Dis, then makes EndDot the new
        /// StartDot for any target, so a later command measures from the point just reached.
        /// EndDelay is in milliseconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Conti_PTP(DJ_Position EndDot, int EndDelay, FileType ExType)
        {
            // Velocity is checked for every target, so a zero or negative speed fails even when
            // nothing is written.
            if (EndDot.Vel <= 0)
            {
                throw new ArgumentException("Invalid parameter value, Vel must be greater than 0 mm/s");
            }
            if (ExType == FileType.Dis)
            {
                // SpeedBuf holds the last velocity written, and the speed line is emitted only on
                // a change, so a run of moves at one speed yields a single $VEL.CP line. Dividing
                // by 1000 converts the mm/s value named in the error above.
                if (SpeedBuf != EndDot.Vel)
                {
                    SpeedBuf = EndDot.Vel;
                    CommandList.Add("$VEL.CP = " + Convert.ToString(SpeedBuf / 1000) + ";");
                }
                // With a delay, the move is written without C_DIS, so the robot stops at the point
                // and then waits EndDelay / 1000 seconds; EndDelay = 500 gives a wait of 0.5
                // seconds. The 1000d divisor keeps the fraction that integer division would drop.
                if (EndDelay > 0)
                {
                    CommandList.Add("PTP " + EndDot.XYZABC_ToString(this, ReverseAB));
                    CommandList.Add("WAIT SEC " + Convert.ToString(EndDelay / 1000d) + @";");
                }
                else
                {
                    // Without a delay, C_DIS lets this move blend into the next one instead of
                    // stopping exactly at the point.
                    CommandList.Add("PTP " + EndDot.XYZABC_ToString(this, ReverseAB) + " C_DIS;");
                }
            }
            // Values are copied field by field into the existing StartDot rather than replacing
            // it, so StartDot keeps its own object and only takes the numbers from EndDot.
            StartDot.Position.X = EndDot.Position.X; StartDot.Position.Y = EndDot.Position.Y; StartDot.Position.Z = EndDot.Position.Z;
            StartDot.A = EndDot.A;
            StartDot.B = EndDot.B;
            StartDot.C = EndDot.C;
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            // MoveSelect comes from the current MoveOffset.Num, not from EndDot, so the stored
            // start point carries the move selection active at the time of the call.
            StartDot.MoveSelect = MoveOffset.Num;
        }
    }
}
