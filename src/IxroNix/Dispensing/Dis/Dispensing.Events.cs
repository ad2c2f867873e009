/*
 * Gives the Dispensing class its subscribable events, the methods that raise them, and helpers for
 * building editable position nodes and for extending a line in space. Each custom event keeps its
 * subscribers in a backing field that is updated with a lock-free compare-and-swap loop. The On
 * methods read those fields or events and invoke them with this instance. OnGetAltimetry differs
 * in requiring a handler and storing its answer in base.Altimetry. NewPositionDot builds a node
 * whose child axes follow base.Mode, and the LineExtend overloads write only X, Y and Z into the
 * caller's result.
 */
using BaseStructure = IxroNix.Data.Main.BaseStructure;
using PLC;
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.Data.Main;
using IxroNix.DispensingEx;
using IxroNix.YKM;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
		/// <summary>
		/// Subscription replaces the backing field markChangeHandler atomically instead of taking a
		/// lock. Each of the five events below repeats this pattern, so a change to one accessor
		/// should be mirrored in the others.
		/// </summary>
		public event MarkChangeEventHandler MarkChange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Take a snapshot of the current list. The loop retries until no other thread has
				// replaced the field between the read and the swap.
				MarkChangeEventHandler markChangeEventHandler = markChangeHandler;
				MarkChangeEventHandler markChangeEventHandler2;
				do
				{
					markChangeEventHandler2 = markChangeEventHandler;
					// Delegate.Combine builds a new invocation list and leaves the snapshot
					// untouched, so a thread already invoking the old list is unaffected.
					MarkChangeEventHandler value2 = (MarkChangeEventHandler)Delegate.Combine(markChangeEventHandler2, value);
					// CompareExchange stores value2 only if the field still holds the snapshot,
					// and it returns what it found. A different result means another thread
					// changed the list first, so the loop recombines from that newer list and no
					// subscription is lost.
					markChangeEventHandler = System.Threading.Interlocked.CompareExchange(ref markChangeHandler, value2, markChangeEventHandler2);
				}
				while (markChangeEventHandler != markChangeEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				MarkChangeEventHandler markChangeEventHandler = markChangeHandler;
				MarkChangeEventHandler markChangeEventHandler2;
				do
				{
					markChangeEventHandler2 = markChangeEventHandler;
					// Delegate.Remove drops the last matching occurrence of value. Removing a
					// handler that was never added leaves the list as it is, and removing the only
					// handler leaves null.
					MarkChangeEventHandler value2 = (MarkChangeEventHandler)Delegate.Remove(markChangeEventHandler2, value);
					markChangeEventHandler = System.Threading.Interlocked.CompareExchange(ref markChangeHandler, value2, markChangeEventHandler2);
				}
				while (markChangeEventHandler != markChangeEventHandler2);
			}
		}

		/// <summary>
		/// Same atomic add and remove scheme as MarkChange, applied to groupLineStartHandler.
		/// </summary>
		public event GroupLineStartEventHandler GroupLineStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				GroupLineStartEventHandler groupLineStartEventHandler = groupLineStartHandler;
				GroupLineStartEventHandler groupLineStartEventHandler2;
				do
				{
					groupLineStartEventHandler2 = groupLineStartEventHandler;
					GroupLineStartEventHandler value2 = (GroupLineStartEventHandler)Delegate.Combine(groupLineStartEventHandler2, value);
					groupLineStartEventHandler = System.Threading.Interlocked.CompareExchange(ref groupLineStartHandler, value2, groupLineStartEventHandler2);
				}
				while (groupLineStartEventHandler != groupLineStartEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				GroupLineStartEventHandler groupLineStartEventHandler = groupLineStartHandler;
				GroupLineStartEventHandler groupLineStartEventHandler2;
				do
				{
					groupLineStartEventHandler2 = groupLineStartEventHandler;
					GroupLineStartEventHandler value2 = (GroupLineStartEventHandler)Delegate.Remove(groupLineStartEventHandler2, value);
					groupLineStartEventHandler = System.Threading.Interlocked.CompareExchange(ref groupLineStartHandler, value2, groupLineStartEventHandler2);
				}
				while (groupLineStartEventHandler != groupLineStartEventHandler2);
			}
		}

		/// <summary>
		/// Same scheme, applied to groupLineEndHandler.
		/// </summary>
		public event GroupLineEndEventHandler GroupLineEnd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				GroupLineEndEventHandler groupLineEndEventHandler = groupLineEndHandler;
				GroupLineEndEventHandler groupLineEndEventHandler2;
				do
				{
					groupLineEndEventHandler2 = groupLineEndEventHandler;
					GroupLineEndEventHandler value2 = (GroupLineEndEventHandler)Delegate.Combine(groupLineEndEventHandler2, value);
					groupLineEndEventHandler = System.Threading.Interlocked.CompareExchange(ref groupLineEndHandler, value2, groupLineEndEventHandler2);
				}
				while (groupLineEndEventHandler != groupLineEndEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				GroupLineEndEventHandler groupLineEndEventHandler = groupLineEndHandler;
				GroupLineEndEventHandler groupLineEndEventHandler2;
				do
				{
					groupLineEndEventHandler2 = groupLineEndEventHandler;
					GroupLineEndEventHandler value2 = (GroupLineEndEventHandler)Delegate.Remove(groupLineEndEventHandler2, value);
					groupLineEndEventHandler = System.Threading.Interlocked.CompareExchange(ref groupLineEndHandler, value2, groupLineEndEventHandler2);
				}
				while (groupLineEndEventHandler != groupLineEndEventHandler2);
			}
		}

		/// <summary>
		/// Same scheme, applied to flyVisionStartHandler.
		/// </summary>
		public event FlyVisionStartEventHandler FlyVisionStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				FlyVisionStartEventHandler flyVisionStartEventHandler = flyVisionStartHandler;
				FlyVisionStartEventHandler flyVisionStartEventHandler2;
				do
				{
					flyVisionStartEventHandler2 = flyVisionStartEventHandler;
					FlyVisionStartEventHandler value2 = (FlyVisionStartEventHandler)Delegate.Combine(flyVisionStartEventHandler2, value);
					flyVisionStartEventHandler = System.Threading.Interlocked.CompareExchange(ref flyVisionStartHandler, value2, flyVisionStartEventHandler2);
				}
				while (flyVisionStartEventHandler != flyVisionStartEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				FlyVisionStartEventHandler flyVisionStartEventHandler = flyVisionStartHandler;
				FlyVisionStartEventHandler flyVisionStartEventHandler2;
				do
				{
					flyVisionStartEventHandler2 = flyVisionStartEventHandler;
					FlyVisionStartEventHandler value2 = (FlyVisionStartEventHandler)Delegate.Remove(flyVisionStartEventHandler2, value);
					flyVisionStartEventHandler = System.Threading.Interlocked.CompareExchange(ref flyVisionStartHandler, value2, flyVisionStartEventHandler2);
				}
				while (flyVisionStartEventHandler != flyVisionStartEventHandler2);
			}
		}

		/// <summary>
		/// Same scheme, applied to flyVisionEndHandler.
		/// </summary>
		public event FlyVisionEndEventHandler FlyVisionEnd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				FlyVisionEndEventHandler flyVisionEndEventHandler = flyVisionEndHandler;
				FlyVisionEndEventHandler flyVisionEndEventHandler2;
				do
				{
					flyVisionEndEventHandler2 = flyVisionEndEventHandler;
					FlyVisionEndEventHandler value2 = (FlyVisionEndEventHandler)Delegate.Combine(flyVisionEndEventHandler2, value);
					flyVisionEndEventHandler = System.Threading.Interlocked.CompareExchange(ref flyVisionEndHandler, value2, flyVisionEndEventHandler2);
				}
				while (flyVisionEndEventHandler != flyVisionEndEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				FlyVisionEndEventHandler flyVisionEndEventHandler = flyVisionEndHandler;
				FlyVisionEndEventHandler flyVisionEndEventHandler2;
				do
				{
					flyVisionEndEventHandler2 = flyVisionEndEventHandler;
					FlyVisionEndEventHandler value2 = (FlyVisionEndEventHandler)Delegate.Remove(flyVisionEndEventHandler2, value);
					flyVisionEndEventHandler = System.Threading.Interlocked.CompareExchange(ref flyVisionEndHandler, value2, flyVisionEndEventHandler2);
				}
				while (flyVisionEndEventHandler != flyVisionEndEventHandler2);
			}
		}

		/// <summary>
		/// Same scheme, applied to calculateCompleteHandler.
		/// </summary>
		public event CalculateCompleteEventHandler CalculateComplete
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				CalculateCompleteEventHandler calculateCompleteEventHandler = calculateCompleteHandler;
				CalculateCompleteEventHandler calculateCompleteEventHandler2;
				do
				{
					calculateCompleteEventHandler2 = calculateCompleteEventHandler;
					CalculateCompleteEventHandler value2 = (CalculateCompleteEventHandler)Delegate.Combine(calculateCompleteEventHandler2, value);
					calculateCompleteEventHandler = System.Threading.Interlocked.CompareExchange(ref calculateCompleteHandler, value2, calculateCompleteEventHandler2);
				}
				while (calculateCompleteEventHandler != calculateCompleteEventHandler2);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				CalculateCompleteEventHandler calculateCompleteEventHandler = calculateCompleteHandler;
				CalculateCompleteEventHandler calculateCompleteEventHandler2;
				do
				{
					calculateCompleteEventHandler2 = calculateCompleteEventHandler;
					CalculateCompleteEventHandler value2 = (CalculateCompleteEventHandler)Delegate.Remove(calculateCompleteEventHandler2, value);
					calculateCompleteEventHandler = System.Threading.Interlocked.CompareExchange(ref calculateCompleteHandler, value2, calculateCompleteEventHandler2);
				}
				while (calculateCompleteEventHandler != calculateCompleteEventHandler2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnPathChange()
		{
			// The null-conditional call does nothing when there are no subscribers. Every On
			// method here behaves this way except OnGetAltimetry.
			PathChange?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMoveOffsetChange()
		{
			MoveOffsetChange?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnGetAltimetry()
		{
			// Unlike the other raisers, a missing handler is an error here. Dispensing needs an
			// altimetry value to go on, so an ArgumentException is thrown instead of silently
			// skipping.
			if (GetAltimetry == null)
			{
				throw new ArgumentException("OnGetAltimetry为空，Dispensing无法继续工作。请为Dispensing添加事件 GetAltimetry");
			}
			// The handler's return value becomes base.Altimetry. With several subscribers, only
			// the last handler's return value is kept.
			base.Altimetry = GetAltimetry(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDisStart()
		{
			DisStart?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDisComplete()
		{
			// Subscribers receive base.ALM_Code as it stands at this call, so it must already be
			// set when completion is raised.
			DisComplete?.Invoke(this, base.ALM_Code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnRunStart()
		{
			RunStart?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnRunStop()
		{
			// _runStartMark is reset to -1 before notifying, so RunStop handlers already see the
			// reset value.
			_runStartMark = -1;
			RunStop?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnMarkChange()
		{
			// Invokes the backing field directly and passes CurMark as read at the moment of the
			// call.
			markChangeHandler?.Invoke(this, CurMark);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode NewPositionDot(int i, DJ_Position P)
		{
			TreeListNode treeListNode = new TreeListNode($"{i}", $"{i}", MyTreeListView.OperationType.CanImport)
			{
				IsMove = true
			};
			// Each child gets its value, the argument 3, and then the limits, maximum first and
			// minimum second.
			treeListNode.Nodes.Add(new TreeListNode("X", "X", P.Position.X, 3, X_Max, X_Min, "绝对位置"));
			treeListNode.Nodes.Add(new TreeListNode("Y", "Y", P.Position.Y, 3, Y_Max, Y_Min, "绝对位置"));
			treeListNode.Nodes.Add(new TreeListNode("Z", "Z", P.Position.Z, 3, Z_Max, Z_Min, "绝对位置"));
			// Example: AC_Spiral mode gives six children (X, Y, Z, A, B, C), 旋转 mode gives four
			// (X, Y, Z, C), and any mode not listed keeps only X, Y and Z.
			switch (base.Mode)
			{
			case TableMode.旋转:
				// C is bounded to 0 through 359.999 here, whereas the overload below uses 360.0 as
				// its upper bound.
				treeListNode.Nodes.Add(new TreeListNode("C", "C", P.C, 3, 359.999, 0.0, "角度补偿"));
				break;
			case TableMode.AC_Fan:
				treeListNode.Nodes.Add(new TreeListNode("A", "A", P.A, 3, A_Max, A_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("C", "C", P.C, 3, 359.999, 0.0, "角度补偿"));
				break;
			case TableMode.AC_Spiral:
				treeListNode.Nodes.Add(new TreeListNode("A", "A", P.A, 3, A_Max, A_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("B", "B", P.B, 3, B_Max, B_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("C", "C", P.C, 3, 359.999, 0.0, "角度补偿"));
				break;
			}
			return treeListNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode NewPositionDot(int i)
		{
			TreeListNode treeListNode = new TreeListNode($"{i}", $"{i}", MyTreeListView.OperationType.CanImport)
			{
				IsMove = true
			};
			treeListNode.Nodes.Add(new TreeListNode("X", "X", 0.0, 3, X_Max, X_Min, "绝对位置"));
			treeListNode.Nodes.Add(new TreeListNode("Y", "Y", 0.0, 3, Y_Max, Y_Min, "绝对位置"));
			treeListNode.Nodes.Add(new TreeListNode("Z", "Z", 0.0, 3, Z_Max, Z_Min, "绝对位置"));
			switch (base.Mode)
			{
			case TableMode.旋转:
				treeListNode.Nodes.Add(new TreeListNode("C", "C", 0.0, 3, 360.0, 0.0, "角度补偿"));
				break;
			case TableMode.AC_Fan:
				treeListNode.Nodes.Add(new TreeListNode("A", "A", 0.0, 3, A_Max, A_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("C", "C", 0.0, 3, 360.0, 0.0, "角度补偿"));
				break;
			case TableMode.AC_Spiral:
				treeListNode.Nodes.Add(new TreeListNode("A", "A", 0.0, 3, A_Max, A_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("B", "B", 0.0, 3, B_Max, B_Min, "角度补偿"));
				treeListNode.Nodes.Add(new TreeListNode("C", "C", 0.0, 3, 360.0, 0.0, "角度补偿"));
				break;
			}
			return treeListNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] GetEnumItems<T>()
		{
			List<string> list = new List<string>();
			string[] names = Enum.GetNames(typeof(T));
			foreach (string value in names)
			{
				list.Add(value);
			}
			return list.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LineExtend(BaseStructure.XYZPosition p1, BaseStructure.XYZPosition p2, double mDistance, ref DJ_Position Result)
		{
			// distance is dynamic, so the arithmetic below binds at run time and is converted to
			// double on assignment. p1 and p2 must differ, since a zero distance leaves the ratio
			// undefined.
			dynamic distance = Calculate.GetDistance(p1, p2);
			// The ratio scales the p1-to-p2 vector: 1 lands exactly on p2, and each unit of
			// mDistance adds one distance-length fraction of that vector.
			double num = 1 + mDistance / distance;
			// Only Result.Position is written, so A, B and C in Result keep whatever the caller
			// put there.
			Result.Position.X = p1.X + num * (p2.X - p1.X);
			Result.Position.Y = p1.Y + num * (p2.Y - p1.Y);
			Result.Position.Z = p1.Z + num * (p2.Z - p1.Z);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void LineExtend(BaseStructure.XYZCPosition p1, BaseStructure.XYZCPosition p2, double mDistance, ref DJ_Position Result)
		{
			// As in the other overload, coincident points give a zero distance and an undefined
			// ratio, so callers must pass distinct points.
			dynamic distance = Calculate.GetDistance(p1, p2);
			double num = 1 + mDistance / distance;
			Result.Position.X = p1.X + num * (p2.X - p1.X);
			Result.Position.Y = p1.Y + num * (p2.Y - p1.Y);
			Result.Position.Z = p1.Z + num * (p2.Z - p1.Z);
		}
	}
}
