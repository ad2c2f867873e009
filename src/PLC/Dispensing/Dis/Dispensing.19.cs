/*
 * Holds two kinds of program step for a dispensing table, an AOI (inspection) point and an
 * altimetry (height-measure) point, and converts each between its struct fields and a node of the
 * editor's tree list. ToNode builds an AOI node whose children come in a fixed order: X, Y, Z,
 * then the rotation axes for the current table mode, then Num, T_Num, Delay, NG_Goto and a Data
 * group. ToObj reads the children back by name after resetting the fields. NodePositionUpdate
 * instead finds the axis children by position, so it depends on ToNode's order. MoveToAOI turns
 * the stored point into buffered line moves and a delay on the coordinate system Crd, using
 * offsets and state held on the Dispensing instance.
 */
using BrightIdeasSoftware;
using DXFLib;
using HalconDotNet;
using KT_Robot.Log;
using KT_Robot.Modbus;
using KT_Robot.Packages;
using KT_Robot.Utility.Math;
using KT_Robot.Vision.Algorithms.DXF;
using KT_Robot.Vision.Cameras;
using KT_Robot.Vision.Cameras.GocatorEx;
using KT_Robot.Vision.Cameras.KeyenceEx;
using KTZalbetoVision.Gocator;
using KTZalbetoVision.Keyence;
using Garretor.DXFParser;
using Garretor.ZalbetoVision.Uint;
using Garretor.Repository.SYTARIX;
using PLC.Control.Main.Language;
using PLC.Control.Render3D;
using PLC.Data.Main.BaseStructure;
using PLC.Data.Main.Tools;
using PLC.Data.Main.Tools.Code;
using PLC.Data.Main.XML;
using PLC.DispensingEx;
using IxroNix.Control;
using IxroNix.DispensingEx;
using IxroNix.Garretor;
using IxroNix.Garretor.Visions;
using System;
using System.CodeDom;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Message = PLC.Control.Main.Language.Message;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        public partial struct DJ_Calculate
        {
        }
        /// <summary>
        /// One AOI step: a taught position with up to three rotation axes, a slot index into
        /// Dis.AOI, a delay, a jump target and ten integer data slots.
        /// </summary>
        public struct DJ_AOI
        {
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            public int Delay;
            public int Num;
            public int T_Num;
            public int NG_Goto;
            /// <summary>
            /// Ten-slot buffer; a default struct leaves it null, so every method that touches it
            /// allocates it first.
            /// </summary>
            public int[] Data;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // Allocate before Init, because Init's Array.Clear and the Data[i] writes below
                // need a non-null array.
                if (Data == null) Data = new int[10];
                if (Node.Name == "AOI" && Node.Nodes.Count > 0)
                {
                    // Reset first so any child missing from the node keeps its default, e.g. Delay
                    // stays 100 rather than a stale value.
                    Init();
                    foreach (var SubNode in Node.Nodes)
                    {
                        switch (SubNode.Name)
                        {
                            case "X": X = (double)SubNode.Value; continue;
                            case "Y": Y = (double)SubNode.Value; continue;
                            case "Z": Z = (double)SubNode.Value; continue;
                            // A and C are read only when Mode is XYTheta_Rotate or later in the
                            // enum, and B only in XYTheta_YRotate; in other modes they stay 0 from
                            // Init.
                            case "A": if (Dis.Mode >= TableMode.XYTheta_Rotate) A = (double)SubNode.Value; continue;
                            case "B": if (Dis.Mode == TableMode.XYTheta_YRotate) B = (double)SubNode.Value; continue;
                            case "C": if (Dis.Mode >= TableMode.XYTheta_Rotate) C = (double)SubNode.Value; continue;
                            case "Num": Num = (int)SubNode.Value; continue;
                            case "T_Num": T_Num = (int)SubNode.Value; continue;
                            case "Delay": Delay = (int)SubNode.Value; continue;
                            case "NG_Goto": NG_Goto = (int)SubNode.Value; continue;
                            case "Data":
                                {
                                    // i counts every child, and a value is stored only when the
                                    // child's name is "Data" followed by i, so a misnamed child is
                                    // skipped but still uses up its index.
                                    int i = 0;
                                    foreach (var item in SubNode.Nodes)
                                    {
                                        string _name = "Data" + ((int)i).ToString();
                                        if (item.Name == _name) Data[i] = (int)item.Value;
                                        i++;
                                    }
                                    continue;
                                }
                        }
                    }
                    // Without custom AOI labels the text ends with a fixed multilingual word and
                    // the raw Num; with them, Num picks the label, so Num must be a valid index
                    // into that array.
                    if (Dis.AOIMessages.String == null)
                        Node.Text = string.Format(
                            CmdMessages.String[(int)CmdMessages.CmdType.AOI] + "[{0}, {1}, {2}, {3}, {4}]", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3), new Message("普通", "安全", "第二高", "中间", "最低").String, Num);
                    else
                        Node.Text = string.Format(
                            CmdMessages.String[(int)CmdMessages.CmdType.AOI] + "[{0}, {1}, {2}, {3}]", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3), Dis.AOIMessages.String[Num]);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TreeListNode ToNode(Dispensing Dis)
            {
                if (Data == null) Data = new int[10];
                // The node is flagged as a move command; its text shows X, Y and Z rounded to
                // three decimals.
                TreeListNode Node = new TreeListNode("AOI", string.Format("{0}[{1}, {2}, {3}].", CmdMessages.String[(int)CmdMessages.CmdType.AOI], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), MyTreeListView.OperationType.CanImport) { ImageIndex = (int)CmdMessages.CmdType.AOI, IsCommand = true, IsNotData = true, IsMove = true };
                Node.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"));
                Node.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxAOI, Dis.Z_MinAOI, "mm"));
                // The order of these children matters: NodePositionUpdate expects A at index 3,
                // then C at 4 in Rotate mode, or B at 4 and C at 5 in YRotate mode.
                switch (Dis.Mode)
                {
                    case TableMode.XYTheta_Rotate:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        // C uses fixed bounds of 360 and 0 rather than table limits.
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 360, 0, "°"));
                        break;
                    case TableMode.XYTheta_YRotate:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, "°"));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 360, 0, "°"));
                        break;
                }
                // The bounds passed for Num are Dis.AOI.Count - 1 and 0, which keeps the stored
                // value inside the AOI array that MoveToAOI indexes.
                Node.Nodes.Add(new TreeListNode("Num", new Message("存储", "Num", "存储", "存储", "存储").String, Num, 0, Dis.AOI.Count - 1, 0, ""));
                Node.Nodes.Add(new TreeListNode("T_Num", new Message("测量数量", "测量路数", "数量", "1路", "1").String, T_Num, 0, 999, 0, ""));
                Node.Nodes.Add(new TreeListNode("Delay", new Message("延时", "Delay", "延时", "延时", "延时").String, Delay, 0, 100000.0, 0.0, "ms"));
                Node.Nodes.Add(new TreeListNode("NG_Goto", new Message("跳转", "跳转", "跳转", "跳转", "跳转").String, NG_Goto, 0, 999, 0, ""));
                TreeListNode SubNode = new TreeListNode("Data", new Message("缓存数据", "Data", "数据", "数据", "数据").String, MyTreeListView.OperationType.None) { IsNotData = true };
                // Always creates exactly ten children named Data0 to Data9, matching the names
                // ToObj checks.
                for (int i = 0; i < 10; i++)
                {
                    // Each slot takes its label from AOIDataMessages when set, otherwise a generic
                    // label plus the index, e.g. the fourth slot ends in "3".
                    if (Dis.AOIDataMessages.String == null) SubNode.Nodes.Add(new TreeListNode("Data" + (i).ToString(), new Message("缓存数据", "Data", "数据", "数据", "数据").String + (i).ToString(), Data[i], 0, int.MaxValue, int.MinValue, ""));
                    else SubNode.Nodes.Add(new TreeListNode("Data" + (i).ToString(), Dis.AOIDataMessages.String[i], Data[i], 0, int.MaxValue, int.MinValue, ""));
                }
                Node.Nodes.Add(SubNode);
                return Node;
            }

            /// <summary>
            /// Clamps each axis field to the Maximum and Minimum of its child node, writes the
            /// result back into that node and then redraws the node. Example: X = 520 with a
            /// maximum of 500 gives X = 500, and the node shows 500.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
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
                switch (Dis.Mode)
                {
                    case TableMode.XYTheta_Rotate:
                        if (A > Node.Nodes[3].Maximum) A = Node.Nodes[3].Maximum;
                        else if (A < Node.Nodes[3].Minimum) A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        // C is copied to the node without clamping.
                        Node.Nodes[4].Value = C;
                        break;
                    case TableMode.XYTheta_YRotate:
                        if (A > Node.Nodes[3].Maximum) A = Node.Nodes[3].Maximum;
                        else if (A < Node.Nodes[3].Minimum) A = Node.Nodes[3].Minimum;
                        Node.Nodes[3].Value = A;
                        if (B > Node.Nodes[4].Maximum) B = Node.Nodes[4].Maximum;
                        else if (B < Node.Nodes[4].Minimum) B = Node.Nodes[4].Minimum;
                        Node.Nodes[4].Value = B;
                        Node.Nodes[5].Value = C;
                        break;
                }
                (Node.TreeView as ObjectListView)?.RefreshObject(Node);
            }
            /// <summary>
            /// Default values: everything zero except Delay, which is 100 ms, and all ten data
            /// slots cleared.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                if (Data == null) Data = new int[10];
                X = 0;
                Y = 0;
                Z = 0;
                A = 0;
                B = 0;
                C = 0;
                Num = 0;
                T_Num = 0;
                Delay = 100;
                NG_Goto = 0;
                Array.Clear(Data, 0, Data.Length);
            }
            /// <summary>
            /// Returns false and queues nothing when Num is negative; otherwise it queues the moves
            /// and the delay and returns true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal unsafe bool MoveToAOI(int Crd, Dispensing Dis)
            {
                if (Num >= 0)
                {
                    var DotSize = new XYZPosition();
                    var Comp_Dot = new XYZPosition();
                    // Records the active AOI slot and marks that entry with the 执行 state before
                    // any motion is queued.
                    Dis.ArrayIndex = Num;
                    Dis.AOI[Dis.ArrayIndex].Flag = Dispensing.State.执行;
                    // Target is the taught point plus the cache offset plus PosShift_R; Z also
                    // adds CamPos_Z. Example: X = 10, cache 2 and shift 0.5 give 12.5.
                    DotSize.X = X + Dis.GetCacheX() + Dis.PosShift_R.X;
                    DotSize.Y = Y + Dis.GetCacheY() + Dis.PosShift_R.Y;
                    DotSize.Z = Z + Dis.GetCacheZ() + Dis.PosShift_R.Z + Dis.CamPos_Z;
                    // Reads the camera position through the CCD_Pos pointer, which is why the
                    // method is unsafe; Comp_Dot receives the compensated target.
                    PLC.Data.Main.Calculate.OperationPos(DotSize, *Dis.CCD_Pos, ref Comp_Dot, new XYPosition());//计算坐标补偿
                    Dis.Point.Type = DJ_Type.ToPos;
                    // When the start dot used a different move offset than the current one, a move
                    // to the start position is queued first. That position is converted to the
                    // current offset: X = start + offset[start selection] - offset[current].
                    // Example: 100 + 5 - 20 = 85. Z already uses the compensated target height.
                    if (Dis.StartDot.MoveSelect != Dis.MoveOffset.Num)
                    {
                        Dis.Point.Position.X = Dis.StartDot.Position.X + Dis.MoveOffset.X[Dis.StartDot.MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                        Dis.Point.Position.Y = Dis.StartDot.Position.Y + Dis.MoveOffset.Y[Dis.StartDot.MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                        Dis.Point.Position.Z = Comp_Dot.Z;
                        // Speed is MoveSpeed percent of MaxSpeed, e.g. 50 * 200 / 100 = 100.
                        Dis.Point.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                        Dis.Point.MoveSelect = Dis.MoveOffset.Num;
                        Dis.Conti_Line(Dis.Point, false, (uint)Crd);
                    }
                    Dis.Point.Position.X = Comp_Dot.X;
                    Dis.Point.Position.Y = Comp_Dot.Y;
                    Dis.Point.Position.Z = Comp_Dot.Z;
                    Dis.Point.A = A;
                    Dis.Point.B = B;
                    Dis.Point.C = C;
                    // The final move to the AOI point uses LineSpeed percent of MaxSpeed and also
                    // carries the A, B and C angles.
                    Dis.Point.Vel = Dis.DJINIT.LineSpeed * Dis.DJINIT.MaxSpeed / 100;
                    Dis.Point.MoveSelect = Dis.MoveOffset.Num;
                    Dis.Conti_Line(Dis.Point, false, (uint)Crd);
                    // The delay is buffered on the same coordinate system, so it runs after the
                    // queued moves.
                    Dis.BufDelay(Delay, (uint)Crd);
                    return true;
                }
                return false;
            }
        }
        public partial struct DJ_Altimetry
        {
            /// <summary>
            /// One altimetry step: a taught position and rotation axes, a delay, a save slot, a
            /// jump target, an array to follow and a tolerance.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;
            public int Delay;
            public int SavePos;
            public int NG_Goto;
            public int FollowArray;
            public double Tolerance;
            /// <summary>
            /// Same name-based read as the AOI step: the fields are reset, then each child is
            /// matched by name, with A, B and C gated by table mode in the same way.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == "Altimetry" && Node.Nodes.Count > 0)
                {
                    Init();
                    foreach (var SubNode in Node.Nodes)
                    {
                        switch (SubNode.Name)
                        {
                            case "X": X = (double)SubNode.Value; continue;
                            case "Y": Y = (double)SubNode.Value; continue;
                            case "Z": Z = (double)SubNode.Value; continue;
                            case "A": if (Dis.Mode >= TableMode.XYTheta_Rotate) A = (double)SubNode.Value; continue;
                            case "B": if (Dis.Mode == TableMode.XYTheta_YRotate) B = (double)SubNode.Value; continue;
                            case "C": if (Dis.Mode >= TableMode.XYTheta_Rotate) C = (double)SubNode.Value; continue;
                            case "Delay": Delay = (int)SubNode.Value; continue;
                            case "SavePos": SavePos = (int)SubNode.Value; continue;
                            case "NG_Goto": NG_Goto = (int)SubNode.Value; continue;
                            case "FollowArray": FollowArray = (int)SubNode.Value; continue;
                            case "Tolerance": Tolerance = (double)SubNode.Value; continue;
                        }
                    }
                    // The text shows only the command name and X, Y and Z rounded to three
                    // decimals.
                    Node.Text = string.Format(
                        "{0}[{1}, {2}, {3}].", CmdMessages.String[(int)CmdMessages.CmdType.Altimetry], Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
                    return true;
                }
                return false;
            }
        }
    }
}
