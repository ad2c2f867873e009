/*
 * Converts between tree nodes of dispensing commands and typed DJ_ command objects, and loads or
 * copies stored programs through the shared Dis_db while holding Dis_Mutex. GetObject picks a
 * command class by the node's Name and returns it only if that class's ToObj accepts the node.
 * GetNode and GetType go the other way, by runtime type. Read_db refreshes DataRow from the row
 * matching the current product, GroupIndex and a program number, while GetCommands and GetNode
 * read that row into a separate tree. Run and GTC_Ex first check that the PLC is running, then
 * refresh the data and hand off to SaveFile with a file type.
 */
using GarreTor.MotionEx;
using PLC.Data;
using PLC.DispensingEx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        #region DJ命令转换及数据操作
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetObject(TreeListNode Node, DispensingKuka Dis)
        {
            // Dispatches on the node's Name. A name not listed here, or a null Name, falls through
            // to the null at the end. A ToObj that returns false also gives null, so callers must
            // expect null for nodes that can't be converted.
            switch (Node.Name)
            {
                case "DJ_Init":
                    DJ_Init DJ_Init = new DJ_Init();
                    if (DJ_Init.ToObj(Node))
                        return DJ_Init;
                    else
                        return null;
                case "DJ_SetMoveSelect":
                    DJ_SetMoveSelect DJ_SetMoveSelect = new DJ_SetMoveSelect();
                    // Unlike the other cases, this command's ToObj also receives the owning
                    // DispensingKuka.
                    if (DJ_SetMoveSelect.ToObj(Node, Dis))
                        return DJ_SetMoveSelect;
                    else
                        return null;
                case "DJ_Move":
                    DJ_Move DJ_Move = new DJ_Move();
                    if (DJ_Move.ToObj(Node))
                        return DJ_Move;
                    else
                        return null;
                case "DJ_Start":
                    DJ_Start DJ_Start = new DJ_Start();
                    if (DJ_Start.ToObj(Node))
                        return DJ_Start;
                    else
                        return null;
                case "DJ_End":
                    DJ_End DJ_End = new DJ_End();
                    if (DJ_End.ToObj(Node))
                        return DJ_End;
                    else
                        return null;
                case "DJ_Line":
                    DJ_Line DJ_Line = new DJ_Line();
                    if (DJ_Line.ToObj(Node))
                        return DJ_Line;
                    else
                        return null;
                case "DJ_Lines":
                    DJ_Lines DJ_Lines = new DJ_Lines();
                    if (DJ_Lines.ToObj(Node))
                        return DJ_Lines;
                    else
                        return null;
                case "DJ_Dot":
                    DJ_Dot DJ_Dot = new DJ_Dot();
                    if (DJ_Dot.ToObj(Node))
                        return DJ_Dot;
                    else
                        return null;
                case "DJ_Delay":
                    DJ_Delay DJ_Delay = new DJ_Delay();
                    if (DJ_Delay.ToObj(Node))
                        return DJ_Delay;
                    else
                        return null;
                case "DJ_Actuate":
                    DJ_Actuate DJ_Actuate = new DJ_Actuate();
                    if (DJ_Actuate.ToObj(Node))
                        return DJ_Actuate;
                    else
                        return null;
                case "DJ_Arc_Pass":
                    DJ_Arc_Pass DJ_Arc_Pass = new DJ_Arc_Pass();
                    if (DJ_Arc_Pass.ToObj(Node))
                        return DJ_Arc_Pass;
                    else
                        return null;
                case "DJ_Curve":
                    DJ_Curve DJ_Curve = new DJ_Curve();
                    if (DJ_Curve.ToObj(Node))
                        return DJ_Curve;
                    else
                        return null;
                case "DJ_Array":
                    DJ_Array DJ_Array = new DJ_Array();
                    if (DJ_Array.ToObj(Node))
                        return DJ_Array;
                    else
                        return null;
                case "DJ_ArrayFollow":
                    DJ_ArrayFollow DJ_ArrayFollow = new DJ_ArrayFollow();
                    if (DJ_ArrayFollow.ToObj(Node))
                        return DJ_ArrayFollow;
                    else
                        return null;
                case "DJ_ArrayEnd":
                    DJ_ArrayEnd DJ_ArrayEnd = new DJ_ArrayEnd();
                    if (DJ_ArrayEnd.ToObj(Node))
                        return DJ_ArrayEnd;
                    else
                        return null;
                case "DJ_DotParameter":
                    DJ_DotParameter DJ_DotParameter = new DJ_DotParameter();
                    if (DJ_DotParameter.ToObj(Node))
                        return DJ_DotParameter;
                    else
                        return null;
                case "DJ_BackParameter":
                    DJ_BackParameter DJ_BackParameter = new DJ_BackParameter();
                    if (DJ_BackParameter.ToObj(Node))
                        return DJ_BackParameter;
                    else
                        return null;
                case "DJ_LineSpeed":
                    DJ_LineSpeed DJ_LineSpeed = new DJ_LineSpeed();
                    if (DJ_LineSpeed.ToObj(Node))
                        return DJ_LineSpeed;
                    else
                        return null;
                case "DJ_Label":
                    DJ_Label DJ_Label = new DJ_Label();
                    if (DJ_Label.ToObj(Node))
                        return DJ_Label;
                    else
                        return null;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TreeListNode GetNode(Object obj, DispensingKuka Dis)
        {
            // Tests the runtime type in a fixed order; because "is" also matches derived types, an
            // object of a derived class takes the first branch that matches. Some ToNode calls get
            // the owning instance and some get none. Null or an unlisted type falls through to
            // null.
            if (obj is DJ_Init)
                return (obj as DJ_Init).ToNode(Dis);
            else if (obj is DJ_SetMoveSelect)
                return (obj as DJ_SetMoveSelect).ToNode(Dis);
            else if (obj is DJ_Move)
                return (obj as DJ_Move).ToNode(Dis);
            else if (obj is DJ_Start)
                return (obj as DJ_Start).ToNode(Dis);
            else if (obj is DJ_End)
                return (obj as DJ_End).ToNode();
            else if (obj is DJ_Line)
                return (obj as DJ_Line).ToNode(Dis);
            else if (obj is DJ_Lines)
                return (obj as DJ_Lines).ToNode(Dis);
            else if (obj is DJ_Dot)
                return (obj as DJ_Dot).ToNode(Dis);
            else if (obj is DJ_Delay)
                return (obj as DJ_Delay).ToNode();
            else if (obj is DJ_Actuate)
                return (obj as DJ_Actuate).ToNode(Dis);
            else if (obj is DJ_Arc_Pass)
                return (obj as DJ_Arc_Pass).ToNode(Dis);
            else if (obj is DJ_Curve)
                return (obj as DJ_Curve).ToNode(Dis);
            else if (obj is DJ_Array)
                return (obj as DJ_Array).ToNode(Dis);
            else if (obj is DJ_ArrayFollow)
                return (obj as DJ_ArrayFollow).ToNode();
            else if (obj is DJ_ArrayEnd)
                return (obj as DJ_ArrayEnd).ToNode();
            else if (obj is DJ_DotParameter)
                return (obj as DJ_DotParameter).ToNode();
            else if (obj is DJ_BackParameter)
                return (obj as DJ_BackParameter).ToNode();
            else if (obj is DJ_LineSpeed)
                return (obj as DJ_LineSpeed).ToNode();
            else if (obj is DJ_Label)
                return (obj as DJ_Label).ToNode();
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DJ_Type GetType(Object obj)
        {
            // Uses the same type order as GetNode. Null or an unlisted type gives DJ_Type.无.
            if (obj is DJ_Init)
                return DJ_Type.初始化;
            if (obj is DJ_SetMoveSelect)
                return DJ_Type.移动选择;
            else if (obj is DJ_Move)
                return DJ_Type.移动;
            else if (obj is DJ_Start)
                return DJ_Type.起始点;
            else if (obj is DJ_End)
                return DJ_Type.结束点;
            else if (obj is DJ_Line)
                return DJ_Type.直线;
            else if (obj is DJ_Lines)
                return DJ_Type.多段线;
            else if (obj is DJ_Dot)
                return DJ_Type.点涂;
            else if (obj is DJ_Delay)
                return DJ_Type.延时;
            else if (obj is DJ_Actuate)
                return DJ_Type.驱动;
            else if (obj is DJ_Arc_Pass)
                return DJ_Type.三点圆弧;
            else if (obj is DJ_Curve)
                return DJ_Type.曲线;
            else if (obj is DJ_Array)
                return DJ_Type.阵列;
            else if (obj is DJ_ArrayFollow)
                return DJ_Type.阵列跟随;
            else if (obj is DJ_ArrayEnd)
                return DJ_Type.阵列结束;
            else if (obj is DJ_DotParameter)
                return DJ_Type.点涂参数;
            else if (obj is DJ_BackParameter)
                return DJ_Type.回拉参数;
            else if (obj is DJ_LineSpeed)
                return DJ_Type.线段速度;
            else if (obj is DJ_Label)
                return DJ_Type.标签;
            return DJ_Type.无;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyTo(long SourceProductID, long TargetProductID)
        {
            try
            {
                // Released in finally. This is the same static Dis_Mutex that Read_db, GetCommands
                // and GetNode take, so these database accesses from different threads run one at a
                // time.
                Dis_Mutex.WaitOne();
                var list = Dis_db.Find(SourceProductID);
                // If the source product has no rows, the target's rows are left as they are.
                if (list.Count > 0)
                {
                    // The target rows are deleted first, so they are kept aside and put back if
                    // AddRange fails, and the failure is passed on to the caller.
                    var backup = Dis_db.Find(TargetProductID);
                    Dis_db.Del(TargetProductID);
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Each row found is relabelled with the target ID before insertion. For
                        // example, with source 5 and target 9, every row found under 5 is added
                        // with ProductID 9.
                        list[i].ProductID = TargetProductID;
                    }
                    try
                    {
                        Dis_db.AddRange(list);
                    }
                    catch (Exception)
                    {
                        // Removes whatever AddRange may have written before the backup is
                        // restored, so the target does not end up with a mix of new and old rows.
                        Dis_db.Del(TargetProductID);
                        Dis_db.AddRange(backup);
                        throw;
                    }
                }
            }
            catch (Exception) { throw; }
            finally { Dis_Mutex.ReleaseMutex(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db(bool UpDate = false)
        {
            try
            {
                Dis_Mutex.WaitOne();
                // Reloads only when the instance flag or the argument asks for it; otherwise the
                // call does nothing but take and release the lock.
                if (this.UpDate || UpDate)
                {
                    var list = Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)UseNum);
                    if (list.Count > 0)
                    {
                        // Only the first matching row is used. Its Command bytes are
                        // binary-deserialized into a SaveNode, which is then loaded into DataRow.
                        this.DataRow.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(list[0].Command));
                    }
                    // Cleared even when no row was found. If Find or the deserialization throws,
                    // this line is skipped and the flag stays set, and the empty catch swallows
                    // the error.
                    this.UpDate = false;
                }
            }
            catch (Exception) { }
            finally { Dis_Mutex.ReleaseMutex(); }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db(byte Num, bool Update = false)
        {
            try
            {
                Dis_Mutex.WaitOne();
                if (this.UpDate || Update)
                {
                    // The program number is stored only when a reload is requested, and before the
                    // lookup, so it stays changed even if no row exists or loading fails.
                    this.UseNum = Num;
                    var list = Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)this.UseNum);
                    if (list.Count > 0)
                    {
                        this.DataRow.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(list[0].Command));
                    }
                    this.UpDate = false;
                }
            }
            catch (Exception) { }
            finally { Dis_Mutex.ReleaseMutex(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<object> GetCommands(byte Num)
        {
            // Loads into a new tree rather than DataRow, so DataRow is left as it is and the
            // UpDate flag is neither read nor cleared.
            TreeListNode node = new TreeListNode();
            List<Object> objs = new List<object>();
            try
            {
                Dis_Mutex.WaitOne();
                var list = Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)Num);
                if (list.Count > 0)
                {
                    node.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(list[0].Command));
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        // Disabled nodes are skipped. An enabled node that GetObject can't convert
                        // still adds a null entry, so the list may hold nulls, with one entry for
                        // each enabled node in order.
                        if (node.Nodes[i].Enabled)
                            objs.Add(GetObject(node.Nodes[i], this));
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                node.Nodes.Clear();
                Dis_Mutex.ReleaseMutex();
            }
            // An exception partway through the loop is swallowed, so the caller gets the objects
            // built up to that point rather than an error.
            return objs;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode GetNode(ushort Num)
        {
            try
            {
                Dis_Mutex.WaitOne();
                // Num selects both the stored program row and, below, the child position within
                // that program.
                var list = Dis_db.Find(PLC.Data.PLC.CurrentID, GroupIndex, (int)Num);
                if (list.Count > 0)
                {
                    TreeListNode node = new TreeListNode();
                    node.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(list[0].Command));
                    // For example, with three children, Num 0 to 2 return a node and Num 3 returns
                    // null. Any exception also gives null.
                    if (Num >= 0 && Num < node.Nodes.Count)
                    {
                        return node.Nodes[Num];
                    }
                    return null;
                }
                return null;
            }
            catch (Exception) { return null; }
            finally { Dis_Mutex.ReleaseMutex(); }
        }
        #endregion
        #region 数据及文件生成
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GTC_Ex()
        {
            // Nothing is generated while the PLC is not running; the call then reports false.
            if (!PLC.Data.PLC.PLCRun)
            {
                return false;
            }
            this.ValveEN = false;//对于GTC输出自动关阀
            // Cleared before the data is reread and SaveFile runs, so no vectors from an earlier
            // call remain in GTC_Obj.
            this.GTC_Obj.Clear();
            this.Read_db();//如果更新则重新读取数据
            // The result is SaveFile's success flag for the GTC file type.
            bool isok = SaveFile(FileType.GTC);
            return isok;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Run(bool ValveEN, bool GTC_EN)
        {
            if (!PLC.Data.PLC.PLCRun)
            {
                return false;
            }
            // Stored on the instance before the file is written and left set afterwards. Unlike
            // GTC_Ex, ValveEN here comes from the caller rather than being forced off.
            this.ValveEN = ValveEN;
            this.GTC_EN = GTC_EN;
            // DisPath is used as a prefix by plain string concatenation, so it needs a trailing
            // separator. For example, "out\" gives "out\D.gtc" inside the folder, while "out"
            // gives "outD.gtc" beside it. An exception from the directory or file calls reaches
            // the caller.
            if (!Directory.Exists(DisPath))
                Directory.CreateDirectory(DisPath);
            if (System.IO.File.Exists(DisPath + "D.gtc"))
                System.IO.File.Delete(DisPath + "D.gtc"); // 删除临时生成的GTC
            this.Read_db();//如果更新则重新读取数据
            // Returns false if the PLC check failed; otherwise the result is SaveFile's result for
            // FileType.Dis.
            bool issave = SaveFile(FileType.Dis);
            return issave;
        }
        #endregion
    }
}
