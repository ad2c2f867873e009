/*
 * Stores one command's six axis values and a delay, and converts them to and from a
 * BrightIdeasSoftware tree node for editing. ToNode builds a parent node with X, Y and Z children,
 * then A, B and C children chosen by Dis.Mode, then Delay. ToObj reads the children back by name,
 * while NodePositionUpdate writes into them by position, so both rely on ToNode's child order for
 * the same Mode. ToObj starts from Init, so any child it does not read keeps its Init default.
 */
using System;
using System.Numerics;
using BrightIdeasSoftware;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing
    {
        /// <summary>
        /// 起始运动命令
        /// </summary>
        public partial struct DJ_Start
        {
            /// <summary>
            /// X点位
            /// </summary>
            public double X;
            /// <summary>
            /// Y点位
            /// </summary>
            public double Y;
            /// <summary>
            /// Z点位
            /// </summary>
            public double Z;

            /// <summary>
            /// A点位
            /// </summary>
            public double A;

            /// <summary>
            /// B点位
            /// </summary>
            public double B;

            /// <summary>
            /// C点位
            /// </summary>
            public double C;

            /// <summary>
            /// 延时
            /// </summary>
            public int Delay;

            /// <summary>
            /// 由节点转换为数据
            /// </summary>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Only a node whose Name equals resource string 4346 and that has children is
                // accepted; otherwise nothing is changed and false is returned.
                if (Node.Name == StringResource.Get(4346) && Node.Nodes.Count > 0)
                {
                    // Reset first so that fields with no matching child, or skipped for the
                    // current Mode, end at the Init defaults instead of keeping values from an
                    // earlier call.
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        // Children are matched by Name, not by position, and unknown names are
                        // ignored. Each cast unboxes node.Value and succeeds only if the stored
                        // object is exactly that type, so a boxed int under X would throw
                        // InvalidCastException.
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
                                // Angle children are read only in the modes where ToNode creates
                                // them: A for SCARA and Articulated, B for Articulated alone, and
                                // C for SCARA, ThreeXY90 and Articulated. In other modes the value
                                // stays 0 from Init.
                                switch (Dis.Mode)
                                {
                                    case Dispensing.TableMode.SCARA:
                                    case Dispensing.TableMode.Articulated:
                                        A = (double)node.Value;
                                        break;
                                }
                                break;
                            case "B":
                                switch (Dis.Mode)
                                {
                                    case Dispensing.TableMode.Articulated:
                                        B = (double)node.Value;
                                        break;
                                }
                                break;
                            case "C":
                                switch (Dis.Mode)
                                {
                                    case Dispensing.TableMode.SCARA:
                                    case Dispensing.TableMode.ThreeXY90:
                                    case Dispensing.TableMode.Articulated:
                                        C = (double)node.Value;
                                        break;
                                }
                                break;
                            case "Delay":
                                Delay = (int)node.Value;
                                break;
                        }
                    }
                    // The caption is rebuilt from the new values, each rounded to three decimals,
                    // so X = 12.34567 shows as 12.346. A, B, C and Delay are not part of it.
                    Node.Text = string.Format(StringResource.Get(103658), StringResource.Get(101924) + Dispensing.CmdMessages.String[3] + StringResource.Get(31800), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 转换为 Node
            /// </summary>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // 创建主节点
                TreeListNode parentNode = new TreeListNode(StringResource.Get(4346), string.Format(StringResource.Get(103836), StringResource.Get(101924) + Dispensing.CmdMessages.String[3] + StringResource.Get(31800), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport) { ImageIndex = 3, IsCommand = true, IsNotData = true, IsMove = true };
                // 创建子节点列表
                parentNode.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, StringResource.Get(17138)));
                parentNode.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, StringResource.Get(17138)));
                // Z takes its limits from Dis.Z_MaxDis and Dis.Z_MinDis, while X and Y use their
                // own _Max/_Min pairs.
                parentNode.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, StringResource.Get(17138)));
                // This order fixes the indices NodePositionUpdate uses: X, Y and Z are 0 to 2,
                // ThreeXY90 adds C at 3, SCARA adds A at 3 and C at 4, and Articulated adds A, B
                // and C at 3 to 5. Modes not listed add no angle child.
                switch (Dis.Mode)
                {
                    case TableMode.ThreeXY90:
                        // C is bounded 0 to 359.999 in every mode, independent of Dis settings, so
                        // 360 itself is outside the range.
                        parentNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, StringResource.Get(17200)));
                        break;
                    case TableMode.SCARA:
                        parentNode.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, StringResource.Get(17200)));
                        parentNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, StringResource.Get(17200)));
                        break;
                    case TableMode.Articulated:
                        parentNode.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, StringResource.Get(17200)));
                        parentNode.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, StringResource.Get(17200)));
                        parentNode.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, StringResource.Get(17200)));
                        break;
                }
                // Delay is always last and bounded 0 to 100000. Its index is 3 with no angle
                // children, 4 for ThreeXY90, 5 for SCARA and 6 for Articulated; ToObj finds it by
                // name, so the shift does not matter there.
                parentNode.Nodes.Add(new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000d, 0, StringResource.Get(92036)));
                return parentNode;
            }

            /// <summary>
            /// 拿到点位后更新节点数据
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Node must have been built by ToNode under the same Mode, since children are
                // addressed by index. Each linear axis is clamped into its child's
                // Minimum..Maximum, and the clamped value is stored both in this struct and in the
                // child; X = 520 with Maximum 500 becomes 500 in both.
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
                // A and B are clamped the same way, but C is written through as it is.
                switch (Dis.Mode)
                {
                    case TableMode.ThreeXY90:
                        Node.Nodes[3].Value = C;
                        break;
                    case TableMode.SCARA:
                        if (A > Node.Nodes[3].Maximum)
                        {
                            A = Node.Nodes[3].Maximum;
                        }
                        else if (A < Node.Nodes[3].Minimum)
                        {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        break;
                    case TableMode.Articulated:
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
                        Node.Nodes[5].Value = C;
                        break;
                }
                // Redraws the row only when the node is attached to a tree view; a detached node
                // is updated without a refresh.
                Node.TreeView?.RefreshObject(Node);
            }

            /// <summary>
            /// 数据初始化
            /// </summary>
            public void Init()
            {
                // These are the values ToObj keeps for any child it does not read: all axes at
                // zero and Delay at 50.
                X = 0d;
                Y = 0d;
                Z = 0d;
                A = 0d;
                B = 0d;
                C = 0d;
                Delay = 50;
            }
        }
    }
}
