/*
 * Controls one dispensing track group: it pauses and resumes the group together with its glue
 * valve, converts between tree nodes and typed dispensing step objects, and reads and copies
 * stored programs in the database. All database access is serialized through the shared static
 * mutex uMnRJdOq1r, which is always released in a finally block. Run loads the program for the
 * current product from row number 0 via Read_db, copies the origin position and starts a worker
 * thread. Pause stores the valve state in oeqNXjZ3x3 so Resume can restore it. GetObject,
 * GetNode(object) and GetType map the same step kinds by node name or runtime type.
 */
using HelixToolkit.Wpf.SharpDX;
using Garretor.Repository;
using Garretor.VisionandPlc;
using Garretor.VisionCore;
using Garretor.VisionCore.Option;
using PLC.Data;
using PLC.Data.Main;
using PLC.Data.Proc;
using PLC.Data.Vision;
using PLC.Dispensing.Alignment;
using PLC.Dispensing.Main;
using PLC.DispensingEx;
using PLC.VisionAlgorithms;
using PLC.YKM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using YKCat2;

namespace PLC.Dispensing.DisArc
{
    /// <summary>
    /// DispensingArc类，继承自DispensingArcEx，用于控制点胶弧运动
    /// </summary>
    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// 暂停点胶操作，保存当前胶阀状态并暂停轨迹运动
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Pause()
        {
            // 如果不在运动中，直接返回
            if ((this.Busy == false))
            {
                // When no motion is in progress, Pause does nothing and oeqNXjZ3x3 keeps its
                // earlier value. Otherwise the valve state is saved before the valve is switched
                // off, so Resume reopens the valve only if it was open when the pause began.
                return;
            }

            // 保存胶阀当前状态
            this.oeqNXjZ3x3 = this.Valve.Out;

            // 关闭胶阀
            this.Valve.Out = false;

            // 暂停轨迹运动
            YKE_RESULT_CODE z1 = ProCon.YKM_PauseGroup(0, this.GroupIndex);

            // 错误处理
            PLC.Data.PLC.ErrProcess("Pause", z1, true, null);
        }

        /// <summary>
        /// 恢复点胶操作，恢复胶阀状态并继续轨迹运动
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Resume()
        {
            // 如果不在运动中，直接返回
            if ((this.Busy == false))
            {
                // Resume also does nothing when idle. It restores the valve from oeqNXjZ3x3 before
                // restarting the group, so calling it without an earlier Pause applies whatever
                // valve state was last saved.
                return;
            }

            // 恢复胶阀之前的状态
            this.Valve.Out = this.oeqNXjZ3x3;

            // 继续轨迹运动
            YKE_RESULT_CODE z1 = ProCon.YKM_StartGroup(0, this.GroupIndex);

            // 错误处理
            PLC.Data.PLC.ErrProcess("Resume", z1, true, null);
        }
        #region 节点元素转换功能

        /// <summary>
        /// 从TreeListNode节点获取对应的对象
        /// </summary>
        /// <param name="Node">树节点</param>
        /// <param name="Dis">点胶弧实例</param>
        /// <returns>返回从节点解析出的对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetObject(TreeListNode Node, DispensingArc Dis)
        {
            // 根据节点名称判断节点类型并转换
            switch (Node.Name)
            {
                // Each case creates an empty step object and lets its ToObj fill it from the node;
                // a false result gives null. VISION, CALCULATE, AOI and ACTION steps are built
                // without the DispensingArc instance, and the other steps receive Dis.
                case "INIT":
                    // 初始化节点
                    DJ_Init i4 = new DJ_Init();
                    if ((i4.ToObj(Node, Dis) == true))
                    {
                        return i4;
                    }

                    return null;

                case "RUNWAY":
                    // 跑道节点
                    DJ_Runway i1 = new DJ_Runway();
                    if ((i1.ToObj(Node, Dis) == true))
                    {
                        return i1;
                    }

                    return null;

                case "CIRCULAR":
                    // 圆轨迹节点
                    DJ_Circular i3 = new DJ_Circular();
                    if ((i3.ToObj(Node, Dis) == true))
                    {
                        return i3;
                    }

                    return null;

                case "ALTIMETRY":
                    // 高度测量节点
                    DJ_Altimetry i9 = new DJ_Altimetry();
                    if ((i9.ToObj(Node, Dis) == true))
                    {
                        return i9;
                    }

                    return null;

                case "VISION":
                    // 视觉节点
                    DJ_Vision i7 = new DJ_Vision();
                    if ((i7.ToObj(Node) == true))
                    {
                        return i7;
                    }

                    return null;

                case "CALCULATE":
                    // 计算节点
                    DJ_Calculate i12 = new DJ_Calculate();
                    if ((i12.ToObj(Node) == true))
                    {
                        return i12;
                    }

                    return null;

                case "AOI":
                    // AOI节点
                    DJ_AOI i29 = new DJ_AOI();
                    if ((i29.ToObj(Node) == true))
                    {
                        return i29;
                    }

                    return null;
                case "ACTION":
                    // 动作节点
                    DJ_Action i0 = new DJ_Action();
                    if ((i0.ToObj(Node) == true))
                    {
                        return i0;
                    }

                    return null;

                case "SETMSEL":
                    // 设置移动选择节点
                    DJ_SetMoveSelect i6 = new DJ_SetMoveSelect();
                    if ((i6.ToObj(Node, Dis) == true))
                    {
                        return i6;
                    }

                    return null;
            }

            // A node name not listed above also gives null. GetCommands adds such a null to its
            // result list as it stands.
            return null;
        }
            #endregion

        #region 节点转对象

        /// <summary>
        /// 从对象转换为树节点
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="Dis">点胶弧实例</param>
        /// <returns>返回转换后的树节点</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TreeListNode GetNode(object obj, DispensingArc Dis)
        {
            // 根据对象类型转换为相应的树节点
            if (obj is DJ_Init)
            {
                // This reverses GetObject: the runtime type picks the matching ToNode, and only
                // DJ_Calculate builds its node without the instance. A null object or an unlisted
                // type returns null.
                return ((DJ_Init)(obj)).ToNode(Dis);
            }

            if (obj is DJ_SetMoveSelect)
            {
                return ((DJ_SetMoveSelect)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Runway)
            {
                return ((DJ_Runway)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Circular)
            {
                return ((DJ_Circular)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Altimetry)
            {
                return ((DJ_Altimetry)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Vision)
            {
                return ((DJ_Vision)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Calculate)
            {
                return ((DJ_Calculate)(obj)).ToNode();
            }

            if (obj is DJ_AOI)
            {
                return ((DJ_AOI)(obj)).ToNode(Dis);
            }

            if (obj is DJ_Action)
            {
                return ((DJ_Action)(obj)).ToNode(Dis);
            }

            return null;
        }
            #endregion

        #region 获取类型

        /// <summary>
        /// 获取对象类型
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>返回对象类型</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DJ_Type GetType(object obj)
        {
            // 根据对象类型返回相应的类型枚举值
            if (obj is DJ_Init)
            {
                // Each step type maps to its own DJ_Type value. A null argument fails every is
                // test and, like any unlisted type, returns DJ_None.
                return DJ_Type.DJ_Init;
            }

            if (obj is DJ_SetMoveSelect)
            {
                return DJ_Type.DJ_SetMoveSelect;
            }

            if (obj is DJ_Circular)
            {
                return DJ_Type.DJ_Circular;
            }

            if (obj is DJ_Runway)
            {
                return DJ_Type.DJ_Runway;
            }

            if (obj is DJ_Vision)
            {
                return DJ_Type.DJ_Vision;
            }

            if (obj is DJ_Calculate)
            {
                return DJ_Type.DJ_Calculate;
            }

            if (obj is DJ_AOI)
            {
                return DJ_Type.DJ_AOI;
            }

            if (obj is DJ_Altimetry)
            {
                return DJ_Type.DJ_Altimetry;
            }

            if (obj is DJ_Action)
            {
                return DJ_Type.DJ_Action;
            }

            return DJ_Type.DJ_None;
        }
        #endregion

        #region 数据库读写
        /// <summary>
        /// 复制产品ID对应的数据
        /// </summary>
        /// <param name="SourceProductID">源产品ID</param>
        /// <param name="TargetProductID">目标产品ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyTo(long SourceProductID, long TargetProductID)
        {
            // Copying replaces the target product's rows, but the target is deleted only when the
            // source has at least one row, so an empty source leaves the target untouched.
            // Example: source 5 with three rows and target 7 with two rows ends with target 7
            // holding those three rows, each relabelled 7.
            try
            {
                // 获取互斥锁
                DispensingArc.uMnRJdOq1r.WaitOne();

                // 查找源产品ID对应的数据库记录
                List<Dis_row> w5 = DispensingArc.Dis_db.Find(SourceProductID);

                // 如果找到记录
                if ((w5.Count > 0))
                {
                    // 删除目标产品ID对应的记录
                    DispensingArc.Dis_db.Del(TargetProductID);

                    // 修改找到的记录中的产品ID
                    for (int i10 = 0; (i10 < w5.Count); i10 = (i10 + 1))
                    {
                        // The rows returned by Find are relabelled in place and then added under
                        // the target ID. Their other fields go in as Find returned them.
                        w5[i10].ProductID = TargetProductID;
                    }

                    // 将修改后的记录添加到数据库
                    DispensingArc.Dis_db.AddRange(w5);
                }
            }
            catch (Exception)
            {
                // The error is passed on to the caller, and the finally block still releases the
                // mutex.
                throw;
            }
            finally
            {
                // 释放互斥锁
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        /// <summary>
        /// 从数据库读取数据
        /// </summary>
        /// <param name="UpDate">是否强制更新</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read_db(bool UpDate = false)
        {
            // The program is reloaded only when base.UpDate is set or the caller forces it. An
            // exception is swallowed before base.UpDate is cleared, so a set flag stays set after
            // a failed load, and Run checks that flag to refuse starting. If no row exists, the
            // flag is still cleared and DataRow keeps its previous tree.
            try
            {
                // 获取互斥锁
                DispensingArc.uMnRJdOq1r.WaitOne();

                // 如果数据已更新标志为true或指定了强制更新
                if ((base.UpDate || UpDate))
                {
                    // 從數據庫查找當前產品和軌跡組的數據
                    List<Dis_row> w5 = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, 0);

                    // 如果找到记录
                    if ((w5.Count > 0))
                    {
                        // FormSaveNode将节点保存到树结构中
                        this.DataRow.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(w5[0].Command));
                    }

                    // 重置更新标志
                    base.UpDate = false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // 释放互斥锁
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }

        /// <summary>
        /// 获取指定编号的命令列表
        /// </summary>
        /// <param name="Num">编号</param>
        /// <returns>返回命令列表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<object> GetCommands(byte Num)
        {
            // w1 is a temporary tree used only to unpack the stored command. Its nodes are cleared
            // in finally after the step objects have been built.
            TreeListNode w1 = new TreeListNode();
            // The result keeps the order of the enabled nodes. Only the direct children of the
            // unpacked root are passed to GetObject, and disabled ones are skipped.
            List<Object> w0 = new List<object>();

            // Row number Num selects which stored command list is read, while Read_db and
            // GetNode(ushort) use row number 0. Unlike Read_db, errors here are rethrown to the
            // caller once the mutex has been released.
            try
            {
                // 获取互斥锁
                DispensingArc.uMnRJdOq1r.WaitOne();

                // 從數據庫中查找特定產品ID、軌跡組和編號的命令
                List<Dis_row> w5 = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, Num);

                // 如果找到记录
                if ((w5.Count > 0))
                {
                    // 将数据库命令转换为树节点结构
                    w1.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(w5[0].Command));

                    // 遍历所有启用的节点，转换为对象并添加到结果列表
                    for (int i10 = 0; (i10 < w1.Nodes.Count); i10 = (i10 + 1))
                    {
                        if ((w1.Nodes[i10].Enabled == true))
                        {
                            // This instance is passed as Dis, so steps whose ToObj takes it are
                            // built against this group.
                            w0.Add(DispensingArc.GetObject(w1.Nodes[i10], this));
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
                // 清空节点列表并释放互斥锁
                w1.Nodes.Clear();
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }

            // When no row is found, the result is an empty list, never null.
            return w0;
        }

        /// <summary>
        /// 获取指定索引的节点
        /// </summary>
        /// <param name="Index">索引</param>
        /// <returns>返回树节点</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeListNode GetNode(ushort Index)
        {
            // The node comes from a fresh deserialization of the stored row on every call, not
            // from DataRow. It therefore reflects the database even when DataRow has not been
            // reloaded.
            try
            {
                // 获取互斥锁
                DispensingArc.uMnRJdOq1r.WaitOne();

                // 從數據庫中查找特定產品ID、軌跡組和編號的命令
                List<Dis_row> w5 = DispensingArc.Dis_db.Find(PLC.Data.PLC.CurrentID, this.GroupIndex, 0);

                // 如果找到记录
                if ((w5.Count > 0))
                {
                    // 将数据库命令转换为树节点结构
                    TreeListNode w6 = new TreeListNode();
                    w6.FormSaveNode(SerializerTool.BinarySerializer.Deserialize<SaveNode>(w5[0].Command));

                    // 返回指定索引的节点
                    if (((
                                (Index >= 0) 
                                && (Index < w6.Nodes.Count))))
                    {
                        // Index is the position of the node in the program, which is kept at
                        // row number 0 as Read_db reads it. The check Index >= 0 is always true
                        // for ushort.
                        return w6.Nodes[Index];
                    }

                    // An index at or beyond the node count returns null. A missing row and any
                    // exception also return null.
                    return null;
                }

                return null;
            }
            catch (Exception)
            {
                // Lookup or deserialization errors become null, so callers cannot tell a failure
                // from a missing node.
                return null;
            }
            finally
            {
                // 释放互斥锁
                DispensingArc.uMnRJdOq1r.ReleaseMutex();
            }
        }
        #endregion

        #region Repetitions功能
        /// <summary>
        /// 重置当前标记
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetCurMark()
        {
            // 如果不在运动中，重置当前标记
            if ((this.Busy == false))
            {
                // The mark is reset only while idle. A call during a run is ignored and CurMark
                // keeps its value.
                this.CurMark = -1;
            }
        }
        #endregion

        #region 运行方法

        /// <summary>
        /// 执行点胶弧运动
        /// </summary>
        /// <returns>执行是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool Run()
        {
            // 检查是否可以运行，如果不在运行中则返回false
            if (PLC.Data.PLC.PLCRun == false)
            {
                // Nothing starts unless the PLC is in run mode. False also covers a busy group, a
                // failed program load and a worker thread that is still alive.
                return false;
            }

            // 如果当前不在忙碌状态
            if ((this.Busy == false))
            {
                // 读取数据库中的点胶程序
                this.Read_db(false);

                // The stored program was not loaded, so nothing is started.
                if (base.UpDate)
                {
                    return false;
                }

                // 更新当前位置信息
                this.XN9R3Mlo98.X = this.OriginPos->X;
                this.XN9R3Mlo98.Y = this.OriginPos->Y;
                this.XN9R3Mlo98.Z = this.OriginPos->Z;
                this.XN9R3Mlo98.C = this.OriginPos->C;

                // 如果工作线程不在运行
                if ((this.iK7N4J2buK.IsAlive == false))
                {
                    // 启动工作线程
                    YK_Controler.DisBase.Bit_Base[this.GroupIndex].Busy = true;
                    // A finished Thread cannot be started again, so a new one running Xb7RePMEti
                    // replaces it. The field must already hold a Thread when Run is first called,
                    // because IsAlive is read before any assignment. This group's Busy bit in
                    // Bit_Base is set just before the thread is created.
                    this.iK7N4J2buK = new Thread(this.Xb7RePMEti);
                    this.iK7N4J2buK.Start();
                }
                else
                {
                    // A worker still alive from an earlier run makes Run return false without
                    // calling TcJRd9I0ae or setting S[0]. XN9R3Mlo98 has already been overwritten
                    // with the X, Y, Z and C values read through OriginPos.
                    return false;
                }

                // TcJRd9I0ae runs on the calling thread after the worker has been started.
                this.TcJRd9I0ae();

                this.S[0] = true;
                // True is returned only on this path: the program loaded, a new worker started and
                // S[0] set.
                return true;
            }

            // A call while busy returns false without reloading the program or copying the origin.
            return false;
        }
        #endregion
    }
}
