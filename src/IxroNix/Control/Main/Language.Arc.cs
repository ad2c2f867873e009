namespace IxroNix.Control.Main
{
    public static partial class Language
    {
        // 隐藏的资源文本（未解码），按键名给出占位文本，与 stubs/HiddenStrings 相同。
        public static string rb_Eer_Catch_6 => "#" + nameof(rb_Eer_Catch_6);
        public static string rb_Eer_Catch_7 => "#" + nameof(rb_Eer_Catch_7);
    }
}
