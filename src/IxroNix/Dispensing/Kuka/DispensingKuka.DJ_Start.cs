/*
 * Converts dispensing start, move and end commands between their tree-editor form and struct
 * fields, and turns start and move commands into motion and valve output for the controller. ToObj
 * first resets the fields through Init and then copies each child value it recognises. ToNode
 * rebuilds the child rows with their limits, in the fixed order that NodePositionUpdate reads by
 * position. Generate adds the array offsets to the stored point, maps it through the camera
 * position with Calculate.OperationPos, and writes the result into the shared a.TempPosition
 * before each Conti_Line or Conti_PTP call. For FileType.Dis the start and move generators wrap
 * their output between a "mov" header line and an "[/ENDFUNC]" line in a.CommandList.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Data.Main;
using IxroNix.Data;
using SharpDX;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using IxroNix;
using System.Windows.Media.Media3D;
using System.Windows.Interop;
using System.ComponentModel.Design.Serialization;
using System.Windows.Controls;
using System.ComponentModel.Design;
using IxroNix.Dispensing.Main;


namespace IxroNix.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// Start command of a dispensing path: a target pose, an approach distance and dwell, plus
        /// the valve settings applied when the tool arrives at the pose.
        /// </summary>
        public struct DJ_Start
        {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Dwell in milliseconds passed to the final Conti_Line of Generate; the editor allows
            /// 0 to 100000.
            /// </summary>
            public int Delay;
            /// <summary>
            /// Approach offset along the tool Z axis; when above zero Generate first stops short of
            /// the pose by this amount, otherwise it approaches at the previous Z height.
            /// </summary>
            public double StartDistance;

            /// <summary>
            /// Valve settings read from the nested command node; Value is the duration and may be
            /// rescaled in Generate when AQA is on.
            /// </summary>
            public int Num;
            public double Value;
            public double Dist;
            public int ValveDelay;
            public bool AQA;
            public double AQA_MaxDiff; 
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // A node with another name, or with no children, returns false and leaves every
                // field as it was. A match resets all fields to the Init defaults first, so any
                // child missing from the tree keeps its default rather than an earlier value.
                if (Node.Name == CmdObjID_Start && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        // Children are matched by name, not by position, so their order does not
                        // matter and unknown names are skipped; each cast expects the stored value
                        // to already be boxed as that exact type.
                        switch (item.Name)
                        {
                            case "X": X = (double)item.Value; break;
                            case "Y": Y = (double)item.Value; break;
                            case "Z": Z = (double)item.Value; break;
                            case "A": A = (double)item.Value; break;
                            case "B": B = (double)item.Value; break;
                            case "C": C = (double)item.Value; break;
                            case StartDelayID: Delay = (int)item.Value; break;
                            case nameof(StartDistance): StartDistance = (double)item.Value; break;
                            case CmdObjID_Command:
                                // The nested command node holds the valve parameters; its own
                                // caption is rebuilt afterwards so it shows the duration just
                                // read.
                                foreach (TreeListNode item_ in item.Nodes)
                                {
                                    switch (item_.Name)
                                    {
                                        case ValveNumID: Num = (int)item_.Value; break;
                                        case DurationID: Value = (double)item_.Value; break;
                                        case DistID: Dist = (double)item_.Value; break;
                                        case ValveDelayID: ValveDelay = (int)item_.Value; break;
                                        case nameof(AQA): AQA = (bool)item_.Value; break;
                                        case nameof(AQA_MaxDiff): AQA_MaxDiff = (double)item_.Value; break;
                                    }
                                }
                                item.Text = CmdMessages.String[9] + ":" + DisLanguage.ValueMessage.String + ":" + Value;
                                break;
                        }
                    }
                    // The caption shows coordinates rounded to two decimals, so X=12.3456 appears
                    // as X=12.35, while the fields keep full precision.
                    Node.Text = CmdMessages.String[3] + ":X=" + System.Math.Round(X, 2) + " Y=" + System.Math.Round(Y, 2) + " Z=" + System.Math.Round(Z, 2);
                    return true;
                } 
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis)
            {
                // Same two-decimal rounding as the caption built in ToObj, so both paths give the
                // same text.
                double rx = System.Math.Round(X, 2);
                double ry = System.Math.Round(Y, 2);
                double rz = System.Math.Round(Z, 2);
                // Child rows are added in the fixed order X, Y, Z, A, B, C, delay, start distance,
                // and then the command node; NodePositionUpdate relies on indices 0 to 5 of this
                // order. X to B take their limits from the machine, while C is bounded to
                // 0..359.999 degrees.
                TreeListNode node = new(CmdObjID_Start, $"{CmdMessages.String[3]}:X={rx} Y={ry} Z={rz}", MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 3,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes =
                        {
                            new("X", "X", X, 2, Dis.X_Max, Dis.X_Min, Unit_mm),
                            new("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min, Unit_mm),
                            new("Z", "Z", Z, 2, Dis.Z_MaxDis, Dis.Z_MinDis, Unit_mm),
                            new("A", "A", A, 2, Dis.A_Max, Dis.A_Min, Unit_Degree),
                            new("B", "B", B, 2, Dis.B_Max, Dis.B_Min, Unit_Degree),
                            new("C", "C", C, 2, 359.999, 0, Unit_Degree),
                            new(StartDelayID, DisLanguage.DelayMessage.String, Delay, 0, 100000, 0, Unit_Millisecond),
                            new(nameof(StartDistance), DisLanguage.StartDistanceMessage.String, StartDistance, 2, 1000, 0, Unit_mm),
                        }
                };
                TreeListNode node1 = new(CmdObjID_Command, CmdMessages.String[9] + ":" + DisLanguage.ValueMessage.String + ":" + Value, MyTreeListView.OperationType.None);
                // The valve number range follows the valve count, so with three valves it runs
                // from -1 to 2.
                node1.Nodes.Add(new TreeListNode(ValveNumID, DisLanguage.NumMessage.String, Num, 0, Dis.Valve.Count - 1, -1, ""));
                node1.Nodes.Add(new TreeListNode(DurationID, DisLanguage.ValueMessage.String, Value, 2, 100, 0, Unit_Millisecond));
                node1.Nodes.Add(new TreeListNode(DistID, DisLanguage.DistMessage.String, Dist, 2, 1000, -1000, Unit_mm));
                node1.Nodes.Add(new TreeListNode(ValveDelayID, DisLanguage.ValveDelayMessage.String, ValveDelay, 0, 10000, -10000, Unit_Millisecond));
                node1.Nodes.Add(new TreeListNode(nameof(AQA), nameof(AQA),AQA));
                node1.Nodes.Add(new TreeListNode(nameof(AQA_MaxDiff), Unit_mm + DisLanguage.MaxDiffMessage.String, AQA_MaxDiff, 2, 50, 0, Unit_Millisecond));
                // The command node goes after the eight value rows, at index 8.
                node.Nodes.Add(node1);
                return node;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Clamps X, then Y, Z, A and B, into the limits held by its row and writes the
                // clamped value to both the field and the row; with a row maximum of 300, X = 350
                // becomes 300.
                if (X > Node.Nodes[0].Maximum) X = Node.Nodes[0].Maximum;
                else if (X < Node.Nodes[0].Minimum) X = Node.Nodes[0].Minimum;
                Node.Nodes[0].Value = X;

                if (Y > Node.Nodes[1].Maximum) Y = Node.Nodes[1].Maximum;
                else if (Y < Node.Nodes[1].Minimum) Y = Node.Nodes[1].Minimum;
                Node.Nodes[1].Value = Y;

                if (Z > Node.Nodes[2].Maximum) Z = Node.Nodes[2].Maximum;
                else if (Z < Node.Nodes[2].Minimum) Z = Node.Nodes[2].Minimum;
                Node.Nodes[2].Value = Z;

                if (A > Node.Nodes[3].Maximum) A = Node.Nodes[3].Maximum;
                else if (A < Node.Nodes[3].Minimum) A = Node.Nodes[3].Minimum;
                Node.Nodes[3].Value = A;

                if (B > Node.Nodes[4].Maximum) B = Node.Nodes[4].Maximum;
                else if (B < Node.Nodes[4].Minimum) B = Node.Nodes[4].Minimum;
                Node.Nodes[4].Value = B;

                // C is copied without a range check.
                Node.Nodes[5].Value = C;
                // TreeView may be null when the node is not attached to a view; then only the row
                // values change.
                Node.TreeView?.RefreshObject(Node);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Defaults: pose at the origin, 50 ms dwell, 100 mm approach, valve 0 with
                // duration 100, no AQA and a maximum difference of 20.
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Delay = 50;
                StartDistance = 100;

                Num = 0;
                Value = 100;
                Dist = 0;
                ValveDelay = 0;
                AQA = false;
                AQA_MaxDiff = 20;
            }
            #region Memory内存优化
            [MethodImpl(MethodImplOptions.NoInlining)]
            //气阀起始;
            internal readonly unsafe void Generate(DispensingKuka a, FileType T, int Index)
            {

                // Only Dis output gets the header and the closing [/ENDFUNC] line; other file
                // types receive only the motion calls.
                if (T == FileType.Dis)
                {
                   
                    a.CommandList.Add(System.String.Format("mov {0}:LeadV off", (object)Index));
                }

                BaseStructure.XYZPosition pos = new();
                BaseStructure.XYZPosition obj = new();

                // Clear cached GTC/AQA context at each start command.
                a.DJINIT.Actuate = default;

                // The stored point is shifted by the summed array offsets, then mapped through the
                // camera position read from the unmanaged CCD_Pos pointer; obj receives the
                // machine target.
                pos.X = this.X + a.SumArrayOffsetX();
                pos.Y = this.Y + a.SumArrayOffsetY();
                pos.Z = this.Z + a.SumArrayOffsetZ();
                //计算位置;
                IxroNix.Data.Main.Calculate.OperationPos(pos, *a.CCD_Pos, ref obj, default);

                // TempPosition is shared state of the owning object; each field set here carries
                // into the Conti_Line calls below, and any field not set keeps what the previous
                // command left.
                a.TempPosition.Type = DispensingKuka.DJ_Type.起始点;
                a.TempPosition.A = this.A;
                a.TempPosition.B = this.B;
                a.TempPosition.C = this.C;
                a.TempPosition.Vel = a.DJINIT.MoveSpeed;

                Trajectory.XYZABC preload_move;
                // With StartDistance 20 the first stop lies 20 mm back along the tool Z axis from
                // obj. With zero or less it takes X and Y from obj but keeps the Z already in
                // TempPosition, so the tool travels level before dropping.
                if (this.StartDistance > 0.0)
                {
                    preload_move = new Trajectory.XYZABC(obj.X, obj.Y, obj.Z, this.A, this.B, this.C);
                    preload_move = Trajectory.AxisZ_ArriveTo(preload_move,
                        -this.StartDistance);
                }
                else
                {
                    preload_move = new Trajectory.XYZABC(obj.X, obj.Y, a.TempPosition.Position.Z,
                        this.A, this.B, this.C);
                }
                a.TempPosition.Position.X = preload_move.X;
                a.TempPosition.Position.Y = preload_move.Y;
                a.TempPosition.Position.Z = preload_move.Z;
                // The approach move uses MoveSpeed and no dwell; the plunge to obj below then uses
                // AxixZSpeed.
                a.Conti_Line(Index, a.TempPosition, 0, T);
                a.TempPosition.Position.X = obj.X;
                a.TempPosition.Position.Y = obj.Y;
                a.TempPosition.Position.Z = obj.Z;
                a.TempPosition.Vel = a.DJINIT.AxixZSpeed;

                // Valve output is written only for Dis files, and only when valves exist and are
                // enabled.
                if (a.Valve.Count > 0 && a.ValveEN && T == FileType.Dis)
                {
                    a.DJINIT.Actuate.Num = this.Num;
                    a.DJINIT.Actuate.Dist = this.Dist;
                    a.DJINIT.Actuate.Delay = this.ValveDelay;
                    // AQA is passed on only when the duration is positive.
                    a.DJINIT.Actuate.AQA = this.AQA && this.Value > 0;
                    a.DJINIT.Actuate.AQA_MaxDiff = this.AQA_MaxDiff;
                    a.DJINIT.Actuate.Value = this.Value;

                    if (this.AQA)
                    {
                        a.DJINIT.Actuate.WorkNum = Index;
                        //这些数据需要根据AQA内容重算一下定量时间

                        a.DJINIT.Actuate.WorkValue = this.Value;
                        // When a flow reading is found, the duration is scaled by measured flow
                        // over line speed: realFlow 12, LineSpeed 10 and Value 100 give 120.
                        if (TryGetNextSpeed(a, ref a.DJINIT.Actuate.WorkNum, out double realFlow))
                        {
                            a.DJINIT.Actuate.Value = realFlow / a.DJINIT.LineSpeed * this.Value;
                        }
                    }
                    // Works on a copy, so the search in GetGtcHeight does not move a.GTC_index.
                    int gtcIndex = a.GTC_index;
                    // The valve output is queued before the plunge move, using the first in-range
                    // height correction at or after GTC_index.
                    a.Output_ValveF(a.DJINIT.Actuate, GetGtcHeight(a, ref gtcIndex), T);
                    // Distance and delay are cleared after output, so later use of Actuate in the
                    // same path does not apply them again.
                    a.DJINIT.Actuate.Dist = 0;
                    a.DJINIT.Actuate.Delay = 0;
                }

                a.Conti_Line(Index, a.TempPosition, this.Delay, T);
                // Actuation stays armed for following commands when GTC objects exist or the
                // output is a GTC file.
                a.DJINIT.IsActuate = a.GTC_Obj.Count > 0 || T == FileType.GTC;
                a.DJINIT.ActuateValue = 0;

                if (T == FileType.Dis)
                {
         
                    a.CommandList.Add("[/ENDFUNC]");
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private readonly double GetGtcHeight(DispensingKuka a, ref int Index)
            {
                // Returns the height correction at Index rounded to two decimals and skips entries
                // outside ±Range. With Range 5 and entries 7.2 and -1.234 from index 0, the first
                // is skipped and -1.23 is returned. When no later entry is in range, the result is
                // 0. Each skipped entry adds one level of recursion and leaves Index one further
                // on.
                double z = System.Math.Round(a.GTC_Data(Index), 2);
                if (z > a.DJINIT.Range || z < -a.DJINIT.Range)
                {
                    Index++;
                    return Index < a.GTC_Height.Count ? this.GetGtcHeight(a, ref Index) : 0;
                }
                return z;
            }
            #endregion
           //首个点
        }
        public partial struct DJ_Move
        {
            /// <summary>
            /// A Speed of zero makes Generate fall back to MoveSpeed.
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
                Speed = 0;
                PTP = false;
                EndDelay = 0;
            }

            #region Memory内存优化
            [MethodImpl(MethodImplOptions.NoInlining)]
            //途径点;
            internal readonly unsafe void Generate(DispensingKuka a, FileType T, int Index)
            {

                // A via-point writes a "mov Index:Move" header instead of the LeadV line used by
                // the start command.
                if (T == FileType.Dis)
                {
                   
                    a.CommandList.Add(System.String.Format("mov {0}:Move", (object)Index));
                }

                // Same offset and camera mapping as the start command; no approach offset or valve
                // output applies here.
                BaseStructure.XYZPosition pos = new()
                {
                    X = this.X + a.SumArrayOffsetX(),
                    Y = this.Y + a.SumArrayOffsetY(),
                    Z = this.Z + a.SumArrayOffsetZ()
                };
                //计算位置;
                BaseStructure.XYZPosition obj = new BaseStructure.XYZPosition();
                IxroNix.Data.Main.Calculate.OperationPos(pos, *a.CCD_Pos, ref obj, default);

                a.TempPosition.Type = DispensingKuka.DJ_Type.移动;
                a.TempPosition.Position.X = obj.X;
                a.TempPosition.Position.Y = obj.Y;
                a.TempPosition.Position.Z = obj.Z;
                a.TempPosition.A = this.A;
                a.TempPosition.B = this.B;
                a.TempPosition.C = this.C;
                // A positive Speed overrides the default; zero or less uses DJINIT.MoveSpeed.
                if (this.Speed > 0)
                {
                    a.TempPosition.Vel = this.Speed;
                }
                else
                {
                    a.TempPosition.Vel = a.DJINIT.MoveSpeed;
                }
                // Records the currently selected move offset number with the point.
                a.TempPosition.MoveSelect = a.MoveOffset.Num;
                // PTP selects a point-to-point move, which takes no index; otherwise a linear move
                // is queued. Both use EndDelay as the dwell.
                if (this.PTP) a.Conti_PTP(a.TempPosition, this.EndDelay, T);
                else a.Conti_Line(Index, a.TempPosition, this.EndDelay, T);

                if (T == FileType.Dis)
                {
                   
                    a.CommandList.Add("[/ENDFUNC]");
                }
            }
            #endregion
        }
        public partial struct DJ_End
        {
            /// <summary>
            /// End-command settings: lift distance, slow speed, slow length and the delay after
            /// lifting; their editor ranges are set in ToNode.
            /// </summary>
            public double LiftDistance;
            public double Slow;
            public double Slow_L;
            public int Up_Delay;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Same pattern as DJ_Start.ToObj: a name mismatch or no children returns false,
                // and a match resets to defaults before copying recognised children.
                if (Node.Name == CmdObjID_End && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case LiftDistanceID: LiftDistance = (double)item.Value; break;
                            case SlowID: Slow = (double)item.Value; break;
                            case Slow_LID: Slow_L = (double)item.Value; break;
                            case Up_DelayID: Up_Delay = (int)item.Value; break;
                        }
                    }
                    // The caption uses the LiftDistanceID constant itself as its label, followed
                    // by the raw lift distance.
                    Node.Text = CmdMessages.String[4] + ":" + LiftDistanceID + ":" + LiftDistance;
                    return true;
                } 
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode()
            {
                // The slow speed row has a lower bound of 0.01, so the editor cannot set it to
                // zero.
                return new TreeListNode(CmdObjID_End, CmdMessages.String[4] + ":" + LiftDistanceID + ":" + System.Math.Round(LiftDistance, 2), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 4,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove=true,
                    Nodes =
                        {
                            new(LiftDistanceID, DisLanguage.LiftDistanceMessage.String, LiftDistance, 2, 1000, 0, Unit_mm),
                            new(SlowID, DisLanguage.SlowMessage.String, Slow, 2, 100, 0.01, Unit_mmS),
                            new(Slow_LID, DisLanguage.Slow_LMessage.String, Slow_L, 2, 50, 0, Unit_mm),
                            new(Up_DelayID, DisLanguage.Up_DelayMessage.String, Up_Delay, 0, 100000, 0, Unit_Millisecond),
                        }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Defaults: 100 mm lift, slow speed 10, no slow length and no delay.
                LiftDistance = 100;
                Slow = 10;
                Slow_L = 0;
                Up_Delay = 0;
            }
        }
    }
}
