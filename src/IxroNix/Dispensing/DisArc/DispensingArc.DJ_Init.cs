/*
 * Holds the initialization-step data for arc dispensing and the routine that starts a run. DJ_Init
 * and DJ_Circular fill themselves from a TreeListNode tree through ToObj, each calling its own
 * Init first so that children missing from the tree keep their defaults. DJ_Init.ToNode builds the
 * tree that DJ_Init.ToObj reads back. DJ_Init.BeginRun resets per-head state held in the shared
 * DispensingArc, seeds CurrentDot and StartDot from the live axis positions, and hands CurrentDot
 * to Conti_Line. DJ_Position.Changed re-expresses a stored point when the head's active
 * move-offset entry changes, and EndObj bundles two or three points as one path segment.
 */
namespace IxroNix.Dispensing.DisArc
{
    using global::YKCat2;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::IxroNix.YKM;
    using static global::IxroNix.Control.Main.Language;
    using global::IxroNix.Data.Main;
    using global::IxroNix.Data.Main.BaseStructure;
    using global::IxroNix.Dispensing.Dis;
    using global::IxroNix.Dispensing.Main;
    using global::IxroNix.DispensingEx;
    using static global::IxroNix.Dispensing.Main.Trajectory;
    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// A path point for one head. BeginRun fills Position from the axis position minus
        /// PosOffset and minus the MoveOffset entry that is active at the time, so Position only
        /// maps back to an axis target together with the entry recorded in MoveSelect.
        /// </summary>
        public struct DJ_Position
        {
            public XYZPosition Position;

            public XYPosition PtPos;

            public double A, C, Vel;

            public DJ_Type Type;

            /// <summary>
            /// Index into the MoveOffset[Num].X/Y/Z arrays that Position was computed against;
            /// Changed compares it with the head's current entry.
            /// </summary>
            public int MoveSelect;

            public bool FixedAxisB;

            public double FixedAxisB_Pos;

            /// <summary>
            /// Re-bases Position from the entry in MoveSelect to the head's current entry
            /// MoveOffset[Num].Num by adding old offset minus new offset on each axis. Example: X =
            /// 10, old X offset 2, new X offset 5 gives X = 10 + 2 − 5 = 7, so Position plus offset
            /// stays 12 and the physical target does not move.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Changed(DispensingArc Dis, int Num)
            {
                Position.X += Dis.MoveOffset[Num].X[MoveSelect] - Dis.MoveOffset[Num].X[Dis.MoveOffset[Num].Num];
                Position.Y += Dis.MoveOffset[Num].Y[MoveSelect] - Dis.MoveOffset[Num].Y[Dis.MoveOffset[Num].Num];
                Position.Z += Dis.MoveOffset[Num].Z[MoveSelect] - Dis.MoveOffset[Num].Z[Dis.MoveOffset[Num].Num];
                // Recording the new entry means a second call with the same Num adds zero and
                // leaves Position unchanged.
                MoveSelect = Dis.MoveOffset[Num].Num;
            }
        }

        /// <summary>
        /// Speed settings of the init step. BeginRun uses AxixZSpeed as a percentage of MaxSpeed
        /// when it sets the starting velocity.
        /// </summary>
        public struct DJ_Init
        {
            /// <summary>
            /// ToObj accepts only a node with this name, and ToNode gives this name to the parent
            /// node it builds.
            /// </summary>
            internal const string Root = "Init";

            public double MaxSpeed;

            public double MoveSpeed;

            public double LineSpeed;

            public double AxixZSpeed;

            public double CornerDistance;


            /// <summary>
            /// Returns false and leaves the struct untouched unless the node is named Root and has
            /// at least one child. Children with unknown names are skipped, a repeated name lets
            /// the later child win, and a value that is not a boxed double makes the cast throw
            /// InvalidCastException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                if (Node.Name == Root && Node.Nodes.Count > 0)
                {
                    // Resetting first means any setting absent from the tree keeps the Init
                    // default and not a value left from an earlier load.
                    Init(Dis);
                    foreach (TreeListNode TreeListNode in Node.Nodes)
                    {
                        string text = TreeListNode.Name;
                        if (text == L84vNH5Fot.H0uSRK2Fqk(104596))
                        {
                            MaxSpeed = (double)TreeListNode.Value;
                        }
                        else if (text == L84vNH5Fot.H0uSRK2Fqk(101450))
                        {
                            MoveSpeed = (double)TreeListNode.Value;
                        }
                        else if (text == L84vNH5Fot.H0uSRK2Fqk(47464))
                        {
                            LineSpeed = (double)TreeListNode.Value;
                        }
                        else if (text == L84vNH5Fot.H0uSRK2Fqk(101472))
                        {
                            AxixZSpeed = (double)TreeListNode.Value;
                        }
                        else if (text == L84vNH5Fot.H0uSRK2Fqk(104636))
                        {
                            CornerDistance = (double)TreeListNode.Value;
                        }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Builds a Root node with five children in a fixed order, using the same names that
            /// ToObj matches, so its output can be read back by ToObj. The struct is readonly here,
            /// so building the node never changes the settings. The MaxSpeed child also receives
            /// the owner's current Dis.MaxSpeed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingArc Dis)
            {
                TreeListNode treeListNode = new TreeListNode(L84vNH5Fot.H0uSRK2Fqk(104596), DisLanguage.MaxSpeedMessage.String, MaxSpeed, 2, Dis.MaxSpeed, 10.0, L84vNH5Fot.H0uSRK2Fqk(47300));
                TreeListNode treeListNode2 = new TreeListNode(L84vNH5Fot.H0uSRK2Fqk(101450), DisLanguage.MoveSpeedMessage.String, MoveSpeed, 2, 100.0, 0.01, L84vNH5Fot.H0uSRK2Fqk(17262));
                TreeListNode treeListNode3 = new TreeListNode(L84vNH5Fot.H0uSRK2Fqk(47464), DisLanguage.LineSpeedMessage.String, LineSpeed, 2, 100.0, 0.01, L84vNH5Fot.H0uSRK2Fqk(17262));
                TreeListNode treeListNode4 = new TreeListNode(L84vNH5Fot.H0uSRK2Fqk(101472), DisLanguage.AxixZSpeedMessage.String, AxixZSpeed, 2, 100.0, 0.01, L84vNH5Fot.H0uSRK2Fqk(17262));
                TreeListNode treeListNode5 = new TreeListNode(L84vNH5Fot.H0uSRK2Fqk(104636), DisLanguage.CornerDistanceMessage.String, CornerDistance, 3, 1.0, 0.0, L84vNH5Fot.H0uSRK2Fqk(17138));
                // The parent node is marked as a command, non-data and move node, and its text
                // wraps CmdMessages.String[0] between two fixed pieces.
                return new TreeListNode(Root, L84vNH5Fot.H0uSRK2Fqk(101924) + CmdMessages.String[0] + L84vNH5Fot.H0uSRK2Fqk(31800), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 0,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                {
                    treeListNode,
                    treeListNode2,
                    treeListNode3,
                    treeListNode4,
                    treeListNode5
                }
                };
            }

            /// <summary>
            /// MaxSpeed is copied from the owning DispensingArc; the other settings get fixed
            /// values: MoveSpeed 100, LineSpeed 10, AxixZSpeed 50 and CornerDistance 0.1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init(DispensingArc Dis)
            {
                MaxSpeed = Dis.MaxSpeed;
                MoveSpeed = 100.0;
                LineSpeed = 10.0;
                AxixZSpeed = 50.0;
                CornerDistance = 0.1;
            }

            /// <summary>
            /// Prepares head Num for a run. Mode 1 sets the valve flags and takes Z from WaitPos_Z;
            /// any other mode takes Z from CamPos_Z. The speeds come from Dis.DJINIT[Num] and not
            /// from this instance's fields. The method is unsafe because it dereferences the
            /// DotMaxVel pointer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void BeginRun(int Num, int Mode, int Segment, DispensingArc Dis)
            {
                if (Mode == 1)
                {
                    Dis.Valve[Num].Y_EX = true;
                    Dis.Valve[Num].Out = false;
                }
                // UseNum chooses the active MoveOffset entry: values 0 and 3 select entry 0, and
                // values 1 and 2 select entry 1. Any other value leaves the entry as it is. Only
                // value 0 also clears the first 1000 CCD position entries of this head and the
                // group's CCD_Pos.
                if (Dis.UseNum(Num) == 0)
                {
                    for (int i = 0; i < 1000; i++)
                    {
                        Dis.CCD_Pos_List[Num].Bit_Base[i].Init();
                    }
                    // The controller's Bit_Base is indexed by the group base GroupIndex plus the
                    // head number.
                    YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex + Num].CCD_Pos.Init();
                    Dis.MoveOffset[Num].Num = 0;
                }
                else if (Dis.UseNum(Num) == 1)
                {
                    Dis.MoveOffset[Num].Num = 1;
                }
                else if (Dis.UseNum(Num) == 2)
                {
                    Dis.MoveOffset[Num].Num = 1;
                }
                else if (Dis.UseNum(Num) == 3)
                {
                    Dis.MoveOffset[Num].Num = 0;
                }
                // Clears the Z correction and sets CurrentIndex to -1, which lies below any valid
                // list index.
                Dis.ZOffset[Num] = 0.0;
                Dis.CurrentIndex[Num] = -1;
                // Every AOI and Action entry is set to 无效, so flags from an earlier run do not
                // carry into this one.
                for (int j = 0; j < Dis.AOI.Count; j++)
                {
                    Dis.AOI[j].Flag = global::IxroNix.Dispensing.Dis.Dispensing.State.无效;
                }
                for (int k = 0; k <= Dis.Action.Count - 1; k++)
                {
                    Dis.Action[k].Flag = global::IxroNix.Dispensing.Dis.Dispensing.State.无效;
                }
                // Reports DJ_ALM.None with first argument 0 before motion starts.
                Dis.ALM_Code(0, DJ_ALM.None);
                // Example: axis X at 120, PosOffset.X 20, active MoveOffset X 5 gives Position.X =
                // 95, the same frame that DJ_Position.Changed works in.
                Dis.CurrentDot[Num].Position.X = Dis.AxisX[Num].Position - Dis.PosOffset[Num].X - Dis.MoveOffset[Num].X[Dis.MoveOffset[Num].Num];
                Dis.CurrentDot[Num].Position.Y = Dis.AxisY[Num].Position - Dis.PosOffset[Num].Y - Dis.MoveOffset[Num].Y[Dis.MoveOffset[Num].Num];
                // Z uses the same subtraction of PosOffset and the active move offset, starting
                // from the wait height in mode 1 and from the camera height otherwise.
                if (Mode == 1)
                {
                    Dis.CurrentDot[Num].Position.Z = Dis.WaitPos_Z(Num) - Dis.PosOffset[Num].Z - Dis.MoveOffset[Num].Z[Dis.MoveOffset[Num].Num];
                }
                else
                {
                    Dis.CurrentDot[Num].Position.Z = Dis.CamPos_Z(Num) - Dis.PosOffset[Num].Z - Dis.MoveOffset[Num].Z[Dis.MoveOffset[Num].Num];
                }
                Dis.CurrentDot[Num].A = Dis.AxisA[Num].Position;
                Dis.CurrentDot[Num].C = Dis.AxisC[Num].Position;
                Dis.CurrentDot[Num].Type = DJ_Type.Move;
                // Example: AxixZSpeed 50 and MaxSpeed 200 give Vel = 50 × 200 / 100 = 100.
                Dis.CurrentDot[Num].Vel = Dis.DJINIT[Num].AxixZSpeed * Dis.DJINIT[Num].MaxSpeed / 100.0;
                // Recording the active entry here lets later Changed calls shift this point
                // correctly when the entry changes.
                Dis.CurrentDot[Num].MoveSelect = Dis.MoveOffset[Num].Num;
                Dis.CurrentDot[Num].PtPos.X = 0.0;
                Dis.CurrentDot[Num].PtPos.Y = 0.0;
                // StartDot takes its position, velocity and type from CurrentDot and the same
                // offset entry, so the run's first point equals the current point.
                Dis.StartDot[Num].Position.X = Dis.CurrentDot[Num].Position.X;
                Dis.StartDot[Num].Position.Y = Dis.CurrentDot[Num].Position.Y;
                Dis.StartDot[Num].Position.Z = Dis.CurrentDot[Num].Position.Z;
                Dis.StartDot[Num].Vel = Dis.CurrentDot[Num].Vel;
                Dis.StartDot[Num].Type = Dis.CurrentDot[Num].Type;
                Dis.StartDot[Num].MoveSelect = Dis.MoveOffset[Num].Num;
                Dis.StartDot[Num].PtPos.X = 0.0;
                Dis.StartDot[Num].PtPos.Y = 0.0;
                // Segment is cast to uint, so a negative value reaches Conti_Line as a large
                // positive number.
                Dis.Conti_Line(Num, Mode, Dis.CurrentDot[Num], false, (uint)Segment);
                // Only for UseNum 0, moves AxisX1 and AxisY1 in absolute mode to CurrentDot's
                // PtPos, which this method set to (0, 0), at the speed read through DotMaxVel.
                if (Dis.UseNum(Num) == 0)
                {
                    YK_Controler.Line2(Dis.AxisX1[Num], Dis.AxisY1[Num], Dis.CurrentDot[Num].PtPos.X, Dis.CurrentDot[Num].PtPos.Y, *Dis.AxisX1[Num].DotMaxVel, YK_Controler.Posi_Mode.Absolute);
                }
            }
        }

        public partial struct DJ_Circular
        {
            /// <summary>
            /// Name that DJ_Circular.ToObj requires on its node.
            /// </summary>
            internal const string Root = "CircularNode";

            public double X;

            public double Y;

            public double Z;

            public double A;

            public double C;

            public double Diameter;

            public double DisAngle;

            public int ValveDelay;

            public int StartDelay;

            public double OnExtends;

            public double OffExtends;

            public double Speed;

            public int LiftDelay;

            public double ForwardLength;

            public double ForwardLift;

            /// <summary>
            /// When ToObj finds a Z_Offset child whose value is not a double[], this becomes a new
            /// 12-element array of zeros.
            /// </summary>
            public double[] Z_Offset;

            public BacktrackType BacktrackType;

            public double BacktrackLength;

            public double BacktrackGap;

            public double BacktrackSpeed;

            public double Z_WaitPosition;

            /// <summary>
            /// Uses the same rule as DJ_Init.ToObj: a node named Root with at least one child, Init
            /// first, unknown names skipped and wrong value types throwing on the cast. Children
            /// with a null name are skipped before any comparison. Backtrack settings are read from
            /// the children of a nested BNode child.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, DispensingArc Dis)
            {
                if (Node.Name == Root && Node.Nodes.Count > 0)
                {
                    Init(Dis);
                    foreach (TreeListNode current in Node.Nodes)
                    {
                        string text = current.Name;
                        if (text == null)
                        {
                            continue;
                        }
                        if (text == "X")
                        {
                            X = (double)current.Value;
                        }
                        else if (text == "Y")
                        {
                            Y = (double)current.Value;
                        }
                        else if (text == "Z")
                        {
                            Z = (double)current.Value;
                        }
                        else if (text == "A")
                        {
                            A = (double)current.Value;
                        }
                        else if (text == "C")
                        {
                            C = (double)current.Value;
                        }
                        else if (text == "Diameter")
                        {
                            Diameter = (double)current.Value;
                        }
                        else if (text == "DisAngle")
                        {
                            DisAngle = (double)current.Value;
                        }
                        else if (text == "ValveDelay")
                        {
                            ValveDelay = (int)current.Value;
                        }
                        else if (text == "StartDelay")
                        {
                            StartDelay = (int)current.Value;
                        }
                        else if (text == "OnExtends")
                        {
                            OnExtends = (double)current.Value;
                        }
                        else if (text == "OffExtends")
                        {
                            OffExtends = (double)current.Value;
                        }
                        else if (text == "Speed")
                        {
                            Speed = (double)current.Value;
                        }
                        else if (text == "LiftDelay")
                        {
                            LiftDelay = (int)current.Value;
                        }
                        else if (text == "ForwardLength")
                        {
                            ForwardLength = (double)current.Value;
                        }
                        else if (text == "ForwardLift")
                        {
                            ForwardLift = (double)current.Value;
                        }
                        else if (text == "Z_Offset")
                        {
                            // The pattern match keeps the stored array itself when the value is a
                            // double[], so later changes to it are seen through Z_Offset.
                            if (current.Value is double[] array)
                            {
                                Z_Offset = array;
                            }
                            else
                            {
                                Z_Offset = new double[12];
                            }
                        }
                        else if (text == "BNode")
                        {
                            // Only the children of BNode are checked against the backtrack names,
                            // and any other names under it are ignored.
                            foreach (TreeListNode current2 in current.Nodes)
                            {
                                string text2 = current2.Name;
                                if (text2 == "BacktrackType")
                                {
                                    // The enum cast unboxes the value and throws if the value is
                                    // not a boxed BacktrackType or its underlying integer type.
                                    BacktrackType = (BacktrackType)current2.Value;
                                }
                                else if (text2 == "BacktrackLength")
                                {
                                    BacktrackLength = (double)current2.Value;
                                }
                                else if (text2 == "BacktrackGap")
                                {
                                    BacktrackGap = (double)current2.Value;
                                }
                                else if (text2 == "BacktrackSpeed")
                                {
                                    BacktrackSpeed = (double)current2.Value;
                                }
                                else if (text2 == "Z_WaitPosition")
                                {
                                    Z_WaitPosition = (double)current2.Value;
                                }
                            }
                        }
                    }
                    // After loading, the node text is rebuilt with X, Y and Z rounded to three
                    // decimals, for example 12.34567 shows as 12.346.
                    Node.Text = string.Format(L84vNH5Fot.H0uSRK2Fqk(103658), L84vNH5Fot.H0uSRK2Fqk(101924) + CmdMessages.String[1] + L84vNH5Fot.H0uSRK2Fqk(31800), Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// One path segment as an ordered list of points, with Type saying how the points are
        /// joined.
        /// </summary>
        internal struct EndObj
        {
            public EndObj_Type Type;

            public List<DJ_Position> Points;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(DJ_Position start, DJ_Position end)
            {
                // The two-point form is always a line from start to end.
                Type = EndObj_Type.Line;
                Points = new List<DJ_Position>
                {
                    start,
                    end
                };
            }

            /// <summary>
            /// The three-point form defaults to an arc through middle, but the caller may pass
            /// another type for the same three points.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(DJ_Position start, DJ_Position middle, DJ_Position end, EndObj_Type type = EndObj_Type.Arc)
            {
                Type = type;
                Points = new List<DJ_Position>
                {
                    start,
                    middle,
                    end
                };
            }

            /// <summary>
            /// Creates an empty list for the caller to fill, so Points is never null after this
            /// constructor.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(EndObj_Type type)
            {
                Type = type;
                Points = new List<DJ_Position>();
            }
        }

        /// <summary>
        /// Runs LaserCamPos_Operate for head 0 with second argument 0; OnLaserCamPos1 does the same
        /// for head 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLaserCamPos0()
        {
            LaserCamPos_Operate(0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLaserCamPos1()
        {
            LaserCamPos_Operate(1, 0);
        }

        /// <summary>
        /// Runs WorkEx1 for head 0; OnWork1 does the same for head 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWork0()
        {
            WorkEx1(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWork1()
        {
            WorkEx1(1);
        }
    }
}
