/*
 * Holds the default dispensing settings of a program and the point and segment records that paths
 * are built from. DJ_Init moves between a tree of named nodes and plain fields. Init resets every
 * field from machine values on the Dispensing instance, ToObj resets and then reads a node tree
 * named "INIT", and ToNode writes the fields back as a tree with display text and value limits.
 * DJ_Position carries one target point plus its rotation, speed, kind and offset index, and EndObj
 * groups two or three such points into one path piece.
 */
using Garretor;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static IxroNix.Dispensing.Main.Trajectory;

namespace IxroNix.Dispensing.Dis
{
    public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
    {
        public partial struct DJ_Init
        {
            public double MaxSpeed;//INIT-MaxSpeed
            public double MoveSpeed;//INIT-MoveSpeed
            public double LineSpeed;//INIT-LineSpeed
            public double AxixZSpeed;//INIT-AxixZSpeed
            public double CornerDistance;//INIT-CornerDistance
            public double DotDistance;//INIT-DotDistance
            public DataInit_Type DataInti;//INIT-DataInti
            public int MoveSelect;//INIT-MoveSelect
            public int OnTime;//INIT-OnTime
            public int OffTime;//INIT-OffTime
            public int DotCount;//INIT-DotCount
            public int ON_Delay;//INIT-ON_Delay
            public int Up_Delay;//INIT-Up_Delay
            public double Slow;//INIT-Slow
            public double Slow_L;//INIT-Slow_L
            public double WaitPosZ;//INIT-WaitPosZ
            public double BacktrackLength;//INIT-BacktrackLength  
            public double BacktrackGap;
            public double BacktrackSpeed;//回填速度
            public BacktrackType BacktrackType;

            /// <summary>
            /// Converts the stored maximum speed into a one-percent step, so each value below
            /// equals MaxSpeed × percent / 100; with MaxSpeed 500 and the defaults from Init,
            /// MoveSpeedValue is 500, LineSpeedValue is 50 and AxixZSpeedValue is 250.
            /// </summary>
            public readonly double MaxSpeedPercent => MaxSpeed * 0.01;
            public readonly double MoveSpeedValue => MaxSpeedPercent * MoveSpeed;
            public readonly double LineSpeedValue => MaxSpeedPercent * LineSpeed;
            public readonly double AxixZSpeedValue => MaxSpeedPercent * AxixZSpeed;

            /// <summary>
            /// Only a node named "INIT" that has at least one child is accepted; for any other
            /// node, including an empty "INIT", the method returns false and no field changes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == "INIT" && Node.Nodes.Count > 0)
                {
                    // Resetting first means any setting missing from the tree takes its default
                    // rather than a value left from an earlier load.
                    Init(Dis);
                    foreach (TreeListNode node in Node.Nodes)
                    {
                        switch (node.Name)
                        {
                            // Each cast unboxes node.Value, so the stored object must be of
                            // exactly the target type; a boxed int under a double setting throws
                            // InvalidCastException. Names the switch does not list are skipped.
                            case "MaxSpeed": MaxSpeed = (double)node.Value; break;
                            case "MoveSpeed": MoveSpeed = (double)node.Value; break;
                            case "LineSpeed": LineSpeed = (double)node.Value; break;
                            case "AxixZSpeed": AxixZSpeed = (double)node.Value; break;
                            case "CornerDistance": CornerDistance = (double)node.Value; break;
                            case "DotDistance": DotDistance = (double)node.Value; break;
                            case "DataInti":
                                // With no camera the saved value is ignored, and the field keeps
                                // No_Init from Init.
                                if (Dis.CameraNum >= 0)//相机可用
                                    DataInti = (DataInit_Type)node.Value;
                                break;
                            case "MoveSelect":
                                MoveSelect = (int)node.Value;
                                // Negative offset indexes are raised to 0; no upper limit is
                                // applied here.
                                if (MoveSelect < 0)
                                    MoveSelect = 0;
                                break;
                            // The point settings sit one level down under a group node, and only
                            // that group's own children are read.
                            case "DotParameter":
                                foreach (TreeListNode node2 in node.Nodes)
                                    switch (node2.Name)
                                    {
                                        case "OnTime": OnTime = (int)node2.Value; break;
                                        case "OffTime": OffTime = (int)node2.Value; break;
                                        case "DotCount": DotCount = (int)node2.Value; break;
                                        case "ON_Delay": ON_Delay = (int)node2.Value; break;
                                        case "Up_Delay": Up_Delay = (int)node2.Value; break;
                                        case "Slow": Slow = (double)node2.Value; break;
                                        case "Slow_L": Slow_L = (double)node2.Value; break;
                                        case "WaitPosZ": WaitPosZ = (double)node2.Value; break;
                                        // DotDistance is accepted both at the top level and inside
                                        // this group; whichever appears later in the tree wins.
                                        case "DotDistance": DotDistance = (double)node2.Value; break;
                                    }
                                break;
                            case "BackParameter":
                                foreach (TreeListNode node2 in node.Nodes)
                                    switch (node2.Name)
                                    {
                                        case "BacktrackLength": BacktrackLength = (double)node2.Value; break;
                                        case "BacktrackGap": BacktrackGap = (double)node2.Value; break;
                                        case "BacktrackSpeed": BacktrackSpeed = (double)node2.Value; break;
                                        case "BacktrackType": BacktrackType = (BacktrackType)node2.Value; break;
                                    }
                                break;
                        }
                    }
                    return true;
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // Builds the root that ToObj accepts: its name must stay "INIT", and each child
                // name below must match a case in ToObj or the value will not load back.
                TreeListNode node = new(Name: "INIT", Text: "点胶初始值" + CmdMessages.String[0] + "(默认)", OperType: MyTreeListView.OperationType.None) { ImageIndex = 0, IsCommand = true, IsNotData = true, IsMove = true };
                // The number after each value matches the decimal places in its format text (2 for
                // "0.00", 3 for "0.000", 0 for "0 ms"); the next pair for WaitPosZ are the same
                // Z_MaxDotEnd and Z_MinDotEnd bounds that Init clamps to.
                node.Nodes.Add(new TreeListNode("MaxSpeed",
                    DisLanguage.MaxSpeedMessage.String,
                    MaxSpeed, 2, Dis.MaxSpeed, 10, "0.00mm/s"));
                node.Nodes.Add(new TreeListNode("MoveSpeed",
                    DisLanguage.MoveSpeedMessage.String,
                    MoveSpeed, 2, 100, 0.01, "0.00%"));
                node.Nodes.Add(new TreeListNode("LineSpeed",
                    DisLanguage.LineSpeedMessage.String,
                    LineSpeed, 2, 100, 0.01, "0.00%"));
                node.Nodes.Add(new TreeListNode("AxixZSpeed",
                    DisLanguage.AxixZSpeedMessage.String,
                    AxixZSpeed, 2, 100, 0.01, "0.00%"));
                node.Nodes.Add(new TreeListNode("CornerDistance",
                    DisLanguage.CornerDistanceMessage.String,
                    CornerDistance, 3, 100, 0, "0.000 mm"));
                // DotDistance is written only for modes after 线点_2; if the tree has no such node,
                // ToObj leaves the value from Init.
                if (Dis.Mode > TableMode.线点_2)
                    node.Nodes.Add(new TreeListNode("DotDistance",
                        DisLanguage.DotDistanceMessage.String,
                        DotDistance, 3, 10, 0.01, "0.000 mm"));
                // Written under the same camera condition that ToObj checks, so the setting
                // appears and loads only when CameraNum is 0 or more.
                if (Dis.CameraNum >= 0)//相机可用
                    node.Nodes.Add(new TreeListNode("DataInti",
                        DisLanguage.DataIntiMessage.String,
                        (int)DataInti, ((object)DataInti).GetType(), DataInitMessages.String));
                node.Nodes.Add(new TreeListNode("MoveSelect",
                    DisLanguage.MoveSelectMessage.String,
                    MoveSelect, MoveSelect.GetType(), Dis.MoveOffsetMessages.String));
                // Group nodes are marked IsNotData and carry no value; ToObj finds them by the
                // names "DotParameter" and "BackParameter" and walks into their children.
                TreeListNode node1 = new("DotParameter", DisLanguage._DotParameterMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                node1.Nodes.Add(new TreeListNode("OnTime",
                    DisLanguage.OnTimeMessage.String,
                    OnTime, 0, 100000, 0, "0 ms"));
                node1.Nodes.Add(new TreeListNode("OffTime",
                    DisLanguage.OffTimeMessage.String,
                    OffTime, 0, 100000, 0, "0 ms"));
                node1.Nodes.Add(new TreeListNode("DotCount",
                    DisLanguage.DotCountMessage.String,
                    DotCount, 0, 1000, 1, ""));
                node1.Nodes.Add(new TreeListNode("ON_Delay",
                    DisLanguage.ON_DelayMessage.String,
                    ON_Delay, 0, 100000, 0, "0 ms"));
                node1.Nodes.Add(new TreeListNode("Up_Delay",
                    DisLanguage.Up_DelayMessage.String,
                    Up_Delay, 0, 100000, 0, "0 ms"));
                node1.Nodes.Add(new TreeListNode("Slow",
                    DisLanguage.SlowMessage.String,
                    Slow, 2, 100, 0.01, "0.00mm/s"));
                node1.Nodes.Add(new TreeListNode("Slow_L",
                    DisLanguage.Slow_LMessage.String,
                    Slow_L, 3, 100, 0, "0.000 mm"));
                node1.Nodes.Add(new TreeListNode("WaitPosZ",
                    DisLanguage.WaitPosZMessage.String,
                    WaitPosZ, 3, Dis.Z_MaxDotEnd, Dis.Z_MinDotEnd, "0.000 mm"));
                node.Nodes.Add(node1);
                TreeListNode node2 = new("BackParameter", DisLanguage._BackParameterMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                node2.Nodes.Add(new TreeListNode("BacktrackLength",
                    DisLanguage.BacktrackLengthMessage.String,
                    BacktrackLength, 3, 100, 0, "0.000 mm"));
                node2.Nodes.Add(new TreeListNode("BacktrackGap",
                    DisLanguage.BacktrackGapMessage.String,
                    BacktrackGap, 3, 10, 0, "0.000 mm"));
                node2.Nodes.Add(new TreeListNode("BacktrackSpeed",
                    DisLanguage.BacktrackSpeedMessage.String,
                    BacktrackSpeed, 2, 500, 0.1, "0.00mm/s"));
                node2.Nodes.Add(new TreeListNode("BacktrackType",
                    DisLanguage.BacktrackTypeMessage.String,
                    (int)BacktrackType, BacktrackType.GetType(), BacktrackMessages.String));
                node.Nodes.Add(node2);
                return node;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init(Dispensing Dis)
            {
                // MaxSpeed takes the machine limit, while the three speeds after it are
                // percentages of that limit, as the properties above show.
                MaxSpeed = Dis.MaxSpeed;
                MoveSpeed = 100;
                LineSpeed = 10;
                AxixZSpeed = 50;
                CornerDistance = 0.20;
                if (Dis.CameraNum >= 0)//相机可用
                {
                    DataInti = DataInit_Type.Init;
                }
                else
                {
                    DataInti = DataInit_Type.No_Init;
                }
                MoveSelect = 0;
                OnTime = 100;
                OffTime = 0;
                DotCount = 1;
                ON_Delay = 50;
                Up_Delay = 0;
                Slow = 0;
                Slow_L = 0;
                // The wait height starts as the Z gap between camera and dispenser and is then
                // clamped. With CamPos_Z 30 and DisPos_Z 10 it is 20, which becomes 15 when
                // Z_MaxDotEnd is 15. The upper check runs first, so if the lower bound is above
                // the upper one, the lower bound wins.
                WaitPosZ = Dis.CamPos_Z - Dis.DisPos_Z;
                if (WaitPosZ > Dis.Z_MaxDotEnd)
                    WaitPosZ = Dis.Z_MaxDotEnd;
                if (WaitPosZ < Dis.Z_MinDotEnd)
                    WaitPosZ = Dis.Z_MinDotEnd;
                BacktrackLength = 0;
                BacktrackGap = 0;
                BacktrackSpeed = 5;
                // default sets the member whose value is 0.
                BacktrackType = default;
            }
        }

        public struct DJ_Position
        {
            public XYZPosition Position;//位置
            public double A;//旋转
            public double B;
            public double C;
            public double Vel;
            public DJ_Type Type;//类型
            /// <summary>
            /// 坐标偏移设定
            /// </summary>
            public int MoveSelect;

            public void Init()
            {
                // Clears every field at once, so Position becomes zero and MoveSelect points at
                // offset entry 0.
                this = default(DJ_Position);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public readonly double[] ToArray()
            {
                // Returns X, Y, Z and the three rotations in that order; Vel, Type and MoveSelect
                // are not included.
                return [Position.X, Position.Y, Position.Z, A, B, C];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Changed(Dispensing Dis)
            {
                // Moves the point from the offset entry it was stored under to the active entry
                // Dis.MoveOffset.Num by adding the difference of the two entries on each axis.
                // With X[2] = 1.5 and X[Num] = 0.5, X grows by 1.0. Both MoveSelect and Num must
                // be valid indexes into the X, Y and Z arrays.
                this.Position.X += (Dis.MoveOffset.X[MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num]);
                this.Position.Y += (Dis.MoveOffset.Y[MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num]);
                this.Position.Z += (Dis.MoveOffset.Z[MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num]);
                // Storing the active index makes a repeat call with the same Num add zero, so the
                // shift is applied only once.
                MoveSelect = Dis.MoveOffset.Num;
            }
        }

        /// <summary>
        /// One path piece: its type says how to read the points, and the constructors set how many
        /// there are.
        /// </summary>
        internal struct EndObj
        {
            public EndObj_Type Type;//端点类型
            /// <summary>
            ///  0->起点
            ///  1->控制点
            ///  2->终点 或 轮廓线结束
            /// </summary>
            public List<DJ_Position> Positions;//端点

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(DJ_Position a, DJ_Position b)
            {
                // Two points make a straight piece from start to end.
                Type = EndObj_Type.Line;
                Positions = [a, b];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(DJ_Position a, DJ_Position b, DJ_Position c, EndObj_Type e = EndObj_Type.Arc)
            {
                // Three points are start, control and end, as the comment on Positions lists; the
                // type defaults to Arc, but the caller may choose another.
                Type = e;
                Positions = [a, b, c];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public EndObj(EndObj_Type a)
            {
                Type = a;
                // Creates a piece with a type and no points, so readers must not assume Positions
                // has any entries.
                Positions = [];
            }
        }
    }
}
