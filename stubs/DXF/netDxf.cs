// Stand-in for the netDxf types that the DXF reader hands out (Vector3, AciColor): only the members
// the program reads.
namespace netDxf
{
    /// <summary>A point in drawing units.</summary>
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>AutoCAD Color Index of an entity: 1 red ... 7 white, 0 by block, 256 by layer.</summary>
    public class AciColor
    {
        public short Index { get; }

        public bool IsByLayer => Index == 256;

        public AciColor(short index)
        {
            Index = index;
        }
    }
}
