/*
 * Holds the data that drives dispensing motion: path points with position, orientation angles and
 * speed, segments that group those points into lines or arcs, and the motion-system start-up
 * parameters. Points are converted to axis positions through the owning Dispensing instance, and
 * they are shifted when that instance selects a different movement-offset entry. The start-up
 * parameters are read from a TreeListNode tree whose child names match the field names. Some
 * fields are stored directly under the root, while others sit one level deeper inside grouping
 * nodes.
 */
using netDxf;
using PlaneAlogrithm;
using PLC.Data.Main.BaseStructure;
using PLC.ObjectCode.Source.Control;
using System;
using System.Collections.Generic;
using static PLC.Dispensing.Dis.Dispensing;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing
    {
        /// <summary> 点胶坐标物体(原本坐标系) </summary>
        public struct DJ_Position
        {
            public XYZPosition Position;
            public double A;
            public double B;
            public double C;
            public double Vel;
            public DJ_Type Type;
            /// <summary>
            /// Index into the Dis.MoveOffset arrays for the offset that is currently built into
            /// Position. Changed subtracts this entry when it applies a new one, so the index must
            /// stay in step with the coordinates.
            /// </summary>
            public int MoveSelect;
            public bool FixedAxisB;
            public double FixedAxisB_Pos;
            /// <summary> 坐标转为数组 </summary>
            public readonly double[] ToArray()
            {
                // Returns only the pose in X, Y, Z, A, B, C order. Vel, Type and the fixed-B
                // settings are left out.
                return new[] { Position.X, Position.Y, Position.Z, A, B, C };
            }
            public readonly void ToInitAxisPos(Dispensing Dis)
            {
                // The result is bound at run time, so its X, Y, Z, B and C members are found and
                // cast to double only when this runs. A is not copied into InitAxisPos.
                dynamic Get = Dis.Coord_to_Axis(this, false);
                Dis.InitAxisPos.X = (double)Get.X;
                Dis.InitAxisPos.Y = (double)Get.Y;
                Dis.InitAxisPos.Z = (double)Get.Z;
                Dis.InitAxisPos.C = (double)Get.C;
                Dis.InitAxisPos.B = (double)Get.B;
            }
            /// <summary> 切换补偿数组选择 </summary>
            public void Changed(Dispensing Dis)
            {
                // Applies the offset difference in the form old minus new. Example: MoveSelect 0
                // with X offset 1.0 and Num 2 with X offset 0.5 gives X += 1.0 - 0.5 = 0.5.
                // Because the last line records Num, a second call with the same Num changes
                // nothing.
                Position.X += Dis.MoveOffset.X[MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                Position.Y += Dis.MoveOffset.Y[MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                Position.Z += Dis.MoveOffset.Z[MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                // This is a mutating struct method, so only the instance it is called on is
                // updated. A copy read out of a List is not written back.
                MoveSelect = Dis.MoveOffset.Num;
            }
        }
        /// <summary>
        /// One path segment. Positions holds two points for a line or three points (start, middle,
        /// end) for an arc-like type. A default-constructed value has a null Positions list.
        /// </summary>
        internal struct DJ_EndObj
        {
            public EndObj_Type Type;
            public List<DJ_Position> Positions;
            public DJ_EndObj(DJ_Position start, DJ_Position end)
            {
                Type = EndObj_Type.Line;
                Positions = new List<DJ_Position>() { start, end };
            }
            public DJ_EndObj(DJ_Position start, DJ_Position middle, DJ_Position end, EndObj_Type type = EndObj_Type.Arc)
            {
                Type = type;
                Positions = new List<DJ_Position>() { start, middle, end };
            }
            /// <summary>
            /// Starts with an empty list that the caller fills in afterwards.
            /// </summary>
            public DJ_EndObj(EndObj_Type type)
            {
                Type = type;
                Positions = new List<DJ_Position>();
            }
        }
        /// <summary> 运动系统初始化参数（需要运动系统支持） </summary>
        public partial struct DJ_Init
        {
            /// <summary> 最大速度,2D相机最大移动速度 </summary>
            public double MaxSpeed;
            /// <summary> 直线移动速度 </summary>
            public double MoveSpeed;
            /// <summary> 直线点胶速度 </summary>
            public double LineSpeed;
            /// <summary> Z轴速度 </summary>
            public double AxixZSpeed;
            /// <summary> 拐角距离 </summary>
            public double CornerDistance;
            /// <summary> 数据的初始阶段 </summary>
            public DataInit_Type DataInti;
            /// <summary> 移动选择 </summary>
            public int MoveSelect;
            /// <summary> 阀开启时间 </summary>
            public int OnTime;
            /// <summary> 阀关闭时间 </summary>
            public int OffTime;
            /// <summary> 自动点胶时出胶量 </summary>
            public int DotCount;
            /// <summary> Z到达目标后延迟开再开启阀 </summary>
            public int ON_Delay;
            /// <summary> 阀开启后延迟 </summary>
            public int Up_Delay;
            /// <summary> 弧形点胶开始点与终点变速距离 </summary>
            public double Slow;
            /// <summary> 直线点胶起点与终点变速距离 </summary>
            public double Slow_L;
            /// <summary> 点胶后返回的等待位置 </summary>
            public double WaitPosZ;
            /// <summary> 回退到过胶点后再次回退长度 </summary>
            public double BacktrackLength;
            /// <summary> 过胶点间隔 </summary>
            public double BacktrackGap;
            /// <summary> 回退速度 </summary>
            public double BacktrackSpeed;
            /// <summary> 回退到过胶点后路径 </summary>
            public Trajectory.BacktrackType BacktrackType;

            /// <summary>
            /// Loads the parameters from a tree node. It returns false and changes nothing unless
            /// the node is named DJ_Init and has children. Children with names it does not
            /// recognise are ignored, and fields with no matching child keep the values they had
            /// after Init.
            /// </summary>
            public bool ToObj(TreeListNode Node, Dispensing Dis)
            {
                if (Node.Name == nameof(DJ_Init) && Node.Nodes.Count > 0)
                {
                    // Runs before any child is read, so values from the tree override whatever
                    // Init sets.
                    Init(Dis);
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        switch (item.Name)
                        {
                            case nameof(MaxSpeed):
                                {
                                    // These casts unbox, so each Value must hold exactly the cast
                                    // type. For example, a boxed int under MaxSpeed would throw an
                                    // InvalidCastException.
                                    MaxSpeed = (double)item.Value;
                                    break;
                                }
                            case nameof(MoveSpeed):
                                {
                                    MoveSpeed = (double)item.Value;
                                    break;
                                }
                            case nameof(LineSpeed):
                                {
                                    LineSpeed = (double)item.Value;
                                    break;
                                }
                            case nameof(AxixZSpeed):
                                {
                                    AxixZSpeed = (double)item.Value;
                                    break;
                                }
                            case nameof(CornerDistance):
                                {
                                    CornerDistance = (double)item.Value;
                                    break;
                                }
                            case nameof(DataInti):
                                {
                                    // When CameraNum is negative, continue skips to the next
                                    // child, so DataInti keeps its Init value.
                                    if (Dis.CameraNum < 0) continue;
                                    DataInti = (DataInit_Type)item.Value;
                                    break;
                                }
                            case nameof(MoveSelect):
                                {
                                    MoveSelect = (int)item.Value;
                                    // Negative selections are raised to 0. For example, -3 becomes
                                    // 0.
                                    if (MoveSelect < 0) MoveSelect = 0;
                                    break;
                                }
                            // A child with any of these names acts as a group. Its own Value is
                            // not used; instead its children are matched by name, so any one of
                            // these names can carry all eight timing and slowdown values.
                            case nameof(OnTime):
                            case nameof(OffTime):
                            case nameof(DotCount):
                            case nameof(ON_Delay):
                            case nameof(Up_Delay):
                            case nameof(Slow):
                            case nameof(Slow_L):
                            case nameof(WaitPosZ):
                                {
                                    foreach (TreeListNode item2 in item.Nodes)
                                    {
                                        switch (item2.Name)
                                        {
                                            case nameof(OnTime): OnTime = (int)item2.Value; break;
                                            case nameof(OffTime): OffTime = (int)item2.Value; break;
                                            case nameof(DotCount): DotCount = (int)item2.Value; break;
                                            case nameof(ON_Delay): ON_Delay = (int)item2.Value; break;
                                            case nameof(Up_Delay): Up_Delay = (int)item2.Value; break;
                                            case nameof(Slow): Slow = (double)item2.Value; break;
                                            case nameof(Slow_L): Slow_L = (double)item2.Value; break;
                                            case nameof(WaitPosZ): WaitPosZ = (double)item2.Value; break;
                                        }
                                    }
                                    break;
                                }
                            // This is the same group pattern for the backtrack settings. Each
                            // grandchild is matched against all four names, whatever the name of
                            // its parent group.
                            case nameof(BacktrackLength):
                            case nameof(BacktrackGap):
                            case nameof(BacktrackSpeed):
                            case nameof(BacktrackType):
                                {
                                    foreach (TreeListNode item2 in item.Nodes)
                                    {
                                        switch (item2.Name)
                                        {
                                            case nameof(BacktrackLength): BacktrackLength = (double)item2.Value; break;
                                            case nameof(BacktrackGap): BacktrackGap = (double)item2.Value; break;
                                            case nameof(BacktrackSpeed): BacktrackSpeed = (double)item2.Value; break;
                                            case nameof(BacktrackType): BacktrackType = (Trajectory.BacktrackType)item2.Value; break;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    // Returns true after the loop, even if no child matched.
                    return true;
                }
                return false;
            }
        }

    }
}
