using System;
using System.Windows.Forms;

namespace IxroNix.Control.Forms
{
    /// <summary>文字输入板：从 SourceValue 开始输入，确定时结果在 StrOutput。</summary>
    public class StrKeyPadForm : PadForm
    {
        /// <summary>原文字。</summary>
        public string SourceValue = "";

        /// <summary>输入的文字。</summary>
        public string StrOutput = "";

        private readonly TextBox textBox = new TextBox { Name = "value", Width = 300 };

        public StrKeyPadForm()
        {
            Panel.Controls.Add(textBox);
            AddFooter();
        }

        protected override void OnLoad(EventArgs e)
        {
            // SourceValue is a public field and may hold null, in which case the box starts empty.
            textBox.Text = SourceValue ?? "";
            base.OnLoad(e);
            // Selecting all text means the first keystroke replaces the old value instead of
            // appending to it.
            textBox.SelectAll();
        }

        protected override string Accept()
        {
            // StrOutput changes only on accept, so a cancelled pad leaves the previous result in
            // place.
            StrOutput = textBox.Text;
            return null;
        }
    }
}
