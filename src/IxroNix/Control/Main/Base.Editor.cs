namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        public delegate void LoadProductAfterEventHandler();

        /// <summary>换产品（PLC.CurrentID 改变）之后引发，编辑器重读程序。</summary>
        public static event LoadProductAfterEventHandler LoadProductAfter;

        /// <summary>引发 LoadProductAfter。</summary>
        public static void OnLoadProductAfter() => LoadProductAfter?.Invoke();
    }
}
