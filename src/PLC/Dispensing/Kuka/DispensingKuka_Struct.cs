/*
 * Converts two dispensing commands, a move and a dispense start, between struct fields and
 * editable tree-list nodes, and turns a move into robot program lines. ToNode builds a parent node
 * whose children carry one field each with its limits and unit. ToObj reads those children back by
 * name. NodePositionUpdate clamps the axes against children 0–5 and writes the clamped values
 * back, so it relies on ToNode's child order X, Y, Z, A, B, C. AppendProgram offsets and maps a
 * move, fills the owner's shared CurrentPoint, and hands it to Conti_PTP or Conti_Line.
 */
using System;
using System.CodeDom;
using System.Runtime.CompilerServices;
using BrightIdeasSoftware;
using netDxf;
using netDxf.Entities;
using PLC.Control.Main;
using PLC.Control.Main.BaseUserControl.ShapeDraw;
using PLC.Control.Main.Language;
using PLC.Control.Main.Main;
using PLC.DispensingEx.Control.TeachModel.Motor;
using PLC.Viewport.Main.JointMacro;
using PLC.Control.Main.BaseUserControl;
using PLC.Motor.Main;
using PLC.QvSdk.Main;
using static PLC.Control.Main.Language.LanguageHelper;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        public partial struct DJ_Move
        {
            /// <summary>
            /// The node's key is Move[1].CmdCode, while its text uses String[2] and X, Y, Z rounded
            /// to two decimals (X = 12.3456 shows as 12.35). X, Y, Z, A and B take their limits
            /// from the owner. C is fixed at 0–360, Speed at 0–100 and EndDelay at 0–100000 ms. PTP
            /// is a plain bool child.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis) =>
                new(CmdMessages.Move[1].CmdCode,
                    $@"{CmdMessages.String[2].CmdCode}{CmdMessages.String[2].Description}:({Math.Round(X, 2)},{Math.Round(Y, 2)},{Math.Round(Z, 2)})", OperationType.CanImport) { ImageIndex = 2, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new("X", "X", X, 2, Dis.X_Max, Dis.X_Min, "mm"), new("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min, "mm"), new("Z", "Z", Z, 2,
                        Dis.Z_Max, Dis.Z_Min, "mm"), new("A", "A", A, 2, Dis.A_Max, Dis.A_Min, degree), new("B", "B", B, 2, Dis.B_Max, Dis.B_Min, degree), new("C", "C", C, 2, 360, 0, degree), new("Speed", "速度(mm/s)".ToLanguageString(), Speed, 2, 100, 0), new("PTP", "PTP", PTP), new("EndDelay", "末段延时".ToLanguageString(), EndDelay, 0, 100000, 0, "ms") } };

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                // Out-of-range values are pulled to the child's limit, so X = 520 against a
                // Maximum of 500 becomes 500 in both the struct and the child. The method mutates
                // the struct, so call it on the stored variable, not on a copy.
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
                // C is copied but never clamped.
                Node.Nodes[5].Value = C;

                // A node not yet attached to a tree view is updated without a refresh.
                Node.TreeView?.RefreshObject(Node);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Speed 0 here makes AppendProgram fall back to DJINIT.MoveSpeed.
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

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void AppendProgram(DispensingKuka Dis, DispensingKuka.FileType Kind, int Index)
            {
                // Only Dis output wraps the move in a counter line and a closing END. Other kinds
                // get only what Conti_PTP or Conti_Line adds.
                if (Kind == FileType.Dis)
                    Dis.ProgramLines.Add($$"""INT:_movecount = {{Index}}""");
                // Pos holds the offset position and H receives the mapped result.
                XYZPosition Pos = new();
                XYZPosition H = new();
                // Offsets are added before mapping, so X = 10 with an offset of 2.5 enters the
                // mapping as 12.5.
                Pos.X = X + Dis.GetOffsetX();
                Pos.Y = Y + Dis.GetOffsetY();
                Pos.Z = Z + Dis.GetOffsetZ();
                //映射坐标系
                Calculate.OperationPos(Pos, Dis.CCD_Pos[0], ref H);
                // CurrentPoint lives on the owner and is overwritten by each call. Only the
                // position goes through the CCD_Pos[0] mapping, while A, B and C are copied
                // unchanged.
                Dis.CurrentPoint.Type = DJ_Type.移动;
                Dis.CurrentPoint.Position.X = H.X;
                Dis.CurrentPoint.Position.Y = H.Y;
                Dis.CurrentPoint.Position.Z = H.Z;
                Dis.CurrentPoint.A = A;
                Dis.CurrentPoint.B = B;
                Dis.CurrentPoint.C = C;
                // Zero or a negative Speed selects the default move speed.
                if (Speed > 0)
                    Dis.CurrentPoint.Vel = Speed;
                else Dis.CurrentPoint.Vel = Dis.DJINIT.MoveSpeed;
                Dis.CurrentPoint.MoveSelect = Dis.MoveOffset.Num;
                // PTP chooses the point-to-point path. Otherwise a line move is emitted with the
                // step index.
                if (PTP)
                    Dis.Conti_PTP(Dis.CurrentPoint, EndDelay, Kind);
                else
                    Dis.Conti_Line(Index, Dis.CurrentPoint, EndDelay, Kind, false);
                // Closes the block opened by the counter line above.
                if (Kind == FileType.Dis)
                    Dis.ProgramLines.Add("END");
            }
        }

        public partial struct DJ_Start
        {
            /// <summary>
            /// The pose fields X to C map to children 0–5 in ToNode's order.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            /// <summary>
            /// Delay is in ms and defaults to 50.
            /// </summary>
            public int Delay;
            public double StartDistance;
            /// <summary>
            /// Num is a valve index, edited in the range -1 to Valve.Count - 1.
            /// </summary>
            public int Num;
            public double Value;
            public double Dist;
            public int ValveDelay;
            /// <summary>
            /// AQA switches on the check that uses AQA_MaxDiff, a tolerance in mm that defaults to
            /// 20.
            /// </summary>
            public bool AQA;

            public double AQA_MaxDiff;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Only a node named String[3].CmdCode that has children is read. Any other node
                // returns false and leaves the struct untouched. Init runs first, so missing
                // children keep their defaults.
                if (Node.Name == CmdMessages.String[3].CmdCode && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (var NODE in Node.Nodes)
                    {
                        // Unknown names are ignored. Each cast unboxes, so a child holding an int
                        // where a double is expected throws InvalidCastException.
                        switch (NODE.Name)
                        {
                            case "X": X = (double)NODE.Value; break;
                            case "Y": Y = (double)NODE.Value; break;
                            case "Z": Z = (double)NODE.Value; break;
                            case "A": A = (double)NODE.Value; break;
                            case "B": B = (double)NODE.Value; break;
                            case "C": C = (double)NODE.Value; break;
                            case "Delay": Delay = (int)NODE.Value; break;
                            case "StartDistance": StartDistance = (double)NODE.Value; break;
                            case "Num": Num = (int)NODE.Value; break;
                            // This child is keyed by its Chinese label, not an ASCII name.
                            case "点胶阀开阀值": Value = (double)NODE.Value; break;
                            case "Dist": Dist = (double)NODE.Value; break;
                            case "ValveDelay": ValveDelay = (int)NODE.Value; break;
                            case "AQA": AQA = (Boolean)NODE.Value; break;
                            case "AQA_MaxDiff": AQA_MaxDiff = (Double)NODE.Value; break;
                        }
                    }

                    // The displayed text is rebuilt from the values just read, rounded to two
                    // decimals.
                    Node.Text = $@"{CmdMessages.String[3].CmdCode}{CmdMessages.String[3].Description}:({Math.Round(X, 2)},{Math.Round(Y, 2)},{Math.Round(Z, 2)})";
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Z uses Z_MaxDis and Z_MinDis rather than the move limits. Dist allows ±1000 mm and
            /// ValveDelay ±10000 ms.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(DispensingKuka Dis) =>
                new(CmdMessages.String[3].CmdCode,
                    $@"{CmdMessages.String[3].Description}:({Math.Round(X, 2)},{Math.Round(Y, 2)},{Math.Round(Z, 2)})", OperationType.CanImport) { ImageIndex = 3, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new("X", "X", X, 2, Dis.X_Max, Dis.X_Min, "mm"), new("Y", "Y", Y, 2, Dis.Y_Max, Dis.Y_Min, "mm"), new("Z", "Z", Z, 2,
                        Dis.Z_MaxDis, Dis.Z_MinDis, "mm"), new("A", "A", A, 2, Dis.A_Max, Dis.A_Min, degree), new("B", "B", B, 2, Dis.B_Max, Dis.B_Min, degree), new("C", "C", C, 2, 360, 0, degree), new("Delay", "延时".ToLanguageString(), Delay, 0, 100000, 0, "ms"),
                    new("StartDistance", "单次最大点胶距离".ToLanguageString(), StartDistance, 2, 1000, 0, "mm"), new("Num", "点胶阀号".ToLanguageString(), Num, 0, Dis.Valve.Count - 1, -1, ""), new("点胶阀开阀值", "点胶阀开阀值".ToLanguageString(), Value, 2, 100), new("Dist", "移动距离补偿".ToLanguageString(), Dist, 2, 1000, -1000, "mm"), new("ValveDelay", "开阀延时补偿".ToLanguageString(), ValveDelay, 0, 10000, -10000, "ms"), new("AQA", "AQA", AQA), new("AQA_MaxDiff", "精准周长最大容许误差(mm)".ToLanguageString(), AQA_MaxDiff, 2, 50) } };

            /// <summary>
            /// Works the same way as the move version: A and B are clamped through children 3 and
            /// 4, and C is copied without clamping.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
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
                Node.Nodes[5].Value = C;

                Node.TreeView?.RefreshObject(Node);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                // Unlike the move struct, several defaults here are non-zero: Delay 50,
                // StartDistance 100, Value 100 and AQA_MaxDiff 20.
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
        }
    }
}
