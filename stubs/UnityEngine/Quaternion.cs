// Stand-in for Unity's Quaternion (not Unity): only rotation about z is modelled.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Angles come from z and w alone, so any x or y given to the constructor is kept but ignored
    /// by eulerAngles and both * operators, unlike Unity's full 3D rotation.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        float Z => (float)Math.Atan2(z, w) * 2 * Mathf.Rad2Deg;
        public Vector3 eulerAngles { get => new Vector3(0, 0, Mathf.Repeat(Z, 360)); set => this = Euler(value); }

        // x and y are ignored: the 2D stand-in only turns about z.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = z * Mathf.Deg2Rad / 2;
            return new Quaternion(0, 0, (float)Math.Sin(h), (float)Math.Cos(h));
        }
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.Z + b.Z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.Z * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
        public static bool operator ==(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object o) => o is Quaternion q && q.x == x && q.y == y && q.z == z && q.w == w;
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
        public override string ToString() => FormattableString.Invariant($"({x:F5}, {y:F5}, {z:F5}, {w:F5})");
    }
}
