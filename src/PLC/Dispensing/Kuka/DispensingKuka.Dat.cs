/*
 * Converts polyline dispensing steps between a stored point list and an editable tree of nodes,
 * and writes them out as robot path data. It also reads a second-pass arc step back from its tree
 * node. ToNode builds a tree with one child per point and six bounded axis nodes under each, and
 * NodePositionUpdate expects exactly that layout when it clamps the stored points and pushes them
 * back into the tree. OutToFile offsets and transforms each point through the camera position. It
 * then either hands start/target pairs to Factory_Path, when GTC is enabled and initialised, or
 * emits line segments through Conti_Line, and records Dis.StartDot with Dis.T_Position in
 * Dis.LastData after the last point.
 */
using System;
using System.Collections.Generic;
using MyTreeListView;
using PLC.Control.Main.Extend;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Communicate;
using PLC.Data.Main.Modbus;
using PLC.Data.Main.MotionControl;
using PLC.Data.Main.Plot;
using PLC.Data.Main.Vision;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrightIdeasSoftware;
using System.Numerics;
using PLC.Data.Main.Path;
using PLC.Control.Main.Language;
using HelixToolkit.Wpf;
using PLC.Data.Main;
using PLC.Accessaries.Main.Vision;
using PLC.Data.Main.Plot.Base;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// 多段线
        /// </summary>
        public partial struct DJ_Lines
        {
            /// <summary>
            /// 添加节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(DispensingKuka Dis)
            {
                // A null list is replaced so the count check below and the point loop can run.
                if (Position == null) Position = new List<XYZABCPosition>();
                // Guarantees that Position[Position.Count - 1] below is a valid index; this adds a
                // default point to the stored list itself, so an empty polyline gains a point just
                // by being displayed.
                if (Position.Count == 0) Position.Add(new XYZABCPosition());
                // The header text shows the last point's X, Y and Z rounded to two decimals, so a
                // last point at X = 10.456 appears as 10.46.
                var MainNode = new TreeListNode(EncodedStrings.Get(11454), string.Format(EncodedStrings.Get(68092), EncodedStrings.Get(63286) + CmdMessages.String[6] + EncodedStrings.Get(12704), Math.Round(Position[Position.Count - 1].X, 2),
                    Math.Round(Position[Position.Count - 1].Y, 2), Math.Round(Position[Position.Count - 1].Z, 2)), OperationType.None)
                { ImageIndex = 6, IsCommand = true, IsNotData = true, IsMove = true };
                // Container for the per-point nodes; it becomes child 0 of the main node, which is
                // the index NodePositionUpdate relies on.
                var OtherNode = new TreeListNode(EncodedStrings.Get(11194), new Message(EncodedStrings.Get(69074), EncodedStrings.Get(11194), EncodedStrings.Get(69084),
                    EncodedStrings.Get(69096), EncodedStrings.Get(69108)).String, OperationType.Dots);
                for (int i = 0; i < Position.Count; i++)
                {
                    // Each point node holds its six axis values in a fixed order (X, Y, Z, A, B, C
                    // at child indices 0 to 5), each with two decimals and a min/max taken from
                    // the dispenser's axis limits.
                    var itemnode = new TreeListNode(string.Format(EncodedStrings.Get(69124), i), string.Format(EncodedStrings.Get(69030), i, Math.Round(Position[i].X, 2), Math.Round(Position[i].Y, 2), Math.Round(Position[i].Z, 2)), OperationType.CanImport)
                    { IsMove = true, IsNotData = true };
                    //X , Y , Z , A , B , C
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(8766), EncodedStrings.Get(8766), Position[i].X, 2, Dis.X_Max, Dis.X_Min, EncodedStrings.Get(3438)));
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(8728), EncodedStrings.Get(8728), Position[i].Y, 2, Dis.Y_Max, Dis.Y_Min, EncodedStrings.Get(3438)));
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(25754), EncodedStrings.Get(25754), Position[i].Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, EncodedStrings.Get(3438)));
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(25760), EncodedStrings.Get(25760), Position[i].A, 2, Dis.A_Max, Dis.A_Min, EncodedStrings.Get(25766)));
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(25776), EncodedStrings.Get(25776), Position[i].B, 2, Dis.B_Max, Dis.B_Min, EncodedStrings.Get(25766)));
                    // C is bounded to 0..360 here, while the other axes take their limits from
                    // Dis.
                    itemnode.Nodes.Add(new TreeListNode(EncodedStrings.Get(8722), EncodedStrings.Get(8722), Position[i].C, 2, 360, 0, EncodedStrings.Get(25766)));
                    OtherNode.Nodes.Add(itemnode);
                }
                // Added first, before Speed, EndDelay and LeadOffset, so the point container stays
                // at Nodes[0].
                MainNode.Nodes.Add(OtherNode);
                //速度 Speed
                MainNode.Nodes.Add(new TreeListNode(EncodedStrings.Get(3390), new Message(EncodedStrings.Get(3042), EncodedStrings.Get(3390), EncodedStrings.Get(3102),
                    EncodedStrings.Get(3172), EncodedStrings.Get(3286)).String, Speed, 2, 1000, 0, EncodedStrings.Get(63390)));
                //结束延时 Time
                MainNode.Nodes.Add(new TreeListNode(EncodedStrings.Get(68072), new Message(EncodedStrings.Get(69140), EncodedStrings.Get(69152), EncodedStrings.Get(69168), EncodedStrings.Get(69180),
                    EncodedStrings.Get(69192)).String, EndDelay, 0, 100000, 0, EncodedStrings.Get(58666)));
                //前置量 Lead
                MainNode.Nodes.Add(new TreeListNode(EncodedStrings.Get(68886), new Message(EncodedStrings.Get(68910), EncodedStrings.Get(68886), EncodedStrings.Get(68924), EncodedStrings.Get(68944), EncodedStrings.Get(68964))
                    .String, LeadOffset, 0, 1000, -1000, EncodedStrings.Get(58666)));


                return MainNode;
            }
            /// <summary>
            /// nodeupdate
            /// </summary>
            /// <param name="Node"></param>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public readonly void NodePositionUpdate(TreeListNode Node)
            {
                // Walks the stored points by index and assumes Node.Nodes[0].Nodes[i] is point i
                // as built by ToNode; the tree must have at least as many point nodes as Position
                // has entries.
                for (int i = 0; i < Position.Count; i++)
                {
                    XYZABCPosition pos = Position[i];
                    #region XYZ
                    // Each axis is clamped to its node's Minimum..Maximum before being written
                    // back, e.g. X = 1200 with a node range of 0..1000 becomes 1000 in both the
                    // list and the node.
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
                    #endregion
                    #region ABC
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
                    // C is copied without clamping, even though its node carries a 0..360 range.
                    Node.Nodes[0].Nodes[i].Nodes[5].Value = pos.C;
                    #endregion
                    // The method is readonly, but Position is a list reference, so writing the
                    // clamped copy back into the list still changes the stored points.
                    Position[i] = pos;

                    (Node.TreeView as ObjectListView)?.RefreshObject(Node.Nodes[0].Nodes[i]);
                }
            }
            /// <summary>
            /// 初始化
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Creates the list if it is null, then empties it and zeroes the scalar settings.
                if (Position == null)
                    Position = new List<XYZABCPosition>();
                Position.Clear();
                Speed = 0;
                EndDelay = 0;
                LeadOffset = 0;
            }
            /// <summary>
            /// 输出到文件
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="FileType"></param>
            /// <param name="i"></param>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe void OutToFile(DispensingKuka Dis, FileType FileType, int i)
            {
                // For .Dis output the step's segment is opened with a header line carrying the
                // step index i, and closed by the line added at the end; the two lines are written
                // even when there are no points.
                if (FileType == FileType.Dis)
                    Dis.listMsgDat.Add(string.Format(EncodedStrings.Get(69202), i));

                // Reused across every point, so RealPos holds only the most recent transformed
                // position.
                XYZPosition detaPosi = new XYZPosition(), RealPos = new XYZPosition();

                if (Position == null)
                    Position = new List<XYZABCPosition>();
                // GTC output is used only when it is both enabled and initialised; otherwise every
                // point goes through Conti_Line.
                if (Dis.GTC_EN && Dis.DJINIT.IsInitGTC)
                {
                    var StartDot = new DJ_Position();
                    var OffsetDot = new DJ_Position();
                    if (Position.Count > 0)
                        for (int x = 0; x < Position.Count; x++)
                        {
                            #region 起点与下一个的起点相等
                            // The start is copied again from Dis.StartDot on every iteration, so
                            // each point is passed to Factory_Path as a separate start-to-target
                            // pair from the same start.
                            StartDot.Position.X = Dis.StartDot.Position.X;
                            StartDot.Position.Y = Dis.StartDot.Position.Y;
                            StartDot.Position.Z = Dis.StartDot.Position.Z;
                            StartDot.A = Dis.StartDot.A;
                            StartDot.B = Dis.StartDot.B;
                            StartDot.C = Dis.StartDot.C;
                            #endregion
                            #region 偏移量
                            // The point's coordinates plus the operation offsets on each axis; A,
                            // B and C are not offset.
                            detaPosi.X = Position[x].X + Dis.OperationX;
                            detaPosi.Y = Position[x].Y + Dis.OperationY;
                            detaPosi.Z = Position[x].Z + Dis.OperationZ;
                            #endregion
                            //Ta旋转矩阵偏移量
                            Calculate.OperationPos(detaPosi, *Dis.CCD_Pos, ref RealPos, new XYPosition());
                            // RealPos now holds the point after Calculate.OperationPos has applied
                            // the camera position pointed to by Dis.CCD_Pos; dereferencing that
                            // pointer is why the method is unsafe.
                            OffsetDot.Position.X = RealPos.X;
                            OffsetDot.Position.Y = RealPos.Y;
                            OffsetDot.Position.Z = RealPos.Z;
                            OffsetDot.A = Position[x].A;
                            OffsetDot.B = Position[x].B;
                            OffsetDot.C = Position[x].C;
                            // The motion selection comes from Dis.MoveOffset.Num for every point.
                            OffsetDot.MoveSelect = Dis.MoveOffset.Num;
                            OffsetDot.Type = DJ_Type.多段线;
                            Dis.T_Position.Type = DJ_Type.多段线;
                            // A Speed of zero or less falls back to the configured line speed.
                            if (Speed > 0)
                                OffsetDot.Vel = Speed;
                            else
                                OffsetDot.Vel = Dis.DJINIT.LineSpeed;
                            // Only type, velocity and move selection are copied into
                            // Dis.T_Position in this branch; its coordinates are not set here.
                            Dis.T_Position.Vel = OffsetDot.Vel;
                            Dis.T_Position.MoveSelect = OffsetDot.MoveSelect;
                            // The final argument is true only for the last point, so Factory_Path
                            // can treat the end of the polyline differently from the intermediate
                            // points.
                            DispensingKuka.Factory_Path(i, Dis, FileType, StartDot, OffsetDot, EndDelay, LeadOffset, x == Position.Count - 1);
                            //最后一个点重新赋值
                            if (x == Position.Count - 1)
                                Dis.LastData = new Binding_DatGroup(Dis.StartDot, Dis.T_Position);
                        }
                }
                else
                {
                    // With no points nothing is emitted and Dis.T_Position and Dis.LastData keep
                    // their earlier values.
                    if (Position.Count > 0)
                        for (int m = 0; m < Position.Count; m++)
                        {
                            // Same offset and camera transform as the GTC branch, but the result
                            // is written straight into Dis.T_Position, which Conti_Line then
                            // receives.
                            detaPosi.X = Position[m].X + Dis.OperationX;
                            detaPosi.Y = Position[m].Y + Dis.OperationY;
                            detaPosi.Z = Position[m].Z + Dis.OperationZ;
                            Calculate.OperationPos(detaPosi, *Dis.CCD_Pos, ref RealPos, new XYPosition());
                            Dis.T_Position.Type = DJ_Type.多段线;
                            Dis.T_Position.Position.X = RealPos.X;
                            Dis.T_Position.Position.Y = RealPos.Y;
                            Dis.T_Position.Position.Z = RealPos.Z;
                            Dis.T_Position.A = Position[m].A;
                            Dis.T_Position.B = Position[m].B;
                            Dis.T_Position.C = Position[m].C;
                            if (Speed > 0)
                                Dis.T_Position.Vel = Speed;
                            else
                                Dis.T_Position.Vel = Dis.DJINIT.LineSpeed;
                            Dis.T_Position.MoveSelect = Dis.MoveOffset.Num;
                            // Only the last point gets the configured end delay, and LastData is
                            // recorded before that final segment is written.
                            if (m == Position.Count - 1)
                            {
                                Dis.LastData = new Binding_DatGroup(Dis.StartDot, Dis.T_Position);
                                // The flag is true only when valves exist and are enabled, the
                                // output is .Dis, and the next continuous object after index i is
                                // a DJ_End. For example, with i = 3 it needs Continue_Obj.Count of
                                // at least 5 and Continue_Obj[4] to be DJ_End.
                                Dis.Conti_Line(i, Dis.T_Position, EndDelay, FileType,
                                    Dis.Valve.Count > 0 && Dis.ValveEN && FileType == FileType.Dis && Dis.Continue_Obj.Count > i + 1 && Dis.Continue_Obj[i + 1] is DJ_End, Dis.DJINIT.Lead + LeadOffset);
                            }
                            else
                            {
                                // Intermediate points get zero delay and a false flag, while the
                                // lead is the global lead plus this step's offset.
                                Dis.Conti_Line(i, Dis.T_Position, 0, FileType, false, Dis.DJINIT.Lead + LeadOffset);
                            }
                        }
                }
                // Closes the segment opened at the start of the method for .Dis output.
                if (FileType == FileType.Dis)
                    Dis.listMsgDat.Add(EncodedStrings.Get(25782));
            }
        }
        /// <summary>
        /// 圆弧第二遍
        /// </summary>
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// X
            /// </summary>
            public double X;
            /// <summary>
            /// Y
            /// </summary>
            public double Y;
            /// <summary>
            /// Z
            /// </summary>
            public double Z;
            /// <summary>
            /// A
            /// </summary>
            public double A;
            /// <summary>
            /// B
            /// </summary>
            public double B;
            /// <summary>
            /// C
            /// </summary>
            public double C;
            /// <summary>
            /// 实际位置
            /// </summary>
            public XYZPosition Pass;
            /// <summary>
            /// 速度
            /// </summary>
            public double Speed;
            /// <summary>
            /// 结束延时
            /// </summary>
            public int EndDelay;
            /// <summary>
            /// 前置量
            /// </summary>
            public int LeadOffset;
            /// <summary>
            /// nodetoobj
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Accepts only a node with the expected name and at least one child. Any other
                // node returns false and leaves the fields untouched.
                if (Node.Name == EncodedStrings.Get(11258) && Node.Nodes.Count > 0)
                {
                    // Init runs first, so any field whose child node is missing keeps what Init
                    // leaves rather than its previous value.
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        string name = item.Name;
                        // Children are matched by name rather than position, so their order does
                        // not matter and unknown names are ignored.
                        if (name == EncodedStrings.Get(8766))
                            X = (double)item.Value;
                        else if (name == EncodedStrings.Get(8728))
                            Y = (double)item.Value;
                        else if (name == EncodedStrings.Get(25754))
                            Z = (double)item.Value;
                        else if (name == EncodedStrings.Get(25760))
                            A = (double)item.Value;
                        else if (name == EncodedStrings.Get(25776))
                            B = (double)item.Value;
                        else if (name == EncodedStrings.Get(8722))
                            C = (double)item.Value;
                        else if (name == EncodedStrings.Get(11246))
                        {
                            // The nested node supplies the Pass coordinates and is read by
                            // sub-child name in the same way.
                            foreach (TreeListNode item1 in item.Nodes)
                            {
                                string subName = item1.Name;
                                if (subName == EncodedStrings.Get(8766))
                                    Pass.X = (double)item1.Value;
                                else if (subName == EncodedStrings.Get(8728))
                                    Pass.Y = (double)item1.Value;
                                else if (subName == EncodedStrings.Get(25754))
                                    Pass.Z = (double)item1.Value;
                            }
                        }
                        else if (name == EncodedStrings.Get(3390))
                            Speed = (double)item.Value;
                        else if (name == EncodedStrings.Get(68072))
                            EndDelay = (int)item.Value;
                        else if (name == EncodedStrings.Get(68886))
                            LeadOffset = (int)item.Value;
                    }
                    // Refreshes the node's header with the new X, Y and Z rounded to two decimals.
                    Node.Text = string.Format(EncodedStrings.Get(68092), EncodedStrings.Get(63286) + CmdMessages.String[10] + EncodedStrings.Get(12704), Math.Round(X, 2), Math.Round(Y, 2), Math.Round(Z, 2));
                    // Assumes the Pass node is the seventh child (index 6), unlike the name-based
                    // reading above, so a node with fewer children throws here.
                    Node.Nodes[6].Text = string.Format(EncodedStrings.Get(68092), new Message(EncodedStrings.Get(69240), EncodedStrings.Get(11246), EncodedStrings.Get(69250), EncodedStrings.Get(69260),
                        EncodedStrings.Get(69272)).String, Math.Round(Pass.X, 2), Math.Round(Pass.Y, 2), Math.Round(Pass.Z, 2));
                    // True tells the caller that the fields and the node texts were updated.
                    return true;
                }
                return false;
            }
        }
    }
}
