using System.Resources;

namespace IxroNix.Control.Main
{
    /// <summary>可按资源切换显示语言的控件。</summary>
    public interface ILanguage
    {
        /// <summary>
        /// Lets a control set texts that ApplyResouce's Name.Text lookup cannot reach.
        /// </summary>
        void LanguageEx(ResourceManager res);
    }
}
