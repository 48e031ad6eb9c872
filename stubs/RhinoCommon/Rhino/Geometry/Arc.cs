// Stand-in for RhinoCommon's Circle, Arc, Ellipse and ArcCurve (not the real library): exact arcs on a plane.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public struct Circle
    {
        public Plane Plane;
        public double Radius;
        public Circle(Plane plane, double radius) { Plane = plane; Radius = radius; }

        public Point3d Center => Plane.Origin;
        public NurbsCurve ToNurbsCurve() => NurbsCurve.Conic(Plane, Radius, Radius, 0, 2 * Math.PI);
    }

    /// <summary>An arc: its plane's origin is the centre, angles run from the plane's X axis towards its Y axis.</summary>
    public struct Arc
    {
        public Plane Plane;
        public double Radius;
        public Interval AngleDomain;

        internal Arc(Plane plane, double radius, double angleRadians) { Plane = plane; Radius = radius; AngleDomain = new Interval(0, angleRadians); }

        /// <summary>The arc from the start through the interior point to the end; Unset when the points are collinear.</summary>
        public Arc(Point3d startPoint, Point3d pointOnInterior, Point3d endPoint)
        {
            this = Unset;
            Vector3d ab = pointOnInterior - startPoint, ac = endPoint - startPoint, n = Vector3d.CrossProduct(ab, ac);
            double nn = n * n;
            if (nn <= 1e-24 * (ab * ab) * (ac * ac)) return;
            var center = startPoint + (Vector3d.CrossProduct(n, ab) * (ac * ac) + Vector3d.CrossProduct(ac, n) * (ab * ab)) / (2 * nn);
            var plane = new Plane(center, startPoint - center, Vector3d.CrossProduct(n, startPoint - center));
            plane.ClosestParameter(endPoint, out double x, out double y);
            double end = Math.Atan2(y, x);
            if (end <= 0) end += 2 * Math.PI;
            Plane = plane;
            Radius = center.DistanceTo(startPoint);
            AngleDomain = new Interval(0, end);
        }

        public static Arc Unset => new Arc { Plane = Plane.Unset, Radius = RhinoMath.UnsetValue };
        public bool IsValid => Plane.IsValid && RhinoMath.IsValidDouble(Radius) && Radius > 0 && Angle > 0 && Angle <= 2 * Math.PI + RhinoMath.ZeroTolerance;
        public Point3d Center => Plane.Origin;
        public double StartAngle => AngleDomain.T0;
        public double EndAngle => AngleDomain.T1;
        public double Angle => AngleDomain.Length;
        public double Length => Radius * Math.Abs(Angle);

        public Point3d PointAt(double t) => Plane.PointAt(Radius * Math.Cos(t), Radius * Math.Sin(t));
        public NurbsCurve ToNurbsCurve() => NurbsCurve.Conic(Plane, Radius, Radius, StartAngle, EndAngle);
    }

    public struct Ellipse
    {
        public Plane Plane;
        public double Radius1, Radius2;
        public Ellipse(Plane plane, double radius1, double radius2) { Plane = plane; Radius1 = radius1; Radius2 = radius2; }

        public NurbsCurve ToNurbsCurve() => NurbsCurve.Conic(Plane, Radius1, Radius2, 0, 2 * Math.PI);
    }

    public class ArcCurve : Curve
    {
        Arc arc;
        Interval domain;

        public ArcCurve(Arc arc) { this.arc = arc; domain = arc.AngleDomain; }
        public ArcCurve(Circle circle) : this(new Arc(circle.Plane, circle.Radius, 2 * Math.PI)) { }

        public Arc Arc => arc;
        public override bool IsValid => arc.IsValid;
        public override Interval Domain { get => domain; set => domain = value; }
        public bool IsCompleteCircle => Math.Abs(Math.Abs(arc.Angle) - 2 * Math.PI) <= RhinoMath.ZeroTolerance;
        public bool IsCircle() => IsCompleteCircle;
        public override int SpanCount => 1;

        public bool TryGetCircle(out Circle circle)
        {
            var p = arc.Plane;
            p.Transform(Geometry.Transform.Rotation(arc.StartAngle, p.ZAxis, p.Origin));
            circle = new Circle(p, arc.Radius);
            return IsCompleteCircle;
        }

        double AngleAt(double t) => arc.StartAngle + (domain.Length == 0 ? 0 : (t - domain.T0) / domain.Length) * arc.Angle;
        double ParameterAt(double angle) => domain.T0 + (arc.Angle == 0 ? 0 : (angle - arc.StartAngle) / arc.Angle) * domain.Length;
        public override Point3d PointAt(double t) => arc.PointAt(AngleAt(t));
        public override double GetLength() => arc.Length;
        public override NurbsCurve ToNurbsCurve() => arc.ToNurbsCurve();

        internal override IList<double> SampleParameters()
        {
            int n = Math.Max(1, (int)Math.Ceiling(Math.Abs(arc.Angle) / (2 * Math.PI) * 128));
            return Enumerable.Range(0, n + 1).Select(i => domain.ParameterAt(i / (double)n)).ToList();
        }

        /// <summary>The sample points and, for an exact box, the points where the arc turns in x, y or z.</summary>
        internal override IEnumerable<Point3d> ControlPoints()
        {
            foreach (var p in Samples()) yield return p;
            var p0 = arc.Plane;
            foreach (var (x, y) in new[] { (p0.XAxis.X, p0.YAxis.X), (p0.XAxis.Y, p0.YAxis.Y), (p0.XAxis.Z, p0.YAxis.Z) })
                for (int k = -2; k <= 3; k++)
                {
                    double a = Math.Atan2(y, x) + k * Math.PI;
                    if (a >= arc.AngleDomain.Min && a <= arc.AngleDomain.Max) yield return arc.PointAt(a);
                }
        }

        internal override void ApplyTransform(Transform xform)
        {
            var p = arc.Plane;
            var o = xform * p.Origin;
            var x = xform * (p.Origin + p.XAxis * arc.Radius) - o;
            var y = xform * (p.Origin + p.YAxis * arc.Radius) - o;
            arc.Radius = x.Length;
            arc.Plane = new Plane(o, x, y);
        }

        public override bool ClosestPoint(Point3d testPoint, out double t)
        {
            arc.Plane.ClosestParameter(testPoint, out double x, out double y);
            double a = Math.Atan2(y, x), lo = arc.AngleDomain.Min, hi = arc.AngleDomain.Max;
            while (a < lo) a += 2 * Math.PI;
            while (a - 2 * Math.PI >= lo) a -= 2 * Math.PI;
            if (a > hi) a = arc.PointAt(lo).DistanceTo(testPoint) <= arc.PointAt(hi).DistanceTo(testPoint) ? lo : hi;
            t = ParameterAt(a);
            return true;
        }

        public override bool TryGetPlane(out Plane plane, double tolerance) { plane = arc.Plane; return true; }

        public override bool Reverse()
        {
            var p = arc.Plane;
            arc.Plane = new Plane(p.Origin, p.XAxis, -p.YAxis);
            arc.AngleDomain = new Interval(-arc.EndAngle, -arc.StartAngle);
            return true;
        }

        /// <summary>Exact: the same arc with the radius grown or shrunk; null when it would vanish.</summary>
        internal override Curve OffsetCurve(Plane plane, double distance)
        {
            var a = arc;
            a.Radius += (a.Plane.ZAxis * plane.ZAxis >= 0 ? 1 : -1) * distance;
            return a.Radius > 0 ? new ArcCurve(a) { domain = domain } : null;
        }
    }
}
