/*
 * Converts dispensing-head positions between the motion library's five-axis joint values and
 * Cartesian coordinates, and prepares and starts a dispensing run on a worker thread. GetNode
 * reads a stored command tree from the database under a mutex. Coord_to_Axis and Axis_to_Coord
 * flip the sign of Y and Z on the way in and out, so a point survives a round trip. Set_Inv loads
 * calibration and axis limits for the nozzle-map modes and refreshes InitAxisPos, which
 * Coord_to_Axis later uses as its C reference. Run checks the run flags, calls Set_Inv where the
 * mode needs it, marks the group busy and then starts the thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {
        /// <summary>
        /// Returns the child node at index Num of the tree stored for the current ID, group and
        /// Num, or null when no row matches, the index is out of range, or any step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode GetNode(ushort Num)
        {
            try
            {
                // The finally block releases this mutex on every path, including the early returns
                // and the catch.
                gPG9yqfbel.WaitOne();

                List<Main.Dis_row> rows = Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, Num);

                if (rows.Count > 0)
                {
                    TreeListNode treeListNode = new TreeListNode();

                    // Only the first matching row is used; its Command bytes are
                    // binary-deserialized into a SaveNode and rebuilt as a tree.
                    treeListNode.FormSaveNode(PLC.Data.SerializerTool.BinarySerializer.Deserialize<PLC.DispensingEx.SaveNode>(rows[0].Command));

                    if (Num >= 0 && Num < treeListNode.Nodes.Count)
                    {
                        return treeListNode.Nodes[Num];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return null;
            }
            catch (Exception)
            {
                // Deserialization and database errors are swallowed here, so callers cannot tell a
                // failure from a missing node.
                return null;
            }
            finally
            {
                gPG9yqfbel.ReleaseMutex();
            }
        }
        /// <summary>
        /// CurMark is reset to -1 only while the group is not busy, so a running program keeps its
        /// current mark.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearCurMarkWhenIdle()
        {
            if (!Busy)
            {
                CurMark = -1;
            }
        }
        /// <summary>
        /// Reads the live axis positions and converts them to Cartesian coordinates; if the
        /// conversion fails it returns an unfilled DJ_Position instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dispensing.DJ_Position Axis_to_Coord()
        {
            Dispensing.DJ_Position Position = new Dispensing.DJ_Position();
            // Only X, Y, Z, A and C are read from the axes; B keeps its default value.
            Garretor.Motion.TrajectoryPlanning.XYZABC Get_Result_1 = new Garretor.Motion.TrajectoryPlanning.XYZABC()
            {
                X = AxisX.Position,
                Y = AxisY.Position,
                Z = AxisZ.Position,
                A = AxisA.Position,
                C = AxisC.Position
            };
            Garretor.Motion.TrajectoryPlanning.XYZABC xYZABC;
            if (Garretor.Motion.TrajectoryPlanning.Axis5ToPosAngDot(this.GroupIndex, Get_Result_1, out xYZABC) == Garretor.Motion.TrajectoryPlanning.KT_RetCode.ExecuSuccess)
            {
                Position.Position.X = xYZABC.X;
                // Y and Z are negated between the library's frame and DJ_Position, e.g. a library
                // Y of 5 becomes -5; Coord_to_Axis applies the same flip in reverse.
                Position.Position.Y = -xYZABC.Y;
                Position.Position.Z = -xYZABC.Z;
                Position.A = xYZABC.A;
                Position.B = xYZABC.B;
                Position.C = xYZABC.C;
            }
            return Position;
        }
        /// <summary>
        /// Converts a given set of axis values to coordinates and throws ArgumentException with the
        /// return code when the library call fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dispensing.DJ_Position Axis_to_Coord(Garretor.Motion.TrajectoryPlanning.XYZABC pfAxisPos)
        {
            Dispensing.DJ_Position Position = new Dispensing.DJ_Position();
            Garretor.Motion.TrajectoryPlanning.KT_RetCode Axis_Retrun;
            Garretor.Motion.TrajectoryPlanning.XYZABC Get_Result;
            Axis_Retrun = Garretor.Motion.TrajectoryPlanning.Axis5ToPosAngDot(this.GroupIndex, pfAxisPos, out Get_Result);
            if (Axis_Retrun != Garretor.Motion.TrajectoryPlanning.KT_RetCode.ExecuSuccess)
            {
                throw new ArgumentException(@"The Laying_Valve.AxisToCoord() CMD_YKM_Uni_Trans_Axis5_To_PosAngDot" + Axis_Retrun.ToString());
            }
            {
                Position.Position.X = Get_Result.X;
                Position.Position.Y = -Get_Result.Y;
                Position.Position.Z = -Get_Result.Z;
                Position.A = Get_Result.A;
                Position.B = Get_Result.B;
                // C is rounded to 4 decimals and then wrapped: 370.00004 becomes 370.0 and then
                // 10.0. C# % keeps the sign, so -30 stays -30.
                Position.C = (Math.Round(Get_Result.C, 4) % 360);
            }
            return Position;
        }
        /// <summary>
        /// Converts a Cartesian position to axis values, optionally applying the tool offset for
        /// Position.MoveSelect first so the inverse uses that offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Garretor.Motion.TrajectoryPlanning.XYZABC Coord_to_Axis(Dispensing.DJ_Position Position, bool SetMoveSelect)
        {
            Garretor.Motion.TrajectoryPlanning.XYZABC Coord = new Garretor.Motion.TrajectoryPlanning.XYZABC();
            Garretor.Motion.TrajectoryPlanning.XYZABC Getpos = new Garretor.Motion.TrajectoryPlanning.XYZABC();
            Getpos.X = Position.Position.X;
            Getpos.Y = -Position.Position.Y;
            Getpos.Z = -Position.Position.Z;
            Getpos.A = Position.A;
            Getpos.B = Position.B;
            // C is wrapped before the conversion, e.g. 725 becomes 5, using the same sign-keeping
            // % as above.
            Getpos.C = (Position.C % 360);
            if (SetMoveSelect)
            {
                // This can throw when MoveSelect is outside the offset arrays or the library
                // rejects the offset.
                Set_Inv_PhyAxis_Offset(Position.MoveSelect);
            }
            Garretor.Motion.TrajectoryPlanning.KT_RetCode Axis_Retrun; Garretor.Motion.TrajectoryPlanning.XYZABC Get_Result;
            // InitAxisPos.C is passed as the reference angle, so the result depends on the last
            // UpdateInitAxisPos(true).
            Axis_Retrun = Garretor.Motion.TrajectoryPlanning.PosAngToAxis5Dot(this.GroupIndex, Getpos, out Get_Result, InitAxisPos.C);
            if (Axis_Retrun.ToString() != Garretor.Motion.TrajectoryPlanning.KT_RetCode.ExecuSuccess.ToString())
            {
                throw new ArgumentException(@"The Laying_Valve.CoordToAxis() CMD_YKM_Uni_Trans_PosAngDot_To_Axis5" + Axis_Retrun.ToString());
            }
            {
                Coord.X = Get_Result.X;
                Coord.Y = Get_Result.Y;
                Coord.Z = Get_Result.Z;
                Coord.A = Get_Result.A;
                Coord.B = Get_Result.B;
                Coord.C = (Math.Round(Get_Result.C, 4) % 360);
            }
            return Coord;
        }
        /// <summary>
        /// Sends the X, Y and Z offsets stored at index MoveSelect to the library as the tool's
        /// physical-axis offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set_Inv_PhyAxis_Offset(int MoveSelect)
        {
            // Num is updated before the library call, so it changes even when the call then
            // throws.
            MoveOffset.Num = MoveSelect;
            double[] setValue = { MoveOffset.X[MoveSelect], MoveOffset.Y[MoveSelect], MoveOffset.Z[MoveSelect] };
            Garretor.Motion.TrajectoryPlanning.KT_RetCode Return = Garretor.Motion.TrajectoryPlanning.Tool_PhyAxis_Offset(GroupIndex, setValue);
            if (Return != Garretor.Motion.TrajectoryPlanning.KT_RetCode.ExecuSuccess)
            {
                throw new ArgumentException(@"The MachineForm.On_Dn_btnSetPHYOffset_Click" + Return.ToString());
            }
        }
		/// <summary>
		/// Only the two nozzle-map modes load calibration; every other mode returns true without
		/// changing anything.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool Set_Inv(int MoveSelect = 0)
        {
            switch (Mode)
            {
                case TableMode.NozzleMap:
                case TableMode.NozzleMapCCD:
                    {
                        // The calibration path is CalibrationPath plus "_BX25" and a subfolder
                        // named after the group index; the library also writes n1y95HL9Zs.
                        Garretor.Motion.TrajectoryPlanning.KT_RetCode Return = Garretor.Motion.TrajectoryPlanning.SetStructDataAfterCameraChanged(GroupIndex, CalibrationPath + "_BX25" + $@"\{GroupIndex}", NpiontsDot, out n1y95HL9Zs);

                        if (Return != Garretor.Motion.TrajectoryPlanning.KT_RetCode.ExecuSuccess)
                        {
                            throw new ArgumentException(@"The Laying_Valve.On_Dn_btnCalBXT_Click CMD_YKM_Uni_Calib_SetStructDataAfterCameraChanged" + Return.ToString());
                        }
                        else
                        {
                            // A value of -1 in n1y95HL9Zs makes the setup count as failed, without
                            // throwing.
                            if (n1y95HL9Zs == -1)
                            {
                                return false;
                            }
                            // Indices 0 to 5 are cast to Axis and set from Axis_MaxPos and
                            // Axis_MinPos, so both arrays need at least six entries; a zero return
                            // stops the setup.
                            for (int i = 0; i < 6; i++)
                            {
                                if (Convert.ToBoolean(Garretor.Motion.TrajectoryPlanning.Set_Axis_Limit(GroupIndex, (Garretor.Motion.TrajectoryPlanning.Axis)i, Axis_MaxPos[i], Axis_MinPos[i])) == false)
                                {
                                    return false;
                                }
                            }
                            // After calibration the current axes become the reference that
                            // Coord_to_Axis passes to the inverse.
                            UpdateInitAxisPos(true);
                            TT39VvPROr.FixedAxisB = false;
                            TT39VvPROr.FixedAxisB_Pos = 0;
                            // Only Num is recorded here; the offset values are not sent until
                            // Set_Inv_PhyAxis_Offset is called.
                            MoveOffset.Num = MoveSelect;
                        }
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// With refresh true, X, Y, Z, C and B are copied from the axes while A is left as it was;
        /// the stored value is returned either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Garretor.Motion.TrajectoryPlanning.XYZABC UpdateInitAxisPos(bool refresh)
        {
            if (refresh)
            {
                InitAxisPos.X = AxisX.Position;
                InitAxisPos.Y = AxisY.Position;
                InitAxisPos.Z = AxisZ.Position;
                InitAxisPos.C = AxisC.Position;
                InitAxisPos.B = AxisB.Position;
            }
            return InitAxisPos;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void HandleAlarm(Dispensing sender, PLC.DispensingEx.DispensingEx.DJ_ALM alarm)
        {
            switch (Mode)
            {
                case TableMode.XMTV:
                case TableMode.DLXMTV:
                    break;
                default:
                    break;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void HandleFinished(Dispensing sender)
        {
            switch (Mode)
            {
                case TableMode.XMTV:
                case TableMode.DLXMTV:
                    break;
                default:
                    break;
            }
        }
		/// <summary>
		/// Returns false without starting anything when the PLC is not running, the worker thread
		/// is alive, the group is busy, or nozzle-map setup fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool Run()
        {
            if (!PLC.Data.PLC.PLCRun)
            {
                return false;
            }
            if (VqK9oBDDEO.IsAlive || PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy)
            {
                return false;
            }
            // The database is read before the origin is copied and the thread is started.
            Read_db(false);
            {
                //第1步、运动逻辑
                {
                    // OriginPos is dereferenced as a raw pointer, which is why the method is
                    // unsafe.
                    foR9pI5uTI.X = OriginPos->X;
                    foR9pI5uTI.Y = OriginPos->Y;
                    foR9pI5uTI.Z = OriginPos->Z;
                    foR9pI5uTI.C = OriginPos->C;

                    // When two Y axes are configured, AxisY_Num picks which one serves as AxisY
                    // for this run.
                    if (AxisYx.Count == 2 && AxisYx[AxisY_Num] != AxisY)
                    {
                        AxisY = AxisYx[AxisY_Num];
                    }

                    switch (Mode)
                    {
                        case TableMode.NozzleMap:
                        case TableMode.NozzleMapCCD:
                            // Set_Inv is called with its default argument, so MoveOffset.Num is
                            // reset to 0 for these modes.
                            if (Set_Inv() == false)
                            {
                                return false;
                            }
                            break;
                    }

                    switch (Mode) //清除报警
                    {
                        case TableMode.XYZ:
                        case TableMode.XYZC:
                            // In the XYZ modes, group warnings on the controller are cleared and
                            // the result code is passed to ErrProcess before starting.
                            YKCat2.YKE_RESULT_CODE result = YKCat2.ProCon.YKM_ClearGroupWarn(0, GroupIndex);
                            PLC.Data.PLC.ErrProcess("", result, true, null);
                            break;
                    }

                    if (!VqK9oBDDEO.IsAlive)
                    {
                        // Busy is set before the thread starts, so a second call to Run sees Busy
                        // at the entry check and returns false.
                        PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].RunEn = false;
                        PLC.YKM.YK_Controler.DisBase.Bit_Base[(int)GroupIndex].Busy = true;

                        VqK9oBDDEO = new Thread(new ThreadStart(iOS92BIjre));
                        VqK9oBDDEO.Start();
                    }
                    else
                    {
                        return false;
                    }

                    iLl9KaHR2Q();

                    S[0] = true;
                    return true;
                }
            }
        }
    }
}
