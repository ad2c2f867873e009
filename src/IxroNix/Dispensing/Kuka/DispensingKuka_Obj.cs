/*
 * Holds the dispensing program objects for curves, single dots, delays and valve actions, and
 * turns curves, dots and delays into motion and valve commands on a shared DispensingKuka
 * instance. For dots, delays and valve actions, ToObj resets the fields with Init and then reads a
 * tree node's named children into them, while ToNode builds the matching node whose children carry
 * the value ranges. The NodePositionUpdate methods clamp coordinates to the bounds stored on those
 * child nodes, write them back, and ask the owning list view to redraw. The curve and dot Generate
 * methods apply the array offsets and the CCD transform to each point, reuse Dis.TempPosition as a
 * scratch record across motion calls, and leave Dis.EndObj describing the segment just produced.
 * When the file type is Dis, each Generate wraps its output in a header line carrying the object
 * number and a closing line in Dis.CommandList.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BrightIdeasSoftware;
using IxroNix.DispensingEx;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// 曲线运动结构体
        /// </summary>
        public partial struct DJ_Curve
        {
            /// <summary>
            /// 节点位置修改
            /// </summary>
            /// <param name="Node"></param>
            /// <param name="i"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node, int i)
            {
                // Copies point i out of Position, clamps it against the X to C child nodes of that
                // point (children 2 to 7 under Node.Nodes[0].Nodes[i]), and stores the result
                // back. The method can be readonly because it only changes the list's contents,
                // not the Position reference.
                CurvePosition TempPosition = Position[i];
                // Clamping keeps the value inside the node's range, for example X = 520 with
                // Maximum 500 becomes 500, and X = -3 with Minimum 0 becomes 0. A value already in
                // range is passed through unchanged.
                if (TempPosition.X > Node.Nodes[0].Nodes[i].Nodes[2].Maximum)
                {
                    TempPosition.X = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                }
                else if (TempPosition.X < Node.Nodes[0].Nodes[i].Nodes[2].Minimum)
                {
                    TempPosition.X = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                }
                Node.Nodes[0].Nodes[i].Nodes[2].Value = TempPosition.X;

                if (TempPosition.Y > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                {
                    TempPosition.Y = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                }
                else if (TempPosition.Y < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                {
                    TempPosition.Y = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                }
                Node.Nodes[0].Nodes[i].Nodes[3].Value = TempPosition.Y;

                if (TempPosition.Z > Node.Nodes[0].Nodes[i].Nodes[4].Maximum)
                {
                    TempPosition.Z = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                }
                else if (TempPosition.Z < Node.Nodes[0].Nodes[i].Nodes[4].Minimum)
                {
                    TempPosition.Z = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                }
                Node.Nodes[0].Nodes[i].Nodes[4].Value = TempPosition.Z;

                if (TempPosition.A > Node.Nodes[0].Nodes[i].Nodes[5].Maximum)
                {
                    TempPosition.A = Node.Nodes[0].Nodes[i].Nodes[5].Maximum;
                }
                else if (TempPosition.A < Node.Nodes[0].Nodes[i].Nodes[5].Minimum)
                {
                    TempPosition.A = Node.Nodes[0].Nodes[i].Nodes[5].Minimum;
                }
                Node.Nodes[0].Nodes[i].Nodes[5].Value = TempPosition.A;

                if (TempPosition.B > Node.Nodes[0].Nodes[i].Nodes[6].Maximum)
                {
                    TempPosition.B = Node.Nodes[0].Nodes[i].Nodes[6].Maximum;
                }
                else if (TempPosition.B < Node.Nodes[0].Nodes[i].Nodes[6].Minimum)
                {
                    TempPosition.B = Node.Nodes[0].Nodes[i].Nodes[6].Minimum;
                }
                Node.Nodes[0].Nodes[i].Nodes[6].Value = TempPosition.B;

                // C is written to its child node without any range check, unlike X, Y, Z, A and B.
                Node.Nodes[0].Nodes[i].Nodes[7].Value = TempPosition.C;

                // The point is a struct copy, so the clamped values reach the list only through
                // this assignment.
                Position[i] = TempPosition;

                ((ObjectListView)Node.TreeView)?.RefreshObject(Node);
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Creates the point list if it is null and empties it otherwise, so an existing
                // list instance is reused rather than replaced.
                Position ??= [];
                Position.Clear();
                // Resets the dwell at the end of the curve and the extra lead added to
                // Dis.DJINIT.Lead in Generate.
                EndDelay = 0;
                LeadOffset = 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe void Generate(DispensingKuka Dis, FileType Type, int ObjNum)
            {
                if (Type == FileType.Dis)
                {
                    // The header line is written before the empty check, and the closing line after
                    // it, so a curve with no points still gets both.
                    Dis.CommandList.Add(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104238), ObjNum));
                }
                // Collects the transformed points so that they can be passed to Conti_Curve in one
                // call. It is cleared once the call returns.
                List<DJ_Position> list = [];
                IxroNix.Data.Main.BaseStructure.XYZPosition position;
                position = default;

                // Receives each offset point after the CCD transform. Only its X, Y and Z are
                // copied into Dis.TempPosition.
                IxroNix.Data.Main.BaseStructure.XYZPosition Ccdpos;
                Ccdpos = default;
                {
                    // A null point list is replaced by an empty one, so the method then skips
                    // motion and writes only the header and closing lines.
                    if (Position == null)
                    {
                        Position = [];
                    }
                    // Motion is generated only when at least one point exists. An empty curve
                    // leaves Dis.EndObj unchanged.
                    if (Position.Count > 0)
                    {
                        // The end segment starts at Dis.StartDot and then receives every curve
                        // point in order, so its point count is Position.Count + 1.
                        Dis.EndObj = new TrajectorySegment(EndObj_Type.Curve);
                        Dis.EndObj.Points.Add(Dis.StartDot);
                        for (int i = 0; i < Position.Count; i++)
                        {
                            // The summed array offsets are added to the point before the CCD
                            // transform. For example, X = 10 with a total X offset of 25 gives 35.
                            position.X = Position[i].X + Dis.SumArrayOffsetX();
                            position.Y = Position[i].Y + Dis.SumArrayOffsetY();
                            position.Z = Position[i].Z + Dis.SumArrayOffsetZ();
                            // Dereferences Dis.CCD_Pos, which is why the method is unsafe. The
                            // offset point is mapped through that CCD position into Ccdpos.
                            IxroNix.Data.Main.Calculate.OperationPos(position, *Dis.CCD_Pos, ref Ccdpos, default);
                            Dis.TempPosition.Type = DJ_Type.曲线;
                            Dis.TempPosition.Position.X = Ccdpos.X;
                            Dis.TempPosition.Position.Y = Ccdpos.Y;
                            Dis.TempPosition.Position.Z = Ccdpos.Z;
                            Dis.TempPosition.A = Position[i].A;
                            Dis.TempPosition.B = Position[i].B;
                            Dis.TempPosition.C = Position[i].C;
                            // A point speed of zero or less falls back to the configured line
                            // speed. For example, Vel = 0 uses Dis.DJINIT.LineSpeed, while Vel =
                            // 12 is kept.
                            if (Position[i].Vel > 0)
                            {
                                Dis.TempPosition.Vel = Position[i].Vel;
                            }
                            else
                            {
                                Dis.TempPosition.Vel = Dis.DJINIT.LineSpeed;
                            }
                            // Each point takes the current move-offset number and its own curve
                            // type, which Conti_Curve receives through the collected list.
                            Dis.TempPosition.MoveSelect = Dis.MoveOffset.Num;
                            Dis.TempPosition.CurveType = Position[i].Type;
                            Dis.EndObj.Points.Add(Dis.TempPosition);
                            list.Add(Dis.TempPosition);
                        }
                        // The valve-related flag is true only if a valve exists, valves are
                        // enabled, the output is a Dis file, and the next object in
                        // Dis.Continue_Obj is a DJ_End. The lead passed in is the configured lead
                        // plus this curve's LeadOffset, for example 2 + 0.5 = 2.5.
                        Dis.Conti_Curve(ObjNum,
                           list,
                           EndDelay,
                           Type,
                           Dis.Valve.Count > 0
                           && Dis.ValveEN
                           && Type == FileType.Dis
                           && Dis.Continue_Obj.Count > ObjNum + 1
                           && Dis.Continue_Obj[ObjNum + 1] is DJ_End
                           , Dis.DJINIT.Lead + LeadOffset);
                        // Empties the local list once Conti_Curve has returned.
                        list.Clear();
                    }
                    if (Type == FileType.Dis)
                    {
                        // The closing line is written whether or not the curve had points,
                        // matching the header added at the start.
                        Dis.CommandList.Add(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27590));
                    }
                }
            }
        }
        /// <summary>
        /// 点涂结构体
        /// </summary>
        public struct DJ_Dot
        {
            /// <summary>
            /// X位置
            /// </summary>
            public double X;
            /// <summary>
            /// Y位置
            /// </summary>
            public double Y;
            /// <summary>
            /// Z位置
            /// </summary>
            public double Z;
            /// <summary>
            /// A位置
            /// </summary>
            public double A;
            /// <summary>
            /// B位置
            /// </summary>
            public double B;
            /// <summary>
            /// C位置
            /// </summary>
            public double C;
            /// <summary>
            /// 阀位号
            /// </summary>
            public int ActuateNum;
            /// <summary>
            /// 阀值
            /// </summary>
            public double Value;
            /// <summary>
            /// 直径
            /// </summary>
            public double Diameter;
            /// <summary>
            /// 节点转换成本对象
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Accepts the node only if its name matches the dot key and it has children.
                // Otherwise it returns false and leaves the fields untouched.
                if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332) && Node.Nodes.Count > 0)
                {
                    // Resets all fields first, so a missing child leaves its default value, such
                    // as Value = 1 and Diameter = 1.
                    Init();
                    foreach (TreeListNode tNode in Node.Nodes)
                    {
                        switch (tNode.Name)
                        {
                            // Each cast unboxes the child's value. Unboxing does not convert, so
                            // the stored object must be exactly a double here, or an int for
                            // ActuateNum.
                            case "X":
                                {
                                    X = (double)tNode.Value;
                                    break;
                                }
                            case "Y":
                                {
                                    Y = (double)tNode.Value;
                                    break;
                                }
                            case "Z":
                                {
                                    Z = (double)tNode.Value;
                                    break;
                                }
                            case "A":
                                {
                                    A = (double)tNode.Value;
                                    break;
                                }
                            case "B":
                                {
                                    B = (double)tNode.Value;
                                    break;
                                }
                            case "C":
                                {
                                    C = (double)tNode.Value;
                                    break;
                                }
                            // The valve number, valve value and diameter children are matched by
                            // key strings, not by the fixed letters used for the axes.
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4538):
                                {
                                    ActuateNum = (int)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652):
                                {
                                    Value = (double)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5072):
                                {
                                    Diameter = (double)tNode.Value;
                                    break;
                                }
                        }
                    }
                    // Rebuilds the node's display text from the command label and X, Y, Z rounded
                    // to two decimals, for example 12.345 shows as 12.35. This is the same text
                    // that ToNode produces.
                    Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103658),
                        zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[7] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    return true;
                }

                // A node with another name or with no children is rejected, which lets a caller
                // try each object type in turn.
                return false;
            }
            /// <summary>
            /// 本对象转换成节点
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Builds the dot node with nine children in the fixed order X, Y, Z, A, B, C,
                // valve number, value, diameter. NodePositionUpdate relies on X to C sitting at
                // indices 0 to 5.
                return new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332),
                string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103658),
                zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[7] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2)), MyTreeListView.OperationType.CanImport)
                {
                    // Marks the node as a movable command that is not a data entry and sets its
                    // image index. The children take their limits from Dis, with C fixed to 0 to
                    // 359.999 and the valve number bounded by Dis.Valve.Count - 1.
                    ImageIndex = 7,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode("X", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198),X,2,Dis.X_Max,Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)),
                        new TreeListNode("Y", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160),Y,2,Dis.Y_Max,Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)),
                        new TreeListNode("Z", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266),Z,2,Dis.Z_MaxDis,Dis.Z_MinDis, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)),
                        new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478),A,2,Dis.A_Max,Dis.A_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)),
                        new TreeListNode("B", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272),B,2,Dis.B_Max,Dis.B_Min,  zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)),
                        new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472),C,2,359.999,0,  zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4538), DisLanguage.ActuateNumMessage.String,ActuateNum,0,Dis.Valve.Count-1,-1, xZMjU52vJpB9NZ02WaN.Cwy3sL1zcFNw6ENDQdo(37376)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652), DisLanguage.ActuateValueMessage.String,Value,2,100,0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17262)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5072), DisLanguage.DiameterMessage.String,Diameter,2,100,0.1, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)),
                    }
                };
            }
            /// <summary>
            /// 修改节点位置信息
            /// </summary>
            /// <param name="Node"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Clamps X to the bounds of child 0 and writes it back. Y, Z, A and B follow the
                // same pattern on children 1 to 4. Unlike ToObj, this changes the struct's own
                // fields.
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

                // C is written to child 5 without any range check.
                Node.Nodes[5].Value = C;

                ((ObjectListView)Node.TreeView)?.RefreshObject(Node);
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Zeroes the pose and the valve number. The valve value and diameter start at 1
                // instead.
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                ActuateNum = 0;
                Value = 1;
                Diameter = 1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void Generate(DispensingKuka Dis, FileType Type, int ObjNum)
            {
                // The header carries ObjNum through a format string. It is written only for Dis
                // output, before any motion or valve command.
                if (Type == FileType.Dis)
                {
                    Dis.CommandList.Add(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104276), ObjNum));
                }
                IxroNix.Data.Main.BaseStructure.XYZPosition Newposition;
                Newposition = default;
                IxroNix.Data.Main.BaseStructure.XYZPosition Ccdpos;
                Ccdpos = default;
                // When valves are enabled, the dot's valve is first driven to 0 before any
                // movement.
                if (Dis.ValveEN)
                    Dis.Output_Valve(0, ActuateNum, Type);

                // The array offsets are added to the stored dot, and the result is mapped through
                // the CCD position, as is done for curve points.
                Newposition.X = X + Dis.SumArrayOffsetX();
                Newposition.Y = Y + Dis.SumArrayOffsetY();
                Newposition.Z = Z + Dis.SumArrayOffsetZ();
                IxroNix.Data.Main.Calculate.OperationPos(Newposition, *Dis.CCD_Pos, ref Ccdpos, default);
                Dis.TempPosition.Type = DJ_Type.点涂;
                Dis.TempPosition.A = A;
                Dis.TempPosition.B = B;
                Dis.TempPosition.C = C;

                // The first move uses MoveSpeed. Without a start distance, its X and Y come
                // straight from the transformed point.
                Dis.TempPosition.Vel = Dis.DJINIT.MoveSpeed;
                // With a positive start distance, the first target is the transformed point moved
                // by AxisZ_ArriveTo with -StartDistance, using the dot's A, B and C.
                if (Dis.DJINIT.StartDistance > 0)
                {
                    IxroNix.Dispensing.Main.Trajectory.XYZABC temp = new(Ccdpos.X, Ccdpos.Y, Ccdpos.Z, A, B, C);
                    temp = IxroNix.Dispensing.Main.Trajectory.AxisZ_ArriveTo(temp, -Dis.DJINIT.StartDistance);
                    Dis.TempPosition.Position.X = temp.X;
                    Dis.TempPosition.Position.Y = temp.Y;
                    Dis.TempPosition.Position.Z = temp.Z;
                }
                else
                {
                    Dis.TempPosition.Position.X = Ccdpos.X;
                    Dis.TempPosition.Position.Y = Ccdpos.Y;
                    Dis.TempPosition.Position.Z = Dis.TempPosition.Position.Z;
                }
                // This approach move has no delay.
                Dis.Conti_Line(ObjNum, Dis.TempPosition, 0, Type);

                // The second move goes to the transformed point itself at the Z-axis speed and
                // waits ON_Delay on arrival.
                Dis.TempPosition.Position.X = Ccdpos.X;
                Dis.TempPosition.Position.Y = Ccdpos.Y;
                Dis.TempPosition.Position.Z = Ccdpos.Z;

                Dis.TempPosition.Vel = Dis.DJINIT.AxixZSpeed;
                Dis.Conti_Line(ObjNum, Dis.TempPosition, Dis.DJINIT.ON_Delay, Type);

                // For GTC output the dot position is recorded in Dis.GTC_Obj. For Dis output only
                // the counter Dis.GTC_index advances.
                switch (Type)
                {
                    case FileType.GTC:
                        Dis.GTC_Obj.Add(Dis.TempPosition.Position);
                        break;
                    case FileType.Dis:
                        Dis.GTC_index++;
                        break;
                }

                // Issues DotCount on/off pulses. With DotCount = 3 the valve opens three times,
                // and with 0 it never opens but the lift still follows.
                for (int i = 0; i < Dis.DJINIT.DotCount; i++)
                {
                    if (Dis.ValveEN)
                    {
                        // A valve value of zero or less skips the opening, but the OnTime delay is
                        // still buffered.
                        if (Value > 0)
                            Dis.Output_Valve(Value, ActuateNum, Type);
                    }
                    Dis.BufDelay(Dis.DJINIT.OnTime, Type);

                    // The valve is closed after each pulse and then OffTime is waited out before
                    // the next pulse.
                    if (Dis.ValveEN)
                        Dis.Output_Valve(0, ActuateNum, Type);

                    Dis.BufDelay(Dis.DJINIT.OffTime, Type);
                }

                // Waits Up_Delay before lifting away from the dot.
                Dis.BufDelay(Dis.DJINIT.Up_Delay, Type);
                // With a positive Slow_L, the lift is split into a slow part of Slow_L followed by
                // the rest at the Z-axis speed. For example, LiftDistance 10 with Slow_L 3 gives
                // offsets of -3 and then -7.
                if (Dis.DJINIT.Slow_L > 0)
                {
                    IxroNix.Dispensing.Main.Trajectory.XYZABC temp = new(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C);
                    temp = IxroNix.Dispensing.Main.Trajectory.AxisZ_ArriveTo(temp, -Dis.DJINIT.Slow_L);
                    Dis.TempPosition.Position.X = temp.X;
                    Dis.TempPosition.Position.Y = temp.Y;
                    Dis.TempPosition.Position.Z = temp.Z;
                    Dis.TempPosition.Vel = Dis.DJINIT.Slow;
                    Dis.Conti_Line(ObjNum, Dis.TempPosition, 0, Type);


                    temp = new(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C);
                    // The second step starts from the position reached by the slow step, so the
                    // two offsets add up to -LiftDistance.
                    temp = IxroNix.Dispensing.Main.Trajectory.AxisZ_ArriveTo(temp, -Dis.DJINIT.LiftDistance + Dis.DJINIT.Slow_L);
                    Dis.TempPosition.Position.X = temp.X;
                    Dis.TempPosition.Position.Y = temp.Y;
                    Dis.TempPosition.Position.Z = temp.Z;
                    Dis.TempPosition.Vel = Dis.DJINIT.AxixZSpeed;
                    Dis.Conti_Line(ObjNum, Dis.TempPosition, 0, Type);
                }
                else
                {
                    IxroNix.Dispensing.Main.Trajectory.XYZABC temp = new(Dis.TempPosition.Position.X, Dis.TempPosition.Position.Y, Dis.TempPosition.Position.Z, Dis.TempPosition.A, Dis.TempPosition.B, Dis.TempPosition.C);
                    // Without a slow part, the whole LiftDistance is covered in one move at the
                    // Z-axis speed.
                    temp = IxroNix.Dispensing.Main.Trajectory.AxisZ_ArriveTo(temp, -Dis.DJINIT.LiftDistance);
                    Dis.TempPosition.Position.X = temp.X;
                    Dis.TempPosition.Position.Y = temp.Y;
                    Dis.TempPosition.Position.Z = temp.Z;
                    Dis.TempPosition.Vel = Dis.DJINIT.AxixZSpeed;
                    Dis.Conti_Line(ObjNum, Dis.TempPosition, 0, Type);
                }
                // Records that the last produced segment was a dot. Unlike a curve, no points are
                // added to it.
                Dis.EndObj = new TrajectorySegment(EndObj_Type.Dot);
                if (Type == FileType.Dis)
                {
                    // Closing line matching the header, written for Dis output only.
                    Dis.CommandList.Add(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27590));
                }
            }
        }
        /// <summary>
        /// 延时结构体
        /// </summary>
        public struct DJ_Delay
        {
            /// <summary>
            /// 延时ms数量
            /// </summary>
            public int Delay;
            /// <summary>
            /// 节点转换成本对象
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Accepts only a delay node that has children. Otherwise it returns false and
                // Delay keeps its value.
                if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726) && Node.Nodes.Count > 0)
                {
                    // Resets Delay to 0, so a node without a matching child yields a zero delay.
                    Init();

                    foreach (TreeListNode tNode in Node.Nodes)
                    {
                        if (tNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726))
                        {
                            // The child value must be a boxed int for this unboxing cast to
                            // succeed.
                            Delay = (int)tNode.Value;
                        }
                    }

                    // Rebuilds the display text from the command label and the delay in
                    // milliseconds.
                    Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104310), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[8] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), Delay);

                    return true;
                }

                return false;
            }
            /// <summary>
            /// 本对象转换成节点
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // Builds the delay node with a single child bounded to 0 and 1000000.
                return new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726),
                     string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104310),
                     zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[8] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), Delay), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 8,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726), DisLanguage.DelayMessage.String,Delay,0,1000000,0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036)),
                    }
                };
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                Delay = 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Generate(DispensingKuka Dis, FileType Type, int ObjNum)
            {
                // Produces output only for Dis files with a positive delay. For GTC output, or for
                // Delay = 0, nothing is added, not even header and closing lines.
                if (Type == FileType.Dis && Delay > 0)
                {
                    // The buffered delay is wrapped between the header carrying ObjNum and the
                    // closing line.
                    Dis.CommandList.Add(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104332), ObjNum));
                    Dis.BufDelay(Delay, Type);
                    Dis.CommandList.Add(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27590));
                }
            }
        }
        /// <summary>
        /// 阀动作结构体
        /// </summary>
        public partial struct DJ_Actuate
        {
            /// <summary>
            /// 阀位号
            /// </summary>
            public int Num;
            /// <summary>
            /// 阀的值
            /// </summary>
            public double Value;
            /// <summary>
            /// 相对距离
            /// </summary>
            public double Dist;
            /// <summary>
            /// 延时
            /// </summary>
            public int Delay;
            /// <summary>
            /// 自动质量调整
            /// </summary>
            public bool AQA;
            /// <summary>
            /// 自动质量调整：最大偏移量
            /// </summary>
            public double AQA_MaxDiff;
            /// <summary>
            /// These two internal fields are neither read nor written by ToObj, ToNode or any tree
            /// node.
            /// </summary>
            internal int WorkNum;
            internal double WorkValue;
            /// <summary>
            /// 节点转换成本对象
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Accepts only a valve-action node with children, and returns false otherwise.
                if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47372) && Node.Nodes.Count > 0)
                {
                    // Clears the fields first, so any child that is absent keeps its reset value.
                    Init();
                    foreach (TreeListNode tNode in Node.Nodes)
                    {
                        switch (tNode.Name)
                        {
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440):
                                {
                                    Num = (int)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652):
                                {
                                    Value = (double)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103732):
                                {
                                    Dist = (double)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726):
                                {
                                    Delay = (int)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103768):
                                {
                                    // The automatic quality adjustment flag must be stored as a
                                    // boxed bool in its child node.
                                    AQA = (bool)tNode.Value;
                                    break;
                                }
                            case string name when name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103778):
                                {
                                    AQA_MaxDiff = (double)tNode.Value;
                                    break;
                                }
                        }
                    }

                    // The display text shows the command label and the valve value. The number,
                    // distance, delay and quality settings do not appear in it.
                    Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103804),
                        zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[9] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.ValueMessage.String, Value);

                    return true;
                }

                return false;
            }
            /// <summary>
            /// 本对象转换成节点
            /// </summary>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Builds six children: valve number, value, distance, delay, the automatic quality
                // flag and its maximum offset. Each one matches a case in ToObj.
                return new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47372),
                string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103804),
                zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[9] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800), DisLanguage.ValueMessage.String, Value), MyTreeListView.OperationType.None)
                {
                    // The distance is bounded to -1000 and 1000 and the delay to -10000 and 10000,
                    // so negative values are accepted here. The maximum offset is bounded to 0 and
                    // 50.
                    ImageIndex = 9,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                    {
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440), DisLanguage.NumMessage.String,Num,0,Dis.Valve.Count-1,-1, xZMjU52vJpB9NZ02WaN.Cwy3sL1zcFNw6ENDQdo(37376)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652), DisLanguage.ValueMessage.String,Value,2,100,0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17262)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103732), DisLanguage.DistMessage.String,Dist,2,1000,-1000, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726), DisLanguage.DelayMessage.String,Delay,0,10000,-10000, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036)),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103768), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103768),AQA),
                        new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103778), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103878)+DisLanguage.MaxDiffMessage.String,AQA_MaxDiff,2,50,0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17262)),
                    }
                };
            }
        }
    }
}
