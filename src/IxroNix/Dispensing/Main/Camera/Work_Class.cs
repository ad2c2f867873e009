/*
 * Describes one dispensing camera operation: a handler delegate, a display name and an optional
 * list of adjustable numeric parameters. The constructor turns each parameter into a TreeListNode
 * so its value and limits can be shown or edited. DataType holds one parameter's name, unit,
 * precision, limits and current value. Work_Dl is the signature any handler must match.
 */
using static IxroNix.Control.Main.Language;
using IxroNix.Data;

using System;
using System.Collections.Generic;

namespace IxroNix.Dispensing.Main.Camera
{
    using PLC = IxroNix.Data.PLC;

    /// <summary>
    /// 作業を表すクラス
    /// </summary>
    public class Work_Class
    {
        /// <summary>
        /// Public delegate field, so callers can attach more handlers with += after construction.
        /// </summary>
        public Work_Dl Work;
        public Dis.Dispensing.State Flag;
        /// <summary>
        /// 動作名
        /// </summary>
        public readonly Message Name;
        /// <summary>
        /// 使用するデータのアドレス
        /// </summary>
        public readonly DataType[] Data;
        /// <summary>
        /// Holds one node per Data element, or none when Data is null.
        /// </summary>
        public List<TreeListNode> Nodes;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Work_Class(Work_Dl Work, Message Name, DataType[] Data = null)
        {
            // Combining into the field, which starts null, leaves exactly the given handler; a
            // null argument leaves Work null.
            this.Work += Work;
            this.Name = Name;
            this.Data = Data;
            Nodes = new List<TreeListNode>();
            if (Data != null)
            {
                for (int i = 0; i < Data.Length; i++)
                {
                    // One row per parameter in array order, keyed "Data" plus its index (0, 1, 2…),
                    // seeded with the parameter's current value, limits and unit.
                    Nodes.Add(new TreeListNode("Data" + i.ToString(), Data[i].Name.String, Data[i].Value, Data[i].DecimalPlaces, Data[i].Max, Data[i].Min, Data[i].Unit));
                }
            }
        }

        /// <summary>
        /// DataType is a struct, so writing Value through Data[i] updates the array element in
        /// place, while writing it on a local copy does not.
        /// </summary>
        public struct DataType
        {
            /// <summary>
            /// 使用するデータが何なのかを説明する文章
            /// </summary>
            public readonly Message Name;
            /// <summary>
            /// 単位
            /// </summary>
            public readonly string Unit;
            /// <summary>
            /// 小数点以下の桁数
            /// </summary>
            public readonly int DecimalPlaces;
            /// <summary>
            /// 最大値
            /// </summary>
            public readonly double Max;
            /// <summary>
            /// 最小値
            /// </summary>
            public readonly double Min;
            /// <summary>
            /// 値
            /// 最小値以下の場合最小値と同じにする
            /// 最大値以上の場合最大値と同じにする
            /// </summary>
            public double Value
            {
                readonly get => _Value;
                set
                {
                    // An equal value skips the PLC.Limit call and leaves the stored value
                    // unchanged.
                    if (_Value != value)
                        _Value = PLC.Limit(value, Min, Max);
                }
            }
            private double _Value;
            /// <summary>
            /// デフォルトの値
            /// </summary>
            public readonly double DefaultValue;
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DataType(Message Name, string Unit, int DecimalPlaces, double Max, double Min, double DefaultValue)
            {
                if (Min > Max)
                    new ArgumentException();
                if (DefaultValue > Max)
                    new ArgumentException();
                if (DefaultValue < Min)
                    new ArgumentException();
                if (DecimalPlaces < 0)
                    new ArgumentException();
                this.Name = Name;
                this.Unit = Unit;
                this.DecimalPlaces = DecimalPlaces;
                this.Max = Max;
                this.Min = Min;
                this.DefaultValue = DefaultValue;
                // The starting value is stored directly rather than through the Value setter, so
                // it is not passed to PLC.Limit.
                _Value = this.DefaultValue;
            }
        }
        public delegate void Work_Dl(object sender, Work_Class Work, uint GroupIndex, int Num, int FlagNum, int CCD_Num);
    }
}
