using System.Collections.Generic;
using IxroNix.Control.Main;
using IxroNix.Data.SerializerTool;
using IxroNix.DispensingEx;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class TreeTests
    {
        private static TreeListNode Command(string text, double x)
        {
            TreeListNode cmd = new TreeListNode("Command", text) { IsCommand = true };
            cmd.Nodes.Add(new TreeListNode("X", "X", x, 3, 1000.0, -1000.0, "mm"));
            cmd.Nodes.Add(new TreeListNode("Enable", "Enable", true));
            return cmd;
        }

        [Fact]
        public void ProgramTreeIsEditedSelectedRemovedAndSaved()
        {
            using (MyTreeListView view = new MyTreeListView())
            {
                Assert.NotEqual(System.IntPtr.Zero, view.Handle);
                TreeListNode program = new TreeListNode("1", "program");
                view.Nodes.Add(program);
                TreeListNode dot = Command("Dot", 1.5), line = Command("Line", 2.5);
                program.Nodes.Add(dot);
                program.Nodes.Add(line);

                program.Expand();
                dot.Expand();
                Assert.True(dot.IsExpanded);
                Assert.Equal(5, view.Items.Count); // program, Dot, X, Enable, Line (its rows stay hidden)
                Assert.Equal(2, dot.Nodes[0].Level);

                // A value row is selected; the editor reads the command it belongs to.
                dot.Nodes[1].IsSelected = true;
                Assert.Same(dot.Nodes[1], view.SelectedObject);
                Assert.Equal(new List<TreeListNode> { dot }, view.SelectedNodes);

                program.Nodes.Remove(dot);
                Assert.Same(program, dot.Parent); // kept: the editors move a command by Remove, then Parent.Nodes.Insert
                Assert.Equal(0, line.Index);
                Assert.Same(program, line.Parent);

                TreeListNode copy = (TreeListNode)line.Clone();
                Assert.Same(copy, copy.Nodes[0].Parent);

                SaveNode saved = BinarySerializer.Deserialize<SaveNode>(BinarySerializer.Serialize(program.ToSaveNode()));
                TreeListNode loaded = new TreeListNode();
                loaded.FormSaveNode(saved);
                Assert.Equal("program", loaded.Text);
                Assert.Equal("Line", loaded.Nodes[0].Text);
                Assert.Equal(2.5, loaded.Nodes[0].Nodes[0].Value);
                Assert.Same(loaded.Nodes[0], loaded.Nodes[0].Nodes[1].Parent);
            }
        }

        [Fact]
        public void LanguageSwitchRaisesChangeAndPicksText()
        {
            Language.Message message = new Language.Message("中", "En", "日");
            List<string> changes = new List<string>();
            Language.FormLanguageChangeEventHandler handler = (oldLanguage, newLanguage) => changes.Add(oldLanguage + ">" + newLanguage);
            Language.FormLanguageChange += handler;
            try
            {
                Language.CultureLanguage = "ja-JP";
                Assert.Equal("日", message.String);
                Language.CultureLanguage = "ko-KR";
                Assert.Equal("En", message.String);
                Assert.Equal(new[] { "zh-CN>ja-JP", "ja-JP>ko-KR" }, changes);
            }
            finally
            {
                Language.CultureLanguage = "zh-CN";
                Language.FormLanguageChange -= handler;
            }
            Assert.Equal("中", message.String);
        }
    }
}
