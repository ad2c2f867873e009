/*
 * Defines the dispense (Actuate) command nested in Dispensing. The command round-trips between its
 * fields and a TreeListNode tree shown in the editor, and when run it queues a valve output.
 * ToNode builds a node holding Num, Value and a Mode node, and adds LineCount and TimeDistRate
 * children whose limits and units depend on the mode. Mode-specific settings (On, Off, Count,
 * AlternateType) sit under the Mode node, not at the top level. ToObj resets the fields with Init
 * and then reads those same names back. Execute copies part of the command into dis.CurrActuate
 * and, if valves are enabled, calls Output_Valve.
 */
using System;
using System.Windows.Forms;
using MathNet.Numerics;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;
using static IxroNix.YKM.Group;

namespace IxroNix.Dispensing.Dis
{
    //执行喷胶命令
    public partial class Dispensing : DispensingEx.DispensingEx
    {

        /// <summary>
        /// 喷胶  
        /// </summary>
        public partial struct DJ_Actuate
        {
            /// <summary>
            /// 喷胶数量
            /// </summary>
            public int Num;

            /// <summary>
            /// 喷胶值,单位毫升,高压用压力的时长，低压用气压
            /// </summary>
            public double Value;

            /// <summary>
            /// 喷胶模式
            /// </summary>
            public GROUP_COMPARE_MODE Mode;

            /// <summary>
            /// 线数
            /// </summary>
            public uint LineCount;

            /// <summary>
            /// The unit depends on Mode, as ToNode labels it: ms for Smear, JogXAxis and
            /// FlyUpTDDual; mm for Smear30, Smear30X90, MultiPointTrg and AlternatingDispensing; %
            /// for Smear30X. It is forced to 0 for Jog and JogX90.
            /// </summary>
            public double TimeDistRate;

            /// <summary>
            /// Read and written only under AlternatingDispensing. Dist makes ToNode show On and Off
            /// in mm, Time shows them in ms, and any other value shows neither.
            /// </summary>
            public AlternateType AlternateType;

            /// <summary>
            /// Stored only under the Mode node in AlternatingDispensing mode, where ToNode allows 0
            /// to 1000000.
            /// </summary>
            public uint Count;

            /// <summary>
            /// 开
            /// </summary>
            public double On;

            /// <summary>
            /// 关
            /// </summary>
            public double Off;

            /// <summary>
            /// Init resets this to 0. Nothing else in this file reads or writes it.
            /// </summary>
            internal double LastXX;

            /// <summary>
            /// Reset to 0 by Init along with LastXX.
            /// </summary>
            internal double LastYY;

            /// <summary>
            /// 自定义数据结构转换为节点
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // Returns false and leaves every field unchanged unless the node is named
                // "Actuate" and has at least one child.
                if (Node.Name == "Actuate")
                    if (Node.Nodes.Count > 0)
                    {
                        // Resetting first means any field missing from the node gets Init's
                        // default (for example Value 1, On 5) and not a value left over from an
                        // earlier load.
                        Init();

                        foreach (TreeListNode N in Node.Nodes)
                        {
                            // Children with unknown names are ignored. Order matters: a LineCount
                            // child read after the Mode child would overwrite the LineCount of 1
                            // that Mode forces. ToNode appends Mode last, so for its own trees the
                            // forced value wins.
                            switch (N.Name)
                            {
                                case "Num":
                                    // This is an unbox, so the boxed value must be exactly an int.
                                    // The same holds for each direct cast below (double, uint,
                                    // enum).
                                    Num = (int)N.Value;
                                    break;
                                case "Value":
                                    Value = (double)N.Value;
                                    break;
                                case "LineCount":
                                    // LineCount may come boxed as int, double or uint, and each is
                                    // converted. Any other type leaves Init's 1. A double is
                                    // truncated, so 2.7 becomes 2.
                                    object LV = N.Value;
                                    if (LV is int)
                                    {
                                        var TempV = (int)LV;
                                        LineCount = (uint)TempV;
                                    }
                                    else if (LV is double)
                                    {
                                        var TempV = (double)LV;
                                        LineCount = (uint)TempV;
                                    }
                                    else if (LV is uint)
                                    {
                                        var TempV = (uint)LV;
                                        LineCount = TempV;
                                    }

                                    break;
                                case "TimeDistRate":
                                    TimeDistRate = (double)N.Value;
                                    break;
                                case "Mode":
                                    Mode = (GROUP_COMPARE_MODE)N.Value;
                                    // Mode-specific values are read from the Mode node's own
                                    // children (N.Nodes), which is where ToNode puts them.
                                    switch (Mode)
                                    {
                                        case GROUP_COMPARE_MODE.JogXAxis:
                                        case GROUP_COMPARE_MODE.Smear30X90:
                                        case GROUP_COMPARE_MODE.Smear30X:
                                            // These single-line modes always get one line,
                                            // matching the 0..1 range ToNode offers for them.
                                            LineCount = 1;
                                            break;
                                        case GROUP_COMPARE_MODE.MultiPointTrg:
                                        case GROUP_COMPARE_MODE.FlyUpTDDual:

                                            // Only On is read for these two modes, so Off, Count
                                            // and AlternateType keep Init's values.
                                            foreach (TreeListNode Node1 in N.Nodes)
                                            {
                                                if (Node1.Name == "On")
                                                {
                                                    On = (double)Node1.Value;
                                                }
                                            }

                                            break;
                                        case GROUP_COMPARE_MODE.AlternatingDispensing:
                                            // Any child of the Mode node not named here is
                                            // skipped.
                                            foreach (TreeListNode Node1 in N.Nodes)
                                            {
                                                switch (Node1.Name)
                                                {
                                                    case "AlternateType":
                                                        AlternateType = (AlternateType)Node1.Value;
                                                        break;
                                                    case "Count":
                                                        Count = (uint)Node1.Value;
                                                        break;
                                                    case "On":
                                                        On = (double)Node1.Value;
                                                        break;
                                                    case "Off":
                                                        Off = (double)Node1.Value;
                                                        break;
                                                }
                                            }

                                            break;


                                    }
                                    break;
                            }
                        }

                        // Rebuilds the caption from the loaded Num and Value in the same format
                        // ToNode uses, so an edited node shows its new values.
                        Node.Text =
                            $"{CmdMessages.String[10]}({DisLanguage.NumMessage.String}:{Num} {DisLanguage.ActuateValueMessage.String}:{Value})";
                        return true;
                    }

                return false;
            }

            /// <summary>
            /// 节点转换
            /// </summary>
            /// <returns></returns>
            public TreeListNode ToNode(Dispensing Dis)
            {
                // ImageIndex and the CmdMessages entry both use 10, the same index as the caption
                // in ToObj.
                TreeListNode Object = new("Actuate",
                    $"{CmdMessages.String[10]}({DisLanguage.NumMessage.String}:{Num} {DisLanguage.ActuateValueMessage.String}:{Value})",
                    MyTreeListView.OperationType.None)
                {
                    ImageIndex = 10,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // The bounds come from Dis.Valve.Count, so the valve list must already be filled.
                // With no valves, Count - 1 is -1.
                Object.Nodes.Add(
                    new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, Dis.Valve.Count - 1, -1, ""));
                Object.Nodes.Add(
                    new TreeListNode("Value", DisLanguage.ActuateValueMessage.String, Value, 3, 100, 0,
                        "g"));
                // The Mode node is created here so the switch can add sub-nodes to it. It is
                // appended only at the end, after LineCount and TimeDistRate, which gives ToObj
                // the order it relies on.
                TreeListNode NNNN = new TreeListNode("Mode", DisLanguage.ModeMessage.String, (int)Mode, Mode.GetType(),
                    CmpareModeMessages.String);
                // A mode not listed here gets neither a LineCount nor a TimeDistRate child, so the
                // node holds only Num, Value and Mode.
                switch (Mode)
                {
                    case GROUP_COMPARE_MODE.Jog://到点
                    case GROUP_COMPARE_MODE.JogX90://到点
                        // ToNode is not readonly, so this zeroes the field on the struct it is
                        // called on as well as in the displayed node.
                        TimeDistRate = 0;
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 0, 0, ""));
                        break;
                    case GROUP_COMPARE_MODE.Smear://涂抹到点,线内控制，不做距离赋值
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 10000, 0, "ms"));
                        break;

                    case GROUP_COMPARE_MODE.JogXAxis://X轴方向到点,线内控制，不做距离赋值
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 1, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 10000, 0, "ms"));
                        break;
                    case GROUP_COMPARE_MODE.Smear30://涂抹到点30,线内控制，不做距离赋值
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 1000, 0, "mm"));
                        break;
                    case GROUP_COMPARE_MODE.Smear30X90://涂抹到点30,线内控制，不做距离赋值
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 1, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 1000, 0, "mm"));
                        break;
                    case GROUP_COMPARE_MODE.Smear30X:
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 1, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 100, 0, "%"));
                        break;
                    case GROUP_COMPARE_MODE.MultiPointTrg://多点轨迹
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 1000, 0, "mm"));
                        NNNN.Nodes.Add(new TreeListNode("On", new Language.Message("On").String, On, 0, 1000, 0, "ms")); //延时
                        break;
                    case GROUP_COMPARE_MODE.AlternatingDispensing://交替点
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 3, 1000, 0, "mm"));
                        NNNN.Nodes.Add(new TreeListNode("AlternateType", DisLanguage.ItemTypeMessage.String,
                            (int)AlternateType, AlternateType.GetType(),
                            GetEnumItems<AlternateType>()));
                        NNNN.Nodes.Add(new TreeListNode("Count", DisLanguage.CountMessage.String, Count, 0, 1000000, 0,
                            ""));
                        // The number of decimals and the unit differ between the Dist (mm) and
                        // Time (ms) branches, although the same On and Off fields are used.
                        if (AlternateType == AlternateType.Dist)
                        {
                            NNNN.Nodes.Add(new TreeListNode("On", "On", On, 4, 1000, 0.01, "mm"));
                            NNNN.Nodes.Add(new TreeListNode("Off", "Off", Off, 4, 1000, 0.01, "mm"));
                        }
                        else if (AlternateType == AlternateType.Time)
                        {
                            NNNN.Nodes.Add(new TreeListNode("On", "On", On, 2, 1000, 0.01, "ms"));
                            NNNN.Nodes.Add(new TreeListNode("Off", "Off", Off, 2, 1000, 0.01, "ms"));
                        }

                        break;
                    case GROUP_COMPARE_MODE.FlyUpTDDual://上行单点
                        Object.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String,
                            LineCount, 0, 100000, 1, ""));
                        Object.Nodes.Add(new TreeListNode("TimeDistRate", DisLanguage.ParameterMessage.String,
                            TimeDistRate, 0, 10000, 0, "ms"));
                        NNNN.Nodes.Add(new TreeListNode("On", new Language.Message("On").String, On, 0, 1000, 0, "ms")); //延时
                        break;

                }

                // Mode must stay the last child so that ToObj reads LineCount before Mode forces
                // it.
                Object.Nodes.Add(NNNN);
                return Object;


            }

            /// <summary>
            /// 命令初始化
            /// </summary>
            public void Init()
            {
                // These values are what ToObj falls back to for any child the node does not
                // contain.
                Num = 0;
                Value = 1;
                // Takes the enum's default (zero-valued) member.
                Mode = default(GROUP_COMPARE_MODE);
                LineCount = 1;
                TimeDistRate = 0;
                AlternateType = AlternateType.Time;
                Count = 1;
                On = 5;
                Off = 5;
                LastXX = 0;
                LastYY = 0;
            }

            /// <summary>
            /// 执行
            /// </summary>
            /// <param name="index"></param>
            /// <param name="dis"></param>
            internal readonly void Execute(int index, Dispensing dis)
            {
                // CurrIndex is set even when there are no valves, so the current step is tracked
                // regardless.
                dis.CurrIndex = index;
                // With no valves configured, nothing else happens.
                if (dis.Valve.Count > 0)
                {
                    // Only these four fields go into CurrActuate. LineCount, On, Off, Count and
                    // AlternateType are passed only through the struct given to Output_Valve.
                    dis.CurrActuate.Num = Num;
                    dis.CurrActuate.Value = Value;
                    dis.CurrActuate.TimeDistRate = TimeDistRate;
                    dis.CurrActuate.Mode = Mode;
                    // With ValveEN off, CurrActuate is still updated but no output is queued.
                    if (dis.ValveEN)
                        dis.Output_Valve(this, (uint)index);
                }
            }

        }
    }
}
