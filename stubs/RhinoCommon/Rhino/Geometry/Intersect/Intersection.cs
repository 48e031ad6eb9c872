// Stand-in for RhinoCommon's Rhino.Geometry.Intersect (not the real library): exact for lines and planes; a curve's
// self-intersections are found between the segments through its sample points.
using System;

namespace Rhino.Geometry.Intersect
{
    public class CurveIntersections
    {
        public int Count { get; internal set; }
    }

    public static class Intersection
    {
        /// <summary>False when the line is parallel to the plane.</summary>
        public static bool LinePlane(Line line, Plane plane, out double lineParameter)
        {
            double d = line.Direction * plane.ZAxis;
            lineParameter = Math.Abs(d) < RhinoMath.ZeroTolerance ? RhinoMath.UnsetValue : ((plane.Origin - line.From) * plane.ZAxis) / d;
            return Math.Abs(d) >= RhinoMath.ZeroTolerance;
        }

        /// <summary>Places where two segments of the curve that are not neighbours come within the tolerance.</summary>
        public static CurveIntersections CurveSelf(Curve curve, double tolerance)
        {
            var result = new CurveIntersections();
            var p = curve.Samples();
            int n = p.Length - 1;
            for (int i = 0; i < n; i++)
                for (int j = i + 2; j < n; j++)
                {
                    if (curve.IsClosed && i == 0 && j == n - 1) continue;
                    var (a, b) = ClosestPoints(new Line(p[i], p[i + 1]), new Line(p[j], p[j + 1]));
                    if (a.DistanceTo(b) <= tolerance) result.Count++;
                }
            return result;
        }

        /// <summary>The closest points of two finite segments.</summary>
        static (Point3d, Point3d) ClosestPoints(Line a, Line b)
        {
            Vector3d d1 = a.Direction, d2 = b.Direction, r = a.From - b.From;
            double aa = d1 * d1, ee = d2 * d2, f = d2 * r, c = d1 * r, bb = d1 * d2, den = aa * ee - bb * bb;
            double s = den > 1e-20 ? Math.Max(0, Math.Min(1, (bb * f - c * ee) / den)) : 0;
            double t = ee > 1e-20 ? (bb * s + f) / ee : 0;
            if (t < 0 || t > 1) { t = Math.Max(0, Math.Min(1, t)); s = aa > 1e-20 ? Math.Max(0, Math.Min(1, (bb * t - c) / aa)) : 0; }
            return (a.PointAt(s), b.PointAt(t));
        }
    }
}
