// Stand-in for WPF's System.Windows.Media.Media3D maths types (PresentationCore, which Mono lacks): the
// points, vectors, quaternions and matrices the code calls, with their real arithmetic.
namespace System.Windows.Media.Media3D
{
    public struct Point3D
    {
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static explicit operator Vector3D(Point3D p) => new Vector3D(p.X, p.Y, p.Z);
    }

    public struct Vector3D
    {
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Length => Math.Sqrt(LengthSquared);
        public double LengthSquared => X * X + Y * Y + Z * Z;

        public void Normalize()
        {
            double length = Length;
            X /= length; Y /= length; Z /= length;
        }

        public static Vector3D CrossProduct(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double DotProduct(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>Angle between the two vectors in degrees.</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            double cos = DotProduct(a, b) / (a.Length * b.Length);
            return Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI;
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D v) => new Vector3D(-v.X, -v.Y, -v.Z);
        public static Vector3D operator *(Vector3D v, double s) => new Vector3D(v.X * s, v.Y * s, v.Z * s);
        public static Vector3D operator /(Vector3D v, double s) => new Vector3D(v.X / s, v.Y / s, v.Z / s);
        public static explicit operator Point3D(Vector3D v) => new Point3D(v.X, v.Y, v.Z);
    }

    /// <summary>A rotation quaternion; as in WPF, the default value is the identity (W = 1).</summary>
    public struct Quaternion
    {
        private double x, y, z, w;
        private bool set;

        /// <summary>Rotation of angleInDegrees about the axis.</summary>
        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            // A zero-length axis gives NaN components here, where WPF throws
            // InvalidOperationException.
            Vector3D axis = axisOfRotation / axisOfRotation.Length;
            double half = angleInDegrees * Math.PI / 360.0;
            double s = Math.Sin(half);
            x = axis.X * s; y = axis.Y * s; z = axis.Z * s; w = Math.Cos(half); set = true;
        }

        private void Set() { if (!set) { w = 1.0; set = true; } }
        public double X { get => x; set { Set(); x = value; } }
        public double Y { get => y; set { Set(); y = value; } }
        public double Z { get => z; set { Set(); z = value; } }
        public double W { get => set ? w : 1.0; set { Set(); w = value; } }
    }

    /// <summary>
    /// A 4x4 matrix in WPF's row-vector form (a point is transformed as p * M, the translation is
    /// in OffsetX/Y/Z). As in WPF, the default value is the identity.
    /// </summary>
    public struct Matrix3D
    {
        private double m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, ox, oy, oz, m44;
        private bool set;

        public Matrix3D(double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34, double offsetX, double offsetY, double offsetZ, double m44)
        {
            this.m11 = m11; this.m12 = m12; this.m13 = m13; this.m14 = m14;
            this.m21 = m21; this.m22 = m22; this.m23 = m23; this.m24 = m24;
            this.m31 = m31; this.m32 = m32; this.m33 = m33; this.m34 = m34;
            ox = offsetX; oy = offsetY; oz = offsetZ; this.m44 = m44; set = true;
        }

        public static Matrix3D Identity => new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);

        private void Set() { if (!set) this = Identity; }
        public double M11 => set ? m11 : 1;
        /// <summary>
        /// Only the offsets have setters here; in WPF every entry of the matrix can be set.
        /// </summary>
        public double M12 => m12;
        public double M13 => m13;
        public double M14 => m14;
        public double M21 => m21;
        public double M22 => set ? m22 : 1;
        public double M23 => m23;
        public double M24 => m24;
        public double M31 => m31;
        public double M32 => m32;
        public double M33 => set ? m33 : 1;
        public double M34 => m34;
        public double OffsetX { get => ox; set { Set(); ox = value; } }
        public double OffsetY { get => oy; set { Set(); oy = value; } }
        public double OffsetZ { get => oz; set { Set(); oz = value; } }
        public double M44 => set ? m44 : 1;

        public static Matrix3D operator *(Matrix3D a, Matrix3D b) => new Matrix3D(
            a.M11 * b.M11 + a.M12 * b.M21 + a.M13 * b.M31 + a.M14 * b.OffsetX,
            a.M11 * b.M12 + a.M12 * b.M22 + a.M13 * b.M32 + a.M14 * b.OffsetY,
            a.M11 * b.M13 + a.M12 * b.M23 + a.M13 * b.M33 + a.M14 * b.OffsetZ,
            a.M11 * b.M14 + a.M12 * b.M24 + a.M13 * b.M34 + a.M14 * b.M44,
            a.M21 * b.M11 + a.M22 * b.M21 + a.M23 * b.M31 + a.M24 * b.OffsetX,
            a.M21 * b.M12 + a.M22 * b.M22 + a.M23 * b.M32 + a.M24 * b.OffsetY,
            a.M21 * b.M13 + a.M22 * b.M23 + a.M23 * b.M33 + a.M24 * b.OffsetZ,
            a.M21 * b.M14 + a.M22 * b.M24 + a.M23 * b.M34 + a.M24 * b.M44,
            a.M31 * b.M11 + a.M32 * b.M21 + a.M33 * b.M31 + a.M34 * b.OffsetX,
            a.M31 * b.M12 + a.M32 * b.M22 + a.M33 * b.M32 + a.M34 * b.OffsetY,
            a.M31 * b.M13 + a.M32 * b.M23 + a.M33 * b.M33 + a.M34 * b.OffsetZ,
            a.M31 * b.M14 + a.M32 * b.M24 + a.M33 * b.M34 + a.M34 * b.M44,
            a.OffsetX * b.M11 + a.OffsetY * b.M21 + a.OffsetZ * b.M31 + a.M44 * b.OffsetX,
            a.OffsetX * b.M12 + a.OffsetY * b.M22 + a.OffsetZ * b.M32 + a.M44 * b.OffsetY,
            a.OffsetX * b.M13 + a.OffsetY * b.M23 + a.OffsetZ * b.M33 + a.M44 * b.OffsetZ,
            a.OffsetX * b.M14 + a.OffsetY * b.M24 + a.OffsetZ * b.M34 + a.M44 * b.M44);

        public void Translate(Vector3D offset) { this = this * new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, offset.X, offset.Y, offset.Z, 1); }

        /// <summary>Appends the rotation of the (unit) quaternion.</summary>
        public void Rotate(Quaternion q)
        {
            double x = q.X, y = q.Y, z = q.Z, w = q.W;
            this = this * new Matrix3D(
                1 - 2 * (y * y + z * z), 2 * (x * y + w * z), 2 * (x * z - w * y), 0,
                2 * (x * y - w * z), 1 - 2 * (x * x + z * z), 2 * (y * z + w * x), 0,
                2 * (x * z + w * y), 2 * (y * z - w * x), 1 - 2 * (x * x + y * y), 0,
                0, 0, 0, 1);
        }

        public Point3D Transform(Point3D p)
        {
            double x = p.X * M11 + p.Y * M21 + p.Z * M31 + OffsetX;
            double y = p.X * M12 + p.Y * M22 + p.Z * M32 + OffsetY;
            double z = p.X * M13 + p.Y * M23 + p.Z * M33 + OffsetZ;
            double w = p.X * M14 + p.Y * M24 + p.Z * M34 + M44;
            return w == 1.0 ? new Point3D(x, y, z) : new Point3D(x / w, y / w, z / w);
        }
    }

    public abstract class Transform3D
    {
        public abstract Matrix3D Value { get; }
    }

    public sealed class MatrixTransform3D : Transform3D
    {
        private readonly Matrix3D matrix;
        public MatrixTransform3D(Matrix3D matrix) { this.matrix = matrix; }
        public override Matrix3D Value => matrix;
    }
}
