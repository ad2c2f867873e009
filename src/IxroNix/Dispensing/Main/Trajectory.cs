/*
 * Computes poses a given path distance before or beyond the end of a taught path of six-value
 * poses (X, Y, Z position plus A, B, C angles), then lifts them along each pose's tool Z axis.
 * GetThePointByDistance builds a SplinePath, which counts consecutive distinct poses and treats
 * them as a straight line (two), a circular arc (three) or a cardinal spline (four or more).
 * GetLength measures that shape and stores the arc state, and GetPoints then samples it.
 * Orientation is interpolated with the nested Quaternion class: Slerp on lines and arcs, Squad on
 * splines. Squad reads static control quaternions that every SplinePath constructor overwrites, so
 * a path must be sampled before another SplinePath is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using MathNet.Numerics.LinearAlgebra;
using PLC.Viewport.Main;

namespace IxroNix.Dispensing.Main
{
    /// <summary>
    /// Pose angles A, B, C are used as degrees about X, Y and Z throughout: orientations come from
    /// EulerToQuaternion(C, B, A), and results are converted back from radians with 180/π, writing
    /// euler[0] to C, euler[1] to B and euler[2] to A.
    /// </summary>
    public static class Trajectory
    {
        /// <summary>
        /// 由绕Z、Y、X轴的旋转角度（度）生成单位四元数
        /// </summary>
        internal static Quaternion EulerToQuaternion(double rotationZ, double rotationY, double rotationX)
        {
            // Each axis rotation takes its angle in degrees, which the Quaternion constructor
            // converts. The product Z·Y·X applies X to a vector first and Z last. Renormalizing
            // removes rounding drift from the two products; for example (90, 0, 0) gives about
            // (0.7071, 0, 0, 0.7071).
            Quaternion aroundX = new Quaternion(rotationX, new double[] { 1d, 0d, 0d });
            Quaternion aroundY = new Quaternion(rotationY, new double[] { 0d, 1d, 0d });
            return (new Quaternion(rotationZ, new double[] { 0d, 0d, 1d }) * aroundY * aroundX).Normalize();
        }

        /// <summary>
        /// 四元数转换为欧拉角（弧度），顺序为Z、Y、X
        /// </summary>
        internal static double[] QuaternionToEuler(Quaternion quaternion)
        {
            double[] euler = new double[3];
            // This value is half the sine of the Y angle. When it is close to ±0.5, Y is near
            // ±90°, where the Z and X rotations act about the same axis and cannot be separated.
            double test = quaternion.W * quaternion.Y - quaternion.X * quaternion.Z;
            if (test < -0.49999 || test > 0.49999)
            {
                // In the locked case the X angle is forced to zero and the whole remaining turn is
                // put into Z as -2·sign·atan2(x, w); Y is set to exactly ±π/2.
                int sign = Math.Sign(test);
                euler[0] = -2 * sign * Math.Atan2(quaternion.X, quaternion.W);
                euler[1] = sign * Math.PI / 2d;
                euler[2] = 0d;
            }
            else
            {
                // Here 2·test stays within ±0.99998, so asin is defined and cos(Y) is positive;
                // dividing both atan2 arguments by that positive cosine leaves the Z and X angles
                // unchanged.
                euler[1] = Math.Asin(2d * quaternion.W * quaternion.Y - 2d * quaternion.X * quaternion.Z);
                euler[0] = Math.Atan2((2d * quaternion.X * quaternion.Y + 2d * quaternion.W * quaternion.Z) / Math.Cos(euler[1]), (1d - 2d * Math.Pow(quaternion.Y, 2d) - 2d * Math.Pow(quaternion.Z, 2d)) / Math.Cos(euler[1]));
                euler[2] = Math.Atan2((2d * quaternion.W * quaternion.X + 2d * quaternion.Y * quaternion.Z) / Math.Cos(euler[1]), (1d - 2d * Math.Pow(quaternion.X, 2d) - 2d * Math.Pow(quaternion.Y, 2d)) / Math.Cos(euler[1]));
            }
            // Only the Z angle is wrapped, into [0, 2π]; for example -π/2 becomes 3π/2, so callers
            // later write 270 rather than -90 into C. Y stays within [-π/2, π/2] and X within (-π,
            // π].
            if (euler[0] < 0d)
            {
                euler[0] += 2 * Math.PI;
            }
            else if (euler[0] > 2 * Math.PI)
            {
                euler[0] -= 2 * Math.PI;
            }
            return euler;
        }

        /// <summary>
        /// 旋转矩阵转换为单位四元数
        /// </summary>
        internal static Quaternion MatrixToQuaternion(Matrix<double> matrix)
        {
            // The trace formula is used: w = ½·√(1 + trace), and each imaginary part comes from
            // the antisymmetric part of the matrix divided by 4w. This needs 1 + trace > 0, that
            // is, a rotation short of a half turn. A 90° turn about Z has trace 1, giving w ≈
            // 0.7071 and z = (1 − (−1)) / (4·0.7071) ≈ 0.7071.
            double w = 0.5 * Math.Sqrt(1d + matrix[0, 0] + matrix[1, 1] + matrix[2, 2]);
            double x = (matrix[2, 1] - matrix[1, 2]) / 4d / w;
            double y = (matrix[0, 2] - matrix[2, 0]) / 4d / w;
            double z = (matrix[1, 0] - matrix[0, 1]) / 4d / w;
            return new Quaternion(w, x, y, z).Normalize();
        }

        /// <summary>
        /// Returns the status from SplinePath.GetPoints: 1 when the target distance (path length
        /// plus the signed Length) is not negative, -2 when it is, and -1 when there are fewer than
        /// two distinct poses. returnPoints receives the sampled poses after the tool-Z lift. The
        /// points list is passed to SplinePath without copying, and theta is the sampling step used
        /// only for backward spline moves.
        /// </summary>
        public static int GetThePointByDistance(this List<XYZABC> points, double Length, double AxisZHight, out List<XYZABC> returnPoints, BacktrackType backtrackType, double theta = 0.1, CircleType type = CircleType.Border)
        {
            // The sign of Length is discarded and then set from backtrackType. Normal uses 0,
            // which means the path end. Back and SquareBack make it negative, moving back along
            // the path. Forward and SquareForward keep it positive, extending past the end. For
            // example, -3 becomes -3 with Back and 3 with Forward.
            Length = Math.Abs(Length);
            SplinePath path = new SplinePath(points);
            switch (backtrackType)
            {
                case BacktrackType.Normal:
                    Length = 0d;
                    break;
                case BacktrackType.Back:
                case BacktrackType.SquareBack:
                    Length *= -1d;
                    break;
            }
            int status;
            returnPoints = path.GetPoints(Length, type, theta, out status);
            bool[] duplicates;
            // For the square variants, one fixed offset, taken from the orientation of the first
            // result point, lifts every point by the full height. For lines, arcs and forward
            // spline extensions, the last taught pose is prepended first so the move starts from
            // the path end. Backward spline samples already start at the path end.
            if (backtrackType == BacktrackType.SquareBack || backtrackType == BacktrackType.SquareForward)
            {
                if (CountDistinctPoints(points.ToArray(), out duplicates) < 4)
                {
                    returnPoints.Insert(0, points.Last());
                }
                else if (Length > 0d)
                {
                    returnPoints.Insert(0, points.Last());
                }
                XYZABC offset = AxisZ_Arrive(returnPoints[0], AxisZHight);
                returnPoints = returnPoints.Select(point => point + offset).ToList();
            }
            else if (backtrackType == BacktrackType.Back || backtrackType == BacktrackType.Forward)
            {
                // For Back and Forward, the height ramps in equal steps: point i is lifted by (i +
                // shift)·AxisZHight/count along its own tool Z. An arc returning two points with
                // shift 1 and a height of 5 gives lifts of 2.5 and 5. A backward spline of length
                // 2 with theta 0.5 returns five points with shift 0, giving lifts of 0, 1, 2, 3
                // and 4.
                int count = returnPoints.Count;
                double step = AxisZHight / count;
                int shift = CountDistinctPoints(points.ToArray(), out duplicates) < 4 ? 1 : 0;
                for (int i = 0; i < count; i++)
                {
                    XYZABC offset = AxisZ_Arrive(returnPoints[i], (i + shift) * step);
                    returnPoints[i] += offset;
                }
            }
            else
            {
                // Normal, and any value not matched above, adds one offset computed from the first
                // point's orientation. Length is 0 here, so the points sit at the path end.
                XYZABC offset = AxisZ_Arrive(returnPoints[0], AxisZHight);
                returnPoints = returnPoints.Select(point => point + offset).ToList();
            }
            return status;
        }

        /// <summary>
        /// Maps the local offset (0, 0, AxisZHight) through the transform TransformPoint builds
        /// from pos.A, pos.B and pos.C. The result is a position-only offset with zero angles, so
        /// adding it to a pose moves the position and keeps the angles; pos.X, pos.Y and pos.Z are
        /// not read.
        /// </summary>
        public static XYZABC AxisZ_Arrive(XYZABC pos, double AxisZHight)
        {
            Point3D point = new TransformPoint(pos.A, pos.B, pos.C).Transform.Value.Transform(new Point3D(0d, 0d, AxisZHight));
            return new XYZABC(point.X, point.Y, point.Z);
        }

        /// <summary>
        /// Moves pos by AxisZHight along the Z direction of its own orientation. The angles stay
        /// those of pos because the offset returned by AxisZ_Arrive has zero angles.
        /// </summary>
        public static XYZABC AxisZ_ArriveTo(XYZABC pos, double AxisZHight)
        {
            return pos + AxisZ_Arrive(pos, AxisZHight);
        }

        /// <summary>
        /// 统计不重复的连续点数，重复点在duplicates中标记为true
        /// </summary>
        internal static int CountDistinctPoints(XYZABC[] points, out bool[] duplicates)
        {
            // Each point is compared with the last kept point, not the raw previous one, using the
            // six-value distance with a limit of 1e-7, so the same position with different angles
            // counts as distinct. For example [P, P, Q, P] gives 3 with duplicates [false, true,
            // false, false]. The first element is never marked, and an empty array gives 0.
            List<XYZABC> distinct = new List<XYZABC>();
            duplicates = new bool[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                if (i == 0)
                {
                    distinct.Add(points[i]);
                }
                else
                {
                    XYZABC current = points[i];
                    XYZABC previous = distinct.Last();
                    if ((current - previous).Norm(2d) <= 1e-07)
                    {
                        duplicates[i] = true;
                    }
                    if (!duplicates[i])
                    {
                        distinct.Add(points[i]);
                    }
                }
            }
            return distinct.Count;
        }

        /// <summary>
        /// A three-component value vector with arithmetic operators and MathNet conversions. Copies
        /// are independent, and Normal replaces the variable it is called on.
        /// </summary>
        public struct XYZ
        {
            private static readonly VectorBuilder<double> vectorBuilder = Vector<double>.Build;
            private double x;
            private double y;
            private double z;
            /// <summary>
            /// Set to true only by the XAxis, YAxis and ZAxis properties. Every component setter
            /// and every constructor clears it, so Length skips its computation only for those unit
            /// axes until they are changed.
            /// </summary>
            private Boolean normalized;

            public Double X
            {
                get { return x; }
                set
                {
                    x = value;
                    normalized = false;
                }
            }

            public Double Y
            {
                get { return y; }
                set
                {
                    y = value;
                    normalized = false;
                }
            }

            public Double Z
            {
                get { return z; }
                set
                {
                    z = value;
                    normalized = false;
                }
            }

            public Boolean IsNormalized { get { return this.normalized; } }

            public static XYZ Zero
            {
                get { return new XYZ(0d, 0d, 0d); }
            }

            /// <summary>
            /// The object initializer writes the private flag directly after the constructor has
            /// cleared it, so these unit axes report IsNormalized as true.
            /// </summary>
            internal static XYZ XAxis { get { return new XYZ(1d, 0d, 0d) { normalized = true }; } }

            internal static XYZ YAxis { get { return new XYZ(0d, 1d, 0d) { normalized = true }; } }

            internal static XYZ ZAxis { get { return new XYZ(0d, 0d, 1d) { normalized = true }; } }

            /// <summary>
            /// Returns the invalid vector, with Double.NaN for each component.
            /// </summary>
            public static XYZ NaN
            {
                // NaN never compares equal, so == returns false for this vector even against
                // itself.
                get { return new XYZ(Double.NaN, Double.NaN, Double.NaN); }
            }

            /// <summary>
            /// Computes the dot product of this vector with another vector.
            /// </summary>
            /// <param name="u">the first Vector.</param>
            /// <param name="v">the second Vector.</param>
            /// <returns>The dot product of u and v.</returns>
            public static double DotProduct(XYZ u, XYZ v)
            {
                return u.X * v.X + u.Y * v.Y + u.Z * v.Z;
            }

            /// <summary>
            /// Computes the Cross Product of two vectors.
            /// </summary>
            /// <param name="u">the first Vector.</param>
            /// <param name="v">the second Vector.</param>
            /// <returns>A vector whose DotProduct is zero with u and v.</returns>
            public static XYZ CrossProduct(XYZ u, XYZ v)
            {
                // cz holds the Y component and cy the Z component, so constructing with (cx, cz,
                // cy) yields u × v in the usual x, y, z order. For example, X axis × Y axis gives
                // (0, 0, 1).
                double cx = u.Y * v.Z - u.Z * v.Y;
                double cz = u.Z * v.X - u.X * v.Z;
                double cy = u.X * v.Y - u.Y * v.X;

                return new XYZ(cx, cz, cy);
            }

            /// <summary>
            /// Adds two vectors.
            /// </summary>
            /// <param name="left">The first vector.</param>
            /// <param name="right">The second vector.</param>
            /// <returns>The sum of left and right.</returns>
            public static XYZ operator +(XYZ left, XYZ right)
            {
                return new XYZ(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
            }

            /// <summary>
            /// Negates a vector.
            /// </summary>
            /// <param name="u">The vector.</param>
            /// <returns>The negated vector.</returns>
            public static XYZ operator -(XYZ u)
            {
                // Negation is computed as a subtraction from the zero vector.
                return Zero - u;
            }

            /// <summary>
            /// Computes the vector difference between two vertices.
            /// </summary>
            /// <param name="left">The first vector.</param>
            /// <param name="right">The second vector.</param>
            /// <returns>The difference between left and right.</returns>
            public static XYZ operator -(XYZ left, XYZ right)
            {
                return new XYZ(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
            }

            /// <summary>
            /// Computes the vector divided by a scalar.
            /// </summary>
            /// <param name="left">The vector.</param>
            /// <param name="right">The scalar.</param>
            /// <returns>The quotient, or the NaN vector when right is zero.</returns>
            public static XYZ operator /(XYZ left, double right)
            {
                // A divisor of exactly zero returns the NaN vector instead of infinities; very
                // small nonzero divisors still divide normally.
                if (right == 0d)
                {
                    return new XYZ(Double.NaN, Double.NaN, Double.NaN);
                }

                return new XYZ(left.X / right, left.Y / right, left.Z / right);
            }

            /// <summary>
            /// Multiplies the given vector by a given scale factor.
            /// </summary>
            /// <param name="left">Vector.</param>
            /// <param name="right">Scalar.</param>
            /// <returns>Vector scaled by factor.</returns>
            public static XYZ operator *(XYZ left, double right)
            {
                return new XYZ(left.X * right, left.Y * right, left.Z * right);
            }

            /// <summary>
            /// Multiplies the given vector by a given scale factor.
            /// </summary>
            /// <param name="left">Scalar.</param>
            /// <param name="right">Vector.</param>
            /// <returns>Vector scaled by factor.</returns>
            public static XYZ operator *(double left, XYZ right)
            {
                // Scalar multiplication is commutative, so this delegates to the vector-first
                // overload.
                return right * left;
            }

            /// <summary>
            /// Computes the dot product of two vectors.
            /// </summary>
            /// <param name="left">The first vector.</param>
            /// <param name="right">The second vector.</param>
            /// <returns>The scalar result of the dot product.</returns>
            public static double operator *(XYZ left, XYZ right)
            {
                // Between two vectors, * is the dot product and returns a double. XYZABC's vector
                // * vector is instead component-wise.
                return DotProduct(left, right);
            }

            /// <summary>
            /// Compares two vectors for equality.
            /// </summary>
            /// <param name="left">The first vector.</param>
            /// <param name="right">The second vector.</param>
            /// <returns>Whether the vectors are equal.</returns>
            public static bool operator ==(XYZ left, XYZ right)
            {
                // Compares components exactly with no tolerance, unlike XYZABC, which treats poses
                // within 1e-8 as equal.
                return left.X == right.X && left.Y == right.Y && left.Z == right.Z ;
            }

            /// <summary>
            /// Compares two vectors for inequality.
            /// </summary>
            /// <param name="left">The first vector.</param>
            /// <param name="right">The second vector.</param>
            /// <returns>Whether the vectors are different.</returns>
            public static bool operator !=(XYZ left, XYZ right)
            {
                return left.X != right.X || left.Y != right.Y || left.Z != right.Z;
            }

            /// <summary>
            /// Returns the length of the vector.
            /// </summary>
            /// <returns></returns>
            internal double Length()
            {
                // When the flag is set, the length is taken as 1 without computing it.
                if (normalized)
                    return 1.0;

                return Math.Sqrt(DotProduct(this, this));
            }

            /// <summary>
            /// Computes the Euclidean distance from this vector to another.
            /// </summary>
            /// <param name="point">The other Vector.</param>
            /// <returns>The Euclidean Distance.</returns>
            internal double Distance(XYZ point)
            {
                // The difference is built by the constructor, which clears the flag, so its length
                // is always computed.
                return (this - point).Length();
            }

            /// <summary>
            /// Constructs a vector from its individual components.
            /// </summary>
            /// <param name="x">X component.</param>
            /// <param name="y">Y component.</param>
            /// <param name="z">Z component.</param>
            public XYZ(double x, double y, double z)
            {
                this.x = x;
                this.y = y;
                this.z = z;
                this.normalized = false;
            }

            /// <summary>
            /// Constructs a vector from an existing array.
            /// </summary>
            /// <param name="xyz">
            /// 3 element array.
            /// [0] is the X component.
            /// [1] is the Y component.
            /// [2] is the Z component.
            /// </param>
            internal XYZ(double[] xyz)
            {

                // The array needs at least three elements: extra elements are ignored, and shorter
                // arrays throw IndexOutOfRangeException.
                this.x = xyz[0];
                this.y = xyz[1];
                this.z = xyz[2];
                this.normalized = false;
            }

            /// <summary>
            /// Constructs a vector from its individual components.
            /// </summary>
            /// <param name="coor">coordinatecoor.</param>
            internal XYZ(Vector<double> coor)
            {
                // Vectors with fewer than three entries become the zero vector instead of
                // throwing; longer vectors contribute only their first three entries.
                if (coor.Count >= 3)
                {
                    this.x = coor[0];
                    this.y = coor[1];
                    this.z = coor[2];
                    this.normalized = false;
                }
                else
                {
                    this.x = 0;
                    this.y = 0;
                    this.z = 0;
                    this.normalized = false;
                }
            }

            /// <summary>
            /// convert This Instance to an array of 3 elements
            /// </summary>
            /// <returns></returns>
            internal double[] ToArray()
            {
                return new double[] { this.X, this.Y, this.Z };
            }

            internal Vector<double> ToVector()
            {
                return vectorBuilder.DenseOfArray(this.ToArray());
            }


            public double Norm(double p = 2)
            {
                // Computes the MathNet p-norm: p = 2 is the Euclidean length and p = 1 the sum of
                // absolute values. For (3, 4, 0) these are 5 and 7.
                return vectorBuilder.DenseOfArray(this.ToArray()).Norm(p);
            }


            internal XYZ Normal(double p = 2)
            {
                // Normalizes in place by replacing this, then returns the same value; for example
                // (3, 4, 0) becomes (0.6, 0.8, 0). The result has its flag cleared, so Length
                // still computes it.
                Vector<double> vector = vectorBuilder.DenseOfArray(this.ToArray());

                this = new XYZ(vector.Normalize(p));

                return new XYZ(vector.Normalize(p));

            }

            /// <summary>
            /// Returns a string representation of the vector.
            /// </summary>
            /// <returns>A string representing the vector.</returns>
            public override string ToString()
            {
                // Uses the current culture's list separator: with "," the result reads "1, 2, 3".
                return String.Format(
                    "{0}{3} {1}{3} {2}",
                    x,
                    y,
                    z,
                    System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator);
            }

            /// <summary>
            /// Compares the vector to another object for equality.
            /// </summary>
            /// <param name="obj">object being compared to.</param>
            /// <returns>Whether the object is a vector and equal to this one.</returns>
            public override bool Equals(object obj)
            {
                // Any non-XYZ object, including a boxed XYZABC, is unequal; XYZ values compare
                // exactly through ==.
                return obj is XYZ ? this == (XYZ)obj : false;
            }

            /// <summary>
            /// Returns the hashcode for the vector.
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                return this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode();
            }
        }
        /// <summary>
        /// A mutable pose value with public fields: X, Y, Z are the position and A, B, C the
        /// angles. Arithmetic works on all six fields, and Equals treats poses within a six-value
        /// distance of 1e-8 as equal.
        /// </summary>
        public struct XYZABC
        {
            private static readonly VectorBuilder<double> vectorBuilder = Vector<double>.Build;

            public double X;
            public double Y;
            public double Z;
            public double A;
            public double B;
            public double C;



            public static XYZABC Zero
            {
                get { return new XYZABC(0, 0, 0, 0, 0, 0); }
            }
            /// <summary>
            /// convert This Instance to a <seealso cref="XYZ"/> 
            /// </summary>
            /// <returns></returns>
            public XYZ ToXYZ()
            {
                return new XYZ(X, Y, Z);
            }

            /// <summary>
            /// 返回包含6个数据的数组
            /// </summary>
            /// <returns></returns>
            public double[] ToArray()
            {

                // The order X, Y, Z, A, B, C matches the array constructor, so the two round-trip.
                return new double[] { this.X, this.Y, this.Z, this.A, this.B, this.C };
            }

            /// <summary>
            /// 返回包含5个数据的数组
            /// </summary>
            /// <returns></returns>
            public double[] ToArrayXYZBC()
            {

                // A is omitted: the array holds five values in the order X, Y, Z, B, C.
                return new double[] { this.X, this.Y, this.Z, this.B, this.C };
            }

            /// <summary>
            /// 返回包含3个数据的数组
            /// </summary>
            /// <returns></returns>
            public double[] ToArrayXYZ()
            {

                return new double[] { this.X, this.Y, this.Z };
            }
            /// <summary>
            /// 数据转换为绝对值
            /// </summary>
            public void Abs()
            {
                // Mutates the value in place. Called on a copy, such as a List element read
                // through its indexer, it leaves the stored pose unchanged.
                X = Math.Abs(X);
                Y = Math.Abs(Y);
                Z = Math.Abs(Z);
                A = Math.Abs(A);
                B = Math.Abs(B);
                C = Math.Abs(C);
            }

            /// <summary>
            /// 构造函数  从数组里面获取数据
            /// </summary>
            /// <param name="array"></param>
            public XYZABC(double[] array)
            {
                // Any length other than six silently produces the all-zero pose.
                if (array.Length != 6)
                {
                    this = new XYZABC(0, 0, 0);
                    return;
                }
                this.X = array[0];
                this.Y = array[1];
                this.Z = array[2];
                this.A = array[3];
                this.B = array[4];
                this.C = array[5];
            }

            /// <summary>
            /// 构造函数  初始化
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="z"></param>
            /// <param name="a"></param>
            /// <param name="b"></param>
            /// <param name="c"></param>
            public XYZABC(double x, double y, double z, double a, double b, double c)
            {
                this.X = x;
                this.Y = y;
                this.Z = z;
                this.A = a;
                this.B = b;
                this.C = c;
            }

            /// <summary>
            /// 构造函数  只初始化XYZ
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <param name="z"></param>
            public XYZABC(double x, double y, double z)
            {
                this.X = x;
                this.Y = y;
                this.Z = z;
                this.A = 0;
                this.B = 0;
                this.C = 0;
            }

            /// <summary>
            /// 构造函数，用向量来初始化
            /// </summary>
            /// <param name="v"></param>
            public XYZABC(Vector<double> v)
            {
                // Three entries fill the position with zero angles, six fill every field, and any
                // other count gives Zero.
                if (v.Count == 3)
                {
                    this = new XYZABC(v[0], v[1], v[2]);
                }
                else if (v.Count == 6)
                {
                    this = new XYZABC(v.ToArray());
                }
                else
                {
                    this = XYZABC.Zero;
                }
            }

            /// <summary>
            /// 依据p范数来求解向量
            /// </summary>
            /// <param name="p"></param>
            /// <returns></returns>
            public double Norm(double p = 2d)
            {
                // The norm spans all six fields, so angle differences weigh the same as position
                // differences; Equals and CountDistinctPoints rely on this. For example (3, 4, 0,
                // 0, 0, 12) has a 2-norm of 13.
                Vector<double> v = vectorBuilder.DenseOfArray(this.ToArray());
                return v.Norm(p);
            }

            /// <summary>
            /// 判断这个向量是不是零向量
            /// </summary>
            /// <returns></returns>
            public bool IsZero()
            {
                // Uses exact comparison: a field holding 1e-12 makes the pose nonzero.
                if (this.X == 0 && this.Y == 0 && this.Z == 0 && this.A == 0 && this.B == 0 && this.C == 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 数据相加
            /// </summary>
            /// <param name="left"></param>
            /// <param name="right"></param>
            /// <returns></returns>
            public static XYZABC operator +(XYZABC left, XYZABC right)
            {
                return new XYZABC(left.X + right.X, left.Y + right.Y, left.Z + right.Z, left.A + right.A, left.B + right.B, left.C + right.C);
            }
            /// <summary>
            /// 所有分量加上同一数值
            /// </summary>
            /// <param name="left"></param>
            /// <param name="right"></param>
            /// <returns></returns>
            public static XYZABC operator +(XYZABC left, double right)
            {
                // The scalar is added to the angles as well, so (1, 2, 3, 0, 0, 0) + 1 gives (2,
                // 3, 4, 1, 1, 1).
                return new XYZABC(left.X + right, left.Y + right, left.Z + right, left.A + right, left.B + right, left.C + right);
            }

            /// <summary>
            /// 数据相减
            /// </summary>
            /// <param name="left"></param>
            /// <param name="right"></param>
            /// <returns></returns>
            public static XYZABC operator -(XYZABC left, XYZABC right)
            {

                // Subtraction is the sum of left and right scaled by -1 in every field.
                return left + right * -1;
            }

            /// <summary>
            /// 所有分量减去同一数值
            /// </summary>
            /// <param name="left"></param>
            /// <param name="right"></param>
            /// <returns></returns>
            public static XYZABC operator -(XYZABC left, double right)
            {

                return left+ right * -1;
            }

            public static XYZABC operator *(double left, XYZABC right)
            {
                return new XYZABC(left * right.X, left * right.Y, left * right.Z, left * right.A, left * right.B, left * right.C);
            }

            public static XYZABC operator *(XYZABC left, double right)
            {
                return new XYZABC(left.X * right, left.Y * right, left.Z * right, left.A * right, left.B * right, left.C * right);
            }

            public static XYZABC operator *(XYZABC left, XYZABC right)
            {
                // Multiplies field by field; this is not a dot product.
                return new XYZABC(left.X * right.X, left.Y * right.Y, left.Z * right.Z, left.A * right.A, left.B * right.B, left.C * right.C);
            }

            public static XYZABC operator /(XYZABC left, double right)
            {
                // A divisor of exactly zero throws DivideByZeroException; otherwise the pose is
                // multiplied by the reciprocal.
                if (right == 0)
                {
                    throw new DivideByZeroException();
                }
                return left * (1 / right);
            }

            public static bool operator ==(XYZABC left, XYZABC right)
            {

                // Uses the tolerant Equals, so == can be true for poses that differ slightly.
                return left.Equals(right);
            }
            public static bool operator !=(XYZABC left, XYZABC right)
            {

                return !left.Equals(right);
            }

            /// <summary>
            /// ToString
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return X + " " + Y + " " + Z + " " + A + " " + B + " " + C;
            }

            /// <summary>
            /// equals control
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public bool Equals(XYZABC obj)
            {
                // Two poses are equal when the Euclidean distance over all six fields is at most
                // 1e-8, so a difference of 1e-9 in X still counts as equal.
                if ((this - obj).Norm() <= 0.00000001)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// equals control
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            {
                // Requires the runtime type to be exactly XYZABC before the tolerant comparison.
                return obj.GetType() == typeof(XYZABC) && this.Equals((XYZABC)obj);
            }
            /// <summary>
            /// GetHashCode
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                return this.X.GetHashCode() ^ this.Y.GetHashCode() ^ this.Z.GetHashCode() ^ this.A.GetHashCode() ^ this.B.GetHashCode() ^ this.C.GetHashCode();
            }

            /// <summary>
            /// XYZ分量标准化&单位化，ABC保持不变
            /// </summary>
            /// <param name="p">未使用，始终按2范数计算</param>
            internal void NormalizeXYZ(int p)
            {
                // XYZ.Normal replaces the local copy, so xYZ holds the unit direction afterwards.
                // The angles are carried over unchanged. GetSplinePoint uses this to turn the end
                // tangent into a unit step.
                Trajectory.XYZ xYZ = new Trajectory.XYZ(this.X, this.Y, this.Z);
                xYZ.Normal(2);
                this = new XYZABC(xYZ.X, xYZ.Y, xYZ.Z, A, B, C);
            }

            /// <summary>
            /// 将XYZ分量转换为向量
            /// </summary>
            /// <returns></returns>
            internal Vector<double> ToVectorXYZ()
            {
                // Builds a MathNet vector from the position alone, for the arc geometry.
                return vectorBuilder.DenseOfArray(new double[]
                {
                    this.X,
                    this.Y,
                    this.Z
                });
            }
        }
        /// <summary>
        /// Keeps the taught poses and chooses line, arc or spline from the count of distinct
        /// consecutive poses. GetLength, called directly or through GetPoints, must run before
        /// GetArcPoints because it stores Center, Radius and arcLength. GetSplineLength also resets
        /// pastEnd, which GetSplinePoint reads.
        /// </summary>
        internal class SplinePath
        {
            private static readonly VectorBuilder<double> vectorBuilder;
            private static readonly MatrixBuilder<double> matrixBuilder;
            /// <summary>
            /// Refers to the caller's list itself, so the RemoveAt calls in GetArcPoints change the
            /// list passed to GetThePointByDistance.
            /// </summary>
            private List<Trajectory.XYZABC> poses;
            /// <summary>
            /// Holds one unit quaternion per raw pose, built only when there are at least four raw
            /// poses; GetSplinePoint passes a copy of it to Squad.
            /// </summary>
            private List<Quaternion> orientations;
            /// <summary>
            /// Tension of the cardinal spline; the constructor sets it to 0.5.
            /// </summary>
            internal double Tension;
            /// <summary>
            /// Becomes 1 when GetSplinePoint extends beyond the end. While it is 1, later interior
            /// points get no orientation and keep A, B and C at zero, until GetSplineLength sets it
            /// back to 0.
            /// </summary>
            private double pastEnd;
            private bool atStart;
            /// <summary>
            /// Null after a Border arc whose points are collinear; GetArcPoints treats null as the
            /// signal to fall back to a straight line.
            /// </summary>
            internal Vector<double> Center;
            internal double Radius;
            /// <summary>
            /// Arc length from the first pose along the arc. Both arc-length methods set it, except
            /// on the collinear branch.
            /// </summary>
            private double arcLength;

            static SplinePath()
            {
                vectorBuilder = Vector<double>.Build;
                matrixBuilder = Matrix<double>.Build;
            }

            internal SplinePath(List<Trajectory.XYZABC> points)
            {
                // The list allocated above is replaced at once by the caller's list.
                this.poses = new List<Trajectory.XYZABC>();
                this.orientations = new List<Quaternion>();
                this.Tension = 0.5;
                this.poses = points;
                // The test counts raw poses, duplicates included. ComputeControlPoints overwrites
                // the static control quaternions shared by every SplinePath, so Squad always uses
                // the most recently constructed path's data.
                if (this.poses.Count >= 4)
                {
                    for (int i = 0; i < this.poses.Count; i++)
                    {
                        this.orientations.Add(Trajectory.EulerToQuaternion(this.poses[i].C, this.poses[i].B, this.poses[i].A));
                    }
                    // 生成姿态插值所需的中间控制四元数
                    Quaternion.ComputeControlPoints(this.orientations.ToArray());
                }
            }

            internal List<Trajectory.XYZABC> GetPoints(double length, Trajectory.CircleType type, double step, out int status)
            {

                List<Trajectory.XYZABC> list = new List<Trajectory.XYZABC>();
                int count;
                // count is the number of distinct consecutive poses, and GetLength also stores the
                // arc state used below.
                double total = this.GetLength(type, out count);
                double target = total + length;

                // target is the path position at which the move ends; a negative value means the
                // backtrack is longer than the path.
                status = ((!(target < 0d)) ? 1 : -2);
                // With fewer than two distinct poses there is nothing to follow, so the result is
                // the last pose and status -1.
                if (count < 2)
                {
                    status = -1;
                    list.Add(this.poses.Last<Trajectory.XYZABC>());
                }
                else
                {
                    // A line yields a single point; the status from GetLinePoint is not passed on.
                    if (count == 2)
                    {
                        Trajectory.XYZABC item;
                        this.GetLinePoint(length, out item);
                        list.Add(item);
                    }
                    else if (count == 3)
                    {
                        // An arc yields two points (the midpoint of the move and its end), or a
                        // single line point when the three poses are collinear.
                        this.GetArcPoints(length, out list, type);
                    }
                    else
                    {
                        Trajectory.XYZABC item;
                        // A forward spline move yields one point, length beyond the end along the
                        // end tangent.
                        if (length > 0d)
                        {
                            this.GetSplinePoint(target, out item, length);
                            list.Add(item);
                        }
                        else
                        {
                            // Backward samples start at the end and step back by `step`. Total 10,
                            // length -2 and step 0.5 gives distances 10, 9.5, 9 and 8.5; with
                            // length 0 the loop does not run.
                            for (int i = 0; i < Math.Abs(length) / step; i++)
                            {
                                this.GetSplinePoint(total - step * i, out item, length);
                                list.Add(item);
                            }
                            // The exact end of the backtrack is appended even when the length is
                            // not a multiple of the step, so the example above ends at 8.
                            // GetSplinePoint clamps a negative distance to the path start.
                            this.GetSplinePoint(total + length, out item, length);
                            list.Add(item);
                        }
                    }
                }
            
                return list;
            }

            internal double GetLength(Trajectory.CircleType type, out int count)
            {
                double[] segmentLengths;
                bool[] duplicates;
                count = Trajectory.CountDistinctPoints(poses.ToArray(), out duplicates);

                switch (count)
                {
                    case 2:
                      
                        return this.GetLineLength();
                    
                    case 3:
                        if (type == Trajectory.CircleType.Border)
                        {
                            return this.GetArcLengthThroughPoints();
                        }
                        return this.GetArcLengthAroundCenter();
                }

                return this.GetSplineLength(out segmentLengths);
            }

            /// <summary>
            /// 求样条曲线上距起点指定弧长处的点；超出终点时沿终点切线方向延伸。
            /// </summary>
            /// <param name="distance">距起点的弧长</param>
            /// <param name="result">求得的点</param>
            /// <param name="extension">超出终点时沿切线延伸的长度</param>
            /// <returns>1</returns>
            internal int GetSplinePoint(double distance, out Trajectory.XYZABC result, double extension)
            {
                double[,] controls = new double[4, 3];
                int count = this.poses.Count;
                double[] segmentLengths = new double[count];
                int segment = 0;
                double covered = 0d;
                // Negative distances are multiplied by 0, so -1 becomes the start of the path.
                distance *= ((!(distance < 0d)) ? 1 : 0);
                this.atStart = (distance == 0d);
                // Segment lengths accumulate until the first segment whose end reaches the
                // distance, and covered holds the length before it. With segment lengths 4, 5, 6
                // and distance 7, the loop stops at segment 1 with covered 4. Unfilled entries of
                // segmentLengths are zero, so Sum gives the running total.
                for (int i = 0; i <= count - 2; i++)
                {
                    segment = i;
                    controls = this.GetSegmentControls(i, count);
                    segmentLengths[i] = IntegrateLength(0.0, 1.0, controls, this.Tension);
                    if (covered <= distance && segmentLengths.Sum() >= distance)
                    {
                        break;
                    }
                    covered = segmentLengths.Sum();
                }

                // The distance lies beyond the whole curve when the loop finished without finding
                // a segment that reaches it.
                if (distance > segmentLengths.Sum())
                {
                    // At t = 1 the last segment evaluates to poses[count - 1], and its derivative
                    // reduces to Tension·(poses[count - 1] − poses[count - 2]). The extension
                    // therefore continues along the direction of the last chord.
                    controls = this.BuildControls(count - 3, count - 2, count - 1, count - 1);
                    this.pastEnd = 1.0;
                    Trajectory.XYZABC end = new Trajectory.XYZABC
                    {
                        X = SplineValue(controls[0, 0], controls[1, 0], controls[2, 0], controls[3, 0], this.Tension, 1.0),
                        Y = SplineValue(controls[0, 1], controls[1, 1], controls[2, 1], controls[3, 1], this.Tension, 1.0),
                        Z = SplineValue(controls[0, 2], controls[1, 2], controls[2, 2], controls[3, 2], this.Tension, 1.0)
                    };
                    Trajectory.XYZABC tangent = new Trajectory.XYZABC
                    {
                        X = SplineDerivative(controls[0, 0], controls[1, 0], controls[2, 0], controls[3, 0], this.Tension, 1.0),
                        Y = SplineDerivative(controls[0, 1], controls[1, 1], controls[2, 1], controls[3, 1], this.Tension, 1.0),
                        Z = SplineDerivative(controls[0, 2], controls[1, 2], controls[2, 2], controls[3, 2], this.Tension, 1.0)
                    };
                    // Only the position of the tangent is normalized. end and tangent both have
                    // zero angles, so the angles assigned afterwards come entirely from the last
                    // pose.
                    tangent.NormalizeXYZ(2);
                    result = end + extension * tangent;
                    result.C = this.poses.Last<Trajectory.XYZABC>().C;
                    result.B = this.poses.Last<Trajectory.XYZABC>().B;
                    result.A = this.poses.Last<Trajectory.XYZABC>().A;
                    return 1;
                }
                result = default(Trajectory.XYZABC);
                // Newton iteration finds the parameter t within the segment whose arc length
                // equals distance − covered. An offset of 3 in a segment of length 5 starts at t =
                // 0.6.
                double parameter = SolveParameterNewton(0.0, 1.0, distance - covered, 1E-06, controls, this.Tension);
                result.X = SplineValue(controls[0, 0], controls[1, 0], controls[2, 0], controls[3, 0], this.Tension, parameter);
                result.Y = SplineValue(controls[0, 1], controls[1, 1], controls[2, 1], controls[3, 1], this.Tension, parameter);
                result.Z = SplineValue(controls[0, 2], controls[1, 2], controls[2, 2], controls[3, 2], this.Tension, parameter);

                // Squad receives a fresh array copy, so its sign flips leave orientations
                // unchanged. The Z, Y, X radians are written to C, B, A in degrees.
                if (this.pastEnd == 0.0)
                {
                    double[] euler = Trajectory.QuaternionToEuler(Quaternion.Squad(this.orientations.ToArray(), segment, parameter));
                    result.C = euler[0] * 180 / Math.PI;
                    result.B = euler[1] * 180 / Math.PI;
                    result.A = euler[2] * 180 / Math.PI;
                }
                return 1;
            }

            internal double GetSplineLength(out double[] segmentLengths)
            {
                bool[] duplicates;
                // Loops over distinct-count − 1 segments, taking control points by raw pose index.
                // An empty path gives count 0, and sizing the array as -1 throws.
                int count = Trajectory.CountDistinctPoints(this.poses.ToArray(), out duplicates);
                double total = 0.0;
                segmentLengths = new double[count - 1];
                for (int i = 0; i < count - 1; i++)
                {
                    double[,] controls = this.GetSegmentControls(i, count);
                    segmentLengths[i] = IntegrateLength(0.0, 1.0, controls, this.Tension);
                    total += segmentLengths[i];
                }
                this.pastEnd = 0.0;
                return total;
            }

            /// <summary>
            /// 取第index段样条的4个控制点，首末段重复端点
            /// </summary>
            private double[,] GetSegmentControls(int index, int count)
            {
                // The end poses are repeated as outer controls so the curve starts and ends
                // exactly at the first and last pose. With four poses the segments use (0,0,1,2),
                // (0,1,2,3) and (1,2,3,3); the last branch needs at least three poses.
                if (index == 0)
                {
                    return this.BuildControls(0, 0, 1, 2);
                }
                if (index != count - 2)
                {
                    return this.BuildControls(index - 1, index, index + 1, index + 2);
                }
                return this.BuildControls(count - 3, count - 2, count - 1, count - 1);
            }

            private double[,] BuildControls(int first, int second, int third, int fourth)
            {
                // Each row is one control point and each column one axis. Only X, Y and Z are
                // copied, so the position curve ignores the angles.
                int[] indices = new int[] { first, second, third, fourth };
                double[,] controls = new double[4, 3];
                for (int row = 0; row < 4; row++)
                {
                    Trajectory.XYZABC pose = this.poses[indices[row]];
                    controls[row, 0] = pose.X;
                    controls[row, 1] = pose.Y;
                    controls[row, 2] = pose.Z;
                }
                return controls;
            }

            internal int GetLinePoint(double length, out Trajectory.XYZABC result)
            {
                // Uses only the first and last pose. A zero difference over all six fields returns
                // the end pose with status -1.
                Trajectory.XYZABC start = this.poses[0];
                Trajectory.XYZABC end = this.poses.Last<Trajectory.XYZABC>();
                Trajectory.XYZABC delta = end - start;
                if (delta.Norm(2d) == 0.0)
                {
                    result = end;
                    return -1;
                }
                Trajectory.XYZABC direction = new Trajectory.XYZABC(delta.X, delta.Y, delta.Z);
                double segmentLength = direction.Norm(2d);
                // The end point lies at the ratio (segment length + length) / segment length along
                // the chord. With start (0,0,0) and end (10,0,0), length -3 gives 0.7 and (7, 0,
                // 0), while +2 gives 1.2 and (12, 0, 0). direction has zero angles, so the result
                // keeps start's angles until they are replaced below.
                result = start + (segmentLength + length) / segmentLength * direction;
                // The same ratio drives Slerp, which extrapolates past the end orientation when
                // the ratio exceeds 1.
                Quaternion orientation = Quaternion.Slerp(Trajectory.EulerToQuaternion(start.C, start.B, start.A), Trajectory.EulerToQuaternion(end.C, end.B, end.A), (segmentLength + length) / segmentLength);
                result.C = Trajectory.QuaternionToEuler(orientation)[0] * 180 / Math.PI;
                result.B = Trajectory.QuaternionToEuler(orientation)[1] * 180 / Math.PI;
                result.A = Trajectory.QuaternionToEuler(orientation)[2] * 180 / Math.PI;
                return 1;
            }

            internal double GetLineLength()
            {
                // Measures the position distance between the first two poses only.
                return (this.poses[0] - this.poses[1]).ToXYZ().Norm(2d);
            }

            /// <summary>
            /// 三点位于圆弧上：求圆心、半径及起点到终点的弧长
            /// </summary>
            internal double GetArcLengthThroughPoints()
            {
                Vector<double> first = vectorBuilder.DenseOfArray(this.poses[0].ToArrayXYZ());
                Vector<double> middle = vectorBuilder.DenseOfArray(this.poses[1].ToArrayXYZ());
                Vector<double> last = vectorBuilder.DenseOfArray(this.poses[2].ToArrayXYZ());
                Vector<double> firstToMiddle = middle - first;
                Vector<double> middleToLast = last - middle;
                Vector<double> firstToLast = last - first;
                // The normal of the plane through the three points is the cross product of the two
                // consecutive chords; it is zero when the points are collinear.
                Vector<double> normal = Cross(firstToMiddle, middleToLast, 3);
                normal = normal.Normalize(2d);
                // Collinear points have no circle, so Center is set to null and the chord length
                // from first to last is returned.
                if (normal.Norm(2d) == 0.0)
                {
                    this.Center = null;
                    return (last - first).Norm(2d);
                }
                // The special cases compare a cross-product norm with the product of two lengths;
                // this branch uses the unit normal against the first two chords and takes the
                // midpoint of first and last as the center.
                if (normal.Norm(2d) == firstToMiddle.Norm(2d) * middleToLast.Norm(2d))
                {
                    this.Center = (first + last) / 2.0;
                }
                else if (Cross(firstToMiddle, firstToLast, 3).Norm(2d) == firstToMiddle.Norm(2d) * firstToLast.Norm(2d))
                {
                    // Here firstToMiddle is perpendicular to firstToLast, so the right angle is at
                    // first, middle–last is a diameter, and its midpoint is the center.
                    this.Center = (middle + last) / 2.0;
                }
                else if (Cross(middleToLast, firstToLast, 3).Norm(2d) == middleToLast.Norm(2d) * firstToLast.Norm(2d))
                {
                    // Here middleToLast is perpendicular to firstToLast, so the right angle is at
                    // last, first–middle is a diameter, and its midpoint is the center.
                    this.Center = (first + middle) / 2.0;
                }
                else
                {
                    // Solves three linear equations for the center: it lies in the points' plane
                    // (n·c = n·first) and on each chord's perpendicular bisector plane ((middle −
                    // first)·c = (middle − first)·(first + middle)/2). MathNet's vector * vector
                    // is a dot product.
                    Matrix<double> system = matrixBuilder.DenseOfRowVectors(new Vector<double>[]
                    {
                        normal,
                        firstToMiddle,
                        middleToLast
                    });
                    Vector<double> rightSide = vectorBuilder.Dense(new double[]
                    {
                        normal * first,
                        firstToMiddle * (first + middle) / 2.0,
                        middleToLast * (middle + last) / 2.0
                    });
                    this.Center = system.Inverse() * rightSide;
                }
                this.Radius = (first - this.Center).Norm(2d);
                Vector<double> startRadius = first - this.Center;
                Vector<double> endRadius = last - this.Center;
                // acos gives the shorter angle, in [0, π]; when the radii turn against the normal,
                // the arc through the middle point is the long way round. For example, first
                // (1,0,0), middle (0,1,0) and last (0,−1,0) give center (0,0,0), radius 1 and acos
                // π/2, which the test turns into 3π/2 ≈ 4.71.
                double angle = Math.Acos(startRadius * endRadius / (startRadius.Norm(2d) * endRadius.Norm(2d)));
                if (normal * Cross(startRadius, endRadius, 3) < 0.0)
                {
                    angle = 2 * Math.PI - angle;
                }
                return this.arcLength = angle * this.Radius;
            }

            /// <summary>
            /// 第三点为圆心：求半径及起点到第二点的弧长
            /// </summary>
            internal double GetArcLengthAroundCenter()
            {
                // The third pose is the center, and the radius is measured to the first pose only.
                // The normal is built from the same cross product it is tested against, so the
                // test is never negative and the arc from first to second stays within [0, π]. For
                // example, first (2,0,0) and second (0,2,0) give radius 2 and arc length π.
                this.Center = this.poses[2].ToVectorXYZ();
                this.Radius = (this.poses[0].ToVectorXYZ() - this.Center).Norm(2d);
                Vector<double> startRadius = this.poses[0].ToVectorXYZ() - this.Center;
                Vector<double> endRadius = this.poses[1].ToVectorXYZ() - this.Center;
                Vector<double> normal = Cross(startRadius, endRadius, 3).Normalize(2d);
                double angle = Math.Acos(startRadius * endRadius / (startRadius.Norm(2d) * endRadius.Norm(2d)));
                if (normal * Cross(startRadius, endRadius, 3) < 0.0)
                {
                    angle = 2 * Math.PI - angle;
                }
                this.arcLength = angle * this.Radius;
                return this.arcLength;
            }

            internal int GetArcPoints(double length, out List<Trajectory.XYZABC> result, Trajectory.CircleType type)
            {
                // Expects GetLength with the same type to have run first. When Center is null, the
                // middle pose (Border) or the center pose (Center) is removed from the shared
                // list, and the line from the first to the last remaining pose is used instead.
                result = new List<Trajectory.XYZABC>();
                Vector<double> start = vectorBuilder.DenseOfArray(this.poses.First<Trajectory.XYZABC>().ToArrayXYZ());
                Vector<double> end = vectorBuilder.DenseOfArray(this.poses.Last<Trajectory.XYZABC>().ToArrayXYZ());
                if (type == Trajectory.CircleType.Center)
                {
                    end = vectorBuilder.DenseOfArray(this.poses[1].ToArrayXYZ());
                }
                if (this.Center is null)
                {
                    if (type == Trajectory.CircleType.Border)
                    {
                        this.poses.RemoveAt(1);
                    }
                    else
                    {
                        this.poses.RemoveAt(2);
                    }
                    Trajectory.XYZABC item;
                    int status = this.GetLinePoint(length, out item);
                    result.Add(item);
                    return status;
                }
                Vector<double> startDirection = (start - this.Center).Normalize(2d);
                Vector<double> endDirection = (end - this.Center).Normalize(2d);
                // u points from the center to the start, and w = (u × v normalized) × u is the
                // unit vector perpendicular to u in the arc plane, on v's side. Center + R·cos θ·u
                // + R·sin θ·w therefore runs from the start at θ = 0 toward v.
                Vector<double> inPlaneDirection = Cross(Cross(startDirection, endDirection, 3).Normalize(2d), startDirection, 3).Normalize(2d);
                // Angles are measured from the start: the move ends at (arcLength + length)/R, and
                // the middle point sits halfway through the extension.
                double endAngle = (this.arcLength + length) / this.Radius;
                double middleAngle = (this.arcLength + length / 2.0) / this.Radius;
                // On a Border arc that runs the long way, w points against the direction of
                // travel, so both angles are mirrored to 2π − θ. For the example above with length
                // −π/2, the end angle becomes π, giving (−1, 0, 0), and the middle angle becomes
                // 3π/4, giving about (−0.707, −0.707, 0).
                if (type == Trajectory.CircleType.Border && Cross(this.poses[1].ToVectorXYZ() - start, end - this.poses[1].ToVectorXYZ(), 3) * Cross(startDirection, endDirection, 3) < 0.0)
                {
                    endAngle = 2 * Math.PI - endAngle;
                    middleAngle = 2 * Math.PI - middleAngle;
                }
                Vector<double> middlePoint = this.Radius * Math.Cos(middleAngle) * startDirection + this.Radius * Math.Sin(middleAngle) * inPlaneDirection + this.Center;
                Vector<double> endPoint = this.Radius * Math.Cos(endAngle) * startDirection + this.Radius * Math.Sin(endAngle) * inPlaneDirection + this.Center;
                // The target orientation is that of the third pose for Border and the second pose
                // for Center. In the example, the Slerp ratios are 5/6 for the middle point and
                // 2/3 for the end.
                Quaternion target = Trajectory.EulerToQuaternion(this.poses[2].C, this.poses[2].B, this.poses[2].A);
                if (type == Trajectory.CircleType.Center)
                {
                    target = Trajectory.EulerToQuaternion(this.poses[1].C, this.poses[1].B, this.poses[1].A);
                }
                double[] middleEuler = Trajectory.QuaternionToEuler(Quaternion.Slerp(Trajectory.EulerToQuaternion(this.poses[0].C, this.poses[0].B, this.poses[0].A), target, (this.arcLength + length / 2.0) / this.arcLength));
                double[] endEuler = Trajectory.QuaternionToEuler(Quaternion.Slerp(Trajectory.EulerToQuaternion(this.poses[0].C, this.poses[0].B, this.poses[0].A), target, (this.arcLength + length) / this.arcLength));
                // The constructor takes A, B, C, so euler[2] (X) goes to A and euler[0] (Z) to C,
                // in degrees. The middle point is added before the end point.
                result.Add(new Trajectory.XYZABC(middlePoint[0], middlePoint[1], middlePoint[2], middleEuler[2] * 180 / Math.PI, middleEuler[1] * 180 / Math.PI, middleEuler[0] * 180 / Math.PI));
                result.Add(new Trajectory.XYZABC(endPoint[0], endPoint[1], endPoint[2], endEuler[2] * 180 / Math.PI, endEuler[1] * 180 / Math.PI, endEuler[0] * 180 / Math.PI));
                return 1;
            }

            internal static Vector<double> Cross(Vector<double> first, Vector<double> second, int dim = 3)
            {
                // A standard cross product of the first three entries; dim only sets the size of
                // the result.
                Vector<double> result = vectorBuilder.Dense(dim);
                result[0] = first[1] * second[2] - first[2] * second[1];
                result[1] = second[0] * first[2] - second[2] * first[0];
                result[2] = first[0] * second[1] - first[1] * second[0];
                return result;
            }

            /// <summary>
            /// 基数样条在参数t处的值
            /// </summary>
            internal static double SplineValue(double p0, double p1, double p2, double p3, double tension, double t)
            {
                // Cardinal spline in Hermite form: it equals p1 at t = 0 and p2 at t = 1, with end
                // tangents τ(p2 − p0) and τ(p3 − p1); τ = 0.5 gives Catmull–Rom. For controls 0,
                // 1, 2, 3 at t = 0.5, the weights −0.0625, 0.5625, 0.5625 and −0.0625 give 1.5.
                return p0 * (2d * tension * t * t - tension * t * t * t - tension * t)
                    + p1 * ((2d - tension) * t * t * t + (tension - 3d) * t * t + 1d)
                    + p2 * ((tension - 2d) * t * t * t + (3d - 2d * tension) * t * t + tension * t)
                    + p3 * (tension * t * t * t - tension * t * t);
            }

            /// <summary>
            /// 基数样条在参数t处的一阶导数
            /// </summary>
            internal static double SplineDerivative(double p0, double p1, double p2, double p3, double tension, double t)
            {
                // The derivative of SplineValue with respect to t. For evenly spaced controls 0,
                // 1, 2, 3 with τ = 0.5, it is 1 at every t.
                return p0 * (2d * tension * t * 2d - tension * t * t * 3d - tension)
                    + p1 * ((2d - tension) * t * t * 3d + (tension - 3d) * t * 2d)
                    + p2 * ((tension - 2d) * t * t * 3d + (3d - 2d * tension) * t * 2d + tension)
                    + p3 * (tension * t * t * 3d - tension * t * 2d);
            }

            /// <summary>
            /// 样条在参数t处切向量的模长
            /// </summary>
            internal static double SpeedAt(double t, double[,] controls, double tension)
            {
                double sum = 0d;
                // controls must be 4 × 3 (12 entries), otherwise the speed is 0. Each axis uses
                // the same derivative as SplineDerivative, and the result is their Euclidean norm.
                if (controls.Length != 12)
                {
                    return 0d;
                }
                for (int axis = 0; axis < 3; axis++)
                {
                    double derivative = controls[0, axis] * (4d * tension * t - 3d * tension * t * t - tension)
                        + controls[1, axis] * (3d * (2d - tension) * t * t + 2d * (tension - 3d) * t)
                        + controls[2, axis] * (3d * (tension - 2d) * t * t + 2d * (3d - 2d * tension) * t + tension)
                        + controls[3, axis] * (3d * tension * t * t - 2d * tension * t);
                    sum += Math.Pow(derivative, 2d);
                }
                return Math.Sqrt(sum);
            }

            /// <summary>
            /// 5点高斯-勒让德积分求参数区间[from, to]上的弧长
            /// </summary>
            internal static double IntegrateLength(double from, double to, double[,] controls, double tension)
            {
                // Maps each node from [-1, 1] onto [from, to] through the midpoint and half-width.
                // The weights sum to 2, so a constant speed s integrates to exactly s·(to − from).
                double[] weights = new double[] { 0.5688888888888889, 0.4786286704993665, 0.4786286704993665, 0.236926885061891, 0.236926885061891 };
                double[] nodes = new double[] { 0d, -0.5384693101056831, 0.5384693101056831, -0.906179845938664, 0.906179845938664 };
                double length = 0d;
                for (int i = 0; i < 5; i++)
                {
                    length += 0.5 * (to - from) * weights[i] * SpeedAt(0.5 * (to - from) * nodes[i] + (to + from) / 2d, controls, tension);
                }
                return length;
            }

            /// <summary>
            /// 牛顿迭代求弧长对应的样条参数，不收敛时返回int.MinValue
            /// </summary>
            internal static double SolveParameterNewton(double from, double to, double length, double tolerance, double[,] controls, double tension)
            {
                // The start guess assumes uniform speed, so a target of 3 in a segment of length 5
                // starts at 0.6. Each step subtracts the length error divided by the speed. The
                // iteration stops when a step is below tolerance and returns int.MinValue after
                // 100 steps; `to` is used only for the start guess.
                double t = length / IntegrateLength(from, to, controls, tension);
                for (int i = 0; i < 100; i++)
                {
                    double previous = t;
                    t -= (IntegrateLength(from, t, controls, tension) - length) / SpeedAt(t, controls, tension);
                    if (Math.Abs(t - previous) < tolerance)
                    {
                        return t;
                    }
                }
                return int.MinValue;
            }

            /// <summary>
            /// 二分法求弧长对应的样条参数
            /// </summary>
            internal static double SolveParameterBisection(double from, double to, double length, double tolerance, double[,] controls, double tension)
            {
                // Halves the interval, returning the middle when its arc length is within
                // tolerance. The sign test keeps the half whose ends bracket the target. A
                // collapsed interval returns int.MinValue, and 100 steps without success return 0.
                double low = from;
                double high = to;
                for (int i = 0; i < 100; i++)
                {
                    double middle = (low + high) / 2d;
                    if (Math.Abs(IntegrateLength(from, middle, controls, tension) - length) <= tolerance)
                    {
                        return middle;
                    }
                    if (low >= high)
                    {
                        return int.MinValue;
                    }
                    if ((IntegrateLength(from, low, controls, tension) - length) * (IntegrateLength(from, middle, controls, tension) - length) <= 0d)
                    {
                        high = middle;
                    }
                    else
                    {
                        low = middle;
                    }
                }
                return 0d;
            }
        }
        /// <summary>
        /// The aliases share values with the first five names, so a switch cannot tell them apart;
        /// for example, PlaneCross equals SquareBack.
        /// </summary>
        public enum BacktrackType
        {
            Normal,
            Back,
            SquareBack,
            Forward,
            SquareForward,
            None = Normal, BackCross = Back, PlaneCross = SquareBack, BackForward = Forward, PlaneForward = SquareForward
        }
        /// <summary>
        /// With three distinct poses, Border treats all three as points on the circle, while Center
        /// treats the third pose as the circle's center.
        /// </summary>
        public enum CircleType
        {
            Border,
            Center
        }
        /// <summary>
        /// A reference-type quaternion whose w, x, y, z fields are mirrored by the imaginary array.
        /// Operators always create new instances. Static state holds the Squad control points.
        /// </summary>
        internal class Quaternion
        {
            private static readonly VectorBuilder<double> vectorBuilder = Vector<double>.Build;

            /// <summary>
            /// This tolerance governs the W snap, approximate equality, the Dot snap to ±1, and
            /// Slerp's near-equality test.
            /// </summary>
            private static readonly double tolerance = 1E-05;

            double w;
            double x;
            double y;
            double z;
            /// <summary>
            /// Kept in step with x, y, z by the X, Y, Z and Imaginary setters and by each
            /// constructor.
            /// </summary>
            double[] imaginary;

            static Quaternion identity = new Quaternion(1, 0, 0, 0);

            /// <summary>
            /// Shared by all instances and replaced wholesale by ComputeControlPoints. Squad and
            /// SquadSequence index it in step with the orientation array, so it must come from that
            /// same array.
            /// </summary>
            static List<Quaternion> controlPoints = new List<Quaternion>();

            public double W
            {
                get
                {
                    return this.w;
                }
                set
                {
                    // Values within 1e-5 of 1 are snapped to exactly 1, so 0.999995 becomes 1. The
                    // (w, x, y, z) constructor writes the field directly and skips this snap.
                    if (Math.Abs(value - 1) < tolerance)
                    {
                        this.w = 1;
                        return;
                    }
                    this.w = value;
                }
            }

            public double X
            {
                get
                {
                    return this.x;
                }
                set
                {
                    this.x = value;
                        // Also writes the mirror array, which therefore must already exist; every
                        // constructor allocates it before any setter runs.
                        this.imaginary[0] = value;
                }
            }

            public double Y
            {
                get
                {
                    return this.y;
                }
                set
                {
                    this.y = value;
                        this.imaginary[1] = value;
                }
            }

            public double Z
            {
                get
                {
                    return this.z;
                }
                set
                {
                    this.z = value;
                        this.imaginary[2] = value;
                }
            }

            public double[] Imaginary
            {
                get
                {
                    return this.imaginary;
                }
                set
                {
                    // Stores the given array itself and copies x, y, z once, so later edits to
                    // that array change Imaginary but not X, Y, Z.
                    this.imaginary = value;
                    this.x = value[0];
                    this.y = value[1];
                    this.z = value[2];
                }
            }

            public Vector<double> Axis
            {
                get
                {
                    // The axis is the imaginary part divided by sin(Angle/2); below 1e-5 half the
                    // angle replaces its sine. The setter discards its value.
                    if (Angle < 1E-05)
                    {
                        return vectorBuilder.DenseOfArray(imaginary) / (Angle / 2);
                    }
                    return vectorBuilder.DenseOfArray(imaginary) / Math.Sin(Angle / 2);
                }
                set
                {
                }
            }

            /// <summary>
            /// 返回弧度制
            /// </summary>
            public double Angle
            {
                get
                {
                    // Recomputed from W on every read, in radians; for example W ≈ 0.7071 gives
                    // about π/2. The setter ignores assignments, so the Angle and Axis assignments
                    // in the constructors have no effect.
                    return Math.Acos(W) * 2;
                }
                set
                {
                }
            }

            public Quaternion()
            {
                // Produces the all-zero quaternion, not the identity; its Angle reads as π.
                this.imaginary = new double[3];
                this.W = 0;
                this.X = 0;
                this.Y = 0;
                this.Z = 0;
                this.Imaginary = new double[3];
                this.Angle = 0;
                this.Axis = vectorBuilder.Dense(3);
            }

            public Quaternion(double w, double x, double y, double z)
            {
                // Stores the components as given, without normalizing.
                this.imaginary = new double[3];
                this.x = x;
                this.y = y;
                this.z = z;
                this.w = w;
                this.imaginary = new double[] { x, y, z };
                this.Angle = Math.Acos(w) * 2;
                if (this.Angle < tolerance)
                {
                    this.Axis = vectorBuilder.DenseOfArray(imaginary) / (Angle / 2);
                }
                else
                {
                    this.Axis = vectorBuilder.DenseOfArray(imaginary) / Math.Sin(Angle / 2);
                }

            }

            /// <summary>
            /// 由绕轴旋转的角度（度）构造四元数
            /// </summary>
            public Quaternion(double angle, double[] axis)
            {
                this.imaginary = new double[3];
                // The axis is normalized first, so any nonzero length works, and the angle is
                // converted from degrees. For example, 90° about (0, 0, 2) gives (0.7071, 0, 0,
                // 0.7071).
                axis = vectorBuilder.DenseOfArray(axis).Normalize(2).ToArray();
                angle = angle * Math.PI / 180;
                this.w = Math.Cos(angle / 2);
                this.x = axis[0] * Math.Sin(angle / 2);
                this.y = axis[1] * Math.Sin(angle / 2);
                this.z = axis[2] * Math.Sin(angle / 2);
                this.imaginary = new double[]
                {
                    this.x,
                    this.y,
                    this.z
                };
                this.Angle = angle;
                this.Axis = vectorBuilder.DenseOfArray(axis);
            }

            public double Norm()
            {
                // The Euclidean length of all four components; unit quaternions give 1.
                return Math.Sqrt(Math.Pow(this.W, 2) + Math.Pow(this.X, 2) + Math.Pow(this.Y, 2) + Math.Pow(this.Z, 2));
            }


            public Quaternion Normalize()
            {
                // The zero quaternion throws DivideByZeroException through operator /.
                return this / this.Norm();
            }


            public Quaternion Conjugate()
            {
                // Negating the imaginary part gives the reverse rotation for unit quaternions.
                return new Quaternion(W, 0 - X, 0 - Y, 0 - Z);
            }


            public Quaternion Inverse()
            {
                // Divides the conjugate by the norm; for a unit quaternion the norm is 1, so the
                // result is the conjugate.
                return this.Conjugate() / this.Norm();
            }


            /// <summary>
            /// The angle used here is Angle, already in radians.
            /// </summary>
            public Quaternion Log()
            {
                // Returns the unit axis as a pure quaternion, scaled by (Angle/2)/sin(Angle/2)
                // unless the angle is under tolerance. A zero imaginary part makes Normalize
                // throw, which ComputeControlPoints avoids by testing for the identity first.
                Quaternion result = new Quaternion(0, this.X, this.Y, this.Z);
                result = result.Normalize();
                double angle = this.Angle;
                if (angle < tolerance)
                {
                    return result;
                }
                return result * (angle / 2) / Math.Sin(angle / 2);
            }


            public Quaternion Exp()
            {
                // Only pure quaternions (W exactly 0) are transformed; any other input returns an
                // unchanged copy. For pure input, angle is Angle·π/180, W becomes cos(angle/2),
                // the imaginary part is rescaled by sin(angle/2)/(angle/2), and the result is
                // normalized.
                Quaternion result = new Quaternion(this.W, this.X, this.Y, this.Z);
                if (this.W != 0)
                {
                    return result;
                }
                double angle = this.Angle * Math.PI / 180;
                result.W = Math.Cos(angle / 2);
                Vector<double> axis = vectorBuilder.DenseOfArray(Imaginary) / (angle / 2);
                if (angle < tolerance)
                {
                    result.Imaginary = (axis * (angle / 2)).ToArray();
                }
                else
                {
                    result.Imaginary = (axis * Math.Sin(angle / 2)).ToArray();
                }
                return result.Normalize();
            }


            public Quaternion FromVector(double[] reqw)
            {
                // Wraps three numbers as a pure quaternion; the instance it is called on is not
                // read.
                return new Quaternion(0, reqw[0], reqw[1], reqw[2]);
            }

            /// <summary>
            ///  
            /// </summary>
            /// <param name="first_point">The interpolation's start point Quaternion</param>
            /// <param name="last_point">The interpolation's end point Quaternion</param>
            /// <param name="n">The Interpolation Number</param>
            /// <returns></returns>
            public static List<Quaternion> LerpSequence(Quaternion first_point, Quaternion last_point, int n)
            {
                List<Quaternion> list = new List<Quaternion>();

                // Produces n samples at t = i/n for i from 0 to n − 1, excluding the end point and
                // without normalizing. n = 4 gives t = 0, 0.25, 0.5 and 0.75, and n ≤ 0 gives an
                // empty list.
                for (int i = 0; i < n; i++)
                {
                    double t = i / (double)n;

                   Quaternion q = (1.0 - t) * first_point + t * last_point;
                    list.Add(q);
                }

                return list;
            }


            public static List<Quaternion> NlerpSequence(Quaternion first_point, Quaternion last_point, int n)
            {
                List<Quaternion> list = new List<Quaternion>();

                for (int i = 0; i < n; i++)
                {
                    double t = i * 1.0 / (double)n;

                   Quaternion q = (1.0 - t) * first_point + t * last_point;
                    // Uses the same t values as LerpSequence, but each sample is normalized back
                    // to unit length.
                    list.Add(q.Normalize());
                }

                return list;
            }


            public static List<Quaternion> SlerpSequence(Quaternion first_point, Quaternion last_point, int n)
            {
                List<Quaternion> list = new List<Quaternion>();
                // last_point is negated when needed so the interpolation takes the shorter arc.
                // Nearly equal inputs fall back to NlerpSequence, which gives n items without the
                // end point. Otherwise there are n items plus the possibly negated last_point, so
                // n = 4 yields 5.
                double angle = Math.Acos(Dot(first_point, last_point));
                if (Dot(first_point, last_point) < 0.0)
                {
                    last_point *= -1;
                    angle = Math.Acos(Dot(first_point, last_point));
                }
                if (angle < 1E-05)
                {
                    return NlerpSequence(first_point, last_point, n);
                }
                for (int i = 0; i < n; i++)
                {
                    double t = i * 1.0 / (double)n;
                    double firstWeight = Math.Sin((1.0 - t) * angle);
                    double lastWeight = Math.Sin(t * angle);

                   Quaternion item = (firstWeight * first_point + lastWeight * last_point) / Math.Sin(angle);
                    list.Add(item);
                }
                list.Add(last_point);
                return list;
            }

            public static Quaternion Slerp(Quaternion first_point, Quaternion last_point, double percentage)
            {
                // Nearly equal inputs return first_point. Negating last_point when the dot product
                // is negative picks the shorter arc, and because Dot snaps to ±1, q and −q give
                // angle 0. Percentages outside [0, 1] extrapolate; GetLinePoint and GetArcPoints
                // rely on this. From the identity to 90° about Z, the angle is π/4, and 0.5
                // weights both by sin(π/8)/sin(π/4) ≈ 0.5412, giving 45°.
                if ((first_point - last_point).Norm() < tolerance)
                {
                    return first_point;
                }
                if (Dot(first_point, last_point) < 0.0)
                {
                    last_point *= -1;
                }
                double angle = Math.Acos(Dot(first_point, last_point));
                if (angle == 0.0)
                {
                    return first_point;
                }
                double firstWeight = Math.Sin((1.0 - percentage) * angle);
                double lastWeight = Math.Sin(percentage * angle);
                return (firstWeight * first_point + lastWeight * last_point) / Math.Sin(angle);
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="points">Contains the angle of the control points</param>
            /// <param name="weights">How long is it between the angle to be interpolated</param>
            /// <returns></returns>
            public static List<Quaternion> SquadSequence(Quaternion[] points, int[] weights)
            {
                List<Quaternion> list = new List<Quaternion>();
                // Segment i is sampled weights[i] times at t = j/weights[i], and the last point is
                // appended once, so three points with weights {2, 2} give 5 quaternions. Control
                // points are indexed like points, so points must be the array given to
                // ComputeControlPoints.
                for (int i = 0; i < points.Length - 1; i++)
                {
                    Quaternion from = points[i].Normalize();
                    Quaternion to = points[i + 1].Normalize();
                    Quaternion after = controlPoints[i];
                    Quaternion then = controlPoints[i + 1];
                    for (int j = 0; j < weights[i]; j++)
                    {
                        double t = j * 1.0 / (double)weights[i];
                       Quaternion value = Quaternion.Slerp(from, to, t);
                       Quaternion value2 = Quaternion.Slerp(after, then, t);
                       // The blend weight 2t(1 − t) is 0 at both ends and 0.5 in the middle, so
                       // the control points only bend the curve between key orientations.
                       Quaternion quaternion = Quaternion.Slerp(value, value2, 2 * t * (1.0 - t));
                        list.Add(quaternion.Normalize());
                    }
                }
                list.Add(points[points.Length - 1]);
                return list;
            }

            public static Quaternion Squad(Quaternion[] points, int rotate_point, double percentage)
            {
                if (percentage == 0.0)
                {
                    return points[0];
                }
                // Negates elements of the passed array in place (by replacing them) so each
                // neighbour pair has a non-negative dot product. The stored control points are not
                // flipped.
                for (int i = 1; i < points.Length; i++)
                {
                    if (Dot(points[i - 1], points[i]) < 0.0)
                    {
                        points[i] *= -1;
                    }
                }
                Quaternion from = points[rotate_point].Normalize();
               Quaternion to = points[rotate_point + 1].Normalize();
                Quaternion after = controlPoints[rotate_point];
                Quaternion then = controlPoints[rotate_point + 1];
                // Slerp between the key pair and between their control points, then blends the two
                // by 2t(1 − t); at percentage 0.5 the blend is halfway.
                Quaternion outer = Quaternion.Slerp(from, to, percentage);
                Quaternion inner = Quaternion.Slerp(after, then, percentage);
                return Quaternion.Slerp(outer, inner, 2 * percentage * (1.0 - percentage));
            }

            /// <summary>
            /// 计算Squad插值所需的中间控制四元数
            /// </summary>
            public static void ComputeControlPoints(Quaternion[] poss)
            {
               // Computes each inner control point as s_i = q_i·exp(−(log(q_i*·q_{i−1}) +
               // log(q_i*·q_{i+1}))/4); the first and last simply copy their key orientation.
               Quaternion[] array = new Quaternion[poss.Length];
                for (int i = 0; i < poss.Length; i++)
                {
                    if (i == 0)
                    {
                        array[0] = poss[0];
                    }
                    else if (i == poss.Length - 1)
                    {
                        array[i] = poss[poss.Length - 1];
                    }
                    else
                    {
                        Quaternion previous = poss[i - 1];
                        Quaternion current = poss[i];
                        Quaternion next = poss[i + 1];
                       Quaternion conjugate = current.Conjugate();
                        // When a neighbour equals the current orientation within tolerance, the
                        // relative rotation is the identity and Log would throw on its zero
                        // imaginary part, so the previous orientation is used instead.
                        if (Multiply(conjugate, previous) == identity || Multiply(conjugate, next) == identity)
                        {
                            array[i] = previous;
                        }
                        else
                        {
                           Quaternion previousLog = Multiply(conjugate, previous).Log();
                           Quaternion nextLog = Multiply(conjugate, next).Log();
                            array[i] = Multiply(current, ((previousLog + nextLog) / -4).Exp()).Normalize();
                        }
                    }
                }
                // Replaces the shared list, discarding control points from any earlier path.
                controlPoints = array.ToList();
            }

            public static Quaternion operator +(Quaternion first_point, Quaternion last_point)
            {
                // Adds component by component without normalizing; Slerp's weighted sums depend on
                // this.
                return new Quaternion(first_point.W + last_point.W, first_point.X + last_point.X, first_point.Y + last_point.Y, first_point.Z + last_point.Z);
            }

            public static Quaternion operator -(Quaternion first_point, Quaternion last_point)
            {
                return new Quaternion(first_point.W - last_point.W, first_point.X - last_point.X, first_point.Y - last_point.Y, first_point.Z - last_point.Z);
            }

            public static Quaternion operator *(Quaternion first_point, Quaternion last_point)
            {
               Quaternion result = new Quaternion();
                Vector<double> first = vectorBuilder.DenseOfArray(first_point.Imaginary);
                Vector<double> last = vectorBuilder.DenseOfArray(last_point.Imaginary);
                // Hamilton product: w = w1w2 − v1·v2 and v = w1v2 + w2v1 + v1 × v2. It is not
                // commutative; for example i·j gives (0, 0, 0, 1) = k. The W setter snaps results
                // near 1.
                result.W = first_point.W * last_point.W - first * last;
                result.Imaginary = (first_point.W * last + last_point.W * first + Cross(first, last, 3)).ToArray();
                return result;
            }

            public static Quaternion operator *(double scalar, Quaternion r)
            {
                return new Quaternion(r.W * scalar, r.X * scalar, r.Y * scalar, r.Z * scalar);
            }

            public static Quaternion operator *(Quaternion multiply_point, double scalar)
            {
                return new Quaternion(multiply_point.W * scalar, multiply_point.X * scalar, multiply_point.Y * scalar, multiply_point.Z * scalar);
            }

            public static Quaternion operator /(Quaternion r, double value)
            {
                // A divisor of exactly zero throws DivideByZeroException; otherwise each component
                // is divided.
                if (value != 0)
                {
                    return new Quaternion(r.W / value, r.X / value, r.Y / value, r.Z / value);
                }
                throw new DivideByZeroException();
            }

            public static bool operator ==(Quaternion first_point, Quaternion last_point)
            {
                // Equal when every component differs by less than 1e-5. q and −q are unequal,
                // although they describe the same rotation.
                return first_point.ApproximatelyEquals(last_point);
            }

            public static bool operator !=(Quaternion first_point, Quaternion last_point)
            {
                return !first_point.ApproximatelyEquals(last_point);
            }

            public static bool operator ==(Quaternion first_point, object last_point)
            {
                // Uses Equals, which requires the exact Quaternion type before the approximate
                // comparison.
                return first_point.Equals(last_point);
            }

            public static bool operator !=(Quaternion first_point, object last_point)
            {
                return !first_point.Equals(last_point);
            }


            public static Quaternion Multiply(Quaternion first_point, Quaternion last_point)
            {
                // Computes the same Hamilton product as operator *, with the same argument order.
                Quaternion result = new Quaternion();
                Vector<double> first = vectorBuilder.DenseOfArray(first_point.Imaginary);
                Vector<double> last = vectorBuilder.DenseOfArray(last_point.Imaginary);
                result.W = first_point.W * last_point.W - first * last;
                result.Imaginary = (first_point.W * last + last_point.W * first + Cross(first, last, 3)).ToArray();
                return result;
            }

            public static double Dot(Quaternion first_point, Quaternion last_point)
            {
                // The four-dimensional dot product, snapped to ±1 within tolerance so that Acos
                // stays defined when rounding gives values such as 1.000003.
                double dot = first_point.W * last_point.W + first_point.X * last_point.X + first_point.Y * last_point.Y + first_point.Z * last_point.Z;
                if (Math.Abs(dot - 1) < tolerance)
                {
                    dot = 1;
                }
                if (Math.Abs(dot + 1) < tolerance)
                {
                    dot = -1;
                }
                return dot;
            }


            internal static Vector<double> Cross(Vector<double> first, Vector<double> last, int dim = 3)
            {
                // The same component formulas as SplinePath.Cross.
                Vector<double> vector = vectorBuilder.Dense(dim);
                vector[0] = first[1] * last[2] - first[2] * last[1];
                vector[1] = last[0] * first[2] - last[2] * first[0];
                vector[2] = first[0] * last[1] - first[1] * last[0];
                return vector;
            }

            public override string ToString()
            {
                // Joins W, X, Y, Z with commas, using default double formatting.
                return this.W.ToString() + "," + this.X.ToString() + "," + this.Y.ToString() + "," + this.Z.ToString();
            }

            public bool ApproximatelyEquals(Quaternion obj)
            {
                // Every component must differ by strictly less than 1e-5.
                return Math.Abs(this.W - obj.W) < tolerance && Math.Abs(this.X - obj.X) < tolerance && Math.Abs(this.Y - obj.Y) < tolerance && Math.Abs(this.Z - obj.Z) < tolerance;
            }

            public override bool Equals(object obj)
            {
                return obj.GetType() == typeof(Quaternion) && this.ApproximatelyEquals((Quaternion)obj);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }
}
