/*
 * Two interactive point pickers draw a captured 2D profile, mapped onto a Brep face, in red while
 * the cursor moves. One places the profile on the face nearest the cursor. The other keeps it at a
 * fixed anchor and turns it by the cursor's angle around that anchor. Both thin the profile to
 * about 48 points and keep the last successful curve in public fields for the caller to read after
 * picking.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Commands;
using Rhino.Input.Custom;
using Rhino.DocObjects;
using Rhino.Geometry;
using SurfaceProjection;

namespace VELBEREX
{

    // Face 위로 곡선을 재투영하며 화면에 빨간색으로 드래그 프리뷰한다.
    public class FENSABEX_PLANE_MOVE_GetPoint : GetPoint
    {
        private readonly Brep _target;
        private readonly List<double[]> _local2D;
        private readonly Vector3d _refX;
        private readonly double _tol;
        private const int PreviewSampleCount = 48;

        /// <summary>
        /// Set by every successful preview draw; if no cursor position ever produced a curve,
        /// HasLast stays false, LastCurve null and LastPoint Unset.
        /// </summary>
        public Curve FENSABEX_PLANE_MOVE_VAR_LastCurve;
        public Point3d FENSABEX_PLANE_MOVE_VAR_LastPoint;
        public bool FENSABEX_PLANE_MOVE_VAR_HasLast;

        public FENSABEX_PLANE_MOVE_GetPoint(Brep target, List<double[]> local2D, Vector3d refX, double tol)
        {
            _target = target;
            // The profile is thinned once here, so every preview and LastCurve use the reduced
            // point count rather than the full profile.
            _local2D = Resample(local2D, PreviewSampleCount);
            _refX = refX;
            _tol = tol;
            FENSABEX_PLANE_MOVE_VAR_HasLast = false;
            FENSABEX_PLANE_MOVE_VAR_LastPoint = Point3d.Unset;
        }

        private static List<double[]> Resample(List<double[]> points, int maxCount)
        {
            if (points == null) return null;
            int segCount = points.Count - 1;
            // Lists of at most maxCount points are returned as the same instance. Otherwise step =
            // ceil(segments / maxCount): 257 points (256 segments) give step 6, keeping indices 0,
            // 6, …, 252 plus a closing copy of the first, 44 points. The input's last entry is
            // taken to repeat the first and is dropped.
            if (segCount <= 0 || points.Count <= maxCount) return points;
            int step = (int)Math.Ceiling(segCount / (double)maxCount);
            if (step < 1) step = 1;
            var result = new List<double[]>();
            for (int i = 0; i < segCount; i += step)
            {
                result.Add(new double[] { points[i][0], points[i][1] });
            }
            result.Add(new double[] { result[0][0], result[0][1] });
            return result;
        }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            base.OnDynamicDraw(e);
            try
            {
                // The profile is laid on the face nearest the cursor on each redraw; exceptions
                // are swallowed, so a bad position only skips that frame's preview.
                Curve c = ProjectionLogic.ProjectOnBrep(_target, e.CurrentPoint, _local2D, _refX, _tol);
                if (c != null)
                {
                    FENSABEX_PLANE_MOVE_VAR_LastCurve = c;
                    FENSABEX_PLANE_MOVE_VAR_LastPoint = e.CurrentPoint;
                    FENSABEX_PLANE_MOVE_VAR_HasLast = true;
                    e.Display.DrawCurve(c, System.Drawing.Color.Red, 2);
                }
            }
            catch
            {
            }
        }
    }

    // Rotate 모드 — Face 위의 곡선을 앵커를 기준으로 회전시키며 프리뷰한다.
    // 드래그 시작점 대비 회전한 만큼(라디안)으로 2D 윤곽을 회전.
    public class FENSABEX_PLANE_MOVE_RotateGetPoint : GetPoint
    {
        private readonly Brep _host;
        private readonly List<double[]> _local2D;
        private readonly Vector3d _refX;
        private readonly double _tol;
        private readonly Point3d _anchor;
        private readonly Vector3d _axisX;
        private readonly Vector3d _axisY;
        private const int PreviewSampleCount = 48;
        /// <summary>
        /// The start angle comes from the first cursor position off the anchor and is never reset,
        /// so later angles are relative to where the drag began.
        /// </summary>
        private bool _hasStartAngle;
        private double _startAngle;

        public Curve FENSABEX_PLANE_MOVE_VAR_LastCurve;
        public double FENSABEX_PLANE_MOVE_VAR_LastAngle;
        public bool FENSABEX_PLANE_MOVE_VAR_HasLast;

        public FENSABEX_PLANE_MOVE_RotateGetPoint(Brep host, List<double[]> local2D, Vector3d refX, double tol, Point3d anchor, Vector3d axisX, Vector3d axisY)
        {
            _host = host; _local2D = Resample(local2D, PreviewSampleCount); _refX = refX; _tol = tol; _anchor = anchor; _axisX = axisX; _axisY = axisY;
            _hasStartAngle = false; FENSABEX_PLANE_MOVE_VAR_HasLast = false; FENSABEX_PLANE_MOVE_VAR_LastAngle = 0;
        }

        private bool TryGetAngle(Point3d point, out double angle)
        {
            angle = 0;
            Vector3d offset = point - _anchor;
            double x = offset * _axisX;
            double y = offset * _axisY;
            // Positions within 1e-9 of the anchor in the axisX/axisY plane have no defined angle
            // and skip the preview.
            if (Math.Sqrt(x * x + y * y) < 1e-9) return false;
            angle = Math.Atan2(y, x);
            return true;
        }

        private static List<double[]> Rotate(List<double[]> points, double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            var result = new List<double[]>(points.Count);
            foreach (var pt in points)
            {
                // Counter-clockwise rotation in the profile's local plane: (1, 0) turned by π/2
                // becomes (0, 1).
                result.Add(new double[] { pt[0] * cos - pt[1] * sin, pt[0] * sin + pt[1] * cos });
            }
            return result;
        }

        /// <summary>
        /// Same thinning as in the move picker.
        /// </summary>
        private static List<double[]> Resample(List<double[]> points, int maxCount)
        {
            if (points == null) return null;
            int segCount = points.Count - 1;
            if (segCount <= 0 || points.Count <= maxCount) return points;
            int step = (int)Math.Ceiling(segCount / (double)maxCount);
            if (step < 1) step = 1;
            var result = new List<double[]>();
            for (int i = 0; i < segCount; i += step)
            {
                result.Add(new double[] { points[i][0], points[i][1] });
            }
            result.Add(new double[] { result[0][0], result[0][1] });
            return result;
        }

        protected override void OnDynamicDraw(GetPointDrawEventArgs e)
        {
            base.OnDynamicDraw(e);
            try
            {
                double current;
                if (!TryGetAngle(e.CurrentPoint, out current)) return;
                if (!_hasStartAngle)
                {
                    _startAngle = current;
                    _hasStartAngle = true;
                }
                // Difference of two Atan2 results, so it lies in (−2π, 2π); LastAngle can jump by
                // 2π when the cursor crosses the negative axisX direction, though the drawn curve
                // does not.
                double angle = current - _startAngle;
                var rotated = Rotate(_local2D, angle);
                // Projection always happens at the anchor, so only the orientation changes during
                // the drag.
                Curve c = ProjectionLogic.ProjectOnBrep(_host, _anchor, rotated, _refX, _tol);
                if (c != null)
                {
                    FENSABEX_PLANE_MOVE_VAR_LastCurve = c;
                    FENSABEX_PLANE_MOVE_VAR_LastAngle = angle;
                    FENSABEX_PLANE_MOVE_VAR_HasLast = true;
                    e.Display.DrawCurve(c, System.Drawing.Color.Red, 2);
                }
            }
            catch
            {
            }
        }
    }
}
