namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        /// <summary>
        /// Handlers get no arguments and must reread whatever they need after the load.
        /// </summary>
        public delegate void LoadProductAfterEventHandler();

        /// <summary>产品载入之后（编辑界面据此重读程序）。</summary>
        public static event LoadProductAfterEventHandler LoadProductAfter;
    }
}
