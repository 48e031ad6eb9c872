// Stand-in for RhinoCommon's BoundingBox and Interval (not the real library).
using System;
using System.Collections.Generic;

namespace Rhino.Geometry
{
    public struct BoundingBox
    {
        public Point3d Min, Max;
        bool valid;

        public BoundingBox(Point3d min, Point3d max) { Min = min; Max = max; valid = min.X <= max.X && min.Y <= max.Y && min.Z <= max.Z; }

        public BoundingBox(IEnumerable<Point3d> points) : this()
        {
            foreach (var p in points) Union(p);
        }

        public static BoundingBox Empty => new BoundingBox();
        public static BoundingBox Unset => new BoundingBox();
        public bool IsValid => valid;
        public Point3d Center => (Min + Max) / 2;
        public Vector3d Diagonal => Max - Min;

        public void Union(Point3d p)
        {
            if (!valid) { Min = Max = p; valid = true; return; }
            Min = new Point3d(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
            Max = new Point3d(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
        }

        public void Union(BoundingBox other)
        {
            if (!other.valid) return;
            Union(other.Min); Union(other.Max);
        }

        public Point3d[] GetCorners()
        {
            if (!valid) return null;
            var c = new Point3d[8];
            for (int i = 0; i < 8; i++)
                c[i] = new Point3d((i & 1) == 0 ? Min.X : Max.X, (i & 2) == 0 ? Min.Y : Max.Y, (i & 4) == 0 ? Min.Z : Max.Z);
            return c;
        }

        public Point3d ClosestPoint(Point3d point) => !valid ? Point3d.Unset : new Point3d(
            Math.Max(Min.X, Math.Min(Max.X, point.X)), Math.Max(Min.Y, Math.Min(Max.Y, point.Y)), Math.Max(Min.Z, Math.Min(Max.Z, point.Z)));

        public void Inflate(double amount)
        {
            if (!valid) return;
            var d = new Vector3d(amount, amount, amount);
            this = new BoundingBox(Min - d, Max + d);
        }

        /// <summary>The common part of two boxes; not valid when they do not meet.</summary>
        public static BoundingBox Intersection(BoundingBox a, BoundingBox b)
        {
            if (!a.valid || !b.valid) return Empty;
            return new BoundingBox(
                new Point3d(Math.Max(a.Min.X, b.Min.X), Math.Max(a.Min.Y, b.Min.Y), Math.Max(a.Min.Z, b.Min.Z)),
                new Point3d(Math.Min(a.Max.X, b.Max.X), Math.Min(a.Max.Y, b.Max.Y), Math.Min(a.Max.Z, b.Max.Z)));
        }
    }

    public struct Interval
    {
        public double T0, T1;
        public Interval(double t0, double t1) { T0 = t0; T1 = t1; }
        public double Min => Math.Min(T0, T1);
        public double Max => Math.Max(T0, T1);
        public double Length => T1 - T0;
        public double Mid => (T0 + T1) / 2;
        public double ParameterAt(double normalizedParameter) => T0 + normalizedParameter * (T1 - T0);
    }
}
