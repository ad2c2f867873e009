// Stand-in for Net3dBool (constructive solid geometry on triangle meshes) and the helper that converts
// HelixToolkit meshes to and from its solids. Plain: it keeps the meshes and does no cutting.
using System.Collections.Generic;
using HelixToolkit.Wpf.SharpDX;
using SharpDX;

namespace Net3dBool
{
    public class Solid
    {
        public Solid(IEnumerable<Vector3> vertices, IEnumerable<int> indices)
        {
            Vertices = new List<Vector3>(vertices);
            Indices = new List<int>(indices);
        }

        public List<Vector3> Vertices { get; }
        public List<int> Indices { get; }
    }

    public class BooleanModeller
    {
        private readonly Solid solid1;

        public BooleanModeller(Solid solid1, Solid solid2) { this.solid1 = solid1; }

        /// <summary>The first solid less the second; this stand-in does not cut, so it is the first solid.</summary>
        public Solid GetDifference() => new Solid(solid1.Vertices, solid1.Indices);
    }

    public static class CsgHelper
    {
        public static Solid ToSolid(MeshGeometry3D mesh) => new Solid(mesh.Positions, mesh.Indices);

        public static MeshGeometry3D ToHelixMesh(Solid solid) =>
            new MeshGeometry3D { Positions = new Vector3Collection(solid.Vertices), Indices = new IntCollection(solid.Indices) };
    }
}
