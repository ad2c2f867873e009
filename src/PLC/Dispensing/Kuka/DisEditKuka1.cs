/*
 * Handles segment editing, toolbar state and 3D overlay clean-up for a dispensing-program tree
 * editor. The segments are the child nodes of the tree's root node, and every edit first calls
 * WriteToDataBase on the tree. RemoveNode cuts segments into the BFT buffer, InsertNode pastes
 * them back, and DeleteNode and ClearNode discard segments without buffering. Init links Dis and
 * the tree and builds the combo boxes, and InInsert is only true once Init finishes. While
 * InInsert is true, tree clicks restart TITime, and timerEnab keeps re-evaluating which buttons
 * are enabled from the user level, the manual flag and the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrightIdeasSoftware;
using PLC.Control.Main;
using PLC.Data;
using System.Linq;
using HelixToolkit.Wpf.SharpDX;
using System.Diagnostics.Eventing.Reader;
using netDxf.Entities;
using static System.Collections.Specialized.BitVector32;
using HelixToolkit.Wpf;

namespace PLC.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{

		#region "树形菜单类函数（重写）"


		/// <summary>
		/// 删除节点
		/// </summary>
		private void RemoveNode()
		{
			// The user must confirm with OK before anything is cut; any other answer leaves the
			// tree and BFT unchanged.
			if (Language.MessageBox_Show(this.FindForm(), new Language.Message(Language.strYesNo, "画布页面", "确定要删除选择节点？", "删除", ""), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				if (treeView1.SelectedNodes.Count > 0)
				{
					// The log is written before any removal, because Nodes[SelectionPosition] may
					// point at a different segment or be out of range once the selection is gone.
					WriteToDataBase(treeView1);
					//清空缓存
					Base.AddLog(string.Format("{0}在{1}中的任务页面的第{2}段,删除段区域{3}的{4}的子段。", Base.LoginName, LogName, SelectionPosition, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[SelectionPosition].Name));
					// BFT keeps only the latest cut, so an earlier buffer is lost here.
					BFT.Clear();
					foreach (TreeListNode node in treeView1.SelectedNodes)
					{
						// Inside a "移动选择" segment, the "移动" and "涂胶" children get Value 1 before
						// buffering, so a pasted copy carries that value.
						if (node.Name == "移动选择")//描点状态
						{
							foreach (TreeListNode item in node.Nodes)
							{
								if (item.Name == "移动")
								{
									item.Value = 1;
								}
								else if (item.Name == "涂胶")
								{
									item.Value = 1;
								}
							}
						}
						BFT.Add(node);//保存
					}
					foreach (TreeListNode node in treeView1.SelectedNodes) { treeView1.Nodes[0].Nodes.Remove(node); }
					// These buttons are enabled right away, but the next timerEnab tick
					// recalculates them from the user level, the manual flag, Dis.Busy and the
					// selection.
					btnCtrl.Enabled = true;
					btnInsert.Enabled = true;
					btnCopy.Enabled = true;
					btnPaste.Enabled = true;
				}
			}
		}

		/// <summary>
		/// 插入节点
		/// </summary>
		private void InsertNode()
		{
			// A null buffer stops the paste. An empty buffer does not, and still runs
			// WriteToDataBase and the log.
			if (BFT == null)
			{
				return;
			}
			if (SelectionPosition >= 0)
			{
				WriteToDataBase(treeView1);
				// The position is copied before the insert so that the log names the segment that
				// was selected. For example, with the selection at 2 and three buffered nodes, the
				// new nodes land at indexes 3, 4 and 5.
				int pos = SelectionPosition;
				// The buffered nodes go in directly after the selected segment, which stays in
				// place; the log below names that selected segment at pos.
				treeView1.Nodes[0].Nodes.InsertRange(pos + 1, BFT.ToArray());
				Base.AddLog(string.Format("{0}在{1}中的任务页面的第{2}段,插入段区域{3}第{4}段子段。", Base.LoginName, LogName, pos, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[pos].Name));
			}
			else
			{
				WriteToDataBase(treeView1);
				// A negative SelectionPosition means nothing is selected, so the buffer is
				// appended at the end. The log then reports the last index, which is the last
				// appended node.
				treeView1.Nodes[0].Nodes.AddRange(BFT.ToArray());
				Base.AddLog(string.Format("{0}在{1}中的任务页面的第{2}段,插入段区域{3}第{4}段子段。", Base.LoginName, LogName, treeView1.Nodes[0].Nodes.Count - 1, treeView1.Nodes[0].Name, treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Name));
			}
		}

		/// <summary>
		/// 移除节点
		/// </summary>
		private void DeleteNode()
		{
			// Unlike RemoveNode, the removed segments are not saved to BFT, so they cannot be
			// pasted back.
			if (Language.MessageBox_Show(this.FindForm(), new Language.Message(Language.strYesNo, "涂胶页面", "确定要删除选择节点(不转存缓存)？", "删除", ""), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				if (treeView1.SelectedNodes.Count > 0)
				{
					WriteToDataBase(treeView1);
					foreach (TreeListNode node in treeView1.SelectedNodes)
					{
						// Each node's index is read for the log before that node is removed, since
						// the indexes of later siblings shift after each removal.
						Base.AddLog(string.Format("{0}在{1}中的任务页面的第{2}段,删除段区域{3}的{4}的子段。", Base.LoginName, LogName, node.Index, treeView1.Nodes[0].Name, node.Name));
						treeView1.Nodes[0].Nodes.Remove(node);
					}
				}
			}
		}

		/// <summary>
		/// 清空节点
		/// </summary>
		private void ClearNode()
		{
			if (Language.MessageBox_Show(this.FindForm(), new Language.Message(Language.strYesNo, "涂胶页面", "确定要清除所有工序(不转存缓存)？", "清除", ""), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				// Nothing is written or logged when the root already has no segments.
				if (treeView1.Nodes[0].Nodes.Count > 0)
				{
					WriteToDataBase(treeView1);
					treeView1.Nodes[0].Nodes.Clear();
					// The log reads the root's Name after clearing; this works because only the
					// root's children are removed.
					Base.AddLog(Base.LoginName + "在" + LogName + "中的任务页面的，清除了" + treeView1.Nodes[0].Name);
				}
			}
		}


		/// <summary>
		/// 段向前移动
		/// </summary>
		private void UpSegment()
		{
			// A position of 0 is already the first segment, and -1 means no selection, so neither
			// case can move up.
			if (SelectionPosition <= 0)
			{
				return;
			}
			if (treeView1.Nodes[0].Nodes.Count == 0)
			{
				return;
			}

			// Moving applies only when SelectedMoveNodes holds exactly one node.
			if (treeView1.SelectedMoveNodes.Count != 1)
			{
				return;
			}

			WriteToDataBase(treeView1);

			TreeListNode selectedNode = treeView1.SelectedMoveNodes[0];

			TreeListNode upNode = selectedNode.PrevNode;

			if (upNode != null && selectedNode.Parent != null)
			{
				int index = upNode.Index;

				selectedNode.Parent.Nodes.Remove(selectedNode);
				// The previous sibling sits before the selected node, so removing the selected
				// node does not change that sibling's index. For example, selected at 3 and
				// previous at 2: after Remove and Insert(2), the selected node is at 2 and the
				// former previous node is at 3.
				selectedNode.Parent.Nodes.Insert(index, selectedNode);
			}
		}

		/// <summary>
		/// 段向后移动
		/// </summary>
		private void DownSegment()
		{
			if (SelectionPosition < 0)
			{
				return;
			}
			if (treeView1.Nodes[0].Nodes.Count == 0)
			{
				return;
			}

			if (treeView1.SelectedMoveNodes.Count != 1)
			{
				return;
			}

			// The last segment has nothing after it to swap with.
			if (SelectionPosition >= treeView1.Nodes[0].Nodes.Count - 1)
			{
				return;
			}

			WriteToDataBase(treeView1);

			TreeListNode selectedNode = treeView1.SelectedMoveNodes[0];

			TreeListNode downNode = selectedNode.NextNode;

			if (downNode != null && selectedNode.Parent != null)
			{
				// The next sibling's index is read before removal. For example, selected at 2 and
				// next at 3: after Remove, the next node shifts to 2, and Insert(3) puts the
				// selected node after it.
				int index = downNode.Index;
				selectedNode.Parent.Nodes.Remove(selectedNode);
				selectedNode.Parent.Nodes.Insert(index, selectedNode);
			}
		}

		#endregion




		private void toolStripButtonUndo_Click(object sender, EventArgs e)
		{
			// With InInsert false, the tree click handlers and FormClose no longer restart TITime
			// or refresh the content.
			InInsert = false;
		}

		private void toolStripButtonRedo_Click(object sender, EventArgs e)
		{
		}



		/// <summary>
		/// 根据当前数据的点类型选用启用的显示控件
		/// </summary>
		private void DefualtControlEnable()
		{
			// Each point type in EditStr shows its own pair of tool items. Items are only ever
			// made visible here, never hidden, so types not listed keep their designer visibility.
			for (int i = 0; i < EditStr.Count; i++)
			{
				switch (EditStr[i])
				{
					case DispensingKuka.DJ_Type.初始化:
						toolStripButtonInit.Visible = true;
						toolStripMenuItemInit.Visible = true;
						break;
					case DispensingKuka.DJ_Type.移动选择:
						toolStripButtonMoveSelect.Visible = true;
						toolStripMenuItemMoveSelect.Visible = true;
						break;
					case DispensingKuka.DJ_Type.移动:
						toolStripButtonMove.Visible = true;
						toolStripMenuItemMove.Visible = true;
						break;
					case DispensingKuka.DJ_Type.起始点:
						toolStripButtonBeginPoint.Visible = true;
						toolStripButtonPoint.Visible = true;
						break;
					case DispensingKuka.DJ_Type.结束点:
						toolStripButtonEndPoint.Visible = true;
						toolStripButtonNoDrumpoint.Visible = true;
						break;
					case DispensingKuka.DJ_Type.直线:
						toolStripButtonLine.Visible = true;
						toolStripMenuItemLine.Visible = true;
						break;
					case DispensingKuka.DJ_Type.多段线:
						toolStripButtonPolyLine.Visible = true;
						toolStripButtonFromPoint.Visible = true;
						break;
					case DispensingKuka.DJ_Type.点涂:
						toolStripButtonSprayAllPoints.Visible = true;
						toolStripButtonVali.Visible = true;
						break;
					case DispensingKuka.DJ_Type.延时:
						toolStripButtonDelay.Visible = true;
						toolStripMenuItemDelay.Visible = true;
						break;
					case DispensingKuka.DJ_Type.驱动:
						// The 驱动 items are shown only when Dis has at least one valve.
						toolStripButtonQuChu.Visible = (Dis.Valve.Count > 0);
						toolStripButtonLoad.Visible = (Dis.Valve.Count > 0);
						break;
					case DispensingKuka.DJ_Type.三点圆弧:
						toolStripButtonArc.Visible = true;
						toolStripButtonPointOnArc.Visible = true;
						break;
					case DispensingKuka.DJ_Type.曲线:
						toolStripButtonCurveLine.Visible = true;
						toolStripButtonPointON.Visible = true;
						break;
					case DispensingKuka.DJ_Type.阵列:
						toolStripButtonArray.Visible = true;
						toolStripButton16.Visible = true;
						break;
					case DispensingKuka.DJ_Type.阵列跟随:
						TSBArrayClo.Visible = true;
						TSBPointOnArrayClo.Visible = true;
						break;
					case DispensingKuka.DJ_Type.阵列结束:
						TSBArrayCloEnd.Visible = true;
						TSBPointOnArrayCloEnd.Visible = true;
						break;
					case DispensingKuka.DJ_Type.点涂参数:
						TSBFCT.Visible = true;
						TSMIFCT.Visible = true;
						break;
					case DispensingKuka.DJ_Type.回拉参数:
						TSBHLCS.Visible = true;
						TSMIHLCS.Visible = true;
						break;
					case DispensingKuka.DJ_Type.线段速度:
						TSBLDSD.Visible = true;
						TSMILDSD.Visible = true;
						break;
					case DispensingKuka.DJ_Type.标签:
						toolStripButtonLabel.Visible = true;
						toolStripButtonGoto.Visible = true;
						break;
				}
			}
		}


		/// <summary>
		/// 窗体加载完成时候执行,多用于刷新界面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DisEdit_Load(object sender, EventArgs e)
		{

			// The theme is applied even in the designer or without Dis, but Init needs Dis, so it
			// is skipped in those cases.
			SetTheme(BaseTheme.CurrTheme);
			if (DesignMode || Dis == null)
			{
				return;
			}
			Init();
		}

		public void Init()
		{
			// The tree and Dis refer to each other: the tree's Tag holds Dis, and Dis.TreeView
			// holds the tree.
			treeView1.Tag = Dis;
			Dis.TreeView = treeView1;
			LogName = "点膠頁面" + Dis.GroupIndex.ToString();
			Base.SetManualNum(this, Dis.ProgramNum);
			DefualtControlEnable();


			View3D.CanRotate = true;

			// InInsert stays false while the controls are being set up, so handlers in this file
			// that check it do no refresh work during setup.
			InInsert = false;

			// These buttons start disabled; timerEnab enables them later according to the user
			// level and the selection.
			btnCtrl.Enabled = false;
			btnInsert.Enabled = false;
			btnCopy.Enabled = false;
			btnPaste.Enabled = false;
			toolStripButtonValiTwo.Enabled = false;
			toolStripButtonValveTwo.Enabled = false;

			if (CopyStr.Count > 0)
			{
				toolStripMenuItemNewPaste.Visible = true;
				comboBoxCopy.Visible = true;
				comboBoxCopy.Items.Clear();

				for (int i = 0; i < CopyStr.Count; i++)
				{
					// Each CopyStr entry becomes one item labelled by group, and the first item is
					// preselected.
					comboBoxCopy.Items.Add("第" + CopyStr[i].ToString() + "组");
				}



				comboBoxCopy.SelectedIndex = 0;
			}
			else
			{
				toolStripMenuItemNewPaste.Visible = false;
				comboBoxCopy.Visible = false;
			}

			SubNoComboBox.Items.Clear();

			// There is one item per SubNo from 0 to Dis.SubNo-1. Selecting EditNum below expects
			// EditNum to be inside that range.
			for (int i = 0; i < Dis.SubNo; i++)
			{
				SubNoComboBox.Items.Add("SubNo-" + i.ToString());
			}

			if (SubNoComboBox.Items.Count > 0)
			{
				SubNoComboBox.SelectedIndex = (int)Dis.EditNum;
			}
			else
			{
				SubNoComboBox.Visible = false;
			}


			// Setup is complete here, so the tree handlers and FormClose start acting on InInsert.
			InInsert = true;

			Language.FormLanguageChange += new Language.FormLanguageChangeEventHandler(DisEdit_FormLanguageChange);
			View3D.RoiChanged += new Viewport.Main.MainViewModel.RoiChangedEventHandler(View3D_RoiChanged);
			View3D.SelectChanged += new Viewport.Main.MainViewModel.SelectChangedEventHandler(View3D_CurveSelectChanged);
			// The event handlers and the enable timer start only once the controls are in their
			// initial state.
			timerEnab.Start();
		}

		private void DisEdit_FormLanguageChange(string oldlanguage, string newlanguage)
		{

		}

		private void timerEnab_Tick(object sender, EventArgs e)
		{
			// Editing controls are enabled only when the logged-in user's level is at least
			// UserDJ.
			bool LoginVisible = ((int)PLC.Data.PLC.User >= (int)UserDJ);
			bool isManual = PLC.Data.PLC.Manual[Dis.ProgramNum];
			// The timer is stopped while the states are recomputed and restarted at the end, so a
			// new tick does not start before this one finishes.
			timerEnab.Stop();    //定时器停止
			toolArray.Enabled = LoginVisible;
			contextMenuStrip1.Enabled = LoginVisible;
			toolStripLoginItem1.Enabled = LoginVisible;
			toolStripLoginItem2.Enabled = LoginVisible;
			btnVali.Visible = LoginVisible && isManual && !Dis.Busy;
			toolStripButtonValiTwo.Visible = btnVali.Visible;
			btnVali2.Visible = LoginVisible && isManual && !Dis.Busy;
			toolStripButtonValveTwo.Visible = btnVali2.Visible;
			groupBoxReadName.Enabled = LoginVisible;
			toolStripMenuItemNewPaste.Enabled = LoginVisible && isManual && !Dis.Busy && CopyStr.Count > 0;
			comboBoxCopy.Enabled = toolStripMenuItemNewPaste.Enabled;
			// Insert, cut, copy and paste all need a non-empty BFT and exactly one selected node,
			// in addition to the manual mode and not-busy checks.
			btnInsert.Enabled = LoginVisible && isManual && !Dis.Busy && BFT.Count > 0 && treeView1.SelectedNodes.Count == 1;
			btnCtrl.Enabled = btnInsert.Enabled && treeView1.SelectedNodes.Count == 1;
			btnPaste.Enabled = btnInsert.Enabled && treeView1.SelectedNodes.Count == 1;
			btnCopy.Enabled = btnInsert.Enabled && treeView1.SelectedNodes.Count == 1;

			BToolRePath.Enabled = LoginVisible;
			SubNoComboBox.Enabled = LoginVisible;

			toolStripButtonRead.Enabled = SubNoComboBox.Enabled && isManual && !Dis.Busy;
			toolStripButtonSave.Enabled = SubNoComboBox.Enabled && isManual && !Dis.Busy;
			toolStripButtonSaveSub.Enabled = SubNoComboBox.Enabled && isManual && !Dis.Busy;

			// Save path needs at least one segment under the root, and checks Nodes.Count first so
			// that Nodes[0] exists.
			toolStripButtonSavePath.Enabled = (treeView1.Nodes.Count > 0 && treeView1.Nodes[0].Nodes.Count > 0) && isManual && !Dis.Busy;
			bool TSareEnabled = SubNoComboBox.Enabled && isManual && !Dis.Busy && treeView1.SelectedNodes.Count > 0;

			toolStripButtonInteract.Enabled = TSareEnabled;
			toolStripButtonHome.Enabled = TSareEnabled;
			toolStripButtonFindpts.Enabled = TSareEnabled;
			toolStripButtonSelect.Enabled = TSareEnabled && treeView1.SelectedNodes.Count == 1;
			toolStripButtonNoDrumMove.Enabled = TSareEnabled && treeView1.SelectedNodes.Count == 1;
			toolStripButtonSetStart.Enabled = TSareEnabled;
			toolStripButtonDisToZero.Enabled = TSareEnabled;
			toolStripButtonExtended.Enabled = TSareEnabled && treeView1.SelectedNodes.Count == 1;


			toolStripButtonCA.Enabled = TSareEnabled;
			toolStripButtonTA.Enabled = TSareEnabled;
			toolStripButtonMachine.Enabled = TSareEnabled;
			toolStripButtonsetPremotion.Enabled = TSareEnabled;
			toolStripButtonSetWobj.Enabled = TSareEnabled;



			toolStrip5.Enabled = SubNoComboBox.Enabled && isManual && !Dis.Busy && treeView1.SelectedObjects.Count == 1;
			// Point start is offered for a single level-2 node of type Dots. Point end is offered
			// for a level-3 node whose parent is Dots and has more than one child.
			toolStripMenuItemPointStart.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).Level == 2 && ((TreeListNode)treeView1.SelectedObjects[0]).OperType == MyTreeListView.OperationType.Dots;
			toolStripMenuItemPointEnd.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).Level == 3 && ((TreeListNode)treeView1.SelectedObjects[0]).Parent.OperType == MyTreeListView.OperationType.Dots && ((TreeListNode)treeView1.SelectedObjects[0]).Parent.Nodes.Count > 1;

			toolStripMenuItemSeparator.Visible = toolStripMenuItemPointStart.Visible || toolStripMenuItemPointEnd.Visible;
			toolStripMenuItemImportParam.Visible = treeView1.SelectedObjects.Count == 1 && ((TreeListNode)treeView1.SelectedObjects[0]).OperType == MyTreeListView.OperationType.CanImport;
			// Import also requires the 回零完成 flag for this program number.
			toolStripMenuItemImportParam.Enabled = toolStripMenuItemImportParam.Visible && isManual && !Dis.Busy && PLC.Data.PLC.回零完成[Dis.ProgramNum];
			toolStripMenuItem17.Visible = toolStripMenuItemImportParam.Visible;

			timerEnab.Start();    //定时器启动
		}



		/// <summary>
		/// 停止计时并刷新内容
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormClose(object sender, EventArgs e)
		{
			TITime.Stop();
			// The content is refreshed on close only after Init has finished and only while no
			// undo has cleared InInsert.
			if (InInsert)
			{
				RefreshContent();
			}
		}

		private void treeView1_MouseDown(object sender, TreeListNode node)
		{
			if (InInsert)
			{
				// Each click restarts TITime while InInsert is true.
				TITime.Stop();    //定时器停止
				TITime.Start();    //定时器启动
			}


		}

		private void treeView1_MouseUp(object sender, TreeListNode node)
		{
			if (node != null)
			{
				// The overlays of the node under the mouse are removed from the 3D view before the
				// timer restart.
				RemoveObjectView(node);
			}
			if (InInsert)
			{
				TITime.Stop();    //定时器停止
				TITime.Start();    //定时器启动
			}
		}

		/// <summary>
		/// 移除ObjectView
		/// </summary>
		/// <param name="node"></param>
		private void RemoveObjectView(TreeListNode node)
		{
			// A level-0 node recurses into its children. Level-1 nodes remove their Tag's overlay,
			// and deeper levels are left alone.
			if (node != null && node.Level < 1)
			{
				foreach (TreeListNode chiedenode in node.Nodes)
				{
					RemoveObjectView(chiedenode);
				}
			}
			else if (node != null && node.Level == 1 && node.Tag != null)
			{
				// The Tag is tested against four overlay types in turn; only the first one that
				// matches is removed, and only if the default overlay still holds it.
				PLC.Viewport.Overlay.LineContour3D cont1 = node.Tag as PLC.Viewport.Overlay.LineContour3D;
				if (cont1 != null)
				{
					if (View3D.Overlays.Default.Children.Contains(cont1))
					{
						View3D.Overlays.Default.Children.Remove(cont1);
					}
				}
				else
				{
					PLC.Viewport.Overlay.PolylineContour3D cont2 = node.Tag as PLC.Viewport.Overlay.PolylineContour3D;
					if (cont2 != null)
					{
						if (View3D.Overlays.Default.Children.Contains(cont2))
						{
							View3D.Overlays.Default.Children.Remove(cont2);
						}
					}
					else
					{
						PLC.Viewport.Overlay.PointContour3D cont3 = node.Tag as PLC.Viewport.Overlay.PointContour3D;
						if (cont3 != null)
						{

							if (View3D.Overlays.Default.Children.Contains(cont3))
							{
								View3D.Overlays.Default.Children.Remove(cont3);
							}
						}
						else
						{
							PLC.Viewport.Overlay.CurveContour3D cont4 = node.Tag as PLC.Viewport.Overlay.CurveContour3D;
							if (cont4 != null)
							{
								if (View3D.Overlays.Default.Children.Contains(cont4))
								{
									View3D.Overlays.Default.Children.Remove(cont4);
								}
							}
						}
					}
				}
			}
		}

		private void treeView1_NodeDoubleClicked(object sender, TreeListNode node)
		{
			// A double click first makes this node the only selected object, then restarts TITime
			// the same way the mouse handlers do.
			treeView1.SelectObjects(new TreeListNode[] { node });
			if (InInsert)
			{
				TITime.Stop();    //定时器停止
				TITime.Start();    //定时器启动
			}

		}

		/// <summary>
		/// 更新内容
		/// </summary>
		private void RefreshContent()
		{
			// TITime is stopped so that no pending tick runs on content that is being rebuilt.
			TITime.Stop();
			View3DCanvasInit(View3D);
			if (treeView1.Nodes[0].Nodes.Count > 0 && treeView1.SelectedNodes.Count > 0)
			{
				// The right-hand tools follow the first selected node, or get null when there are
				// no segments or no selection.
				RefreshRightTools(treeView1.SelectedNodes[0]);
			}
			else
			{
				RefreshRightTools(null);
			}

			// Write_db runs after the canvas and tools are rebuilt.
			Write_db();
		}

		private void Task1_CellAglinTo(object sender, List<TreeListNode> list)
		{
			// Position takes the current selection even when InInsert is false and nothing is
			// refreshed.
			Position = SelectionPosition;
			try
			{
				if (InInsert)
				{
					if (treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)//当前段不等于-1
					{
						RefreshRightTools(treeView1.SelectedNodes[0]);
					}
					else
					{
						RefreshRightTools(null);
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception during the refresh is shown to the user in a message box instead
				// of propagating.
				System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}

	}
}
