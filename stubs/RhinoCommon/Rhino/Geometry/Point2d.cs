// Stand-in for RhinoCommon's Point2d, Vector2d and Point3f (not the real library).
using System;

namespace Rhino.Geometry
{
    public struct Point2d
    {
        public double X, Y;
        public Point2d(double x, double y) { X = x; Y = y; }

        public double DistanceTo(Point2d other) => (this - other).Length;

        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
    }

    public struct Vector2d
    {
        public double X, Y;
        public Vector2d(double x, double y) { X = x; Y = y; }

        public double Length => Math.Sqrt(X * X + Y * Y);

        public bool Unitize()
        {
            double l = Length;
            if (l <= 0) return false;
            X /= l; Y /= l;
            return true;
        }
    }

    /// <summary>Single-precision point, as mesh vertices are stored.</summary>
    public struct Point3f
    {
        public float X, Y, Z;
        public Point3f(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static implicit operator Point3d(Point3f p) => new Point3d(p.X, p.Y, p.Z);
    }
}
