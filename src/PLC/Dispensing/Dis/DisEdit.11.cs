/*
 * Checks a dispensing program before it is used and reports the first rule it breaks; the program
 * is an array of item objects, and each item's array index is its line. CheckProgram first
 * requires a non-empty tree view and a DJ_Init at index 0. Handling that item runs whole-program
 * passes: they pair array blocks with their ends, reject crossing blocks, and check where
 * subroutines sit and whom they call, writing the indices they find back onto the items. The
 * method then walks the items in order, tracking whether a path opened by DJ_Start is active and
 * whether DJ_ProEnd has been reached, and rejects items that are out of place. Each failure is
 * thrown as an ArgumentException and becomes a false result plus an error text, which can also be
 * shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using Dispensing;
using HelixToolkit.Wpf.SharpDX;
using PLC.Control.Main.Language;
using PLC.Dispensing.Dis;

namespace PLC.Dispensing.Dis;

public partial class DisEdit : UserControl
{
	/// <summary>
	/// Returns true only if every check passes. On the first failure it stores the exception text
	/// in error, shows it when showMessage is set, and returns false. All rules live in one try
	/// block and are enforced by throwing, so checks run in the order written and later ones rely
	/// on earlier ones having held. Positions in messages are indices into items.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool CheckProgram(bool showMessage, object[] items, ref string error)
	{
		// True between a DJ_Start and the next DJ_End. Segment items need it set, and many other
		// kinds need it clear.
		bool inPath = false;
		// Set once the main walk reaches a DJ_ProEnd; a DJ_Sub met before that is rejected.
		bool afterProgramEnd = false;
		// Num of the subroutine whose body the main walk is in, or -1 outside any; used to reject
		// a call from a subroutine to itself.
		int currentSub = -1;
		// End point of the latest path segment. Each DJ_Start resets it, and each segment kind
		// that carries coordinates moves it.
		Vector3D lastPosition = default(Vector3D);
		// Block openers collected by the structure passes under DJ_Init; it also receives a
		// synthetic entry for each DJ_ArrayFollow.
		List<DJ_Array> arrays = new List<DJ_Array>();
		List<DJ_ArrayEnd> arrayEnds = new List<DJ_ArrayEnd>();
		// Subroutine heads and ends. subEnds is filled before subs, so the count test on each head
		// compares against the total number of ends.
		List<DJ_Sub> subs = new List<DJ_Sub>();
		List<DJ_SubEnd> subEnds = new List<DJ_SubEnd>();
		try
		{
			// Rejects an empty tree view, or one whose first root node has no children, before
			// items is looked at.
			if (treeView1.Nodes.Count == 0 || treeView1.Nodes[0].Nodes.Count == 0)
			{
				// Each Message here takes five strings, each fetched by number through RklHDwnc4n
				// and, where a position applies, formatted with the item index; only its String is
				// kept as the exception text.
				throw new ArgumentException(new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13468), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13500), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13572), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13614), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13662)).String);
			}
			// Main walk. DJ_Goto can move i forward, so not every item is visited here, whereas
			// the structure passes under DJ_Init scan every item. An empty items array skips this
			// loop and passes.
			for (int i = 0; i < items.Length; i++)
			{
				if (i == 0 && !(items[i] is DJ_Init))
				{
					throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13708), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13758), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13858), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13924), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(13996), i)).String);
				}
				if (items[i] is DJ_Init)
				{
					// A second DJ_Init is rejected, so the whole-program passes below run only
					// once, for index 0. DJ_Goto only jumps forward, so index 0 is never visited
					// again.
					if (i > 0)
					{
						throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14102), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14154), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14290), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14356), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14430), i)).String);
					}
					// Emptied before the passes; since DJ_Init is allowed only at index 0, they
					// hold nothing yet at this point.
					arrays.Clear();
					arrayEnds.Clear();
					// Pass 1 collects every DJ_ArrayEnd after index 0 and records its index in
					// bEndLine. This lets openers in the next pass find their end even when the
					// end comes later.
					for (int j = 1; j < items.Length; j++)
					{
						object item = items[j];
						DJ_ArrayEnd arrayEnd = item as DJ_ArrayEnd;
						if (arrayEnd != null)
						{
							// Compared only with the ends already collected, so of two ends
							// sharing a Num, the later one throws and its index is reported.
							for (int k = 0; k <= arrayEnds.Count - 1; k++)
							{
								if (arrayEnds[k].Num == arrayEnd.Num)
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14558), j), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14608), j), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14718), j), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14776), j), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14836), j)).String);
								}
							}
							arrayEnd.bEndLine = j;
							arrayEnds.Add(arrayEnd);
						}
					}
					// Pass 2 matches each DJ_Array and DJ_ArrayFollow, in index order, to the end
					// with the same Num.
					for (int l = 1; l < items.Length; l++)
					{
						object item = items[l];
						DJ_Array array = item as DJ_Array;
						if (array != null)
						{
							// An opener is rejected if an earlier DJ_Array or DJ_ArrayFollow
							// already used its Num, since both kinds add to arrays.
							for (int m = 0; m < arrays.Count; m++)
							{
								if (arrays[m].Num == array.Num)
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14934), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(14980), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15082), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15138), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15192), l)).String);
								}
							}
							// All ends are counted by now, so if arrays already holds as many
							// openers as there are ends, this one would be an extra. Example: with
							// two ends, the third opener sees arrays.Count 2 and throws.
							if (arrays.Count >= arrayEnds.Count)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15272), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15334), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15516), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15590), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15678), l)).String);
							}
							if (arrayEnds.Count > 0)
							{
								// Linear search for the end with the same Num. The break comes
								// before the last-slot test, so a match in the final slot still
								// succeeds, while no match anywhere throws on the final slot.
								for (int n = 0; n < arrayEnds.Count; n++)
								{
									if (arrayEnds[n].Num == array.Num)
									{
										// bLine takes the index of the matching end, so the
										// block's range becomes known.
										array.bLine = arrayEnds[n].bEndLine;
										break;
									}
									if (n == arrayEnds.Count - 1)
									{
										throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15798), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15854), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15972), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15994), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16016), l)).String);
									}
								}
							}
							else
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15798), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15854), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17578), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17648), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17718), l)).String);
							}
							// Records where the block opens; with bLine this gives the block's
							// range of indices.
							array.uBegLine = l;
							// The three counts are decremented on the item object itself, so the
							// new values stay on the item after this method returns.
							array.X_Count--;
							array.Y_Count--;
							array.Z_Count--;
							// An end placed before its opener is rejected. Example: DJ_Array at 12
							// with its DJ_ArrayEnd at 7 gives bLine 7 < uBegLine 12 and throws.
							if (array.bLine < array.uBegLine)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16046), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16106), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16252), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16336), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16424), l)).String);
							}
							arrays.Add(array);
							// The item was a DJ_Array, so the follow handling below is skipped.
							continue;
						}
						object nextItem = items[l];
						// A DJ_ArrayFollow goes through the same checks as a DJ_Array. bBegline
						// holds its end's index and uUpdateline holds its own.
						DJ_ArrayFollow follow = nextItem as DJ_ArrayFollow;
						if (follow == null)
						{
							continue;
						}
						// A follow that reuses the Num of an earlier opener is rejected. The
						// follow is also added to arrays below, so a later opener with its Num is
						// rejected too; each Num can be opened only once.
						for (int arrayIndex = 0; arrayIndex < arrays.Count; arrayIndex++)
						{
							if (arrays[arrayIndex].Num == follow.Num)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16562), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16612), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16726), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16786), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16856), l)).String);
							}
						}
						// Same extra-opener test as for DJ_Array, counted against all ends.
						if (arrays.Count >= arrayEnds.Count)
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16946), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17012), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17224), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17302), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17396), l)).String);
						}
						if (arrayEnds.Count > 0)
						{
							for (int endIndex = 0; endIndex < arrayEnds.Count; endIndex++)
							{
								if (arrayEnds[endIndex].Num == follow.Num)
								{
									// bBegline takes the index of the end with the same Num; if
									// there is no such end, the final slot throws.
									follow.bBegline = arrayEnds[endIndex].bEndLine;
									break;
								}
								if (endIndex == arrayEnds.Count - 1)
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15798), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15854), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17578), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17648), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17718), l)).String);
								}
							}
						}
						else
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15798), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(15854), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17578), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17648), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17718), l)).String);
						}
						// Records the follow's own index, which must not come after its end.
						follow.uUpdateline = l;
						if (follow.bBegline < follow.uUpdateline)
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16046), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16106), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16252), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16336), l), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(16424), l)).String);
						}
						// A synthetic DJ_Array stands in for the follow, so the count and crossing
						// checks treat it as a block from its own index to its end.
						arrays.Add(new DJ_Array
						{
							Num = follow.Num,
							uBegLine = follow.uUpdateline,
							bLine = follow.bBegline
						});
					}
					// Each opener took a distinct end through its unique Num, so unequal counts
					// mean some DJ_ArrayEnd has no opener. Example: three ends but two openers
					// gives 2 != 3 and throws.
					if (arrays.Count != arrayEnds.Count)
					{
						throw new ArgumentException(new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17828), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(17874), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18032), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18088), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18158)).String);
					}
					// Crossing test over every ordered pair of blocks. The inner loops visit each
					// index before and after first, so each pair is tested both ways round.
					if (arrays.Count > 1)
					{
						for (int first = 0; first < arrays.Count; first++)
						{
							if (first > 0)
							{
								for (int second = 0; second < first; second++)
								{
									// Throws when first opens before the other and its end falls
									// neither before both of the other's indices nor after both,
									// so it closes inside the other. Example: first 3..10 and
									// other 5..12 puts 10 between 5 and 12 and throws; first 3..15
									// contains the other and passes.
									if (arrays[first].uBegLine < arrays[second].uBegLine && ((!(arrays[first].bLine < arrays[second].uBegLine) || !(arrays[first].bLine < arrays[second].bLine)) && (!(arrays[first].bLine > arrays[second].uBegLine) || !(arrays[first].bLine > arrays[second].bLine))))
									{
										throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18252), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18322), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18486), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18568), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18654), arrays[first].uBegLine, arrays[first].bLine)).String);
									}
									// When first opens after the other, this throws if first's end
									// is at or before the other's opener, or equals the other's
									// end. A crossing such as other 3..10 with first 5..12 is
									// caught when the roles are swapped under the test above.
									if (arrays[first].uBegLine > arrays[second].uBegLine && ((!(arrays[first].bLine > arrays[second].uBegLine) || !(arrays[first].bLine > arrays[second].bLine)) && (!(arrays[first].bLine > arrays[second].uBegLine) || !(arrays[first].bLine < arrays[second].bLine))))
									{
										throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18252), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18322), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18486), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18568), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18654), arrays[first].uBegLine, arrays[first].bLine)).String);
									}
								}
							}
							// The last index has no later partner to compare with.
							if (first >= arrays.Count - 1)
							{
								continue;
							}
							// Applies the same two tests to the partners after first.
							for (int other = first + 1; other < arrays.Count; other++)
							{
								if (arrays[first].uBegLine < arrays[other].uBegLine && ((!(arrays[first].bLine < arrays[other].uBegLine) || !(arrays[first].bLine < arrays[other].bLine)) && (!(arrays[first].bLine > arrays[other].uBegLine) || !(arrays[first].bLine > arrays[other].bLine))))
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18252), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18322), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18486), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18568), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18654), arrays[first].uBegLine, arrays[first].bLine)).String);
								}
								if (arrays[first].uBegLine > arrays[other].uBegLine && ((!(arrays[first].bLine > arrays[other].uBegLine) || !(arrays[first].bLine > arrays[other].bLine)) && (!(arrays[first].bLine > arrays[other].uBegLine) || !(arrays[first].bLine < arrays[other].bLine))))
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18252), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18322), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18486), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18568), arrays[first].uBegLine, arrays[first].bLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18654), arrays[first].uBegLine, arrays[first].bLine)).String);
								}
							}
						}
					}
					// arrayCache and subCache are emptied here, before the subroutine passes;
					// nothing else in this method reads them.
					arrayCache.Clear();
					subCache.Clear();
					// Index of the last DJ_ProEnd, because each later one overwrites it; stays 0
					// when there is none.
					int programEndLine = 0;
					// True between a DJ_Sub and the next DJ_SubEnd in the placement pass.
					bool inSub = false;
					// Pass 3 records every DJ_SubEnd and finds the program end before any head is
					// checked, so totals and limits are known up front.
					for (int index = 1; index < items.Length; index++)
					{
						object item = items[index];
						DJ_SubEnd subEnd = item as DJ_SubEnd;
						if (subEnd != null)
						{
							// Line keeps the end's index on the item object.
							subEnd.Line = index;
							subEnds.Add(subEnd);
						}
						else if (items[index] is DJ_ProEnd)
						{
							programEndLine = index;
						}
					}
					for (int subLine = 1; subLine < items.Length; subLine++)
					{
						object item = items[subLine];
						DJ_Sub sub = item as DJ_Sub;
						if (sub != null)
						{
							// Heads must come after the program end. With no DJ_ProEnd the limit
							// is 0, so nothing is rejected here; the main walk then rejects the
							// head because afterProgramEnd never becomes true.
							if (subLine <= programEndLine)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38562), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38624), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38792), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38878), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(38978), subLine)).String);
							}
							// Nested subroutines are rejected: a head met while another is still
							// open throws.
							if (inSub)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39166), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39224), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39360), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39450), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39544), subLine)).String);
							}
							inSub = true;
							for (int subIndex = 0; subIndex < subs.Count; subIndex++)
							{
								if (subs[subIndex].Num == sub.Num)
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39720), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39768), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39886), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(39946), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40004), subLine)).String);
								}
							}
							// Ends were counted up front, so if subs already holds as many heads
							// as there are ends, this head would have no end left.
							if (subs.Count >= subEnds.Count)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40108), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40174), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40378), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40464), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40564), subLine)).String);
							}
							// Begline keeps the head's index on the item object.
							sub.Begline = subLine;
							subs.Add(sub);
							continue;
						}
						// Only a DJ_SubEnd gets past here; it closes the open subroutine. Ends are
						// matched by order, not by Num.
						if (!(items[subLine] is DJ_SubEnd))
						{
							continue;
						}
						if (inSub)
						{
							inSub = false;
							continue;
						}
						// An end with no open subroutine throws. Example: a second DJ_SubEnd at 20
						// after the subroutine 15..18 was already closed.
						throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40732), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(40804), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41032), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41142), subLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41254), subLine)).String);
					}
					// Pass 5 requires each DJ_CallSub to name exactly one known head through
					// bSubNum. The call may come before or after that head.
					for (int callLine = 1; callLine < items.Length; callLine++)
					{
						object item = items[callLine];
						DJ_CallSub callSub = item as DJ_CallSub;
						if (callSub == null)
						{
							continue;
						}
						// No head has that Num, so the call has no target.
						if (subs.FindAll((DJ_Sub p) => p.Num == callSub.bSubNum).Count == 0)
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41508), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41558), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41658), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41710), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41762), callLine)).String);
						}
						// More than one head carries that Num.
						if (subs.FindAll((DJ_Sub p) => p.Num == callSub.bSubNum).Count > 1)
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41866), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(41926), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42098), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42188), callLine), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42280), callLine)).String);
						}
					}
					// A head still open after the last item means its end is missing.
					if (inSub)
					{
						throw new ArgumentException(new Message(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42486), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42536), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42714), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42782), gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(42864)).String);
					}
				}
				else if (items[i] is DJ_SetMoveSelect)
				{
					// Inside a path, only DJ_End and the geometry kinds are accepted. This kind
					// and the others tested with inPath below throw while a path is open.
					if (inPath)
					{
						throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
					}
				}
				else if (items[i] is DJ_Move)
				{
					if (inPath)
					{
						throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
					}
				}
				else
				{
					object item = items[i];
					DJ_Start start = item as DJ_Start;
					if (start != null)
					{
						// A second DJ_Start before the first path's DJ_End is rejected.
						if (inPath)
						{
							throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19372), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19424), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19574), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19638), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19714), i)).String);
						}
						// Opening a path resets lastPosition to the start coordinates.
						inPath = true;
						lastPosition.X = start.X;
						lastPosition.Y = start.Y;
						lastPosition.Z = start.Z;
					}
					else if (items[i] is DJ_End)
					{
						// Closes the path; it is accepted even when no path is open.
						inPath = false;
					}
					else
					{
						item = items[i];
						DJ_Line lineItem = item as DJ_Line;
						if (lineItem != null)
						{
							// Segment kinds outside a path throw; each one accepted moves
							// lastPosition to its end point.
							if (!inPath)
							{
								throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
							}
							lastPosition.X = lineItem.X;
							lastPosition.Y = lineItem.Y;
							lastPosition.Z = lineItem.Z;
						}
						else
						{
							item = items[i];
							DJ_Lines lines = item as DJ_Lines;
							if (lines != null)
							{
								if (!inPath)
								{
									throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
								}
								// An empty position list leaves lastPosition unchanged; otherwise
								// the last point becomes the new end.
								if (lines.Position.Count > 0)
								{
									lastPosition.X = lines.Position[lines.Position.Count - 1].X;
									lastPosition.Y = lines.Position[lines.Position.Count - 1].Y;
									lastPosition.Z = lines.Position[lines.Position.Count - 1].Z;
								}
							}
							else
							{
								item = items[i];
								DJ_GroupLine groupLine = item as DJ_GroupLine;
								if (groupLine != null)
								{
									if (!inPath)
									{
										throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
									}
									// EndEx supplies a group line's end point.
									lastPosition.X = groupLine.EndEx.X;
									lastPosition.Y = groupLine.EndEx.Y;
									lastPosition.Z = groupLine.EndEx.Z;
								}
								else if (items[i] is DJ_Dot)
								{
									// A standalone dot is rejected inside a path.
									if (inPath)
									{
										throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
									}
								}
								else
								{
									item = items[i];
									DJ_Arc_Pass arcPass = item as DJ_Arc_Pass;
									if (arcPass != null)
									{
										if (!inPath)
										{
											throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
										}
										lastPosition.X = arcPass.X;
										lastPosition.Y = arcPass.Y;
										lastPosition.Z = arcPass.Z;
									}
									else
									{
										item = items[i];
										DJ_Arc_Cen arcCen = item as DJ_Arc_Cen;
										if (arcCen != null)
										{
											if (!inPath)
											{
												throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
											}
											lastPosition.X = arcCen.X;
											lastPosition.Y = arcCen.Y;
											lastPosition.Z = arcCen.Z;
										}
										else
										{
											item = items[i];
											DJ_Curve curve = item as DJ_Curve;
											if (curve != null)
											{
												if (!inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19832), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19890), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20068), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20152), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20236), i)).String);
												}
												// As with DJ_Lines, only a non-empty position list
												// moves lastPosition.
												if (curve.Position.Count > 0)
												{
													lastPosition.X = curve.Position[curve.Position.Count - 1].X;
													lastPosition.Y = curve.Position[curve.Position.Count - 1].Y;
													lastPosition.Z = curve.Position[curve.Position.Count - 1].Z;
												}
											}
											else if (items[i] is DJ_AxisWait)
											{
												// Both axis items need at least one entry in
												// Dis.AxisExt. No inPath test applies to them, so
												// they pass inside or outside a path.
												if (Dis.AxisExt.Count == 0)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43016), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43060), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43166), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43212), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43272), i)).String);
												}
											}
											else if (items[i] is DJ_AxisRun)
											{
												if (Dis.AxisExt.Count == 0)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43016), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43060), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43166), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43212), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43272), i)).String);
												}
											}
											else if (items[i] is DJ_Vision)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else if (items[i] is DJ_Calculate)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else if (items[i] is DJ_AOI)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else if (items[i] is DJ_Altimetry)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else if (items[i] is DJ_Action)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else if (items[i] is DJ_Array)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
												// A block opener cannot be the last item, and the
												// next item cannot be a DJ_ArrayEnd, so every block
												// body holds at least one item.
												if (i == items.Length - 1)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43380), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43434), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43580), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43656), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43730), i)).String);
												}
												if (items[i + 1] is DJ_ArrayEnd)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43856), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(43918), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44084), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44166), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44256), i)).String);
												}
											}
											else if (items[i] is DJ_ArrayFollow)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44420), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44500), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44580), i)).String);
												}
												// A follow also needs at least one item between
												// itself and its DJ_ArrayEnd.
												if (i == items.Length - 1)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44766), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44824), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(44982), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45058), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45142), i)).String);
												}
												if (items[i + 1] is DJ_ArrayEnd)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45282), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45348), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45526), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45604), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45704), i)).String);
												}
											}
											else if (items[i] is DJ_ArrayEnd)
											{
												if (inPath)
												{
													throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
												}
											}
											else
											{
												// An item whose type matches none of the kinds in
												// this chain is accepted without any check.
												item = items[i];
												DJ_Goto gotoItem = item as DJ_Goto;
												if (gotoItem != null)
												{
													if (inPath)
													{
														throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
													}
													// Jumps go forward only; a target at or before the
													// current index throws, which keeps the walk free of
													// loops.
													if (gotoItem.Goto <= i)
													{
														throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45872), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45914), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(45992), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46056), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46104), i)).String);
													}
													// The loop's increment resumes at the target.
													// Example: DJ_Goto at 8 with Goto 12 sets i to 11,
													// the next pass examines index 12, and 9 through 11
													// are skipped. A target past the last item ends the
													// walk.
													i = gotoItem.Goto - 1;
												}
												else
												{
													item = items[i];
													DJ_Sub sub = item as DJ_Sub;
													if (sub != null)
													{
														// In walk order, heads are only allowed after
														// DJ_ProEnd.
														if (!afterProgramEnd)
														{
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46178), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46244), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46438), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46534), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46628), i)).String);
														}
														if (inPath)
														{
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
														}
														// A head cannot be the last item or be followed
														// straight away by DJ_SubEnd, so every subroutine
														// body is non-empty.
														if (i == items.Length - 1)
														{
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46820), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(46876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47036), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47114), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47200), i)).String);
														}
														if (items[i + 1] is DJ_SubEnd)
														{
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47354), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47420), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47600), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47686), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47784), i)).String);
														}
														// Remembers the subroutine being walked so a call
														// from inside it to itself can be caught.
														currentSub = sub.Num;
													}
													else if (items[i] is DJ_SubEnd)
													{
														if (inPath)
														{
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
														}
														// Leaving the body resets the marker, so calls
														// outside any subroutine are not compared against a
														// subroutine Num.
														currentSub = -1;
													}
													else
													{
														item = items[i];
														DJ_CallSub callSub = item as DJ_CallSub;
														if (callSub != null)
														{
															if (inPath)
															{
																throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
															}
															// A call whose target bSubNum equals the enclosing
															// subroutine's Num is rejected, matching the
															// existence check earlier, which also uses
															// bSubNum.
															if (currentSub == callSub.bSubNum)
															{
																throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(47996), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(48044), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(48142), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(48216), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(48282), i)).String);
															}
														}
														else if (items[i] is DJ_ProEnd)
														{
															if (inPath)
															{
																throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
															}
															// Marks the program end; heads met from here on are
															// allowed.
															afterProgramEnd = true;
														}
														else if (items[i] is DJ_Clear)
														{
															if (inPath)
															{
																throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
															}
														}
														else if (items[i] is DJ_DotParameter)
														{
															if (inPath)
															{
																throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
															}
														}
														else if (items[i] is DJ_BackParameter && inPath)
														{
															// DJ_BackParameter is checked only inside a path;
															// outside one it passes with no effect.
															throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18814), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(18876), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19040), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19118), i), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(19194), i)).String);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// A path still open after the walk means its DJ_End is missing; the message reports
			// the last index.
			if (inPath)
			{
				throw new ArgumentException(new Message(string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20816), items.Length - 1), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(20872), items.Length - 1), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21014), items.Length - 1), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21088), items.Length - 1), string.Format(gJrtJRusFDQ5jyKFHgU.dM81Eju7qrKEM7dPTGt.RklHDwnc4n(21168), items.Length - 1)).String);
			}
			// Reached only when no check threw.
			return true;
		}
		catch (Exception ex)
		{
			// Any exception, not only the ArgumentExceptions thrown above, ends the check here,
			// and its message becomes the error text.
			error = ex.Message;
			if (showMessage)
			{
				// The text is wrapped in a new Message and shown with the control's form as owner,
				// an OK button and the hand icon.
				PLC.Control.Main.Language.MessageBox_Show(FindForm(), new Message(ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			// The caller gets false whether or not the box was shown; error holds the reason.
			return false;
		}
	}
}
