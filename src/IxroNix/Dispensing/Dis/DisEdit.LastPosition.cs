/*
 * Finds the pose of the nearest step at or above a given row of the editor tree. GetLastPosition
 * walks the direct children of the tree's first root node backwards from the given index. The
 * first child whose Name matches one of twelve keyed strings is parsed into its typed step
 * structure with ToObj, and that step's position is returned. Most step types give their own X, Y,
 * Z, A, B and C; DJ_Lines and DJ_Curve give their last stored point; DJ_GroupLine gives its End
 * point with zero angles. Children with any other Name are skipped, and an all-zero pose comes
 * back when nothing matches.
 */
using IxroNix;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrightIdeasSoftware;
using HelixToolkit.Wpf.SharpDX;
using Garretor.DXFParser;
using System.Runtime.CompilerServices;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Dispensing.DJ_Position GetLastPosition(int index)
        {
            // The result starts as the default DJ_Position, so every field is zero. That value is
            // returned when no row in range matches, or when index is negative and the loop body
            // never runs.
            Dispensing.DJ_Position result = default(Dispensing.DJ_Position);
            // i counts steps back from index, so index - i visits index, index - 1, ..., 0. For
            // example, with index = 3, no match at rows 3 and 2 and a match at row 1, the loop
            // returns on i = 2 and row 0 is never read. Nodes[0] must exist and index must be
            // below its child count, or the indexer throws.
            for (int i = 0; i <= index; i++)
            {
                // Each test fetches its key string afresh. The tests run in this order and the
                // first one that matches returns, so at most one branch handles a row.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30308))
                {
                    Dispensing.DJ_Move DJ = default(Dispensing.DJ_Move);
                    // The node is parsed into a fresh DJ_Move, and its six coordinates are copied
                    // field for field into the result.
                    DJ.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ.X;
                    result.Position.Y = DJ.Y;
                    result.Position.Z = DJ.Z;
                    result.A = DJ.A;
                    result.B = DJ.B;
                    result.C = DJ.C;
                    return result;
                }
                // DJ_Start rows are read the same way, so the start step itself can be the
                // position found.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(4346))
                {
                    Dispensing.DJ_Start DJ2 = default(Dispensing.DJ_Start);
                    DJ2.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ2.X;
                    result.Position.Y = DJ2.Y;
                    result.Position.Z = DJ2.Z;
                    result.A = DJ2.A;
                    result.B = DJ2.B;
                    result.C = DJ2.C;
                    return result;
                }
                // DJ_Line rows supply their own point and angles.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30320))
                {
                    Dispensing.DJ_Line DJ3 = default(Dispensing.DJ_Line);
                    DJ3.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ3.X;
                    result.Position.Y = DJ3.Y;
                    result.Position.Z = DJ3.Z;
                    result.A = DJ3.A;
                    result.B = DJ3.B;
                    result.C = DJ3.C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30134))
                {
                    Dispensing.DJ_GroupLine DJ4 = default(Dispensing.DJ_GroupLine);
                    // Unlike the other step types, DJ_GroupLine is parsed from the node alone,
                    // without Dis, and its End point supplies X, Y and Z.
                    DJ4.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    result.Position.X = DJ4.End.X;
                    result.Position.Y = DJ4.End.Y;
                    result.Position.Z = DJ4.End.Z;
                    // The angles are written as zero, so a DJ_GroupLine row contributes only a
                    // location to the result.
                    result.A = 0.0;
                    result.B = 0.0;
                    result.C = 0.0;
                    return result;
                }
                // DJ_Arc_Pass rows supply the X, Y, Z and angle fields of the parsed arc
                // structure.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30156))
                {
                    Dispensing.DJ_Arc_Pass dj_Arc_Pass = default(Dispensing.DJ_Arc_Pass);
                    dj_Arc_Pass.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = dj_Arc_Pass.X;
                    result.Position.Y = dj_Arc_Pass.Y;
                    result.Position.Z = dj_Arc_Pass.Z;
                    result.A = dj_Arc_Pass.A;
                    result.B = dj_Arc_Pass.B;
                    result.C = dj_Arc_Pass.C;
                    return result;
                }
                // DJ_Arc_Cen rows are copied from the same six fields as DJ_Arc_Pass.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30176))
                {
                    Dispensing.DJ_Arc_Cen dj_Arc_Cen = default(Dispensing.DJ_Arc_Cen);
                    dj_Arc_Cen.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = dj_Arc_Cen.X;
                    result.Position.Y = dj_Arc_Cen.Y;
                    result.Position.Z = dj_Arc_Cen.Z;
                    result.A = dj_Arc_Cen.A;
                    result.B = dj_Arc_Cen.B;
                    result.C = dj_Arc_Cen.C;
                    return result;
                }
                // A DJ_Dot row gives its single point as the position.
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30332))
                {
                    Dispensing.DJ_Dot DJ5 = default(Dispensing.DJ_Dot);
                    DJ5.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ5.X;
                    result.Position.Y = DJ5.Y;
                    result.Position.Z = DJ5.Z;
                    result.A = DJ5.A;
                    result.B = DJ5.B;
                    result.C = DJ5.C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(30342))
                {
                    Dispensing.DJ_Lines DJ6 = default(Dispensing.DJ_Lines);
                    DJ6.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    // For DJ_Lines the pose is the last entry of its Position list, at Count - 1.
                    // With three stored points, for example, Position[2] supplies all six values.
                    result.Position.X = DJ6.Position[DJ6.Position.Count - 1].X;
                    result.Position.Y = DJ6.Position[DJ6.Position.Count - 1].Y;
                    result.Position.Z = DJ6.Position[DJ6.Position.Count - 1].Z;
                    result.A = DJ6.Position[DJ6.Position.Count - 1].A;
                    result.B = DJ6.Position[DJ6.Position.Count - 1].B;
                    result.C = DJ6.Position[DJ6.Position.Count - 1].C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(29684))
                {
                    Dispensing.DJ_Curve dj_Curve = default(Dispensing.DJ_Curve);
                    dj_Curve.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    // DJ_Curve is handled like DJ_Lines, taking its final Position entry for both
                    // location and angles.
                    result.Position.X = dj_Curve.Position[dj_Curve.Position.Count - 1].X;
                    result.Position.Y = dj_Curve.Position[dj_Curve.Position.Count - 1].Y;
                    result.Position.Z = dj_Curve.Position[dj_Curve.Position.Count - 1].Z;
                    result.A = dj_Curve.Position[dj_Curve.Position.Count - 1].A;
                    result.B = dj_Curve.Position[dj_Curve.Position.Count - 1].B;
                    result.C = dj_Curve.Position[dj_Curve.Position.Count - 1].C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(63310))
                {
                    // DJ_Vision, DJ_AOI and DJ_Altimetry rows also carry a full pose, so any of
                    // them can be the position found.
                    Dispensing.DJ_Vision DJ7 = default(Dispensing.DJ_Vision);
                    DJ7.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ7.X;
                    result.Position.Y = DJ7.Y;
                    result.Position.Z = DJ7.Z;
                    result.A = DJ7.A;
                    result.B = DJ7.B;
                    result.C = DJ7.C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(63326))
                {
                    Dispensing.DJ_AOI DJ8 = default(Dispensing.DJ_AOI);
                    DJ8.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ8.X;
                    result.Position.Y = DJ8.Y;
                    result.Position.Z = DJ8.Z;
                    result.A = DJ8.A;
                    result.B = DJ8.B;
                    result.C = DJ8.C;
                    return result;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == EncodedStrings.Get(63336))
                {
                    Dispensing.DJ_Altimetry DJ9 = default(Dispensing.DJ_Altimetry);
                    DJ9.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    result.Position.X = DJ9.X;
                    result.Position.Y = DJ9.Y;
                    result.Position.Z = DJ9.Z;
                    result.A = DJ9.A;
                    result.B = DJ9.B;
                    result.C = DJ9.C;
                    return result;
                }
            }
            // Reached only when no row from index down to 0 has a matching Name. The caller then
            // gets the all-zero pose set at the start.
            return result;
        }
    }
}
