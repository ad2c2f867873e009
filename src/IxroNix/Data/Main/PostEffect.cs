namespace IxroNix.Data.Main.BaseStructure
{
    /// <summary>3D 模型的后期效果；To() 给出模型的 PostEffects 文字（效果名）。</summary>
    public enum PostEffect
    {
        DepthArea
    }

    public static class PostEffectExtensions
    {
        /// <summary>
        /// The text is the member name, so renaming a member changes the PostEffects text.
        /// </summary>
        public static string To(this PostEffect effect) => effect.ToString();
    }
}

namespace IxroNix.Data.Main
{
    public static class InitExtensions
    {
        /// <summary>对对象执行一次设定并返回该对象（用于链式构建模型）。</summary>
        public static T Init<T>(this T obj, System.Action<T> init)
        {
            // Exceptions from init propagate and the object is not returned.
            init(obj);
            return obj;
        }
    }
}
