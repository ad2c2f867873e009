using System.Windows.Forms;

namespace IxroNix.Control.Forms
{
    /// <summary>选项选择板：SetItems 给出选项与当前项，确定时选中的项在 ReturnString。</summary>
    public class TypePadForm : PadForm
    {
        /// <summary>选中的项。</summary>
        public string ReturnString = "";

        private readonly ListBox list = new ListBox { Name = "items", Width = 220, Height = 200 };

        public TypePadForm()
        {
            // Double-clicking an item confirms directly, without using the footer.
            list.DoubleClick += (s, e) => Confirm();
            Panel.Controls.Add(list);
            AddFooter();
        }

        /// <summary>设置选项，并选中 current。</summary>
        public void SetItems(string[] items, string current)
        {
            list.Items.Clear();
            list.Items.AddRange(items);
            // ReturnString holds current until Accept replaces it with the selected item, so it
            // reports the prior value if nothing is accepted.
            list.SelectedItem = current;
            ReturnString = current;
        }

        protected override string Accept()
        {
            // With nothing selected, a message is returned instead of null and ReturnString keeps
            // its earlier value.
            if (list.SelectedItem == null)
            {
                return "请选择 / Select an item";
            }
            ReturnString = (string)list.SelectedItem;
            return null;
        }
    }
}
