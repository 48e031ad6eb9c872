// Stand-in for RhinoCommon's GeometryBase, Point and Curve (not the real library).
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public abstract class GeometryBase
    {
        public abstract ObjectType ObjectType { get; }
        public virtual bool IsValid => true;

        /// <summary>The points that carry this geometry: transforms move them, bounding boxes enclose them.</summary>
        internal abstract IEnumerable<Point3d> ControlPoints();
        internal abstract void ApplyTransform(Transform xform);
        internal virtual GeometryBase Copy() => (GeometryBase)MemberwiseClone();

        public bool Transform(Transform xform) { ApplyTransform(xform); return true; }
        public bool Translate(Vector3d translationVector) => Transform(Geometry.Transform.Translation(translationVector));

        public GeometryBase Duplicate() => Copy();

        public BoundingBox GetBoundingBox(bool accurate) => new BoundingBox(ControlPoints());
        public BoundingBox GetBoundingBox(Transform xform) => new BoundingBox(ControlPoints().Select(p => xform * p));

        /// <summary>The box in the plane's coordinates.</summary>
        public BoundingBox GetBoundingBox(Plane plane) => GetBoundingBox(Geometry.Transform.FrameInverse(plane));
    }

    public class Point : GeometryBase
    {
        public Point(Point3d location) { Location = location; }
        public Point3d Location { get; set; }
        public override ObjectType ObjectType => ObjectType.Point;
        internal override IEnumerable<Point3d> ControlPoints() { yield return Location; }
        internal override void ApplyTransform(Transform xform) => Location = xform * Location;
    }

    public abstract partial class Curve : GeometryBase
    {
        public override ObjectType ObjectType => ObjectType.Curve;
        public abstract Interval Domain { get; set; }
        public abstract Point3d PointAt(double t);
        public Point3d PointAtStart => PointAt(Domain.T0);
        public Point3d PointAtEnd => PointAt(Domain.T1);
        public virtual bool IsClosed => PointAtStart.DistanceTo(PointAtEnd) <= RhinoMath.SqrtEpsilon;

        /// <summary>Length of the polygon through the curve's sample points (exact for lines and polylines).</summary>
        public virtual double GetLength() => new Polyline(Samples()).Length;

        public Curve DuplicateCurve() => (Curve)Copy();
    }

    public partial class LineCurve : Curve
    {
        Interval domain;
        public LineCurve(Line line) { Line = line; domain = new Interval(0, line.Length); }
        public LineCurve(Point3d from, Point3d to) : this(new Line(from, to)) { }

        public Line Line { get; set; }
        public override Interval Domain { get => domain; set => domain = value; }
        public override Point3d PointAt(double t) => Line.PointAt(domain.Length == 0 ? 0 : (t - domain.T0) / domain.Length);
        internal override IEnumerable<Point3d> ControlPoints() { yield return Line.From; yield return Line.To; }
        internal override void ApplyTransform(Transform xform) { var l = Line; l.Transform(xform); Line = l; }
    }

    public class Polyline : List<Point3d>
    {
        public Polyline() { }
        public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

        public bool IsClosed => Count > 2 && this[0].DistanceTo(this[Count - 1]) <= RhinoMath.SqrtEpsilon;
        public double Length { get { double l = 0; for (int i = 1; i < Count; i++) l += this[i - 1].DistanceTo(this[i]); return l; } }

        public NurbsCurve ToNurbsCurve() => Count < 2 ? null : new NurbsCurve(1, this);
    }

    public partial class PolylineCurve : Curve
    {
        Polyline points;
        Interval domain;
        public PolylineCurve(IEnumerable<Point3d> points)
        {
            this.points = new Polyline(points);
            domain = new Interval(0, Math.Max(0, this.points.Count - 1));
        }

        public int PointCount => points.Count;
        public Polyline ToPolyline() => new Polyline(points);
        public override Interval Domain { get => domain; set => domain = value; }

        public override Point3d PointAt(double t)
        {
            if (points.Count == 0) return Point3d.Unset;
            double n = points.Count - 1;
            double s = domain.Length == 0 ? 0 : (t - domain.T0) / domain.Length * n;
            int i = (int)Math.Floor(Math.Max(0, Math.Min(n, s)));
            if (i >= n) return points[points.Count - 1];
            return points[i] + (points[i + 1] - points[i]) * (s - i);
        }

        internal override IEnumerable<Point3d> ControlPoints() => points;
        internal override void ApplyTransform(Transform xform) { for (int i = 0; i < points.Count; i++) points[i] = xform * points[i]; }
        internal override GeometryBase Copy() { var c = (PolylineCurve)base.Copy(); c.points = new Polyline(points); return c; }
    }
}
