/*
 * Checks a command program row by row and returns true when every rule holds, or false with the
 * error text in errInfo. Row 0 must be an init command, and handling it runs whole-program passes
 * first. Those passes pair array and follow starts with array ends by number, reject ranges that
 * partly overlap, and pair subroutine starts with ends and calls with starts. The same loop then
 * walks the rows in order and tracks several things: whether a move block is open, the smooth
 * setting left by the last move, the current path point, and pending port commands whose line
 * counts later move segments use up. Every broken rule throws an ArgumentException, and the single
 * catch block turns it into the false result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using static IxroNix.Control.Main.Language;
using static IxroNix.YKM.Group;
using YKCat2;

using static IxroNix.Dispensing.Dis.Dispensing;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Returns true only when the walk reaches the end without throwing. On failure it copies
        /// the exception message into errInfo, shows it when bShowError is set, and returns false.
        /// errInfo is written only on failure, so callers should read it only after a false result.
        /// The index into commands is the row number quoted in every message, and row 0 is reserved
        /// for the init command. Handling the init command writes StartRow and EndRow onto the
        /// array and subroutine values it collects, and lowers an array's X, Y and Z counts by one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckCommands(bool bShowError, object[] commands, ref string errInfo)
        {
            // True from a move start until the next move end. Many commands throw while it is set,
            // including other starts, dots, vision, jumps, subroutine markers and parameter
            // settings. It must be false once the walk finishes.
            bool startFlag = false;
            // Number of the subroutine whose body the walk is in, or -1 outside any subroutine. A
            // call command compares against it to reject a call to its own enclosing subroutine.
            int subIndex = -1;
            // Becomes true when the walk passes a program end. A subroutine start met while it is
            // still false throws, so subroutine bodies must come after the main program.
            bool subFlag = false;
            // Smooth setting taken from the most recent move, line, multi-point line, group line,
            // arc or curve command. Nothing else resets it. While it is true, move end, dot,
            // delay, vision, AOI, altimetry and move-selection commands all throw. A successful
            // move end therefore always leaves it false.
            bool flag = false;
            // Running endpoint of the path. It starts at zero, is set by a move start, and is
            // replaced by each segment's endpoint. The centre-arc check uses it as the arc's
            // starting point.
            Vector3D point = new Vector3D();
            // Pending input-port commands with Num at most zero, each carrying the LineCount of
            // move segments it still spans. Lines and arcs use up one count, and a multi-point
            // line uses one count per point. The list is cleared at move end and must be empty at
            // a dot or group line.
            var text = new List<DJ_Actuate>();
            // Pending output-port commands, handled exactly like the input-port list: tracked only
            // when Num is at most zero, counted down by move segments, cleared at move end, and
            // required empty at dots and group lines.
            var text2 = new List<DJ_Out>();
            // Array ranges gathered by the init pass. It holds both array starts and follow
            // starts, with follow starts stored as new DJ_Array records. Each entry has its
            // number, its own row as StartRow and its matching end's row as EndRow, and the
            // overlap test reads this list.
            var text3 = new List<DJ_Array>();
            // Array ends gathered by the init pass, each with EndRow set to its own row. Their
            // numbers are unique, and starts look up their end here by number.
            var text4 = new List<DJ_ArrayEnd>();
            // Subroutine starts gathered by the init pass, each with StartRow set. Calls are
            // resolved against this list by number.
            var text5 = new List<DJ_Sub>();
            // Subroutine ends with EndRow set. Only the count of this list is read later, as an
            // upper limit on how many starts may appear.
            var text6 = new List<DJ_SubEnd>();
            try
            {
                // Both emptiness tests look at the editor's tree, not at commands. An empty tree,
                // or a first root node with no children, fails even when commands holds rows. An
                // empty commands array with a filled tree returns true, because the loop never
                // runs and no move block is open.
                if (this.treeView1.Nodes.Count == 0)
                {
                    throw new ArgumentException(new Message("机程内容为空。", "Program content is empty.", "程序内容为空。").String);
                }

                if (this.treeView1.Nodes[0].Nodes.Count == 0)
                {
                    throw new ArgumentException(new Message("机程内容为空。", "Program content is empty.", "程序内容为空。").String);
                }

                // One forward walk over all rows. The only exception is a jump command, which
                // moves i ahead and skips the rows in between.
                for (int i = 0; i < commands.Length; i++)
                {
                    // Only row 0 can satisfy this test, so the reported row is always 0. Any
                    // program whose first command is not an init fails before its first row
                    // reaches the switch.
                    if (i == 0 && !(commands[i] is DJ_Init))
                    {
                        throw new ArgumentException(new Message($"机程行号：{i}，指令：表格说明，未签名程序初始化指令。", $"Line: {i},Cmd: Init,Program initialization command is not found.", $"机程行号：{i}，指令：表格说明，未签名程序初始化指令。").String);
                    }

                    // Type switch on the row's command. A command of a type with no case here
                    // passes without checks. The state variables above carry from one row to the
                    // next, so the order of rows decides which commands are allowed.
                    switch (commands[i])
                    {
                        case DJ_Init dj_Init:
                            {
                                // Row 0 already passed the init-type test, so this throws only for
                                // a second init later in the program. The whole-program passes
                                // below therefore run at most once per call, and always before any
                                // other row is walked.
                                if (i > 0)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：表格说明，程序初始化指令放在了非程序开头。", $"Line: {i},Cmd: Init,Program initialization command not placed at the program beginning.", $"机程行号：{i}，指令：表格说明，程序初始化指令放在程序开头。").String);
                                }

                                text3.Clear();
                                text4.Clear();
                                // First pass, over array ends only, from row 1 on. It records each
                                // end with its row, so the start pass can find the end by number
                                // whether the end comes before or after its start in the program.
                                for (int j = 1; j < commands.Length; j++)
                                {
                                    switch (commands[j])
                                    {
                                        case DJ_ArrayEnd item:
                                            {
                                                // Linear search of the ends collected so far. Two
                                                // ends with the same number throw, which keeps the
                                                // number-to-row mapping unique.
                                                for (int k = 0; k <= text4.Count - 1; k++)
                                                {
                                                    if (text4[k].Num == item.Num)
                                                    {
                                                        throw new ArgumentException(new Message($"机程行号：{j}，指令：表格说明，阵列终点和前面的终点序号重复。", $"Line: {j},Cmd: Array End,Array end №is repeated with the former end №.", $"机程行号：{j}，指令：阵列终点，阵列终点和前面的终点序号重复。").String);
                                                    }
                                                }

                                                // The end's own row, later copied onto the start
                                                // that shares its number.
                                                item.EndRow = j;
                                                text4.Add(item);
                                                break;
                                            }
                                    }
                                }

                                // Second pass, over array starts and follow starts. Each one must
                                // find the end with the same number, and its range from start row
                                // to end row is added to the range list.
                                for (int l = 1; l < commands.Length; l++)
                                {
                                    switch (commands[l])
                                    {
                                        case DJ_Array dJ_Array:
                                            {
                                                // The range list also holds follow starts, so array
                                                // and follow numbers share one space. An array start
                                                // reusing a follow number, or the reverse, throws
                                                // here.
                                                for (int m = 0; m < text3.Count; m++)
                                                {
                                                    if (text3[m].Num == dJ_Array.Num)
                                                    {
                                                        throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点终点和其他起点终点序号重复。", $"Line: {l},Cmd: Table Description,Array start end and start end №is repeated.", $"机程行号：{l}，指令：表格说明，阵列起点终点和其他起点终点序号重复。").String);
                                                    }
                                                }

                                                // Compares the starts gathered so far against the
                                                // total number of ends. With two ends, the first
                                                // start sees 0 and the second sees 1 and both pass,
                                                // but a third sees 2 >= 2 and throws. Together with
                                                // the equality test after this pass, starts and ends
                                                // must be equally many.
                                                if (text3.Count >= text4.Count)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点数量应小于阵列终点数量。", $"Line: {l},Cmd: Table Description,Array start number must be less than Array end number.", $"机程行号：{l}，指令：表格说明，阵列起点数量应小于阵列终点数量。").String);
                                                }

                                                if (text4.Count > 0)
                                                {
                                                    // The match test runs before the last-index test, so
                                                    // the last end is still compared before the
                                                    // missing-end error fires. For example, with ends
                                                    // numbered 1 and 2 and a start numbered 3: at n=0
                                                    // there is no match; at n=1 there is no match and n
                                                    // is the last index, so it throws.
                                                    for (int n = 0; n < text4.Count; n++)
                                                    {
                                                        if (text4[n].Num == dJ_Array.Num)
                                                        {
                                                            dJ_Array.EndRow = text4[n].EndRow;
                                                            break;
                                                        }

                                                        if (n == text4.Count - 1)
                                                        {
                                                            throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点的编号没有设置阵列终点编号使用。", $"Line: {l},Cmd: Array Start,No Array end №setup.", $"机程行号：{l}，指令：阵列起点，阵列起点的编号没有设置阵列终点编号使用。").String);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点的编号没有设置阵列终点编号使用。", $"Line: {l},Cmd: Array Start,No Array end №setup.", $"机程行号：{l}，指令：阵列起点，阵列起点的编号没有设置阵列终点编号使用。").String);
                                                }

                                                // StartRow is the start's own row. Each axis count
                                                // is then lowered by one on the value held in the
                                                // range list, so an X_Count of 3 becomes 2. Nothing
                                                // later in this method reads these counts.
                                                dJ_Array.StartRow = l;
                                                dJ_Array.X_Count--;
                                                dJ_Array.Y_Count--;
                                                dJ_Array.Z_Count--;
                                                // Rows are distinct, so this rejects only an end
                                                // placed above its start. Such a range would run
                                                // backwards.
                                                if (dJ_Array.EndRow < dJ_Array.StartRow)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点的阵列终点序号必须在阵列起点之后。", $"Line: {l},Cmd: Array Start,Array end №must be after Array Start.", $"机程行号：{l}，指令：阵列起点，阵列起点的阵列终点序号必须在阵列起点之后。").String);
                                                }

                                                text3.Add(dJ_Array);
                                                break;
                                            }
                                        // Follow starts follow the same pairing rules as array
                                        // starts: a unique number, fewer starts than ends so far,
                                        // and a matching end below the start. They do not change
                                        // any axis counts.
                                        case DJ_ArrayFollow dJ_ArrayFollow:
                                            {
                                                for (int num = 0; num < text3.Count; num++)
                                                {
                                                    if (text3[num].Num == dJ_ArrayFollow.Num)
                                                    {
                                                        throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列跟随起点终点序号和其他起点终点序号重复。", $"Line: {l},Cmd: Table Description,Array Follow start end №are repeated with other start end №.", $"机程行号：{l}，指令：表格说明，阵列跟随起点终点序号和其他起点终点序号重复。").String);
                                                    }
                                                }

                                                if (text3.Count >= text4.Count)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列跟随起点数量应小于阵列终点数量。", $"Line: {l},Cmd: Table Description,Array start number must be less than Array end number.", $"机程行号：{l}，指令：表格说明，阵列跟随起点数量应小于阵列终点数量。").String);
                                                }

                                                if (text4.Count > 0)
                                                {
                                                    for (int num2 = 0; num2 < text4.Count; num2++)
                                                    {
                                                        if (text4[num2].Num == dJ_ArrayFollow.Num)
                                                        {
                                                            dJ_ArrayFollow.EndRow = text4[num2].EndRow;
                                                            break;
                                                        }

                                                        if (num2 == text4.Count - 1)
                                                        {
                                                            throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点的编号没有设置阵列终点编号使用。", $"Line: {l},Cmd: Array Start,No Array end №setup.", $"机程行号：{l}，指令：阵列起点，阵列起点的编号没有设置阵列终点编号使用。").String);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列起点的编号没有设置阵列终点编号使用。", $"Line: {l},Cmd: Array Start,No Array end №setup.", $"机程行号：{l}，指令：阵列起点，阵列起点的编号没有设置阵列终点编号使用。").String);
                                                }

                                                dJ_ArrayFollow.StartRow = l;
                                                if (dJ_ArrayFollow.EndRow < dJ_ArrayFollow.StartRow)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{l}，指令：表格说明，阵列跟随起点的阵列终点序号必须在阵列起点之后。", $"Line: {l},Cmd: Array Follow Start,Array Follow end №must be after Array Follow Start.", $"机程行号：{l}，指令：阵列起点，阵列起点的阵列终点序号必须在阵列起点之后。").String);
                                                }

                                                // The follow start is stored as a new DJ_Array
                                                // holding only its number and rows. The count and
                                                // overlap tests below then treat follow ranges and
                                                // array ranges alike.
                                                text3.Add(new DJ_Array
                                                {
                                                    Num = dJ_ArrayFollow.Num,
                                                    StartRow = dJ_ArrayFollow.StartRow,
                                                    EndRow = dJ_ArrayFollow.EndRow
                                                });
                                                break;
                                            }
                                    }
                                }

                                // Catches array ends with no start, since each start already
                                // needed an end. For example, ends 1, 2 and 3 with starts 1 and 2
                                // give 2 != 3 and throw.
                                if (text3.Count != text4.Count)
                                {
                                    throw new ArgumentException(new Message("机程中数组起点和数组终点重复数量不一致。", "In the program, the duplication quantities of array start number and array end number are inconsistent.", "机程中数组起点和数组终点重复数量不一致。").String);
                                }

                                // Any two ranges must either be disjoint or one must fully contain
                                // the other. The outer entry is compared with every earlier entry
                                // and every later entry, so each pair is examined from both sides.
                                if (text3.Count > 1)
                                {
                                    for (int num3 = 0; num3 < text3.Count; num3++)
                                    {
                                        if (num3 > 0)
                                        {
                                            for (int num4 = 0; num4 < num3; num4++)
                                            {
                                                // The entry starts before the other one. Since an
                                                // end is never above its own start, the first clause
                                                // reduces to ending before the other starts, and the
                                                // second to ending after the other ends. For
                                                // example, 2-8 against 4-6 passes because it
                                                // contains it. 2-5 against 4-8 throws because 5 is
                                                // neither below 4 nor above 8.
                                                if (text3[num3].StartRow < text3[num4].StartRow)
                                                {
                                                    if (!((text3[num3].EndRow < text3[num4].StartRow && text3[num3].EndRow < text3[num4].EndRow) || (text3[num3].EndRow > text3[num4].StartRow && text3[num3].EndRow > text3[num4].EndRow)))
                                                    {
                                                        throw new ArgumentException(new Message($"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num4].StartRow}-{text3[num4].EndRow}存在重叠，机程行号：{num3}。", $"In the program, array {text3[num3].StartRow}-{text3[num3].EndRow} and {text3[num4].StartRow}-{text3[num4].EndRow} exist overlap, Line is {num3}.", $"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num4].StartRow}-{text3[num4].EndRow}存在重叠，机程行号：{num3}。").String);
                                                    }
                                                }

                                                // The entry starts after the other one. To pass, it
                                                // only needs to end after the other's start at a
                                                // different row from the other's end. A partial
                                                // overlap in such a pair is rejected when the same
                                                // pair is seen from the earlier-starting side. The
                                                // number after the ranges in the message is the
                                                // position in the range list.
                                                if (text3[num3].StartRow > text3[num4].StartRow && !((text3[num3].EndRow > text3[num4].StartRow && text3[num3].EndRow > text3[num4].EndRow) || (text3[num3].EndRow > text3[num4].StartRow && text3[num3].EndRow < text3[num4].EndRow)))
                                                {
                                                    throw new ArgumentException(new Message($"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num4].StartRow}-{text3[num4].EndRow}存在重叠，机程行号：{num3}。", $"In the program, array {text3[num3].StartRow}-{text3[num3].EndRow} and {text3[num4].StartRow}-{text3[num4].EndRow} exist overlap, Line is {num3}.", $"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num4].StartRow}-{text3[num4].EndRow}存在重叠，机程行号：{num3}。").String);
                                                }
                                            }
                                        }

                                        // The last entry has no later entries, so only the
                                        // backward comparison applies to it.
                                        if (num3 >= text3.Count - 1)
                                        {
                                            continue;
                                        }

                                        // Forward comparisons for the same entry. Each one applies
                                        // the same two tests as the backward loop, with the roles
                                        // fixed by which range starts first.
                                        for (int num5 = num3 + 1; num5 < text3.Count; num5++)
                                        {
                                            if (text3[num3].StartRow < text3[num5].StartRow)
                                            {
                                                if (!((text3[num3].EndRow < text3[num5].StartRow && text3[num3].EndRow < text3[num5].EndRow) || (text3[num3].EndRow > text3[num5].StartRow && text3[num3].EndRow > text3[num5].EndRow)))
                                                {
                                                    throw new ArgumentException(new Message($"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num5].StartRow}-{text3[num5].EndRow}存在重叠，机程行号：{num3}。", $"In the program, array {text3[num3].StartRow}-{text3[num3].EndRow} and {text3[num5].StartRow}-{text3[num5].EndRow} exist overlap, Line is {num3}.", $"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num5].StartRow}-{text3[num5].EndRow}存在重叠，机程行号：{num3}。").String);
                                                }
                                            }

                                            if (text3[num3].StartRow > text3[num5].StartRow)
                                            {
                                                if (!((text3[num3].EndRow > text3[num5].StartRow && text3[num3].EndRow > text3[num5].EndRow) || (text3[num3].EndRow > text3[num5].StartRow && text3[num3].EndRow < text3[num5].EndRow)))
                                                {
                                                    throw new ArgumentException(new Message($"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num5].StartRow}-{text3[num5].EndRow}存在重叠，机程行号：{num3}。", $"In the program, array {text3[num3].StartRow}-{text3[num3].EndRow} and {text3[num5].StartRow}-{text3[num5].EndRow} exist overlap, Line is {num3}.", $"机程中数组，{text3[num3].StartRow}-{text3[num3].EndRow}，于{text3[num5].StartRow}-{text3[num5].EndRow}存在重叠，机程行号：{num3}。").String);
                                                }
                                            }
                                        }
                                    }
                                }

                                // These two fields are only emptied in this method, before the
                                // subroutine passes. Nothing here fills them.
                                dict_Sub.Clear();
                                dic_SubSub.Clear();
                                // num6 is the row of the last program end, or 0 when there is
                                // none. flag3 is true while a subroutine start has not yet met its
                                // end.
                                int num6 = 0;
                                bool flag3 = false;
                                // First subroutine pass. It records every subroutine end with its
                                // row and finds the program end. A later program end overwrites an
                                // earlier one, so subroutines must follow the final one.
                                for (int num7 = 1; num7 < commands.Length; num7++)
                                {
                                    switch (commands[num7])
                                    {
                                        case DJ_SubEnd dJ_SubEnd2:
                                            dJ_SubEnd2.EndRow = num7;
                                            text6.Add(dJ_SubEnd2);
                                            break;
                                        case DJ_ProEnd _:
                                            num6 = num7;
                                            break;
                                    }
                                }

                                for (int num8 = 1; num8 < commands.Length; num8++)
                                {
                                    switch (commands[num8])
                                    {
                                        case DJ_Sub dJ_Sub:
                                            {
                                                // Every subroutine start must lie below the program
                                                // end. With no program end num6 is 0, and since rows
                                                // here start at 1 this test then never throws. The
                                                // ordered walk still rejects a start reached while
                                                // subFlag is false.
                                                if (num8 <= num6)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{num8}，指令：子程序开始，子程序开始必须在程序结尾之后。", $"Line: {num8},Cmd: Sub Start,Sub Start must be after program ending.", $"机程行号：{num8}，指令：子程序开始，子程序开始必须在程序结尾之后。").String);
                                                }

                                                // A start while another subroutine is still open
                                                // throws, so subroutines cannot be nested or
                                                // interleaved.
                                                if (flag3)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{num8}，指令：子程序开始，前个子程序无结尾。", $"Line: {num8},Cmd: Sub Start,Previous subroutine has no ending.", $"机程行号：{num8}，指令：子程序开始，前个子程序无结尾。").String);
                                                }

                                                flag3 = true;
                                                // Subroutine numbers must be unique, because calls
                                                // are resolved by number in the call pass below.
                                                for (int num9 = 0; num9 < text5.Count; num9++)
                                                {
                                                    if (text5[num9].Num == dJ_Sub.Num)
                                                    {
                                                        throw new ArgumentException(new Message($"机程行号：{num8}，指令：子程序开始，出现子程序编号已存在的子程序开始。", $"Line: {num8},Cmd: Sub Start,Subroutine №already exists in Subroutine start.", $"机程行号：{num8}，指令：子程序开始，出现子程序编号已存在的子程序开始。").String);
                                                    }
                                                }

                                                // Compares against the total number of ends found in
                                                // the first pass. With only one end in the whole
                                                // program, a second start throws here even if the
                                                // first subroutine is properly closed.
                                                if (text5.Count >= text6.Count)
                                                {
                                                    throw new ArgumentException(new Message($"机程行号：{num8}，指令：子程序开始，出现子程序开始的数量大于子程序结尾的数量。", $"Line: {num8},Cmd: Sub Start,The quantity of subroutine start is greater than the quantity of subroutine ending", $"机程行号：{num8}，指令：子程序开始，出现子程序开始的数量大于子程序结尾的数量。").String);
                                                }

                                                dJ_Sub.StartRow = num8;
                                                text5.Add(dJ_Sub);
                                                break;
                                            }
                                        case DJ_SubEnd _:
                                            {
                                                // An end closes the open subroutine. An end with no
                                                // open start throws, so ends cannot precede their
                                                // starts or appear twice in a row.
                                                if (flag3)
                                                {
                                                    flag3 = false;
                                                    break;
                                                }

                                                throw new ArgumentException(new Message($"机程行号：{num8}，指令：子程序结束，无子程序开始可供结束。", $"Line: {num8},Cmd: Sub End,No Line sub start for ending.", $"机程行号：{num8}，指令：子程序结束，无子程序开始可供结束。").String);
                                            }
                                    }
                                }

                                {
                                    // Every call from row 1 on, including calls inside subroutine
                                    // bodies, must name a subroutine start that exists, and the
                                    // number must match exactly one start.
                                    for (int num10 = 1; num10 < commands.Length; num10++)
                                    {
                                        if (!(commands[num10] is DJ_CallSub dj_CallSub))
                                        {
                                            continue;
                                        }

                                        if (text5.FindAll(x => x.Num == dj_CallSub.Num).Count == 0)
                                        {
                                            throw new ArgumentException(new Message($"机程行号：{num10}，指令：子程序调用，所调用的子程序不存在。", $"Line: {num10},Cmd: Sub Call,Subroutine does not exist.", $"机程行号：{num10}，指令：子程序调用，所调用的子程序不存在。").String);
                                        }

                                        if (text5.FindAll(x => x.Num == dj_CallSub.Num).Count > 1)
                                        {
                                            throw new ArgumentException(new Message($"机程行号：{num10}，指令：子程序调用，所调用的子程序编号存在重复。", $"Line: {num10},Cmd: Sub Call,Subroutine №repeat exists.", $"机程行号：{num10}，指令：子程序调用，所调用的子程序编号存在重复。").String);
                                        }
                                    }

                                    // A subroutine still open after the last row has no end, even
                                    // though the end count test may have passed.
                                    if (flag3)
                                    {
                                        throw new ArgumentException(new Message("程序有子程序开始，但是子程序没有结尾。", "Program exist sub start, but subroutine has no ending.", "程序有子程序开始，但是子程序没有结尾。").String);
                                    }

                                    // Leaves the init case. The walk then continues at row 1 with
                                    // all state variables still at their starting values.
                                    break;
                                }
                            }
                        // Changing the move selection is allowed only outside a move block and
                        // only while the smooth setting is off.
                        case DJ_SetMoveSelect dJ_SetMoveSelect:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：设置移动方式，移动程序起点后设置移动方式。", $"Line: {i},Cmd: Set Move Select,Set Move Select after move start.", $"机程行号：{i}，指令：设置移动方式，移动程序起点后设置移动方式。").String);
                                }

                                if (flag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：设置移动方式，平滑移动状态下设置移动方式。", $"Line: {i},Cmd: Set Move Select,Set Move Select under smooth state.", $"机程行号：{i}，指令：设置移动方式，平滑移动状态下设置移动方式。").String);
                                }

                                break;
                            }
                        // The smooth setting is taken before the open-block test, so it still
                        // changes even when this row then throws. Move commands are rejected
                        // inside an open block.
                        case DJ_Move dj_Move:
                            flag = dj_Move.Smooth;
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：移动方式设置，移动未结束时设置移动方式。", $"Line: {i},Cmd: Move Select, Move has not ended when Move Select.", $"机程行号：{i}，指令：移动方式设置，移动未结束时设置移动方式。").String);
                            }

                            break;
                        // Opens a move block. Nested starts throw. The start coordinates seed the
                        // running point that later segments and the centre-arc check build on.
                        case DJ_Start dj_Start:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：移动开始，移动未结束时移动开始。", $"Line: {i},Cmd: Move Start,Move start when move has not ended.", $"机程行号：{i}，指令：移动开始，移动未结束时移动开始。").String);
                                }

                                startFlag = true;
                                point.X = dj_Start.X;
                                point.Y = dj_Start.Y;
                                point.Z = dj_Start.Z;
                                break;
                            }
                        // Closes the move block, and throws if the last segment left smooth on.
                        // Pending port commands whose counts were not fully used are dropped here,
                        // so they never carry into the next block. An end with no open block
                        // passes and only resets this state.
                        case DJ_End _:
                            {
                                if (flag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：移动结束，移动未结束时移动开始。", $"Line: {i},Cmd: Move End,Move start when move has not ended.", $"机程行号：{i}，指令：移动结束，移动未结束时移动开始。").String);
                                }

                                text.Clear();
                                text2.Clear();
                                startFlag = false;
                                break;
                            }
                        // A straight segment needs an open block and uses up one count from every
                        // pending input and output command. The smooth setting is recorded before
                        // the open-block test.
                        case DJ_Line dj_Line:
                            {
                                flag = dj_Line.Smooth;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：移动直线，移动未开始时移动直线。", $"Line: {i},Cmd: Move Line,Move not started when Move Line.", $"机程行号：{i}，指令：移动直线，移动未开始时移动直线。").String);
                                }

                                if (text.Count > 0)
                                {
                                    // A count above one is lowered, and a count of one removes the
                                    // entry. After a removal the index steps back, so the entry
                                    // that shifted into this slot is not skipped. For example,
                                    // counts [2, 1] become [1] after one line and [] after
                                    // another. Reading, changing and storing back works whether
                                    // the element is a value type or a reference type.
                                    for (int num15 = 0; num15 < text.Count; num15++)
                                    {
                                        if (text[num15].LineCount > 1)
                                        {
                                            DJ_Actuate value4 = text[num15];
                                            value4.LineCount--;
                                            text[num15] = value4;
                                        }
                                        else
                                        {
                                            text.Remove(text[num15]);
                                            num15--;
                                        }
                                    }
                                }

                                // The same countdown for pending output commands, so one segment
                                // uses up one count from each list.
                                if (text2.Count > 0)
                                {
                                    for (int num16 = 0; num16 < text2.Count; num16++)
                                    {
                                        if (text2[num16].LineCount > 1)
                                        {
                                            DJ_Out value5 = text2[num16];
                                            value5.LineCount--;
                                            text2[num16] = value5;
                                        }
                                        else
                                        {
                                            text2.Remove(text2[num16]);
                                            num16--;
                                        }
                                    }
                                }

                                // The segment's endpoint becomes the start of the next segment.
                                point.X = dj_Line.X;
                                point.Y = dj_Line.Y;
                                point.Z = dj_Line.Z;
                                break;
                            }
                        // A multi-point line needs an open block and uses up one count per
                        // position.
                        case DJ_Lines dj_Lines:
                            {
                                flag = dj_Lines.Smooth;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：移动垂直直线，移动未开始时移动垂直直线。", $"Line: {i},Cmd: Move Vertical Line,Move not started when Move Vertical Line.", $"机程行号：{i}，指令：移动垂直直线，移动未开始时移动垂直直线。").String);
                                }

                                // An empty position list changes nothing except the smooth
                                // setting. No counts are used up and the running point stays put.
                                if (dj_Lines.Position.Count > 0)
                                {
                                    if (text.Count > 0)
                                    {
                                        for (int num17 = 0; num17 < text.Count; num17++)
                                        {
                                            // The count is compared with the number of positions.
                                            // For example, a count of 5 with three positions
                                            // leaves 2, and a count of 3 with three positions
                                            // removes the entry. A count of 2 with three positions
                                            // throws, because the port command would end partway
                                            // through this command.
                                            if (text[num17].LineCount > dj_Lines.Position.Count)
                                            {
                                                DJ_Actuate value6 = text[num17];
                                                value6.LineCount -= (uint)dj_Lines.Position.Count;
                                                text[num17] = value6;
                                            }
                                            else if (text[num17].LineCount == dj_Lines.Position.Count)
                                            {
                                                text.Remove(text[num17]);
                                                num17--;
                                            }
                                            else
                                            {
                                                throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[10]}，不满足Cmd {CmdMessages.String[10]}过程行数为{DisLanguage.LineCountMessage.String}。执行有问题。", $"Line: {i},{CmdMessages.String[10]},Dissatisfaction Cmd {CmdMessages.String[10]} process line number is {DisLanguage.LineCountMessage.String}. Execution has problem.", $"机程行号：{i}，{CmdMessages.String[10]}，不满足Cmd {CmdMessages.String[10]}过程行数为{DisLanguage.LineCountMessage.String}。执行有问题。").String);
                                            }
                                        }
                                    }

                                    // Output commands follow the same rule: lowered, removed or
                                    // rejected depending on how their count compares with the
                                    // number of positions.
                                    if (text2.Count > 0)
                                    {
                                        for (int num18 = 0; num18 < text2.Count; num18++)
                                        {
                                            if (text2[num18].LineCount > dj_Lines.Position.Count)
                                            {
                                                DJ_Out value7 = text2[num18];
                                                value7.LineCount -= (uint)dj_Lines.Position.Count;
                                                text2[num18] = value7;
                                            }
                                            else if (text2[num18].LineCount == dj_Lines.Position.Count)
                                            {
                                                text2.Remove(text2[num18]);
                                                num18--;
                                            }
                                            else
                                            {
                                                throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[11]}，不满足Cmd {CmdMessages.String[11]}过程行数为{DisLanguage.LineCountMessage.String}。执行有问题。", $"Line: {i},{CmdMessages.String[11]},Dissatisfaction Cmd {CmdMessages.String[11]} process line number is {DisLanguage.LineCountMessage.String}. Execution has problem.", $"机程行号：{i}，{CmdMessages.String[11]}，不满足Cmd {CmdMessages.String[11]}过程行数为{DisLanguage.LineCountMessage.String}。执行有问题。").String);
                                            }
                                        }
                                    }

                                    // The last position becomes the running point.
                                    point.X = dj_Lines.Position[dj_Lines.Position.Count - 1].X;
                                    point.Y = dj_Lines.Position[dj_Lines.Position.Count - 1].Y;
                                    point.Z = dj_Lines.Position[dj_Lines.Position.Count - 1].Z;
                                    break;
                                }

                                break;
                            }
                        // A group line uses Smooth_R for the smooth setting and needs an open
                        // block. Its endpoint comes from EndEx.
                        case DJ_GroupLine dj_GroupLine:
                            {
                                flag = dj_GroupLine.Smooth_R;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：组包直线，移动未开始时组包直线。", $"Line: {i},Cmd: Group Line,Move not started when Group Line.", $"机程行号：{i}，指令：组包直线，移动未开始时组包直线。").String);
                                }

                                // Group lines do not count down pending port commands, so any
                                // input or output command still pending at this row throws.
                                if (text.Count > 0)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[10]}，指令：组包直线，Cmd {CmdMessages.String[10]}过程行数未统计使用。", $"Line: {i},{CmdMessages.String[10]},Cmd: Group Line,Cmd {CmdMessages.String[10]} process line number not statistic use.", $"机程行号：{i}，{CmdMessages.String[10]}，指令：组包直线，Cmd {CmdMessages.String[10]}过程行数未统计使用。").String);
                                }

                                if (text2.Count > 0)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[11]}，指令：组包直线，Cmd {CmdMessages.String[11]}过程行数未统计使用。", $"Line: {i},{CmdMessages.String[11]},Cmd: Group Line,Cmd {CmdMessages.String[11]} process line number not statistic use.", $"机程行号：{i}，{CmdMessages.String[11]}，指令：组包直线，Cmd {CmdMessages.String[11]}过程行数未统计使用。").String);
                                }

                                point.X = dj_GroupLine.EndEx.X;
                                point.Y = dj_GroupLine.EndEx.Y;
                                point.Z = dj_GroupLine.EndEx.Z;
                                break;
                            }
                        // A dot needs no open move block, the smooth setting off, and both pending
                        // lists empty.
                        case DJ_Dot _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：点动作，未结束移动时点动作。", $"Line: {i},Cmd: Dot,Not ended when Dot.", $"机程行号：{i}，指令：点动作，未结束移动时点动作。").String);
                            }

                            if (flag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：点动作，平滑状态下点动作。", $"Line: {i},Cmd: Dot,Tip movement under smooth condition.", $"机程行号：{i}，指令：点动作，平滑状态下点动作。").String);
                            }

                            if (text.Count > 0)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[10]}，指令：点动作，Cmd {CmdMessages.String[10]}过程行数未统计使用。", $"Line: {i},{CmdMessages.String[10]},Cmd: Dot,Cmd {CmdMessages.String[10]} process line number not statistic use.", $"机程行号：{i}，{CmdMessages.String[10]}，指令：点动作，Cmd {CmdMessages.String[10]}过程行数未统计使用。").String);
                            }

                            if (text2.Count > 0)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，{CmdMessages.String[11]}，指令：点动作，Cmd {CmdMessages.String[11]}过程行数未统计使用。", $"Line: {i},{CmdMessages.String[11]},Cmd: Dot,Cmd {CmdMessages.String[11]} process line number not statistic use.", $"机程行号：{i}，{CmdMessages.String[11]}，指令：点动作，Cmd {CmdMessages.String[11]}过程行数未统计使用。").String);
                            }

                            break;
                        // The unsigned subtraction is true only for modes whose numeric values are
                        // 4, 5 or 6. Lower values wrap to large unsigned numbers: mode 3 gives
                        // (uint)(-1) and fails the test. For those three modes a LineCount above 1
                        // throws. Only commands with Num at most zero join the pending list;
                        // others are not counted down.
                        case DJ_Actuate dJ_Actuate:
                            {
                                GROUP_COMPARE_MODE mode4 = dJ_Actuate.Mode;
                                if ((uint)(mode4 - 4) <= 2u && dJ_Actuate.LineCount > 1)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：输入端口操作，输入端口操作数量为{dJ_Actuate.LineCount}，输入端口操作数量应小于等于{DisLanguage.LineCountMessage.String}。", $"Line: {i},Cmd: Input Port,Input port operation quantity is{dJ_Actuate.LineCount}.Input port operation quantities should be less than or equal {DisLanguage.LineCountMessage.String}.", $"机程行号：{i}，指令：输入端口操作，输入端口操作数量为{dJ_Actuate.LineCount}，输入端口操作数量应小于等于{DisLanguage.LineCountMessage.String}。").String);
                                }

                                if (dJ_Actuate.Num <= 0)
                                {
                                    text.Add(dJ_Actuate);
                                }

                                break;
                            }
                        // Output commands follow the same mode and count rule as input commands,
                        // and go into the output pending list when Num is at most zero.
                        case DJ_Out dJ_Out:
                            {
                                GROUP_COMPARE_MODE mode5 = dJ_Out.Mode;
                                if ((uint)(mode5 - 4) <= 2u && dJ_Out.LineCount > 1)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：输出端口操作，输出端口操作数量为{dJ_Out.LineCount}，输出端口操作数量应小于等于{DisLanguage.LineCountMessage.String}。", $"Line: {i},Cmd: Output Port,Output port operation quantity is{dJ_Out.LineCount}.Output port operation quantities should be not more than {DisLanguage.LineCountMessage.String}.", $"机程行号：{i}，指令：输出端口操作，输出端口操作数量为{dJ_Out.LineCount}，输出端口操作数量应小于等于{DisLanguage.LineCountMessage.String}。").String);
                                }

                                if (dJ_Out.Num <= 0)
                                {
                                    text2.Add(dJ_Out);
                                }

                                break;
                            }
                        // Only the smooth setting is checked. A delay inside a non-smooth open
                        // move block passes.
                        case DJ_Delay _:
                            if (flag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：延时，平滑状态下延时。", $"Line: {i},Cmd:Delay,Tip movement under smooth condition.", $"机程行号：{i}，指令：延时，平滑状态下延时。").String);
                            }

                            break;
                        // An arc through a pass point needs an open block. It counts down pending
                        // commands by one, like a straight line, and moves the running point to
                        // the arc's endpoint.
                        case DJ_Arc_Pass dj_Arc_Pass:
                            {
                                flag = dj_Arc_Pass.Smooth;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：通过圆弧移动，移动未开始时移动直线。", $"Line: {i},Cmd: Move Arc Through,Moving arc is not started when moving line.", $"机程行号：{i}，指令：通过圆弧移动，移动未开始时移动圆弧。").String);
                                }

                                if (text.Count > 0)
                                {
                                    for (int num11 = 0; num11 < text.Count; num11++)
                                    {
                                        if (text[num11].LineCount > 1)
                                        {
                                            DJ_Actuate value2 = text[num11];
                                            value2.LineCount--;
                                            text[num11] = value2;
                                        }
                                        else
                                        {
                                            text.Remove(text[num11]);
                                            num11--;
                                        }
                                    }
                                }

                                if (text2.Count > 0)
                                {
                                    for (int num12 = 0; num12 < text2.Count; num12++)
                                    {
                                        if (text2[num12].LineCount > 1)
                                        {
                                            DJ_Out value3 = text2[num12];
                                            value3.LineCount--;
                                            text2[num12] = value3;
                                        }
                                        else
                                        {
                                            text2.Remove(text2[num12]);
                                            num12--;
                                        }
                                    }
                                }

                                point.X = dj_Arc_Pass.X;
                                point.Y = dj_Arc_Pass.Y;
                                point.Z = dj_Arc_Pass.Z;
                                break;
                            }
                        // A centre arc needs an open block. The running point, the arc endpoint
                        // and the centre are projected onto z = 0 and passed to DJ_Arc_Cen.Check.
                        // A failing check throws with the error that the end equals the centre.
                        // Right after a move start, the running point is the start position.
                        case DJ_Arc_Cen dj_Arc_Cen:
                            {
                                flag = dj_Arc_Cen.Smooth;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：圆心所在平面匀速圆弧移动，移动未开始时移动直线。", $"Line: {i},Cmd: Move Arc Center,Moving arc is not started when moving line.", $"机程行号：{i}，指令：圆心所在平面匀速圆弧移动，移动未开始时移动圆弧。").String);
                                }

                                YKS_POINT3 p = new YKS_POINT3(point.X, point.Y, 0.0);
                                YKS_POINT3 p2 = new YKS_POINT3(dj_Arc_Cen.X, dj_Arc_Cen.Y, 0.0);
                                YKS_POINT3 p3 = new YKS_POINT3(dj_Arc_Cen.Cen.X, dj_Arc_Cen.Cen.Y, 0.0);
                                if (!DJ_Arc_Cen.Check(p, p2, p3))
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：圆心所在平面匀速圆弧移动，行「X」、「Y」坐标等于行「I」、「J」坐标（终点等于圆心）。", $"Line: {i},Cmd: Move Arc Center,Line X=Line I, Line Y=Line J (end point equals to center point).", $"机程行号：{i}，指令：圆心所在平面匀速圆弧移动，行「X」、「Y」坐标等于行「I」、「J」坐标（终点等于圆心）。").String);
                                }

                                // One count is used up per centre arc, using the same
                                // remove-and-step-back loop as straight lines.
                                if (text.Count > 0)
                                {
                                    for (int num13 = 0; num13 < text.Count; num13++)
                                    {
                                        if (text[num13].LineCount > 1)
                                        {
                                            DJ_Actuate value = text[num13];
                                            value.LineCount--;
                                            text[num13] = value;
                                        }
                                        else
                                        {
                                            text.Remove(text[num13]);
                                            num13--;
                                        }
                                    }
                                }

                                if (text2.Count > 0)
                                {
                                    for (int num14 = 0; num14 < text2.Count; num14++)
                                    {
                                        if (text2[num14].LineCount > 1)
                                        {
                                            DJ_Out value2 = text2[num14];
                                            value2.LineCount--;
                                            text2[num14] = value2;
                                        }
                                        else
                                        {
                                            text2.Remove(text2[num14]);
                                            num14--;
                                        }
                                    }
                                }

                                // The arc endpoint becomes the running point, including its Z
                                // coordinate, which the projection above ignored.
                                point.X = dj_Arc_Cen.X;
                                point.Y = dj_Arc_Cen.Y;
                                point.Z = dj_Arc_Cen.Z;
                                break;
                            }
                        // A curve needs an open block. Unlike the multi-point line, it uses up one
                        // count per curve however many positions it has: a count of 2 with a
                        // five-position curve leaves 1. An empty position list uses up nothing and
                        // leaves the point unchanged.
                        case DJ_Curve dj_Curve:
                            {
                                flag = dj_Curve.Smooth;
                                if (!startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：样条曲线移动，移动未开始时移动直线。", $"Line: {i},Cmd: Move Curve,Moving of curve is not star.", $"机程行号：{i}，指令：样条曲线移动，移动未开始时移动直线」。").String);
                                }

                                if (dj_Curve.Position.Count > 0)
                                {
                                    if (text.Count > 0)
                                    {
                                        for (int num19 = 0; num19 < text.Count; num19++)
                                        {
                                            if (text[num19].LineCount > 1)
                                            {
                                                DJ_Actuate value8 = text[num19];
                                                value8.LineCount--;
                                                text[num19] = value8;
                                            }
                                            else
                                            {
                                                text.Remove(text[num19]);
                                                num19--;
                                            }
                                        }
                                    }

                                    if (text2.Count > 0)
                                    {
                                        for (int num20 = 0; num20 < text2.Count; num20++)
                                        {
                                            if (text2[num20].LineCount > 1)
                                            {
                                                DJ_Out value9 = text2[num20];
                                                value9.LineCount--;
                                                text2[num20] = value9;
                                            }
                                            else
                                            {
                                                text2.Remove(text2[num20]);
                                                num20--;
                                            }
                                        }
                                    }

                                    // The curve's last position becomes the running point.
                                    point.X = dj_Curve.Position[dj_Curve.Position.Count - 1].X;
                                    point.Y = dj_Curve.Position[dj_Curve.Position.Count - 1].Y;
                                    point.Z = dj_Curve.Position[dj_Curve.Position.Count - 1].Z;
                                    break;
                                }

                                break;
                            }
                        // Axis wait and axis trigger commands are accepted only when this.Dis has
                        // at least one axis extension configured. Neither checks the move block or
                        // the smooth setting.
                        case DJ_AxisWait _:
                            if (this.Dis.AxisExt.Count == 0)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：多轴等待，无多轴扩展。", $"Line: {i},Cmd: Axis Wait,No axis Extern.", $"机程行号：{i}，指令：多轴等待，无多轴扩展。").String);
                            }

                            break;
                        case DJ_AxisRun _:
                            if (this.Dis.AxisExt.Count == 0)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：多轴触发，无多轴扩展。", $"Line: {i},Cmd: Axis Trigger,No axis Extern.", $"机程行号：{i}，指令：多轴触发，无多轴扩展。").String);
                            }

                            break;
                        // Vision, AOI and altimetry commands each need no open move block and the
                        // smooth setting off.
                        case DJ_Vision _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：视觉拍照，移动未结束时视觉拍照。", $"Line: {i},Cmd: Vision,Vision when move has not ended.", $"机程行号：{i}，指令：视觉拍照，移动未结束时视觉拍照。").String);
                            }

                            if (flag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：视觉拍照，平滑状态下视觉拍照。", $"Line: {i},Cmd: Vision,Tip movement under smooth condition.", $"机程行号：{i}，指令：视觉拍照，平滑状态下视觉拍照。").String);
                            }

                            break;
                        // Calculation rows are accepted anywhere, with no checks.
                        case DJ_Calculate _:
                            break;
                        case DJ_AOI _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：AOI计算，移动未结束时AOI计算。", $"Line: {i},Cmd: AOI,AOI calculation when move has not ended.", $"机程行号：{i}，指令：AOI计算，移动未结束时AOI计算。").String);
                            }

                            if (flag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：AOI计算，平滑状态下AOI计算。", $"Line: {i},Cmd: AOI,Tip movement under smooth condition.", $"机程行号：{i}，指令：AOI计算，平滑状态下AOI计算。").String);
                            }

                            break;
                        case DJ_Altimetry _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：高度检测，移动未结束时高度检测。", $"Line: {i},Cmd: Altimetry,Altimetry when move has not ended.", $"机程行号：{i}，指令：高度检测，移动未结束时高度检测。").String);
                            }

                            if (flag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：高度检测，平滑状态下高度检测。", $"Line: {i},Cmd: Altimetry,Tip movement under smooth condition.", $"机程行号：{i}，指令：高度检测，平滑状态下高度检测。").String);
                            }

                            break;
                        // An action needs only that no move block is open. The smooth setting is
                        // not checked for it.
                        case DJ_Action _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：动作，移动未结束时动作。", $"Line: {i},Cmd: Action,Action when move has not ended.", $"机程行号：{i}，指令：动作，移动未结束时动作。").String);
                            }

                            break;
                        // An array start needs no open block, must not be the last row, and cannot
                        // be followed immediately by an array end, which would leave an empty
                        // body. Pairing with its end was already checked in the init pass.
                        case DJ_Array _:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：多点动作，移动未结束时多点动作。", $"Line: {i},Cmd: Array,Array when move has not ended.", $"机程行号：{i}，指令：多点动作，移动未结束时多点动作。").String);
                                }

                                if (i == commands.Length - 1)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：多点动作，多点动作在程序结尾，无效果。", $"Line: {i},Cmd: Array,Array is in the program end,no effect.", $"机程行号：{i}，指令：多点动作，多点动作在程序结尾，无效果。").String);
                                }

                                if (commands[i + 1] is DJ_ArrayEnd)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：多点动作，多点动作后面紧跟的机程是多点动作结束，无作用。", $"Line: {i},Cmd: Array,The following program of the array is the array ending,no effect.", $"机程行号：{i}，指令：多点动作，多点动作后面紧跟的机程是多点动作结束，无作用。").String);
                                }

                                break;
                            }
                        // A follow start has the same placement rules as an array start: no open
                        // block, not the last row, and not followed immediately by an array end.
                        case DJ_ArrayFollow _:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：跟随动作，移动未结束时多点动作。", $"Line: {i},Cmd: Follow,Array when move has not ended.", $"机程行号：{i}，指令：跟随动作，移动未结束时多点动作。").String);
                                }

                                if (i == commands.Length - 1)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：跟随动作，多点动作在程序结尾，无效果。", $"Line: {i},Cmd: Follow,Array is in the program end,no effect.", $"机程行号：{i}，指令：跟随动作，多点动作在程序结尾，无效果。").String);
                                }

                                if (commands[i + 1] is DJ_ArrayEnd)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：跟随动作，多点动作后面紧跟的机程是多点动作结束，无作用。", $"Line: {i},Cmd: Follow,The following program of the array is the array ending,no effect.", $"机程行号：{i}，指令：跟随动作，多点动作后面紧跟的机程是多点动作结束，无作用。").String);
                                }

                                break;
                            }
                        // An array end is accepted only outside a move block.
                        case DJ_ArrayEnd _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：多点动作结束，移动未结束时多点动作前往。", $"Line: {i},Cmd: Array End,Array goto when move has not ended.", $"机程行号：{i}，指令：多点动作结束，移动未结束时多点动作前往。").String);
                            }

                            break;
                        // A jump needs no open block, and its target must lie below the current
                        // row, so the walk always moves forward. i is set one row before the
                        // target so the loop's increment lands on it. For example, a jump at row 5
                        // to row 9 sets i to 8 and the next row checked is 9. Skipped rows are not
                        // checked, and a target past the last row ends the walk.
                        case DJ_Goto dj_Goto:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：动作跳转，移动未结束时动作跳转。", $"Line: {i},Cmd: Goto,Goto when move has not ended.", $"机程行号：{i}，指令：动作跳转，移动未结束时动作跳转。").String);
                                }

                                if (dj_Goto.Goto <= i)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：动作跳转，动作跳转的行号设置不合理，超过偏移范围或小于目前行。", $"Line: {i},Cmd: Goto,The line number of the move jump is set unreasonable,exceeding the offset range or less than the current line.", $"机程行号：{i}，指令：动作跳转，动作跳转的行号设置不合理，超过偏移范围或小于目前行。").String);
                                }

                                i = dj_Goto.Goto - 1;
                                break;
                            }
                        // In the walk, a subroutine start needs a program end earlier in the walk,
                        // no open block, and at least one row after it that is not a subroutine
                        // end. Its number becomes the enclosing subroutine for the self-call test.
                        case DJ_Sub dj_Sub:
                            {
                                if (!subFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序开始，机程程序未进行初始化，请先检查程序。", $"Line: {i},Cmd: Sub Start,The machine program is not initialized, please check the program first.", $"机程行号：{i}，指令：子程序开始，机程程序未进行初始化，请先检查程序。").String);
                                }

                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序开始，移动未结束时进行子程序调用。", $"Line: {i},Cmd: Sub Start,Sub call when move has not ended.", $"机程行号：{i}，指令：子程序开始，移动未结束时进行子程序调用。").String);
                                }

                                if (i == commands.Length - 1)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序开始，返回主程序机程存在，请于程序结尾添加返回主程序指令。", $"Line: {i},Cmd: Sub Start,No line to return to the main program,please add the return main program command to the program ending.", $"机程行号：{i}，指令：子程序开始，返回主程序机程存在，请于程序结尾添加返回主程序指令。").String);
                                }

                                if (commands[i + 1] is DJ_SubEnd)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序开始，子程序仅有起始。", $"Line: {i},Cmd: Sub Start,Sub program has only start.", $"机程行号：{i}，指令：子程序开始，子程序仅有起始。").String);
                                }

                                subIndex = dj_Sub.Num;
                                break;
                            }
                        // A subroutine end is accepted only outside a move block, and leaves the
                        // walk outside any subroutine.
                        case DJ_SubEnd _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序结束，移动未结束时子程序返回。", $"Line: {i},Cmd: Sub End,Subroutine return when the movement is not completed.", $"机程行号：{i}，指令：子程序结束，移动未结束时子程序返回。").String);
                            }

                            subIndex = -1;
                            break;
                        // A call needs no open block and throws when it names the enclosing
                        // subroutine. Calls between different subroutines are only checked for
                        // existence in the init pass.
                        case DJ_CallSub dj_CallSub:
                            {
                                if (startFlag)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序调用，移动未结束时进行子程序调用。", $"Line: {i},Cmd: Sub Call,Sub call when move has not ended.", $"机程行号：{i}，指令：子程序调用，移动未结束时进行子程序调用。").String);
                                }

                                if (subIndex == dj_CallSub.Num)
                                {
                                    throw new ArgumentException(new Message($"机程行号：{i}，指令：子程序调用，子程序调用当前子程序形成死循环。", $"Line: {i},Cmd: Sub Call,The sub call to the current subroutine forms an infinite loop.", $"机程行号：{i}，指令：子程序调用，子程序调用当前子程序形成死循环。").String);
                                }

                                break;
                            }
                        // A program end needs no open block and marks that later subroutine starts
                        // are allowed.
                        case DJ_ProEnd _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：程序结尾，移动未结束时程序结束。", $"Line: {i},Cmd: Program End,The program ends when the movement is not completed.", $"机程行号：{i}，指令：程序结尾，移动未结束时程序结束。").String);
                            }

                            subFlag = true;
                            break;
                        // Clear, dot-parameter and back-parameter commands each need only that no
                        // move block is open.
                        case DJ_Clear _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：清除缓存，移动未结束时清除缓存。", $"Line: {i},Cmd: Clear,Clear cache when move has not ended.", $"机程行号：{i}，指令：清除缓存，移动未结束时清除缓存。").String);
                            }

                            break;
                        case DJ_DotParameter _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：点胶参数设置，移动未结束时设置点胶参数。", $"Line: {i},Cmd: Dot Parameter,Set the dispensing parameters when the movement is not completed.", $"机程行号：{i}，指令：点胶参数设置，移动未结束时设置点胶参数。").String);
                            }

                            break;
                        case DJ_BackParameter _:
                            if (startFlag)
                            {
                                throw new ArgumentException(new Message($"机程行号：{i}，指令：点胶后台参数设置，移动未结束时设置点胶参数。", $"Line: {i},Cmd: Back Parameter,Set the dispensing parameters when the movement is not completed.", $"机程行号：{i}，指令：点胶后台参数设置，移动未结束时设置点胶参数。").String);
                            }

                            break;
                    }
                }

                // A move block still open after the last row throws, reporting the last index as
                // the row.
                if (startFlag)
                {
                    throw new ArgumentException(new Message($"机程行号：{commands.Length - 1}，指令：无，结尾程序，移动未结束。", $"Line: {commands.Length - 1},Cmd: No ,Ending program, moving not ended", $"机程行号：{commands.Length - 1}，指令：无，结尾程序，移动未结束。").String);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, not only the rule failures thrown above, ends the check with its
                // message stored in errInfo.
                errInfo = ex.Message;
                // The dialog is optional and uses the control's containing form from FindForm as
                // owner. The result is false either way.
                if (bShowError)
                {
                    MessageBox.Show(FindForm(), new Message(ex.Message), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }

                return false;
            }
        }
    }
}
