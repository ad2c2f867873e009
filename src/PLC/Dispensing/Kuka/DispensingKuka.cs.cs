/*
 * Builds editor tree nodes for two dispensing commands, a multi-point curve and a single point,
 * reads edits back from those nodes, and writes the curve's motion into the owning
 * DispensingKuka's program output. ToNode fixes the child order, with Points first and then X, Y,
 * Z, A, B, C under each point, and NodePositionUpdate reaches values purely by those indexes, so
 * the two must change together. NodePositionUpdate clamps stored coordinates to each node's
 * Maximum and Minimum and writes the result back into both the data and the tree.
 * DJ_Curve.AddProgram offsets and converts each point, records it in the shared CurrentPosition
 * and CurrentEndObj of the DispensingKuka, and passes the collected list to Conti_Curve.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.Concurrent;
using PLC.Control.Main.Operate;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using BrightIdeasSoftware;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main;
using System.Security.Policy;
using KT_Viewer;
using System.Reflection.Emit;
using System.Runtime.InteropServices.ComTypes;
using PLC.Data.Main.Logger;
using System.Runtime.CompilerServices;
using static PLC.Dispensing.Kuka.DispensingKuka;
using System.Drawing.Printing;
using System.Security.Cryptography;
using PLC.Data.Main.Math;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Curve
        {
            #region Node Init


            /// <summary>
            /// Builds the curve's node: a header, a Points group with one child per stored point,
            /// then Vel, EndDelay and LeadOffset. Calling it also changes the struct, because a
            /// null or empty Position list is filled before any node is made.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(DispensingKuka Dis)
            {
                // Guarantees at least one point, so the header below can always read the last
                // entry; an empty curve gains a single default point that is then shown and kept.
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                if (Position.Count == 0)
                {
                    Position.Add(default);
                }

                // The header shows the CURVE command name and the last point's X, Y, Z rounded to
                // two places, e.g. a last point of (10.456, 3, 0) shows as (10.46,3,0).
                TreeListNode Parent = new TreeListNode("DJ", string.Format("<Command>{0}({1},{2},{3})", "<Command>" + CmdMessages.String[(int)Cmd.CURVE] + "</Command>", Math.Round(Position[Position.Count - 1].X, 2), Math.Round(Position[Position.Count - 1].Y, 2), Math.Round(Position[Position.Count - 1].Z, 2)), MyTreeListView.OperationType.None)
                {
                    ImageIndex = (int)Cmd.CURVE,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                };

                // Points must be the first child of Parent, since NodePositionUpdate finds every
                // point through Node.Nodes[0].
                TreeListNode Points = new TreeListNode("Points", new Message("DJ_Curve", $"Points", "路径点", "路径点路径点", "路径点路径点路径点").String, MyTreeListView.OperationType.Dots);

                for (int i = 0; i < Position.Count; i++)
                {
                    // Each point is named by its list index, and its six axis children are added
                    // in X, Y, Z, A, B, C order, which NodePositionUpdate reads as indexes 0 to 5.
                    TreeListNode Point = new TreeListNode($"[{i}]", $"[{i}]({Math.Round(Position[i].X, 2)},{Math.Round(Position[i].Y, 2)},{Math.Round(Position[i].Z, 2)})", MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true,
                    };
                    Point.Nodes.Add(new TreeListNode("X", "X", Position[i].X, 2, Dis.X_Max, Dis.X_Min, "mm"));
                    Point.Nodes.Add(new TreeListNode("Y", "Y", Position[i].Y, 2, Dis.Y_Max, Dis.Y_Min, "mm"));
                    // Z takes its limits from Z_MaxDis and Z_MinDis, unlike X and Y, which use the
                    // plain Max and Min members.
                    Point.Nodes.Add(new TreeListNode("Z", "Z", Position[i].Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, "mm"));
                    Point.Nodes.Add(new TreeListNode("A", "A", Position[i].A, 2, Dis.A_Max, Dis.A_Min, "°"));
                    Point.Nodes.Add(new TreeListNode("B", "B", Position[i].B, 2, Dis.B_Max, Dis.B_Min, "°"));
                    // C has a fixed 0 to 360 range instead of limits taken from Dis.
                    Point.Nodes.Add(new TreeListNode("C", "C", Position[i].C, 2, 360, 0, "°"));
                    Points.Nodes.Add(Point);
                }

                Parent.Nodes.Add(Points);
                // A speed of 0 is allowed here; AddProgram treats any value that is not above 0 as
                // a request for DJINIT.LineSpeed.
                Parent.Nodes.Add(new TreeListNode("Vel", new Message("DJ_Speed", $"Speed", "速度", "运行动作速度", "请按照实际情况调整伺服动作速度").String, Speed, 2, 1000, 0, "mm/s"));
                Parent.Nodes.Add(new TreeListNode("EndDelay", new Message("DJ_EndDelay", $"End Delay", "结束延时", "匀速线运动Cv至结束点的时间或距离", "请按照实际情况调整匀速线运动至结束点的时间或距离").String, EndDelay, 0, 100000, 0, "ms"));
                // The offset may be negative, down to -1000; AddProgram adds it to DJINIT.Lead
                // when calling Conti_Curve.
                Parent.Nodes.Add(new TreeListNode("LeadOffset", new Message("DJ_LeadOffset", $"Lead Offset", "引出偏移量", "仅出胶备点使用,用于调整备点与工作点之间轨迹曲线晃动", "实际值=引出型线长度+引出偏移量,请按照实际情况调整引出偏移量").String, LeadOffset, 0, 1000, -1000, "ms"));

                return Parent;
            }


            /// <summary>
            /// Walks every stored point, clamps X through B into the range of the matching child
            /// node, and writes each value into that node. Example: X = 600 against a node maximum
            /// of 500 becomes 500 in both the list and the node. It assumes the Points node has at
            /// least Position.Count children, as ToNode builds it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node)
            {
                for (int i = 0; i < Position.Count; i++)
                {
                    var Pos = Position[i];

                    if (Pos.X > Node.Nodes[0].Nodes[i].Nodes[0].Maximum)
                    {
                        Pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Maximum;
                    }
                    else if (Pos.X < Node.Nodes[0].Nodes[i].Nodes[0].Minimum)
                    {
                        Pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Minimum;
                    }
                    Node.Nodes[0].Nodes[i].Nodes[0].Value = Pos.X;

                    if (Pos.Y > Node.Nodes[0].Nodes[i].Nodes[1].Maximum)
                    {
                        Pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Maximum;
                    }
                    else if (Pos.Y < Node.Nodes[0].Nodes[i].Nodes[1].Minimum)
                    {
                        Pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Minimum;
                    }
                    Node.Nodes[0].Nodes[i].Nodes[1].Value = Pos.Y;

                    if (Pos.Z > Node.Nodes[0].Nodes[i].Nodes[2].Maximum)
                    {
                        Pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                    }
                    else if (Pos.Z < Node.Nodes[0].Nodes[i].Nodes[2].Minimum)
                    {
                        Pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                    }
                    Node.Nodes[0].Nodes[i].Nodes[2].Value = Pos.Z;

                    if (Pos.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                    {
                        Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                    }
                    else if (Pos.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                    {
                        Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                    }
                    Node.Nodes[0].Nodes[i].Nodes[3].Value = Pos.A;

                    if (Pos.B > Node.Nodes[0].Nodes[i].Nodes[4].Maximum)
                    {
                        Pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                    }
                    else if (Pos.B < Node.Nodes[0].Nodes[i].Nodes[4].Minimum)
                    {
                        Pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                    }
                    Node.Nodes[0].Nodes[i].Nodes[4].Value = Pos.B;

                    // C is copied to its node without clamping, so a value outside 0 to 360 stays
                    // as stored.
                    Node.Nodes[0].Nodes[i].Nodes[5].Value = Pos.C;

                    // Pos holds the element read from the list, so assigning it back is what
                    // stores the clamped values; the point row is then redrawn if the tree is an
                    // ObjectListView.
                    Position[i] = Pos;
                    (Node.TreeView as ObjectListView)?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }


            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Keeps the existing list instance and empties it, so after Init the curve has no
                // points until ToNode adds one default point.
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                Position.Clear();
                Speed = 0;
                EndDelay = 0;
                LeadOffset = 0;
            }

            #endregion


            /// <summary>
            /// Emits the curve into dis for the given file type and command index END. For a Dis
            /// file the output is wrapped in "n{END}" and "EndFor" even when no points exist. The
            /// method is unsafe because it dereferences the CCD_Pos pointer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe void AddProgram(DispensingKuka dis, FileType type, int END)
            {
                if (type == FileType.Dis)
                {
                    dis.ProgramLines.Add($"n{END}");
                }
                List<DJ_Position> curve1 = new List<DJ_Position>();
                XYZPosition Value = default;
                XYZPosition CcdPosition = default;
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                // An empty curve writes no motion lines and leaves CurrentEndObj as it was; for a
                // Dis file it still gets the "n{END}" line above and the "EndFor" below.
                if (Position.Count > 0)
                {
                    // A non-empty curve replaces the previous end object, which then starts at
                    // StartDot and gains every converted point in order.
                    dis.CurrentEndObj = new(EndObj_Type.Curve);
                    dis.CurrentEndObj.Points.Add(dis.StartDot);

                    for (int j = 0; j < Position.Count; j++)
                    {
                        // Each point is shifted by the current offsets and then converted with
                        // OperationPos against CCD_Pos; only X, Y, Z pass through this, while A,
                        // B, C are copied unchanged.
                        Value.X = Position[j].X + dis.OffsetX();
                        Value.Y = Position[j].Y + dis.OffsetY();
                        Value.Z = Position[j].Z + dis.OffsetZ();
                        Data.Main.Calculate.OperationPos(Value, *dis.CCD_Pos, ref CcdPosition, new());
                        dis.CurrentPosition.Type = DJ_Type.曲线;
                        dis.CurrentPosition.Position.X = CcdPosition.X;
                        dis.CurrentPosition.Position.Y = CcdPosition.Y;
                        dis.CurrentPosition.Position.Z = CcdPosition.Z;
                        dis.CurrentPosition.A = Position[j].A;
                        dis.CurrentPosition.B = Position[j].B;
                        dis.CurrentPosition.C = Position[j].C;
                        // A curve speed of 0 or below falls back to the global line speed, e.g.
                        // Speed 0 with LineSpeed 50 gives Vel 50.
                        if (Speed > 0)
                        {
                            dis.CurrentPosition.Vel = Speed;
                        }
                        else
                        {
                            dis.CurrentPosition.Vel = dis.DJINIT.LineSpeed;
                        }
                        dis.CurrentPosition.MoveSelect = dis.MoveOffset.Num;

                        // The same CurrentPosition is recorded in the end object and in the local
                        // list that Conti_Curve receives.
                        dis.CurrentEndObj.Points.Add(dis.CurrentPosition);
                        curve1.Add(dis.CurrentPosition);
                    }
                    // The flag is true only for a Dis file with at least one valve, ValveEN set,
                    // and a DJ_End directly after index END. The Count check comes first so that
                    // index END + 1 is never read past the list.
                    dis.Conti_Curve(END, curve1, EndDelay, type, dis.Valve.Count > 0 && dis.ValveEN && type == FileType.Dis
                        && dis.Continue_Obj.Count > (END + 1) && dis.Continue_Obj[END + 1] is DJ_End, dis.DJINIT.Lead + LeadOffset);
                    curve1.Clear();
                }
                if (type == FileType.Dis)
                {
                    dis.ProgramLines.Add("EndFor");
                }
            }
        }

        public partial struct DJ_Dot
        {
            /// <summary>
            /// The single point's pose, plus the valve number, Exit length and dispense diameter
            /// that ToNode shows as separate children.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            public int ActuateNum;
            public double Value;
            public double Diameter;

            #region Node Init

            /// <summary>
            /// Accepts only a node named "Dot" that has children, and returns false without
            /// touching the fields otherwise. Init runs first, so any child that is missing keeps
            /// its default, such as Value and Diameter at 1. Children with unknown names are
            /// ignored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Dot" && Node.Nodes.Count > 0)
                {
                    Init();

                    foreach (TreeListNode point in Node.Nodes)
                    {
                        switch (point.Name)
                        {
                            case "X":
                                X = (double)point.Value;
                                break;
                            case "Y":
                                Y = (double)point.Value;
                                break;
                            case "Z":
                                Z = (double)point.Value;
                                break;

                            case "A":
                                A = (double)point.Value;
                                break;
                            case "B":
                                B = (double)point.Value;
                                break;
                            case "C":
                                C = (double)point.Value;
                                break;

                            case "ActuateNum":
                                ActuateNum = (int)point.Value;
                                break;
                            case "Value":
                                Value = (double)point.Value;
                                break;
                            case "Diameter":
                                Diameter = (double)point.Value;
                                break;

                            default:
                                break;
                        }
                    }
                    // The header is rebuilt from the values just read so the tree shows the edited
                    // X, Y, Z.
                    Node.Text = string.Format("<Command>{0}({1},{2},{3})", "<Command>" + CmdMessages.String[(int)Cmd.PTP] + "</Command>", Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    return true;
                }
                return false;
            }


            /// <summary>
            /// Builds the point node with its six axis children at indexes 0 to 5, followed by
            /// ActuateNum, Value and Diameter. ActuateNum's upper limit is Valve.Count - 1, so with
            /// no valves its whole range is -1 to -1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                return new TreeListNode("Dot", string.Format("<Command>{0}({1},{2},{3})", "<Command>" + CmdMessages.String[(int)Cmd.PTP] + "</Command>", Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2)), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = (int)Cmd.PTP,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    new TreeListNode("X", "X", X, 2, Dis.X_Max, Dis.X_Min, "mm"),
                    new TreeListNode("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min, "mm"),
                    new TreeListNode("Z", "Z", Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, "mm"),
                    new TreeListNode("A", "A", A, 2, Dis.A_Max, Dis.A_Min, "°"),
                    new TreeListNode("B", "B", B, 2, Dis.B_Max, Dis.B_Min, "°"),
                    new TreeListNode("C", "C", C, 2, 360, 0, "°"),
                    new TreeListNode("ActuateNum", new Message("DJ_ActuateNum", $"ActuateNum", "阀门选择编号", "在BX.GLOBAL.$Config.Cfg2中设置", "请按照实际接线顺序配置连接Cfg2名称,以及实际连接").String, ActuateNum, 0, Dis.Valve.Count - 1, -1, ""),
                    new TreeListNode("Value", new Message("DJ_Exit", $"Value", "Exit型线长度", "吐胶型线长度", "值越大型线长度越长").String, Value, 2, 100, 0, "mm"),
                    new TreeListNode("Diameter", new Message("DJ_Diameter", $"Diameter", "吐胶直径", "吐胶直径", "吐胶直径,当值=1时为标准10ml针筒吐胶直径,如果值≠1时吐胶直径为1比例的吐胶量").String, Diameter, 2,100, 0.1, "mm"),
                }
                };
            }



            /// <summary>
            /// Same clamping as the curve version but on this struct's own fields, so the changes
            /// last only when it is called on the stored instance and not on a copy.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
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

                // C goes to its node unclamped, and the whole Dot node is then redrawn if the tree
                // is an ObjectListView.
                Node.Nodes[5].Value = C;
                (Node.TreeView as ObjectListView)?.RefreshObject(Node);
            }



            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                ActuateNum = 0;
                // Value and Diameter default to 1, not 0; a Diameter of 0 would fall below the 0.1
                // minimum that ToNode gives that node.
                Value = 1;
                Diameter = 1;
            }
            #endregion
        }
    }
}
