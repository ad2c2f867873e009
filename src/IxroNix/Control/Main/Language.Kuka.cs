namespace IxroNix.Control.Main
{
    public static partial class Language
    {
        // 编辑日志的隐藏文本（按键名取占位，见 stubs/HiddenStrings）
        public static readonly string DJ_APlot = new HiddenText(nameof(DJ_APlot)).DisLanguage, Language2 = new HiddenText(nameof(Language2)).DisLanguage, DJ_EditTree = new HiddenText(nameof(DJ_EditTree)).DisLanguage;

        public partial class Message
        {
            // 权限提示的隐藏文本
            public static readonly string 层开关点 = new HiddenText(nameof(层开关点)).DisLanguage, 用户权限不足 = new HiddenText(nameof(用户权限不足)).DisLanguage, 当前用户权限 = new HiddenText(nameof(当前用户权限)).DisLanguage;
        }
    }
}
