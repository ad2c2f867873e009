using System;
using System.Collections.Generic;

namespace IxroNix.DispensingEx
{
    /// <summary>程序树节点的保存形式：名称、文本、数值、启用状态与子节点。</summary>
    [Serializable]
    public class SaveNode
    {
        public string Name;
        public string Text;
        public object Value;
        public bool Enabled;
        /// <summary>
        /// Starts as an empty list rather than null, so a leaf has no children but is never null.
        /// </summary>
        public List<SaveNode> Nodes = new List<SaveNode>();

        public SaveNode(string Name, string Text, object Value, bool Enabled)
        {
            this.Name = Name;
            this.Text = Text;
            this.Value = Value;
            this.Enabled = Enabled;
        }
    }
}
