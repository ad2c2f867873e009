/*
 * Turns two camera commands of a dispensing program into motion for the controller, and maps the
 * fly-vision command to and from its tree-list editor node. DJ_Vision.Execute offsets one point by
 * the array and call offsets, can convert it through the camera position, and then issues a
 * point-to-point move, a line move and a buffered delay. DJ_FlyVision keeps a start and an end
 * point. ToNode and ToObj write and read these through a "CMD12" node whose first two children are
 * Start and End, and NodePositionUpdate clamps them to the limits of those children. Its Execute
 * converts both ends through the camera position, moves to a run-up point, flies the extended line
 * and raises start and end handlers. Both Execute methods write shared state on the Dispensing
 * instance (CurrIndex, CurrentDot, MoveOffset.Num) on every call.
 */
using Net3dBool;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using static IxroNix.Data.PLC;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : DispensingEx.DispensingEx
    {

        public partial struct DJ_Vision
        {
            /// <summary>
            /// Issues two moves for one vision point at program step Index. The target X and Y are
            /// the point's coordinates plus OffsetX/OffsetY, dis.GetOffsetX/Y and dis.CurrOffset. Z
            /// gets the same sum without a per-point offset. The first move is point-to-point at
            /// MoveSpeedValue. The second is a line at AxixZSpeedValue that ends on the computed
            /// target.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            unsafe internal void Execute(int Index, Dispensing dis)
            {
                dis.CurrIndex = Index;
                XYZCPosition Pos1 = new XYZCPosition();
                XYZPosition Pos = new XYZPosition()
                {
                    X = X + OffsetX + dis.GetOffsetX() + dis.CurrOffset.X,
                    Y = Y + OffsetY + dis.GetOffsetY() + dis.CurrOffset.Y,
                };
                // CURRENT and QCQ add CamPos_Z to Z, while DOUBLE, DOUBLE_1 and DOUBLE_2 do not.
                // Any mode not listed here leaves Pos.Z as it was constructed.
                switch (dis.Mode)
                {
                    case DispensingEx.DispensingEx.TableMode.CURRENT:
                    case DispensingEx.DispensingEx.TableMode.QCQ:
                        Pos.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z;
                        break;
                    case DispensingEx.DispensingEx.TableMode.DOUBLE:
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_2:
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_1:
                        Pos.Z = Z + dis.GetOffsetZ() + dis.CurrOffset.Z;
                        break;
                }

                // With Follow set, the target is converted through the camera position. ResultOffset
                // keeps the XY shift that conversion produced, and it is zeroed when Follow is off
                // so a stale shift never carries over.
                if (Follow)
                {
                    // OperationPos fills Pos1 from Pos and the camera position read through the
                    // dis.CCD_Pos pointer, with DefaultValue.Cen as its last argument. The C value
                    // it leaves in Pos1 is added to C further down. For example, Pos (10, 20)
                    // converted to Pos1 (10.5, 19.8) leaves ResultOffset at (0.5, -0.2).
                    Calculate.OperationPos(Pos, *dis.CCD_Pos, ref Pos1, dis.DefaultValue.Cen);
                    ResultOffset.X = Pos1.X - Pos.X;
                    ResultOffset.Y = Pos1.Y - Pos.Y;
                }
                else
                {
                    Pos1.X = Pos.X;
                    Pos1.Y = Pos.Y;
                    Pos1.Z = Pos.Z;
                    ResultOffset.X = 0;
                    ResultOffset.Y = 0;
                }

                // Num is reset before either branch, so both branches start from select slot 0.
                dis.MoveOffset.Num = 0;
                // Set once here, so both moves issued by either branch carry the Vision type.
                dis.CurrentDot.Type = DJ_Type.Vision;
#pragma warning disable CS0618 // 类型或成员已过时
                // Only DOUBLE_2 and DOUBLE_1 take the axis-based path. Every other mode, including
                // DOUBLE, CURRENT and QCQ, takes the default branch.
                switch (dis.Mode)
#pragma warning restore CS0618 // 类型或成员已过时
                {
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_2:
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_1:
                        {
                            // Pos2 is the start dot converted to axis coordinates. Only its z is
                            // used, as the height handed to AxisZ_ArriveTo.
                            YKS_POINT6 Pos2, Pos3 = new YKS_POINT6();
                            Pos2 = dis.Coord_to_Axis(dis.StartDot, false);
                            Pos3.x = Pos1.X;
                            Pos3.y = Pos1.Y;
                            Pos3.z = Pos1.Z;
                            Pos3.a = A;
                            Pos3.b = B;
                            // The % 360 wraps the rotation, so C 350 plus Pos1.C 20 gives 10. C# %
                            // keeps the sign of the left operand, so a sum of -30 stays -30 and is
                            // not turned into 330.
                            Pos3.c = (C + Pos1.C) % 360;

                            if (dis.MoveOffset.Num != 0)
                            {
                                dis.Execute();
                                while (!dis.CheckBufferOK() && YK_Controler.DisBase.Bit_Base[(int)dis.GroupIndex].Busy)
                                    Thread.Sleep(1);
                                dis.MoveOffset.Num = 0;
                            }

                            // AxisZ_ArriveTo takes the full target and the start dot's axis z. All
                            // six values of its result become the first point-to-point target.
                            YKS_POINT6 Pos4 = dis.AxisZ_ArriveTo(Pos3, Pos2.z);
                            dis.CurrentDot.Position.X = Pos4.x;
                            dis.CurrentDot.Position.Y = Pos4.y;
                            dis.CurrentDot.Position.Z = Pos4.z;
                            dis.CurrentDot.A = Pos4.a;
                            dis.CurrentDot.B = Pos4.b;
                            dis.CurrentDot.C = Pos4.c;
                            dis.CurrentDot.Vel = dis.DJINIT.MoveSpeedValue;
                            // The first move is issued with step Index and the plain move speed.
                            dis.Conti_PTP(dis.CurrentDot, false, (uint)Index);

                            // The second move goes back to the unmodified target and the same
                            // rotation, as a line at the Z-axis speed.
                            dis.CurrentDot.Position.X = Pos1.X;
                            dis.CurrentDot.Position.Y = Pos1.Y;
                            dis.CurrentDot.Position.Z = Pos1.Z;
                            dis.CurrentDot.A = A;
                            dis.CurrentDot.B = B;
                            dis.CurrentDot.C = (C + Pos1.C) % 360;
                            dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.Conti_Line(dis.CurrentDot, false, (uint)Index);
                        }
                   
                        break;
                    default:
                        {
                            // With Num at zero, both moves use MoveSelect 0, and the height test
                            // below compares StartDot.MoveSelect with 0.
                            dis.MoveOffset.Num = 0;
                            dis.CurrentDot.Position.X = Pos1.X;
                            dis.CurrentDot.Position.Y = Pos1.Y;
                            // The first move travels at the start dot's height. When the start dot
                            // used another select slot, that slot's Z offset is added and slot 0's
                            // is subtracted. For example, StartDot Z 5, MoveOffset.Z[2] 1.5 and
                            // MoveOffset.Z[0] 0.5 give 6. StartDot.MoveSelect must be a valid
                            // index into MoveOffset.Z.
                            if (dis.StartDot.MoveSelect == dis.MoveOffset.Num)
                                dis.CurrentDot.Position.Z = dis.StartDot.Position.Z;
#pragma warning disable CS0618 // 类型或成员已过时
                            else
                                dis.CurrentDot.Position.Z = dis.StartDot.Position.Z + dis.MoveOffset.Z[dis.StartDot.MoveSelect] - dis.MoveOffset.Z[dis.MoveOffset.Num];
#pragma warning restore CS0618 // 类型或成员已过时
                            dis.CurrentDot.A = A;
                            dis.CurrentDot.B = B;
                            dis.CurrentDot.C = (C + Pos1.C) % 360;
                            // The point-to-point move reaches the target XY at that height with A,
                            // B and C already set, so the following line only has to change Z.
                            dis.CurrentDot.Vel = dis.DJINIT.MoveSpeedValue;
                            dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
                            dis.Conti_PTP(dis.CurrentDot, false, (uint)Index);

                            // The second move keeps XY and the rotation and changes only Z to the
                            // target's, as a line at AxixZSpeedValue.
                            dis.CurrentDot.Position.X = Pos1.X;
                            dis.CurrentDot.Position.Y = Pos1.Y;
                            dis.CurrentDot.Position.Z = Pos1.Z;
                            dis.CurrentDot.Vel = dis.DJINIT.AxixZSpeedValue;
                            dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
                            dis.Conti_Line(dis.CurrentDot, false, (uint)Index);
                        }
                        break;
                }
                // The delay follows the two moves of whichever branch ran and uses the same step
                // number.
                dis.BufDelay(Delay, (uint)Index);
            }
        }
        /// <summary>
        /// Holds the fly-vision command: a line from Start to End in program coordinates,
        /// lengthened by Extend at each end when it runs. ToNode and ToObj use the same child
        /// names, and Init supplies values for any child that a node lacks.
        /// </summary>
        public struct DJ_FlyVision
        {
            public XYZPosition Start;
            public XYZPosition End;
            /// <summary>
            /// This distance is added beyond each end of the line. The editor limits it to 0 to 10
            /// with three decimals.
            /// </summary>
            public double Extend;
            public double Speed;
            public int T_Num;
            /// <summary>
            /// The editor range is 2 to 1000, and Init's default of 2 sits at the lower bound.
            /// </summary>
            public int FindCount;
            public int SavePos;
            /// <summary>
            /// The editor range is -1 to 99, and Init's default of -1 sits at the lower bound.
            /// </summary>
            public int FollowArray;


            /// <summary>
            /// Reads a "CMD12" node back into the fields. Init runs first, so any child missing
            /// from the node keeps its default, and children with unknown names are ignored.
            /// Returns false and leaves the fields unchanged when the name differs or the node has
            /// no children.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "CMD12" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            case "Start":
                                foreach (TreeListNode XYZ in node.Nodes)
                                {
                                    switch (XYZ.Name)
                                    {
                                        case "X":
                                            Start.X = (double)XYZ.Value;
                                            break;
                                        case "Y":
                                            Start.Y = (double)XYZ.Value;
                                            break;
                                        case "Z":
                                            Start.Z = (double)XYZ.Value;
                                            break;
                                    }
                                }
                                break;
                            case "End":
                                foreach (TreeListNode XYZ in node.Nodes)
                                {
                                    switch (XYZ.Name)
                                    {
                                        case "X":
                                            End.X = (double)XYZ.Value;
                                            break;
                                        case "Y":
                                            End.Y = (double)XYZ.Value;
                                            break;
                                        case "Z":
                                            End.Z = (double)XYZ.Value;
                                            break;
                                    }
                                }
                                break;
                            case "Extend":
                                Extend = (double)node.Value;
                                break;
                            case "Speed":
                                Speed = (double)node.Value;
                                break;
                            case "T_Num":
                                T_Num = (int)node.Value;
                                break;
                            case "FindCount":
                                FindCount = (int)node.Value;
                                break;
                            case "SavePos":
                                SavePos = (int)node.Value;
                                break;
                            case "FollowArray":
                                FollowArray = (int)node.Value;
                                break;
                        }
                    }
                    // Node.Nodes[0] and Nodes[1] are taken to be the Start and End groups, the
                    // order in which ToNode adds them. Captions show coordinates rounded to three
                    // decimals.
                    Node.Text = string.Format(DisLanguage.CamLocationMessage_1.String,
                        $"{CmdMessages.String[37]}-{DisLanguage.FlyVisionMessage}", DisLanguage.NumMessage.String, T_Num,
                        Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3),
                        Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
                    Node.Nodes[0].Text = string.Format(DisLanguage.StartPosMessage.String,
                        new IxroNix.Control.Main.Language.Message(nameof(Start), "X", "Y", "Z", DisLanguage.XMessage.String, DisLanguage.YMessage.String, DisLanguage.ZMessage.String).String,
                        Math.Round(Start.X, 3), Math.Round(Start.Y, 3), Math.Round(Start.Z, 3));
                    Node.Nodes[1].Text = string.Format(DisLanguage.EndPosMessage.String,
                        new IxroNix.Control.Main.Language.Message("End", "X", "Y", "Z", DisLanguage.XMessage.String, DisLanguage.YMessage.String, DisLanguage.ZMessage.String).String,
                        Math.Round(End.X, 3), Math.Round(End.Y, 3), Math.Round(End.Z, 3));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Builds the editor node. The root is CMD12. Its children, in order, are Start and End
            /// (each with X, Y and Z children), then Extend, Speed, T_Num, FindCount, SavePos and
            /// FollowArray. The numeric arguments run as value, decimal places, maximum, minimum
            /// and step, matching the order Dis.X_Max before Dis.X_Min.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                var n = new TreeListNode("CMD12", string.Format(DisLanguage.CamLocationMessage_1.String,
                    $"{CmdMessages.String[37]}-{DisLanguage.FlyVisionMessage}", DisLanguage.NumMessage.String, T_Num,
                    Math.Round(this.Start.X, 3), Math.Round(this.Start.Y, 3), Math.Round(this.Start.Z, 3),
                    Math.Round(this.End.X, 3), Math.Round(this.End.Y, 3), Math.Round(this.End.Z, 3)), MyTreeListView.OperationType.None)
                { ImageIndex = 37, IsCommand = true, IsNotData = true, IsMove = true };
                // The local named Start shadows the field. Inside this initializer and below, only
                // the this. prefix reaches the field.
                var Start = new TreeListNode("Start",
                     string.Format(DisLanguage.StartPosMessage.String, DisLanguage.StartMessage.String,
                    Math.Round(this.Start.X, 3), Math.Round(this.Start.Y, 3), Math.Round(this.Start.Z, 3)), MyTreeListView.OperationType.CanImport)
                { IsNotData = true };
                Start.Nodes.Add(new TreeListNode("X", "X", this.Start.X, 3, Dis.X_Max, Dis.X_Min, "0.001"));
                Start.Nodes.Add(new TreeListNode("Y", "Y", this.Start.Y, 3, Dis.Y_Max, Dis.Y_Min, "0.001"));
                // Z limits come from Z_MaxDis and Z_MinDis, not from a Z pair that matches X and
                // Y.
                Start.Nodes.Add(new TreeListNode("Z", "Z", this.Start.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "0.001"));
                n.Nodes.Add(Start);
                var End = new TreeListNode("End",
                    string.Format(DisLanguage.EndPosMessage.String, DisLanguage.EndMessage.String,
                    Math.Round(this.End.X, 3), Math.Round(this.End.Y, 3), Math.Round(this.End.Z, 3)), MyTreeListView.OperationType.CanImport)
                { IsNotData = true };
                End.Nodes.Add(new TreeListNode("X", "X", this.End.X, 3, Dis.X_Max, Dis.X_Min, "0.001"));
                End.Nodes.Add(new TreeListNode("Y", "Y", this.End.Y, 3, Dis.Y_Max, Dis.Y_Min, "0.001"));
                End.Nodes.Add(new TreeListNode("Z", "Z", this.End.Z, 3, Dis.Z_MaxDis, Dis.Z_MinDis, "0.001"));
                n.Nodes.Add(End);
                // The ranges here are Extend 0 to 10, Speed 0.1 to 100 with two decimals, T_Num 0
                // to 999, FindCount 2 to 1000, SavePos 0 to 9999 and FollowArray -1 to 99.
                n.Nodes.Add(new TreeListNode("Extend", DisLanguage.ExtendMessage.String, Extend, 3, 10, 0, "0.001"));
                n.Nodes.Add(new TreeListNode("Speed", DisLanguage.SpeedMessage.String, Speed, 2, 100, 0.1, "0.01"));
                n.Nodes.Add(new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, T_Num, 0, 999, 0, ""));
                n.Nodes.Add(new TreeListNode("FindCount", DisLanguage.FindCountMessage.String, FindCount, 0, 1000, 2, ""));
                n.Nodes.Add(new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, SavePos, 0, 9999, 0, ""));
                n.Nodes.Add(new TreeListNode("FollowArray", DisLanguage.FollowArrayMessage.String, FollowArray, 0, 99, -1, ""));
                return n;
            }

            /// <summary>
            /// Clamps each Start and End coordinate to the Maximum and Minimum of its matching
            /// child, then writes the clamped value back to that child. For example, Start.X 520
            /// with a Maximum of 500 becomes 500 in both the field and the node. The method relies
            /// on the child layout that ToNode builds.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node)
            {
                if (Start.X > Node.Nodes[0].Nodes[0].Maximum)
                    Start.X = (double)Node.Nodes[0].Nodes[0].Maximum;
                else if (Start.X < Node.Nodes[0].Nodes[0].Minimum)
                    Start.X = (double)Node.Nodes[0].Nodes[0].Minimum;
                Node.Nodes[0].Nodes[0].Value = Start.X;
                if (Start.Y > Node.Nodes[0].Nodes[1].Maximum)
                    Start.Y = (double)Node.Nodes[0].Nodes[1].Maximum;
                else if (Start.Y < Node.Nodes[0].Nodes[1].Minimum)
                    Start.Y = (double)Node.Nodes[0].Nodes[1].Minimum;
                Node.Nodes[0].Nodes[1].Value = Start.Y;
                if (Start.Z > Node.Nodes[0].Nodes[2].Maximum)
                    Start.Z = (double)Node.Nodes[0].Nodes[2].Maximum;
                else if (Start.Z < Node.Nodes[0].Nodes[2].Minimum)
                    Start.Z = (double)Node.Nodes[0].Nodes[2].Minimum;
                Node.Nodes[0].Nodes[2].Value = Start.Z;
                if (End.X > Node.Nodes[1].Nodes[0].Maximum)
                    End.X = (double)Node.Nodes[1].Nodes[0].Maximum;
                else if (End.X < Node.Nodes[1].Nodes[0].Minimum)
                    End.X = (double)Node.Nodes[1].Nodes[0].Minimum;
                Node.Nodes[1].Nodes[0].Value = End.X;
                if (End.Y > Node.Nodes[1].Nodes[1].Maximum)
                    End.Y = (double)Node.Nodes[1].Nodes[1].Maximum;
                else if (End.Y < Node.Nodes[1].Nodes[1].Minimum)
                    End.Y = (double)Node.Nodes[1].Nodes[1].Minimum;
                Node.Nodes[1].Nodes[1].Value = End.Y;
                if (End.Z > Node.Nodes[1].Nodes[2].Maximum)
                    End.Z = (double)Node.Nodes[1].Nodes[2].Maximum;
                else if (End.Z < Node.Nodes[1].Nodes[2].Minimum)
                    End.Z = (double)Node.Nodes[1].Nodes[2].Minimum;
                Node.Nodes[1].Nodes[2].Value = End.Z;
                // The refresh runs only when the node is attached to a tree view.
                Node.TreeView?.RefreshObject(Node);
            }
            /// <summary>
            /// Sets the defaults that ToObj starts from. Start and End become new positions, and
            /// the numeric fields get values inside ToNode's ranges.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]

            public void Init()
            {
                Start = new XYZPosition();
                End = new XYZPosition();
                Extend = 1;
                Speed = 10;
                T_Num = 0;
                FindCount = 2;
                SavePos = 0;
                FollowArray = -1;
            }

            /// <summary>
            /// Gives the run-up point beyond Start on the line from End. It is recomputed from the
            /// fields on every read.
            /// </summary>
            public readonly XYZPosition StartEx
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    XYZPosition a = new XYZPosition(), b = new XYZPosition();
                    DJ_Position p = new DJ_Position();
                    XYZPosition pos = new XYZPosition();
                    a.X = Start.X;
                    a.Y = Start.Y;
                    a.Z = Start.Z;
                    b.X = End.X;
                    b.Y = End.Y;
                    b.Z = End.Z;
                    // Passing End first extends past Start, giving the run-up point. EndEx swaps
                    // the order to extend past End. These use the raw program coordinates, without
                    // the array and call offsets that Execute applies.
                    LineExtend(b, a, Extend, ref p);
                    pos.X = p.Position.X;
                    pos.Y = p.Position.Y;
                    pos.Z = p.Position.Z;
                    return pos;
                }
            }
            public readonly XYZPosition EndEx
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    XYZPosition a = new XYZPosition(), b = new XYZPosition();
                    DJ_Position p = new DJ_Position();
                    XYZPosition pos = new XYZPosition();
                    a.X = Start.X;
                    a.Y = Start.Y;
                    a.Z = Start.Z;
                    b.X = End.X;
                    b.Y = End.Y;
                    b.Z = End.Z;
                    LineExtend(a, b, Extend, ref p);
                    pos.X = p.Position.X;
                    pos.Y = p.Position.Y;
                    pos.Z = p.Position.Z;
                    return pos;
                }
            }

            /// <summary>
            /// Runs the fly-vision line. Both ends get the array and call offsets plus ZOffset and
            /// are converted through the camera position. The head then moves to a run-up point,
            /// the start handler fires, the extended line runs and the end handler fires. Being
            /// readonly, the method changes only the Dispensing instance and never this struct's
            /// fields.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe void Execute(int Index, Dispensing dis)
            {
                dis.CurrIndex = Index;
                XYZPosition pos1 = new XYZPosition(), pos2 = new XYZPosition(), pos0 = new XYZPosition();
                DJ_Position p2 = new DJ_Position();
                // Unlike DJ_Vision, Start and End carry no per-point offset. Only the getters,
                // CurrOffset and, for Z, ZOffset are added.
                pos1.X = Start.X + dis.GetOffsetX() + dis.CurrOffset.X;
                pos1.Y = Start.Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                switch (dis.Mode)
                {
                    case DispensingEx.DispensingEx.TableMode.CURRENT:
                    case DispensingEx.DispensingEx.TableMode.QCQ:
                        // Only CURRENT and QCQ add CamPos_Z. The DOUBLE modes leave it out, as
                        // DJ_Vision.Execute also does.
                        pos1.Z = Start.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset;
                        break;
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_2:
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_1:
                        pos1.Z = Start.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset;
                        break;
                }
                // pos0 is the converted start. default is passed as the last argument where
                // DJ_Vision passes DefaultValue.Cen.
                Calculate.OperationPos(pos1, *dis.CCD_Pos, ref pos0, default);

                // pos1 is reused for the end point. X and Y are overwritten here and Z in the
                // switch below.
                pos1.X = End.X + dis.GetOffsetX() + dis.CurrOffset.X;
                pos1.Y = End.Y + dis.GetOffsetY() + dis.CurrOffset.Y;
                switch (dis.Mode)
                {
                    case DispensingEx.DispensingEx.TableMode.CURRENT:
                    case DispensingEx.DispensingEx.TableMode.QCQ:
                        pos1.Z = End.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.CamPos_Z + dis.ZOffset;
                        break;
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_2:
                    case DispensingEx.DispensingEx.TableMode.DOUBLE_1:
                        pos1.Z = End.Z + dis.GetOffsetZ() + dis.CurrOffset.Z + dis.ZOffset;
                        break;
                }
                Calculate.OperationPos(pos1, *dis.CCD_Pos, ref pos2, default);

                // Slot 0 is the select value given to both moves below.
                dis.MoveOffset.Num = 0;
                // When Start and End convert to the same point, no motion is issued and neither
                // handler is raised.
                if ((pos2 - pos0).Length > 0)
                {
                    // p2 is the point Extend before pos0 on the line from pos2. The second call
                    // writes the point Extend past pos2 straight into dis.CurrentDot, which is
                    // then reused as the flight target.
                    LineExtend(pos2, pos0, Extend, ref p2);

                    LineExtend(pos0, pos2, Extend, ref dis.CurrentDot);
                    p2.Type = DJ_Type.Vision_L;
                    p2.Vel = dis.DJINIT.MoveSpeedValue;
                    p2.MoveSelect = dis.MoveOffset.Num;
                    p2.A = 0;
                    p2.B = 0;
                    p2.C = 0;

                    // The run-up move is a line at MoveSpeedValue with A, B and C zeroed. Execute
                    // starts it, and the loop polls every millisecond until CheckBufferOK returns
                    // true. There is no timeout, so this thread blocks until then.
                    dis.Conti_Line(p2, false, (uint)Index);
                    dis.Execute();
                    while (!dis.CheckBufferOK())
                        Thread.Sleep(1);

                    // Handlers get the Dispensing instance, this command, and the converted start
                    // and end rather than the extended points. The start handler fires only after
                    // the run-up wait has ended.
                    dis.flyVisionStartHandler?.Invoke(dis, this, pos0, pos2);
                    dis.CurrentDot.Type = DJ_Type.Vision_L;
                    dis.CurrentDot.Vel = dis.DJINIT.LineSpeedValue;
                    dis.CurrentDot.MoveSelect = dis.MoveOffset.Num;
                    dis.CurrentDot.A = 0;
                    dis.CurrentDot.B = 0;
                    dis.CurrentDot.C = 0;
                    // FlyXY records the run-up point and the far extended point before the flight
                    // line is issued.
                    dis.FlyXY = new EndObj(p2, dis.CurrentDot);
                    // The flight runs at LineSpeedValue along the extended line. The second wait
                    // holds the end handler until CheckBufferOK returns true.
                    dis.Conti_Line(dis.CurrentDot, false, (uint)Index);
                    dis.Execute();
                    while (!dis.CheckBufferOK())
                        Thread.Sleep(1);

                    dis.flyVisionEndHandler?.Invoke(dis, this, pos0, pos2);
                }
            }
        }

        public partial struct DJ_Calculate
        {
            /// <summary>
            /// In a default instance, Mode holds its enum's zero value, both enable flags are false
            /// and the integers are 0, because every field of a default struct starts zeroed.
            /// </summary>
            public CalculateMode Mode;
            public bool OffsetXEnable;
            public bool OffsetYEnable;
            public int NG_Goto;
            public int SavePos0;
            public int SavePos1;
            public int SavePos2;
            public int SavePos3;
            public int FollowArray;
        }
    }
}
