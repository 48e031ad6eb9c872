// Stand-in for RhinoCommon's Brep, BrepFace, BrepVertex and ComponentIndex (not the real library). A face is a surface
// with one outer loop of edge curves; vertices and edges are the loop ends and curves, matched by position.
// Areas, volumes and inside tests use the faces' triangles (exact for planar faces); kernel work returns Rhino's failure value.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public enum ComponentIndexType { InvalidType = 0, BrepVertex = 1, BrepFace = 3, InstanceDefinitionPart = 21, SubdVertex = 0x41 }

    public struct ComponentIndex
    {
        public ComponentIndex(ComponentIndexType type, int index) { ComponentIndexType = type; Index = index; }
        public ComponentIndexType ComponentIndexType { get; }
        public int Index { get; }
    }

    public enum LoftType { Loose = 1 }

    public class BrepVertex : Point
    {
        readonly int index;
        internal BrepVertex(Point3d location, int index) : base(location) { this.index = index; }
        public ComponentIndex ComponentIndex() => new ComponentIndex(ComponentIndexType.BrepVertex, index);
    }

    public class BrepFaceList : ReadOnlyCollection<BrepFace> { internal BrepFaceList(IList<BrepFace> faces) : base(faces) { } }
    public class BrepVertexList : ReadOnlyCollection<BrepVertex> { internal BrepVertexList(IList<BrepVertex> vertices) : base(vertices) { } }

    public class BrepFace : Surface
    {
        internal Surface Srf;
        internal List<Curve> Loop;
        internal bool Reversed;

        internal BrepFace(Surface surface, List<Curve> loop) { Srf = surface; Loop = loop; }

        public Surface UnderlyingSurface() => Srf;
        public override Interval Domain(int direction) => Srf.Domain(direction);
        public override Point3d PointAt(double u, double v) => Srf.PointAt(u, v);
        internal override IList<double> IsoParameters(int direction) => Srf.IsoParameters(direction);
        public override bool Evaluate(double u, double v, int numberDerivatives, out Point3d point, out Vector3d[] derivatives) =>
            Srf.Evaluate(u, v, numberDerivatives, out point, out derivatives);
        public override Vector3d NormalAt(double u, double v) => Reversed ? -Srf.NormalAt(u, v) : Srf.NormalAt(u, v);
        public override bool ClosestPoint(Point3d testPoint, out double u, out double v) => Srf.ClosestPoint(testPoint, out u, out v);

        public override bool TryGetPlane(out Plane plane, double tolerance)
        {
            if (!Srf.TryGetPlane(out plane, tolerance)) return false;
            if (Reversed) plane.Flip();
            return true;
        }

        internal override IEnumerable<Point3d> ControlPoints() =>
            Loop.SelectMany(c => c.ControlPoints()).Concat(Srf is PlaneSurface ? Enumerable.Empty<Point3d>() : Srf.ControlPoints());
        internal override void ApplyTransform(Transform xform) { Srf.ApplyTransform(xform); foreach (var c in Loop) c.ApplyTransform(xform); }
        internal BrepFace Clone() => new BrepFace((Surface)Srf.Duplicate(), Loop.Select(c => c.DuplicateCurve()).ToList()) { Reversed = Reversed };

        internal bool IsPolygon => Loop.All(c => c is LineCurve);
        internal List<Point3d> Polygon() => Loop.SelectMany(c => { var s = c.Samples(); return s.Take(s.Length - 1); }).ToList();

        /// <summary>Fan of the loop for a planar face, else the surface grid cut in two triangles per cell; outward as the face.</summary>
        internal IEnumerable<Point3d[]> Triangles()
        {
            if (Srf.TryGetPlane(out _, 1e-9))
            {
                var p = Polygon();
                for (int i = 1; i + 1 < p.Count; i++) yield return new[] { p[0], p[i], p[i + 1] };
                yield break;
            }
            var us = IsoParameters(0); var vs = IsoParameters(1);
            for (int i = 0; i + 1 < us.Count; i++)
                for (int j = 0; j + 1 < vs.Count; j++)
                {
                    Point3d a = PointAt(us[i], vs[j]), b = PointAt(us[i + 1], vs[j]), c = PointAt(us[i + 1], vs[j + 1]), d = PointAt(us[i], vs[j + 1]);
                    yield return Reversed ? new[] { a, c, b } : new[] { a, b, c };
                    yield return Reversed ? new[] { a, d, c } : new[] { a, c, d };
                }
        }

        internal double Area()
        {
            var tris = Triangles().Select(t => Vector3d.CrossProduct(t[1] - t[0], t[2] - t[0]) / 2).ToList();
            return Srf.TryGetPlane(out _, 1e-9) ? tris.Aggregate(Vector3d.Zero, (a, b) => a + b).Length : tris.Sum(v => v.Length);
        }

        /// <summary>Closest point on the trimmed face: inside the loop of a planar face, else on its boundary.</summary>
        internal Point3d ClosestPointOnFace(Point3d testPoint)
        {
            if (!Srf.TryGetPlane(out var plane, 1e-9)) { Srf.ClosestPoint(testPoint, out double u, out double v); return PointAt(u, v); }
            var poly = Polygon();
            var q = poly.Select(p => { plane.ClosestParameter(p, out double x, out double y); return (x, y); }).ToList();
            plane.ClosestParameter(testPoint, out double px, out double py);
            bool inside = false;
            for (int i = 0, j = q.Count - 1; i < q.Count; j = i++)
                if ((q[i].y > py) != (q[j].y > py) && px < (q[j].x - q[i].x) * (py - q[i].y) / (q[j].y - q[i].y) + q[i].x) inside = !inside;
            if (inside) return plane.PointAt(px, py);
            return Enumerable.Range(0, poly.Count).Select(i => new Line(poly[i], poly[(i + 1) % poly.Count]).ClosestPoint(testPoint, true))
                .OrderBy(p => p.DistanceTo(testPoint)).First();
        }

        /// <summary>After its loop moved: a plane (or a bilinear net for four corners); false when neither fits.</summary>
        internal bool Refit(double tolerance)
        {
            var s = Brep.PlaneSurfaceOf(Polygon(), tolerance);
            var p = Polygon();
            Surface fitted = s;
            if (s == null && p.Count == 4)
                fitted = new NurbsSurface(new[,] { { new ControlPoint(p[0]), new ControlPoint(p[3]) }, { new ControlPoint(p[1]), new ControlPoint(p[2]) } });
            if (fitted == null) return false;
            Srf = Srf is NurbsSurface && s != null ? NurbsSurface.FromGrid(s) : fitted;
            Reversed = false;
            return true;
        }
    }

    public class Brep : GeometryBase
    {
        const double Tol = 1e-6;
        internal List<BrepFace> FaceList = new List<BrepFace>();

        public override ObjectType ObjectType => ObjectType.Brep;
        public override bool IsValid => FaceList.Count > 0;
        public BrepFaceList Faces => new BrepFaceList(FaceList);
        public BrepVertexList Vertices => new BrepVertexList(VertexPoints().Select((p, i) => new BrepVertex(p, i)).ToList());
        public bool IsSolid => FaceList.Count > 0 && Edges().All(e => e.Count == 2);
        public bool IsDeformable => FaceList.All(f => f.Srf is NurbsSurface);

        internal override IEnumerable<Point3d> ControlPoints() => FaceList.SelectMany(f => f.ControlPoints());
        internal override void ApplyTransform(Transform xform) { foreach (var f in FaceList) f.ApplyTransform(xform); }
        internal override GeometryBase Copy() { var b = (Brep)base.Copy(); b.FaceList = FaceList.Select(f => f.Clone()).ToList(); return b; }
        public Brep DuplicateBrep() => (Brep)Copy();

        internal void AddFace(Surface surface, List<Curve> loop) => FaceList.Add(new BrepFace(surface, loop));

        /// <summary>A planar face bounded by the loop; its normal follows the loop's direction.</summary>
        internal bool AddPlanarFace(List<Curve> loop, double tolerance = RhinoMath.SqrtEpsilon)
        {
            var s = PlaneSurfaceOf(loop.SelectMany(c => c.Samples()).ToList(), tolerance);
            if (s != null) AddFace(s, loop);
            return s != null;
        }

        internal static PlaneSurface PlaneSurfaceOf(List<Point3d> pts, double tolerance)
        {
            var n = Curve.NewellNormal(pts);
            if (pts.Count < 3 || n.Length <= RhinoMath.ZeroTolerance) return null;
            var plane = new Plane(pts[0], n);
            if (pts.Any(p => Math.Abs(plane.DistanceTo(p)) > Math.Max(tolerance, RhinoMath.ZeroTolerance))) return null;
            var local = pts.Select(p => { plane.ClosestParameter(p, out double x, out double y); return (x, y); }).ToList();
            return new PlaneSurface(plane, new Interval(local.Min(p => p.x), local.Max(p => p.x)), new Interval(local.Min(p => p.y), local.Max(p => p.y)));
        }

        /// <summary>A curve cut into edges: one per straight segment, or per polycurve segment, else the curve itself.</summary>
        internal static List<Curve> Pieces(Curve c)
        {
            var pl = c.AsPolyline();
            if (pl != null)
                return Enumerable.Range(0, pl.Count - 1).Where(i => pl[i].DistanceTo(pl[i + 1]) > Tol).Select(i => (Curve)new LineCurve(pl[i], pl[i + 1])).ToList();
            if (c is PolyCurve pc) return pc.Segments.SelectMany(Pieces).ToList();
            return new List<Curve> { c.DuplicateCurve() };
        }

        List<Point3d> VertexPoints()
        {
            var pts = new List<Point3d>();
            foreach (var c in FaceList.SelectMany(f => f.Loop))
                foreach (var p in new[] { c.PointAtStart, c.PointAtEnd })
                    if (!pts.Any(q => q.DistanceTo(p) <= Tol)) pts.Add(p);
            return pts;
        }

        /// <summary>Each edge with its uses (face index, loop curve); matching curves have the same ends and middle.</summary>
        List<List<(int face, Curve curve)>> Edges()
        {
            var edges = new List<List<(int, Curve)>>();
            for (int f = 0; f < FaceList.Count; f++)
                foreach (var c in FaceList[f].Loop)
                {
                    var e = edges.FirstOrDefault(x => Same(x[0].Item2, c));
                    if (e == null) edges.Add(new List<(int, Curve)> { (f, c) }); else e.Add((f, c));
                }
            return edges;
        }

        static bool Same(Curve a, Curve b)
        {
            bool ends = (a.PointAtStart.DistanceTo(b.PointAtStart) <= Tol && a.PointAtEnd.DistanceTo(b.PointAtEnd) <= Tol) ||
                        (a.PointAtStart.DistanceTo(b.PointAtEnd) <= Tol && a.PointAtEnd.DistanceTo(b.PointAtStart) <= Tol);
            var mid = a.PointAt(a.Domain.Mid);
            return ends && b.ClosestPoint(mid, out double t) && b.PointAt(t).DistanceTo(mid) <= Tol;
        }

        /// <summary>The faces grouped by shared edges, one Brep per group.</summary>
        Brep[] Components()
        {
            var group = Enumerable.Range(0, FaceList.Count).ToArray();
            int Find(int i) => group[i] == i ? i : group[i] = Find(group[i]);
            foreach (var e in Edges())
                foreach (var use in e.Skip(1)) group[Find(use.face)] = Find(e[0].face);
            return FaceList.Select((f, i) => (f, i)).GroupBy(x => Find(x.i))
                .Select(g => { var b = new Brep(); b.FaceList.AddRange(g.Select(x => x.f)); return b; }).ToArray();
        }

        public static Brep CreateFromBox(BoundingBox box)
        {
            var d = box.Diagonal;
            if (!box.IsValid || d.X <= 0 || d.Y <= 0 || d.Z <= 0) return null;
            double z = box.Min.Z;
            var rect = new PolylineCurve(new[] { box.Min, new Point3d(box.Max.X, box.Min.Y, z), new Point3d(box.Max.X, box.Max.Y, z), new Point3d(box.Min.X, box.Max.Y, z), box.Min });
            return new Extrusion(rect, new Vector3d(0, 0, d.Z), true).ToBrep();
        }

        public static Brep CreateFromSurface(Surface surface)
        {
            if (surface is Extrusion e) return e.ToBrep();
            var b = new Brep();
            b.AddFace((Surface)surface.Duplicate(), surface.Boundary());
            return b;
        }

        public static Brep[] CreatePlanarBreps(Curve inputLoop, double tolerance)
        {
            var b = new Brep();
            return inputLoop != null && inputLoop.IsClosed && b.AddPlanarFace(Pieces(inputLoop), tolerance) ? new[] { b } : null;
        }

        public static Brep[] JoinBreps(IEnumerable<Brep> brepsToJoin, double tolerance)
        {
            var all = new Brep();
            foreach (var b in brepsToJoin.Where(b => b != null)) all.FaceList.AddRange(b.FaceList.Select(f => f.Clone()));
            return all.Components();
        }

        /// <summary>Exact for a solid of straight-edged planar faces less a capped straight prism (Extrusion.ToBrep of a polygon,
        /// caps last) that goes through two faces or ends inside through one, its sections strictly inside them, no corner of the
        /// body inside it and no edge through its sides: one Brep, each holed face joined to its hole by a bridge edge.
        /// Other cases are kernel work and give null, Rhino's failure value.</summary>
        public static Brep[] CreateBooleanDifference(Brep firstBrep, Brep secondBrep, double tolerance)
        {
            var faces = secondBrep.FaceList;
            int n = faces.Count;
            if (!firstBrep.IsSolid || !secondBrep.IsSolid || n < 5 ||
                firstBrep.FaceList.Concat(faces).Any(f => !f.IsPolygon || !f.TryGetPlane(out _, tolerance))) return null;
            List<Point3d> top = faces[n - 2].Polygon(), bottom = faces[n - 1].Polygon();
            var normal = Curve.NewellNormal(top);
            normal.Unitize();
            var axis = normal * ((top[0] - bottom[0]) * normal);
            var prof = top.Select(p => p - axis).ToList();
            if (axis * normal <= tolerance || prof.Count != n - 2 || bottom.Count != n - 2 ||
                prof.Any(p => !bottom.Any(q => q.DistanceTo(p) <= tolerance))) return null;
            var ends = new List<(BrepFace face, List<Point3d> section)>();
            foreach (var f in firstBrep.FaceList)
            {
                var section = new List<Point3d>();
                var hits = prof.Select(p => { int h = Crossing(f, p, p + axis, tolerance, out var x); section.Add(x); return h; }).ToList();
                if (hits.All(h => h == 1)) ends.Add((f, section));
                else if (hits.Any(h => h != 0)) return null;
            }
            if (firstBrep.FaceList.SelectMany(f => f.Loop).Any(c => secondBrep.IsPointInside(c.PointAtStart, tolerance, true) ||
                faces.Take(n - 2).Any(w => Crossing(w, c.PointAtStart, c.PointAtEnd, tolerance, out _) != 0))) return null;
            bool bottomIn = firstBrep.IsPointInside(prof[0], tolerance, false), topIn = firstBrep.IsPointInside(top[0], tolerance, false);
            if (ends.Count == 1 && bottomIn != topIn) ends.Add((null, bottomIn ? prof : top));
            else if (ends.Count != 2 || bottomIn || topIn) return null;
            ends = ends.OrderBy(e => (e.section[0] - prof[0]) * axis).ToList();
            List<Curve> Lines(List<Point3d> p) => p.Select((q, i) => (Curve)new LineCurve(q, p[(i + 1) % p.Count])).ToList();
            var result = new Brep();
            foreach (var f in firstBrep.FaceList)
            {
                var end = ends.FirstOrDefault(e => e.face == f);
                if (end.face == null) { result.FaceList.Add(f.Clone()); continue; }
                var outer = f.Polygon();
                var loop = Bridged(outer, Curve.NewellNormal(outer) * axis > 0 ? Enumerable.Reverse(end.section).ToList() : end.section, tolerance);
                if (loop == null || !result.AddPlanarFace(Lines(loop), tolerance)) return null;
            }
            List<Point3d> lo = ends[0].section, hi = ends[1].section;
            for (int i = 0; i < prof.Count; i++)
            {
                int j = (i + 1) % prof.Count;
                result.AddPlanarFace(Lines(new List<Point3d> { lo[i], hi[i], hi[j], lo[j] }), tolerance);
            }
            if (ends[0].face == null) result.AddPlanarFace(Lines(prof), tolerance);
            if (ends[1].face == null) result.AddPlanarFace(Lines(Enumerable.Reverse(top).ToList()), tolerance);
            return result.IsSolid ? new[] { result } : null;
        }

        /// <summary>Where segment a-b crosses the face's plane between its ends: 1 inside the loop, -1 on it, 0 off it or no crossing.</summary>
        static int Crossing(BrepFace f, Point3d a, Point3d b, double tolerance, out Point3d x)
        {
            f.TryGetPlane(out var plane, tolerance);
            double da = plane.DistanceTo(a), db = plane.DistanceTo(b);
            var y = x = a + (b - a) * (da / (da - db));
            if (Math.Abs(da) <= tolerance || Math.Abs(db) <= tolerance || da * db > 0) return 0;
            var p = f.Polygon();
            if (p.Select((q, i) => new Line(q, p[(i + 1) % p.Count]).DistanceTo(y, true)).Min() <= tolerance) return -1;
            return f.ClosestPointOnFace(y).DistanceTo(y) <= tolerance ? 1 : 0;
        }

        /// <summary>The outer loop and the hole (turning the other way) as one loop, through a bridge from the nearest pair of
        /// corners whose segment meets no other edge; null when no pair does.</summary>
        static List<Point3d> Bridged(List<Point3d> outer, List<Point3d> hole, double tolerance)
        {
            var normal = Curve.NewellNormal(outer);
            normal.Unitize();
            double Side(Point3d a, Point3d b, Point3d c) => normal * Vector3d.CrossProduct(b - a, c - a) / (b - a).Length;
            bool Apart(double s, double t) => (s > tolerance && t > tolerance) || (s < -tolerance && t < -tolerance);
            bool Meet(Point3d a, Point3d b, Point3d c, Point3d d) => !Apart(Side(a, b, c), Side(a, b, d)) && !Apart(Side(c, d, a), Side(c, d, b));
            var pairs = from k in Enumerable.Range(0, outer.Count) from j in Enumerable.Range(0, hole.Count) orderby outer[k].DistanceTo(hole[j]) select (k, j);
            foreach (var (k, j) in pairs)
            {
                var edges = outer.Select((p, i) => (p, q: outer[(i + 1) % outer.Count], skip: i == k || (i + 1) % outer.Count == k))
                    .Concat(hole.Select((p, i) => (p, q: hole[(i + 1) % hole.Count], skip: i == j || (i + 1) % hole.Count == j)));
                if (!edges.Any(e => !e.skip && Meet(outer[k], hole[j], e.p, e.q)))
                    return outer.Take(k + 1).Concat(hole.Skip(j)).Concat(hole.Take(j + 1)).Concat(outer.Skip(k)).ToList();
            }
            return null;
        }

        /// <summary>Stand-in: splits by curves, lofts and patches are kernel work; they return Rhino's failure value.</summary>
        public static Brep[] CreateFromLoft(IEnumerable<Curve> curves, Point3d start, Point3d end, LoftType loftType, bool closed) => new Brep[0];
        public static Brep CreatePatch(IEnumerable<GeometryBase> geometry, int uSpans, int vSpans, double tolerance) => null;
        public Brep[] Split(IEnumerable<Curve> splitters, double intersectionTolerance) => new Brep[0];
        public Brep[] Split(IEnumerable<Curve> splitters, Vector3d normal, bool planView, double intersectionTolerance) => new Brep[0];

        public double GetArea() => FaceList.Sum(f => f.Area());

        public double GetVolume() => !IsSolid ? 0 : Math.Abs(FaceList.SelectMany(f => f.Triangles())
            .Sum(t => (t[0] - Point3d.Origin) * Vector3d.CrossProduct(t[1] - Point3d.Origin, t[2] - Point3d.Origin)) / 6);

        /// <summary>Inside a solid by the winding number of its triangles.</summary>
        public bool IsPointInside(Point3d point, double tolerance, bool strictlyIn)
        {
            if (!IsSolid) return false;
            ClosestPoint(point, out var cp, out _, out _, out _, 0, out _);
            if (cp.DistanceTo(point) <= tolerance) return !strictlyIn;
            double w = 0;
            foreach (var t in FaceList.SelectMany(f => f.Triangles()))
            {
                Vector3d a = t[0] - point, b = t[1] - point, c = t[2] - point;
                double la = a.Length, lb = b.Length, lc = c.Length;
                w += 2 * Math.Atan2(a * Vector3d.CrossProduct(b, c), la * lb * lc + (a * b) * lc + (a * c) * lb + (b * c) * la);
            }
            return Math.Abs(w) > 2 * Math.PI;
        }

        public bool ClosestPoint(Point3d testPoint, out Point3d closestPoint, out ComponentIndex ci, out double s, out double t, double maximumDistance, out Vector3d normal)
        {
            closestPoint = Point3d.Unset; ci = new ComponentIndex(ComponentIndexType.InvalidType, -1); s = t = 0; normal = Vector3d.Zero;
            double best = double.MaxValue;
            for (int i = 0; i < FaceList.Count; i++)
            {
                var p = FaceList[i].ClosestPointOnFace(testPoint);
                if (p.DistanceTo(testPoint) >= best) continue;
                best = p.DistanceTo(testPoint);
                closestPoint = p;
                ci = new ComponentIndex(ComponentIndexType.BrepFace, i);
                FaceList[i].ClosestPoint(p, out s, out t);
                normal = FaceList[i].NormalAt(s, t);
            }
            return best < double.MaxValue && (maximumDistance <= 0 || best <= maximumDistance);
        }

        public void Flip()
        {
            foreach (var f in FaceList)
            {
                f.Reversed = !f.Reversed;
                f.Loop.Reverse();
                foreach (var c in f.Loop) c.Reverse();
            }
        }

        /// <summary>Exact for Breps of straight-edged planar faces: keeps what lies behind the cutter (opposite its normal).
        /// The open result can be closed with CapPlanarHoles. Other Breps give an empty array.</summary>
        public Brep[] Trim(Plane cutter, double tolerance)
        {
            if (FaceList.Any(f => !f.IsPolygon || !f.TryGetPlane(out _, tolerance))) return new Brep[0];
            var kept = new Brep();
            bool cut = false;
            foreach (var f in FaceList)
            {
                var poly = f.Polygon();
                var d = poly.Select(p => { double x = cutter.DistanceTo(p); return Math.Abs(x) <= tolerance ? 0 : x; }).ToList();
                cut |= d.Any(x => x > 0);
                var clipped = new List<Point3d>();
                for (int i = 0; i < poly.Count; i++)
                {
                    int j = (i + 1) % poly.Count;
                    if (d[i] <= 0) clipped.Add(poly[i]);
                    if (d[i] * d[j] < 0) clipped.Add(poly[i] + (poly[j] - poly[i]) * (d[i] / (d[i] - d[j])));
                }
                clipped = clipped.Where((p, i) => p.DistanceTo(clipped[(i + 1) % clipped.Count]) > Tol).ToList();
                if (clipped.Count >= 3)
                    kept.AddPlanarFace(clipped.Select((p, i) => (Curve)new LineCurve(p, clipped[(i + 1) % clipped.Count])).ToList(), tolerance);
            }
            return cut && kept.FaceList.Count > 0 ? kept.Components() : new Brep[0];
        }

        /// <summary>Closes each loop of naked edges that is planar with a new face; null when nothing was capped.</summary>
        public Brep CapPlanarHoles(double tolerance)
        {
            var naked = Edges().Where(e => e.Count == 1).Select(e => e[0].curve.DuplicateCurve()).ToList();
            foreach (var c in naked) c.Reverse();
            var result = DuplicateBrep();
            int added = 0;
            while (naked.Count > 0)
            {
                var loop = new List<Curve> { naked[0] };
                naked.RemoveAt(0);
                while (loop[loop.Count - 1].PointAtEnd.DistanceTo(loop[0].PointAtStart) > Tol)
                {
                    int i = naked.FindIndex(c => c.PointAtStart.DistanceTo(loop[loop.Count - 1].PointAtEnd) <= Tol);
                    if (i < 0) break;
                    loop.Add(naked[i]);
                    naked.RemoveAt(i);
                }
                if (loop[loop.Count - 1].PointAtEnd.DistanceTo(loop[0].PointAtStart) <= Tol && result.AddPlanarFace(loop, tolerance)) added++;
            }
            return added > 0 ? result : null;
        }

        /// <summary>Edges that meet are already joined by position; nothing is left to join.</summary>
        public int JoinNakedEdges(double tolerance) => 0;

        public bool MakeDeformable()
        {
            foreach (var f in FaceList.Where(f => !(f.Srf is NurbsSurface))) f.Srf = NurbsSurface.FromGrid(f.Srf);
            return true;
        }

        /// <summary>Moves vertices; straight edges follow and the faces are refitted. False for curved edges.</summary>
        public bool TransformComponent(IEnumerable<ComponentIndex> components, Transform xform, double tolerance, double timeLimit, bool useMultipleThreads)
        {
            var verts = VertexPoints();
            var moving = components.Where(c => c.ComponentIndexType == ComponentIndexType.BrepVertex && c.Index >= 0 && c.Index < verts.Count)
                .Select(c => verts[c.Index]).ToList();
            if (moving.Count == 0) return false;
            bool Moves(Point3d p) => moving.Any(m => m.DistanceTo(p) <= Tol);
            var faces = FaceList.Select(f => f.Clone()).ToList();
            foreach (var f in faces)
            {
                foreach (var c in f.Loop.Where(c => Moves(c.PointAtStart) || Moves(c.PointAtEnd)))
                {
                    if (!(c is LineCurve l)) return false;
                    l.Line = new Line(Moves(l.Line.From) ? xform * l.Line.From : l.Line.From, Moves(l.Line.To) ? xform * l.Line.To : l.Line.To);
                }
                if (!f.Refit(tolerance)) return false;
            }
            FaceList = faces;
            return true;
        }
    }
}
