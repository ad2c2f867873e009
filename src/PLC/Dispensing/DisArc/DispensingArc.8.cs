using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using Garretor.PublicData;
using Garretor.PublicMethod;
using Garretor.PublicMethod.SqlRelationship;
using Garretor.Repository;
using Garretor.Repository.Model.Collections;
using PLC;
using PLC.Data;
using PLC.Data.Main;
using PLC.Data.PLC;
using PLC.DispensingEx;
using PLC.Motion;
using PLC.Motion.DXFParser;
using PLC.Motion.DXFParser.Main;
using PLC.Motion.Main.GarreTor.TrajectoryPlanning;
using PLC.Optimize.OutPoint;
using TrajectoryAlgorithms.MyMath;

namespace PLC.Dispensing.DisArc
{
    public partial class DispensingArc : DispensingArcEx
    {
        /// <summary>
        /// Order in which array copies are generated; both variants re-sort the result greedily,
        /// differing only in which axis spacing grows first from zero.
        /// </summary>
        public enum ArrayMode
        {
            /// <summary>
            /// XY=>X=>Y,重排序 贪心算法 X间距由0往大
            /// </summary>
            XY_Sort,
            /// <summary>
            /// YX=>X=>Y,重排序 贪心算法 Y间距由0往大
            /// </summary>
            YX_Sort
        }
        /// <summary>
        /// Backed by ushort, so values written as numbers must stay within 0..65535; INC is 0 and
        /// ABS is 1.
        /// </summary>
        public enum ExtAxisMode : ushort
        {
            /// <summary>
            /// 增量
            /// </summary>
            INC,
            /// <summary>
            /// 绝对
            /// </summary>
            ABS
        }
        /// <summary>
        /// Light source choice; the member names are used as they stand and their order fixes the
        /// underlying values 0, 1, 2.
        /// </summary>
        public enum LightSelect
        {
            全开,
            只背光,
            只同轴
        }
        /// <summary>
        /// Selects whether the out-point measure is a time or a distance.
        /// </summary>
        public enum OutMode
        {
            Time,
            Distance
        }
        /// <summary>
        /// 点胶开始点类型
        /// </summary>
        public enum EndObj_Type
        {
            /// <summary>
            /// 无开始点[直接复制相关属性,不需要生成路径]
            /// </summary>
            None,
            /// <summary>
            /// 起始点-开始点
            /// </summary>
            Dot,
            /// <summary>
            /// 直线-开始点为直线起点
            /// </summary>
            Line,
            /// <summary>
            /// 圆弧-开始点为圆弧起点
            /// </summary>
            Arc,
            /// <summary>
            /// 圆弧-开始点为圆弧中心点
            /// </summary>
            ArcCen,
            /// <summary>
            /// 曲线
            /// </summary>
            Curve
        }
        /// <summary>
        /// Per-object defaults; Extend is the actual XY extension value, R_Offset the XY dispensing
        /// offset.
        /// </summary>
        public struct My_Default
        {
            /// <summary>
            /// 高度过滤值
            /// </summary>
            public double Altimetry_limit;
            /// <summary>
            /// XY延长实际值
            /// </summary>
            public double Extend;
            /// <summary>
            /// 点胶速度
            /// </summary>
            public double DispensingVel;
            /// <summary>
            /// 点胶XY偏移
            /// </summary>
            public PLC.Data.Main.BaseStructure.XYPosition R_Offset;
        }

        /// <summary>
        /// Supplies the altimetry result for the given dispensing object.
        /// </summary>
        public delegate PLC.DispensingEx.DispensingArcEx.AltimetryStatic GetAltimetryEventHandler(DispensingArc Dis);
        /// <summary>
        /// Raised with the object and the index of the mark now current.
        /// </summary>
        public delegate void MarkChangeEventHandler(DispensingArc Dis, int CurMark);
        /// <summary>
        /// XY点胶偏移值改变事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void MoveOffsetChangeEventHandler(DispensingArc Dis);
        /// <summary>
        /// DXF路径改变事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void PathChangeEventHandler(DispensingArc Dis);
        /// <summary>
        /// 点胶完成事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="ALM_Code"></param>
        public delegate void RunCompleteEventHandler(DispensingArc Dis, DispensingArcEx.DJ_ALM ALM_Code);
        /// <summary>
        /// 开始点胶事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="obj"></param>
        public delegate void RunStartEventHandler(DispensingArc Dis, object obj);
        /// <summary>
        /// 点胶停止事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void RunStopEventHandler(DispensingArc Dis);
        /// <summary>
        /// 点胶对象点胶开始事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void DisStartEventHandler(DispensingArc Dis);
    }
}
