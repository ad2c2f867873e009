/*
 * Converts the Kuka dispensing settings held in DJ_Init to and from a TreeListNode tree, and
 * supplies their defaults. ToNode builds a root named "m" holding the speed, C_VEL, MoveSelect and
 * Lead nodes plus three groups (DotParameter, BackParameter, DispensingParameter); ToObj walks a
 * tree of that shape and matches each child by its Name against the same strings. ToObj calls Init
 * before reading, so any setting absent from the tree takes its default instead of keeping an
 * earlier value. Init also clears the actuation fields (IsActuate, Actuate, ActuateIndex,
 * ActuateValue), which neither ToNode writes nor ToObj reads, so every successful parse resets
 * them.
 */
using System;

using System.Numerics;

using IxroNix.Dispensing.Main;
using static IxroNix.Dispensing.Main.Trajectory;

using SharpDX;
using IxroNix.Dispensing.Dis;
using IxroNix.Control;
using static IxroNix.Control.Main.Language;
using MathNet.Numerics.LinearAlgebra.Factorization;
using System.Linq.Expressions;

namespace IxroNix.Dispensing.Kuka
{
    /// <summary>
    /// 管理 Kuka机器人 生成点胶动作序列的类
    /// </summary>
    public partial class DispensingKuka
    {
        /// <summary>
        /// 管理点胶轨迹速度与点胶参数
        /// </summary>
        public partial struct DJ_Init
        {
            /// <summary>
            /// 将 Kuka 树形节点转换为速度结构体。
            /// </summary>
            /// <param name="Node">速度参数分组节点。</param>
            /// <returns>解析成功返回 true，否则返回 false。</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Only a node named "m" with at least one child is parsed; anything else returns
                // false before Init runs, so the struct keeps its current values. Because ToObj
                // writes to this, calling it on a struct copy (for example one taken from a
                // collection indexer) changes only that copy.
                if (Node.Name == "m" && Node.Nodes.Count > 0)
                {
                    // Reset first, so a tree that carries only MoveSpeed = 80 still leaves
                    // LineSpeed at 10, Lead at -100 and every other setting at its Init value.
                    Init();

                    // Children are matched by name, so their order does not matter; names with no
                    // case are ignored, and if a name appears twice the later node overwrites the
                    // earlier value.
                    foreach (var Nodes in Node.Nodes)
                    {
                        switch (Nodes.Name)
                        {
                            case "MoveSpeed":
                                this.MoveSpeed = Convert.ToDouble(Nodes.Value);
                                break;
                            case "LineSpeed":
                                this.LineSpeed = Convert.ToDouble(Nodes.Value);
                                break;
                            case "AxixZSpeed":
                                this.AxixZSpeed = Convert.ToDouble(Nodes.Value);
                                break;
                            case "MinCross":
                                this.MinCross = Convert.ToDouble(Nodes.Value); break;
                            case "C_VEL":
                                // If Value holds a double, Convert.ToInt32 rounds it to the
                                // nearest integer, with halves going to the even one (2.5 becomes
                                // 2, 3.5 becomes 4).
                                this.C_VEL = Convert.ToInt32(Nodes.Value); break;
                            case "MoveSelect":
                                this.MoveSelect = Convert.ToInt32(Nodes.Value);
                                // Negative selections are raised to 0, so -3 is stored as 0; no
                                // upper limit is applied here.
                                if (this.MoveSelect < 0) this.MoveSelect = 0;
                                break;
                            case "Lead":
                                // Lead is read without any clamping, so negative values pass
                                // through; its default from Init is -100.
                                this.Lead = Convert.ToInt32(Nodes.Value); break;

                            // Only the direct children of the group are read, and the group node's
                            // own Value is ignored; a DotParameter node with no children leaves
                            // all dot settings at their defaults.
                            case "DotParameter":
                                foreach (var Node1 in Nodes.Nodes)
                                {
                                    switch (Node1.Name)
                                    {
                                        case "OnTime":
                                            this.OnTime = Convert.ToInt32(Node1.Value); break;
                                        case "OffTime":
                                            this.OffTime = Convert.ToInt32(Node1.Value); break;
                                        case "DotCount":
                                            this.DotCount = Convert.ToInt32(Node1.Value); break;
                                        case "ON_Delay":
                                            this.ON_Delay = Convert.ToInt32(Node1.Value); break;
                                        case "Up_Delay":
                                            this.Up_Delay = Convert.ToInt32(Node1.Value); break;
                                        case "Slow":
                                            this.Slow = Convert.ToDouble(Node1.Value); break;
                                        case "Slow_L":
                                            this.Slow_L = Convert.ToDouble(Node1.Value); break;
                                        case "StartDistance":
                                            this.StartDistance = Convert.ToDouble(Node1.Value); break;
                                        case "LiftDistance":
                                            this.LiftDistance = Convert.ToDouble(Node1.Value); break;
                                    }
                                }
                                break;
                            // Same pattern as DotParameter: only the direct children of this group
                            // are read, by name.
                            case "BackParameter":
                                foreach (var Node2 in Nodes.Nodes)
                                {
                                    switch (Node2.Name)
                                    {
                                        case "FwdLength":
                                            this.FwdLength = Convert.ToDouble(Node2.Value); break;
                                        case "FwdHeight":
                                            this.FwdHeight = Convert.ToDouble(Node2.Value); break;
                                        case "FwdSpeed":
                                            this.FwdSpeed = Convert.ToDouble(Node2.Value); break;
                                        case "BackLength":
                                            this.BackLength = Convert.ToDouble(Node2.Value); break;
                                        case "BackHeight":
                                            this.BackHeight = Convert.ToDouble(Node2.Value); break;
                                        case "BackSpeed":
                                            this.BackSpeed = Convert.ToDouble(Node2.Value); break;
                                        case "BacktrackType":
                                            // Unlike the other fields this is a direct cast rather
                                            // than a Convert call; ToNode writes this node's value
                                            // as (int)BacktrackType.
                                            this.BacktrackType = (IxroNix.Dispensing.Main.Trajectory.BacktrackType)Node2.Value; break;
                                    }
                                }
                                break;
                            // Group name read here is "DispensingParameter", the name ToNode gives
                            // its third group, although that group's label comes from
                            // DispensingCommandMessage.
                            case "DispensingParameter":
                                foreach (var Node3 in Nodes.Nodes)
                                {
                                    switch (Node3.Name)
                                    {
                                        case "DotDistance":
                                            this.DotDistance = Convert.ToDouble(Node3.Value); break;
                                        case "Range":
                                            this.Range = Convert.ToDouble(Node3.Value); break;
                                        case "MaxDiff":
                                            this.MaxDiff = Convert.ToDouble(Node3.Value); break;
                                        case "OffsetZ":
                                            this.OffsetZ = Convert.ToDouble(Node3.Value); break;
                                        case "xResolution":
                                            this.xResolution = Convert.ToDouble(Node3.Value); break;
                                        case "yResolution":
                                            this.yResolution = Convert.ToDouble(Node3.Value); break;
                                        case "Width":
                                            this.Width = Convert.ToDouble(Node3.Value); break;
                                        case "Flatness":
                                            this.Flatness = Convert.ToDouble(Node3.Value); break;
                                    }
                                }
                                break;
                        }
                    }
                    // True means only that the root had the right name and at least one child; it
                    // is returned even if no child name matched and every field is left at its
                    // default.
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 将当前速度参数转换为 Kuka 树形节点。
            /// </summary>
            /// <param name="Dis">点胶机实例，用于读取语言模型。</param>
            /// <returns>构造完成的树形节点。</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Root name "m" is the one ToObj checks for; its label is the first CmdMessages
                // entry followed by a space.
                var Nodes = new TreeListNode("m", DispensingKuka.CmdMessages.String[0] + " ", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 0,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,

                    Nodes =
                    {
                        new("MoveSpeed", DisLanguage.MoveSpeedMessage.String, MoveSpeed, 2, 1000d, 0.1, "%"),
                        new("LineSpeed", DisLanguage.LineSpeedMessage.String, LineSpeed, 2, 1000d, 0.1, "%"),
                        new("AxixZSpeed", DisLanguage.AxixZSpeedMessage.String, AxixZSpeed, 2, 1000d, 0.1, "%"),
                        new("MinCross", DisLanguage.MinCrossMessage.String, MinCross, 2, 1, 0.11, "")
                    }
                };

                // The C_VEL label is looked up through a new Message("DisLanguage", "C_VEL")
                // instead of a DisLanguage member like the other labels.
                Nodes.Nodes.Add(new("C_VEL", new Message("DisLanguage", "C_VEL").String, C_VEL, 0, 1000, 0, "%"));
                // The only use of Dis in ToNode is reading its MoveOffsetMessages, so a null Dis
                // throws here; the node is given the value's runtime type (Int32) as well as that
                // message string.
                Nodes.Nodes.Add(new("MoveSelect", DisLanguage.MoveSelectMessage.String, MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String));
                // Lead's numeric arguments run from 0 down to -1000, which fits Lead's negative
                // default.
                Nodes.Nodes.Add(new("Lead", DisLanguage.LeadMessage.String, Lead, 0, 0, -1000, DisLanguage.GT0Message.String));

                // Each group's node name must equal the group case label in ToObj, or the group's
                // settings fall back to their defaults on the next parse.
                TreeListNode n1 = new("DotParameter", DisLanguage._DotParameterMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                n1.Nodes.Add(new("OnTime", DisLanguage.OnTimeMessage.String, OnTime, 0, 100000, 0, DisLanguage.GT0Message.String));
                n1.Nodes.Add(new("OffTime", DisLanguage.OffTimeMessage.String, OffTime, 0, 100000, 0, DisLanguage.GT0Message.String));
                n1.Nodes.Add(new("DotCount", DisLanguage.DotCountMessage.String, DotCount, 0, 1000, 1, ""));
                n1.Nodes.Add(new("ON_Delay", DisLanguage.ON_DelayMessage.String, ON_Delay, 0, 100000, 0, DisLanguage.GT0Message.String));
                n1.Nodes.Add(new("Up_Delay", DisLanguage.Up_DelayMessage.String, Up_Delay, 0, 100000, 0, DisLanguage.GT0Message.String));
                n1.Nodes.Add(new("Slow", DisLanguage.SlowMessage.String, Slow, 2, 100, 0.01, "%"));
                n1.Nodes.Add(new("Slow_L", DisLanguage.Slow_LMessage.String, Slow_L, 2, 100, 0, ""));
                n1.Nodes.Add(new("StartDistance", DisLanguage.StartDistanceMessage.String, StartDistance, 2, 1000, 0, ""));
                n1.Nodes.Add(new("LiftDistance", DisLanguage.LiftDistanceMessage.String, LiftDistance, 2, 1000, 0, ""));
                // Groups are added after the top-level settings, so the root's children are the
                // seven single settings followed by the three groups.
                Nodes.Nodes.Add(n1);

                TreeListNode n2 = new("BackParameter", DisLanguage._BackParameterMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                n2.Nodes.Add(new("FwdLength", DisLanguage.FwdLengthMessage.String, FwdLength, 2, 100, 0, ""));
                n2.Nodes.Add(new("FwdHeight", DisLanguage.FwdHeightMessage.String, FwdHeight, 2, 10, -10, ""));
                n2.Nodes.Add(new("FwdSpeed", DisLanguage.FwdSpeedMessage.String, FwdSpeed, 2, 500, 0.1, "%"));
                n2.Nodes.Add(new("BackLength", DisLanguage.BackLengthMessage.String, BackLength, 2, 100, 0, ""));
                n2.Nodes.Add(new("BackHeight", DisLanguage.BackHeightMessage.String, BackHeight, 2, 10, -10, ""));
                n2.Nodes.Add(new("BackSpeed", DisLanguage.BackSpeedMessage.String, BackSpeed, 2, 500, 0.1, "%"));
                // The enum is stored as its int value together with its type and the static
                // Dispensing.BacktrackMessages string, unlike MoveSelect, which takes its message
                // from the Dis instance.
                n2.Nodes.Add(new("BacktrackType", DisLanguage.BacktrackTypeMessage.String, (int)BacktrackType, BacktrackType.GetType(), IxroNix.Dispensing.Dis.Dispensing.BacktrackMessages.String));
                Nodes.Nodes.Add(n2);

                TreeListNode n3 = new("DispensingParameter", DisLanguage.DispensingCommandMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                // DotDistance is the only node in the tree created with CanEnanle set.
                n3.Nodes.Add(new("DotDistance", DisLanguage.DotDistanceMessage.String, DotDistance, 3, 100, 0.1, "") { CanEnanle = true });
                n3.Nodes.Add(new("Range", DisLanguage.RangeMessage.String, Range, 3, 5, 0, ""));
                n3.Nodes.Add(new("MaxDiff", DisLanguage.MaxDiffMessage.String, MaxDiff, 3, 1, 0, ""));
                n3.Nodes.Add(new("OffsetZ", DisLanguage.OffsetZMessage.String, OffsetZ, 3, 10, -10, ""));
                // xResolution and yResolution share one label string, so they differ only by node
                // name, which is what ToObj matches on.
                n3.Nodes.Add(new("xResolution", DisLanguage.ResolutionMessage.String, xResolution, 4, 5, 0.01, ""));
                n3.Nodes.Add(new("yResolution", DisLanguage.ResolutionMessage.String, yResolution, 4, 5, 0.01, ""));
                n3.Nodes.Add(new("Width", DisLanguage.WidthMessage.String, Width, 3, 10, 0.01, ""));
                n3.Nodes.Add(new("Flatness", DisLanguage.FlatnessMessage.String, Flatness, 3, 1, 0.01, ""));

                Nodes.Nodes.Add(n3);

                // The tree is built fresh on each call, and ToNode is readonly, so producing it
                // never changes the struct.
                return Nodes;
            }

            /// <summary>
            /// 初始化速度与点胶参数默认值。
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Speed defaults: MoveSpeed 100, LineSpeed 10 and AxixZSpeed 50, matching the "%"
                // units their nodes use in ToNode.
                MoveSpeed = 100;
                LineSpeed = 10;
                AxixZSpeed = 50;
                MinCross = 0.11;

                C_VEL = 50;
                MoveSelect = 0;
                // Lead defaults to -100, a negative value.
                Lead = -100;

                OnTime = 100;
                OffTime = 0;
                // DotCount defaults to 1.
                DotCount = 1;
                ON_Delay = 50;
                Up_Delay = 0;
                Slow = 5;
                Slow_L = 0;
                StartDistance = 100;
                LiftDistance = 100;

                FwdLength = 0;
                FwdHeight = 0;
                FwdSpeed = 5;
                BackLength = 0;
                BackHeight = 0;
                BackSpeed = 5;
                // Backtrack defaults to Normal with zero forward and back lengths and heights, and
                // both backtrack speeds at 5.
                BacktrackType = IxroNix.Dispensing.Main.Trajectory.BacktrackType.Normal;

                DotDistance = 5;
                Range = 1;
                MaxDiff = 0;
                OffsetZ = 0;
                // Both resolutions default to 0.1; DotDistance is 5, Range 1, MaxDiff 0, OffsetZ
                // 0, Width 1 and Flatness 1.
                xResolution = 0.1;
                yResolution = 0.1;
                Width = 1;
                Flatness = 1;

                // Actuation state is not part of the tree, so it is reset here rather than
                // restored; Actuate gets a new empty instance and both index and value return to
                // 0.
                IsActuate = false;
                Actuate = new();
                ActuateIndex = 0;
                ActuateValue = 0;
            }
        }
    }
}
