using System;
using System.Linq;
using System.Runtime.CompilerServices;
using PLC.Control.Main.Language;
using PLC.Data;
using static PLC.Dispensing.Dis.Dispensing;
using YKCat2;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing
    {
        #region 结构体
        /// <summary>
        /// 等待附加轴
        /// </summary>
        public partial struct DJ_AxisWait
        {
            /// <summary>
            /// 根据类型,生成树节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis) => 
                new TreeListNode(CmdMessages.String[13],
                    string.Format("{0}{1}{2}", Msg.String[263] + CmdMessages.String[13] + ")", new Message(266, 17, 21, 25, 26).String, AxisNum), MyTreeListView.OperationType.None)
                {
                    // The icon index and the CmdMessages index used for the node name are both 13
                    // here; DJ_AxisRun uses 17 for both.
                    ImageIndex = 13,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("AxisNum",new Message(75,110,76,77,79).String,AxisNum,0,Dis.AxisExt.Count-1,-1,""),
                        new TreeListNode("ItemType",new Message(81,104,82,83,84).String,(int)ItemType,ItemType.GetType(), GetEnumNames<YKE_AXIS_ITEM_TYPE>()),
                        new TreeListNode("TrigMode",new Message(79,105,80,73,74).String,(int)TrigMode,TrigMode.GetType(), GetEnumNames<YKE_TRIG_MODE>()),
                        new TreeListNode("TrigValue",new Message(85,27,86,37,35).String,TrigValue,2,2000,-2000,""),
                    }
                };
            /// <summary>
            /// 赋初值
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // These defaults are the same item type, trigger mode and value that
                // DJ_AxisRun.Send uses for its built-in wait when WaitStop is set.
                AxisNum = 0;
                ItemType = YKE_AXIS_ITEM_TYPE.YKEAI_ALL;
                TrigMode = YKE_TRIG_MODE.YKETM_ABS_LARGE_EQUAL_ONCE;
                TrigValue = 0;
            }
            /// <summary>
            /// 发送到控制器
            /// </summary>
            /// <param name="I"></param>
            /// <param name="Dis"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Send(int I, Dispensing Dis)
            {
                // When no extension axes are configured, nothing is queued and nothing is
                // reported. This guard also keeps the next line from indexing an empty list.
                // AxisNum itself is not range-checked here; only the editor node's 0..Count-1
                // limit keeps it inside the list.
                if (Dis.AxisExt.Count > 0)
                {
                    // Maps the list position to the controller's axis number. For example, if
                    // AxisExt holds entries with Num 4 and 5, an AxisNum of 1 queues the wait on
                    // axis 5.
                    int axisIndex = Dis.AxisExt[AxisNum].Num;
                    // default(...) zeroes every field of the config, so any field not assigned
                    // below goes to the controller as zero.
                    YKS_GroupWaitAxisConfig config = default(YKS_GroupWaitAxisConfig);
                    config.axis_index = axisIndex;
                    config.item_type = ItemType;
                    config.trig_mode = TrigMode;
                    config.trig_value = TrigValue;
                    config.mark = (uint)I;
                    YKE_RESULT_CODE result =
                        ProCon.YKM_GroupWaitAxis(0, Dis.GroupIndex, config);
                    // string.Concat appends 85 and 20 to the command name as decimal text, and the
                    // resulting string is the label ErrProcess receives with the result code.
                    PLC.Data.PLC.ErrProcess(string.Concat(CmdMessages.String[13],85, 20), result, true);
                }
            }
        }
        /// <summary>
        /// 附加轴运动
        /// </summary>
        public struct DJ_AxisRun
        {
            /// <summary>
            /// 外延轴序号
            /// </summary>
            public int AxisNum;
            /// <summary>
            /// 比较模式
            /// </summary>
            public YKE_GROUP_COMPARE_MODE Mode;
            /// <summary>
            /// 插补模式,1,2,3行
            /// </summary>
            public uint LineCount;
            /// <summary>
            /// 插补模式,1,2,3行的距离
            /// </summary>
            public double Distance;
            /// <summary>
            /// 模式,绝对或相对
            /// </summary>
            public ExtAxisMode AxisMode;
            /// <summary>
            /// 位置
            /// </summary>
            public double PositionDistance;
            /// <summary>
            /// 速度
            /// </summary>
            public double Speed;
            /// <summary>
            /// 是否等待运动结束
            /// </summary>
            public bool WaitStop;
            /// <summary>
            /// 从树节点载入
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Only a node carrying this command's name (the same CmdMessages[17] that ToNode
                // uses) and at least one child is accepted. Any other node returns false and
                // leaves the struct unchanged.
                if (Node.Name == CmdMessages.String[17] && Node.Nodes.Count > 0)
                {
                    // Resetting first means a parameter missing from the node keeps its default
                    // instead of a value left over from an earlier load.
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        // The case labels must match the child names given in ToNode. Children
                        // with other names are skipped. Each cast unboxes Value, so a child must
                        // hold a value of the matching type or the cast throws.
                        switch (item.Name)
                        {
                            case "AxisNum":
                                AxisNum = (int)item.Value;
                                break;
                            case "Mode":
                                Mode = (YKE_GROUP_COMPARE_MODE)item.Value;
                                break;
                            case "LineCount":
                                LineCount = (uint)item.Value;
                                break;
                            case "Distance":
                                Distance = (double)item.Value;
                                break;
                            case "AxisMode":
                                AxisMode = (ExtAxisMode)item.Value;
                                break;
                            case "PositionDistance":
                                PositionDistance = (double)item.Value;
                                break;
                            case "Speed":
                                Speed = (double)item.Value;
                                break;
                            case "WaitStop":
                                WaitStop = (bool)item.Value;
                                break;
                        }

                    }
                    // The display text is rebuilt in the same format as ToNode, so a changed
                    // AxisNum shows in the tree after loading.
                    Node.Text = string.Format("{0}{1}{2}", string.Concat(Msg.String[263], CmdMessages.String[17], ")"), new Message(266, 17, 21, 25, 26).String, AxisNum);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 从结构体转为树节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis) =>
                new TreeListNode(CmdMessages.String[17],
                    string.Format("{0}{1}{2}", Msg.String[263] + CmdMessages.String[17] + ")", new Message(266, 17, 21, 25, 26).String, AxisNum), MyTreeListView.OperationType.None)
                {
                    // The flags mark the node as a motion command whose children are parameters.
                    // The children's numeric arguments set the editor's decimals and limits, for
                    // example Speed with 2 decimals from 0.01 to 1000 mm/s.
                    ImageIndex = 17,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("AxisNum",new Message(75,110,76,77,79).String,AxisNum,0,Dis.AxisExt.Count-1,-1,""),
                        new TreeListNode("Mode",new Message(87,104,88,93,100).String,(int)Mode,Mode.GetType(),CmpareModeMessages.String),
                        new TreeListNode("LineCount",new Message(117,133,118,119,120).String,LineCount,0,100,0,""),
                        new TreeListNode("Distance",new Message(68,69,67,89,76).String,Distance,3,1000,0,"mm"),
                        new TreeListNode("AxisMode",new Message(90,104,77,122,123).String,(int)AxisMode,AxisMode.GetType(), GetEnumNames<ExtAxisMode>()),
                        new TreeListNode("PositionDistance",new Message(13,20,28,31,3).String,PositionDistance,3,2000,-2000,"mm"),
                        new TreeListNode("Speed",new Message(118,133,119,120,3).String,Speed,2,1000,0.01,"mm/s"),
                        new TreeListNode("WaitStop",new Message(85,131,117,131,132).String,WaitStop),
                    }
                };
            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // A fresh command moves extension axis 0 to absolute position 0 at 10 mm/s, with a
                // span of 1 and no wait for the stop.
                AxisNum = 0;
                Mode = default(YKE_GROUP_COMPARE_MODE);
                LineCount = 1;
                Distance = 0;
                AxisMode = ExtAxisMode.ABS;
                PositionDistance = 0;
                Speed = 10;
                WaitStop = false;
            }
            /// <summary>
            /// 发送到控制器
            /// </summary>
            /// <param name="I"></param>
            /// <param name="Dis"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Send(int I, Dispensing Dis)
            {
                // As in DJ_AxisWait, an empty AxisExt list makes Send a no-op that reports
                // nothing.
                if (Dis.AxisExt.Count > 0)
                {
                    YKE_RESULT_CODE result;
                    // AxisMode chooses between the two controller calls. With ABS,
                    // PositionDistance is sent as the target position. Any other mode sends it as
                    // a distance relative to the current position.
                    if (AxisMode == ExtAxisMode.ABS)
                    {
                        YKS_GroupMoveAbsoluteConfig config = new YKS_GroupMoveAbsoluteConfig();
                        config.axis_index = Dis.AxisExt[AxisNum].Num;
                        config.cmp_mode = Mode;
                        config.cmp_src = CmpType;
                        // Distance and LineCount go into the compare-related time_dist_rate and
                        // span fields, alongside the compare mode chosen in the editor.
                        config.time_dist_rate = Distance;
                        config.span = LineCount;
                        config.mark = (uint)I;
                        // Acceleration and deceleration come from the axis settings in AxisExt,
                        // not from the command. Both jerk values are derived from Acc alone, so an
                        // axis with Acc 500 gets 15000 for jerk_acc and jerk_dec.
                        config.movabs.motion.acceleration = Dis.AxisExt[AxisNum].Acc;
                        config.movabs.motion.deceleration = Dis.AxisExt[AxisNum].Dec;
                        config.movabs.motion.jerk_acc = Dis.AxisExt[AxisNum].Acc * 30;
                        config.movabs.motion.jerk_dec = Dis.AxisExt[AxisNum].Acc * 30;
                        // Only the velocity and the position come from the command itself.
                        config.movabs.motion.velocity = Speed;
                        config.movabs.position = PositionDistance;
                        result = ProCon.YKM_GroupMoveAbsolute(0, Dis.GroupIndex, config);
                        // The error label is built the same way as in DJ_AxisWait, with this
                        // command's name followed by the appended numbers.
                        PLC.Data.PLC.ErrProcess(string.Concat(CmdMessages.String[17],90,123, 20), result, true);

                    }
                    else
                    {
                        YKS_GroupMoveRelativeConfig config = new YKS_GroupMoveRelativeConfig();
                        config.axis_index = Dis.AxisExt[AxisNum].Num;
                        config.cmp_mode = Mode;
                        config.cmp_src = CmpType;
                        config.time_dist_rate = Distance;
                        config.span = LineCount;
                        config.mark = (uint)I;
                        config.movinc.motion.acceleration = Dis.AxisExt[AxisNum].Acc;
                        config.movinc.motion.deceleration = Dis.AxisExt[AxisNum].Dec;
                        // The relative branch fills the same motion fields as the absolute branch,
                        // including jerk from Acc times 30 for both directions.
                        config.movinc.motion.jerk_acc = Dis.AxisExt[AxisNum].Acc * 30;
                        config.movinc.motion.jerk_dec = Dis.AxisExt[AxisNum].Acc * 30;
                        config.movinc.motion.velocity = Speed;
                        config.movinc.distance = PositionDistance;
                        result = ProCon.YKM_GroupMoveRelative(0, Dis.GroupIndex, config);
                        PLC.Data.PLC.ErrProcess(string.Concat(CmdMessages.String[17],124,31, 20), result, true);

                    }
                    // With WaitStop set, a wait on the same axis is queued right after the move.
                    // It uses the same settings as a freshly initialized DJ_AxisWait and carries
                    // the same mark I. Its error label reuses the wait command's name,
                    // CmdMessages[13].
                    if (WaitStop)
                    {
                        // The axis number is looked up again from AxisExt, so it matches the axis
                        // the move was queued on.
                        var axisIndex = Dis.AxisExt[AxisNum].Num;
                        YKS_GroupWaitAxisConfig config = default(YKS_GroupWaitAxisConfig);
                        config.axis_index = axisIndex;
                        config.item_type = YKE_AXIS_ITEM_TYPE.YKEAI_ALL;
                        config.trig_mode = YKE_TRIG_MODE.YKETM_ABS_LARGE_EQUAL_ONCE;
                        config.trig_value = 0;
                        config.mark = (uint)I;
                        result = ProCon.YKM_GroupWaitAxis(0, Dis.GroupIndex, config);
                        PLC.Data.PLC.ErrProcess(string.Concat(CmdMessages.String[13],85, 20), result, true);

                    }
                }
            }
        }
        
        /// <summary>
        /// 视觉参数
        /// </summary>
        public partial struct DJ_Vision
        {
            #region 变量
            /// <summary>
            /// View点
            /// </summary>
            public double X, Y, Z, A, B, C;
            /// <summary>
            /// 延时
            /// </summary>
            public int Delay;
            /// <summary>
            /// 模板编号
            /// </summary>
            public int T_Num;

            /// <summary>
            /// 查找次数
            /// </summary>
            public int FindCount;
            /// <summary>
            /// 弯曲度补偿
            /// </summary>
            public bool IsBowShape; 
            /// <summary>
            /// 数据保存模式
            /// </summary>
            public int SavePos;
            /// <summary>
            /// 像机对位错误时跳过之后的路径 
            /// </summary>
            public int NG_Goto; 

            /// <summary>
            /// 每块基板都进行视觉对位
            /// </summary>
            public bool Follow;

            /// <summary>
            /// 每块基板视觉对位具体
            /// </summary>
            public int FollowArray;
            /// <summary>
            /// Array追加补偿计算模式
            /// </summary>
            public ArrayMode Mode;
            /// <summary>
            /// 追加补偿计算模式为LineMode时的行补偿间距
            /// </summary>
            public double LineSpacing;
            /// <summary>
            /// ToObj never reads this position from the tree, because no child case assigns it.
            /// </summary>
            internal PLC.Data.Main.BaseStructure.XYPosition FindPosition;

            #endregion
            /// <summary>
            /// 从树节点转换
            /// </summary>
            /// <param name="Node"></param>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Only a node named CmdMessages[18] with children is loaded; any other node
                // returns false without touching the fields.
                if (Node.Name == CmdMessages.String[18] && Node.Nodes.Count > 0)
                {
                    // Fields are reset before reading, so a child that is absent or skipped by a
                    // table-mode check below leaves the value Init gave.
                    Init();
                    foreach (TreeListNode Node1 in Node.Nodes)
                    {
                        switch (Node1.Name)
                        {
                            case "X":
                                X = (double)Node1.Value;
                                break;
                            case "Y":
                                Y = (double)Node1.Value;
                                break;
                            case "Z":
                                Z = (double)Node1.Value;
                                break;
                            case "A":
                                // A and C are read only when the numeric value of Dis.Mode is 5 or
                                // more, and B only when the mode is exactly TableMode.Six. For
                                // example, a mode whose value is 5 but is not Six loads A and C
                                // and leaves B at its reset value.
                                if ((int)Dis.Mode < 5)
                                    break;
                                A = (double)Node1.Value;
                                break;
                            case "B":
                                if (Dis.Mode != TableMode.Six)
                                    break;
                                B = (double)Node1.Value;
                                break;
                            case "C":
                                if ((int)Dis.Mode < 5)
                                    break;
                                C = (double)Node1.Value;
                                break;
                            case "Delay":
                                Delay = (int)Node1.Value;
                                break;
                            case "T_Num":
                                T_Num = (int)Node1.Value;
                                break;
                            case "FindCount":
                                FindCount = (int)Node1.Value;
                                break;
                            case "IsBowShape":
                                IsBowShape = (bool)Node1.Value;
                                break;
                            case "SavePos":
                                SavePos = (int)Node1.Value;
                                break;
                            case "NG_Goto":
                                NG_Goto = (int)Node1.Value;
                                break;
                            case "Follow":
                                Follow = (bool)Node1.Value;
                                break;
                            case "FollowArray":
                                FollowArray = (int)Node1.Value;
                                break;
                            // This Mode is the ArrayMode used for the array compensation
                            // calculation; it is separate from Dis.Mode, which the A/B/C checks
                            // above read.
                            case "Mode":
                                Mode = (ArrayMode)Node1.Value;
                                break;
                            case "LineSpacing":
                                LineSpacing = (double)Node1.Value;
                                break;
                            // Unrecognized child names are ignored, so extra nodes in the tree do
                            // not stop the load.
                            default:
                                break;
                        }

                    }
                    // The text shows the template number and the view point's X, Y and Z rounded
                    // to three decimals. For example, X = 12.34567 is displayed as 12.346; the
                    // stored value keeps full precision.
                    Node.Text = string.Format("{0}{1}{2} ({3},{4},{5})", string.Concat(Msg.String[263], CmdMessages.String[18], ")"), new Message(266, 17, 21, 25, 26).String, T_Num, System.Math.Round(X,3), System.Math.Round(Y,3), System.Math.Round(Z,3));
                    return true;
                }
                return false;
            }
        }
        #endregion
    }
}
