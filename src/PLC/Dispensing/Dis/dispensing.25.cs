/*
 * Declares the callback signatures and the value types that the partial Dispensing class uses. The
 * delegate types hand their handlers the Dispensing instance that raised them, and some pass one
 * extra value. The enums name choices for array ordering, arc shape, output mode, end-object kind,
 * data initialization, step state and extra-axis moves. A struct groups default numeric settings
 * with a centre position.
 */
using PLC.Data.Main.BaseStructure;

namespace PLC.Dispensing.Dis
{
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {

        public delegate void RunStartEventHandler(Dispensing Dis);

        public delegate void RunStopEventHandler(Dispensing Dis);

        /// <summary>
        /// Besides the instance, the handler receives the DJ_ALM code that the run finished with.
        /// </summary>
        public delegate void RunCompleteEventHandler(Dispensing Dis, DJ_ALM ALM_Code);

        public delegate void DisStartEventHandler(Dispensing Dis);

        public delegate void PathChangeEventHandler(Dispensing Dis);

        public delegate void MoveOffsetChangeEventHandler(Dispensing Dis);

        /// <summary>
        /// This is the only delegate here that returns a value. If several handlers are attached,
        /// invoking it yields the last handler's AltimetryStatic.
        /// </summary>
        public delegate PLC.DispensingEx.DispensingEx.AltimetryStatic GetAltimetryEventHandler(Dispensing Dis);

        public delegate void MarkChangeEventHandler
        (Dispensing Dis, int CurMark);

        public enum ArrayMode
        {
            XY_Sort,
            YX_Sort
        }

        public enum ArcType
        {
            Arc,
            Evolvent,
            EvolventClose
        }

        public enum OutMode
        {
            Time,
            Distance
        }

        public enum EndObj_Type
        {
            None,
            Dot,
            Line,
            Arc,
            ArcCen,
            Curve
        }
        public enum DataInit_Type
        {
            Init,
            No_Init
        }

        public enum State
        {
            无效,
            执行,
            执行中,
            成功,
            失败,
            手动确认
        }

        /// <summary>
        /// The ushort backing gives INC the value 0 and ABS the value 1.
        /// </summary>
        public enum ExtAxisMode : ushort
        {
            INC,
            ABS
        }

        public struct My_Default
        {
            public double Altimetry_limit;
            public double DotMaxWidth;
            public double DotMaxWidthFailover;
            public double LeftRight_Spare;
            public double TV_Spare;
            public double TV_Space;
            public double UV_Extend;
            public double Up_Spare;
            public double Down_Spare;
            public double IC_LeftRight_Spare;
            public double IC_UpDown_Spare;
            public double Extend;
            public double Shift;
            /// <summary>
            /// This is the only integer setting here; the others are doubles.
            /// </summary>
            public int Ag_Time;
            public double DispensingVel;
            public double PulseWidth;
            public double R_X_Offset;
            public double R_Y_Offset;
            public double R_R_Offset;
            public XYPosition Cen;
            /// <summary>
            /// Each My_Default carries its own DataInit_Type choice, alongside the centre point
            /// Cen.
            /// </summary>
            public PLC.Dispensing.Dis.Dispensing.DataInit_Type DataInti;
        }
    }
}
