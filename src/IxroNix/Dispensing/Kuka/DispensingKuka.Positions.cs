/*
 * Defines the value types the Kuka-format dispensing device uses for taught points, trajectory
 * segments, per-slot position offsets, spline points and setup parameters, along with
 * straight-line geometry helpers and valve-command writers. DJ_Position.Changed moves a point from
 * the offset slot it was taught in to the slot currently selected in MoveOffsetPosition. The count
 * and selected slot of MoveOffsetPosition are kept in the shared YK_Controler.DisBase entry for
 * this device's group, not in the struct. Distance, PointAlong and CalculatePointOnLine measure
 * and step along the straight line between two points. The Output_Valve methods append
 * valve-action lines to CommandList only for Dis output when at least one valve exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Garretor.Motion.TrajectoryPlannings;
using netDxf;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main.BaseStructure;
using static IxroNix.Dispensing.Main.Trajectory;
using IxroNix.Dispensing.Main;
using SharpDX;
using SharpDX.Mathematics.Interop;
using NetVector3 = System.Numerics.Vector3;
using Garretor.Repository;
using IxroNix.YKM;
using PLC.Viewport;
using IxroNix;

namespace IxroNix.Dispensing.Kuka
{
    /// <summary>
    /// Kuka格式的点胶设备
    /// </summary>
    public partial class DispensingKuka
    {
        #region 结构体

        /// <summary>
        /// 点位
        /// </summary>
        public struct DJ_Position
        {
            /// <summary>
            /// Cartesian position of the point; A, B and C are its three angles, which the string
            /// methods combine with the robot base angles.
            /// </summary>
            public Vector3D Position;
            public double A;
            public double B;
            public double C;
            public double Vel;
            public DJ_Type Type;               //运动类型
            public CurvePositionType CurveType;//样条类型
            /// <summary>
            /// Offset slot this position was taught in; Changed reads it and then sets it to the
            /// current slot.
            /// </summary>
            public int MoveSelect;
            public bool FixedAxisB;
            public double FixedAxisB_Pos;

            /// <summary>
            /// Packs the point as X, Y, Z, A, B, C; speed, motion type and fixed-axis data are not
            /// included.
            /// </summary>
            public double[] ToArray()
            {
                return new double[6]
                 {
                     Position.X,
                     Position.Y,
                     Position.Z,
                     A,B,C
                 };
            }

            /// <summary>
            /// Removes the taught slot's offset and applies the current slot's offset. Example:
            /// MoveSelect 1 with X offset 5 and current Num 2 with X offset 8 gives X += 5 - 8 =
            /// -3. MoveSelect then becomes 2, so a second call adds 0. Both slot indexes must be
            /// below Count. Because this is a struct method, it changes only the instance it is
            /// called on.
            /// </summary>
            public void Changed(DispensingKuka Dis)
            {
                Position.X += Dis.MoveOffset.X[MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                Position.Y += Dis.MoveOffset.Y[MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                Position.Z += Dis.MoveOffset.Z[MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                MoveSelect = Dis.MoveOffset.Num;
            }

            /// <summary>
            /// Rounds to two decimals and always prints two digits, so 3.14159 is shown as 3.14.
            /// </summary>
            public string XY_ToString()
            {
                return $"X={Math.Round(Position.X, 2):0.00} Y={Math.Round(Position.Y, 2):0.00}";
            }

            public string XYZ_ToString()
            {
                // The text ends with the current TrajectoryOptions.CalculateMode value followed by
                // "=Flang".
                return $"X={Math.Round(Position.X, 2):0.00} Y={Math.Round(Position.Y, 2):0.00} Z={Math.Round(Position.Z, 2):0.00} {TrajectoryOptions.CalculateMode}=Flang";
            }

            /// <summary>
            /// Output A always comes from C plus R_BaseA. With ReverseAB, output B is taken from B
            /// and output C from A; otherwise output B uses A and output C uses B. Each result then
            /// has the matching robot base angle added.
            /// </summary>
            public string XYZABC_ToString(DispensingKuka Dis, bool ReverseAB)
            {
                double b;
                double c;
                if (ReverseAB)
                {
                    b = B + Dis.Robot.R_BaseB;
                    c = A + Dis.Robot.R_BaseC;
                }
                else
                {
                    b = A + Dis.Robot.R_BaseB;
                    c = B + Dis.Robot.R_BaseC;
                }
                double a = C + Dis.Robot.R_BaseA;
                // % keeps the sign, so the value is in (-360, 360), and one correction brings it
                // into [-180, 180]. For example, 190 becomes -170 and 370 becomes 10, while -540
                // gives -180 and stays -180.
                a %= 360;
                if (a > 180)
                {
                    a -= 360;
                }
                if (a < -180)
                {
                    a += 360;
                }
                b %= 360;
                if (b > 180)
                {
                    b -= 360;
                }
                if (b < -180)
                {
                    b += 360;
                }
                c %= 360;
                if (c > 180)
                {
                    c -= 360;
                }
                if (c < -180)
                {
                    c += 360;
                }
                return $"X={Math.Round(Position.X, 2):0.00} Y={Math.Round(Position.Y, 2):0.00} Z={Math.Round(Position.Z, 2):0.00} A={Math.Round(a, 2):0.00} B={Math.Round(b, 2):0.00} C={Math.Round(c, 2):0.00} {TrajectoryOptions.CalculateMode}=Flang";
            }
        }


        /// <summary>
        /// 轨迹段
        /// </summary>
        internal struct TrajectorySegment
        {
            public EndObj_Type SegmentType;
            public List<DJ_Position> Points;
            /// <summary>
            /// A two-point segment is always a straight line.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TrajectorySegment(DJ_Position a, DJ_Position b)
            {
                SegmentType = EndObj_Type.Line;
                Points = (new System.Collections.Generic.List<DJ_Position>() { a, b });
            }
            /// <summary>
            /// A three-point segment defaults to an arc, but the caller can pass a different
            /// end-object type.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TrajectorySegment(DJ_Position a, DJ_Position b, DJ_Position c, EndObj_Type e = EndObj_Type.Arc)
            {
                SegmentType = e;
                Points = new System.Collections.Generic.List<DJ_Position>() { a, b, c };
            }
            /// <summary>
            /// Creates a segment of the given type with an empty point list so points can be added
            /// later.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TrajectorySegment(EndObj_Type a)
            {
                SegmentType = a;
                Points = new List<DJ_Position>();
            }
        }


        /// <summary>
        /// 偏移值
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public unsafe struct MoveOffsetPosition
        {
            /// <summary>
            /// Back-reference used only to find this device group's entry in the shared controller
            /// state.
            /// </summary>
            public DispensingKuka Dis;
            public ArrayStruct<string> Str;
            public ArrayStruct<string> StrE;
            /// <summary>
            /// Per-slot offsets, indexed by slot number from 0 to Count - 1.
            /// </summary>
            public ArrayMem<double> X;
            public ArrayMem<double> Y;
            public ArrayMem<double> Z;

            /// <summary>
            /// Allocates every array with Count entries and stores Count in the shared group entry.
            /// Another instance built for the same group overwrites that stored count.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public MoveOffsetPosition(DispensingKuka Dis, int Count)
            {
                this.Dis = Dis;
                Str = new ArrayStruct<string>(Count);
                StrE = new ArrayStruct<string>(Count);
                X = new ArrayMem<double>(Count);
                Y = new ArrayMem<double>(Count);
                Z = new ArrayMem<double>(Count);
                YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetCount = Count;
            }

            /// <summary>
            /// Reads the count from the shared group entry, not from the length of the arrays.
            /// </summary>
            public readonly int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex]
                        .MoveOffsetCount;
            }

            /// <summary>
            /// Currently selected offset slot; the setter writes to the shared entry only when the
            /// value changes.
            /// </summary>
            public readonly int Num
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get => YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum;

                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    if (YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum
                         != value)
                        YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum = value;
                }
            }

            /// <summary>
            /// Zeroes every offset up to the stored Count and selects slot 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init()
            {
                for (int i = 0; i < Count; i++)
                {
                    X[i] = 0;
                    Y[i] = 0;
                    Z[i] = 0;
                }
                Num = 0;
            }

        }

        /// <summary>
        /// 样条线点i位
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public unsafe struct CurvePosition
        {
            public CurvePositionType Type;
            public double Vel;
            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;

            public const int Size = 40;

            /// <summary>
            /// Vel defaults to 0 when no speed is given.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CurvePosition(CurvePositionType Type, double X, double Y, double Z, double A, double B, double C, double Vel = 0)
            {
                this.Type = Type;
                this.Vel = Vel;
                this.X = X;
                this.Y = Y;
                this.Z = Z;
                this.A = A;
                this.B = B;
                this.C = C;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CurvePosition(CurvePositionType Type, XYZABCPosition P, double Vel = 0)
            {
                this.Type = Type;
                this.Vel = Vel;
                X = P.X;
                Y = P.Y;
                Z = P.Z;
                A = P.A;
                B = P.B;
                C = P.C;
            }

            /// <summary>
            /// Clears the six coordinates but leaves Type and Vel unchanged.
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
            }

            /// <summary>
            /// Same X, Y, Z, A, B, C order as DJ_Position.ToArray.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public double[] ToArray()
            {
                return new double[6]
                 {
                     X,
                     Y,
                     Z,
                     A,B,C
                 };
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public XYZABCPosition ToPosition()
            {
                return new XYZABCPosition(X, Y, Z, A, B, C);
            }

            /// <summary>
            /// Adds the six coordinates component by component and takes Type and Vel from the
            /// right operand p2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static CurvePosition operator +(CurvePosition p1, CurvePosition p2)
            {
                return new CurvePosition(p2.Type, p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z, p1.A + p2.A, p1.B + p2.B, p1.C + p2.C, p2.Vel);
            }

            /// <summary>
            /// Computes p1 minus p2 coordinate by coordinate, again taking Type and Vel from p2.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static CurvePosition operator -(CurvePosition p1, CurvePosition p2)
            {
                return new CurvePosition(p2.Type, p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z, p1.A - p2.A, p1.B - p2.B, p1.C - p2.C, p2.Vel);
            }
        }
        public partial struct DJ_Init
        {
            public double MoveSpeed;
            public double LineSpeed;
            public double AxixZSpeed;

            public double MinCross;
            public int C_VEL;
            public int MoveSelect;
            public bool IsPositioning;

            public int Lead;
            public int OnTime;
            public int OffTime;
            public int DotCount;
            public int ON_Delay;
            public int Up_Delay;
            public double Slow;
            public double Slow_L;
            public double StartDistance;
            public double LiftDistance;
            public double FwdLength;
            public double FwdHeight;
            public double FwdSpeed;
            public double BackLength;
            public double BackHeight;
            public double BackSpeed;
            public BacktrackType BacktrackType;
            public double DotDistance;
            public double Range;
            public double MaxDiff;
            public double OffsetZ;
            public double xResolution;
            public double yResolution;
            public double Width;
            public double Flatness;
            internal bool IsActuate;
            internal DJ_Actuate Actuate;
            internal int ActuateIndex;
            internal double ActuateValue;
        }
        #endregion

        /// <summary>
        /// Straight-line Euclidean distance between the two positions; the angles are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double Distance(DJ_Position a, DJ_Position b)
        {

            Vector3D vector = b.Position - a.Position;
            return Math.Sqrt(Math.Pow(vector.X, 2) + Math.Pow(vector.Y, 2) + Math.Pow(vector.Z, 2));
        }
        /// <summary>
        /// Returns the point at distance c from a toward b, so a=(0,0,0), b=(10,0,0), c=3 gives
        /// (3,0,0). c is not clamped: values above the length go past b, and negative values go
        /// behind a. c is narrowed to float before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Vector3D PointAlong(DJ_Position a, DJ_Position b, double c)
        {

            Vector3D vector = b.Position - a.Position;
            Vector3D point2 = CalculatePointOnLine(new Vector3D(), vector, (float)c);
            return a.Position + point2;

        }

        /// <summary>
        /// Normalizes a copy of direction, so the caller's vector is unchanged and distance is
        /// measured in real units whatever the length of direction.
        /// </summary>
        public static Vector3D CalculatePointOnLine(Vector3D startPoint, Vector3D direction, float distance)
        {

            // 标准化方向向量
            Vector3D unitDirection = direction;
            unitDirection.Normalize();

            // 计算线上的点
            Vector3D pointOnLine = startPoint + (unitDirection * distance);

            return pointOnLine;
        }
        /// <summary>
        /// Truncates b divided by the 0.01 step to pick a motionData entry; for example, 0.257
        /// picks entry 25. Y and Z are negated when the SharpDX vector is built. b must keep the
        /// index within motionData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SharpDX.Vector3 MotionPointAt(TrajectoryPlanning.OutputParam a, double b)
        {
            int index = (int)(b / 0.01);
            return new SharpDX.Vector3((float)a.motionData[index].X, (float)(-a.motionData[index].Y), (float)(-a.motionData[index].Z));
        }

        /// <summary>
        /// Writes Dist, Delay, Num, Value as upper-case TRUE or FALSE, the raw Value, and InitValue
        /// as one ";阀动作:" comment line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_ValveF(DJ_Actuate Actuate, double InitValue, FileType ExType)
        {
            if (Valve.Count > 0)
                if (ExType == FileType.Dis)
                    CommandList.Add($";阀动作:{Actuate.Dist},{Actuate.Delay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()},{Actuate.Value},{InitValue}");
        }

        /// <summary>
        /// Same line as Output_ValveF but without the initial value field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Output_Valve(DJ_Actuate Actuate, FileType ExType)
        {
            if (Valve.Count > 0)
                if (ExType == FileType.Dis)
                    CommandList.Add($";阀动作:{Actuate.Dist},{Actuate.Delay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()},{Actuate.Value}");
        }
    }
}
