using YKCat2;

namespace IxroNix.YKM
{
    /// <summary>IO 点在卡上的地址：字节号 CH 与位号 No。</summary>
    public struct YK_Addr
    {
        public byte CH, No;

        public YK_Addr(byte ch, byte no) { CH = ch; No = no; }
    }

    /// <summary>输出的用途。</summary>
    public enum BolbType
    {
        None,
        VisionPoint,
    }

    /// <summary>数字输出（阀、气缸等）。</summary>
    public partial class YK_Y
    {
        /// <summary>
        /// YK_Addr is a struct, so copying ActualAddr gives an independent address.
        /// </summary>
        public YK_Addr ActualAddr;

        /// <summary>输出由轴组缓冲区（运动中的比较输出）执行。</summary>
        public bool Y_EX;

        /// <summary>输出的用途。</summary>
        public BolbType MyBolbType;

        public YK_Y(byte ch, byte no) { ActualAddr = new YK_Addr(ch, no); }

        /// <summary>输出状态：读写卡上的输出位。</summary>
        public bool Out
        {
            // Every get and set goes straight to the card. The getter reads back the card's output
            // state, not a cached value.
            get
            {
                YKE_BOOL v = YKE_BOOL.YKE_BOOL_FALSE;
                ProCon.YKM_ReadDigitalOutput(0, ActualAddr.CH, ActualAddr.No, ref v);
                return v != YKE_BOOL.YKE_BOOL_FALSE;
            }
            set
            {
                ProCon.YKM_WriteDigitalOutput(0, ActualAddr.CH, ActualAddr.No, value ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE);
            }
        }
    }

    /// <summary>带编码器位置比较的数字输出：沿 X 或 Y 轴按位置开关。</summary>
    public partial class YK_YEncoder : YK_Y
    {
        public YK_Encoder EncoderX, EncoderY;

        public YK_YEncoder(byte ch, byte no, YK_Encoder encoderX, YK_Encoder encoderY) : base(ch, no)
        {
            EncoderX = encoderX;
            EncoderY = encoderY;
        }
    }

    /// <summary>PWM 输出：卡号与通道。</summary>
    public partial class YK_Pwm : YK_Y
    {
        public uint CardNum, Channel;

        /// <summary>
        /// ch and no go to the base class as a digital address. CardNum and Channel are kept
        /// separately for the PWM output.
        /// </summary>
        public YK_Pwm(byte ch, byte no, uint cardNum, uint channel) : base(ch, no)
        {
            CardNum = cardNum;
            Channel = channel;
        }
    }

    /// <summary>数字输入。</summary>
    public partial class YK_X
    {
        public YK_Addr ActualAddr;

        public YK_X(byte ch, byte no) { ActualAddr = new YK_Addr(ch, no); }
    }
}
