/*
 * Resets a dispensing run before execution and validates the program table in dis.Continue_Obj,
 * throwing ArgumentException at the first structural error. It first switches valve and general
 * outputs off and may clear camera positions. It then empties the array and subroutine lists and
 * rebuilds them in several passes. Array ends are collected first so that each array start or
 * follow entry can find its end by Num, and the array ranges are then checked for proper nesting.
 * Subroutine starts and ends are paired in order, and every call is checked against them. Finally
 * step, AOI, action and alarm state are reset, the current and start points are seeded from the
 * machine position according to Mode, and Set_Inv is applied for the selected move offset.
 */
using System;
using System.Linq;


namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        public partial struct DJ_Init
        {
            /// <summary>
            /// Every later pass reads rows of dis.Continue_Obj from index 1 upward, so row 0 is
            /// never treated as an array, subroutine or call entry. The method is unsafe only
            /// because it dereferences dis.CCD_Pos.
            /// </summary>
            internal unsafe void Execute(int CurrIndex, Dispensing dis)
            {
                dis.CurrIndex = CurrIndex;

                YKM.YK_Y YOut;

                if (dis.Valve.Count > 0)
                {
                    for (int i = 0; i < dis.Valve.Count; i++)
                    {
                        // Only Valve entries that are YK_Y are switched; any other entry is
                        // skipped without error.
                        YOut = dis.Valve[i] as YKM.YK_Y;
                        if (YOut != null)
                        {
                            YOut.Y_EX = true;
                            YOut.Out = false;
                        }
                    }
                }

                if (dis.YOut.Count > 0)
                {
                    for (int i = 0; i < dis.YOut.Count; i++)
                    {
                        // Unlike Valve, every YOut entry is written directly, with no type check.
                        dis.YOut[i].Y_EX = true;
                        dis.YOut[i].Out = false;
                    }
                }

                if (dis.CameraNum >= 0)
                {
                    // Camera positions are cleared only when CameraNum is 0 or more and this
                    // entry's DataInti is Clear; otherwise previously stored positions survive the
                    // reset.
                    if (DataInti == DataInit_Type.Clear)
                    {
                        for (int i = 0; i < dis.CCD_Pos_List.Length; i++)
                        {
                            dis.CCD_Pos_List[i].Init();
                        }

                        // CCD_Pos is a pointer, so Init runs on the struct it points to.
                        dis.CCD_Pos->Init();
                    }
                }

                dis.ZOffset = 0;

                dis.ContinueIndex = 0;
                // These lists are emptied before validation, so if a later check throws they hold
                // only the entries accepted up to that row.
                dis.DJArray.Clear();
                dis._arrayEnds.Clear();

                dis.DJSub.Clear();
                dis._subEnds.Clear();

                dis.IsStop = -1;
                dis.D_S_P_Index = -1;

                dis.ClearCount = 0;

                // A fresh array sized to the current valve count, with every entry false.
                dis._outputStates = new bool[dis.Valve.Count];

                DJ_ArrayEnd DJ_ArrayEnd;
                // First pass: each array end is recorded with its own row as EndRow, so a start in
                // the next pass can find its end by Num whether the end comes before or after it
                // in the table. Two ends sharing a Num throw.
                for (int i = 1; i < dis.Continue_Obj.Count; i++)
                {
                    if (dis.Continue_Obj[i] is DJ_ArrayEnd)
                    {
                        DJ_ArrayEnd = (DJ_ArrayEnd)dis.Continue_Obj[i];
                        for (int j = 0; j < dis._arrayEnds.Count; j++)
                        {
                            if (dis._arrayEnds[j].Num == DJ_ArrayEnd.Num)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条数组结束条目与之前已有的数组结束条目序号雷同！");
                            }
                        }
                        DJ_ArrayEnd.EndRow = i;
                        dis._arrayEnds.Add(DJ_ArrayEnd);
                    }
                }

                DJ_Array DJ_Array;
                for (int i = 1; i < dis.Continue_Obj.Count; i++)
                {
                    if (dis.Continue_Obj[i] is DJ_Array)
                    {
                        DJ_Array = (DJ_Array)dis.Continue_Obj[i];
                        for (int j = 0; j < dis.DJArray.Count; j++)
                        {
                            if (dis.DJArray[j].Num == DJ_Array.Num)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条数组条目与之前已有的数组条目序号雷同！");
                            }
                        }

                        // _arrayEnds is already complete here, so this rejects a start once the
                        // starts and follow entries would outnumber all ends in the table.
                        if (dis.DJArray.Count >= dis._arrayEnds.Count)
                        {
                            throw new System.ArgumentException("第" + i.ToString() + "条为无效数组条目！");
                        }

                        if (dis._arrayEnds.Count > 0)
                        {
                            // Searches for the end with the same Num; reaching the last end
                            // without a match means this entry has no end, and the method throws.
                            for (int j = 0; j < dis._arrayEnds.Count; j++)
                            {
                                if (dis._arrayEnds[j].Num == DJ_Array.Num)
                                {
                                    DJ_Array.EndRow = dis._arrayEnds[j].EndRow;
                                    break;
                                }
                                else//本条数组结束条目号不存在！
                                {
                                    if (j == dis._arrayEnds.Count - 1)
                                    {
                                        throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目号不存在！");
                                    }
                                }
                            }
                        }
                        else//不存在数组结束条目号定义！
                        {
                            throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目号不存在！");
                        }

                        DJ_Array.StartRow = i;
                        // The stored counts are one less than the entered ones, e.g. an X_Count of
                        // 4 is kept as 3.
                        DJ_Array.X_Count--;
                        DJ_Array.Y_Count--;
                        DJ_Array.Z_Count--;

                        if (DJ_Array.EndRow < DJ_Array.StartRow)//数组结束行小于数组开始行
                        {
                            throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目行数小于数组开始条目行数！");
                        }

                        dis.DJArray.Add(DJ_Array);
                    }
                    else
                    {
                        // A follow entry is validated like an array start. Only its Num, StartRow
                        // and EndRow are carried into DJArray, so every other DJ_Array field takes
                        // its default value and no counts are decremented.
                        if (dis.Continue_Obj[i] is DJ_ArrayFollow)
                        {
                            DJ_ArrayFollow DJ_ArrayFollow = (DJ_ArrayFollow)dis.Continue_Obj[i];
                            for (int j = 0; j < dis.DJArray.Count; j++)
                            {
                                if (dis.DJArray[j].Num == DJ_ArrayFollow.Num)
                                {
                                    throw new System.ArgumentException("第" + i.ToString() + "条数组条目与之前已有的数组条目序号雷同！");
                                }
                            }

                            if (dis.DJArray.Count >= dis._arrayEnds.Count)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条为无效数组条目！");
                            }

                            if (dis._arrayEnds.Count > 0)
                            {
                                for (int j = 0; j < dis._arrayEnds.Count; j++)
                                {
                                    if (dis._arrayEnds[j].Num == DJ_ArrayFollow.Num)
                                    {
                                        DJ_ArrayFollow.EndRow = dis._arrayEnds[j].EndRow;
                                        break;
                                    }
                                    else//本条数组结束条目号不存在！
                                    {
                                        if (j == dis._arrayEnds.Count - 1)
                                        {
                                            throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目号不存在！");
                                        }
                                    }
                                }
                            }
                            else//不存在数组结束条目号定义！
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目号不存在！");
                            }

                            DJ_ArrayFollow.StartRow = i;

                            if (DJ_ArrayFollow.EndRow < DJ_ArrayFollow.StartRow)//数组结束行小于数组开始行
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条数组条目对应的数组结束条目行数小于数组开始条目行数！");
                            }

                            dis.DJArray.Add(new DJ_Array() { Num = DJ_ArrayFollow.Num, StartRow = DJ_ArrayFollow.StartRow, EndRow = DJ_ArrayFollow.EndRow });
                        }
                    }
                }

                // Start Nums and end Nums are each unique and every start matched an end by Num,
                // so equal counts mean every end is claimed by exactly one start.
                if (dis.DJArray.Count != dis._arrayEnds.Count)
                {
                    throw new System.ArgumentException("数组节点定义错误！数组开始节点与数组结束节点不对应！");
                }

                // Every ordered pair of ranges is checked from both sides, so any two arrays must
                // be either disjoint or strictly nested, and a partial overlap throws. Example:
                // rows 2–10 with 5–8 pass (nested), 2–4 with 6–9 pass (disjoint), but 2–6 with 4–9
                // fails because 6 is neither before 4 nor after 9.
                if (dis.DJArray.Count > 1)
                {
                    for (int i = 0; i < dis.DJArray.Count; i++)
                    {
                        if (i > 0)
                        {
                            for (int j = 0; j < i; j++)
                            {
                                if (dis.DJArray[i].StartRow < dis.DJArray[j].StartRow)
                                {
                                    // The single | is a non-short-circuit boolean OR and gives the
                                    // same result as || here.
                                    if (!((dis.DJArray[i].EndRow < dis.DJArray[j].StartRow && dis.DJArray[i].EndRow < dis.DJArray[j].EndRow)
                                        | (dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow > dis.DJArray[j].EndRow)))
                                    {
                                        throw new System.ArgumentException("第" + dis.DJArray[i].StartRow.ToString()
                                            + "与第" + dis.DJArray[i].EndRow.ToString() + "条数组条目的结束行参数不正确，请检查是否数组嵌套错误！");
                                    }
                                }
                                // When this array starts later, this side accepts a partial
                                // overlap; that overlap is caught when the same pair is checked
                                // with the roles swapped.
                                if (dis.DJArray[i].StartRow > dis.DJArray[j].StartRow)
                                {
                                    if (!((dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow > dis.DJArray[j].EndRow)
                                        | (dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow < dis.DJArray[j].EndRow)))
                                    {
                                        throw new System.ArgumentException("第" + dis.DJArray[i].StartRow.ToString()
                                            + "与第" + dis.DJArray[i].EndRow.ToString() + "条数组条目的结束行参数不正确，请检查是否数组嵌套错误！");
                                    }
                                }
                            }
                        }

                        // Repeats both tests against the arrays stored after this one, completing
                        // the two-sided check of each pair.
                        if (i < dis.DJArray.Count - 1)
                        {
                            for (int j = i + 1; j < dis.DJArray.Count; j++)
                            {
                                if (dis.DJArray[i].StartRow < dis.DJArray[j].StartRow)
                                {
                                    if (!((dis.DJArray[i].EndRow < dis.DJArray[j].StartRow && dis.DJArray[i].EndRow < dis.DJArray[j].EndRow)
                                        | (dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow > dis.DJArray[j].EndRow)))
                                    {
                                        throw new System.ArgumentException("第" + dis.DJArray[i].StartRow.ToString()
                                            + "与第" + dis.DJArray[i].EndRow.ToString() + "条数组条目的结束行参数不正确，请检查是否数组嵌套错误！");
                                    }
                                }
                                if (dis.DJArray[i].StartRow > dis.DJArray[j].StartRow)
                                {
                                    if (!((dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow > dis.DJArray[j].EndRow)
                                        | (dis.DJArray[i].EndRow > dis.DJArray[j].StartRow && dis.DJArray[i].EndRow < dis.DJArray[j].EndRow)))
                                    {
                                        throw new System.ArgumentException("第" + dis.DJArray[i].StartRow.ToString()
                                            + "与第" + dis.DJArray[i].EndRow.ToString() + "条数组条目的结束行参数不正确，请检查是否数组嵌套错误！");
                                    }
                                }
                            }
                        }
                    }
                }

                {
                    // FixedIndex ends as the row of the last DJ_ProEnd, or 0 when there is none;
                    // block is true while a subroutine start still waits for its end.
                    Int32 FixedIndex = 0;
                    Boolean block = false;
                    DJ_SubEnd DJ_SubEnd;
                    // Ends are collected with their rows before starts are examined, so the start
                    // pass can compare against the total number of ends.
                    for (int i = 1; i < dis.Continue_Obj.Count; i++)
                    {
                        if (dis.Continue_Obj[i] is DJ_SubEnd)
                        {
                            DJ_SubEnd = (DJ_SubEnd)dis.Continue_Obj[i];
                            DJ_SubEnd.EndRow = i;
                            dis._subEnds.Add(DJ_SubEnd);
                        }
                        else if (dis.Continue_Obj[i] is DJ_ProEnd)
                        {
                            FixedIndex = i;
                        }
                    }

                    DJ_Sub DJ_Sub;
                    for (int i = 1; i < dis.Continue_Obj.Count; i++)
                    {
                        if (dis.Continue_Obj[i] is DJ_Sub)
                        {
                            DJ_Sub = (DJ_Sub)dis.Continue_Obj[i];

                            // A subroutine must start after the last DJ_ProEnd row; with no
                            // DJ_ProEnd, any row from 1 is allowed.
                            if (i <= FixedIndex)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条子程序的开始位置在固定程序块中！");
                            }

                            // Subroutines cannot nest: a second start while one is still open
                            // throws.
                            if (block)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条子程序块定义错误！请检查是否缺少子程序结束节点！");
                            }

                            block = true;
                            for (int j = 0; j < dis.DJSub.Count; j++)
                            {
                                if (dis.DJSub[j].Num == DJ_Sub.Num)
                                {
                                    throw new System.ArgumentException("第" + i.ToString() + "条子程序块与之前已有的子程序块序号雷同！");
                                }
                            }

                            if (dis.DJSub.Count >= dis._subEnds.Count)
                            {
                                throw new System.ArgumentException("第" + i.ToString() + "条子程序块为无效子程序块！");
                            }

                            // Starts and ends are paired purely by their order in the table;
                            // nothing here links a start to a particular end by Num.
                            DJ_Sub.StartRow = i;
                            dis.DJSub.Add(DJ_Sub);
                        }
                        else
                        {
                            if (dis.Continue_Obj[i] is DJ_SubEnd)
                            {
                                DJ_SubEnd = (DJ_SubEnd)dis.Continue_Obj[i];
                                // An end closes the open block; an end with no open block throws.
                                if (block)
                                {
                                    block = false;
                                }
                                else
                                {
                                    throw new System.ArgumentException("第" + i.ToString() + "条子程序块结束访问表中缺少该子程序的开始节点表！");
                                }
                            }
                        }
                    }



                    for (int i = 1; i < dis.Continue_Obj.Count; i++)
                    {
                        if (dis.Continue_Obj[i] is DJ_CallSub)
                        {
                            DJ_CallSub DJ_CallSub = (DJ_CallSub)dis.Continue_Obj[i];
                            // A call must name an existing subroutine, and that subroutine must
                            // start after the call row. Example: a call at row 3 to a subroutine
                            // starting at row 20 passes, while one starting at row 2 throws.
                            if (dis.DJSub.FindAll(a => { return DJ_CallSub.Num == a.Num; }).Count == 0)
                            {
                                throw new System.ArgumentException("访问表" + i.ToString() + ":调用的子程序不存在！一定要先建立子程序再调用它事件！");
                            }

                            if (dis.DJSub.FindAll(a => { return a.StartRow < i && DJ_CallSub.Num == a.Num; }).Count > 0)
                            {
                                throw new System.ArgumentException("访问表" + i.ToString() + ":调用的子程序不正确！不能调用在它之前定义的子程序");
                            }
                        }
                    }

                    // A start still open after the last row means its end is missing.
                    if (block)
                    {
                        throw new System.ArgumentException("子程序块定义错误！请检查子程序和子程序结束节点点是否为偶数个！");
                    }
                }

                // Run state is reset only after the table has passed every check.
                dis.StepState.Init();

                for (int i = 0; i < dis.AOI.Count; i++)
                {
                    dis.AOI[i].Flag = State.无效;
                }

                for (int i = 0; i <= dis.Action.Count - 1; i++)
                {
                    dis.Action[i].Flag = State.无效;
                }

                dis.ALM_Code = IxroNix.DispensingEx.DispensingEx.DJ_ALM.NULL;

                dis.IsStepping = false;
                // Seeds CurrentDot and StartDot from the machine's present position, with this
                // entry's MoveSelect as the active move offset.
                switch (dis.Mode)
                {
                    case IxroNix.DispensingEx.DispensingEx.TableMode.DXF模式:
                    case IxroNix.DispensingEx.DispensingEx.TableMode.MARK点模式:
                    case IxroNix.DispensingEx.DispensingEx.TableMode.模板模式:
                        {
                            // GetState runs before MoveOffset.Num is changed and before
                            // Axis_to_Coord supplies the position, including A, B and C, that is
                            // copied into CurrentDot.
                            dis.GetState();
                            dis.MoveOffset.Num = MoveSelect;
                            DJ_Position Position_1 = dis.Axis_to_Coord();

                            dis.CurrentDot.Position.X = Position_1.Position.X;
                            dis.CurrentDot.Position.Y = Position_1.Position.Y;
                            dis.CurrentDot.Position.Z = Position_1.Position.Z;
                            dis.CurrentDot.A = Position_1.A;
                            dis.CurrentDot.B = Position_1.B;
                            dis.CurrentDot.C = Position_1.C;

                            dis.CurrentDot.Type = DJ_Type.PTP;
                            dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;

                            // StartDot becomes a field-by-field copy of CurrentDot, so both begin
                            // at the same point.
                            dis.StartDot.Position.X = dis.CurrentDot.Position.X;
                            dis.StartDot.Position.Y = dis.CurrentDot.Position.Y;
                            dis.StartDot.Position.Z = dis.CurrentDot.Position.Z;
                            dis.StartDot.A = dis.CurrentDot.A;
                            dis.StartDot.B = dis.CurrentDot.B;
                            dis.StartDot.C = dis.CurrentDot.C;
                            dis.StartDot.Vel = dis.CurrentDot.Vel;
                            dis.StartDot.Type = dis.CurrentDot.Type;
                            dis.StartDot.MoveSelect = dis.MoveOffset.Num;
                        }
                        break;
                    default:
                        {
                            dis.MoveOffset.Num = MoveSelect;
                            // Each coordinate is the axis position minus the tool offset and the
                            // selected move offset, e.g. AxisX.Position 100, ToolOffset.X 5 and
                            // MoveOffset.X[2] 1.5 give 93.5. Z uses WaitPos_Z instead of a Z axis
                            // position. MoveSelect must be a valid index into MoveOffset.X, Y and
                            // Z.
                            dis.CurrentDot.Position.X = dis.AxisX.Position - dis.ToolOffset.X - dis.MoveOffset.X[dis.MoveOffset.Num];
                            dis.CurrentDot.Position.Y = dis.AxisY.Position - dis.ToolOffset.Y - dis.MoveOffset.Y[dis.MoveOffset.Num];
                            dis.CurrentDot.Position.Z = dis.WaitPos_Z - dis.ToolOffset.Z - dis.MoveOffset.Z[dis.MoveOffset.Num];

                            // In this branch A, B and C of CurrentDot and StartDot are not written
                            // and keep their earlier values.
                            dis.CurrentDot.Type = DJ_Type.PTP;
                            dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;

                            dis.StartDot.Position.X = dis.CurrentDot.Position.X;
                            dis.StartDot.Position.Y = dis.CurrentDot.Position.Y;
                            dis.StartDot.Position.Z = dis.CurrentDot.Position.Z;
                            dis.StartDot.Vel = dis.CurrentDot.Vel;
                            dis.StartDot.Type = dis.CurrentDot.Type;
                            dis.StartDot.MoveSelect = dis.MoveOffset.Num;
                        }
                        break;
                }

                // Runs in every mode after the points are seeded, unlike DJ_SetMoveSelect.Execute,
                // which calls Set_Inv only in 模板模式.
                dis.Set_Inv(dis.MoveOffset.Num);
            }
        }
    }
}
