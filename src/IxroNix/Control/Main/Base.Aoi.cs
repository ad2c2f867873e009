namespace IxroNix.Control.Main
{
    public static partial class Base
    {
        /// <summary>
        /// Takes no arguments; PLC.ReadHold subscribes to it to store the hold areas.
        /// </summary>
        public delegate void SaveWorkEventHandler();

        /// <summary>保存工作数据（程序退出前引发，各工站写入各自的数据文件）。</summary>
        public static event SaveWorkEventHandler SaveWork;

        /// <summary>引发 SaveWork。</summary>
        public static void OnSaveWork() => SaveWork?.Invoke();
    }
}
