/*
 * Converts dispensing program steps between tree nodes and DJ_ step objects, and loads, copies and
 * runs the stored programs of one DispensingKuka group. GetObject and GetNode are the two
 * directions of the node/object mapping, and GetType tags an object with its DJ_Type. The database
 * methods read rows from Dis_db, deserialize the first row's Command into a SaveNode and build a
 * TreeListNode from it. Each does this while holding GroupMutex and releases it in finally. Run
 * and GTC_Ex check PLC.PLCRun, set flags, call Read_db to refresh DataRow and then hand over to
 * Tucode with a FileType.
 */
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.Data.SerializerTool;
using IxroNix.Dispensing.Main;
using IxroNix.DispensingEx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Media.Media3D;



namespace IxroNix.Dispensing.Kuka
{
    using PLC = IxroNix.Data.PLC;
    public partial class DispensingKuka
    {
        /// <summary>
        /// Builds a step object from a tree node by matching Node.Name. Some cases use fixed text,
        /// some use nameof a DJ_ type, and some use text read from DisLanguage or from PexiJkYfUT.
        /// Cases are tried in order, so if two of these names were equal the earlier case would
        /// win. Each branch creates an empty object and lets its ToObj fill it from the node. A
        /// false ToObj or an unmatched name gives null, so callers must allow for null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static object GetObject(TreeListNode Node, DispensingKuka Dis)
        {
            switch (Node.Name)
            {
                case "m": { DJ_Init mbold = new DJ_Init(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                // This is the only step that needs the DispensingKuka instance while parsing, so
                // it is passed to ToObj.
                case string n when n == DisLanguage.JogMove.DisLanguage: { DJ_SetMoveSelect mbold = new DJ_SetMoveSelect(); if (mbold.ToObj(Node, Dis)) {  return mbold; } else { return null; } }
                case string n when n == DisLanguage.Move.DisLanguage: { DJ_Move mbold = new DJ_Move(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_Start): { DJ_Start mbold = new DJ_Start(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_End): { DJ_End mbold = new DJ_End(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "Line": { DJ_Line mbold = new DJ_Line(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "DJ Line": { DJ_Lines mbold = new DJ_Lines(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30332): { DJ_Dot mbold = new DJ_Dot(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(3726): { DJ_Delay mbold = new DJ_Delay(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(47372): { DJ_Actuate mbold = new DJ_Actuate(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "DJ Arc": { DJ_Arc_Pass mbold = new DJ_Arc_Pass(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "Curve": { DJ_Curve mbold = new DJ_Curve(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case string n when n == zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(13760): { DJ_Array mbold = new DJ_Array(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_ArrayFollow): { DJ_ArrayFollow mbold = new DJ_ArrayFollow(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_ArrayEnd): { DJ_ArrayEnd mbold = new DJ_ArrayEnd(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_DotParameter): { DJ_DotParameter mbold = new DJ_DotParameter(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case nameof(DJ_BackParameter): { DJ_BackParameter mbold = new DJ_BackParameter(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "LineStart": { DJ_LineSpeed mbold = new DJ_LineSpeed(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }
                case "LABLE": { IxroNix.Dispensing.Kuka.DispensingKuka.DJ_Label mbold = new IxroNix.Dispensing.Kuka.DispensingKuka.DJ_Label(); if (mbold.ToObj(Node)) {  return mbold; } else { return null; } }

            }
            return null;
        }
        /// <summary>
        /// Reverse of GetObject: turns a step object back into a tree node. The type checks run in
        /// order and the first match wins. Some ToNode calls take the instance and others take
        /// nothing. Any other object, including null, gives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TreeListNode GetNode(object obj, DispensingKuka Dis)
        {
            if (obj is DJ_Init) { return ((DJ_Init)obj).ToNode(Dis); }
            if (obj is DJ_SetMoveSelect) { return ((DJ_SetMoveSelect)obj).ToNode(Dis); }
            if (obj is DJ_Move) { return ((DJ_Move)obj).ToNode(Dis); }
            if (obj is DJ_Start) { return ((DJ_Start)obj).ToNode(Dis); }
            if (obj is DJ_End) { return ((DJ_End)obj).ToNode(); }
            if (obj is DJ_Line) { return ((DJ_Line)obj).ToNode(Dis); }
            if (obj is DJ_Lines) { return ((DJ_Lines)obj).ToNode(Dis); }
            if (obj is DJ_Dot) { return ((DJ_Dot)obj).ToNode(Dis); }
            if (obj is DJ_Delay) { return ((DJ_Delay)obj).ToNode(); }
            if (obj is DJ_Actuate) { return ((DJ_Actuate)obj).ToNode(Dis); }
            if (obj is DJ_Arc_Pass) { return ((DJ_Arc_Pass)obj).ToNode(Dis); }
            if (obj is DJ_Curve) { return ((DJ_Curve)obj).ToNode(Dis); }
            if (obj is DJ_Array) { return ((DJ_Array)obj).ToNode(Dis); }
            if (obj is DJ_ArrayFollow) { return ((DJ_ArrayFollow)obj).ToNode(); }
            if (obj is DJ_ArrayEnd) { return ((DJ_ArrayEnd)obj).ToNode(); }
            if (obj is DJ_DotParameter) { return ((DJ_DotParameter)obj).ToNode(); }
            if (obj is DJ_BackParameter) { return ((DJ_BackParameter)obj).ToNode(); }
            if (obj is DJ_LineSpeed) { return ((DJ_LineSpeed)obj).ToNode(); }
            if (obj is DJ_Label) { return ((DJ_Label)obj).ToNode(); }
            return null;

        }
        /// <summary>
        /// Tags a step object with its DJ_Type using the same type tests, in the same order, as
        /// GetNode. Null or an unknown object gives DJ_Type.无.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DJ_Type GetType(object obj)
        {
            if (obj is DJ_Init) { return DJ_Type.初始化; }
            if (obj is DJ_SetMoveSelect) { return DJ_Type.移动选择; }
            if (obj is DJ_Move) { return DJ_Type.移动; }
            if (obj is DJ_Start) { return DJ_Type.起始点; }
            if (obj is DJ_End) { return DJ_Type.结束点; }
            if (obj is DJ_Line) { return DJ_Type.直线; }
            if (obj is DJ_Lines) { return DJ_Type.多段线; }
            if (obj is DJ_Dot) { return DJ_Type.点涂; }
            if (obj is DJ_Delay) { return DJ_Type.延时; }
            if (obj is DJ_Actuate) { return DJ_Type.驱动; }
            if (obj is DJ_Arc_Pass) { return DJ_Type.三点圆弧; }
            if (obj is DJ_Curve) { return DJ_Type.曲线; }
            if (obj is DJ_Array) { return DJ_Type.阵列; }
            if (obj is DJ_ArrayFollow) { return DJ_Type.阵列跟随; }
            if (obj is DJ_ArrayEnd) { return DJ_Type.阵列结束; }
            if (obj is DJ_DotParameter) { return DJ_Type.点涂参数; }
            if (obj is DJ_BackParameter) { return DJ_Type.回拉参数; }
            if (obj is DJ_LineSpeed) { return DJ_Type.线段速度; }
            if (obj is DJ_Label) { return DJ_Type.标签; }
            return DJ_Type.无;
        }
        /// <summary>
        /// Replaces the stored program rows of TargetProductID with those of SourceProductID while
        /// holding GroupMutex. The mutex is released in finally even when the copy fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CopyTo(long SourceProductID, long TargetProductID)
        {
            try
            {
                GroupMutex.WaitOne();
                List<Dis_row> dis_Rows = Dis_db.Find(SourceProductID);
                // When the source has no rows, the target is left untouched rather than being
                // emptied. If the insert fails, the target's old rows are put back and the failure is
                // passed on.
                if (dis_Rows.Count > 0)
                {
                    // The backup is read before the delete so that the catch below has the old
                    // rows to restore.
                    var backup = Dis_db.Find(TargetProductID);
                    Dis_db.Del(TargetProductID);
                    for (int i = 0; i < dis_Rows.Count; i++)
                    {
                        // The source rows are relabelled in place, so the same row objects are
                        // inserted under the target ID. Example: copying 3 rows from product 5 to
                        // product 8 inserts 3 rows with ProductID 8.
                        dis_Rows[i].ProductID = TargetProductID;
                    }
                    try { Dis_db.AddRange(dis_Rows); }
                    catch (Exception) { Dis_db.Del(TargetProductID); Dis_db.AddRange(backup); throw; }
                }

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                GroupMutex.ReleaseMutex();
            }

        }


        /// <summary>
        /// Reloads DataRow from the database only when the UpDate field or the argument is true.
        /// The rows are looked up by PLC.CurrentID, GroupIndex and UseNum. Only the first row found
        /// is used: its Command bytes are deserialized into a SaveNode, and DataRow is rebuilt from
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Read_db(bool UpDate = false)
        {
            try
            {
                GroupMutex.WaitOne();
                if (this.UpDate | UpDate)
                {

                    List<Dis_row> dis_Rows = Dis_db.Find(PLC.CurrentID, this.GroupIndex, this.UseNum);
                    // With no rows, DataRow keeps its previous contents, yet the flag is still
                    // cleared below.
                    if (dis_Rows.Count > 0)
                    {
                        var v1 = BinarySerializer.Deserialize<SaveNode>(dis_Rows[0].Command);
                        if (v1 != null)
                        {
                            DataRow.FormSaveNode(v1);
                        }
                    }
                    // Clearing the flag makes later calls skip the reload until the flag is set
                    // again or true is passed.
                    this.UpDate = false;
                }
            }
            catch (Exception ex)
            {
                // On failure DataRow is emptied. The flag stays set because the line that clears
                // it was not reached, so the next call tries the reload again.
                DataRow.Nodes.Clear();
            }
            finally
            {
                GroupMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Same reload as the other overload, but it switches UseNum to Num first. UseNum changes
        /// only when a reload happens; without the flag or Update, Num is ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Read_db(byte Num, bool Update = false)
        {
            try
            {
                GroupMutex.WaitOne();
                if (this.UpDate | Update)
                {
                    this.UseNum = Num;
                    List<Dis_row> dis_Rows = Dis_db.Find(PLC.CurrentID, this.GroupIndex, this.UseNum);
                    if (dis_Rows.Count > 0)
                    {
                        var v1 = BinarySerializer.Deserialize<SaveNode>(dis_Rows[0].Command);
                        if (v1 != null)
                        {
                            DataRow.FormSaveNode(v1);
                        }
                    }
                    this.UpDate = false;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Unlike the other overload, a failure here does not clear DataRow. The flag stays
                // set, and the mutex is still released.
                GroupMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Returns the enabled top-level steps of program Num as step objects, in tree order,
        /// without touching DataRow. The program is parsed into a local tree, and a node that
        /// GetObject cannot parse adds a null entry. No rows gives an empty list. Exceptions reach
        /// the caller after the finally block runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<object> GetCommands(byte Num)
        {
            TreeListNode pDataRow = new TreeListNode();
            List<object> obj = new List<object>();
            try
            {
                GroupMutex.WaitOne();


                List<Dis_row> dis_Rows = Dis_db.Find(PLC.CurrentID, this.GroupIndex, Num);
                if (dis_Rows.Count > 0)
                {
                    var v1 = BinarySerializer.Deserialize<SaveNode>(dis_Rows[0].Command);
                    pDataRow.FormSaveNode(v1);
                    for (int i = 0; i < pDataRow.Nodes.Count; i++)
                    {
                        // Disabled nodes are skipped, so list positions do not match node
                        // positions. For example, with nodes A, B (disabled) and C, the list holds
                        // A and C.
                        if (pDataRow.Nodes[i].Enabled)
                        {
                            obj.Add(GetObject(pDataRow.Nodes[i], this));
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The temporary tree is emptied before the mutex is released; an exception is
                // passed on to the caller.
                pDataRow.Nodes.Clear();
                GroupMutex.ReleaseMutex();
            }
            return obj;
        }
        /// <summary>
        /// Loads program Num and returns its top-level node at index Num, so the same number picks
        /// both the record and the position. Example: Num 2 returns the third node when that
        /// program has at least three nodes, and null otherwise. The node comes from a new local
        /// tree, not from DataRow. Missing rows and any exception also give null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeListNode GetNode(ushort Num)
        {

            try
            {
                GroupMutex.WaitOne();

                List<Dis_row> dis_Rows = Dis_db.Find(PLC.CurrentID, this.GroupIndex, Num);
                if (dis_Rows.Count > 0)
                {



                    TreeListNode DataRow = new TreeListNode();
                    var v1 = BinarySerializer.Deserialize<SaveNode>(dis_Rows[0].Command);
                    DataRow.FormSaveNode(v1);
                    if (Num >= 0 && Num < DataRow.Nodes.Count)
                    {
                        return DataRow.Nodes[(int)Num];

                    }
                    return null;

                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                GroupMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Returns false when the PLC is not running. Otherwise it turns ValveEN off, empties
        /// GTC_Obj, refreshes DataRow if the UpDate field is set, and returns the result of Tucode
        /// with FileType.GTC.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GTC_Ex()
        {
            if (!PLC.PLCRun)
            {
                return false;
            }
            ValveEN = false;
            GTC_Obj.Clear();
            Read_db();
            return this.Tucode(FileType.GTC);
        }
        /// <summary>
        /// Starts a dispensing run with the given valve and GTC flags. When PLC.PLCRun is false it
        /// returns false before the flags are stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Run(bool ValveEN,bool GTC_EN)
        {

            if (!PLC.PLCRun)
            {
                return false;
            }
            this.ValveEN = ValveEN;
            this.GTC_EN = GTC_EN;
            // DisPath is created when it is absent; this happens before the program is read and
            // before Tucode is called with FileType.Dis.
            if (!Directory.Exists(DisPath))
            {
                Directory.CreateDirectory(DisPath);
            }
            // Read_db runs with its default argument, so DataRow is reloaded only if the UpDate
            // field is set.
            this.Read_db();
            return this.Tucode(FileType.Dis);

        }
   }
}
