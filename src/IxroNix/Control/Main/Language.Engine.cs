namespace IxroNix.Control.Main
{
    public static partial class Language
    {
        public partial class Message
        {
            // 隐藏的提示文字（占位：由名称生成）；Null 为空白提示的标记。
            public static readonly string Null = "#Null";
            public static readonly string Error = "#Error";
            public static readonly string Camera_Image_MODE_No_Image = "#Camera_Image_MODE_No_Image";
        }
    }
}
