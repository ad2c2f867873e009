/*
 * Holds the toolbar, key and dialog handlers of the Kuka dispensing program editor, all working on
 * treeView1, whose single root node holds the program steps as its direct children. Steps come in
 * from a CAD import, are shifted in bulk per step kind, deleted, or given new position points; a
 * program run starts an external simulation, and other handlers open and save program files. Edits
 * follow a fixed order: first ADD_UndoList takes a snapshot of the tree, then the tree changes,
 * then Write_db stores it where the handler calls it. Most handlers return early when
 * PLC.CurrentID is 0.
 */
using BrightIdeasSoftware;
using HelixToolkit.Wpf;
using HelixToolkit.Wpf.SharpDX;
using Garretor;
using IxroNix.Control;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.Dispensing.Main;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Message = IxroNix.Control.Main.Language.Message;
using MessageBox = IxroNix.Control.Main.Language.MessageBox;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ImportCad_Click(object sender, EventArgs e)
		{
			// With PLC.CurrentID at 0 the import dialog never opens.
			if (IxroNix.Data.PLC.CurrentID == 0L)
			{
				return;
			}
			using (IxroNix.Dispensing.Main.CADForm cADForm = new IxroNix.Dispensing.Main.CADForm
			{
				DisEditKuka = this,
				IsKuka = true
			})
			{
				try
				{
					if (cADForm.ShowDialog() == DialogResult.OK)
					{
						// The undo snapshot must come before the replacement, or undo would hold
						// the imported tree instead of the old one.
						ADD_UndoList(treeView1);
						// The new steps are written with Write_db, then loaded back through
						// Read_db, and only then is the six-part message shown.
						ReplaceWithCadNodes(treeView1, cADForm.Result);
						Write_db();
						Read_db();
						MessageBox.Show(FindForm(), new Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28706), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28726), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28786), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28816), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28846), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28914)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					}
				}
				catch (Exception ex)
				{
					// Any exception from the dialog, the replacement, the write or the read ends
					// here and is shown in full; it is not rethrown, and the undo snapshot taken
					// before it stays on the list.
					MessageBox.Show(FindForm(), new Message(ex.ToString()), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Changes one named child of parentNode ("X", "Y", "Z", "A", "B", "C", the speed child or
		/// the threshold child). X, Y and Z get offset added with no limit, A and B are added,
		/// reduced modulo 360 and clamped into Dis limits, C wraps into 0..359.999, and speed and
		/// threshold take offset as their new absolute value. When the child is missing nothing
		/// changes. Each change refreshes the row and then raises OnNodeValueChanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyBatchChange(TreeListNode parentNode, double offset, BatchChangeForm._Option option)
		{
			switch (option)
			{
			case BatchChangeForm._Option.X偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "X");
				if (target == null)
				{
					break;
				}
				// The cast unboxes Value, so it must hold a boxed double; any other stored type
				// throws InvalidCastException.
				target.Value = (double)target.Value + offset;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.Y偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "Y");
				if (target == null)
				{
					break;
				}
				target.Value = (double)target.Value + offset;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.Z偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "Z");
				if (target == null)
				{
					break;
				}
				target.Value = (double)target.Value + offset;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.A偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "A");
				if (target == null)
				{
					break;
				}
				double value = (double)target.Value + offset;
				// C# % keeps the sign of the left side, so the result lies in (-360, 360): 300 +
				// 100 = 400 becomes 40, and -300 - 100 = -400 becomes -40, before the clamp into
				// Dis.A_Min..Dis.A_Max.
				value %= 360.0;
				if (value < Dis.A_Min)
				{
					value = Dis.A_Min;
				}
				else if (value > Dis.A_Max)
				{
					value = Dis.A_Max;
				}
				target.Value = value;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.B偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "B");
				if (target == null)
				{
					break;
				}
				double value = (double)target.Value + offset;
				// Same reduction as A: a result such as -40 stays negative and is then clamped
				// into Dis.B_Min..Dis.B_Max.
				value %= 360.0;
				if (value < Dis.B_Min)
				{
					value = Dis.B_Min;
				}
				else if (value > Dis.B_Max)
				{
					value = Dis.B_Max;
				}
				target.Value = value;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.C偏移:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "C");
				if (target == null)
				{
					break;
				}
				// C is kept in 0..359.999 and wraps both ways: 350 + 20 = 370 becomes 10, and
				// 10 - 30 becomes 340.
				double value = (double)target.Value + offset;
				value %= 360.0;
				if (value < 0.0)
				{
					value += 360.0;
				}
				else if (value > 359.999)
				{
					// Values between 359.999 and 360 are capped at 359.999 so C never reaches 360.
					value = 359.999;
				}
				target.Value = value;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.速度:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "速度");
				if (target == null)
				{
					break;
				}
				// For speed the entered number is the new value, not an offset: entering 50 sets
				// speed to 50 whatever it was before.
				target.Value = offset;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			case BatchChangeForm._Option.阀值:
			{
				TreeListNode target = parentNode.Nodes.Find((TreeListNode node) => node.Text == "阀值");
				if (target == null)
				{
					break;
				}
				// The threshold also takes the entered number as its absolute value.
				target.Value = offset;
				treeView1.RefreshObject(target);
				treeView1.OnNodeValueChanged(target);
				break;
			}
			}
		}

		/// <summary>
		/// Runs one batch change, chosen in BatchChangeForm, over the root's direct steps. Steps
		/// are grouped by ImageIndex, and each group accepts only some options: kinds 0 and 12
		/// accept coordinates only, 1 adds speed, 2 adds threshold, 3 and 13 also move an SP child,
		/// 5 and 6 shift their point list, and 9 accepts threshold only. Steps of other kinds, and
		/// options that a kind does not accept, are left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BatchChange_Click(object sender, EventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID == 0L)
			{
				return;
			}
			// A batch needs exactly one root node with at least one step under it.
			if (treeView1.Nodes.Count != 1 || treeView1.Nodes[0].Nodes.Count <= 0)
			{
				return;
			}
			// Max is the index of the last step: with 8 steps it is 7.
			BatchChangeForm form = new BatchChangeForm
			{
				Max = treeView1.Nodes[0].Nodes.Count - 1
			};
			if (form.ShowDialog(FindForm()) == DialogResult.OK)
			{
				// A snapshot is taken even if no step ends up changed.
				ADD_UndoList(treeView1);
				BatchChangeForm._Option meOption = form.MeOption;
				// Only direct children of the root are searched; points nested deeper are reached
				// only through the kind-specific handling below.
				List<TreeListNode> nodesImage0 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 0);
				if (nodesImage0.Count > 0)
				{
					foreach (TreeListNode item in nodesImage0)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 12 accepts the same options as kind 0.
				List<TreeListNode> nodesImage12 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 12);
				if (nodesImage12.Count > 0)
				{
					foreach (TreeListNode item in nodesImage12)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 1 also accepts a speed change.
				List<TreeListNode> nodesImage1 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 1);
				if (nodesImage1.Count > 0)
				{
					foreach (TreeListNode item in nodesImage1)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
						case BatchChangeForm._Option.速度:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 2 also accepts a threshold change, but not speed.
				List<TreeListNode> nodesImage2 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 2);
				if (nodesImage2.Count > 0)
				{
					foreach (TreeListNode item in nodesImage2)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
						case BatchChangeForm._Option.阀值:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				List<TreeListNode> nodesImage3 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 3);
				if (nodesImage3.Count > 0)
				{
					foreach (TreeListNode item in nodesImage3)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						{
							ApplyBatchChange(item, form.Value, meOption);
							// For kinds 3 and 13, a position shift must also move the SP child so
							// the pair moves together; a step without an SP child moves alone.
							// Angles and speed change only the item itself.
							TreeListNode spNode = item.Nodes.Find((TreeListNode node) => node.Text == "SP");
							if (spNode != null) ApplyBatchChange(spNode, form.Value, meOption);
							break;
						}
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
						case BatchChangeForm._Option.速度:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 13 is handled exactly like kind 3.
				List<TreeListNode> nodesImage13 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 13);
				if (nodesImage13.Count > 0)
				{
					foreach (TreeListNode item in nodesImage13)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						{
							ApplyBatchChange(item, form.Value, meOption);
							TreeListNode spNode = item.Nodes.Find((TreeListNode node) => node.Text == "SP");
							if (spNode != null) ApplyBatchChange(spNode, form.Value, meOption);
							break;
						}
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
						case BatchChangeForm._Option.速度:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				List<TreeListNode> nodesImage5 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 5);
				if (nodesImage5.Count > 0)
				{
					foreach (TreeListNode item in nodesImage5)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
							// For kinds 5 and 6, position and angle shifts go to every point of the
							// step's point list; a step holding its one point itself is shifted
							// itself. Speed is applied to the item.
							(item.Nodes.Find((TreeListNode node) => node.OperType == MyTreeListView.OperationType.Dots)?.Nodes.ToList() ?? new List<TreeListNode> { item }).ForEach(delegate(TreeListNode node)
							{
								ApplyBatchChange(node, form.Value, meOption);
							});
							break;
						case BatchChangeForm._Option.速度:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 6 is handled exactly like kind 5.
				List<TreeListNode> nodesImage6 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 6);
				if (nodesImage6.Count > 0)
				{
					foreach (TreeListNode item in nodesImage6)
					{
						switch (meOption)
						{
						case BatchChangeForm._Option.X偏移:
						case BatchChangeForm._Option.Y偏移:
						case BatchChangeForm._Option.Z偏移:
						case BatchChangeForm._Option.A偏移:
						case BatchChangeForm._Option.B偏移:
						case BatchChangeForm._Option.C偏移:
							(item.Nodes.Find((TreeListNode node) => node.OperType == MyTreeListView.OperationType.Dots)?.Nodes.ToList() ?? new List<TreeListNode> { item }).ForEach(delegate(TreeListNode node)
							{
								ApplyBatchChange(node, form.Value, meOption);
							});
							break;
						case BatchChangeForm._Option.速度:
							ApplyBatchChange(item, form.Value, meOption);
							break;
						}
					}
				}
				// Kind 9 accepts only the threshold; every other option leaves it unchanged.
				List<TreeListNode> nodesImage9 = treeView1.Nodes[0].Nodes.FindAll((TreeListNode node) => node.ImageIndex == 9);
				if (nodesImage9.Count > 0)
				{
					foreach (TreeListNode item in nodesImage9)
					{
						if (meOption == BatchChangeForm._Option.阀值)
						{
							ApplyBatchChange(item, form.Value, meOption);
						}
					}
				}
				// The log entry records the login name, LogName, the chosen option and the entered
				// value.
				IxroNix.Control.Main.Base.AddLog(string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(28980), new object[4]
				{
					IxroNix.Control.Main.Base.LoginName,
					LogName,
					meOption,
					form.Value
				}));
				MessageBox.Show(FindForm(), new Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29026), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29042), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29090), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29106), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29126), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29186)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Deletes the one selected node, from any level, after the user confirms with OK; with no
		/// selection or several selected nodes nothing happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DeleteNode_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedObjects.Count != 1)
			{
				return;
			}
			if (MessageBox.Show(FindForm(), new Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29234), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29254), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29316), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29342), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29376), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29402)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				TreeListNode treeListNode = (TreeListNode)treeView1.SelectedObjects[0];
				// The snapshot is taken after confirmation, so a cancelled delete adds nothing to
				// the undo list.
				ADD_UndoList(treeView1);
				treeListNode.Parent.Nodes.Remove(treeListNode);
				Write_db();
			}
		}

		/// <summary>
		/// Appends a new position point under the one selected node after confirmation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPositionDot_Click(object sender, EventArgs e)
		{
			if (treeView1.SelectedObjects.Count != 1)
			{
				return;
			}
			if (MessageBox.Show(FindForm(), new Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29450), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29470), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29526), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29552), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29586), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29630)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				TreeListNode treeListNode = (TreeListNode)treeView1.SelectedObjects[0];
				ADD_UndoList(treeView1);
				// The point comes from the robot's current pose when the point-source button is
				// checked, or else from GetPosition for the selected row's index.
				IxroNix.Data.Main.BaseStructure.XYZABCPosition position = (toolStripRobotPose.Checked ? Dis.Robot.R_Point : GetPosition(SelectionPosition));
				// Under a parent named "Curve" the point is wrapped as an SPL curve position with
				// 0.0 as its extra value; anywhere else the plain position is used.
				if (((TreeListNode)treeView1.SelectedObjects[0]).Parent.Name == "Curve")
				{
					// The new point's index is the current child count, so it goes last: with 3
					// points already, it gets index 3.
					treeListNode.Nodes.Add(Dis.NewPositionDot(treeListNode.Nodes.Count, new DispensingKuka.CurvePosition(DispensingKuka.CurvePositionType.SPL, position, 0.0)));
				}
				else
				{
					treeListNode.Nodes.Add(Dis.NewPositionDot(treeListNode.Nodes.Count, position));
				}
				Write_db();
			}
		}

		/// <summary>
		/// Shows a question message only while the robot reports a connection; the button pressed
		/// changes no state here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToolStripButton11_Click_1(object sender, EventArgs e)
		{
			if (Dis.Robot.R_IsConnect)
			{
				MessageBox.Show(FindForm(), new Message(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29698), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29720), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29812), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29848), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29884), zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(29930)), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Keyboard shortcuts work only with a nonzero PLC.CurrentID, a user level of at least
		/// UserDJ and manual mode set for Dis.ProgramNum. Each Ctrl shortcut runs only while its
		/// toolbar button is enabled, so the keys follow the same rules as the buttons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TreeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (IxroNix.Data.PLC.CurrentID == 0L)
			{
				return;
			}
			if (IxroNix.Data.PLC.User >= UserDJ && IxroNix.Data.PLC.Manual[Dis.ProgramNum])
			{
				if (e.Control)
				{
					switch (e.KeyCode)
					{
					case Keys.Up:
						if (toolStripUp.Enabled)
						{
							MoveUp();
						}
						return;
					case Keys.Down:
						if (toolStripDown.Enabled)
						{
							MoveDown();
						}
						return;
					case Keys.X:
						if (toolStripCutItem.Enabled)
						{
							剪切ToolStripMenuItem_Click();
						}
						return;
					case Keys.C:
						if (toolStripCopy.Enabled)
						{
							复制ToolStripMenuItem_Click();
						}
						return;
					case Keys.V:
						if (toolStripStick.Enabled)
						{
							插入ToolStripMenuItem_Click();
						}
						return;
					// Ctrl+Z checks toolStripCopyPasteItem and calls ADD_Redo, Ctrl+U also calls
					// ADD_Redo, and Ctrl+R calls ADD_Undo.
					case Keys.Z:
						if (toolStripCopyPasteItem.Enabled)
						{
							ADD_Redo(treeView1);
						}
						return;
					case Keys.U:
						if (toolStripUndo.Enabled)
						{
							ADD_Redo(treeView1);
						}
						return;
					case Keys.R:
						if (toolStripRedo.Enabled)
						{
							ADD_Undo(treeView1);
						}
						return;
					case Keys.I:
						((ToolStripDropDown)iconContentContextMenu).Show();
						toolStripAdd.ShowDropDown();
						return;
					}
				}
				else if (e.KeyCode == Keys.Delete && toolStripDel.Enabled)
				{
					// Delete without Ctrl removes the selection through DeleteSelected when the
					// delete button is enabled.
					DeleteSelected();
				}
			}
		}

		/// <summary>
		/// Flips the point source that AddPositionDot reads when it builds a new point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TogglePointSource_Click(object sender, EventArgs e)
		{
			toolStripRobotPose.Checked = !toolStripRobotPose.Checked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Simulate_Click(object sender, EventArgs e)
		{
			// While S_PathOK is true a click does nothing, so a second simulation cannot start
			// until that flag is cleared.
			if (!Dis.Robot.S_PathOK)
			{
				// SelectedIndex is -1 when nothing is selected; in the default unchecked context
				// the byte cast turns -1 into 255 for UseNum.
				Dis.UnitNum = SubNoComboBox.SelectedIndex;
				Dis.UseNum = (byte)SubNoComboBox.SelectedIndex;
				// The flags S_PathOK and S_PathNG are set according to Dis.Run's result, and the
				// simulator starts only after a successful run.
				if (Dis.Run(Dis.ValveEN, Dis.GTC_EN))
				{
					Dis.Robot.S_PathOK = true;
					Dis.Robot.S_PathNG = false;
					// The simulator gets Dis.DisPath followed by " -1" as one argument string, and
					// its standard input is redirected.
					new Process
					{
						StartInfo = 
						{
							FileName = "DispensingSimulation_P1.exe",
							Arguments = Dis.DisPath + " -1",
							UseShellExecute = false,
							RedirectStandardOutput = false,
							RedirectStandardInput = true,
							CreateNoWindow = false
						}
					}.Start();
				}
				else
				{
					Dis.Robot.S_PathOK = false;
					Dis.Robot.S_PathNG = true;
				}
			}
		}

		/// <summary>
		/// Loads a program file chosen in the dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OpenFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30078);
			openFileDialog.ShowDialog();
			// Instead of the dialog result, the chosen name is tested against a fixed text, and
			// Read_file runs only when it matches.
			if (openFileDialog.FileName.Contains(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30120)))
			{
				Read_file(openFileDialog.FileName);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveFile_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			// The save dialog uses the same filter as the open dialog, and the name goes through
			// the same test before Write_file.
			saveFileDialog.Filter = zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30078);
			saveFileDialog.ShowDialog();
			if (saveFileDialog.FileName.Contains(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(30120)))
			{
				Write_file(saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// Replaces every step with a fresh DJ_Init step followed by the CAD nodes in their given
		/// order: 4 CAD nodes give 5 steps, with the init step at index 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReplaceWithCadNodes(DisTreeListViewKuka treeListView, List<TreeListNode> syncNodes)
		{
			DispensingKuka.DJ_Init dJ_Init = new DispensingKuka.DJ_Init();
			dJ_Init.Init();
			// An empty CAD result leaves the tree as it was, although the init object has already
			// been built.
			if (syncNodes.Count <= 0)
			{
				return;
			}
			treeListView.Nodes[0].Nodes.Clear();
			// The cleared program is written before the new steps are added; the caller writes
			// again once they are in place.
			Write_db();
			treeListView.Nodes[0].Nodes.Add(dJ_Init.ToNode(Dis));
			for (int i = 0; i < syncNodes.Count; i++)
			{
				treeListView.Nodes[0].Nodes.Add(syncNodes[i]);
			}
		}

		/// <summary>
		/// Index of the first selected node within its own parent, or -1 when nothing is selected;
		/// AddPositionDot passes it to GetPosition.
		/// </summary>
		public int SelectionPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (treeView1.SelectedNodes.Count == 0)
				{
					return -1;
				}
				return treeView1.SelectedNodes[0].Index;
			}
		}
	}
}
