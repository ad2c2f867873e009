/*
 * Builds the editable tree view of a three-point arc step, keeps edited arc values inside the
 * limits held on that tree, resets an arc to defaults, turns an arc into motion commands, and
 * reads a curve step back from its tree node. ToNode fixes the child order: six axis nodes at
 * indexes 0–5, the pass-point group at index 6, then speed, delay and lead offset.
 * NodePositionUpdate depends on exactly that order. ToProgram reads the start pose from
 * Dis.StartDot and writes Dis.CurrentDot, Dis.LastEndObj and Dis.ProgramLines. It also hands each
 * segment to Conti_Helix_Pass, Conti_Line or SubdivideLine, and clears Dis.DJINIT.DotSkip whenever
 * it subdivides an arc. DJ_Curve.ToObj walks a curve node's children by name to rebuild its point
 * list and settings, then rewrites the node captions.
 */
namespace PLC.Dispensing.Kuka
{
    using System;
    using System.Numerics;
    using System.Collections.Generic;
    using System.Windows.Media.Media3D;
    using BrightIdeasSoftware;
    using PLC.Data.Main.BaseStructure;
    using PLC.Data.Main;
    using PLC.Dispensing.Main;
    using PLC.Control.Main.Language;
    using System.Runtime.CompilerServices;

    //KUKA点胶程序包
    public partial class DispensingKuka
    {
        /// <summary>
        /// 弧线轨迹点
        /// </summary>
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// 转换节点
            /// </summary>
            /// <param name="Dis"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                //圆弧点
                TreeListNode RootNode = new TreeListNode(
                    Val.Name_3,
                    string.Format(Val.FormatString_3,
                        Language.Val.String[13] + CmdMessages.String[10] + Language.Val.String[12],
                        Math.Round(this.X, 2),
                        Math.Round(this.Y, 2),
                        Math.Round(this.Z, 2)),
                    MyTreeListView.OperationType.CanImport)
                { ImageIndex = 10, IsCommand = true, IsNotData = true, IsMove = true };
                //X 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_4, Val.Name_4, this.X, 2, Dis.X_Max, Dis.X_Min, Val.Name_5));
                //Y 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_6, Val.Name_6, this.Y, 2, Dis.Y_Max, Dis.Y_Min, Val.Name_5));
                //Z 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_7, Val.Name_7, this.Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, Val.Name_5));
                //A 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_8, Val.Name_8, this.A, 2, Dis.A_Max, Dis.A_Min, Val.Name_9));
                //B 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_10, Val.Name_10, this.B, 2, Dis.B_Max, Dis.B_Min, Val.Name_9));
                //C 轴
                RootNode.Nodes.Add(new TreeListNode(Val.Name_11, Val.Name_11, this.C, 2, 360.0, 0.0, Val.Name_9));
                //过渡点
                TreeListNode Node3 = new TreeListNode(Val.Name_12, string.Format(Val.FormatString_3,Language.Val.String[0],Math.Round(this.Pass.X, 2), Math.Round(this.Pass.Y, 2), Math.Round(this.Pass.Z, 2))
                ,MyTreeListView.OperationType.CanImport){ IsNotData = true };
                // The pass point's X, Y and Z are children of their own group node, not of
                // RootNode, so NodePositionUpdate reaches them as Nodes[6].Nodes[0..2].
                Node3.Nodes.Add(new TreeListNode(Val.Name_4, Val.Name_4, this.Pass.X, 2, Dis.X_Max, Dis.X_Min, Val.Name_5));
                Node3.Nodes.Add(new TreeListNode(Val.Name_6, Val.Name_6, this.Pass.Y, 2, Dis.Y_Max, Dis.Y_Min, Val.Name_5));
                Node3.Nodes.Add(new TreeListNode(Val.Name_7, Val.Name_7, this.Pass.Z, 2, Dis.Z_Max, Dis.Z_Min, Val.Name_5));
                // The pass-point group is added as the seventh child (index 6), after the six axis
                // nodes. Inserting or reordering children before it would make NodePositionUpdate
                // clamp against the wrong limits.
                RootNode.Nodes.Add(Node3);
                //速度
                RootNode.Nodes.Add(new TreeListNode(Val.Name_13, Language.Val.String[37], this.Speed, 2, 1000.0, 0.0, Val.Name_14));
                //延时
                RootNode.Nodes.Add(new TreeListNode(Val.Name_15, Language.Val.String[38], this.EndDelay, 0, 100000.0, 0.0, Val.Name_16));
                // LeadOffset is shown as a whole number between -1000 and 1000 with no decimals.
                // That matches the integer cast used when a curve reads it back in ToObj.
                RootNode.Nodes.Add(new TreeListNode(Val.Name_17, Language.Val.String[10], (int)this.LeadOffset, 0, 1000.0, -1000.0, Val.Name_16));
                // The caller owns the returned tree. Arc values are only copied into it, so later
                // edits to the tree reach this struct only through whatever reads the nodes back.
                return RootNode;
            }

            /// <summary>
            /// 当节点数值变更时，会更新显示内容（最大值、最小值及位置）
            /// </summary>
            /// <param name="Node"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Clamps X to the limits stored on child 0, which ToNode took from Dis.X_Max and
                // Dis.X_Min. For example, with a maximum of 500 and X = 620, X becomes 500 and the
                // node shows 500. At most one bound is applied per axis because of the else-if.
                if (X > Node.Nodes[0].Maximum)
                {
                    X = Node.Nodes[0].Maximum;
                }
                else if (X < Node.Nodes[0].Minimum)
                {
                    X = Node.Nodes[0].Minimum;
                }
                // Writes the clamped value back so the displayed value and the struct agree even
                // when no clamping happened.
                Node.Nodes[0].Value = X;
                // Y follows the same clamp-and-write-back pattern against child 1. Z, A and B use
                // children 2, 3 and 4 in turn.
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
                //C轴不限位，直接回写
                Node.Nodes[5].Value = C;
                // The pass point is clamped against the three children of the group at index 6,
                // using the same pattern as the axes.
                if (this.Pass.X > Node.Nodes[6].Nodes[0].Maximum)
                {
                    this.Pass.X = Node.Nodes[6].Nodes[0].Maximum;
                }
                else if (this.Pass.X < Node.Nodes[6].Nodes[0].Minimum)
                {
                    this.Pass.X = Node.Nodes[6].Nodes[0].Minimum;
                }
                Node.Nodes[6].Nodes[0].Value = this.Pass.X;
                if (this.Pass.Y > Node.Nodes[6].Nodes[1].Maximum)
                {
                    this.Pass.Y = Node.Nodes[6].Nodes[1].Maximum;
                }
                else if (this.Pass.Y < Node.Nodes[6].Nodes[1].Minimum)
                {
                    this.Pass.Y = Node.Nodes[6].Nodes[1].Minimum;
                }
                Node.Nodes[6].Nodes[1].Value = this.Pass.Y;
                if (this.Pass.Z > Node.Nodes[6].Nodes[2].Maximum)
                {
                    this.Pass.Z = Node.Nodes[6].Nodes[2].Maximum;
                }
                else if (this.Pass.Z < Node.Nodes[6].Nodes[2].Minimum)
                {
                    this.Pass.Z = Node.Nodes[6].Nodes[2].Minimum;
                }
                Node.Nodes[6].Nodes[2].Value = this.Pass.Z;
                // The refresh only happens when the node is attached to a tree view. A detached
                // node is updated silently.
                Node.TreeView?.RefreshObject(Node);
            }

            /// <summary>
            /// 初始化圆弧数据
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // The end pose resets to zero on all six axes.
                X = 0.0;
                Y = 0.0;
                Z = 0.0;
                A = 0.0;
                B = 0.0;
                C = 0.0;
                // The pass point defaults to (1, 1, 0), so it does not coincide with the zeroed
                // end point.
                Pass.X = 1.0;
                Pass.Y = 1.0;
                Pass.Z = 0.0;
                // A speed of 0 makes ToProgram fall back to Dis.DJINIT.LineSpeed, and a zero
                // EndDelay and LeadOffset add nothing to the final segment.
                Speed = 0.0;
                EndDelay = 0;
                LeadOffset = 0;
            }

            /// <summary>
            /// 生成圆弧轨迹运动指令
            /// </summary>
            /// <param name="Dis"></param>
            /// <param name="Type"></param>
            /// <param name="Index"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void ToProgram(DispensingKuka Dis, FileType Type, int Index)
            {
                if (Type == FileType.Dis)
                {
                    Dis.ProgramLines.Add(string.Format(Val.FormatString_5, Index));
                }
                //下一个对象为结束点时关闭胶阀
                bool CloseValve()
                {
                    // The valve closes only when valves exist and are enabled, the output is
                    // Dis-type, and the next object in Continue_Obj is a DJ_End. The Count > Index
                    // + 1 test keeps the last object from indexing past the list. The helper is
                    // called only for the final segment.
                    return Dis.Valve.Count > 0 && Dis.ValveEN && Type == FileType.Dis && Dis.Continue_Obj.Count > Index + 1 && Dis.Continue_Obj[Index + 1] is DJ_End;
                }
                XYZPosition Target = default(XYZPosition);
                XYZPosition Result = default(XYZPosition);
                DJ_Position StartPos = default(DJ_Position);
                DJ_Position EndPos = default(DJ_Position);
                DJ_Position PassPos = default(DJ_Position);
                DJ_Position MidPos = default(DJ_Position);
                //起点
                StartPos.Type = DJ_Type.三点圆弧;
                // The arc starts from Dis.StartDot exactly as it is. Unlike the pass and end
                // points, no offsets or CCD conversion are applied to it.
                StartPos.Position.X = Dis.StartDot.Position.X;
                StartPos.Position.Y = Dis.StartDot.Position.Y;
                StartPos.Position.Z = Dis.StartDot.Position.Z;
                StartPos.A = Dis.StartDot.A;
                StartPos.B = Dis.StartDot.B;
                StartPos.C = Dis.StartDot.C;
                //过渡点
                Target.X = this.Pass.X + Dis.GetOffsetX();
                Target.Y = this.Pass.Y + Dis.GetOffsetY();
                Target.Z = this.Pass.Z + Dis.GetOffsetZ();
                Calculate.OperationPos(Target, Dis.CCD_Pos, ref Result, default(XYPosition));
                PassPos.Type = DJ_Type.三点圆弧;
                PassPos.Position.X = Result.X;
                PassPos.Position.Y = Result.Y;
                PassPos.Position.Z = Result.Z;
                PassPos.MoveSelect = Dis.MoveOffset.Num;
                //终点
                Target.X = this.X + Dis.GetOffsetX();
                Target.Y = this.Y + Dis.GetOffsetY();
                Target.Z = this.Z + Dis.GetOffsetZ();
                Calculate.OperationPos(Target, Dis.CCD_Pos, ref Result, default(XYPosition));
                EndPos.Position.X = Result.X;
                EndPos.Position.Y = Result.Y;
                EndPos.Position.Z = Result.Z;
                EndPos.A = this.A;
                EndPos.B = this.B;
                EndPos.C = this.C;
                EndPos.MoveSelect = Dis.MoveOffset.Num;
                EndPos.Type = DJ_Type.三点圆弧;
                // A positive Speed overrides the default. With Speed = 0 (the Init value), the end
                // velocity is Dis.DJINIT.LineSpeed.
                if (this.Speed > 0.0)
                {
                    EndPos.Vel = this.Speed;
                }
                else
                {
                    EndPos.Vel = Dis.DJINIT.LineSpeed;
                }
                // Velocity, type and move selection are copied to CurrentDot before any segment is
                // emitted, so every subdivided segment carries them.
                Dis.CurrentDot.Vel = EndPos.Vel;
                Dis.CurrentDot.Type = EndPos.Type;
                Dis.CurrentDot.MoveSelect = EndPos.MoveSelect;
                // The whole arc (start, pass, end) is recorded as the last end object, whichever
                // branch below produces the motion.
                Dis.LastEndObj = new EndObj(StartPos, PassPos, EndPos, EndObj_Type.Arc);
                if (Dis.GTC_EN && Dis.DJINIT.ArcSubdivide)
                {
                    if (!Circle.ArePointsCollinear(StartPos.Position, PassPos.Position, EndPos.Position, Dis.DJINIT.MinCross))
                    {
                        double Radius;
                        Vector3D Center;
                        double ArcLength, ArcAngle;
                        bool IsClockwise;
                        Circle.CalculateCircleProperties(StartPos.Position, PassPos.Position, EndPos.Position, out Radius, out Center, out ArcLength, out ArcAngle, out IsClockwise);
                        //按点距分段
                        int Count = (int)(ArcLength / (Dis.DJINIT.DotDistance * (8 - Dis.DJINIT.DotSkip))) + 1;
                        // Mixed delay mode adds one extra segment on top of the computed count.
                        if (Dis.DJINIT.IsMixDelay)
                        {
                            Count++;
                        }
                        // DotSkip is consumed here, so it affects only the arc currently being
                        // subdivided.
                        Dis.DJINIT.DotSkip = 0;
                        // Count is at least 1. It stays 1 when the arc is shorter than one divisor
                        // length and mixed delay is off, and then the else branch sends one arc
                        // through the original pass point.
                        if (Count > 1)
                        {
                            // Arc length is split evenly, and A and B are interpolated linearly,
                            // each segment adding one share of the total change.
                            double Step = ArcLength / Count;
                            double StepA = (EndPos.A - StartPos.A) / Count;
                            double StepB = (EndPos.B - StartPos.B) / Count;
                            // The C change is reduced to the shorter way round. For example, start
                            // 350 and end 10 give −340, which becomes 360 − 340 = 20, so C climbs
                            // through 360 and wraps to 10. Start 10 and end 350 give 340 − 360 =
                            // −20.
                            double StepC = EndPos.C - StartPos.C;
                            StepC %= 360.0;
                            if (Math.Abs(StepC) <= 180.0)
                            {
                                StepC /= Count;
                            }
                            else
                            {
                                StepC = (StepC > 0.0 ? StepC - 360.0 : 360.0 + StepC) / Count;
                            }
                            for (int I = 1; I <= Count; I++)
                            {
                                // Each segment's via-point sits half a step before its end. For
                                // example, with Count 4 and ArcLength 100, Step is 25, and segment
                                // 2 has its via-point at 37.5 and its end at 50 along the arc.
                                Vector3D Middle = Circle.CalculatePointOnArc(StartPos.Position, Center, Radius, IsClockwise, Step * I - Step / 2.0);
                                MidPos.Position.X = Middle.X;
                                MidPos.Position.Y = Middle.Y;
                                MidPos.Position.Z = Middle.Z;
                                Vector3D End = Circle.CalculatePointOnArc(StartPos.Position, Center, Radius, IsClockwise, Step * I);
                                Dis.CurrentDot.Position.X = End.X;
                                Dis.CurrentDot.Position.Y = End.Y;
                                Dis.CurrentDot.Position.Z = End.Z;
                                Dis.CurrentDot.A = StartPos.A + StepA * I;
                                Dis.CurrentDot.B = StartPos.B + StepB * I;
                                Dis.CurrentDot.C = StartPos.C + StepC * I;
                                // C is wrapped into one turn. C# % keeps the sign, so a negative
                                // result stays negative: start 10 with step −20 ends at −10, not
                                // 350.
                                Dis.CurrentDot.C %= 360.0;
                                // Segments before the last carry no delay and never close the
                                // valve. A near-straight segment is sent as a line because it has
                                // no usable circle.
                                if (I < Count)
                                {
                                    if (!Circle.ArePointsCollinear(Dis.StartDot.Position, MidPos.Position, Dis.CurrentDot.Position, Dis.DJINIT.MinCross))
                                    {
                                        Dis.Conti_Helix_Pass(Index, MidPos, Dis.CurrentDot, 0, Type, false, Dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                    else
                                    {
                                        Dis.Conti_Line(Index, Dis.CurrentDot, 0, Type, false, Dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                    if (Type == FileType.Dis)
                                    {
                                        // Each intermediate segment is followed by the Name_20
                                        // line in Dis output. The final segment's line is added at
                                        // 341.
                                        Dis.ProgramLines.Add(Val.Name_20);
                                    }
                                }
                                else if (!Circle.ArePointsCollinear(Dis.StartDot.Position, MidPos.Position, Dis.CurrentDot.Position, Dis.DJINIT.MinCross))
                                {
                                    // Only the last segment carries EndDelay and the valve-close
                                    // decision.
                                    Dis.Conti_Helix_Pass(Index, MidPos, Dis.CurrentDot, this.EndDelay, Type, CloseValve(), Dis.DJINIT.Lead + this.LeadOffset);
                                }
                                else
                                {
                                    Dis.Conti_Line(Index, Dis.CurrentDot, this.EndDelay, Type, CloseValve(), Dis.DJINIT.Lead + this.LeadOffset);
                                }
                            }
                        }
                        else
                        {
                            // With a single segment, CurrentDot takes the full end pose and one
                            // arc runs through the original pass point.
                            Dis.CurrentDot.Position.X = EndPos.Position.X;
                            Dis.CurrentDot.Position.Y = EndPos.Position.Y;
                            Dis.CurrentDot.Position.Z = EndPos.Position.Z;
                            Dis.CurrentDot.A = EndPos.A;
                            Dis.CurrentDot.B = EndPos.B;
                            Dis.CurrentDot.C = EndPos.C;
                            Dis.Conti_Helix_Pass(Index, PassPos, Dis.CurrentDot, this.EndDelay, Type, CloseValve(), Dis.DJINIT.Lead + this.LeadOffset);
                        }
                    }
                    else
                    {
                        // The collinear case is passed to SubdivideLine with the arc's start, end,
                        // delay and lead offset instead of an arc.
                        DispensingKuka.SubdivideLine(Index, Dis, Type, StartPos, EndPos, this.EndDelay, this.LeadOffset, true);
                    }
                }
                else if (!Circle.ArePointsCollinear(StartPos.Position, PassPos.Position, EndPos.Position, Dis.DJINIT.MinCross))
                {
                    // Without subdivision, CurrentDot takes the end pose and one arc is sent
                    // through the pass point.
                    Dis.CurrentDot.Position.X = EndPos.Position.X;
                    Dis.CurrentDot.Position.Y = EndPos.Position.Y;
                    Dis.CurrentDot.Position.Z = EndPos.Position.Z;
                    Dis.CurrentDot.A = EndPos.A;
                    Dis.CurrentDot.B = EndPos.B;
                    Dis.CurrentDot.C = EndPos.C;
                    Dis.Conti_Helix_Pass(Index, PassPos, Dis.CurrentDot, this.EndDelay, Type, CloseValve(), Dis.DJINIT.Lead + this.LeadOffset);
                }
                else
                {
                    // A collinear arc without subdivision becomes a single line. EndPos is passed
                    // directly, and CurrentDot's position is not rewritten on this path.
                    Dis.Conti_Line(Index, EndPos, this.EndDelay, Type, CloseValve(), Dis.DJINIT.Lead + this.LeadOffset);
                }
                // Every path, including SubdivideLine, ends with the trailing Name_20 line in Dis
                // output.
                if (Type == FileType.Dis)
                {
                    Dis.ProgramLines.Add(Val.Name_20);
                }
            }
        }
            
        /// <summary>
        /// 曲线
        /// </summary>
        public partial struct DJ_Curve
        {
            /// <summary>
            /// 曲线位置列表集合
            /// </summary>
            public List<XYZABCPosition> Position;
            /// <summary>
            /// 点胶速度
            /// </summary>
            public double Speed;
            /// <summary>
            /// 点胶完成后延时 (ms)
            /// </summary>
            public int EndDelay;
            /// <summary>
            /// Z轴点胶高度补偿
            /// </summary>
            /// <remarks>
            /// 正数：Z 轴向上偏移；负数：Z 轴向下偏移
            /// </remarks>
            public int LeadOffset;

            /// <summary>
            /// 将节点转换为曲线结构体
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // A default struct has a null list, so the list is created on first use before any
                // node is checked.
                if (this.Position == null)
                {
                    this.Position = new List<XYZABCPosition>();
                }
                // Only a node named Name_18 that has children is read. Any other node returns
                // false and leaves the settings unchanged.
                if ((Node.Name == Val.Name_18) && (Node.Nodes.Count > 0))
                {
                    // Existing points are dropped first, so reading the same node twice does not
                    // append duplicates.
                    this.Position.Clear();
                    this.Init();
                    foreach (TreeListNode Node2 in Node.Nodes)
                    {
                        // Children are matched by name, so their order does not matter and unknown
                        // names are ignored.
                        switch (Node2.Name)
                        {
                            case Val.Name_19:
                                // Each child of the Name_19 group is one point. Axes not found
                                // among its children keep the defaults of a new XYZABCPosition.
                                foreach (TreeListNode Node3 in Node2.Nodes)
                                {
                                    XYZABCPosition Pos = new XYZABCPosition();
                                    foreach (TreeListNode Node4 in Node3.Nodes)
                                    {
                                        switch (Node4.Name)
                                        {
                                            case Val.Name_4:
                                                Pos.X = (double)Node4.Value;
                                                break;
                                            case Val.Name_6:
                                                Pos.Y = (double)Node4.Value;
                                                break;
                                            case Val.Name_7:
                                                Pos.Z = (double)Node4.Value;
                                                break;
                                            case Val.Name_8:
                                                Pos.A = (double)Node4.Value;
                                                break;
                                            case Val.Name_10:
                                                Pos.B = (double)Node4.Value;
                                                break;
                                            case Val.Name_11:
                                                Pos.C = (double)Node4.Value;
                                                break;
                                        }
                                    }
                                    this.Position.Add(Pos);
                                }
                                break;
                            case Val.Name_13:
                                this.Speed = (double)Node2.Value;
                                break;
                            case Val.Name_15:
                                // EndDelay and LeadOffset are stored as whole numbers, matching
                                // the zero-decimal nodes built for them.
                                this.EndDelay = (int)Node2.Value;
                                break;
                            case Val.Name_17:
                                this.LeadOffset = (int)Node2.Value;
                                break;
                        }
                    }
                    // The title shows the last point, when at least one point was read
                    // here.
                    if (this.Position.Count > 0)
                    {
                        Node.Text = string.Format(Val.FormatString_3, Language.Val.String[13] + CmdMessages.String[11] + Language.Val.String[12], Math.Round(this.Position[this.Position.Count - 1].X, 2), Math.Round(this.Position[this.Position.Count - 1].Y, 2), Math.Round(this.Position[this.Position.Count - 1].Z, 2));
                    }
                    // Captions are written to the first child's children by point index. This
                    // lines up only when the Name_19 group is the first child and has one child
                    // per point read.
                    for (int I = 0; I < this.Position.Count; I++)
                    {
                        Node.Nodes[0].Nodes[I].Text = string.Format(Val.FormatString_4, I, Math.Round(this.Position[I].X, 2), Math.Round(this.Position[I].Y, 2), Math.Round(this.Position[I].Z, 2));
                    }
                    // True tells the caller the node was recognised and its values were loaded
                    // into this struct.
                    return true;
                }
                return false;
            }
        }
    }
}
