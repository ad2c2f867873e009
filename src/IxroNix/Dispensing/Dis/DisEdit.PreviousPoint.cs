/*
 * Finds the coordinate of the nearest step above the selected step in the program tree. It walks
 * the children of the tree's first root backwards, starting from the one just before
 * SelectionPosition. Each node is resolved to its parameter object through Dispensing.GetObject
 * with Dis. The walk stops at the first object whose type carries a usable position, and that
 * position is turned into a PointContour3D.
 */
using PLC.Viewport.Overlay;
using System.Windows.Forms;

namespace IxroNix.Dispensing.Dis
{
    public partial class DisEdit : UserControl
    {
        /// <summary>
        /// 获取选中节点之前最近一个带坐标节点的位置
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PointContour3D GetPreviousPoint()
        {
            // A default-constructed point is returned when SelectionPosition is zero or negative,
            // or when no earlier node yields a position.
            PointContour3D Sel = new PointContour3D();
            // With SelectionPosition = 3 the loop visits node indices 2, 1 and 0 in that order, so
            // the closest preceding step wins.
            for (int i = 0; i < SelectionPosition; i++)
            {
                object obj = Dispensing.GetObject(treeView1.Nodes[0].Nodes[SelectionPosition - 1 - i], Dis);
                if (obj is Dispensing.DJ_Move)
                {
                    Dispensing.DJ_Move node = (Dispensing.DJ_Move)obj;
                    // The C value placed in the point is 360 minus the stored C, so a node with C
                    // = 30 gives 330. Every branch that carries angles applies the same
                    // conversion.
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Start)
                {
                    Dispensing.DJ_Start node = (Dispensing.DJ_Start)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Line)
                {
                    Dispensing.DJ_Line node = (Dispensing.DJ_Line)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Lines)
                {
                    Dispensing.DJ_Lines node = (Dispensing.DJ_Lines)obj;
                    // An empty Position list does not break the loop, so the search moves on to
                    // the next earlier node.
                    if (node.Position.Count > 0)
                    {
                        // The last entry of Position is taken as the point where this multi-point
                        // step ends.
                        Sel = new PointContour3D(node.Position[node.Position.Count - 1].X, node.Position[node.Position.Count - 1].Y, node.Position[node.Position.Count - 1].Z, node.Position[node.Position.Count - 1].A, node.Position[node.Position.Count - 1].B, 360 - node.Position[node.Position.Count - 1].C);
                        break;
                    }
                }
                else if (obj is Dispensing.DJ_GroupLine)
                {
                    Dispensing.DJ_GroupLine node = (Dispensing.DJ_GroupLine)obj;
                    // Only the XYZ of EndEx is used, and the A, B and C angles are set to zero.
                    Sel = new PointContour3D(node.EndEx.X, node.EndEx.Y, node.EndEx.Z, 0, 0, 0);
                    break;
                }
                else if (obj is Dispensing.DJ_Dot)
                {
                    Dispensing.DJ_Dot node = (Dispensing.DJ_Dot)obj;
                    // A dot supplies XYZ only, so its angles in the result are zero.
                    Sel = new PointContour3D(node.X, node.Y, node.Z, 0, 0, 0);
                    break;
                }
                else if (obj is Dispensing.DJ_Arc_Pass)
                {
                    Dispensing.DJ_Arc_Pass node = (Dispensing.DJ_Arc_Pass)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Arc_Cen)
                {
                    Dispensing.DJ_Arc_Cen node = (Dispensing.DJ_Arc_Cen)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Curve)
                {
                    Dispensing.DJ_Curve node = (Dispensing.DJ_Curve)obj;
                    // As with DJ_Lines, an empty Position list lets the search continue to earlier
                    // nodes.
                    if (node.Position.Count > 0)
                    {
                        Sel = new PointContour3D(node.Position[node.Position.Count - 1].X, node.Position[node.Position.Count - 1].Y, node.Position[node.Position.Count - 1].Z, node.Position[node.Position.Count - 1].A, node.Position[node.Position.Count - 1].B, 360 - node.Position[node.Position.Count - 1].C);
                        break;
                    }

                }
                else if (obj is Dispensing.DJ_Vision)
                {
                    Dispensing.DJ_Vision node = (Dispensing.DJ_Vision)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_AOI)
                {
                    Dispensing.DJ_AOI node = (Dispensing.DJ_AOI)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
                else if (obj is Dispensing.DJ_Altimetry)
                {
                    Dispensing.DJ_Altimetry node = (Dispensing.DJ_Altimetry)obj;
                    Sel = new PointContour3D(node.X, node.Y, node.Z, node.A, node.B, 360 - node.C);
                    break;
                }
            }
            // The result is either the first match found walking backwards or the default point.
            return Sel;
        }
    }
}
