namespace IxroNix.Data.Main
{
    /// <summary>圆弧点胶工站之间的互锁（创建工站时传入，工站保存引用）。</summary>
    public class InterlockArcClass
    {
        /// <summary>工站在互锁中的序号。</summary>
        public enum DisNo
        {
        }
    }
}
