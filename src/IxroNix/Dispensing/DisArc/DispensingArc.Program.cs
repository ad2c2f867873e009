/*
 * Drives each dispensing station of a group. WorkEx1 is the per-call cycle: it mirrors the worker
 * thread and controller state into the shared Bit_Base entry at GroupIndex + Num, starts a run
 * when RunEn is set, and publishes axis positions and offsets. Run loads the station's stored
 * program with Read_db and starts a worker thread on MoveState. Stop, Pause and Resume act only
 * while the station is busy. Stored programs are binary-serialized SaveNode trees in Dis_db, and
 * every database access here holds groupMutex. GetObject, GetNode and GetType convert between tree
 * nodes, command objects and DJ_Type values.
 */
using Garretor.DXFParser;
using Garretor.Repository;
using IxroNix.Control;
using IxroNix.Control.Main;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Main;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using static IxroNix.YKM.YK_Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using YKCat2;

namespace IxroNix.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WorkEx1(int Num)
        {
            // AxisNum picks the X and Z axis and the camera index later passed to Run. It is 1
            // when UseNum gives 1 or 2 and 0 otherwise, so UseNum 2 gives 1, while UseNum 0 or 3
            // gives 0.
            int AxisNum = (UseNum((byte)Num) is byte Use && Use >= 1 && Use <= 2) ? 1 : 0;
            YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].IsAlive = workThread[Num].IsAlive;
            GetState(Num);
            if (Busy(Num)) CurMark(Num, (int)YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].GroupStatus.running_mark);
            else CurMark(Num, -1);
            // RunEn stays set until Run actually starts a worker thread, so a refused start (PLC
            // stopped, station busy or thread still alive) is tried again on the next call.
            if (YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].RunEn)
                if (Run(Num, AxisNum)) YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].RunEn = false;
            // Slot 1 of each offset is compared with the last seen copy, so OnMoveOffsetChange
            // fires once per change rather than on every cycle.
            if (MoveOffset[Num].X[1] != lastMoveOffset[Num].X || MoveOffset[Num].Y[1] != lastMoveOffset[Num].Y || MoveOffset[Num].Z[1] != lastMoveOffset[Num].Z) { lastMoveOffset[Num].X = MoveOffset[Num].X[1]; lastMoveOffset[Num].Y = MoveOffset[Num].Y[1]; lastMoveOffset[Num].Z = MoveOffset[Num].Z[1]; OnMoveOffsetChange(); }
            // X and Z read the axis chosen by AxisNum, while Y, A and C use the station's own axis
            // at Num.
            GroupPositionX(Num, AxisX[AxisNum].Position);
            GroupPositionY(Num, AxisY[Num].Position);
            GroupPositionZ(Num, AxisZ[AxisNum].Position);
            GroupPositionA(Num, AxisA[Num].Position);
            GroupPositionC(Num, AxisC[Num].Position);
            // The Y member of R_Offset is filled from the Z-named line offset.
            DefaultValue.R_Offset[Num].X = L轴线偏移X[Num].Value;
            DefaultValue.R_Offset[Num].Y = L轴线偏移Z[Num].Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop(int Num)
        {
            // Stopping an idle station does nothing; otherwise only RstBusy is called.
            if (!Busy(Num))
                return;
            RstBusy(Num);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pause(int Num)
        {
            if (!Busy(Num))
                return;
            // stopFlag holds the valve output from the moment of the pause. Resume writes it
            // back.
            stopFlag[Num] = Valve[Num].Out;
            // The valve is closed before the controller group GroupIndex + Num is paused, and the
            // pause result is handed to ErrProcess.
            Valve[Num].Out = false;
            YKE_RESULT_CODE Result = ProCon.YKM_PauseGroup(0, GroupIndex + (uint)Num);
            IxroNix.Data.PLC.ErrProcess(Language.rb_Eer_Catch_7, Result, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Resume(int Num)
        {
            if (!Busy(Num))
                return;
            // Restores the valve state saved by Pause before the group is started again.
            Valve[Num].Out = stopFlag[Num];
            YKE_RESULT_CODE Result = ProCon.YKM_StartGroup(0, GroupIndex + (uint)Num);
            IxroNix.Data.PLC.ErrProcess(Language.rb_Eer_Catch_6, Result, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public object GetObject(TreeListNode Node, DispensingArc Dis)
        {
            // Unknown names and nodes whose ToObj returns false both yield null, so callers must
            // allow for a null result. Vision nodes match Root2 and, like Calculate, Altimetry and
            // ThkMeas nodes, are parsed without the DispensingArc instance.
            switch (Node.Name)
            {
                case DJ_Init.Root:
                    DJ_Init InitItem = new DJ_Init();
                    if (InitItem.ToObj(Node, Dis)) return InitItem;
                    break;
                case DJ_Circular.Root:
                    DJ_Circular CircularItem = new DJ_Circular();
                    if (CircularItem.ToObj(Node, Dis)) return CircularItem;
                    break;
                case DJ_Runway.Root:
                    DJ_Runway RunwayItem = new DJ_Runway();
                    if (RunwayItem.ToObj(Node, Dis)) return RunwayItem;
                    break;
                case DJ_Vision.Root2:
                    DJ_Vision VisionItem = new DJ_Vision();
                    if (VisionItem.ToObj(Node)) return VisionItem;
                    break;
                case DJ_Calculate.Root:
                    DJ_Calculate CalculateItem = new DJ_Calculate();
                    if (CalculateItem.ToObj(Node)) return CalculateItem;
                    break;
                case DJ_AOI.Root:
                    DJ_AOI AOIItem = new DJ_AOI();
                    if (AOIItem.ToObj(Node, Dis)) return AOIItem;
                    break;
                case DJ_Altimetry.Root:
                    DJ_Altimetry AltimetryItem = new DJ_Altimetry();
                    if (AltimetryItem.ToObj(Node)) return AltimetryItem;
                    break;
                case DJ_ThkMeas.Root:
                    DJ_ThkMeas ThkItem = new DJ_ThkMeas();
                    if (ThkItem.ToObj(Node)) return ThkItem;
                    break;
                case DJ_Action.Root:
                    DJ_Action ActionItem = new DJ_Action();
                    if (ActionItem.ToObj(Node, Dis)) return ActionItem;
                    break;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public TreeListNode GetNode(object obj, DispensingArc Dis)
        {
            // Inverse of GetObject: the first matching command type builds the node, and any other
            // object, null included, gives null.
            if (obj is DJ_Init InitItem)
                return InitItem.ToNode(Dis);
            if (obj is DJ_Circular CircularItem)
                return CircularItem.ToNode(Dis);
            if (obj is DJ_Runway RunwayItem)
                return RunwayItem.ToNode(Dis);
            if (obj is DJ_Vision VisionItem)
                return VisionItem.ToNode(Dis);
            if (obj is DJ_Calculate CalculateItem)
                return CalculateItem.ToNode();
            if (obj is DJ_AOI AOIItem)
                return AOIItem.ToNode(Dis);
            if (obj is DJ_Altimetry AltimetryItem)
                return AltimetryItem.ToNode(Dis);
            if (obj is DJ_ThkMeas ThkItem)
                return ThkItem.ToNode(Dis);
            if (obj is DJ_Action ActionItem)
                return ActionItem.ToNode(Dis);
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public DJ_Type GetType(object obj)
        {
            // Circular maps to Graph and Runway to Line; anything else, null included, is Unknown.
            if (obj is DJ_Init)
                return DJ_Type.Init;
            if (obj is DJ_Circular)
                return DJ_Type.Graph;
            if (obj is DJ_Runway)
                return DJ_Type.Line;
            if (obj is DJ_Vision)
                return DJ_Type.Vision;
            if (obj is DJ_Calculate)
                return DJ_Type.Calculate;
            if (obj is DJ_AOI)
                return DJ_Type.AOI;
            if (obj is DJ_Altimetry)
                return DJ_Type.Altimetry;
            if (obj is DJ_ThkMeas)
                return DJ_Type.THK;
            if (obj is DJ_Action)
                return DJ_Type.Action;
            return DJ_Type.Unknown;
        }

        /// <summary>
        /// Replaces every program row of the target product with copies of the source rows. When
        /// the source has no rows, the target is left unchanged. Exceptions are passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public void CopyTo(long SourceProductID, long TargetProductID)
        {
            try
            {
                // All database access goes through the groupMutex mutex. This includes the worker
                // thread reading rows through Read_db.
                groupMutex.WaitOne();
                // For example, with 3 source rows and 2 target rows, the 2 target rows are deleted
                // and the 3 found row objects are added under the target ID.
                var Rows = Dis_db.Find(SourceProductID);
                if (Rows.Count > 0)
                {
                    // The target rows are deleted before the rows are re-keyed and added, so no
                    // old rows of the target remain; if the insert fails, they are put back and the
                    // failure is passed on.
                    var OldRows = Dis_db.Find(TargetProductID);
                    Dis_db.Del(TargetProductID);
                    // The found row objects have their ProductID overwritten in place, so the
                    // objects added carry TargetProductID.
                    for (int i = 0; i < Rows.Count; i++) Rows[i].ProductID = TargetProductID;
                    try { Dis_db.AddRange(Rows); }
                    catch (Exception) { Dis_db.Del(TargetProductID); Dis_db.AddRange(OldRows); throw; }
                }
            }
            finally
            {

                // Runs on every path, including a rethrown insert failure, so the mutex is always
                // released.
                groupMutex.ReleaseMutex();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db(int Num)
        {
            try
            {
                groupMutex.WaitOne();

                // The station is looked up through UseNum(Num), and only the first matching row is
                // used.
                var Rows = Dis_db.Find(IxroNix.Data.PLC.CurrentID, GroupIndex, UseNum((byte)Num));
                if (Rows.Count > 0)
                {
                    DataRow[Num].FormSaveNode(IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(Rows[0].Command));
                }
                // UpDate is cleared even when no row exists, and in that case DataRow[Num] keeps
                // its previous nodes.
                UpDate = false;
            }
            catch (Exception)
            {
                // On any failure the station's tree is emptied, so it holds no nodes after a
                // failed load.
                DataRow[Num].Nodes.Clear();
            }
            finally
            {
                groupMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns the enabled commands of the station's first stored row. The list is empty when
        /// there are no rows; an error is passed on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<object> GetCommands(byte Num)
        {
            TreeListNode DataRow = new TreeListNode();
            List<object> Commands = new List<object>();
            try
            {
                groupMutex.WaitOne();
                // Unlike Read_db, Num is passed straight to Find without going through UseNum.
                var Rows = Dis_db.Find(Data.PLC.CurrentID, GroupIndex, Num);
                if (Rows.Count > 0)
                {

                    DataRow.FormSaveNode(Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(Rows[0].Command));
                    for (int i = 0; i < DataRow.Nodes.Count; i++)
                    {
                        // Disabled nodes are skipped, but an enabled node that GetObject cannot
                        // map still adds a null entry.
                        if (DataRow.Nodes[i].Enabled)
                        {
                            Commands.Add(GetObject(DataRow.Nodes[i], this));
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The temporary tree is cleared and the mutex released whether the load succeeded
                // or threw.
                DataRow.Nodes.Clear();
                groupMutex.ReleaseMutex();

            }
            return Commands;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode GetNode(ushort Index)
        {
            try
            {
                groupMutex.WaitOne();
                // Index serves both as the station key for Find and as the child position in that
                // station's tree. For example, Index 2 reads station 2's first row and returns its
                // third node, or null if the tree has fewer than three.
                var Rows = Dis_db.Find(IxroNix.Data.PLC.CurrentID, GroupIndex, Index);
                if (Rows.Count > 0)
                {
                    TreeListNode Node = new TreeListNode();
                    Node.FormSaveNode(IxroNix.Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(Rows[0].Command));
                    return ((Index >= 0) && (Index < Node.Nodes.Count))?Node.Nodes[Index]:null;   
                }
                else return null;
            }
            catch (Exception)
            {
                // Any error, including a failed deserialization, returns null instead of throwing.
                return null;
            }
            finally
            {
                groupMutex.ReleaseMutex();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetCurMark(int a)
        {
            // -1 is the same mark WorkEx1 sets for an idle station; a busy station keeps its mark.
            if (!Busy(a)) CurMark(a, -1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Run(int Num, int Cam_Dis)
        {
            if (!Data.PLC.PLCRun) return false;
            if (!Busy(Num))
            {
                // The program is loaded, the origin recorded and Set_Inv(0) called before the
                // thread check, so these also happen when the thread is still alive and false is
                // returned.
                Read_db(Num);
                lastPosition[Num].X = OriginPos(Num).X;
                lastPosition[Num].Y = OriginPos(Num).Y;
                lastPosition[Num].Z = OriginPos(Num).Z;
                lastPosition[Num].C = OriginPos(Num).C;
                Set_Inv(0);
                if (!workThread[Num].IsAlive)
                {
                    ResetCurMark(Num);
                    // The first S flag and the shared Busy bit are set before the thread starts,
                    // so they are in place when MoveState begins.
                    S[Num][0] = true;
                    YK_Controler.DisBase.Bit_Base[(int)GroupIndex + Num].Busy = true;
                    // The lambda captures the Num and Cam_Dis parameters, so each thread keeps its
                    // own station and camera values.
                    workThread[Num] = new Thread(() => MoveState(Num, Cam_Dis));
                    workThread[Num].Start();
                    return true;
                }
                else return false;
            }
            return false;
        }
    }
}
