/*
 * Holds each dispensing program's own state, plus the static database handle, instance list and
 * mutex that all instances share.
 */
using GarreTor.EtherCAT;
using GarreTor.MotionEx;
using MathNet.Numerics.LinearAlgebra.Complex;
using PLC.Control;
using PLC.Data;
using PLC.Data.DataBase;
using PLC.DispensingEx;
using System.Collections.Generic;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Media3D;

namespace PLC.Dispensing.Kuka
{
    public partial class DispensingKuka
    {
        /// <summary>
        /// Together with the current product ID and UseNum, this picks which stored program row
        /// Read_db, GetCommands and GetNode load.
        /// </summary>
        public uint GroupIndex = 0;
        public static Main.Dis_db Dis_db;
        public static List<DispensingKuka> Dis = new List<DispensingKuka>();
        public string Name;
        public List<Vector3D> GTC_Obj = new List<Vector3D>();
        /// <summary>
        /// When true, the next Read_db call reloads DataRow from the database and then clears this
        /// flag.
        /// </summary>
        public bool UpDate { get; set; }
        public byte UseNum { get; set; }
        internal static System.Threading.Mutex Dis_Mutex = new System.Threading.Mutex();

        #region   数据左树
        public string DisPath;
        public TreeListNode DataRow;
        /// <summary>
        /// 点胶阀启动使能
        /// </summary>
        public bool ValveEN = false;
        /// <summary>
        /// GTC文件生成使能
        /// </summary>
        public bool GTC_EN = false;
        #endregion
    }
}
