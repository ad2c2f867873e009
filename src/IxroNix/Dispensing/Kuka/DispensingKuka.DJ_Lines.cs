/*
 * Turns dispensing line commands into tree-view nodes, reads them back into structs, and writes
 * them into the robot program. DJ_Line.ToFile and DJ_Lines.ToFile shift each stored point by the
 * summed array offsets and pass it through Calculate.OperationPos with CCD_Pos[0]. The result goes
 * to SplitLine when GTC_EN and DJINIT.IsActuate are both set, and to Conti_Line otherwise. Both
 * update TempPosition and EndObj on the shared DispensingKuka instance, so the command that
 * follows sees the last move. DJ_Lines.ToNode builds the editing tree, and ToObj and
 * NodePositionUpdate rely on that tree's child order. DJ_Arc_Pass.ToObj loads an arc target and a
 * pass point from its node.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
using System;
using System.Collections.Generic;
using BrightIdeasSoftware;
using netDxf;
using IxroNix.Data.Main;
using SharpDX;
using SharpDX.Mathematics;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Line
        {
            /// <summary>
            /// 将该点位数据写入到 机器人文件
            /// </summary>
            internal unsafe void ToFile(DispensingKuka dis, FileType file_type, int cmd_Num)
            {
                // The marker lines around the motion are written only for the Dis file type, so
                // other file types get the bare motion output.
                if (file_type == FileType.Dis)
                    dis.CommandList.Add(string.Format("'第{0}条指令 2-基础直线运动'", cmd_Num));
                BaseStructure.XYZPosition position = default(BaseStructure.XYZPosition);
                // The stored point is local to the array cell, and the three summed offsets move
                // it to the current cell. For example, X = 10 with SumArrayOffsetX() = 50 gives 60
                // before conversion.
                position.X = this.X + dis.SumArrayOffsetX();
                position.Y = this.Y + dis.SumArrayOffsetY();
                position.Z = this.Z + dis.SumArrayOffsetZ();
                BaseStructure.XYZPosition position2 = default;

                // The offset point and the first CCD position go in, and the converted point comes
                // back through the ref argument position2. Only position2 is used after this.
                Calculate.OperationPos(position, dis.CCD_Pos[0], ref position2, default(BaseStructure.XYPosition));
                // position3 copies StartDot field by field and is the segment start given to
                // SplitLine and EndObj.
                DJ_Position position3 = default(DJ_Position);
                position3.Position.X = dis.StartDot.Position.X;
                position3.Position.Y = dis.StartDot.Position.Y;
                position3.Position.Z = dis.StartDot.Position.Z;
                position3.A = dis.StartDot.A;
                position3.B = dis.StartDot.B;
                position3.C = dis.StartDot.C;
                // position4 takes its coordinates from the converted point, but its orientation
                // comes from this command's own A, B and C.
                DJ_Position position4 = default(DJ_Position);
                position4.Position.X = position2.X;
                position4.Position.Y = position2.Y;
                position4.Position.Z = position2.Z;
                position4.A = this.A;
                position4.B = this.B;
                position4.C = this.C;
                position4.MoveSelect = dis.MoveOffset.Num;
                position4.Type = DJ_Type.直线;
                // A speed of zero or below means no speed of its own, so the default line speed is
                // used. Speed = 0 with LineSpeed = 20 gives Vel = 20.
                if (this.Speed > 0)
                    position4.Vel = this.Speed;
                else
                    position4.Vel = dis.DJINIT.LineSpeed;


                // TempPosition keeps the speed, type and move selection of the last command written,
                // and later commands read it as shared state.
                dis.TempPosition.Vel = position4.Vel;
                dis.TempPosition.Type = position4.Type;
                dis.TempPosition.MoveSelect = position4.MoveSelect;



                // EndObj keeps this segment as the last move, so that a following end can
                // backtrack along it.
                dis.EndObj = new TrajectorySegment(position3, position4);

                // In the Conti_Line call, the fifth argument is true only when valves exist,
                // ValveEN is set, the file is Dis, and the next entry in Continue_Obj is a DJ_End.
                // The last argument adds LeadOffset to the base lead, so Lead = 5 and LeadOffset =
                // -2 pass 3.
                if (dis.GTC_EN && dis.DJINIT.IsActuate)
                    SplitLine(cmd_Num, dis, file_type, position3, position4, EndDelay, LeadOffset, true);
                else
                    dis.Conti_Line(cmd_Num, position4, EndDelay, file_type, dis.Valve.Count > 0 && dis.ValveEN && file_type == FileType.Dis && (dis.Continue_Obj.Count > cmd_Num + 1 && dis.Continue_Obj[cmd_Num + 1] is DJ_End), dis.DJINIT.Lead + LeadOffset);
                if (file_type == FileType.Dis)
                    dis.CommandList.Add("'结束 直线运动'");
            }
        }

        /// <summary>
        /// Holds a multi-point continuous line: a list of full XYZABC points plus one speed, end
        /// delay and lead offset shared by all of them.
        /// </summary>
        public struct DJ_Lines
        {
            /// <summary>
            /// May be null in a default-constructed struct, so every method that uses it creates
            /// the list first.
            /// </summary>
            public List<BaseStructure.XYZABCPosition> Position;

            public double Speed;

            public int EndDelay;

            public int LeadOffset;

            /// <summary>
            /// 将节点中的数据加载到结构体中
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                // The list is created even when the node does not match, so it is never null after
                // this call.
                if (Position == null)
                    Position = new List<BaseStructure.XYZABCPosition>();
                // Only a node named "DJ Line" that has children is loaded. Anything else returns
                // false, and no field other than a newly created list is touched.
                if (Node.Name == "DJ Line" && Node.Nodes.Count > 0)
                {
                    Position.Clear();
                    // Init also clears the list and sets Speed, EndDelay and LeadOffset to zero,
                    // so any child missing from the tree leaves its field at zero.
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case "wAiwrQ6R":
                                // Each child of the point group becomes one point, added in tree
                                // order. An axis child that is missing leaves that coordinate at
                                // zero.
                                foreach (TreeListNode node2 in node.Nodes)
                                {
                                    BaseStructure.XYZABCPosition position = default(BaseStructure.XYZABCPosition);
                                    foreach (TreeListNode node3 in node2.Nodes)
                                        switch (node3.Name)
                                        {
                                            case "X":
                                                // These are unboxing casts, so the node value must
                                                // hold a boxed double exactly. A boxed int or float
                                                // would throw InvalidCastException.
                                                position.X = (double)node3.Value; break;
                                            case "Y":
                                                position.Y = (double)node3.Value; break;
                                            case "Z":
                                                position.Z = (double)node3.Value; break;
                                            case "A":
                                                position.A = (double)node3.Value; break;
                                            case "B":
                                                position.B = (double)node3.Value; break;
                                            case "C":
                                                position.C = (double)node3.Value; break;
                                        }
                                    this.Position.Add(position);
                                }
                                break;
                            case "Speed":
                                Speed = (double)node.Value; break;
                            case "EndDelay":
                                // Unboxing again: EndDelay and LeadOffset values must be stored as
                                // boxed ints, not doubles.
                                EndDelay = (int)node.Value; break;
                            case "LeadOffset":
                                LeadOffset = (int)node.Value; break;
                        }
                    }
                    // The header shows the last point, the end of the multi-point line; if the
                    // point group had no children, Position is empty and the header is left as is.
                    if (Position.Count > 0)
                        Node.Text = string.Format("{0} ({1},{2},{3})", $"{CmdMessages.String[6]}:({DontTranslate.String[19]})", Math.Round(Position[Position.Count - 1].X, 2), Math.Round(Position[Position.Count - 1].Y, 2), Math.Round(Position[Position.Count - 1].Z, 2));
                    // Relabels each point child by position, not by name. This assumes Nodes[0] is
                    // the point group and has at least Position.Count children, which is the
                    // layout ToNode builds. A point at (10.456, 3, 0) with index 2 becomes
                    // "2:(10.46,3,0)".
                    for (int i = 0; i < Position.Count; i++)
                    {
                        Node.Nodes[0].Nodes[i].Text = string.Format("{0}:({1},{2},{3})", i, Math.Round(Position[i].X, 2), Math.Round(Position[i].Y, 2), Math.Round(Position[i].Z, 2));
                    }
                    // Returning true tells the caller the node matched and was loaded.
                    return true;
                }
                else
                {
                    return false;
                }
            }

            /// <summary>
            /// 将结构体中的数据填入节点中
            /// </summary>
            public TreeListNode ToNode(DispensingKuka Dis)
            {
                // Guarantees at least one point so that the header can index Position[Count - 1].
                // This also writes a zero point into this struct's list.
                if (Position == null)
                    Position = new List<BaseStructure.XYZABCPosition>();
                if (Position.Count == 0)
                    Position.Add(default(BaseStructure.XYZABCPosition));
                // The root node carries the header text with the last point's rounded coordinates.
                // Its flags mark it as a command and a move.
                TreeListNode result = new TreeListNode("DJ Line", string.Format("{0} ({1},{2},{3})", $"{CmdMessages.String[6]}:({DontTranslate.String[19]})", Math.Round(Position[Position.Count - 1].X, 2), Math.Round(Position[Position.Count - 1].Y, 2), Math.Round(Position[Position.Count - 1].Z, 2)), MyTreeListView.OperationType.None) { ImageIndex = 6, IsCommand = true, IsNotData = true, IsMove = true };

                // The point group is added first, so it becomes Nodes[0], the index that ToObj and
                // NodePositionUpdate read.
                TreeListNode node = new TreeListNode("wAiwrQ6R", DisLanguage.PositionMessage.String, MyTreeListView.OperationType.Dots);
                for (int i = 0; i < Position.Count; i++)
                {
                    // Each point node is named by its index and shows its rounded XYZ.
                    TreeListNode node2 = new TreeListNode(string.Format("{0}", i), string.Format("{0}:({1},{2},{3})", i, Math.Round(Position[i].X, 2), Math.Round(Position[i].Y, 2), Math.Round(Position[i].Z, 2)), MyTreeListView.OperationType.CanImport); node2.IsMove = true; node2.IsNotData = true;


                    // Axis children are added in the order X, Y, Z, A, B, C, which
                    // NodePositionUpdate reads as Nodes[0] to Nodes[5]. Their limits are passed as
                    // the maximum and then the minimum, taken from the Dis axis ranges.
                    node2.Nodes.Add(new TreeListNode("X", "X", Position[i].X, 2, Dis.X_Max, Dis.X_Min, "/IxroNix.Dispensing.Kuka;component/Image/SpeedView/小车-04.png"));
                    node2.Nodes.Add(new TreeListNode("Y", "Y", Position[i].Y, 2, Dis.Y_Max, Dis.Y_Min, "/IxroNix.Dispensing.Kuka;component/Image/SpeedView/小车-04.png"));
                    node2.Nodes.Add(new TreeListNode("Z", "Z", Position[i].Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, "/IxroNix.Dispensing.Kuka;component/Image/SpeedView/小车-04.png"));
                    node2.Nodes.Add(new TreeListNode("A", "A", Position[i].A, 2, Dis.A_Max, Dis.A_Min, "/IxroNix.Dispensing.Kuka;component/Image/角度调整.png"));
                    node2.Nodes.Add(new TreeListNode("B", "B", Position[i].B, 2, Dis.B_Max, Dis.B_Min, "/IxroNix.Dispensing.Kuka;component/Image/角度调整.png"));
                    // C has fixed limits from 0 to 359.999 instead of limits taken from Dis.
                    node2.Nodes.Add(new TreeListNode("C", "C", Position[i].C, 2, 359.999, 0, "/IxroNix.Dispensing.Kuka;component/Image/角度调整.png"));
                    node.Nodes.Add(node2);
                }
                result.Nodes.Add(node);
                // Speed is limited to 0 to 1000. Zero is allowed and, at output time, means the
                // default line speed.
                result.Nodes.Add(new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 1000.0, 0.0, "/Garretor.Driver;component/Image/Running_Parameters.png"));
                result.Nodes.Add(new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000.0, 0.0, "/IxroNix.Dispensing.Kuka;component/Image/点胶.png"));
                // LeadOffset may be negative, from -1000 to 1000, because it is added to
                // DJINIT.Lead.
                result.Nodes.Add(new TreeListNode("LeadOffset", DisLanguage.LeadOffsetMessage.String, LeadOffset, 0, 1000.0, -1000.0, "/IxroNix.Dispensing.Kuka;component/Image/点胶.png"));
                return result;
            }

            /// <summary>
            /// Clamps each stored point to the limits held on its axis nodes and writes the results
            /// both into the nodes and back into Position. It expects the tree from ToNode, with at
            /// least Position.Count point children under Nodes[0].
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node)
            {
                for (int i = 0; i < Position.Count; i++)
                {
                    // The list indexer returns a copy of the struct, so the copy is changed and
                    // then stored back further down.
                    BaseStructure.XYZABCPosition xyzabcPosition = Position[i];
                    // The check order is the upper limit first, then the lower. X = 1200 with a
                    // maximum of 1000 becomes 1000, and X = -5 with a minimum of 0 becomes 0.
                    if (xyzabcPosition.X > Node.Nodes[0].Nodes[i].Nodes[0].Maximum)
                        xyzabcPosition.X = Node.Nodes[0].Nodes[i].Nodes[0].Maximum;
                    else if (xyzabcPosition.X < Node.Nodes[0].Nodes[i].Nodes[0].Minimum)
                        xyzabcPosition.X = Node.Nodes[0].Nodes[i].Nodes[0].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[0].Value = xyzabcPosition.X;
                    if (xyzabcPosition.Y > Node.Nodes[0].Nodes[i].Nodes[1].Maximum)
                        xyzabcPosition.Y = Node.Nodes[0].Nodes[i].Nodes[1].Maximum;
                    else if (xyzabcPosition.Y < Node.Nodes[0].Nodes[i].Nodes[1].Minimum)
                        xyzabcPosition.Y = Node.Nodes[0].Nodes[i].Nodes[1].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[1].Value = xyzabcPosition.Y;
                    if (xyzabcPosition.Z > Node.Nodes[0].Nodes[i].Nodes[2].Maximum)
                        xyzabcPosition.Z = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                    else if (xyzabcPosition.Z < Node.Nodes[0].Nodes[i].Nodes[2].Minimum)
                        xyzabcPosition.Z = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[2].Value = xyzabcPosition.Z;

                    if (xyzabcPosition.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                        xyzabcPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                    else if (xyzabcPosition.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                        xyzabcPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[3].Value = xyzabcPosition.A;
                    if (xyzabcPosition.B > Node.Nodes[0].Nodes[i].Nodes[4].Maximum)
                        xyzabcPosition.B = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                    else if (xyzabcPosition.B < Node.Nodes[0].Nodes[i].Nodes[4].Minimum)
                        xyzabcPosition.B = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[4].Value = xyzabcPosition.B;
                    // C is written to its node as it stands, with no comparison against limits.
                    Node.Nodes[0].Nodes[i].Nodes[5].Value = xyzabcPosition.C;

                    // Without this store-back the clamped values would reach the tree nodes but
                    // not the list that ToFile reads.
                    Position[i] = xyzabcPosition;
                    (Node.TreeView as ObjectListView)?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }

            /// <summary>
            /// Resets to an empty list with zero speed, delay and offset, and creates the list if
            /// it is null.
            /// </summary>
            public void Init()
            {
                if (Position == null)
                    Position = new List<BaseStructure.XYZABCPosition>();

                Position.Clear();
                Speed = 0;
                EndDelay = 0;
                LeadOffset = 0;
            }
            #region 基础轨迹

            /// <summary>
            /// 将该点位数据写入到 机器人文件
            /// </summary>
            internal unsafe void ToFile(DispensingKuka dis, FileType file_type, int cmd_Num)
            {
                // Marker text is added only for Dis output, before and after the points.
                if (file_type == FileType.Dis)
                    dis.CommandList.Add(string.Format("'第{0}条指令 3-基础连续线运动'", cmd_Num));
                BaseStructure.XYZPosition worldPosition = default(BaseStructure.XYZPosition);
                if (Position == null)
                    Position = new List<BaseStructure.XYZABCPosition>();

                // Same branch choice as DJ_Line.ToFile: SplitLine when GTC_EN and DJINIT.IsActuate
                // are set, and Conti_Line otherwise.
                if (dis.GTC_EN && dis.DJINIT.IsActuate)
                {
                    DJ_Position startDot = default(DJ_Position);
                    DJ_Position dj_p = default(DJ_Position);
                    BaseStructure.XYZPosition position = default;
                    // With an empty list neither branch writes any motion or changes EndObj, so
                    // only the marker lines are produced.
                    if (Position.Count > 0)
                    {
                        for (int i = 0; i < Position.Count; i++)
                        {
                            // The start dot is copied from StartDot on every pass, so each
                            // segment starts at the last point written.
                            startDot.Position.X = dis.StartDot.Position.X;
                            startDot.Position.Y = dis.StartDot.Position.Y;
                            startDot.Position.Z = dis.StartDot.Position.Z;
                            startDot.A = dis.StartDot.A;
                            startDot.B = dis.StartDot.B;
                            startDot.C = dis.StartDot.C;
                            // Each point is shifted by the array offsets and converted through
                            // CCD_Pos[0], the same steps as the single line.
                            worldPosition.X = Position[i].X + dis.SumArrayOffsetX();
                            worldPosition.Y = Position[i].Y + dis.SumArrayOffsetY();
                            worldPosition.Z = Position[i].Z + dis.SumArrayOffsetZ();
                            Calculate.OperationPos(worldPosition, dis.CCD_Pos[0], ref position, default(BaseStructure.XYPosition));
                            dj_p.Position.X = position.X;
                            dj_p.Position.Y = position.Y;
                            dj_p.Position.Z = position.Z;
                            dj_p.A = Position[i].A;
                            dj_p.B = Position[i].B;
                            dj_p.C = Position[i].C;

                            dj_p.MoveSelect = dis.MoveOffset.Num;
                            // Both the target and the shared TempPosition are marked as a polyline
                            // type.
                            dj_p.Type = DJ_Type.多段线;

                            dis.TempPosition.Type = DJ_Type.多段线;
                            if (Speed > 0)
                                dj_p.Vel = Speed;
                            else
                                dj_p.Vel = dis.DJINIT.LineSpeed;

                            dis.TempPosition.Vel = dj_p.Vel;
                            dis.TempPosition.MoveSelect = dj_p.MoveSelect;



                            // The final argument is true only for the last point, so each earlier
                            // point is passed as an intermediate one. EndDelay and LeadOffset are
                            // passed on every call.
                            SplitLine(cmd_Num, dis, file_type, startDot, dj_p, EndDelay, LeadOffset, i == Position.Count - 1);
                            if (i == Position.Count - 1)//如果是最后一个点
                                dis.EndObj = new TrajectorySegment(startDot, dis.TempPosition);
                        }
                    }
                }
                else
                {
                    if (Position.Count > 0)
                    {
                        for (int i = 0; i < Position.Count; i++)
                        {
                            worldPosition.X = Position[i].X + dis.SumArrayOffsetX();
                            worldPosition.Y = Position[i].Y + dis.SumArrayOffsetY();
                            worldPosition.Z = Position[i].Z + dis.SumArrayOffsetZ();

                            // Converts this point into a fresh local, which is then copied into
                            // TempPosition.
                            BaseStructure.XYZPosition position = default; Calculate.OperationPos(worldPosition, dis.CCD_Pos[0], ref position, default(BaseStructure.XYPosition));

                            dis.TempPosition.Type = DJ_Type.多段线;
                            dis.TempPosition.Position.X = position.X;
                            // In the plain path the converted point is written straight into the
                            // shared TempPosition, so after the loop it holds the last point.
                            dis.TempPosition.Position.Y = position.Y;
                            dis.TempPosition.Position.Z = position.Z;
                            dis.TempPosition.A = Position[i].A;
                            dis.TempPosition.B = Position[i].B;
                            dis.TempPosition.C = Position[i].C;
                            if (Speed > 0)
                                dis.TempPosition.Vel = Speed;
                            else
                                dis.TempPosition.Vel = dis.DJINIT.LineSpeed;

                            dis.TempPosition.MoveSelect = dis.MoveOffset.Num;

                            // Only the last point gets EndDelay, the valve condition and an EndObj
                            // update. With three points, indexes 0 and 1 go out with delay 0 and
                            // false, and index 2 gets the full arguments.
                            if (i == Position.Count - 1)
                            {
                                dis.EndObj = new TrajectorySegment(dis.StartDot, dis.TempPosition);
                                // The fifth argument uses the same rule as the single line: valves
                                // present, ValveEN set, Dis output, and a DJ_End next in
                                // Continue_Obj.
                                dis.Conti_Line(cmd_Num, dis.TempPosition, EndDelay, file_type, dis.Valve.Count > 0 && dis.ValveEN && file_type == FileType.Dis && (dis.Continue_Obj.Count > cmd_Num + 1 && dis.Continue_Obj[cmd_Num + 1] is DJ_End), dis.DJINIT.Lead + LeadOffset);
                            }
                            else
                            {
                                // Intermediate points always pass a delay of 0 and false, but they
                                // still use the lead plus LeadOffset.
                                dis.Conti_Line(cmd_Num, dis.TempPosition, 0, file_type, false, dis.DJINIT.Lead + LeadOffset);
                            }
                        }
                    }
                }
                if (file_type == FileType.Dis)
                    dis.CommandList.Add("'结束 多段线运动'");
            }
            #endregion
        }
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// X to C are the arc's end target, read from the direct children of the node.
            /// </summary>
            public double X;

            public double Y;

            public double Z;

            public double A;

            public double B;

            public double C;

            /// <summary>
            /// The pass point has only three coordinates and no orientation. It is read from the
            /// child group wAiwrQ_d.
            /// </summary>
            public BaseStructure.XYZPosition Pass;

            /// <summary>
            /// Speed, EndDelay and LeadOffset are read from children of the same names.
            /// </summary>
            public double Speed;

            public int EndDelay;

            public int LeadOffset;

            public bool ToObj(TreeListNode Node)
            {
                // Only a node named "DJ Arc" that has children is loaded. Any other node returns
                // false.
                if (Node.Name == "DJ Arc" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            // All axis values are unboxed, so each must be stored as a boxed
                            // double.
                            case "X": X = (double)node.Value; break;
                            case "Y": Y = (double)node.Value; break;
                            case "Z": Z = (double)node.Value; break;
                            case "A": A = (double)node.Value; break;
                            case "B": B = (double)node.Value; break;
                            case "C": C = (double)node.Value; break;

                            case "wAiwrQ_d":
                                foreach (TreeListNode node1 in node.Nodes)
                                    switch (node1.Name)
                                    {
                                        case "X": Pass.X = (double)node1.Value; break;
                                        case "Y": Pass.Y = (double)node1.Value; break;
                                        case "Z": Pass.Z = (double)node1.Value; break;
                                    }
                                break;
                            case "Speed": Speed = (double)node.Value; break;
                            case "EndDelay": EndDelay = (int)node.Value; break;
                            case "LeadOffset": LeadOffset = (int)node.Value; break;
                        }
                    }
                    // The header shows the end target rounded to two decimals.
                    Node.Text = string.Format("{0} ({1},{2},{3})", $"{CmdMessages.String[10]}:({DontTranslate.String[19]})", Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    // Relabels by index, so the pass group must be the seventh child, after X to
                    // C. If it is not, the wrong node is relabelled, and with fewer than seven
                    // children this throws.
                    Node.Nodes[6].Text = string.Format("{0} ({1},{2},{3})", DisLanguage.PassMessage.String, Math.Round(Pass.X, 2), Math.Round(Pass.Y, 2), Math.Round(Pass.Z, 2));


                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
