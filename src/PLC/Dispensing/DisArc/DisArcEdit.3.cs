/*
 * Handles the editing events of a dispensing-arc user control: tree edits restart the timer
 * mHLRKQxqGn, whose tick saves through Write_db; selection changes fill the Dis.Go_* fields from
 * the chosen step; and the buttons add steps of each DJ_Type or copy the data to another number.
 * Because every change restarts the timer, a burst of edits ends in one save after the last of
 * them. The flag bUIfPjhSMn gates both saving and selection handling, and UpdateGoTarget clears it
 * while it rewrites Dis. OnLoadComplete loads the data through Read_db.
 */
namespace PLC.Dispensing.DisArc
{
	public partial class DisArcEdit : System.Windows.Forms.UserControl
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveTimer_Tick(System.Object sender, System.EventArgs e)
		{
			// Stopping first means each restart makes the tick run only once, and the save happens
			// only if bUIfPjhSMn is still set when it runs.
			mHLRKQxqGn.Stop();
			if (bUIfPjhSMn)
			{
				SaveNow();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TreeView_NodeChanged(System.Object sender, TreeListNode node)
		{
			if (bUIfPjhSMn)
			{
				// Stop then Start restarts the countdown, so edits that come closer together than
				// the timer interval keep pushing the save back and are written together.
				mHLRKQxqGn.Stop();
				mHLRKQxqGn.Start();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TreeView_NodeAdded(System.Object sender, TreeListNode node)
		{
			// A null node skips the walk but still restarts the save timer below.
			if (node != null)
			{
				VisitNode(node);
			}
			if (bUIfPjhSMn)
			{
				mHLRKQxqGn.Stop();
				mHLRKQxqGn.Start();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void VisitNode(TreeListNode node)
		{
			// The walk descends only from nodes below level 1. A level-0 node has each of its
			// children visited, and those level-1 children return at once, so it never goes more
			// than one level down.
			if (node != null && node.Level < 1)
			{
				foreach (TreeListNode child in node.Nodes)
				{
					VisitNode(child);
				}
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TreeView_NodeInserted(System.Object sender, TreeListNode node)
		{
			// The inserted node is made the only selected object before the save timer is
			// restarted.
			treeView1.SelectObjects(new TreeListNode[] { node });
			if (bUIfPjhSMn)
			{
				mHLRKQxqGn.Stop();
				mHLRKQxqGn.Start();
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveNow()
		{
			// Stopping here keeps a pending tick from writing a second time after this direct
			// save.
			mHLRKQxqGn.Stop();
			Write_db();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TreeView_SelectionChanged(System.Object sender, System.Collections.Generic.List<TreeListNode> nodes)
		{
			// Position is updated even while bUIfPjhSMn is false, because it comes before the flag
			// check.
			Position = SelectionPosition;
			try
			{
				if (bUIfPjhSMn)
				{
					// Steps are read from the children of the first root node, indexed by
					// SelectionPosition. When that list is empty or the position is negative, the
					// go target is cleared instead.
					if (treeView1.Nodes[0].Nodes.Count > 0 && SelectionPosition >= 0)
					{
						System.Object B = DispensingArc.GetObject(treeView1.Nodes[0].Nodes[SelectionPosition], Dis);
						UpdateGoTarget(B, SelectionPosition);
					}
					else
					{
						UpdateGoTarget(null, SelectionPosition);
					}
				}
			}
			catch (System.Exception ex)
			{
				// Failures in the lookup are shown with the full exception text instead of
				// reaching the caller.
				System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveOffsetCombo_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// The combo's selected index is stored straight into Dis as it is.
			this.Dis.Go_MoveOffsetSelect = e6uRT5nGRi.SelectedIndex;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateGoTarget(System.Object item, System.Int32 index)
		{
			// bUIfPjhSMn is cleared so that the timer tick and the node handlers neither save nor
			// restart while Dis is being rewritten. The finally block sets it to true on every
			// exit, whatever its value was on entry.
			bUIfPjhSMn = false;
			try
			{
				if (item is DispensingArc.DJ_Circular)
				{
					var D = (DispensingArc.DJ_Circular)item;
					PLC.Data.Main.BaseStructure.XYPosition xYPosition = default(PLC.Data.Main.BaseStructure.XYPosition);
					PLC.Data.Main.BaseStructure.XYPosition XYPosition = default(PLC.Data.Main.BaseStructure.XYPosition);
					PLC.Data.Main.BaseStructure.XYZPosition xYZPosition = default(PLC.Data.Main.BaseStructure.XYZPosition);
					// The circle is reduced to a 2D point: half the diameter as the first
					// coordinate and D.Z as the second. For example, Diameter 20 and Z 5 give (10,
					// 5).
					xYPosition.X = D.Diameter / 2d;
					xYPosition.Y = D.Z;
					// OperationPos takes that point, the R_Offset point and D.A divided by
					// 57.29577951308232, which is 180/π and so turns degrees into radians. It
					// writes its answer into XYPosition by ref.
					PLC.Data.Main.Calculate.OperationPos(xYPosition, new PLC.Data.Main.BaseStructure.XYPosition(Dis.DefaultValue.R_Offset.X, Dis.DefaultValue.R_Offset.Y), D.A / 57.29577951308232, ref XYPosition);
					// The 2D result is placed in the X–Z plane: its X goes to X, its Y goes to Z,
					// and Y is fixed at 0. The raw D.X and D.Y travel separately in Go_X1 and
					// Go_Y1.
					xYZPosition.X = XYPosition.X;
					xYZPosition.Y = 0;
					xYZPosition.Z = XYPosition.Y;
					Dis.Go_X = xYZPosition.X;
					Dis.Go_Y = xYZPosition.Y;
					Dis.Go_Z = xYZPosition.Z;
					Dis.Go_X1 = D.X;
					Dis.Go_Y1 = D.Y;
					Dis.Go_A = D.A;
					Dis.Go_C = D.C;
					Dis.Go_Type = PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Circular;
				}
				else if (item is DispensingArc.DJ_Vision)
				{
					DispensingArc.DJ_Vision V = (DispensingArc.DJ_Vision)item;
					// Vision, AOI and altimetry steps share one shape. Go_X, Go_Y, Go_A and Go_C
					// are zeroed, only Z and the X/Y pair are copied, and the branches differ only
					// in Go_Type.
					Dis.Go_X = 0;
					Dis.Go_Y = 0;
					Dis.Go_Z = V.Z;
					Dis.Go_X1 = V.X;
					Dis.Go_Y1 = V.Y;
					Dis.Go_A = 0;
					Dis.Go_C = 0;
					Dis.Go_Type = PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Vision;
				}
				else if (item is DispensingArc.DJ_AOI)
				{
					var A = (DispensingArc.DJ_AOI)item;
					Dis.Go_X = 0;
					Dis.Go_Y = 0;
					Dis.Go_Z = A.Z;
					Dis.Go_X1 = A.X;
					Dis.Go_Y1 = A.Y;
					Dis.Go_A = 0;
					Dis.Go_C = 0;
					Dis.Go_Type = PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_AOI;
				}
				else if (item is DispensingArc.DJ_Altimetry)
				{
					var H = (DispensingArc.DJ_Altimetry)item;
					Dis.Go_X = 0;
					Dis.Go_Y = 0;
					Dis.Go_Z = H.Z;
					Dis.Go_X1 = H.X;
					Dis.Go_Y1 = H.Y;
					Dis.Go_A = 0;
					Dis.Go_C = 0;
					// An altimetry item maps to Go_Vision_Z rather than to a type of its own.
					Dis.Go_Type = PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Vision_Z;
				}
				else
				{
					// For null or any other item type only Go_Type is reset, and the earlier Go_X
					// and other coordinates are left unchanged.
					Dis.Go_Type = PLC.DispensingEx.DispensingArcEx.DJ_Type.NONE;
				}
			}
			catch (System.Exception ex)
			{
				// Only the message is shown here, unlike the full exception text shown by the
				// selection handler.
				System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.Message);
			}
			finally
			{
				bUIfPjhSMn = true;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CopyButton_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// CopyStr lists the copy targets. The selected index of yVxfBClVsy picks an entry,
				// which is cast to the target number shown in the five-language confirmation.
				if (CopyStr.Count > 0)
				{
					var Index = (System.Int32)CopyStr[yVxfBClVsy.SelectedIndex];
					if (PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message(System.String.Format("当前数据\n复制到【{0}】\n【{0}】的数据将会被替换.", Index), System.String.Format("The current data is \nCopy to [{0}]\n[{0}]The data will be replaced.", Index), System.String.Format("当前数据\nコ复制到【{0}】\n【{0}】的数据将会被替换.", Index), System.String.Format("目前資料\n複製到[{0}]\n[{0}]的資料將會被替換.", Index), System.String.Format("当前数据\n复制到[{0}]\n[{0}]的数据将被替换.", Index)), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
					{
						// The tip box is shown only after the user has answered Yes and the copy
						// has run.
						CopyTo(Index);
						PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message("提示", "Tip", "ヒント", "提示", "提示"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					}
				}
				else
				{
					// With no copy targets an error box is shown and nothing is written.
					PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message("出现错误", "An error occurred", "エラーが発生しました", "出現錯誤", "出现错误"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
			}
			catch (System.Exception ex)
			{
				PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message(ex.ToString()), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyTo(System.Int32 CopyNum)
		{
			try
			{
				// The current data is written under the target number, then that entry is flagged
				// with UpDate, and any LExfSvRmwc listeners get the number with 0 as the third
				// argument. An exception stops the later steps and is shown in a message box.
				Write_db((System.UInt32)CopyNum);
				DispensingArc.Dis[CopyNum].UpDate = true;
				LExfSvRmwc?.Invoke(this, CopyNum, 0);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this.FindForm(), ex.ToString());
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnLoadComplete()
		{
			// Read_db loads the stored data into the control once loading has finished.
			Read_db();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddDispenseLine_Click(System.Object sender, System.EventArgs e)
		{
			// Each add button returns without adding anything when PLC.Data.PLC.CurrentID is 0.
			// Otherwise it passes its own DJ_Type to lkmh3qGM59.
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Dispense_Line);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddInkSuction_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Ink_Suction);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAccompany_Click(System.Object sender, System.EventArgs e)
		{
			// An accompany step is also refused while Dis.Action is empty.
			if (PLC.Data.PLC.CurrentID == 0 || Dis.Action.Count == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Accompany);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddGoCircular_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Circular);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddDispenseCircular_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Dispense_Circular);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddGoVision_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Vision);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddDispenseVision_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Dispense_Vision);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddGoAoi_Click(System.Object sender, System.EventArgs e)
		{
			// A Go_AOI step is also refused while Dis.AOI is empty.
			if (PLC.Data.PLC.CurrentID == 0 || Dis.AOI.Count == 0)
			{
				return;
			}
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_AOI);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddAltimetry_Click(System.Object sender, System.EventArgs e)
		{
			if (PLC.Data.PLC.CurrentID == 0)
			{
				return;
			}
			// The altimetry button adds a Go_Vision_Z step, the same type that UpdateGoTarget
			// gives to DJ_Altimetry items.
			lkmh3qGM59(PLC.DispensingEx.DispensingArcEx.DJ_Type.Go_Vision_Z);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(System.Boolean disposing)
		{
			// Yi7fp5binh is disposed only when disposing is true and it is not null. base.Dispose
			// runs in either case.
			if (disposing && Yi7fp5binh != null)
			{
				Yi7fp5binh.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
