namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        // 数值输入框单位的隐藏文本（按键名取占位，见 stubs/HiddenStrings）
        public static readonly HiddenText NumericUpDownMessage = new HiddenText(nameof(NumericUpDownMessage)), AngleNumericUpDownMessage = new HiddenText(nameof(AngleNumericUpDownMessage)), SpeedNumericUpDownMessage = new HiddenText(nameof(SpeedNumericUpDownMessage)), TimeNumeric = new HiddenText(nameof(TimeNumeric));
    }
}
