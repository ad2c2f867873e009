/*
 * Converts a move command between its struct fields and a tree node and hands it to Dis for
 * execution. ToNode, ToObj, NodePositionUpdate and Init follow the same scheme as the start
 * command: children are built in a fixed order, read back by name and updated by index. Execute
 * turns the stored point into a target by adding Dis offsets and passing the result through
 * Calculate.OperationPos. It then fills the shared Dis.MoveParam and issues either a
 * point-to-point or a line move, followed by an end delay, both tagged with the command's index.
 */
using System;
using System.Numerics;
using BrightIdeasSoftware;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;
using IxroNix.Dispensing.Dis;
using MathNet.Numerics.Distributions;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing
    {
        /// <summary>
        /// 直线/曲线运动命令
        /// </summary>
        public partial struct DJ_Move
        {
            /// <summary>
            /// 由节点转换为数据
            /// </summary>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Accepts only a node named by resource string 30308 that has children; otherwise
                // it returns false without touching the fields.
                if (Node.Name == StringResource.Get(30308) && Node.Nodes.Count > 0)
                {
                    // Init runs first, so IsPTP defaults to true. In modes where ToNode adds no
                    // IsPTP child, it stays true and Execute takes the point-to-point path.
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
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
                            // Speed, Smooth, IsPTP and EndDelay are read in every mode. Each cast
                            // unboxes, so the child's stored object must be exactly a double, bool
                            // or int respectively.
                            case "Speed":
                                Speed = (double)node.Value;
                                break;
                            case "Smooth":
                                Smooth = (bool)node.Value;
                                break;
                            case "IsPTP":
                                IsPTP = (bool)node.Value;
                                break;
                            case "EndDelay":
                                EndDelay = (int)node.Value;
                                break;
                        }
                    }
                    // The text is rebuilt with X, Y and Z rounded to three decimals, using the
                    // same format resource that ToNode uses for this command.
                    Node.Text = string.Format(StringResource.Get(103658), StringResource.Get(101924) + Dispensing.CmdMessages.String[2] + StringResource.Get(31800), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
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
                TreeListNode parentNode = new TreeListNode(StringResource.Get(30308), string.Format(StringResource.Get(103658), StringResource.Get(101924) + Dispensing.CmdMessages.String[2] + StringResource.Get(31800), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport) { ImageIndex = 2, IsCommand = true, IsNotData = true, IsMove = true };
                // 创建子节点列表
                parentNode.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, StringResource.Get(17138)));
                parentNode.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, StringResource.Get(17138)));
                // Unlike the start command, Z here is bounded by Dis.Z_Max and Dis.Z_Min.
                parentNode.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min, StringResource.Get(17138)));
                switch (Dis.Mode)
                {
                    case TableMode.ThreeXY90:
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
                // Speed is bounded 0 to 100. Zero is the Init default and makes Execute use
                // Dis.DJINIT.MoveSpeedValue instead of a scaled speed.
                parentNode.Nodes.Add(new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 100d, 0d, StringResource.Get(17262)));
                parentNode.Nodes.Add(new TreeListNode("Smooth", DisLanguage.SmoothMessage.String, Smooth));
                // IsPTP is offered only for ThreeXY90, SCARA and Articulated, after Speed and
                // Smooth, so nodes for other modes never carry it.
                switch (Dis.Mode)
                {
                    case TableMode.ThreeXY90:
                    case TableMode.SCARA:
                    case TableMode.Articulated:
                        parentNode.Nodes.Add(new TreeListNode("IsPTP", "IsPTP", IsPTP));
                        break;
                }
                // EndDelay is last and bounded 0 to 100000. Its index varies with Mode, which
                // ToObj tolerates because it reads by name.
                parentNode.Nodes.Add(new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000d, 0, StringResource.Get(92036)));
                return parentNode;
            }

            /// <summary>
            /// 拿到点位后更新节点数据
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Children 0 to 5 must be laid out as ToNode builds them for the same Mode; Speed
                // and the later children are left alone. X, Y and Z, and A and B where present,
                // are clamped into each child's range and saved back both here and in the node.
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
                switch (Dis.Mode)
                {
                    // C is copied without clamping. Its index is 3 for ThreeXY90, 4 for SCARA and
                    // 5 for Articulated.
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
                Node.TreeView?.RefreshObject(Node);
            }

            /// <summary>
            /// 数据初始化
            /// </summary>
            public void Init()
            {
                // IsPTP starts true while every number is zero and Smooth is off; ToObj keeps
                // these for any child it skips.
                X = 0d;
                Y = 0d;
                Z = 0d;
                A = 0d;
                B = 0d;
                C = 0d;
                Speed = 0d;
                Smooth = false;
                IsPTP = true;
                EndDelay = 0;
            }

            /// <summary>
            /// 执行运动
            /// </summary>
            internal readonly unsafe void Execute(int Index, Dispensing Dis)
            {
                // Index is also passed as uint to the move and delay calls below, so a negative
                // Index converts to a large unsigned value.
                Dis.CurrIndex = Index;
                IxroNix.Data.Main.BaseStructure.XYZPosition XYZPos = new IxroNix.Data.Main.BaseStructure.XYZPosition();
                IxroNix.Data.Main.BaseStructure.XYZCPosition Target = new IxroNix.Data.Main.BaseStructure.XYZCPosition();
                // The program point is shifted by Dis.GetOffsetX/Y/Z and Dis.CurrOffset; X = 10,
                // GetOffsetX() = 2 and CurrOffset.X = 0.5 give 12.5.
                XYZPos.X = X + Dis.GetOffsetX() + Dis.CurrOffset.X;
                XYZPos.Y = Y + Dis.GetOffsetY() + Dis.CurrOffset.Y;
                // Cartesian and Gantry also add Dis.CamPos_Z to Z, and the other listed modes do
                // not. A Mode in neither group leaves XYZPos.Z at its initial value.
                switch (Dis.Mode)
                {
                    case TableMode.Cartesian:
                    case TableMode.Gantry:
                        XYZPos.Z = Z + Dis.GetOffsetZ() + Dis.CamPos_Z + Dis.CurrOffset.Z;
                        break;
                    case TableMode.ThreeXY90:
                    case TableMode.SCARA:
                    case TableMode.Articulated:
                        XYZPos.Z = Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z;
                        break;
                }
                // Dereferencing Dis.CCD_Pos is what makes the method unsafe.
                // Calculate.OperationPos fills Target, including the Target.C used below, from
                // XYZPos and that value, with a new XYPosition as the last argument.
                Calculate.OperationPos(XYZPos, *Dis.CCD_Pos, ref Target, new IxroNix.Data.Main.BaseStructure.XYPosition());
                // MoveParam is state shared on Dis, and every call overwrites the fields set here
                // before Conti_PTP or Conti_Line receives it.
                Dis.MoveParam.Type = DJ_Type.Move;
                Dis.MoveParam.Position.X = Target.X;
                Dis.MoveParam.Position.Y = Target.Y;
                Dis.MoveParam.Position.Z = Target.Z;
                // A and B go out as stored, with no offset and no Target adjustment.
                Dis.MoveParam.A = A;
                Dis.MoveParam.B = B;
                switch (Dis.Mode)
                {
                    case TableMode.ThreeXY90:
                    case TableMode.SCARA:
                    case TableMode.Articulated:
                        // For these modes C is added to Target.C and reduced modulo 360, so 350 +
                        // 20 = 370 gives 10. C# % keeps the sign of the dividend, so a negative
                        // sum such as -30 stays -30.
                        Dis.MoveParam.C = (C + Target.C) % 360d;
                        break;
                    default:
                        Dis.MoveParam.C = C;
                        break;
                }
                // A positive Speed is scaled by Dis.DJINIT.MaxSpeedPercent, so 50 with a factor of
                // 2 gives 100. Zero or a negative Speed falls back to Dis.DJINIT.MoveSpeedValue.
                if (Speed > 0d)
                {
                    Dis.MoveParam.Vel = Speed * Dis.DJINIT.MaxSpeedPercent;
                }
                else
                {
                    Dis.MoveParam.Vel = Dis.DJINIT.MoveSpeedValue;
                }
                Dis.MoveParam.MoveSelect = Dis.MoveOffset.Num;
                // IsPTP chooses Conti_PTP, otherwise Conti_Line; Smooth and the index are passed
                // to either one unchanged.
                if (IsPTP)
                {
                    Dis.Conti_PTP(Dis.MoveParam, Smooth, (uint)Index);
                }
                else
                {
                    Dis.Conti_Line(Dis.MoveParam, Smooth, (uint)Index);
                }
                // The end delay is issued after the move with the same index, and it is sent even
                // when EndDelay is 0.
                Dis.BufDelay(EndDelay, (uint)Index);
            }
        }
    }
}
