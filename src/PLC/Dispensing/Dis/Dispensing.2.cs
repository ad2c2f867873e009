/*
 * Adds helper logic to the Dispensing group: sensor sums, flag getters, editor tree nodes for
 * positions, a Z-raise calculation, line extension math, a per-call state refresh and pause/resume
 * of the motion group. The flag getters and WorkEx1 share the controller's Bit_Base slot at
 * GroupIndex: the getters read it, and WorkEx1 writes IsAlive and clears RunEn there. WorkEx1 also
 * compares Ra79utH5fb with MoveOffset to decide when to rebuild the offset matrix. Pause stores
 * valve outputs in hIv9nZbKUp, and Resume writes them back from the same indices, so Resume
 * expects an earlier Pause.
 */
using PLC.Control;
using PLC.Data;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Dispensing.General;
using PLC.YKM;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using PLC.DispensingEx;
using GarreTor.Motion;
using Garretor.Motion;
using System.Runtime.Remoting.Messaging;
using YKCat2;
using static PLC.DispensingEx.DispensingEx;
using PLC.Data.LogRecord;
using System.Windows.Forms;
using PLC.Data.IxroNix;
using XYZABC = Garretor.Motion.TrajectoryPlanning.XYZABC;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        /// <summary>
        /// Adds SensorData.Y over every DJArray entry and returns 0.0 when the array is empty.
        /// </summary>
        private double TotalY()
        {
            double result = 0;
            if (DJArray.Count > 0)
            {
                for (int i = 0; i < DJArray.Count; i++)
                {
                    result += DJArray[i].SensorData.Y;
                }
            }

            return result;
        }
        /// <summary>
        /// Works like TotalY but sums SensorData.Z.
        /// </summary>
        private double TotalZ()
        {
            double result = 0;
            if (DJArray.Count > 0)
            {
                for (int i = 0; i < DJArray.Count; i++)
                {
                    result += DJArray[i].SensorData.Z;
                }
            }

            return result;
        }
        /// <summary>
        /// Reads the live flag from Bit_Base at GroupIndex on every access, with no cached copy;
        /// OnlyVision and VisionMan work the same way.
        /// </summary>
        public bool ValveEN
        {
            get { return YK_Controler.DisBase.Bit_Base[GroupIndex].ValveEN; }
        }
        public bool OnlyVision
        {
            get { return YK_Controler.DisBase.Bit_Base[GroupIndex].OnlyVision; }
        }
        public bool VisionMan
        {
            get { return YK_Controler.DisBase.Bit_Base[GroupIndex].VisionMan; }
        }





        #region 补胶语句      
        /// <summary>
        /// Builds an editor node named by index i, with X, Y and Z children taken from P, each
        /// shown to 3 decimals and limited by the configured max and min. Only XYZAC and XYZABC add
        /// rotary children: A and C, or A, B and C. C always uses a fixed 0–360 range, while A and
        /// B use their configured limits.
        /// </summary>
        public TreeListNode NewPositionDot(int i, DJ_Position P)
        {
            TreeListNode local = new TreeListNode(i.ToString(), i.ToString(), MyTreeListView.OperationType.CanImport) { IsMove = true };
            local.Nodes.Add(new TreeListNode("X", "X", P.Position.X, 3, X_Max, X_Min, "mm"));
            local.Nodes.Add(new TreeListNode("Y", "Y", P.Position.Y, 3, Y_Max, Y_Min, "mm"));
            local.Nodes.Add(new TreeListNode("Z", "Z", P.Position.Z, 3, Z_Max, Z_Min, "mm"));
            switch (base.Mode)
            {
                default:
                    return local;
                case TableMode.XYZAC:
                    local.Nodes.Add(new TreeListNode("A", "A", P.A, 3, A_Max, A_Min, "°"));
                    local.Nodes.Add(new TreeListNode("C", "C", P.C, 3, 360, 0, "°"));
                    return local;
                case TableMode.XYZABC:
                    local.Nodes.Add(new TreeListNode("A", "A", P.A, 3, A_Max, A_Min, "°"));
                    local.Nodes.Add(new TreeListNode("B", "B", P.B, 3, B_Max, B_Min, "°"));
                    local.Nodes.Add(new TreeListNode("C", "C", P.C, 3, 360, 0, "°"));
                    return local;
            }
        }
        /// <summary>
        /// Same layout as the overload above, but every child value starts at 0.0 for a new, blank
        /// point.
        /// </summary>
        public TreeListNode NewPositionDot(int i)
        {
            TreeListNode local = new TreeListNode(i.ToString(), i.ToString(), MyTreeListView.OperationType.CanImport) { IsMove = true };
            local.Nodes.Add(new TreeListNode("X", "X", 0.0, 3, X_Max, X_Min, "mm"));
            local.Nodes.Add(new TreeListNode("Y", "Y", 0.0, 3, Y_Max, Y_Min, "mm"));
            local.Nodes.Add(new TreeListNode("Z", "Z", 0.0, 3, Z_Max, Z_Min, "mm"));
            switch (base.Mode)
            {
                default:
                    return local;
                case TableMode.XYZAC:
                    local.Nodes.Add(new TreeListNode("A", "A", 0.0, 3, A_Max, A_Min, "°"));
                    local.Nodes.Add(new TreeListNode("C", "C", 0.0, 3, 360, 0, "°"));
                    return local;
                case TableMode.XYZABC:
                    local.Nodes.Add(new TreeListNode("A", "A", 0.0, 3, A_Max, A_Min, "°"));
                    local.Nodes.Add(new TreeListNode("B", "B", 0.0, 3, B_Max, B_Min, "°"));
                    local.Nodes.Add(new TreeListNode("C", "C", 0.0, 3, 360, 0, "°"));
                    return local;
            }
        }
        /// <summary>
        /// Returns the negated L针头抬升 value only when a is 1 and L针头抬升 is not null; for example, 5
        /// gives -5. Every other case returns 0.0.
        /// </summary>
        internal double 获录_修高度(int a)
        {
            if (a == 1)
            {
                if (L针头抬升 == null)
                {
                    return 0.0;
                }
                return -L针头抬升.Value;
            }
            return 0.0;


        }
        /// <summary>
        /// Returns the names of TEnum in the order Enum.GetNames gives them, copied into a new
        /// array.
        /// </summary>
        private static string[] Get_EmunValueStrs<TEnum>()
        {
            List<string> local = new List<string>();
            foreach (string item in Enum.GetNames(typeof(TEnum)))
            {
                local.Add(item);
            }
            return local.ToArray();
        }

        #endregion        补胶语句  



        #region 安全
        /// <summary>
        /// AxisZ抬到安全抬起高度
        /// </summary>
        /// <param name="stationID">控制卡组号</param>
        /// <param name="startp">起始位</param>
        /// <param name="coorZ">Z轴终点</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XYZABC AxisZ_ArriveTo(uint stationID, XYZABC startp, double coorZ)
        {
            // A trial raise of 1 unit measures how far the Z axis value moves per unit of the
            // raise parameter.
            XYZABC stopp = TrajectoryPlanning.AxisZ_Raise(stationID, startp, 1);

            double[] axisvalue;
            // Converts both points to axis values; index 2 of each array is the Z axis value
            // compared below.
            TrajectoryPlanning.PosAngToAxis5Dot(stationID, startp.ToArray(), out axisvalue, startp.C);
            double[] curaxisvalue;
            TrajectoryPlanning.PosAngToAxis5Dot(stationID, stopp.ToArray(), out curaxisvalue, stopp.C);
            //设定轴系速度1mm的运动
            double axisrunuint = curaxisvalue[2] - axisvalue[2];
            // Scales the trial raise to reach coorZ. For example, if the trial moved axis Z from
            // 10 to 12 (2 per unit) and coorZ is 20, the factor is 10 / 2 = 5. This relies on
            // AxisZ_Raise moving Z linearly in its third argument.
            double currunvalue = coorZ - axisvalue[2];
            stopp = TrajectoryPlanning.AxisZ_Raise(stationID, startp, currunvalue / axisrunuint);
            return stopp;

        }
        #endregion
        #region 数学计算
        /// <summary>
        /// Places Result on the line from p1 through p2, mDistance beyond p2 along that direction,
        /// because rate = 1 + mDistance / |p1p2|. For example, p1 = (0,0,0), p2 = (10,0,0) and
        /// mDistance = 2 give rate 1.2 and X = 12. A negative mDistance stops short of p2. Only
        /// Result.Position is written; A, B and C stay unchanged.
        /// </summary>
        public static void LineExtend(XYZPosition p1, XYZPosition p2, double mDistance, ref DJ_Position Result)
        {
            dynamic dd = Calculate.GetDistance(p1, p2);
            double rate = 1 + mDistance / dd;
            Result.Position.X = (double)(p1.X + rate * (double)(p2.X - p1.X));
            Result.Position.Y = (double)(p1.Y + rate * (double)(p2.Y - p1.Y));
            Result.Position.Z = (double)(p1.Z + rate * (double)(p2.Z - p1.Z));
        }
        #endregion

        public void WorkEx1()
        {


            // Copies the thread's liveness into the shared bit block so other readers of Bit_Base
            // can see it.
            YK_Controler.DisBase.Bit_Base[GroupIndex].IsAlive = VqK9oBDDEO.IsAlive;//true if this thread has been started and has not yet terminated normally or aborted; otherwise, false.
            GetState();

            // CurMark is -1 while the group is idle; otherwise it holds the running mark from
            // GroupStatus.
            if (!Busy)
            {
                CurMark = -1;
            }
            else
            {                 
                CurMark = (int)GroupStatus.running_mark;
            }
            // RunEn works as a request flag and is cleared only when Run returns true, so a
            // refused Run is tried again on the next call.
            if (YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn)
            {
                if (Run())
                {
                    YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn = false;
                }
            }
            // Ra79utH5fb caches the last applied offset, so UpdateToEnvOffsetMatrix runs only when
            // an index-1 X, Y or Z entry of MoveOffset changes.
            if (MoveOffset.X[1] != Ra79utH5fb.X || MoveOffset.Y[1] != Ra79utH5fb.Y || MoveOffset.Z[1] != Ra79utH5fb.Z)//外部偏置
            {
                Ra79utH5fb.X = MoveOffset.X[1];
                Ra79utH5fb.Y = MoveOffset.Y[1];
                Ra79utH5fb.Z = MoveOffset.Z[1];

                UpdateToEnvOffsetMatrix();
            }                                                                                         
           
            // Layouts with rotary axes read the group position from Axis_to_Coord, not from the
            // raw axes. The XYZ case reads X, Y and Z from the raw axes.
            switch ((TableMode)base.Mode)
            {
                case TableMode.XYZ:
                    this.GroupPositionX = this.AxisX.Position;
                    this.GroupPositionY = this.AxisY.Position;
                    this.GroupPositionZ = this.AxisZ.Position;
                    break;
                case TableMode.XYZR:
                    {
                        this.GroupPositionX = this.AxisX.Position;
                        this.GroupPositionY = this.AxisY.Position;
                        this.GroupPositionZ = this.AxisZ.Position;    
                    }
                    break;
                // Only A and C are refreshed here; GroupPositionB keeps whatever value it had
                // before.
                case TableMode.XYZAC:
                    {
                        DJ_Position local = Axis_to_Coord();
                        this.GroupPositionX = local.Position.X;
                        this.GroupPositionY = local.Position.Y;
                        this.GroupPositionZ = local.Position.Z;
                        this.GroupPositionA = local.A;
                        this.GroupPositionC = local.C;


                    }
                    break;
                case TableMode.XYZABC:
                    {
                        DJ_Position cord = Axis_to_Coord();
                        this.GroupPositionX = cord.Position.X;
                        this.GroupPositionY = cord.Position.Y;
                        this.GroupPositionZ = cord.Position.Z;
                        this.GroupPositionA = cord.A;
                        this.GroupPositionB = cord.B;
                        this.GroupPositionC = cord.C;
                    }
                    break;
            }

        }

        #region 启停
       
        /// <summary>
        /// Only clears Busy; this method sends no hardware command.
        /// </summary>
        public  void Stop()
        {
            if (!Busy)
            {
                return;
            }
            Busy = false;
        }

        /// <summary>
        /// Acts only for the XYZ and XYZR layouts. Each YK_Y valve output is saved into hIv9nZbKUp
        /// at the same index and then switched off before the group on card 0 is paused. Entries
        /// for valves that are not YK_Y keep their old values.
        /// </summary>
        public  void Pause()
        {
            if (!Busy)
            {
                return;
            }

            switch ((TableMode)Mode)
            {
                case TableMode.XYZ:
                case TableMode.XYZR:
                    if(Valve.Count>0)
                    {
                        for(int i = 0; i < Valve.Count; i++)
                        {
                            if (Valve[i] is YK_Y)
                            {
                                hIv9nZbKUp[i] = ((YK_Y)Valve[i]).Out;
                                ((YK_Y)Valve[i]).Out = false;
                            }
                        }
                    }
                    var iRet = YKCat2.ProCon.YKM_PauseGroup(0, GroupIndex);
                    // Passes the controller return code to ErrProcess under the given label.
                    PLC.Data.PLC.ErrProcess("暂停", iRet, true, null);
                    break;
            }
        }

        /// <summary>
        /// Writes the outputs saved by Pause back to each YK_Y valve before restarting the group.
        /// As a result, valves reopen before motion continues, and the same layout limit as in
        /// Pause applies.
        /// </summary>
        public void Resume()
        {
            if (!Busy)
            {
                return;
            }
            switch ((TableMode)Mode)
            {
                case TableMode.XYZ:
                case TableMode.XYZR:
                    if (Valve.Count > 0)
                    {
                        for (int i = 0; i < Valve.Count; i++)
                        {
                            if (Valve[i] is YK_Y)
                            {
                                ((YK_Y)Valve[i]).Out = hIv9nZbKUp[i];
                            }
                        }
                    }
                    var iRet = YKCat2.ProCon.YKM_StartGroup(0, GroupIndex);
                    PLC.Data.PLC.ErrProcess("继续", iRet, true, null);

                    break;
            }
        }

        #endregion 启停
    }
}
