/*
 * Computes circular-arc geometry for dispensing paths: the circle through three points, the angle,
 * length and turn direction of the arc through them, and points a given distance along an arc.
 * CalculateCircleProperties chains GetCenterOfCircle (guarded by ArePointsCollinear),
 * AngleBetweenVectors and IsPointsArcDirectionClockwise. CalculatePointOnArc builds an axis-angle
 * quaternion with CreateFromAxisAngle and applies it with Transform. The methods share no mutable
 * state, and several have overloads for WPF Media3D doubles and SharpDX floats.
 */
using System;
using System.Windows.Media.Media3D;

namespace IxroNix.Dispensing.Main
{
    public static class Circle
    {
        // 預設向量
        public static readonly Vector3D UnitX = new Vector3D(1, 0, 0);
        public static readonly Vector3D UnitY = new Vector3D(0, 1, 0);
        public static readonly Vector3D UnitZ = new Vector3D(0, 0, 1);

        // 叉積實作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Cross(ref Vector3D left, ref Vector3D right, out Vector3D result)
        {
            // Right-handed cross product: UnitX × UnitY gives UnitZ, and swapping the arguments
            // negates the result.
            result = new Vector3D(
                left.Y * right.Z - left.Z * right.Y,
                left.Z * right.X - left.X * right.Z,
                left.X * right.Y - left.Y * right.X
            );
        }

        // 叉積實作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Vector3D Cross(Vector3D left, Vector3D right)
        {
            // Vector3D is a struct, so left and right are copies of the caller's values, and
            // passing them by ref cannot change the caller's vectors.
            Cross(ref left, ref right, out Vector3D result);
            return result;
        }

        // 四元數旋轉實作
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Vector3D Transform(Vector3D value, Quaternion rotation)
        {
            // Applies the rotation matrix built from the quaternion's doubled components to value;
            // the matrix is a pure rotation only for a unit-length quaternion, which
            // CreateFromAxisAngle produces when given a unit axis.
            double x2 = rotation.X + rotation.X;
            double y2 = rotation.Y + rotation.Y;
            double z2 = rotation.Z + rotation.Z;

            double wx2 = rotation.W * x2;
            double wy2 = rotation.W * y2;
            double wz2 = rotation.W * z2;
            double xx2 = rotation.X * x2;
            double xy2 = rotation.X * y2;
            double xz2 = rotation.X * z2;
            double yy2 = rotation.Y * y2;
            double yz2 = rotation.Y * z2;
            double zz2 = rotation.Z * z2;

            // Example: a quarter-turn about +Z (Z = W ≈ 0.7071) gives zz2 = 1 and wz2 = 1, so (1,
            // 0, 0) maps to (0, 1, 0).
            return new Vector3D(
                value.X * (1.0 - yy2 - zz2) + value.Y * (xy2 - wz2) + value.Z * (xz2 + wy2),
                value.X * (xy2 + wz2) + value.Y * (1.0 - xx2 - zz2) + value.Z * (yz2 - wx2),
                value.X * (xz2 - wy2) + value.Y * (yz2 + wx2) + value.Z * (1.0 - xx2 - yy2)
            );
        }

        // CreateFromAxisAngle 實作
        // 參數 angle 單位為 "弧度"
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Quaternion CreateFromAxisAngle(Vector3D axis, double angle)
        {
            // Half-angle form: the vector part is axis·sin(angle/2) and W is cos(angle/2). The
            // axis is not normalized here, so callers must pass a unit axis.
            double halfAngle = angle * 0.5;
            double s = Math.Sin(halfAngle);
            double c = Math.Cos(halfAngle);

            Quaternion result = new Quaternion
            {
                X = axis.X * s,
                Y = axis.Y * s,
                Z = axis.Z * s,
                W = c
            };
            return result;
        }

        // 計算圓弧上的指定距離的點
        // startPoint       : 弧段起始點
        // centerPoint      : 圓中心點 
        // radius           : 圓半徑
        // IsClockwise      : 是否為順時針
        // pointDistance    : 計算距離
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Vector3D CalculatePointOnArc(Vector3D startPoint, Vector3D centerPoint, double radius, bool IsClockwise, double pointDistance)
        {
            // Only the direction from the centre to the start is kept; the radius argument alone
            // sets the result's distance from the centre.
            Vector3D radiusVector = startPoint - centerPoint;
            radiusVector.Normalize();
            // 1. 找一個垂直於 radiusVector 的向量作為旋轉軸
            var axis = Math.Abs(radiusVector.X) > Math.Abs(radiusVector.Y)
                ? (radiusVector.X < 0 ? Cross(-UnitY, radiusVector) : Cross(UnitY, radiusVector))
                : (radiusVector.Y < 0 ? Cross(-UnitX, radiusVector) : Cross(UnitX, radiusVector));

            // The axis above is radiusVector crossed with ±UnitY when X dominates, else with
            // ±UnitX, so it is perpendicular to radiusVector. For an XY-plane vector (a, b, 0) it
            // comes out as (0, 0, -|a|) or (0, 0, |b|). A near-zero axis is replaced by UnitZ ×
            // radiusVector.
            if (axis.LengthSquared < 1e-7)
                axis = Cross(UnitZ, radiusVector);

            axis.Normalize();

            // Arc length to radians: a pointDistance of 5 on radius 10 gives 0.5 rad.
            double angle = pointDistance / radius;

            // Negates the angle when the axis points mostly along a negative coordinate axis, so
            // for XY-plane arcs the (0, 0, -1) and (0, 0, 1) cases both turn by +angle about +Z
            // before the direction check.
            if ((Math.Abs(axis.X) > 0.9f && axis.X < 0)
                || (Math.Abs(axis.Y) > 0.9f && axis.Y < 0)
                || (Math.Abs(axis.Z) > 0.9f && axis.Z < 0))
                angle = -angle;

            // 2. 如果要逆時針，把角度翻轉
            if (!IsClockwise)
                angle = -angle;

            // 3. 建立旋轉四元數
            var q = CreateFromAxisAngle(new Vector3D(axis.X, axis.Y, axis.Z), angle);

            // 4. 用四元數旋轉 radiusVector, 再乘半徑並加回中心點
            var rotated = Transform(new Vector3D(radiusVector.X, radiusVector.Y, radiusVector.Z), q);
            var tempVec = new Vector3D(rotated.X, rotated.Y, rotated.Z);
            // Example: start (1, 0, 0) relative to the centre, radius 1, distance π/2, IsClockwise
            // true: the axis is (0, 0, -1) and the angle is −π/2, so rotated is (0, 1, 0), a
            // quarter-turn toward +Y.
            var point = centerPoint + (tempVec * radius);

            return point;
        }

        // 計算圓弧上的指定距離的點
        // startPoint       : 弧段起始點
        // centerPoint      : 圓中心點 
        // radius           : 圓半徑
        // IsClockwise      : 是否為順時針
        // pointDistance    : 計算距離
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static SharpDX.Vector3 CalculatePointOnArc(SharpDX.Vector3 startPoint, SharpDX.Vector3 centerPoint, double radius, bool IsClockwise, double pointDistance)
        {
            // Float counterpart of the Media3D overload, with the same axis choice and sign rules.
            // The rotation uses System.Numerics, and the angle and radius are narrowed to float.
            SharpDX.Vector3 radiusVector = startPoint - centerPoint;
            radiusVector.Normalize();
            // 1. 找一個垂直於 radiusVector 的向量作為旋轉軸
            var axis = Math.Abs(radiusVector.X) > Math.Abs(radiusVector.Y)
                ? (radiusVector.X < 0 ? SharpDX.Vector3.Cross(-SharpDX.Vector3.UnitY, radiusVector) : SharpDX.Vector3.Cross(SharpDX.Vector3.UnitY, radiusVector))
                : (radiusVector.Y < 0 ? SharpDX.Vector3.Cross(-SharpDX.Vector3.UnitX, radiusVector) : SharpDX.Vector3.Cross(SharpDX.Vector3.UnitX, radiusVector));

            if (axis.LengthSquared() < 1e-7f)
                axis = SharpDX.Vector3.Cross(SharpDX.Vector3.UnitZ, radiusVector);

            axis.Normalize();

            double angle = pointDistance / radius;

            if ((Math.Abs(axis.X) > 0.9f && axis.X < 0f)
                || (Math.Abs(axis.Y) > 0.9f && axis.Y < 0f)
                || (Math.Abs(axis.Z) > 0.9f && axis.Z < 0f))
                angle = -angle;

            // 2. 如果要逆時針，把角度翻轉
            if (!IsClockwise)
                angle = -angle;

            // 3. 建立旋轉四元數
            var q = System.Numerics.Quaternion.CreateFromAxisAngle(new System.Numerics.Vector3(axis.X, axis.Y, axis.Z), (float)angle);

            // 4. 用四元數旋轉 radiusVector, 再乘半徑並加回中心點
            var rotated = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(radiusVector.X, radiusVector.Y, radiusVector.Z), q);
            var tempVec = new SharpDX.Vector3(rotated.X, rotated.Y, rotated.Z);
            var point = centerPoint + (tempVec * (float)radius);

            return point;
        }


        // 計算半徑、中心點、圓週長及其起終點夾角
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CalculateCircleProperties(Vector3D A, Vector3D B, Vector3D C,
            out double radius, out Vector3D center, out double arcLength, out double totalAngle, out bool IsClockwise)
        {
            // 呼叫之前的方法，取得半徑與中心點
            if (GetCenterOfCircle(A, B, C, out radius, out center))
            {
                // 使用新增的方法計算中間點到兩端點的夾角
                float angleToA = AngleBetweenVectors(A - center, B - center);
                // Each Acos angle lies in 0..π, so adding the A–B and B–C angles lets totalAngle
                // reach up to 2π. For A = (1, 0, 0), B = (0, 1, 0), C = (-1, 0, 0), both are π/2,
                // giving totalAngle π and, with radius 1, arcLength π.
                float angleToC = AngleBetweenVectors(B - center, C - center);

                // 總夾角為兩個夾角相加
                totalAngle = angleToA + angleToC;

                arcLength = totalAngle * radius;

                // For that example this returns true, the value with which CalculatePointOnArc
                // turns from A toward B.
                IsClockwise = IsPointsArcDirectionClockwise(A, B, C);

                return true;
            }

            // 如果中心點無法計算（例如三點共線），則設定週長、角度與方向的預設值
            arcLength = 0;
            totalAngle = 0;
            IsClockwise = false;

            return false;
        }

        // 用於根據三個點計算圓半徑和圓中心
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetCenterOfCircle(Vector3D A, Vector3D B, Vector3D C,
            out double radius, out Vector3D center)
        {
            // MinCross 0 selects the SharpDX IsZero test on the cross product instead of a length
            // tolerance.
            if (ArePointsCollinear(A, B, C, 0))
            {
                radius = 0;
                center = new Vector3D(0, 0, 0);
                return false;
            }

            double x1 = A.X, y1 = A.Y, z1 = A.Z;
            double x2 = B.X, y2 = B.Y, z2 = B.Z;
            double x3 = C.X, y3 = C.Y, z3 = C.Z;

            // a, b, c, d describe the plane through A, B and C as a·x + b·y + c·z + d = 0, where
            // (a, b, c) equals (B − A) × (C − A).
            double a = (y1 * z2 - y2 * z1) - (y1 * z3 - y3 * z1) + (y2 * z3 - y3 * z2);
            double b = -(x1 * z2 - x2 * z1) + (x1 * z3 - x3 * z1) - (x2 * z3 - x3 * z2);
            double c = (x1 * y2 - x2 * y1) - (x1 * y3 - x3 * y1) + (x2 * y3 - x3 * y2);
            double d = -(x1 * y2 * z3 - x1 * y3 * z2 - x2 * y1 * z3 + x2 * y3 * z1 + x3 * y1 * z2 - x3 * y2 * z1);

            // e..h write |P − A|² = |P − B|², the plane of points equidistant from A and B, as e·x
            // + f·y + g·z + h = 0; i..l do the same for A and C.
            double e = 2 * (x2 - x1);
            double f = 2 * (y2 - y1);
            double g = 2 * (z2 - z1);
            double h = x1 * x1 + y1 * y1 + z1 * z1 - x2 * x2 - y2 * y2 - z2 * z2;

            double i = 2 * (x3 - x1);
            double j = 2 * (y3 - y1);
            double k = 2 * (z3 - z1);
            double l = x1 * x1 + y1 * y1 + z1 * z1 - x3 * x3 - y3 * y3 - z3 * z3;

            // Cramer's rule on the three plane equations. The shared denominator is the
            // determinant, which is non-zero for non-collinear points. Example: A = (1, 0, 0), B =
            // (0, 1, 0), C = (-1, 0, 0) give the plane 2z = 0 and centre (0, 0, 0).
            double x = -(b * g * l - b * k * h - f * c * l + f * k * d + j * c * h - j * g * d) / (a * f * k - a * j * g - e * b * k + e * j * c + i * b * g - i * f * c);
            double y = (a * g * l - a * k * h - e * c * l + e * k * d + i * c * h - i * g * d) / (a * f * k - a * j * g - e * b * k + e * j * c + i * b * g - i * f * c);
            double z = -(a * f * l - a * j * h - e * b * l + e * j * d + i * b * h - i * f * d) / (a * f * k - a * j * g - e * b * k + e * j * c + i * b * g - i * f * c);

            center = new Vector3D(x, y, z);
            radius = (A - center).Length;

            return true;
        }

        // 用於根據兩向量計算出夾角(弧度)
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float AngleBetweenVectors(Vector3D v1, Vector3D v2)
        {
            // For a zero-length vector the ratio is 0/0, so the result is NaN; the result is
            // narrowed to float on return.
            double Dot = v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
            double length1 = Math.Sqrt(v1.X * v1.X + v1.Y * v1.Y + v1.Z * v1.Z);
            double length2 = Math.Sqrt(v2.X * v2.X + v2.Y * v2.Y + v2.Z * v2.Z);
            return (float)Math.Acos(Dot / (length1 * length2));
        }

        // 用於判斷三個點是否共線
        // A,B,C    : 要判斷的三個點
        // MinCross : 計算誤差值, 0 為使用 SharpDX
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ArePointsCollinear(Vector3D A, Vector3D B, Vector3D C, double MinCross)
        {
            var v1 = B - A;
            var v2 = C - A;
            // The cross product's length is twice the triangle's area and is zero exactly when the
            // points are collinear.
            var v = Vector3D.CrossProduct(v1, v2);

            // With a positive MinCross that length is compared to the tolerance. For A = (0, 0,
            // 0), B = (1, 0, 0) and C = (2, 0.001, 0) the length is 0.001.
            if (MinCross <= 0)
                return HelixToolkit.Wpf.SharpDX.Media3DExtension.ToVector3(v).IsZero;
            else
                return v.Length < MinCross;
        }

        // 用於判斷三個點是否共線
        // A,B,C    : 要判斷的三個點
        // MinCross : 計算誤差值, 0 為使用 SharpDX
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ArePointsCollinear(IxroNix.Data.Main.BaseStructure.XYZPosition A, IxroNix.Data.Main.BaseStructure.XYZPosition B,
            IxroNix.Data.Main.BaseStructure.XYZPosition C, double MinCross)
        {
            // Converts the positions to Vector3D, then applies the same test as the Vector3D
            // overload.
            Vector3D pointA = new Vector3D(A.X, A.Y, A.Z);
            Vector3D pointB = new Vector3D(B.X, B.Y, B.Z);
            Vector3D pointC = new Vector3D(C.X, C.Y, C.Z);

            var v1 = pointB - pointA;
            var v2 = pointC - pointA;
            var v = Vector3D.CrossProduct(v1, v2);

            if (MinCross <= 0)
                return HelixToolkit.Wpf.SharpDX.Media3DExtension.ToVector3(v).IsZero;
            else
                return v.Length < MinCross;
        }

        // 用於判斷三個點及形成的弧線方向
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsPointsArcDirectionClockwise(Vector3D A, Vector3D B, Vector3D C)
        {
            // Checks the Z component of the turn at B (AB × BC) and at C (BC × CA), so only the XY
            // projection counts, and both must be positive. A = (1, 0, 0), B = (0, 1, 0), C = (-1,
            // 0, 0) gives Z = 2 for both, so the result is true; reversing the order gives false.
            var a = Vector3D.CrossProduct((B - A), (C - B));
            var b = Vector3D.CrossProduct((C - B), (A - C));
            return (a.Z > 0 && b.Z > 0);
        }

        // 使用 SharpDX.Vector3 計算弧長
        // startPoint   : 弧段起始點
        // endPoint     : 弧段結束點
        // centerPoint  : 圓中心點 
        // isClockwise  : 是否為順時針
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CalculateArcLength(SharpDX.Vector3 startPoint, SharpDX.Vector3 endPoint, SharpDX.Vector3 centerPoint, bool isClockwise)
        {
            // 計算半徑
            double radius = SharpDX.Vector3.Distance(centerPoint, startPoint);

            // 計算中心點到起始點及結束點的向量
            var startToCenter = startPoint - centerPoint;
            // The radius is taken from the start point, and the cosine below divides by radius²,
            // so the end must lie at that same distance from the centre.
            var endToCenter = endPoint - centerPoint;

            // 計算角度
            double angle = Math.Acos(SharpDX.Vector3.Dot(startToCenter, endToCenter) / (radius * radius));

            // 根據精度角度要求, 來選擇角度為 順時針 或 逆時針
            if (SharpDX.Vector3.Cross(startToCenter, endToCenter).Z < 0)
            {
                // Acos gives the shorter angle. The Z of the cross product shows which side the
                // end lies on, and when that side disagrees with isClockwise the long way, 2π −
                // angle, is used. Example: start (r, 0, 0), end (0, r, 0) gives Z = r² > 0, so
                // true yields 3π/2·r and false yields π/2·r.
                if (!isClockwise)
                    angle = (2 * Math.PI) - angle;
            }
            else
            {
                // A Z of exactly 0, as for a half circle, also lands in this branch.
                if (isClockwise)
                    angle = (2 * Math.PI) - angle;
            }

            // 計算弧長
            double arcLength = radius * angle;

            return arcLength;
        }
    }
}
