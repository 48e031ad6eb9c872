// Stand-in for RhinoCommon's Surface, PlaneSurface, NurbsSurface, Extrusion and Sphere (not the real library).
// A NURBS surface is evaluated on its control net (bilinear cells); an extrusion is a profile curve moved along a vector.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public struct Sphere
    {
        internal Sphere(Point3d center, double radius) { Center = center; Radius = radius; }
        public Point3d Center { get; }
        public double Radius { get; }
    }

    public abstract class Surface : GeometryBase
    {
        public override ObjectType ObjectType => ObjectType.Surface;
        public abstract Interval Domain(int direction);
        public abstract Point3d PointAt(double u, double v);
        /// <summary>Parameters in one direction whose grid of points carries the surface.</summary>
        internal abstract IList<double> IsoParameters(int direction);

        internal IEnumerable<Point3d> GridPoints() =>
            IsoParameters(0).SelectMany(u => IsoParameters(1).Select(v => PointAt(u, v)));

        /// <summary>Point and derivatives [Su, Sv] (and Suu, Suv, Svv when asked) by central differences.</summary>
        public virtual bool Evaluate(double u, double v, int numberDerivatives, out Point3d point, out Vector3d[] derivatives)
        {
            point = PointAt(u, v);
            double hu = Domain(0).Length * 1e-4, hv = Domain(1).Length * 1e-4;
            Vector3d D(double du, double dv) => PointAt(u + du, v + dv) - Point3d.Origin;
            var su = (D(hu, 0) - D(-hu, 0)) / (2 * hu);
            var sv = (D(0, hv) - D(0, -hv)) / (2 * hv);
            if (numberDerivatives < 2) { derivatives = new[] { su, sv }; return true; }
            var p = point - Point3d.Origin;
            derivatives = new[] { su, sv, (D(hu, 0) - p * 2 + D(-hu, 0)) / (hu * hu),
                (D(hu, hv) - D(hu, -hv) - D(-hu, hv) + D(-hu, -hv)) / (4 * hu * hv), (D(0, hv) - p * 2 + D(0, -hv)) / (hv * hv) };
            return true;
        }

        public virtual Vector3d NormalAt(double u, double v)
        {
            Evaluate(u, v, 1, out _, out var d);
            var n = Vector3d.CrossProduct(d[0], d[1]);
            n.Unitize();
            return n;
        }

        /// <summary>Nearest grid point, then Gauss-Newton steps kept inside the domain.</summary>
        public virtual bool ClosestPoint(Point3d testPoint, out double u, out double v)
        {
            var us = Refine(IsoParameters(0), Domain(0)); var vs = Refine(IsoParameters(1), Domain(1));
            u = us[0]; v = vs[0];
            double best = double.MaxValue;
            foreach (var a in us)
                foreach (var b in vs)
                {
                    double d = PointAt(a, b).DistanceTo(testPoint);
                    if (d < best) { best = d; u = a; v = b; }
                }
            for (int k = 0; k < 30; k++)
            {
                Evaluate(u, v, 1, out var p, out var d);
                var r = testPoint - p;
                double a11 = d[0] * d[0], a12 = d[0] * d[1], a22 = d[1] * d[1], det = a11 * a22 - a12 * a12;
                if (Math.Abs(det) < 1e-20) break;
                double b1 = d[0] * r, b2 = d[1] * r;
                u = Clamp(u + (a22 * b1 - a12 * b2) / det, Domain(0));
                v = Clamp(v + (a11 * b2 - a12 * b1) / det, Domain(1));
            }
            return true;
        }

        static List<double> Refine(IList<double> ps, Interval domain) =>
            ps.Count >= 8 ? ps.ToList() : Enumerable.Range(0, 9).Select(i => domain.ParameterAt(i / 8.0)).ToList();
        internal static double Clamp(double t, Interval d) => Math.Max(d.Min, Math.Min(d.Max, t));

        /// <summary>The plane at the middle of the domain, when every grid point lies on it.</summary>
        public virtual bool TryGetPlane(out Plane plane, double tolerance)
        {
            double u = Domain(0).Mid, v = Domain(1).Mid;
            var candidate = new Plane(PointAt(u, v), NormalAt(u, v));
            plane = Plane.Unset;
            if (!candidate.IsValid || GridPoints().Any(p => Math.Abs(candidate.DistanceTo(p)) > Math.Max(tolerance, RhinoMath.ZeroTolerance))) return false;
            plane = candidate;
            return true;
        }

        public bool IsPlanar(double tolerance) => TryGetPlane(out _, tolerance);

        /// <summary>The sphere through four grid points, when every grid point lies on it.</summary>
        public bool TryGetSphere(out Sphere sphere, double tolerance)
        {
            sphere = default;
            var pts = GridPoints().Concat(new[] { PointAt(Domain(0).Mid, Domain(1).Mid) }).ToList();
            var p0 = pts[0];
            var m = Geometry.Transform.Identity;
            var rhs = new double[3];
            var basis = new List<Vector3d>();
            foreach (var p in pts.Skip(1))
            {
                var d = p - p0;
                var rest = d;
                foreach (var b in basis) rest -= b * ((rest * b) / (b * b));
                if (rest.Length <= 1e-9 * Math.Max(1, d.Length)) continue;
                m[basis.Count, 0] = 2 * d.X; m[basis.Count, 1] = 2 * d.Y; m[basis.Count, 2] = 2 * d.Z;
                rhs[basis.Count] = (p - Point3d.Origin) * (p - Point3d.Origin) - (p0 - Point3d.Origin) * (p0 - Point3d.Origin);
                basis.Add(rest);
                if (basis.Count == 3) break;
            }
            if (basis.Count < 3 || !m.TryGetInverse(out var inv)) return false;
            var c = new Point3d(inv.M00 * rhs[0] + inv.M01 * rhs[1] + inv.M02 * rhs[2],
                inv.M10 * rhs[0] + inv.M11 * rhs[1] + inv.M12 * rhs[2], inv.M20 * rhs[0] + inv.M21 * rhs[1] + inv.M22 * rhs[2]);
            double r = c.DistanceTo(p0);
            if (pts.Any(p => Math.Abs(p.DistanceTo(c) - r) > Math.Max(tolerance, RhinoMath.ZeroTolerance))) return false;
            sphere = new Sphere(c, r);
            return true;
        }

        /// <summary>Stand-in: mapping curves between 3-D and surface parameters is kernel work; it gives null.</summary>
        public Curve Pullback(Curve curve3d, double tolerance) => null;
        public Curve Pushup(Curve curve2d, double tolerance) => null;

        /// <summary>Planar surfaces are offset exactly; other surfaces give null (kernel work).</summary>
        public virtual Surface Offset(double distance, double tolerance) => null;

        /// <summary>The boundary of the domain, counter-clockwise in (u, v), as straight pieces through the grid.</summary>
        internal List<Curve> Boundary()
        {
            var us = IsoParameters(0); var vs = IsoParameters(1);
            Curve Edge(IEnumerable<Point3d> pts) { var pl = new Polyline(pts); return pl.Count == 2 ? (Curve)new LineCurve(pl[0], pl[1]) : new PolylineCurve(pl); }
            return new List<Curve>
            {
                Edge(us.Select(u => PointAt(u, vs[0]))),
                Edge(vs.Select(v => PointAt(us[us.Count - 1], v))),
                Edge(us.Reverse().Select(u => PointAt(u, vs[vs.Count - 1]))),
                Edge(vs.Reverse().Select(v => PointAt(us[0], v))),
            };
        }
    }

    public class PlaneSurface : Surface
    {
        Plane plane;
        Interval u, v;

        internal PlaneSurface(Plane plane, Interval xExtents, Interval yExtents) { this.plane = plane; u = xExtents; v = yExtents; }

        public override Interval Domain(int direction) => direction == 0 ? u : v;
        public override Point3d PointAt(double s, double t) => plane.PointAt(s, t);
        internal override IList<double> IsoParameters(int direction) => direction == 0 ? new[] { u.T0, u.T1 } : new[] { v.T0, v.T1 };
        public override Vector3d NormalAt(double s, double t) => plane.ZAxis;
        public override bool TryGetPlane(out Plane plane, double tolerance) { plane = this.plane; return true; }
        public override Surface Offset(double distance, double tolerance) =>
            new PlaneSurface(new Plane(plane.Origin + plane.ZAxis * distance, plane.XAxis, plane.YAxis), u, v);

        public override bool ClosestPoint(Point3d testPoint, out double s, out double t)
        {
            plane.ClosestParameter(testPoint, out s, out t);
            s = Clamp(s, u); t = Clamp(t, v);
            return true;
        }

        internal override IEnumerable<Point3d> ControlPoints() => GridPoints();

        internal override void ApplyTransform(Transform xform)
        {
            var o = xform * plane.Origin;
            var x = xform * (plane.Origin + plane.XAxis) - o;
            var y = xform * (plane.Origin + plane.YAxis) - o;
            u = new Interval(u.T0 * x.Length, u.T1 * x.Length);
            v = new Interval(v.T0 * y.Length, v.T1 * y.Length);
            plane = new Plane(o, x, y);
        }
    }

    public class NurbsSurfacePointList
    {
        internal ControlPoint[,] Net;
        internal NurbsSurfacePointList(ControlPoint[,] net) { Net = net; }
        public int CountU => Net.GetLength(0);
        public int CountV => Net.GetLength(1);
        public ControlPoint GetControlPoint(int u, int v) => Net[u, v];
        public bool SetControlPoint(int u, int v, ControlPoint cp) { Net[u, v] = cp; return true; }
    }

    public class NurbsSurface : Surface
    {
        internal NurbsSurface(ControlPoint[,] net) { Points = new NurbsSurfacePointList(net); }

        public NurbsSurfacePointList Points { get; private set; }
        public override Interval Domain(int direction) => new Interval(0, (direction == 0 ? Points.CountU : Points.CountV) - 1);
        internal override IList<double> IsoParameters(int direction) =>
            Enumerable.Range(0, direction == 0 ? Points.CountU : Points.CountV).Select(i => (double)i).ToList();

        public override Point3d PointAt(double u, double v)
        {
            int i = (int)Math.Min(Math.Max(0, Math.Floor(u)), Math.Max(0, Points.CountU - 2));
            int j = (int)Math.Min(Math.Max(0, Math.Floor(v)), Math.Max(0, Points.CountV - 2));
            double a = u - i, b = v - j;
            Point3d P(int x, int y) => Points.Net[Math.Min(x, Points.CountU - 1), Math.Min(y, Points.CountV - 1)].Location;
            return P(i, j) * ((1 - a) * (1 - b)) + P(i + 1, j) * (a * (1 - b)) + P(i, j + 1) * ((1 - a) * b) + P(i + 1, j + 1) * (a * b);
        }

        internal override IEnumerable<Point3d> ControlPoints() => Points.Net.Cast<ControlPoint>().Select(c => c.Location);
        internal override void ApplyTransform(Transform xform)
        {
            for (int i = 0; i < Points.CountU; i++)
                for (int j = 0; j < Points.CountV; j++) Points.Net[i, j] = new ControlPoint(xform * Points.Net[i, j].Location, Points.Net[i, j].Weight);
        }
        internal override GeometryBase Copy() { var c = (NurbsSurface)base.Copy(); c.Points = new NurbsSurfacePointList((ControlPoint[,])Points.Net.Clone()); return c; }

        /// <summary>The net of a surface's grid points.</summary>
        internal static NurbsSurface FromGrid(Surface s)
        {
            var us = s.IsoParameters(0); var vs = s.IsoParameters(1);
            var net = new ControlPoint[us.Count, vs.Count];
            for (int i = 0; i < us.Count; i++)
                for (int j = 0; j < vs.Count; j++) net[i, j] = new ControlPoint(s.PointAt(us[i], vs[j]));
            return new NurbsSurface(net);
        }
    }

    public class Extrusion : Surface
    {
        Curve profile;
        Vector3d path;
        bool capped;

        internal Extrusion(Curve profile, Vector3d path, bool capped) { this.profile = profile; this.path = path; this.capped = capped; }

        /// <summary>Extrudes a planar curve along its plane's normal; a closed curve can be capped.</summary>
        public static Extrusion Create(Curve planarCurve, double height, bool cap)
        {
            if (planarCurve == null || height == 0 || !planarCurve.TryGetPlane(out var plane, RhinoMath.SqrtEpsilon)) return null;
            return new Extrusion(planarCurve.DuplicateCurve(), plane.ZAxis * height, cap && planarCurve.IsClosed);
        }

        public override ObjectType ObjectType => ObjectType.Extrusion;
        public bool IsSolid => capped && profile.IsClosed;
        public override Interval Domain(int direction) => direction == 0 ? profile.Domain : new Interval(0, path.Length);
        internal override IList<double> IsoParameters(int direction) => direction == 0 ? profile.SampleParameters() : new[] { 0, path.Length };
        public override Point3d PointAt(double u, double v) => profile.PointAt(u) + path * (path.Length == 0 ? 0 : v / path.Length);

        internal override IEnumerable<Point3d> ControlPoints() => profile.ControlPoints().Concat(profile.ControlPoints().Select(p => p + path));
        internal override void ApplyTransform(Transform xform)
        {
            var start = profile.PointAtStart;
            path = xform * (start + path) - xform * start;
            profile.ApplyTransform(xform);
        }
        internal override GeometryBase Copy() { var c = (Extrusion)base.Copy(); c.profile = profile.DuplicateCurve(); return c; }

        /// <summary>One side face per profile piece (planar for straight pieces), and the two caps when capped.
        /// The faces point outwards: a closed profile is turned to run counter-clockwise about the path.</summary>
        public Brep ToBrep()
        {
            var prof = profile.DuplicateCurve();
            if (prof.IsClosed && Curve.NewellNormal(prof.Samples()) * path < 0) prof.Reverse();
            var pieces = Brep.Pieces(prof);
            var brep = new Brep();
            foreach (var c in pieces)
            {
                var top = c.DuplicateCurve(); top.Translate(path); top.Reverse();
                var loop = new List<Curve> { c.DuplicateCurve(), new LineCurve(c.PointAtEnd, c.PointAtEnd + path), top, new LineCurve(c.PointAtStart + path, c.PointAtStart) };
                Surface s = c is LineCurve l
                    ? new PlaneSurface(new Plane(l.Line.From, l.Line.Direction, path), new Interval(0, l.Line.Length), new Interval(0, path.Length))
                    : (Surface)new Extrusion(c.DuplicateCurve(), path, false);
                brep.AddFace(s, loop);
            }
            if (IsSolid)
            {
                var top = pieces.Select(c => { var t = c.DuplicateCurve(); t.Translate(path); return t; }).ToList();
                brep.AddPlanarFace(top);
                brep.AddPlanarFace(pieces.AsEnumerable().Reverse().Select(c => { var b = c.DuplicateCurve(); b.Reverse(); return b; }).ToList());
            }
            return brep;
        }
    }
}
