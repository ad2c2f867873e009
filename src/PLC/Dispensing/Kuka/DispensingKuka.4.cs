/*
 * Turns a dispensing group's macro steps into KUKA robot program lines. Continue reads the enabled
 * child nodes of DataRow as command objects and checks their order. It calls each command's
 * handler with this instance, the file type and the command's index. In Dis mode it then appends
 * the text buffer eTgT2ZhvEA, ending in END, to a task file. Conti_PTP writes a speed line and a
 * LIN line to that buffer and moves StartDot to the end point. MathPos checks a coordinate against
 * the DJ_Init range and minimum change, and Continue's failures go to a per-group error log and
 * ALM_Code.
 */
using PLC.Control.Main;
using PLC.Dispensing;
using IxroNix.Dispensing.XiYin;
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static PLC.Control.Main.TreeListEx;
using static PLC.Dispensing.Kuka.DispensingKuka;
using static IxroNix.Dispensing.XiYin.DispensingXiYin;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// KUKA的宏转文件
        /// </summary>
        /// <param name="k"></param>
        /// <returns></returns>
        bool Continue(FileType k)
        {
            // Any exception from the order checks or from a command handler is caught below, so
            // the method returns false instead of throwing; lines already buffered are then not
            // written to the task file, because that write only happens after the loop.
            try
            {
                // An empty macro group is rejected before either list is cleared, so the previous
                // group's commands and lines are left as they were in that case.
                if (DataRow.Nodes.Count == 0) throw new ArgumentException("抛料任务宏步骤错误！");

                // 因为宏组是处理成用列表组装再整体加工的，当循环执行下一个组时，上一次列表必须清空
                Continue_Obj.Clear();
                // eTgT2ZhvEA is the output line buffer that the Dis branch writes at the end, so
                // it must start empty for each group just like the command list.
                eTgT2ZhvEA.Clear();

                // Disabled nodes are skipped entirely, so the index i used in error messages and
                // passed to handlers counts only enabled commands, not positions in the tree.
                for (int i = 0; i < DataRow.Nodes.Count; i++)
                    if (DataRow.Nodes[i].Enabled)
                        Continue_Obj.Add(GetObject(DataRow.Nodes[i], this));

                // qBPTYpSTI5 is true after a start command until the next end command; the checks
                // below use it to allow path moves only inside that segment and setup, dot and
                // array commands only outside it.
                qBPTYpSTI5 = false;
                // Because index 0 must be DJ_Init, every other command sits at i of 1 or more,
                // which keeps the Continue_Obj[i - 1] look-backs below in range.
                for (int i = 0; i < Continue_Obj.Count; i++)
                {
                    // 开始前必须要初始化信息
                    if (i == 0 && !(Continue_Obj[i] is DJ_Init))
                        throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 模板首个必须是初始化信息命令");

                    // 初始化
                    if (Continue_Obj[i] is DJ_Init data_init)
                    {
                        // A second DJ_Init later in the list is rejected here, so DJINIT is
                        // assigned at most once per group.
                        if (i > 0) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 初始化信息命令只能在首个使用");

                        DJINIT = data_init;
                        // DJINIT is stored on the instance before SetDispensing runs, so commands
                        // handled later in this loop can reach the group's initial settings
                        // through it.
                        DJINIT.SetDispensing(this, k, i);
                    }
                    // Move Axes 选项
                    else if (Continue_Obj[i] is DJ_SetMoveSelect jDJ_MoveSelect)
                    {
                        // Axis selection is accepted only while no start segment is open.
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 设置使用轴必须在模板最开始");

                        jDJ_MoveSelect.Operate(this, k, i);
                    }
                    // 走点
                    else if (Continue_Obj[i] is DJ_Move mDJ_Move)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 初始化信息命令必须在模板最开始");

                        mDJ_Move.PTP(this, k, i);
                    }
                    // 起点
                    else if (Continue_Obj[i] is DJ_Start sDJ_Start)
                    {
                        // A start while a segment is already open is refused, so segments cannot
                        // nest; the end branch clears the flag without checking it, so an end with
                        // no open segment is still accepted.
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 开始点只能使用一次");

                        qBPTYpSTI5 = true;
                        sDJ_Start.Operate(this, k, i);
                    }
                    // 终点
                    else if (Continue_Obj[i] is DJ_End dJ_End)
                    {
                        qBPTYpSTI5 = false;
                        dJ_End.End(this, k, i);
                    }
                    // 走直线，终点模式
                    else if (Continue_Obj[i] is DJ_Line lDJ_Line)
                    {
                        // The length check that follows requires at least one command after this
                        // one: with 5 commands, i = 3 passes (5 > 5 is false) but i = 4 fails (6 >
                        // 5), so a line move can never be the last entry.
                        if (!qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 终点命令必须在开始命令之后");

                        // DJ_Line这条指令，下个指令如果就是DJ_End则不应该执行
                        if ((i + 2) > Continue_Obj.Count)
                            throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 直线连接命令无下个命令");

                        lDJ_Line.Line_end(this, k, i);
                    }
                    // 走直线，连接模式
                    else if (Continue_Obj[i] is DJ_Lines lDJ_Lines)
                    {
                        if (!qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 终点命令必须在开始命令之后");

                        if ((i + 2) > Continue_Obj.Count)
                            throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 直线连接命令无下个命令");

                        lDJ_Lines.Line_contin(this, k, i);
                    }
                    // 单点抛料
                    else if (Continue_Obj[i] is DJ_Dot dDJ_Dot)
                    {
                        // Single dots are valid only outside a start/end segment.
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 定点命令必须在命令之前");

                        dDJ_Dot.Operate(this, k, i);
                    }
                    // 定时器
                    else if (Continue_Obj[i] is DJ_Delay dDJ_Delay)
                    {
                        // Delay has no placement rule and may appear inside or outside a segment.
                        dDJ_Delay.Operate(this, k, i);
                    }
                    // 下阀启停
                    else if (Continue_Obj[i] is DJ_Actuate dDJ_Actuate)
                    {
                        // Valve must hold at least one entry before a valve start/stop command is
                        // handled.
                        if (Valve.Count == 0)
                            throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 执行者信息未设置");

                        dDJ_Actuate.Start_Stop(this, k, i);
                    }
                    // 圆通过
                    else if (Continue_Obj[i] is DJ_Arc_Pass daDJ_Arc_Pass)
                    {
                        if (!qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 终点命令必须在开始命令之后");

                        if ((i + 2) > Continue_Obj.Count)
                            throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 直线连接命令无下个命令");

                        daDJ_Arc_Pass.Arc_Pass(this, k, i);
                    }
                    // 画弧形
                    else if (Continue_Obj[i] is DJ_Curve dDJ_Curve)
                    {
                        if (!qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 终点命令必须在开始命令之后");

                        if ((i + 2) > Continue_Obj.Count)
                            throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 直线连接命令无下个命令");

                        dDJ_Curve.Curve(this, k, i);
                    }
                    // 多点抛料 - 整体单轨迹
                    else if (Continue_Obj[i] is DJ_Array dDJ_Array)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列命令必须在命令之前");
                        // These look-backs refuse an array right after a start or an open path
                        // move (line, arc pass, curve); DJ_Lines is not among them.
                        if (Continue_Obj[i - 1] is DJ_Start) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时开始指令");
                        if (Continue_Obj[i - 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Lin直线指令");
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Circ圆通过命令");
                        if (Continue_Obj[i - 1] is DJ_Curve) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Arc画弧命令");
                        // i >= Count - 1 means this is the last command, so an array start needs
                        // at least one command after it: with 6 commands, i = 5 is rejected while
                        // i = 4 passes.
                        if (i >= Continue_Obj.Count - 1) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始命令之后没有轨迹，阵列命令无效");
                        if (Continue_Obj[i + 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始指令，下个轨迹指令不能为直线指令");
                        if (Continue_Obj[i + 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始指令，下个轨迹指令不能为圆通过命令");
                        if (Continue_Obj[i + 1] is DJ_Curve) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始指令，下个轨迹指令不能为弧线指令");
                        if (Continue_Obj[i + 1] is DJ_ArrayEnd) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始指令，下个轨迹指令不能为阵列结束指令");

                        // i is passed by ref, so the array handler can change the loop index; the
                        // for loop then increments whatever value it leaves.
                        dDJ_Array.Array(ref i, this, k);
                    }
                    // 多点抛料 - 独立跟随轨迹
                    else if (Continue_Obj[i] is DJ_ArrayFollow dDJ_ArrayFollow)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列命令必须在命令之前");
                        if (Continue_Obj[i - 1] is DJ_Start) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时开始指令");
                        if (Continue_Obj[i - 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Lin直线指令");
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Circ圆通过命令");
                        if (Continue_Obj[i - 1] is DJ_Curve) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Arc画弧命令");
                        if (i >= Continue_Obj.Count - 1) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后轨迹之后没有，阵列命令无效");
                        if (Continue_Obj[i + 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为直线指令");
                        if (Continue_Obj[i + 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为圆通过命令");
                        if (Continue_Obj[i + 1] is DJ_Curve) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为弧线指令");
                        if (Continue_Obj[i + 1] is DJ_ArrayEnd) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为阵列结束指令");

                        // As with DJ_Array, the handler may move i, and the loop carries on from
                        // the changed index.
                        dDJ_ArrayFollow.Array(ref i, this, k);
                    }
                    // 多点抛料 - 结束
                    else if (Continue_Obj[i] is DJ_ArrayEnd dDJ_ArrayEnd)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列结束命令必须在命令之前");
                        if (Continue_Obj[i - 1] is DJ_Start) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时开始指令");
                        if (Continue_Obj[i - 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Lin直线指令");
                        if (Continue_Obj[i - 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Circ圆通过命令");
                        if (Continue_Obj[i - 1] is DJ_Curve) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令不能时Arc画弧命令");
                        // An array end directly after the whole-path DJ_Array is rejected; after
                        // DJ_ArrayFollow this check does not apply.
                        if (Continue_Obj[i - 1] is DJ_Array) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 上一个命令时整体式阵列，本命令无效");
                        // The next-command checks run only when a next command exists, so an array
                        // end may be the final entry; unlike the array starts, a following curve
                        // is not refused here.
                        if (i < Continue_Obj.Count - 1)
                        {
                            if (Continue_Obj[i + 1] is DJ_Line) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为直线指令");
                            if (Continue_Obj[i + 1] is DJ_Arc_Pass) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列开始往后，下个轨迹指令不能为圆通过命令");
                        }

                        // i is passed by ref, so the end handler can also reposition the loop.
                        dDJ_ArrayEnd.Operate(ref i, this);
                    }
                    // 指点抛料参数
                    else if (Continue_Obj[i] is DJ_DotParameter dDJ_DotParameter)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列命令必须在命令之前");

                        // Dot parameters are loaded only outside a segment.
                        dDJ_DotParameter.Init(this);
                    }
                    // 退枪初始化
                    else if (Continue_Obj[i] is DJ_BackParameter dDJ_BackParameter)
                    {
                        if (qBPTYpSTI5) throw new ArgumentException("KUKA:枪组[" + i.ToString() + "] 阵列命令必须在命令之前");

                        // Retract parameters likewise may be loaded only outside a segment.
                        dDJ_BackParameter.Init(this);
                    }
                    // 指定线速度
                    else if (Continue_Obj[i] is DJ_LineSpeed dDJ_LineSpeed)
                    {
                        // Line speed has no placement check.
                        dDJ_LineSpeed.Operate(this);
                    }
                }

                // Only Dis mode writes output; other FileType values run the same checks and
                // handlers and return true without touching the task file.
                if (k == FileType.Dis)
                {
                    eTgT2ZhvEA.Add("END");

                    // AppendAllLines adds to the existing file rather than replacing it, so each
                    // successful Dis call appends this group's lines followed by its own END.
                    File.AppendAllLines(DisPath + "\\抛料任务.txt", eTgT2ZhvEA.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                // The exception is appended with a timestamp to an error file named by GroupIndex
                // under Base.AppDataPath, and ALM_Code records why false was returned.
                File.AppendAllText(Base.AppDataPath + "Error" + GroupIndex.ToString() + ".txt", DateTime.Now.ToString() + "\r\n" + ex.ToString() + "\r\n");
                ALM_Code = DJ_ALM.指令执行错误;
                return false;
            }
        }

        /// <summary>
        /// Returns true only when Val lies within plus or minus Range and differs from last by at
        /// least MaxDiff; e.g. with Range 500 and MaxDiff 0.5, Val 100.3 after last 100 gives false
        /// (0.3 &lt; 0.5), Val 101 gives true, and Val 600 gives false.
        /// </summary>
        bool MathPos(DJ_Init jDJ_Init, double Val, double last)
        {
            if (Val > jDJ_Init.Range) return false;
            if (Val < -jDJ_Init.Range) return false;
            if (Math.Abs(Val - last) < jDJ_Init.MaxDiff) return false;
            return true;
        }

        /// <summary>
        /// Writes a KRL LIN move with C_DIS approximation to EndDot, preceded by a $VEL.CP line
        /// when the speed changed, then makes EndDot the new StartDot.
        /// </summary>
        public void Conti_PTP(DJ_Position EndDot, int EndDelay, FileType ExType)
        {
            // Zero or negative speed is refused in every file type, before any line is written or
            // StartDot changes.
            if (EndDot.Vel <= 0) throw new ArgumentException("KUKA:模式执行不能使用V.C模式");

            if (ExType == FileType.Dis)
            {
                // IrmTKnElvQ holds the last speed written, so $VEL.CP is emitted only when
                // consecutive moves differ in speed; the value is written divided by 1000 with two
                // decimals.
                if (IrmTKnElvQ != EndDot.Vel)
                {
                    IrmTKnElvQ = EndDot.Vel;
                    eTgT2ZhvEA.Add(string.Format("$VEL.CP={0:f2}", IrmTKnElvQ / 1000));
                }

                // The pose text comes from XYZABC_ToString, given this instance and the ReverseAB
                // setting.
                eTgT2ZhvEA.Add("LIN " + EndDot.XYZABC_ToString(this, ReverseAB) + " C_DIS");
                // EndDelay is converted from milliseconds to seconds: 1500 writes WAIT SEC 1.500, and
                // 250 writes WAIT SEC 0.250.
                if (EndDelay > 0) eTgT2ZhvEA.Add(string.Format("WAIT SEC {0:f3}", EndDelay / 1000.0));
            }

            // StartDot is updated even when nothing is written, so in every file type the next
            // move starts from this end point; fields are copied one by one into the existing
            // StartDot.
            StartDot.Position.X = EndDot.Position.X;
            StartDot.Position.Y = EndDot.Position.Y;
            StartDot.Position.Z = EndDot.Position.Z;
            StartDot.A = EndDot.A;
            StartDot.B = EndDot.B;
            StartDot.C = EndDot.C;
            StartDot.Vel = EndDot.Vel;
            StartDot.Type = EndDot.Type;
            // MoveSelect comes from MoveOffset.Num, not from EndDot.
            StartDot.MoveSelect = MoveOffset.Num;
        }
    }
}
