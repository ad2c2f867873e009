/*
 * Defines the robot dispensing position and path records, plus helpers that turn positions into
 * comma-separated coordinate strings and valve commands into CALL OUT_VALUE lines added to
 * eTgT2ZhvEA. A DJ_Position stores XYZ with A/B/C angles and the offset slot it was taught in.
 * Changed shifts it into the current MoveOffset slot, and XYZABC_ToString adds the robot base
 * angles and wraps every angle into [-180, 180]. MoveOffsetPosition keeps no slot count or
 * selection of its own: it reads and writes them in the shared Bit_Base entry for its group. The
 * geometry helpers give distances and points along a segment.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Windows.Media.Media3D;
using Garretor.Motion.TrajectoryPlannings;
using SharpDX;
using static Garretor.Motion.TrajectoryPlannings.TrajectoryPlanning;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// One taught point: Cartesian position, three angles, speed, point type and the index of
        /// the move-offset slot its coordinates currently include.
        /// </summary>
        public struct DJ_Position
        {
            /// <summary>{X,Y,Z}</summary>
            public Vector3D Position;
            /// <summary>A軸座標</summary>
            public double A;
            /// <summary>B軸座標</summary>
            public double B;
            /// <summary>C軸座標</summary>
            public double C;
            /// <summary>速度</summary>
            public double Vel;
            /// <summary>位置類型</summary>
            public DJ_Type Type;
            /// <summary>
            /// Index into MoveOffset.X/Y/Z giving the offset already applied to Position. Changed
            /// reads it to remove that offset and then overwrites it.
            /// </summary>
            public int MoveSelect;
            public bool FixedAxisB;
            public double FixedAxisB_Pos;

            /// <summary>
            /// Order is X, Y, Z, A, B, C. Speed and type are left out.
            /// </summary>
            public double[] ToArray()
            {
                return new double[] { Position.X, Position.Y, Position.Z, A, B, C };
            }

            /// <summary>
            /// Swaps the old slot's offset for the active slot's. Example: X offset of slot 1 is 5
            /// and of active slot 2 is 3, so X changes by 5 - 3 = -2... no: X += 5 - 3 = +2, and
            /// MoveSelect becomes 2. A second call then adds 0.
            /// </summary>
            public void Changed(DispensingKuka Dis)
            {
                Position.X += Dis.MoveOffset.X[MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                Position.Y += Dis.MoveOffset.Y[MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                Position.Z += Dis.MoveOffset.Z[MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                MoveSelect = Dis.MoveOffset.Num;
            }

            public string XY_ToString()
            {
                return $"{Math.Round(Position.X, 2)},{Math.Round(Position.Y, 2)}";
            }

            public string XYZ_ToString()
            {
                // The three angle fields and three trailing fields are written as 0, so the string
                // always has nine values.
                return $"{Math.Round(Position.X, 2)},{Math.Round(Position.Y, 2)},{Math.Round(Position.Z, 2)},0,0,0";
            }

            /// <summary>
            /// Angle order in the output is (C+BaseA),(A or B + BaseB),(B or A + BaseC). ReverseAB
            /// swaps which of A and B goes to the second and third slots.
            /// </summary>
            public string XYZABC_ToString(DispensingKuka Dis, bool ReverseAB)
            {
                double B0, C0, A0;
                if (ReverseAB)
                {
                    B0 = B + Dis.Robot.R_BaseB;
                    C0 = A + Dis.Robot.R_BaseC;
                }
                else
                {
                    B0 = A + Dis.Robot.R_BaseB;
                    C0 = B + Dis.Robot.R_BaseC;
                }
                A0 = C + Dis.Robot.R_BaseA;

                // C# % keeps the sign, so each angle first falls in (-360, 360) and is then
                // shifted once. Example: 350 becomes -10, -370 becomes -10 and 540 becomes 180.
                // Exactly 180 and -180 are kept.
                A0 %= 360;
                if (A0 > 180)
                    A0 -= 360;
                if (A0 < -180)
                    A0 += 360;
                B0 %= 360;
                if (B0 > 180)
                    B0 -= 360;
                if (B0 < -180)
                    B0 += 360;
                C0 %= 360;
                if (C0 > 180)
                    C0 -= 360;
                if (C0 < -180)
                    C0 += 360;

                return $"{Math.Round(Position.X, 2)},{Math.Round(Position.Y, 2)},{Math.Round(Position.Z, 2)},{Math.Round(A0, 2)},{Math.Round(B0, 2)},{Math.Round(C0, 2)},0,0,0";
            }
        }

        /// <summary>
        /// A path element: two points for a line, three for an arc or another three-point type, or
        /// an empty list for a type given alone.
        /// </summary>
        internal struct EndObj
        {
            public EndObj_Type EndObj_Type;
            public List<DJ_Position> Infos;
            public EndObj(DJ_Position Pos0, DJ_Position Pos1)
            {
                EndObj_Type = EndObj_Type.Line;
                Infos = new List<DJ_Position> { Pos0, Pos1 };
            }

            public EndObj(DJ_Position Pos0, DJ_Position Pos1, DJ_Position Pos2, EndObj_Type type = EndObj_Type.Arc)
            {
                EndObj_Type = type;
                Infos = new List<DJ_Position> { Pos0, Pos1, Pos2 };
            }

            public EndObj(EndObj_Type e)
            {
                EndObj_Type = e;
                Infos = new List<DJ_Position>();
            }
        }

        /// <summary>
        /// Move-offset table for one dispensing group. Dis must be set before Count or Num is read,
        /// because both index Bit_Base by Dis.GroupIndex.
        /// </summary>
        [Serializable]
        public struct MoveOffsetPosition
        {
            public DispensingKuka Dis;
            public PLC.Data.Main.BaseStructure.ArrayStruct<string> Str;
            public PLC.Data.Main.BaseStructure.ArrayStruct<string> StrE;
            public PLC.Data.Main.BaseStructure.ArrayMem<double> X;
            public PLC.Data.Main.BaseStructure.ArrayMem<double> Y;
            public PLC.Data.Main.BaseStructure.ArrayMem<double> Z;
            /// <summary>
            /// The number of offset slots is not stored here but read live from the shared group
            /// entry, so Init clears as many slots as that entry reports.
            /// </summary>
            public unsafe readonly int Count
            {
                get
                {
                    return PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetCount;
                }
            }
            public unsafe readonly int Num
            {
                get
                {
                    return PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum;
                }
                set
                {
                    // Writes only when the value differs, so setting the same slot again leaves
                    // the shared entry untouched.
                    if (PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum != value)
                    {
                        PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)Dis.GroupIndex].MoveOffsetNum = value;
                    }
                }
            }

            /// <summary>
            /// Zeroes X, Y and Z for every slot below Count and selects slot 0.
            /// </summary>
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

        public partial struct DJ_Init
        {
            /// <summary>移動速度</summary>
            public double MoveSpeed;
            /// <summary>直線速度</summary>
            public double LineSpeed;
            /// <summary>Z軸速度</summary>
            public double AxixZSpeed;
            /// <summary>最小交點距離</summary>
            public double MinCross;
            /// <summary>模式</summary>
            public int MoveSelect;
            /// <summary>定位點數據</summary>
            public bool IsPositioning;
            /// <summary>混膠參數</summary>
            public bool IsMixDelay;
            /// <summary>閥開延遲</summary>
            public int MixDelay;
            /// <summary>閥開提前補償</summary>
            public int Lead;
            /// <summary>點膠 On 時間</summary>
            public int OnTime;
            /// <summary>點膠 Off 時間</summary>
            public int OffTime;
            /// <summary>基礎點膠次數</summary>
            public int DotCount;
            /// <summary>落下 Delay</summary>
            public int ON_Delay;
            /// <summary>抬起 Delay</summary>
            public int Up_Delay;
            /// <summary>減速</summary>
            public double Slow;
            /// <summary>慢速</summary>
            public double Slow_L;
            /// <summary>點膠起始前進距離</summary>
            public double StartDistance;
            /// <summary>點膠起始後退距離</summary>
            public double LiftDistance;
            /// <summary>前進氣壓卷補長度</summary>
            public double FwdLength;
            /// <summary>前進氣壓卷補高度</summary>
            public double FwdHeight;
            /// <summary>前進氣壓卷補速度</summary>
            public double FwdSpeed;
            /// <summary>後退氣壓卷補長度</summary>
            public double BackLength;
            /// <summary>後退氣壓卷補高度</summary>
            public double BackHeight;
            /// <summary>後退氣壓卷補速度</summary>
            public double BackSpeed;
            /// <summary>後退卷補類型 </summary>
            public Main.Trajectory.BacktrackType BacktrackType;
            /// <summary>起點距</summary>
            public double DotDistance;
            /// <summary>線周圍範圍</summary>
            public double Range;
            /// <summary>線周圍範圍</summary>
            public double MaxDiff;
            /// <summary>高度差補償</summary>
            public double OffsetZ;
            public double xyResolution;
            public double Width;
            public double Flatness;

            #region private

            /// <summary>判斷是否需要轉換座標的判斷Flag</summary>
            internal bool ToUcsFlag;
            /// <summary>卷邊數據</summary>
            internal DJ_Actuate ObserNackData;
            /// <summary>卷積數</summary>
            internal int ObserNack_count;
            /// <summary>卷邊速度</summary>
            internal double ObserNack_Speed;

            #endregion
        }
        #region Method
        /// <summary>
        /// Emits nothing unless at least one valve exists and the output is a Dis file.
        /// Convert.ToBoolean makes any nonzero Value print TRUE.
        /// </summary>
        public void Output_Valve(DJ_Actuate Actuate, FileType ExType)
        {
            if (Valve.Count > 0 && ExType == FileType.Dis)
            {
                string Str;
                // With mix delay on, an open command (Value > 0) is followed by a second
                // four-argument call at Delay + MixDelay. A close command (Value 0) is preceded by
                // one at Delay - MixDelay. Example: Delay 100 and MixDelay 20 with Value 0 give
                // lines at 80 (FALSE) and then 100. A negative Value gets neither extra line.
                if (DJINIT.IsMixDelay && Actuate.Value == 0)
                {
                    Str = string.Format($"CALL OUT_VALUE ({Actuate.Dist},{Actuate.Delay - DJINIT.MixDelay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()})");
                    eTgT2ZhvEA.Add(Str);
                }
                if (DJINIT.IsMixDelay)
                    Str = string.Format($"CALL OUT_VALUE ({Actuate.Dist},{Actuate.Delay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()},{Actuate.Value})");
                else
                    Str = string.Format($"CALL OUT_VALUE ({Actuate.Dist},{Actuate.Delay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()},{Actuate.Value})");
                eTgT2ZhvEA.Add(Str);
                if (DJINIT.IsMixDelay && Actuate.Value > 0)
                {
                    Str = string.Format($"CALL OUT_VALUE ({Actuate.Dist},{Actuate.Delay + DJINIT.MixDelay},{Actuate.Num},{Convert.ToBoolean(Actuate.Value).ToString().ToUpper()})");
                    eTgT2ZhvEA.Add(Str);
                }
            }
        }
        /// <summary>
        /// Euclidean length of the segment from Pos1 to Pos2.
        /// </summary>
        private double DistanceBetweenPoints(DJ_Position Pos1, DJ_Position Pos2)
        {
            Vector3D Diff = Pos2.Position - Pos1.Position;
            return Math.Sqrt(Math.Pow(Diff.X, 2) + Math.Pow(Diff.Y, 2) + Math.Pow(Diff.Z, 2));
        }

        /// <summary>
        /// Returns the point lying distance units from Pos1 toward Pos2. The distance is narrowed
        /// to float, and values beyond the segment length land past Pos2.
        /// </summary>
        private static Vector3D InsertPointBetween(DJ_Position Pos1, DJ_Position Pos2, double distance)
        {
            Vector3D Diff = Pos2.Position - Pos1.Position;
            return Pos1.Position + CalculatePointOnLine(new Vector3D(), Diff, (float)distance);
        }


        /// <summary>
        /// The direction is scaled to unit length and then multiplied by distance, so only its
        /// direction matters. A zero direction has no unit length to scale.
        /// </summary>
        public static Vector3D CalculatePointOnLine(Vector3D startPoint, Vector3D direction, float distance)
        {
            // 將方向向量標準化
            Vector3D normalizedDirection = direction;
            normalizedDirection.Normalize();

            // 根據距離計算偏移量
            normalizedDirection = normalizedDirection * distance;

            // 計算要插入的座標點
            return startPoint + normalizedDirection;
        }

        /// <summary>
        /// Samples motionData at a fixed 0.01 time step, truncating the index toward zero. Example:
        /// time 1.237 reads entry 123. Y and Z are negated and all three values are narrowed to
        /// float.
        /// </summary>
        private static SharpDX.Vector3 GetAllMotionPosition(OutputParam o, double time)
        {
            int index = (int)(time / 0.01); // 计算索引

            return new SharpDX.Vector3((float)o.motionData[index].X, (float)-o.motionData[index].Y, (float)-o.motionData[index].Z); // 返回对应索引位置

        }
        #endregion
    }
}
