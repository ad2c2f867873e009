/*
 * Turns dot-dispensing commands into editable tree-view nodes, reads edits back from those nodes,
 * and queues the matching motion and valve steps into a numbered buffer on the owning Dispensing
 * instance. DJ_Dot builds a node with one child per axis plus valve settings, clamps its
 * coordinates to those children's limits, and in BufferExecute writes the approach, descend, pulse
 * and lift sequence through Conti_Line, BufDelay and Output_Valve. DJ_Delay and DJ_Actuate copy
 * values between their fields and child nodes matched by name. BufferExecute also leaves
 * Dis.CurrentPos and Dis.LastEndObj changed, and later buffered commands see that state.
 */
using System;
using PLC.Control.Main.Language;

namespace PLC.Dispensing.Dis
{

    partial class Dispensing
    {
        //[In,Out]------------------------------------
        //    [Out] 点胶位置-----------------------------
        public partial struct DJ_Dot
        {
            /// <summary>
            /// Children are added in a fixed order: X, Y, Z, then A and C in TripleAxisTilt or A, B
            /// and C in FivexTilt, then ActuateNum, Value and Diameter. In any other mode
            /// ActuateNum sits right after Z at index 3, so code that indexes children by position
            /// depends on the mode the node was built with.
            /// </summary>
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // The header rounds each coordinate to three places, so X = 12.34567 shows as
                // 12.346, while the X child still carries the full value.
                TreeListNode Node = new TreeListNode("Dot", string.Format("{0}X:{1} Y:{2} Z:{3}", Dispensing.CmdMessages.String[8] + " => ", Math.Round(this.X,3), Math.Round(this.Y,3), Math.Round(this.Z,3)), MyTreeListView.OperationType.CanImport) { ImageIndex = 8, IsCommand = true, IsNotData = true, IsMove = true };
                Node.Nodes.Add(new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, "×"));
                Node.Nodes.Add(new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, "×"));
                Node.Nodes.Add(new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "×"));
                // Only the two tilt modes get rotary children; every other mode shows X, Y and Z
                // only.
                switch (Dis.Mode)
                {
                    case TableMode.TripleAxisTilt:
                        Node.Nodes.Add(new TreeListNode("A", "A", this.A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        // Unlike A and B, the C range is fixed at 0 to 360 degrees and does not
                        // come from Dis.
                        Node.Nodes.Add(new TreeListNode("C", "C", this.C, 3, 360, 0, "°"));
                        break;
                    case TableMode.FivexTilt:
                        Node.Nodes.Add(new TreeListNode("A", "A", this.A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("B", "B", this.B, 3, Dis.B_Max, Dis.B_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("C", "C", this.C, 3, 360, 0, "°"));
                        break;
                }
                // The ActuateNum range runs from -1 up to the last valve index, so with four
                // entries in Dis.Valve the allowed values are -1 through 3.
                Node.Nodes.Add(new TreeListNode("ActuateNum", new Message("ActuateNumS").String, this.ActuateNum, 0, (Dis.Valve.Count - 1), -1, ""));
                Node.Nodes.Add(new TreeListNode("Value", new Message("Value").String, this.Value, 3, 100, 0, "%"));
                Node.Nodes.Add(new TreeListNode("Diameter", new Message("Diameter").String, this.Diameter, 3, 100, 0.1, "×"));
                return Node;
            }
            /// <summary>
            /// Clamps each coordinate into the Minimum and Maximum of its child node and writes the
            /// result back to that child. Children are reached by index, so Node must come from
            /// ToNode and Dis.Mode must match the mode used then, or the indexes land on the wrong
            /// children.
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // Example: X = 520 with a child Maximum of 500 sets X to 500 and the node shows
                // 500; a value already inside the range is copied unchanged.
                if (this.X > Node.Nodes[0].Maximum)
                    this.X = Node.Nodes[0].Maximum;
                else if (this.X < Node.Nodes[0].Minimum)
                    this.X = Node.Nodes[0].Minimum;
                Node.Nodes[0].Value = this.X;
                if (this.Y > Node.Nodes[1].Maximum)
                    this.Y = Node.Nodes[1].Maximum;
                else if (this.Y < Node.Nodes[1].Minimum)
                    this.Y = Node.Nodes[1].Minimum;
                Node.Nodes[1].Value = this.Y;
                if (this.Z > Node.Nodes[2].Maximum)
                    this.Z = Node.Nodes[2].Maximum;
                else if (this.Z < Node.Nodes[2].Minimum)
                    this.Z = Node.Nodes[2].Minimum;
                Node.Nodes[2].Value = this.Z;
                switch (Dis.Mode)
                {
                    case TableMode.TripleAxisTilt:
                        if (this.A > Node.Nodes[3].Maximum)
                            this.A = Node.Nodes[3].Maximum;
                        else if (this.A < Node.Nodes[3].Minimum)
                            this.A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = this.A;
                        // C is copied to its child without clamping, and it sits at index 4 here
                        // because this mode has no B child.
                        Node.Nodes[4].Value = this.C;
                        break;
                    case TableMode.FivexTilt:
                        if (this.A > Node.Nodes[3].Maximum)
                            this.A = Node.Nodes[3].Maximum;
                        else if (this.A < Node.Nodes[3].Minimum)
                            this.A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = this.A;
                        if (this.B > Node.Nodes[4].Maximum)
                            this.B = Node.Nodes[4].Maximum;
                        else if (this.B < Node.Nodes[4].Minimum)
                            this.B = Node.Nodes[4].Minimum;
                        Node.Nodes[4].Value = this.B;
                        // In FivexTilt, B takes index 4, so C moves to index 5.
                        Node.Nodes[5].Value = this.C;
                        break;
                }
                // A node that is not attached to a tree has a null TreeView, and the refresh is
                // skipped.
                Node.TreeView?.RefreshObject(Node);
            }
            /// <summary>
            /// Puts the dot at the origin on valve 0, with Value and Diameter set to 1.0.
            /// </summary>
            public void Init()
            {
                this.X = this.Y = this.Z = this.A = this.B = this.C = 0;
                this.ActuateNum = 0;
                this.Value = 1.0;
                this.Diameter = 1.0;
            }
            /// <summary>
            /// Appends one complete dot cycle to buffer BufIndex. It is unsafe because it
            /// dereferences the Dis.CCD_Pos pointer, and it is readonly because it never changes
            /// the dot itself, only state held on Dis.
            /// </summary>
            internal readonly unsafe void BufferExecute(int BufIndex, Dispensing Dis)
            {
                DJ_Position Pos;
                Pos = default(Dispensing.DJ_Position);
                PLC.Data.Main.BaseStructure.XYZPosition Target;
                Target = default(PLC.Data.Main.BaseStructure.XYZPosition);
                PLC.Data.Main.BaseStructure.XYZPosition OperPos;
                OperPos = default(PLC.Data.Main.BaseStructure.XYZPosition);
                // Before any motion is queued, the valve for ActuateNum is set to 0.0, which
                // closes it while the head travels.
                if (Dis.ValveEN)
                {
                    Dis.Output_Valve(0.0, this.ActuateNum, (uint)BufIndex);
                }
                // The machine target is the taught point plus the offsets from Dis. Z also adds
                // CamPos_Z, ZOffset and the move offset for the currently selected MoveOffset.Num.
                Target.X = this.X + Dis.GetOffsetX() + Dis.PosOffset.X;
                Target.Y = this.Y + Dis.GetOffsetY() + Dis.PosOffset.Y;
                Target.Z = this.Z + Dis.GetOffsetZ() + Dis.PosOffset.Z + Dis.CamPos_Z + Dis.ZOffset + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
                // OperationPos combines the target with the camera position to produce OperPos.
                // The last argument is a zero XY position.
                PLC.Data.Main.Calculate.OperationPos(Target, *Dis.CCD_Pos, ref OperPos, default(PLC.Data.Main.BaseStructure.XYPosition));
                switch (Dis.Mode)
                {
                    // Both tilt modes share one path, which plans moves in axis space through
                    // XYZABC values.
                    case PLC.DispensingEx.DispensingEx.TableMode.FivexTilt:
                    case PLC.DispensingEx.DispensingEx.TableMode.TripleAxisTilt:
                        {
                            Garretor.Motion.TrajectoryPlanning.XYZABC StartAxis;
                            // StartAxis begins as the start dot converted to axis coordinates. Its
                            // Z gives the travel height used for the first move.
                            StartAxis = Dis.Coord_to_Axis(Dis.StartDot, false);
                            Garretor.Motion.TrajectoryPlanning.XYZABC TargetAxis;
                            TargetAxis = default(Garretor.Motion.TrajectoryPlanning.XYZABC);
                            Dis.CurrentPos.Type = PLC.DispensingEx.DispensingEx.DJ_Type.Line;
                            TargetAxis.X = OperPos.X;
                            // Y and Z change sign when going into axis space and change back when
                            // written to CurrentPos, so each conversion must keep this pairing.
                            TargetAxis.Y = -OperPos.Y;
                            TargetAxis.Z = -OperPos.Z;
                            TargetAxis.A = this.A;
                            TargetAxis.B = this.B;
                            TargetAxis.C = this.C;
                            Garretor.Motion.TrajectoryPlanning.XYZABC MoveAxis;
                            // The first queued line goes to the point that AxisZ_ArriveTo returns
                            // for the target at the start dot's Z height.
                            MoveAxis = Dis.AxisZ_ArriveTo(Dis.GroupIndex, TargetAxis, StartAxis.Z);
                            Dis.CurrentPos.Position.X = MoveAxis.X;
                            Dis.CurrentPos.Position.Y = -MoveAxis.Y;
                            Dis.CurrentPos.Position.Z = -MoveAxis.Z;
                            Dis.CurrentPos.A = MoveAxis.A;
                            Dis.CurrentPos.B = MoveAxis.B;
                            Dis.CurrentPos.C = MoveAxis.C;
                            // The speed is a percentage of MaxSpeed. For example, MoveSpeed 50 and
                            // MaxSpeed 200 give 100.
                            Dis.CurrentPos.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                            Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            // The second line descends to OperPos at the AxixZSpeed percentage.
                            // CurrentPos A, B and C still hold the values from the first move.
                            Dis.CurrentPos.Position.X = OperPos.X;
                            Dis.CurrentPos.Position.Y = OperPos.Y;
                            Dis.CurrentPos.Position.Z = OperPos.Z;
                            TargetAxis.A = this.A;
                            TargetAxis.B = this.B;
                            TargetAxis.C = this.C;
                            Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                            Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            // ON_Delay is queued once after arriving and before the first pulse.
                            Dis.BufDelay(Dis.DJINIT.ON_Delay, (uint)BufIndex);
                            // Each pass opens the valve at Value, waits OnTime, closes it and
                            // waits OffTime. DotCount 2 gives open, on, close, off, open, on,
                            // close, off. DotCount 0 or less queues no pulses, only the
                            // surrounding delays.
                            for (int i = 0; i < Dis.DJINIT.DotCount; i++)
                            {
                                // A Value of zero or less skips the open step, but the close step
                                // and both waits are still queued.
                                if (Dis.ValveEN && this.Value > 0.0)
                                {
                                    Dis.Output_Valve(this.Value, this.ActuateNum, (uint)BufIndex);
                                }
                                Dis.BufDelay(Dis.DJINIT.OnTime, (uint)BufIndex);
                                if (Dis.ValveEN)
                                {
                                    Dis.Output_Valve(0.0, this.ActuateNum, (uint)BufIndex);
                                }
                                Dis.BufDelay(Dis.DJINIT.OffTime, (uint)BufIndex);
                            }
                            // Up_Delay is queued before the head lifts.
                            Dis.BufDelay(Dis.DJINIT.Up_Delay, (uint)BufIndex);
                            // StartAxis is rebuilt from the start dot's stored position, with the
                            // same sign flips, and this replaces the earlier Coord_to_Axis result.
                            StartAxis.X = Dis.StartDot.Position.X;
                            StartAxis.Y = -Dis.StartDot.Position.Y;
                            StartAxis.Z = -Dis.StartDot.Position.Z;
                            StartAxis.A = Dis.StartDot.A;
                            StartAxis.B = Dis.StartDot.B;
                            StartAxis.C = Dis.StartDot.C;
                            // With a positive Slow_L, the head first lifts by Slow_L at Slow,
                            // which is used as a raw speed rather than a percentage. The line is
                            // sent with its second flag set to true, and then the head moves to
                            // WaitPosZ at AxixZSpeed. Otherwise it goes straight to WaitPosZ.
                            if (Dis.DJINIT.Slow_L > 0.0)
                            {
                                MoveAxis = Garretor.Motion.TrajectoryPlanning.AxisZ_Raise(Dis.GroupIndex, StartAxis, Dis.DJINIT.Slow_L);
                                Dis.CurrentPos.Position.X = MoveAxis.X;
                                Dis.CurrentPos.Position.Y = -MoveAxis.Y;
                                Dis.CurrentPos.Position.Z = -MoveAxis.Z;
                                Dis.CurrentPos.A = MoveAxis.A;
                                Dis.CurrentPos.B = MoveAxis.B;
                                Dis.CurrentPos.C = MoveAxis.C;
                                Dis.CurrentPos.Vel = Dis.DJINIT.Slow;
                                Dis.Conti_Line(Dis.CurrentPos, true, (uint)BufIndex);
                                MoveAxis = Dis.AxisZ_ArriveTo(Dis.GroupIndex, StartAxis, Dis.DJINIT.WaitPosZ);
                                Dis.CurrentPos.Position.X = MoveAxis.X;
                                Dis.CurrentPos.Position.Y = -MoveAxis.Y;
                                Dis.CurrentPos.Position.Z = -MoveAxis.Z;
                                Dis.CurrentPos.A = MoveAxis.A;
                                Dis.CurrentPos.B = MoveAxis.B;
                                Dis.CurrentPos.C = MoveAxis.C;
                                Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                                Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            }
                            else
                            {
                                MoveAxis = Dis.AxisZ_ArriveTo(Dis.GroupIndex, StartAxis, Dis.DJINIT.WaitPosZ);
                                Dis.CurrentPos.Position.X = MoveAxis.X;
                                Dis.CurrentPos.Position.Y = -MoveAxis.Y;
                                Dis.CurrentPos.Position.Z = -MoveAxis.Z;
                                Dis.CurrentPos.A = MoveAxis.A;
                                Dis.CurrentPos.B = MoveAxis.B;
                                Dis.CurrentPos.C = MoveAxis.C;
                                Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                                Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            }
                            break;
                        }
                    // In non-tilt modes the moves use plain XYZ positions, and A, B and C are
                    // forced to zero.
                    default:
                        {
                            Pos.Type = PLC.DispensingEx.DispensingEx.DJ_Type.Line;
                            Pos.Position.X = OperPos.X;
                            Pos.Position.Y = OperPos.Y;
                            // The approach height is the start dot's Z, corrected when that dot
                            // used a different move offset. Example: Z 10, offset 2 for the dot's
                            // selection and 5 for the current one gives 10 + 2 - 5 = 7.
                            if (Dis.StartDot.MoveSelect == Dis.MoveOffset.Num)
                            {
                                Pos.Position.Z = Dis.StartDot.Position.Z;
                            }
                            else
                            {
                                Pos.Position.Z = Dis.StartDot.Position.Z + Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                            }
                            Pos.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                            // Both queued lines carry the current MoveOffset.Num as their
                            // MoveSelect.
                            Pos.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_Line(Pos, false, (uint)BufIndex);
                            // The second line descends from the approach height to OperPos at the
                            // AxixZSpeed percentage.
                            Dis.CurrentPos.Type = PLC.DispensingEx.DispensingEx.DJ_Type.Line;
                            Dis.CurrentPos.Position.X = OperPos.X;
                            Dis.CurrentPos.Position.Y = OperPos.Y;
                            Dis.CurrentPos.Position.Z = OperPos.Z;
                            Dis.CurrentPos.A = 0.0;
                            Dis.CurrentPos.B = 0.0;
                            Dis.CurrentPos.C = 0.0;
                            Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                            Dis.CurrentPos.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            Dis.BufDelay(Dis.DJINIT.ON_Delay, (uint)BufIndex);
                            for (int j = 0; j < Dis.DJINIT.DotCount; j++)
                            {
                                if (Dis.ValveEN && this.Value > 0.0)
                                {
                                    Dis.Output_Valve(this.Value, this.ActuateNum, (uint)BufIndex);
                                }
                                Dis.BufDelay(Dis.DJINIT.OnTime, (uint)BufIndex);
                                if (Dis.ValveEN)
                                {
                                    Dis.Output_Valve(0.0, this.ActuateNum, (uint)BufIndex);
                                }
                                Dis.BufDelay(Dis.DJINIT.OffTime, (uint)BufIndex);
                            }
                            // After Up_Delay, the lift branch depends on Slow_L and on whether
                            // AxisZ exists.
                            Dis.BufDelay(Dis.DJINIT.Up_Delay, (uint)BufIndex);
                            if (Dis.DJINIT.Slow_L > 0.0)
                            {
                                // When AxisZ exists, Z is reduced by Slow_L and the head moves
                                // there at Slow with the second flag set. It then moves to
                                // WaitPosZ plus CamPos_Z at AxixZSpeed.
                                if (Dis.AxisZ != null)
                                {
                                    Dis.CurrentPos.Position.Z -= Dis.DJINIT.Slow_L;
                                    Dis.CurrentPos.Vel = Dis.DJINIT.Slow;
                                    Dis.Conti_Line(Dis.CurrentPos, true, (uint)BufIndex);
                                    Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                                    Dis.CurrentPos.Position.Z = Dis.DJINIT.WaitPosZ + Dis.CamPos_Z;
                                    Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                                }
                                else
                                {
                                    // Without AxisZ, the line is queued again to the current
                                    // position at AxixZSpeed, and Z is not changed.
                                    Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                                    Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                                }
                            }
                            else
                            {
                                // With no slow lift, the head goes straight from the dot to
                                // WaitPosZ plus CamPos_Z.
                                Dis.CurrentPos.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                                Dis.CurrentPos.Position.Z = Dis.DJINIT.WaitPosZ + Dis.CamPos_Z;
                                Dis.Conti_Line(Dis.CurrentPos, false, (uint)BufIndex);
                            }
                            break;
                        }
                }
                // Records that the last queued object was a dot.
                Dis.LastEndObj = new EndObject(Dispensing.EndObj_Type.Dot);
            }
        }

        //[In,Out]------------------------------------
        //    [Out] 点胶延时-----------------------------
        public struct DJ_Delay
        {
            /// <summary>
            /// The wait time, which the node labels in ms and limits to 0 through 1000000.
            /// </summary>
            public int Delay;
            /// <summary>
            /// Acts only on a node named "Delay", reading a child also named "Delay" and refreshing
            /// the header text; any other node returns false and leaves the struct unchanged. If no
            /// matching child exists, Delay keeps its previous value.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Delay")
                {
                    foreach (var sNode in Node.Nodes)
                    {
                        switch (sNode.Name)
                        {
                            case "Delay":
                                this.Delay = (int)sNode.Value;
                                break;
                        }
                    }
                    Node.Text = string.Format("{0}{1}", Dispensing.CmdMessages.String[9] + " => ", Delay);
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Builds the node with its single editable child, in the same format that ToObj reads
            /// back.
            /// </summary>
            public readonly TreeListNode ToNode()
            {
                return new TreeListNode("Delay", string.Format("{0}{1}", Dispensing.CmdMessages.String[9] + " => ", Delay), MyTreeListView.OperationType.None) { ImageIndex = 9, IsCommand = true, IsNotData = true, IsMove = true, Nodes =
                {
                    new TreeListNode("Delay", new Message("Time").String, Delay, 0, 1000000, 0, "ms" )
                }};
            }
            public void Init()
            {
                this.Delay = 0;
            }
            /// <summary>
            /// Queues a single wait of Delay into buffer BufIndex and nothing else.
            /// </summary>
            internal readonly void BufferExecute(int BufIndex, Dispensing Dis)
            {
                Dis.BufDelay(this.Delay, (uint)BufIndex);
            }
        }

        //[In,Out]------------------------------------
        //    [Out] 点胶控制-----------------------------
        public partial struct DJ_Actuate
        {
            /// <summary>
            /// This is the valve index, read from the child named "ActuateNum".
            /// </summary>
            public int Num;
            public double Value;
            /// <summary>
            /// This compare mode decides which sub-children of the "CompareMode" node are read.
            /// </summary>
            public PLC.YKM.Group.GROUP_COMPARE_MODE Mode;
            public uint LineCount;
            public double TimeDistRate;
            public uint Count;
            public double OnDistance;
            public double OffDistance;
            /// <summary>
            /// Acts only on a node named "DJ_Actuate" that has at least one child. Init runs first,
            /// so any field with no matching child ends up with whatever Init sets, not its earlier
            /// value.
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "DJ_Actuate" && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (var sNode in Node.Nodes)
                    {
                        switch (sNode.Name)
                        {
                            case "ActuateNum":
                                Num = (int)sNode.Value;
                                break;
                            case "Value":
                                Value = (double)sNode.Value;
                                break;
                            // Mode is set before its sub-children are read. CONTI_ONE reads
                            // DotCount, OnDist and OffDist. POINT_TYPE_2 and POINT_TYPE_3 read
                            // only OnDist, and every other mode reads no sub-children.
                            case "CompareMode":
                                Mode = (PLC.YKM.Group.GROUP_COMPARE_MODE)sNode.Value;
                                if (Mode == PLC.YKM.Group.GROUP_COMPARE_MODE.GROUP_COMPARE_MODE_CONTI_ONE)
                                {
                                    foreach (var subNode in sNode.Nodes)
                                    {
                                        switch (subNode.Name)
                                        {
                                            case "DotCount":
                                                Count = (uint)subNode.Value;
                                                break;
                                            case "OnDist":
                                                OnDistance = (double)subNode.Value;
                                                break;
                                            case "OffDist":
                                                OffDistance = (double)subNode.Value;
                                                break;
                                        }
                                    }
                                }
                                else if (Mode == PLC.YKM.Group.GROUP_COMPARE_MODE.GROUP_COMPARE_MODE_POINT_TYPE_2)
                                {
                                    foreach (var subNode in sNode.Nodes)
                                    {
                                        switch (subNode.Name)
                                        {
                                            case "OnDist":
                                                OnDistance = (double)subNode.Value;
                                                break;
                                        }
                                    }
                                }
                                else if(Mode == PLC.YKM.Group.GROUP_COMPARE_MODE.GROUP_COMPARE_MODE_POINT_TYPE_3)
                                {
                                    foreach (var subNode in sNode.Nodes)
                                    {
                                        switch (subNode.Name)
                                        {
                                            case "OnDist":
                                                OnDistance = (double)subNode.Value;
                                                break;
                                        }
                                    }
                                }
                                break;
                            // LineCount and TimeDistRate are direct children of the actuate node,
                            // not sub-children of the compare mode.
                            case "LineCount":
                                LineCount = (uint)sNode.Value;
                                break;
                            case "TimeDistRate":
                                TimeDistRate = (double)sNode.Value;
                                break;
                        }
                    }
                    // The header shows the valve label followed by Num and Value. None of the
                    // compare-mode fields appear in it.
                    Node.Text = string.Format("{0}{1}  {2}:{3}", Dispensing.CmdMessages.String[10] + " => ", new Message("ActuateNumS").String, Num, Value);
                    return true;
                }
                return false;
            }
        }

    }
}
