// Stand-in for RhinoCommon's NurbsCurve and PolyCurve (not the real library). A NURBS curve is evaluated on its
// control polygon (weights are kept, not used); a polycurve is its segments end to end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public struct ControlPoint
    {
        internal ControlPoint(Point3d location) : this(location, 1) { }
        public ControlPoint(Point3d location, double weight) { Location = location; Weight = weight; }
        public Point3d Location { get; set; }
        public double Weight { get; set; }
    }

    public class NurbsCurvePointList : IEnumerable<ControlPoint>
    {
        internal List<ControlPoint> Items = new List<ControlPoint>();
        public int Count => Items.Count;
        public ControlPoint this[int index] => Items[index];
        public bool SetPoint(int index, Point3d point) { Items[index] = new ControlPoint(point, Items[index].Weight); return true; }
        public IEnumerator<ControlPoint> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NurbsCurve : Curve
    {
        Interval domain;

        internal NurbsCurve(int degree, IEnumerable<Point3d> points) : this(degree, points.Select(p => new ControlPoint(p))) { }
        internal NurbsCurve(int degree, IEnumerable<ControlPoint> points)
        {
            Degree = degree;
            Points.Items.AddRange(points);
            domain = new Interval(0, Math.Max(1, Points.Count - 1));
        }

        public int Degree { get; }
        public NurbsCurvePointList Points { get; private set; } = new NurbsCurvePointList();
        public override Interval Domain { get => domain; set => domain = value; }
        public override int SpanCount => Math.Max(1, Points.Count - Degree);

        public override Point3d PointAt(double t) => new PolylineCurve(Points.Select(c => c.Location)) { Domain = domain }.PointAt(t);
        internal override IList<double> SampleParameters() =>
            Enumerable.Range(0, Points.Count).Select(i => domain.ParameterAt(i / (double)Math.Max(1, Points.Count - 1))).ToList();
        internal override IEnumerable<Point3d> ControlPoints() => Points.Select(c => c.Location);
        internal override void ApplyTransform(Transform xform) { for (int i = 0; i < Points.Count; i++) Points.SetPoint(i, xform * Points[i].Location); }
        internal override GeometryBase Copy() { var c = (NurbsCurve)base.Copy(); c.Points = new NurbsCurvePointList(); c.Points.Items.AddRange(Points); return c; }
        internal override Polyline AsPolyline() => Degree == 1 ? new Polyline(ControlPoints()) : null;
        internal override bool SetEndPoint(Point3d point) => Points.SetPoint(Points.Count - 1, point);
        public override bool Reverse() { Points.Items.Reverse(); return true; }
        public override NurbsCurve ToNurbsCurve() => (NurbsCurve)Copy();

        /// <summary>Rational quadratic arc of an ellipse (rx, ry on the plane's axes) from angle a0 to a1, in spans of at most 90 degrees.</summary>
        internal static NurbsCurve Conic(Plane plane, double rx, double ry, double a0, double a1)
        {
            int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(a1 - a0) / (Math.PI / 2) - 1e-9));
            double step = (a1 - a0) / n, w = Math.Cos(step / 2);
            var cps = new List<ControlPoint>();
            for (int i = 0; i <= n; i++)
            {
                double a = a0 + i * step;
                cps.Add(new ControlPoint(plane.PointAt(rx * Math.Cos(a), ry * Math.Sin(a))));
                if (i < n) cps.Add(new ControlPoint(plane.PointAt(rx * Math.Cos(a + step / 2) / w, ry * Math.Sin(a + step / 2) / w), w));
            }
            return new NurbsCurve(2, cps);
        }
    }

    public class PolyCurve : Curve
    {
        List<Curve> segments = new List<Curve>();
        Interval domain;

        public int SegmentCount => segments.Count;
        internal IEnumerable<Curve> Segments => segments;
        public Curve SegmentCurve(int index) => index >= 0 && index < segments.Count ? segments[index] : null;
        public override Interval Domain { get => domain; set => domain = value; }
        public override bool IsValid => segments.Count > 0 && segments.All(s => s.IsValid) &&
            Enumerable.Range(1, segments.Count - 1).All(i => segments[i - 1].PointAtEnd.DistanceTo(segments[i].PointAtStart) <= 1e-6);
        public override int SpanCount => segments.Sum(s => s.SpanCount);

        public bool Append(Curve curve)
        {
            if (curve == null) return false;
            segments.Add(curve.DuplicateCurve());
            domain = new Interval(domain.T0, domain.T1 + curve.Domain.Length);
            return true;
        }

        public bool Append(Arc arc) => arc.IsValid && Append(new ArcCurve(arc));

        /// <summary>The segment and its parameter at polycurve parameter t.</summary>
        (int, double) Locate(double t)
        {
            double total = segments.Sum(s => s.Domain.Length);
            double u = domain.Length == 0 ? 0 : (t - domain.T0) / domain.Length * total;
            for (int i = 0; i < segments.Count; i++)
            {
                var d = segments[i].Domain;
                if (u <= d.Length || i == segments.Count - 1) return (i, d.T0 + Math.Min(u, d.Length));
                u -= d.Length;
            }
            return (-1, 0);
        }

        double ToPolyParameter(int index, double t)
        {
            double total = segments.Sum(s => s.Domain.Length), before = segments.Take(index).Sum(s => s.Domain.Length);
            return domain.T0 + (total == 0 ? 0 : (before + t - segments[index].Domain.T0) / total * domain.Length);
        }

        public override Point3d PointAt(double t)
        {
            var (i, s) = Locate(t);
            return i < 0 ? Point3d.Unset : segments[i].PointAt(s);
        }

        internal override IList<double> SampleParameters()
        {
            var ps = new List<double>();
            for (int i = 0; i < segments.Count; i++)
                ps.AddRange(segments[i].SampleParameters().Skip(i == 0 ? 0 : 1).Select(t => ToPolyParameter(i, t)));
            return ps;
        }

        public override double GetLength() => segments.Sum(s => s.GetLength());

        public override bool ClosestPoint(Point3d testPoint, out double t)
        {
            t = domain.T0;
            double best = double.MaxValue;
            for (int i = 0; i < segments.Count; i++)
            {
                segments[i].ClosestPoint(testPoint, out double s);
                double d = segments[i].PointAt(s).DistanceTo(testPoint);
                if (d < best) { best = d; t = ToPolyParameter(i, s); }
            }
            return segments.Count > 0;
        }

        internal override IEnumerable<Point3d> ControlPoints() => segments.SelectMany(s => s.ControlPoints());
        internal override void ApplyTransform(Transform xform) { foreach (var s in segments) s.ApplyTransform(xform); }
        internal override GeometryBase Copy() { var c = (PolyCurve)base.Copy(); c.segments = segments.Select(s => s.DuplicateCurve()).ToList(); return c; }
        internal override bool SetEndPoint(Point3d point) => segments.Count > 0 && segments[segments.Count - 1].SetEndPoint(point);

        internal override Polyline AsPolyline()
        {
            var parts = segments.Select(s => s.AsPolyline()).ToList();
            if (parts.Count == 0 || parts.Any(p => p == null)) return null;
            var pl = new Polyline(parts[0]);
            foreach (var p in parts.Skip(1)) pl.AddRange(p.Skip(1));
            return pl;
        }

        public override bool Reverse()
        {
            segments.Reverse();
            foreach (var s in segments) s.Reverse();
            return true;
        }

        /// <summary>One curve through the control points of all segments, of the highest segment degree.</summary>
        public override NurbsCurve ToNurbsCurve()
        {
            var parts = segments.Select(s => s.ToNurbsCurve()).ToList();
            if (parts.Count == 0) return null;
            return new NurbsCurve(parts.Max(p => p.Degree), parts.SelectMany((p, i) => p.Points.Skip(i == 0 ? 0 : 1)));
        }
    }
}
