using YKCat2;

namespace IxroNix.YKM
{
    /// <summary>轴编码器的位置比较输出：比较点（脉冲数）依次到达时输出位切换。</summary>
    public partial class YK_Encoder
    {
        public readonly YK_Axis Axis;
        YKS_CompareConfig compareConfig;

        public YK_Encoder(YK_Axis axis) { Axis = axis; }

        /// <summary>比较参数：写入时下发到卡。</summary>
        public YKS_CompareConfig CompareConfig
        {
            get => compareConfig;
            set
            {
                // The field is set before the card write, so the getter returns the new value
                // whatever the write does.
                compareConfig = value;
                ProCon.YKM_AxisWriteCompareConfig(0, Axis.Num, value);
            }
        }

        /// <summary>加入一个比较点。</summary>
        public void AddCompareValue(YKS_CompareItemData item) => ProCon.YKM_AxisAddCompareData(0, Axis.Num, item);

        /// <summary>
        /// This starts comparing against the points already added.
        /// </summary>
        public void StartCompare() => ProCon.YKM_AxisStartCompare(0, Axis.Num);

        /// <summary>停止比较并清除比较点。</summary>
        public void StopCompare() => ProCon.YKM_AxisStopCompare(0, Axis.Num);
    }
}
