/*
 * Converts dispensing program commands between editable tree nodes and parameter structs, and runs
 * a camera (AOI) command as buffered motion. DJ_Calculate and DJ_AOI each build a node with named
 * children in ToNode and read it back in ToObj. ToObj first resets the struct with Init, and it
 * returns false unless the node's name matches and the node has children. DJ_AOI's child layout
 * depends on Dis.Mode, and NodePositionUpdate relies on that layout by index to clamp coordinates
 * and write them back. Execute reads camera data, offsets and motion state from the shared
 * Dispensing instance, queues an approach move, a final move and a delay, and passes the program
 * line to each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting.Contexts;
using IxroNix.YKM;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.DispensingEx;
using YKCat2;
using HelixToolkit.Wpf.SharpDX;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        #region 补偿参数结构体
        /// <summary>
        /// 补偿相关参数类集
        /// </summary>
        public partial struct DJ_Calculate
        {
            /// <summary>
            /// 从TreeListNode转化为自身结构体
            /// </summary>
            public bool ToObj(TreeListNode Node)
            {
                // The node is accepted only when its name equals CmdMessages.String[1] followed by
                // String[18], which is the name ToNode gives, and it has at least one child.
                // Otherwise the struct is left untouched and false is returned.
                if (Node.Name == CmdMessages.String[1] + CmdMessages.String[18] && Node.Nodes.Count > 0)
                {
                    // Init runs before any child is read, so a child missing from a saved node
                    // leaves its default (Mode 默认, flags false, counters 0, FollowArray -1) rather
                    // than a stale value.
                    Init();
                    foreach (TreeListNode Node_CHK in Node.Nodes)
                    {
                        // Children are matched by name, not by position, so their order does not
                        // matter. Unknown names fall to default and are ignored, and if a name
                        // repeats, the later child wins.
                        switch (Node_CHK.Name)
                        {
                            case "Mode":
                                // ToNode stores Mode as (int)Mode, and this line unboxes that
                                // boxed value straight to the enum. Like every cast below,
                                // unboxing needs the boxed type to match exactly, so a value boxed
                                // as another numeric type throws InvalidCastException.
                                Mode = (PLC.CalculateMode)Node_CHK.Value;
                                break;
                            case "OffsetXEnable":
                                OffsetXEnable = (bool)Node_CHK.Value;
                                break;
                            case "OffsetYEnable":
                                OffsetYEnable = (bool)Node_CHK.Value;
                                break;
                            case "NG_Goto":
                                NG_Goto = (int)Node_CHK.Value;
                                break;
                            case "SavePos0":
                                SavePos0 = (int)Node_CHK.Value;
                                break;
                            case "SavePos1":
                                SavePos1 = (int)Node_CHK.Value;
                                break;
                            case "SavePos2":
                                SavePos2 = (int)Node_CHK.Value;
                                break;
                            case "SavePos3":
                                SavePos3 = (int)Node_CHK.Value;
                                break;
                            case "FollowArray":
                                FollowArray = (int)Node_CHK.Value;
                                break;
                            default:
                                break;
                        }
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 从自身结构体转化为TreeListNode
            /// </summary>
            public readonly TreeListNode ToNode()
            {
                // ToObj checks for the name built here, so the two must change together. Going by
                // the X child in DJ_AOI.ToNode, which passes 3, Dis.X_Max and Dis.X_Min, the
                // numeric arguments are precision, maximum and minimum. NG_Goto therefore allows
                // 0..999, each SavePos 0..9999, and FollowArray -1..99.
                return new TreeListNode(CmdMessages.String[1] + CmdMessages.String[18],
                                        " " + Dispensing.CmdMessages.String[19] + " ", "")
                {
                    ImageIndex = 19,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                                new TreeListNode("Mode", DisLanguage.ModeMessage.String, (int)Mode, Mode.GetType(), Dispensing.CalculateModeMessages.String),
                                new TreeListNode("OffsetXEnable", DisLanguage.OffsetEnableMessage.String + "X", OffsetXEnable),
                                new TreeListNode("OffsetYEnable", DisLanguage.OffsetEnableMessage.String + "Y", OffsetYEnable),
                                new TreeListNode("NG_Goto", DisLanguage.NG_GotoMessage.String, NG_Goto, 0, 999, 0, ""),
                                new TreeListNode("SavePos0", DisLanguage.SavePosMessage.String + 0, SavePos0, 0, 9999, 0, ""),
                                new TreeListNode("SavePos1", DisLanguage.SavePosMessage.String + 1, SavePos1, 0, 9999, 0, ""),
                                new TreeListNode("SavePos2", DisLanguage.SavePosMessage.String + 2, SavePos2, 0, 9999, 0, ""),
                                new TreeListNode("SavePos3", DisLanguage.SavePosMessage.String + 3, SavePos3, 0, 9999, 0, ""),
                                new TreeListNode("FollowArray", DisLanguage.FollowArrayMessage.String, FollowArray, 0, 99, -1, ""),
                            }
                };
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public void Init()
            {
                Mode = PLC.CalculateMode.默认;
                OffsetXEnable = false;
                OffsetYEnable = false;
                NG_Goto = 0;
                SavePos0 = 0;
                SavePos1 = 0;
                SavePos2 = 0;
                SavePos3 = 0;
                // -1 is both the default and the lowest value the FollowArray node allows.
                FollowArray = -1;
            }
        }
        #endregion

        #region 相机结构体
        /// <summary>
        /// 相机参数
        /// </summary>
        public struct DJ_AOI
        {
            /// <summary>
            /// X轴
            /// </summary>
            public double X;
            /// <summary>
            /// Y轴
            /// </summary>
            public double Y;
            /// <summary>
            /// Z轴
            /// </summary>
            public double Z;
            /// <summary>
            /// 角度选一
            /// </summary>
            public double A;
            /// <summary>
            /// 角度选二
            /// </summary>
            public double B;
            /// <summary>
            /// 角度选三
            /// </summary>
            public double C;
            /// <summary>
            /// 运行后停顿
            /// </summary>
            public int Delay;
            /// <summary>
            /// 相机编号
            /// </summary>
            public int Num;
            /// <summary>
            /// 拍照重试
            /// </summary>
            public int T_Num;
            /// <summary>
            /// NG跳转
            /// </summary>
            public int NG_Goto;
            /// <summary>
            /// 数据
            /// </summary>
            public double[] Data;

            /// <summary>
            /// 从TreeListNode转化为自身结构体
            /// </summary>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                // StringTable.Get(63326) is the same name ToNode gives the node, so the round trip
                // depends on both using this key.
                if (Node.Name == StringTable.Get(63326) && Node.Nodes.Count > 0)
                {
                    // Init resets every field except Data. When the node has no data group, the
                    // Data array held before stays in place.
                    Init(Dis);
                    foreach (TreeListNode Node_CHK in Node.Nodes)
                    {
                        switch (Node_CHK.Name)
                        {
                            case "X":
                                X = (double)Node_CHK.Value;
                                break;
                            case "Y":
                                Y = (double)Node_CHK.Value;
                                break;
                            case "Z":
                                Z = (double)Node_CHK.Value;
                                break;
                            case "A":
                                // A is read only in the two focal-plane modes, B only in Y轴焦平面,
                                // and C only from TableMode.平面 upward. These match the children
                                // ToNode emits for each mode, and a value saved under another mode
                                // stays at Init's 0.
                                if (Dis.Mode == TableMode.X轴焦平面 || Dis.Mode == TableMode.Y轴焦平面)
                                {
                                    A = (double)Node_CHK.Value;
                                }
                                break;
                            case "B":
                                if (Dis.Mode == TableMode.Y轴焦平面)
                                {
                                    B = (double)Node_CHK.Value;
                                }
                                break;
                            case "C":
                                if (Dis.Mode >= TableMode.平面)
                                {
                                    C = (double)Node_CHK.Value;
                                }
                                break;
                            case "Num":
                                Num = (int)Node_CHK.Value;
                                break;
                            case "T_Num":
                                T_Num = (int)Node_CHK.Value;
                                break;
                            case "Delay":
                                Delay = (int)Node_CHK.Value;
                                break;
                            case "NG_Goto":
                                NG_Goto = (int)Node_CHK.Value;
                                break;
                            // The data group is resolved against Dis.AOI[Num], so the Num child
                            // must be read first. ToNode adds Num before the data group; otherwise
                            // Num would still be Init's 0 at this point.
                            case DataMessage:
                                if (Dis.AOI[Num].Data != null)
                                {
                                    // The array is sized by the camera's current data count, not
                                    // by the saved children, and entries with no matching child
                                    // stay 0 rather than taking the camera default. Example: if
                                    // the camera has 3 entries and the node has 5 children, only
                                    // children 0..2 are read; if the node has 2 children, Data[2]
                                    // stays 0.
                                    Data = new double[Dis.AOI[Num].Data.Length];
                                    for (int j = 0; j < Node_CHK.Nodes.Count; j++)
                                    {
                                        if (j >= Dis.AOI[Num].Data.Length) break;      // 检查索引是否在范围内
                                        // A child is taken only when its name is DataMessage
                                        // followed by its own index, so a renamed or shifted child
                                        // is skipped. Int values are widened to double, and a
                                        // value of any other type leaves 0.
                                        if (Node_CHK.Nodes[j].Name == DataMessage + j)
                                        {
                                            if (Node_CHK.Nodes[j].Value is int)
                                            {
                                                int value = (int)Node_CHK.Nodes[j].Value;
                                                Data[j] = value;
                                            }
                                            else if (Node_CHK.Nodes[j].Value is double)
                                            {
                                                double d = (double)Node_CHK.Nodes[j].Value;
                                                Data[j] = d;
                                            }
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // The caption is rebuilt from the parsed values, with coordinates rounded to 3
                    // decimals (12.34567 shows as 12.346). It ends with the camera's name if that
                    // camera has one, otherwise with the number label and Num.
                    if (Dis.AOI[Num].Name.String == null)
                    {
                        Node.Text = string.Format(" " + CmdMessages.String[20] + " ({0},{1},{2}) " + DisLanguage.NumMessage.String + ":{3}",
                                                                Math.Round(X, 3),
                                                                Math.Round(Y, 3),
                                                                Math.Round(Z, 3),
                                                                Num);
                    }
                    else
                    {
                        Node.Text = string.Format(" " + CmdMessages.String[20] + " ({0},{1},{2}) {3}",
                                            Math.Round(X, 3),
                                            Math.Round(Y, 3),
                                            Math.Round(Z, 3),
                                            Dis.AOI[Num].Name.String);
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 从自身结构体转化为TreeListNode
            /// </summary>
            public TreeListNode ToNode(Dispensing Dis)
            {
                // The caption built here always uses the number form. The camera-name form appears
                // only after ToObj rebuilds the text.
                var Text = String.Format(" " + CmdMessages.String[20] + " ({0},{1},{2}) " + DisLanguage.NumMessage.String + ":{3}",
                                         Math.Round(X, 3),
                                         Math.Round(Y, 3),
                                         Math.Round(Z, 3),
                                         Num);

                // Children are X, Y and Z at indexes 0 to 2, then the angles for the current mode,
                // then Num, T_Num, Delay and NG_Goto, and last the optional data group.
                // NodePositionUpdate addresses these children by index.
                var Node = new TreeListNode(StringTable.Get(63326), Text, MyTreeListView.OperationType.CanImport)
                {
                    ImageIndex = 20,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
                // X and Y are limited by the machine ranges on Dis. Z uses the separate
                // Z_MaxAOI/Z_MinAOI range, and all three use 3 decimals.
                Node.Nodes.Add(new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, YKLanguage.XMessage.String));
                Node.Nodes.Add(new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, YKLanguage.YMessage.String));
                Node.Nodes.Add(new TreeListNode("Z", "Z", Z, 3, Dis.Z_MaxAOI, Dis.Z_MinAOI, YKLanguage.ZMessage.String));
                // In 平面 mode C sits at index 3. X轴焦平面 puts A at 3 and C at 4, and Y轴焦平面 puts A, B
                // and C at 3, 4 and 5. Any other mode adds no angle children. C is always limited
                // to 0..359.999.
                switch (Dis.Mode)
                {
                    case TableMode.平面:
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, CmdMessages.String[22]));
                        break;
                    case TableMode.X轴焦平面:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, CmdMessages.String[24]));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, CmdMessages.String[22]));
                        break;
                    case TableMode.Y轴焦平面:
                        Node.Nodes.Add(new TreeListNode("A", "A", A, 3, Dis.A_Max, Dis.A_Min, CmdMessages.String[24]));
                        Node.Nodes.Add(new TreeListNode("B", "B", B, 3, Dis.B_Max, Dis.B_Min, CmdMessages.String[25]));
                        Node.Nodes.Add(new TreeListNode("C", "C", C, 3, 359.999, 0, CmdMessages.String[22]));
                        break;
                }
                // The camera number is limited to the cameras that exist. With zero cameras the
                // maximum becomes -1, and the data group below is left out.
                Node.Nodes.Add(new TreeListNode("Num", DisLanguage.NumMessage.String, Num, 0, Dis.AOI.Count - 1, 0, ""));
                Node.Nodes.Add(new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, T_Num, 0, 999, 0, ""));
                Node.Nodes.Add(new TreeListNode("Delay", DisLanguage.DelayMessage.String, Delay, 0, 100000, 0, None));
                Node.Nodes.Add(new TreeListNode("NG_Goto", DisLanguage.NG_GotoMessage.String, NG_Goto, 0, 999, 0, ""));
                // The Count test comes first and && short-circuits, so Dis.AOI[Num] is not indexed
                // when the list is empty. The group is built only when that camera has data
                // definitions.
                if (Dis.AOI.Count > 0 && Dis.AOI[Num].Data != null)
                {
                    var DataNode = new TreeListNode(DataMessage, DisLanguage.DataMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                    // The camera's own child nodes are added, and the loop below then overwrites
                    // their values from this struct's Data.
                    DataNode.Nodes.AddRange(Dis.AOI[Num].Nodes.ToArray());
                    // When Data is created here, it is kept in this struct, so later saves carry
                    // those defaults. Data too short for this camera is created anew.
                    if (Data == null || Data.Length < Dis.AOI[Num].Data.Length)
                    {
                        Data = new double[Dis.AOI[Num].Data.Length];
                        for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
                        {
                            Data[i] = Dis.AOI[Num].Data[i].DefaultValue;
                        }
                    }
                    // After the check above, Data is at least as long as the camera's list.
                    // Example: with 4 camera entries and a Data of 6, only the first 4 are shown,
                    // and the extra 2 are kept in the struct.
                    for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
                    {
                        DataNode.Nodes[i].Value = Data[i];
                    }
                    Node.Nodes.Add(DataNode);
                }
                return Node;
            }
            /// <summary>
            /// 坐标变化时更新节点数据
            /// </summary>
            public void NodePositionUpdate(TreeListNode Node, Dispensing Dis)
            {
                // X is clamped into the limits stored on child 0, and the result is written to
                // both this struct and the node. Example: with a maximum of 400 and X = 412.5,
                // both become 400. Because DJ_AOI is a struct, the changes persist only in the
                // instance this is called on.
                if (X > Node.Nodes[0].Maximum)
                {
                    X = Node.Nodes[0].Maximum;
                }
                else if (X < Node.Nodes[0].Minimum)
                {
                    X = Node.Nodes[0].Minimum;
                }
                Node.Nodes[0].Value = X;
                if (Y > Node.Nodes[1].Maximum)
                {
                    Y = Node.Nodes[1].Maximum;
                }
                else if (Y < Node.Nodes[1].Minimum)
                {
                    Y = Node.Nodes[1].Minimum;
                }
                Node.Nodes[1].Value = Y;
                if (Z > Node.Nodes[2].Maximum)
                {
                    Z = Node.Nodes[2].Maximum;
                }
                else if (Z < Node.Nodes[2].Minimum)
                {
                    Z = Node.Nodes[2].Minimum;
                }
                Node.Nodes[2].Value = Z;
                // The index for each mode must match the layout from ToNode. C is copied without
                // clamping, and for modes without angle children nothing past Z is touched.
                switch (Dis.Mode)
                {
                    case TableMode.平面:
                        Node.Nodes[3].Value = C;
                        break;
                    case TableMode.X轴焦平面:
                        if (A > Node.Nodes[3].Maximum)//检查角度是否超出范围，若超出则修改它
                        {
                            A = Node.Nodes[3].Maximum;
                        }
                        else if (A < Node.Nodes[3].Minimum)
                        {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;
                        Node.Nodes[4].Value = C;
                        break;
                    case TableMode.Y轴焦平面:
                        if (A > Node.Nodes[3].Maximum)//检查角度是否超出范围，若超出则修改它
                        {
                            A = Node.Nodes[3].Maximum;
                        }
                        else if (A < Node.Nodes[3].Minimum)
                        {
                            A = Node.Nodes[3].Minimum;
                        }
                        Node.Nodes[3].Value = A;
                        if (B > Node.Nodes[4].Maximum)//检查角度是否超出范围，若超出则修改它
                        {
                            B = Node.Nodes[4].Maximum;
                        }
                        else if (B < Node.Nodes[4].Minimum)
                        {
                            B = Node.Nodes[4].Minimum;
                        }
                        Node.Nodes[4].Value = B;
                        Node.Nodes[5].Value = C;
                        break;
                }
                // The view is refreshed only when the node belongs to a tree view; a detached node
                // just receives the values.
                Node.TreeView?.RefreshObject(Node);
            }
            /// <summary>
            /// 初始化
            /// </summary>
            public void Init(Dispensing Dis)
            {
                // Delay defaults to 100, the only nonzero default, and Execute passes it to
                // BufDelay unchanged.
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
            }

            /// <summary>
            /// 指令执行
            /// </summary>
            internal readonly unsafe bool Execute(int Line, Dispensing Dis)
            {
                // Execute is readonly, so it only reads this struct's fields, and every effect
                // lands on Dis. CurrIndex is set even when no camera exists and false is returned.
                Dis.CurrIndex = Line;
                if (Dis.AOI.Count > 0)
                {
                    // Each of the camera's data values is loaded from this command's Data, falling
                    // back to the camera default when Data is null or too short. Example: if Data
                    // has 2 entries and the camera has 3, the third gets DefaultValue.
                    if (Dis.AOI[Num].Data != null)
                    {
                        for (int i = 0; i < Dis.AOI[Num].Data.Length; i++)
                        {
                            Dis.AOI[Num].Data[i].Value = (Data != null && i < Data.Length) ? Data[i] : Dis.AOI[Num].Data[i].DefaultValue;
                        }
                    }
                    XYZPosition Goal = new XYZPosition();
                    XYZCPosition Pos_Cal = new XYZCPosition();
                    Dis.taskIndex = Num;
                    Dis.AOI[Dis.taskIndex].Flag = State.执行;
                    // The target is the taught position plus GetOffsetX/Y/Z plus CurrOffset. Modes
                    // ordered before 平面 also add CamPos_Z to Z, while 平面 through Y轴焦平面 do not. Any
                    // mode after Y轴焦平面 leaves Goal.Z at the value it got on construction.
                    Goal.X = X + Dis.GetOffsetX() + Dis.CurrOffset.X;
                    Goal.Y = Y + Dis.GetOffsetY() + Dis.CurrOffset.Y;
                    if (Dis.Mode < TableMode.平面)
                    {
                        Goal.Z = Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z + Dis.CamPos_Z;
                    }
                    else if (Dis.Mode <= TableMode.Y轴焦平面)
                    {
                        Goal.Z = Z + Dis.GetOffsetZ() + Dis.CurrOffset.Z;
                    }
                    // The camera position is dereferenced from the Dis.CCD_Pos pointer, which is
                    // why Execute is unsafe. Pos_Cal receives the converted position, and its C is
                    // later added to the command's own C.
                    Calculate.OperationPos(Goal, *Dis.CCD_Pos, ref Pos_Cal);
                    Dis.MoveDot.Type = DJ_Type.M模组1d;
                    switch (Dis.Mode)
                    {
                        case TableMode.X轴焦平面:
                        case TableMode.Y轴焦平面:
                            YKS_POINT6 Start = Dis.Coord_to_Axis(Dis.StartDot);
                            // The final angle is (C + Pos_Cal.C) % 360; for example, C = 350 and
                            // Pos_Cal.C = 20 give 10. C#'s % keeps the sign of the dividend, so a
                            // negative sum such as -30 stays -30.
                            YKS_POINT6 End = new YKS_POINT6()
                            {
                                x = Pos_Cal.X,
                                y = Pos_Cal.Y,
                                z = Pos_Cal.Z,
                                a = A,
                                b = B,
                                c = (C + Pos_Cal.C) % 360
                            };
                            // When the selected move offset differs from the one last applied,
                            // Dis.Execute starts the buffered motion. The thread then polls every
                            // 1 ms until CheckBufferOK holds or the group's Busy bit clears, and
                            // only after that is the new selection recorded. This blocks the
                            // calling thread.
                            if (Dis.MoveOffset.Num != Dis.AOI_MoveSelectNum)
                            {
                                Dis.Execute();
                                while (!Dis.CheckBufferOK() && YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].Busy) Thread.Sleep(1);
                                Dis.MoveOffset.Num = Dis.AOI_MoveSelectNum;
                            }
                            // The move runs in two stages: a PTP at MoveSpeedValue to the point
                            // AxisZ_ArriveTo derives from End and the start's z, then a linear
                            // move at AxixZSpeedValue to the full End pose. MoveDot is shared on
                            // Dis and reused, so every field is set again before each queued move.
                            YKS_POINT6 Pos1 = Dis.AxisZ_ArriveTo(End, Start.z);
                            Dis.MoveDot.Position.X = Pos1.x;
                            Dis.MoveDot.Position.Y = Pos1.y;
                            Dis.MoveDot.Position.Z = Pos1.z;
                            Dis.MoveDot.A = Pos1.a;
                            Dis.MoveDot.B = Pos1.b;
                            Dis.MoveDot.C = Pos1.c;
                            Dis.MoveDot.Vel = Dis.DJINIT.MoveSpeedValue;
                            Dis.Conti_PTP(Dis.MoveDot, false, (uint)Line);

                            Dis.MoveDot.Position.X = Pos_Cal.X;
                            Dis.MoveDot.Position.Y = Pos_Cal.Y;
                            Dis.MoveDot.Position.Z = Pos_Cal.Z;
                            Dis.MoveDot.A = A;
                            Dis.MoveDot.B = B;
                            Dis.MoveDot.C = (C + Pos_Cal.C) % 360;
                            Dis.MoveDot.Vel = Dis.DJINIT.AxixZSpeedValue;
                            Dis.Conti_Line(Dis.MoveDot, false, (uint)Line);
                            break;
                        default:
                            // Non-focal modes force move offset selection 0. The PTP travels in XY
                            // at the start point's Z, corrected by the difference between the
                            // start's offset and offset 0. Example: start Z 10,
                            // StartDot.MoveSelect 2, MoveOffset.Z[2] = 5 and Z[0] = 1 give 14;
                            // with MoveSelect 0, Z stays 10.
                            Dis.MoveOffset.Num = 0;
                            Dis.MoveDot.Position.X = Pos_Cal.X;
                            Dis.MoveDot.Position.Y = Pos_Cal.Y;
                            if (Dis.StartDot.MoveSelect == Dis.MoveOffset.Num)
                            {
                                Dis.MoveDot.Position.Z = Dis.StartDot.Position.Z;
                            }
                            else
                            {
                                Dis.MoveDot.Position.Z = Dis.StartDot.Position.Z +
                                                            Dis.MoveOffset.Z[Dis.StartDot.MoveSelect] -
                                                            Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                            }
                            Dis.MoveDot.A = A;
                            Dis.MoveDot.B = B;
                            Dis.MoveDot.C = (C + Pos_Cal.C) % 360;
                            Dis.MoveDot.Vel = Dis.DJINIT.MoveSpeedValue;
                            Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_PTP(Dis.MoveDot, false, (uint)Line);

                            // The second move changes only Z, down or up to the camera Z at
                            // AxixZSpeedValue. A, B and C carry over from the PTP because those
                            // MoveDot fields are not reassigned.
                            Dis.MoveDot.Position.X = Pos_Cal.X;
                            Dis.MoveDot.Position.Y = Pos_Cal.Y;
                            Dis.MoveDot.Position.Z = Pos_Cal.Z; //到相机Z值
                            Dis.MoveDot.Vel = Dis.DJINIT.AxixZSpeedValue;
                            Dis.MoveDot.MoveSelect = Dis.MoveOffset.Num;
                            Dis.Conti_Line(Dis.MoveDot, false, (uint)Line);
                            break;
                    }
                    // The delay is queued after both moves under the same line. True is returned
                    // only when at least one camera exists.
                    Dis.BufDelay(Delay, (uint)Line);
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region 测高结构体
        /// <summary>
        /// 测高参数
        /// </summary>
        public partial struct DJ_Altimetry
        {
            /// <summary>
            /// X轴
            /// </summary>
            public double X;
            /// <summary>
            /// Y轴
            /// </summary>
            public double Y;
            /// <summary>
            /// Z轴
            /// </summary>
            public double Z;
            /// <summary>
            /// 角度选一
            /// </summary>
            public double A;
            /// <summary>
            /// 角度选二
            /// </summary>
            public double B;
            /// <summary>
            /// 角度选三
            /// </summary>
            public double C;
            /// <summary>
            /// 运行后停顿
            /// </summary>
            public int Delay;
            /// <summary>
            /// 数据存储位置
            /// </summary>
            public int SavePos;
            /// <summary>
            /// NG跳转
            /// </summary>
            public int NG_Goto;
            /// <summary>
            /// 跟随数组
            /// </summary>
            public int FollowArray;
            /// <summary>
            /// 公差
            /// </summary>
            public double Tolerance;
        }
        #endregion
    }
}
