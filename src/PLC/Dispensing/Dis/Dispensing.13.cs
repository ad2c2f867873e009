/*
 * Part of the Dispensing class that handles two motion commands through tree-list nodes. DJ_Curve
 * rebuilds a multi-point trajectory and its settings from an edited node tree. DJ_Arc_Cen builds
 * its own node tree, clamps edited coordinates back into it, and queues a centre-defined arc or
 * helix move. The child order that ToNode writes is the same order NodePositionUpdate reads by
 * index, so the two must change together. Axis values A, B and C are shown and read only in the
 * TableMode.五轴 and TableMode.六轴 modes. Execute turns the stored centre and end point into machine
 * positions, records them on Dis, then issues the helix command and an optional buffered delay.
 */
using System;
using System.Collections.Generic;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.PLC;
using BrightIdeasSoftware;
using PLC.DispensingEx;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx //运动轨迹
    {
        public partial struct DJ_Curve
        {
            /// <summary>
            /// Filled by ToObj in tree order, one entry for each child of the Trajectory node.
            /// </summary>
            public List<XYZABCPosition> Position; //坐标位置轨迹
            public double Speed; //速度
            public bool Smooth;//平滑
            public int EndDelay; //结束延迟
            public int Type; //插补类型

            /// <summary>
            /// Reads an edited command node back into this struct and relabels the node. It returns
            /// true only when the node is named Data and has children. Otherwise it returns false
            /// and leaves every field as it was, except that a null Position is replaced by an
            /// empty list.
            /// </summary>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // A default struct holds a null list, so it is created before anything touches it,
                // even on the false path.
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }

                if (Node.Name == nameof(Data) && Node.Nodes.Count > 0)
                {
                    // Emptying the list first means a reload replaces the trajectory instead of
                    // appending to it.
                    Position.Clear();
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case nameof(Trajectory):
                                // Each child of Trajectory is one point, whose own children carry
                                // the axis values by name.
                                foreach (TreeListNode Trajec in item.Nodes)
                                {
                                    XYZABCPosition pos = new XYZABCPosition();
                                    foreach (TreeListNode k in Trajec.Nodes)
                                    {
                                        switch (k.Name)
                                        {
                                            case nameof(pos.X):
                                                pos.X = (double)k.Value;
                                                break;
                                            case nameof(pos.Y):
                                                pos.Y = (double)k.Value;
                                                break;
                                            case nameof(pos.Z):
                                                pos.Z = (double)k.Value;
                                                break;
                                            case nameof(pos.A):
                                                // Mode >= TableMode.五轴 compares the enum's
                                                // underlying values, so every mode ordered at or
                                                // after 五轴 accepts A and C. B is accepted only in
                                                // exactly TableMode.六轴.
                                                if (Dis.Mode >= TableMode.五轴)
                                                {
                                                    pos.A = (double)k.Value;
                                                }
                                                break;
                                            case nameof(pos.B):
                                                if (Dis.Mode == TableMode.六轴)
                                                {
                                                    pos.B = (double)k.Value;
                                                }
                                                break;
                                            case nameof(pos.C):
                                                if (Dis.Mode >= TableMode.五轴)
                                                {
                                                    pos.C = (double)k.Value;
                                                }
                                                break;
                                        }
                                    }
                                    // The point is added even if some axis children were missing
                                    // or skipped for the current mode.
                                    Position.Add(pos);
                                }
                                break;
                            case nameof(Speed):
                                Speed = (double)item.Value;
                                break;
                            case nameof(Smooth):
                                Smooth = (bool)item.Value;
                                break;
                            case nameof(EndDelay):
                                EndDelay = (int)item.Value;
                                break;
                            case nameof(Type):
                                Type = (int)item.Value;
                                break;
                            // Children with unrecognised names are ignored.
                            default:
                                break;
                        }
                    }

                    // The header shows the last trajectory point, rounded to three decimals, so it
                    // needs at least one point in Position. For example, a last X of 12.34567 is
                    // shown as 12.346.
                    Node.Text = string.Format(TreeNode.Msg[0] + @"X:{1}, Y:{2}, Z:{3}", CmdMessages.String[16] + DJ_Type.Curve.ToString(), Math.Round(Position[Position.Count - 1].X, 3), Math.Round(Position[Position.Count - 1].Y, 3), Math.Round(Position[Position.Count - 1].Z, 3));
                    // Nodes[0] is taken to be the Trajectory node. Its children were read in order
                    // above, so child i lines up with Position[i], and each child is relabelled
                    // "NO{i} X.. Y.. Z..".
                    for (int i = 0; i < Position.Count; i++)
                    {
                        Node.Nodes[0].Nodes[i].Text = string.Format(@"NO{0} X{1} Y{2} Z{3}", i, Math.Round(Position[i].X, 3), Math.Round(Position[i].Y, 3), Math.Round(Position[i].Z, 3));
                    }
                    return true;
                }
                return false;
            }
        }
        public partial struct DJ_Arc_Cen //圆心画弧
        {
            /// <summary>
            /// Builds the Data node for this arc command without changing the struct. The children
            /// come in a fixed order: X, Y, Z, then the mode's axis children, then the Cen group,
            /// then the settings. NodePositionUpdate depends on that order.
            /// </summary>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode data = new TreeListNode(nameof(Data), string.Format(TreeNode.Msg[0] + @"X:{1}, Y:{2}, Z:{3}", CmdMessages.String[15] + DJ_Type.ArcCen.ToString(), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 15,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };

                // X and Y are bounded by Dis.X_Max/X_Min and Y_Max/Y_Min, while Z uses
                // Z_MaxDis/Z_MinDis. NodePositionUpdate later clamps against each child's Maximum
                // and Minimum.
                data.Nodes.Add(new TreeListNode(nameof(X), nameof(X), X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                data.Nodes.Add(new TreeListNode(nameof(Y), nameof(Y), Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                data.Nodes.Add(new TreeListNode(nameof(Z), nameof(Z), Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "mm"));

                // In TableMode.五轴 only A and C are added. In TableMode.六轴, A, B and C are added.
                // Any other mode adds no axis children, which moves the Cen group up to index 3.
                switch (Dis.Mode)
                {
                    case TableMode.五轴:
                        data.Nodes.Add(new TreeListNode(nameof(A), nameof(A), A, 3, Dis.A_Max, Dis.A_Min, Dis.Deg));
                        // In every mode that shows it, C is given the fixed values 360 and 0
                        // rather than limits taken from Dis.
                        data.Nodes.Add(new TreeListNode(nameof(C), nameof(C), C, 3, 360, 0, Dis.Deg));
                        break;
                    case TableMode.六轴:
                        data.Nodes.Add(new TreeListNode(nameof(A), nameof(A), A, 3, Dis.A_Max, Dis.A_Min, Dis.Deg));
                        data.Nodes.Add(new TreeListNode(nameof(B), nameof(B), B, 3, Dis.B_Max, Dis.B_Min, Dis.Deg));
                        data.Nodes.Add(new TreeListNode(nameof(C), nameof(C), C, 3, 360, 0, Dis.Deg));
                        break;
                }

                // The centre is a group node with its own X and Y children. Its index is 3, 5 or 6
                // depending on Mode.
                TreeListNode listNode = new TreeListNode(nameof(Cen), string.Format(@"{0}:X:{1}Y:{2}", new Message(nameof(DJ_Arc_Cen), nameof(Cen), "Centre", "Centre", "中心坐标").String, Math.Round(Cen.X, 3), Math.Round(Cen.Y, 3)), MyTreeListView.OperationType.CanImport) { IsNotData = true };
                listNode.Nodes.Add(new TreeListNode(nameof(Cen.X), nameof(Cen.X), Cen.X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                listNode.Nodes.Add(new TreeListNode(nameof(Cen.Y), nameof(Cen.Y), Cen.Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                data.Nodes.Add(listNode);

                // ArcDir and Type are stored as their integer values, together with the enum type
                // and the localised option labels.
                data.Nodes.Add(new TreeListNode(nameof(ArcDir), new Message("DJ_Arc_Cen", "ArcDir", "Direction of rotation", "Direction of rotation", "旋转方向").String, (int)ArcDir, ArcDir.GetType(), new Messages(GetMyEnumTypes<Arc_Dir>(), new string[] { "Clockwise", "Counterclockwise" }).String));
                data.Nodes.Add(new TreeListNode(nameof(Type), new Message("DJ_Arc_Cen", "Type", "Insertion type arc/helix/rotation", "Interpolation type arc/helix/rotation", "插补类型圆弧/螺旋/旋转").String, (int)Type, Type.GetType(), new Messages(new string[] { "Arc", "Helix", "Rotation" }, GetMyEnumTypes<ArcType>()).String));
                // Circle, Speed and EndDelay are given the fixed values 100 and 0, 100 and 0 (%),
                // and 100000 and 0 (ms).
                data.Nodes.Add(new TreeListNode(nameof(Circle), new Message("DJ_Arc_Cen", "Circle", "Number of rings", "Number of rings", "绕圈数").String, Circle, 0, 100, 0, ""));
                data.Nodes.Add(new TreeListNode(nameof(Speed), new Message(nameof(ParamStringI.Speed), nameof(Speed), "Speed(%)", "Speed(%)", "速度(%)").String, Speed, 2, 100, 0, "%"));
                data.Nodes.Add(new TreeListNode(nameof(Smooth), new Message(nameof(ParamStringI.Smooth), nameof(Smooth), "Smooth nextpoint", "Smooth nextpoint", "平滑下点").String, Smooth));
                data.Nodes.Add(new TreeListNode(nameof(EndDelay), new Message(nameof(ParamStringI.DelayTime), nameof(EndDelay), "Point delay(ms)", "End of operatiorDelay(ms)", "点结束延时(ms)").String, EndDelay, 0, 100000, 0, "ms"));

                return data;
            }
            /// <summary>
            /// Clamps X, Y, Z, the mode's axes and the centre into the limits held by the matching
            /// child nodes. Each clamped value is written both into this struct and into the node.
            /// The method changes this struct, so it only has an effect when called on the stored
            /// instance and not on a copy.
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Example: with a Maximum of 200 on node 0, an X of 250 becomes 200, and node 0
                // then shows 200.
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

                // The child indices used here must follow the order ToNode adds the children for
                // the same Mode.
                switch (Dis.Mode)
                {
                    case TableMode.五轴:
                        if (A > Node.Nodes[3].Maximum)
                        {
                            A = Node.Nodes[3].Maximum;
                        }
                        else if (A < Node.Nodes[3].Minimum)
                        {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;

                        // C is copied to the node as it is, without clamping.
                        Node.Nodes[4].Value = C;
                        // In TableMode.五轴 the Cen group sits at index 5, after X, Y, Z, A and C.
                        if (Cen.X > Node.Nodes[5].Nodes[0].Maximum)
                        {
                            Cen.X = Node.Nodes[5].Nodes[0].Maximum;
                        }
                        else if (Cen.X < Node.Nodes[5].Nodes[0].Minimum)
                        {
                            Cen.X = Node.Nodes[5].Nodes[0].Minimum;
                        }
                        Node.Nodes[5].Nodes[0].Value = Cen.X;

                        if (Cen.Y > Node.Nodes[5].Nodes[1].Maximum)
                        {
                            Cen.Y = Node.Nodes[5].Nodes[1].Maximum;
                        }
                        else if (Cen.Y < Node.Nodes[5].Nodes[1].Minimum)
                        {
                            Cen.Y = Node.Nodes[5].Nodes[1].Minimum;
                        }
                        Node.Nodes[5].Nodes[1].Value = Cen.Y;
                        break;
                    case TableMode.六轴:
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
                        // In TableMode.六轴 the B child pushes the Cen group to index 6.
                        if (Cen.X > Node.Nodes[6].Nodes[0].Maximum)
                        {
                            Cen.X = Node.Nodes[6].Nodes[0].Maximum;
                        }
                        else if (Cen.X < Node.Nodes[6].Nodes[0].Minimum)
                        {
                            Cen.X = Node.Nodes[6].Nodes[0].Minimum;
                        }
                        Node.Nodes[6].Nodes[0].Value = Cen.X;

                        if (Cen.Y > Node.Nodes[6].Nodes[1].Maximum)
                        {
                            Cen.Y = Node.Nodes[6].Nodes[1].Maximum;
                        }
                        else if (Cen.Y < Node.Nodes[6].Nodes[1].Minimum)
                        {
                            Cen.Y = Node.Nodes[6].Nodes[1].Minimum;
                        }
                        Node.Nodes[6].Nodes[1].Value = Cen.Y;
                        break;
                    // Modes without axis children leave A, B and C untouched, and the Cen group is
                    // at index 3.
                    default:
                        if (Cen.X > Node.Nodes[3].Nodes[0].Maximum)
                        {
                            Cen.X = Node.Nodes[3].Nodes[0].Maximum;
                        }
                        else if (Cen.X < Node.Nodes[3].Nodes[0].Minimum)
                        {
                            Cen.X = Node.Nodes[3].Nodes[0].Minimum;
                        }
                        Node.Nodes[3].Nodes[0].Value = Cen.X;

                        if (Cen.Y > Node.Nodes[3].Nodes[1].Maximum)
                        {
                            Cen.Y = Node.Nodes[3].Nodes[1].Maximum;
                        }
                        else if (Cen.Y < Node.Nodes[3].Nodes[1].Minimum)
                        {
                            Cen.Y = Node.Nodes[3].Nodes[1].Minimum;
                        }
                        Node.Nodes[3].Nodes[1].Value = Cen.Y;
                        break;
                }
                // Refreshes the display only when the node is attached to a tree view.
                Node.TreeView?.RefreshObject(Node);
            }
            /// <summary>
            /// Resets the command to the origin with clockwise arc settings and no speed, smoothing
            /// or delay. The centre defaults to (1, 1) rather than to the origin.
            /// </summary>
            public void Init()
            {
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Cen.X = 1;
                Cen.Y = 1;
                ArcDir = Arc_Dir.CLockwiseArc;
                Type = ArcType.Arc;
                Circle = 0;
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }
            /// <summary>
            /// Queues this arc on coordinate system Crd. TargetPosition carries the centre, and
            /// Dis.LastPoint becomes the arc's end point. Dis.StackData records the move before
            /// Conti_Helix_Center is called.
            /// </summary>
            internal readonly void Execute(int Crd, Dispensing Dis)
            {
                DJ_Position TargetPosition = new DJ_Position();

                XYZPosition Cen_Pos = new XYZPosition();
                // The centre is shifted by the table position and the axis compensation. Its Z
                // also adds CamPos_Z, ZOffset and the offset chosen by MoveOffset.Num.
                Cen_Pos.X = Cen.X + Dis.GetTablePosX() + Dis.AxisCompensation.X;
                Cen_Pos.Y = Cen.Y + Dis.GetTablePosY() + Dis.AxisCompensation.Y;
                Cen_Pos.Z = Z + Dis.GetTablePosZ() + Dis.AxisCompensation.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffset(Dis.MoveOffset.Num);

                XYZPosition Offset = new XYZPosition();
                // Calculate.OperationPos combines this position with Dis.CCD_Pos and writes the
                // result into Offset.
                Calculate.OperationPos(Cen_Pos, Dis.CCD_Pos, ref Offset);

                TargetPosition.Type = DJ_Type.ArcCen;
                TargetPosition.Position.X = Offset.X;
                TargetPosition.Position.Y = Offset.Y;
                TargetPosition.Position.Z = Offset.Z;
                TargetPosition.MoveSelect = Dis.MoveOffset.Num;

                // Cen_Pos and Offset are reused for the end point once the centre has been copied
                // out.
                Cen_Pos.X = X + Dis.GetTablePosX() + Dis.AxisCompensation.X;
                Cen_Pos.Y = Y + Dis.GetTablePosY() + Dis.AxisCompensation.Y;
                // Unlike the centre, this Z adds only the table position, the axis compensation
                // and CamPos_Z.
                Cen_Pos.Z = Z + Dis.GetTablePosZ() + Dis.AxisCompensation.Z + Dis.CamPos_Z;

                Calculate.OperationPos(Cen_Pos, Dis.CCD_Pos, ref Offset);
                Dis.LastPoint.Type = DJ_Type.ArcCen;
                Dis.LastPoint.Position.X = Offset.X;
                Dis.LastPoint.Position.Y = Offset.Y;
                Dis.LastPoint.Position.Z = Offset.Z;
                // A, B and C are passed on as stored, with no table position or compensation
                // added.
                Dis.LastPoint.A = A;
                Dis.LastPoint.B = B;
                Dis.LastPoint.C = C;
                // A positive Speed is a percentage of DJINIT.MaxSpeed. Otherwise DJINIT.LineSpeed
                // is used as the percentage. Example: Speed 50 with MaxSpeed 400 gives a Vel of
                // 200.
                if (Speed > 0)
                {
                    Dis.LastPoint.Vel = Speed * Dis.DJINIT.MaxSpeed / 100f;
                }
                else
                {
                    Dis.LastPoint.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100f;
                }
                Dis.LastPoint.MoveSelect = Dis.MoveOffset.Num;

                // Built after LastPoint is filled, so the record holds this arc's end point,
                // together with Dis.StartDot and the centre.
                Dis.StackData = new CmdMainData(Dis.StartDot, Dis.LastPoint, TargetPosition, EndObj_Type.ArcCen);

                // The centre, end point, direction, number of circles, arc type and smoothing all
                // go to one helix-centre call on the coordinate system Crd.
                Dis.Conti_Helix_Center(TargetPosition, Dis.LastPoint, ArcDir, Circle, Type, Smooth, (uint)Crd);
                // A delay is buffered after the arc only when EndDelay is positive. Zero or a
                // negative value adds none.
                if (EndDelay > 0)
                {
                    Dis.BufDelay(EndDelay, (uint)Crd);
                }
            }
        }
    }
}
