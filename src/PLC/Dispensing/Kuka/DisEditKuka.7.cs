/*
 * Validates a dispensing robot program, given as an ordered array of command objects, and reports
 * the first rule it breaks. CheckProgram makes one outer pass over the commands. At index 0 it
 * requires a DJ_Init, and while handling it runs two inner passes that pair every DJ_Array and
 * DJ_ArrayFollow with a DJ_ArrayEnd by number and reject ranges that partly overlap. The outer
 * pass then tracks whether it is inside a DJ_Start to DJ_End segment, allowing track commands only
 * inside one and setting commands only outside. It also checks each track command's speed-scaled
 * compensation value against the tolerance set by the last DJ_Start or DJ_Actuate. Any exception
 * becomes a false result with an error text, which can also be shown in a message box.
 */
using Garretor.Repository;
using PLC.Control;
using PLC.Control.EnterEx;
using PLC.Control.Main;
using PLC.Dispensing.Kuka;
using PLC.Viewport;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Message = PLC.Control.Main.Language.Message;

namespace PLC.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Returns true when every rule passes. On the first failure it writes the exception text
        /// into errorMessage, shows it when showMessage is set, and returns false. errorMessage is
        /// left untouched on success. Besides checking, it sets Index, StartIndex and EndIndex on
        /// the array commands it handles, lowers each DJ_Array's three counts, and clears the
        /// control's arrayCache and arrayEndCache after the array checks succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckProgram(bool showMessage, object[] commands, ref string errorMessage)
        {
            // True while the scan is inside a segment opened by DJ_Start and not yet closed by
            // DJ_End. Track commands require it to be set. Setting commands, dots and a new
            // DJ_Start require it to be clear.
            bool flag = false;
            // Holds the leading DJ_Init. Its Compensation member carries the running compensation
            // state across the scan: number, on/off flag, tolerance, base value, current value and
            // the index where it was last set.
            DispensingKuka.DJ_Init dJ_Init = default(DispensingKuka.DJ_Init);
            System.Windows.Media.Media3D.Vector3D vector3D = default(System.Windows.Media.Media3D.Vector3D);
            // Array ranges accepted so far: each DJ_Array, plus one DJ_Array built from each
            // DJ_ArrayFollow with only Num, StartIndex and EndIndex filled in. Arrays and follows
            // therefore share one number space here.
            List<DispensingKuka.DJ_Array> list = new List<DispensingKuka.DJ_Array>();
            // Every DJ_ArrayEnd in the program, each with Index set to its position in commands.
            // Arrays and follows look up their end here by Num.
            List<DispensingKuka.DJ_ArrayEnd> list2 = new List<DispensingKuka.DJ_ArrayEnd>();
            try
            {
                // A tree with no root, or a root with no child nodes, is rejected before commands
                // is looked at. An empty commands array with a non-empty tree skips the loop and
                // returns true.
                if (this.treeView1.Nodes.Count == 0 || this.treeView1.Nodes[0].Nodes.Count == 0)
                {
                    // Message is given the same text in all five slots, and its String property
                    // supplies the exception text. The same pattern is used for every failure
                    // below.
                    throw new ArgumentException(new Message("代码单元不能为空。", "代码单元不能为空。", "代码单元不能为空。", "代码单元不能为空。", "代码单元不能为空。").String);
                }
                // Each command type is matched by an is test in a fixed order and handled by a
                // branch that ends in continue. Types that match no branch are accepted without
                // any check.
                for (int i = 0; i < commands.Length; i++)
                {
                    // A program starting with anything other than DJ_Init fails at index 0 before
                    // any other rule is applied, including the array checks.
                    if (i == 0 && !(commands[i] is DispensingKuka.DJ_Init))
                    {
                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：不是DJ_Init类型。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：不是DJ_Init类型。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：不是DJ_Init类型。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：不是DJ_Init类型。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：不是DJ_Init类型。", i)).String);
                    }
                    object command = commands[i];
                    if (command is DispensingKuka.DJ_Init)
                    {
                        DispensingKuka.DJ_Init DJ_Init = (DispensingKuka.DJ_Init)command;
                        // A second DJ_Init anywhere later is an error, so the array work in this
                        // branch runs exactly once, for index 0.
                        if (i > 0)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：[DJ_Init]设置命令只能放在开头。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：[DJ_Init]设置命令只能放在开头。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：[DJ_Init]设置命令只能放在开头。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：[DJ_Init]设置命令只能放在开头。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：[DJ_Init]设置命令只能放在开头。", i)).String);
                        }
                        // Every later compensation check reads and updates this DJ_Init's
                        // Compensation state.
                        dJ_Init = DJ_Init;
                        list.Clear();
                        list2.Clear();
                        // The first inner pass collects every DJ_ArrayEnd before any array is
                        // checked, so a DJ_Array can find an end that comes after it in the
                        // program. End numbers must be unique; for example, ends numbered 1, 2, 1
                        // fail at the third one.
                        for (int j = 1; j < commands.Length; j++)
                        {
                            command = commands[j];
                            if (command is DispensingKuka.DJ_ArrayEnd)
                            {
                                DispensingKuka.DJ_ArrayEnd DJ_ArrayEnd = (DispensingKuka.DJ_ArrayEnd)command;
                                for (int k = 0; k <= list2.Count - 1; k++)
                                {
                                    if (list2[k].Num == DJ_ArrayEnd.Num)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组集合[DJ_ArrayEnd]设置的编号重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组集合[DJ_ArrayEnd]设置的编号重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组集合[DJ_ArrayEnd]设置的编号重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组集合[DJ_ArrayEnd]设置的编号重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组集合[DJ_ArrayEnd]设置的编号重复。", j)).String);
                                    }
                                }
                                // The end's own position becomes the EndIndex of whichever array
                                // or follow shares its Num.
                                DJ_ArrayEnd.Index = j;
                                list2.Add(DJ_ArrayEnd);
                            }
                        }
                        // The second inner pass visits DJ_Array and DJ_ArrayFollow in program
                        // order, so list ends up ordered by StartIndex.
                        for (int j = 1; j < commands.Length; j++)
                        {
                            command = commands[j];
                            if (command is DispensingKuka.DJ_Array)
                            {
                                DispensingKuka.DJ_Array DJ_Array = (DispensingKuka.DJ_Array)command;
                                // Num must not repeat among the arrays and follows already
                                // accepted.
                                for (int l = 0; l < list.Count; l++)
                                {
                                    if (list[l].Num == DJ_Array.Num)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]设置编号错误。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]设置编号错误。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]设置编号错误。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]设置编号错误。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]设置编号错误。", j)).String);
                                    }
                                }
                                // Running count check. Before this entry is added, fewer entries
                                // than ends must already be accepted. With two ends, a third array
                                // or follow fails here at once rather than at the final count
                                // check.
                                if (list.Count >= list2.Count)
                                {
                                    throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j)).String);
                                }
                                if (list2.Count > 0)
                                {
                                    // Linear search for the end with the same Num. Reaching the
                                    // last end without a match throws, so every array must name an
                                    // existing DJ_ArrayEnd.
                                    for (int m = 0; m < list2.Count; m++)
                                    {
                                        if (list2[m].Num == DJ_Array.Num)
                                        {
                                            DJ_Array.EndIndex = list2[m].Index;
                                            break;
                                        }
                                        if (m == list2.Count - 1)
                                        {
                                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j)).String);
                                        }
                                    }
                                }
                                else
                                {
                                    throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j)).String);
                                }
                                // StartIndex is the array command's own position in commands.
                                // Together with the EndIndex found above, it bounds the range used
                                // in the order and overlap checks.
                                DJ_Array.StartIndex = j;
                                // Each count is reduced by one here; an X_Count of 3 leaves as 2.
                                // This runs only for arrays that passed the number and
                                // end-matching checks.
                                DJ_Array.X_Count--;
                                DJ_Array.Y_Count--;
                                DJ_Array.Z_Count--;
                                // An end placed before its array is rejected. An array at position
                                // 8 paired with an end at 5 fails, while an end at 9 passes. The
                                // two positions can never be equal because they belong to
                                // different commands.
                                if (DJ_Array.EndIndex < DJ_Array.StartIndex)
                                {
                                    throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j)).String);
                                }
                                list.Add(DJ_Array);
                            }
                            else
                            {
                                // For a command that is not a DJ_Array, only DJ_ArrayFollow gets
                                // further checks in this pass; everything else is skipped.
                                command = commands[j];
                                if (command is DispensingKuka.DJ_ArrayFollow)
                                {
                                    // A follow goes through the same number, count, end-matching
                                    // and order checks as an array, with several of the DJ_Array
                                    // messages reused. Its numbers must not clash with any array
                                    // or earlier follow, and no counts are changed.
                                    DispensingKuka.DJ_ArrayFollow DJ_ArrayFollow = (DispensingKuka.DJ_ArrayFollow)command;
                                    for (int m = 0; m < list.Count; m++)
                                    {
                                        if (list[m].Num == DJ_ArrayFollow.Num)
                                        {
                                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]设置编号错误，数组和步进的编号不能存在重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]设置编号错误，数组和步进的编号不能存在重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]设置编号错误，数组和步进的编号不能存在重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]设置编号错误，数组和步进的编号不能存在重复。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]设置编号错误，数组和步进的编号不能存在重复。", j)).String);
                                        }
                                    }
                                    if (list.Count >= list2.Count)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_ArrayFollow]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", j)).String);
                                    }
                                    if (list2.Count > 0)
                                    {
                                        for (int n = 0; n < list2.Count; n++)
                                        {
                                            if (list2[n].Num == DJ_ArrayFollow.Num)
                                            {
                                                DJ_ArrayFollow.EndIndex = list2[n].Index;
                                                break;
                                            }
                                            if (n == list2.Count - 1)
                                            {
                                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j)).String);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]与数组集合[DJ_ArrayEnd]设置编号不一致。", j)).String);
                                    }
                                    // Like an array, a follow's range starts at its own position
                                    // and ends at its matched DJ_ArrayEnd.
                                    DJ_ArrayFollow.StartIndex = j;
                                    if (DJ_ArrayFollow.EndIndex < DJ_ArrayFollow.StartIndex)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j), string.Format("程序确认失败：[{0}]运行设置命令错误：数组命令[DJ_Array]范围不当，[起始位置]需小于等于[结束位置]。", j)).String);
                                    }
                                    // Only the range fields are stored, which is all the later
                                    // duplicate-number, count and overlap checks read from list.
                                    list.Add(new DispensingKuka.DJ_Array
                                    {
                                        Num = DJ_ArrayFollow.Num,
                                        StartIndex = DJ_ArrayFollow.StartIndex,
                                        EndIndex = DJ_ArrayFollow.EndIndex
                                    });
                                }
                            }
                        }
                        // Numbers are unique on both sides and every entry matched an end with its
                        // own Num, so each entry holds a distinct end. Equal counts therefore mean
                        // every DJ_ArrayEnd is paired with exactly one array or follow. An end
                        // with no array fails here.
                        if (list.Count != list2.Count)
                        {
                            throw new ArgumentException(new Message("程序确认失败：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", "程序确认失败：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", "程序确认失败：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", "程序确认失败：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。", "程序确认失败：数组命令[DJ_Array]的个数与数组集合[DJ_ArrayEnd]个数不符。请确认[DJ_ArrayEnd]是否设置完毕。").String);
                        }
                        // Pairwise overlap check: each entry is compared with all earlier entries
                        // and then all later ones. Every StartIndex is a distinct command
                        // position, so starts never tie and one of the two start comparisons
                        // always applies.
                        if (list.Count > 1)
                        {
                            for (int k = 0; k < list.Count; k++)
                            {
                                if (k > 0)
                                {
                                    for (int n = 0; n < k; n++)
                                    {
                                        if (list[k].StartIndex < list[n].StartIndex)
                                        {
                                            // When this range starts first, its end must lie
                                            // before both bounds of the other range or after both.
                                            // For example, 2~6 against 4~8 fails because 6 lies
                                            // between 4 and 8, while 2~9 against 4~8 passes, so
                                            // nesting is allowed.
                                            if (!((list[k].EndIndex < list[n].StartIndex && list[k].EndIndex < list[n].EndIndex) | (list[k].EndIndex > list[n].StartIndex && list[k].EndIndex > list[n].EndIndex)))
                                            {
                                                throw new ArgumentException(new Message(string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex)).String);
                                            }
                                        }
                                        // When this range starts later, the two alternatives
                                        // reduce to its end being after the other's start and not
                                        // equal to the other's end. A range 4~6 inside 2~8 passes.
                                        if (list[k].StartIndex > list[n].StartIndex && !((list[k].EndIndex > list[n].StartIndex && list[k].EndIndex > list[n].EndIndex) | (list[k].EndIndex > list[n].StartIndex && list[k].EndIndex < list[n].EndIndex)))
                                        {
                                            throw new ArgumentException(new Message(string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex)).String);
                                        }
                                    }
                                }
                                // The same two tests are applied against every later entry, so
                                // each pair is tested from both sides.
                                if (k < list.Count - 1)
                                {
                                    for (int m = k + 1; m < list.Count; m++)
                                    {
                                        // With ranges 2~6 and 4~8 in program order, the conflict
                                        // is caught here while k holds 2~6 and m holds 4~8, before
                                        // the earlier-entry test would see it.
                                        if (list[k].StartIndex < list[m].StartIndex && !((list[k].EndIndex < list[m].StartIndex && list[k].EndIndex < list[m].EndIndex) | (list[k].EndIndex > list[m].StartIndex && list[k].EndIndex > list[m].EndIndex)))
                                        {
                                            throw new ArgumentException(new Message(string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex)).String);
                                        }
                                        if (list[k].StartIndex > list[m].StartIndex && !((list[k].EndIndex > list[m].StartIndex && list[k].EndIndex > list[m].EndIndex) | (list[k].EndIndex > list[m].StartIndex && list[k].EndIndex < list[m].EndIndex)))
                                        {
                                            throw new ArgumentException(new Message(string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex), string.Format("程序确认失败：数组数据错误：{0}~{1}的范围和已排的数组存在冲突，不能覆盖。", list[k].StartIndex, list[k].EndIndex)).String);
                                        }
                                    }
                                }
                            }
                        }
                        // These collections are emptied as soon as the array checks pass, before
                        // the remaining commands are scanned. The clearing therefore stands even
                        // if a later rule fails.
                        this.arrayCache.Clear();
                        this.arrayEndCache.Clear();
                        // Beyond its position, the DJ_Init itself has no checks.
                        continue;
                    }
                    // DJ_SetMoveSelect, DJ_Move, DJ_Dot, DJ_DotParameter and DJ_BackParameter are
                    // allowed only outside a Start~End segment. All five report the
                    // DJ_SetMoveSelect message.
                    if (commands[i] is DispensingKuka.DJ_SetMoveSelect)
                    {
                        if (flag)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i)).String);
                        }
                        continue;
                    }
                    if (commands[i] is DispensingKuka.DJ_Move)
                    {
                        if (flag)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i)).String);
                        }
                        continue;
                    }
                    command = commands[i];
                    // DJ_Start opens a segment. Segments cannot nest, so a second DJ_Start before
                    // a DJ_End fails.
                    if (command is DispensingKuka.DJ_Start)
                    {
                        DispensingKuka.DJ_Start DJ_Start = (DispensingKuka.DJ_Start)command;
                        if (flag)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置开始命令[DJ_Start]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置开始命令[DJ_Start]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置开始命令[DJ_Start]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置开始命令[DJ_Start]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置开始命令[DJ_Start]。", i)).String);
                        }
                        flag = true;
                        // Compensation is set up only when the dispenser has at least one valve
                        // and valves are enabled. Otherwise the segment opens without changing it,
                        // and its track commands are checked against whatever Compensation already
                        // holds.
                        if (this.Dis.Valve.Count > 0 && this.Dis.ValveEN)
                        {
                            dJ_Init.Compensation.Num = DJ_Start.Num;
                            // Compensation turns on only when the start asks for it and gives a
                            // positive value. A value of 0 or below turns it off for this segment,
                            // even if it was on before.
                            dJ_Init.Compensation.AQA = (DJ_Start.AQA && DJ_Start.Value > 0.0);
                            dJ_Init.Compensation.AQA_MaxDiff = DJ_Start.AQA_MaxDiff;
                            dJ_Init.Compensation.Value = DJ_Start.Value;
                            if (dJ_Init.Compensation.AQA)
                            {
                                // CompensationIndex is passed by reference, so TryGetTrackSpeed
                                // can move it. Track commands at or before the resulting index are
                                // not compared against the value.
                                dJ_Init.Compensation.CompensationIndex = i;
                                // BaseValue keeps the unscaled value. Each track command scales it
                                // by its own speed to get the value it expects.
                                dJ_Init.Compensation.BaseValue = DJ_Start.Value;
                                double LineSpeed;
                                if (this.TryGetTrackSpeed(dJ_Init, commands, ref dJ_Init.Compensation.CompensationIndex, out LineSpeed))
                                {
                                    // A found speed scales the value relative to the DJ_Init line
                                    // speed: a value of 10, line speed 100 and found speed 50 give
                                    // 5. If no speed is found, Value stays equal to the start's
                                    // value.
                                    dJ_Init.Compensation.Value = LineSpeed / dJ_Init.LineSpeed * DJ_Start.Value;
                                }
                            }
                        }
                        vector3D.X = DJ_Start.X;
                        vector3D.Y = DJ_Start.Y;
                        vector3D.Z = DJ_Start.Z;
                        continue;
                    }
                    if (commands[i] is DispensingKuka.DJ_End)
                    {
                        // DJ_End closes the segment and resets the compensation state through
                        // Init, so the next segment begins from whatever Init leaves.
                        flag = false;
                        dJ_Init.Compensation.Init();
                        continue;
                    }
                    command = commands[i];
                    if (command is DispensingKuka.DJ_Line)
                    {
                        DispensingKuka.DJ_Line DJ_Line = (DispensingKuka.DJ_Line)command;
                        // Track commands outside a Start~End segment fail. DJ_Lines, DJ_Arc_Pass
                        // and DJ_Curve reuse this DJ_Line message.
                        if (!flag)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i)).String);
                        }
                        double ArcAngle;
                        // The compensation expected for this command is its speed divided by the
                        // DJ_Init line speed, times BaseValue. A speed of 0 means BaseValue
                        // itself. With BaseValue 10 and line speed 100, a speed of 80 gives 8.
                        if (DJ_Line.Speed != 0.0)
                        {
                            ArcAngle = DJ_Line.Speed / dJ_Init.LineSpeed * dJ_Init.Compensation.BaseValue;
                        }
                        else
                        {
                            ArcAngle = dJ_Init.Compensation.BaseValue;
                        }
                        // The comparison runs only while compensation is on, after the index where
                        // it was last set, and when the expected value differs from the current
                        // one. With Value 5 and expected 8, a tolerance of 2 fails on a difference
                        // of 3, while a tolerance of 4 accepts it.
                        if (dJ_Init.Compensation.AQA && i > dJ_Init.Compensation.CompensationIndex && dJ_Init.Compensation.Value != ArcAngle)
                        {
                            if (Math.Abs(dJ_Init.Compensation.Value - ArcAngle) > dJ_Init.Compensation.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i)).String);
                            }
                            // The accepted value becomes the new reference for later track
                            // commands. The tolerance therefore limits each step between
                            // neighbouring speeds, not the total drift from the start value.
                            dJ_Init.Compensation.CompensationIndex = i;
                            dJ_Init.Compensation.Value = ArcAngle;
                        }
                        vector3D.X = DJ_Line.X;
                        vector3D.Y = DJ_Line.Y;
                        vector3D.Z = DJ_Line.Z;
                        continue;
                    }
                    command = commands[i];
                    // DJ_Lines follows the same segment and compensation rules as DJ_Line.
                    if (command is DispensingKuka.DJ_Lines)
                    {
                        DispensingKuka.DJ_Lines DJ_Lines = (DispensingKuka.DJ_Lines)command;
                        if (!flag)
                        {
                            throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i)).String);
                        }
                        double ArcAngle2;
                        if (DJ_Lines.Speed != 0.0)
                        {
                            ArcAngle2 = DJ_Lines.Speed / dJ_Init.LineSpeed * dJ_Init.Compensation.BaseValue;
                        }
                        else
                        {
                            ArcAngle2 = dJ_Init.Compensation.BaseValue;
                        }
                        if (dJ_Init.Compensation.AQA && i > dJ_Init.Compensation.CompensationIndex && dJ_Init.Compensation.Value != ArcAngle2)
                        {
                            if (Math.Abs(dJ_Init.Compensation.Value - ArcAngle2) > dJ_Init.Compensation.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i)).String);
                            }
                            dJ_Init.Compensation.CompensationIndex = i;
                            dJ_Init.Compensation.Value = ArcAngle2;
                        }
                        if (DJ_Lines.Position.Count > 0)
                        {
                            vector3D.X = DJ_Lines.Position[DJ_Lines.Position.Count - 1].X;
                            vector3D.Y = DJ_Lines.Position[DJ_Lines.Position.Count - 1].Y;
                            vector3D.Z = DJ_Lines.Position[DJ_Lines.Position.Count - 1].Z;
                            continue;
                        }
                        continue;
                    }
                    else
                    {
                        command = commands[i];
                        // DJ_Arc_Pass follows the same segment and compensation rules as DJ_Line.
                        if (command is DispensingKuka.DJ_Arc_Pass)
                        {
                            DispensingKuka.DJ_Arc_Pass DJ_Arc_Pass = (DispensingKuka.DJ_Arc_Pass)command;
                            if (!flag)
                            {
                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i)).String);
                            }
                            double ArcAngle3;
                            if (DJ_Arc_Pass.Speed != 0.0)
                            {
                                ArcAngle3 = DJ_Arc_Pass.Speed / dJ_Init.LineSpeed * dJ_Init.Compensation.BaseValue;
                            }
                            else
                            {
                                ArcAngle3 = dJ_Init.Compensation.BaseValue;
                            }
                            if (dJ_Init.Compensation.AQA && i > dJ_Init.Compensation.CompensationIndex && dJ_Init.Compensation.Value != ArcAngle3)
                            {
                                if (Math.Abs(dJ_Init.Compensation.Value - ArcAngle3) > dJ_Init.Compensation.AQA_MaxDiff)
                                {
                                    throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i)).String);
                                }
                                dJ_Init.Compensation.CompensationIndex = i;
                                dJ_Init.Compensation.Value = ArcAngle3;
                            }
                            vector3D.X = DJ_Arc_Pass.X;
                            vector3D.Y = DJ_Arc_Pass.Y;
                            vector3D.Z = DJ_Arc_Pass.Z;
                            continue;
                        }
                        command = commands[i];
                        // DJ_Curve follows the same segment and compensation rules as DJ_Line.
                        if (command is DispensingKuka.DJ_Curve)
                        {
                            DispensingKuka.DJ_Curve DJ_Curve = (DispensingKuka.DJ_Curve)command;
                            if (!flag)
                            {
                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]必须在[DJ_Start]~[DJ_End]之间。", i)).String);
                            }
                            double ArcAngle4;
                            if (DJ_Curve.Speed != 0.0)
                            {
                                ArcAngle4 = DJ_Curve.Speed / dJ_Init.LineSpeed * dJ_Init.Compensation.BaseValue;
                            }
                            else
                            {
                                ArcAngle4 = dJ_Init.Compensation.BaseValue;
                            }
                            if (dJ_Init.Compensation.AQA && i > dJ_Init.Compensation.CompensationIndex && dJ_Init.Compensation.Value != ArcAngle4)
                            {
                                if (Math.Abs(dJ_Init.Compensation.Value - ArcAngle4) > dJ_Init.Compensation.AQA_MaxDiff)
                                {
                                    throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：轨迹命令[DJ_Line]的速度和补偿保持命令的设置误差大于补偿值，请修改为合适的误差范围或者调整其速度。", i)).String);
                                }
                                dJ_Init.Compensation.CompensationIndex = i;
                                dJ_Init.Compensation.Value = ArcAngle4;
                            }
                            if (DJ_Curve.Position.Count > 0)
                            {
                                vector3D.X = DJ_Curve.Position[DJ_Curve.Position.Count - 1].X;
                                vector3D.Y = DJ_Curve.Position[DJ_Curve.Position.Count - 1].Y;
                                vector3D.Z = DJ_Curve.Position[DJ_Curve.Position.Count - 1].Z;
                                continue;
                            }
                            continue;
                        }
                        else if (commands[i] is DispensingKuka.DJ_Dot)
                        {
                            // Like the setting commands, a DJ_Dot must sit outside any Start~End
                            // segment.
                            if (flag)
                            {
                                throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i)).String);
                            }
                            continue;
                        }
                        else
                        {
                            command = commands[i];
                            // DJ_Actuate sets up compensation the same way DJ_Start does, but it
                            // neither opens a segment nor is checked against one. It may therefore
                            // appear inside or outside a segment, and later track commands are
                            // compared against its value.
                            if (command is DispensingKuka.DJ_Actuate)
                            {
                                DispensingKuka.DJ_Actuate DJ_Actuate = (DispensingKuka.DJ_Actuate)command;
                                if (this.Dis.Valve.Count > 0 && this.Dis.ValveEN)
                                {
                                    // These fields replace whatever the last DJ_Start or
                                    // DJ_Actuate set. Compensation turns off when AQA is unset or
                                    // the value is not positive.
                                    dJ_Init.Compensation.Num = DJ_Actuate.Num;
                                    dJ_Init.Compensation.AQA = (DJ_Actuate.AQA && DJ_Actuate.Value > 0.0);
                                    dJ_Init.Compensation.AQA_MaxDiff = DJ_Actuate.AQA_MaxDiff;
                                    dJ_Init.Compensation.Value = DJ_Actuate.Value;
                                    if (dJ_Init.Compensation.AQA)
                                    {
                                        dJ_Init.Compensation.CompensationIndex = i;
                                        dJ_Init.Compensation.BaseValue = DJ_Actuate.Value;
                                        double LineSpeed2;
                                        if (this.TryGetTrackSpeed(dJ_Init, commands, ref dJ_Init.Compensation.CompensationIndex, out LineSpeed2))
                                        {
                                            // For example, a value of 4 with line speed 100 and a
                                            // found speed of 150 becomes 6.
                                            dJ_Init.Compensation.Value = LineSpeed2 / dJ_Init.LineSpeed * DJ_Actuate.Value;
                                        }
                                    }
                                    continue;
                                }
                                continue;
                            }
                            else
                            {
                                // DJ_DotParameter and DJ_BackParameter are likewise allowed only
                                // outside a segment.
                                if (commands[i] is DispensingKuka.DJ_DotParameter)
                                {
                                    if (flag)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i)).String);
                                    }
                                    continue;
                                }
                                if (commands[i] is DispensingKuka.DJ_BackParameter)
                                {
                                    if (flag)
                                    {
                                        throw new ArgumentException(new Message(string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i), string.Format("程序确认失败：[{0}]运行设置命令错误：禁止在轨迹命令中间放置设置命令集合[DJ_SetMoveSelect]。", i)).String);
                                    }
                                    continue;
                                }
                                // Any other command type passes without checks.
                                continue;
                            }
                        }
                    }
                }
                // A segment still open after the last command fails, and the message reports the
                // final index.
                if (flag)
                {
                    throw new ArgumentException(new Message(string.Format("程序确认失败：最后一个索引[{0}]运行设置命令错误：命令集合[DJ_Start]有设置，但[DJ_End]没有设置，请确认是否添加命令集合[DJ_End]。", commands.Length - 1), string.Format("程序确认失败：最后一个索引[{0}]运行设置命令错误：命令集合[DJ_Start]有设置，但[DJ_End]没有设置，请确认是否添加命令集合[DJ_End]。", commands.Length - 1), string.Format("程序确认失败：最后一个索引[{0}]运行设置命令错误：命令集合[DJ_Start]有设置，但[DJ_End]没有设置，请确认是否添加命令集合[DJ_End]。", commands.Length - 1), string.Format("程序确认失败：最后一个索引[{0}]运行设置命令错误：命令集合[DJ_Start]有设置，但[DJ_End]没有设置，请确认是否添加命令集合[DJ_End]。", commands.Length - 1), string.Format("程序确认失败：最后一个索引[{0}]运行设置命令错误：命令集合[DJ_Start]有设置，但[DJ_End]没有设置，请确认是否添加命令集合[DJ_End]。", commands.Length - 1)).String);
                }
                // Success returns true without touching errorMessage.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception lands here, whether thrown by these checks or raised elsewhere
                // during the scan, and its Message becomes errorMessage.
                errorMessage = ex.Message;
                if (showMessage)
                {
                    // The message box, with the stop icon, is shown only when the caller asks for
                    // it. With showMessage false, the caller has only errorMessage to report.
                    MessageBox.Show(ex.Message, "运行指令", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Reached only after an exception has been caught.
            return false;
        }
    }
}
