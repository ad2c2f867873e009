/*
 * Validates a dispensing command list, passed as an object array of DispensingKuka command
 * records, and returns true on success or false with a localized message in StrErr. CheckDJ walks
 * the array once, in order. Element 0 must be the DJ_Init record, and while handling it the method
 * also pairs every DJ_Array and DJ_ArrayFollow with a DJ_ArrayEnd of the same Num, then checks
 * that the resulting index ranges nest without crossing. For later elements, an isStart flag
 * tracks whether a DJ_Start block is open and so decides which command types are allowed. A local
 * copy of the init record carries actuate settings from DJ_Start or DJ_Actuate forward to the path
 * commands, which compare their speeds against them. Every rule is enforced by throwing
 * ArgumentException, and a single catch turns the exception into the false result.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Numerics; 
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using static IxroNix.Control.Main.Language;
using Garretor.DXFParser;
using Message = IxroNix.Control.Main.Language.Message;

namespace IxroNix.Dispensing.Kuka
{
    public partial class DisEditKuka : UserControl
    {
        /// <summary>
        /// Function: Check the command format
        /// </summary>
        /// <param name="Debug">Debug mode shows the error in a message box</param>
        /// <param name="DJ_Data">The format of the array passed in</param>
        /// <param name="StrErr">Refer to the error information of type string</param>
        /// <returns>Check successful return to true, failure return to false</returns>
        private bool CheckDJ(bool Debug, object[] DJ_Data, ref string StrErr)
        {
            // True between a DJ_Start and the next DJ_End. Path commands (line, lines, arc, curve)
            // require it to be true. Move, dot and parameter commands require it to be false. A
            // second DJ_Start requires it to be false, and it must be false again once the whole
            // array has been scanned.
            bool isStart = false;
            // Local working copy of the element-0 record. It stays default until index 0 is
            // handled. After that its Actuate fields are overwritten by each DJ_Start or
            // DJ_Actuate and are read by every later path command to decide the speed check.
            DispensingKuka.DJ_Init DJ_Init = default(DispensingKuka.DJ_Init);
            Vector3D lastPoint = new Vector3D();
            // Holds one entry per DJ_Array or DJ_ArrayFollow found in the second pass, each with
            // its own position as StartIndex and its matched end position as EndIndex. It is used
            // only for the duplicate, count and nesting checks inside the index-0 branch.
            List<DispensingKuka.DJ_Array> arrayList = new List<DispensingKuka.DJ_Array>();
            // Holds every DJ_ArrayEnd found in the first pass, with Index set to its position in
            // DJ_Data. Because it is filled before any array is examined, an array can be matched
            // to an end that appears later in the list.
            List<DispensingKuka.DJ_ArrayEnd> arrayEndList = new List<DispensingKuka.DJ_ArrayEnd>();

            // Each rule below reports failure by throwing ArgumentException whose text is the
            // String of a Message built from the localized resource variants. The catch at the end
            // copies that text into StrErr. Any other exception raised inside, such as a failed
            // cast or a null dereference, takes the same path.
            try
            {
                // The check runs before DJ_Data is looked at. It fails when the tree view has no
                // root node, or when its first root has no child nodes, whatever the command array
                // contains.
                if (treeView1.Nodes.Count == 0 || treeView1.Nodes[0].Nodes.Count == 0)
                {
                    throw new ArgumentException(new Message(
                        MultiLanguage.CheckDJ_TreeViewIsEmpty,
                        MultiLanguage.CheckDJ_TreeViewIsEmpty_en,
                        MultiLanguage.CheckDJ_TreeViewIsEmpty_jp,
                        MultiLanguage.CheckDJ_TreeViewIsEmpty_ko,
                        MultiLanguage.CheckDJ_TreeViewIsEmpty_hi,
                        MultiLanguage.CheckDJ_TreeViewIsEmpty_fr).String);
                }

                // Check the command format one by one
                for (int i = 0; i < DJ_Data.Length; i++)
                {
                    // The first command must be the init record. A null element or any other type
                    // at index 0 fails here, and the error message is formatted with index 0.
                    if (i == 0 && !(DJ_Data[i] is DispensingKuka.DJ_Init))
                    {
                        throw new ArgumentException(new Message(
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError, i), 
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError_en, i),
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError_jp, i),
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError_ko, i),
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError_hi, i),
                            string.Format(MultiLanguage.CheckDJ_DJ0_DataFormatError_fr, i)).String);
                    }

                    // Only index 0 can get past the reinitiation check below, so the array-pairing
                    // and nesting validation inside this branch runs once per call, before any
                    // other command is examined.
                    if (DJ_Data[i] is DispensingKuka.DJ_Init)
                    {
                        DispensingKuka.DJ_Init DJ_Parameter = (DispensingKuka.DJ_Init)DJ_Data[i];
                        // A DJ_Init anywhere after the first position is rejected, and its index
                        // is put in the message. This keeps the working copy in DJ_Init from being
                        // replaced partway through the list.
                        if (i > 0)
                        {
                            throw new ArgumentException(new Message(
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate, i), 
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate_en, i),
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate_jp, i),
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate_ko, i),
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate_hi, i),
                                string.Format(MultiLanguage.CheckDJ_DJ_DataReinitiate_fr, i)).String);
                        }
                        // From here on, DJ_Init holds the element-0 values. Its Actuate part is
                        // what DJ_Start, DJ_Actuate and DJ_End later change.
                        DJ_Init = DJ_Parameter;

                        // Check ArrayEnd & Array data format
                        arrayList.Clear(); arrayEndList.Clear();
                        // First pass, from index 1: collect every DJ_ArrayEnd before any array is
                        // matched, so an array whose end appears later in the list can still find
                        // it in the second pass.
                        for (int i2 = 1; i2 < DJ_Data.Length; i2++)
                        {
                            if (DJ_Data[i2] is DispensingKuka.DJ_ArrayEnd)
                            {
                                DispensingKuka.DJ_ArrayEnd DJ_Parameter2 = (DispensingKuka.DJ_ArrayEnd)DJ_Data[i2];
                                // End numbers must be unique across the whole list. For example,
                                // two DJ_ArrayEnd records both with Num 3 fail at the second one's
                                // index. Without this rule an array could match more than one end.
                                for (int i3 = 0; i3 <= arrayEndList.Count - 1; i3++)
                                {
                                    if (arrayEndList[i3].Num == DJ_Parameter2.Num)
                                    {
                                        throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEnd_fr, i2)).String);
                                    }
                                }
                                // The end's position in DJ_Data is recorded so that a matching
                                // array can copy it as its EndIndex.
                                DJ_Parameter2.Index = i2;
                                arrayEndList.Add(DJ_Parameter2);
                            }
                        }
                        // Second pass: DJ_Array and DJ_ArrayFollow records are matched to
                        // collected ends by Num, in the order they appear. Both types go into
                        // arrayList, so they share one pool of Num values.
                        for (int i2 = 1; i2 < DJ_Data.Length; i2++)
                        {
                            if (DJ_Data[i2] is DispensingKuka.DJ_Array)
                            {
                                DispensingKuka.DJ_Array DJ_Parameter2 = (DispensingKuka.DJ_Array)DJ_Data[i2];
                                // An array's Num must not repeat any array or follow already
                                // accepted. Together with the unique end numbers, this makes the
                                // array-to-end pairing one-to-one.
                                for (int i3 = 0; i3 < arrayList.Count; i3++)
                                {
                                    if (arrayList[i3].Num == DJ_Parameter2.Num)
                                    {
                                        throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_fr, i2)).String);
                                    }
                                }

                                // arrayEndList is already complete at this point, so this check
                                // fails at the first surplus array. For example, with 2 ends the
                                // third array or follow finds arrayList.Count 2 >= 2 and throws.
                                // With no ends at all, the first array fails here.
                                if (arrayList.Count >= arrayEndList.Count)
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_fr, i2)).String);
                                }

                                if (arrayEndList.Count > 0)
                                {
                                    // Ends are scanned in list order for the same Num. The error
                                    // branch fires only when the last end has also failed to
                                    // match. For example, with end numbers {1, 2} and array Num 3,
                                    // index 0 and index 1 both miss, and the miss at the last
                                    // index throws.
                                    for (int i3 = 0; i3 < arrayEndList.Count; i3++)
                                    {
                                        if (arrayEndList[i3].Num == DJ_Parameter2.Num)
                                        {
                                            DJ_Parameter2.EndIndex = arrayEndList[i3].Index;
                                            break;
                                        }
                                        else if (i3 == arrayEndList.Count - 1)
                                        {
                                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_fr, i2)).String);
                                        }
                                    }
                                }
                                else
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_fr, i2)).String);
                                }
                                
                                // StartIndex is the array's own position, so it can be compared
                                // directly with the end's position recorded in the first pass.
                                DJ_Parameter2.StartIndex = i2;
                                DJ_Parameter2.X_Count--; DJ_Parameter2.Y_Count--; DJ_Parameter2.Z_Count--;
                                // The end must come after its array in the list. For example, an
                                // array at index 5 whose matching end sits at index 3 gives
                                // EndIndex 3 < StartIndex 5 and throws. The positions can never be
                                // equal, because they belong to two different elements.
                                if (DJ_Parameter2.EndIndex < DJ_Parameter2.StartIndex)
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_fr, i2)).String);
                                }
                                arrayList.Add(DJ_Parameter2);
                            }
                            else if (DJ_Data[i2] is DispensingKuka.DJ_ArrayFollow)
                            {
                                // A follow record goes through the same uniqueness, surplus,
                                // matching and ordering rules as DJ_Array. Its Num is checked
                                // against arrays and follows already accepted.
                                DispensingKuka.DJ_ArrayFollow DJ_Parameter2 = (DispensingKuka.DJ_ArrayFollow)DJ_Data[i2];
                                for (int i3 = 0; i3 < arrayList.Count; i3++)
                                {
                                    if (arrayList[i3].Num == DJ_Parameter2.Num)
                                    {
                                        throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArray_fr, i2)).String);
                                    }
                                }

                                // Same surplus rule as for DJ_Array. Arrays and follows together
                                // may not outnumber the ends collected in the first pass.
                                if (arrayList.Count >= arrayEndList.Count)
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayEndM_fr, i2)).String);
                                }

                                if (arrayEndList.Count > 0)
                                {
                                    for (int i3 = 0; i3 < arrayEndList.Count; i3++)
                                    {
                                        if (arrayEndList[i3].Num == DJ_Parameter2.Num)
                                        {
                                            DJ_Parameter2.EndIndex = arrayEndList[i3].Index;
                                            break;
                                        }
                                        else if (i3 == arrayEndList.Count - 1)
                                        {
                                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_fr, i2)).String);
                                        }
                                    }
                                }
                                else
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNumM_fr, i2)).String);
                                }

                                DJ_Parameter2.StartIndex = i2;
                                // As with DJ_Array, the matched end must lie after the follow's
                                // own position in the list.
                                if (DJ_Parameter2.EndIndex < DJ_Parameter2.StartIndex)
                                {
                                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM, i2), 
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_en, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_jp, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_ko, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_hi, i2),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayLnM_fr, i2)).String);
                                }
                                // The follow is stored as a DJ_Array that carries only Num,
                                // StartIndex and EndIndex. This is all that the count and nesting
                                // checks below read, so follows take part in them exactly like
                                // arrays.
                                arrayList.Add(new DispensingKuka.DJ_Array()
                                {
                                    Num = DJ_Parameter2.Num,
                                    StartIndex = DJ_Parameter2.StartIndex,
                                    EndIndex = DJ_Parameter2.EndIndex
                                });
                            }
                        }

                        // The surplus check above stops extra arrays, and this check catches extra
                        // ends. For example, 3 ends with 2 arrays fails here. When the counts are
                        // equal, every end has been claimed by exactly one array or follow.
                        if (arrayList.Count != arrayEndList.Count)
                        {
                            throw new ArgumentException(new Message(
                                    MultiLanguage.CheckDJ_DJ_DataArraySame,
                                    MultiLanguage.CheckDJ_DJ_DataArraySame_en,
                                    MultiLanguage.CheckDJ_DJ_DataArraySame_jp,
                                    MultiLanguage.CheckDJ_DJ_DataArraySame_ko,
                                    MultiLanguage.CheckDJ_DJ_DataArraySame_hi,
                                    MultiLanguage.CheckDJ_DJ_DataArraySame_fr).String);
                        }

                        // With one array or none, there is nothing to nest, so the pairwise range
                        // check is skipped.
                        if (arrayList.Count > 1)
                        {
                            // Every entry i2 is compared with every other entry i3, first with
                            // those before it in arrayList and then with those after it. Each pair
                            // is therefore visited from both sides.
                            for (int i2 = 0; i2 < arrayList.Count; i2++)
                            {
                                if (i2 > 0)
                                {
                                    for (int i3 = 0; i3 < i2; i3++)
                                    {
                                        // When i2 starts first, it must either end before i3
                                        // starts or end after i3 ends. For example, A (2..8) with
                                        // B (4..6) nests and passes, and A (2..3) with B (4..6) is
                                        // disjoint and passes. A (2..8) with B (4..10) crosses,
                                        // because 8 lies between 4 and 10, so it throws with A's
                                        // start and end in the message.
                                        if (arrayList[i2].StartIndex < arrayList[i3].StartIndex)
                                        {
                                            if (!
                                                (
                                                    (arrayList[i2].EndIndex < arrayList[i3].StartIndex && arrayList[i2].EndIndex < arrayList[i3].EndIndex)
                                                    ||
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex > arrayList[i3].EndIndex)
                                                )
                                                )
                                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_en, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_jp, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_ko, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_hi, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_fr, i2)).String);
                                        }
                                        // When i2 starts later, EndIndex >= StartIndex means i2's
                                        // end already exceeds i3's start, so the test reduces to
                                        // the two ends being different. A crossing pair is still
                                        // rejected, because it is caught by the earlier-start
                                        // branch when the same pair is visited with the roles
                                        // swapped.
                                        if (arrayList[i2].StartIndex > arrayList[i3].StartIndex)
                                        {
                                            if (!
                                                (
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex > arrayList[i3].EndIndex)
                                                    ||
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex < arrayList[i3].EndIndex)
                                                )
                                                )
                                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_en, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_jp, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_ko, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_hi, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_fr, i2)).String);
                                        }
                                    }
                                }
                                // This repeats both comparisons against the entries after i2.
                                // Together with the loop above, every ordered pair of arrays is
                                // tested.
                                if (i2 < arrayList.Count - 1)
                                {
                                    for (int i3 = i2 + 1; i3 < arrayList.Count; i3++)
                                    {
                                        if (arrayList[i2].StartIndex < arrayList[i3].StartIndex)
                                        {
                                            if (!
                                                (
                                                    (arrayList[i2].EndIndex < arrayList[i3].StartIndex && arrayList[i2].EndIndex < arrayList[i3].EndIndex)
                                                    ||
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex > arrayList[i3].EndIndex)
                                                )
                                                )
                                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_en, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_jp, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_ko, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_hi, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_fr, i2)).String);
                                        }
                                        if (arrayList[i2].StartIndex > arrayList[i3].StartIndex)
                                        {
                                            if (!
                                                (
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex > arrayList[i3].EndIndex)
                                                    ||
                                                    (arrayList[i2].EndIndex > arrayList[i3].StartIndex && arrayList[i2].EndIndex < arrayList[i3].EndIndex)
                                                )
                                                )
                                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_en, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_jp, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_ko, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_hi, arrayList[i2].StartIndex, arrayList[i2].EndIndex),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataArrayNoInclude_fr, i2)).String);
                                        }
                                    }
                                }

                            }
                        }
                        
                        // The arrayList and arrayEndList lists are emptied after the array checks.
                        arrayList.Clear(); arrayEndList.Clear();
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_SetMoveSelect)
                    {
                        // Move-select commands are allowed only outside a start/end block. The
                        // error carries the command's index.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_fr, i)).String);
                        }
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Move)
                    {
                        // Plain moves are likewise rejected while a block is open, using the same
                        // message as the other outside-only commands.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_fr, i)).String);
                        }
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Start)
                    {
                        DispensingKuka.DJ_Start DJ_Parameter = (DispensingKuka.DJ_Start)DJ_Data[i];
                        // Blocks cannot be nested. A DJ_Start while another is still open fails
                        // with its own index.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgEnd_fr, i)).String);
                        }
                        isStart = true;
                        // Actuate settings are copied from the start record only when Dis.Valve
                        // has entries and Dis.ValveEN is true. Otherwise DJ_Init.Actuate keeps
                        // whatever values it already held.
                        if (Dis.Valve.Count > 0 && Dis.ValveEN)
                        {
                            DJ_Init.Actuate.Num = DJ_Parameter.Num; 
                            // The speed check is switched on only when the record asks for it and
                            // its Value is positive. A Value of 0 or less leaves AQA false, and
                            // the later path commands then skip the comparison.
                            DJ_Init.Actuate.AQA = DJ_Parameter.AQA && DJ_Parameter.Value > 0;
                            DJ_Init.Actuate.AQA_MaxDiff = DJ_Parameter.AQA_MaxDiff;
                            DJ_Init.Actuate.Value = DJ_Parameter.Value;
                            if (DJ_Init.Actuate.AQA)
                            {
                                // WorkNum marks the index from which later path commands are
                                // compared, and WorkValue keeps the record's own Value as the base
                                // for scaling segment speeds.
                                DJ_Init.Actuate.WorkNum = i;
                                DJ_Init.Actuate.WorkValue = DJ_Parameter.Value;

                                double VelT;
                                // WorkNum is passed by ref, so TryGetNextSpeed may move it
                                // forward. Path commands at or before the resulting WorkNum are
                                // not compared. When the call returns false, Value stays equal to
                                // the record's Value.
                                if (TryGetNextSpeed(DJ_Init, DJ_Data, ref DJ_Init.Actuate.WorkNum, out VelT))
                                {
                                    // Value is scaled by the found speed relative to LineSpeed.
                                    // For example, a record Value of 2 with LineSpeed 100 and VelT
                                    // 50 gives 50 / 100 * 2 = 1, while WorkValue stays 2.
                                    DJ_Init.Actuate.Value = VelT / DJ_Init.LineSpeed * DJ_Parameter.Value;
                                }
                            }
                        }
                        
                        lastPoint.X = DJ_Parameter.X; lastPoint.Y = DJ_Parameter.Y; lastPoint.Z = DJ_Parameter.Z;
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_End)
                    {
                        // The flag is cleared whether or not a block was open, so an end without a
                        // preceding start passes.
                        isStart = false;
                        // Actuate is reset through its Init method when a block closes, so the
                        // speed comparison state of one block is not carried into path commands of
                        // the next.
                        DJ_Init.Actuate.Init();
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Line)
                    {
                        DispensingKuka.DJ_Line DJ_Parameter = (DispensingKuka.DJ_Line)DJ_Data[i];
                        // Path segments are valid only inside a start/end block. A line outside
                        // one fails with its index.
                        if (!isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_fr, i)).String);
                        }
                        
                        double Vel;
                        // A nonzero segment speed scales the block's base value. For example, with
                        // LineSpeed 100 and WorkValue 2, a Speed of 80 gives Vel 80 / 100 * 2 =
                        // 1.6. A Speed of 0 means the segment uses WorkValue unchanged.
                        if (DJ_Parameter.Speed != 0)
                        {
                            Vel = DJ_Parameter.Speed / DJ_Init.LineSpeed * DJ_Init.Actuate.WorkValue;
                        }
                        else
                        {
                            Vel = DJ_Init.Actuate.WorkValue;
                        }
                        // The comparison happens only when AQA is on, the command lies after
                        // WorkNum, and its Vel differs from the current Value. Segments with an
                        // equal value, or at or before WorkNum, leave the state untouched.
                        if (DJ_Init.Actuate.AQA && i > DJ_Init.Actuate.WorkNum && DJ_Init.Actuate.Value != Vel)
                        {
                            // A change larger than AQA_MaxDiff is rejected. For example, Value 1
                            // and Vel 1.6 differ by 0.6: this fails with AQA_MaxDiff 0.5 and is
                            // accepted with 1.0.
                            if (Math.Abs(DJ_Init.Actuate.Value - Vel) > DJ_Init.Actuate.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_fr, i)).String);
                            }
                            // An accepted change becomes the new reference, so each following
                            // segment is compared with the one before it rather than with the
                            // block's first value. For example, steps of 1 → 1.4 → 1.8 pass with
                            // AQA_MaxDiff 0.5, even though the total change is 0.8.
                            DJ_Init.Actuate.WorkNum = i;
                            DJ_Init.Actuate.Value = Vel;
                        }

                        lastPoint.X = DJ_Parameter.X; lastPoint.Y = DJ_Parameter.Y; lastPoint.Z = DJ_Parameter.Z;
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Lines)
                    {
                        DispensingKuka.DJ_Lines DJ_Parameter = (DispensingKuka.DJ_Lines)DJ_Data[i];
                        // A multi-point line obeys the same block rule and uses the same speed
                        // derivation and tolerance check as a single line.
                        if (!isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_fr, i)).String);
                        }

                        double Vel;
                        if (DJ_Parameter.Speed != 0)
                        {
                            Vel = DJ_Parameter.Speed / DJ_Init.LineSpeed * DJ_Init.Actuate.WorkValue;
                        }
                        else
                        {
                            Vel = DJ_Init.Actuate.WorkValue;
                        }
                        if (DJ_Init.Actuate.AQA && i > DJ_Init.Actuate.WorkNum && DJ_Init.Actuate.Value != Vel)
                        {
                            if (Math.Abs(DJ_Init.Actuate.Value - Vel) > DJ_Init.Actuate.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_fr, i)).String);
                            }
                            DJ_Init.Actuate.WorkNum = i;
                            DJ_Init.Actuate.Value = Vel;
                        }
                        
                        if (DJ_Parameter.Position.Count > 0)
                        {
                            lastPoint.X = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].X;
                            lastPoint.Y = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].Y;
                            lastPoint.Z = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].Z;
                        }
                        
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Arc_Pass)
                    {
                        DispensingKuka.DJ_Arc_Pass DJ_Parameter = (DispensingKuka.DJ_Arc_Pass)DJ_Data[i];
                        // Arc segments must also lie inside a block, and their speed is derived
                        // and compared exactly as for lines.
                        if (!isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_fr, i)).String);
                        }
                        
                        double Vel;
                        if (DJ_Parameter.Speed != 0)
                        {
                            Vel = DJ_Parameter.Speed / DJ_Init.LineSpeed * DJ_Init.Actuate.WorkValue;
                        }
                        else
                        {
                            Vel = DJ_Init.Actuate.WorkValue;
                        }
                        if (DJ_Init.Actuate.AQA && i > DJ_Init.Actuate.WorkNum && DJ_Init.Actuate.Value != Vel)
                        {
                            if (Math.Abs(DJ_Init.Actuate.Value - Vel) > DJ_Init.Actuate.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_fr, i)).String);
                            }
                            DJ_Init.Actuate.WorkNum = i;
                            DJ_Init.Actuate.Value = Vel;
                        }
                        
                        lastPoint.X = DJ_Parameter.X; lastPoint.Y = DJ_Parameter.Y; lastPoint.Z = DJ_Parameter.Z;
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Curve)
                    {
                        DispensingKuka.DJ_Curve DJ_Parameter = (DispensingKuka.DJ_Curve)DJ_Data[i];
                        // Curves must lie inside a block as well, but they take their speed from a
                        // point rather than from a record-level Speed field.
                        if (!isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgNoStart_fr, i)).String);
                        }

                        double Vel;
                        // The first point's Vel decides the curve's speed. With no points, or a
                        // first Vel of 0, the curve uses WorkValue. For example, a first Vel of 25
                        // with LineSpeed 100 and WorkValue 2 gives 0.5.
                        if (DJ_Parameter.Position.Count > 0 && DJ_Parameter.Position[0].Vel != 0)
                        {
                            Vel = DJ_Parameter.Position[0].Vel / DJ_Init.LineSpeed * DJ_Init.Actuate.WorkValue;
                        }
                        else
                        {
                            Vel = DJ_Init.Actuate.WorkValue;
                        }
                        if (DJ_Init.Actuate.AQA && i > DJ_Init.Actuate.WorkNum && DJ_Init.Actuate.Value != Vel)
                        {
                            if (Math.Abs(DJ_Init.Actuate.Value - Vel) > DJ_Init.Actuate.AQA_MaxDiff)
                            {
                                throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBgVelSame_fr, i)).String);
                            }
                            DJ_Init.Actuate.WorkNum = i;
                            DJ_Init.Actuate.Value = Vel;
                        }
                                
                        if (DJ_Parameter.Position.Count > 0)
                        {
                            lastPoint.X = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].X;
                            lastPoint.Y = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].Y;
                            lastPoint.Z = DJ_Parameter.Position[DJ_Parameter.Position.Count - 1].Z;
                        }
                        
                           
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Dot)
                    {
                        // Dot commands are allowed only outside blocks, and they fail with the
                        // same message as moves.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_fr, i)).String);
                        }
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_Actuate)
                    {
                        // Unlike DJ_Start, an actuate record is accepted both inside and outside a
                        // block. It only updates DJ_Init.Actuate, so it can change the base value
                        // and reference point for the path commands after it.
                        DispensingKuka.DJ_Actuate DJ_Parameter = (DispensingKuka.DJ_Actuate)DJ_Data[i];
                        // The same valve condition as for DJ_Start applies. When it is false, the
                        // record is accepted but has no effect on the speed check.
                        if (Dis.Valve.Count > 0 && Dis.ValveEN)
                        {
                            DJ_Init.Actuate.Num = DJ_Parameter.Num; 
                            DJ_Init.Actuate.AQA = DJ_Parameter.AQA && DJ_Parameter.Value > 0;
                            DJ_Init.Actuate.AQA_MaxDiff = DJ_Parameter.AQA_MaxDiff;
                            DJ_Init.Actuate.Value = DJ_Parameter.Value;
                            if (DJ_Init.Actuate.AQA)
                            {
                                DJ_Init.Actuate.WorkNum = i;
                                DJ_Init.Actuate.WorkValue = DJ_Parameter.Value;

                                double VelT;
                                // The same forward lookup as for DJ_Start. WorkNum starts at this
                                // record's index and may be moved by the call, and Value is
                                // rescaled from the found speed when one is returned.
                                if (TryGetNextSpeed(DJ_Init, DJ_Data, ref DJ_Init.Actuate.WorkNum, out VelT))
                                {
                                    DJ_Init.Actuate.Value = VelT / DJ_Init.LineSpeed * DJ_Parameter.Value;
                                }
                            }
                        }
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_DotParameter)
                    {
                        // Dot parameter records must come outside a start/end block.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_fr, i)).String);
                        }
                    }
                    else if (DJ_Data[i] is DispensingKuka.DJ_BackParameter)
                    {
                        // Back parameter records must also come outside a block. Element types not
                        // named in this else-if chain, including null entries after index 0, match
                        // no branch and pass without any check.
                        if (isStart)
                        {
                            throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_en, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_jp, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_ko, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_hi, i),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataSYNBEGIN_fr, i)).String);
                        }
                    }
                }

                // A block left open at the end of the list fails, and the message reports the last
                // index, DJ_Data.Length - 1. An empty DJ_Data skips the loop and reaches this
                // point with isStart false.
                if (isStart)
                {
                    throw new ArgumentException(new Message(
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd, (DJ_Data.Length - 1)),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd_en, (DJ_Data.Length - 1)),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd_jp, (DJ_Data.Length - 1)),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd_ko, (DJ_Data.Length - 1)),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd_hi, (DJ_Data.Length - 1)),
                                    string.Format(MultiLanguage.CheckDJ_DJ_DataErrorEnd_fr, (DJ_Data.Length - 1))).String);
                }
                // Reached only when every command has passed. StrErr is left as the caller
                // supplied it.
                return true;
            }
            catch (Exception ex)
            {
                // Every failure, whether it comes from a rule above or from an unexpected
                // exception, ends here. The exception text becomes StrErr for the caller.
                StrErr = ex.Message;
                // In Debug mode the same message is also shown in a modal error box before
                // returning, which blocks the calling UI thread until the user closes it.
                if (Debug)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, MultiLanguage.CheckDJ_CheckError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The method reports failure through this return value and StrErr rather than by
                // throwing.
                return false;
            }

        }

    }
}
