/*
 * Converts straight-line and multi-point dispensing commands between their field values and
 * editable tree nodes, and sends a single line to the motion buffer. ToNode builds a command node
 * whose children are X, Y and Z, then the rotary axes the current table mode has, then Speed,
 * Smooth and EndDelay. NodePositionUpdate relies on that layout by index, and ToObj reads it by
 * name. NodePositionUpdate clamps coordinates to each child's range and writes them back to both
 * the data and the tree. Execute adds the offsets, passes the point through
 * Calculate.OperationPos, fills the shared Dis.DJ record and then queues the line and an optional
 * end delay.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;
using System;
using System.Collections.Generic;

namespace IxroNix.Dispensing.Dis
{
    /// <summary>
    /// 点胶数据类
    /// </summary>
    public partial class Dispensing : DispensingEx.DispensingEx
    {


        /// <summary>
        /// 直线结构体
        /// </summary>
        public partial struct DJ_Line
        {
            /// <summary>
            /// 转换为树节点
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode Nodes, Node;
                // The header text shows the target rounded to three decimals, so X = 12.34567
                // shows as 12.346; this node also gets image 5 and the command and move flags.
                Nodes = new TreeListNode(StringTable.Get(30320), string.Format("{0}X:{1}, Y:{2}, Z:{3}", CmdMessages.String[5], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 5,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // Children are added in a fixed order: X at index 0, Y at 1 and Z at 2.
                // NodePositionUpdate reads them by these indexes, so the order must not change.
                // Each value shows three decimals and is limited to the axis range taken from Dis.
                Nodes.Nodes.Add(Node = new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "Axis[X]"));
                Nodes.Nodes.Add(Node = new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "Axis[X]"));
                Nodes.Nodes.Add(Node = new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "Axis[X]"));
                // The rotary children follow Z and depend on Dis.Mode. The 2-axis rotary mode adds
                // C alone at index 3, the 3-axis rotary mode adds A then C at 3 and 4, and 4-axis
                // mode adds A, B and C at 3 to 5. Any other mode adds none. C always has the range
                // 0 to 359.999.
                switch (Dis.Mode)
                {
                    case TableMode._2_Axis_With_Rotary_Table:
                        Nodes.Nodes.Add(Node = new TreeListNode("C", "C", C, 3, 359.999, 0, "Axis[A]"));
                        break;
                    case TableMode._3_Axis_With_Rotary_Table:
                        Nodes.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "Axis[A]"));
                        Nodes.Nodes.Add(Node = new TreeListNode("C", "C", C, 3, 359.999, 0, "Axis[A]"));
                        break;
                    case TableMode._4_Axis:
                        Nodes.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "Axis[A]"));
                        Nodes.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, "Axis[A]"));
                        Nodes.Nodes.Add(Node = new TreeListNode("C", "C", C, 3, 359.999, 0, "Axis[A]"));
                        break;
                }
                // Speed, Smooth and EndDelay follow the axis children, so their indexes shift with
                // the mode: Speed is at index 4 in 2-axis rotary mode and at 6 in 4-axis mode.
                // Speed is limited to 0 to 100 with two decimals, and EndDelay to 0 to 100000 with
                // no decimals.
                Nodes.Nodes.Add(Node = new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 100, 0, "Data"));
                Nodes.Nodes.Add(Node = new TreeListNode("Smooth", DisLanguage.SmoothMessage.String, Smooth));
                Nodes.Nodes.Add(Node = new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000.0, 0.0, "Delay"));
                return Nodes;
            }

            /// <summary>
            /// 更新节点位置
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Each coordinate is clamped to the range stored on its child node before it is
                // written back. For example, X = 520 with a maximum of 500 becomes 500 in both
                // this struct and the tree. The child indexes assume the layout ToNode built for
                // the same Dis.Mode.
                if (X > Node.Nodes[0].Maximum)
                    X = Node.Nodes[0].Maximum;
                else if (X < Node.Nodes[0].Minimum)
                    X = Node.Nodes[0].Minimum;
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum)
                    Y = Node.Nodes[1].Maximum;
                else if (Y < Node.Nodes[1].Minimum)
                    Y = Node.Nodes[1].Minimum;
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum)
                    Z = Node.Nodes[2].Maximum;
                else if (Z < Node.Nodes[2].Minimum)
                    Z = Node.Nodes[2].Minimum;
                Node.Nodes[2].Value = Z;
                switch (Dis.Mode)
                {
                    // C is written without clamping; the node range set by ToNode is 0 to 359.999.
                    // Its index follows the mode's layout: 3, 4 or 5.
                    case TableMode._2_Axis_With_Rotary_Table:
                        Node.Nodes[3].Value = C;
                        break;
                    case TableMode._3_Axis_With_Rotary_Table:
                        if (A > Node.Nodes[3].Maximum)
                            A = Node.Nodes[3].Maximum;
                        else if (A < Node.Nodes[3].Minimum)
                            A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        break;
                    case TableMode._4_Axis:
                        if (A > Node.Nodes[3].Maximum)
                            A = Node.Nodes[3].Maximum;
                        else if (A < Node.Nodes[3].Minimum)
                            A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        if (B > Node.Nodes[4].Maximum)
                            B = Node.Nodes[4].Maximum;
                        else if (B < Node.Nodes[4].Minimum)
                            B = Node.Nodes[4].Minimum;
                        Node.Nodes[4].Value = B;
                        Node.Nodes[5].Value = C;
                        break;
                }
                // The refresh runs only for a node attached to a tree view; a detached node just
                // has its values updated.
                Node.TreeView?.RefreshObject(Node);
            }

            /// <summary>
            /// 结构体初始化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Resets every coordinate and Speed to zero. A zero Speed makes Execute fall back
                // to the default line speed in Dis.DJINIT.
                X = Y = Z = A = B = C = Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }

            /// <summary>
            /// 执行直线命令
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal readonly unsafe void Execute(int Index, Dispensing Dis)
            {
                // Records the command index on Dis before the move is queued; the same index is
                // passed to Conti_Line and BufDelay below.
                Dis.CurrIndex = Index;
                BaseStructure.XYZPosition XYZPosition = default;
                BaseStructure.XYZCPosition Output = default;
                // The target is the stored point plus the work offset and the current offset. For
                // example, X = 10 with GetOffsetX() = 2 and CurrOffset.X = 0.5 gives 12.5.
                XYZPosition.X = X + Dis.GetOffsetX() + Dis.CurrOffset.X;
                XYZPosition.Y = Y + Dis.GetOffsetY() + Dis.CurrOffset.Y;
                // Z gets the same offsets plus ZOffset. Modes below the rotary-table modes also
                // add CamPos_Z, while the two rotary modes and 4-axis mode do not.
                switch (Dis.Mode)
                {
                    case TableMode._2_Axis_With_Rotary_Table:
                    case TableMode._3_Axis_With_Rotary_Table:
                    case TableMode._4_Axis:
                        XYZPosition.Z = Z + Dis.GetOffsetZ() + Dis.ZOffset + Dis.CurrOffset.Z;
                        break;
                    default:
                        if (Dis.Mode < TableMode._2_Axis_With_Rotary_Table)
                            XYZPosition.Z = Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z + Dis.ZOffset;
                        break;
                }

                // Output receives the converted X, Y and Z and a C value, computed from this
                // point, Dis.CCD_Pos[0] and an empty XY offset.
                Calculate.OperationPos(XYZPosition, Dis.CCD_Pos[0], ref Output, default(BaseStructure.XYPosition));
                // Dis.DJ is state held on Dis and is overwritten by each command, so it must be
                // completely filled before LastSegment and Conti_Line read it below.
                Dis.DJ.Type = DispensingEx.DispensingEx.DJ_Type.Line;
                Dis.DJ.Position.X = Output.X;
                Dis.DJ.Position.Y = Output.Y;
                Dis.DJ.Position.Z = Output.Z;
                Dis.DJ.A = A;
                Dis.DJ.B = B;
                // In the rotary and 4-axis modes, the stored C is added to Output.C and wrapped
                // with %, so 350 + 20 = 370 gives 10. C# % keeps the sign, so a sum of -30 stays
                // -30. Other modes use C unchanged.
                switch (Dis.Mode)
                {
                    case TableMode._2_Axis_With_Rotary_Table:
                    case TableMode._3_Axis_With_Rotary_Table:
                    case TableMode._4_Axis:
                        Dis.DJ.C = (C + Output.C) % 360;
                        break;
                    default:
                        Dis.DJ.C = C;
                        break;
                }
                // A positive Speed is scaled by Dis.DJINIT.MaxSpeedPercent, so Speed 50 with a
                // factor of 2 gives 100. A Speed of zero or below falls back to LineSpeedValue.
                if (Speed > 0)
                    Dis.DJ.Vel = Speed * Dis.DJINIT.MaxSpeedPercent;
                else
                    Dis.DJ.Vel = Dis.DJINIT.LineSpeedValue;
                Dis.DJ.MoveSelect = Dis.MoveOffset.Num;
                Dis.CurrActuate.TimeDistRate = 0;

                // LastSegment pairs Dis.StartDot with the new DJ target and is set before
                // Conti_Line queues the move with this command's Smooth value.
                Dis.LastSegment = new(Dis.StartDot, Dis.DJ);
                Dis.Conti_Line(Dis.DJ, Smooth, (uint)Index);
                // The end delay is queued after the line, under the same index, only when EndDelay
                // is positive; zero adds no delay entry.
                if (EndDelay > 0)
                    Dis.BufDelay(EndDelay, (uint)Index);
            }
        }

        /// <summary>
        /// 多线结构体
        /// </summary>
        public partial struct DJ_Lines
        {
            /// <summary>
            /// 位置
            /// </summary>
            public List<BaseStructure.XYZABCPosition> Position;
            /// <summary>
            /// 速度
            /// </summary>
            public double Speed;
            /// <summary>
            /// 是否平滑过渡
            /// </summary>
            public Boolean Smooth;
            /// <summary>
            /// 结束延时,单位毫秒
            /// </summary>
            public int EndDelay;

            /// <summary>
            /// 树节点还原为命令
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Boolean ToObj(TreeListNode Node, Dispensing Dis)
            {
                // A null list is created here so that Clear and Add below never see null, and the
                // new list stays in the struct's field.
                if (Position == null)
                    Position = [];
                // Only a node with the name ToNode writes and children is read; anything else
                // returns false and leaves the data unchanged.
                if (Node.Name == StringTable.Get(30342) && Node.Nodes.Count > 0)
                {
                    // Clearing and Init reset every field before reading. A value whose child node
                    // is missing therefore stays at its default: no points, Speed 0, Smooth false
                    // and EndDelay 0.
                    Position.Clear();
                    Init();
                    BaseStructure.XYZABCPosition XYZABCPosition;
                    // Children are matched by name, so their order under the command node does not
                    // matter when reading.
                    foreach (TreeListNode PositionNode in Node.Nodes)
                    {
                        switch (PositionNode.Name)
                        {
                            case "Dots":
                                foreach (TreeListNode DatasNode in PositionNode.Nodes)
                                {
                                    // Each child of Dots becomes one point that starts at zero;
                                    // any coordinate with no matching child stays zero.
                                    XYZABCPosition = new();
                                    foreach (TreeListNode DatasValueNode in DatasNode.Nodes)
                                    {
                                        switch (DatasValueNode.Name)
                                        {
                                            case "X":
                                                // These casts unbox Value, so it must hold a boxed
                                                // double here, a boxed bool for Smooth and a boxed
                                                // int for EndDelay; otherwise an
                                                // InvalidCastException is thrown.
                                                XYZABCPosition.X = (double)DatasValueNode.Value;
                                                break;
                                            case "Y":
                                                XYZABCPosition.Y = (double)DatasValueNode.Value;
                                                break;
                                            case "Z":
                                                XYZABCPosition.Z = (double)DatasValueNode.Value;
                                                break;
                                            // A is kept only in the 3-axis rotary and 4-axis
                                            // modes, B only in 4-axis mode, and C in any mode at
                                            // or above the 2-axis rotary mode. In other modes the
                                            // point keeps zero for that axis even when a child for
                                            // it exists.
                                            case "A":
                                                switch (Dis.Mode)
                                                {
                                                    case TableMode._3_Axis_With_Rotary_Table:
                                                    case TableMode._4_Axis:
                                                        XYZABCPosition.A = (double)DatasValueNode.Value;
                                                        break;
                                                }
                                                break;
                                            case "B":
                                                switch (Dis.Mode)
                                                {
                                                    case TableMode._4_Axis:
                                                        XYZABCPosition.B = (double)DatasValueNode.Value;
                                                        break;
                                                }
                                                break;
                                            case "C":
                                                if (Dis.Mode >= TableMode._2_Axis_With_Rotary_Table)
                                                    XYZABCPosition.C = (double)DatasValueNode.Value;
                                                break;
                                        }
                                    }
                                    Position.Add(XYZABCPosition);
                                }
                                break;
                            case "Speed":
                                Speed = (double)PositionNode.Value;
                                break;
                            case "Smooth":
                                Smooth = (Boolean)PositionNode.Value;
                                break;
                            case "EndDelay":
                                EndDelay = (int)PositionNode.Value;
                                break;
                        }
                    }
                    // The header shows the last point, which is the end of the multi-point move,
                    // when at least one point was read.
                    if (Position.Count > 0)
                        Node.Text = string.Format("{0}X:{1}, Y:{2}, Z:{3}", CmdMessages.String[6], Math.Round(Position[Position.Count - 1].X, 3), Math.Round(Position[Position.Count - 1].Y, 3), Math.Round(Position[Position.Count - 1].Z, 3));
                    // Each point's row text is rebuilt from the values just read, with the index
                    // first; for example, point 2 with X = 1.23456 shows 2 followed by X:1.235.
                    // Node.Nodes[0] must be the Dots node, which ToNode places first, and it needs
                    // at least Position.Count children.
                    for (int i = 0; i < Position.Count; i++)
                        Node.Nodes[0].Nodes[i].Text = string.Format("{0}         X:{1}, Y:{2}, Z:{3}", i, Math.Round(Position[i].X, 3), Math.Round(Position[i].Y, 3), Math.Round(Position[i].Z, 3));
                    return true;
                }
                else
                {
                    // False tells the caller the node is not a multi-line command, although the
                    // null check above may already have created an empty Position list.
                    return false;
                }
            }

            /// <summary>
            /// 还原为树节点
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(Dispensing Dis)
            {
                TreeListNode Nodes, PostionsNode, PositionNode, CoordinateValueNode;
                // A null or empty list gets one zero point, so the header and the Dots group
                // always have a point to show. This adds the point to the list itself.
                if (Position == null)
                    Position = [];
                if (Position.Count == 0)
                    Position.Add(new BaseStructure.XYZABCPosition());
                // Unlike DJ_Line, the command node uses OperationType.None, and import is offered
                // on each point node instead.
                Nodes = new TreeListNode(StringTable.Get(30342), string.Format("{0}X:{1}, Y:{2}, Z:{3}", CmdMessages.String[6], Math.Round(Position[Position.Count - 1].X, 3), Math.Round(Position[Position.Count - 1].Y, 3), Math.Round(Position[Position.Count - 1].Z, 3)), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 6,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // Dots is added first so that ToObj's text update and NodePositionUpdate can reach
                // the points as Node.Nodes[0].
                PostionsNode = new TreeListNode("Dots", DisLanguage.PositionMessage.String, MyTreeListView.OperationType.Dots)
                {
                    IsNotData = true
                };
                for (int i = 0; i < Position.Count; i++)
                {
                    // Point nodes are named DotsValue0, DotsValue1 and so on by index. ToObj reads
                    // the Dots children in order and does not use these names.
                    PositionNode = new TreeListNode(string.Format("DotsValue{0}", i), string.Format("{0}         X:{1}, Y:{2}, Z:{3}", i, Math.Round(Position[i].X, 3), Math.Round(Position[i].Y, 3), Math.Round(Position[i].Z, 3)), MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true
                    };
                    // Each point's coordinate children follow the same layout as DJ_Line: X, Y and
                    // Z, then A, B and C as the mode requires. NodePositionUpdate indexes this
                    // layout directly.
                    PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("X", "X", (double)Position[i].X, 3, Dis.X_Max, Dis.X_Min, "Axis[X]"));
                    PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("Y", "Y", (double)Position[i].Y, 3, Dis.Y_Max, Dis.Y_Min, "Axis[X]"));
                    PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("Z", "Z", (double)Position[i].Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "Axis[X]"));
                    switch (Dis.Mode)
                    {
                        case TableMode._2_Axis_With_Rotary_Table:
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("C", "C", (double)Position[i].C, 3, 359.999, 0, "Axis[A]"));
                            break;
                        case TableMode._3_Axis_With_Rotary_Table:
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("A", "A", (double)Position[i].A, 3, Dis.A_Max, Dis.A_Min, "Axis[A]"));
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("C", "C", (double)Position[i].C, 3, 359.999, 0, "Axis[A]"));
                            break;
                        case TableMode._4_Axis:
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("A", "A", (double)Position[i].A, 3, Dis.A_Max, Dis.A_Min, "Axis[A]"));
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("B", "B", (double)Position[i].B, 3, Dis.B_Max, Dis.B_Min, "Axis[A]"));
                            PositionNode.Nodes.Add(CoordinateValueNode = new TreeListNode("C", "C", (double)Position[i].C, 3, 359.999, 0, "Axis[A]"));
                            break;

                    }
                    PostionsNode.Nodes.Add(PositionNode);
                }
                Nodes.Nodes.Add(PostionsNode);
                // Speed, Smooth and EndDelay follow Dots at indexes 1 to 3 of the command node,
                // with the same ranges as in DJ_Line.
                Nodes.Nodes.Add(PositionNode = new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 100, 0, "Data"));
                Nodes.Nodes.Add(PositionNode = new TreeListNode("Smooth", DisLanguage.SmoothMessage.String, Smooth));
                Nodes.Nodes.Add(PositionNode = new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000.0, 0.0, "Delay"));
                return Nodes;
            }

            /// <summary>
            /// 树节点同步到数据
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Although the method is readonly, it changes the list's contents, because only
                // the Position reference belongs to the struct.
                BaseStructure.XYZABCPosition XYZABCPosition;
                for (int i = 0; i < Position.Count; i++)
                {
                    // The point is read, clamped and then stored back through Position[i], so the
                    // list ends up holding the clamped values.
                    XYZABCPosition = Position[i];
                    // Clamping uses the range on each coordinate child, so Y = -5 with a minimum
                    // of 0 becomes 0. C is written without clamping.
                    if (XYZABCPosition.X > Node.Nodes[0].Nodes[i].Nodes[0].Maximum)
                        XYZABCPosition.X = Node.Nodes[0].Nodes[i].Nodes[0].Maximum;
                    else if (XYZABCPosition.X < Node.Nodes[0].Nodes[i].Nodes[0].Minimum)
                        XYZABCPosition.X = Node.Nodes[0].Nodes[i].Nodes[0].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[0].Value = XYZABCPosition.X;
                    if (XYZABCPosition.Y > Node.Nodes[0].Nodes[i].Nodes[1].Maximum)
                        XYZABCPosition.Y = Node.Nodes[0].Nodes[i].Nodes[1].Maximum;
                    else if (XYZABCPosition.Y < Node.Nodes[0].Nodes[i].Nodes[1].Minimum)
                        XYZABCPosition.Y = Node.Nodes[0].Nodes[i].Nodes[1].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[1].Value = XYZABCPosition.Y;
                    if (XYZABCPosition.Z > Node.Nodes[0].Nodes[i].Nodes[2].Maximum)
                        XYZABCPosition.Z = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                    else if (XYZABCPosition.Z < Node.Nodes[0].Nodes[i].Nodes[2].Minimum)
                        XYZABCPosition.Z = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[2].Value = XYZABCPosition.Z;
                    switch (Dis.Mode)
                    {
                        case TableMode._2_Axis_With_Rotary_Table:
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = XYZABCPosition.C;
                            break;
                        case TableMode._3_Axis_With_Rotary_Table:
                            if (XYZABCPosition.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                                XYZABCPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (XYZABCPosition.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                                XYZABCPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = XYZABCPosition.A;
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = XYZABCPosition.C;
                            break;
                        case TableMode._4_Axis:
                            if (XYZABCPosition.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                                XYZABCPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (XYZABCPosition.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                                XYZABCPosition.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = XYZABCPosition.A;
                            if (XYZABCPosition.B > Node.Nodes[0].Nodes[i].Nodes[4].Maximum)
                                XYZABCPosition.B = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                            else if (XYZABCPosition.B < Node.Nodes[0].Nodes[i].Nodes[4].Minimum)
                                XYZABCPosition.B = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = XYZABCPosition.B;
                            Node.Nodes[0].Nodes[i].Nodes[5].Value = XYZABCPosition.C;
                            break;

                    }
                    Position[i] = XYZABCPosition;
                    // Only this point's row is refreshed, and only when the node is shown in a
                    // tree view. The loop needs the Dots node to have at least Position.Count
                    // children.
                    Node.TreeView?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }

            /// <summary>
            /// 结构体初始化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Init keeps the existing list object and empties it, creating a new list only
                // when the field is null.
                if (Position == null)
                    Position = [];
                Position.Clear();
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }
        }
    }
}
