/*
 * These nested structs turn auxiliary dispensing commands into editable tree nodes and back: an
 * output command, a digital-input wait, an axis wait and an axis run. For each one, ToObj resets
 * the fields to their Init defaults and then reads the children of a TreeListNode. ToNode builds
 * the matching node tree, with index limits tied to the owning Dispensing's YOut, XIn or AxisExt
 * lists. Execute first stores the command's index as CurrIndex on the Dispensing instance. If the
 * relevant list has entries, it then passes the command to Output_Out or queues a group wait
 * through YKCat2.ProCon, and sends the result code to PLC.ErrProcess.
 */
using Garretor.Repository;
using static IxroNix.Control.Main.Language;
using IxroNix.Data;
using IxroNix.DispensingEx;
using static IxroNix.YKM.Group;
using System;
using static IxroNix.Dispensing._Common;

namespace IxroNix.Dispensing.Dis
{
    using PLC = IxroNix.Data.PLC;

    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        /// <summary>
        /// Holds one output command. Mode decides which extra settings are read and shown: On for
        /// ENC_TIME and ENC_DIST, and AlternateType, Count, On and Off for CYCLONE_IO.
        /// </summary>
        public struct DJ_Out
        {
            public int Num;
            public bool State;
            public GROUP_COMPARE_MODE Mode;
            public uint LineCount;
            public double TimeDistRate;
            public AlternateType AlternateType;
            public uint Count;
            public double On;
            public double Off;

            #region ToObj
            /// <summary>
            /// Returns false and leaves every field unchanged unless the node is named "Command"
            /// and has at least one child. Otherwise each child whose name matches sets one field,
            /// and children with other names are ignored. The casts unbox directly, so a child
            /// value of a different boxed type throws InvalidCastException.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Command" && Node.Nodes.Count > 0)
                {
                    // Resetting first means any child missing from the node gives the default
                    // value, not a value left over from an earlier parse of this struct.
                    Init();

                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "Num":
                                Num = (int)Child.Value;
                                break;
                            case "State":
                                State = (bool)Child.Value;
                                break;
                            case "LineCount":
                                LineCount = (uint)Child.Value;
                                break;
                            // The child named "Parameter" carries TimeDistRate; the name differs
                            // from the field's name.
                            case "Parameter":
                                TimeDistRate = (double)Child.Value;
                                break;
                            // Parsing Mode also handles the settings stored as the Mode node's own
                            // children. For AXIS_COMPLETE, T_T and INV_TIME it forces LineCount to
                            // 1. A "LineCount" child that comes earlier in the list is
                            // overwritten: for example LineCount 5 followed by Mode T_T gives
                            // LineCount 1.
                            case "Mode":
                                Mode = (GROUP_COMPARE_MODE)Child.Value;
                                switch (Mode)
                                {
                                    case GROUP_COMPARE_MODE.AXIS_COMPLETE:
                                    case GROUP_COMPARE_MODE.T_T:
                                    case GROUP_COMPARE_MODE.INV_TIME:
                                        LineCount = 1;
                                        break;
                                    case GROUP_COMPARE_MODE.ENC_TIME:
                                    case GROUP_COMPARE_MODE.ENC_DIST:
                                        // For the encoder modes only On is read. Off,
                                        // AlternateType and Count keep their Init values (0.25,
                                        // Dist and 1).
                                        foreach (var grandChild in Child.Nodes)
                                        {
                                            if (grandChild.Name == "On")
                                            {
                                                On = (double)grandChild.Value;
                                            }
                                        }
                                        break;
                                    // CYCLONE_IO reads all four alternation settings from the Mode
                                    // node's children, and any of them may be absent.
                                    case GROUP_COMPARE_MODE.CYCLONE_IO:
                                        foreach (var grandChild in Child.Nodes)
                                        {
                                            switch (grandChild.Name)
                                            {
                                                case "AlternateType":
                                                    AlternateType = (AlternateType)grandChild.Value;
                                                    break;
                                                case "Count":
                                                    Count = (uint)grandChild.Value;
                                                    break;
                                                case "On":
                                                    On = (double)grandChild.Value;
                                                    break;
                                                case "Off":
                                                    Off = (double)grandChild.Value;
                                                    break;
                                            }
                                        }
                                        break;
                                }
                                break;
                        }
                    }

                    // The label is rebuilt from the parsed Num and State with the same format
                    // ToNode uses, so the displayed text follows the data after an edit.
                    Node.Text = String.Format(DJ_Out_Format, AuxilControlEn + CmdMessages.String[11] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese
                        , Num
                        , State
                    );
                    return true;
                }

                return false;
            }
            #endregion

            #region ToNode
            /// <summary>
            /// Builds a "Command" node with Num and State children, then LineCount and Parameter
            /// children that depend on Mode, and the Mode subnode last. The Num child is given 0
            /// and YOut.Count - 1, so its second bound is -1 when no outputs are configured.
            /// </summary>
            public TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode Node = new TreeListNode("Command", String.Format(DJ_Out_Format, AuxilControlEn + CmdMessages.String[11] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese
                        , Num
                        , State
                ), MyTreeListView.OperationType.None) { ImageIndex = 11, IsCommand = true, IsNotData = true, IsMove = true };
                Node.Nodes.Add(new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, Dis.YOut.Count- 1,  -1, ""));
                Node.Nodes.Add(new TreeListNode("State", DisLanguage.StateMessage.String, State));

                TreeListNode SubNode = new TreeListNode("Mode", DisLanguage.ModeMessage.String, (int)Mode, Mode.GetType(), CmpareModeMessages.String);
                // Each mode passes different numbers and a unit string (mmSec, Sec, Msec or none)
                // to the LineCount and Parameter children. Only ENC_TIME, ENC_DIST and CYCLONE_IO
                // add children under the Mode subnode, and a mode not listed here gets no
                // LineCount or Parameter child at all.
                switch (Mode)
                {
                    case GROUP_COMPARE_MODE.SET:
                    case GROUP_COMPARE_MODE.START:
                        // SET and START always show and keep a TimeDistRate of 0. ToNode is not
                        // readonly, so this assignment changes the struct it is called on, not
                        // just the node.
                        this.TimeDistRate = 0;
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 100000, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 3, 0, 0, ""));
                        break;
                    case GROUP_COMPARE_MODE.STOP:
                    case GROUP_COMPARE_MODE.AXIS_COMPLETE:
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 100000, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 3, 10000, 0, mmSec));
                        break;
                    case GROUP_COMPARE_MODE.SIGNAL:
                    case GROUP_COMPARE_MODE.T_T:
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 1, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 3, 1000, 0, Sec));
                        break;
                    case GROUP_COMPARE_MODE.INV_TIME:
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 1, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 3, 100, 0, Msec));
                        break;
                    case GROUP_COMPARE_MODE.ENC_TIME:
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 100000, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 3, 1000, 0, Sec));

                        SubNode.Nodes.Add(new TreeListNode("On", new IxroNix.Control.Main.Language.Message("On").String, On, 0, 1000,  0,  mmSec));
                        break;
                    case GROUP_COMPARE_MODE.ENC_DIST:
                        Node.Nodes.Add(new TreeListNode("LineCount", DisLanguage.LineCountMessage.String, LineCount, 0, 100000, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter", DisLanguage.ParameterMessage.String, TimeDistRate, 0, 10000, 0, mmSec));

                        SubNode.Nodes.Add(new TreeListNode("On", new IxroNix.Control.Main.Language.Message("On").String, On, 0, 1000, 0, mmSec));
                        break;

                    // CYCLONE_IO shows its alternation settings under the Mode subnode, which lets
                    // ToObj find them as children of "Mode".
                    case GROUP_COMPARE_MODE.CYCLONE_IO:
                        Node.Nodes.Add(new TreeListNode("LineCount"    , DisLanguage.LineCountMessage.String , LineCount    , 0, 100000, 1, ""));
                        Node.Nodes.Add(new TreeListNode("Parameter"    , DisLanguage.ParameterMessage.String , TimeDistRate , 3, 1000    , 0, Sec));

                        SubNode.Nodes.Add(new TreeListNode("AlternateType", DisLanguage.ItemTypeMessage.String, (int)AlternateType, AlternateType.GetType(), GetEnumItems<AlternateType>()));
                        SubNode.Nodes.Add(new TreeListNode("Count", DisLanguage.CountMessage.String, Count, 0, 1000000, 0, ""));

                        // On and Off children are added only for the Dist and Time alternation
                        // types. Any other AlternateType value shows only AlternateType and Count.
                        if (AlternateType == AlternateType.Dist)
                        {
                            SubNode.Nodes.Add(new TreeListNode("On", "On", On, 4, 1000, 0.01, Sec));
                            SubNode.Nodes.Add(new TreeListNode("Off", "Off", Off, 4, 1000, 0.01, Sec));
                        }
                        else if (AlternateType == AlternateType.Time)
                        {
                            SubNode.Nodes.Add(new TreeListNode("On", "On", On, 2, 1000, 0.01, mmSec));
                            SubNode.Nodes.Add(new TreeListNode("Off", "Off", Off, 2, 1000, 0.01, mmSec));
                        }
                        break;
                }

                // Adding the Mode subnode after LineCount means that ToObj, when it parses this
                // node again, sees LineCount first, so the LineCount = 1 forced for AXIS_COMPLETE,
                // T_T and INV_TIME takes effect.
                Node.Nodes.Add(SubNode);

                return Node;
            }
            #endregion

            #region Init
            /// <summary>
            /// Defaults are output 0, switched on, SET mode, one line, a zero rate, and Dist
            /// alternation with a count of 1 and 0.25 for both On and Off.
            /// </summary>
            public void Init()
            {
                Num = 0;
                State = true;

                Mode = GROUP_COMPARE_MODE.SET;
                LineCount = 1;
                TimeDistRate = 0;
                AlternateType = AlternateType.Dist;
                Count = 1;
                On = 0.25;
                Off = 0.25;
            }
            #endregion

            #region Execute
            /// <summary>
            /// CurrIndex is updated even when no outputs exist. The whole struct and the index go
            /// to Output_Out, which then decides how Mode and its settings are used. Being
            /// readonly, this method cannot change the fields.
            /// </summary>
            internal readonly void Execute(int iIndex, Dispensing MLoader)
            {
                MLoader.CurrIndex = iIndex;

                if (MLoader.YOut.Count > 0)
                {
                    MLoader.Output_Out(this, (uint)iIndex);
                }
            }
            #endregion
        }

        /// <summary>
        /// Describes a wait on a digital input: Num is a position in the owner's XIn list and Mode
        /// is the trigger condition.
        /// </summary>
        public struct DJ_In
        {
            public int Num;
            public YKCat2.YKE_TRIG_MODE Mode;

            #region ToObj
            /// <summary>
            /// Follows the same reset-then-overwrite pattern as DJ_Out.ToObj, but only for nodes
            /// named "Input".
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Input" && Node.Nodes.Count > 0)
                {
                    Init();

                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "Num":
                                Num = (int)Child.Value;
                                break;
                            case "Mode":
                                Mode = (YKCat2.YKE_TRIG_MODE)Child.Value;
                                break;
                        }
                    }

                    // The label uses DJ_In_Format with command text 12 and the input number.
                    Node.Text = String.Format(DJ_In_Format, AuxilControlEn + CmdMessages.String[12] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese, Num);
                    return true;
                }
                return false;
            }
            #endregion

            #region ToNode
            /// <summary>
            /// Produces the same header text that ToObj writes back. The Num child is given 0 and
            /// XIn.Count - 1, and Mode is offered as a choice from every YKE_TRIG_MODE value.
            /// </summary>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                return new TreeListNode("Input", String.Format(DJ_In_Format, AuxilControlEn + CmdMessages.String[12] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese, (object)Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 12,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, Dis.XIn.Count - 1, -1, ""),
                        new TreeListNode("Mode", DisLanguage.ModeMessage.String, (int)Mode, Mode.GetType(), GetEnumItems<YKCat2.YKE_TRIG_MODE>())
                    }
                };
            }
            #endregion

            #region Init
            /// <summary>
            /// The defaults wait on input 0 for an off-to-on edge.
            /// </summary>
            public void Init()
            {
                Num = 0;
                Mode = YKCat2.YKE_TRIG_MODE.EDGE_OFF_TO_ON;
            }
            #endregion

            #region Execute
            /// <summary>
            /// XIn must have entries before anything is queued, but CurrIndex is set in either
            /// case.
            /// </summary>
            internal readonly void Execute(int iIndex, Dispensing MLoader)
            {
                MLoader.CurrIndex = iIndex;

                if (MLoader.XIn.Count > 0)
                {
                    YKCat2.YKS_GroupDigitalInputConfig Config = new YKCat2.YKS_GroupDigitalInputConfig();
                    // Num is turned into the hardware address of the input: the channel of
                    // ActualAddr becomes byte_index and its No becomes bit_offset.
                    Config.byte_index = (uint)MLoader.XIn[Num].ActualAddr.CH;
                    Config.bit_offset = (uint)MLoader.XIn[Num].ActualAddr.No;
                    // The command's index is attached as mark on the queued wait.
                    Config.mark = (uint)iIndex;
                    Config.trig_mode = Mode;

                    // The wait is queued for this instance's GroupIndex. The result code then goes
                    // to PLC.ErrProcess with a message naming the call.
                    YKCat2.YKE_RESULT_CODE Result = YKCat2.ProCon.YKM_GroupWaitDigitalInput(0, MLoader.GroupIndex, Config);
                    PLC.ErrProcess("Command.Input" + " -> YKM_GroupWaitDigitalInput Error.", Result, true);
                }
            }
            #endregion
        }

        /// <summary>
        /// Describes a wait on an axis value: ItemType chooses which axis quantity is compared, and
        /// TrigMode together with TrigValue gives the trigger condition.
        /// </summary>
        public struct DJ_AxisWait
        {
            public int AxisNum;
            public YKCat2.YKE_AXIS_ITEM_TYPE ItemType;
            public YKCat2.YKE_TRIG_MODE TrigMode;
            public double TrigValue;

            #region ToObj
            /// <summary>
            /// Reads only a node named "AxisWait" with children. The label uses command text 13 and
            /// shows AxisNum where the other commands show a number.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "AxisWait" && Node.Nodes.Count > 0)
                {
                    Init();

                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "AxisNum":
                                AxisNum = (int)Child.Value;
                                break;
                            case "ItemType":
                                ItemType = (YKCat2.YKE_AXIS_ITEM_TYPE)Child.Value;
                                break;
                            case "TrigMode":
                                TrigMode = (YKCat2.YKE_TRIG_MODE)Child.Value;
                                break;
                            case "TrigValue":
                                TrigValue = (double)Child.Value;
                                break;
                        }
                    }

                    Node.Text = String.Format(DJ_In_Format, AuxilControlEn + CmdMessages.String[13] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese, AxisNum);
                    return true;
                }
                return false;
            }
            #endregion

            #region ToNode
            /// <summary>
            /// The AxisNum child is given 0 and AxisExt.Count - 1. TrigValue is given 2, 2000 and
            /// -2000, and both enums are offered as choices from every one of their values.
            /// </summary>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                return new TreeListNode("AxisWait", String.Format(DJ_In_Format, AuxilControlEn + CmdMessages.String[13] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese, (object)AxisNum), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 13,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode("AxisNum", DisLanguage.AxisNumMessage.String, AxisNum, 0, Dis.AxisExt.Count - 1, -1, ""),
                        new TreeListNode("ItemType", DisLanguage.ItemTypeMessage.String, (int)ItemType, ItemType.GetType(), GetEnumItems<YKCat2.YKE_AXIS_ITEM_TYPE>()),
                        new TreeListNode("TrigMode", DisLanguage.TrigModeMessage.String, (int)TrigMode, TrigMode.GetType(), GetEnumItems<YKCat2.YKE_TRIG_MODE>()),
                        new TreeListNode("TrigValue", DisLanguage.TrigValueMessage.String, TrigValue, 2, 2000,-2000, "")
                    }
                };
            }
            #endregion

            #region Init
            /// <summary>
            /// The defaults wait on axis 0 with item type APOS, an off-to-on trigger and a trigger
            /// value of 0.
            /// </summary>
            public void Init()
            {
                AxisNum = 0;
                ItemType = YKCat2.YKE_AXIS_ITEM_TYPE.APOS;
                TrigMode = YKCat2.YKE_TRIG_MODE.EDGE_OFF_TO_ON;
                TrigValue = 0;
            }
            #endregion

            #region Execute
            internal readonly void Execute(int iIndex, Dispensing MLoader)
            {
                MLoader.CurrIndex = iIndex;

                // Nothing is queued when there are no axes in AxisExt, but CurrIndex is still
                // recorded.
                if (MLoader.AxisExt.Count > 0)
                {
                    YKCat2.YKS_GroupWaitAxisConfig Config = new YKCat2.YKS_GroupWaitAxisConfig();
                    // AxisNum is a position in AxisExt, and the axis index sent to the controller
                    // is that entry's Num. For example, AxisNum 0 sends whatever Num the first
                    // AxisExt entry holds.
                    Config.axis_index = MLoader.AxisExt[AxisNum].Num;
                    Config.item_type = ItemType;
                    Config.trig_mode = TrigMode;
                    Config.trig_value = TrigValue;
                    Config.mark = (uint)iIndex;

                    // Queues the axis wait for GroupIndex, tagged with the command index in mark,
                    // and passes the result code to PLC.ErrProcess.
                    YKCat2.YKE_RESULT_CODE Result = YKCat2.ProCon.YKM_GroupWaitAxis(0, MLoader.GroupIndex, Config);
                    PLC.ErrProcess("Command.AxisWait" + " -> YKM_GroupWaitAxis Error.", Result, true);
                }
            }
            #endregion
        }
        public partial struct DJ_AxisRun
        {
            /// <summary>
            /// Settings for an axis-run command: the target axis, a group compare mode and line
            /// count, a distance, an ExtAxisMode, a position distance, a speed, and whether to wait
            /// for the axis to stop.
            /// </summary>
            public int AxisNum;
            public YKCat2.YKE_GROUP_COMPARE_MODE Mode;
            public uint LineCount;
            public double Distance;
            public ExtAxisMode AxisMode;
            public double PositionDistance;
            public double Speed;
            public bool WaitStop;

            #region ToObj
            /// <summary>
            /// Reads only a node named "AxisRun" with children, and resets to Init defaults before
            /// any child is read. The label uses command text 17 and AxisNum.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "AxisRun" && Node.Nodes.Count > 0)
                {
                    Init();

                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "AxisNum":
                                AxisNum = (int)Child.Value;
                                break;
                            case "Mode":
                                Mode = (YKCat2.YKE_GROUP_COMPARE_MODE)Child.Value;
                                break;
                            case "LineCount":
                                LineCount = (uint)Child.Value;
                                break;
                            case "Distance":
                                Distance = (double)Child.Value;
                                break;
                            case "AxisMode":
                                // AxisMode's child value is unboxed as int and then converted, so
                                // that child must hold a boxed int; a boxed ExtAxisMode with a
                                // different underlying type would make the unboxing throw.
                                AxisMode = (ExtAxisMode)(int)Child.Value;
                                break;
                            case "PositionDistance":
                                PositionDistance = (double)Child.Value;
                                break;
                            case "Speed":
                                Speed = (double)Child.Value;
                                break;
                            case "WaitStop":
                                WaitStop = (bool)Child.Value;
                                break;
                        }
                    }

                    Node.Text = String.Format(DJ_In_Format, AuxilControlEn + CmdMessages.String[17] + CmdEn, DisLanguage.NumMessage.String + DJ_Out_Japanese, AxisNum);
                    return true;
                }
                return false;
            }
            #endregion
        }
    }
}
