/*
 * Converts dispensing command parameters between plain structs and editable tree nodes, and copies
 * them into the controller's DJINIT settings. Each struct's ToNode builds a command node whose
 * children carry the field values. Where a ToObj is shown, it resets to defaults with Init and
 * then reads the children back by name, so a child that is absent leaves its default. ApplyTo
 * writes the struct's values into kuka.DJINIT. Each command's ImageIndex equals the index it uses
 * into CmdMessages.String (15 to 18), which keeps the icon and the header text paired.
 */
using MyTreeListView;
using BacktrackType = PLC.Dispensing.Main.Trajectory.BacktrackType;
namespace PLC.Dispensing.Kuka {
    public partial class DispensingKuka {
        public partial struct DJ_DotParameter {
            /// <summary>
            /// Builds the dot command node with ImageIndex 15 and a header made from
            /// CmdMessages.String[15]. It holds one child per parameter in a fixed order. The
            /// IsCommand, IsNotData and IsMove flags are set the same way on every command node in
            /// this file.
            /// </summary>
            public TreeListNode ToNode() {
                return new TreeListNode(KukaTexts.CmdGroup_DotSprinkle, KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[15] + KukaTexts.Message_CommandPramList, MyTreeListView.OperationType.None) {
                    ImageIndex = 15,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes ={
                        new TreeListNode(KukaTexts.PmOnTime, KukaTexts.Message_OnTime.String, OnTime, 0, 100000, 0, KukaTexts.PmOnTime_Tip),
                        new TreeListNode(KukaTexts.PmOffTime, KukaTexts.Message_OffTime.String, OffTime, 0, 100000, 0, KukaTexts.PmOnTime_Tip),
                        new TreeListNode(KukaTexts.PmDotCount, KukaTexts.Message_Dot_Cnt.String , DotCount, 0, 1000d, 1, ""),
                        new TreeListNode(KukaTexts.PmON_Delay, KukaTexts.Message_ON_Delay.String, ON_Delay, 0, 100000, 0, KukaTexts.PmOnTime_Tip),
                        new TreeListNode(KukaTexts.PmUp_Delay, KukaTexts.Message_Up_Delay.String, Up_Delay, 0, 100000, 0, KukaTexts.PmOnTime_Tip),
                        new TreeListNode(KukaTexts.PmSlow, KukaTexts.Message_Slow.String , Slow, 2, 100, 0.01, KukaTexts.Cmd_Speed),
                        new TreeListNode(KukaTexts.PmSlow_L, KukaTexts.Message_Slow_L.String, Slow_L, 2, 100, 0, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmStartDistance, KukaTexts.Message_StartDistance.String,StartDistance, 2, 1000, 0, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmLiftDistance, KukaTexts.Message_LiftDistance.String, LiftDistance, 2, 1000, 0, KukaTexts.Blank_String)
                    }
                };
            }
            /// <summary>
            /// Default dot setup: one dot with OnTime 100 and ON_Delay 50, no off time, no up
            /// delay, Slow 10 and both distances 100.
            /// </summary>
            public void Init() {
                OnTime = 100;
                OffTime = 0;
                DotCount = 1;
                ON_Delay = 50;
                Up_Delay = 0;
                Slow = 10;
                Slow_L = 0;
                StartDistance = 100;
                LiftDistance = 100;
            }
            /// <summary>
            /// Overwrites each dot-related field of kuka.DJINIT with this struct's value. The
            /// struct itself is only read.
            /// </summary>
            internal void ApplyTo(DispensingKuka kuka) {
                kuka.DJINIT.OnTime = OnTime;
                kuka.DJINIT.OffTime = OffTime;
                kuka.DJINIT.DotCount = DotCount;
                kuka.DJINIT.ON_Delay = ON_Delay;
                kuka.DJINIT.Up_Delay = Up_Delay;
                kuka.DJINIT.Slow = Slow;
                kuka.DJINIT.Slow_L = Slow_L;
                kuka.DJINIT.StartDistance = StartDistance;
                kuka.DJINIT.LiftDistance = LiftDistance;
            }
        }
        /// <summary>
        /// Forward and back move parameters (length, height, speed for each direction) plus the
        /// backtrack mode, stored together as one command.
        /// </summary>
        public struct DJ_BackParameter {
            public double FwdLength;
            public double FwdHeight;
            public double FwdSpeed;
            public double BackLength;
            public double BackHeight;
            public double BackSpeed;
            public BacktrackType BacktrackType;
            /// <summary>
            /// Accepts only a node named CmdGroup_BackParameters that has at least one child.
            /// Otherwise it returns false and leaves every field as it was. Init runs first, so a
            /// partial node still gives a full set: a node with only PmBackSpeed 8 yields FwdSpeed
            /// 5, BackSpeed 8 and the rest zero with Normal backtracking. Children with unknown
            /// names are ignored, and if a name appears twice the later child wins.
            /// </summary>
            public bool ToObj(TreeListNode Node) {
                if (Node.Name == KukaTexts.CmdGroup_BackParameters && Node.Nodes.Count > 0) {
                    Init();
                    foreach (TreeListNode node in Node.Nodes) {
                        switch (node.Name) {
                            case KukaTexts.PmFwdLength:
                                FwdLength = (double)node.Value;
                                break;
                            case KukaTexts.PmFwdHeight:
                                FwdHeight = (double)node.Value;
                                break;
                            case KukaTexts.PmFwdSpeed:
                                FwdSpeed = (double)node.Value;
                                break;
                            case KukaTexts.PmBackLength:
                                BackLength = (double)node.Value;
                                break;
                            case KukaTexts.PmBackHeight:
                                BackHeight = (double)node.Value;
                                break;
                            case KukaTexts.PmBackSpeed:
                                BackSpeed = (double)node.Value;
                                break;
                            // ToNode stores the mode as an int, and this cast turns the stored
                            // value back into the enum.
                            case KukaTexts.PmBacktrackType:
                                BacktrackType = (BacktrackType)node.Value;
                                break;
                        }
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Builds the node with ImageIndex 16. Only the two height children receive a negative
            /// bound argument (-10), and only the speed children receive 0.1. The backtrack child
            /// is given the int value, the enum's type and BacktrackMessages.String instead of
            /// numeric bounds.
            /// </summary>
            public TreeListNode ToNode() {
                return new TreeListNode(KukaTexts.CmdGroup_BackParameters, KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[16] + KukaTexts.Message_CommandPramList, MyTreeListView.OperationType.None) {
                    ImageIndex = 16,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes ={
                        new TreeListNode(KukaTexts.PmFwdLength, KukaTexts.Message_FwdLength.String, FwdLength, 2, 100, 0, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmFwdHeight, KukaTexts.Message_FwdHeight.String, FwdHeight, 2, 10, -10, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmFwdSpeed, KukaTexts.Message_FwdSpeed.String, FwdSpeed, 2, 500, 0.1, KukaTexts.Cmd_Speed),
                        new TreeListNode(KukaTexts.PmBackLength, KukaTexts.Message_BackLength.String, BackLength, 2, 100, 0, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmBackHeight, KukaTexts.Message_BackHeight.String, BackHeight, 2, 10, -10, KukaTexts.Blank_String),
                        new TreeListNode(KukaTexts.PmBackSpeed, KukaTexts.Message_BackSpeed.String, BackSpeed, 2, 500, 0.1, KukaTexts.Cmd_Speed),
                        new TreeListNode(KukaTexts.PmBacktrackType, KukaTexts.Message_BacktrackType.String, (int)BacktrackType, BacktrackType.GetType() ,PLC.Dispensing.Dis.Dispensing.BacktrackMessages.String)
                    }
                };
            }
            /// <summary>
            /// Defaults: no forward or back offset, speed 5 in both directions, and Normal
            /// backtracking.
            /// </summary>
            public void Init() {
                FwdLength = 0;
                FwdHeight = 0;
                FwdSpeed = 5;
                BackLength = 0;
                BackHeight = 0;
                BackSpeed = 5;
                BacktrackType = BacktrackType.Normal;
            }
            /// <summary>
            /// Copies all seven fields into kuka.DJINIT.
            /// </summary>
            internal void ApplyTo(DispensingKuka kuka) {
                kuka.DJINIT.FwdLength = FwdLength;
                kuka.DJINIT.FwdHeight = FwdHeight;
                kuka.DJINIT.FwdSpeed = FwdSpeed;
                kuka.DJINIT.BackLength = BackLength;
                kuka.DJINIT.BackHeight = BackHeight;
                kuka.DJINIT.BackSpeed = BackSpeed;
                kuka.DJINIT.BacktrackType = BacktrackType;
            }
        }
        /// <summary>
        /// Single-value command that holds the line speed.
        /// </summary>
        public struct DJ_LineSpeed {
            public double LineSpeed;
            /// <summary>
            /// Unlike DJ_BackParameter, this has no child-count check. A matching node with no
            /// PmLineSpeed child still returns true, with LineSpeed reset to 10.
            /// </summary>
            public bool ToObj(TreeListNode Node) {
                if (Node.Name == KukaTexts.CmdGroup_LineSpeed) {
                    Init();
                    foreach (TreeListNode node in Node.Nodes) {
                        if (node.Name == KukaTexts.PmLineSpeed) {
                            LineSpeed = (double)node.Value;
                        }
                    }
                    // Rewrites the node's visible text so it shows the value just read. For
                    // example, a speed of 25 gives the header, a space, then 25. The format
                    // matches ToNode, so the label looks the same either way.
                    Node.Text = string.Format("{0} {1}", KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[17] + KukaTexts.Message_CommandPramList, LineSpeed);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// ImageIndex 17, and the header has the current speed appended using the same format
            /// that ToObj writes back.
            /// </summary>
            public TreeListNode ToNode() {
                return new TreeListNode(KukaTexts.CmdGroup_LineSpeed, string.Format("{0} {1}", KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[17] + KukaTexts.Message_CommandPramList, LineSpeed), MyTreeListView.OperationType.None) {
                    ImageIndex = 17,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes ={
                        new TreeListNode(KukaTexts.PmLineSpeed, KukaTexts.Message_Speed.String, LineSpeed, 2, 1000, 0.01, KukaTexts.Cmd_Speed)
                    }
                };
            }
            /// <summary>
            /// Default line speed is 10.
            /// </summary>
            public void Init() {
                LineSpeed = 10;
            }
            /// <summary>
            /// Only LineSpeed is transferred to kuka.DJINIT.
            /// </summary>
            internal void ApplyTo(DispensingKuka kuka) {
                kuka.DJINIT.LineSpeed = LineSpeed;
            }
        }
        /// <summary>
        /// Text label command. No ApplyTo is defined for it, so it changes nothing in DJINIT.
        /// </summary>
        public struct DJ_Label {
            public string Text;
            /// <summary>
            /// Reads the label from the PmTextLable child cast to string, then rebuilds the header
            /// as prefix, CmdMessages.String[18], a colon and the text.
            /// </summary>
            public bool ToObj(TreeListNode Node) {
                if (Node.Name == KukaTexts.CmdGroup_Lable) {
                    Init();
                    foreach (TreeListNode node in Node.Nodes) {
                        if (node.Name == KukaTexts.PmTextLable) {
                            Text = (string)node.Value;
                        }
                    }
                    Node.Text = KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[18] + ":" + Text;
                    return true;
                }
                return false;
            }
            public TreeListNode ToNode() {
                // A default DJ_Label has null Text. This fills in the standard label so the header
                // and the child never get a null value. Because this is a struct method, the
                // assignment also changes the variable that ToNode was called on.
                if (Text == null) {
                    Text = DispensingKuka.CmdMessages.String[18];
                }
                return new TreeListNode(KukaTexts.CmdGroup_Lable, KukaTexts.Message_CommandPrefix + DispensingKuka.CmdMessages.String[18] + ":" + Text, MyTreeListView.OperationType.None) {
                    ImageIndex = 18,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes ={
                        new TreeListNode(KukaTexts.PmTextLable, DispensingKuka.CmdMessages.String[18], Text)
                    }
                };
            }
            /// <summary>
            /// Uses the same default label as the null fallback in ToNode.
            /// </summary>
            public void Init() {
                Text = DispensingKuka.CmdMessages.String[18];
            }
        }
    }
}
