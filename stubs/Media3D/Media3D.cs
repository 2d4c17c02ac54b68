// Stand-in for System.Windows.Media.Media3D of WPF (PresentationCore.dll), which Mono lacks: Vector3D, Point3D,
// Quaternion and Matrix3D with only the members that the built code calls (the rotation helpers in
// 002 cc_batch, 003 jalradex and 007 peldabex), doing the real math.
// WPF's conventions kept here: a vector is a row vector multiplied from the left (v * M), the offsets stand in
// the fourth row, Rotate appends (the rotation acts after the matrix: M = M * R), angles are in degrees and
// rotate counter-clockwise about the axis (right-handed), and a Matrix3D never set is the identity.
using System;

namespace System.Windows.Media.Media3D
{
    public struct Vector3D
    {
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public struct Point3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public struct Quaternion
    {
        internal readonly double x, y, z, w;

        /// <summary>The rotation by angleInDegrees about axisOfRotation (any length but zero).</summary>
        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            var v = axisOfRotation;
            double length = Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
            if (length == 0)
                throw new InvalidOperationException("The axis of rotation has length zero.");
            double half = angleInDegrees * Math.PI / 360, s = Math.Sin(half) / length;
            x = v.X * s; y = v.Y * s; z = v.Z * s; w = Math.Cos(half);
        }
    }

    public struct Matrix3D
    {
        // set: false while the matrix was never written, then it is the identity (the diagonal fields read 1).
        private bool set;
        private double m11, m12, m13, m14, m21, m22, m23, m24, m31, m32, m33, m34, offsetX, offsetY, offsetZ, m44;

        public Matrix3D(double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34, double offsetX, double offsetY, double offsetZ, double m44)
        {
            set = true;
            this.m11 = m11; this.m12 = m12; this.m13 = m13; this.m14 = m14;
            this.m21 = m21; this.m22 = m22; this.m23 = m23; this.m24 = m24;
            this.m31 = m31; this.m32 = m32; this.m33 = m33; this.m34 = m34;
            this.offsetX = offsetX; this.offsetY = offsetY; this.offsetZ = offsetZ; this.m44 = m44;
        }

        private void Set()
        {
            if (!set) { set = true; m11 = m22 = m33 = m44 = 1; }
        }

        public double M11 { get => set ? m11 : 1; set { Set(); m11 = value; } }
        public double M12 { get => m12; set { Set(); m12 = value; } }
        public double M13 { get => m13; set { Set(); m13 = value; } }
        public double M14 { get => m14; set { Set(); m14 = value; } }
        public double M21 { get => m21; set { Set(); m21 = value; } }
        public double M22 { get => set ? m22 : 1; set { Set(); m22 = value; } }
        public double M23 { get => m23; set { Set(); m23 = value; } }
        public double M24 { get => m24; set { Set(); m24 = value; } }
        public double M31 { get => m31; set { Set(); m31 = value; } }
        public double M32 { get => m32; set { Set(); m32 = value; } }
        public double M33 { get => set ? m33 : 1; set { Set(); m33 = value; } }
        public double M34 { get => m34; set { Set(); m34 = value; } }
        public double OffsetX { get => offsetX; set { Set(); offsetX = value; } }
        public double OffsetY { get => offsetY; set { Set(); offsetY = value; } }
        public double OffsetZ { get => offsetZ; set { Set(); offsetZ = value; } }
        public double M44 { get => set ? m44 : 1; set { Set(); m44 = value; } }

        /// <summary>Appends the rotation: this = this * R, R the 3x3 rotation of the quaternion (row-vector form).</summary>
        public void Rotate(Quaternion quaternion)
        {
            Set();
            double x = quaternion.x, y = quaternion.y, z = quaternion.z, w = quaternion.w;
            double r11 = 1 - 2 * (y * y + z * z), r12 = 2 * (x * y + z * w), r13 = 2 * (x * z - y * w);
            double r21 = 2 * (x * y - z * w), r22 = 1 - 2 * (x * x + z * z), r23 = 2 * (y * z + x * w);
            double r31 = 2 * (x * z + y * w), r32 = 2 * (y * z - x * w), r33 = 1 - 2 * (x * x + y * y);
            // R leaves the fourth column alone: each row's first three terms are multiplied by R.
            void Row(ref double a, ref double b, ref double c)
            {
                double a0 = a, b0 = b;
                a = a0 * r11 + b0 * r21 + c * r31;
                b = a0 * r12 + b0 * r22 + c * r32;
                c = a0 * r13 + b0 * r23 + c * r33;
            }
            Row(ref m11, ref m12, ref m13);
            Row(ref m21, ref m22, ref m23);
            Row(ref m31, ref m32, ref m33);
            Row(ref offsetX, ref offsetY, ref offsetZ);
        }

        /// <summary>v * M for a direction: the offsets and the fourth column do not apply.</summary>
        public Vector3D Transform(Vector3D vector)
        {
            double x = vector.X, y = vector.Y, z = vector.Z;
            return new Vector3D(x * M11 + y * M21 + z * M31, x * M12 + y * M22 + z * M32, x * M13 + y * M23 + z * M33);
        }
    }
}
