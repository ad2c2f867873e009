using System;

namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        // 数值输入框单位的隐藏文本（按键名取占位，见 stubs/HiddenStrings）
        /// <summary>产品载入之后（编辑界面据此重读程序）。</summary>
        public static event LoadProductAfterEventHandler LoadProductAfter;

        public static readonly HiddenText NumericUpDownMessage = new HiddenText(nameof(NumericUpDownMessage)), AngleNumericUpDownMessage = new HiddenText(nameof(AngleNumericUpDownMessage)), SpeedNumericUpDownMessage = new HiddenText(nameof(SpeedNumericUpDownMessage)), TimeNumeric = new HiddenText(nameof(TimeNumeric));
    }
}
