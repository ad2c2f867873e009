namespace IxroNix.Data.Main.Camera
{
    /// <summary>
    /// 视觉手动修正的设置：是否重新取像、点动的 X/Y 轴号与方向、提示文字，
    /// 及修正请求 ManEn（窗口关闭后复位）与 ManEnNoTime（由相机定时器转为 ManEn）。
    /// </summary>
    public struct ManStruct
    {
        public bool GetImage;
        public short AxisX, AxisY;
        public bool AxisX_Negate, AxisY_Negate;
        public string DisplayStr;
        public bool IsRetry;
        public bool ManEn, ManEnNoTime;
    }
}
