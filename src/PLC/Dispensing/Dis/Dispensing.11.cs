/*
 * Moves dispensing commands between editable tree-list nodes and struct fields, and turns a line
 * command into queued motion segments. For DJ_Lines, ToNode builds the tree: a position group
 * first, with one child per point whose axis children depend on the table mode, then speed,
 * smoothing and end-delay children. ToObj reads that tree back by name, and NodePositionUpdate
 * walks it by index to clamp and redisplay coordinates, so the layout ToNode produces must stay in
 * step with both. ToDJ_Points offsets and converts each point, then queues it through the shared
 * Dis.DJ_Points record. DJ_Arc_Pass.ToObj reads an arc command whose axis values and pass point
 * sit directly under the command node.
 */
using BrightIdeasSoftware;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.CCD;
using PLC.Data.Main.ComPara;
using PLC.Data.Main.Dispensing;
using PLC.Data.Main.Language;
using PLC.DispensingEx;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static PLC.DispensingEx.DispensingEx;
using static VisionCore.Class.VisionCore;
using Message = PLC.Control.Main.Language.Message;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        //点胶动作命令结构体
        public partial struct DJ_Lines
        {
            /// <summary>
            /// 节点转类
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // A default-constructed struct has a null list, so this guard lets the Clear and
                // Add calls below run.
                if (Position == null) Position = new List<XYZABCPosition>();
                // Any other node name, or a node with no children, returns false and leaves the
                // command's values as they were.
                if (Node.Name == GUID.EmptyLine && Node.Nodes.Count > 0)
                {
                    Position.Clear();
                    // Init resets Speed, Smooth and EndDelay to 0/false, so a child missing from
                    // the tree leaves a default rather than the previous value.
                    Init();
                    foreach (TreeListNode No in Node.Nodes)
                        switch (No.Name)
                        {
                            case GUID.Position:
                                // Each child of the position group is one point, and its axis
                                // children are matched by name, so their order does not matter
                                // here, unlike in NodePositionUpdate.
                                foreach (TreeListNode No1 in No.Nodes)
                                {
                                    XYZABCPosition xyzabc = new XYZABCPosition();
                                    foreach (TreeListNode No2 in No1.Nodes)
                                        switch (No2.Name)
                                        {
                                            case GUID.X: xyzabc.X = (double)No2.Value; break;
                                            case GUID.Y: xyzabc.Y = (double)No2.Value; break;
                                            case GUID.Z: xyzabc.Z = (double)No2.Value; break;
                                            // A and C are read only when Mode compares at or above
                                            // Mode_3Axis_4Shaft, and B only in Mode_4Axis_1Shaft;
                                            // otherwise those axes keep the values of a freshly
                                            // constructed XYZABCPosition.
                                            case GUID.A: if (Dis.Mode >= TableMode.Mode_3Axis_4Shaft) xyzabc.A = (double)No2.Value; break;
                                            case GUID.B: if (Dis.Mode == TableMode.Mode_4Axis_1Shaft) xyzabc.B = (double)No2.Value; break;
                                            case GUID.C: if (Dis.Mode >= TableMode.Mode_3Axis_4Shaft) xyzabc.C = (double)No2.Value; break;
                                        };
                                    // A point is added even when none of its children matched an
                                    // axis name.
                                    Position.Add(xyzabc);
                                }
                                break;
                            case GUID.Speed:
                                // These casts expect Value to hold a double, bool and int
                                // respectively, matching the types ToNode puts in.
                                Speed = (double)No.Value;
                                break;
                            case GUID.Continuity:
                                Smooth = (bool)No.Value;
                                break;
                            case GUID.DotDelay:
                                EndDelay = (int)No.Value;
                                break;
                        }
                    // The header shows the last point, so at least one point is needed: an empty
                    // position group leaves Count at 0 and indexing Count - 1 throws.
                    Node.Text = string.Format(
                    "{0} , X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                    GUID.EmptyLine + CmdMessages.String[6] + GUID.Message,
                    Math.Round(Position[Position.Count - 1].X, 3),
                    Math.Round(Position[Position.Count - 1].Y, 3),
                    Math.Round(Position[Position.Count - 1].Z, 3));
                    //刷新节点
                    for (int i = 0; i < Position.Count; i++)
                        Node.Nodes[0].Nodes[i].Text = string.Format(
                            "No:{0} X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                            i,
                            Math.Round(Position[i].X, 3),
                            Math.Round(Position[i].Y, 3),
                            Math.Round(Position[i].Z, 3));
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 类转节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(Dispensing Dis)
            {
                //确保数据不为空
                if (Position == null) Position = new List<XYZABCPosition>();
                // Adding an all-default point when the list is empty keeps the header's Count - 1
                // index valid, and it also changes the command itself.
                if (Position.Count == 0) Position.Add(new XYZABCPosition());
                //生成节点
                TreeListNode Node = new TreeListNode(
                    name: GUID.EmptyLine,
                    text: string.Format(
                        "{0} , X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                        GUID.EmptyLine + CmdMessages.String[6] + GUID.Message,
                        Math.Round(Position[Position.Count - 1].X, 3),
                        Math.Round(Position[Position.Count - 1].Y, 3),
                        Math.Round(Position[Position.Count - 1].Z, 3)),
                    type: MyTreeListView.OperationType.None)
                {
                    ImageIndex = 6,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // Added first, this group becomes Nodes[0], the index ToObj and NodePositionUpdate
                // use to reach the points.
                TreeListNode FirstNode = new TreeListNode(GUID.Position, new Message(POS1: "位置", POS2: GUID.Position, POS3: "", POS4: "", POS5: "").String, MyTreeListView.OperationType.Dots) { IsNotData = true };
                for (int i = 0; i < Position.Count; i++)
                {
                    // Point nodes are named by their index ("0", "1", …), but ToObj never reads
                    // these names, only the order of the points.
                    TreeListNode SecondNode = new TreeListNode(
                        name: string.Format("{0}", i),
                        text: string.Format(
                            "No:{0} X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                            i,
                            Math.Round(Position[i].X, 3),
                            Math.Round(Position[i].Y, 3),
                            Math.Round(Position[i].Z, 3)),
                        type: MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true
                    };
                    // X, Y and Z always take child indexes 0, 1 and 2, each shown with 3 decimals
                    // within the table's limits; Z uses the Z_MaxDis/Z_MinDis pair.
                    SecondNode.Nodes.Add(new TreeListNode(GUID.X, GUID.X, Position[i].X, 3, Dis.X_Max, Dis.X_Min, GUID.Millimeter));
                    SecondNode.Nodes.Add(new TreeListNode(GUID.Y, GUID.Y, Position[i].Y, 3, Dis.Y_Max, Dis.Y_Min, GUID.Millimeter));
                    SecondNode.Nodes.Add(new TreeListNode(GUID.Z, GUID.Z, Position[i].Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, GUID.Millimeter));
                    // Mode_3Axis_4Shaft adds A at index 3 and C at 4; Mode_4Axis_1Shaft adds A, B
                    // and C at 3, 4 and 5; any other mode shows X, Y and Z only. C is always
                    // limited to 0–360 degrees.
                    switch (Dis.Mode)
                    {
                        case TableMode.Mode_3Axis_4Shaft:
                            SecondNode.Nodes.Add(new TreeListNode(GUID.A, GUID.A, Position[i].A, 3, Dis.A_Max, Dis.A_Min, GUID.Degree));
                            SecondNode.Nodes.Add(new TreeListNode(GUID.C, GUID.C, Position[i].C, 3, 360, 0, GUID.Degree));
                            break;
                        case TableMode.Mode_4Axis_1Shaft:
                            SecondNode.Nodes.Add(new TreeListNode(GUID.A, GUID.A, Position[i].A, 3, Dis.A_Max, Dis.A_Min, GUID.Degree));
                            SecondNode.Nodes.Add(new TreeListNode(GUID.B, GUID.B, Position[i].B, 3, Dis.B_Max, Dis.B_Min, GUID.Degree));
                            SecondNode.Nodes.Add(new TreeListNode(GUID.C, GUID.C, Position[i].C, 3, 360, 0, GUID.Degree));
                            break;
                    }
                    FirstNode.Nodes.Add(SecondNode);
                }
                Node.Nodes.Add(FirstNode);
                // Speed is a percentage from 0 to 100 with 2 decimals, which ToDJ_Points later
                // scales against DJINIT.MaxSpeed.
                Node.Nodes.Add(new TreeListNode(GUID.Speed, new Message(POS1: "速度比例", POS2: GUID.Speed, POS3: "", POS4: "", POS5: "").String, Speed, 2, 100, 0, GUID.Percent3)); //速度比例
                Node.Nodes.Add(new TreeListNode(GUID.Continuity, new Message(POS1: "平滑过度", POS2: GUID.Continuity, POS3: "", POS4: "", POS5: "").String, Smooth)); //平滑过度
                // The end delay is entered in milliseconds, from 0 to 100000, with no decimals.
                Node.Nodes.Add(new TreeListNode(GUID.DotDelay, new Message(POS1: "末点延时", POS2: "Last step delay", POS3: "", POS4: "", POS5: "").String, EndDelay, 0, 100000, 0, GUID.Millisecond));
                return Node;
            }
            /// <summary>
            /// 刷新节点坐标
            /// </summary>
            /// <param name="Node"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // The method is readonly, but Position is a list reference, so its items can still
                // be replaced. The loop needs at least Position.Count point nodes under Nodes[0];
                // with fewer, the index throws.
                for (int i = 0; i < Position.Count; i++)
                {
                    XYZABCPosition pos = Position[i];
                    // Each coordinate is clamped to the limits stored on its node, then written to
                    // that node; for example, X = 250 with a maximum of 200 becomes 200 in both
                    // the tree and the list.
                    if (pos.X > Node.Nodes[0].Nodes[i].Nodes[0].Maximum)
                        pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Maximum;
                    else if (pos.X < Node.Nodes[0].Nodes[i].Nodes[0].Minimum)
                        pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[0].Value = pos.X;
                    if (pos.Y > Node.Nodes[0].Nodes[i].Nodes[1].Maximum)
                        pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Maximum;
                    else if (pos.Y < Node.Nodes[0].Nodes[i].Nodes[1].Minimum)
                        pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[1].Value = pos.Y;
                    if (pos.Z > Node.Nodes[0].Nodes[i].Nodes[2].Maximum)
                        pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                    else if (pos.Z < Node.Nodes[0].Nodes[i].Nodes[2].Minimum)
                        pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[2].Value = pos.Z;
                    // The A, B and C child indexes here follow the per-mode layout ToNode builds,
                    // so the two switches must change together.
                    switch (Dis.Mode)
                    {
                        case TableMode.Mode_3Axis_4Shaft:
                            if (pos.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                                pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (pos.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                                pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = pos.A;
                            // C is copied as it is, without clamping to its node's range.
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = pos.C;
                            break;
                        case TableMode.Mode_4Axis_1Shaft:
                            if (pos.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum)
                                pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (pos.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum)
                                pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = pos.A;
                            if (pos.B > Node.Nodes[0].Nodes[i].Nodes[4].Maximum)
                                pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                            else if (pos.B < Node.Nodes[0].Nodes[i].Nodes[4].Minimum)
                                pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = pos.B;
                            Node.Nodes[0].Nodes[i].Nodes[5].Value = pos.C;
                            break;
                    }
                    // Writing pos back stores the clamped values in the list as well as in the
                    // tree.
                    Position[i] = pos;
                    // Only the changed point's row is redrawn; when the node is not attached to a
                    // view, TreeView is null and the refresh is skipped.
                    Node.TreeView?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }
            /// <summary>
            /// 初始化数据
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Position is cleared, not replaced, so any other holder of the same list
                // reference sees it emptied.
                if (Position == null) Position = new List<XYZABCPosition>();
                Position.Clear();
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
            }
            /// <summary>
            /// 将轨迹线信息转为轨迹点信息
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="banming"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe void ToDJ_Points(int banming, Dispensing Dis)
            {
                // The method is unsafe because Dis.CCD_Pos is a pointer that is dereferenced for
                // each point.
                XYZPosition nowPos = new XYZPosition();
                XYZPosition AxisPos = new XYZPosition();
                if (Position == null) Position = new List<XYZABCPosition>();
                // An empty point list queues nothing, not even the end delay.
                if (Position.Count > 0)
                {
                    for (int i = 0; i < Position.Count; i++)
                    {
                        //1.坐标
                        nowPos.X = Position[i].X + Dis.GetProductOffsetX() + Dis.GalvanemeterOffset.X;
                        // The product offset and the Galvanemeter offset are added to every axis
                        // before conversion; Z also gets CamPos_Z, ZOffset and List_WeiBan for the
                        // current MoveOffset.Num.
                        nowPos.Y = Position[i].Y + Dis.GetProductOffsetY() + Dis.GalvanemeterOffset.Y;
                        nowPos.Z = Position[i].Z + Dis.GetProductOffsetZ() + Dis.GalvanemeterOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.List_WeiBan(Dis.MoveOffset.Num);
                        // OperationPos turns the offset position, together with the value at
                        // CCD_Pos, into AxisPos, which becomes the point that is queued.
                        Calculate.OperationPos(nowPos, *Dis.CCD_Pos, ref AxisPos, new XYPosition());
                        //2点类名
                        Dis.DJ_Points.Type = DJ_Type.Line_Points;
                        //3点坐标
                        Dis.DJ_Points.Position.X = AxisPos.X;
                        // Only X, Y and Z go through offsets and conversion; A, B and C are passed
                        // through exactly as stored.
                        Dis.DJ_Points.Position.Y = AxisPos.Y;
                        Dis.DJ_Points.Position.Z = AxisPos.Z;
                        // Dis.DJ_Points is one shared record that is overwritten for each point,
                        // so every field must be set before the Conti_Line call that reads it.
                        Dis.DJ_Points.A = Position[i].A;
                        Dis.DJ_Points.B = Position[i].B;
                        Dis.DJ_Points.C = Position[i].C;
                        //4速度比例
                        if (Speed > 0)
                            Dis.DJ_Points.Vel = Speed * Dis.DJINIT.MaxSpeed / 100;
                        else
                            Dis.DJ_Points.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100;
                        //5使用伟博坐标计算
                        Dis.DJ_Points.MoveSelect = Dis.MoveOffset.Num;
                        // Points before the last are always queued with smoothing on, so the path
                        // runs on through them; only the last uses the command's own Smooth
                        // setting. For example, with Speed = 0, LineSpeed = 30 and MaxSpeed = 500,
                        // each point moves at 150.
                        if (i == Position.Count - 1)
                        {
                            //添加点胶曲线
                            Dis.EndDot = new EndDotInfo(Dis.StartDot, Dis.DJ_Points);
                            // EndDot is built from the current StartDot and the final point before
                            // that point is queued.
                            Dis.Conti_Line(Dis.DJ_Points, Smooth, (uint)banming);
                        }
                        else
                            Dis.Conti_Line(Dis.DJ_Points, true, (uint)banming);
                    }
                    //末点延时
                    if (EndDelay > 0)
                        Dis.BufDelay(EndDelay, (uint)banming);
                }
            }
        }
        //弧线过点命令结构体
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// Coordinates read directly from the command node's X–C children; A, B and C are
            /// filled only in the table modes that show them.
            /// </summary>
            public double X; //X轴坐标
            public double Y; //Y轴坐标
            public double Z; //Z轴坐标
            public double A; //A轴坐标
            public double B; //B轴坐标
            public double C; //C轴坐标
            public XYZPosition Pass; //过点坐标
            public double Speed; //速度比例设定
            public bool Smooth; //平滑过度
            public int EndDelay; //末点延时
            /// <summary>
            /// 节点转类
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Axis values are direct children of the command node here, while the Position
                // child holds only the pass point's X, Y and Z.
                if (Node.Name == GUID.EmptyArcPass && Node.Nodes.Count > 0)
                {
                    // Init runs before the children are read, as in DJ_Lines.ToObj, so the values
                    // are read onto a freshly initialised command.
                    Init();
                    foreach (TreeListNode No in Node.Nodes)
                        switch (No.Name)
                        {
                            case GUID.X: X = (double)No.Value; break;
                            case GUID.Y: Y = (double)No.Value; break;
                            case GUID.Z: Z = (double)No.Value; break;
                            // A and C are read only when Mode compares at or above
                            // Mode_3Axis_4Shaft, and B only in Mode_4Axis_1Shaft, matching the
                            // lines command.
                            case GUID.A: if (Dis.Mode >= TableMode.Mode_3Axis_4Shaft) A = (double)No.Value; break;
                            case GUID.B: if (Dis.Mode == TableMode.Mode_4Axis_1Shaft) B = (double)No.Value; break;
                            case GUID.C: if (Dis.Mode >= TableMode.Mode_3Axis_4Shaft) C = (double)No.Value; break;
                            case GUID.Position:
                                foreach (TreeListNode No2 in No.Nodes)
                                    switch (No2.Name)
                                    {
                                        case GUID.X: Pass.X = (double)No2.Value; break;
                                        case GUID.Y: Pass.Y = (double)No2.Value; break;
                                        case GUID.Z: Pass.Z = (double)No2.Value; break;
                                    };
                                break;
                            case GUID.Speed:
                                Speed = (double)No.Value;
                                break;
                            case GUID.Continuity:
                                Smooth = (bool)No.Value;
                                break;
                            case GUID.DotDelay:
                                EndDelay = (int)No.Value;
                                break;
                        }
                    // The header shows the end coordinates X, Y and Z, not the pass point.
                    Node.Text = string.Format(
                     "{0} , X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                     GUID.EmptyArcPass + CmdMessages.String[14] + GUID.Message,
                     Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    string texts = string.Format("{0} , X:{1:F3} Y:{2:F3} Z:{3:F3} (mm)",
                        new Message("过点",
                                    GUID.Position,
                                    "Position",
                                    GUID.PositionGerman,
                                    GUID.PositionSpanish).String,
                        Math.Round(Pass.X, 3), Math.Round(Pass.Y, 3), Math.Round(Pass.Z, 3));

                    // The pass-point child comes right after the axis children, so its index is 3
                    // with X, Y and Z only, 5 with A and C added, and 6 with A, B and C; a
                    // different tree layout would relabel the wrong child.
                    switch (Dis.Mode)
                    {
                        case TableMode.Mode_3Axis_4Shaft:
                            Node.Nodes[5].Text = texts;
                            break;
                        case TableMode.Mode_4Axis_1Shaft:
                            Node.Nodes[6].Text = texts;
                            break;
                        default:
                            Node.Nodes[3].Text = texts;
                            break;
                    }
                    return true;
                }
                return false;
            }
        }
    }
}
