namespace IxroNix.Control.Main
{
    public static partial class Language
    {
        public partial class Message
        {
            // 隐藏的提示文字（按键名取占位，见 stubs/HiddenStrings）；Null 为空白提示的标记。
            public static readonly string Null = new HiddenText(nameof(Null)).DisLanguage, Error = new HiddenText(nameof(Error)).DisLanguage, Camera_Image_MODE_No_Image = new HiddenText(nameof(Camera_Image_MODE_No_Image)).DisLanguage;
        }
    }
}
