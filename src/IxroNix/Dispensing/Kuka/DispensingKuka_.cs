/*
 * Validates the array structure of a dispensing program and builds its command text, using structs
 * nested in DispensingKuka. DJ_Init.Execute resets the run state on the DispensingKuka instance
 * and scans Continue_Obj in two passes. The first pass collects array enders; the second pairs
 * each array opener or follower with the ender of the same number. It then rejects ranges that
 * cross each other. For FileType.Dis it also starts CommandList with header lines.
 * DJ_SetMoveSelect and DJ_Move convert between TreeListNode editor nodes and their own fields.
 * DJ_Init.Execute should run before DJ_SetMoveSelect.Execute, because it clears CommandList and
 * seeds MoveOffset.Num, which DJ_SetMoveSelect.Execute compares against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BrightIdeasSoftware;
using IxroNix.Control.Main;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Init
        {
            /// <summary>
            /// Validates the array markers in dis.Continue_Obj and, for Dis output, writes the
            /// opening lines of CommandList. Any error is thrown as ArgumentException, and most
            /// messages carry the position of the offending entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Execute(DispensingKuka dis, FileType fileType, int arrayCount)
            {
                // Alarm, flag, buffers and GTC_index are reset on every call, so nothing from a
                // previous run carries into this one.
                dis.ALM_Code = DJ_ALM.正常;
                dis.stateFlag = false;
                dis.SpeedBuf = 0;
                dis.ValveBuf = 0;
                dis.GTC_index = 0;
                // Seeds the current move-offset selection. DJ_SetMoveSelect.Execute emits lines
                // only when its selection differs from this value.
                dis.MoveOffset.Num = MoveSelect;
                // Both lists are rebuilt from scratch, so calling Execute again does not
                // accumulate entries.
                dis.DJArray.Clear();
                dis.ArrayEnds.Clear();

                // The first pass starts at index 1, so entry 0 is never scanned. It collects every
                // ender before any opener is examined, which lets an opener find an ender that
                // appears later in the list.
                for (int i = 1;i < dis.Continue_Obj.Count;i++)
                {
                    object obj = dis.Continue_Obj[i];
                    switch (obj)
                    {
                        case DJ_ArrayEnd end:
                            // Ender numbers must be unique; a second ender with an already used
                            // Num throws.
                            for (int j = 0;j < dis.ArrayEnds.Count;j++)
                            {
                                if (dis.ArrayEnds[j].Num == end.Num)
                                {
                                    throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.HasBeenRegistered.DisLanguage);
                                }
                            }
                            // The ender's list position is recorded so that the opener with the
                            // same Num can take it as its EndIndex.
                            end.Index = i;
                            dis.ArrayEnds.Add(end);
                            break;
                    }
                }
                // The second pass handles openers (DJ_Array) and followers (DJ_ArrayFollow). Both
                // kinds go into DJArray and share one number space.
                for (int i = 1;i < dis.Continue_Obj.Count;i++)
                {
                    object obj = dis.Continue_Obj[i];
                    switch (obj)
                    {
                        case DJ_Array array:
                            // Opener numbers must be unique across both openers and followers.
                            for (int j = 0;j < dis.DJArray.Count;j++)
                            {
                                if (dis.DJArray[j].Num == array.Num)
                                {
                                    throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.HasBeenRegistered35876.DisLanguage);
                                }
                            }
                            // There can be no more openers than enders. With two enders the third
                            // opener throws here; with no enders the first opener throws, because
                            // 0 >= 0.
                            if (dis.DJArray.Count >= dis.ArrayEnds.Count)
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.ArrayNumberDoesNotMatchTheArrayEnder.DisLanguage);
                            }
                            if (dis.ArrayEnds.Count > 0)
                            {
                                // Linear search for the ender with the same Num. For example, with
                                // ender numbers [1, 2] and array.Num 3, j=0 misses, j=1 misses and
                                // is the last index, so it throws.
                                for (int j = 0;j < dis.ArrayEnds.Count;j++)
                                {
                                    if (dis.ArrayEnds[j].Num == array.Num)
                                    {
                                        array.EndIndex = dis.ArrayEnds[j].Index;
                                        break;
                                    }
                                    if (j == dis.ArrayEnds.Count - 1)
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.TheArrayNumberRegisteredInTheOperationIsIncorrect.DisLanguage);
                                    }
                                }
                            }
                            else
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.TheArrayNumberRegisteredInTheOperationIsIncorrect.DisLanguage);
                            }
                            // StartIndex is the opener's own position in Continue_Obj.
                            array.StartIndex = i;
                            // Each stored count is reduced by one before the array is kept; for
                            // example, X_Count 3 becomes 2.
                            array.X_Count -= 1;
                            array.Y_Count -= 1;
                            array.Z_Count -= 1;
                            // An ender that sits before its opener is rejected.
                            if (array.EndIndex < array.StartIndex)
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.ArrayNumberCannotBeRegisteredAfter.DisLanguage);
                            }
                            dis.DJArray.Add(array);
                            break;
                        // Followers pass the same number, count and ender checks as openers, but
                        // their X/Y/Z counts are not adjusted.
                        case DJ_ArrayFollow follow:
                            for (int j = 0;j < dis.DJArray.Count;j++)
                            {
                                if (dis.DJArray[j].Num == follow.Num)
                                {
                                    throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.HasBeenRegistered35876.DisLanguage);
                                }
                            }
                            if (dis.DJArray.Count >= dis.ArrayEnds.Count)
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.ArrayNumberDoesNotMatchTheArrayEnder.DisLanguage);
                            }
                            if (dis.ArrayEnds.Count > 0)
                            {
                                for (int j = 0;j < dis.ArrayEnds.Count;j++)
                                {
                                    if (dis.ArrayEnds[j].Num == follow.Num)
                                    {
                                        follow.EndIndex = dis.ArrayEnds[j].Index;
                                        break;
                                    }
                                    if (j == dis.ArrayEnds.Count - 1)
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.TheArrayNumberRegisteredInTheOperationIsIncorrect.DisLanguage);
                                    }
                                }
                            }
                            else
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.TheArrayNumberRegisteredInTheOperationIsIncorrect.DisLanguage);
                            }
                            follow.StartIndex = i;
                            if (follow.EndIndex < follow.StartIndex)
                            {
                                throw new ArgumentException(DisLanguage.RegisterNumber.Enter + i.ToString() + DisLanguage.ArrayNumberCannotBeRegisteredAfter.DisLanguage);
                            }
                            // A follower is stored as a DJ_Array carrying only Num, StartIndex and
                            // EndIndex, so every other field of that entry keeps its default
                            // value.
                            dis.DJArray.Add(new DJ_Array() { Num = follow.Num, StartIndex = follow.StartIndex, EndIndex = follow.EndIndex });
                            break;
                    }
                }
                // This catches enders with no matching opener, for example two enders but only one
                // opener.
                if (dis.DJArray.Count != dis.ArrayEnds.Count)
                {
                    throw new ArgumentException(DisLanguage.ArrayNumberIsGreaterThanTheNumberOfArrayEnder.DisLanguage);
                }
                // Each pair of ranges must be either disjoint or fully nested. The loops check
                // every ordered pair (i, t) in both directions. Ranges 2..8 and 4..6 pass. Ranges
                // 2..6 and 4..8 throw, because 6 is neither below 4 nor above 8.
                if (dis.DJArray.Count > 1)
                {
                    for (int i = 0;i < dis.DJArray.Count;i++)
                    {
                        if (i > 0)
                        {
                            for (int t = 0;t < i;t++)
                            {
                                // When range i starts first, it must end before t starts or after
                                // t ends.
                                if (dis.DJArray[i].StartIndex < dis.DJArray[t].StartIndex)
                                {
                                    if (!((dis.DJArray[i].EndIndex < dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex < dis.DJArray[t].EndIndex) || (dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex > dis.DJArray[t].EndIndex)))
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + dis.DJArray[i].StartIndex.ToString() + "," + dis.DJArray[i].EndIndex.ToString() + DisLanguage.ArrayRangesOverlap.DisLanguage);
                                    }
                                }
                                // When range i starts later, it is accepted if it ends inside t or
                                // after t. A crossing such as 4..8 against 2..6 passes this test
                                // but is rejected when the same pair is checked from the other
                                // side.
                                if (dis.DJArray[i].StartIndex > dis.DJArray[t].StartIndex)
                                {
                                    if (!((dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex > dis.DJArray[t].EndIndex) || (dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex < dis.DJArray[t].EndIndex)))
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + dis.DJArray[i].StartIndex.ToString() + "," + dis.DJArray[i].EndIndex.ToString() + DisLanguage.ArrayRangesOverlap.DisLanguage);
                                    }
                                }
                            }
                        }
                        // The forward loop repeats the same tests against later ranges, so each
                        // pair is seen from both sides.
                        if (i < dis.DJArray.Count - 1)
                        {
                            for (int t = i + 1;t < dis.DJArray.Count;t++)
                            {
                                if (dis.DJArray[i].StartIndex < dis.DJArray[t].StartIndex)
                                {
                                    if (!((dis.DJArray[i].EndIndex < dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex < dis.DJArray[t].EndIndex) || (dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex > dis.DJArray[t].EndIndex)))
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + dis.DJArray[i].StartIndex.ToString() + "," + dis.DJArray[i].EndIndex.ToString() + DisLanguage.ArrayRangesOverlap.DisLanguage);
                                    }
                                }
                                if (dis.DJArray[i].StartIndex > dis.DJArray[t].StartIndex)
                                {
                                    if (!((dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex > dis.DJArray[t].EndIndex) || (dis.DJArray[i].EndIndex > dis.DJArray[t].StartIndex && dis.DJArray[i].EndIndex < dis.DJArray[t].EndIndex)))
                                    {
                                        throw new ArgumentException(DisLanguage.RegisterNumber.Enter + dis.DJArray[i].StartIndex.ToString() + "," + dis.DJArray[i].EndIndex.ToString() + DisLanguage.ArrayRangesOverlap.DisLanguage);
                                    }
                                }
                            }
                        }
                    }
                }
                // Only Dis output builds command text. Other file types are validated only and
                // leave CommandList untouched.
                if (fileType == FileType.Dis)
                {
                    dis.CommandList.Clear();
                    // If the header file exists in the app data path, each of its lines becomes
                    // one entry. Otherwise the built-in header below is used.
                    if (File.Exists(Base.AppDataPath + DisLanguage.DispensingKuka.DisLanguage))
                    {
                        dis.CommandList.AddRange(File.ReadAllLines(Base.AppDataPath + DisLanguage.DispensingKuka.DisLanguage));
                    }
                    else
                    {
                        // Built-in header, added in this fixed order when no header file is
                        // present.
                        dis.CommandList.Add(DisLanguage.DeF1.DisLanguage);
                        dis.CommandList.Add(DisLanguage.INCLUDERobotKR5ARC2DIS_Customer_team.DisLanguage);
                        dis.CommandList.Add(DisLanguage.INCLUDERobotKR5ARC22DIS_24.DisLanguage);
                        dis.CommandList.Add(DisLanguage.EXT3AutoExtNameArrayArray1IntBaseTransCapCAPIntEmploymentBool.DisLanguage);
                        dis.CommandList.Add(DisLanguage.a56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetMoveABackupDistanceMBMoveSetMoveTheValueIStrEMoveSeletData.DisLanguage);
                        dis.CommandList.Add(DisLanguage.OFFSET31030Mm31055Mm.DisLanguage);
                        dis.CommandList.Add(DisLanguage.OFFSETDelayTimeDelay100Ms200Ms50Sec200Ms50SecDelayTime31316Ms.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetDelayDelayAfterWritingDelayTime.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetDelayTimeAfterOpeningTheRearOpen.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetDelayTimeBeforeClosingTheBackDoorBefore.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetDelayTimeEndDelayEnd50Sec50Sec.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetValidationTimeTypeOfMultiplierMlt10002.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SetValveOpeningModePgoComputbtn21040Not30262.DisLanguage);
                        dis.CommandList.Add(DisLanguage.Save.DisLanguage);
                        dis.CommandList.Add(DisLanguage.DeF152.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SaveFigureComput23104023280El40Row.DisLanguage);
                        dis.CommandList.Add(DisLanguage.DMC1225.DisLanguage);
                        dis.CommandList.Add(DisLanguage.DMC1236.DisLanguage);
                        dis.CommandList.Add(DisLanguage.DMC1252.DisLanguage);
                        dis.CommandList.Add(DisLanguage.XzTask1122839Xz.DisLanguage);
                        dis.CommandList.Add(DisLanguage.SendBackCmdComput2336.DisLanguage);
                        dis.CommandList.Add(DisLanguage.DeF152.DisLanguage);
                    }
                    // After the header come, in order: the initial velocity from C_VEL, the DeF152
                    // line, the overlap line formatted with arrayCount, the end-delay line and the
                    // DeF152 line again.
                    dis.CommandList.Add(string.Format(DisLanguage.InitVelocityFormat.DisLanguage, C_VEL));
                    dis.CommandList.Add(DisLanguage.DeF152.DisLanguage);
                    dis.CommandList.Add(string.Format(DisLanguage.OverlapMethod.DisLanguage, arrayCount));
                    // The end-delay text is the StrE.data entry at MoveSelect, the same table
                    // DJ_SetMoveSelect.Execute reads.
                    dis.CommandList.Add(DisLanguage.LastEndDelay.DisLanguage + dis.MoveOffset.StrE.data[MoveSelect]);
                    dis.CommandList.Add(DisLanguage.DeF152.DisLanguage);
                }
            }
        }

        /// <summary>
        /// Program step that selects which move offset later moves use.
        /// </summary>
        public struct DJ_SetMoveSelect
        {
            public int MoveSelect;

            /// <summary>
            /// Reads a JogMove node back into MoveSelect and returns false for any other node name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node,DispensingKuka Dis)
            {
                if (Node.Name == DisLanguage.JogMove.DisLanguage)
                {
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        // Only the MoveOffset child is read; if it is absent, MoveSelect keeps its
                        // previous value. A negative choice is raised to 0, so -1 becomes 0.
                        if (node.Name == DisLanguage.MoveOffset.DisLanguage)
                        {
                            MoveSelect = (int)node.Value;
                            if (MoveSelect < 0)
                            {
                                MoveSelect = 0;
                            }
                        }
                    }
                    // This label is built the same way as in ToNode, so a node keeps the same text
                    // after a round trip.
                    Node.Text = DisLanguage.Num1Command.DisLanguage + DispensingKuka.CmdMessages.String[1] + DisLanguage.FirstMove + Dis.MoveOffsetMessages.String[MoveSelect];
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Builds the editor node, with one child whose choices come from
            /// Dis.MoveOffsetMessages.String and whose value is MoveSelect.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                return new TreeListNode(DisLanguage.JogMove.DisLanguage, DisLanguage.Num1Command.DisLanguage + DispensingKuka.CmdMessages.String[1] + DisLanguage.FirstMove + Dis.MoveOffsetMessages.String[MoveSelect], MyTreeListView.OperationType.None)
                {
                    ImageIndex = 1,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode(DisLanguage.MoveOffset.DisLanguage, DisLanguage.SelectMessage.String, MoveSelect, MoveSelect.GetType(),Dis.MoveOffsetMessages.String),
                    },
                };
            }

            /// <summary>
            /// Resets the selection to the first entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                MoveSelect = 0;
            }

            /// <summary>
            /// Changes dis rather than this struct, which is why it can be readonly.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(DispensingKuka dis, FileType fileType, int arrayCount)
            {
                // Lines are emitted only on a change. After DJ_Init seeds 0, a selection of 0
                // emits nothing. A selection of 2 sets Num to 2 and adds three lines, and a later
                // step that also selects 2 adds nothing.
                if (MoveSelect != dis.MoveOffset.Num)
                {
                    dis.MoveOffset.Num = MoveSelect;
                    if (fileType == FileType.Dis)
                    {
                        // For Dis output, adds the selection line formatted with arrayCount, the
                        // end-delay line for the new offset, and the DeF152 line.
                        dis.CommandList.Add(string.Format(DisLanguage.MoveSelectFormat.DisLanguage, arrayCount));
                        dis.CommandList.Add(DisLanguage.LastEndDelay.DisLanguage + dis.MoveOffset.StrE.data[MoveSelect]);
                        dis.CommandList.Add(DisLanguage.DeF152.DisLanguage);
                    }
                }
            }
        }

        public partial struct DJ_Move
        {
            /// <summary>
            /// Target position; the same name is used for the editor child that carries it.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Editor range 0 to 100.
            /// </summary>
            public double Speed;
            public bool PTP;
            /// <summary>
            /// Editor range 0 to 100000, with no decimal places.
            /// </summary>
            public int EndDelay;

            /// <summary>
            /// Reads a Move node that has children back into the fields and returns false for any
            /// other node.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == DisLanguage.Move.DisLanguage && Node.Nodes.Count > 0)
                {
                    // Init runs before the children are read, so a field with no child keeps
                    // whatever Init leaves in it.
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        // Children are matched by name, so their order does not matter and unknown
                        // names are ignored. Each Value must be boxed as exactly double, bool or
                        // int; any other type makes the cast throw InvalidCastException.
                        switch (node.Name)
                        {
                            case "X":
                                X = (double)node.Value;
                                break;
                            case "Y":
                                Y = (double)node.Value;
                                break;
                            case "Z":
                                Z = (double)node.Value;
                                break;
                            case "A":
                                A = (double)node.Value;
                                break;
                            case "B":
                                B = (double)node.Value;
                                break;
                            case "C":
                                C = (double)node.Value;
                                break;
                            default:
                                if (node.Name == DisLanguage.Speed.DisLanguage)
                                {
                                    Speed = (double)node.Value;
                                }
                                else if (node.Name == DisLanguage.PTP.DisLanguage)
                                {
                                    PTP = (bool)node.Value;
                                }
                                else if (node.Name == DisLanguage.EndDelay.DisLanguage)
                                {
                                    EndDelay = (int)node.Value;
                                }
                                break;
                        }
                    }
                    // The label shows only X, Y and Z, each rounded to two decimals; for example,
                    // 10.126 shows as 10.13.
                    Node.Text = string.Format(DisLanguage.CommandCommand.DisLanguage, DisLanguage.Num1Command.DisLanguage + DispensingKuka.CmdMessages.String[2] + DisLanguage.SecondMove, Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// Builds the editor node with one numeric child per field. X to B take their limits
            /// from the Max and Min values on Dis, and C is fixed to the range 0 to 359.999.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                return new TreeListNode(DisLanguage.Move.DisLanguage, string.Format(DisLanguage.CommandCommand.DisLanguage, DisLanguage.Num1Command.DisLanguage + DispensingKuka.CmdMessages.String[2] + DisLanguage.SecondMove, Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2)), MyTreeListView.OperationType.CanImport)
                {
                    // The child order X, Y, Z, A, B, C is fixed here because NodePositionUpdate
                    // reaches these children by index 0 to 5.
                    ImageIndex = 2,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode("X", "X", X,2, Dis.X_Max, Dis.X_Min, Base.NumericUpDownMessage.DisLanguage),
                        new TreeListNode("Y", "Y", Y,2, Dis.Y_Max, Dis.Y_Min, Base.NumericUpDownMessage.DisLanguage),
                        new TreeListNode("Z", "Z", Z,2, Dis.Z_Max, Dis.Z_Min, Base.NumericUpDownMessage.DisLanguage),
                        new TreeListNode("A", "A", A,2, Dis.A_Max, Dis.A_Min, Base.AngleNumericUpDownMessage.DisLanguage),
                        new TreeListNode("B", "B", B,2, Dis.B_Max, Dis.B_Min, Base.AngleNumericUpDownMessage.DisLanguage),
                        new TreeListNode("C", "C", C,2, 359.999, 0, Base.AngleNumericUpDownMessage.DisLanguage),
                        new TreeListNode(DisLanguage.Speed.DisLanguage, DisLanguage.SpeedMessage.String, Speed,2, 100, 0, Base.SpeedNumericUpDownMessage.DisLanguage),
                        new TreeListNode(DisLanguage.PTP.DisLanguage, DisLanguage.PTP.DisLanguage, PTP),
                        new TreeListNode(DisLanguage.EndDelay.DisLanguage, DisLanguage.EndDelayMessage.String, EndDelay,0, 100000, 0, Base.TimeNumeric.DisLanguage),
                    },
                };
            }

            /// <summary>
            /// Clamps X to B to each matching child's limits, then writes the value both into this
            /// struct and into the child. For example, X 1200 against a Maximum of 1000 becomes
            /// 1000. The node is then redrawn if its view is an ObjectListView.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                if (X > Node.Nodes[0].Maximum)
                {
                    X = Node.Nodes[0].Maximum;
                }
                else if (X < Node.Nodes[0].Minimum)
                {
                    X = Node.Nodes[0].Minimum;
                }
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum)
                {
                    Y = Node.Nodes[1].Maximum;
                }
                else if (Y < Node.Nodes[1].Minimum)
                {
                    Y = Node.Nodes[1].Minimum;
                }
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum)
                {
                    Z = Node.Nodes[2].Maximum;
                }
                else if (Z < Node.Nodes[2].Minimum)
                {
                    Z = Node.Nodes[2].Minimum;
                }
                Node.Nodes[2].Value = Z;
                if (A > Node.Nodes[3].Maximum)
                {
                    A = Node.Nodes[3].Maximum;
                }
                else if (A < Node.Nodes[3].Minimum)
                {
                    A = Node.Nodes[3].Minimum;
                }
                Node.Nodes[3].Value = A;
                if (B > Node.Nodes[4].Maximum)
                {
                    B = Node.Nodes[4].Maximum;
                }
                else if (B < Node.Nodes[4].Minimum)
                {
                    B = Node.Nodes[4].Minimum;
                }
                Node.Nodes[4].Value = B;
                // C is not clamped here; it is copied to the child unchanged.
                Node.Nodes[5].Value = C;
                (Node.TreeView as ObjectListView)?.RefreshObject(Node);
            }
        }
    }
}
