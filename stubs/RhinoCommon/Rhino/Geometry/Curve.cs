// Stand-in for RhinoCommon's Curve members (not the real library). Closest points, division, planes, offsets and
// joins work on the points at SampleParameters: exact for lines and polylines (and NURBS control polygons), fine steps on arcs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public enum CurveOffsetCornerStyle { Sharp = 1 }

    public abstract partial class Curve
    {
        /// <summary>Parameters whose points, joined in order, carry the curve.</summary>
        internal abstract IList<double> SampleParameters();
        internal Point3d[] Samples() => SampleParameters().Select(PointAt).ToArray();
        /// <summary>The curve as a polyline when it is made of straight segments, else null.</summary>
        internal virtual Polyline AsPolyline() => null;
        internal virtual bool SetEndPoint(Point3d point) => false;
        internal virtual Curve OffsetCurve(Plane plane, double distance)
        {
            var pl = AsPolyline();
            return pl == null ? null : OffsetPolyline(pl, plane, distance);
        }

        public abstract bool Reverse();
        public virtual NurbsCurve ToNurbsCurve() => new NurbsCurve(1, Samples());
        public virtual int SpanCount => Math.Max(1, SampleParameters().Count - 1);
        public bool IsPolyline() => AsPolyline() != null;
        public bool IsPlanar(double tolerance) => TryGetPlane(out _, tolerance);

        public virtual bool ClosestPoint(Point3d testPoint, out double t)
        {
            var ps = SampleParameters();
            t = ps[0];
            double best = double.MaxValue;
            for (int i = 0; i + 1 < ps.Count; i++)
            {
                var seg = new Line(PointAt(ps[i]), PointAt(ps[i + 1]));
                double s = Math.Max(0, Math.Min(1, seg.ClosestParameter(testPoint)));
                double d = seg.PointAt(s).DistanceTo(testPoint);
                if (d < best) { best = d; t = ps[i] + s * (ps[i + 1] - ps[i]); }
            }
            return true;
        }

        /// <summary>Equal-length division; a closed curve does not repeat its start at the end.</summary>
        public double[] DivideByCount(int segmentCount, bool includeEnds, out Point3d[] points)
        {
            points = null;
            if (segmentCount < 1) return null;
            var ps = SampleParameters();
            var pts = ps.Select(PointAt).ToArray();
            var acc = new double[pts.Length];
            for (int i = 1; i < pts.Length; i++) acc[i] = acc[i - 1] + pts[i - 1].DistanceTo(pts[i]);
            double total = acc[acc.Length - 1];
            var result = new List<double>();
            int last = IsClosed ? segmentCount - 1 : segmentCount;
            for (int k = includeEnds ? 0 : 1; k <= (includeEnds ? last : segmentCount - 1); k++)
            {
                double s = total * k / segmentCount;
                int i = 0;
                while (i + 2 < acc.Length && acc[i + 1] < s) i++;
                double span = acc.Length > 1 ? acc[i + 1] - acc[i] : 0;
                result.Add(span <= 0 ? ps[i] : ps[i] + (s - acc[i]) / span * (ps[i + 1] - ps[i]));
            }
            points = result.Select(PointAt).ToArray();
            return result.ToArray();
        }

        /// <summary>A plane through the curve's sample points; its normal follows the curve's turning (Newell).</summary>
        public virtual bool TryGetPlane(out Plane plane, double tolerance)
        {
            var pts = Samples();
            plane = Plane.Unset;
            if (pts.Length < 2) return false;
            var n = NewellNormal(pts);
            double size = new BoundingBox(pts).Diagonal.Length;
            if (n.Length <= size * size * 1e-12)
            {
                var d = pts.Select(p => p - pts[0]).OrderByDescending(v => v.Length).First();
                if (d.IsZero) return false;
                n = Vector3d.ZAxis - d * (d.Z / (d * d));
                if (n.IsTiny(1e-12)) n = Vector3d.XAxis - d * (d.X / (d * d));
            }
            var candidate = new Plane(pts[0], n);
            if (pts.Any(p => Math.Abs(candidate.DistanceTo(p)) > Math.Max(tolerance, RhinoMath.ZeroTolerance))) return false;
            plane = candidate;
            return true;
        }

        public virtual bool MakeClosed(double tolerance)
        {
            if (IsClosed) return true;
            if (tolerance > 0 && PointAtStart.DistanceTo(PointAtEnd) > tolerance) return false;
            return SetEndPoint(PointAtStart);
        }

        /// <summary>Lines, polylines (mitred corners) and arcs are offset exactly; other curves give null.
        /// A positive distance goes to the right of the curve's direction seen from the plane's normal.</summary>
        public Curve[] Offset(Plane plane, double distance, double tolerance, CurveOffsetCornerStyle cornerStyle)
        {
            var c = OffsetCurve(plane, distance);
            return c == null ? null : new[] { c };
        }

        /// <summary>Chains curves end to end (reversing where needed); straight pieces join into one polyline.</summary>
        public static Curve[] JoinCurves(IEnumerable<Curve> inputCurves, double joinTolerance)
        {
            var pool = inputCurves.Where(c => c != null).Select(c => c.DuplicateCurve()).ToList();
            var result = new List<Curve>();
            while (pool.Count > 0)
            {
                var chain = new List<Curve> { pool[0] };
                pool.RemoveAt(0);
                bool grew = true;
                while (grew && chain[chain.Count - 1].PointAtEnd.DistanceTo(chain[0].PointAtStart) > joinTolerance)
                {
                    grew = false;
                    for (int i = 0; i < pool.Count && !grew; i++)
                    {
                        var c = pool[i];
                        Point3d end = chain[chain.Count - 1].PointAtEnd, start = chain[0].PointAtStart;
                        if (c.PointAtStart.DistanceTo(end) <= joinTolerance) chain.Add(c);
                        else if (c.PointAtEnd.DistanceTo(end) <= joinTolerance) { c.Reverse(); chain.Add(c); }
                        else if (c.PointAtEnd.DistanceTo(start) <= joinTolerance) chain.Insert(0, c);
                        else if (c.PointAtStart.DistanceTo(start) <= joinTolerance) { c.Reverse(); chain.Insert(0, c); }
                        else continue;
                        pool.RemoveAt(i);
                        grew = true;
                    }
                }
                result.Add(Merge(chain, joinTolerance));
            }
            return result.ToArray();
        }

        static Curve Merge(List<Curve> chain, double tolerance)
        {
            if (chain.Count == 1) return chain[0];
            var polylines = chain.Select(c => c.AsPolyline()).ToList();
            Curve joined;
            if (polylines.All(p => p != null))
            {
                var pts = new Polyline(polylines[0]);
                foreach (var p in polylines.Skip(1)) pts.AddRange(p.Skip(1));
                joined = new PolylineCurve(pts);
            }
            else
            {
                var pc = new PolyCurve();
                foreach (var c in chain) pc.Append(c);
                joined = pc;
            }
            if (joined.PointAtEnd.DistanceTo(joined.PointAtStart) <= tolerance) joined.SetEndPoint(joined.PointAtStart);
            return joined;
        }

        /// <summary>Stand-in: pulling a curve onto a face is work of Rhino's kernel; it returns no curves.</summary>
        public static Curve[] PullToBrepFace(Curve curve, BrepFace face, double tolerance) => new Curve[0];

        internal static Vector3d NewellNormal(IList<Point3d> pts)
        {
            var c = new Point3d(pts.Average(p => p.X), pts.Average(p => p.Y), pts.Average(p => p.Z));
            var n = Vector3d.Zero;
            for (int i = 0; i < pts.Count; i++) n += Vector3d.CrossProduct(pts[i] - c, pts[(i + 1) % pts.Count] - c);
            return n;
        }

        static Curve OffsetPolyline(Polyline source, Plane plane, double distance)
        {
            var q = new List<Point3d>();
            foreach (var p in source)
            {
                plane.RemapToPlaneSpace(p, out var local);
                if (q.Count == 0 || new Vector3d(local.X - q[q.Count - 1].X, local.Y - q[q.Count - 1].Y, 0).Length > RhinoMath.ZeroTolerance) q.Add(local);
            }
            if (q.Count < 2) return null;
            bool closed = source.Count > 2 && source.IsClosed;
            int segs = q.Count - 1;
            var normals = new Vector3d[segs];
            for (int i = 0; i < segs; i++)
            {
                var d = new Vector3d(q[i + 1].X - q[i].X, q[i + 1].Y - q[i].Y, 0);
                d.Unitize();
                normals[i] = new Vector3d(d.Y, -d.X, 0);
            }
            var result = new Polyline();
            for (int i = 0; i < q.Count; i++)
            {
                Vector3d a, b;
                if (closed && (i == 0 || i == segs)) { a = normals[segs - 1]; b = normals[0]; }
                else { a = normals[Math.Max(0, i - 1)]; b = normals[Math.Min(segs - 1, i)]; }
                double k = 1 + a * b;
                var m = k < 1e-9 ? a : (a + b) / k;
                result.Add(plane.PointAt(q[i].X + m.X * distance, q[i].Y + m.Y * distance, q[i].Z));
            }
            if (result.Count == 2) return new LineCurve(result[0], result[1]);
            return new PolylineCurve(result);
        }
    }

    public partial class LineCurve
    {
        internal override IList<double> SampleParameters() => new[] { Domain.T0, Domain.T1 };
        internal override Polyline AsPolyline() => new Polyline(new[] { Line.From, Line.To });
        internal override bool SetEndPoint(Point3d point) { Line = new Line(Line.From, point); return true; }
        public override bool Reverse() { var l = Line; l.Flip(); Line = l; return true; }
    }

    public partial class PolylineCurve
    {
        internal override IList<double> SampleParameters() =>
            Enumerable.Range(0, PointCount).Select(i => PointCount < 2 ? Domain.T0 : Domain.ParameterAt(i / (double)(PointCount - 1))).ToList();
        internal override Polyline AsPolyline() => ToPolyline();
        internal override bool SetEndPoint(Point3d point) { points[points.Count - 1] = point; return true; }
        public override bool Reverse() { points.Reverse(); return true; }
    }

    /// <summary>Area properties of a closed planar curve, from its sample polygon.</summary>
    public class AreaMassProperties
    {
        public Point3d Centroid { get; private set; }

        public static AreaMassProperties Compute(Curve closedPlanarCurve)
        {
            if (closedPlanarCurve == null || !closedPlanarCurve.IsClosed || !closedPlanarCurve.TryGetPlane(out var plane, RhinoMath.SqrtEpsilon)) return null;
            var q = closedPlanarCurve.Samples().Select(p => { plane.RemapToPlaneSpace(p, out var l); return l; }).ToList();
            double a = 0, cx = 0, cy = 0;
            for (int i = 0; i + 1 < q.Count; i++)
            {
                double cross = q[i].X * q[i + 1].Y - q[i + 1].X * q[i].Y;
                a += cross;
                cx += (q[i].X + q[i + 1].X) * cross;
                cy += (q[i].Y + q[i + 1].Y) * cross;
            }
            if (Math.Abs(a) < RhinoMath.ZeroTolerance) return null;
            return new AreaMassProperties { Centroid = plane.PointAt(cx / (3 * a), cy / (3 * a)) };
        }
    }
}
