namespace IxroNix.Control.Main
{
    public static partial class Language
    {
        // 报警提示的隐藏文本（按键名取占位，见 stubs/HiddenStrings）
        public static readonly string rb_Eer_Catch_6 = new HiddenText(nameof(rb_Eer_Catch_6)).DisLanguage, rb_Eer_Catch_7 = new HiddenText(nameof(rb_Eer_Catch_7)).DisLanguage;
    }
}
