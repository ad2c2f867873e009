/*
 * Builds, edits and sends two motion instructions of a dispensing program: a multi-point curve and
 * a grouped line. For the curve, ToNode lays out its points, speed, smoothing and end delay as a
 * tree of editable nodes. NodePositionUpdate then clamps each stored point to that tree's per-axis
 * limits and writes the values back into both the list and the tree. Add_Cmd turns the points into
 * machine coordinates and queues them on coordinate system Id as one continuous curve or space-arc
 * move, followed by an optional delay. For the grouped line, ToObj reads an edited tree back into
 * its fields and refreshes the captions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PLC.Control.Main;
using PLC.Control.Main.Language;
using PLC.DispensingEx;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Device.BaseStructure;
using PLC.Data.IO;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        #region DJ_Curve

        public partial struct DJ_Curve
        {
            #region 图形化

            /// <summary>
            /// 图形化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(Dispensing Dis)
            {
                // A curve with no points still gets one default point, so the caption below always
                // has a last point to show.
                if (Position == null) Position = new List<XYZABCPosition>();
                if (Position.Count == 0) Position.Add(new XYZABCPosition());
                // The caption shows the last point, with each axis rounded to 3 decimals; for
                // example, X 12.34567 is shown as 12.346.
                TreeListNode node = new TreeListNode(CurveString, string.Format(D3Pos_Str,
                    CmdPrefix + CmdMessages.String[(int)DJ_Type.Line] + FixedMessage, Math.Round(Position[Position.Count - 1].X, 3),
                    Math.Round(Position[Position.Count - 1].Y, 3), Math.Round(Position[Position.Count - 1].Z, 3)), MyTreeListView.OperationType.None)
                {
                    ImageIndex = (int)DJ_Type.Line,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // This container is the first child of the curve node, and NodePositionUpdate
                // reaches every point through Node.Nodes[0].
                TreeListNode positions = new TreeListNode(PositionsString,
                    new Message("直接给点运动", PositionsString, "直接给點運動", "直接クリック移動", "Прямое нажатие").String,
                    MyTreeListView.OperationType.Dots)
                {
                    IsNotData = true,
                };
                // Each point becomes a child named by its index, so the child order matches the
                // list order.
                for (int i = 0; i < Position.Count; i++)
                {
                    TreeListNode Top = new TreeListNode((i).ToString(), string.Format(D3Pos_Str_2,
                        i, Math.Round(Position[i].X, 3), Math.Round(Position[i].Y, 3), Math.Round(Position[i].Z, 3)), MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true,
                    };
                    // X, Y and Z are always children 0, 1 and 2, each with 3 decimals and limits
                    // taken from Dis; Z uses the Z_MaxDis/Z_MinDis range.
                    Top.Nodes.Add(new TreeListNode(XString, XString, Position[i].X, 3, Dis.X_Max, Dis.X_Min, MilliMeter));
                    Top.Nodes.Add(new TreeListNode(YString, YString, Position[i].Y, 3, Dis.Y_Max, Dis.Y_Min, MilliMeter));
                    Top.Nodes.Add(new TreeListNode(ZString, ZString, Position[i].Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, MilliMeter));
                    // Other modes get only X, Y and Z. In XYZA_C mode C sits at index 4, and in
                    // XYZAB_C mode it sits at index 5, and NodePositionUpdate relies on these
                    // indices. C is always limited to 0..360.
                    switch (Dis.Mode)
                    {
                        case TableMode.XYZA_C:
                            Top.Nodes.Add(new TreeListNode(AString, AString, Position[i].A, 3, Dis.A_Max, Dis.A_Min, AString_Str));
                            Top.Nodes.Add(new TreeListNode(CString, CString, Position[i].C, 3, 360.0, 0.0, AString_Str));
                            break;
                        case TableMode.XYZAB_C:
                            Top.Nodes.Add(new TreeListNode(AString, AString, Position[i].A, 3, Dis.A_Max, Dis.A_Min, AString_Str));
                            Top.Nodes.Add(new TreeListNode(BString, BString, Position[i].B, 3, Dis.B_Max, Dis.B_Min, AString_Str));
                            Top.Nodes.Add(new TreeListNode(CString, CString, Position[i].C, 3, 360.0, 0.0, AString_Str));
                            break;
                    }
                    positions.Nodes.Add(Top);
                }
                node.Nodes.Add(positions);
                // Speed is a percentage from 0 to 100 with 2 decimals. Add_Cmd treats 0 as "use
                // the default line speed".
                node.Nodes.Add(new TreeListNode(SpeedString, new Message("速度", SpeedString, "速度", "速度", "Скорость").String, Speed, 2, 100, 0, Speed_Str));
                node.Nodes.Add(new TreeListNode(SmoothString, new Message("平滑", SmoothString, "平滑", "滑らか", "Сглаживание").String, Smooth));
                // The end delay is in milliseconds, with 0 decimals and a range of 0 to 100000.
                node.Nodes.Add(new TreeListNode(EndDelayString, new Message("动作延时", "ActionDelay", "動作延時", "アクションの遅延", "Задержка действия").String, EndDelay, 0, 100000, 0, MilliSecond));
                return node;
            }

            /// <summary>
            /// 图形化更新
            /// </summary>
            /// <param name="Node">节点</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Node must have the layout built by ToNode, with at least as many point children
                // as Position has entries; otherwise the indexing throws.
                for (int i = 0; i < Position.Count; i++)
                {
                    // The axes are adjusted on the local Pos, which is stored back into the list
                    // only after every axis has been handled.
                    XYZABCPosition Pos = Position[i];
                    // Clamping example: X 520 with a Maximum of 500 becomes 500, and both the
                    // point and the tree node then hold 500.
                    if (Pos.X > Node.Nodes[0].Nodes[i].Nodes[0].Maximum) Pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Maximum;
                    else if (Pos.X < Node.Nodes[0].Nodes[i].Nodes[0].Minimum) Pos.X = Node.Nodes[0].Nodes[i].Nodes[0].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[0].Value = Pos.X;
                    if (Pos.Y > Node.Nodes[0].Nodes[i].Nodes[1].Maximum) Pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Maximum;
                    else if (Pos.Y < Node.Nodes[0].Nodes[i].Nodes[1].Minimum) Pos.Y = Node.Nodes[0].Nodes[i].Nodes[1].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[1].Value = Pos.Y;
                    if (Pos.Z > Node.Nodes[0].Nodes[i].Nodes[2].Maximum) Pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Maximum;
                    else if (Pos.Z < Node.Nodes[0].Nodes[i].Nodes[2].Minimum) Pos.Z = Node.Nodes[0].Nodes[i].Nodes[2].Minimum;
                    Node.Nodes[0].Nodes[i].Nodes[2].Value = Pos.Z;
                    switch (Dis.Mode)
                    {
                        case TableMode.XYZA_C:
                            if (Pos.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum) Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (Pos.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum) Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = Pos.A;
                            // C is copied into the tree without clamping, unlike the other axes.
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = Pos.C;
                            break;
                        case TableMode.XYZAB_C:
                            if (Pos.A > Node.Nodes[0].Nodes[i].Nodes[3].Maximum) Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Maximum;
                            else if (Pos.A < Node.Nodes[0].Nodes[i].Nodes[3].Minimum) Pos.A = Node.Nodes[0].Nodes[i].Nodes[3].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[3].Value = Pos.A;
                            if (Pos.B > Node.Nodes[0].Nodes[i].Nodes[4].Maximum) Pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Maximum;
                            else if (Pos.B < Node.Nodes[0].Nodes[i].Nodes[4].Minimum) Pos.B = Node.Nodes[0].Nodes[i].Nodes[4].Minimum;
                            Node.Nodes[0].Nodes[i].Nodes[4].Value = Pos.B;
                            Node.Nodes[0].Nodes[i].Nodes[5].Value = Pos.C;
                            break;
                    }
                    Position[i] = Pos;
                    // TreeView can be null when the node is not attached to a view; in that case
                    // only the values change and nothing is redrawn.
                    Node.TreeView?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }
            #endregion
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                // The existing list is reused and emptied rather than replaced.
                if (Position == null) Position = new List<XYZABCPosition>();
                Position.Clear();
                Speed = 0.0;
                Smooth = false;
                EndDelay = 0;
                Type = 0;
            }

            /// <summary>
            /// 添加指令
            /// </summary>
            /// <param name="Id">坐标系Id</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void Add_Cmd(int Id, Dispensing Dis)
            {
                List<DJ_Position> arry = new List<DJ_Position>();
                XYZPosition PosXYZ = new XYZPosition();
                XYZPosition Pos = new XYZPosition();
                if (Position == null) Position = new List<XYZABCPosition>();
                // With no points nothing is queued, and Dis.StartObj keeps its previous value.
                if (Position.Count <= 0) return;
                // StartObj collects the start dot followed by every computed point of this curve.
                Dis.StartObj = new DJ_ObjDot(EndObj_Type.Curve);
                Dis.StartObj.Dots.Add(Dis.StartDot);
                for (int i = 0; i < Position.Count; i++)
                {
                    // Each axis adds the correction from Dis and the camera offset to the taught
                    // point. Z also adds the camera Z, ZOffset and the offset chosen by
                    // MoveOffset.Num. OperationPos then maps the sum through CCD_Pos into Pos.
                    PosXYZ.X = Position[i].X + Dis.HFix() + Dis.CameraOffset.X;
                    PosXYZ.Y = Position[i].Y + Dis.DFix() + Dis.CameraOffset.Y;
                    PosXYZ.Z = Position[i].Z + Dis.PFix() + Dis.CameraOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMove_Num(Dis.MoveOffset.Num);
                    PLC.Data.Main.Calculate.OperationPos(PosXYZ, Dis.CCD_Pos, ref Pos);
                    // Dis.dj_pos is a shared field that is overwritten on each pass before being
                    // added to StartObj and arry. A, B and C are taken straight from the point,
                    // without offsets.
                    Dis.dj_pos.Type = DJ_Type.Line;
                    Dis.dj_pos.Position.X = Pos.X;
                    Dis.dj_pos.Position.Y = Pos.Y;
                    Dis.dj_pos.Position.Z = Pos.Z;
                    Dis.dj_pos.A = Position[i].A;
                    Dis.dj_pos.B = Position[i].B;
                    Dis.dj_pos.C = Position[i].C;
                    // Speed is a percentage of MaxSpeed: with Speed 50 and MaxSpeed 200, Vel is
                    // 100. When Speed is 0 or below, the same formula uses LineSpeed instead.
                    if (Speed > 0.0)
                        Dis.dj_pos.Vel = Speed * Dis.DJINIT.MaxSpeed / 100.0;
                    else
                        Dis.dj_pos.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                    Dis.dj_pos.MoveSelect = Dis.MoveOffset.Num;
                    Dis.StartObj.Dots.Add(Dis.dj_pos);
                    arry.Add(Dis.dj_pos);
                }
                // Type 0 sends the points as a continuous curve; any other value sends them as a
                // space arc. Both use the Smooth flag.
                switch (Type)
                {
                    case 0:
                        Dis.Conti_Curve(arry, Smooth, (uint)Id);
                        break;
                    default:
                        Dis.Conti_SpaceArc(arry, Smooth, (uint)Id);
                        break;
                }
                arry.Clear();
                // A delay is queued after the move only when EndDelay is positive.
                if (EndDelay > 0) Dis.BufDelay(EndDelay, (uint)Id);
            }
        }
        #endregion

        #region DJ_GroupLine
        public partial struct DJ_GroupLine
        {
            /// <summary>
            /// 开始坐标
            /// </summary>
            public XYZPosition Start;
            /// <summary>
            /// 结束坐标
            /// </summary>
            public XYZPosition End;
            /// <summary>
            /// 每列驱动点数
            /// </summary>
            public int ActuateNum;

            /// <summary>
            /// 偏移值
            /// </summary>
            public double Value;

            /// <summary>
            /// 正向延长
            /// </summary>
            public double Extend_F;

            /// <summary>
            /// 负向延长
            /// </summary>
            public double Extend_R;

            /// <summary>
            /// 列统一偏移
            /// </summary>
            public double Shift;

            /// <summary>
            /// 速度
            /// </summary>
            public double Speed;

            /// <summary>
            /// 对象转为指令结构体
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Only a node with the grouped-line name and at least one child is read. Any other
                // node returns false and leaves the fields as they were.
                if (Node.Name == GroupLineString && Node.Nodes.Count > 0)
                {
                    // Init runs first, so any child missing from the tree leaves its field at the
                    // value Init sets.
                    Init();
                    foreach (TreeListNode Node1 in Node.Nodes)
                    {
                        switch (Node1.Name)
                        {
                            case StartString:
                                foreach (TreeListNode Node2 in Node1.Nodes)
                                {
                                    switch (Node2.Name)
                                    {
                                        case XString:
                                            // These casts unbox, so each Value must hold a boxed
                                            // double, or a boxed int for ActuateNum; any other
                                            // type throws InvalidCastException.
                                            Start.X = (double)Node2.Value;
                                            break;
                                        case YString:
                                            Start.Y = (double)Node2.Value;
                                            break;
                                        case ZString:
                                            Start.Z = (double)Node2.Value;
                                            break;
                                    }
                                }
                                break;
                            case EndString:
                                foreach (TreeListNode Node3 in Node1.Nodes)
                                {
                                    switch (Node3.Name)
                                    {
                                        case XString:
                                            End.X = (double)Node3.Value;
                                            break;
                                        case YString:
                                            End.Y = (double)Node3.Value;
                                            break;
                                        case ZString:
                                            End.Z = (double)Node3.Value;
                                            break;
                                    }
                                }
                                break;
                            case ActuateNumString:
                                ActuateNum = (int)Node1.Value;
                                break;
                            case ValueString:
                                Value = (double)Node1.Value;
                                break;
                            case Extend_FString:
                                Extend_F = (double)Node1.Value;
                                break;
                            case Extend_RString:
                                Extend_R = (double)Node1.Value;
                                break;
                            case ShiftString:
                                Shift = (double)Node1.Value;
                                break;
                            case SpeedString:
                                Speed = (double)Node1.Value;
                                break;
                        }
                    }
                    // The caption shows start and end rounded to 3 decimals, from the values just
                    // read.
                    Node.Text = string.Format(MutilLine_Str, CmdPrefix + CmdMessages.String[(int)DJ_Type.GroupLine] + FixedMessage,
                        Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3), Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
                    // This assumes the Start and End nodes are children 0 and 1 of Node.
                    Node.Nodes[0].Text = string.Format(D3Pos_Str, new Message("起始", StartString, "起始", "起始", "Начало").String, Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3));
                    Node.Nodes[1].Text = string.Format(D3Pos_Str, new Message("结束", EndString, "結束", "終了", "Конец").String, Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
                    return true;
                }
                return false;
            }
        }
        #endregion
    }
}
