/*
 * Converts tool orientation angles into motion directions, runs the update pass of one dispensing
 * station, handles stop, pause and resume, and maps program tree nodes to and from command
 * objects. PosAng2PosDir turns an (a, c) angle pair into a unit direction. AxisZ_Raise and
 * AxisZ_ArriveTo move a point along that direction after turning c by 180 degrees. WorkEx1 copies
 * thread and busy state into the shared Bit_Base[GroupIndex] entry, consumes the RunEn request,
 * raises OnMoveOffsetChange when the jog offsets change, and mirrors the axis positions. Pause and
 * Resume share _outputStates, so valve outputs saved by Pause are written back by Resume.
 * GetObject and GetNode are the two directions of the mapping between TreeListNode names and DJ_
 * command classes.
 */
using Garretor.DXFParser;
using Garretor.Repository;
using IxroNix.Control;
using static IxroNix.Data.PLC;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using SharpDX.Mathematics;
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using YKCat2;
using static IxroNix.YKM.YK_Controler;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        #region 设备状态更新
        /// <summary>
        /// 沿点位姿态方向移动，使轴坐标Z到达指定高度
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public YKS_POINT6 AxisZ_ArriveTo(YKS_POINT6 startp, double coorZ)
        {
            // The target height is checked in the axis coordinates that Coord_to_Axis returns, but
            // the move itself is applied to startp in its own coordinates. Only the Z difference
            // passes from one to the other.
            YKS_POINT6 target = startp;

            // 1. 计算轴坐标Z与目标高度的差值
            YKS_POINT6 Point = Coord_to_Axis(startp);
            // This difference is measured in axis coordinates. It is divided by the Z part of the
            // tool direction, so that the move along the direction changes Z by the full amount.
            // At a tilt of 60 degrees, moving 20 along the direction changes coordinate Z by 10.
            var z_offset = coorZ - Point.z;

            // 2. 沿姿态方向移动该差值
            YKS_POINT6 dirRaise = Dispensing.PosAng2PosDir(new double[] { startp.a, (startp.c + 180) % 360 });
            // Worked example: with a = 0 the direction is (0, 0, 1), so target is startp moved
            // straight by z_offset in z. The tilt a must stay away from 90 degrees, where cos(a),
            // and so dirRaise.z, is about zero and the scale factor grows without bound. For a
            // above 90 the factor changes sign.
            target = startp + dirRaise * (z_offset / dirRaise.z);
            return target;
        }
        /// <summary>
        /// 沿点位姿态方向抬升指定长度
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static YKS_POINT6 AxisZ_Raise(YKS_POINT6 startp, double length)
        {
            // Turning c by 180 degrees negates the x and y parts that PosAng2PosDir returns and
            // leaves z as cos(a). The % operator keeps the sign of c, so c = -270 gives -90, which
            // sin and cos treat the same as 270.
            YKS_POINT6 dirRaise = PosAng2PosDir(new double[] { startp.a, (startp.c + 180) % 360 });
            // Worked example: a = 60 and c = 0 give c + 180 = 180 and a direction of about (0,
            // 0.866, 0.5), so a length of 10 moves y by about 8.66 and z by 5. A negative length
            // moves the point the opposite way along the same line.
            return startp + dirRaise * length;
        }
        /// <summary>
        /// 姿态角（度）转换为方向向量
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static YKS_POINT6 PosAng2PosDir(double[] posAng)
        {
            // posAng[0] is used as the tilt away from the z axis and posAng[1] as the turn about
            // that axis, both in degrees. The array needs at least two entries, or indexing
            // throws. For any angles x² + y² + z² = 1, so the result is a unit vector and a move
            // of length L covers a distance of L.
            double dirX = Math.Sin(posAng[0] * Math.PI / 180) * Math.Sin(posAng[1] * Math.PI / 180);
            double dirY = Math.Sin(posAng[0] * Math.PI / 180) * Math.Cos(posAng[1] * Math.PI / 180);
            double dirZ = Math.Cos(posAng[0] * Math.PI / 180);
            // The y part is negated on return. Worked example: a = 90 and c = 0 give dirX = 0 and
            // dirY = 1, so the result is about (0, -1, 0), with z only near zero because of
            // floating point.
            return new YKS_POINT6(dirX, -dirY, dirZ);
        }
        /// <summary>
        /// 工位运行
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WorkEx1()
        {
            #region 解算工站状态
            // The shared Bit_Base entry for this station is refreshed on every call, so whatever
            // reads IsAlive sees the state of _runThread as of the latest pass.
            YK_Controler.DisBase.Bit_Base[GroupIndex].IsAlive = _runThread.IsAlive;
            //获取工站状态
            GetState();
            // CurMark is set from Busy on every pass: running_mark while the station is busy,
            // otherwise -1.
            if (Busy)
            {
                CurMark = (int)GroupStatus.running_mark;
            }
            else
            {
                CurMark = -1;
            }
            #endregion
            #region 检测工站相关的PLC信号
            // RunEn works as a request flag. It is cleared only when Run() returns true, so a
            // refused start leaves it set and Run is tried again on the next call of WorkEx1.
            if (YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn)
            {
                //判断是否能运行
                if (Run())
                {
                    YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn = false;
                }
            }
            #endregion
            #region 点动数据监听及执行

            // Only element [1] of each MoveOffset array is compared with the cached
            // _initialRunOffset. A change in any one of X, Y or Z refreshes all three cached
            // values and raises OnMoveOffsetChange once.
            if (MoveOffset.X[1] != _initialRunOffset.X || MoveOffset.Y[1] != _initialRunOffset.Y || MoveOffset.Z[1] != _initialRunOffset.Z)
            {
                // The cache is updated before the event is raised. Later passes therefore raise
                // nothing until one of the three values changes again.
                _initialRunOffset.X = MoveOffset.X[1];
                _initialRunOffset.Y = MoveOffset.Y[1];
                _initialRunOffset.Z = MoveOffset.Z[1];
                //触发点动坐标变化事件
                OnMoveOffsetChange();
            }
            #endregion
            #region 工站平台位置实时更新
            // Only TableMode.IsTWoAxis and IsThreeAxis update positions. In the two-axis case
            // GroupPositionZ keeps its last value, and any other mode leaves all three values
            // untouched.
            switch (Mode)
            {
                case TableMode.IsTWoAxis:
                    {
                        GroupPositionX = AxisX.Position;
                        GroupPositionY = AxisY.Position;
                        break;
                    }
                case TableMode.IsThreeAxis:
                    {
                        GroupPositionX = AxisX.Position;
                        GroupPositionY = AxisY.Position;
                        GroupPositionZ = AxisZ.Position;
                        break;
                    }
            }
            #endregion
        }
        #endregion
        #region 停止
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Stop()
        {
            // Stopping only clears Busy: no controller call is made and the valve outputs stay as
            // they are. Pause and Resume return at once when Busy is false, so both do nothing
            // after Stop, and Stop itself does nothing when the station is not busy.
            if (!Busy) return;//防止误操作
            //加工标志取消
            Busy = false;
        }//停止
        #endregion
        #region 暂停
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Pause()
        {
            if (!Busy) return;
            // Outputs are switched off before the group is paused. A second Pause before Resume
            // saves the states that are already off, so Resume would then leave those valves off.
            if (Valve.Count > 0)
            {
                for (int i = 0; i < Valve.Count; i++)
                {
                    if (Valve[i] is YK_Y data)
                    {
                        // The valve state is saved before the output is switched off, so Resume
                        // can restore the same state. _outputStates is indexed like Valve, so it must
                        // hold at least Valve.Count entries, and the valve list must not change
                        // between pause and resume. Entries that are not YK_Y are neither saved
                        // nor switched off.
                        _outputStates[i] = data.Out;
                        data.Out = false;
                    }
                }
            }
            // The first argument to the controller is 0 and GroupIndex selects the group. The
            // result goes to ErrProcess with this operation's label; the valve states above have
            // been saved and switched off whatever that result is.
            YKE_RESULT_CODE result = ProCon.YKM_PauseGroup(0, GroupIndex);
            IxroNix.Data.PLC.ErrProcess("工站暂停", result);
        }//暂停
        #endregion
        #region 继续
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Resume()
        {
            // Resume reverses Pause in the opposite order: the saved valve states are written back
            // first, and the group is resumed after that.
            if (!Busy) return;
            if (Valve.Count > 0)
            {
                for (int i = 0; i < Valve.Count; i++)
                {
                    if (Valve[i] is YK_Y data)
                    {
                        // Each YK_Y entry gets the value saved at the same index. If Pause was
                        // never called while busy, this writes whatever _outputStates held before.
                        data.Out = _outputStates[i];
                    }
                }
            }
            // As in Pause, every controller result is passed to ErrProcess under this operation's
            // label.
            YKE_RESULT_CODE result = ProCon.YKM_ResumeGroup(0, GroupIndex);
            IxroNix.Data.PLC.ErrProcess("工站继续", result);
        }//继续
        #endregion
        #region 工具
        /// <summary>
        /// 给出节点返回指令对象
        /// </summary>
        /// <param name="Node"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetObject(TreeListNode Node, Dispensing Dis)
        {
            // Node.Name selects the command class. Some cases compare against fixed names, others
            // against text from StringTable or CmdMessages, and the cases are tried in order. Each
            // case builds a new object and returns it only if its ToObj accepts the node; a false
            // from ToObj falls through to the null return. Node must not be null, and a null Name
            // matches no case.
            switch (Node.Name)
            {
                case "INIT":
                    DJ_Init dJ_Init = new DJ_Init();
                    if (dJ_Init.ToObj(Node, Dis))
                    {
                        return dJ_Init;
                    }
                    break;
                case "SinglePointMove":
                    DJ_SetMoveSelect dJ_MoveSelect = new DJ_SetMoveSelect();
                    if (dJ_MoveSelect.ToObj(Node, Dis))
                    {
                        return dJ_MoveSelect;
                    }
                    break;
                // The guard calls StringTable.Get each time it is reached, so the match follows
                // the table's current text. If two cases yield the same text, the earlier case
                // wins.
                case string n30308 when n30308 == StringTable.Get(30308):
                    DJ_Move dJ_Move = new DJ_Move();
                    if (dJ_Move.ToObj(Node, Dis))
                    {
                        return dJ_Move;
                    }
                    break;
                case string n4346 when n4346 == StringTable.Get(4346):
                    DJ_Start dJ_Start = new DJ_Start();
                    if (dJ_Start.ToObj(Node, Dis))
                    {
                        return dJ_Start;
                    }
                    break;
                case "End":
                    DJ_End dJ_End = new DJ_End();
                    if (dJ_End.ToObj(Node, Dis))
                    {
                        return dJ_End;
                    }
                    break;
                case string n30320 when n30320 == StringTable.Get(30320):
                    DJ_Line dJ_Line = new DJ_Line();
                    if (dJ_Line.ToObj(Node, Dis))
                    {
                        return dJ_Line;
                    }
                    break;
                case string n30342 when n30342 == StringTable.Get(30342):
                    DJ_Lines dJ_Lines = new DJ_Lines();
                    if (dJ_Lines.ToObj(Node, Dis))
                    {
                        return dJ_Lines;
                    }
                    break;
                case string n30134 when n30134 == StringTable.Get(30134):
                    DJ_GroupLine GroupLine = new DJ_GroupLine();
                    // DJ_GroupLine builds from the node alone. Its ToObj gets no Dispensing
                    // instance, although GetNode passes one to its ToNode.
                    if (GroupLine.ToObj(Node))
                    {
                        return GroupLine;
                    }
                    break;
                case string n30332 when n30332 == StringTable.Get(30332):
                    DJ_Dot dJ_Dot = new DJ_Dot();
                    if (dJ_Dot.ToObj(Node, Dis))
                    {
                        return dJ_Dot;
                    }
                    break;
                case string n47436 when n47436 == StringTable.Get(47436):
                    DJ_DotParameter dJ_DotParameter = new DJ_DotParameter();
                    if (dJ_DotParameter.ToObj(Node, Dis))
                    {
                        return dJ_DotParameter;
                    }
                    break;
                case "Delay":
                    DJ_Delay dJ_Delay = new DJ_Delay();
                    // Delay, Actuate, Command, Input and AxisWait also build from the node alone,
                    // without the Dispensing instance.
                    if (dJ_Delay.ToObj(Node))
                    {
                        return dJ_Delay;
                    }
                    break;
                case "Actuate":
                    DJ_Actuate dJ_Actuate = new DJ_Actuate();
                    if (dJ_Actuate.ToObj(Node))
                    {
                        return dJ_Actuate;
                    }
                    break;
                case "Command":
                    DJ_Out dJ_Out = new DJ_Out();
                    if (dJ_Out.ToObj(Node))
                    {
                        return dJ_Out;
                    }
                    break;
                case "Input":
                    DJ_In dJ_In = new DJ_In();
                    if (dJ_In.ToObj(Node))
                    {
                        return dJ_In;
                    }
                    break;
                case "AxisWait":
                    DJ_AxisWait dJ_AxisWait = new DJ_AxisWait();
                    if (dJ_AxisWait.ToObj(Node))
                    {
                        return dJ_AxisWait;
                    }
                    break;
                case string n30156 when n30156 == StringTable.Get(30156):
                    DJ_Arc_Pass dJ_Arc_Pass = new DJ_Arc_Pass();
                    if (dJ_Arc_Pass.ToObj(Node, Dis))
                    {
                        return dJ_Arc_Pass;
                    }
                    break;
                case string n30176 when n30176 == StringTable.Get(30176):
                    DJ_Arc_Cen dJ_Arc_Cen = new DJ_Arc_Cen();
                    if (dJ_Arc_Cen.ToObj(Node, Dis))
                    {
                        return dJ_Arc_Cen;
                    }
                    break;
                case string n29684 when n29684 == StringTable.Get(29684):
                    DJ_Curve dJ_Curve = new DJ_Curve();
                    if (dJ_Curve.ToObj(Node, Dis))
                    {
                        return dJ_Curve;
                    }
                    break;
                case "AxisRun":
                    DJ_AxisRun dJ_AxisRun = new DJ_AxisRun();
                    if (dJ_AxisRun.ToObj(Node))
                    {
                        return dJ_AxisRun;
                    }
                    break;
                case string n63310 when n63310 == StringTable.Get(63310):
                    DJ_Vision dJ_Camera = new DJ_Vision();
                    if (dJ_Camera.ToObj(Node, Dis))
                    {
                        return dJ_Camera;
                    }
                    break;
                // This case matches the concatenation of two CmdMessages entries, not a single
                // table entry.
                case string nc when nc == CmdMessages.String[1] + CmdMessages.String[18]:
                    DJ_Calculate dJ_Calculate = new DJ_Calculate();
                    if (dJ_Calculate.ToObj(Node))
                    {
                        return dJ_Calculate;
                    }
                    break;
                case string n63326 when n63326 == StringTable.Get(63326):
                    DJ_AOI dJ_AOI = new DJ_AOI();
                    if (dJ_AOI.ToObj(Node,Dis))
                    {
                        return dJ_AOI;
                    }
                    break;
                case string n63336 when n63336 == StringTable.Get(63336):
                    DJ_Altimetry dJ_Altimetry = new DJ_Altimetry();
                    if (dJ_Altimetry.ToObj(Node, Dis))
                    {
                        return dJ_Altimetry;
                    }
                    break;
                case "Action":
                    DJ_Action dJ_Action = new DJ_Action();
                    if (dJ_Action.ToObj(Node, Dis))
                    {
                        return dJ_Action;
                    }
                    break;
                case "阵列点":
                    DJ_Array dJ_Array = new DJ_Array();
                    if (dJ_Array.ToObj(Node))
                    {
                        return dJ_Array;
                    }
                    break;
                case "点胶跟随阵列":
                    DJ_ArrayFollow dJ_ArrayFollow = new DJ_ArrayFollow();
                    if (dJ_ArrayFollow.ToObj(Node))
                    {
                        return dJ_ArrayFollow;
                    }
                    break;
                case string n47390 when n47390 == StringTable.Get(47390):
                    DJ_ArrayEnd dJ_ArrayEnd = new DJ_ArrayEnd();
                    if (dJ_ArrayEnd.ToObj(Node))
                    {
                        return dJ_ArrayEnd;
                    }
                    break;
                case string n9512 when n9512 == StringTable.Get(9512):
                    DJ_Goto dJ_Goto = new DJ_Goto();
                    if (dJ_Goto.ToObj(Node))
                    {
                        return dJ_Goto;
                    }
                    break;
                case string n81450 when n81450 == StringTable.Get(81450):
                    DJ_Pause dJ_Pause = new DJ_Pause();
                    if (dJ_Pause.ToObj(Node))
                    {
                        return dJ_Pause;
                    }
                    break;
                case string n81488 when n81488 == StringTable.Get(81488):
                    DJ_Sub dJ_Sub = new DJ_Sub();
                    if (dJ_Sub.ToObj(Node))
                    {
                        return dJ_Sub;
                    }
                    break;
                case string n81566 when n81566 == StringTable.Get(81566):
                    DJ_SubEnd dJ_SubEnd = new DJ_SubEnd();
                    if (dJ_SubEnd.ToObj(Node))
                    {
                        return dJ_SubEnd;
                    }
                    break;
                case string n63556 when n63556 == StringTable.Get(63556):
                    DJ_CallSub dJ_CallSub = new DJ_CallSub();
                    if (dJ_CallSub.ToObj(Node))
                    {
                        return dJ_CallSub;
                    }
                    break;
                case string n81582 when n81582 == StringTable.Get(81582):
                    DJ_ProEnd dJ_ProEnd = new DJ_ProEnd();
                    if (dJ_ProEnd.ToObj(Node))
                    {
                        return dJ_ProEnd;
                    }
                    break;
                case string n81464 when n81464 == StringTable.Get(81464):
                    DJ_Clear dJ_Clear = new DJ_Clear();
                    if (dJ_Clear.ToObj(Node))
                    {
                        return dJ_Clear;
                    }
                    break;
                case string n47464 when n47464 == StringTable.Get(47464):
                    DJ_LineSpeed dJ_LineSpeed = new DJ_LineSpeed();
                    if (dJ_LineSpeed.ToObj(Node))
                    {
                        return dJ_LineSpeed;
                    }
                    break;
                case string n47342 when n47342 == StringTable.Get(47342):
                    DJ_BackParameter dJ_BackParameter = new DJ_BackParameter();
                    if (dJ_BackParameter.ToObj(Node))
                    {
                        return dJ_BackParameter;
                    }
                    break;
                case "CMD12":
                    DJ_FlyVision dJ_FlyVision = new DJ_FlyVision();
                    if (dJ_FlyVision.ToObj(Node))
                    {
                        return dJ_FlyVision;
                    }
                    break;
                case string n32704 when n32704 == StringTable.Get(32704):
                    DJ_Label dJ_Label = new DJ_Label();
                    if (dJ_Label.ToObj(Node))
                    {
                        return dJ_Label;
                    }
                    break;
            }
            // Reached when no case matches the name, or when the chosen ToObj returned false.
            // Callers must handle a null result.
            return null;
        }
        /// <summary>
        /// 给出指令对象，返回指令实例
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TreeListNode GetNode(object obj, Dispensing Dis)
        {
            // The type tests run from top to bottom and the first match decides. If one DJ class
            // derives from another, the derived class must come first. Dis is passed only to the
            // ToNode overloads that take it.
            if (obj is DJ_Init init) return init.ToNode(Dis);
            else if (obj is DJ_SetMoveSelect moveSelect) return moveSelect.ToNode(Dis);
            else if (obj is DJ_Move move) return move.ToNode(Dis);
            else if (obj is DJ_Start start) return start.ToNode(Dis);
            else if (obj is DJ_End end) return end.ToNode(Dis);
            else if (obj is DJ_Line line) return line.ToNode(Dis);
            else if (obj is DJ_Lines lines) return lines.ToNode(Dis);
            else if (obj is DJ_GroupLine groupLine) return groupLine.ToNode(Dis);
            else if (obj is DJ_Dot dot) return dot.ToNode(Dis);
            else if (obj is DJ_Delay delay) return delay.ToNode();
            else if (obj is DJ_Actuate actuate) return actuate.ToNode(Dis);
            else if (obj is DJ_Out dJ_Out) return dJ_Out.ToNode(Dis);
            else if (obj is DJ_In dJ_In) return dJ_In.ToNode(Dis);
            else if (obj is DJ_AxisWait dJ_AxisWait) return dJ_AxisWait.ToNode(Dis);
            else if (obj is DJ_Arc_Pass dJ_Arc_Pass) return dJ_Arc_Pass.ToNode(Dis);
            else if (obj is DJ_Arc_Cen dJ_Arc_Cen) return dJ_Arc_Cen.ToNode(Dis);
            else if (obj is DJ_Curve dJ_Curve) return dJ_Curve.ToNode(Dis);
            else if (obj is DJ_AxisRun axisRun) return axisRun.ToNode(Dis);
            else if (obj is DJ_Vision vision) return vision.ToNode(Dis);
            else if (obj is DJ_Calculate calculate) return calculate.ToNode();
            else if (obj is DJ_AOI dJ_AOI) return dJ_AOI.ToNode(Dis);
            else if (obj is DJ_Altimetry dJ_Altimetry) return dJ_Altimetry.ToNode(Dis);
            else if (obj is DJ_Action dJ_Action) return dJ_Action.ToNode(Dis);
            else if (obj is DJ_Array dJ_Array) return dJ_Array.ToNode(Dis);
            else if (obj is DJ_ArrayFollow dJ_ArrayFollow) return dJ_ArrayFollow.ToNode();
            else if (obj is DJ_ArrayEnd dJ_ArrayEnd) return dJ_ArrayEnd.ToNode();
            else if (obj is DJ_Goto dJ_Goto) return dJ_Goto.ToNode();
            else if (obj is DJ_Pause dJ_Pause) return dJ_Pause.ToNode();
            else if (obj is DJ_Sub dJ_Sub) return dJ_Sub.ToNode();
            else if (obj is DJ_SubEnd dJ_SubEnd) return dJ_SubEnd.ToNode();
            else if (obj is DJ_CallSub dJ_CallSub) return dJ_CallSub.ToNode(Dis);
            else if (obj is DJ_ProEnd dJ_ProEnd) return dJ_ProEnd.ToNode();
            else if (obj is DJ_Clear dJ_Clear) return dJ_Clear.ToNode();
            else if (obj is DJ_DotParameter dJ_DotParameter) return dJ_DotParameter.ToNode(Dis);
            else if (obj is DJ_BackParameter dJ_BackParameter) return dJ_BackParameter.ToNode();
            else if (obj is DJ_LineSpeed dJ_LineSpeed) return dJ_LineSpeed.ToNode();
            else if (obj is DJ_Label dJ_Label) return dJ_Label.ToNode();
            else if (obj is DJ_FlyVision dJ_FlyVision) return dJ_FlyVision.ToNode(Dis);
            // A null obj, or an object of any type not tested above, falls through every test and
            // yields null.
            return null;
        }
        #endregion
    }
}
