/*
 * Prepares a dispenser to run its path: it switches valve and plain outputs off, resets run
 * counters and lists, then checks the command objects in Continue_Obj and builds the array and
 * subroutine tables the run uses. The checks run in a fixed order: ArrayEnd lines are collected
 * first so each Array or ArrayFollow can find its end by Num; array ranges are then checked for
 * nesting; then Sub, SubEnd and CallSub entries are checked against ProEnd and each other. Any
 * broken rule throws ArgumentException, and by then the outputs and lists are already reset. Only
 * when every check passes does it clear alarms and flags, work out the start point for the table
 * mode, and pass it to Path_Param and Conti_Line.
 */
using System;
using PLC.YKM;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        public partial struct DJ_Init
        {
            /// <summary>
            /// lineId is only passed on, cast to uint, to Conti_Line at the end; all other work
            /// reads and writes the given dispenser.
            /// </summary>
            internal void Execute(int lineId, Dispensing dispenser)
            {
                if (dispenser.Valve.Count > 0)
                {
                    for (int i = 0; i < dispenser.Valve.Count; ++i)
                    {
                        // Valve entries that are not YK_Y give null from the "as" cast and are
                        // left untouched; each YK_Y gets Y_EX set and its output turned off.
                        YK_Y valve = dispenser.Valve[i] as YK_Y;
                        if (valve != null)
                        {
                            valve.Y_EX = true;
                            valve.Out = false;
                        }
                    }
                }
                // Every YOut entry is reset the same way as the valves, with no type filter.
                if (dispenser.YOut.Count > 0)
                {
                    for (int i = 0; i < dispenser.YOut.Count; ++i)
                    {
                        dispenser.YOut[i].Y_EX = true;
                        dispenser.YOut[i].Out = false;
                    }
                }
                // CCD positions are reset only when a camera number is set (zero or more) and
                // DataInti is 0; otherwise the stored camera positions carry over.
                if (dispenser.CameraNum >= 0 && DataInti == 0)
                {
                    for (int i = 0; i < dispenser.CCD_Pos_List.Length; ++i)
                        dispenser.CCD_Pos_List[i].Init();
                    dispenser.CCD_Pos.Init();
                }
                // These run-time values are reset before any check, so a failed check later still
                // leaves the lists empty or partly filled.
                dispenser.ZOffset = 0.0;
                dispenser.StepIndex = 0;
                dispenser.DJArray.Clear();
                dispenser.ArrayEndList.Clear();
                dispenser.DJSub.Clear();
                dispenser.SubEndList.Clear();
                dispenser.ArrayIndex = -1;
                dispenser.passA = -1;
                dispenser.ClearCount = 0;
                // One flag per Valve entry, counting entries that were skipped above because they
                // are not YK_Y.
                dispenser.ValveFlags = new bool[dispenser.Valve.Count];
                // Every scan of Continue_Obj starts at index 1, so entry 0 is never checked, and
                // each recorded Line is an index into Continue_Obj.
                for (int i = 1; i < dispenser.Continue_Obj.Count; ++i)
                {
                    object item = dispenser.Continue_Obj[i];
                    if (item is DJ_ArrayEnd)
                    {
                        DJ_ArrayEnd arrayEnd = (DJ_ArrayEnd)item;
                        for (int j = 0; j < dispenser.ArrayEndList.Count; ++j)
                        {
                            if (dispenser.ArrayEndList[j].Num == arrayEnd.Num)
                                throw new ArgumentException(PathErrorPrefix + i + " of DJ_ArrayEnd and another DJ_ArrayEnd exist that cannot be matched.");
                        }
                        arrayEnd.Line = i;
                        dispenser.ArrayEndList.Add(arrayEnd);
                    }
                }
                // ArrayEndList is complete before this pass, so each Array or ArrayFollow can look
                // up its end line by Num whatever the order of the entries.
                for (int i = 1; i < dispenser.Continue_Obj.Count; ++i)
                {
                    object item = dispenser.Continue_Obj[i];
                    if (item is DJ_Array)
                    {
                        DJ_Array array = (DJ_Array)item;
                        for (int j = 0; j < dispenser.DJArray.Count; ++j)
                        {
                            if (dispenser.DJArray[j].Num == array.Num)
                                throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nn It is an overlapping number that cannot be processed.");
                        }
                        // More Array/ArrayFollow entries than ArrayEnd entries throw here; for
                        // example, with two ArrayEnds a third Array finds Count 2 >= 2. Too few
                        // arrays are caught by the count check after the loop.
                        if (dispenser.DJArray.Count >= dispenser.ArrayEndList.Count)
                            throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIt is not a match and cannot be processed.");
                        if (dispenser.ArrayEndList.Count > 0)
                        {
                            for (int j = 0; j < dispenser.ArrayEndList.Count; ++j)
                            {
                                if (dispenser.ArrayEndList[j].Num == array.Num)
                                {
                                    array.EndLine = dispenser.ArrayEndList[j].Line;
                                    break;
                                }
                                // Reached only on the last ArrayEnd with no match, so this throws
                                // when no ArrayEnd shares the array's Num.
                                if (j == dispenser.ArrayEndList.Count - 1)
                                    throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");
                            }
                        }
                        else
                            throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");
                        // StartLine and EndLine are both Continue_Obj indices; an end placed
                        // before its start is rejected just below.
                        array.StartLine = i;
                        // Each count is lowered by one when it is registered, so a stored X_Count
                        // of 3 becomes 2.
                        --array.X_Count;
                        --array.Y_Count;
                        --array.Z_Count;
                        if (array.EndLine < array.StartLine)
                            throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");
                        dispenser.DJArray.Add(array);
                    }
                    else
                    {
                        item = dispenser.Continue_Obj[i];
                        // An ArrayFollow passes the same Num, count and end checks as an Array but
                        // keeps its counts unchanged.
                        if (item is DJ_ArrayFollow)
                        {
                            DJ_ArrayFollow follow = (DJ_ArrayFollow)item;
                            for (int j = 0; j < dispenser.DJArray.Count; ++j)
                            {
                                if (dispenser.DJArray[j].Num == follow.Num)
                                    throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nn It is an overlapping number that cannot be processed.");
                            }
                            if (dispenser.DJArray.Count >= dispenser.ArrayEndList.Count)
                                throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIt is not a match and cannot be processed.");
                            if (dispenser.ArrayEndList.Count > 0)
                            {
                                for (int j = 0; j < dispenser.ArrayEndList.Count; ++j)
                                {
                                    if (dispenser.ArrayEndList[j].Num == follow.Num)
                                    {
                                        follow.EndLine = dispenser.ArrayEndList[j].Line;
                                        break;
                                    }
                                    if (j == dispenser.ArrayEndList.Count - 1)
                                        throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");
                                }
                            }
                            else
                                throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");
                            follow.StartLine = i;
                            if (follow.EndLine < follow.StartLine)
                                throw new ArgumentException(PathErrorPrefix + i + " of " + ArrayCommandName + "\nIs a row that cannot be handled.");

                            // A follow is stored as a new DJ_Array with only Num, StartLine and
                            // EndLine set; its counts keep their default values.
                            dispenser.DJArray.Add(new DJ_Array()
                            {
                                Num = follow.Num,
                                StartLine = follow.StartLine,
                                EndLine = follow.EndLine
                            });
                        }
                    }
                }

                // Catches the case of fewer arrays than ArrayEnds, which the per-entry checks
                // above do not.
                if (dispenser.DJArray.Count != dispenser.ArrayEndList.Count)
                    throw new ArgumentException(" Array and ArrayEnd command count mismatch.");
                // Each pair is checked from both sides, through the j < i and j > i loops.
                // Together the two tests allow two array ranges only when they are fully separate
                // or one lies inside the other.
                if (dispenser.DJArray.Count > 1)
                {
                    for (int i = 0; i < dispenser.DJArray.Count; ++i)
                    {
                        if (i > 0)
                        {
                            for (int j = 0; j < i; ++j)
                            {
                                // When array i starts first, it must end before j starts or after
                                // j ends. For example, ranges 2–6 and 4–8 throw here because 6
                                // falls between 4 and 8.
                                if (dispenser.DJArray[i].StartLine < dispenser.DJArray[j].StartLine && !(dispenser.DJArray[i].EndLine < dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine < dispenser.DJArray[j].EndLine | dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine > dispenser.DJArray[j].EndLine))
                                    throw new ArgumentException(PathErrorPrefix + dispenser.DJArray[i].StartLine.ToString() + " Arrow" + dispenser.DJArray[i].EndLine.ToString() + "It is a line that cannot be handled.");
                                // When array i starts later, its end must be past j's end or
                                // inside j. A partial overlap seen from this side is caught when
                                // the pair is checked the other way by the test above.
                                if (dispenser.DJArray[i].StartLine > dispenser.DJArray[j].StartLine && !(dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine > dispenser.DJArray[j].EndLine | dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine < dispenser.DJArray[j].EndLine))
                                    throw new ArgumentException(PathErrorPrefix + dispenser.DJArray[i].StartLine.ToString() + " Arrow" + dispenser.DJArray[i].EndLine.ToString() + "It is a line that cannot be handled.");
                            }
                        }
                        if (i < dispenser.DJArray.Count - 1)
                        {
                            for (int j = i + 1; j < dispenser.DJArray.Count; ++j)
                            {
                                if (dispenser.DJArray[i].StartLine < dispenser.DJArray[j].StartLine && !(dispenser.DJArray[i].EndLine < dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine < dispenser.DJArray[j].EndLine | dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine > dispenser.DJArray[j].EndLine))
                                    throw new ArgumentException(PathErrorPrefix + dispenser.DJArray[i].StartLine.ToString() + " Arrow" + dispenser.DJArray[i].EndLine.ToString() + "It is a line that cannot be handled.");
                                if (dispenser.DJArray[i].StartLine > dispenser.DJArray[j].StartLine && !(dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine > dispenser.DJArray[j].EndLine | dispenser.DJArray[i].EndLine > dispenser.DJArray[j].StartLine & dispenser.DJArray[i].EndLine < dispenser.DJArray[j].EndLine))
                                    throw new ArgumentException(PathErrorPrefix + dispenser.DJArray[i].StartLine.ToString() + " Arrow" + dispenser.DJArray[i].EndLine.ToString() + "It is a line that cannot be handled.");
                            }
                        }
                    }
                }
                // proEndLine stays 0 when there is no ProEnd; with several, the last one found
                // wins because each later match overwrites it.
                int proEndLine = 0;
                bool insideSub = false;
                // All SubEnd positions are collected before the Sub pass so the count check there
                // can compare against the full SubEndList.
                for (int i = 1; i < dispenser.Continue_Obj.Count; ++i)
                {
                    object item = dispenser.Continue_Obj[i];
                    if (item is DJ_SubEnd)
                    {
                        DJ_SubEnd subEnd = (DJ_SubEnd)item;
                        subEnd.Line = i;
                        dispenser.SubEndList.Add(subEnd);
                    }
                    else if (dispenser.Continue_Obj[i] is DJ_ProEnd)
                        proEndLine = i;
                }
                // insideSub tracks whether a Sub is open: a second Sub before a SubEnd throws, and
                // a SubEnd with no open Sub throws. Sub and SubEnd are paired by order, not by
                // Num.
                for (int i = 1; i < dispenser.Continue_Obj.Count; ++i)
                {
                    object item = dispenser.Continue_Obj[i];
                    if (item is DJ_Sub)
                    {
                        DJ_Sub sub = (DJ_Sub)item;
                        // Subroutines must come after the last ProEnd; with no ProEnd, any Sub at
                        // index 1 or above passes this test.
                        if (i <= proEndLine)
                            throw new ArgumentException(PathErrorPrefix + i + " of DJ_Sub must be located after ProEnd is input.");
                        if (insideSub)
                            throw new ArgumentException(PathErrorPrefix + i + " of DJ_Sub duplicate input error.");
                        insideSub = true;
                        for (int j = 0; j < dispenser.DJSub.Count; ++j)
                        {
                            if (dispenser.DJSub[j].Num == sub.Num)
                                throw new ArgumentException(PathErrorPrefix + i + " of DJ_Sub and another DJ_Sub's Num value must not be the same.");
                        }
                        // More Subs than SubEnds are rejected here, as the Array check does with
                        // ArrayEnds.
                        if (dispenser.DJSub.Count >= dispenser.SubEndList.Count)
                            throw new ArgumentException(PathErrorPrefix + i + " of DJ_Sub cannot be matched with SubEnd.");
                        sub.Line = i;
                        dispenser.DJSub.Add(sub);
                    }
                    else
                    {
                        item = dispenser.Continue_Obj[i];
                        if (item is DJ_SubEnd)
                        {
                            if (insideSub)
                                insideSub = false;
                            else
                                throw new ArgumentException(PathErrorPrefix + i + " of DJ_SubEnd cannot be matched with Sub.");
                        }
                    }
                }
                // Each CallSub must name an existing Sub by SubNum. It throws if its OwnerNum
                // equals any Sub Num, so a call placed inside a subroutine is refused.
                int line = 1;
                while (line < dispenser.Continue_Obj.Count)
                {
                    object item = dispenser.Continue_Obj[line];
                    if (item is DJ_CallSub)
                    {
                        DJ_CallSub callSub = (DJ_CallSub)item;
                        if (dispenser.DJSub.FindAll(x => x.Num == callSub.SubNum).Count == 0)
                            throw new ArgumentException(CallSubErrorPrefix + line + "nd Verify that the DJ_CallSub selection Num value matches the DJ_Sub Num value.");
                        if (dispenser.DJSub.FindAll(x => x.Num == callSub.OwnerNum).Count > 0)
                            throw new ArgumentException(CallSubErrorPrefix + line + "a." + CallSubNestedMessage);
                    }
                    ++line;
                }
                // An unclosed Sub is reported only after the CallSub checks, so a CallSub error is
                // raised first when both exist.
                if (insideSub)
                    throw new ArgumentException("An error occurred during 4_Path parameter processing.\nDJ_SubEnd could not be found.");
                // This state reset runs only once every check has passed.
                dispenser.PathState.Init();
                for (int i = 0; i < dispenser.AOI.Count; ++i)
                    dispenser.AOI[i].Flag = Dispensing.State.无效;
                for (int i = 0; i <= dispenser.Action.Count - 1; ++i)
                    dispenser.Action[i].Flag = Dispensing.State.无效;
                dispenser.ALM_Code = DJ_ALM.none;
                dispenser.RunFlag = false;
                // Update modes take the start point from the coordinates computed from the current
                // axes. Other modes build it from raw axis positions minus offsets.
                switch (dispenser.Mode)
                {
                    case TableMode.Update:
                    case TableMode.UpdateWithKeepLife:
                        dispenser.SetTableMode(true);
                        // MoveSelect picks the MoveOffset set used for the start point and is
                        // stored on both StartPosition and StartDot.
                        dispenser.MoveOffset.Num = MoveSelect;
                        dispenser.Set_Inv_PhyAxis_Offset(dispenser.MoveOffset.Num);
                        // The result is dynamic, so TargetX, TargetA, TargetB and TargetC are
                        // bound at run time; a missing member throws a runtime binder exception.
                        dynamic coord = dispenser.Axis_to_Coord();
                        dispenser.StartPosition.Position.X = coord.TargetX.X;
                        dispenser.StartPosition.Position.Y = coord.TargetX.Y;
                        dispenser.StartPosition.Position.Z = coord.TargetX.AxisZ;
                        dispenser.StartPosition.A = coord.TargetA;
                        dispenser.StartPosition.B = coord.TargetB;
                        dispenser.StartPosition.C = coord.TargetC;
                        dispenser.StartPosition.Type = DJ_Type.PTPMOVE_NoInterp;
                        // Speed is AxixZSpeed as a percentage of MaxSpeed; for example, 50 and 200
                        // give 50 * 200 / 100 = 100.
                        dispenser.StartPosition.Vel = dispenser.DJINIT.AxixZSpeed * dispenser.DJINIT.MaxSpeed / 100.0;
                        dispenser.StartPosition.MoveSelect = dispenser.MoveOffset.Num;
                        dispenser.StartDot.Position.X = dispenser.StartPosition.Position.X;
                        dispenser.StartDot.Position.Y = dispenser.StartPosition.Position.Y;
                        dispenser.StartDot.Position.Z = dispenser.StartPosition.Position.Z;
                        dispenser.StartDot.A = dispenser.StartPosition.A;
                        dispenser.StartDot.B = dispenser.StartPosition.B;
                        dispenser.StartDot.C = dispenser.StartPosition.C;
                        dispenser.StartDot.Vel = dispenser.StartPosition.Vel;
                        dispenser.StartDot.Type = dispenser.StartPosition.Type;
                        dispenser.StartDot.MoveSelect = dispenser.MoveOffset.Num;
                        break;
                    default:
                        dispenser.MoveOffset.Num = MoveSelect;
                        // The start X and Y come from the current axis position minus the tool
                        // offset and the selected MoveOffset entry; A, B and C are not set in this
                        // branch.
                        dispenser.StartPosition.Position.X = dispenser.AxisX.Position - dispenser.ToolOffset.X - dispenser.MoveOffset.X[dispenser.MoveOffset.Num];
                        dispenser.StartPosition.Position.Y = dispenser.AxisY.Position - dispenser.ToolOffset.Y - dispenser.MoveOffset.Y[dispenser.MoveOffset.Num];
                        // Z is based on WaitPos_Z rather than a current Z axis position, so the
                        // start point sits at the wait height.
                        dispenser.StartPosition.Position.Z = dispenser.WaitPos_Z - dispenser.ToolOffset.Z - dispenser.MoveOffset.Z[dispenser.MoveOffset.Num];
                        dispenser.StartPosition.Type = DJ_Type.PTPMOVE_NoInterp;
                        dispenser.StartPosition.Vel = dispenser.DJINIT.AxixZSpeed * dispenser.DJINIT.MaxSpeed / 100.0;
                        dispenser.StartPosition.MoveSelect = dispenser.MoveOffset.Num;
                        dispenser.StartDot.Position.X = dispenser.StartPosition.Position.X;
                        dispenser.StartDot.Position.Y = dispenser.StartPosition.Position.Y;
                        dispenser.StartDot.Position.Z = dispenser.StartPosition.Position.Z;
                        dispenser.StartDot.Vel = dispenser.StartPosition.Vel;
                        dispenser.StartDot.Type = dispenser.StartPosition.Type;
                        dispenser.StartDot.MoveSelect = dispenser.MoveOffset.Num;
                        break;
                }

                // Path_Param runs before Conti_Line, which receives the start position just built,
                // false, and lineId cast to uint.
                dispenser.Path_Param();
                dispenser.Conti_Line(dispenser.StartPosition, false, (uint)lineId);
            }
        }
    }
}
