/*
 * These nested structs convert between dispensing-program tree nodes and typed command values, and
 * turn the values into motion on the owning Dispensing instance. Each ToObj accepts only a node
 * with its own fixed name, reads child values by child name into fields, and rewrites the node's
 * display Text. ToNode builds the node and its editor children back from the fields.
 * DJ_SetMoveSelect applies a path-offset index to Dis and re-expresses StartDot under that offset.
 * DJ_Move clamps edited positions to child limits and queues a line move plus a delay. DJ_Start
 * reads a start point whose rotary axes depend on Dis.Mode.
 */
using BrightIdeasSoftware;
using Garretor.Motion.TrajectoryPlanning;
using Garretor.QuintinVision;
using Garretor.VisionandPlc;
using KT_Viewer.ViewModels;
using netDxf;
using PLC.Control.Events;
using PLC.Control.Include;
using PLC.Control.Main.Language;
using PLC.Control.Property;
using PLC.Control.Sql;
using PLC.DispensingEx;
using PLC.Repository.Main;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using static BrightIdeasSoftware.ObjectListView;
using static PLC.Control.MessageLog;
using static PLC.Control.MyProperty;
using static PLC.Control.Name;
using static PLC.DispensingEx.DispensingEx;

namespace PLC.Dispensing.Dis {
    public partial class Dispensing : DispensingEx{
        
        /// <summary>
        /// 路径补偿
        /// </summary>
        public struct DJ_SetMoveSelect {
            /// <summary>
            /// Index into Dis.MoveOffsetMessages.String for display and the value written to
            /// Dis.MoveOffset.Num; ToObj raises negatives to 0, and the upper end must stay below
            /// that array's length because it is used directly as an index.
            /// </summary>
            public int MoveSelect;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis) {
                if (Node.Name == "路径补偿") {
                    foreach (TreeListNode nodetoken in Node.Nodes) {
                        if (nodetoken.Name == "路径") {
                            // This is an unboxing cast, so the child's Value must hold a boxed
                            // int; any other type throws InvalidCastException.
                            MoveSelect = (int)nodetoken.Value;
                            if(MoveSelect < 0) {
                                MoveSelect = 0;
                            }
                        }
                    }
                    // Label from CmdMessages.String[1] followed by the chosen offset name, e.g.
                    // MoveSelect 2 shows the third entry of MoveOffsetMessages.
                    Node.Text = $"{Dispensing.CmdMessages.String[1]}: {Dis.MoveOffsetMessages.String[MoveSelect]}";
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis) {
                return new TreeListNode("路径补偿", $"{Dispensing.CmdMessages.String[1]}: {Dis.MoveOffsetMessages.String[MoveSelect]}{CommentInd}" +
                    $"{Dis.MoveOffsetMessages.String[MoveSelect]}", OperationType.None) 
                { ImageIndex = 1, IsCommand = true, IsNotData = true, IsMove = true, Nodes = {
                        new TreeListNode("路径", new Message("路径补偿序列","路径","MoveOffset","1","100").String, MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String)
                } };
            }
            /// <summary>
            /// Resets the selection to the first offset entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init() {
                MoveSelect = 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void ApplyMoveSelect(Dispensing Dis) {
                if (MoveSelect != Dis.MoveOffset.Num) {
                    Dis.MoveOffset.Num = MoveSelect;
                    switch (Dis.Mode) {
                        case TableMode.TH: {
                            // Must run before Set_Inv_PhyAxis_Offset so the conversion uses the
                            // offset still in force.
                            XYZABC target = Dis.Coord_to_Axis(Dis.StartDot, false);
                            Dis.Set_Inv_PhyAxis_Offset(Dis.MoveOffset.Num);
                            var lc_xyzp = Dis.Axis_to_Coord(target);
                            Dis.StartDot.Position.X = lc_xyzp.Position.X;
                            Dis.StartDot.Position.Y = lc_xyzp.Position.Y;
                            Dis.StartDot.Position.Z = lc_xyzp.Position.Z;
                            Dis.StartDot.A = lc_xyzp.A;
                            Dis.StartDot.B = lc_xyzp.B;
                            Dis.StartDot.C = lc_xyzp.C;
                            break;
                        }
                        // Same three-step conversion as the TH case.
                        case TableMode.FH: {
                            XYZABC target = Dis.Coord_to_Axis(Dis.StartDot, false);
                            Dis.Set_Inv_PhyAxis_Offset(Dis.MoveOffset.Num);
                            var lc_xyzp = Dis.Axis_to_Coord(target);
                            Dis.StartDot.Position.X = lc_xyzp.Position.X;
                            Dis.StartDot.Position.Y = lc_xyzp.Position.Y;
                            Dis.StartDot.Position.Z = lc_xyzp.Position.Z;
                            Dis.StartDot.A = lc_xyzp.A;
                            Dis.StartDot.B = lc_xyzp.B;
                            Dis.StartDot.C = lc_xyzp.C;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 到达指定点位
        /// </summary>
        public struct DJ_Move {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Percent of DJINIT.MaxSpeed; a value of 0 or below makes Execute use DJINIT.MoveSpeed
            /// instead.
            /// </summary>
            public Double Speed;
            /// <summary>
            /// Passed to Conti_Line as its smoothing flag.
            /// </summary>
            public bool Smooth;
            /// <summary>
            /// Milliseconds, edited in the range 0 to 100000, issued through BufDelay after the
            /// move.
            /// </summary>
            public int EndDelay;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis) {
                if (Node.Name == "到达指定点位" && Node.Nodes.Count > 0) {
                    Init();
                    foreach (TreeListNode nodetoken in Node.Nodes) {
                        switch (nodetoken.Name) {
                            case "X":
                                X = (double)nodetoken.Value;
                                break;
                            case "Y":
                                Y = (double)nodetoken.Value;
                                break;
                            case "Z":
                                Z = (double)nodetoken.Value;
                                break;
                            case "A":
                                switch (Dis.Mode) {
                                    case TableMode.TH:
                                        A = (double)nodetoken.Value;
                                        break;
                                    case TableMode.FH:
                                        A = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "B":
                                switch (Dis.Mode) {
                                    case TableMode.FH:
                                        B = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "C":
                                switch (Dis.Mode) {
                                    case TableMode.TH:
                                        C = (double)nodetoken.Value;
                                        break;
                                    case TableMode.FH:
                                        C = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "速度比率":
                                Speed = (double)nodetoken.Value;
                                break;
                            case "联动":
                                Smooth = (bool)nodetoken.Value;
                                break;
                            case "完成后延时":
                                EndDelay = (int)nodetoken.Value;
                                break;
                        }
                    }
                    // Coordinates are rounded to 3 decimals for display only, e.g. X 12.34567
                    // shows as 12.346 while the field keeps full precision.
                    Node.Text = $"{string.Format("{0}:[X:{1}],[Y:{2}],[Z:{3}]", CmdMessages.String[2] + ":", Math.Round(X,3), Math.Round(Y,3), Math.Round(Z,3))}";
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis) {
                TreeListNode Node = new TreeListNode("到达指定点位", string.Format("{0}:[X:{1}],[Y:{2}],[Z:{3}]",
                   CmdMessages.String[2] + ":", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), OperationType.CanImport) { 
                    ImageIndex = 2, IsCommand = true, IsNotData = true, IsMove = true };
               
                // Limits come from Dis's axis ranges, with 3 decimals and unit mm.
                Node.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min, "mm"));
                switch (Dis.Mode) {
                    case TableMode.TH:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        // C uses a fixed 0 to 360 degree range rather than Dis limits.
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 360, 0, "°"));
                        break;
                    case TableMode.FH:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 360, 0, "°"));
                        break;
                }
                // Speed editor: 2 decimals, 0 to 100 percent.
                Node.Nodes.Add(new TreeListNode("速度比率", new Message("速度比率", "速度比率", "Speed", "Speed","Speed(%)").String, Speed, 2, 100, 0, "%"));
                Node.Nodes.Add(new TreeListNode("联动", new Message("联动", "联动", "Smooth", "Smooth","Smooth").String, Smooth));
                Node.Nodes.Add(new TreeListNode("完成后延时", new Message("完成后延时", "完成后延时", "Delay", "EndDelay", "EndDelay(ms)").String, EndDelay,0, 100*1000, 0, "ms"));
                return Node;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis) {
                if (X > Node.Nodes[0].Maximum) {
                    X = Node.Nodes[0].Maximum;
                }else if (X < Node.Nodes[0].Minimum) {
                    X = Node.Nodes[0].Minimum;
                }
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum) {
                    Y = Node.Nodes[1].Maximum;
                } else if (Y < Node.Nodes[1].Minimum) {
                    Y = Node.Nodes[1].Minimum;
                }
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum) {
                    Z = Node.Nodes[2].Maximum;
                } else if (Z < Node.Nodes[2].Minimum) {
                    Z = Node.Nodes[2].Minimum;
                }
                Node.Nodes[2].Value = Z;
                switch (Dis.Mode) {
                    case TableMode.TH: {
                        if (A > Node.Nodes[3].Maximum) {
                            A = Node.Nodes[3].Maximum;
                        } else if (A < Node.Nodes[3].Minimum) {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        break;
                    }
                    case TableMode.FH: {
                        if (A > Node.Nodes[3].Maximum) {
                            A = Node.Nodes[3].Maximum;
                        } else if (A < Node.Nodes[3].Minimum) {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;

                        if (B > Node.Nodes[4].Maximum) {
                            B = Node.Nodes[4].Maximum;
                        } else if (B < Node.Nodes[4].Minimum) {
                            B = Node.Nodes[4].Minimum;
                        }
                        Node.Nodes[4].Value = B;
                        Node.Nodes[5].Value = C;
                        break;
                    }
                }
                // Refreshes the display only when the node is attached to a tree view.
                Node.TreeView?.RefreshObject(Node);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init() {
                X = 0;Y = 0;Z = 0;A = 0;B = 0;C = 0;
                Speed = 0;
                Smooth = false;EndDelay = 0;
            }
            /// <summary>
            /// 执行动作
            /// </summary>
            /// <param name="i"></param>
            /// <param name="Dis"></param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe readonly void Execute(int i, Dispensing Dis) {
                Data.Main.BaseStructure.XYZPosition xyz = new();
                Data.Main.BaseStructure.XYZPosition xyzd = new();
                xyz.X = X + Dis.GetXOffset() + Dis.VisionOffset.X;
                xyz.Y = Y + Dis.GetYOffset() + Dis.VisionOffset.Y;
                xyz.Z = Z + Dis.GetZOffset() + Dis.CamPos_Z + Dis.VisionOffset.Z;
                Data.Main.Calculate.OperationPos(xyz, Dis.CCD_Pos, ref xyzd, new());
                Dis.DJ_Coord.Type = DJ_Type.定位;
                Dis.DJ_Coord.Position.X = xyzd.X;
                Dis.DJ_Coord.Position.Y = xyzd.Y;
                Dis.DJ_Coord.Position.Z = xyzd.Z;
                // Rotary axes are used as stored, without the offsets or the mapping applied to X,
                // Y and Z.
                Dis.DJ_Coord.A = A;
                Dis.DJ_Coord.B = B;
                Dis.DJ_Coord.C = C;

                // Example: Speed 50 with MaxSpeed 200 gives Vel 100; with Speed 0,
                // DJINIT.MoveSpeed is used as the percentage.
                if (Speed > 0) {
                    Dis.DJ_Coord.Vel = Speed * Dis.DJINIT.MaxSpeed / 100.0;
                }else {
                    Dis.DJ_Coord.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100.0;
                }
                // Carries whatever offset Dis.MoveOffset.Num holds at this moment, i.e. the one
                // last set by ApplyMoveSelect.
                Dis.DJ_Coord.MoveSelect = Dis.MoveOffset.Num;

                // The move is issued before the delay, so the delay follows it under the same
                // index i.
                Dis.Conti_Line(Dis.DJ_Coord, Smooth, (uint)i);
                Dis.BufDelay(EndDelay, (uint)i);

            }
           
        }
        /// <summary>
        /// 起点
        /// </summary>
        public partial struct DJ_Start {
            /// <summary>
            /// Start-point coordinates; A, B and C are filled according to Dis.Mode as in DJ_Move.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Read from the "延时" child as a boxed int.
            /// </summary>
            public int Delay;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis) {
                if (Node.Name == "起点" && Node.Nodes.Count > 0) {
                    Init();
                    foreach (TreeListNode nodetoken in Node.Nodes) {
                        switch (nodetoken.Name) {
                            case "X":
                                X = (double)nodetoken.Value;
                                break;
                            case "Y":
                                Y = (double)nodetoken.Value;
                                break;
                            case "Z":
                                Z = (double)nodetoken.Value;
                                break;
                            case "A":
                                switch (Dis.Mode) {
                                    case TableMode.TH:
                                        A = (double)nodetoken.Value;
                                        break;
                                    case TableMode.FH:
                                        A = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "B":
                                switch (Dis.Mode) {
                                    case TableMode.FH:
                                        B = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "C":
                                switch (Dis.Mode) {
                                    case TableMode.TH:
                                        C = (double)nodetoken.Value;
                                        break;
                                    case TableMode.FH:
                                        C = (double)nodetoken.Value;
                                        break;
                                }
                                break;
                            case "延时":
                                Delay = (int)nodetoken.Value;
                                break;
                        }
                    }
                    // Display label comes from CmdMessages.String[3], with X, Y and Z rounded to 3
                    // decimals.
                    Node.Text = $"{string.Format("{0}:[X:{1}],[Y:{2}],[Z:{3}]", CmdMessages.String[3] + ":", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3))}";
                    return true;
                }
                return false;
            }
        }
       
    }
}
