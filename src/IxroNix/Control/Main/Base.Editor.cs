namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        public delegate void LoadProductAfterEventHandler();

        /// <summary>引发 LoadProductAfter。</summary>
        public static void OnLoadProductAfter() => LoadProductAfter?.Invoke();
    }
}
