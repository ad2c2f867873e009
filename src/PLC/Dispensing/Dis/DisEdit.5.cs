/*
 * Finds the nearest step at or before a given position in the program tree that carries a
 * coordinate, and returns that coordinate as a DJ_Position. It walks the children of the tree's
 * first root node backwards from the given index and checks each node's Name against the step
 * kinds it knows. The first match is decoded into its matching Dispensing struct with ToObj, and
 * its X, Y, Z and A, B, C values are copied out. Nodes with any other name are passed over, and if
 * nothing matches, the default value comes back.
 */
using System.Windows.Forms;

namespace PLC.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// The tree must have a first root node, and index must be a valid child index of it,
        /// because each pass reads treeView1.Nodes[0].Nodes[index - i] directly; a negative index
        /// skips the loop and returns the default.
        /// </summary>
        private Dispensing.DJ_Position GetPreviousPosition(int index)
        {
            // Left at its default when no node at or before index matches, so callers get that
            // default value rather than an error in that case.
            Dispensing.DJ_Position dj_Position = default(Dispensing.DJ_Position);
            // i counts up while index - i counts down, so the node at index itself is tested
            // first; for index 3 the nodes tried are 3, 2, 1, 0, and the first match ends the
            // search.
            for (int i = 0; i <= index; i++)
            {
                // Names are compared with exact, case-sensitive string equality, so a node named
                // "mov" or "Mov" would not match here.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "MOV")
                {
                    Dispensing.DJ_Move dj_Move = default(Dispensing.DJ_Move);
                    // ToObj fills the struct from this tree node, using Dis as context, before its
                    // coordinate fields are read.
                    dj_Move.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Move.X;
                    dj_Position.Position.Y = dj_Move.Y;
                    dj_Position.Position.Z = dj_Move.Z;
                    dj_Position.A = dj_Move.A;
                    dj_Position.B = dj_Move.B;
                    dj_Position.C = dj_Move.C;
                    return dj_Position;
                }
                // A START node counts as a position too, so a search that reaches the program's
                // start point returns that point.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "START")
                {
                    Dispensing.DJ_Start dj_Start = default(Dispensing.DJ_Start);
                    dj_Start.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Start.X;
                    dj_Position.Position.Y = dj_Start.Y;
                    dj_Position.Position.Z = dj_Start.Z;
                    dj_Position.A = dj_Start.A;
                    dj_Position.B = dj_Start.B;
                    dj_Position.C = dj_Start.C;
                    return dj_Position;
                }
                // For LINE, ARC_PASS, ARC_CEN and DOT, the struct's own X through C fields are
                // taken as the step's point.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "LINE")
                {
                    Dispensing.DJ_Line dj_ = default(Dispensing.DJ_Line);
                    dj_.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_.X;
                    dj_Position.Position.Y = dj_.Y;
                    dj_Position.Position.Z = dj_.Z;
                    dj_Position.A = dj_.A;
                    dj_Position.B = dj_.B;
                    dj_Position.C = dj_.C;
                    return dj_Position;
                }
                // A group line contributes only the end point of its path, since that is where the
                // head stops after the step.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "GROUP_LINE")
                {
                    Dispensing.DJ_GroupLine dJ_GroupLine = default(Dispensing.DJ_GroupLine);
                    // Unlike the other branches, this ToObj call takes only the node and is not
                    // passed Dis.
                    dJ_GroupLine.ToObj(treeView1.Nodes[0].Nodes[index - i]);
                    dj_Position.Position.X = dJ_GroupLine.End.X;
                    dj_Position.Position.Y = dJ_GroupLine.End.Y;
                    dj_Position.Position.Z = dJ_GroupLine.End.Z;
                    // Only End is read from the group line, so the A, B and C angles are set to
                    // zero rather than copied.
                    dj_Position.A = 0.0;
                    dj_Position.B = 0.0;
                    dj_Position.C = 0.0;
                    return dj_Position;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == "ARC_PASS")
                {
                    Dispensing.DJ_Arc_Pass dj_Arc_Pass = default(Dispensing.DJ_Arc_Pass);
                    dj_Arc_Pass.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Arc_Pass.X;
                    dj_Position.Position.Y = dj_Arc_Pass.Y;
                    dj_Position.Position.Z = dj_Arc_Pass.Z;
                    dj_Position.A = dj_Arc_Pass.A;
                    dj_Position.B = dj_Arc_Pass.B;
                    dj_Position.C = dj_Arc_Pass.C;
                    return dj_Position;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == "ARC_CEN")
                {
                    Dispensing.DJ_Arc_Cen dj_Arc_Cen = default(Dispensing.DJ_Arc_Cen);
                    dj_Arc_Cen.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Arc_Cen.X;
                    dj_Position.Position.Y = dj_Arc_Cen.Y;
                    dj_Position.Position.Z = dj_Arc_Cen.Z;
                    dj_Position.A = dj_Arc_Cen.A;
                    dj_Position.B = dj_Arc_Cen.B;
                    dj_Position.C = dj_Arc_Cen.C;
                    return dj_Position;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == "DOT")
                {
                    Dispensing.DJ_Dot dj_Dot = default(Dispensing.DJ_Dot);
                    dj_Dot.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Dot.X;
                    dj_Position.Position.Y = dj_Dot.Y;
                    dj_Position.Position.Z = dj_Dot.Z;
                    dj_Position.A = dj_Dot.A;
                    dj_Position.B = dj_Dot.B;
                    dj_Position.C = dj_Dot.C;
                    return dj_Position;
                }
                // A LINES step holds a list of points, and only the last one is the position the
                // step ends at.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "LINES")
                {
                    Dispensing.DJ_Lines dj_Lines = default(Dispensing.DJ_Lines);
                    dj_Lines.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    // Count - 1 must be a valid index here, so the decoded list needs at least one
                    // point.
                    dj_Position.Position.X = dj_Lines.Position[dj_Lines.Position.Count - 1].X;
                    dj_Position.Position.Y = dj_Lines.Position[dj_Lines.Position.Count - 1].Y;
                    dj_Position.Position.Z = dj_Lines.Position[dj_Lines.Position.Count - 1].Z;
                    dj_Position.A = dj_Lines.Position[dj_Lines.Position.Count - 1].A;
                    dj_Position.B = dj_Lines.Position[dj_Lines.Position.Count - 1].B;
                    dj_Position.C = dj_Lines.Position[dj_Lines.Position.Count - 1].C;
                    return dj_Position;
                }
                // As with LINES, a CURVE step ends at the last entry of its Position list, which
                // must be non-empty for this indexing to work.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "CURVE")
                {
                    Dispensing.DJ_Curve dj_Curve = default(Dispensing.DJ_Curve);
                    dj_Curve.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Curve.Position[dj_Curve.Position.Count - 1].X;
                    dj_Position.Position.Y = dj_Curve.Position[dj_Curve.Position.Count - 1].Y;
                    dj_Position.Position.Z = dj_Curve.Position[dj_Curve.Position.Count - 1].Z;
                    dj_Position.A = dj_Curve.Position[dj_Curve.Position.Count - 1].A;
                    dj_Position.B = dj_Curve.Position[dj_Curve.Position.Count - 1].B;
                    dj_Position.C = dj_Curve.Position[dj_Curve.Position.Count - 1].C;
                    return dj_Position;
                }
                // Vision, AOI and altimetry steps carry their own coordinates, so they also count
                // as the previous position.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "VISION")
                {
                    Dispensing.DJ_Vision dj_Vision = default(Dispensing.DJ_Vision);
                    dj_Vision.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Vision.X;
                    dj_Position.Position.Y = dj_Vision.Y;
                    dj_Position.Position.Z = dj_Vision.Z;
                    dj_Position.A = dj_Vision.A;
                    dj_Position.B = dj_Vision.B;
                    dj_Position.C = dj_Vision.C;
                    return dj_Position;
                }
                if (treeView1.Nodes[0].Nodes[index - i].Name == "AOI")
                {
                    Dispensing.DJ_AOI dj_AOI = default(Dispensing.DJ_AOI);
                    dj_AOI.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_AOI.X;
                    dj_Position.Position.Y = dj_AOI.Y;
                    dj_Position.Position.Z = dj_AOI.Z;
                    dj_Position.A = dj_AOI.A;
                    dj_Position.B = dj_AOI.B;
                    dj_Position.C = dj_AOI.C;
                    return dj_Position;
                }
                // This name is compared in mixed case, unlike the upper-case names in the branches
                // above, and must match the node's Name exactly.
                if (treeView1.Nodes[0].Nodes[index - i].Name == "Altimetry")
                {
                    Dispensing.DJ_Altimetry dj_Altimetry = default(Dispensing.DJ_Altimetry);
                    dj_Altimetry.ToObj(treeView1.Nodes[0].Nodes[index - i], Dis);
                    dj_Position.Position.X = dj_Altimetry.X;
                    dj_Position.Position.Y = dj_Altimetry.Y;
                    dj_Position.Position.Z = dj_Altimetry.Z;
                    dj_Position.A = dj_Altimetry.A;
                    dj_Position.B = dj_Altimetry.B;
                    dj_Position.C = dj_Altimetry.C;
                    return dj_Position;
                }
            }
            // Reached only when no node from index down to 0 has one of the names above, or when
            // the loop did not run at all.
            return dj_Position;
        }
    }

}
