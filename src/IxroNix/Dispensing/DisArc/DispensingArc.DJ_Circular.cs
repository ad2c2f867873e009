/*
 * Describes a circular dispensing step around a rotary axis. Its parameters are shown and edited
 * as a tree of nodes, reset to defaults, and turned into a buffered sequence of motion, valve and
 * delay commands on the owning DispensingArc. Circular reads the struct's own fields together with
 * the head's calibration, start dot and move offsets held by Dis. It writes its progress into
 * Dis.CurrentDot[C], which each later Conti_CZ call builds on. Get_Z_Offset supplies a per-angle
 * height correction from a 12-entry table, so Z_Offset must hold 12 values before Circular runs,
 * as Init ensures. A second struct, DJ_Runway, rebuilds its fields from a node named DJCNode.
 */
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Integration;
using YKCat2;
using IxroNix.DispensingEx;
using static IxroNix.Dispensing.Main.Trajectory;

namespace IxroNix.Dispensing.DisArc {
    public partial class DispensingArc : DispensingArcEx {

        public partial struct DJ_Circular {

            /// <summary>
            /// Builds the editable tree for this step. The title shows the command label and XYZ to
            /// three decimals. Each child carries its value followed by a digit count, an upper
            /// bound, a lower bound and a unit. X, Y, Z and A take their bounds from the machine's
            /// axis Max/Min values, while the rest use fixed ranges such as 0.1 to 100 mm for
            /// Diameter.
            /// </summary>
            public readonly TreeListNode ToNode(DispensingArc Dis) {
                TreeListNode Node = new TreeListNode("CircularNode", $"{CmdMessages.String[1]},[{X:N3},{Y:N3},{Z:N3}]", MyTreeListView.OperationType.Move) {
                    ImageIndex = 1, IsCommand = true, IsNotData = true, IsMove = true,
                    Nodes = {
                        new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "mm"),
                        new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"),
                        new TreeListNode("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min, "mm"),
                        new TreeListNode("A", "A", A, 1, Dis.A_Max, Dis.A_Min, "∠"),
                        new TreeListNode("C", "C", C, 1, 360, 0, "∠"),
                        new TreeListNode("Diameter", DisLanguage.DiameterMessage.String, Diameter, 3, 100, 0.1, "mm"),
                        new TreeListNode("DisAngle", DisLanguage.DisAngleMessage.String, DisAngle, 1, 3600, 300, "∠"),
                        new TreeListNode("ValveDelay", DisLanguage.ValveDelayMessage.String, ValveDelay, 0, 10000, 0, "ms"),
                        new TreeListNode("StartDelay", DisLanguage.StartDelayMessage.String, StartDelay, 0, 10000, 0, "ms"),
                        new TreeListNode("OnExtends", DisLanguage.OnExtendsMessage.String, OnExtends, 1, 720, 0, "∠"),
                        new TreeListNode("OffExtends", DisLanguage.OffExtendsMessage.String, OffExtends, 1, 720, 0, "∠"),
                        new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 1, 30, 0, "mm/s"),
                        new TreeListNode("LiftDelay", DisLanguage.LiftDelayMessage.String, LiftDelay, 0, 10000, 0, "ms"),
                        new TreeListNode("ForwardLength", DisLanguage.ForwardLengthMessage.String, ForwardLength, 1, 360, 0, "∠"),
                        new TreeListNode("ForwardLift", DisLanguage.ForwardLiftMessage.String, ForwardLift, 3, 10, 0, "mm"),
                        new TreeListNode("Z_Offset", $"{DisLanguage.PresetMessage.String}", Z_Offset),
                    }};
                // Backtrack settings are grouped under their own non-data parent node.
                // BacktrackType is stored as its int value, passed with its enum type and the
                // message strings for its options.
                TreeListNode BNode = new TreeListNode($"BNode", DisLanguage._BackParameterMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                BNode.Nodes.Add(new TreeListNode("BacktrackType", DisLanguage.BacktrackTypeMessage.String, (int)BacktrackType, BacktrackType.GetType(), Dispensing.Dis.Dispensing.BacktrackMessages.String));
                BNode.Nodes.Add(new TreeListNode("BacktrackLength", DisLanguage.BacktrackLengthMessage.String, BacktrackLength, 1, 1000, 0, "∠"));
                BNode.Nodes.Add(new TreeListNode("BacktrackGap", DisLanguage.BacktrackGapMessage.String, BacktrackGap, 3, 10, 0, "mm"));
                BNode.Nodes.Add(new TreeListNode("BacktrackSpeed", DisLanguage.BacktrackSpeedMessage.String, BacktrackSpeed, 1, 30, 0.1, "mm/s"));
                // Z_WaitPosition is bounded between 0 and -100 mm; Circular adds the camera Z to
                // it when lifting after the sweep.
                BNode.Nodes.Add(new TreeListNode("Z_WaitPosition", DisLanguage.WaitPosZMessage.String, Z_WaitPosition, 3, 0, -100, "mm"));
                Node.Nodes.Add(BNode);
                return Node;
            }

            /// <summary>
            /// Resets every parameter to its default. Z_Offset gets a fresh 12-element array of
            /// zeros, the size Get_Z_Offset indexes, so the height correction starts flat. The
            /// defaults give a 360° dispensing arc with 90° before the valve opens and 180° after
            /// it closes.
            /// </summary>
            public void Init(DispensingArc Dis) {
                X = default;
                Y = default;
                Z = default;
                A = 5.00;
                C = 0;
                Diameter = 3.00;
                DisAngle = 360.00;
                ValveDelay = 50;
                StartDelay = 0;
                OnExtends = 90.00;
                OffExtends = 180.00;
                Speed = 5.00;
                LiftDelay = 0;
                ForwardLength = 0;
                ForwardLift = 0;
                Z_Offset = new double[12];
                BacktrackType = BacktrackType.None;
                BacktrackLength = default;
                BacktrackGap = 0;
                BacktrackSpeed = 5;
                Z_WaitPosition = -10;
            }

            /// <summary>
            /// Linearly interpolates the height correction between table entries spaced 30° apart,
            /// wrapping from entry 11 back to entry 0. For example, 400° reduces to 40°, giving
            /// index 1 and fraction 10/30, so the result is Z_Offset[1] plus one third of the step
            /// to Z_Offset[2]. The index is only in range for angles that reduce into 0 to just
            /// under 360.
            /// </summary>
            public readonly double Get_Z_Offset(double Angle) {
                Angle %= 360;
                int a = (int)(Angle / 30);
                double m = Z_Offset[a];
                double n = a < 11 ? Z_Offset[a + 1] : Z_Offset[0];
                return (Angle % 30 / 30) * (n - m) + m;
            }

            /// <summary>
            /// Queues the whole circular pass for head C: travel and reorientation, descent, the
            /// rotary sweep with valve triggers, then the chosen backtrack and the lift to the wait
            /// height. The parameter C is the head index and shadows the field C, so the start
            /// angle is read as this.C throughout. T and i are passed through to every buffered
            /// command.
            /// </summary>
            internal readonly unsafe void Circular(int C, int T, int i, DispensingArc Dis) {
                DJ_Position DotPos = new DJ_Position();
                XYPosition CCD_Pos = new XYPosition();
                XYPosition CCD_OperationPos = new XYPosition();
                XYPosition Diameterpos = new XYPosition();
                XYZPosition MyPos = new XYZPosition();
                CCD_Pos.X = X;
                CCD_Pos.Y = Y;
                // Converts the programmed XY into a table position relative to this head's camera;
                // its negation becomes PtPos for the XY moves below.
                Calculate.OperationPos(CCD_Pos, Dis.CCD_Pos(C), ref CCD_OperationPos, default);
                double AA;
                // Head 0 mirrors the tilt and places the nozzle on the negative side of the
                // circle's radius; any other head uses the positive side.
                if (C == 0) {
                    AA = -A;
                    CCD_Pos.X = -Diameter / 2;
                } else {
                    AA = A;
                    CCD_Pos.X = Diameter / 2;
                }
                // CCD_Pos.Y is reused as a Z height here, raised by the calibrated base Z only
                // once that head's camera calibration is complete.
                if (Dis.CCD_Pos(C).IsCalculateComplete) {
                    CCD_Pos.Y = Z + YK_Controler.DisBase.Bit_Base[Dis.GroupIndex + C].CCD_Pos.Zp[0];
                } else {
                    CCD_Pos.Y = Z;
                }
                // Dividing by degrees per radian passes the tilt in radians. The radius offset and
                // height are combined with the head's R_Offset; the result's X becomes the nozzle
                // X and its Y the height before camera Z is added.
                Calculate.OperationPos(CCD_Pos, new XYPosition(Dis.DefaultValue.R_Offset[C].X, Dis.DefaultValue.R_Offset[C].Y), AA / 57.29577951308232, ref Diameterpos);
                MyPos.X = Diameterpos.X;
                MyPos.Y = 0;
                MyPos.Z = Diameterpos.Y + Dis.CamPos_Z(C);
                DotPos.Type = DJ_Type.Line;
                DotPos.Position.X = MyPos.X;
                DotPos.Position.Y = MyPos.Y;
                // Travel height: the start dot's Z is used as is when it was taught with the
                // current move offset. Otherwise it is shifted by the difference between the two
                // offsets' Z values.
                if (Dis.StartDot[C].MoveSelect == Dis.MoveOffset[C].Num) {
                    DotPos.Position.Z = Dis.StartDot[C].Position.Z;
                } else {
                    DotPos.Position.Z = Dis.StartDot[C].Position.Z + Dis.MoveOffset[C].Z[Dis.StartDot[C].MoveSelect] - Dis.MoveOffset[C].Z[Dis.MoveOffset[C].Num];
                }
                DotPos.A = Dis.StartDot[C].A;
                DotPos.C = Dis.StartDot[C].C;
                DotPos.PtPos.X = -CCD_OperationPos.X;
                DotPos.PtPos.Y = -CCD_OperationPos.Y;
                DotPos.Vel = Dis.DJINIT[C].MoveSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                DotPos.MoveSelect = Dis.MoveOffset[C].Num;
                // First move reaches the new X at the start dot's orientation, at the move speed
                // percentage of max speed.
                Dis.Conti_Line(C, T, DotPos, false, (uint)i);

                // Reorients in place to the pass's tilt and start angle, so the descent that
                // follows happens at the final orientation.
                DotPos.A = AA;
                DotPos.C = this.C;
                Dis.Conti_Line(C, T, DotPos, false, (uint)i);

                Dis.CurrentDot[C].Type = DJ_Type.Line;
                Dis.CurrentDot[C].Position.X = MyPos.X;
                Dis.CurrentDot[C].Position.Y = MyPos.Y;
                // Descends to the working height plus the table correction at the start angle, at
                // the Z axis speed percentage.
                Dis.CurrentDot[C].Position.Z = MyPos.Z + Get_Z_Offset(this.C);
                Dis.CurrentDot[C].A = AA;
                Dis.CurrentDot[C].C = this.C;
                Dis.CurrentDot[C].PtPos.X = -CCD_OperationPos.X;
                Dis.CurrentDot[C].PtPos.Y = -CCD_OperationPos.Y;
                Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                Dis.CurrentDot[C].MoveSelect = Dis.MoveOffset[C].Num;
                Dis.Conti_Line(C, T, Dis.CurrentDot[C], false, (uint)i);
                // Turns surface speed into degrees per second of rotation: Speed / (π·Diameter)
                // revolutions per second times 360. With the defaults of 5 mm/s and 3 mm that is
                // about 191°/s, and this rate stays on CurrentDot through the sweep.
                Dis.CurrentDot[C].Vel = (Speed / Diameter / Math.PI) * 360;
                Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                // Also sends the XY table to the negated camera-relative position at the axis's
                // maximum dot velocity.
                YK_Controler.Line2(Dis.AxisX1[C], Dis.AxisY1[C], Dis.CurrentDot[C].PtPos.X, Dis.CurrentDot[C].PtPos.Y, *Dis.AxisX1[C].DotMaxVel, (YK_Controler.Posi_Mode)1);

                // After the start delay, an OnExtends of 0 opens the valve at once and waits
                // ValveDelay; a positive OnExtends uses the angle trigger below instead.
                Dis.BufDelay(C, StartDelay, (uint)i);
                if (Dis.ValveEN(C) && OnExtends == 0) {
                    Dis.Output_Valve(C, true, (uint)i, 0, 0, YKE_GROUP_COMPARE_MODE.equal);
                    Dis.BufDelay(C, ValveDelay, (uint)i);
                }

                // The sweep covers the lead-in, the dispensing arc and the run-out, split into
                // segments of about 30°. With the defaults, 90 + 360 + 180 = 630°, n = 21 and S =
                // 30°; 640° would give n = 21 and S ≈ 30.48°.
                double DJTotal = DisAngle + OffExtends + OnExtends;
                uint n = (uint)Math.Round(DJTotal / 30);
                double S = DJTotal / n;

                // Valve triggers are given as angles into the sweep: open at OnExtends and close
                // at OnExtends + DisAngle, leaving OffExtends of rotation with the valve shut.
                if (Dis.ValveEN(C) && OnExtends > 0) {
                    Dis.Output_Valve(C, true, (uint)i, n, OnExtends, YKE_GROUP_COMPARE_MODE.less);
                }
                if (Dis.ValveEN(C)) {
                    Dis.Output_Valve(C, false, (uint)i, n, OnExtends + DisAngle, YKE_GROUP_COMPARE_MODE.less);
                }

                // Each segment end gets its own height from the correction table, so Z follows the
                // 12-point profile around the circle. When DJTotal is under 15°, n rounds to 0 and
                // this loop is skipped.
                if (n > 0) {
                    for (int q = 1; q <= n; q++) {
                        Dis.CurrentDot[C].C = this.C + q * S;
                        Dis.CurrentDot[C].Position.Z = MyPos.Z + Get_Z_Offset(Dis.CurrentDot[C].C);
                        Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    }
                }

                // Targets the exact end angle, which still gives a move when n is 0.
                Dis.CurrentDot[C].C = this.C + DJTotal;
                Dis.CurrentDot[C].Position.Z = MyPos.Z + Get_Z_Offset(Dis.CurrentDot[C].C);
                Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                // Optional extra rotation past the end, lowering the Z value by ForwardLift in the
                // same move.
                if (ForwardLength > 0) {
                    Dis.CurrentDot[C].C += ForwardLength;
                    Dis.CurrentDot[C].Position.Z -= ForwardLift;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                }

                // Every branch finishes with LiftDelay and a move to the wait height at the Z axis
                // speed percentage. Cross types turn back by BacktrackLength; Forward types
                // continue past the end by it. Back types lower Z by BacktrackGap in the same move
                // as the turn, at BacktrackSpeed converted to degrees per second. Plane types
                // first move Z alone at BacktrackSpeed as given, then turn.
                switch (BacktrackType) {
                case BacktrackType.BackCross:
                    Dis.CurrentDot[C].Position.Z -= BacktrackGap;
                    Dis.CurrentDot[C].C -= BacktrackLength;
                    Dis.CurrentDot[C].Vel = (BacktrackSpeed / Diameter / Math.PI) * 360;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.BufDelay(C, LiftDelay, (uint)i);
                    Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                    Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                    break;
                case BacktrackType.PlaneCross:
                    Dis.CurrentDot[C].Position.Z -= BacktrackGap;
                    Dis.CurrentDot[C].Vel = BacktrackSpeed;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.CurrentDot[C].C -= BacktrackLength;
                    Dis.CurrentDot[C].Vel = (BacktrackSpeed / Diameter / Math.PI) * 360;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.BufDelay(C, LiftDelay, (uint)i);
                    Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                    Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    break;
                case BacktrackType.BackForward:
                    Dis.CurrentDot[C].Position.Z -= BacktrackGap;
                    Dis.CurrentDot[C].C += BacktrackLength;
                    Dis.CurrentDot[C].Vel = (BacktrackSpeed / Diameter / Math.PI) * 360;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.BufDelay(C, LiftDelay, (uint)i);
                    Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                    Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                    break;
                case BacktrackType.PlaneForward:
                    Dis.CurrentDot[C].Position.Z -= BacktrackGap;
                    Dis.CurrentDot[C].Vel = BacktrackSpeed;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.CurrentDot[C].C += BacktrackLength;
                    Dis.CurrentDot[C].Vel = (BacktrackSpeed / Diameter / Math.PI) * 360;
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                    Dis.BufDelay(C, LiftDelay, (uint)i);
                    Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                    Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                    Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                    break;
                // With no backtrack type, a positive gap still gives a Z move at BacktrackSpeed
                // before the delay and lift; with no gap the head only waits and lifts.
                default:
                    if (BacktrackGap > 0) {
                        Dis.CurrentDot[C].Position.Z -= BacktrackGap;
                        Dis.CurrentDot[C].Vel = BacktrackSpeed;
                        Dis.Conti_CZ(C, T, Dis.CurrentDot[C], true, (uint)i);
                        Dis.BufDelay(C, LiftDelay, (uint)i);
                        Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                        Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                        Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                    } else {
                        Dis.BufDelay(C, LiftDelay, (uint)i);
                        Dis.CurrentDot[C].Vel = Dis.DJINIT[C].AxixZSpeed * Dis.DJINIT[C].MaxSpeed / 100;
                        Dis.CurrentDot[C].Position.Z = Z_WaitPosition + Dis.CamPos_Z(C);
                        Dis.Conti_CZ(C, T, Dis.CurrentDot[C], false, (uint)i);
                    }
                    break;
                }
            }
        }

        public partial struct DJ_Runway {
            /// <summary>
            /// Node name this step is read from; ToObj compares against the same literal.
            /// </summary>
            internal const string Root = "DJCNode";

            /// <summary>
            /// Filled by ToObj from child nodes of the same names; the delays are ints and
            /// everything else is a double.
            /// </summary>
            public double X1;
            public double Y1;
            public double X2;
            public double Y2;
            public double Z;
            public double A;
            public double Diameter;
            public int WaitDelay;
            public int StartDelay;
            public double OnAngle;
            public double OffAngle;
            public int LiftDelay;
            public double LiftDistance;
            public double LiftVel;
            public double Z_WaitPosition;

            /// <summary>
            /// Accepts only a node named DJCNode that has children. It resets through Init first,
            /// so a missing child keeps its default and an unknown name is ignored. Each value is
            /// unboxed with a direct cast, so a child holding another numeric type, such as an int
            /// under X1, throws InvalidCastException. Returns false and leaves the struct unchanged
            /// when the node does not match.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArc Dis) {
                if (Node.Name == "DJCNode" && Node.Nodes.Count > 0) {
                    Init(Dis);
                    foreach (TreeListNode node in Node.Nodes) {
                        switch (node.Name) {
                        case "X1":
                            X1 = (double)node.Value;
                            break;
                        case "Y1":
                            Y1 = (double)node.Value;
                            break;
                        case "X2":
                            X2 = (double)node.Value;
                            break;
                        case "Y2":
                            Y2 = (double)node.Value;
                            break;
                        case "Z":
                            Z = (double)node.Value;
                            break;
                        case "A":
                            A = (double)node.Value;
                            break;
                        case "Diameter":
                            Diameter = (double)node.Value;
                            break;
                        case "WaitDelay":
                            WaitDelay = (int)node.Value;
                            break;
                        case "StartDelay":
                            StartDelay = (int)node.Value;
                            break;
                        case "OnAngle":
                            OnAngle = (double)node.Value;
                            break;
                        case "OffAngle":
                            OffAngle = (double)node.Value;
                            break;
                        case "LiftDelay":
                            LiftDelay = (int)node.Value;
                            break;
                        case "LiftDistance":
                            LiftDistance = (double)node.Value;
                            break;
                        case "LiftVel":
                            LiftVel = (double)node.Value;
                            break;
                        case "Z_WaitPosition":
                            Z_WaitPosition = (double)node.Value;
                            break;
                        }
                    }
                    // Rewrites the node's title from the values just read, showing both points and
                    // Z to three decimals.
                    Node.Text = $"{CmdMessages.String[2]},[{X1:N3},{Y1:N3}][{X2:N3},{Y2:N3}],[{Z:N3}]";
                    return true;
                }
                return false;
            }
        }
    }
}
