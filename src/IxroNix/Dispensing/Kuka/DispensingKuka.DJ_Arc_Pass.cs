/*
 * Turns one three-point arc move (start, pass point, end) into editor tree nodes and into motion
 * output. ToNode builds a node tree whose child order NodePositionUpdate reads by index when it
 * clamps the coordinates and writes them back. WriteCommand takes the start from dis.StartDot and
 * maps the pass and end points through the summed array offsets and the CCD pose. It then emits
 * one arc, a straight line, or a chain of short arc pieces. Shared end settings go through
 * dis.TempPosition, and Dis output also gets text markers in dis.CommandList.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
namespace IxroNix.Dispensing.Kuka
{
    using BrightIdeasSoftware;
    using IxroNix.Data.Main;
    using IxroNix.Dispensing.Main;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Media.Media3D;

    public partial class DispensingKuka
    {
        public partial struct DJ_Arc_Pass
        {
            /// <summary>
            /// Builds the editor node with ten children in a fixed order: 0–5 are X, Y, Z, A, B, C;
            /// 6 is the pass group; 7 is Speed; 8 is EndDelay; 9 is LeadOffset. NodePositionUpdate
            /// depends on these indices, so reordering them breaks it. Every numeric child gets a
            /// max/min pair from the limits on Dis, except C, which is fixed to 0–359.999.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Header text is the message plus "X:" inside brackets, followed by X rounded to
                // two places; for example, X = 12.345 shows as "(…X:)12.35".
                TreeListNode node = new TreeListNode("DJ Arc", string.Format("({0}){1}", new object[] { CmdMessages.String[10] + "X:", Math.Round(this.X, 2), Math.Round(this.Y, 2), Math.Round(this.Z, 2) }), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 10,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                node.Nodes.Add(new TreeListNode("X", "X", this.X, 2, Dis.X_Max, Dis.X_Min, "X轴:"));
                node.Nodes.Add(new TreeListNode("Y", "Y", this.Y, 2, Dis.Y_Max, Dis.Y_Min, "X轴:"));
                node.Nodes.Add(new TreeListNode("Z", "Z", this.Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, "X轴:"));
                node.Nodes.Add(new TreeListNode("A", "A", this.A, 2, Dis.A_Max, Dis.A_Min, "角度:"));
                node.Nodes.Add(new TreeListNode("B", "B", this.B, 2, Dis.B_Max, Dis.B_Min, "角度:"));
                node.Nodes.Add(new TreeListNode("C", "C", this.C, 2, 359.999, 0.0, "角度:"));
                // The pass group's text lists the pass X, Y and Z, each rounded and followed by
                // the PassMessage string. Its three children are read back as
                // Nodes[6].Nodes[0..2].
                TreeListNode child = new TreeListNode("wAiwrQ_d", string.Format("X:{1}{0} Y:{2}{0} Z:{3}{0}", DisLanguage.PassMessage.String, Math.Round(this.Pass.X, 2), Math.Round(this.Pass.Y, 2), Math.Round(this.Pass.Z, 2)), MyTreeListView.OperationType.CanImport)
                {
                    IsNotData = true
                };
                child.Nodes.Add(new TreeListNode("X", "X", this.Pass.X, 2, Dis.X_Max, Dis.X_Min, "X轴:"));
                child.Nodes.Add(new TreeListNode("Y", "Y", this.Pass.Y, 2, Dis.Y_Max, Dis.Y_Min, "X轴:"));
                child.Nodes.Add(new TreeListNode("Z", "Z", this.Pass.Z, 2, Dis.Z_Max, Dis.Z_Min, "X轴:"));
                node.Nodes.Add(child);
                // A Speed of 0 is allowed, because WriteCommand then falls back to
                // DJINIT.LineSpeed.
                node.Nodes.Add(new TreeListNode("Speed", DisLanguage.SpeedMessage.String, this.Speed, 2, 1000.0, 0.0, "速度："));
                node.Nodes.Add(new TreeListNode("EndDelay", DisLanguage.EndDelayMessage.String, this.EndDelay, 0, 100000.0, 0.0, "时间:"));
                node.Nodes.Add(new TreeListNode("LeadOffset", DisLanguage.LeadOffsetMessage.String, this.LeadOffset, 0, 1000.0, -1000.0, "时间:"));
                return node;
            }

            /// <summary>
            /// Pulls each coordinate into its node's Minimum–Maximum range and stores the result
            /// both in this struct and in the node. For example, X = 520 with a node Maximum of 500
            /// becomes 500 in both places. The pass point is clamped against the children of
            /// Nodes[6].
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                if (this.X > Node.Nodes[0].Maximum)
                {
                    this.X = Node.Nodes[0].Maximum;
                }
                else if (this.X < Node.Nodes[0].Minimum)
                {
                    this.X = Node.Nodes[0].Minimum;
                }
                Node.Nodes[0].Value = this.X;
                if (this.Y > Node.Nodes[1].Maximum)
                {
                    this.Y = Node.Nodes[1].Maximum;
                }
                else if (this.Y < Node.Nodes[1].Minimum)
                {
                    this.Y = Node.Nodes[1].Minimum;
                }
                Node.Nodes[1].Value = this.Y;
                if (this.Z > Node.Nodes[2].Maximum)
                {
                    this.Z = Node.Nodes[2].Maximum;
                }
                else if (this.Z < Node.Nodes[2].Minimum)
                {
                    this.Z = Node.Nodes[2].Minimum;
                }
                Node.Nodes[2].Value = this.Z;
                if (this.A > Node.Nodes[3].Maximum)
                {
                    this.A = Node.Nodes[3].Maximum;
                }
                else if (this.A < Node.Nodes[3].Minimum)
                {
                    this.A = Node.Nodes[3].Minimum;
                }
                Node.Nodes[3].Value = this.A;
                if (this.B > Node.Nodes[4].Maximum)
                {
                    this.B = Node.Nodes[4].Maximum;
                }
                else if (this.B < Node.Nodes[4].Minimum)
                {
                    this.B = Node.Nodes[4].Minimum;
                }
                Node.Nodes[4].Value = this.B;
                // C is copied to its node without clamping.
                Node.Nodes[5].Value = this.C;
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
                // Only a node attached to a view has a TreeView to refresh; a detached node is
                // updated silently.
                if (Node.TreeView != null)
                {
                    Node.TreeView.RefreshObject(Node);
                }
            }

            /// <summary>
            /// Resets every value to zero, except the pass point's X and Y, which start at 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                this.X = 0.0;
                this.Y = 0.0;
                this.Z = 0.0;
                this.A = 0.0;
                this.B = 0.0;
                this.C = 0.0;
                this.Pass.X = 1.0;
                this.Pass.Y = 1.0;
                this.Pass.Z = 0.0;
                this.Speed = 0.0;
                this.EndDelay = 0;
                this.LeadOffset = 0;
            }

            /// <summary>
            /// Emits the motion for the item at position index. The branch depends on dis.GTC_EN
            /// with DJINIT.IsActuate, and on whether start, pass and end are collinear within
            /// DJINIT.MinCross. The method is unsafe because it dereferences the dis.CCD_Pos
            /// pointer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe readonly void WriteCommand(DispensingKuka dis, DispensingKuka.FileType fileType, int index)
            {
                if (fileType == FileType.Dis)
                {
                    // For Dis output, the motion is bracketed by a "move n<index>" marker here and
                    // a "C_DIS" marker at the end of the method.
                    dis.CommandList.Add(string.Format("move n{0}", index));
                }
                BaseStructure.XYZPosition to = new BaseStructure.XYZPosition();
                BaseStructure.XYZPosition to2 = new BaseStructure.XYZPosition();
                // from is the start point copied from dis.StartDot, from3 the pass point, from2
                // the end point, and from4 the via point of each arc piece.
                DJ_Position from = new DJ_Position();
                DJ_Position from2 = new DJ_Position();
                DJ_Position from3 = new DJ_Position();
                DJ_Position from4 = new DJ_Position();
                from.Type = DJ_Type.三点圆弧;
                from.Position.X = dis.StartDot.Position.X;
                from.Position.Y = dis.StartDot.Position.Y;
                from.Position.Z = dis.StartDot.Position.Z;
                from.A = dis.StartDot.A;
                from.B = dis.StartDot.B;
                from.C = dis.StartDot.C;
                // The pass point plus the summed array offsets is mapped through the CCD pose into
                // to2. from3 must copy to2 before the end point reuses to and to2 below, because
                // the second OperationPos overwrites to2.
                to.X = this.Pass.X + dis.SumArrayOffsetX();
                to.Y = this.Pass.Y + dis.SumArrayOffsetY();
                to.Z = this.Pass.Z + dis.SumArrayOffsetZ();
                Calculate.OperationPos(to, *dis.CCD_Pos, ref to2, new BaseStructure.XYPosition());
                from3.Type = DJ_Type.三点圆弧;
                from3.Position.X = to2.X;
                from3.Position.Y = to2.Y;
                from3.Position.Z = to2.Z;
                from3.MoveSelect = dis.MoveOffset.Num;
                to.X = this.X + dis.SumArrayOffsetX();
                to.Y = this.Y + dis.SumArrayOffsetY();
                to.Z = this.Z + dis.SumArrayOffsetZ();
                Calculate.OperationPos(to, *dis.CCD_Pos, ref to2, new BaseStructure.XYPosition());
                from2.Position.X = to2.X;
                from2.Position.Y = to2.Y;
                from2.Position.Z = to2.Z;
                from2.A = this.A;
                from2.B = this.B;
                from2.C = this.C;
                from2.MoveSelect = dis.MoveOffset.Num;
                from2.Type = DJ_Type.三点圆弧;
                // A Speed of zero or below means the default DJINIT.LineSpeed is used.
                if (this.Speed > 0.0)
                {
                    from2.Vel = this.Speed;
                }
                else
                {
                    from2.Vel = dis.DJINIT.LineSpeed;
                }
                // TempPosition keeps the end speed, type and MoveSelect shared by every piece written
                // below.
                dis.TempPosition.Vel = from2.Vel;
                dis.TempPosition.Type = from2.Type;
                dis.TempPosition.MoveSelect = from2.MoveSelect;
                // EndObj records the whole arc as start, pass and end, before any splitting
                // happens.
                dis.EndObj = new TrajectorySegment(from, from3, from2, DispensingKuka.EndObj_Type.Arc);
                if (dis.GTC_EN && dis.DJINIT.IsActuate)
                {
                    if (!Circle.ArePointsCollinear(from.Position, from3.Position, from2.Position, dis.DJINIT.MinCross))
                    {
                        double num;
                        Vector3D vectord;
                        double num2;
                        double num3;
                        bool flag;
                        Circle.CalculateCircleProperties(from.Position, from3.Position, from2.Position, out num, out vectord, out num2, out num3, out flag);
                        // Sets the piece count. For example, num2 = 100, DotDistance = 2 and
                        // ActuateIndex = 3 give a divisor of 2 × 5 = 10, so (int)10 + 1 = 11
                        // pieces. A larger ActuateIndex means shorter pieces.
                        int num4 = (int)(num2 / (dis.DJINIT.DotDistance * (8 - dis.DJINIT.ActuateIndex))) + 1;
                        // Clearing ActuateIndex makes the next call divide by the full 8 ×
                        // DotDistance, unless ActuateIndex is set again.
                        dis.DJINIT.ActuateIndex = 0;
                        if (num4 > 1)
                        {
                            // num2 is split into num4 equal steps of num5, and A and B change by
                            // equal steps from start to end.
                            double num5 = num2 / num4;
                            double num6 = (from2.A - from.A) / num4;
                            double num7 = (from2.B - from.B) / num4;
                            // C turns the shorter way around. For example, from 350 to 10 gives a
                            // difference of −340, which becomes +20 and is spread over num4 pieces
                            // instead of −340.
                            double num8 = from2.C - from.C;
                            num8 %= 360.0;
                            if (Math.Abs(num8) <= 180.0)
                            {
                                num8 /= num4;
                            }
                            else if (num8 > 0.0)
                            {
                                num8 = (num8 - 360.0) / num4;
                            }
                            else
                            {
                                num8 = (360.0 + num8) / num4;
                            }
                            for (int i = 1; i <= num4; i++)
                            {
                                // Piece i uses the middle of its step as the via point and the end
                                // of its step as the target. For example, with num5 = 10 and i =
                                // 3, the via value is 25 and the target value is 30.
                                double num9 = (num5 * i) - (num5 / 2.0);
                                Vector3D vectord2 = Circle.CalculatePointOnArc(from.Position, vectord, num, flag, num9);
                                from4.Position.X = vectord2.X;
                                from4.Position.Y = vectord2.Y;
                                from4.Position.Z = vectord2.Z;
                                num9 = num5 * i;
                                vectord2 = Circle.CalculatePointOnArc(from.Position, vectord, num, flag, num9);
                                dis.TempPosition.Position.X = vectord2.X;
                                dis.TempPosition.Position.Y = vectord2.Y;
                                dis.TempPosition.Position.Z = vectord2.Z;
                                dis.TempPosition.A = from.A + (num6 * i);
                                dis.TempPosition.B = from.B + (num7 * i);
                                dis.TempPosition.C = from.C + (num8 * i);
                                // C#'s % keeps the sign of the dividend, so C stays between −360
                                // and 360. For example, 350 + 20 = 370 becomes 10, while 10 − 20 =
                                // −10 stays −10.
                                dis.TempPosition.C %= 360.0;
                                // Pieces before the last one get no end delay and a false flag.
                                // For Dis output, a "C_DIS" marker follows each of them.
                                if (i < num4)
                                {
                                    // When the via point lies on a line with StartDot and the
                                    // target within MinCross, a straight line is written instead
                                    // of an arc.
                                    if (Circle.ArePointsCollinear(dis.StartDot.Position, from4.Position, dis.TempPosition.Position, dis.DJINIT.MinCross))
                                    {
                                        dis.Conti_Line(index, dis.TempPosition, 0, fileType, false, dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                    else
                                    {
                                        dis.Conti_Helix_Pass(index, from4, dis.TempPosition, 0, fileType, false, dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                    if (fileType == FileType.Dis)
                                    {
                                        dis.CommandList.Add("C_DIS");
                                    }
                                }
                                else
                                {
                                    if (Circle.ArePointsCollinear(dis.StartDot.Position, from4.Position, dis.TempPosition.Position, dis.DJINIT.MinCross))
                                    {
                                        // The flag is true only when valves exist, ValveEN is set,
                                        // the output is Dis, and the next item in Continue_Obj is
                                        // a DJ_End. Only the last piece uses it, together with
                                        // EndDelay.
                                        dis.Conti_Line(index, dis.TempPosition, this.EndDelay, fileType, ((dis.Valve.Count > 0) && dis.ValveEN) && ((fileType == FileType.Dis) && ((dis.Continue_Obj.Count > (index + 1)) && (dis.Continue_Obj[index + 1] is DispensingKuka.DJ_End))), dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                    else
                                    {
                                        dis.Conti_Helix_Pass(index, from4, dis.TempPosition, this.EndDelay, fileType, ((dis.Valve.Count > 0) && dis.ValveEN) && ((fileType == FileType.Dis) && ((dis.Continue_Obj.Count > (index + 1)) && (dis.Continue_Obj[index + 1] is DispensingKuka.DJ_End))), dis.DJINIT.Lead + this.LeadOffset);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With a single piece, the whole arc is written at once through the
                            // original pass point.
                            dis.TempPosition.Position.X = from2.Position.X;
                            dis.TempPosition.Position.Y = from2.Position.Y;
                            dis.TempPosition.Position.Z = from2.Position.Z;
                            dis.TempPosition.A = from2.A;
                            dis.TempPosition.B = from2.B;
                            dis.TempPosition.C = from2.C;
                            dis.Conti_Helix_Pass(index, from3, dis.TempPosition, this.EndDelay, fileType, ((dis.Valve.Count > 0) && dis.ValveEN) && ((fileType == FileType.Dis) && ((dis.Continue_Obj.Count > (index + 1)) && (dis.Continue_Obj[index + 1] is DispensingKuka.DJ_End))), dis.DJINIT.Lead + this.LeadOffset);
                        }
                    }
                    else
                    {
                        // A degenerate arc under GTC goes to SplitLine with only the start and
                        // end; the pass point is not used.
                        DispensingKuka.SplitLine(index, dis, fileType, from, from2, this.EndDelay, this.LeadOffset, true);
                    }
                }
                else if (!Circle.ArePointsCollinear(from.Position, from3.Position, from2.Position, dis.DJINIT.MinCross))
                {
                    // Without GTC splitting, a non-collinear arc is written as one move through
                    // the pass point.
                    dis.TempPosition.Position.X = from2.Position.X;
                    dis.TempPosition.Position.Y = from2.Position.Y;
                    dis.TempPosition.Position.Z = from2.Position.Z;
                    dis.TempPosition.A = from2.A;
                    dis.TempPosition.B = from2.B;
                    dis.TempPosition.C = from2.C;
                    dis.Conti_Helix_Pass(index, from3, dis.TempPosition, this.EndDelay, fileType, ((dis.Valve.Count > 0) && dis.ValveEN) && ((fileType == FileType.Dis) && ((dis.Continue_Obj.Count > (index + 1)) && (dis.Continue_Obj[index + 1] is DispensingKuka.DJ_End))), dis.DJINIT.Lead + this.LeadOffset);
                }
                else
                {
                    // If the three points are collinear, the move is a straight line to the mapped
                    // end point.
                    dis.Conti_Line(index, from2, this.EndDelay, fileType, ((dis.Valve.Count > 0) && dis.ValveEN) && ((fileType == FileType.Dis) && ((dis.Continue_Obj.Count > (index + 1)) && (dis.Continue_Obj[index + 1] is DispensingKuka.DJ_End))), dis.DJINIT.Lead + this.LeadOffset);
                }
                if (fileType == FileType.Dis)
                {
                    dis.CommandList.Add("C_DIS");
                }
            }
        }
    }
}
