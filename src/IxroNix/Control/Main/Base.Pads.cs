using IxroNix.Control.Forms;

namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        /// <summary>修改数值时是否要求填写原因（各输入板的 CauseEN 取此值）。</summary>
        public static bool CauseEN;

        /// <summary>
        /// Each pad is created on first use and recreated after it has been disposed (for example,
        /// closed). The properties therefore never return a disposed form.
        /// </summary>
        private static NumPadForm numPad;
        private static TypePadForm typePad;
        private static StrKeyPadForm strKeyPad;

        /// <summary>数字输入板（全程序共用一个）。</summary>
        public static NumPadForm NumPad => numPad == null || numPad.IsDisposed ? numPad = new NumPadForm() : numPad;

        /// <summary>选项选择板。</summary>
        public static TypePadForm TypePad => typePad == null || typePad.IsDisposed ? typePad = new TypePadForm() : typePad;

        /// <summary>文字输入板。</summary>
        public static StrKeyPadForm StrKeyPad => strKeyPad == null || strKeyPad.IsDisposed ? strKeyPad = new StrKeyPadForm() : strKeyPad;
    }
}
