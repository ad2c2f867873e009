/*
 * Applies one batch edit to the dispensing program shown in treeView1, after the user picks an
 * option and a value in a BatchChangeForm dialog. For a coordinate option it adds the value as an
 * offset to the matching axis child of chosen kinds of top-level nodes. For the speed or threshold
 * option it overwrites those children with the value instead. The steps run in a fixed order:
 * guards, dialog, SaveUndoState, node edits, a log entry and a closing message box. The tree and
 * PLC.Data.PLC.CurrentID are the shared state it reads, and it edits node values in place.
 */
using BrightIdeasSoftware;
using HelixToolkit.SharpDX;
using HelixToolkit.Wpf;
using HelixToolkit.Wpf.SharpDX;
using IXTADOR.Viewer.Data;
using Garretor.DXFParser;
using Garretor.MyViewPort.EditEntity;
using Garretor.PickApps.Core;
using Garretor.Repository.DataFiles;
using kintaidotnet;
using kApiNet;
using LogCore.Interfaces;
using Logging;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra.Single;
using netDxf.Entities;
using Norms;
using PLC.Control.DataBase;
using PLC.Dispensing.Main;
using PLC.Options;
using PLC.Viewport;
using PLC.Viewport.Entity;
using PLC.Viewport.Helix;
using IxroNix.Dispatch.Kuka;
using IxroNix.DispensingEx;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Lifetime;
using System.Security.AccessControl;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using IXTADOR.Viewer.Types;
using Garretor.Alignment;
using Garretor.Alignment.Pages;
using Garretor.Alignment.Types;
using Garretor.AutoSettings.AlignCenterBinding;
using Garretor.AutoSettings.AlignCenterBinding.Pages;
using Garretor.AutoSettings.Command;
using Garretor.AutoSettings.CoPickHexatron;
using Garretor.AutoSettings.Types;
using Garretor.Core.Base;
using Garretor.Dashboard.Controls;
using Garretor.Dashboard.Popups;
using Garretor.Dispensing.DotDisplay;
using Garretor.Forms.AutoSettings;
using Garretor.Logging;
using Garretor.MyViewport.Entity;
using Garretor.PickApps.CoPickHexatron;
using Garretor.PickApps.CoPickTools;
using Garretor.Motion;
using Garretor.RestApi;
using Garretor.SPC;
using Garretor.SPC.Basic;
using Garretor.SPC.KStatistic;
using Garretor.VisionAlgorithms.Project.TELVOVIO.Helix;
using PLC.Control;
using static BrightIdeasSoftware.ObjectListView;
using AlignmentToy = Garretor.Alignment.AlignmentToy;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Matrix4x4 = System.Numerics.Matrix4x4;
using Path = System.IO.Path;
using Polyline = netDxf.Entities.Polyline;
using PLC.Control.Language;
using PLC.Control.Choice;


namespace PLC.Dispensing.Kuka
{
	public partial class DisEditKuka : UserControl
	{
		/// <summary>
		/// Event handler for the batch-change command. It reads the option and value from the
		/// dialog once, then walks the root's children kind by kind. Every edited node gets
		/// RefreshObject and OnNodeValueChanged right after its value changes. NoInlining keeps the
		/// JIT from folding this handler into its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditChangePosition(object a, EventArgs b)
		{
		  // A CurrentID of zero ends the handler before any dialog opens, so nothing is edited,
		  // logged or shown.
		  if (PLC.Data.PLC.CurrentID == 0L)
			return;

		  // The tree must have exactly one root with at least one child, because every later
		  // search reads Nodes[0].Nodes. Zero roots, several roots or an empty root all return
		  // quietly.
		  if (this.treeView1.Nodes.Count!=1||this.treeView1.Nodes[0].Nodes.Count<=0)
			return;

			// Max is the last zero-based index among the root's children; with 5 children it is 4.
			var batchChangeForm = new PLC.Dispensing.Main.BatchChangeForm { Max = this.treeView1.Nodes[0].Nodes.Count-1 };

		  // The dialog is owned by the containing form. Anything other than OK returns before the
		  // undo snapshot, so cancelling leaves no undo entry.
		  if (batchChangeForm.ShowDialog(this.FindForm())!=DialogResult.OK)
			return;

			// The snapshot is taken after the user confirms and before the first value changes, so
			// it holds the tree as it was before the batch.
			SaveUndoState(this.treeView1);

			// The option decides which node kinds and which child value are touched. An option
			// with no matching case skips the switch, yet it is still logged and confirmed.
			PLC.Dispensing.Main.BatchChangeForm._Option option = batchChangeForm.MeOption;
			switch (option)
			{
		  // Coordinate case using IsXAxisNode. Each selected node kind gets batchChangeForm.Value
		  // added to its X child, so the dialog value acts as a signed offset, not a target.
		  case PLC.Dispensing.Main.BatchChangeForm._Option.X轴位置:
			{
			  // FindAll checks only the root's direct children with the form's IsHeadNode
			  // predicate. Nodes nested deeper are never matched here.
			  List<TreeListNode> headNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsHeadNode));

			  if (headNodes.Count>0)
			  {
				foreach (var headNode in headNodes)
				{
				  // Each head node is expected to carry an X child. List Find returns null when
				  // none matches, and the next line would then fail on it.
				  TreeListNode xAxisNode = headNode.Nodes.Find(IsXAxisNode);
				  // Value is unboxed as double, so it must hold a boxed double. Example: 12.5 with
				  // an offset of 0.3 becomes 12.8, and an offset of -0.3 gives 12.2.
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  // RefreshObject redraws the edited row so the new number appears at once.
				  this.treeView1.RefreshObject(xAxisNode);
				  // The change is announced after the value is stored, so listeners read the
				  // updated number.
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // Pio nodes are shifted the same way as head nodes, through their own direct X
			  // child.
			  List<TreeListNode> pioNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPioNode));

			  if (pioNodes.Count>0)
			  {
				foreach (var pioNode in pioNodes)
				{
				  TreeListNode xAxisNode = pioNode.Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // Contact-point nodes are also handled through a direct X child. The same node kind
			  // takes part in the speed case further down.
			  List<TreeListNode> contactPointNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsContactPointNode));

			  if (contactPointNodes.Count>0)
			  {
				foreach (var contactPointNode in contactPointNodes)
				{
				  TreeListNode xAxisNode = contactPointNode.Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // Laser nodes get the offset here. They are left out of the speed case and included
			  // in the threshold case.
			  List<TreeListNode> laserNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLaserNode));

			  if (laserNodes.Count>0)
			  {
				foreach (var laserNode in laserNodes)
				{
				  TreeListNode xAxisNode = laserNode.Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // A line node holds two point children, and both are moved. With X of 10 and 20 and
			  // an offset of 5, they become 15 and 25, so the segment shifts and keeps its length
			  // of 10.
			  List<TreeListNode> lineNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLineNode));

			  if (lineNodes.Count>0)
			  {
				foreach (var lineNode in lineNodes)
				{
				  // The X child sits one level down, under the child matched by IsFirstPointNode,
				  // so two lookups are chained.
				  TreeListNode xAxisNode = lineNode.Nodes.Find(IsFirstPointNode).Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				  // The same variable is reused for the second endpoint found by
				  // IsSecondPointNode.
				  xAxisNode = lineNode.Nodes.Find(IsSecondPointNode).Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // Arc nodes have one X child of their own plus one under the child matched by
			  // IsSubPointNode. Both get the same offset, so the two points move together.
			  List<TreeListNode> arcNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsArcNode));

			  if (arcNodes.Count>0)
			  {
				foreach (var arcNode in arcNodes)
				{
				  TreeListNode xAxisNode = arcNode.Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				  xAxisNode = arcNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // Circle nodes follow the arc pattern: their own X child and the one under their
			  // sub-point are both shifted.
			  List<TreeListNode> circleNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsCircleNode));

			  if (circleNodes.Count>0)
			  {
				foreach (var circleNode in circleNodes)
				{
				  TreeListNode xAxisNode = circleNode.Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				  xAxisNode = circleNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsXAxisNode);
				  xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(xAxisNode);
				  this.treeView1.OnNodeValueChanged(xAxisNode);
				}
			  }

			  // For dispense-procedure nodes the coordinates live under the child matched by
			  // IsPointListNode, one entry per point.
			  List<TreeListNode> dispenseProcedureNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsDispenseProcedureNode));

			  if (dispenseProcedureNodes.Count>0)
			  {
				foreach (var dispenseProcedureNode in dispenseProcedureNodes)
				{
				  var procedureNode = dispenseProcedureNode.Nodes.Find(IsPointListNode);
				  // Every entry under the point list is shifted; a procedure with three points
				  // gets three X updates. Each entry must have an X child.
				  foreach (TreeListNode xnode in procedureNode.Nodes)
				  {
					TreeListNode xAxisNode = xnode.Nodes.Find(IsXAxisNode);
					xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(xAxisNode);
					this.treeView1.OnNodeValueChanged(xAxisNode);
				  }
				}
			  }

			  // Path nodes use the same point-list layout as dispense-procedure nodes and are
			  // shifted point by point.
			  List<TreeListNode> pathNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPathNode));

			  if (pathNodes.Count>0)
			  {
				foreach (var pathNode in pathNodes)
				{
				  var pointListNode = pathNode.Nodes.Find(IsPointListNode);
				  foreach (TreeListNode xnode in pointListNode.Nodes)
				  {
					TreeListNode xAxisNode = xnode.Nodes.Find(IsXAxisNode);
					xAxisNode.Value = (double)xAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(xAxisNode);
					this.treeView1.OnNodeValueChanged(xAxisNode);
				  }
				}
			  }

			  // Node kinds are processed in the order head, pio, contact point, laser, line, arc,
			  // circle, procedure, path. Any exception partway leaves the earlier kinds already
			  // changed.
			  break;
			}
		  // This case repeats the coordinate pass with IsYAxisNode, over the same node kinds and
		  // the same point layout as the X case.
		  case PLC.Dispensing.Main.BatchChangeForm._Option.Y轴位置:
			{
			  List<TreeListNode> headNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsHeadNode));

			  if (headNodes.Count>0)
			  {
				foreach (var headNode in headNodes)
				{
				  TreeListNode yAxisNode = headNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> pioNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPioNode));

			  if (pioNodes.Count>0)
			  {
				foreach (var pioNode in pioNodes)
				{
				  TreeListNode yAxisNode = pioNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> contactPointNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsContactPointNode));

			  if (contactPointNodes.Count>0)
			  {
				foreach (var contactPointNode in contactPointNodes)
				{
				  TreeListNode yAxisNode = contactPointNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> laserNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLaserNode));

			  if (laserNodes.Count>0)
			  {
				foreach (var laserNode in laserNodes)
				{
				  TreeListNode yAxisNode = laserNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> lineNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLineNode));

			  if (lineNodes.Count>0)
			  {
				foreach (var lineNode in lineNodes)
				{
				  // Line endpoints are again reached through the first-point and second-point
				  // children, and both get the same Y offset.
				  TreeListNode yAxisNode = lineNode.Nodes.Find(IsFirstPointNode).Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				  yAxisNode = lineNode.Nodes.Find(IsSecondPointNode).Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> arcNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsArcNode));

			  if (arcNodes.Count>0)
			  {
				foreach (var arcNode in arcNodes)
				{
				  TreeListNode yAxisNode = arcNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				  // The arc's sub-point Y is moved together with the arc's own Y child.
				  yAxisNode = arcNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  List<TreeListNode> circleNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsCircleNode));

			  if (circleNodes.Count>0)
			  {
				foreach (var circleNode in circleNodes)
				{
				  TreeListNode yAxisNode = circleNode.Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				  yAxisNode = circleNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsYAxisNode);
				  yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(yAxisNode);
				  this.treeView1.OnNodeValueChanged(yAxisNode);
				}
			  }

			  // Procedure points are shifted one by one in Y; a procedure with an empty point list
			  // changes nothing.
			  List<TreeListNode> dispenseProcedureNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsDispenseProcedureNode));

			  if (dispenseProcedureNodes.Count>0)
			  {
				foreach (var dispenseProcedureNode in dispenseProcedureNodes)
				{
				  var procedureNode = dispenseProcedureNode.Nodes.Find(IsPointListNode);
				  foreach (TreeListNode xnode in procedureNode.Nodes)
				  {
					TreeListNode yAxisNode = xnode.Nodes.Find(IsYAxisNode);
					yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(yAxisNode);
					this.treeView1.OnNodeValueChanged(yAxisNode);
				  }
				}
			  }

			  // Path points in Y are the last step of this case before the log entry.
			  List<TreeListNode> pathNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPathNode));

			  if (pathNodes.Count>0)
			  {
				foreach (var pathNode in pathNodes)
				{
				  var pointListNode = pathNode.Nodes.Find(IsPointListNode);
				  foreach (TreeListNode xnode in pointListNode.Nodes)
				  {
					TreeListNode yAxisNode = xnode.Nodes.Find(IsYAxisNode);
					yAxisNode.Value = (double)yAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(yAxisNode);
					this.treeView1.OnNodeValueChanged(yAxisNode);
				  }
				}
			  }

			  break;
			}
		  // This case repeats the coordinate pass with IsZAxisNode. Example: a Z of -3.0 with an
		  // offset of 1.5 becomes -1.5.
		  case PLC.Dispensing.Main.BatchChangeForm._Option.Z轴位置:
			{
			  List<TreeListNode> headNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsHeadNode));

			  if (headNodes.Count>0)
			  {
				foreach (var headNode in headNodes)
				{
				  TreeListNode zAxisNode = headNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> pioNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPioNode));

			  if (pioNodes.Count>0)
			  {
				foreach (var pioNode in pioNodes)
				{
				  TreeListNode zAxisNode = pioNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> contactPointNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsContactPointNode));

			  if (contactPointNodes.Count>0)
			  {
				foreach (var contactPointNode in contactPointNodes)
				{
				  TreeListNode zAxisNode = contactPointNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> laserNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLaserNode));

			  if (laserNodes.Count>0)
			  {
				foreach (var laserNode in laserNodes)
				{
				  TreeListNode zAxisNode = laserNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> lineNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLineNode));

			  if (lineNodes.Count>0)
			  {
				foreach (var lineNode in lineNodes)
				{
				  // Both line endpoints get the same Z offset, so a sloped line keeps its slope.
				  TreeListNode zAxisNode = lineNode.Nodes.Find(IsFirstPointNode).Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				  zAxisNode = lineNode.Nodes.Find(IsSecondPointNode).Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> arcNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsArcNode));

			  if (arcNodes.Count>0)
			  {
				foreach (var arcNode in arcNodes)
				{
				  TreeListNode zAxisNode = arcNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				  zAxisNode = arcNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> circleNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsCircleNode));

			  if (circleNodes.Count>0)
			  {
				foreach (var circleNode in circleNodes)
				{
				  TreeListNode zAxisNode = circleNode.Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				  // The circle's sub-point receives the same Z offset as the circle's own Z child.
				  zAxisNode = circleNode.Nodes.Find(IsSubPointNode).Nodes.Find(IsZAxisNode);
				  zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
				  this.treeView1.RefreshObject(zAxisNode);
				  this.treeView1.OnNodeValueChanged(zAxisNode);
				}
			  }

			  List<TreeListNode> dispenseProcedureNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsDispenseProcedureNode));

			  if (dispenseProcedureNodes.Count>0)
			  {
				foreach (var dispenseProcedureNode in dispenseProcedureNodes)
				{
				  var procedureNode = dispenseProcedureNode.Nodes.Find(IsPointListNode);
				  foreach (TreeListNode xnode in procedureNode.Nodes)
				  {
					TreeListNode zAxisNode = xnode.Nodes.Find(IsZAxisNode);
					zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(zAxisNode);
					this.treeView1.OnNodeValueChanged(zAxisNode);
				  }
				}
			  }

			  List<TreeListNode> pathNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPathNode));

			  if (pathNodes.Count>0)
			  {
				foreach (var pathNode in pathNodes)
				{
				  var pointListNode = pathNode.Nodes.Find(IsPointListNode);
				  foreach (TreeListNode xnode in pointListNode.Nodes)
				  {
					// Path points in Z are the last nodes this case edits.
					TreeListNode zAxisNode = xnode.Nodes.Find(IsZAxisNode);
					zAxisNode.Value = (double)zAxisNode.Value + (batchChangeForm.Value);
					this.treeView1.RefreshObject(zAxisNode);
					this.treeView1.OnNodeValueChanged(zAxisNode);
				  }
				}
			  }

			  break;
			}
		  // Speed case. Here the dialog value replaces the old value instead of being added: a
		  // speed of 50 with a value of 20 becomes 20, not 70. Head, pio and laser nodes are not
		  // touched.
		  case PLC.Dispensing.Main.BatchChangeForm._Option.速度:
			{
			  List<TreeListNode> contactPointNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsContactPointNode));

			  if (contactPointNodes.Count>0)
			  {
				foreach (var contactPointNode in contactPointNodes)
				{
				  TreeListNode speedNode = contactPointNode.Nodes.Find(IsSpeedNode);
				  // The dialog value is stored as it comes, with no cast, so the node takes the
				  // form's value type.
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  List<TreeListNode> lineNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLineNode));

			  if (lineNodes.Count>0)
			  {
				foreach (var lineNode in lineNodes)
				{
				  // A line has a single speed child of its own rather than one per endpoint.
				  TreeListNode speedNode = lineNode.Nodes.Find(IsSpeedNode);
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  List<TreeListNode> arcNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsArcNode));

			  if (arcNodes.Count>0)
			  {
				foreach (var arcNode in arcNodes)
				{
				  TreeListNode speedNode = arcNode.Nodes.Find(IsSpeedNode);
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  List<TreeListNode> circleNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsCircleNode));

			  if (circleNodes.Count>0)
			  {
				foreach (var circleNode in circleNodes)
				{
				  TreeListNode speedNode = circleNode.Nodes.Find(IsSpeedNode);
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  // For dispense-procedure nodes the speed child is found directly on the procedure
			  // node, not on the entries of its point list.
			  List<TreeListNode> dispenseProcedureNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsDispenseProcedureNode));

			  if (dispenseProcedureNodes.Count>0)
			  {
				foreach (var dispenseProcedureNode in dispenseProcedureNodes)
				{
				  TreeListNode speedNode = dispenseProcedureNode.Nodes.Find(IsSpeedNode);
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  List<TreeListNode> pathNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsPathNode));

			  if (pathNodes.Count>0)
			  {
				foreach (var pathNode in pathNodes)
				{
				  // Path nodes likewise carry one speed child each, and it is overwritten with the
				  // dialog value.
				  TreeListNode speedNode = pathNode.Nodes.Find(IsSpeedNode);
				  speedNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(speedNode);
				  this.treeView1.OnNodeValueChanged(speedNode);
				}
			  }

			  break;
			}
		  // Threshold case. Laser, line and check nodes have their threshold child replaced by the
		  // dialog value; no other node kind is edited.
		  case PLC.Dispensing.Main.BatchChangeForm._Option.阀值:
			{
			  List<TreeListNode> laserNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLaserNode));

			  if (laserNodes.Count>0)
			  {
				foreach (var laserNode in laserNodes)
				{
				  TreeListNode thresholdNode = laserNode.Nodes.Find(IsThresholdNode);
				  // A laser threshold of 0.8 with a dialog value of 0.5 becomes 0.5.
				  thresholdNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(thresholdNode);
				  this.treeView1.OnNodeValueChanged(thresholdNode);
				}
			  }

			  List<TreeListNode> lineNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsLineNode));

			  if (lineNodes.Count>0)
			  {
				foreach (var lineNode in lineNodes)
				{
				  TreeListNode thresholdNode = lineNode.Nodes.Find(IsThresholdNode);
				  thresholdNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(thresholdNode);
				  this.treeView1.OnNodeValueChanged(thresholdNode);
				}
			  }

			  // Check nodes are matched only in this case, so coordinate and speed edits never
			  // reach them.
			  List<TreeListNode> checkNodes = this.treeView1.Nodes[0].Nodes.FindAll(new Predicate<TreeListNode>(batchChangeForm.IsCheckNode));

			  if (checkNodes.Count>0)
			  {
				foreach (var checkNode in checkNodes)
				{
				  TreeListNode thresholdNode = checkNode.Nodes.Find(IsThresholdNode);
				  thresholdNode.Value = batchChangeForm.Value;
				  this.treeView1.RefreshObject(thresholdNode);
				  this.treeView1.OnNodeValueChanged(thresholdNode);
				}
			  }
			  // After the threshold pass, control falls through to the shared logging below like
			  // every other case.
			  break;
			}
			}
			// The log line is built with string.Format from the text returned by
			// RklHDwnc4n(10266). It is filled with the login name, this editor's LogName, the
			// chosen option and the dialog value, in that order.
			PLC.Control.Main.Base.AddLog(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10266), PLC.Control.Main.Base.LoginName, this.LogName, option, batchChangeForm.Value));
			// A confirmation box owned by the containing form follows the log entry. Its five text
			// arguments come from RklHDwnc4n lookups, and it has a single OK button.
			PLC.Control.Main.Language.MessageBox_Show(this.FindForm(), new PLC.Control.Main.Language.Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10312), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10328), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10376), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10392), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(10412)), MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}
	}
}
