/*
 * Tests the tree node model behind the program editor inside a live list view. It covers sibling
 * navigation, expansion and row counts, mapping selected value rows back to their command, removal
 * that keeps the parent, cloning, and a binary save round trip. One program node with two commands
 * from Command is mutated step by step, so each assertion depends on the state left by the steps
 * before it.
 */
using System.Collections.Generic;
using IxroNix.Data.SerializerTool;
using IxroNix.DispensingEx;
using Xunit;

namespace IxroNix.Dispensing.Tests
{
    [Collection("Machine")]
    public class TreeTests
    {
        /// <summary>
        /// Builds a command node with two value rows: X holding x (with its remaining constructor
        /// arguments) at index 0, and Enable holding true at index 1. Later assertions index these
        /// rows by position.
        /// </summary>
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
                // Reading Handle creates the native control, so the expansion and selection below
                // run against a real window.
                Assert.NotEqual(System.IntPtr.Zero, view.Handle);
                TreeListNode program = new TreeListNode("1", "program");
                view.Nodes.Add(program);
                TreeListNode dot = Command("Dot", 1.5), line = Command("Line", 2.5);
                program.Nodes.Add(dot);
                program.Nodes.Add(line);
                Assert.Same(line, dot.NextNode);
                Assert.Null(program.NextNode); // a top-level node has no parent to look in

                program.Expand();
                dot.Expand();
                Assert.True(dot.IsExpanded);
                Assert.Equal(5, view.Items.Count); // program, Dot, X, Enable, Line (its rows stay hidden)
                // Level counts from 0 at the top-level node: program is 0, dot is 1 and its X row
                // is 2.
                Assert.Equal(2, dot.Nodes[0].Level);

                // A value row is selected; the editor reads the command it belongs to.
                dot.Nodes[1].IsSelected = true;
                Assert.Same(dot.Nodes[1], view.SelectedObject);
                Assert.Equal(new List<TreeListNode> { dot }, view.SelectedNodes);

                // Two rows of a command that sits in another command select the inner command only.
                TreeListNode inner = Command("Sub", 0.5);
                dot.Nodes.Add(inner);
                inner.Expand();
                view.SelectedObjects = inner.Nodes;
                // Lets queued window messages be handled before SelectedNodes is read, so the
                // selection set on the control is reflected.
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(new List<TreeListNode> { inner }, view.SelectedNodes);
                // Removing inner leaves dot with only its two rows again for the steps below.
                dot.Nodes.Remove(inner);

                program.Nodes.Remove(dot);
                Assert.Same(program, dot.Parent); // kept: the editors move a command by Remove, then Parent.Nodes.Insert
                // With dot gone, line moves from index 1 to 0.
                Assert.Equal(0, line.Index);
                Assert.Same(program, line.Parent);

                TreeListNode copy = (TreeListNode)line.Clone();
                // Cloning re-parents the copied rows to the copy rather than leaving them pointing
                // at line.
                Assert.Same(copy, copy.Nodes[0].Parent);

                // Going through bytes checks that the SaveNode form survives serialization, not
                // only in memory.
                SaveNode saved = BinarySerializer.Deserialize<SaveNode>(BinarySerializer.Serialize(program.ToSaveNode()));
                TreeListNode loaded = new TreeListNode();
                loaded.FormSaveNode(saved);
                Assert.Equal("program", loaded.Text);
                // Line is child 0 because dot was removed before saving, and its X row still holds
                // 2.5.
                Assert.Equal("Line", loaded.Nodes[0].Text);
                Assert.Equal(2.5, loaded.Nodes[0].Nodes[0].Value);
                Assert.Same(loaded.Nodes[0], loaded.Nodes[0].Nodes[1].Parent);
            }
        }
    }
}
