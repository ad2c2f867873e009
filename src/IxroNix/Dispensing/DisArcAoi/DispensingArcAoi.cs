/*
 * Runs a programmed sequence of vision, AOI, line-AOI, height-probe and coordinate-calculation
 * commands on one axis group of a motion controller. It also converts those commands to and from
 * editable tree nodes stored per product in a database. Run loads the current product's tree into
 * DataRow and starts a worker thread. That thread's DisProcess loop turns each enabled node into a
 * command struct and moves through a sequence driven by the S flags. Motion commands queue
 * buffered moves with Conti_Line and BufDelay and then block in Execute, while camera, AOI and
 * height results are collected in later passes and written into CCD_Pos_List. The controller's
 * per-group Busy bit is the shared stop signal: any failing step clears it, after which the loop
 * stops the group and raises DisComplete with ALM_Code.
 */
using Net3dBool;
using PLC.Viewport.Main;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Data.SerializerTool;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using YKCat2;

namespace IxroNix.Dispensing.DisArcAoi
{
    using PLC = IxroNix.Data.PLC;
    using DisState = IxroNix.Dispensing.Dis.Dispensing.State;
    using Calculate = IxroNix.Data.Main.Calculate;
    using OperationType = IxroNix.Dispensing.MyTreeListView.OperationType;

    public class DispensingArcAoi : DispensingArcAoiEx
    {
        /// <summary>
        /// Program table shared by every instance and by the static CopyTo. Per-group reads pass
        /// the product ID, GroupIndex and a record number as keys, while CopyTo works on every
        /// record of a product.
        /// </summary>
        public static Dis_db Dis_db = new Dis_db("DisArcAoi_DB", 1);
        public static List<DispensingArcAoi> Dis = new List<DispensingArcAoi>();
        /// <summary>
        /// The constructor replaces this field with a named system mutex for its group. Every
        /// database method here waits on it and releases it in a finally block, so a call that
        /// skips the release would block every later reader.
        /// </summary>
        internal static Mutex DbMutex = new Mutex();
        public DisArcAoiTreeListView TreeView;
        public event PathChangeEventHandler PathChange;
        public event MoveOffsetChangeEventHandler MoveOffsetChange;
        public event GetAltimetryEventHandler GetAltimetry;
        public event DisStartEventHandler DisStart;
        public event DisCompleteEventHandler DisComplete;
        public event MarkChangeEventHandler MarkChange;
        public event LineAoiStartEventHandler LineAoiStart;
        public event LineAoiEndEventHandler LineAoiEnd;
        public event LineAoiRunStartEventHandler LineAoiRunStart;
        public event LineAoiRunCompleteEventHandler LineAoiRunComplete;
        /// <summary>
        /// Lets other code in the assembly tell PathChange subscribers that the program changed;
        /// with no subscriber nothing happens.
        /// </summary>
        internal void RefreshProgram() { PathChange?.Invoke(this); }
        void MoveOffsetChangeFunc() { MoveOffsetChange?.Invoke(this); }
        /// <summary>
        /// Unlike the other raisers, this one requires a subscriber: with none it throws, and
        /// inside DisProcess that exception ends the run with 运行中断. With several subscribers the
        /// value stored is the last handler's return value, as with any multicast delegate.
        /// </summary>
        void GetAltimetryFunc(double Angle, double Tolerance)
        {
            if (GetAltimetry == null) { throw new ArgumentException("未注册获取高度函数"); }
            Altimetry = GetAltimetry(this, Angle, Tolerance);
        }
        void DisStartFunc() { DisStart?.Invoke(this); }
        void DisCompleteFunc(DJ_ALM a) { DisComplete?.Invoke(this, a); }
        void MarkChangeFunc() { MarkChange?.Invoke(this, _CurMark); }
        public My_Default DefaultValue;
        public string CalibrationPath => Base.AppDataPath + @"CalibrationData\" + GroupIndex.ToString();
        /// <summary>
        /// -1 stands for no current mark; CloseFunc sets it back to -1 whenever the group is idle.
        /// </summary>
        int _CurMark = -1;
        public int CurMark { 
            get => _CurMark;
            set { 
                // The comparison goes through the property, so assigning the value already held
                // raises no MarkChange: setting 3 twice in a row fires the event once.
                if (CurMark != value) 
                {
                    _CurMark = value;
                    MarkChangeFunc();
                }
            }
        }
        public string Name = "";
        /// <summary>
        /// Read only in the 手动确认 branch of DisProcess: when true, a confirmed image with results
        /// sets the AOI flag back to 执行 so the AOI work runs again instead of finishing.
        /// </summary>
        public bool IsRetry = false;
        public bool ImportEn = false;
        /// <summary>
        /// When false, DisProcess keeps whatever Continue_Obj already holds instead of rebuilding
        /// it from DataRow, and throws only if that list is empty.
        /// </summary>
        public bool Obj_UpdateEN = true;
        public List<int> FollowDis = new List<int>();
        public string Remarks = "";
        /// <summary>
        /// Indexed both by DJ_AOI.Num and by CurAOI. Each item's Flag is the handshake polled by
        /// the S[5] step, its Data holds the parameters loaded by DJ_AOI.Run, and its Work delegate
        /// is invoked while the flag is in no other handled state.
        /// </summary>
        public List<Work_Class> AOI = new List<Work_Class>();
        /// <summary>
        /// Only touched here by DJ_Init.Run, which resets every item's Flag to 无效 at the start of a
        /// program.
        /// </summary>
        public List<Work_Class> Action = new List<Work_Class>();
        public bool Man_AxisX_Negate = false;
        public bool Man_AxisY_Negate = false;
        /// <summary>
        /// Passed as the upper and lower editing bounds of the X, Y, Z and A child nodes built by
        /// the ToNode methods. A_Min is left at its default of 0.
        /// </summary>
        public double X_Max = 8, X_Min = -8, Y_Max = 8, Y_Min = -8, Z_Max = 1, Z_Min = -1, A_Max = 15, A_Min;
        double _MaxSpeed = 500;
        /// <summary>
        /// The setter ignores values below 10, so assigning 5 leaves the previous value (500 at
        /// start). DJ_Init.Init copies this into each new init command, and its ToNode uses it as
        /// the upper bound of that command's MaxSpeed.
        /// </summary>
        public double MaxSpeed { 
            get => _MaxSpeed; 
            set { if (value >= 10) { _MaxSpeed = value; } } 
        }
        public IxroNix.Data.Main.BaseStructure.XYZPosition OriginOffset;
        /// <summary>
        /// Command objects for the running program. When DisProcess rebuilds it, the list holds one
        /// entry per top-level node of DataRow, with null for disabled nodes. Position Num in this
        /// list is therefore the node position, and the stepping loop depends on that.
        /// </summary>
        public List<object> Continue_Obj = new List<object>();
        /// <summary>
        /// Captured from OriginPos by each Run and added to every target in Conti_Line. A change to
        /// OriginPos during a run takes effect only at the next Run.
        /// </summary>
        internal XYZCPosition RunOrigin;
        /// <summary>
        /// Step flags of DisProcess. Run sets S[0] to request a start, and the end of DisProcess
        /// clears the whole array. Entries 0, 1, 2, 3 and 5 are read by the loop.
        /// </summary>
        public readonly bool[] S = new bool[15];
        public DJ_Init DJINIT;
        public DJ_LineAOI DJLineAOI;
        public DJ_Position StartDot;
        /// <summary>
        /// Scratch target shared by the command structs. Each Run overwrites its position, speed
        /// and angles before queuing a move. DJ_LineAOI.Run relies on it still holding the last
        /// edge point when it computes the final lift.
        /// </summary>
        internal DJ_Position CurDot;
        int SavePos;
        internal readonly List<TreeListNode> UndoNodes = new List<TreeListNode>();
        internal readonly List<TreeListNode> RedoNodes = new List<TreeListNode>();
        /// <summary>
        /// Index into AOI of the item being inspected. DJ_Init.Run sets it to -1, DJ_AOI.Run to its
        /// Num and DJ_LineAOI.Run to its loop counter. The AOI branches of DisProcess index AOI
        /// with it, so an AOI or line-AOI command has to have run first.
        /// </summary>
        int CurAOI;
        /// <summary>
        /// Trigger number copied from the pending vision or AOI command in S[2] and passed to the
        /// camera trigger and to the AOI Work delegate.
        /// </summary>
        int T_Num;
        /// <summary>
        /// AOI number taken from the pending DJ_AOI command and used to pick the AOI item passed to
        /// Work.
        /// </summary>
        int CurNum;
        /// <summary>
        /// Replaced by a new thread on each start, because a finished Thread cannot be started
        /// again. The thread built in the constructor is never started, so Busy reads false until
        /// the first Run.
        /// </summary>
        private Thread RunThread;
        /// <summary>
        /// Root whose direct children are the top-level commands in program order. Read_db clears
        /// and refills it, and DisProcess converts its children.
        /// </summary>
        public TreeListNode DataRow = new TreeListNode();
        /// <summary>
        /// Three entry names per language, with the same six languages in the same order as the
        /// other Messages tables in this class.
        /// </summary>
        public Messages MoveOffsetMessages = new Messages(new string[] { "状态栏", "图像采集位置", "碰高" }, new string[] { "Status Bar", "Capture Location", "Collision Height" }, new string[] { "状態バー", "取り込みの位置", "固定された位置" }, new string[] { "상태 표시줄", "캡처 위치", "충돌 높이" }, new string[] { "Thanh trạng thái", "Hình ảnh Capture thu thập vị trí", "Vị trí cố định" }, new string[] { "状态栏", "图像采集位置", "固定位置" });
        public static string[] LightSelectStr = new string[] { "开启", "关闭", "仅背光" };
        public static string[] LightSelectStrE = new string[] { "On", "Off", "Backlight only" };
        public static string[] LightSelectStrJ = new string[] { "起動", "オフ", "単背光" };
        public static string[] LightSelectStrK = new string[] { "열기", "닫기", "배광만" };
        public static string[] LightSelectStrV = new string[] { "Mở", "Đóng", "Chỉ có ngược sáng" };
        public static string[] LightSelectStrT = new string[] { "开启", "关闭", "仅背光" };
        /// <summary>
        /// Display names for the LightSelect choices, handed to the tree nodes of vision and AOI
        /// commands as their pick list.
        /// </summary>
        public static Messages LightSelectMessages = new Messages(LightSelectStr, LightSelectStrE, LightSelectStrJ, LightSelectStrK, LightSelectStrV, LightSelectStrT);
        /// <summary>
        /// Localized display names only. Tree nodes are keyed by the internal English constants
        /// below, so only those take part in matching stored nodes.
        /// </summary>
        const string CmdStr1 = "初始化", CmdStr2 = "视觉拍照", CmdStr3 = "AOI", CmdStr4 = "碰高", CmdStr5 = "机械坐标计算", CmdStr6 = "直线AOI";
        /// <summary>
        /// The node Name of each command. ToNode writes these and GetObject, ToObj and the switch
        /// match on them, so a value changed on one side stops nodes built by the other side from
        /// being recognized.
        /// </summary>
        internal const string CmdStrE1 = "Initialize", CmdStrE2 = "Visual Photography", CmdStrE3 = "AOI", CmdStrE4 = "Collision Height", CmdStrE5 = "Mechanical Coordinate Calculation", CmdStrE6 = "LineAOI";
        const string CmdStrJ1 = "初期化", CmdStrJ2 = "視覚写真", CmdStrJ3 = "AOI", CmdStrJ4 = "衝突高", CmdStrJ5 = "機械座標計算", CmdStrJ6 = "直線AOI";
        const string CmdStrK1 = "초기화", CmdStrK2 = "시각 사진", CmdStrK3 = "AOI", CmdStrK4 = "충돌 높이", CmdStrK5 = "기계 좌표 계산", CmdStrK6 = "직선AOI";
        const string CmdStrV1 = "Khởi tạo", CmdStrV2 = "Nhiếp ảnh thị giác", CmdStrV3 = "AOI", CmdStrV4 = "Đánh va chạm", CmdStrV5 = "Tính toán tọa độ cơ khí", CmdStrV6 = "Đường thẳng AOI";
        const string CmdStrT1 = "初始化", CmdStrT2 = "视觉拍照", CmdStrT3 = "AOI", CmdStrT4 = "碰高", CmdStrT5 = "机械坐标计算", CmdStrT6 = "直线AOI";
        /// <summary>
        /// Index i in every CmdStr array is the same command: 0 init, 1 vision, 2 AOI, 3 height, 4
        /// calculation, 5 line AOI. The node texts read CmdMessages.String at these indexes.
        /// </summary>
        public static string[] CmdStr = new string[] { CmdStr1, CmdStr2, CmdStr3, CmdStr4, CmdStr5, CmdStr6 };
        public static string[] CmdStrE = new string[] { CmdStrE1, CmdStrE2, CmdStrE3, CmdStrE4, CmdStrE5, CmdStrE6 };
        public static string[] CmdStrJ = new string[] { CmdStrJ1, CmdStrJ2, CmdStrJ3, CmdStrJ4, CmdStrJ5, CmdStrJ6 };
        public static string[] CmdStrK = new string[] { CmdStrK1, CmdStrK2, CmdStrK3, CmdStrK4, CmdStrK5, CmdStrK6 };
        public static string[] CmdStrV = new string[] { CmdStrV1, CmdStrV2, CmdStrV3, CmdStrV4, CmdStrV5, CmdStrV6 };
        public static string[] CmdStrT = new string[] { CmdStrT1, CmdStrT2, CmdStrT3, CmdStrT4, CmdStrT5, CmdStrT6 };
        public static Messages CmdMessages = new Messages(CmdStr, CmdStrE, CmdStrJ, CmdStrK, CmdStrV, CmdStrT);
        /// <summary>
        /// Copy of MoveOffset entry 1 taken at construction. The height and line-AOI commands later
        /// select MoveOffset entry 1 too.
        /// </summary>
        private XYZPosition AltimetryOffset;

        /// <summary>
        /// Called with the process name for the base class. GroupIndex, MoveOffset and the axes
        /// used here come from that base.
        /// </summary>
        public DispensingArcAoi(string ProcessName) : base(ProcessName)
        {
            RunThread = new Thread(DisProcess);
            // The mutex name includes GroupIndex. An existing mutex is opened, otherwise one is
            // created without initial ownership, and either way it is stored in the static
            // DbMutex.
            if (!System.Threading.Mutex.TryOpenExisting("DispensingArcAoi_Mutex" + GroupIndex.ToString(), out DbMutex))
            {
                DbMutex = new Mutex(false, "DispensingArcAoi_Mutex" + GroupIndex.ToString());
            }
            // SaveWorkFunc writes CCD_Pos_List to file whenever Base raises SaveWork, and WorkEx1
            // is run on every PLC.Work event to pick up start requests.
            Base.SaveWork += SaveWorkFunc;
            PLC.Work += WorkEx1;
            AltimetryOffset.X = MoveOffset.X[1];
            AltimetryOffset.Y = MoveOffset.Y[1];
            AltimetryOffset.Z = MoveOffset.Z[1];
            // Stays true until Read_db completes without an exception.
            UpDate = true;
        }
        void SaveWorkFunc()
        {
            CCD_Pos_List.WriteFile();
        }
        /// <summary>
        /// True while the worker thread is alive or while the controller's Busy bit for this group
        /// is set, so a run that has cleared the bit still reads Busy until the thread exits.
        /// </summary>
        public bool Busy { 
            get { if (RunThread == null) { return false; } return RunThread.IsAlive || YK_Controler.DisBase.Bit_Base[GroupIndex].Busy; }
            set {
                // Only assigning false has an effect, and only while a run is active. It clears
                // the group's Busy and RunEn bits, which makes the DisProcess loop exit on its
                // next check, and halts the axis group with the dec7 deceleration mode.
                if (value == false && RunThread != null && (RunThread.IsAlive || YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)) 
                {
                    YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                    YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn = false;
                    var a = ProCon.YKM_StopGroup(0, GroupIndex, YKE_STOP_DEC.dec7);
                    PLC.ErrProcess("轴组停止", a);
                }
            }
        }
        /// <summary>
        /// Reads the entry Num places after this group, so GroupIndex 2 with Num 1 reads entry 3.
        /// </summary>
        public bool ValveEN(int Num) { return YK_Controler.DisBase.Bit_Base[GroupIndex + Num].ValveEN;}
        public bool VisionMan { get { return YK_Controler.DisBase.Bit_Base[GroupIndex].VisionMan; } }
        /// <summary>
        /// Returns the enum's member names in declaration order as a new array.
        /// </summary>
        static string[] GetEnumNames<TEnum>()
        {
            List<string> Names = new List<string>();
            foreach (string EnumName in Enum.GetNames(typeof(TEnum)))
            {
                Names.Add(EnumName);
            }
            return Names.ToArray();
        }
        /// <summary>
        /// No-op when idle; otherwise clears Busy through the setter, which stops the axis group.
        /// DisProcess calls this itself after its loop, so the group is halted at the end of every
        /// run.
        /// </summary>
        public void Stop()
        {
            if (!Busy) { return; }
            Busy = false;
        }
        /// <summary>
        /// Chooses the command struct by the node's internal name and fills it with ToObj. It
        /// returns null both for an unknown name and when ToObj rejects the node, for example a
        /// command node with no children. Init, AOI and line AOI also take Dis, because their
        /// defaults or lookups read this instance.
        /// </summary>
        public static object GetObject(TreeListNode Node, DispensingArcAoi Dis)
        {
            switch (Node.Name)
            {
                case CmdStrE1:
                    DJ_Init DJ_Init = new DJ_Init();
                    if (DJ_Init.ToObj(Node, Dis)) { return DJ_Init; }
                    else { return null; }
                case CmdStrE2:
                    DJ_Vision DJ_Vision = new DJ_Vision();
                    if (DJ_Vision.ToObj(Node)) { return DJ_Vision; }
                    else { return null; }
                case CmdStrE3:
                    DJ_AOI DJ_AOI = new DJ_AOI();
                    if (DJ_AOI.ToObj(Node, Dis)) { return DJ_AOI; }
                    else { return null; }
                case CmdStrE4:
                    DJ_Altimetry DJ_Altimetry = new DJ_Altimetry();
                    if (DJ_Altimetry.ToObj(Node)) { return DJ_Altimetry; }
                    else { return null; }
                case CmdStrE5:
                    DJ_Calculate DJ_Calculate = new DJ_Calculate();
                    if (DJ_Calculate.ToObj(Node)) { return DJ_Calculate; }
                    else { return null; }
                case CmdStrE6:
                    DJ_LineAOI DJ_LineAOI = new DJ_LineAOI();
                    if (DJ_LineAOI.ToObj(Node, Dis)) { return DJ_LineAOI; }
                    else { return null; }
            }
            return null;
        }
        /// <summary>
        /// Inverse of GetObject. DJ_Calculate.ToNode needs no instance because its only field has
        /// fixed bounds. Any other object gives null.
        /// </summary>
        public static TreeListNode GetNode(object obj, DispensingArcAoi Dis)
        {
            if (obj is DJ_Init) { return ((DJ_Init)obj).ToNode(Dis); }
            if (obj is DJ_Vision) { return ((DJ_Vision)obj).ToNode(Dis); }
            if (obj is DJ_AOI) { return ((DJ_AOI)obj).ToNode(Dis); }
            if (obj is DJ_Altimetry) { return ((DJ_Altimetry)obj).ToNode(Dis); }
            if (obj is DJ_Calculate) { return ((DJ_Calculate)obj).ToNode(); }
            if (obj is DJ_LineAOI) { return ((DJ_LineAOI)obj).ToNode(Dis); }
            return null;
        }
        /// <summary>
        /// Static overload taking the object to classify. For anything that is not one of the six
        /// command structs it returns the value -1 cast to DJ_Type, which matches no named member,
        /// so callers must check for it.
        /// </summary>
        public static DispensingArcAoiEx.DJ_Type GetType(object obj)
        {
            if (obj is DJ_Init) { return DispensingArcAoiEx.DJ_Type.Init; }
            if (obj is DJ_Vision) { return DispensingArcAoiEx.DJ_Type.Vision; }
            if (obj is DJ_AOI) { return DispensingArcAoiEx.DJ_Type.AOI; }
            if (obj is DJ_Altimetry) { return DispensingArcAoiEx.DJ_Type.Altimetry; }
            if (obj is DJ_Calculate) { return DispensingArcAoiEx.DJ_Type.Calculate; }
            if (obj is DJ_LineAOI) { return DispensingArcAoiEx.DJ_Type.LineAOI; }
            return (DispensingArcAoiEx.DJ_Type)(-1);
        }
        /// <summary>
        /// Replaces every record of the target product with copies of the source's records, but
        /// only if the source has at least one. If the insert fails, the target's old records are
        /// put back and the error is passed on.
        /// </summary>
        public static void CopyTo(long SourceProductID, long TargetProductID)
        {
            try
            {
                DbMutex.WaitOne();
                List<Dis_row> RList = Dis_db.Find(SourceProductID);
                if (RList.Count > 0)
                {
                    List<Dis_row> OldRows = Dis_db.Find(TargetProductID);
                    Dis_db.Del(TargetProductID);
                    // The found source rows are given the target ProductID before AddRange, so the
                    // insert reuses those row objects under the new key.
                    foreach (Dis_row r in RList) { r.ProductID = TargetProductID; }
                    try { Dis_db.AddRange(RList); }
                    catch (Exception) { Dis_db.Del(TargetProductID); Dis_db.AddRange(OldRows); throw; }
                }
            }
            finally { DbMutex.ReleaseMutex(); }
        }
        /// <summary>
        /// Loads the command tree for the current product into DataRow under the database mutex.
        /// DataRow is emptied first and errors are ignored, so a missing or unreadable record
        /// leaves it empty.
        /// </summary>
        public void Read_db()
        {
            try
            {
                DbMutex.WaitOne();
                DataRow.Nodes.Clear();
                // The third key here is UseNum, while GetCommands always reads record 0. Only the
                // first matching row is deserialized.
                List<Dis_row> RList = Dis_db.Find(PLC.CurrentID, GroupIndex, UseNum);
                if (RList.Count > 0) { DataRow.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(RList[0].Command)); }
                // Cleared only when no exception occurs. A failed read leaves UpDate as it was,
                // with DataRow already emptied.
                UpDate = false;
            }
            catch (Exception) { }
            finally { DbMutex.ReleaseMutex(); }
        }
        /// <summary>
        /// Reads the command list for the current product and group from record 0. Enabled nodes
        /// only are converted, so unlike DisProcess the indexes do not match node positions. A
        /// nonexistent record gives an empty list; a database error is passed on.
        /// </summary>
        public List<object> GetCommands()
        {
            // Local DataRow and Continue_Obj shadow the fields of the same names, so reading
            // commands here never disturbs the program a running DisProcess is using.
            TreeListNode DataRow = new TreeListNode();
            List<object> Continue_Obj = new List<object>();
            try
            {
                DbMutex.WaitOne();
                List<Dis_row> RList = Dis_db.Find(PLC.CurrentID, GroupIndex, 0);
                if (RList.Count > 0)
                {
                    DataRow.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(RList[0].Command));
                    for (int j = 0; j < DataRow.Nodes.Count; j++)
                    {
                        if (DataRow.Nodes[j].Enabled)
                        {
                            Continue_Obj.Add(GetObject(DataRow.Nodes[j], this));
                        }
                    }
                }
            }
            catch (Exception) { throw; }
            finally { DataRow.Nodes.Clear(); DbMutex.ReleaseMutex(); }
            return Continue_Obj;
        }

        /// <summary>
        /// Index is used twice, as the record key and as the position inside that record's tree:
        /// Index 2 loads record 2 and returns its third top-level node. A missing record, a shorter
        /// tree or any exception gives null.
        /// </summary>
        public TreeListNode GetNode(ushort Index)
        {
            try
            {
                DbMutex.WaitOne();
                List<Dis_row> RList = Dis_db.Find(PLC.CurrentID, GroupIndex, Index);
                if (RList.Count > 0)
                {
                    TreeListNode DataRow = new TreeListNode();                    
                        DataRow.FormSaveNode(BinarySerializer.Deserialize<SaveNode>(RList[0].Command));
                    if (Index >= 0 && Index < DataRow.Nodes.Count)
                    {
                        return DataRow.Nodes[Index];
                    }
                    return null;
                }
                return null;
            }
            catch (Exception) { return null; }
            finally { DbMutex.ReleaseMutex(); }
        }
        /// <summary>
        /// Resets the mark display only when the group is idle, which raises MarkChange unless
        /// CurMark was already -1.
        /// </summary>
        internal void CloseFunc()
        {
            if (!Busy) { CurMark = -1; }
        }
        /// <summary>
        /// Builds a mesh by subtracting a narrower cylinder from a wider one at (x, y). With holeR
        /// 1.5 and holeDepth 1, the outer cylinder has radius 2.5 from z 0.2 down to -1. The inner
        /// one has radius 1.5 from z 0 down to -1.1. It runs deeper than the outer one so the
        /// difference cuts through its bottom cleanly.
        /// </summary>
        public static HelixToolkit.Wpf.SharpDX.MeshGeometry3D CreateBoxWithHole(double x, double y, double holeR, double holeDepth, int thetaDiv = 24)
        {                          //holeR, 孔半径
                                   //holeDepth, 盲孔深度

            SharpDX.Vector3 to = new SharpDX.Vector3((float)x, (float)y, -(float)holeDepth);
            SharpDX.Vector3 from = new SharpDX.Vector3((float)x, (float)y, 0.2f);
            SharpDX.Vector3 to2 = new SharpDX.Vector3((float)x, (float)y, -(float)holeDepth * 1.1f);
            SharpDX.Vector3 from2 = new SharpDX.Vector3((float)x, (float)y, 0f);
            HelixToolkit.Wpf.SharpDX.MeshBuilder meshBuilder = new HelixToolkit.Wpf.SharpDX.MeshBuilder(true, true, false);
            meshBuilder.AddCylinder(from, to, holeR + 1, thetaDiv, true, true);
            // Both cylinders are converted to solids before the boolean step, because
            // BooleanModeller works on those and not on Helix meshes.
            Net3dBool.Solid A = CsgHelper.ToSolid(meshBuilder.ToMesh());

            HelixToolkit.Wpf.SharpDX.MeshBuilder meshBuilder2 = new HelixToolkit.Wpf.SharpDX.MeshBuilder(true, true, false);
            meshBuilder2.AddCylinder(from2, to2, holeR, thetaDiv, true, true);
            Net3dBool.Solid B = CsgHelper.ToSolid(meshBuilder2.ToMesh());

            // GetDifference keeps A minus B, the order in which the two solids are passed here.
            BooleanModeller shape3 = new BooleanModeller(A, B);
            var mesh_final = shape3.GetDifference();                            //差集
            return CsgHelper.ToHelixMesh(mesh_final);
        }
        /// <summary>
        /// Clears the RunEn request only when Run actually started a thread. A refused start, for
        /// example while the PLC is not running, is therefore tried again on the next Work event.
        /// </summary>
        public void WorkEx1()
        {
            if (YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn && Run())
            {
                YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn = false;
            }
        }
        /// <summary>
        /// Returns true only when a new worker thread was started; it refuses when the PLC is
        /// stopped or a run is already Busy. Read_db reloads the program before each start, so
        /// edits saved to the database take effect at the next Run.
        /// </summary>
        public bool Run()
        {
            if (!PLC.PLCRun) { return false; }
            if (!Busy)
            {
                Read_db();
                RunOrigin.X = OriginPos.X;
                RunOrigin.Y = OriginPos.Y;
                RunOrigin.Z = OriginPos.Z;
                RunOrigin.C = OriginPos.C;
                Set_Inv(0);
                // Controller warnings on the group are cleared before each start, and the result
                // goes through PLC.ErrProcess like every other controller call here.
                YKE_RESULT_CODE result = ProCon.YKM_ClearGroupWarn(0, GroupIndex);
                PLC.ErrProcess("轴组清除报警", result);
                if (!RunThread.IsAlive)
                {
                    // The Busy bit is set before the thread starts because the DisProcess loop
                    // runs only while that bit is true. Without it the new thread would exit at
                    // once.
                    SetGroupProfile();
                    S[0] = true;
                    YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = true;
                    RunThread = new Thread(DisProcess);
                    RunThread.Start();
                    return true;
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Worker loop of one run. Each 1 ms pass checks the S flags in order: S[0] builds the
        /// command list, S[1] runs commands from JumpNum until one must wait, and S[2] waits for
        /// the group's Done and then triggers the camera, AOI or height probe. S[3] collects a
        /// vision result and S[5] polls the AOI flag. A step that finishes either sets S[1] with
        /// JumpNum pointing past its command or clears the Busy bit, which ends the loop.
        /// </summary>
        void DisProcess()
        {
            DJ_Vision VisionObj = new DJ_Vision();
            DJ_AOI AoiObj = new DJ_AOI();
            DJ_Altimetry AltimetryObj = new DJ_Altimetry();
            int Num = 0, JumpNum = 0;
            bool INP = false, Init = false;
            // A pending Warnning is cleared, with a 100 ms pause, before DisStart is raised.
            if (Warnning)
            {
                Warnning = false;
                Thread.Sleep(100);
            }
            DisStartFunc();
            while (YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)
            {
                try
                {
                    // Sampled once per pass. The S[2] trigger branches act only when all five axes
                    // report in position, so a trigger waits for the next pass otherwise.
                    INP = AxisX.INP && AxisY.INP && AxisZ.INP && AxisC.INP && AxisA.INP;
                    if (S[0])
                    {
                        if (Obj_UpdateEN)
                        {
                            if (DataRow.Nodes.Count == 0) { throw new ArgumentException("无点位数据"); }

                            // Rebuilt on every start so node edits loaded by Read_db apply. A node
                            // that fails conversion is stored as null, like a disabled one.
                            Continue_Obj.Clear();
                            for (int j = 0; j < DataRow.Nodes.Count; j++)
                            {
                                if (DataRow.Nodes[j].Enabled)
                                {
                                    Continue_Obj.Add(GetObject(DataRow.Nodes[j], this));
                                }
                                else
                                {
                                    Continue_Obj.Add(null);
                                }
                            }
                        }
                        else
                        {
                            if (Continue_Obj.Count == 0) { throw new ArgumentException("无点位数据"); }
                        }


                        // Axis Busy flags are cleared so AxesIdle in Execute does not wait on
                        // state left from an earlier run.
                        AxisX.Busy = false;
                        AxisY.Busy = false;
                        AxisZ.Busy = false;
                        AxisA.Busy = false;
                        AxisC.Busy = false;
                        ALM_Code = DJ_ALM.无报警;
                        Init = false;
                        Num = 0;
                        JumpNum = 0;
                        S[0] = false;
                        S[1] = true;
                    }
                    if (S[1])
                    {
                        // JumpNum is 0 on the first entry and one past the finished command on
                        // later entries, so commands that already ran are not repeated.
                        Num = JumpNum;
                        for (; Num < Continue_Obj.Count; Num++)
                        {
                            // The first entry must be an init command, since it sets DJINIT, whose
                            // speeds every later move uses. A disabled or unconvertible first node
                            // is null and also fails this check.
                            if (Num == 0 && !(Continue_Obj[Num] is DJ_Init)) { throw new ArgumentException($"第{Num}条指令类型错误,必须为初始化"); }
                            if (Continue_Obj[Num] is DJ_Init)
                            {
                                DJ_Init DJ_Init = (DJ_Init)Continue_Obj[Num];
                                if (Num > 0) { throw new ArgumentException($"第{Num}条指令,初始化指令只能在第一条"); }
                                this.DJINIT = DJ_Init;
                                this.DJINIT.Run(Num, this);
                            }
                            else if (Continue_Obj[Num] is DJ_LineAOI)
                            {
                                DJ_LineAOI DJ_LineAOI = (DJ_LineAOI)Continue_Obj[Num];
                                // Line AOI works with both light sources off. Its Run blocks until
                                // all of its moves are done and then continues with the next
                                // command in the same pass.
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                                DJ_LineAOI.Run(Num, this);
                            }
                            else if (Continue_Obj[Num] is DJ_Vision)
                            {
                                DJ_Vision DJ_Vision1 = (DJ_Vision)Continue_Obj[Num];
                                // Vision needs a camera; a negative CameraNum throws, and the
                                // catch below ends the run with 运行中断.
                                if (CameraNum < 0) { throw new ArgumentException($"第{Num}条指令,无相机"); }
                                switch (DJ_Vision1.LightSelect)
                                {
                                    case LightSelect.All: 同轴光源HR.Value = true; 背光光源HR.Value = true; break;
                                    case LightSelect.Backlight: 同轴光源HR.Value = false; 背光光源HR.Value = true; break;
                                    case LightSelect.Coaxial: 同轴光源HR.Value = true; 背光光源HR.Value = false; break;
                                    default:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = false;
                                        break;
                                }
                                DJ_Vision1.Run(Num, this);
                                // DJ_Vision is a struct, so Run changed only the local copy.
                                // Writing it back keeps the MoveValue it computed, which S[2]
                                // copies into VisionObj and S[3] adds to the result.
                                Continue_Obj[Num] = DJ_Vision1;
                                break;
                            }
                            else if (Continue_Obj[Num] is DJ_AOI)
                            {
                                DJ_AOI DJ_AOI1 = (DJ_AOI)Continue_Obj[Num];
                                if (CameraNum < 0) { throw new ArgumentException($"第{Num}条指令,无相机"); }
                                switch (DJ_AOI1.LightSelect)
                                {
                                    case LightSelect.All: 同轴光源HR.Value = true; 背光光源HR.Value = true; break;
                                    case LightSelect.Backlight: 同轴光源HR.Value = false; 背光光源HR.Value = true; break;
                                    case LightSelect.Coaxial: 同轴光源HR.Value = true; 背光光源HR.Value = false; break;
                                    default:
                                        同轴光源HR.Value = false;
                                        背光光源HR.Value = false;
                                        break;
                                }
                                // DJ_AOI.Run returns false when no AOI items exist. The loop then
                                // goes on to the next command without triggering an inspection.
                                if (DJ_AOI1.Run(Num, this)) { break; }
                            }
                            else if (Continue_Obj[Num] is DJ_Calculate)
                            {
                                DJ_Calculate DJ_Calculate1 = (DJ_Calculate)Continue_Obj[Num];
                                // Any result other than 正确 or 无计算结果 maps to 视觉失败, so a missing
                                // saved record (无效数据) is reported as 视觉失败. Either failure clears
                                // Busy and stops the run.
                                PLC.ResultType Result = DJ_Calculate1.Run(Num, this);
                                switch (Result)
                                {
                                    case PLC.ResultType.正确: ALM_Code = DJ_ALM.无报警; break;
                                    case PLC.ResultType.无计算结果: ALM_Code = DJ_ALM.机械坐标计算; break;
                                    default: ALM_Code = DJ_ALM.视觉失败; break;
                                }
                                if (Result != PLC.ResultType.正确)
                                {
                                    YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    break;
                                }
                            }
                            else if (Continue_Obj[Num] is DJ_Altimetry)
                            {
                                DJ_Altimetry DJ_Altimetry1 = (DJ_Altimetry)Continue_Obj[Num];
                                同轴光源HR.Value = false;
                                背光光源HR.Value = false;
                                DJ_Altimetry1.Run(Num, this);
                                // Height probing always waits for S[2], which reads the height
                                // once the move is done and the axes are in position.
                                break;
                            }
                            // Catches a stop from outside or a failure above; null entries from
                            // disabled nodes reach this check only and are skipped.
                            if (!YK_Controler.DisBase.Bit_Base[GroupIndex].Busy) { break; }
                        }
                        // Entered even when every command ran inline. Num then equals the list
                        // count, and S[2] ends the run once the group reports Done.
                        S[1] = false;
                        S[2] = true;
                    }
                    // Done queries the controller each time it is read, so this step waits across
                    // passes until the group has finished its queued moves.
                    if (S[2] && Done)
                    {
                        if (Num >= Continue_Obj.Count)
                        {
                            S[2] = false;
                            YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                        }
                        else
                        {
                            if (Continue_Obj[Num] is DJ_Vision && INP)
                            {
                                VisionObj = (DJ_Vision)Continue_Obj[Num];
                                SavePos = VisionObj.SavePos;
                                T_Num = VisionObj.T_Num;
                                // With VisionSimulation the image is refreshed but no detection
                                // runs. The saved record gets the commanded X, Y, Z, zero offsets
                                // and OK, so later calculation commands see a perfect match.
                                if (VisionSimulation)
                                {
                                    Camera.Cam.UpdateImage(CameraNum);
                                    CCD_Pos_List.Bit_Base[SavePos].X = VisionObj.X;
                                    CCD_Pos_List.Bit_Base[SavePos].Y = VisionObj.Y;
                                    CCD_Pos_List.Bit_Base[SavePos].Z = VisionObj.Z;
                                    CCD_Pos_List.Bit_Base[SavePos].Xp = 0;
                                    CCD_Pos_List.Bit_Base[SavePos].Yp = 0;
                                    CCD_Pos_List.Bit_Base[SavePos].Cp = 0;
                                    CCD_Pos_List.Bit_Base[SavePos].OK = true;
                                    S[2] = false;
                                    // The last command ends the run. Otherwise JumpNum moves past
                                    // this command and S[1] resumes the list; the same pattern is
                                    // used by every completion below.
                                    if (Num >= Continue_Obj.Count - 1)
                                    {
                                        YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        JumpNum = Num + 1;
                                        S[1] = true;
                                    }
                                }
                                else
                                {
                                    // If the trigger is refused, S[2] stays set and the trigger is
                                    // tried again on the next pass.
                                    if (Camera.Cam.SetTrigger(CameraNum, T_Num, 0, 0, 0))
                                    {
                                        // The per-group stopwatch is created on first use and
                                        // restarted at each trigger; S[3] uses it for its 5000 ms
                                        // timeout.
                                        if (Camera.Cam.Watchs[GroupIndex] == null) { Camera.Cam.Watchs[GroupIndex] = new Stopwatch(); }
                                        Camera.Cam.Watchs[GroupIndex].Restart();
                                        S[2] = false;
                                        S[3] = true;
                                    }
                                }
                            }
                            else if (Continue_Obj[Num] is DJ_AOI && INP)
                            {
                                AoiObj = (DJ_AOI)Continue_Obj[Num];
                                T_Num = AoiObj.T_Num;
                                if (AoiSimulation)
                                {
                                    Camera.Cam.UpdateImage(CameraNum);
                                    // Simulated AOI is marked successful straight away, without
                                    // invoking the AOI Work delegate.
                                    AOI[CurAOI].Flag = DisState.成功;
                                    S[2] = false;
                                    if (Num >= Continue_Obj.Count - 1)
                                    {
                                        YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        JumpNum = Num + 1;
                                        S[1] = true;
                                    }
                                }
                                else
                                {
                                    // Setting the flag to 执行 before triggering makes S[5] fall to
                                    // its default branch and invoke the AOI Work delegate on each
                                    // pass until the flag changes.
                                    AOI[CurAOI].Flag = DisState.执行;
                                    CurNum = AoiObj.Num;
                                    if (Camera.Cam.SetTrigger(CameraNum, T_Num, 0, 0, 0))
                                    {
                                        if (Camera.Cam.Watchs[GroupIndex] == null) { Camera.Cam.Watchs[GroupIndex] = new Stopwatch(); }
                                        Camera.Cam.Watchs[GroupIndex].Restart();
                                        S[2] = false;
                                        S[5] = true;
                                    }
                                }

                            }
                            else if (Continue_Obj[Num] is DJ_Altimetry && INP)
                            {
                                AltimetryObj = (DJ_Altimetry)Continue_Obj[Num];
                                // Angle 0 is always requested here. The height is accepted only
                                // when the handler marks it valid and it lies within ±Tolerance.
                                // With Tolerance 0.2, 0.15 is stored in Zp and -0.25 fails.
                                GetAltimetryFunc(0, AltimetryObj.Tolerance);
                                if (Altimetry.IsEn && Altimetry.Value >= -AltimetryObj.Tolerance && Altimetry.Value <= AltimetryObj.Tolerance)
                                {
                                    SavePos = AltimetryObj.SavePos;
                                    CCD_Pos_List.Bit_Base[SavePos].Zp = Altimetry.Value;
                                    CCD_Pos_List.Bit_Base[SavePos].OK = true;
                                    S[2] = false;
                                    if (Num >= Continue_Obj.Count - 1)
                                    {
                                        YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        JumpNum = Num + 1;
                                        S[1] = true;
                                    }
                                }
                                else
                                {
                                    // A failed height marks the saved record not OK and stops the
                                    // run with 碰高失败, whether or not more commands follow.
                                    SavePos = AltimetryObj.SavePos;
                                    CCD_Pos_List.Bit_Base[SavePos].OK = false;
                                    ALM_Code = DJ_ALM.碰高失败;
                                    S[2] = false;
                                    if (Num >= Continue_Obj.Count - 1)
                                    {
                                        YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                    else
                                    {
                                        YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                    }
                                }
                            }
                        }
                    }
                    // If no result arrives within 5000 ms, control returns to S[2], which triggers
                    // the camera again. This repeats every 5000 ms with no retry limit while the
                    // run stays Busy.
                    if (S[3] && YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)
                    {
                        if (Camera.Cam.Watchs[GroupIndex].ElapsedMilliseconds > 5000)
                        {
                            Camera.Cam.Watchs[GroupIndex].Stop();
                            S[3] = false;
                            S[2] = true;
                        }
                    }
                    // A result is read only when the camera reports it is no longer busy. An idle
                    // camera with an empty result list stops the run with 视觉失败.
                    if (S[3] && YK_Controler.DisBase.Bit_Base[GroupIndex].Busy && !Camera.Cam.Busy(CameraNum))
                    {
                        if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                        {
                            CCD_Pos_List.Bit_Base[SavePos].X = VisionObj.X;
                            CCD_Pos_List.Bit_Base[SavePos].Y = VisionObj.Y;
                            CCD_Pos_List.Bit_Base[SavePos].Z = VisionObj.Z;
                            // Q_COL and Q_ROW are divided by 1000 and then shifted by the follow
                            // offset. Q_COL 3000 with MoveValue.X 0.2 stores Xp 3.2. The angle is
                            // stored unchanged.
                            CCD_Pos_List.Bit_Base[SavePos].Xp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_COL / 1000 + VisionObj.MoveValue.X;
                            CCD_Pos_List.Bit_Base[SavePos].Yp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_ROW / 1000 + VisionObj.MoveValue.Y;
                            CCD_Pos_List.Bit_Base[SavePos].Cp = Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults[0].Q_Angle;
                            CCD_Pos_List.Bit_Base[SavePos].OK = true;
                            S[3] = false;
                            if (Num >= Continue_Obj.Count - 1)
                            {
                                YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                            }
                            else
                            {
                                JumpNum = Num + 1;
                                S[1] = true;
                            }
                        }
                        else
                        {
                            ALM_Code = DJ_ALM.视觉失败;
                            S[3] = false;
                            YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                        }
                    }
                    // Polled on every pass while Busy. Flags set by the AOI Work delegate or by a
                    // manual confirmation decide whether the program continues or stops.
                    if (S[5] && YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)
                    {
                        switch (AOI[CurAOI].Flag)
                        {
                            case DisState.成功:
                                AOI[CurAOI].Flag = DisState.无效;
                                S[5] = false;
                                if (Num >= Continue_Obj.Count - 1)
                                {
                                    YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                }
                                else
                                {
                                    JumpNum = Num + 1;
                                    S[1] = true;
                                }
                                break;
                            case DisState.失败:
                                AOI[CurAOI].Flag = DisState.无效;
                                ALM_Code = DJ_ALM.图像处理失败;
                                S[5] = false;
                                YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                                break;
                            case DisState.手动确认:
                                // While the camera's manual flag is set, nothing changes and the
                                // step keeps waiting. Once cleared, any result leads to 执行 or 成功
                                // depending on IsRetry, and no result leads to 失败.
                                if (Camera.Cam.Man[CameraNum]) { break; }
                                if (Camera.Cam.cloneobject.visionOperates[CameraNum].VisionResults.Count > 0)
                                {
                                    if (IsRetry)
                                    {
                                        AOI[CurAOI].Flag = DisState.执行;
                                    }
                                    else
                                    {
                                        AOI[CurAOI].Flag = DisState.成功;
                                    }
                                }
                                else
                                {
                                    AOI[CurAOI].Flag = DisState.失败;
                                }
                                break;
                            default:
                                // Every other flag value, 执行 included, invokes the AOI Work
                                // delegate again on this pass. The delegate is passed the pending
                                // AOI command, the item chosen by CurNum, the group, the AOI
                                // number and the trigger number.
                                AOI[CurAOI].Work.Invoke(AoiObj, AOI[CurNum], GroupIndex, 0, CurNum, T_Num);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in a pass is appended to a per-group debug file, sets 运行中断 and
                    // clears Busy, so the loop ends after this pass.
                    File.AppendAllText(Base.AppDataPath + @"\DEBUG\DispensingArcAOI" + GroupIndex.ToString() + ".txt", DateTime.Now.ToString() + $"\r\n{ex.ToString()}\r\n");
                    ALM_Code = DJ_ALM.运行中断;
                    YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = false;
                }
                Thread.Sleep(1);
            }
            try
            {
                // Stop halts the axis group, because the worker thread is still alive here and
                // Busy reads true. The flags and Num are then cleared for the next Run.
                Stop();
                if (!Init)
                {
                    Init = true;
                    Array.Clear(S, 0, S.Length);
                    Num = 0;
                }
            }
            catch (Exception ex)
            {
                File.AppendAllText(Base.AppDataPath + @"\DEBUG\DispensingArcAOI" + GroupIndex.ToString() + ".txt", DateTime.Now.ToString() + $"\r\n{ex.ToString()}\r\n");
                ALM_Code = DJ_ALM.运行中断;
            }
            finally { DisCompleteFunc(ALM_Code); }
        }
        /// <summary>
        /// Queues one buffered linear move without starting it; Execute starts the group. Power,
        /// homing and a positive speed are checked first and throw ArgumentException when missing.
        /// </summary>
        public void Conti_Line(DJ_Position EndDot, MoveMode Mode, uint mark)
        {
            if (!PLC.PLCRun || !AxisX.PowerOn || !AxisY.PowerOn || !AxisZ.PowerOn || !AxisA.PowerOn || !AxisC.PowerOn) { throw new ArgumentException("PLC未运行或轴未上电"); }
            if (!AxisX.IsHomed || !AxisY.IsHomed || !AxisZ.IsHomed || !AxisA.IsHomed || !AxisC.IsHomed) { throw new ArgumentException("轴组回零未完成"); }
            if (EndDot.Vel <= 0) { throw new ArgumentException("速度不能为0"); }
            SetGroupInterAxis(Mode);
            // Acceleration and deceleration both use the X axis's Acc, and jerk is 30 times that
            // value: Acc 1000 gives jerk 30000. Velocity is the point's Vel.
            YKS_GroupVelConfig GroupVelConfig = new YKS_GroupVelConfig
            {
                acceleration = AxisX.Acc,
                deceleration = AxisX.Acc,
                jerk = AxisX.Acc * 30,
                velocity = EndDot.Vel
            };
            YKE_RESULT_CODE result = ProCon.YKM_GroupWriteVelConfig(0, GroupIndex, GroupVelConfig);
            PLC.ErrProcess("轴组速度下发", result);
            var MoveLinearAbsoluteConfig = new YKS_MoveLinearAbsoluteConfig
            {
                mark = mark,
                axis_mask = (uint)Mode
            };
            // Points are relative. With Position.X 2, RunOrigin.X 100 and MoveOffset.CurrentX 0.5
            // the commanded X is 102.5. Z also adds CamPos_Z, while A and C are sent as given.
            MoveLinearAbsoluteConfig.position.x = EndDot.Position.X + RunOrigin.X + MoveOffset.CurrentX;
            MoveLinearAbsoluteConfig.position.y = EndDot.Position.Y + RunOrigin.Y + MoveOffset.CurrentY;
            MoveLinearAbsoluteConfig.position.z = EndDot.Position.Z + RunOrigin.Z + MoveOffset.CurrentZ + CamPos_Z;
            MoveLinearAbsoluteConfig.position.a = EndDot.A;
            MoveLinearAbsoluteConfig.position.c = EndDot.C;
            // Buffered mode with no blending, so queued moves and delays run one after another in
            // queue order.
            MoveLinearAbsoluteConfig.buffer_mode = YKE_BUFFER_MODE.buffered;
            MoveLinearAbsoluteConfig.trans_mode = YKE_TRANSITION_MODE.none;
            result = ProCon.YKM_MoveLinearAbsolute(0, GroupIndex, MoveLinearAbsoluteConfig);
            PLC.ErrProcess("轴组移动", result);
        }
        /// <summary>
        /// A delay of 0 queues nothing; any other value is queued with the same mark as the
        /// preceding move.
        /// </summary>
        public void BufDelay(double delayTime, uint mark)
        {
            if (delayTime == 0) { return; }
            YKS_GroupDelayConfig GroupDelayConfig = new YKS_GroupDelayConfig
            {
                delay_ms = delayTime,
                mark = mark
            };
            YKE_RESULT_CODE result = ProCon.YKM_GroupDelay(0, GroupIndex, GroupDelayConfig);
            PLC.ErrProcess("轴组延时", result);
        }
        /// <summary>
        /// Blocks the calling thread until the queued moves finish. It first waits for the axes and
        /// group to be idle. It starts the group only when the free buffer count is below 4096 and
        /// the run is still Busy. It then polls every 1 ms until Done holds, the group is inactive
        /// and buffer_idel is at least 4096.
        /// </summary>
        public void Execute()
        {
            while (!AxesIdle() || YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.active == YKE_BOOL.True)
            {
                Thread.Sleep(1);
                GetState();
            }
            GetState();
            if (YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.buffer_idel < 4096 && YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)
            {
                YKE_RESULT_CODE result = ProCon.YKM_StartGroup(0, GroupIndex);
                PLC.ErrProcess("轴组启动", result);
            }

            // If the run was stopped before the start call, this loop still waits for the same
            // conditions reported by the controller.
            while (!AxesIdle() || !Done || YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.active == YKE_BOOL.True || YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.buffer_idel < 4096)
            {
                Thread.Sleep(1);
                GetState();
            }
        }
        /// <summary>
        /// Reads the group status again on each access and is true when the done flag is set or the
        /// group is not active.
        /// </summary>
        public bool Done
        {
            get
            {
                GetState();
                return Convert.ToBoolean(YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.done) || YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.active == 0;
            }
        }
        private bool AxesIdle()
        {
            return !AxisX.Busy && !AxisY.Busy && !AxisZ.Busy && !AxisA.Busy && !AxisC.Busy;
        }
        public void GetState()
        {
            // The status is read into the shared Bit_Base entry, which Done, Execute,
            // GetFreeBuffer and GetCurMark then read.
            YKE_RESULT_CODE result = ProCon.YKM_ReadGroupStatusBase(0, GroupIndex, ref YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus);
            PLC.ErrProcess("轴组状态读取", result);
        }
        public uint GetFreeBuffer
        {
            get
            {
                GetState();
                return YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.buffer_idel;
            }
        }
        public uint GetCurMark
        {
            get
            {
                GetState();
                return YK_Controler.DisBase.Bit_Base[GroupIndex].GroupStatus.running_mark;
            }
        }
        /// <summary>
        /// A move target in program coordinates plus the A and C angles, the speed and the
        /// MoveOffset entry the position was taught under.
        /// </summary>
        public struct DJ_Position
        {
            public XYZPosition Position;
            public double A, C, Vel;
            public DJ_Type Type;
            public int MoveSelect;

            /// <summary>
            /// Re-expresses the position under the current MoveOffset entry. With X[0] 0, X[1] 5,
            /// MoveSelect 0 and Num 1, Position.X drops by 5 and MoveSelect becomes 1, so a second
            /// call with the same Num changes nothing.
            /// </summary>
            public void Changed(DispensingArcAoi Dis)
            {
                this.Position.X += Dis.MoveOffset.X[this.MoveSelect] - Dis.MoveOffset.X[Dis.MoveOffset.Num];
                this.Position.Y += Dis.MoveOffset.Y[this.MoveSelect] - Dis.MoveOffset.Y[Dis.MoveOffset.Num];
                this.Position.Z += Dis.MoveOffset.Z[this.MoveSelect] - Dis.MoveOffset.Z[Dis.MoveOffset.Num];
                this.MoveSelect = Dis.MoveOffset.Num;
            }
        }
        /// <summary>
        /// Program header: MaxSpeed and MoveSpeed set the speed of every positioning move of later
        /// commands, through DJINIT.
        /// </summary>
        public struct DJ_Init
        {
            public double MaxSpeed, MoveSpeed, AxixZSpeed, CornerDistance;
            /// <summary>
            /// Defaults from Init are applied first, so missing children keep them. Child values
            /// are unboxed, so a value stored as another numeric type throws InvalidCastException.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArcAoi Dis)
            {
                if (Node.Name == CmdStrE1 && Node.Nodes.Count > 0)
                {
                    this.Init(Dis);
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "MaxSpeed": this.MaxSpeed = (Double)Child.Value; break;
                            case "MoveSpeed": this.MoveSpeed = (Double)Child.Value; break;
                            case "AxixZSpeed": this.AxixZSpeed = (Double)Child.Value; break;
                            case "CornerDistance": this.CornerDistance = (Double)Child.Value; break;
                        }
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// The MaxSpeed child is bounded from 10 up to the instance's MaxSpeed, matching the
            /// minimum the MaxSpeed setter accepts.
            /// </summary>
            public TreeListNode ToNode(DispensingArcAoi Dis) { return new TreeListNode(CmdStrE1, $"[{CmdMessages.String[0]}]", MyTreeListView.OperationType.None) { ImageIndex = 0, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new TreeListNode("MaxSpeed", DisLanguage.MaxSpeedMessage.String, this.MaxSpeed, 2, Dis.MaxSpeed, 10, @"Dispensing_speed"),
                new TreeListNode("MoveSpeed", DisLanguage.MoveSpeedMessage.String, this.MoveSpeed, 2, 100, 0.01, @"mm/s"),
                new TreeListNode("AxixZSpeed", DisLanguage.AxixZSpeedMessage.String, this.AxixZSpeed, 2, 100, 0.01, @"mm/s"),
                new TreeListNode("CornerDistance", DisLanguage.CornerDistanceMessage.String, this.CornerDistance, 3, 1, 0, @"mm") } }; }
            /// <summary>
            /// Starting values for a new init command: the instance MaxSpeed, MoveSpeed 100, Z
            /// speed 50 and corner distance 0.1.
            /// </summary>
            public void Init(DispensingArcAoi Dis)
            {
                this.MaxSpeed = Dis.MaxSpeed;
                this.MoveSpeed = 100;
                this.AxixZSpeed = 50;
                this.CornerDistance = 0.1;
            }
            /// <summary>
            /// Clears the results of a previous run: saved records 0 to 999, the group's
            /// calculation data, the offset selection, ZOffset, CurAOI and every AOI and Action
            /// flag. Commands that run afterwards start from this empty state.
            /// </summary>
            internal void Run(int Index, DispensingArcAoi Dis)
            {
                for (int j = 0; j < 1000; j++)
                {
                    Dis.CCD_Pos_List.Bit_Base[j].Init();
                }
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Init();
                Dis.MoveOffset.Num = 0;
                Dis.ZOffset = 0;
                Dis.CurAOI = -1;
                for (int j = 0; j < Dis.AOI.Count; j++)
                {
                    Dis.AOI[j].Flag = DisState.无效;
                }
                for (int j = 0; j <= Dis.Action.Count - 1; j++)
                {
                    Dis.Action[j].Flag = DisState.无效;
                }
                Dis.ALM_Code = DJ_ALM.无报警;
            }
        }
        /// <summary>
        /// Inspects a circular edge at Count angles. Each station moves from a point at the hole
        /// centre to a point Radius outside it, while subscribers capture data between the
        /// LineAoiStart and LineAoiEnd events.
        /// </summary>
        public struct DJ_LineAOI
        {
            public double X, Y, Z, A, C;
            public int Num;
            public double Diameter, Depth, Gap, Max, Min;
            public int Count, StartDelay;
            public double Speed;

            /// <summary>
            /// Child values are unboxed with their exact stored type, and the node text is
            /// rewritten to show the rounded X, Y and Z.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArcAoi Dis)
            {
                if (Node.Name == CmdStrE6 && Node.Nodes.Count > 0)
                {
                    this.Init(Dis);
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "X": this.X = (Double)Child.Value; break;
                            case "Y": this.Y = (Double)Child.Value; break;
                            case "Z": this.Z = (Double)Child.Value; break;
                            case "A": this.A = (Double)Child.Value; break;
                            case "C": this.C = (Double)Child.Value; break;
                            case "Num": this.Num = (int)Child.Value; break;
                            case "Diameter": this.Diameter = (Double)Child.Value; break;
                            case "Depth": this.Depth = (Double)Child.Value; break;
                            case "Gap": this.Gap = (Double)Child.Value; break;
                            case "Max": this.Max = (Double)Child.Value; break;
                            case "Min": this.Min = (Double)Child.Value; break;
                            case "Count": this.Count = (int)Child.Value; break;
                            case "StartDelay": this.StartDelay = (int)Child.Value; break;
                            case "Speed": this.Speed = (Double)Child.Value; break;
                        }
                    }
                    Node.Text = string.Format("[{0}] X:{1} Y:{2} Z:{3}", $"{CmdMessages.String[5]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3));
                    return true;
                }
                return false;
            }
            public TreeListNode ToNode(DispensingArcAoi Dis) { return new TreeListNode(CmdStrE6, string.Format("[{0}] X:{1} Y:{2} Z:{3}", $"{CmdMessages.String[5]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3)), OperationType.Calibration) { ImageIndex = 5, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, @"mm"),
                    new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, @"mm"),
                    new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_Max, Dis.Z_Min, @"mm"),
                    new TreeListNode("A", "A", this.A, 1, Dis.A_Max, Dis.A_Min, @"°"),
                    new TreeListNode("C", "C", this.C, 0, 360, 0, @"°"),
                    new TreeListNode("Num", DisLanguage.NumMessage.String, this.Num, 0, 99, 0, ""),
                    new TreeListNode("Diameter", DisLanguage.DiameterMessage.String, this.Diameter,3, 100, 0.1, @"mm"),
                    new TreeListNode("Depth", DisLanguage.DepthMessage.String, this.Depth,3, 10, 0.01, @"mm"),
                    new TreeListNode("Gap", DisLanguage.GapMessage.String, this.Gap,3, 0.5, 0, @"mm"),
                    new TreeListNode("Max", "Max", this.Max, 3, 1, 0.01, @"mm"),
                    new TreeListNode("Min", "Min", this.Min, 3, 1, 0.01, @"mm"),
                    new TreeListNode("Count", DisLanguage.CountMessage.String, this.Count, 0, 360, 1, ""),
                    new TreeListNode("StartDelay", DisLanguage.StartDelayMessage.String, this.StartDelay, 0, 10000, 0, @"ms"),
                    new TreeListNode("Speed", DisLanguage.SpeedMessage.String, this.Speed, 1, 30, 0, @"Dispensing_speed")} }; }
            /// <summary>
            /// Defaults describe a 3 mm hole inspected at 4 stations, with a 200 ms settle delay
            /// and speed 5.
            /// </summary>
            public void Init(DispensingArcAoi Dis)
            {
                this.X = 0;
                this.Y = 0;
                this.Z = 0;
                this.A = 0;
                this.C = 0;
                this.Num = 0;
                this.Diameter = 3;
                this.Depth = 1;
                this.Gap = 0.05;
                this.Max = 0.17;
                this.Min = 0.13;
                this.Count = 4;
                this.StartDelay = 200;
                this.Speed = 5;
            }
            /// <summary>
            /// All moves are queued and executed inside this call, so DisProcess resumes only after
            /// the whole circle is done. Clearing Busy between stations returns early, without the
            /// final lift or LineAoiRunComplete.
            /// </summary>
            internal unsafe void Run(int Index, DispensingArcAoi Dis)
            {
                DJ_Position StartPos = new DJ_Position();
                XYPosition Point = new XYPosition();
                XYZPosition Center = new XYZPosition();
                XYPosition Origin = new XYPosition();
                XYPosition Offset = new XYPosition();
                XYPosition Result = new XYPosition();
                XYZPosition Target = new XYZPosition();
                // Diameter 3 and Count 4 give Radius 2.5, so the edge run ends 1 beyond the
                // nominal rim, and Step 90, so stations sit at C, C+90, C+180 and C+270.
                double Radius = Diameter / 2 + 1;
                double Step = 360.0 / Count;
                Dis.MoveOffset.Num = 1;
                Point.X = X;
                Point.Y = Y;
                // The taught centre is mapped through the current calculation data once before the
                // loop, and Offset is the vector that each station rotates about the origin.
                Calculate.OperationPos(Point, *Dis.CCD_Pos, ref Offset, default(XYPosition));
                Dis.LineAoiRunStart?.Invoke(Dis, this);
                for (int j = 0; j < Count; j++)
                {
                    if (!YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].Busy) { return; }
                    Dis.CurAOI = j;
                    // The station angle in degrees adds the offset vector's own angle, so the
                    // rotated vector keeps its length. It is divided by 180/π to give radians.
                    double Angle = C + Step * j + Calculate.Angle(Offset);
                    if (Calculate.OperationPos(Offset, Origin, Angle / 57.29577951308232, ref Result) != PLC.ResultType.正确)
                    {
                        throw new ArgumentException($"第{Index}条指令,坐标计算失败");
                    }
                    Center.X = Result.X;
                    Center.Y = Result.Y;
                    Center.Z = Z;
                    Point.X = Center.X;
                    if (Dis.CCD_Pos->IsCalculateComplete)
                    {
                        // When a calculation has been completed, the measured height Zp[0] is
                        // added to the station's Z before the tilt transform.
                        Point.Y = Center.Z + Dis.CCD_Pos->Zp[0];
                    }
                    else
                    {
                        Point.Y = Center.Z;
                    }
                    // Rotates the point in the X–Z plane by -A about the tilt axis offsets; the
                    // result's X and Y become the target X and Z.
                    if (Calculate.OperationPos(Point, new XYPosition(Dis.L轴线偏移X.Value, Dis.L轴线偏移Z.Value), -A / 57.29577951308232, ref Result) != PLC.ResultType.正确)
                    {
                        throw new ArgumentException($"第{Index}条指令,坐标计算失败");
                    }
                    Target.X = Result.X;
                    Target.Y = Center.Y;
                    Target.Z = Result.Y;
                    StartPos.Type = DJ_Type.LineAOI;
                    StartPos.Position.X = Target.X;
                    StartPos.Position.Y = Target.Y;
                    StartPos.Position.Z = Target.Z;
                    StartPos.A = A;
                    StartPos.C = C + Step * j;
                    // Positioning moves use MoveSpeed as a percentage of MaxSpeed. MoveSpeed 20
                    // with MaxSpeed 500 gives 100.
                    StartPos.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                    StartPos.MoveSelect = Dis.MoveOffset.Num;
                    Dis.Conti_Line(StartPos, MoveMode.XYZAC, (uint)Index);
                    Dis.BufDelay(StartDelay, (uint)Index);
                    Dis.Execute();
                    // The reported angle is taken modulo 360, so C 300 at the 2nd station with
                    // Step 90 reports 30.
                    Dis.LineAoiStart?.Invoke(Dis, this, j, StartPos.C % 360);
                    // The edge point is Radius less in X before tilting, and the move between the
                    // two points is XYZ only at the command's own Speed.
                    Point.X = Center.X - Radius;
                    if (Calculate.OperationPos(Point, new XYPosition(Dis.L轴线偏移X.Value, Dis.L轴线偏移Z.Value), -A / 57.29577951308232, ref Result) != PLC.ResultType.正确)
                    {
                        throw new ArgumentException($"第{Index}条指令,坐标计算失败");
                    }
                    Target.X = Result.X;
                    Target.Y = Center.Y;
                    Target.Z = Result.Y;
                    Dis.CurDot.Type = DJ_Type.LineAOI;
                    Dis.CurDot.Position.X = Target.X;
                    Dis.CurDot.Position.Y = Target.Y;
                    Dis.CurDot.Position.Z = Target.Z;
                    Dis.CurDot.A = A;
                    Dis.CurDot.C = C + Step * j;
                    Dis.CurDot.Vel = Speed;
                    Dis.CurDot.MoveSelect = Dis.MoveOffset.Num;
                    Dis.Conti_Line(Dis.CurDot, MoveMode.XYZ, (uint)Index);
                    Dis.BufDelay(StartDelay, (uint)Index);
                    Dis.Execute();
                    Dis.LineAoiEnd?.Invoke(Dis, this, j, Dis.CurDot.C % 360);
                }
                // After the last station Z drops by 20·sin(A); A 15 gives about 5.18. The move
                // uses the positioning speed.
                double Lift = 10 * Math.Sin(A / 57.29577951308232) * 2;
                Dis.CurDot.Position.Z -= Lift;
                Dis.CurDot.Vel = StartPos.Vel;
                Dis.Conti_Line(Dis.CurDot, MoveMode.XYZ, (uint)Index);
                Dis.Execute();
                Dis.LineAoiRunComplete?.Invoke(Dis, this);
            }
        }
        /// <summary>
        /// Moves to a photo position. S[2] then triggers the camera, and the result is saved under
        /// SavePos for a later calculation command.
        /// </summary>
        public struct DJ_Vision
        {
            public double X, Y, Z;
            public int Delay;
            public int T_Num;
            public LightSelect LightSelect;
            public int SavePos;
            public bool Follow;
            /// <summary>
            /// Offset between the mapped and the taught position when Follow is set, otherwise
            /// zero. S[3] adds it to the image offsets it stores.
            /// </summary>
            internal XYPosition MoveValue;
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == CmdStrE2 && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "X": this.X = (Double)Child.Value; break;
                            case "Y": this.Y = (Double)Child.Value; break;
                            case "Z": this.Z = (Double)Child.Value; break;
                            case "Delay": this.Delay = (int)Child.Value; break;
                            case "T_Num": this.T_Num = (int)Child.Value; break;
                            case "LightSelect": this.LightSelect = (LightSelect)Child.Value; break;
                            case "SavePos": this.SavePos = (int)Child.Value; break;
                            case "Follow": this.Follow = (bool)Child.Value; break;
                        }
                    }
                    // The node text shows the trigger number and the rounded position.
                    Node.Text = string.Format("[{0}] {1}:{2} X:{3} Y:{4} Z:{5}", $"{CmdMessages.String[1]}", $"{DisLanguage.NumMessage.String}", this.T_Num, Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3));
                    return true;
                }
                return false;
            }
            public TreeListNode ToNode(DispensingArcAoi Dis) { return new TreeListNode(CmdStrE2, string.Format("[{0}] {1}:{2} X:{3} Y:{4} Z:{5}", $"{CmdMessages.String[1]}", $"{DisLanguage.NumMessage.String}", this.T_Num, Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3)), OperationType.Calibration) { ImageIndex = 1, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, @"mm"),
                    new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, @"mm"),
                    new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_Max, Dis.Z_Min, @"mm"),
                    new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, this.T_Num, 0, 999, 0, ""),
                    new TreeListNode("LightSelect", DisLanguage.LightSelectMessage.String, (int)this.LightSelect, typeof(LightSelect), LightSelectMessages.String),
                    new TreeListNode("Delay", DisLanguage.DelayMessage.String, this.Delay, 0, 100000, 0, @"ms"),
                    new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, this.SavePos, 0, 9999, 0, ""),
                    new TreeListNode("Follow", DisLanguage.FollowMessage.String, this.Follow) } }; }
            public void Init()
            {
                this.X = 0;
                this.Y = 0;
                this.Z = 0;
                this.Delay = 200;
                this.T_Num = 0;
                this.LightSelect = IxroNix.DispensingEx.DispensingArcAoiEx.LightSelect.All;
                this.SavePos = 0;
                this.Follow = false;
            }
            /// <summary>
            /// Moves with A and C at 0 and waits for the delay through Execute before DisProcess
            /// triggers the camera.
            /// </summary>
            internal unsafe void Run(int Index, DispensingArcAoi Dis)
            {
                Dis.MoveOffset.Num = 0;
                XYZPosition Target = new XYZPosition();
                XYZPosition Pos = new XYZPosition { X = X, Y = Y, Z = Z };
                // With Follow the photo position is mapped through the current calculation data,
                // so it moves with the part found by an earlier calculation.
                if (Follow)
                {
                    Calculate.OperationPos(Pos, *Dis.CCD_Pos, ref Target, default(XYPosition));
                    MoveValue.X = Target.X - Pos.X;
                    MoveValue.Y = Target.Y - Pos.Y;
                }
                else
                {
                    Target.X = Pos.X;
                    Target.Y = Pos.Y;
                    Target.Z = Pos.Z;
                    MoveValue.X = 0;
                    MoveValue.Y = 0;
                }
                Dis.CurDot.Position.X = Target.X;
                Dis.CurDot.Position.Y = Target.Y;
                Dis.CurDot.Position.Z = Target.Z;
                Dis.CurDot.A = 0;
                Dis.CurDot.C = 0;
                Dis.CurDot.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                Dis.Conti_Line(Dis.CurDot, MoveMode.XYZAC, (uint)Index);
                Dis.BufDelay(Delay, (uint)Index);
                Dis.Execute();
            }
        }
        /// <summary>
        /// Loads one saved vision or height record into the group's calculation data. Later
        /// commands map their positions through that data.
        /// </summary>
        public struct DJ_Calculate
        {
            public int SavePos;
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == CmdStrE5 && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "SavePos": this.SavePos = (int)Child.Value; break;
                        }
                    }
                    return true;
                }
                return false;
            }
            public TreeListNode ToNode() { return new TreeListNode(CmdStrE5, $"[{CmdMessages.String[4]}]", "") { ImageIndex = 4, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, this.SavePos, 0, 9999, 0, "") } }; }
            public void Init()
            {
                this.SavePos = 0;
            }
            /// <summary>
            /// The calculation data is cleared first, so on 无效数据 no earlier calculation stays
            /// active.
            /// </summary>
            internal unsafe PLC.ResultType Run(int Index, DispensingArcAoi Dis)
            {
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Init();
                // Only records marked OK, by a vision or a good height result, are accepted.
                if (!Dis.CCD_Pos_List.Bit_Base[SavePos].OK) { return PLC.ResultType.无效数据; }
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.X[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].X;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Y[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].Y;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Z[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].Z;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Xp[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].Xp;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Yp[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].Yp;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Zp[0] = Dis.CCD_Pos_List.Bit_Base[SavePos].Zp;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Cp[0] = 0;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.XYC.C = 0;
                // Single-point mode with the angle forced to 0, so only the offsets of record
                // SavePos take effect, not its Cp.
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.Mode = PLC.CalculateMode.单点计算;
                YK_Controler.DisBase.Bit_Base[Dis.GroupIndex].CCD_Pos.IsCalculateComplete = true;
                return PLC.ResultType.正确;
            }
        }
        /// <summary>
        /// Moves to an inspection point. The AOI item picked by Num then processes the image
        /// triggered in S[2], with this command's Data as parameters.
        /// </summary>
        public struct DJ_AOI
        {
            public double X, Y, Z;
            public int Num, T_Num;
            public LightSelect LightSelect;
            public int Delay;
            public double[] Data;
            /// <summary>
            /// Requires at least one AOI item, since the node text indexes AOI[Num]. An empty list
            /// throws here and, inside DisProcess, ends the run.
            /// </summary>
            public bool ToObj(TreeListNode Node, DispensingArcAoi Dis)
            {
                if (Node.Name == CmdStrE3 && Node.Nodes.Count > 0)
                {
                    this.Init(Dis);
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "X": this.X = (Double)Child.Value; break;
                            case "Y": this.Y = (Double)Child.Value; break;
                            case "Z": this.Z = (Double)Child.Value; break;
                            case "Num": this.Num = (int)Child.Value; break;
                            case "T_Num": this.T_Num = (int)Child.Value; break;
                            case "LightSelect": this.LightSelect = (LightSelect)Child.Value; break;
                            case "Delay": this.Delay = (int)Child.Value; break;
                            // Data is sized from the AOI item that Num names at this point. A Num
                            // child placed after Data leaves Num at 0, the Init value, for this
                            // step. Entries past the definition's length, misnamed ones and values
                            // neither int nor double are skipped, so they stay 0.
                            case "Data":
                                if (Dis.AOI[this.Num].Data != null)
                                {
                                    this.Data = new double[Dis.AOI[this.Num].Data.Length];
                                    for (int j = 0; j < Child.Nodes.Count; j++)
                                    {
                                        if (j >= Dis.AOI[this.Num].Data.Length)
                                        {
                                            break;
                                        }
                                        if (Child.Nodes[j].Name == $"Data{j}")
                                        {
                                            object Value = Child.Nodes[j].Value;
                                            if (Value is int)
                                            {
                                                int IntValue = (int)Value;
                                                this.Data[j] = IntValue;
                                            }
                                            else if (Value is double)
                                            {
                                                double DoubleValue = (double)Value;
                                                this.Data[j] = DoubleValue;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    // Shows the AOI item's name when it has one, otherwise the AOI number.
                    if (Dis.AOI[this.Num].Name.String == null)
                    {
                        Node.Text = string.Format("[{0}] X:{1} Y:{2} Z:{3} {4}:{5}", $"{CmdMessages.String[2]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3), $"{DisLanguage.NumMessage.String}", this.Num);
                    }
                    else
                    {
                        Node.Text = string.Format("[{0}] X:{1} Y:{2} Z:{3} [{4}]", $"{CmdMessages.String[2]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3), Dis.AOI[this.Num].Name.String);
                    }
                    return true;
                }
                return false;
            }
            /// <summary>
            /// The Num child is bounded by the AOI list's last index. The Data child appears only
            /// when AOI items exist and the chosen one defines parameters.
            /// </summary>
            public TreeListNode ToNode(DispensingArcAoi Dis)
            {
                TreeListNode CmdNode = new TreeListNode(CmdStrE3, string.Format("[{0}] {1}:{2} X:{3} Y:{4} Z:{5}", $"{CmdMessages.String[2]}", $"{DisLanguage.NumMessage.String}", this.T_Num, Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3)), OperationType.Calibration) { ImageIndex = 2, IsCommand = true, IsNotData = true, IsMove = true };
                CmdNode.Nodes.Add(new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, @"mm"));
                CmdNode.Nodes.Add(new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, @"mm"));
                CmdNode.Nodes.Add(new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_Max, Dis.Z_Min, @"mm"));
                CmdNode.Nodes.Add(new TreeListNode("Num", $"{DisLanguage.NumMessage.String}", this.Num, 0, Dis.AOI.Count - 1, 0, ""));
                CmdNode.Nodes.Add(new TreeListNode("T_Num", DisLanguage.T_NumMessage.String, this.T_Num, 0, 999, 0, ""));
                CmdNode.Nodes.Add(new TreeListNode("LightSelect", DisLanguage.LightSelectMessage.String, (int)this.LightSelect, typeof(LightSelect), LightSelectMessages.String));
                CmdNode.Nodes.Add(new TreeListNode("Delay", DisLanguage.DelayMessage.String, this.Delay, 0, 100000, 0, @"ms"));
                // With 3 defined parameters and none stored, all three show their defaults. With 2
                // stored, the short array is replaced and all three take defaults again.
                if (Dis.AOI.Count > 0 && Dis.AOI[this.Num].Data != null)
                {
                    TreeListNode DataNode = new TreeListNode("Data", DisLanguage.DataMessage.String, MyTreeListView.OperationType.None) { IsNotData = true };
                    DataNode.Nodes.AddRange(Dis.AOI[this.Num].Nodes.ToArray());
                    // When no data or too few entries are stored yet, it is filled with the
                    // defaults of the AOI definition before being shown.
                    if (this.Data == null || this.Data.Length < Dis.AOI[this.Num].Data.Length)
                    {
                        this.Data = new double[Dis.AOI[this.Num].Data.Length];
                        for (int j = 0; j < Dis.AOI[this.Num].Data.Length; j++)
                        {
                            this.Data[j] = Dis.AOI[this.Num].Data[j].DefaultValue;
                        }
                    }
                    for (int j = 0; j < Dis.AOI[this.Num].Data.Length; j++)
                    {
                        DataNode.Nodes[j].Value = this.Data[j];
                    }
                    CmdNode.Nodes.Add(DataNode);
                }
                return CmdNode;
            }
            public void Init(DispensingArcAoi Dis)
            {
                this.X = 0;
                this.Y = 0;
                this.Z = 0;
                this.Num = 0;
                this.T_Num = 0;
                this.LightSelect = IxroNix.DispensingEx.DispensingArcAoiEx.LightSelect.All;
                this.Delay = 200;
            }
            /// <summary>
            /// This moves to the inspection point, queues the delay and runs both through
            /// Execute. S[2] then waits on Done and INP before triggering. It returns false when
            /// there are no AOI work items.
            /// </summary>
            internal unsafe bool Run(int Index, DispensingArcAoi Dis)
            {
                if (Dis.AOI.Count > 0)
                {
                    if (Dis.AOI[Num].Data != null)
                    {
                        for (int j = 0; j < Dis.AOI[Num].Data.Length; j++)
                        {
                            // The parameters of this command are loaded into the shared AOI
                            // definition before it runs. Entries it lacks take the defaults.
                            Dis.AOI[Num].Data[j].Value = (this.Data != null && j < this.Data.Length) ? this.Data[j] : Dis.AOI[Num].Data[j].DefaultValue;
                        }
                    }
                    // Entry 0 of MoveOffset is selected, the AOI item is marked 执行, and the point
                    // is mapped through the calculation data before the move.
                    Dis.MoveOffset.Num = 0;
                    XYPosition Pos = new XYPosition();
                    XYPosition Target = new XYPosition();
                    Dis.CurAOI = Num;
                    Dis.AOI[Dis.CurAOI].Flag = DisState.执行;
                    Pos.X = X;
                    Pos.Y = Y;
                    Calculate.OperationPos(Pos, *Dis.CCD_Pos, ref Target, default(XYPosition));
                    Dis.CurDot.Type = DJ_Type.AOI;
                    Dis.CurDot.Position.X = Target.X;
                    Dis.CurDot.Position.Y = Target.Y;
                    Dis.CurDot.Position.Z = Z;
                    Dis.CurDot.A = 0;
                    Dis.CurDot.C = 0;
                    Dis.CurDot.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                    Dis.CurDot.MoveSelect = Dis.MoveOffset.Num;
                    Dis.Conti_Line(Dis.CurDot, MoveMode.XYZAC, (uint)Index);
                    Dis.BufDelay(Delay, (uint)Index);
                    Dis.Execute();
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Moves to a probe position. S[2] then asks the GetAltimetry handler for a height and
        /// saves it as Zp of SavePos when it is within Tolerance.
        /// </summary>
        public struct DJ_Altimetry
        {
            public double X, Y, Z;
            public int Delay;
            public int SavePos;
            /// <summary>
            /// Half-width of the accepted band: 0.2 accepts heights from -0.2 to 0.2.
            /// </summary>
            public double Tolerance;
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == CmdStrE4 && Node.Nodes.Count > 0)
                {
                    this.Init();
                    foreach (TreeListNode Child in Node.Nodes)
                    {
                        switch (Child.Name)
                        {
                            case "X": this.X = (Double)Child.Value; break;
                            case "Y": this.Y = (Double)Child.Value; break;
                            case "Z": this.Z = (Double)Child.Value; break;
                            case "Delay": this.Delay = (int)Child.Value; break;
                            case "SavePos": this.SavePos = (int)Child.Value; break;
                            case "Tolerance": this.Tolerance = (Double)Child.Value; break;
                        }
                    }
                    Node.Text = string.Format("[{0}] X:{1} Y:{2} Z:{3}", $"{CmdMessages.String[3]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3));
                    return true;
                }
                return false;
            }
            public TreeListNode ToNode(DispensingArcAoi Dis) { return new TreeListNode(CmdStrE4, string.Format("[{0}] X:{1} Y:{2} Z:{3}", $"{CmdMessages.String[3]}", Math.Round(this.X, 3), Math.Round(this.Y, 3), Math.Round(this.Z, 3)), OperationType.Calibration) { ImageIndex = 3, IsCommand = true, IsNotData = true, IsMove = true, Nodes = { new TreeListNode("X", "X", this.X, 3, Dis.X_Max, Dis.X_Min, @"mm"),
                    new TreeListNode("Y", "Y", this.Y, 3, Dis.Y_Max, Dis.Y_Min, @"mm"),
                    new TreeListNode("Z", "Z", this.Z, 3, Dis.Z_Max, Dis.Z_Min, @"mm"),
                    new TreeListNode("Delay", DisLanguage.DelayMessage.String, this.Delay,0, 100000, 0, @"ms"),
                    new TreeListNode("SavePos", DisLanguage.SavePosMessage.String, this.SavePos, 0, 9999, 0, ""),
                    new TreeListNode("Tolerance", DisLanguage.ToleranceMessage.String, this.Tolerance, 3, 100, 0.01, @"mm")} }; }
            public void Init()
            {
                this.X = 0;
                this.Y = 0;
                this.Z = 0;
                this.Delay = 200;
                this.SavePos = 0;
                this.Tolerance = 0.2;
            }
            internal unsafe void Run(int Index, DispensingArcAoi Dis)
            {
                // Selects MoveOffset entry 1, and the whole taught point, Z included, is mapped
                // through the calculation data.
                Dis.MoveOffset.Num = 1;
                XYZPosition Pos = new XYZPosition();
                XYZPosition Target = new XYZPosition();
                Pos.X = X;
                Pos.Y = Y;
                Pos.Z = Z;
                Calculate.OperationPos(Pos, *Dis.CCD_Pos, ref Target, default(XYPosition));
                Dis.CurDot.Position.X = Target.X;
                Dis.CurDot.Position.Y = Target.Y;
                Dis.CurDot.Position.Z = Target.Z;
                Dis.CurDot.A = 0;
                Dis.CurDot.C = 0;
                Dis.CurDot.Vel = Dis.DJINIT.MoveSpeed * Dis.DJINIT.MaxSpeed / 100;
                Dis.Conti_Line(Dis.CurDot, MoveMode.XYZAC, (uint)Index);
                Dis.BufDelay(Delay, (uint)Index);
                Dis.Execute();
            }
        }
        /// <summary>
        /// Raised once at the end of every run with its final alarm code, 无报警 when all went well.
        /// </summary>
        public delegate void DisCompleteEventHandler(DispensingArcAoi Dis, DJ_ALM ALM_Code);
        public delegate void DisStartEventHandler(DispensingArcAoi Dis);
        /// <summary>
        /// Returns the measured height and its valid flag. Angle and Tolerance come from the
        /// pending height command, with the angle always 0 here.
        /// </summary>
        public delegate AltimetryStatic GetAltimetryEventHandler(DispensingArcAoi Dis, double Angle, double Tolerance);
        /// <summary>
        /// Index is the station number within the circle, and Angle is the station's C angle modulo
        /// 360.
        /// </summary>
        public delegate void LineAoiEndEventHandler(DispensingArcAoi Dis, DJ_LineAOI LineAOI, int Index, double Angle);
        public delegate void LineAoiRunCompleteEventHandler(DispensingArcAoi Dis, DJ_LineAOI LineAOI);
        public delegate void LineAoiRunStartEventHandler(DispensingArcAoi Dis, DJ_LineAOI LineAOI);
        public delegate void LineAoiStartEventHandler(DispensingArcAoi Dis, DJ_LineAOI LineAOI, int Index, double Angle);
        public delegate void MarkChangeEventHandler(DispensingArcAoi Dis, int CurMark);
        public delegate void MoveOffsetChangeEventHandler(DispensingArcAoi Dis);
        /// <summary>
        /// Per-instance default values held in the public DefaultValue field.
        /// </summary>
        public struct My_Default
        {
            public double Altimetry_limit;
            public double Extend;
            public double DispensingVel;
        }
        public delegate void PathChangeEventHandler(DispensingArcAoi Dis);
    }
}
