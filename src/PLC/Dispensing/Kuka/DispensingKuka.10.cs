/*
 * Turns dispensing commands held in a tree-list editor into motion output for the Kuka dispenser.
 * DJ_Line reads its pose, speed, end delay and lift offset from a tree node through ToObj. ToNode
 * builds such a node back, with bounds taken from the owner's axis limits. NodePositionUpdate
 * pulls the values into those bounds, and AddToProgram writes the segment out. AddToProgram
 * records the segment in the owner's CurrentDot and LastEndObj, and DJ_End.AddEndPoints later
 * reads LastEndObj.EndType to decide how end points are emitted. DJ_Lines reads a chain of
 * positions from a node in the same way as DJ_Line.
 */
using GARRETOR_CORE_NET.Repository.KDatabase;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Database;
using PLC.Dispensing.Main.DXF;
using PLC.Dispensing.Main.Trajectory;
using PLC.Dispensing.Operator;
using IxroNix.Control.Control;
using IxroNix.Control.Control.CompilationTool;
using IxroNix.DispensingEx.Data_Structure.Structure_DXF;
using IxroNix.Repository.CompilationTool;
using IxroNix.Repository.Controller;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using static IxroNix.Control.Control.MyTreeListView;


namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        #region 断胶点结构体 DJ_End

        public partial struct DJ_End
        {
            /// <summary>
            /// Emits the end points after a segment, and every change lands on Dis, not on this
            /// readonly struct. T is passed unchanged as the command number. An empty list emits
            /// nothing. With more than one point, an EndType other than Arc, Line or Curve also
            /// emits nothing. Only X, Y and Z are copied from each point, so A, B and C keep
            /// whatever CurrentDot already held.
            /// </summary>
            readonly void AddEndPoints(int T, DispensingKuka Dis, FileType fileType,List<XYZABC> Position, double Speed)
            {
                // A single point always becomes one straight move, whatever the last segment's
                // shape was, with zero end delay, the flag off and zero lead.
                if (Position.Count == 1)
                {
                    Dis.CurrentDot.Type = DJ_Type.结束点;
                    Dis.CurrentDot.Position.X = Position[0].X;
                    Dis.CurrentDot.Position.Y = Position[0].Y;
                    Dis.CurrentDot.Position.Z = Position[0].Z;
                    Dis.CurrentDot.Vel = Speed;
                    Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;
                    Dis.Conti_Line(T, Dis.CurrentDot, 0, fileType, false, 0);
                    return;
                }
                if (Position.Count > 1)
                {
                    // The shape recorded for the last segment by AddToProgram decides whether the
                    // end points follow an arc or straight moves.
                    switch (Dis.LastEndObj.EndType)
                    {
                        case EndObj_Type.Arc:
                            // With three or more points, the code moves in a line to point 0 and
                            // then makes a helix pass through point 1 to point 2. Any points after
                            // index 2 are not used. For example, with 4 points, point 3 is
                            // ignored.
                            if (Position.Count > 2)
                            {
                                Dis.CurrentDot.Type = DJ_Type.结束点;
                                Dis.CurrentDot.Position.X = Position[0].X;
                                Dis.CurrentDot.Position.Y = Position[0].Y;
                                Dis.CurrentDot.Position.Z = Position[0].Z;
                                Dis.CurrentDot.Vel = Speed;
                                Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;
                                Dis.Conti_Line(T, Dis.CurrentDot, 0, fileType, false, 0);
                                // D starts from default, so only its position and MoveSelect carry
                                // values into the helix pass.
                                DJ_Position D = default;
                                D.Position.X = Position[1].X;
                                D.Position.Y = Position[1].Y;
                                D.Position.Z = Position[1].Z;
                                D.MoveSelect = Dis.MoveOffset.Num;

                                // Type and MoveSelect are still the values set above for the line
                                // move, so only the position and speed are refreshed for the arc
                                // end.
                                Dis.CurrentDot.Position.X = Position[2].X;
                                Dis.CurrentDot.Position.Y = Position[2].Y;
                                Dis.CurrentDot.Position.Z = Position[2].Z;
                                Dis.CurrentDot.Vel = Speed;
                                Dis.Conti_Helix_Pass(T, D, Dis.CurrentDot, 0, fileType, false, 0);
                            }
                            else
                            {
                                // With exactly two points there is no lead-in line. Point 0 is the
                                // pass point and point 1 is the end of the helix pass.
                                DJ_Position First = default;
                                First.Position.X = Position[0].X;
                                First.Position.Y = Position[0].Y;
                                First.Position.Z = Position[0].Z;
                                First.MoveSelect = Dis.MoveOffset.Num;

                                Dis.CurrentDot.Position.X = Position[1].X;
                                Dis.CurrentDot.Position.Y = Position[1].Y;
                                Dis.CurrentDot.Position.Z = Position[1].Z;
                                Dis.CurrentDot.Vel = Speed;
                                Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;
                                Dis.Conti_Helix_Pass(T, First, Dis.CurrentDot, 0, fileType, false, 0);
                            }
                            break;
                        case EndObj_Type.Line:
                        case EndObj_Type.Curve:
                            // For lines and curves, each point becomes its own straight move, in
                            // list order.
                            for (int i = 0; i < Position.Count; i++)
                            {
                                Dis.CurrentDot.Type = DJ_Type.结束点;
                                Dis.CurrentDot.Position.X = Position[i].X;
                                Dis.CurrentDot.Position.Y = Position[i].Y;
                                Dis.CurrentDot.Position.Z = Position[i].Z;
                                Dis.CurrentDot.Vel = Speed;
                                Dis.CurrentDot.MoveSelect = Dis.MoveOffset.Num;
                                Dis.Conti_Line(T, Dis.CurrentDot, 0, fileType, false, 0);
                            }
                            break;
                    }

                }
            }
            #endregion

        }

        #region 直线结构体 DJ_Line
        /// <summary>
        /// 直线结构体/// </summary>
        public struct DJ_Line
        {
            /// <summary>
            /// Pose values. In ToNode, X, Y, Z, A and B are bounded by the owner's limits, and C is
            /// bounded to 0–360.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// A value of zero or below makes AddToProgram fall back to DJINIT.LineSpeed.
            /// </summary>
            public double Speed;
            /// <summary>
            /// Passed to Conti_Line as the end delay. The editor node allows 0 to 100000.
            /// </summary>
            public int EndDelay;
            /// <summary>
            /// Added to DJINIT.Lead when the segment is written. The editor node allows -1000 to
            /// 1000.
            /// </summary>
            public int LeadOffset;
            #region  构造方法：由节点得到结构体
            /// <summary>
            /// 构造方法：由节点得到结构体/// </summary>
            /// <param name="Node">节点</param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {

                // Only a node named with CmdMessages.String[5] that has children is accepted.
                // Otherwise the method returns false and the fields stay unchanged. Init runs
                // first, so any child that is absent leaves its field at zero. Children are
                // matched by name, so their order does not matter here, and unknown names are
                // skipped. The casts unbox, so each Value must hold exactly a boxed double, or a
                // boxed int for the delay and offset; otherwise an InvalidCastException is thrown.
                if (Node.Name == DispensingKuka.CmdMessages.String[5] && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case "X":
                                X = (double)item.Value;
                                break;
                            case "Y":
                                Y = (double)item.Value;
                                break;
                            case "Z":
                                Z = (double)item.Value;
                                break;
                            case "A":
                                A = (double)item.Value;
                                break;
                            case "B":
                                B = (double)item.Value;
                                break;
                            case "C":
                                C = (double)item.Value;
                                break;
                            case "速度":
                                Speed = (double)item.Value;
                                break;
                            case "断胶延时":
                                EndDelay = (int)item.Value;
                                break;
                            case "抬起补偿":
                                LeadOffset = (int)item.Value;
                                break;
                        }
                    }
                    // Rebuilds the caption from X, Y and Z rounded to two decimals, so that X =
                    // 12.3456 is shown as 12.35.
                    Node.Text = string.Format(CmdMessages.String[37], CmdMessages.String[39] + CmdMessages.String[5] + CmdMessages.String[40], Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion

            #region  构造方法：由结构体得到节点
            /// <summary>
            /// 构造方法：由结构体得到节点/// </summary>
            /// <param name="Dis">点胶对象</param>
            /// <returns></returns>
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Builds the editor node, with each child carrying its value, its decimal places,
                // its maximum and minimum, and a unit label. The child order must stay X, Y, Z, A,
                // B, C, because NodePositionUpdate reaches these children by index 0–5. The delay
                // and offset are stored as ints, which matches the int casts in ToObj.
                return new TreeListNode(CmdMessages.String[5], string.Format(CmdMessages.String[37], CmdMessages.String[39] + CmdMessages.String[5] + CmdMessages.String[40], Math.Round(X, 2), Math.Round(Y, 2), Math.Round((double)Z, 2)), OperationType.CanImport)
                {
                    ImageIndex = 5,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                            new TreeListNode("X", "X", X, 2, Dis.X_Max, Dis.X_Min, CmdMessages.String[3]),
                            new TreeListNode("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min,CmdMessages.String[3]),
                            new TreeListNode("Z", "Z", Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis,CmdMessages.String[3]),
                            new TreeListNode("A","A", A, 2, Dis.A_Max, Dis.A_Min,CmdMessages.String[20]),
                            new TreeListNode("B", "B", B, 2, Dis.B_Max, Dis.B_Min,CmdMessages.String[20]),
                            new TreeListNode("C", "C", C, 2,360,0,CmdMessages.String[20]),
                            new TreeListNode("速度",new Message(CmdMessages.String[17],"速度",CmdMessages.String[18],CmdMessages.String[19],CmdMessages.String[20]).String,Speed, 2, 1000, 0,CmdMessages.String[58]),
                            new TreeListNode("断胶延时",new Message(CmdMessages.String[69],"断胶延时",CmdMessages.String[71],CmdMessages.String[72],CmdMessages.String[73]).String,EndDelay, 0, 100000d, 0,CmdMessages.String[53]),
                            new TreeListNode("抬起补偿",new Message(CmdMessages.String[74],"抬起补偿",CmdMessages.String[75],CmdMessages.String[76],CmdMessages.String[77]).String,LeadOffset, 0, 1000d, -1000d,CmdMessages.String[53])
                    }
                };
            }
            #endregion

            #region 直线的节点地址更新/// <summary>
            /// 直线的节点地址更新/// </summary>
            /// <param name="Node"></param>
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Clamps X, Y, Z, A and B into the bounds of children 0–4 and writes each result
                // back to the node. For example, X = 620 with a maximum of 500 leaves X = 500 both
                // in this struct and in the node. Because this is a struct, the clamped values
                // change only the copy the method is called on.
                if (X > Node.Nodes[0].Maximum)
                {
                    X = Node.Nodes[0].Maximum;
                }
                if (X < Node.Nodes[0].Minimum)
                {
                    X = Node.Nodes[0].Minimum;
                }
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum)
                {
                    Y = Node.Nodes[1].Maximum;
                }
                if (Y < Node.Nodes[1].Minimum)
                {
                    Y = Node.Nodes[1].Minimum;
                }
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum)
                {
                    Z = Node.Nodes[2].Maximum;
                }
                if (Z < Node.Nodes[2].Minimum)
                {
                    Z = Node.Nodes[2].Minimum;
                }
                Node.Nodes[2].Value = Z;
                if (A > Node.Nodes[3].Maximum)
                {
                    A = Node.Nodes[3].Maximum;
                }
                if (A < Node.Nodes[3].Minimum)
                {
                    A = Node.Nodes[3].Minimum;
                }
                Node.Nodes[3].Value = A;
                if (B > Node.Nodes[4].Maximum)
                {
                    B = Node.Nodes[4].Maximum;
                }
                if (B < Node.Nodes[4].Minimum)
                {
                    B = Node.Nodes[4].Minimum;
                }
                Node.Nodes[4].Value = B;
                // C is written to the node without clamping.
                Node.Nodes[5].Value = C;
                (Node.TreeView as MyTreeListView)?.RefreshObject(Node);
            }
            #endregion

            #region 直线结构体初始化/// <summary>
            /// 直线结构体初始化/// </summary>
            public void Init()
            {
                // Zeroes every field, so ToObj starts from a known state before it reads the
                // children.
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Speed = 0;
                EndDelay = 0;
                LeadOffset = 0;
            }
            #endregion

            #region 转成轨迹点到传入数据集合
            /// <summary>
            /// 转成轨迹点到传入数据集合/// </summary>
            /// <param name="Obj"></param>
            /// <param name="fileType"></param>
            /// <param name="Number"></param>
            internal readonly unsafe void AddToProgram(DispensingKuka Obj, FileType fileType, int Number)
            {
                // For Dis output, the motion is bracketed by a start line that carries Number and
                // by a stop line at the end of the method.
                if (fileType == FileType.Dis)
                {
                    Obj.ProgramLines.Add(string.Format(CmdMessages.String[36], Number));//添加启动指令
                }
                // The owner's X, Y and Z offsets are added before the transform. For example, X =
                // 10 with an X offset of 2 gives 12.
                XYZPosition D = default;
                D.X = X + Obj.GetOffsetX();
                D.Y = Y + Obj.GetOffsetY();
                D.Z = Z + Obj.GetOffsetZ();
                XYZPosition Position = default;
                //矩阵计算（需要补高和补偿）
                Calculate.OperationPos(D, *Obj.CCD_Pos, ref Position, default);
                // LastJd is the segment start, taken from StartDot, and XieHe is the target. Only
                // the target's X, Y and Z go through the CCD_Pos transform; A, B and C are taken
                // as stored.
                DJ_Position LastJd = default;
                DJ_Position XieHe = default;
                LastJd.Position.X = Obj.StartDot.Position.X;
                LastJd.Position.Y = Obj.StartDot.Position.Y;
                LastJd.Position.Z = Obj.StartDot.Position.Z;
                LastJd.A = Obj.StartDot.A;
                LastJd.B = Obj.StartDot.B;
                LastJd.C = Obj.StartDot.C;

                XieHe.Position.X = Position.X;
                XieHe.Position.Y = Position.Y;
                XieHe.Position.Z = Position.Z;
                XieHe.A = A;
                XieHe.B = B;
                XieHe.C = C;
                XieHe.MoveSelect = Obj.MoveOffset.Num;
                XieHe.Type = DJ_Type.直线;

                // For example, Speed = 0 makes the move use DJINIT.LineSpeed, while Speed = 25
                // uses 25.
                if (Speed > 0)
                {
                    XieHe.Vel = Speed;
                }
                else
                {
                    XieHe.Vel = Obj.DJINIT.LineSpeed;
                }
                // CurrentDot and LastEndObj record this segment for the end-point output that
                // follows, which reads LastEndObj.EndType.
                Obj.CurrentDot.Vel = XieHe.Vel; Obj.CurrentDot.Type = XieHe.Type; Obj.CurrentDot.MoveSelect = XieHe.MoveSelect;
                Obj.LastEndObj = new EndObject(LastJd, XieHe);
                // When GTC_EN and PlanEnable are both set, the segment goes through
                // PlanLineTrajectory. Otherwise it is written directly with Conti_Line.
                if (Obj.GTC_EN && Obj.DJINIT.PlanEnable)
                {
                    PlanLineTrajectory(Number, Obj, fileType, LastJd, XieHe, EndDelay, LeadOffset, true);
                }
                else
                {
                    // The flag is true only when valves exist, ValveEN is set, the output is Dis,
                    // and the next command in Continue_Obj is a DJ_End. For example, Number = 3
                    // with five commands and command 4 a DJ_End gives true. The count check stops
                    // the index from going past the last command. The lead is DJINIT.Lead plus
                    // LeadOffset, so 5 + (-2) = 3.
                    Obj.Conti_Line(Number, XieHe, EndDelay, fileType, Obj.Valve.Count > 0 && Obj.ValveEN && fileType == FileType.Dis && Obj.Continue_Obj.Count > (Number + 1) && Obj.Continue_Obj[Number + 1] is DJ_End, Obj.DJINIT.Lead + LeadOffset);//文件写入
                }
                if (fileType == FileType.Dis)
                {
                    Obj.ProgramLines.Add(CmdMessages.String[30]);//添加停止指令
                }
            }
            #endregion
        }
        #endregion

        #region 用于直线集合结构体 DJ_Lines

        public partial struct DJ_Lines
        {
            /// <summary>
            /// This list is null until ToObj creates it. List is a reference type, so copies of
            /// this struct share the same list.
            /// </summary>
            public List<XYZABCPosition> Position;
            public double Speed;
            public int EndDelay;
            public int LeadOffset;
            #region  构造方法：由节点得到结构体

            /// <summary>
            /// 构造方法：由节点得到结构体/// </summary>
            /// <param name="Node">节点</param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // The list is created even when the node is then rejected.
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                // Only a node named with CmdMessages.String[6] that has children is accepted. Old
                // points are cleared before reading, so a second call replaces the chain rather
                // than appending to it.
                if (Node.Name == DispensingKuka.CmdMessages.String[6] && Node.Nodes.Count > 0)
                {
                    Position.Clear();
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            // Each child of the position-collection node is one point, and its own
                            // children give X to C by name. A coordinate that is missing stays 0,
                            // and the points are appended in node order.
                            case "位置集合":
                                foreach (TreeListNode item1 in item.Nodes)
                                {
                                    XYZABCPosition Po = default;
                                    foreach (TreeListNode item2 in item1.Nodes)
                                    {
                                        switch (item2.Name)
                                        {
                                            case "X":
                                                Po.X = (double)item2.Value;
                                                break;
                                            case "Y":
                                                Po.Y = (double)item2.Value;
                                                break;
                                            case "Z":
                                                Po.Z = (double)item2.Value;
                                                break;
                                            case "A":
                                                Po.A = (double)item2.Value;
                                                break;
                                            case "B":
                                                Po.B = (double)item2.Value;
                                                break;
                                            case "C":
                                                Po.C = (double)item2.Value;
                                                break;
                                        }
                                    }
                                    Position.Add(Po);
                                }
                                break;
                            case "速度":
                                Speed = (double)item.Value;
                                break;
                            case "断胶延时":
                                EndDelay = (int)item.Value;
                                break;
                            case "抬起补偿":
                                LeadOffset = (int)item.Value;
                                break;
                        }
                    }
                    // The title is updated only when at least one point has been read. It shows
                    // the last point of the chain.
                    if (Position.Count > 0)
                    {
                        Node.Text = string.Format(CmdMessages.String[37], CmdMessages.String[39] + CmdMessages.String[6] + CmdMessages.String[40], Math.Round(Position[Position.Count - 1].X, 2), Math.Round(Position[Position.Count - 1].Y, 2), Math.Round(Position[Position.Count - 1].Z, 2));
                    }
                    // The point captions are written into Node.Nodes[0]. This assumes the position
                    // collection is the first child and that its i-th child is the i-th point
                    // read. Each caption shows the index and the coordinates rounded to two
                    // decimals.
                    for (int i = 0; i < Position.Count; i++)
                    {
                        Node.Nodes[0].Nodes[i].Text = string.Format(CmdMessages.String[63], i, Math.Round(Position[i].X, 2), Math.Round(Position[i].Y, 2), Math.Round(Position[i].Z, 2));
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            #endregion
        }

        #endregion
    }

}
