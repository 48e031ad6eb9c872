/*
 * Converts a closed curve on a Brep face into a 2D profile centred on its centroid, and maps such
 * a profile back onto the face nearest a chosen point. TryBuildFrame (or ToPlaneLocal2D for a
 * plain Plane) returns the profile as {x, y} pairs whose last entry repeats the first.
 * ProjectOnBrep and ProjectOnBrepGeodesic find a face with TryFindFace and pick a planar,
 * spherical or general-surface mapping, each building tangent axes with BuildTangentAxes from a
 * reference direction. Helpers also choose the document Brep nearest a curve and swap the active
 * viewport's construction plane.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

#pragma warning disable CS1591

namespace SurfaceProjection
{
    /// <summary>
    /// Local frame of the face a profile was captured from; TryBuildFrame fills it and ToLocal
    /// reads it. XAxis, YAxis and Normal form a right-handed unit triple as BuildTangentAxes makes
    /// them, so x and y are true tangent-plane distances.
    /// </summary>
    internal class ProjectionFrame
    {
        public int Mode;                 // 0=Plane, 1=Sphere, 2=일반Surface
        public Point3d Origin;
        public Vector3d Normal;          // face 법선(단위)
        public Vector3d XAxis;           // 로컬 X축(단위)
        public Vector3d YAxis;           // 로컬 Y축(단위, 직교)
        public Vector3d Du, Dv;          // Surface 모드 한정, dS/du, dS/dv
        public Sphere HostSphere;        // Sphere 모드 한정
        public Surface HostSurface;
        /// <summary>
        /// HostU and HostV start as the face parameters nearest the curve's centroid; only in Mode
        /// 2 are they re-derived after Origin is shifted onto the profile's 2D centroid.
        /// </summary>
        public double HostU;
        public double HostV;

        // 점을 Face 기준 로컬 2D 좌표 (x, y)로 변환.
        // Plane/Surface는 원점 기준 투영, Sphere는 호장 × 방향.
        public bool ToLocal(Point3d point, out double x, out double y)
        {
            // Both outputs are zeroed before any branch runs, so the early returns below report
            // (0, 0) as a successful result.
            x = 0;
            y = 0;
            try
            {
                if (Mode == 0)
                {
                    // Plane mode: the offset from Origin dotted with the unit axes gives signed
                    // distances in the face plane; any component along Normal is dropped.
                    Vector3d s = point - Origin;
                    x = s * XAxis;
                    y = s * YAxis;
                    return true;
                }
                else if (Mode == 1)
                {
                    // Sphere — 구 중심에서 점 방향 벡터를 호장 좌표로 변환.
                    Vector3d u = point - HostSphere.Center;
                    // A point exactly at the sphere centre has no direction; it is reported as (0,
                    // 0) with success.
                    if (!u.Unitize()) return true;
                    double dot = Normal * u;
                    // Rounding can push the dot product of two unit vectors slightly past ±1,
                    // where Math.Acos returns NaN; clamping keeps the angle in [0, π].
                    if (dot > 1.0) dot = 1.0;
                    if (dot < -1.0) dot = -1.0;
                    double ang = Math.Acos(dot);
                    // Arc length along the great circle from the frame's pole: Radius 10 and a
                    // point 90° away give ang = π/2 and r ≈ 15.71. MapToSphere inverts this with
                    // angle = length / Radius.
                    double r = ang * HostSphere.Radius;
                    // u - (u·n) n = u의 접선 성분
                    Vector3d v = u - u * Normal * Normal;
                    // The tangent part vanishes at the pole and also at its antipode (dot = −1),
                    // so both collapse to (0, 0) even though the antipode is πR away.
                    if (v.Length < 1e-9)
                    {
                        x = 0;
                        y = 0;
                        return true;
                    }
                    v.Unitize();
                    // Splitting the unit tangent direction onto the axes keeps the length of (x,
                    // y) equal to r.
                    x = r * (v * XAxis);
                    y = r * (v * YAxis);
                    return true;
                }
                else
                {
                    // General surfaces use the same flat tangent-plane projection as Plane mode,
                    // so on curved faces these coordinates ignore curvature.
                    Vector3d d = point - Origin;
                    x = d * XAxis;
                    y = d * YAxis;
                    return true;
                }
            }
            catch
            {
                // Any exception becomes a false result with (0, 0), which makes TryBuildFrame
                // abort.
                return false;
            }
        }
    }

    internal static class ProjectionLogic
    {
        /// <summary>
        /// Upper bound on sample points per curve; the lower bound of 64 is applied inline where
        /// counts are computed.
        /// </summary>
        private const int MaxSamples = 256;

        // 곡선을 평면 파라미터 좌표로 샘플링한 뒤, 무게중심을 원점으로 옮긴 닫힌 로컬 2D 윤곽을 만든다.
        public static List<double[]> ToPlaneLocal2D(Curve curve, Plane plane, int perSpan)
        {
            Curve r = curve.DuplicateCurve();
            // Sample count is SpanCount × perSpan clamped to [64, 256]: 3 spans at 8 per span
            // gives 24, raised to 64; 40 spans gives 320, cut to 256. A SpanCount of zero counts
            // as 1.
            int count = Math.Min(Math.Max(Math.Max(r.SpanCount, 1) * perSpan, 64), MaxSamples);
            Point3d[] s;
            r.DivideByCount(count, true, out s);
            // If DivideByCount yields nothing, count + 1 points are taken at evenly spaced
            // normalized parameters, both ends included.
            if (s == null || s.Length == 0)
            {
                s = new Point3d[count + 1];
                for (int i = 0; i <= count; i++)
                {
                    double t = r.Domain.ParameterAt(i / (double)count);
                    s[i] = r.PointAt(t);
                }
            }

            var u = new List<double[]>();
            double cu = 0;
            double cv = 0;
            foreach (var pt in s)
            {
                double pu;
                double pv;
                // Each sample is replaced by its (u, v) parameters on the plane, i.e. its
                // coordinates along the plane's own axes.
                plane.ClosestParameter(pt, out pu, out pv);
                u.Add(new[] { pu, pv });
                cu += pu;
                cv += pv;
            }

            // The mean of the parameter pairs is a sample centroid, not an area centroid, so
            // densely sampled parts of the curve pull it toward them.
            cu /= u.Count;
            cv /= u.Count;

            var v = new List<double[]>();
            foreach (var pt in u)
            {
                v.Add(new[] { pt[0] - cu, pt[1] - cv });
            }
            // A copy of the first point closes the list; Resample in the preview pickers relies on
            // this by dropping the last entry and re-adding the first.
            v.Add(new[] { v[0][0], v[0][1] });
            return v;
        }

        // 지정한 점에 가장 가까운 Face 위로 로컬 2D 윤곽을 재투영한다.
        public static Curve ProjectOnBrep(Brep brep, Point3d point, List<double[]> local2D, Vector3d refX, double tolerance)
        {
            int faceIndex;
            double u0;
            double v0;
            // The face nearest point decides both where the profile goes and which mapping is
            // used; null means no face produced a closest point.
            if (!TryFindFace(brep, point, out faceIndex, out u0, out v0))
            {
                return null;
            }

            var face = brep.Faces[faceIndex];
            var srf = face.UnderlyingSurface();

            // Test order matters: a surface that passes as planar within tolerance never reaches
            // the sphere or general branches. The plane output is only a test; MapToPlane re-reads
            // the point and normal from the face.
            if (srf.TryGetPlane(out Plane pln, tolerance))
            {
                return MapToPlane(face, u0, v0, local2D, refX);
            }
            else if (srf.TryGetSphere(out Sphere sph, tolerance))
            {
                return MapToSphere(sph, face, u0, v0, local2D, refX);
            }
            else
            {
                // Neither planar nor spherical: points are laid in the tangent plane and pulled
                // onto the surface by closest point.
                return MapToSurfaceClosest(srf, u0, v0, local2D, refX);
            }
        }

        // ProjectOnBrep 과 같되, 일반 Surface 에서는 측지선 적분으로 재투영한다.
        public static Curve ProjectOnBrepGeodesic(Brep brep, Point3d point, List<double[]> local2D, Vector3d refX, double tolerance)
        {
            int faceIndex;
            double u0;
            double v0;
            if (!TryFindFace(brep, point, out faceIndex, out u0, out v0))
            {
                return null;
            }

            var face = brep.Faces[faceIndex];
            var srf = face.UnderlyingSurface();

            if (srf.TryGetPlane(out Plane pln, tolerance))
            {
                return MapToPlane(face, u0, v0, local2D, refX);
            }
            else if (srf.TryGetSphere(out Sphere sph, tolerance))
            {
                return MapToSphere(sph, face, u0, v0, local2D, refX);
            }
            else
            {
                // 24 RK4 steps per profile point, each point integrated on its own from (u0, v0),
                // so cost grows as profile length × 24 × 4 second-derivative evaluations.
                return MapToSurfaceGeodesic(srf, u0, v0, local2D, refX, 24, tolerance);
            }
        }

        private static bool TryFindFace(Brep brep, Point3d point, out int faceIndex, out double u, out double v)
        {
            faceIndex = -1;
            u = 0;
            v = 0;

            Point3d cp;
            ComponentIndex ci;
            double cu;
            double cv;
            Vector3d normal;
            // With no distance limit the nearest Brep component is found however far away the
            // point is; only a hit on a face is used directly.
            if (brep.ClosestPoint(point, out cp, out ci, out cu, out cv, double.MaxValue, out normal))
            {
                if (ci.ComponentIndexType == ComponentIndexType.BrepFace)
                {
                    faceIndex = ci.Index;
                    u = cu;
                    v = cv;
                    return true;
                }
            }

            // Otherwise (closest component is an edge or vertex, or the call failed) every face is
            // tested and the strictly nearest wins, so ties keep the lower index.
            double best = double.MaxValue;
            for (int i = 0; i < brep.Faces.Count; i++)
            {
                double fu;
                double fv;
                if (brep.Faces[i].ClosestPoint(point, out fu, out fv))
                {
                    double d = point.DistanceTo(brep.Faces[i].PointAt(fu, fv));
                    if (d < best)
                    {
                        best = d;
                        faceIndex = i;
                        u = fu;
                        v = fv;
                    }
                }
            }

            // False only when no face returned a closest point.
            return faceIndex >= 0;
        }

        private static Curve MapToPlane(BrepFace face, double u, double v, List<double[]> local2D, Vector3d refX)
        {
            Point3d cp = face.PointAt(u, v);
            // NormalAt on the BrepFace follows the face's orientation, so with a reversed face the
            // y axis built below flips with the normal.
            Vector3d normal = face.NormalAt(u, v);
            if (!normal.Unitize())
            {
                return null;
            }
            Vector3d xAxis;
            Vector3d yAxis;
            // Axes are rebuilt from refX on every call, so the same profile keeps the same heading
            // wherever it is placed, as long as refX is not parallel to the normal.
            BuildTangentAxes(normal, refX, out xAxis, out yAxis);

            var pts = new List<Point3d>();
            foreach (var p2d in local2D)
            {
                // Flat placement: local x and y become distances along the tangent axes from the
                // face point.
                pts.Add(cp + (xAxis * p2d[0]) + (yAxis * p2d[1]));
            }
            return new PolylineCurve(pts);
        }

        // Local 2D -> 3D 커브: 구 표면을 따라 호장만큼 회전시켜 배치.
        private static Curve MapToSphere(Sphere sphere, BrepFace face, double u, double v, List<double[]> local2D, Vector3d refX)
        {
            Point3d c = face.PointAt(u, v);
            // The radial direction from the sphere centre serves as the pole, matching the Normal
            // that ToLocal uses in sphere mode.
            Vector3d normal = c - sphere.Center;
            if (!normal.Unitize())
            {
                return null;
            }
            double R = sphere.Radius;

            Vector3d xAxis;
            Vector3d yAxis;
            BuildTangentAxes(normal, refX, out xAxis, out yAxis);
            var pts = new List<Point3d>();
            foreach (var p2d in local2D)
            {
                double uAng = p2d[0];
                double vAng = p2d[1];
                double uLen = Math.Sqrt(uAng * uAng + vAng * vAng);
                // A zero-length entry, such as the profile centroid itself, maps onto the pole
                // point c.
                if (uLen < 1e-9)
                {
                    pts.Add(c);
                    continue;
                }

                // Inverse of the arc-length mapping in ProjectionFrame.ToLocal: rotate from the
                // pole by length / R radians toward dir. R = 10 and (5π, 0) give angle π/2,
                // landing at center + 10·xAxis.
                double angle = uLen / R;
                Vector3d dir = xAxis * (uAng / uLen) + yAxis * (vAng / uLen);
                pts.Add(sphere.Center + (normal * (Math.Cos(angle) * R)) + (dir * (Math.Sin(angle) * R)));
            }
            return new PolylineCurve(pts);
        }

        // Local 2D -> 3D 커브: 접평면에 놓은 점을 Surface 최근접점으로 옮긴다.
        private static Curve MapToSurfaceClosest(Surface srf, double u, double v, List<double[]> local2D, Vector3d refX)
        {
            // First-order evaluation yields the point and the partial derivatives Su and Sv in
            // de[0] and de[1].
            if (!srf.Evaluate(u, v, 1, out Point3d c, out Vector3d[] de))
            {
                return null;
            }
            if (de == null || de.Length < 2)
            {
                return null;
            }

            // The normal comes from the parameterization (Su × Sv), not from the BrepFace, so face
            // orientation is not applied; where the cross product has no length, null is returned.
            Vector3d normal = Vector3d.CrossProduct(de[0], de[1]);
            if (!normal.Unitize())
            {
                return null;
            }
            Vector3d xAxis;
            Vector3d yAxis;
            BuildTangentAxes(normal, refX, out xAxis, out yAxis);
            var pts = new List<Point3d>();
            foreach (var p2d in local2D)
            {
                // The point is placed in the tangent plane at c and then pulled to the surface, so
                // distances along the surface only approximate the local 2D lengths.
                Point3d t1 = c + (xAxis * p2d[0]) + (yAxis * p2d[1]);
                if (srf.ClosestPoint(t1, out double ru, out double rv))
                {
                    pts.Add(srf.PointAt(ru, rv));
                }
                else
                {
                    // When the closest-point query fails, the unprojected tangent-plane point is
                    // kept so the polyline still has one vertex per profile entry.
                    pts.Add(t1);
                }
            }
            return new PolylineCurve(pts);
        }

        // Local 2D -> 3D 커브: 각 점마다 초기 방향으로 측지선을 steps 번 RK4 적분해 배치.
        private static Curve MapToSurfaceGeodesic(Surface srf, double u, double v, List<double[]> local2D, Vector3d refX, int steps, double tolerance)
        {
            if (!srf.Evaluate(u, v, 1, out Point3d c, out Vector3d[] de))
            {
                return null;
            }
            if (de == null || de.Length < 2)
            {
                return null;
            }

            Vector3d du = de[0];
            Vector3d dv = de[1];
            Vector3d normal = Vector3d.CrossProduct(du, dv);
            if (!normal.Unitize())
            {
                return null;
            }
            Vector3d xAxis;
            Vector3d yAxis;
            BuildTangentAxes(normal, refX, out xAxis, out yAxis);

            // First fundamental form at the start point: bu = E = Su·Su, bv = F = Su·Sv, cv = G =
            // Sv·Sv; det = EG − F² is zero where Su and Sv are parallel.
            double bu = du * du;
            double bv = du * dv;
            double cv = dv * dv;
            double det = bu * cv - bv * bv;
            if (Math.Abs(det) < 1e-12)
            {
                return null;
            }

            // Forces at least one step, since the step length hyp / steps needs a positive count.
            if (steps < 1)
            {
                steps = 1;
            }

            var pts = new List<Point3d>();
            foreach (var p2d in local2D)
            {
                double uAng = p2d[0];
                double vAng = p2d[1];
                double hyp = Math.Sqrt(uAng * uAng + vAng * vAng);
                if (hyp < 1e-9)
                {
                    pts.Add(c);
                    continue;
                }

                // Unit 3D heading for this profile point; hyp is the distance to travel along the
                // surface.
                Vector3d dir = xAxis * (uAng / hyp) + yAxis * (vAng / hyp);
                // aPart and bPart form the right side of [E F; F G]·(du, dv) = (dir·Su, dir·Sv).
                // Its solution is the parameter velocity whose image Su·du + Sv·dv equals dir, so
                // the geodesic starts at unit speed.
                double aPart = dir * du;
                double bPart = dir * dv;

                // 3D 방향을 파라미터 속도 (du, dv)로 변환
                double deltaU = (cv * aPart - bv * bPart) / det;
                double deltaV = (bu * bPart - bv * aPart) / det;

                double u0 = u;
                double v0 = v;
                // Geodesics keep constant speed, so with unit initial speed each step of hyp /
                // steps covers about that much arc length: hyp 12 with 24 steps gives h = 0.5.
                double step = hyp / steps;
                bool ok = true;
                for (int k = 0; k < steps; k++)
                {
                    // The position and velocity are advanced in place; a failed step leaves them
                    // at the last good state and ends this point's integration.
                    if (!Rk4Step(srf, ref u0, ref v0, ref deltaU, ref deltaV, step))
                    {
                        ok = false;
                        break;
                    }
                }
                if (ok)
                {
                    pts.Add(srf.PointAt(u0, v0));
                }
                else
                {
                    // On failure the point falls back to the tangent-plane position at the same
                    // distance, which may lie off the surface.
                    pts.Add(c + (dir * hyp));
                }
            }
            return new PolylineCurve(pts);
        }

        // 측지선 방정식 (u, v, du, dv)의 RK4 한 스텝.
        private static bool Rk4Step(Surface srf, ref double u, ref double v, ref double du, ref double dv, double h)
        {
            // k1
            if (!GeodesicAcceleration(srf, u, v, du, dv, out double k1u, out double k1v))
            {
                return false;
            }

            // k2
            if (!GeodesicAcceleration(srf, u + 0.5 * h * du, v + 0.5 * h * dv, du + 0.5 * h * k1u, dv + 0.5 * h * k1v,
                out double k2u, out double k2v))
            {
                return false;
            }

            // k3
            if (!GeodesicAcceleration(srf, u + 0.5 * h * (du + 0.5 * h * k1u), v + 0.5 * h * (dv + 0.5 * h * k1v),
                du + 0.5 * h * k2u, dv + 0.5 * h * k2v, out double k3u, out double k3v))
            {
                return false;
            }

            // k4
            if (!GeodesicAcceleration(srf, u + h * (du + 0.5 * h * k2u), v + h * (dv + 0.5 * h * k2v), du + h * k3u, dv + h * k3v,
                out double k4u, out double k4v))
            {
                return false;
            }

            // RK4 for the second-order system u'' = a(u, v, u', v'): the position slopes of the
            // four stages are the stage velocities du, du + h/2·k1, du + h/2·k2 and du + h·k3,
            // which is why the stage positions above are built from them. Nothing is written back
            // until all four evaluations succeed, so a false return leaves u, v, du and dv
            // unchanged.
            u = u + h / 6.0 * (du + 2.0 * (du + 0.5 * h * k1u) + 2.0 * (du + 0.5 * h * k2u) + (du + h * k3u));
            v = v + h / 6.0 * (dv + 2.0 * (dv + 0.5 * h * k1v) + 2.0 * (dv + 0.5 * h * k2v) + (dv + h * k3v));
            du = du + h / 6.0 * (k1u + 2.0 * k2u + 2.0 * k3u + k4u);
            dv = dv + h / 6.0 * (k1v + 2.0 * k2v + 2.0 * k3v + k4v);
            return true;
        }

        // (u, v)에서 1·2차 편미분으로 측지선의 파라미터 가속도 (ddu, ddv)를 구한다.
        private static bool GeodesicAcceleration(Surface srf, double u, double v, double du, double dv,
            out double ddu, out double ddv)
        {
            ddu = 0;
            ddv = 0;
            // Second-order evaluation returns derivatives in the order Su, Sv, Suu, Suv, Svv, so
            // at least five are required.
            if (!srf.Evaluate(u, v, 2, out Point3d tz, out Vector3d[] de))
            {
                return false;
            }
            if (de == null || de.Length < 5)
            {
                return false;
            }

            Vector3d su = de[0];    // dS/du
            Vector3d sv = de[1];    // dS/dv
            Vector3d suu = de[2];   // d2S/du2
            Vector3d suv = de[3];   // d2S/dudv
            Vector3d svv = de[4];   // d2S/dv2

            double e = su * su;
            double f = su * sv;
            double g = sv * sv;
            double det = e * g - f * f;
            if (Math.Abs(det) < 1e-12)
            {
                return false;
            }

            // Second derivative of the surface along the path due to the current parameter
            // velocity alone.
            Vector3d acc = suu * (du * du) + suv * (2.0 * du * dv) + svv * (dv * dv);
            double g1 = acc * su;
            double g2 = acc * sv;

            // A geodesic's acceleration has no tangential part: Su·ddu + Sv·ddv + acc must be
            // normal to the surface. Dotting with Su and Sv gives [E F; F G]·(ddu, ddv) = −(g1,
            // g2), solved here by Cramer's rule.
            ddu = (f * g2 - g * g1) / det;
            ddv = (f * g1 - e * g2) / det;
            return true;
        }

        // 곡선이 놓인 Face 를 찾아 로컬 좌표계를 만들고, 무게중심 기준 로컬 2D 윤곽을 구한다.
        public static bool TryBuildFrame(Brep brep, Curve curve, double tolerance, out List<double[]> local2D, out ProjectionFrame frame)
        {
            // Outputs are cleared first. Once frame is allocated below, later failures return
            // false with a partly filled frame and a null local2D, so callers must test the return
            // value.
            local2D = null;
            frame = null;

            // The area centroid exists only when AreaMassProperties can handle the curve (closed
            // and planar); otherwise the mean of the samples stands in for it.
            var am = AreaMassProperties.Compute(curve);
            Point3d[] samples;
            // Same [64, 256] clamp as ToPlaneLocal2D, at 8 samples per span, but with no parameter
            // fallback: if the division fails, the frame is not built.
            curve.DivideByCount(Math.Min(Math.Max(Math.Max(curve.SpanCount, 1) * 8, 64), MaxSamples), true, out samples);
            if (samples == null || samples.Length == 0)
            {
                return false;
            }

            Point3d ctr;
            if (am != null)
            {
                ctr = am.Centroid;
            }
            else
            {
                double sx = 0;
                double sy = 0;
                double sz = 0;
                foreach (var pt in samples)
                {
                    sx += pt.X;
                    sy += pt.Y;
                    sz += pt.Z;
                }
                ctr = new Point3d(sx / samples.Length, sy / samples.Length, sz / samples.Length);
            }

            int faceIndex;
            double u0;
            double v0;
            // The face is chosen by the centroid, which may lie off the curve, not by the curve
            // points themselves.
            if (!TryFindFace(brep, ctr, out faceIndex, out u0, out v0))
            {
                return false;
            }
            var face = brep.Faces[faceIndex];
            var srf = face.UnderlyingSurface();

            frame = new ProjectionFrame();
            frame.HostSurface = srf;
            frame.HostU = u0;
            frame.HostV = v0;

            // Same plane, then sphere, then general order as ProjectOnBrep, so a face classified
            // here is mapped back by the matching branch there. All three branches use world X as
            // the reference direction for the axes.
            if (srf.TryGetPlane(out Plane pln, tolerance))
            {
                frame.Mode = 0;
                frame.Origin = face.PointAt(u0, v0);
                Vector3d nrm = face.NormalAt(u0, v0);
                if (!nrm.Unitize())
                {
                    return false;
                }
                frame.Normal = nrm;
                Vector3d xa;
                Vector3d ya;
                BuildTangentAxes(nrm, Vector3d.XAxis, out xa, out ya);
                frame.XAxis = xa;
                frame.YAxis = ya;
            }
            else if (srf.TryGetSphere(out Sphere sph, tolerance))
            {
                frame.Mode = 1;
                frame.HostSphere = sph;
                frame.Origin = face.PointAt(u0, v0);
                // 구 중심에서 기준점 방향을 법선으로 사용.
                Vector3d radial = frame.Origin - sph.Center;
                if (!radial.Unitize())
                {
                    return false;
                }
                frame.Normal = radial;
                Vector3d xa;
                Vector3d ya;
                BuildTangentAxes(radial, Vector3d.XAxis, out xa, out ya);
                frame.XAxis = xa;
                frame.YAxis = ya;
            }
            else
            {
                frame.Mode = 2;
                if (!srf.Evaluate(u0, v0, 1, out Point3d tz, out Vector3d[] de))
                {
                    return false;
                }
                if (de == null || de.Length < 2)
                {
                    return false;
                }
                // Origin is the evaluated surface point; Du and Dv keep the first derivatives
                // there.
                frame.Origin = tz;
                frame.Du = de[0];
                frame.Dv = de[1];
                Vector3d nrm = Vector3d.CrossProduct(frame.Du, frame.Dv);
                if (!nrm.Unitize())
                {
                    return false;
                }
                frame.Normal = nrm;
                Vector3d xa;
                Vector3d ya;
                BuildTangentAxes(nrm, Vector3d.XAxis, out xa, out ya);
                frame.XAxis = xa;
                frame.YAxis = ya;
            }

            var samples2D = new List<double[]>();
            double cu = 0;
            double cv = 0;
            foreach (var pt in samples)
            {
                // Every sample must convert; a single failure discards the whole result.
                if (!frame.ToLocal(pt, out double pu, out double pv))
                {
                    return false;
                }
                samples2D.Add(new[] { pu, pv });
                cu += pu;
                cv += pv;
            }

            // Centroid of the local coordinates; subtracting it puts the profile's mean at (0, 0),
            // which is where ProjectOnBrep places the picked point.
            cu /= samples2D.Count;
            cv /= samples2D.Count;

            // 2D 무게중심을 빼서 원점 중심 윤곽으로 만든다.
            local2D = new List<double[]>();
            foreach (var pt in samples2D)
            {
                local2D.Add(new[] { pt[0] - cu, pt[1] - cv });
            }

            // Closing entry that duplicates the first, as in ToPlaneLocal2D.
            local2D.Add(new[] { local2D[0][0], local2D[0][1] });

            // Origin moves by the same centroid offset in the tangent plane, so it marks where the
            // profile's (0, 0) lies. On curved faces this point can sit off the surface; only Mode
            // 2 pulls it back to refresh HostU and HostV.
            frame.Origin = frame.Origin + (frame.XAxis * cu) + (frame.YAxis * cv);

            // 일반 Surface 에서는 옮긴 원점의 파라미터를 다시 구한다.
            if (frame.Mode == 2 && srf.ClosestPoint(frame.Origin, out double ru, out double rv))
            {
                frame.HostU = ru;
                frame.HostV = rv;
            }

            return true;
        }

        // 곡선 샘플점까지의 평균 거리가 가장 작은 문서 객체(제외 Id 빼고)를 Brep 으로 돌려준다.
        public static Brep FindNearestBrep(RhinoDoc doc, Curve curve, Guid excludeId, out double distance)
        {
            distance = double.MaxValue;
            Brep nearest = null;

            Point3d[] sample;
            // 16 divisions; if dividing fails, the two endpoints are sampled instead.
            curve.DivideByCount(16, true, out sample);
            if (sample == null || sample.Length == 0)
            {
                sample = new[] { curve.PointAtStart, curve.PointAtEnd };
            }

            // Normal and locked objects are scanned; hidden objects, lights and grips are not.
            var settings = new ObjectEnumeratorSettings();
            settings.NormalObjects = true;
            settings.LockedObjects = true;
            settings.HiddenObjects = false;
            settings.IncludeLights = false;
            settings.IncludeGrips = false;

            foreach (var obj in doc.Objects.GetObjectList(settings))
            {
                if (obj == null)
                {
                    continue;
                }
                if (obj.Id == excludeId)
                {
                    continue;
                }

                Brep candidate = null;
                // Breps are used as they are, extrusions and bare surfaces are converted to Breps,
                // and any other geometry type is skipped.
                switch (obj.Geometry)
                {
                    case Brep b:
                        candidate = b;
                        break;
                    case Extrusion e:
                        candidate = e.ToBrep();
                        break;
                    case Surface s:
                        candidate = Brep.CreateFromSurface(s);
                        break;
                }
                if (candidate == null)
                {
                    continue;
                }

                double sum = 0;
                int n = 0;
                foreach (var pt in sample)
                {
                    Point3d cp;
                    ComponentIndex ci;
                    double pu;
                    double pv;
                    Vector3d nrm;
                    // Samples whose closest-point query fails are left out of the average rather
                    // than counted as zero.
                    if (candidate.ClosestPoint(pt, out cp, out ci, out pu, out pv, double.MaxValue, out nrm))
                    {
                        sum += pt.DistanceTo(cp);
                        n++;
                    }
                }
                if (n == 0)
                {
                    continue;
                }

                double avg = sum / n;
                // Strict comparison: among equal averages the first enumerated object wins. If
                // nothing qualifies, null is returned and distance stays double.MaxValue.
                if (avg < distance)
                {
                    distance = avg;
                    nearest = candidate;
                }
            }

            return nearest;
        }

        // 점에 가장 가까운 Face 와 그 평면(평면이 아니면 중앙 접평면)을 구한다.
        public static BrepFace FindNearestFace(Brep brep, Point3d point, out Plane plane, double tolerance)
        {
            // Default returned together with a null face when no face answers.
            plane = Plane.WorldXY;

            BrepFace representative = null;
            double distance = double.MaxValue;
            // Strictly nearest face by closest-point distance; ties keep the lower index.
            for (int i = 0; i < brep.Faces.Count; i++)
            {
                double pu;
                double pv;
                if (brep.Faces[i].ClosestPoint(point, out pu, out pv))
                {
                    double d = point.DistanceTo(brep.Faces[i].PointAt(pu, pv));
                    if (d < distance)
                    {
                        distance = d;
                        representative = brep.Faces[i];
                    }
                }
            }

            if (representative == null)
            {
                return null;
            }

            // Planar faces give their own plane; others get the tangent plane at the middle of the
            // parameter domain, which may be far from point.
            if (!representative.TryGetPlane(out plane, tolerance))
            {
                double pu = representative.Domain(0).Mid;
                double pv = representative.Domain(1).Mid;
                Point3d rp = representative.PointAt(pu, pv);
                Vector3d rn = representative.NormalAt(pu, pv);
                if (!rn.Unitize())
                {
                    // With a degenerate normal the face is still returned, and plane keeps
                    // whatever TryGetPlane wrote.
                    return representative;
                }
                plane = new Plane(rp, rn);
            }

            return representative;
        }

        // 활성 뷰포트의 CPlane 을 바꾸고 이전 CPlane 을 돌려준다.
        public static ConstructionPlane SetCPlane(RhinoDoc doc, Plane plane)
        {
            var v = doc.Views.ActiveView?.ActiveViewport;
            if (v == null)
            {
                // Without an active view nothing changes and null is returned, which RestoreCPlane
                // treats as nothing to restore.
                return null;
            }

            ConstructionPlane previous = v.GetConstructionPlane();
            var cp = new ConstructionPlane();
            cp.Plane = plane;
            // The previous plane is read before the change so RestoreCPlane can put it back; only
            // the Plane of the new ConstructionPlane is set, its other properties keep their
            // defaults.
            v.SetConstructionPlane(cp);
            return previous;
        }

        // 저장해 둔 CPlane 을 활성 뷰포트에 되돌린다.
        public static void RestoreCPlane(RhinoDoc doc, ConstructionPlane cplane)
        {
            if (cplane == null)
            {
                return;
            }
            // Restores onto whichever viewport is active now, which need not be the one SetCPlane
            // changed.
            doc.Views.ActiveView?.ActiveViewport?.SetConstructionPlane(cplane);
            doc.Views.Redraw();
        }

        // 단위 법선 n 에 직교하는 로컬 X/Y축을 기준 방향에서 만든다.
        private static void BuildTangentAxes(Vector3d normal, Vector3d reference, out Vector3d xAxis, out Vector3d yAxis)
        {
            // Gram–Schmidt step that removes the normal component from the reference. If the
            // reference is parallel to the normal, world X and then world Y are tried: normal =
            // world X with reference world X yields xAxis = world Y.
            xAxis = reference - (reference * normal) * normal;
            if (xAxis.Length < 1e-9)
            {
                Vector3d xs = Vector3d.XAxis;
                xAxis = xs - (xs * normal) * normal;
            }
            if (xAxis.Length < 1e-9)
            {
                Vector3d ys = Vector3d.YAxis;
                xAxis = ys - (ys * normal) * normal;
            }
            xAxis.Unitize();
            // normal × xAxis completes a right-handed frame: normal = world Z and xAxis = world X
            // give yAxis = world Y.
            yAxis = Vector3d.CrossProduct(normal, xAxis);
            yAxis.Unitize();
        }
    }
}
