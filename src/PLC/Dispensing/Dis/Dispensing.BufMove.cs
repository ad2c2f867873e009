/*
 * Converts a dispensing program's start and end commands to and from editable tree nodes, and
 * queues the start command's motion. DJ_Start.ToNode builds a parent node whose children follow a
 * fixed order: X, Y and Z, then the extra axes that depend on Dis.Mode, then Delay.
 * NodePositionUpdate reads those children back by index, so it must be given a node built by
 * ToNode under the same Dis.Mode. BufMove turns the stored point into machine moves. It writes
 * into the shared Dis.BufPosition and Dis.BufMoveState, then queues line segments and a delay on
 * the CCDSn channel. DJ_End reads its children by name in ToObj and rebuilds them in ToNode, so
 * the names used in both methods must match.
 */
using BrightIdeasSoftware;
using Garretor.Motion.TrajectoryPlanning;
using PLC.Control.Dialog;
using PLC.Control.Main.Language;
using PLC.Data.Main;
using PLC.DispensingEx;
using PLC.YKM;
using System;
using System.Runtime.CompilerServices;

namespace PLC.Dispensing.Dis
{
    partial class Dispensing
    {
        public partial struct DJ_Start
        {
            /// <summary>
            /// The node text shows X, Y and Z rounded to three decimals. The child limits come from
            /// Dis, except C, which is fixed to the range 0 to 360.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                var Node = new TreeListNode(EncryptedStrings.Get(8930), string.Format(EncryptedStrings.Get(68358), EncryptedStrings.Get(63286) + CmdMessages.String[3] + EncryptedStrings.Get(12704), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 3,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(8766), EncryptedStrings.Get(8766), X, 3, Dis.X_Max, Dis.X_Min, EncryptedStrings.Get(3438)));
                Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(8728), EncryptedStrings.Get(8728), Y, 3, Dis.Y_Max, Dis.Y_Min, EncryptedStrings.Get(3438)));
                Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(25754), EncryptedStrings.Get(25754), Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, EncryptedStrings.Get(3438)));
                // BrushlessDC adds A and C as children 3 and 4. Servo adds A, B and C as children
                // 3 to 5. Any other mode adds neither, so the Delay child ends up at index 3, 5 or
                // 6.
                switch (Dis.Mode)
                {
                    case DispensingEx.DispensingEx.TableMode.BrushlessDC:
                        Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(25760), EncryptedStrings.Get(25760), A, 3, Dis.A_Max, Dis.A_Min, EncryptedStrings.Get(25766)));
                        Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(8722), EncryptedStrings.Get(8722), C, 3, 360, 0, EncryptedStrings.Get(25766)));
                        break;

                    case DispensingEx.DispensingEx.TableMode.Servo:
                        Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(25760), EncryptedStrings.Get(25760), A, 3, Dis.A_Max, Dis.A_Min, EncryptedStrings.Get(25766)));
                        Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(25776), EncryptedStrings.Get(25776), B, 3, Dis.B_Max, Dis.B_Min, EncryptedStrings.Get(25766)));
                        Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(8722), EncryptedStrings.Get(8722), C, 3, 360, 0, EncryptedStrings.Get(25766)));
                        break;
                }
                // Delay is an integer child allowed from 0 to 100000.
                Node.Nodes.Add(new TreeListNode(EncryptedStrings.Get(25848), new Message(EncryptedStrings.Get(2180), EncryptedStrings.Get(25848), EncryptedStrings.Get(29958), EncryptedStrings.Get(68400), EncryptedStrings.Get(68408)).String, Delay, 0, 100000, 0, EncryptedStrings.Get(58666)));
                return Node;
            }

            /// <summary>
            /// Clamps each axis into its child's Minimum and Maximum, stores the clamped value in
            /// both the struct and the child, then refreshes the node's view if it is attached to
            /// one. For example, X = 250 with a Maximum of 200 becomes 200 in both places. C is
            /// copied without clamping and Delay is not touched.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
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
                    case DispensingEx.DispensingEx.TableMode.BrushlessDC:
                        if (A > Node.Nodes[3].Maximum)
                            A = Node.Nodes[3].Maximum;
                        else if (A < Node.Nodes[3].Minimum)
                            A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        break;

                    case DispensingEx.DispensingEx.TableMode.Servo:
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
                ((ObjectListView)Node.TreeView)?.RefreshObject(Node);
            }

            /// <summary>
            /// Sets every coordinate to zero and Delay to its default of 50.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Delay = 50;
            }

            /// <summary>
            /// The method is readonly, so all results go into Dis and the motion queue, never into
            /// this struct.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void BufMove(int CCDSn, Dispensing Dis)
            {
                DJ_Position Now = default;
                BaseStructure.XYZPosition Temp = default;
                BaseStructure.XYZPosition CalPos = default;
                // Clears the state left by any earlier buffered move before new segments are
                // queued.
                Dis.BufMoveState = default;
                // The target is the taught point plus the program offset and the calibration
                // offset. Z also adds the camera height, ZOffset and the offset of the currently
                // selected move-offset set.
                Temp.X = X + Dis.GetOffsetX() + Dis.CalibOffset.X;
                Temp.Y = Y + Dis.GetOffsetY() + Dis.CalibOffset.Y;
                Temp.Z = Z + Dis.GetOffsetZ() + Dis.CamPos_Z + Dis.ZOffset + Dis.CalibOffset.Z + Dis.GetMoveOffsetZ(Dis.MoveOffset.Num);
                // Converts the offset target against the first CCD position into the working
                // coordinates held in CalPos.
                Calculate.OperationPos(Temp, Dis.CCD_Pos[0], ref CalPos);
                Dis.BufPosition.Type = DJ_Type.SPLINE;
                // Both rotary-table modes queue two segments. The first goes to the intermediate
                // point from AxisZ_ArriveTo at MoveSpeed, and the second goes to the final point
                // at AxixZSpeed.
                switch (Dis.Mode)
                {
                    case DispensingEx.DispensingEx.TableMode.BrushlessDC:
                    case DispensingEx.DispensingEx.TableMode.Servo:
                        {
                            // The current machine axes are taken from StartDot and passed on only
                            // for their Z value.
                            XYZABC MachNowPos = Dis.Coord_to_Axis(Dis.StartDot, false);
                            XYZABC AxisMove = default;
                            AxisMove.X = CalPos.X;
                            AxisMove.Y = -CalPos.Y;
                            AxisMove.Z = -CalPos.Z;
                            AxisMove.A = A;
                            AxisMove.B = B;
                            AxisMove.C = C;
                            var AxisMovePos = Dis.AxisZ_ArriveTo(Dis.GroupIndex, AxisMove, MachNowPos.Z);
                            Dis.BufPosition.Position.X = AxisMovePos.X;
                            Dis.BufPosition.Position.Y = -AxisMovePos.Y;
                            Dis.BufPosition.Position.Z = -AxisMovePos.Z;
                            Dis.BufPosition.A = AxisMovePos.A;
                            Dis.BufPosition.B = AxisMovePos.B;
                            Dis.BufPosition.C = AxisMovePos.C;
                            // Speeds are percentages of MaxSpeed. For example, MoveSpeed 50 with
                            // MaxSpeed 400 gives 200.
                            Dis.BufPosition.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                            Dis.Conti_Line(Dis.BufPosition, false, (uint)CCDSn);
                            // BufPosition is overwritten here for the second segment, so the first
                            // Conti_Line call must have finished using it before this point.
                            Dis.BufPosition.Position.X = CalPos.X;
                            Dis.BufPosition.Position.Y = CalPos.Y;
                            Dis.BufPosition.Position.Z = CalPos.Z;
                            Dis.BufPosition.A = A;
                            Dis.BufPosition.B = B;
                            Dis.BufPosition.C = C;
                            Dis.BufPosition.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                            Dis.Conti_Line(Dis.BufPosition, false, (uint)CCDSn);
                        }
                        break;

                    default:
                        {
                            // Any other mode first moves in X and Y at StartDot's height, then
                            // lowers to the target Z.
                            Now.Type = DJ_Type.SPLINE;
                            Now.Position.X = CalPos.X;
                            Now.Position.Y = CalPos.Y;
                            // When StartDot used a different move-offset set, its height is
                            // shifted by the difference between the two sets. For example, -10 + 2
                            // - 5 = -13 when set StartDot.MoveSelect is 2 and the current set is
                            // 5.
                            if (Dis.StartDot.MoveSelect == Dis.MoveOffset.Num)
                                Now.Position.Z = Dis.StartDot.Position.Z;
                            else
                                Now.Position.Z = Dis.StartDot.Position.Z + Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                            Now.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                            // Tags the segment with the current offset set so later moves compare
                            // against the same set.
                            Now.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_Line(Now, false, (uint)CCDSn);
                            Dis.BufPosition.Type = DJ_Type.SPLINE;
                            Dis.BufPosition.Position.X = CalPos.X;
                            Dis.BufPosition.Position.Y = CalPos.Y;
                            Dis.BufPosition.Position.Z = CalPos.Z;
                            Dis.BufPosition.A = A;
                            Dis.BufPosition.B = B;
                            Dis.BufPosition.C = C;
                            Dis.BufPosition.Vel = Dis.DJINIT.AxixZSpeed * Dis.DJINIT.MaxSpeed / 100;
                            Dis.BufPosition.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_Line(Dis.BufPosition, false, (uint)CCDSn);
                        }
                        break;
                }
                // The dwell is queued after the motion segments on the same channel, so it runs
                // once the point is reached.
                Dis.BufDelay(Delay, (uint)CCDSn);
            }
        }

        public partial struct DJ_End
        {
            /// <summary>
            /// This is the Z height of the end move. It is bounded by Dis.Z_MinEnd and Dis.Z_MaxEnd
            /// in both Init and the node limits.
            /// </summary>
            public double WaitPosZ;
            public double Slow;
            public double Slow_L;
            public int Up_Delay;

            /// <summary>
            /// Accepts only a node with the end-command name that has at least one child, and
            /// otherwise returns false without changing anything. Init runs first, so any missing
            /// child keeps its default, and children with unknown names are ignored. Each Value
            /// must be boxed as exactly double, or int for Up_Delay, or the unboxing cast throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == EncryptedStrings.Get(11236) && Node.Nodes.Count > 0)
                {
                    Init(Dis);
                    foreach (TreeListNode Temp in Node.Nodes)
                    {
                        string Name = Temp.Name;
                        if (Name == EncryptedStrings.Get(70822))
                            WaitPosZ = (double)Temp.Value;
                        else if (Name == EncryptedStrings.Get(7928))
                            Slow = (double)Temp.Value;
                        else if (Name == EncryptedStrings.Get(62850))
                            Slow_L = (double)Temp.Value;
                        else if (Name == EncryptedStrings.Get(62924))
                            Up_Delay = (int)Temp.Value;
                    }
                    // Refreshes the parent text from the newly read WaitPosZ.
                    Node.Text = string.Format(EncryptedStrings.Get(72158), EncryptedStrings.Get(63286) + CmdMessages.String[4] + EncryptedStrings.Get(12704), WaitPosZ);
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // The text rounds WaitPosZ to three decimals. The child names are the same ones
                // ToObj looks for, so a node built here can be read back. The limits are 0.01 to
                // 100 with two decimals for Slow, 0 to 50 for Slow_L, and 0 to 100000 for
                // Up_Delay.
                var Node = new TreeListNode(EncryptedStrings.Get(11236), string.Format(EncryptedStrings.Get(72190), EncryptedStrings.Get(63286) + CmdMessages.String[4] + EncryptedStrings.Get(12704), Math.Round(WaitPosZ, 3)), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 4,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode(EncryptedStrings.Get(70822), new Message(EncryptedStrings.Get(71230), EncryptedStrings.Get(71244), EncryptedStrings.Get(71268), EncryptedStrings.Get(71282), EncryptedStrings.Get(71300)).String, WaitPosZ, 3, Dis.Z_MaxEnd, Dis.Z_MinEnd, EncryptedStrings.Get(3438)),
                        new TreeListNode(EncryptedStrings.Get(7928), new Message(EncryptedStrings.Get(64532), EncryptedStrings.Get(7928), EncryptedStrings.Get(64544), EncryptedStrings.Get(64564), EncryptedStrings.Get(64588)).String, Slow, 2, 100, 0.01, EncryptedStrings.Get(63390)),
                        new TreeListNode(EncryptedStrings.Get(62850), new Message(EncryptedStrings.Get(64624), EncryptedStrings.Get(64636), EncryptedStrings.Get(64666), EncryptedStrings.Get(64686), EncryptedStrings.Get(64710)).String, Slow_L, 3, 50, 0, EncryptedStrings.Get(3438)),
                        new TreeListNode(EncryptedStrings.Get(62924), new Message(EncryptedStrings.Get(64418), EncryptedStrings.Get(64430), EncryptedStrings.Get(64450), EncryptedStrings.Get(64472), EncryptedStrings.Get(64492)).String, Up_Delay, 0, 100000, 0, EncryptedStrings.Get(58666)),
                    }
                };
                return Node;
            }

            /// <summary>
            /// WaitPosZ defaults to the negated camera height and is then clamped. For example, a
            /// camera height of 30 with Z_MinEnd = -20 gives -30, which becomes -20. The minimum is
            /// checked last, so it takes priority if the two limits ever cross.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init(Dispensing Dis)
            {
                WaitPosZ = -Dis.CamPos_Z;
                if (WaitPosZ > Dis.Z_MaxEnd)
                    WaitPosZ = Dis.Z_MaxEnd;
                if (WaitPosZ < Dis.Z_MinEnd)
                    WaitPosZ = Dis.Z_MinEnd;
                Slow = 10;
                Slow_L = 0;
                Up_Delay = 0;
            }
        }
    }
}
