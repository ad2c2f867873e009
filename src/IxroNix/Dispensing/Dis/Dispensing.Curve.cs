/*
 * Builds and reads the editor trees for two dispensing commands, and turns a curve command into
 * queued motion. For a curve, ToNode lays the stored points out as a tree whose child order
 * depends on Dis.Mode. NodePositionUpdate clamps the points to the limits held in that same tree
 * and writes them back. Execute offsets, transforms and queues the points on the Dispensing
 * instance, changing its CurrIndex, LastSegment and CurrDot. For a group line, ToObj copies edited
 * node values into the struct fields by child name and rebuilds the node captions.
 */
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        #region 曲线
        public partial struct DJ_Curve
        {
            /// <summary>
            /// Builds the editor tree: a header node captioned with the last point, then a POINT
            /// node with one child per stored point, then SPEED, SMOOTH and ENDDELAY nodes in that
            /// order. The child order under each point is fixed by Dis.Mode, and NodePositionUpdate
            /// reads those children by index, so both methods must change together.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            /// <summary>
            /// 轉換為樹狀節點
            /// </summary>
            public TreeListNode ToNode(Dispensing Dis)
            {
                // 確保資料初始化
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                // An empty list still gets one default point, so the header can read
                // Position[Count - 1] without an index error and the tree always shows at least
                // one editable point.
                if (Position.Count == 0)
                {
                    Position.Add(new XYZABCPosition());
                }
                // The header shows only the last point, with each axis rounded to 3 decimals; for
                // example, an X of 12.34567 is shown as 12.346. The label is
                // CmdMessages.String[16] between two looked-up strings.
                TreeListNode Node = new TreeListNode(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29684), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103658), new object[]
                {
                    (zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[16] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800)),
                    Math.Round(Position[Position.Count - 1].X, 3),
                    Math.Round(Position[Position.Count - 1].Y, 3),
                    Math.Round(Position[Position.Count - 1].Z, 3)
                }), MyTreeListView.OperationType.None)
                {
                    // These flags mark the header as a movable command node that carries no data
                    // of its own; the values live in its children.
                    ImageIndex = 16,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                TreeListNode Node_X = new TreeListNode("POINT", DisLanguage.PositionMessage.String, MyTreeListView.OperationType.Dots)
                {
                    IsNotData = true
                };
                // Each point node's name and caption are formatted with its zero-based index, so
                // point 0 is the first entry of Position.
                for (int count = 0; count < Position.Count; count++)
                {
                    TreeListNode Node_N = new TreeListNode(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104088), count), string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(104044), new object[]
                    {
                        count,
                        Math.Round(Position[count].X,3),
                        Math.Round(Position[count].Y,3),
                        Math.Round(Position[count].Z,3)
                    }), MyTreeListView.OperationType.CanImport)
                    {
                        IsMove = true,
                        IsNotData = true
                    };

                    // X, Y and Z are added to every point at indexes 0, 1 and 2, each with 3
                    // decimals and the machine limits as maximum and minimum. Z uses Z_MaxDis and
                    // Z_MinDis. NodePositionUpdate later clamps against these same limits.
                    Node_N.Nodes.Add(new TreeListNode("X", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198), Position[count].X, 3, Dis.X_Max, Dis.X_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
                    Node_N.Nodes.Add(new TreeListNode("Y", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160), Position[count].Y, 3, Dis.Y_Max, Dis.Y_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
                    Node_N.Nodes.Add(new TreeListNode("Z", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266), Position[count].Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17138)));
                    // Rotary children follow only in the three table modes. TDRX adds C at index
                    // 3; TDRA adds A at 3 and C at 4; TDRAB adds A at 3, B at 4 and C at 5. Any
                    // other mode leaves the point with only X, Y and Z. C is bounded to 0 through
                    // 359.999 instead of by machine limits.
                    switch (Dis.Mode)
                    {
                        case TableMode.TDRX:
                            {
                                Node_N.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), Position[count].C, 3, 359.999, 0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                            }
                            break;
                        case TableMode.TDRA:
                            {
                                Node_N.Nodes.Add(new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), Position[count].A, 3, Dis.A_Max, Dis.A_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                                Node_N.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), Position[count].C, 3, 359.999, 0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                            }
                            break;
                        case TableMode.TDRAB:
                            {
                                Node_N.Nodes.Add(new TreeListNode("A", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478), Position[count].A, 3, Dis.A_Max, Dis.A_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                                Node_N.Nodes.Add(new TreeListNode("B", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272), Position[count].B, 3, Dis.B_Max, Dis.B_Min, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                                Node_N.Nodes.Add(new TreeListNode("C", zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472), Position[count].C, 3, 359.999, 0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17200)));
                            }
                            break;
                    }
                    Node_X.Nodes.Add(Node_N);
                }
                Node.Nodes.Add(Node_X);
                // Speed is shown as 0..100 with 2 decimals. Execute treats 0 as "use the
                // default line speed".
                Node.Nodes.Add(new TreeListNode("SPEED", DisLanguage.SpeedMessage.String, Speed, 2, 100, 0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(17262)));
                // Smooth is passed as a plain bool with no range or decimals, unlike the numeric
                // nodes around it.
                Node.Nodes.Add(new TreeListNode("SMOOTH", DisLanguage.SmoothMessage.String, Smooth));
                // End delay uses 0 decimals and a range of 0 to 100000; Execute queues a delay
                // only when the value is above 0.
                Node.Nodes.Add(new TreeListNode("ENDDELAY", DisLanguage.EndDelayMessage.String, EndDelay, 0, 100000, 0, zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(92036)));
                return Node;
            }
            /// <summary>
            /// Clamps every stored point to the Maximum and Minimum of its axis nodes, writes the
            /// clamped value into both the node and Position, then refreshes each point row. Node
            /// must be the header that ToNode built for the same Dis.Mode, with at least
            /// Position.Count point nodes, because children are reached by fixed index: Nodes[0] is
            /// POINT and Nodes[count].Nodes[i] is axis i. The method is readonly, but storing
            /// through the list indexer still updates the caller's Position list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                for (int count = 0; count < Position.Count; count++)
                {
                    XYZABCPosition Position_;
                    Position_ = Position[count];
                    // A value above Maximum or below Minimum is pulled to that bound. With Maximum
                    // 500, a stored X of 520 becomes 500, while 480 stays as it is. Even an
                    // unchanged value is written back to the node.
                    if (Position_.X > Node.Nodes[0].Nodes[count].Nodes[0].Maximum)
                    {
                        Position_.X = Node.Nodes[0].Nodes[count].Nodes[0].Maximum;
                    }
                    else if (Position_.X < Node.Nodes[0].Nodes[count].Nodes[0].Minimum)
                    {
                        Position_.X = Node.Nodes[0].Nodes[count].Nodes[0].Minimum;
                    }
                    Node.Nodes[0].Nodes[count].Nodes[0].Value = Position_.X;

                    if (Position_.Y > Node.Nodes[0].Nodes[count].Nodes[1].Maximum)
                    {
                        Position_.Y = Node.Nodes[0].Nodes[count].Nodes[1].Maximum;
                    }
                    else if (Position_.Y < Node.Nodes[0].Nodes[count].Nodes[1].Minimum)
                    {
                        Position_.Y = Node.Nodes[0].Nodes[count].Nodes[1].Minimum;
                    }
                    Node.Nodes[0].Nodes[count].Nodes[1].Value = Position_.Y;

                    if (Position_.Z > Node.Nodes[0].Nodes[count].Nodes[2].Maximum)
                    {
                        Position_.Z = Node.Nodes[0].Nodes[count].Nodes[2].Maximum;
                    }
                    else if (Position_.Z < Node.Nodes[0].Nodes[count].Nodes[2].Minimum)
                    {
                        Position_.Z = Node.Nodes[0].Nodes[count].Nodes[2].Minimum;
                    }
                    Node.Nodes[0].Nodes[count].Nodes[2].Value = Position_.Z;

                    // The indexes here mirror the layout ToNode creates for each mode. C is copied
                    // without clamping in every mode, and a mode outside the three table modes
                    // updates only X, Y and Z.
                    switch (Dis.Mode)
                    {
                        case TableMode.TDRX:
                            {
                                Node.Nodes[0].Nodes[count].Nodes[3].Value = Position_.C;
                            }
                            break;
                        case TableMode.TDRA:
                            {
                                if (Position_.A > Node.Nodes[0].Nodes[count].Nodes[3].Maximum)
                                {
                                    Position_.A = Node.Nodes[0].Nodes[count].Nodes[3].Maximum;
                                }
                                else if (Position_.A < Node.Nodes[0].Nodes[count].Nodes[3].Minimum)
                                {
                                    Position_.A = Node.Nodes[0].Nodes[count].Nodes[3].Minimum;
                                }
                                Node.Nodes[0].Nodes[count].Nodes[3].Value = Position_.A;
                                Node.Nodes[0].Nodes[count].Nodes[4].Value = Position_.C;
                            }
                            break;
                        case TableMode.TDRAB:
                            {
                                if (Position_.A > Node.Nodes[0].Nodes[count].Nodes[3].Maximum)
                                {
                                    Position_.A = Node.Nodes[0].Nodes[count].Nodes[3].Maximum;
                                }
                                else if (Position_.A < Node.Nodes[0].Nodes[count].Nodes[3].Minimum)
                                {
                                    Position_.A = Node.Nodes[0].Nodes[count].Nodes[3].Minimum;
                                }
                                Node.Nodes[0].Nodes[count].Nodes[3].Value = Position_.A;

                                if (Position_.B > Node.Nodes[0].Nodes[count].Nodes[4].Maximum)
                                {
                                    Position_.B = Node.Nodes[0].Nodes[count].Nodes[4].Maximum;
                                }
                                else if (Position_.B < Node.Nodes[0].Nodes[count].Nodes[4].Minimum)
                                {
                                    Position_.B = Node.Nodes[0].Nodes[count].Nodes[4].Minimum;
                                }
                                Node.Nodes[0].Nodes[count].Nodes[4].Value = Position_.B;

                                Node.Nodes[0].Nodes[count].Nodes[5].Value = Position_.C;
                            }
                            break;
                    }
                    // Position_ is a working value, so it has to be stored back into the list for
                    // the clamped coordinates to persist.
                    Position[count] = Position_;
                    // Only the point row is refreshed. When the node is not attached to a tree
                    // view, the refresh is skipped but the values are still updated.
                    Node.TreeView?.RefreshObject(Node.Nodes[0].Nodes[count]);
                }
            }
            /// <summary>
            /// Resets the curve to an empty command. An existing list is cleared in place rather
            /// than replaced, so any other holder of the same list sees it emptied. Type 0 selects
            /// the curve path in Execute.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Init()
            {
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }
                else
                {
                    Position.Clear();
                }
                Speed = 0;
                Smooth = false;
                EndDelay = 0;
                Type = 0;
            }
            /// <summary>
            /// Converts each stored point into a machine target and queues all of them as one
            /// continuous path for command Index. For each point, in order: add the offsets,
            /// transform the result through Calculate.OperationPos with the first camera position,
            /// fill Dis.CurrDot, then append it to Dis.LastSegment and to the local list passed to
            /// Conti_Curve or Conti_SpaceArc. With no points, only Dis.CurrIndex changes.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal unsafe void Execute(int Index, Dispensing Dis)
            {
                Dis.CurrIndex = Index;
                List<DJ_Position> List_DJPosition;
                List_DJPosition = new List<DJ_Position>();
                XYZPosition XYZPo;
                XYZPo = new XYZPosition();
                XYZCPosition Res;
                Res = new XYZCPosition();

                // 確保 Position 不為 null
                if (Position == null)
                {
                    Position = new List<XYZABCPosition>();
                }

                if (Position.Count > 0)
                {
                    // LastSegment is replaced only when there are points to run. It starts with
                    // Dis.StartDot, so a three-point curve leaves four entries in
                    // LastSegment.Positions but only three in the queued list.
                    Dis.LastSegment = new EndObj(EndObj_Type.Curve);
                    Dis.LastSegment.Positions.Add(Dis.StartDot);
                    for (int count = 0; count < Position.Count; count++)
                    {
                        // Each target is the taught point plus GetOffsetX/Y and CurrOffset, in that
                        // order for every point.
                        XYZPo.X = Position[count].X + Dis.GetOffsetX() + Dis.CurrOffset.X;
                        XYZPo.Y = Position[count].Y + Dis.GetOffsetY() + Dis.CurrOffset.Y;
                        // Table modes add only ZOffset; every other mode also adds CamPos_Z.
                        // Example: Z 5, GetOffsetZ 1, CurrOffset.Z 0, ZOffset 0.5 and CamPos_Z 10
                        // give 6.5 in a table mode and 16.5 otherwise.
                        switch (Dis.Mode)
                        {
                            case TableMode.TDRX:
                            case TableMode.TDRA:
                            case TableMode.TDRAB:
                                XYZPo.Z = Position[count].Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.ZOffset;
                                break;
                            default:
                                XYZPo.Z = Position[count].Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z + Dis.ZOffset;
                                break;
                        }

                        // Res supplies the X, Y and Z used for motion and, in table modes, a C
                        // term; XYZPo is not used again for this point after this call.
                        Calculate.OperationPos(XYZPo, Dis.CCD_Pos[0], out Res);

                        Dis.CurrDot.Type = DJ_Type.MOVEDOTCAM;
                        Dis.CurrDot.Position.X = Res.X;
                        Dis.CurrDot.Position.Y = Res.Y;
                        Dis.CurrDot.Position.Z = Res.Z;
                        // A and B are taken from the stored point as taught, without offsets or
                        // the transform.
                        Dis.CurrDot.A = Position[count].A;
                        Dis.CurrDot.B = Position[count].B;
                        // In table modes the stored C and the transform's C are added and wrapped
                        // with %, so 350 plus 20 gives 370, stored as 10. C# % keeps the sign, so
                        // a sum of -10 stays -10. Other modes pass the stored C unchanged.
                        switch (Dis.Mode)
                        {
                            case TableMode.TDRX:
                            case TableMode.TDRA:
                            case TableMode.TDRAB:
                                Dis.CurrDot.C = (Position[count].C + Res.C) % 360;
                                break;
                            default:
                                Dis.CurrDot.C = Position[count].C;
                                break;
                        }

                        // For example, Speed 50 gives Vel = 50 * MaxSpeedPercent, while a Speed of
                        // 0 or below falls back to LineSpeedValue.
                        if (Speed > 0) { Dis.CurrDot.Vel = Speed * Dis.DJINIT.MaxSpeedPercent; }
                        else { Dis.CurrDot.Vel = Dis.DJINIT.LineSpeedValue; }
                        // The same MoveOffset.Num is stamped on every point of this curve.
                        Dis.CurrDot.MoveSelect = Dis.MoveOffset.Num;
                        Dis.LastSegment.Positions.Add(Dis.CurrDot);
                        List_DJPosition.Add(Dis.CurrDot);
                    }
                    // Type picks the path builder: 0 sends the points to Conti_Curve and any other
                    // value to Conti_SpaceArc. Both get the same Smooth flag and the command
                    // index.
                    if (Type == 0)
                    {
                        Dis.Conti_Curve(List_DJPosition, Smooth, (uint)Index);
                    }
                    else
                    {
                        Dis.Conti_SpaceArc(List_DJPosition, Smooth, (uint)Index);
                    }
                    // The delay is queued after the path call, so it follows the path on the same
                    // command index.
                    List_DJPosition.Clear();
                    if (EndDelay > 0)
                    {
                        Dis.BufDelay(EndDelay, (uint)Index);
                    }
                }
            }

        }
        #endregion

        #region 群組線

        public partial struct DJ_GroupLine
        {
            /// <summary>
            /// 開始座標
            /// </summary>
            public XYZABCPosition Start;
            /// <summary>
            /// 結束座標
            /// </summary>
            public XYZABCPosition End;
            /// <summary>
            /// 賦值點數
            /// </summary>
            public int ActuateNum;
            /// <summary>
            /// 點膠值
            /// </summary>
            public double Value;
            /// <summary>
            /// 延伸(前)
            /// </summary>
            public double Extend_F;
            /// <summary>
            /// 延伸(後)
            /// </summary>
            public double Extend_R;
            /// <summary>
            /// 提前移位
            /// </summary>
            public double Shift;
            /// <summary>
            /// 速度
            /// </summary>
            public double Speed;
            /// <summary>
            /// 首平滑
            /// </summary>
            public bool Smooth_F;
            /// <summary>
            /// 尾平滑
            /// </summary>
            public bool Smooth_R;
            /// <summary>
            /// 編號
            /// </summary>
            public int Num;
            /// <summary>
            /// 初始化編碼器
            /// </summary>
            public bool InitEncoder;
            /// <summary>
            /// 直線上點的數量
            /// </summary>
            public uint DotCount;
            /// <summary>
            /// Reads edited values from a group-line node back into this struct. It returns false
            /// and leaves every field untouched unless the node has the expected name and at least
            /// one child. Otherwise it calls Init first, copies each child whose name matches a
            /// known key, ignores children with other names, and returns true.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            /// <summary>
            /// 轉換為Obj
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30134) && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode ChildNode in Node.Nodes)
                    {
                        // Start and end children hold per-axis nodes that are matched by name, so
                        // their order does not matter, and a missing axis keeps whatever Init
                        // left.
                        if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4346))
                        {
                            foreach (TreeListNode ChildNode_S in ChildNode.Nodes)
                            {
                                if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198))
                                {
                                    // Each cast unboxes Value, so the node must hold exactly the
                                    // field's type: a boxed double here, a bool for the smooth and
                                    // encoder flags, an int for ActuateNum and Num, and a uint for
                                    // DotCount. A boxed value of any other type throws
                                    // InvalidCastException.
                                    Start.X = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160))
                                {
                                    Start.Y = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266))
                                {
                                    Start.Z = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478))
                                {
                                    Start.A = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272))
                                {
                                    Start.B = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472))
                                {
                                    Start.C = (double)ChildNode_S.Value;
                                }
                            }
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4444))
                        {
                            foreach (TreeListNode ChildNode_S in ChildNode.Nodes)
                            {
                                if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27198))
                                {
                                    End.X = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(27160))
                                {
                                    End.Y = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47266))
                                {
                                    End.Z = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20478))
                                {
                                    End.A = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47272))
                                {
                                    End.B = (double)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(20472))
                                {
                                    End.C = (double)ChildNode_S.Value;
                                }
                            }
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4538))
                        {
                            ActuateNum = (int)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4652))
                        {
                            Value = (double)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4760))
                        {
                            Extend_F = (double)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4880))
                        {
                            Extend_R = (double)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(4986))
                        {
                            Shift = (double)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3236))
                        {
                            Speed = (double)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105324))
                        {
                            Smooth_F = (bool)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105344))
                        {
                            Smooth_R = (bool)ChildNode.Value;
                        }
                        else if (ChildNode.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105364))
                        {
                            // This child groups three settings under one node: Num, InitEncoder
                            // and DotCount.
                            foreach (TreeListNode ChildNode_S in ChildNode.Nodes)
                            {
                                if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(5440))
                                {
                                    Num = (int)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105382))
                                {
                                    InitEncoder = (bool)ChildNode_S.Value;
                                }
                                else if (ChildNode_S.Name == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(1662))
                                {
                                    DotCount = (uint)ChildNode_S.Value;
                                }
                            }
                        }
                    }
                    // Captions are rebuilt only after all values are read, so they show the new
                    // start and end, rounded to 3 decimals and labelled with
                    // CmdMessages.String[7].
                    Node.Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(105408), new object[]
                    {
                        (zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(101924) + CmdMessages.String[7] + zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(31800)),
                        Math.Round(Start.X, 3),
                        Math.Round(Start.Y, 3),
                        Math.Round(Start.Z, 3),
                        Math.Round(End.X, 3),
                        Math.Round(End.Y, 3),
                        Math.Round(End.Z, 3),
                    });
                    // The start and end captions are written by position, Nodes[0] and Nodes[1],
                    // not by name, so those two children must be the start and end nodes even
                    // though the reading loop matched them by name.
                    Node.Nodes[0].Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103658), new object[]
                    {
                        DisLanguage.StartMessage.String,
                        Math.Round(Start.X, 3),
                        Math.Round(Start.Y, 3),
                        Math.Round(Start.Z, 3),
                    });
                    Node.Nodes[1].Text = string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(103658), new object[]
                    {
                         DisLanguage.EndMessage.String,
                        Math.Round(End.X, 3),
                        Math.Round(End.Y,3),
                        Math.Round(End.Z, 3),
                    });
                    return true;
                }
                return false;
            }
        }
        #endregion
    }
}
