using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace IxroNix.Control.Main
{
    /// <summary>
    /// 界面语言：当前语言、切换事件与多语言文本。
    /// 语言序号与 Message/Messages 的参数位置一致：0 中文(默认)、1 英文、2 日文、3 韩文、4 越南文、5 泰文。
    /// </summary>
    public static partial class Language
    {
        /// <summary>各语言的区域名称，序号即语言序号。</summary>
        private static readonly string[] Cultures = { "zh-CN", "en-US", "ja-JP", "ko-KR", "vi-VN", "th-TH" };

        /// <summary>
        /// The start value is zh-CN, but the thread culture is touched only when the setter sees a
        /// different name.
        /// </summary>
        private static string cultureLanguage = Cultures[0];

        /// <summary>语言切换事件，参数为旧语言与新语言的区域名称。</summary>
        public delegate void FormLanguageChangeEventHandler(string oldLanguage, string newLanguage);

        public static event FormLanguageChangeEventHandler FormLanguageChange;

        /// <summary>当前语言的区域名称；设为另一种语言时切换界面区域并引发 FormLanguageChange。</summary>
        public static string CultureLanguage
        {
            get { return cultureLanguage; }
            set
            {
                // Null and the current name are ignored. Any other string is passed to
                // CultureInfo, even if it is not in Cultures.
                if (value == null || value == cultureLanguage)
                {
                    return;
                }
                string old = cultureLanguage;
                cultureLanguage = value;
                // Only the calling thread's UI culture changes.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(value);
                // Raised after the culture switch, so handlers reading resources already get the
                // new language.
                FormLanguageChange?.Invoke(old, value);
            }
        }

        /// <summary>当前语言的序号（未列出的区域按英文）。</summary>
        public static int Index
        {
            get
            {
                int i = Array.IndexOf(Cultures, cultureLanguage);
                // A name outside Cultures, such as "fr-FR", counts as English (1).
                return i < 0 ? 1 : i;
            }
        }

        public static bool IsDefaultCulture => Index == 0;
        public static bool IsJapanese => Index == 2;
        public static bool IsKorean => Index == 3;
        public static bool IsVietnamese => Index == 4;
        public static bool IsThai => Index == 5;

        /// <summary>按当前语言从资源中设置控件及其子控件、菜单项的文本（资源中没有的保持原样）。</summary>
        public static void ApplyResouce(System.Windows.Forms.Control control, ResourceManager res)
        {
            // The resource key is Name + ".Text"; a control named "btnOk" reads "btnOk.Text".
            SetText(res, control.Name, s => control.Text = s);
            // ToolStrip items are not in Controls, so they need their own walk.
            if (control is ToolStrip strip)
            {
                foreach (ToolStripItem item in strip.Items)
                {
                    ApplyResouce(item, res);
                }
            }
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                ApplyResouce(child, res);
            }
        }

        private static void ApplyResouce(ToolStripItem item, ResourceManager res)
        {
            SetText(res, item.Name, s => item.Text = s);
            if (item is ToolStripDropDownItem drop)
            {
                foreach (ToolStripItem sub in drop.DropDownItems)
                {
                    ApplyResouce(sub, res);
                }
            }
        }

        private static void SetText(ResourceManager res, string name, Action<string> set)
        {
            // Unnamed controls and items are skipped.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            string text;
            try
            {
                // GetString returns null for a missing key. The exception is thrown only when no
                // resource set is found at all. Both cases leave the text unchanged.
                text = res.GetString(name + ".Text", Thread.CurrentThread.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return;
            }
            if (text != null)
            {
                set(text);
            }
        }

        /// <summary>按语言序号取一项（缺少该语言时取英文，再缺时取第一项）。</summary>
        private static T Pick<T>(T[] items)
        {
            int i = Index;
            // items must not be empty. With Index 4 and two items, this returns items[1]; with one
            // item, it returns items[0].
            return i < items.Length ? items[i] : items[items.Length > 1 ? 1 : 0];
        }

        /// <summary>一条多语言文本，参数依语言序号排列。</summary>
        [Serializable]
        public partial class Message
        {
            private readonly string[] texts;

            public Message(params string[] texts)
            {
                // No arguments become one empty text, so Pick never gets an empty array.
                this.texts = texts.Length == 0 ? new[] { "" } : texts;
            }

            /// <summary>当前语言的文本。</summary>
            public string String => Pick(texts);

            public override string ToString() => String;
        }

        /// <summary>一组多语言文本表，每个参数是一种语言的整张表。</summary>
        [Serializable]
        public class Messages
        {
            private readonly string[][] tables;

            public Messages(params string[][] tables)
            {
                // The array is stored as given. Each table set must be non-empty for Pick.
                this.tables = tables;
            }

            /// <summary>当前语言的文本表。</summary>
            public string[] String => Pick(tables);
        }

        /// <summary>以当前语言显示 Message 的消息框。</summary>
        public static class MessageBox
        {
            public static DialogResult Show(IWin32Window owner, Message message, MessageBoxButtons buttons, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
            {
                // The caption is always empty. The text is resolved when Show is called.
                return System.Windows.Forms.MessageBox.Show(owner, message.String, "", buttons, icon, defaultButton);
            }
        }
    }
}
